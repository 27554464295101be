/*
 * Builds the outgoing request that sets the device's clock. The caller fills Year through Second,
 * then ToBinary allocates a header-plus-data buffer sized from DataSize. It writes each value as a
 * fixed-width integer in year, month, day, hour, minute, second order, advancing the offset by
 * each field's own width. The constructor must have run before ToBinary, since it fixes the
 * command number and the DataSize that sizes the buffer.
 */
using LansaNo.Briterel.MiroviaCommon.Constants.Caracal;

namespace LansaNo.Briterel.MiroviaCommon.Entity.Caracal
{
    /// <summary>
    /// カラカル製品 システム日時変更要求(送信)通信データを表現するクラスです。
    /// <para>データ部：年(2) 月(2) 日(2) 時(2) 分(2) 秒(2) ミリ秒(2)</para>
    /// </summary>
    public class CC07ChangeSystemTimeRequestTelegram : BaseCaracalTelegram
    {
        /// <summary>
        /// カラカル製品 システム日時変更要求(送信)通信データクラスのインスタンスを初期化します。
        /// </summary>
        public CC07ChangeSystemTimeRequestTelegram() : base()
        {
            this.CommandId = CaracalIFConstants.CaracalCommandId;
            this.CommandNumber = "07";
            // DataSize covers the whole date-time block. Whatever that block holds past the
            // seconds field is never written by ToBinary.
            this.DataSize = SystemTimeLength;
        }

        /// <summary>
        /// 年を設定、取得します。
        /// </summary>
        public int Year { get; set; }

        /// <summary>
        /// 月を設定、取得します。
        /// </summary>
        public int Month { get; set; }

        /// <summary>
        /// 日を設定、取得します。
        /// </summary>
        public int Day { get; set; }

        /// <summary>
        /// 時を設定、取得します。
        /// </summary>
        public int Hour { get; set; }

        /// <summary>
        /// 分を設定、取得します。
        /// </summary>
        public int Minute { get; set; }

        /// <summary>
        /// 秒を設定、取得します。
        /// </summary>
        public int Second { get; set; }

        /// <summary>
        /// 通信データをバイナリデータ形式に変換します。ミリ秒は 0 を送信します。
        /// </summary>
        /// <returns>バイナリデータ</returns>
        public override byte[] ToBinary()
        {
            // A new array is zero-filled, so any bytes not written below, including the trailing
            // millisecond field, go out as zero.
            byte[] buf = new byte[CaracalIFConstants.HeaderLength + this.DataSize];
            int offset = this.SetHeader(buf);
            this.SetInt32(this.Year, buf, offset, CaracalIFConstants.SystemTimeYearLength);
            offset += CaracalIFConstants.SystemTimeYearLength;
            this.SetInt32(this.Month, buf, offset, CaracalIFConstants.SystemTimeMonthLength);
            offset += CaracalIFConstants.SystemTimeMonthLength;
            this.SetInt32(this.Day, buf, offset, CaracalIFConstants.SystemTimeDayLength);
            offset += CaracalIFConstants.SystemTimeDayLength;
            this.SetInt32(this.Hour, buf, offset, CaracalIFConstants.SystemTimeHourLength);
            offset += CaracalIFConstants.SystemTimeHourLength;
            this.SetInt32(this.Minute, buf, offset, CaracalIFConstants.SystemTimeMinuteLength);
            offset += CaracalIFConstants.SystemTimeMinuteLength;
            // There is no offset advance after this write because nothing else is written after
            // the seconds field.
            this.SetInt32(this.Second, buf, offset, CaracalIFConstants.SystemTimeSecondLength);
            return buf;
        }
    }
}
