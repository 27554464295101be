/*
 * Base for controllers: keeps the owner window that their dialogs appear over and passes any
 * caught exception, together with that owner, to ExceptionHandler so the user is told of the
 * error.
 */
using LansaNo.Briterel.MiroviaCommon.Model;
using System;
using System.Windows.Forms;

namespace LansaNo.Briterel.MiroviaCommon.Controller
{
    /// <summary>
    /// コントローラ基本クラスです。
    /// </summary>
    public abstract class BaseController
    {
        /// <summary>
        /// オーナーフォームです。
        /// </summary>
        protected IWin32Window owner;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="owner">オーナーフォーム</param>
        public BaseController(IWin32Window owner)
        {
            // Stored once here so derived controllers and OnException all show their popups over
            // the same window.
            this.owner = owner;
        }

        /// <summary>
        /// 例外処理を行います。ユーザにエラーの通知を行います。
        /// </summary>
        /// <param name="ex">発生した例外</param>
        public void OnException(Exception ex)
        {
            ExceptionHandler.OnException(owner, ex);
        }
    }
}
