/*
 * Keeps track of connected devices for the resident process. One shared instance holds the device
 * list, a map of newly arrived devices still waiting for the desktop software to be launched, and
 * one controller per Caracal-type device keyed by serial number. Initialize must run first: it
 * starts the IPC server and the device monitor and subscribes to session and power events. Connect
 * and disconnect callbacks change this state under one shared lock. StartProcess launches the
 * software for pending arrivals only while the console is connected and unlocked and the machine
 * is not suspended.
 */
using System;
using System.Collections.Generic;
using LansaNo.Briterel.MiroviaCommon.Entity.Briterel;
using Microsoft.Win32;
using System.Threading;
using System.Security.Principal;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using LansaNo.Briterel.MiroviaCommon.Forms.Daemon;
using LansaNo.Briterel.MiroviaCommon.Model.Daemon;
using LansaNo.Briterel.MiroviaCommon.Model;
using LansaNo.Briterel.MiroviaCommon.Constants;
using LansaNo.Briterel.MiroviaCommon.Entity.Caracal;
using LansaNo.Briterel.MiroviaCommon.Util;
using System.Security.Cryptography;
using LansaNo.Briterel.MiroviaCommon.Model.Settings;
using LansaNo.Briterel.MiroviaCommon.Util.Daemon;

namespace LansaNo.Briterel.MiroviaCommon.Controller.Daemon
{
    /// <summary>
    /// 機器管理
    /// </summary>
    public class DeviceManager
    {

        // インスタンス
        private static DeviceManager instance = new DeviceManager();
        /// <summary>
        /// Created eagerly when the type is first used, so every caller shares one device list,
        /// both maps and the state flags.
        /// </summary>
        public static DeviceManager Instance
        {
            get { return instance; }
        }

        // ダミーフォーム
        private DummyForm form;
        public DummyForm Form
        {
            get { return form; }
        }

        /// <summary>
        /// Replaced by a new empty list in Initialize; DeviceList hands out this live list itself,
        /// not a copy, while ReloadDeviceList copies it under lockObject before working on it.
        /// </summary>
        List<DeviceManagementData> deviceList = new List<DeviceManagementData>();
        /// <summary>
        /// 機器リスト
        /// </summary>
        public List<DeviceManagementData> DeviceList
        {
            get { return deviceList; }
        }


        /// <summary>
        /// 機器リスト変更フラグ
        /// </summary>
        private bool deviceListChanged = false;
        /// <summary>
        /// Read-and-clear: the getter returns true once after a change and resets the flag, so a
        /// second read returns false until a connect or disconnect sets it again.
        /// </summary>
        public bool DeviceListChanged
        {
            get
            {
                if (deviceListChanged)
                {
                    deviceListChanged = false;
                    return true;
                }

                return false;
            }
            set
            {
                deviceListChanged = value;
            }
        }

        /// ###################################
        /// ##### セッション/電源変化フラグ　#####
        /// ###################################
        private bool sessionUnlocked = true;
        /// <summary>
        /// These three flags gate StartProcess. They start true, so launching is allowed until a
        /// lock, console-disconnect or suspend event clears one of them.
        /// </summary>
        private bool sessionConnected = true;
        private bool powerModeEnabled = true;

        /// <summary>
        /// One static lock guards the device list, both maps and the flags. OnDeviceConnected calls
        /// StartProcess while holding it, which works because a C# lock is re-entrant on the same
        /// thread.
        /// </summary>
        private static readonly object lockObject = new object();

        public void Initialize(DummyForm form)
        {
            // パラメータ保存
            this.form = form;

            deviceList = new List<DeviceManagementData>();



            // Model初期化
            DaemonIpcServer.Instance.Initialize();

            // セッション状態変化ハンドラ登録
            sessionEventHandler = new SessionSwitchEventHandler(OnSessionSwitched);
            // The delegates are kept in fields so Terminate can remove the same instances from the
            // static SystemEvents events. Without that, those events would keep calling into this
            // object after shutdown.
            SystemEvents.SessionSwitch += sessionEventHandler;

            // 電源状態変化ハンドラ登録
            powerModeEventHandler = new PowerModeChangedEventHandler(OnPowerModeChanged);
            SystemEvents.PowerModeChanged += powerModeEventHandler;

            CaracalDeviceMonitor.Instance.Initialize();

        }

