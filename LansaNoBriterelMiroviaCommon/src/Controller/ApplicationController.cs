/*
 * Runs the application-level flows of a WinForms client: it initializes and shuts down the shared
 * system database model, shows the version popup, and checks for software updates. The update
 * check asks the resident process over IPC for connected devices. It builds one VersionCheckData
 * row for the connector and one for each Caracal device, then shows a result popup: always in
 * manual mode, and in automatic mode only when some row is newer. If the user asks for a firmware
 * update in that popup, a background worker under a modal progress popup checks the device,
 * downloads and transfers the firmware, and polls for the new version; the whole check then runs
 * again. Failures go to the inherited OnException handler, or are only logged during the automatic
 * startup check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net;
using System.IO;

using LansaNo.Briterel.MiroviaCommon.Constants;
using LansaNo.Briterel.MiroviaCommon.Model;
using LansaNo.Briterel.MiroviaCommon.Model.Settings;
using LansaNo.Briterel.MiroviaCommon.Forms.Application;
using LansaNo.Briterel.MiroviaCommon.Forms.Common;
using LansaNo.Briterel.MiroviaCommon.Entity.Briterel;
using LansaNo.Briterel.MiroviaCommon.Entity.Caracal;
using LansaNo.Briterel.MiroviaCommon.Util;
using LansaNo.Briterel.MiroviaCommon.Model.Remoting;

namespace LansaNo.Briterel.MiroviaCommon.Controller
{
    /// <summary>
    /// アプリケーションの初期化・終了処理を行うコントローラクラス．
    /// </summary>
    public class ApplicationController : BaseController
    {
        /// <summary>
        /// コンストラクタ．
        /// </summary>
        /// <param name="owner">このフォームを親とするフォーム</param>
        public ApplicationController(IWin32Window owner) : base(owner) { }

        /// <summary>
        /// アプリケーションの初期化処理を行う．
        /// </summary>
        /// <param name="args">起動時パラメータ</param>
        /// <returns>処理結果</returns>
        public ProcessResult InitializeApplication(string[] args)
        {
            // Callers learn the outcome only from the returned value, because every exception is
            // reported through OnException and turned into Fail.
            try
            {
                SystemDatabaseModel databaseModel = SystemDatabaseModel.Instance;
                databaseModel.Initialize();

                return ProcessResult.Success;
            }
            catch (BriterelException fe) // DB関連例外の場合は新規作成の必要があるのでSystemDBエラーを投げる
            {
                // A generic DatabaseError is rewrapped as SystemDatabaseError, keeping the
                // original as the inner exception, so the handler can treat it as the system
                // database needing to be created; any other error code is passed on unchanged.
                if (fe.ErrorCode == BriterelErrorCode.DatabaseError)
                {
                    BriterelException systemDatabaseError = new BriterelException(BriterelErrorCode.SystemDatabaseError, fe.Message, fe);
                    OnException(systemDatabaseError);
                }
                else
                {
                    OnException(fe);
                }
                return ProcessResult.Fail;
            }
            catch (Exception e)
            {
                OnException(e);
                return ProcessResult.Fail;
            }
        }

        /// <summary>
        /// アプリケーションの終了処理を行う．
        /// </summary>
        /// <returns>処理結果</returns>
        public ProcessResult TerminateApplication()
        {
            try
            {
                // Shuts down the same singleton that InitializeApplication set up.
                SystemDatabaseModel.Instance.Terminate();

                return ProcessResult.Success;
            }
            catch (Exception e)
            {
                OnException(e);
                return ProcessResult.Fail;
            }
        }

        /// <summary>
        /// アプリケーションのバージョン情報を表示する．
        /// </summary>
        /// <returns>処理結果</returns>
        public ProcessResult AboutApplication()
        {
            try
            {
                // The dialog result is ignored; the using block disposes the popup once it closes.
                using (VersionInformationPopup popup = new VersionInformationPopup())
                {
                    popup.ShowDialog();
                }

                return ProcessResult.Success;
            }
            catch (Exception e)
            {
                OnException(e);
                return ProcessResult.Fail;
            }
        }

        /// <summary>
        /// ソフトウェアアップデートを確認する．
        /// </summary>
        /// <param name="versionCheckMode">チェック動作モード</param>
        /// <returns>処理結果</returns>
        public ProcessResult ConfirmSoftwareUpdate(VersionCheckMode versionCheckMode)
        {
            try
            {
                // None means "show again". The loop ends only on OK or Cancel, and ShowUpdatePopup
                // resets the result to None after a firmware update, so the device list and
                // version rows are rebuilt with the new firmware version.
                DialogResult popupResult = DialogResult.None;//戻ってきた結果
                while (popupResult != DialogResult.Cancel && popupResult != DialogResult.OK)
                {
                    // When no form of the application is active, the loop stops with Cancel if the
                    // owner is not a Form or has been disposed; an owner Form that is still live
                    // lets the check continue.
                    if (Form.ActiveForm == null)
                    {
                        // 自己がFormならFormからチェックして存在しなければ終了する
                        Form ownerForm = owner as Form;
                        if (ownerForm == null || ownerForm.IsDisposed)
                        {
                            return ProcessResult.Cancel;
                        }
                    }

                    List<VersionCheckData> versionCheckList = new List<VersionCheckData>();

                    List<DeviceManagementData> deviceInfoList;
                    try
                    {
                        // An IPC failure is not fatal: it is logged and treated as having no
                        // devices, so the connector row is still checked.
                        deviceInfoList = BriterelIpcClient.ListDevices();
                    }
                    catch (Exception ex)
                    {
                        Logger.Error("常駐問い合わせに失敗", ex);
                        deviceInfoList = new List<DeviceManagementData>();
                    }

                    // DNFconnectorの更新．
                    VersionCheckData versionCheckData;

                    // バージョンチェックModelの初期化
                    SoftwareUpdateModel swUpdateModel = new SoftwareUpdateModel();

                    //型番取得
                    versionCheckData = swUpdateModel.GetLatestVersionData(AppSettings.PartNumberDNFconnector);
                    // The lookup result carries Result, VersionName and Url; the display name and
                    // the installed version are filled in here.
                    versionCheckData.ProductName = AppSettings.ProductNameDNFconnector;
                    versionCheckData.CurrentVersion = VersionUtil.CurrentVersionR;//現バージョン

                    versionCheckList.Add(versionCheckData);

                    // Caracal DNX100の更新
                    foreach (DeviceManagementData deviceInfo in deviceInfoList)
                    {
                        // The raw id is cast to the enum and only Caracal entries get a row. The
                        // latest-version lookup is repeated for each Caracal device, so two
                        // connected units give two rows.
                        DeviceIds deviceId = (DeviceIds)deviceInfo.DeviceId;
                        if (deviceId == DeviceIds.Caracal)
                        {
                            versionCheckData = swUpdateModel.GetLatestVersionData(AppSettings.PartNumberCaracal);
                            versionCheckData.ProductName = AppSettings.ProductNameCaracal;
                            versionCheckData.CurrentVersion = deviceInfo.FirmwareVersion;
                            // Kept so the popup can hand back the exact device whose firmware
                            // should be updated.
                            versionCheckData.DeviceData = deviceInfo; //続きの処理で子画面でファームをアップデートする場合用

                            versionCheckList.Add(versionCheckData);
                        }
                    }

                    // Manual mode shows the popup whatever the lookup results are.
                    if (versionCheckMode == VersionCheckMode.Manual) // ユーザmaual依頼の場合
                    {
                        //バージョンチェック結果のを表示
                        popupResult = ShowUpdatePopup(versionCheckList);
                    }
                    else // ユーザmaual依頼以外(起動時自動)
                    {
                        // チェック結果を確認して，新しいバージョンがあればフォームを表示
                        popupResult = DialogResult.Cancel;
                        // Automatic mode starts from Cancel, so the loop exits after one pass
                        // unless a newer version is found. Rows whose Result is not the success
                        // value are skipped, and a negative Compare is taken to mean the installed
                        // version is older than VersionName.
                        foreach (VersionCheckData crntCheckData in versionCheckList)
                        {
                            if (crntCheckData.Result == AppSettings.VersionCheckResultSuccess)
                            {

                                if (VersionUtil.Compare(crntCheckData.CurrentVersion, crntCheckData.VersionName) < 0)
                                {
                                    // The whole list is shown, not only the row that triggered it;
                                    // break avoids showing the popup twice in one pass.
                                    popupResult = ShowUpdatePopup(versionCheckList);
                                    break;//新Version有り
                                }
                            }
                        }
                    }
                }
                // Success does not mean an update was applied, only that the loop ended with OK or
                // Cancel.
                return ProcessResult.Success;
            }
            catch (Exception e)
            {
                //起動時自動チェック失敗の場合はロギングだけして終了する
                if (versionCheckMode == VersionCheckMode.Auto)
                {
                    // During the startup check, failures are only logged, so no error dialog
                    // appears at launch.
                    Logger.Error("アップデート確認で例外発生", e);
                }
                else
                {
                    OnException(e);
                }
                return ProcessResult.Fail;
            }
        }



        /// <summary>
        /// アップデート確認ポップアップを表示する．
        /// </summary>
        /// <param name="versionCheckList">バージョン情報のリスト</param>
        /// <returns>ポップアップの結果</returns>
        private DialogResult ShowUpdatePopup(List<VersionCheckData> versionCheckList)
        {
            // Stays None only if the popup is never shown; otherwise it holds the ShowDialog
            // result unless a firmware update overrides it.
            DialogResult result = DialogResult.None;
            // バージョン情報をポップアップに表示する
            using (VersionCheckResultPopup popup = new VersionCheckResultPopup())
            {
                foreach (VersionCheckData versionCheckData in versionCheckList)
                {
                    popup.AddDisplayData(versionCheckData);
                }
                result = popup.ShowDialog();

                // The popup sets this flag when the user chose a firmware update. The update runs
                // synchronously in its own modal progress popup. Forcing the result to None makes
                // the caller's loop query and display again, and an exception from the update
                // propagates to ConfirmSoftwareUpdate's catch.
                if (popup.CaracalVersionup) // ファームアップデートを指示した
                {
                    popup.CaracalVersionup = false; // フラグ変数は初期化しておく
                    //Caracal DNX100のアップデートを行う
                    UpdateCaracalFirmware(popup.CaracalVersionupData);
                    // アップデートが終わったらバージョンチェック結果のの再表示を繰り返す
                    result = DialogResult.None;
                }

                //DNFconnectorは自動 or 要求へのチェックのタイミングの次回回しとするため、何も処理しない
            }
            return result;
        }
        /// <summary>
        /// Caracal DNX100のファームウェアをアップデートする．
        /// </summary>
        /// <param name="versionCheckData">バージョンチェック情報</param>
        public void UpdateCaracalFirmware(VersionCheckData versionCheckData)
        {
            // The handler and the object[] argument must be set before ShowDialog starts the
            // worker; the background method unpacks element 0. Marquee style is used because no
            // real percentage is reported.
            using (ProgressPopup popup = new ProgressPopup())
            {
                popup.SummaryMessage = "DNX100のファームウェアを更新中";
                popup.DetailMessage = "";
                popup.BackgroundWorker.DoWork += new DoWorkEventHandler(UpdateCaracalFirmwareInBackground);
                popup.Argument = new object[] { versionCheckData };
                popup.ProgressBarStyle = ProgressBarStyle.Marquee;
                popup.ShowDialog();

                // Only an exception thrown in the worker becomes an error here; steps that set
                // e.Cancel or simply return end without one, and any message they need is shown on
                // the UI thread.
                if (popup.Error != null)
                {
                    throw new Exception("アップデート失敗", popup.Error);
                }
            }
        }

        /// <summary>
        /// Caracal DNX100のファームウェアをアップデートするバックグラウンド処理．
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="e">パラメータ</param>
        private void UpdateCaracalFirmwareInBackground(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread, so every UI message goes through ownerForm.Invoke. The
            // same two-element messages array is updated and reported for each step.
            BackgroundWorker worker = sender as BackgroundWorker;
            object[] argument = e.Argument as object[];
            VersionCheckData versionCheckData = argument[0] as VersionCheckData;

            // アップデート対象のDNX100を取得する
            DeviceManagementData targetCaracalData = versionCheckData.DeviceData;
            CaracalDeviceController caracalDeviceController = new CaracalDeviceController(owner);
            Form ownerForm = owner as Form;

            // DNX100の状態を確認する
            string[] messages = { "DNX100のファームウェアを更新中．．．", "" };
            messages[1] = "DNX100の状態を確認しています";
            worker.ReportProgress(0, messages);

            CC14GetStatusResponseTelegram telegram = caracalDeviceController.GetStatusInformation(targetCaracalData);
            // A missing or unsuccessful status reply ends the update silently with Cancel.
            if (telegram == null || telegram.Result != (byte)CaracalResult.Success)
            {
                // リクエスト送信に失敗した
                e.Cancel = true;
                return;
            }
            if (worker.CancellationPending)
            {
                // 処理がキャンセルされた
                e.Cancel = true;
                return;
            }

            // When the device already holds a transfer image, a warning is shown on the UI thread
            // and the update is abandoned.
            if (telegram.HasTransferImage)
            {
                // DNX100内にファームウェアファイルが存在する場合は終了する
                ownerForm.Invoke(new MethodInvoker(WarnCaracalCannotUpdate));
                e.Cancel = true;
                return;
            }

            // ダウンロードURLからファームウェアをダウンロードしておく
            messages[1] = "最新版のファームウェアをダウンロードしています";
            worker.ReportProgress(0, messages);
            string fileName;
            // The file name is the last path segment of the URL, for example ".../fw/dnx100.bin"
            // gives "dnx100.bin", without any query string because AbsolutePath is used; a URL
            // ending in a slash or containing none gets a random name.
            if (!versionCheckData.Url.EndsWith("/") && versionCheckData.Url.Contains("/"))
            {
                fileName = new Uri(versionCheckData.Url).AbsolutePath;
                fileName = fileName.Substring(fileName.LastIndexOf('/') + 1);
            }
            else
            {
                fileName = Path.GetRandomFileName();
            }
            // A random subdirectory under the temp folder keeps downloads from colliding;
            // DownloadFirmware creates it.
            string dlPath = Path.Combine(Path.GetTempPath(),
                                         Path.GetRandomFileName(),
                                         fileName);
            DownloadFirmware(versionCheckData.Url, dlPath, worker);
            if (worker.CancellationPending)
            {
                // 処理がキャンセルされた
                e.Cancel = true;
                return;
            }

            ProcessResult result;
            try
            {
                messages[1] = "ファームウェアをDNX100に転送しています";
                worker.ReportProgress(int.MinValue, messages);
                result = caracalDeviceController.UpdateFirmware(targetCaracalData, dlPath);
                if (result != ProcessResult.Success)
                {
                    e.Cancel = true;
                    return;
                }
            }
            finally
            {
                // Runs whether or not the transfer succeeded. The file is deleted before its
                // directory because the non-recursive Directory.Delete needs an empty directory.
                File.Delete(dlPath);
                Directory.Delete(Path.GetDirectoryName(dlPath));
            }

            messages[1] = "DNX100を再起動しています";
            worker.ReportProgress(0, messages);

            // 3分待機してDNX100が起動したことを確認する
            DateTime now = DateTime.Now;
            // 再起動のため一覧から一度外れたかどうか
            bool restarted = false;
            // Polls every 500 ms for up to 180000 ms, which is three minutes or about 360 polls.
            while ((DateTime.Now - now).TotalMilliseconds < 180000)
            {
                System.Threading.Thread.Sleep(500);
                if (worker.CancellationPending)
                {
                    // 処理がキャンセルされた
                    return;
                }

                List<DeviceManagementData> deviceList = BriterelIpcClient.ListDevices();
                bool found = false;
                foreach (DeviceManagementData device in deviceList)
                {
                    // Matched by serial number, because the device drops out of the list and
                    // re-enumerates while restarting.
                    if (device.SerialNumber == targetCaracalData.SerialNumber)
                    {
                        // A reported version equal to the downloaded one counts as success, and
                        // the method returns after the completion message.
                        if (VersionUtil.Compare(device.FirmwareVersion, versionCheckData.VersionName) == 0)
                        {
                            // ファームウェアの更新に成功した
                            ownerForm.Invoke(new MethodInvoker(InfoCaracalUpdateFirmwareCompleted));
                            return;
                        }

                        // 対象のDNX100は見つかった
                        found = true;
                        break;
                    }
                }

                // restarted turns true after the first poll in which the device is missing. For
                // example: poll 1 finds the old version (found, not restarted), poll 2 misses it
                // (restarted), poll 3 finds the old version again, so the loop breaks to the
                // error. A device that never disappears keeps polling until the timeout.
                if (found && restarted)
                {
                    // 再起動後もファームウェアのバージョンを一致させられなかった
                    break;
                }
                restarted = restarted || !found;
            }

            // タイムアウトした場合もここでエラーを通知する
            ownerForm.Invoke(new MethodInvoker(ErrorCaracalUpdateFirmware));
        }


        /// <summary>
        /// These parameterless wrappers serve as MethodInvoker targets, so the worker thread can
        /// marshal message popups to the UI thread.
        /// </summary>
        private void InfoCaracalUpdateFirmwareCompleted()
        {
            MessagePopup.InfoCaracalUpdateFirmwareCompleted(owner);
        }

        private void ErrorCaracalUpdateFirmware()
        {
            MessagePopup.ErrorCaracalUpdateFirmware(owner, -1);
        }

        private void WarnCaracalCannotUpdate()
        {
            MessagePopup.WarnCaracalCannotUpdate(owner);
        }

        private void DownloadFirmware(string url, string savePath, BackgroundWorker backgroundWorker)
        {
            // The three-minute timeout covers waiting for the response, not the later stream
            // reads.
            WebRequest request = WebRequest.Create(url);
            request.Method = "GET";
            request.Timeout = 180000; // ３分

            WebResponse response = request.GetResponse();

            using (Stream stream = response.GetResponseStream())
            {
                using (BinaryReader reader = new BinaryReader(stream))
                {
                    string directoryPath = Path.GetDirectoryName(savePath);
                    if (!Directory.Exists(directoryPath))
                    {
                        Directory.CreateDirectory(directoryPath);
                    }
                    // A leftover file at the same path is removed, and FileMode.Create then writes
                    // a fresh one.
                    if (File.Exists(savePath))
                    {
                        File.Delete(savePath);
                    }
                    using (BinaryWriter writer = new BinaryWriter(new FileStream(savePath,
                                                                                 FileMode.Create,
                                                                                 FileAccess.Write,
                                                                                 FileShare.None)))
                    {
                        while (true)
                        {
                            // Cancellation is checked between chunks. The partial file is closed
                            // and deleted, delete errors are ignored, and the caller sees
                            // CancellationPending right after the return.
                            if (backgroundWorker.CancellationPending)
                            {
                                writer.Close();
                                try
                                {
                                    File.Delete(savePath);
                                }
                                catch { }
                                return;
                            }

                            // Reads in 1 MiB chunks and flushes each one; a zero-length read means
                            // the end of the stream.
                            byte[] bytes = reader.ReadBytes(1024 * 1024);
                            if (bytes.Length == 0)
                            {
                                break;
                            }

                            writer.Write(bytes);
                            writer.Flush();
                        }
                    }
                }
            }
        }
    }
}
