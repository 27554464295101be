/*
 * Runs a hidden, fully transparent form whose only visible part is a tray icon showing the
 * combined state of the controllers in DeviceManager's controller map. ChangeCaracalStatus can be
 * called from any thread and moves itself to the UI thread. It uses the top entry of
 * CaracalDeviceMonitor's error list to open or close a status monitor window, merges all
 * controller statuses into one, and updates the icon and balloon. A 190 ms timer animates the
 * scanning icon, and a 3000 ms timer closes the form when a named mutex cannot be taken. The
 * fields caracalStatus and currentErrorData are shared under LockObject.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LansaNo.Briterel.MiroviaCommon.Constants.Caracal;
using LansaNo.Briterel.MiroviaCommon.Controller;
using LansaNo.Briterel.MiroviaCommon.Controller.Daemon;
using LansaNo.Briterel.MiroviaCommon.Entity.Caracal;
using LansaNo.Briterel.MiroviaCommon.Entity.Briterel;
using LansaNo.Briterel.MiroviaCommon.Forms.Common;
using LansaNo.Briterel.MiroviaCommon.Model.Settings;
using LansaNo.Briterel.MiroviaCommon.Properties;
using LansaNo.Briterel.MiroviaCommon.Util;
using LansaNo.Briterel.MiroviaCommon.Util.Daemon;
using SDialogResult = LansaNo.Briterel.MiroviaCommon.Windows.Forms.SDialogResult;

namespace LansaNo.Briterel.MiroviaCommon.Forms.Daemon
{
	public class DummyForm : Form
	{
		/// <summary>
		/// Frames of the scanning animation; the Scanning case shows frame 0 and
		/// notifyIconTimer_Tick advances by finding the current icon's reference in this array.
		/// </summary>
		private static readonly Icon[] scanningIcons = new Icon[]
		{
			Resources.icon_tt_scan_01,
			Resources.icon_tt_scan_02,
			Resources.icon_tt_scan_03,
			Resources.icon_tt_scan_04,
			Resources.icon_tt_scan_05,
			Resources.icon_tt_scan_06,
			Resources.icon_tt_scan_07
		};

		/// <summary>
		/// Assigned in DummyForm_Load, so it stays null until the form has loaded.
		/// </summary>
		public static DummyForm Instance = null;

		/// <summary>
		/// The merged status last applied to the icon; it starts at Normal, so a first merge giving
		/// Unknown still counts as a change, sets the normal icon and returns true.
		/// </summary>
		private CaracalStatus caracalStatus = CaracalStatus.Normal;

		/// <summary>
		/// Static lock shared by ChangeCaracalStatus and the animation tick around caracalStatus,
		/// currentErrorData and the icon.
		/// </summary>
		private static readonly object LockObject = new object();

		/// <summary>
		/// The error entry the status monitor was opened for; it is compared by serial number and
		/// status so the same entry does not reopen the window.
		/// </summary>
		private CaracalErrorData currentErrorData;

		/// <summary>
		/// Null, or possibly disposed, when no status monitor window is open.
		/// </summary>
		private CaracalStatusMonitor statusMonitor;

		private IContainer components;

		internal NotifyIcon notifyIcon;

		internal ContextMenuStrip contextMenuStrip;

		private ToolStripSeparator toolStripSeparator;

		private ToolStripMenuItem exitToolStripMenuItem;

		private Timer notifyIconTimer;

		private ToolStripMenuItem launchToolStripMenuItem;

		private Timer da1DaemonMonitoringTimer;

		public DummyForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Publishes the instance and hides the form before handing it to DeviceManager; a failure
		/// is only logged and the form keeps running.
		/// </summary>
		private void DummyForm_Load(object sender, EventArgs e)
		{
			try
			{
				DummyForm.Instance = this;
				base.Visible = false;
				DeviceManager.Instance.Initialize(this);
			}
			catch (Exception ex)
			{
				Logger.Error("USB監視フォームの読み込みに失敗", ex);
			}
		}

		private void DummyForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// タスクトレイのアイコンは、フォームより先に消します。
			this.notifyIcon.Visible = false;
		}

		/// <summary>
		/// Processes the messages already queued once more before the form goes away; any exception
		/// is logged.
		/// </summary>
		private void DummyForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			try
			{
				System.Windows.Forms.Application.DoEvents();
			}
			catch (Exception ex)
			{
				Logger.Error("デバイス監視フォームのクローズに失敗", ex);
			}
		}

		/// <summary>
		/// Clears the text once the balloon closes, so old text does not stay behind for the next
		/// balloon.
		/// </summary>
		private void notifyIcon_BalloonTipClosed(object sender, EventArgs e)
		{
			try
			{
				this.notifyIcon.BalloonTipText = string.Empty;
			}
			catch (Exception ex)
			{
				Logger.Error("想定外のエラー", ex);
			}
		}

		/// <summary>
		/// Dispatches on the payload in notifyIcon.Tag: a non-empty string is started as a process,
		/// a VersionCheckData asks whether to update, and a null Tag behaves like a left click on
		/// the icon.
		/// </summary>
		private void notifyIcon_BalloonTipClicked(object sender, EventArgs e)
		{
			try
			{
				if (this.notifyIcon.Tag != null)
				{
					if (this.notifyIcon.Tag is string)
					{
						string fileName = this.notifyIcon.Tag as string;
						if (!string.IsNullOrEmpty(fileName))
						{
							new Process
							{
								StartInfo = new ProcessStartInfo(fileName)
							}.Start();
						}
					}
					else if (this.notifyIcon.Tag is VersionCheckData)
					{
						VersionCheckData versionCheckData = this.notifyIcon.Tag as VersionCheckData;
						// The update runs only when the user answers OK; its failure is shown in a
						// popup and does not reach the outer catch.
						if (MessagePopup.QuestionStartCaracalUpdate(null, versionCheckData.VersionName) == SDialogResult.OK)
						{
							try
							{
								new ApplicationController(this).UpdateCaracalFirmware(versionCheckData);
							}
							catch (Exception ex)
							{
								MessagePopup.ErrorRaiseException(null, ex);
							}
						}
					}
				}
				else
				{
					this.OnIconClick();
				}
			}
			catch (Exception ex)
			{
				Logger.Error("想定外のエラー", ex);
			}
			finally
			{
				// Runs on every path, so the next balloon without a payload falls back to
				// OnIconClick.
				this.notifyIcon.Tag = null;
				this.notifyIcon.BalloonTipText = string.Empty;
			}
		}

		/// <summary>
		/// Rebuilds the controller submenus each time the menu opens, so the menu always reflects
		/// the current map.
		/// </summary>
		private void contextMenuStrip_Opening(object sender, CancelEventArgs e)
		{
			try
			{
				for (int j = 0; j < this.contextMenuStrip.Items.Count; j++)
				{
					ToolStripItem toolStripItem = this.contextMenuStrip.Items[j];
					if (toolStripItem.Tag is CaracalController)
					{
						// Items whose Tag is a controller came from an earlier opening; after
						// RemoveAt, j-- keeps the item that moved into slot j from being skipped.
						this.contextMenuStrip.Items.RemoveAt(j);
						toolStripItem.Dispose();
						j--;
					}
				}
				// A copied list, so the loop works on a snapshot of the map's values.
				List<CaracalController> list = new List<CaracalController>(DeviceManager.Instance.caracalControllerMap.Values);
				if (list.Count > 0)
				{
					this.toolStripSeparator.Visible = true;
					// Inserting at index 0 in reverse keeps the list order: for [A, B], B is
					// inserted, then A goes in front, giving A, B, separator, launch, exit.
					for (int i = list.Count - 1; i >= 0; i--)
					{
						CaracalController caracalController = list[i];
						ToolStripMenuItem menuItem = this.CreateCaracalMenuItem(caracalController);
						this.contextMenuStrip.Items.Insert(0, menuItem);
					}
				}
				else
				{
					this.toolStripSeparator.Visible = false;
				}
			}
			catch (Exception ex)
			{
				MessagePopup.ErrorRaiseException(null, ex);
			}
		}

		private void contextMenuStrip_Closed(object sender, ToolStripDropDownClosedEventArgs e)
		{
		}

		/// <summary>
		/// Builds one submenu per controller; its Tag is what contextMenuStrip_Opening uses to find
		/// and remove it later, and every item calls the controller's own handlers.
		/// </summary>
		private ToolStripMenuItem CreateCaracalMenuItem(CaracalController controller)
		{
			ToolStripMenuItem caracalMenuItem = new ToolStripMenuItem();
			ToolStripMenuItem inputAccessPassMenuItem = new ToolStripMenuItem();
			ToolStripMenuItem getDataMenuItem = new ToolStripMenuItem();
			ToolStripMenuItem propertyMenuItem = new ToolStripMenuItem();
			caracalMenuItem.DropDownItems.AddRange(new ToolStripItem[]
			{
				inputAccessPassMenuItem,
				getDataMenuItem,
				propertyMenuItem
			});
			caracalMenuItem.Text = controller.DeviceName;
			caracalMenuItem.Tag = controller;
			caracalMenuItem.Name = controller.SerialNumber + "MenuItem";
			caracalMenuItem.Size = new Size(209, 114);
			caracalMenuItem.DropDownOpening += controller.caracalNotifyIconContextMenuStrip_Opening;
			inputAccessPassMenuItem.Name = "inputAccessPassToolStripMenuItem";
			inputAccessPassMenuItem.Size = new Size(208, 22);
			inputAccessPassMenuItem.Text = "パスワード入力";
			inputAccessPassMenuItem.Click += controller.inputAccessPassToolStripMenuItem_Click;
			getDataMenuItem.Name = "getDataToolStripMenuItem";
			getDataMenuItem.Size = new Size(208, 22);
			getDataMenuItem.Text = "未取得データの取り込み";
			getDataMenuItem.Click += controller.getDataToolStripMenuItem_Click;
			propertyMenuItem.Name = "propertyToolStripMenuItem";
			propertyMenuItem.Size = new Size(208, 22);
			propertyMenuItem.Text = "プロパティ";
			propertyMenuItem.Click += controller.propertyToolStripMenuItem_Click;
			return caracalMenuItem;
		}

		/// <summary>
		/// Starts the executable named in AppSettings from this program's own directory.
		/// </summary>
		private void launchToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				string directoryName = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
				string exePath = Path.Combine(directoryName, AppSettings.ApplicationExeFileName);
				if (!DaemonUtil.IsRunByLoginUser())
				{
					Logger.Info("常駐ソフトがログインユーザーによって起動されていません。");
					Logger.Info("ログインユーザーアカウントでの起動を試行します。");
					// The path is quoted so a directory with spaces stays one argument; if this
					// fails, the program is started under the account this process runs as.
					if (DaemonUtil.RunAsLoginUser("\"" + exePath + "\""))
					{
						Logger.Info("ログインユーザーアカウントでの起動に成功しました。");
					}
					else
					{
						Logger.Warn("ログインユーザーアカウントでの起動に失敗しました。");
						Logger.Info("常駐ソフトの起動アカウントでPCソフトを起動します。");
						Process.Start(exePath);
					}
				}
				else
				{
					Process.Start(exePath);
				}
			}
			catch (Exception ex)
			{
				MessagePopup.ErrorRaiseException(null, ex);
			}
		}

		/// <summary>
		/// Closing the form raises FormClosing, which hides the tray icon first.
		/// </summary>
		private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				base.Close();
			}
			catch (Exception ex)
			{
				MessagePopup.ErrorRaiseException(null, ex);
			}
		}

		/// <summary>
		/// Returns true only when the merged status changed and the icon was updated; it returns
		/// false when the call was posted to the UI thread, where the posted call's result is
		/// discarded.
		/// </summary>
		public bool ChangeCaracalStatus()
		{
			// タスクトレイのアイコンは、それを描く UI スレッドで変えます（フォームが閉じた後はそのまま変えます）。
			if (base.InvokeRequired && base.IsHandleCreated)
			{
				base.BeginInvoke(new Func<bool>(this.ChangeCaracalStatus));
				return false;
			}
			lock (DummyForm.LockObject)
			{
				List<CaracalErrorData> errorList = CaracalDeviceMonitor.Instance.ErrorList;
				if (errorList.Count > 0)
				{
					// Sorts in place by serial number ascending, then Status descending; for
					// (S1,2), (S1,5), (S0,1) the order becomes (S0,1), (S1,5), (S1,2), so index 0
					// is the lowest serial's highest status.
					errorList.Sort((CaracalErrorData x, CaracalErrorData y) => 
					{
						int compare = x.SerialNumber.CompareTo(y.SerialNumber);
						if (compare != 0)
						{
							return compare;
						}
						compare = x.Status.CompareTo(y.Status);
						if (compare != 0)
						{
							return compare * -1;
						}
						return compare;
					});
					CaracalErrorData caracalErrorData = errorList[0];
					// The window is closed and reopened only when the top entry differs; it is
					// reopened only if IsShowCaracalNotify is set.
					if (this.currentErrorData == null || !(this.currentErrorData.SerialNumber == caracalErrorData.SerialNumber) || this.currentErrorData.Status != caracalErrorData.Status)
					{
						this.CloseStatusMonitor();
						this.currentErrorData = caracalErrorData;
						if (CommonSettings.IsShowCaracalNotify)
						{
							this.ShowStatusMonitor();
						}
					}
				}
				else
				{
					// An empty error list closes any window and clears the entry, so the next
					// error counts as new.
					this.CloseStatusMonitor();
					this.currentErrorData = null;
				}
			}
			// Merge ranking, traced through the branches below: Denied wins and ends the loop,
			// then any error or jam status (the last one seen), then Scanning, HasData, Normal;
			// Unknown controllers are ignored. Example: Normal, HasData, Scanning merge to
			// Scanning.
			CaracalStatus caracalStatus = CaracalStatus.Unknown;
			// Keeps the name of the first controller with a transfer image; the literal is both
			// the default and the not-yet-set check.
			string hasDataDeviceName = "DNX100";
			List<CaracalController> list = new List<CaracalController>(DeviceManager.Instance.caracalControllerMap.Values);
			foreach (CaracalController controller in list)
			{
				if (controller.HasTransferImage && hasDataDeviceName == "DNX100")
				{
					hasDataDeviceName = controller.DeviceName;
				}
				if (controller.CaracalStatus != CaracalStatus.Unknown)
				{
					if (caracalStatus == CaracalStatus.Unknown)
					{
						caracalStatus = controller.CaracalStatus;
						if (caracalStatus == CaracalStatus.Denied)
						{
							break;
						}
					}
					else if (controller.CaracalStatus != CaracalStatus.Normal)
					{
						if (caracalStatus == CaracalStatus.Normal)
						{
							caracalStatus = controller.CaracalStatus;
						}
						if (controller.CaracalStatus != CaracalStatus.HasData)
						{
							if (caracalStatus == CaracalStatus.HasData)
							{
								caracalStatus = controller.CaracalStatus;
							}
							if (controller.CaracalStatus != CaracalStatus.Scanning)
							{
								if (caracalStatus == CaracalStatus.Scanning)
								{
									caracalStatus = controller.CaracalStatus;
								}
								if (controller.CaracalStatus == CaracalStatus.Denied)
								{
									caracalStatus = controller.CaracalStatus;
									break;
								}
								caracalStatus = controller.CaracalStatus;
							}
						}
					}
				}
			}
			bool result;
			lock (DummyForm.LockObject)
			{
				// An unchanged status leaves the icon alone and shows no balloon, so repeated
				// calls do not repeat balloons.
				if (this.caracalStatus == caracalStatus)
				{
					result = false;
				}
				else
				{
					this.caracalStatus = caracalStatus;
					switch (this.caracalStatus)
					{
					case CaracalStatus.Denied:
						this.notifyIcon.Icon = Resources.icon_tt_disagree;
						if (CommonSettings.IsShowCaracalNotify)
						{
							this.notifyIcon.BalloonTipTitle = "";
							this.notifyIcon.BalloonTipIcon = ToolTipIcon.Warning;
							this.notifyIcon.BalloonTipText = "DNX100へのパスワードが一致しません。";
							this.notifyIcon.ShowBalloonTip(3000);
						}
						break;
					case CaracalStatus.Scanning:
						this.notifyIcon.Icon = DummyForm.scanningIcons[0];
						break;
					case CaracalStatus.HasData:
						this.notifyIcon.Icon = Resources.icon_tt_unacquired;
						if (CommonSettings.IsShowCaracalNotify)
						{
							this.notifyIcon.BalloonTipTitle = "";
							this.notifyIcon.BalloonTipIcon = ToolTipIcon.Info;
							this.notifyIcon.BalloonTipText = hasDataDeviceName + "に未取得の画像データがあります。";
							this.notifyIcon.ShowBalloonTip(3000);
						}
						break;
					// Every error and jam status shares the error icon and shows no balloon.
					case CaracalStatus.ErrorOpenedCover:
					case CaracalStatus.ErrorFullStrageNameCard:
					case CaracalStatus.ErrorFullRomCapacity:
					case CaracalStatus.ErrorAgc:
					case CaracalStatus.ErrorNothingSavedStrage:
					case CaracalStatus.JamRemaining:
					case CaracalStatus.JamSizeError:
					case CaracalStatus.JamMissFeed:
						this.notifyIcon.Icon = Resources.icon_tt_error;
						break;
					// Normal also reaches this branch and shows the normal icon.
					case CaracalStatus.Unknown:
					default:
						this.notifyIcon.Icon = Resources.icon_tt_normal;
						break;
					}
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Checked twice: once to skip posting when nothing is open, and again on the UI thread
		/// because the window may have closed in between.
		/// </summary>
		private void CloseStatusMonitor()
		{
			if (this.statusMonitor != null && !this.statusMonitor.IsDisposed)
			{
				if (base.InvokeRequired)
				{
					base.BeginInvoke(new MethodInvoker(this.CloseStatusMonitor));
				}
				else if (this.statusMonitor != null && !this.statusMonitor.IsDisposed)
				{
					this.statusMonitor.Close();
					this.statusMonitor.Dispose();
					this.statusMonitor = null;
				}
			}
		}

		/// <summary>
		/// Reads currentErrorData when it runs on the UI thread; an open window is only brought to
		/// the front, so it keeps the data it was created with.
		/// </summary>
		private void ShowStatusMonitor()
		{
			if (base.InvokeRequired)
			{
				base.BeginInvoke(new MethodInvoker(this.ShowStatusMonitor));
			}
			else if (this.currentErrorData != null)
			{
				if (this.statusMonitor != null && !this.statusMonitor.IsDisposed)
				{
					this.statusMonitor.BringToFront();
				}
				else
				{
					this.statusMonitor = new CaracalStatusMonitor(this.currentErrorData);
					this.statusMonitor.Show();
					this.statusMonitor.BringToFront();
				}
			}
		}

		/// <summary>
		/// Advances one frame every 190 ms while Scanning; IndexOf gives -1 for a non-frame icon,
		/// which becomes 0, and after the seventh frame the index 7 wraps to 0.
		/// </summary>
		private void notifyIconTimer_Tick(object sender, EventArgs e)
		{
			try
			{
				lock (DummyForm.LockObject)
				{
					if (this.caracalStatus == CaracalStatus.Scanning)
					{
						if (this.notifyIconTimer.Enabled)
						{
							int index = Array.IndexOf<Icon>(DummyForm.scanningIcons, this.notifyIcon.Icon);
							index++;
							if (index < 0 || DummyForm.scanningIcons.Length <= index)
							{
								index = 0;
							}
							this.notifyIcon.Icon = DummyForm.scanningIcons[index];
						}
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Error("例外発生", ex);
			}
		}

		/// <summary>
		/// Only the left button acts here; the right button opens the context menu attached to the
		/// icon.
		/// </summary>
		private void notifyIcon_MouseClick(object sender, MouseEventArgs e)
		{
			try
			{
				if (e.Button == MouseButtons.Left)
				{
					this.OnIconClick();
				}
			}
			catch (Exception ex)
			{
				MessagePopup.ErrorRaiseException(null, ex);
			}
		}

		/// <summary>
		/// Does nothing while the menu is disabled; otherwise it tries, in order, a Denied
		/// controller's password prompt, the first controller with a transfer image, then the
		/// status monitor for an error status.
		/// </summary>
		private void OnIconClick()
		{
			if (this.contextMenuStrip.Enabled)
			{
				List<CaracalController> list = new List<CaracalController>(DeviceManager.Instance.caracalControllerMap.Values);
				if (this.caracalStatus == CaracalStatus.Denied)
				{
					foreach (CaracalController controller in list)
					{
						if (controller.CaracalStatus == CaracalStatus.Denied)
						{
							controller.inputAccessPassToolStripMenuItem_Click(null, null);
							return;
						}
					}
				}
				foreach (CaracalController controller in list)
				{
					if (controller.HasTransferImage)
					{
						controller.getDataToolStripMenuItem_Click(null, new EventArgs());
						return;
					}
				}
				switch (this.caracalStatus)
				{
				case CaracalStatus.ErrorOpenedCover:
				case CaracalStatus.ErrorFullStrageNameCard:
				case CaracalStatus.ErrorFullRomCapacity:
				case CaracalStatus.ErrorAgc:
				case CaracalStatus.ErrorNothingSavedStrage:
				case CaracalStatus.JamRemaining:
				case CaracalStatus.JamSizeError:
				case CaracalStatus.JamMissFeed:
					this.ShowStatusMonitor();
					break;
				}
			}
		}

		/// <summary>
		/// Every 3000 ms, tries to take the named mutex without waiting; if it cannot, the form
		/// closes, otherwise the handle is closed again.
		/// </summary>
		private void da1DaemonMonitoringTimer_Tick(object sender, EventArgs e)
		{
			try
			{
				string mutexName = "LansaNo.Briterel.Daemon.MutexName";
				System.Threading.Mutex mutex = DummyForm.Sync(mutexName);
				if (mutex == null)
				{
					base.Close();
				}
				else
				{
					mutex.Close();
				}
			}
			catch (Exception ex)
			{
				Logger.Error("Da-1の常駐監視タイマーイベントで例外発生", ex);
			}
		}

		/// <summary>
		/// Returns the mutex only when WaitOne(0) takes it at once, leaving the caller to close it;
		/// on refusal or any exception, the handle is closed and null is returned.
		/// </summary>
		private static System.Threading.Mutex Sync(string mutexName)
		{
			System.Threading.Mutex mutex = null;
			System.Threading.Mutex result;
			try
			{
				mutex = new System.Threading.Mutex(false, mutexName);
				if (!mutex.WaitOne(0, false))
				{
					mutex.Close();
					result = null;
				}
				else
				{
					result = mutex;
				}
			}
			catch (Exception ex)
			{
				Logger.Error("二重起動防止判定に失敗", ex);
				if (mutex != null)
				{
					mutex.Close();
				}
				result = null;
			}
			return result;
		}

		/// <summary>
		/// components owns the tray icon, the context menu and both timers, so disposing it also
		/// removes them.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Both timers start enabled here; zero opacity and no taskbar entry leave only the tray
		/// icon, whose menu starts with the separator, launch and exit entries.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(DummyForm));
			this.notifyIcon = new NotifyIcon(this.components);
			this.contextMenuStrip = new ContextMenuStrip(this.components);
			this.toolStripSeparator = new ToolStripSeparator();
			this.launchToolStripMenuItem = new ToolStripMenuItem();
			this.exitToolStripMenuItem = new ToolStripMenuItem();
			this.notifyIconTimer = new Timer(this.components);
			this.da1DaemonMonitoringTimer = new Timer(this.components);
			this.contextMenuStrip.SuspendLayout();
			base.SuspendLayout();
			this.notifyIcon.BalloonTipIcon = ToolTipIcon.Info;
			this.notifyIcon.ContextMenuStrip = this.contextMenuStrip;
			this.notifyIcon.Icon = (Icon)resources.GetObject("notifyIcon.Icon");
			this.notifyIcon.Visible = true;
			this.notifyIcon.BalloonTipClicked += this.notifyIcon_BalloonTipClicked;
			this.notifyIcon.BalloonTipClosed += this.notifyIcon_BalloonTipClosed;
			this.notifyIcon.MouseClick += this.notifyIcon_MouseClick;
			this.contextMenuStrip.Items.AddRange(new ToolStripItem[]
			{
				this.toolStripSeparator,
				this.launchToolStripMenuItem,
				this.exitToolStripMenuItem
			});
			this.contextMenuStrip.Name = "contextMenuStrip";
			this.contextMenuStrip.Size = new Size(138, 54);
			this.contextMenuStrip.Closed += this.contextMenuStrip_Closed;
			this.contextMenuStrip.Opening += this.contextMenuStrip_Opening;
			this.toolStripSeparator.Name = "toolStripSeparator";
			this.toolStripSeparator.Size = new Size(134, 6);
			this.launchToolStripMenuItem.Name = "launchToolStripMenuItem";
			this.launchToolStripMenuItem.Size = new Size(137, 22);
			this.launchToolStripMenuItem.Text = "ソフト起動(&L)";
			this.launchToolStripMenuItem.Click += this.launchToolStripMenuItem_Click;
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Size = new Size(137, 22);
			this.exitToolStripMenuItem.Text = "終了(&X)";
			this.exitToolStripMenuItem.Click += this.exitToolStripMenuItem_Click;
			this.notifyIconTimer.Enabled = true;
			this.notifyIconTimer.Interval = 190;
			this.notifyIconTimer.Tick += this.notifyIconTimer_Tick;
			this.da1DaemonMonitoringTimer.Enabled = true;
			this.da1DaemonMonitoringTimer.Interval = 3000;
			this.da1DaemonMonitoringTimer.Tick += this.da1DaemonMonitoringTimer_Tick;
			base.AutoScaleDimensions = new SizeF(96f, 96f);
			base.AutoScaleMode = AutoScaleMode.Dpi;
			base.ClientSize = new Size(284, 262);
			base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			base.Name = "DummyForm";
			base.Opacity = 0.0;
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.FormClosing += this.DummyForm_FormClosing;
			base.FormClosed += this.DummyForm_FormClosed;
			base.Load += this.DummyForm_Load;
			this.contextMenuStrip.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