        /// <summary>
        /// 終了処理
        /// </summary>
        public void Terminate()
        {
            // The IPC server and device monitor are stopped before the controllers.
            if (DaemonIpcServer.Instance != null)
                DaemonIpcServer.Instance.Terminate();

            if (CaracalDeviceMonitor.Instance != null)
                CaracalDeviceMonitor.Instance.Terminate();

            // Repeats until the controller map is empty, pausing 100 ms between passes. Terminate
            // never removes entries itself, so the loop ends only when Stop leads to their
            // removal.
            while (caracalControllerMap.Count > 0)
            {
                try
                {
                    // Copies the values first, under the lock, because Stop can lead to removal from
                    // the map while it is being enumerated.
                    List<CaracalController> controllerArray;
                    lock (lockObject)
                    {
                        controllerArray = new List<CaracalController>(caracalControllerMap.Values);
                    }

                    foreach (CaracalController controller in controllerArray)
                    {
                        controller.Stop();
                    }

                }
                catch
                {
                }
                Thread.Sleep(100);
            }


            // Unsubscribes only if a handler was registered, and nulls the field so a second
            // Terminate skips this step.
            if (sessionEventHandler != null)
            {
                SystemEvents.SessionSwitch -= sessionEventHandler;
                sessionEventHandler = null;
            }

            if (powerModeEventHandler != null)
            {
                SystemEvents.PowerModeChanged -= powerModeEventHandler;
                powerModeEventHandler = null;
            }

        }

        // 新規検知した端末リスト
        private Dictionary<string, DeviceManagementData> arrivalDeviceMap = new Dictionary<string, DeviceManagementData>();

        internal Dictionary<string, CaracalController> caracalControllerMap = new Dictionary<string, CaracalController>();

        /// <summary>
        /// セッション状態変化時処理
        /// </summary>
        private void OnSessionSwitched(object sender, SessionSwitchEventArgs e)
        {
            // Console connect/disconnect and lock/unlock are tracked separately, and each event
            // changes only its own flag. For example, unlocking while the console is disconnected
            // leaves sessionConnected false, so nothing starts.
            try
            {
                // セッション状態をログ
                Logger.Info("セッションの状態変化を検知。変化理由：" + e.Reason.ToString());

                // コンソールログオン
                if (e.Reason == SessionSwitchReason.ConsoleConnect)
                {
                    lock (lockObject)
                    {
                        sessionConnected = true;
                    }
                }
                // コンソールログオフ
                else if (e.Reason == SessionSwitchReason.ConsoleDisconnect)
                {
                    lock (lockObject)
                    {
                        sessionConnected = false;
                    }
                }

                // ロック解除
                if (e.Reason == SessionSwitchReason.SessionUnlock)
                {
                    lock (lockObject)
                    {
                        sessionUnlocked = true;
                    }
                }
                // ロック
                else if (e.Reason == SessionSwitchReason.SessionLock)
                {
                    lock (lockObject)
                    {
                        sessionUnlocked = false;
                    }
                }

                // ログオンまたはロック解除なら後処理開始
                if (sessionConnected && sessionUnlocked)
                {
                    // Runs for any switch reason while both flags are true, not only for connect
                    // or unlock; StartProcess re-checks all three flags, including power, under
                    // the lock.
                    StartProcess();
                }
            }
            catch (Exception ex)
            {
                Logger.Error("セッション状態変化時処理に失敗", ex);
            }

        }

        /// <summary>
        /// 電源状態変化時処理
        /// </summary>
        private void OnPowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            // Only Resume and Suspend change the power flag; any other mode is only logged.
            try
            {
                // デバイス検索状態をログ
                Logger.Info("電源状態の変更を検出。電源状態：" + e.Mode.ToString());

                // サスペンド解除
                if (e.Mode == PowerModes.Resume)
                {
                    lock (lockObject)
                    {
                        powerModeEnabled = true;
                    }

                    //　後処理開始
                    StartProcess();
                }
                // サスペンド
                else if (e.Mode == PowerModes.Suspend)
                {
                    lock (lockObject)
                    {
                        powerModeEnabled = false;
                    }
                }

            }
            catch (Exception ex)
            {
                Logger.Error("電源状態変化時処理に失敗", ex);
            }

        }

