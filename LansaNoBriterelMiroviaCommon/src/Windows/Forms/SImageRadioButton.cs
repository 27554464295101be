/*
 * A RadioButton that draws itself entirely: it repaints the parent's appearance behind it, fills
 * its client area with an image chosen from the checked, hover and enabled state, then draws
 * centred single-line text in a colour picked by state and the two font flags. The image and flag
 * properties only store values, and OnPaint reads them on each repaint. Any state image left null
 * is drawn as the shared error icon bitmap. The constructor's control styles make OnPaint the only
 * place the control is drawn.
 */
#region using 宣言
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using LansaNo.Briterel.MiroviaCommon.Util;
#endregion
namespace LansaNo.Briterel.MiroviaCommon.Windows.Forms
{
    /// <summary>
    /// 画像付きRadioButtonクラス
    /// </summary>
    public class SImageRadioButton : RadioButton
    {
        #region private変数
        /// <summary>
        /// Per-state images. focusImage replaces notCheckImage only while the control is enabled
        /// and the pointer is inside it. Checked images have no hover variant.
        /// </summary>
        private Image notCheckImage;
        private Image focusImage;
        private Image checkImage;
        /// <summary>
        /// When disabled, this one image is used for both checked and unchecked states.
        /// </summary>
        private Image disabledImage;
        /// <summary>
        /// 画像がない場合に表示する画像。
        /// </summary>
        private static readonly Image errorImage = SystemIcons.Error.ToBitmap();

        /// <summary>
        /// 選択時文字色
        /// </summary>
        private bool isCheckedFontColor;
        /// <summary>
        /// 未選択時文字色
        /// </summary>
        private bool isnotCheckedFontColor;
        /// <summary>
        /// 背景画像全体に描写するかどうか
        /// </summary>
        private bool isImageFill;

        private System.ComponentModel.IContainer components;
        #endregion

        #region プロパティー


        /// <summary>
        /// 未選択時に表示する画像。
        /// </summary>
        [Category("表示")]
        [DefaultValue(null)]
        [Description("未選択時に表示する画像を設定します。")]
        public Image NotCheckImage
        {
            get { return notCheckImage; }
            // Only stores the image and does not call Invalidate, so the change appears at the
            // next repaint.
            set { notCheckImage = value; }
        }

        /// <summary>
        /// フォーカス時に表示する画像。
        /// </summary>
        [Category("表示")]
        [DefaultValue(null)]
        [Description("フォーカス時に表示する画像を設定します。")]
        public Image FocusImage
        {
            get { return focusImage; }
            set { focusImage = value; }
        }

        /// <summary>
        /// 選択時に表示する画像。
        /// </summary>
        [Category("表示")]
        [DefaultValue(null)]
        [Description("選択時に表示する画像を設定します。")]
        public Image CheckImage
        {
            get { return checkImage; }
            set { checkImage = value; }
        }

        /// <summary>
        /// 操作不可時に表示する画像。
        /// </summary>
        [Category("表示")]
        [DefaultValue(null)]
        [Description("操作不可時に表示する画像を設定します。")]
        public Image DisabledImage
        {
            get { return disabledImage; }
            set { disabledImage = value; }
        }

        /// <summary>
        /// 選択時に文字色を変えるか
        /// </summary>
        [Category("表示")]
        [DefaultValue(false)]
        [Description("ボタンを選択した際、文字色を変更するかを設定します。")]
        public bool IsCheckedFontColor
        {
            get { return isCheckedFontColor; }
            set { isCheckedFontColor = value; }
        }
        /// <summary>
        /// 未選択時に文字色を変えるか
        /// </summary>
        [Category("表示")]
        [DefaultValue(false)]
        [Description("ボタンが選択されていない時、文字色を変更するかを設定します。")]
        public bool IsNotCheckedFontColor
        {
            get { return isnotCheckedFontColor; }
            set { isnotCheckedFontColor = value; }
        }

        /// <summary>
        /// 背景画像全体に描写するか
        /// </summary>
        [Category("表示")]
        [DefaultValue(false)]
        [Description("画像を背景全体に配置させるかどうかを設定します。")]
        public bool IsImageFill
        {
            get { return isImageFill; }
            set { isImageFill = value; }
        }
        #endregion

        #region  コンストラクタ

        /// <summary>
        /// SImageRadioButtonクラスのインスタンスを初期化します。
        /// </summary>
        public SImageRadioButton()
        {
            // UserPaint hands all drawing to OnPaint instead of the system radio glyph. Double
            // buffering with AllPaintingInWmPaint limits flicker. Opaque skips the framework
            // background, so OnPaint must paint what lies behind the control itself.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            //背景を透明にする
            this.SetStyle(ControlStyles.Opaque, true);
            //Load時の1回描画＋リサイズ毎に再描画する時は「ResizeRedraw」を有効にする
            this.SetStyle(ControlStyles.ResizeRedraw, true);
        }
        #endregion

        #region オーバーライド

        /// <summary>
        /// Paintイベント発生時に、状態に応じた画像とテキストを描画します。
        /// </summary>
        /// <param name="e"> PaintEventArgs クラスのイベント引数。</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            Image image;
            // This local shadows the field, which is why the field is reached as
            // this.notCheckImage below.
            Image notCheckImage;
            Rectangle rect = this.ClientRectangle;

