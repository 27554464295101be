/*
 * Shows one table row per version-check result and lets the user pick one entry to update. The
 * caller calls AddDisplayData for each result and then shows the dialog. Each call appends a row
 * and refreshes the summary message from flags that build up across calls. An update button
 * records its result in CaracalVersionupData, sets CaracalVersionup and closes with OK, while the
 * close button returns Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LansaNo.Briterel.MiroviaCommon.Entity.Briterel;
using LansaNo.Briterel.MiroviaCommon.Model.Settings;
using LansaNo.Briterel.MiroviaCommon.Util;
using LansaNo.Briterel.MiroviaCommon.Windows.Forms;

namespace LansaNo.Briterel.MiroviaCommon.Forms.Application
{
    /// <summary>
    /// 製品ごとの現在のバージョンと最新のバージョンを表示する画面です。
    /// 新しいファームウェアがある DNX100 には更新ボタンを表示します。
    /// </summary>
    public class VersionCheckResultPopup : BaseDialog
    {
        /// <summary>
        /// 表示した製品の数です。
        /// </summary>
        private int rowCount;

        /// <summary>
        /// 新しいバージョンがあったかどうかです。
        /// </summary>
        private bool hasNewVersion;

        /// <summary>
        /// 取得できなかったバージョンがあったかどうかです。
        /// </summary>
        private bool hasUnknownVersion;

        /// <summary>
        /// 初期化処理
        /// </summary>
        public VersionCheckResultPopup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// DNX100 のファームウェアの更新が選ばれたかを取得、設定します。
        /// </summary>
        public bool CaracalVersionup { get; set; }

        /// <summary>
        /// 更新が選ばれた DNX100 のバージョンチェックの結果を取得します。
        /// </summary>
        public VersionCheckData CaracalVersionupData { get; private set; }

        /// <summary>
        /// 製品1つのバージョンチェックの結果を1行追加します。
        /// </summary>
        /// <param name="data">バージョンチェックの結果</param>
        public void AddDisplayData(VersionCheckData data)
        {
            bool found = data.Result == AppSettings.VersionCheckResultSuccess;
            // A row counts as newer only for a successful check where VersionUtil.Compare of
            // current against latest is negative, so a failed check is never marked new.
            bool isNew = found && VersionUtil.Compare(data.CurrentVersion, data.VersionName) < 0;
            // Example: product "A" with device "B" shows as "A（B）", and without DeviceData only
            // "A" appears.
            string product = data.DeviceData == null ? data.ProductName : data.ProductName + "（" + data.DeviceData.DeviceName + "）";
            // rowCount picks the row, so each call fills the next row across the four columns.
            this.resultTableLayoutPanel.Controls.Add(new Label { Text = product, AutoSize = true }, 0, this.rowCount);
            this.resultTableLayoutPanel.Controls.Add(new Label { Text = data.CurrentVersion, AutoSize = true }, 1, this.rowCount);
            this.resultTableLayoutPanel.Controls.Add(new Label { Text = found ? data.VersionName : "取得できませんでした", AutoSize = true }, 2, this.rowCount);
            // Only results that carry DeviceData get a button, so CaracalVersionupData always has
            // DeviceData when set.
            if (isNew && data.DeviceData != null)
            {
                var updateButton = new SButton { Text = "アップデート", Size = new Size(110, 28) };
                updateButton.Click += (sender, e) =>
                {
                    this.CaracalVersionup = true;
                    this.CaracalVersionupData = data;
                    this.DialogResult = DialogResult.OK;
                };
                this.resultTableLayoutPanel.Controls.Add(updateButton, 3, this.rowCount);
            }
            this.rowCount++;
            // Both flags are OR-ed and never reset, so one newer or failed result stays in effect
            // for all later rows.
            this.hasNewVersion |= isNew;
            this.hasUnknownVersion |= !found;
            // A newer version outranks a failed check. Example: a newer row followed by a failed
            // row still shows the newer-version message.
            this.messageLabel.Text = this.hasNewVersion ? "新しいバージョンがあります。"
                : this.hasUnknownVersion ? "取得できなかったバージョンがあります。" : "すべて最新のバージョンです。";
        }

        #region Windows フォーム デザイナで生成されたコード

        private Label messageLabel;
        private Label headerLabel;
        private TableLayoutPanel resultTableLayoutPanel;
        private SButton closeButton;

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.messageLabel = new System.Windows.Forms.Label();
            this.headerLabel = new System.Windows.Forms.Label();
            this.resultTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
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
            this.bottomPanel.Size = new System.Drawing.Size(558, 50);
            // 
            // centerPanel
            // 
            this.centerPanel.Controls.Add(this.resultTableLayoutPanel);
            this.centerPanel.Controls.Add(this.headerLabel);
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.messageLabel);
            this.topPanel.Size = new System.Drawing.Size(558, 30);
            // 
            // messageLabel
            // 
            this.messageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // headerLabel
            // 
            this.headerLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerLabel.Name = "headerLabel";
            this.headerLabel.Size = new System.Drawing.Size(518, 24);
            this.headerLabel.Text = "製品名　／　現在のバージョン　／　最新のバージョン";
            // 
            // resultTableLayoutPanel
            // 
            this.resultTableLayoutPanel.AutoScroll = true;
            this.resultTableLayoutPanel.ColumnCount = 4;
            this.resultTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.resultTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.resultTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.resultTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.resultTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resultTableLayoutPanel.Name = "resultTableLayoutPanel";
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Location = new System.Drawing.Point(204, 5);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(150, 40);
            this.closeButton.TabIndex = 1;
            this.closeButton.Text = "閉じる";
            // 
            // VersionCheckResultPopup
            // 
            this.AcceptButton = this.closeButton;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(564, 280);
            this.Name = "VersionCheckResultPopup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "アップデートの確認";
            this.bottomPanel.ResumeLayout(false);
            this.centerPanel.ResumeLayout(false);
            this.topPanel.ResumeLayout(false);
            this.ClientAreaPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
