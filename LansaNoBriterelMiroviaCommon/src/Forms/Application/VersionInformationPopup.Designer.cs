namespace LansaNo.Briterel.MiroviaCommon.Forms.Application
{
    partial class VersionInformationPopup
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VersionInformationPopup));
            this.okButton = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton();
            this.productNameLabel = new System.Windows.Forms.Label();
            this.versionLabel = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.licenceScrollPanel = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SScrollPanel();
            this.licenceTextBox = new System.Windows.Forms.TextBox();
            this.bottomPanel.SuspendLayout();
            this.centerPanel.SuspendLayout();
            this.topPanel.SuspendLayout();
            this.ClientAreaPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.licenceScrollPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.okButton);
            this.bottomPanel.Location = new System.Drawing.Point(0, 242);
            this.bottomPanel.Size = new System.Drawing.Size(574, 60);
            // 
            // centerPanel
            // 
            this.centerPanel.Controls.Add(this.licenceScrollPanel);
            this.centerPanel.Controls.Add(this.versionLabel);
            this.centerPanel.Controls.Add(this.productNameLabel);
            this.centerPanel.Location = new System.Drawing.Point(0, 41);
            this.centerPanel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.centerPanel.Size = new System.Drawing.Size(574, 201);
            // 
            // topPanel
            // 
            this.topPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.topPanel.Controls.Add(this.pictureBox2);
            this.topPanel.Margin = new System.Windows.Forms.Padding(0);
            this.topPanel.Size = new System.Drawing.Size(574, 41);
            // 
            // ClientAreaPanel
            // 
            this.ClientAreaPanel.Size = new System.Drawing.Size(574, 302);
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.ImageIndex = 0;
            this.okButton.Location = new System.Drawing.Point(212, 5);
            this.okButton.MouseDownImage = null;
            this.okButton.MouseOverImage = null;
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(150, 40);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // productNameLabel
            // 
            this.productNameLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.productNameLabel.Location = new System.Drawing.Point(0, 5);
            this.productNameLabel.Name = "productNameLabel";
            this.productNameLabel.Size = new System.Drawing.Size(574, 24);
            this.productNameLabel.TabIndex = 1;
            this.productNameLabel.Text = "DNFコネクター";
            this.productNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // versionLabel
            // 
            this.versionLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.versionLabel.Location = new System.Drawing.Point(0, 29);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.Size = new System.Drawing.Size(574, 24);
            this.versionLabel.TabIndex = 2;
            this.versionLabel.Text = "Version 0.01";
            this.versionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::LansaNo.Briterel.MiroviaCommon.Properties.Resources.logo_lansano_large;
            this.pictureBox2.Location = new System.Drawing.Point(14, 14);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(135, 36);
            this.pictureBox2.TabIndex = 1;
            this.pictureBox2.TabStop = false;
            // 
            // licenceScrollPanel
            // 
            this.licenceScrollPanel.BackColor = System.Drawing.Color.FromArgb(96, 96, 96);
            this.licenceScrollPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.licenceScrollPanel.Controls.Add(this.licenceTextBox);
            this.licenceScrollPanel.Document = this.licenceTextBox;
            this.licenceScrollPanel.Location = new System.Drawing.Point(20, 70);
            this.licenceScrollPanel.Margin = new System.Windows.Forms.Padding(0);
            this.licenceScrollPanel.Name = "licenceScrollPanel";
            this.licenceScrollPanel.ScrollBarVisibleMode = LansaNo.Briterel.MiroviaCommon.Windows.Forms.ScrollBarVisibleMode.Always;
            this.licenceScrollPanel.ShowVerticalScrollBar = true;
            this.licenceScrollPanel.Size = new System.Drawing.Size(534, 125);
            this.licenceScrollPanel.SuspendLayoutFlag = false;
            this.licenceScrollPanel.TabIndex = 3;
            this.licenceScrollPanel.VerticalSmallChange = 20;
            // 
            // licenceTextBox
            // 
            this.licenceTextBox.AcceptsReturn = true;
            this.licenceTextBox.BackColor = System.Drawing.Color.FromArgb(96, 96, 96);
            this.licenceTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.licenceTextBox.ForeColor = System.Drawing.Color.White;
            this.licenceTextBox.Location = new System.Drawing.Point(1, 1);
            this.licenceTextBox.Multiline = true;
            this.licenceTextBox.Name = "licenceTextBox";
            this.licenceTextBox.ReadOnly = true;
            this.licenceTextBox.Size = new System.Drawing.Size(512, 1190);
            this.licenceTextBox.TabIndex = 4;
            this.licenceTextBox.Text = resources.GetString("licenceTextBox.Text");
            // 
            // VersionInformationPopup
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(580, 331);
            this.Name = "VersionInformationPopup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "バージョン情報";
            this.Load += new System.EventHandler(this.VersionInformationPopup_Load);
            this.bottomPanel.ResumeLayout(false);
            this.centerPanel.ResumeLayout(false);
            this.topPanel.ResumeLayout(false);
            this.ClientAreaPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.licenceScrollPanel.ResumeLayout(false);
            this.licenceScrollPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton okButton;
        private System.Windows.Forms.Label productNameLabel;
        private System.Windows.Forms.Label versionLabel;
        private System.Windows.Forms.PictureBox pictureBox2;
        private LansaNo.Briterel.MiroviaCommon.Windows.Forms.SScrollPanel licenceScrollPanel;
        private System.Windows.Forms.TextBox licenceTextBox;
    }
}
