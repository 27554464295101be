/*
 * Parses the reply to a status request into counts, the device clock as text, and a set of boolean
 * flags. The constructor reads the result code and stops unless it is success. Otherwise it stores
 * three raw bit masks for status, error and jam details, then the saved image count, the free
 * space and the clock. Each flag property tests one bit of one mask on every read, so no flag is
 * copied out at parse time. After a failed reply all masks are zero, every flag reads false, the
 * counts are zero and DateTime is null.
 */
using System;
using LansaNo.Briterel.MiroviaCommon.Constants.Caracal;

namespace LansaNo.Briterel.MiroviaCommon.Entity.Caracal
{
    /// <summary>
    /// カラカル製品 ステータス取得応答(受信)通信データを表現するクラスです。
    /// <para>データ部：取得コマンド結果(4) ステータス情報(4：StatusInfo* のビット) エラー詳細(4：StatusError* のビット)
    /// 紙詰まり詳細(4：StatusJam* のビット) 保存履歴件数(4) 本体の空き容量(4)
    /// システム日時 年(2) 月(2) 日(2) 時(2) 分(2) 秒(2) ミリ秒(2)</para>
    /// <para>結果が0以外の場合、データ部は結果だけです。</para>
    /// </summary>
    [Serializable]
    public class CC14GetStatusResponseTelegram : BaseCaracalTelegram
    {
        /// <summary>
        /// ステータス情報です。
        /// </summary>
        private int statusInfo;

        /// <summary>
        /// エラー詳細です。
        /// </summary>
        private int errorDetail;

        /// <summary>
        /// 紙詰まり詳細です。
        /// </summary>
        private int jamDetail;

        /// <summary>
        /// カラカル製品 ステータス取得応答(受信)通信データクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="bin">バイナリデータ</param>
        public CC14GetStatusResponseTelegram(byte[] bin)
            : base(bin)
        {
            int offset = CaracalIFConstants.HeaderLength;
            // The width of this result field comes from GetStatusResultLength.
            this.Result = this.GetInt32(bin, offset, CaracalIFConstants.GetStatusResultLength);
            offset += CaracalIFConstants.GetStatusResultLength;
            if (this.Result != CaracalIFConstants.ResponseCodeSuccess)
            {
                return;
            }
            // The three masks are kept whole rather than split into separate values, so a new flag
            // needs only a property that tests another bit.
            this.statusInfo = this.GetInt32(bin, offset, CaracalIFConstants.StatusInfoLength);
            offset += CaracalIFConstants.StatusInfoLength;
            this.errorDetail = this.GetInt32(bin, offset, CaracalIFConstants.ErrorDetailLength);
            offset += CaracalIFConstants.ErrorDetailLength;
            this.jamDetail = this.GetInt32(bin, offset, CaracalIFConstants.JamDetailLength);
            offset += CaracalIFConstants.JamDetailLength;
            this.ImageCount = this.GetInt32(bin, offset, CaracalIFConstants.SaveImageCountLength);
            offset += CaracalIFConstants.SaveImageCountLength;
            this.RomFreeSpace = this.GetInt32(bin, offset, CaracalIFConstants.RomFreeSpaceLength);
            offset += CaracalIFConstants.RomFreeSpaceLength;
            // The clock block is decoded by GetDateTime and immediately formatted as yyyy/MM/dd
            // HH:mm:ss. No DateTime value is kept, and this is the last field read.
            this.DateTime = this.GetDateTime(bin, offset).ToString("yyyy/MM/dd HH:mm:ss");
        }

        /// <summary>
        /// 取得コマンド結果を取得します。
        /// </summary>
        public int Result { get; private set; }

        /// <summary>
        /// 本体のシステム日時（yyyy/MM/dd HH:mm:ss）を取得します。
        /// </summary>
        public string DateTime { get; private set; }

        /// <summary>
        /// 保存履歴件数を取得します。
        /// </summary>
        public int ImageCount { get; private set; }

        /// <summary>
        /// 本体の空き容量（バイト）を取得します。
        /// </summary>
        public int RomFreeSpace { get; private set; }

        /// <summary>
        /// 読み取り中かを取得します。
        /// </summary>
        public bool IsRunning
        {
            // For example, if statusInfo has only the run-mode bit set, IsRunning is true and the
            // other three status flags are false.
            get { return (this.statusInfo & CaracalIFConstants.StatusInfoRunMode) != 0; }
        }

        /// <summary>
        /// エラー詳細があるかを取得します。
        /// </summary>
        public bool HasErrorDetail
        {
            // This flag only says that the status word reports an error. The specific causes are
            // read from errorDetail by the Error properties below.
            get { return (this.statusInfo & CaracalIFConstants.StatusInfoError) != 0; }
        }

        /// <summary>
        /// 未転送の画像があるかを取得します。
        /// </summary>
        public bool HasTransferImage
        {
            get { return (this.statusInfo & CaracalIFConstants.StatusInfoTransferImage) != 0; }
        }

        /// <summary>
        /// 保存済みの画像があるかを取得します。
        /// </summary>
        public bool HasSaveImage
        {
            get { return (this.statusInfo & CaracalIFConstants.StatusInfoSaveImage) != 0; }
        }

        /// <summary>
        /// カバーが開いているかを取得します。
        /// </summary>
        public bool ErrorOpenedCover
        {
            // The Error properties all test errorDetail. Several can be true at once, since each
            // checks its own bit.
            get { return (this.errorDetail & CaracalIFConstants.StatusErrorOpenedCover) != 0; }
        }

        /// <summary>
        /// センサー反応が弱すぎるかを取得します。
        /// </summary>
        public bool ErrorAgc
        {
            get { return (this.errorDetail & CaracalIFConstants.StatusErrorAgc) != 0; }
        }

        /// <summary>
        /// 保存ボックスがいっぱいかを取得します。
        /// </summary>
        public bool ErrorFullStrageNameCard
        {
            get { return (this.errorDetail & CaracalIFConstants.StatusErrorFullStrageNameCard) != 0; }
        }

        /// <summary>
        /// 保存ボックスが検知できないかを取得します。
        /// </summary>
        public bool ErrorNothingSavedStrage
        {
            get { return (this.errorDetail & CaracalIFConstants.StatusErrorNohingSavedStrage) != 0; }
        }

        /// <summary>
        /// 本体メモリがいっぱいかを取得します。
        /// </summary>
        public bool ErrorFullRomCapacity
        {
            get { return (this.errorDetail & CaracalIFConstants.StatusErrorFullRomCapacity) != 0; }
        }

        /// <summary>
        /// 給紙に失敗したかを取得します。
        /// </summary>
        public bool JamMissFeed
        {
            // The Jam properties test jamDetail in the same way, independent of the error bits.
            get { return (this.jamDetail & CaracalIFConstants.StatusJamMissFeed) != 0; }
        }

        /// <summary>
        /// 重送または定形外の名刺かを取得します。
        /// </summary>
        public bool JamSizeError
        {
            get { return (this.jamDetail & CaracalIFConstants.StatusJamSizeError) != 0; }
        }

        /// <summary>
        /// 本体内に名刺が残っているかを取得します。
        /// </summary>
        public bool JamRemaining
        {
            get { return (this.jamDetail & CaracalIFConstants.StatusJamRemaining) != 0; }
        }
    }
}
