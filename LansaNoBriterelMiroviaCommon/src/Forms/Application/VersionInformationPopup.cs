/*
 * Shows the product version and licence text in a dialog that closes on Escape. Wheel events on
 * the licence text box drive the scroll panel's bar, and the version label is filled at load.
 */
using LansaNo.Briterel.MiroviaCommon.Forms.Common;
using LansaNo.Briterel.MiroviaCommon.Util;
using LansaNo.Briterel.MiroviaCommon.Windows.Forms;
using System;
using System.Windows.Forms;

namespace LansaNo.Briterel.MiroviaCommon.Forms.Application
{
    /// <summary>
    /// バージョン情報用の表示ポップアップ
    /// </summary>
    public partial class VersionInformationPopup : BaseDialog
    {
        /// <summary>
        /// 初期化処理
        /// </summary>
        public VersionInformationPopup()
        {
            InitializeComponent();
            licenceTextBox.MouseWheel += new MouseEventHandler(licenceTextBox_MouseWheel);
        }

        private void licenceTextBox_MouseWheel(object sender, MouseEventArgs e)
        {
            // A negative Delta means the wheel turned toward the user, so the view moves down by
            // VerticalSmallChange (20, set in the designer); otherwise it moves up by the same
            // step.
            if (e.Delta < 0)
            {
                licenceScrollPanel.VerticalScrollBar.Value += licenceScrollPanel.VerticalSmallChange;
            }
            else
            {
                licenceScrollPanel.VerticalScrollBar.Value -= licenceScrollPanel.VerticalSmallChange;
            }

        }
        /// <summary>
        /// ESCを検知したらポップアップ閉じる
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // 0x100 is WM_KEYDOWN, so Escape closes the dialog on the key press only.
            if (msg.Msg == 0x100 && keyData == Keys.Escape)
            {
                // イベント処理
                Close();

                // Returning true marks the key as handled so it goes no further.
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// ロード時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VersionInformationPopup_Load(object sender, EventArgs e)
        {
            // On failure the label keeps its designer placeholder text and the error is shown
            // instead.
            try
            {
                //バージョン情報の読み込み
                versionLabel.Text = "Version " + VersionUtil.CurrentVersionR;
            }
            catch (Exception ex)
            {
                MessagePopup.ErrorRaiseException(this, ex);
            }
        }
    }
}
