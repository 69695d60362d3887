namespace Analog.Views
{

    using System;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Drawing;
    using MetroFramework;
    using MetroFramework.Forms;

    public partial class TemplateViewClass : MetroForm
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TemplateViewClass));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripChannelConfig = new System.Windows.Forms.ToolStripButton();
            this.toolStripLedCalibration = new System.Windows.Forms.ToolStripButton();
            this.toolStripStop = new System.Windows.Forms.ToolStripButton();
            this.toolStripPlay = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPause = new System.Windows.Forms.ToolStripButton();
            this.toolStripCal32KHzClock = new System.Windows.Forms.ToolStripButton();
            this.toolStripModeCal = new System.Windows.Forms.ToolStripButton();
            this.toolStripConfig = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripUDP = new System.Windows.Forms.ToolStripButton();
            this.toolStripLog = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSigma = new System.Windows.Forms.ToolStripButton();
            this.toolStripClock = new System.Windows.Forms.ToolStripButton();
            this.toolStripStatistics = new System.Windows.Forms.ToolStripButton();
            this.toolStripLCFGConfig = new System.Windows.Forms.ToolStripButton();
            this.toolStripDCB = new System.Windows.Forms.ToolStripButton();
            this.lblDummyCalibration = new System.Windows.Forms.Label();
            this.lbl_calibA = new System.Windows.Forms.Label();
            this.ssTemplateViewText = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.template_cfg = new System.Windows.Forms.ToolStripStatusLabel();
            this.ssTemplateView = new System.Windows.Forms.StatusStrip();
            this.toolStripUDPTransferRate = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusUDPTransfer = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripLoggingState = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLogging = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel16 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripLoggingStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripLoggingOpen = new System.Windows.Forms.ToolStripStatusLabel();
            this.btn_test_command = new MetroFramework.Controls.MetroButton();
            this.btn_Opr_selection = new MetroFramework.Controls.MetroButton();
            this.btn_cal_selection = new MetroFramework.Controls.MetroButton();
            this.btn_stat = new MetroFramework.Controls.MetroButton();
            this.statusBar = new System.Windows.Forms.StatusStrip();
            this.toolStripPlot1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripExpODR = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel6 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel7 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel8 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel9 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel10 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel12 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel13 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusExpODR = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripMeasuredODR = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusMeasuredODR = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripDroppedSamples = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusDroppedSamples = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel19 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripPlot2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripExpODR_P2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusExpODR_P2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripMeasuredODR_P2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusMeasuredODR_P2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripDroppedSamples_P2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusDroppedSamples_P2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel15 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolTipTemplateView = new System.Windows.Forms.ToolTip();
            this.toolStrip1.SuspendLayout();
            this.ssTemplateView.SuspendLayout();
            this.statusBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.BackColor = System.Drawing.Color.White;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripChannelConfig,
            this.toolStripLedCalibration,
            this.toolStripStop,
            this.toolStripPlay,
            this.toolStripButtonPause,
            this.toolStripCal32KHzClock,
            this.toolStripModeCal,
            this.toolStripConfig,
            this.toolStripSeparator1,
            this.toolStripUDP,
            this.toolStripLog,
            this.toolStripSeparator2,
            this.toolStripSigma,
            this.toolStripClock,
            this.toolStripStatistics,
            this.toolStripLCFGConfig,
            this.toolStripDCB});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip1.Location = new System.Drawing.Point(20, 60);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(986, 52);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripChannelConfig
            // 
            this.toolStripChannelConfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripChannelConfig.Image = ((System.Drawing.Image)(resources.GetObject("toolStripChannelConfig.Image")));
            this.toolStripChannelConfig.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripChannelConfig.Name = "toolStripChannelConfig";
            this.toolStripChannelConfig.Size = new System.Drawing.Size(23, 49);
            this.toolStripChannelConfig.Text = "Channel Auto Calibration";
            this.toolStripChannelConfig.Visible = false;
            // 
            // toolStripLedCalibration
            // 
            this.toolStripLedCalibration.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripLedCalibration.Image = ((System.Drawing.Image)(resources.GetObject("toolStripLedCalibration.Image")));
            this.toolStripLedCalibration.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripLedCalibration.Name = "toolStripLedCalibration";
            this.toolStripLedCalibration.Size = new System.Drawing.Size(23, 49);
            this.toolStripLedCalibration.Text = "Led Calibration";
            this.toolStripLedCalibration.Visible = false;
            // 
            // toolStripStop
            // 
            this.toolStripStop.AutoSize = false;
            this.toolStripStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripStop.Enabled = false;
            this.toolStripStop.Image = global::Analog.Views.TemplateViewClass.Properties.Resources.stop;
            this.toolStripStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripStop.Name = "toolStripStop";
            this.toolStripStop.Size = new System.Drawing.Size(45, 45);
            this.toolStripStop.Text = "Stop";
            this.toolStripStop.Click += new System.EventHandler(this.toolStripStop_Click);
            // 
            // toolStripPlay
            // 
            this.toolStripPlay.AutoSize = false;
            this.toolStripPlay.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripPlay.Image = global::Analog.Views.TemplateViewClass.Properties.Resources.play;
            this.toolStripPlay.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripPlay.Name = "toolStripPlay";
            this.toolStripPlay.Size = new System.Drawing.Size(45, 45);
            this.toolStripPlay.Text = "Play";
            this.toolStripPlay.Click += new System.EventHandler(this.toolStripPlay_Click);
            // 
            // toolStripButtonPause
            // 
            this.toolStripButtonPause.AutoSize = false;
            this.toolStripButtonPause.CheckOnClick = true;
            this.toolStripButtonPause.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonPause.Enabled = false;
            this.toolStripButtonPause.Image = global::Analog.Views.TemplateViewClass.Properties.Resources.pause;
            this.toolStripButtonPause.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPause.Name = "toolStripButtonPause";
            this.toolStripButtonPause.Size = new System.Drawing.Size(45, 45);
            this.toolStripButtonPause.Text = "Pause";
            this.toolStripButtonPause.Click += new System.EventHandler(this.toolStripButtonPause_Click);
            // 
            // toolStripCal32KHzClock
            // 
            this.toolStripCal32KHzClock.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripCal32KHzClock.Image = ((System.Drawing.Image)(resources.GetObject("toolStripCal32KHzClock.Image")));
            this.toolStripCal32KHzClock.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripCal32KHzClock.Name = "toolStripCal32KHzClock";
            this.toolStripCal32KHzClock.Size = new System.Drawing.Size(23, 49);
            this.toolStripCal32KHzClock.Text = "Calibrate 32KHz Clock";
            this.toolStripCal32KHzClock.Visible = false;
            // 
            // toolStripModeCal
            // 
            this.toolStripModeCal.AutoSize = false;
            this.toolStripModeCal.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripModeCal.Image = global::Analog.Views.TemplateViewClass.Properties.Resources.modecalibration;
            this.toolStripModeCal.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripModeCal.Name = "toolStripModeCal";
            this.toolStripModeCal.Size = new System.Drawing.Size(45, 45);
            this.toolStripModeCal.Text = "Mode calibration";
            this.toolStripModeCal.Click += new System.EventHandler(this.toolStripModeCal_Click);
            // 
            // toolStripConfig
            // 
            this.toolStripConfig.AutoSize = false;
            this.toolStripConfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripConfig.Image = global::Analog.Views.TemplateViewClass.Properties.Resources.settings;
            this.toolStripConfig.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripConfig.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripConfig.Name = "toolStripConfig";
            this.toolStripConfig.Size = new System.Drawing.Size(45, 45);
            this.toolStripConfig.Text = "Configuration";
            this.toolStripConfig.Visible = false;
            this.toolStripConfig.Click += new System.EventHandler(this.toolStripSettings_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 52);
            this.toolStripSeparator1.Visible = false;
            // 
            // toolStripUDP
            // 
            this.toolStripUDP.AutoSize = false;
            this.toolStripUDP.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripUDP.Image = global::Analog.Views.TemplateViewClass.Properties.Resources.UDPTransfer;
            this.toolStripUDP.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripUDP.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripUDP.Name = "toolStripUDP";
            this.toolStripUDP.Size = new System.Drawing.Size(45, 45);
            this.toolStripUDP.Tag = "UDPDisabled";
            this.toolStripUDP.Text = "UDP Transfer";
            this.toolStripUDP.Visible = false;
            this.toolStripUDP.Click += new System.EventHandler(this.toolStripUDP_Click);
            // 
            // toolStripLog
            // 
            this.toolStripLog.AutoSize = false;
            this.toolStripLog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripLog.Image = global::Analog.Views.TemplateViewClass.Properties.Resources.log;
            this.toolStripLog.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripLog.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripLog.Margin = new System.Windows.Forms.Padding(7, 1, 0, 2);
            this.toolStripLog.Name = "toolStripLog";
            this.toolStripLog.Size = new System.Drawing.Size(45, 45);
            this.toolStripLog.Tag = "LogDisabled";
            this.toolStripLog.Text = "Log";
            this.toolStripLog.Visible = false;
            this.toolStripLog.Click += new System.EventHandler(this.toolStripLog_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 52);
            this.toolStripSeparator2.Visible = false;
            // 
            // toolStripSigma
            // 
            this.toolStripSigma.AutoSize = false;
            this.toolStripSigma.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripSigma.Image = global::Analog.Views.TemplateViewClass.Properties.Resources.sigma;
            this.toolStripSigma.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripSigma.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSigma.Name = "toolStripSigma";
            this.toolStripSigma.Size = new System.Drawing.Size(45, 45);
            this.toolStripSigma.Text = "Math Operation";
            this.toolStripSigma.Visible = false;
            this.toolStripSigma.Click += new System.EventHandler(this.btn_Opr_selection_Click);
            // 
            // toolStripClock
            // 
            this.toolStripClock.AutoSize = false;
            this.toolStripClock.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripClock.Image = global::Analog.Views.TemplateViewClass.Properties.Resources.clock;
            this.toolStripClock.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripClock.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripClock.Name = "toolStripClock";
            this.toolStripClock.Size = new System.Drawing.Size(45, 45);
            this.toolStripClock.Text = "Calibration select";
            this.toolStripClock.Visible = false;
            this.toolStripClock.Click += new System.EventHandler(this.btn_cal_selection_Click);
            // 
            // toolStripStatistics
            // 
            this.toolStripStatistics.AutoSize = false;
            this.toolStripStatistics.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripStatistics.Image = global::Analog.Views.TemplateViewClass.Properties.Resources.statistics;
            this.toolStripStatistics.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripStatistics.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripStatistics.Name = "toolStripStatistics";
            this.toolStripStatistics.Size = new System.Drawing.Size(45, 45);
            this.toolStripStatistics.Text = "Statistics";
            this.toolStripStatistics.Visible = false;
            this.toolStripStatistics.Click += new System.EventHandler(this.btn_stat_Click);
            // 
            // toolStripLCFGConfig
            // 
            this.toolStripLCFGConfig.AutoSize = false;
            this.toolStripLCFGConfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripLCFGConfig.Image = global::Analog.Views.TemplateViewClass.Properties.Resources.debug;
            this.toolStripLCFGConfig.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripLCFGConfig.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripLCFGConfig.Name = "toolStripLCFGConfig";
            this.toolStripLCFGConfig.Size = new System.Drawing.Size(45, 45);
            this.toolStripLCFGConfig.Text = "Debug view";
            this.toolStripLCFGConfig.Visible = false;
            this.toolStripLCFGConfig.Click += new System.EventHandler(this.toolStripLCFGConfig_Click);
            // 
            // toolStripDCB
            // 
            this.toolStripDCB.AutoSize = false;
            this.toolStripDCB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDCB.Image = global::Analog.Views.TemplateViewClass.Properties.Resources.commands;
            this.toolStripDCB.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripDCB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDCB.Name = "toolStripDCB";
            this.toolStripDCB.Size = new System.Drawing.Size(45, 45);
            this.toolStripDCB.Text = "toolStripButton1";
            this.toolStripDCB.ToolTipText = "DCB Access";
            this.toolStripDCB.Visible = false;
            this.toolStripDCB.Click += new System.EventHandler(this.toolStripDCB_Click);
            // 
            // lblDummyCalibration
            // 
            this.lblDummyCalibration.AutoSize = true;
            this.lblDummyCalibration.BackColor = System.Drawing.Color.Transparent;
            this.lblDummyCalibration.Location = new System.Drawing.Point(158, 6);
            this.lblDummyCalibration.Name = "lblDummyCalibration";
            this.lblDummyCalibration.Size = new System.Drawing.Size(0, 13);
            this.lblDummyCalibration.TabIndex = 11;
            //
            // lbl_calibA
            // 
            this.lbl_calibA.AutoSize = true;
            this.lbl_calibA.Location = new System.Drawing.Point(642, 35);
            this.lbl_calibA.Name = "lbl_calibA";
            this.lbl_calibA.Size = new System.Drawing.Size(14, 13);
            this.lbl_calibA.TabIndex = 15;
            this.lbl_calibA.Text = "A";
            this.lbl_calibA.Visible = false;
            // 
            // ssTemplateViewText
            // 
            this.ssTemplateViewText.Name = "ssTemplateViewText";
            this.ssTemplateViewText.Size = new System.Drawing.Size(17, 17);
            this.ssTemplateViewText.Text = "--";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(0, 17);
            // 
            // template_cfg
            // 
            this.template_cfg.Name = "template_cfg";
            this.template_cfg.Size = new System.Drawing.Size(0, 17);
            // 
            // ssTemplateView
            // 
            this.ssTemplateView.BackColor = System.Drawing.Color.White;
            this.ssTemplateView.GripMargin = new System.Windows.Forms.Padding(2, 2, 2, 0);
            this.ssTemplateView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripUDPTransferRate,
            this.statusUDPTransfer,
            this.toolStripLoggingState,
            this.statusLogging,
            this.ssTemplateViewText,
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel,
            this.toolStripStatusLabel2,
            this.template_cfg,
            this.toolStripStatusLabel3,
            this.toolStripProgressBar1,
            this.toolStripStatusLabel16,
            this.toolStripLoggingStatus,
            this.toolStripLoggingOpen});
            this.ssTemplateView.Location = new System.Drawing.Point(20, 503);
            this.ssTemplateView.Name = "ssTemplateView";
            this.ssTemplateView.ShowItemToolTips = true;
            this.ssTemplateView.Size = new System.Drawing.Size(986, 22);
            this.ssTemplateView.SizingGrip = false;
            this.ssTemplateView.Stretch = false;
            this.ssTemplateView.TabIndex = 3;
            // 
            // toolStripUDPTransferRate
            // 
            this.toolStripUDPTransferRate.Margin = new System.Windows.Forms.Padding(5, 3, 0, 2);
            this.toolStripUDPTransferRate.Name = "toolStripUDPTransferRate";
            this.toolStripUDPTransferRate.Size = new System.Drawing.Size(81, 17);
            this.toolStripUDPTransferRate.Text = "UDP Transfer: ";
            // 
            // statusUDPTransfer
            // 
            this.statusUDPTransfer.BackColor = System.Drawing.Color.Tomato;
            this.statusUDPTransfer.Margin = new System.Windows.Forms.Padding(0, 3, 30, 2);
            this.statusUDPTransfer.Name = "statusUDPTransfer";
            this.statusUDPTransfer.Size = new System.Drawing.Size(28, 17);
            this.statusUDPTransfer.Text = "OFF";
            // 
            // toolStripLoggingState
            // 
            this.toolStripLoggingState.Margin = new System.Windows.Forms.Padding(5, 3, 0, 2);
            this.toolStripLoggingState.Name = "toolStripLoggingState";
            this.toolStripLoggingState.Size = new System.Drawing.Size(57, 17);
            this.toolStripLoggingState.Text = "Logging: ";
            // 
            // statusLogging
            // 
            this.statusLogging.BackColor = System.Drawing.Color.Tomato;
            this.statusLogging.Margin = new System.Windows.Forms.Padding(0, 3, 20, 2);
            this.statusLogging.Name = "statusLogging";
            this.statusLogging.Size = new System.Drawing.Size(28, 17);
            this.statusLogging.Text = "OFF";
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(0, 17);
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Margin = new System.Windows.Forms.Padding(5, 3, 1, 3);
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(100, 16);
            this.toolStripProgressBar1.Visible = false;
            // 
            // toolStripStatusLabel16
            // 
            this.toolStripStatusLabel16.Name = "toolStripStatusLabel16";
            this.toolStripStatusLabel16.Size = new System.Drawing.Size(661, 17);
            this.toolStripStatusLabel16.Spring = true;
            // 
            // toolStripLoggingStatus
            // 
            this.toolStripLoggingStatus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.toolStripLoggingStatus.Name = "toolStripLoggingStatus";
            this.toolStripLoggingStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.toolStripLoggingStatus.Size = new System.Drawing.Size(17, 17);
            this.toolStripLoggingStatus.Text = "--";
            // 
            // toolStripLoggingOpen
            // 
            this.toolStripLoggingOpen.IsLink = true;
            this.toolStripLoggingOpen.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.toolStripLoggingOpen.LinkVisited = true;
            this.toolStripLoggingOpen.Margin = new System.Windows.Forms.Padding(5, 3, 0, 2);
            this.toolStripLoggingOpen.Name = "toolStripLoggingOpen";
            this.toolStripLoggingOpen.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.toolStripLoggingOpen.Size = new System.Drawing.Size(17, 17);
            this.toolStripLoggingOpen.Text = "--";
            this.toolStripLoggingOpen.ToolTipText = "Click here to open log";
            this.toolStripLoggingOpen.Click += new System.EventHandler(this.toolStripLoggingOpen_Click);
            // 
            // btn_test_command
            // 
            this.btn_test_command.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_test_command.FontSize = MetroFramework.MetroButtonSize.Medium;
            this.btn_test_command.Location = new System.Drawing.Point(563, 69);
            this.btn_test_command.Name = "btn_test_command";
            this.btn_test_command.Size = new System.Drawing.Size(102, 28);
            this.btn_test_command.TabIndex = 19;
            this.btn_test_command.Text = "Test Command";
            this.btn_test_command.UseCustomBackColor = true;
            this.btn_test_command.UseCustomForeColor = true;
            this.btn_test_command.UseSelectable = true;
            this.btn_test_command.Click += new System.EventHandler(this.btn_test_command_Click);
            // 
            // btn_Opr_selection
            // 
            this.btn_Opr_selection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Opr_selection.FontSize = MetroFramework.MetroButtonSize.Medium;
            this.btn_Opr_selection.Location = new System.Drawing.Point(671, 69);
            this.btn_Opr_selection.Name = "btn_Opr_selection";
            this.btn_Opr_selection.Size = new System.Drawing.Size(83, 28);
            this.btn_Opr_selection.TabIndex = 20;
            this.btn_Opr_selection.Text = "Op.Select";
            this.btn_Opr_selection.UseCustomBackColor = true;
            this.btn_Opr_selection.UseCustomForeColor = true;
            this.btn_Opr_selection.UseSelectable = true;
            this.btn_Opr_selection.Click += new System.EventHandler(this.btn_Opr_selection_Click);
            // 
            // btn_cal_selection
            // 
            this.btn_cal_selection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_cal_selection.FontSize = MetroFramework.MetroButtonSize.Medium;
            this.btn_cal_selection.Location = new System.Drawing.Point(756, 69);
            this.btn_cal_selection.Name = "btn_cal_selection";
            this.btn_cal_selection.Size = new System.Drawing.Size(86, 28);
            this.btn_cal_selection.TabIndex = 21;
            this.btn_cal_selection.Text = "Cal. Select";
            this.btn_cal_selection.UseCustomBackColor = true;
            this.btn_cal_selection.UseCustomForeColor = true;
            this.btn_cal_selection.UseSelectable = true;
            this.btn_cal_selection.Click += new System.EventHandler(this.btn_cal_selection_Click);
            // 
            // btn_stat
            // 
            this.btn_stat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_stat.FontSize = MetroFramework.MetroButtonSize.Medium;
            this.btn_stat.Location = new System.Drawing.Point(848, 69);
            this.btn_stat.Name = "btn_stat";
            this.btn_stat.Size = new System.Drawing.Size(81, 28);
            this.btn_stat.TabIndex = 22;
            this.btn_stat.Text = "Statistics";
            this.btn_stat.UseCustomBackColor = true;
            this.btn_stat.UseCustomForeColor = true;
            this.btn_stat.UseSelectable = true;
            this.btn_stat.Click += new System.EventHandler(this.btn_stat_Click);
            // 
            // statusBar
            // 
            this.statusBar.BackColor = System.Drawing.Color.White;
            this.statusBar.GripMargin = new System.Windows.Forms.Padding(2, 2, 2, 4);
            this.statusBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripPlot1,
            this.toolStripExpODR,
            this.toolStripStatusLabel6,
            this.toolStripStatusLabel7,
            this.toolStripStatusLabel8,
            this.toolStripStatusLabel9,
            this.toolStripStatusLabel10,
            this.toolStripStatusLabel12,
            this.toolStripStatusLabel13,
            this.statusExpODR,
            this.toolStripMeasuredODR,
            this.statusMeasuredODR,
            this.toolStripDroppedSamples,
            this.statusDroppedSamples,
            this.toolStripStatusLabel19,
            this.toolStripPlot2,
            this.toolStripExpODR_P2,
            this.statusExpODR_P2,
            this.toolStripMeasuredODR_P2,
            this.statusMeasuredODR_P2,
            this.toolStripDroppedSamples_P2,
            this.statusDroppedSamples_P2,
            this.toolStripStatusLabel15});
            this.statusBar.Location = new System.Drawing.Point(20, 481);
            this.statusBar.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.statusBar.Name = "statusBar";
            this.statusBar.ShowItemToolTips = true;
            this.statusBar.Size = new System.Drawing.Size(986, 22);
            this.statusBar.SizingGrip = false;
            this.statusBar.Stretch = false;
            this.statusBar.TabIndex = 23;
            // 
            // toolStripPlot1
            // 
            this.toolStripPlot1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.toolStripPlot1.Margin = new System.Windows.Forms.Padding(5, 3, 0, 2);
            this.toolStripPlot1.Name = "toolStripPlot1";
            this.toolStripPlot1.Size = new System.Drawing.Size(42, 17);
            this.toolStripPlot1.Text = "Plot 1:";
            this.toolStripPlot1.Visible = false;
            // 
            // toolStripExpODR
            // 
            this.toolStripExpODR.Margin = new System.Windows.Forms.Padding(5, 3, 0, 2);
            this.toolStripExpODR.Name = "toolStripExpODR";
            this.toolStripExpODR.Size = new System.Drawing.Size(112, 17);
            this.toolStripExpODR.Text = "Expected ODR (Hz): ";
            // 
            // toolStripStatusLabel6
            // 
            this.toolStripStatusLabel6.Name = "toolStripStatusLabel6";
            this.toolStripStatusLabel6.Size = new System.Drawing.Size(0, 17);
            // 
            // toolStripStatusLabel7
            // 
            this.toolStripStatusLabel7.Name = "toolStripStatusLabel7";
            this.toolStripStatusLabel7.Size = new System.Drawing.Size(0, 17);
            // 
            // toolStripStatusLabel8
            // 
            this.toolStripStatusLabel8.Name = "toolStripStatusLabel8";
            this.toolStripStatusLabel8.Size = new System.Drawing.Size(0, 17);
            // 
            // toolStripStatusLabel9
            // 
            this.toolStripStatusLabel9.Name = "toolStripStatusLabel9";
            this.toolStripStatusLabel9.Size = new System.Drawing.Size(0, 17);
            // 
            // toolStripStatusLabel10
            // 
            this.toolStripStatusLabel10.Name = "toolStripStatusLabel10";
            this.toolStripStatusLabel10.Size = new System.Drawing.Size(0, 17);
            // 
            // toolStripStatusLabel12
            // 
            this.toolStripStatusLabel12.Name = "toolStripStatusLabel12";
            this.toolStripStatusLabel12.Size = new System.Drawing.Size(0, 17);
            // 
            // toolStripStatusLabel13
            // 
            this.toolStripStatusLabel13.Name = "toolStripStatusLabel13";
            this.toolStripStatusLabel13.Size = new System.Drawing.Size(0, 17);
            // 
            // statusExpODR
            // 
            this.statusExpODR.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.statusExpODR.Name = "statusExpODR";
            this.statusExpODR.Size = new System.Drawing.Size(18, 17);
            this.statusExpODR.Text = "--";
            // 
            // toolStripMeasuredODR
            // 
            this.toolStripMeasuredODR.Margin = new System.Windows.Forms.Padding(10, 3, 0, 2);
            this.toolStripMeasuredODR.Name = "toolStripMeasuredODR";
            this.toolStripMeasuredODR.Size = new System.Drawing.Size(117, 17);
            this.toolStripMeasuredODR.Text = "Measured ODR (Hz): ";
            // 
            // statusMeasuredODR
            // 
            this.statusMeasuredODR.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.statusMeasuredODR.Name = "statusMeasuredODR";
            this.statusMeasuredODR.Size = new System.Drawing.Size(18, 17);
            this.statusMeasuredODR.Text = "--";
            // 
            // toolStripDroppedSamples
            // 
            this.toolStripDroppedSamples.Margin = new System.Windows.Forms.Padding(10, 3, 0, 2);
            this.toolStripDroppedSamples.Name = "toolStripDroppedSamples";
            this.toolStripDroppedSamples.Size = new System.Drawing.Size(105, 17);
            this.toolStripDroppedSamples.Text = "Dropped samples: ";
            // 
            // statusDroppedSamples
            // 
            this.statusDroppedSamples.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.statusDroppedSamples.Name = "statusDroppedSamples";
            this.statusDroppedSamples.Size = new System.Drawing.Size(18, 17);
            this.statusDroppedSamples.Text = "--";
            // 
            // toolStripStatusLabel19
            // 
            this.toolStripStatusLabel19.Name = "toolStripStatusLabel19";
            this.toolStripStatusLabel19.Size = new System.Drawing.Size(279, 17);
            this.toolStripStatusLabel19.Spring = true;
            // 
            // toolStripPlot2
            // 
            this.toolStripPlot2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.toolStripPlot2.ForeColor = System.Drawing.Color.Navy;
            this.toolStripPlot2.Margin = new System.Windows.Forms.Padding(15, 3, 0, 2);
            this.toolStripPlot2.Name = "toolStripPlot2";
            this.toolStripPlot2.Size = new System.Drawing.Size(42, 17);
            this.toolStripPlot2.Text = "Plot 2:";
            this.toolStripPlot2.Visible = false;
            // 
            // toolStripExpODR_P2
            // 
            this.toolStripExpODR_P2.ForeColor = System.Drawing.Color.Navy;
            this.toolStripExpODR_P2.Margin = new System.Windows.Forms.Padding(15, 3, 0, 2);
            this.toolStripExpODR_P2.Name = "toolStripExpODR_P2";
            this.toolStripExpODR_P2.Size = new System.Drawing.Size(112, 17);
            this.toolStripExpODR_P2.Text = "Expected ODR (Hz): ";
            this.toolStripExpODR_P2.Visible = false;
            // 
            // statusExpODR_P2
            // 
            this.statusExpODR_P2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.statusExpODR_P2.ForeColor = System.Drawing.Color.Navy;
            this.statusExpODR_P2.Name = "statusExpODR_P2";
            this.statusExpODR_P2.Size = new System.Drawing.Size(18, 17);
            this.statusExpODR_P2.Text = "--";
            this.statusExpODR_P2.Visible = false;
            // 
            // toolStripMeasuredODR_P2
            // 
            this.toolStripMeasuredODR_P2.ForeColor = System.Drawing.Color.Navy;
            this.toolStripMeasuredODR_P2.Margin = new System.Windows.Forms.Padding(10, 3, 0, 2);
            this.toolStripMeasuredODR_P2.Name = "toolStripMeasuredODR_P2";
            this.toolStripMeasuredODR_P2.Size = new System.Drawing.Size(117, 17);
            this.toolStripMeasuredODR_P2.Text = "Measured ODR (Hz): ";
            this.toolStripMeasuredODR_P2.Visible = false;
            // 
            // statusMeasuredODR_P2
            // 
            this.statusMeasuredODR_P2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.statusMeasuredODR_P2.ForeColor = System.Drawing.Color.Navy;
            this.statusMeasuredODR_P2.Name = "statusMeasuredODR_P2";
            this.statusMeasuredODR_P2.Size = new System.Drawing.Size(18, 17);
            this.statusMeasuredODR_P2.Text = "--";
            this.statusMeasuredODR_P2.Visible = false;
            // 
            // toolStripDroppedSamples_P2
            // 
            this.toolStripDroppedSamples_P2.ForeColor = System.Drawing.Color.Navy;
            this.toolStripDroppedSamples_P2.Margin = new System.Windows.Forms.Padding(10, 3, 0, 2);
            this.toolStripDroppedSamples_P2.Name = "toolStripDroppedSamples_P2";
            this.toolStripDroppedSamples_P2.Size = new System.Drawing.Size(105, 17);
            this.toolStripDroppedSamples_P2.Text = "Dropped samples: ";
            this.toolStripDroppedSamples_P2.Visible = false;
            // 
            // statusDroppedSamples_P2
            // 
            this.statusDroppedSamples_P2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.statusDroppedSamples_P2.ForeColor = System.Drawing.Color.Navy;
            this.statusDroppedSamples_P2.Name = "statusDroppedSamples_P2";
            this.statusDroppedSamples_P2.Size = new System.Drawing.Size(18, 17);
            this.statusDroppedSamples_P2.Text = "--";
            this.statusDroppedSamples_P2.Visible = false;
            // 
            // toolStripStatusLabel15
            // 
            this.toolStripStatusLabel15.Name = "toolStripStatusLabel15";
            this.toolStripStatusLabel15.Size = new System.Drawing.Size(279, 17);
            this.toolStripStatusLabel15.Spring = true;
            // 
            // toolTipTemplateView
            // 
            this.toolTipTemplateView.ShowAlways = true;
            // 
            // TemplateViewClass
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1026, 545);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.btn_stat);
            this.Controls.Add(this.btn_cal_selection);
            this.Controls.Add(this.btn_Opr_selection);
            this.Controls.Add(this.btn_test_command);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.ssTemplateView);
            this.Controls.Add(this.lblDummyCalibration);
            this.Controls.Add(this.lbl_calibA);
            this.Name = "TemplateViewClass";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TemplateViewClass_FormClosing);
            this.Load += new System.EventHandler(this.TemplateViewClass_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ssTemplateView.ResumeLayout(false);
            this.ssTemplateView.PerformLayout();
            this.statusBar.ResumeLayout(false);
            this.statusBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