        /// <summary>
        /// デバイス接続時処理
        /// </summary>
        public void OnDeviceConnected(DeviceManagementData data)
        {
            // A serial already in the list has its entry replaced and returns early. It is not
            // re-queued as an arrival, gets no new controller and triggers no launch.
            lock (lockObject)
            {

                // 既にデバイスリストにあるか
                for (int i = 0; i < deviceList.Count; i++)
                {
                    DeviceManagementData d = deviceList[i];
                    if (d.SerialNumber == data.SerialNumber)
                    {
                        deviceList[i] = data;
                        return;
                    }
                }

                // カラカルIF
                deviceList.Add(data);
                deviceListChanged = true;
                    
                // 通知情報に追加
                string serialNo = data.SerialNumber;
                // A serial keeps at most one pending arrival; a repeat arrival before StartProcess
                // clears the map overwrites the earlier data.
                if (arrivalDeviceMap.ContainsKey(serialNo))
                {
                    arrivalDeviceMap[serialNo] = data;
                }
                else
                {
                    arrivalDeviceMap.Add(serialNo, data);
                }

                // カラカル用Controller開始
                if (data.DeviceId == (int)DeviceIds.Caracal
                    && !caracalControllerMap.ContainsKey(serialNo))
                {
                    // CaracalControllerを開始
                    BaseCaracalIF caracalIF = GetCaracalIF(serialNo);                        
                    // Keyed by serial, so at most one controller exists per device; it is put in
                    // the map before Start is called.
                    CaracalController controller = new CaracalController(caracalIF);
                    caracalControllerMap.Add(serialNo, controller);

                    controller.Start();
                }


                // 後処理
                StartProcess();
            }
        }

        /// <summary>
        /// デバイス切断時処理
        /// </summary>
        public void OnDeviceDisconnected(DeviceManagementData data)
        {
            // The controller is only removed from the map here; nothing in this method stops it.
            lock (lockObject)
            {
                // カラカル用Controller終了
                if (data.DeviceId == (int)DeviceIds.Caracal)
                {
                    string serialNo = data.SerialNumber;

                    if (caracalControllerMap.ContainsKey(serialNo))
                    {
                        caracalControllerMap.Remove(serialNo);
                    }
                }

                // 切断イベントでデバイスリストから削除する
                for (int i = 0; i < deviceList.Count; i++)
                {
                    DeviceManagementData d = deviceList[i];
                    if (d.SerialNumber == data.SerialNumber)
                    {
                        // Stepping the index back after RemoveAt makes the element shifted into
                        // slot i get checked too, so every entry with this serial is removed.
                        deviceList.RemoveAt(i);
                        i--;
                    }
                }

                // Dropping the pending arrival means a device unplugged before launching became
                // possible never starts the desktop software.
                arrivalDeviceMap.Remove(data.SerialNumber);
                // Set even when no entry matched the serial.
                deviceListChanged = true;
            }
        }

        /// <summary>
        /// 後処理開始
        /// </summary>
        private void StartProcess()
        {
            // When the application is not installed, pending arrivals are thrown away rather than
            // kept for later.
            lock (lockObject)
            {
                // アプリケーション未インストール
                if (!ApplicationInformation.IsApplicationInstalled)
                {
                    arrivalDeviceMap.Clear();
                    return;
                }

                // ロック解除、サスペンド解除なら後処理開始
                if (sessionUnlocked && sessionConnected && powerModeEnabled)
                {
                    // Each pending arrival gets one try: the map is cleared afterwards whether the
                    // launch succeeded, failed or was skipped. When the flags block launching, the
                    // map is kept for the next session or power event.
                    foreach (KeyValuePair<string, DeviceManagementData> pair in arrivalDeviceMap)
                    {

                        try
                        {
                            DeviceManagementData data = pair.Value;

                            // A DeviceId of -1 is logged as an unmanaged device and skipped.
                            if (data.DeviceId == -1)
                            {
                                Logger.Info("管理対象デバイスではない。[機器情報:" + data.ToString() + "]");
                                continue;
                            }

                            // A DNX100 with an IP address is skipped, so only the
                            // USB-attached kind launches the desktop software.
                            if (data.DeviceId == (int)DeviceIds.Caracal
                                && !String.IsNullOrEmpty(data.IpAddress))
                            {
                                continue;
                            }

                            // PCソフト起動処理
                            string parentDirectory = Path.GetDirectoryName(Application.ExecutablePath); // このアプリケーションのディレクトリを取得する
                            // The option is quoted so spaces survive; e.g. serial ABC gives the
                            // option "/serial:ABC" with quotes. As one command line, the path is
                            // quoted too.
                            string exeName = Path.Combine(parentDirectory, AppSettings.ApplicationExeFileName);
                            string exeOption = "\"/serial:" + data.SerialNumber + "\"";
                            Logger.Info("PCソフトを起動。コマンド：" + exeName + " " + exeOption);

                            // When the resident process is not running as the logged-in user, it
                            // first tries to launch under that user's account with one quoted
                            // command line. If that fails, it falls back to Process.Start under
                            // its own account.
                            if (!DaemonUtil.IsRunByLoginUser())
                            {
                                Logger.Info("常駐ソフトがログインユーザーによって起動されていません。");
                                Logger.Info("ログインユーザーアカウントでの起動を試行します。");
                                if (DaemonUtil.RunAsLoginUser("\"" + exeName + "\" " + exeOption))
                                {
                                    Logger.Info("ログインユーザーアカウントでの起動に成功しました。");
                                }
                                else
                                {
                                    Logger.Warn("ログインユーザーアカウントでの起動に失敗しました。");
                                    Logger.Info("常駐ソフトの起動アカウントでPCソフトを起動します。");
                                    Process.Start(exeName, exeOption);
                                }
                            }
                            else
                            {
                                Process.Start(exeName, exeOption);
                            }
                        }
                        catch (Exception e)
                        {
                            // An exception for one device is logged, and the loop goes on with the
                            // next.
                            Logger.Error("PCソフト起動処理で例外発生。処理は継続する。", e);
                        }
                    }

                    arrivalDeviceMap.Clear();

                }
                else
                {
                    // Pending arrivals stay in the map, so a later unlock, console connect or
                    // resume launches them.
                    Logger.Info("PCの状態により起動不可。 SessionConnected：" + sessionConnected + " SessionUnlocked：" + sessionUnlocked + " PowerModeEnabled：" + powerModeEnabled);
                }
            }
        }

