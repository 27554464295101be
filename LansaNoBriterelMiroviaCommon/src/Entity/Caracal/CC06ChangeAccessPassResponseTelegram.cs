/*
 * Parses the device's reply to an access-pass change. The base constructor takes the received
 * bytes first, and then this constructor reads the single result code that follows the header.
 */
using System;
using LansaNo.Briterel.MiroviaCommon.Constants.Caracal;

namespace LansaNo.Briterel.MiroviaCommon.Entity.Caracal
{
    /// <summary>
    /// カラカル製品 アクセスパス変更応答(受信)通信データを表現するクラスです。
    /// <para>データ部：アクセスパス変更結果(4)</para>
    /// </summary>
    [Serializable]
    public class CC06ChangeAccessPassResponseTelegram : BaseCaracalTelegram
    {
        /// <summary>
        /// カラカル製品 アクセスパス変更応答(受信)通信データクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="bin">バイナリデータ</param>
        public CC06ChangeAccessPassResponseTelegram(byte[] bin)
            : base(bin)
        {
            int offset = CaracalIFConstants.HeaderLength;
            // The result field starts right after the header. The raw code is stored without any
            // check, so callers compare it with the success constant themselves.
            this.Result = this.GetInt32(bin, offset, CaracalIFConstants.ResponseCodeLength);
        }

        /// <summary>
        /// アクセスパス変更結果を取得します。
        /// </summary>
        public int Result { get; private set; }
    }
}
