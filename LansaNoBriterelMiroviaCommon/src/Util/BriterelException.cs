using System;

namespace LansaNo.Briterel.MiroviaCommon.Util
{
    /// <summary>
    /// アプリケーションのエラーを表す例外です。
    /// </summary>
    public class BriterelException : Exception
    {
        /// <summary>
        /// エラーコードを取得します。
        /// </summary>
        public BriterelErrorCode ErrorCode { get; private set; }

        /// <summary>
        /// 例外のインスタンスを初期化します。
        /// </summary>
        /// <param name="errorCode">エラーコード</param>
        /// <param name="message">メッセージ</param>
        public BriterelException(BriterelErrorCode errorCode, string message)
            : this(errorCode, message, null)
        {
        }

        /// <summary>
        /// 例外のインスタンスを初期化します。
        /// </summary>
        /// <param name="errorCode">エラーコード</param>
        /// <param name="message">メッセージ</param>
        /// <param name="innerException">原因となった例外</param>
        public BriterelException(BriterelErrorCode errorCode, string message, Exception innerException)
            : base(message, innerException)
        {
            this.ErrorCode = errorCode;
        }
    }
}
