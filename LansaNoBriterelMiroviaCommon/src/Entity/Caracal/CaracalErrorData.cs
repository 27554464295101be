using System;
using LansaNo.Briterel.MiroviaCommon.Constants.Caracal;

namespace LansaNo.Briterel.MiroviaCommon.Entity.Caracal
{
    /// <summary>
    /// カラカル製品の障害情報を表すクラスです。
    /// </summary>
    [Serializable]
    public class CaracalErrorData
    {
        /// <summary>
        /// 障害情報のインスタンスを初期化します。発生時刻は現在時刻です。
        /// </summary>
        /// <param name="status">障害の状態</param>
        public CaracalErrorData(CaracalStatus status)
        {
            this.Status = status;
            this.ErrorTime = DateTime.Now;
        }

        /// <summary>
        /// シリアル番号を取得、設定します。
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// IPアドレスを取得、設定します。
        /// </summary>
        public string IpAddress { get; set; }

        /// <summary>
        /// USB接続かを取得、設定します。
        /// </summary>
        public bool IsUsb { get; set; }

        /// <summary>
        /// 障害の状態を取得します。
        /// </summary>
        public CaracalStatus Status { get; private set; }

        /// <summary>
        /// 発生時刻を取得します。
        /// </summary>
        public DateTime ErrorTime { get; internal set; }

        /// <summary>
        /// 障害の内容を取得します。
        /// </summary>
        public string StatusName
        {
            get { return CaracalStatusName.ToString(this.Status); }
        }
    }
}
