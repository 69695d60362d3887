namespace VSM_Tool
{
    partial class LoggingWindow
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.metroCheckBox1 = new MetroFramework.Controls.MetroCheckBox();
            this.btn_log = new MetroFramework.Controls.MetroButton();
            this.btn_apply = new MetroFramework.Controls.MetroButton();
            this.gb_eda = new System.Windows.Forms.GroupBox();
            this.cmb_eda_filter = new MetroFramework.Controls.MetroComboBox();
            this.lbl_edaFiletr = new MetroFramework.Controls.MetroLabel();
            this.gb_ecg = new System.Windows.Forms.GroupBox();
            this.cb_fs_selection = new MetroFramework.Controls.MetroComboBox();
            this.cb_ecgtype = new MetroFramework.Controls.MetroComboBox();
            this.lbl_ecgFS = new MetroFramework.Controls.MetroLabel();
            this.lbl_ecgType = new MetroFramework.Controls.MetroLabel();
            this.gb_adxl = new System.Windows.Forms.GroupBox();
            this.cb_odr = new MetroFramework.Controls.MetroComboBox();
            this.lbl_adxlODR = new MetroFramework.Controls.MetroLabel();
            this.gb_ppg = new System.Windows.Forms.GroupBox();
            this.cmb_hrm_InputRate = new MetroFramework.Controls.MetroComboBox();
            this.lbl_ppgHRM = new MetroFramework.Controls.MetroLabel();
            this.gb_adpd = new System.Windows.Forms.GroupBox();
            this.tb_RegValue = new MetroFramework.Controls.MetroTextBox();
            this.cmb_SlotModeB = new MetroFramework.Controls.MetroComboBox();
            this.cmb_SlotModeA = new MetroFramework.Controls.MetroComboBox();
            this.lbl_adpdFS = new MetroFramework.Controls.MetroLabel();
            this.lbl_slotB = new MetroFramework.Controls.MetroLabel();
            this.lbl_slotA = new MetroFramework.Controls.MetroLabel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.gb_logging = new System.Windows.Forms.GroupBox();
            this.cb_logging = new MetroFramework.Controls.MetroToggle();
            this.pnl_log_option = new System.Windows.Forms.Panel();
            this.cb_temp = new MetroFramework.Controls.MetroToggle();
            this.cb_adpd = new MetroFramework.Controls.MetroToggle();
            this.cb_ppg = new MetroFramework.Controls.MetroToggle();
            this.cb_agc = new MetroFramework.Controls.MetroToggle();
            this.cb_pedo = new MetroFramework.Controls.MetroToggle();
            this.cb_eda = new MetroFramework.Controls.MetroToggle();
            this.metroLabel7 = new MetroFramework.Controls.MetroLabel();
            this.cb_adxl = new MetroFramework.Controls.MetroToggle();
            this.metroLabel8 = new MetroFramework.Controls.MetroLabel();
            this.cb_ecg = new MetroFramework.Controls.MetroToggle();
            this.metroLabel6 = new MetroFramework.Controls.MetroLabel();
            this.metroLabel1 = new MetroFramework.Controls.MetroLabel();
            this.metroLabel5 = new MetroFramework.Controls.MetroLabel();
            this.label_agc = new MetroFramework.Controls.MetroLabel();
            this.metroLabel4 = new MetroFramework.Controls.MetroLabel();
            this.metroLabel3 = new MetroFramework.Controls.MetroLabel();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.lnkSettings = new MetroFramework.Controls.MetroLink();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.gb_ADPD_CFG = new System.Windows.Forms.GroupBox();
            this.gb_adxl_cfg = new System.Windows.Forms.GroupBox();
            this.gb_ppg_cfg = new System.Windows.Forms.GroupBox();
            this.cmb_decrate = new MetroFramework.Controls.MetroComboBox();
            this.num_sampfrequency = new System.Windows.Forms.NumericUpDown();
            this.lbl_FS = new MetroFramework.Controls.MetroLabel();
            this.lbl_IA = new MetroFramework.Controls.MetroLabel();
            this.mTab_config = new MetroFramework.Controls.MetroTabControl();
            this.mTab_settings = new MetroFramework.Controls.MetroTabPage();
            this.mTab_dcfg = new MetroFramework.Controls.MetroTabPage();
            this.btn_default_adpd = new MetroFramework.Controls.MetroButton();
            this.btn_ldcfg_adpd = new MetroFramework.Controls.MetroButton();
            this.btn_default_adxl = new MetroFramework.Controls.MetroButton();
            this.btn_ldcfg_adxl = new MetroFramework.Controls.MetroButton();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.btn_lcfg = new MetroFramework.Controls.MetroButton();
            this.btn_dflcfg = new MetroFramework.Controls.MetroButton();
            this.btn_dfcfg_ppg = new MetroFramework.Controls.MetroButton();
            this.btn_ldcfg_ppg = new MetroFramework.Controls.MetroButton();
            this.tb_subjectID = new MetroFramework.Controls.MetroTextBox();
            this.btn_cfg = new MetroFramework.Controls.MetroButton();
            this.cmb_agc = new MetroFramework.Controls.MetroComboBox();
            this.cb_hrv = new MetroFramework.Controls.MetroToggle();
            this.label_hrv = new MetroFramework.Controls.MetroLabel();
            this.cmb_hrv = new MetroFramework.Controls.MetroComboBox();
            this.lbl_hrv = new MetroFramework.Controls.MetroLabel();
            this.gb_lowtouch = new System.Windows.Forms.GroupBox();
            this.lbl_saveconfigStatus = new MetroFramework.Controls.MetroLabel();
            this.btn_lowtouch_savecfg = new MetroFramework.Controls.MetroButton();
            this.cb_lowtouch = new MetroFramework.Controls.MetroCheckBox();
            this.lbl_adpd_loaddcfg = new MetroFramework.Controls.MetroLabel();
            this.lbl_adxl_loaddcfg = new MetroFramework.Controls.MetroLabel();
            this.lbl_ppgLcfg = new MetroFramework.Controls.MetroLabel();
            this.lbl_ppgDcfg = new MetroFramework.Controls.MetroLabel();
            this.lbl_AGC = new MetroFramework.Controls.MetroLabel();
            this.metroToggle1 = new MetroFramework.Controls.MetroToggle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cb_bcm = new MetroFramework.Controls.MetroToggle();
            this.lbl_bcm = new MetroFramework.Controls.MetroLabel();
            this.btn_normal_mode = new MetroFramework.Controls.MetroButton();
            this.cb_EDAscaling = new MetroFramework.Controls.MetroCheckBox();
            this.cmb_electrode_type = new MetroFramework.Controls.MetroComboBox();
            this.lbl_electrode_type = new MetroFramework.Controls.MetroLabel();
            this.tlp_Config = new System.Windows.Forms.TableLayoutPanel();
            this.cmb_ADCSelection = new MetroFramework.Controls.MetroComboBox();
            this.lbl_adc = new MetroFramework.Controls.MetroLabel();
            this.btn_Savecfg = new MetroFramework.Controls.MetroButton();
            this.mTab_config.SuspendLayout();
            this.SuspendLayout();
            // 
            // metroCheckBox1
            // 
            this.metroCheckBox1.Name = "metroCheckBox1";
            this.metroCheckBox1.Text = "";
            this.metroCheckBox1.AutoSize = true;
            // 
            // btn_log
            // 
            this.btn_log.Name = "btn_log";
            this.btn_log.Text = "Log";
            this.btn_log.Size = new System.Drawing.Size(110, 26);
            // 
            // btn_apply
            // 
            this.btn_apply.Name = "btn_apply";
            this.btn_apply.Text = "Apply";
            this.btn_apply.Size = new System.Drawing.Size(110, 26);
            // 
            // gb_eda
            // 
            this.gb_eda.Name = "gb_eda";
            this.gb_eda.Text = "EDA";
            this.lbl_edaFiletr.Location = new System.Drawing.Point(10, 20);
            this.gb_eda.Controls.Add(this.lbl_edaFiletr);
            this.cmb_eda_filter.Location = new System.Drawing.Point(160, 20);
            this.gb_eda.Controls.Add(this.cmb_eda_filter);
            this.cb_EDAscaling.Location = new System.Drawing.Point(10, 50);
            this.gb_eda.Controls.Add(this.cb_EDAscaling);
            this.gb_eda.Size = new System.Drawing.Size(320, 90);
            // 
            // cmb_eda_filter
            // 
            this.cmb_eda_filter.Name = "cmb_eda_filter";
            this.cmb_eda_filter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_eda_filter.Size = new System.Drawing.Size(120, 24);
            this.cmb_eda_filter.Items.AddRange(new object[] {"Filter off", "Filter on"});
            // 
            // lbl_edaFiletr
            // 
            this.lbl_edaFiletr.Name = "lbl_edaFiletr";
            this.lbl_edaFiletr.Text = "Filter";
            this.lbl_edaFiletr.AutoSize = true;
            // 
            // gb_ecg
            // 
            this.gb_ecg.Name = "gb_ecg";
            this.gb_ecg.Text = "ECG";
            this.lbl_ecgType.Location = new System.Drawing.Point(10, 20);
            this.gb_ecg.Controls.Add(this.lbl_ecgType);
            this.cb_ecgtype.Location = new System.Drawing.Point(160, 20);
            this.gb_ecg.Controls.Add(this.cb_ecgtype);
            this.lbl_ecgFS.Location = new System.Drawing.Point(10, 50);
            this.gb_ecg.Controls.Add(this.lbl_ecgFS);
            this.cb_fs_selection.Location = new System.Drawing.Point(160, 50);
            this.gb_ecg.Controls.Add(this.cb_fs_selection);
            this.lbl_electrode_type.Location = new System.Drawing.Point(10, 80);
            this.gb_ecg.Controls.Add(this.lbl_electrode_type);
            this.cmb_electrode_type.Location = new System.Drawing.Point(160, 80);
            this.gb_ecg.Controls.Add(this.cmb_electrode_type);
            this.lbl_adc.Location = new System.Drawing.Point(10, 110);
            this.gb_ecg.Controls.Add(this.lbl_adc);
            this.cmb_ADCSelection.Location = new System.Drawing.Point(160, 110);
            this.gb_ecg.Controls.Add(this.cmb_ADCSelection);
            this.gb_ecg.Size = new System.Drawing.Size(320, 150);
            // 
            // cb_fs_selection
            // 
            this.cb_fs_selection.Name = "cb_fs_selection";
            this.cb_fs_selection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_fs_selection.Size = new System.Drawing.Size(120, 24);
            this.cb_fs_selection.Items.AddRange(new object[] {"50", "100", "150", "200", "250", "300", "350", "400", "450", "500"});
            // 
            // cb_ecgtype
            // 
            this.cb_ecgtype.Name = "cb_ecgtype";
            this.cb_ecgtype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_ecgtype.Size = new System.Drawing.Size(120, 24);
            this.cb_ecgtype.Items.AddRange(new object[] {"AD8233", "AD8232"});
            // 
            // lbl_ecgFS
            // 
            this.lbl_ecgFS.Name = "lbl_ecgFS";
            this.lbl_ecgFS.Text = "Sampling rate";
            this.lbl_ecgFS.AutoSize = true;
            // 
            // lbl_ecgType
            // 
            this.lbl_ecgType.Name = "lbl_ecgType";
            this.lbl_ecgType.Text = "ECG type";
            this.lbl_ecgType.AutoSize = true;
            // 
            // gb_adxl
            // 
            this.gb_adxl.Name = "gb_adxl";
            this.gb_adxl.Text = "ADXL";
            this.lbl_adxlODR.Location = new System.Drawing.Point(10, 20);
            this.gb_adxl.Controls.Add(this.lbl_adxlODR);
            this.cb_odr.Location = new System.Drawing.Point(160, 20);
            this.gb_adxl.Controls.Add(this.cb_odr);
            this.gb_adxl.Size = new System.Drawing.Size(320, 60);
            // 
            // cb_odr
            // 
            this.cb_odr.Name = "cb_odr";
            this.cb_odr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_odr.Size = new System.Drawing.Size(120, 24);
            this.cb_odr.Items.AddRange(new object[] {"12.5", "25", "50", "100", "200", "400"});
            // 
            // lbl_adxlODR
            // 
            this.lbl_adxlODR.Name = "lbl_adxlODR";
            this.lbl_adxlODR.Text = "ODR (Hz)";
            this.lbl_adxlODR.AutoSize = true;
            // 
            // gb_ppg
            // 
            this.gb_ppg.Name = "gb_ppg";
            this.gb_ppg.Text = "PPG";
            this.lbl_ppgHRM.Location = new System.Drawing.Point(10, 20);
            this.gb_ppg.Controls.Add(this.lbl_ppgHRM);
            this.cmb_hrm_InputRate.Location = new System.Drawing.Point(160, 20);
            this.gb_ppg.Controls.Add(this.cmb_hrm_InputRate);
            this.lbl_AGC.Location = new System.Drawing.Point(10, 50);
            this.gb_ppg.Controls.Add(this.lbl_AGC);
            this.cmb_agc.Location = new System.Drawing.Point(160, 50);
            this.gb_ppg.Controls.Add(this.cmb_agc);
            this.lbl_hrv.Location = new System.Drawing.Point(10, 80);
            this.gb_ppg.Controls.Add(this.lbl_hrv);
            this.cmb_hrv.Location = new System.Drawing.Point(160, 80);
            this.gb_ppg.Controls.Add(this.cmb_hrv);
            this.gb_ppg.Size = new System.Drawing.Size(320, 120);
            // 
            // cmb_hrm_InputRate
            // 
            this.cmb_hrm_InputRate.Name = "cmb_hrm_InputRate";
            this.cmb_hrm_InputRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_hrm_InputRate.Size = new System.Drawing.Size(120, 24);
            this.cmb_hrm_InputRate.Items.AddRange(new object[] {"25", "50"});
            // 
            // lbl_ppgHRM
            // 
            this.lbl_ppgHRM.Name = "lbl_ppgHRM";
            this.lbl_ppgHRM.Text = "HRM input rate";
            this.lbl_ppgHRM.AutoSize = true;
            // 
            // gb_adpd
            // 
            this.gb_adpd.Name = "gb_adpd";
            this.gb_adpd.Text = "ADPD";
            this.lbl_slotA.Location = new System.Drawing.Point(10, 20);
            this.gb_adpd.Controls.Add(this.lbl_slotA);
            this.cmb_SlotModeA.Location = new System.Drawing.Point(160, 20);
            this.gb_adpd.Controls.Add(this.cmb_SlotModeA);
            this.lbl_slotB.Location = new System.Drawing.Point(10, 50);
            this.gb_adpd.Controls.Add(this.lbl_slotB);
            this.cmb_SlotModeB.Location = new System.Drawing.Point(160, 50);
            this.gb_adpd.Controls.Add(this.cmb_SlotModeB);
            this.lbl_adpdFS.Location = new System.Drawing.Point(10, 80);
            this.gb_adpd.Controls.Add(this.lbl_adpdFS);
            this.tb_RegValue.Location = new System.Drawing.Point(160, 80);
            this.gb_adpd.Controls.Add(this.tb_RegValue);
            this.lbl_FS.Location = new System.Drawing.Point(10, 110);
            this.gb_adpd.Controls.Add(this.lbl_FS);
            this.num_sampfrequency.Location = new System.Drawing.Point(160, 110);
            this.gb_adpd.Controls.Add(this.num_sampfrequency);
            this.lbl_IA.Location = new System.Drawing.Point(10, 140);
            this.gb_adpd.Controls.Add(this.lbl_IA);
            this.cmb_decrate.Location = new System.Drawing.Point(160, 140);
            this.gb_adpd.Controls.Add(this.cmb_decrate);
            this.gb_adpd.Size = new System.Drawing.Size(320, 180);
            // 
            // tb_RegValue
            // 
            this.tb_RegValue.Name = "tb_RegValue";
            this.tb_RegValue.Text = "50";
            // 
            // cmb_SlotModeB
            // 
            this.cmb_SlotModeB.Name = "cmb_SlotModeB";
            this.cmb_SlotModeB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_SlotModeB.Size = new System.Drawing.Size(120, 24);
            this.cmb_SlotModeB.Items.AddRange(new object[] {"4CH_16", "4CH_32", "SUM_16", "SUM_32", "SLOT_OFF"});
            // 
            // cmb_SlotModeA
            // 
            this.cmb_SlotModeA.Name = "cmb_SlotModeA";
            this.cmb_SlotModeA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_SlotModeA.Size = new System.Drawing.Size(120, 24);
            this.cmb_SlotModeA.Items.AddRange(new object[] {"4CH_16", "4CH_32", "SUM_16", "SUM_32", "SLOT_OFF"});
            // 
            // lbl_adpdFS
            // 
            this.lbl_adpdFS.Name = "lbl_adpdFS";
            this.lbl_adpdFS.Text = "Sampling rate (Hz)";
            this.lbl_adpdFS.AutoSize = true;
            // 
            // lbl_slotB
            // 
            this.lbl_slotB.Name = "lbl_slotB";
            this.lbl_slotB.Text = "Slot B";
            this.lbl_slotB.AutoSize = true;
            // 
            // lbl_slotA
            // 
            this.lbl_slotA.Name = "lbl_slotA";
            this.lbl_slotA.Text = "Slot A";
            this.lbl_slotA.AutoSize = true;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            // the window's Load sizes it from these two panels: 720 x 640, the designed size
            this.tableLayoutPanel7.Size = new System.Drawing.Size(702, 590);
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.Size = new System.Drawing.Size(702, 590);
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // gb_logging
            // 
            this.gb_logging.Name = "gb_logging";
            this.gb_logging.Text = "Logging";
            this.cb_logging.Location = new System.Drawing.Point(10, 20);
            this.gb_logging.Controls.Add(this.cb_logging);
            this.tb_subjectID.Location = new System.Drawing.Point(160, 20);
            this.gb_logging.Controls.Add(this.tb_subjectID);
            this.metroToggle1.Location = new System.Drawing.Point(10, 50);
            this.gb_logging.Controls.Add(this.metroToggle1);
            this.lnkSettings.Location = new System.Drawing.Point(10, 80);
            this.gb_logging.Controls.Add(this.lnkSettings);
            this.gb_logging.Size = new System.Drawing.Size(320, 120);
            // 
            // cb_logging
            // 
            this.cb_logging.Name = "cb_logging";
            this.cb_logging.Text = "Logging";
            this.cb_logging.AutoSize = true;
            // 
            // pnl_log_option
            // 
            this.pnl_log_option.Name = "pnl_log_option";
            this.metroLabel1.Location = new System.Drawing.Point(10, 5);
            this.pnl_log_option.Controls.Add(this.metroLabel1);
            this.cb_adpd.Location = new System.Drawing.Point(160, 5);
            this.pnl_log_option.Controls.Add(this.cb_adpd);
            this.metroLabel3.Location = new System.Drawing.Point(10, 35);
            this.pnl_log_option.Controls.Add(this.metroLabel3);
            this.cb_adxl.Location = new System.Drawing.Point(160, 35);
            this.pnl_log_option.Controls.Add(this.cb_adxl);
            this.metroLabel4.Location = new System.Drawing.Point(10, 65);
            this.pnl_log_option.Controls.Add(this.metroLabel4);
            this.cb_ppg.Location = new System.Drawing.Point(160, 65);
            this.pnl_log_option.Controls.Add(this.cb_ppg);
            this.metroLabel5.Location = new System.Drawing.Point(10, 95);
            this.pnl_log_option.Controls.Add(this.metroLabel5);
            this.cb_ecg.Location = new System.Drawing.Point(160, 95);
            this.pnl_log_option.Controls.Add(this.cb_ecg);
            this.metroLabel6.Location = new System.Drawing.Point(10, 125);
            this.pnl_log_option.Controls.Add(this.metroLabel6);
            this.cb_eda.Location = new System.Drawing.Point(160, 125);
            this.pnl_log_option.Controls.Add(this.cb_eda);
            this.metroLabel7.Location = new System.Drawing.Point(10, 155);
            this.pnl_log_option.Controls.Add(this.metroLabel7);
            this.cb_temp.Location = new System.Drawing.Point(160, 155);
            this.pnl_log_option.Controls.Add(this.cb_temp);
            this.metroLabel8.Location = new System.Drawing.Point(10, 185);
            this.pnl_log_option.Controls.Add(this.metroLabel8);
            this.cb_pedo.Location = new System.Drawing.Point(160, 185);
            this.pnl_log_option.Controls.Add(this.cb_pedo);
            this.label_agc.Location = new System.Drawing.Point(10, 215);
            this.pnl_log_option.Controls.Add(this.label_agc);
            this.cb_agc.Location = new System.Drawing.Point(160, 215);
            this.pnl_log_option.Controls.Add(this.cb_agc);
            this.label_hrv.Location = new System.Drawing.Point(10, 245);
            this.pnl_log_option.Controls.Add(this.label_hrv);
            this.cb_hrv.Location = new System.Drawing.Point(160, 245);
            this.pnl_log_option.Controls.Add(this.cb_hrv);
            this.lbl_bcm.Location = new System.Drawing.Point(10, 275);
            this.pnl_log_option.Controls.Add(this.lbl_bcm);
            this.cb_bcm.Location = new System.Drawing.Point(160, 275);
            this.pnl_log_option.Controls.Add(this.cb_bcm);
            this.pnl_log_option.Size = new System.Drawing.Size(320, 330);
            // 
            // cb_temp
            // 
            this.cb_temp.Name = "cb_temp";
            this.cb_temp.Text = "";
            this.cb_temp.AutoSize = true;
            // 
            // cb_adpd
            // 
            this.cb_adpd.Name = "cb_adpd";
            this.cb_adpd.Text = "";
            this.cb_adpd.AutoSize = true;
            // 
            // cb_ppg
            // 
            this.cb_ppg.Name = "cb_ppg";
            this.cb_ppg.Text = "";
            this.cb_ppg.AutoSize = true;
            // 
            // cb_agc
            // 
            this.cb_agc.Name = "cb_agc";
            this.cb_agc.Text = "";
            this.cb_agc.AutoSize = true;
            // 
            // cb_pedo
            // 
            this.cb_pedo.Name = "cb_pedo";
            this.cb_pedo.Text = "";
            this.cb_pedo.AutoSize = true;
            // 
            // cb_eda
            // 
            this.cb_eda.Name = "cb_eda";
            this.cb_eda.Text = "";
            this.cb_eda.AutoSize = true;
            // 
            // metroLabel7
            // 
            this.metroLabel7.Name = "metroLabel7";
            this.metroLabel7.Text = "Temperature";
            this.metroLabel7.AutoSize = true;
            // 
            // cb_adxl
            // 
            this.cb_adxl.Name = "cb_adxl";
            this.cb_adxl.Text = "";
            this.cb_adxl.AutoSize = true;
            // 
            // metroLabel8
            // 
            this.metroLabel8.Name = "metroLabel8";
            this.metroLabel8.Text = "Pedometer";
            this.metroLabel8.AutoSize = true;
            // 
            // cb_ecg
            // 
            this.cb_ecg.Name = "cb_ecg";
            this.cb_ecg.Text = "";
            this.cb_ecg.AutoSize = true;
            // 
            // metroLabel6
            // 
            this.metroLabel6.Name = "metroLabel6";
            this.metroLabel6.Text = "EDA";
            this.metroLabel6.AutoSize = true;
            // 
            // metroLabel1
            // 
            this.metroLabel1.Name = "metroLabel1";
            this.metroLabel1.Text = "ADPD";
            this.metroLabel1.AutoSize = true;
            // 
            // metroLabel5
            // 
            this.metroLabel5.Name = "metroLabel5";
            this.metroLabel5.Text = "ECG";
            this.metroLabel5.AutoSize = true;
            // 
            // label_agc
            // 
            this.label_agc.Name = "label_agc";
            this.label_agc.Text = "AGC";
            this.label_agc.AutoSize = true;
            // 
            // metroLabel4
            // 
            this.metroLabel4.Name = "metroLabel4";
            this.metroLabel4.Text = "PPG";
            this.metroLabel4.AutoSize = true;
            // 
            // metroLabel3
            // 
            this.metroLabel3.Name = "metroLabel3";
            this.metroLabel3.Text = "ADXL";
            this.metroLabel3.AutoSize = true;
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            // 
            // lnkSettings
            // 
            this.lnkSettings.Name = "lnkSettings";
            this.lnkSettings.Text = "Config Settings";
            this.lnkSettings.Size = new System.Drawing.Size(110, 26);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // gb_ADPD_CFG
            // 
            this.gb_ADPD_CFG.Name = "gb_ADPD_CFG";
            this.gb_ADPD_CFG.Text = "ADPD configuration";
            this.btn_ldcfg_adpd.Location = new System.Drawing.Point(10, 20);
            this.gb_ADPD_CFG.Controls.Add(this.btn_ldcfg_adpd);
            this.btn_default_adpd.Location = new System.Drawing.Point(135, 20);
            this.gb_ADPD_CFG.Controls.Add(this.btn_default_adpd);
            this.lbl_adpd_loaddcfg.Location = new System.Drawing.Point(260, 20);
            this.gb_ADPD_CFG.Controls.Add(this.lbl_adpd_loaddcfg);
            this.gb_ADPD_CFG.Size = new System.Drawing.Size(390, 60);
            // 
            // gb_adxl_cfg
            // 
            this.gb_adxl_cfg.Name = "gb_adxl_cfg";
            this.gb_adxl_cfg.Text = "ADXL configuration";
            this.btn_ldcfg_adxl.Location = new System.Drawing.Point(10, 20);
            this.gb_adxl_cfg.Controls.Add(this.btn_ldcfg_adxl);
            this.btn_default_adxl.Location = new System.Drawing.Point(135, 20);
            this.gb_adxl_cfg.Controls.Add(this.btn_default_adxl);
            this.lbl_adxl_loaddcfg.Location = new System.Drawing.Point(260, 20);
            this.gb_adxl_cfg.Controls.Add(this.lbl_adxl_loaddcfg);
            this.gb_adxl_cfg.Size = new System.Drawing.Size(390, 60);
            // 
            // gb_ppg_cfg
            // 
            this.gb_ppg_cfg.Name = "gb_ppg_cfg";
            this.gb_ppg_cfg.Text = "PPG configuration";
            this.btn_ldcfg_ppg.Location = new System.Drawing.Point(10, 20);
            this.gb_ppg_cfg.Controls.Add(this.btn_ldcfg_ppg);
            this.btn_dfcfg_ppg.Location = new System.Drawing.Point(135, 20);
            this.gb_ppg_cfg.Controls.Add(this.btn_dfcfg_ppg);
            this.lbl_ppgDcfg.Location = new System.Drawing.Point(260, 20);
            this.gb_ppg_cfg.Controls.Add(this.lbl_ppgDcfg);
            this.btn_lcfg.Location = new System.Drawing.Point(10, 50);
            this.gb_ppg_cfg.Controls.Add(this.btn_lcfg);
            this.btn_dflcfg.Location = new System.Drawing.Point(135, 50);
            this.gb_ppg_cfg.Controls.Add(this.btn_dflcfg);
            this.lbl_ppgLcfg.Location = new System.Drawing.Point(260, 50);
            this.gb_ppg_cfg.Controls.Add(this.lbl_ppgLcfg);
            this.gb_ppg_cfg.Size = new System.Drawing.Size(390, 90);
            // 
            // cmb_decrate
            // 
            this.cmb_decrate.Name = "cmb_decrate";
            this.cmb_decrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_decrate.Size = new System.Drawing.Size(120, 24);
            this.cmb_decrate.Items.AddRange(new object[] {"1", "2", "3", "4", "5", "6", "7", "8"});
            // 
            // num_sampfrequency
            // 
            this.num_sampfrequency.Name = "num_sampfrequency";
            this.num_sampfrequency.Maximum = new decimal(new int[] { 2000, 0, 0, 0 });
            this.num_sampfrequency.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.num_sampfrequency.Value = new decimal(new int[] { 50, 0, 0, 0 });
            // 
            // lbl_FS
            // 
            this.lbl_FS.Name = "lbl_FS";
            this.lbl_FS.Text = "Sampling frequency (Hz)";
            this.lbl_FS.AutoSize = true;
            // 
            // lbl_IA
            // 
            this.lbl_IA.Name = "lbl_IA";
            this.lbl_IA.Text = "Decimation";
            this.lbl_IA.AutoSize = true;
            // 
            // mTab_config
            // 
            this.mTab_config.Name = "mTab_config";
            // 
            // mTab_settings
            // 
            this.mTab_settings.Name = "mTab_settings";
            this.mTab_settings.Text = "Settings";
            // 
            // mTab_dcfg
            // 
            this.mTab_dcfg.Name = "mTab_dcfg";
            this.mTab_dcfg.Text = "Configuration";
            // 
            // btn_default_adpd
            // 
            this.btn_default_adpd.Name = "btn_default_adpd";
            this.btn_default_adpd.Text = "Default DCFG";
            this.btn_default_adpd.Size = new System.Drawing.Size(110, 26);
            // 
            // btn_ldcfg_adpd
            // 
            this.btn_ldcfg_adpd.Name = "btn_ldcfg_adpd";
            this.btn_ldcfg_adpd.Text = "Load DCFG";
            this.btn_ldcfg_adpd.Size = new System.Drawing.Size(110, 26);
            // 
            // btn_default_adxl
            // 
            this.btn_default_adxl.Name = "btn_default_adxl";
            this.btn_default_adxl.Text = "Default DCFG";
            this.btn_default_adxl.Size = new System.Drawing.Size(110, 26);
            // 
            // btn_ldcfg_adxl
            // 
            this.btn_ldcfg_adxl.Name = "btn_ldcfg_adxl";
            this.btn_ldcfg_adxl.Text = "Load DCFG";
            this.btn_ldcfg_adxl.Size = new System.Drawing.Size(110, 26);
            // 
            // groupBox6
            // 
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Text = "";
            // 
            // groupBox5
            // 
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Text = "";
            // 
            // btn_lcfg
            // 
            this.btn_lcfg.Name = "btn_lcfg";
            this.btn_lcfg.Text = "Load LCFG";
            this.btn_lcfg.Size = new System.Drawing.Size(110, 26);
            // 
            // btn_dflcfg
            // 
            this.btn_dflcfg.Name = "btn_dflcfg";
            this.btn_dflcfg.Text = "Default LCFG";
            this.btn_dflcfg.Size = new System.Drawing.Size(110, 26);
            // 
            // btn_dfcfg_ppg
            // 
            this.btn_dfcfg_ppg.Name = "btn_dfcfg_ppg";
            this.btn_dfcfg_ppg.Text = "Default DCFG";
            this.btn_dfcfg_ppg.Size = new System.Drawing.Size(110, 26);
            // 
            // btn_ldcfg_ppg
            // 
            this.btn_ldcfg_ppg.Name = "btn_ldcfg_ppg";
            this.btn_ldcfg_ppg.Text = "Load DCFG";
            this.btn_ldcfg_ppg.Size = new System.Drawing.Size(110, 26);
            // 
            // tb_subjectID
            // 
            this.tb_subjectID.Name = "tb_subjectID";
            this.tb_subjectID.Text = "";
            // 
            // btn_cfg
            // 
            this.btn_cfg.Name = "btn_cfg";
            this.btn_cfg.Text = "Config";
            this.btn_cfg.Size = new System.Drawing.Size(110, 26);
            // 
            // cmb_agc
            // 
            this.cmb_agc.Name = "cmb_agc";
            this.cmb_agc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_agc.Size = new System.Drawing.Size(120, 24);
            this.cmb_agc.Items.AddRange(new object[] {"OFF", "ON"});
            // 
            // cb_hrv
            // 
            this.cb_hrv.Name = "cb_hrv";
            this.cb_hrv.Text = "";
            this.cb_hrv.AutoSize = true;
            // 
            // label_hrv
            // 
            this.label_hrv.Name = "label_hrv";
            this.label_hrv.Text = "HRV";
            this.label_hrv.AutoSize = true;
            // 
            // cmb_hrv
            // 
            this.cmb_hrv.Name = "cmb_hrv";
            this.cmb_hrv.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_hrv.Size = new System.Drawing.Size(120, 24);
            this.cmb_hrv.Items.AddRange(new object[] {"OFF", "ON"});
            // 
            // lbl_hrv
            // 
            this.lbl_hrv.Name = "lbl_hrv";
            this.lbl_hrv.Text = "HRV";
            this.lbl_hrv.AutoSize = true;
            // 
            // gb_lowtouch
            // 
            this.gb_lowtouch.Name = "gb_lowtouch";
            this.gb_lowtouch.Text = "Low touch logging";
            this.cb_lowtouch.Location = new System.Drawing.Point(10, 20);
            this.gb_lowtouch.Controls.Add(this.cb_lowtouch);
            this.btn_lowtouch_savecfg.Location = new System.Drawing.Point(160, 20);
            this.gb_lowtouch.Controls.Add(this.btn_lowtouch_savecfg);
            this.lbl_saveconfigStatus.Location = new System.Drawing.Point(10, 50);
            this.gb_lowtouch.Controls.Add(this.lbl_saveconfigStatus);
            this.gb_lowtouch.Size = new System.Drawing.Size(320, 90);
            // 
            // lbl_saveconfigStatus
            // 
            this.lbl_saveconfigStatus.Name = "lbl_saveconfigStatus";
            this.lbl_saveconfigStatus.Text = "";
            this.lbl_saveconfigStatus.AutoSize = true;
            // 
            // btn_lowtouch_savecfg
            // 
            this.btn_lowtouch_savecfg.Name = "btn_lowtouch_savecfg";
            this.btn_lowtouch_savecfg.Text = "Save Config";
            this.btn_lowtouch_savecfg.Size = new System.Drawing.Size(110, 26);
            // 
            // cb_lowtouch
            // 
            this.cb_lowtouch.Name = "cb_lowtouch";
            this.cb_lowtouch.Text = "Low touch";
            this.cb_lowtouch.AutoSize = true;
            // 
            // lbl_adpd_loaddcfg
            // 
            this.lbl_adpd_loaddcfg.Name = "lbl_adpd_loaddcfg";
            this.lbl_adpd_loaddcfg.Text = "--";
            this.lbl_adpd_loaddcfg.AutoSize = true;
            // 
            // lbl_adxl_loaddcfg
            // 
            this.lbl_adxl_loaddcfg.Name = "lbl_adxl_loaddcfg";
            this.lbl_adxl_loaddcfg.Text = "--";
            this.lbl_adxl_loaddcfg.AutoSize = true;
            // 
            // lbl_ppgLcfg
            // 
            this.lbl_ppgLcfg.Name = "lbl_ppgLcfg";
            this.lbl_ppgLcfg.Text = "--";
            this.lbl_ppgLcfg.AutoSize = true;
            // 
            // lbl_ppgDcfg
            // 
            this.lbl_ppgDcfg.Name = "lbl_ppgDcfg";
            this.lbl_ppgDcfg.Text = "--";
            this.lbl_ppgDcfg.AutoSize = true;
            // 
            // lbl_AGC
            // 
            this.lbl_AGC.Name = "lbl_AGC";
            this.lbl_AGC.Text = "AGC";
            this.lbl_AGC.AutoSize = true;
            // 
            // metroToggle1
            // 
            this.metroToggle1.Name = "metroToggle1";
            this.metroToggle1.Text = "Start-up logging";
            this.metroToggle1.AutoSize = true;
            // 
            // panel1
            // 
            this.panel1.Name = "panel1";
            // 
            // cb_bcm
            // 
            this.cb_bcm.Name = "cb_bcm";
            this.cb_bcm.Text = "";
            this.cb_bcm.AutoSize = true;
            // 
            // lbl_bcm
            // 
            this.lbl_bcm.Name = "lbl_bcm";
            this.lbl_bcm.Text = "BCM";
            this.lbl_bcm.AutoSize = true;
            // 
            // btn_normal_mode
            // 
            this.btn_normal_mode.Name = "btn_normal_mode";
            this.btn_normal_mode.Text = "Normal Mode";
            this.btn_normal_mode.Size = new System.Drawing.Size(110, 26);
            // in the form's header, outside every group a low-touch file locks: it is the one control usable then
            this.btn_normal_mode.Location = new System.Drawing.Point(590, 28);
            this.btn_normal_mode.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            // 
            // cb_EDAscaling
            // 
            this.cb_EDAscaling.Name = "cb_EDAscaling";
            this.cb_EDAscaling.Text = "EDA dynamic scaling";
            this.cb_EDAscaling.AutoSize = true;
            // 
            // cmb_electrode_type
            // 
            this.cmb_electrode_type.Name = "cmb_electrode_type";
            this.cmb_electrode_type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_electrode_type.Size = new System.Drawing.Size(120, 24);
            this.cmb_electrode_type.Items.AddRange(new object[] {"Dry", "Wet"});
            // 
            // lbl_electrode_type
            // 
            this.lbl_electrode_type.Name = "lbl_electrode_type";
            this.lbl_electrode_type.Text = "Electrode";
            this.lbl_electrode_type.AutoSize = true;
            // 
            // tlp_Config
            // 
            this.tlp_Config.Name = "tlp_Config";
            // 
            // cmb_ADCSelection
            // 
            this.cmb_ADCSelection.Name = "cmb_ADCSelection";
            this.cmb_ADCSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_ADCSelection.Size = new System.Drawing.Size(120, 24);
            // 
            // lbl_adc
            // 
            this.lbl_adc.Name = "lbl_adc";
            this.lbl_adc.Text = "ADC";
            this.lbl_adc.AutoSize = true;
            // 
            // btn_Savecfg
            // 
            this.btn_Savecfg.Name = "btn_Savecfg";
            this.btn_Savecfg.Text = "Save Config";
            this.btn_Savecfg.Size = new System.Drawing.Size(110, 26);
            // 
            // tlp_Config: the Settings tab
            // 
            this.tlp_Config.ColumnCount = 2;
            this.tlp_Config.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_Config.AutoScroll = true;
            this.tlp_Config.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddRows;
            this.tlp_Config.Controls.Add(this.pnl_log_option);
            this.tlp_Config.Controls.Add(this.gb_logging);
            this.tlp_Config.Controls.Add(this.gb_lowtouch);
            this.tlp_Config.Controls.Add(this.gb_adpd);
            this.tlp_Config.Controls.Add(this.gb_adxl);
            this.tlp_Config.Controls.Add(this.gb_ppg);
            this.tlp_Config.Controls.Add(this.gb_ecg);
            this.tlp_Config.Controls.Add(this.gb_eda);
            this.tlp_Config.Controls.Add(this.btn_apply);
            this.mTab_settings.Controls.Add(this.tlp_Config);
            // 
            // tableLayoutPanel1: the Configuration tab
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.AutoScroll = true;
            this.tableLayoutPanel1.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddRows;
            this.tableLayoutPanel1.Controls.Add(this.gb_ADPD_CFG);
            this.tableLayoutPanel1.Controls.Add(this.gb_adxl_cfg);
            this.tableLayoutPanel1.Controls.Add(this.gb_ppg_cfg);
            this.tableLayoutPanel1.Controls.Add(this.btn_Savecfg);
            this.mTab_dcfg.Controls.Add(this.tableLayoutPanel1);
            this.mTab_config.Controls.Add(this.mTab_settings);
            this.mTab_config.Controls.Add(this.mTab_dcfg);
            this.mTab_config.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // event handlers
            // 
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FS_Sub_Window_FormClosing);
            this.Load += new System.EventHandler(this.FS_Sub_Window_Load);
            this.btn_Savecfg.Click += new System.EventHandler(this.btn_Savecfg_Click);
            this.btn_lowtouch_savecfg.Click += new System.EventHandler(this.btn_Savecfg_Click);
            this.btn_apply.Click += new System.EventHandler(this.btn_apply_Click);
            this.btn_default_adpd.Click += new System.EventHandler(this.btn_default_adpd_Click);
            this.btn_default_adxl.Click += new System.EventHandler(this.btn_default_adxl_Click);
            this.btn_ldcfg_adpd.Click += new System.EventHandler(this.btn_ldcfg_adpd_Click);
            this.btn_ldcfg_adxl.Click += new System.EventHandler(this.btn_ldcfg_adxl_Click);
            this.btn_ldcfg_ppg.Click += new System.EventHandler(this.btn_ldcfg_ppg_Click);
            this.btn_normal_mode.Click += new System.EventHandler(this.btn_normal_mode_Click);
            this.cb_EDAscaling.CheckedChanged += new System.EventHandler(this.cb_EDAscaling_CheckedChanged);
            this.cb_adpd.CheckedChanged += new System.EventHandler(this.cb_adpd_CheckedChanged);
            this.cb_adxl.CheckedChanged += new System.EventHandler(this.cb_adxl_CheckedChanged);
            this.cb_agc.CheckedChanged += new System.EventHandler(this.cb_agc_CheckedChanged);
            this.cb_bcm.CheckedChanged += new System.EventHandler(this.cb_bcm_CheckedChanged);
            this.cb_ecg.CheckedChanged += new System.EventHandler(this.cb_ecg_CheckedChanged);
            this.cb_ecgtype.SelectedIndexChanged += new System.EventHandler(this.cb_ecgtype_SelectedIndexChanged);
            this.cb_eda.CheckedChanged += new System.EventHandler(this.cb_eda_CheckedChanged);
            this.cb_fs_selection.SelectedIndexChanged += new System.EventHandler(this.cb_fs_selection_SelectedIndexChanged);
            this.cb_hrv.CheckedChanged += new System.EventHandler(this.cb_hrv_CheckedChanged);
            this.cb_logging.CheckedChanged += new System.EventHandler(this.cb_logging_CheckedChanged);
            this.cb_lowtouch.CheckedChanged += new System.EventHandler(this.cb_lowtouch_CheckedChanged);
            this.cb_odr.SelectedIndexChanged += new System.EventHandler(this.cb_odr_SelectedIndexChanged_1);
            this.cb_pedo.CheckedChanged += new System.EventHandler(this.cb_pedo_CheckedChanged);
            this.cb_ppg.CheckedChanged += new System.EventHandler(this.cb_ppg_CheckedChanged);
            this.cb_temp.CheckedChanged += new System.EventHandler(this.cb_temp_CheckedChanged);
            this.cmb_ADCSelection.SelectedIndexChanged += new System.EventHandler(this.cmb_ADCSelection_SelectedIndexChanged);
            this.cmb_SlotModeA.SelectedIndexChanged += new System.EventHandler(this.cmb_SlotModeA_SelectedIndexChanged_1);
            this.cmb_SlotModeB.SelectedIndexChanged += new System.EventHandler(this.cmb_SlotModeB_SelectedIndexChanged_1);
            this.cmb_agc.SelectedIndexChanged += new System.EventHandler(this.cmb_agc_SelectedIndexChanged);
            this.cmb_decrate.SelectedIndexChanged += new System.EventHandler(this.cmb_decrate_SelectedIndexChanged);
            this.cmb_eda_filter.SelectedIndexChanged += new System.EventHandler(this.cmb_eda_filter_SelectedIndexChanged);
            this.cmb_electrode_type.SelectedIndexChanged += new System.EventHandler(this.cmb_electrode_type_SelectedIndexChanged);
            this.cmb_hrm_InputRate.SelectedIndexChanged += new System.EventHandler(this.cmb_hrm_InputRate_SelectedIndexChanged);
            this.cmb_hrv.SelectedIndexChanged += new System.EventHandler(this.cmb_hrv_SelectedIndexChanged);
            this.lnkSettings.Click += new System.EventHandler(this.lnkSettings_Click);
            this.mTab_config.SelectedIndexChanged += new System.EventHandler(this.mTab_config_SelectedIndexChanged);
            this.mTab_config.TabIndexChanged += new System.EventHandler(this.mTab_config_TabIndexChanged);
            this.metroLabel5.Click += new System.EventHandler(this.metroLabel5_Click);
            this.metroLabel6.Click += new System.EventHandler(this.metroLabel6_Click);
            this.metroLabel7.Click += new System.EventHandler(this.metroLabel7_Click);
            this.metroToggle1.CheckedChanged += new System.EventHandler(this.metroToggle1_CheckedChanged);
            this.num_sampfrequency.Validating += new System.ComponentModel.CancelEventHandler(this.num_sampfrequency_Validating);
            this.num_sampfrequency.ValueChanged += new System.EventHandler(this.num_sampfrequency_ValueChanged);
            this.pnl_log_option.Paint += new System.Windows.Forms.PaintEventHandler(this.pnl_log_option_Paint);
            this.tb_RegValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_RegValue_KeyPress);
            this.tb_RegValue.TextChanged += new System.EventHandler(this.tb_RegValue_TextChanged);
            this.tb_subjectID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_subjectID_KeyPress);
            // 
            // LoggingWindow
            // 
            this.ClientSize = new System.Drawing.Size(720, 640);
            this.Controls.Add(this.mTab_config);
            this.Controls.Add(this.btn_normal_mode);
            this.Name = "LoggingWindow";
            this.Text = "Logging";
            this.mTab_config.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private MetroFramework.Controls.MetroButton btn_Savecfg;
    }
}
