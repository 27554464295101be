/*
 * Base class for the remote object that the daemon and its clients share over a Windows IPC
 * named-pipe channel. The abstract methods form the remote contract that a subclass implements.
 * Initialize opens a per-user channel and publishes this instance under the object URI "service",
 * and Terminate unregisters the channel. Initialize must run before any client can connect.
 * Because the lease is disabled, the published object stays reachable until the channel is removed
 * or the process ends.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels.Ipc;
using System.Windows.Forms;
using Ionic.Zip;
using System.Runtime.Remoting.Channels;
using LansaNo.Briterel.MiroviaCommon.Entity.Briterel;
using LansaNo.Briterel.MiroviaCommon.Entity.Caracal;

namespace LansaNo.Briterel.MiroviaCommon.Model.Remoting
{
    /// <summary>
    /// Derives from MarshalByRefObject, so clients receive a proxy and every call runs in the
    /// server process rather than on a copy.
    /// </summary>
    public abstract class BriterelIpcServer : MarshalByRefObject
    {
        /// <summary>
        /// サーバー名
        /// </summary>
        private string serverName;

        /// <summary>
        /// IPC通信チャンネル
        /// </summary>
        private IpcServerChannel isc;

        /// <summary>
        /// リモート化するメソッド
        /// </summary>
        /// <returns></returns>

        public abstract List<DeviceManagementData> ListDevices();
        public abstract void ReloadDeviceList();
        public abstract bool DeviceListChanged();
        public abstract CC04AuthAccessPassResponseTelegram AuthAccessPass(string serialNumber, string accessPass);
        public abstract CC06ChangeAccessPassResponseTelegram ChangeAccessPass(string serialNumber, string newAccessPass);
        public abstract CC08ChangeSystemTimeResponseTelegram ChangeSystemTime(string serialNumber, DateTime newDateTime);
        public abstract CC10ChangeDeviceSettingsResponseTelegram GetDeviceSettings(string serialNumber);
        public abstract CC10ChangeDeviceSettingsResponseTelegram ChangeDeviceName(string serialNumber, string deviceName);
        public abstract CC10ChangeDeviceSettingsResponseTelegram ChangeDataSaveCount(string serialNumber, int dataSaveCount);
        public abstract CC10ChangeDeviceSettingsResponseTelegram ChangeFeedCounter(string serialNumber, int feedCounter);
        public abstract CC12ChangeNetworkSettingsResponseTelegram GetNetworkSettings(string serialNumber);
        public abstract CC12ChangeNetworkSettingsResponseTelegram EnableNetworkSettings(string serialNumber, int tcpPortNumber, string address, string subnetMask, string defaultGateway);
        public abstract CC12ChangeNetworkSettingsResponseTelegram DisableNetworkSettings(string serialNumber);
        public abstract CC14GetStatusResponseTelegram GetStatus(string serialNumber);
        public abstract CC16GetErrorLogResponseTelegram GetErrorLog(string serialNumber);
        public abstract void GetNameCardImage(string serialNumber, int getMethod);
        public abstract CC25InitializeDeviceResponseTelegram InitializeDevice(string serialNumber);
        public abstract CC25InitializeDeviceResponseTelegram ForceInitialize(string serialNumber);
        public abstract CC27StartFirmwareUpdateResponseTelegram StartFirmwareUpdate(string serialNumber);
        public abstract CC29SendFirmwareFileResponseTelegram SendFirmwareFile(string serialNumber, string fileName);
        public abstract void TerminateDaemonProgram();
        public abstract void BroadcastSearchRequest();
        public abstract List<DeviceManagementData> GetUdpBroadcastResult();
        public abstract CC02ConnectResponseTelegram ConnectDeviceManually(string ipAddress, int portNumber, bool keepConnection);
        public abstract void DeviceDisconnectRequest(string serialNumber);

        /// <summary>
        ///  コンストラクタ
        /// </summary>
        /// <param name="serverName"></param>
        public BriterelIpcServer(string serverName)
        {
            // Only stored here; no channel exists until Initialize is called.
            this.serverName = serverName;
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize()
        {
            // The current Windows user name is put in front of the server name, so each logged-on
            // user gets a separate port, and a client must build the same name to reach it.
            var portName = Environment.UserName + "." + serverName;
            var properties = new Dictionary<string, string>();
            properties.Add("portName", portName);

            // Vista/Win7権限設定
            properties.Add("authorizedGroup", "Users");
            // The "authorizedGroup" entry grants the local Users group access to the channel, so
            // processes that are not elevated can connect.
            isc = new IpcServerChannel(properties, null);

            // The second argument turns on channel security only when the channel implements
            // ISecurableChannel.
            ChannelServices.RegisterChannel(isc, typeof(ISecurableChannel).IsInstanceOfType(isc));

            // Publishes this existing instance, typed as the base class, under the object URI
            // "service"; clients must ask for that URI on the port above.
            RemotingServices.Marshal(this, "service", typeof(BriterelIpcServer));
        }

        /// <summary>
        /// 終了
        /// </summary>
        public void Terminate()
        {
            // The guard and the reset to null make a second call do nothing. The marshaled object
            // itself is not disconnected here.
            if (isc != null)
            {
                ChannelServices.UnregisterChannel(isc);
                isc = null;
            }
        }

        /// <summary>
        /// リモートオブジェクトの無効化
        /// </summary>
        /// <returns></returns>
        public override object InitializeLifetimeService()
        {
            // Returning null gives the object an unlimited lease, so the remoting lifetime service
            // never disconnects it between calls.
            return null;
        }
    }
}
