/*
 * Runs a polling loop for one caracal device. The loop authenticates the device, tracks its status
 * and pending-image flag, and fetches scanned name card images to disk. Under a lock on this
 * object, MainLoop reloads the management record by serial number and authenticates while the
 * status is Unknown or Denied. It then either takes one queued request or calls ReloadStatus,
 * which maps the status reply to a CaracalStatus and an error list. Image requests run through
 * getDataToolStripMenuItem_Click, whose popup worker runs the transfer under the same lock. The
 * tray menu's Enabled flag serves as a shared busy guard, and the loop ends on stop, disconnect or
 * a missing record.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LansaNo.Briterel.MiroviaCommon.Constants;
using LansaNo.Briterel.MiroviaCommon.Util;
using LansaNo.Briterel.MiroviaCommon.Constants.Caracal;
using LansaNo.Briterel.MiroviaCommon.Model.Daemon;
using LansaNo.Briterel.MiroviaCommon.Entity.Caracal;
using LansaNo.Briterel.MiroviaCommon.Entity.Briterel;
using LansaNo.Briterel.MiroviaCommon.Model.Settings;
using LansaNo.Briterel.MiroviaCommon.Forms.Daemon;
using LansaNo.Briterel.MiroviaCommon.Model;
using System.Drawing;
using LansaNo.Briterel.MiroviaCommon.Forms.Common;
using System.ComponentModel;
using LansaNo.Briterel.MiroviaCommon.Controller.Daemon.Sub;
using LansaNo.Briterel.MiroviaCommon.Windows.Forms;
using LansaNo.Briterel.MiroviaCommon.Forms.Device;
using System.IO;

namespace LansaNo.Briterel.MiroviaCommon.Controller.Daemon
{
    /// <summary>
    /// カラカル制御クラス
    /// </summary>
    public class CaracalController : BaseThread
    {

        private bool authenticated;
        /// <summary>
        /// 認証したか
        /// </summary>
        public bool Authenticated
        {
            get { return authenticated; }
            set
            {
                // Only a real transition raises the device list flag. MainLoop sets this value on
                // every pass, so a steady result causes no repeated refresh.
                if (authenticated != value)
                {
                    DeviceManager.Instance.DeviceListChanged = true;
                    authenticated = value;
                }
            }
        }

        /// <summary>
        /// Starts as Unknown and changes only through ChangeCaracalStatus. Unknown and Denied are
        /// the two values that make AuthAccessPass run again and that block image transfer.
        /// </summary>
        private CaracalStatus caracalStatus;
        /// <summary>
        /// カラカル状態
        /// </summary>
        public CaracalStatus CaracalStatus
        {
            get { return caracalStatus; }
        }

        /// <summary>
        /// Set once by the constructor. Every device request and the connection check go through
        /// it.
        /// </summary>
        private BaseCaracalIF caracalIF;
        /// <summary>
        /// カラカルの制御IF
        /// </summary>
        public BaseCaracalIF CaracalIF
        {
            get { return caracalIF; }
        }

        /// <summary>
        /// カラカルのシリアル番号
        /// </summary>
        public string SerialNumber
        {
            // Read from the interface on each call, so it is available before any management
            // record is loaded.
            get { return caracalIF.SerialNumber; }
        }

        /// <summary>
        /// Replaced on every MainLoop pass and null before the first one.
        /// </summary>
        private DeviceManagementData deviceData;

        /// <summary>
        /// カラカルの管理データ
        /// </summary>
        public DeviceManagementData DeviceData
        {
            get { return deviceData; }
        }

        private string deviceName;

        /// <summary>
        /// カラカルの名称
        /// </summary>
        public string DeviceName
        {
            get
            {
                // Example: no record loaded yet, or a record with an empty name, gives the serial
                // number instead.
                if (string.IsNullOrEmpty(deviceName))
                {
                    return SerialNumber;
                }
                return deviceName;
            }
        }

        /// <summary>
        /// 転送データのあるカラカルか？
        /// </summary>
        public bool HasTransferImage { get; set; }

        /// <summary>
        /// カラカル要求キュー
        /// </summary>
        private List<CaracalRequestCode> RequestQueue = new List<CaracalRequestCode>();

        /// <summary>
        /// 装置情報取得までのポーリング回数のカウントダウン値
        /// </summary>
        private int countDown = 10;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="caracalIF">カラカル制御IF</param>
        public CaracalController(BaseCaracalIF caracalIF)
        {
            // Starting from Unknown makes the first MainLoop pass run access pass authentication,
            // since AuthAccessPass only acts for Unknown or Denied.
            caracalStatus = CaracalStatus.Unknown;
            this.caracalIF = caracalIF;
        }

        /// <summary>
        /// メインループ処理
        /// </summary>
        protected override void MainLoop()
        {

            // ループ初回はsleepしない
            bool needSleep = true;

            // カラカルの接続状態を初期化
            Authenticated = false;

            // A Disconnect made anywhere in this class makes CheckContinue false, so polling ends
            // at the next check.
            while (CheckContinue())
            {

                // ポーリング間隔時間待ちする
                if (needSleep)
                {
                    // The first pass skips the wait so the device is checked straight after the
                    // loop starts.
                    needSleep = false;
                }
                else
                {
                    Sleep();
                }

                // Holds the request taken from the queue in this pass. It is handled only after
                // the lock below is released.
                CaracalRequestCode requestCode = CaracalRequestCode.None;
                // Locking this object serializes the poll with the access pass handler and the
                // image transfer worker, which lock the same object, so their device requests
                // never interleave.
                lock (this)
                {
                    try
                    {
                        // 管理データを取得
                        deviceData = GetDeviceManagementData();
                        // The record is reloaded on every pass, so a rename saved elsewhere shows
                        // up in DeviceName.
                        deviceName = deviceData != null ? deviceData.DeviceName : null;

                        // 管理データがない場合はこのカラカルを破棄する
                        if (deviceData == null)
                        {
                            DeviceManager.Instance.DeviceListChanged = true;
                            // The list flag is raised before leaving so the removal is picked up.
                            // Breaking rather than continuing reaches CleanUp, which disconnects
                            // the device.
                            break;
                        }

                        // アクセスパス
                        if (AuthAccessPass() == ProcessResult.Fail)
                        {
                            // 認証エラーの場合は後続処理をスキップ
                            Authenticated = false;
                            // Denied keeps AuthAccessPass running on later passes and shows the
                            // access pass menu item.
                            ChangeCaracalStatus(CaracalStatus.Denied);
                            // Skips the queue and status work. The next pass still waits in Sleep
                            // first.
                            continue;
                        }
                        // A Cancel result, returned when the status is already past Unknown and
                        // Denied, also reaches this line and counts as authenticated.
                        Authenticated = true;

                        // At most one request is taken per pass, oldest first. On that pass the
                        // status poll and the countdown are skipped.
                        if (RequestQueue.Count > 0)
                        {
                            // リクエストキューにある場合は処理を取出す
                            lock (RequestQueue)
                            {
                                requestCode = RequestQueue[0];
                                RequestQueue.RemoveAt(0);
                            }
                        }
                        else
                        {
                            // キューにない場合はカラカルの状態を確認する

                            ReloadStatus();

                            // カラカルに接続中の場合の処理
                            countDown--;
                            // The countdown only moves on passes without a queued request.
                            // Example: starting at 10, the device settings are read on the tenth
                            // such pass, and the counter goes back to 10.
                            if (countDown <= 0)
                            {
                                countDown = 10;

                                // 装置情報取得
                                if (caracalIF.Connected)
                                {
                                    // Only the device name from this reply is used. A null reply
                                    // or a non-success result leaves the stored record unchanged.
                                    CC10ChangeDeviceSettingsResponseTelegram response = caracalIF.GetDeviceSettings();
                                    if (response != null && response.Result == CaracalIFConstants.ResponseCodeSuccess)
                                    {
                                        // 管理名称が変更されている場合は更新
                                        if (deviceData.DeviceName != response.DeviceName)
                                        {
                                            // The name held by the device wins. It is written to
                                            // the in-memory record, saved through
                                            // SystemDatabaseModel, and the device list is told to
                                            // refresh.
                                            deviceData.DeviceName = response.DeviceName;
                                            SystemDatabaseModel.Instance.UpdateDeviceManagementData(deviceData);
                                            DeviceManager.Instance.DeviceListChanged = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // 例外が発生した場合はカラカルの状態はあいまい表示
                        ChangeCaracalStatus(CaracalStatus.Unknown);

                        // ログに記録する
                        CaracalLogger.GetLogger(caracalIF.LoggerName).Error("カラカル制御クラスで例外発生", ex);
                    }
                }

                // Requests are handled outside the lock. The string sender selects the image kind,
                // and the non-null EventArgs marks the run as visible, so messages are shown.
                if (requestCode == CaracalRequestCode.GetNameCardImage)
                {
                    getDataToolStripMenuItem_Click("GetNameCardImage", new EventArgs());
                }
                else if (requestCode == CaracalRequestCode.GetTemporaryImage)
                {
                    getDataToolStripMenuItem_Click("GetTemporaryImage", new EventArgs());
                }
            }

            // 制御ループを抜けたら停止処理
            CleanUp();
        }

        //===========================
        // スレッド外から要求・設定する要素
        //===========================

        /// <summary>
        /// カラカルの状態を再取得する
        /// アクセスパス認証は行わないので事前に認証すること
        /// </summary>
        public void ReloadStatus()
        {
            // Without a successful authentication the status request is not sent and nothing
            // changes.
            if (!Authenticated)
            {
                return;
            }

            // カラカル状態取得
            CC14GetStatusResponseTelegram response = GetStatus();
            // GetStatus gives null both for a missing reply and for any non-success result; for
            // the unconnected and unauthenticated codes it has already disconnected. In every such
            // case the status stays as it was.
            if (response == null)
            {
                // 通信エラーは握りつぶします
                return;
            }

            // The image flag is edge-triggered: OnDetectData runs only when the reported value
            // differs from the stored one.
            if (response.HasTransferImage)
            {
                // 未取得データあり
                if (!HasTransferImage)
                {
                    // 以前なしだった場合のみ通知
                    HasTransferImage = true;
                    OnDetectData(true);
                }
            }
            else
            {
                // 未取得データなし
                if (HasTransferImage)
                {
                    // 以前あったのがなくなった場合のみ通知
                    HasTransferImage = false;
                    OnDetectData(false);
                }
            }

            // エラー情報のリスト作成
            List<CaracalErrorData> errorList = CreateCaracalErrorList(response);
            // The status comes from GetTroubleDetailStatus, whose priority order differs from the
            // list order. Example: JamSizeError together with JamRemaining lists JamSizeError
            // first, but the status becomes JamRemaining.
            if (errorList.Count > 0)
            {
                // 状態変更
                ChangeCaracalStatus(GetTroubleDetailStatus(response));

                // 異常状態を通知
                OnTrouble(errorList);
            }
            else
            {
                // 異常解除通知
                OnTrouble(errorList);
                // The empty list above is still sent so the monitor can clear an earlier error.
                // Scanning takes precedence over pending data: a reply with both IsRunning and
                // HasTransferImage gives Scanning.
                if (response.IsRunning)
                {
                    // スキャン開始
                    ChangeCaracalStatus(CaracalStatus.Scanning);
                    OnRunning();
                }
                else if (response.HasTransferImage)
                {
                    // 未取得画像あり
                    ChangeCaracalStatus(CaracalStatus.HasData);
                }
                else
                {
                    // その他平常時
                    ChangeCaracalStatus(CaracalStatus.Normal);
                }
            }

        }

        /// <summary>
        /// 終了処理
        /// </summary>
        public override void Stop()
        {
            // CleanUp runs before the base stop, and any exception from it is swallowed so
            // stopping always proceeds. MainLoop also calls CleanUp on exit, so Disconnect can run
            // more than once.
            try
            {
                CleanUp();
            }
            catch
            {
                // 終了時なので握りつぶして終了
            }

            base.Stop();
        }


        /// <summary>
        /// 制御ループ中に停止要求があった場合の停止処理
        /// </summary>
        public override void Abort()
        {
            // Same order as Stop: disconnect first, ignore any exception, then abort through the
            // base class.
            try
            {
                CleanUp();
            }
            catch
            {
                // 終了時なので握りつぶして終了
            }

            base.Abort();
        }

        /// <summary>
        /// 制御部分終了処理（停止処理中にも走る）
        /// </summary>
        private void CleanUp()
        {
            // カラカルを切断して終了
            CaracalIF.Disconnect();
            
        }

        //===========================================================================

        /// <summary>
        /// カラカル状態を変更する
        /// </summary>
        /// <param name="caracalStatus">カラカル状態</param>
        /// <returns>状態が変更したか</returns>
        private bool ChangeCaracalStatus(CaracalStatus caracalStatus)
        {
            // Repeated polls with the same status return early, so DummyForm is only asked to
            // refresh on a real change.
            if (this.caracalStatus == caracalStatus)
            {
                return false;
            }

            this.caracalStatus = caracalStatus;
            DummyForm.Instance.ChangeCaracalStatus();

            return true;
        }


        /// <summary>
        /// ループ継続判定
        /// </summary>
        /// <returns>continueするならtrue</returns>
        private bool CheckContinue()
        {
            // running is the flag inherited from BaseThread.
            if (!running)
            {
                // スレッド停止
                return false;
            }

            // A disconnected interface also ends the loop. This is how timeouts and access pass
            // errors elsewhere in this class stop polling.
            if (!caracalIF.Connected)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// ポーリング間隔待ち
        /// </summary>
        private void Sleep()
        {

            int interval;
            // The interval is in seconds and depends on the link: the USB value or the TCP value
            // from AppSettings.
            if (caracalIF.IsUsb)
            {
                interval = AppSettings.CaracalControllerUsbIntervalSecond;
            }
            else
            {
                interval = AppSettings.CaracalControllerTcpIntervalSecond;
            }

            // The wait is cut into 100 ms steps so it can end early. Example: an interval of 3
            // gives 30 steps, and a request queued after 0.5 s ends the wait on the fifth step.
            for(int i = 0; i < interval * 10 && running; i++){
                System.Threading.Thread.Sleep(100);
                // Pumps pending window messages for this thread between steps.
                Application.DoEvents();

                if (!CheckContinue())
                {
                    return;
                }

                if (RequestQueue.Count > 0)
                {
                    return;
                }
            }
        }

        #region カラカル操作と制御

        /// <summary>
        /// カラカルの管理データを取得
        /// </summary>
        /// <returns>カラカルの管理データ</returns>
        public DeviceManagementData GetDeviceManagementData()
        {
            SystemDatabaseModel model = SystemDatabaseModel.Instance;
            // The lookup uses the interface serial number. MainLoop treats a null result as the
            // end of this controller.
            DeviceManagementData deviceManagement = model.GetDeviceManagement(caracalIF.SerialNumber);
            return deviceManagement;
        }

        /// <summary>
        /// カラカルのアクセスパスを認証する
        /// </summary>
        /// <returns>成功したらSUCCESS、失敗したらFAIL、処理不要でキャンセルしたらCANCEL</returns>
        private ProcessResult AuthAccessPass()
        {
            // Every status other than Unknown and Denied returns Cancel, which MainLoop treats as
            // already authenticated.
            if (caracalStatus != CaracalStatus.Unknown && caracalStatus != CaracalStatus.Denied)
            {
                // 既に接続済みなので何もしない
                return ProcessResult.Cancel;
            }

            // A new AuthAccessPassController is built on each attempt, and its Execute result is
            // passed through unchanged.
            AuthAccessPassController authController = new AuthAccessPassController(this);
            return authController.Execute();
        }

        /// <summary>
        /// カラカルのアクセスパスを変更する
        /// </summary>
        /// <returns>成功したらSUCCESS、失敗したらFAIL、処理不要でキャンセルしたらCANCEL</returns>
        private ProcessResult ChangeAccessPass()
        {
            // Same gate as AuthAccessPass: the change dialog only runs while the status is Unknown
            // or Denied.
            if (caracalStatus != CaracalStatus.Unknown && caracalStatus != CaracalStatus.Denied)
            {
                // 既にセット済みなので処理不要
                return ProcessResult.Cancel;
            }

            ChangeAccessPassController changeAccessPassController = new ChangeAccessPassController(this);
            return changeAccessPassController.Execute();
        }


        /// <summary>
        /// カラカル状態を取得する
        /// カラカルの状態、エラー要因、データ有無を取得する
        /// </summary>
        /// <returns>カラカル状態応答電文</returns>
        public CC14GetStatusResponseTelegram GetStatus()
        {
            CC14GetStatusResponseTelegram response = caracalIF.GetStatus();
            // Only a success reply is returned. Every other outcome, a missing reply included,
            // gives null.
            if (response != null && response.Result == CaracalIFConstants.ResponseCodeSuccess)
            {
                // OK
                return response;
            }

            if (response != null)
            {
                // These two codes drop the link, which ends MainLoop through CheckContinue. Other
                // error codes keep the connection.
                if (response.Result == CaracalIFConstants.ResponseCodeUnconnectedError || response.Result == CaracalIFConstants.ResponseCodeUnauthenticatedError)
                {
                    // アクセスパスエラーなら切断する。
                    caracalIF.Disconnect();
                    return null;
                }
            }

            return null;
        }

        /// <summary>
        /// カラカルのトラブルの詳細状態を取得する
        /// </summary>
        /// <param name="response"><b>カラカル状態取得応答電文</b></param>
        /// <returns>エラー詳細がある場合は該当するエラー状態（該当なしはUnknown）、その他はNormal</returns>
        private CaracalStatus GetTroubleDetailStatus(CC14GetStatusResponseTelegram response)
        {
            // The checks run in a fixed order and the first set flag wins. With HasErrorDetail set
            // but none of these flags, the result is Unknown; without HasErrorDetail it is Normal.
            if (response.HasErrorDetail)
            {
                if (response.ErrorOpenedCover)
                {
                    return CaracalStatus.ErrorOpenedCover;
                }
                else if (response.JamMissFeed)
                {
                    return CaracalStatus.JamMissFeed;
                }
                else if (response.JamRemaining)
                {
                    return CaracalStatus.JamRemaining;
                }
                else if (response.JamSizeError)
                {
                    return CaracalStatus.JamSizeError;
                }
                else if (response.ErrorAgc)
                {
                    return CaracalStatus.ErrorAgc;
                }
                else if (response.ErrorFullStrageNameCard)
                {
                    return CaracalStatus.ErrorFullStrageNameCard;
                }
                else if (response.ErrorNothingSavedStrage)
                {
                    return CaracalStatus.ErrorNothingSavedStrage;
                }
                else if (response.ErrorFullRomCapacity)
                {
                    return CaracalStatus.ErrorFullRomCapacity;
                }
                return CaracalStatus.Unknown;
            }

            return CaracalStatus.Normal;
        }

        /// <summary>
        /// カラカルの障害を通知をする
        /// </summary>
        /// <param name="errorList">障害のリスト</param>
        private void OnTrouble(List<CaracalErrorData> errorList)
        {
            // The monitor receives the interface and the full list on every status poll, empty
            // lists included.
            CaracalDeviceMonitor.Instance.OnErrorStateChanged(caracalIF, errorList);
        }

        /// <summary>
        /// カラカルの障害リストを作成する
        /// </summary>
        /// <param name="telegram">カラカル状態取得応答電文</param>
        /// <returns>障害リスト</returns>
        private List<CaracalErrorData> CreateCaracalErrorList(CC14GetStatusResponseTelegram telegram)
        {
            // One entry per set flag, in a fixed order, so several errors at once give several
            // entries. No flags gives an empty list, which ReloadStatus treats as no trouble.
            List<CaracalErrorData> list = new List<CaracalErrorData>();

            if (telegram.ErrorOpenedCover)
            {
                list.Add(new CaracalErrorData(CaracalStatus.ErrorOpenedCover));
            }
            if (telegram.JamMissFeed)
            {
                list.Add(new CaracalErrorData(CaracalStatus.JamMissFeed));
            }
            if (telegram.JamSizeError)
            {
                list.Add(new CaracalErrorData(CaracalStatus.JamSizeError));
            }
            if (telegram.JamRemaining)
            {
                list.Add(new CaracalErrorData(CaracalStatus.JamRemaining));
            }
            if (telegram.ErrorAgc)
            {
                list.Add(new CaracalErrorData(CaracalStatus.ErrorAgc));
            }
            if (telegram.ErrorFullStrageNameCard)
            {
                list.Add(new CaracalErrorData(CaracalStatus.ErrorFullStrageNameCard));
            }
            if (telegram.ErrorNothingSavedStrage)
            {
                list.Add(new CaracalErrorData(CaracalStatus.ErrorNothingSavedStrage));
            }
            if (telegram.ErrorFullRomCapacity)
            {
                list.Add(new CaracalErrorData(CaracalStatus.ErrorFullRomCapacity));
            }

            return list;
        }

        /// <summary>
        /// カラカルが読み取り中である
        /// </summary>
        private void OnRunning()
        {
            // 読み取り中は何もしない
        }

        /// <summary>
        /// スキャン終了通知を受信した時の処理
        /// </summary>
        /// <param name="scannedCount">スキャン枚数</param>
        /// <param name="hidden">背景なしフラグ</param>
        public void OnReceiveNameCardScanEndNotification(int scannedCount, bool hidden)
        {
            // スキャン０枚の場合はスキップする
            if (scannedCount <= 0)
            {
                return;
            }

            // A new RegistScannedImageController is made per notification, with the hidden flag
            // set before Execute runs.
            new RegistScannedImageController(this) { Hidden = hidden }.Execute();
        }



        /// <summary>
        /// 未送信画像ありの時のイベント処理
        /// </summary>
        /// <param name="existsData">未送信画像データ検知有無</param>
        private void OnDetectData(bool existsData)
        {
            // Both a newly set and a newly cleared image flag only raise the device list flag.
            DeviceManager.Instance.DeviceListChanged = true;
        }

        /// <summary>
        /// 取得処理の開始
        /// </summary>
        private void BeginGetData()
        {
            try
            {
                // A string sender selects normal images and skips the confirmation prompt. The
                // null EventArgs marks the run as hidden, so transfer messages are not shown.
                getDataToolStripMenuItem_Click("GetNameCardImage", null);
            }
            catch (Exception e)
            {
                MessagePopup.ErrorRaiseException(null, e);
            }
        }

        /// <summary>
        /// アクセスパスの入力メニュー処理
        /// </summary>
        /// <param name="sender">送信者オブジェクト（ToolsStripMenuItem）</param>
        /// <param name="e">EventArgsオブジェクト</param>
        internal void inputAccessPassToolStripMenuItem_Click(object sender, EventArgs e)
        {

            try
            {
                // Disabling the tray menu makes getDataToolStripMenuItem_Click drop its calls
                // until the finally block re-enables the menu.
                DummyForm.Instance.contextMenuStrip.Enabled = false;
                // Taking the controller lock waits for any running poll or image transfer before
                // the access pass dialog opens.
                lock (this)
                {
                    // A return here still runs the finally block. After a successful change the
                    // status is reset to Unknown, so the next MainLoop pass authenticates again
                    // with the new access pass.
                    if (!CheckContinue())
                    {
                        return;
                    }

                    // 入力ダイアログを開いて入力してもらう
                    if (ChangeAccessPass() == ProcessResult.Success)
                    {
                        // 新しいアクセスパスで接続されたので再監視のため切断する
                        ChangeCaracalStatus(CaracalStatus.Unknown);
                    }
                }

            }
            catch (Exception ex)
            {
                CaracalLogger.GetLogger(caracalIF.LoggerName).Error("例外発生", ex);
                MessagePopup.ErrorRaiseException(null, ex);
            }
            finally
            {
                DummyForm.Instance.contextMenuStrip.Enabled = true;
            }
        }


        /// <summary>
        /// 未取得画像取得メニュー処理
        /// </summary>
        /// <param name="sender">送信者オブジェクト（ToolsStripMenuItem）</param>
        /// <param name="e">EventArgsオブジェクト</param>
        internal void getDataToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // When called from another thread, the call is reposted to the form's thread with
            // BeginInvoke and returns at once. All the work below therefore runs on the UI thread.
            if (DummyForm.Instance.InvokeRequired)
            {
                // invokerequiredの場合は１回呼び出してそこから戻る
                DummyForm.Instance.BeginInvoke(new EventHandler(getDataToolStripMenuItem_Click), new Object[] { sender, e });
                return;
            }

            // A disabled menu means another handler is running. This check is outside the try, so
            // a dropped call resets nothing.
            if(!DummyForm.Instance.contextMenuStrip.Enabled)
            {
                return;
            }

            try
            {
                DummyForm.Instance.contextMenuStrip.Enabled = false;

                //==============================================================

                //Navigate画像取得ボタンならタグなし
                object tagValue = null;
                // A menu item's Tag is cleared after reading, so the next click from that item
                // sees null. Any other sender, such as the string MainLoop passes, is used as the
                // tag itself.
                if (sender is ToolStripMenuItem)
                {
                    ToolStripMenuItem mi = sender as ToolStripMenuItem;
                    tagValue = mi.Tag;
                    mi.Tag = null;
                }
                else
                {
                    tagValue = sender;
                }

                // A null tag or the GetNameCardImage text selects normal images; any other value
                // selects temporary images. Setting processingCode stops AddCaracalRequest from
                // queuing the same kind while it runs.
                if (tagValue == null || tagValue.ToString() == "GetNameCardImage")
                {
                    processingCode = CaracalRequestCode.GetNameCardImage;
                }
                else
                {
                    processingCode = CaracalRequestCode.GetTemporaryImage;
                }

                // The early returns below still run the finally block, but they leave the method,
                // so the status reload after it is skipped.
                if (!CheckContinue())
                {
                    return;
                }


                // No transfer is attempted while access pass authentication has not succeeded.
                if (CaracalStatus == CaracalStatus.Unknown || CaracalStatus == CaracalStatus.Denied)
                {
                    // アクセスパス認証エラーの場合は取得できない
                    return;
                }

                SDialogResult dr;
                // The confirmation is only asked when there is no tag. Any answer other than OK
                // cancels.
                if(tagValue == null)
                {
                    dr = DaemonMessagePopup.QuestionConfirmImportImage();
                    if (dr != SDialogResult.OK)
                    {
                        return;
                    }
                }

                // スキャン処理画面を表示
                int scannedCount;
                // ShowDialog blocks here while the popup's background worker runs the transfer.
                // scanningPopupBackgroundWorker_DoWork expects the popup and the tag value as the
                // two entries of its argument array.
                using (ScanningPopup popup = new ScanningPopup())
                {
                    popup.ScannedCount = 0;
                    popup.DisplayMessage = "画像データを取得しています";
                    popup.NotifyIcon = DummyForm.Instance.notifyIcon;
                    popup.backgroundWorker.DoWork += new DoWorkEventHandler(scanningPopupBackgroundWorker_DoWork);
                    popup.TagValue = tagValue;
                    // A null EventArgs marks the run as hidden, which suppresses the worker's
                    // message popups.
                    popup.Hidden = e == null;
                    popup.ShowDialog();

                    // A failure recorded by the popup is rethrown wrapped, so the catch below logs
                    // and shows it and the end notification is skipped.
                    if (popup.Error != null)
                    {
                        throw new Exception("", popup.Error);
                    }

                    // Read after the dialog closes. A count of zero skips registration in
                    // OnReceiveNameCardScanEndNotification.
                    scannedCount = popup.ScannedCount;
                }

                // 画像取得終了の通知を送信する
                OnReceiveNameCardScanEndNotification(scannedCount, e == null);
            }
            catch (Exception ex)
            {
                CaracalLogger.GetLogger(caracalIF.LoggerName).Error("未取得画像取得処理で例外発生", ex);
                MessagePopup.ErrorRaiseException(null, ex);
            }
            finally
            {
                // Clearing processingCode lets AddCaracalRequest queue this kind again.
                processingCode = CaracalRequestCode.None;
                DummyForm.Instance.contextMenuStrip.Enabled = true;
            }

            try
            {
                // 状態を再取得する
                if (caracalIF.Connected)
                {
                    // Polling right after the transfer updates the data flag and the status
                    // without waiting for the next MainLoop pass.
                    ReloadStatus();
                }

                DeviceManager.Instance.DeviceListChanged = true;
            }
            catch (Exception ex)
            {
                CaracalLogger.GetLogger(caracalIF.LoggerName).Error("未取得画像取得処理で例外発生", ex);
                MessagePopup.ErrorRaiseException(null, ex);
            }

        }

        /// <summary>
        /// 未送信画像取得でスキャン中に処理する内容
        /// </summary>
        /// <param name="sender">送信者オブジェクト</param>
        /// <param name="e">EventArgsオブジェクト（ScanningPopup）</param>
        private void scanningPopupBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // If the argument is not an object array with the popup first and the tag value
            // second, the lookups below fail.
            BackgroundWorker worker = sender as BackgroundWorker;
            object[] args = e.Argument as object[];
            ScanningPopup scanningPopup = args[0] as ScanningPopup;
            object tagValue = args[1];

            // The whole transfer holds the controller lock, so MainLoop's next poll and the access
            // pass handler wait until it ends.
            lock (this)
            {
                // transferCount is the index of the next temporary image; a value of 1 means
                // nothing has been fetched yet. busyCount counts busy or invalid-format replies
                // over the whole transfer and is not reset between cards.
                int transferCount = 1;
                int busyCount = 0;

                while (true)
                {
                    // Cancellation is checked once per iteration, before each status request.
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    CC14GetStatusResponseTelegram statusResponse = caracalIF.GetStatus();
                    // A missing status reply disconnects the device, which also ends MainLoop, and
                    // ends the transfer without raising an error.
                    if (statusResponse == null)
                    {
                        // 応答なし
                        CaracalLogger.GetLogger(caracalIF.LoggerName).Error("状態要求タイムアウト");
                        if (!scanningPopup.Hidden)
                        {
                            DaemonMessagePopup.ErrorCaracalRequestTimeout();
                        }
                        caracalIF.Disconnect();
                        return;
                    }

                    // A non-success status ends the transfer but keeps the connection.
                    if (statusResponse.Result != CaracalIFConstants.ResponseCodeSuccess)
                    {
                        // エラー
                        CaracalLogger.GetLogger(caracalIF.LoggerName).Warn(string.Format("カラカル応答が不正です。({0})", statusResponse.Result));
                        if (!scanningPopup.Hidden)
                        {
                            MessagePopup.ErrorCaracalReturnCode(null, statusResponse.Result, "13");
                        }
                        return;
                    }

                    // Normal mode keeps fetching while the device reports pending images. With
                    // none pending, it waits in 1 s steps while a scan is running and otherwise
                    // stops; the zero message only appears when the very first check finds
                    // nothing.
                    if ((tagValue == null || tagValue.ToString() == "GetNameCardImage") && !statusResponse.HasTransferImage)
                    {
                        if (statusResponse.IsRunning)
                        {
                            // スキャン中
                            System.Threading.Thread.Sleep(1000);
                            continue;
                        }
                        if (transferCount == 1 && !scanningPopup.Hidden)
                        {
                            DaemonMessagePopup.InfoScannedImageCountZero();
                        }
                        break;
                    }

                    // Temporary mode walks saved images by index. Example: with ImageCount 3,
                    // indexes 1, 2 and 3 are fetched, and at transferCount 4 the loop ends.
                    if (tagValue != null && tagValue.ToString() == "GetTemporaryImage" && (!statusResponse.HasSaveImage || transferCount > statusResponse.ImageCount))
                    {
                        if (transferCount == 1 && !scanningPopup.Hidden)
                        {
                            DaemonMessagePopup.InfoTemporaryImageCountZero();
                        }
                        break;
                    }

                    CC18GetNameCardImageResponseTelegram imageResponse = null;

                    if (tagValue == null || tagValue.ToString() == "GetNameCardImage")
                    {
                        // Normal images are always requested with index 0; temporary images pass
                        // the running index.
                        imageResponse = caracalIF.GetNameCardImage(CaracalIFConstants.GetNameCardNormal, 0);
                    }
                    else
                    {
                        imageResponse = caracalIF.GetNameCardImage(CaracalIFConstants.GetNameCardTemporary, transferCount);
                    }

                    // Handled like a missing status reply: log, optional message, disconnect, end.
                    if (imageResponse == null)
                    {
                        CaracalLogger.GetLogger(caracalIF.LoggerName).Error("名刺画像取得要求タイムアウト");
                        if (!scanningPopup.Hidden)
                        {
                            DaemonMessagePopup.ErrorCaracalRequestTimeout();
                        }
                        caracalIF.Disconnect();
                        return;
                    }
                    else if (imageResponse.ResponseCode == CaracalIFConstants.ResponseCodeInvalidImageFormatError || imageResponse.ResponseCode == CaracalIFConstants.ResponseCodeBusy)
                    {
                        // Busy and invalid-format replies are retried after 1 s without advancing
                        // the index. Example: the fifth such reply in one transfer is not retried;
                        // it reaches the non-success check below and ends the transfer.
                        busyCount++;
                        if (busyCount < 5)
                        {
                            System.Threading.Thread.Sleep(1000);
                            continue;
                        }
                    }
                    // Advanced after the retry check, so a retried index is requested again, and
                    // before the success check.
                    transferCount++;

                    if (imageResponse.ResponseCode != CaracalIFConstants.ResponseCodeSuccess)
                    {
                        // エラー
                        CaracalLogger.GetLogger(caracalIF.LoggerName).Warn(string.Format("カラカル応答が不正です。({0})", imageResponse.ResponseCode));
                        if (!scanningPopup.Hidden)
                        {
                            MessagePopup.ErrorCaracalReturnCode(null, imageResponse.ResponseCode, "17");
                        }
                        return;
                    }
                    // Only a fetched image is counted, not a retry or a failed fetch. The caller
                    // passes this count to OnReceiveNameCardScanEndNotification.
                    scanningPopup.ScannedCount++;

                    // Both file names are built from the serial number and the reply's DateTime.
                    // The folder is created if it is missing.
                    string imageFolderPath = FileNameConstants.ReceiveImageFolderPath;
                    string frontImagePath = FileNameConstants.CreateReceiveFrontImageFilePath(SerialNumber, imageResponse.DateTime, imageFolderPath);
                    string backImagePath = FileNameConstants.CreateReceiveBackImageFilePath(SerialNumber, imageResponse.DateTime, imageFolderPath);
                    if (!Directory.Exists(imageFolderPath))
                    {
                        FileUtil.CreateDirectory(imageFolderPath);
                    }

                    Exception saveError = null;
                    try
                    {
                        using (Image img = ImageUtility.FromBinaryNoRotate(imageResponse.FrontImageData))
                        {
                            // The front and back are rotated in opposite directions (90 and 270
                            // degrees) before writing. Each side has its own try, so a corrupt
                            // front image is logged and the back is still written; then the
                            // transfer stops with the error, since the card is gone from the
                            // device.
                            img.RotateFlip(RotateFlipType.Rotate90FlipNone);
                            File.WriteAllBytes(frontImagePath, ImageUtility.ToBinary(img));
                        }
                    }
                    catch (Exception ex)
                    {
                        CaracalLogger.GetLogger(caracalIF.LoggerName).Error("表面画像データ不正", ex);
                        saveError = ex;
                    }

                    try
                    {
                        using (Image img = ImageUtility.FromBinaryNoRotate(imageResponse.BackImageData))
                        {
                            img.RotateFlip(RotateFlipType.Rotate270FlipNone);
                            File.WriteAllBytes(backImagePath, ImageUtility.ToBinary(img));
                        }
                    }
                    catch (Exception ex)
                    {
                        CaracalLogger.GetLogger(caracalIF.LoggerName).Error("裏面画像データ不正", ex);
                        saveError = ex;
                    }
                    // Both sides have been attempted by this point. The exception leaves the lock
                    // and ends the worker.
                    if (saveError != null)
                    {
                        throw new Exception("名刺画像の保存に失敗", saveError);
                    }
                }
            }
        }

        #endregion

        #region コンテキストメニュースタック

        /// <summary>
        /// デバイス状態要求（詳細）のメニュー処理
        /// </summary>
        /// <param name="sender">送信者オブジェクト（ToolsStripMenuItem）</param>
        /// <param name="e">EventArgsオブジェクト</param>
        internal void propertyToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // The menu is disabled here, before the try; the finally block re-enables it.
            DummyForm.Instance.contextMenuStrip.Enabled = false;
            try
            {
                if (!CheckContinue())
                {
                    return;
                }

                // With no record loaded yet, no dialog is shown.
                DeviceManagementData dmData = deviceData;
                if (dmData == null)
                {
                    return;
                }

                // The live connection, authentication and firmware values are written into the
                // shared record so the popup shows them. MainLoop replaces this record on its next
                // pass.
                dmData.Connected = true;
                dmData.Authenticated = this.Authenticated;
                dmData.FirmwareVersion = CaracalIF.FwVersion.ToString(4);

                using (CaracalPropertyPopup popup = new CaracalPropertyPopup(deviceData))
                {
                    // The menu is re-enabled before the modal dialog opens, so it stays usable
                    // while the properties are shown.
                    DummyForm.Instance.contextMenuStrip.Enabled = true;
                    if (popup.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // Only an OK result flags the device list for refresh.
                        DeviceManager.Instance.DeviceListChanged = true;
                    }
                }
            }
            catch (Exception ex)
            {
                CaracalLogger.GetLogger(caracalIF.LoggerName).Error("例外発生", ex);
                MessagePopup.ErrorRaiseException(null, ex);
            }
            finally
            {
                DummyForm.Instance.contextMenuStrip.Enabled = true;
            }
        }

        /// <summary>
        /// メニュー表示イベント（ステータスによる表示切替え）
        /// </summary>
        /// <param name="sender">送信者オブジェクト（ContextMenutripの持ち主のToolsStripMenuItem）</param>
        /// <param name="e">EventArgsオブジェクト</param>
        internal void caracalNotifyIconContextMenuStrip_Opening(object sender, EventArgs e)
        {
            try
            {
                // The first three drop-down items are taken by position as access pass input,
                // image fetch and properties, so their order must not change.
                ToolStripMenuItem mi = sender as ToolStripMenuItem;
                ToolStripMenuItem inputAccessPassMenuItem = mi.DropDownItems[0] as ToolStripMenuItem; //アクセスパスの入力
                ToolStripMenuItem getDataMenuItem = mi.DropDownItems[1] as ToolStripMenuItem; //未送信画像取得
                ToolStripMenuItem propertyMenuItem = mi.DropDownItems[2] as ToolStripMenuItem; //プロパティ

                // Properties is always visible. Access pass input shows only for Denied, image
                // fetch only for HasData, and every other status hides both.
                switch (caracalStatus)
                {
                    case CaracalStatus.Normal:
                        inputAccessPassMenuItem.Visible = false;
                        getDataMenuItem.Visible = false;
                        propertyMenuItem.Visible = true;
                        break;
                    case CaracalStatus.HasData:
                        inputAccessPassMenuItem.Visible = false;
                        getDataMenuItem.Visible = true;
                        propertyMenuItem.Visible = true;
                        break;
                    case CaracalStatus.Denied:
                        inputAccessPassMenuItem.Visible = true;
                        getDataMenuItem.Visible = false;
                        propertyMenuItem.Visible = true;
                        break;
                    default:
                        inputAccessPassMenuItem.Visible = false;
                        getDataMenuItem.Visible = false;
                        propertyMenuItem.Visible = true;
                        break;
                }

                // A pending image flag shows the fetch item whatever the status, for example while
                // Scanning.
                if (HasTransferImage)
                {
                    getDataMenuItem.Visible = true;
                }
            }
            catch (Exception ex)
            {
                CaracalLogger.GetLogger(caracalIF.LoggerName).Error("例外発生", ex);
                MessagePopup.ErrorRaiseException(null, ex);
            }
        }

        #endregion

        #region 外部から利用できるようにする処理
        /// <summary>
        /// リクエストコードに値を追加する
        /// </summary>
        /// <param name="requestCode">カラカルの処理</param>
        public void AddCaracalRequest(CaracalRequestCode requestCode)
        {
            // This locks the list, as MainLoop does when it dequeues; only MainLoop removes
            // entries, so its count check outside the lock stays true.
            lock (RequestQueue)
            {
                // A code that is already queued, or that getDataToolStripMenuItem_Click is running
                // now, is dropped, so repeated requests collapse into one.
                if(!RequestQueue.Contains(requestCode) && requestCode != processingCode)
                {
                    RequestQueue.Add(requestCode);
                }
            }
        }

        /// <summary>
        /// 現在処理しているリクエストコード
        /// </summary>
        private CaracalRequestCode processingCode;

        #endregion

        #region ダミー

        private delegate CaracalStatusMonitor CreateCaracalStatusMonitorDelegate();
        private delegate ScanningPopup CreateScanningPopupDelegate();
        #endregion

    }
}
