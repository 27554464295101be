/*
 * Checks installation and run state. Installation is judged by whether the executables exist in
 * the running program's folder. The daemon counts as running when the process ID in its pid file,
 * inside the system database folder, belongs to a process that has not exited.
 */
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using LansaNo.Briterel.MiroviaCommon.Constants;
using LansaNo.Briterel.MiroviaCommon.Model.Settings;

namespace LansaNo.Briterel.MiroviaCommon.Util
{
    /// <summary>
    /// インストールと実行の状態を調べるクラスです。
    /// </summary>
    public static class ApplicationInformation
    {
        /// <summary>
        /// 常駐プログラムの実行ファイル名です。
        /// </summary>
        private const string DaemonExeFileName = "DNFConnector_daemon.exe";

        /// <summary>
        /// 実行中の常駐プログラムが自分のプロセスIDを書くファイルのパスを取得します。
        /// </summary>
        public static string DaemonProcessIdFilePath
        {
            get { return Path.Combine(FileNameConstants.SystemDatabaseFolderPath, "daemon.pid"); }
        }

        /// <summary>
        /// 常駐プログラムがこのプログラムと同じフォルダにあるかを取得します。
        /// </summary>
        public static bool IsDaemonInstalled
        {
            // The path is resolved from Application.ExecutablePath, so the current working
            // directory does not affect the result.
            get { return File.Exists(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), DaemonExeFileName)); }
        }

        /// <summary>
        /// メイン画面のプログラムがこのプログラムと同じフォルダにあるかを取得します。
        /// </summary>
        public static bool IsApplicationInstalled
        {
            get { return File.Exists(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), AppSettings.ApplicationExeFileName)); }
        }

        /// <summary>
        /// 常駐プログラムが実行中かを取得します。常駐プログラムが書いたプロセスIDのプロセスが動いていれば実行中です。
        /// </summary>
        public static bool IsDaemonRunning
        {
            get
            {
                try
                {
                    // The file must contain only an integer. A missing file, text that is not a
                    // number, or an ID with no matching process all throw.
                    int processId = int.Parse(File.ReadAllText(DaemonProcessIdFilePath));
                    return !Process.GetProcessById(processId).HasExited;
                }
                catch
                {
                    // Every such failure is reported as not running, so this property never
                    // throws.
                    return false;
                }
            }
        }
    }
}
