/*
 * Shows a dialog where the user turns a password on or off and, when it is on, types it twice. The
 * on/off radio buttons, both text boxes and the form's Load event all lead to SetEnabled, which
 * enables the entry controls and OK from the current choice and the typed lengths. Values given to
 * IsUsePassword or the text properties before the dialog opens are applied to the controls in the
 * Load handler. OK and Cancel close the dialog with their DialogResult, after which NewPassword
 * and ConfirmPassword give the typed texts, or empty strings when the password is off. Exceptions
 * in handlers are shown through MessagePopup.
 */
using System;
using LansaNo.Briterel.MiroviaCommon.Drawing;
using LansaNo.Briterel.MiroviaCommon.Forms.Common;

namespace LansaNo.Briterel.MiroviaCommon.Forms.Device
{
	/// <summary>
	/// パスワードの入力を求めるポップアップ.
	/// </summary>
	public class CaracalChangeAccessPassPopup : BaseDialog
	{
		/// <summary>
		/// Disposed in Dispose only when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton cancelButton;
		private LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton okButton;
		private LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox confirmPasswordTextBox;
		private LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox inputPasswordTextBox;
		private System.Windows.Forms.Label againPasswordLabel;
		private System.Windows.Forms.Label passwordLabel;
		/// <summary>
		/// Shown as a toggle button, and it switches the mask on both text boxes at once.
		/// </summary>
		private LansaNo.Briterel.MiroviaCommon.Windows.Forms.SCheckBox passwordVisibleCheckBox;
		/// <summary>
		/// Its Checked state alone is what IsUsePassword reports; the Off button only mirrors it.
		/// </summary>
		private LansaNo.Briterel.MiroviaCommon.Windows.Forms.SRadioButton passwordOnRadioButton;
		private LansaNo.Briterel.MiroviaCommon.Windows.Forms.SRadioButton passwordOffRadioButton;
		private LansaNo.Briterel.MiroviaCommon.Windows.Forms.SGroupBox sGroupBox1;

		/// <summary>
		/// パスワード入力ポップアップ.
		/// </summary>
		public CaracalChangeAccessPassPopup()
		{
			InitializeComponent();
		}


		#region プロパティ


		/// <summary>
		/// パスワードを使用するかどうかを示す値を取得、設定します.
		/// </summary>
		public bool IsUsePassword
		{
			get { return this.passwordOnRadioButton.Checked; }
			set
			{
				this.passwordOnRadioButton.Checked = value;
				// Unchecking On does not check Off by itself, so both are set. Otherwise a false
				// value would leave neither checked. Each change raises CheckedChanged, which
				// calls SetEnabled.
				this.passwordOffRadioButton.Checked = !value;
			}
		}

		/// <summary>
		/// 新しいパスワード.
		/// </summary>
		public string NewPassword
		{
			get
			{
				// While the password is turned off, any text left in the box is ignored and an
				// empty string is returned.
				if (!this.IsUsePassword)
				{
					return string.Empty;
				}

				return this.inputPasswordTextBox.Text;
			}
			set
			{
				// The text is stored even when the password is turned off. It raises TextChanged,
				// which updates the OK state.
				this.inputPasswordTextBox.Text = value;
			}
		}

		/// <summary>
		/// 確認用パスワード.
		/// </summary>
		public string ConfirmPassword
		{
			get
			{
				// Follows the same rule as NewPassword, so both getters agree when the password is
				// off.
				if (!this.IsUsePassword)
				{
					return string.Empty;
				}

				return this.confirmPasswordTextBox.Text;
			}
			set
			{
				this.confirmPasswordTextBox.Text = value;
			}
		} 
		#endregion

		/// <summary>
		/// 入力値に合わせて有効状態を調整します.
		/// </summary>
		private void SetEnabled()
		{
			//新しいパスワードを設定する場合
			if (this.IsUsePassword)
			{
				this.inputPasswordTextBox.Enabled = true;
				this.confirmPasswordTextBox.Enabled = true;
				// The show toggle is enabled and disabled together with the boxes, but its checked
				// state is kept while it is disabled.
				this.passwordVisibleCheckBox.Enabled = true;
				// Only the two lengths are compared here. Two 4-character entries enable OK, while
				// entries of 3 or fewer characters never do.
				if (NewPassword.Length > 3 && NewPassword.Length == ConfirmPassword.Length)
				{
					this.okButton.Enabled = true;
				}
				else
				{
					this.okButton.Enabled = false;
				}
			}
			//パスワードを使用しない場合は入力不許可
			else
			{
				// Disabled boxes keep any text they hold, and it is returned again once the
				// password is turned back on.
				this.inputPasswordTextBox.Enabled = false;
				this.confirmPasswordTextBox.Enabled = false;
				this.passwordVisibleCheckBox.Enabled = false;
				// With the password turned off, OK is always allowed and both getters return empty
				// strings.
				this.okButton.Enabled = true;
			}
		}


		#region イベント


