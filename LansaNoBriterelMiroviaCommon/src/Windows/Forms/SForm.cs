/*
 * Draws its own dark caption bar and frame on a borderless form and hosts content in a panel
 * docked inside them. The caption-bar layout comes from the close and minimize box rectangles,
 * which OnPaint uses to place the title and glyphs and OnMouseDown uses for hit-testing. A left
 * press elsewhere in the caption stores dragStart, OnMouseMove moves the form while it is set, and
 * OnMouseUp clears it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LansaNo.Briterel.MiroviaCommon.Drawing;

namespace LansaNo.Briterel.MiroviaCommon.Windows.Forms
{
    /// <summary>
    /// キャプションバーと枠を自分で描くフォームです。内容は ClientAreaPanel に置きます。
    /// キャプションバーをドラッグして移動し、右端のボタンで閉じます。
    /// </summary>
    public class SForm : Form
    {
        /// <summary>
        /// キャプションバーの高さです。
        /// </summary>
        private const int CaptionHeight = 26;

        /// <summary>
        /// 枠の幅です。
        /// </summary>
        private const int BorderWidth = 3;

        /// <summary>
        /// キャプションバーの色です。
        /// </summary>
        private static readonly Color CaptionColor = Color.FromArgb(24, 24, 24);

        /// <summary>
        /// 内容を置くパネルです。
        /// </summary>
        private readonly Panel clientAreaPanel;

        /// <summary>
        /// ドラッグを始めたマウスの位置です。null の場合はドラッグしていません。
        /// </summary>
        private Point? dragStart;

        /// <summary>
        /// フォームのインスタンスを初期化します。
        /// </summary>
        public SForm()
        {
            // The system frame is removed through base because this class hides FormBorderStyle
            // with a setter that ignores assignments.
            base.FormBorderStyle = FormBorderStyle.None;
            this.BackColor = Color.FromArgb(48, 48, 48);
            this.ForeColor = Color.White;
            this.Font = new Font("メイリオ", 9F);
            // Padding reserves the 26-pixel caption and the 3-pixel borders, so the Fill-docked
            // ClientAreaPanel covers only the area inside the frame.
            this.Padding = new Padding(BorderWidth, CaptionHeight, BorderWidth, BorderWidth);
            // Double buffering keeps the custom-painted caption and frame from flickering on
            // repaint.
            this.DoubleBuffered = true;
            this.clientAreaPanel = new Panel();
            this.clientAreaPanel.Dock = DockStyle.Fill;
            this.clientAreaPanel.Name = "ClientAreaPanel";
            this.Controls.Add(this.clientAreaPanel);
        }

        /// <summary>
        /// 内容を置くパネルを取得します。
        /// </summary>
        [Browsable(false)]
        protected Panel ClientAreaPanel
        {
            get { return this.clientAreaPanel; }
        }

        /// <summary>
        /// 枠の形式です。枠は常にこのクラスが描くため、設定しても変わりません。
        /// </summary>
        [Browsable(false)]
        public new FormBorderStyle FormBorderStyle
        {
            get { return base.FormBorderStyle; }
            // Ignoring assignments keeps designer code and callers from bringing a system frame
            // back over the painted one.
            set { }
        }

        /// <summary>
        /// 大きさを変えられるかを取得、設定します。
        /// </summary>
        [DefaultValue(false)]
        public bool Resizable { get; set; }

        /// <summary>
        /// キャプションバーにアイコンを表示するかを取得、設定します。
        /// </summary>
        [DefaultValue(false)]
        public bool ShowIconOnCaptionBar { get; set; }

        /// <summary>
        /// デザインテーマを取得、設定します。
        /// </summary>
        [DefaultValue(typeof(DesignTheme), "Black")]
        public DesignTheme DesignTheme { get; set; }

        /// <summary>
        /// 閉じるボタンの範囲を取得します。
        /// </summary>
        private Rectangle CloseBox
        {
            // The rightmost caption-height square, inset by the border: at client width 400 it
            // starts at x 371, and the minimize box starts at 345.
            get { return new Rectangle(this.ClientSize.Width - CaptionHeight - BorderWidth, 0, CaptionHeight, CaptionHeight); }
        }

        /// <summary>
        /// 最小化ボタンの範囲を取得します。
        /// </summary>
        private Rectangle MinimizeButtonBox
        {
            get { return new Rectangle(this.CloseBox.X - CaptionHeight, 0, CaptionHeight, CaptionHeight); }
        }

        /// <summary>
        /// キャプションバーと枠を描きます。
        /// </summary>
        /// <param name="e">イベントデータ</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var brush = new SolidBrush(CaptionColor))
            {
                e.Graphics.FillRectangle(brush, 0, 0, this.ClientSize.Width, CaptionHeight);
            }
            // A 6-pixel pen is centred on the client edge, so only its inner 3 pixels, one
            // BorderWidth, are visible.
            using (var pen = new Pen(CaptionColor, BorderWidth * 2))
            {
                e.Graphics.DrawRectangle(pen, 0, 0, this.ClientSize.Width, this.ClientSize.Height);
            }

            int textLeft = 8;
            if (this.ShowIconOnCaptionBar && this.Icon != null)
            {
                e.Graphics.DrawIcon(this.Icon, new Rectangle(6, 5, 16, 16));
                textLeft = 28;
            }
            var format = new StringFormat { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap };
            using (format)
            using (var brush = new SolidBrush(Color.Silver))
            {
                // The title runs from textLeft (8, or 28 after the 16-pixel icon) to the minimize
                // box even when that button is hidden, on one line cut with an ellipsis.
                e.Graphics.DrawString(this.Text, this.Font, brush, new Rectangle(textLeft, 0, this.MinimizeButtonBox.X - textLeft, CaptionHeight), format);
                // The format is reused with centred alignment for the button glyphs, so this
                // change must come after the title is drawn.
                format.Alignment = StringAlignment.Center;
                if (this.ControlBox)
                {
                    e.Graphics.DrawString("×", this.Font, brush, this.CloseBox, format);
                }
                if (this.MinimizeBox)
                {
                    e.Graphics.DrawString("－", this.Font, brush, this.MinimizeButtonBox, format);
                }
            }
        }

        /// <summary>
        /// キャプションバーのボタンを押すか、ドラッグを始めます。
        /// </summary>
        /// <param name="e">イベントデータ</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Only a left press within the caption strip is handled here.
            if (e.Button != MouseButtons.Left || e.Y >= CaptionHeight)
            {
                return;
            }
            // The close box is tested first; a press on neither box starts a drag from the client
            // point under the cursor.
            if (this.ControlBox && this.CloseBox.Contains(e.Location))
            {
                this.Close();
            }
            else if (this.MinimizeBox && this.MinimizeButtonBox.Contains(e.Location))
            {
                this.WindowState = FormWindowState.Minimized;
            }
            else
            {
                this.dragStart = e.Location;
            }
        }

        /// <summary>
        /// ドラッグ中はフォームを動かします。
        /// </summary>
        /// <param name="e">イベントデータ</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (this.dragStart.HasValue)
            {
                // The form moves by how far the cursor has drifted from the drag point, which
                // brings that point back under the cursor: from (100, 10), a move to (105, 12)
                // shifts the form 5 right and 2 down.
                this.Location = new Point(this.Left + e.X - this.dragStart.Value.X, this.Top + e.Y - this.dragStart.Value.Y);
            }
        }

        /// <summary>
        /// ドラッグを終えます。
        /// </summary>
        /// <param name="e">イベントデータ</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Releasing any button ends the drag.
            this.dragStart = null;
        }

        /// <summary>
        /// タイトルが変わったらキャプションバーを描き直します。
        /// </summary>
        /// <param name="e">イベントデータ</param>
        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            // The title is drawn only in OnPaint, so new text needs a repaint.
            this.Invalidate();
        }
    }
}
