/*
 * Edits a single TCP port number in a modal dialog and hands it back through PortNumber. The
 * constructor stores the starting value, Load copies it into the text box, and the user edits it
 * there or resets it with the 初期化 button. Leaving the text box replaces the text with a whole
 * number clamped to the Min/Max constants, while TextChanged keeps OK disabled whenever the box is
 * empty. OK parses the text into the field, and its button DialogResult then closes the dialog, so
 * the caller should read PortNumber after ShowDialog returns.
 */
using System;
using System.Windows.Forms;
using LansaNo.Briterel.MiroviaCommon.Constants.Caracal;
using LansaNo.Briterel.MiroviaCommon.Forms.Common;
using LansaNo.Briterel.MiroviaCommon.Util;

namespace LansaNo.Briterel.MiroviaCommon.Forms.Device
{
    /// <summary>
    /// マスタデバイス ポート番号変更画面
    /// </summary>
    public class CaracalChangeTcpPortNumberPopup : BaseDialog
    {
        /// <summary>
        /// Written only by the constructor and okButton_Click; no other handler changes it.
        /// </summary>
        private int portNumber;  // ポート番号

        #region Public Property

        /// <summary>
        /// ポート番号
        /// </summary>
        public int PortNumber
        {
            set { portNumber = value; }
            // Holds the constructor value until OK is clicked, so after Cancel the caller gets the
            // original port back.
            get { return portNumber; }
        }

        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CaracalChangeTcpPortNumberPopup(int portNumber)
        {
            InitializeComponent();
            // Only stored here; the text box is first filled from it in the Load handler, after
            // the controls exist.
            this.portNumber = portNumber;
        }
        #endregion

        #region イベントハンドラ
        /// <summary>
        /// マスタデバイス ポート番号変更画面のLoadイベントハンドラ
        /// </summary>
        private void CaracalChangeTcpPortNumberPopup_Load(object sender, EventArgs e)
        {
            try
            {   // 初期表示
                // The constructor value is shown as given. It is clamped only once focus leaves
                // the text box.
                this.portNumberTextBox.Text = this.portNumber.ToString();
            }
            catch (Exception ex)
            {	// 予期しない例外
                // Each handler uses the same pattern: log the exception, show it in an error
                // popup, and leave the dialog open with its current text.
                Logger.Error("例外発生", ex);
                MessagePopup.ErrorRaiseException(this, ex);
            }
        }

