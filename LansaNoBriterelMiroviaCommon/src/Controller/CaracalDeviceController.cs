/*
 * Carries out management operations on a Caracal device by sending request telegrams through
 * BriterelIpcClient, keyed by the device's serial number. Most public methods follow one pattern:
 * a null reply is thrown as a communication BriterelException, a non-success result shows an error
 * popup tagged for that request, and a success may be mirrored into SystemDatabaseModel. Every
 * public method catches all exceptions, hands them to OnException and returns Fail or null instead
 * of throwing. The password methods share deviceData.Authenticated, and EditPassword runs
 * AuthPassword silently first. A manual firmware update picks a file, then runs a background
 * worker inside a progress popup that checks status, calls UpdateFirmware and waits for the device
 * to reappear.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

using LansaNo;
using LansaNo.Briterel.MiroviaCommon.Constants;
using LansaNo.Briterel.MiroviaCommon.Entity.Caracal;
using LansaNo.Briterel.MiroviaCommon.Entity.Briterel;
using LansaNo.Briterel.MiroviaCommon.Forms.Common;
using LansaNo.Briterel.MiroviaCommon.Forms.Device;
using LansaNo.Briterel.MiroviaCommon.Util;
using LansaNo.Briterel.MiroviaCommon.Windows.Forms;
using LansaNo.Briterel.MiroviaCommon.Model.Remoting;
using LansaNo.Briterel.MiroviaCommon.Model;
using LansaNo.Briterel.MiroviaCommon.Constants.Caracal;

namespace LansaNo.Briterel.MiroviaCommon.Controller {
  /// <summary>
  /// Each operation takes the device's DeviceManagementData and reports ProcessResult.Success, Fail
  /// or Cancel, or returns a reply telegram or null for the read operations.
  /// </summary>
  public class CaracalDeviceController : BaseController {

    /// <summary>
    /// The owner window goes to BaseController and is later used as the parent of this controller's
    /// dialogs and message popups.
    /// </summary>
    public CaracalDeviceController(IWin32Window owner)
                : base(owner) {
    }

    /// <summary>
    /// Returns Cancel as soon as the user declines the confirmation. The Authenticated flag chooses
    /// between the normal initialize request and the force-initialize request.
    /// </summary>
    public ProcessResult InitializeDevice(DeviceManagementData deviceData) {
      try {
        if (MessagePopup.QuestionConfirmCaracalInitialize(owner) != SDialogResult.OK) {
          return ProcessResult.Cancel;
        }

        CC25InitializeDeviceResponseTelegram responseTelegram;
        if (deviceData.Authenticated) {
          responseTelegram = BriterelIpcClient.InitializeDevice(deviceData.SerialNumber);
        } else {
          responseTelegram = BriterelIpcClient.ForceInitialize(deviceData.SerialNumber);
        }
        if (responseTelegram == null) {
          // This throw is caught by the catch at the end of the method, so a missing reply reaches
          // OnException and becomes Fail.
          throw new BriterelException(BriterelErrorCode.CommunicationError,
                                      "本体初期化要求の送信に失敗");
        }
        if (responseTelegram.ResponseCode != CaracalIFConstants.ResponseCodeSuccess) {
          // The popup gets the device's response code plus the tag of this request; the local
          // record is left untouched on this path.
          MessagePopup.ErrorCaracalReturnCode(owner,
                                              responseTelegram.ResponseCode,
                                              "24");
          return ProcessResult.Fail;
        }

        // The local record is removed only after the device reported success, so a failed or
        // cancelled initialize keeps it.
        SystemDatabaseModel.Instance.DeleteDeviceData(deviceData);

        return ProcessResult.Success;

      } catch (Exception e) {
        OnException(e);
        return ProcessResult.Fail;
      }
    }

    /// <summary>
    /// Returns Success at once for an already authenticated device; otherwise it tries the stored
    /// password first. With silent set, a rejected stored password gives Fail with no prompt, which
    /// is how both EditPassword overloads call it.
    /// </summary>
    public ProcessResult AuthPassword(DeviceManagementData deviceData,
                                      bool silent) {
      try {

        if (deviceData.Authenticated) {
          return ProcessResult.Success;
        }

        CC04AuthAccessPassResponseTelegram responseTelegram
                   = BriterelIpcClient.AuthAccessPass(deviceData.SerialNumber, deviceData.Password);
        if (responseTelegram == null) {
          throw new BriterelException(BriterelErrorCode.CommunicationError,
                                      "アクセスパス認証要求の送信に失敗");
        }
        if (responseTelegram.AuthResult == CaracalIFConstants.ResponseCodeSuccess) {
          return ProcessResult.Success;
        }

        if (silent) {
          return ProcessResult.Fail;
        }
        // The loop repeats until the device accepts a typed password. Each rejection shows a
        // warning and opens a fresh popup; closing the popup without OK returns Cancel with
        // nothing saved.
        while (true) {
          // The popup is created inside the loop under using, so each instance is disposed on
          // continue, break and return alike.
          using (var f = new CaracalInputAccessPassPopup()) {
            if (f.ShowDialog() != DialogResult.OK) {
              return ProcessResult.Cancel;
            }
            var inputAccessPass = f.InputAccessPass;
            responseTelegram = BriterelIpcClient.AuthAccessPass(deviceData.SerialNumber, inputAccessPass);
            if (responseTelegram == null) {
              throw new BriterelException(BriterelErrorCode.CommunicationError,
                                          "アクセスパス認証要求の送信に失敗");
            }
            if (responseTelegram.AuthResult != CaracalIFConstants.ResponseCodeSuccess) {
              MessagePopup.WarnPasswordIncorrect(owner);
              continue;
            }

            var dataModel = SystemDatabaseModel.Instance;
            // The accepted password is stored in the local record before the flag is set, so later
            // calls skip the device check and EditPassword can compare against it.
            deviceData.Password = inputAccessPass;
            dataModel.UpdateDeviceManagementData(deviceData);

            deviceData.Authenticated = true;
            break;
          }
        }

        return ProcessResult.Success;

      } catch (Exception e) {
        OnException(e);
        return ProcessResult.Fail;
      }
    }

    /// <summary>
    /// Interactive password change. It silently authenticates, prefills the dialog from the stored
    /// password, loops until the confirmation matches, returns Cancel when nothing changed, asks
    /// for the current password if protection was on, then hands the new value to the two-argument
    /// overload.
    /// </summary>
    public ProcessResult EditPassword(DeviceManagementData deviceData) {
      try {

        if (!deviceData.Authenticated) {
          if (AuthPassword(deviceData, true) != ProcessResult.Success) {
            return ProcessResult.Fail;
          }
        }

        bool isUsePasswordBefore;
        string newPasswordBefore;
        // A null or empty stored password is treated as protection being off, so the dialog opens
        // with protection unchecked and empty fields.
        if (String.IsNullOrEmpty(deviceData.Password)) {
          isUsePasswordBefore = false;
          newPasswordBefore = String.Empty;
        } else {
          isUsePasswordBefore = true;
          newPasswordBefore = deviceData.Password;
        }

        using (var f = new CaracalChangeAccessPassPopup()) {
          f.IsUsePassword = isUsePasswordBefore;
          f.NewPassword = newPasswordBefore;
          f.ConfirmPassword = newPasswordBefore;

          string newPassword;
          string confirmPassword;
          while (true) {
            var result = f.ShowDialog(owner);
            if (result != DialogResult.OK) {
              return ProcessResult.Cancel;
            }
            newPassword = f.NewPassword;
            confirmPassword = f.ConfirmPassword;
            // The confirmation is checked only while protection is checked. With protection off,
            // differing fields are accepted.
            if (f.IsUsePassword && (newPassword != confirmPassword)) {
              MessagePopup.WarnConfirmPasswordIncorrect(owner);
              continue;
            }
            break;
          }

          // Worked cases: off→off gives Cancel; on "abc"→on "abc" gives Cancel; on "abc"→on "xyz"
          // and on→off go on to the current-password check; off→on skips that check and goes
          // straight to the device request.
          if (f.IsUsePassword == isUsePasswordBefore) {
            if (isUsePasswordBefore) {
              if (newPasswordBefore == newPassword) {
                return ProcessResult.Cancel;
              }
            } else {
              return ProcessResult.Cancel;
            }
          }

          // The typed current password is compared with the locally stored deviceData.Password,
          // not sent to the device. The prompt repeats until it matches or the user cancels.
          if (isUsePasswordBefore) {
            using (var currentPasswordPopup = new CaracalInputAccessPassPopup()) {
              // Replaces the popup's default prompt text so the same popup class can ask for the
              // current password.
              currentPasswordPopup.topMessageLabel.Text = "現在のパスワードを入力してください。";
              while (true) {
                if (currentPasswordPopup.ShowDialog() != DialogResult.OK) {
                  return ProcessResult.Cancel;
                }
                if (currentPasswordPopup.InputAccessPass == deviceData.Password) {
                  break;
                } else {
                  MessagePopup.WarnPasswordIncorrect(owner);
                }
              }
            }
          }
          // When protection is turned off, the dialog gives an empty newPassword, which clears the
          // access pass.
          return this.EditPassword(deviceData, newPassword);
        }

      } catch (Exception e) {
        OnException(e);
        return ProcessResult.Fail;
      }
    }

    /// <summary>
    /// Sends the change request with the given password. Only on a success reply is the password
    /// written to deviceData and the local record; the Authenticated flag is not changed here.
    /// </summary>
    public ProcessResult EditPassword(DeviceManagementData deviceData,
                                      string password) {
      try {

        if (!deviceData.Authenticated) {
          if (AuthPassword(deviceData, true) != ProcessResult.Success) {
            return ProcessResult.Fail;
          }
        }

        var responseTelegram
                   = BriterelIpcClient.ChangeAccessPass(deviceData.SerialNumber, password);
        if (responseTelegram == null) {
          throw new BriterelException(BriterelErrorCode.CommunicationError,
                                      "アクセスパス変更要求の送信に失敗");
        }
        // A failure result shows a popup with tag "05" and returns Fail, so the stored password
        // still holds the old value.
        if (responseTelegram.Result != CaracalIFConstants.ResponseCodeSuccess) {
          MessagePopup.ErrorCaracalReturnCode(owner,
                                              responseTelegram.Result,
                                              "05");
          return ProcessResult.Fail;
        }

        var dataModel = SystemDatabaseModel.Instance;
        deviceData.Password = password;
        dataModel.UpdateDeviceManagementData(deviceData);

        return ProcessResult.Success;

      } catch (Exception e) {
        OnException(e);
        return ProcessResult.Fail;
      }
    }

    /// <summary>
    /// The device is updated first; DeviceName and the local record change only after a success
    /// reply. A failure leaves both unchanged.
    /// </summary>
    public ProcessResult EditDeviceName(DeviceManagementData deviceData,
                                        string afterName) {
      try {
        var responseTelegram
                  = BriterelIpcClient.ChangeDeviceName(deviceData.SerialNumber, afterName);
        if (responseTelegram == null) {
          throw new BriterelException(BriterelErrorCode.CommunicationError,
                                      "本体設定変更要求の送信に失敗");
        }
        // Tag "09" here is also used by EditDataSaveCount.
        if (responseTelegram.Result != CaracalIFConstants.ResponseCodeSuccess) {
          MessagePopup.ErrorCaracalReturnCode(owner,
                                              responseTelegram.Result,
                                              "09");
          return ProcessResult.Fail;
        }
        deviceData.DeviceName = afterName;
        var dataModel = SystemDatabaseModel.Instance;
        dataModel.UpdateDeviceManagementData(deviceData);
        return ProcessResult.Success;
      } catch (Exception e) {
        OnException(e);
        return ProcessResult.Fail;
      }
    }

    /// <summary>
    /// Only sends the new time to the device; nothing is stored locally, and GetTimeSettings reads
    /// the time back from the status reply.
    /// </summary>
    public ProcessResult EditTimeSettings(DeviceManagementData deviceData,
                                          DateTime dateTime) {
      try {
        var responseTelegram
                  = BriterelIpcClient.ChangeSystemTime(deviceData.SerialNumber, dateTime);
        if (responseTelegram == null) {
          throw new BriterelException(BriterelErrorCode.CommunicationError,
                                      "時刻設定変更要求の送信に失敗");
        }
        if (responseTelegram.Result != CaracalIFConstants.ResponseCodeSuccess) {
          MessagePopup.ErrorCaracalReturnCode(owner,
                                              responseTelegram.Result,
                                              "07");
          return ProcessResult.Fail;
        }
        return ProcessResult.Success;
      } catch (Exception e) {
        OnException(e);
        return ProcessResult.Fail;
      }
    }

    /// <summary>
    /// Sends the image request in the normal mode. The reply is not inspected, so only a thrown
    /// exception turns the result into Fail.
    /// </summary>
    public ProcessResult GetScannedImage(DeviceManagementData deviceData) {
      try {
        BriterelIpcClient.GetNameCardImage(deviceData.SerialNumber, CaracalIFConstants.GetNameCardNormal);
        return ProcessResult.Success;
      } catch (Exception e) {
        OnException(e);
        return ProcessResult.Fail;
      }

    }

    /// <summary>
    /// Same request as GetScannedImage but with the temporary mode constant; again only an
    /// exception gives Fail.
    /// </summary>
    public ProcessResult GetStoredImage(DeviceManagementData deviceData) {
      try {
        BriterelIpcClient.GetNameCardImage(deviceData.SerialNumber, CaracalIFConstants.GetNameCardTemporary);
        return ProcessResult.Success;
      } catch (Exception e) {
        OnException(e);
        return ProcessResult.Fail;
      }
    }

    /// <summary>
    /// The dialog receives deviceData. Closing it without OK, or with nothing edited, returns
    /// Cancel without contacting the device.
    /// </summary>
    public ProcessResult EditNetworkSettings(DeviceManagementData deviceData) {
      try {
        using (var f = new CaracalNetworkSettingsPopup()) {
          f.DeviceData = deviceData;
          if ((f.ShowDialog(owner) != DialogResult.OK) ||
               !f.IsEdited) {
            return ProcessResult.Cancel;
          }
          // Port, IP address, subnet mask and default gateway are all sent in one request, taken
          // as entered in the dialog.
          var responseTelegram
                    = BriterelIpcClient.EnableNetworkSettings(deviceData.SerialNumber,
                                            f.InputPortNumber,
                                            f.InputIpAddress,
                                            f.InputSubnetMask,
                                            f.InputDefaultGateway);

          if (responseTelegram == null) {
            throw new BriterelException(BriterelErrorCode.CommunicationError,
                                        "ネットワーク設定変更要求(変更)の送信に失敗");
          }
          if (responseTelegram.Result != CaracalIFConstants.ResponseCodeSuccess) {
            MessagePopup.ErrorCaracalReturnCode(owner,
                                                responseTelegram.Result,
                                                "11");
            return ProcessResult.Fail;
          }

          if (f.InputIpAddress == "0.0.0.0") {
            deviceData.StaticIp = "";
          } else if (!string.IsNullOrEmpty(deviceData.StaticIp)) {
            deviceData.StaticIp = f.InputIpAddress;
          }

          // The local record is saved only after the device accepted the change.
          deviceData.StaticPortNumber = f.InputPortNumber;

          var dataModel = SystemDatabaseModel.Instance;
          dataModel.UpdateDeviceManagementData(deviceData);


          // The restart notice appears only when the record holds a non-empty IpAddress.
          if (!String.IsNullOrEmpty(deviceData.IpAddress)) {
            MessagePopup.InfoCaracalNeedRestartNetworkSettings(owner);
          }
        }
        return ProcessResult.Success;
      } catch (Exception e) {
        OnException(e);
        return ProcessResult.Fail;
      }
    }

    /// <summary>
    /// Sends the new stored-image count to the device. No local record is written, and a failure
    /// uses the same "09" popup tag as EditDeviceName.
    /// </summary>
    public ProcessResult EditDataSaveCount(DeviceManagementData deviceData,
                                           Int32 savingImageCount) {
      try {
        var responseTelegram = BriterelIpcClient.ChangeDataSaveCount(deviceData.SerialNumber, savingImageCount);
        if (responseTelegram == null) {
          throw new BriterelException(BriterelErrorCode.CommunicationError,
                                      "本体設定変更要求(データ保管枚数)の送信に失敗");
        }

        if (responseTelegram.Result != CaracalIFConstants.ResponseCodeSuccess) {
          MessagePopup.ErrorCaracalReturnCode(owner,
                                              responseTelegram.Result,
                                              "09");
          return ProcessResult.Fail;
        }
        return ProcessResult.Success;
      } catch (Exception e) {
        OnException(e);
        return ProcessResult.Fail;
      }

    }

    /// <summary>
    /// Returns the reply only on a success result. A null reply, a failure result or any exception
    /// all give null, so callers must null-check; the failure and exception paths also report to
    /// the user.
    /// </summary>
    public CC12ChangeNetworkSettingsResponseTelegram GetNetworkSettings(DeviceManagementData deviceData) {
      try {
        var responseTelegram = BriterelIpcClient.GetNetworkSettings(deviceData.SerialNumber);
        if (responseTelegram == null) {
          throw new BriterelException(BriterelErrorCode.CommunicationError,
                                      "ネットワーク設定変更要求(取得)の送信に失敗");
        }
        if (responseTelegram.Result != CaracalIFConstants.ResponseCodeSuccess) {
          MessagePopup.ErrorCaracalReturnCode(owner,
                                              responseTelegram.Result,
                                              "11Get");
          return null;
        }
        return responseTelegram;
      } catch (Exception e) {
        OnException(e);
        return null;
      }

    }

    /// <summary>
    /// Unlike the other getters, a failure response code still returns the reply, after the popup
    /// and without sorting. Null comes back only from a missing reply or an exception.
    /// </summary>
    public CC16GetErrorLogResponseTelegram GetErrorLog(DeviceManagementData deviceData) {
      try {
        var responseTelegram = BriterelIpcClient.GetErrorLog(deviceData.SerialNumber);
        if (responseTelegram == null) {
          throw new BriterelException(BriterelErrorCode.CommunicationError,
                                      "エラーログ取得要求の送信に失敗");
        }
        if (responseTelegram.ResponseCode != CaracalIFConstants.ResponseCodeSuccess) {
          MessagePopup.ErrorCaracalReturnCode(owner, responseTelegram.ResponseCode,
                                              "15");
          return responseTelegram;
        }
        // The comparison is negated, so the list is sorted newest first in place; for example,
        // entries at 10:00 and 12:00 end up ordered 12:00, 10:00.
        responseTelegram.errorList.Sort((x, y) => x.ErrorTime.CompareTo(y.ErrorTime) * -1);
        return responseTelegram;
      } catch (Exception e) {
        OnException(e);
        return null;
      }

    }

    /// <summary>
    /// On a failure result the popup is always shown. A scanner-error result still returns the
    /// reply so the caller can read the status; any other failure gives null.
    /// </summary>
    public CC14GetStatusResponseTelegram GetStatusInformation(DeviceManagementData deviceData) {
      try {
        var responseTelegram = BriterelIpcClient.GetStatus(deviceData.SerialNumber);
        if (responseTelegram == null) {
          throw new BriterelException(BriterelErrorCode.CommunicationError,
                                      "ステータス情報取得要求の送信に失敗");
        }
        if (responseTelegram.Result != CaracalIFConstants.ResponseCodeSuccess) {
          MessagePopup.ErrorCaracalReturnCode(owner,
                                              responseTelegram.Result,
                                              "13");
          if (responseTelegram.Result == CaracalIFConstants.ResponseCodeScannerError) {
            return responseTelegram;
          } else {
            return null;
          }
        }
        return responseTelegram;
      } catch (Exception e) {
        OnException(e);
        return null;
      }

    }

    public CC10ChangeDeviceSettingsResponseTelegram GetDeviceSettings(DeviceManagementData deviceData) {
      try {
        var responseTelegram = BriterelIpcClient.GetDeviceSettings(deviceData.SerialNumber);
        if (responseTelegram == null) {
          throw new BriterelException(BriterelErrorCode.CommunicationError,
                                      "本体設定情報取得要求の送信に失敗");
        }
        if (responseTelegram.Result != CaracalIFConstants.ResponseCodeSuccess) {
          MessagePopup.ErrorCaracalReturnCode(owner,
                                             responseTelegram.Result,
                                             "09Get");
          return null;
        }
        return responseTelegram;
      } catch (Exception e) {
        OnException(e);
        return null;
      }

    }

    /// <summary>
    /// Reads the device clock from the status reply's DateTime string. A reply whose string
    /// DateUtil cannot parse yields CommonConstants.MinDate, and an exception yields
    /// DateTime.MinValue.
    /// </summary>
    public DateTime GetTimeSettings(DeviceManagementData deviceData) {
      try {
        var statusInformation = GetStatusInformation(deviceData);
        DateTime dateTime;
        // statusInformation is null when the status request fails, which GetStatusInformation
        // has already reported; that gives DateTime.MinValue, not CommonConstants.MinDate.
        if (statusInformation == null) {
          return DateTime.MinValue;
        }
        if (!DateUtil.TryParse(statusInformation.DateTime, out dateTime)) {
          dateTime = CommonConstants.MinDate;
        }
        return dateTime;
      } catch (Exception e) {
        OnException(e);
        return DateTime.MinValue;
      }
    }

    /// <summary>
    /// A two-step update: the file is sent only after the start request succeeded, and each step
    /// has its own popup tag. The method returns right after the file transfer; waiting for the
    /// restart is left to the caller.
    /// </summary>
    public ProcessResult UpdateFirmware(DeviceManagementData deviceData,
                                        string updateFilePath) {
      try {
        var serialNumber = deviceData.SerialNumber;

        var responseTelegram
                   = BriterelIpcClient.StartFirmwareUpdate(serialNumber);
        if (responseTelegram == null) {
          throw new BriterelException(BriterelErrorCode.CommunicationError,
                                      "ファームウェア更新開始要求の送信に失敗");
        }
        if (responseTelegram.ResponseCode != CaracalIFConstants.ResponseCodeSuccess) {
          MessagePopup.ErrorCaracalReturnCode(owner,
                                              responseTelegram.ResponseCode,
                                              "26");
          return ProcessResult.Fail;
        }

        var sendFileResponseTelegram
                   = BriterelIpcClient.SendFirmwareFile(serialNumber, updateFilePath);
        if (sendFileResponseTelegram == null) {
          throw new BriterelException(BriterelErrorCode.CommunicationError,
                                      "ファームウェアファイル送信要求の送信に失敗");
        }
        // A rejected transfer returns Fail after the start request already succeeded; nothing here
        // undoes that start.
        if (sendFileResponseTelegram.ResponseCode != CaracalIFConstants.ResponseCodeSuccess) {
          MessagePopup.ErrorCaracalReturnCode(owner,
                                              sendFileResponseTelegram.ResponseCode,
                                              "28");
          return ProcessResult.Fail;
        }

        return ProcessResult.Success;

      } catch (Exception e) {
        OnException(e);
        return ProcessResult.Fail;
      }
    }

    /// <summary>
    /// Returns Cancel if the file dialog is closed without OK. Otherwise it runs the update in a
    /// progress popup and turns the worker's outcome into a ProcessResult.
    /// </summary>
    public ProcessResult ManualUpdateFirmware(DeviceManagementData deviceData) {
      try {
        string updateFilePath = null;
        using (var f = new OpenFileDialog()) {
          f.AddExtension = false;
          f.CheckFileExists = true;
          f.CheckPathExists = true;
          f.DefaultExt = "";
          f.DereferenceLinks = true;
          f.FileName = "";
          // The filter accepts any file name; CheckFileExists only requires that the chosen file
          // exists.
          f.Filter = "アップデートファイル (*.*)|*.*";
          f.FilterIndex = 1;
          f.Multiselect = false;
          f.RestoreDirectory = false;
          f.ShowHelp = false;
          f.ShowReadOnly = false;
          f.SupportMultiDottedExtensions = true;
          f.Title = "アップデートファイルを選択";
          f.ValidateNames = true;
          if (f.ShowDialog(owner) == DialogResult.OK) {
            updateFilePath = f.FileName;
          } else {
            return ProcessResult.Cancel;
          }
        }

        using (var progressPopup = new ProgressPopup()) {
          progressPopup.SummaryMessage = "DNX100のファームウェアを更新中";
          progressPopup.DetailMessage = "";
          // The handler is attached before the dialog is shown. The Argument array order,
          // deviceData then path, must match how ManualUpdateFirmwareInBackground unpacks it.
          progressPopup.BackgroundWorker.DoWork += ManualUpdateFirmwareInBackground;

          progressPopup.Argument = new object[] { deviceData, updateFilePath };
          progressPopup.ProgressBarStyle = ProgressBarStyle.Marquee;
          progressPopup.ShowDialog();

          // An exception raised in the worker surfaces here; a cancelled run (e.Cancel) updated
          // no firmware and is reported as Fail.
          if (progressPopup.Error != null) {
            // The worker's exception is kept as the inner exception. This throw lands in the catch
            // below, so it is reported through OnException and gives Fail.
            throw new Exception("アップデート失敗", progressPopup.Error);
          }
          if (progressPopup.Cancelled) {
            return ProcessResult.Fail;
          }
        }

        return ProcessResult.Success;
      } catch (Exception e) {
        OnException(e);
        return ProcessResult.Fail;
      }
    }

    /// <summary>
    /// Runs on the worker thread. Each failed check sets e.Cancel and returns early, which the
    /// caller turns into Fail; message popups from here go through owner.Invoke.
    /// </summary>
    private void ManualUpdateFirmwareInBackground(object sender, DoWorkEventArgs e) {
      var bw = sender as BackgroundWorker;
      var param = e.Argument as object[];
      var deviceData = param[0] as DeviceManagementData;
      var updateFilePath = param[1] as string;
      // Cast to Form so Invoke is available to marshal popups onto the owner's thread.
      var owner = this.owner as Form;

      // Element 0 is the fixed summary and element 1 the detail for the current phase. The same
      // array instance is reported at each phase with only element 1 replaced.
      var progressReport = new string[] { "DNX100のファームウェアを更新中．．．", "" };

      progressReport[1] = "DNX100の状態を確認しています";
      bw.ReportProgress(0, progressReport);

      var status = this.GetStatusInformation(deviceData);
      // A scanner-error status comes back non-null from GetStatusInformation but fails this Result
      // check, so the update is not attempted in that case either.
      if (status == null || status.Result != CaracalIFConstants.ResponseCodeSuccess) {
        e.Cancel = true;
        return;
      }
      if (bw.CancellationPending) {
        e.Cancel = true;
        return;
      }

      // A device that still holds an image to transfer gets a warning popup, and the update is
      // cancelled before any firmware request is sent.
      if (status.HasTransferImage) {
        owner.Invoke(new MethodInvoker(WarnCaracalCannotUpdate));
        e.Cancel = true;
        return;
      }

      progressReport[1] = "ファームウェアをDNX100に転送しています";
      bw.ReportProgress(int.MinValue, progressReport);

      // This runs UpdateFirmware on the worker thread; its error popups and OnException calls are
      // shown on the owner's UI thread, as SMessageBox moves them there.
      var result = UpdateFirmware(deviceData, updateFilePath);
      // UpdateFirmware has already shown its own popup or called OnException for any failure, so
      // here the run is only marked as cancelled.
      if (result != ProcessResult.Success) {
        e.Cancel = true;
        return;
      }

      progressReport[1] = "DNX100を再起動しています";
      bw.ReportProgress(0, progressReport);

      // The start time and the restarted flag drive the polling loop below; the flag records that
      // the device has dropped out of the list at least once.
      var startTime = DateTime.Now;
      var restarted = false;

      // Polls for up to 180000 ms (three minutes), every 500 ms, until the device with the same
      // serial number has left the list and is listed again; its return to the list is taken as
      // a finished restart.
      while ((DateTime.Now - startTime).TotalMilliseconds < 180000d) {
        Thread.Sleep(500);
        var deviceList = BriterelIpcClient.ListDevices();
        var found = false;
        foreach (var resetDeviceData in deviceList) {
          if (resetDeviceData.SerialNumber == deviceData.SerialNumber) {
            // Seeing the device after it has been missing counts as the restart having finished;
            // the completion popup is shown and the worker ends without setting e.Cancel.
            if (restarted) {
              owner.Invoke(new MethodInvoker(InfoCaracalUpdateFirmwareCompleted));
              return;
            }
            found = true;
          }
        }
        // Worked trace: poll 1 finds the device, so restarted stays false; poll 2 misses it, so
        // restarted becomes true; poll 3 finds it again and reports completion. A device that
        // never drops out keeps restarted false until the time limit.
        restarted = restarted || !found;
      }
      ///接続されているデバイスが見つからない場合(タイムアウト)
      owner.Invoke(new MethodInvoker(ErrorCaracalUpdateFirmware));
    }

    /// <summary>
    /// Parameterless wrapper so the completion popup fits MethodInvoker for owner.Invoke from the
    /// worker thread.
    /// </summary>
    private void InfoCaracalUpdateFirmwareCompleted() {
      MessagePopup.InfoCaracalUpdateFirmwareCompleted(owner);
    }

    /// <summary>
    /// Parameterless wrapper used by the worker through owner.Invoke when the device does not come
    /// back within the time limit.
    /// </summary>
    private void ErrorCaracalUpdateFirmware() {
      MessagePopup.ErrorCaracalUpdateFirmware(owner, -1);
    }

    /// <summary>
    /// Parameterless wrapper used by the worker through owner.Invoke when a pending image transfer
    /// blocks the update.
    /// </summary>
    private void WarnCaracalCannotUpdate() {
      MessagePopup.WarnCaracalCannotUpdate(owner);
    }
  }
}
