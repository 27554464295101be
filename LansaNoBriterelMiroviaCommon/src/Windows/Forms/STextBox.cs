/*
 * Filters keystrokes in OnKeyPress. A printable character is dropped when IsAccepted rejects it
 * under AcceptKeys, or when the text it would produce exceeds ShiftJisMaxLength bytes in
 * Shift-JIS.
 */
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

namespace LansaNo.Briterel.MiroviaCommon.Windows.Forms
{
    /// <summary>
    /// 入力できる文字と Shift-JIS でのバイト数を制限できるテキストボックスです。
    /// </summary>
    public class STextBox : TextBox
    {
        /// <summary>
        /// バイト数を数える文字コードです。
        /// </summary>
        private static readonly Encoding ShiftJis = Encoding.GetEncoding("shift_jis");

        /// <summary>
        /// 入力を受け付ける文字を取得、設定します。
        /// </summary>
        [DefaultValue(typeof(AcceptKeys), "All")]
        public AcceptKeys AcceptKeys { get; set; }

        /// <summary>
        /// Shift-JIS でのバイト数の上限を取得、設定します。0 の場合は制限しません。
        /// </summary>
        [DefaultValue(0)]
        public int ShiftJisMaxLength { get; set; }

        /// <summary>
        /// 受け付けない文字と、上限を超える文字の入力を取り消します。
        /// </summary>
        /// <param name="e">イベントデータ</param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Control characters such as backspace always pass, so deleting is never blocked.
            if (!char.IsControl(e.KeyChar))
            {
                // This is the text after the keystroke: typing 'x' over a selection starting at 1
                // with length 2 in "abcd" gives "axd".
                string text = this.Text.Remove(this.SelectionStart, this.SelectionLength).Insert(this.SelectionStart, e.KeyChar.ToString());
                // A limit of 0 or less skips the byte check entirely.
                if (!IsAccepted(e.KeyChar) || (this.ShiftJisMaxLength > 0 && ShiftJis.GetByteCount(text) > this.ShiftJisMaxLength))
                {
                    e.Handled = true;
                }
            }
            base.OnKeyPress(e);
        }

        /// <summary>
        /// 指定した文字の入力を受け付けるかを判定します。
        /// </summary>
        /// <param name="c">文字</param>
        /// <returns>受け付ける場合は true</returns>
        private bool IsAccepted(char c)
        {
            switch (this.AcceptKeys)
            {
                case AcceptKeys.HalfWidth:
                    // Half width here means one Shift-JIS byte. Full-width characters take two
                    // bytes and are refused.
                    return ShiftJis.GetByteCount(c.ToString()) == 1;
                case AcceptKeys.NumberAndAlphabet:
                    // Only ASCII letters and digits pass, so full-width digits are refused.
                    return (c >= '0' && c <= '9') || (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z');
                default:
                    return true;
            }
        }
    }
}
