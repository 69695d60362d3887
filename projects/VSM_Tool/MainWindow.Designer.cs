namespace VSM_Tool
{
    partial class MainWindow
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadDCFGToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dCFGToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disconnectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.turnOFFWatchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeCableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reconnectDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.load_107_lcfg = new System.Windows.Forms.ToolStripMenuItem();
            this.load_185_lcfg = new System.Windows.Forms.ToolStripMenuItem();
            this.load_108_lcfg = new System.Windows.Forms.ToolStripMenuItem();
            this.load_188_lcfg = new System.Windows.Forms.ToolStripMenuItem();
            this.load_107_dcfg = new System.Windows.Forms.ToolStripMenuItem();
            this.load_185_dcfg = new System.Windows.Forms.ToolStripMenuItem();
            this.load_1851_dcfg = new System.Windows.Forms.ToolStripMenuItem();
            this.load_1852_dcfg = new System.Windows.Forms.ToolStripMenuItem();
            this.load_108_dcfg = new System.Windows.Forms.ToolStripMenuItem();
            this.load_188_dcfg = new System.Windows.Forms.ToolStripMenuItem();
            this.startLoggingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopLoggingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.getLogFileToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.logADPDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logPPGToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startDebugDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logConverterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cloudUploadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.firmwareUpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolUpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.consoleViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.EEPROMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.debugInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.releaseNoteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.UDPOptionstoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.ts_lbldeviceID = new System.Windows.Forms.ToolStripStatusLabel();
            this.ts_copy = new System.Windows.Forms.ToolStripStatusLabel();
            this.tbl_status = new System.Windows.Forms.TableLayoutPanel();
            this.lbl_Bridge = new System.Windows.Forms.Label();
            this.lbl_Bridge_caption = new System.Windows.Forms.Label();
            this.lbl_Comport = new System.Windows.Forms.Label();
            this.lbl_Comport_caption = new System.Windows.Forms.Label();
            this.lbl_Sensor = new System.Windows.Forms.Label();
            this.lbl_Sensor_caption = new System.Windows.Forms.Label();
            this.lbl_sensorname = new System.Windows.Forms.Label();
            this.lbl_sensorname_caption = new System.Windows.Forms.Label();
            this.lbl_Bat_lvl = new System.Windows.Forms.Label();
            this.lbl_Bat_lvl_caption = new System.Windows.Forms.Label();
            this.lbl_batterystatus = new System.Windows.Forms.Label();
            this.lbl_batterystatus_caption = new System.Windows.Forms.Label();
            this.lbl_fw_version = new System.Windows.Forms.Label();
            this.lbl_fw_version_caption = new System.Windows.Forms.Label();
            this.lbl_PS_Version = new System.Windows.Forms.Label();
            this.lbl_PS_Version_caption = new System.Windows.Forms.Label();
            this.lbl_hardwareID = new System.Windows.Forms.Label();
            this.lbl_hardwareID_caption = new System.Windows.Forms.Label();
            this.lbl_bomID = new System.Windows.Forms.Label();
            this.lbl_bomID_caption = new System.Windows.Forms.Label();
            this.lbl_batch = new System.Windows.Forms.Label();
            this.lbl_batch_caption = new System.Windows.Forms.Label();
            this.lbl_Evalboard = new System.Windows.Forms.Label();
            this.lbl_Evalboard_caption = new System.Windows.Forms.Label();
            this.pb_bat = new System.Windows.Forms.PictureBox();
            this.errorProvider_Bat_Full = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProvider_Bat_Critical = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProvider_Bat_Low = new System.Windows.Forms.ErrorProvider(this.components);
            this.t = new System.Windows.Forms.Timer(this.components);
            this.nand_flash_size_check_timer = new System.Windows.Forms.Timer(this.components);
            this.getview_timer = new System.Windows.Forms.Timer(this.components);
            this.animate_timer = new System.Windows.Forms.Timer(this.components);
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.tbl_status.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_bat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider_Bat_Full)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider_Bat_Critical)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider_Bat_Low)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.loadDCFGToolStripMenuItem,
            this.logToolStripMenuItem,
            this.toolsToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(20, 60);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(560, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectToolStripMenuItem,
            this.disconnectToolStripMenuItem,
            this.restartToolStripMenuItem,
            this.turnOFFWatchToolStripMenuItem,
            this.removeCableToolStripMenuItem,
            this.reconnectDeviceToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "File";
            this.fileToolStripMenuItem.Click += new System.EventHandler(this.fileToolStripMenuItem_Click_1);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Text = "View";
            // 
            // loadDCFGToolStripMenuItem
            // 
            this.loadDCFGToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dCFGToolStripMenuItem,
            this.load_107_lcfg,
            this.load_185_lcfg,
            this.load_108_lcfg,
            this.load_188_lcfg});
            this.loadDCFGToolStripMenuItem.Name = "loadDCFGToolStripMenuItem";
            this.loadDCFGToolStripMenuItem.Text = "Load Config";
            this.loadDCFGToolStripMenuItem.Enabled = false;
            // 
            // logToolStripMenuItem
            // 
            this.logToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startLoggingToolStripMenuItem,
            this.stopLoggingToolStripMenuItem,
            this.fSToolStripMenuItem,
            this.getLogFileToolStripMenuItem1,
            this.logADPDToolStripMenuItem,
            this.logPPGToolStripMenuItem,
            this.startDebugDataToolStripMenuItem,
            this.openToolStripMenuItem,
            this.logConverterToolStripMenuItem,
            this.cloudUploadToolStripMenuItem});
            this.logToolStripMenuItem.Name = "logToolStripMenuItem";
            this.logToolStripMenuItem.Text = "Log";
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.firmwareUpdateToolStripMenuItem,
            this.toolUpdateToolStripMenuItem,
            this.consoleViewToolStripMenuItem,
            this.EEPROMToolStripMenuItem,
            this.optionsToolStripMenuItem,
            this.debugInfoToolStripMenuItem,
            this.releaseNoteToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Text = "Tools";
            // 
            // dCFGToolStripMenuItem
            // 
            this.dCFGToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.load_107_dcfg,
            this.load_185_dcfg,
            this.load_1851_dcfg,
            this.load_1852_dcfg,
            this.load_108_dcfg,
            this.load_188_dcfg});
            this.dCFGToolStripMenuItem.Name = "dCFGToolStripMenuItem";
            this.dCFGToolStripMenuItem.Text = "DCFG";
            this.dCFGToolStripMenuItem.Click += new System.EventHandler(this.dCFGToolStripMenuItem_Click);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionsToolStripMenuItem1,
            this.UDPOptionstoolStripMenuItem});
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Text = "Options";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // connectToolStripMenuItem
            // 
            this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
            this.connectToolStripMenuItem.Text = "Connect";
            // 
            // disconnectToolStripMenuItem
            // 
            this.disconnectToolStripMenuItem.Name = "disconnectToolStripMenuItem";
            this.disconnectToolStripMenuItem.Text = "Disconnect";
            this.disconnectToolStripMenuItem.Enabled = false;
            this.disconnectToolStripMenuItem.Click += new System.EventHandler(this.disconnectToolStripMenuItem_Click);
            // 
            // restartToolStripMenuItem
            // 
            this.restartToolStripMenuItem.Name = "restartToolStripMenuItem";
            this.restartToolStripMenuItem.Text = "Restart";
            this.restartToolStripMenuItem.Click += new System.EventHandler(this.restartToolStripMenuItem_Click);
            // 
            // turnOFFWatchToolStripMenuItem
            // 
            this.turnOFFWatchToolStripMenuItem.Name = "turnOFFWatchToolStripMenuItem";
            this.turnOFFWatchToolStripMenuItem.Text = "Turn OFF Watch";
            this.turnOFFWatchToolStripMenuItem.Enabled = false;
            this.turnOFFWatchToolStripMenuItem.Click += new System.EventHandler(this.turnOFFWatchToolStripMenuItem_Click);
            // 
            // removeCableToolStripMenuItem
            // 
            this.removeCableToolStripMenuItem.Name = "removeCableToolStripMenuItem";
            this.removeCableToolStripMenuItem.Text = "Remove Cable";
            this.removeCableToolStripMenuItem.Enabled = false;
            this.removeCableToolStripMenuItem.Click += new System.EventHandler(this.removeCableToolStripMenuItem_Click);
            // 
            // reconnectDeviceToolStripMenuItem
            // 
            this.reconnectDeviceToolStripMenuItem.Name = "reconnectDeviceToolStripMenuItem";
            this.reconnectDeviceToolStripMenuItem.Text = "Reconnect Device";
            this.reconnectDeviceToolStripMenuItem.Enabled = false;
            this.reconnectDeviceToolStripMenuItem.Click += new System.EventHandler(this.reconnectDeviceToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // load_107_lcfg
            // 
            this.load_107_lcfg.Name = "load_107_lcfg";
            this.load_107_lcfg.Text = "ADPD107 LCFG";
            this.load_107_lcfg.CheckOnClick = false;
            this.load_107_lcfg.Click += new System.EventHandler(this.load_107_lcfg_Click);
            // 
            // load_185_lcfg
            // 
            this.load_185_lcfg.Name = "load_185_lcfg";
            this.load_185_lcfg.Text = "ADPD185 LCFG";
            this.load_185_lcfg.CheckOnClick = false;
            this.load_185_lcfg.Click += new System.EventHandler(this.load_185_lcfg_Click);
            // 
            // load_108_lcfg
            // 
            this.load_108_lcfg.Name = "load_108_lcfg";
            this.load_108_lcfg.Text = "ADPD108 LCFG";
            this.load_108_lcfg.CheckOnClick = false;
            this.load_108_lcfg.Click += new System.EventHandler(this.load_108_lcfg_Click);
            // 
            // load_188_lcfg
            // 
            this.load_188_lcfg.Name = "load_188_lcfg";
            this.load_188_lcfg.Text = "ADPD188 LCFG";
            this.load_188_lcfg.CheckOnClick = false;
            this.load_188_lcfg.Click += new System.EventHandler(this.load_188_lcfg_Click);
            // 
            // load_107_dcfg
            // 
            this.load_107_dcfg.Name = "load_107_dcfg";
            this.load_107_dcfg.Text = "ADPD107 DCFG";
            this.load_107_dcfg.CheckOnClick = false;
            this.load_107_dcfg.Click += new System.EventHandler(this.load_107_dcfg_Click);
            // 
            // load_185_dcfg
            // 
            this.load_185_dcfg.Name = "load_185_dcfg";
            this.load_185_dcfg.Text = "ADPD185 DCFG";
            this.load_185_dcfg.CheckOnClick = false;
            this.load_185_dcfg.Click += new System.EventHandler(this.load_185_dcfg_Click);
            // 
            // load_1851_dcfg
            // 
            this.load_1851_dcfg.Name = "load_1851_dcfg";
            this.load_1851_dcfg.Text = "ADPD1851 DCFG";
            this.load_1851_dcfg.CheckOnClick = false;
            this.load_1851_dcfg.Click += new System.EventHandler(this.load_1851_dcfg_Click);
            // 
            // load_1852_dcfg
            // 
            this.load_1852_dcfg.Name = "load_1852_dcfg";
            this.load_1852_dcfg.Text = "ADPD1852 DCFG";
            this.load_1852_dcfg.CheckOnClick = false;
            this.load_1852_dcfg.Click += new System.EventHandler(this.load_1852_dcfg_Click);
            // 
            // load_108_dcfg
            // 
            this.load_108_dcfg.Name = "load_108_dcfg";
            this.load_108_dcfg.Text = "ADPD108 DCFG";
            this.load_108_dcfg.CheckOnClick = false;
            this.load_108_dcfg.Click += new System.EventHandler(this.load_108_dcfg_Click);
            // 
            // load_188_dcfg
            // 
            this.load_188_dcfg.Name = "load_188_dcfg";
            this.load_188_dcfg.Text = "ADPD188 DCFG";
            this.load_188_dcfg.CheckOnClick = false;
            this.load_188_dcfg.Click += new System.EventHandler(this.load_188_dcfg_Click);
            // 
            // startLoggingToolStripMenuItem
            // 
            this.startLoggingToolStripMenuItem.Name = "startLoggingToolStripMenuItem";
            this.startLoggingToolStripMenuItem.Text = "Start Logging";
            this.startLoggingToolStripMenuItem.Enabled = false;
            this.startLoggingToolStripMenuItem.Click += new System.EventHandler(this.startLoggingToolStripMenuItem_Click);
            // 
            // stopLoggingToolStripMenuItem
            // 
            this.stopLoggingToolStripMenuItem.Name = "stopLoggingToolStripMenuItem";
            this.stopLoggingToolStripMenuItem.Text = "Stop Logging";
            this.stopLoggingToolStripMenuItem.Enabled = false;
            this.stopLoggingToolStripMenuItem.Click += new System.EventHandler(this.stopLoggingToolStripMenuItem_Click);
            // 
            // fSToolStripMenuItem
            // 
            this.fSToolStripMenuItem.Name = "fSToolStripMenuItem";
            this.fSToolStripMenuItem.Text = "Logging Window";
            this.fSToolStripMenuItem.Enabled = false;
            this.fSToolStripMenuItem.Click += new System.EventHandler(this.fSToolStripMenuItem_Click);
            // 
            // getLogFileToolStripMenuItem1
            // 
            this.getLogFileToolStripMenuItem1.Name = "getLogFileToolStripMenuItem1";
            this.getLogFileToolStripMenuItem1.Text = "Get Log File";
            this.getLogFileToolStripMenuItem1.Enabled = false;
            this.getLogFileToolStripMenuItem1.Click += new System.EventHandler(this.getLogFileToolStripMenuItem1_Click);
            // 
            // logADPDToolStripMenuItem
            // 
            this.logADPDToolStripMenuItem.Name = "logADPDToolStripMenuItem";
            this.logADPDToolStripMenuItem.Text = "Log ADPD";
            this.logADPDToolStripMenuItem.CheckOnClick = true;
            this.logADPDToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.logADPDToolStripMenuItem_CheckStateChanged);
            // 
            // logPPGToolStripMenuItem
            // 
            this.logPPGToolStripMenuItem.Name = "logPPGToolStripMenuItem";
            this.logPPGToolStripMenuItem.Text = "Log PPG";
            this.logPPGToolStripMenuItem.Click += new System.EventHandler(this.logPPGToolStripMenuItem_Click);
            // 
            // startDebugDataToolStripMenuItem
            // 
            this.startDebugDataToolStripMenuItem.Name = "startDebugDataToolStripMenuItem";
            this.startDebugDataToolStripMenuItem.Text = "Start Debug Record";
            this.startDebugDataToolStripMenuItem.Click += new System.EventHandler(this.startDebugDataToolStripMenuItem_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Text = "Open Log Folder";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // logConverterToolStripMenuItem
            // 
            this.logConverterToolStripMenuItem.Name = "logConverterToolStripMenuItem";
            this.logConverterToolStripMenuItem.Text = "Log Converter";
            this.logConverterToolStripMenuItem.Click += new System.EventHandler(this.logConverterToolStripMenuItem_Click);
            // 
            // cloudUploadToolStripMenuItem
            // 
            this.cloudUploadToolStripMenuItem.Name = "cloudUploadToolStripMenuItem";
            this.cloudUploadToolStripMenuItem.Text = "Cloud Upload";
            this.cloudUploadToolStripMenuItem.Click += new System.EventHandler(this.cloudUploadToolStripMenuItem_Click);
            // 
            // firmwareUpdateToolStripMenuItem
            // 
            this.firmwareUpdateToolStripMenuItem.Name = "firmwareUpdateToolStripMenuItem";
            this.firmwareUpdateToolStripMenuItem.Text = "Firmware Update";
            this.firmwareUpdateToolStripMenuItem.Click += new System.EventHandler(this.firmwareUpdateToolStripMenuItem_Click);
            // 
            // toolUpdateToolStripMenuItem
            // 
            this.toolUpdateToolStripMenuItem.Name = "toolUpdateToolStripMenuItem";
            this.toolUpdateToolStripMenuItem.Text = "Tool Update";
            this.toolUpdateToolStripMenuItem.Click += new System.EventHandler(this.toolUpdateToolStripMenuItem_Click);
            // 
            // consoleViewToolStripMenuItem
            // 
            this.consoleViewToolStripMenuItem.Name = "consoleViewToolStripMenuItem";
            this.consoleViewToolStripMenuItem.Text = "Console View";
            this.consoleViewToolStripMenuItem.Enabled = false;
            this.consoleViewToolStripMenuItem.Click += new System.EventHandler(this.consoleViewToolStripMenuItem_Click);
            // 
            // EEPROMToolStripMenuItem
            // 
            this.EEPROMToolStripMenuItem.Name = "EEPROMToolStripMenuItem";
            this.EEPROMToolStripMenuItem.Text = "EEPROM";
            this.EEPROMToolStripMenuItem.Enabled = false;
            this.EEPROMToolStripMenuItem.Click += new System.EventHandler(this.EEPROMToolStripMenuItem_Click);
            // 
            // debugInfoToolStripMenuItem
            // 
            this.debugInfoToolStripMenuItem.Name = "debugInfoToolStripMenuItem";
            this.debugInfoToolStripMenuItem.Text = "Debug Info";
            this.debugInfoToolStripMenuItem.Enabled = false;
            this.debugInfoToolStripMenuItem.Click += new System.EventHandler(this.debugInfoToolStripMenuItem_Click);
            // 
            // releaseNoteToolStripMenuItem
            // 
            this.releaseNoteToolStripMenuItem.Name = "releaseNoteToolStripMenuItem";
            this.releaseNoteToolStripMenuItem.Text = "Release Note";
            this.releaseNoteToolStripMenuItem.Click += new System.EventHandler(this.releaseNoteToolStripMenuItem_Click);
            // 
            // optionsToolStripMenuItem1
            // 
            this.optionsToolStripMenuItem1.Name = "optionsToolStripMenuItem1";
            this.optionsToolStripMenuItem1.Text = "Cloud Options";
            this.optionsToolStripMenuItem1.Click += new System.EventHandler(this.optionsToolStripMenuItem1_Click);
            // 
            // UDPOptionstoolStripMenuItem
            // 
            this.UDPOptionstoolStripMenuItem.Name = "UDPOptionstoolStripMenuItem";
            this.UDPOptionstoolStripMenuItem.Text = "UDP Options";
            this.UDPOptionstoolStripMenuItem.Click += new System.EventHandler(this.UDPOptionstoolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.ts_lbldeviceID,
            this.ts_copy});
            this.statusStrip1.Location = new System.Drawing.Point(20, 358);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(560, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Spring = true;
            this.toolStripStatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripStatusLabel1.Text = "Not Connected";
            this.ts_lbldeviceID.Name = "ts_lbldeviceID";
            this.ts_lbldeviceID.Text = "--";
            this.ts_copy.Name = "ts_copy";
            this.ts_copy.Text = "Copy";
            this.ts_copy.IsLink = true;
            this.ts_copy.Enabled = false;
            this.ts_copy.Click += new System.EventHandler(this.ts_copy_Click);
            // 
            // tbl_status
            // 
            this.tbl_status.ColumnCount = 2;
            this.tbl_status.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tbl_status.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbl_status.RowCount = 12;
            this.tbl_status.Location = new System.Drawing.Point(20, 90);
            this.tbl_status.Name = "tbl_status";
            this.tbl_status.Size = new System.Drawing.Size(560, 264);
            this.tbl_status.TabIndex = 1;
            this.tbl_status.Controls.Add(this.lbl_Bridge_caption, 0, 0);
            this.tbl_status.Controls.Add(this.lbl_Bridge, 1, 0);
            this.tbl_status.Controls.Add(this.lbl_Comport_caption, 0, 1);
            this.tbl_status.Controls.Add(this.lbl_Comport, 1, 1);
            this.tbl_status.Controls.Add(this.lbl_Sensor_caption, 0, 2);
            this.tbl_status.Controls.Add(this.lbl_Sensor, 1, 2);
            this.tbl_status.Controls.Add(this.lbl_sensorname_caption, 0, 3);
            this.tbl_status.Controls.Add(this.lbl_sensorname, 1, 3);
            this.tbl_status.Controls.Add(this.lbl_Bat_lvl_caption, 0, 4);
            this.tbl_status.Controls.Add(this.lbl_Bat_lvl, 1, 4);
            this.tbl_status.Controls.Add(this.lbl_batterystatus_caption, 0, 5);
            this.tbl_status.Controls.Add(this.lbl_batterystatus, 1, 5);
            this.tbl_status.Controls.Add(this.lbl_fw_version_caption, 0, 6);
            this.tbl_status.Controls.Add(this.lbl_fw_version, 1, 6);
            this.tbl_status.Controls.Add(this.lbl_PS_Version_caption, 0, 7);
            this.tbl_status.Controls.Add(this.lbl_PS_Version, 1, 7);
            this.tbl_status.Controls.Add(this.lbl_hardwareID_caption, 0, 8);
            this.tbl_status.Controls.Add(this.lbl_hardwareID, 1, 8);
            this.tbl_status.Controls.Add(this.lbl_bomID_caption, 0, 9);
            this.tbl_status.Controls.Add(this.lbl_bomID, 1, 9);
            this.tbl_status.Controls.Add(this.lbl_batch_caption, 0, 10);
            this.tbl_status.Controls.Add(this.lbl_batch, 1, 10);
            this.tbl_status.Controls.Add(this.lbl_Evalboard_caption, 0, 11);
            this.tbl_status.Controls.Add(this.lbl_Evalboard, 1, 11);
            this.lbl_Bridge_caption.AutoSize = true;
            this.lbl_Bridge_caption.Name = "lbl_Bridge_caption";
            this.lbl_Bridge_caption.Text = "Bridge:";
            this.lbl_Bridge.AutoSize = true;
            this.lbl_Bridge.Name = "lbl_Bridge";
            this.lbl_Bridge.Text = "";
            this.lbl_Comport_caption.AutoSize = true;
            this.lbl_Comport_caption.Name = "lbl_Comport_caption";
            this.lbl_Comport_caption.Text = "Port:";
            this.lbl_Comport.AutoSize = true;
            this.lbl_Comport.Name = "lbl_Comport";
            this.lbl_Comport.Text = "--";
            this.lbl_Sensor_caption.AutoSize = true;
            this.lbl_Sensor_caption.Name = "lbl_Sensor_caption";
            this.lbl_Sensor_caption.Text = "Sensor:";
            this.lbl_Sensor.AutoSize = true;
            this.lbl_Sensor.Name = "lbl_Sensor";
            this.lbl_Sensor.Text = "";
            this.lbl_sensorname_caption.AutoSize = true;
            this.lbl_sensorname_caption.Name = "lbl_sensorname_caption";
            this.lbl_sensorname_caption.Text = "Sensor name:";
            this.lbl_sensorname.AutoSize = true;
            this.lbl_sensorname.Name = "lbl_sensorname";
            this.lbl_sensorname.Text = "";
            this.lbl_Bat_lvl_caption.AutoSize = true;
            this.lbl_Bat_lvl_caption.Name = "lbl_Bat_lvl_caption";
            this.lbl_Bat_lvl_caption.Text = "Battery:";
            this.lbl_Bat_lvl.AutoSize = true;
            this.lbl_Bat_lvl.Name = "lbl_Bat_lvl";
            this.lbl_Bat_lvl.Text = "--";
            this.lbl_batterystatus_caption.AutoSize = true;
            this.lbl_batterystatus_caption.Name = "lbl_batterystatus_caption";
            this.lbl_batterystatus_caption.Text = "Battery status:";
            this.lbl_batterystatus.AutoSize = true;
            this.lbl_batterystatus.Name = "lbl_batterystatus";
            this.lbl_batterystatus.Text = "";
            this.lbl_fw_version_caption.AutoSize = true;
            this.lbl_fw_version_caption.Name = "lbl_fw_version_caption";
            this.lbl_fw_version_caption.Text = "PM firmware:";
            this.lbl_fw_version.AutoSize = true;
            this.lbl_fw_version.Name = "lbl_fw_version";
            this.lbl_fw_version.Text = "--";
            this.lbl_PS_Version_caption.AutoSize = true;
            this.lbl_PS_Version_caption.Name = "lbl_PS_Version_caption";
            this.lbl_PS_Version_caption.Text = "PS firmware:";
            this.lbl_PS_Version.AutoSize = true;
            this.lbl_PS_Version.Name = "lbl_PS_Version";
            this.lbl_PS_Version.Text = "--";
            this.lbl_hardwareID_caption.AutoSize = true;
            this.lbl_hardwareID_caption.Name = "lbl_hardwareID_caption";
            this.lbl_hardwareID_caption.Text = "HW ID:";
            this.lbl_hardwareID.AutoSize = true;
            this.lbl_hardwareID.Name = "lbl_hardwareID";
            this.lbl_hardwareID.Text = "--";
            this.lbl_bomID_caption.AutoSize = true;
            this.lbl_bomID_caption.Name = "lbl_bomID_caption";
            this.lbl_bomID_caption.Text = "BOM ID:";
            this.lbl_bomID.AutoSize = true;
            this.lbl_bomID.Name = "lbl_bomID";
            this.lbl_bomID.Text = "--";
            this.lbl_batch_caption.AutoSize = true;
            this.lbl_batch_caption.Name = "lbl_batch_caption";
            this.lbl_batch_caption.Text = "Batch:";
            this.lbl_batch.AutoSize = true;
            this.lbl_batch.Name = "lbl_batch";
            this.lbl_batch.Text = "--";
            this.lbl_Evalboard_caption.AutoSize = true;
            this.lbl_Evalboard_caption.Name = "lbl_Evalboard_caption";
            this.lbl_Evalboard_caption.Text = "Board:";
            this.lbl_Evalboard.AutoSize = true;
            this.lbl_Evalboard.Name = "lbl_Evalboard";
            this.lbl_Evalboard.Text = "--";
            // 
            // pb_bat
            // 
            this.pb_bat.Location = new System.Drawing.Point(540, 90);
            this.pb_bat.Name = "pb_bat";
            this.pb_bat.Size = new System.Drawing.Size(16, 16);
            this.pb_bat.Visible = false;
            this.errorProvider_Bat_Full.ContainerControl = this;
            this.errorProvider_Bat_Critical.ContainerControl = this;
            this.errorProvider_Bat_Low.ContainerControl = this;
            // 
            // t
            // 
            this.t.Interval = 5;
            // 
            // getview_timer
            // 
            this.getview_timer.Interval = 100;
            this.getview_timer.Tick += new System.EventHandler(this.GettingViews_Thread);
            // 
            // animate_timer
            // 
            this.animate_timer.Interval = 50;
            this.animate_timer.Tick += new System.EventHandler(this.animate_timer_Tick);
            // 
            // MainWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 400);
            this.Controls.Add(this.pb_bat);
            this.Controls.Add(this.tbl_status);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainWindow";
            this.Text = "VSM WaveTool";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainWindow_FormClosing);
            this.Load += new System.EventHandler(this.MainWindow_Load);
            this.Resize += new System.EventHandler(this.MainWindow_Resize);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tbl_status.ResumeLayout(false);
            this.tbl_status.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_bat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider_Bat_Full)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider_Bat_Critical)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider_Bat_Low)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadDCFGToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem logToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dCFGToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        protected System.Windows.Forms.ToolStripMenuItem connectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem disconnectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem restartToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem turnOFFWatchToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeCableToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reconnectDeviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem load_107_lcfg;
        private System.Windows.Forms.ToolStripMenuItem load_185_lcfg;
        private System.Windows.Forms.ToolStripMenuItem load_108_lcfg;
        private System.Windows.Forms.ToolStripMenuItem load_188_lcfg;
        private System.Windows.Forms.ToolStripMenuItem load_107_dcfg;
        private System.Windows.Forms.ToolStripMenuItem load_185_dcfg;
        private System.Windows.Forms.ToolStripMenuItem load_1851_dcfg;
        private System.Windows.Forms.ToolStripMenuItem load_1852_dcfg;
        private System.Windows.Forms.ToolStripMenuItem load_108_dcfg;
        private System.Windows.Forms.ToolStripMenuItem load_188_dcfg;
        private System.Windows.Forms.ToolStripMenuItem startLoggingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stopLoggingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fSToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem getLogFileToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem logADPDToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem logPPGToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem startDebugDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem logConverterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cloudUploadToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem firmwareUpdateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolUpdateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem consoleViewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem EEPROMToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem debugInfoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem releaseNoteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem UDPOptionstoolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel ts_lbldeviceID;
        private System.Windows.Forms.ToolStripStatusLabel ts_copy;
        private System.Windows.Forms.TableLayoutPanel tbl_status;
        private System.Windows.Forms.Label lbl_Bridge;
        private System.Windows.Forms.Label lbl_Bridge_caption;
        private System.Windows.Forms.Label lbl_Comport;
        private System.Windows.Forms.Label lbl_Comport_caption;
        private System.Windows.Forms.Label lbl_Sensor;
        private System.Windows.Forms.Label lbl_Sensor_caption;
        private System.Windows.Forms.Label lbl_sensorname;
        private System.Windows.Forms.Label lbl_sensorname_caption;
        private System.Windows.Forms.Label lbl_Bat_lvl;
        private System.Windows.Forms.Label lbl_Bat_lvl_caption;
        private System.Windows.Forms.Label lbl_batterystatus;
        private System.Windows.Forms.Label lbl_batterystatus_caption;
        private System.Windows.Forms.Label lbl_fw_version;
        private System.Windows.Forms.Label lbl_fw_version_caption;
        private System.Windows.Forms.Label lbl_PS_Version;
        private System.Windows.Forms.Label lbl_PS_Version_caption;
        private System.Windows.Forms.Label lbl_hardwareID;
        private System.Windows.Forms.Label lbl_hardwareID_caption;
        private System.Windows.Forms.Label lbl_bomID;
        private System.Windows.Forms.Label lbl_bomID_caption;
        private System.Windows.Forms.Label lbl_batch;
        private System.Windows.Forms.Label lbl_batch_caption;
        private System.Windows.Forms.Label lbl_Evalboard;
        private System.Windows.Forms.Label lbl_Evalboard_caption;
        private System.Windows.Forms.PictureBox pb_bat;
        private System.Windows.Forms.ErrorProvider errorProvider_Bat_Full;
        private System.Windows.Forms.ErrorProvider errorProvider_Bat_Critical;
        private System.Windows.Forms.ErrorProvider errorProvider_Bat_Low;
        private System.Windows.Forms.Timer t;
        private System.Windows.Forms.Timer nand_flash_size_check_timer;
        private System.Windows.Forms.Timer getview_timer;
        private System.Windows.Forms.Timer animate_timer;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
    }
}
