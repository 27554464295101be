/*
 * Parses the reply to a clock change. The base constructor consumes the header, then one result
 * code is read from the bytes right after it.
 */
using System;
using LansaNo.Briterel.MiroviaCommon.Constants.Caracal;

namespace LansaNo.Briterel.MiroviaCommon.Entity.Caracal
{
    /// <summary>
    /// カラカル製品 システム日時変更応答(受信)通信データを表現するクラスです。
    /// <para>データ部：システム日時変更結果(4)</para>
    /// </summary>
    [Serializable]
    public class CC08ChangeSystemTimeResponseTelegram : BaseCaracalTelegram
    {
        /// <summary>
        /// カラカル製品 システム日時変更応答(受信)通信データクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="bin">バイナリデータ</param>
        public CC08ChangeSystemTimeResponseTelegram(byte[] bin)
            : base(bin)
        {
            int offset = CaracalIFConstants.HeaderLength;
            // Result keeps the raw code with no check here, so callers compare it with the success
            // constant themselves.
            this.Result = this.GetInt32(bin, offset, CaracalIFConstants.ResponseCodeLength);
        }

        /// <summary>
        /// システム日時変更結果を取得します。
        /// </summary>
        public int Result { get; private set; }
    }
}
