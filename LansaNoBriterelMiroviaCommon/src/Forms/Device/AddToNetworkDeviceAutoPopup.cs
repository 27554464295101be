/*
 * Shows a dialog that searches the network for devices as soon as it opens and lists what it
 * finds, so the user can save one or add a device by hand instead. On load, the retry button
 * starts a background worker, and each report from that worker replaces the grid's data. OK saves
 * the selected device by its serial number: it inserts a new record, or updates only the static IP
 * and port of an existing one. A close request while the search is running is held back until the
 * worker stops; the completion handler then closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using LansaNo.Briterel.MiroviaCommon.Forms.Common;
using LansaNo.Briterel.MiroviaCommon.Entity.Briterel;
using LansaNo.Briterel.MiroviaCommon.Model;
using LansaNo.Briterel.MiroviaCommon.Model.Remoting;
using LansaNo.Briterel.MiroviaCommon.Util;
using LansaNo.Briterel.MiroviaCommon.Windows.Forms;
using LansaNo.Briterel.MiroviaCommon.Properties;

namespace LansaNo.Briterel.MiroviaCommon.Forms.Device
{
	public partial class AddToNetworkDeviceAutoPopup : BaseDialog
	{
		/// <summary>
		/// Keeps an OK outcome through that held-back close, because FormClosing resets
		/// DialogResult to None while the worker is busy.
		/// </summary>
		private DialogResult _dialogResult;

		public AddToNetworkDeviceAutoPopup()
		{
			InitializeComponent();
		}

		private void AddToNetworkDevicePopup_Load(object sender, EventArgs e)
		{
			try
			{
				// Starts the first search through the same handler as a manual retry.
				retrySearchButton.PerformClick();
			}
			catch (Exception ex)
			{
				Logger.Error("想定外のエラー", ex);
				MessagePopup.ErrorRaiseException(this, ex);
				this.DialogResult = DialogResult.Cancel;
			}
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			try
			{
				DeviceManagementData selectedData =
					deviceDataBindingSource.Current as DeviceManagementData;
				DeviceManagementData deviceManagement =
					SystemDatabaseModel.Instance.GetDeviceManagement(selectedData.SerialNumber);

				if (deviceManagement == null)
				{
					SystemDatabaseModel.Instance.InsertDeviceManagementData(selectedData);
				}
				else
				{
					// An existing record keeps its other stored fields; only the static IP and
					// port come from the search result.
					deviceManagement.StaticIp = selectedData.StaticIp;
					deviceManagement.StaticPortNumber = selectedData.StaticPortNumber;
					SystemDatabaseModel.Instance.UpdateDeviceManagementData(deviceManagement);
				}

				// The button's DialogResult.OK starts the close; if the search is still running,
				// the completion handler uses this field to set OK again.
				_dialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				Logger.Error("想定外のエラー", ex);
				MessagePopup.ErrorRaiseException(this, ex);
				this.DialogResult = DialogResult.Cancel;
			}
		}

		private void addManualButton_Click(object sender, EventArgs e)
		{
			try
			{
				using (AddToNetworkDeviceManualPopup popup = new AddToNetworkDeviceManualPopup())
				{
					DialogResult result = popup.ShowDialog();

					if (result == DialogResult.OK)
					{
						_dialogResult = DialogResult.OK;
						this.DialogResult = DialogResult.OK;
					}
				}
			}
			catch (Exception ex)
			{
				this.Visible = true;
				Logger.Error("想定外のエラー", ex);
				MessagePopup.ErrorRaiseException(this, ex);
				this.DialogResult = DialogResult.Cancel;
			}
		}

		private void retrySearchButton_Click(object sender, EventArgs e)
		{
			try
			{
				// RunWorkerAsync throws InvalidOperationException on a busy worker, so a click
				// during a search is ignored.
				if (!backgroundWorker.IsBusy)
				{
					backgroundWorker.RunWorkerAsync();
				}
			}
			catch (Exception ex)
			{
				Logger.Error("想定外のエラー", ex);
				MessagePopup.ErrorRaiseException(this, ex);
				this.DialogResult = DialogResult.Cancel;
			}
		}

		private void deviceDataBindingSource_CurrentChanged(object sender, EventArgs e)
		{
			try
			{
				okButton.Enabled = deviceDataBindingSource.Current != null;
			}
			catch (Exception ex)
			{
				Logger.Error("想定外のエラー", ex);
				MessagePopup.ErrorRaiseException(this, ex);
				this.DialogResult = DialogResult.Cancel;
			}
		}

		#region backgroundWorker
		private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			// Nine one-second rounds: a broadcast request goes out at i = 0, 3 and 6, and results
			// are read every round. Cancellation is checked after each sleep, so stopping can take
			// about a second.
			for (int i = 0; i < 9; i++)
			{
				if (i % 3 == 0)
				{
					BriterelIpcClient.BroadcastSearchRequest();
				}
				List<DeviceManagementData> list = BriterelIpcClient.GetUdpBroadcastResult();

				backgroundWorker.ReportProgress(0, list);
				System.Threading.Thread.Sleep(1000);

				if (backgroundWorker.CancellationPending)
				{
					e.Cancel = true;
					return;
				}
			}
		}

		private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			try
			{
				List<DeviceManagementData> deviceList = e.UserState as List<DeviceManagementData>;

				if (deviceList == null)
				{
					deviceList = new List<DeviceManagementData>();
				}

				// Each report replaces the whole list rather than merging. A null state shows an
				// empty grid.
				deviceDataBindingSource.DataSource = deviceList;
			}
			catch (Exception ex)
			{
				Logger.Error("想定外のエラー", ex);
				MessagePopup.ErrorRaiseException(this, ex);
				this.DialogResult = DialogResult.Cancel;
			}
		}

		private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			try
			{
				// A failed search is shown, then ends like a cancelled run.
				if (e.Error != null)
				{
					Logger.Error("想定外のエラー", e.Error);
					MessagePopup.ErrorRaiseException(this, e.Error);
				}
				// Only a cancelled or failed run closes the form. A run that finishes all 9 rounds
				// leaves the dialog open for the user.
				if (e.Cancelled == true || e.Error != null)
				{
					if (_dialogResult == DialogResult.OK)
					{
						// The worker is no longer busy, so this close passes through FormClosing.
						this.DialogResult = DialogResult.OK;
					}
					else
					{
						this.Close();
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Error("想定外のエラー", ex);
				MessagePopup.ErrorRaiseException(this, ex);
				this.DialogResult = DialogResult.Cancel;
			}
		}
		#endregion

		private void AddToNetworkDevicePopup_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				if (backgroundWorker.IsBusy)
				{
					backgroundWorker.CancelAsync();
					// Cancels this close until the worker stops;
					// backgroundWorker_RunWorkerCompleted then closes the form again.
					this.DialogResult = DialogResult.None;
					e.Cancel = true;
				}
			}
			catch (Exception ex)
			{
				MessagePopup.ErrorRaiseException(this, ex);
				this.DialogResult = DialogResult.Cancel;
			}
		}
	}
}
