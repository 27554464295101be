/*
 * Runs a background loop that makes a TCP pass over every stored device with a static address that
 * is not yet connected. A pass runs every CaracalSearchRequestIntervalSecond seconds, or sooner
 * after DoSearch, and each successful handshake goes to CaracalDeviceMonitor.OnConnected. MainLoop
 * also opens the UDP socket and starts a receiver on it. The receiver passes replies to
 * BroadcastSearchRequest's broadcasts to OnReceive, which collects unknown or address-less devices
 * into the list returned by GetUdpBroadcastResult. SearchByTcpIFManually connects to an address
 * the caller gives, either as a probe or to keep the link. The broadcast needs the socket that
 * MainLoop opens and Stop closes.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using LansaNo.Briterel.MiroviaCommon.Constants;
using LansaNo.Briterel.MiroviaCommon.Constants.Caracal;
using LansaNo.Briterel.MiroviaCommon.Entity.Caracal;
using LansaNo.Briterel.MiroviaCommon.Entity.Briterel;
using LansaNo.Briterel.MiroviaCommon.Model;
using LansaNo.Briterel.MiroviaCommon.Model.Daemon;
using LansaNo.Briterel.MiroviaCommon.Model.Settings;
using LansaNo.Briterel.MiroviaCommon.Util;

namespace LansaNo.Briterel.MiroviaCommon.Controller.Daemon
{
    /// <summary>
    /// カラカル探索スレッド。
    /// </summary>
    public class CaracalUdpSearchThread : BaseThread
    {
        /// <summary>
        /// Created eagerly; CaracalDeviceMonitor.Initialize starts it and Terminate stops it.
        /// </summary>
        private static CaracalUdpSearchThread instance = new CaracalUdpSearchThread();
        public static CaracalUdpSearchThread Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Opened in MainLoop and handed to the receiver, so broadcasts and the receiver share this
        /// one socket.
        /// </summary>
        private UdpClient udp;
        private CaracalUdpReceiver caracalUdpReceiver;  // カラカル受信処理
        /// <summary>
        /// Set by DoSearch and polled by MainLoop's wait, which clears it at the start of each
        /// pass.
        /// </summary>
        private bool doSearch = false;                  // カラカル探索フラグ



        /// <summary>
        /// カラカル探索を実行する。
        /// </summary>
        public void DoSearch()
        {
            // The unlocked check skips the lock when a search is already pending. The flag is only
            // set to true here, so the locked re-check gives the same result.
            if (doSearch == false)
            {
                lock (this)
                {
                    if (doSearch == false)
                    {
                        doSearch = true;
                    }
                }
            }
        }



        /// <summary>
        /// 探索要求のブロードキャスト送信。
        /// </summary>
        public void BroadcastSearchRequest()
        {
            // Results are kept across broadcasts less than 10 seconds apart and cleared otherwise.
            // The first call compares against DateTime.MinValue and clears. Calls at 0 s and 6 s
            // share one list; a call at 20 s is 14 s after the last one, so it starts a new list.
            if ((DateTime.Now - broadcastTime).TotalSeconds > 10)
            {
                lock (udpBroadcastResult)
                {
                    udpBroadcastResult.Clear();
                }
            }

            // Stamped on every call, so each broadcast extends the window for the next one.
            broadcastTime = DateTime.Now;
            
            // UDP
            {
                byte[] bin = new CC99SearchRequestTelegram().ToBinary();
                SearchByUdpIF(udp, bin);
            }
        }

        private DateTime broadcastTime = DateTime.MinValue;

        private List<DeviceManagementData> udpBroadcastResult = new List<DeviceManagementData>();


        /// <summary>
        /// Returns the same list that OnReceive adds to under its lock, not a copy.
        /// </summary>
        public List<DeviceManagementData> GetUdpBroadcastResult()
        {
            return udpBroadcastResult;
        }


        /// <summary>
        /// メイン処理。
        /// </summary>
        protected override void MainLoop()
        {
            // ブロードキャストソケットオープン
            try
            {
                // If the socket or receiver cannot be set up, the thread logs and ends without
                // running any TCP pass.
                udp = new UdpClient();

                // UDP受信スレッド開始
                caracalUdpReceiver = new CaracalUdpReceiver(udp);
                caracalUdpReceiver.OnReceive += new TelegramReceiveHandler(OnReceive);
                caracalUdpReceiver.Start();
            }
            catch (Exception ex)
            {
                Logger.Error("カラカル探索スレッドの開始に失敗", ex);
                return;
            }

            while (running)
            {
                // トークンにより探索要求
                // The flag is cleared before the pass, so a DoSearch made during it starts the next
                // pass at once.
                doSearch = false;
                // Each pass tries every stored device that has a static address and is not already
                // connected.
                SearchByTcpIF();


                // スリープ
                // Waits up to CaracalSearchRequestIntervalSecond seconds in 100 ms steps. A
                // DoSearch call or a stop ends the wait within about 100 ms.
                for (int wait = 0; running && wait < AppSettings.CaracalSearchRequestIntervalSecond; wait++)
                {
                    // With an interval of 5, the wait is at most 50 sleeps of 100 ms, about 5 s.
                    // An interval of 0 or less skips the wait and starts the next pass at once.
                    for (int i = 0; i < 10; i++)
                    {
                        Thread.Sleep(100);

                        if (doSearch || !running)
                        {
                            break;
                        }

                    }

                    // The inner break only ends the current second, so the flag is checked again
                    // here to leave the whole wait.
                    if (doSearch)
                    {
                        break;
                    }

                }



            }

            // Same cleanup as Stop; the null check on udp covers a Stop that has already cleared
            // it.
            try
            {
                // UDP受信スレッド終了
                if (caracalUdpReceiver != null)
                {
                    caracalUdpReceiver.Stop();
                }

                // ブロードキャストソケットクローズ
                if (udp != null)
                {
                    udp.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.Error("カラカル探索スレッドの終了に失敗", ex);
            }
        }



        /// <summary>
        /// UDP送信処理。
        /// </summary>
        /// <param name="udp"></param>
        /// <param name="bin"></param>
        private void SearchByUdpIF(UdpClient udp, byte[] bin)
        {
            try
            {
                string hostName = Dns.GetHostName();
                IPAddress[] addrList = Dns.GetHostAddresses(hostName);

                foreach (IPAddress addr in addrList)
                {
                    // Only IPv4 addresses are used, and each one gets its own send, so a host with
                    // two IPv4 adapters sends two packets.
                    if (addr.AddressFamily == AddressFamily.InterNetwork)
                    {
                        byte[] octets = addr.GetAddressBytes();

                        if (octets.Length == 4)
                        {
                            // ローカルIPが192.168.3.5とすると、
                            // ブロードキャストアドレスは192.168.3.255となる。
                            string broadcast = string.Format("{0}.{1}.{2}.255", octets[0], octets[1], octets[2]);
                            Logger.Dump("udp send...", bin);
                            // The broadcast address comes from replacing the last octet with 255,
                            // whatever the adapter's real subnet mask is.
                            udp.Send(bin, bin.Length, broadcast, AppSettings.CaracalUdpPortNumber);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure stops the remaining sends and is only logged, not rethrown.
                Logger.Error("UDPブロードキャストに失敗", ex);
            }
        }




        /// <summary>
        /// TCP送信処理(受信機端末USB→カラカル間）。
        /// 受信機端末USBに接続が残っており、受信機アプリケーション側で保持しているIPアドレスを利用して接続。接続自体に問題なければCC02送信。
        /// 正常ならInitCaracalを実行。
        /// 
        /// </summary>
        private void SearchByTcpIF()
        {
            try
            {
                // The device list is read fresh on every pass. A failure here, or anywhere in the
                // pass outside the per-device catch, is swallowed by the outer catch, and the loop
                // tries again on its next pass.
                List<DeviceManagementData> deviceList = SystemDatabaseModel.Instance.GetDeviceManagementList();

                foreach (DeviceManagementData device in deviceList)
                {
                    // カラカル接続中
                    bool isConnected = CaracalDeviceMonitor.Instance.IsConnected(device.SerialNumber);

                    // Records without a StaticIp and serials already connected are skipped.
                    if (!isConnected && !string.IsNullOrEmpty(device.StaticIp))
                    {
                        CaracalTcpIF caracalIf = new CaracalTcpIF(device.SerialNumber, device.StaticIp, device.StaticPortNumber);
                        CC02ConnectResponseTelegram tgm = null;

                        try
                        {
                            tgm = caracalIf.Connect();
                        }
                        catch
                        {
                            // A throwing connect is closed quietly and the loop moves on to the
                            // next device.
                            caracalIf.Disconnect();
                            continue;
                        }

                        // A null reply or a non-success code also closes the link; only a success
                        // code passes the link on.
                        if (tgm == null)
                        {
                            caracalIf.Disconnect();
                        }
                        else if (tgm.ResponseCode != CaracalIFConstants.ResponseCodeSuccess)
                        {
                            CaracalLogger.GetLogger(caracalIf.LoggerName).Error("応答コードが成功以外。" + "code=" + tgm.ResponseCode.ToString());
                            caracalIf.Disconnect();
                        }
                        else
                        {
                            // The name from the reply is set first, since OnConnected copies the
                            // link's name into the record and the database.
                            caracalIf.DeviceName = tgm.DeviceName;
                            CaracalDeviceMonitor.Instance.OnConnected(caracalIf);
                        }
                    }

                }
            }
            catch
            {

            }

        }


        /// <summary>
        /// TCP送信処理(受信機端末→カラカル間）。端末からの手動接続処理時最初に実行する・
        /// CC02送信。
        /// </summary>
        public CC02ConnectResponseTelegram SearchByTcpIFManually(string ipAddress, int tcpPortNumber, bool keepConnection)
        {
            //CC02送信

            //成功すれば機器端末情報リストに保持
            CaracalTcpIF caracalIf = new CaracalTcpIF(string.Empty, ipAddress, tcpPortNumber);
            CC02ConnectResponseTelegram tgm = null;

            try
            {


                tgm = caracalIf.Connect();

                // Without keepConnection the call is only a probe: the link is closed and the
                // reply is returned whatever its code, or null.
                if (!keepConnection)
                {
                    caracalIf.Disconnect();
                }
                else
                {
                    // With keepConnection, a null or failing reply closes the link and is returned
                    // as is, so the caller can read the failure code.
                    if (tgm == null)
                    {
                        caracalIf.Disconnect();

                        return tgm;
                    }
                    else if (tgm.ResponseCode != CaracalIFConstants.ResponseCodeSuccess)
                    {
                        Logger.Error("応答コードが成功以外。" + "code=" + tgm.ResponseCode.ToString());
                        caracalIf.Disconnect();

                        return tgm;
                    }

                    caracalIf.DeviceName = tgm.DeviceName;

                    // A success hands the link to the monitor, which applies its clash rules and
                    // stores the record.
                    CaracalDeviceMonitor.Instance.OnConnected(caracalIf);
                }

                return tgm;

            }
            catch(Exception ex)
            {
                // Any exception, including one thrown by OnConnected, closes the link and makes
                // the call return null.
                Logger.Error("カラカル接続処理に失敗", ex);
                caracalIf.Disconnect();
            }

            return null;
        }



        /// <summary>
        /// 手動接続処理
        /// （カラカル→受信機アプリ間送信で探索結果を手動探索の結果表示領域に表示）
        /// 
        /// 同じシリアル番号ならスキップ。
        /// </summary>
        private void OnReceive(byte[] bin, IPEndPoint endPoint)
        {
            BaseCaracalTelegram tgm = BaseCaracalTelegram.FromBinary(bin);

            // Only search responses are handled; every other telegram is ignored.
            if (tgm.CommandNumber == "00")
            {
                CC00SearchResponseTelegram resp00 = tgm as CC00SearchResponseTelegram;

                // カラカルのシリアル番号
                string serNo = resp00.SerialNumber;

                // A reply is dropped when its serial is empty or already connected, when the
                // database lookup fails, or when a stored record already has a StaticIp, because
                // the TCP pass dials those.
                if (string.IsNullOrEmpty(serNo))
                {
                    Logger.Error("シリアル番号が取得できませんでした。");
                    return;
                }

                // 接続済なら探索結果表示はない。
                bool connected = CaracalDeviceMonitor.Instance.IsConnected(serNo);
                if (connected)
                {
                    return;
                }

                DeviceManagementData device = null;

                try
                {
                    // 受信機アプリが保持しているか確認。
                    device = SystemDatabaseModel.Instance.GetDeviceManagement(serNo);
                }
                catch (Exception ex)
                {
                    Logger.Error("カラカル接続処理に失敗", ex);
                    return;
                }

                if (device != null && !string.IsNullOrEmpty(device.StaticIp))
                {
                    // IPを保持しているなら探索結果なし
                    return;
                }

                if (device == null)
                {
                    // Unknown devices get a fresh record named after their serial; a stored record
                    // without a static address is reused. In both cases the reply's address and
                    // port are written in memory only and not saved here.
                    device = new DeviceManagementData();
                    device.DeviceId = (int)DeviceIds.Caracal;
                    device.DeviceName = resp00.SerialNumber;
                    device.SerialNumber = resp00.SerialNumber;
                }

                device.IpAddress = resp00.IpAddress;
                device.StaticIp = resp00.IpAddress;
                device.StaticPortNumber = resp00.TcpPortNumber;

                lock (udpBroadcastResult)
                {
                    // Within one result window the first reply for a serial wins; later replies
                    // for it are dropped, even from a different address.
                    foreach (DeviceManagementData ddata in udpBroadcastResult)
                    {
                        // シリアル番号の比較
                        if (ddata.SerialNumber == serNo)
                        {
                            // 探索結果に入っているなら終了。
                            return;
                        }
                    }

                    // 探索結果に追加
                    udpBroadcastResult.Add(device);
                }
            }
        }



        /// <summary>
        /// 終了処理。
        /// </summary>
        public override void Stop()
        {
            // Closes the receiver and socket before base.Stop. Exceptions are swallowed, so
            // base.Stop is still reached.
            try
            {
                // UDP受信スレッド終了
                if (caracalUdpReceiver != null)
                {
                    caracalUdpReceiver.Stop();
                }

                // ブロードキャストソケットクローズ
                if (udp != null)
                {
                    udp.Close();
                    // Cleared so that MainLoop's own cleanup does not close the socket a second
                    // time.
                    udp = null;
                }
            }
            catch { }

            base.Stop();
        }
    }
}
