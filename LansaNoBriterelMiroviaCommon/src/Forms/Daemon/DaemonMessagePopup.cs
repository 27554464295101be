/*
 * Shows the daemon's fixed Japanese message boxes through SMessageBox, each method building one
 * message and returning the SDialogResult of the user's choice. Every box is titled with
 * AppSettings.ApplicationName. Initialize sets a static flag on SMessageBox, so it should run
 * before the first popup for the boxes to be shown topmost.
 */
using LansaNo.Briterel.MiroviaCommon.Model.Settings;
using LansaNo.Briterel.MiroviaCommon.Windows.Forms;

namespace LansaNo.Briterel.MiroviaCommon.Forms.Daemon
{
	public static class DaemonMessagePopup
	{
		public static void Initialize()
		{
			// The flag is set on the SMessageBox type rather than per box, so it stays set for
			// every later call.
			SMessageBox.IsTopMost = true;
		}

		/// <summary>
		/// Reports a DNX100 password mismatch and asks whether to change the password; the caller
		/// branches on the yes or no result.
		/// </summary>
		public static SDialogResult WarnCaracalAccessPassIncorrect()
		{
			var message = string.Format(
				"DNX100へのパスワードが一致しません。" + "\r\n" +
				"パスワードを変更しますか？"
			);		

			return SMessageBox.Warning(
				null,
				AppSettings.ApplicationName,
				message,
				"はい",
				"いいえ",
				null,
				SDialogCustomAction.None
			);
		}

		/// <summary>
		/// Reports a DNX100 request timeout with error code E0203 and offers one OK button.
		/// </summary>
		public static SDialogResult ErrorCaracalRequestTimeout()
		{
			var message = string.Format(
				"DNX100への要求がタイムアウトしました。" + "\r\n" +
				"エラーコード：E0203"
			);		

			return SMessageBox.Error(
				null,
				AppSettings.ApplicationName,
				message,
				"O　K",
				null,
				null,
				SDialogCustomAction.None
			);
		}

		/// <summary>
		/// Reports that no unsent images remain; InfoTemporaryImageCountZero differs only in
		/// reporting that no stored, already-sent images remain.
		/// </summary>
		public static SDialogResult InfoScannedImageCountZero()
		{
			var message = string.Format(
				"未送信の画像はありません。"
			);		

			return SMessageBox.Information(
				null,
				AppSettings.ApplicationName,
				message,
				"O　K",
				null,
				null,
				SDialogCustomAction.None
			);
		}

		public static SDialogResult InfoTemporaryImageCountZero()
		{
			var message = string.Format(
				"保管されている送信済み画像はありません。"
			);		

			return SMessageBox.Information(
				null,
				AppSettings.ApplicationName,
				message,
				"O　K",
				null,
				null,
				SDialogCustomAction.None
			);
		}

		/// <summary>
		/// Asks the user to set a card and press scan, like InfoScanContinue, but passes a third
		/// label meaning return to registration, so the caller must handle one more result.
		/// </summary>
		public static SDialogResult InfoRetryScan()
		{
			string message = string.Format(
				"名刺をセットして" + "\r\n" +
				"スキャンボタンを押して下さい。"
			);		

			return SMessageBox.Information(
				null,
				AppSettings.ApplicationName,
				message,
				"O　K",
				"キャンセル",
				"登録に戻る",
				SDialogCustomAction.None
			);
		}

		public static SDialogResult InfoScanContinue()
		{
			string message = string.Format(
				"名刺をセットして" + "\r\n" +
				"スキャンボタンを押して下さい。"
			);		

			return SMessageBox.Information(
				null,
				AppSettings.ApplicationName,
				message,
				"O　K",
				"キャンセル",
				null,
				SDialogCustomAction.None
			);
		}

		/// <summary>
		/// {0} takes count and {1} takes folderPath, so count 12 gives a message saying 12 cards
		/// were received and saved in that folder.
		/// </summary>
		public static SDialogResult InfoCompleteSaveScannedData(string folderPath, int count)
		{
			var message = string.Format(
				"合計" + " {0} " +
				"枚の名刺を受信しました。" +
				"画像データは、" + "\r\n" +
				"「{1}」" + "\r\n" +
				"のエリアに保存されています。" + "\r\n" +
				"「やさしく名刺ファイリングPRO」の「名刺登録」機能で" +
				"画像データを利用することができます。",
				count,
				folderPath
			);		

			// The third label offers to open the folder.
			return SMessageBox.Information(
				null,
				AppSettings.ApplicationName,
				message,
				"O　K",
				null,
				"フォルダを開く",
				SDialogCustomAction.None
			);
		}

		/// <summary>
		/// Asks whether to delete the acquired image data.
		/// </summary>
		public static SDialogResult QuestionDisposeScannedImage()
		{
			var message = string.Format(
				"取得した画像データを削除しますか？" 
			);

			return SMessageBox.Question(
				null,
				AppSettings.ApplicationName,
				message,
				"はい",
				"いいえ",
				null,
				SDialogCustomAction.None
			);
		}

		/// <summary>
		/// Asks whether to fetch images that have not yet been acquired.
		/// </summary>
		public static SDialogResult QuestionConfirmImportImage()
		{
			var message = string.Format(
				"未取得画像が存在します。取得しますか？"
			);

			return SMessageBox.Question(
				null,
				AppSettings.ApplicationName,
				message,
				"はい",
				"いいえ",
				null,
				SDialogCustomAction.None
			);
		}
	}
}
