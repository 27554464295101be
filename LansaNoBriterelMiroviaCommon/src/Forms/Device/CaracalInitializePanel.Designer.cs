namespace LansaNo.Briterel.MiroviaCommon.Forms.Device
{
    partial class CaracalInitializePanel
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.ｍessageLabel = new System.Windows.Forms.Label();
            this.initializeButton = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton();
            this.SuspendLayout();
            // 
            // ｍessageLabel
            // 
            this.ｍessageLabel.AutoSize = true;
            this.ｍessageLabel.Location = new System.Drawing.Point(29, 29);
            this.ｍessageLabel.Name = "ｍessageLabel";
            this.ｍessageLabel.Size = new System.Drawing.Size(367, 18);
            this.ｍessageLabel.TabIndex = 1;
            this.ｍessageLabel.Text = "DNX100の各種設定を初期化して、工場出荷時の状態に戻します。";
            this.ｍessageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // initializeButton
            // 
            this.initializeButton.ImageIndex = 0;
            this.initializeButton.Location = new System.Drawing.Point(165, 68);
            this.initializeButton.MouseDownImage = null;
            this.initializeButton.MouseOverImage = null;
            this.initializeButton.Name = "initializeButton";
            this.initializeButton.Size = new System.Drawing.Size(130, 40);
            this.initializeButton.TabIndex = 10;
            this.initializeButton.Tag = "0";
            this.initializeButton.Text = "初期化";
            this.initializeButton.UseVisualStyleBackColor = true;
            this.initializeButton.Click += new System.EventHandler(this.initializeButton_Click);
            // 
            // CaracalInitializePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.Controls.Add(this.initializeButton);
            this.Controls.Add(this.ｍessageLabel);
            this.Font = new System.Drawing.Font("メイリオ", 9F);
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "CaracalInitializePanel";
            this.Size = new System.Drawing.Size(460, 330);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label ｍessageLabel;
        private LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton initializeButton;
    }
}
