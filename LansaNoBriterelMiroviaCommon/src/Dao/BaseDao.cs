using System;
using System.Data;
using LansaNo.Briterel.MiroviaCommon.Util;

namespace LansaNo.Briterel.MiroviaCommon.Dao
{
    /// <summary>
    /// データベースアクセスの基底クラスです。
    /// </summary>
    public abstract class BaseDao : IDisposable
    {
        /// <summary>
        /// データベース接続を表すオブジェクトです。
        /// </summary>
        protected IDbConnection connection;

        /// <summary>
        /// トランザクションを表すオブジェクトです。
        /// </summary>
        protected IDbTransaction transaction;

        /// <summary>
        /// データベース接続を表すオブジェクトを取得します。
        /// </summary>
        public IDbConnection Connection
        {
            get { return connection; }
        }

        /// <summary>
        /// データベースアクセスのクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="path">データベースファイル</param>
        public BaseDao(string path)
        {
            // Only builds the connection; nothing is opened until Open is called.
            string connectionString = GetConnectionString(path);
            connection = DbConnectionFactory.GetDbConnection(connectionString);
            transaction = null;
        }

        /// <summary>
        /// データベースアクセスのクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="connection">データベース接続を表すオブジェクト</param>
        public BaseDao(IDbConnection connection)
        {
            // A shared connection lets several DAOs work on one database; Dispose on any of them
            // will close it for all.
            this.connection = connection;
            transaction = null;
        }

        /// <summary>
        /// 接続文字列を取得します。
        /// </summary>
        /// <param name="databaseName">データベースファイル</param>
        /// <returns>接続文字列</returns>
        protected string GetConnectionString(string databaseName)
        {
            // The path is wrapped in double quotes so spaces or semicolons in it do not split the
            // connection string; writes are allowed and the default timeout is 5.
            return @"Data Source=""" + databaseName + @""";" + 
                           @"Read Only=False;" + 
                           @"Default Timeout=5;";
        }

        /// <summary>
        /// 使用中のリソースを破棄します。
        /// </summary>
        public virtual void Dispose()
        {
            // トランザクションのロールバック
            Rollback();
            // 接続のクローズ
            if (connection != null && connection.State != ConnectionState.Closed)
            {
                // Connection is cleared only when it was still open; a closed connection stays
                // referenced.
                connection.Close();
                connection = null;
            }
        }

        /// <summary>
        /// データベースの接続を開きます。
        /// </summary>
        public virtual void Open()
        {
            // Opening an already open connection is skipped, so Open can be called repeatedly.
            if (connection != null && connection.State == ConnectionState.Closed)
            {
                connection.Open();
                Synchronous();
            }
        }

        /// <summary>
        /// トランザクションを開始します。
        /// </summary>
        public virtual void BeginTransaction()
        {
            // A second BeginTransaction keeps the existing transaction instead of nesting one.
            if (transaction == null)
            {
                transaction = connection.BeginTransaction();
            }
        }

        /// <summary>
        /// トランザクションをコミットします。
        /// </summary>
        public virtual void Commit()
        {
            if (transaction != null)
            {
                transaction.Commit();
                // Dispose and null after commit so a later BeginTransaction can start a fresh
                // transaction.
                transaction.Dispose();
                transaction = null;
            }
        }

        /// <summary>
        /// トランザクションをロールバックします。
        /// </summary>
        public virtual void Rollback()
        {
            if (transaction != null)
            {
                // Rollback and Dispose failures are only logged, so Dispose still goes on to close
                // the connection.
                try
                {
                    transaction.Rollback();
                }
                catch (Exception ex)
                {
                    Logger.Error("ロールバック失敗", ex);
                }
                try
                {
                    transaction.Dispose();
                }
                catch(Exception ex)
                {
                    Logger.Error("トランザクション破棄失敗", ex);
                }
                // Cleared even if rollback failed, so the DAO never keeps a broken transaction.
                transaction = null;
            }
        }

        /// <summary>
        /// テーブルを作成します。
        /// </summary>
        public abstract void CreateTable();

        /// <summary>
        /// インデックスを作成します。
        /// </summary>
        public abstract void CreateIndex();

        /// <summary>
        /// 最後に挿入された行の ID を取得します。
        /// </summary>
        /// <returns>最後に挿入された行の ID</returns>
        public int LastInsertRowId()
        {
            // SQLステートメント
            string sql = @"
SELECT LAST_INSERT_ROWID();
";
            // SQLの実行
            var executor = new SqlExecutor(sql, connection);
            // Convert.ToInt32 throws OverflowException if the row id is beyond the Int32 range.
            return Convert.ToInt32(executor.ExecuteScalar());
        }

        /// <summary>
        /// 指定されたファイルをデータベースにアタッチします。
        /// </summary>
        /// <param name="fileName">アタッチするファイル</param>
        /// <param name="alias">エイリアス</param>
        public void Attach(string fileName, string alias)
        {
            // SQLステートメント
            string sql =
@"
ATTACH @filePath as @name;
";
            // SQLの実行
            var executor = new SqlExecutor(sql, connection);
            // File name and alias are bound as parameters instead of being written into the SQL
            // text.
            executor.AddParameter("@filePath", fileName);
            executor.AddParameter("@name", alias);
            executor.ExecuteNonQuery();
        }

        /// <summary>
        /// データベースの完全性チェックを行います。
        /// </summary>
        /// <param name="connection">対象のデータベース</param>
        /// <returns>不整合な点の情報</returns>
        public static string IntegrityCheck(IDbConnection connection)
        {
            // SQLステートメント
            string sql =
@"
PRAGMA integrity_check(1);
";
            // SQLの実行
            var executor = new SqlExecutor(sql, connection);
            // integrity_check(1) stops at the first problem and returns one row; SQLite returns
            // "ok" when none is found.
            var result = executor.ExecuteScalar();
            if (result == null)
            {
                // A null result becomes an empty string so callers always get a string.
                return string.Empty;
            }

            return result.ToString();
        }

        /// <summary>
        /// データベースの文法解析、メモリの開放、未使用領域の解放を行います。
        /// </summary>
        /// <param name="connection">対象のデータベース</param>
        public static void Vacuum(IDbConnection connection)
        {
            // SQLステートメント
            string sqlVac = @"
VACUUM;
";
            // SQLの実行
            var vacExecutor = new SqlExecutor(sqlVac, connection);
            // VACUUM rebuilds the database file; SQLite refuses it while a transaction is open on
            // the connection.
            vacExecutor.ExecuteNonQuery();
        }

        /// <summary>
        /// データベースのインデックスをを再作成します。
        /// </summary>
        /// <param name="connection">対象のデータベース</param>
        public static void ReIndex(IDbConnection connection)
        {
            // SQLステートメント
            string sqlReIndex = @"
REINDEX;
";
            // SQLの実行
            var reIndexExecutor = new SqlExecutor(sqlReIndex, connection);
            reIndexExecutor.ExecuteNonQuery();
        }

        /// <summary>
        /// 同期方式を NORMAL に設定した後、キャッシュサイズを 10000 に設定します。
        /// </summary>
        public void Synchronous()
        {
            // SQLステートメント
            string sql =
@"
PRAGMA synchronous = NORMAL;
PRAGMA cache_size = 10000;
";
            // SQLの実行
            var executor = new SqlExecutor(sql, connection);
            executor.ExecuteNonQuery();
        }
    }
}
