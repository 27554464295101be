/*
 * Shows a dialog where the user edits a device date and time in six text boxes, from year down to
 * second. On Load it reads the current time for DeviceData through CaracalDeviceController. If
 * that read returns DateTime.MinValue the dialog closes; otherwise it fills the boxes and starts a
 * one-second timer that advances the shown time while no box has focus. Each box's Leave handler
 * clamps its value, and an unparsable entry is replaced by that part of the PC clock. Leaving the
 * year box re-checks month and then day, so the day always fits the month. After the dialog
 * closes, callers read InputDateTime. DeviceData is read in Load, so set it before showing the
 * dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LansaNo.Briterel.MiroviaCommon.Constants.Caracal;
using LansaNo.Briterel.MiroviaCommon.Controller;
using LansaNo.Briterel.MiroviaCommon.Entity.Briterel;
using LansaNo.Briterel.MiroviaCommon.Forms.Common;
using LansaNo.Briterel.MiroviaCommon.Util;

namespace LansaNo.Briterel.MiroviaCommon.Forms.Device
{
	/// <summary>
	/// The OK and Cancel buttons set DialogResult directly, so closing the dialog needs no handler
	/// code here.
	/// </summary>
	public class CaracalInputTimeSettingPopup : BaseDialog
	{
		#region クラス変数
		/// <summary>
		/// 機器の管理データ
		/// </summary>
		private DeviceManagementData deviceData;
		#endregion

		#region プロパティ
		/// <summary>
		/// 機器の管理データを取得または設定します。
		/// </summary>
		public DeviceManagementData DeviceData
		{
			get
			{
				return this.deviceData;
			}
			set
			{
				this.deviceData = value;
			}
		}

		/// <summary>
		/// 入力された日時を取得します。
		/// </summary>
		public DateTime InputDateTime
		{
			get
			{
				int year;
				int month;
				int day;
				int hour;
				int minute;
				int second;

				// Using &= instead of && runs every TryParse even after one fails, so all six out
				// variables are assigned before use.
				bool isTryParseAll = true;

				isTryParseAll &= int.TryParse(this.yearTextBox.Text, out year);
				isTryParseAll &= int.TryParse(this.monthTextBox.Text, out month);
				isTryParseAll &= int.TryParse(this.dayTextBox.Text, out day);
				isTryParseAll &= int.TryParse(this.hourTextBox.Text, out hour);
				isTryParseAll &= int.TryParse(this.minuteTextBox.Text, out minute);
				isTryParseAll &= int.TryParse(this.secondTextBox.Text, out second);

				if (!isTryParseAll)
				{
					// DateTime.MinValue is the failure value here, as it is for the device read in
					// Load, so callers should compare the result against it.
					return DateTime.MinValue;
				}
				else
				{
					// The fields can still hold an impossible date if a box was never left after
					// editing, e.g. 2023/2/30. The constructor then throws, the exception is
					// logged, and MinValue is returned.
					try
					{
						return new DateTime(year, month, day, hour, minute, second);
					}
					catch (Exception e)
					{
						Logger.Error("例外発生", e);
						return DateTime.MinValue;
					}
				}
			}
		}
		#endregion

		#region コンポーネント
		/// <summary>
		/// コンテナ
		/// </summary>
		private IContainer components = null;
		/// <summary>
		/// 時刻取得ボタン
		/// </summary>
		private LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton getDateTimeButton;
		/// <summary>
		/// 秒テキスト
		/// </summary>
		private LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox secondTextBox;
		/// <summary>
		/// 分テキスト
		/// </summary>
		private LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox minuteTextBox;
		/// <summary>
		/// 時テキスト
		/// </summary>
		private LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox hourTextBox;
		/// <summary>
		/// 日テキスト
		/// </summary>
		private LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox dayTextBox;
		/// <summary>
		/// 時刻間ラベル2
		/// </summary>
		private System.Windows.Forms.Label timeSeparatorLabel2;
		/// <summary>
		/// 月テキスト
		/// </summary>
		private LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox monthTextBox;
		/// <summary>
		/// 時刻間ラベル1
		/// </summary>
		private System.Windows.Forms.Label timeSeparatorLabel1;
		/// <summary>
		/// 年テキスト
		/// </summary>
		private LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox yearTextBox;
		/// <summary>
		/// 日ラベル
		/// </summary>
		private System.Windows.Forms.Label dayLabel;
		/// <summary>
		/// 月ラベル
		/// </summary>
		private System.Windows.Forms.Label monthLabel;
		/// <summary>
		/// 年ラベル
		/// </summary>
		private System.Windows.Forms.Label yearLabel;
		/// <summary>
		/// 本体時刻ラベル
		/// </summary>
		private System.Windows.Forms.Label systemTimeLabel;
		/// <summary>
		/// 取消ボタン
		/// </summary>
		private LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton cancelButton;
		/// <summary>
		/// OKボタン
		/// </summary>
		private LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton okButton;
		/// <summary>
		/// タイマ
		/// </summary>
		private System.Windows.Forms.Timer timer;
		#endregion

		#region コンストラクタ
		/// <summary>
		/// CaracalInputTimeSettingPopupクラスの新しいインスタンスを初期化します。
		/// </summary>
		public CaracalInputTimeSettingPopup()
		{
			InitializeComponent();
		}

		#endregion

		#region コンポーネントデザイナで生成されたコード
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.getDateTimeButton = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton();
			this.secondTextBox = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox();
			this.minuteTextBox = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox();
			this.hourTextBox = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox();
			this.dayTextBox = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox();
			this.timeSeparatorLabel2 = new System.Windows.Forms.Label();
			this.monthTextBox = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox();
			this.timeSeparatorLabel1 = new System.Windows.Forms.Label();
			this.yearTextBox = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.STextBox();
			this.dayLabel = new System.Windows.Forms.Label();
			this.monthLabel = new System.Windows.Forms.Label();
			this.yearLabel = new System.Windows.Forms.Label();
			this.systemTimeLabel = new System.Windows.Forms.Label();
			this.cancelButton = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton();
			this.okButton = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton();
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.bottomPanel.SuspendLayout();
			this.centerPanel.SuspendLayout();
			this.ClientAreaPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// bottomPanel
			// 
			this.bottomPanel.Controls.Add(this.cancelButton);
			this.bottomPanel.Controls.Add(this.okButton);
			this.bottomPanel.Location = new System.Drawing.Point(0, 88);
			this.bottomPanel.Size = new System.Drawing.Size(456, 50);
			this.bottomPanel.Click += new System.EventHandler(this.panel_Click);
			// 
			// centerPanel
			// 
			this.centerPanel.Controls.Add(this.getDateTimeButton);
			this.centerPanel.Controls.Add(this.secondTextBox);
			this.centerPanel.Controls.Add(this.minuteTextBox);
			this.centerPanel.Controls.Add(this.hourTextBox);
			this.centerPanel.Controls.Add(this.dayTextBox);
			this.centerPanel.Controls.Add(this.timeSeparatorLabel2);
			this.centerPanel.Controls.Add(this.monthTextBox);
			this.centerPanel.Controls.Add(this.timeSeparatorLabel1);
			this.centerPanel.Controls.Add(this.yearTextBox);
			this.centerPanel.Controls.Add(this.dayLabel);
			this.centerPanel.Controls.Add(this.monthLabel);
			this.centerPanel.Controls.Add(this.yearLabel);
			this.centerPanel.Controls.Add(this.systemTimeLabel);
			this.centerPanel.Location = new System.Drawing.Point(0, 0);
			this.centerPanel.Size = new System.Drawing.Size(456, 88);
			this.centerPanel.Click += new System.EventHandler(this.panel_Click);
			// 
			// topPanel
			// 
			this.topPanel.Size = new System.Drawing.Size(456, 0);
			// 
			// ClientAreaPanel
			// 
			this.ClientAreaPanel.Size = new System.Drawing.Size(456, 138);
			// 
			// getDateTimeButton
			// 
			this.getDateTimeButton.ImageIndex = 0;
			this.getDateTimeButton.Location = new System.Drawing.Point(282, 43);
			this.getDateTimeButton.MouseDownImage = null;
			this.getDateTimeButton.MouseOverImage = null;
			this.getDateTimeButton.Name = "getDateTimeButton";
			this.getDateTimeButton.Size = new System.Drawing.Size(150, 40);
			this.getDateTimeButton.TabIndex = 28;
			this.getDateTimeButton.Text = "パソコンから取得する";
			this.getDateTimeButton.UseVisualStyleBackColor = true;
			this.getDateTimeButton.Click += new System.EventHandler(this.getDateTimeButton_Click);
			// 
			// secondTextBox
			// 
			this.secondTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.secondTextBox.Location = new System.Drawing.Point(402, 12);
			this.secondTextBox.MaxLength = 0x00000005;
			this.secondTextBox.Name = "secondTextBox";
			this.secondTextBox.ShiftJisMaxLength = 0x00000002;
			this.secondTextBox.Size = new System.Drawing.Size(30, 25);
			this.secondTextBox.TabIndex = 27;
			this.secondTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.secondTextBox.Leave += new System.EventHandler(this.minuteAndSecondTextBox_Leave);
			// 
			// minuteTextBox
			// 
			this.minuteTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.minuteTextBox.Location = new System.Drawing.Point(356, 12);
			this.minuteTextBox.MaxLength = 0x00000005;
			this.minuteTextBox.Name = "minuteTextBox";
			this.minuteTextBox.ShiftJisMaxLength = 0x00000002;
			this.minuteTextBox.Size = new System.Drawing.Size(30, 25);
			this.minuteTextBox.TabIndex = 25;
			this.minuteTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.minuteTextBox.Leave += new System.EventHandler(this.minuteAndSecondTextBox_Leave);
			// 
			// hourTextBox
			// 
			this.hourTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.hourTextBox.Location = new System.Drawing.Point(310, 12);
			this.hourTextBox.MaxLength = 0x00000005;
			this.hourTextBox.Name = "hourTextBox";
			this.hourTextBox.ShiftJisMaxLength = 0x00000002;
			this.hourTextBox.Size = new System.Drawing.Size(30, 25);
			this.hourTextBox.TabIndex = 23;
			this.hourTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.hourTextBox.Leave += new System.EventHandler(this.hourTextBox_Leave);
			// 
			// dayTextBox
			// 
			this.dayTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.dayTextBox.Location = new System.Drawing.Point(239, 12);
			this.dayTextBox.MaxLength = 0x00000005;
			this.dayTextBox.Name = "dayTextBox";
			this.dayTextBox.ShiftJisMaxLength = 0x00000002;
			this.dayTextBox.Size = new System.Drawing.Size(30, 25);
			this.dayTextBox.TabIndex = 21;
			this.dayTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.dayTextBox.Leave += new System.EventHandler(this.dayTextBox_Leave);
			// 
			// timeSeparatorLabel2
			// 
			this.timeSeparatorLabel2.AutoSize = true;
			this.timeSeparatorLabel2.Location = new System.Drawing.Point(389, 15);
			this.timeSeparatorLabel2.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
			this.timeSeparatorLabel2.MaximumSize = new System.Drawing.Size(620, 0);
			this.timeSeparatorLabel2.Name = "timeSeparatorLabel2";
			this.timeSeparatorLabel2.Size = new System.Drawing.Size(13, 18);
			this.timeSeparatorLabel2.TabIndex = 26;
			this.timeSeparatorLabel2.Text = ":";
			// 
			// monthTextBox
			// 
			this.monthTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.monthTextBox.Location = new System.Drawing.Point(183, 12);
			this.monthTextBox.MaxLength = 0x00000005;
			this.monthTextBox.Name = "monthTextBox";
			this.monthTextBox.ShiftJisMaxLength = 0x00000002;
			this.monthTextBox.Size = new System.Drawing.Size(30, 25);
			this.monthTextBox.TabIndex = 19;
			this.monthTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.monthTextBox.Leave += new System.EventHandler(this.monthTextBox_Leave);
			// 
			// timeSeparatorLabel1
			// 
			this.timeSeparatorLabel1.AutoSize = true;
			this.timeSeparatorLabel1.Location = new System.Drawing.Point(343, 15);
			this.timeSeparatorLabel1.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
			this.timeSeparatorLabel1.MaximumSize = new System.Drawing.Size(620, 0);
			this.timeSeparatorLabel1.Name = "timeSeparatorLabel1";
			this.timeSeparatorLabel1.Size = new System.Drawing.Size(13, 18);
			this.timeSeparatorLabel1.TabIndex = 24;
			this.timeSeparatorLabel1.Text = ":";
			// 
			// yearTextBox
			// 
			this.yearTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.yearTextBox.Location = new System.Drawing.Point(97, 12);
			this.yearTextBox.MaxLength = 0x00000009;
			this.yearTextBox.Name = "yearTextBox";
			this.yearTextBox.ShiftJisMaxLength = 0x00000004;
			this.yearTextBox.Size = new System.Drawing.Size(60, 25);
			this.yearTextBox.TabIndex = 17;
			this.yearTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.yearTextBox.Leave += new System.EventHandler(this.yearTextBox_Leave);
			// 
			// dayLabel
			// 
			this.dayLabel.AutoSize = true;
			this.dayLabel.Location = new System.Drawing.Point(272, 15);
			this.dayLabel.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
			this.dayLabel.MaximumSize = new System.Drawing.Size(620, 0);
			this.dayLabel.Name = "dayLabel";
			this.dayLabel.Size = new System.Drawing.Size(20, 18);
			this.dayLabel.TabIndex = 22;
			this.dayLabel.Text = "日";
			// 
			// monthLabel
			// 
			this.monthLabel.AutoSize = true;
			this.monthLabel.Location = new System.Drawing.Point(216, 15);
			this.monthLabel.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
			this.monthLabel.MaximumSize = new System.Drawing.Size(620, 0);
			this.monthLabel.Name = "monthLabel";
			this.monthLabel.Size = new System.Drawing.Size(20, 18);
			this.monthLabel.TabIndex = 20;
			this.monthLabel.Text = "月";
			// 
			// yearLabel
			// 
			this.yearLabel.AutoSize = true;
			this.yearLabel.Location = new System.Drawing.Point(160, 15);
			this.yearLabel.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
			this.yearLabel.MaximumSize = new System.Drawing.Size(620, 0);
			this.yearLabel.Name = "yearLabel";
			this.yearLabel.Size = new System.Drawing.Size(20, 18);
			this.yearLabel.TabIndex = 18;
			this.yearLabel.Text = "年";
			// 
			// systemTimeLabel
			// 
			this.systemTimeLabel.AutoSize = true;
			this.systemTimeLabel.Location = new System.Drawing.Point(23, 15);
			this.systemTimeLabel.MaximumSize = new System.Drawing.Size(620, 0);
			this.systemTimeLabel.Name = "systemTimeLabel";
			this.systemTimeLabel.Size = new System.Drawing.Size(68, 18);
			this.systemTimeLabel.TabIndex = 16;
			this.systemTimeLabel.Text = "本体時刻：";
			this.systemTimeLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.ImageIndex = 0;
			this.cancelButton.Location = new System.Drawing.Point(232, 5);
			this.cancelButton.MouseDownImage = null;
			this.cancelButton.MouseOverImage = null;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(150, 40);
			this.cancelButton.TabIndex = 3;
			this.cancelButton.Text = "キャンセル";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.ImageIndex = 0;
			this.okButton.Location = new System.Drawing.Point(75, 5);
			this.okButton.MouseDownImage = null;
			this.okButton.MouseOverImage = null;
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(150, 40);
			this.okButton.TabIndex = 2;
			this.okButton.Text = "O　K";
			this.okButton.UseVisualStyleBackColor = true;
			// 
			// timer
			// 
			this.timer.Interval = 1000;
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			// 
			// CaracalInputTimeSettingPopup
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(462, 167);
			this.Name = "CaracalInputTimeSettingPopup";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "DNX100　時刻設定";
			this.Load += new System.EventHandler(this.CaracalInputTimeSettingPopup_Load);
			this.bottomPanel.ResumeLayout(false);
			this.centerPanel.ResumeLayout(false);
			this.centerPanel.PerformLayout();
			this.ClientAreaPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		#endregion

		#region イベント
		/// <summary>
		/// CaracalInputTimeSettingPopupロードイベント
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">イベントデータ</param>
		private void CaracalInputTimeSettingPopup_Load(object sender, EventArgs e)
		{
			try
			{
				CaracalDeviceController caracalDeviceController = new CaracalDeviceController(this);
				// A result of DateTime.MinValue is treated as a failed read of the device time.
				DateTime systemDateTime = caracalDeviceController.GetTimeSettings(this.deviceData);

				// 時刻取得に失敗したときはポップアップを閉じる。
				if (systemDateTime == DateTime.MinValue)
				{
					// Closing from inside Load ends the dialog before it is used, and the timer is
					// never started.
					this.Close();
					return;
				}

				// Moving focus to the button keeps every text box unfocused; otherwise timer_Tick
				// would see a focused box and skip every tick.
				getDateTimeButton.Focus();
				SetSystemDateTime(systemDateTime);
				// The timer starts only after the boxes are filled, so the first tick has numbers
				// to parse.
				timer.Enabled = true;
			}
			catch (Exception ex)
			{
				Logger.Error("例外発生", ex);
				MessagePopup.ErrorRaiseException(this, ex);
			}
		}

		/// <summary>
		/// 時刻取得ボタンをクリックしたときの処理
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">イベントデータ</param>
		private void getDateTimeButton_Click(object sender, EventArgs e)
		{
			try
			{
				// The PC time is written without clamping to the device's
				// MinSystemTime/MaxSystemTime range.
				SetSystemDateTime(DateTime.Now);
			}
			catch (Exception ex)
			{
				Logger.Error("例外発生", ex);
				MessagePopup.ErrorRaiseException(this, ex);
			}
		}

		/// <summary>
		/// タイマが進んだときの処理
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">イベントデータ</param>
		private void timer_Tick(object sender, EventArgs e)
		{
			try
			{
				// The clock pauses while the user is in any box, so a tick never overwrites text
				// being typed.
				if (this.yearTextBox.Focused
					|| this.monthTextBox.Focused
					|| this.dayTextBox.Focused
					|| this.hourTextBox.Focused
					|| this.minuteTextBox.Focused
					|| this.secondTextBox.Focused)
				{
					return;
				}

				// int.Parse throws on any unparsable box. The catch below only logs the exception,
				// so that tick is skipped silently and the display stops advancing until the text
				// is valid.
				int year = int.Parse(this.yearTextBox.Text);
				int month = int.Parse(this.monthTextBox.Text);
				int day = int.Parse(this.dayTextBox.Text);
				int hour = int.Parse(this.hourTextBox.Text);
				int minute = int.Parse(this.minuteTextBox.Text);
				int second = int.Parse(this.secondTextBox.Text);

				DateTime systemDateTime = new DateTime(year, month, day, hour, minute, second);
				// Adds one Interval (1000 ms), which carries over correctly. For example,
				// 2023/12/31 23:59:59 becomes 2024/1/1 00:00:00.
				systemDateTime = systemDateTime.AddMilliseconds(this.timer.Interval);
				// Once the shown time reaches MaxSystemTime it stays there on later ticks instead
				// of moving past the device's limit.
				if (systemDateTime > CaracalIFConstants.MaxSystemTime)
				{
					systemDateTime = CaracalIFConstants.MaxSystemTime;
				}

				// The date parts are written without padding and the time parts as two digits, the
				// same format SetSystemDateTime uses.
				this.yearTextBox.Text = systemDateTime.Year.ToString();
				this.monthTextBox.Text = systemDateTime.Month.ToString();
				this.dayTextBox.Text = systemDateTime.Day.ToString();
				this.hourTextBox.Text = string.Format("{0:D2}", systemDateTime.Hour);
				this.minuteTextBox.Text = string.Format("{0:D2}", systemDateTime.Minute);
				this.secondTextBox.Text = string.Format("{0:D2}", systemDateTime.Second);
			}
			catch (Exception ex)
			{
				Logger.Error("例外発生", ex);
			}
		}

		/// <summary>
		/// 年テキストボックスからフォーカスが外れたときの処理
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">イベントデータ</param>
		private void yearTextBox_Leave(object sender, EventArgs e)
		{
			try
			{
				int year;
				if (int.TryParse(this.yearTextBox.Text, out year))
				{
					// The year is clamped to the year range of MinSystemTime..MaxSystemTime. Text
					// that is not a number becomes the current PC year.
					if (year < CaracalIFConstants.MinSystemTime.Year)
					{
						year = CaracalIFConstants.MinSystemTime.Year;
					}
					else if (year > CaracalIFConstants.MaxSystemTime.Year)
					{
						year = CaracalIFConstants.MaxSystemTime.Year;
					}
				}
				else
				{
					year = DateTime.Now.Year;
				}

				this.yearTextBox.Text = year.ToString();
				// A year change can make the day invalid; for example, 2024/2/29 with the year
				// changed to 2023 must become day 28. This call re-validates the month, which then
				// re-validates the day.
				monthTextBox_Leave(this.monthTextBox, new EventArgs());
			}
			catch (Exception ex)
			{
				Logger.Error("例外発生", ex);
				MessagePopup.ErrorRaiseException(this, ex);
			}
		}

		/// <summary>
		/// 月テキストボックスからフォーカスが外れたときの処理
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">イベントデータ</param>
		private void monthTextBox_Leave(object sender, EventArgs e)
		{
			try
			{
				int month;
				if (int.TryParse(this.monthTextBox.Text, out month))
				{
					// The month is clamped to 1..12, so DaysInMonth in dayTextBox_Leave gets a
					// valid month.
					if (month < 1)
					{
						month = 1;
					}
					else if (month > 12)
					{
						month = 12;
					}
				}
				else
				{
					month = DateTime.Now.Month;
				}

				this.monthTextBox.Text = month.ToString();
				// The month is re-checked before the day, so DaysInMonth uses the corrected month.
				dayTextBox_Leave(this.dayTextBox, new EventArgs());
			}
			catch (Exception ex)
			{
				Logger.Error("例外発生", ex);
				MessagePopup.ErrorRaiseException(this, ex);
			}
		}

		/// <summary>
		/// 日テキストボックスからフォーカスが外れたときの処理
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">イベントデータ</param>
		private void dayTextBox_Leave(object sender, EventArgs e)
		{
			try
			{
				int year;
				int month;
				int day;

				bool isTryParseAll = true;
				// All three boxes are parsed because the day limit depends on year and month. If
				// the month box was never left, an out-of-range month makes DaysInMonth throw, and
				// the error popup is shown.
				isTryParseAll &= int.TryParse(this.yearTextBox.Text, out year);
				isTryParseAll &= int.TryParse(this.monthTextBox.Text, out month);
				isTryParseAll &= int.TryParse(this.dayTextBox.Text, out day);

				if (isTryParseAll)
				{
					// Example: year 2024, month 2 gives max 29, so a typed 31 becomes 29, and 0 or
					// a negative value becomes 1.
					int max = DateTime.DaysInMonth(year, month);
					if (day < 1)
					{
						day = 1;
					}
					else if (day > max)
					{
						day = max;
					}
				}
				else
				{
					// If any of the three boxes fails to parse, only the day is replaced, with
					// today's day from the PC clock.
					day = DateTime.Now.Day;
				}

				this.dayTextBox.Text = day.ToString();
			}
			catch (Exception ex)
			{
				Logger.Error("例外発生", ex);
				MessagePopup.ErrorRaiseException(this, ex);
			}
		}

		/// <summary>
		/// 時テキストボックスからフォーカスが外れたときの処理
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">イベントデータ</param>
		private void hourTextBox_Leave(object sender, EventArgs e)
		{
			try
			{
				int hour;
				// The hour is clamped to 0..23 and written as two digits, e.g. 7 becomes "07" and
				// 30 becomes "23".
				if (int.TryParse(this.hourTextBox.Text, out hour))
				{
					if (hour < 0)
					{
						hour = 0;
					}
					else if (hour > 23)
					{
						hour = 23;
					}
				}
				else
				{
					hour = DateTime.Now.Hour;
				}

				this.hourTextBox.Text = hour.ToString("D2");
			}
			catch (Exception ex)
			{
				Logger.Error("例外発生", ex);
				MessagePopup.ErrorRaiseException(this, ex);
			}
		}

		/// <summary>
		/// 分秒テキストボックスからフォーカスが外れたときの処理
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">イベントデータ</param>
		private void minuteAndSecondTextBox_Leave(object sender, EventArgs e)
		{
			try
			{
				// One handler serves both the minute and second boxes, and sender tells which box
				// is being left.
				TextBox textBox = sender as TextBox;
				int minuteAndSecond;
				if (int.TryParse(textBox.Text, out minuteAndSecond))
				{
					if (minuteAndSecond < 0)
					{
						minuteAndSecond = 0;
					}
					else if (minuteAndSecond > 59)
					{
						minuteAndSecond = 59;
					}
				}
				else
				{
					// For unparsable text, the fallback depends on the box: minute takes the PC's
					// current minute, second takes the current second.
					if (textBox == this.minuteTextBox)
					{
						minuteAndSecond = DateTime.Now.Minute;
					}
					else
					{
						minuteAndSecond = DateTime.Now.Second;
					}
				}

				textBox.Text = minuteAndSecond.ToString("D2");
			}
			catch (Exception ex)
			{
				Logger.Error("例外発生", ex);
				MessagePopup.ErrorRaiseException(this, ex);
			}
		}

		/// <summary>
		/// パネルをクリックしたときの処理
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">イベントデータ</param>
		private void panel_Click(object sender, EventArgs e)
		{
			try
			{
				// Clicking empty panel space moves focus away from a text box, which fires its
				// Leave validation and lets the timer resume.
				getDateTimeButton.Focus();
			}
			catch (Exception ex)
			{
				Logger.Error("例外発生", ex);
				MessagePopup.ErrorRaiseException(this, ex);
			}
		}
		#endregion

		#region プライベートメソッド
		/// <summary>
		/// 指定日時を各テキストボックスにセットします。
		/// </summary>
		/// <param name="now">指定日時</param>
		private void SetSystemDateTime(DateTime now)
		{
			// Copies all six parts as given, with no range checks, so the caller is responsible
			// for passing a usable time.
			int year = now.Year;
			int month = now.Month;
			int day = now.Day;
			int hour = now.Hour;
			int minute = now.Minute;
			int second = now.Second;

			this.yearTextBox.Text = year.ToString();
			this.monthTextBox.Text = month.ToString();
			this.dayTextBox.Text = day.ToString();
			this.hourTextBox.Text = string.Format("{0:D2}", hour);
			this.minuteTextBox.Text = string.Format("{0:D2}", minute);
			this.secondTextBox.Text = string.Format("{0:D2}", second);
		}
		#endregion
	}
}
