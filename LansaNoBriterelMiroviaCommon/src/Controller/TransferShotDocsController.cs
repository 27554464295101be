/*
 * Imports a password-protected SDN archive into the Mirovia application. Execute checks the
 * password, unpacks the archive into a new random temp folder while a ProgressPopup runs
 * ImportSdnFileInBackground on its BackgroundWorker, then takes the files of the first ShotDocs*
 * subfolder. RegistMiroviaScanImage pads each readable image with a black border and starts the
 * Mirovia executable on batches of at most five paths. The temp folder is always removed by
 * DeleteSdnTemporaryFiles, whether the import ends in success, cancel or an exception. Failures in
 * Execute are reported through OnException and returned as ProcessResult.Fail.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Ionic.Zip;
using LansaNo.Briterel.MiroviaCommon.Constants;
using LansaNo.Briterel.MiroviaCommon.Forms.Common;
using LansaNo.Briterel.MiroviaCommon.Util;

namespace LansaNo.Briterel.MiroviaCommon.Controller
{
    /// <summary>
    /// ShotDocs ファイルを ドキュメント整理PRO に転送するコントローラです。
    /// </summary>
    public class TransferShotDocsController : BaseController
    {
        /// <summary>
        /// SDNファイル（ZIP）のパスワードです。
        /// </summary>
        public const string SdnPassword = "SDN_ARCHIVE_PASSWORD";

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="owner">オーナーフォーム</param>
        public TransferShotDocsController(IWin32Window owner) : base(owner)
        {
        }

        /// <summary>
        /// ShotDocs ファイルを ドキュメント整理PRO に転送します。
        /// </summary>
        /// <returns>処理結果</returns>
        public ProcessResult Execute(string filePath)
        {
            try
            {
                // パスワード
                string pass = SdnPassword;
                // A wrong password, or a file ZipFile cannot check, ends the run as Cancel rather
                // than as an error, before any temp folder exists.
                if (!ZipFile.CheckZipPassword(filePath, pass))
                {
                    return ProcessResult.Cancel;
                }

                // 解凍フォルダ ※使い終わったら全て削除してください。
                string extractDirPath = Path.Combine(Path.GetTempPath(), "DA-1", Path.GetRandomFileName());
                // The random folder name lets runs avoid sharing a folder; everything under it is
                // removed in the finally block below.
                Directory.CreateDirectory(extractDirPath);
                try
                {
                    // SDNファイルインポート処理
                    using (var popup = new ProgressPopup())
                    {
                        // The popup hands this array to the worker as DoWorkEventArgs.Argument;
                        // ImportSdnFileInBackground reads it back in this exact order: path,
                        // password, folder.
                        popup.Argument = new object[] { filePath, pass, extractDirPath };
                        popup.BackgroundWorker.DoWork += ImportSdnFileInBackground;
                        popup.SummaryMessage = "SDNファイルを取り込み中";
                        // Shown modally, so this call returns only after the background work has
                        // ended or been cancelled.
                        popup.ShowDialog(owner);
                        if (popup.Error != null)
                        {
                            // An exception from the worker thread is rethrown here so the outer
                            // catch reports it and returns Fail.
                            throw new Exception("SDNファイルの取り込みに失敗", popup.Error);
                        }
                        if (popup.Cancelled)
                        {
                            return ProcessResult.Cancel;
                        }
                    }

                    // ShotDocsフォルダ
                    string[] directories = Directory.GetDirectories(extractDirPath, "ShotDocs*");
                    if (directories.Length <= 0)
                    {
                        return ProcessResult.Cancel;
                    }

                    // 取り込みファイルリスト
                    var imagePathList = new List<string>();
                    // Every file in that folder is taken, whatever its extension; unreadable ones
                    // are dropped later in RegistMiroviaScanImage.
                    imagePathList.AddRange(Directory.GetFiles(directories[0]));
                    if (imagePathList.Count == 0)
                    {
                        return ProcessResult.Cancel;
                    }

                    // ドキュメント整理PRO が未インストールならば
                    if (!MiroviaUtility.IsInstalled)
                    {
                        // Checked only after extraction, so the temp folder still gets cleaned up
                        // on this early return.
                        MessagePopup.InfoNotFoundMiroviaInstallFile(null);
                        return ProcessResult.Cancel;
                    }

                    // ドキュメント整理PRO に取り込む
                    return RegistMiroviaScanImage(imagePathList);
                }
                finally
                {
                    // Runs on every exit path above, including the Cancel returns and the wrapped
                    // popup error.
                    DeleteSdnTemporaryFiles(extractDirPath);
                }
            }
            catch (Exception ex)
            {
                OnException(ex);
                return ProcessResult.Fail;
            }
        }

        /// <summary>
        /// SDNファイルをバックグラウンドで取り込みます。
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベントデータ</param>
        private void ImportSdnFileInBackground(object sender, DoWorkEventArgs e)
        {
            // Runs on the BackgroundWorker thread; the sender is the popup's worker, whose
            // progress reports and cancel flag are used below.
            var backgroundWorker = sender as BackgroundWorker;
            var args = e.Argument as object[];
            var filePath = args[0] as string;
            var pass = args[1] as string;
            var extractDirPath = args[2] as string;
            ExtractSdnFile(e, backgroundWorker, filePath, pass, extractDirPath);
            // Short pause after extraction; the cancel flag is then checked once more so a cancel
            // pressed at the end is still reported.
            Thread.Sleep(500);
            if (backgroundWorker.CancellationPending)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// SDNファイルを解凍します。
        /// </summary>
        /// <param name="e">イベントデータ</param>
        /// <param name="filePath">SDNファイルパス</param>
        /// <param name="pass">パスワード</param>
        /// <param name="extractDirPath">解凍フォルダパス</param>
        private void ExtractSdnFile(
            DoWorkEventArgs e,
            BackgroundWorker backgroundWorker,
            string filePath,
            string pass,
            string extractDirPath)
        {
            // Progress is reported on a 0–80 scale while the message shows the real 0–100%
            // extraction figure.
            int percent = 0;
            string message = "SDNファイルを解凍しています。(0%)";
            backgroundWorker.ReportProgress(percent, message);

            // SDNファイルのExtract実行
            using (var zip = new ZipFile(filePath))
            {
                // The same password already checked by Execute is used to decrypt every entry.
                zip.Password = pass;
                zip.ExtractProgress +=
                    (object sender, ExtractProgressEventArgs progress) =>
                    {
                        // Extract処理完了判定
                        if (progress.EventType == ZipProgressEventType.Extracting_AfterExtractEntry)
                        {
                            // Example: 3 of 4 entries extracted gives extractedPercent 75 and a
                            // reported percent of 60; integer division rounds down.
                            int extractedPercent = (progress.EntriesExtracted * 100 / progress.EntriesTotal);
                            percent = (int)(extractedPercent * 0.8);
                            message = String.Format("SDNファイルを解凍しています。({0}%)", extractedPercent);
                            backgroundWorker.ReportProgress(percent, message);
                        }

                        // キャンセル判定
                        if (backgroundWorker.CancellationPending)
                        {
                            // Setting progress.Cancel asks ZipFile to stop extracting, and
                            // e.Cancel makes the popup report the run as cancelled.
                            progress.Cancel = true;
                            e.Cancel = true;
                        }
                    };
                // A trailing separator is added so a sibling folder whose name merely begins with
                // the same text does not pass the prefix test below.
                string baseDirPath = Path.GetFullPath(extractDirPath);
                if (!baseDirPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    baseDirPath += Path.DirectorySeparatorChar;
                }
                // Every entry is checked before anything is written, so an archive with one bad
                // entry extracts nothing.
                foreach (ZipEntry entry in zip)
                {
                    // GetFullPath resolves any ".." parts of the entry name, giving the real
                    // location the file would be written to.
                    string entryPath = Path.GetFullPath(Path.Combine(baseDirPath, entry.FileName));
                    // An entry resolving outside the extract folder throws, and Execute reports
                    // this as a failed import.
                    if (!entryPath.StartsWith(baseDirPath, StringComparison.OrdinalIgnoreCase))
                    {
                        throw new IOException("解凍フォルダ外を指すエントリが含まれています：" + entry.FileName);
                    }
                }
                zip.ExtractAll(extractDirPath);
            }
            // Final report pins progress at 80, the top of the extraction range.
            percent = 80;
            message = "SDNファイルを解凍しています。(100%)";
            backgroundWorker.ReportProgress(percent, message);
        }

        /// <summary>
        /// SDNファイルの解凍に使用したフォルダを一時ファイルを含め、全て削除します。
        /// </summary>
        /// <param name="extractDirPath">解凍フォルダパス</param>
        private void DeleteSdnTemporaryFiles(string extractDirPath)
        {
            // ShotDocs フォルダ
            string[] directories = Directory.GetDirectories(extractDirPath, "ShotDocs*");
            if (directories.Length <= 0)
            {
                // With no ShotDocs folder, the whole extract folder is removed recursively at
                // once.
                Directory.Delete(extractDirPath, true);
                return;
            }

            // ファイル一覧
            string[] stringFilePath = Directory.GetFiles(directories[0], "*.*");
            
            // 一時ファイルを削除
            foreach (var filePath in stringFilePath)
            {
                // Files in the ShotDocs folder are deleted one by one before the recursive delete
                // of the whole folder below.
                File.Delete(filePath);
            }

            // extractDirPathを削除
            Directory.Delete(extractDirPath, true);
        }

        /// <summary>
        /// ドキュメント整理PRO に取り込みを行います。
        /// </summary>
        /// <param name="imagePathList">完成画像ファイルパスリスト</param>
        /// <returns>処理結果</returns>
        private ProcessResult RegistMiroviaScanImage(List<string> imagePathList)
        {
            try
            {
                // 画像がドキュメント整理PROで開くことが可能か確認
                for (int i = 0; i < imagePathList.Count; i++)
                {
                    try
                    {
                        byte[] imageBytes;
                        using (var srcImage = new Bitmap(imagePathList[i]))
                        using (var dstImage = new Bitmap(srcImage.Width + 400, srcImage.Height + 400))
                        {
                            using (var graphics = Graphics.FromImage(dstImage))
                            {
                                graphics.FillRectangle(Brushes.Black, new Rectangle(Point.Empty, dstImage.Size));
                                graphics.DrawImage(srcImage, 200, 200);
                            }
                            imageBytes = ImageUtility.ToBinary(dstImage);
                        }
                        // Overwrites the extracted file with the padded image; the temp folder is
                        // deleted afterwards anyway.
                        File.WriteAllBytes(imagePathList[i], imageBytes);
                    }
                    catch
                    {
                        // 読み込み不可の場合、リストから削除
                        imagePathList.RemoveAt(i);
                        // Stepping back one keeps the loop on the same index, which now holds the
                        // next path after RemoveAt.
                        i--;
                    }
                }

                // すべて読み込み不可だった場合は、ドキュメント整理PROを起動しない
                if (imagePathList.Count == 0)
                {
                    return ProcessResult.Cancel;
                }

                string launchPath = MiroviaUtility.LaunchPath;
                // 一度に5ファイル以上、ドキュメント整理PROに取り込むと、エラーが発生するので、
                // 5ファイルを超えた場合には、5ファイルづつドキュメント整理PROに取り込む
                for (int imagePathIndex = 0; imagePathIndex < imagePathList.Count; imagePathIndex += 5)
                {
                    // Arguments are "-r" followed by each path in double quotes, so paths with
                    // spaces stay one argument each.
                    string imagePathArgs = "-r";
                    for (int subIndex = imagePathIndex; subIndex < imagePathList.Count && subIndex < imagePathIndex + 5; subIndex++)
                    {
                        imagePathArgs += " ";
                        imagePathArgs += "\"" + imagePathList[subIndex] + "\"";
                    }
                
                    // ドキュメント整理PRO を起動し、取り込みを行う
                    using (var procMirovia = new Process())
                    {
                        procMirovia.StartInfo = new ProcessStartInfo(launchPath, imagePathArgs);
                        procMirovia.Start();
                        // Waits for each Mirovia process to exit before starting the next batch,
                        // polling every 500 ms.
                        while (!procMirovia.HasExited)
                        {
                            Thread.Sleep(500);
                        }

                        // 取り込みに失敗した場合
                        if (procMirovia.ExitCode != 1)
                        {
                            MessagePopup.WarnRegistMiroviaFailed(null);
                            return ProcessResult.Fail;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors here are shown directly in a popup rather than thrown, so Execute's catch
                // does not see them.
                MessagePopup.ErrorRaiseException(null, ex);
                return ProcessResult.Fail;
            }
            return ProcessResult.Success;
        }
    }
}
