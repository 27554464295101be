namespace LansaNo.Briterel.MiroviaCommon.Forms.Device
{
	partial class AddToNetworkDeviceAutoPopup
	{
		/// <summary>
		/// 必要なデザイナー変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナーで生成されたコード

		/// <summary>
		/// デザイナー サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディターで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			this.networkDeviceDataGridView = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SDataGridView();
			this.serialNumberDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ipAddressDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.deviceNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.formattedIpAddressDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.checkedColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.deviceIdDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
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
			this.authenticatedDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.staticIpDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.staticPortNumberDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.deviceDataBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.okButton = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton();
			this.cancelButton = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton();
			this.dataGridViewScrollPanel = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SDataGridViewScrollPanel();
			this.addManualButton = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.retrySearchButton = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton();
			this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
			this.bottomPanel.SuspendLayout();
			this.centerPanel.SuspendLayout();
			this.topPanel.SuspendLayout();
			this.ClientAreaPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.networkDeviceDataGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.deviceDataBindingSource)).BeginInit();
			this.dataGridViewScrollPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// bottomPanel
			// 
			this.bottomPanel.Controls.Add(this.addManualButton);
			this.bottomPanel.Controls.Add(this.cancelButton);
			this.bottomPanel.Controls.Add(this.okButton);
			this.bottomPanel.Location = new System.Drawing.Point(0, 256);
			this.bottomPanel.Size = new System.Drawing.Size(488, 50);
			// 
			// centerPanel
			// 
			this.centerPanel.Controls.Add(this.dataGridViewScrollPanel);
			this.centerPanel.Size = new System.Drawing.Size(488, 206);
			// 
			// topPanel
			// 
			this.topPanel.Controls.Add(this.retrySearchButton);
			this.topPanel.Size = new System.Drawing.Size(488, 50);
			// 
			// ClientAreaPanel
			// 
			this.ClientAreaPanel.Size = new System.Drawing.Size(488, 306);
			// 
			// networkDeviceDataGridView
			// 
			this.networkDeviceDataGridView.AllowUserToResizeColumns = false;
			this.networkDeviceDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.networkDeviceDataGridView.AutoGenerateColumns = false;
			this.networkDeviceDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.networkDeviceDataGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
			dataGridViewCellStyle1.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.networkDeviceDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.networkDeviceDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.serialNumberDataGridViewTextBoxColumn,
            this.ipAddressDataGridViewTextBoxColumn,
            this.deviceNameDataGridViewTextBoxColumn,
            this.formattedIpAddressDataGridViewTextBoxColumn,
            this.checkedColumn,
            this.deviceIdDataGridViewTextBoxColumn,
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
            this.authenticatedDataGridViewCheckBoxColumn,
            this.staticIpDataGridViewTextBoxColumn,
            this.staticPortNumberDataGridViewTextBoxColumn});
			this.networkDeviceDataGridView.DataSource = this.deviceDataBindingSource;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
			dataGridViewCellStyle2.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.networkDeviceDataGridView.DefaultCellStyle = dataGridViewCellStyle2;
			this.networkDeviceDataGridView.IsBusy = false;
			this.networkDeviceDataGridView.Location = new System.Drawing.Point(0, 0);
			this.networkDeviceDataGridView.Name = "networkDeviceDataGridView";
			this.networkDeviceDataGridView.RowTemplate.Height = 25;
			this.networkDeviceDataGridView.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.networkDeviceDataGridView.Size = new System.Drawing.Size(456, 194);
			this.networkDeviceDataGridView.TabIndex = 0;
			// 
			// serialNumberDataGridViewTextBoxColumn
			// 
			this.serialNumberDataGridViewTextBoxColumn.DataPropertyName = "SerialNumber";
			this.serialNumberDataGridViewTextBoxColumn.HeaderText = "シリアル番号";
			this.serialNumberDataGridViewTextBoxColumn.Name = "serialNumberDataGridViewTextBoxColumn";
			this.serialNumberDataGridViewTextBoxColumn.ReadOnly = true;
			// 
			// ipAddressDataGridViewTextBoxColumn
			// 
			this.ipAddressDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.ipAddressDataGridViewTextBoxColumn.DataPropertyName = "IpAddress";
			this.ipAddressDataGridViewTextBoxColumn.HeaderText = "IPアドレス";
			this.ipAddressDataGridViewTextBoxColumn.Name = "ipAddressDataGridViewTextBoxColumn";
			this.ipAddressDataGridViewTextBoxColumn.ReadOnly = true;
			// 
			// deviceNameDataGridViewTextBoxColumn
			// 
			this.deviceNameDataGridViewTextBoxColumn.DataPropertyName = "DeviceName";
			this.deviceNameDataGridViewTextBoxColumn.HeaderText = "デバイス名";
			this.deviceNameDataGridViewTextBoxColumn.Name = "deviceNameDataGridViewTextBoxColumn";
			this.deviceNameDataGridViewTextBoxColumn.ReadOnly = true;
			this.deviceNameDataGridViewTextBoxColumn.Visible = false;
			this.deviceNameDataGridViewTextBoxColumn.Width = 150;
			// 
			// formattedIpAddressDataGridViewTextBoxColumn
			// 
			this.formattedIpAddressDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.formattedIpAddressDataGridViewTextBoxColumn.DataPropertyName = "FormattedIpAddress";
			this.formattedIpAddressDataGridViewTextBoxColumn.HeaderText = "FormattedIpAddress";
			this.formattedIpAddressDataGridViewTextBoxColumn.Name = "formattedIpAddressDataGridViewTextBoxColumn";
			this.formattedIpAddressDataGridViewTextBoxColumn.ReadOnly = true;
			this.formattedIpAddressDataGridViewTextBoxColumn.Visible = false;
			// 
			// checkedColumn
			// 
			this.checkedColumn.DataPropertyName = "Checked";
			this.checkedColumn.HeaderText = "";
			this.checkedColumn.Name = "checkedColumn";
			this.checkedColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.checkedColumn.Visible = false;
			this.checkedColumn.Width = 24;
			// 
			// deviceIdDataGridViewTextBoxColumn
			// 
			this.deviceIdDataGridViewTextBoxColumn.DataPropertyName = "DeviceId";
			this.deviceIdDataGridViewTextBoxColumn.HeaderText = "DeviceId";
			this.deviceIdDataGridViewTextBoxColumn.Name = "deviceIdDataGridViewTextBoxColumn";
			this.deviceIdDataGridViewTextBoxColumn.Visible = false;
			// 
			// passwordDataGridViewTextBoxColumn
			// 
			this.passwordDataGridViewTextBoxColumn.DataPropertyName = "Password";
			this.passwordDataGridViewTextBoxColumn.HeaderText = "Password";
			this.passwordDataGridViewTextBoxColumn.Name = "passwordDataGridViewTextBoxColumn";
			this.passwordDataGridViewTextBoxColumn.Visible = false;
			// 
			// firmwareVersionDataGridViewTextBoxColumn
			// 
			this.firmwareVersionDataGridViewTextBoxColumn.DataPropertyName = "FirmwareVersion";
			this.firmwareVersionDataGridViewTextBoxColumn.HeaderText = "FirmwareVersion";
			this.firmwareVersionDataGridViewTextBoxColumn.Name = "firmwareVersionDataGridViewTextBoxColumn";
			this.firmwareVersionDataGridViewTextBoxColumn.Visible = false;
			// 
			// checkedDataGridViewCheckBoxColumn
			// 
			this.checkedDataGridViewCheckBoxColumn.DataPropertyName = "Checked";
			this.checkedDataGridViewCheckBoxColumn.HeaderText = "Checked";
			this.checkedDataGridViewCheckBoxColumn.Name = "checkedDataGridViewCheckBoxColumn";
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
			this.nameCardCountDataGridViewTextBoxColumn.Visible = false;
			// 
			// rootPathDataGridViewTextBoxColumn
			// 
			this.rootPathDataGridViewTextBoxColumn.DataPropertyName = "RootPath";
			this.rootPathDataGridViewTextBoxColumn.HeaderText = "RootPath";
			this.rootPathDataGridViewTextBoxColumn.Name = "rootPathDataGridViewTextBoxColumn";
			this.rootPathDataGridViewTextBoxColumn.Visible = false;
			// 
			// registerdDataGridViewCheckBoxColumn
			// 
			this.registerdDataGridViewCheckBoxColumn.DataPropertyName = "Registerd";
			this.registerdDataGridViewCheckBoxColumn.HeaderText = "Registerd";
			this.registerdDataGridViewCheckBoxColumn.Name = "registerdDataGridViewCheckBoxColumn";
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
			this.hasImportDataDataGridViewCheckBoxColumn.Visible = false;
			// 
			// authenticatedDataGridViewCheckBoxColumn
			// 
			this.authenticatedDataGridViewCheckBoxColumn.DataPropertyName = "Authenticated";
			this.authenticatedDataGridViewCheckBoxColumn.HeaderText = "Authenticated";
			this.authenticatedDataGridViewCheckBoxColumn.Name = "authenticatedDataGridViewCheckBoxColumn";
			this.authenticatedDataGridViewCheckBoxColumn.Visible = false;
			// 
			// staticIpDataGridViewTextBoxColumn
			// 
			this.staticIpDataGridViewTextBoxColumn.DataPropertyName = "StaticIp";
			this.staticIpDataGridViewTextBoxColumn.HeaderText = "StaticIp";
			this.staticIpDataGridViewTextBoxColumn.Name = "staticIpDataGridViewTextBoxColumn";
			this.staticIpDataGridViewTextBoxColumn.Visible = false;
			// 
			// staticPortNumberDataGridViewTextBoxColumn
			// 
			this.staticPortNumberDataGridViewTextBoxColumn.DataPropertyName = "StaticPortNumber";
			this.staticPortNumberDataGridViewTextBoxColumn.HeaderText = "StaticPortNumber";
			this.staticPortNumberDataGridViewTextBoxColumn.Name = "staticPortNumberDataGridViewTextBoxColumn";
			this.staticPortNumberDataGridViewTextBoxColumn.Visible = false;
			// 
			// deviceDataBindingSource
			// 
			this.deviceDataBindingSource.DataSource = typeof(LansaNo.Briterel.MiroviaCommon.Entity.Briterel.DeviceManagementData);
			this.deviceDataBindingSource.CurrentChanged += new System.EventHandler(this.deviceDataBindingSource_CurrentChanged);
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Enabled = false;
			this.okButton.ImageIndex = 0;
			this.okButton.Location = new System.Drawing.Point(202, 5);
			this.okButton.MouseDownImage = null;
			this.okButton.MouseOverImage = null;
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(130, 40);
			this.okButton.TabIndex = 0;
			this.okButton.Text = "O　K";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.ImageIndex = 0;
			this.cancelButton.Location = new System.Drawing.Point(338, 5);
			this.cancelButton.MouseDownImage = null;
			this.cancelButton.MouseOverImage = null;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(130, 40);
			this.cancelButton.TabIndex = 1;
			this.cancelButton.Text = "キャンセル";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// dataGridViewScrollPanel
			// 
			this.dataGridViewScrollPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dataGridViewScrollPanel.Controls.Add(this.networkDeviceDataGridView);
			this.dataGridViewScrollPanel.DataGridView = this.networkDeviceDataGridView;
			this.dataGridViewScrollPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridViewScrollPanel.Location = new System.Drawing.Point(20, 5);
			this.dataGridViewScrollPanel.Margin = new System.Windows.Forms.Padding(0);
			this.dataGridViewScrollPanel.Name = "dataGridViewScrollPanel";
			this.dataGridViewScrollPanel.Size = new System.Drawing.Size(448, 196);
			this.dataGridViewScrollPanel.TabIndex = 1;
			// 
			// addManualButton
			// 
			this.addManualButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.addManualButton.ImageIndex = 0;
			this.addManualButton.Location = new System.Drawing.Point(17, 5);
			this.addManualButton.MouseDownImage = null;
			this.addManualButton.MouseOverImage = null;
			this.addManualButton.Name = "addManualButton";
			this.addManualButton.Size = new System.Drawing.Size(130, 40);
			this.addManualButton.TabIndex = 2;
			this.addManualButton.Text = "手動で追加";
			this.addManualButton.UseVisualStyleBackColor = true;
			this.addManualButton.Click += new System.EventHandler(this.addManualButton_Click);
			// 
			// retrySearchButton
			// 
			this.retrySearchButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.retrySearchButton.Image = global::LansaNo.Briterel.MiroviaCommon.Properties.Resources.sw_networksearch_normal;
			this.retrySearchButton.Location = new System.Drawing.Point(428, 10);
			this.retrySearchButton.MouseDownImage = global::LansaNo.Briterel.MiroviaCommon.Properties.Resources.sw_networksearch_normal;
			this.retrySearchButton.MouseOverImage = global::LansaNo.Briterel.MiroviaCommon.Properties.Resources.sw_networksearch_focused;
			this.retrySearchButton.Name = "retrySearchButton";
			this.retrySearchButton.Size = new System.Drawing.Size(40, 40);
			this.retrySearchButton.TabIndex = 3;
			this.retrySearchButton.UseVisualStyleBackColor = true;
			this.retrySearchButton.Click += new System.EventHandler(this.retrySearchButton_Click);
			// 
			// backgroundWorker
			// 
			this.backgroundWorker.WorkerReportsProgress = true;
			this.backgroundWorker.WorkerSupportsCancellation = true;
			this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
			this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_ProgressChanged);
			this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
			// 
			// AddToNetworkDeviceAutoPopup
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(494, 335);
			this.Name = "AddToNetworkDeviceAutoPopup";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ネットワークデバイスの追加";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AddToNetworkDevicePopup_FormClosing);
			this.Load += new System.EventHandler(this.AddToNetworkDevicePopup_Load);
			this.bottomPanel.ResumeLayout(false);
			this.centerPanel.ResumeLayout(false);
			this.topPanel.ResumeLayout(false);
			this.ClientAreaPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.networkDeviceDataGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.deviceDataBindingSource)).EndInit();
			this.dataGridViewScrollPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton okButton;
		private LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton cancelButton;
		private System.Windows.Forms.BindingSource deviceDataBindingSource;
		private LansaNo.Briterel.MiroviaCommon.Windows.Forms.SDataGridView networkDeviceDataGridView;
		private LansaNo.Briterel.MiroviaCommon.Windows.Forms.SDataGridViewScrollPanel dataGridViewScrollPanel;
		private LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton addManualButton;
		private System.Windows.Forms.ToolTip toolTip;
		private LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton retrySearchButton;
		private System.ComponentModel.BackgroundWorker backgroundWorker;
		private System.Windows.Forms.DataGridViewTextBoxColumn serialNumberDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn ipAddressDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn deviceNameDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn formattedIpAddressDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewCheckBoxColumn checkedColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn deviceIdDataGridViewTextBoxColumn;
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
		private System.Windows.Forms.DataGridViewCheckBoxColumn authenticatedDataGridViewCheckBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn staticIpDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn staticPortNumberDataGridViewTextBoxColumn;
	}
}
