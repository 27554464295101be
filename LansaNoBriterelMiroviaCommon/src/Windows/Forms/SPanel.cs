using System.ComponentModel;
using System.Windows.Forms;
using LansaNo.Briterel.MiroviaCommon.Drawing;

namespace LansaNo.Briterel.MiroviaCommon.Windows.Forms
{
    /// <summary>
    /// デザインテーマを持つパネルです。
    /// </summary>
    public class SPanel : Panel, IDesignTheme
    {
        /// <summary>
        /// デザインテーマを取得、設定します。
        /// </summary>
        [DefaultValue(typeof(DesignTheme), "Black")]
        public DesignTheme DesignTheme { get; set; }
    }
}
