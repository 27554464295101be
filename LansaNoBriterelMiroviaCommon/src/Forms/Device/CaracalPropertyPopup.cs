/*
 * Shows one device's properties. The constructor hands the same DeviceManagementData to three tab
 * panels, the Shown handler asks each panel to load from the device, and OK writes back a changed
 * device name and then the error log panel's data. The name box is editable only when the data is
 * authenticated. After the first panel loads, the Shown handler checks DialogResult, because a
 * load that closes the form leaves it set to something other than None.
 */
using System;
using System.Windows.Forms;
using LansaNo.Briterel.MiroviaCommon.Constants;
using LansaNo.Briterel.MiroviaCommon.Controller;
using LansaNo.Briterel.MiroviaCommon.Entity.Briterel;
using LansaNo.Briterel.MiroviaCommon.Forms.Common;
using LansaNo.Briterel.MiroviaCommon.Windows.Forms;

namespace LansaNo.Briterel.MiroviaCommon.Forms.Device
{
    /// <summary>
    /// DNX100 のプロパティ画面です。本体情報、エラーログ、初期化のパネルと本体名を表示します。
    /// </summary>
    public class CaracalPropertyPopup : BaseDialog
    {
        /// <summary>
        /// 表示する機器の情報です。
        /// </summary>
        private readonly DeviceManagementData deviceData;

        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <param name="deviceData">表示する機器の情報</param>
        public CaracalPropertyPopup(DeviceManagementData deviceData)
        {
            InitializeComponent();
            this.deviceData = deviceData;
            this.deviceNameTextBox.Text = deviceData.DeviceName;
            // 本体名の変更にはアクセスパスの認証が必要です。
            this.deviceNameTextBox.Enabled = deviceData.Authenticated;
            // The panels get their data here, before Shown, which is when their LoadData is
            // called.
            this.basicSettingsPanel.DeviceData = deviceData;
            this.errorLogPanel.DeviceData = deviceData;
            this.initializePanel.DeviceData = deviceData;
        }

        /// <summary>
        /// 表示したら各パネルが本体から情報を読み込みます。
        /// </summary>
        private void CaracalPropertyPopup_Shown(object sender, EventArgs e)
        {
            try
            {
                // 読み込みに失敗したパネルは画面を閉じるため、その後のパネルは読み込みません。
                this.basicSettingsPanel.LoadData();
                // DialogResult stays None while the form is open normally, so any other value here
                // means the first load has already closed the form.
                if (this.DialogResult == DialogResult.None)
                {
                    this.errorLogPanel.LoadData();
                }
                this.initializePanel.LoadData();
            }
            catch (Exception ex)
            {
                MessagePopup.ErrorRaiseException(this, ex);
            }
        }

        /// <summary>
        /// 変更した本体名と保管枚数を本体に書き込んで閉じます。
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            try
            {
                string deviceName = this.deviceNameTextBox.Text;
                // Enabled mirrors deviceData.Authenticated from the constructor, so an
                // unauthenticated device is never renamed; comparing with the stored name avoids a
                // device write when the name is unchanged.
                if (this.deviceNameTextBox.Enabled && deviceName != this.deviceData.DeviceName)
                {
                    CaracalDeviceController controller = new CaracalDeviceController(this);
                    // If the rename does not return Success, the method returns before the error
                    // log panel is saved, and the dialog stays open.
                    if (controller.EditDeviceName(this.deviceData, deviceName) != ProcessResult.Success)
                    {
                        return;
                    }
                }
                // SaveData is called only while IsLoaded is true, so a panel whose load never
                // completed is not written back.
                if (this.errorLogPanel.IsLoaded)
                {
                    this.errorLogPanel.SaveData();
                }
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessagePopup.ErrorRaiseException(this, ex);
            }
        }

        #region Windows フォーム デザイナで生成されたコード

