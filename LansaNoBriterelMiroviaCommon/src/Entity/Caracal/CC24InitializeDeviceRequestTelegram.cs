/*
 * Builds the device-initialize request, which is only a header. DataSize is zero and no ToBinary
 * override is declared, so the bytes come from the base class's ToBinary.
 */
using LansaNo.Briterel.MiroviaCommon.Constants.Caracal;

namespace LansaNo.Briterel.MiroviaCommon.Entity.Caracal
{
    /// <summary>
    /// カラカル製品 本体初期化要求(送信)通信データを表現するクラスです。
    /// <para>データ部：なし</para>
    /// </summary>
    public class CC24InitializeDeviceRequestTelegram : BaseCaracalTelegram
    {
        /// <summary>
        /// カラカル製品 本体初期化要求(送信)通信データクラスのインスタンスを初期化します。
        /// </summary>
        public CC24InitializeDeviceRequestTelegram() : base()
        {
            this.CommandId = CaracalIFConstants.CaracalCommandId;
            this.CommandNumber = "24";
            this.DataSize = 0;
        }
    }
}
