/*
 * Builds the app's Japanese dialog texts and hands each one to SMessageBox. The method prefix
 * mostly matches the SMessageBox call used: Info to Information, Warn to Warning, Question to
 * Question, Error to Error and None to None. Device failures enter through ErrorCaracalReturnCode,
 * which screens out device-wide states first and then passes the code to a handler picked by
 * command number. The change handlers choose between an in-use warning and an error with their own
 * E-code, while the read handlers report every code as an error. ErrorDatabase picks its text from
 * the DB error code taken from an exception, and ErrorRaiseException lets ExceptionHandler try
 * first. The class keeps no fields, so calls can come in any order; most of them read
 * AppSettings.ApplicationName on each call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LansaNo.Briterel.MiroviaCommon.Constants.Caracal;
using LansaNo.Briterel.MiroviaCommon.Dao;
using LansaNo.Briterel.MiroviaCommon.Forms;
using LansaNo.Briterel.MiroviaCommon.Model;
using LansaNo.Briterel.MiroviaCommon.Model.Settings;
using LansaNo.Briterel.MiroviaCommon.Windows.Forms;

using SDialogResult = LansaNo.Briterel.MiroviaCommon.Windows.Forms.SDialogResult;
using SMessageBox = LansaNo.Briterel.MiroviaCommon.Windows.Forms.SMessageBox;
using SDialogCustomAction = LansaNo.Briterel.MiroviaCommon.Windows.Forms.SDialogCustomAction;


namespace LansaNo.Briterel.MiroviaCommon.Forms.Common {
	/// <summary>
	/// Static factory for the app's message dialogs. Every method builds its text and returns the
	/// SDialogResult straight from SMessageBox, so callers branch on that result. Unless a method
	/// passes its own caption, the caption is AppSettings.ApplicationName.
	/// </summary>
	public static class MessagePopup {

		/// <summary>
		/// Shown once device initialization has begun. The text says the connection drops because
		/// of it and that the properties screen will close. Closing that screen is left to the
		/// caller, since this method only shows the notice.
		/// </summary>
		public static SDialogResult
			InfoCaracalInitializeStarted( IWin32Window owner ) {
			var message =
				"初期化を開始しました。\r\n"
				+ "初期化に伴い、通信が切断されるため、\r\n"
				+ "プロパティを終了します。";

			return SMessageBox.Information(
				owner , AppSettings.ApplicationName , message );
		}
		/// <summary>
		/// An OK notice that changing network settings while on LAN needs a device restart, done by
		/// unplugging and re-plugging the AC adapter. Nothing is restarted here.
		/// </summary>
		public static SDialogResult
			InfoCaracalNeedRestartNetworkSettings( IWin32Window owner ) {
			var message =
				"LAN接続中のネットワーク設定の変更には、本体の再起動が必要になります。\r\n"
				+ "再起動は、電源を落として、再度入れなおすことで完了します。\r\n"
				+ "コンセントからACアダプタを抜き、再度差し込んでください。";

			return SMessageBox.Information(
				owner , AppSettings.ApplicationName , message );
		}
		/// <summary>
		/// A one-line firmware-update-complete notice using the short Information overload with
		/// only owner, caption and text.
		/// </summary>
		public static SDialogResult
			InfoCaracalUpdateFirmwareCompleted(
				IWin32Window owner ) {
			var message = "DNX100のアップデートが完了しました。";

			return SMessageBox.Information(
				owner , AppSettings.ApplicationName , message );
		}
		/// <summary>
		/// Unlike the other completion notices, this one passes explicit labels. The middle label
		/// is null, and the action is SDialogCustomAction.None rather than NotDisplay.
		/// </summary>
		public static SDialogResult
			InfoCompleteDataExport( IWin32Window owner ) {
			string message = "データの書き出しが完了しました。";
			// The third button opens the export folder. Callers tell it apart from OK by the
			// returned result.
			return SMessageBox.Information(
				owner , AppSettings.ApplicationName , message ,
				"O　K" , null , "フォルダを開く" , SDialogCustomAction.None );
		}
		/// <summary>
		/// A registration-complete notice with the default Information buttons.
		/// QuestionCompleteRegister is the variant that also asks about deleting the image files.
		/// </summary>
		public static SDialogResult
			InfoCompleteRegister( IWin32Window owner ) {
			string message = "登録が完了しました。";
			return SMessageBox.Information(
				owner , AppSettings.ApplicationName , message );
		}
		/// <summary>
		/// A transfer-complete notice, built the same way as InfoCompleteRegister.
		/// </summary>
		public static SDialogResult
			InfoCompleteTransfer( IWin32Window owner ) {
			string message = "転送が完了しました。";
			return SMessageBox.Information(
				owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			InfoNotFoundMiroviaInstallFile( IWin32Window owner ) {
			// The middle "\r\n" on its own adds a blank line between the not-found line and the
			// line saying the filing software is required.
			var message =
				"「やさしく名刺ファイリングPRO」が見つかりません。\r\n"
				+ "\r\n"
				+ "本ソフトウェアを利用するためには「やさしく名刺ファイリングPRO」が必要です。";

			// NotDisplay is passed, so this notice is shown without SMessageBox's extra custom
			// action. The same option appears on other one-off notices here.
			return SMessageBox.Information(
				owner , AppSettings.ApplicationName , message ,
				"O　K" , null , null , SDialogCustomAction.NotDisplay );
		}
		/// <summary>
		/// Shown when the other program's resident process is detected. The text asks the user to
		/// uninstall that program or end its resident process, and it uses the same OK-only
		/// NotDisplay layout as the notice above.
		/// </summary>
		public static SDialogResult
			InfoBriterelDaemonRunning( IWin32Window owner ) {
			var message =
				"DA-1の常駐プログラムを検知しました。\r\n"
				+ "\r\n"
				+ "DA-1の常駐プログラムが動作している場合、本ソフトウェアが正常に動作しない可能性があります。\r\n"
				+ "DA-1をアンインストールするか、DA-1の常駐プログラムを終了してください。";

			return SMessageBox.Information(
				owner , AppSettings.ApplicationName , message ,
				"O　K" , null , null , SDialogCustomAction.NotDisplay );
		}
		/// <summary>
		/// Says that, because the filing software is not found, images go to the temporary image
		/// folder set in the device's common settings. The saving itself is done by the caller.
		/// </summary>
		public static SDialogResult
			InfoSaveToReceiveImageFolder( IWin32Window owner ) {
			string message =
				"「やさしく名刺ファイリングPRO」が見つからないため、\r\n"
				+ "DNX100の共通設定の「DNX100の画像一時保存先」に画像ファイルを保存します。";
			return SMessageBox.Information(
				owner , AppSettings.ApplicationName , message ,
				"O　K" , null , null , SDialogCustomAction.NotDisplay );
		}
		/// <summary>
		/// Reports an empty temporary save folder without naming it. WarnImageFileNotFound is the
		/// warning that includes a folder name.
		/// </summary>
		public static SDialogResult
			InfoNotFoundTemporarySaveImage( IWin32Window owner ) {
			string message = "一時保存先フォルダに画像ファイルが見つかりませんでした。";
			return SMessageBox.Information( owner , AppSettings.ApplicationName , message );
		}
		/// <summary>
		/// The five WarnDisableCopy methods from here each warn that one column cannot be copied.
		/// The name inside 「」 is the label the user sees, and none of them take input beyond the
		/// owner.
		/// </summary>
		public static SDialogResult
			WarnDisableCopyUpdateTime( IWin32Window owner ) {
			// The label shown is view history (閲覧履歴) even though the method is named for
			// UpdateTime. WarnDisableCutUpdateTime uses the same label, so edit both together.
			var message = "「閲覧履歴」はコピーできません。";
			return SMessageBox.Warning( owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			WarnDisableCopySendTarget( IWin32Window owner ) {
			var message = "「送信対象」はコピーできません。";
			return SMessageBox.Warning( owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			WarnDisableCopyDisplayOrder( IWin32Window owner ) {
			// DisplayOrder is shown to the user as the my-card number label. The same label is
			// used in WarnDisableCutDisplayOrder.
			var message = "「マイ名刺番号」はコピーできません。";
			return SMessageBox.Warning( owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			WarnDisableCopyMyCard( IWin32Window owner ) {
			var message = "「マイ名刺設定」はコピーできません。";
			return SMessageBox.Warning( owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			WarnDisableCopyHasBackImage( IWin32Window owner ) {
			var message = "「裏面」はコピーできません。";
			return SMessageBox.Warning( owner , AppSettings.ApplicationName , message );
		}
		/// <summary>
		/// The WarnDisableCut methods mirror the copy ones with the verb 切り取り (cut). Index, group,
		/// registration-date number, registration date and the warehouse setting have only a cut
		/// warning and no copy warning.
		/// </summary>
		public static SDialogResult
			WarnDisableCutCoyoteIndex( IWin32Window owner ) {
			var message = "「インデックス」は切り取りできません。";
			return SMessageBox.Warning( owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			WarnDisableCutCoyoteGroup( IWin32Window owner ) {
			var message = "「グループ」は切り取りできません。";
			return SMessageBox.Warning( owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			WarnDisableCutCoyoteCreateDateIndex( IWin32Window owner ) {
			var message = "「登録日番号」は切り取りできません。";
			return SMessageBox.Warning( owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			WarnDisableCutCreateTime( IWin32Window owner ) {
			var message = "「登録日」は切り取りできません。";
			return SMessageBox.Warning( owner , AppSettings.ApplicationName , message );
		}
		/// <summary>
		/// Enabled appears to the user as the warehouse setting label 倉庫設定, not as anything named
		/// after the method.
		/// </summary>
		public static SDialogResult
			WarnDisableCutEnabled( IWin32Window owner ) {
			var message = "「倉庫設定」は切り取りできません。";
			return SMessageBox.Warning( owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			WarnDisableCutHasBackImage( IWin32Window owner ) {
			var message = "「裏面」は切り取りできません。";
			return SMessageBox.Warning( owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			WarnDisableCutUpdateTime( IWin32Window owner ) {
			var message = "「閲覧履歴」は切り取りできません。";
			return SMessageBox.Warning( owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			WarnDisableCutSendTarget( IWin32Window owner ) {
			var message = "「送信対象」は切り取りできません。";
			return SMessageBox.Warning( owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			WarnDisableCutMyCard( IWin32Window owner ) {
			var message = "「マイ名刺設定」は切り取りできません。";
			return SMessageBox.Warning( owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			WarnDisableCutDisplayOrder( IWin32Window owner ) {
			var message = "「マイ名刺番号」は切り取りできません。";
			return SMessageBox.Warning( owner , AppSettings.ApplicationName , message );
		}
		/// <summary>
		/// Despite Copy in its name, the text is generic: the operation cannot run on several
		/// selected ranges. It therefore fits any action that rejects multiple selections.
		/// </summary>
		public static SDialogResult
			WarnDisableCopyMultiRange( IWin32Window owner ) {
			var message = "その操作は複数の選択範囲に対して実行できません。";
			return SMessageBox.Warning( owner , AppSettings.ApplicationName , message );
		}
		/// <summary>
		/// Shown when the copied block and the paste target differ in shape. The shape comparison
		/// is done by the caller before this is called.
		/// </summary>
		public static SDialogResult
			WarnDisablePasteDifferentAreaForm( IWin32Window owner ) {
			var message = "コピー領域と貼付領域の形が違うため、貼り付けることができません。";
			return SMessageBox.Warning( owner , AppSettings.ApplicationName , message );
		}
		/// <summary>
		/// The duplicate-name warnings for backups, stocks, libraries and boxes share one two-line
		/// text that changes only the noun. The name check itself is the caller's.
		/// </summary>
		public static SDialogResult
			WarnBackupNameDuplicated( IWin32Window owner ) {
			string message = "すでに同じ名前のバックアップデータが存在します。\r\n名前を変更してください。";
			return SMessageBox.Warning( owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			WarnUnsupportedFileFormat( IWin32Window owner ) {
			string message = "未対応のファイル形式です。";
			return SMessageBox.Warning( owner , AppSettings.ApplicationName , message );
		}
		/// <summary>
		/// Tells the user the device is in use and to close whatever holds it, then retry. Only the
		/// default OK is offered, so any retry loop belongs to the caller.
		/// </summary>
		public static SDialogResult
			WarnDeviceEjectFailed( IWin32Window owner ) {
			string message =
				"このデバイスは現在使用中です。\r\n"
				+ "デバイスを使用しているプログラムまたはウィンドウを\r\n"
				+ "閉じてから、再試行してください。";
			return SMessageBox.Warning( owner , AppSettings.ApplicationName , message );
		}
		/// <summary>
		/// For a password and its confirmation that differ. WarnPasswordIncorrect below is the one
		/// for a password that is simply wrong.
		/// </summary>
		public static SDialogResult
			WarnConfirmPasswordIncorrect( IWin32Window owner ) {
			string message =
				"パスワードが一致しません。\r\nもう一度パスワードを入力してください。";
			return SMessageBox.Warning( owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			WarnPasswordIncorrect( IWin32Window owner ) {
			string message =
				"パスワードが違います。\r\nパスワードを再入力してください。";
			return SMessageBox.Warning( owner , AppSettings.ApplicationName , message );
		}
		/// <summary>
		/// A serial-number mismatch. Like the password warnings it asks for re-entry but takes no
		/// value to show.
		/// </summary>
		public static SDialogResult
			WarnSerialNumberIncorrect( IWin32Window owner ) {
			string message =
				"シリアル番号が一致しません。\r\n正しい番号を入力してください。";
			return SMessageBox.Warning( owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			WarnStockNameDuplicated( IWin32Window owner ) {
			string message = "すでに同じ名前のストックが存在します。\r\n名前を変更してください。";
			return SMessageBox.Warning( owner , AppSettings.ApplicationName , message );
		}

		public static SDialogResult
			WarnLibraryNameDuplicated( IWin32Window owner ) {
			string message = "すでに同じ名前のライブラリが存在します。\r\n名前を変更してください。";
			return SMessageBox.Warning( owner , AppSettings.ApplicationName , message );
		}
		/// <summary>
		/// The existence check is done by the caller. This only says the folder does not exist and
		/// asks for another save location.
		/// </summary>
		public static SDialogResult
			WarnLibraryPathNotFound( IWin32Window owner ) {
			string message = "指定されたフォルダは存在しません。\r\nデータの保存先を変更してください。";
			return SMessageBox.Warning( owner , AppSettings.ApplicationName , message );
		}
		/// <summary>
		/// Shown when a save is tried while data is still loading. The text asks the user to run it
		/// again after loading ends.
		/// </summary>
		public static SDialogResult
			WarnLoading( IWin32Window owner ) {
			var message =
				"データ読み込み中のため、変更内容を保存できません。\r\n"
				+ "読み込み完了後に再実行してください。";
			return SMessageBox.Warning(
				owner , AppSettings.ApplicationName , message );
		}
		/// <summary>
		/// It has no owner, so it can be raised where no window is at hand. The Retry/Cancel
		/// buttons let the caller loop on Retry until the lock is taken.
		/// </summary>
		public static SDialogResult
			WarnLockFailed() {
			var message = "他のユーザーが使用中のため、\r\n編集できません。";

			return SMessageBox.Warning(
				null ,
				AppSettings.ApplicationName ,
				message ,
				"再試行" ,
				"キャンセル" ,
				null ,
				SDialogCustomAction.None );
		}
		/// <summary>
		/// This one has a single OK button and no owner. The caller is expected to pick another
		/// save location, not retry.
		/// </summary>
		public static SDialogResult
			WarnLockFailed2() {
			var message = "他のユーザーが使用中のため、保存できません。\r\n別の保存先を選んでください。";

			return SMessageBox.Warning(
				null ,
				AppSettings.ApplicationName ,
				message ,
				"OK" ,
				null ,
				null ,
				SDialogCustomAction.None );
		}
		public static SDialogResult
			WarnLibraryPathDuplicated( IWin32Window owner ) {
			// string.Format gets only the literal, which has no placeholders, so message is that
			// literal unchanged.
			var message = string.Format(
				"指定された保存先は別のライブラリが使用中です。\r\nデータの保存先を変更してください。" );
			return SMessageBox.Warning(
				owner , AppSettings.ApplicationName , message );
		}
		/// <summary>
		/// The text says that saving to a stock on the listed handheld models needs a destination
		/// box to be specified. Deciding when that applies is the caller's job.
		/// </summary>
		public static SDialogResult
			WarnInvalidAutoSaveTarget( IWin32Window owner ) {
			string message =
				"DNH11・DNH20のストックに保存する場合、\r\n"
				+ "保存先のボックスを指定する必要があります。";

			return SMessageBox.Warning(
				owner , AppSettings.ApplicationName , message );
		}
		/// <summary>
		/// ext is formatted into "{0}ファイル", so callers pass the extension or type label exactly as
		/// it should read.
		/// </summary>
		public static SDialogResult
			WarnInvalidExtension( IWin32Window owner , string ext ) {
			// For example, ext "CSV" gives "CSVファイルを選択してください。". A null ext gives "ファイルを選択してください。"
			// because string.Format writes a null argument as empty.
			var message = "{0}ファイルを選択してください。";
			return SMessageBox.Warning(
				owner , AppSettings.ApplicationName , string.Format( message , ext ) );
		}
		/// <summary>
		/// A yes/no question raised through Warning. It says over-length strings will be cut off
		/// and asks whether to import anyway, so the caller must read the result rather than treat
		/// it as a notice.
		/// </summary>
		public static SDialogResult
			WarnAbandonOverStrImport( IWin32Window owner ) {
			var message =
				"取り込むデータの文字数が規定文字数をオーバーしています。\r\n"
				+ "オーバーした文字列は切り捨てられますが、取り込みますか？";
			return SMessageBox.Warning(
				owner , AppSettings.ApplicationName , message ,
				"はい" ,
				"いいえ" ,
				null ,
				SDialogCustomAction.None );
		}
		/// <summary>
		/// For example, folderName "Cards" gives "指定されたフォルダ”Cards”内に…". The same ” mark is used on
		/// both sides of the name.
		/// </summary>
		public static SDialogResult
			WarnImageFileNotFound( IWin32Window owner , string folderName ) {
			string message = string.Format(
				"指定されたフォルダ”{0}”内に画像イメージファイルが見つかりませんでした。" , folderName );
			return SMessageBox.Warning(
				owner , AppSettings.ApplicationName , message );
		}
		/// <summary>
		/// Refuses the import outright. There is no button to proceed, unlike
		/// WarnAbandonOverStrImport.
		/// </summary>
		public static SDialogResult
			WarnImportDataHasError( IWin32Window owner ) {
			string message = "エラーデータがあるため、取り込めません。";
			return SMessageBox.Warning(
				owner , AppSettings.ApplicationName , message );
		}
		/// <summary>
		/// The device is not connected, so processing cannot continue. No return code or E-code is
		/// shown.
		/// </summary>
		public static SDialogResult
			WarnCaracalDisconnected( IWin32Window owner ) {
			string message =
				"DNX100が接続されていないため、\r\n"
				+ "処理を継続できません。";
			return SMessageBox.Warning(
				owner , AppSettings.ApplicationName , message );
		}
		/// <summary>
		/// ErrorCaracalUpdateFirmware also returns this for the transfer-image code, so changing
		/// this text changes that path as well.
		/// </summary>
		public static SDialogResult
			WarnCaracalCannotUpdate(
				IWin32Window owner ) {
			string message =
				"未取得の画像があるため、\r\n"
				+ "ファームウェアをアップデートできません。";
			return SMessageBox.Warning(
				owner , AppSettings.ApplicationName , message );
		}
		/// <summary>
		/// The box limit has been reached: registration is refused and the user is asked to delete
		/// boxes. No count or limit is shown.
		/// </summary>
		public static SDialogResult
			WarnBoxCountLimitOver( IWin32Window owner ) {
			var message =
				"ボックスの空きが不足しているため、\r\n"
				+ "ボックスの登録はできません。\r\n"
				+ "不要なボックスを削除してください。";
			return SMessageBox.Warning(
				owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			WarnBoxNameDuplicated( IWin32Window owner ) {
			string message = "すでに同じ名前のボックスが存在します。\r\n名前を変更してください。";
			return SMessageBox.Warning( owner , AppSettings.ApplicationName , message );
		}
		/// <summary>
		/// The text suggests the copy source was moved or deleted. Finding that out is the caller's
		/// job.
		/// </summary>
		public static SDialogResult
			WarnCopySrcFileNotFound( IWin32Window owner ) {
			var message =
				"コピー元のファイルが見つかりません。\r\n"
				+ "ファイルが移動されたか、削除された可能性があります。";
			return SMessageBox.Warning(
				owner , AppSettings.ApplicationName , message );
		}
		/// <summary>
		/// Warns that the source and destination folders are the same.
		/// </summary>
		public static SDialogResult
			WarnMoveToSameDir( IWin32Window owner ) {
			string message = "送り側と受け側のフォルダーが同じです。";
			return SMessageBox.Warning(
				owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			WarnNameCardDataNotFound( IWin32Window owner ) {
			string message = "名刺データが見つかりません。";
			return SMessageBox.Warning( owner , AppSettings.ApplicationName , message );
		}
		/// <summary>
		/// A disk-full warning for creating backup data. Unlike ErrorDiskFull, it is a warning and
		/// carries no E-code.
		/// </summary>
		public static SDialogResult
			WarnDiskFullOnBackup( IWin32Window owner ) {
			var message =
				"空き容量が不足しているため、\r\n"
				+ "データが作成できません。";
			return SMessageBox.Warning( owner , AppSettings.ApplicationName , message );
		}
		/// <summary>
		/// Says the device holds no backup file. WarnDnh20BackupDataNotFound below says it holds no
		/// backup data, so callers pick by which check failed.
		/// </summary>
		public static SDialogResult
			WarnDnh20BackupFileNotFound( IWin32Window owner ) {
			var message =
				"DNH20にバックアップファイルがありません。";
			return SMessageBox.Warning( owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			WarnDnh20BackupDataNotFound( IWin32Window owner ) {
			var message =
				"DNH20にバックアップデータがありません。";
			return SMessageBox.Warning( owner , AppSettings.ApplicationName , message );
		}
		/// <summary>
		/// The limit is passed in rather than fixed here, so the text always matches the caller's
		/// limit. For example 10 gives "（10枚）".
		/// </summary>
		public static SDialogResult
			WarnMyCardCountOver( IWin32Window owner , int myCardMaxCount ) {
			string message =
				string.Format(
					"Ｍｙ名刺の登録上限枚数（{0}枚）に達したため、登録できません。" , myCardMaxCount );

			return SMessageBox.Warning( owner , AppSettings.ApplicationName , message );
		}
		/// <summary>
		/// No limit is printed here, unlike WarnMyCardCountOver. The double "\r\n" leaves a blank
		/// line before the request to delete cards.
		/// </summary>
		public static SDialogResult
			WarnNameCardDisplayLimitOver( IWin32Window owner ) {
			string message =
				"保存できる名刺枚数の上限に達しました。\r\n\r\n"
				+ "不要な名刺を削除してください。";
			return SMessageBox.Warning( owner , AppSettings.ApplicationName , message );
		}
		/// <summary>
		/// ipAddress follows IPアドレス with no space, so a value X reads "入力されたIPアドレスXはすでに登録されています。".
		/// </summary>
		public static SDialogResult
			WarnDuplicateIpAddress( IWin32Window owner , string ipAddress ) {
			string message =
				string.Format(
					"入力されたIPアドレス{0}はすでに登録されています。\r\n"
					+ "異なるIPアドレスに変更してください。" ,
					ipAddress );
			return SMessageBox.Warning( owner , AppSettings.ApplicationName , message );
		}
		/// <summary>
		/// The address is followed by a space before に, and the text asks the user to check with
		/// the network administrator.
		/// </summary>
		public static SDialogResult
			WarnConnectFailed( IWin32Window owner , string ipAddress ) {
			string message =
				string.Format(
					"{0} に接続できませんでした。\r\n"
					+ "ネットワーク管理者に確認してください。" ,
					ipAddress );
			return SMessageBox.Warning( owner , AppSettings.ApplicationName , message );
		}
		/// <summary>
		/// Lists three checks: that the filing software is installed, that it is licensed, and that
		/// its database has not hit its card limit.
		/// </summary>
		public static SDialogResult
			WarnRegistMiroviaFailed( IWin32Window owner ) {
			var message =
				"やさしく名刺ファイリングPROに登録できませんでした。\r\n"
				+ "以下のことをご確認ください。\r\n"
				+ "・やさしく名刺ファイリングPROがインストールされているか\r\n"
				+ "・やさしく名刺ファイリングPROがライセンス認証されているか\r\n"
				+ "・データベースの登録枚数の上限に達していないか";

			return SMessageBox.Warning(
				owner , AppSettings.ApplicationName , message );
		}
		/// <summary>
		/// dirPath sits alone on the first line. For example, "Cards" gives
		/// "Cards\r\nにアクセスできません。\r\n別のフォルダを選んでください", and that last line has no closing 。.
		/// </summary>
		public static SDialogResult
			WarnDirectoryUnreachable( IWin32Window owner , string dirPath ) {
			string message =
				string.Format(
					"{0}\r\n"
					+ "にアクセスできません。\r\n"
					+ "別のフォルダを選んでください" , dirPath );
			return SMessageBox.Warning(
				owner , AppSettings.ApplicationName , message );
		}

		public static SDialogResult
			QuestionCompleteRegister( IWin32Window owner ) {
			// Combines the completion notice with a question about deleting the registered image
			// files. Any deletion is done by the caller from the result.
			string message =
				"登録が完了しました。\r\n"
				+ "登録した画像ファイルを削除しますか？";
			return SMessageBox.Question(
				owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			QuestionClearContactTime( IWin32Window owner ) {
			// The two history-clear questions pass the caption 履歴のクリア instead of the application
			// name, and both warn that the clear cannot be undone.
			string caption = "履歴のクリア";
			string message =
				"すべての名刺データの「会った日」をクリアしますか？\r\n"
				+ "※この操作は元に戻せません。";

			return SMessageBox.Question(
				owner ,
				caption ,
				message );
		}
		public static SDialogResult
			QuestionClearUpdateTime( IWin32Window owner ) {
			// Same as QuestionClearContactTime, but for the viewed date of all card data.
			string caption = "履歴のクリア";
			string message =
				"すべての名刺データの「閲覧日」をクリアしますか？\r\n"
				+ "※この操作は元に戻せません。";
			return SMessageBox.Question(
				owner ,
				caption ,
				message );
		}
		public static SDialogResult
			QuestionConfirmCaracalInitialize(
				IWin32Window owner ) {
			// Initialization returns every device setting to its factory state and erases the
			// stored card images. InfoCaracalInitializeStarted carries the follow-up notice.
			var message =
				"初期化を実行すると、DNX100のすべての項目が工場出荷状態に戻ります。\r\n"
				+ "本体内部に保管された名刺画像データなどもすべて無くなります。\r\n"
				+ "初期化を実行してよろしいですか？";
			return SMessageBox.Question(
				owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			QuestionConfirmCreateImage( IWin32Window owner ) {
			// Uses the seven-argument overload with yes/no labels and NotDisplay. It warns that
			// the original image is deleted and cannot be restored.
			string message =
				"注意　画像の変更を行うと、もとの画像は削除されます。\r\n"
				+ "削除された画像は、復元することはできません。変更しますか？";
			return SMessageBox.Question(
				owner , AppSettings.ApplicationName ,
				message , "はい" , "いいえ" , null , SDialogCustomAction.NotDisplay );
		}
		public static SDialogResult
			QuestionConfirmDropboxFolder( IWin32Window owner ) {
			// Shown when the chosen folder's name is not Dropbox, because the top of the Dropbox
			// folder is required. The OK and Cancel labels let the user keep the folder or back
			// out.
			string message =
				"指定されているフォルダ名称が「Dropbox」ではありません。\r\n"
				+ "Dropboxフォルダの最上部を指定する必要があります。\r\n"
				+ "このフォルダを指定しますか？";
			return SMessageBox.Question(
				owner , AppSettings.ApplicationName ,
				message , "O　K" , "キャンセル" , null , SDialogCustomAction.NotDisplay );
		}
		public static SDialogResult
			QuestionConfirmExpandBackupData( IWin32Window owner ) {
			// Expanding a backup overwrites all data at the destination. Uses the default Question
			// buttons.
			var message =
				"展開先のデータがすべて上書きされます。\r\n"
				+ "本当に展開しますか？";
			return SMessageBox.Question(
				owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			QuestionOverwriteFile( IWin32Window owner ) {
			// A generic overwrite question with no file name. QuestionOverwriteAtExportFile is the
			// one that names the file.
			string message = "同じ名称のファイルが存在します。\r\n上書きしますか？";
			return SMessageBox.Question(
				owner , AppSettings.ApplicationName , message );
		}
		/// <summary>
		/// count is shown as the number of cards to register, for example 25 gives "25枚".
		/// </summary>
		public static SDialogResult
			QuestionConfirmContinueImageImport( IWin32Window owner , int count ) {
			string message =
				string.Format(
					"一括名刺登録\r\n{0}枚\r\n一括で名刺を登録しますか？" ,
					count );
			return SMessageBox.Question(
				owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			QuestionConfirmCoyoteDataDowngrade( IWin32Window owner ) {
			// Warns that an older-format database loses some index information. Uses OK and Cancel
			// labels with NotDisplay.
			string message =
				"選択されたデータベースは旧形式のため、\r\n"
				+ "インデックスの情報が一部失われます。\r\n"
				+ "続行しますか？";
			return SMessageBox.Question(
				owner , AppSettings.ApplicationName , message ,
				"OK" ,
				"キャンセル" ,
				null ,
				SDialogCustomAction.NotDisplay );
		}
		public static SDialogResult
			QuestionConfirmImportBackImage( IWin32Window owner ) {
			// Asks whether to register the back-side image, with default buttons.
			string message = "裏面画像を登録しますか？";
			return SMessageBox.Question(
				owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			QuestionLibraryNotFound( IWin32Window owner ) {
			// Asked when there is no library to save into. The question is whether to create one.
			string message =
				"データを保存するためのライブラリがありません。\r\nライブラリを作成しますか？";
			return SMessageBox.Question(
				owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			QuestionOverwriteAtExportFile( IWin32Window owner , string fileName ) {
			// For example, fileName "list.csv" gives "“ list.csv ”は既に存在します。\r\n置き換えますか？", with a
			// space inside each quote mark.
			string message = string.Format(
				"“ {0} ”は既に存在します。\r\n置き換えますか？" , fileName );
			return SMessageBox.Question(
				owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			QuestionStartCaracalUpdate(
				IWin32Window owner , string version ) {
			// version is inserted as given between spaces in "ファームウェアを {0} に更新します". No format
			// check is made here, and a null shows as empty.
			var message =
				string.Format(
					"DNX100のファームウェアを {0} に更新します。\r\n"
					+ "よろしいですか？" ,
					version );
			return SMessageBox.Question(
				owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			QuestionContinueSearchByTop( IWin32Window owner ) {
			// Asked when a forward search hits the end. QuestionContinueSearchByBottom is the
			// mirror for a backward search that hits the top.
			string message = "最後まで検索しました。\r\n先頭から検索を続けますか？";
			return SMessageBox.Question(
				owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			QuestionContinueSearchByBottom( IWin32Window owner ) {
			string message = "先頭まで検索しました。\r\n最後から検索を続けますか？";
			return SMessageBox.Question(
				owner , AppSettings.ApplicationName , message );
		}
		/// <summary>
		/// Yes/No/Cancel here sets apart "delete library with stock data", "delete library only"
		/// and "abort".
		/// </summary>
		public static SDialogResult
			QuestionConfirmDeleteLibraryFiles( IWin32Window owner ) {
			string message = "ライブラリの中のストックデータも削除しますか？";
			return SMessageBox.Question(
				owner , AppSettings.ApplicationName , message , "はい" , "いいえ" ,
				"キャンセル" );
		}
		public static SDialogResult
			QuestionConfirmDeleteLibrary( IWin32Window owner ) {
			// Uses the same three labels as QuestionConfirmDeleteLibraryFiles. This text warns
			// that deleting the stock data removes all card data.
			string message =
				"ライブラリの中のストックデータを削除すると、\r\n"
				+ "すべての名刺データが削除されます。\r\n"
				+ "本当に削除しますか？";
			return SMessageBox.Question(
				owner , AppSettings.ApplicationName , message , "はい" , "いいえ" ,
				"キャンセル" );
		}
		public static SDialogResult
			QuestionConfirmDeleteStock( IWin32Window owner ) {
			// Stock deletion and box deletion both warn that every card inside is removed, and
			// both use the default Question buttons.
			string message =
				"ストックを削除すると、\r\n"
				+ "ストックの中のすべての名刺データが削除されます。\r\n"
				+ "ストックを削除しますか？";
			return SMessageBox.Question(
				owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			QuestionConfirmDnh20BackupOverwrite( IWin32Window owner ) {
			// Warns that the backup already saved on the handheld will be overwritten.
			var message =
				"DNH20に保存されているバックアップデータが上書きされます。\r\n"
				+ "よろしいですか？";
			return SMessageBox.Question( owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			QuestionConfirmDeleteBackup( IWin32Window owner , string backupName ) {
			string message =
				string.Format(
					"“{0}”を削除しますか？\r\n"
					+ "注意！　この操作は元に戻せません。" ,
					backupName );
			return SMessageBox.Question(
				owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			QuestionConfirmDeleteBox( IWin32Window owner ) {
			string message =
				"ボックスを削除すると、\r\n"
				+ "ボックスの中のすべての名刺データが削除されます。\r\n"
				+ "ボックスを削除しますか？";
			return SMessageBox.Question(
				owner , AppSettings.ApplicationName , message );
		}
		/// <summary>
		/// The three buttons are discard, overlay on front, and overlay on back, in that order. The
		/// result tells the caller which memo migration mode was chosen.
		/// </summary>
		public static SDialogResult
			QuestionSelectFreeHandMemoMoveMode( IWin32Window owner ) {
			string message =
				"コピー先のデータ形式は手描きメモ非対応です。\r\n手描きメモの移行方法を選んでください。";
			return SMessageBox.Question(
				owner , AppSettings.ApplicationName , message ,
				"破棄する" , "表面に重ねる" , "裏面に重ねる" );
		}
		public static SDialogResult
			QuestionSetPasswordForBackup( IWin32Window owner ) {
			// This and QuestionSetPasswordForOcelot only ask whether to set a password. Collecting
			// the password is left to the caller.
			var message =
				"バックアップデータに\r\n"
				+ "パスワードを設定しますか？";
			return SMessageBox.Question( owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			QuestionSetPasswordForOcelot( IWin32Window owner ) {
			string message =
				"送信データにパスワードを設定しますか？";
			return SMessageBox.Question( owner , AppSettings.ApplicationName , message );
		}
		/// <summary>
		/// Each item name is added on its own line with a "・" bullet. These joins use "\n" while
		/// the base text uses "\r\n". An empty list leaves just the question. A null list throws at
		/// the foreach.
		/// </summary>
		public static SDialogResult
			QuestionDeleteCannotConvertItem( IWin32Window owner , List<string> itemNames ) {
			string message = "マイ名刺設定を変更すると、以下の項目が削除されます。\r\n変更しますか？";
			// For ["A","B"] the text ends "変更しますか？\n・A\n・B", so the list follows the question. A
			// null entry adds a bare bullet.
			foreach ( var iName in itemNames ) {
				message += "\n・" + iName;
			}
			return SMessageBox.Question( owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			QuestionDeleteBackImage( IWin32Window owner ) {
			// Back-side image deletion question with default buttons.
			string message =
				"裏面画像を削除しますか？";
			return SMessageBox.Question( owner , AppSettings.ApplicationName , message );
		}
		/// <summary>
		/// A null or empty caption gives the generic "selected card" wording. Otherwise the caption
		/// goes before the question, for example "Tanaka" becomes "Tanaka\r\nの名刺を削除しますか？".
		/// </summary>
		public static SDialogResult
			QuestionDeleteNameCardData( IWin32Window owner , string caption ) {
			string message = "選択した名刺を削除しますか？";
			if ( !string.IsNullOrEmpty( caption ) ) {
				message = caption + "\r\nの名刺を削除しますか？";
			}
			return SMessageBox.Question(
				owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			QuestionExecuteExportDms( IWin32Window owner ) {
			// Warns that the export may take time, then asks whether to run it.
			string message = "書き出しの実行には時間がかかる場合があります。\r\n実行しますか？";
			return SMessageBox.Question(
				owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			QuestionConfirmDatabaseOptimize( IWin32Window owner ) {
			// The blank line sets the optimize question apart from the note that it may take time.
			// ErrorDiskFullOnImportPcBackup2 also offers this optimization.
			string message =
				"データベースの整理を実行しますか？\r\n\r\n"
				+ "この処理には時間がかかることがあります。";
			return SMessageBox.Question(
				owner , AppSettings.ApplicationName , message );
		}
		/// <summary>
		/// "Don't discard" takes the first button slot and "Discard" the third, leaving the second
		/// empty. Callers must map the result by position, not by the usual Yes/No meaning.
		/// </summary>
		public static SDialogResult
			QuestionConfirmDiscardReceiveImage( IWin32Window owner ) {
			string message =
				"受信画像を破棄しますか？";
			// An empty string array is passed as an extra last argument, which no other method
			// here does.
			return SMessageBox.Question(
				owner , AppSettings.ApplicationName , message ,
				"破棄しない" ,
				null ,
				"破棄する" ,
				SDialogCustomAction.None ,
				new string[ 0 ] );
		}

		public static SDialogResult
			ErrorStartWebBrowserFailed( IWin32Window owner ) {
			// The browser could not be started. Reported as error E0106, and the text asks the
			// user to check that a browser is installed.
			var message =
				"ウェブブラウザが起動できません。\r\n"
				+ "ウェブブラウザがインストールされていることを確認してください。\r\n"
				+ "エラーコード：E0106";
			return SMessageBox.Error(
				owner , AppSettings.ApplicationName , message );
		}
		// アップデートサーバーに接続できません
		public static SDialogResult
			ErrorWebRequestFailed( IWin32Window owner ) {
			// The update server is unreachable and the user should check the internet connection.
			// ErrorCommunication reports a general communication error as E0202 instead.
			string message =
				"アップデートサーバーに接続できません。\r\n"
				+ "インターネットに接続していることを確認してください。\r\n"
				+ "エラーコード：E0201";
			return SMessageBox.Error(
				owner , AppSettings.ApplicationName , message );
		}
		/// <summary>
		/// The return codes 113, 117 and 119 are checked before the command number. They give the
		/// same warning whatever command was sent, so the per-command handlers never see them.
		/// </summary>
		public static SDialogResult
			ErrorCaracalReturnCode( IWin32Window owner , int returnCode , string commandNumber ) {
			// Busy device: a transient state, so the user is told to wait or power-cycle.
			if ( returnCode == CaracalIFConstants.ResponseCodeBusy ) {
				string message =
						"DNX100がビジー状態です。\r\nしばらくしても改善しない場合は、DNX100の電源を入れなおしてください。";
				return SMessageBox.Warning(
					owner , AppSettings.ApplicationName , message );
			} else if ( returnCode == CaracalIFConstants.ResponseCodeScannerError ) {
				string message =
						"DNX100のステータスが取得できません。\r\nしばらくしても改善しない場合は、DNX100の電源を入れなおしてください。";
				return SMessageBox.Warning(
					owner , AppSettings.ApplicationName , message );
			} else if ( returnCode == CaracalIFConstants.ResponseCodeScanning ) {
				string message =
						"DNX100はスキャン中です。\r\nしばらく待ってから再度実行してください。";
				return SMessageBox.Warning(
					owner , AppSettings.ApplicationName , message );
			}
			// Command numbers come in pairs, and each pair shares one handler. A read and a write
			// to the same settings area are told apart by the "Get" suffix: "09Get"/"10Get" read
			// device settings, "09"/"10" change them. Matching is exact and case-sensitive, so
			// "09get" falls through to the unknown-code error.
			switch ( commandNumber ) {
			// For example, the LAN-client code with "11" goes to ErrorCaracalChangeNetworkSettings
			// and gives the in-use warning, while the same code with "11Get" goes to
			// ErrorCaracalGetNetworkSettings and gives error E0409.
			case "01":
			case "02":
				return ErrorCaracalConnect( owner , returnCode );

			case "05":
			case "06":
				return ErrorCaracalChangePassword( owner , returnCode );

			case "07":
			case "08":
				return ErrorCaracalChangeSystemTimeSettings( owner , returnCode );

			case "09Get":
			case "10Get":
				return ErrorCaracalGetDeviceSettings( owner , returnCode );

			case "09":
			case "10":
				return ErrorCaracalChangeDeviceSettings( owner , returnCode );

			case "11":
			case "12":
				return ErrorCaracalChangeNetworkSettings( owner , returnCode );

			case "11Get":
			case "12Get":
				return ErrorCaracalGetNetworkSettings( owner , returnCode );

			case "13":
			case "14":
				return ErrorCaracalGetStatus( owner , returnCode );

			case "15":
			case "16":
				return ErrorCaracalGetErrorLog( owner , returnCode );

			case "24":
			case "25":
				return ErrorCaracalStartInitializeDevice( owner , returnCode );

			// Four command numbers map to the firmware handler, the only group larger than a pair.
			// "03", "04" and "17" to "23" are not listed and fall to default.
			case "26":
			case "27":
			case "28":
			case "29":
				return ErrorCaracalUpdateFirmware( owner , returnCode );

			// Any command number not listed here, including null, lands in this branch and reports
			// the code as an invalid response (E0404).
			default:
				return ErrorCaracalReturnCodeUnknown( owner , returnCode );
			}
		}
		public static SDialogResult
			ErrorCaracalReturnCodeUnknown( IWin32Window owner , int returnCode ) {
			// The raw code goes in brackets next to E0404, whatever its value.
			string message =
				string.Format(
					"応答コードが不正です。({0})\r\n"
					+ "エラーコード：E0404" ,
					returnCode );
			return SMessageBox.Error(
				owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			ErrorCaracalConnect( IWin32Window owner , int returnCode ) {
			// Here only 100 counts as in use by another user over USB. 101 falls through to the
			// connect error E0414, unlike the other change handlers.
			if ( returnCode == CaracalIFConstants.ResponseCodeHasUsbClientError ) {
				string message =
						"他のユーザーがUSB接続中のため、\r\nネットワークで利用できません。";

				return SMessageBox.Warning(
					owner , AppSettings.ApplicationName , message );
			} else {
				// Any code other than the USB-client one ends up here. For example, 5 gives a text
				// ending "(5)\r\nエラーコード：E0414".
				string message =
						string.Format(
							"DNX100に接続できません。({0})\r\n"
							+ "エラーコード：E0414" , returnCode );

				return SMessageBox.Error(
					owner , AppSettings.ApplicationName , message );
			}

		}
		public static SDialogResult
			ErrorCaracalChangePassword( IWin32Window owner , int returnCode ) {
			// The change handlers follow one pattern: the LAN-client and USB-client codes give a
			// warning with the code in brackets, and any other code gives an error with the
			// handler's own E-code.
			if ( returnCode == CaracalIFConstants.ResponseCodeHasLanClientError || returnCode == CaracalIFConstants.ResponseCodeHasUsbClientError ) {
				string message =
					string.Format(
						"他のユーザーが使用中のため、\r\n"
						+ "パスワードを変更できません。({0})" ,
						returnCode );

				return SMessageBox.Warning(
					owner , AppSettings.ApplicationName , message );
			} else {
				// The password-change error is E0405. For example, 7 gives
				// "パスワードの変更に失敗しました。(7)\r\nエラーコード：E0405".
				string message =
					string.Format(
						"パスワードの変更に失敗しました。({0})\r\n"
						+ "エラーコード：E0405" ,
						returnCode );

				return SMessageBox.Error(
					owner , AppSettings.ApplicationName , message );
			}

		}
		public static SDialogResult
			ErrorCaracalChangeSystemTimeSettings( IWin32Window owner , int returnCode ) {
			// Same split for time settings: in-use warning, otherwise error E0406.
			if ( returnCode == CaracalIFConstants.ResponseCodeHasLanClientError || returnCode == CaracalIFConstants.ResponseCodeHasUsbClientError ) {
				string message =
					string.Format(
						"他のユーザーが使用中のため、\r\n"
						+ "時刻設定を変更できません。({0})" ,
						returnCode );

				return SMessageBox.Warning(
					owner , AppSettings.ApplicationName , message );
			} else {
				string message =
					string.Format(
						"デバイスの時刻設定の変更に失敗しました。({0})\r\n"
						+ "エラーコード：E0406" ,
						returnCode );

				return SMessageBox.Error(
					owner , AppSettings.ApplicationName , message );
			}

		}
		/// <summary>
		/// No code is special-cased for reads. Every return code reaching here is an error with
		/// E0415.
		/// </summary>
		public static SDialogResult
			ErrorCaracalGetDeviceSettings( IWin32Window owner , int returnCode ) {
			var message =
				string.Format(
					"デバイスの設定情報の取得に失敗しました。({0})\r\n"
					+ "エラーコード：E0415" ,
					returnCode );

			return SMessageBox.Error(
				owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			ErrorCaracalChangeDeviceSettings( IWin32Window owner , int returnCode ) {
			// Same split for device settings: in-use warning, otherwise error E0407.
			// ErrorCaracalGetDeviceSettings handles the read side with E0415.
			if ( returnCode == CaracalIFConstants.ResponseCodeHasLanClientError || returnCode == CaracalIFConstants.ResponseCodeHasUsbClientError ) {
				string message =
					string.Format(
						"他のユーザーが使用中のため、\r\n"
						+ "本体設定を変更できません。({0})" ,
						returnCode );

				return SMessageBox.Warning(
					owner , AppSettings.ApplicationName , message );
			} else {
				string message =
					string.Format(
						"デバイスの設定変更に失敗しました。({0})\r\n"
						+ "エラーコード：E0407" ,
						returnCode );

				return SMessageBox.Error(
					owner , AppSettings.ApplicationName , message );
			}

		}
		public static SDialogResult
			ErrorCaracalChangeNetworkSettings( IWin32Window owner , int returnCode ) {
			// Same split for network settings: in-use warning, otherwise error E0408. The read
			// side is ErrorCaracalGetNetworkSettings.
			if ( returnCode == CaracalIFConstants.ResponseCodeHasLanClientError || returnCode == CaracalIFConstants.ResponseCodeHasUsbClientError ) {
				string message =
					string.Format(
						"他のユーザーが使用中のため、\r\n"
						+ "ネットワーク設定を変更できません。({0})" ,
						returnCode );

				return SMessageBox.Warning(
					owner , AppSettings.ApplicationName , message );
			} else {
				string message =
					string.Format(
						"デバイスのネットワーク設定の変更に失敗しました。({0})\r\n"
						+ "エラーコード：E0408" ,
						returnCode );

				return SMessageBox.Error(
					owner , AppSettings.ApplicationName , message );
			}

		}
		public static SDialogResult
			ErrorCaracalGetNetworkSettings( IWin32Window owner , int returnCode ) {

			// Reads of network settings have no special case, so every code is an error with
			// E0409.
			string message =
				string.Format(
					"デバイスのネットワーク設定の取得に失敗しました。({0})\r\n"
					+ "エラーコード：E0409" ,
					returnCode );

			return SMessageBox.Error(
				owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			ErrorCaracalGetStatus( IWin32Window owner , int returnCode ) {
			// Status reads treat every code as an error with E0410.
			string message =
				string.Format(
					"DNX100のステータス情報を取得できませんでした。({0})\r\n"
					+ "エラーコード：E0410" ,
					returnCode );

			return SMessageBox.Error(
				owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			ErrorCaracalGetErrorLog( IWin32Window owner , int returnCode ) {
			// Error-log reads treat every code as an error with E0411.
			string message =
				string.Format(
					"DNX100からエラーログを取得できませんでした。({0})\r\n"
					+ "エラーコード：E0411" ,
					returnCode );

			return SMessageBox.Error(
				owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			ErrorCaracalStartInitializeDevice( IWin32Window owner , int returnCode ) {
			// Same split for starting initialization: in-use warning, otherwise error E0412.
			if ( returnCode == CaracalIFConstants.ResponseCodeHasLanClientError || returnCode == CaracalIFConstants.ResponseCodeHasUsbClientError ) {
				string message =
					string.Format(
						"他のユーザーが使用中のため、\r\n"
						+ "初期化を開始できません。({0})" ,
						returnCode );

				return SMessageBox.Warning(
					owner , AppSettings.ApplicationName , message );
			} else {
				string message =
					string.Format(
						"初期化の開始に失敗しました。({0})\r\n"
						+ "エラーコード：E0412" ,
						returnCode );

				return SMessageBox.Error(
					owner , AppSettings.ApplicationName , message );
			}

		}
		public static SDialogResult
			ErrorCaracalUpdateFirmware(
				IWin32Window owner , int returnCode ) {
			// 114 is checked before the busy codes. It maps to the warning about images not yet
			// fetched, and that message carries no return code.
			if ( returnCode == CaracalIFConstants.ResponseCodeHasTransferImageError ) {
				return WarnCaracalCannotUpdate( owner );
			}
			// 100 and 101 both mean another user holds the device. They give a warning with the
			// code in brackets, and no E-code is shown. Any other value is a hard error with this
			// command's own E-code.
			if ( returnCode == CaracalIFConstants.ResponseCodeHasLanClientError || returnCode == CaracalIFConstants.ResponseCodeHasUsbClientError ) {
				string message =
					string.Format(
						"他のユーザーが使用中のため、\r\n"
						+ "ファームウェアをアップデートできません。({0})" ,
						returnCode );

				return SMessageBox.Warning(
					owner , AppSettings.ApplicationName , message );
			} else {
				string message =
					string.Format(
						"ファームウェアのアップデートに失敗しました。({0})\r\n"
						+ "エラーコード：E0413" ,
						returnCode );

				return SMessageBox.Error(
					owner , AppSettings.ApplicationName , message );
			}
		}


		public static SDialogResult
			ErrorCommunication( IWin32Window owner ) {
			// A general communication error, E0202, with no detail or return code.
			string message =
				"通信エラーが発生しました。\r\n"
				+ "エラーコード：E0202";
			return SMessageBox.Error(
				owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			ErrorSystemDatabase( IWin32Window owner ) {
			// The double "\r\n" separates the cause from the question about resetting the settings
			// file, and E0103 closes the text.
			string message =
				"設定ファイルが読み取れないため起動できません。\r\n"
				+ "ファイルが破損している可能性があります。\r\n\r\n"
				+ "設定ファイルを初期化して再起動しますか？\r\n"
				+ "エラーコード：E0103";
			// Yes/No asks whether to reset the settings file and restart. The caller acts on Yes.
			return SMessageBox.Error(
				owner , AppSettings.ApplicationName , message ,
				"はい" , "いいえ" );
		}
		public static SDialogResult
			ErrorCreateFileFailed( IWin32Window owner , string path ) {
			// The create, rename and move errors share one layout: the quoted path on its own
			// line, then the reason, then E0301, E0302 or E0303. Rename and move add a hint to
			// check other applications.
			string message = string.Format(
				"“{0}”\r\nを作成できませんでした。\r\nエラーコード：E0301" , path );
			return SMessageBox.Error(
				owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			ErrorRenameFileFailed( IWin32Window owner , string path ) {
			string message = string.Format(
				"“{0}”\r\nの名称が変更できませんでした。\r\n他のアプリケーションで使用中でないか確認してください。\r\nエラーコード：E0302" , path );
			return SMessageBox.Error(
				owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			ErrorMoveFileFailed( IWin32Window owner , string path ) {
			string message = string.Format(
				"“{0}”\r\nを移動できませんでした。\r\n他のアプリケーションで使用中でないか、確認してください。\r\nエラーコード：E0303" , path );
			return SMessageBox.Error(
				owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			ErrorLoadHelpFileFailed( IWin32Window owner ) {
			// Help file could not be read, E0107.
			string message =
				"ヘルプファイルが読み込めません。\r\n"
				+ "エラーコード：E0107";
			return SMessageBox.Error(
				owner , AppSettings.ApplicationName , message );
		}
		/// <summary>
		/// The DB error code from the exception picks the dialog. Error and CantOpen read as a
		/// missing file, Perm as lacking rights, and Locked and Busy as someone else editing. All
		/// four are warnings without an E-code. Anything else is an error showing the numeric
		/// DbErrorCode, for example "(5)" beside E0102.
		/// </summary>
		public static SDialogResult
			ErrorDatabase( IWin32Window owner , Exception ex ) {
			// GetDbErrorCode reduces the exception to a DbErrorCode. The branches below compare it
			// in order, and the first match wins.
			var errorCode = DbExceptionUtility.GetDbErrorCode( ex );
			if ( errorCode == DbErrorCode.Error || errorCode == DbErrorCode.CantOpen ) {
				// string.Format with no arguments leaves the literal as is. The text asks the user
				// to press F5 to refresh.
				string message = string.Format(
					"データベースファイルが見つかりません。\r\nファイルが移動されたか、削除された可能性があります。\r\nF5キーを押して最新の状態に更新してください。" );

				return SMessageBox.Warning(
					owner , AppSettings.ApplicationName , message );
			} else if ( errorCode == DbErrorCode.Perm ) {
				string message = string.Format(
					"データベースファイルへのアクセス権限が不足しています。\r\n" +
					"読み取り専用になっていないか、必要なアクセス権限を持っているか\r\n" +
					"確認してください。" );

				return SMessageBox.Warning(
					owner , AppSettings.ApplicationName , message );
			} else if ( errorCode == DbErrorCode.Locked
				|| errorCode == DbErrorCode.Busy ) {
				string message = string.Format(
					"他のユーザーが編集中のため、\r\nデータを読み取ることができません。\r\nしばらく待ってから再度実行してください。" );

				return SMessageBox.Warning(
					owner , AppSettings.ApplicationName , message );
			} else {
				// The enum is cast to int so the raw numeric code is shown, not the enum name.
				string message = string.Format(
					"データベースエラーが発生しました。({0})\r\nエラーコード：E0102" , (int)errorCode );

				return SMessageBox.Error(
					owner , AppSettings.ApplicationName , message );
			}
		}
		public static SDialogResult
			ErrorIO( IWin32Window owner ) {
			string message =
				"ファイルにアクセスできませんでした。\r\n"
				+ "他のアプリケーションで使用中でないか確認してください。\r\n"
				+ "エラーコード：E0304";
			return SMessageBox.Error(
				owner , AppSettings.ApplicationName , message );
		}
		/// <summary>
		/// This overload names the file path and uses E0305. The one without a path uses E0304.
		/// </summary>
		public static SDialogResult
			ErrorIO( IWin32Window owner , string filePath ) {
			string message =
				string.Format(
					"“{0}”\r\n"
					+ "にアクセスできませんでした。\r\n"
					+ "他のアプリケーションで使用中でないか確認してください。\r\n"
					+ "エラーコード：E0305" ,
					filePath );
			return SMessageBox.Error(
				owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			ErrorUnauthorizedAccess( IWin32Window owner ) {
			// The text matches ErrorDatabase's Perm branch, but this is an error carrying E0306
			// rather than a warning without a code.
			var message =
				"ファイルへのアクセス権限が不足しています。\r\n"
				+ "読み取り専用になっていないか、必要なアクセス権限を持っているか\r\n"
				+ "確認してください。\r\n"
				+ "エラーコード：E0306";
			return SMessageBox.Error(
				owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			ErrorLibraryNotFound( IWin32Window owner ) {
			// A missing library is error E0108 here. QuestionLibraryNotFound instead offers to
			// create one.
			string message =
				"ライブラリが登録されていません。\r\n"
				+ "エラーコード：E0108";
			return SMessageBox.Error(
				owner , AppSettings.ApplicationName , message );
		}
		/// <summary>
		/// ExceptionHandler.OnException gets the first chance. When it returns true, OK is returned
		/// with no dialog from here. Only when it returns false is the generic E0101 error shown.
		/// </summary>
		public static SDialogResult
			ErrorRaiseException( IWin32Window owner , Exception ex ) {
			bool result = ExceptionHandler.OnException( owner , ex );
			if ( result ) {
				return SDialogResult.OK;
			}
			return ErrorUnknown( owner );
		}
		public static SDialogResult
			ErrorUnknown( IWin32Window owner ) {
			string message =
				"原因不明のエラーが発生しました。\r\n"
				+ "エラーコード：E0101";
			return SMessageBox.Error(
				owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			WarnNoDataInImportFileFailed( IWin32Window owner , string fileName ) {
			// This is a warning despite Failed in its name. For example, "cards.csv" gives
			// "取り込みファイル“ cards.csv ”に取り込み可能なデータがありません。".
			string message = string.Format(
				"取り込みファイル“ {0} ”に取り込み可能なデータがありません。" , fileName );

			return SMessageBox.Warning(
				owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			ErrorDiskFull( IWin32Window owner ) {
			// Disk full, E0109. The user is asked to delete data, and no drive is named.
			string message =
				"ディスクの空き容量が不足しています。\r\n不要なデータを削除してください。\r\nエラーコード：E0109";
			return SMessageBox.Error(
				owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			ErrorIpcRequestFailed( IWin32Window owner ) {
			// E0104 means connected-device information could not be obtained. The text suggests
			// the resident program may not be running.
			string message = "接続中デバイス情報が取得できませんでした。\r\n" +
				"常駐プログラムが起動していない可能性があります。\r\n" +
				"エラーコード：E0104";
			return SMessageBox.Error(
				owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			ErrorBackupFileNotExists( IWin32Window owner ) {
			// Backup data file not found, E0501. No path is shown.
			string message = "バックアップデータファイルが見つかりません。\r\n" +
				"エラーコード：E0501";
			return SMessageBox.Error(
				owner , AppSettings.ApplicationName , message );
		}
		public static SDialogResult
			ErrorFileFormatError( IWin32Window owner , string filePath ) {
			// For example, filePath "a.dat" gives "“a.dat”\r\nのファイル形式が不正です。\r\nエラーコード：E0105".
			string message =
				string.Format(
					"“{0}”\r\n" +
					"のファイル形式が不正です。\r\n" +
					"エラーコード：E0105" ,
					filePath );
			return SMessageBox.Error(
				owner , AppSettings.ApplicationName , message );
		}
		/// <summary>
		/// The message shows the full folder path, not the drive root. driveName is computed but
		/// not used in the message. GetDirectoryRoot throws on a null or malformed path before any
		/// dialog appears.
		/// </summary>
		public static SDialogResult
			ErrorDiskFullOnImportPcBackup(
				IWin32Window owner , string folderPath ) {
			string driveName = System.IO.Directory.GetDirectoryRoot( folderPath );
			var message =
				string.Format(
					"“{0}” の空き容量が不足しているため、取り込めません。\r\n" +
					"不要なデータを削除するか、別のドライブに保存してください。" ,
					folderPath );

			// The only label passed is はい, so the dialog has no button that offers a choice.
			return SMessageBox.Error(
				owner ,
				AppSettings.ApplicationName ,
				message , "はい" );
		}
		/// <summary>
		/// Same as the overload above, but it asks with Yes/No whether to run database
		/// optimization. Callers check the result to decide whether to run it.
		/// </summary>
		public static SDialogResult
			ErrorDiskFullOnImportPcBackup2(
				IWin32Window owner , string folderPath ) {
			string driveName = System.IO.Directory.GetDirectoryRoot( folderPath );
			var message =
				string.Format(
					"“{0}” の空き容量が不足しているため、取り込めません。\r\n" +
					"「データベースの整理」を実行すると、空き容量が増える可能性があります。\r\n" +
					"「データベースの整理」を実行しますか？" ,
					folderPath );

			// Passes はい and いいえ with null for the third label, so the caller reads the result to
			// decide whether to optimize.
			return SMessageBox.Error(
				owner ,
				AppSettings.ApplicationName ,
				message ,
				"はい" ,
				"いいえ" ,
				null );
		}
		/// <summary>
		/// The three destination choices are DNH20, PC, or both. AbortByClose lets closing the
		/// window return an abort result instead of one of the choices.
		/// </summary>
		public static SDialogResult
			NoneSelectDnh20BackupDestination( IWin32Window owner ) {
			var message = "バックアップの保存先を選択してください。";
			// The caption is バックアップ here, not the application name. The three labels are the two
			// destinations and their combination.
			return SMessageBox.None(
				owner ,
				"バックアップ" ,
				message ,
				"DNH20" , "PC" , "DNH20とPC" ,
				SDialogCustomAction.AbortByClose );
		}
		/// <summary>
		/// There is only a DNH20 or PC source choice, with no combined option. Closing the window
		/// aborts, as with the destination dialog.
		/// </summary>
		public static SDialogResult
			NoneSelectDnh20BackupSource( IWin32Window owner ) {
			var message = "バックアップの引用元を選択してください。";
			// Same caption and close behaviour as the destination dialog, with null for the third
			// label.
			return SMessageBox.None(
				owner ,
				"バックアップ" ,
				message ,
				"DNH20" , "PC" ,
				null ,
				SDialogCustomAction.AbortByClose );
		}
	}
}
