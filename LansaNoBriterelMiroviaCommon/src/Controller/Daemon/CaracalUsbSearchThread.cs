namespace LansaNo.Briterel.MiroviaCommon.Controller.Daemon
{
    /// <summary>
    /// USB 接続の DNX100 を探すスレッドの代役です。この環境には USB 接続の本体がないため、
    /// 探索は何も見つけずに終わります。
    /// </summary>
    public class CaracalUsbSearchThread : BaseThread
    {
        /// <summary>
        /// インスタンスです。
        /// </summary>
        private static readonly CaracalUsbSearchThread instance = new CaracalUsbSearchThread();

        /// <summary>
        /// インスタンスを取得します。
        /// </summary>
        public static CaracalUsbSearchThread Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// メイン処理。USB 接続の本体は見つからないため、何もせずに終わります。
        /// </summary>
        protected override void MainLoop()
        {
        }
    }
}
