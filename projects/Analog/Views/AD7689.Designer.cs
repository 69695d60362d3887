namespace Analog.Views
{
    partial class AD7689
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.zedGraph_ECG_HR = new ZedGraph.ZedGraphControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.zedGraph_TEMP = new ZedGraph.ZedGraphControl();
            this.tlp_Config = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.gb_lead = new System.Windows.Forms.GroupBox();
            this.lbl_electrode_info = new System.Windows.Forms.Label();
            this.pb_info = new System.Windows.Forms.PictureBox();
            this.gb_eda = new System.Windows.Forms.GroupBox();
            this.label1 = new MetroFramework.Controls.MetroLabel();
            this.cmb_eda_filter = new MetroFramework.Controls.MetroComboBox();
            this.gb_Ecg = new System.Windows.Forms.GroupBox();
            this.lbl_electrode_type = new MetroFramework.Controls.MetroLabel();
            this.cb_ECG_ADC_Selection = new MetroFramework.Controls.MetroComboBox();
            this.cmb_electrode_type = new MetroFramework.Controls.MetroComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new MetroFramework.Controls.MetroLabel();
            this.label9 = new MetroFramework.Controls.MetroLabel();
            this.cb_ecgtype = new MetroFramework.Controls.MetroComboBox();
            this.cb_fs_selection = new MetroFramework.Controls.MetroComboBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.zedGraph_EDA_Phase = new ZedGraph.ZedGraphControl();
            this.zedGraph_EDA_Module = new ZedGraph.ZedGraphControl();
            this.zedGraph_ECG = new ZedGraph.ZedGraphControl();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.cb_ecg = new MetroFramework.Controls.MetroCheckBox();
            this.cb_Ad7689Logging = new MetroFramework.Controls.MetroCheckBox();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.tlp_EDA = new System.Windows.Forms.TableLayoutPanel();
            this.cb_eda = new MetroFramework.Controls.MetroCheckBox();
            this.cb_EDAscaling = new MetroFramework.Controls.MetroCheckBox();
            this.rb_EDA_Admit = new MetroFramework.Controls.MetroRadioButton();
            this.rb_EDA_Imp = new MetroFramework.Controls.MetroRadioButton();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.cb_body_temp = new MetroFramework.Controls.MetroCheckBox();
            this.cb_temp = new MetroFramework.Controls.MetroCheckBox();
            this.cb_pcb_temp = new MetroFramework.Controls.MetroCheckBox();
            this.gb_save_data = new System.Windows.Forms.GroupBox();
            this.cbSaveRawData_Temp = new MetroFramework.Controls.MetroCheckBox();
            this.cbSaveRawData_EDA = new MetroFramework.Controls.MetroCheckBox();
            this.cbSaveRawData = new MetroFramework.Controls.MetroCheckBox();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tlp_Config.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this.gb_lead.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_info)).BeginInit();
            this.gb_eda.SuspendLayout();
            this.gb_Ecg.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.tlp_EDA.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.gb_save_data.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_Opr_selection
            // 
            this.btn_Opr_selection.Location = new System.Drawing.Point(618, 69);
            // 
            // btn_cal_selection
            // 
            this.btn_cal_selection.Location = new System.Drawing.Point(708, 69);
            // 
            // btn_stat
            // 
            this.btn_stat.Location = new System.Drawing.Point(801, 69);
            // 
            // btn_test_command
            // 
            this.btn_test_command.Location = new System.Drawing.Point(509, 69);

            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tableLayoutPanel3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(20, 112);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1140, 624);
            this.panel1.TabIndex = 16;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60.87315F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 39.12685F));
            this.tableLayoutPanel3.Controls.Add(this.zedGraph_ECG_HR, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel1, 1, 3);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel2, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.zedGraph_ECG, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel5, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel6, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel7, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.gb_save_data, 1, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 4;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 6.564886F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 32.36641F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.923664F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 51.14504F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(1140, 624);
            this.tableLayoutPanel3.TabIndex = 17;
            this.tableLayoutPanel3.Paint += new System.Windows.Forms.PaintEventHandler(this.tableLayoutPanel3_Paint);
            // 
            // zedGraph_ECG_HR
            // 
            this.zedGraph_ECG_HR.CapacitanceValue = new decimal(new int[] {
            470,
            0,
            0,
            0});
            this.zedGraph_ECG_HR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraph_ECG_HR.IsAutoScaleEnabled = true;
            this.zedGraph_ECG_HR.IsCapacitanceEnabled = true;
            this.zedGraph_ECG_HR.IsCapacitanceValueChanged = false;
            this.zedGraph_ECG_HR.IsCapOptionEnabled = false;
            this.zedGraph_ECG_HR.IsCTRUnitEnabled = false;
            this.zedGraph_ECG_HR.IsLineMedium = true;
            this.zedGraph_ECG_HR.IsLineThick = false;
            this.zedGraph_ECG_HR.IsLineThin = false;
            this.zedGraph_ECG_HR.IsLineWidthCheckedChanged = false;
            this.zedGraph_ECG_HR.IsLineWidthEnabled = true;
            this.zedGraph_ECG_HR.IsManualScaleEnabled = false;
            this.zedGraph_ECG_HR.IsMoreOptionEnabled = false;
            this.zedGraph_ECG_HR.IsOffsetCheckedChanged = false;
            this.zedGraph_ECG_HR.IsOffsetEnabled = true;
            this.zedGraph_ECG_HR.IsQoffset = false;
            this.zedGraph_ECG_HR.IsSampleCountChanged = false;
            this.zedGraph_ECG_HR.IsSampleCountEnabled = true;
            this.zedGraph_ECG_HR.IsScaleAuto = false;
            this.zedGraph_ECG_HR.IsScaleManual = false;
            this.zedGraph_ECG_HR.IsScaleSamples = true;
            this.zedGraph_ECG_HR.IsScaleSeconds = false;
            this.zedGraph_ECG_HR.IsStatsOffset = false;
            this.zedGraph_ECG_HR.IsStatsOffsetEnabled = true;
            this.zedGraph_ECG_HR.IsUnitCount = true;
            this.zedGraph_ECG_HR.IsUnitCTR = false;
            this.zedGraph_ECG_HR.IsUnitEnabled = false;
            this.zedGraph_ECG_HR.IsUnitPTR = false;
            this.zedGraph_ECG_HR.IsUnituV = false;
            this.zedGraph_ECG_HR.IsuVUnitEnabled = true;
            this.zedGraph_ECG_HR.IsXAxisEnabled = false;
            this.zedGraph_ECG_HR.IsYAxisEnabled = true;
            this.zedGraph_ECG_HR.Location = new System.Drawing.Point(697, 44);
            this.zedGraph_ECG_HR.Margin = new System.Windows.Forms.Padding(4);
            this.zedGraph_ECG_HR.Name = "zedGraph_ECG_HR";
            this.zedGraph_ECG_HR.SampleCountValue = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.zedGraph_ECG_HR.ScaleMaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.zedGraph_ECG_HR.ScaleMinValue = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.zedGraph_ECG_HR.ScrollGrace = 0D;
            this.zedGraph_ECG_HR.ScrollMaxX = 0D;
            this.zedGraph_ECG_HR.ScrollMaxY = 0D;
            this.zedGraph_ECG_HR.ScrollMaxY2 = 0D;
            this.zedGraph_ECG_HR.ScrollMinX = 0D;
            this.zedGraph_ECG_HR.ScrollMinY = 0D;
            this.zedGraph_ECG_HR.ScrollMinY2 = 0D;
            this.zedGraph_ECG_HR.showOffset = true;
            this.zedGraph_ECG_HR.showUnit = true;
            this.zedGraph_ECG_HR.Size = new System.Drawing.Size(439, 193);
            this.zedGraph_ECG_HR.TabIndex = 19;
            this.zedGraph_ECG_HR.ContextMenuExportToClipboard += new ZedGraph.ZedGraphControl.ContextMenuClipBoardEventHandler(this.zedGraph_ECG_HR_ContextMenuExportToClipboard);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.zedGraph_TEMP, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tlp_Config, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(696, 305);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 51.40187F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 48.59813F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(441, 316);
            this.tableLayoutPanel1.TabIndex = 58;
            // 
            // zedGraph_TEMP
            // 
            this.zedGraph_TEMP.CapacitanceValue = new decimal(new int[] {
            470,
            0,
            0,
            0});
            this.zedGraph_TEMP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraph_TEMP.IsAutoScaleEnabled = true;
            this.zedGraph_TEMP.IsCapacitanceEnabled = true;
            this.zedGraph_TEMP.IsCapacitanceValueChanged = false;
            this.zedGraph_TEMP.IsCapOptionEnabled = false;
            this.zedGraph_TEMP.IsCTRUnitEnabled = false;
            this.zedGraph_TEMP.IsLineMedium = true;
            this.zedGraph_TEMP.IsLineThick = false;
            this.zedGraph_TEMP.IsLineThin = false;
            this.zedGraph_TEMP.IsLineWidthCheckedChanged = false;
            this.zedGraph_TEMP.IsLineWidthEnabled = true;
            this.zedGraph_TEMP.IsManualScaleEnabled = false;
            this.zedGraph_TEMP.IsMoreOptionEnabled = false;
            this.zedGraph_TEMP.IsOffsetCheckedChanged = false;
            this.zedGraph_TEMP.IsOffsetEnabled = true;
            this.zedGraph_TEMP.IsQoffset = false;
            this.zedGraph_TEMP.IsSampleCountChanged = false;
            this.zedGraph_TEMP.IsSampleCountEnabled = true;
            this.zedGraph_TEMP.IsScaleAuto = false;
            this.zedGraph_TEMP.IsScaleManual = false;
            this.zedGraph_TEMP.IsScaleSamples = true;
            this.zedGraph_TEMP.IsScaleSeconds = false;
            this.zedGraph_TEMP.IsStatsOffset = false;
            this.zedGraph_TEMP.IsStatsOffsetEnabled = true;
            this.zedGraph_TEMP.IsUnitCount = true;
            this.zedGraph_TEMP.IsUnitCTR = false;
            this.zedGraph_TEMP.IsUnitEnabled = false;
            this.zedGraph_TEMP.IsUnitPTR = false;
            this.zedGraph_TEMP.IsUnituV = false;
            this.zedGraph_TEMP.IsuVUnitEnabled = true;
            this.zedGraph_TEMP.IsXAxisEnabled = false;
            this.zedGraph_TEMP.IsYAxisEnabled = true;
            this.zedGraph_TEMP.Location = new System.Drawing.Point(4, 4);
            this.zedGraph_TEMP.Margin = new System.Windows.Forms.Padding(4);
            this.zedGraph_TEMP.Name = "zedGraph_TEMP";
            this.zedGraph_TEMP.SampleCountValue = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.zedGraph_TEMP.ScaleMaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.zedGraph_TEMP.ScaleMinValue = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.zedGraph_TEMP.ScrollGrace = 0D;
            this.zedGraph_TEMP.ScrollMaxX = 0D;
            this.zedGraph_TEMP.ScrollMaxY = 0D;
            this.zedGraph_TEMP.ScrollMaxY2 = 0D;
            this.zedGraph_TEMP.ScrollMinX = 0D;
            this.zedGraph_TEMP.ScrollMinY = 0D;
            this.zedGraph_TEMP.ScrollMinY2 = 0D;
            this.zedGraph_TEMP.showOffset = true;
            this.zedGraph_TEMP.showUnit = true;
            this.zedGraph_TEMP.Size = new System.Drawing.Size(433, 154);
            this.zedGraph_TEMP.TabIndex = 17;
            this.zedGraph_TEMP.ContextMenuExportToClipboard += new ZedGraph.ZedGraphControl.ContextMenuClipBoardEventHandler(this.zedGraph_TEMP_ContextMenuExportToClipboard);
            // 
            // tlp_Config
            // 
            this.tlp_Config.ColumnCount = 2;
            this.tlp_Config.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 54.12027F));
            this.tlp_Config.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45.87973F));
            this.tlp_Config.Controls.Add(this.tableLayoutPanel8, 1, 0);
            this.tlp_Config.Controls.Add(this.gb_Ecg, 0, 0);
            this.tlp_Config.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_Config.Location = new System.Drawing.Point(3, 165);
            this.tlp_Config.Name = "tlp_Config";
            this.tlp_Config.RowCount = 1;
            this.tlp_Config.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_Config.Size = new System.Drawing.Size(435, 148);
            this.tlp_Config.TabIndex = 18;
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.ColumnCount = 1;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.Controls.Add(this.gb_lead, 0, 1);
            this.tableLayoutPanel8.Controls.Add(this.gb_eda, 0, 0);
            this.tableLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel8.Location = new System.Drawing.Point(238, 3);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.RowCount = 2;
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 42.16867F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 57.83133F));
            this.tableLayoutPanel8.Size = new System.Drawing.Size(194, 142);
            this.tableLayoutPanel8.TabIndex = 18;
            // 
            // gb_lead
            // 
            this.gb_lead.Controls.Add(this.lbl_electrode_info);
            this.gb_lead.Controls.Add(this.pb_info);
            this.gb_lead.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_lead.Location = new System.Drawing.Point(3, 62);
            this.gb_lead.Name = "gb_lead";
            this.gb_lead.Size = new System.Drawing.Size(188, 77);
            this.gb_lead.TabIndex = 64;
            this.gb_lead.TabStop = false;
            this.gb_lead.Text = "Lead Status";
            // 
            // lbl_electrode_info
            // 
            this.lbl_electrode_info.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_electrode_info.AutoSize = true;
            this.lbl_electrode_info.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_electrode_info.Location = new System.Drawing.Point(15, 57);
            this.lbl_electrode_info.Name = "lbl_electrode_info";
            this.lbl_electrode_info.Size = new System.Drawing.Size(155, 15);
            this.lbl_electrode_info.TabIndex = 14;
            this.lbl_electrode_info.Text = "Touch electrode to get data";
            // 
            // pb_info
            // 
            this.pb_info.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pb_info.ErrorImage = null;
            this.pb_info.Image = global::ECG_EDA.Properties.Resources.ecgUnselected;
            this.pb_info.Location = new System.Drawing.Point(69, 13);
            this.pb_info.Name = "pb_info";
            this.pb_info.Size = new System.Drawing.Size(52, 38);
            this.pb_info.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_info.TabIndex = 3;
            this.pb_info.TabStop = false;
            // 
            // gb_eda
            // 
            this.gb_eda.Controls.Add(this.label1);
            this.gb_eda.Controls.Add(this.cmb_eda_filter);
            this.gb_eda.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_eda.Enabled = false;
            this.gb_eda.Location = new System.Drawing.Point(3, 3);
            this.gb_eda.Name = "gb_eda";
            this.gb_eda.Size = new System.Drawing.Size(188, 53);
            this.gb_eda.TabIndex = 63;
            this.gb_eda.TabStop = false;
            this.gb_eda.Text = "EDA";
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label1.AutoSize = true;
            this.label1.FontSize = MetroFramework.MetroLabelSize.Small;
            this.label1.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.label1.Location = new System.Drawing.Point(15, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(39, 15);
            this.label1.TabIndex = 61;
            this.label1.Text = "Filter :";
            this.label1.UseCustomBackColor = true;
            this.label1.UseCustomForeColor = true;
            // 
            // cmb_eda_filter
            // 
            this.cmb_eda_filter.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cmb_eda_filter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_eda_filter.FormattingEnabled = true;
            this.cmb_eda_filter.ItemHeight = 23;
            this.cmb_eda_filter.Items.AddRange(new object[] {
            "50Hz",
            "60Hz"});
            this.cmb_eda_filter.Location = new System.Drawing.Point(61, 15);
            this.cmb_eda_filter.Name = "cmb_eda_filter";
            this.cmb_eda_filter.Size = new System.Drawing.Size(106, 29);
            this.cmb_eda_filter.TabIndex = 60;
            this.cmb_eda_filter.UseSelectable = true;
            this.cmb_eda_filter.SelectedIndexChanged += new System.EventHandler(this.cmb_eda_filter_SelectedIndexChanged);
            // 
            // gb_Ecg
            // 
            this.gb_Ecg.Controls.Add(this.lbl_electrode_type);
            this.gb_Ecg.Controls.Add(this.cb_ECG_ADC_Selection);
            this.gb_Ecg.Controls.Add(this.cmb_electrode_type);
            this.gb_Ecg.Controls.Add(this.label8);
            this.gb_Ecg.Controls.Add(this.label6);
            this.gb_Ecg.Controls.Add(this.label9);
            this.gb_Ecg.Controls.Add(this.cb_ecgtype);
            this.gb_Ecg.Controls.Add(this.cb_fs_selection);
            this.gb_Ecg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_Ecg.Enabled = false;
            this.gb_Ecg.Location = new System.Drawing.Point(3, 3);
            this.gb_Ecg.Name = "gb_Ecg";
            this.gb_Ecg.Size = new System.Drawing.Size(229, 142);
            this.gb_Ecg.TabIndex = 62;
            this.gb_Ecg.TabStop = false;
            this.gb_Ecg.Text = "ECG";
            // 
            // lbl_electrode_type
            // 
            this.lbl_electrode_type.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_electrode_type.AutoSize = true;
            this.lbl_electrode_type.FontSize = MetroFramework.MetroLabelSize.Small;
            this.lbl_electrode_type.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lbl_electrode_type.Location = new System.Drawing.Point(6, 86);
            this.lbl_electrode_type.Name = "lbl_electrode_type";
            this.lbl_electrode_type.Size = new System.Drawing.Size(90, 15);
            this.lbl_electrode_type.TabIndex = 72;
            this.lbl_electrode_type.Text = "Electrode Type :";
            // 
            // cb_ECG_ADC_Selection
            // 
            this.cb_ECG_ADC_Selection.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cb_ECG_ADC_Selection.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cb_ECG_ADC_Selection.FormattingEnabled = true;
            this.cb_ECG_ADC_Selection.ItemHeight = 23;
            this.cb_ECG_ADC_Selection.Items.AddRange(new object[] {
            "AD7689 ADC",
            "ADuCM3029",
            "ADPD ADC"});
            this.cb_ECG_ADC_Selection.Location = new System.Drawing.Point(99, 111);
            this.cb_ECG_ADC_Selection.Name = "cb_ECG_ADC_Selection";
            this.cb_ECG_ADC_Selection.Size = new System.Drawing.Size(124, 29);
            this.cb_ECG_ADC_Selection.TabIndex = 60;
            this.cb_ECG_ADC_Selection.UseSelectable = true;
            this.cb_ECG_ADC_Selection.Visible = false;
            this.cb_ECG_ADC_Selection.SelectedIndexChanged += new System.EventHandler(this.cb_ECG_ADC_Selection_SelectedIndexChanged);
            // 
            // cmb_electrode_type
            // 
            this.cmb_electrode_type.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cmb_electrode_type.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_electrode_type.FormattingEnabled = true;
            this.cmb_electrode_type.ItemHeight = 23;
            this.cmb_electrode_type.Items.AddRange(new object[] {
            "CASE",
            "LATERAL"});
            this.cmb_electrode_type.Location = new System.Drawing.Point(99, 79);
            this.cmb_electrode_type.Name = "cmb_electrode_type";
            this.cmb_electrode_type.Size = new System.Drawing.Size(123, 29);
            this.cmb_electrode_type.TabIndex = 70;
            this.cmb_electrode_type.UseSelectable = true;
            // 
            // label8
            // 
            this.label8.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(15, 119);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(80, 13);
            this.label8.TabIndex = 59;
            this.label8.Text = "ADC selection :";
            this.label8.Visible = false;
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label6.AutoSize = true;
            this.label6.FontSize = MetroFramework.MetroLabelSize.Small;
            this.label6.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.label6.Location = new System.Drawing.Point(57, 53);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(38, 15);
            this.label6.TabIndex = 52;
            this.label6.Text = "Type :";
            // 
            // label9
            // 
            this.label9.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label9.AutoSize = true;
            this.label9.FontSize = MetroFramework.MetroLabelSize.Small;
            this.label9.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.label9.Location = new System.Drawing.Point(69, 20);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(25, 15);
            this.label9.TabIndex = 51;
            this.label9.Text = "FS :";
            this.label9.UseCustomBackColor = true;
            this.label9.UseCustomForeColor = true;
            // 
            // cb_ecgtype
            // 
            this.cb_ecgtype.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cb_ecgtype.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cb_ecgtype.FormattingEnabled = true;
            this.cb_ecgtype.ItemHeight = 23;
            this.cb_ecgtype.Items.AddRange(new object[] {
            "SPORT",
            "MONITOR"});
            this.cb_ecgtype.Location = new System.Drawing.Point(100, 46);
            this.cb_ecgtype.Name = "cb_ecgtype";
            this.cb_ecgtype.Size = new System.Drawing.Size(123, 29);
            this.cb_ecgtype.TabIndex = 50;
            this.cb_ecgtype.UseSelectable = true;
            // 
            // cb_fs_selection
            // 
            this.cb_fs_selection.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cb_fs_selection.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cb_fs_selection.FormattingEnabled = true;
            this.cb_fs_selection.ItemHeight = 23;
            this.cb_fs_selection.Items.AddRange(new object[] {
            "50Hz",
            "100Hz",
            "200Hz",
            "400Hz"});
            this.cb_fs_selection.Location = new System.Drawing.Point(100, 13);
            this.cb_fs_selection.Name = "cb_fs_selection";
            this.cb_fs_selection.Size = new System.Drawing.Size(124, 29);
            this.cb_fs_selection.TabIndex = 49;
            this.cb_fs_selection.UseSelectable = true;
            this.cb_fs_selection.SelectedIndexChanged += new System.EventHandler(this.cb_fs_selection_SelectedIndexChanged);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel4, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 305);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(687, 316);
            this.tableLayoutPanel2.TabIndex = 59;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.Controls.Add(this.zedGraph_EDA_Phase, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.zedGraph_EDA_Module, 0, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(681, 310);
            this.tableLayoutPanel4.TabIndex = 60;
            // 
            // zedGraph_EDA_Phase
            // 
            this.zedGraph_EDA_Phase.CapacitanceValue = new decimal(new int[] {
            470,
            0,
            0,
            0});
            this.zedGraph_EDA_Phase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraph_EDA_Phase.IsAutoScaleEnabled = true;
            this.zedGraph_EDA_Phase.IsCapacitanceEnabled = true;
            this.zedGraph_EDA_Phase.IsCapacitanceValueChanged = false;
            this.zedGraph_EDA_Phase.IsCapOptionEnabled = false;
            this.zedGraph_EDA_Phase.IsCTRUnitEnabled = false;
            this.zedGraph_EDA_Phase.IsLineMedium = true;
            this.zedGraph_EDA_Phase.IsLineThick = false;
            this.zedGraph_EDA_Phase.IsLineThin = false;
            this.zedGraph_EDA_Phase.IsLineWidthCheckedChanged = false;
            this.zedGraph_EDA_Phase.IsLineWidthEnabled = true;
            this.zedGraph_EDA_Phase.IsManualScaleEnabled = false;
            this.zedGraph_EDA_Phase.IsMoreOptionEnabled = false;
            this.zedGraph_EDA_Phase.IsOffsetCheckedChanged = false;
            this.zedGraph_EDA_Phase.IsOffsetEnabled = true;
            this.zedGraph_EDA_Phase.IsQoffset = false;
            this.zedGraph_EDA_Phase.IsSampleCountChanged = false;
            this.zedGraph_EDA_Phase.IsSampleCountEnabled = true;
            this.zedGraph_EDA_Phase.IsScaleAuto = false;
            this.zedGraph_EDA_Phase.IsScaleManual = false;
            this.zedGraph_EDA_Phase.IsScaleSamples = true;
            this.zedGraph_EDA_Phase.IsScaleSeconds = false;
            this.zedGraph_EDA_Phase.IsStatsOffset = false;
            this.zedGraph_EDA_Phase.IsStatsOffsetEnabled = true;
            this.zedGraph_EDA_Phase.IsUnitCount = true;
            this.zedGraph_EDA_Phase.IsUnitCTR = false;
            this.zedGraph_EDA_Phase.IsUnitEnabled = false;
            this.zedGraph_EDA_Phase.IsUnitPTR = false;
            this.zedGraph_EDA_Phase.IsUnituV = false;
            this.zedGraph_EDA_Phase.IsuVUnitEnabled = true;
            this.zedGraph_EDA_Phase.IsXAxisEnabled = false;
            this.zedGraph_EDA_Phase.IsYAxisEnabled = true;
            this.zedGraph_EDA_Phase.Location = new System.Drawing.Point(344, 4);
            this.zedGraph_EDA_Phase.Margin = new System.Windows.Forms.Padding(4);
            this.zedGraph_EDA_Phase.Name = "zedGraph_EDA_Phase";
            this.zedGraph_EDA_Phase.SampleCountValue = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.zedGraph_EDA_Phase.ScaleMaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.zedGraph_EDA_Phase.ScaleMinValue = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.zedGraph_EDA_Phase.ScrollGrace = 0D;
            this.zedGraph_EDA_Phase.ScrollMaxX = 0D;
            this.zedGraph_EDA_Phase.ScrollMaxY = 0D;
            this.zedGraph_EDA_Phase.ScrollMaxY2 = 0D;
            this.zedGraph_EDA_Phase.ScrollMinX = 0D;
            this.zedGraph_EDA_Phase.ScrollMinY = 0D;
            this.zedGraph_EDA_Phase.ScrollMinY2 = 0D;
            this.zedGraph_EDA_Phase.showOffset = true;
            this.zedGraph_EDA_Phase.showUnit = true;
            this.zedGraph_EDA_Phase.Size = new System.Drawing.Size(333, 302);
            this.zedGraph_EDA_Phase.TabIndex = 14;
            this.zedGraph_EDA_Phase.ContextMenuExportToClipboard += new ZedGraph.ZedGraphControl.ContextMenuClipBoardEventHandler(this.zedGraph_EDA_Phase_ContextMenuExportToClipboard);
            // 
            // zedGraph_EDA_Module
            // 
            this.zedGraph_EDA_Module.CapacitanceValue = new decimal(new int[] {
            470,
            0,
            0,
            0});
            this.zedGraph_EDA_Module.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraph_EDA_Module.IsAutoScaleEnabled = true;
            this.zedGraph_EDA_Module.IsCapacitanceEnabled = true;
            this.zedGraph_EDA_Module.IsCapacitanceValueChanged = false;
            this.zedGraph_EDA_Module.IsCapOptionEnabled = false;
            this.zedGraph_EDA_Module.IsCTRUnitEnabled = false;
            this.zedGraph_EDA_Module.IsLineMedium = true;
            this.zedGraph_EDA_Module.IsLineThick = false;
            this.zedGraph_EDA_Module.IsLineThin = false;
            this.zedGraph_EDA_Module.IsLineWidthCheckedChanged = false;
            this.zedGraph_EDA_Module.IsLineWidthEnabled = true;
            this.zedGraph_EDA_Module.IsManualScaleEnabled = false;
            this.zedGraph_EDA_Module.IsMoreOptionEnabled = false;
            this.zedGraph_EDA_Module.IsOffsetCheckedChanged = false;
            this.zedGraph_EDA_Module.IsOffsetEnabled = true;
            this.zedGraph_EDA_Module.IsQoffset = false;
            this.zedGraph_EDA_Module.IsSampleCountChanged = false;
            this.zedGraph_EDA_Module.IsSampleCountEnabled = true;
            this.zedGraph_EDA_Module.IsScaleAuto = false;
            this.zedGraph_EDA_Module.IsScaleManual = false;
            this.zedGraph_EDA_Module.IsScaleSamples = true;
            this.zedGraph_EDA_Module.IsScaleSeconds = false;
            this.zedGraph_EDA_Module.IsStatsOffset = false;
            this.zedGraph_EDA_Module.IsStatsOffsetEnabled = true;
            this.zedGraph_EDA_Module.IsUnitCount = true;
            this.zedGraph_EDA_Module.IsUnitCTR = false;
            this.zedGraph_EDA_Module.IsUnitEnabled = false;
            this.zedGraph_EDA_Module.IsUnitPTR = false;
            this.zedGraph_EDA_Module.IsUnituV = false;
            this.zedGraph_EDA_Module.IsuVUnitEnabled = true;
            this.zedGraph_EDA_Module.IsXAxisEnabled = false;
            this.zedGraph_EDA_Module.IsYAxisEnabled = true;
            this.zedGraph_EDA_Module.Location = new System.Drawing.Point(4, 4);
            this.zedGraph_EDA_Module.Margin = new System.Windows.Forms.Padding(4);
            this.zedGraph_EDA_Module.Name = "zedGraph_EDA_Module";
            this.zedGraph_EDA_Module.SampleCountValue = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.zedGraph_EDA_Module.ScaleMaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.zedGraph_EDA_Module.ScaleMinValue = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.zedGraph_EDA_Module.ScrollGrace = 0D;
            this.zedGraph_EDA_Module.ScrollMaxX = 0D;
            this.zedGraph_EDA_Module.ScrollMaxY = 0D;
            this.zedGraph_EDA_Module.ScrollMaxY2 = 0D;
            this.zedGraph_EDA_Module.ScrollMinX = 0D;
            this.zedGraph_EDA_Module.ScrollMinY = 0D;
            this.zedGraph_EDA_Module.ScrollMinY2 = 0D;
            this.zedGraph_EDA_Module.showOffset = true;
            this.zedGraph_EDA_Module.showUnit = true;
            this.zedGraph_EDA_Module.Size = new System.Drawing.Size(332, 302);
            this.zedGraph_EDA_Module.TabIndex = 13;
            this.zedGraph_EDA_Module.ContextMenuExportToClipboard += new ZedGraph.ZedGraphControl.ContextMenuClipBoardEventHandler(this.zedGraph_EDA_ContextMenuExportToClipboard);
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
            this.zedGraph_ECG.IsXAxisEnabled = false;
            this.zedGraph_ECG.IsYAxisEnabled = true;
            this.zedGraph_ECG.Location = new System.Drawing.Point(4, 44);
            this.zedGraph_ECG.Margin = new System.Windows.Forms.Padding(4);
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
            this.zedGraph_ECG.Size = new System.Drawing.Size(685, 193);
            this.zedGraph_ECG.TabIndex = 18;
            this.zedGraph_ECG.ContextMenuExportToClipboard += new ZedGraph.ZedGraphControl.ContextMenuClipBoardEventHandler(this.zedGraph_ECG_ContextMenuExportToClipboard);
            this.zedGraph_ECG.Load += new System.EventHandler(this.zedGraph_ECG_Load);
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 3;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55.86924F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 18.57355F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25.42373F));
            this.tableLayoutPanel5.Controls.Add(this.cb_ecg, 2, 0);
            this.tableLayoutPanel5.Controls.Add(this.cb_Ad7689Logging, 0, 0);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 1;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(687, 34);
            this.tableLayoutPanel5.TabIndex = 60;
            // 
            // cb_ecg
            // 
            this.cb_ecg.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cb_ecg.AutoSize = true;
            this.cb_ecg.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cb_ecg.FontWeight = MetroFramework.MetroCheckBoxWeight.Bold;
            this.cb_ecg.Location = new System.Drawing.Point(549, 7);
            this.cb_ecg.Name = "cb_ecg";
            this.cb_ecg.Size = new System.Drawing.Size(99, 19);
            this.cb_ecg.TabIndex = 7;
            this.cb_ecg.Text = "Enable ECG";
            this.cb_ecg.UseCustomBackColor = true;
            this.cb_ecg.UseCustomForeColor = true;
            this.cb_ecg.UseSelectable = true;
            this.cb_ecg.CheckedChanged += new System.EventHandler(this.cb_ecg_CheckedChanged);
            // 
            // cb_Ad7689Logging
            // 
            this.cb_Ad7689Logging.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cb_Ad7689Logging.AutoSize = true;
            this.cb_Ad7689Logging.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cb_Ad7689Logging.Location = new System.Drawing.Point(140, 7);
            this.cb_Ad7689Logging.Name = "cb_Ad7689Logging";
            this.cb_Ad7689Logging.Size = new System.Drawing.Size(103, 19);
            this.cb_Ad7689Logging.TabIndex = 6;
            this.cb_Ad7689Logging.Text = "Log AD7689";
            this.cb_Ad7689Logging.UseSelectable = true;
            this.cb_Ad7689Logging.Visible = false;
            this.cb_Ad7689Logging.CheckedChanged += new System.EventHandler(this.cb_Ad7689Logging_CheckedChanged);
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.ColumnCount = 4;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.98059F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23.41001F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20.97429F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 21.7862F));
            this.tableLayoutPanel6.Controls.Add(this.tlp_EDA, 3, 0);
            this.tableLayoutPanel6.Controls.Add(this.rb_EDA_Admit, 2, 0);
            this.tableLayoutPanel6.Controls.Add(this.rb_EDA_Imp, 1, 0);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.Location = new System.Drawing.Point(3, 244);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 1;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Size = new System.Drawing.Size(687, 55);
            this.tableLayoutPanel6.TabIndex = 61;
            // 
            // tlp_EDA
            // 
            this.tlp_EDA.ColumnCount = 1;
            this.tlp_EDA.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_EDA.Controls.Add(this.cb_eda, 0, 0);
            this.tlp_EDA.Controls.Add(this.cb_EDAscaling, 0, 1);
            this.tlp_EDA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_EDA.Location = new System.Drawing.Point(539, 3);
            this.tlp_EDA.Name = "tlp_EDA";
            this.tlp_EDA.RowCount = 2;
            this.tlp_EDA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_EDA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_EDA.Size = new System.Drawing.Size(145, 49);
            this.tlp_EDA.TabIndex = 68;
            // 
            // cb_eda
            // 
            this.cb_eda.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cb_eda.AutoSize = true;
            this.cb_eda.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cb_eda.FontWeight = MetroFramework.MetroCheckBoxWeight.Bold;
            this.cb_eda.Location = new System.Drawing.Point(3, 3);
            this.cb_eda.Name = "cb_eda";
            this.cb_eda.Size = new System.Drawing.Size(100, 18);
            this.cb_eda.TabIndex = 64;
            this.cb_eda.Text = "Enable EDA";
            this.cb_eda.UseCustomBackColor = true;
            this.cb_eda.UseCustomForeColor = true;
            this.cb_eda.UseSelectable = true;
            this.cb_eda.CheckedChanged += new System.EventHandler(this.cb_eda_CheckedChanged);
            // 
            // cb_EDAscaling
            // 
            this.cb_EDAscaling.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cb_EDAscaling.AutoSize = true;
            this.cb_EDAscaling.Enabled = false;
            this.cb_EDAscaling.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cb_EDAscaling.Location = new System.Drawing.Point(3, 27);
            this.cb_EDAscaling.Name = "cb_EDAscaling";
            this.cb_EDAscaling.Size = new System.Drawing.Size(124, 19);
            this.cb_EDAscaling.TabIndex = 67;
            this.cb_EDAscaling.Text = "Dynamic Scaling";
            this.cb_EDAscaling.UseCustomBackColor = true;
            this.cb_EDAscaling.UseCustomForeColor = true;
            this.cb_EDAscaling.UseSelectable = true;
            this.cb_EDAscaling.CheckedChanged += new System.EventHandler(this.cb_EDAscaling_CheckedChanged);
            // 
            // rb_EDA_Admit
            // 
            this.rb_EDA_Admit.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.rb_EDA_Admit.AutoSize = true;
            this.rb_EDA_Admit.Enabled = false;
            this.rb_EDA_Admit.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.rb_EDA_Admit.Location = new System.Drawing.Point(417, 18);
            this.rb_EDA_Admit.Name = "rb_EDA_Admit";
            this.rb_EDA_Admit.Size = new System.Drawing.Size(95, 19);
            this.rb_EDA_Admit.TabIndex = 66;
            this.rb_EDA_Admit.Text = "Admittance";
            this.rb_EDA_Admit.UseCustomBackColor = true;
            this.rb_EDA_Admit.UseCustomForeColor = true;
            this.rb_EDA_Admit.UseSelectable = true;
            this.rb_EDA_Admit.CheckedChanged += new System.EventHandler(this.rb_EDA_Admit_CheckedChanged);
            // 
            // rb_EDA_Imp
            // 
            this.rb_EDA_Imp.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.rb_EDA_Imp.AutoSize = true;
            this.rb_EDA_Imp.Enabled = false;
            this.rb_EDA_Imp.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.rb_EDA_Imp.Location = new System.Drawing.Point(298, 18);
            this.rb_EDA_Imp.Name = "rb_EDA_Imp";
            this.rb_EDA_Imp.Size = new System.Drawing.Size(92, 19);
            this.rb_EDA_Imp.TabIndex = 65;
            this.rb_EDA_Imp.TabStop = true;
            this.rb_EDA_Imp.Text = "Impedance";
            this.rb_EDA_Imp.UseCustomBackColor = true;
            this.rb_EDA_Imp.UseCustomForeColor = true;
            this.rb_EDA_Imp.UseSelectable = true;
            this.rb_EDA_Imp.CheckedChanged += new System.EventHandler(this.rb_EDA_Imp_CheckedChanged);
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.ColumnCount = 3;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.5F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.5F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tableLayoutPanel7.Controls.Add(this.cb_body_temp, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.cb_temp, 2, 0);
            this.tableLayoutPanel7.Controls.Add(this.cb_pcb_temp, 1, 0);
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel7.Location = new System.Drawing.Point(696, 244);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 1;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.Size = new System.Drawing.Size(441, 55);
            this.tableLayoutPanel7.TabIndex = 62;
            // 
            // cb_body_temp
            // 
            this.cb_body_temp.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cb_body_temp.AutoSize = true;
            this.cb_body_temp.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cb_body_temp.ForeColor = System.Drawing.Color.DarkCyan;
            this.cb_body_temp.Location = new System.Drawing.Point(8, 18);
            this.cb_body_temp.Name = "cb_body_temp";
            this.cb_body_temp.Size = new System.Drawing.Size(130, 19);
            this.cb_body_temp.TabIndex = 0;
            this.cb_body_temp.Text = "Skin temperature";
            this.cb_body_temp.UseCustomBackColor = true;
            this.cb_body_temp.UseCustomForeColor = true;
            this.cb_body_temp.UseSelectable = true;
            // 
            // cb_temp
            // 
            this.cb_temp.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cb_temp.AutoSize = true;
            this.cb_temp.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cb_temp.FontWeight = MetroFramework.MetroCheckBoxWeight.Bold;
            this.cb_temp.Location = new System.Drawing.Point(312, 18);
            this.cb_temp.Name = "cb_temp";
            this.cb_temp.Size = new System.Drawing.Size(110, 19);
            this.cb_temp.TabIndex = 2;
            this.cb_temp.Text = "Enable Temp";
            this.cb_temp.UseCustomBackColor = true;
            this.cb_temp.UseCustomForeColor = true;
            this.cb_temp.UseSelectable = true;
            this.cb_temp.CheckedChanged += new System.EventHandler(this.cb_temp_CheckedChanged);
            // 
            // cb_pcb_temp
            // 
            this.cb_pcb_temp.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cb_pcb_temp.AutoSize = true;
            this.cb_pcb_temp.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cb_pcb_temp.ForeColor = System.Drawing.Color.RoyalBlue;
            this.cb_pcb_temp.Location = new System.Drawing.Point(155, 18);
            this.cb_pcb_temp.Name = "cb_pcb_temp";
            this.cb_pcb_temp.Size = new System.Drawing.Size(130, 19);
            this.cb_pcb_temp.TabIndex = 1;
            this.cb_pcb_temp.Text = "PCB temperature";
            this.cb_pcb_temp.UseCustomBackColor = true;
            this.cb_pcb_temp.UseCustomForeColor = true;
            this.cb_pcb_temp.UseSelectable = true;
            // 
            // gb_save_data
            // 
            this.gb_save_data.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gb_save_data.Controls.Add(this.cbSaveRawData_Temp);
            this.gb_save_data.Controls.Add(this.cbSaveRawData_EDA);
            this.gb_save_data.Controls.Add(this.cbSaveRawData);
            this.gb_save_data.Location = new System.Drawing.Point(696, 3);
            this.gb_save_data.Name = "gb_save_data";
            this.gb_save_data.Size = new System.Drawing.Size(441, 34);
            this.gb_save_data.TabIndex = 63;
            this.gb_save_data.TabStop = false;
            this.gb_save_data.Text = "Save Raw Data";
            this.gb_save_data.Visible = false;
            // 
            // cbSaveRawData_Temp
            // 
            this.cbSaveRawData_Temp.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cbSaveRawData_Temp.AutoSize = true;
            this.cbSaveRawData_Temp.Enabled = false;
            this.cbSaveRawData_Temp.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cbSaveRawData_Temp.Location = new System.Drawing.Point(249, 11);
            this.cbSaveRawData_Temp.Name = "cbSaveRawData_Temp";
            this.cbSaveRawData_Temp.Size = new System.Drawing.Size(102, 19);
            this.cbSaveRawData_Temp.TabIndex = 61;
            this.cbSaveRawData_Temp.Text = "Temperature";
            this.cbSaveRawData_Temp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbSaveRawData_Temp.UseCustomBackColor = true;
            this.cbSaveRawData_Temp.UseCustomForeColor = true;
            this.cbSaveRawData_Temp.UseSelectable = true;
            this.cbSaveRawData_Temp.CheckedChanged += new System.EventHandler(this.cbSaveRawData_Temp_CheckedChanged);
            // 
            // cbSaveRawData_EDA
            // 
            this.cbSaveRawData_EDA.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cbSaveRawData_EDA.AutoSize = true;
            this.cbSaveRawData_EDA.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cbSaveRawData_EDA.Location = new System.Drawing.Point(174, 11);
            this.cbSaveRawData_EDA.Name = "cbSaveRawData_EDA";
            this.cbSaveRawData_EDA.Size = new System.Drawing.Size(51, 19);
            this.cbSaveRawData_EDA.TabIndex = 67;
            this.cbSaveRawData_EDA.Text = "EDA";
            this.cbSaveRawData_EDA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbSaveRawData_EDA.UseCustomBackColor = true;
            this.cbSaveRawData_EDA.UseCustomForeColor = true;
            this.cbSaveRawData_EDA.UseSelectable = true;
            this.cbSaveRawData_EDA.CheckedChanged += new System.EventHandler(this.cbSaveRawData_EDA_CheckedChanged);
            // 
            // cbSaveRawData
            // 
            this.cbSaveRawData.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cbSaveRawData.AutoSize = true;
            this.cbSaveRawData.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cbSaveRawData.Location = new System.Drawing.Point(91, 11);
            this.cbSaveRawData.Name = "cbSaveRawData";
            this.cbSaveRawData.Size = new System.Drawing.Size(51, 19);
            this.cbSaveRawData.TabIndex = 8;
            this.cbSaveRawData.Text = "ECG";
            this.cbSaveRawData.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbSaveRawData.UseCustomBackColor = true;
            this.cbSaveRawData.UseCustomForeColor = true;
            this.cbSaveRawData.UseSelectable = true;
            this.cbSaveRawData.CheckedChanged += new System.EventHandler(this.cbSaveRawData_CheckedChanged);
            // 
            // AD7689
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BorderStyle = MetroFramework.Forms.MetroFormBorderStyle.FixedSingle;
            this.ClientSize = new System.Drawing.Size(1180, 800);
            this.Controls.Add(this.panel1);
            this.MinimumSize = new System.Drawing.Size(1180, 800);
            this.Name = "AD7689";
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.None;
            this.Text = "AD7689 App";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ECG_FormClosing);
            this.Load += new System.EventHandler(this.AD7689_Load);
            this.Controls.SetChildIndex(this.btn_test_command, 0);
            this.Controls.SetChildIndex(this.btn_Opr_selection, 0);
            this.Controls.SetChildIndex(this.btn_cal_selection, 0);
            this.Controls.SetChildIndex(this.btn_stat, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_calibA, 0);
            this.Controls.SetChildIndex(this.lblDummyCalibration, 0);
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tlp_Config.ResumeLayout(false);
            this.tableLayoutPanel8.ResumeLayout(false);
            this.gb_lead.ResumeLayout(false);
            this.gb_lead.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_info)).EndInit();
            this.gb_eda.ResumeLayout(false);
            this.gb_eda.PerformLayout();
            this.gb_Ecg.ResumeLayout(false);
            this.gb_Ecg.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.tlp_EDA.ResumeLayout(false);
            this.tlp_EDA.PerformLayout();
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.gb_save_data.ResumeLayout(false);
            this.gb_save_data.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
