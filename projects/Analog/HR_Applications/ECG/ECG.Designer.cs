using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Windows.Forms;
using static Analog.Views.HR_Applications;
using MetroFramework.Controls;
using ZedGraph;
using Accord.Math;

namespace HR_Applications.ECG
{
    public partial class ECG : UserControl, HRApplicationsInterface
    {
        /// <summary>
        /// cb_ecgtype lists the ECG_TYPE_SPORT and ECG_TYPE_MONITOR fields, so those must hold
        /// values before this runs; gb_Slot/gb_Electrodetype and gb_filterSetting/gb_ECGSettings
        /// share positions.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.gb_hr = new System.Windows.Forms.GroupBox();
            this.pb_Lead = new System.Windows.Forms.PictureBox();
            this.lbl_electrode_info = new System.Windows.Forms.Label();
            this.pb_hr_waiting = new System.Windows.Forms.PictureBox();
            this.lbl_hr = new System.Windows.Forms.Label();
            this.zedGraph_HR = new ZedGraph.ZedGraphControl();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.zedGraph_ECG = new ZedGraph.ZedGraphControl();
            this.gb_ecg = new System.Windows.Forms.GroupBox();
            this.gb_ECGType = new System.Windows.Forms.GroupBox();
            this.cb_ecgtype = new MetroFramework.Controls.MetroComboBox();
            this.gb_Electrodetype = new System.Windows.Forms.GroupBox();
            this.cmb_electrode_type = new MetroFramework.Controls.MetroComboBox();
            this.gb_Slot = new System.Windows.Forms.GroupBox();
            this.cmb_getSlot_A = new MetroFramework.Controls.MetroComboBox();
            this.gb_filterSetting = new System.Windows.Forms.GroupBox();
            this.lbl_filterType = new MetroFramework.Controls.MetroLabel();
            this.cmb_Filter = new MetroFramework.Controls.MetroComboBox();
            this.lbl_TabCount = new MetroFramework.Controls.MetroLabel();
            this.nud_filtertap = new System.Windows.Forms.NumericUpDown();
            this.gb_ECGSettings = new System.Windows.Forms.GroupBox();
            this.lbl_ADCSelection = new MetroFramework.Controls.MetroLabel();
            this.cb_ECG_ADC_Selection = new MetroFramework.Controls.MetroComboBox();
            this.cb_fs_selection = new MetroFramework.Controls.MetroComboBox();
            this.lbl_SamplingFrequency = new MetroFramework.Controls.MetroLabel();
            this.tableLayoutPanel1.SuspendLayout();
            this.gb_hr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Lead)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_hr_waiting)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            this.gb_ecg.SuspendLayout();
            this.gb_ECGType.SuspendLayout();
            this.gb_Electrodetype.SuspendLayout();
            this.gb_Slot.SuspendLayout();
            this.gb_filterSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_filtertap)).BeginInit();
            this.gb_ECGSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 64.24683F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35.75318F));
            this.tableLayoutPanel1.Controls.Add(this.gb_hr, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.zedGraph_HR, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.gb_ecg, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 126F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1110, 532);
            this.tableLayoutPanel1.TabIndex = 16;
            // 
            // gb_hr
            // 
            this.gb_hr.Controls.Add(this.pb_Lead);
            this.gb_hr.Controls.Add(this.lbl_electrode_info);
            this.gb_hr.Controls.Add(this.pb_hr_waiting);
            this.gb_hr.Controls.Add(this.lbl_hr);
            this.gb_hr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_hr.Location = new System.Drawing.Point(716, 3);
            this.gb_hr.Name = "gb_hr";
            this.gb_hr.Size = new System.Drawing.Size(391, 120);
            this.gb_hr.TabIndex = 11;
            this.gb_hr.TabStop = false;
            this.gb_hr.Text = "HR in bpm";
            // 
            // pb_Lead
            // 
            this.pb_Lead.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pb_Lead.Image = global::HR_Applications.Properties.Resources.ecgUnselected;
            this.pb_Lead.Location = new System.Drawing.Point(251, 45);
            this.pb_Lead.Name = "pb_Lead";
            this.pb_Lead.Size = new System.Drawing.Size(39, 31);
            this.pb_Lead.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_Lead.TabIndex = 68;
            this.pb_Lead.TabStop = false;
            // 
            // lbl_electrode_info
            // 
            this.lbl_electrode_info.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_electrode_info.AutoSize = true;
            this.lbl_electrode_info.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_electrode_info.Location = new System.Drawing.Point(118, 88);
            this.lbl_electrode_info.Name = "lbl_electrode_info";
            this.lbl_electrode_info.Size = new System.Drawing.Size(136, 16);
            this.lbl_electrode_info.TabIndex = 10;
            this.lbl_electrode_info.Text = "Waiting for HeartRate";
            // 
            // pb_hr_waiting
            // 
            this.pb_hr_waiting.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pb_hr_waiting.Image = global::HR_Applications.Properties.Resources.loader_Big;
            this.pb_hr_waiting.Location = new System.Drawing.Point(152, 27);
            this.pb_hr_waiting.Name = "pb_hr_waiting";
            this.pb_hr_waiting.Size = new System.Drawing.Size(54, 52);
            this.pb_hr_waiting.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_hr_waiting.TabIndex = 8;
            this.pb_hr_waiting.TabStop = false;
            // 
            // lbl_hr
            // 
            this.lbl_hr.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_hr.AutoSize = true;
            this.lbl_hr.Font = new System.Drawing.Font("Microsoft Sans Serif", 45F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_hr.Location = new System.Drawing.Point(130, 23);
            this.lbl_hr.Name = "lbl_hr";
            this.lbl_hr.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lbl_hr.Size = new System.Drawing.Size(90, 69);
            this.lbl_hr.TabIndex = 1;
            this.lbl_hr.Text = "---";
            this.lbl_hr.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // zedGraph_HR
            // 
            this.zedGraph_HR.CapacitanceValue = new decimal(new int[] {
            470,
            0,
            0,
            0});
            this.zedGraph_HR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraph_HR.IsAutoScaleEnabled = true;
            this.zedGraph_HR.IsCapacitanceEnabled = true;
            this.zedGraph_HR.IsCapacitanceValueChanged = false;
            this.zedGraph_HR.IsCapOptionEnabled = false;
            this.zedGraph_HR.IsCTRUnitEnabled = false;
            this.zedGraph_HR.IsExportToClipBoard = false;
            this.zedGraph_HR.IsLineMedium = true;
            this.zedGraph_HR.IsLineThick = false;
            this.zedGraph_HR.IsLineThin = false;
            this.zedGraph_HR.IsLineWidthCheckedChanged = false;
            this.zedGraph_HR.IsLineWidthEnabled = true;
            this.zedGraph_HR.IsManualScaleEnabled = false;
            this.zedGraph_HR.IsMoreOptionEnabled = false;
            this.zedGraph_HR.IsOffsetCheckedChanged = false;
            this.zedGraph_HR.IsOffsetEnabled = true;
            this.zedGraph_HR.IsQoffset = false;
            this.zedGraph_HR.IsSampleCountChanged = false;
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
            this.zedGraph_HR.Location = new System.Drawing.Point(717, 130);
            this.zedGraph_HR.Margin = new System.Windows.Forms.Padding(4);
            this.zedGraph_HR.Name = "zedGraph_HR";
            this.zedGraph_HR.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.zedGraph_HR.SampleCountValue = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.zedGraph_HR.ScaleMaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.zedGraph_HR.ScaleMinValue = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.zedGraph_HR.ScrollGrace = 0D;
            this.zedGraph_HR.ScrollMaxX = 0D;
            this.zedGraph_HR.ScrollMaxY = 0D;
            this.zedGraph_HR.ScrollMaxY2 = 0D;
            this.zedGraph_HR.ScrollMinX = 0D;
            this.zedGraph_HR.ScrollMinY = 0D;
            this.zedGraph_HR.ScrollMinY2 = 0D;
            this.zedGraph_HR.showOffset = true;
            this.zedGraph_HR.showUnit = true;
            this.zedGraph_HR.Size = new System.Drawing.Size(389, 398);
            this.zedGraph_HR.TabIndex = 4;
            this.zedGraph_HR.ContextMenuExportToClipboard += new ZedGraph.ZedGraphControl.ContextMenuClipBoardEventHandler(this.zedGraph_HR_ContextMenuExportToClipboard);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Controls.Add(this.zedGraph_ECG, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 129);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(707, 400);
            this.tableLayoutPanel3.TabIndex = 16;
            // 
            // zedGraph_ECG
            // 
            this.zedGraph_ECG.CapacitanceValue = new decimal(new int[] {
            470,
            0,
            0,
            0});
            this.zedGraph_ECG.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraph_ECG.IsAutoScaleEnabled = true;
            this.zedGraph_ECG.IsCapacitanceEnabled = true;
            this.zedGraph_ECG.IsCapacitanceValueChanged = false;
            this.zedGraph_ECG.IsCapOptionEnabled = false;
            this.zedGraph_ECG.IsCTRUnitEnabled = false;
            this.zedGraph_ECG.IsExportToClipBoard = false;
            this.zedGraph_ECG.IsLineMedium = true;
            this.zedGraph_ECG.IsLineThick = false;
            this.zedGraph_ECG.IsLineThin = false;
            this.zedGraph_ECG.IsLineWidthCheckedChanged = false;
            this.zedGraph_ECG.IsLineWidthEnabled = true;
            this.zedGraph_ECG.IsManualScaleEnabled = false;
            this.zedGraph_ECG.IsMoreOptionEnabled = false;
            this.zedGraph_ECG.IsOffsetCheckedChanged = false;
            this.zedGraph_ECG.IsOffsetEnabled = true;
            this.zedGraph_ECG.IsQoffset = false;
            this.zedGraph_ECG.IsSampleCountChanged = false;
            this.zedGraph_ECG.IsSampleCountEnabled = true;
            this.zedGraph_ECG.IsScaleAuto = true;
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
            this.zedGraph_ECG.Location = new System.Drawing.Point(4, 2);
            this.zedGraph_ECG.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.zedGraph_ECG.Name = "zedGraph_ECG";
            this.zedGraph_ECG.SampleCountValue = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.zedGraph_ECG.ScaleMaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.zedGraph_ECG.ScaleMinValue = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.zedGraph_ECG.ScrollGrace = 0D;
            this.zedGraph_ECG.ScrollMaxX = 0D;
            this.zedGraph_ECG.ScrollMaxY = 0D;
            this.zedGraph_ECG.ScrollMaxY2 = 0D;
            this.zedGraph_ECG.ScrollMinX = 0D;
            this.zedGraph_ECG.ScrollMinY = 0D;
            this.zedGraph_ECG.ScrollMinY2 = 0D;
            this.zedGraph_ECG.showOffset = true;
            this.zedGraph_ECG.showUnit = true;
            this.zedGraph_ECG.Size = new System.Drawing.Size(699, 396);
            this.zedGraph_ECG.TabIndex = 13;
            this.zedGraph_ECG.ContextMenuExportToClipboard += new ZedGraph.ZedGraphControl.ContextMenuClipBoardEventHandler(this.zedGraph_ECG_ContextMenuExportToClipboard);
            this.zedGraph_ECG.ContextMenuUnitCount += new ZedGraph.ZedGraphControl.ContextMenuUnitCountEventHandler(this.zedGraph_ECG_ContextMenuUnitCount);
            this.zedGraph_ECG.ContextMenuUnitCTR += new ZedGraph.ZedGraphControl.ContextMenuUnitCTREventHandler(this.zedGraph_ECG_ContextMenuUnitCount);
            this.zedGraph_ECG.ContextMenuUnitPTR += new ZedGraph.ZedGraphControl.ContextMenuUnitPTREventHandler(this.zedGraph_ECG_ContextMenuUnitCount);
            this.zedGraph_ECG.ContextMenuUnituV += new ZedGraph.ZedGraphControl.ContextMenuUnituVEventHandler(this.zedGraph_ECG_ContextMenuUnitCount);
            this.zedGraph_ECG.ContextMenuScaleSamples += new ZedGraph.ZedGraphControl.ContextMenuScaleSamplesEventHandler(this.zedGraph_ECG_ContextMenuScaleSamples);
            this.zedGraph_ECG.ContextMenuScaleSeconds += new ZedGraph.ZedGraphControl.ContextMenuScaleSecondsEventHandler(this.zedGraph_ECG_ContextMenuScaleSamples);
            this.zedGraph_ECG.ContextMenuLineThin += new ZedGraph.ZedGraphControl.ContextMenuLineThinEventHandler(this.zedGraph_ContextMenuLineWidth);
            this.zedGraph_ECG.ContextMenuLineMedium += new ZedGraph.ZedGraphControl.ContextMenuLineMediumEventHandler(this.zedGraph_ContextMenuLineWidth);
            this.zedGraph_ECG.ContextMenuLineThick += new ZedGraph.ZedGraphControl.ContextMenuLineThickEventHandler(this.zedGraph_ContextMenuLineWidth);
            this.zedGraph_ECG.ContextMenuQoffset += new ZedGraph.ZedGraphControl.ContextMenuQoffsetEventHandler(this.zedGraph_ECG_ContextMenuQoffset);
            this.zedGraph_ECG.ContextMenuSampleCount += new ZedGraph.ZedGraphControl.ContextMenuSampleCountEventHandler(this.zedGraph_ECG_ContextMenuSampleCount);
            this.zedGraph_ECG.ContextMenuCapacitance += new ZedGraph.ZedGraphControl.ContextMenuCapacitanceEventHandler(this.zedGraph_ECG_ContextMenuCapacitance);
            // 
            // gb_ecg
            // 
            this.gb_ecg.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.gb_ecg.Controls.Add(this.gb_ECGType);
            this.gb_ecg.Controls.Add(this.gb_Electrodetype);
            this.gb_ecg.Controls.Add(this.gb_Slot);
            this.gb_ecg.Controls.Add(this.gb_filterSetting);
            this.gb_ecg.Controls.Add(this.gb_ECGSettings);
            this.gb_ecg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_ecg.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gb_ecg.Location = new System.Drawing.Point(3, 3);
            this.gb_ecg.Name = "gb_ecg";
            this.gb_ecg.Size = new System.Drawing.Size(707, 120);
            this.gb_ecg.TabIndex = 14;
            this.gb_ecg.TabStop = false;
            this.gb_ecg.Text = "Controls";
            // 
            // gb_ECGType
            // 
            this.gb_ECGType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.gb_ECGType.Controls.Add(this.cb_ecgtype);
            this.gb_ECGType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gb_ECGType.Location = new System.Drawing.Point(498, 19);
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
            // gb_Electrodetype
            // 
            this.gb_Electrodetype.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.gb_Electrodetype.Controls.Add(this.cmb_electrode_type);
            this.gb_Electrodetype.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gb_Electrodetype.Location = new System.Drawing.Point(320, 19);
            this.gb_Electrodetype.Name = "gb_Electrodetype";
            this.gb_Electrodetype.Size = new System.Drawing.Size(171, 94);
            this.gb_Electrodetype.TabIndex = 72;
            this.gb_Electrodetype.TabStop = false;
            this.gb_Electrodetype.Text = "Electrode Type";
            // 
            // cmb_electrode_type
            // 
            this.cmb_electrode_type.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cmb_electrode_type.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_electrode_type.FormattingEnabled = true;
            this.cmb_electrode_type.ItemHeight = 23;
            this.cmb_electrode_type.Items.AddRange(new object[] {
            "CASE",
            "LATERAL"});
            this.cmb_electrode_type.Location = new System.Drawing.Point(30, 38);
            this.cmb_electrode_type.Name = "cmb_electrode_type";
            this.cmb_electrode_type.Size = new System.Drawing.Size(110, 29);
            this.cmb_electrode_type.TabIndex = 70;
            this.cmb_electrode_type.UseSelectable = true;
            // 
            // gb_Slot
            // 
            this.gb_Slot.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.gb_Slot.Controls.Add(this.cmb_getSlot_A);
            this.gb_Slot.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gb_Slot.Location = new System.Drawing.Point(320, 19);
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
            this.gb_filterSetting.Location = new System.Drawing.Point(9, 19);
            this.gb_filterSetting.Name = "gb_filterSetting";
            this.gb_filterSetting.Size = new System.Drawing.Size(302, 94);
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
            // gb_ECGSettings
            // 
            this.gb_ECGSettings.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.gb_ECGSettings.Controls.Add(this.lbl_ADCSelection);
            this.gb_ECGSettings.Controls.Add(this.cb_ECG_ADC_Selection);
            this.gb_ECGSettings.Controls.Add(this.cb_fs_selection);
            this.gb_ECGSettings.Controls.Add(this.lbl_SamplingFrequency);
            this.gb_ECGSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gb_ECGSettings.Location = new System.Drawing.Point(9, 19);
            this.gb_ECGSettings.Name = "gb_ECGSettings";
            this.gb_ECGSettings.Size = new System.Drawing.Size(302, 94);
            this.gb_ECGSettings.TabIndex = 175;
            this.gb_ECGSettings.TabStop = false;
            this.gb_ECGSettings.Text = "ECG Settings";
            // 
            // lbl_ADCSelection
            // 
            this.lbl_ADCSelection.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_ADCSelection.AutoSize = true;
            this.lbl_ADCSelection.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.lbl_ADCSelection.Location = new System.Drawing.Point(8, 25);
            this.lbl_ADCSelection.Name = "lbl_ADCSelection";
            this.lbl_ADCSelection.Size = new System.Drawing.Size(107, 19);
            this.lbl_ADCSelection.TabIndex = 66;
            this.lbl_ADCSelection.Text = "ADC Selection:";
            // 
            // cb_ECG_ADC_Selection
            // 
            this.cb_ECG_ADC_Selection.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cb_ECG_ADC_Selection.FormattingEnabled = true;
            this.cb_ECG_ADC_Selection.ItemHeight = 23;
            this.cb_ECG_ADC_Selection.Items.AddRange(new object[] {
            "MCU_ADC",
            "AD7689_ADC",
            "ADPD_ADC"});
            this.cb_ECG_ADC_Selection.Location = new System.Drawing.Point(163, 21);
            this.cb_ECG_ADC_Selection.Name = "cb_ECG_ADC_Selection";
            this.cb_ECG_ADC_Selection.Size = new System.Drawing.Size(135, 29);
            this.cb_ECG_ADC_Selection.TabIndex = 65;
            this.cb_ECG_ADC_Selection.UseSelectable = true;
            this.cb_ECG_ADC_Selection.SelectedIndexChanged += new System.EventHandler(this.cb_ECG_ADC_Selection_SelectedIndexChanged);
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
            this.cb_fs_selection.Location = new System.Drawing.Point(163, 59);
            this.cb_fs_selection.Name = "cb_fs_selection";
            this.cb_fs_selection.Size = new System.Drawing.Size(83, 29);
            this.cb_fs_selection.TabIndex = 48;
            this.cb_fs_selection.UseSelectable = true;
            this.cb_fs_selection.SelectedIndexChanged += new System.EventHandler(this.ECG_FS_Selection_SelectedIndexChanged);
            // 
            // lbl_SamplingFrequency
            // 
            this.lbl_SamplingFrequency.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl_SamplingFrequency.AutoSize = true;
            this.lbl_SamplingFrequency.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.lbl_SamplingFrequency.Location = new System.Drawing.Point(8, 63);
            this.lbl_SamplingFrequency.Name = "lbl_SamplingFrequency";
            this.lbl_SamplingFrequency.Size = new System.Drawing.Size(149, 19);
            this.lbl_SamplingFrequency.TabIndex = 47;
            this.lbl_SamplingFrequency.Text = "Sampling Frequency:";
            // 
            // ECG
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ECG";
            this.Size = new System.Drawing.Size(1110, 532);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.gb_hr.ResumeLayout(false);
            this.gb_hr.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Lead)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_hr_waiting)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.gb_ecg.ResumeLayout(false);
            this.gb_ECGType.ResumeLayout(false);
            this.gb_Electrodetype.ResumeLayout(false);
            this.gb_Slot.ResumeLayout(false);
            this.gb_filterSetting.ResumeLayout(false);
            this.gb_filterSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_filtertap)).EndInit();
            this.gb_ECGSettings.ResumeLayout(false);
            this.gb_ECGSettings.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
