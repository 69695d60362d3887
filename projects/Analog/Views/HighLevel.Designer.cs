using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Analog.Views
{
    public partial class HighLevel : MetroFramework.Forms.MetroForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tbl_HighLevelControls = new System.Windows.Forms.TableLayoutPanel();
            this.gb_highlevel = new System.Windows.Forms.GroupBox();
            this.lbl_cfg = new System.Windows.Forms.Label();
            this.lbl_loadedDCFG = new MetroFramework.Controls.MetroLabel();
            this.toolStrip_controls = new System.Windows.Forms.ToolStrip();
            this.toolStrip_LocalLoad = new System.Windows.Forms.ToolStripButton();
            this.toolStrip_CloudLoad = new System.Windows.Forms.ToolStripButton();
            this.toolStrip_SaveConfig = new System.Windows.Forms.ToolStripButton();
            this.btn_apply = new System.Windows.Forms.ToolStripButton();
            this.toolStrip_PowerCalc = new System.Windows.Forms.ToolStripButton();
            this.tab_Config = new MetroFramework.Controls.MetroTabControl();
            this.tbp_HighlevelConfig = new MetroFramework.Controls.MetroTabPage();
            this.tbl_sampfreq = new System.Windows.Forms.TableLayoutPanel();
            this.cmb_decrate = new MetroFramework.Controls.MetroComboBox();
            this.lbl_InternalAverage = new MetroFramework.Controls.MetroLabel();
            this.lbl_SamplingFrequency = new MetroFramework.Controls.MetroLabel();
            this.num_sampfrequency = new System.Windows.Forms.NumericUpDown();
            this.mtbSlotControl = new MetroFramework.Controls.MetroTabControl();
            this.tbp_slot_A = new MetroFramework.Controls.MetroTabPage();
            this.pl_SlotA = new MetroFramework.Controls.MetroPanel();
            this.lbl_NoofPulsesA = new MetroFramework.Controls.MetroLabel();
            this.gb_TimingControlA = new System.Windows.Forms.GroupBox();
            this.tbl_TimingControlA = new System.Windows.Forms.TableLayoutPanel();
            this.pl_LblLEDPulseWidth = new System.Windows.Forms.Panel();
            this.lbl_floatwidthA = new MetroFramework.Controls.MetroLabel();
            this.lbl_float1timeA = new MetroFramework.Controls.MetroLabel();
            this.pl_LEDPulseWidthA = new System.Windows.Forms.Panel();
            this.num_float1timeA = new System.Windows.Forms.NumericUpDown();
            this.num_floatwidthA = new System.Windows.Forms.NumericUpDown();
            this.lbl_afewidthA = new MetroFramework.Controls.MetroLabel();
            this.num_float2timeA = new System.Windows.Forms.NumericUpDown();
            this.lbl_PulsewidthA = new MetroFramework.Controls.MetroLabel();
            this.num_AFEfineOffsetA = new System.Windows.Forms.NumericUpDown();
            this.num_pulseOffsetA = new System.Windows.Forms.NumericUpDown();
            this.lbl_float2timeA = new MetroFramework.Controls.MetroLabel();
            this.lbl_PulseoffsetA = new MetroFramework.Controls.MetroLabel();
            this.num_pulsewidthA = new System.Windows.Forms.NumericUpDown();
            this.num_AFEwidthA = new System.Windows.Forms.NumericUpDown();
            this.lbl_afefineoffsetA = new MetroFramework.Controls.MetroLabel();
            this.gb_TIAGainA = new System.Windows.Forms.GroupBox();
            this.lbl_TIAGainA = new MetroFramework.Controls.MetroLabel();
            this.cmb_TIAgain_A = new MetroFramework.Controls.MetroComboBox();
            this.gb_SlotFormatA = new System.Windows.Forms.GroupBox();
            this.cmb_slotAselect = new MetroFramework.Controls.MetroComboBox();
            this.lbl_ModeA = new MetroFramework.Controls.MetroLabel();
            this.num_pulseA = new System.Windows.Forms.NumericUpDown();
            this.lbl_SlotMode = new MetroFramework.Controls.MetroLabel();
            this.gb_ledA_control = new System.Windows.Forms.GroupBox();
            this.tbl_LEDControlsA = new System.Windows.Forms.TableLayoutPanel();
            this.tbl_FinalILEDA = new System.Windows.Forms.TableLayoutPanel();
            this.lbl_FinalILEDA = new MetroFramework.Controls.MetroLabel();
            this.tb_final_led1 = new MetroFramework.Controls.MetroTextBox();
            this.lbl_mAA = new MetroFramework.Controls.MetroLabel();
            this.tbl_TraceBarA = new System.Windows.Forms.TableLayoutPanel();
            this.trb_ledA = new MetroFramework.Controls.MetroTrackBar();
            this.tbl_LEDControlA = new System.Windows.Forms.TableLayoutPanel();
            this.cmb_scale_factor_A = new MetroFramework.Controls.MetroComboBox();
            this.lbl_LEDA = new MetroFramework.Controls.MetroLabel();
            this.lbl_LEDStatusA = new MetroFramework.Controls.MetroLabel();
            this.cmb_ledstatus_A = new MetroFramework.Controls.MetroComboBox();
            this.cmb_ledcoarse_slotA = new MetroFramework.Controls.MetroComboBox();
            this.lbl_ILEDCoarseA = new MetroFramework.Controls.MetroLabel();
            this.lbl_ScaleFactorA = new MetroFramework.Controls.MetroLabel();
            this.cmb_LedSelect_A = new MetroFramework.Controls.MetroComboBox();
            this.tbp_slot_B = new MetroFramework.Controls.MetroTabPage();
            this.pl_SlotB = new MetroFramework.Controls.MetroPanel();
            this.gb_SlotFormatB = new System.Windows.Forms.GroupBox();
            this.cmb_slotBselect = new MetroFramework.Controls.MetroComboBox();
            this.gb_TIAGainB = new System.Windows.Forms.GroupBox();
            this.lbl_TIAGainB = new MetroFramework.Controls.MetroLabel();
            this.cmb_TIAgain_B = new MetroFramework.Controls.MetroComboBox();
            this.lbl_NoofPulsesB = new MetroFramework.Controls.MetroLabel();
            this.gb_TimingControlB = new System.Windows.Forms.GroupBox();
            this.tbl_TimingControlB = new System.Windows.Forms.TableLayoutPanel();
            this.pl_LblLEDPulseWidthB = new System.Windows.Forms.Panel();
            this.lbl_floatwidthB = new MetroFramework.Controls.MetroLabel();
            this.lbl_float1timeB = new MetroFramework.Controls.MetroLabel();
            this.pl_LEDPulseWidthB = new System.Windows.Forms.Panel();
            this.num_float1timeB = new System.Windows.Forms.NumericUpDown();
            this.num_floatwidthB = new System.Windows.Forms.NumericUpDown();
            this.lbl_afewidthB = new MetroFramework.Controls.MetroLabel();
            this.num_float2timeB = new System.Windows.Forms.NumericUpDown();
            this.lbl_PulsewidthB = new MetroFramework.Controls.MetroLabel();
            this.num_AFEfineOffsetB = new System.Windows.Forms.NumericUpDown();
            this.num_pulseOffsetB = new System.Windows.Forms.NumericUpDown();
            this.lbl_float2timeB = new MetroFramework.Controls.MetroLabel();
            this.lbl_PulseoffsetB = new MetroFramework.Controls.MetroLabel();
            this.num_pulsewidthB = new System.Windows.Forms.NumericUpDown();
            this.num_AFEwidthB = new System.Windows.Forms.NumericUpDown();
            this.lbl_afefineoffsetB = new MetroFramework.Controls.MetroLabel();
            this.num_pulseB = new System.Windows.Forms.NumericUpDown();
            this.lbl_ModeB = new MetroFramework.Controls.MetroLabel();
            this.lbl_SlotModeB = new MetroFramework.Controls.MetroLabel();
            this.gb_ledB_control = new System.Windows.Forms.GroupBox();
            this.tbl_LEDControlsB = new System.Windows.Forms.TableLayoutPanel();
            this.tbl_FinalILEDB = new System.Windows.Forms.TableLayoutPanel();
            this.lbl_FinalILEDB = new MetroFramework.Controls.MetroLabel();
            this.tb_final_B_ILed = new MetroFramework.Controls.MetroTextBox();
            this.lbl_mAB = new MetroFramework.Controls.MetroLabel();
            this.tbl_TraceBarB = new System.Windows.Forms.TableLayoutPanel();
            this.trb_ledB = new MetroFramework.Controls.MetroTrackBar();
            this.tbl_LEDControlB = new System.Windows.Forms.TableLayoutPanel();
            this.cmb_scale_factor_B = new MetroFramework.Controls.MetroComboBox();
            this.lbl_LEDB = new MetroFramework.Controls.MetroLabel();
            this.lbl_LEDStatusB = new MetroFramework.Controls.MetroLabel();
            this.cmb_ledstatus_B = new MetroFramework.Controls.MetroComboBox();
            this.cmb_ledcoarse_slotB = new MetroFramework.Controls.MetroComboBox();
            this.lbl_ILEDCoarseB = new MetroFramework.Controls.MetroLabel();
            this.lbl_ScaleFactorB = new MetroFramework.Controls.MetroLabel();
            this.cmb_LedSelect_B = new MetroFramework.Controls.MetroComboBox();
            this.tbp_RegisterConfig = new MetroFramework.Controls.MetroTabPage();
            this.tbl_RegisterConfig = new System.Windows.Forms.TableLayoutPanel();
            this.dgRegisters = new MetroFramework.Controls.MetroGrid();
            this.gb_SingleRegisterControl = new System.Windows.Forms.GroupBox();
            this.lbl_RegisterValue = new MetroFramework.Controls.MetroLabel();
            this.lbl_regvalue_0x = new MetroFramework.Controls.MetroLabel();
            this.lbl_RegisterAddress = new MetroFramework.Controls.MetroLabel();
            this.btn_WriteRegister = new System.Windows.Forms.Button();
            this.lbl_regaddr_0x = new MetroFramework.Controls.MetroLabel();
            this.btn_ReadRegister = new System.Windows.Forms.Button();
            this.tb_RegValue = new MetroFramework.Controls.MetroTextBox();
            this.tb_RegAddress = new MetroFramework.Controls.MetroTextBox();
            this.tbp_efuseDetails = new MetroFramework.Controls.MetroTabPage();
            this.dg_efuseDetails = new MetroFramework.Controls.MetroGrid();
            this.btn_Refresh = new MetroFramework.Controls.MetroButton();
            this.label43 = new MetroFramework.Controls.MetroLabel();
            this.label42 = new MetroFramework.Controls.MetroLabel();
            this.label14 = new MetroFramework.Controls.MetroLabel();
            this.lblDroppedSamp = new MetroFramework.Controls.MetroLabel();
            this.lblMeasODR = new MetroFramework.Controls.MetroLabel();
            this.lblCalcODR = new MetroFramework.Controls.MetroLabel();
            this.label44 = new MetroFramework.Controls.MetroLabel();
            this.label41 = new MetroFramework.Controls.MetroLabel();
            this.toolTipHighLevel = new System.Windows.Forms.ToolTip(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tbl_HighLevelControls.SuspendLayout();
            this.gb_highlevel.SuspendLayout();
            this.toolStrip_controls.SuspendLayout();
            this.tab_Config.SuspendLayout();
            this.tbp_HighlevelConfig.SuspendLayout();
            this.tbl_sampfreq.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_sampfrequency)).BeginInit();
            this.mtbSlotControl.SuspendLayout();
            this.tbp_slot_A.SuspendLayout();
            this.pl_SlotA.SuspendLayout();
            this.gb_TimingControlA.SuspendLayout();
            this.tbl_TimingControlA.SuspendLayout();
            this.pl_LblLEDPulseWidth.SuspendLayout();
            this.pl_LEDPulseWidthA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_float1timeA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_floatwidthA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_float2timeA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AFEfineOffsetA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_pulseOffsetA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_pulsewidthA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AFEwidthA)).BeginInit();
            this.gb_TIAGainA.SuspendLayout();
            this.gb_SlotFormatA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_pulseA)).BeginInit();
            this.gb_ledA_control.SuspendLayout();
            this.tbl_LEDControlsA.SuspendLayout();
            this.tbl_FinalILEDA.SuspendLayout();
            this.tbl_TraceBarA.SuspendLayout();
            this.tbl_LEDControlA.SuspendLayout();
            this.tbp_slot_B.SuspendLayout();
            this.pl_SlotB.SuspendLayout();
            this.gb_SlotFormatB.SuspendLayout();
            this.gb_TIAGainB.SuspendLayout();
            this.gb_TimingControlB.SuspendLayout();
            this.tbl_TimingControlB.SuspendLayout();
            this.pl_LblLEDPulseWidthB.SuspendLayout();
            this.pl_LEDPulseWidthB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_float1timeB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_floatwidthB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_float2timeB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AFEfineOffsetB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_pulseOffsetB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_pulsewidthB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AFEwidthB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_pulseB)).BeginInit();
            this.gb_ledB_control.SuspendLayout();
            this.tbl_LEDControlsB.SuspendLayout();
            this.tbl_FinalILEDB.SuspendLayout();
            this.tbl_TraceBarB.SuspendLayout();
            this.tbl_LEDControlB.SuspendLayout();
            this.tbp_RegisterConfig.SuspendLayout();
            this.tbl_RegisterConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgRegisters)).BeginInit();
            this.gb_SingleRegisterControl.SuspendLayout();
            this.tbp_efuseDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_efuseDetails)).BeginInit();
            this.SuspendLayout();
            // 
            // tbl_HighLevelControls
            // 
            this.tbl_HighLevelControls.ColumnCount = 1;
            this.tbl_HighLevelControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbl_HighLevelControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tbl_HighLevelControls.Controls.Add(this.gb_highlevel, 0, 0);
            this.tbl_HighLevelControls.Location = new System.Drawing.Point(4, 52);
            this.tbl_HighLevelControls.Name = "tbl_HighLevelControls";
            this.tbl_HighLevelControls.RowCount = 1;
            this.tbl_HighLevelControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbl_HighLevelControls.Size = new System.Drawing.Size(457, 572);
            this.tbl_HighLevelControls.TabIndex = 0;
            // 
            // gb_highlevel
            // 
            this.gb_highlevel.BackColor = System.Drawing.Color.White;
            this.gb_highlevel.Controls.Add(this.lbl_cfg);
            this.gb_highlevel.Controls.Add(this.lbl_loadedDCFG);
            this.gb_highlevel.Controls.Add(this.toolStrip_controls);
            this.gb_highlevel.Controls.Add(this.tab_Config);
            this.gb_highlevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_highlevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gb_highlevel.Location = new System.Drawing.Point(3, 3);
            this.gb_highlevel.Name = "gb_highlevel";
            this.gb_highlevel.Size = new System.Drawing.Size(451, 566);
            this.gb_highlevel.TabIndex = 24;
            this.gb_highlevel.TabStop = false;
            this.gb_highlevel.Enter += new System.EventHandler(this.gb_highlevel_Enter);
            // 
            // lbl_cfg
            // 
            this.lbl_cfg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_cfg.AutoSize = true;
            this.lbl_cfg.BackColor = System.Drawing.Color.White;
            this.lbl_cfg.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_cfg.ForeColor = System.Drawing.Color.Black;
            this.lbl_cfg.Location = new System.Drawing.Point(129, 69);
            this.lbl_cfg.Name = "lbl_cfg";
            this.lbl_cfg.Size = new System.Drawing.Size(113, 15);
            this.lbl_cfg.TabIndex = 194;
            this.lbl_cfg.Text = "No File Selected";
            // 
            // lbl_loadedDCFG
            // 
            this.lbl_loadedDCFG.AutoSize = true;
            this.lbl_loadedDCFG.Location = new System.Drawing.Point(11, 67);
            this.lbl_loadedDCFG.Name = "lbl_loadedDCFG";
            this.lbl_loadedDCFG.Size = new System.Drawing.Size(109, 19);
            this.lbl_loadedDCFG.TabIndex = 196;
            this.lbl_loadedDCFG.Text = "Loaded DCFG  - ";
            // 
            // toolStrip_controls
            // 
            this.toolStrip_controls.AutoSize = false;
            this.toolStrip_controls.BackColor = System.Drawing.Color.White;
            this.toolStrip_controls.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip_controls.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStrip_LocalLoad,
            this.toolStrip_CloudLoad,
            this.toolStrip_SaveConfig,
            this.btn_apply,
            this.toolStrip_PowerCalc});
            this.toolStrip_controls.Location = new System.Drawing.Point(3, 18);
            this.toolStrip_controls.Name = "toolStrip_controls";
            this.toolStrip_controls.Size = new System.Drawing.Size(445, 49);
            this.toolStrip_controls.TabIndex = 195;
            this.toolStrip_controls.Text = "toolStrip1";
            // 
            // toolStrip_LocalLoad
            // 
            this.toolStrip_LocalLoad.AutoSize = false;
            this.toolStrip_LocalLoad.BackColor = System.Drawing.Color.White;
            this.toolStrip_LocalLoad.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStrip_LocalLoad.Image = global::Analog.Views.TemplateViewClass.Properties.Resources.OpenFromLocal;
            this.toolStrip_LocalLoad.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStrip_LocalLoad.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStrip_LocalLoad.Name = "toolStrip_LocalLoad";
            this.toolStrip_LocalLoad.Size = new System.Drawing.Size(45, 45);
            this.toolStrip_LocalLoad.Text = "Local Load Config";
            this.toolStrip_LocalLoad.ToolTipText = "Load the Config from the local machine";
            this.toolStrip_LocalLoad.Click += new System.EventHandler(this.btn_load_dcfg_Click);
            // 
            // toolStrip_CloudLoad
            // 
            this.toolStrip_CloudLoad.AutoSize = false;
            this.toolStrip_CloudLoad.BackColor = System.Drawing.Color.White;
            this.toolStrip_CloudLoad.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStrip_CloudLoad.Image = global::Analog.Views.TemplateViewClass.Properties.Resources.LoadfromCloud;
            this.toolStrip_CloudLoad.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStrip_CloudLoad.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStrip_CloudLoad.Name = "toolStrip_CloudLoad";
            this.toolStrip_CloudLoad.Size = new System.Drawing.Size(45, 45);
            this.toolStrip_CloudLoad.Text = "Local Load Config";
            this.toolStrip_CloudLoad.ToolTipText = "Load the config from the Cloud";
            this.toolStrip_CloudLoad.Click += new System.EventHandler(this.toolStrip_CloudLoad_Click);
            // 
            // toolStrip_SaveConfig
            // 
            this.toolStrip_SaveConfig.AutoSize = false;
            this.toolStrip_SaveConfig.BackColor = System.Drawing.Color.White;
            this.toolStrip_SaveConfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStrip_SaveConfig.Image = global::Analog.Views.TemplateViewClass.Properties.Resources.save_dcfg;
            this.toolStrip_SaveConfig.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStrip_SaveConfig.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStrip_SaveConfig.Name = "toolStrip_SaveConfig";
            this.toolStrip_SaveConfig.Size = new System.Drawing.Size(45, 45);
            this.toolStrip_SaveConfig.Text = "Save Configuration";
            this.toolStrip_SaveConfig.ToolTipText = "Save the Configuration to the local machine";
            this.toolStrip_SaveConfig.Click += new System.EventHandler(this.btn_save_cfg_Click);
            // 
            // btn_apply
            // 
            this.btn_apply.AutoSize = false;
            this.btn_apply.BackColor = System.Drawing.Color.White;
            this.btn_apply.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btn_apply.Image = global::Analog.Views.TemplateViewClass.Properties.Resources.apply1;
            this.btn_apply.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btn_apply.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_apply.Name = "btn_apply";
            this.btn_apply.Size = new System.Drawing.Size(45, 45);
            this.btn_apply.Text = "Apply Settings";
            this.btn_apply.ToolTipText = "Apply the settings to the device";
            this.btn_apply.Click += new System.EventHandler(this.btn_apply_Click);
            // 
            // toolStrip_PowerCalc
            // 
            this.toolStrip_PowerCalc.AutoSize = false;
            this.toolStrip_PowerCalc.BackColor = System.Drawing.Color.White;
            this.toolStrip_PowerCalc.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStrip_PowerCalc.Image = global::Analog.Views.TemplateViewClass.Properties.Resources.power;
            this.toolStrip_PowerCalc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStrip_PowerCalc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStrip_PowerCalc.Name = "toolStrip_PowerCalc";
            this.toolStrip_PowerCalc.Size = new System.Drawing.Size(45, 45);
            this.toolStrip_PowerCalc.Text = "Power Calculation";
            this.toolStrip_PowerCalc.Click += new System.EventHandler(this.btn_Power_Calc_Info_Click);
            // 
            // tab_Config
            // 
            this.tab_Config.Controls.Add(this.tbp_HighlevelConfig);
            this.tab_Config.Controls.Add(this.tbp_RegisterConfig);
            this.tab_Config.Controls.Add(this.tbp_efuseDetails);
            this.tab_Config.FontWeight = MetroFramework.MetroTabControlWeight.Regular;
            this.tab_Config.Location = new System.Drawing.Point(3, 84);
            this.tab_Config.Name = "tab_Config";
            this.tab_Config.SelectedIndex = 0;
            this.tab_Config.Size = new System.Drawing.Size(445, 477);
            this.tab_Config.TabIndex = 194;
            this.tab_Config.UseSelectable = true;
            // 
            // tbp_HighlevelConfig
            // 
            this.tbp_HighlevelConfig.BackColor = System.Drawing.Color.White;
            this.tbp_HighlevelConfig.Controls.Add(this.tbl_sampfreq);
            this.tbp_HighlevelConfig.Controls.Add(this.mtbSlotControl);
            this.tbp_HighlevelConfig.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbp_HighlevelConfig.HorizontalScrollbarBarColor = false;
            this.tbp_HighlevelConfig.HorizontalScrollbarHighlightOnWheel = false;
            this.tbp_HighlevelConfig.HorizontalScrollbarSize = 0;
            this.tbp_HighlevelConfig.Location = new System.Drawing.Point(4, 38);
            this.tbp_HighlevelConfig.Name = "tbp_HighlevelConfig";
            this.tbp_HighlevelConfig.Size = new System.Drawing.Size(437, 435);
            this.tbp_HighlevelConfig.TabIndex = 0;
            this.tbp_HighlevelConfig.Text = "HighLevel Config   ";
            this.tbp_HighlevelConfig.VerticalScrollbarBarColor = false;
            this.tbp_HighlevelConfig.VerticalScrollbarHighlightOnWheel = false;
            this.tbp_HighlevelConfig.VerticalScrollbarSize = 0;
            // 
            // tbl_sampfreq
            // 
            this.tbl_sampfreq.ColumnCount = 2;
            this.tbl_sampfreq.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 65.87926F));
            this.tbl_sampfreq.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 34.12074F));
            this.tbl_sampfreq.Controls.Add(this.cmb_decrate, 1, 1);
            this.tbl_sampfreq.Controls.Add(this.lbl_InternalAverage, 0, 1);
            this.tbl_sampfreq.Controls.Add(this.lbl_SamplingFrequency, 0, 0);
            this.tbl_sampfreq.Controls.Add(this.num_sampfrequency, 1, 0);
            this.tbl_sampfreq.Location = new System.Drawing.Point(2, 3);
            this.tbl_sampfreq.Name = "tbl_sampfreq";
            this.tbl_sampfreq.RowCount = 2;
            this.tbl_sampfreq.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 48.61111F));
            this.tbl_sampfreq.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 51.38889F));
            this.tbl_sampfreq.Size = new System.Drawing.Size(239, 64);
            this.tbl_sampfreq.TabIndex = 129;
            // 
            // cmb_decrate
            // 
            this.cmb_decrate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cmb_decrate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_decrate.FormattingEnabled = true;
            this.cmb_decrate.ItemHeight = 23;
            this.cmb_decrate.Items.AddRange(new object[] {
            "1",
            "2",
            "4",
            "8",
            "16",
            "32",
            "64",
            "128"});
            this.cmb_decrate.Location = new System.Drawing.Point(160, 34);
            this.cmb_decrate.Name = "cmb_decrate";
            this.cmb_decrate.Size = new System.Drawing.Size(70, 29);
            this.cmb_decrate.TabIndex = 155;
            this.cmb_decrate.UseSelectable = true;
            this.cmb_decrate.SelectedIndexChanged += new System.EventHandler(this.cmb_decrate_SelectedIndexChanged);
            // 
            // lbl_InternalAverage
            // 
            this.lbl_InternalAverage.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_InternalAverage.AutoSize = true;
            this.lbl_InternalAverage.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.lbl_InternalAverage.Location = new System.Drawing.Point(3, 38);
            this.lbl_InternalAverage.Name = "lbl_InternalAverage";
            this.lbl_InternalAverage.Size = new System.Drawing.Size(121, 19);
            this.lbl_InternalAverage.TabIndex = 156;
            this.lbl_InternalAverage.Text = "Internal Average";
            this.lbl_InternalAverage.UseCustomBackColor = true;
            this.lbl_InternalAverage.UseCustomForeColor = true;
            // 
            // lbl_SamplingFrequency
            // 
            this.lbl_SamplingFrequency.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_SamplingFrequency.AutoSize = true;
            this.lbl_SamplingFrequency.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.lbl_SamplingFrequency.Location = new System.Drawing.Point(3, 6);
            this.lbl_SamplingFrequency.Name = "lbl_SamplingFrequency";
            this.lbl_SamplingFrequency.Size = new System.Drawing.Size(145, 19);
            this.lbl_SamplingFrequency.TabIndex = 154;
            this.lbl_SamplingFrequency.Text = "Sampling Frequency";
            this.lbl_SamplingFrequency.UseCustomBackColor = true;
            this.lbl_SamplingFrequency.UseCustomForeColor = true;
            // 
            // num_sampfrequency
            // 
            this.num_sampfrequency.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.num_sampfrequency.Location = new System.Drawing.Point(160, 8);
            this.num_sampfrequency.Maximum = new decimal(new int[] {
            8000,
            0,
            0,
            0});
            this.num_sampfrequency.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_sampfrequency.Name = "num_sampfrequency";
            this.num_sampfrequency.Size = new System.Drawing.Size(70, 20);
            this.num_sampfrequency.TabIndex = 153;
            this.num_sampfrequency.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_sampfrequency.ValueChanged += new System.EventHandler(this.num_sampfrequency_ValueChanged);
            this.num_sampfrequency.Click += new System.EventHandler(BtnApplyEnable_TextChanged);
            this.num_sampfrequency.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.num_sampfrequency_KeyPress);
            this.num_sampfrequency.Validating += new System.ComponentModel.CancelEventHandler(this.num_sampfrequency_Validating);
            // 
            // mtbSlotControl
            // 
            this.mtbSlotControl.Controls.Add(this.tbp_slot_A);
            this.mtbSlotControl.Controls.Add(this.tbp_slot_B);
            this.mtbSlotControl.FontSize = MetroFramework.MetroTabControlSize.Tall;
            this.mtbSlotControl.FontWeight = MetroFramework.MetroTabControlWeight.Bold;
            this.mtbSlotControl.ItemSize = new System.Drawing.Size(61, 34);
            this.mtbSlotControl.Location = new System.Drawing.Point(-2, 63);
            this.mtbSlotControl.Name = "mtbSlotControl";
            this.mtbSlotControl.SelectedIndex = 0;
            this.mtbSlotControl.Size = new System.Drawing.Size(441, 376);
            this.mtbSlotControl.Style = MetroFramework.MetroColorStyle.Blue;
            this.mtbSlotControl.TabIndex = 126;
            this.mtbSlotControl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.mtbSlotControl.UseCustomForeColor = true;
            this.mtbSlotControl.UseSelectable = true;
            this.mtbSlotControl.UseStyleColors = true;
            // 
            // tbp_slot_A
            // 
            this.tbp_slot_A.BackColor = System.Drawing.Color.White;
            this.tbp_slot_A.Controls.Add(this.pl_SlotA);
            this.tbp_slot_A.HorizontalScrollbarBarColor = false;
            this.tbp_slot_A.HorizontalScrollbarHighlightOnWheel = false;
            this.tbp_slot_A.HorizontalScrollbarSize = 0;
            this.tbp_slot_A.Location = new System.Drawing.Point(4, 38);
            this.tbp_slot_A.Name = "tbp_slot_A";
            this.tbp_slot_A.Size = new System.Drawing.Size(433, 334);
            this.tbp_slot_A.TabIndex = 0;
            this.tbp_slot_A.Text = "A";
            this.tbp_slot_A.VerticalScrollbarBarColor = false;
            this.tbp_slot_A.VerticalScrollbarHighlightOnWheel = false;
            this.tbp_slot_A.VerticalScrollbarSize = 0;
            // 
            // pl_SlotA
            // 
            this.pl_SlotA.Controls.Add(this.lbl_NoofPulsesA);
            this.pl_SlotA.Controls.Add(this.gb_TimingControlA);
            this.pl_SlotA.Controls.Add(this.gb_TIAGainA);
            this.pl_SlotA.Controls.Add(this.gb_SlotFormatA);
            this.pl_SlotA.Controls.Add(this.lbl_ModeA);
            this.pl_SlotA.Controls.Add(this.num_pulseA);
            this.pl_SlotA.Controls.Add(this.lbl_SlotMode);
            this.pl_SlotA.Controls.Add(this.gb_ledA_control);
            this.pl_SlotA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pl_SlotA.HorizontalScrollbarBarColor = false;
            this.pl_SlotA.HorizontalScrollbarHighlightOnWheel = false;
            this.pl_SlotA.HorizontalScrollbarSize = 0;
            this.pl_SlotA.Location = new System.Drawing.Point(0, 0);
            this.pl_SlotA.Name = "pl_SlotA";
            this.pl_SlotA.Size = new System.Drawing.Size(433, 334);
            this.pl_SlotA.TabIndex = 125;
            this.pl_SlotA.VerticalScrollbarBarColor = false;
            this.pl_SlotA.VerticalScrollbarHighlightOnWheel = false;
            this.pl_SlotA.VerticalScrollbarSize = 0;
            // 
            // lbl_NoofPulsesA
            // 
            this.lbl_NoofPulsesA.AutoSize = true;
            this.lbl_NoofPulsesA.FontSize = MetroFramework.MetroLabelSize.Small;
            this.lbl_NoofPulsesA.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lbl_NoofPulsesA.Location = new System.Drawing.Point(220, 13);
            this.lbl_NoofPulsesA.Name = "lbl_NoofPulsesA";
            this.lbl_NoofPulsesA.Size = new System.Drawing.Size(103, 15);
            this.lbl_NoofPulsesA.TabIndex = 113;
            this.lbl_NoofPulsesA.Text = "Number Of Pulses";
            this.lbl_NoofPulsesA.UseCustomBackColor = true;
            this.lbl_NoofPulsesA.UseCustomForeColor = true;
            // 
            // gb_TimingControlA
            // 
            this.gb_TimingControlA.Controls.Add(this.tbl_TimingControlA);
            this.gb_TimingControlA.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gb_TimingControlA.Location = new System.Drawing.Point(215, 103);
            this.gb_TimingControlA.Name = "gb_TimingControlA";
            this.gb_TimingControlA.Size = new System.Drawing.Size(213, 227);
            this.gb_TimingControlA.TabIndex = 97;
            this.gb_TimingControlA.TabStop = false;
            this.gb_TimingControlA.Text = "Timing Control";
            // 
            // tbl_TimingControlA
            // 
            this.tbl_TimingControlA.ColumnCount = 2;
            this.tbl_TimingControlA.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 61.35F));
            this.tbl_TimingControlA.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 38.65F));
            this.tbl_TimingControlA.Controls.Add(this.pl_LblLEDPulseWidth, 0, 4);
            this.tbl_TimingControlA.Controls.Add(this.pl_LEDPulseWidthA, 1, 4);
            this.tbl_TimingControlA.Controls.Add(this.lbl_afewidthA, 0, 0);
            this.tbl_TimingControlA.Controls.Add(this.num_float2timeA, 1, 5);
            this.tbl_TimingControlA.Controls.Add(this.lbl_PulsewidthA, 0, 1);
            this.tbl_TimingControlA.Controls.Add(this.num_AFEfineOffsetA, 1, 3);
            this.tbl_TimingControlA.Controls.Add(this.num_pulseOffsetA, 1, 2);
            this.tbl_TimingControlA.Controls.Add(this.lbl_float2timeA, 0, 5);
            this.tbl_TimingControlA.Controls.Add(this.lbl_PulseoffsetA, 0, 2);
            this.tbl_TimingControlA.Controls.Add(this.num_pulsewidthA, 1, 1);
            this.tbl_TimingControlA.Controls.Add(this.num_AFEwidthA, 1, 0);
            this.tbl_TimingControlA.Controls.Add(this.lbl_afefineoffsetA, 0, 3);
            this.tbl_TimingControlA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbl_TimingControlA.Location = new System.Drawing.Point(3, 17);
            this.tbl_TimingControlA.Name = "tbl_TimingControlA";
            this.tbl_TimingControlA.RowCount = 6;
            this.tbl_TimingControlA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tbl_TimingControlA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tbl_TimingControlA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tbl_TimingControlA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tbl_TimingControlA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tbl_TimingControlA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tbl_TimingControlA.Size = new System.Drawing.Size(207, 207);
            this.tbl_TimingControlA.TabIndex = 97;
            // 
            // pl_LblLEDPulseWidth
            // 
            this.pl_LblLEDPulseWidth.Controls.Add(this.lbl_floatwidthA);
            this.pl_LblLEDPulseWidth.Controls.Add(this.lbl_float1timeA);
            this.pl_LblLEDPulseWidth.Location = new System.Drawing.Point(3, 139);
            this.pl_LblLEDPulseWidth.Name = "pl_LblLEDPulseWidth";
            this.pl_LblLEDPulseWidth.Size = new System.Drawing.Size(117, 25);
            this.pl_LblLEDPulseWidth.TabIndex = 98;
            // 
            // lbl_floatwidthA
            // 
            this.lbl_floatwidthA.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_floatwidthA.AutoSize = true;
            this.lbl_floatwidthA.FontSize = MetroFramework.MetroLabelSize.Small;
            this.lbl_floatwidthA.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lbl_floatwidthA.Location = new System.Drawing.Point(3, 5);
            this.lbl_floatwidthA.Name = "lbl_floatwidthA";
            this.lbl_floatwidthA.Size = new System.Drawing.Size(116, 15);
            this.lbl_floatwidthA.TabIndex = 43;
            this.lbl_floatwidthA.Text = "LED Pulse Width (us)";
            this.lbl_floatwidthA.Visible = false;
            // 
            // lbl_float1timeA
            // 
            this.lbl_float1timeA.AutoSize = true;
            this.lbl_float1timeA.FontSize = MetroFramework.MetroLabelSize.Small;
            this.lbl_float1timeA.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lbl_float1timeA.Location = new System.Drawing.Point(3, 5);
            this.lbl_float1timeA.Name = "lbl_float1timeA";
            this.lbl_float1timeA.Size = new System.Drawing.Size(95, 15);
            this.lbl_float1timeA.TabIndex = 44;
            this.lbl_float1timeA.Text = "Float 1 Time (us)";
            this.lbl_float1timeA.Visible = false;
            // 
            // pl_LEDPulseWidthA
            // 
            this.pl_LEDPulseWidthA.Controls.Add(this.num_float1timeA);
            this.pl_LEDPulseWidthA.Controls.Add(this.num_floatwidthA);
            this.pl_LEDPulseWidthA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pl_LEDPulseWidthA.Location = new System.Drawing.Point(129, 139);
            this.pl_LEDPulseWidthA.Name = "pl_LEDPulseWidthA";
            this.pl_LEDPulseWidthA.Size = new System.Drawing.Size(75, 28);
            this.pl_LEDPulseWidthA.TabIndex = 182;
            // 
            // num_float1timeA
            // 
            this.num_float1timeA.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.num_float1timeA.Location = new System.Drawing.Point(0, 1);
            this.num_float1timeA.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.num_float1timeA.Name = "num_float1timeA";
            this.num_float1timeA.Size = new System.Drawing.Size(73, 21);
            this.num_float1timeA.TabIndex = 22;
            this.num_float1timeA.Visible = false;
            this.num_float1timeA.ValueChanged += new System.EventHandler(this.num_float1timeA_ValueChanged);
            this.num_float1timeA.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.BtnApplyEnable_Keypress);
            this.num_float1timeA.Validating += new System.ComponentModel.CancelEventHandler(this.num_float1timeA_Validating);
            // 
            // num_floatwidthA
            // 
            this.num_floatwidthA.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.num_floatwidthA.Location = new System.Drawing.Point(0, 1);
            this.num_floatwidthA.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.num_floatwidthA.Name = "num_floatwidthA";
            this.num_floatwidthA.Size = new System.Drawing.Size(73, 21);
            this.num_floatwidthA.TabIndex = 18;
            this.num_floatwidthA.Visible = false;
            this.num_floatwidthA.ValueChanged += new System.EventHandler(this.num_floatwidthA_ValueChanged);
            this.num_floatwidthA.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.BtnApplyEnable_Keypress);
            this.num_floatwidthA.Validating += new System.ComponentModel.CancelEventHandler(this.num_floatwidthA_Validating);
            // 
            // lbl_afewidthA
            // 
            this.lbl_afewidthA.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_afewidthA.AutoSize = true;
            this.lbl_afewidthA.FontSize = MetroFramework.MetroLabelSize.Small;
            this.lbl_afewidthA.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lbl_afewidthA.Location = new System.Drawing.Point(3, 9);
            this.lbl_afewidthA.Name = "lbl_afewidthA";
            this.lbl_afewidthA.Size = new System.Drawing.Size(85, 15);
            this.lbl_afewidthA.TabIndex = 37;
            this.lbl_afewidthA.Text = "AFE Width (us)";
            this.lbl_afewidthA.UseCustomBackColor = true;
            this.lbl_afewidthA.UseCustomForeColor = true;
            // 
            // num_float2timeA
            // 
            this.num_float2timeA.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.num_float2timeA.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.num_float2timeA.Location = new System.Drawing.Point(129, 178);
            this.num_float2timeA.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.num_float2timeA.Name = "num_float2timeA";
            this.num_float2timeA.Size = new System.Drawing.Size(73, 21);
            this.num_float2timeA.TabIndex = 20;
            this.num_float2timeA.Visible = false;
            this.num_float2timeA.ValueChanged += new System.EventHandler(this.num_float2timeA_ValueChanged);
            this.num_float2timeA.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.BtnApplyEnable_Keypress);
            this.num_float2timeA.Validating += new System.ComponentModel.CancelEventHandler(this.num_float2timeA_Validating);
            // 
            // lbl_PulsewidthA
            // 
            this.lbl_PulsewidthA.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_PulsewidthA.AutoSize = true;
            this.lbl_PulsewidthA.FontSize = MetroFramework.MetroLabelSize.Small;
            this.lbl_PulsewidthA.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lbl_PulsewidthA.Location = new System.Drawing.Point(3, 43);
            this.lbl_PulsewidthA.Name = "lbl_PulsewidthA";
            this.lbl_PulsewidthA.Size = new System.Drawing.Size(93, 15);
            this.lbl_PulsewidthA.TabIndex = 38;
            this.lbl_PulsewidthA.Text = "Pulse Width (us)";
            // 
            // num_AFEfineOffsetA
            // 
            this.num_AFEfineOffsetA.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.num_AFEfineOffsetA.DecimalPlaces = 2;
            this.num_AFEfineOffsetA.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.num_AFEfineOffsetA.Increment = new decimal(new int[] {
            3125,
            0,
            0,
            131072});
            this.num_AFEfineOffsetA.Location = new System.Drawing.Point(129, 108);
            this.num_AFEfineOffsetA.Maximum = new decimal(new int[] {
            6396875,
            0,
            0,
            131072});
            this.num_AFEfineOffsetA.Name = "num_AFEfineOffsetA";
            this.num_AFEfineOffsetA.Size = new System.Drawing.Size(73, 21);
            this.num_AFEfineOffsetA.TabIndex = 13;
            this.num_AFEfineOffsetA.Value = new decimal(new int[] {
            6396875,
            0,
            0,
            131072});
            this.num_AFEfineOffsetA.ValueChanged += new System.EventHandler(this.num_AFEfineOffsetA_ValueChanged);
            this.num_AFEfineOffsetA.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.BtnApplyEnable_Keypress);
            this.num_AFEfineOffsetA.Validating += new System.ComponentModel.CancelEventHandler(this.num_AFEfineOffsetA_Validating);
            // 
            // num_pulseOffsetA
            // 
            this.num_pulseOffsetA.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.num_pulseOffsetA.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.num_pulseOffsetA.Location = new System.Drawing.Point(129, 74);
            this.num_pulseOffsetA.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.num_pulseOffsetA.Name = "num_pulseOffsetA";
            this.num_pulseOffsetA.Size = new System.Drawing.Size(73, 21);
            this.num_pulseOffsetA.TabIndex = 11;
            this.num_pulseOffsetA.ValueChanged += new System.EventHandler(this.num_pulseOffsetA_ValueChanged);
            this.num_pulseOffsetA.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.BtnApplyEnable_Keypress);
            this.num_pulseOffsetA.Validating += new System.ComponentModel.CancelEventHandler(this.num_pulseOffsetA_Validating);
            // 
            // lbl_float2timeA
            // 
            this.lbl_float2timeA.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_float2timeA.AutoSize = true;
            this.lbl_float2timeA.FontSize = MetroFramework.MetroLabelSize.Small;
            this.lbl_float2timeA.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lbl_float2timeA.Location = new System.Drawing.Point(3, 181);
            this.lbl_float2timeA.Name = "lbl_float2timeA";
            this.lbl_float2timeA.Size = new System.Drawing.Size(95, 15);
            this.lbl_float2timeA.TabIndex = 42;
            this.lbl_float2timeA.Text = "Float 2 Time (us)";
            this.lbl_float2timeA.Visible = false;
            // 
            // lbl_PulseoffsetA
            // 
            this.lbl_PulseoffsetA.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_PulseoffsetA.AutoSize = true;
            this.lbl_PulseoffsetA.FontSize = MetroFramework.MetroLabelSize.Small;
            this.lbl_PulseoffsetA.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lbl_PulseoffsetA.Location = new System.Drawing.Point(3, 77);
            this.lbl_PulseoffsetA.Name = "lbl_PulseoffsetA";
            this.lbl_PulseoffsetA.Size = new System.Drawing.Size(93, 15);
            this.lbl_PulseoffsetA.TabIndex = 39;
            this.lbl_PulseoffsetA.Text = "Pulse Offset (us)";
            // 
            // num_pulsewidthA
            // 
            this.num_pulsewidthA.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.num_pulsewidthA.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.num_pulsewidthA.Location = new System.Drawing.Point(129, 40);
            this.num_pulsewidthA.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
            this.num_pulsewidthA.Name = "num_pulsewidthA";
            this.num_pulsewidthA.Size = new System.Drawing.Size(73, 21);
            this.num_pulsewidthA.TabIndex = 10;
            this.num_pulsewidthA.ValueChanged += new System.EventHandler(this.numpulsewidth_A_ValueChanged);
            this.num_pulsewidthA.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.BtnApplyEnable_Keypress);
            this.num_pulsewidthA.Validating += new System.ComponentModel.CancelEventHandler(this.numpulsewidth_A_Validating);
            // 
            // num_AFEwidthA
            // 
            this.num_AFEwidthA.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.num_AFEwidthA.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.num_AFEwidthA.Location = new System.Drawing.Point(129, 6);
            this.num_AFEwidthA.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
            this.num_AFEwidthA.Name = "num_AFEwidthA";
            this.num_AFEwidthA.Size = new System.Drawing.Size(73, 21);
            this.num_AFEwidthA.TabIndex = 96;
            this.num_AFEwidthA.ValueChanged += new System.EventHandler(this.numAFEwidth_A_ValueChanged);
            this.num_AFEwidthA.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.BtnApplyEnable_Keypress);
            this.num_AFEwidthA.Validating += new System.ComponentModel.CancelEventHandler(this.numAFEwidth_A_Validating);
            // 
            // lbl_afefineoffsetA
            // 
            this.lbl_afefineoffsetA.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_afefineoffsetA.AutoSize = true;
            this.lbl_afefineoffsetA.FontSize = MetroFramework.MetroLabelSize.Small;
            this.lbl_afefineoffsetA.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lbl_afefineoffsetA.Location = new System.Drawing.Point(3, 111);
            this.lbl_afefineoffsetA.Name = "lbl_afefineoffsetA";
            this.lbl_afefineoffsetA.Size = new System.Drawing.Size(110, 15);
            this.lbl_afefineoffsetA.TabIndex = 41;
            this.lbl_afefineoffsetA.Text = "AFE Fine Offset (ns)";
            // 
            // gb_TIAGainA
            // 
            this.gb_TIAGainA.Controls.Add(this.lbl_TIAGainA);
            this.gb_TIAGainA.Controls.Add(this.cmb_TIAgain_A);
            this.gb_TIAGainA.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.gb_TIAGainA.Location = new System.Drawing.Point(215, 38);
            this.gb_TIAGainA.Name = "gb_TIAGainA";
            this.gb_TIAGainA.Size = new System.Drawing.Size(213, 64);
            this.gb_TIAGainA.TabIndex = 111;
            this.gb_TIAGainA.TabStop = false;
            this.gb_TIAGainA.Text = "TIA Gain";
            // 
            // lbl_TIAGainA
            // 
            this.lbl_TIAGainA.AutoSize = true;
            this.lbl_TIAGainA.FontSize = MetroFramework.MetroLabelSize.Small;
            this.lbl_TIAGainA.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lbl_TIAGainA.Location = new System.Drawing.Point(28, 28);
            this.lbl_TIAGainA.Name = "lbl_TIAGainA";
            this.lbl_TIAGainA.Size = new System.Drawing.Size(52, 15);
            this.lbl_TIAGainA.TabIndex = 20;
            this.lbl_TIAGainA.Text = "TIA Gain";
            this.lbl_TIAGainA.UseCustomBackColor = true;
            this.lbl_TIAGainA.UseCustomForeColor = true;
            // 
            // cmb_TIAgain_A
            // 
            this.cmb_TIAgain_A.FormattingEnabled = true;
            this.cmb_TIAgain_A.ItemHeight = 23;
            this.cmb_TIAgain_A.Items.AddRange(new object[] {
            "200k",
            "100k",
            "50k",
            "25k"});
            this.cmb_TIAgain_A.Location = new System.Drawing.Point(103, 21);
            this.cmb_TIAgain_A.Name = "cmb_TIAgain_A";
            this.cmb_TIAgain_A.Size = new System.Drawing.Size(92, 29);
            this.cmb_TIAgain_A.TabIndex = 21;
            this.cmb_TIAgain_A.UseSelectable = true;
            this.cmb_TIAgain_A.SelectedIndexChanged += new System.EventHandler(this.cmb_TIAgain_A_SelectedIndexChanged);
            // 
            // gb_SlotFormatA
            // 
            this.gb_SlotFormatA.Controls.Add(this.cmb_slotAselect);
            this.gb_SlotFormatA.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.gb_SlotFormatA.Location = new System.Drawing.Point(4, 38);
            this.gb_SlotFormatA.Name = "gb_SlotFormatA";
            this.gb_SlotFormatA.Size = new System.Drawing.Size(208, 64);
            this.gb_SlotFormatA.TabIndex = 110;
            this.gb_SlotFormatA.TabStop = false;
            this.gb_SlotFormatA.Text = "Slot Format";
            // 
            // cmb_slotAselect
            // 
            this.cmb_slotAselect.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cmb_slotAselect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_slotAselect.FormattingEnabled = true;
            this.cmb_slotAselect.ItemHeight = 23;
            this.cmb_slotAselect.Items.AddRange(new object[] {
            "ADPDDrv_4CH_16",
            "ADPDDrv_4CH_32",
            "ADPDDrv_SUM_16",
            "ADPDDrv_SUM_32",
            "ADPDDrv_SLOT_OFF"});
            this.cmb_slotAselect.Location = new System.Drawing.Point(8, 21);
            this.cmb_slotAselect.Name = "cmb_slotAselect";
            this.cmb_slotAselect.Size = new System.Drawing.Size(193, 29);
            this.cmb_slotAselect.TabIndex = 107;
            this.cmb_slotAselect.UseCustomBackColor = true;
            this.cmb_slotAselect.UseCustomForeColor = true;
            this.cmb_slotAselect.UseSelectable = true;
            this.cmb_slotAselect.SelectedIndexChanged += new System.EventHandler(this.cmb_slotAselect_SelectedIndexChanged);
            // 
            // lbl_ModeA
            // 
            this.lbl_ModeA.AutoSize = true;
            this.lbl_ModeA.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.lbl_ModeA.Location = new System.Drawing.Point(86, 9);
            this.lbl_ModeA.Name = "lbl_ModeA";
            this.lbl_ModeA.Size = new System.Drawing.Size(70, 19);
            this.lbl_ModeA.TabIndex = 115;
            this.lbl_ModeA.Text = "NORMAL";
            // 
            // num_pulseA
            // 
            this.num_pulseA.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.num_pulseA.Location = new System.Drawing.Point(343, 11);
            this.num_pulseA.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.num_pulseA.Name = "num_pulseA";
            this.num_pulseA.Size = new System.Drawing.Size(56, 21);
            this.num_pulseA.TabIndex = 112;
            this.num_pulseA.ValueChanged += new System.EventHandler(this.num_pulseA_ValueChanged);
            this.num_pulseA.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.BtnApplyEnable_Keypress);
            this.num_pulseA.Validating += new System.ComponentModel.CancelEventHandler(this.num_pulseA_Validating);
            // 
            // lbl_SlotMode
            // 
            this.lbl_SlotMode.AutoSize = true;
            this.lbl_SlotMode.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lbl_SlotMode.Location = new System.Drawing.Point(12, 9);
            this.lbl_SlotMode.Name = "lbl_SlotMode";
            this.lbl_SlotMode.Size = new System.Drawing.Size(83, 19);
            this.lbl_SlotMode.TabIndex = 114;
            this.lbl_SlotMode.Text = "Slot Mode : ";
            // 
            // gb_ledA_control
            // 
            this.gb_ledA_control.Controls.Add(this.tbl_LEDControlsA);
            this.gb_ledA_control.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.gb_ledA_control.Location = new System.Drawing.Point(4, 103);
            this.gb_ledA_control.Name = "gb_ledA_control";
            this.gb_ledA_control.Size = new System.Drawing.Size(208, 227);
            this.gb_ledA_control.TabIndex = 98;
            this.gb_ledA_control.TabStop = false;
            this.gb_ledA_control.Text = "LED Control";
            // 
            // tbl_LEDControlsA
            // 
            this.tbl_LEDControlsA.ColumnCount = 1;
            this.tbl_LEDControlsA.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbl_LEDControlsA.Controls.Add(this.tbl_FinalILEDA, 0, 2);
            this.tbl_LEDControlsA.Controls.Add(this.tbl_TraceBarA, 0, 1);
            this.tbl_LEDControlsA.Controls.Add(this.tbl_LEDControlA, 0, 0);
            this.tbl_LEDControlsA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbl_LEDControlsA.Location = new System.Drawing.Point(3, 17);
            this.tbl_LEDControlsA.Name = "tbl_LEDControlsA";
            this.tbl_LEDControlsA.RowCount = 3;
            this.tbl_LEDControlsA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 65F));
            this.tbl_LEDControlsA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 17.5F));
            this.tbl_LEDControlsA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 17.5F));
            this.tbl_LEDControlsA.Size = new System.Drawing.Size(202, 207);
            this.tbl_LEDControlsA.TabIndex = 101;
            // 
            // tbl_FinalILEDA
            // 
            this.tbl_FinalILEDA.ColumnCount = 3;
            this.tbl_FinalILEDA.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 43.07692F));
            this.tbl_FinalILEDA.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 36.41026F));
            this.tbl_FinalILEDA.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tbl_FinalILEDA.Controls.Add(this.lbl_FinalILEDA, 0, 0);
            this.tbl_FinalILEDA.Controls.Add(this.tb_final_led1, 1, 0);
            this.tbl_FinalILEDA.Controls.Add(this.lbl_mAA, 2, 0);
            this.tbl_FinalILEDA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbl_FinalILEDA.Location = new System.Drawing.Point(3, 173);
            this.tbl_FinalILEDA.Name = "tbl_FinalILEDA";
            this.tbl_FinalILEDA.RowCount = 1;
            this.tbl_FinalILEDA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbl_FinalILEDA.Size = new System.Drawing.Size(196, 31);
            this.tbl_FinalILEDA.TabIndex = 100;
            // 
            // lbl_FinalILEDA
            // 
            this.lbl_FinalILEDA.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_FinalILEDA.AutoSize = true;
            this.lbl_FinalILEDA.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.lbl_FinalILEDA.Location = new System.Drawing.Point(3, 6);
            this.lbl_FinalILEDA.Name = "lbl_FinalILEDA";
            this.lbl_FinalILEDA.Size = new System.Drawing.Size(78, 19);
            this.lbl_FinalILEDA.TabIndex = 48;
            this.lbl_FinalILEDA.Text = "Final I_LED";
            this.lbl_FinalILEDA.UseCustomBackColor = true;
            this.lbl_FinalILEDA.UseCustomForeColor = true;
            // 
            // tb_final_led1
            // 
            this.tb_final_led1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            // 
            // 
            // 
            this.tb_final_led1.CustomButton.Image = null;
            this.tb_final_led1.CustomButton.Location = new System.Drawing.Point(37, 1);
            this.tb_final_led1.CustomButton.Name = "";
            this.tb_final_led1.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.tb_final_led1.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.tb_final_led1.CustomButton.TabIndex = 1;
            this.tb_final_led1.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.tb_final_led1.CustomButton.UseSelectable = true;
            this.tb_final_led1.CustomButton.Visible = false;
            this.tb_final_led1.FontSize = MetroFramework.MetroTextBoxSize.Medium;
            this.tb_final_led1.Lines = new string[0];
            this.tb_final_led1.Location = new System.Drawing.Point(87, 4);
            this.tb_final_led1.MaxLength = 32767;
            this.tb_final_led1.Name = "tb_final_led1";
            this.tb_final_led1.PasswordChar = '\0';
            this.tb_final_led1.ReadOnly = true;
            this.tb_final_led1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_final_led1.SelectedText = "";
            this.tb_final_led1.SelectionLength = 0;
            this.tb_final_led1.SelectionStart = 0;
            this.tb_final_led1.ShortcutsEnabled = true;
            this.tb_final_led1.Size = new System.Drawing.Size(59, 23);
            this.tb_final_led1.TabIndex = 49;
            this.tb_final_led1.TabStop = false;
            this.tb_final_led1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_final_led1.UseCustomForeColor = true;
            this.tb_final_led1.UseSelectable = true;
            this.tb_final_led1.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.tb_final_led1.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // lbl_mAA
            // 
            this.lbl_mAA.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_mAA.AutoSize = true;
            this.lbl_mAA.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.lbl_mAA.Location = new System.Drawing.Point(158, 6);
            this.lbl_mAA.Name = "lbl_mAA";
            this.lbl_mAA.Size = new System.Drawing.Size(32, 19);
            this.lbl_mAA.TabIndex = 50;
            this.lbl_mAA.Text = "mA";
            // 
            // tbl_TraceBarA
            // 
            this.tbl_TraceBarA.ColumnCount = 1;
            this.tbl_TraceBarA.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbl_TraceBarA.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tbl_TraceBarA.Controls.Add(this.trb_ledA, 0, 0);
            this.tbl_TraceBarA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbl_TraceBarA.Location = new System.Drawing.Point(3, 137);
            this.tbl_TraceBarA.Name = "tbl_TraceBarA";
            this.tbl_TraceBarA.RowCount = 1;
            this.tbl_TraceBarA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbl_TraceBarA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tbl_TraceBarA.Size = new System.Drawing.Size(196, 30);
            this.tbl_TraceBarA.TabIndex = 99;
            // 
            // trb_ledA
            // 
            this.trb_ledA.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.trb_ledA.BackColor = System.Drawing.Color.Transparent;
            this.trb_ledA.Location = new System.Drawing.Point(3, 3);
            this.trb_ledA.Maximum = 31;
            this.trb_ledA.Name = "trb_ledA";
            this.trb_ledA.Size = new System.Drawing.Size(189, 23);
            this.trb_ledA.TabIndex = 51;
            this.trb_ledA.Value = 0;
            this.trb_ledA.ValueChanged += new System.EventHandler(this.trb_ledA_ValueChanged);
            this.trb_ledA.Scroll += new System.Windows.Forms.ScrollEventHandler(this.trb_ledA_Scroll);
            // 
            // tbl_LEDControlA
            // 
            this.tbl_LEDControlA.ColumnCount = 2;
            this.tbl_LEDControlA.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 41.02564F));
            this.tbl_LEDControlA.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 58.97436F));
            this.tbl_LEDControlA.Controls.Add(this.cmb_scale_factor_A, 1, 3);
            this.tbl_LEDControlA.Controls.Add(this.lbl_LEDA, 0, 0);
            this.tbl_LEDControlA.Controls.Add(this.lbl_LEDStatusA, 0, 1);
            this.tbl_LEDControlA.Controls.Add(this.cmb_ledstatus_A, 1, 1);
            this.tbl_LEDControlA.Controls.Add(this.cmb_ledcoarse_slotA, 1, 2);
            this.tbl_LEDControlA.Controls.Add(this.lbl_ILEDCoarseA, 0, 2);
            this.tbl_LEDControlA.Controls.Add(this.lbl_ScaleFactorA, 0, 3);
            this.tbl_LEDControlA.Controls.Add(this.cmb_LedSelect_A, 1, 0);
            this.tbl_LEDControlA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbl_LEDControlA.Location = new System.Drawing.Point(3, 3);
            this.tbl_LEDControlA.Name = "tbl_LEDControlA";
            this.tbl_LEDControlA.RowCount = 4;
            this.tbl_LEDControlA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbl_LEDControlA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbl_LEDControlA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbl_LEDControlA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbl_LEDControlA.Size = new System.Drawing.Size(196, 128);
            this.tbl_LEDControlA.TabIndex = 99;
            // 
            // cmb_scale_factor_A
            // 
            this.cmb_scale_factor_A.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cmb_scale_factor_A.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_scale_factor_A.FormattingEnabled = true;
            this.cmb_scale_factor_A.ItemHeight = 23;
            this.cmb_scale_factor_A.Items.AddRange(new object[] {
            "40%",
            "100%"});
            this.cmb_scale_factor_A.Location = new System.Drawing.Point(83, 99);
            this.cmb_scale_factor_A.Name = "cmb_scale_factor_A";
            this.cmb_scale_factor_A.Size = new System.Drawing.Size(86, 29);
            this.cmb_scale_factor_A.TabIndex = 55;
            this.cmb_scale_factor_A.UseCustomBackColor = true;
            this.cmb_scale_factor_A.UseCustomForeColor = true;
            this.cmb_scale_factor_A.UseSelectable = true;
            this.cmb_scale_factor_A.SelectedIndexChanged += new System.EventHandler(this.cmb_scale_factor_A_SelectedIndexChanged);
            // 
            // lbl_LEDA
            // 
            this.lbl_LEDA.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_LEDA.AutoSize = true;
            this.lbl_LEDA.FontSize = MetroFramework.MetroLabelSize.Small;
            this.lbl_LEDA.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lbl_LEDA.Location = new System.Drawing.Point(3, 8);
            this.lbl_LEDA.Name = "lbl_LEDA";
            this.lbl_LEDA.Size = new System.Drawing.Size(27, 15);
            this.lbl_LEDA.TabIndex = 22;
            this.lbl_LEDA.Text = "LED";
            this.lbl_LEDA.UseCustomBackColor = true;
            this.lbl_LEDA.UseCustomForeColor = true;
            // 
            // lbl_LEDStatusA
            // 
            this.lbl_LEDStatusA.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_LEDStatusA.AutoSize = true;
            this.lbl_LEDStatusA.FontSize = MetroFramework.MetroLabelSize.Small;
            this.lbl_LEDStatusA.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lbl_LEDStatusA.Location = new System.Drawing.Point(3, 40);
            this.lbl_LEDStatusA.Name = "lbl_LEDStatusA";
            this.lbl_LEDStatusA.Size = new System.Drawing.Size(62, 15);
            this.lbl_LEDStatusA.TabIndex = 23;
            this.lbl_LEDStatusA.Text = "LED Status";
            this.lbl_LEDStatusA.UseCustomBackColor = true;
            this.lbl_LEDStatusA.UseCustomForeColor = true;
            // 
            // cmb_ledstatus_A
            // 
            this.cmb_ledstatus_A.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmb_ledstatus_A.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_ledstatus_A.FormattingEnabled = true;
            this.cmb_ledstatus_A.ItemHeight = 23;
            this.cmb_ledstatus_A.Items.AddRange(new object[] {
            "LED ON",
            "LED OFF"});
            this.cmb_ledstatus_A.Location = new System.Drawing.Point(83, 35);
            this.cmb_ledstatus_A.Name = "cmb_ledstatus_A";
            this.cmb_ledstatus_A.Size = new System.Drawing.Size(110, 29);
            this.cmb_ledstatus_A.TabIndex = 26;
            this.cmb_ledstatus_A.UseCustomBackColor = true;
            this.cmb_ledstatus_A.UseCustomForeColor = true;
            this.cmb_ledstatus_A.UseSelectable = true;
            this.cmb_ledstatus_A.SelectedIndexChanged += new System.EventHandler(this.cmb_ledstatus_A_SelectedIndexChanged);
            // 
            // cmb_ledcoarse_slotA
            // 
            this.cmb_ledcoarse_slotA.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cmb_ledcoarse_slotA.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_ledcoarse_slotA.ForeColor = System.Drawing.Color.Red;
            this.cmb_ledcoarse_slotA.FormattingEnabled = true;
            this.cmb_ledcoarse_slotA.ItemHeight = 23;
            this.cmb_ledcoarse_slotA.Items.AddRange(new object[] {
            "50",
            "70",
            "90",
            "110",
            "130",
            "150",
            "170",
            "190",
            "210",
            "230",
            "250",
            "270",
            "290",
            "310",
            "330",
            "350"});
            this.cmb_ledcoarse_slotA.Location = new System.Drawing.Point(83, 67);
            this.cmb_ledcoarse_slotA.Name = "cmb_ledcoarse_slotA";
            this.cmb_ledcoarse_slotA.Size = new System.Drawing.Size(86, 29);
            this.cmb_ledcoarse_slotA.TabIndex = 54;
            this.cmb_ledcoarse_slotA.UseCustomBackColor = true;
            this.cmb_ledcoarse_slotA.UseCustomForeColor = true;
            this.cmb_ledcoarse_slotA.UseSelectable = true;
            this.cmb_ledcoarse_slotA.SelectedIndexChanged += new System.EventHandler(this.cmb_ledcoarse_slotA_SelectedIndexChanged);
            // 
            // lbl_ILEDCoarseA
            // 
            this.lbl_ILEDCoarseA.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_ILEDCoarseA.AutoSize = true;
            this.lbl_ILEDCoarseA.FontSize = MetroFramework.MetroLabelSize.Small;
            this.lbl_ILEDCoarseA.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lbl_ILEDCoarseA.Location = new System.Drawing.Point(3, 72);
            this.lbl_ILEDCoarseA.Name = "lbl_ILEDCoarseA";
            this.lbl_ILEDCoarseA.Size = new System.Drawing.Size(74, 15);
            this.lbl_ILEDCoarseA.TabIndex = 53;
            this.lbl_ILEDCoarseA.Text = "I_LED Coarse";
            // 
            // lbl_ScaleFactorA
            // 
            this.lbl_ScaleFactorA.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_ScaleFactorA.AutoSize = true;
            this.lbl_ScaleFactorA.FontSize = MetroFramework.MetroLabelSize.Small;
            this.lbl_ScaleFactorA.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lbl_ScaleFactorA.Location = new System.Drawing.Point(3, 104);
            this.lbl_ScaleFactorA.Name = "lbl_ScaleFactorA";
            this.lbl_ScaleFactorA.Size = new System.Drawing.Size(70, 15);
            this.lbl_ScaleFactorA.TabIndex = 52;
            this.lbl_ScaleFactorA.Text = "Scale Factor";
            this.lbl_ScaleFactorA.UseCustomBackColor = true;
            this.lbl_ScaleFactorA.UseCustomForeColor = true;
            // 
            // cmb_LedSelect_A
            // 
            this.cmb_LedSelect_A.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmb_LedSelect_A.FormattingEnabled = true;
            this.cmb_LedSelect_A.ItemHeight = 23;
            this.cmb_LedSelect_A.Items.AddRange(new object[] {
            "LED NONE",
            "LED 1",
            "LED 2",
            "LED 3"});
            this.cmb_LedSelect_A.Location = new System.Drawing.Point(83, 3);
            this.cmb_LedSelect_A.Name = "cmb_LedSelect_A";
            this.cmb_LedSelect_A.Size = new System.Drawing.Size(110, 29);
            this.cmb_LedSelect_A.TabIndex = 25;
            this.cmb_LedSelect_A.UseCustomBackColor = true;
            this.cmb_LedSelect_A.UseCustomForeColor = true;
            this.cmb_LedSelect_A.UseSelectable = true;
            this.cmb_LedSelect_A.SelectedIndexChanged += new System.EventHandler(this.cmb_LedSelect_A_SelectedIndexChanged);
            // 
            // tbp_slot_B
            // 
            this.tbp_slot_B.BackColor = System.Drawing.Color.White;
            this.tbp_slot_B.Controls.Add(this.pl_SlotB);
            this.tbp_slot_B.HorizontalScrollbarBarColor = false;
            this.tbp_slot_B.HorizontalScrollbarHighlightOnWheel = false;
            this.tbp_slot_B.HorizontalScrollbarSize = 0;
            this.tbp_slot_B.Location = new System.Drawing.Point(4, 38);
            this.tbp_slot_B.Name = "tbp_slot_B";
            this.tbp_slot_B.Size = new System.Drawing.Size(433, 334);
            this.tbp_slot_B.TabIndex = 1;
            this.tbp_slot_B.Text = "B";
            this.tbp_slot_B.VerticalScrollbarBarColor = false;
            this.tbp_slot_B.VerticalScrollbarHighlightOnWheel = false;
            this.tbp_slot_B.VerticalScrollbarSize = 0;
            this.tbp_slot_B.Visible = false;
            // 
            // pl_SlotB
            // 
            this.pl_SlotB.Controls.Add(this.gb_SlotFormatB);
            this.pl_SlotB.Controls.Add(this.gb_TIAGainB);
            this.pl_SlotB.Controls.Add(this.lbl_NoofPulsesB);
            this.pl_SlotB.Controls.Add(this.gb_TimingControlB);
            this.pl_SlotB.Controls.Add(this.num_pulseB);
            this.pl_SlotB.Controls.Add(this.lbl_ModeB);
            this.pl_SlotB.Controls.Add(this.lbl_SlotModeB);
            this.pl_SlotB.Controls.Add(this.gb_ledB_control);
            this.pl_SlotB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pl_SlotB.HorizontalScrollbarBarColor = false;
            this.pl_SlotB.HorizontalScrollbarHighlightOnWheel = false;
            this.pl_SlotB.HorizontalScrollbarSize = 0;
            this.pl_SlotB.Location = new System.Drawing.Point(0, 0);
            this.pl_SlotB.Name = "pl_SlotB";
            this.pl_SlotB.Size = new System.Drawing.Size(433, 334);
            this.pl_SlotB.TabIndex = 125;
            this.pl_SlotB.VerticalScrollbarBarColor = false;
            this.pl_SlotB.VerticalScrollbarHighlightOnWheel = false;
            this.pl_SlotB.VerticalScrollbarSize = 0;
            // 
            // gb_SlotFormatB
            // 
            this.gb_SlotFormatB.Controls.Add(this.cmb_slotBselect);
            this.gb_SlotFormatB.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.gb_SlotFormatB.Location = new System.Drawing.Point(4, 38);
            this.gb_SlotFormatB.Name = "gb_SlotFormatB";
            this.gb_SlotFormatB.Size = new System.Drawing.Size(208, 64);
            this.gb_SlotFormatB.TabIndex = 118;
            this.gb_SlotFormatB.TabStop = false;
            this.gb_SlotFormatB.Text = "Slot Format";
            // 
            // cmb_slotBselect
            // 
            this.cmb_slotBselect.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cmb_slotBselect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_slotBselect.FormattingEnabled = true;
            this.cmb_slotBselect.ItemHeight = 23;
            this.cmb_slotBselect.Items.AddRange(new object[] {
            "ADPDDrv_4CH_16",
            "ADPDDrv_4CH_32",
            "ADPDDrv_SUM_16",
            "ADPDDrv_SUM_32",
            "ADPDDrv_SLOT_OFF"});
            this.cmb_slotBselect.Location = new System.Drawing.Point(8, 21);
            this.cmb_slotBselect.Name = "cmb_slotBselect";
            this.cmb_slotBselect.Size = new System.Drawing.Size(193, 29);
            this.cmb_slotBselect.TabIndex = 107;
            this.cmb_slotBselect.UseCustomBackColor = true;
            this.cmb_slotBselect.UseCustomForeColor = true;
            this.cmb_slotBselect.UseSelectable = true;
            this.cmb_slotBselect.SelectedIndexChanged += new System.EventHandler(this.cmb_slotBselect_SelectedIndexChanged);
            // 
            // gb_TIAGainB
            // 
            this.gb_TIAGainB.Controls.Add(this.lbl_TIAGainB);
            this.gb_TIAGainB.Controls.Add(this.cmb_TIAgain_B);
            this.gb_TIAGainB.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.gb_TIAGainB.Location = new System.Drawing.Point(215, 38);
            this.gb_TIAGainB.Name = "gb_TIAGainB";
            this.gb_TIAGainB.Size = new System.Drawing.Size(213, 64);
            this.gb_TIAGainB.TabIndex = 119;
            this.gb_TIAGainB.TabStop = false;
            this.gb_TIAGainB.Text = "TIA Gain";
            // 
            // lbl_TIAGainB
            // 
            this.lbl_TIAGainB.AutoSize = true;
            this.lbl_TIAGainB.FontSize = MetroFramework.MetroLabelSize.Small;
            this.lbl_TIAGainB.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lbl_TIAGainB.Location = new System.Drawing.Point(28, 28);
            this.lbl_TIAGainB.Name = "lbl_TIAGainB";
            this.lbl_TIAGainB.Size = new System.Drawing.Size(52, 15);
            this.lbl_TIAGainB.TabIndex = 20;
            this.lbl_TIAGainB.Text = "TIA Gain";
            this.lbl_TIAGainB.UseCustomBackColor = true;
            this.lbl_TIAGainB.UseCustomForeColor = true;
            // 
            // cmb_TIAgain_B
            // 
            this.cmb_TIAgain_B.FormattingEnabled = true;
            this.cmb_TIAgain_B.ItemHeight = 23;
            this.cmb_TIAgain_B.Items.AddRange(new object[] {
            "200k",
            "100k",
            "50k",
            "25k"});
            this.cmb_TIAgain_B.Location = new System.Drawing.Point(103, 21);
            this.cmb_TIAgain_B.Name = "cmb_TIAgain_B";
            this.cmb_TIAgain_B.Size = new System.Drawing.Size(92, 29);
            this.cmb_TIAgain_B.TabIndex = 21;
            this.cmb_TIAgain_B.UseSelectable = true;
            this.cmb_TIAgain_B.SelectedIndexChanged += new System.EventHandler(this.cmb_TIAgain_B_SelectedIndexChanged);
            // 
            // lbl_NoofPulsesB
            // 
            this.lbl_NoofPulsesB.AutoSize = true;
            this.lbl_NoofPulsesB.FontSize = MetroFramework.MetroLabelSize.Small;
            this.lbl_NoofPulsesB.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lbl_NoofPulsesB.Location = new System.Drawing.Point(220, 13);
            this.lbl_NoofPulsesB.Name = "lbl_NoofPulsesB";
            this.lbl_NoofPulsesB.Size = new System.Drawing.Size(103, 15);
            this.lbl_NoofPulsesB.TabIndex = 121;
            this.lbl_NoofPulsesB.Text = "Number Of Pulses";
            this.lbl_NoofPulsesB.UseCustomBackColor = true;
            this.lbl_NoofPulsesB.UseCustomForeColor = true;
            // 
            // gb_TimingControlB
            // 
            this.gb_TimingControlB.Controls.Add(this.tbl_TimingControlB);
            this.gb_TimingControlB.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gb_TimingControlB.Location = new System.Drawing.Point(215, 103);
            this.gb_TimingControlB.Name = "gb_TimingControlB";
            this.gb_TimingControlB.Size = new System.Drawing.Size(213, 227);
            this.gb_TimingControlB.TabIndex = 116;
            this.gb_TimingControlB.TabStop = false;
            this.gb_TimingControlB.Text = "Timing Control";
            // 
            // tbl_TimingControlB
            // 
            this.tbl_TimingControlB.ColumnCount = 2;
            this.tbl_TimingControlB.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 61.35F));
            this.tbl_TimingControlB.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 38.65F));
            this.tbl_TimingControlB.Controls.Add(this.pl_LblLEDPulseWidthB, 0, 4);
            this.tbl_TimingControlB.Controls.Add(this.pl_LEDPulseWidthB, 1, 4);
            this.tbl_TimingControlB.Controls.Add(this.lbl_afewidthB, 0, 0);
            this.tbl_TimingControlB.Controls.Add(this.num_float2timeB, 1, 5);
            this.tbl_TimingControlB.Controls.Add(this.lbl_PulsewidthB, 0, 1);
            this.tbl_TimingControlB.Controls.Add(this.num_AFEfineOffsetB, 1, 3);
            this.tbl_TimingControlB.Controls.Add(this.num_pulseOffsetB, 1, 2);
            this.tbl_TimingControlB.Controls.Add(this.lbl_float2timeB, 0, 5);
            this.tbl_TimingControlB.Controls.Add(this.lbl_PulseoffsetB, 0, 2);
            this.tbl_TimingControlB.Controls.Add(this.num_pulsewidthB, 1, 1);
            this.tbl_TimingControlB.Controls.Add(this.num_AFEwidthB, 1, 0);
            this.tbl_TimingControlB.Controls.Add(this.lbl_afefineoffsetB, 0, 3);
            this.tbl_TimingControlB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbl_TimingControlB.Location = new System.Drawing.Point(3, 17);
            this.tbl_TimingControlB.Name = "tbl_TimingControlB";
            this.tbl_TimingControlB.RowCount = 6;
            this.tbl_TimingControlB.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tbl_TimingControlB.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tbl_TimingControlB.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tbl_TimingControlB.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tbl_TimingControlB.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tbl_TimingControlB.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tbl_TimingControlB.Size = new System.Drawing.Size(207, 207);
            this.tbl_TimingControlB.TabIndex = 97;
            // 
            // pl_LblLEDPulseWidthB
            // 
            this.pl_LblLEDPulseWidthB.Controls.Add(this.lbl_floatwidthB);
            this.pl_LblLEDPulseWidthB.Controls.Add(this.lbl_float1timeB);
            this.pl_LblLEDPulseWidthB.Location = new System.Drawing.Point(3, 139);
            this.pl_LblLEDPulseWidthB.Name = "pl_LblLEDPulseWidthB";
            this.pl_LblLEDPulseWidthB.Size = new System.Drawing.Size(118, 25);
            this.pl_LblLEDPulseWidthB.TabIndex = 98;
            // 
            // lbl_floatwidthB
            // 
            this.lbl_floatwidthB.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_floatwidthB.AutoSize = true;
            this.lbl_floatwidthB.FontSize = MetroFramework.MetroLabelSize.Small;
            this.lbl_floatwidthB.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lbl_floatwidthB.Location = new System.Drawing.Point(3, 5);
            this.lbl_floatwidthB.Name = "lbl_floatwidthB";
            this.lbl_floatwidthB.Size = new System.Drawing.Size(116, 15);
            this.lbl_floatwidthB.TabIndex = 43;
            this.lbl_floatwidthB.Text = "LED Pulse Width (us)";
            this.lbl_floatwidthB.Visible = false;
            // 
            // lbl_float1timeB
            // 
            this.lbl_float1timeB.AutoSize = true;
            this.lbl_float1timeB.FontSize = MetroFramework.MetroLabelSize.Small;
            this.lbl_float1timeB.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lbl_float1timeB.Location = new System.Drawing.Point(3, 5);
            this.lbl_float1timeB.Name = "lbl_float1timeB";
            this.lbl_float1timeB.Size = new System.Drawing.Size(95, 15);
            this.lbl_float1timeB.TabIndex = 44;
            this.lbl_float1timeB.Text = "Float 1 Time (us)";
            this.lbl_float1timeB.Visible = false;
            // 
            // pl_LEDPulseWidthB
            // 
            this.pl_LEDPulseWidthB.Controls.Add(this.num_float1timeB);
            this.pl_LEDPulseWidthB.Controls.Add(this.num_floatwidthB);
            this.pl_LEDPulseWidthB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pl_LEDPulseWidthB.Location = new System.Drawing.Point(129, 139);
            this.pl_LEDPulseWidthB.Name = "pl_LEDPulseWidthB";
            this.pl_LEDPulseWidthB.Size = new System.Drawing.Size(75, 28);
            this.pl_LEDPulseWidthB.TabIndex = 182;
            // 
            // num_float1timeB
            // 
            this.num_float1timeB.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.num_float1timeB.Location = new System.Drawing.Point(0, 1);
            this.num_float1timeB.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.num_float1timeB.Name = "num_float1timeB";
            this.num_float1timeB.Size = new System.Drawing.Size(73, 21);
            this.num_float1timeB.TabIndex = 22;
            this.num_float1timeB.Visible = false;
            this.num_float1timeB.ValueChanged += new System.EventHandler(this.num_float1timeB_ValueChanged);
            this.num_float1timeB.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.BtnApplyEnable_Keypress);
            this.num_float1timeB.Validating += new System.ComponentModel.CancelEventHandler(this.num_float1timeB_Validating);
            // 
            // num_floatwidthB
            // 
            this.num_floatwidthB.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.num_floatwidthB.Location = new System.Drawing.Point(0, 1);
            this.num_floatwidthB.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.num_floatwidthB.Name = "num_floatwidthB";
            this.num_floatwidthB.Size = new System.Drawing.Size(73, 21);
            this.num_floatwidthB.TabIndex = 18;
            this.num_floatwidthB.Visible = false;
            this.num_floatwidthB.ValueChanged += new System.EventHandler(this.num_floatwidthB_ValueChanged);
            this.num_floatwidthB.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.BtnApplyEnable_Keypress);
            this.num_floatwidthB.Validating += new System.ComponentModel.CancelEventHandler(this.num_floatwidthB_Validating);
            // 
            // lbl_afewidthB
            // 
            this.lbl_afewidthB.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_afewidthB.AutoSize = true;
            this.lbl_afewidthB.FontSize = MetroFramework.MetroLabelSize.Small;
            this.lbl_afewidthB.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lbl_afewidthB.Location = new System.Drawing.Point(3, 9);
            this.lbl_afewidthB.Name = "lbl_afewidthB";
            this.lbl_afewidthB.Size = new System.Drawing.Size(85, 15);
            this.lbl_afewidthB.TabIndex = 37;
            this.lbl_afewidthB.Text = "AFE Width (us)";
            this.lbl_afewidthB.UseCustomBackColor = true;
            this.lbl_afewidthB.UseCustomForeColor = true;
            // 
            // num_float2timeB
            // 
            this.num_float2timeB.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.num_float2timeB.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.num_float2timeB.Location = new System.Drawing.Point(129, 178);
            this.num_float2timeB.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.num_float2timeB.Name = "num_float2timeB";
            this.num_float2timeB.Size = new System.Drawing.Size(73, 21);
            this.num_float2timeB.TabIndex = 20;
            this.num_float2timeB.Visible = false;
            this.num_float2timeB.ValueChanged += new System.EventHandler(this.num_float2timeB_ValueChanged);
            this.num_float2timeB.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.BtnApplyEnable_Keypress);
            this.num_float2timeB.Validating += new System.ComponentModel.CancelEventHandler(this.num_float2timeB_Validating);
            // 
            // lbl_PulsewidthB
            // 
            this.lbl_PulsewidthB.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_PulsewidthB.AutoSize = true;
            this.lbl_PulsewidthB.FontSize = MetroFramework.MetroLabelSize.Small;
            this.lbl_PulsewidthB.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lbl_PulsewidthB.Location = new System.Drawing.Point(3, 43);
            this.lbl_PulsewidthB.Name = "lbl_PulsewidthB";
            this.lbl_PulsewidthB.Size = new System.Drawing.Size(93, 15);
            this.lbl_PulsewidthB.TabIndex = 38;
            this.lbl_PulsewidthB.Text = "Pulse Width (us)";
            // 
            // num_AFEfineOffsetB
            // 
            this.num_AFEfineOffsetB.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.num_AFEfineOffsetB.DecimalPlaces = 2;
            this.num_AFEfineOffsetB.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.num_AFEfineOffsetB.Increment = new decimal(new int[] {
            3125,
            0,
            0,
            131072});
            this.num_AFEfineOffsetB.Location = new System.Drawing.Point(129, 108);
            this.num_AFEfineOffsetB.Maximum = new decimal(new int[] {
            6396875,
            0,
            0,
            131072});
            this.num_AFEfineOffsetB.Name = "num_AFEfineOffsetB";
            this.num_AFEfineOffsetB.Size = new System.Drawing.Size(73, 21);
            this.num_AFEfineOffsetB.TabIndex = 13;
            this.num_AFEfineOffsetB.Value = new decimal(new int[] {
            6396875,
            0,
            0,
            131072});
            this.num_AFEfineOffsetB.ValueChanged += new System.EventHandler(this.num_AFEfineOffsetB_ValueChanged);
            this.num_AFEfineOffsetB.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.BtnApplyEnable_Keypress);
            this.num_AFEfineOffsetB.Validating += new System.ComponentModel.CancelEventHandler(this.num_AFEfineOffsetB_Validating);
            // 
            // num_pulseOffsetB
            // 
            this.num_pulseOffsetB.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.num_pulseOffsetB.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.num_pulseOffsetB.Location = new System.Drawing.Point(129, 74);
            this.num_pulseOffsetB.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.num_pulseOffsetB.Name = "num_pulseOffsetB";
            this.num_pulseOffsetB.Size = new System.Drawing.Size(73, 21);
            this.num_pulseOffsetB.TabIndex = 11;
            this.num_pulseOffsetB.ValueChanged += new System.EventHandler(this.num_pulseOffsetB_ValueChanged);
            this.num_pulseOffsetB.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.BtnApplyEnable_Keypress);
            this.num_pulseOffsetB.Validating += new System.ComponentModel.CancelEventHandler(this.num_pulseOffsetB_Validating);
            // 
            // lbl_float2timeB
            // 
            this.lbl_float2timeB.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_float2timeB.AutoSize = true;
            this.lbl_float2timeB.FontSize = MetroFramework.MetroLabelSize.Small;
            this.lbl_float2timeB.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lbl_float2timeB.Location = new System.Drawing.Point(3, 181);
            this.lbl_float2timeB.Name = "lbl_float2timeB";
            this.lbl_float2timeB.Size = new System.Drawing.Size(95, 15);
            this.lbl_float2timeB.TabIndex = 42;
            this.lbl_float2timeB.Text = "Float 2 Time (us)";
            this.lbl_float2timeB.Visible = false;
            // 
            // lbl_PulseoffsetB
            // 
            this.lbl_PulseoffsetB.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_PulseoffsetB.AutoSize = true;
            this.lbl_PulseoffsetB.FontSize = MetroFramework.MetroLabelSize.Small;
            this.lbl_PulseoffsetB.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lbl_PulseoffsetB.Location = new System.Drawing.Point(3, 77);
            this.lbl_PulseoffsetB.Name = "lbl_PulseoffsetB";
            this.lbl_PulseoffsetB.Size = new System.Drawing.Size(93, 15);
            this.lbl_PulseoffsetB.TabIndex = 39;
            this.lbl_PulseoffsetB.Text = "Pulse Offset (us)";
            // 
            // num_pulsewidthB
            // 
            this.num_pulsewidthB.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.num_pulsewidthB.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.num_pulsewidthB.Location = new System.Drawing.Point(129, 40);
            this.num_pulsewidthB.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
            this.num_pulsewidthB.Name = "num_pulsewidthB";
            this.num_pulsewidthB.Size = new System.Drawing.Size(73, 21);
            this.num_pulsewidthB.TabIndex = 10;
            this.num_pulsewidthB.ValueChanged += new System.EventHandler(this.num_PulsewidthB_ValueChanged);
            this.num_pulsewidthB.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.BtnApplyEnable_Keypress);
            this.num_pulsewidthB.Validating += new System.ComponentModel.CancelEventHandler(this.num_PulsewidthB_Validating);
            // 
            // num_AFEwidthB
            // 
            this.num_AFEwidthB.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.num_AFEwidthB.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.num_AFEwidthB.Location = new System.Drawing.Point(129, 6);
            this.num_AFEwidthB.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
            this.num_AFEwidthB.Name = "num_AFEwidthB";
            this.num_AFEwidthB.Size = new System.Drawing.Size(73, 21);
            this.num_AFEwidthB.TabIndex = 96;
            this.num_AFEwidthB.ValueChanged += new System.EventHandler(this.num_AFEwidthB_ValueChanged);
            this.num_AFEwidthB.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.BtnApplyEnable_Keypress);
            this.num_AFEwidthB.Validating += new System.ComponentModel.CancelEventHandler(this.num_AFEwidthB_Validating);
            // 
            // lbl_afefineoffsetB
            // 
            this.lbl_afefineoffsetB.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_afefineoffsetB.AutoSize = true;
            this.lbl_afefineoffsetB.FontSize = MetroFramework.MetroLabelSize.Small;
            this.lbl_afefineoffsetB.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lbl_afefineoffsetB.Location = new System.Drawing.Point(3, 111);
            this.lbl_afefineoffsetB.Name = "lbl_afefineoffsetB";
            this.lbl_afefineoffsetB.Size = new System.Drawing.Size(110, 15);
            this.lbl_afefineoffsetB.TabIndex = 41;
            this.lbl_afefineoffsetB.Text = "AFE Fine Offset (ns)";
            // 
            // num_pulseB
            // 
            this.num_pulseB.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.num_pulseB.Location = new System.Drawing.Point(343, 11);
            this.num_pulseB.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.num_pulseB.Name = "num_pulseB";
            this.num_pulseB.Size = new System.Drawing.Size(56, 21);
            this.num_pulseB.TabIndex = 120;
            this.num_pulseB.ValueChanged += new System.EventHandler(this.num_pulseB_ValueChanged);
            this.num_pulseB.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.BtnApplyEnable_Keypress);
            this.num_pulseB.Validating += new System.ComponentModel.CancelEventHandler(this.num_pulseB_Validating);
            // 
            // lbl_ModeB
            // 
            this.lbl_ModeB.AutoSize = true;
            this.lbl_ModeB.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.lbl_ModeB.Location = new System.Drawing.Point(86, 9);
            this.lbl_ModeB.Name = "lbl_ModeB";
            this.lbl_ModeB.Size = new System.Drawing.Size(70, 19);
            this.lbl_ModeB.TabIndex = 123;
            this.lbl_ModeB.Text = "NORMAL";
            // 
            // lbl_SlotModeB
            // 
            this.lbl_SlotModeB.AutoSize = true;
            this.lbl_SlotModeB.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lbl_SlotModeB.Location = new System.Drawing.Point(12, 9);
            this.lbl_SlotModeB.Name = "lbl_SlotModeB";
            this.lbl_SlotModeB.Size = new System.Drawing.Size(83, 19);
            this.lbl_SlotModeB.TabIndex = 122;
            this.lbl_SlotModeB.Text = "Slot Mode : ";
            // 
            // gb_ledB_control
            // 
            this.gb_ledB_control.Controls.Add(this.tbl_LEDControlsB);
            this.gb_ledB_control.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.gb_ledB_control.Location = new System.Drawing.Point(4, 103);
            this.gb_ledB_control.Name = "gb_ledB_control";
            this.gb_ledB_control.Size = new System.Drawing.Size(208, 227);
            this.gb_ledB_control.TabIndex = 117;
            this.gb_ledB_control.TabStop = false;
            this.gb_ledB_control.Text = "LED Control";
            // 
            // tbl_LEDControlsB
            // 
            this.tbl_LEDControlsB.ColumnCount = 1;
            this.tbl_LEDControlsB.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbl_LEDControlsB.Controls.Add(this.tbl_FinalILEDB, 0, 2);
            this.tbl_LEDControlsB.Controls.Add(this.tbl_TraceBarB, 0, 1);
            this.tbl_LEDControlsB.Controls.Add(this.tbl_LEDControlB, 0, 0);
            this.tbl_LEDControlsB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbl_LEDControlsB.Location = new System.Drawing.Point(3, 17);
            this.tbl_LEDControlsB.Name = "tbl_LEDControlsB";
            this.tbl_LEDControlsB.RowCount = 3;
            this.tbl_LEDControlsB.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 65F));
            this.tbl_LEDControlsB.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 17.5F));
            this.tbl_LEDControlsB.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 17.5F));
            this.tbl_LEDControlsB.Size = new System.Drawing.Size(202, 207);
            this.tbl_LEDControlsB.TabIndex = 101;
            // 
            // tbl_FinalILEDB
            // 
            this.tbl_FinalILEDB.ColumnCount = 3;
            this.tbl_FinalILEDB.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 43.07692F));
            this.tbl_FinalILEDB.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 36.41026F));
            this.tbl_FinalILEDB.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tbl_FinalILEDB.Controls.Add(this.lbl_FinalILEDB, 0, 0);
            this.tbl_FinalILEDB.Controls.Add(this.tb_final_B_ILed, 1, 0);
            this.tbl_FinalILEDB.Controls.Add(this.lbl_mAB, 2, 0);
            this.tbl_FinalILEDB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbl_FinalILEDB.Location = new System.Drawing.Point(3, 173);
            this.tbl_FinalILEDB.Name = "tbl_FinalILEDB";
            this.tbl_FinalILEDB.RowCount = 1;
            this.tbl_FinalILEDB.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbl_FinalILEDB.Size = new System.Drawing.Size(196, 31);
            this.tbl_FinalILEDB.TabIndex = 100;
            // 
            // lbl_FinalILEDB
            // 
            this.lbl_FinalILEDB.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_FinalILEDB.AutoSize = true;
            this.lbl_FinalILEDB.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.lbl_FinalILEDB.Location = new System.Drawing.Point(3, 6);
            this.lbl_FinalILEDB.Name = "lbl_FinalILEDB";
            this.lbl_FinalILEDB.Size = new System.Drawing.Size(78, 19);
            this.lbl_FinalILEDB.TabIndex = 48;
            this.lbl_FinalILEDB.Text = "Final I_LED";
            this.lbl_FinalILEDB.UseCustomBackColor = true;
            this.lbl_FinalILEDB.UseCustomForeColor = true;
            // 
            // tb_final_B_ILed
            // 
            this.tb_final_B_ILed.Anchor = System.Windows.Forms.AnchorStyles.Left;
            // 
            // 
            // 
            this.tb_final_B_ILed.CustomButton.Image = null;
            this.tb_final_B_ILed.CustomButton.Location = new System.Drawing.Point(37, 1);
            this.tb_final_B_ILed.CustomButton.Name = "";
            this.tb_final_B_ILed.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.tb_final_B_ILed.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.tb_final_B_ILed.CustomButton.TabIndex = 1;
            this.tb_final_B_ILed.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.tb_final_B_ILed.CustomButton.UseSelectable = true;
            this.tb_final_B_ILed.CustomButton.Visible = false;
            this.tb_final_B_ILed.FontSize = MetroFramework.MetroTextBoxSize.Medium;
            this.tb_final_B_ILed.Lines = new string[0];
            this.tb_final_B_ILed.Location = new System.Drawing.Point(87, 4);
            this.tb_final_B_ILed.MaxLength = 32767;
            this.tb_final_B_ILed.Name = "tb_final_B_ILed";
            this.tb_final_B_ILed.PasswordChar = '\0';
            this.tb_final_B_ILed.ReadOnly = true;
            this.tb_final_B_ILed.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_final_B_ILed.SelectedText = "";
            this.tb_final_B_ILed.SelectionLength = 0;
            this.tb_final_B_ILed.SelectionStart = 0;
            this.tb_final_B_ILed.ShortcutsEnabled = true;
            this.tb_final_B_ILed.Size = new System.Drawing.Size(59, 23);
            this.tb_final_B_ILed.TabIndex = 49;
            this.tb_final_B_ILed.TabStop = false;
            this.tb_final_B_ILed.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_final_B_ILed.UseCustomForeColor = true;
            this.tb_final_B_ILed.UseSelectable = true;
            this.tb_final_B_ILed.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.tb_final_B_ILed.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // lbl_mAB
            // 
            this.lbl_mAB.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_mAB.AutoSize = true;
            this.lbl_mAB.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.lbl_mAB.Location = new System.Drawing.Point(158, 6);
            this.lbl_mAB.Name = "lbl_mAB";
            this.lbl_mAB.Size = new System.Drawing.Size(32, 19);
            this.lbl_mAB.TabIndex = 50;
            this.lbl_mAB.Text = "mA";
            // 
            // tbl_TraceBarB
            // 
            this.tbl_TraceBarB.ColumnCount = 1;
            this.tbl_TraceBarB.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbl_TraceBarB.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tbl_TraceBarB.Controls.Add(this.trb_ledB, 0, 0);
            this.tbl_TraceBarB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbl_TraceBarB.Location = new System.Drawing.Point(3, 137);
            this.tbl_TraceBarB.Name = "tbl_TraceBarB";
            this.tbl_TraceBarB.RowCount = 1;
            this.tbl_TraceBarB.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbl_TraceBarB.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tbl_TraceBarB.Size = new System.Drawing.Size(196, 30);
            this.tbl_TraceBarB.TabIndex = 99;
            // 
            // trb_ledB
            // 
            this.trb_ledB.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.trb_ledB.BackColor = System.Drawing.Color.Transparent;
            this.trb_ledB.Location = new System.Drawing.Point(3, 3);
            this.trb_ledB.Maximum = 31;
            this.trb_ledB.Name = "trb_ledB";
            this.trb_ledB.Size = new System.Drawing.Size(189, 23);
            this.trb_ledB.TabIndex = 51;
            this.trb_ledB.Value = 0;
            this.trb_ledB.ValueChanged += new System.EventHandler(this.trb_ledB_ValueChanged);
            this.trb_ledB.Scroll += new System.Windows.Forms.ScrollEventHandler(this.trb_ledB_Scroll);
            // 
            // tbl_LEDControlB
            // 
            this.tbl_LEDControlB.ColumnCount = 2;
            this.tbl_LEDControlB.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 41.32653F));
            this.tbl_LEDControlB.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 58.67347F));
            this.tbl_LEDControlB.Controls.Add(this.cmb_scale_factor_B, 1, 3);
            this.tbl_LEDControlB.Controls.Add(this.lbl_LEDB, 0, 0);
            this.tbl_LEDControlB.Controls.Add(this.lbl_LEDStatusB, 0, 1);
            this.tbl_LEDControlB.Controls.Add(this.cmb_ledstatus_B, 1, 1);
            this.tbl_LEDControlB.Controls.Add(this.cmb_ledcoarse_slotB, 1, 2);
            this.tbl_LEDControlB.Controls.Add(this.lbl_ILEDCoarseB, 0, 2);
            this.tbl_LEDControlB.Controls.Add(this.lbl_ScaleFactorB, 0, 3);
            this.tbl_LEDControlB.Controls.Add(this.cmb_LedSelect_B, 1, 0);
            this.tbl_LEDControlB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbl_LEDControlB.Location = new System.Drawing.Point(3, 3);
            this.tbl_LEDControlB.Name = "tbl_LEDControlB";
            this.tbl_LEDControlB.RowCount = 4;
            this.tbl_LEDControlB.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbl_LEDControlB.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbl_LEDControlB.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbl_LEDControlB.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbl_LEDControlB.Size = new System.Drawing.Size(196, 128);
            this.tbl_LEDControlB.TabIndex = 99;
            // 
            // cmb_scale_factor_B
            // 
            this.cmb_scale_factor_B.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cmb_scale_factor_B.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_scale_factor_B.FormattingEnabled = true;
            this.cmb_scale_factor_B.ItemHeight = 23;
            this.cmb_scale_factor_B.Items.AddRange(new object[] {
            "40%",
            "100%"});
            this.cmb_scale_factor_B.Location = new System.Drawing.Point(83, 99);
            this.cmb_scale_factor_B.Name = "cmb_scale_factor_B";
            this.cmb_scale_factor_B.Size = new System.Drawing.Size(86, 29);
            this.cmb_scale_factor_B.TabIndex = 55;
            this.cmb_scale_factor_B.UseCustomBackColor = true;
            this.cmb_scale_factor_B.UseCustomForeColor = true;
            this.cmb_scale_factor_B.UseSelectable = true;
            this.cmb_scale_factor_B.SelectedIndexChanged += new System.EventHandler(this.cmb_scale_factor_B_SelectedIndexChanged);
            // 
            // lbl_LEDB
            // 
            this.lbl_LEDB.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_LEDB.AutoSize = true;
            this.lbl_LEDB.FontSize = MetroFramework.MetroLabelSize.Small;
            this.lbl_LEDB.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lbl_LEDB.Location = new System.Drawing.Point(3, 8);
            this.lbl_LEDB.Name = "lbl_LEDB";
            this.lbl_LEDB.Size = new System.Drawing.Size(27, 15);
            this.lbl_LEDB.TabIndex = 22;
            this.lbl_LEDB.Text = "LED";
            this.lbl_LEDB.UseCustomBackColor = true;
            this.lbl_LEDB.UseCustomForeColor = true;
            // 
            // lbl_LEDStatusB
            // 
            this.lbl_LEDStatusB.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_LEDStatusB.AutoSize = true;
            this.lbl_LEDStatusB.FontSize = MetroFramework.MetroLabelSize.Small;
            this.lbl_LEDStatusB.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lbl_LEDStatusB.Location = new System.Drawing.Point(3, 40);
            this.lbl_LEDStatusB.Name = "lbl_LEDStatusB";
            this.lbl_LEDStatusB.Size = new System.Drawing.Size(62, 15);
            this.lbl_LEDStatusB.TabIndex = 23;
            this.lbl_LEDStatusB.Text = "LED Status";
            this.lbl_LEDStatusB.UseCustomBackColor = true;
            this.lbl_LEDStatusB.UseCustomForeColor = true;
            // 
            // cmb_ledstatus_B
            // 
            this.cmb_ledstatus_B.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmb_ledstatus_B.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_ledstatus_B.FormattingEnabled = true;
            this.cmb_ledstatus_B.ItemHeight = 23;
            this.cmb_ledstatus_B.Items.AddRange(new object[] {
            "LED ON",
            "LED OFF"});
            this.cmb_ledstatus_B.Location = new System.Drawing.Point(83, 35);
            this.cmb_ledstatus_B.Name = "cmb_ledstatus_B";
            this.cmb_ledstatus_B.Size = new System.Drawing.Size(110, 29);
            this.cmb_ledstatus_B.TabIndex = 26;
            this.cmb_ledstatus_B.UseCustomBackColor = true;
            this.cmb_ledstatus_B.UseCustomForeColor = true;
            this.cmb_ledstatus_B.UseSelectable = true;
            this.cmb_ledstatus_B.SelectedIndexChanged += new System.EventHandler(this.cmb_ledstatus_B_SelectedIndexChanged);
            // 
            // cmb_ledcoarse_slotB
            // 
            this.cmb_ledcoarse_slotB.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cmb_ledcoarse_slotB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_ledcoarse_slotB.ForeColor = System.Drawing.Color.Red;
            this.cmb_ledcoarse_slotB.FormattingEnabled = true;
            this.cmb_ledcoarse_slotB.ItemHeight = 23;
            this.cmb_ledcoarse_slotB.Items.AddRange(new object[] {
            "50",
            "70",
            "90",
            "110",
            "130",
            "150",
            "170",
            "190",
            "210",
            "230",
            "250",
            "270",
            "290",
            "310",
            "330",
            "350"});
            this.cmb_ledcoarse_slotB.Location = new System.Drawing.Point(83, 67);
            this.cmb_ledcoarse_slotB.Name = "cmb_ledcoarse_slotB";
            this.cmb_ledcoarse_slotB.Size = new System.Drawing.Size(86, 29);
            this.cmb_ledcoarse_slotB.TabIndex = 54;
            this.cmb_ledcoarse_slotB.UseCustomBackColor = true;
            this.cmb_ledcoarse_slotB.UseCustomForeColor = true;
            this.cmb_ledcoarse_slotB.UseSelectable = true;
            this.cmb_ledcoarse_slotB.SelectedIndexChanged += new System.EventHandler(this.cmb_ledcoarse_slotB_SelectedIndexChanged);
            // 
            // lbl_ILEDCoarseB
            // 
            this.lbl_ILEDCoarseB.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_ILEDCoarseB.AutoSize = true;
            this.lbl_ILEDCoarseB.FontSize = MetroFramework.MetroLabelSize.Small;
            this.lbl_ILEDCoarseB.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lbl_ILEDCoarseB.Location = new System.Drawing.Point(3, 72);
            this.lbl_ILEDCoarseB.Name = "lbl_ILEDCoarseB";
            this.lbl_ILEDCoarseB.Size = new System.Drawing.Size(74, 15);
            this.lbl_ILEDCoarseB.TabIndex = 53;
            this.lbl_ILEDCoarseB.Text = "I_LED Coarse";
            // 
            // lbl_ScaleFactorB
            // 
            this.lbl_ScaleFactorB.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_ScaleFactorB.AutoSize = true;
            this.lbl_ScaleFactorB.FontSize = MetroFramework.MetroLabelSize.Small;
            this.lbl_ScaleFactorB.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lbl_ScaleFactorB.Location = new System.Drawing.Point(3, 104);
            this.lbl_ScaleFactorB.Name = "lbl_ScaleFactorB";
            this.lbl_ScaleFactorB.Size = new System.Drawing.Size(70, 15);
            this.lbl_ScaleFactorB.TabIndex = 52;
            this.lbl_ScaleFactorB.Text = "Scale Factor";
            this.lbl_ScaleFactorB.UseCustomBackColor = true;
            this.lbl_ScaleFactorB.UseCustomForeColor = true;
            // 
            // cmb_LedSelect_B
            // 
            this.cmb_LedSelect_B.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmb_LedSelect_B.FormattingEnabled = true;
            this.cmb_LedSelect_B.ItemHeight = 23;
            this.cmb_LedSelect_B.Items.AddRange(new object[] {
            "LED NONE",
            "LED 1",
            "LED 2",
            "LED 3"});
            this.cmb_LedSelect_B.Location = new System.Drawing.Point(83, 3);
            this.cmb_LedSelect_B.Name = "cmb_LedSelect_B";
            this.cmb_LedSelect_B.Size = new System.Drawing.Size(110, 29);
            this.cmb_LedSelect_B.TabIndex = 25;
            this.cmb_LedSelect_B.UseCustomBackColor = true;
            this.cmb_LedSelect_B.UseCustomForeColor = true;
            this.cmb_LedSelect_B.UseSelectable = true;
            this.cmb_LedSelect_B.SelectedIndexChanged += new System.EventHandler(this.cmb_LedSelect_B_SelectedIndexChanged);
            // 
            // tbp_RegisterConfig
            // 
            this.tbp_RegisterConfig.BackColor = System.Drawing.Color.White;
            this.tbp_RegisterConfig.Controls.Add(this.tbl_RegisterConfig);
            this.tbp_RegisterConfig.HorizontalScrollbarBarColor = false;
            this.tbp_RegisterConfig.HorizontalScrollbarHighlightOnWheel = false;
            this.tbp_RegisterConfig.HorizontalScrollbarSize = 0;
            this.tbp_RegisterConfig.Location = new System.Drawing.Point(4, 38);
            this.tbp_RegisterConfig.Name = "tbp_RegisterConfig";
            this.tbp_RegisterConfig.Size = new System.Drawing.Size(437, 435);
            this.tbp_RegisterConfig.TabIndex = 1;
            this.tbp_RegisterConfig.Text = "Register Config";
            this.tbp_RegisterConfig.VerticalScrollbarBarColor = false;
            this.tbp_RegisterConfig.VerticalScrollbarHighlightOnWheel = false;
            this.tbp_RegisterConfig.VerticalScrollbarSize = 0;
            this.tbp_RegisterConfig.Visible = false;
            // 
            // tbl_RegisterConfig
            // 
            this.tbl_RegisterConfig.ColumnCount = 1;
            this.tbl_RegisterConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbl_RegisterConfig.Controls.Add(this.dgRegisters, 0, 1);
            this.tbl_RegisterConfig.Controls.Add(this.gb_SingleRegisterControl, 0, 0);
            this.tbl_RegisterConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbl_RegisterConfig.Location = new System.Drawing.Point(0, 0);
            this.tbl_RegisterConfig.Name = "tbl_RegisterConfig";
            this.tbl_RegisterConfig.RowCount = 2;
            this.tbl_RegisterConfig.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 23.71134F));
            this.tbl_RegisterConfig.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 76.28866F));
            this.tbl_RegisterConfig.Size = new System.Drawing.Size(437, 435);
            this.tbl_RegisterConfig.TabIndex = 132;
            // 
            // dgRegisters
            // 
            this.dgRegisters.AllowUserToAddRows = false;
            this.dgRegisters.AllowUserToDeleteRows = false;
            this.dgRegisters.AllowUserToOrderColumns = true;
            this.dgRegisters.AllowUserToResizeRows = false;
            this.dgRegisters.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgRegisters.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgRegisters.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dgRegisters.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgRegisters.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgRegisters.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(174)))), ((int)(((byte)(219)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Britannic Bold", 12F);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(198)))), ((int)(((byte)(247)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgRegisters.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgRegisters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(198)))), ((int)(((byte)(247)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgRegisters.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgRegisters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgRegisters.Enabled = false;
            this.dgRegisters.EnableHeadersVisualStyles = false;
            this.dgRegisters.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dgRegisters.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dgRegisters.Location = new System.Drawing.Point(3, 106);
            this.dgRegisters.MultiSelect = false;
            this.dgRegisters.Name = "dgRegisters";
            this.dgRegisters.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgRegisters.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgRegisters.RowHeadersVisible = false;
            this.dgRegisters.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgRegisters.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgRegisters.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgRegisters.Size = new System.Drawing.Size(431, 326);
            this.dgRegisters.TabIndex = 129;
            this.dgRegisters.UseCustomBackColor = true;
            this.dgRegisters.UseCustomForeColor = true;
            this.dgRegisters.UseStyleColors = true;
            this.dgRegisters.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgRegisters_CellClick);
            this.dgRegisters.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgRegisters_CellEndEdit);
            this.dgRegisters.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgRegisters_CellEnter);
            this.dgRegisters.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgRegisters_CellValidating);
            this.dgRegisters.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgRegisters_CellValueChanged);
            this.dgRegisters.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dgRegisters_Scroll);
            this.dgRegisters.MouseDown += dgRegisters_MouseDown;
            // 
            // gb_SingleRegisterControl
            // 
            this.gb_SingleRegisterControl.BackColor = System.Drawing.Color.Transparent;
            this.gb_SingleRegisterControl.Controls.Add(this.lbl_RegisterValue);
            this.gb_SingleRegisterControl.Controls.Add(this.lbl_regvalue_0x);
            this.gb_SingleRegisterControl.Controls.Add(this.lbl_RegisterAddress);
            this.gb_SingleRegisterControl.Controls.Add(this.btn_WriteRegister);
            this.gb_SingleRegisterControl.Controls.Add(this.lbl_regaddr_0x);
            this.gb_SingleRegisterControl.Controls.Add(this.btn_ReadRegister);
            this.gb_SingleRegisterControl.Controls.Add(this.tb_RegValue);
            this.gb_SingleRegisterControl.Controls.Add(this.tb_RegAddress);
            this.gb_SingleRegisterControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_SingleRegisterControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gb_SingleRegisterControl.Location = new System.Drawing.Point(3, 3);
            this.gb_SingleRegisterControl.Name = "gb_SingleRegisterControl";
            this.gb_SingleRegisterControl.Size = new System.Drawing.Size(431, 97);
            this.gb_SingleRegisterControl.TabIndex = 128;
            this.gb_SingleRegisterControl.TabStop = false;
            this.gb_SingleRegisterControl.Text = "Single Register Control";
            // 
            // lbl_RegisterValue
            // 
            this.lbl_RegisterValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_RegisterValue.AutoSize = true;
            this.lbl_RegisterValue.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.lbl_RegisterValue.Location = new System.Drawing.Point(22, 59);
            this.lbl_RegisterValue.Name = "lbl_RegisterValue";
            this.lbl_RegisterValue.Size = new System.Drawing.Size(108, 19);
            this.lbl_RegisterValue.TabIndex = 11;
            this.lbl_RegisterValue.Text = "Register Value ";
            this.lbl_RegisterValue.UseCustomBackColor = true;
            this.lbl_RegisterValue.UseCustomForeColor = true;
            // 
            // lbl_regvalue_0x
            // 
            this.lbl_regvalue_0x.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl_regvalue_0x.AutoSize = true;
            this.lbl_regvalue_0x.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.lbl_regvalue_0x.Location = new System.Drawing.Point(161, 59);
            this.lbl_regvalue_0x.Name = "lbl_regvalue_0x";
            this.lbl_regvalue_0x.Size = new System.Drawing.Size(25, 19);
            this.lbl_regvalue_0x.TabIndex = 140;
            this.lbl_regvalue_0x.Text = "0x";
            this.lbl_regvalue_0x.UseCustomBackColor = true;
            this.lbl_regvalue_0x.UseCustomForeColor = true;
            // 
            // lbl_RegisterAddress
            // 
            this.lbl_RegisterAddress.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_RegisterAddress.AutoSize = true;
            this.lbl_RegisterAddress.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.lbl_RegisterAddress.Location = new System.Drawing.Point(22, 26);
            this.lbl_RegisterAddress.Name = "lbl_RegisterAddress";
            this.lbl_RegisterAddress.Size = new System.Drawing.Size(126, 19);
            this.lbl_RegisterAddress.TabIndex = 10;
            this.lbl_RegisterAddress.Text = "Register Address ";
            this.lbl_RegisterAddress.UseCustomBackColor = true;
            this.lbl_RegisterAddress.UseCustomForeColor = true;
            // 
            // btn_WriteRegister
            // 
            this.btn_WriteRegister.BackColor = System.Drawing.Color.Transparent;
            this.btn_WriteRegister.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_WriteRegister.FlatAppearance.BorderSize = 0;
            this.btn_WriteRegister.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_WriteRegister.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.btn_WriteRegister.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.btn_WriteRegister.Image = global::Analog.Views.TemplateViewClass.Properties.Resources.Write;
            this.btn_WriteRegister.Location = new System.Drawing.Point(332, 22);
            this.btn_WriteRegister.Margin = new System.Windows.Forms.Padding(25, 3, 3, 3);
            this.btn_WriteRegister.Name = "btn_WriteRegister";
            this.btn_WriteRegister.Size = new System.Drawing.Size(60, 60);
            this.btn_WriteRegister.TabIndex = 138;
            this.btn_WriteRegister.Tag = "Write Register";
            this.btn_WriteRegister.Text = "Write";
            this.btn_WriteRegister.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btn_WriteRegister.UseCompatibleTextRendering = true;
            this.btn_WriteRegister.UseVisualStyleBackColor = true;
            this.btn_WriteRegister.Click += new System.EventHandler(this.btn_WriteRegister_Click);
            // 
            // lbl_regaddr_0x
            // 
            this.lbl_regaddr_0x.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl_regaddr_0x.AutoSize = true;
            this.lbl_regaddr_0x.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.lbl_regaddr_0x.Location = new System.Drawing.Point(161, 26);
            this.lbl_regaddr_0x.Name = "lbl_regaddr_0x";
            this.lbl_regaddr_0x.Size = new System.Drawing.Size(25, 19);
            this.lbl_regaddr_0x.TabIndex = 139;
            this.lbl_regaddr_0x.Text = "0x";
            this.lbl_regaddr_0x.UseCustomBackColor = true;
            this.lbl_regaddr_0x.UseCustomForeColor = true;
            // 
            // btn_ReadRegister
            // 
            this.btn_ReadRegister.BackColor = System.Drawing.Color.Transparent;
            this.btn_ReadRegister.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_ReadRegister.FlatAppearance.BorderSize = 0;
            this.btn_ReadRegister.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_ReadRegister.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.btn_ReadRegister.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.btn_ReadRegister.Image = global::Analog.Views.TemplateViewClass.Properties.Resources.Read;
            this.btn_ReadRegister.Location = new System.Drawing.Point(270, 22);
            this.btn_ReadRegister.Margin = new System.Windows.Forms.Padding(25, 3, 3, 3);
            this.btn_ReadRegister.Name = "btn_ReadRegister";
            this.btn_ReadRegister.Size = new System.Drawing.Size(60, 60);
            this.btn_ReadRegister.TabIndex = 137;
            this.btn_ReadRegister.Tag = "Read Register";
            this.btn_ReadRegister.Text = "Read";
            this.btn_ReadRegister.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btn_ReadRegister.UseCompatibleTextRendering = true;
            this.btn_ReadRegister.UseVisualStyleBackColor = true;
            this.btn_ReadRegister.Click += new System.EventHandler(this.btn_ReadRegister_Click);
            // 
            // tb_RegValue
            // 
            this.tb_RegValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            // 
            // 
            // 
            this.tb_RegValue.CustomButton.Image = null;
            this.tb_RegValue.CustomButton.Location = new System.Drawing.Point(43, 1);
            this.tb_RegValue.CustomButton.Name = "";
            this.tb_RegValue.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.tb_RegValue.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.tb_RegValue.CustomButton.TabIndex = 1;
            this.tb_RegValue.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.tb_RegValue.CustomButton.UseSelectable = true;
            this.tb_RegValue.CustomButton.Visible = false;
            this.tb_RegValue.FontSize = MetroFramework.MetroTextBoxSize.Medium;
            this.tb_RegValue.Lines = new string[0];
            this.tb_RegValue.Location = new System.Drawing.Point(186, 55);
            this.tb_RegValue.MaxLength = 4;
            this.tb_RegValue.Name = "tb_RegValue";
            this.tb_RegValue.PasswordChar = '\0';
            this.tb_RegValue.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_RegValue.SelectedText = "";
            this.tb_RegValue.SelectionLength = 0;
            this.tb_RegValue.SelectionStart = 0;
            this.tb_RegValue.ShortcutsEnabled = false;
            this.tb_RegValue.Size = new System.Drawing.Size(65, 23);
            this.tb_RegValue.TabIndex = 7;
            this.tb_RegValue.UseSelectable = true;
            this.tb_RegValue.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.tb_RegValue.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.tb_RegValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_RegValue_KeyPress);
            // 
            // tb_RegAddress
            // 
            this.tb_RegAddress.Anchor = System.Windows.Forms.AnchorStyles.Left;
            // 
            // 
            // 
            this.tb_RegAddress.CustomButton.Image = null;
            this.tb_RegAddress.CustomButton.Location = new System.Drawing.Point(43, 1);
            this.tb_RegAddress.CustomButton.Name = "";
            this.tb_RegAddress.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.tb_RegAddress.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.tb_RegAddress.CustomButton.TabIndex = 1;
            this.tb_RegAddress.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.tb_RegAddress.CustomButton.UseSelectable = true;
            this.tb_RegAddress.CustomButton.Visible = false;
            this.tb_RegAddress.FontSize = MetroFramework.MetroTextBoxSize.Medium;
            this.tb_RegAddress.Lines = new string[0];
            this.tb_RegAddress.Location = new System.Drawing.Point(186, 22);
            this.tb_RegAddress.MaxLength = 2;
            this.tb_RegAddress.Name = "tb_RegAddress";
            this.tb_RegAddress.PasswordChar = '\0';
            this.tb_RegAddress.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_RegAddress.SelectedText = "";
            this.tb_RegAddress.SelectionLength = 0;
            this.tb_RegAddress.SelectionStart = 0;
            this.tb_RegAddress.ShortcutsEnabled = false;
            this.tb_RegAddress.Size = new System.Drawing.Size(65, 23);
            this.tb_RegAddress.TabIndex = 6;
            this.tb_RegAddress.UseSelectable = true;
            this.tb_RegAddress.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.tb_RegAddress.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.tb_RegAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_RegAddress_KeyPress);
            // 
            // tbp_efuseDetails
            // 
            this.tbp_efuseDetails.Controls.Add(this.dg_efuseDetails);
            this.tbp_efuseDetails.HorizontalScrollbarBarColor = true;
            this.tbp_efuseDetails.HorizontalScrollbarHighlightOnWheel = false;
            this.tbp_efuseDetails.HorizontalScrollbarSize = 10;
            this.tbp_efuseDetails.Location = new System.Drawing.Point(4, 38);
            this.tbp_efuseDetails.Name = "tbp_efuseDetails";
            this.tbp_efuseDetails.Size = new System.Drawing.Size(437, 435);
            this.tbp_efuseDetails.TabIndex = 2;
            this.tbp_efuseDetails.Text = "  EFUSE Details";
            this.tbp_efuseDetails.VerticalScrollbarBarColor = true;
            this.tbp_efuseDetails.VerticalScrollbarHighlightOnWheel = false;
            this.tbp_efuseDetails.VerticalScrollbarSize = 10;
            // 
            // dg_efuseDetails
            // 
            this.dg_efuseDetails.AllowUserToAddRows = false;
            this.dg_efuseDetails.AllowUserToDeleteRows = false;
            this.dg_efuseDetails.AllowUserToOrderColumns = true;
            this.dg_efuseDetails.AllowUserToResizeRows = false;
            this.dg_efuseDetails.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dg_efuseDetails.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dg_efuseDetails.BackgroundColor = System.Drawing.Color.White;
            this.dg_efuseDetails.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dg_efuseDetails.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dg_efuseDetails.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(198)))), ((int)(((byte)(247)))));
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(198)))), ((int)(((byte)(247)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dg_efuseDetails.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dg_efuseDetails.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dg_efuseDetails.DefaultCellStyle = dataGridViewCellStyle5;
            this.dg_efuseDetails.Enabled = false;
            this.dg_efuseDetails.EnableHeadersVisualStyles = false;
            this.dg_efuseDetails.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dg_efuseDetails.GridColor = System.Drawing.Color.Silver;
            this.dg_efuseDetails.HighLightPercentage = 1F;
            this.dg_efuseDetails.Location = new System.Drawing.Point(6, 10);
            this.dg_efuseDetails.Margin = new System.Windows.Forms.Padding(0);
            this.dg_efuseDetails.MultiSelect = false;
            this.dg_efuseDetails.Name = "dg_efuseDetails";
            this.dg_efuseDetails.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dg_efuseDetails.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dg_efuseDetails.RowHeadersVisible = false;
            this.dg_efuseDetails.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.dg_efuseDetails.RowsDefaultCellStyle = dataGridViewCellStyle7;
            this.dg_efuseDetails.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dg_efuseDetails.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dg_efuseDetails.Size = new System.Drawing.Size(425, 154);
            this.dg_efuseDetails.TabIndex = 130;
            this.dg_efuseDetails.UseCustomBackColor = true;
            this.dg_efuseDetails.UseCustomForeColor = true;
            this.dg_efuseDetails.UseStyleColors = true;
            // 
            // btn_Refresh
            // 
            this.btn_Refresh.FontSize = MetroFramework.MetroButtonSize.Medium;
            this.btn_Refresh.Location = new System.Drawing.Point(517, 81);
            this.btn_Refresh.Name = "btn_Refresh";
            this.btn_Refresh.Size = new System.Drawing.Size(102, 38);
            this.btn_Refresh.TabIndex = 148;
            this.btn_Refresh.Text = "Restore";
            this.btn_Refresh.UseCustomBackColor = true;
            this.btn_Refresh.UseCustomForeColor = true;
            this.btn_Refresh.UseSelectable = true;
            this.btn_Refresh.Visible = false;
            this.btn_Refresh.Click += new System.EventHandler(this.btn_Refresh_Click);
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.label43.Location = new System.Drawing.Point(478, 243);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(129, 19);
            this.label43.TabIndex = 193;
            this.label43.Text = "Dropped Samples";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.label42.Location = new System.Drawing.Point(492, 223);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(109, 19);
            this.label42.TabIndex = 192;
            this.label42.Text = "Measured ODR";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.label14.Location = new System.Drawing.Point(490, 203);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(113, 19);
            this.label14.TabIndex = 191;
            this.label14.Text = "Calculated ODR";
            // 
            // lblDroppedSamp
            // 
            this.lblDroppedSamp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDroppedSamp.AutoSize = true;
            this.lblDroppedSamp.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.lblDroppedSamp.ForeColor = System.Drawing.Color.Red;
            this.lblDroppedSamp.Location = new System.Drawing.Point(618, 243);
            this.lblDroppedSamp.Name = "lblDroppedSamp";
            this.lblDroppedSamp.Size = new System.Drawing.Size(17, 19);
            this.lblDroppedSamp.TabIndex = 190;
            this.lblDroppedSamp.Text = "0";
            this.lblDroppedSamp.UseCustomBackColor = true;
            this.lblDroppedSamp.UseCustomForeColor = true;
            // 
            // lblMeasODR
            // 
            this.lblMeasODR.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMeasODR.AutoSize = true;
            this.lblMeasODR.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.lblMeasODR.Location = new System.Drawing.Point(618, 223);
            this.lblMeasODR.Name = "lblMeasODR";
            this.lblMeasODR.Size = new System.Drawing.Size(17, 19);
            this.lblMeasODR.TabIndex = 189;
            this.lblMeasODR.Text = "0";
            this.lblMeasODR.UseCustomBackColor = true;
            this.lblMeasODR.UseCustomForeColor = true;
            // 
            // lblCalcODR
            // 
            this.lblCalcODR.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCalcODR.AutoSize = true;
            this.lblCalcODR.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.lblCalcODR.Location = new System.Drawing.Point(618, 204);
            this.lblCalcODR.Name = "lblCalcODR";
            this.lblCalcODR.Size = new System.Drawing.Size(17, 19);
            this.lblCalcODR.TabIndex = 188;
            this.lblCalcODR.Text = "0";
            this.lblCalcODR.UseCustomBackColor = true;
            this.lblCalcODR.UseCustomForeColor = true;
            // 
            // label44
            // 
            this.label44.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.label44.Location = new System.Drawing.Point(674, 223);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(30, 19);
            this.label44.TabIndex = 187;
            this.label44.Text = "Hz";
            // 
            // label41
            // 
            this.label41.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.label41.Location = new System.Drawing.Point(674, 204);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(30, 19);
            this.label41.TabIndex = 186;
            this.label41.Text = "Hz";
            // 
            // timer1
            // 
            this.timer1.Interval = 2000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // HighLevel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = MetroFramework.Forms.MetroFormBorderStyle.FixedSingle;
            this.ClientSize = new System.Drawing.Size(465, 627);
            this.Controls.Add(this.tbl_HighLevelControls);
            this.Controls.Add(this.btn_Refresh);
            this.Controls.Add(this.label43);
            this.Controls.Add(this.label42);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label41);
            this.Controls.Add(this.lblDroppedSamp);
            this.Controls.Add(this.label44);
            this.Controls.Add(this.lblMeasODR);
            this.Controls.Add(this.lblCalcODR);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HighLevel";
            this.Resizable = false;
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.None;
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "ADPD Config";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HighLevel_FormClosing);
            this.Load += new System.EventHandler(this.HighLevel_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HighLevel_KeyDown);
            this.tbl_HighLevelControls.ResumeLayout(false);
            this.gb_highlevel.ResumeLayout(false);
            this.gb_highlevel.PerformLayout();
            this.toolStrip_controls.ResumeLayout(false);
            this.toolStrip_controls.PerformLayout();
            this.tab_Config.ResumeLayout(false);
            this.tbp_HighlevelConfig.ResumeLayout(false);
            this.tbl_sampfreq.ResumeLayout(false);
            this.tbl_sampfreq.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_sampfrequency)).EndInit();
            this.mtbSlotControl.ResumeLayout(false);
            this.tbp_slot_A.ResumeLayout(false);
            this.pl_SlotA.ResumeLayout(false);
            this.pl_SlotA.PerformLayout();
            this.gb_TimingControlA.ResumeLayout(false);
            this.tbl_TimingControlA.ResumeLayout(false);
            this.tbl_TimingControlA.PerformLayout();
            this.pl_LblLEDPulseWidth.ResumeLayout(false);
            this.pl_LblLEDPulseWidth.PerformLayout();
            this.pl_LEDPulseWidthA.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.num_float1timeA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_floatwidthA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_float2timeA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AFEfineOffsetA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_pulseOffsetA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_pulsewidthA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AFEwidthA)).EndInit();
            this.gb_TIAGainA.ResumeLayout(false);
            this.gb_TIAGainA.PerformLayout();
            this.gb_SlotFormatA.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.num_pulseA)).EndInit();
            this.gb_ledA_control.ResumeLayout(false);
            this.tbl_LEDControlsA.ResumeLayout(false);
            this.tbl_FinalILEDA.ResumeLayout(false);
            this.tbl_FinalILEDA.PerformLayout();
            this.tbl_TraceBarA.ResumeLayout(false);
            this.tbl_LEDControlA.ResumeLayout(false);
            this.tbl_LEDControlA.PerformLayout();
            this.tbp_slot_B.ResumeLayout(false);
            this.pl_SlotB.ResumeLayout(false);
            this.pl_SlotB.PerformLayout();
            this.gb_SlotFormatB.ResumeLayout(false);
            this.gb_TIAGainB.ResumeLayout(false);
            this.gb_TIAGainB.PerformLayout();
            this.gb_TimingControlB.ResumeLayout(false);
            this.tbl_TimingControlB.ResumeLayout(false);
            this.tbl_TimingControlB.PerformLayout();
            this.pl_LblLEDPulseWidthB.ResumeLayout(false);
            this.pl_LblLEDPulseWidthB.PerformLayout();
            this.pl_LEDPulseWidthB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.num_float1timeB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_floatwidthB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_float2timeB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AFEfineOffsetB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_pulseOffsetB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_pulsewidthB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AFEwidthB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_pulseB)).EndInit();
            this.gb_ledB_control.ResumeLayout(false);
            this.tbl_LEDControlsB.ResumeLayout(false);
            this.tbl_FinalILEDB.ResumeLayout(false);
            this.tbl_FinalILEDB.PerformLayout();
            this.tbl_TraceBarB.ResumeLayout(false);
            this.tbl_LEDControlB.ResumeLayout(false);
            this.tbl_LEDControlB.PerformLayout();
            this.tbp_RegisterConfig.ResumeLayout(false);
            this.tbl_RegisterConfig.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgRegisters)).EndInit();
            this.gb_SingleRegisterControl.ResumeLayout(false);
            this.gb_SingleRegisterControl.PerformLayout();
            this.tbp_efuseDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dg_efuseDetails)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