        // セッション変化ハンドラ
        SessionSwitchEventHandler sessionEventHandler;

        // 電源変化ハンドラ
        PowerModeChangedEventHandler powerModeEventHandler;

        /// <summary>
        /// Hands the lookup to the device monitor; no lock is taken here.
        /// </summary>
        public BaseCaracalIF GetCaracalIF(string serialNumber)
        {
            return CaracalDeviceMonitor.Instance.GetCaracalIF(serialNumber);
        }

        /// <summary>
        /// Returns null when no controller is registered for the serial. The lookup runs under the
        /// lock, so it can be called alone or from inside other locked methods.
        /// </summary>
        public CaracalController GetCaracalController(string serialNumber)
        {
            lock (lockObject)
            {
                if (caracalControllerMap.ContainsKey(serialNumber))
                {
                    return caracalControllerMap[serialNumber];
                }
            }

            return null;
        }

        /// <summary>
        /// Only the copying of the list is done under the lock. The database and controller calls
        /// in the loop below run without holding lockObject.
        /// </summary>
        public void ReloadDeviceList()
        {
           

            // デバイスリストをコピーしてから操作ていく
            List<DeviceManagementData> deviceList = new List<DeviceManagementData>();
            lock (lockObject)
            {
                deviceList.AddRange(this.deviceList);
            }

            SystemDatabaseModel model = SystemDatabaseModel.Instance;

            for (int i = 0; i < deviceList.Count; i++)
            {
                DeviceManagementData data = deviceList[i];

                // プロパティ初期化
                DeviceManagementData managementData = model.GetDeviceManagement(data.SerialNumber);
                // With no database record, the entry is marked unregistered, its serial is used as
                // its name and its password is empty. Otherwise name and password come from the
                // record.
                if (managementData == null)
                {
                    data.Registerd = false;
                    data.DeviceName = data.SerialNumber;
                    data.Password = string.Empty;
                }
                else
                {
                    data.Registerd = true;
                    data.DeviceName = managementData.DeviceName;
                    data.Password = managementData.Password;
                }

                if (data.DeviceId == (int)DeviceIds.Caracal)
                {                    
                    // Takes the lock briefly to look the controller up; a device with no
                    // controller keeps its other fields as they are.
                    CaracalController controller = GetCaracalController(data.SerialNumber);
                    if (controller != null)
                    {
                        // Status is reloaded only for a connected interface. A failure is logged
                        // and leaves HasImportData unchanged.
                        if (controller.CaracalIF.Connected)
                        {
                            try
                            {
                                controller.ReloadStatus();

                                data.HasImportData = controller.HasTransferImage;
                            }
                            catch (Exception e)
                            {
                                Logger.Error("カラカル状態再読込失敗",e);
                            }
                        }

                        // The address is copied only for non-USB interfaces. This is the same
                        // property StartProcess checks to skip launching.
                        if(!controller.CaracalIF.IsUsb)
                        {
                            data.IpAddress = controller.CaracalIF.IpAddress;
                        }

                        // Authenticated is only ever set to true here, never cleared.
                        if (controller.Authenticated)
                        {
                            data.Authenticated = true;
                        }
                    }

                    
                    
                }
            }

            
        }
    }
}
