/*
 * Shows a dialog where the user sets the top and bottom border values for one device's front and
 * back scanned images, with a live preview of each. Load reads the stored paddings by the device's
 * serial number into four spinners. Each spinner change invalidates its own preview panel, and
 * that panel's Paint handler redraws the scaled image with shaded bands and orange lines at the
 * borders. OK writes the spinner values back under the same serial number. DeviceData, FrontImage
 * and BackImage must be set before the dialog is shown, because Load and Paint read them straight
 * away.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LansaNo.Briterel.MiroviaCommon.Forms.Common;
using LansaNo.Briterel.MiroviaCommon.Util;

namespace LansaNo.Briterel.MiroviaCommon.Forms.Daemon
{
    /// <summary>
    /// 画像調整ポップアップ
    /// </summary>
    public class AdjustImagePositionPopup:BaseDialog
    {
        private IContainer components;

        private LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton cancelButton;

        private LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton okButton;

        private MiroviaCommon.Windows.Forms.SPanel backImagePanel;

        private Label label5;

        private MiroviaCommon.Windows.Forms.SPanel frontImagePanel;

        private Label label4;

        private MiroviaCommon.Windows.Forms.SLabel backTopTitleLabel;

        private MiroviaCommon.Windows.Forms.SNumericUpDown backTopNumericUpDown;

        private MiroviaCommon.Windows.Forms.SLabel frontBottomTitleLabel;

        private MiroviaCommon.Windows.Forms.SNumericUpDown frontBottomNumericUpDown;

        private Label label3;

        private RichTextBox richTextBox1;

        private LinkLabel whiteBandLinkLabel;

        private MiroviaCommon.Windows.Forms.SLabel frontTopTitleLabel;

        /// <summary>
        /// Like the other three spinners, this holds one border value in image pixels. The spinners
        /// are the only place the edited values live: the previews and the OK handler both read
        /// them from here.
        /// </summary>
        private MiroviaCommon.Windows.Forms.SNumericUpDown frontTopNumericUpDown;

        private MiroviaCommon.Windows.Forms.SLabel backBottomTitleLabel;

        private MiroviaCommon.Windows.Forms.SNumericUpDown backBottomNumericUpDown;

        /// <summary>
        /// 画像調整ポップアップ
        /// </summary>
        public AdjustImagePositionPopup()
        {
            // This wires the Load, ValueChanged and Paint handlers. The public properties are
            // still unset at this point, so nothing in the constructor may read them.
            this.InitializeComponent();
        }

        /// <summary>
        /// フロント画像
        /// </summary>
        public Image FrontImage
        {
            // Drawn in the front panel. If it is null, painting throws, and the Paint handler only
            // logs the error.
            get;
            set;
        }

        /// <summary>
        /// バック画像
        /// </summary>
        public Image BackImage
        {
            get;
            set;
        }

        /// <summary>
        /// DNX100のデーター
        /// </summary>
        public MiroviaCommon.Entity.Briterel.DeviceManagementData DeviceData
        {
            // Its SerialNumber is the key for both reading and saving the border values. If it is
            // null, Load shows an error and OK fails to save.
            get;
            set;
        }

        /// <summary>
        /// 画像調整ポップアップ表示時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AdjustImagePositionPopup_Load(object sender, EventArgs e)
        {
            try
            {
                //ボーダー値についての注釈
                var text = "ボーダー値は、DNX100の本体ごとに設定します。";
                // Find selects the match, so the font set below applies only to that sentence. If
                // the designer text no longer contains the sentence exactly, Find returns -1 and
                // no emphasis is applied.
                var start = this.richTextBox1.Find(text);
                if (start >= 0)
                {
                    using (var titleFont = new Font(this.richTextBox1.Font, FontStyle.Bold | FontStyle.Underline))
                    {
                        this.richTextBox1.SelectionFont = titleFont;
                    }
                }

                // Border values are stored per device, keyed by the serial number. DeviceData must
                // therefore be set before the dialog is shown.
                var frontPadding = MiroviaCommon.Model.Settings.CommonSettings.GetFrontImagePosition(this.DeviceData.SerialNumber);
                var backPadding = MiroviaCommon.Model.Settings.CommonSettings.GetBackImagePosition(this.DeviceData.SerialNumber);
                
                // Setting Value raises ValueChanged, which repaints the preview. A stored value
                // outside 0 to 255 throws, and the error is shown to the user.
                this.frontTopNumericUpDown.Value = frontPadding.Top;
                // Each assignment repaints only its own panel. The images are drawn with the
                // values as they are set, one at a time.
                this.frontBottomNumericUpDown.Value = frontPadding.Bottom;

                this.backTopNumericUpDown.Value = backPadding.Top;
                this.backBottomNumericUpDown.Value = backPadding.Bottom;

            }
            catch(Exception ex)
            {
                MessagePopup.ErrorRaiseException(this, ex);
            }

         }

        /// <summary>
        /// All four spinners share this handler. Only the panel whose values changed is repainted.
        /// </summary>
        private void numericUpDown_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                var numeric = sender as MiroviaCommon.Windows.Forms.SNumericUpDown;
                // Only SNumericUpDown senders are handled; any other sender does nothing.
                if(numeric == null)
                {
                    return;
                }

                if(numeric == this.frontBottomNumericUpDown || numeric == this.frontTopNumericUpDown)
                {
                    // Invalidate only queues a repaint, so several quick changes may result in a
                    // single Paint.
                    this.frontImagePanel.Invalidate();
                }
                else if(numeric == this.backBottomNumericUpDown || numeric == this.backTopNumericUpDown)
                {
                    this.backImagePanel.Invalidate();
                }
            }
            catch(Exception ex)
            {
                MessagePopup.ErrorRaiseException(this, ex);
            }
        }

        /// <summary>
        /// The OK button's DialogResult closes the dialog after this handler runs, even when saving
        /// fails. Cancel saves nothing.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            try
            {
                // A new Padding starts with every side at 0. Only Top and Bottom are set, so Left
                // and Right are saved as 0.
                Padding frontPadding = new Padding();
                Padding backPadding = new Padding();

                frontPadding.Top = this.frontTopNumericUpDown.Value;
                frontPadding.Bottom = this.frontBottomNumericUpDown.Value;

                backPadding.Top = this.backTopNumericUpDown.Value;
                backPadding.Bottom = this.backBottomNumericUpDown.Value;

                MiroviaCommon.Model.Settings.CommonSettings.SetFrontImagePosition(this.DeviceData.SerialNumber, frontPadding);
                // Both saves share one try block. If the front save throws, the back values are
                // not saved.
                MiroviaCommon.Model.Settings.CommonSettings.SetBackImagePosition(this.DeviceData.SerialNumber, backPadding);
            }
            catch(Exception ex)
            {
                MessagePopup.ErrorRaiseException(this, ex);
            }
        }

        private void frontImagePanel_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                Padding padding = new Padding();
                // The preview reads the live spinner values rather than the stored settings, so it
                // shows unsaved edits.
                padding.Top = this.frontTopNumericUpDown.Value;
                padding.Bottom = this.frontBottomNumericUpDown.Value;

                // If the sender is not a Panel, panel is null and drawing throws; the catch below
                // logs it.
                this.DrawNameCardImage(sender as Panel, this.FrontImage, padding, e);
            }
            catch(Exception ex)
            {
                // Errors here are only logged, so a failing repaint never opens a dialog.
                Logger.Error("例外発生", ex);
            }
        }

        private void backImagePanel_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                Padding padding = new Padding();
                padding.Top = this.backTopNumericUpDown.Value;
                padding.Bottom = this.backBottomNumericUpDown.Value;

                // Draws the same way as the front preview, but with the back image and the back
                // spinners.
                this.DrawNameCardImage(sender as Panel, this.BackImage, padding, e, false);
            }
            catch(Exception ex)
            {
                Logger.Error("例外発生", ex);
            }
        }

        /// <summary>
        /// 名刺画像描画
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="image"></param>
        /// <param name="padding"></param>
        /// <param name="e"></param>
        /// <param name="isFront"></param>
        private void DrawNameCardImage(Panel panel, Image image, Padding padding, PaintEventArgs e, bool isFront = true)
        {
            //スケール更新
            decimal height = panel.ClientSize.Height;
            // Scales the image so its height fills the panel's client height less one pixel, which
            // keeps the bottom edge inside the panel. For example, a client height of 221 and an
            // image height of 1100 give a scale of 0.2, so an image 1800 wide draws 360 wide. A
            // zero image height makes this divide fail, and a null image throws; either error is
            // caught and logged by the Paint handler.
            decimal scale = (height - 1.0m) / image.Height;

            // Clearing to black makes the margins beside the centred image black, whatever the
            // panel's BackColor is.
            e.Graphics.Clear(Color.Black);

            // The casts truncate toward zero. For example, a width of 1799 at a scale of 0.2 gives
            // 359.8, which draws as 359.
            var rect = new Rectangle(0, 0, (int)(image.Width * scale), (int)(image.Height * scale));

            // Centres the image in both directions. If the scaled width exceeds the panel width, X
            // goes negative and the image is clipped equally on both sides.
            rect.X = (panel.ClientSize.Width - rect.Width) / 2;
            // Because the height was scaled to one pixel less than the client height, Y is usually
            // 0. With a client height of 221 the scaled height is 220, and (221 - 220) / 2 gives 0
            // in integer division.
            rect.Y = (panel.ClientSize.Height - rect.Height) / 2;

            e.Graphics.DrawImage(image, rect);

            //端から調整値の位置が見える用にオレンジ線で表示
            using (var pen = new Pen(Color.FromArgb(192, Color.Orange), 1.0f))
            using (var brush = new SolidBrush(Color.FromArgb(192, Color.Black)))
            {
                // Border values are in image pixels, so they are scaled before they become panel
                // coordinates. With rect.Top 0, Top 10 and a scale of 0.2, the line sits at y = 2.
                // The shaded band runs from the top of the panel down to that line.
                var topLeft = new Point(0, (int)(rect.Top + padding.Top * scale));
                var topRight = new Point(panel.ClientSize.Width, (int)(rect.Top + padding.Top * scale));
                // The band's height is the border line's y. A Top of 0 puts the line at rect.Top,
                // so with Y at 0 the band has no height and nothing is shaded.
                var topBand = new Rectangle(new Point(0, 0), new Size(topRight.X, topLeft.Y));
                e.Graphics.FillRectangle(brush, topBand);

                // The fill starts at the bottom border line and covers everything below it.
                // Whatever reaches past the panel edge is clipped.
                var bottomLeft = new Point(0, (int)(rect.Bottom - padding.Bottom * scale));
                var bottomRight = new Point(panel.ClientSize.Width, (int)(rect.Bottom - padding.Bottom * scale));
                // The band's height is the line's y, which is always at least the remaining
                // distance to the panel bottom. For example, a line at y 200 in a 221-pixel panel
                // gives a 200-pixel-tall band starting at 200.
                var bottomBand = new Rectangle(bottomLeft, new Size(bottomRight.X, bottomLeft.Y));
                e.Graphics.FillRectangle(brush, bottomBand);

                // The lines are drawn after both fills, so the semi-transparent shading never dims
                // them.
                e.Graphics.DrawLine(pen, bottomLeft, bottomRight);
                // Both lines span the full panel width, not just the image width, so they stay
                // visible in the black side margins.
                e.Graphics.DrawLine(pen, topLeft, topRight);
            }
        }

        // 中身の文言にTabStopが無いとリンクラベルにフォーカスが移る。
        private void richTextBox1_Enter(object sender, EventArgs e)
        {
            // The read-only text passes focus straight on to the next tab stop, so it never keeps
            // the caret.
            this.SelectNextControl((sender as Control), true, true, true, true);
        }

        private void richTextBox1_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void whiteBandLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The help dialog opens modally with this dialog as its owner, and is disposed as soon
            // as it closes.
            using (var popup = new WhiteBandPopup())
            {
                popup.ShowDialog(this);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only when Dispose is called explicitly and the
            // container exists.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// bottomPanel, centerPanel, topPanel and ClientAreaPanel are inherited from BaseDialog.
        /// Their layout is suspended while controls are added and resumed at the end, so positions
        /// are computed once. OK and Cancel close the dialog through their DialogResult values.
        /// </summary>
        private void InitializeComponent()
        {
            this.okButton = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton();
            this.cancelButton = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton();
            this.label4 = new System.Windows.Forms.Label();
            this.frontImagePanel = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SPanel();
            this.backImagePanel = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.backTopTitleLabel = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SLabel();
            this.backTopNumericUpDown = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SNumericUpDown();
            this.frontBottomTitleLabel = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SLabel();
            this.frontBottomNumericUpDown = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SNumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.whiteBandLinkLabel = new System.Windows.Forms.LinkLabel();
            this.frontTopTitleLabel = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SLabel();
            this.frontTopNumericUpDown = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SNumericUpDown();
            this.backBottomTitleLabel = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SLabel();
            this.backBottomNumericUpDown = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SNumericUpDown();
            this.bottomPanel.SuspendLayout();
            this.centerPanel.SuspendLayout();
            this.topPanel.SuspendLayout();
            this.ClientAreaPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.cancelButton);
            this.bottomPanel.Controls.Add(this.okButton);
            this.bottomPanel.Location = new System.Drawing.Point(0, 651);
            this.bottomPanel.Size = new System.Drawing.Size(625, 50);
            // 
            // centerPanel
            // 
            this.centerPanel.Controls.Add(this.backBottomTitleLabel);
            this.centerPanel.Controls.Add(this.backBottomNumericUpDown);
            this.centerPanel.Controls.Add(this.frontTopTitleLabel);
            this.centerPanel.Controls.Add(this.frontTopNumericUpDown);
            this.centerPanel.Controls.Add(this.label3);
            this.centerPanel.Controls.Add(this.backTopTitleLabel);
            this.centerPanel.Controls.Add(this.backTopNumericUpDown);
            this.centerPanel.Controls.Add(this.frontBottomTitleLabel);
            this.centerPanel.Controls.Add(this.frontBottomNumericUpDown);
            this.centerPanel.Controls.Add(this.backImagePanel);
            this.centerPanel.Controls.Add(this.label5);
            this.centerPanel.Controls.Add(this.frontImagePanel);
            this.centerPanel.Controls.Add(this.label4);
            this.centerPanel.Location = new System.Drawing.Point(0, 119);
            this.centerPanel.Size = new System.Drawing.Size(625, 532);
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.whiteBandLinkLabel);
            this.topPanel.Controls.Add(this.richTextBox1);
            this.topPanel.Padding = new System.Windows.Forms.Padding(20, 0, 20, 5);
            this.topPanel.Size = new System.Drawing.Size(625, 119);
            // 
            // ClientAreaPanel
            // 
            this.ClientAreaPanel.Size = new System.Drawing.Size(625, 701);
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.ImageIndex = 0;
            this.okButton.Location = new System.Drawing.Point(160, 5);
            this.okButton.MouseDownImage = null;
            this.okButton.MouseOverImage = null;
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(150, 40);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "O　K";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.ImageIndex = 0;
            this.cancelButton.Location = new System.Drawing.Point(314, 5);
            this.cancelButton.MouseDownImage = null;
            this.cancelButton.MouseOverImage = null;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(150, 40);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 5);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(32, 18);
            this.label4.TabIndex = 3;
            this.label4.Text = "表：";
            // 
            // frontImagePanel
            // 
            this.frontImagePanel.BackColor = System.Drawing.Color.White;
            this.frontImagePanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.frontImagePanel.DesignTheme = LansaNo.Briterel.MiroviaCommon.Drawing.DesignTheme.Black;
            this.frontImagePanel.Location = new System.Drawing.Point(23, 26);
            this.frontImagePanel.Name = "frontImagePanel";
            this.frontImagePanel.Padding = new System.Windows.Forms.Padding(10);
            this.frontImagePanel.Size = new System.Drawing.Size(362, 226);
            this.frontImagePanel.TabIndex = 4;
            this.frontImagePanel.Paint += new System.Windows.Forms.PaintEventHandler(this.frontImagePanel_Paint);
            // 
            // backImagePanel
            // 
            this.backImagePanel.BackColor = System.Drawing.Color.White;
            this.backImagePanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.backImagePanel.DesignTheme = LansaNo.Briterel.MiroviaCommon.Drawing.DesignTheme.Black;
            this.backImagePanel.Location = new System.Drawing.Point(23, 290);
            this.backImagePanel.Name = "backImagePanel";
            this.backImagePanel.Padding = new System.Windows.Forms.Padding(10);
            this.backImagePanel.Size = new System.Drawing.Size(362, 226);
            this.backImagePanel.TabIndex = 6;
            this.backImagePanel.Paint += new System.Windows.Forms.PaintEventHandler(this.backImagePanel_Paint);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(20, 269);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(32, 18);
            this.label5.TabIndex = 5;
            this.label5.Text = "裏：";
            // 
            // backTopTitleLabel
            // 
            this.backTopTitleLabel.AutoSize = true;
            this.backTopTitleLabel.Location = new System.Drawing.Point(398, 420);
            this.backTopTitleLabel.Name = "backTopTitleLabel";
            this.backTopTitleLabel.Size = new System.Drawing.Size(92, 18);
            this.backTopTitleLabel.TabIndex = 60;
            this.backTopTitleLabel.Text = "上　ボーダー値";
            // 
            // backTopNumericUpDown
            // 
            this.backTopNumericUpDown.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.backTopNumericUpDown.Location = new System.Drawing.Point(507, 420);
            this.backTopNumericUpDown.Maximum = 255;
            this.backTopNumericUpDown.Name = "backTopNumericUpDown";
            this.backTopNumericUpDown.Padding = new System.Windows.Forms.Padding(1);
            this.backTopNumericUpDown.Size = new System.Drawing.Size(56, 21);
            this.backTopNumericUpDown.TabIndex = 61;
            this.backTopNumericUpDown.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // frontBottomTitleLabel
            // 
            this.frontBottomTitleLabel.AutoSize = true;
            this.frontBottomTitleLabel.Location = new System.Drawing.Point(398, 220);
            this.frontBottomTitleLabel.Name = "frontBottomTitleLabel";
            this.frontBottomTitleLabel.Size = new System.Drawing.Size(92, 18);
            this.frontBottomTitleLabel.TabIndex = 41;
            this.frontBottomTitleLabel.Text = "下　ボーダー値";
            // 
            // frontBottomNumericUpDown
            // 
            this.frontBottomNumericUpDown.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.frontBottomNumericUpDown.Location = new System.Drawing.Point(507, 220);
            this.frontBottomNumericUpDown.Maximum = 255;
            this.frontBottomNumericUpDown.Name = "frontBottomNumericUpDown";
            this.frontBottomNumericUpDown.Padding = new System.Windows.Forms.Padding(1);
            this.frontBottomNumericUpDown.Size = new System.Drawing.Size(56, 21);
            this.frontBottomNumericUpDown.TabIndex = 42;
            this.frontBottomNumericUpDown.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(398, 26);
            this.label3.MaximumSize = new System.Drawing.Size(200, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(200, 90);
            this.label3.TabIndex = 72;
            this.label3.Text = "画像は、スキャンした方向で表示されています。「名刺画像の確認」で表示された画像は、文字認識機能で表示が調整されているため、表示方向が異なる場合があります。";
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.ForeColor = System.Drawing.Color.White;
            this.richTextBox1.Location = new System.Drawing.Point(23, 10);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.richTextBox1.ShortcutsEnabled = false;
            this.richTextBox1.Size = new System.Drawing.Size(579, 71);
            this.richTextBox1.TabIndex = 2;
            this.richTextBox1.TabStop = false;
            this.richTextBox1.Text = "スキャン画像のボーダー値の修正を行います。画像に白いバンドがある場合は、バンドを消してください。バンドを消すには、ボーダー値を変更します。スキャン画像にバンドが見えていな" +
    "い場合は、ボーダー値は変更しないでください。ボーダー値は、DNX100の本体ごとに設定します。";
            this.richTextBox1.Enter += new System.EventHandler(this.richTextBox1_Enter);
            this.richTextBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.richTextBox1_MouseMove);
            // 
            // whiteBandLinkLabel
            // 
            this.whiteBandLinkLabel.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.whiteBandLinkLabel.AutoSize = true;
            this.whiteBandLinkLabel.LinkArea = new System.Windows.Forms.LinkArea(18, 15);
            this.whiteBandLinkLabel.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.whiteBandLinkLabel.Location = new System.Drawing.Point(35, 89);
            this.whiteBandLinkLabel.Name = "whiteBandLinkLabel";
            this.whiteBandLinkLabel.Size = new System.Drawing.Size(412, 23);
            this.whiteBandLinkLabel.TabIndex = 3;
            this.whiteBandLinkLabel.TabStop = true;
            this.whiteBandLinkLabel.Text = "※白いバンドに関してわからない方は、こちらをクリックしてください。";
            this.whiteBandLinkLabel.UseCompatibleTextRendering = true;
            this.whiteBandLinkLabel.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.whiteBandLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.whiteBandLinkLabel_LinkClicked);
            // 
            // frontTopTitleLabel
            // 
            this.frontTopTitleLabel.AutoSize = true;
            this.frontTopTitleLabel.Location = new System.Drawing.Point(398, 160);
            this.frontTopTitleLabel.Name = "frontTopTitleLabel";
            this.frontTopTitleLabel.Size = new System.Drawing.Size(92, 18);
            this.frontTopTitleLabel.TabIndex = 73;
            this.frontTopTitleLabel.Text = "上　ボーダー値";
            // 
            // frontTopNumericUpDown
            // 
            this.frontTopNumericUpDown.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.frontTopNumericUpDown.Location = new System.Drawing.Point(507, 160);
            this.frontTopNumericUpDown.Maximum = 255;
            this.frontTopNumericUpDown.Name = "frontTopNumericUpDown";
            this.frontTopNumericUpDown.Padding = new System.Windows.Forms.Padding(1);
            this.frontTopNumericUpDown.Size = new System.Drawing.Size(56, 21);
            this.frontTopNumericUpDown.TabIndex = 41;
            this.frontTopNumericUpDown.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // backBottomTitleLabel
            // 
            this.backBottomTitleLabel.AutoSize = true;
            this.backBottomTitleLabel.Location = new System.Drawing.Point(398, 480);
            this.backBottomTitleLabel.Name = "backBottomTitleLabel";
            this.backBottomTitleLabel.Size = new System.Drawing.Size(92, 18);
            this.backBottomTitleLabel.TabIndex = 75;
            this.backBottomTitleLabel.Text = "下　ボーダー値";
            // 
            // backBottomNumericUpDown
            // 
            this.backBottomNumericUpDown.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.backBottomNumericUpDown.Location = new System.Drawing.Point(507, 480);
            this.backBottomNumericUpDown.Maximum = 255;
            this.backBottomNumericUpDown.Name = "backBottomNumericUpDown";
            this.backBottomNumericUpDown.Padding = new System.Windows.Forms.Padding(1);
            this.backBottomNumericUpDown.Size = new System.Drawing.Size(56, 21);
            this.backBottomNumericUpDown.TabIndex = 62;
            this.backBottomNumericUpDown.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // AdjustImagePositionPopup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(631, 730);
            this.Name = "AdjustImagePositionPopup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ボーダー値の調整";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.AdjustImagePositionPopup_Load);
            this.bottomPanel.ResumeLayout(false);
            this.centerPanel.ResumeLayout(false);
            this.centerPanel.PerformLayout();
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            this.ClientAreaPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
