/*
 * Registers a network device from a typed IP address and TCP port. The OK handler first rejects an
 * address and port pair already in the device management list. It then connects through
 * BriterelIpcClient and, on a successful response, either inserts a new Caracal record keyed by
 * the returned serial number or updates the static address of the existing record. The dialog
 * closes with OK only after that save completes; a duplicate, a failed connection, an error
 * response code or an exception each leave it open for another try.
 */
using System;
using System.Windows.Forms;
using LansaNo.Briterel.MiroviaCommon.Constants;
using LansaNo.Briterel.MiroviaCommon.Constants.Caracal;
using LansaNo.Briterel.MiroviaCommon.Entity.Briterel;
using LansaNo.Briterel.MiroviaCommon.Entity.Caracal;
using LansaNo.Briterel.MiroviaCommon.Forms.Common;
using LansaNo.Briterel.MiroviaCommon.Model;
using LansaNo.Briterel.MiroviaCommon.Model.Remoting;
using LansaNo.Briterel.MiroviaCommon.Util;
using LansaNo.Briterel.MiroviaCommon.Windows.Forms;

namespace LansaNo.Briterel.MiroviaCommon.Forms.Device
{
    /// <summary>
    /// IPアドレスとTCPポート番号を指定してネットワーク上の機器を追加する画面です。
    /// </summary>
    public class AddToNetworkDeviceManualPopup : BaseDialog
    {
        /// <summary>
        /// 初期化処理
        /// </summary>
        public AddToNetworkDeviceManualPopup()
        {
            InitializeComponent();
            // Prefills the port box with the default port, which okButton_Click parses unless the
            // user changes it.
            this.portNumberTextBox.Text = CaracalIFConstants.DefaultTcpPortNumber.ToString();
        }

        /// <summary>
        /// 指定した機器に接続し、登録します。
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            try
            {
                string ipAddress = this.ipAddressTextBox.Text.Trim();
                int portNumber;
                // If the port text is empty or not a number, TryParse leaves portNumber at 0, and
                // that 0 is what both the duplicate check and the connection use.
                int.TryParse(this.portNumberTextBox.Text, out portNumber);

                // 登録済みの機器と同じアドレスは追加しない
                if (SystemDatabaseModel.Instance.GetDeviceManagementList().Exists(d => d.StaticIp == ipAddress && d.StaticPortNumber == portNumber))
                {
                    MessagePopup.WarnDuplicateIpAddress(this, ipAddress);
                    return;
                }

                // A null response is reported as a failed connection; a non-null response with any
                // code other than ResponseCodeSuccess is reported with its code and command
                // number.
                CC02ConnectResponseTelegram response = BriterelIpcClient.ConnectDeviceManually(ipAddress, portNumber, true);
                if (response == null)
                {
                    MessagePopup.WarnConnectFailed(this, ipAddress);
                    return;
                }
                if (response.ResponseCode != CaracalIFConstants.ResponseCodeSuccess)
                {
                    MessagePopup.ErrorCaracalReturnCode(this, response.ResponseCode, response.CommandNumber);
                    return;
                }

                // 自動探索の追加と同じく、登録済みなら固定アドレスだけを更新する
                DeviceManagementData deviceManagement = SystemDatabaseModel.Instance.GetDeviceManagement(response.SerialNumber);
                // The record is matched by the serial number the device returned, not by address,
                // so the same unit reached at a new address updates its existing record rather
                // than adding a second one.
                if (deviceManagement == null)
                {
                    SystemDatabaseModel.Instance.InsertDeviceManagementData(new DeviceManagementData
                    {
                        DeviceId = (int)DeviceIds.Caracal,
                        SerialNumber = response.SerialNumber,
                        DeviceName = response.DeviceName,
                        FirmwareVersion = response.FwVersion.ToString(4),
                        StaticIp = ipAddress,
                        StaticPortNumber = portNumber,
                    });
                }
                else
                {
                    deviceManagement.StaticIp = ipAddress;
                    deviceManagement.StaticPortNumber = portNumber;
                    SystemDatabaseModel.Instance.UpdateDeviceManagementData(deviceManagement);
                }
                // Setting DialogResult closes the modal dialog, and this line is reached only
                // after the insert or update has run.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Any exception from the list lookup, the connection or the database call is
                // logged and shown, and the dialog stays open.
                Logger.Error("想定外のエラー", ex);
                MessagePopup.ErrorRaiseException(this, ex);
            }
        }

