using System.Windows.Forms;

namespace LansaNo.Briterel.MiroviaCommon.Windows.Forms
{
    /// <summary>
    /// デザインを統一したラベルです。
    /// </summary>
    public class SLabel : Label
    {
    }
}
