/*
 * Provides a panel whose single button asks the device to return to its initial settings. On
 * success it shows a notice and closes the hosting form; on failure the form stays open.
 */
using System;
using System.Windows.Forms;
using LansaNo.Briterel.MiroviaCommon.Constants;
using LansaNo.Briterel.MiroviaCommon.Entity.Caracal;
using LansaNo.Briterel.MiroviaCommon.Entity.Briterel;
using LansaNo.Briterel.MiroviaCommon.Controller;
using LansaNo.Briterel.MiroviaCommon.Forms.Common;
using LansaNo.Briterel.MiroviaCommon.Util;

namespace LansaNo.Briterel.MiroviaCommon.Forms.Device
{
    public partial class CaracalInitializePanel : UserControl
    {
        /// <summary>
        /// Must be set by the host before the button is pressed, because the click handler passes
        /// it to the controller unchecked.
        /// </summary>
        private DeviceManagementData deviceData;
        /// <summary>
        /// カラカル情報
        /// </summary>
        public DeviceManagementData DeviceData
        {
            get { return deviceData; }
            set { deviceData = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CaracalInitializePanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// DNX100から初期化ボタンが押された時の処理
        /// </summary>
        private void initializeButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The controller receives the parent form.
                CaracalDeviceController controller = new CaracalDeviceController(FindForm());

                // DNX100初期化リクエスト処理を実行
                ProcessResult result = controller.InitializeDevice(deviceData);

                // 成功時
                if (result == ProcessResult.Success)
                {
                    // 処理成功メッセージ表示
                    MessagePopup.InfoCaracalInitializeStarted(FindForm());

                    // FindForm is called again and checked for null, because the panel may have no
                    // parent form.
                    Form parent = FindForm();
                    if (parent != null)
                    {
                        parent.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the controller or popup is logged and shown, and the form is
                // left open.
                Logger.Error("予期しない例外発生", ex);
                MessagePopup.ErrorRaiseException(FindForm(), ex);
            }

        }

        /// <summary>
        /// データを取得して表示する。
        /// </summary>
        public void LoadData()
        {
            
        }
    }
}
