/*
 * Shows the stored top and bottom border values for the front and back images of one device,
 * identified by serial number, and opens AdjustImagePositionPopup to change them. The adjust
 * handler picks the last received front image for this serial, pairs it with the matching back
 * file, and uses blank bitmaps when none exist. After the adjustment dialog closes, the label is
 * refreshed from CommonSettings so it shows whatever is now stored.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LansaNo.Briterel.MiroviaCommon.Constants;
using LansaNo.Briterel.MiroviaCommon.Entity.Briterel;
using LansaNo.Briterel.MiroviaCommon.Forms.Common;
using LansaNo.Briterel.MiroviaCommon.Forms.Daemon;
using LansaNo.Briterel.MiroviaCommon.Model.Settings;
using LansaNo.Briterel.MiroviaCommon.Windows.Forms;

namespace LansaNo.Briterel.MiroviaCommon.Forms.Device
{
    /// <summary>
    /// 1台の DNX100 のスキャン画像の設定（ボーダー値）を表示し、調整画面を開く画面です。
    /// </summary>
    public class ScanImageSettingsPopup : BaseDialog
    {
        /// <summary>
        /// 対象の本体のシリアル番号です。
        /// </summary>
        private readonly string serialNumber;

        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <param name="serialNumber">対象の本体のシリアル番号</param>
        public ScanImageSettingsPopup(string serialNumber)
        {
            InitializeComponent();
            this.serialNumber = serialNumber;
            this.ShowImagePosition();
        }

        /// <summary>
        /// 保存されているボーダー値を表示します。
        /// </summary>
        private void ShowImagePosition()
        {
            Padding front = CommonSettings.GetFrontImagePosition(this.serialNumber);
            Padding back = CommonSettings.GetBackImagePosition(this.serialNumber);
            // Only Top and Bottom of each Padding are shown; for example, a front Padding with Top
            // 12 and Bottom 3 fills the first line's two values with 12 and 3.
            this.positionLabel.Text = string.Format(
                "表：上 ボーダー値 {0}　下 ボーダー値 {1}\r\n裏：上 ボーダー値 {2}　下 ボーダー値 {3}",
                front.Top, front.Bottom, back.Top, back.Bottom);
        }

        /// <summary>
        /// ボーダー値の調整画面を、この本体から最後に受信した名刺画像で開きます。
        /// 受信した画像がない場合は白紙の名刺で開きます。
        /// </summary>
        private void adjustButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Files are matched by the pattern serial_*_front.jpg and sorted as text by full
                // path, and the last one is taken; if the folder does not exist or nothing
                // matches, frontPath is null.
                string frontPath = Directory.Exists(FileNameConstants.ReceiveImageFolderPath)
                    ? Directory.GetFiles(FileNameConstants.ReceiveImageFolderPath, this.serialNumber + "_*_front.jpg").OrderBy(p => p).LastOrDefault()
                    : null;
                // The back path comes from the front path by swapping the suffix, so a front file
                // without its back file makes Image.FromFile throw, which the catch below reports.
                // With no file, both sides are blank 590 by 1011 bitmaps.
                using (Image front = frontPath != null ? Image.FromFile(frontPath) : new Bitmap(590, 1011))
                using (Image back = frontPath != null ? Image.FromFile(frontPath.Replace("_front.jpg", "_back.jpg")) : new Bitmap(590, 1011))
                using (var popup = new AdjustImagePositionPopup())
                {
                    popup.DeviceData = new DeviceManagementData { SerialNumber = this.serialNumber };
                    popup.FrontImage = front;
                    popup.BackImage = back;
                    popup.ShowDialog(this);
                }
                // By this point the images and the popup are disposed; the refresh runs whether
                // the adjustment was saved or cancelled.
                this.ShowImagePosition();
            }
            catch (Exception ex)
            {
                MessagePopup.ErrorRaiseException(this, ex);
            }
        }

        #region Windows フォーム デザイナで生成されたコード

        private Label messageLabel;
        private Label positionLabel;
        private SButton adjustButton;
        private SButton closeButton;

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.messageLabel = new System.Windows.Forms.Label();
            this.positionLabel = new System.Windows.Forms.Label();
            this.adjustButton = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton();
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
            this.bottomPanel.Controls.Add(this.adjustButton);
            this.bottomPanel.Size = new System.Drawing.Size(408, 50);
            // 
            // centerPanel
            // 
            this.centerPanel.Controls.Add(this.positionLabel);
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.messageLabel);
            this.topPanel.Size = new System.Drawing.Size(408, 30);
            // 
            // messageLabel
            // 
            this.messageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Text = "スキャン画像のボーダー値";
            this.messageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // positionLabel
            // 
            this.positionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.positionLabel.Name = "positionLabel";
            // 
            // adjustButton
            // 
            this.adjustButton.Location = new System.Drawing.Point(53, 5);
            this.adjustButton.Name = "adjustButton";
            this.adjustButton.Size = new System.Drawing.Size(150, 40);
            this.adjustButton.TabIndex = 1;
            this.adjustButton.Text = "調整";
            this.adjustButton.Click += new System.EventHandler(this.adjustButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.closeButton.Location = new System.Drawing.Point(206, 5);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(150, 40);
            this.closeButton.TabIndex = 2;
            this.closeButton.Text = "閉じる";
            // 
            // ScanImageSettingsPopup
            // 
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(414, 170);
            this.Name = "ScanImageSettingsPopup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "スキャン画像の調整";
            this.bottomPanel.ResumeLayout(false);
            this.centerPanel.ResumeLayout(false);
            this.topPanel.ResumeLayout(false);
            this.ClientAreaPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
