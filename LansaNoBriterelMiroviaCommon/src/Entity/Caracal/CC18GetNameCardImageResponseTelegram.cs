/*
 * Parses the reply that carries a name card's front and back images. After a successful result
 * code it reads the read time, then the two image sizes. It then copies that many bytes for each
 * side, front first, into new arrays. On failure, DateTime and both image arrays stay null.
 */
using System;
using LansaNo.Briterel.MiroviaCommon.Constants.Caracal;

namespace LansaNo.Briterel.MiroviaCommon.Entity.Caracal
{
    /// <summary>
    /// カラカル製品 名刺画像取得応答(受信)通信データを表現するクラスです。
    /// <para>データ部：レスポンスコード(4) 読み取り日時 年(2) 月(2) 日(2) 時(2) 分(2) 秒(2) ミリ秒(2)
    /// 表面画像データサイズ(4) 裏面画像データサイズ(4) 表面画像データ 裏面画像データ</para>
    /// <para>結果が0以外の場合、データ部は結果だけです。</para>
    /// </summary>
    public class CC18GetNameCardImageResponseTelegram : BaseCaracalTelegram
    {
        /// <summary>
        /// カラカル製品 名刺画像取得応答(受信)通信データクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="bin">バイナリデータ</param>
        public CC18GetNameCardImageResponseTelegram(byte[] bin)
            : base(bin)
        {
            int offset = CaracalIFConstants.HeaderLength;
            this.ResponseCode = this.GetInt32(bin, offset, CaracalIFConstants.ResponseCodeLength);
            offset += CaracalIFConstants.ResponseCodeLength;
            if (this.ResponseCode != CaracalIFConstants.ResponseCodeSuccess)
            {
                return;
            }
            // The time is formatted as yyyyMMdd_HHmmss, with an underscore as the only separator.
            this.DateTime = this.GetDateTime(bin, offset).ToString("yyyyMMdd_HHmmss");
            offset += SystemTimeLength;
            int frontSize = this.GetInt32(bin, offset, CaracalIFConstants.FrontImageDataSizeLength);
            offset += CaracalIFConstants.FrontImageDataSizeLength;
            int backSize = this.GetInt32(bin, offset, CaracalIFConstants.BackImageDataSizeLength);
            offset += CaracalIFConstants.BackImageDataSizeLength;
            // The sizes come from the reply itself. A size of zero gives an empty array, a
            // negative size makes the allocation throw, and a size reaching past the end of bin
            // makes Array.Copy throw.
            this.FrontImageData = new byte[frontSize];
            Array.Copy(bin, offset, this.FrontImageData, 0, frontSize);
            // The back image starts right after the front image's bytes, so its position depends
            // on frontSize.
            offset += frontSize;
            this.BackImageData = new byte[backSize];
            Array.Copy(bin, offset, this.BackImageData, 0, backSize);
        }

        /// <summary>
        /// レスポンスコードを取得します。
        /// </summary>
        public int ResponseCode { get; private set; }

        /// <summary>
        /// 読み取り日時（yyyyMMdd_HHmmss）を取得します。
        /// </summary>
        public string DateTime { get; private set; }

        /// <summary>
        /// 表面画像データを取得します。
        /// </summary>
        public byte[] FrontImageData { get; private set; }

        /// <summary>
        /// 裏面画像データを取得します。
        /// </summary>
        public byte[] BackImageData { get; private set; }
    }
}
