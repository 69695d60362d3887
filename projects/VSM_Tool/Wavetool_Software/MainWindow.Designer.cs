namespace Wavetool_Software
{
    partial class MainWindow
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelConnection = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusPort = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusSensor = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripSpring = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripBattery = new System.Windows.Forms.ToolStripStatusLabel();
            this.errorProvider_Bat_Full = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProvider_Bat_Low = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProvider_Bat_Critical = new System.Windows.Forms.ErrorProvider(this.components);
            this.animate_timer = new System.Windows.Forms.Timer(this.components);
            this.MainToolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStrip_Connect_Disconnect = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStrip_FirmwareUpdate = new System.Windows.Forms.ToolStripButton();
            this.toolStrip_Settings = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStrip_About = new System.Windows.Forms.ToolStripButton();
            this.toolStrip_Help = new System.Windows.Forms.ToolStripButton();
            this.toolStrip_Reconnect = new System.Windows.Forms.ToolStripButton();
            this.TopPanel = new MetroFramework.Controls.MetroPanel();
            this.tableLayout_outer = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayout_sensors = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lbl_Sensors = new MetroFramework.Controls.MetroLabel();
            this.FlowPanel_Sensors = new System.Windows.Forms.FlowLayoutPanel();
            this.btn_ADPD = new System.Windows.Forms.Button();
            this.btn_ADXL = new System.Windows.Forms.Button();
            this.panel_SensorApplicationSeparator = new System.Windows.Forms.Panel();
            this.tableLayout_Application = new System.Windows.Forms.TableLayoutPanel();
            this.panel_Application = new System.Windows.Forms.Panel();
            this.lbl_Applications = new MetroFramework.Controls.MetroLabel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btn_ECG = new System.Windows.Forms.Button();
            this.btn_Gesture = new System.Windows.Forms.Button();
            this.btn_Smoke = new System.Windows.Forms.Button();
            this.btn_ppg = new System.Windows.Forms.Button();
            this.btn_proximity = new System.Windows.Forms.Button();
            this.btn_angle = new System.Windows.Forms.Button();
            this.btn_HR = new System.Windows.Forms.Button();
            this.btn_Temp = new System.Windows.Forms.Button();
            this.pnlConnectStatus = new System.Windows.Forms.Panel();
            this.pbConnect = new System.Windows.Forms.PictureBox();
            this.lblSensorMsg = new System.Windows.Forms.Label();
            this.btn_AD5940 = new System.Windows.Forms.Button();
            this.btn_BCM = new System.Windows.Forms.Button();
            this.metroLabel1 = new MetroFramework.Controls.MetroLabel();
            this.metroLabel2 = new MetroFramework.Controls.MetroLabel();
            this.toolTip_MainWindow = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutMain = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.tableLayoutHeader = new System.Windows.Forms.TableLayoutPanel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.lblPlatform = new MetroFramework.Controls.MetroLabel();
            this.btn_SPO2 = new System.Windows.Forms.Button();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider_Bat_Full)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider_Bat_Low)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider_Bat_Critical)).BeginInit();
            this.MainToolStrip.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.tableLayout_outer.SuspendLayout();
            this.tableLayout_sensors.SuspendLayout();
            this.panel2.SuspendLayout();
            this.FlowPanel_Sensors.SuspendLayout();
            this.tableLayout_Application.SuspendLayout();
            this.panel_Application.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.pnlConnectStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbConnect)).BeginInit();
            this.tableLayoutMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.tableLayoutHeader.SuspendLayout();
            this.panel3.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.Transparent;
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.Top;
            this.statusStrip1.GripMargin = new System.Windows.Forms.Padding(2, 2, 0, 2);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelConnection,
            this.toolStripStatusPort,
            this.toolStripStatusSensor,
            this.toolStripStatusLabel1,
            this.toolStripSpring,
            this.toolStripBattery});
            this.statusStrip1.Location = new System.Drawing.Point(5, 374);
            this.statusStrip1.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(463, 19);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.Stretch = false;
            this.statusStrip1.TabIndex = 9;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabelConnection
            // 
            this.toolStripStatusLabelConnection.Name = "toolStripStatusLabelConnection";
            this.toolStripStatusLabelConnection.Size = new System.Drawing.Size(0, 14);
            // 
            // toolStripStatusPort
            // 
            this.toolStripStatusPort.Name = "toolStripStatusPort";
            this.toolStripStatusPort.Size = new System.Drawing.Size(0, 14);
            // 
            // toolStripStatusSensor
            // 
            this.toolStripStatusSensor.Name = "toolStripStatusSensor";
            this.toolStripStatusSensor.Size = new System.Drawing.Size(0, 14);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusLabel1.Margin = new System.Windows.Forms.Padding(3, 0, 0, 2);
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(88, 17);
            this.toolStripStatusLabel1.Text = "Not Connected";
            // 
            // toolStripSpring
            // 
            this.toolStripSpring.Name = "toolStripSpring";
            this.toolStripSpring.Size = new System.Drawing.Size(308, 14);
            this.toolStripSpring.Spring = true;
            // 
            // toolStripBattery
            // 
            this.toolStripBattery.Image = global::Wavetool_Software.Properties.Resources.battery_full;
            this.toolStripBattery.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolStripBattery.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripBattery.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.toolStripBattery.Name = "toolStripBattery";
            this.toolStripBattery.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.toolStripBattery.Size = new System.Drawing.Size(49, 17);
            this.toolStripBattery.Text = "--";
            this.toolStripBattery.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // errorProvider_Bat_Full
            // 
            this.errorProvider_Bat_Full.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider_Bat_Full.ContainerControl = this;
            this.errorProvider_Bat_Full.Icon = ((System.Drawing.Icon)(resources.GetObject("errorProvider_Bat_Full.Icon")));
            // 
            // errorProvider_Bat_Low
            // 
            this.errorProvider_Bat_Low.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.AlwaysBlink;
            this.errorProvider_Bat_Low.ContainerControl = this;
            this.errorProvider_Bat_Low.Icon = ((System.Drawing.Icon)(resources.GetObject("errorProvider_Bat_Low.Icon")));
            // 
            // errorProvider_Bat_Critical
            // 
            this.errorProvider_Bat_Critical.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.AlwaysBlink;
            this.errorProvider_Bat_Critical.ContainerControl = this;
            this.errorProvider_Bat_Critical.Icon = ((System.Drawing.Icon)(resources.GetObject("errorProvider_Bat_Critical.Icon")));
            // 
            // animate_timer
            // 
            this.animate_timer.Enabled = true;
            this.animate_timer.Tick += new System.EventHandler(this.animate_timer_Tick);
            // 
            // MainToolStrip
            // 
            this.MainToolStrip.AutoSize = false;
            this.MainToolStrip.BackColor = System.Drawing.Color.White;
            this.MainToolStrip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.MainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStrip_Connect_Disconnect,
            this.toolStripSeparator2,
            this.toolStrip_FirmwareUpdate,
            this.toolStrip_Settings,
            this.toolStripSeparator3,
            this.toolStrip_About,
            this.toolStrip_Help,
            this.toolStrip_Reconnect});
            this.MainToolStrip.Location = new System.Drawing.Point(2, 67);
            this.MainToolStrip.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.MainToolStrip.Name = "MainToolStrip";
            this.MainToolStrip.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.MainToolStrip.Size = new System.Drawing.Size(464, 72);
            this.MainToolStrip.TabIndex = 10;
            this.MainToolStrip.Text = "toolStrip1";
            // 
            // toolStrip_Connect_Disconnect
            // 
            this.toolStrip_Connect_Disconnect.AutoSize = false;
            this.toolStrip_Connect_Disconnect.Image = global::Wavetool_Software.Properties.Resources.ToolStrip_Connect;
            this.toolStrip_Connect_Disconnect.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStrip_Connect_Disconnect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStrip_Connect_Disconnect.Name = "toolStrip_Connect_Disconnect";
            this.toolStrip_Connect_Disconnect.Size = new System.Drawing.Size(70, 70);
            this.toolStrip_Connect_Disconnect.Text = "Connect";
            this.toolStrip_Connect_Disconnect.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStrip_Connect_Disconnect.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStrip_Connect_Disconnect.ToolTipText = "Connect the device to start evaluation";
            this.toolStrip_Connect_Disconnect.Click += new System.EventHandler(this.toolStrip_Connect_Disconnect_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 72);
            // 
            // toolStrip_FirmwareUpdate
            // 
            this.toolStrip_FirmwareUpdate.AutoSize = false;
            this.toolStrip_FirmwareUpdate.Image = global::Wavetool_Software.Properties.Resources.FirmwareUpdate2;
            this.toolStrip_FirmwareUpdate.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStrip_FirmwareUpdate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStrip_FirmwareUpdate.Name = "toolStrip_FirmwareUpdate";
            this.toolStrip_FirmwareUpdate.Size = new System.Drawing.Size(70, 70);
            this.toolStrip_FirmwareUpdate.Text = "FW Update";
            this.toolStrip_FirmwareUpdate.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStrip_FirmwareUpdate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStrip_FirmwareUpdate.ToolTipText = "Load the firmware binary to the device";
            this.toolStrip_FirmwareUpdate.Click += new System.EventHandler(this.toolStrip_FirmwareUpdate_Click);
            // 
            // toolStrip_Settings
            // 
            this.toolStrip_Settings.AutoSize = false;
            this.toolStrip_Settings.Image = global::Wavetool_Software.Properties.Resources.SettingsUpdated;
            this.toolStrip_Settings.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStrip_Settings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStrip_Settings.Name = "toolStrip_Settings";
            this.toolStrip_Settings.Size = new System.Drawing.Size(70, 70);
            this.toolStrip_Settings.Text = "Settings";
            this.toolStrip_Settings.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStrip_Settings.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStrip_Settings.ToolTipText = "Configure the settings for Logging , EEPROM and UDP communication";
            this.toolStrip_Settings.Click += new System.EventHandler(this.toolStrip_Settings_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 72);
            // 
            // toolStrip_About
            // 
            this.toolStrip_About.AutoSize = false;
            this.toolStrip_About.Image = global::Wavetool_Software.Properties.Resources.About;
            this.toolStrip_About.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStrip_About.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStrip_About.Name = "toolStrip_About";
            this.toolStrip_About.Size = new System.Drawing.Size(70, 70);
            this.toolStrip_About.Text = "About";
            this.toolStrip_About.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStrip_About.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStrip_About.ToolTipText = "Shows the software and firmware version along with connected device information";
            this.toolStrip_About.Click += new System.EventHandler(this.toolStrip_About_Click);
            // 
            // toolStrip_Help
            // 
            this.toolStrip_Help.AutoSize = false;
            this.toolStrip_Help.Image = global::Wavetool_Software.Properties.Resources.Help;
            this.toolStrip_Help.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStrip_Help.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStrip_Help.Name = "toolStrip_Help";
            this.toolStrip_Help.Size = new System.Drawing.Size(70, 70);
            this.toolStrip_Help.Text = "Help";
            this.toolStrip_Help.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStrip_Help.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.toolStrip_Help.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStrip_Help.ToolTipText = "Open the getting started guide in browser to know more about the application usa" +
    "ge";
            this.toolStrip_Help.Click += new System.EventHandler(this.toolStrip_Help_Click);
            // 
            // toolStrip_Reconnect
            // 
            this.toolStrip_Reconnect.AutoSize = false;
            this.toolStrip_Reconnect.Image = global::Wavetool_Software.Properties.Resources.Sensor_Swap;
            this.toolStrip_Reconnect.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStrip_Reconnect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStrip_Reconnect.Name = "toolStrip_Reconnect";
            this.toolStrip_Reconnect.Size = new System.Drawing.Size(73, 70);
            this.toolStrip_Reconnect.Text = "Swap sensor";
            this.toolStrip_Reconnect.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStrip_Reconnect.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStrip_Reconnect.ToolTipText = "Swap the sensor";
            this.toolStrip_Reconnect.Visible = false;
            this.toolStrip_Reconnect.Click += new System.EventHandler(this.toolStrip_SwapSensor_Click);
            // 
            // TopPanel
            // 
            this.TopPanel.BackColor = System.Drawing.Color.White;
            this.TopPanel.Controls.Add(this.tableLayout_outer);
            this.TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopPanel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.TopPanel.HorizontalScrollbarBarColor = true;
            this.TopPanel.HorizontalScrollbarHighlightOnWheel = false;
            this.TopPanel.HorizontalScrollbarSize = 10;
            this.TopPanel.Location = new System.Drawing.Point(4, 174);
            this.TopPanel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.TopPanel.Name = "TopPanel";
            this.TopPanel.Size = new System.Drawing.Size(460, 197);
            this.TopPanel.TabIndex = 11;
            this.TopPanel.VerticalScrollbarBarColor = true;
            this.TopPanel.VerticalScrollbarHighlightOnWheel = false;
            this.TopPanel.VerticalScrollbarSize = 10;
            // 
            // tableLayout_outer
            // 
            this.tableLayout_outer.ColumnCount = 3;
            this.tableLayout_outer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayout_outer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 0F));
            this.tableLayout_outer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 75F));
            this.tableLayout_outer.Controls.Add(this.tableLayout_sensors, 0, 0);
            this.tableLayout_outer.Controls.Add(this.panel_SensorApplicationSeparator, 1, 0);
            this.tableLayout_outer.Controls.Add(this.tableLayout_Application, 2, 0);
            this.tableLayout_outer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayout_outer.Location = new System.Drawing.Point(0, 0);
            this.tableLayout_outer.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.tableLayout_outer.Name = "tableLayout_outer";
            this.tableLayout_outer.RowCount = 1;
            this.tableLayout_outer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayout_outer.Size = new System.Drawing.Size(460, 197);
            this.tableLayout_outer.TabIndex = 0;
            // 
            // tableLayout_sensors
            // 
            this.tableLayout_sensors.ColumnCount = 1;
            this.tableLayout_sensors.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayout_sensors.Controls.Add(this.panel2, 0, 0);
            this.tableLayout_sensors.Controls.Add(this.FlowPanel_Sensors, 0, 1);
            this.tableLayout_sensors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayout_sensors.Location = new System.Drawing.Point(3, 0);
            this.tableLayout_sensors.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tableLayout_sensors.Name = "tableLayout_sensors";
            this.tableLayout_sensors.RowCount = 2;
            this.tableLayout_sensors.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 0F));
            this.tableLayout_sensors.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayout_sensors.Size = new System.Drawing.Size(109, 197);
            this.tableLayout_sensors.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lbl_Sensors);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(103, 1);
            this.panel2.TabIndex = 1;
            // 
            // lbl_Sensors
            // 
            this.lbl_Sensors.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_Sensors.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Sensors.FontSize = MetroFramework.MetroLabelSize.Tall;
            this.lbl_Sensors.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.lbl_Sensors.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_Sensors.Location = new System.Drawing.Point(21, -13);
            this.lbl_Sensors.Name = "lbl_Sensors";
            this.lbl_Sensors.Size = new System.Drawing.Size(77, 25);
            this.lbl_Sensors.TabIndex = 0;
            this.lbl_Sensors.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_Sensors.UseCustomBackColor = true;
            this.lbl_Sensors.UseCustomForeColor = true;
            // 
            // FlowPanel_Sensors
            // 
            this.FlowPanel_Sensors.BackColor = System.Drawing.Color.LightGray;
            this.FlowPanel_Sensors.Controls.Add(this.btn_ADPD);
            this.FlowPanel_Sensors.Controls.Add(this.btn_ADXL);
            this.FlowPanel_Sensors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FlowPanel_Sensors.Location = new System.Drawing.Point(3, 3);
            this.FlowPanel_Sensors.Name = "FlowPanel_Sensors";
            this.FlowPanel_Sensors.Size = new System.Drawing.Size(103, 191);
            this.FlowPanel_Sensors.TabIndex = 2;
            // 
            // btn_ADPD
            // 
            this.btn_ADPD.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_ADPD.BackColor = System.Drawing.Color.Transparent;
            this.btn_ADPD.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_ADPD.FlatAppearance.BorderSize = 0;
            this.btn_ADPD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_ADPD.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.btn_ADPD.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.btn_ADPD.Image = global::Wavetool_Software.Properties.Resources.Sensors;
            this.btn_ADPD.Location = new System.Drawing.Point(7, 3);
            this.btn_ADPD.Margin = new System.Windows.Forms.Padding(7, 3, 3, 3);
            this.btn_ADPD.Name = "btn_ADPD";
            this.btn_ADPD.Size = new System.Drawing.Size(90, 85);
            this.btn_ADPD.TabIndex = 10;
            this.btn_ADPD.Tag = "ADPD Device";
            this.btn_ADPD.Text = "ADPD108";
            this.btn_ADPD.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.btn_ADPD.UseCompatibleTextRendering = true;
            this.btn_ADPD.UseVisualStyleBackColor = true;
            this.btn_ADPD.Click += new System.EventHandler(this.ViewSelectHandler);
            // 
            // btn_ADXL
            // 
            this.btn_ADXL.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_ADXL.BackColor = System.Drawing.Color.Transparent;
            this.btn_ADXL.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_ADXL.FlatAppearance.BorderSize = 0;
            this.btn_ADXL.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_ADXL.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.btn_ADXL.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.btn_ADXL.Image = global::Wavetool_Software.Properties.Resources.Sensors;
            this.btn_ADXL.Location = new System.Drawing.Point(7, 94);
            this.btn_ADXL.Margin = new System.Windows.Forms.Padding(7, 3, 3, 3);
            this.btn_ADXL.Name = "btn_ADXL";
            this.btn_ADXL.Size = new System.Drawing.Size(90, 85);
            this.btn_ADXL.TabIndex = 9;
            this.btn_ADXL.Tag = "ADXL Device";
            this.btn_ADXL.Text = "ADXL362";
            this.btn_ADXL.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.btn_ADXL.UseCompatibleTextRendering = true;
            this.btn_ADXL.UseVisualStyleBackColor = true;
            this.btn_ADXL.Click += new System.EventHandler(this.ViewSelectHandler);
            this.btn_ADXL.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_ViewItem_MouseDown);
            this.btn_ADXL.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btn_ViewItem_MouseUp);
            // 
            // panel_SensorApplicationSeparator
            // 
            this.panel_SensorApplicationSeparator.BackColor = System.Drawing.Color.White;
            this.panel_SensorApplicationSeparator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_SensorApplicationSeparator.Location = new System.Drawing.Point(118, 3);
            this.panel_SensorApplicationSeparator.Name = "panel_SensorApplicationSeparator";
            this.panel_SensorApplicationSeparator.Size = new System.Drawing.Size(1, 191);
            this.panel_SensorApplicationSeparator.TabIndex = 1;
            // 
            // tableLayout_Application
            // 
            this.tableLayout_Application.ColumnCount = 1;
            this.tableLayout_Application.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayout_Application.Controls.Add(this.panel_Application, 0, 0);
            this.tableLayout_Application.Controls.Add(this.flowLayoutPanel1, 0, 1);
            this.tableLayout_Application.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayout_Application.Location = new System.Drawing.Point(118, 0);
            this.tableLayout_Application.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tableLayout_Application.Name = "tableLayout_Application";
            this.tableLayout_Application.RowCount = 2;
            this.tableLayout_Application.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 0F));
            this.tableLayout_Application.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayout_Application.Size = new System.Drawing.Size(339, 197);
            this.tableLayout_Application.TabIndex = 2;
            // 
            // panel_Application
            // 
            this.panel_Application.Controls.Add(this.lbl_Applications);
            this.panel_Application.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Application.Location = new System.Drawing.Point(3, 3);
            this.panel_Application.Name = "panel_Application";
            this.panel_Application.Size = new System.Drawing.Size(333, 1);
            this.panel_Application.TabIndex = 2;
            // 
            // lbl_Applications
            // 
            this.lbl_Applications.AutoSize = true;
            this.lbl_Applications.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Applications.FontSize = MetroFramework.MetroLabelSize.Tall;
            this.lbl_Applications.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.lbl_Applications.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_Applications.Location = new System.Drawing.Point(130, 6);
            this.lbl_Applications.Name = "lbl_Applications";
            this.lbl_Applications.Size = new System.Drawing.Size(118, 25);
            this.lbl_Applications.TabIndex = 0;
            this.lbl_Applications.Text = "Applications";
            this.lbl_Applications.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_Applications.UseCustomBackColor = true;
            this.lbl_Applications.UseCustomForeColor = true;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.LightGray;
            this.flowLayoutPanel1.Controls.Add(this.btn_ECG);
            this.flowLayoutPanel1.Controls.Add(this.btn_Gesture);
            this.flowLayoutPanel1.Controls.Add(this.btn_Smoke);
            this.flowLayoutPanel1.Controls.Add(this.btn_ppg);
            this.flowLayoutPanel1.Controls.Add(this.btn_proximity);
            this.flowLayoutPanel1.Controls.Add(this.btn_angle);
            this.flowLayoutPanel1.Controls.Add(this.btn_HR);
            this.flowLayoutPanel1.Controls.Add(this.btn_Temp);
            this.flowLayoutPanel1.Controls.Add(this.btn_AD5940);
            this.flowLayoutPanel1.Controls.Add(this.btn_SPO2);
            this.flowLayoutPanel1.Controls.Add(this.pnlConnectStatus);
            this.flowLayoutPanel1.Controls.Add(this.btn_BCM);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(333, 191);
            this.flowLayoutPanel1.TabIndex = 3;
            // 
            // btn_ECG
            // 
            this.btn_ECG.BackColor = System.Drawing.Color.Transparent;
            this.btn_ECG.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_ECG.FlatAppearance.BorderSize = 0;
            this.btn_ECG.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_ECG.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.btn_ECG.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.btn_ECG.Image = ((System.Drawing.Image)(resources.GetObject("btn_ECG.Image")));
            this.btn_ECG.Location = new System.Drawing.Point(10, 3);
            this.btn_ECG.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.btn_ECG.Name = "btn_ECG";
            this.btn_ECG.Size = new System.Drawing.Size(85, 85);
            this.btn_ECG.TabIndex = 9;
            this.btn_ECG.Tag = "HR Apps";
            this.btn_ECG.Text = "ECG";
            this.btn_ECG.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.btn_ECG.UseCompatibleTextRendering = true;
            this.btn_ECG.UseVisualStyleBackColor = true;
            this.btn_ECG.Click += new System.EventHandler(this.ViewSelectHandler);
            this.btn_ECG.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_ViewItem_MouseDown);
            this.btn_ECG.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btn_ViewItem_MouseUp);
            // 
            // btn_Gesture
            // 
            this.btn_Gesture.BackColor = System.Drawing.Color.Transparent;
            this.btn_Gesture.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_Gesture.FlatAppearance.BorderSize = 0;
            this.btn_Gesture.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Gesture.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.btn_Gesture.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.btn_Gesture.Image = global::Wavetool_Software.Properties.Resources.proximity;
            this.btn_Gesture.Location = new System.Drawing.Point(113, 3);
            this.btn_Gesture.Margin = new System.Windows.Forms.Padding(15, 3, 3, 3);
            this.btn_Gesture.Name = "btn_Gesture";
            this.btn_Gesture.Size = new System.Drawing.Size(85, 85);
            this.btn_Gesture.TabIndex = 10;
            this.btn_Gesture.Tag = "Gesture Device";
            this.btn_Gesture.Text = "Gesture";
            this.btn_Gesture.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.btn_Gesture.UseCompatibleTextRendering = true;
            this.btn_Gesture.UseVisualStyleBackColor = true;
            this.btn_Gesture.Click += new System.EventHandler(this.ViewSelectHandler);
            this.btn_Gesture.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_ViewItem_MouseDown);
            this.btn_Gesture.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btn_ViewItem_MouseUp);
            // 
            // btn_Smoke
            // 
            this.btn_Smoke.BackColor = System.Drawing.Color.Transparent;
            this.btn_Smoke.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_Smoke.FlatAppearance.BorderSize = 0;
            this.btn_Smoke.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Smoke.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.btn_Smoke.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.btn_Smoke.Image = global::Wavetool_Software.Properties.Resources.Smoke_Gas_;
            this.btn_Smoke.Location = new System.Drawing.Point(216, 3);
            this.btn_Smoke.Margin = new System.Windows.Forms.Padding(15, 3, 3, 3);
            this.btn_Smoke.Name = "btn_Smoke";
            this.btn_Smoke.Size = new System.Drawing.Size(85, 85);
            this.btn_Smoke.TabIndex = 11;
            this.btn_Smoke.Tag = "Smoke Device";
            this.btn_Smoke.Text = "Smoke";
            this.btn_Smoke.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.btn_Smoke.UseCompatibleTextRendering = true;
            this.btn_Smoke.UseVisualStyleBackColor = true;
            this.btn_Smoke.Click += new System.EventHandler(this.ViewSelectHandler);
            this.btn_Smoke.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_ViewItem_MouseDown);
            this.btn_Smoke.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btn_ViewItem_MouseUp);
            // 
            // btn_ppg
            // 
            this.btn_ppg.BackColor = System.Drawing.Color.Transparent;
            this.btn_ppg.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_ppg.FlatAppearance.BorderSize = 0;
            this.btn_ppg.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_ppg.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.btn_ppg.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.btn_ppg.Image = ((System.Drawing.Image)(resources.GetObject("btn_ppg.Image")));
            this.btn_ppg.Location = new System.Drawing.Point(10, 94);
            this.btn_ppg.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.btn_ppg.Name = "btn_ppg";
            this.btn_ppg.Size = new System.Drawing.Size(85, 85);
            this.btn_ppg.TabIndex = 12;
            this.btn_ppg.Tag = "HR Apps";
            this.btn_ppg.Text = "PPG";
            this.btn_ppg.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.btn_ppg.UseCompatibleTextRendering = true;
            this.btn_ppg.UseVisualStyleBackColor = true;
            this.btn_ppg.Click += new System.EventHandler(this.ViewSelectHandler);
            this.btn_ppg.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_ViewItem_MouseDown);
            this.btn_ppg.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btn_ViewItem_MouseUp);
            // 
            // btn_proximity
            // 
            this.btn_proximity.BackColor = System.Drawing.Color.Transparent;
            this.btn_proximity.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_proximity.FlatAppearance.BorderSize = 0;
            this.btn_proximity.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_proximity.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.btn_proximity.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.btn_proximity.Image = global::Wavetool_Software.Properties.Resources.proximity;
            this.btn_proximity.Location = new System.Drawing.Point(113, 94);
            this.btn_proximity.Margin = new System.Windows.Forms.Padding(15, 3, 3, 3);
            this.btn_proximity.Name = "btn_proximity";
            this.btn_proximity.Size = new System.Drawing.Size(85, 85);
            this.btn_proximity.TabIndex = 13;
            this.btn_proximity.Tag = "Long Range Proximity";
            this.btn_proximity.Text = "Proximity";
            this.btn_proximity.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.btn_proximity.UseCompatibleTextRendering = true;
            this.btn_proximity.UseVisualStyleBackColor = true;
            this.btn_proximity.Click += new System.EventHandler(this.ViewSelectHandler);
            this.btn_proximity.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_ViewItem_MouseDown);
            this.btn_proximity.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btn_ViewItem_MouseUp);
            // 
            // btn_angle
            // 
            this.btn_angle.BackColor = System.Drawing.Color.Transparent;
            this.btn_angle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_angle.FlatAppearance.BorderSize = 0;
            this.btn_angle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_angle.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.btn_angle.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.btn_angle.Image = global::Wavetool_Software.Properties.Resources.proximity;
            this.btn_angle.Location = new System.Drawing.Point(216, 94);
            this.btn_angle.Margin = new System.Windows.Forms.Padding(15, 3, 3, 3);
            this.btn_angle.Name = "btn_angle";
            this.btn_angle.Size = new System.Drawing.Size(85, 85);
            this.btn_angle.TabIndex = 14;
            this.btn_angle.Tag = "Angle Device";
            this.btn_angle.Text = "Angle";
            this.btn_angle.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.btn_angle.UseCompatibleTextRendering = true;
            this.btn_angle.UseVisualStyleBackColor = true;
            this.btn_angle.Click += new System.EventHandler(this.ViewSelectHandler);
            this.btn_angle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_ViewItem_MouseDown);
            this.btn_angle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btn_ViewItem_MouseUp);
            // 
            // btn_HR
            // 
            this.btn_HR.BackColor = System.Drawing.Color.Transparent;
            this.btn_HR.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_HR.FlatAppearance.BorderSize = 0;
            this.btn_HR.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_HR.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.btn_HR.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.btn_HR.Image = global::Wavetool_Software.Properties.Resources.ECG_PPG;
            this.btn_HR.Location = new System.Drawing.Point(15, 185);
            this.btn_HR.Margin = new System.Windows.Forms.Padding(15, 3, 3, 3);
            this.btn_HR.Name = "btn_HR";
            this.btn_HR.Size = new System.Drawing.Size(85, 85);
            this.btn_HR.TabIndex = 17;
            this.btn_HR.Tag = "HR Apps";
            this.btn_HR.Text = "PPG+ECG";
            this.btn_HR.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.btn_HR.UseCompatibleTextRendering = true;
            this.btn_HR.UseVisualStyleBackColor = true;
            this.btn_HR.Click += new System.EventHandler(this.ViewSelectHandler);
            this.btn_HR.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_ViewItem_MouseDown);
            this.btn_HR.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btn_ViewItem_MouseUp);
            // 
            // btn_Temp
            // 
            this.btn_Temp.BackColor = System.Drawing.Color.Transparent;
            this.btn_Temp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_Temp.FlatAppearance.BorderSize = 0;
            this.btn_Temp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Temp.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.btn_Temp.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.btn_Temp.Image = global::Wavetool_Software.Properties.Resources.Temperature;
            this.btn_Temp.Location = new System.Drawing.Point(113, 185);
            this.btn_Temp.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.btn_Temp.Name = "btn_Temp";
            this.btn_Temp.Size = new System.Drawing.Size(92, 85);
            this.btn_Temp.TabIndex = 19;
            this.btn_Temp.Tag = "Temperature App";
            this.btn_Temp.Text = "Temperature";
            this.btn_Temp.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.btn_Temp.UseCompatibleTextRendering = true;
            this.btn_Temp.UseVisualStyleBackColor = true;
            this.btn_Temp.Click += new System.EventHandler(this.ViewSelectHandler);
            // 
            // pnlConnectStatus
            // 
            this.pnlConnectStatus.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlConnectStatus.Controls.Add(this.pbConnect);
            this.pnlConnectStatus.Controls.Add(this.lblSensorMsg);
            this.pnlConnectStatus.Location = new System.Drawing.Point(0, 414);
            this.pnlConnectStatus.Margin = new System.Windows.Forms.Padding(0, 50, 0, 0);
            this.pnlConnectStatus.Name = "pnlConnectStatus";
            this.pnlConnectStatus.Size = new System.Drawing.Size(328, 80);
            this.pnlConnectStatus.TabIndex = 16;
            // 
            // pbConnect
            // 
            this.pbConnect.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pbConnect.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pbConnect.Image = global::Wavetool_Software.Properties.Resources.ToolStrip_Connect;
            this.pbConnect.Location = new System.Drawing.Point(140, 8);
            this.pbConnect.Name = "pbConnect";
            this.pbConnect.Size = new System.Drawing.Size(27, 27);
            this.pbConnect.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbConnect.TabIndex = 16;
            this.pbConnect.TabStop = false;
            // 
            // lblSensorMsg
            // 
            this.lblSensorMsg.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblSensorMsg.AutoSize = true;
            this.lblSensorMsg.Font = new System.Drawing.Font("Segoe UI Semibold", 11.25F);
            this.lblSensorMsg.Location = new System.Drawing.Point(-1, 39);
            this.lblSensorMsg.Margin = new System.Windows.Forms.Padding(0);
            this.lblSensorMsg.Name = "lblSensorMsg";
            this.lblSensorMsg.Size = new System.Drawing.Size(327, 20);
            this.lblSensorMsg.TabIndex = 15;
            this.lblSensorMsg.Text = "Connect device to get sensors and applications";
            this.lblSensorMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btn_AD5940
            // 
            this.btn_AD5940.BackColor = System.Drawing.Color.Transparent;
            this.btn_AD5940.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_AD5940.FlatAppearance.BorderSize = 0;
            this.btn_AD5940.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_AD5940.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.btn_AD5940.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.btn_AD5940.Image = ((System.Drawing.Image)(resources.GetObject("btn_AD5940.Image")));
            this.btn_AD5940.Location = new System.Drawing.Point(218, 185);
            this.btn_AD5940.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.btn_AD5940.Name = "btn_AD5940";
            this.btn_AD5940.Size = new System.Drawing.Size(85, 85);
            this.btn_AD5940.TabIndex = 17;
            this.btn_AD5940.Tag = "AD7689 View";
            this.btn_AD5940.Text = "AD5940";
            this.btn_AD5940.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.btn_AD5940.UseCompatibleTextRendering = true;
            this.btn_AD5940.UseVisualStyleBackColor = true;
            this.btn_AD5940.Click += new System.EventHandler(this.ViewSelectHandler);
            this.btn_AD5940.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_ViewItem_MouseDown);
            this.btn_AD5940.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btn_ViewItem_MouseUp);
            // 
            // btn_BCM
            // 
            this.btn_BCM.BackColor = System.Drawing.Color.Transparent;
            this.btn_BCM.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_BCM.FlatAppearance.BorderSize = 0;
            this.btn_BCM.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_BCM.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.btn_BCM.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.btn_BCM.Image = ((System.Drawing.Image)(resources.GetObject("btn_BCM.Image")));
            this.btn_BCM.Location = new System.Drawing.Point(10, 497);
            this.btn_BCM.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.btn_BCM.Name = "btn_BCM";
            this.btn_BCM.Size = new System.Drawing.Size(85, 85);
            this.btn_BCM.TabIndex = 18;
            this.btn_BCM.Tag = "BCM View";
            this.btn_BCM.Text = "BCM";
            this.btn_BCM.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.btn_BCM.UseCompatibleTextRendering = true;
            this.btn_BCM.UseVisualStyleBackColor = true;
            this.btn_BCM.Click += new System.EventHandler(this.ViewSelectHandler);
            this.btn_BCM.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_ViewItem_MouseDown);
            this.btn_BCM.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btn_ViewItem_MouseUp);
            // 
            // metroLabel1
            // 
            this.metroLabel1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.metroLabel1.AutoSize = true;
            this.metroLabel1.BackColor = System.Drawing.Color.White;
            this.metroLabel1.FontSize = MetroFramework.MetroLabelSize.Tall;
            this.metroLabel1.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.metroLabel1.Location = new System.Drawing.Point(3, 9);
            this.metroLabel1.Margin = new System.Windows.Forms.Padding(3, 9, 0, 0);
            this.metroLabel1.Name = "metroLabel1";
            this.metroLabel1.Size = new System.Drawing.Size(118, 25);
            this.metroLabel1.TabIndex = 12;
            this.metroLabel1.Text = "Applications";
            this.metroLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.metroLabel1.UseCustomBackColor = true;
            this.metroLabel1.UseCustomForeColor = true;
            // 
            // metroLabel2
            // 
            this.metroLabel2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.metroLabel2.AutoSize = true;
            this.metroLabel2.BackColor = System.Drawing.Color.White;
            this.metroLabel2.FontSize = MetroFramework.MetroLabelSize.Tall;
            this.metroLabel2.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.metroLabel2.Location = new System.Drawing.Point(24, 9);
            this.metroLabel2.Name = "metroLabel2";
            this.metroLabel2.Size = new System.Drawing.Size(77, 25);
            this.metroLabel2.TabIndex = 13;
            this.metroLabel2.Text = "Sensors";
            this.metroLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.metroLabel2.UseCustomBackColor = true;
            this.metroLabel2.UseCustomForeColor = true;
            // 
            // toolTip_MainWindow
            // 
            this.toolTip_MainWindow.ShowAlways = true;
            // 
            // tableLayoutMain
            // 
            this.tableLayoutMain.AutoSize = true;
            this.tableLayoutMain.ColumnCount = 1;
            this.tableLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutMain.Controls.Add(this.pictureBox2, 0, 0);
            this.tableLayoutMain.Controls.Add(this.statusStrip1, 0, 4);
            this.tableLayoutMain.Controls.Add(this.TopPanel, 0, 3);
            this.tableLayoutMain.Controls.Add(this.MainToolStrip, 0, 1);
            this.tableLayoutMain.Controls.Add(this.tableLayoutHeader, 0, 2);
            this.tableLayoutMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutMain.Location = new System.Drawing.Point(3, 60);
            this.tableLayoutMain.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.tableLayoutMain.Name = "tableLayoutMain";
            this.tableLayoutMain.RowCount = 5;
            this.tableLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 17.04835F));
            this.tableLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 18.32061F));
            this.tableLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8.142493F));
            this.tableLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 51.65395F));
            this.tableLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 4.462023F));
            this.tableLayoutMain.Size = new System.Drawing.Size(468, 393);
            this.tableLayoutMain.TabIndex = 14;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(0, 0);
            this.pictureBox2.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(468, 67);
            this.pictureBox2.TabIndex = 15;
            this.pictureBox2.TabStop = false;
            // 
            // tableLayoutHeader
            // 
            this.tableLayoutHeader.ColumnCount = 2;
            this.tableLayoutHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25.64103F));
            this.tableLayoutHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 74.35897F));
            this.tableLayoutHeader.Controls.Add(this.panel3, 0, 0);
            this.tableLayoutHeader.Controls.Add(this.flowLayoutPanel2, 1, 0);
            this.tableLayoutHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutHeader.Location = new System.Drawing.Point(0, 139);
            this.tableLayoutHeader.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutHeader.Name = "tableLayoutHeader";
            this.tableLayoutHeader.RowCount = 1;
            this.tableLayoutHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutHeader.Size = new System.Drawing.Size(468, 32);
            this.tableLayoutHeader.TabIndex = 16;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.metroLabel2);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(120, 32);
            this.panel3.TabIndex = 0;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.flowLayoutPanel2.AutoSize = true;
            this.flowLayoutPanel2.Controls.Add(this.metroLabel1);
            this.flowLayoutPanel2.Controls.Add(this.lblPlatform);
            this.flowLayoutPanel2.Location = new System.Drawing.Point(182, 0);
            this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(224, 32);
            this.flowLayoutPanel2.TabIndex = 1;
            // 
            // lblPlatform
            // 
            this.lblPlatform.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblPlatform.AutoSize = true;
            this.lblPlatform.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lblPlatform.Location = new System.Drawing.Point(121, 13);
            this.lblPlatform.Margin = new System.Windows.Forms.Padding(0, 11, 3, 0);
            this.lblPlatform.Name = "lblPlatform";
            this.lblPlatform.Size = new System.Drawing.Size(100, 19);
            this.lblPlatform.TabIndex = 13;
            this.lblPlatform.Text = "<EVAL Board>";
            // 
            // btn_SPO2
            // 
            this.btn_SPO2.BackColor = System.Drawing.Color.Transparent;
            this.btn_SPO2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_SPO2.FlatAppearance.BorderSize = 0;
            this.btn_SPO2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_SPO2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.btn_SPO2.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.btn_SPO2.Image = global::Wavetool_Software.Properties.Resources.ECG_PPG;
            this.btn_SPO2.Location = new System.Drawing.Point(15, 276);
            this.btn_SPO2.Margin = new System.Windows.Forms.Padding(15, 3, 3, 3);
            this.btn_SPO2.Name = "btn_SPO2";
            this.btn_SPO2.Size = new System.Drawing.Size(85, 85);
            this.btn_SPO2.TabIndex = 20;
            this.btn_SPO2.Tag = "SPO2";
            this.btn_SPO2.Text = "SPO2";
            this.btn_SPO2.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.btn_SPO2.UseCompatibleTextRendering = true;
            this.btn_SPO2.UseVisualStyleBackColor = true;
            this.btn_SPO2.Click += new System.EventHandler(this.ViewSelectHandler);
            // 
            // MainWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BorderStyle = MetroFramework.Forms.MetroFormBorderStyle.FixedSingle;
            this.ClientSize = new System.Drawing.Size(474, 458);
            this.Controls.Add(this.tableLayoutMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(474, 458);
            this.MinimumSize = new System.Drawing.Size(474, 458);
            this.Name = "MainWindow";
            this.Padding = new System.Windows.Forms.Padding(3, 60, 3, 5);
            this.Resizable = false;
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.None;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = " VSM WaveTool";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainWindow_FormClosing);
            this.Resize += new System.EventHandler(this.MainWindow_Resize);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider_Bat_Full)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider_Bat_Low)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider_Bat_Critical)).EndInit();
            this.MainToolStrip.ResumeLayout(false);
            this.MainToolStrip.PerformLayout();
            this.TopPanel.ResumeLayout(false);
            this.tableLayout_outer.ResumeLayout(false);
            this.tableLayout_sensors.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.FlowPanel_Sensors.ResumeLayout(false);
            this.tableLayout_Application.ResumeLayout(false);
            this.panel_Application.ResumeLayout(false);
            this.panel_Application.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.pnlConnectStatus.ResumeLayout(false);
            this.pnlConnectStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbConnect)).EndInit();
            this.tableLayoutMain.ResumeLayout(false);
            this.tableLayoutMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.tableLayoutHeader.ResumeLayout(false);
            this.tableLayoutHeader.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
