namespace IPO3p2Controls
{
    partial class LegacyApplicationSettings
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LegacyApplicationSettings));
            this.ApSupport_DGV = new System.Windows.Forms.DataGridView();
            this.Application_column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Active_column = new System.Windows.Forms.DataGridViewImageColumn();
            this.Limitations_column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RightsImages = new System.Windows.Forms.ImageList(this.components);
            this.warningProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.Main_TLP = new System.Windows.Forms.TableLayoutPanel();
            this.ApSupport_gb = new System.Windows.Forms.GroupBox();
            this.ApControls_gb = new System.Windows.Forms.GroupBox();
            this.APControls_TLP = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_chkVMProActive = new System.Windows.Forms.CheckBox();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.m_chkLegacyConfiguration = new System.Windows.Forms.CheckBox();
            this.m_chkTFTPDirRead = new System.Windows.Forms.CheckBox();
            this.m_chkLegacyConfigurationWrite = new System.Windows.Forms.CheckBox();
            this.m_chkTFTPServer = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.chkEConf = new System.Windows.Forms.CheckBox();
            this.m_chkProgramCode = new System.Windows.Forms.CheckBox();
            this.m_chkPCPartnerWrite = new System.Windows.Forms.CheckBox();
            this.m_chkSysMonitor = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.HTTPCfgWrite_cb = new System.Windows.Forms.CheckBox();
            this.HTTPCfgRead_cb = new System.Windows.Forms.CheckBox();
            this.chkTAPI = new System.Windows.Forms.CheckBox();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.ApSupport_DGV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            this.Main_TLP.SuspendLayout();
            this.ApSupport_gb.SuspendLayout();
            this.ApControls_gb.SuspendLayout();
            this.APControls_TLP.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // ApSupport_DGV
            // 
            this.ApSupport_DGV.AllowUserToAddRows = false;
            this.ApSupport_DGV.AllowUserToDeleteRows = false;
            this.ApSupport_DGV.AllowUserToResizeRows = false;
            this.ApSupport_DGV.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.ApSupport_DGV.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ApSupport_DGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ApSupport_DGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Application_column,
            this.Active_column,
            this.Limitations_column});
            resources.ApplyResources(this.ApSupport_DGV, "ApSupport_DGV");
            this.ApSupport_DGV.Name = "ApSupport_DGV";
            this.ApSupport_DGV.RowHeadersVisible = false;
            // 
            // Application_column
            // 
            this.Application_column.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Application_column.DataPropertyName = "Description";
            resources.ApplyResources(this.Application_column, "Application_column");
            this.Application_column.Name = "Application_column";
            this.Application_column.ReadOnly = true;
            this.Application_column.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Active_column
            // 
            this.Active_column.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.Active_column.DataPropertyName = "StatusImage";
            resources.ApplyResources(this.Active_column, "Active_column");
            this.Active_column.Name = "Active_column";
            this.Active_column.ReadOnly = true;
            // 
            // Limitations_column
            // 
            this.Limitations_column.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Limitations_column.DataPropertyName = "Hint";
            resources.ApplyResources(this.Limitations_column, "Limitations_column");
            this.Limitations_column.Name = "Limitations_column";
            this.Limitations_column.ReadOnly = true;
            this.Limitations_column.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // RightsImages
            // 
            this.RightsImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("RightsImages.ImageStream")));
            this.RightsImages.TransparentColor = System.Drawing.Color.Transparent;
            this.RightsImages.Images.SetKeyName(0, "");
            this.RightsImages.Images.SetKeyName(1, "tick.bmp");
            this.RightsImages.Images.SetKeyName(2, "hash.bmp");
            // 
            // warningProvider
            // 
            this.warningProvider.ContainerControl = this;
            resources.ApplyResources(this.warningProvider, "warningProvider");
            // 
            // Main_TLP
            // 
            resources.ApplyResources(this.Main_TLP, "Main_TLP", System.Globalization.CultureInfo.InvariantCulture);
            this.Main_TLP.Controls.Add(this.ApSupport_gb, 0, 1);
            this.Main_TLP.Controls.Add(this.ApControls_gb, 0, 0);
            this.Main_TLP.Name = "Main_TLP";
            // 
            // ApSupport_gb
            // 
            resources.ApplyResources(this.ApSupport_gb, "ApSupport_gb");
            this.ApSupport_gb.Controls.Add(this.ApSupport_DGV);
            this.ApSupport_gb.Name = "ApSupport_gb";
            this.ApSupport_gb.TabStop = false;
            // 
            // ApControls_gb
            // 
            resources.ApplyResources(this.ApControls_gb, "ApControls_gb");
            this.ApControls_gb.Controls.Add(this.APControls_TLP);
            this.ApControls_gb.Name = "ApControls_gb";
            this.ApControls_gb.TabStop = false;
            // 
            // APControls_TLP
            // 
            resources.ApplyResources(this.APControls_TLP, "APControls_TLP", System.Globalization.CultureInfo.InvariantCulture);
            this.APControls_TLP.Controls.Add(this.tableLayoutPanel1, 0, 0);
            this.APControls_TLP.Controls.Add(this.tableLayoutPanel2, 2, 0);
            this.APControls_TLP.Controls.Add(this.tableLayoutPanel3, 4, 0);
            this.APControls_TLP.Name = "APControls_TLP";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1", System.Globalization.CultureInfo.InvariantCulture);
            this.tableLayoutPanel1.Controls.Add(this.m_chkVMProActive, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.m_chkLegacyConfiguration, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_chkTFTPDirRead, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.m_chkLegacyConfigurationWrite, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_chkTFTPServer, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // m_chkVMProActive
            // 
            resources.ApplyResources(this.m_chkVMProActive, "m_chkVMProActive");
            this.m_chkVMProActive.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindingSource1, "bVMPro", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.m_chkVMProActive.Name = "m_chkVMProActive";
            this.m_chkVMProActive.UseVisualStyleBackColor = true;
            this.m_chkVMProActive.CheckedChanged += new System.EventHandler(this.m_chkVMProActive_CheckedChanged);
            // 
            // bindingSource1
            // 
            this.bindingSource1.DataSource = typeof(LegacyApplicationSettings);
            // 
            // m_chkLegacyConfiguration
            // 
            resources.ApplyResources(this.m_chkLegacyConfiguration, "m_chkLegacyConfiguration");
            this.m_chkLegacyConfiguration.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindingSource1, "bConfigRead", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.m_chkLegacyConfiguration.Name = "m_chkLegacyConfiguration";
            this.m_chkLegacyConfiguration.UseVisualStyleBackColor = true;
            this.m_chkLegacyConfiguration.CheckedChanged += new System.EventHandler(this.m_chkLegacyConfiguration_CheckedChanged);
            // 
            // m_chkTFTPDirRead
            // 
            resources.ApplyResources(this.m_chkTFTPDirRead, "m_chkTFTPDirRead");
            this.m_chkTFTPDirRead.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindingSource1, "bTFTPDirRead", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.m_chkTFTPDirRead.Name = "m_chkTFTPDirRead";
            this.m_chkTFTPDirRead.UseVisualStyleBackColor = true;
            this.m_chkTFTPDirRead.CheckedChanged += new System.EventHandler(this.m_chkTFTPDirRead_CheckedChanged);
            // 
            // m_chkLegacyConfigurationWrite
            // 
            resources.ApplyResources(this.m_chkLegacyConfigurationWrite, "m_chkLegacyConfigurationWrite");
            this.m_chkLegacyConfigurationWrite.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindingSource1, "bConfigWrite", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.m_chkLegacyConfigurationWrite.Name = "m_chkLegacyConfigurationWrite";
            this.m_chkLegacyConfigurationWrite.UseVisualStyleBackColor = true;
            this.m_chkLegacyConfigurationWrite.CheckedChanged += new System.EventHandler(this.m_chkLegacyConfigurationWrite_CheckedChanged);
            // 
            // m_chkTFTPServer
            // 
            resources.ApplyResources(this.m_chkTFTPServer, "m_chkTFTPServer");
            this.m_chkTFTPServer.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindingSource1, "bTftpServer", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.m_chkTFTPServer.Name = "m_chkTFTPServer";
            this.m_chkTFTPServer.UseVisualStyleBackColor = true;
            this.m_chkTFTPServer.CheckedChanged += new System.EventHandler(this.m_chkTFTPServer_CheckedChanged);
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2", System.Globalization.CultureInfo.InvariantCulture);
            this.tableLayoutPanel2.Controls.Add(this.chkEConf, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_chkProgramCode, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.m_chkPCPartnerWrite, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.m_chkSysMonitor, 0, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // chkEConf
            // 
            resources.ApplyResources(this.chkEConf, "chkEConf");
            this.chkEConf.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindingSource1, "bEConf", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkEConf.Name = "chkEConf";
            this.chkEConf.UseVisualStyleBackColor = true;
            this.chkEConf.CheckedChanged += new System.EventHandler(this.chkEConf_CheckedChanged);
            // 
            // m_chkProgramCode
            // 
            resources.ApplyResources(this.m_chkProgramCode, "m_chkProgramCode");
            this.m_chkProgramCode.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindingSource1, "bFirmwareUpdate", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.m_chkProgramCode.Name = "m_chkProgramCode";
            this.m_chkProgramCode.UseVisualStyleBackColor = true;
            this.m_chkProgramCode.CheckedChanged += new System.EventHandler(this.m_chkProgramCode_CheckedChanged);
            // 
            // m_chkPCPartnerWrite
            // 
            resources.ApplyResources(this.m_chkPCPartnerWrite, "m_chkPCPartnerWrite");
            this.m_chkPCPartnerWrite.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindingSource1, "bPCPartner", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.m_chkPCPartnerWrite.Name = "m_chkPCPartnerWrite";
            this.m_chkPCPartnerWrite.UseVisualStyleBackColor = true;
            this.m_chkPCPartnerWrite.CheckedChanged += new System.EventHandler(this.m_chkPCPartnerWrite_CheckedChanged);
            // 
            // m_chkSysMonitor
            // 
            resources.ApplyResources(this.m_chkSysMonitor, "m_chkSysMonitor");
            this.m_chkSysMonitor.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindingSource1, "bSysMon", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.m_chkSysMonitor.Name = "m_chkSysMonitor";
            this.m_chkSysMonitor.UseVisualStyleBackColor = true;
            this.m_chkSysMonitor.CheckedChanged += new System.EventHandler(this.m_chkSysMonitor_CheckedChanged);
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3", System.Globalization.CultureInfo.InvariantCulture);
            this.tableLayoutPanel3.Controls.Add(this.HTTPCfgWrite_cb, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.HTTPCfgRead_cb, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.chkTAPI, 0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // HTTPCfgWrite_cb
            // 
            resources.ApplyResources(this.HTTPCfgWrite_cb, "HTTPCfgWrite_cb");
            this.HTTPCfgWrite_cb.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindingSource1, "bHTTPConfigWrite", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.HTTPCfgWrite_cb.Name = "HTTPCfgWrite_cb";
            this.HTTPCfgWrite_cb.UseVisualStyleBackColor = true;
            this.HTTPCfgWrite_cb.CheckedChanged += new System.EventHandler(this.HTTPCfgWrite_cb_CheckedChanged);
            // 
            // HTTPCfgRead_cb
            // 
            resources.ApplyResources(this.HTTPCfgRead_cb, "HTTPCfgRead_cb");
            this.HTTPCfgRead_cb.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindingSource1, "bHTTPConfigRead", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.HTTPCfgRead_cb.Name = "HTTPCfgRead_cb";
            this.HTTPCfgRead_cb.UseVisualStyleBackColor = true;
            this.HTTPCfgRead_cb.CheckedChanged += new System.EventHandler(this.HTTPCfgRead_cb_CheckedChanged);
            // 
            // chkTAPI
            // 
            resources.ApplyResources(this.chkTAPI, "chkTAPI");
            this.chkTAPI.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindingSource1, "bTAPI", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkTAPI.Name = "chkTAPI";
            this.chkTAPI.UseVisualStyleBackColor = true;
            this.chkTAPI.CheckedChanged += new System.EventHandler(this.chkTAPI_CheckedChanged);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn1.DataPropertyName = "Description";
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.dataGridViewImageColumn1.DataPropertyName = "StatusImage";
            resources.ApplyResources(this.dataGridViewImageColumn1, "dataGridViewImageColumn1");
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn2.DataPropertyName = "Hint";
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // LegacyApplicationSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Main_TLP);
            this.MinimumSize = new System.Drawing.Size(449, 262);
            this.Name = "LegacyApplicationSettings";
            this.Load += new System.EventHandler(this.LegacyApplicationSettings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ApSupport_DGV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            this.Main_TLP.ResumeLayout(false);
            this.Main_TLP.PerformLayout();
            this.ApSupport_gb.ResumeLayout(false);
            this.ApControls_gb.ResumeLayout(false);
            this.ApControls_gb.PerformLayout();
            this.APControls_TLP.ResumeLayout(false);
            this.APControls_TLP.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.ImageList RightsImages;
        private System.Windows.Forms.ErrorProvider warningProvider;
        private System.Windows.Forms.GroupBox ApControls_gb;
        private System.Windows.Forms.TableLayoutPanel APControls_TLP;
        private System.Windows.Forms.CheckBox m_chkLegacyConfiguration;
        private System.Windows.Forms.CheckBox chkTAPI;
        private System.Windows.Forms.CheckBox m_chkPCPartnerWrite;
        private System.Windows.Forms.CheckBox m_chkProgramCode;
        private System.Windows.Forms.CheckBox m_chkLegacyConfigurationWrite;
        private System.Windows.Forms.CheckBox m_chkVMProActive;
        private System.Windows.Forms.CheckBox chkEConf;
        private System.Windows.Forms.CheckBox HTTPCfgRead_cb;
        private System.Windows.Forms.CheckBox HTTPCfgWrite_cb;
        private System.Windows.Forms.GroupBox ApSupport_gb;
        private System.Windows.Forms.TableLayoutPanel Main_TLP;
        private System.Windows.Forms.DataGridView ApSupport_DGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn Application_column;
        private System.Windows.Forms.DataGridViewImageColumn Active_column;
        private System.Windows.Forms.DataGridViewTextBoxColumn Limitations_column;
        private System.Windows.Forms.CheckBox m_chkSysMonitor;
        private System.Windows.Forms.CheckBox m_chkTFTPDirRead;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.CheckBox m_chkTFTPServer;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
    }
}
