namespace LansaNo.Briterel.MiroviaCommon.Model.Settings
{
	/// <summary>アプリケーション通用設定のクラス</summary>
	public static class AppSettings
	{
		/// <summary>daemonのmutex名称</summary>
		public static string DaemonMutexName { get { return @"LansaNo.Briterel.DNFconnectorDaemon.MutexName"; } }

		/// <summary>アプリケーション名称</summary>
		public static string ApplicationName { get { return @""; } }

		/// <summary>VID</summary>
		public static string VendorIdCatseye2 { get { return @"0D8A"; } }
		/// <summary>PID</summary>
		public static string ProductIdCatseye2 { get { return @"1401"; } }

		/// <summary>VID</summary>
		public static string VendorIdCoyote { get { return @"0D8A"; } }
		/// <summary>PID</summary>
		public static string ProductIdCoyote { get { return @"2001"; } }

		/// <summary>VID</summary>
		public static string VendorIdCatseye3 { get { return @"0D8A"; } }
		/// <summary>PID</summary>
		public static string ProductIdCatseye3 { get { return @"2201"; } }

		/// <summary>アプリケーションファイル名</summary>
		public static string ApplicationExeFileName { get { return @"DNFconnector.exe"; } }

		/// <summary>バージョンチェックの結果一覧</summary>
		public static string VersionCheckResultSuccess { get { return @"100"; } }

		/// <summary>バージョンチェック 対象URL</summary>
		public static string VersionCheckUrl { get { return @"http://updateserver.example/vercheck.php"; } }
		/// <summary>バージョンチェック リクエストタイムアウト</summary>
		public static int VersionCheckRequestTimeoutMsec { get { return 5000; } }


		/// <summary>製品型番</summary>
		public static string PartNumberDNFconnector { get { return "DNF1"; } }
		/// <summary>製品型番</summary>
		public static string PartNumberCaracal { get { return "DNX100"; } }
		/// <summary>製品型番</summary>
		public static string PartNumberCatseye { get { return "DNH10"; } }
		/// <summary>製品型番</summary>
		public static string PartNumberCatseye2 { get { return "DNH11"; } }
		/// <summary>製品型番</summary>
		public static string PartNumberCoyote { get { return "MQ10"; } }
		/// <summary>製品型番</summary>
		public static string PartNumberCatseye3 { get { return "DNH20"; } }

		/// <summary>製品名</summary>
		public static string ProductNameDNFconnector { get { return "DNFコネクター"; } }
		/// <summary>製品名</summary>
		public static string ProductNameCaracal { get { return "ビズレージ"; } }
		/// <summary>製品名</summary>
		public static string ProductNameCatseye { get { return "ピットレック"; } }
		/// <summary>製品名</summary>
		public static string ProductNameCatseye2 { get { return "ピットレック２"; } }
		/// <summary>製品名</summary>
		public static string ProductNameCoyote { get { return "メックル"; } }
		/// <summary>製品名</summary>
		public static string ProductNameCatseye3 { get { return "ピットレック３"; } }
		// ↑製品名は主にユーザー表示に使用する。DB等には英数字の型番で記録すること。

		/// <summary>ビズレージ アドレス定期取得間隔</summary>
		public static int CaracalSearchRequestIntervalSecond { get { return 60; } }

		/// <summary>ビズレージ UDP宛先ポート番号</summary>
		public static int CaracalUdpPortNumber { get { return 8449; } }

		/// <summary>ビズレージ 通常リクエストタイムアウト 時間（秒）</summary>
		public static int CaracalRequestTimeoutSecond { get { return 5; } }

		/// <summary>ビズレージ 通常リクエストリトライ 回数</summary>
		public static int CaracalRequestRetryCount { get { return 3; } }

		/// <summary>ビズレージ ファームリクエスト タイムアウト 時間（秒）</summary>
		public static int CaracalFirmwareRequestTimeoutSecond { get { return 60; } }

		/// <summary>ビズレージ ファームリクエストリトライ 回数</summary>
		public static int CaracalFirmwareRequestRetryCount { get { return 0; } }

		/// <summary>ビズレージ リモコンTCP宛先取得間隔</summary>
		public static int CaracalControllerTcpIntervalSecond { get { return 10; } }
		/// <summary>ビズレージ リモコンUSB宛先取得間隔</summary>
		public static int CaracalControllerUsbIntervalSecond { get { return 3; } }
	}
}
