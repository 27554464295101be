using System.Data.SQLite;

namespace LansaNo.Briterel.MiroviaCommon.Dao
{
    public static class DbExceptionUtility
    {
        /// <summary>
        /// Only a direct SQLiteException counts; one wrapped in another exception gives false,
        /// unlike GetDbErrorCode.
        /// </summary>
        public static bool IsDbException(System.Exception ex)
        {
            if (ex is SQLiteException)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Looks at the exception and one level of InnerException only; anything else gives
        /// Unknown. The casts assume DbErrorCode uses the SQLiteErrorCode numbers.
        /// </summary>
        public static DbErrorCode GetDbErrorCode(System.Exception ex)
        {
            if (ex is SQLiteException)
            {
                var errorCode = (SQLiteErrorCode)((SQLiteException)ex).ErrorCode;
                return (DbErrorCode)errorCode;
            }
            if (ex.InnerException != null && ex.InnerException is SQLiteException)
            {
                var errorCode = (SQLiteErrorCode)((SQLiteException)ex.InnerException).ErrorCode;
                return (DbErrorCode)errorCode;
            }
            else
            {
                return DbErrorCode.Unknown;
            }
        }
    }
}
