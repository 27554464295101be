/*
 * Wraps one ADO.NET command built from the caller's connection. The constructor sets its SQL text,
 * AddParameter attaches values, and one Execute method then runs it. ExecuteNonQuery and
 * ExecuteScalar dispose the command on return, so each instance serves a single such call.
 * ExecuteScalar<T> goes through ExecuteScalar and converts its result.
 */
using System;
using System.Data;

namespace LansaNo.Briterel.MiroviaCommon.Dao
{
    /// <summary>
    /// SQL ステートメントを実行するクラスです。
    /// </summary>
    public class SqlExecutor
    {
        /// <summary>
        /// 実行するコマンドです。
        /// </summary>
        private readonly IDbCommand command;

        /// <summary>
        /// SQL 実行クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="sql">SQL ステートメント</param>
        /// <param name="connection">データベース接続を表すオブジェクト</param>
        public SqlExecutor(string sql, IDbConnection connection)
        {
            this.command = connection.CreateCommand();
            this.command.CommandText = sql;
        }

        /// <summary>
        /// パラメータを追加します。
        /// </summary>
        /// <param name="name">パラメータ名</param>
        /// <param name="value">値</param>
        public void AddParameter(string name, object value)
        {
            IDbDataParameter parameter = this.command.CreateParameter();
            parameter.ParameterName = name;
            // A null value is sent as DBNull.Value, which the provider binds as SQL NULL.
            parameter.Value = value ?? DBNull.Value;
            this.command.Parameters.Add(parameter);
        }

        /// <summary>
        /// SQL ステートメントを実行し、影響を受けた行数を返します。
        /// </summary>
        /// <returns>影響を受けた行数</returns>
        public int ExecuteNonQuery()
        {
            using (this.command)
            {
                return this.command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// SQL ステートメントを実行し、最初の行の最初の列を返します。
        /// </summary>
        /// <returns>最初の行の最初の列の値。行がない場合は null</returns>
        public object ExecuteScalar()
        {
            using (this.command)
            {
                object result = this.command.ExecuteScalar();
                // A missing row, for which the command returns null, and a NULL column both reach
                // the caller as null.
                return result == DBNull.Value ? null : result;
            }
        }

        /// <summary>
        /// SQL ステートメントを実行し、最初の行の最初の列を指定した型で返します。
        /// </summary>
        /// <typeparam name="T">戻り値の型</typeparam>
        /// <returns>最初の行の最初の列の値。行がない場合は既定値</returns>
        public T ExecuteScalar<T>()
        {
            object result = ExecuteScalar();
            if (result == null)
            {
                // No row or a NULL value yields T's default, e.g. 0 for int, so NULL and zero look
                // the same.
                return default(T);
            }
            // A long 5 becomes int 5 when T is int; a value outside T's range throws
            // OverflowException.
            return (T)Convert.ChangeType(result, typeof(T));
        }

        /// <summary>
        /// SQL ステートメントを実行し、結果を読み取るリーダーを返します。
        /// </summary>
        /// <returns>データリーダー</returns>
        public IDataReader ExecuteReader()
        {
            // This command is not disposed here, and CommandBehavior.Default leaves the connection
            // open when the reader closes, so the caller owns the reader.
            return this.command.ExecuteReader(CommandBehavior.Default);
        }
    }
}
