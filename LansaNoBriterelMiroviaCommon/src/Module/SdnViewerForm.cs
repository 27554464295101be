/*
 * Shows the images in an .sdn file, which is a password-protected ZIP archive. FileName must be
 * set before the form loads, because the Load handler wired in InitializeComponent checks the
 * password, reads the archive and adds each image from the first top-level folder whose name
 * starts with "ShotDocs" as a zoomed 360x240 PictureBox to a scrolling flow panel.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Ionic.Zip;
using LansaNo.Briterel.MiroviaCommon.Controller;
using LansaNo.Briterel.MiroviaCommon.Forms.Common;
using LansaNo.Briterel.MiroviaCommon.Util;
using LansaNo.Briterel.MiroviaCommon.Windows.Forms;

namespace LansaNo.Briterel.MiroviaCommon.Module
{
    /// <summary>
    /// ShotDocs の .sdn ファイルに入っている画像を表示する画面です。
    /// </summary>
    public class SdnViewerForm : SForm
    {
        /// <summary>
        /// 初期化処理
        /// </summary>
        public SdnViewerForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 表示する .sdn ファイルのパスを設定します。
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// .sdn ファイル（パスワード付きの ZIP）の最初の ShotDocs フォルダの画像を並べて表示します。
        /// </summary>
        private void SdnViewerForm_Load(object sender, EventArgs e)
        {
            try
            {
                this.Text = Path.GetFileName(this.FileName);
                // If the password check fails, a format error is shown and the form closes without
                // reading any entries.
                if (!ZipFile.CheckZipPassword(this.FileName, TransferShotDocsController.SdnPassword))
                {
                    MessagePopup.ErrorFileFormatError(this, this.FileName);
                    this.Close();
                    return;
                }
                using (var zip = ZipFile.Read(this.FileName))
                {
                    zip.Password = TransferShotDocsController.SdnPassword;
                    string folder = null;
                    foreach (ZipEntry entry in zip)
                    {
                        string[] parts = entry.FileName.Split('/');
                        // For example, "ShotDocs1/a.jpg" is kept, while "ShotDocs1/sub/a.jpg"
                        // (three parts), "Other/a.jpg" and, once ShotDocs1 has been chosen,
                        // "ShotDocs2/b.jpg" are all skipped.
                        if (entry.IsDirectory || parts.Length != 2 || !parts[0].StartsWith("ShotDocs") || (folder != null && parts[0] != folder))
                        {
                            continue;
                        }
                        // The first entry that passes the filter fixes the folder for every later
                        // entry.
                        folder = parts[0];
                        using (var stream = new MemoryStream())
                        {
                            // The entry is extracted into memory with the password set above,
                            // because ImageUtility builds the image from a byte array.
                            entry.Extract(stream);
                            this.imagePanel.Controls.Add(new PictureBox { Image = ImageUtility.FromBinaryNoRotate(stream.ToArray()), SizeMode = PictureBoxSizeMode.Zoom, Size = new Size(360, 240) });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any error shows a message, and the form stays open with the images added so far.
                MessagePopup.ErrorRaiseException(this, ex);
            }
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// Set to AutoScroll and Dock Fill, so the image boxes wrap and scroll inside the client
        /// area.
        /// </summary>
        private FlowLayoutPanel imagePanel;

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.imagePanel = new System.Windows.Forms.FlowLayoutPanel();
            this.ClientAreaPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ClientAreaPanel
            // 
            this.ClientAreaPanel.Controls.Add(this.imagePanel);
            // 
            // imagePanel
            // 
            this.imagePanel.AutoScroll = true;
            this.imagePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imagePanel.Name = "imagePanel";
            // 
            // SdnViewerForm
            // 
            this.ClientSize = new System.Drawing.Size(766, 529);
            this.Name = "SdnViewerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.SdnViewerForm_Load);
            this.ClientAreaPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
