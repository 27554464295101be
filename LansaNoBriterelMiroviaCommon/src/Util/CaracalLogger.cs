/*
 * Hands out one shared logger per name and forwards each message, with its level, to a Logger
 * created for that name. GetLogger is the only way to obtain an instance, so every caller using
 * the same name writes through the same object. Info, Warn and both Error overloads differ only in
 * the level passed and in whether an exception goes with the message; Debug writes nothing.
 */
using System;
using System.Collections.Generic;

namespace LansaNo.Briterel.MiroviaCommon.Util
{
    /// <summary>
    /// デバイスごとのログ（DNX100_シリアル番号.log）を出力するクラスです。
    /// </summary>
    public class CaracalLogger
    {
        /// <summary>
        /// ロガー名ごとのロガーです。
        /// </summary>
        private static readonly Dictionary<string, CaracalLogger> loggers = new Dictionary<string, CaracalLogger>();

        /// <summary>
        /// 出力先のログです。
        /// </summary>
        private readonly Logger logger;

        /// <summary>
        /// ロガーのインスタンスを初期化します。
        /// </summary>
        /// <param name="loggerName">ロガー名（シリアル番号）</param>
        private CaracalLogger(string loggerName)
        {
            this.logger = new Logger(loggerName);
        }

        /// <summary>
        /// 指定した名前のロガーを取得します。
        /// </summary>
        /// <param name="loggerName">ロガー名（シリアル番号）</param>
        /// <returns>ロガー</returns>
        public static CaracalLogger GetLogger(string loggerName)
        {
            // The lock covers both the look-up and the insert, so two threads asking for a new
            // name at once still share a single instance instead of the second failing on Add with
            // a duplicate key.
            lock (loggers)
            {
                CaracalLogger caracalLogger;
                if (!loggers.TryGetValue(loggerName, out caracalLogger))
                {
                    caracalLogger = new CaracalLogger(loggerName);
                    loggers.Add(loggerName, caracalLogger);
                }
                return caracalLogger;
            }
        }

        /// <summary>デバッグログを出力する（Logger.Debug と同じく出力しません）</summary>
        /// <param name="message">メッセージ</param>
        public void Debug(string message)
        {
        }

        /// <summary>情報ログを出力する</summary>
        /// <param name="message">メッセージ</param>
        public void Info(string message)
        {
            this.logger.Log(Logger.ErrorLevelInfo, message, null);
        }

        /// <summary>警告ログを出力する</summary>
        /// <param name="message">メッセージ</param>
        public void Warn(string message)
        {
            this.logger.Log(Logger.ErrorLevelWarn, message, null);
        }

        /// <summary>エラーログを出力する</summary>
        /// <param name="message">メッセージ</param>
        public void Error(string message)
        {
            this.logger.Log(Logger.ErrorLevelError, message, null);
        }

        /// <summary>エラーログを出力する</summary>
        /// <param name="message">メッセージ</param>
        /// <param name="ex">例外情報</param>
        public void Error(string message, Exception ex)
        {
            this.logger.Log(Logger.ErrorLevelError, message, ex);
        }
    }
}
