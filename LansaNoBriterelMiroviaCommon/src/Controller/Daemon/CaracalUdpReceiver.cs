/*
 * Polls a UdpClient on a background thread and hands each received datagram, with its sender, to
 * the subscribers of OnReceive. The loop checks Available before calling Receive, so the thread
 * only reads when a datagram is already queued. When nothing is waiting, or a receive or a handler
 * throws, it sleeps 50 ms before checking running again.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using LansaNo.Briterel.MiroviaCommon.Util;

namespace LansaNo.Briterel.MiroviaCommon.Controller.Daemon
{
    /// <summary>
    /// UDP で電文を受信した際の処理を表します。
    /// </summary>
    /// <param name="bin">受信したバイナリデータ</param>
    /// <param name="endPoint">送信元</param>
    public delegate void TelegramReceiveHandler(byte[] bin, IPEndPoint endPoint);

    /// <summary>
    /// UDP ソケットで受信した電文を OnReceive に通知するスレッドです。
    /// </summary>
    public class CaracalUdpReceiver : BaseThread
    {
        /// <summary>
        /// 受信するソケットです。
        /// </summary>
        private readonly UdpClient udp;

        /// <summary>
        /// 電文を受信した際に発生します。
        /// </summary>
        public event TelegramReceiveHandler OnReceive;

        /// <summary>
        /// 受信スレッドのインスタンスを初期化します。
        /// </summary>
        /// <param name="udp">受信するソケット</param>
        public CaracalUdpReceiver(UdpClient udp)
        {
            this.udp = udp;
        }

        /// <summary>
        /// 受信処理。ソケットは最初の送信でポートが決まるため、届いたデータがある時だけ受信します。
        /// </summary>
        protected override void MainLoop()
        {
            while (running)
            {
                try
                {
                    if (this.udp.Available > 0)
                    {
                        IPEndPoint endPoint = null;
                        byte[] bin = this.udp.Receive(ref endPoint);
                        if (this.OnReceive != null)
                        {
                            // Handlers run on this receive thread; an exception thrown by a
                            // handler is caught below and logged the same way as a receive
                            // failure.
                            this.OnReceive(bin, endPoint);
                        }
                        // Skips the sleep so datagrams that are already queued are drained back to
                        // back.
                        continue;
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error("UDP受信に失敗", ex);
                }
                // Reached both when no data is waiting and after a logged error, so a persistent
                // failure is retried every 50 ms.
                Thread.Sleep(50);
            }
        }
    }
}
