/*
 * Shows one device's basic information and lets the user edit it. The information is serial
 * number, firmware version, password use, free storage and clock, taken from a
 * DeviceManagementData assigned through DeviceData before LoadData is called. LoadData fills the
 * labels and enables the edit buttons only for an authenticated device; it also reads status from
 * the device for free space and time. The button handlers pass the same deviceData to
 * CaracalDeviceController operations. A successful write turns off the host popup's cancel button
 * through CanCancel. A one-second timer moves the shown clock forward locally, starting from the
 * last value read from the device.
 */
using System;
using System.Windows.Forms;
using LansaNo.Briterel.MiroviaCommon.Controller;
using LansaNo.Briterel.MiroviaCommon.Entity.Briterel;
using LansaNo.Briterel.MiroviaCommon.Forms.Common;
using LansaNo.Briterel.MiroviaCommon.Util;
using LansaNo.Briterel.MiroviaCommon.Constants;
using System.ComponentModel;

namespace LansaNo.Briterel.MiroviaCommon.Forms.Device
{
    /// <summary>
    /// 【画面】本体情報パネル
    /// </summary>
    public class CaracalBasicSettingsPanel : UserControl
    {
        /// <summary>
        /// This must be assigned before LoadData or any button handler runs, because they
        /// dereference it directly.
        /// </summary>
        private DeviceManagementData deviceData;

        /// <summary>
        /// デバイスデータ
        /// </summary>
        public DeviceManagementData DeviceData { get { return deviceData; } set { deviceData = value; } }

        /// <summary>
        /// キャンセル可能フラグ
        /// </summary>
        private bool canCancel = true;

        /// <summary>
        /// キャンセル可能プロパティ
        /// </summary>
        public bool CanCancel { get { return canCancel; } private set { if (canCancel != value) { canCancel = value; CaracalPropertyPopup target = this.FindForm() as CaracalPropertyPopup; target.cancelButton.Enabled = canCancel; } } }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CaracalBasicSettingsPanel()
        {
            // Builds the controls and wires the click handlers and the timer. deviceData is still
            // null here, so nothing reads it yet. The Windows Forms timer starts disabled, so the
            // clock label stays still until something sets timer.Enabled.
            InitializeComponent();
        }

        /// <summary>
        /// 本体設定変更ボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void passwordChangeButton_Click(object sender, EventArgs e)
        {
            try
            {
                // CanCancel's setter casts FindForm() to CaracalPropertyPopup, so this panel must
                // be hosted in that popup.
                CaracalDeviceController controller = new CaracalDeviceController(this.FindForm());
                // The controller works with the same deviceData reference that this panel reads
                // afterwards.
                ProcessResult result = controller.EditPassword(deviceData);
                if (result == ProcessResult.Success)
                {
                    // SetPassword reads deviceData.Password and Authenticated again, so the label
                    // shows whatever those fields hold after EditPassword returns.
                    this.SetPassword();
                    // Once a change has been written to the device, the dialog's cancel button is
                    // disabled. The setter only touches the button when the value actually
                    // changes.
                    this.CanCancel = false;
                }
            }
            catch (Exception ex)
            {
                // Errors are reported in a popup owned by the host form rather than passed on, so
                // the panel stays open after an exception.
                MessagePopup.ErrorRaiseException(this.FindForm(), ex);
            }
        }

