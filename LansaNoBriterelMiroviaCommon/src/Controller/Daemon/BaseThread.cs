using System.Threading;

namespace LansaNo.Briterel.MiroviaCommon.Controller.Daemon
{
    /// <summary>
    /// MainLoop をバックグラウンドスレッドで実行するスレッドの基底クラスです。
    /// MainLoop は running が false になったら終了します。
    /// </summary>
    public abstract class BaseThread
    {
        /// <summary>
        /// 実行中かどうかです。
        /// </summary>
        protected volatile bool running;

        /// <summary>
        /// MainLoop を実行するスレッドです。
        /// </summary>
        private Thread thread;

        /// <summary>
        /// スレッドで実行する処理です。
        /// </summary>
        protected abstract void MainLoop();

        /// <summary>
        /// スレッドを開始します。実行中の場合は何もしません。
        /// </summary>
        public virtual void Start()
        {
            if (this.thread != null && this.thread.IsAlive)
            {
                return;
            }
            this.running = true;
            this.thread = new Thread(this.MainLoop);
            this.thread.IsBackground = true;
            this.thread.Start();
        }

        /// <summary>
        /// スレッドに停止を要求します。
        /// </summary>
        public virtual void Stop()
        {
            this.running = false;
        }

        /// <summary>
        /// 処理の途中でもスレッドに停止を要求します。
        /// </summary>
        public virtual void Abort()
        {
            this.running = false;
        }
    }
}
