/*
 * Logs every exception, then chooses one popup. BriterelException error codes are checked first,
 * then database errors recognised by DbExceptionUtility, then access and I/O errors, and finally a
 * generic message. Every path shows a message and returns true.
 */
using System;
using System.IO;
using System.Windows.Forms;
using LansaNo.Briterel.MiroviaCommon.Dao;
using LansaNo.Briterel.MiroviaCommon.Forms.Common;
using LansaNo.Briterel.MiroviaCommon.Util;

namespace LansaNo.Briterel.MiroviaCommon.Model
{
    /// <summary>
    /// 例外をログに記録し、その種類に合ったメッセージをユーザに表示するクラスです。
    /// </summary>
    public static class ExceptionHandler
    {
        /// <summary>
        /// 例外を処理します。
        /// </summary>
        /// <param name="owner">メッセージの親ウィンドウ</param>
        /// <param name="ex">発生した例外</param>
        /// <returns>メッセージを表示した場合は true</returns>
        public static bool OnException(IWin32Window owner, Exception ex)
        {
            Logger.Error("例外発生", ex);

            // A BriterelException whose code is not in the switch falls through to the general
            // checks below.
            var briterelException = ex as BriterelException;
            if (briterelException != null)
            {
                switch (briterelException.ErrorCode)
                {
                    case BriterelErrorCode.CommunicationError:
                        MessagePopup.ErrorCommunication(owner);
                        return true;
                    case BriterelErrorCode.IpcRequestFailed:
                        MessagePopup.ErrorIpcRequestFailed(owner);
                        return true;
                    case BriterelErrorCode.HttpRequestTimeout:
                        MessagePopup.ErrorWebRequestFailed(owner);
                        return true;
                    case BriterelErrorCode.SystemDatabaseError:
                        MessagePopup.ErrorSystemDatabase(owner);
                        return true;
                    case BriterelErrorCode.DatabaseError:
                        MessagePopup.ErrorDatabase(owner, ex);
                        return true;
                }
            }

            // Any exception that DbExceptionUtility maps to a code other than Unknown gets the
            // database message, whatever its type.
            if (DbExceptionUtility.GetDbErrorCode(ex) != DbErrorCode.Unknown)
            {
                MessagePopup.ErrorDatabase(owner, ex);
            }
            else if (ex is UnauthorizedAccessException)
            {
                MessagePopup.ErrorUnauthorizedAccess(owner);
            }
            else if (ex is IOException)
            {
                // Subclasses of IOException, such as FileNotFoundException, also end up here.
                MessagePopup.ErrorIO(owner);
            }
            else
            {
                MessagePopup.ErrorUnknown(owner);
            }
            // The result is always true, so callers can rely on a message having been shown.
            return true;
        }
    }
}
