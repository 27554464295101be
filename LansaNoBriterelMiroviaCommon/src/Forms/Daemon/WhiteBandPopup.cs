/*
 * Shows a fixed message explaining the white bands at the top and bottom edges of scanned images
 * and how the top and bottom border values trim them; its one button returns OK on both Enter and
 * Escape.
 */
using LansaNo.Briterel.MiroviaCommon.Windows.Forms;

namespace LansaNo.Briterel.MiroviaCommon.Forms.Daemon
{
    /// <summary>
    /// スキャン画像の白いバンドについて説明する画面です。
    /// </summary>
    public class WhiteBandPopup : BaseDialog
    {
        /// <summary>
        /// 初期化処理
        /// </summary>
        public WhiteBandPopup()
        {
            InitializeComponent();
        }

        #region Windows フォーム デザイナで生成されたコード

        private System.Windows.Forms.Label messageLabel;
        private SButton closeButton;

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.messageLabel = new System.Windows.Forms.Label();
            this.closeButton = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton();
            this.bottomPanel.SuspendLayout();
            this.centerPanel.SuspendLayout();
            this.ClientAreaPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.closeButton);
            this.bottomPanel.Size = new System.Drawing.Size(458, 50);
            // 
            // centerPanel
            // 
            this.centerPanel.Controls.Add(this.messageLabel);
            // 
            // topPanel
            // 
            this.topPanel.Size = new System.Drawing.Size(458, 10);
            // 
            // messageLabel
            // 
            this.messageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Text = "白いバンドとは、スキャン画像の上端や下端に残る、名刺の外側の白い帯のことです。\r\n\r\n"
                + "帯が残る場合は、上下のボーダー値を大きくすると、その分だけ画像の端を切り取ります。"
                + "名刺の文字まで切り取られる場合は、ボーダー値を小さくしてください。";
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.closeButton.Location = new System.Drawing.Point(154, 5);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(150, 40);
            this.closeButton.TabIndex = 1;
            this.closeButton.Text = "閉じる";
            // 
            // WhiteBandPopup
            // 
            this.AcceptButton = this.closeButton;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(464, 210);
            this.Name = "WhiteBandPopup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "白いバンドについて";
            this.TopMost = true;
            this.bottomPanel.ResumeLayout(false);
            this.centerPanel.ResumeLayout(false);
            this.ClientAreaPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