		/// <summary>
		/// パスワードの隠蔽/表示を切り替えます.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void passwordVisibleCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				// When unchecked, both boxes go back to the same '●' mask that the designer sets
				// at start.
				if (!this.passwordVisibleCheckBox.Checked)
				{
					this.inputPasswordTextBox.PasswordChar = '●';
					this.confirmPasswordTextBox.PasswordChar = '●';
				}
				else
				{
					// A PasswordChar of '\0' shows the typed characters as they are.
					this.inputPasswordTextBox.PasswordChar = '\0';
					this.confirmPasswordTextBox.PasswordChar = '\0';
				}
			}
			catch (Exception ex)
			{
				// Errors are shown through MessagePopup rather than thrown out of the event
				// handler.
				MessagePopup.ErrorRaiseException(this, ex);
			}
		}

		/// <summary>
		/// フォームの読込を行います.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CaracalChangeAccessPassPopup_Load(object sender, EventArgs e)
		{
			try
			{
				// The designer starts OK disabled, so this brings the controls in line with the
				// IsUsePassword value set before showing.
				this.SetEnabled();
			}
			catch (Exception ex)
			{
				MessagePopup.ErrorRaiseException(this, ex);
			}
		}

		/// <summary>
		/// パスワードの入力が変更された場合に入力チェックをかけます.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void passwordTextBox_TextChanged(object sender, EventArgs e)
		{
			try
			{
				// Runs on every change in either box, so OK follows the typing; for example,
				// "abcd" with "abc" keeps OK disabled until the fourth confirm character is typed.
				this.SetEnabled();
			}
			catch (Exception ex)
			{
				MessagePopup.ErrorRaiseException(this, ex);
			}
		}

		/// <summary>
		/// ラジオボタンの状態が変更された場合に入力状態を調整します.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void passwordOnOffRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// Both radio buttons raise this, including the one being unchecked, so one switch
				// can run SetEnabled twice; each run reads only the current state and so reaches
				// the same result.
				this.SetEnabled();
			}
			catch (Exception ex)
			{
				MessagePopup.ErrorRaiseException(this, ex);
			}
		}


		#endregion


		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします.
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true.</param>
		protected override void Dispose(bool disposing)
		{
			// The components container is released only on an explicit dispose, not from the
			// finalizer path.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			// The base dialog then releases the form and its child controls.
			base.Dispose(disposing);
		}

		/// <summary>
		/// フォームコンストラクタのデザイナ用メソッドです.
		/// </summary>
		private void InitializeComponent()
		{
		    this.passwordLabel = new System.Windows.Forms.Label();
		    this.againPasswordLabel = new System.Windows.Forms.Label();
            this.inputPasswordTextBox = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox();
            this.confirmPasswordTextBox = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox();
            this.okButton = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton();
            this.cancelButton = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton();
            this.passwordVisibleCheckBox = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SCheckBox();
            this.passwordOffRadioButton = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SRadioButton();
            this.passwordOnRadioButton = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SRadioButton();
            this.sGroupBox1 = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SGroupBox();
            this.bottomPanel.SuspendLayout();
            this.centerPanel.SuspendLayout();
            this.ClientAreaPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.cancelButton);
            this.bottomPanel.Controls.Add(this.okButton);
            this.bottomPanel.Location = new System.Drawing.Point(0, 193);
            this.bottomPanel.Size = new System.Drawing.Size(469, 50);
            // 
            // centerPanel
            // 
            this.centerPanel.Controls.Add(this.passwordOnRadioButton);
            this.centerPanel.Controls.Add(this.passwordOffRadioButton);
            this.centerPanel.Controls.Add(this.passwordVisibleCheckBox);
            this.centerPanel.Controls.Add(this.confirmPasswordTextBox);
            this.centerPanel.Controls.Add(this.inputPasswordTextBox);
            this.centerPanel.Controls.Add(this.againPasswordLabel);
            this.centerPanel.Controls.Add(this.passwordLabel);
            this.centerPanel.Controls.Add(this.sGroupBox1);
            this.centerPanel.Location = new System.Drawing.Point(0, 0);
            this.centerPanel.Size = new System.Drawing.Size(469, 193);
            // 
            // topPanel
            // 
            this.topPanel.Size = new System.Drawing.Size(469, 0);
            // 
            // ClientAreaPanel
            // 
            this.ClientAreaPanel.Size = new System.Drawing.Size(469, 243);
            // 
            // passwordLabel
            // 
            this.passwordLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.Location = new System.Drawing.Point(49, 85);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(68, 18);
            this.passwordLabel.TabIndex = 1;
            this.passwordLabel.Text = "パスワード";
            // 
            // againPasswordLabel
            // 
            this.againPasswordLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.againPasswordLabel.AutoSize = true;
            this.againPasswordLabel.Location = new System.Drawing.Point(49, 124);
            this.againPasswordLabel.Name = "againPasswordLabel";
            this.againPasswordLabel.Size = new System.Drawing.Size(44, 18);
            this.againPasswordLabel.TabIndex = 3;
            this.againPasswordLabel.Text = "確認用";
            // 
            // inputPasswordTextBox
            // 
            this.inputPasswordTextBox.AcceptKeys = LansaNo.Briterel.MiroviaCommon.Windows.Forms.AcceptKeys.HalfWidth;
            this.inputPasswordTextBox.Location = new System.Drawing.Point(140, 83);
            this.inputPasswordTextBox.MaxLength = 33;
            this.inputPasswordTextBox.Name = "inputPasswordTextBox";
            this.inputPasswordTextBox.PasswordChar = '●';
            this.inputPasswordTextBox.ShiftJisMaxLength = 16;
            this.inputPasswordTextBox.Size = new System.Drawing.Size(302, 25);
            this.inputPasswordTextBox.TabIndex = 2;
            this.inputPasswordTextBox.TextChanged += new System.EventHandler(this.passwordTextBox_TextChanged);
            // 
            // confirmPasswordTextBox
            // 
            this.confirmPasswordTextBox.AcceptKeys = LansaNo.Briterel.MiroviaCommon.Windows.Forms.AcceptKeys.HalfWidth;
            this.confirmPasswordTextBox.Location = new System.Drawing.Point(140, 121);
            this.confirmPasswordTextBox.MaxLength = 33;
            this.confirmPasswordTextBox.Name = "confirmPasswordTextBox";
            this.confirmPasswordTextBox.PasswordChar = '●';
            this.confirmPasswordTextBox.ShiftJisMaxLength = 16;
            this.confirmPasswordTextBox.Size = new System.Drawing.Size(302, 25);
            this.confirmPasswordTextBox.TabIndex = 4;
            this.confirmPasswordTextBox.TextChanged += new System.EventHandler(this.passwordTextBox_TextChanged);
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Enabled = false;
            this.okButton.ImageIndex = 0;
            this.okButton.Location = new System.Drawing.Point(83, 5);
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
            this.cancelButton.Location = new System.Drawing.Point(236, 5);
            this.cancelButton.MouseDownImage = null;
            this.cancelButton.MouseOverImage = null;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(150, 40);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // passwordVisibleCheckBox
            // 
            this.passwordVisibleCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.passwordVisibleCheckBox.Appearance = System.Windows.Forms.Appearance.Button;
            this.passwordVisibleCheckBox.AutoSize = true;
            this.passwordVisibleCheckBox.Location = new System.Drawing.Point(140, 152);
            this.passwordVisibleCheckBox.Name = "passwordVisibleCheckBox";
            this.passwordVisibleCheckBox.Size = new System.Drawing.Size(162, 28);
            this.passwordVisibleCheckBox.TabIndex = 5;
            this.passwordVisibleCheckBox.Text = "パスワードを表示する";
            this.passwordVisibleCheckBox.UseVisualStyleBackColor = true;
            this.passwordVisibleCheckBox.CheckedChanged += new System.EventHandler(this.passwordVisibleCheckBox_CheckedChanged);
            // 
            // passwordOffRadioButton
            // 
            this.passwordOffRadioButton.Location = new System.Drawing.Point(20, 20);
            this.passwordOffRadioButton.Name = "passwordOffRadioButton";
            this.passwordOffRadioButton.Size = new System.Drawing.Size(177, 25);
            this.passwordOffRadioButton.TabIndex = 6;
            this.passwordOffRadioButton.TabStop = true;
            this.passwordOffRadioButton.Text = "パスワードを設定しない";
            this.passwordOffRadioButton.UseVisualStyleBackColor = true;
            this.passwordOffRadioButton.CheckedChanged += new System.EventHandler(this.passwordOnOffRadioButton_CheckedChanged);
            // 
            // passwordOnRadioButton
            // 
            this.passwordOnRadioButton.Location = new System.Drawing.Point(20, 51);
            this.passwordOnRadioButton.Name = "passwordOnRadioButton";
            this.passwordOnRadioButton.Size = new System.Drawing.Size(154, 25);
            this.passwordOnRadioButton.TabIndex = 7;
            this.passwordOnRadioButton.TabStop = true;
            this.passwordOnRadioButton.Text = "パスワードを設定する";
            this.passwordOnRadioButton.UseVisualStyleBackColor = true;
            this.passwordOnRadioButton.CheckedChanged += new System.EventHandler(this.passwordOnOffRadioButton_CheckedChanged);
            // 
            // sGroupBox1
            // 
            this.sGroupBox1.Location = new System.Drawing.Point(10, 53);
            this.sGroupBox1.Name = "sGroupBox1";
            this.sGroupBox1.Size = new System.Drawing.Size(449, 134);
            this.sGroupBox1.TabIndex = 8;
            this.sGroupBox1.TabStop = false;
            // 
            // CaracalChangeAccessPassPopup
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(475, 272);
            this.DesignTheme = LansaNo.Briterel.MiroviaCommon.Drawing.DesignTheme.Black;
            this.Name = "CaracalChangeAccessPassPopup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "パスワード設定";
            this.Load += new System.EventHandler(this.CaracalChangeAccessPassPopup_Load);
            this.bottomPanel.ResumeLayout(false);
            this.centerPanel.ResumeLayout(false);
            this.centerPanel.PerformLayout();
            this.ClientAreaPanel.ResumeLayout(false);
            this.ResumeLayout(false);

		}
	}
}
