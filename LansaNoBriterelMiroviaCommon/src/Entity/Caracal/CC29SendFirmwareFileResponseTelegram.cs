/*
 * Parses the reply to the command-28 telegram. After the base constructor handles the header, the
 * response code is read from the start of the data part.
 */
using System;
using LansaNo.Briterel.MiroviaCommon.Constants.Caracal;

namespace LansaNo.Briterel.MiroviaCommon.Entity.Caracal
{
    /// <summary>
    /// カラカル製品 ファームウェアファイル送信応答(受信)通信データを表現するクラスです。
    /// <para>データ部：応答結果(4)</para>
    /// </summary>
    [Serializable]
    public class CC29SendFirmwareFileResponseTelegram : BaseCaracalTelegram
    {
        /// <summary>
        /// カラカル製品 ファームウェアファイル送信応答(受信)通信データクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="bin">バイナリデータ</param>
        public CC29SendFirmwareFileResponseTelegram(byte[] bin)
            : base(bin)
        {
            // The response code sits right after the header, is ResponseCodeLength bytes long, and
            // is read as an integer by GetInt32.
            int offset = CaracalIFConstants.HeaderLength;
            this.ResponseCode = this.GetInt32(bin, offset, CaracalIFConstants.ResponseCodeLength);
        }

        /// <summary>
        /// 応答結果を取得します。
        /// </summary>
        public int ResponseCode { get; private set; }
    }
}