        private Label deviceNameLabel;
        private STextBox deviceNameTextBox;
        private TabControl tabControl;
        private TabPage basicSettingsTabPage;
        private TabPage errorLogTabPage;
        private TabPage initializeTabPage;
        private CaracalBasicSettingsPanel basicSettingsPanel;
        private CaracalErrorLogPanel errorLogPanel;
        private CaracalInitializePanel initializePanel;
        private SButton okButton;
        internal SButton cancelButton;

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.deviceNameLabel = new System.Windows.Forms.Label();
            this.deviceNameTextBox = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.basicSettingsTabPage = new System.Windows.Forms.TabPage();
            this.errorLogTabPage = new System.Windows.Forms.TabPage();
            this.initializeTabPage = new System.Windows.Forms.TabPage();
            this.basicSettingsPanel = new LansaNo.Briterel.MiroviaCommon.Forms.Device.CaracalBasicSettingsPanel();
            this.errorLogPanel = new LansaNo.Briterel.MiroviaCommon.Forms.Device.CaracalErrorLogPanel();
            this.initializePanel = new LansaNo.Briterel.MiroviaCommon.Forms.Device.CaracalInitializePanel();
            this.okButton = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton();
            this.cancelButton = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton();
            this.bottomPanel.SuspendLayout();
            this.centerPanel.SuspendLayout();
            this.topPanel.SuspendLayout();
            this.ClientAreaPanel.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.cancelButton);
            this.bottomPanel.Controls.Add(this.okButton);
            this.bottomPanel.Size = new System.Drawing.Size(508, 50);
            // 
            // centerPanel
            // 
            this.centerPanel.Controls.Add(this.tabControl);
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.deviceNameTextBox);
            this.topPanel.Controls.Add(this.deviceNameLabel);
            this.topPanel.Size = new System.Drawing.Size(508, 40);
            // 
            // deviceNameLabel
            // 
            this.deviceNameLabel.AutoSize = true;
            this.deviceNameLabel.Location = new System.Drawing.Point(23, 11);
            this.deviceNameLabel.Name = "deviceNameLabel";
            this.deviceNameLabel.Text = "本体名";
            // 
            // deviceNameTextBox
            // 
            this.deviceNameTextBox.Location = new System.Drawing.Point(125, 8);
            this.deviceNameTextBox.Name = "deviceNameTextBox";
            this.deviceNameTextBox.ShiftJisMaxLength = 48;
            this.deviceNameTextBox.Size = new System.Drawing.Size(360, 25);
            this.deviceNameTextBox.TabIndex = 1;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.basicSettingsTabPage);
            this.tabControl.Controls.Add(this.errorLogTabPage);
            this.tabControl.Controls.Add(this.initializeTabPage);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Name = "tabControl";
            this.tabControl.TabIndex = 2;
            // 
            // basicSettingsTabPage
            // 
            this.basicSettingsTabPage.Controls.Add(this.basicSettingsPanel);
            this.basicSettingsTabPage.Name = "basicSettingsTabPage";
            this.basicSettingsTabPage.Text = "本体情報";
            // 
            // errorLogTabPage
            // 
            this.errorLogTabPage.Controls.Add(this.errorLogPanel);
            this.errorLogTabPage.Name = "errorLogTabPage";
            this.errorLogTabPage.Text = "エラーログ";
            // 
            // initializeTabPage
            // 
            this.initializeTabPage.Controls.Add(this.initializePanel);
            this.initializeTabPage.Name = "initializeTabPage";
            this.initializeTabPage.Text = "初期化";
            // 
            // basicSettingsPanel
            // 
            this.basicSettingsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.basicSettingsPanel.Name = "basicSettingsPanel";
            // 
            // errorLogPanel
            // 
            this.errorLogPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.errorLogPanel.Name = "errorLogPanel";
            // 
            // initializePanel
            // 
            this.initializePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.initializePanel.Name = "initializePanel";
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(99, 5);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(150, 40);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "O　K";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(259, 5);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(150, 40);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "キャンセル";
            // 
            // CaracalPropertyPopup
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(514, 509);
            this.Name = "CaracalPropertyPopup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DNX100のプロパティ";
            this.Shown += new System.EventHandler(this.CaracalPropertyPopup_Shown);
            this.bottomPanel.ResumeLayout(false);
            this.centerPanel.ResumeLayout(false);
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            this.ClientAreaPanel.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
