/*
 * Hosts a WebBrowser that shows help.html from the executable's folder, optionally scrolled to an
 * anchor. Set Fragment and then show the form, because it navigates again each time it becomes
 * visible. A user close only hides it, so the same instance can be shown again.
 */
using System;
using System.IO;
using System.Windows.Forms;
using LansaNo.Briterel.MiroviaCommon.Windows.Forms;

namespace LansaNo.Briterel.MiroviaCommon.Forms.Common
{
    /// <summary>
    /// プログラムと同じフォルダのヘルプ（help.html）を表示する画面です。閉じても破棄せずに隠します。
    /// </summary>
    public class HtmlHelpPopup : SForm
    {
        /// <summary>
        /// ヘルプのファイル名です。
        /// </summary>
        private const string HelpFileName = "help.html";

        /// <summary>
        /// 初期化処理
        /// </summary>
        public HtmlHelpPopup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 表示する見出しのアンカー名を設定します。null の場合はページの先頭です。
        /// </summary>
        public string Fragment { get; set; }

        /// <summary>
        /// 表示するページの URL を取得します。
        /// </summary>
        private Uri HelpUri
        {
            get
            {
                // The file path is turned into a file URI and rebuilt on every read, so a changed
                // Fragment takes effect on the next show.
                var builder = new UriBuilder(new Uri(Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), HelpFileName)));
                // A null Fragment becomes empty, which leaves no anchor and opens the page at the
                // top.
                builder.Fragment = this.Fragment ?? string.Empty;
                return builder.Uri;
            }
        }

        /// <summary>
        /// 表示するたびにヘルプのページを開きます。
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (this.Visible)
            {
                this.webBrowser.Navigate(this.HelpUri);
            }
        }

        /// <summary>
        /// ユーザーが閉じた場合は隠すだけにして、次の表示で使えるようにします。
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Only user closes are turned into hiding; other reasons, such as application exit,
            // still close the form.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        #region Windows フォーム デザイナで生成されたコード

        private WebBrowser webBrowser;

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.ClientAreaPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ClientAreaPanel
            // 
            this.ClientAreaPanel.Controls.Add(this.webBrowser);
            // 
            // webBrowser
            // 
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.Name = "webBrowser";
            // 
            // HtmlHelpPopup
            // 
            this.ClientSize = new System.Drawing.Size(806, 629);
            this.Name = "HtmlHelpPopup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DNFコネクター ヘルプ";
            this.ClientAreaPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
