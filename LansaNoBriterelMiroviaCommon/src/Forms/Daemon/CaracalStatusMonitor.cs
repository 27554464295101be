/*
 * Shows one error from a CaracalErrorData. Its status name appears in bold at the top, and the
 * matching remedy text, looked up by status code through CaracalStatusSolution, fills the centre.
 * The window stays on top and out of the taskbar.
 */
using System;
using System.Windows.Forms;
using LansaNo.Briterel.MiroviaCommon.Constants.Caracal;
using LansaNo.Briterel.MiroviaCommon.Entity.Caracal;
using LansaNo.Briterel.MiroviaCommon.Windows.Forms;

namespace LansaNo.Briterel.MiroviaCommon.Forms.Daemon
{
    /// <summary>
    /// DNX100 の障害とその対処方法を表示する画面です。
    /// </summary>
    public class CaracalStatusMonitor : BaseDialog
    {
        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <param name="errorData">表示する障害</param>
        public CaracalStatusMonitor(CaracalErrorData errorData)
        {
            InitializeComponent();
            // The labels are filled only after InitializeComponent, because the controls do not
            // exist before it runs.
            this.statusLabel.Text = errorData.StatusName;
            this.solutionLabel.Text = CaracalStatusSolution.ToString(errorData.Status);
        }

        /// <summary>
        /// 閉じるボタン
        /// </summary>
        private void closeButton_Click(object sender, EventArgs e)
        {
            // The button sets no DialogResult, so a caller using ShowDialog receives Cancel after
            // this close.
            this.Close();
        }

        #region Windows フォーム デザイナで生成されたコード

        private Label statusLabel;
        private Label solutionLabel;
        private SButton closeButton;

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.statusLabel = new System.Windows.Forms.Label();
            this.solutionLabel = new System.Windows.Forms.Label();
            this.closeButton = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton();
            this.bottomPanel.SuspendLayout();
            this.centerPanel.SuspendLayout();
            this.topPanel.SuspendLayout();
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
            this.centerPanel.Controls.Add(this.solutionLabel);
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.statusLabel);
            this.topPanel.Size = new System.Drawing.Size(458, 34);
            // 
            // statusLabel
            // 
            this.statusLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statusLabel.Font = new System.Drawing.Font("メイリオ", 10F, System.Drawing.FontStyle.Bold);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // solutionLabel
            // 
            this.solutionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.solutionLabel.Name = "solutionLabel";
            // 
            // closeButton
            // 
            this.closeButton.Location = new System.Drawing.Point(154, 5);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(150, 40);
            this.closeButton.TabIndex = 1;
            this.closeButton.Text = "閉じる";
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // CaracalStatusMonitor
            // 
            this.ClientSize = new System.Drawing.Size(464, 215);
            this.Name = "CaracalStatusMonitor";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DNX100の状態";
            this.TopMost = true;
            this.bottomPanel.ResumeLayout(false);
            this.centerPanel.ResumeLayout(false);
            this.topPanel.ResumeLayout(false);
            this.ClientAreaPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
