/*
 * Tells whether the process runs on a user's desktop, and starts a program from one command-line
 * string by splitting it into executable and arguments; a failed launch is logged and gives false
 * instead of throwing.
 */
using System;
using System.Diagnostics;

namespace LansaNo.Briterel.MiroviaCommon.Util.Daemon
{
    /// <summary>
    /// 常駐プログラムの汎用クラスです。
    /// </summary>
    public static class DaemonUtil
    {
        /// <summary>
        /// ログインしているユーザーのデスクトップで実行しているかを判定します。
        /// Windows ではサービスとして動いていないこと、その他の環境では画面（DISPLAY）を使えることで判定します。
        /// </summary>
        /// <returns>ユーザーのデスクトップで実行している場合は true</returns>
        public static bool IsRunByLoginUser()
        {
            // On Unix a set DISPLAY variable stands for a desktop session; elsewhere
            // UserInteractive is false for a service.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                return !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY"));
            }
            return Environment.UserInteractive;
        }

        /// <summary>
        /// コマンドラインをログインしているユーザーのデスクトップで実行します。
        /// この環境ではユーザーのデスクトップと同じ場所で動くため、そのまま実行します。
        /// </summary>
        /// <param name="commandLine">コマンドライン（"実行ファイル" 引数）</param>
        /// <returns>実行できた場合は true</returns>
        public static bool RunAsLoginUser(string commandLine)
        {
            try
            {
                string fileName = commandLine;
                string arguments = string.Empty;
                // A quoted path ends at its closing quote and an unquoted one at the first space;
                // with neither, end stays -1 and the whole string is the file name.
                int end = commandLine.StartsWith("\"") ? commandLine.IndexOf('"', 1) : commandLine.IndexOf(' ');
                if (end > 0)
                {
                    fileName = commandLine.Substring(0, end).Trim('"');
                    arguments = commandLine.Substring(end + 1).Trim();
                }
                Process.Start(fileName, arguments);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error("ログインユーザーでの起動に失敗", ex);
                return false;
            }
        }
    }
}
