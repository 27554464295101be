/*
 * Runs the main window that lists Caracal devices in a sidebar grid and offers actions on the
 * selected row. ReloadSideBar merges the devices the IPC client reports as connected with the
 * registered devices from the system database, then binds the merged list to
 * deviceManagementDataBindingSource. Each change of the current row then runs CurrentChanged,
 * which derives the panel, button, link label and menu states from the row's Connected,
 * Authenticated and HasImportData flags. The grid cells are drawn by hand: an icon animated by a
 * 200 ms timer while any listed device has import data, and two lines of text for name and
 * connection state. At startup and on every 3000 ms refresh tick the form re-acquires a named
 * mutex and closes if it cannot. Actions go through dialogs or controllers, and most of them end
 * with another ReloadSideBar.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using LansaNo.Briterel.MiroviaCommon.Constants;
using LansaNo.Briterel.MiroviaCommon.Constants.Caracal;
using LansaNo.Briterel.MiroviaCommon.Controller;
using LansaNo.Briterel.MiroviaCommon.Entity.Caracal;
using LansaNo.Briterel.MiroviaCommon.Entity.Briterel;
using LansaNo.Briterel.MiroviaCommon.Forms.Application;
using LansaNo.Briterel.MiroviaCommon.Forms.Common;
using LansaNo.Briterel.MiroviaCommon.Forms.Device;
using LansaNo.Briterel.MiroviaCommon.Forms.Transfer;
using LansaNo.Briterel.MiroviaCommon.Model;
using LansaNo.Briterel.MiroviaCommon.Model.Remoting;
using LansaNo.Briterel.MiroviaCommon.Model.Settings;
using LansaNo.Briterel.MiroviaCommon.Util;
using LansaNo.Briterel.MiroviaCommon.Windows;
using LansaNo.Briterel.MiroviaCommon.Windows.Forms;

namespace LansaNo.Briterel.MiroviaConnector
{
	/// <summary>
	/// フェリダエメインフォーム
	/// </summary>
	public class MainForm : SForm
	{
		#region フィールド定数
		/// <summary>
		/// リンクラベル押下中の文字色
		/// </summary>
		private readonly Color LinkDeactiveForeColor = Color.FromArgb(0x68, 0x68, 0x68);

		/// <summary>
		/// サイドバーで機器情報表示列描画プロセスで使用する文字列書式
		/// </summary>
		private readonly StringFormat DeviceInfoColumnStringFormat = new StringFormat()
		{
			FormatFlags = StringFormatFlags.NoWrap,
			Trimming = StringTrimming.EllipsisCharacter
		};

		/// <summary>
		/// サイドバーで機器情報表示列描画プロセスで使用するフォント
		/// </summary>
		private Font DeviceNameFont;

		/// <summary>
		/// Opaque white brush for the first text line, the device name. It is created once and
		/// reused on every cell paint instead of being built per cell.
		/// </summary>
		private readonly SolidBrush DeviceNameBrush = new SolidBrush(Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF));
		/// <summary>
		/// Used as the height of the device name rectangle in PaintDeviceInfoColumn.
		/// InitializeDeviceColumnResource replaces the -1 with a measured value the first time a
		/// device info cell is painted.
		/// </summary>
		private int DeviceNameStringHeight = -1;

		/// <summary>
		/// サイドバーで機器情報表示列描画プロセスで使用するフォント
		/// </summary>
		private Font ConnectionStateFont;

		/// <summary>
		/// Light grey brush for the second text line, the connection state (an IP address, the USB
		/// label or the stored static IP).
		/// </summary>
		private readonly SolidBrush ConnectionStateBrush = new SolidBrush(Color.FromArgb(0xFF, 0xC0, 0xC0, 0xC0));
		/// <summary>
		/// Starts at -1 like the device name height. PaintDeviceInfoColumn uses it both as the
		/// rectangle height and to place the second line near the bottom of the cell.
		/// </summary>
		private int ConnectionStateStringHeight = -1;

		/// <summary>
		/// サイドバー下部の部品[ネットワーク上の機器を検索]の背景色
		/// </summary>
		private readonly Color SideBarBottomPanelBackgroundColor = Color.FromArgb(0x18, 0x18, 0x18);

		/// <summary>
		/// サイドバー下部の部品[ネットワーク上の機器を検索]の外部境界線色
		/// </summary>
		private readonly Pen SideBarBottomPanelOuterBorderPen = new Pen(Color.FromArgb(0x10, 0x10, 0x10));

		/// <summary>
		/// サイドバー下部の部品[ネットワーク上の機器を検索]の内部境界線色
		/// </summary>
		private readonly Pen SideBarBottomPanelInnerBorderPen = new Pen(Color.FromArgb(0x20, 0x20, 0x20));

		/// <summary>
		/// NY-CARACALバージョン確認リスト
		/// </summary>
		private List<string> versionCheckList = new List<string>();

		/// <summary>
		/// 画像アニメーションと画像リスト
		/// </summary>
		private List<Image> animationIconImageList = new List<Image>(){ Properties.Resources.icon_dnx100_1
																	  , Properties.Resources.icon_dnx100_3 
																	  , Properties.Resources.icon_dnx100_5 
																	  , Properties.Resources.icon_dnx100_7 
																	  , Properties.Resources.icon_dnx100_9 
																	  , Properties.Resources.icon_dnx100_11 };

		/// <summary>
		/// ヘルプポップアップ
		/// </summary>
		private HtmlHelpPopup helpPopup;
		#endregion

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public MainForm()
		{
			// InitializeComponent has to come first, because InitializeContextMenu below reads
			// menuStrip and the components container, which are both created there.
			InitializeComponent();

			//ヘルプポップアップの初期化
			helpPopup = new HtmlHelpPopup();

			//コンテキストメニューの背景色を変更する場合は、
			//フォームのコンストラクタ内でLansaNo.Briterel.MiroviaCommon.Windows.Forms.SToolStripProfessionalRendererを生成する必要がある
			//レンダラーの生成をコンストラクタで行わないと明度が挙がった際に見た目が変化してしまう
			//また、LansaNo.Briterel.MiroviaCommon.Forms.Common.ToolStripColorTable()の引数にデフォルトのメニューストリップの色を渡す必要がある
			InitializeContextMenu();

			//ファイルをドロップできるようドラッグアンドドロップを許可する
			this.AllowDrop = true;

			//ドラッグイベントを設定
			this.DragEnter += new DragEventHandler(this.MainForm_DragEnter);
			// Only DragDrop starts a transfer. DragEnter and DragOver just show or move the drag
			// image and decide which drop effect the cursor shows.
			this.DragDrop  += new DragEventHandler(this.MainForm_DragDrop);
			this.DragOver  += new DragEventHandler(this.MainForm_DragOver);
		}
		#endregion

		/// <summary>
		/// メインフォームからコンテキストメニュー群を含め前景色と背景色を初期化する
		/// </summary>
		private void InitializeContextMenu()
		{
			// One renderer, whose color table is given the menu grey, is shared by the menu strip
			// and every context menu so that their colors match.
			ToolStripProfessionalRenderer renderer = new SToolStripProfessionalRenderer(new ToolStripColorTable(Color.FromArgb(0x58, 0x58, 0x58)));
			
			// The professional renderer asks the shared color table for the menu bar's colors, so
			// the bar and its drop-downs get the same grey.
			this.menuStrip.Renderer = renderer;
			this.menuStrip.ForeColor = Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF);

			// Only top-level items get explicit colors here. The entries inside their drop-downs
			// are not assigned colors in this loop.
			foreach (ToolStripMenuItem mi in this.menuStrip.Items)
			{
				mi.ForeColor = Color.White;
				mi.BackColor = Color.FromArgb(0x58, 0x58, 0x58);
			}

			// Only context menus registered in components are recolored. Below each context menu,
			// only two levels of items are recolored.
			foreach (Component component in this.components.Components)
			{
				// sideBarContextMenuStrip is built with this.components as its container in
				// InitializeComponent, which is why it shows up in this enumeration.
				if (component is ContextMenuStrip)
				{
					//フォーム上の全てのコンテキストメニューをループ
					ContextMenuStrip contextMenuStrip = component as ContextMenuStrip;

					contextMenuStrip.Renderer = renderer;
					// The context menu takes the menu bar's font, so right-click menus and the
					// main menu use the same typeface and size.
					contextMenuStrip.Font = this.menuStrip.Font;
					contextMenuStrip.BackColor = Color.FromArgb(0x58, 0x58, 0x58);

					foreach (ToolStripItem item in contextMenuStrip.Items)
					{
						item.ForeColor = Color.White;
						item.BackColor = Color.FromArgb(0x58, 0x58, 0x58);

						// Only drop-down items have DropDownItems. Separators and plain items skip
						// the inner loop, and items nested deeper than this one level keep their
						// own colors.
						if (item is ToolStripDropDownItem)
						{
							foreach (ToolStripItem subItem in ((ToolStripDropDownItem)item).DropDownItems)
							{
								subItem.ForeColor = Color.White;
								subItem.BackColor = Color.FromArgb(0x58, 0x58, 0x58);
							}
						}
					}
				}
			}
		}

		#region イベント:フォーム
		/// <summary>
		/// 起動後処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MainForm_Shown(object sender, EventArgs e)
		{
			// Any exception is logged and nothing more, so the form stays open even if the sidebar
			// could not be loaded.
			try
			{
				//NCOの未インストール確認
				if( !MiroviaUtility.IsInstalled )
				{
					// A missing install only brings up an information popup. Startup then goes on
					// to the mutex check and the sidebar load.
					MessagePopup.InfoNotFoundMiroviaInstallFile(this);
				}

				//二重起動防止
				Mutex mutex = Sync("LansaNo.Briterel.Daemon.MutexName");

				//上記で二重起動が疑われるケースでは終了する
				if(mutex == null)
				{
					// Returning right after Close means the sidebar is never loaded for a form
					// that lost the mutex check.
					this.Close();
					return;
				}

				// The mutex is closed right after the check, so it is only held for the length of
				// the check. The same name is checked again on every refresh tick.
				mutex.Close();

				//サイドバーの機器リストで表示するデータを再取得
				this.ReloadSideBar();
			}
			catch (Exception ex)
			{
				Logger.Error("画面表示時処理で例外発生", ex);
			}
		}

		/// <summary>
		/// 二重起動防止Mutexを要求する
		/// </summary>
		/// <returns>Mutexクラスのインスタンス。エラー発生時はnullを返却</returns>
		private static Mutex Sync(string mutexName)
		{
			// The mutex is declared outside the try, so the catch block can still close a handle
			// that was created before WaitOne threw.
			Mutex mutex = null;

			try
			{
				// Passing false for initiallyOwned means creating or opening the named mutex does
				// not take ownership. Ownership is only attempted by the WaitOne call below.
				mutex = new Mutex(false, mutexName);

				// A zero timeout makes this a non-blocking try. Null means another holder already
				// owns the named mutex, or that creating or waiting on it threw. Callers treat
				// null as a reason to close this form.
				if (!mutex.WaitOne(0, false))
				{
					// On the not-acquired path the handle is closed here, so a null result leaves
					// the caller with nothing to release.
					mutex.Close();
					return null;
				}

				// The mutex is returned owned, and both callers close it immediately. The check
				// therefore only tells whether ownership could be taken at that moment.
				return mutex;
			}
			catch (Exception ex)
			{
				// Any failure here, including failing to create the mutex, also gives null.
				// Callers treat that the same as another owner and close the form.
				Logger.Error("二重起動防止判定に失敗", ex);

				if (mutex != null)
				{
					mutex.Close();
				}

				return null;
			}
		}

		#region プロパティ:メインメニュー

		#region ファイル
		/// <summary>
		/// メインメニュー>アプリの終了
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Close goes through the normal form-closing path, and Dispose below then releases the
			// components and the help popup.
			try
			{
				this.Close();
			}
			catch (Exception ex)
			{
				Logger.Error("メニューバーの終了ボタン押下処理で例外発生", ex);
				// The exception is reported first, and then Application.Exit stops the message
				// loops so the application still ends.
				MessagePopup.ErrorRaiseException(this, ex);

				//ハンドルエラー時は強制終了させる
				Application.Exit();
			}
		}

		/// <summary>
		/// キー押下受け取りイベント
		/// </summary>
		/// <param name="msg"></param>
		/// <param name="keyData"></param>
		/// <returns></returns>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// An exception shows an error popup and returns false, so the key is reported as not
			// handled instead of propagating out of the message filter.
			try
			{
				// 0x0100 is WM_KEYDOWN. Other messages go straight to the base handler.
				if (msg.Msg == 0x0100) //ウィンドウメッセージが押下なら
				{
					// While another window is active, keys are not handled here and are not passed
					// to the base handler either.
					if (Form.ActiveForm != this)
					{
						//アクティブなウィンドウ以外なら対象外
						return false;
					}

					// F1 calls ShowHelp without a fragment, so the help popup opens with a null
					// Fragment.
					if (keyData == Keys.F1)
					{
						//ヘルプを起動
						this.ShowHelp();
						// Returning true marks F1 as consumed, so the base handler does not
						// process it again.
						return true;
					}
					else if (keyData == Keys.F5)
					{
						//サイドバーの機器リストの最新の情報に更新
						this.ReloadSideBar();
						// Returning true consumes F5 before the base handler runs. This keeps the
						// menu item's F5 shortcut from triggering a second reload.
						return true; // キー入力を無視
					}
				}
				// Anything that is not a key-down for F1 or F5 reaches the base handler, which
				// still processes menu shortcuts such as the refresh item's F5 when it arrives by
				// another path, plus mnemonics.
				return base.ProcessCmdKey(ref msg, keyData);
			}
			catch (Exception ex)
			{
				MessagePopup.ErrorRaiseException(this, ex);
				return false;
			}
		}
		#endregion

		#region 表示

		/// <summary>
		/// サイドバーの機器リストで表示するデータを再取得し、表示する
		/// </summary>
		internal void ReloadSideBar()
		{
			//未確認の製品・機器がある場合はアップデートを確認する
			bool needsVersionCheck = false;

			// The update check runs at most once per part number or serial number for the life of
			// this form. The first reload always triggers it, because of the application's own
			// part number.
			if (!this.versionCheckList.Contains(AppSettings.PartNumberDNFconnector))
			{
				// The key is added before the check runs. A check that later fails or is cancelled
				// is therefore not repeated on later reloads for the same part number or serial
				// number.
				this.versionCheckList.Add(AppSettings.PartNumberDNFconnector);
				needsVersionCheck = true;
			}

			// The timer is stopped and the frame index reset before rebinding. The animation
			// restarts from the first frame, and only if some row still has import data.
			this.animationIconTimer.Stop();
			this.animationIconImageIndex = 0;

			//接続中の機器を取得
			List<DeviceManagementData> connectedDeviceList = BriterelIpcClient.ListDevices();
			// The display order is the connected devices in the order the IPC client returned
			// them, followed by registered but disconnected devices in database order.
			List<DeviceManagementData> displayList = new List<DeviceManagementData>();

			foreach (DeviceManagementData deviceData in connectedDeviceList)
			{
				// Only DNX100 devices (DeviceIds.Caracal) are listed. Any other connected device is
				// ignored, both for display and for the update check.
				if (deviceData.DeviceId == (int)DeviceIds.Caracal)
				{
					// Connected is set to true on every Caracal entry from the IPC list and to
					// false below on registered-only entries. PaintDeviceInfoColumn,
					// CurrentChanged and ReceiveCaracalData all branch on this flag.
					deviceData.Connected = true;
					displayList.Add(deviceData);

					// Example: on the first reload with two connected devices whose serials are A
					// and B, the list becomes [part number, A, B] and one check runs. A later
					// reload with the same two devices adds nothing and starts no thread.
					if (!this.versionCheckList.Contains(deviceData.SerialNumber))
					{
						this.versionCheckList.Add(deviceData.SerialNumber);
						needsVersionCheck = true;
					}
				}
			}

			//登録済みで未接続の機器を追加
			List<DeviceManagementData> registeredDeviceList = SystemDatabaseModel.Instance.GetDeviceManagementList();

			// Registered entries are objects freshly loaded from the database on each reload. They
			// are not the objects from earlier reloads, so setting flags on them does not touch
			// older bound lists.
			foreach (DeviceManagementData registeredData in registeredDeviceList)
			{
				// A registered device without a static IP cannot be reconnected from here, so it
				// is left out. Registered devices are matched to connected ones by serial number,
				// and a device that is both registered and connected appears only once, as
				// connected.
				if (registeredData.DeviceId == (int)DeviceIds.Caracal && !string.IsNullOrEmpty(registeredData.StaticIp))
				{
					bool found = false;

					// The inner scan compares against every connected entry, not just the Caracal
					// ones, so a registered serial that matches any connected device is left out.
					foreach (DeviceManagementData connectedData in connectedDeviceList)
					{
						if (connectedData.SerialNumber == registeredData.SerialNumber)
						{
							found = true;
							break;
						}
					}

					if (!found)
					{
						// A disconnected registered row shows its StaticIp as the second text
						// line, and CurrentChanged offers "アクセス" for it.
						registeredData.Connected = false;
						displayList.Add(registeredData);
					}
				}
			}

			// Rebinding moves the current row and raises CurrentChanged, which rebuilds the state
			// of the buttons and menus.
			this.deviceManagementDataBindingSource.DataSource = displayList;

			//受信データを持つ機器があればアイコンのアニメーションを開始
			foreach (DeviceManagementData deviceData in displayList)
			{
				// The loop stops at the first row with import data, because one running timer
				// already repaints every animated row on each tick.
				if (deviceData.HasImportData)
				{
					this.animationIconTimer.Start();
					break;
				}
			}

			// When every part number and serial number has already been checked, the reload
			// finishes without starting any thread.
			if (needsVersionCheck)
			{
				// The update check runs on a new thread so that the reload does not block the UI
				// thread. The controller receives this form as its owner.
				Thread thread = new Thread(() =>
				{
					// The lambda captures this form, and the controller is created and used
					// entirely on the new thread. ReloadSideBar does not wait for it and returns
					// straight away.
					ApplicationController controller = new ApplicationController(this);
					controller.ConfirmSoftwareUpdate(VersionCheckMode.Auto);
				});
				thread.Start();
			}
		}

		/// <summary>
		/// 定期的に機器リストの変更を確認する
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void refreshTimer_Tick(object sender, EventArgs e)
		{
			// Failures are only logged. The timer is never stopped here, so the next tick tries
			// again.
			try
			{
				// The same ownership check as at startup, repeated every 3000 ms. If another
				// holder now owns the mutex, this form closes.
				Mutex mutex = Sync("LansaNo.Briterel.Daemon.MutexName");

				if (mutex == null)
				{
					this.Close();
					return;
				}

				// The mutex is released right after the check, exactly as in MainForm_Shown.
				mutex.Close();

				//アクティブなウィンドウ以外なら更新しない
				if (Form.ActiveForm != this)
				{
					// While another window is active the tick does not even ask the IPC client for
					// changes. A change is only picked up on a later tick when this form is active
					// and DeviceListChanged returns true.
					return;
				}

				// Reloading only when the IPC client reports a change means an unchanged list is
				// not rebound every 3 seconds, so the current row is not moved needlessly.
				if (BriterelIpcClient.DeviceListChanged())
				{
					this.ReloadSideBar();
				}
			}
			catch (Exception ex)
			{
				Logger.Error("リフレッシュタイマーイベントで例外発生", ex);
			}
		}

		/// <summary>
		/// メインメニュー>表示>最新の情報に更新
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The F5 shortcut on this menu item is normally consumed first by ProcessCmdKey, so
			// this handler mostly runs on mouse or keyboard menu selection.
			try
			{
				//サイドバーの機器リストの情報を再度取得し、表示する処理。
				this.ReloadSideBar();
			}
			catch (Exception ex)
			{
				Logger.Error("メニューバーの最新の情報に更新ボタン押下処理で例外発生", ex);
				MessagePopup.ErrorRaiseException(this, ex);
			}
		}

		#endregion 表示

		#endregion

		#region プロパティ:サイドバー

		/// <summary>
		/// サイドバーのDataGridViewクリックイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void sideBarDataGridView_CellMouseDown( object sender, DataGridViewCellMouseEventArgs e )
		{
			// Failures in this handler are only logged, with no popup.
			try
			{
				// Negative indices are header cells, which have no bound row.
				if(e.ColumnIndex < 0 || e.RowIndex < 0) return;

				//右クリックで選択されたRowに設定情報更する必要がある
				if(e.Button == MouseButtons.Right)
				{
					// Right-clicking moves the binding position to the clicked row, so the context
					// menu's delete acts on that row rather than the previous selection.
					this.deviceManagementDataBindingSource.Position = e.RowIndex;
				}
			}
			catch (Exception ex)
			{
				Logger.Error("サイドバー下部ラベルのマウスエンターで例外発生", ex);
			}
		}

		/// <summary>
		/// サイドバーのDataGridViewの右クリックイベント
		/// (右クリックメニューは2byteカーソル以外の行も押下で表示したいのでイベントをフックする必要あり)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void sideBarDataGridView_CellContextMenuStripNeeded(object sender, DataGridViewCellContextMenuStripNeededEventArgs e)
		{
			try
			{
				// The menu is only offered over data cells, not over headers or empty space.
				if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
				{
					//ユーザにコンテキストメニューを提示しても良いかのチェックが必要。
					//このチェックがないとユーザが右クリックするたびにコンテキストメニューを生成しているため重くなる(2013/08/23)
					e.ContextMenuStrip = this.sideBarContextMenuStrip;
				}
			}
			catch (Exception ex)
			{
				Logger.Error("サイドバー下部ラベルのマウスエンターで例外発生", ex);
			}
		}

		/// <summary>
		/// サイドバーのDataGridViewの描画イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void sideBarDataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			// Every cell goes through this handler, including cells in the hidden columns, and the
			// base painter never draws their content.
			try
			{
				//デフォルトで描画する箇所の制御
				DataGridViewPaintParts dataGridViewPaintParts = e.PaintParts
					& ~DataGridViewPaintParts.ContentForeground
					& ~DataGridViewPaintParts.Focus;
				// Clearing the two flags keeps the background, border and selection painting from
				// the grid but drops the default content and the focus rectangle. The custom icon
				// and text drawn below therefore do not overlap any default rendering.
				e.Paint(e.ClipBounds, dataGridViewPaintParts);

				// The row index maps straight into the binding source, because the grid's
				// DataSource is this BindingSource and the rows follow its order.
				DeviceManagementData deviceData = this.deviceManagementDataBindingSource[e.RowIndex] as DeviceManagementData;
				
				// The row index is checked as well as the column, because header cells also reach
				// this handler.
				if( iconColumn.Index == e.ColumnIndex && e.RowIndex >= 0 )
				{
					//アイコン列
					this.PaintIconColumn(deviceData, e);
				}
				
				if( deviceInfoColumn.Index == e.ColumnIndex && e.RowIndex >= 0 )
				{
					//機器情報列
					this.PaintDeviceInfoColumn(deviceData, e);
				}

				// Handled is set even for cells that got no custom drawing, so the grid never
				// repaints any cell with its default content.
				e.Handled = true;
			}
			catch (Exception ex)
			{
				Logger.Error("サイドバーデータグリッドビューの描画処理で例外発生", ex);
			}
		}

		/// <summary>
		/// Draws the icon cell for one device. It picks the static icon or the current animation
		/// frame, fades it when the device is not authenticated, and centers it in the cell without
		/// scaling.
		/// </summary>
		private void PaintIconColumn(DeviceManagementData deviceData, DataGridViewCellPaintingEventArgs e)
		{
			// アイコン表示位置の取得
			//機器のアイコンを描画
			Image iconImage = deviceData.HasImportData ? animationIconImageList[this.animationIconImageIndex] : Properties.Resources.icon_dnx100;

			// The attributes stay empty for authenticated devices, so passing them to DrawImage
			// leaves the image unchanged. They are disposed at the end on both paths.
			ImageAttributes imageAttributes = new ImageAttributes();

			if (deviceData.Authenticated == false)
			{
				// Identity color matrix except for a 0.5 alpha scale. The icon of an
				// unauthenticated device is drawn half transparent, and its colors are left
				// unchanged.
				float[][] matrixItems = {
					new float[] {1f, 0.0f,  0.0f,  0f, 0f},
					new float[] {0.0f,  1f, 0.0f,  0f, 0f},
					new float[] {0.0f,  0.0f,  1f, 0f, 0f},
					new float[] {0.0f,  0.0f,  0.0f, 0.5f, 0f},
					new float[] {0.0f,  0.0f,  0.0f,  0f, 1f}
				};
				imageAttributes.SetColorMatrix(new ColorMatrix(matrixItems));
			}

			// When the chosen image is null nothing is drawn, but the attributes are still
			// disposed below.
			if (iconImage != null)
			{
				// Centers the icon in the cell. For example, a 30-pixel-wide cell and a 24-pixel
				// image give x = CellBounds.X + 3. Integer division drops an odd remainder pixel.
				int x = e.CellBounds.X + (e.CellBounds.Width - iconImage.Width) / 2;
				// Vertical centering works the same way as horizontal. With the 40-pixel row
				// template height and a 20-pixel-high image, y = CellBounds.Y + 10.
				int y = e.CellBounds.Y + (e.CellBounds.Height - iconImage.Height) / 2;
				Rectangle rectangle = new Rectangle(x, y, iconImage.Width, iconImage.Height);
				// The source rectangle is the whole image in pixels and the destination has the
				// same size, so nothing is scaled. This overload is used because it is one that
				// accepts ImageAttributes.
				e.Graphics.DrawImage(iconImage, rectangle, 0, 0, iconImage.Width, iconImage.Height, GraphicsUnit.Pixel, imageAttributes);
			}
			imageAttributes.Dispose();
		}

		/// <summary>
		/// サイドバー下部のパネルの描画イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void sideBarPanel_Paint(object sender, PaintEventArgs e)
		{
			// Failures are logged only, so a failed paint just leaves the shadow undrawn.
			try
			{
				// The same handler is also attached to the grid's Paint, so the shadow is drawn by
				// whichever control sender is. The coordinates still come from sideBarPanel's
				// size.
				int x = sideBarPanel.ClientSize.Width, top = 0, bottom = sideBarPanel.ClientSize.Height;
				int alpha = 0xFF;

				// Draws a shadow along the right edge, one vertical line per pixel moving left,
				// with alpha cut to 70% (truncated) each step. From 0xFF the sequence is 255, 178,
				// 124, 86, 60, 42, 29, 20; the next value, 14, fails the > 16 test, so eight lines
				// are drawn. The first line sits at x = ClientSize.Width, one pixel past the last
				// client column.
				while (alpha > 16)
				{
					// Each of the eight lines gets its own pen, which the using block disposes
					// before the next, dimmer pen is created.
					using (Pen pen = new Pen(Color.FromArgb(alpha, Color.Black)))
					{
						e.Graphics.DrawLine(pen, new Point(x, top), new Point(x, bottom));
					}
					alpha = (int)(alpha * 0.7);
					x--;
				}
			}
			catch (Exception ex)
			{
				Logger.Error("サイドバーパネルの描画処理で例外発生", ex);
			}
		}

		/// <summary>
		/// サイドバー下部のパネルの描画イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void sideBarBottomPanel_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				// Clear fills the whole client area with the same dark color as the designer
				// BackColor before the two border lines are drawn on top.
				e.Graphics.Clear(this.SideBarBottomPanelBackgroundColor);

				// The outer line at y = 0 and the inner line at y = 1 together form a two-pixel
				// top edge that runs across the full panel width.
				e.Graphics.DrawLine(this.SideBarBottomPanelOuterBorderPen, 0, 0, this.sideBarBottomPanel.ClientSize.Width, 0);	//外部境界線
				e.Graphics.DrawLine(this.SideBarBottomPanelInnerBorderPen, 0, 1, this.sideBarBottomPanel.ClientSize.Width, 1); //内部境界線
			}
			catch (Exception ex)
			{
				Logger.Error("サイドバー下部パネルの描画処理で例外発生", ex);
			}
		}

		/// <summary>
		/// サイドバーの機器情報列の描画を行う処理
		/// </summary>
		/// <param name="deviceData"></param>
		/// <param name="e"></param>
		private void PaintDeviceInfoColumn(DeviceManagementData deviceData, DataGridViewCellPaintingEventArgs e)
		{
			// This has to run before the cached heights are used below. On the first device info
			// cell it creates both fonts and measures both heights.
			this.InitializeDeviceColumnResource(e);

			//機器情報列にて描画テキストを作成
			string connectionState;
			// Connected rows show the live address reported for the connection, and disconnected
			// rows show the static IP stored with the registration.
			if (deviceData.Connected)
			{
				//使用中接続の場合は、IPアドレスを設定するが、
				//IPアドレス未設定の場合はUSB接続であることを想定しUSB文字列をセットする(事前報告で不具合を抱えていたため:2013/08/15)
				bool ipAddressEmpty = string.IsNullOrEmpty(deviceData.IpAddress);
				// A connected device with no IP address is shown with the USB label instead of an
				// address.
				connectionState = ipAddressEmpty ? "USB接続" : deviceData.IpAddress;
			}
			else
			{
				//未使用中の場合は、保存済みの固定IPアドレスを設定する
				connectionState = deviceData.StaticIp;
			}

			//機器名を描画
			int baseX = e.CellBounds.X + 3;
			int baseY = e.CellBounds.Y + 4;
			// The device name is drawn 4 pixels below the cell top and 3 pixels in from the left,
			// clipped to the height of a single measured line.
			Rectangle rect = new Rectangle(baseX, baseY, e.CellBounds.Width, this.DeviceNameStringHeight);

			// With NoWrap and EllipsisCharacter trimming, a long device name stays on one line and
			// is cut with an ellipsis at the rectangle's width.
			e.Graphics.DrawString(deviceData.DeviceName, this.DeviceNameFont, this.DeviceNameBrush, rect, this.DeviceInfoColumnStringFormat);

			//機器の接続状態を描画
			baseY = e.CellBounds.Y + (e.CellBounds.Height - (this.ConnectionStateStringHeight + 1));
			// The second line is placed against the bottom of the cell with one spare pixel.
			// Example: in a 40-pixel row with a measured height of 15, baseY = CellBounds.Y + 40 -
			// 16 = CellBounds.Y + 24.
			rect = new Rectangle(baseX, baseY, e.CellBounds.Width, this.ConnectionStateStringHeight);
			
			e.Graphics.DrawString(connectionState, this.ConnectionStateFont, this.ConnectionStateBrush, rect, this.DeviceInfoColumnStringFormat);
		}

		/// <summary>
		/// デバイスのカラム描画関連のリソースを初期化する
		/// </summary>
		/// <param name="e"></param>
		private void InitializeDeviceColumnResource(DataGridViewCellPaintingEventArgs e)
		{
			// The cell style font supplies only the family, so the fixed point sizes apply even if
			// the grid's font size changes.
			if (this.DeviceNameFont == null)
			{
				// Fonts are created lazily from the cell style's family, because the family is
				// only known during painting. The sizes are 10 points for the name and 8 points
				// for the state.
				this.DeviceNameFont = new Font(e.CellStyle.Font.FontFamily, 10);
			}

			if (this.ConnectionStateFont == null)
			{
				this.ConnectionStateFont = new Font(e.CellStyle.Font.FontFamily, 8);
			}

			// -1 means not measured yet. The height is measured once from the glyph "I" and
			// rounded up, then reused for every later cell. If the font or DPI changes, these
			// caches are not refreshed.
			if (this.DeviceNameStringHeight < 0)
			{
				// 文字列高さを算出
				SizeF size = e.Graphics.MeasureString("I", this.DeviceNameFont, e.CellBounds.Width, this.DeviceInfoColumnStringFormat);
				// Rounding up means the text rectangle is never shorter than the measured line.
				// For example, a measured 14.2 becomes 15.
				this.DeviceNameStringHeight = (int)Math.Ceiling(size.Height);
			}

			if (this.ConnectionStateStringHeight < 0)
			{
				// 文字列高さを算出
				SizeF size = e.Graphics.MeasureString("I", this.ConnectionStateFont, e.CellBounds.Width, this.DeviceInfoColumnStringFormat);
				this.ConnectionStateStringHeight = (int)Math.Ceiling(size.Height);
			}
		}

		/// <summary>
		/// Shared state: this tick handler advances the index and PaintIconColumn reads it. It
		/// stays between 0 and animationIconImageList.Count - 1, which is 0 to 5 with the six
		/// frames listed above.
		/// </summary>
		private int animationIconImageIndex = 0;
		/// <summary>
		/// The cells are invalidated before the index moves. The paint they trigger is processed
		/// later by the message loop, so it draws the frame after the increment.
		/// </summary>
		private void animationIconTimer_Tick( object sender, EventArgs e )
		{
			try
			{
				// Only icon cells of rows with pending import data are repainted. Other rows stay
				// static between ticks.
				for (int rowIndex = 0; rowIndex < sideBarDataGridView.RowCount; rowIndex++)
				{
					DataGridViewRow row = sideBarDataGridView.Rows[ rowIndex ];

					// DataBoundItem is checked for null, so a row without a bound
					// DeviceManagementData is skipped instead of throwing.
					DeviceManagementData deviceData = row.DataBoundItem as DeviceManagementData;

					if( deviceData != null && deviceData.HasImportData )
					{
						sideBarDataGridView.InvalidateCell( this.iconColumn.Index, rowIndex );
					}
				}

				// Cycles the frame index through 0 to Count-1. With six frames and a 200 ms timer
				// interval, one loop lasts 1.2 seconds. The index is also reset to 0 in
				// ReloadSideBar.
				if (this.animationIconImageIndex < this.animationIconImageList.Count - 1)
				{
					++this.animationIconImageIndex;
				}
				else
				{
					this.animationIconImageIndex = 0;
				}
			}
			catch (Exception ex)
			{
				Logger.Error("アニメーションのタイマーイベントで例外発生", ex);
				// Unlike the paint handlers, this one shows failures to the user in a popup as
				// well as logging them.
				MessagePopup.ErrorRaiseException(this, ex);
			}

		}

		/// <summary>
		/// サイドバーの選択行が変更されたイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void deviceManagementDataBindingSource_CurrentChanged(object sender, EventArgs e)
		{
			try
			{
				// Current is null when the bound list is empty, for example when no Caracal device
				// is connected or registered with a static IP.
				DeviceManagementData selectedData = this.deviceManagementDataBindingSource.Current as DeviceManagementData;

                //コンテキスト対象を取得できない場合はメインコンテキストを全て操作不能にする。
                if (selectedData == null)
                {
                    // basePanel sits inside mainPanel, so hiding mainPanel also hides the button
                    // and link labels. Their own Visible flags are still reset for when the panel
                    // is shown again.
                    this.mainPanel.Visible = false;

                    this.deleteDeviceDataToolStripMenuItem.Enabled = false;
                    this.dataReceiveToolStripMenuItem.Enabled = false;
                    this.networkToolStripMenuItem.Enabled = false;
                    this.propertyToolStripMenuItem.Enabled = false;
                    
                    this.dataReceiveButton.Visible = false;
                    this.commonSettingsLabel.Visible = false;
                    this.networkLinkLabel.Visible = false;
                    this.propertyLinkLabel.Visible = false;
                }
				else
                {
                    // The remaining states work like this. Not connected: "アクセス" enabled, network
                    // and property off. Connected but not authenticated: "アクセス" enabled, property
                    // on, network off. Connected and authenticated: "データ受信", with network and
                    // property on.
                    this.mainPanel.Visible = true;

                    // Deletion is allowed for any selected row, whatever its connection or
                    // authentication state.
                    this.deleteDeviceDataToolStripMenuItem.Enabled = true;
                    this.dataReceiveButton.Visible = true;
                    this.commonSettingsLabel.Visible = true;
                    this.networkLinkLabel.Visible = true;
                    this.propertyLinkLabel.Visible = true;

					//データ受信の制御
                    //未接続状態なら接続を行わせる
                    if (selectedData.Connected == false)
                    {
                        this.dataReceiveButton.Text = "アクセス";
                        this.dataReceiveButton.Enabled = true;
                        this.dataReceiveToolStripMenuItem.Enabled = true;

                        this.networkLinkLabel.Enabled = false;
                        this.networkToolStripMenuItem.Enabled = false;

                        this.propertyLinkLabel.Enabled = false;
                        this.propertyToolStripMenuItem.Enabled = false;
					}
                    else if (!selectedData.Authenticated)
                    {
                        this.dataReceiveButton.Text = "アクセス";
                        this.dataReceiveButton.Enabled = true;
                        this.dataReceiveToolStripMenuItem.Enabled = true;

                        this.networkLinkLabel.Enabled = false;
                        this.networkToolStripMenuItem.Enabled = false;

                        this.propertyLinkLabel.Enabled = true;
                        this.propertyToolStripMenuItem.Enabled = true;
					}
					//接続状態で認証済みの場合はデータを受信させる制御・処理
					else
					{
						this.dataReceiveButton.Text = "データ受信";

                        // Connected and authenticated: receiving is enabled only when the device
                        // has import data.
                        if (selectedData.HasImportData)
                        {
                            this.dataReceiveButton.Enabled = true;
                            this.dataReceiveToolStripMenuItem.Enabled = true;
                        }
                        else
                        {
                            this.dataReceiveButton.Enabled = false;
                            this.dataReceiveToolStripMenuItem.Enabled = false;
                        }

                        this.networkLinkLabel.Enabled = true;
                        this.networkToolStripMenuItem.Enabled = true;

                        this.propertyLinkLabel.Enabled = true;
                        this.propertyToolStripMenuItem.Enabled = true;
                    }
				}
			}
			catch (Exception ex)
			{
				Logger.Error("サイドバーデータグリッドビューの行状態変更時イベントで例外発生", ex);
				// In this handler failures go to ExceptionHandler.OnException and not to the
				// MessagePopup used by most other handlers.
				ExceptionHandler.OnException(this, ex);
			}
		}
		#endregion プロパティ:サイドバー

		#region プロパティ:サイドバー下部
		/// <summary>
		/// ネットワーク上の機器を検索 文字クリック処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void searchNetworkLabel_Click(object sender, EventArgs e)
		{
			try
			{
				// The label, the image button and the menu item all lead to the same
				// AddDeviceByNetworkSearch.
				this.AddDeviceByNetworkSearch();
			}
			catch (Exception ex)
			{
				Logger.Error("ネットワーク機器の検索ラベルクリックで例外発生", ex);
				MessagePopup.ErrorRaiseException(this, ex);
			}
		}

		/// <summary>
		/// ネットワーク上の機器を検索 画像クリック処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void searchNetworkButton_Click(object sender, EventArgs e)
		{
			try
			{
				this.AddDeviceByNetworkSearch();
			}
			catch (Exception ex)
			{
				Logger.Error("ネットワーク機器の検索ボタンクリックで例外発生", ex);
				ExceptionHandler.OnException(this, ex);
			}
		}

		/// <summary>
		/// メインメニュー>ネットワーク上の機器を検索
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void searchNetworkToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				this.AddDeviceByNetworkSearch();
			}
			catch (Exception ex)
			{
				Logger.Error("メニューバーのネットワーク上の機器を検索ボタン押下処理で例外発生", ex);
				MessagePopup.ErrorRaiseException(this, ex);
			}
		}

		/// <summary>
		/// ネットワーク上の機器を検索し追加する処理
		/// </summary>
		private void AddDeviceByNetworkSearch()
		{
			// The using block disposes the dialog after ShowDialog returns, whatever its result.
			using (AddToNetworkDeviceAutoPopup popup = new AddToNetworkDeviceAutoPopup())
			{
				// The list is reloaded only when the search dialog returns OK.
				if (popup.ShowDialog() == DialogResult.OK)
				{
					this.ReloadSideBar();
				}
			}
		}
		#endregion プロパティ:サイドバー下部

		#region プロパティ:右クリックメニュー
		/// <summary>
		/// 右クリックメニューの機器の削除をクリック時の処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void deleteDeviceToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				this.DeleteDeviceData();
			}
			catch (Exception ex)
			{
				Logger.Error("右クリックメニューの機器の削除ボタンで例外発生", ex);
				ExceptionHandler.OnException(this, ex);
			}
		}

		/// <summary>
		/// 機器を削除するボタンをクリック時の処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void deleteDeviceDataToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				this.DeleteDeviceData();
			}
			catch (Exception ex)
			{
				Logger.Error("メニューバーの機器の削除ボタンで例外発生", ex);
				ExceptionHandler.OnException(this, ex);
			}
		}

		/// <summary>
		/// 選択中の機器を削除する処理
		/// </summary>
		private void DeleteDeviceData()
		{
			// Right-clicking has already moved Current to the clicked row, so the context menu's
			// delete removes that row's device.
			DeviceManagementData selectedData = this.deviceManagementDataBindingSource.Current as DeviceManagementData;

			if (selectedData == null)
			{
				return;
			}

			// The record is deleted before the disconnect request, so the reload that follows no
			// longer lists the device as registered.
			SystemDatabaseModel.Instance.DeleteDeviceData(selectedData);

			//接続中なら切断を要求する
			if (selectedData.Connected)
			{
				// Only devices shown as connected get a disconnect request, which is addressed by
				// serial number. A registered-only row is just removed from the database.
				BriterelIpcClient.DeviceDisconnectRequest(selectedData.SerialNumber);
			}

			// The reload rebuilds the list from the IPC client and the database, so the deleted
			// row disappears and CurrentChanged updates the controls for the new current row.
			this.ReloadSideBar();
		}
		#endregion プロパティ:右クリックメニュー

		#region プロパティ:画面中央部

		#region データ受信ボタン・メニュー押下時の処理
		/// <summary>
		/// データ受信ボタン押下
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dataReceiveButton_Click(object sender, EventArgs e)
		{
			try
			{
				// The button and the menu item share ReceiveCaracalData, and differ only in how
				// they report errors.
				this.ReceiveCaracalData();
			}
			catch (Exception ex)
			{
				Logger.Error("データ受信ボタンクリックで例外発生", ex);
				ExceptionHandler.OnException(this, ex);
			}
		}

		/// <summary>
		/// データ受信メニュー押下
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dataReceiveToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				this.ReceiveCaracalData();
			}
			catch (Exception ex)
			{
				Logger.Error("メニューバーのデータ受信ボタンで例外発生", ex);
				MessagePopup.ErrorRaiseException(this, ex);
			}
		}

		/// <summary>
		/// 状態に合わせて認証ポップアップかデータ受信ポップアップを表示する処理
		/// </summary>
		private void ReceiveCaracalData()
		{
			// 現在選択している機器情報を取得する
			DeviceManagementData selectedData = this.deviceManagementDataBindingSource.Current as DeviceManagementData;

			if (selectedData == null)
			{
				return;
			}

			//未接続なら接続を試み自動認証までパス
			if (!selectedData.Connected)
			{
				// Whatever ConnectToCaracal returns, the method goes on to the reload below, which
				// shows the device's new state.
				this.ConnectToCaracal(selectedData);
			}
			else
			{
				// The controller gets this form as its owner, and one controller serves either the
				// authentication branch or the image branch.
				CaracalDeviceController controller = new CaracalDeviceController(this);

				//接続されており未認証なら認証ポップアップ(パスワード入力)に遷移
				if (!selectedData.Authenticated)
				{
					controller.AuthPassword(selectedData, false);
				}
				//認証済みならデータ受信ポップアップに遷移
				else
				{
					controller.GetScannedImage(selectedData);
				}
			}

			//サイドバーの要素を最新に更新する
			this.ReloadSideBar();
		}

		/// <summary>
		/// NY-CARACALに接続
		/// </summary>
		private ProcessResult ConnectToCaracal(DeviceManagementData selectedData)
		{
			// 接続
			CC02ConnectResponseTelegram result = BriterelIpcClient.ConnectDeviceManually(selectedData.StaticIp, selectedData.StaticPortNumber, true);

			// Null means no response from the connection request. A non-zero ResponseCode is a
			// device-side error, reported together with the command number.
			if (result == null)
			{
				// タイムアウトなどによりコネクション接続失敗の場合
				MessagePopup.WarnConnectFailed(this, selectedData.StaticIp);
				// A failed connection shows a warning that names the static IP that was tried.
				return ProcessResult.Fail;
			}

			// エラーコードチェック
			if (result.ResponseCode != CaracalIFConstants.ResponseCodeSuccess)
			{
				MessagePopup.ErrorCaracalReturnCode(this, result.ResponseCode, result.CommandNumber);
				return ProcessResult.Fail;
			}
			// Success only means the device accepted the connect request. Authentication is left
			// to the later flow through ReceiveCaracalData.
			return ProcessResult.Success;
		}

		#endregion

		#region 共通設定リンクラベルクリック時の処理
		/// <summary>
		/// 共通設定リンクラベルクリック時の処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void commonSettingsLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// Only left clicks open settings from the link labels. The menu items have no such
				// check.
				if (e.Button == MouseButtons.Left)
				{
					// A non-left click on the link label does nothing and raises no error.
					this.ShowCaracalCommonSettings();
				}
			}
			catch (Exception ex)
			{
				Logger.Error("DNX100　共通設定ラベルクリックで例外発生", ex);
				MessagePopup.ErrorRaiseException(this, ex);
			}
		}

		/// <summary>
		/// 共通設定メニュー押下
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void commonSettingsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				this.ShowCaracalCommonSettings();
			}
			catch (Exception ex)
			{
				Logger.Error("メニューバーのDNX100　共通設定ボタンで例外発生", ex);
				MessagePopup.ErrorRaiseException(this, ex);
			}
		}

		/// <summary>
		/// 共通設定のポップアップを表示する処理
		/// </summary>
		private void ShowCaracalCommonSettings()
		{
			// Common settings do not depend on a selected device. The popup is created without
			// device data, and CurrentChanged never disables this menu item.
			using (CaracalCommonSettingsPopup popup = new CaracalCommonSettingsPopup())
			{
				popup.ShowDialog();
			}
		}
		#endregion

		#region ネットワーク設定リンクラベルクリック時の処理
		/// <summary>
		/// ネットワーク設定リンクラベルクリック時の処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void networkLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				if (e.Button == MouseButtons.Left)
				{
					this.ShowCaracalNetworkSettings();
				}
			}
			catch (Exception ex)
			{
				Logger.Error("ネットワーク設定ラベルクリックで例外発生", ex);
				MessagePopup.ErrorRaiseException(this, ex);
			}
		}

		/// <summary>
		/// ネットワーク設定メニュー押下
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void networkToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				this.ShowCaracalNetworkSettings();
			}
			catch (Exception ex)
			{
				Logger.Error("メニューバーのネットワーク設定ボタンで例外発生", ex);
				MessagePopup.ErrorRaiseException(this, ex);
			}
		}

		/// <summary>
		/// ネットワーク設定のポップアップを表示する処理
		/// </summary>
		private void ShowCaracalNetworkSettings()
		{
			// 現在選択している機器情報を取得する
			DeviceManagementData selectedData = this.deviceManagementDataBindingSource.Current as DeviceManagementData;

			if (selectedData == null)
			{
				return;
			}
			
			//最新データを取得
			selectedData = BriterelIpcClient.GetDeviceData(selectedData.SerialNumber);

			// The bound row may be out of date, so the latest state from the IPC client is used.
			// Network settings need both a connection and authentication, matching the enablement
			// set in CurrentChanged.
			if (selectedData == null || selectedData.Connected == false || selectedData.Authenticated == false)
			{
				//パスワード認証ポップアップなどで最中に切断がされていた場合は、
				//切断されたメッセージを表示しメイン画面をリロードする
				MessagePopup.WarnCaracalDisconnected(this);
				// The reload after the warning brings the sidebar and the control states up to
				// date with the disconnected device.
				this.ReloadSideBar();
				return;
			}

			CaracalDeviceController controller = new CaracalDeviceController(this);
			// The controller edits the freshly read device data, not the possibly stale bound
			// object.
			controller.EditNetworkSettings(selectedData);
		}

		#endregion

		#region プロパティリンクラベルクリック時の処理
		/// <summary>
		/// プロパティリンクラベルクリック時の処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void propertyLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				if (e.Button == MouseButtons.Left)
				{
					this.ShowCaracalProperty();
				}
			}
			catch (Exception ex)
			{
				Logger.Error("プロパティラベルクリックで例外発生", ex);
				MessagePopup.ErrorRaiseException(this, ex);
			}
		}

		/// <summary>
		/// プロパティメニュー押下
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void propertyToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				this.ShowCaracalProperty();
			}
			catch (Exception ex)
			{
				Logger.Error("プロパティメニュークリックで例外発生", ex);
				MessagePopup.ErrorRaiseException(this, ex);
			}
		}

		/// <summary>
		/// プロパティのポップアップを表示する処理
		/// </summary>
		private void ShowCaracalProperty()
		{
			// 現在選択している機器の情報を取得
			DeviceManagementData selectedData = this.deviceManagementDataBindingSource.Current as DeviceManagementData;

			if (selectedData == null)
			{
				return;
			}

			//最新データを取得
			selectedData = BriterelIpcClient.GetDeviceData(selectedData.SerialNumber);

			// Properties need a connection but not authentication, which matches the enablement
			// rules in CurrentChanged.
			if (selectedData == null || selectedData.Connected == false)
			{
				//パスワード認証ポップアップなどで最中に切断がされていた場合は、
				//切断されたメッセージを表示しメイン画面をリロードする
				MessagePopup.WarnCaracalDisconnected(this);
				this.ReloadSideBar();

				return;
			}

			// プロパティ表示
			using (CaracalPropertyPopup popup = new CaracalPropertyPopup(selectedData))
			{
				// The property popup gets the freshly read device data, and the using block
				// disposes it once it closes.
				popup.ShowDialog();
			}

			// プロパティ内の機器名変更をサイドバーに反映するため再読み込みする
			this.ReloadSideBar();
		}
		#endregion
		#endregion

		#region プロパティ:ヘルプ
		/// <summary>
		/// バージョン情報メニュー押下
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void aboutApplicationToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
                // The about box runs synchronously on the UI thread, unlike the automatic update
                // check that ReloadSideBar starts on its own thread.
                ApplicationController controller = new ApplicationController(this);
                controller.AboutApplication();
			}
			catch (Exception ex)
			{
				Logger.Error("メニューバーのバージョン情報ボタンで例外発生", ex);
				MessagePopup.ErrorRaiseException(this, ex);
			}
		}

		/// <summary>
		/// アップデートの確認メニュー押下
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void confirmSoftwareUpdateToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
                ApplicationController controller = new ApplicationController(this);
                // Manual mode here, against Auto from ReloadSideBar. This path does not touch
                // versionCheckList, so it runs every time the item is chosen.
                controller.ConfirmSoftwareUpdate(VersionCheckMode.Manual);
			}
			catch (Exception ex)
			{
				Logger.Error("メニューバーのアップデートの確認ボタンで例外発生", ex);
				MessagePopup.ErrorRaiseException(this, ex);
			}
		}
		#endregion

		#region 汎用リンクラベル処理

		/// <summary>
		/// リンクラベルマウスエンター時
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void linkLabel_MouseEnter(object sender, EventArgs e)
		{
			try
			{
				LinkLabel linkLabel = sender as LinkLabel;
				// Invalidate makes linkLabel_Paint run again, so it re-tests whether the pointer
				// is inside and redraws the hover background.
				linkLabel.Invalidate();
			}
			catch (Exception ex)
			{
				Logger.Error("例外発生", ex);
			}
		}

		/// <summary>
		/// リンクラベルマウスリーブ時
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void linkLabel_MouseLeave(object sender, EventArgs e)
		{
			try
			{
				LinkLabel linkLabel = sender as LinkLabel;
				linkLabel.Invalidate();
			}
			catch (Exception ex)
			{
				Logger.Error("例外発生", ex);
			}
		}

		/// <summary>
		/// リンクラベル描画処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void linkLabel_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				LinkLabel linkLabel = sender as LinkLabel;

				// コントロールの座標系へ変換
				Point point = Control.MousePosition;
				// Control.MousePosition is in screen coordinates, so it is converted to client
				// coordinates before being compared with ClientRectangle.
				point = linkLabel.PointToClient(point);

				bool inControl = false;

				if (linkLabel.ClientRectangle.Contains(point))
				{
					inControl = true;
				}

				// A disabled label skips the background drawing and only gets its text drawn.
				if (linkLabel.Enabled)
				{
					// Both background images are stretched to the label's client rectangle by
					// GraphicsUtil.DrawBackgroundImage.
					if (inControl)
					{
						// The pressed image is shown only while the left button is down over the
						// label. The mouse-enter and mouse-leave handlers invalidate the label so
						// this state is redrawn.
						if ((Control.MouseButtons & MouseButtons.Left) == MouseButtons.Left)
						{
							//ボタン押下時の画像を描画
							GraphicsUtil.DrawBackgroundImage(e.Graphics, Properties.Resources.bt_menu_pressed, linkLabel.ClientRectangle);
						}
						else
						{
							//マウスフォーカス時の動作
							GraphicsUtil.DrawBackgroundImage(e.Graphics, Properties.Resources.bt_menu_focused, linkLabel.ClientRectangle);
						}
					}
					else
					{
						//マウスフォーカスが外れた状態
						e.Graphics.Clear(linkLabel.BackColor);
					}
				}

				// 文字列を描画
				Rectangle rect = linkLabel.ClientRectangle;
				//linkLabel.TextAlignで描画できないようなので座標を調整する
				rect.Y = rect.Y + 1;
				// TextRenderer draws with ForeColor and not LinkColor, so the text color stays the
				// same across hover and press states. The label's TextAlign is not used, only
				// vertical centering.
				TextRenderer.DrawText(e.Graphics, linkLabel.Text, linkLabel.Font, rect, linkLabel.ForeColor, TextFormatFlags.VerticalCenter);
			}
			catch (Exception ex)
			{
				Logger.Error("例外発生", ex);
			}
		}

		/// <summary>
		/// サイドバー下部ラベルのMouseEnter処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void sideBarBottomLabel_MouseEnter(object sender, EventArgs e)
		{
			try
			{
				Label label = sender as Label;

				if (label != null)
				{
					// Hovering turns the bottom label's text white. The leave handler restores
					// 0xC0C0C0, the same value as the designer's Silver.
					label.ForeColor = Color.White;
				}
			}
			catch (Exception ex)
			{
				Logger.Error("サイドバー下部ラベルのマウスエンターで例外発生", ex);
			}
		}

		/// <summary>
		/// サイドバー下部ラベルのMouseLeave処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void sideBarBottomLabel_MouseLeave(object sender, EventArgs e)
		{
			try
			{
				Label label = sender as Label;

				if (label != null)
				{
					label.ForeColor = Color.FromArgb(0xC0, 0xC0, 0xC0);
				}
			}
			catch (Exception ex)
			{
				Logger.Error("サイドバー下部ラベルのマウスエンターで例外発生", ex);
			}
		}
		#endregion
		#endregion イベント:フォーム

		#region ヘルプ
		/// <summary>
		/// ヘルプ表示
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void showHelpToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				this.ShowHelp();
			}
			catch (Exception ex)
			{
				Logger.Error("メニューバーのヘルプの表示ボタンで例外発生", ex);
				MessagePopup.ErrorRaiseException(this, ex);
			}
		}



		/// <summary>
		/// ヘルプを表示
		/// </summary>
		public void ShowHelp(string fragment = null)
		{
			// One popup instance is reused for the life of the form. The fragment is set before
			// showing it, and Activate brings an already open popup to the front.
			try
			{
				//ポップアップを一度だけ生成し、以降は使いまわす
				helpPopup.Fragment = fragment;
				// Show, then Visible, then Activate, so a popup that was hidden or already open is
				// shown and brought to the front.
				helpPopup.Show();
				helpPopup.Visible = true;
				helpPopup.Activate();
			}
			catch (Exception ex)
			{
				MessagePopup.ErrorRaiseException(this, ex);
			}
		}
		#endregion

		private void shotDocsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				string fileName;
				// The file name is returned through the out parameter and is only used when the
				// dialog returns OK.
				var res = SelectTransferSdnFilePopup.ShowDialog(this, out fileName);
				if (res != DialogResult.OK)
				{
					return;
				}

				var controller = new TransferShotDocsController(this);
				
				// The completion popup is shown without an owner window.
				if (controller.Execute(fileName) == ProcessResult.Success)
				{
					// A success message is shown only when the transfer reports Success. Other
					// results are left for the controller to report.
					MessagePopup.InfoCompleteTransfer(null);
				}
			}
			catch(Exception ex)
			{
				Logger.Error("メニューバーのデータ転送 -> ShotDocsで例外発生", ex);
				// Failures go to ExceptionHandler.OnException after being logged.
				ExceptionHandler.OnException(this, ex);
			}
		}

		private void MainForm_DragEnter(object sender, DragEventArgs e)
		{
			try
			{
				// The drag image is tied to the desktop window and placed using the cursor's
				// screen coordinates, so it can be drawn anywhere on screen.
				IntPtr desktopWindow = User32.GetDesktopWindow();
				//ドラッグ中の画像を表示する
				ComCtl32.ImageList_DragEnter(desktopWindow, Cursor.Position.X, Cursor.Position.Y);
			}
			catch (Exception ex)
			{
				MessagePopup.ErrorRaiseException(this, ex);
			}
		}

		private void MainForm_DragDrop(object sender, DragEventArgs e)
		{
			try
			{
				// CanFocus is false while the form is disabled or hidden. Together with
				// IsDisplayModal, this refuses drops whenever a dialog is open.
				if (!base.CanFocus || IsDisplayModal())
				{
					//モーダル表示中などはドロップを受け付けない
					e.Effect = DragDropEffects.None;
					return;
				}

				// The drag image is hidden before the transfer starts, so it does not stay on
				// screen during any dialogs the transfer shows.
				IntPtr desktopWindow = User32.GetDesktopWindow();
				//ドラッグ中の画像の非表示
				ComCtl32.ImageList_DragLeave(desktopWindow);

				//ファイルがドラッグされたかの確認
				if (e.Data.GetDataPresent(DataFormats.FileDrop))
				{
					// doDrop is true here, so OnHandleFileDrop runs the transfer instead of only
					// setting the effect.
					OnHandleFileDrop(e, true);
					return;
				}
			}
			catch (Exception ex)
			{
				MessagePopup.ErrorRaiseException(this, ex);
			}
		}

		private void MainForm_DragOver(object sender, DragEventArgs e)
		{
			try
			{
				// While any open form is modal, or this form cannot take focus, drops are refused
				// in both DragOver and DragDrop.
				if (!base.CanFocus || IsDisplayModal())
				{
					//モーダル表示中などはドロップを受け付けない
					e.Effect = DragDropEffects.None;
					return;
				}

				//ドラッグ中の画像の移動
				ComCtl32.ImageList_DragMove(Cursor.Position.X, Cursor.Position.Y);

				//ファイルがドラッグされたかの確認
				if (e.Data.GetDataPresent(DataFormats.FileDrop))
				{
					// doDrop is false here, so OnHandleFileDrop only sets Copy or None to choose
					// the cursor.
					OnHandleFileDrop(e, false);
					return;
				}
			}
			catch (Exception ex)
			{
				MessagePopup.ErrorRaiseException(this, ex);
			}
		}

		/// <summary>
		/// Scans every open form in the application, not only the forms this one owns.
		/// </summary>
		private static bool IsDisplayModal()
		{
			// The scan includes this form itself, and a form shown with ShowDialog reports Modal
			// as true.
			foreach (Form form in System.Windows.Forms.Application.OpenForms)
			{
				if (form.Modal)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// The effect is reset to None first, so anything other than exactly one file with the .sdn
		/// extension is refused. The extension check ignores case. The method returns Success even
		/// when it refuses the drop.
		/// </summary>
		private ProcessResult OnHandleFileDrop(DragEventArgs e, bool doDrop)
		{
			e.Effect = DragDropEffects.None;

			// The FileDrop format holds the dropped paths as a string array. The as cast turns any
			// other payload into null.
			var filePathList = e.Data.GetData(DataFormats.FileDrop) as string[];

			if (filePathList == null)
			{
				return ProcessResult.Cancel;
			}

			if (filePathList.Length == 0)
			{
				return ProcessResult.Cancel;
			}

			// Example: "A.SDN" gives the extension ".SDN", which lowercases to ".sdn" and is
			// accepted. "a.sdn.txt" gives ".txt" and is refused, and two .sdn files together are
			// also refused.
			if (filePathList.Length == 1
				&& Path.GetExtension(filePathList[0]).ToLower() == ".sdn")
			{
				// During drag-over, doDrop is false and only the Copy cursor is shown. The
				// transfer itself runs only on the actual drop.
				if (doDrop)
				{
					var controller = new TransferShotDocsController(this);
					// The transfer runs synchronously inside the DragDrop event, and a completion
					// popup appears only when the controller returns Success.
					if (controller.Execute(filePathList[0]) == ProcessResult.Success)
					{
						MessagePopup.InfoCompleteTransfer(null);
					}

				}
				else
				{
					e.Effect = DragDropEffects.Copy;
				}
			}

			return ProcessResult.Success;
		}



		#region Dispose
		/// <summary>
		/// リソースの解放
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// 使用中のリソースをすべてクリーンアップする
			if (disposing && (components != null))
			{
				// components owns both timers, the binding source and the context menu, so they
				// are all disposed here.
				components.Dispose();
			}

			// The help popup is not in components, so it has to be disposed separately. The
			// reference is set to null so that it is disposed only once.
			if (disposing && helpPopup != null)
			{
				this.helpPopup.Dispose();
				this.helpPopup = null;
			}

			// The base class disposes the child controls, including the grid and the panels.
			base.Dispose(disposing);
		}
		#endregion
		
		#region 自動生成コード
		/// <summary>
		/// フォームの初期化
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.sideBarPanel = new System.Windows.Forms.Panel();
            this.sideBarScrollPanel1 = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SDataGridViewScrollPanel();
            this.sideBarDataGridView = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SDataGridView();
            this.deviceIdDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.serialNumberDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.deviceNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.passwordDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.firmwareVersionDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.checkedDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.deviceIdNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statusDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statusNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nameCardCountDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rootPathDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.registerdDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.iconImageDataGridViewImageColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.hasImportDataDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ipAddressDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.formattedIpAddressDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.authenticatedDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.connectedDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.staticIpDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.staticPortNumberDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.iconColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.deviceInfoColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.deviceManagementDataBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.sideBarBottomPanel = new System.Windows.Forms.Panel();
            this.searchNetworkButton = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SImageButton();
            this.searchNetworkLabel = new System.Windows.Forms.Label();
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.animationIconTimer = new System.Windows.Forms.Timer(this.components);
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.searchNetworkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteDeviceDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataTransferToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shotDocsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataReceiveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.commonSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.networkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.propertyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.confirmSoftwareUpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutApplicationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sideBarContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.basePanel = new System.Windows.Forms.Panel();
            this.dataReceiveButton = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton();
            this.networkLinkLabel = new System.Windows.Forms.LinkLabel();
            this.propertyLinkLabel = new System.Windows.Forms.LinkLabel();
            this.commonSettingsLabel = new System.Windows.Forms.LinkLabel();
            this.separatorLabel01 = new System.Windows.Forms.Label();
            this.separatorLabel02 = new System.Windows.Forms.Label();
            this.ClientAreaPanel.SuspendLayout();
            this.sideBarPanel.SuspendLayout();
            this.sideBarScrollPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sideBarDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceManagementDataBindingSource)).BeginInit();
            this.sideBarBottomPanel.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.sideBarContextMenuStrip.SuspendLayout();
            this.mainPanel.SuspendLayout();
            this.basePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ClientAreaPanel
            // 
            this.ClientAreaPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.ClientAreaPanel.Controls.Add(this.mainPanel);
            this.ClientAreaPanel.Controls.Add(this.sideBarPanel);
            this.ClientAreaPanel.Dock = System.Windows.Forms.DockStyle.None;
            this.ClientAreaPanel.Location = new System.Drawing.Point(3, 57);
            this.ClientAreaPanel.Size = new System.Drawing.Size(658, 381);
            // 
            // sideBarPanel
            // 
            this.sideBarPanel.Controls.Add(this.sideBarScrollPanel1);
            this.sideBarPanel.Controls.Add(this.sideBarBottomPanel);
            this.sideBarPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.sideBarPanel.Location = new System.Drawing.Point(0, 0);
            this.sideBarPanel.Name = "sideBarPanel";
            this.sideBarPanel.Size = new System.Drawing.Size(200, 381);
            this.sideBarPanel.TabIndex = 1;
            this.sideBarPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.sideBarPanel_Paint);
            // 
            // sideBarScrollPanel1
            // 
            this.sideBarScrollPanel1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.sideBarScrollPanel1.Controls.Add(this.sideBarDataGridView);
            this.sideBarScrollPanel1.DataGridView = this.sideBarDataGridView;
            this.sideBarScrollPanel1.Location = new System.Drawing.Point(0, 0);
            this.sideBarScrollPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.sideBarScrollPanel1.Name = "sideBarScrollPanel1";
            this.sideBarScrollPanel1.Size = new System.Drawing.Size(200, 317);
            this.sideBarScrollPanel1.TabIndex = 7;
            // 
            // sideBarDataGridView
            // 
            this.sideBarDataGridView.AllowUserToResizeColumns = false;
            this.sideBarDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sideBarDataGridView.AutoGenerateColumns = false;
            this.sideBarDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.sideBarDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.sideBarDataGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.sideBarDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.sideBarDataGridView.ColumnHeadersHeight = 4;
            this.sideBarDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.sideBarDataGridView.ColumnHeadersVisible = false;
            this.sideBarDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.deviceIdDataGridViewTextBoxColumn,
            this.serialNumberDataGridViewTextBoxColumn,
            this.deviceNameDataGridViewTextBoxColumn,
            this.passwordDataGridViewTextBoxColumn,
            this.firmwareVersionDataGridViewTextBoxColumn,
            this.checkedDataGridViewCheckBoxColumn,
            this.deviceIdNameDataGridViewTextBoxColumn,
            this.statusDataGridViewTextBoxColumn,
            this.statusNameDataGridViewTextBoxColumn,
            this.nameCardCountDataGridViewTextBoxColumn,
            this.rootPathDataGridViewTextBoxColumn,
            this.registerdDataGridViewCheckBoxColumn,
            this.iconImageDataGridViewImageColumn,
            this.hasImportDataDataGridViewCheckBoxColumn,
            this.ipAddressDataGridViewTextBoxColumn,
            this.formattedIpAddressDataGridViewTextBoxColumn,
            this.authenticatedDataGridViewCheckBoxColumn,
            this.connectedDataGridViewCheckBoxColumn,
            this.staticIpDataGridViewTextBoxColumn,
            this.staticPortNumberDataGridViewTextBoxColumn,
            this.iconColumn,
            this.deviceInfoColumn});
            this.sideBarDataGridView.DataSource = this.deviceManagementDataBindingSource;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(120)))), ((int)(((byte)(176)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.sideBarDataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.sideBarDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.sideBarDataGridView.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.sideBarDataGridView.IgnoreMouseDownError = true;
            this.sideBarDataGridView.IsBusy = false;
            this.sideBarDataGridView.Location = new System.Drawing.Point(0, 0);
            this.sideBarDataGridView.Name = "sideBarDataGridView";
            this.sideBarDataGridView.ReadOnly = true;
            this.sideBarDataGridView.RowHeadersWidth = 40;
            this.sideBarDataGridView.RowTemplate.Height = 40;
            this.sideBarDataGridView.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.sideBarDataGridView.ShowCellErrors = false;
            this.sideBarDataGridView.ShowEditingIcon = false;
            this.sideBarDataGridView.ShowRowErrors = false;
            this.sideBarDataGridView.Size = new System.Drawing.Size(200, 317);
            this.sideBarDataGridView.TabIndex = 3;
            this.sideBarDataGridView.CellContextMenuStripNeeded += new System.Windows.Forms.DataGridViewCellContextMenuStripNeededEventHandler(this.sideBarDataGridView_CellContextMenuStripNeeded);
            this.sideBarDataGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.sideBarDataGridView_CellMouseDown);
            this.sideBarDataGridView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.sideBarDataGridView_CellPainting);
            this.sideBarDataGridView.Paint += new System.Windows.Forms.PaintEventHandler(this.sideBarPanel_Paint);
            // 
            // deviceIdDataGridViewTextBoxColumn
            // 
            this.deviceIdDataGridViewTextBoxColumn.DataPropertyName = "DeviceId";
            this.deviceIdDataGridViewTextBoxColumn.HeaderText = "DeviceId";
            this.deviceIdDataGridViewTextBoxColumn.Name = "deviceIdDataGridViewTextBoxColumn";
            this.deviceIdDataGridViewTextBoxColumn.ReadOnly = true;
            this.deviceIdDataGridViewTextBoxColumn.Visible = false;
            // 
            // serialNumberDataGridViewTextBoxColumn
            // 
            this.serialNumberDataGridViewTextBoxColumn.DataPropertyName = "SerialNumber";
            this.serialNumberDataGridViewTextBoxColumn.HeaderText = "SerialNumber";
            this.serialNumberDataGridViewTextBoxColumn.Name = "serialNumberDataGridViewTextBoxColumn";
            this.serialNumberDataGridViewTextBoxColumn.ReadOnly = true;
            this.serialNumberDataGridViewTextBoxColumn.Visible = false;
            // 
            // deviceNameDataGridViewTextBoxColumn
            // 
            this.deviceNameDataGridViewTextBoxColumn.DataPropertyName = "DeviceName";
            this.deviceNameDataGridViewTextBoxColumn.HeaderText = "DeviceName";
            this.deviceNameDataGridViewTextBoxColumn.Name = "deviceNameDataGridViewTextBoxColumn";
            this.deviceNameDataGridViewTextBoxColumn.ReadOnly = true;
            this.deviceNameDataGridViewTextBoxColumn.Visible = false;
            // 
            // passwordDataGridViewTextBoxColumn
            // 
            this.passwordDataGridViewTextBoxColumn.DataPropertyName = "Password";
            this.passwordDataGridViewTextBoxColumn.HeaderText = "Password";
            this.passwordDataGridViewTextBoxColumn.Name = "passwordDataGridViewTextBoxColumn";
            this.passwordDataGridViewTextBoxColumn.ReadOnly = true;
            this.passwordDataGridViewTextBoxColumn.Visible = false;
            // 
            // firmwareVersionDataGridViewTextBoxColumn
            // 
            this.firmwareVersionDataGridViewTextBoxColumn.DataPropertyName = "FirmwareVersion";
            this.firmwareVersionDataGridViewTextBoxColumn.HeaderText = "FirmwareVersion";
            this.firmwareVersionDataGridViewTextBoxColumn.Name = "firmwareVersionDataGridViewTextBoxColumn";
            this.firmwareVersionDataGridViewTextBoxColumn.ReadOnly = true;
            this.firmwareVersionDataGridViewTextBoxColumn.Visible = false;
            // 
            // checkedDataGridViewCheckBoxColumn
            // 
            this.checkedDataGridViewCheckBoxColumn.DataPropertyName = "Checked";
            this.checkedDataGridViewCheckBoxColumn.HeaderText = "Checked";
            this.checkedDataGridViewCheckBoxColumn.Name = "checkedDataGridViewCheckBoxColumn";
            this.checkedDataGridViewCheckBoxColumn.ReadOnly = true;
            this.checkedDataGridViewCheckBoxColumn.Visible = false;
            // 
            // deviceIdNameDataGridViewTextBoxColumn
            // 
            this.deviceIdNameDataGridViewTextBoxColumn.DataPropertyName = "DeviceIdName";
            this.deviceIdNameDataGridViewTextBoxColumn.HeaderText = "DeviceIdName";
            this.deviceIdNameDataGridViewTextBoxColumn.Name = "deviceIdNameDataGridViewTextBoxColumn";
            this.deviceIdNameDataGridViewTextBoxColumn.ReadOnly = true;
            this.deviceIdNameDataGridViewTextBoxColumn.Visible = false;
            // 
            // statusDataGridViewTextBoxColumn
            // 
            this.statusDataGridViewTextBoxColumn.DataPropertyName = "Status";
            this.statusDataGridViewTextBoxColumn.HeaderText = "Status";
            this.statusDataGridViewTextBoxColumn.Name = "statusDataGridViewTextBoxColumn";
            this.statusDataGridViewTextBoxColumn.ReadOnly = true;
            this.statusDataGridViewTextBoxColumn.Visible = false;
            // 
            // statusNameDataGridViewTextBoxColumn
            // 
            this.statusNameDataGridViewTextBoxColumn.DataPropertyName = "StatusName";
            this.statusNameDataGridViewTextBoxColumn.HeaderText = "StatusName";
            this.statusNameDataGridViewTextBoxColumn.Name = "statusNameDataGridViewTextBoxColumn";
            this.statusNameDataGridViewTextBoxColumn.ReadOnly = true;
            this.statusNameDataGridViewTextBoxColumn.Visible = false;
            // 
            // nameCardCountDataGridViewTextBoxColumn
            // 
            this.nameCardCountDataGridViewTextBoxColumn.DataPropertyName = "NameCardCount";
            this.nameCardCountDataGridViewTextBoxColumn.HeaderText = "NameCardCount";
            this.nameCardCountDataGridViewTextBoxColumn.Name = "nameCardCountDataGridViewTextBoxColumn";
            this.nameCardCountDataGridViewTextBoxColumn.ReadOnly = true;
            this.nameCardCountDataGridViewTextBoxColumn.Visible = false;
            // 
            // rootPathDataGridViewTextBoxColumn
            // 
            this.rootPathDataGridViewTextBoxColumn.DataPropertyName = "RootPath";
            this.rootPathDataGridViewTextBoxColumn.HeaderText = "RootPath";
            this.rootPathDataGridViewTextBoxColumn.Name = "rootPathDataGridViewTextBoxColumn";
            this.rootPathDataGridViewTextBoxColumn.ReadOnly = true;
            this.rootPathDataGridViewTextBoxColumn.Visible = false;
            // 
            // registerdDataGridViewCheckBoxColumn
            // 
            this.registerdDataGridViewCheckBoxColumn.DataPropertyName = "Registerd";
            this.registerdDataGridViewCheckBoxColumn.HeaderText = "Registerd";
            this.registerdDataGridViewCheckBoxColumn.Name = "registerdDataGridViewCheckBoxColumn";
            this.registerdDataGridViewCheckBoxColumn.ReadOnly = true;
            this.registerdDataGridViewCheckBoxColumn.Visible = false;
            // 
            // iconImageDataGridViewImageColumn
            // 
            this.iconImageDataGridViewImageColumn.DataPropertyName = "IconImage";
            this.iconImageDataGridViewImageColumn.HeaderText = "IconImage";
            this.iconImageDataGridViewImageColumn.Name = "iconImageDataGridViewImageColumn";
            this.iconImageDataGridViewImageColumn.ReadOnly = true;
            this.iconImageDataGridViewImageColumn.Visible = false;
            // 
            // hasImportDataDataGridViewCheckBoxColumn
            // 
            this.hasImportDataDataGridViewCheckBoxColumn.DataPropertyName = "HasImportData";
            this.hasImportDataDataGridViewCheckBoxColumn.HeaderText = "HasImportData";
            this.hasImportDataDataGridViewCheckBoxColumn.Name = "hasImportDataDataGridViewCheckBoxColumn";
            this.hasImportDataDataGridViewCheckBoxColumn.ReadOnly = true;
            this.hasImportDataDataGridViewCheckBoxColumn.Visible = false;
            // 
            // ipAddressDataGridViewTextBoxColumn
            // 
            this.ipAddressDataGridViewTextBoxColumn.DataPropertyName = "IpAddress";
            this.ipAddressDataGridViewTextBoxColumn.HeaderText = "IpAddress";
            this.ipAddressDataGridViewTextBoxColumn.Name = "ipAddressDataGridViewTextBoxColumn";
            this.ipAddressDataGridViewTextBoxColumn.ReadOnly = true;
            this.ipAddressDataGridViewTextBoxColumn.Visible = false;
            // 
            // formattedIpAddressDataGridViewTextBoxColumn
            // 
            this.formattedIpAddressDataGridViewTextBoxColumn.DataPropertyName = "FormattedIpAddress";
            this.formattedIpAddressDataGridViewTextBoxColumn.HeaderText = "FormattedIpAddress";
            this.formattedIpAddressDataGridViewTextBoxColumn.Name = "formattedIpAddressDataGridViewTextBoxColumn";
            this.formattedIpAddressDataGridViewTextBoxColumn.ReadOnly = true;
            this.formattedIpAddressDataGridViewTextBoxColumn.Visible = false;
            // 
            // authenticatedDataGridViewCheckBoxColumn
            // 
            this.authenticatedDataGridViewCheckBoxColumn.DataPropertyName = "Authenticated";
            this.authenticatedDataGridViewCheckBoxColumn.HeaderText = "Authenticated";
            this.authenticatedDataGridViewCheckBoxColumn.Name = "authenticatedDataGridViewCheckBoxColumn";
            this.authenticatedDataGridViewCheckBoxColumn.ReadOnly = true;
            this.authenticatedDataGridViewCheckBoxColumn.Visible = false;
            // 
            // connectedDataGridViewCheckBoxColumn
            // 
            this.connectedDataGridViewCheckBoxColumn.DataPropertyName = "Connected";
            this.connectedDataGridViewCheckBoxColumn.HeaderText = "Connected";
            this.connectedDataGridViewCheckBoxColumn.Name = "connectedDataGridViewCheckBoxColumn";
            this.connectedDataGridViewCheckBoxColumn.ReadOnly = true;
            this.connectedDataGridViewCheckBoxColumn.Visible = false;
            // 
            // staticIpDataGridViewTextBoxColumn
            // 
            this.staticIpDataGridViewTextBoxColumn.DataPropertyName = "StaticIp";
            this.staticIpDataGridViewTextBoxColumn.HeaderText = "StaticIp";
            this.staticIpDataGridViewTextBoxColumn.Name = "staticIpDataGridViewTextBoxColumn";
            this.staticIpDataGridViewTextBoxColumn.ReadOnly = true;
            this.staticIpDataGridViewTextBoxColumn.Visible = false;
            // 
            // staticPortNumberDataGridViewTextBoxColumn
            // 
            this.staticPortNumberDataGridViewTextBoxColumn.DataPropertyName = "StaticPortNumber";
            this.staticPortNumberDataGridViewTextBoxColumn.HeaderText = "StaticPortNumber";
            this.staticPortNumberDataGridViewTextBoxColumn.Name = "staticPortNumberDataGridViewTextBoxColumn";
            this.staticPortNumberDataGridViewTextBoxColumn.ReadOnly = true;
            this.staticPortNumberDataGridViewTextBoxColumn.Visible = false;
            // 
            // iconColumn
            // 
            this.iconColumn.HeaderText = "アイコン";
            this.iconColumn.Name = "iconColumn";
            this.iconColumn.ReadOnly = true;
            this.iconColumn.Width = 30;
            // 
            // deviceInfoColumn
            // 
            this.deviceInfoColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.deviceInfoColumn.HeaderText = "機器情報";
            this.deviceInfoColumn.Name = "deviceInfoColumn";
            this.deviceInfoColumn.ReadOnly = true;
            // 
            // deviceManagementDataBindingSource
            // 
            this.deviceManagementDataBindingSource.DataSource = typeof(LansaNo.Briterel.MiroviaCommon.Entity.Briterel.DeviceManagementData);
            this.deviceManagementDataBindingSource.CurrentChanged += new System.EventHandler(this.deviceManagementDataBindingSource_CurrentChanged);
            // 
            // sideBarBottomPanel
            // 
            this.sideBarBottomPanel.BackColor = System.Drawing.Color.FromArgb(24, 24, 24);
            this.sideBarBottomPanel.Controls.Add(this.searchNetworkButton);
            this.sideBarBottomPanel.Controls.Add(this.searchNetworkLabel);
            this.sideBarBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.sideBarBottomPanel.Location = new System.Drawing.Point(0, 343);
            this.sideBarBottomPanel.Name = "sideBarBottomPanel";
            this.sideBarBottomPanel.Size = new System.Drawing.Size(200, 38);
            this.sideBarBottomPanel.TabIndex = 2;
            this.sideBarBottomPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.sideBarBottomPanel_Paint);
            // 
            // searchNetworkButton
            // 
            this.searchNetworkButton.DisabledImage = ((System.Drawing.Image)(resources.GetObject("searchNetworkButton.DisabledImage")));
            this.searchNetworkButton.ImageIndex = 0;
            this.searchNetworkButton.ImageMargin = new System.Windows.Forms.Padding(0);
            this.searchNetworkButton.Location = new System.Drawing.Point(8, 8);
            this.searchNetworkButton.MouseDownImage = ((System.Drawing.Image)(resources.GetObject("searchNetworkButton.MouseDownImage")));
            this.searchNetworkButton.MouseOverImage = ((System.Drawing.Image)(resources.GetObject("searchNetworkButton.MouseOverImage")));
            this.searchNetworkButton.Name = "searchNetworkButton";
            this.searchNetworkButton.NormalImage = ((System.Drawing.Image)(resources.GetObject("searchNetworkButton.NormalImage")));
            this.searchNetworkButton.Size = new System.Drawing.Size(20, 20);
            this.searchNetworkButton.TabIndex = 1;
            this.searchNetworkButton.UseVisualStyleBackColor = true;
            this.searchNetworkButton.Click += new System.EventHandler(this.searchNetworkButton_Click);
            // 
            // searchNetworkLabel
            // 
            this.searchNetworkLabel.AutoSize = true;
            this.searchNetworkLabel.ForeColor = System.Drawing.Color.Silver;
            this.searchNetworkLabel.Location = new System.Drawing.Point(31, 10);
            this.searchNetworkLabel.Name = "searchNetworkLabel";
            this.searchNetworkLabel.Size = new System.Drawing.Size(164, 18);
            this.searchNetworkLabel.TabIndex = 2;
            this.searchNetworkLabel.Text = "ネットワーク上の機器を検索";
            this.searchNetworkLabel.Click += new System.EventHandler(this.searchNetworkLabel_Click);
            this.searchNetworkLabel.MouseEnter += new System.EventHandler(this.sideBarBottomLabel_MouseEnter);
            this.searchNetworkLabel.MouseLeave += new System.EventHandler(this.sideBarBottomLabel_MouseLeave);
            // 
            // refreshTimer
            // 
            this.refreshTimer.Enabled = true;
            this.refreshTimer.Interval = 3000;
            this.refreshTimer.Tick += new System.EventHandler(this.refreshTimer_Tick);
            // 
            // animationIconTimer
            // 
            this.animationIconTimer.Interval = 200;
            this.animationIconTimer.Tick += new System.EventHandler(this.animationIconTimer_Tick);
            // 
            // menuStrip
            // 
            this.menuStrip.AutoSize = false;
            this.menuStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.menuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.deviceToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(3, 26);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Padding = new System.Windows.Forms.Padding(4, 2, 0, 2);
            this.menuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.menuStrip.Size = new System.Drawing.Size(300, 26);
            this.menuStrip.TabIndex = 4;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.searchNetworkToolStripMenuItem,
            this.deleteDeviceDataToolStripMenuItem,
            this.dataTransferToolStripMenuItem,
            this.toolStripSeparator2,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Padding = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(81, 22);
            this.fileToolStripMenuItem.Text = "ファイル(&F)";
            // 
            // searchNetworkToolStripMenuItem
            // 
            this.searchNetworkToolStripMenuItem.Name = "searchNetworkToolStripMenuItem";
            this.searchNetworkToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.searchNetworkToolStripMenuItem.Text = "ネットワーク上の機器を検索(&S)";
            this.searchNetworkToolStripMenuItem.Click += new System.EventHandler(this.searchNetworkToolStripMenuItem_Click);
            // 
            // deleteDeviceDataToolStripMenuItem
            // 
            this.deleteDeviceDataToolStripMenuItem.Enabled = false;
            this.deleteDeviceDataToolStripMenuItem.Name = "deleteDeviceDataToolStripMenuItem";
            this.deleteDeviceDataToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.deleteDeviceDataToolStripMenuItem.Text = "機器の削除(&D)";
            this.deleteDeviceDataToolStripMenuItem.Click += new System.EventHandler(this.deleteDeviceDataToolStripMenuItem_Click);
            // 
            // dataTransferToolStripMenuItem
            // 
            this.dataTransferToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.shotDocsToolStripMenuItem});
            this.dataTransferToolStripMenuItem.Name = "dataTransferToolStripMenuItem";
            this.dataTransferToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.dataTransferToolStripMenuItem.Text = "データ転送(&T)";
            // 
            // shotDocsToolStripMenuItem
            // 
            this.shotDocsToolStripMenuItem.Name = "shotDocsToolStripMenuItem";
            this.shotDocsToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.shotDocsToolStripMenuItem.Text = "SHOTDOCS（SDNデータ）";
            this.shotDocsToolStripMenuItem.Click += new System.EventHandler(this.shotDocsToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(247, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.exitToolStripMenuItem.Text = "終了(&X)";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // deviceToolStripMenuItem
            // 
            this.deviceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dataReceiveToolStripMenuItem,
            this.toolStripSeparator3,
            this.commonSettingsToolStripMenuItem,
            this.networkToolStripMenuItem,
            this.toolStripSeparator4,
            this.propertyToolStripMenuItem});
            this.deviceToolStripMenuItem.Name = "deviceToolStripMenuItem";
            this.deviceToolStripMenuItem.Padding = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.deviceToolStripMenuItem.Size = new System.Drawing.Size(83, 22);
            this.deviceToolStripMenuItem.Text = "デバイス(&D)";
            // 
            // dataReceiveToolStripMenuItem
            // 
            this.dataReceiveToolStripMenuItem.Enabled = false;
            this.dataReceiveToolStripMenuItem.Name = "dataReceiveToolStripMenuItem";
            this.dataReceiveToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.dataReceiveToolStripMenuItem.Text = "データ受信(&R)";
            this.dataReceiveToolStripMenuItem.Click += new System.EventHandler(this.dataReceiveToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(198, 6);
            // 
            // commonSettingsToolStripMenuItem
            // 
            this.commonSettingsToolStripMenuItem.Name = "commonSettingsToolStripMenuItem";
            this.commonSettingsToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.commonSettingsToolStripMenuItem.Text = "DNX100の共通設定(&C)";
            this.commonSettingsToolStripMenuItem.Click += new System.EventHandler(this.commonSettingsToolStripMenuItem_Click);
            // 
            // networkToolStripMenuItem
            // 
            this.networkToolStripMenuItem.Enabled = false;
            this.networkToolStripMenuItem.Name = "networkToolStripMenuItem";
            this.networkToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.networkToolStripMenuItem.Text = "ネットワーク設定(&N)";
            this.networkToolStripMenuItem.Click += new System.EventHandler(this.networkToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(198, 6);
            // 
            // propertyToolStripMenuItem
            // 
            this.propertyToolStripMenuItem.Enabled = false;
            this.propertyToolStripMenuItem.Name = "propertyToolStripMenuItem";
            this.propertyToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.propertyToolStripMenuItem.Text = "プロパティ(&P)";
            this.propertyToolStripMenuItem.Click += new System.EventHandler(this.propertyToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.refreshToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Padding = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(58, 22);
            this.viewToolStripMenuItem.Text = "表示(&V)";
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.refreshToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
            this.refreshToolStripMenuItem.Text = "最新の情報に更新(&R)";
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showHelpToolStripMenuItem,
            this.toolStripSeparator5,
            this.confirmSoftwareUpdateToolStripMenuItem,
            this.aboutApplicationToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Padding = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(71, 22);
            this.helpToolStripMenuItem.Text = "ヘルプ(&H)";
            // 
            // showHelpToolStripMenuItem
            // 
            this.showHelpToolStripMenuItem.Name = "showHelpToolStripMenuItem";
            this.showHelpToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.showHelpToolStripMenuItem.Text = "ヘルプの表示(&H)";
            this.showHelpToolStripMenuItem.Click += new System.EventHandler(this.showHelpToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(200, 6);
            // 
            // confirmSoftwareUpdateToolStripMenuItem
            // 
            this.confirmSoftwareUpdateToolStripMenuItem.Name = "confirmSoftwareUpdateToolStripMenuItem";
            this.confirmSoftwareUpdateToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.confirmSoftwareUpdateToolStripMenuItem.Text = "アップデートの確認(&U)";
            this.confirmSoftwareUpdateToolStripMenuItem.Click += new System.EventHandler(this.confirmSoftwareUpdateToolStripMenuItem_Click);
            // 
            // aboutApplicationToolStripMenuItem
            // 
            this.aboutApplicationToolStripMenuItem.Name = "aboutApplicationToolStripMenuItem";
            this.aboutApplicationToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.aboutApplicationToolStripMenuItem.Text = "バージョン情報(&A)";
            this.aboutApplicationToolStripMenuItem.Click += new System.EventHandler(this.aboutApplicationToolStripMenuItem_Click);
            // 
            // sideBarContextMenuStrip
            // 
            this.sideBarContextMenuStrip.Font = new System.Drawing.Font("メイリオ", 9F);
            this.sideBarContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteDeviceToolStripMenuItem});
            this.sideBarContextMenuStrip.Name = "sideBarContextMenuStrip";
            this.sideBarContextMenuStrip.Size = new System.Drawing.Size(120, 26);
            // 
            // deleteDeviceToolStripMenuItem
            // 
            this.deleteDeviceToolStripMenuItem.Font = new System.Drawing.Font("メイリオ", 9F);
            this.deleteDeviceToolStripMenuItem.Name = "deleteDeviceToolStripMenuItem";
            this.deleteDeviceToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
            this.deleteDeviceToolStripMenuItem.Text = "削除(&D)";
            this.deleteDeviceToolStripMenuItem.Click += new System.EventHandler(this.deleteDeviceToolStripMenuItem_Click);
            // 
            // mainPanel
            // 
            this.mainPanel.BackgroundImage = global::LansaNo.Briterel.MiroviaConnector.Properties.Resources.icon_dnx100_l;
            this.mainPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.mainPanel.Controls.Add(this.basePanel);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(200, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(458, 381);
            this.mainPanel.TabIndex = 2;
            this.mainPanel.Visible = false;
            // 
            // basePanel
            // 
            this.basePanel.BackColor = System.Drawing.Color.Transparent;
            this.basePanel.Controls.Add(this.dataReceiveButton);
            this.basePanel.Controls.Add(this.networkLinkLabel);
            this.basePanel.Controls.Add(this.propertyLinkLabel);
            this.basePanel.Controls.Add(this.commonSettingsLabel);
            this.basePanel.Controls.Add(this.separatorLabel01);
            this.basePanel.Controls.Add(this.separatorLabel02);
            this.basePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.basePanel.Location = new System.Drawing.Point(0, 0);
            this.basePanel.Name = "basePanel";
            this.basePanel.Padding = new System.Windows.Forms.Padding(10);
            this.basePanel.Size = new System.Drawing.Size(458, 381);
            this.basePanel.TabIndex = 2;
            // 
            // dataReceiveButton
            // 
            this.dataReceiveButton.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.dataReceiveButton.DrawBackgroundColor = true;
            this.dataReceiveButton.Enabled = false;
            this.dataReceiveButton.ImageIndex = 0;
            this.dataReceiveButton.Location = new System.Drawing.Point(28, 195);
            this.dataReceiveButton.MouseDownImage = null;
            this.dataReceiveButton.MouseOverImage = null;
            this.dataReceiveButton.Name = "dataReceiveButton";
            this.dataReceiveButton.Size = new System.Drawing.Size(140, 33);
            this.dataReceiveButton.TabIndex = 10;
            this.dataReceiveButton.Tag = "0";
            this.dataReceiveButton.Text = "データ受信";
            this.dataReceiveButton.UseVisualStyleBackColor = false;
            this.dataReceiveButton.Visible = false;
            this.dataReceiveButton.Click += new System.EventHandler(this.dataReceiveButton_Click);
            // 
            // networkLinkLabel
            // 
            this.networkLinkLabel.ActiveLinkColor = System.Drawing.Color.Black;
            this.networkLinkLabel.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.networkLinkLabel.Enabled = false;
            this.networkLinkLabel.ForeColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.networkLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.networkLinkLabel.LinkColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.networkLinkLabel.Location = new System.Drawing.Point(30, 270);
            this.networkLinkLabel.Name = "networkLinkLabel";
            this.networkLinkLabel.Size = new System.Drawing.Size(142, 19);
            this.networkLinkLabel.TabIndex = 37;
            this.networkLinkLabel.TabStop = true;
            this.networkLinkLabel.Text = "ネットワーク設定";
            this.networkLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.networkLinkLabel.Visible = false;
            this.networkLinkLabel.VisitedLinkColor = System.Drawing.Color.Black;
            this.networkLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.networkLinkLabel_LinkClicked);
            this.networkLinkLabel.Paint += new System.Windows.Forms.PaintEventHandler(this.linkLabel_Paint);
            this.networkLinkLabel.MouseEnter += new System.EventHandler(this.linkLabel_MouseEnter);
            this.networkLinkLabel.MouseLeave += new System.EventHandler(this.linkLabel_MouseLeave);
            // 
            // propertyLinkLabel
            // 
            this.propertyLinkLabel.ActiveLinkColor = System.Drawing.Color.Black;
            this.propertyLinkLabel.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.propertyLinkLabel.Enabled = false;
            this.propertyLinkLabel.ForeColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.propertyLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.propertyLinkLabel.LinkColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.propertyLinkLabel.Location = new System.Drawing.Point(30, 300);
            this.propertyLinkLabel.Name = "propertyLinkLabel";
            this.propertyLinkLabel.Size = new System.Drawing.Size(142, 19);
            this.propertyLinkLabel.TabIndex = 38;
            this.propertyLinkLabel.TabStop = true;
            this.propertyLinkLabel.Text = "プロパティ";
            this.propertyLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.propertyLinkLabel.Visible = false;
            this.propertyLinkLabel.VisitedLinkColor = System.Drawing.Color.Black;
            this.propertyLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.propertyLinkLabel_LinkClicked);
            this.propertyLinkLabel.Paint += new System.Windows.Forms.PaintEventHandler(this.linkLabel_Paint);
            this.propertyLinkLabel.MouseEnter += new System.EventHandler(this.linkLabel_MouseEnter);
            this.propertyLinkLabel.MouseLeave += new System.EventHandler(this.linkLabel_MouseLeave);
            // 
            // commonSettingsLabel
            // 
            this.commonSettingsLabel.ActiveLinkColor = System.Drawing.Color.Black;
            this.commonSettingsLabel.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.commonSettingsLabel.ForeColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.commonSettingsLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.commonSettingsLabel.LinkColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.commonSettingsLabel.Location = new System.Drawing.Point(30, 240);
            this.commonSettingsLabel.Name = "commonSettingsLabel";
            this.commonSettingsLabel.Size = new System.Drawing.Size(142, 19);
            this.commonSettingsLabel.TabIndex = 39;
            this.commonSettingsLabel.TabStop = true;
            this.commonSettingsLabel.Text = "DNX100の共通設定";
            this.commonSettingsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.commonSettingsLabel.Visible = false;
            this.commonSettingsLabel.VisitedLinkColor = System.Drawing.Color.Black;
            this.commonSettingsLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.commonSettingsLabel_LinkClicked);
            this.commonSettingsLabel.Paint += new System.Windows.Forms.PaintEventHandler(this.linkLabel_Paint);
            this.commonSettingsLabel.MouseEnter += new System.EventHandler(this.linkLabel_MouseEnter);
            this.commonSettingsLabel.MouseLeave += new System.EventHandler(this.linkLabel_MouseLeave);
            // 
            // separatorLabel01
            // 
            this.separatorLabel01.Dock = System.Windows.Forms.DockStyle.Top;
            this.separatorLabel01.Location = new System.Drawing.Point(10, 20);
            this.separatorLabel01.Name = "separatorLabel01";
            this.separatorLabel01.Size = new System.Drawing.Size(438, 10);
            this.separatorLabel01.TabIndex = 2;
            // 
            // separatorLabel02
            // 
            this.separatorLabel02.Dock = System.Windows.Forms.DockStyle.Top;
            this.separatorLabel02.Location = new System.Drawing.Point(10, 10);
            this.separatorLabel02.Name = "separatorLabel02";
            this.separatorLabel02.Size = new System.Drawing.Size(438, 10);
            this.separatorLabel02.TabIndex = 3;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(664, 441);
            this.Controls.Add(this.menuStrip);
            this.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.MainMenuStrip = this.menuStrip;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Resizable = false;
            this.ShowIconOnCaptionBar = true;
            this.Text = "DNFコネクター";
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.Controls.SetChildIndex(this.ClientAreaPanel, 0);
            this.Controls.SetChildIndex(this.menuStrip, 0);
            this.ClientAreaPanel.ResumeLayout(false);
            this.sideBarPanel.ResumeLayout(false);
            this.sideBarScrollPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sideBarDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceManagementDataBindingSource)).EndInit();
            this.sideBarBottomPanel.ResumeLayout(false);
            this.sideBarBottomPanel.PerformLayout();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.sideBarContextMenuStrip.ResumeLayout(false);
            this.mainPanel.ResumeLayout(false);
            this.basePanel.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// The container that InitializeComponent creates and Dispose frees. Items built with it
		/// are also what InitializeContextMenu enumerates.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private SDataGridView sideBarDataGridView;
		private System.Windows.Forms.Panel mainPanel;
		private System.Windows.Forms.Panel sideBarPanel;
		private System.Windows.Forms.Panel basePanel;
		/// <summary>
		/// Enabled in InitializeComponent with a 3000 ms interval, and never stopped anywhere in
		/// this form.
		/// </summary>
		private System.Windows.Forms.Timer refreshTimer;
		private SButton dataReceiveButton;
		private System.Windows.Forms.LinkLabel networkLinkLabel;
		private System.Windows.Forms.LinkLabel propertyLinkLabel;
		private System.Windows.Forms.LinkLabel commonSettingsLabel;
		private System.Windows.Forms.Label separatorLabel02;
		private System.Windows.Forms.Label separatorLabel01;
		private System.Windows.Forms.Panel sideBarBottomPanel;
		private System.Windows.Forms.Label searchNetworkLabel;
		internal System.Windows.Forms.MenuStrip menuStrip;
		internal System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		internal System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		internal System.Windows.Forms.ToolStripMenuItem deviceToolStripMenuItem;
		internal System.Windows.Forms.ToolStripMenuItem dataReceiveToolStripMenuItem;
		internal System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		internal System.Windows.Forms.ToolStripMenuItem networkToolStripMenuItem;
		internal System.Windows.Forms.ToolStripMenuItem commonSettingsToolStripMenuItem;
		internal System.Windows.Forms.ToolStripMenuItem propertyToolStripMenuItem;
		internal System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		internal System.Windows.Forms.ToolStripMenuItem confirmSoftwareUpdateToolStripMenuItem;
		internal System.Windows.Forms.ToolStripMenuItem aboutApplicationToolStripMenuItem;
		private SImageButton searchNetworkButton;
		private System.Windows.Forms.ToolStripMenuItem searchNetworkToolStripMenuItem;
		internal System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ContextMenuStrip sideBarContextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem deleteDeviceToolStripMenuItem;
		internal System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
		internal System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem deleteDeviceDataToolStripMenuItem;
		/// <summary>
		/// The single source of the current row. Every action handler reads Current from it, and
		/// the right-click handler sets Position on it.
		/// </summary>
		private System.Windows.Forms.BindingSource deviceManagementDataBindingSource;
		private SDataGridViewScrollPanel sideBarScrollPanel1;
		/// <summary>
		/// Unbound column whose content is drawn entirely by PaintIconColumn. Its width is fixed at
		/// 30 pixels.
		/// </summary>
		private System.Windows.Forms.DataGridViewImageColumn iconColumn;
		/// <summary>
		/// Unbound column that fills the remaining width. Its content is drawn by
		/// PaintDeviceInfoColumn.
		/// </summary>
		private System.Windows.Forms.DataGridViewTextBoxColumn deviceInfoColumn;
		/// <summary>
		/// The bound columns from here on are all hidden. Only iconColumn and deviceInfoColumn are
		/// visible in the sidebar.
		/// </summary>
		private System.Windows.Forms.DataGridViewTextBoxColumn deviceIdDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn serialNumberDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn deviceNameDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn passwordDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn firmwareVersionDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewCheckBoxColumn checkedDataGridViewCheckBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn deviceIdNameDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn statusDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn statusNameDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn nameCardCountDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn rootPathDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewCheckBoxColumn registerdDataGridViewCheckBoxColumn;
		private System.Windows.Forms.DataGridViewImageColumn iconImageDataGridViewImageColumn;
		private System.Windows.Forms.DataGridViewCheckBoxColumn hasImportDataDataGridViewCheckBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn ipAddressDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn formattedIpAddressDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewCheckBoxColumn authenticatedDataGridViewCheckBoxColumn;
		private System.Windows.Forms.DataGridViewCheckBoxColumn connectedDataGridViewCheckBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn staticIpDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn staticPortNumberDataGridViewTextBoxColumn;
		/// <summary>
		/// 200 ms interval. ReloadSideBar is the only place that starts or stops it.
		/// </summary>
		private System.Windows.Forms.Timer animationIconTimer;
		private System.Windows.Forms.ToolStripMenuItem showHelpToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem dataTransferToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem shotDocsToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
	}
}
