/*
 * Writes levelled, time-stamped text lines to a log file and expands each exception chain. The
 * static Info, Warn, Error and Dump methods all go to one shared instance. That instance's path is
 * null until Initialize sets it, and anything logged before then is dropped. The internal
 * serial-number constructor makes a separate instance with its own fixed path. Log locks each
 * instance's file work, creates the folder and file on demand, and rolls the file to a single
 * ".backup" copy once it passes 3 MiB, swallowing every failure inside it.
 */
using System;
using System.Text;

namespace LansaNo.Briterel.MiroviaCommon.Util
{
	/// <summary>	
	///	ログ出力汎用クラス
	/// </summary>	
	public class Logger
	{
		// インスタンス
		internal static readonly Logger instance = new Logger();

		// ログエラーレベル定義
		public const string ErrorLevelDebug = "DEBUG";	// DEBUG : デバッグ
		/// <summary>
		/// Levels are padded to five characters, matching "DEBUG", "ERROR" and "Dump ", so the
		/// message column lines up.
		/// </summary>
		public const string ErrorLevelInfo = "INFO ";	// INFO  : 情報
		public const string ErrorLevelWarn = "WARN ";	// WARN  : 警告
		public const string ErrorLevelError = "ERROR";	// ERROR : エラー

		/// <summary>コンストラクタ</summary>
		/// <remarks>インスタンス化を許可しないのでprivate</remarks>
		private Logger()
		{
		}

		// ログファイルパス
		private string logFilePath;

		/// <summary>
		/// Guards the create, rotate and append sequence of this instance; each Logger instance has
		/// its own lock object.
		/// </summary>
		private readonly object syncObject = new object();

		#region Initialize

		/// <summary>
		/// Builds the per-device log path
		/// "%UserProfile%\AppData\Roaming\LANSANO\DNFconnector\DNX100_&lt;serial&gt;.log" for a
		/// logger separate from the shared instance.
		/// </summary>
		internal Logger(string serialNumber)
		{
			//ログパス指定
			string commonDataFolderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile);
			// The path is built one segment at a time under the user profile; for serial "A1" the
			// file name is "DNX100_A1.log". The folder is not created here; Log creates it on the
			// first write.
			commonDataFolderPath = System.IO.Path.Combine(commonDataFolderPath, "AppData");
			commonDataFolderPath = System.IO.Path.Combine(commonDataFolderPath, "Roaming");
			commonDataFolderPath = System.IO.Path.Combine(commonDataFolderPath, "LANSANO");
			commonDataFolderPath = System.IO.Path.Combine(commonDataFolderPath, "DNFconnector");
			commonDataFolderPath = System.IO.Path.Combine(commonDataFolderPath, "DNX100_" + serialNumber + ".log");
			this.logFilePath = commonDataFolderPath;
		}
		/// <summary>ログ出力サポートクラスを初期化する</summary>
		/// <param name="logFilePath">ログ出力ファイルパスを指定する</param>
		public static void Initialize(string logFilePath)
		{
			// Only the shared instance changes; passing null turns writing off again.
			instance.logFilePath = logFilePath;
		}
		#endregion

		#region デバッグ

		// --- DEBUG ---

		/// <summary>デバッグログを出力する</summary>
		/// <param name="message">  メッセージ</param>
		public static void Debug(string message)
		{
		}

		#endregion

		#region 情報

		// --- INFO ---

		/// <summary>情報ログを出力する</summary>
		/// <param name="message">  メッセージ</param>
		public static void Info(string message)
		{

			System.Diagnostics.StackFrame callStackFrame;
			try
			{
				// Frame 1 is the method that called Info, so the message gets a "[Type - Method] #
				// " prefix naming the caller. If the frame or its method cannot be read, the catch
				// leaves the message without a prefix.
				callStackFrame = new System.Diagnostics.StackFrame(1, true);
				message = string.Format("[{0} - {1}] # {2}",
									callStackFrame.GetMethod().DeclaringType.Name,
									callStackFrame.GetMethod().Name,
									message);
			}
			catch
			{
			}

			instance.Log(ErrorLevelInfo, message, null);
		}

		#endregion

		#region 警告

		// --- WARN ---

		/// <summary>警告ログを出力する</summary>
		/// <param name="message">  メッセージ</param>
		public static void Warn(string message)
		{
			System.Diagnostics.StackFrame callStackFrame;
			try
			{
				// Adds the same caller prefix as Info; frame 1 is Warn's caller.
				callStackFrame = new System.Diagnostics.StackFrame(1, true);
				message = string.Format("[{0} - {1}] # {2}",
									callStackFrame.GetMethod().DeclaringType.Name,
									callStackFrame.GetMethod().Name,
									message);
			}
			catch
			{
			}

			instance.Log(ErrorLevelWarn, message, null);
		}

		#endregion

		#region エラー

		// --- ERROR ---

		/// <summary>エラーログを出力する</summary>
		/// <param name="message">  メッセージ</param>
		public static void Error(string message)
		{

			System.Diagnostics.StackFrame callStackFrame;
			try
			{
				// Adds the same caller prefix as Info; frame 1 is Error's caller.
				callStackFrame = new System.Diagnostics.StackFrame(1, true);
				message = string.Format("[{0} - {1}] # {2}",
									callStackFrame.GetMethod().DeclaringType.Name,
									callStackFrame.GetMethod().Name,
									message);
			}
			catch
			{
			}

			instance.Log(ErrorLevelError, message, null);
		}