        /// <summary>
        /// 本体時刻
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timeChangeButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The popup gets the panel's deviceData reference, not a separate copy made here.
                using (CaracalInputTimeSettingPopup popup = new CaracalInputTimeSettingPopup()
                {
                    DeviceData = this.deviceData
                })
                {
                    // A dialog closed with anything other than OK sends nothing to the device. The
                    // using block disposes the popup on every path.
                    if (popup.ShowDialog(this.FindForm()) != DialogResult.OK) return;

                    CaracalDeviceController controller = new CaracalDeviceController(this.FindForm());
                    // The value entered in the popup is sent to the device through the controller
                    // together with deviceData.
                    ProcessResult result = controller.EditTimeSettings(deviceData, popup.InputDateTime);
                    if (result != ProcessResult.Success)
                    {
                        // プロパティ画面を閉じる
                        this.FindForm().Close();
                        // On failure the whole property form closes. CanCancel is left unchanged
                        // and the timer is not touched.
                        return;
                    }
                    // The label shows the clock read back from the device, not the value that was
                    // typed in. The timer then continues from the device's own time.
                    timeLabel.Text = controller.GetTimeSettings(deviceData).ToString("yyyy/MM/dd HH:mm:ss");
                    // After LoadData's authenticated path the timer is normally already running.
                    // Setting it again keeps it running, and the next tick continues from the time
                    // just read back.
                    timer.Enabled = true;
                    CanCancel = false;
                }
            }
            catch (Exception ex)
            {
                MessagePopup.ErrorRaiseException(this.FindForm(), ex);
            }
        }

        /// <summary>
        /// ファームウェアのアップデート
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void updateButton_Click(object sender, EventArgs e)
        {
            try
            {
                CaracalDeviceController controller = new CaracalDeviceController(this.FindForm());
                // Unlike the other edits, a firmware update never sets CanCancel; the form is
                // simply closed afterwards.
                ProcessResult result = controller.ManualUpdateFirmware(deviceData);

                // The property dialog closes after any update outcome except Cancel, including a
                // failure.
                if (result != ProcessResult.Cancel)
                {
                    this.FindForm().Close();
                }
            }
            catch (Exception ex)
            {
                // A thrown exception leaves the form open, unlike a non-Cancel result.
                MessagePopup.ErrorRaiseException(this.FindForm(), ex);
            }
        }

        /// <summary>
        /// 本体時刻表示の更新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                // If the label holds text that DateUtil.ToDate cannot parse, this throws, and
                // nothing is written back to the label.
                DateTime dt = DateUtil.ToDate(timeLabel.Text);
                // The label text is the only record of the device clock here, so whatever is
                // written to timeLabel must stay in a form DateUtil.ToDate can parse. Each tick
                // adds Interval (1000 ms), moving the shown time forward one second. Parse errors
                // are only logged, and the label keeps its text.
                dt = dt.AddMilliseconds(timer.Interval);
                // The same "yyyy/MM/dd HH:mm:ss" pattern is used by timeChangeButton_Click, so
                // every write keeps one format that the next tick reads back.
                timeLabel.Text = DateUtil.ToString(dt, "yyyy/MM/dd HH:mm:ss");
            }
            catch(Exception ex)
            {
                // Because the exception is caught, the timer keeps firing, and each later tick
                // tries the parse again.
                Logger.Error("例外発生",ex);
            }
        }

        /// <summary>
        /// スキャン画像の調整
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void scanImageSettingsButton_Click(object sender, EventArgs e)
        {
            try
            {
                // This is reachable without authentication, because LoadData never disables this
                // button.
                using (ScanImageSettingsPopup popup = new ScanImageSettingsPopup(this.deviceData.SerialNumber))
                {
                    // The dialog is shown without an owner form, and its result is ignored;
                    // nothing on this panel is refreshed afterwards.
                    popup.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                MessagePopup.ErrorRaiseException(this.FindForm(), ex);
            }
        }

        /// <summary>
        /// 空き容量ラベルの表示
        /// </summary>
        /// <param name="freeSpaceSize"></param>
        private void SetSize(int freeSpaceSize)
        {
            string unit, size;

            // decimal keeps the fraction after each division. For example, 1048576 gives 1024
            // after one division and shows "1024.0 KB", while 1048577 passes that test, divides
            // again to about 1.000001 and shows "1.0 MB".
            decimal target = freeSpaceSize;
            // Values up to and including 1024 stay in bytes, so 1024 shows "1024 B" and 1536 shows
            // "1.5 KB". Each later branch divides target again, so the last branch has divided
            // three times. The int maximum of 2147483647 shows as "2.0 GB".
            if (target <= 1024)
            {
                // A whole decimal made from an int prints with no decimal places, so 512 shows
                // "512 B".
                size = target.ToString();
                unit = "B";
            }
            else if ((target /= 1024) <= 1024)
            {
                size = target.ToString("0.0");
                unit = "KB";
            }
            else if ((target /= 1024) <= 1024)
            {
                size = target.ToString("0.0");
                unit = "MB";
            }
            else
            {
                target /= 1024;
                size = target.ToString("0.0");
                unit = "GB";
            }
            // A negative freeSpaceSize is always below 1024 and so takes the byte branch, for
            // example "-5 B".
            freeSpaceLabel.Text = size + " " + unit;
        }

        /// <summary>
        /// パスワード
        /// </summary>
        private void SetPassword()
        {
            // "使用しない" appears only when the device is authenticated and its password is empty. An
            // unauthenticated device always shows "使用する".
            if (String.IsNullOrEmpty(this.deviceData.Password) && this.deviceData.Authenticated)
            {
                IsUsePasswordLabel.Text = "使用しない";
            }
            else
            {
                IsUsePasswordLabel.Text = "使用する";
            }
        }

        /// <summary>
        /// プロパティ欄にデータを格納
        /// </summary>
        public void LoadData()
        {
            //-------------------
            // 本体情報
            //-------------------
            serialNumberLabel.Text = this.deviceData.SerialNumber;    // S/N取得
            versionLabel.Text = this.deviceData.FirmwareVersion;      // FW Version取得
            // SetPassword needs deviceData, so this call relies on DeviceData having been assigned
            // first.
            SetPassword();                                          // パスワード判定

            // 認証成功の場合は編集ボタンを有効化する
            passwordChangeButton.Enabled = this.deviceData.Authenticated;
            timeChangeButton.Enabled = this.deviceData.Authenticated;
            // Buttons set here stay in this state until LoadData runs again; the handlers never
            // change Enabled.
            updateButton.Enabled = this.deviceData.Authenticated;
            // Free space and the clock are read only for an authenticated device. Otherwise both
            // show placeholders and the timer stays off, so timer_Tick never parses the
            // placeholder text.
            if (this.deviceData.Authenticated)
            {
                // FindForm() is passed in, and the null-status path below calls Close on it, so
                // the panel should already be placed in its form before LoadData runs for an
                // authenticated device.
                CaracalDeviceController controller = new CaracalDeviceController(this.FindForm());
                var response = controller.GetStatusInformation(this.deviceData);
                // A null status closes the dialog and returns, leaving the free space and time
                // labels unset.
                if (response == null)
                {
                    // The buttons enabled above stay enabled, but the form is closing.
                    this.FindForm().Close();
                    return;
                }
                // freeSpaceLabelに空き容量をセットする
                SetSize(response.RomFreeSpace);
                // 時刻取得
                timeLabel.Text = response.DateTime;
                // response.DateTime goes into the label as received, with no reformatting. The
                // first tick then parses it, so the device's format must be one DateUtil.ToDate
                // accepts.
                timer.Enabled = true;
            }
            else
            {
                // 値を空欄にする
                freeSpaceLabel.Text = "-- B";
                // These placeholders match the dash pattern used in place of real values. The
                // timer is not enabled on this path.
                timeLabel.Text = "----/--/-- --:--:--";
            }
        }

        #region レイアウト調整
        /// <summary>
        /// コンポーネント
        /// </summary>
        private IContainer components;

        /// <summary>
        /// クリーンアップ
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components owns the timer, so disposing it here also stops the ticks.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Base disposal releases the child controls added through Controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// 画面設計
        /// </summary>
        private void InitializeComponent()
        {
            // コンポーネント
            this.components = new System.ComponentModel.Container();
            this.lineLabel = new Label();
            this.panel1 = new Panel();
            this.updateButton = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton();
            this.versionLabel = new Label();
            this.titleVersionLabel = new Label();
            this.passwordChangeButton = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton();
            this.titlePasswordLabel = new Label();
            this.IsUsePasswordLabel = new Label();
            this.serialNumberLabel = new Label();
            this.titleSerialNumberLabel = new Label();
            this.panel2 = new Panel();
            this.freeSpaceLabel = new Label();
            this.titleFreeSpaceLabel = new Label();
            this.lineLabel2 = new Label();
            this.panel3 = new Panel();
            this.timeChangeButton = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton();
            this.timeLabel = new Label();
            this.titleTimeLabel = new Label();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.label1 = new Label();
            this.panel4 = new Panel();
            this.scanImageSettingsButton = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton();
            this.scanImageSettingsLabel = new Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();

            // lineLabel
            this.lineLabel.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lineLabel.Dock = DockStyle.Top;
            this.lineLabel.Location = new System.Drawing.Point(20, 117);
            this.lineLabel.Name = "lineLabel";
            this.lineLabel.Size = new System.Drawing.Size(420, 1);
            this.lineLabel.TabIndex = 23;

            // panel
            this.panel1.Controls.Add(this.updateButton);
            this.panel1.Controls.Add(this.versionLabel);
            this.panel1.Controls.Add(this.titleVersionLabel);
            this.panel1.Controls.Add(this.passwordChangeButton);
            this.panel1.Controls.Add(this.titlePasswordLabel);
            this.panel1.Controls.Add(this.IsUsePasswordLabel);
            this.panel1.Controls.Add(this.serialNumberLabel);
            this.panel1.Controls.Add(this.titleSerialNumberLabel);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(20, 20);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(420, 97);
            this.panel1.TabIndex = 26;

            // updateButton
            this.updateButton.Location = new System.Drawing.Point(294, 28);
            this.updateButton.Name = "updateButton";
            this.updateButton.Size = new System.Drawing.Size(120, 33);
            this.updateButton.TabIndex = 4;
            this.updateButton.Tag = "0";
            this.updateButton.MouseDownImage = null;
            this.updateButton.MouseOverImage = null;
            this.updateButton.Text = "アップデート";
            this.updateButton.UseVisualStyleBackColor = true;
            this.updateButton.ImageIndex = 0;
            this.updateButton.Click += new System.EventHandler(this.updateButton_Click);

            // versionLabel
            this.versionLabel.AutoSize = true;
            this.versionLabel.Location = new System.Drawing.Point(122, 35);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.Size = new System.Drawing.Size(92, 18);
            this.versionLabel.TabIndex = 3;
            this.versionLabel.Text = "＊＊＊＊＊＊＊";

            // titleVersionLabel
            this.titleVersionLabel.AutoSize = true;
            this.titleVersionLabel.Location = new System.Drawing.Point(3, 35);
            this.titleVersionLabel.Name = "titleVersionLabel";
            this.titleVersionLabel.Size = new System.Drawing.Size(68, 18);
            this.titleVersionLabel.TabIndex = 2;
            this.titleVersionLabel.Text = "バージョン";

            // passwordChangeButton
            this.passwordChangeButton.Location = new System.Drawing.Point(294, 59);
            this.passwordChangeButton.Name = "passwordChangeButton";
            this.passwordChangeButton.Size = new System.Drawing.Size(120, 33);
            this.passwordChangeButton.TabIndex = 7;
            this.passwordChangeButton.Tag = "0";
            this.passwordChangeButton.MouseDownImage = null;
            this.passwordChangeButton.MouseOverImage = null;
            this.passwordChangeButton.Text = "設定変更";
            this.passwordChangeButton.UseVisualStyleBackColor = true;
            this.passwordChangeButton.ImageIndex = 0;
            this.passwordChangeButton.Click += new System.EventHandler(this.passwordChangeButton_Click);

            // titlePasswordLabel
            this.titlePasswordLabel.AutoSize = true;
            this.titlePasswordLabel.Location = new System.Drawing.Point(3, 67);
            this.titlePasswordLabel.Name = "titlePasswordLabel";
            this.titlePasswordLabel.Size = new System.Drawing.Size(68, 18);
            this.titlePasswordLabel.TabIndex = 5;
            this.titlePasswordLabel.Text = "パスワード";

            // IsUsePasswordLabel
            this.IsUsePasswordLabel.AutoSize = true;
            this.IsUsePasswordLabel.Location = new System.Drawing.Point(122, 67);
            this.IsUsePasswordLabel.Name = "IsUsePasswordLabel";
            this.IsUsePasswordLabel.Size = new System.Drawing.Size(56, 18);
            this.IsUsePasswordLabel.TabIndex = 6;
            this.IsUsePasswordLabel.Text = "使用する";

            // serialNumberLabel
            this.serialNumberLabel.AutoSize = true;
            this.serialNumberLabel.Location = new System.Drawing.Point(122, 3);
            this.serialNumberLabel.Name = "serialNumberLabel";
            this.serialNumberLabel.Size = new System.Drawing.Size(92, 18);
            this.serialNumberLabel.TabIndex = 1;
            this.serialNumberLabel.Text = "＊＊＊＊＊＊＊";

            // titleSerialNumberLabel
            this.titleSerialNumberLabel.AutoSize = true;
            this.titleSerialNumberLabel.Location = new System.Drawing.Point(3, 3);
            this.titleSerialNumberLabel.Name = "titleSerialNumberLabel";
            this.titleSerialNumberLabel.Size = new System.Drawing.Size(80, 18);
            this.titleSerialNumberLabel.TabIndex = 0;
            this.titleSerialNumberLabel.Text = "シリアル番号";

            // panel2
            this.panel2.Controls.Add(this.freeSpaceLabel);
            this.panel2.Controls.Add(this.titleFreeSpaceLabel);
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(20, 118);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(420, 40);
            this.panel2.TabIndex = 27;

            // freeSpaceLabel
            this.freeSpaceLabel.AutoSize = true;
            this.freeSpaceLabel.Location = new System.Drawing.Point(122, 11);
            this.freeSpaceLabel.Name = "freeSpaceLabel";
            this.freeSpaceLabel.Size = new System.Drawing.Size(50, 18);
            this.freeSpaceLabel.TabIndex = 27;
            this.freeSpaceLabel.Text = "＊＊MB";

            // titleFreeSpaceLabel
            this.titleFreeSpaceLabel.AutoSize = true;
            this.titleFreeSpaceLabel.Location = new System.Drawing.Point(3, 11);
            this.titleFreeSpaceLabel.Name = "titleFreeSpaceLabel";
            this.titleFreeSpaceLabel.Size = new System.Drawing.Size(56, 18);
            this.titleFreeSpaceLabel.TabIndex = 26;
            this.titleFreeSpaceLabel.Text = "空き容量";

            // lineLabel2
            this.lineLabel2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lineLabel2.Dock = DockStyle.Top;
            this.lineLabel2.Location = new System.Drawing.Point(20, 158);
            this.lineLabel2.Name = "lineLabel2";
            this.lineLabel2.Size = new System.Drawing.Size(420, 1);
            this.lineLabel2.TabIndex = 28;

            // panel3
            this.panel3.Controls.Add(this.timeChangeButton);
            this.panel3.Controls.Add(this.timeLabel);
            this.panel3.Controls.Add(this.titleTimeLabel);
            this.panel3.Dock = DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(20, 159);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(420, 40);
            this.panel3.TabIndex = 29;

            // timeChangeButton
            this.timeChangeButton.Location = new System.Drawing.Point(294, 3);
            this.timeChangeButton.Name = "timeChangeButton";
            this.timeChangeButton.Size = new System.Drawing.Size(120, 33);
            this.timeChangeButton.TabIndex = 14;
            this.timeChangeButton.Tag = "0";
            this.timeChangeButton.MouseDownImage = null;
            this.timeChangeButton.MouseOverImage = null;
            this.timeChangeButton.Text = "設定変更";
            this.timeChangeButton.UseVisualStyleBackColor = true;
            this.timeChangeButton.ImageIndex = 0;
            this.timeChangeButton.Click += new System.EventHandler(this.timeChangeButton_Click);

            // timeLabel
            this.timeLabel.AutoSize = true;
            this.timeLabel.Location = new System.Drawing.Point(122, 11);
            this.timeLabel.Name = "timeLabel";
            this.timeLabel.Size = new System.Drawing.Size(148, 18);
            this.timeLabel.TabIndex = 29;
            this.timeLabel.Text = "yyyy/MM/dd HH:mm:ss";

            // titleTimeLabel
            this.titleTimeLabel.AutoSize = true;
            this.titleTimeLabel.Location = new System.Drawing.Point(3, 11);
            this.titleTimeLabel.Name = "titleTimeLabel";
            this.titleTimeLabel.Size = new System.Drawing.Size(56, 18);
            this.titleTimeLabel.TabIndex = 28;
            this.titleTimeLabel.Text = "本体時刻";

            // timer
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);

            // label1
            this.label1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.label1.Dock = DockStyle.Top;
            this.label1.Location = new System.Drawing.Point(20, 199);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(420, 1);
            this.label1.TabIndex = 30;

            // panel4
            this.panel4.Controls.Add(this.scanImageSettingsButton);
            this.panel4.Controls.Add(this.scanImageSettingsLabel);
            this.panel4.Dock = DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(20, 200);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(420, 40);
            this.panel4.TabIndex = 31;

            // scanImageSettingsButton
            this.scanImageSettingsButton.Location = new System.Drawing.Point(294, 3);
            this.scanImageSettingsButton.Name = "scanImageSettingsButton";
            this.scanImageSettingsButton.Size = new System.Drawing.Size(120, 33);
            this.scanImageSettingsButton.TabIndex = 14;
            this.scanImageSettingsButton.Tag = "0";
            this.scanImageSettingsButton.MouseDownImage = null;
            this.scanImageSettingsButton.MouseOverImage = null;
            this.scanImageSettingsButton.Text = "設定変更";
            this.scanImageSettingsButton.UseVisualStyleBackColor = true;
            this.scanImageSettingsButton.ImageIndex = 0;
            this.scanImageSettingsButton.Click += new System.EventHandler(this.scanImageSettingsButton_Click);

            // scanImageSettingsLabel
            this.scanImageSettingsLabel.AutoSize = true;
            this.scanImageSettingsLabel.Location = new System.Drawing.Point(3, 11);
            this.scanImageSettingsLabel.Name = "scanImageSettingsLabel";
            this.scanImageSettingsLabel.Size = new System.Drawing.Size(116, 18);
            this.scanImageSettingsLabel.TabIndex = 28;
            this.scanImageSettingsLabel.Text = "スキャン画像の調整";

            // CaracalBasicSettingsPanel
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.lineLabel2);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.lineLabel);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ForeColor = System.Drawing.Color.White;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "CaracalBasicSettingsPanel";
            this.Padding = new System.Windows.Forms.Padding(20);
            this.Size = new System.Drawing.Size(460, 330);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// These fields are created and laid out only in InitializeComponent. The handlers and
        /// LoadData use them directly, so they are non-null only after the constructor has run.
        /// </summary>
        private Label lineLabel;
        private Panel panel1;
        private Label titlePasswordLabel;
        private LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton passwordChangeButton;
        private Label IsUsePasswordLabel;
        private Label serialNumberLabel;
        private Label titleSerialNumberLabel;
        private Panel panel2;
        private Label freeSpaceLabel;
        private Label titleFreeSpaceLabel;
        private Label lineLabel2;
        private Panel panel3;
        private Label timeLabel;
        private Label titleTimeLabel;
        private LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton timeChangeButton;
        /// <summary>
        /// This is the Windows Forms timer, so Tick runs on the UI thread and can write timeLabel
        /// without marshalling. It belongs to components, and is disposed with it.
        /// </summary>
        private Timer timer;
        private Label versionLabel;
        private Label titleVersionLabel;
        private LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton updateButton;
        private Label label1;
        private Panel panel4;
        private LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton scanImageSettingsButton;
        private Label scanImageSettingsLabel;
        #endregion
    }
}
