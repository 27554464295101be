/*
 * Reports the running program's version and compares version strings.
 */
using System;
using System.Reflection;

namespace LansaNo.Briterel.MiroviaCommon.Util
{
    /// <summary>
    /// バージョンの汎用クラスです。
    /// </summary>
    public static class VersionUtil
    {
        /// <summary>
        /// 実行中のプログラムのバージョン（メジャー.マイナー.ビルド）を取得します。
        /// </summary>
        public static string CurrentVersionR
        {
            get
            {
                Assembly assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
                return assembly.GetName().Version.ToString(3);
            }
        }

        /// <summary>
        /// 2つのバージョン文字列を比べます。
        /// </summary>
        /// <param name="version1">バージョン1</param>
        /// <param name="version2">バージョン2</param>
        /// <returns>バージョン1が古ければ負、同じなら0、新しければ正</returns>
        public static int Compare(string version1, string version2)
        {
            // Parts compare as numbers, so 1.10 is newer than 1.9; malformed or null strings
            // throw.
            return new Version(version1).CompareTo(new Version(version2));
        }
    }
}
