/*
 * Draws a check box entirely by hand from the active design theme and bundled bitmaps. OnPaint
 * picks images by enabled state and CheckState, then draws the label, a focus cue and, when the
 * owning form is not active, a deactivation overlay. The mouse and key overrides only track a
 * pressed flag, and the DesignTheme setter passes a new theme on to child controls and repaints.
 * The Text property pads and trims the stored label so it keeps a trailing gap.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using LansaNo.Briterel.MiroviaCommon.Drawing;
using LansaNo.Briterel.MiroviaCommon.Util;
using LansaNo.Briterel.MiroviaCommon.Properties;

namespace LansaNo.Briterel.MiroviaCommon.Windows.Forms
{
    /// <summary>
    /// YmfpのShaken向けデザインのチェックボックス。
    /// </summary>
	public class SCheckBox : CheckBox
	{
		/// <summary>
		/// Selects the color set that OnPaint asks DesignThemeColors for; it only changes through
		/// the DesignTheme property, which repaints.
		/// </summary>
		private DesignTheme designTheme = DesignTheme.Black;

        private IContainer components = null;

        public override string Text
        {
            // Trims every trailing ideographic space (U+3000), not just the two the setter adds,
            // so a label that itself ended in such spaces reads back shorter; a null base text
            // reads as empty.
            get { return base.Text == null ? string.Empty : base.Text.TrimEnd('　'); }
            set { base.Text = value + "　　"; }
        }

        /// <summary>
        /// Once set, this color replaces the theme foreground brush for enabled text only; disabled
        /// text still uses the theme's disabled brush.
        /// </summary>
        private Color? customForeColor = null;
        public void SetCustomForeColor(Color color)
        {
            this.customForeColor = color;
        }

		/// <summary>
		/// True from a left-button or Space press until the matching release, and read by OnPaint.
		/// </summary>
		private bool isPressed = false;

		/// <summary>
		/// SCheckBoxのインスタンスを初期化します。
		/// </summary>
		public SCheckBox()
		{
			InitializeComponent();
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            if (mevent.Button == MouseButtons.Left) isPressed = true;
            base.OnMouseDown(mevent);
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            if (mevent.Button == MouseButtons.Left) isPressed = false;
            base.OnMouseUp(mevent);
        }

        protected override void OnKeyDown(KeyEventArgs kevent)
        {
            // KeyData must equal Space exactly, so Space held with Shift, Ctrl or Alt neither sets
            // nor clears the flag.
            if (kevent.KeyData == Keys.Space) isPressed = true;
            base.OnKeyDown(kevent);
        }

        protected override void OnKeyUp(KeyEventArgs kevent)
        {
            if (kevent.KeyData == Keys.Space) isPressed = false;
            base.OnKeyUp(kevent);
        }

		protected override void OnPaint(PaintEventArgs e)
		{
			var tc = DesignThemeColors.GetDesignThemeColors(this.designTheme);

			// Hover is worked out from the cursor position at paint time, not from mouse enter or
			// leave events.
			bool mouseOver = this.ClientRectangle.Contains(PointToClient(Control.MousePosition));

            using( var fBrush = tc.CreateControlForegroundBrush(ClientRectangle) )
            using( var dBrush = tc.CreateControlDisableForegroundBrush(ClientRectangle) )
            using( var dfBrush = tc.CreateDeactiveFilterBrush( ClientRectangle ) )
            {
                e.Graphics.Clear(this.BackColor);

                Image imgOn;
                Image imgOff;

    			// The 16×16 box image sits 2 px from the left and is centered vertically: a 24 px
    			// high control gives y = (24 − 16) / 2 = 4.
    			Rectangle rect = new Rectangle( 2, (ClientRectangle.Height - 16) / 2, 16, 16 );
                // The label starts 24 px in, clear of the image, and runs to the right edge with a
                // width of Width − 20.
                Rectangle txtRect = new Rectangle(this.ClientRectangle.X + 24, 3, this.ClientRectangle.Width - 20, this.ClientRectangle.Height - 4);

                if (this.Enabled)
                {
                    if (isPressed)
                    {
                        imgOn = Resources.checkbox_checked;
                        imgOff = Resources.checkbox_unchecked;
                    }
                    else if (mouseOver)
                    {
                        imgOn = Resources.checkbox_checked;
                        imgOff = Resources.checkbox_unchecked;
                    }
                    else
                    {
                        imgOn = Resources.checkbox_checked;
                        imgOff = Resources.checkbox_unchecked;
                    }
                }
                else
                {
                    imgOn = Resources.check_on_disable;
                    imgOff = Resources.check_off_disable;
                }

                if( CheckState == CheckState.Checked )
                {
                    e.Graphics.DrawImage(imgOn, rect);
                }
                else if( CheckState == CheckState.Unchecked )
                {
                    e.Graphics.DrawImage(imgOff, rect);
                }
                else
                {
                    // Indeterminate state: the unchecked image with an 8×8 gray gradient square
                    // inset 4 px from the image's corner.
                    e.Graphics.DrawImage(imgOff, rect);
                    Rectangle offRect = new Rectangle(rect.X + 4, rect.Y + 4, 8, 8);
                    using (LinearGradientBrush offBrush = new LinearGradientBrush(offRect, Color.LightGray, Color.Gray, LinearGradientMode.ForwardDiagonal))
                    {
                        e.Graphics.FillRectangle(offBrush, offRect);
                    }
                }
                // The resource getters make new bitmaps on each call.
                imgOn.Dispose();
                imgOff.Dispose();

                using (var sf = new StringFormat())
                {
                    sf.Alignment = StringAlignment.Near;	// H位置
                    sf.LineAlignment = StringAlignment.Center;	// V位置
                    sf.Trimming = StringTrimming.EllipsisCharacter;
                    sf.FormatFlags = StringFormatFlags.NoWrap;

                    if( this.Enabled )
                    {
                        if (customForeColor != null)
                        {
                            using (var customColorBrush = new SolidBrush(customForeColor.Value))
                            {
                                e.Graphics.DrawString(Text, Font, customColorBrush, txtRect, sf);
                            }
                        }
                        else
                        {
                            e.Graphics.DrawString(Text, Font, fBrush, txtRect, sf);
                        }
                    }
                    else
                    {
                        e.Graphics.DrawString( Text, Font, dBrush, txtRect, sf );
                    }

                    // The dotted, half-transparent white focus rectangle appears only when the
                    // control has focus and can be reached with Tab.
                    if (Focused && TabStop)
                    {
                        using (var pen = new Pen(Color.FromArgb(128, 0xff, 0xff, 0xff)))
                        {
                            pen.DashStyle = DashStyle.Dot;
                            Rectangle rct = new Rectangle(txtRect.X - 2, txtRect.Y + 2, txtRect.Width - 4, txtRect.Height - 7);
                            e.Graphics.DrawRectangle(pen, rct);
                        }
                    }
                }

                // The overlay is drawn last so it tints the image and the text alike whenever
                // another form is active; it is skipped in the designer.
                if (!DesignMode && Form.ActiveForm != FindForm())
                {
                    e.Graphics.FillRectangle(dfBrush, ClientRectangle);
                }
            }
        }

        #region プロパティ

        /// <summary>
        /// デザインテーマを取得設定します。
        /// </summary>
        [Category("表示")]
        [Description("デザインテーマを設定します。")]
        [DefaultValue(typeof(DesignTheme), "Black")]
        public DesignTheme DesignTheme
        {
            get { return this.designTheme; }
            set
            {
                // Setting the same theme returns at once, with no repaint.
                if (this.designTheme == value) return;

                // デザインテーマの変更を通知
                var oldTheme = this.designTheme;
                this.designTheme = value;
                foreach (System.Windows.Forms.Control c in this.Controls)
                {
                    var dtc = c as IDesignTheme;
                    // Only children still on the old theme follow the change, so a child given its
                    // own theme keeps it.
                    if (dtc != null && dtc.DesignTheme == oldTheme) dtc.DesignTheme = value;
                }

                // コントロールの再描画
                this.Invalidate();
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Button appearance is set here, but everything visible comes from OnPaint.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Appearance = System.Windows.Forms.Appearance.Button;
            this.ResumeLayout(false);
        }
    }
}