        /// <summary>
        /// マスタデバイス ポート番号変更画面「初期化」クリック時イベントハンドラ
        /// </summary>
        private void settingDefaultButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the text changes here; portNumber is updated when OK is clicked.
                this.portNumberTextBox.Text = CaracalIFConstants.DefaultTcpPortNumber.ToString();
            }
            catch (Exception ex)
            {	// 予期しない例外
                Logger.Error("例外発生", ex);
                MessagePopup.ErrorRaiseException(this, ex);
            }
        }

        /// <summary>
        /// ポート番号テキストボックスのLeaveイベントハンドラ
        /// </summary>
        private void portNumberTextBox_Leave(object sender, EventArgs e)
        {
            try
            {
                // Used only to build the corrected text; the field is not touched until OK.
                int tempPort;   // ポート番号
                // Non-numeric, empty and overflowing input all fail TryParse and fall back to
                // 8449, the same value as the 初期化 button. For example, "99999999999" becomes 8449,
                // not 49151.
                if (!int.TryParse(this.portNumberTextBox.Text, out tempPort))
                {   // 数値以外が入力された場合、初期化する
                    tempPort = CaracalIFConstants.DefaultTcpPortNumber;
                }
                // ポートの範囲外の場合、範囲内に整える
                if (tempPort < CaracalIFConstants.MinTcpPortNumber)
                {   // ポート番号下限値設定
                    // For example, "80" parses to 80, which is below the minimum, so the text is
                    // replaced by the minimum value itself.
                    portNumberTextBox.Text = CaracalIFConstants.MinTcpPortNumber.ToString();
                }
                else if (tempPort > CaracalIFConstants.MaxTcpPortNumber)
                {   // ポート番号上限値設定
                    portNumberTextBox.Text = CaracalIFConstants.MaxTcpPortNumber.ToString();
                }
                else
                {   // ポート番号設定
                    // Writing the parsed value back also normalizes the text: int.TryParse with
                    // default styles accepts surrounding spaces and a sign, so " +02000 " becomes
                    // "2000".
                    portNumberTextBox.Text = tempPort.ToString();
                }
            }
            catch (Exception ex)
            {	// 予期しない例外
                Logger.Error("例外発生", ex);
                MessagePopup.ErrorRaiseException(this, ex);
            }
        }

        /// <summary>
        /// マスタデバイス ポート番号変更画面「OK」クリック時イベントハンドラ
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            // The clicked button normally already has focus, so the Focus call matters only when
            // the text box still holds focus.
            try
            {
                // Moving focus here raises the text box's Leave. When OK is triggered with Enter
                // through AcceptButton, this clamps the text before it is parsed.
                this.okButton.Focus();            
                // ポート番号設定にsetterメソッドで値を渡す
                this.portNumber = int.Parse(this.portNumberTextBox.Text);
            }
            catch (Exception ex)
            {	// 予期しない例外
                // If parsing fails, the field keeps its previous value; the error is logged and
                // then shown.
                Logger.Error("例外発生", ex);
                MessagePopup.ErrorRaiseException(this, ex);
            }
        }

        /// <summary>
        /// テキスト変更時に行う処理
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント</param>
        private void portNumberTextBox_TextChanged(object sender, EventArgs e)
        {
            // Runs on every edit, including the text set by Load, the 初期化 button and the Leave
            // handler, so OK is re-enabled whenever they write a value.
            try
            {
                // Only empty text disables OK; other invalid text is left to the Leave handler to
                // correct.
                if (string.IsNullOrEmpty(this.portNumberTextBox.Text))
                {   // ポート番号テキストボックスが未入力の場合
                    this.okButton.Enabled = false;
                }
                else
                {   // ポート番号テキストボックスに入力がある場合
                    this.okButton.Enabled = true;
                }
            }
            catch (Exception ex)
            {	// 予期しない例外
                Logger.Error("例外発生", ex);
                MessagePopup.ErrorRaiseException(this, ex);
            }
        }
	
        #endregion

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
            // The controls declared below are released through the base form's control tree rather
            // than through components.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton cancelButton;
        private LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton okButton;
        private LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton settingDefaultButton;
        private System.Windows.Forms.Label portNumberLabel;
        private LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox portNumberTextBox;
        /// <summary>
        /// Its text is a literal set in InitializeComponent, not read from the Min/Max constants,
        /// so it must be edited by hand if the range changes.
        /// </summary>
        private System.Windows.Forms.Label rangeLabel;

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.okButton = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton();
            this.cancelButton = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton();
            this.settingDefaultButton = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton();
            this.portNumberLabel = new System.Windows.Forms.Label();
            this.portNumberTextBox = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox();
            this.rangeLabel = new System.Windows.Forms.Label();
            this.bottomPanel.SuspendLayout();
            this.centerPanel.SuspendLayout();
            this.ClientAreaPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.cancelButton);
            this.bottomPanel.Controls.Add(this.okButton);
            this.bottomPanel.Location = new System.Drawing.Point(0, 73);
            this.bottomPanel.Size = new System.Drawing.Size(378, 50);
            // 
            // centerPanel
            // 
            this.centerPanel.Controls.Add(this.rangeLabel);
            this.centerPanel.Controls.Add(this.portNumberTextBox);
            this.centerPanel.Controls.Add(this.portNumberLabel);
            this.centerPanel.Controls.Add(this.settingDefaultButton);
            this.centerPanel.Location = new System.Drawing.Point(0, 0);
            this.centerPanel.Size = new System.Drawing.Size(378, 73);
            this.centerPanel.TabIndex = 0;
            // 
            // topPanel
            // 
            this.topPanel.Size = new System.Drawing.Size(378, 0);
            // 
            // ClientAreaPanel
            // 
            this.ClientAreaPanel.Size = new System.Drawing.Size(378, 123);
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.ImageIndex = 0;
            this.okButton.Location = new System.Drawing.Point(66, 6);
            this.okButton.MouseDownImage = null;
            this.okButton.MouseOverImage = null;
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(120, 40);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "O　K";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.ImageIndex = 0;
            this.cancelButton.Location = new System.Drawing.Point(192, 6);
            this.cancelButton.MouseDownImage = null;
            this.cancelButton.MouseOverImage = null;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(120, 40);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // settingDefaultButton
            // 
            this.settingDefaultButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.settingDefaultButton.ImageIndex = 0;
            this.settingDefaultButton.Location = new System.Drawing.Point(266, 14);
            this.settingDefaultButton.MouseDownImage = null;
            this.settingDefaultButton.MouseOverImage = null;
            this.settingDefaultButton.Name = "settingDefaultButton";
            this.settingDefaultButton.Size = new System.Drawing.Size(85, 35);
            this.settingDefaultButton.TabIndex = 2;
            this.settingDefaultButton.Text = "初期化";
            this.settingDefaultButton.UseVisualStyleBackColor = true;
            this.settingDefaultButton.Click += new System.EventHandler(this.settingDefaultButton_Click);
            // 
            // portNumberLabel
            // 
            this.portNumberLabel.AutoSize = true;
            this.portNumberLabel.Location = new System.Drawing.Point(27, 22);
            this.portNumberLabel.Name = "portNumberLabel";
            this.portNumberLabel.Size = new System.Drawing.Size(68, 18);
            this.portNumberLabel.TabIndex = 0;
            this.portNumberLabel.Text = "ポート番号";
            // 
            // portNumberTextBox
            // 
            this.portNumberTextBox.Location = new System.Drawing.Point(99, 19);
            this.portNumberTextBox.MaxLength = 131071;
            this.portNumberTextBox.Name = "portNumberTextBox";
            this.portNumberTextBox.Size = new System.Drawing.Size(161, 25);
            this.portNumberTextBox.TabIndex = 1;
            this.portNumberTextBox.TextChanged += new System.EventHandler(this.portNumberTextBox_TextChanged);
            this.portNumberTextBox.Leave += new System.EventHandler(this.portNumberTextBox_Leave);
            // 
            // rangeLabel
            // 
            this.rangeLabel.Location = new System.Drawing.Point(96, 47);
            this.rangeLabel.Name = "rangeLabel";
            this.rangeLabel.Size = new System.Drawing.Size(164, 18);
            this.rangeLabel.TabIndex = 3;
            this.rangeLabel.Text = "(1024～49151)";
            this.rangeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CaracalChangeTcpPortNumberPopup
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(384, 152);
            this.Name = "CaracalChangeTcpPortNumberPopup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.CaracalChangeTcpPortNumberPopup_Load);
            this.bottomPanel.ResumeLayout(false);
            this.centerPanel.ResumeLayout(false);
            this.centerPanel.PerformLayout();
            this.ClientAreaPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
