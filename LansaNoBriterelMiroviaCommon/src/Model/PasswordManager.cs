/*
 * Keeps file passwords in memory, keyed by stock ID, in one static dictionary that every caller
 * shares for the life of the process. SavePassword fills it and GetPassword reads it back.
 */
using System.Collections.Generic;

namespace LansaNo.Briterel.MiroviaCommon.Model
{
    /// <summary>
    /// ファイルのパスワードを管理するクラスです。
    /// </summary>
    public static class PasswordManager
    {

        /// <summary>
        /// ファイル毎のパスワードを保持する辞書です。
        /// </summary>
        private static Dictionary<string,string> passwordDictionary = new Dictionary<string,string>();

        /// <summary>
        /// 指定したファイルのパスワードを取得します。
        /// 保持していないファイルの場合は、nullを返却します。
        /// </summary>
        /// <param name="stockId">ファイルのストックID</param>
        /// <returns>パスワード</returns>
        public static string GetPassword(string stockId)
        {
            // A null stock ID makes ContainsKey throw ArgumentNullException, because Dictionary
            // keys cannot be null. An ID never saved falls through to null.
            if (passwordDictionary.ContainsKey(stockId))
            {
                return passwordDictionary[stockId];
            }
            return null;
        }

        /// <summary>
        /// 指定したファイルのパスワードを保存します。
        /// </summary>
        /// <param name="stockId">ストックID</param>
        /// <param name="password">パスワード</param>
        public static void SavePassword(string stockId, string password)
        {
            // The indexer adds a new ID or overwrites an existing one, so saving twice keeps only
            // the last password.
            passwordDictionary[stockId] = password;
        }

    }
}
