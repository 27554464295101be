/*
 * Authenticates the access pass of a Caracal-type device through its controller's interface. An
 * empty pass is sent first, and on success any password stored for the device is cleared in the
 * database. Otherwise, if a password is stored, the request is retried with it. A missing response
 * counts as a timeout: a popup is shown, the interface is disconnected and Fail is returned.
 * Exceptions are logged to the device's own logger and rethrown.
 */
using System;
using LansaNo.Briterel.MiroviaCommon.Util;
using LansaNo.Briterel.MiroviaCommon.Constants;
using LansaNo.Briterel.MiroviaCommon.Model.Daemon;
using LansaNo.Briterel.MiroviaCommon.Forms.Daemon;
using LansaNo.Briterel.MiroviaCommon.Entity.Caracal;
using LansaNo.Briterel.MiroviaCommon.Model;
using LansaNo.Briterel.MiroviaCommon.Constants.Caracal;

namespace LansaNo.Briterel.MiroviaCommon.Controller.Daemon.Sub
{
    public class AuthAccessPassController
    {
        CaracalController caracalController;

        public AuthAccessPassController(CaracalController caracalController)
        {
            this.caracalController = caracalController;
        }

        /// <summary>
        /// アクセスパス認証を実行
        /// </summary>
        public ProcessResult Execute()
        {
            try
            {
                BaseCaracalIF caracalIF = caracalController.CaracalIF;
                // This stored password, read before any request, is the one used for the retry.
                string password = caracalController.DeviceData.Password;

                // アクセスパス認証要求を行う
                CC04AuthAccessPassResponseTelegram authAccessPassResponse = caracalIF.AuthAccessPass("");

                // タイムアウト
                if (authAccessPassResponse == null)
                {
                    CaracalLogger.GetLogger(caracalController.CaracalIF.LoggerName).Error("アクセスパス認証要求タイムアウト");

                    DaemonMessagePopup.ErrorCaracalRequestTimeout();

                    // 接続切断
                    caracalIF.Disconnect();
                    return ProcessResult.Fail;
                }

                // 認証結果OKならOK
                if (authAccessPassResponse.AuthResult == CaracalIFConstants.ResponseCodeSuccess)
                {
                    // パスワードが保存されていれば削除する
                    if (!String.IsNullOrEmpty(caracalController.DeviceData.Password))
                    {
                        // An empty pass was accepted, so the stored password is no longer needed;
                        // it is cleared in memory and in the database.
                        caracalController.DeviceData.Password = "";
                        SystemDatabaseModel.Instance.UpdateDeviceManagementData(caracalController.DeviceData);
                    }

                    return ProcessResult.Success;
                }

                // パスワードがある場合
                if (!String.IsNullOrEmpty(password))
                {
                    //再認証要求を行う
                    authAccessPassResponse = caracalIF.AuthAccessPass(password);
                }

                // タイムアウト
                if (authAccessPassResponse == null)
                {
                    // Reached only after a retry that got no response, because a non-null first
                    // response stays non-null when no retry is sent.
                    CaracalLogger.GetLogger(caracalController.CaracalIF.LoggerName).Error("アクセスパス認証要求タイムアウト");

                    DaemonMessagePopup.ErrorCaracalRequestTimeout();

                    // 接続切断
                    caracalIF.Disconnect();
                    return ProcessResult.Fail;
                }

                // 認証結果OKならOK
                if (authAccessPassResponse.AuthResult == CaracalIFConstants.ResponseCodeSuccess)
                {
                    // When no password is stored, no retry is sent, and this re-checks the first
                    // response, which already failed, so the method returns Fail.
                    return ProcessResult.Success;
                }

                return ProcessResult.Fail;
            }
            catch (BriterelException fe)
            {
                CaracalLogger.GetLogger(caracalController.CaracalIF.LoggerName).Error("アプリケーション例外が発生", fe);
                throw;
            }
            catch (Exception e)
            {
                CaracalLogger.GetLogger(caracalController.CaracalIF.LoggerName).Error("不明なエラー", e);
                throw;
            }
        }
    }
}
