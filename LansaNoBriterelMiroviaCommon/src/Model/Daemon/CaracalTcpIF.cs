/*
 * Talks to a device over TCP. Connect opens the socket with a timeout, sends a connect request
 * that expects reply "02", and on success stores the device's serial number, firmware version,
 * name and image positions. Send writes raw bytes. Receive collects incoming bytes in receivedData
 * and hands back at most one complete frame per call, using the length field in the header.
 * Disconnect sends a disconnect request that expects "31", closes the socket and notifies
 * CaracalDeviceMonitor. Connect and Disconnect lock on the instance, and Receive calls Disconnect
 * itself when the device closes the connection.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using LansaNo.Briterel.MiroviaCommon.Constants.Caracal;
using LansaNo.Briterel.MiroviaCommon.Controller.Daemon;
using LansaNo.Briterel.MiroviaCommon.Entity.Caracal;
using LansaNo.Briterel.MiroviaCommon.Model.Settings;
using LansaNo.Briterel.MiroviaCommon.Util;

namespace LansaNo.Briterel.MiroviaCommon.Model.Daemon
{
    /// <summary>
    /// TCP で本体と通信するリンクです。
    /// </summary>
    public class CaracalTcpIF : BaseCaracalIF
    {
        /// <summary>
        /// 本体との接続です。
        /// </summary>
        private TcpClient client;

        /// <summary>
        /// 受信済みで、まだ電文として取り出していないデータです。
        /// </summary>
        private readonly List<byte> receivedData = new List<byte>();

        /// <summary>
        /// TCP リンクのインスタンスを初期化します。
        /// </summary>
        /// <param name="serialNumber">シリアル番号（手動接続では空文字。接続応答で設定します）</param>
        /// <param name="ipAddress">IPアドレス</param>
        /// <param name="tcpPortNumber">TCPポート番号</param>
        public CaracalTcpIF(string serialNumber, string ipAddress, int tcpPortNumber)
        {
            this.serialNumber = serialNumber;
            this.ipAddress = ipAddress;
            this.tcpPort = tcpPortNumber;
        }

        /// <summary>
        /// ロガー名を取得します。シリアル番号が分かるまでは IP アドレスです。
        /// </summary>
        public override string LoggerName
        {
            // A manual connection starts with an empty serial number, so logs use the IP address
            // until a successful Connect fills in the serial number.
            get { return string.IsNullOrEmpty(this.serialNumber) ? this.ipAddress : this.serialNumber; }
        }

        /// <summary>
        /// USB接続か否かを取得します。
        /// </summary>
        public override bool IsUsb
        {
            get { return false; }
        }

        /// <summary>
        /// 接続状態かどうかを取得します。
        /// </summary>
        public override bool Connected
        {
            get
            {
                // The client is copied to a local first, so a Disconnect on another thread that
                // sets the field to null between the checks cannot cause a NullReferenceException.
                TcpClient tcpClient = this.client;
                return tcpClient != null && tcpClient.Client != null && tcpClient.Client.Connected;
            }
        }

        /// <summary>
        /// 本体と接続し、接続応答の内容（シリアル番号、ファームウェアバージョン、本体名、画像位置）を保持します。
        /// </summary>
        /// <returns>接続応答。応答がない場合は null</returns>
        public override CC02ConnectResponseTelegram Connect()
        {
            lock (this)
            {
                // Bytes left over from an earlier connection are dropped, so the first frame
                // parsed on the new socket starts on a header boundary.
                this.receivedData.Clear();
                this.client = new TcpClient();
                IAsyncResult result = this.client.BeginConnect(this.ipAddress, this.tcpPort, null, null);
                // The timeout setting is in seconds and WaitOne takes milliseconds; for example, 5
                // becomes 5000 ms. If the wait expires, the socket is closed and a
                // TimeoutException is thrown instead of returning.
                if (!result.AsyncWaitHandle.WaitOne(AppSettings.CaracalRequestTimeoutSecond * 1000))
                {
                    this.client.Close();
                    throw new TimeoutException("接続タイムアウト：" + this.ipAddress + ":" + this.tcpPort);
                }
                // EndConnect rethrows any connection failure, such as a refused connection, so the
                // connect request below is only sent on an open socket.
                this.client.EndConnect(result);

                // Uses the configured timeout and retry count and expects reply type "02".
                var response = (CC02ConnectResponseTelegram)this.SendRequest(new CC01ConnectRequestTelegram(), "02", AppSettings.CaracalRequestTimeoutSecond, AppSettings.CaracalRequestRetryCount);
                // Device details change only when the reply code is success. A failed reply or
                // null is still returned, so the caller has to check ResponseCode.
                if (response != null && response.ResponseCode == CaracalIFConstants.ResponseCodeSuccess)
                {
                    this.serialNumber = response.SerialNumber;
                    this.FwVersion = response.FwVersion;
                    this.DeviceName = response.DeviceName;
                    this.FrontImagePosition = response.FrontImagePosition;
                    this.BackImagePosition = response.BackImagePosition;
                }
                return response;
            }
        }

        /// <summary>
        /// 切断要求を送って切断し、切断を通知します。接続中の機器として登録された接続かどうかは CaracalDeviceMonitor が確かめます。
        /// 強制初期化のための切断では、すぐに接続し直すため通知しません。
        /// </summary>
        public override void Disconnect()
        {
            lock (this)
            {
                try
                {
                    // The request is sent only while the socket is connected, with no retries. A
                    // failure is logged and swallowed so the socket below is still closed.
                    if (this.Connected)
                    {
                        this.SendRequest(new CC30DisconnectRequestTelegram(), "31", AppSettings.CaracalRequestTimeoutSecond, 0);
                    }
                }
                catch (Exception ex)
                {
                    CaracalLogger.GetLogger(this.LoggerName).Error("切断要求の送信に失敗", ex);
                }
                // client is already null when Receive has closed it, in which case only the
                // notification remains.
                if (this.client != null)
                {
                    this.client.Close();
                    this.client = null;
                }
            }
            // The notification runs outside the lock and is skipped when forceInitialize is set.
            if (!this.forceInitialize)
            {
                CaracalDeviceMonitor.Instance.OnDisconnected(this);
            }
        }

        /// <summary>
        /// バイナリデータを送信します。
        /// </summary>
        /// <param name="bin">バイナリデータ</param>
        protected override void Send(byte[] bin)
        {
            // Requires a prior successful Connect, because client is null before Connect and after
            // Disconnect.
            this.client.GetStream().Write(bin, 0, bin.Length);
        }

        /// <summary>
        /// 届いているデータから電文を1つ取り出します。電文がそろっていない場合は空の配列を返します。
        /// 本体が接続を閉じた場合は、こちらも切断して接続中の機器から外します。
        /// </summary>
        /// <returns>電文（ヘッダーとデータ部）</returns>
        protected override byte[] Receive()
        {
            Socket socket = this.client.Client;
            // Available is the count of bytes readable without blocking, and all of them are moved
            // into receivedData.
            int available = socket.Available;
            if (available > 0)
            {
                byte[] buf = new byte[available];
                int read = socket.Receive(buf);
                for (int i = 0; i < read; i++)
                {
                    this.receivedData.Add(buf[i]);
                }
            }
            else if (socket.Poll(0, SelectMode.SelectRead) && socket.Available == 0)
            {
                // 読み取れる状態でデータがないのは、本体が接続を閉じた場合です。
                this.client.Close();
                // The field is cleared before Disconnect runs, so Disconnect skips the disconnect
                // request and the second Close and only notifies the monitor.
                this.client = null;
                this.Disconnect();
                return new byte[0];
            }

            // The length field cannot be read until the whole header has arrived.
            if (this.receivedData.Count < CaracalIFConstants.HeaderLength)
            {
                return new byte[0];
            }
            // データサイズはヘッダーの5バイト目からのリトルエンディアン4バイトです。
            List<byte> d = this.receivedData;
            // For example, if bytes 4 to 7 are 10 00 00 00, the data size is 16 and the frame is
            // HeaderLength + 16 bytes long.
            int frameLength = CaracalIFConstants.HeaderLength + (d[4] | d[5] << 8 | d[6] << 16 | d[7] << 24);
            if (this.receivedData.Count < frameLength)
            {
                return new byte[0];
            }
            // Only one frame is removed per call. Any bytes after it stay buffered for the next
            // call, so the caller must keep calling Receive to drain them.
            byte[] frame = this.receivedData.GetRange(0, frameLength).ToArray();
            this.receivedData.RemoveRange(0, frameLength);
            return frame;
        }
    }
}
