/*
 * Reads a device's network settings through CaracalDeviceController. The user can then keep
 * automatic addressing, or type an IPv4 address, subnet mask and gateway one octet per box, and
 * pick a port through a separate dialog. Load runs GetNetworkSettings, which stores the reply as
 * before values and as each octet box's Tag. The radio handler and SetTextBox then show those Tags
 * as text in manual mode, or clear the boxes in automatic mode. The caller must set DeviceData
 * before showing the dialog and reads the Input properties and IsEdited after OK; nothing here
 * sends the new values to the device.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using LansaNo.Briterel.MiroviaCommon.Constants;
using LansaNo.Briterel.MiroviaCommon.Constants.Caracal;
using LansaNo.Briterel.MiroviaCommon.Controller;
using LansaNo.Briterel.MiroviaCommon.Entity.Caracal;
using LansaNo.Briterel.MiroviaCommon.Entity.Briterel;
using LansaNo.Briterel.MiroviaCommon.Forms.Common;

namespace LansaNo.Briterel.MiroviaCommon.Forms.Device
{
    /// <summary>
    /// ネットワーク設定を行うポップアップ
    /// </summary>
    public class CaracalNetworkSettingsPopup : BaseDialog
    {
        #region フィールド
        /// <summary>
        /// 変更前ポート番号
        /// </summary>
        private int beforePortNumber;

        /// <summary>
        /// 変更前IPアドレス
        /// </summary>
        private string beforeIpAddress;

        /// <summary>
        /// 変更前サブネットマスク
        /// </summary>
        private string beforeSubnetMask;

        /// <summary>
        /// 変更前デフォルトゲートウェイ
        /// </summary>
        private string beforeDefaultGateway;

        /// <summary>
        /// 機器管理データ
        /// </summary>
        private DeviceManagementData deviceData;
        #endregion

        #region プロパティ
        /// <summary>
        /// 機器管理データ
        /// </summary>
        public DeviceManagementData DeviceData
        {
            get
            {
                return this.deviceData;
            }
            // Must be assigned before the dialog is shown, because Load passes this object to the
            // controller when it reads the current settings.
            set
            {
                this.deviceData = value;
            }
        }

        /// <summary>
        /// 入力値のポート番号
        /// </summary>
        public int InputPortNumber
        {
            get
            {
                // The text here is only ever written from an int, in GetNetworkSettings and
                // changePortNumberButton_Click, so parsing it back is expected to succeed.
                return int.Parse(this.portNumberTextBox.Text);
            }
        }

        /// <summary>
        /// 入力値のIPアドレス
        /// </summary>
        public string InputIpAddress
        {
            get
            {
                if (this.useNextIpRadioButton.Checked)
                {
                    return string.Format("{0}.{1}.{2}.{3}", this.ip1TextBox.Text, this.ip2TextBox.Text, this.ip3TextBox.Text, this.ip4TextBox.Text);
                }
                return "0.0.0.0";
            }
        }

        /// <summary>
        /// 入力値のサブネットマスク
        /// </summary>
        public string InputSubnetMask
        {
            get
            {
                if(this.useNextIpRadioButton.Checked)
                {
                    return string.Format("{0}.{1}.{2}.{3}", this.subnet1TextBox.Text, this.subnet2TextBox.Text, this.subnet3TextBox.Text, this.subnet4TextBox.Text);
                }
                return "0.0.0.0";
            }
        }

        /// <summary>
        /// 入力値のデフォルトゲートウェイ
        /// </summary>
        public string InputDefaultGateway
        {
            get
            {
                if (this.useNextIpRadioButton.Checked)
                {
                    return string.Format("{0}.{1}.{2}.{3}", this.gateway1TextBox.Text, this.gateway2TextBox.Text, this.gateway3TextBox.Text, this.gateway4TextBox.Text);
                }
                return "0.0.0.0";
            }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CaracalNetworkSettingsPopup()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			this.InitializeComponent();
		}
        #endregion

        #region メソッド
        /// <summary>
        /// 機器のポート番号の設定
        /// </summary>
        /// <param name="sender">送信元のオブジェクト</param>
        /// <param name="e">イベント データ</param>
        private void changePortNumberButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The port box is read-only, so its text always comes from a parsed int. The
                // current value is passed as the starting value of the port dialog.
                int portNumber = int.Parse(this.portNumberTextBox.Text);
                using (CaracalChangeTcpPortNumberPopup popup = new CaracalChangeTcpPortNumberPopup(portNumber))
                {
                    // If the port dialog is cancelled, the shown port is left as it was.
                    if (popup.ShowDialog() != DialogResult.OK)
                    {
                        // Returning here keeps the shown port, and so InputPortNumber, unchanged.
                        // A cancelled port dialog therefore never makes IsEdited true by itself.
                        return;
                    }
                    // PortNumber is read inside the using block, before the port dialog is
                    // disposed on leaving it.
                    portNumber = popup.PortNumber;
                    // Only the displayed port changes here. The device itself is not contacted
                    // until the caller acts on the dialog result.
                    this.portNumberTextBox.Text = portNumber.ToString();
                }
            }
            catch (Exception ex)
            {
                // All UI handlers log the exception and show it to the user instead of letting it
                // escape the event loop.
                Util.Logger.Error("例外発生", ex);
                MessagePopup.ErrorRaiseException(this, ex);
            }
        }

        /// <summary>
        /// ポップアップの初期化
        /// </summary>
        /// <param name="sender">送信元のオブジェクト</param>
        /// <param name="e">イベント データ</param>
        private void CaracalNetworkSettingsPopup_Load(object sender, EventArgs e)
        {
            try
            {
                // If the device cannot be read, the dialog closes as Cancel before any control is
                // filled. The caller therefore never sees a result built from the designer's
                // default values.
                ProcessResult result = this.GetNetworkSettings();
                if (result != ProcessResult.Success)
                {
                    this.DialogResult = DialogResult.Cancel;
                    // Returning at once also skips SetColor, SetTextBox and SetOkEnabled, so OK
                    // keeps its designer state of disabled while the form closes.
                    return;
                }

                // The order matters. SetTextBox fills the octet boxes from their Tags, and
                // SetOkEnabled then judges those filled values. Running SetOkEnabled first would
                // check the designer texts instead.
                this.SetColor(this.useNextIpRadioButton.Checked);
                // These calls repeat what the radio handler may already have done while
                // GetNetworkSettings set the radio buttons. The final state therefore does not
                // depend on whether those assignments raised CheckedChanged.
                // ipAddressTextBox.Visible is set only in the handler, not here.
                this.SetTextBox();
                this.SetOkEnabled();
            }
            catch (Exception ex)
            {
                Util.Logger.Error("例外発生", ex);
                MessagePopup.ErrorRaiseException(this, ex);
            }
        }

        /// <summary>
        /// 現在のネットワーク設定を取得
        /// </summary>
        /// <returns>処理結果</returns>
        private ProcessResult GetNetworkSettings()
        {
            // The controller is built with this form passed in. A null reply is the only failure
            // checked here, and it returns before any box, Tag or before value is written.
            CaracalDeviceController controller = new CaracalDeviceController(this);
            CC12ChangeNetworkSettingsResponseTelegram response =controller.GetNetworkSettings(this.deviceData);
            if (response == null)
            {
                return ProcessResult.Fail;
            }

            // One array is reused for the three addresses. Each split replaces it entirely before
            // its four Tags are read.
            string[] splitValue;

            // The top display box shows the formatted address. The octet boxes and the before
            // values use the raw Ipv4 string.
            this.ipAddressTextBox.Text = response.FormattedIpAddress;
            
            splitValue = response.Ipv4.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            this.ip1TextBox.Tag = (splitValue.Length == 4) ? splitValue[0] : string.Empty;
            this.ip2TextBox.Tag = (splitValue.Length == 4) ? splitValue[1] : string.Empty;
            this.ip3TextBox.Tag = (splitValue.Length == 4) ? splitValue[2] : string.Empty;
            this.ip4TextBox.Tag = (splitValue.Length == 4) ? splitValue[3] : string.Empty;

            // The mask and the gateway go through the same four-piece rule on their own, so one
            // malformed field empties only its own four boxes.
            splitValue = response.SubnetMask.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            this.subnet1TextBox.Tag = (splitValue.Length == 4) ? splitValue[0] : string.Empty;
            this.subnet2TextBox.Tag = (splitValue.Length == 4) ? splitValue[1] : string.Empty;
            this.subnet3TextBox.Tag = (splitValue.Length == 4) ? splitValue[2] : string.Empty;
            this.subnet4TextBox.Tag = (splitValue.Length == 4) ? splitValue[3] : string.Empty;

            splitValue = response.Gateway.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            this.gateway1TextBox.Tag = (splitValue.Length == 4) ? splitValue[0] : string.Empty;
            this.gateway2TextBox.Tag = (splitValue.Length == 4) ? splitValue[1] : string.Empty;
            this.gateway3TextBox.Tag = (splitValue.Length == 4) ? splitValue[2] : string.Empty;
            this.gateway4TextBox.Tag = (splitValue.Length == 4) ? splitValue[3] : string.Empty;

            // The port is shown only as text. Its int value is kept separately in beforePortNumber
            // for IsEdited.
            this.portNumberTextBox.Text = response.TcpPortNumber.ToString();

            // IsEdited compares against these raw strings. A reply with the same address but a
            // different text form, such as leading zeros, counts as edited.
            this.beforeIpAddress = response.Ipv4;
            this.beforeSubnetMask = response.SubnetMask;
            this.beforeDefaultGateway = response.Gateway;
            // The port is compared as an int, so only the three address strings are sensitive to
            // their text form.
            this.beforePortNumber = response.TcpPortNumber;

            // Both radio buttons share the centre panel, so checking one unchecks the other.
            // Manual mode is selected first so that one button is always checked. The next line
            // then moves to automatic only for the case noted there.
            this.useNextIpRadioButton.Checked = true;

            // ゲートウェイを使わない(3)ときのみ、次のIPを使うのチェックをはずす
            this.getAutoIpRadioButton.Checked = response.Exchange == CaracalIFConstants.EnableNetworkGettingAuto;

            return ProcessResult.Success;
        }

        /// <summary>
        /// ラジオボタンの値変更
        /// </summary>
        /// <param name="sender">送信元のオブジェクト</param>
        /// <param name="e">イベント データ</param>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Both radio buttons fire this handler on every switch, once for the button being
                // unchecked. Returning early for the unchecked one makes the refresh run only once
                // per switch.
                RadioButton radioButton = sender as RadioButton;
                // A sender that is not a RadioButton is ignored in the same way as the unchecked
                // one.
                if (radioButton == null || !radioButton.Checked)
                {
                    return;
                }

                // The read-only address from the device is shown only while automatic addressing
                // is chosen.
                this.ipAddressTextBox.Visible = this.getAutoIpRadioButton.Checked;
                // SetColor receives the manual flag, so true gives black on white. SetTextBox and
                // SetOkEnabled then run in the same order as in Load, for the same reason.
                this.SetColor(this.useNextIpRadioButton.Checked);
                this.SetTextBox();

                this.SetOkEnabled();
            }
            catch (Exception ex)
            {
                Util.Logger.Error("例外発生", ex);
                MessagePopup.ErrorRaiseException(this, ex);
            }
        }

        /// <summary>
        /// テキストボックスの値変更
        /// </summary>
        /// <param name="sender">送信元のオブジェクト</param>
        /// <param name="e">イベント データ</param>
        private void textBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // In automatic mode SetTextBox clears every octet box, and each clear raises
                // TextChanged. Skipping here keeps OK enabled, because automatic mode needs no
                // octets.
                if (this.getAutoIpRadioButton.Checked)
                {
                    return;
                }
                // In manual mode every keystroke re-runs the emptiness check. Clearing one box to
                // retype it disables OK until a character is entered again.
                this.SetOkEnabled();
            }
            catch (Exception ex)
            {
                Util.Logger.Error("例外発生", ex);
                MessagePopup.ErrorRaiseException(this, ex);
            }
        }

        /// <summary>
        /// テキストボックスのフォーカスが外れたときの整形
        /// </summary>
        /// <param name="sender">送信元のオブジェクト</param>
        /// <param name="e">イベント データ</param>
        private void textBox_Leave(object sender, EventArgs e)
        {
            try
            {
                TextBox textBox = sender as TextBox;
                // The boxes are read-only in automatic mode and hold empty text there. Skipping
                // them stops the clamp below from writing "0" into them when focus passes through.
                if (textBox.ReadOnly)
                {
                    return;
                }
                // Overflowing input such as "99999999999" fails TryParse and becomes 0, not 255.
                // Surrounding spaces are accepted, so " 12 " becomes 12. Only the range is
                // clamped; a sign is accepted, so "+5" becomes 5.
                int outValue;
                // Clamps one octet to 0..255. For example, "300" becomes 255, "-5" becomes 0, and
                // "abc" or empty becomes 0. A leading-zero entry such as "007" is normalised to
                // "7".
                if(int.TryParse(textBox.Text, out outValue))
                {
                    if (outValue < 0)
                    {
                        outValue = 0;
                    }
                    else if (outValue > 255)
                    {
                        outValue = 255;
                    }
                }
                else
                {
                    outValue = 0;
                }
                
                // Writing Text raises TextChanged, which re-runs SetOkEnabled. The written value
                // is never empty, so leaving an emptied box puts "0" in it and can turn OK back
                // on.
                textBox.Text = outValue.ToString();
                // Tag is updated together with Text so that a value typed in manual mode survives
                // a switch to automatic and back. SetTextBox restores Text from Tag.
                textBox.Tag = outValue.ToString();
            }
            catch (Exception ex)
            {
                Util.Logger.Error("例外発生", ex);
                MessagePopup.ErrorRaiseException(this, ex);
            }
        }

        /// <summary>
        /// テキストボックスの設定
        /// </summary>
        private void SetTextBox()
        {
            // Automatic mode clears the visible text but leaves each Tag untouched. The Tag is
            // what lets the manual values come back later.
            if (this.getAutoIpRadioButton.Checked)
            {
                // Each clear raises TextChanged. That handler returns early because the automatic
                // radio button is already checked when this branch runs, so OK stays enabled.
                this.ip1TextBox.Text = string.Empty;
                this.ip2TextBox.Text = string.Empty;
                this.ip3TextBox.Text = string.Empty;
                this.ip4TextBox.Text = string.Empty;
                this.subnet1TextBox.Text = string.Empty;
                this.subnet2TextBox.Text = string.Empty;
                this.subnet3TextBox.Text = string.Empty;
                this.subnet4TextBox.Text = string.Empty;
                this.gateway1TextBox.Text = string.Empty;
                this.gateway2TextBox.Text = string.Empty;
                this.gateway3TextBox.Text = string.Empty;
                this.gateway4TextBox.Text = string.Empty;
                // ReadOnly is the flag textBox_Leave checks to skip clamping, so it must stay true
                // for as long as automatic mode is shown.
                this.ip1TextBox.ReadOnly = true;
                this.ip2TextBox.ReadOnly = true;
                this.ip3TextBox.ReadOnly = true;
                this.ip4TextBox.ReadOnly = true;
                this.subnet1TextBox.ReadOnly = true;
                this.subnet2TextBox.ReadOnly = true;
                this.subnet3TextBox.ReadOnly = true;
                this.subnet4TextBox.ReadOnly = true;
                this.gateway1TextBox.ReadOnly = true;
                this.gateway2TextBox.ReadOnly = true;
                this.gateway3TextBox.ReadOnly = true;
                this.gateway4TextBox.ReadOnly = true;

                // With TabStop off, the Tab key skips the twelve boxes while they are read-only
                // and empty.
                this.ip1TextBox.TabStop = false;
                this.ip2TextBox.TabStop = false;
                this.ip3TextBox.TabStop = false;
                this.ip4TextBox.TabStop = false;
                this.subnet1TextBox.TabStop = false;
                this.subnet2TextBox.TabStop = false;
                this.subnet3TextBox.TabStop = false;
                this.subnet4TextBox.TabStop = false;
                this.gateway1TextBox.TabStop = false;
                this.gateway2TextBox.TabStop = false;
                this.gateway3TextBox.TabStop = false;
                this.gateway4TextBox.TabStop = false;

            }
            else
            {
                // Every Tag is assumed to be non-null at this point. GetNetworkSettings or
                // textBox_Leave sets each one before manual mode can be shown.
                this.ip1TextBox.Text = this.ip1TextBox.Tag.ToString();
                this.ip2TextBox.Text = this.ip2TextBox.Tag.ToString();
                this.ip3TextBox.Text = this.ip3TextBox.Tag.ToString();
                this.ip4TextBox.Text = this.ip4TextBox.Tag.ToString();
                this.subnet1TextBox.Text = this.subnet1TextBox.Tag.ToString();
                this.subnet2TextBox.Text = this.subnet2TextBox.Tag.ToString();
                this.subnet3TextBox.Text = this.subnet3TextBox.Tag.ToString();
                this.subnet4TextBox.Text = this.subnet4TextBox.Tag.ToString();
                this.gateway1TextBox.Text = this.gateway1TextBox.Tag.ToString();
                this.gateway2TextBox.Text = this.gateway2TextBox.Tag.ToString();
                this.gateway3TextBox.Text = this.gateway3TextBox.Tag.ToString();
                this.gateway4TextBox.Text = this.gateway4TextBox.Tag.ToString();
                // Clearing ReadOnly also brings back the clamp in textBox_Leave for these boxes,
                // because that handler only skips read-only boxes.
                this.ip1TextBox.ReadOnly = false;
                this.ip2TextBox.ReadOnly = false;
                this.ip3TextBox.ReadOnly = false;
                this.ip4TextBox.ReadOnly = false;
                this.subnet1TextBox.ReadOnly = false;
                this.subnet2TextBox.ReadOnly = false;
                this.subnet3TextBox.ReadOnly = false;
                this.subnet4TextBox.ReadOnly = false;
                this.gateway1TextBox.ReadOnly = false;
                this.gateway2TextBox.ReadOnly = false;
                this.gateway3TextBox.ReadOnly = false;
                this.gateway4TextBox.ReadOnly = false;

                // TabStop is restored, so Tab again moves through the octets in their designer
                // TabIndex order: the address first, then the mask, then the gateway.
                this.ip1TextBox.TabStop = true;
                this.ip2TextBox.TabStop = true;
                this.ip3TextBox.TabStop = true;
                this.ip4TextBox.TabStop = true;
                this.subnet1TextBox.TabStop = true;
                this.subnet2TextBox.TabStop = true;
                this.subnet3TextBox.TabStop = true;
                this.subnet4TextBox.TabStop = true;
                this.gateway1TextBox.TabStop = true;
                this.gateway2TextBox.TabStop = true;
                this.gateway3TextBox.TabStop = true;
                this.gateway4TextBox.TabStop = true;
            }
        }

        /// <summary>
        /// テキストボックスの色切り替え
        /// </summary>
        /// <param name="useChecked">[次のIPアドレスを使う] がチェックされているか</param>
        private void SetColor(bool useChecked)
        {
            Color fColor;
            Color bColor;
            // useChecked true means manual entry. Both Load and the radio handler pass
            // useNextIpRadioButton.Checked here.
            if (useChecked)
            {
                // Manual mode uses fixed black on white, whatever the form's own colours are.
                fColor = Color.Black;
                bColor = Color.White;
                this.ip1TextBox.ForeColor = fColor;
                this.ip2TextBox.ForeColor = fColor;
                this.ip3TextBox.ForeColor = fColor;
                this.ip4TextBox.ForeColor = fColor;
                this.subnet1TextBox.ForeColor = fColor;
                this.subnet2TextBox.ForeColor = fColor;
                this.subnet3TextBox.ForeColor = fColor;
                this.subnet4TextBox.ForeColor = fColor;
                this.gateway1TextBox.ForeColor = fColor;
                this.gateway2TextBox.ForeColor = fColor;
                this.gateway3TextBox.ForeColor = fColor;
                this.gateway4TextBox.ForeColor = fColor;

                this.ip1TextBox.BackColor = bColor;
                this.ip2TextBox.BackColor = bColor;
                this.ip3TextBox.BackColor = bColor;
                this.ip4TextBox.BackColor = bColor;
                this.subnet1TextBox.BackColor = bColor;
                this.subnet2TextBox.BackColor = bColor;
                this.subnet3TextBox.BackColor = bColor;
                this.subnet4TextBox.BackColor = bColor;
                this.gateway1TextBox.BackColor = bColor;
                this.gateway2TextBox.BackColor = bColor;
                this.gateway3TextBox.BackColor = bColor;
                this.gateway4TextBox.BackColor = bColor;
            }
            else
            {
                // In automatic mode the boxes take the form's own colours so they blend into the
                // background. Manual mode uses black on white.
                fColor = this.ForeColor;
                bColor = this.BackColor;
                this.ip1TextBox.ForeColor = fColor;
                this.ip2TextBox.ForeColor = fColor;
                this.ip3TextBox.ForeColor = fColor;
                this.ip4TextBox.ForeColor = fColor;
                this.subnet1TextBox.ForeColor = fColor;
                this.subnet2TextBox.ForeColor = fColor;
                this.subnet3TextBox.ForeColor = fColor;
                this.subnet4TextBox.ForeColor = fColor;
                this.gateway1TextBox.ForeColor = fColor;
                this.gateway2TextBox.ForeColor = fColor;
                this.gateway3TextBox.ForeColor = fColor;
                this.gateway4TextBox.ForeColor = fColor;

                this.ip1TextBox.BackColor = bColor;
                this.ip2TextBox.BackColor = bColor;
                this.ip3TextBox.BackColor = bColor;
                this.ip4TextBox.BackColor = bColor;
                this.subnet1TextBox.BackColor = bColor;
                this.subnet2TextBox.BackColor = bColor;
                this.subnet3TextBox.BackColor = bColor;
                this.subnet4TextBox.BackColor = bColor;
                this.gateway1TextBox.BackColor = bColor;
                this.gateway2TextBox.BackColor = bColor;
                this.gateway3TextBox.BackColor = bColor;
                this.gateway4TextBox.BackColor = bColor;
            }
        }

        /// <summary>
        /// OKボタンのenabled切り替え
        /// </summary>
        private void SetOkEnabled()
        {
            // In automatic mode OK is always allowed. In manual mode, any of the twelve octet
            // boxes being empty disables it.
            if (this.getAutoIpRadioButton.Checked)
            {
                // Automatic mode enables OK whatever the boxes contain, and SetTextBox has emptied
                // them by then.
                this.okButton.Enabled = true;
                return;
            }

            // Only emptiness is checked here. Range and digits are enforced by textBox_Leave when
            // focus leaves a box.
            if (string.IsNullOrEmpty(this.ip1TextBox.Text) ||
                string.IsNullOrEmpty(this.ip2TextBox.Text) ||
                string.IsNullOrEmpty(this.ip3TextBox.Text) ||
                string.IsNullOrEmpty(this.ip4TextBox.Text)||
                string.IsNullOrEmpty(this.subnet1TextBox.Text) ||
                string.IsNullOrEmpty(this.subnet2TextBox.Text) ||
                string.IsNullOrEmpty(this.subnet3TextBox.Text) ||
                string.IsNullOrEmpty(this.subnet4TextBox.Text) ||
                string.IsNullOrEmpty(this.gateway1TextBox.Text) ||
                string.IsNullOrEmpty(this.gateway2TextBox.Text) ||
                string.IsNullOrEmpty(this.gateway3TextBox.Text) ||
                string.IsNullOrEmpty(this.gateway4TextBox.Text))
            {
                // The designer starts OK disabled, so this method is what turns it on once all
                // twelve boxes hold text.
                this.okButton.Enabled = false;
            }
            else
            {
                this.okButton.Enabled = true;
            }
        }

        /// <summary>
        /// 設定の変更があったか
        /// </summary>
        public bool IsEdited
        {
            get
            {
                if ((this.beforeIpAddress != this.InputIpAddress) ||
                    (this.beforeSubnetMask != this.InputSubnetMask) ||
                    (this.beforeDefaultGateway != this.InputDefaultGateway) ||
                    (this.beforePortNumber != this.InputPortNumber))
                {
                    return true;
                }

                return false;
            }
        }
        #endregion

        #region Windows フォーム デザイナで生成されたコード 
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// Designer components are released only when disposing is true. base.Dispose runs in
			// both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
			this.ipAddressLabel = new System.Windows.Forms.Label();
			this.subnetMaskLabel = new System.Windows.Forms.Label();
			this.okButton = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton();
			this.cancelButton = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton();
			this.displayPortLabel = new System.Windows.Forms.Label();
			this.getAutoIpRadioButton = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SRadioButton();
			this.useNextIpRadioButton = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SRadioButton();
			this.subnet1TextBox = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox();
			this.subnetSeparator1Label = new System.Windows.Forms.Label();
			this.subnetSeparator2Label = new System.Windows.Forms.Label();
			this.subnet2TextBox = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox();
			this.subnetSeparator3Label = new System.Windows.Forms.Label();
			this.subnet3TextBox = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox();
			this.subnet4TextBox = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox();
			this.ip4TextBox = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox();
			this.ip3TextBox = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox();
			this.ip2TextBox = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox();
			this.ip1TextBox = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox();
			this.ipSeparator3Label = new System.Windows.Forms.Label();
			this.ipSeparator2Label = new System.Windows.Forms.Label();
			this.ipSeparator1Label = new System.Windows.Forms.Label();
			this.gateway4TextBox = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox();
			this.gateway3TextBox = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox();
			this.gateway2TextBox = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox();
			this.gateway1TextBox = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox();
			this.gatewaySeparator3Label = new System.Windows.Forms.Label();
			this.gatewaySeparator2Label = new System.Windows.Forms.Label();
			this.gatewaySeparator1Label = new System.Windows.Forms.Label();
			this.defaultGatewayLabel = new System.Windows.Forms.Label();
			this.changePortNumberButton = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton();
			this.ipAddressTextBox = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox();
			this.portNumberTextBox = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox();
			this.frameLabel = new System.Windows.Forms.Label();
			this.bottomPanel.SuspendLayout();
			this.centerPanel.SuspendLayout();
			this.ClientAreaPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// bottomPanel
			// 
			this.bottomPanel.Controls.Add(this.cancelButton);
			this.bottomPanel.Controls.Add(this.okButton);
			this.bottomPanel.Location = new System.Drawing.Point(0, 229);
			this.bottomPanel.Size = new System.Drawing.Size(513, 50);
			// 
			// centerPanel
			// 
			this.centerPanel.Controls.Add(this.changePortNumberButton);
			this.centerPanel.Controls.Add(this.gateway4TextBox);
			this.centerPanel.Controls.Add(this.gateway3TextBox);
			this.centerPanel.Controls.Add(this.gateway2TextBox);
			this.centerPanel.Controls.Add(this.gateway1TextBox);
			this.centerPanel.Controls.Add(this.gatewaySeparator3Label);
			this.centerPanel.Controls.Add(this.gatewaySeparator2Label);
			this.centerPanel.Controls.Add(this.gatewaySeparator1Label);
			this.centerPanel.Controls.Add(this.defaultGatewayLabel);
			this.centerPanel.Controls.Add(this.portNumberTextBox);
			this.centerPanel.Controls.Add(this.ipAddressTextBox);
			this.centerPanel.Controls.Add(this.ip4TextBox);
			this.centerPanel.Controls.Add(this.ip3TextBox);
			this.centerPanel.Controls.Add(this.ip2TextBox);
			this.centerPanel.Controls.Add(this.ip1TextBox);
			this.centerPanel.Controls.Add(this.ipSeparator3Label);
			this.centerPanel.Controls.Add(this.ipSeparator2Label);
			this.centerPanel.Controls.Add(this.ipSeparator1Label);
			this.centerPanel.Controls.Add(this.subnet4TextBox);
			this.centerPanel.Controls.Add(this.subnet3TextBox);
			this.centerPanel.Controls.Add(this.subnet2TextBox);
			this.centerPanel.Controls.Add(this.subnet1TextBox);
			this.centerPanel.Controls.Add(this.useNextIpRadioButton);
			this.centerPanel.Controls.Add(this.getAutoIpRadioButton);
			this.centerPanel.Controls.Add(this.subnetSeparator3Label);
			this.centerPanel.Controls.Add(this.displayPortLabel);
			this.centerPanel.Controls.Add(this.subnetSeparator2Label);
			this.centerPanel.Controls.Add(this.subnetSeparator1Label);
			this.centerPanel.Controls.Add(this.subnetMaskLabel);
			this.centerPanel.Controls.Add(this.ipAddressLabel);
			this.centerPanel.Controls.Add(this.frameLabel);
			this.centerPanel.Location = new System.Drawing.Point(0, 0);
			this.centerPanel.Size = new System.Drawing.Size(513, 229);
			this.centerPanel.TabIndex = 0;
			// 
			// topPanel
			// 
			this.topPanel.Size = new System.Drawing.Size(513, 0);
			// 
			// ClientAreaPanel
			// 
			this.ClientAreaPanel.Size = new System.Drawing.Size(513, 279);
			// 
			// ipAddressLabel
			// 
			this.ipAddressLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ipAddressLabel.AutoSize = true;
			this.ipAddressLabel.Location = new System.Drawing.Point(58, 75);
			this.ipAddressLabel.Name = "ipAddressLabel";
			this.ipAddressLabel.Size = new System.Drawing.Size(68, 18);
			this.ipAddressLabel.TabIndex = 3;
			this.ipAddressLabel.Text = "IPアドレス";
			// 
			// subnetMaskLabel
			// 
			this.subnetMaskLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.subnetMaskLabel.AutoSize = true;
			this.subnetMaskLabel.Location = new System.Drawing.Point(58, 111);
			this.subnetMaskLabel.Name = "subnetMaskLabel";
			this.subnetMaskLabel.Size = new System.Drawing.Size(104, 18);
			this.subnetMaskLabel.TabIndex = 11;
			this.subnetMaskLabel.Text = "サブネットマスク";
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Enabled = false;
			this.okButton.ImageIndex = 0;
			this.okButton.Location = new System.Drawing.Point(105, 5);
			this.okButton.MouseDownImage = null;
			this.okButton.MouseOverImage = null;
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(150, 40);
			this.okButton.TabIndex = 0;
			this.okButton.Text = "O　K";
			this.okButton.UseVisualStyleBackColor = true;
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.ImageIndex = 0;
			this.cancelButton.Location = new System.Drawing.Point(258, 5);
			this.cancelButton.MouseDownImage = null;
			this.cancelButton.MouseOverImage = null;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(150, 40);
			this.cancelButton.TabIndex = 1;
			this.cancelButton.Text = "キャンセル";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// displayPortLabel
			// 
			this.displayPortLabel.AutoSize = true;
			this.displayPortLabel.Location = new System.Drawing.Point(46, 197);
			this.displayPortLabel.Name = "displayPortLabel";
			this.displayPortLabel.Size = new System.Drawing.Size(68, 18);
			this.displayPortLabel.TabIndex = 29;
			this.displayPortLabel.Text = "ポート番号";
			// 
			// getAutoIpRadioButton
			// 
			this.getAutoIpRadioButton.Location = new System.Drawing.Point(23, 8);
			this.getAutoIpRadioButton.Name = "getAutoIpRadioButton";
			this.getAutoIpRadioButton.Size = new System.Drawing.Size(210, 27);
			this.getAutoIpRadioButton.TabIndex = 0;
			this.getAutoIpRadioButton.Text = "IPアドレスを自動的に取得する";
			this.getAutoIpRadioButton.UseVisualStyleBackColor = true;
			this.getAutoIpRadioButton.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// useNextIpRadioButton
			// 
			this.useNextIpRadioButton.Location = new System.Drawing.Point(23, 41);
			this.useNextIpRadioButton.Name = "useNextIpRadioButton";
			this.useNextIpRadioButton.Size = new System.Drawing.Size(160, 27);
			this.useNextIpRadioButton.TabIndex = 2;
			this.useNextIpRadioButton.Text = "次のIPアドレスを使う";
			this.useNextIpRadioButton.UseVisualStyleBackColor = true;
			this.useNextIpRadioButton.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// subnet1TextBox
			// 
			this.subnet1TextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.subnet1TextBox.Location = new System.Drawing.Point(201, 108);
			this.subnet1TextBox.MaxLength = 131071;
			this.subnet1TextBox.Name = "subnet1TextBox";
			this.subnet1TextBox.Size = new System.Drawing.Size(45, 25);
			this.subnet1TextBox.TabIndex = 12;
			this.subnet1TextBox.Text = "255";
			this.subnet1TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.subnet1TextBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			this.subnet1TextBox.Leave += new System.EventHandler(this.textBox_Leave);
			// 
			// subnetSeparator1Label
			// 
			this.subnetSeparator1Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.subnetSeparator1Label.AutoSize = true;
			this.subnetSeparator1Label.Location = new System.Drawing.Point(252, 111);
			this.subnetSeparator1Label.Name = "subnetSeparator1Label";
			this.subnetSeparator1Label.Size = new System.Drawing.Size(12, 18);
			this.subnetSeparator1Label.TabIndex = 13;
			this.subnetSeparator1Label.Text = ".";
			// 
			// subnetSeparator2Label
			// 
			this.subnetSeparator2Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.subnetSeparator2Label.AutoSize = true;
			this.subnetSeparator2Label.Location = new System.Drawing.Point(324, 111);
			this.subnetSeparator2Label.Name = "subnetSeparator2Label";
			this.subnetSeparator2Label.Size = new System.Drawing.Size(12, 18);
			this.subnetSeparator2Label.TabIndex = 15;
			this.subnetSeparator2Label.Text = ".";
			// 
			// subnet2TextBox
			// 
			this.subnet2TextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.subnet2TextBox.Location = new System.Drawing.Point(273, 108);
			this.subnet2TextBox.MaxLength = 131071;
			this.subnet2TextBox.Name = "subnet2TextBox";
			this.subnet2TextBox.Size = new System.Drawing.Size(45, 25);
			this.subnet2TextBox.TabIndex = 14;
			this.subnet2TextBox.Text = "255";
			this.subnet2TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.subnet2TextBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			this.subnet2TextBox.Leave += new System.EventHandler(this.textBox_Leave);
			// 
			// subnetSeparator3Label
			// 
			this.subnetSeparator3Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.subnetSeparator3Label.AutoSize = true;
			this.subnetSeparator3Label.Location = new System.Drawing.Point(396, 111);
			this.subnetSeparator3Label.Name = "subnetSeparator3Label";
			this.subnetSeparator3Label.Size = new System.Drawing.Size(12, 18);
			this.subnetSeparator3Label.TabIndex = 17;
			this.subnetSeparator3Label.Text = ".";
			// 
			// subnet3TextBox
			// 
			this.subnet3TextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.subnet3TextBox.Location = new System.Drawing.Point(345, 108);
			this.subnet3TextBox.MaxLength = 131071;
			this.subnet3TextBox.Name = "subnet3TextBox";
			this.subnet3TextBox.Size = new System.Drawing.Size(45, 25);
			this.subnet3TextBox.TabIndex = 16;
			this.subnet3TextBox.Text = "255";
			this.subnet3TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.subnet3TextBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			this.subnet3TextBox.Leave += new System.EventHandler(this.textBox_Leave);
			// 
			// subnet4TextBox
			// 
			this.subnet4TextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.subnet4TextBox.Location = new System.Drawing.Point(417, 108);
			this.subnet4TextBox.MaxLength = 131071;
			this.subnet4TextBox.Name = "subnet4TextBox";
			this.subnet4TextBox.Size = new System.Drawing.Size(45, 25);
			this.subnet4TextBox.TabIndex = 18;
			this.subnet4TextBox.Text = "0";
			this.subnet4TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.subnet4TextBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			this.subnet4TextBox.Leave += new System.EventHandler(this.textBox_Leave);
			// 
			// ip4TextBox
			// 
			this.ip4TextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ip4TextBox.Location = new System.Drawing.Point(417, 72);
			this.ip4TextBox.MaxLength = 131071;
			this.ip4TextBox.Name = "ip4TextBox";
			this.ip4TextBox.Size = new System.Drawing.Size(45, 25);
			this.ip4TextBox.TabIndex = 10;
			this.ip4TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.ip4TextBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			this.ip4TextBox.Leave += new System.EventHandler(this.textBox_Leave);
			// 
			// ip3TextBox
			// 
			this.ip3TextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ip3TextBox.Location = new System.Drawing.Point(345, 72);
			this.ip3TextBox.MaxLength = 131071;
			this.ip3TextBox.Name = "ip3TextBox";
			this.ip3TextBox.Size = new System.Drawing.Size(45, 25);
			this.ip3TextBox.TabIndex = 8;
			this.ip3TextBox.Text = "0";
			this.ip3TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.ip3TextBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			this.ip3TextBox.Leave += new System.EventHandler(this.textBox_Leave);
			// 
			// ip2TextBox
			// 
			this.ip2TextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ip2TextBox.Location = new System.Drawing.Point(273, 72);
			this.ip2TextBox.MaxLength = 131071;
			this.ip2TextBox.Name = "ip2TextBox";
			this.ip2TextBox.Size = new System.Drawing.Size(45, 25);
			this.ip2TextBox.TabIndex = 6;
			this.ip2TextBox.Text = "168";
			this.ip2TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.ip2TextBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			this.ip2TextBox.Leave += new System.EventHandler(this.textBox_Leave);
			// 
			// ip1TextBox
			// 
			this.ip1TextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ip1TextBox.Location = new System.Drawing.Point(201, 72);
			this.ip1TextBox.MaxLength = 131071;
			this.ip1TextBox.Name = "ip1TextBox";
			this.ip1TextBox.Size = new System.Drawing.Size(45, 25);
			this.ip1TextBox.TabIndex = 4;
			this.ip1TextBox.Text = "192";
			this.ip1TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.ip1TextBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			this.ip1TextBox.Leave += new System.EventHandler(this.textBox_Leave);
			// 
			// ipSeparator3Label
			// 
			this.ipSeparator3Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ipSeparator3Label.AutoSize = true;
			this.ipSeparator3Label.Location = new System.Drawing.Point(396, 75);
			this.ipSeparator3Label.Name = "ipSeparator3Label";
			this.ipSeparator3Label.Size = new System.Drawing.Size(12, 18);
			this.ipSeparator3Label.TabIndex = 9;
			this.ipSeparator3Label.Text = ".";
			// 
			// ipSeparator2Label
			// 
			this.ipSeparator2Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ipSeparator2Label.AutoSize = true;
			this.ipSeparator2Label.Location = new System.Drawing.Point(324, 75);
			this.ipSeparator2Label.Name = "ipSeparator2Label";
			this.ipSeparator2Label.Size = new System.Drawing.Size(12, 18);
			this.ipSeparator2Label.TabIndex = 7;
			this.ipSeparator2Label.Text = ".";
			// 
			// ipSeparator1Label
			// 
			this.ipSeparator1Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ipSeparator1Label.AutoSize = true;
			this.ipSeparator1Label.Location = new System.Drawing.Point(252, 75);
			this.ipSeparator1Label.Name = "ipSeparator1Label";
			this.ipSeparator1Label.Size = new System.Drawing.Size(12, 18);
			this.ipSeparator1Label.TabIndex = 5;
			this.ipSeparator1Label.Text = ".";
			// 
			// gateway4TextBox
			// 
			this.gateway4TextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.gateway4TextBox.Location = new System.Drawing.Point(417, 144);
			this.gateway4TextBox.MaxLength = 131071;
			this.gateway4TextBox.Name = "gateway4TextBox";
			this.gateway4TextBox.Size = new System.Drawing.Size(45, 25);
			this.gateway4TextBox.TabIndex = 26;
			this.gateway4TextBox.Text = "0";
			this.gateway4TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.gateway4TextBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			this.gateway4TextBox.Leave += new System.EventHandler(this.textBox_Leave);
			// 
			// gateway3TextBox
			// 
			this.gateway3TextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.gateway3TextBox.Location = new System.Drawing.Point(345, 144);
			this.gateway3TextBox.MaxLength = 131071;
			this.gateway3TextBox.Name = "gateway3TextBox";
			this.gateway3TextBox.Size = new System.Drawing.Size(45, 25);
			this.gateway3TextBox.TabIndex = 24;
			this.gateway3TextBox.Text = "0";
			this.gateway3TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.gateway3TextBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			this.gateway3TextBox.Leave += new System.EventHandler(this.textBox_Leave);
			// 
			// gateway2TextBox
			// 
			this.gateway2TextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.gateway2TextBox.Location = new System.Drawing.Point(273, 144);
			this.gateway2TextBox.MaxLength = 131071;
			this.gateway2TextBox.Name = "gateway2TextBox";
			this.gateway2TextBox.Size = new System.Drawing.Size(45, 25);
			this.gateway2TextBox.TabIndex = 22;
			this.gateway2TextBox.Text = "168";
			this.gateway2TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.gateway2TextBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			this.gateway2TextBox.Leave += new System.EventHandler(this.textBox_Leave);
			// 
			// gateway1TextBox
			// 
			this.gateway1TextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.gateway1TextBox.Location = new System.Drawing.Point(201, 144);
			this.gateway1TextBox.MaxLength = 131071;
			this.gateway1TextBox.Name = "gateway1TextBox";
			this.gateway1TextBox.Size = new System.Drawing.Size(45, 25);
			this.gateway1TextBox.TabIndex = 20;
			this.gateway1TextBox.Text = "192";
			this.gateway1TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.gateway1TextBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			this.gateway1TextBox.Leave += new System.EventHandler(this.textBox_Leave);
			// 
			// gatewaySeparator3Label
			// 
			this.gatewaySeparator3Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.gatewaySeparator3Label.AutoSize = true;
			this.gatewaySeparator3Label.Location = new System.Drawing.Point(396, 147);
			this.gatewaySeparator3Label.Name = "gatewaySeparator3Label";
			this.gatewaySeparator3Label.Size = new System.Drawing.Size(12, 18);
			this.gatewaySeparator3Label.TabIndex = 25;
			this.gatewaySeparator3Label.Text = ".";
			// 
			// gatewaySeparator2Label
			// 
			this.gatewaySeparator2Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.gatewaySeparator2Label.AutoSize = true;
			this.gatewaySeparator2Label.Location = new System.Drawing.Point(324, 147);
			this.gatewaySeparator2Label.Name = "gatewaySeparator2Label";
			this.gatewaySeparator2Label.Size = new System.Drawing.Size(12, 18);
			this.gatewaySeparator2Label.TabIndex = 23;
			this.gatewaySeparator2Label.Text = ".";
			// 
			// gatewaySeparator1Label
			// 
			this.gatewaySeparator1Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.gatewaySeparator1Label.AutoSize = true;
			this.gatewaySeparator1Label.Location = new System.Drawing.Point(252, 147);
			this.gatewaySeparator1Label.Name = "gatewaySeparator1Label";
			this.gatewaySeparator1Label.Size = new System.Drawing.Size(12, 18);
			this.gatewaySeparator1Label.TabIndex = 21;
			this.gatewaySeparator1Label.Text = ".";
			// 
			// defaultGatewayLabel
			// 
			this.defaultGatewayLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.defaultGatewayLabel.AutoSize = true;
			this.defaultGatewayLabel.Location = new System.Drawing.Point(58, 147);
			this.defaultGatewayLabel.Name = "defaultGatewayLabel";
			this.defaultGatewayLabel.Size = new System.Drawing.Size(140, 18);
			this.defaultGatewayLabel.TabIndex = 19;
			this.defaultGatewayLabel.Text = "デフォルトゲートウェイ";
			// 
			// changePortNumberButton
			// 
			this.changePortNumberButton.ImageIndex = 0;
			this.changePortNumberButton.Location = new System.Drawing.Point(367, 189);
			this.changePortNumberButton.MouseDownImage = null;
			this.changePortNumberButton.MouseOverImage = null;
			this.changePortNumberButton.Name = "changePortNumberButton";
			this.changePortNumberButton.Size = new System.Drawing.Size(95, 35);
			this.changePortNumberButton.TabIndex = 31;
			this.changePortNumberButton.Text = "設定変更";
			this.changePortNumberButton.UseVisualStyleBackColor = true;
			this.changePortNumberButton.Click += new System.EventHandler(this.changePortNumberButton_Click);
			// 
			// ipAddressTextBox
			// 
			this.ipAddressTextBox.AcceptKeys = LansaNo.Briterel.MiroviaCommon.Windows.Forms.AcceptKeys.NumberAndAlphabet;
			this.ipAddressTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
			this.ipAddressTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ipAddressTextBox.ForeColor = System.Drawing.Color.White;
			this.ipAddressTextBox.Location = new System.Drawing.Point(298, 9);
			this.ipAddressTextBox.MaxLength = 131071;
			this.ipAddressTextBox.Name = "ipAddressTextBox";
			this.ipAddressTextBox.ReadOnly = true;
			this.ipAddressTextBox.Size = new System.Drawing.Size(164, 25);
			this.ipAddressTextBox.TabIndex = 1;
			this.ipAddressTextBox.TabStop = false;
			this.ipAddressTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// portNumberTextBox
			// 
			this.portNumberTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
			this.portNumberTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.portNumberTextBox.ForeColor = System.Drawing.Color.White;
			this.portNumberTextBox.Location = new System.Drawing.Point(201, 195);
			this.portNumberTextBox.MaxLength = 131071;
			this.portNumberTextBox.Name = "portNumberTextBox";
			this.portNumberTextBox.ReadOnly = true;
			this.portNumberTextBox.Size = new System.Drawing.Size(64, 25);
			this.portNumberTextBox.TabIndex = 1;
			this.portNumberTextBox.TabStop = false;
			this.portNumberTextBox.Text = "8449";
			this.portNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// frameLabel
			// 
			this.frameLabel.BackColor = System.Drawing.Color.Transparent;
			this.frameLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.frameLabel.Location = new System.Drawing.Point(33, 52);
			this.frameLabel.Name = "frameLabel";
			this.frameLabel.Size = new System.Drawing.Size(457, 130);
			this.frameLabel.TabIndex = 32;
			// 
			// CaracalNetworkSettingsPopup
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(519, 308);
			this.DesignTheme = LansaNo.Briterel.MiroviaCommon.Drawing.DesignTheme.Black;
			this.Name = "CaracalNetworkSettingsPopup";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ネットワーク設定";
			this.Load += new System.EventHandler(this.CaracalNetworkSettingsPopup_Load);
			this.bottomPanel.ResumeLayout(false);
			this.centerPanel.ResumeLayout(false);
			this.centerPanel.PerformLayout();
			this.ClientAreaPanel.ResumeLayout(false);
			this.ResumeLayout(false);
        }

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #region デザイナで使用するコントロール

        /// <summary>
        /// キャンセルボタン
        /// </summary>
        private LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton cancelButton;

        /// <summary>
        /// OKボタン
        /// </summary>
        private LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton okButton;

        /// <summary>
        /// 「サブネットマスク」ラベル
        /// </summary>
        private System.Windows.Forms.Label subnetMaskLabel;

        /// <summary>
        /// 「IPアドレス」ラベル
        /// </summary>
        private System.Windows.Forms.Label ipAddressLabel;

        /// <summary>
        /// 「ポート番号」ラベル
        /// </summary>
        private System.Windows.Forms.Label displayPortLabel;

        /// <summary>
        /// 「次のIPアドレスを使う」ラジオボタン
        /// </summary>
        private LansaNo.Briterel.MiroviaCommon.Windows.Forms.SRadioButton useNextIpRadioButton;

        /// <summary>
        /// 「IPアドレスを自動的に取得する」ラジオボタン
        /// </summary>
        private LansaNo.Briterel.MiroviaCommon.Windows.Forms.SRadioButton getAutoIpRadioButton;

        /// <summary>
        /// IPアドレス 第4オクテット入力テキストボックス
        /// </summary>
        private LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox ip4TextBox;

        /// <summary>
        /// IPアドレス 第3オクテット入力テキストボックス
        /// </summary>
        private LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox ip3TextBox;

        /// <summary>
        /// IPアドレス 第2オクテット入力テキストボックス
        /// </summary>
        private LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox ip2TextBox;

        /// <summary>
        /// IPアドレス 第1オクテット入力テキストボックス
        /// </summary>
        private LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox ip1TextBox;

        /// <summary>
        /// IPアドレス 第3オクテット後ラベル
        /// </summary>
        private System.Windows.Forms.Label ipSeparator3Label;

        /// <summary>
        /// IPアドレス 第2オクテット後ラベル
        /// </summary>
        private System.Windows.Forms.Label ipSeparator2Label;

        /// <summary>
        /// IPアドレス 第1オクテット後ラベル
        /// </summary>
        private System.Windows.Forms.Label ipSeparator1Label;

        /// <summary>
        /// サブネットマスク 第4オクテット入力テキストボックス
        /// </summary>
        private LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox subnet4TextBox;

        /// <summary>
        /// サブネットマスク 第3オクテット入力テキストボックス
        /// </summary>
        private LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox subnet3TextBox;

        /// <summary>
        /// サブネットマスク 第2オクテット入力テキストボックス
        /// </summary>
        private LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox subnet2TextBox;

        /// <summary>
        /// サブネットマスク 第1オクテット入力テキストボックス
        /// </summary>
        private LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox subnet1TextBox;

        /// <summary>
        /// サブネットマスク 第3オクテット後ラベル
        /// </summary>
        private System.Windows.Forms.Label subnetSeparator3Label;

        /// <summary>
        /// サブネットマスク 第2オクテット後ラベル
        /// </summary>
        private System.Windows.Forms.Label subnetSeparator2Label;

        /// <summary>
        /// サブネットマスク 第1オクテット後ラベル
        /// </summary>
        private System.Windows.Forms.Label subnetSeparator1Label;

        /// <summary>
        /// デフォルトゲートウェイ 第4オクテット入力テキストボックス
        /// </summary>
        private LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox gateway4TextBox;

        /// <summary>
        /// デフォルトゲートウェイ 第3オクテット入力テキストボックス
        /// </summary>
        private LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox gateway3TextBox;

        /// <summary>
        /// デフォルトゲートウェイ 第2オクテット入力テキストボックス
        /// </summary>
        private LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox gateway2TextBox;

        /// <summary>
        /// デフォルトゲートウェイ 第1オクテット入力テキストボックス
        /// </summary>
        private LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox gateway1TextBox;

        /// <summary>
        /// デフォルトゲートウェイ 第3オクテット後ラベル
        /// </summary>
        private System.Windows.Forms.Label gatewaySeparator3Label;

        /// <summary>
        /// デフォルトゲートウェイ 第2オクテット後ラベル
        /// </summary>
        private System.Windows.Forms.Label gatewaySeparator2Label;

        /// <summary>
        /// デフォルトゲートウェイ 第1オクテット後ラベル
        /// </summary>
        private System.Windows.Forms.Label gatewaySeparator1Label;

        /// <summary>
        /// 「デフォルトゲートウェイ」ラベル
        /// </summary>
        private System.Windows.Forms.Label defaultGatewayLabel;

        /// <summary>
        /// 変更ボタン
        /// </summary>
        private LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton changePortNumberButton;

        /// <summary>
        /// IPアドレス表示テキストボックス
        /// </summary>
        private LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox ipAddressTextBox;

        /// <summary>
        /// ポート番号表示テキストボックス
        /// </summary>
        private LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox portNumberTextBox;

        /// <summary>
        /// フレーム用ラベル
        /// </summary>
        private System.Windows.Forms.Label frameLabel;
        #endregion

        #endregion
 
	}
}
