/*
 * Exposes the decimal value as an int, truncating any fraction toward zero on read and widening
 * the int back to decimal on write.
 */
using System.Windows.Forms;

namespace LansaNo.Briterel.MiroviaCommon.Windows.Forms
{
    /// <summary>
    /// 整数値を扱う数値入力コントロールです。
    /// </summary>
    public class SNumericUpDown : NumericUpDown
    {
        /// <summary>
        /// 値を取得、設定します。
        /// </summary>
        public new int Value
        {
            get { return (int)base.Value; }
            set { base.Value = value; }
        }
    }
}
