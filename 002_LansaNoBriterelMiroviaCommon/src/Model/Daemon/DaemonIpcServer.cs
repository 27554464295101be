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
    public class DaemonIpcServer : BriterelIpcServer
    {
        private static DaemonIpcServer instance = new DaemonIpcServer();

        public static DaemonIpcServer Instance { get { return instance; } }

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
            List<DeviceManagementData> xDevList = new List<DeviceManagementData>();
            xDevList.AddRange(DeviceManager.Instance.DeviceList);

            List<DeviceManagementData> resultDevList = new List<DeviceManagementData>();
            foreach (DeviceManagementData xDev in xDevList)
            {
                xDev.Connected = true;
                resultDevList.Add(xDev);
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
            BaseCaracalIF xCaracalIF = DeviceManager.Instance.GetCaracalIF(serialNumber);
            CaracalController xCaracalController = DeviceManager.Instance.GetCaracalController(serialNumber);
            if (xCaracalIF != null && xCaracalController != null)
            {
                CC04AuthAccessPassResponseTelegram resultTelegram = xCaracalIF.AuthAccessPass(accessPass);
                if (resultTelegram != null && resultTelegram.AuthResult == CaracalIFConstants.ResponseCodeSuccess)
                {
                    xCaracalController.Authenticated = true;
                }
                return resultTelegram;
            }
            return null;
        }

        public override CC06ChangeAccessPassResponseTelegram ChangeAccessPass(string serialNumber, string newAccessPass)
        {
            BaseCaracalIF xCaracalIF = DeviceManager.Instance.GetCaracalIF(serialNumber);
            if (xCaracalIF != null)
            {
                return xCaracalIF.ChangeAccessPass(newAccessPass);
            }
            return null;
        }

        public override CC08ChangeSystemTimeResponseTelegram ChangeSystemTime(string serialNumber, DateTime newDateTime)
        {
            BaseCaracalIF xCaracalIF = DeviceManager.Instance.GetCaracalIF(serialNumber);
            if (xCaracalIF != null)
            {
                return xCaracalIF.ChangeSystemTime(newDateTime);
            }
            return null;
        }

        public override CC10ChangeDeviceSettingsResponseTelegram GetDeviceSettings(string serialNumber)
        {
            BaseCaracalIF xCaracalIF = DeviceManager.Instance.GetCaracalIF(serialNumber);
            if (xCaracalIF != null)
            {
                return xCaracalIF.GetDeviceSettings();
            }
            return null;
        }

        public override CC10ChangeDeviceSettingsResponseTelegram ChangeDeviceName(string serialNumber, string deviceName)
        {
            BaseCaracalIF xCaracalIF = DeviceManager.Instance.GetCaracalIF(serialNumber);
            if (xCaracalIF != null)
            {
                return xCaracalIF.ChangeDeviceName(deviceName);
            }
            return null;
        }

        public override CC10ChangeDeviceSettingsResponseTelegram ChangeDataSaveCount(string serialNumber, int dataSaveCount)
        {
            BaseCaracalIF xCaracalIF = DeviceManager.Instance.GetCaracalIF(serialNumber);
            if (xCaracalIF != null)
            {
                return xCaracalIF.ChangeDataSaveCount(dataSaveCount);
            }
            return null;
        }

        public override CC10ChangeDeviceSettingsResponseTelegram ChangeFeedCounter(string serialNumber, int feedCounter)
        {
            BaseCaracalIF xCaracalIF = DeviceManager.Instance.GetCaracalIF(serialNumber);
            if (xCaracalIF != null)
            {
                return xCaracalIF.ChangeFeedCounter(feedCounter);
            }
            return null;
        }

        public override CC12ChangeNetworkSettingsResponseTelegram GetNetworkSettings(string serialNumber)
        {
            BaseCaracalIF xCaracalIF = DeviceManager.Instance.GetCaracalIF(serialNumber);
            if (xCaracalIF != null)
            {
                return xCaracalIF.GetNetworkSettings();
            }
            return null;
        }

        public override CC12ChangeNetworkSettingsResponseTelegram EnableNetworkSettings(string serialNumber, int tcpPortNumber, string address, string subnetMask, string defaultGateway)
        {
            BaseCaracalIF xCaracalIF = DeviceManager.Instance.GetCaracalIF(serialNumber);
            if (xCaracalIF != null)
            {
                return xCaracalIF.EnableNetworkSettings(tcpPortNumber, address, subnetMask, defaultGateway);
            }
            return null;
        }

        public override CC12ChangeNetworkSettingsResponseTelegram DisableNetworkSettings(string serialNumber)
        {
            BaseCaracalIF xCaracalIF = DeviceManager.Instance.GetCaracalIF(serialNumber);
            if (xCaracalIF != null)
            {
                return xCaracalIF.DisableNetworkSettings();
            }
            return null;
        }

        public override CC14GetStatusResponseTelegram GetStatus(string serialNumber)
        {
            BaseCaracalIF xCaracalIF = DeviceManager.Instance.GetCaracalIF(serialNumber);
            if (xCaracalIF != null)
            {
                return xCaracalIF.GetStatus();
            }
            return null;
        }

        public override CC16GetErrorLogResponseTelegram GetErrorLog(string serialNumber)
        {
            BaseCaracalIF xCaracalIF = DeviceManager.Instance.GetCaracalIF(serialNumber);
            if (xCaracalIF != null)
            {
                return xCaracalIF.GetErrorLog();
            }
            return null;
        }

        public override void GetNameCardImage(string serialNumber, int getMethod)
        {
            CaracalController controller = DeviceManager.Instance.GetCaracalController(serialNumber);
            if (controller != null)
            {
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
            BaseCaracalIF xCaracalIF = DeviceManager.Instance.GetCaracalIF(serialNumber);
            if (xCaracalIF != null)
            {
                return xCaracalIF.InitializeDevice();
            }
            return null;
        }

        public override CC25InitializeDeviceResponseTelegram ForceInitialize(string serialNumber)
        {
            BaseCaracalIF xCaracalIF = DeviceManager.Instance.GetCaracalIF(serialNumber);
            if (xCaracalIF != null)
            {
                return xCaracalIF.ForceInitialize();
            }
            return null;
        }

        public override CC27StartFirmwareUpdateResponseTelegram StartFirmwareUpdate(string serialNumber)
        {
            BaseCaracalIF xCaracalIF = DeviceManager.Instance.GetCaracalIF(serialNumber);
            if (xCaracalIF != null)
            {
                return xCaracalIF.StartFirmwareUpdate();
            }
            return null;
        }

        public override CC29SendFirmwareFileResponseTelegram SendFirmwareFile(string serialNumber, string fileName)
        {
            BaseCaracalIF xCaracalIF = DeviceManager.Instance.GetCaracalIF(serialNumber);
            if (xCaracalIF != null)
            {
                return xCaracalIF.SendFirmwareFile(fileName);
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
            CaracalUdpSearchThread.Instance.BroadcastSearchRequest();
        }

        /// <summary>
        /// broadcast探索結果取得
        /// </summary>
        /// <returns></returns>
        public override List<DeviceManagementData> GetUdpBroadcastResult()
        {
            List<DeviceManagementData> result = CaracalUdpSearchThread.Instance.GetUdpBroadcastResult();
            return result;
        }

        /// <summary>
        /// 機器IP指定による接続
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <param name="portNumber"></param>
        /// <returns></returns>
        public override CC02ConnectResponseTelegram ConnectDeviceManually(string ipAddress, int portNumber, bool keepConnection)
        {
            CC02ConnectResponseTelegram result = CaracalUdpSearchThread.Instance.SearchByTcpIFManually(ipAddress, portNumber, keepConnection);
            return result;
        }

        /// <summary>
        /// 対象のデバイスとの接続解除
        /// </summary>
        /// <param name="serialNumber"></param>
        public override void DeviceDisconnectRequest(string serialNumber)
        {
            BaseCaracalIF xCaracalIF = DeviceManager.Instance.GetCaracalIF(serialNumber);
            if (xCaracalIF != null)
            {
                xCaracalIF.Disconnect();
            }
        }
    }
}
