using System.Windows.Forms;

namespace LansaNo.Briterel.MiroviaCommon.Windows.Forms
{
    /// <summary>
    /// デザインを統一したラジオボタンです。
    /// </summary>
    public class SRadioButton : RadioButton
    {
    }
}
