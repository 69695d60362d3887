/*
 * Builds the statistics window: a toolbar, a sample-window spinner (2 to 99999, default 200), a
 * comment box and a slot grid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using MetroFramework.Forms;

namespace Analog.Views
{
    public partial class Statistics : MetroForm
    {

        #region Windows Form Designer generated code

        /// <summary>
        /// Layout stays suspended until every control is configured, then resumes once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle29 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle30 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle31 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle32 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle33 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle34 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle35 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle36 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle37 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle38 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle39 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle40 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle41 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle42 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle43 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle44 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle45 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle46 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle47 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle48 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle49 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle50 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle51 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle52 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle53 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle54 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle55 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle56 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle57 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle58 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle59 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle60 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle61 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle62 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle63 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle64 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle65 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle66 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle67 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle68 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle69 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle70 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lblSampleWindow = new MetroFramework.Controls.MetroLabel();
            this.nudSampleWindow = new System.Windows.Forms.NumericUpDown();
            this.dgStat = new MetroFramework.Controls.MetroGrid();
            this.statContextmenu = new MetroFramework.Controls.MetroContextMenu(this.components);
            this.subtractMeanToolStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.resetOffsetToolStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutStat = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblCount = new System.Windows.Forms.Label();
            this.tb_Comment = new MetroFramework.Controls.MetroTextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.toolStripStatistics = new System.Windows.Forms.ToolStrip();
            this.btn_Update = new System.Windows.Forms.ToolStripButton();
            this.btn_Sweep = new System.Windows.Forms.ToolStripButton();
            this.btn_Run = new System.Windows.Forms.ToolStripButton();
            this.btn_Save = new System.Windows.Forms.ToolStripButton();
            this.toolTipStatistics = new System.Windows.Forms.ToolTip(this.components);
            this.colSlot = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotA1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotA2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotA3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotA4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotA5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotA6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotB1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotB2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotB3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotB4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotB5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOperation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotC_D1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotC_S1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotC_L1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotC_D2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotC_S2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotC_L2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotD_D1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotD_S1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotD_L1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotD_D2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotD_S2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotD_L2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotE_D1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotE_S1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotE_L1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotE_D2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotE_S2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotE_L2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotF_D1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotF_S1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotF_L1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotF_D2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotF_S2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotF_L2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotG_D1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotG_S1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotG_L1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotG_D2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotG_S2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotG_L2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotH_D1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotH_S1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotH_L1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotH_D2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotH_S2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotH_L2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotI_D1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotI_S1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotI_L1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotI_D2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotI_S2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotI_L2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotJ_D1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotJ_S1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotJ_L1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotJ_D2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotJ_S2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotJ_L2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotK_D1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotK_S1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotK_L1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotK_D2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotK_S2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotK_L2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotL_D1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotL_S1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotL_L1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotL_D2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotL_S2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlotL_L2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOperationADPDCL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.nudSampleWindow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgStat)).BeginInit();
            this.statContextmenu.SuspendLayout();
            this.tableLayoutStat.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.toolStripStatistics.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSampleWindow
            // 
            this.lblSampleWindow.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSampleWindow.AutoSize = true;
            this.lblSampleWindow.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lblSampleWindow.ForeColor = System.Drawing.Color.Black;
            this.lblSampleWindow.Location = new System.Drawing.Point(3, 12);
            this.lblSampleWindow.Name = "lblSampleWindow";
            this.lblSampleWindow.Size = new System.Drawing.Size(137, 19);
            this.lblSampleWindow.TabIndex = 33;
            this.lblSampleWindow.Text = "Sample Window Size:";
            this.lblSampleWindow.UseCustomBackColor = true;
            this.lblSampleWindow.UseCustomForeColor = true;
            // 
            // nudSampleWindow
            // 
            this.nudSampleWindow.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.nudSampleWindow.AutoSize = true;
            this.nudSampleWindow.Location = new System.Drawing.Point(146, 13);
            this.nudSampleWindow.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.nudSampleWindow.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nudSampleWindow.Name = "nudSampleWindow";
            this.nudSampleWindow.Size = new System.Drawing.Size(53, 20);
            this.nudSampleWindow.TabIndex = 34;
            this.nudSampleWindow.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.nudSampleWindow.ValueChanged += new System.EventHandler(this.nudSampleWindow_ValueChanged);
            this.nudSampleWindow.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nudSampleWindow_KeyPress);
            this.nudSampleWindow.Validating += new System.ComponentModel.CancelEventHandler(this.nudSampleWindow_Validating);
            // 
            // dgStat
            // 
            this.dgStat.AllowUserToAddRows = false;
            this.dgStat.AllowUserToDeleteRows = false;
            this.dgStat.AllowUserToResizeRows = false;
            this.dgStat.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dgStat.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgStat.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.dgStat.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(174)))), ((int)(((byte)(219)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(198)))), ((int)(((byte)(247)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgStat.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgStat.ColumnHeadersHeight = 35;
            this.dgStat.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgStat.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSlot,
            this.colSlotA1,
            this.colSlotA2,
            this.colSlotA3,
            this.colSlotA4,
            this.colSlotA5,
            this.colSlotA6,
            this.colSlotB1,
            this.colSlotB2,
            this.colSlotB3,
            this.colSlotB4,
            this.colSlotB5,
            this.colOperation,
            this.colSlotC_D1,
            this.colSlotC_S1,
            this.colSlotC_L1,
            this.colSlotC_D2,
            this.colSlotC_S2,
            this.colSlotC_L2,
            this.colSlotD_D1,
            this.colSlotD_S1,
            this.colSlotD_L1,
            this.colSlotD_D2,
            this.colSlotD_S2,
            this.colSlotD_L2,
            this.colSlotE_D1,
            this.colSlotE_S1,
            this.colSlotE_L1,
            this.colSlotE_D2,
            this.colSlotE_S2,
            this.colSlotE_L2,
            this.colSlotF_D1,
            this.colSlotF_S1,
            this.colSlotF_L1,
            this.colSlotF_D2,
            this.colSlotF_S2,
            this.colSlotF_L2,
            this.colSlotG_D1,
            this.colSlotG_S1,
            this.colSlotG_L1,
            this.colSlotG_D2,
            this.colSlotG_S2,
            this.colSlotG_L2,
            this.colSlotH_D1,
            this.colSlotH_S1,
            this.colSlotH_L1,
            this.colSlotH_D2,
            this.colSlotH_S2,
            this.colSlotH_L2,
            this.colSlotI_D1,
            this.colSlotI_S1,
            this.colSlotI_L1,
            this.colSlotI_D2,
            this.colSlotI_S2,
            this.colSlotI_L2,
            this.colSlotJ_D1,
            this.colSlotJ_S1,
            this.colSlotJ_L1,
            this.colSlotJ_D2,
            this.colSlotJ_S2,
            this.colSlotJ_L2,
            this.colSlotK_D1,
            this.colSlotK_S1,
            this.colSlotK_L1,
            this.colSlotK_D2,
            this.colSlotK_S2,
            this.colSlotK_L2,
            this.colSlotL_D1,
            this.colSlotL_S1,
            this.colSlotL_L1,
            this.colSlotL_D2,
            this.colSlotL_S2,
            this.colSlotL_L2,
            this.colOperationADPDCL});
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(136)))), ((int)(((byte)(136)))));
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(198)))), ((int)(((byte)(247)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgStat.DefaultCellStyle = dataGridViewCellStyle4;
            this.dgStat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgStat.EnableHeadersVisualStyles = false;
            this.dgStat.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dgStat.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dgStat.Location = new System.Drawing.Point(5, 144);
            this.dgStat.Margin = new System.Windows.Forms.Padding(5);
            this.dgStat.Name = "dgStat";
            this.dgStat.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(174)))), ((int)(((byte)(219)))));
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(198)))), ((int)(((byte)(247)))));
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgStat.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgStat.RowHeadersVisible = false;
            this.dgStat.RowHeadersWidth = 120;
            this.dgStat.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgStat.RowTemplate.Height = 40;
            this.dgStat.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgStat.Size = new System.Drawing.Size(961, 331);
            this.dgStat.TabIndex = 35;
            this.dgStat.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.metroGrid1_CellClick);
            this.dgStat.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgStat_CellEndEdit);
            this.dgStat.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.metroGrid1_CellMouseDown);
            this.dgStat.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.metroGrid1_CellValidating);
            this.dgStat.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.metroGrid1_EditingControlShowing);
            // 
            // statContextmenu
            // 
            this.statContextmenu.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.statContextmenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.subtractMeanToolStrip,
            this.resetOffsetToolStrip});
            this.statContextmenu.Name = "statContextmenu";
            this.statContextmenu.Size = new System.Drawing.Size(145, 48);
            this.statContextmenu.Style = MetroFramework.MetroColorStyle.Blue;
            this.statContextmenu.Theme = MetroFramework.MetroThemeStyle.Light;
            this.statContextmenu.UseCustomBackColor = true;
            this.statContextmenu.UseCustomForeColor = true;
            this.statContextmenu.UseStyleColors = true;
            // 
            // subtractMeanToolStrip
            // 
            this.subtractMeanToolStrip.Image = global::Analog.Views.TemplateViewClass.Properties.Resources.subtract;
            this.subtractMeanToolStrip.Name = "subtractMeanToolStrip";
            this.subtractMeanToolStrip.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Alt)));
            this.subtractMeanToolStrip.ShowShortcutKeys = false;
            this.subtractMeanToolStrip.Size = new System.Drawing.Size(144, 22);
            this.subtractMeanToolStrip.Text = "Subtract mean";
            this.subtractMeanToolStrip.Click += new System.EventHandler(this.subtractMeanToolStripMenuItem_Click);
            // 
            // resetOffsetToolStrip
            // 
            this.resetOffsetToolStrip.Image = global::Analog.Views.TemplateViewClass.Properties.Resources.reset;
            this.resetOffsetToolStrip.Name = "resetOffsetToolStrip";
            this.resetOffsetToolStrip.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.R | System.Windows.Forms.Keys.Alt)));
            this.resetOffsetToolStrip.ShowShortcutKeys = false;
            this.resetOffsetToolStrip.Size = new System.Drawing.Size(144, 22);
            this.resetOffsetToolStrip.Text = "Reset offset";
            this.resetOffsetToolStrip.Click += new System.EventHandler(this.resetOffsetToolStripMenuItem_Click);
            // 
            // tableLayoutStat
            // 
            this.tableLayoutStat.ColumnCount = 1;
            this.tableLayoutStat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutStat.Controls.Add(this.dgStat, 0, 2);
            this.tableLayoutStat.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutStat.Controls.Add(this.panel2, 0, 0);
            this.tableLayoutStat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutStat.Location = new System.Drawing.Point(20, 60);
            this.tableLayoutStat.Name = "tableLayoutStat";
            this.tableLayoutStat.RowCount = 3;
            this.tableLayoutStat.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 13.25581F));
            this.tableLayoutStat.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.04651F));
            this.tableLayoutStat.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 70.93023F));
            this.tableLayoutStat.Size = new System.Drawing.Size(971, 480);
            this.tableLayoutStat.TabIndex = 36;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblCount);
            this.panel1.Controls.Add(this.lblSampleWindow);
            this.panel1.Controls.Add(this.nudSampleWindow);
            this.panel1.Controls.Add(this.tb_Comment);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 63);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(971, 76);
            this.panel1.TabIndex = 37;
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCount.Location = new System.Drawing.Point(223, 41);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(22, 24);
            this.lblCount.TabIndex = 1;
            this.lblCount.Text = "--";
            this.lblCount.Visible = false;
            // 
            // tb_Comment
            // 
            this.tb_Comment.Anchor = System.Windows.Forms.AnchorStyles.Left;
            // 
            // 
            // 
            this.tb_Comment.CustomButton.Image = null;
            this.tb_Comment.CustomButton.Location = new System.Drawing.Point(171, 2);
            this.tb_Comment.CustomButton.Name = "";
            this.tb_Comment.CustomButton.Size = new System.Drawing.Size(19, 19);
            this.tb_Comment.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.tb_Comment.CustomButton.TabIndex = 1;
            this.tb_Comment.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.tb_Comment.CustomButton.UseSelectable = true;
            this.tb_Comment.CustomButton.Visible = false;
            this.tb_Comment.ForeColor = System.Drawing.Color.Black;
            // 
            // 
            // 
            this.tb_Comment.Lines = new string[0];
            this.tb_Comment.Location = new System.Drawing.Point(6, 44);
            this.tb_Comment.MaxLength = 32767;
            this.tb_Comment.Name = "tb_Comment";
            this.tb_Comment.PasswordChar = '\0';
            this.tb_Comment.PromptText = "Comments";
            this.tb_Comment.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_Comment.SelectedText = "";
            this.tb_Comment.SelectionLength = 0;
            this.tb_Comment.SelectionStart = 0;
            this.tb_Comment.ShortcutsEnabled = true;
            this.tb_Comment.Size = new System.Drawing.Size(193, 24);
            this.tb_Comment.TabIndex = 36;
            this.tb_Comment.UseCustomBackColor = true;
            this.tb_Comment.UseCustomForeColor = true;
            this.tb_Comment.UseSelectable = true;
            this.tb_Comment.WaterMark = "Comments";
            this.tb_Comment.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.tb_Comment.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.tb_Comment.TextChanged += new System.EventHandler(this.tb_Comment_TextChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.toolStripStatistics);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(965, 57);
            this.panel2.TabIndex = 38;
            // 
            // toolStripStatistics
            // 
            this.toolStripStatistics.AutoSize = false;
            this.toolStripStatistics.BackColor = System.Drawing.Color.White;
            this.toolStripStatistics.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripStatistics.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripStatistics.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btn_Update,
            this.btn_Sweep,
            this.btn_Run,
            this.btn_Save});
            this.toolStripStatistics.Location = new System.Drawing.Point(0, 0);
            this.toolStripStatistics.Name = "toolStripStatistics";
            this.toolStripStatistics.Size = new System.Drawing.Size(965, 57);
            this.toolStripStatistics.TabIndex = 0;
            this.toolStripStatistics.Text = "toolStrip2";
            // 
            // btn_Update
            // 
            this.btn_Update.AutoSize = false;
            this.btn_Update.Image = global::Analog.Views.TemplateViewClass.Properties.Resources.update;
            this.btn_Update.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btn_Update.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_Update.Name = "btn_Update";
            this.btn_Update.Size = new System.Drawing.Size(48, 48);
            this.btn_Update.Text = "Update";
            this.btn_Update.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btn_Update.Click += new System.EventHandler(this.btn_Update_Click);
            // 
            // btn_Sweep
            // 
            this.btn_Sweep.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btn_Sweep.AutoSize = false;
            this.btn_Sweep.Image = global::Analog.Views.TemplateViewClass.Properties.Resources.sweep;
            this.btn_Sweep.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btn_Sweep.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_Sweep.Name = "btn_Sweep";
            this.btn_Sweep.Size = new System.Drawing.Size(48, 48);
            this.btn_Sweep.Text = "Sweep";
            this.btn_Sweep.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btn_Sweep.Click += new System.EventHandler(this.btn_Sweep_Click);
            // 
            // btn_Run
            // 
            this.btn_Run.AutoSize = false;
            this.btn_Run.Image = global::Analog.Views.TemplateViewClass.Properties.Resources.Run;
            this.btn_Run.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btn_Run.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_Run.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
            this.btn_Run.Name = "btn_Run";
            this.btn_Run.Size = new System.Drawing.Size(48, 48);
            this.btn_Run.Text = "Run";
            this.btn_Run.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btn_Run.ToolTipText = "Continuous update";
            this.btn_Run.CheckedChanged += new System.EventHandler(this.btn_Run_CheckedChanged);
            this.btn_Run.Click += new System.EventHandler(this.btn_Run_Click);
            // 
            // btn_Save
            // 
            this.btn_Save.AutoSize = false;
            this.btn_Save.Image = global::Analog.Views.TemplateViewClass.Properties.Resources.disk;
            this.btn_Save.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btn_Save.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_Save.Margin = new System.Windows.Forms.Padding(8, 1, 0, 2);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(48, 48);
            this.btn_Save.Text = "Save";
            this.btn_Save.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // colSlot
            // 
            this.colSlot.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(174)))), ((int)(((byte)(219)))));
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle7.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(198)))), ((int)(((byte)(247)))));
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            this.colSlot.DefaultCellStyle = dataGridViewCellStyle7;
            this.colSlot.HeaderText = "Slots";
            this.colSlot.Name = "colSlot";
            this.colSlot.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlot.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlot.Width = 175;
            // 
            // colSlotA1
            // 
            this.colSlotA1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle9.Format = "0.00";
            dataGridViewCellStyle9.NullValue = null;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotA1.DefaultCellStyle = dataGridViewCellStyle9;
            this.colSlotA1.HeaderText = "Slot A";
            this.colSlotA1.MaxInputLength = 10;
            this.colSlotA1.Name = "colSlotA1";
            this.colSlotA1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotA1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotA1.Width = 84;
            // 
            // colSlotA2
            // 
            this.colSlotA2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle14.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle14.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle14.Format = "0.00";
            dataGridViewCellStyle14.NullValue = null;
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotA2.DefaultCellStyle = dataGridViewCellStyle14;
            this.colSlotA2.HeaderText = "";
            this.colSlotA2.MaxInputLength = 10;
            this.colSlotA2.Name = "colSlotA2";
            this.colSlotA2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotA2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotA2.Width = 84;
            // 
            // colSlotA3
            // 
            this.colSlotA3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle16.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle16.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle16.Format = "0.00";
            dataGridViewCellStyle16.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotA3.DefaultCellStyle = dataGridViewCellStyle16;
            this.colSlotA3.HeaderText = "";
            this.colSlotA3.MaxInputLength = 10;
            this.colSlotA3.Name = "colSlotA3";
            this.colSlotA3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotA3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotA3.Width = 84;
            // 
            // colSlotA4
            // 
            this.colSlotA4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle17.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle17.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle17.Format = "0.00";
            dataGridViewCellStyle17.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotA4.DefaultCellStyle = dataGridViewCellStyle17;
            this.colSlotA4.HeaderText = "";
            this.colSlotA4.MaxInputLength = 10;
            this.colSlotA4.Name = "colSlotA4";
            this.colSlotA4.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotA4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotA4.Width = 84;
            // 
            // colSlotA5
            // 
            this.colSlotA5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle18.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle18.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle18.Format = "0.00";
            dataGridViewCellStyle18.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotA5.DefaultCellStyle = dataGridViewCellStyle18;
            this.colSlotA5.HeaderText = "";
            this.colSlotA5.MaxInputLength = 10;
            this.colSlotA5.Name = "colSlotA5";
            this.colSlotA5.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotA5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotA5.Width = 84;
            // 
            // colSlotA6
            // 
            this.colSlotA6.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle19.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle19.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle19.Format = "0.00";
            dataGridViewCellStyle19.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotA6.DefaultCellStyle = dataGridViewCellStyle19;
            this.colSlotA6.HeaderText = "";
            this.colSlotA6.MaxInputLength = 10;
            this.colSlotA6.Name = "colSlotA6";
            this.colSlotA6.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotA6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotA6.Width = 84;
            // 
            // colSlotB1
            // 
            this.colSlotB1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle22.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle22.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle22.Format = "0.00";
            dataGridViewCellStyle22.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotB1.DefaultCellStyle = dataGridViewCellStyle22;
            this.colSlotB1.HeaderText = "Slot B";
            this.colSlotB1.MaxInputLength = 10;
            this.colSlotB1.Name = "colSlotB1";
            this.colSlotB1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotB1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotB1.Width = 84;
            // 
            // colSlotB2
            // 
            this.colSlotB2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle24.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle24.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle24.Format = "0.00";
            dataGridViewCellStyle24.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotB2.DefaultCellStyle = dataGridViewCellStyle24;
            this.colSlotB2.HeaderText = "";
            this.colSlotB2.MaxInputLength = 10;
            this.colSlotB2.Name = "colSlotB2";
            this.colSlotB2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotB2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotB2.Width = 84;
            // 
            // colSlotB3
            // 
            this.colSlotB3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle25.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle25.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle25.Format = "0.00";
            dataGridViewCellStyle25.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotB3.DefaultCellStyle = dataGridViewCellStyle25;
            this.colSlotB3.HeaderText = "";
            this.colSlotB3.MaxInputLength = 10;
            this.colSlotB3.Name = "colSlotB3";
            this.colSlotB3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotB3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotB3.Width = 84;
            // 
            // colSlotB4
            // 
            this.colSlotB4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle26.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle26.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle26.Format = "0.00";
            dataGridViewCellStyle26.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotB4.DefaultCellStyle = dataGridViewCellStyle26;
            this.colSlotB4.HeaderText = "";
            this.colSlotB4.MaxInputLength = 10;
            this.colSlotB4.Name = "colSlotB4";
            this.colSlotB4.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotB4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotB4.Width = 84;
            // 
            // colSlotB5
            // 
            this.colSlotB5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle27.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle27.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle27.Format = "0.00";
            dataGridViewCellStyle27.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotB5.DefaultCellStyle = dataGridViewCellStyle27;
            this.colSlotB5.HeaderText = "";
            this.colSlotB5.MaxInputLength = 10;
            this.colSlotB5.Name = "colSlotB5";
            this.colSlotB5.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotB5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotB5.Width = 84;
            // 
            // colOperation
            // 
            this.colOperation.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle28.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle28.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle28.Format = "0.00";
            dataGridViewCellStyle28.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colOperation.DefaultCellStyle = dataGridViewCellStyle28;
            this.colOperation.HeaderText = "Operation";
            this.colOperation.MaxInputLength = 10;
            this.colOperation.Name = "colOperation";
            this.colOperation.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colOperation.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colSlotC_D1
            // 
            this.colSlotC_D1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle29.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle29.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle29.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle29.Format = "0.00";
            dataGridViewCellStyle29.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotC_D1.DefaultCellStyle = dataGridViewCellStyle29;
            this.colSlotC_D1.HeaderText = "Slot C";
            this.colSlotC_D1.MaxInputLength = 10;
            this.colSlotC_D1.Name = "colSlotC_D1";
            this.colSlotC_D1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotC_D1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotC_D1.Width = 84;
            // 
            // colSlotC_S1
            // 
            this.colSlotC_S1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle30.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle30.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle30.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle30.Format = "0.00";
            dataGridViewCellStyle30.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotC_S1.DefaultCellStyle = dataGridViewCellStyle30;
            this.colSlotC_S1.HeaderText = "";
            this.colSlotC_S1.MaxInputLength = 10;
            this.colSlotC_S1.Name = "colSlotC_S1";
            this.colSlotC_S1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotC_S1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotC_S1.Width = 84;
            // 
            // colSlotC_L1
            // 
            dataGridViewCellStyle31.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle31.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            dataGridViewCellStyle31.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle31.Format = "0.00";
            dataGridViewCellStyle31.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotC_L1.DefaultCellStyle = dataGridViewCellStyle31;
            this.colSlotC_L1.HeaderText = "";
            this.colSlotC_L1.MaxInputLength = 10;
            this.colSlotC_L1.Name = "colSlotC_L1";
            this.colSlotC_L1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotC_L1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colSlotC_D2
            // 
            this.colSlotC_D2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle32.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle32.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            dataGridViewCellStyle32.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle32.Format = "0.00";
            dataGridViewCellStyle32.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotC_D2.DefaultCellStyle = dataGridViewCellStyle32;
            this.colSlotC_D2.HeaderText = "";
            this.colSlotC_D2.MaxInputLength = 10;
            this.colSlotC_D2.Name = "colSlotC_D2";
            this.colSlotC_D2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotC_D2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotC_D2.Width = 84;
            // 
            // colSlotC_S2
            // 
            this.colSlotC_S2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle33.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle33.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            dataGridViewCellStyle33.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle33.Format = "0.00";
            dataGridViewCellStyle33.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotC_S2.DefaultCellStyle = dataGridViewCellStyle33;
            this.colSlotC_S2.HeaderText = "";
            this.colSlotC_S2.MaxInputLength = 10;
            this.colSlotC_S2.Name = "colSlotC_S2";
            this.colSlotC_S2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotC_S2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotC_S2.Width = 84;
            // 
            // colSlotC_L2
            // 
            dataGridViewCellStyle34.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle34.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            dataGridViewCellStyle34.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle34.Format = "0.00";
            dataGridViewCellStyle34.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotC_L2.DefaultCellStyle = dataGridViewCellStyle34;
            this.colSlotC_L2.HeaderText = "";
            this.colSlotC_L2.MaxInputLength = 10;
            this.colSlotC_L2.Name = "colSlotC_L2";
            this.colSlotC_L2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotC_L2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colSlotD_D1
            // 
            this.colSlotD_D1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle35.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle35.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            dataGridViewCellStyle35.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle35.Format = "0.00";
            dataGridViewCellStyle35.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotD_D1.DefaultCellStyle = dataGridViewCellStyle35;
            this.colSlotD_D1.HeaderText = "Slot D";
            this.colSlotD_D1.MaxInputLength = 10;
            this.colSlotD_D1.Name = "colSlotD_D1";
            this.colSlotD_D1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotD_D1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotD_D1.Width = 84;
            // 
            // colSlotD_S1
            // 
            this.colSlotD_S1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle36.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle36.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            dataGridViewCellStyle36.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle36.Format = "0.00";
            dataGridViewCellStyle36.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotD_S1.DefaultCellStyle = dataGridViewCellStyle36;
            this.colSlotD_S1.HeaderText = "";
            this.colSlotD_S1.MaxInputLength = 10;
            this.colSlotD_S1.Name = "colSlotD_S1";
            this.colSlotD_S1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotD_S1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotD_S1.Width = 84;
            // 
            // colSlotD_L1
            // 
            dataGridViewCellStyle37.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle37.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            dataGridViewCellStyle37.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle37.Format = "0.00";
            dataGridViewCellStyle37.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotD_L1.DefaultCellStyle = dataGridViewCellStyle37;
            this.colSlotD_L1.HeaderText = "";
            this.colSlotD_L1.MaxInputLength = 10;
            this.colSlotD_L1.Name = "colSlotD_L1";
            this.colSlotD_L1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotD_L1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colSlotD_D2
            // 
            this.colSlotD_D2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle38.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle38.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            dataGridViewCellStyle38.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle38.Format = "0.00";
            dataGridViewCellStyle38.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotD_D2.DefaultCellStyle = dataGridViewCellStyle38;
            this.colSlotD_D2.HeaderText = "";
            this.colSlotD_D2.MaxInputLength = 10;
            this.colSlotD_D2.Name = "colSlotD_D2";
            this.colSlotD_D2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotD_D2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotD_D2.Width = 84;
            // 
            // colSlotD_S2
            // 
            this.colSlotD_S2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle39.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle39.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            dataGridViewCellStyle39.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle39.Format = "0.00";
            dataGridViewCellStyle39.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotD_S2.DefaultCellStyle = dataGridViewCellStyle39;
            this.colSlotD_S2.HeaderText = "";
            this.colSlotD_S2.MaxInputLength = 10;
            this.colSlotD_S2.Name = "colSlotD_S2";
            this.colSlotD_S2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotD_S2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotD_S2.Width = 84;
            // 
            // colSlotD_L2
            // 
            dataGridViewCellStyle40.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle40.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            dataGridViewCellStyle40.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle40.Format = "0.00";
            dataGridViewCellStyle40.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotD_L2.DefaultCellStyle = dataGridViewCellStyle40;
            this.colSlotD_L2.HeaderText = "";
            this.colSlotD_L2.MaxInputLength = 10;
            this.colSlotD_L2.Name = "colSlotD_L2";
            this.colSlotD_L2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotD_L2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colSlotE_D1
            // 
            this.colSlotE_D1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle41.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle41.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            dataGridViewCellStyle41.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle41.Format = "0.00";
            dataGridViewCellStyle41.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotE_D1.DefaultCellStyle = dataGridViewCellStyle41;
            this.colSlotE_D1.HeaderText = "Slot E";
            this.colSlotE_D1.MaxInputLength = 10;
            this.colSlotE_D1.Name = "colSlotE_D1";
            this.colSlotE_D1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotE_D1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotE_D1.Width = 84;
            // 
            // colSlotE_S1
            // 
            this.colSlotE_S1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle42.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle42.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            dataGridViewCellStyle42.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle42.Format = "0.00";
            dataGridViewCellStyle42.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotE_S1.DefaultCellStyle = dataGridViewCellStyle42;
            this.colSlotE_S1.HeaderText = "";
            this.colSlotE_S1.MaxInputLength = 10;
            this.colSlotE_S1.Name = "colSlotE_S1";
            this.colSlotE_S1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotE_S1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotE_S1.Width = 84;
            // 
            // colSlotE_L1
            // 
            this.colSlotE_L1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle43.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle43.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            dataGridViewCellStyle43.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle43.Format = "0.00";
            dataGridViewCellStyle43.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotE_L1.DefaultCellStyle = dataGridViewCellStyle43;
            this.colSlotE_L1.HeaderText = "";
            this.colSlotE_L1.MaxInputLength = 10;
            this.colSlotE_L1.Name = "colSlotE_L1";
            this.colSlotE_L1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotE_L1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotE_L1.Width = 84;
            // 
            // colSlotE_D2
            // 
            this.colSlotE_D2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle44.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle44.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            dataGridViewCellStyle44.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle44.Format = "0.00";
            dataGridViewCellStyle44.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotE_D2.DefaultCellStyle = dataGridViewCellStyle44;
            this.colSlotE_D2.HeaderText = "";
            this.colSlotE_D2.MaxInputLength = 10;
            this.colSlotE_D2.Name = "colSlotE_D2";
            this.colSlotE_D2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotE_D2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotE_D2.Width = 84;
            // 
            // colSlotE_S2
            // 
            this.colSlotE_S2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle45.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle45.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            dataGridViewCellStyle45.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle45.Format = "0.00";
            dataGridViewCellStyle45.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotE_S2.DefaultCellStyle = dataGridViewCellStyle45;
            this.colSlotE_S2.HeaderText = "";
            this.colSlotE_S2.MaxInputLength = 10;
            this.colSlotE_S2.Name = "colSlotE_S2";
            this.colSlotE_S2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotE_S2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotE_S2.Width = 84;
            // 
            // colSlotE_L2
            // 
            this.colSlotE_L2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle46.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle46.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            dataGridViewCellStyle46.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle46.Format = "0.00";
            dataGridViewCellStyle46.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotE_L2.DefaultCellStyle = dataGridViewCellStyle46;
            this.colSlotE_L2.HeaderText = "";
            this.colSlotE_L2.MaxInputLength = 10;
            this.colSlotE_L2.Name = "colSlotE_L2";
            this.colSlotE_L2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotE_L2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotE_L2.Width = 84;
            // 
            // colSlotF_D1
            // 
            this.colSlotF_D1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle47.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle47.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            dataGridViewCellStyle47.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle47.Format = "0.00";
            dataGridViewCellStyle47.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotF_D1.DefaultCellStyle = dataGridViewCellStyle47;
            this.colSlotF_D1.HeaderText = "Slot F";
            this.colSlotF_D1.MaxInputLength = 10;
            this.colSlotF_D1.Name = "colSlotF_D1";
            this.colSlotF_D1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotF_D1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotF_D1.Width = 84;
            // 
            // colSlotF_S1
            // 
            this.colSlotF_S1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle48.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle48.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            dataGridViewCellStyle48.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle48.Format = "0.00";
            dataGridViewCellStyle48.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotF_S1.DefaultCellStyle = dataGridViewCellStyle48;
            this.colSlotF_S1.HeaderText = "";
            this.colSlotF_S1.MaxInputLength = 10;
            this.colSlotF_S1.Name = "colSlotF_S1";
            this.colSlotF_S1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotF_S1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotF_S1.Width = 84;
            // 
            // colSlotF_L1
            // 
            this.colSlotF_L1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle49.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle49.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            dataGridViewCellStyle49.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle49.Format = "0.00";
            dataGridViewCellStyle49.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotF_L1.DefaultCellStyle = dataGridViewCellStyle49;
            this.colSlotF_L1.HeaderText = "";
            this.colSlotF_L1.MaxInputLength = 10;
            this.colSlotF_L1.Name = "colSlotF_L1";
            this.colSlotF_L1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotF_L1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotF_L1.Width = 84;
            // 
            // colSlotF_D2
            // 
            this.colSlotF_D2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle50.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle50.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            dataGridViewCellStyle50.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle50.Format = "0.00";
            dataGridViewCellStyle50.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotF_D2.DefaultCellStyle = dataGridViewCellStyle50;
            this.colSlotF_D2.HeaderText = "";
            this.colSlotF_D2.MaxInputLength = 10;
            this.colSlotF_D2.Name = "colSlotF_D2";
            this.colSlotF_D2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotF_D2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotF_D2.Width = 84;
            // 
            // colSlotF_S2
            // 
            this.colSlotF_S2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle51.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle51.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            dataGridViewCellStyle51.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle51.Format = "0.00";
            dataGridViewCellStyle51.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotF_S2.DefaultCellStyle = dataGridViewCellStyle51;
            this.colSlotF_S2.HeaderText = "";
            this.colSlotF_S2.MaxInputLength = 10;
            this.colSlotF_S2.Name = "colSlotF_S2";
            this.colSlotF_S2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotF_S2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotF_S2.Width = 84;
            // 
            // colSlotF_L2
            // 
            this.colSlotF_L2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle52.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle52.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            dataGridViewCellStyle52.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle52.Format = "0.00";
            dataGridViewCellStyle52.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotF_L2.DefaultCellStyle = dataGridViewCellStyle52;
            this.colSlotF_L2.HeaderText = "";
            this.colSlotF_L2.MaxInputLength = 10;
            this.colSlotF_L2.Name = "colSlotF_L2";
            this.colSlotF_L2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotF_L2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotF_L2.Width = 84;
            // 
            // colSlotG_D1
            // 
            this.colSlotG_D1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle53.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle53.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            dataGridViewCellStyle53.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle53.Format = "0.00";
            dataGridViewCellStyle53.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotG_D1.DefaultCellStyle = dataGridViewCellStyle53;
            this.colSlotG_D1.HeaderText = "Slot G";
            this.colSlotG_D1.MaxInputLength = 10;
            this.colSlotG_D1.Name = "colSlotG_D1";
            this.colSlotG_D1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotG_D1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotG_D1.Width = 84;
            // 
            // colSlotG_S1
            // 
            this.colSlotG_S1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle54.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle54.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            dataGridViewCellStyle54.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle54.Format = "0.00";
            dataGridViewCellStyle54.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotG_S1.DefaultCellStyle = dataGridViewCellStyle54;
            this.colSlotG_S1.HeaderText = "";
            this.colSlotG_S1.MaxInputLength = 10;
            this.colSlotG_S1.Name = "colSlotG_S1";
            this.colSlotG_S1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotG_S1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotG_S1.Width = 84;
            // 
            // colSlotG_L1
            // 
            this.colSlotG_L1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle55.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle55.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            dataGridViewCellStyle55.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle55.Format = "0.00";
            dataGridViewCellStyle55.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotG_L1.DefaultCellStyle = dataGridViewCellStyle55;
            this.colSlotG_L1.HeaderText = "";
            this.colSlotG_L1.MaxInputLength = 10;
            this.colSlotG_L1.Name = "colSlotG_L1";
            this.colSlotG_L1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotG_L1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotG_L1.Width = 84;
            // 
            // colSlotG_D2
            // 
            this.colSlotG_D2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle56.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle56.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            dataGridViewCellStyle56.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle56.Format = "0.00";
            dataGridViewCellStyle56.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotG_D2.DefaultCellStyle = dataGridViewCellStyle56;
            this.colSlotG_D2.HeaderText = "";
            this.colSlotG_D2.MaxInputLength = 10;
            this.colSlotG_D2.Name = "colSlotG_D2";
            this.colSlotG_D2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotG_D2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotG_D2.Width = 84;
            // 
            // colSlotG_S2
            // 
            this.colSlotG_S2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle57.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle57.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            dataGridViewCellStyle57.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle57.Format = "0.00";
            dataGridViewCellStyle57.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotG_S2.DefaultCellStyle = dataGridViewCellStyle57;
            this.colSlotG_S2.HeaderText = "";
            this.colSlotG_S2.MaxInputLength = 10;
            this.colSlotG_S2.Name = "colSlotG_S2";
            this.colSlotG_S2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotG_S2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotG_S2.Width = 84;
            // 
            // colSlotG_L2
            // 
            this.colSlotG_L2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle58.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle58.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            dataGridViewCellStyle58.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle58.Format = "0.00";
            dataGridViewCellStyle58.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotG_L2.DefaultCellStyle = dataGridViewCellStyle58;
            this.colSlotG_L2.HeaderText = "";
            this.colSlotG_L2.MaxInputLength = 10;
            this.colSlotG_L2.Name = "colSlotG_L2";
            this.colSlotG_L2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotG_L2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotG_L2.Width = 84;
            // 
            // colSlotH_D1
            // 
            this.colSlotH_D1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle59.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle59.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            dataGridViewCellStyle59.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle59.Format = "0.00";
            dataGridViewCellStyle59.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotH_D1.DefaultCellStyle = dataGridViewCellStyle59;
            this.colSlotH_D1.HeaderText = "Slot H";
            this.colSlotH_D1.MaxInputLength = 10;
            this.colSlotH_D1.Name = "colSlotH_D1";
            this.colSlotH_D1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotH_D1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotH_D1.Width = 84;
            // 
            // colSlotH_S1
            // 
            this.colSlotH_S1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle60.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle60.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            dataGridViewCellStyle60.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle60.Format = "0.00";
            dataGridViewCellStyle60.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotH_S1.DefaultCellStyle = dataGridViewCellStyle60;
            this.colSlotH_S1.HeaderText = "";
            this.colSlotH_S1.MaxInputLength = 10;
            this.colSlotH_S1.Name = "colSlotH_S1";
            this.colSlotH_S1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotH_S1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotH_S1.Width = 84;
            // 
            // colSlotH_L1
            // 
            this.colSlotH_L1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle61.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle61.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            dataGridViewCellStyle61.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle61.Format = "0.00";
            dataGridViewCellStyle61.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotH_L1.DefaultCellStyle = dataGridViewCellStyle61;
            this.colSlotH_L1.HeaderText = "";
            this.colSlotH_L1.MaxInputLength = 10;
            this.colSlotH_L1.Name = "colSlotH_L1";
            this.colSlotH_L1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotH_L1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotH_L1.Width = 84;
            // 
            // colSlotH_D2
            // 
            this.colSlotH_D2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle62.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle62.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            dataGridViewCellStyle62.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle62.Format = "0.00";
            dataGridViewCellStyle62.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotH_D2.DefaultCellStyle = dataGridViewCellStyle62;
            this.colSlotH_D2.HeaderText = "";
            this.colSlotH_D2.MaxInputLength = 10;
            this.colSlotH_D2.Name = "colSlotH_D2";
            this.colSlotH_D2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotH_D2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotH_D2.Width = 84;
            // 
            // colSlotH_S2
            // 
            this.colSlotH_S2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle63.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle63.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            dataGridViewCellStyle63.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle63.Format = "0.00";
            dataGridViewCellStyle63.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotH_S2.DefaultCellStyle = dataGridViewCellStyle63;
            this.colSlotH_S2.HeaderText = "";
            this.colSlotH_S2.MaxInputLength = 10;
            this.colSlotH_S2.Name = "colSlotH_S2";
            this.colSlotH_S2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotH_S2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotH_S2.Width = 84;
            // 
            // colSlotH_L2
            // 
            this.colSlotH_L2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle64.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle64.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            dataGridViewCellStyle64.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle64.Format = "0.00";
            dataGridViewCellStyle64.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotH_L2.DefaultCellStyle = dataGridViewCellStyle64;
            this.colSlotH_L2.HeaderText = "";
            this.colSlotH_L2.MaxInputLength = 10;
            this.colSlotH_L2.Name = "colSlotH_L2";
            this.colSlotH_L2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotH_L2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotH_L2.Width = 84;
            // 
            // colSlotI_D1
            // 
            this.colSlotI_D1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle65.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle65.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            dataGridViewCellStyle65.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle65.Format = "0.00";
            dataGridViewCellStyle65.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotI_D1.DefaultCellStyle = dataGridViewCellStyle65;
            this.colSlotI_D1.HeaderText = "Slot I";
            this.colSlotI_D1.MaxInputLength = 10;
            this.colSlotI_D1.Name = "colSlotI_D1";
            this.colSlotI_D1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotI_D1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotI_D1.Width = 84;
            // 
            // colSlotI_S1
            // 
            this.colSlotI_S1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle66.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle66.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            dataGridViewCellStyle66.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle66.Format = "0.00";
            dataGridViewCellStyle66.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotI_S1.DefaultCellStyle = dataGridViewCellStyle66;
            this.colSlotI_S1.HeaderText = "";
            this.colSlotI_S1.MaxInputLength = 10;
            this.colSlotI_S1.Name = "colSlotI_S1";
            this.colSlotI_S1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotI_S1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotI_S1.Width = 84;
            // 
            // colSlotI_L1
            // 
            this.colSlotI_L1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle67.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle67.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            dataGridViewCellStyle67.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle67.Format = "0.00";
            dataGridViewCellStyle67.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotI_L1.DefaultCellStyle = dataGridViewCellStyle67;
            this.colSlotI_L1.HeaderText = "";
            this.colSlotI_L1.MaxInputLength = 10;
            this.colSlotI_L1.Name = "colSlotI_L1";
            this.colSlotI_L1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotI_L1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotI_L1.Width = 84;
            // 
            // colSlotI_D2
            // 
            this.colSlotI_D2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle68.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle68.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            dataGridViewCellStyle68.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle68.Format = "0.00";
            dataGridViewCellStyle68.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotI_D2.DefaultCellStyle = dataGridViewCellStyle68;
            this.colSlotI_D2.HeaderText = "";
            this.colSlotI_D2.MaxInputLength = 10;
            this.colSlotI_D2.Name = "colSlotI_D2";
            this.colSlotI_D2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotI_D2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotI_D2.Width = 84;
            // 
            // colSlotI_S2
            // 
            this.colSlotI_S2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle69.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle69.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            dataGridViewCellStyle69.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle69.Format = "0.00";
            dataGridViewCellStyle69.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotI_S2.DefaultCellStyle = dataGridViewCellStyle69;
            this.colSlotI_S2.HeaderText = "";
            this.colSlotI_S2.MaxInputLength = 10;
            this.colSlotI_S2.Name = "colSlotI_S2";
            this.colSlotI_S2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotI_S2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotI_S2.Width = 84;
            // 
            // colSlotI_L2
            // 
            this.colSlotI_L2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle70.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle70.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            dataGridViewCellStyle70.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle70.Format = "0.00";
            dataGridViewCellStyle70.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlotI_L2.DefaultCellStyle = dataGridViewCellStyle70;
            this.colSlotI_L2.HeaderText = "";
            this.colSlotI_L2.MaxInputLength = 10;
            this.colSlotI_L2.Name = "colSlotI_L2";
            this.colSlotI_L2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotI_L2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotI_L2.Width = 84;
            // 
            // colSlotJ_D1
            // 
            this.colSlotJ_D1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colSlotJ_D1.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle(dataGridViewCellStyle70);
            this.colSlotJ_D1.HeaderText = "Slot J";
            this.colSlotJ_D1.MaxInputLength = 10;
            this.colSlotJ_D1.Name = "colSlotJ_D1";
            this.colSlotJ_D1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotJ_D1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotJ_D1.Width = 84;
            // 
            // colSlotJ_S1
            // 
            this.colSlotJ_S1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colSlotJ_S1.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle(dataGridViewCellStyle70);
            this.colSlotJ_S1.HeaderText = "";
            this.colSlotJ_S1.MaxInputLength = 10;
            this.colSlotJ_S1.Name = "colSlotJ_S1";
            this.colSlotJ_S1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotJ_S1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotJ_S1.Width = 84;
            // 
            // colSlotJ_L1
            // 
            this.colSlotJ_L1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colSlotJ_L1.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle(dataGridViewCellStyle70);
            this.colSlotJ_L1.HeaderText = "";
            this.colSlotJ_L1.MaxInputLength = 10;
            this.colSlotJ_L1.Name = "colSlotJ_L1";
            this.colSlotJ_L1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotJ_L1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotJ_L1.Width = 84;
            // 
            // colSlotJ_D2
            // 
            this.colSlotJ_D2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colSlotJ_D2.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle(dataGridViewCellStyle70);
            this.colSlotJ_D2.HeaderText = "";
            this.colSlotJ_D2.Name = "colSlotJ_D2";
            this.colSlotJ_D2.Width = 84;
            // 
            // colSlotJ_S2
            // 
            this.colSlotJ_S2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colSlotJ_S2.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle(dataGridViewCellStyle70);
            this.colSlotJ_S2.HeaderText = "";
            this.colSlotJ_S2.MaxInputLength = 10;
            this.colSlotJ_S2.Name = "colSlotJ_S2";
            this.colSlotJ_S2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotJ_S2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotJ_S2.Width = 84;
            // 
            // colSlotJ_L2
            // 
            this.colSlotJ_L2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colSlotJ_L2.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle(dataGridViewCellStyle70);
            this.colSlotJ_L2.HeaderText = "";
            this.colSlotJ_L2.MaxInputLength = 10;
            this.colSlotJ_L2.Name = "colSlotJ_L2";
            this.colSlotJ_L2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotJ_L2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotJ_L2.Width = 84;
            // 
            // colSlotK_D1
            // 
            this.colSlotK_D1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colSlotK_D1.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle(dataGridViewCellStyle70);
            this.colSlotK_D1.HeaderText = "Slot K";
            this.colSlotK_D1.MaxInputLength = 10;
            this.colSlotK_D1.Name = "colSlotK_D1";
            this.colSlotK_D1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotK_D1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotK_D1.Width = 84;
            // 
            // colSlotK_S1
            // 
            this.colSlotK_S1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colSlotK_S1.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle(dataGridViewCellStyle70);
            this.colSlotK_S1.HeaderText = "";
            this.colSlotK_S1.MaxInputLength = 10;
            this.colSlotK_S1.Name = "colSlotK_S1";
            this.colSlotK_S1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotK_S1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotK_S1.Width = 84;
            // 
            // colSlotK_L1
            // 
            this.colSlotK_L1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colSlotK_L1.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle(dataGridViewCellStyle70);
            this.colSlotK_L1.HeaderText = "";
            this.colSlotK_L1.MaxInputLength = 10;
            this.colSlotK_L1.Name = "colSlotK_L1";
            this.colSlotK_L1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotK_L1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotK_L1.Width = 84;
            // 
            // colSlotK_D2
            // 
            this.colSlotK_D2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colSlotK_D2.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle(dataGridViewCellStyle70);
            this.colSlotK_D2.HeaderText = "";
            this.colSlotK_D2.MaxInputLength = 10;
            this.colSlotK_D2.Name = "colSlotK_D2";
            this.colSlotK_D2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotK_D2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotK_D2.Width = 84;
            // 
            // colSlotK_S2
            // 
            this.colSlotK_S2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colSlotK_S2.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle(dataGridViewCellStyle70);
            this.colSlotK_S2.HeaderText = "";
            this.colSlotK_S2.MaxInputLength = 10;
            this.colSlotK_S2.Name = "colSlotK_S2";
            this.colSlotK_S2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotK_S2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotK_S2.Width = 84;
            // 
            // colSlotK_L2
            // 
            this.colSlotK_L2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colSlotK_L2.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle(dataGridViewCellStyle70);
            this.colSlotK_L2.HeaderText = "";
            this.colSlotK_L2.MaxInputLength = 10;
            this.colSlotK_L2.Name = "colSlotK_L2";
            this.colSlotK_L2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotK_L2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotK_L2.Width = 84;
            // 
            // colSlotL_D1
            // 
            this.colSlotL_D1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colSlotL_D1.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle(dataGridViewCellStyle70);
            this.colSlotL_D1.HeaderText = "Slot L";
            this.colSlotL_D1.MaxInputLength = 10;
            this.colSlotL_D1.Name = "colSlotL_D1";
            this.colSlotL_D1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotL_D1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotL_D1.Width = 84;
            // 
            // colSlotL_S1
            // 
            this.colSlotL_S1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colSlotL_S1.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle(dataGridViewCellStyle70);
            this.colSlotL_S1.HeaderText = "";
            this.colSlotL_S1.MaxInputLength = 10;
            this.colSlotL_S1.Name = "colSlotL_S1";
            this.colSlotL_S1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotL_S1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotL_S1.Width = 84;
            // 
            // colSlotL_L1
            // 
            this.colSlotL_L1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colSlotL_L1.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle(dataGridViewCellStyle70);
            this.colSlotL_L1.HeaderText = "";
            this.colSlotL_L1.MaxInputLength = 10;
            this.colSlotL_L1.Name = "colSlotL_L1";
            this.colSlotL_L1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotL_L1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotL_L1.Width = 84;
            // 
            // colSlotL_D2
            // 
            this.colSlotL_D2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colSlotL_D2.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle(dataGridViewCellStyle70);
            this.colSlotL_D2.HeaderText = "";
            this.colSlotL_D2.MaxInputLength = 10;
            this.colSlotL_D2.Name = "colSlotL_D2";
            this.colSlotL_D2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotL_D2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotL_D2.Width = 84;
            // 
            // colSlotL_S2
            // 
            this.colSlotL_S2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colSlotL_S2.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle(dataGridViewCellStyle70);
            this.colSlotL_S2.HeaderText = "";
            this.colSlotL_S2.MaxInputLength = 10;
            this.colSlotL_S2.Name = "colSlotL_S2";
            this.colSlotL_S2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotL_S2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotL_S2.Width = 84;
            // 
            // colSlotL_L2
            // 
            this.colSlotL_L2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colSlotL_L2.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle(dataGridViewCellStyle70);
            this.colSlotL_L2.HeaderText = "";
            this.colSlotL_L2.MaxInputLength = 10;
            this.colSlotL_L2.Name = "colSlotL_L2";
            this.colSlotL_L2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSlotL_L2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlotL_L2.Width = 84;
            // 
            // colOperationADPDCL
            // 
            this.colOperationADPDCL.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colOperationADPDCL.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle(dataGridViewCellStyle70);
            this.colOperationADPDCL.HeaderText = "Operation";
            this.colOperationADPDCL.MaxInputLength = 10;
            this.colOperationADPDCL.Name = "colOperationADPDCL";
            this.colOperationADPDCL.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colOperationADPDCL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Statistics
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = MetroFramework.Forms.MetroFormBorderStyle.FixedSingle;
            this.ClientSize = new System.Drawing.Size(1001, 550);
            this.Controls.Add(this.tableLayoutStat);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1003, 550);
            this.MinimumSize = new System.Drawing.Size(390, 550);
            this.Name = "Statistics";
            this.Padding = new System.Windows.Forms.Padding(20, 60, 10, 10);
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.None;
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Statistics";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.StatisticsUpdate_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.nudSampleWindow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgStat)).EndInit();
            this.statContextmenu.ResumeLayout(false);
            this.tableLayoutStat.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.toolStripStatistics.ResumeLayout(false);
            this.toolStripStatistics.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