            // The cursor position is converted to client coordinates and sampled only when a paint
            // happens, so hover images and colours reflect the pointer at the last repaint.
            Boolean mouseOver = rect.Contains(this.PointToClient(Control.MousePosition));
            if (this.Enabled)
            {
                image = checkImage;
                if (mouseOver)
                    notCheckImage = focusImage;
                else
                    notCheckImage = this.notCheckImage;
            }
            else
            {
                image = disabledImage;
                notCheckImage = disabledImage;
            }

            //親の背景を描く
            if (this.Parent != null)
            {
                // Shifting the origin by the control's location makes the parent paint at its true
                // offset. For a control at (30,20), the parent's point (30,20) lands on the
                // control's (0,0). The reverse transform restores the origin before the control's
                // own drawing.
                Point p = new Point(this.Left, this.Top);
                e.Graphics.TranslateTransform(-p.X, -p.Y);
                this.InvokePaintBackground(this.Parent, e);
                this.InvokePaint(this.Parent, e);
                e.Graphics.TranslateTransform(p.X, p.Y);
            }
            else
            {
                // Without a parent there is nothing to paint behind, and because of Opaque,
                // BackColor has to be cleared in explicitly.
                e.Graphics.Clear(this.BackColor);
            }

            //背景を描く
            if (image == null)
                image = errorImage;
            
            if (notCheckImage == null)
                notCheckImage = errorImage;

            // Checked chooses between the two images resolved above, which already account for the
            // disabled and hover states.
            if (Checked)
            {
                // Without fill mode the TextureBrush tiles the image from the graphics origin, so
                // a small image repeats and a large one is cropped to the client area. The brush
                // is created in both modes and always disposed in finally.
                TextureBrush textureBrush = new TextureBrush(image);
                try
                {
                    if (isImageFill)
                        GraphicsUtil.DrawBackgroundImage(e.Graphics, image, this.ClientRectangle);
                    else
                        e.Graphics.FillRectangle(textureBrush, this.ClientRectangle);
                }
                finally
                {
                    if (textureBrush != null)
                        textureBrush.Dispose();
                }
            }
            else
            {
                // Same as the checked branch, using the unchecked, hover or disabled image.
                TextureBrush notCheckedTextureBrush = new TextureBrush(notCheckImage);
                try
                {
                    if (isImageFill)
                        GraphicsUtil.DrawBackgroundImage(e.Graphics, notCheckImage, this.ClientRectangle);
                    else
                        e.Graphics.FillRectangle(notCheckedTextureBrush, this.ClientRectangle);

                }
                finally
                {
                    if (notCheckedTextureBrush != null)
                        notCheckedTextureBrush.Dispose();
                }
            }


            //フォントをクリッピングして表示する
            StringFormat sf = new StringFormat();
            // Each GDI object gets its own try/finally, so all are disposed in reverse creation
            // order even if DrawString throws.
            try
            {
                SolidBrush foreColorBrush = new SolidBrush(this.ForeColor);
                try
                {
                    SolidBrush checkedBrush = new SolidBrush(Color.Black);
                    try
                    {
                        // Grey text for disabled controls, or for unchecked, non-hovered controls
                        // when IsNotCheckedFontColor is set.
                        SolidBrush greyBrush = new SolidBrush(Color.FromArgb(144, 144, 144));
                        try
                        {
                            sf.Alignment = StringAlignment.Center;
                            sf.LineAlignment = StringAlignment.Center;
                            sf.Trimming = StringTrimming.EllipsisCharacter;
                            sf.FormatFlags = StringFormatFlags.NoWrap;
                            Rectangle clientRect = this.ClientRectangle;
                            // The text box starts one pixel down and loses Padding.Bottom in
                            // height. For a 100x30 client area with Padding.Bottom 4, the text is
                            // centred in (0,1,100,26).
                            Rectangle rectangle = new Rectangle(clientRect.X, this.ClientRectangle.Y + 1, this.ClientRectangle.Width, this.ClientRectangle.Height - this.Padding.Bottom);

                            Brush brush = foreColorBrush;
                            // The checked case is tested first, so a disabled, checked control
                            // with IsCheckedFontColor set draws black, not grey.
                            if (Checked && isCheckedFontColor)
                                brush = checkedBrush;
                            else if (!Checked && !mouseOver && isnotCheckedFontColor || !this.Enabled)
                                brush = greyBrush;
                            e.Graphics.DrawString(this.Text, this.Font, brush, rectangle, sf);
                        }
                        finally
                        {
                            if (greyBrush != null)
                                greyBrush.Dispose();
                        }
                    }
                    finally
                    {
                        if (checkedBrush != null)
                            checkedBrush.Dispose();
                    }
                }
                finally
                {
                    if (foreColorBrush != null)
                        foreColorBrush.Dispose();
                }
            }
            finally
            {
                if (sf != null)
                    sf.Dispose();
            }

        }
        #endregion

        #region  Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit dispose and only if it was created.
            // Base cleanup always runs.
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }
        #endregion
        #region コンポーネントを初期化
        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