        #region Windows フォーム デザイナで生成されたコード

        private Label messageLabel;
        private Label ipAddressLabel;
        private STextBox ipAddressTextBox;
        private Label portNumberLabel;
        private STextBox portNumberTextBox;
        private SButton okButton;
        private SButton cancelButton;

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.messageLabel = new System.Windows.Forms.Label();
            this.ipAddressLabel = new System.Windows.Forms.Label();
            this.ipAddressTextBox = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox();
            this.portNumberLabel = new System.Windows.Forms.Label();
            this.portNumberTextBox = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox();
            this.okButton = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton();
            this.cancelButton = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton();
            this.bottomPanel.SuspendLayout();
            this.centerPanel.SuspendLayout();
            this.topPanel.SuspendLayout();
            this.ClientAreaPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.cancelButton);
            this.bottomPanel.Controls.Add(this.okButton);
            this.bottomPanel.Size = new System.Drawing.Size(408, 50);
            // 
            // centerPanel
            // 
            this.centerPanel.Controls.Add(this.portNumberTextBox);
            this.centerPanel.Controls.Add(this.portNumberLabel);
            this.centerPanel.Controls.Add(this.ipAddressTextBox);
            this.centerPanel.Controls.Add(this.ipAddressLabel);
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
            this.messageLabel.Text = "追加する機器のIPアドレスとポート番号を入力してください。";
            this.messageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ipAddressLabel
            // 
            this.ipAddressLabel.AutoSize = true;
            this.ipAddressLabel.Location = new System.Drawing.Point(23, 17);
            this.ipAddressLabel.Name = "ipAddressLabel";
            this.ipAddressLabel.Text = "IPアドレス";
            // 
            // ipAddressTextBox
            // 
            this.ipAddressTextBox.AcceptKeys = LansaNo.Briterel.MiroviaCommon.Windows.Forms.AcceptKeys.HalfWidth;
            this.ipAddressTextBox.Location = new System.Drawing.Point(125, 13);
            this.ipAddressTextBox.Name = "ipAddressTextBox";
            this.ipAddressTextBox.Size = new System.Drawing.Size(260, 25);
            this.ipAddressTextBox.TabIndex = 1;
            // 
            // portNumberLabel
            // 
            this.portNumberLabel.AutoSize = true;
            this.portNumberLabel.Location = new System.Drawing.Point(23, 52);
            this.portNumberLabel.Name = "portNumberLabel";
            this.portNumberLabel.Text = "ポート番号";
            // 
            // portNumberTextBox
            // 
            this.portNumberTextBox.AcceptKeys = LansaNo.Briterel.MiroviaCommon.Windows.Forms.AcceptKeys.NumberAndAlphabet;
            this.portNumberTextBox.Location = new System.Drawing.Point(125, 48);
            this.portNumberTextBox.Name = "portNumberTextBox";
            this.portNumberTextBox.ShiftJisMaxLength = 5;
            this.portNumberTextBox.Size = new System.Drawing.Size(100, 25);
            this.portNumberTextBox.TabIndex = 2;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(53, 5);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(150, 40);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "O　K";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(206, 5);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(150, 40);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "キャンセル";
            // 
            // AddToNetworkDeviceManualPopup
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(414, 200);
            this.Name = "AddToNetworkDeviceManualPopup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "機器の手動追加";
            this.bottomPanel.ResumeLayout(false);
            this.centerPanel.ResumeLayout(false);
            this.centerPanel.PerformLayout();
            this.topPanel.ResumeLayout(false);
            this.ClientAreaPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