		/// <summary>エラーログを出力する</summary>
		/// <param name="message">  メッセージ</param>
		/// <param name="ex">    例外情報</param>
		public static void Error(string message, System.Exception ex)
		{

			System.Diagnostics.StackFrame callStackFrame;
			try
			{
				// Adds the same caller prefix; the exception is then passed to Log, which appends
				// its whole inner chain.
				callStackFrame = new System.Diagnostics.StackFrame(1, true);
				message = string.Format("[{0} - {1}] # {2}",
									callStackFrame.GetMethod().DeclaringType.Name,
									callStackFrame.GetMethod().Name,
									message);
			}
			catch
			{
			}

			instance.Log(ErrorLevelError, message, ex);
		}

		#endregion

		public static void Dump(string label, byte[] bin)
		{
			string s = CreateDumpString(bin);
			// No caller prefix is added here. The label is joined directly to the dump text, which
			// begins with a line break.
			instance.Log("Dump ", label + s, null);
		}

		#region 内部処理

		/// <summary>ログを出力する</summary>
		/// <param name="level">   エラーレベル</param>
		/// <param name="message"> メッセージ</param>
		/// <param name="ex">      例外情報</param>
		internal void Log(string level, string message, System.Exception ex)
		{
			try
			{
				System.Exception currentException = ex;
				System.Text.StringBuilder info = new System.Text.StringBuilder();
				if (currentException != null)
				{
					info.AppendLine();
					// Follows InnerException links so that every nested exception's type and
					// ToString text appear, outermost first.
					while (currentException != null)
					{
						info.AppendLine("--- exception type is " + currentException.GetType().FullName);
						info.AppendLine(currentException.ToString());
						info.AppendLine();
						currentException = currentException.InnerException;
					}
				}

				string logLine = string.Format("{0} [{1}] {2} {3}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
					level, message, info.ToString());


				// The path is null until Initialize or the serial-number constructor sets it;
				// logging is then a silent no-op.
				if (this.logFilePath == null)
				{
					return;
				}
				lock (syncObject)
				{
					string dir = System.IO.Path.GetDirectoryName(this.logFilePath);
					if (!System.IO.Directory.Exists(dir))
					{
						FileUtil.CreateDirectory(dir);
					}

					//ログファイルがなければ作る
					if (!System.IO.File.Exists(this.logFilePath))
					{
						using (System.IO.FileStream fStream = System.IO.File.Create(this.logFilePath))
						{
							fStream.Close();
						}
					}

					// ログファイルのサイズを確認する
					System.IO.FileInfo fInfo = new System.IO.FileInfo(this.logFilePath);
					// Above 3 MiB (3,145,728 bytes), the current file becomes the one backup,
					// replacing any older one, and an empty file takes its place. The check runs
					// before the append, so a file can exceed the limit by one line.
					if (fInfo.Length > 3 * 1024 * 1024)
					{
						string backupPath = this.logFilePath + ".backup";
						if (System.IO.File.Exists(backupPath))
						{
							// Deleted first because File.Move throws if the destination already
							// exists.
							System.IO.File.Delete(backupPath);
						}
						System.IO.File.Move(this.logFilePath, backupPath);

						using (System.IO.FileStream fStream = System.IO.File.Create(this.logFilePath))
						{
							fStream.Close();
						}
					}


					// Opened and closed for each line, so no handle is held between calls.
					using (System.IO.StreamWriter w = System.IO.File.AppendText(this.logFilePath))
					{
						w.WriteLine(logLine);
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Renders up to limit bytes (256 by default) as rows of 16 hex pairs followed by an ASCII
		/// column. Bytes 0x20 to 0x7E show as characters and all others as '.'.
		/// </summary>
		public static string CreateDumpString(byte[] bin, int limit = 256)
		{
			System.Text.StringBuilder dump = new System.Text.StringBuilder();
			System.Text.StringBuilder asc = new System.Text.StringBuilder();

			dump.AppendLine();
			dump.AppendLine("\t--- dump ---");
			dump.Append("\t");

			int i;
			for (i = 0; i < bin.Length && i < limit; i++)
			{
				dump.Append(bin[i].ToString("X2"));
				if (0x20 <= bin[i] && bin[i] <= 0x7e)
				{
					asc.Append(System.Text.Encoding.ASCII.GetString(new Byte[] { bin[i] }));
				}
				else
				{
					asc.Append(".");
				}

				// After the 16th byte of a row (i = 15, 31, ...), the row's ASCII text is appended
				// and a new tab-indented row begins.
				if (i % 16 == 15)
				{
					dump.Append(" | " + asc.ToString());
					asc.Clear();
					dump.AppendLine();
					dump.Append("\t");
				}
				else
				{
					dump.Append(" ");
				}
			}

			// ascを空にしていない場合はasciiを補完する
			int ascLength = asc.Length;
			if (ascLength > 0)
			{
				// Each missing byte is padded with three spaces, the width of "XX ", so the column
				// lines up. For 20 bytes, the second row has 4 bytes and 12 pads: 12 + 36 + 2 = 50
				// characters before the ASCII text, the same as a full row's 32 + 15 + 3.
				for (; ascLength < 16; ascLength++)
				{
					dump.Append("   ");
				}
				dump.Append("| ");
				dump.Append(asc.ToString());
				dump.AppendLine();
				dump.Append("\t");
			}

			// 長すぎる場合はフォローする
			if (bin.Length > limit)
			{
				// Shows that bytes past limit were left out of the dump.
				dump.AppendLine("\t...");
			}

			dump.AppendLine("--- dump ---");

			return dump.ToString();
		}

		#endregion
	}
}
