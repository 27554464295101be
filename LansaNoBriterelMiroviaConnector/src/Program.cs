/*
 * Starts a Windows Forms application in one of two modes. If exactly one argument is given and it
 * names an existing .sdn file, a standalone SdnViewerForm opens and the method returns before
 * logging or the single-instance check. Otherwise it sets up logging and takes a named mutex so
 * only one instance runs. A second instance instead restores and raises the windows of other
 * processes with the same name. The first instance may launch a daemon executable, stops early on
 * /Q, and shows MainForm only if ApplicationController initializes successfully, holding the mutex
 * until that form closes.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using LansaNo.Briterel.MiroviaCommon.Controller;
using LansaNo.Briterel.MiroviaCommon.Model;
using LansaNo.Briterel.MiroviaCommon.Module;
using LansaNo.Briterel.MiroviaCommon.Util;
using LansaNo.Briterel.MiroviaCommon.Windows;
using LansaNo.Briterel.MiroviaCommon.Constants;

namespace LansaNo.Briterel.MiroviaConnector
{
    /// <summary>
    /// アプリケーションのメイン エントリ ポイントです。
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main(params string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // 連携ビューワ起動処理
            // argsがnullでなく配列の要素数が1で、拡張子が「.sdn」ファイルの場合のみ実行
            if (args != null && args.Length == 1)
            {
                string filePath = args[0];
                try
                {
                    // ToUpper makes the extension test case-insensitive, so "a.sdn" becomes
                    // "A.SDN" and matches; a directory whose name ends in .sdn is rejected.
                    if (filePath.ToUpper().EndsWith(".SDN") && File.Exists(filePath) && !Directory.Exists(filePath))
                    {
                        // 単体での動作モード設定
                        Application.EnableVisualStyles();
                        Application.SetCompatibleTextRenderingDefault(false);
                        SdnViewerForm viewer = new SdnViewerForm();
                        viewer.FileName = filePath;
                        Application.Run(viewer);
                        return;
                    }
                }
                catch
                {
                    // Any exception from these checks or from the viewer ends the process with
                    // exit code -1 instead of falling through to normal startup.
                    Environment.Exit(-1);
                    return;
                }
            }

            // ログ初期化
            Logger.Initialize(FileNameConstants.ApplicationLogFilePath);

            // 二重起動防止
            Mutex mainMutex = Sync("LansaNo.Briterel.DNFConnector");
            // Null means either that another instance owns the mutex or that the check itself
            // failed; both cases end here, before the daemon is started.
            if (mainMutex == null)
            {
                // 二重起動
                Process[] processes = GetPreviousProcess();

                foreach (Process process in processes)
                {
                    // Processes with no main window (a zero handle) are skipped.
                    if (process != null && process.MainWindowHandle != IntPtr.Zero)
                    {
                        // 前回起動プロセスのメインウィンドウを最前面に持ってくる処理
                        WakeupWindow(process.MainWindowHandle);
                    }
                }
                return;
            }

            if (ApplicationInformation.IsDaemonInstalled)
            {
                try
                {
                    // 常駐プログラムの起動
                    String daemonPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "DNFConnector_daemon.exe");
                    // A launch failure is only logged, and startup continues.
                    Process.Start(daemonPath);
                }
                catch (Exception e)
                {
                    Logger.Error("常駐プログラムの起動に失敗", e);
                }
            }

            // /Q指定時はここで終了
            if (args != null)
            {
                foreach (string arg in args)
                {
                    if (arg == "/Q")
                    {
                        // The /Q comparison is case-sensitive and may match any argument; the
                        // daemon has already been started at this point, and the main form is
                        // never shown.
                        mainMutex.Close();
                        return;
                    }
                }
            }

            ApplicationController controller = new ApplicationController(null);
            if (controller.InitializeApplication(args) != ProcessResult.Success)
            {
                // 終了
                return;
            }

            // アプリケーションを起動
            Application.Run(new MainForm());

            // KeepAlive keeps the mutex reachable until Application.Run returns, so the garbage
            // collector cannot finalize it while the form is open.
            GC.KeepAlive(mainMutex);
            mainMutex.Close();
        }

        /// <summary>
        /// 自アプリケーションの二重起動を防止します。
        /// </summary>
        /// <param name="mutexName"></param>
        /// <returns>二重起動してたらnull。未起動ならミューテックスオブジェクト。</returns>
        private static Mutex Sync(string mutexName)
        {
            Mutex mutex = null;
            try
            {
                mutex = new Mutex(false, mutexName);
                // A zero timeout tries to acquire the mutex without blocking; false means another
                // process owns it. The mutex is created with initiallyOwned false, so ownership
                // comes only from this call.
                if (!mutex.WaitOne(0, false))
                {
                    mutex.Close();
                    return null;
                }

                return mutex;
            }
            catch (Exception e)
            {
                // Returning null on an error makes Main treat the failure the same as a second
                // instance.
                Logger.Error("二重起動防止判定に失敗", e);

                if (mutex != null)
                {
                    mutex.Close();
                }
                return null;
            }
        }

        /// <summary>
        /// 指定したウィンドウを最前面に持ってくる処理（最小化されていれば元の大きさに戻す）
        /// </summary>
        /// <param name="hWnd"></param>
        public static void WakeupWindow(IntPtr hWnd)
        {
            // A minimized window is restored first so that bringing it to the top shows it at its
            // normal size.
            if (User32.IsIconic(hWnd))
            {
                User32.ShowWindowAsync(hWnd, User32.SW_RESTORE);
            }

            User32.BringWindowToTop(hWnd);
        }

        /// <summary>
        /// 既に起動しているプロセスの配列を取得します。
        /// </summary>
        /// <returns>起動しているプロセスの配列</returns>
        public static Process[] GetPreviousProcess()
        {
            Process currentProcess = Process.GetCurrentProcess();

            // Matching is by process name only, so any process with the same name counts; the
            // current process is excluded by Id.
            Process[] processByName = Process.GetProcessesByName(currentProcess.ProcessName);
            var processes = new List<Process>();

            foreach (Process item in processByName)
            {
                if (item.Id != currentProcess.Id)
                {
                    processes.Add(item);
                }
            }

            return processes.ToArray();
        }
    }
}
