/*
 * Builds the connect request. It is header-only, with command number 01 and DataSize 0, so the
 * inherited ToBinary emits just the header.
 */
using LansaNo.Briterel.MiroviaCommon.Constants.Caracal;

namespace LansaNo.Briterel.MiroviaCommon.Entity.Caracal
{
    /// <summary>
    /// カラカル製品 接続要求(送信)通信データを表現するクラスです。
    /// <para>データ部：なし</para>
    /// </summary>
    public class CC01ConnectRequestTelegram : BaseCaracalTelegram
    {
        /// <summary>
        /// カラカル製品 接続要求(送信)通信データクラスのインスタンスを初期化します。
        /// </summary>
        public CC01ConnectRequestTelegram() : base()
        {
            this.CommandId = CaracalIFConstants.CaracalCommandId;
            this.CommandNumber = "01";
            this.DataSize = 0;
        }
    }
}
