/*
 * Paints a text button: with a NormalImage the inherited drawing is used, otherwise a grey
 * gradient box with a one-pixel outline. Either way the text is then drawn centred, using the
 * brush the DesignTheme gives for enabled or disabled controls.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using LansaNo.Briterel.MiroviaCommon.Drawing;

namespace LansaNo.Briterel.MiroviaCommon.Windows.Forms
{
    /// <summary>
    /// 文字を表示するボタンです。画像が設定されていない場合はボタンの形を描きます。
    /// </summary>
    public class SButton : SImageButton
    {
        /// <summary>
        /// 背景色で塗りつぶすかを取得、設定します。
        /// </summary>
        [DefaultValue(false)]
        public bool DrawBackgroundColor { get; set; }

        /// <summary>
        /// ボタンを描画します。
        /// </summary>
        /// <param name="e">イベントデータ</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (this.NormalImage != null)
            {
                base.OnPaint(e);
            }
            else
            {
                // The area is cleared to the parent's colour so it blends with what lies behind,
                // unless DrawBackgroundColor is set or there is no parent, in which case BackColor
                // is used.
                e.Graphics.Clear(this.DrawBackgroundColor ? this.BackColor : this.Parent != null ? this.Parent.BackColor : this.BackColor);
                // One pixel smaller, so the outline's right and bottom lines fall inside the
                // control.
                Rectangle rect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
                // Pressed reverses the gradient so it is darker at the top; disabled is nearly
                // flat.
                Color top = !this.Enabled ? Color.FromArgb(72, 72, 72) : this.IsPressed ? Color.FromArgb(40, 40, 40) : Color.FromArgb(96, 96, 96);
                Color bottom = !this.Enabled ? Color.FromArgb(64, 64, 64) : this.IsPressed ? Color.FromArgb(80, 80, 80) : Color.FromArgb(56, 56, 56);
                using (var brush = new LinearGradientBrush(rect, top, bottom, LinearGradientMode.Vertical))
                {
                    e.Graphics.FillRectangle(brush, rect);
                }
                // The outline turns blue while the button has focus.
                using (var pen = new Pen(this.Focused ? Color.FromArgb(40, 120, 176) : Color.FromArgb(24, 24, 24)))
                {
                    e.Graphics.DrawRectangle(pen, rect);
                }
            }

            DesignThemeColors colors = DesignThemeColors.GetDesignThemeColors(this.DesignTheme);
            using (Brush brush = this.Enabled ? colors.CreateControlForegroundBrush(this.ClientRectangle) : colors.CreateControlDisableForegroundBrush(this.ClientRectangle))
            using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                e.Graphics.DrawString(this.Text, this.Font, brush, this.ClientRectangle, format);
            }
        }
    }
}
