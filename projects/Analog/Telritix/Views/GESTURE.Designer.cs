namespace Telritix.Views
{
    partial class GESTURE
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tb_Gesture = new MetroFramework.Controls.MetroTabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.btn_Gestureconfig = new MetroFramework.Controls.MetroButton();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new MetroFramework.Controls.MetroLabel();
            this.label6 = new MetroFramework.Controls.MetroLabel();
            this.Intensity_value = new MetroFramework.Controls.MetroTextBox();
            this.Gesture_value = new MetroFramework.Controls.MetroTextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.pbS = new System.Windows.Forms.PictureBox();
            this.pbSW = new System.Windows.Forms.PictureBox();
            this.pbE = new System.Windows.Forms.PictureBox();
            this.pbW = new System.Windows.Forms.PictureBox();
            this.pbNE = new System.Windows.Forms.PictureBox();
            this.pbN = new System.Windows.Forms.PictureBox();
            this.pbCenter = new System.Windows.Forms.PictureBox();
            this.pbNW = new System.Windows.Forms.PictureBox();
            this.pbSE = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.gb_SlotSelect = new System.Windows.Forms.GroupBox();
            this.rb_modeB = new MetroFramework.Controls.MetroRadioButton();
            this.rb_modeA = new MetroFramework.Controls.MetroRadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.comboBox1 = new MetroFramework.Controls.MetroComboBox();
            this.label2 = new MetroFramework.Controls.MetroLabel();
            this.zedGraph_DataStream = new ZedGraph.ZedGraphControl();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.trbGesture_xyGraphRange = new MetroFramework.Controls.MetroTrackBar();
            this.label11 = new MetroFramework.Controls.MetroLabel();
            this.label10 = new MetroFramework.Controls.MetroLabel();
            this.label9 = new MetroFramework.Controls.MetroLabel();
            this.chkbGesturezeroOffset = new MetroFramework.Controls.MetroCheckBox();
            this.num_samplecount = new System.Windows.Forms.NumericUpDown();
            this.nupGesture_mincorrected = new System.Windows.Forms.NumericUpDown();
            this.zedGraph_Gesture = new ZedGraph.ZedGraphControl();
            this.tb_gesSetting = new System.Windows.Forms.TabPage();
            this.ges_settingPanel = new System.Windows.Forms.Panel();
            this.cb_GestureDrop = new MetroFramework.Controls.MetroComboBox();
            this.tb_Gesture.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbNE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCenter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbNW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSE)).BeginInit();
            this.tableLayoutPanel7.SuspendLayout();
            this.gb_SlotSelect.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_samplecount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupGesture_mincorrected)).BeginInit();
            this.tb_gesSetting.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_stat
            // 
            this.btn_stat.Click += new System.EventHandler(this.button1_Click);
            // 
            // tb_Gesture
            // 
            this.tb_Gesture.Controls.Add(this.tabPage1);
            this.tb_Gesture.Controls.Add(this.tb_gesSetting);
            this.tb_Gesture.ItemSize = new System.Drawing.Size(49, 34);
            this.tb_Gesture.Location = new System.Drawing.Point(2, 106);
            this.tb_Gesture.Name = "tb_Gesture";
            this.tb_Gesture.SelectedIndex = 0;
            this.tb_Gesture.Size = new System.Drawing.Size(1110, 553);
            this.tb_Gesture.TabIndex = 24;
            this.tb_Gesture.UseSelectable = true;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.Transparent;
            this.tabPage1.Controls.Add(this.btn_Gestureconfig);
            this.tabPage1.Controls.Add(this.tableLayoutPanel4);
            this.tabPage1.Controls.Add(this.tableLayoutPanel1);
            this.tabPage1.Controls.Add(this.tableLayoutPanel7);
            this.tabPage1.Controls.Add(this.tableLayoutPanel6);
            this.tabPage1.Location = new System.Drawing.Point(4, 38);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(1102, 511);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Gesture";
            // 
            // btn_Gestureconfig
            // 
            this.btn_Gestureconfig.BackColor = System.Drawing.Color.White;
            this.btn_Gestureconfig.FontSize = MetroFramework.MetroButtonSize.Medium;
            this.btn_Gestureconfig.Location = new System.Drawing.Point(966, 20);
            this.btn_Gestureconfig.Name = "btn_Gestureconfig";
            this.btn_Gestureconfig.Size = new System.Drawing.Size(118, 34);
            this.btn_Gestureconfig.TabIndex = 25;
            this.btn_Gestureconfig.Text = "ADPD Config";
            this.btn_Gestureconfig.UseCustomBackColor = true;
            this.btn_Gestureconfig.UseCustomForeColor = true;
            this.btn_Gestureconfig.UseSelectable = true;
            this.btn_Gestureconfig.Click += new System.EventHandler(this.btn_Gestureconfig_Click);
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 68.83117F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 31.16883F));
            this.tableLayoutPanel4.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.label6, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.Intensity_value, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.Gesture_value, 1, 1);
            this.tableLayoutPanel4.Location = new System.Drawing.Point(835, 411);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(255, 86);
            this.tableLayoutPanel4.TabIndex = 23;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label1.AutoSize = true;
            this.label1.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.label1.Location = new System.Drawing.Point(107, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 19);
            this.label1.TabIndex = 240;
            this.label1.Text = "Intensity";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label6.AutoSize = true;
            this.label6.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.label6.Location = new System.Drawing.Point(112, 55);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(60, 19);
            this.label6.TabIndex = 241;
            this.label6.Text = "Gesture";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Intensity_value
            // 
            this.Intensity_value.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.Intensity_value.CustomButton.Image = null;
            this.Intensity_value.CustomButton.Location = new System.Drawing.Point(52, 1);
            this.Intensity_value.CustomButton.Name = "";
            this.Intensity_value.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.Intensity_value.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.Intensity_value.CustomButton.TabIndex = 1;
            this.Intensity_value.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.Intensity_value.CustomButton.UseSelectable = true;
            this.Intensity_value.CustomButton.Visible = false;
            this.Intensity_value.FontSize = MetroFramework.MetroTextBoxSize.Medium;
            this.Intensity_value.FontWeight = MetroFramework.MetroTextBoxWeight.Bold;
            this.Intensity_value.ForeColor = System.Drawing.SystemColors.WindowText;
            this.Intensity_value.Lines = new string[] {
        "0"};
            this.Intensity_value.Location = new System.Drawing.Point(178, 10);
            this.Intensity_value.MaxLength = 4;
            this.Intensity_value.Name = "Intensity_value";
            this.Intensity_value.PasswordChar = '\0';
            this.Intensity_value.ReadOnly = true;
            this.Intensity_value.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.Intensity_value.SelectedText = "";
            this.Intensity_value.SelectionLength = 0;
            this.Intensity_value.SelectionStart = 0;
            this.Intensity_value.ShortcutsEnabled = true;
            this.Intensity_value.Size = new System.Drawing.Size(74, 23);
            this.Intensity_value.TabIndex = 242;
            this.Intensity_value.Text = "0";
            this.Intensity_value.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Intensity_value.UseSelectable = true;
            this.Intensity_value.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.Intensity_value.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // Gesture_value
            // 
            this.Gesture_value.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.Gesture_value.CustomButton.Image = null;
            this.Gesture_value.CustomButton.Location = new System.Drawing.Point(52, 1);
            this.Gesture_value.CustomButton.Name = "";
            this.Gesture_value.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.Gesture_value.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.Gesture_value.CustomButton.TabIndex = 1;
            this.Gesture_value.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.Gesture_value.CustomButton.UseSelectable = true;
            this.Gesture_value.CustomButton.Visible = false;
            this.Gesture_value.FontSize = MetroFramework.MetroTextBoxSize.Medium;
            this.Gesture_value.FontWeight = MetroFramework.MetroTextBoxWeight.Bold;
            this.Gesture_value.Lines = new string[] {
        "NONE"};
            this.Gesture_value.Location = new System.Drawing.Point(178, 53);
            this.Gesture_value.MaxLength = 4;
            this.Gesture_value.Name = "Gesture_value";
            this.Gesture_value.PasswordChar = '\0';
            this.Gesture_value.ReadOnly = true;
            this.Gesture_value.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Gesture_value.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.Gesture_value.SelectedText = "";
            this.Gesture_value.SelectionLength = 0;
            this.Gesture_value.SelectionStart = 0;
            this.Gesture_value.ShortcutsEnabled = true;
            this.Gesture_value.Size = new System.Drawing.Size(74, 23);
            this.Gesture_value.TabIndex = 243;
            this.Gesture_value.Text = "NONE";
            this.Gesture_value.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Gesture_value.UseSelectable = true;
            this.Gesture_value.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.Gesture_value.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Inset;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel5, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(789, 101);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 304F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(306, 306);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tableLayoutPanel5.AutoSize = true;
            this.tableLayoutPanel5.ColumnCount = 3;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel5.Controls.Add(this.pbS, 1, 2);
            this.tableLayoutPanel5.Controls.Add(this.pbSW, 0, 2);
            this.tableLayoutPanel5.Controls.Add(this.pbE, 2, 1);
            this.tableLayoutPanel5.Controls.Add(this.pbW, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.pbNE, 2, 0);
            this.tableLayoutPanel5.Controls.Add(this.pbN, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.pbCenter, 1, 1);
            this.tableLayoutPanel5.Controls.Add(this.pbNW, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.pbSE, 2, 2);
            this.tableLayoutPanel5.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(5, 5);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 3;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(296, 296);
            this.tableLayoutPanel5.TabIndex = 241;
            // 
            // pbS
            // 
            this.pbS.Location = new System.Drawing.Point(101, 199);
            this.pbS.Name = "pbS";
            this.pbS.Size = new System.Drawing.Size(92, 93);
            this.pbS.TabIndex = 53;
            this.pbS.TabStop = false;
            // 
            // pbSW
            // 
            this.pbSW.Location = new System.Drawing.Point(3, 199);
            this.pbSW.Name = "pbSW";
            this.pbSW.Size = new System.Drawing.Size(92, 93);
            this.pbSW.TabIndex = 52;
            this.pbSW.TabStop = false;
            this.pbSW.Visible = false;
            // 
            // pbE
            // 
            this.pbE.Location = new System.Drawing.Point(199, 101);
            this.pbE.Name = "pbE";
            this.pbE.Size = new System.Drawing.Size(94, 92);
            this.pbE.TabIndex = 51;
            this.pbE.TabStop = false;
            // 
            // pbW
            // 
            this.pbW.Location = new System.Drawing.Point(3, 101);
            this.pbW.Name = "pbW";
            this.pbW.Size = new System.Drawing.Size(92, 92);
            this.pbW.TabIndex = 50;
            this.pbW.TabStop = false;
            // 
            // pbNE
            // 
            this.pbNE.Location = new System.Drawing.Point(199, 3);
            this.pbNE.Name = "pbNE";
            this.pbNE.Size = new System.Drawing.Size(94, 92);
            this.pbNE.TabIndex = 49;
            this.pbNE.TabStop = false;
            this.pbNE.Visible = false;
            // 
            // pbN
            // 
            this.pbN.Location = new System.Drawing.Point(101, 3);
            this.pbN.Name = "pbN";
            this.pbN.Size = new System.Drawing.Size(92, 92);
            this.pbN.TabIndex = 48;
            this.pbN.TabStop = false;
            // 
            // pbCenter
            // 
            this.pbCenter.Location = new System.Drawing.Point(101, 101);
            this.pbCenter.Name = "pbCenter";
            this.pbCenter.Size = new System.Drawing.Size(92, 92);
            this.pbCenter.TabIndex = 47;
            this.pbCenter.TabStop = false;
            // 
            // pbNW
            // 
            this.pbNW.Location = new System.Drawing.Point(3, 3);
            this.pbNW.Name = "pbNW";
            this.pbNW.Size = new System.Drawing.Size(92, 92);
            this.pbNW.TabIndex = 40;
            this.pbNW.TabStop = false;
            this.pbNW.Visible = false;
            // 
            // pbSE
            // 
            this.pbSE.Location = new System.Drawing.Point(199, 199);
            this.pbSE.Name = "pbSE";
            this.pbSE.Size = new System.Drawing.Size(94, 93);
            this.pbSE.TabIndex = 54;
            this.pbSE.TabStop = false;
            this.pbSE.Visible = false;
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.ColumnCount = 1;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.Controls.Add(this.gb_SlotSelect, 0, 1);
            this.tableLayoutPanel7.Controls.Add(this.groupBox2, 0, 2);
            this.tableLayoutPanel7.Controls.Add(this.zedGraph_DataStream, 0, 0);
            this.tableLayoutPanel7.Location = new System.Drawing.Point(448, 8);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 3;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 56.11222F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.82365F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 31.91057F));
            this.tableLayoutPanel7.Size = new System.Drawing.Size(336, 494);
            this.tableLayoutPanel7.TabIndex = 3;
            // 
            // gb_SlotSelect
            // 
            this.gb_SlotSelect.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gb_SlotSelect.Controls.Add(this.rb_modeB);
            this.gb_SlotSelect.Controls.Add(this.rb_modeA);
            this.gb_SlotSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            this.gb_SlotSelect.Location = new System.Drawing.Point(3, 280);
            this.gb_SlotSelect.Name = "gb_SlotSelect";
            this.gb_SlotSelect.Size = new System.Drawing.Size(330, 52);
            this.gb_SlotSelect.TabIndex = 49;
            this.gb_SlotSelect.TabStop = false;
            this.gb_SlotSelect.Text = "Slot Selection";
            // 
            // rb_modeB
            // 
            this.rb_modeB.AutoSize = true;
            this.rb_modeB.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.rb_modeB.FontWeight = MetroFramework.MetroCheckBoxWeight.Bold;
            this.rb_modeB.Location = new System.Drawing.Point(175, 23);
            this.rb_modeB.Name = "rb_modeB";
            this.rb_modeB.Size = new System.Drawing.Size(77, 19);
            this.rb_modeB.TabIndex = 1;
            this.rb_modeB.Text = "Mode B";
            this.rb_modeB.UseCustomBackColor = true;
            this.rb_modeB.UseCustomForeColor = true;
            this.rb_modeB.UseSelectable = true;
            this.rb_modeB.CheckedChanged += new System.EventHandler(this.rb_modeB_CheckedChanged);
            // 
            // rb_modeA
            // 
            this.rb_modeA.AutoSize = true;
            this.rb_modeA.Checked = true;
            this.rb_modeA.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.rb_modeA.FontWeight = MetroFramework.MetroCheckBoxWeight.Bold;
            this.rb_modeA.Location = new System.Drawing.Point(77, 23);
            this.rb_modeA.Name = "rb_modeA";
            this.rb_modeA.Size = new System.Drawing.Size(78, 19);
            this.rb_modeA.TabIndex = 0;
            this.rb_modeA.TabStop = true;
            this.rb_modeA.Text = "Mode A";
            this.rb_modeA.UseCustomBackColor = true;
            this.rb_modeA.UseCustomForeColor = true;
            this.rb_modeA.UseSelectable = true;
            this.rb_modeA.CheckedChanged += new System.EventHandler(this.rb_modeA_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.comboBox1);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            this.groupBox2.Location = new System.Drawing.Point(3, 338);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(324, 76);
            this.groupBox2.TabIndex = 19;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Time Graph ";
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.ItemHeight = 23;
            this.comboBox1.Items.AddRange(new object[] {
            "4CH_16 Data",
            "SUM_4CH_16 Data"});
            this.comboBox1.Location = new System.Drawing.Point(98, 33);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(206, 29);
            this.comboBox1.TabIndex = 4;
            this.comboBox1.UseSelectable = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.label2.Location = new System.Drawing.Point(16, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 19);
            this.label2.TabIndex = 3;
            this.label2.Text = "Mode";
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // zedGraph_DataStream
            // 
            this.zedGraph_DataStream.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.zedGraph_DataStream.BackColor = System.Drawing.Color.Transparent;
            this.zedGraph_DataStream.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zedGraph_DataStream.Location = new System.Drawing.Point(3, 3);
            this.zedGraph_DataStream.Name = "zedGraph_DataStream";
            this.zedGraph_DataStream.PanModifierKeys = System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.Control;
            this.zedGraph_DataStream.ScrollGrace = 0D;
            this.zedGraph_DataStream.ScrollMaxX = 0D;
            this.zedGraph_DataStream.ScrollMaxY = 0D;
            this.zedGraph_DataStream.ScrollMaxY2 = 0D;
            this.zedGraph_DataStream.ScrollMinX = 0D;
            this.zedGraph_DataStream.ScrollMinY = 0D;
            this.zedGraph_DataStream.ScrollMinY2 = 0D;
            this.zedGraph_DataStream.Size = new System.Drawing.Size(330, 271);
            this.zedGraph_DataStream.TabIndex = 18;
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tableLayoutPanel6.ColumnCount = 1;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel6.Controls.Add(this.groupBox1, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.zedGraph_Gesture, 0, 0);
            this.tableLayoutPanel6.Location = new System.Drawing.Point(6, 4);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 2;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.Size = new System.Drawing.Size(438, 502);
            this.tableLayoutPanel6.TabIndex = 2;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.groupBox1.Controls.Add(this.trbGesture_xyGraphRange);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.chkbGesturezeroOffset);
            this.groupBox1.Controls.Add(this.num_samplecount);
            this.groupBox1.Controls.Add(this.nupGesture_mincorrected);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            this.groupBox1.Location = new System.Drawing.Point(10, 424);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(418, 75);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Graph Setting";
            // 
            // trbGesture_xyGraphRange
            // 
            this.trbGesture_xyGraphRange.BackColor = System.Drawing.SystemColors.Window;
            this.trbGesture_xyGraphRange.Location = new System.Drawing.Point(121, 48);
            this.trbGesture_xyGraphRange.Maximum = 110;
            this.trbGesture_xyGraphRange.Minimum = 1;
            this.trbGesture_xyGraphRange.Name = "trbGesture_xyGraphRange";
            this.trbGesture_xyGraphRange.Size = new System.Drawing.Size(79, 24);
            this.trbGesture_xyGraphRange.TabIndex = 16;
            this.trbGesture_xyGraphRange.TabStop = false;
            this.trbGesture_xyGraphRange.Text = "metroTrackBar1";
            this.trbGesture_xyGraphRange.Value = 20;
            this.trbGesture_xyGraphRange.ValueChanged += new System.EventHandler(this.trbGesture_xyGraphRange_ValueChanged);
            this.trbGesture_xyGraphRange.Scroll += new System.Windows.Forms.ScrollEventHandler(this.trbGesture_xyGraphRange_Scroll);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.label11.Location = new System.Drawing.Point(209, 50);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(110, 19);
            this.label11.TabIndex = 15;
            this.label11.Text = "Displayed points";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.label10.Location = new System.Drawing.Point(209, 24);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(134, 19);
            this.label10.TabIndex = 14;
            this.label10.Text = "Min.Corrected Value";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.label9.Location = new System.Drawing.Point(8, 51);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(109, 19);
            this.label9.TabIndex = 13;
            this.label9.Text = "XY Graph Range";
            // 
            // chkbGesturezeroOffset
            // 
            this.chkbGesturezeroOffset.AutoSize = true;
            this.chkbGesturezeroOffset.Checked = true;
            this.chkbGesturezeroOffset.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkbGesturezeroOffset.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.chkbGesturezeroOffset.Location = new System.Drawing.Point(8, 23);
            this.chkbGesturezeroOffset.Name = "chkbGesturezeroOffset";
            this.chkbGesturezeroOffset.Size = new System.Drawing.Size(194, 19);
            this.chkbGesturezeroOffset.TabIndex = 12;
            this.chkbGesturezeroOffset.Text = "Zero Offsets and Min.Signal";
            this.chkbGesturezeroOffset.UseCustomBackColor = true;
            this.chkbGesturezeroOffset.UseCustomForeColor = true;
            this.chkbGesturezeroOffset.UseSelectable = true;
            this.chkbGesturezeroOffset.UseStyleColors = true;
            // 
            // num_samplecount
            // 
            this.num_samplecount.Location = new System.Drawing.Point(351, 50);
            this.num_samplecount.Name = "num_samplecount";
            this.num_samplecount.Size = new System.Drawing.Size(53, 24);
            this.num_samplecount.TabIndex = 11;
            this.num_samplecount.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.num_samplecount.ValueChanged += new System.EventHandler(this.num_samplecount_ValueChanged);
            this.num_samplecount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.num_samplecount_KeyPress);
            this.num_samplecount.Validating += new System.ComponentModel.CancelEventHandler(this.num_samplecount_Validating);
            // 
            // nupGesture_mincorrected
            // 
            this.nupGesture_mincorrected.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nupGesture_mincorrected.Location = new System.Drawing.Point(352, 23);
            this.nupGesture_mincorrected.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nupGesture_mincorrected.Name = "nupGesture_mincorrected";
            this.nupGesture_mincorrected.Size = new System.Drawing.Size(53, 24);
            this.nupGesture_mincorrected.TabIndex = 9;
            this.nupGesture_mincorrected.Value = new decimal(new int[] {
            25,
            0,
            0,
            0});
            this.nupGesture_mincorrected.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nupGesture_mincorrected_KeyPress);
            this.nupGesture_mincorrected.Validating += new System.ComponentModel.CancelEventHandler(this.nupGesture_mincorrected_Validating);
            // 
            // zedGraph_Gesture
            // 
            this.zedGraph_Gesture.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.zedGraph_Gesture.Location = new System.Drawing.Point(11, 3);
            this.zedGraph_Gesture.Name = "zedGraph_Gesture";
            this.zedGraph_Gesture.ScrollGrace = 0D;
            this.zedGraph_Gesture.ScrollMaxX = 0D;
            this.zedGraph_Gesture.ScrollMaxY = 0D;
            this.zedGraph_Gesture.ScrollMaxY2 = 0D;
            this.zedGraph_Gesture.ScrollMinX = 0D;
            this.zedGraph_Gesture.ScrollMinY = 0D;
            this.zedGraph_Gesture.ScrollMinY2 = 0D;
            this.zedGraph_Gesture.Size = new System.Drawing.Size(415, 415);
            this.zedGraph_Gesture.TabIndex = 17;
            // 
            // tb_gesSetting
            // 
            this.tb_gesSetting.BackColor = System.Drawing.Color.Transparent;
            this.tb_gesSetting.Controls.Add(this.ges_settingPanel);
            this.tb_gesSetting.Controls.Add(this.cb_GestureDrop);
            this.tb_gesSetting.Location = new System.Drawing.Point(4, 38);
            this.tb_gesSetting.Name = "tb_gesSetting";
            this.tb_gesSetting.Size = new System.Drawing.Size(1102, 511);
            this.tb_gesSetting.TabIndex = 1;
            this.tb_gesSetting.Text = "Gesture Settings";
            this.tb_gesSetting.UseVisualStyleBackColor = true;
            // 
            // ges_settingPanel
            // 
            this.ges_settingPanel.Location = new System.Drawing.Point(8, 67);
            this.ges_settingPanel.Name = "ges_settingPanel";
            this.ges_settingPanel.Size = new System.Drawing.Size(1081, 428);
            this.ges_settingPanel.TabIndex = 22;
            // 
            // cb_GestureDrop
            // 
            this.cb_GestureDrop.FontWeight = MetroFramework.MetroComboBoxWeight.Bold;
            this.cb_GestureDrop.FormattingEnabled = true;
            this.cb_GestureDrop.ItemHeight = 23;
            this.cb_GestureDrop.Items.AddRange(new object[] {
            "None",
            "LSLF Swipe determination"});
            this.cb_GestureDrop.Location = new System.Drawing.Point(60, 20);
            this.cb_GestureDrop.Name = "cb_GestureDrop";
            this.cb_GestureDrop.Size = new System.Drawing.Size(295, 29);
            this.cb_GestureDrop.TabIndex = 5;
            this.cb_GestureDrop.UseSelectable = true;
            this.cb_GestureDrop.SelectedIndexChanged += new System.EventHandler(this.cb_GestureDrop_SelectedIndexChanged);
            // 
            // GESTURE
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = MetroFramework.Forms.MetroFormBorderStyle.FixedSingle;
            this.ClientSize = new System.Drawing.Size(1113, 716);
            this.Controls.Add(this.tb_Gesture);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(1113, 716);
            this.Name = "GESTURE";
            this.Resizable = false;
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.None;
            this.Text = "Gesture Device";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GESTURE_FormClosing);
            this.Controls.SetChildIndex(this.btn_test_command, 0);
            this.Controls.SetChildIndex(this.tb_Gesture, 0);
            this.Controls.SetChildIndex(this.btn_cal_selection, 0);
            this.Controls.SetChildIndex(this.btn_Opr_selection, 0);
            this.Controls.SetChildIndex(this.lbl_calibA, 0);
            this.Controls.SetChildIndex(this.lblDummyCalibration, 0);
            this.Controls.SetChildIndex(this.btn_stat, 0);
            this.tb_Gesture.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbNE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCenter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbNW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSE)).EndInit();
            this.tableLayoutPanel7.ResumeLayout(false);
            this.gb_SlotSelect.ResumeLayout(false);
            this.gb_SlotSelect.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_samplecount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupGesture_mincorrected)).EndInit();
            this.tb_gesSetting.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.GroupBox groupBox1;
        private MetroFramework.Controls.MetroCheckBox chkbGesturezeroOffset;
        private System.Windows.Forms.NumericUpDown num_samplecount;
        private System.Windows.Forms.NumericUpDown nupGesture_mincorrected;
        private ZedGraph.ZedGraphControl zedGraph_Gesture;
        private MetroFramework.Controls.MetroTrackBar trbGesture_xyGraphRange;
        private MetroFramework.Controls.MetroLabel label11;
        private MetroFramework.Controls.MetroLabel label10;
        private MetroFramework.Controls.MetroLabel label9;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.GroupBox gb_SlotSelect;
        private System.Windows.Forms.GroupBox groupBox2;
        private ZedGraph.ZedGraphControl zedGraph_DataStream;
        private MetroFramework.Controls.MetroRadioButton rb_modeB;
        private MetroFramework.Controls.MetroRadioButton rb_modeA;
        private MetroFramework.Controls.MetroLabel label2;
        private MetroFramework.Controls.MetroComboBox comboBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.PictureBox pbS;
        private System.Windows.Forms.PictureBox pbSW;
        private System.Windows.Forms.PictureBox pbE;
        private System.Windows.Forms.PictureBox pbW;
        private System.Windows.Forms.PictureBox pbNE;
        private System.Windows.Forms.PictureBox pbN;
        private System.Windows.Forms.PictureBox pbCenter;
        private System.Windows.Forms.PictureBox pbNW;
        private System.Windows.Forms.PictureBox pbSE;
        public MetroFramework.Controls.MetroTabControl tb_Gesture;
        public System.Windows.Forms.TabPage tabPage1;
        private MetroFramework.Controls.MetroButton btn_Gestureconfig;
        private MetroFramework.Controls.MetroLabel label1;
        private MetroFramework.Controls.MetroLabel label6;
        private MetroFramework.Controls.MetroTextBox Intensity_value;
        private MetroFramework.Controls.MetroTextBox Gesture_value;
        public System.Windows.Forms.TabPage tb_gesSetting;
        private MetroFramework.Controls.MetroComboBox cb_GestureDrop;
        private System.Windows.Forms.Panel ges_settingPanel;
    }
}
