/*
 * Reads and writes the common_settings key/value table, one text value per unique text key, on a
 * connection supplied by the caller. The caller picks Insert for new keys and Update for existing
 * ones; neither acts as an upsert.
 */
using System.Data;

namespace LansaNo.Briterel.MiroviaCommon.Dao.Briterel
{
    /// <summary>
    /// 共通設定情報テーブルのデータベースアクセスを操作するクラスです。
    /// </summary>
    public class CommonSettingsDao : BaseBriterelDao
    {
        /// <summary>
        /// データベースアクセスのクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="connection">データベース接続を表すオブジェクト</param>
        public CommonSettingsDao(IDbConnection connection)
            : base(connection)
        {
        }

        /// <summary>
        /// テーブルを作成します。
        /// </summary>
        public override void CreateTable()
        {
            // IF NOT EXISTS makes table creation repeatable on every startup without error.
            string sql = @"
CREATE TABLE IF NOT EXISTS common_settings
(
    settings_key   TEXT,
    settings_value TEXT,
    PRIMARY KEY (settings_key)
);
";
            // SQLの実行
            var executor = new SqlExecutor(sql, Connection);
            executor.ExecuteNonQuery();
        }

        /// <summary>
        /// インデックスを作成します。
        /// </summary>
        public override void CreateIndex()
        {
        }

        /// <summary>
        /// 共通設定情報テーブルから指定したキーの値を検索します。
        /// </summary>
        /// <param name="key">設定キー</param>
        /// <returns>取得した設定値</returns>
        public string Select(string key)
        {
            // The primary key means at most one row matches, so a single scalar read is enough.
            string sql = @"
SELECT 
    settings_value
FROM 
    common_settings
WHERE
    settings_key = @settings_key
";
            var executor = new SqlExecutor(sql, Connection);
            executor.AddParameter("@settings_key", key);
            return executor.ExecuteScalar<string>();
        }

        /// <summary>
        /// 共通設定情報テーブルに指定したキーの値を挿入します。
        /// </summary>
        /// <param name="key">設定キー</param>
        /// <param name="value">設定値</param>
        public void Insert(string key, string value)
        {
            // A key already in the table breaks the primary key and makes this insert fail; use
            // Update for existing keys.
            string sql = @"
INSERT INTO common_settings
(
    settings_key,
    settings_value
)
values
(
    @settings_key,
    @settings_value
);
";
            var executor = new SqlExecutor(sql, Connection);
            executor.AddParameter("@settings_key", key);
            executor.AddParameter("@settings_value", value);
            executor.ExecuteNonQuery();
        }

        /// <summary>
        /// 共通設定情報テーブルの指定したキーの値を更新します。
        /// </summary>
        /// <param name="key">設定キー</param>
        /// <param name="value">設定値</param>
        public void Update(string key, string value)
        {
            // A key not in the table updates zero rows and raises no error.
            string sql = @"
UPDATE common_settings SET
    settings_value = @settings_value
WHERE
    settings_key   = @settings_key
;";
            var executor = new SqlExecutor(sql, Connection);
            executor.AddParameter("@settings_key", key);
            executor.AddParameter("@settings_value", value);
            executor.ExecuteNonQuery();
        }

        /// <summary>
        /// 共通設定情報テーブルから指定したキーを削除します。
        /// </summary>
        /// <param name="key">設定キー</param>
        public void Delete(string key)
        {
            // Deleting a missing key removes nothing and raises no error.
            string sql = @"DELETE FROM common_settings WHERE settings_key = @settings_key;";
            var executor = new SqlExecutor(sql, Connection);
            executor.AddParameter("@settings_key", key);
            executor.ExecuteNonQuery();
        }
    }
}
