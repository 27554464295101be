/*
 * Parses the reply to a search: after the header come a serial number, an IPv4 address and a TCP
 * port, each at the offset reached by adding the previous field's length constant. The trailing
 * reserved bytes are not read.
 */
using LansaNo.Briterel.MiroviaCommon.Constants.Caracal;

namespace LansaNo.Briterel.MiroviaCommon.Entity.Caracal
{
    /// <summary>
    /// カラカル製品 探索応答(受信)通信データを表現するクラスです。
    /// <para>データ部：シリアル番号(20) IPアドレス(4) TCPポート番号(2) リザーブ(2)</para>
    /// </summary>
    public class CC00SearchResponseTelegram : BaseCaracalTelegram
    {
        /// <summary>
        /// カラカル製品 探索応答(受信)通信データクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="bin">バイナリデータ</param>
        public CC00SearchResponseTelegram(byte[] bin)
            : base(bin)
        {
            int offset = CaracalIFConstants.HeaderLength;
            this.SerialNumber = this.GetString(bin, offset, CaracalIFConstants.SerialNumberLength);
            offset += CaracalIFConstants.SerialNumberLength;
            // The four address bytes become dotted decimal in order, so C0 A8 00 64 gives
            // 192.168.0.100.
            this.IpAddress = this.GetIpAddress(bin, offset);
            offset += CaracalIFConstants.IpAddressLength;
            // The port is little-endian: bytes 50 C3 give 0xC350 = 50000.
            this.TcpPortNumber = this.GetInt32(bin, offset, CaracalIFConstants.TcpPortNumberLength);
        }

        /// <summary>
        /// シリアル番号を取得します。
        /// </summary>
        public string SerialNumber { get; private set; }

        /// <summary>
        /// IPアドレスを取得します。
        /// </summary>
        public string IpAddress { get; private set; }

        /// <summary>
        /// TCPポート番号を取得します。
        /// </summary>
        public int TcpPortNumber { get; private set; }
    }
}
