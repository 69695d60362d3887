using System;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;
using System.IO.Ports;
using ZedGraph;
using System.Collections.Concurrent;
using Accord.Math;

namespace Analog.Views
{
    public partial class ECG : TemplateViewClass, IViewsInterface

    {
        /// <summary>
        /// Builds both tabs with layout suspended until every child is placed; buttons inherited
        /// from the base view are only moved here, not created.
        /// </summary>
        void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabControl = new MetroFramework.Controls.MetroTabControl();
            this.TabPage1 = new MetroFramework.Controls.MetroTabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.gb_hr = new System.Windows.Forms.GroupBox();
            this.pb_Lead = new System.Windows.Forms.PictureBox();
            this.cb_fs_selection = new MetroFramework.Controls.MetroComboBox();
            this.label2 = new MetroFramework.Controls.MetroLabel();
            this.lbl_electrode_info = new System.Windows.Forms.Label();
            this.pb_hr_waiting = new System.Windows.Forms.PictureBox();
            this.lbl_hr = new System.Windows.Forms.Label();
            this.cb_ECG_ADC_Selection = new MetroFramework.Controls.MetroComboBox();
            this.label3 = new MetroFramework.Controls.MetroLabel();
            this.zedGraph_HR = new ZedGraph.ZedGraphControl();
            this.gb_ecg = new System.Windows.Forms.GroupBox();
            this.gb_ECGType = new System.Windows.Forms.GroupBox();
            this.cb_ecgtype = new MetroFramework.Controls.MetroComboBox();
            this.gb_Slot = new System.Windows.Forms.GroupBox();
            this.cmb_getSlot_A = new MetroFramework.Controls.MetroComboBox();
            this.gb_filterSetting = new System.Windows.Forms.GroupBox();
            this.lbl_filterType = new MetroFramework.Controls.MetroLabel();
            this.cmb_Filter = new MetroFramework.Controls.MetroComboBox();
            this.lbl_TabCount = new MetroFramework.Controls.MetroLabel();
            this.nud_filtertap = new System.Windows.Forms.NumericUpDown();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.zedGraph_ECG = new ZedGraph.ZedGraphControl();
            this.TabFrequency = new MetroFramework.Controls.MetroTabPage();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.zedGraphControl_ECG_FFT = new ZedGraph.ZedGraphControl();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.gb_HPF = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel17 = new System.Windows.Forms.TableLayoutPanel();
            this.tb_HigherCutOffFreq = new MetroFramework.Controls.MetroTextBox();
            this.UpperCutOffFreq = new MetroFramework.Controls.MetroLabel();
            this.cb_HPF = new MetroFramework.Controls.MetroCheckBox();
            this.LowerCutOffFreq = new MetroFramework.Controls.MetroLabel();
            this.btn_apply = new MetroFramework.Controls.MetroButton();
            this.tb_LowerCutOffFreq = new MetroFramework.Controls.MetroTextBox();
            this.gb_fftsamples = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel12 = new System.Windows.Forms.TableLayoutPanel();
            this.num_FFTSamples = new System.Windows.Forms.NumericUpDown();
            this.label46 = new MetroFramework.Controls.MetroLabel();
            this.gb_Scale = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel16 = new System.Windows.Forms.TableLayoutPanel();
            this.cmb_AxisType = new MetroFramework.Controls.MetroComboBox();
            this.cmb_ScaleType = new MetroFramework.Controls.MetroComboBox();
            this.panel1.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.TabPage1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.gb_hr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Lead)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_hr_waiting)).BeginInit();
            this.gb_ecg.SuspendLayout();
            this.gb_ECGType.SuspendLayout();
            this.gb_Slot.SuspendLayout();
            this.gb_filterSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_filtertap)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            this.TabFrequency.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.gb_HPF.SuspendLayout();
            this.tableLayoutPanel17.SuspendLayout();
            this.gb_fftsamples.SuspendLayout();
            this.tableLayoutPanel12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_FFTSamples)).BeginInit();
            this.gb_Scale.SuspendLayout();
            this.tableLayoutPanel16.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_Opr_selection
            // 
            this.btn_Opr_selection.Location = new System.Drawing.Point(536, 69);
            // 
            // btn_cal_selection
            // 
            this.btn_cal_selection.Location = new System.Drawing.Point(626, 69);
            // 
            // btn_stat
            // 
            this.btn_stat.Location = new System.Drawing.Point(719, 69);
            // 
            // btn_test_command
            // 
            this.btn_test_command.Location = new System.Drawing.Point(427, 69);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tabControl);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(20, 112);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1110, 532);
            this.panel1.TabIndex = 16;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.TabPage1);
            this.tabControl.Controls.Add(this.TabFrequency);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(1110, 532);
            this.tabControl.TabIndex = 0;
            this.tabControl.UseSelectable = true;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // TabPage1
            // 
            this.TabPage1.Controls.Add(this.tableLayoutPanel1);
            this.TabPage1.HorizontalScrollbarBarColor = false;
            this.TabPage1.HorizontalScrollbarHighlightOnWheel = false;
            this.TabPage1.HorizontalScrollbarSize = 0;
            this.TabPage1.Location = new System.Drawing.Point(4, 38);
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.Size = new System.Drawing.Size(1102, 490);
            this.TabPage1.TabIndex = 0;
            this.TabPage1.Text = "Time View";
            this.TabPage1.VerticalScrollbarBarColor = false;
            this.TabPage1.VerticalScrollbarHighlightOnWheel = false;
            this.TabPage1.VerticalScrollbarSize = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 64.24683F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35.75318F));
            this.tableLayoutPanel1.Controls.Add(this.gb_hr, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.zedGraph_HR, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.gb_ecg, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 24.89796F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 75.10204F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1102, 490);
            this.tableLayoutPanel1.TabIndex = 16;
            // 
            // gb_hr
            // 
            this.gb_hr.Controls.Add(this.pb_Lead);
            this.gb_hr.Controls.Add(this.cb_fs_selection);
            this.gb_hr.Controls.Add(this.label2);
            this.gb_hr.Controls.Add(this.lbl_electrode_info);
            this.gb_hr.Controls.Add(this.pb_hr_waiting);
            this.gb_hr.Controls.Add(this.lbl_hr);
            this.gb_hr.Controls.Add(this.cb_ECG_ADC_Selection);
            this.gb_hr.Controls.Add(this.label3);
            this.gb_hr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_hr.Location = new System.Drawing.Point(711, 3);
            this.gb_hr.Name = "gb_hr";
            this.gb_hr.Size = new System.Drawing.Size(388, 116);
            this.gb_hr.TabIndex = 11;
            this.gb_hr.TabStop = false;
            this.gb_hr.Text = "HR in bpm";
            // 
            // pb_Lead
            // 
            this.pb_Lead.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pb_Lead.Image = global::ECG.Properties.Resources.ecgUnselected;
            this.pb_Lead.Location = new System.Drawing.Point(248, 47);
            this.pb_Lead.Name = "pb_Lead";
            this.pb_Lead.Size = new System.Drawing.Size(39, 31);
            this.pb_Lead.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_Lead.TabIndex = 67;
            this.pb_Lead.TabStop = false;
            // 
            // cb_fs_selection
            // 
            this.cb_fs_selection.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cb_fs_selection.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cb_fs_selection.FormattingEnabled = true;
            this.cb_fs_selection.ItemHeight = 23;
            this.cb_fs_selection.Items.AddRange(new object[] {
            "50Hz",
            "100Hz",
            "150Hz",
            "200Hz",
            "250Hz",
            "300Hz",
            "350Hz",
            "400Hz",
            "450Hz",
            "500Hz"});
            this.cb_fs_selection.Location = new System.Drawing.Point(342, 85);
            this.cb_fs_selection.Name = "cb_fs_selection";
            this.cb_fs_selection.Size = new System.Drawing.Size(30, 29);
            this.cb_fs_selection.TabIndex = 48;
            this.cb_fs_selection.UseSelectable = true;
            this.cb_fs_selection.Visible = false;
            this.cb_fs_selection.SelectedIndexChanged += new System.EventHandler(this.ECG_FS_Selection_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(251, 67);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(131, 19);
            this.label2.TabIndex = 47;
            this.label2.Text = "Sampling Frequency:";
            this.label2.Visible = false;
            // 
            // lbl_electrode_info
            // 
            this.lbl_electrode_info.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_electrode_info.AutoSize = true;
            this.lbl_electrode_info.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_electrode_info.Location = new System.Drawing.Point(117, 86);
            this.lbl_electrode_info.Name = "lbl_electrode_info";
            this.lbl_electrode_info.Size = new System.Drawing.Size(136, 16);
            this.lbl_electrode_info.TabIndex = 10;
            this.lbl_electrode_info.Text = "Waiting for HeartRate";
            // 
            // pb_hr_waiting
            // 
            this.pb_hr_waiting.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pb_hr_waiting.Image = global::ECG.Properties.Resources.loader_Big;
            this.pb_hr_waiting.Location = new System.Drawing.Point(151, 25);
            this.pb_hr_waiting.Name = "pb_hr_waiting";
            this.pb_hr_waiting.Size = new System.Drawing.Size(54, 52);
            this.pb_hr_waiting.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_hr_waiting.TabIndex = 8;
            this.pb_hr_waiting.TabStop = false;
            // 
            // lbl_hr
            // 
            this.lbl_hr.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_hr.Font = new System.Drawing.Font("Microsoft Sans Serif", 45F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_hr.Location = new System.Drawing.Point(108, 26);
            this.lbl_hr.Name = "lbl_hr";
            this.lbl_hr.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lbl_hr.Size = new System.Drawing.Size(130, 69);
            this.lbl_hr.TabIndex = 1;
            this.lbl_hr.Text = "---";
            this.lbl_hr.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cb_ECG_ADC_Selection
            // 
            this.cb_ECG_ADC_Selection.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cb_ECG_ADC_Selection.FormattingEnabled = true;
            this.cb_ECG_ADC_Selection.ItemHeight = 23;
            this.cb_ECG_ADC_Selection.Items.AddRange(new object[] {
            "AD7689 ADC",
            "ADuCM3029",
            "ADPD ADC"});
            this.cb_ECG_ADC_Selection.Location = new System.Drawing.Point(77, 30);
            this.cb_ECG_ADC_Selection.Name = "cb_ECG_ADC_Selection";
            this.cb_ECG_ADC_Selection.Size = new System.Drawing.Size(32, 29);
            this.cb_ECG_ADC_Selection.TabIndex = 65;
            this.cb_ECG_ADC_Selection.UseSelectable = true;
            this.cb_ECG_ADC_Selection.Visible = false;
            this.cb_ECG_ADC_Selection.SelectedIndexChanged += new System.EventHandler(this.cb_ECG_ADC_Selection_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(32, 30);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(39, 19);
            this.label3.TabIndex = 66;
            this.label3.Text = "ADC:";
            this.label3.Visible = false;
            // 
            // zedGraph_HR
            // 
            this.zedGraph_HR.CapacitanceValue = 470M;
            this.zedGraph_HR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraph_HR.IsAutoScaleEnabled = true;
            this.zedGraph_HR.IsCapacitanceEnabled = true;
            this.zedGraph_HR.IsCapOptionEnabled = false;
            this.zedGraph_HR.IsCTRUnitEnabled = false;
            this.zedGraph_HR.IsLineMedium = true;
            this.zedGraph_HR.IsLineThick = false;
            this.zedGraph_HR.IsLineThin = false;
            this.zedGraph_HR.IsLineWidthEnabled = true;
            this.zedGraph_HR.IsManualScaleEnabled = false;
            this.zedGraph_HR.IsMoreOptionEnabled = false;
            this.zedGraph_HR.IsOffsetEnabled = true;
            this.zedGraph_HR.IsQoffset = false;
            this.zedGraph_HR.IsSampleCountEnabled = true;
            this.zedGraph_HR.IsScaleAuto = false;
            this.zedGraph_HR.IsScaleManual = false;
            this.zedGraph_HR.IsScaleSamples = true;
            this.zedGraph_HR.IsScaleSeconds = false;
            this.zedGraph_HR.IsStatsOffset = false;
            this.zedGraph_HR.IsStatsOffsetEnabled = true;
            this.zedGraph_HR.IsUnitCount = true;
            this.zedGraph_HR.IsUnitCTR = false;
            this.zedGraph_HR.IsUnitEnabled = false;
            this.zedGraph_HR.IsUnitPTR = false;
            this.zedGraph_HR.IsUnituV = false;
            this.zedGraph_HR.IsuVUnitEnabled = true;
            this.zedGraph_HR.IsXAxisEnabled = true;
            this.zedGraph_HR.IsYAxisEnabled = true;
            this.zedGraph_HR.Location = new System.Drawing.Point(712, 126);
            this.zedGraph_HR.Margin = new System.Windows.Forms.Padding(4);
            this.zedGraph_HR.Name = "zedGraph_HR";
            this.zedGraph_HR.SampleCountValue = 500M;
            this.zedGraph_HR.ScaleMaxValue = 10000M;
            this.zedGraph_HR.ScaleMinValue = 500M;
            this.zedGraph_HR.ScrollGrace = 0D;
            this.zedGraph_HR.ScrollMaxX = 0D;
            this.zedGraph_HR.ScrollMaxY = 0D;
            this.zedGraph_HR.ScrollMaxY2 = 0D;
            this.zedGraph_HR.ScrollMinX = 0D;
            this.zedGraph_HR.ScrollMinY = 0D;
            this.zedGraph_HR.ScrollMinY2 = 0D;
            this.zedGraph_HR.showOffset = true;
            this.zedGraph_HR.showUnit = true;
            this.zedGraph_HR.Size = new System.Drawing.Size(386, 360);
            this.zedGraph_HR.TabIndex = 4;
            this.zedGraph_HR.ContextMenuExportToClipboard += new ZedGraph.ZedGraphControl.ContextMenuClipBoardEventHandler(this.zedGraph_HR_ContextMenuExportToClipboard);
            // 
            // gb_ecg
            // 
            this.gb_ecg.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.gb_ecg.Controls.Add(this.gb_ECGType);
            this.gb_ecg.Controls.Add(this.gb_Slot);
            this.gb_ecg.Controls.Add(this.gb_filterSetting);
            this.gb_ecg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_ecg.Location = new System.Drawing.Point(3, 3);
            this.gb_ecg.Name = "gb_ecg";
            this.gb_ecg.Size = new System.Drawing.Size(702, 116);
            this.gb_ecg.TabIndex = 14;
            this.gb_ecg.TabStop = false;
            this.gb_ecg.Text = "Controls";
            // 
            // gb_ECGType
            // 
            this.gb_ECGType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.gb_ECGType.Controls.Add(this.cb_ecgtype);
            this.gb_ECGType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gb_ECGType.Location = new System.Drawing.Point(487, 16);
            this.gb_ECGType.Name = "gb_ECGType";
            this.gb_ECGType.Size = new System.Drawing.Size(159, 94);
            this.gb_ECGType.TabIndex = 52;
            this.gb_ECGType.TabStop = false;
            this.gb_ECGType.Text = "ECG Algo type";
            // 
            // cb_ecgtype
            // 
            this.cb_ecgtype.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cb_ecgtype.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cb_ecgtype.FormattingEnabled = true;
            this.cb_ecgtype.ItemHeight = 23;
            this.cb_ecgtype.Items.AddRange(new object[] {
            ECG_TYPE_SPORT,
            ECG_TYPE_MONITOR,
            "OFF"});
            this.cb_ecgtype.Location = new System.Drawing.Point(25, 38);
            this.cb_ecgtype.Name = "cb_ecgtype";
            this.cb_ecgtype.Size = new System.Drawing.Size(112, 29);
            this.cb_ecgtype.TabIndex = 49;
            this.cb_ecgtype.UseSelectable = true;
            this.cb_ecgtype.SelectedIndexChanged += new System.EventHandler(this.cb_ecgtype_SelectedIndexChanged);
            // 
            // gb_Slot
            // 
            this.gb_Slot.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.gb_Slot.Controls.Add(this.cmb_getSlot_A);
            this.gb_Slot.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gb_Slot.Location = new System.Drawing.Point(306, 16);
            this.gb_Slot.Name = "gb_Slot";
            this.gb_Slot.Size = new System.Drawing.Size(171, 94);
            this.gb_Slot.TabIndex = 51;
            this.gb_Slot.TabStop = false;
            this.gb_Slot.Text = "Slot selection";
            // 
            // cmb_getSlot_A
            // 
            this.cmb_getSlot_A.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cmb_getSlot_A.FormattingEnabled = true;
            this.cmb_getSlot_A.ItemHeight = 23;
            this.cmb_getSlot_A.Location = new System.Drawing.Point(29, 39);
            this.cmb_getSlot_A.Name = "cmb_getSlot_A";
            this.cmb_getSlot_A.Size = new System.Drawing.Size(123, 29);
            this.cmb_getSlot_A.TabIndex = 60;
            this.cmb_getSlot_A.UseSelectable = true;
            this.cmb_getSlot_A.SelectedIndexChanged += new System.EventHandler(this.cmb_getSlot_A_SelectedIndexChanged);
            // 
            // gb_filterSetting
            // 
            this.gb_filterSetting.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.gb_filterSetting.Controls.Add(this.lbl_filterType);
            this.gb_filterSetting.Controls.Add(this.cmb_Filter);
            this.gb_filterSetting.Controls.Add(this.lbl_TabCount);
            this.gb_filterSetting.Controls.Add(this.nud_filtertap);
            this.gb_filterSetting.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gb_filterSetting.Location = new System.Drawing.Point(9, 16);
            this.gb_filterSetting.Name = "gb_filterSetting";
            this.gb_filterSetting.Size = new System.Drawing.Size(288, 94);
            this.gb_filterSetting.TabIndex = 173;
            this.gb_filterSetting.TabStop = false;
            this.gb_filterSetting.Text = "Filter Settings";
            // 
            // lbl_filterType
            // 
            this.lbl_filterType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_filterType.AutoSize = true;
            this.lbl_filterType.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.lbl_filterType.Location = new System.Drawing.Point(10, 29);
            this.lbl_filterType.Name = "lbl_filterType";
            this.lbl_filterType.Size = new System.Drawing.Size(87, 19);
            this.lbl_filterType.TabIndex = 70;
            this.lbl_filterType.Text = "Filter Type :";
            // 
            // cmb_Filter
            // 
            this.cmb_Filter.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cmb_Filter.FormattingEnabled = true;
            this.cmb_Filter.ItemHeight = 23;
            this.cmb_Filter.Items.AddRange(new object[] {
            "None"});
            this.cmb_Filter.Location = new System.Drawing.Point(102, 24);
            this.cmb_Filter.Name = "cmb_Filter";
            this.cmb_Filter.Size = new System.Drawing.Size(180, 29);
            this.cmb_Filter.TabIndex = 69;
            this.cmb_Filter.UseSelectable = true;
            this.cmb_Filter.SelectedIndexChanged += new System.EventHandler(this.cmb_Filter_SelectedIndexChanged);
            // 
            // lbl_TabCount
            // 
            this.lbl_TabCount.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_TabCount.AutoSize = true;
            this.lbl_TabCount.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.lbl_TabCount.Location = new System.Drawing.Point(10, 65);
            this.lbl_TabCount.Name = "lbl_TabCount";
            this.lbl_TabCount.Size = new System.Drawing.Size(86, 19);
            this.lbl_TabCount.TabIndex = 72;
            this.lbl_TabCount.Text = "Tap count  :";
            // 
            // nud_filtertap
            // 
            this.nud_filtertap.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.nud_filtertap.Location = new System.Drawing.Point(103, 65);
            this.nud_filtertap.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nud_filtertap.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nud_filtertap.Name = "nud_filtertap";
            this.nud_filtertap.Size = new System.Drawing.Size(56, 21);
            this.nud_filtertap.TabIndex = 71;
            this.nud_filtertap.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.nud_filtertap.ValueChanged += new System.EventHandler(this.nud_filtertap_ValueChanged);
            this.nud_filtertap.Validating += new System.ComponentModel.CancelEventHandler(this.nud_filtertap_Validating);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Controls.Add(this.zedGraph_ECG, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 125);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(702, 362);
            this.tableLayoutPanel3.TabIndex = 16;
            // 
            // zedGraph_ECG
            // 
            this.zedGraph_ECG.CapacitanceValue = 470M;
            this.zedGraph_ECG.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraph_ECG.IsAutoScaleEnabled = true;
            this.zedGraph_ECG.IsCapacitanceEnabled = true;
            this.zedGraph_ECG.IsCapOptionEnabled = false;
            this.zedGraph_ECG.IsCTRUnitEnabled = false;
            this.zedGraph_ECG.IsLineMedium = true;
            this.zedGraph_ECG.IsLineThick = false;
            this.zedGraph_ECG.IsLineThin = false;
            this.zedGraph_ECG.IsLineWidthEnabled = true;
            this.zedGraph_ECG.IsManualScaleEnabled = false;
            this.zedGraph_ECG.IsMoreOptionEnabled = false;
            this.zedGraph_ECG.IsOffsetEnabled = true;
            this.zedGraph_ECG.IsQoffset = false;
            this.zedGraph_ECG.IsSampleCountEnabled = true;
            this.zedGraph_ECG.IsScaleAuto = false;
            this.zedGraph_ECG.IsScaleManual = false;
            this.zedGraph_ECG.IsScaleSamples = true;
            this.zedGraph_ECG.IsScaleSeconds = false;
            this.zedGraph_ECG.IsStatsOffset = false;
            this.zedGraph_ECG.IsStatsOffsetEnabled = true;
            this.zedGraph_ECG.IsUnitCount = true;
            this.zedGraph_ECG.IsUnitCTR = false;
            this.zedGraph_ECG.IsUnitEnabled = false;
            this.zedGraph_ECG.IsUnitPTR = false;
            this.zedGraph_ECG.IsUnituV = false;
            this.zedGraph_ECG.IsuVUnitEnabled = true;
            this.zedGraph_ECG.IsXAxisEnabled = true;
            this.zedGraph_ECG.IsYAxisEnabled = true;
            this.zedGraph_ECG.Location = new System.Drawing.Point(4, 4);
            this.zedGraph_ECG.Margin = new System.Windows.Forms.Padding(4);
            this.zedGraph_ECG.Name = "zedGraph_ECG";
            this.zedGraph_ECG.SampleCountValue = 500M;
            this.zedGraph_ECG.ScaleMaxValue = 10000M;
            this.zedGraph_ECG.ScaleMinValue = 500M;
            this.zedGraph_ECG.ScrollGrace = 0D;
            this.zedGraph_ECG.ScrollMaxX = 0D;
            this.zedGraph_ECG.ScrollMaxY = 0D;
            this.zedGraph_ECG.ScrollMaxY2 = 0D;
            this.zedGraph_ECG.ScrollMinX = 0D;
            this.zedGraph_ECG.ScrollMinY = 0D;
            this.zedGraph_ECG.ScrollMinY2 = 0D;
            this.zedGraph_ECG.showOffset = true;
            this.zedGraph_ECG.showUnit = true;
            this.zedGraph_ECG.Size = new System.Drawing.Size(694, 354);
            this.zedGraph_ECG.TabIndex = 13;
            this.zedGraph_ECG.ContextMenuExportToClipboard += new ZedGraph.ZedGraphControl.ContextMenuClipBoardEventHandler(this.zedGraph_ECG_ContextMenuExportToClipboard);
            this.zedGraph_ECG.ContextMenuUnitCount += new ZedGraph.ZedGraphControl.ContextMenuUnitCountEventHandler(this.zedGraph_ECG_ContextMenuUnitCount);
            this.zedGraph_ECG.ContextMenuUnitCTR += new ZedGraph.ZedGraphControl.ContextMenuUnitCTREventHandler(this.zedGraph_ECG_ContextMenuUnitCount);
            this.zedGraph_ECG.ContextMenuUnitPTR += new ZedGraph.ZedGraphControl.ContextMenuUnitPTREventHandler(this.zedGraph_ECG_ContextMenuUnitCount);
            this.zedGraph_ECG.ContextMenuUnituV += new ZedGraph.ZedGraphControl.ContextMenuUnituVEventHandler(this.zedGraph_ECG_ContextMenuUnitCount);
            this.zedGraph_ECG.ContextMenuScaleSamples += new ZedGraph.ZedGraphControl.ContextMenuScaleSamplesEventHandler(this.zedGraph_ECG_ContextMenuScaleSamples);
            this.zedGraph_ECG.ContextMenuScaleSeconds += new ZedGraph.ZedGraphControl.ContextMenuScaleSecondsEventHandler(this.zedGraph_ECG_ContextMenuScaleSamples);
            this.zedGraph_ECG.ContextMenuQoffset += new ZedGraph.ZedGraphControl.ContextMenuQoffsetEventHandler(this.zedGraph_ECG_ContextMenuQoffset);
            this.zedGraph_ECG.ContextMenuSampleCount += new ZedGraph.ZedGraphControl.ContextMenuSampleCountEventHandler(this.zedGraph_ECG_ContextMenuSampleCount);
            this.zedGraph_ECG.ContextMenuCapacitance += new ZedGraph.ZedGraphControl.ContextMenuCapacitanceEventHandler(this.zedGraph_ECG_ContextMenuCapacitance);
            // 
            // TabFrequency
            // 
            this.TabFrequency.BackColor = System.Drawing.Color.White;
            this.TabFrequency.Controls.Add(this.tableLayoutPanel4);
            this.TabFrequency.HorizontalScrollbarBarColor = false;
            this.TabFrequency.HorizontalScrollbarHighlightOnWheel = false;
            this.TabFrequency.HorizontalScrollbarSize = 0;
            this.TabFrequency.Location = new System.Drawing.Point(4, 35);
            this.TabFrequency.Name = "TabFrequency";
            this.TabFrequency.Size = new System.Drawing.Size(1102, 493);
            this.TabFrequency.TabIndex = 1;
            this.TabFrequency.Text = "Frequency View";
            this.TabFrequency.UseCustomBackColor = true;
            this.TabFrequency.UseCustomForeColor = true;
            this.TabFrequency.VerticalScrollbarBarColor = false;
            this.TabFrequency.VerticalScrollbarHighlightOnWheel = false;
            this.TabFrequency.VerticalScrollbarSize = 0;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.Controls.Add(this.zedGraphControl_ECG_FFT, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.tableLayoutPanel5, 0, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 24.71591F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 75.28409F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(1102, 493);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // zedGraphControl_ECG_FFT
            // 
            this.zedGraphControl_ECG_FFT.CapacitanceValue = 470M;
            this.zedGraphControl_ECG_FFT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraphControl_ECG_FFT.IsAutoScaleEnabled = true;
            this.zedGraphControl_ECG_FFT.IsCapacitanceEnabled = true;
            this.zedGraphControl_ECG_FFT.IsCapOptionEnabled = false;
            this.zedGraphControl_ECG_FFT.IsCTRUnitEnabled = false;
            this.zedGraphControl_ECG_FFT.IsLineMedium = true;
            this.zedGraphControl_ECG_FFT.IsLineThick = false;
            this.zedGraphControl_ECG_FFT.IsLineThin = false;
            this.zedGraphControl_ECG_FFT.IsLineWidthEnabled = true;
            this.zedGraphControl_ECG_FFT.IsManualScaleEnabled = false;
            this.zedGraphControl_ECG_FFT.IsMoreOptionEnabled = false;
            this.zedGraphControl_ECG_FFT.IsOffsetEnabled = true;
            this.zedGraphControl_ECG_FFT.IsQoffset = false;
            this.zedGraphControl_ECG_FFT.IsSampleCountEnabled = true;
            this.zedGraphControl_ECG_FFT.IsScaleAuto = false;
            this.zedGraphControl_ECG_FFT.IsScaleManual = false;
            this.zedGraphControl_ECG_FFT.IsScaleSamples = true;
            this.zedGraphControl_ECG_FFT.IsScaleSeconds = false;
            this.zedGraphControl_ECG_FFT.IsStatsOffset = false;
            this.zedGraphControl_ECG_FFT.IsStatsOffsetEnabled = true;
            this.zedGraphControl_ECG_FFT.IsUnitCount = true;
            this.zedGraphControl_ECG_FFT.IsUnitCTR = false;
            this.zedGraphControl_ECG_FFT.IsUnitEnabled = false;
            this.zedGraphControl_ECG_FFT.IsUnitPTR = false;
            this.zedGraphControl_ECG_FFT.IsUnituV = false;
            this.zedGraphControl_ECG_FFT.IsuVUnitEnabled = true;
            this.zedGraphControl_ECG_FFT.IsXAxisEnabled = true;
            this.zedGraphControl_ECG_FFT.IsYAxisEnabled = false;
            this.zedGraphControl_ECG_FFT.Location = new System.Drawing.Point(4, 125);
            this.zedGraphControl_ECG_FFT.Margin = new System.Windows.Forms.Padding(4);
            this.zedGraphControl_ECG_FFT.Name = "zedGraphControl_ECG_FFT";
            this.zedGraphControl_ECG_FFT.SampleCountValue = 500M;
            this.zedGraphControl_ECG_FFT.ScaleMaxValue = 10000M;
            this.zedGraphControl_ECG_FFT.ScaleMinValue = 500M;
            this.zedGraphControl_ECG_FFT.ScrollGrace = 0D;
            this.zedGraphControl_ECG_FFT.ScrollMaxX = 0D;
            this.zedGraphControl_ECG_FFT.ScrollMaxY = 0D;
            this.zedGraphControl_ECG_FFT.ScrollMaxY2 = 0D;
            this.zedGraphControl_ECG_FFT.ScrollMinX = 0D;
            this.zedGraphControl_ECG_FFT.ScrollMinY = 0D;
            this.zedGraphControl_ECG_FFT.ScrollMinY2 = 0D;
            this.zedGraphControl_ECG_FFT.showOffset = true;
            this.zedGraphControl_ECG_FFT.showUnit = true;
            this.zedGraphControl_ECG_FFT.Size = new System.Drawing.Size(1094, 364);
            this.zedGraphControl_ECG_FFT.TabIndex = 1;
            this.zedGraphControl_ECG_FFT.ContextMenuExportToClipboard += new ZedGraph.ZedGraphControl.ContextMenuClipBoardEventHandler(this.zedGraphControl_ECG_FFT_ContextMenuExportToClipboard);
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.AutoSize = true;
            this.tableLayoutPanel5.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel5.ColumnCount = 3;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 46.81208F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 53.18792F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 606F));
            this.tableLayoutPanel5.Controls.Add(this.gb_HPF, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.gb_fftsamples, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.gb_Scale, 0, 0);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 1;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 98F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(1096, 115);
            this.tableLayoutPanel5.TabIndex = 0;
            // 
            // gb_HPF
            // 
            this.gb_HPF.Controls.Add(this.tableLayoutPanel17);
            this.gb_HPF.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_HPF.Location = new System.Drawing.Point(492, 3);
            this.gb_HPF.Name = "gb_HPF";
            this.gb_HPF.Size = new System.Drawing.Size(601, 109);
            this.gb_HPF.TabIndex = 239;
            this.gb_HPF.TabStop = false;
            // 
            // tableLayoutPanel17
            // 
            this.tableLayoutPanel17.ColumnCount = 6;
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 17.6611F));
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 27.20764F));
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13.60382F));
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 28.63962F));
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.88783F));
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 117F));
            this.tableLayoutPanel17.Controls.Add(this.tb_HigherCutOffFreq, 4, 0);
            this.tableLayoutPanel17.Controls.Add(this.UpperCutOffFreq, 3, 0);
            this.tableLayoutPanel17.Controls.Add(this.cb_HPF, 0, 0);
            this.tableLayoutPanel17.Controls.Add(this.LowerCutOffFreq, 1, 0);
            this.tableLayoutPanel17.Controls.Add(this.btn_apply, 5, 0);
            this.tableLayoutPanel17.Controls.Add(this.tb_LowerCutOffFreq, 2, 0);
            this.tableLayoutPanel17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel17.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel17.Name = "tableLayoutPanel17";
            this.tableLayoutPanel17.RowCount = 1;
            this.tableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel17.Size = new System.Drawing.Size(595, 90);
            this.tableLayoutPanel17.TabIndex = 0;
            // 
            // tb_HigherCutOffFreq
            // 
            this.tb_HigherCutOffFreq.Anchor = System.Windows.Forms.AnchorStyles.Left;
            // 
            // 
            // 
            this.tb_HigherCutOffFreq.CustomButton.Image = null;
            this.tb_HigherCutOffFreq.CustomButton.Location = new System.Drawing.Point(26, 1);
            this.tb_HigherCutOffFreq.CustomButton.Name = "";
            this.tb_HigherCutOffFreq.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.tb_HigherCutOffFreq.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.tb_HigherCutOffFreq.CustomButton.TabIndex = 1;
            this.tb_HigherCutOffFreq.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.tb_HigherCutOffFreq.CustomButton.UseSelectable = true;
            this.tb_HigherCutOffFreq.CustomButton.Visible = false;
            this.tb_HigherCutOffFreq.Lines = new string[] {
        "4"};
            this.tb_HigherCutOffFreq.Location = new System.Drawing.Point(418, 33);
            this.tb_HigherCutOffFreq.MaxLength = 32767;
            this.tb_HigherCutOffFreq.Name = "tb_HigherCutOffFreq";
            this.tb_HigherCutOffFreq.PasswordChar = '\0';
            this.tb_HigherCutOffFreq.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_HigherCutOffFreq.SelectedText = "";
            this.tb_HigherCutOffFreq.SelectionLength = 0;
            this.tb_HigherCutOffFreq.SelectionStart = 0;
            this.tb_HigherCutOffFreq.ShortcutsEnabled = false;
            this.tb_HigherCutOffFreq.Size = new System.Drawing.Size(48, 23);
            this.tb_HigherCutOffFreq.TabIndex = 241;
            this.tb_HigherCutOffFreq.Text = "4";
            this.tb_HigherCutOffFreq.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_HigherCutOffFreq.UseSelectable = true;
            this.tb_HigherCutOffFreq.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.tb_HigherCutOffFreq.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.tb_HigherCutOffFreq.TextChanged += new System.EventHandler(this.tb_HigherCutOffFreq_TextChanged);
            this.tb_HigherCutOffFreq.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_HigherCutOffFreq_KeyPress);
            // 
            // UpperCutOffFreq
            // 
            this.UpperCutOffFreq.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.UpperCutOffFreq.AutoSize = true;
            this.UpperCutOffFreq.FontSize = MetroFramework.MetroLabelSize.Small;
            this.UpperCutOffFreq.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.UpperCutOffFreq.Location = new System.Drawing.Point(307, 37);
            this.UpperCutOffFreq.Name = "UpperCutOffFreq";
            this.UpperCutOffFreq.Size = new System.Drawing.Size(105, 15);
            this.UpperCutOffFreq.TabIndex = 239;
            this.UpperCutOffFreq.Text = "Cut-Off Freq2(Hz):";
            this.UpperCutOffFreq.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cb_HPF
            // 
            this.cb_HPF.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cb_HPF.AutoSize = true;
            this.cb_HPF.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cb_HPF.Location = new System.Drawing.Point(18, 35);
            this.cb_HPF.Name = "cb_HPF";
            this.cb_HPF.Size = new System.Drawing.Size(48, 19);
            this.cb_HPF.TabIndex = 237;
            this.cb_HPF.Text = "BPF";
            this.cb_HPF.UseSelectable = true;
            // 
            // LowerCutOffFreq
            // 
            this.LowerCutOffFreq.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.LowerCutOffFreq.AutoSize = true;
            this.LowerCutOffFreq.FontSize = MetroFramework.MetroLabelSize.Small;
            this.LowerCutOffFreq.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.LowerCutOffFreq.Location = new System.Drawing.Point(106, 37);
            this.LowerCutOffFreq.Name = "LowerCutOffFreq";
            this.LowerCutOffFreq.Size = new System.Drawing.Size(105, 15);
            this.LowerCutOffFreq.TabIndex = 238;
            this.LowerCutOffFreq.Text = "Cut-Off Freq1(Hz):";
            this.LowerCutOffFreq.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btn_apply
            // 
            this.btn_apply.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btn_apply.AutoSize = true;
            this.btn_apply.Location = new System.Drawing.Point(495, 26);
            this.btn_apply.Name = "btn_apply";
            this.btn_apply.Size = new System.Drawing.Size(97, 37);
            this.btn_apply.TabIndex = 242;
            this.btn_apply.Text = "Apply";
            this.btn_apply.UseSelectable = true;
            this.btn_apply.Click += new System.EventHandler(this.btn_apply_Click);
            // 
            // tb_LowerCutOffFreq
            // 
            this.tb_LowerCutOffFreq.Anchor = System.Windows.Forms.AnchorStyles.None;
            // 
            // 
            // 
            this.tb_LowerCutOffFreq.CustomButton.Image = null;
            this.tb_LowerCutOffFreq.CustomButton.Location = new System.Drawing.Point(29, 1);
            this.tb_LowerCutOffFreq.CustomButton.Name = "";
            this.tb_LowerCutOffFreq.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.tb_LowerCutOffFreq.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.tb_LowerCutOffFreq.CustomButton.TabIndex = 1;
            this.tb_LowerCutOffFreq.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.tb_LowerCutOffFreq.CustomButton.UseSelectable = true;
            this.tb_LowerCutOffFreq.CustomButton.Visible = false;
            this.tb_LowerCutOffFreq.Lines = new string[] {
        "0.6"};
            this.tb_LowerCutOffFreq.Location = new System.Drawing.Point(221, 33);
            this.tb_LowerCutOffFreq.MaxLength = 32767;
            this.tb_LowerCutOffFreq.Name = "tb_LowerCutOffFreq";
            this.tb_LowerCutOffFreq.PasswordChar = '\0';
            this.tb_LowerCutOffFreq.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_LowerCutOffFreq.SelectedText = "";
            this.tb_LowerCutOffFreq.SelectionLength = 0;
            this.tb_LowerCutOffFreq.SelectionStart = 0;
            this.tb_LowerCutOffFreq.ShortcutsEnabled = false;
            this.tb_LowerCutOffFreq.Size = new System.Drawing.Size(51, 23);
            this.tb_LowerCutOffFreq.TabIndex = 240;
            this.tb_LowerCutOffFreq.Text = "0.6";
            this.tb_LowerCutOffFreq.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_LowerCutOffFreq.UseSelectable = true;
            this.tb_LowerCutOffFreq.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.tb_LowerCutOffFreq.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.tb_LowerCutOffFreq.TextChanged += new System.EventHandler(this.tb_LowerCutOffFreq_TextChanged);
            this.tb_LowerCutOffFreq.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_LowerCutOffFreq_KeyPress);
            // 
            // gb_fftsamples
            // 
            this.gb_fftsamples.Controls.Add(this.tableLayoutPanel12);
            this.gb_fftsamples.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_fftsamples.Location = new System.Drawing.Point(232, 3);
            this.gb_fftsamples.Name = "gb_fftsamples";
            this.gb_fftsamples.Size = new System.Drawing.Size(254, 109);
            this.gb_fftsamples.TabIndex = 238;
            this.gb_fftsamples.TabStop = false;
            // 
            // tableLayoutPanel12
            // 
            this.tableLayoutPanel12.ColumnCount = 2;
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel12.Controls.Add(this.num_FFTSamples, 1, 0);
            this.tableLayoutPanel12.Controls.Add(this.label46, 0, 0);
            this.tableLayoutPanel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel12.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel12.Name = "tableLayoutPanel12";
            this.tableLayoutPanel12.RowCount = 1;
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel12.Size = new System.Drawing.Size(248, 90);
            this.tableLayoutPanel12.TabIndex = 0;
            // 
            // num_FFTSamples
            // 
            this.num_FFTSamples.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.num_FFTSamples.Increment = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.num_FFTSamples.Location = new System.Drawing.Point(127, 35);
            this.num_FFTSamples.Maximum = new decimal(new int[] {
            2048,
            0,
            0,
            0});
            this.num_FFTSamples.Minimum = new decimal(new int[] {
            81,
            0,
            0,
            0});
            this.num_FFTSamples.Name = "num_FFTSamples";
            this.num_FFTSamples.Size = new System.Drawing.Size(92, 20);
            this.num_FFTSamples.TabIndex = 230;
            this.num_FFTSamples.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.num_FFTSamples.Value = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.num_FFTSamples.ValueChanged += new System.EventHandler(this.num_FFTSamples_ValueChanged);
            this.num_FFTSamples.Leave += new System.EventHandler(this.num_FFTSamples_Leave);
            // 
            // label46
            // 
            this.label46.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label46.AutoSize = true;
            this.label46.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.label46.Location = new System.Drawing.Point(34, 35);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(87, 19);
            this.label46.TabIndex = 231;
            this.label46.Text = "FFT Samples:";
            this.label46.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gb_Scale
            // 
            this.gb_Scale.Controls.Add(this.tableLayoutPanel16);
            this.gb_Scale.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_Scale.Location = new System.Drawing.Point(3, 3);
            this.gb_Scale.Name = "gb_Scale";
            this.gb_Scale.Size = new System.Drawing.Size(223, 109);
            this.gb_Scale.TabIndex = 237;
            this.gb_Scale.TabStop = false;
            this.gb_Scale.Text = "Scale";
            // 
            // tableLayoutPanel16
            // 
            this.tableLayoutPanel16.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tableLayoutPanel16.ColumnCount = 2;
            this.tableLayoutPanel16.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 42.4F));
            this.tableLayoutPanel16.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 57.6F));
            this.tableLayoutPanel16.Controls.Add(this.cmb_AxisType, 0, 0);
            this.tableLayoutPanel16.Controls.Add(this.cmb_ScaleType, 1, 0);
            this.tableLayoutPanel16.Location = new System.Drawing.Point(3, 23);
            this.tableLayoutPanel16.Name = "tableLayoutPanel16";
            this.tableLayoutPanel16.RowCount = 1;
            this.tableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel16.Size = new System.Drawing.Size(250, 55);
            this.tableLayoutPanel16.TabIndex = 0;
            // 
            // cmb_AxisType
            // 
            this.cmb_AxisType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cmb_AxisType.FormattingEnabled = true;
            this.cmb_AxisType.ItemHeight = 23;
            this.cmb_AxisType.Items.AddRange(new object[] {
            "X axis",
            "Y axis"});
            this.cmb_AxisType.Location = new System.Drawing.Point(3, 13);
            this.cmb_AxisType.Name = "cmb_AxisType";
            this.cmb_AxisType.Size = new System.Drawing.Size(100, 29);
            this.cmb_AxisType.TabIndex = 218;
            this.cmb_AxisType.UseSelectable = true;
            this.cmb_AxisType.SelectedIndexChanged += new System.EventHandler(this.cmb_AxisType_SelectedIndexChanged);
            // 
            // cmb_ScaleType
            // 
            this.cmb_ScaleType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cmb_ScaleType.FormattingEnabled = true;
            this.cmb_ScaleType.ItemHeight = 23;
            this.cmb_ScaleType.Items.AddRange(new object[] {
            "Logarithmic",
            "Linear"});
            this.cmb_ScaleType.Location = new System.Drawing.Point(109, 13);
            this.cmb_ScaleType.Name = "cmb_ScaleType";
            this.cmb_ScaleType.Size = new System.Drawing.Size(138, 29);
            this.cmb_ScaleType.TabIndex = 219;
            this.cmb_ScaleType.UseSelectable = true;
            this.cmb_ScaleType.SelectedIndexChanged += new System.EventHandler(this.cmb_ScaleType_SelectedIndexChanged);
            // 
            // ECG
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BorderStyle = MetroFramework.Forms.MetroFormBorderStyle.FixedSingle;
            this.ClientSize = new System.Drawing.Size(1150, 708);
            this.Controls.Add(this.panel1);
            this.MinimumSize = new System.Drawing.Size(1150, 708);
            this.Name = "ECG";
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.None;
            this.Text = "ECG App";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ECG_FormClosing);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.btn_test_command, 0);
            this.Controls.SetChildIndex(this.btn_Opr_selection, 0);
            this.Controls.SetChildIndex(this.btn_cal_selection, 0);
            this.Controls.SetChildIndex(this.btn_stat, 0);
            this.Controls.SetChildIndex(this.lbl_calibA, 0);
            this.Controls.SetChildIndex(this.lblDummyCalibration, 0);
            this.panel1.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.TabPage1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.gb_hr.ResumeLayout(false);
            this.gb_hr.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Lead)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_hr_waiting)).EndInit();
            this.gb_ecg.ResumeLayout(false);
            this.gb_ECGType.ResumeLayout(false);
            this.gb_Slot.ResumeLayout(false);
            this.gb_filterSetting.ResumeLayout(false);
            this.gb_filterSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_filtertap)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.TabFrequency.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.gb_HPF.ResumeLayout(false);
            this.tableLayoutPanel17.ResumeLayout(false);
            this.tableLayoutPanel17.PerformLayout();
            this.gb_fftsamples.ResumeLayout(false);
            this.tableLayoutPanel12.ResumeLayout(false);
            this.tableLayoutPanel12.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_FFTSamples)).EndInit();
            this.gb_Scale.ResumeLayout(false);
            this.tableLayoutPanel16.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
