/*
 * Runs the background helper as a single instance. After logging starts, it exits if a running
 * helper is detected or the named mutex is already held. Otherwise it initializes the system
 * database and popups, runs a hidden form's message loop, and terminates the device manager and
 * database when the loop returns. Once the mutex is taken, the process-id file is deleted and the
 * mutex released whether or not an exception occurs.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using LansaNo.Briterel.MiroviaCommon.Constants;
using LansaNo.Briterel.MiroviaCommon.Controller.Daemon;
using LansaNo.Briterel.MiroviaCommon.Forms.Daemon;
using LansaNo.Briterel.MiroviaCommon.Model;
using LansaNo.Briterel.MiroviaCommon.Model.Settings;
using LansaNo.Briterel.MiroviaCommon.Util;

namespace LansaNo.Briterel.MiroviaDaemon
{
    /// <summary>
    /// 常駐プログラムのメイン エントリ ポイントです。
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// 常駐プログラムのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // ログ初期化
            Logger.Initialize(FileNameConstants.DaemonLogFilePath);

            // 二重起動防止（名前付きミューテックスをプロセス間で共有しない環境では、実行中の常駐プログラムを見ます。）
            if (ApplicationInformation.IsDaemonRunning)
            {
                return;
            }
            using (Mutex mutex = new Mutex(false, AppSettings.DaemonMutexName))
            {
                // A zero timeout makes this a non-blocking test. A held mutex means another copy
                // is running, so this one returns before the try and leaves that copy's process-id
                // file alone.
                if (!mutex.WaitOne(0, false))
                {
                    return;
                }

                try
                {
                    SystemDatabaseModel.Instance.Initialize();
                    DaemonMessagePopup.Initialize();

                    // 通信の受付を始めるフォームの読み込みの後で、実行中であることを知らせます。
                    DummyForm form = new DummyForm();
                    // Writing the file in Load means it appears only after the message loop has
                    // started.
                    form.Load += (sender, e) => File.WriteAllText(ApplicationInformation.DaemonProcessIdFilePath, Process.GetCurrentProcess().Id.ToString());
                    Application.Run(form);

                    DeviceManager.Instance.Terminate();
                    SystemDatabaseModel.Instance.Terminate();
                }
                catch (Exception e)
                {
                    Logger.Error("常駐プログラムで例外発生", e);
                }
                finally
                {
                    File.Delete(ApplicationInformation.DaemonProcessIdFilePath);
                    mutex.ReleaseMutex();
                }
            }
        }
    }
}
