namespace LansaNo.Briterel.MiroviaCommon.Forms.Device
{
    partial class CaracalErrorLogPanel
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.savingImageCountNumericUpDown = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SNumericUpDown();
            this.countLabel = new System.Windows.Forms.Label();
            this.provisoLabel = new System.Windows.Forms.Label();
            this.titleSavingImageCountLabel = new System.Windows.Forms.Label();
            this.importSentImageButton = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton();
            this.lineLabel = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.saveButton = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.scrollPanel = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SDataGridViewScrollPanel();
            this.caracalErrorDataGridView = new LansaNo.Briterel.MiroviaCommon.Windows.Forms.SDataGridView();
            this.statusDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.errorTimeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statusNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.solutionDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.caracalErrorDataBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.scrollPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.caracalErrorDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.caracalErrorDataBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.savingImageCountNumericUpDown);
            this.panel1.Controls.Add(this.countLabel);
            this.panel1.Controls.Add(this.provisoLabel);
            this.panel1.Controls.Add(this.titleSavingImageCountLabel);
            this.panel1.Controls.Add(this.importSentImageButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(20, 241);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(420, 74);
            this.panel1.TabIndex = 3;
            // 
            // savingImageCountNumericUpDown
            // 
            this.savingImageCountNumericUpDown.BackColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.savingImageCountNumericUpDown.Location = new System.Drawing.Point(124, 21);
            this.savingImageCountNumericUpDown.Maximum = 30;
            this.savingImageCountNumericUpDown.Name = "savingImageCountNumericUpDown";
            this.savingImageCountNumericUpDown.Padding = new System.Windows.Forms.Padding(1);
            this.savingImageCountNumericUpDown.Size = new System.Drawing.Size(61, 21);
            this.savingImageCountNumericUpDown.TabIndex = 34;
            // 
            // countLabel
            // 
            this.countLabel.AutoSize = true;
            this.countLabel.Location = new System.Drawing.Point(191, 23);
            this.countLabel.Name = "countLabel";
            this.countLabel.Size = new System.Drawing.Size(20, 18);
            this.countLabel.TabIndex = 33;
            this.countLabel.Text = "枚";
            // 
            // provisoLabel
            // 
            this.provisoLabel.AutoSize = true;
            this.provisoLabel.Location = new System.Drawing.Point(122, 48);
            this.provisoLabel.Name = "provisoLabel";
            this.provisoLabel.Size = new System.Drawing.Size(71, 18);
            this.provisoLabel.TabIndex = 31;
            this.provisoLabel.Text = "(0 ～ 30枚)";
            // 
            // titleSavingImageCountLabel
            // 
            this.titleSavingImageCountLabel.AutoSize = true;
            this.titleSavingImageCountLabel.Location = new System.Drawing.Point(3, 13);
            this.titleSavingImageCountLabel.Name = "titleSavingImageCountLabel";
            this.titleSavingImageCountLabel.Size = new System.Drawing.Size(92, 36);
            this.titleSavingImageCountLabel.TabIndex = 32;
            this.titleSavingImageCountLabel.Text = "送信済み画像の\r\n保管枚数";
            // 
            // importSentImageButton
            // 
            this.importSentImageButton.ImageIndex = 0;
            this.importSentImageButton.Location = new System.Drawing.Point(229, 13);
            this.importSentImageButton.MouseDownImage = null;
            this.importSentImageButton.MouseOverImage = null;
            this.importSentImageButton.Name = "importSentImageButton";
            this.importSentImageButton.Size = new System.Drawing.Size(180, 33);
            this.importSentImageButton.TabIndex = 30;
            this.importSentImageButton.Tag = "0";
            this.importSentImageButton.Text = "送信済み画像を取り出し";
            this.importSentImageButton.UseVisualStyleBackColor = true;
            this.importSentImageButton.Click += new System.EventHandler(this.importSentImageButton_Click);
            // 
            // lineLabel
            // 
            this.lineLabel.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lineLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.lineLabel.Location = new System.Drawing.Point(20, 240);
            this.lineLabel.Name = "lineLabel";
            this.lineLabel.Size = new System.Drawing.Size(420, 1);
            this.lineLabel.TabIndex = 24;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.saveButton);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(20, 197);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(420, 43);
            this.panel2.TabIndex = 26;
            // 
            // saveButton
            // 
            this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.saveButton.ImageIndex = 0;
            this.saveButton.Location = new System.Drawing.Point(229, 5);
            this.saveButton.MouseDownImage = null;
            this.saveButton.MouseOverImage = null;
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(180, 33);
            this.saveButton.TabIndex = 31;
            this.saveButton.Tag = "0";
            this.saveButton.Text = "ファイルに保存";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "csv";
            this.saveFileDialog.Filter = "CSVファイル|*.csv";
            this.saveFileDialog.RestoreDirectory = true;
            this.saveFileDialog.Title = "ログを保存";
            // 
            // scrollPanel
            // 
            this.scrollPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.scrollPanel.Controls.Add(this.caracalErrorDataGridView);
            this.scrollPanel.DataGridView = this.caracalErrorDataGridView;
            this.scrollPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.scrollPanel.Location = new System.Drawing.Point(20, 20);
            this.scrollPanel.Margin = new System.Windows.Forms.Padding(0);
            this.scrollPanel.Name = "scrollPanel";
            this.scrollPanel.Size = new System.Drawing.Size(420, 177);
            this.scrollPanel.TabIndex = 25;
            // 
            // caracalErrorDataGridView
            // 
            this.caracalErrorDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.caracalErrorDataGridView.AutoGenerateColumns = false;
            this.caracalErrorDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(200, 200, 200);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("メイリオ", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(200, 200, 200);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.caracalErrorDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.caracalErrorDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.statusDataGridViewTextBoxColumn,
            this.errorTimeColumn,
            this.statusNameColumn,
            this.solutionDataGridViewTextBoxColumn});
            this.caracalErrorDataGridView.DataSource = this.caracalErrorDataBindingSource;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("メイリオ", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(96, 96, 96);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.caracalErrorDataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.caracalErrorDataGridView.IsBusy = false;
            this.caracalErrorDataGridView.Location = new System.Drawing.Point(0, 0);
            this.caracalErrorDataGridView.Name = "caracalErrorDataGridView";
            this.caracalErrorDataGridView.RowTemplate.Height = 25;
            this.caracalErrorDataGridView.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.caracalErrorDataGridView.Size = new System.Drawing.Size(418, 175);
            this.caracalErrorDataGridView.TabIndex = 2;
            // 
            // statusDataGridViewTextBoxColumn
            // 
            this.statusDataGridViewTextBoxColumn.DataPropertyName = "Status";
            this.statusDataGridViewTextBoxColumn.HeaderText = "";
            this.statusDataGridViewTextBoxColumn.Name = "statusDataGridViewTextBoxColumn";
            this.statusDataGridViewTextBoxColumn.Visible = false;
            this.statusDataGridViewTextBoxColumn.Width = 5;
            // 
            // errorTimeColumn
            // 
            this.errorTimeColumn.DataPropertyName = "ErrorTime";
            this.errorTimeColumn.HeaderText = "発生時刻";
            this.errorTimeColumn.Name = "errorTimeColumn";
            this.errorTimeColumn.ReadOnly = true;
            this.errorTimeColumn.Width = 150;
            // 
            // statusNameColumn
            // 
            this.statusNameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.statusNameColumn.DataPropertyName = "StatusName";
            this.statusNameColumn.HeaderText = "エラー内容";
            this.statusNameColumn.Name = "statusNameColumn";
            this.statusNameColumn.ReadOnly = true;
            // 
            // solutionDataGridViewTextBoxColumn
            // 
            this.solutionDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.solutionDataGridViewTextBoxColumn.DataPropertyName = "Solution";
            this.solutionDataGridViewTextBoxColumn.HeaderText = "対処方法";
            this.solutionDataGridViewTextBoxColumn.Name = "solutionDataGridViewTextBoxColumn";
            this.solutionDataGridViewTextBoxColumn.ReadOnly = true;
            this.solutionDataGridViewTextBoxColumn.Visible = false;
            // 
            // caracalErrorDataBindingSource
            // 
            this.caracalErrorDataBindingSource.DataSource = typeof(LansaNo.Briterel.MiroviaCommon.Entity.Caracal.CaracalErrorData);
            // 
            // CaracalErrorLogPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lineLabel);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.scrollPanel);
            this.Font = new System.Drawing.Font("メイリオ", 9F);
            this.ForeColor = System.Drawing.Color.White;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "CaracalErrorLogPanel";
            this.Padding = new System.Windows.Forms.Padding(20);
            this.Size = new System.Drawing.Size(460, 330);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.scrollPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.caracalErrorDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.caracalErrorDataBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BindingSource caracalErrorDataBindingSource;
        private LansaNo.Briterel.MiroviaCommon.Windows.Forms.SDataGridView caracalErrorDataGridView;
        private System.Windows.Forms.Panel panel1;
        private LansaNo.Briterel.MiroviaCommon.Windows.Forms.SNumericUpDown savingImageCountNumericUpDown;
        private System.Windows.Forms.Label countLabel;
        private System.Windows.Forms.Label provisoLabel;
        private System.Windows.Forms.Label titleSavingImageCountLabel;
        private LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton importSentImageButton;
        private System.Windows.Forms.Label lineLabel;
        private LansaNo.Briterel.MiroviaCommon.Windows.Forms.SDataGridViewScrollPanel scrollPanel;
        private System.Windows.Forms.Panel panel2;
        private LansaNo.Briterel.MiroviaCommon.Windows.Forms.SButton saveButton;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.DataGridViewTextBoxColumn statusDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn errorTimeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn statusNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn solutionDataGridViewTextBoxColumn;
    }
}
