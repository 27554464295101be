using System.Drawing;
using System.Windows.Forms;

namespace LansaNo.Briterel.MiroviaCommon.Windows.Forms
{
    /// <summary>
    /// オン、オフの画像を指定できるチェックボックス列です。画像が null の場合は既定の画像を使います。
    /// </summary>
    public class SDataGridViewCheckBoxColumn : DataGridViewCheckBoxColumn
    {
        /// <summary>
        /// オンの画像を取得、設定します。
        /// </summary>
        public Image OnImage { get; set; }

        /// <summary>
        /// オフの画像を取得、設定します。
        /// </summary>
        public Image OffImage { get; set; }
    }
}
