/*
 * Shows a busy popup while a BackgroundWorker scans business cards, then hands the worker's
 * outcome back to the caller. When the form is shown it starts the worker with this popup and
 * TagValue. It then either runs a 500 ms timer that updates the scanned count and the trailing
 * dots, or, in Hidden mode, shows a notify-icon balloon instead. Any close request made while the
 * worker is busy becomes a cancellation request. The form closes only after RunWorkerCompleted has
 * copied Error, Cancelled and Result and set DialogResult.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace LansaNo.Briterel.MiroviaCommon.Forms.Daemon
{
    /// <summary>
    /// 名刺のスキャン実施表示ポップアップ
    /// </summary>
    public class ScanningPopup : BaseDialog
    {
        /// <summary>
        /// スキャン処理Timer
        /// </summary>
        private Timer timer;
        /// <summary>
        /// スキャン処理で取り込まれた枚数
        /// </summary>
        private int scannedCount;
        /// <summary>
        /// スキャン中表示メッセージに付加する"．"の数
        /// </summary>
        private int dotCount;
        /// <summary>
        /// 通知領域アイコン
        /// </summary>
        private NotifyIcon notifyIcon;
        /// <summary>
        /// フォームの最小化フラグ
        /// </summary>
        private bool hidden;
        /// <summary>
        /// 名刺のスキャン実施表示メッセージ
        /// </summary>
        private string displayMessage;
        /// <summary>
        /// エラー発生オブジェクト
        /// </summary>
        private Exception error;
        /// <summary>
        /// キャンセルフラグ : true - キャンセルされた、false - キャンセルされていない
        /// </summary>
        private bool cancelled;
        /// <summary>
        /// BackgroundWorkerの実行結果
        /// </summary>
        private object result;

        #region Public Properties

        /// <summary>
        /// スキャン処理で取り込まれた枚数
        /// </summary>
        public int ScannedCount
        {
            // Read by timer_Tick on each tick. While it is 0, the timer leaves both labels
            // unchanged, so the designer text stays visible.
            get { return scannedCount; }
            set { scannedCount = value; }
        }

        /// <summary>
        /// 通知領域アイコン
        /// </summary>
        public NotifyIcon NotifyIcon
        {
            get { return notifyIcon; }
            set { notifyIcon = value; }
        }

        /// <summary>
        /// スキャン実施時メソッドへ渡す引数
        /// </summary>
        public object TagValue { set; get; }

        /// <summary>
        /// フォームの最小化フラグ
        /// </summary>
        public bool Hidden
        {
            get { return hidden; }
            set
            {
                // Setting false only stores the flag. Opacity, window state and taskbar settings
                // from an earlier true are not restored.
                hidden = value;
                if (hidden)
                {   // 完全透過
                    // Zero opacity plus minimizing keeps the dialog open but invisible. Progress
                    // is then signalled only through the balloon tip in ScanningPopup_Shown.
                    Opacity = 0;
                    WindowState = FormWindowState.Minimized;    // 最小化
                    ShowInTaskbar = false;
                }
            }
        }
        /// <summary>
        /// 名刺のスキャン実施表示メッセージ
        /// </summary>
        public string DisplayMessage
        {
            get { return messageScanningLabel.Text; }
            set
            {
                // The three full-width spaces reserve the width that timer_Tick later fills with
                // up to three full-width dots, so the centred text keeps the same length. The
                // getter therefore returns the label text with this padding or dots, not the plain
                // message.
                messageScanningLabel.Text = value + "　　　";
                displayMessage = value;
            }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ScanningPopup()
        {
            InitializeComponent();

            // Eight animation frames in order. InitializeComponent sets pictureBox.ImageList to
            // null, so this list replaces it afterwards.
            List<Image> images = new List<Image>();
            images.Add(Properties.Resources.icon_animation_scan_1);
            images.Add(Properties.Resources.icon_animation_scan_2);
            images.Add(Properties.Resources.icon_animation_scan_3);
            images.Add(Properties.Resources.icon_animation_scan_4);
            images.Add(Properties.Resources.icon_animation_scan_5);
            images.Add(Properties.Resources.icon_animation_scan_6);
            images.Add(Properties.Resources.icon_animation_scan_7);
            images.Add(Properties.Resources.icon_animation_scan_8);
            pictureBox.ImageList = images;

            // スキャン処理中表示用Timer
            this.timer = new Timer();
            // One tick every 500 ms, so the 31-step dot cycle in timer_Tick takes about 15.5
            // seconds. The timer is started only in ScanningPopup_Shown, and only when Hidden is
            // false.
            timer.Interval = 500;
            timer.Tick += new EventHandler(timer_Tick);
        }
        #endregion

        #region イベント処理
        /// <summary>
        /// Cancelボタンが押された
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Setting DialogResult starts a close that passes through ScanningPopup_FormClosing,
            // which holds it back while the worker is still busy.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// フォームが閉じられようとしている
        /// </summary>
        private void ScanningPopup_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // CancelAsync only raises the worker's cancellation request. The work has to end
                // first; RunWorkerCompleted then sets DialogResult, and that close succeeds
                // because the worker is no longer busy.
                if (backgroundWorker.IsBusy)
                {   // 実行中の場合
                    // キャンセルの命令を出す。
                    backgroundWorker.CancelAsync();
                    // フォームを閉じない（キャンセルの命令が出たことで、ダイアログが閉じられるようにする）
                    e.Cancel = true;
                }
            }
            catch (Exception ex) // 予期しない例外
            {
                LansaNo.Briterel.MiroviaCommon.Forms.Common.MessagePopup.ErrorRaiseException(this, ex);
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// スキャン実施処理Timerのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Tick(object sender, EventArgs e)
        {
            int count = scannedCount;
            if (count > 0)
            {
                string strCount = string.Format("（{0}枚…）", count);
                // Each slot shows a full-width dot once dotCount reaches 10, 20 or 30, otherwise a
                // full-width space. For example, dotCount 0–9 shows no dots, 10–19 shows one,
                // 20–29 shows two, and 30 shows three for a single tick.
                string strMessage = string.Format("{0}{1}{2}{3}",
                    displayMessage, dotCount >= 10 ? "．" : "　", dotCount >= 20 ? "．" : "　", dotCount >= 30 ? "．" : "　");
                dotCount += 1;
                // After 30 the count wraps to 0, so dotCount stays within 0..30.
                if (dotCount > 30) { dotCount = 0; }

                countScanningLabel.Text = strCount;
                messageScanningLabel.Text = strMessage;
            }
        }
        #endregion

        #region public property
        /// <summary>
        /// エラー発生オブジェクト
        /// </summary>
        public Exception Error
        {
            get { return error; }
        }

        /// <summary>
        /// キャンセルフラグ : true - キャンセルされた、false - キャンセルされていない
        /// </summary>
        public bool Cancelled
        {
            get { return cancelled; }
        }

        /// <summary>
        /// BackgroundWorkerの実行結果
        /// </summary>
        public object Result
        {
            get { return result; }
        }
        #endregion
        /// <summary>
        /// 処理中ダイアログの表示時に行う処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScanningPopup_Shown(object sender, EventArgs e)
        {
            try
            {   // 非同期処理開始
                // The worker argument is an object[] whose element 0 is this popup and element 1
                // is TagValue. The worker is started before either display mode is chosen, so it
                // runs in both modes.
                this.backgroundWorker.RunWorkerAsync( new object[] { this,this.TagValue});

                if (Hidden)
                {   // 直接処理する場合は、ビジーなしのNotifyIcon表示
                    // The balloon times out after 5000 ms and shows the label text, including
                    // DisplayMessage's padding. NotifyIcon must be set before showing in Hidden
                    // mode; otherwise the call throws and the catch below handles it.
                    notifyIcon.ShowBalloonTip(5000, "", messageScanningLabel.Text, ToolTipIcon.Info);
                }
                else
                {   // ビジーのあるポップアップ表示
                    timer.Start();
                }
             }
            catch (Exception ex)
            {   // 予期しない例外
                // Unlike the other handlers, a start failure is not shown to the user. It is kept
                // in Error for the caller, and the dialog closes with Cancel.
                error = ex;
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// BackgroundWorker のスキャン実施処理完了時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                error = e.Error;                // エラー
                cancelled = e.Cancelled;        // キャンセルされた
                // Result is read only on success, because RunWorkerCompletedEventArgs.Result
                // throws when the work failed or was cancelled.
                if ((error == null) && (!cancelled))
                {   // エラーでない、かつキャンセルされていない場合
                    result = e.Result;
                }
                else
                {
                    result = null;
                }
                // OK here means the worker has finished, not that it succeeded. Callers must check
                // Error and Cancelled; a failure inside this handler gives Cancel instead.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex) // 予期しない例外
            {
                LansaNo.Briterel.MiroviaCommon.Forms.Common.MessagePopup.ErrorRaiseException(this, ex);
                this.DialogResult = DialogResult.Cancel;
            }
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // The timer is created in the constructor and is not added to components, so it must
            // be stopped and disposed here.
            if (disposing)
            {
                timer.Stop();
                timer.Dispose();
            }

            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード
        private LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton cancelButton;
        private System.Windows.Forms.Label countScanningLabel;
        private System.Windows.Forms.Label messageScanningLabel;
        private LansaNo.Briterel.MiroviaCommon.Windows.Forms.AnimationPictureBox pictureBox;
        /// <summary>
        /// Internal, so other code in the assembly can reach the worker; this class wires only
        /// RunWorkerCompleted. InitializeComponent enables WorkerSupportsCancellation, which the
        /// CancelAsync call in ScanningPopup_FormClosing requires.
        /// </summary>
        internal System.ComponentModel.BackgroundWorker backgroundWorker;

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScanningPopup));
            this.messageScanningLabel = new System.Windows.Forms.Label();
            this.cancelButton = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton();
            this.countScanningLabel = new System.Windows.Forms.Label();
            this.pictureBox = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.AnimationPictureBox();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.bottomPanel.SuspendLayout();
            this.centerPanel.SuspendLayout();
            this.topPanel.SuspendLayout();
            this.ClientAreaPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.cancelButton);
            this.bottomPanel.Location = new System.Drawing.Point(0, 87);
            this.bottomPanel.Size = new System.Drawing.Size(378, 50);
            this.bottomPanel.TabIndex = 1;
            this.bottomPanel.UseWaitCursor = true;
            // 
            // centerPanel
            // 
            this.centerPanel.Controls.Add(this.pictureBox);
            this.centerPanel.Controls.Add(this.countScanningLabel);
            this.centerPanel.Location = new System.Drawing.Point(0, 30);
            this.centerPanel.Size = new System.Drawing.Size(378, 57);
            this.centerPanel.TabIndex = 0;
            this.centerPanel.UseWaitCursor = true;
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.messageScanningLabel);
            this.topPanel.Size = new System.Drawing.Size(378, 30);
            this.topPanel.UseWaitCursor = true;
            // 
            // ClientAreaPanel
            // 
            this.ClientAreaPanel.Size = new System.Drawing.Size(378, 137);
            this.ClientAreaPanel.UseWaitCursor = true;
            // 
            // messageScanningLabel
            // 
            this.messageScanningLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.messageScanningLabel.Location = new System.Drawing.Point(20, 5);
            this.messageScanningLabel.Name = "messageScanningLabel";
            this.messageScanningLabel.Size = new System.Drawing.Size(338, 20);
            this.messageScanningLabel.TabIndex = 0;
            this.messageScanningLabel.Text = "名刺をスキャンしています．．．";
            this.messageScanningLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.messageScanningLabel.UseWaitCursor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.ImageIndex = 0;
            this.cancelButton.Location = new System.Drawing.Point(113, 5);
            this.cancelButton.MouseDownImage = null;
            this.cancelButton.MouseOverImage = null;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(150, 40);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "閉じる";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.UseWaitCursor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // countScanningLabel
            // 
            this.countScanningLabel.AutoSize = true;
            this.countScanningLabel.Location = new System.Drawing.Point(183, 19);
            this.countScanningLabel.Name = "countScanningLabel";
            this.countScanningLabel.Size = new System.Drawing.Size(63, 18);
            this.countScanningLabel.TabIndex = 1;
            this.countScanningLabel.Text = "（1枚…）";
            this.countScanningLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.countScanningLabel.UseWaitCursor = true;
            // 
            // pictureBox
            // 
            this.pictureBox.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox.Image")));
            this.pictureBox.ImageList = null;
            this.pictureBox.Location = new System.Drawing.Point(81, 0);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(96, 56);
            this.pictureBox.TabIndex = 2;
            this.pictureBox.TabStop = false;
            this.pictureBox.UseWaitCursor = true;
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // ScanningPopup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.ClientSize = new System.Drawing.Size(384, 166);
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.MinimizeBox = true;
            this.Name = "ScanningPopup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.UseWaitCursor = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ScanningPopup_FormClosing);
            this.Shown += new System.EventHandler(this.ScanningPopup_Shown);
            this.bottomPanel.ResumeLayout(false);
            this.centerPanel.ResumeLayout(false);
            this.centerPanel.PerformLayout();
            this.topPanel.ResumeLayout(false);
            this.ClientAreaPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
