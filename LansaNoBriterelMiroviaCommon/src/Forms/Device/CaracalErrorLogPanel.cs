/*
 * Shows a device's error log in a grid, lets the user edit the number of sent images the device
 * keeps, and exports a diagnostic text file. The hosting form sets DeviceData, calls LoadData to
 * fill the grid and the count spinner, and later calls SaveData to write the count back to the
 * device. Each device call goes through a new CaracalDeviceController built with the parent form.
 * In LoadData and SaveData, a failed device read closes that form. The export writes the grid
 * rows, a dump of the raw error-log response and three pairs of local log files, then offers to
 * open the destination folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;
using LansaNo.Briterel.MiroviaCommon.Constants;
using LansaNo.Briterel.MiroviaCommon.Entity.Caracal;
using LansaNo.Briterel.MiroviaCommon.Entity.Briterel;
using LansaNo.Briterel.MiroviaCommon.Controller;
using LansaNo.Briterel.MiroviaCommon.Dao;
using LansaNo.Briterel.MiroviaCommon.Forms.Common;
using LansaNo.Briterel.MiroviaCommon.Util;
using LansaNo.Briterel.MiroviaCommon.Util.Daemon;
using LansaNo.Briterel.MiroviaCommon.Windows.Forms;



namespace LansaNo.Briterel.MiroviaCommon.Forms.Device
{
    public partial class CaracalErrorLogPanel : UserControl
    {

        /// <summary>
        /// Stays false until LoadData finishes both device reads; the unauthenticated path and both
        /// early-close paths leave it unchanged. The public setter lets the host reset it.
        /// </summary>
        private bool isLoaded;
        /// <summary>
        /// 表示初期化フラグ
        /// </summary>
        public bool IsLoaded
        {
            get { return isLoaded; }
            set { isLoaded = value; }
        }

        /// <summary>
        /// Must be set before LoadData, SaveData or either button is used, because all of them read
        /// it without a null check.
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
        /// 送信済み画像の保管枚数 
        /// </summary>
        public int SavingImageCount
        {
            // Passes straight through to the spinner, whose designer range is 0 to 30. A value
            // outside that range is handled by the spinner's own Value setter.
            get { return savingImageCountNumericUpDown.Value; }
            set { savingImageCountNumericUpDown.Value = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CaracalErrorLogPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// データを取得して表示する。
        /// </summary>
        public void LoadData()
        {
            // An unauthenticated device gets an empty grid and disabled controls, and no device
            // call is made. isLoaded stays false, so callers can tell this case apart from a
            // completed load.
            if (!deviceData.Authenticated)
            {
                savingImageCountNumericUpDown.Enabled = false;
                importSentImageButton.Enabled = false;
                saveButton.Enabled = false;
                caracalErrorDataBindingSource.DataSource = new List<CaracalErrorData>();
                return;
            }

            // The error log is read first, so a communication failure here closes the form before
            // any settings request is sent.
            CaracalDeviceController controller = new CaracalDeviceController(FindForm());
            List<CaracalErrorData> errorList = controller.GetErrorLog(
                deviceData
                ).errorList;

            // Only a null list is treated as failure. An empty list is valid and simply shows no
            // rows.
            if (errorList == null)
            {
                // DNX100との通信に失敗した場合は、画面を閉じる。
                FindForm().Close();
                return;
            }

            // Binding happens before the settings read, so the grid is already filled even if the
            // following call fails and closes the form.
            caracalErrorDataBindingSource.DataSource = errorList;

            CC10ChangeDeviceSettingsResponseTelegram settings = controller.GetDeviceSettings(DeviceData);
            if (settings == null)
            {
                // DNX100との通信に失敗した場合は、画面を閉じる。
                FindForm().Close();
                return;
            }

            // 取得した情報を適用
            savingImageCountNumericUpDown.Value = settings.DataCount;


             // Reached only when both reads succeed, after the spinner holds the device's current
             // count.
             isLoaded = true;
        }

        /// <summary>
        /// データを保存する。
        /// </summary>
        public void SaveData()
        {
            // The current count is re-read from the device instead of being cached from LoadData,
            // so the comparison below reflects the device's present state.
            CaracalDeviceController controller = new CaracalDeviceController(FindForm());

            CC10ChangeDeviceSettingsResponseTelegram settings = controller.GetDeviceSettings(DeviceData);
            if (settings == null)
            {
                // DNX100との通信に失敗した場合は、画面を閉じる。
                FindForm().Close();
                return;
            }

            // For example, if the device reports 10 and the spinner shows 10, nothing is sent. If
            // the spinner shows 15, EditDataSaveCount is called with 15.
            if (settings.DataCount == SavingImageCount)
            {
                // 変更無しの場合は、保存処理をスキップ
                return;
            }


            ProcessResult changeSaveResult = controller.EditDataSaveCount(DeviceData, SavingImageCount);
            // Any non-Success result closes the parent form. No message is shown from this method.
            if (changeSaveResult != ProcessResult.Success)
            {
                FindForm().Close();
            }
        }


        /// <summary>
        /// 送信済み画像を取り出しボタンが押された場合
        /// </summary>
        private void importSentImageButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The controller retrieves the stored images. Any exception it throws is logged
                // and shown as an error popup instead of escaping the click handler.
                CaracalDeviceController controller = new CaracalDeviceController(FindForm());
                controller.GetStoredImage(deviceData);
            }
            catch (Exception ex)
            {
                Logger.Error("例外発生", ex);
                MessagePopup.ErrorRaiseException(FindForm(), ex);
            }
        }


        /// <summary>
        /// SAVEボタンが押された場合
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e)
        {
            try
            {
                //ダイアログボックスを開き、SAVEボックスの場所を指定
                using (SaveFileDialog sfd = saveFileDialog)
                {
                    // Cancelling the dialog returns before any file is created.
                    if (sfd.ShowDialog() != DialogResult.OK) return;

                    //"保存"ボタンをクリックしたとき、選択したファイルパス、ファイル名をString型 変数strFileNameに格納
                    String strFileName = sfd.FileName;
                    // Exceptions from SaveFile land in the catch below. Because the StreamWriter
                    // opens first, the target file has already been created or truncated by then.
                    SaveFile(strFileName);
                }
            }
            catch (Exception ex)
            {
                Logger.Error("例外発生", ex);
                MessagePopup.ErrorRaiseException(FindForm(), ex);
            }
        }

        /// <summary>
        /// Writes the export in a fixed section order: error-log CSV, raw response dump,
        /// communication log, resident log, then application log. Afterwards it asks whether to
        /// open the containing folder.
        /// </summary>
        private void SaveFile(string saveFilePath)
        {

            // The writer overwrites any existing file (append is false) and uses Shift_JIS. The
            // file stays open while the error log is fetched from the device again.
            using (StreamWriter writer = new StreamWriter(saveFilePath, false, Encoding.GetEncoding("Shift_JIS")))
            {
                CaracalDeviceController controller = new CaracalDeviceController(FindForm());
                CC16GetErrorLogResponseTelegram errorLog = controller.GetErrorLog(deviceData);

                // errorLog is dereferenced without a check, so a null response throws, and the
                // exception reaches saveButton_Click.
                List<CaracalErrorData> errorList = errorLog.errorList;

                writer.WriteLine("-------------------------------------------------------------------------------");
                writer.WriteLine("【DNX100 - エラーログCSV】");

                // The header row reuses the grid columns' header texts, so renaming those columns
                // also changes the CSV header. The hidden Status and Solution columns are not
                // exported.
                writer.WriteLine(CsvConverter.Format(
                    errorTimeColumn.HeaderText,
                    statusNameColumn.HeaderText
                    ));

                // A null list still produces the header row. Null entries inside the list are
                // skipped.
                if(errorList != null)
                {
                    foreach (CaracalErrorData data in errorList)
                    {
                        if (data != null)
                        {
                            writer.WriteLine(CsvConverter.Format(
                                data.ErrorTime,
                                data.StatusName
                                ));
                        }
                    }
                }

                writer.WriteLine();
                writer.WriteLine("-------------------------------------------------------------------------------");
                writer.Write("【DNX100 - エラーログ取得応答ダンプ】");
                // Dumps the raw bytes of the same response that supplied the rows above, with 10 *
                // 1024 * 1024 passed as the second argument.
                writer.WriteLine(Logger.CreateDumpString(errorLog.BinaryData, 10 * 1024 * 1024));
                writer.WriteLine();
                writer.WriteLine("-------------------------------------------------------------------------------");
                writer.WriteLine("【通信ログ】");

                {
                    // The folder is <user profile>\AppData\Roaming\LANSANO\DNFconnector. The same
                    // path is rebuilt for each of the three log sections.
                    String folderPath = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                    folderPath = Path.Combine(folderPath, "AppData");
                    folderPath = Path.Combine(folderPath, "Roaming");
                    folderPath = Path.Combine(folderPath, "LANSANO");
                    folderPath = Path.Combine(folderPath, "DNFconnector");

                    // The communication log is chosen per device by its serial number. The backup
                    // file is written ahead of the current file.
                    String backupFilePath = Path.Combine(folderPath, "DNX100_" + deviceData.SerialNumber + ".log.backup");
                    String filePath = Path.Combine(folderPath, "DNX100_" + deviceData.SerialNumber + ".log");

                    // Each read has its own empty catch, so a missing or locked log only drops
                    // that file's text and the export continues.
                    if (File.Exists(backupFilePath))
                    {
                        try
                        {
                            writer.WriteLine(File.ReadAllText(backupFilePath));
                        }
                        catch { }
                    }

                    if (File.Exists(filePath))
                    {
                        try
                        {
                            writer.WriteLine(File.ReadAllText(filePath));
                        }
                        catch { }
                    }

                    writer.WriteLine("-------------------------------------------------------------------------------");
                    writer.WriteLine("【常駐ログ】");
                    
                    folderPath = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                    folderPath = Path.Combine(folderPath, "AppData");
                    folderPath = Path.Combine(folderPath, "Roaming");
                    folderPath = Path.Combine(folderPath, "LANSANO");
                    folderPath = Path.Combine(folderPath, "DNFconnector");

                    // Same backup-then-current pattern as above, for fixed file names in the same
                    // folder.
                    backupFilePath = Path.Combine(folderPath, "daemon.log.backup");
                    filePath = Path.Combine(folderPath, "daemon.log");

                    if (File.Exists(backupFilePath))
                    {
                        try
                        {
                            writer.WriteLine(File.ReadAllText(backupFilePath));
                        }
                        catch { }
                    }

                    if (File.Exists(filePath))
                    {
                        try
                        {
                            writer.WriteLine(File.ReadAllText(filePath));
                        }
                        catch { }
                    }

                    writer.WriteLine("-------------------------------------------------------------------------------");
                    writer.WriteLine("【アプリログ】");

                    folderPath = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                    folderPath = Path.Combine(folderPath, "AppData");
                    folderPath = Path.Combine(folderPath, "Roaming");
                    folderPath = Path.Combine(folderPath, "LANSANO");
                    folderPath = Path.Combine(folderPath, "DNFconnector");

                    // Third pair, again backup first. A failure to read either file is swallowed.
                    backupFilePath = Path.Combine(folderPath, "system.log.backup");
                    filePath = Path.Combine(folderPath, "system.log");

                    if (File.Exists(backupFilePath))
                    {
                        try
                        {
                            writer.WriteLine(File.ReadAllText(backupFilePath));
                        }
                        catch { }
                    }

                    if (File.Exists(filePath))
                    {
                        try
                        {
                            writer.WriteLine(File.ReadAllText(filePath));
                        }
                        catch { }
                    }

                    writer.WriteLine("-------------------------------------------------------------------------------");
                }
            }

            {
                // Runs after the writer has been disposed, so the file is complete and closed
                // before the popup appears. Only the Alternate result opens the folder.
                SDialogResult dialog = MessagePopup.InfoCompleteDataExport(FindForm());

                if (dialog == SDialogResult.Alternate)
                {
                    String folderPath = Path.GetDirectoryName(saveFilePath);
                    String cmd = "explorer.exe";
                    // The folder path is quoted so that a path containing spaces reaches Explorer
                    // as a single argument.
                    String args = "\"" + folderPath + "\"";

                    // 本プロセスがログインユーザーによって起動されているか
                    if (!DaemonUtil.IsRunByLoginUser())
                    {
                        Logger.Info("ログインユーザーによって起動されていません。");
                        Logger.Info("ログインユーザーアカウントでの起動を試行します。");

                        // The command line is the executable and its quoted argument joined by a
                        // space. If launching as the login user fails, Explorer is started under
                        // the current account instead.
                        if (DaemonUtil.RunAsLoginUser(cmd + " " + args))
                        {
                            Logger.Info("ログインユーザーアカウントでの起動に成功しました。");
                        }
                        else
                        {
                            Logger.Warn("ログインユーザーアカウントでの起動に失敗しました。");
                            Logger.Info("常駐ソフトの起動アカウントでエクスプローラを起動します。");
                            Process.Start(cmd, args);
                        }

                        // Returning here stops the start below from running, so Explorer is opened
                        // only once in this branch.
                        return;
                    }

                    // Reached only when the process already runs as the login user.
                    Process.Start(cmd, args);
                }
            }
        }


    }
}
