/*
 * Asks the user for a new access pass in a modal dialog and stores it as the password in the
 * device's database record, which is looked up by the controller's serial number. Closing the
 * dialog with anything but OK returns Cancel and leaves the database untouched. Nothing is sent to
 * the device here. Exceptions are logged to the device's logger and rethrown.
 */
using System;
using LansaNo.Briterel.MiroviaCommon.Util;
using LansaNo.Briterel.MiroviaCommon.Constants;
using LansaNo.Briterel.MiroviaCommon.Forms.Device;
using System.Windows.Forms;
using LansaNo.Briterel.MiroviaCommon.Model;

namespace LansaNo.Briterel.MiroviaCommon.Controller.Daemon.Sub
{
    /// <summary>
    /// アクセスパス変更ドラッグ＆ドロップ時制御
    /// </summary>
    public class ChangeAccessPassController
    {
        CaracalController caracalController;

        public ChangeAccessPassController(CaracalController caracalController)
        {
            this.caracalController = caracalController;
        }

        /// <summary>
        /// ドラッグ＆ドロップイベント
        /// </summary>
        public ProcessResult Execute()
        {
            try
            {
                // アクセスパス入力ダイアログ表示
                using (CaracalInputAccessPassPopup popup = new CaracalInputAccessPassPopup())
                {
                    // キャンセル
                    if (popup.ShowDialog() != DialogResult.OK)
                    {
                        return ProcessResult.Cancel;
                    }

                    string accessPass = popup.InputAccessPass;
                    SystemDatabaseModel model = SystemDatabaseModel.Instance;
                    
                    // アクセスパスをDBに保存
                    Entity.Briterel.DeviceManagementData data = model.GetDeviceManagement(caracalController.SerialNumber);
                    data.Password = accessPass;
                    model.UpdateDeviceManagementData(data);

                }

                return ProcessResult.Success;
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
