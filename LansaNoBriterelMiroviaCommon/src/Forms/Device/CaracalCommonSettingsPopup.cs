/*
 * Edits two shared settings, the folder for temporarily saved images and whether device status
 * notifications are shown. The constructor reads both from CommonSettings, and they are written
 * back only when OK is pressed, so Cancel discards every edit. The path box is read-only, so the
 * folder browser opened by the reference button is the only way to change the path.
 */
using System;
using System.Windows.Forms;
using LansaNo.Briterel.MiroviaCommon.Forms.Common;
using LansaNo.Briterel.MiroviaCommon.Model.Settings;
using LansaNo.Briterel.MiroviaCommon.Windows.Forms;

namespace LansaNo.Briterel.MiroviaCommon.Forms.Device
{
    /// <summary>
    /// DNX100 の共通設定（画像一時保存先と通知の表示）を編集する画面です。
    /// </summary>
    public class CaracalCommonSettingsPopup : BaseDialog
    {
        /// <summary>
        /// 初期化処理
        /// </summary>
        public CaracalCommonSettingsPopup()
        {
            InitializeComponent();
            this.imageSaveDirPathTextBox.Text = CommonSettings.ImageSaveDirPath;
            this.showNotifyCheckBox.Checked = CommonSettings.IsShowCaracalNotify;
        }

        /// <summary>
        /// 画像一時保存先のフォルダを選びます。
        /// </summary>
        private void referenceButton_Click(object sender, EventArgs e)
        {
            try
            {
                using (var dialog = new FolderBrowserDialog())
                {
                    dialog.Description = "DNX100の画像一時保存先を選択してください。";
                    // The browser starts at the path currently shown; if the user cancels it, the
                    // text box keeps its old value.
                    dialog.SelectedPath = this.imageSaveDirPathTextBox.Text;
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        this.imageSaveDirPathTextBox.Text = dialog.SelectedPath;
                    }
                }
            }
            catch (Exception ex)
            {
                MessagePopup.ErrorRaiseException(this, ex);
            }
        }

        /// <summary>
        /// 設定を保存して閉じます。
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Both values are written before DialogResult is set, so if either assignment
                // throws, the error is shown and the dialog stays open.
                CommonSettings.ImageSaveDirPath = this.imageSaveDirPathTextBox.Text;
                CommonSettings.IsShowCaracalNotify = this.showNotifyCheckBox.Checked;
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessagePopup.ErrorRaiseException(this, ex);
            }
        }

        #region Windows フォーム デザイナで生成されたコード

        private Label imageSaveDirPathLabel;
        private STextBox imageSaveDirPathTextBox;
        private SButton referenceButton;
        private CheckBox showNotifyCheckBox;
        private SButton okButton;
        private SButton cancelButton;

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.imageSaveDirPathLabel = new System.Windows.Forms.Label();
            this.imageSaveDirPathTextBox = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox();
            this.referenceButton = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton();
            this.showNotifyCheckBox = new System.Windows.Forms.CheckBox();
            this.okButton = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton();
            this.cancelButton = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton();
            this.bottomPanel.SuspendLayout();
            this.centerPanel.SuspendLayout();
            this.ClientAreaPanel.SuspendLayout();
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
            this.centerPanel.Controls.Add(this.showNotifyCheckBox);
            this.centerPanel.Controls.Add(this.referenceButton);
            this.centerPanel.Controls.Add(this.imageSaveDirPathTextBox);
            this.centerPanel.Controls.Add(this.imageSaveDirPathLabel);
            // 
            // topPanel
            // 
            this.topPanel.Size = new System.Drawing.Size(508, 10);
            // 
            // imageSaveDirPathLabel
            // 
            this.imageSaveDirPathLabel.AutoSize = true;
            this.imageSaveDirPathLabel.Location = new System.Drawing.Point(23, 10);
            this.imageSaveDirPathLabel.Name = "imageSaveDirPathLabel";
            this.imageSaveDirPathLabel.Text = "DNX100の画像一時保存先";
            // 
            // imageSaveDirPathTextBox
            // 
            this.imageSaveDirPathTextBox.Location = new System.Drawing.Point(26, 35);
            this.imageSaveDirPathTextBox.Name = "imageSaveDirPathTextBox";
            this.imageSaveDirPathTextBox.ReadOnly = true;
            this.imageSaveDirPathTextBox.Size = new System.Drawing.Size(360, 25);
            this.imageSaveDirPathTextBox.TabIndex = 1;
            // 
            // referenceButton
            // 
            this.referenceButton.Location = new System.Drawing.Point(392, 31);
            this.referenceButton.Name = "referenceButton";
            this.referenceButton.Size = new System.Drawing.Size(90, 33);
            this.referenceButton.TabIndex = 2;
            this.referenceButton.Text = "参照...";
            this.referenceButton.Click += new System.EventHandler(this.referenceButton_Click);
            // 
            // showNotifyCheckBox
            // 
            this.showNotifyCheckBox.AutoSize = true;
            this.showNotifyCheckBox.Location = new System.Drawing.Point(26, 80);
            this.showNotifyCheckBox.Name = "showNotifyCheckBox";
            this.showNotifyCheckBox.TabIndex = 3;
            this.showNotifyCheckBox.Text = "DNX100の状態を通知する";
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(99, 5);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(150, 40);
            this.okButton.TabIndex = 4;
            this.okButton.Text = "O　K";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(259, 5);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(150, 40);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = "キャンセル";
            // 
            // CaracalCommonSettingsPopup
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(514, 220);
            this.Name = "CaracalCommonSettingsPopup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DNX100の共通設定";
            this.bottomPanel.ResumeLayout(false);
            this.centerPanel.ResumeLayout(false);
            this.centerPanel.PerformLayout();
            this.ClientAreaPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
