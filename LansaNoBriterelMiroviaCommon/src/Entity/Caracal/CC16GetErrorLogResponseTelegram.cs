/*
 * Parses the reply to an error-log request into a list of CaracalErrorData entries. After a
 * successful result code it reads an entry count, then walks fixed-size records, each holding a
 * timestamp, an error mask and a jam mask. ToStatus reduces each pair of masks to one
 * CaracalStatus.
 */
using System;
using System.Collections.Generic;
using LansaNo.Briterel.MiroviaCommon.Constants.Caracal;

namespace LansaNo.Briterel.MiroviaCommon.Entity.Caracal
{
    /// <summary>
    /// カラカル製品 エラーログ取得応答(受信)通信データを表現するクラスです。
    /// <para>データ部：レスポンスコード(4) エラーログ件数(4) 以下を件数分：
    /// 発生日時 年(2) 月(2) 日(2) 時(2) 分(2) 秒(2) ミリ秒(2) エラー詳細(4) 紙詰まり詳細(4)</para>
    /// <para>結果が0以外の場合、データ部は結果だけです。</para>
    /// <para>1件のエラー詳細か紙詰まり詳細には、いずれか1つのビットが立ちます。</para>
    /// </summary>
    [Serializable]
    public class CC16GetErrorLogResponseTelegram : BaseCaracalTelegram
    {
        /// <summary>
        /// エラーログ1件のバイト数です。
        /// </summary>
        public const int ErrorLogLength = SystemTimeLength + CaracalIFConstants.ErrorDetailLength + CaracalIFConstants.JamDetailLength;

        /// <summary>
        /// エラーログの一覧です。
        /// </summary>
        public List<CaracalErrorData> errorList;

        /// <summary>
        /// カラカル製品 エラーログ取得応答(受信)通信データクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="bin">バイナリデータ</param>
        public CC16GetErrorLogResponseTelegram(byte[] bin)
            : base(bin)
        {
            // The bytes are stored before the result check, so they stay available for a failed
            // reply too. In that case errorList stays null.
            this.BinaryData = bin;
            int offset = CaracalIFConstants.HeaderLength;
            this.ResponseCode = this.GetInt32(bin, offset, CaracalIFConstants.ResponseCodeLength);
            offset += CaracalIFConstants.ResponseCodeLength;
            if (this.ResponseCode != CaracalIFConstants.ResponseCodeSuccess)
            {
                return;
            }
            // A count of zero or less leaves an empty list, since the loop body never runs.
            int count = this.GetInt32(bin, offset, CaracalIFConstants.ErrorLogCountLength);
            offset += CaracalIFConstants.ErrorLogCountLength;

            this.errorList = new List<CaracalErrorData>();
            for (int i = 0; i < count; i++)
            {
                // Record i starts at HeaderLength + ResponseCodeLength + ErrorLogCountLength + i ×
                // ErrorLogLength. The two masks are read at fixed distances inside the record, and
                // offset moves one whole record per pass.
                DateTime errorTime = this.GetDateTime(bin, offset);
                int errorDetail = this.GetInt32(bin, offset + SystemTimeLength, CaracalIFConstants.ErrorDetailLength);
                int jamDetail = this.GetInt32(bin, offset + SystemTimeLength + CaracalIFConstants.ErrorDetailLength, CaracalIFConstants.JamDetailLength);
                offset += ErrorLogLength;

                // Only the reduced status and the time are kept; the raw masks are dropped here.
                var errorData = new CaracalErrorData(ToStatus(errorDetail, jamDetail));
                errorData.ErrorTime = errorTime;
                this.errorList.Add(errorData);
            }
        }

        /// <summary>
        /// レスポンスコードを取得します。
        /// </summary>
        public int ResponseCode { get; private set; }

        /// <summary>
        /// 受信したバイナリデータを取得します。
        /// </summary>
        public byte[] BinaryData { get; private set; }

        /// <summary>
        /// エラー詳細と紙詰まり詳細から障害の状態を求めます。
        /// </summary>
        /// <param name="errorDetail">エラー詳細</param>
        /// <param name="jamDetail">紙詰まり詳細</param>
        /// <returns>障害の状態</returns>
        private static CaracalStatus ToStatus(int errorDetail, int jamDetail)
        {
            // The checks run in a fixed priority and the first set bit wins: cover open, then the
            // three jam causes, then the other error causes. For example, an error mask with both
            // the cover and AGC bits gives ErrorOpenedCover, and a miss-feed jam beats every error
            // bit except the cover. When both masks are zero, or only unlisted bits are set, the
            // result is Unknown.
            if ((errorDetail & CaracalIFConstants.StatusErrorOpenedCover) != 0) return CaracalStatus.ErrorOpenedCover;
            if ((jamDetail & CaracalIFConstants.StatusJamMissFeed) != 0) return CaracalStatus.JamMissFeed;
            if ((jamDetail & CaracalIFConstants.StatusJamRemaining) != 0) return CaracalStatus.JamRemaining;
            if ((jamDetail & CaracalIFConstants.StatusJamSizeError) != 0) return CaracalStatus.JamSizeError;
            if ((errorDetail & CaracalIFConstants.StatusErrorAgc) != 0) return CaracalStatus.ErrorAgc;
            if ((errorDetail & CaracalIFConstants.StatusErrorFullStrageNameCard) != 0) return CaracalStatus.ErrorFullStrageNameCard;
            if ((errorDetail & CaracalIFConstants.StatusErrorNohingSavedStrage) != 0) return CaracalStatus.ErrorNothingSavedStrage;
            if ((errorDetail & CaracalIFConstants.StatusErrorFullRomCapacity) != 0) return CaracalStatus.ErrorFullRomCapacity;
            return CaracalStatus.Unknown;
        }
    }
}
