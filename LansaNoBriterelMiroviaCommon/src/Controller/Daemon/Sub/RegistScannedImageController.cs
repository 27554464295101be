/*
 * Collects this device's received JPEG files in name order. It either copies them to the
 * configured save folder or passes them in batches to the program at MiroviaUtility.LaunchPath
 * with the -r option, deleting each batch only after that program exits with 1. Execute returns
 * Cancel when the folder is missing or holds no matching file, and Success when every file is
 * handled. It returns Fail on the first rejected batch or on any exception, which is logged under
 * the device's logger name. Hidden suppresses every popup on all of these paths.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using LansaNo.Briterel.MiroviaCommon.Constants;
using LansaNo.Briterel.MiroviaCommon.Forms.Common;
using LansaNo.Briterel.MiroviaCommon.Model.Settings;
using LansaNo.Briterel.MiroviaCommon.Util;

namespace LansaNo.Briterel.MiroviaCommon.Controller.Daemon.Sub
{
    /// <summary>
    /// 受信した名刺画像を登録するコントローラです。
    /// 文書整理ソフトがインストールされていれば取り込ませて受信画像フォルダから取り除き、
    /// なければ画像一時保存先に保存します。
    /// </summary>
    public class RegistScannedImageController
    {
        /// <summary>
        /// 文書整理ソフトに一度に渡す画像の数です。
        /// </summary>
        private const int RegistCountAtOnce = 5;

        /// <summary>
        /// 画像を受信した本体の制御スレッドです。
        /// </summary>
        private readonly CaracalController caracalController;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="caracalController">画像を受信した本体の制御スレッド</param>
        public RegistScannedImageController(CaracalController caracalController)
        {
            this.caracalController = caracalController;
        }

        /// <summary>
        /// メッセージを表示しないかを設定します。
        /// </summary>
        public bool Hidden { get; set; }

        /// <summary>
        /// 受信画像フォルダにあるこの本体の画像を登録します。
        /// </summary>
        /// <returns>処理結果</returns>
        public ProcessResult Execute()
        {
            try
            {
                string folderPath = FileNameConstants.ReceiveImageFolderPath;
                if (!Directory.Exists(folderPath))
                {
                    return ProcessResult.Cancel;
                }
                // Matches names made of this device's serial number, an underscore and any suffix;
                // a serial ABC gives the pattern ABC_*.jpg. Sorting makes the batches follow
                // file-name order.
                var imagePathList = new List<string>(Directory.GetFiles(folderPath, caracalController.SerialNumber + "_*.jpg"));
                imagePathList.Sort();
                if (imagePathList.Count == 0)
                {
                    return ProcessResult.Cancel;
                }

                if (!MiroviaUtility.IsInstalled)
                {
                    if (!this.Hidden)
                    {
                        MessagePopup.InfoSaveToReceiveImageFolder(null);
                    }
                    string saveDirPath = CommonSettings.ImageSaveDirPath;
                    FileUtil.CreateDirectory(saveDirPath);
                    // In this branch the source files stay in the received folder, and a file of
                    // the same name already in the save folder is overwritten.
                    foreach (string imagePath in imagePathList)
                    {
                        File.Copy(imagePath, Path.Combine(saveDirPath, Path.GetFileName(imagePath)), true);
                    }
                    return ProcessResult.Success;
                }

                // Steps through the list five at a time. With 12 files the index is 0, 5 and 10,
                // and GetRange takes 5, 5 and then Min(5, 12 - 10) = 2 files.
                for (int index = 0; index < imagePathList.Count; index += RegistCountAtOnce)
                {
                    List<string> files = imagePathList.GetRange(index, Math.Min(RegistCountAtOnce, imagePathList.Count - index));
                    // Each path is wrapped in double quotes so paths containing spaces stay single
                    // arguments. Two files a.jpg and b.jpg give -r "a.jpg" "b.jpg".
                    string arguments = "-r \"" + string.Join("\" \"", files) + "\"";
                    using (Process process = Process.Start(MiroviaUtility.LaunchPath, arguments))
                    {
                        // Blocks until the program finishes, so batches are handed over strictly
                        // one at a time and ExitCode is valid when read.
                        process.WaitForExit();
                        // 文書整理ソフトは取り込みに成功すると 1 を返します。
                        if (process.ExitCode != 1)
                        {
                            if (!this.Hidden)
                            {
                                MessagePopup.WarnRegistMiroviaFailed(null);
                            }
                            // Returning here leaves the rejected batch and all later files in the
                            // folder, while earlier batches have already been deleted.
                            return ProcessResult.Fail;
                        }
                    }
                    // Deleting only after a successful exit code means files that were not
                    // imported remain in the received folder.
                    files.ForEach(File.Delete);
                }
                return ProcessResult.Success;
            }
            catch (Exception ex)
            {
                CaracalLogger.GetLogger(caracalController.CaracalIF.LoggerName).Error("受信画像の登録に失敗", ex);
                if (!this.Hidden)
                {
                    MessagePopup.ErrorRaiseException(null, ex);
                }
                return ProcessResult.Fail;
            }
        }
    }
}
