/*
 * Draws a check box entirely from images chosen in the designer, instead of the standard glyph and
 * text. OnPaint first copies the parent's appearance under the control. It then fills the client
 * area with the image for the current Enabled and Checked state. The Text-related properties still
 * pass through to CheckBox but are hidden from the designer and from IntelliSense. The components
 * container is created by the constructor and released in Dispose.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

#endregion

namespace LansaNo.Briterel.MiroviaCommon.Windows.Forms {
    /// <summary>
    /// 画像でチェックボックスの表示を変更するクラスです。
    /// チェックOFF時の画像とON時の画像をデザインから選択することができます。
    /// </summary>
    public class SImageCheckBox :CheckBox {
        /// <summary>
        /// Drawn while the box is enabled and unchecked; when it is null, OnPaint leaves only the
        /// copied background.
        /// </summary>
        private Image notCheckImage;
        /// <summary>
        /// Drawn while the box is enabled and checked.
        /// </summary>
        private Image checkImage;
        /// <summary>
        /// Used for both the checked and unchecked states whenever Enabled is false.
        /// </summary>
        private Image disabledImage;
        private IContainer components;

        /// <summary>
        /// 未選択時に表示する画像を設定します。
        /// </summary>
        [Category("表示")]
        [Description("未選択時に表示する画像を設定します。")]
        [DefaultValue(null)]
        public Image NotCheckImage {
            get { return this.notCheckImage; }
            set { this.notCheckImage = value; }
        }

        /// <summary>
        /// 選択時に表示する画像を設定します。
        /// </summary>
        [Category("表示")]
        [Description("選択時に表示する画像を設定します。")]
        [DefaultValue(null)]
        public Image CheckImage {
            get { return this.checkImage; }
            set { this.checkImage = value; }
        }

        /// <summary>
        /// 操作不可時に表示する画像を設定します。
        /// </summary>
        [Category("表示")]
        [Description("操作不可時に表示する画像を設定します。")]
        [DefaultValue(null)]
        public Image DisabledImage {
            get { return this.disabledImage; }
            set { this.disabledImage = value; }
        }

        #region 非表示にするプロパティ
        /// <summary>
        /// 表示文字列は表示しないため、非表示に設定します。
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string Text {
            // Passes straight through to CheckBox; OnPaint never draws it, so hiding it only
            // affects the designer and IntelliSense.
            get { return base.Text; }
            set { base.Text = value; }
        }

        /// <summary>
        /// 表示文字列は表示しないため、非表示に設定します。
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override ContentAlignment TextAlign {
            get { return base.TextAlign; }
            set { base.TextAlign = value; }
        }

        /// <summary>
        /// 表示文字列は表示しないため、非表示に設定します。
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new TextImageRelation TextImageRelation {
            // Declared with new rather than override because the base property is not virtual.
            get { return base.TextImageRelation; }
            set { base.TextImageRelation = value; }
        }
        #endregion


        /// <summary>
        /// 親コンテナから呼び出された場合の初期化処理を行います。
        /// </summary>
        public SImageCheckBox() {
            InitializeComponent();
        }

        /// <summary>
        /// 描画時の処理です。画像をコントロールに貼り付けます。
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            Image img, imgCheck;

            // Despite the names, img ends up holding the checked image and imgCheck the unchecked
            // one.
            if (this.Enabled) {
                img = this.checkImage;
                imgCheck = this.notCheckImage;
            }
            else {
                img = this.disabledImage;
                imgCheck = this.disabledImage;
            }


            // "transparentColor" is the color that will show parent's background.
            if (this.Parent != null) {

                // Store the graphics state.
                Point offset = new Point(this.Left, this.Top);
                // Shifting the origin by the control's own Left and Top lets the parent paint into
                // this Graphics at matching coordinates. For example, for a box at (40, 10), the
                // parent's pixel (40, 10) lands at the box's (0, 0), so the parent appears to show
                // through.
                e.Graphics.TranslateTransform(-offset.X, -offset.Y);

                // Draw the parent's surface using the paint event arguments.
                this.InvokePaintBackground(this.Parent, e);
                this.InvokePaint(this.Parent, e);

                // Restore the graphics state.
                e.Graphics.TranslateTransform(offset.X, offset.Y);
            }
            else
                e.Graphics.Clear(this.BackColor);


            if (this.Checked) {
                if (img == null)
                    return;
                // TextureBrush tiles its image by default, so an image smaller than the control
                // repeats and a larger one is cropped at the client edges.
                using (TextureBrush backgroundBrush = new TextureBrush(img)) {
                    e.Graphics.FillRectangle(backgroundBrush, this.ClientRectangle);
                }
            }
            else {
                if (imgCheck == null)
                    return;
                using (TextureBrush backgroundBrush = new TextureBrush(imgCheck)) {
                    e.Graphics.FillRectangle(backgroundBrush, this.ClientRectangle);
                }
            }

        }

        /// <summary>
        /// OnClickメソッドを呼び出します。
        /// </summary>
        public virtual void PerformClick()
        {
            // Raises Click from code through the same OnClick path a user click takes.
            OnClick(new EventArgs());
        }

        /// <summary>
        /// 使用中のリソースを解放します。
        /// </summary>
        protected override void Dispose(bool disposing) {
            // components is released only on an explicit Dispose call, not when disposing is
            // false.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            components = new Container();
        }
    }
}
