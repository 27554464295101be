/*
 * Parses the authentication response, whose body is a single little-endian result integer that
 * starts right after the header.
 */
using System;
using LansaNo.Briterel.MiroviaCommon.Constants.Caracal;

namespace LansaNo.Briterel.MiroviaCommon.Entity.Caracal
{
    /// <summary>
    /// カラカル製品 アクセスパス認証応答(受信)通信データを表現するクラスです。
    /// <para>データ部：アクセスパス認証結果(4)</para>
    /// </summary>
    [Serializable]
    public class CC04AuthAccessPassResponseTelegram : BaseCaracalTelegram
    {
        /// <summary>
        /// カラカル製品 アクセスパス認証応答(受信)通信データクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="bin">バイナリデータ</param>
        public CC04AuthAccessPassResponseTelegram(byte[] bin)
            : base(bin)
        {
            int offset = CaracalIFConstants.HeaderLength;
            // Read with the response-code width and stored without interpretation, so callers
            // compare the value themselves.
            this.AuthResult = this.GetInt32(bin, offset, CaracalIFConstants.ResponseCodeLength);
        }

        /// <summary>
        /// アクセスパス認証結果を取得します。
        /// </summary>
        public int AuthResult { get; private set; }
    }
}
