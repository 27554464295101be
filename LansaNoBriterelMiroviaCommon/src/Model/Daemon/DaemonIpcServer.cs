/*
 * Serves the daemon's side of the inter-process interface. Each remote call looks up a device by
 * serial number through DeviceManager and forwards the work to that device's BaseCaracalIF or
 * CaracalController, while discovery and manual connection go to CaracalUdpSearchThread. Most
 * methods return the device's response telegram unchanged, and return null when no interface is
 * registered for the serial number, so a caller must treat null as "device not found". Calls that
 * only queue work, such as image retrieval, return nothing. Shutdown is routed to the daemon's
 * hidden form so that closing it happens on that form's UI thread.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels.Ipc;
using System.Windows.Forms;
using Ionic.Zip;
using System.Runtime.Remoting.Channels;
using LansaNo.Briterel.MiroviaCommon.Model.Remoting;
using LansaNo.Briterel.MiroviaCommon.Entity.Caracal;
using LansaNo.Briterel.MiroviaCommon.Controller.Daemon;
using System.Reflection;
using LansaNo.Briterel.MiroviaCommon.Forms.Daemon;
using LansaNo.Briterel.MiroviaCommon.Entity.Briterel;
using System.Runtime.Serialization.Formatters;
using LansaNo.Briterel.MiroviaCommon.Constants.Caracal;

namespace LansaNo.Briterel.MiroviaCommon.Model.Daemon
{
    /// <summary>
    /// Concrete remote object: the base class publishes it over IPC, and clients reach these
    /// overrides through a proxy, so every method runs inside the daemon process.
    /// </summary>
    public class DaemonIpcServer : BriterelIpcServer
    {
        /// <summary>
        /// Created when the type is first used; Instance always returns this same object.
        /// </summary>
        private static DaemonIpcServer instance = new DaemonIpcServer();

        public static DaemonIpcServer Instance { get { return instance; } }

        /// <summary>
        /// The name goes to the base class, which puts the current user name in front of it to
        /// build the IPC port name.
        /// </summary>
        public DaemonIpcServer()
            : base("lansano.briterel.df_connector_daemon")
        {
        }

        /// <summary>
        /// 機器リストの取得
        /// </summary>
        /// <returns></returns>
        public override List<DeviceManagementData> ListDevices()
        {
            // UDP通信によるローカルネットワーク内の機器の存在確認の実行
            CaracalUdpSearchThread.Instance.DoSearch();

            // DeviceManagerに登録された機器の情報を最新のものに更新
            DeviceManager.Instance.ReloadDeviceList();

            // 結果を返信
            List<DeviceManagementData> deviceList = new List<DeviceManagementData>();
            // Copies the references into a new list, so the loop below does not enumerate
            // DeviceManager's own collection while it works.
            deviceList.AddRange(DeviceManager.Instance.DeviceList);

            List<DeviceManagementData> resultDevList = new List<DeviceManagementData>();
            foreach (DeviceManagementData device in deviceList)
            {
                // Every returned device is marked Connected = true whatever its actual state. The
                // loop sets the flag on the shared objects themselves, so DeviceManager's entries
                // see the change too.
                device.Connected = true;
                resultDevList.Add(device);
            }
            return resultDevList;
        }

        public override void ReloadDeviceList()
        {
            DeviceManager.Instance.ReloadDeviceList();
        }

        public override bool DeviceListChanged()
        {
            return DeviceManager.Instance.DeviceListChanged;
        }

        public override CC04AuthAccessPassResponseTelegram AuthAccessPass(string serialNumber, string accessPass)
        {
            // Authentication needs both the wire interface and the controller. If either is
            // missing for the serial number, nothing is sent and null is returned.
            BaseCaracalIF caracalIF = DeviceManager.Instance.GetCaracalIF(serialNumber);
            CaracalController caracalController = DeviceManager.Instance.GetCaracalController(serialNumber);
            if (caracalIF != null && caracalController != null)
            {
                CC04AuthAccessPassResponseTelegram resultTelegram = caracalIF.AuthAccessPass(accessPass);
                // The controller is marked authenticated only when the device replies with the
                // success code. A failed or refused reply is still returned, so the caller can
                // read AuthResult itself.
                if (resultTelegram != null && resultTelegram.AuthResult == CaracalIFConstants.ResponseCodeSuccess)
                {
                    caracalController.Authenticated = true;
                }
                return resultTelegram;
            }
            return null;
        }

        public override CC06ChangeAccessPassResponseTelegram ChangeAccessPass(string serialNumber, string newAccessPass)
        {
            BaseCaracalIF caracalIF = DeviceManager.Instance.GetCaracalIF(serialNumber);
            // Like the other pass-through methods below, a serial number with no registered
            // interface gives null rather than an exception, and no telegram is sent.
            if (caracalIF != null)
            {
                return caracalIF.ChangeAccessPass(newAccessPass);
            }
            return null;
        }

        public override CC08ChangeSystemTimeResponseTelegram ChangeSystemTime(string serialNumber, DateTime newDateTime)
        {
            BaseCaracalIF caracalIF = DeviceManager.Instance.GetCaracalIF(serialNumber);
            if (caracalIF != null)
            {
                return caracalIF.ChangeSystemTime(newDateTime);
            }
            return null;
        }

        public override CC10ChangeDeviceSettingsResponseTelegram GetDeviceSettings(string serialNumber)
        {
            BaseCaracalIF caracalIF = DeviceManager.Instance.GetCaracalIF(serialNumber);
            if (caracalIF != null)
            {
                return caracalIF.GetDeviceSettings();
            }
            return null;
        }

        public override CC10ChangeDeviceSettingsResponseTelegram ChangeDeviceName(string serialNumber, string deviceName)
        {
            BaseCaracalIF caracalIF = DeviceManager.Instance.GetCaracalIF(serialNumber);
            if (caracalIF != null)
            {
                return caracalIF.ChangeDeviceName(deviceName);
            }
            return null;
        }

        public override CC10ChangeDeviceSettingsResponseTelegram ChangeDataSaveCount(string serialNumber, int dataSaveCount)
        {
            BaseCaracalIF caracalIF = DeviceManager.Instance.GetCaracalIF(serialNumber);
            if (caracalIF != null)
            {
                return caracalIF.ChangeDataSaveCount(dataSaveCount);
            }
            return null;
        }

        public override CC10ChangeDeviceSettingsResponseTelegram ChangeFeedCounter(string serialNumber, int feedCounter)
        {
            BaseCaracalIF caracalIF = DeviceManager.Instance.GetCaracalIF(serialNumber);
            if (caracalIF != null)
            {
                return caracalIF.ChangeFeedCounter(feedCounter);
            }
            return null;
        }

        public override CC12ChangeNetworkSettingsResponseTelegram GetNetworkSettings(string serialNumber)
        {
            BaseCaracalIF caracalIF = DeviceManager.Instance.GetCaracalIF(serialNumber);
            if (caracalIF != null)
            {
                return caracalIF.GetNetworkSettings();
            }
            return null;
        }

        /// <summary>
        /// Port, address, mask and gateway are forwarded exactly as given; this method checks none
        /// of them.
        /// </summary>
        public override CC12ChangeNetworkSettingsResponseTelegram EnableNetworkSettings(string serialNumber, int tcpPortNumber, string address, string subnetMask, string defaultGateway)
        {
            BaseCaracalIF caracalIF = DeviceManager.Instance.GetCaracalIF(serialNumber);
            if (caracalIF != null)
            {
                return caracalIF.EnableNetworkSettings(tcpPortNumber, address, subnetMask, defaultGateway);
            }
            return null;
        }

        public override CC12ChangeNetworkSettingsResponseTelegram DisableNetworkSettings(string serialNumber)
        {
            BaseCaracalIF caracalIF = DeviceManager.Instance.GetCaracalIF(serialNumber);
            if (caracalIF != null)
            {
                return caracalIF.DisableNetworkSettings();
            }
            return null;
        }

        public override CC14GetStatusResponseTelegram GetStatus(string serialNumber)
        {
            BaseCaracalIF caracalIF = DeviceManager.Instance.GetCaracalIF(serialNumber);
            if (caracalIF != null)
            {
                return caracalIF.GetStatus();
            }
            return null;
        }

        public override CC16GetErrorLogResponseTelegram GetErrorLog(string serialNumber)
        {
            BaseCaracalIF caracalIF = DeviceManager.Instance.GetCaracalIF(serialNumber);
            if (caracalIF != null)
            {
                return caracalIF.GetErrorLog();
            }
            return null;
        }

        public override void GetNameCardImage(string serialNumber, int getMethod)
        {
            CaracalController controller = DeviceManager.Instance.GetCaracalController(serialNumber);
            if (controller != null)
            {
                // Only the two known retrieval modes queue a request code on the controller; any
                // other getMethod value is ignored without error. The method returns nothing, so
                // the image itself is never part of this call's result.
                switch (getMethod)
                {
                    case CaracalIFConstants.GetNameCardNormal:
                        controller.AddCaracalRequest(CaracalRequestCode.GetNameCardImage);
                        break;
                    case CaracalIFConstants.GetNameCardTemporary:
                        controller.AddCaracalRequest(CaracalRequestCode.GetTemporaryImage);
                        break;
                }
            }
        }


        public override CC25InitializeDeviceResponseTelegram InitializeDevice(string serialNumber)
        {
            BaseCaracalIF caracalIF = DeviceManager.Instance.GetCaracalIF(serialNumber);
            if (caracalIF != null)
            {
                return caracalIF.InitializeDevice();
            }
            return null;
        }

        public override CC25InitializeDeviceResponseTelegram ForceInitialize(string serialNumber)
        {
            BaseCaracalIF caracalIF = DeviceManager.Instance.GetCaracalIF(serialNumber);
            if (caracalIF != null)
            {
                return caracalIF.ForceInitialize();
            }
            return null;
        }

        public override CC27StartFirmwareUpdateResponseTelegram StartFirmwareUpdate(string serialNumber)
        {
            BaseCaracalIF caracalIF = DeviceManager.Instance.GetCaracalIF(serialNumber);
            if (caracalIF != null)
            {
                return caracalIF.StartFirmwareUpdate();
            }
            return null;
        }

        public override CC29SendFirmwareFileResponseTelegram SendFirmwareFile(string serialNumber, string fileName)
        {
            BaseCaracalIF caracalIF = DeviceManager.Instance.GetCaracalIF(serialNumber);
            if (caracalIF != null)
            {
                return caracalIF.SendFirmwareFile(fileName);
            }
            return null;
        }

        public override void TerminateDaemonProgram()
        {
            Form dummyForm = DummyForm.Instance;
            if (dummyForm == null)
            {
                return;
            }

            // The form must be closed on its own UI thread. When this is called from another
            // thread, such as a remoting worker thread, the method posts itself with BeginInvoke
            // and returns at once; the posted call then finds InvokeRequired false and takes the
            // Close branch.
            if (dummyForm.InvokeRequired)
            {
                dummyForm.BeginInvoke(new MethodInvoker(TerminateDaemonProgram));
                return;
            }
            else
            {
                dummyForm.Close();
            }
        }

        /// <summary>
        /// broadcast探索要求
        /// </summary>
        public override void BroadcastSearchRequest()
        {
            // Only starts the broadcast; the collected answers are read separately through
            // GetUdpBroadcastResult.
            CaracalUdpSearchThread.Instance.BroadcastSearchRequest();
        }

        /// <summary>
        /// broadcast探索結果取得
        /// </summary>
        /// <returns></returns>
        public override List<DeviceManagementData> GetUdpBroadcastResult()
        {
            return CaracalUdpSearchThread.Instance.GetUdpBroadcastResult();
        }

        /// <summary>
        /// 機器IP指定による接続
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <param name="portNumber"></param>
        /// <returns></returns>
        public override CC02ConnectResponseTelegram ConnectDeviceManually(string ipAddress, int portNumber, bool keepConnection)
        {
            // Manual connection bypasses DeviceManager and goes through the search thread's TCP
            // path, passing keepConnection on unchanged.
            return CaracalUdpSearchThread.Instance.SearchByTcpIFManually(ipAddress, portNumber, keepConnection);
        }

        /// <summary>
        /// 対象のデバイスとの接続解除
        /// </summary>
        /// <param name="serialNumber"></param>
        public override void DeviceDisconnectRequest(string serialNumber)
        {
            BaseCaracalIF caracalIF = DeviceManager.Instance.GetCaracalIF(serialNumber);
            if (caracalIF != null)
            {
                // When the serial number is not registered, nothing happens.
                caracalIF.Disconnect();
            }
        }
    }
}
