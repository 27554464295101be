/*
 * Draws a drop-down-list combo box by hand, using bitmaps and brushes taken from the active design
 * theme. The constructor turns on user painting, so OnPaint draws the closed box: a background
 * image, the selected text, a Marlett glyph, a focus cue and a deactivation overlay.
 * InitializeComponent sets the owner-draw mode that makes OnDrawItem draw each row of the open
 * list, with a gradient background and the text read through DisplayMember. The DesignTheme setter
 * passes a new theme on to children and repaints.
 */
using System;
using System.Reflection;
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
    /// YmfpのShaken向けデザインのコンボボックスです。
    /// </summary>
	public class SComboBox : ComboBox
	{
		/// <summary>
		/// Selects the color set used for the closed-box brushes; it only changes through
		/// DesignTheme.
		/// </summary>
		private DesignTheme designTheme = DesignTheme.Black;

        private IContainer components = null;

		/// <summary>
		/// SComboBoxのインスタンスを初期化します。
		/// </summary>
		public SComboBox()
		{
			InitializeComponent();

            // Stops the drop-down height from snapping to whole items. UserPaint makes WinForms
            // call OnPaint for the closed box, which the base ComboBox would otherwise leave to
            // the native control.
            this.IntegralHeight = false;
            this.SetStyle(ControlStyles.UserPaint, true);
		}

        /// <summary>
        /// 描画されるときに発生するイベントを処理します
        /// </summary>
        /// <param name="e"></param>
		protected override void OnPaint(PaintEventArgs e)
		{
			var tc = DesignThemeColors.GetDesignThemeColors(this.designTheme);

			bool mouseOver = this.ClientRectangle.Contains(PointToClient(Control.MousePosition));

            using( Brush fBrush = tc.CreateControlForegroundBrush(ClientRectangle))
            using( Brush dBrush = tc.CreateControlDisableForegroundBrush(ClientRectangle))
            using( Brush dfBrush = tc.CreateDeactiveFilterBrush(ClientRectangle))
            {
                e.Graphics.Clear(this.BackColor);


                Rectangle rect = new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y, this.ClientRectangle.Width, this.ClientRectangle.Height);

                // The background follows enabled state and hover only; focus does not change the
                // image.
                Image back;
                if (this.Enabled)
                {
                    if (mouseOver)
                    {
                        back = Resources.sw_general_focused;
                    }
                    else
                    {
                        back = Resources.sw_general_normal;
                    }
                }
                else
                {
                    back = Resources.sw_general_disabled;
                }
                GraphicsUtil.DrawBackgroundImage(e.Graphics, back, ClientRectangle);

                using (var sf = new StringFormat())
                {
                    sf.Alignment = StringAlignment.Near;
                    sf.LineAlignment = StringAlignment.Center;
                    sf.Trimming = StringTrimming.EllipsisCharacter;
                    sf.FormatFlags = StringFormatFlags.NoWrap;

                    // Leaves 45 px on the right for the glyph: the default 121×40 size gives a
                    // text area of (9, 10, 76, 25).
                    Rectangle textRect = new Rectangle(rect.X + 9, rect.Y + 10, rect.Width - 45, rect.Height - 15);
                    if (this.Enabled)
                    {
                        e.Graphics.DrawString(this.Text, this.Font, fBrush, textRect, sf);
                    }
                    else
                    {
                        e.Graphics.DrawString(this.Text, this.Font, dBrush, textRect, sf);
                    }

                    using (var font = new Font("Marlett", 11))
                    {
                        // The Marlett "6" is placed 4 px right of the text area and always uses
                        // the enabled brush; at 121×40 it lands at (89, 13).
                        e.Graphics.DrawString("6", font, fBrush, textRect.X + textRect.Width + 4, rect.Height / 4 + 3);
                    }

                    // Raises the area 3 px before the focus rectangle is built, giving (7, 7, 72,
                    // 25) at the default size.
                    textRect.Y -= 3;

                    if (Focused && TabStop)
                    {
                        using (var pen = new Pen(Color.FromArgb(128, 0xff, 0xff, 0xff)))
                        {
                            pen.DashStyle = DashStyle.Dot;
                            Rectangle rct = new Rectangle(textRect.X - 2, textRect.Y, textRect.Width - 4, textRect.Height);
                            e.Graphics.DrawRectangle(pen, rct);
                        }
                    }
                }
                // Drawn last, so the tint covers the whole closed box when another form is active;
                // it is skipped in the designer.
                if (!DesignMode && Form.ActiveForm != FindForm())
                {
                    e.Graphics.FillRectangle(dfBrush, ClientRectangle);
                }
            }
		}

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // An index of −1 means there is no item to draw, so nothing is painted.
            if (e.Index == -1)
            {
                return;
            }
            
            // Rows are only drawn while the list is open; the closed box's text comes from OnPaint
            // instead.
            if(!DroppedDown)
            {
                return;
            }

            Color topColor, botColor;

            // A selected row gets a lighter pair of grays than the other rows.
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                topColor = Color.FromArgb(0xFF, 0x60, 0x60, 0x60);
                botColor = Color.FromArgb(0xFF, 0x40, 0x40, 0x40);
            }
            else
            {
                topColor = Color.FromArgb(0xFF, 0x30, 0x30, 0x30);
                botColor = Color.FromArgb(0xFF, 0x20, 0x20, 0x20);
            }

            // The whole row is first filled with the bottom color, then the top 80% gets a
            // vertical gradient. With an ItemHeight of 34, 34 / 1.25 = 27.2 truncates to 27,
            // leaving the last 7 px flat.
            using (SolidBrush br = new SolidBrush(botColor))
            {
                e.Graphics.FillRectangle(br, e.Bounds);
            }

            Rectangle itemRect = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, (int)(e.Bounds.Height / 1.25));

            using (LinearGradientBrush topBrush = new LinearGradientBrush(itemRect, topColor, botColor, LinearGradientMode.Vertical))
            {
                e.Graphics.FillRectangle(topBrush, itemRect);
            }
            
            using (var sf = new StringFormat())
            {
                sf.Alignment = StringAlignment.Near;
                sf.LineAlignment = StringAlignment.Center;
                sf.Trimming = StringTrimming.EllipsisCharacter;
                sf.FormatFlags = StringFormatFlags.NoWrap;

                object item = Items[e.Index];
                string displayText;

                // With no DisplayMember, the item's own ToString is shown. Otherwise the named
                // property is read through the item's property descriptors, which also name the
                // columns of a data row.
                if( string.IsNullOrEmpty( DisplayMember ) )
                {
                    displayText = item.ToString();
                }
                else
                {
                    PropertyDescriptor p = TypeDescriptor.GetProperties(item)[DisplayMember];
                    object o = p.GetValue(item);
                    if (o == null)
                    {
                        // A null property value shows as an empty row label rather than failing.
                        displayText = string.Empty;
                    }
                    else
                    {
                        displayText = o.ToString();
                    }
                }

                Color textColor;
                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    // Selected rows use a fixed text color; other rows use the ForeColor that
                    // WinForms passes in.
                    textColor = Color.FromArgb(0xFF, 0xFF, 0xD4, 0x0A);
                }
                else
                {
                    textColor = e.ForeColor;
                }

                using (SolidBrush textBrush = new SolidBrush(textColor))
                {
                    // The text is inset 10 px from the row's left edge.
                    Rectangle rect = new Rectangle(e.Bounds.X + 10, e.Bounds.Y, e.Bounds.Width - 10, e.Bounds.Height);

                    e.Graphics.DrawString(displayText, e.Font, textBrush, rect, sf);
                }
            }
            // Raising DrawItem after the custom drawing lets handlers paint on top of it.
            base.OnDrawItem(e);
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
        /// DropDownList removes the editable text box, so the closed box shows only what OnPaint
        /// draws. OwnerDrawFixed with an ItemHeight of 34 sends every list row through OnDrawItem
        /// at that fixed height.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ForeColor = System.Drawing.Color.White;
            this.ItemHeight = 34;
            this.Size = new System.Drawing.Size(121, 40);
            this.ResumeLayout(false);
        }
    }
}
