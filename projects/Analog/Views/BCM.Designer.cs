namespace Analog.Views
{
    public partial class BCM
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BCM));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.gb_ecg = new System.Windows.Forms.GroupBox();
            this.cbSaveRawData = new MetroFramework.Controls.MetroCheckBox();
            this.lbl_sweepProgress = new MetroFramework.Controls.MetroLabel();
            this.lbl_sweep_timer = new MetroFramework.Controls.MetroLabel();
            this.tb_timeint = new MetroFramework.Controls.MetroLabel();
            this.metroButton1 = new MetroFramework.Controls.MetroButton();
            this.gb_freq = new System.Windows.Forms.GroupBox();
            this.metroLabel7 = new MetroFramework.Controls.MetroLabel();
            this.lbl_dft = new MetroFramework.Controls.MetroLabel();
            this.btn_apply = new MetroFramework.Controls.MetroButton();
            this.tb_freq = new MetroFramework.Controls.MetroTextBox();
            this.cb_SweepEnable = new MetroFramework.Controls.MetroCheckBox();
            this.cmb_dft = new MetroFramework.Controls.MetroComboBox();
            this.tb_TimeInterval = new MetroFramework.Controls.MetroTextBox();
            this.cmb_freq = new MetroFramework.Controls.MetroComboBox();
            this.rb_Imp = new MetroFramework.Controls.MetroRadioButton();
            this.rb_Admit = new MetroFramework.Controls.MetroRadioButton();
            this.label1 = new MetroFramework.Controls.MetroLabel();
            this.num_samplecount = new System.Windows.Forms.NumericUpDown();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.zedGraph_Phase = new ZedGraph.ZedGraphControl();
            this.zedGraph_Module = new ZedGraph.ZedGraphControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.gb_debug = new System.Windows.Forms.GroupBox();
            this.metroLabel3 = new MetroFramework.Controls.MetroLabel();
            this.rb_degree = new MetroFramework.Controls.MetroRadioButton();
            this.lbl_img = new MetroFramework.Controls.MetroLabel();
            this.rb_radians = new MetroFramework.Controls.MetroRadioButton();
            this.metroLabel11 = new MetroFramework.Controls.MetroLabel();
            this.lbl_real = new MetroFramework.Controls.MetroLabel();
            this.metroLabel4 = new MetroFramework.Controls.MetroLabel();
            this.gb_profile = new System.Windows.Forms.GroupBox();
            this.tb_height_inch = new MetroFramework.Controls.MetroTextBox();
            this.tb_height_ft = new MetroFramework.Controls.MetroTextBox();
            this.lbl_config = new MetroFramework.Controls.MetroLabel();
            this.rb_metrics = new MetroFramework.Controls.MetroRadioButton();
            this.rb_imperial = new MetroFramework.Controls.MetroRadioButton();
            this.tb_ref_bf = new MetroFramework.Controls.MetroTextBox();
            this.lbl_ref = new MetroFramework.Controls.MetroLabel();
            this.btn_save_profile = new MetroFramework.Controls.MetroButton();
            this.tb_participant_id = new MetroFramework.Controls.MetroTextBox();
            this.btn_config = new MetroFramework.Controls.MetroButton();
            this.lbl_id = new MetroFramework.Controls.MetroLabel();
            this.tb_height = new MetroFramework.Controls.MetroTextBox();
            this.tb_weight = new MetroFramework.Controls.MetroTextBox();
            this.tb_age = new MetroFramework.Controls.MetroTextBox();
            this.cmb_ethnicity = new MetroFramework.Controls.MetroComboBox();
            this.cmb_measure = new MetroFramework.Controls.MetroComboBox();
            this.cmb_athletic = new MetroFramework.Controls.MetroComboBox();
            this.cmb_gender = new MetroFramework.Controls.MetroComboBox();
            this.lbl_ethnicity = new MetroFramework.Controls.MetroLabel();
            this.lbl_measure = new MetroFramework.Controls.MetroLabel();
            this.lbl_atheletic = new MetroFramework.Controls.MetroLabel();
            this.lbl_ht = new MetroFramework.Controls.MetroLabel();
            this.lbl_wt = new MetroFramework.Controls.MetroLabel();
            this.lbl_gender = new MetroFramework.Controls.MetroLabel();
            this.lbl_age = new MetroFramework.Controls.MetroLabel();
            this.cmb_decrate = new MetroFramework.Controls.MetroComboBox();
            this.tb_RegValue = new MetroFramework.Controls.MetroTextBox();
            this.lbl_adpdFS = new MetroFramework.Controls.MetroLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.gb_control = new System.Windows.Forms.GroupBox();
            this.metroLabel6 = new MetroFramework.Controls.MetroLabel();
            this.metroLabel5 = new MetroFramework.Controls.MetroLabel();
            this.metroLabel2 = new MetroFramework.Controls.MetroLabel();
            this.metroLabel1 = new MetroFramework.Controls.MetroLabel();
            this.pb_obese = new System.Windows.Forms.PictureBox();
            this.pb_over = new System.Windows.Forms.PictureBox();
            this.pb_healthy = new System.Windows.Forms.PictureBox();
            this.pb_under = new System.Windows.Forms.PictureBox();
            this.lable_ffm = new MetroFramework.Controls.MetroLabel();
            this.pb_info = new System.Windows.Forms.PictureBox();
            this.lbl_bmi = new MetroFramework.Controls.MetroLabel();
            this.lable_fp = new MetroFramework.Controls.MetroLabel();
            this.lable_bmi = new MetroFramework.Controls.MetroLabel();
            this.lbl_fm = new MetroFramework.Controls.MetroLabel();
            this.lbl_ffm = new MetroFramework.Controls.MetroLabel();
            this.errorProvider_wt = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProvider_ht = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProvider_ffm = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProvider_fm = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProvider_bmi = new System.Windows.Forms.ErrorProvider(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ep_fp_underfat = new System.Windows.Forms.ErrorProvider(this.components);
            this.ep_fp_healthy = new System.Windows.Forms.ErrorProvider(this.components);
            this.ep_fp_overfat = new System.Windows.Forms.ErrorProvider(this.components);
            this.ep_fp_obese = new System.Windows.Forms.ErrorProvider(this.components);
            this.ep_bmi_under = new System.Windows.Forms.ErrorProvider(this.components);
            this.ep_bmi_healthy = new System.Windows.Forms.ErrorProvider(this.components);
            this.ep_bmi_over = new System.Windows.Forms.ErrorProvider(this.components);
            this.ep_bmi_obese = new System.Windows.Forms.ErrorProvider(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.gb_ecg.SuspendLayout();
            this.gb_freq.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_samplecount)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.gb_debug.SuspendLayout();
            this.gb_profile.SuspendLayout();
            this.panel2.SuspendLayout();
            this.gb_control.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_obese)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_over)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_healthy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_under)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_info)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider_wt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider_ht)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider_ffm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider_fm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider_bmi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep_fp_underfat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep_fp_healthy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep_fp_overfat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep_fp_obese)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep_bmi_under)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep_bmi_healthy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep_bmi_over)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep_bmi_obese)).BeginInit();
            this.SuspendLayout();
            // 
            // btn_Opr_selection
            // 
            this.btn_Opr_selection.Location = new System.Drawing.Point(659, 69);
            // 
            // btn_cal_selection
            // 
            this.btn_cal_selection.Location = new System.Drawing.Point(749, 69);
            // 
            // btn_stat
            // 
            this.btn_stat.Location = new System.Drawing.Point(842, 69);
            // 
            // btn_test_command
            // 
            this.btn_test_command.Location = new System.Drawing.Point(550, 69);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 329F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.gb_ecg, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(20, 112);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 21.16788F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 78.83212F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1177, 548);
            this.tableLayoutPanel1.TabIndex = 17;
            // 
            // gb_ecg
            // 
            this.gb_ecg.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.gb_ecg.Controls.Add(this.cbSaveRawData);
            this.gb_ecg.Controls.Add(this.lbl_sweepProgress);
            this.gb_ecg.Controls.Add(this.lbl_sweep_timer);
            this.gb_ecg.Controls.Add(this.tb_timeint);
            this.gb_ecg.Controls.Add(this.metroButton1);
            this.gb_ecg.Controls.Add(this.gb_freq);
            this.gb_ecg.Controls.Add(this.tb_TimeInterval);
            this.gb_ecg.Controls.Add(this.cmb_freq);
            this.gb_ecg.Controls.Add(this.rb_Imp);
            this.gb_ecg.Controls.Add(this.rb_Admit);
            this.gb_ecg.Controls.Add(this.label1);
            this.gb_ecg.Controls.Add(this.num_samplecount);
            this.gb_ecg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_ecg.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gb_ecg.Location = new System.Drawing.Point(3, 3);
            this.gb_ecg.Name = "gb_ecg";
            this.gb_ecg.Size = new System.Drawing.Size(842, 109);
            this.gb_ecg.TabIndex = 14;
            this.gb_ecg.TabStop = false;
            this.gb_ecg.Text = "Controls";
            this.gb_ecg.Enter += new System.EventHandler(this.gb_ecg_Enter);
            // 
            // cbSaveRawData
            // 
            this.cbSaveRawData.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cbSaveRawData.AutoSize = true;
            this.cbSaveRawData.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cbSaveRawData.Location = new System.Drawing.Point(461, 18);
            this.cbSaveRawData.Name = "cbSaveRawData";
            this.cbSaveRawData.Size = new System.Drawing.Size(115, 19);
            this.cbSaveRawData.TabIndex = 23;
            this.cbSaveRawData.Text = "Save Raw Data";
            this.cbSaveRawData.UseCustomBackColor = true;
            this.cbSaveRawData.UseCustomForeColor = true;
            this.cbSaveRawData.UseSelectable = true;
            this.cbSaveRawData.CheckedChanged += new System.EventHandler(this.cbSaveRawData_CheckedChanged);
            // 
            // lbl_sweepProgress
            // 
            this.lbl_sweepProgress.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl_sweepProgress.AutoSize = true;
            this.lbl_sweepProgress.Location = new System.Drawing.Point(456, 80);
            this.lbl_sweepProgress.Name = "lbl_sweepProgress";
            this.lbl_sweepProgress.Size = new System.Drawing.Size(208, 19);
            this.lbl_sweepProgress.TabIndex = 103;
            this.lbl_sweepProgress.Text = "Sweep BCM Logging in Progress :";
            // 
            // lbl_sweep_timer
            // 
            this.lbl_sweep_timer.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl_sweep_timer.AutoSize = true;
            this.lbl_sweep_timer.FontSize = MetroFramework.MetroLabelSize.Tall;
            this.lbl_sweep_timer.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lbl_sweep_timer.Location = new System.Drawing.Point(662, 76);
            this.lbl_sweep_timer.Name = "lbl_sweep_timer";
            this.lbl_sweep_timer.Size = new System.Drawing.Size(151, 25);
            this.lbl_sweep_timer.TabIndex = 102;
            this.lbl_sweep_timer.Text = " 60 sec remaining";
            this.lbl_sweep_timer.Visible = false;
            // 
            // tb_timeint
            // 
            this.tb_timeint.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.tb_timeint.AutoSize = true;
            this.tb_timeint.Location = new System.Drawing.Point(634, 13);
            this.tb_timeint.Name = "tb_timeint";
            this.tb_timeint.Size = new System.Drawing.Size(85, 19);
            this.tb_timeint.TabIndex = 100;
            this.tb_timeint.Text = "Interval (sec):";
            this.tb_timeint.Visible = false;
            // 
            // metroButton1
            // 
            this.metroButton1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.metroButton1.BackColor = System.Drawing.Color.Black;
            this.metroButton1.ForeColor = System.Drawing.Color.Black;
            this.metroButton1.Location = new System.Drawing.Point(750, 10);
            this.metroButton1.Name = "metroButton1";
            this.metroButton1.Size = new System.Drawing.Size(38, 28);
            this.metroButton1.TabIndex = 98;
            this.metroButton1.Text = "Apply";
            this.metroButton1.UseSelectable = true;
            this.metroButton1.Visible = false;
            this.metroButton1.Click += new System.EventHandler(this.metroButton1_Click);
            // 
            // gb_freq
            // 
            this.gb_freq.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.gb_freq.Controls.Add(this.metroLabel7);
            this.gb_freq.Controls.Add(this.lbl_dft);
            this.gb_freq.Controls.Add(this.btn_apply);
            this.gb_freq.Controls.Add(this.tb_freq);
            this.gb_freq.Controls.Add(this.cb_SweepEnable);
            this.gb_freq.Controls.Add(this.cmb_dft);
            this.gb_freq.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gb_freq.Location = new System.Drawing.Point(9, 16);
            this.gb_freq.Name = "gb_freq";
            this.gb_freq.Size = new System.Drawing.Size(426, 89);
            this.gb_freq.TabIndex = 97;
            this.gb_freq.TabStop = false;
            this.gb_freq.Text = "Excitation Frequency (Hz)";
            // 
            // metroLabel7
            // 
            this.metroLabel7.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.metroLabel7.AutoSize = true;
            this.metroLabel7.Location = new System.Drawing.Point(132, 22);
            this.metroLabel7.Name = "metroLabel7";
            this.metroLabel7.Size = new System.Drawing.Size(99, 19);
            this.metroLabel7.TabIndex = 101;
            this.metroLabel7.Text = "Frequency (Hz):";
            // 
            // lbl_dft
            // 
            this.lbl_dft.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_dft.AutoSize = true;
            this.lbl_dft.Location = new System.Drawing.Point(196, 56);
            this.lbl_dft.Name = "lbl_dft";
            this.lbl_dft.Size = new System.Drawing.Size(35, 19);
            this.lbl_dft.TabIndex = 101;
            this.lbl_dft.Text = "DFT:";
            // 
            // btn_apply
            // 
            this.btn_apply.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btn_apply.BackColor = System.Drawing.Color.Black;
            this.btn_apply.ForeColor = System.Drawing.Color.Black;
            this.btn_apply.Location = new System.Drawing.Point(347, 20);
            this.btn_apply.Name = "btn_apply";
            this.btn_apply.Size = new System.Drawing.Size(73, 28);
            this.btn_apply.TabIndex = 96;
            this.btn_apply.Text = "Apply";
            this.btn_apply.UseSelectable = true;
            this.btn_apply.Click += new System.EventHandler(this.btn_apply_Click);
            // 
            // tb_freq
            // 
            this.tb_freq.Anchor = System.Windows.Forms.AnchorStyles.Left;
            // 
            // 
            // 
            this.tb_freq.CustomButton.Image = null;
            this.tb_freq.CustomButton.Location = new System.Drawing.Point(70, 1);
            this.tb_freq.CustomButton.Name = "";
            this.tb_freq.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.tb_freq.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.tb_freq.CustomButton.TabIndex = 1;
            this.tb_freq.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.tb_freq.CustomButton.UseSelectable = true;
            this.tb_freq.CustomButton.Visible = false;
            this.tb_freq.Lines = new string[0];
            this.tb_freq.Location = new System.Drawing.Point(236, 22);
            this.tb_freq.MaxLength = 6;
            this.tb_freq.Name = "tb_freq";
            this.tb_freq.PasswordChar = '\0';
            this.tb_freq.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_freq.SelectedText = "";
            this.tb_freq.SelectionLength = 0;
            this.tb_freq.SelectionStart = 0;
            this.tb_freq.ShortcutsEnabled = false;
            this.tb_freq.Size = new System.Drawing.Size(92, 23);
            this.tb_freq.TabIndex = 8;
            this.tb_freq.UseCustomForeColor = true;
            this.tb_freq.UseSelectable = true;
            this.tb_freq.UseStyleColors = true;
            this.tb_freq.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.tb_freq.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.tb_freq.TextChanged += new System.EventHandler(this.tb_freq_TextChanged);
            this.tb_freq.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_freq_KeyPress);
            this.tb_freq.Validating += new System.ComponentModel.CancelEventHandler(this.tb_freq_Validating);
            this.tb_freq.Validated += new System.EventHandler(this.tb_freq_Validated);
            // 
            // cb_SweepEnable
            // 
            this.cb_SweepEnable.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cb_SweepEnable.AutoSize = true;
            this.cb_SweepEnable.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cb_SweepEnable.Location = new System.Drawing.Point(12, 22);
            this.cb_SweepEnable.Name = "cb_SweepEnable";
            this.cb_SweepEnable.Size = new System.Drawing.Size(108, 19);
            this.cb_SweepEnable.TabIndex = 99;
            this.cb_SweepEnable.Text = "Sweep Enable";
            this.cb_SweepEnable.UseSelectable = true;
            this.cb_SweepEnable.CheckedChanged += new System.EventHandler(this.cb_SweepEnable_CheckedChanged);
            // 
            // cmb_dft
            // 
            this.cmb_dft.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cmb_dft.FormattingEnabled = true;
            this.cmb_dft.ItemHeight = 23;
            this.cmb_dft.Items.AddRange(new object[] {
            "4096",
            "8192",
            "16384"});
            this.cmb_dft.Location = new System.Drawing.Point(236, 51);
            this.cmb_dft.Name = "cmb_dft";
            this.cmb_dft.Size = new System.Drawing.Size(92, 29);
            this.cmb_dft.TabIndex = 99;
            this.cmb_dft.UseSelectable = true;
            this.cmb_dft.SelectedIndexChanged += new System.EventHandler(this.cmb_dft_SelectedIndexChanged);
            // 
            // tb_TimeInterval
            // 
            this.tb_TimeInterval.Anchor = System.Windows.Forms.AnchorStyles.Right;
            // 
            // 
            // 
            this.tb_TimeInterval.CustomButton.Image = null;
            this.tb_TimeInterval.CustomButton.Location = new System.Drawing.Point(5, 1);
            this.tb_TimeInterval.CustomButton.Name = "";
            this.tb_TimeInterval.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.tb_TimeInterval.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.tb_TimeInterval.CustomButton.TabIndex = 1;
            this.tb_TimeInterval.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.tb_TimeInterval.CustomButton.UseSelectable = true;
            this.tb_TimeInterval.CustomButton.Visible = false;
            this.tb_TimeInterval.Enabled = false;
            this.tb_TimeInterval.Lines = new string[] {
        "1"};
            this.tb_TimeInterval.Location = new System.Drawing.Point(717, 10);
            this.tb_TimeInterval.MaxLength = 6;
            this.tb_TimeInterval.Name = "tb_TimeInterval";
            this.tb_TimeInterval.PasswordChar = '\0';
            this.tb_TimeInterval.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tb_TimeInterval.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_TimeInterval.SelectedText = "";
            this.tb_TimeInterval.SelectionLength = 0;
            this.tb_TimeInterval.SelectionStart = 0;
            this.tb_TimeInterval.ShortcutsEnabled = false;
            this.tb_TimeInterval.Size = new System.Drawing.Size(27, 23);
            this.tb_TimeInterval.TabIndex = 97;
            this.tb_TimeInterval.Text = "1";
            this.tb_TimeInterval.UseSelectable = true;
            this.tb_TimeInterval.Visible = false;
            this.tb_TimeInterval.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.tb_TimeInterval.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.tb_TimeInterval.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_TimeInterval_KeyPress);
            // 
            // cmb_freq
            // 
            this.cmb_freq.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cmb_freq.FormattingEnabled = true;
            this.cmb_freq.ItemHeight = 23;
            this.cmb_freq.Items.AddRange(new object[] {
            "10 Khz",
            "25 Khz",
            "50 Khz",
            "1000 Khz"});
            this.cmb_freq.Location = new System.Drawing.Point(794, 10);
            this.cmb_freq.Name = "cmb_freq";
            this.cmb_freq.Size = new System.Drawing.Size(44, 29);
            this.cmb_freq.TabIndex = 95;
            this.cmb_freq.UseSelectable = true;
            this.cmb_freq.Visible = false;
            this.cmb_freq.SelectedIndexChanged += new System.EventHandler(this.cmb_freq_SelectedIndexChanged);
            // 
            // rb_Imp
            // 
            this.rb_Imp.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.rb_Imp.AutoSize = true;
            this.rb_Imp.Checked = true;
            this.rb_Imp.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.rb_Imp.Location = new System.Drawing.Point(461, 50);
            this.rb_Imp.Name = "rb_Imp";
            this.rb_Imp.Size = new System.Drawing.Size(92, 19);
            this.rb_Imp.TabIndex = 68;
            this.rb_Imp.TabStop = true;
            this.rb_Imp.Text = "Impedance";
            this.rb_Imp.UseSelectable = true;
            this.rb_Imp.CheckedChanged += new System.EventHandler(this.rb_Imp_CheckedChanged);
            // 
            // rb_Admit
            // 
            this.rb_Admit.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.rb_Admit.AutoSize = true;
            this.rb_Admit.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.rb_Admit.Location = new System.Drawing.Point(564, 50);
            this.rb_Admit.Name = "rb_Admit";
            this.rb_Admit.Size = new System.Drawing.Size(95, 19);
            this.rb_Admit.TabIndex = 67;
            this.rb_Admit.Text = "Admittance";
            this.rb_Admit.UseSelectable = true;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(664, 49);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(99, 19);
            this.label1.TabIndex = 64;
            this.label1.Text = "Sample Count :";
            // 
            // num_samplecount
            // 
            this.num_samplecount.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.num_samplecount.Location = new System.Drawing.Point(770, 50);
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
            this.num_samplecount.Size = new System.Drawing.Size(66, 20);
            this.num_samplecount.TabIndex = 43;
            this.num_samplecount.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Controls.Add(this.zedGraph_Phase, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.zedGraph_Module, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 118);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(842, 427);
            this.tableLayoutPanel3.TabIndex = 16;
            // 
            // zedGraph_Phase
            // 
            this.zedGraph_Phase.CapacitanceValue = new decimal(new int[] {
            470,
            0,
            0,
            0});
            this.zedGraph_Phase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraph_Phase.IsAutoScaleEnabled = true;
            this.zedGraph_Phase.IsCapacitanceEnabled = true;
            this.zedGraph_Phase.IsCapacitanceValueChanged = false;
            this.zedGraph_Phase.IsCapOptionEnabled = false;
            this.zedGraph_Phase.IsCTRUnitEnabled = false;
            this.zedGraph_Phase.IsExportToClipBoard = false;
            this.zedGraph_Phase.IsLineMedium = true;
            this.zedGraph_Phase.IsLineThick = false;
            this.zedGraph_Phase.IsLineThin = false;
            this.zedGraph_Phase.IsLineWidthCheckedChanged = false;
            this.zedGraph_Phase.IsLineWidthEnabled = true;
            this.zedGraph_Phase.IsManualScaleEnabled = false;
            this.zedGraph_Phase.IsMoreOptionEnabled = false;
            this.zedGraph_Phase.IsOffsetCheckedChanged = false;
            this.zedGraph_Phase.IsOffsetEnabled = true;
            this.zedGraph_Phase.IsQoffset = false;
            this.zedGraph_Phase.IsSampleCountChanged = false;
            this.zedGraph_Phase.IsSampleCountEnabled = true;
            this.zedGraph_Phase.IsScaleAuto = false;
            this.zedGraph_Phase.IsScaleManual = false;
            this.zedGraph_Phase.IsScaleSamples = true;
            this.zedGraph_Phase.IsScaleSeconds = false;
            this.zedGraph_Phase.IsStatsOffset = false;
            this.zedGraph_Phase.IsStatsOffsetEnabled = true;
            this.zedGraph_Phase.IsUnitCount = true;
            this.zedGraph_Phase.IsUnitCTR = false;
            this.zedGraph_Phase.IsUnitEnabled = false;
            this.zedGraph_Phase.IsUnitPTR = false;
            this.zedGraph_Phase.IsUnituV = false;
            this.zedGraph_Phase.IsuVUnitEnabled = true;
            this.zedGraph_Phase.IsXAxisEnabled = false;
            this.zedGraph_Phase.IsYAxisEnabled = true;
            this.zedGraph_Phase.Location = new System.Drawing.Point(425, 4);
            this.zedGraph_Phase.Margin = new System.Windows.Forms.Padding(4);
            this.zedGraph_Phase.Name = "zedGraph_Phase";
            this.zedGraph_Phase.SampleCountValue = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.zedGraph_Phase.ScaleMaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.zedGraph_Phase.ScaleMinValue = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.zedGraph_Phase.ScrollGrace = 0D;
            this.zedGraph_Phase.ScrollMaxX = 0D;
            this.zedGraph_Phase.ScrollMaxY = 0D;
            this.zedGraph_Phase.ScrollMaxY2 = 0D;
            this.zedGraph_Phase.ScrollMinX = 0D;
            this.zedGraph_Phase.ScrollMinY = 0D;
            this.zedGraph_Phase.ScrollMinY2 = 0D;
            this.zedGraph_Phase.showOffset = true;
            this.zedGraph_Phase.showUnit = true;
            this.zedGraph_Phase.Size = new System.Drawing.Size(413, 419);
            this.zedGraph_Phase.TabIndex = 14;
            this.zedGraph_Phase.ContextMenuExportToClipboard += new ZedGraph.ZedGraphControl.ContextMenuClipBoardEventHandler(this.zedGraph_Module_ContextMenuExportToClipboard);
            // 
            // zedGraph_Module
            // 
            this.zedGraph_Module.CapacitanceValue = new decimal(new int[] {
            470,
            0,
            0,
            0});
            this.zedGraph_Module.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraph_Module.IsAutoScaleEnabled = true;
            this.zedGraph_Module.IsCapacitanceEnabled = true;
            this.zedGraph_Module.IsCapacitanceValueChanged = false;
            this.zedGraph_Module.IsCapOptionEnabled = false;
            this.zedGraph_Module.IsCTRUnitEnabled = false;
            this.zedGraph_Module.IsExportToClipBoard = false;
            this.zedGraph_Module.IsLineMedium = true;
            this.zedGraph_Module.IsLineThick = false;
            this.zedGraph_Module.IsLineThin = false;
            this.zedGraph_Module.IsLineWidthCheckedChanged = false;
            this.zedGraph_Module.IsLineWidthEnabled = true;
            this.zedGraph_Module.IsManualScaleEnabled = false;
            this.zedGraph_Module.IsMoreOptionEnabled = false;
            this.zedGraph_Module.IsOffsetCheckedChanged = false;
            this.zedGraph_Module.IsOffsetEnabled = true;
            this.zedGraph_Module.IsQoffset = false;
            this.zedGraph_Module.IsSampleCountChanged = false;
            this.zedGraph_Module.IsSampleCountEnabled = true;
            this.zedGraph_Module.IsScaleAuto = false;
            this.zedGraph_Module.IsScaleManual = false;
            this.zedGraph_Module.IsScaleSamples = true;
            this.zedGraph_Module.IsScaleSeconds = false;
            this.zedGraph_Module.IsStatsOffset = false;
            this.zedGraph_Module.IsStatsOffsetEnabled = true;
            this.zedGraph_Module.IsUnitCount = true;
            this.zedGraph_Module.IsUnitCTR = false;
            this.zedGraph_Module.IsUnitEnabled = false;
            this.zedGraph_Module.IsUnitPTR = false;
            this.zedGraph_Module.IsUnituV = false;
            this.zedGraph_Module.IsuVUnitEnabled = true;
            this.zedGraph_Module.IsXAxisEnabled = false;
            this.zedGraph_Module.IsYAxisEnabled = true;
            this.zedGraph_Module.Location = new System.Drawing.Point(4, 4);
            this.zedGraph_Module.Margin = new System.Windows.Forms.Padding(4);
            this.zedGraph_Module.Name = "zedGraph_Module";
            this.zedGraph_Module.SampleCountValue = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.zedGraph_Module.ScaleMaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.zedGraph_Module.ScaleMinValue = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.zedGraph_Module.ScrollGrace = 0D;
            this.zedGraph_Module.ScrollMaxX = 0D;
            this.zedGraph_Module.ScrollMaxY = 0D;
            this.zedGraph_Module.ScrollMaxY2 = 0D;
            this.zedGraph_Module.ScrollMinX = 0D;
            this.zedGraph_Module.ScrollMinY = 0D;
            this.zedGraph_Module.ScrollMinY2 = 0D;
            this.zedGraph_Module.showOffset = true;
            this.zedGraph_Module.showUnit = true;
            this.zedGraph_Module.Size = new System.Drawing.Size(413, 419);
            this.zedGraph_Module.TabIndex = 13;
            this.zedGraph_Module.ContextMenuExportToClipboard += new ZedGraph.ZedGraphControl.ContextMenuClipBoardEventHandler(this.zedGraph_Module_ContextMenuExportToClipboard);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tableLayoutPanel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(851, 118);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(323, 427);
            this.panel1.TabIndex = 17;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.gb_debug, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.gb_profile, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 95.16129F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 4.83871F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(323, 427);
            this.tableLayoutPanel2.TabIndex = 97;
            // 
            // gb_debug
            // 
            this.gb_debug.Controls.Add(this.metroLabel3);
            this.gb_debug.Controls.Add(this.rb_degree);
            this.gb_debug.Controls.Add(this.lbl_img);
            this.gb_debug.Controls.Add(this.rb_radians);
            this.gb_debug.Controls.Add(this.metroLabel11);
            this.gb_debug.Controls.Add(this.lbl_real);
            this.gb_debug.Controls.Add(this.metroLabel4);
            this.gb_debug.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_debug.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gb_debug.Location = new System.Drawing.Point(3, 409);
            this.gb_debug.Name = "gb_debug";
            this.gb_debug.Size = new System.Drawing.Size(317, 15);
            this.gb_debug.TabIndex = 108;
            this.gb_debug.TabStop = false;
            this.gb_debug.Text = "Debug";
            // 
            // metroLabel3
            // 
            this.metroLabel3.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.metroLabel3.AutoSize = true;
            this.metroLabel3.Location = new System.Drawing.Point(16, -10);
            this.metroLabel3.Name = "metroLabel3";
            this.metroLabel3.Size = new System.Drawing.Size(73, 19);
            this.metroLabel3.TabIndex = 108;
            this.metroLabel3.Text = "Phase plot:";
            // 
            // rb_degree
            // 
            this.rb_degree.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.rb_degree.AutoSize = true;
            this.rb_degree.Checked = true;
            this.rb_degree.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.rb_degree.Location = new System.Drawing.Point(112, -10);
            this.rb_degree.Name = "rb_degree";
            this.rb_degree.Size = new System.Drawing.Size(69, 19);
            this.rb_degree.TabIndex = 103;
            this.rb_degree.TabStop = true;
            this.rb_degree.Text = "Degree";
            this.rb_degree.UseSelectable = true;
            this.rb_degree.CheckedChanged += new System.EventHandler(this.rb_degree_CheckedChanged);
            // 
            // lbl_img
            // 
            this.lbl_img.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl_img.AutoSize = true;
            this.lbl_img.FontSize = MetroFramework.MetroLabelSize.Tall;
            this.lbl_img.ForeColor = System.Drawing.Color.Black;
            this.lbl_img.Location = new System.Drawing.Point(213, 22);
            this.lbl_img.Name = "lbl_img";
            this.lbl_img.Size = new System.Drawing.Size(26, 25);
            this.lbl_img.TabIndex = 107;
            this.lbl_img.Text = "--";
            // 
            // rb_radians
            // 
            this.rb_radians.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.rb_radians.AutoSize = true;
            this.rb_radians.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.rb_radians.Location = new System.Drawing.Point(200, -9);
            this.rb_radians.Name = "rb_radians";
            this.rb_radians.Size = new System.Drawing.Size(72, 19);
            this.rb_radians.TabIndex = 102;
            this.rb_radians.Text = "Radians";
            this.rb_radians.UseSelectable = true;
            this.rb_radians.CheckedChanged += new System.EventHandler(this.rb_radiance_CheckedChanged);
            // 
            // metroLabel11
            // 
            this.metroLabel11.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.metroLabel11.AutoSize = true;
            this.metroLabel11.FontSize = MetroFramework.MetroLabelSize.Tall;
            this.metroLabel11.ForeColor = System.Drawing.Color.Black;
            this.metroLabel11.Location = new System.Drawing.Point(156, 20);
            this.metroLabel11.Name = "metroLabel11";
            this.metroLabel11.Size = new System.Drawing.Size(50, 25);
            this.metroLabel11.TabIndex = 106;
            this.metroLabel11.Text = "Img: ";
            // 
            // lbl_real
            // 
            this.lbl_real.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl_real.AutoSize = true;
            this.lbl_real.FontSize = MetroFramework.MetroLabelSize.Tall;
            this.lbl_real.ForeColor = System.Drawing.Color.Black;
            this.lbl_real.Location = new System.Drawing.Point(76, 20);
            this.lbl_real.Name = "lbl_real";
            this.lbl_real.Size = new System.Drawing.Size(26, 25);
            this.lbl_real.TabIndex = 105;
            this.lbl_real.Text = "--";
            // 
            // metroLabel4
            // 
            this.metroLabel4.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.metroLabel4.AutoSize = true;
            this.metroLabel4.FontSize = MetroFramework.MetroLabelSize.Tall;
            this.metroLabel4.ForeColor = System.Drawing.Color.Black;
            this.metroLabel4.Location = new System.Drawing.Point(18, 20);
            this.metroLabel4.Name = "metroLabel4";
            this.metroLabel4.Size = new System.Drawing.Size(53, 25);
            this.metroLabel4.TabIndex = 104;
            this.metroLabel4.Text = "Real: ";
            // 
            // gb_profile
            // 
            this.gb_profile.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gb_profile.BackColor = System.Drawing.Color.Transparent;
            this.gb_profile.Controls.Add(this.tb_height_inch);
            this.gb_profile.Controls.Add(this.tb_height_ft);
            this.gb_profile.Controls.Add(this.lbl_config);
            this.gb_profile.Controls.Add(this.rb_metrics);
            this.gb_profile.Controls.Add(this.rb_imperial);
            this.gb_profile.Controls.Add(this.tb_ref_bf);
            this.gb_profile.Controls.Add(this.lbl_ref);
            this.gb_profile.Controls.Add(this.btn_save_profile);
            this.gb_profile.Controls.Add(this.tb_participant_id);
            this.gb_profile.Controls.Add(this.btn_config);
            this.gb_profile.Controls.Add(this.lbl_id);
            this.gb_profile.Controls.Add(this.tb_height);
            this.gb_profile.Controls.Add(this.tb_weight);
            this.gb_profile.Controls.Add(this.tb_age);
            this.gb_profile.Controls.Add(this.cmb_ethnicity);
            this.gb_profile.Controls.Add(this.cmb_measure);
            this.gb_profile.Controls.Add(this.cmb_athletic);
            this.gb_profile.Controls.Add(this.cmb_gender);
            this.gb_profile.Controls.Add(this.lbl_ethnicity);
            this.gb_profile.Controls.Add(this.lbl_measure);
            this.gb_profile.Controls.Add(this.lbl_atheletic);
            this.gb_profile.Controls.Add(this.lbl_ht);
            this.gb_profile.Controls.Add(this.lbl_wt);
            this.gb_profile.Controls.Add(this.lbl_gender);
            this.gb_profile.Controls.Add(this.lbl_age);
            this.gb_profile.Controls.Add(this.cmb_decrate);
            this.gb_profile.Controls.Add(this.tb_RegValue);
            this.gb_profile.Controls.Add(this.lbl_adpdFS);
            this.gb_profile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_profile.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gb_profile.Location = new System.Drawing.Point(3, 3);
            this.gb_profile.Name = "gb_profile";
            this.gb_profile.Size = new System.Drawing.Size(317, 400);
            this.gb_profile.TabIndex = 83;
            this.gb_profile.TabStop = false;
            this.gb_profile.Text = "User Profile";
            // 
            // tb_height_inch
            // 
            this.tb_height_inch.Anchor = System.Windows.Forms.AnchorStyles.None;
            // 
            // 
            // 
            this.tb_height_inch.CustomButton.Image = null;
            this.tb_height_inch.CustomButton.Location = new System.Drawing.Point(57, 1);
            this.tb_height_inch.CustomButton.Name = "";
            this.tb_height_inch.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.tb_height_inch.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.tb_height_inch.CustomButton.TabIndex = 1;
            this.tb_height_inch.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.tb_height_inch.CustomButton.UseSelectable = true;
            this.tb_height_inch.CustomButton.Visible = false;
            this.tb_height_inch.Lines = new string[0];
            this.tb_height_inch.Location = new System.Drawing.Point(214, 178);
            this.tb_height_inch.MaxLength = 2;
            this.tb_height_inch.Name = "tb_height_inch";
            this.tb_height_inch.PasswordChar = '\0';
            this.tb_height_inch.PromptText = "Enter inch";
            this.tb_height_inch.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_height_inch.SelectedText = "";
            this.tb_height_inch.SelectionLength = 0;
            this.tb_height_inch.SelectionStart = 0;
            this.tb_height_inch.ShortcutsEnabled = false;
            this.tb_height_inch.Size = new System.Drawing.Size(79, 23);
            this.tb_height_inch.TabIndex = 113;
            this.tb_height_inch.UseSelectable = true;
            this.tb_height_inch.WaterMark = "Enter inch";
            this.tb_height_inch.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.tb_height_inch.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.tb_height_inch.TextChanged += new System.EventHandler(this.tb_height_inch_TextChanged);
            this.tb_height_inch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_height_inch_KeyPress);
            // 
            // tb_height_ft
            // 
            this.tb_height_ft.Anchor = System.Windows.Forms.AnchorStyles.None;
            // 
            // 
            // 
            this.tb_height_ft.CustomButton.Image = null;
            this.tb_height_ft.CustomButton.Location = new System.Drawing.Point(50, 1);
            this.tb_height_ft.CustomButton.Name = "";
            this.tb_height_ft.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.tb_height_ft.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.tb_height_ft.CustomButton.TabIndex = 1;
            this.tb_height_ft.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.tb_height_ft.CustomButton.UseSelectable = true;
            this.tb_height_ft.CustomButton.Visible = false;
            this.tb_height_ft.Lines = new string[0];
            this.tb_height_ft.Location = new System.Drawing.Point(126, 178);
            this.tb_height_ft.MaxLength = 1;
            this.tb_height_ft.Name = "tb_height_ft";
            this.tb_height_ft.PasswordChar = '\0';
            this.tb_height_ft.PromptText = "Enter feet";
            this.tb_height_ft.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_height_ft.SelectedText = "";
            this.tb_height_ft.SelectionLength = 0;
            this.tb_height_ft.SelectionStart = 0;
            this.tb_height_ft.ShortcutsEnabled = false;
            this.tb_height_ft.Size = new System.Drawing.Size(72, 23);
            this.tb_height_ft.TabIndex = 112;
            this.tb_height_ft.UseSelectable = true;
            this.tb_height_ft.WaterMark = "Enter feet";
            this.tb_height_ft.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.tb_height_ft.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.tb_height_ft.TextChanged += new System.EventHandler(this.tb_height_ft_TextChanged);
            this.tb_height_ft.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_height_ft_KeyPress);
            // 
            // lbl_config
            // 
            this.lbl_config.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_config.AutoSize = true;
            this.lbl_config.Location = new System.Drawing.Point(103, 379);
            this.lbl_config.Name = "lbl_config";
            this.lbl_config.Size = new System.Drawing.Size(21, 19);
            this.lbl_config.TabIndex = 111;
            this.lbl_config.Text = "--";
            this.lbl_config.Visible = false;
            this.lbl_config.WrapToLine = true;
            // 
            // rb_metrics
            // 
            this.rb_metrics.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.rb_metrics.AutoSize = true;
            this.rb_metrics.Checked = true;
            this.rb_metrics.Location = new System.Drawing.Point(133, 125);
            this.rb_metrics.Name = "rb_metrics";
            this.rb_metrics.Size = new System.Drawing.Size(57, 15);
            this.rb_metrics.TabIndex = 13;
            this.rb_metrics.TabStop = true;
            this.rb_metrics.Text = "Metric";
            this.rb_metrics.UseSelectable = true;
            this.rb_metrics.CheckedChanged += new System.EventHandler(this.rb_metrics_CheckedChanged);
            // 
            // rb_imperial
            // 
            this.rb_imperial.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.rb_imperial.AutoSize = true;
            this.rb_imperial.Location = new System.Drawing.Point(201, 125);
            this.rb_imperial.Name = "rb_imperial";
            this.rb_imperial.Size = new System.Drawing.Size(66, 15);
            this.rb_imperial.TabIndex = 14;
            this.rb_imperial.Text = "Imperial";
            this.rb_imperial.UseSelectable = true;
            this.rb_imperial.CheckedChanged += new System.EventHandler(this.rb_imperial_CheckedChanged);
            // 
            // tb_ref_bf
            // 
            this.tb_ref_bf.Anchor = System.Windows.Forms.AnchorStyles.None;
            // 
            // 
            // 
            this.tb_ref_bf.CustomButton.Image = null;
            this.tb_ref_bf.CustomButton.Location = new System.Drawing.Point(145, 1);
            this.tb_ref_bf.CustomButton.Name = "";
            this.tb_ref_bf.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.tb_ref_bf.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.tb_ref_bf.CustomButton.TabIndex = 1;
            this.tb_ref_bf.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.tb_ref_bf.CustomButton.UseSelectable = true;
            this.tb_ref_bf.CustomButton.Visible = false;
            this.tb_ref_bf.Lines = new string[0];
            this.tb_ref_bf.Location = new System.Drawing.Point(126, 316);
            this.tb_ref_bf.MaxLength = 4;
            this.tb_ref_bf.Name = "tb_ref_bf";
            this.tb_ref_bf.PasswordChar = '\0';
            this.tb_ref_bf.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_ref_bf.SelectedText = "";
            this.tb_ref_bf.SelectionLength = 0;
            this.tb_ref_bf.SelectionStart = 0;
            this.tb_ref_bf.ShortcutsEnabled = false;
            this.tb_ref_bf.Size = new System.Drawing.Size(167, 23);
            this.tb_ref_bf.TabIndex = 109;
            this.tb_ref_bf.UseSelectable = true;
            this.tb_ref_bf.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.tb_ref_bf.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.tb_ref_bf.TextChanged += new System.EventHandler(this.tb_ref_bf_TextChanged);
            this.tb_ref_bf.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_ref_bf_KeyPress);
            // 
            // lbl_ref
            // 
            this.lbl_ref.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_ref.AutoSize = true;
            this.lbl_ref.Location = new System.Drawing.Point(15, 316);
            this.lbl_ref.Name = "lbl_ref";
            this.lbl_ref.Size = new System.Drawing.Size(77, 19);
            this.lbl_ref.TabIndex = 110;
            this.lbl_ref.Text = "Ref BF (%) :";
            // 
            // btn_save_profile
            // 
            this.btn_save_profile.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_save_profile.BackColor = System.Drawing.Color.Black;
            this.btn_save_profile.Enabled = false;
            this.btn_save_profile.ForeColor = System.Drawing.Color.Black;
            this.btn_save_profile.Location = new System.Drawing.Point(206, 345);
            this.btn_save_profile.Name = "btn_save_profile";
            this.btn_save_profile.Size = new System.Drawing.Size(86, 33);
            this.btn_save_profile.TabIndex = 21;
            this.btn_save_profile.Text = "Save Log";
            this.toolTip1.SetToolTip(this.btn_save_profile, "Ctrl + S");
            this.btn_save_profile.UseSelectable = true;
            this.btn_save_profile.Click += new System.EventHandler(this.btn_save_profile_Click);
            // 
            // tb_participant_id
            // 
            this.tb_participant_id.Anchor = System.Windows.Forms.AnchorStyles.None;
            // 
            // 
            // 
            this.tb_participant_id.CustomButton.Image = null;
            this.tb_participant_id.CustomButton.Location = new System.Drawing.Point(145, 1);
            this.tb_participant_id.CustomButton.Name = "";
            this.tb_participant_id.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.tb_participant_id.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.tb_participant_id.CustomButton.TabIndex = 1;
            this.tb_participant_id.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.tb_participant_id.CustomButton.UseSelectable = true;
            this.tb_participant_id.CustomButton.Visible = false;
            this.tb_participant_id.Lines = new string[0];
            this.tb_participant_id.Location = new System.Drawing.Point(126, 28);
            this.tb_participant_id.MaxLength = 16;
            this.tb_participant_id.Name = "tb_participant_id";
            this.tb_participant_id.PasswordChar = '\0';
            this.tb_participant_id.PromptText = "Enter participant ID";
            this.tb_participant_id.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_participant_id.SelectedText = "";
            this.tb_participant_id.SelectionLength = 0;
            this.tb_participant_id.SelectionStart = 0;
            this.tb_participant_id.ShortcutsEnabled = false;
            this.tb_participant_id.Size = new System.Drawing.Size(167, 23);
            this.tb_participant_id.TabIndex = 10;
            this.tb_participant_id.UseSelectable = true;
            this.tb_participant_id.WaterMark = "Enter participant ID";
            this.tb_participant_id.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.tb_participant_id.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.tb_participant_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_participant_id_KeyPress);
            // 
            // btn_config
            // 
            this.btn_config.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_config.BackColor = System.Drawing.Color.Black;
            this.btn_config.ForeColor = System.Drawing.Color.Black;
            this.btn_config.Location = new System.Drawing.Point(112, 344);
            this.btn_config.Name = "btn_config";
            this.btn_config.Size = new System.Drawing.Size(87, 33);
            this.btn_config.TabIndex = 20;
            this.btn_config.Text = "BCM Config";
            this.btn_config.UseSelectable = true;
            this.btn_config.Click += new System.EventHandler(this.btn_config_Click);
            // 
            // lbl_id
            // 
            this.lbl_id.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_id.AutoSize = true;
            this.lbl_id.Location = new System.Drawing.Point(15, 27);
            this.lbl_id.Name = "lbl_id";
            this.lbl_id.Size = new System.Drawing.Size(94, 19);
            this.lbl_id.TabIndex = 97;
            this.lbl_id.Text = "Participant ID :";
            // 
            // tb_height
            // 
            this.tb_height.Anchor = System.Windows.Forms.AnchorStyles.None;
            // 
            // 
            // 
            this.tb_height.CustomButton.Image = null;
            this.tb_height.CustomButton.Location = new System.Drawing.Point(144, 1);
            this.tb_height.CustomButton.Name = "";
            this.tb_height.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.tb_height.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.tb_height.CustomButton.TabIndex = 1;
            this.tb_height.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.tb_height.CustomButton.UseSelectable = true;
            this.tb_height.CustomButton.Visible = false;
            this.tb_height.Lines = new string[0];
            this.tb_height.Location = new System.Drawing.Point(126, 178);
            this.tb_height.MaxLength = 5;
            this.tb_height.Name = "tb_height";
            this.tb_height.PasswordChar = '\0';
            this.tb_height.PromptText = "Enter height";
            this.tb_height.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_height.SelectedText = "";
            this.tb_height.SelectionLength = 0;
            this.tb_height.SelectionStart = 0;
            this.tb_height.ShortcutsEnabled = false;
            this.tb_height.Size = new System.Drawing.Size(166, 23);
            this.tb_height.TabIndex = 16;
            this.tb_height.UseSelectable = true;
            this.tb_height.WaterMark = "Enter height";
            this.tb_height.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.tb_height.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.tb_height.TextChanged += new System.EventHandler(this.tb_height_TextChanged);
            this.tb_height.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_height_KeyPress_1);
            this.tb_height.Validated += new System.EventHandler(this.tb_height_Validated);
            // 
            // tb_weight
            // 
            this.tb_weight.Anchor = System.Windows.Forms.AnchorStyles.None;
            // 
            // 
            // 
            this.tb_weight.CustomButton.Image = null;
            this.tb_weight.CustomButton.Location = new System.Drawing.Point(145, 1);
            this.tb_weight.CustomButton.Name = "";
            this.tb_weight.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.tb_weight.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.tb_weight.CustomButton.TabIndex = 1;
            this.tb_weight.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.tb_weight.CustomButton.UseSelectable = true;
            this.tb_weight.CustomButton.Visible = false;
            this.tb_weight.Lines = new string[0];
            this.tb_weight.Location = new System.Drawing.Point(126, 148);
            this.tb_weight.MaxLength = 5;
            this.tb_weight.Name = "tb_weight";
            this.tb_weight.PasswordChar = '\0';
            this.tb_weight.PromptText = "Enter weight";
            this.tb_weight.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_weight.SelectedText = "";
            this.tb_weight.SelectionLength = 0;
            this.tb_weight.SelectionStart = 0;
            this.tb_weight.ShortcutsEnabled = false;
            this.tb_weight.Size = new System.Drawing.Size(167, 23);
            this.tb_weight.TabIndex = 15;
            this.tb_weight.UseSelectable = true;
            this.tb_weight.WaterMark = "Enter weight";
            this.tb_weight.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.tb_weight.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.tb_weight.TextChanged += new System.EventHandler(this.tb_weight_TextChanged);
            this.tb_weight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_weight_KeyPress_1);
            this.tb_weight.Validated += new System.EventHandler(this.tb_weight_Validated);
            // 
            // tb_age
            // 
            this.tb_age.Anchor = System.Windows.Forms.AnchorStyles.None;
            // 
            // 
            // 
            this.tb_age.CustomButton.Image = null;
            this.tb_age.CustomButton.Location = new System.Drawing.Point(145, 1);
            this.tb_age.CustomButton.Name = "";
            this.tb_age.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.tb_age.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.tb_age.CustomButton.TabIndex = 1;
            this.tb_age.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.tb_age.CustomButton.UseSelectable = true;
            this.tb_age.CustomButton.Visible = false;
            this.tb_age.Lines = new string[0];
            this.tb_age.Location = new System.Drawing.Point(126, 58);
            this.tb_age.MaxLength = 3;
            this.tb_age.Name = "tb_age";
            this.tb_age.PasswordChar = '\0';
            this.tb_age.PromptText = "Enter age";
            this.tb_age.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_age.SelectedText = "";
            this.tb_age.SelectionLength = 0;
            this.tb_age.SelectionStart = 0;
            this.tb_age.ShortcutsEnabled = false;
            this.tb_age.Size = new System.Drawing.Size(167, 23);
            this.tb_age.TabIndex = 11;
            this.tb_age.UseSelectable = true;
            this.tb_age.WaterMark = "Enter age";
            this.tb_age.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.tb_age.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.tb_age.TextChanged += new System.EventHandler(this.tb_age_TextChanged);
            this.tb_age.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_age_KeyPress_1);
            this.tb_age.Validated += new System.EventHandler(this.tb_age_Validated);
            // 
            // cmb_ethnicity
            // 
            this.cmb_ethnicity.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cmb_ethnicity.FormattingEnabled = true;
            this.cmb_ethnicity.ItemHeight = 23;
            this.cmb_ethnicity.Items.AddRange(new object[] {
            "American Native",
            "Asian",
            "African/African American",
            "Caucasian",
            "Hispanic/Latino",
            "Native Hawaiian/Pacific Islander",
            "Other"});
            this.cmb_ethnicity.Location = new System.Drawing.Point(126, 282);
            this.cmb_ethnicity.Name = "cmb_ethnicity";
            this.cmb_ethnicity.Size = new System.Drawing.Size(167, 29);
            this.cmb_ethnicity.TabIndex = 19;
            this.cmb_ethnicity.UseSelectable = true;
            // 
            // cmb_measure
            // 
            this.cmb_measure.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cmb_measure.FormattingEnabled = true;
            this.cmb_measure.ItemHeight = 23;
            this.cmb_measure.Items.AddRange(new object[] {
            "Wrist to finger"});
            this.cmb_measure.Location = new System.Drawing.Point(126, 245);
            this.cmb_measure.Name = "cmb_measure";
            this.cmb_measure.Size = new System.Drawing.Size(167, 29);
            this.cmb_measure.TabIndex = 18;
            this.cmb_measure.UseSelectable = true;
            // 
            // cmb_athletic
            // 
            this.cmb_athletic.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cmb_athletic.FormattingEnabled = true;
            this.cmb_athletic.ItemHeight = 23;
            this.cmb_athletic.Items.AddRange(new object[] {
            "5 - Fit",
            "4 - High",
            "3 - Moderate",
            "2 - Light",
            "1 - Low",
            "0 - Stationary"});
            this.cmb_athletic.Location = new System.Drawing.Point(126, 209);
            this.cmb_athletic.Name = "cmb_athletic";
            this.cmb_athletic.Size = new System.Drawing.Size(167, 29);
            this.cmb_athletic.TabIndex = 17;
            this.cmb_athletic.UseSelectable = true;
            // 
            // cmb_gender
            // 
            this.cmb_gender.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cmb_gender.FormattingEnabled = true;
            this.cmb_gender.ItemHeight = 23;
            this.cmb_gender.Items.AddRange(new object[] {
            "Male",
            "Female"});
            this.cmb_gender.Location = new System.Drawing.Point(126, 88);
            this.cmb_gender.Name = "cmb_gender";
            this.cmb_gender.Size = new System.Drawing.Size(164, 29);
            this.cmb_gender.TabIndex = 12;
            this.cmb_gender.UseSelectable = true;
            // 
            // lbl_ethnicity
            // 
            this.lbl_ethnicity.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_ethnicity.AutoSize = true;
            this.lbl_ethnicity.Location = new System.Drawing.Point(15, 286);
            this.lbl_ethnicity.Name = "lbl_ethnicity";
            this.lbl_ethnicity.Size = new System.Drawing.Size(63, 19);
            this.lbl_ethnicity.TabIndex = 89;
            this.lbl_ethnicity.Text = "Ethnicity :";
            // 
            // lbl_measure
            // 
            this.lbl_measure.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_measure.AutoSize = true;
            this.lbl_measure.Location = new System.Drawing.Point(15, 251);
            this.lbl_measure.Name = "lbl_measure";
            this.lbl_measure.Size = new System.Drawing.Size(91, 19);
            this.lbl_measure.TabIndex = 88;
            this.lbl_measure.Text = "Measure Site :";
            // 
            // lbl_atheletic
            // 
            this.lbl_atheletic.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_atheletic.AutoSize = true;
            this.lbl_atheletic.Location = new System.Drawing.Point(15, 215);
            this.lbl_atheletic.Name = "lbl_atheletic";
            this.lbl_atheletic.Size = new System.Drawing.Size(92, 19);
            this.lbl_atheletic.TabIndex = 87;
            this.lbl_atheletic.Text = "Athletic Level :";
            // 
            // lbl_ht
            // 
            this.lbl_ht.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_ht.AutoSize = true;
            this.lbl_ht.Location = new System.Drawing.Point(15, 180);
            this.lbl_ht.Name = "lbl_ht";
            this.lbl_ht.Size = new System.Drawing.Size(80, 19);
            this.lbl_ht.TabIndex = 86;
            this.lbl_ht.Text = "Height (cm):";
            // 
            // lbl_wt
            // 
            this.lbl_wt.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_wt.AutoSize = true;
            this.lbl_wt.Location = new System.Drawing.Point(15, 147);
            this.lbl_wt.Name = "lbl_wt";
            this.lbl_wt.Size = new System.Drawing.Size(88, 19);
            this.lbl_wt.TabIndex = 85;
            this.lbl_wt.Text = "Weight (kgs) :";
            // 
            // lbl_gender
            // 
            this.lbl_gender.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_gender.AutoSize = true;
            this.lbl_gender.Location = new System.Drawing.Point(15, 89);
            this.lbl_gender.Name = "lbl_gender";
            this.lbl_gender.Size = new System.Drawing.Size(59, 19);
            this.lbl_gender.TabIndex = 84;
            this.lbl_gender.Text = "Gender :";
            // 
            // lbl_age
            // 
            this.lbl_age.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_age.AutoSize = true;
            this.lbl_age.Location = new System.Drawing.Point(15, 58);
            this.lbl_age.Name = "lbl_age";
            this.lbl_age.Size = new System.Drawing.Size(40, 19);
            this.lbl_age.TabIndex = 83;
            this.lbl_age.Text = "Age :";
            // 
            // cmb_decrate
            // 
            this.cmb_decrate.DisplayFocus = true;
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
            this.cmb_decrate.Location = new System.Drawing.Point(330, 54);
            this.cmb_decrate.Name = "cmb_decrate";
            this.cmb_decrate.Size = new System.Drawing.Size(88, 29);
            this.cmb_decrate.TabIndex = 6;
            this.cmb_decrate.UseSelectable = true;
            this.cmb_decrate.Visible = false;
            // 
            // tb_RegValue
            // 
            // 
            // 
            // 
            this.tb_RegValue.CustomButton.Image = null;
            this.tb_RegValue.CustomButton.Location = new System.Drawing.Point(0, 1);
            this.tb_RegValue.CustomButton.Name = "";
            this.tb_RegValue.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.tb_RegValue.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.tb_RegValue.CustomButton.TabIndex = 1;
            this.tb_RegValue.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.tb_RegValue.CustomButton.UseSelectable = true;
            this.tb_RegValue.CustomButton.Visible = false;
            this.tb_RegValue.Lines = new string[0];
            this.tb_RegValue.Location = new System.Drawing.Point(428, 20);
            this.tb_RegValue.MaxLength = 3;
            this.tb_RegValue.Name = "tb_RegValue";
            this.tb_RegValue.PasswordChar = '\0';
            this.tb_RegValue.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_RegValue.SelectedText = "";
            this.tb_RegValue.SelectionLength = 0;
            this.tb_RegValue.SelectionStart = 0;
            this.tb_RegValue.ShortcutsEnabled = true;
            this.tb_RegValue.Size = new System.Drawing.Size(22, 23);
            this.tb_RegValue.TabIndex = 5;
            this.tb_RegValue.UseSelectable = true;
            this.tb_RegValue.Visible = false;
            this.tb_RegValue.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.tb_RegValue.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // lbl_adpdFS
            // 
            this.lbl_adpdFS.AutoSize = true;
            this.lbl_adpdFS.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lbl_adpdFS.ForeColor = System.Drawing.SystemColors.ButtonShadow;
            this.lbl_adpdFS.Location = new System.Drawing.Point(376, 18);
            this.lbl_adpdFS.Name = "lbl_adpdFS";
            this.lbl_adpdFS.Size = new System.Drawing.Size(30, 19);
            this.lbl_adpdFS.TabIndex = 2;
            this.lbl_adpdFS.Text = "FS :";
            this.lbl_adpdFS.UseCustomBackColor = true;
            this.lbl_adpdFS.UseCustomForeColor = true;
            this.lbl_adpdFS.Visible = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.gb_control);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(851, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(323, 109);
            this.panel2.TabIndex = 18;
            // 
            // gb_control
            // 
            this.gb_control.Controls.Add(this.metroLabel6);
            this.gb_control.Controls.Add(this.metroLabel5);
            this.gb_control.Controls.Add(this.metroLabel2);
            this.gb_control.Controls.Add(this.metroLabel1);
            this.gb_control.Controls.Add(this.pb_obese);
            this.gb_control.Controls.Add(this.pb_over);
            this.gb_control.Controls.Add(this.pb_healthy);
            this.gb_control.Controls.Add(this.pb_under);
            this.gb_control.Controls.Add(this.lable_ffm);
            this.gb_control.Controls.Add(this.pb_info);
            this.gb_control.Controls.Add(this.lbl_bmi);
            this.gb_control.Controls.Add(this.lable_fp);
            this.gb_control.Controls.Add(this.lable_bmi);
            this.gb_control.Controls.Add(this.lbl_fm);
            this.gb_control.Controls.Add(this.lbl_ffm);
            this.gb_control.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_control.Location = new System.Drawing.Point(0, 0);
            this.gb_control.Name = "gb_control";
            this.gb_control.Size = new System.Drawing.Size(323, 109);
            this.gb_control.TabIndex = 97;
            this.gb_control.TabStop = false;
            this.gb_control.Enter += new System.EventHandler(this.gb_control_Enter);
            // 
            // metroLabel6
            // 
            this.metroLabel6.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.metroLabel6.AutoSize = true;
            this.metroLabel6.FontSize = MetroFramework.MetroLabelSize.Small;
            this.metroLabel6.Location = new System.Drawing.Point(270, 90);
            this.metroLabel6.Name = "metroLabel6";
            this.metroLabel6.Size = new System.Drawing.Size(46, 15);
            this.metroLabel6.TabIndex = 104;
            this.metroLabel6.Text = "- obese";
            this.metroLabel6.Visible = false;
            // 
            // metroLabel5
            // 
            this.metroLabel5.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.metroLabel5.AutoSize = true;
            this.metroLabel5.FontSize = MetroFramework.MetroLabelSize.Small;
            this.metroLabel5.Location = new System.Drawing.Point(198, 90);
            this.metroLabel5.Name = "metroLabel5";
            this.metroLabel5.Size = new System.Drawing.Size(37, 15);
            this.metroLabel5.TabIndex = 103;
            this.metroLabel5.Text = "- over";
            this.metroLabel5.Visible = false;
            // 
            // metroLabel2
            // 
            this.metroLabel2.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.metroLabel2.AutoSize = true;
            this.metroLabel2.FontSize = MetroFramework.MetroLabelSize.Small;
            this.metroLabel2.Location = new System.Drawing.Point(115, 92);
            this.metroLabel2.Name = "metroLabel2";
            this.metroLabel2.Size = new System.Drawing.Size(50, 15);
            this.metroLabel2.TabIndex = 102;
            this.metroLabel2.Text = "- healthy";
            this.metroLabel2.Visible = false;
            // 
            // metroLabel1
            // 
            this.metroLabel1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.metroLabel1.AutoSize = true;
            this.metroLabel1.FontSize = MetroFramework.MetroLabelSize.Small;
            this.metroLabel1.Location = new System.Drawing.Point(37, 92);
            this.metroLabel1.Name = "metroLabel1";
            this.metroLabel1.Size = new System.Drawing.Size(44, 15);
            this.metroLabel1.TabIndex = 101;
            this.metroLabel1.Text = "- under";
            this.metroLabel1.Visible = false;
            // 
            // pb_obese
            // 
            this.pb_obese.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.pb_obese.Image = global::Analog.Views.BCM.Properties.Resources.RedBall;
            this.pb_obese.Location = new System.Drawing.Point(257, 91);
            this.pb_obese.Name = "pb_obese";
            this.pb_obese.Size = new System.Drawing.Size(12, 12);
            this.pb_obese.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_obese.TabIndex = 100;
            this.pb_obese.TabStop = false;
            this.pb_obese.Visible = false;
            // 
            // pb_over
            // 
            this.pb_over.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.pb_over.Image = global::Analog.Views.BCM.Properties.Resources.YellowBall;
            this.pb_over.Location = new System.Drawing.Point(185, 91);
            this.pb_over.Name = "pb_over";
            this.pb_over.Size = new System.Drawing.Size(12, 12);
            this.pb_over.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_over.TabIndex = 99;
            this.pb_over.TabStop = false;
            this.pb_over.Visible = false;
            // 
            // pb_healthy
            // 
            this.pb_healthy.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.pb_healthy.Image = global::Analog.Views.BCM.Properties.Resources.GreenBall;
            this.pb_healthy.Location = new System.Drawing.Point(102, 93);
            this.pb_healthy.Name = "pb_healthy";
            this.pb_healthy.Size = new System.Drawing.Size(12, 12);
            this.pb_healthy.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_healthy.TabIndex = 98;
            this.pb_healthy.TabStop = false;
            this.pb_healthy.Visible = false;
            // 
            // pb_under
            // 
            this.pb_under.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.pb_under.Image = global::Analog.Views.BCM.Properties.Resources.BlueBall;
            this.pb_under.Location = new System.Drawing.Point(24, 92);
            this.pb_under.Name = "pb_under";
            this.pb_under.Size = new System.Drawing.Size(12, 12);
            this.pb_under.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_under.TabIndex = 97;
            this.pb_under.TabStop = false;
            this.pb_under.Visible = false;
            // 
            // lable_ffm
            // 
            this.lable_ffm.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lable_ffm.AutoSize = true;
            this.lable_ffm.FontSize = MetroFramework.MetroLabelSize.Tall;
            this.lable_ffm.ForeColor = System.Drawing.Color.Black;
            this.lable_ffm.Location = new System.Drawing.Point(16, 13);
            this.lable_ffm.Name = "lable_ffm";
            this.lable_ffm.Size = new System.Drawing.Size(52, 25);
            this.lable_ffm.TabIndex = 83;
            this.lable_ffm.Text = "FFM :";
            this.toolTip1.SetToolTip(this.lable_ffm, "Fat Free Mass");
            // 
            // pb_info
            // 
            this.pb_info.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pb_info.Location = new System.Drawing.Point(260, 31);
            this.pb_info.Name = "pb_info";
            this.pb_info.Size = new System.Drawing.Size(42, 39);
            this.pb_info.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_info.TabIndex = 96;
            this.pb_info.TabStop = false;
            // 
            // lbl_bmi
            // 
            this.lbl_bmi.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl_bmi.AutoSize = true;
            this.lbl_bmi.FontSize = MetroFramework.MetroLabelSize.Tall;
            this.lbl_bmi.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.lbl_bmi.ForeColor = System.Drawing.Color.Black;
            this.lbl_bmi.Location = new System.Drawing.Point(129, 75);
            this.lbl_bmi.Name = "lbl_bmi";
            this.lbl_bmi.Size = new System.Drawing.Size(26, 25);
            this.lbl_bmi.TabIndex = 88;
            this.lbl_bmi.Text = "--";
            // 
            // lable_fp
            // 
            this.lable_fp.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lable_fp.AutoSize = true;
            this.lable_fp.FontSize = MetroFramework.MetroLabelSize.Tall;
            this.lable_fp.ForeColor = System.Drawing.Color.Black;
            this.lable_fp.Location = new System.Drawing.Point(16, 45);
            this.lable_fp.Name = "lable_fp";
            this.lable_fp.Size = new System.Drawing.Size(68, 25);
            this.lable_fp.TabIndex = 85;
            this.lable_fp.Text = "FP (%) :";
            this.toolTip1.SetToolTip(this.lable_fp, "Fat Percentage");
            // 
            // lable_bmi
            // 
            this.lable_bmi.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lable_bmi.AutoSize = true;
            this.lable_bmi.FontSize = MetroFramework.MetroLabelSize.Tall;
            this.lable_bmi.ForeColor = System.Drawing.Color.Black;
            this.lable_bmi.Location = new System.Drawing.Point(17, 75);
            this.lable_bmi.Name = "lable_bmi";
            this.lable_bmi.Size = new System.Drawing.Size(50, 25);
            this.lable_bmi.TabIndex = 87;
            this.lable_bmi.Text = "BMI :";
            this.toolTip1.SetToolTip(this.lable_bmi, "Body Mass Index");
            // 
            // lbl_fm
            // 
            this.lbl_fm.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl_fm.AutoSize = true;
            this.lbl_fm.FontSize = MetroFramework.MetroLabelSize.Tall;
            this.lbl_fm.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.lbl_fm.ForeColor = System.Drawing.Color.Black;
            this.lbl_fm.Location = new System.Drawing.Point(129, 45);
            this.lbl_fm.Name = "lbl_fm";
            this.lbl_fm.Size = new System.Drawing.Size(26, 25);
            this.lbl_fm.TabIndex = 86;
            this.lbl_fm.Text = "--";
            // 
            // lbl_ffm
            // 
            this.lbl_ffm.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl_ffm.AutoSize = true;
            this.lbl_ffm.FontSize = MetroFramework.MetroLabelSize.Tall;
            this.lbl_ffm.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.lbl_ffm.ForeColor = System.Drawing.Color.Black;
            this.lbl_ffm.Location = new System.Drawing.Point(129, 13);
            this.lbl_ffm.Name = "lbl_ffm";
            this.lbl_ffm.Size = new System.Drawing.Size(26, 25);
            this.lbl_ffm.TabIndex = 84;
            this.lbl_ffm.Text = "--";
            // 
            // errorProvider_wt
            // 
            this.errorProvider_wt.ContainerControl = this;
            // 
            // errorProvider_ht
            // 
            this.errorProvider_ht.ContainerControl = this;
            // 
            // errorProvider_ffm
            // 
            this.errorProvider_ffm.ContainerControl = this;
            // 
            // errorProvider_fm
            // 
            this.errorProvider_fm.ContainerControl = this;
            // 
            // errorProvider_bmi
            // 
            this.errorProvider_bmi.ContainerControl = this;
            // 
            // ep_fp_underfat
            // 
            this.ep_fp_underfat.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.ep_fp_underfat.ContainerControl = this;
            this.ep_fp_underfat.Icon = ((System.Drawing.Icon)(resources.GetObject("ep_fp_underfat.Icon")));
            // 
            // ep_fp_healthy
            // 
            this.ep_fp_healthy.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.ep_fp_healthy.ContainerControl = this;
            this.ep_fp_healthy.Icon = ((System.Drawing.Icon)(resources.GetObject("ep_fp_healthy.Icon")));
            // 
            // ep_fp_overfat
            // 
            this.ep_fp_overfat.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.ep_fp_overfat.ContainerControl = this;
            this.ep_fp_overfat.Icon = ((System.Drawing.Icon)(resources.GetObject("ep_fp_overfat.Icon")));
            // 
            // ep_fp_obese
            // 
            this.ep_fp_obese.ContainerControl = this;
            this.ep_fp_obese.Icon = ((System.Drawing.Icon)(resources.GetObject("ep_fp_obese.Icon")));
            // 
            // ep_bmi_under
            // 
            this.ep_bmi_under.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.ep_bmi_under.ContainerControl = this;
            this.ep_bmi_under.Icon = ((System.Drawing.Icon)(resources.GetObject("ep_bmi_under.Icon")));
            // 
            // ep_bmi_healthy
            // 
            this.ep_bmi_healthy.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.ep_bmi_healthy.ContainerControl = this;
            this.ep_bmi_healthy.Icon = ((System.Drawing.Icon)(resources.GetObject("ep_bmi_healthy.Icon")));
            // 
            // ep_bmi_over
            // 
            this.ep_bmi_over.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.ep_bmi_over.ContainerControl = this;
            this.ep_bmi_over.Icon = ((System.Drawing.Icon)(resources.GetObject("ep_bmi_over.Icon")));
            // 
            // ep_bmi_obese
            // 
            this.ep_bmi_obese.ContainerControl = this;
            this.ep_bmi_obese.Icon = ((System.Drawing.Icon)(resources.GetObject("ep_bmi_obese.Icon")));
            // 
            // BCM
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BorderStyle = MetroFramework.Forms.MetroFormBorderStyle.FixedSingle;
            this.ClientSize = new System.Drawing.Size(1217, 724);
            this.Controls.Add(this.tableLayoutPanel1);
            this.MinimumSize = new System.Drawing.Size(1217, 724);
            this.Name = "BCM";
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.None;
            this.Text = "BCM View";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BCM_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BCM_KeyDown);
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.btn_test_command, 0);
            this.Controls.SetChildIndex(this.btn_Opr_selection, 0);
            this.Controls.SetChildIndex(this.btn_cal_selection, 0);
            this.Controls.SetChildIndex(this.btn_stat, 0);
            this.Controls.SetChildIndex(this.lbl_calibA, 0);
            this.Controls.SetChildIndex(this.lblDummyCalibration, 0);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.gb_ecg.ResumeLayout(false);
            this.gb_ecg.PerformLayout();
            this.gb_freq.ResumeLayout(false);
            this.gb_freq.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_samplecount)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.gb_debug.ResumeLayout(false);
            this.gb_debug.PerformLayout();
            this.gb_profile.ResumeLayout(false);
            this.gb_profile.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.gb_control.ResumeLayout(false);
            this.gb_control.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_obese)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_over)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_healthy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_under)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_info)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider_wt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider_ht)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider_ffm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider_fm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider_bmi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep_fp_underfat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep_fp_healthy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep_fp_overfat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep_fp_obese)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep_bmi_under)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep_bmi_healthy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep_bmi_over)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep_bmi_obese)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
