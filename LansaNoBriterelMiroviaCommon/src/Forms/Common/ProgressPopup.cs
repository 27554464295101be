/*
 * Runs a background job supplied by the caller while a modal dialog shows its progress, then
 * returns the outcome. The caller sets the messages and Argument, attaches its own DoWork handler
 * to BackgroundWorker and calls ShowDialog. Shown starts the worker, ProgressChanged updates the
 * labels and bar, and RunWorkerCompleted stores Error, Cancelled and Result and closes the dialog.
 * It always closes with OK, so the caller must check Error and Cancelled to tell success from
 * failure.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LansaNo.Briterel.MiroviaCommon.Windows.Forms;

namespace LansaNo.Briterel.MiroviaCommon.Forms.Common
{
    /// <summary>
    /// バックグラウンド処理の進行状況を表示するポップアップです。
    /// モーダルで表示している間 BackgroundWorker を実行し、終わると閉じます。
    /// </summary>
    public class ProgressPopup : BaseDialog
    {
        /// <summary>
        /// 処理の引数です。
        /// </summary>
        private object argument;

        /// <summary>
        /// 処理中に発生した例外です。
        /// </summary>
        private Exception error;

        /// <summary>
        /// 処理が取り消されたかどうかです。
        /// </summary>
        private bool cancelled;

        /// <summary>
        /// 処理結果です。
        /// </summary>
        private object result;

        /// <summary>
        /// 初期化処理
        /// </summary>
        public ProgressPopup()
        {
            InitializeComponent();
        }

        #region プロパティ

        /// <summary>
        /// 概要メッセージを設定します。
        /// </summary>
        public string SummaryMessage
        {
            set { this.summaryLabel.Text = value; }
        }

        /// <summary>
        /// 詳細メッセージを設定します。
        /// </summary>
        public string DetailMessage
        {
            set { this.detailLabel.Text = value; }
        }

        /// <summary>
        /// 処理の引数を設定します。
        /// </summary>
        public object Argument
        {
            set { this.argument = value; }
        }

        /// <summary>
        /// 処理を実行する BackgroundWorker を取得します。
        /// </summary>
        public BackgroundWorker BackgroundWorker
        {
            get { return this.backgroundWorker; }
        }

        /// <summary>
        /// プログレスバーの表示スタイルを設定します。
        /// </summary>
        public ProgressBarStyle ProgressBarStyle
        {
            set { this.progressBar.Style = value; }
        }

        /// <summary>
        /// 処理中に発生した例外を取得します。
        /// </summary>
        public Exception Error
        {
            get { return this.error; }
        }

        /// <summary>
        /// 処理が取り消されたかを取得します。
        /// </summary>
        public bool Cancelled
        {
            get { return this.cancelled; }
        }

        /// <summary>
        /// 処理結果を取得します。
        /// </summary>
        public object Result
        {
            get { return this.result; }
        }

        #endregion

        #region イベント処理

        /// <summary>
        /// 表示したら処理を開始します。
        /// </summary>
        private void ProgressPopup_Shown(object sender, EventArgs e)
        {
            // Starting on Shown puts the dialog on screen before work begins. Because the worker
            // is started from the UI thread, its progress and completion events come back on that
            // thread.
            this.backgroundWorker.RunWorkerAsync(this.argument);
        }

        /// <summary>
        /// 進行状況を表示します。文字列は詳細メッセージ、文字列の配列は概要と詳細のメッセージです。
        /// 0 から 100 以外の値は割合を表示しません。
        /// </summary>
        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Example: UserState {"A","B"} sets both labels, a plain string sets only the detail,
            // and anything else leaves both unchanged. An array needs at least two items.
            if (e.UserState is string[] messages)
            {
                this.summaryLabel.Text = messages[0];
                this.detailLabel.Text = messages[1];
            }
            else if (e.UserState is string message)
            {
                this.detailLabel.Text = message;
            }
            // ProgressBar.Value throws outside its range, so the job can report -1 to change the
            // text only.
            if (e.ProgressPercentage >= 0 && e.ProgressPercentage <= 100)
            {
                this.progressBar.Value = e.ProgressPercentage;
            }
        }

        /// <summary>
        /// 処理が終わったら結果を受け取って閉じます。
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.error = e.Error;
            this.cancelled = e.Cancelled;
            // RunWorkerCompletedEventArgs.Result throws when Error is set or the job was
            // cancelled, so it is read only on success and otherwise stays null.
            if (this.error == null && !this.cancelled)
            {
                this.result = e.Result;
            }
            // Setting DialogResult closes the modal dialog. IsBusy is already false at this point,
            // so FormClosing lets the close through.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// キャンセルボタンで処理の取り消しを要求します。
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            // CancelAsync only sets CancellationPending, so DoWork has to check it and stop. The
            // button is disabled so the request is made once.
            this.backgroundWorker.CancelAsync();
            this.cancelButton.Enabled = false;
        }

        /// <summary>
        /// 処理中は閉じずに、取り消しを要求します。
        /// </summary>
        private void ProgressPopup_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close attempt during the job, such as Alt+F4 with no control box, is refused and
            // turned into a cancel request. The dialog then closes from RunWorkerCompleted.
            if (this.backgroundWorker.IsBusy)
            {
                this.backgroundWorker.CancelAsync();
                e.Cancel = true;
            }
        }

        #endregion

        #region Windows フォーム デザイナで生成されたコード

        private IContainer components = null;
        private Label summaryLabel;
        private Label detailLabel;
        private ProgressBar progressBar;
        private BackgroundWorker backgroundWorker;
        internal SButton cancelButton;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.summaryLabel = new System.Windows.Forms.Label();
            this.detailLabel = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.cancelButton = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.bottomPanel.SuspendLayout();
            this.centerPanel.SuspendLayout();
            this.topPanel.SuspendLayout();
            this.ClientAreaPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.cancelButton);
            this.bottomPanel.Size = new System.Drawing.Size(408, 50);
            // 
            // centerPanel
            // 
            this.centerPanel.Controls.Add(this.progressBar);
            this.centerPanel.Controls.Add(this.detailLabel);
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.summaryLabel);
            this.topPanel.Size = new System.Drawing.Size(408, 30);
            // 
            // summaryLabel
            // 
            this.summaryLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.summaryLabel.Name = "summaryLabel";
            this.summaryLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // detailLabel
            // 
            this.detailLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.detailLabel.Name = "detailLabel";
            this.detailLabel.Size = new System.Drawing.Size(368, 24);
            this.detailLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(20, 35);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(368, 20);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(129, 5);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(150, 40);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_ProgressChanged);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // ProgressPopup
            // 
            this.ClientSize = new System.Drawing.Size(414, 170);
            this.ControlBox = false;
            this.Name = "ProgressPopup";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProgressPopup_FormClosing);
            this.Shown += new System.EventHandler(this.ProgressPopup_Shown);
            this.bottomPanel.ResumeLayout(false);
            this.centerPanel.ResumeLayout(false);
            this.topPanel.ResumeLayout(false);
            this.ClientAreaPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
