/*
 * A modal password-entry dialog built on BaseDialog: designer code puts a masked text box in the
 * center panel and OK/Cancel buttons in the bottom panel. OK starts disabled, and every text
 * change reruns SetEnabled, which enables it only once the text reaches
 * CommonConstants.PasswordMinLength. The buttons set DialogResult.OK or Cancel, are wired to Enter
 * and Escape, and callers read the typed text through InputPassword.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LansaNo.Briterel.MiroviaCommon.Constants;
using LansaNo.Briterel.MiroviaCommon.Windows.Forms;

namespace LansaNo.Briterel.MiroviaCommon.Forms.Common
{
    /// <summary>
    /// パスワード確認用ポップアップ
    /// </summary>
    public class ConfirmPasswordPopup : BaseDialog
    {
        /// <summary>
        /// Has no backing field, so the text box is the only storage for the password.
        /// </summary>
        public String InputPassword
        {
            get { return this.inputPasswordTextBox.Text; }
            // Assigning raises TextChanged, so a preset value also updates whether OK is enabled.
            set { this.inputPasswordTextBox.Text = value; }
        }
        
        /// <summary>
        /// Never assigned in InitializeComponent, so it stays null and Dispose skips it.
        /// </summary>
        private IContainer components;
        private SButton cancelButton;
        private SButton okButton;
        private STextBox inputPasswordTextBox;
        private System.Windows.Forms.Label inputPasswordLabel;
        private Label messageLabel;

        public ConfirmPasswordPopup()
        {
            // Must run first, because it creates the controls and hooks the TextChanged handler.
            InitializeComponent();
        }

        private void inputPasswordTextBox_TextChanged(object sender, EventArgs e)
        {
            // This runs on every change, so deleting text below four characters disables OK again.
            this.SetEnabled();
        }

        private void SetEnabled()
        {
            // Four characters is the minimum. With empty or shorter text OK stays disabled, so the
            // OK button cannot return DialogResult.OK.
            if (!String.IsNullOrEmpty(inputPasswordTextBox.Text) && inputPasswordTextBox.Text.Length >= CommonConstants.PasswordMinLength)
            {
                okButton.Enabled = true;
            }
            else
            {
                // The null-or-empty test comes first, so Length is never read on null text.
                okButton.Enabled = false;
            }
        }

        #region Windowsフォーム デザイナで生成されたコード

        /// <summary> 
        /// 使用されているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs last, so the base dialog's own cleanup follows this form's components.
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.cancelButton = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton();
            this.okButton = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton();
            this.inputPasswordTextBox = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox();
            this.inputPasswordLabel = new System.Windows.Forms.Label();
            this.messageLabel = new System.Windows.Forms.Label();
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
            this.bottomPanel.Location = new System.Drawing.Point(0, 81);
            this.bottomPanel.Size = new System.Drawing.Size(408, 50);
            // 
            // centerPanel
            // 
            this.centerPanel.Controls.Add(this.inputPasswordTextBox);
            this.centerPanel.Controls.Add(this.inputPasswordLabel);
            this.centerPanel.Location = new System.Drawing.Point(0, 30);
            this.centerPanel.Size = new System.Drawing.Size(408, 51);
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.messageLabel);
            this.topPanel.Size = new System.Drawing.Size(408, 30);
            // 
            // ClientAreaPanel
            // 
            this.ClientAreaPanel.Size = new System.Drawing.Size(408, 131);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.ImageIndex = 0;
            this.cancelButton.Location = new System.Drawing.Point(206, 5);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(150, 40);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Enabled = false;
            this.okButton.ImageIndex = 0;
            this.okButton.Location = new System.Drawing.Point(53, 5);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(150, 40);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "O　K";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // inputPasswordTextBox
            // 
            this.inputPasswordTextBox.AcceptKeys = LansaNo.Briterel.MiroviaCommon.Windows.Forms.AcceptKeys.All;
            this.inputPasswordTextBox.Location = new System.Drawing.Point(125, 13);
            this.inputPasswordTextBox.MaxLength = 131071;
            this.inputPasswordTextBox.Name = "inputPasswordTextBox";
            this.inputPasswordTextBox.PasswordChar = '●';
            this.inputPasswordTextBox.Size = new System.Drawing.Size(260, 25);
            this.inputPasswordTextBox.TabIndex = 10;
            this.inputPasswordTextBox.TextChanged += new System.EventHandler(this.inputPasswordTextBox_TextChanged);
            // 
            // inputPasswordLabel
            // 
            this.inputPasswordLabel.AutoSize = true;
            this.inputPasswordLabel.Location = new System.Drawing.Point(23, 17);
            this.inputPasswordLabel.Name = "inputPasswordLabel";
            this.inputPasswordLabel.Size = new System.Drawing.Size(68, 18);
            this.inputPasswordLabel.TabIndex = 9;
            this.inputPasswordLabel.Text = "パスワード";
            // 
            // messageLabel
            // 
            this.messageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.messageLabel.Location = new System.Drawing.Point(20, 5);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(368, 20);
            this.messageLabel.TabIndex = 11;
            this.messageLabel.Text = "パスワードを入力してください。";
            this.messageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ConfirmPasswordPopup
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(414, 160);
            this.Name = "ConfirmPasswordPopup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "パスワードの確認";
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
