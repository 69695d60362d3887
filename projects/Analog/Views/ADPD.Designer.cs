using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Reflection.Emit;
using System.Windows.Forms;
using MetroFramework.Forms;
using ZedGraph;
using Microsoft.Win32;
using MetroFramework;

namespace Analog.Views
{
    partial class ADPD
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cb_Sum_B = new MetroFramework.Controls.MetroCheckBox();
            this.cb_Sum_A = new MetroFramework.Controls.MetroCheckBox();
            this.cb_ch4_B = new MetroFramework.Controls.MetroCheckBox();
            this.cb_ch4_A = new MetroFramework.Controls.MetroCheckBox();
            this.cb_ch3_B = new MetroFramework.Controls.MetroCheckBox();
            this.cb_ch3_A = new MetroFramework.Controls.MetroCheckBox();
            this.cb_ch2_B = new MetroFramework.Controls.MetroCheckBox();
            this.cb_ch2_A = new MetroFramework.Controls.MetroCheckBox();
            this.cb_ch1_B = new MetroFramework.Controls.MetroCheckBox();
            this.cb_ch1_A = new MetroFramework.Controls.MetroCheckBox();
            this.cb_enableSlotB = new MetroFramework.Controls.MetroCheckBox();
            this.cb_enableSlotA = new MetroFramework.Controls.MetroCheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lbl_modeB = new MetroFramework.Controls.MetroLabel();
            this.lbl_modeA = new MetroFramework.Controls.MetroLabel();
            this.label3 = new MetroFramework.Controls.MetroLabel();
            this.label2 = new MetroFramework.Controls.MetroLabel();
            this.cmb_SlotModeB = new MetroFramework.Controls.MetroComboBox();
            this.cmb_SlotModeA = new MetroFramework.Controls.MetroComboBox();
            this.btn_setslotmode = new MetroFramework.Controls.MetroButton();
            this.cmbOverlapOpr = new MetroFramework.Controls.MetroComboBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lbl_SampleCount = new MetroFramework.Controls.MetroLabel();
            this.cmb_thickness = new MetroFramework.Controls.MetroComboBox();
            this.cb_AdpdLogging = new MetroFramework.Controls.MetroCheckBox();
            this.lbl_Thickness = new MetroFramework.Controls.MetroLabel();
            this.cb_NullOffset = new MetroFramework.Controls.MetroCheckBox();
            this.cb_ADPD_UDPTransfer = new MetroFramework.Controls.MetroCheckBox();
            this.cb_DC_Control = new MetroFramework.Controls.MetroCheckBox();
            this.btn_switchview = new MetroFramework.Controls.MetroButton();
            this.cmb_slotmode = new System.Windows.Forms.ComboBox();
            this.num_samplecount = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.cmb_sensorselect = new System.Windows.Forms.ComboBox();
            this.tlp_graph_slot = new System.Windows.Forms.TableLayoutPanel();
            this.zedGraph_double_slot = new ZedGraph.ZedGraphControl();
            this.zedGraph_ADPD = new ZedGraph.ZedGraphControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.gb_fftsamples = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel12 = new System.Windows.Forms.TableLayoutPanel();
            this.num_FFTSamples = new System.Windows.Forms.NumericUpDown();
            this.label46 = new MetroFramework.Controls.MetroLabel();
            this.gb_HPF = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel17 = new System.Windows.Forms.TableLayoutPanel();
            this.LowerCutOffFreq = new MetroFramework.Controls.MetroLabel();
            this.tb_LowerCutOffFreq = new MetroFramework.Controls.MetroTextBox();
            this.cb_HPF = new MetroFramework.Controls.MetroCheckBox();
            this.tb_HigherCutOffFreq = new MetroFramework.Controls.MetroTextBox();
            this.btn_apply = new MetroFramework.Controls.MetroButton();
            this.UpperCutOffFreq = new MetroFramework.Controls.MetroLabel();
            this.Scale = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel16 = new System.Windows.Forms.TableLayoutPanel();
            this.cmb_ScaleType = new MetroFramework.Controls.MetroComboBox();
            this.cmb_AxisType = new MetroFramework.Controls.MetroComboBox();
            this.tableLayoutPanel19 = new System.Windows.Forms.TableLayoutPanel();
            this.gb_frslotA = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel20 = new System.Windows.Forms.TableLayoutPanel();
            this.cb_frslotA_Sum = new MetroFramework.Controls.MetroCheckBox();
            this.cb_fr4slotA = new MetroFramework.Controls.MetroCheckBox();
            this.cb_fr3slotA = new MetroFramework.Controls.MetroCheckBox();
            this.cb_fr2slotA = new MetroFramework.Controls.MetroCheckBox();
            this.cb_fr1slotA = new MetroFramework.Controls.MetroCheckBox();
            this.gb_frslotB = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel21 = new System.Windows.Forms.TableLayoutPanel();
            this.cb_frslotB_Sum = new MetroFramework.Controls.MetroCheckBox();
            this.cb_fr4slotB = new MetroFramework.Controls.MetroCheckBox();
            this.cb_fr3slotB = new MetroFramework.Controls.MetroCheckBox();
            this.cb_fr2slotB = new MetroFramework.Controls.MetroCheckBox();
            this.cb_fr1slotB = new MetroFramework.Controls.MetroCheckBox();
            this.tlp_fft = new System.Windows.Forms.TableLayoutPanel();
            this.zedGraphControl_FFT_SlotA = new ZedGraph.ZedGraphControl();
            this.zedGraphControl_FFT_SlotB = new ZedGraph.ZedGraphControl();
            this.panel1 = new MetroFramework.Controls.MetroPanel();
            this.tabXYIGraphControl = new MetroFramework.Controls.MetroTabControl();
            this.tabPage1 = new MetroFramework.Controls.MetroTabPage();
            this.tabPage2 = new MetroFramework.Controls.MetroTabPage();
            this.tableLayoutPanel3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_samplecount)).BeginInit();
            this.tlp_graph_slot.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.gb_fftsamples.SuspendLayout();
            this.tableLayoutPanel12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_FFTSamples)).BeginInit();
            this.gb_HPF.SuspendLayout();
            this.tableLayoutPanel17.SuspendLayout();
            this.Scale.SuspendLayout();
            this.tableLayoutPanel16.SuspendLayout();
            this.tableLayoutPanel19.SuspendLayout();
            this.gb_frslotA.SuspendLayout();
            this.tableLayoutPanel20.SuspendLayout();
            this.gb_frslotB.SuspendLayout();
            this.tableLayoutPanel21.SuspendLayout();
            this.tlp_fft.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabXYIGraphControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // zedGraph_ADPD
            // 
            this.zedGraph_ADPD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraph_ADPD.Location = new System.Drawing.Point(4, 4);
            this.zedGraph_ADPD.Margin = new System.Windows.Forms.Padding(4);
            this.zedGraph_ADPD.Name = "zedGraph_ADPD";
            this.zedGraph_ADPD.ScrollGrace = 0D;
            this.zedGraph_ADPD.ScrollMaxX = 0D;
            this.zedGraph_ADPD.ScrollMaxY = 0D;
            this.zedGraph_ADPD.ScrollMaxY2 = 0D;
            this.zedGraph_ADPD.ScrollMinX = 0D;
            this.zedGraph_ADPD.ScrollMinY = 0D;
            this.zedGraph_ADPD.ScrollMinY2 = 0D;
            this.zedGraph_ADPD.Size = new System.Drawing.Size(444, 243);
            this.zedGraph_ADPD.TabIndex = 0;
            this.zedGraph_ADPD.ContextMenuExportToClipboard += new ZedGraph.ZedGraphControl.ContextMenuClipBoardEventHandler(this.zedGraph_ADPD_ContextMenuExportToClipboard);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.groupBox1, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.panel2, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.tlp_graph_slot, 0, 1);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 3;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.79621F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 59.95086F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 27.27273F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(908, 429);
            this.tableLayoutPanel3.TabIndex = 2;
            // 
            // groupBox1
            // 
            this.groupBox1.AutoSize = true;
            this.groupBox1.Controls.Add(this.cb_Sum_B);
            this.groupBox1.Controls.Add(this.cb_Sum_A);
            this.groupBox1.Controls.Add(this.cb_ch4_B);
            this.groupBox1.Controls.Add(this.cb_ch4_A);
            this.groupBox1.Controls.Add(this.cb_ch3_B);
            this.groupBox1.Controls.Add(this.cb_ch3_A);
            this.groupBox1.Controls.Add(this.cb_ch2_B);
            this.groupBox1.Controls.Add(this.cb_ch2_A);
            this.groupBox1.Controls.Add(this.cb_ch1_B);
            this.groupBox1.Controls.Add(this.cb_ch1_A);
            this.groupBox1.Controls.Add(this.cb_enableSlotB);
            this.groupBox1.Controls.Add(this.cb_enableSlotA);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(3, 314);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(902, 112);
            this.groupBox1.TabIndex = 20;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Channels";
            // 
            // cb_Sum_B
            // 
            this.cb_Sum_B.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cb_Sum_B.AutoSize = true;
            this.cb_Sum_B.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cb_Sum_B.ForeColor = System.Drawing.Color.Brown;
            this.cb_Sum_B.Location = new System.Drawing.Point(355, 70);
            this.cb_Sum_B.Name = "cb_Sum_B";
            this.cb_Sum_B.Size = new System.Drawing.Size(55, 19);
            this.cb_Sum_B.TabIndex = 60;
            this.cb_Sum_B.Text = "SUM";
            this.cb_Sum_B.UseCustomBackColor = true;
            this.cb_Sum_B.UseCustomForeColor = true;
            this.cb_Sum_B.UseSelectable = true;
            this.cb_Sum_B.CheckedChanged += new System.EventHandler(this.cb_Sum_B_CheckedChanged);
            // 
            // cb_Sum_A
            // 
            this.cb_Sum_A.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cb_Sum_A.AutoSize = true;
            this.cb_Sum_A.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cb_Sum_A.ForeColor = System.Drawing.Color.DarkViolet;
            this.cb_Sum_A.Location = new System.Drawing.Point(355, 35);
            this.cb_Sum_A.Name = "cb_Sum_A";
            this.cb_Sum_A.Size = new System.Drawing.Size(55, 19);
            this.cb_Sum_A.TabIndex = 59;
            this.cb_Sum_A.Text = "SUM";
            this.cb_Sum_A.UseCustomBackColor = true;
            this.cb_Sum_A.UseCustomForeColor = true;
            this.cb_Sum_A.UseSelectable = true;
            this.cb_Sum_A.CheckedChanged += new System.EventHandler(this.cb_Sum_A_CheckedChanged);
            // 
            // cb_ch4_B
            // 
            this.cb_ch4_B.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cb_ch4_B.AutoSize = true;
            this.cb_ch4_B.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cb_ch4_B.ForeColor = System.Drawing.Color.DeepPink;
            this.cb_ch4_B.Location = new System.Drawing.Point(292, 70);
            this.cb_ch4_B.Name = "cb_ch4_B";
            this.cb_ch4_B.Size = new System.Drawing.Size(52, 19);
            this.cb_ch4_B.TabIndex = 58;
            this.cb_ch4_B.Text = "CH4";
            this.cb_ch4_B.UseCustomBackColor = true;
            this.cb_ch4_B.UseCustomForeColor = true;
            this.cb_ch4_B.UseSelectable = true;
            this.cb_ch4_B.CheckedChanged += new System.EventHandler(this.cb_ch4_B_CheckedChanged);
            // 
            // cb_ch4_A
            // 
            this.cb_ch4_A.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cb_ch4_A.AutoSize = true;
            this.cb_ch4_A.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cb_ch4_A.ForeColor = System.Drawing.Color.Black;
            this.cb_ch4_A.Location = new System.Drawing.Point(292, 35);
            this.cb_ch4_A.Name = "cb_ch4_A";
            this.cb_ch4_A.Size = new System.Drawing.Size(52, 19);
            this.cb_ch4_A.TabIndex = 57;
            this.cb_ch4_A.Text = "CH4";
            this.cb_ch4_A.UseCustomBackColor = true;
            this.cb_ch4_A.UseCustomForeColor = true;
            this.cb_ch4_A.UseSelectable = true;
            this.cb_ch4_A.CheckedChanged += new System.EventHandler(this.cb_ch4_A_CheckedChanged);
            // 
            // cb_ch3_B
            // 
            this.cb_ch3_B.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cb_ch3_B.AutoSize = true;
            this.cb_ch3_B.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cb_ch3_B.ForeColor = System.Drawing.Color.DarkOrange;
            this.cb_ch3_B.Location = new System.Drawing.Point(229, 71);
            this.cb_ch3_B.Name = "cb_ch3_B";
            this.cb_ch3_B.Size = new System.Drawing.Size(52, 19);
            this.cb_ch3_B.TabIndex = 56;
            this.cb_ch3_B.Text = "CH3";
            this.cb_ch3_B.UseCustomBackColor = true;
            this.cb_ch3_B.UseCustomForeColor = true;
            this.cb_ch3_B.UseSelectable = true;
            this.cb_ch3_B.CheckedChanged += new System.EventHandler(this.cb_ch3_B_CheckedChanged);
            // 
            // cb_ch3_A
            // 
            this.cb_ch3_A.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cb_ch3_A.AutoSize = true;
            this.cb_ch3_A.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cb_ch3_A.ForeColor = System.Drawing.Color.Red;
            this.cb_ch3_A.Location = new System.Drawing.Point(229, 35);
            this.cb_ch3_A.Name = "cb_ch3_A";
            this.cb_ch3_A.Size = new System.Drawing.Size(52, 19);
            this.cb_ch3_A.TabIndex = 55;
            this.cb_ch3_A.Text = "CH3";
            this.cb_ch3_A.UseCustomBackColor = true;
            this.cb_ch3_A.UseCustomForeColor = true;
            this.cb_ch3_A.UseSelectable = true;
            this.cb_ch3_A.CheckedChanged += new System.EventHandler(this.cb_ch3_A_CheckedChanged);
            // 
            // cb_ch2_B
            // 
            this.cb_ch2_B.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cb_ch2_B.AutoSize = true;
            this.cb_ch2_B.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cb_ch2_B.ForeColor = System.Drawing.Color.Fuchsia;
            this.cb_ch2_B.Location = new System.Drawing.Point(167, 71);
            this.cb_ch2_B.Name = "cb_ch2_B";
            this.cb_ch2_B.Size = new System.Drawing.Size(52, 19);
            this.cb_ch2_B.TabIndex = 54;
            this.cb_ch2_B.Text = "CH2";
            this.cb_ch2_B.UseCustomBackColor = true;
            this.cb_ch2_B.UseCustomForeColor = true;
            this.cb_ch2_B.UseSelectable = true;
            this.cb_ch2_B.CheckedChanged += new System.EventHandler(this.cb_ch2_B_CheckedChanged);
            // 
            // cb_ch2_A
            // 
            this.cb_ch2_A.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cb_ch2_A.AutoSize = true;
            this.cb_ch2_A.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cb_ch2_A.ForeColor = System.Drawing.Color.Green;
            this.cb_ch2_A.Location = new System.Drawing.Point(167, 35);
            this.cb_ch2_A.Name = "cb_ch2_A";
            this.cb_ch2_A.Size = new System.Drawing.Size(52, 19);
            this.cb_ch2_A.TabIndex = 53;
            this.cb_ch2_A.Text = "CH2";
            this.cb_ch2_A.UseCustomBackColor = true;
            this.cb_ch2_A.UseCustomForeColor = true;
            this.cb_ch2_A.UseSelectable = true;
            this.cb_ch2_A.CheckedChanged += new System.EventHandler(this.cb_ch2_A_CheckedChanged);
            // 
            // cb_ch1_B
            // 
            this.cb_ch1_B.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cb_ch1_B.AutoSize = true;
            this.cb_ch1_B.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cb_ch1_B.ForeColor = System.Drawing.Color.DarkTurquoise;
            this.cb_ch1_B.Location = new System.Drawing.Point(99, 70);
            this.cb_ch1_B.Name = "cb_ch1_B";
            this.cb_ch1_B.Size = new System.Drawing.Size(52, 19);
            this.cb_ch1_B.TabIndex = 52;
            this.cb_ch1_B.Text = "CH1";
            this.cb_ch1_B.UseCustomBackColor = true;
            this.cb_ch1_B.UseCustomForeColor = true;
            this.cb_ch1_B.UseSelectable = true;
            this.cb_ch1_B.CheckedChanged += new System.EventHandler(this.cb_ch1_B_CheckedChanged);
            // 
            // cb_ch1_A
            // 
            this.cb_ch1_A.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cb_ch1_A.AutoSize = true;
            this.cb_ch1_A.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cb_ch1_A.ForeColor = System.Drawing.Color.Blue;
            this.cb_ch1_A.Location = new System.Drawing.Point(99, 35);
            this.cb_ch1_A.Name = "cb_ch1_A";
            this.cb_ch1_A.Size = new System.Drawing.Size(52, 19);
            this.cb_ch1_A.TabIndex = 51;
            this.cb_ch1_A.Text = "CH1";
            this.cb_ch1_A.UseCustomBackColor = true;
            this.cb_ch1_A.UseCustomForeColor = true;
            this.cb_ch1_A.UseSelectable = true;
            this.cb_ch1_A.CheckedChanged += new System.EventHandler(this.cb_ch1_A_CheckedChanged);
            // 
            // cb_enableSlotB
            // 
            this.cb_enableSlotB.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cb_enableSlotB.AutoSize = true;
            this.cb_enableSlotB.Enabled = false;
            this.cb_enableSlotB.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cb_enableSlotB.FontWeight = MetroFramework.MetroCheckBoxWeight.Bold;
            this.cb_enableSlotB.Location = new System.Drawing.Point(16, 70);
            this.cb_enableSlotB.Name = "cb_enableSlotB";
            this.cb_enableSlotB.Size = new System.Drawing.Size(79, 19);
            this.cb_enableSlotB.TabIndex = 50;
            this.cb_enableSlotB.Text = "SLOT B :";
            this.cb_enableSlotB.UseCustomBackColor = true;
            this.cb_enableSlotB.UseCustomForeColor = true;
            this.cb_enableSlotB.UseSelectable = true;
            this.cb_enableSlotB.CheckedChanged += new System.EventHandler(this.cb_enableSlotB_CheckedChanged);
            // 
            // cb_enableSlotA
            // 
            this.cb_enableSlotA.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cb_enableSlotA.AutoSize = true;
            this.cb_enableSlotA.Enabled = false;
            this.cb_enableSlotA.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cb_enableSlotA.FontWeight = MetroFramework.MetroCheckBoxWeight.Bold;
            this.cb_enableSlotA.Location = new System.Drawing.Point(16, 35);
            this.cb_enableSlotA.Name = "cb_enableSlotA";
            this.cb_enableSlotA.Size = new System.Drawing.Size(80, 19);
            this.cb_enableSlotA.TabIndex = 49;
            this.cb_enableSlotA.Text = "SLOT A :";
            this.cb_enableSlotA.UseCustomBackColor = true;
            this.cb_enableSlotA.UseCustomForeColor = true;
            this.cb_enableSlotA.UseSelectable = true;
            this.cb_enableSlotA.CheckedChanged += new System.EventHandler(this.cb_enableSlotA_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.groupBox3.Controls.Add(this.lbl_modeB);
            this.groupBox3.Controls.Add(this.lbl_modeA);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.cmb_SlotModeB);
            this.groupBox3.Controls.Add(this.cmb_SlotModeA);
            this.groupBox3.Controls.Add(this.btn_setslotmode);
            this.groupBox3.Controls.Add(this.cmbOverlapOpr);
            this.groupBox3.Location = new System.Drawing.Point(438, 19);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(461, 82);
            this.groupBox3.TabIndex = 46;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Set SlotMode";
            // 
            // lbl_modeB
            // 
            this.lbl_modeB.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl_modeB.AutoSize = true;
            this.lbl_modeB.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.lbl_modeB.Location = new System.Drawing.Point(6, 50);
            this.lbl_modeB.Name = "lbl_modeB";
            this.lbl_modeB.Size = new System.Drawing.Size(57, 19);
            this.lbl_modeB.TabIndex = 58;
            this.lbl_modeB.Text = "ModeB";
            this.lbl_modeB.UseCustomBackColor = true;
            this.lbl_modeB.UseCustomForeColor = true;
            // 
            // lbl_modeA
            // 
            this.lbl_modeA.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl_modeA.AutoSize = true;
            this.lbl_modeA.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.lbl_modeA.Location = new System.Drawing.Point(6, 20);
            this.lbl_modeA.Name = "lbl_modeA";
            this.lbl_modeA.Size = new System.Drawing.Size(58, 19);
            this.lbl_modeA.TabIndex = 57;
            this.lbl_modeA.Text = "ModeA";
            this.lbl_modeA.UseCustomBackColor = true;
            this.lbl_modeA.UseCustomForeColor = true;
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label3.AutoSize = true;
            this.label3.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.label3.Location = new System.Drawing.Point(80, 49);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 19);
            this.label3.TabIndex = 56;
            this.label3.Text = "Slot B:";
            this.label3.UseCustomBackColor = true;
            this.label3.UseCustomForeColor = true;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label2.AutoSize = true;
            this.label2.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.label2.Location = new System.Drawing.Point(80, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 19);
            this.label2.TabIndex = 55;
            this.label2.Text = "Slot A:";
            this.label2.UseCustomBackColor = true;
            this.label2.UseCustomForeColor = true;
            // 
            // cmb_SlotModeB
            // 
            this.cmb_SlotModeB.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cmb_SlotModeB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_SlotModeB.FormattingEnabled = true;
            this.cmb_SlotModeB.ItemHeight = 23;
            this.cmb_SlotModeB.Items.AddRange(new object[] {
            "ADPDDrv_4CH_16",
            "ADPDDrv_4CH_32",
            "ADPDDrv_SUM_16",
            "ADPDDrv_SUM_32",
            "ADPDDrv_SLOT_OFF"});
            this.cmb_SlotModeB.Location = new System.Drawing.Point(138, 45);
            this.cmb_SlotModeB.Name = "cmb_SlotModeB";
            this.cmb_SlotModeB.Size = new System.Drawing.Size(193, 29);
            this.cmb_SlotModeB.TabIndex = 54;
            this.cmb_SlotModeB.UseCustomBackColor = true;
            this.cmb_SlotModeB.UseCustomForeColor = true;
            this.cmb_SlotModeB.UseSelectable = true;
            this.cmb_SlotModeB.SelectedIndexChanged += new System.EventHandler(this.cmb_SlotModeB_SelectedIndexChanged);
            // 
            // cmb_SlotModeA
            // 
            this.cmb_SlotModeA.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cmb_SlotModeA.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_SlotModeA.FormattingEnabled = true;
            this.cmb_SlotModeA.ItemHeight = 23;
            this.cmb_SlotModeA.Items.AddRange(new object[] {
            "ADPDDrv_4CH_16",
            "ADPDDrv_4CH_32",
            "ADPDDrv_SUM_16",
            "ADPDDrv_SUM_32",
            "ADPDDrv_SLOT_OFF"});
            this.cmb_SlotModeA.Location = new System.Drawing.Point(138, 13);
            this.cmb_SlotModeA.Name = "cmb_SlotModeA";
            this.cmb_SlotModeA.Size = new System.Drawing.Size(193, 29);
            this.cmb_SlotModeA.TabIndex = 53;
            this.cmb_SlotModeA.UseCustomBackColor = true;
            this.cmb_SlotModeA.UseCustomForeColor = true;
            this.cmb_SlotModeA.UseSelectable = true;
            this.cmb_SlotModeA.SelectedIndexChanged += new System.EventHandler(this.cmb_SlotModeA_SelectedIndexChanged);
            // 
            // btn_setslotmode
            // 
            this.btn_setslotmode.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btn_setslotmode.FontSize = MetroFramework.MetroButtonSize.Medium;
            this.btn_setslotmode.Location = new System.Drawing.Point(337, 45);
            this.btn_setslotmode.Name = "btn_setslotmode";
            this.btn_setslotmode.Size = new System.Drawing.Size(120, 30);
            this.btn_setslotmode.TabIndex = 52;
            this.btn_setslotmode.Text = "Apply";
            this.btn_setslotmode.UseCustomBackColor = true;
            this.btn_setslotmode.UseCustomForeColor = true;
            this.btn_setslotmode.UseSelectable = true;
            this.btn_setslotmode.Click += new System.EventHandler(this.btn_setslotmode_Click);
            // 
            // cmbOverlapOpr
            // 
            this.cmbOverlapOpr.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cmbOverlapOpr.FormattingEnabled = true;
            this.cmbOverlapOpr.ItemHeight = 23;
            this.cmbOverlapOpr.Items.AddRange(new object[] {
            "No Overlap",
            "Overlap",
            "Operation"});
            this.cmbOverlapOpr.Location = new System.Drawing.Point(337, 13);
            this.cmbOverlapOpr.Name = "cmbOverlapOpr";
            this.cmbOverlapOpr.Size = new System.Drawing.Size(120, 29);
            this.cmbOverlapOpr.TabIndex = 51;
            this.cmbOverlapOpr.UseCustomBackColor = true;
            this.cmbOverlapOpr.UseCustomForeColor = true;
            this.cmbOverlapOpr.UseSelectable = true;
            this.cmbOverlapOpr.SelectedIndexChanged += new System.EventHandler(this.cmbOverlapOpr_SelectedIndexChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.groupBox2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(902, 48);
            this.panel2.TabIndex = 21;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lbl_SampleCount);
            this.groupBox2.Controls.Add(this.cmb_thickness);
            this.groupBox2.Controls.Add(this.cb_AdpdLogging);
            this.groupBox2.Controls.Add(this.lbl_Thickness);
            this.groupBox2.Controls.Add(this.cb_NullOffset);
            this.groupBox2.Controls.Add(this.cb_ADPD_UDPTransfer);
            this.groupBox2.Controls.Add(this.cb_DC_Control);
            this.groupBox2.Controls.Add(this.btn_switchview);
            this.groupBox2.Controls.Add(this.cmb_slotmode);
            this.groupBox2.Controls.Add(this.num_samplecount);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.cmb_sensorselect);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(902, 48);
            this.groupBox2.TabIndex = 42;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Controls";
            // 
            // lbl_SampleCount
            // 
            this.lbl_SampleCount.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl_SampleCount.AutoSize = true;
            this.lbl_SampleCount.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.lbl_SampleCount.Location = new System.Drawing.Point(353, 18);
            this.lbl_SampleCount.Name = "lbl_SampleCount";
            this.lbl_SampleCount.Size = new System.Drawing.Size(102, 19);
            this.lbl_SampleCount.TabIndex = 63;
            this.lbl_SampleCount.Text = "Sample Count";
            this.lbl_SampleCount.UseCustomBackColor = true;
            this.lbl_SampleCount.UseCustomForeColor = true;
            // 
            // cmb_thickness
            // 
            this.cmb_thickness.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cmb_thickness.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_thickness.FormattingEnabled = true;
            this.cmb_thickness.ItemHeight = 23;
            this.cmb_thickness.Items.AddRange(new object[] {
            "Thin",
            "Medium",
            "Thick"});
            this.cmb_thickness.Location = new System.Drawing.Point(652, 13);
            this.cmb_thickness.Name = "cmb_thickness";
            this.cmb_thickness.Size = new System.Drawing.Size(100, 29);
            this.cmb_thickness.TabIndex = 62;
            this.cmb_thickness.UseSelectable = true;
            this.cmb_thickness.SelectedIndexChanged += new System.EventHandler(this.cmb_thickness_SelectedIndexChanged);
            // 
            // cb_AdpdLogging
            // 
            this.cb_AdpdLogging.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cb_AdpdLogging.AutoSize = true;
            this.cb_AdpdLogging.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cb_AdpdLogging.FontWeight = MetroFramework.MetroCheckBoxWeight.Bold;
            this.cb_AdpdLogging.Location = new System.Drawing.Point(242, 20);
            this.cb_AdpdLogging.Name = "cb_AdpdLogging";
            this.cb_AdpdLogging.Size = new System.Drawing.Size(93, 19);
            this.cb_AdpdLogging.TabIndex = 53;
            this.cb_AdpdLogging.Text = "Log ADPD";
            this.cb_AdpdLogging.UseCustomBackColor = true;
            this.cb_AdpdLogging.UseCustomForeColor = true;
            this.cb_AdpdLogging.UseSelectable = true;
            this.cb_AdpdLogging.CheckedChanged += new System.EventHandler(this.cb_AdpdLogging_CheckedChanged);
            // 
            // lbl_Thickness
            // 
            this.lbl_Thickness.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl_Thickness.AutoSize = true;
            this.lbl_Thickness.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.lbl_Thickness.Location = new System.Drawing.Point(562, 18);
            this.lbl_Thickness.Name = "lbl_Thickness";
            this.lbl_Thickness.Size = new System.Drawing.Size(80, 19);
            this.lbl_Thickness.TabIndex = 61;
            this.lbl_Thickness.Text = "Line Width";
            this.lbl_Thickness.UseCustomBackColor = true;
            this.lbl_Thickness.UseCustomForeColor = true;
            // 
            // cb_NullOffset
            // 
            this.cb_NullOffset.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cb_NullOffset.AutoSize = true;
            this.cb_NullOffset.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cb_NullOffset.FontWeight = MetroFramework.MetroCheckBoxWeight.Bold;
            this.cb_NullOffset.Location = new System.Drawing.Point(125, 20);
            this.cb_NullOffset.Name = "cb_NullOffset";
            this.cb_NullOffset.Size = new System.Drawing.Size(96, 19);
            this.cb_NullOffset.TabIndex = 52;
            this.cb_NullOffset.Text = "Null Offset";
            this.cb_NullOffset.UseCustomBackColor = true;
            this.cb_NullOffset.UseCustomForeColor = true;
            this.cb_NullOffset.UseSelectable = true;
            // 
            // cb_ADPD_UDPTransfer
            // 
            this.cb_ADPD_UDPTransfer.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cb_ADPD_UDPTransfer.AutoSize = true;
            this.cb_ADPD_UDPTransfer.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cb_ADPD_UDPTransfer.FontWeight = MetroFramework.MetroCheckBoxWeight.Bold;
            this.cb_ADPD_UDPTransfer.Location = new System.Drawing.Point(8, 20);
            this.cb_ADPD_UDPTransfer.Name = "cb_ADPD_UDPTransfer";
            this.cb_ADPD_UDPTransfer.Size = new System.Drawing.Size(112, 19);
            this.cb_ADPD_UDPTransfer.TabIndex = 51;
            this.cb_ADPD_UDPTransfer.Text = "UDP Transfer";
            this.cb_ADPD_UDPTransfer.ThreeState = true;
            this.cb_ADPD_UDPTransfer.UseCustomBackColor = true;
            this.cb_ADPD_UDPTransfer.UseCustomForeColor = true;
            this.cb_ADPD_UDPTransfer.UseSelectable = true;
            this.cb_ADPD_UDPTransfer.CheckedChanged += new System.EventHandler(this.cb_ADPD_UDPTransfer_CheckedChanged);
            // 
            // cb_DC_Control
            // 
            this.cb_DC_Control.AutoSize = true;
            this.cb_DC_Control.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cb_DC_Control.FontWeight = MetroFramework.MetroCheckBoxWeight.Bold;
            this.cb_DC_Control.Location = new System.Drawing.Point(25, 22);
            this.cb_DC_Control.Name = "cb_DC_Control";
            this.cb_DC_Control.Size = new System.Drawing.Size(98, 19);
            this.cb_DC_Control.TabIndex = 50;
            this.cb_DC_Control.Text = "DC Control";
            this.cb_DC_Control.UseCustomBackColor = true;
            this.cb_DC_Control.UseCustomForeColor = true;
            this.cb_DC_Control.UseSelectable = true;
            this.cb_DC_Control.CheckedChanged += new System.EventHandler(this.cb_DC_Control_CheckedChanged);
            // 
            // btn_switchview
            // 
            this.btn_switchview.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btn_switchview.FontSize = MetroFramework.MetroButtonSize.Medium;
            this.btn_switchview.Location = new System.Drawing.Point(775, 15);
            this.btn_switchview.Name = "btn_switchview";
            this.btn_switchview.Size = new System.Drawing.Size(114, 26);
            this.btn_switchview.TabIndex = 49;
            this.btn_switchview.Text = "ADPD Config";
            this.btn_switchview.UseCustomBackColor = true;
            this.btn_switchview.UseCustomForeColor = true;
            this.btn_switchview.UseSelectable = true;
            this.btn_switchview.Click += new System.EventHandler(this.btn_switchview_Click);
            // 
            // cmb_slotmode
            // 
            this.cmb_slotmode.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cmb_slotmode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_slotmode.FormattingEnabled = true;
            this.cmb_slotmode.Items.AddRange(new object[] {
            "SLOTA 4CH 16bit",
            "SLOTB 4CH 16bit",
            "SLOTAB 4CH 16bit",
            "SLOTA SUM 16bit",
            "SLOTB SUM 16bit",
            "SLOTAB SUM 16bit",
            "SLOTA SUM 32bit",
            "SLOTB SUM 32bit",
            "SLOTAB SUM 32bit"});
            this.cmb_slotmode.Location = new System.Drawing.Point(-462, 2);
            this.cmb_slotmode.Name = "cmb_slotmode";
            this.cmb_slotmode.Size = new System.Drawing.Size(130, 24);
            this.cmb_slotmode.TabIndex = 43;
            this.cmb_slotmode.Visible = false;
            // 
            // num_samplecount
            // 
            this.num_samplecount.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.num_samplecount.AutoSize = true;
            this.num_samplecount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.num_samplecount.Location = new System.Drawing.Point(461, 19);
            this.num_samplecount.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.num_samplecount.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.num_samplecount.Name = "num_samplecount";
            this.num_samplecount.Size = new System.Drawing.Size(85, 20);
            this.num_samplecount.TabIndex = 39;
            this.num_samplecount.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.num_samplecount.ValueChanged += new System.EventHandler(this.num_samplecount_ValueChanged);
            this.num_samplecount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.num_samplecount_KeyPress);
            this.num_samplecount.Validating += new System.ComponentModel.CancelEventHandler(this.num_samplecount_Validating);
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(-669, 21);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(124, 15);
            this.label4.TabIndex = 25;
            this.label4.Text = "Sensor Config Select:";
            this.label4.Visible = false;
            // 
            // cmb_sensorselect
            // 
            this.cmb_sensorselect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmb_sensorselect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_sensorselect.FormattingEnabled = true;
            this.cmb_sensorselect.Items.AddRange(new object[] {
            "105",
            "103",
            "Browse Files"});
            this.cmb_sensorselect.Location = new System.Drawing.Point(-539, 21);
            this.cmb_sensorselect.Name = "cmb_sensorselect";
            this.cmb_sensorselect.Size = new System.Drawing.Size(71, 24);
            this.cmb_sensorselect.TabIndex = 26;
            this.cmb_sensorselect.Visible = false;
            // 
            // tlp_graph_slot
            // 
            this.tlp_graph_slot.ColumnCount = 2;
            this.tlp_graph_slot.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.12953F));
            this.tlp_graph_slot.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.87047F));
            this.tlp_graph_slot.Controls.Add(this.zedGraph_double_slot, 1, 0);
            this.tlp_graph_slot.Controls.Add(this.zedGraph_ADPD, 0, 0);
            this.tlp_graph_slot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_graph_slot.Location = new System.Drawing.Point(3, 57);
            this.tlp_graph_slot.Name = "tlp_graph_slot";
            this.tlp_graph_slot.RowCount = 1;
            this.tlp_graph_slot.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_graph_slot.Size = new System.Drawing.Size(902, 251);
            this.tlp_graph_slot.TabIndex = 22;
            // 
            // zedGraph_double_slot
            // 
            this.zedGraph_double_slot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraph_double_slot.Location = new System.Drawing.Point(456, 4);
            this.zedGraph_double_slot.Margin = new System.Windows.Forms.Padding(4);
            this.zedGraph_double_slot.Name = "zedGraph_double_slot";
            this.zedGraph_double_slot.ScrollGrace = 0D;
            this.zedGraph_double_slot.ScrollMaxX = 0D;
            this.zedGraph_double_slot.ScrollMaxY = 0D;
            this.zedGraph_double_slot.ScrollMaxY2 = 0D;
            this.zedGraph_double_slot.ScrollMinX = 0D;
            this.zedGraph_double_slot.ScrollMinY = 0D;
            this.zedGraph_double_slot.ScrollMinY2 = 0D;
            this.zedGraph_double_slot.Size = new System.Drawing.Size(442, 243);
            this.zedGraph_double_slot.TabIndex = 1;
            this.zedGraph_double_slot.ContextMenuExportToClipboard += new ZedGraph.ZedGraphControl.ContextMenuClipBoardEventHandler(this.zedGraph_double_slot_ContextMenuExportToClipboard);
            this.zedGraph_double_slot.Load += new System.EventHandler(this.zedGraph_double_slot_Load);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel4, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel19, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.tlp_fft, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 17.46412F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 64.35406F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 18.42105F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(908, 429);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 3;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 27.27273F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 18.18182F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 54.54546F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel4.Controls.Add(this.gb_fftsamples, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.gb_HPF, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this.Scale, 0, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(902, 68);
            this.tableLayoutPanel4.TabIndex = 217;
            // 
            // gb_fftsamples
            // 
            this.gb_fftsamples.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.gb_fftsamples.Controls.Add(this.tableLayoutPanel12);
            this.gb_fftsamples.Location = new System.Drawing.Point(248, 3);
            this.gb_fftsamples.Name = "gb_fftsamples";
            this.gb_fftsamples.Size = new System.Drawing.Size(157, 62);
            this.gb_fftsamples.TabIndex = 237;
            this.gb_fftsamples.TabStop = false;
            // 
            // tableLayoutPanel12
            // 
            this.tableLayoutPanel12.ColumnCount = 2;
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 62.93706F));
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 37.06294F));
            this.tableLayoutPanel12.Controls.Add(this.num_FFTSamples, 1, 0);
            this.tableLayoutPanel12.Controls.Add(this.label46, 0, 0);
            this.tableLayoutPanel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel12.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel12.Name = "tableLayoutPanel12";
            this.tableLayoutPanel12.RowCount = 1;
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel12.Size = new System.Drawing.Size(151, 43);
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
            this.num_FFTSamples.Location = new System.Drawing.Point(98, 11);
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
            this.num_FFTSamples.Size = new System.Drawing.Size(47, 20);
            this.num_FFTSamples.TabIndex = 230;
            this.num_FFTSamples.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.num_FFTSamples.Value = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.num_FFTSamples.ValueChanged += new System.EventHandler(this.num_FFTSamples_ValueChanged);
            this.num_FFTSamples.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.num_FFTSamples_KeyPress);
            this.num_FFTSamples.Validating += new System.ComponentModel.CancelEventHandler(this.num_FFTSamples_Validating);
            // 
            // label46
            // 
            this.label46.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label46.AutoSize = true;
            this.label46.FontSize = MetroFramework.MetroLabelSize.Small;
            this.label46.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.label46.Location = new System.Drawing.Point(16, 14);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(76, 15);
            this.label46.TabIndex = 231;
            this.label46.Text = "FFT Samples:";
            this.label46.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gb_HPF
            // 
            this.gb_HPF.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.gb_HPF.Controls.Add(this.tableLayoutPanel17);
            this.gb_HPF.Location = new System.Drawing.Point(411, 3);
            this.gb_HPF.Name = "gb_HPF";
            this.gb_HPF.Size = new System.Drawing.Size(488, 62);
            this.gb_HPF.TabIndex = 234;
            this.gb_HPF.TabStop = false;
            // 
            // tableLayoutPanel17
            // 
            this.tableLayoutPanel17.ColumnCount = 6;
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15.15957F));
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 32.97872F));
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10.54054F));
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 32.16216F));
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.459459F));
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 133F));
            this.tableLayoutPanel17.Controls.Add(this.LowerCutOffFreq, 1, 0);
            this.tableLayoutPanel17.Controls.Add(this.tb_LowerCutOffFreq, 2, 0);
            this.tableLayoutPanel17.Controls.Add(this.cb_HPF, 0, 0);
            this.tableLayoutPanel17.Controls.Add(this.tb_HigherCutOffFreq, 4, 0);
            this.tableLayoutPanel17.Controls.Add(this.btn_apply, 5, 0);
            this.tableLayoutPanel17.Controls.Add(this.UpperCutOffFreq, 3, 0);
            this.tableLayoutPanel17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel17.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel17.Name = "tableLayoutPanel17";
            this.tableLayoutPanel17.RowCount = 1;
            this.tableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel17.Size = new System.Drawing.Size(482, 43);
            this.tableLayoutPanel17.TabIndex = 0;
            // 
            // LowerCutOffFreq
            // 
            this.LowerCutOffFreq.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.LowerCutOffFreq.AutoSize = true;
            this.LowerCutOffFreq.FontSize = MetroFramework.MetroLabelSize.Small;
            this.LowerCutOffFreq.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.LowerCutOffFreq.Location = new System.Drawing.Point(55, 14);
            this.LowerCutOffFreq.Name = "LowerCutOffFreq";
            this.LowerCutOffFreq.Size = new System.Drawing.Size(105, 15);
            this.LowerCutOffFreq.TabIndex = 238;
            this.LowerCutOffFreq.Text = "Cut-Off Freq1(Hz):";
            this.LowerCutOffFreq.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LowerCutOffFreq.UseCustomBackColor = true;
            this.LowerCutOffFreq.UseCustomForeColor = true;
            // 
            // tb_LowerCutOffFreq
            // 
            this.tb_LowerCutOffFreq.Anchor = System.Windows.Forms.AnchorStyles.Left;
            // 
            // 
            // 
            this.tb_LowerCutOffFreq.CustomButton.Image = null;
            this.tb_LowerCutOffFreq.CustomButton.Location = new System.Drawing.Point(8, 1);
            this.tb_LowerCutOffFreq.CustomButton.Name = "";
            this.tb_LowerCutOffFreq.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.tb_LowerCutOffFreq.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.tb_LowerCutOffFreq.CustomButton.TabIndex = 1;
            this.tb_LowerCutOffFreq.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.tb_LowerCutOffFreq.CustomButton.UseSelectable = true;
            this.tb_LowerCutOffFreq.CustomButton.Visible = false;
            this.tb_LowerCutOffFreq.Lines = new string[] {
        "0.6"};
            this.tb_LowerCutOffFreq.Location = new System.Drawing.Point(166, 10);
            this.tb_LowerCutOffFreq.MaxLength = 4;
            this.tb_LowerCutOffFreq.Name = "tb_LowerCutOffFreq";
            this.tb_LowerCutOffFreq.PasswordChar = '\0';
            this.tb_LowerCutOffFreq.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_LowerCutOffFreq.SelectedText = "";
            this.tb_LowerCutOffFreq.SelectionLength = 0;
            this.tb_LowerCutOffFreq.SelectionStart = 0;
            this.tb_LowerCutOffFreq.ShortcutsEnabled = false;
            this.tb_LowerCutOffFreq.Size = new System.Drawing.Size(30, 23);
            this.tb_LowerCutOffFreq.TabIndex = 236;
            this.tb_LowerCutOffFreq.Text = "0.6";
            this.tb_LowerCutOffFreq.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_LowerCutOffFreq.UseCustomBackColor = true;
            this.tb_LowerCutOffFreq.UseCustomForeColor = true;
            this.tb_LowerCutOffFreq.UseSelectable = true;
            this.tb_LowerCutOffFreq.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.tb_LowerCutOffFreq.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.tb_LowerCutOffFreq.TextChanged += new System.EventHandler(this.tb_LowerCutOffFreq_TextChanged);
            this.tb_LowerCutOffFreq.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_LowerCutOffFreq_KeyPress);
            this.tb_LowerCutOffFreq.Validating += new System.ComponentModel.CancelEventHandler(this.tb_LowerCutOffFreq_Validating);
            // 
            // cb_HPF
            // 
            this.cb_HPF.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cb_HPF.AutoSize = true;
            this.cb_HPF.Location = new System.Drawing.Point(4, 14);
            this.cb_HPF.Name = "cb_HPF";
            this.cb_HPF.Size = new System.Drawing.Size(43, 15);
            this.cb_HPF.TabIndex = 239;
            this.cb_HPF.Text = "BPF";
            this.cb_HPF.UseCustomBackColor = true;
            this.cb_HPF.UseCustomForeColor = true;
            this.cb_HPF.UseSelectable = true;
            // 
            // tb_HigherCutOffFreq
            // 
            this.tb_HigherCutOffFreq.Anchor = System.Windows.Forms.AnchorStyles.Left;
            // 
            // 
            // 
            this.tb_HigherCutOffFreq.CustomButton.Image = null;
            this.tb_HigherCutOffFreq.CustomButton.Location = new System.Drawing.Point(8, 1);
            this.tb_HigherCutOffFreq.CustomButton.Name = "";
            this.tb_HigherCutOffFreq.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.tb_HigherCutOffFreq.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.tb_HigherCutOffFreq.CustomButton.TabIndex = 1;
            this.tb_HigherCutOffFreq.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.tb_HigherCutOffFreq.CustomButton.UseSelectable = true;
            this.tb_HigherCutOffFreq.CustomButton.Visible = false;
            this.tb_HigherCutOffFreq.Lines = new string[] {
        "4"};
            this.tb_HigherCutOffFreq.Location = new System.Drawing.Point(320, 10);
            this.tb_HigherCutOffFreq.MaxLength = 4;
            this.tb_HigherCutOffFreq.Name = "tb_HigherCutOffFreq";
            this.tb_HigherCutOffFreq.PasswordChar = '\0';
            this.tb_HigherCutOffFreq.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_HigherCutOffFreq.SelectedText = "";
            this.tb_HigherCutOffFreq.SelectionLength = 0;
            this.tb_HigherCutOffFreq.SelectionStart = 0;
            this.tb_HigherCutOffFreq.ShortcutsEnabled = false;
            this.tb_HigherCutOffFreq.Size = new System.Drawing.Size(30, 23);
            this.tb_HigherCutOffFreq.TabIndex = 235;
            this.tb_HigherCutOffFreq.Text = "4";
            this.tb_HigherCutOffFreq.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_HigherCutOffFreq.UseCustomBackColor = true;
            this.tb_HigherCutOffFreq.UseCustomForeColor = true;
            this.tb_HigherCutOffFreq.UseSelectable = true;
            this.tb_HigherCutOffFreq.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.tb_HigherCutOffFreq.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.tb_HigherCutOffFreq.TextChanged += new System.EventHandler(this.tb_HigherCutOffFreq_TextChanged);
            this.tb_HigherCutOffFreq.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_HigherCutOffFreq_KeyPress);
            this.tb_HigherCutOffFreq.Validating += new System.ComponentModel.CancelEventHandler(this.tb_HigherCutOffFreq_Validating);
            // 
            // btn_apply
            // 
            this.btn_apply.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_apply.AutoSize = true;
            this.btn_apply.FontSize = MetroFramework.MetroButtonSize.Medium;
            this.btn_apply.Location = new System.Drawing.Point(388, 8);
            this.btn_apply.Name = "btn_apply";
            this.btn_apply.Size = new System.Drawing.Size(59, 26);
            this.btn_apply.TabIndex = 240;
            this.btn_apply.Text = "Apply";
            this.btn_apply.UseCustomBackColor = true;
            this.btn_apply.UseCustomForeColor = true;
            this.btn_apply.UseSelectable = true;
            this.btn_apply.Click += new System.EventHandler(this.btn_apply_Click);
            // 
            // UpperCutOffFreq
            // 
            this.UpperCutOffFreq.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.UpperCutOffFreq.AutoSize = true;
            this.UpperCutOffFreq.FontSize = MetroFramework.MetroLabelSize.Small;
            this.UpperCutOffFreq.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.UpperCutOffFreq.Location = new System.Drawing.Point(209, 14);
            this.UpperCutOffFreq.Name = "UpperCutOffFreq";
            this.UpperCutOffFreq.Size = new System.Drawing.Size(105, 15);
            this.UpperCutOffFreq.TabIndex = 237;
            this.UpperCutOffFreq.Text = "Cut-Off Freq2(Hz):";
            this.UpperCutOffFreq.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.UpperCutOffFreq.UseCustomBackColor = true;
            this.UpperCutOffFreq.UseCustomForeColor = true;
            // 
            // Scale
            // 
            this.Scale.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.Scale.Controls.Add(this.tableLayoutPanel16);
            this.Scale.Location = new System.Drawing.Point(3, 3);
            this.Scale.Name = "Scale";
            this.Scale.Size = new System.Drawing.Size(239, 62);
            this.Scale.TabIndex = 236;
            this.Scale.TabStop = false;
            this.Scale.Text = "Scale";
            // 
            // tableLayoutPanel16
            // 
            this.tableLayoutPanel16.ColumnCount = 2;
            this.tableLayoutPanel16.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 44.34389F));
            this.tableLayoutPanel16.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55.65611F));
            this.tableLayoutPanel16.Controls.Add(this.cmb_ScaleType, 1, 0);
            this.tableLayoutPanel16.Controls.Add(this.cmb_AxisType, 0, 0);
            this.tableLayoutPanel16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel16.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel16.Name = "tableLayoutPanel16";
            this.tableLayoutPanel16.RowCount = 1;
            this.tableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 43F));
            this.tableLayoutPanel16.Size = new System.Drawing.Size(233, 43);
            this.tableLayoutPanel16.TabIndex = 0;
            // 
            // cmb_ScaleType
            // 
            this.cmb_ScaleType.FormattingEnabled = true;
            this.cmb_ScaleType.ItemHeight = 23;
            this.cmb_ScaleType.Items.AddRange(new object[] {
            "Logarithmic",
            "Linear"});
            this.cmb_ScaleType.Location = new System.Drawing.Point(106, 3);
            this.cmb_ScaleType.Name = "cmb_ScaleType";
            this.cmb_ScaleType.Size = new System.Drawing.Size(124, 29);
            this.cmb_ScaleType.TabIndex = 236;
            this.cmb_ScaleType.UseCustomBackColor = true;
            this.cmb_ScaleType.UseCustomForeColor = true;
            this.cmb_ScaleType.UseSelectable = true;
            this.cmb_ScaleType.SelectedIndexChanged += new System.EventHandler(this.cmb_ScaleType_SelectedIndexChanged);
            // 
            // cmb_AxisType
            // 
            this.cmb_AxisType.FormattingEnabled = true;
            this.cmb_AxisType.ItemHeight = 23;
            this.cmb_AxisType.Items.AddRange(new object[] {
            "X Axis",
            "Y Axis"});
            this.cmb_AxisType.Location = new System.Drawing.Point(3, 3);
            this.cmb_AxisType.Name = "cmb_AxisType";
            this.cmb_AxisType.Size = new System.Drawing.Size(97, 29);
            this.cmb_AxisType.TabIndex = 237;
            this.cmb_AxisType.UseCustomBackColor = true;
            this.cmb_AxisType.UseCustomForeColor = true;
            this.cmb_AxisType.UseSelectable = true;
            this.cmb_AxisType.SelectedIndexChanged += new System.EventHandler(this.cmb_AxisType_SelectedIndexChanged);
            // 
            // tableLayoutPanel19
            // 
            this.tableLayoutPanel19.ColumnCount = 2;
            this.tableLayoutPanel19.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel19.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel19.Controls.Add(this.gb_frslotA, 0, 0);
            this.tableLayoutPanel19.Controls.Add(this.gb_frslotB, 1, 0);
            this.tableLayoutPanel19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel19.Location = new System.Drawing.Point(3, 352);
            this.tableLayoutPanel19.Name = "tableLayoutPanel19";
            this.tableLayoutPanel19.RowCount = 1;
            this.tableLayoutPanel19.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel19.Size = new System.Drawing.Size(902, 74);
            this.tableLayoutPanel19.TabIndex = 216;
            // 
            // gb_frslotA
            // 
            this.gb_frslotA.Controls.Add(this.tableLayoutPanel20);
            this.gb_frslotA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_frslotA.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gb_frslotA.Location = new System.Drawing.Point(3, 3);
            this.gb_frslotA.Name = "gb_frslotA";
            this.gb_frslotA.Size = new System.Drawing.Size(445, 68);
            this.gb_frslotA.TabIndex = 0;
            this.gb_frslotA.TabStop = false;
            this.gb_frslotA.Text = "Slot A Channels";
            // 
            // tableLayoutPanel20
            // 
            this.tableLayoutPanel20.ColumnCount = 5;
            this.tableLayoutPanel20.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel20.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel20.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel20.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel20.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 91F));
            this.tableLayoutPanel20.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel20.Controls.Add(this.cb_frslotA_Sum, 4, 0);
            this.tableLayoutPanel20.Controls.Add(this.cb_fr4slotA, 3, 0);
            this.tableLayoutPanel20.Controls.Add(this.cb_fr3slotA, 2, 0);
            this.tableLayoutPanel20.Controls.Add(this.cb_fr2slotA, 1, 0);
            this.tableLayoutPanel20.Controls.Add(this.cb_fr1slotA, 0, 0);
            this.tableLayoutPanel20.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel20.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanel20.Name = "tableLayoutPanel20";
            this.tableLayoutPanel20.RowCount = 1;
            this.tableLayoutPanel20.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel20.Size = new System.Drawing.Size(439, 47);
            this.tableLayoutPanel20.TabIndex = 0;
            // 
            // cb_frslotA_Sum
            // 
            this.cb_frslotA_Sum.AutoSize = true;
            this.cb_frslotA_Sum.Checked = true;
            this.cb_frslotA_Sum.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_frslotA_Sum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_frslotA_Sum.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cb_frslotA_Sum.FontWeight = MetroFramework.MetroCheckBoxWeight.Bold;
            this.cb_frslotA_Sum.ForeColor = System.Drawing.Color.DarkViolet;
            this.cb_frslotA_Sum.Location = new System.Drawing.Point(351, 3);
            this.cb_frslotA_Sum.Name = "cb_frslotA_Sum";
            this.cb_frslotA_Sum.Size = new System.Drawing.Size(85, 41);
            this.cb_frslotA_Sum.TabIndex = 9;
            this.cb_frslotA_Sum.Text = "SUM";
            this.cb_frslotA_Sum.UseCustomBackColor = true;
            this.cb_frslotA_Sum.UseCustomForeColor = true;
            this.cb_frslotA_Sum.UseSelectable = true;
            // 
            // cb_fr4slotA
            // 
            this.cb_fr4slotA.AutoSize = true;
            this.cb_fr4slotA.Checked = true;
            this.cb_fr4slotA.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_fr4slotA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_fr4slotA.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cb_fr4slotA.FontWeight = MetroFramework.MetroCheckBoxWeight.Bold;
            this.cb_fr4slotA.ForeColor = System.Drawing.Color.Black;
            this.cb_fr4slotA.Location = new System.Drawing.Point(264, 3);
            this.cb_fr4slotA.Name = "cb_fr4slotA";
            this.cb_fr4slotA.Size = new System.Drawing.Size(81, 41);
            this.cb_fr4slotA.TabIndex = 8;
            this.cb_fr4slotA.Text = "CH4";
            this.cb_fr4slotA.UseCustomBackColor = true;
            this.cb_fr4slotA.UseCustomForeColor = true;
            this.cb_fr4slotA.UseSelectable = true;
            // 
            // cb_fr3slotA
            // 
            this.cb_fr3slotA.AutoSize = true;
            this.cb_fr3slotA.Checked = true;
            this.cb_fr3slotA.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_fr3slotA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_fr3slotA.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cb_fr3slotA.FontWeight = MetroFramework.MetroCheckBoxWeight.Bold;
            this.cb_fr3slotA.ForeColor = System.Drawing.Color.Red;
            this.cb_fr3slotA.Location = new System.Drawing.Point(177, 3);
            this.cb_fr3slotA.Name = "cb_fr3slotA";
            this.cb_fr3slotA.Size = new System.Drawing.Size(81, 41);
            this.cb_fr3slotA.TabIndex = 7;
            this.cb_fr3slotA.Text = "CH3";
            this.cb_fr3slotA.UseCustomBackColor = true;
            this.cb_fr3slotA.UseCustomForeColor = true;
            this.cb_fr3slotA.UseSelectable = true;
            // 
            // cb_fr2slotA
            // 
            this.cb_fr2slotA.AutoSize = true;
            this.cb_fr2slotA.Checked = true;
            this.cb_fr2slotA.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_fr2slotA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_fr2slotA.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cb_fr2slotA.FontWeight = MetroFramework.MetroCheckBoxWeight.Bold;
            this.cb_fr2slotA.ForeColor = System.Drawing.Color.Green;
            this.cb_fr2slotA.Location = new System.Drawing.Point(90, 3);
            this.cb_fr2slotA.Name = "cb_fr2slotA";
            this.cb_fr2slotA.Size = new System.Drawing.Size(81, 41);
            this.cb_fr2slotA.TabIndex = 6;
            this.cb_fr2slotA.Text = "CH2";
            this.cb_fr2slotA.UseCustomBackColor = true;
            this.cb_fr2slotA.UseCustomForeColor = true;
            this.cb_fr2slotA.UseSelectable = true;
            // 
            // cb_fr1slotA
            // 
            this.cb_fr1slotA.AutoSize = true;
            this.cb_fr1slotA.Checked = true;
            this.cb_fr1slotA.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_fr1slotA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_fr1slotA.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cb_fr1slotA.FontWeight = MetroFramework.MetroCheckBoxWeight.Bold;
            this.cb_fr1slotA.ForeColor = System.Drawing.Color.Blue;
            this.cb_fr1slotA.Location = new System.Drawing.Point(3, 3);
            this.cb_fr1slotA.Name = "cb_fr1slotA";
            this.cb_fr1slotA.Size = new System.Drawing.Size(81, 41);
            this.cb_fr1slotA.TabIndex = 5;
            this.cb_fr1slotA.Text = "CH1";
            this.cb_fr1slotA.UseCustomBackColor = true;
            this.cb_fr1slotA.UseCustomForeColor = true;
            this.cb_fr1slotA.UseSelectable = true;
            // 
            // gb_frslotB
            // 
            this.gb_frslotB.Controls.Add(this.tableLayoutPanel21);
            this.gb_frslotB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_frslotB.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gb_frslotB.Location = new System.Drawing.Point(454, 3);
            this.gb_frslotB.Name = "gb_frslotB";
            this.gb_frslotB.Size = new System.Drawing.Size(445, 68);
            this.gb_frslotB.TabIndex = 1;
            this.gb_frslotB.TabStop = false;
            this.gb_frslotB.Text = "Slot B Channels";
            // 
            // tableLayoutPanel21
            // 
            this.tableLayoutPanel21.ColumnCount = 5;
            this.tableLayoutPanel21.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel21.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel21.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel21.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel21.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 91F));
            this.tableLayoutPanel21.Controls.Add(this.cb_frslotB_Sum, 4, 0);
            this.tableLayoutPanel21.Controls.Add(this.cb_fr4slotB, 3, 0);
            this.tableLayoutPanel21.Controls.Add(this.cb_fr3slotB, 2, 0);
            this.tableLayoutPanel21.Controls.Add(this.cb_fr2slotB, 1, 0);
            this.tableLayoutPanel21.Controls.Add(this.cb_fr1slotB, 0, 0);
            this.tableLayoutPanel21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel21.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanel21.Name = "tableLayoutPanel21";
            this.tableLayoutPanel21.RowCount = 1;
            this.tableLayoutPanel21.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel21.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 47F));
            this.tableLayoutPanel21.Size = new System.Drawing.Size(439, 47);
            this.tableLayoutPanel21.TabIndex = 0;
            // 
            // cb_frslotB_Sum
            // 
            this.cb_frslotB_Sum.AutoSize = true;
            this.cb_frslotB_Sum.Checked = true;
            this.cb_frslotB_Sum.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_frslotB_Sum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_frslotB_Sum.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cb_frslotB_Sum.FontWeight = MetroFramework.MetroCheckBoxWeight.Bold;
            this.cb_frslotB_Sum.ForeColor = System.Drawing.Color.Brown;
            this.cb_frslotB_Sum.Location = new System.Drawing.Point(351, 3);
            this.cb_frslotB_Sum.Name = "cb_frslotB_Sum";
            this.cb_frslotB_Sum.Size = new System.Drawing.Size(85, 41);
            this.cb_frslotB_Sum.TabIndex = 4;
            this.cb_frslotB_Sum.Text = "SUM";
            this.cb_frslotB_Sum.UseCustomBackColor = true;
            this.cb_frslotB_Sum.UseCustomForeColor = true;
            this.cb_frslotB_Sum.UseSelectable = true;
            // 
            // cb_fr4slotB
            // 
            this.cb_fr4slotB.AutoSize = true;
            this.cb_fr4slotB.Checked = true;
            this.cb_fr4slotB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_fr4slotB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_fr4slotB.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cb_fr4slotB.FontWeight = MetroFramework.MetroCheckBoxWeight.Bold;
            this.cb_fr4slotB.ForeColor = System.Drawing.Color.DeepPink;
            this.cb_fr4slotB.Location = new System.Drawing.Point(264, 3);
            this.cb_fr4slotB.Name = "cb_fr4slotB";
            this.cb_fr4slotB.Size = new System.Drawing.Size(81, 41);
            this.cb_fr4slotB.TabIndex = 3;
            this.cb_fr4slotB.Text = "CH4";
            this.cb_fr4slotB.UseCustomBackColor = true;
            this.cb_fr4slotB.UseCustomForeColor = true;
            this.cb_fr4slotB.UseSelectable = true;
            // 
            // cb_fr3slotB
            // 
            this.cb_fr3slotB.AutoSize = true;
            this.cb_fr3slotB.Checked = true;
            this.cb_fr3slotB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_fr3slotB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_fr3slotB.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cb_fr3slotB.FontWeight = MetroFramework.MetroCheckBoxWeight.Bold;
            this.cb_fr3slotB.ForeColor = System.Drawing.Color.Orange;
            this.cb_fr3slotB.Location = new System.Drawing.Point(177, 3);
            this.cb_fr3slotB.Name = "cb_fr3slotB";
            this.cb_fr3slotB.Size = new System.Drawing.Size(81, 41);
            this.cb_fr3slotB.TabIndex = 2;
            this.cb_fr3slotB.Text = "CH3";
            this.cb_fr3slotB.UseCustomBackColor = true;
            this.cb_fr3slotB.UseCustomForeColor = true;
            this.cb_fr3slotB.UseSelectable = true;
            // 
            // cb_fr2slotB
            // 
            this.cb_fr2slotB.AutoSize = true;
            this.cb_fr2slotB.Checked = true;
            this.cb_fr2slotB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_fr2slotB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_fr2slotB.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cb_fr2slotB.FontWeight = MetroFramework.MetroCheckBoxWeight.Bold;
            this.cb_fr2slotB.ForeColor = System.Drawing.Color.Magenta;
            this.cb_fr2slotB.Location = new System.Drawing.Point(90, 3);
            this.cb_fr2slotB.Name = "cb_fr2slotB";
            this.cb_fr2slotB.Size = new System.Drawing.Size(81, 41);
            this.cb_fr2slotB.TabIndex = 1;
            this.cb_fr2slotB.Text = "CH2";
            this.cb_fr2slotB.UseCustomBackColor = true;
            this.cb_fr2slotB.UseCustomForeColor = true;
            this.cb_fr2slotB.UseSelectable = true;
            // 
            // cb_fr1slotB
            // 
            this.cb_fr1slotB.AutoSize = true;
            this.cb_fr1slotB.Checked = true;
            this.cb_fr1slotB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_fr1slotB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_fr1slotB.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cb_fr1slotB.FontWeight = MetroFramework.MetroCheckBoxWeight.Bold;
            this.cb_fr1slotB.ForeColor = System.Drawing.Color.SkyBlue;
            this.cb_fr1slotB.Location = new System.Drawing.Point(3, 3);
            this.cb_fr1slotB.Name = "cb_fr1slotB";
            this.cb_fr1slotB.Size = new System.Drawing.Size(81, 41);
            this.cb_fr1slotB.TabIndex = 0;
            this.cb_fr1slotB.Text = "CH1";
            this.cb_fr1slotB.UseCustomBackColor = true;
            this.cb_fr1slotB.UseCustomForeColor = true;
            this.cb_fr1slotB.UseSelectable = true;
            // 
            // tlp_fft
            // 
            this.tlp_fft.ColumnCount = 2;
            this.tlp_fft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.12953F));
            this.tlp_fft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.87047F));
            this.tlp_fft.Controls.Add(this.zedGraphControl_FFT_SlotA, 0, 0);
            this.tlp_fft.Controls.Add(this.zedGraphControl_FFT_SlotB, 1, 0);
            this.tlp_fft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_fft.Location = new System.Drawing.Point(3, 77);
            this.tlp_fft.Name = "tlp_fft";
            this.tlp_fft.RowCount = 1;
            this.tlp_fft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_fft.Size = new System.Drawing.Size(902, 269);
            this.tlp_fft.TabIndex = 22;
            // 
            // zedGraphControl_FFT_SlotA
            // 
            this.zedGraphControl_FFT_SlotA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraphControl_FFT_SlotA.Location = new System.Drawing.Point(4, 4);
            this.zedGraphControl_FFT_SlotA.Margin = new System.Windows.Forms.Padding(4);
            this.zedGraphControl_FFT_SlotA.Name = "zedGraphControl_FFT_SlotA";
            this.zedGraphControl_FFT_SlotA.ScrollGrace = 0D;
            this.zedGraphControl_FFT_SlotA.ScrollMaxX = 0D;
            this.zedGraphControl_FFT_SlotA.ScrollMaxY = 0D;
            this.zedGraphControl_FFT_SlotA.ScrollMaxY2 = 0D;
            this.zedGraphControl_FFT_SlotA.ScrollMinX = 0D;
            this.zedGraphControl_FFT_SlotA.ScrollMinY = 0D;
            this.zedGraphControl_FFT_SlotA.ScrollMinY2 = 0D;
            this.zedGraphControl_FFT_SlotA.Size = new System.Drawing.Size(444, 261);
            this.zedGraphControl_FFT_SlotA.TabIndex = 0;
            this.zedGraphControl_FFT_SlotA.ContextMenuExportToClipboard += new ZedGraph.ZedGraphControl.ContextMenuClipBoardEventHandler(this.zedGraphControl_FFT_SlotA_ContextMenuExportToClipboard);
            // 
            // zedGraphControl_FFT_SlotB
            // 
            this.zedGraphControl_FFT_SlotB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraphControl_FFT_SlotB.Location = new System.Drawing.Point(456, 4);
            this.zedGraphControl_FFT_SlotB.Margin = new System.Windows.Forms.Padding(4);
            this.zedGraphControl_FFT_SlotB.Name = "zedGraphControl_FFT_SlotB";
            this.zedGraphControl_FFT_SlotB.ScrollGrace = 0D;
            this.zedGraphControl_FFT_SlotB.ScrollMaxX = 0D;
            this.zedGraphControl_FFT_SlotB.ScrollMaxY = 0D;
            this.zedGraphControl_FFT_SlotB.ScrollMaxY2 = 0D;
            this.zedGraphControl_FFT_SlotB.ScrollMinX = 0D;
            this.zedGraphControl_FFT_SlotB.ScrollMinY = 0D;
            this.zedGraphControl_FFT_SlotB.ScrollMinY2 = 0D;
            this.zedGraphControl_FFT_SlotB.Size = new System.Drawing.Size(442, 261);
            this.zedGraphControl_FFT_SlotB.TabIndex = 1;
            this.zedGraphControl_FFT_SlotB.ContextMenuExportToClipboard += new ZedGraph.ZedGraphControl.ContextMenuClipBoardEventHandler(this.zedGraphControl_FFT_SlotB_ContextMenuExportToClipboard);
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.tabXYIGraphControl);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.HorizontalScrollbarBarColor = false;
            this.panel1.HorizontalScrollbarHighlightOnWheel = false;
            this.panel1.HorizontalScrollbarSize = 0;
            this.panel1.Location = new System.Drawing.Point(20, 103);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(916, 471);
            this.panel1.Style = MetroFramework.MetroColorStyle.White;
            this.panel1.TabIndex = 23;
            this.panel1.UseCustomBackColor = true;
            this.panel1.UseCustomForeColor = true;
            this.panel1.UseStyleColors = true;
            this.panel1.VerticalScrollbarBarColor = false;
            this.panel1.VerticalScrollbarHighlightOnWheel = false;
            this.panel1.VerticalScrollbarSize = 0;
            // 
            // tabXYIGraphControl
            // 
            this.tabXYIGraphControl.Controls.Add(this.tabPage1);
            this.tabXYIGraphControl.Controls.Add(this.tabPage2);
            this.tabXYIGraphControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabXYIGraphControl.FontWeight = MetroFramework.MetroTabControlWeight.Regular;
            this.tabXYIGraphControl.Location = new System.Drawing.Point(0, 0);
            this.tabXYIGraphControl.Multiline = true;
            this.tabXYIGraphControl.Name = "tabXYIGraphControl";
            this.tabXYIGraphControl.SelectedIndex = 0;
            this.tabXYIGraphControl.Size = new System.Drawing.Size(916, 471);
            this.tabXYIGraphControl.TabIndex = 2;
            this.tabXYIGraphControl.UseCustomForeColor = true;
            this.tabXYIGraphControl.UseSelectable = true;
            this.tabXYIGraphControl.UseStyleColors = true;
            this.tabXYIGraphControl.SelectedIndexChanged += new System.EventHandler(this.tabXYIGraphControl_SelectedTabIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.tableLayoutPanel3);
            this.tabPage1.HorizontalScrollbarBarColor = false;
            this.tabPage1.HorizontalScrollbarHighlightOnWheel = false;
            this.tabPage1.HorizontalScrollbarSize = 0;
            this.tabPage1.Location = new System.Drawing.Point(4, 38);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(908, 429);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Time View";
            this.tabPage1.UseCustomBackColor = true;
            this.tabPage1.UseCustomForeColor = true;
            this.tabPage1.VerticalScrollbarBarColor = true;
            this.tabPage1.VerticalScrollbarHighlightOnWheel = true;
            this.tabPage1.VerticalScrollbarSize = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.tableLayoutPanel1);
            this.tabPage2.HorizontalScrollbarBarColor = false;
            this.tabPage2.HorizontalScrollbarHighlightOnWheel = false;
            this.tabPage2.HorizontalScrollbarSize = 0;
            this.tabPage2.Location = new System.Drawing.Point(4, 38);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(908, 429);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Frequency View";
            this.tabPage2.VerticalScrollbarBarColor = false;
            this.tabPage2.VerticalScrollbarHighlightOnWheel = false;
            this.tabPage2.VerticalScrollbarSize = 0;
            // 
            // ADPD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = MetroFramework.Forms.MetroFormBorderStyle.FixedSingle;
            this.ClientSize = new System.Drawing.Size(956, 616);
            this.Controls.Add(this.panel1);
            this.MinimumSize = new System.Drawing.Size(956, 616);
            this.Name = "ADPD";
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.None;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Style = MetroFramework.MetroColorStyle.Default;
            this.Text = "ADPD Device";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GraphViewClass_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ADPD_FormClosed);
            this.Controls.SetChildIndex(this.lbl_calibA, 0);
            this.Controls.SetChildIndex(this.btn_test_command, 0);
            this.Controls.SetChildIndex(this.btn_Opr_selection, 0);
            this.Controls.SetChildIndex(this.btn_cal_selection, 0);
            this.Controls.SetChildIndex(this.btn_stat, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lblDummyCalibration, 0);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_samplecount)).EndInit();
            this.tlp_graph_slot.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.gb_fftsamples.ResumeLayout(false);
            this.tableLayoutPanel12.ResumeLayout(false);
            this.tableLayoutPanel12.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_FFTSamples)).EndInit();
            this.gb_HPF.ResumeLayout(false);
            this.tableLayoutPanel17.ResumeLayout(false);
            this.tableLayoutPanel17.PerformLayout();
            this.Scale.ResumeLayout(false);
            this.tableLayoutPanel16.ResumeLayout(false);
            this.tableLayoutPanel19.ResumeLayout(false);
            this.gb_frslotA.ResumeLayout(false);
            this.tableLayoutPanel20.ResumeLayout(false);
            this.tableLayoutPanel20.PerformLayout();
            this.gb_frslotB.ResumeLayout(false);
            this.tableLayoutPanel21.ResumeLayout(false);
            this.tableLayoutPanel21.PerformLayout();
            this.tlp_fft.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tabXYIGraphControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Windows Form Designer generated code
    }
}
