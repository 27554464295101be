/*
 * Reads the document software's executable path from the MiroviaLaunchPath app setting and treats
 * the software as installed only when that path is set and the file exists.
 */
using System.Configuration;
using System.IO;

namespace LansaNo.Briterel.MiroviaCommon.Util
{
    /// <summary>
    /// 名刺を登録する文書整理ソフト（ドキュメント整理PRO）を扱うクラスです。
    /// </summary>
    public static class MiroviaUtility
    {
        /// <summary>
        /// 文書整理ソフトの実行ファイルのパスを取得します。実行中のプログラムの設定ファイルの appSettings の
        /// MiroviaLaunchPath に書きます。
        /// </summary>
        public static string LaunchPath
        {
            // A missing key yields an empty string, never null.
            get { return ConfigurationManager.AppSettings["MiroviaLaunchPath"] ?? string.Empty; }
        }

        /// <summary>
        /// 文書整理ソフトがインストールされているかを取得します。
        /// </summary>
        public static bool IsInstalled
        {
            get { return LaunchPath.Length > 0 && File.Exists(LaunchPath); }
        }
    }
}
