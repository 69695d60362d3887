namespace Analog.Gestures
{
    partial class GestureLSCFControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabCtrl = new System.Windows.Forms.TabControl();
            this.tabSettings = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rbAdvMode1 = new MetroFramework.Controls.MetroCheckBox();
            this.rbBasicMode = new MetroFramework.Controls.MetroCheckBox();
            this.cbEnableZoom = new System.Windows.Forms.CheckBox();
            this.checkBoxDiagonal = new System.Windows.Forms.CheckBox();
            this.rbAdvMode3 = new System.Windows.Forms.CheckBox();
            this.rbAdvMode2 = new System.Windows.Forms.CheckBox();
            this.gbTilt = new System.Windows.Forms.GroupBox();
            this.checkBoxTiltAngle = new System.Windows.Forms.CheckBox();
            this.checkBoxCircle = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cb_logfile = new System.Windows.Forms.CheckBox();
            this.cbEnableCounters = new System.Windows.Forms.CheckBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.btnCalibrate = new MetroFramework.Controls.MetroButton();
            this.cbEnableBkgCal = new MetroFramework.Controls.MetroCheckBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.cbInvertY = new MetroFramework.Controls.MetroCheckBox();
            this.cbInvertX = new MetroFramework.Controls.MetroCheckBox();
            this.cbTransposeXY = new MetroFramework.Controls.MetroCheckBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.label14 = new MetroFramework.Controls.MetroLabel();
            this.label18 = new MetroFramework.Controls.MetroLabel();
            this.label7 = new MetroFramework.Controls.MetroLabel();
            this.label3 = new MetroFramework.Controls.MetroLabel();
            this.label5 = new MetroFramework.Controls.MetroLabel();
            this.nudZAngleThreshold = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.nudGestureDetectLength = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.trackBarClick = new System.Windows.Forms.TrackBar();
            this.label10 = new System.Windows.Forms.Label();
            this.nudMinNumPnts = new System.Windows.Forms.NumericUpDown();
            this.nudThresholdClick = new System.Windows.Forms.NumericUpDown();
            this.nudTriggerThreshold = new System.Windows.Forms.NumericUpDown();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.cbDClick = new System.Windows.Forms.ComboBox();
            this.cbTimeToHold = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.nudDiagonalThreshold = new System.Windows.Forms.NumericUpDown();
            this.nudHoverThreshold = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.nudZoomThreshold = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.nudTiltThreshold = new System.Windows.Forms.NumericUpDown();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tabCtrl.SuspendLayout();
            this.tabSettings.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.gbTilt.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudZAngleThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGestureDetectLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarClick)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinNumPnts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudThresholdClick)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTriggerThreshold)).BeginInit();
            this.groupBox11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDiagonalThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHoverThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudZoomThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTiltThreshold)).BeginInit();
            this.SuspendLayout();
            // 
            // tabCtrl
            // 
            this.tabCtrl.Controls.Add(this.tabSettings);
            this.tabCtrl.Location = new System.Drawing.Point(0, 0);
            this.tabCtrl.Name = "tabCtrl";
            this.tabCtrl.SelectedIndex = 0;
            this.tabCtrl.Size = new System.Drawing.Size(708, 428);
            this.tabCtrl.TabIndex = 35;
            // 
            // tabSettings
            // 
            this.tabSettings.Controls.Add(this.groupBox3);
            this.tabSettings.Controls.Add(this.gbTilt);
            this.tabSettings.Controls.Add(this.groupBox4);
            this.tabSettings.Controls.Add(this.groupBox8);
            this.tabSettings.Controls.Add(this.groupBox11);
            this.tabSettings.Controls.Add(this.label8);
            this.tabSettings.Controls.Add(this.nudDiagonalThreshold);
            this.tabSettings.Controls.Add(this.nudHoverThreshold);
            this.tabSettings.Controls.Add(this.label9);
            this.tabSettings.Controls.Add(this.nudZoomThreshold);
            this.tabSettings.Controls.Add(this.label6);
            this.tabSettings.Controls.Add(this.label12);
            this.tabSettings.Controls.Add(this.nudTiltThreshold);
            this.tabSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabSettings.Location = new System.Drawing.Point(4, 22);
            this.tabSettings.Name = "tabSettings";
            this.tabSettings.Padding = new System.Windows.Forms.Padding(3);
            this.tabSettings.Size = new System.Drawing.Size(700, 402);
            this.tabSettings.TabIndex = 3;
            this.tabSettings.Text = "Settings";
            this.tabSettings.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.rbAdvMode1);
            this.groupBox3.Controls.Add(this.rbBasicMode);
            this.groupBox3.Controls.Add(this.cbEnableZoom);
            this.groupBox3.Controls.Add(this.checkBoxDiagonal);
            this.groupBox3.Controls.Add(this.rbAdvMode3);
            this.groupBox3.Controls.Add(this.rbAdvMode2);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(3, 173);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(233, 43);
            this.groupBox3.TabIndex = 80;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Gesture Mode";
            // 
            // rbAdvMode1
            // 
            this.rbAdvMode1.AutoSize = true;
            this.rbAdvMode1.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.rbAdvMode1.Location = new System.Drawing.Point(98, 16);
            this.rbAdvMode1.Name = "rbAdvMode1";
            this.rbAdvMode1.Size = new System.Drawing.Size(97, 19);
            this.rbAdvMode1.TabIndex = 84;
            this.rbAdvMode1.Text = "Advanced 1";
            this.rbAdvMode1.UseCustomBackColor = true;
            this.rbAdvMode1.UseCustomForeColor = true;
            this.rbAdvMode1.UseSelectable = true;
            this.rbAdvMode1.UseStyleColors = true;
            this.rbAdvMode1.Visible = false;
            this.rbAdvMode1.CheckedChanged += new System.EventHandler(this.rbAdvMode_CheckedChanged);
            // 
            // rbBasicMode
            // 
            this.rbBasicMode.AutoSize = true;
            this.rbBasicMode.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.rbBasicMode.Location = new System.Drawing.Point(22, 16);
            this.rbBasicMode.Name = "rbBasicMode";
            this.rbBasicMode.Size = new System.Drawing.Size(55, 19);
            this.rbBasicMode.TabIndex = 83;
            this.rbBasicMode.Text = "Basic";
            this.rbBasicMode.UseCustomBackColor = true;
            this.rbBasicMode.UseCustomForeColor = true;
            this.rbBasicMode.UseSelectable = true;
            this.rbBasicMode.UseStyleColors = true;
            // 
            // cbEnableZoom
            // 
            this.cbEnableZoom.AutoSize = true;
            this.cbEnableZoom.Location = new System.Drawing.Point(19, 41);
            this.cbEnableZoom.Name = "cbEnableZoom";
            this.cbEnableZoom.Size = new System.Drawing.Size(119, 20);
            this.cbEnableZoom.TabIndex = 82;
            this.cbEnableZoom.Text = "Enable Zoom";
            this.cbEnableZoom.UseVisualStyleBackColor = true;
            this.cbEnableZoom.Visible = false;
            this.cbEnableZoom.CheckedChanged += new System.EventHandler(this.cbEnableZoom_CheckedChanged);
            // 
            // checkBoxDiagonal
            // 
            this.checkBoxDiagonal.AutoSize = true;
            this.checkBoxDiagonal.Location = new System.Drawing.Point(19, 67);
            this.checkBoxDiagonal.Name = "checkBoxDiagonal";
            this.checkBoxDiagonal.Size = new System.Drawing.Size(143, 20);
            this.checkBoxDiagonal.TabIndex = 55;
            this.checkBoxDiagonal.Text = "Enable Diagonal";
            this.checkBoxDiagonal.UseVisualStyleBackColor = true;
            this.checkBoxDiagonal.Visible = false;
            this.checkBoxDiagonal.CheckedChanged += new System.EventHandler(this.checkBoxDiagonal_CheckedChanged);
            // 
            // rbAdvMode3
            // 
            this.rbAdvMode3.AutoSize = true;
            this.rbAdvMode3.Location = new System.Drawing.Point(149, 68);
            this.rbAdvMode3.Name = "rbAdvMode3";
            this.rbAdvMode3.Size = new System.Drawing.Size(109, 20);
            this.rbAdvMode3.TabIndex = 7;
            this.rbAdvMode3.Text = "Advanced 3";
            this.rbAdvMode3.UseVisualStyleBackColor = true;
            this.rbAdvMode3.Visible = false;
            this.rbAdvMode3.CheckStateChanged += new System.EventHandler(this.rbAdvMode3_CheckedChanged);
            // 
            // rbAdvMode2
            // 
            this.rbAdvMode2.AutoSize = true;
            this.rbAdvMode2.Location = new System.Drawing.Point(149, 42);
            this.rbAdvMode2.Name = "rbAdvMode2";
            this.rbAdvMode2.Size = new System.Drawing.Size(109, 20);
            this.rbAdvMode2.TabIndex = 6;
            this.rbAdvMode2.Text = "Advanced 2";
            this.rbAdvMode2.UseVisualStyleBackColor = true;
            this.rbAdvMode2.Visible = false;
            this.rbAdvMode2.CheckStateChanged += new System.EventHandler(this.rbAdvMode2_CheckedChanged);
            // 
            // gbTilt
            // 
            this.gbTilt.Controls.Add(this.checkBoxTiltAngle);
            this.gbTilt.Controls.Add(this.checkBoxCircle);
            this.gbTilt.Location = new System.Drawing.Point(358, 319);
            this.gbTilt.Name = "gbTilt";
            this.gbTilt.Size = new System.Drawing.Size(199, 42);
            this.gbTilt.TabIndex = 168;
            this.gbTilt.TabStop = false;
            this.gbTilt.Text = "Tilt Mode";
            this.gbTilt.Visible = false;
            // 
            // checkBoxTiltAngle
            // 
            this.checkBoxTiltAngle.AutoSize = true;
            this.checkBoxTiltAngle.Enabled = false;
            this.checkBoxTiltAngle.Location = new System.Drawing.Point(116, 19);
            this.checkBoxTiltAngle.Name = "checkBoxTiltAngle";
            this.checkBoxTiltAngle.Size = new System.Drawing.Size(83, 20);
            this.checkBoxTiltAngle.TabIndex = 62;
            this.checkBoxTiltAngle.Text = "Tilt Angle";
            this.checkBoxTiltAngle.UseVisualStyleBackColor = true;
            // 
            // checkBoxCircle
            // 
            this.checkBoxCircle.AutoSize = true;
            this.checkBoxCircle.Checked = true;
            this.checkBoxCircle.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCircle.Location = new System.Drawing.Point(13, 19);
            this.checkBoxCircle.Name = "checkBoxCircle";
            this.checkBoxCircle.Size = new System.Drawing.Size(107, 20);
            this.checkBoxCircle.TabIndex = 61;
            this.checkBoxCircle.Text = "Enable Circle";
            this.checkBoxCircle.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.cb_logfile);
            this.groupBox4.Controls.Add(this.cbEnableCounters);
            this.groupBox4.Controls.Add(this.groupBox6);
            this.groupBox4.Controls.Add(this.groupBox5);
            this.groupBox4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.groupBox4.Location = new System.Drawing.Point(6, 9);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(309, 158);
            this.groupBox4.TabIndex = 79;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Gesture Settings";
            // 
            // cb_logfile
            // 
            this.cb_logfile.AutoSize = true;
            this.cb_logfile.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_logfile.Location = new System.Drawing.Point(162, 130);
            this.cb_logfile.Name = "cb_logfile";
            this.cb_logfile.Size = new System.Drawing.Size(96, 20);
            this.cb_logfile.TabIndex = 82;
            this.cb_logfile.Text = "Enable Log";
            this.cb_logfile.UseVisualStyleBackColor = true;
            this.cb_logfile.Visible = false;
            this.cb_logfile.CheckedChanged += new System.EventHandler(this.cb_logfile_CheckedChanged);
            // 
            // cbEnableCounters
            // 
            this.cbEnableCounters.AutoSize = true;
            this.cbEnableCounters.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbEnableCounters.Location = new System.Drawing.Point(6, 130);
            this.cbEnableCounters.Name = "cbEnableCounters";
            this.cbEnableCounters.Size = new System.Drawing.Size(126, 20);
            this.cbEnableCounters.TabIndex = 81;
            this.cbEnableCounters.Text = "Enable Counters";
            this.cbEnableCounters.UseVisualStyleBackColor = true;
            this.cbEnableCounters.Visible = false;
            this.cbEnableCounters.CheckedChanged += new System.EventHandler(this.cbEnableCounters_CheckedChanged);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.btnCalibrate);
            this.groupBox6.Controls.Add(this.cbEnableBkgCal);
            this.groupBox6.Location = new System.Drawing.Point(6, 19);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(182, 93);
            this.groupBox6.TabIndex = 51;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Calibration";
            // 
            // btnCalibrate
            // 
            this.btnCalibrate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCalibrate.Location = new System.Drawing.Point(47, 57);
            this.btnCalibrate.Name = "btnCalibrate";
            this.btnCalibrate.Size = new System.Drawing.Size(75, 23);
            this.btnCalibrate.TabIndex = 35;
            this.btnCalibrate.Text = "Calibrate";
            this.btnCalibrate.UseCustomBackColor = true;
            this.btnCalibrate.UseCustomForeColor = true;
            this.btnCalibrate.UseSelectable = true;
            this.btnCalibrate.Click += new System.EventHandler(this.btnCalibrate_Click);
            // 
            // cbEnableBkgCal
            // 
            this.cbEnableBkgCal.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cbEnableBkgCal.Location = new System.Drawing.Point(6, 19);
            this.cbEnableBkgCal.Name = "cbEnableBkgCal";
            this.cbEnableBkgCal.Size = new System.Drawing.Size(158, 35);
            this.cbEnableBkgCal.TabIndex = 34;
            this.cbEnableBkgCal.Text = "Background Calibration";
            this.cbEnableBkgCal.UseCustomBackColor = true;
            this.cbEnableBkgCal.UseCustomForeColor = true;
            this.cbEnableBkgCal.UseSelectable = true;
            this.cbEnableBkgCal.UseStyleColors = true;
            this.cbEnableBkgCal.CheckedChanged += new System.EventHandler(this.cbEnableBkgCal_CheckedChanged);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.cbInvertY);
            this.groupBox5.Controls.Add(this.cbInvertX);
            this.groupBox5.Controls.Add(this.cbTransposeXY);
            this.groupBox5.Location = new System.Drawing.Point(191, 19);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(110, 93);
            this.groupBox5.TabIndex = 50;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Orientation";
            // 
            // cbInvertY
            // 
            this.cbInvertY.AutoSize = true;
            this.cbInvertY.Location = new System.Drawing.Point(3, 67);
            this.cbInvertY.Name = "cbInvertY";
            this.cbInvertY.Size = new System.Drawing.Size(63, 15);
            this.cbInvertY.TabIndex = 51;
            this.cbInvertY.Text = "Invert Y";
            this.cbInvertY.UseCustomBackColor = true;
            this.cbInvertY.UseCustomForeColor = true;
            this.cbInvertY.UseSelectable = true;
            this.cbInvertY.UseStyleColors = true;
            this.cbInvertY.CheckedChanged += new System.EventHandler(this.cbInvertY_CheckedChanged);
            // 
            // cbInvertX
            // 
            this.cbInvertX.AutoSize = true;
            this.cbInvertX.Location = new System.Drawing.Point(3, 45);
            this.cbInvertX.Name = "cbInvertX";
            this.cbInvertX.Size = new System.Drawing.Size(63, 15);
            this.cbInvertX.TabIndex = 50;
            this.cbInvertX.Text = "Invert X";
            this.cbInvertX.UseCustomBackColor = true;
            this.cbInvertX.UseCustomForeColor = true;
            this.cbInvertX.UseSelectable = true;
            this.cbInvertX.UseStyleColors = true;
            this.cbInvertX.CheckedChanged += new System.EventHandler(this.cbInvertX_CheckedChanged);
            // 
            // cbTransposeXY
            // 
            this.cbTransposeXY.AutoSize = true;
            this.cbTransposeXY.Location = new System.Drawing.Point(3, 19);
            this.cbTransposeXY.Name = "cbTransposeXY";
            this.cbTransposeXY.Size = new System.Drawing.Size(98, 15);
            this.cbTransposeXY.TabIndex = 49;
            this.cbTransposeXY.Text = "Transpose X/Y";
            this.cbTransposeXY.UseCustomBackColor = true;
            this.cbTransposeXY.UseCustomForeColor = true;
            this.cbTransposeXY.UseSelectable = true;
            this.cbTransposeXY.UseStyleColors = true;
            this.cbTransposeXY.CheckedChanged += new System.EventHandler(this.cbTransposeXY_CheckedChanged);
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.label14);
            this.groupBox8.Controls.Add(this.label18);
            this.groupBox8.Controls.Add(this.label7);
            this.groupBox8.Controls.Add(this.label3);
            this.groupBox8.Controls.Add(this.label5);
            this.groupBox8.Controls.Add(this.nudZAngleThreshold);
            this.groupBox8.Controls.Add(this.label13);
            this.groupBox8.Controls.Add(this.nudGestureDetectLength);
            this.groupBox8.Controls.Add(this.label11);
            this.groupBox8.Controls.Add(this.trackBarClick);
            this.groupBox8.Controls.Add(this.label10);
            this.groupBox8.Controls.Add(this.nudMinNumPnts);
            this.groupBox8.Controls.Add(this.nudThresholdClick);
            this.groupBox8.Controls.Add(this.nudTriggerThreshold);
            this.groupBox8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox8.Location = new System.Drawing.Point(327, 9);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(293, 184);
            this.groupBox8.TabIndex = 78;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Sensitivity Settings";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.label14.Location = new System.Drawing.Point(11, 154);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(152, 19);
            this.label14.TabIndex = 102;
            this.label14.Text = "Click Off Axis Threshold";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.label18.Location = new System.Drawing.Point(11, 124);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(171, 19);
            this.label18.TabIndex = 101;
            this.label18.Text = "Minimum Click Magnitude";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.label7.Location = new System.Drawing.Point(11, 93);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(148, 19);
            this.label7.TabIndex = 100;
            this.label7.Text = "Gesture Detect Length";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.label3.Location = new System.Drawing.Point(11, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(108, 19);
            this.label3.TabIndex = 99;
            this.label3.Text = "Min Num Points";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.label5.Location = new System.Drawing.Point(8, 25);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(115, 19);
            this.label5.TabIndex = 98;
            this.label5.Text = "Trigger Threshold";
            // 
            // nudZAngleThreshold
            // 
            this.nudZAngleThreshold.Location = new System.Drawing.Point(197, 153);
            this.nudZAngleThreshold.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.nudZAngleThreshold.Name = "nudZAngleThreshold";
            this.nudZAngleThreshold.Size = new System.Drawing.Size(84, 22);
            this.nudZAngleThreshold.TabIndex = 97;
            this.nudZAngleThreshold.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudZAngleThreshold.ValueChanged += new System.EventHandler(this.nudZAngleThreshold_ValueChanged);
            this.nudZAngleThreshold.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nudZAngleThreshold_KeyPress);
            this.nudZAngleThreshold.Validating += new System.ComponentModel.CancelEventHandler(this.nudZAngleThreshold_Validating);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(246, 322);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(30, 13);
            this.label13.TabIndex = 95;
            this.label13.Text = "Click";
            this.label13.Visible = false;
            // 
            // nudGestureDetectLength
            // 
            this.nudGestureDetectLength.Location = new System.Drawing.Point(197, 92);
            this.nudGestureDetectLength.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.nudGestureDetectLength.Name = "nudGestureDetectLength";
            this.nudGestureDetectLength.Size = new System.Drawing.Size(84, 22);
            this.nudGestureDetectLength.TabIndex = 91;
            this.nudGestureDetectLength.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.nudGestureDetectLength.ValueChanged += new System.EventHandler(this.nudGestureDetectLength_ValueChanged);
            this.nudGestureDetectLength.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nudGestureDetectLength_KeyPress);
            this.nudGestureDetectLength.Validating += new System.ComponentModel.CancelEventHandler(this.nudGestureDetectLength_Validating);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(153, 322);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(36, 13);
            this.label11.TabIndex = 94;
            this.label11.Text = "Swipe";
            this.label11.Visible = false;
            // 
            // trackBarClick
            // 
            this.trackBarClick.Location = new System.Drawing.Point(156, 284);
            this.trackBarClick.Maximum = 100;
            this.trackBarClick.Minimum = -100;
            this.trackBarClick.Name = "trackBarClick";
            this.trackBarClick.Size = new System.Drawing.Size(120, 45);
            this.trackBarClick.TabIndex = 93;
            this.trackBarClick.Visible = false;
            this.trackBarClick.ValueChanged += new System.EventHandler(this.trackBarClick_ValueChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(5, 297);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(117, 16);
            this.label10.TabIndex = 92;
            this.label10.Text = "Click Sensitivity";
            this.label10.Visible = false;
            // 
            // nudMinNumPnts
            // 
            this.nudMinNumPnts.Location = new System.Drawing.Point(197, 57);
            this.nudMinNumPnts.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.nudMinNumPnts.Name = "nudMinNumPnts";
            this.nudMinNumPnts.Size = new System.Drawing.Size(84, 22);
            this.nudMinNumPnts.TabIndex = 87;
            this.nudMinNumPnts.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.nudMinNumPnts.ValueChanged += new System.EventHandler(this.nudMinNumPnts_ValueChanged);
            this.nudMinNumPnts.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nudMinNumPnts_KeyPress);
            this.nudMinNumPnts.Validating += new System.ComponentModel.CancelEventHandler(this.nudMinNumPnts_Validating);
            // 
            // nudThresholdClick
            // 
            this.nudThresholdClick.Location = new System.Drawing.Point(197, 123);
            this.nudThresholdClick.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.nudThresholdClick.Name = "nudThresholdClick";
            this.nudThresholdClick.Size = new System.Drawing.Size(84, 22);
            this.nudThresholdClick.TabIndex = 83;
            this.nudThresholdClick.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.nudThresholdClick.ValueChanged += new System.EventHandler(this.nudThresholdClick_ValueChanged);
            this.nudThresholdClick.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nudThresholdClick_KeyPress);
            this.nudThresholdClick.Validating += new System.ComponentModel.CancelEventHandler(this.nudThresholdClick_Validating);
            // 
            // nudTriggerThreshold
            // 
            this.nudTriggerThreshold.Location = new System.Drawing.Point(197, 22);
            this.nudTriggerThreshold.Maximum = new decimal(new int[] {
            20000,
            0,
            0,
            0});
            this.nudTriggerThreshold.Name = "nudTriggerThreshold";
            this.nudTriggerThreshold.Size = new System.Drawing.Size(84, 22);
            this.nudTriggerThreshold.TabIndex = 81;
            this.nudTriggerThreshold.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.nudTriggerThreshold.ValueChanged += new System.EventHandler(this.nudTriggerThreshold_ValueChanged);
            this.nudTriggerThreshold.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nudTriggerThreshold_KeyPress);
            this.nudTriggerThreshold.Validating += new System.ComponentModel.CancelEventHandler(this.nudTriggerThreshold_Validating);
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.cbDClick);
            this.groupBox11.Controls.Add(this.cbTimeToHold);
            this.groupBox11.Controls.Add(this.label26);
            this.groupBox11.Controls.Add(this.label4);
            this.groupBox11.Location = new System.Drawing.Point(495, 297);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(199, 73);
            this.groupBox11.TabIndex = 63;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "Recognition Time ( in msecs ):";
            this.groupBox11.Visible = false;
            // 
            // cbDClick
            // 
            this.cbDClick.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDClick.FormattingEnabled = true;
            this.cbDClick.Location = new System.Drawing.Point(127, 45);
            this.cbDClick.Name = "cbDClick";
            this.cbDClick.Size = new System.Drawing.Size(65, 24);
            this.cbDClick.TabIndex = 63;
            this.cbDClick.SelectedIndexChanged += new System.EventHandler(this.cbDClick_SelectedIndexChanged);
            // 
            // cbTimeToHold
            // 
            this.cbTimeToHold.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTimeToHold.FormattingEnabled = true;
            this.cbTimeToHold.Location = new System.Drawing.Point(127, 20);
            this.cbTimeToHold.Name = "cbTimeToHold";
            this.cbTimeToHold.Size = new System.Drawing.Size(65, 24);
            this.cbTimeToHold.TabIndex = 0;
            this.cbTimeToHold.SelectedIndexChanged += new System.EventHandler(this.cbTimeToHold_SelectedIndexChanged);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(5, 48);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(144, 16);
            this.label26.TabIndex = 62;
            this.label26.Text = "Double Click Time Out:";
            this.toolTip1.SetToolTip(this.label26, "Perform double-click with in the specified timeout period\r\notherwise it is a sing" +
        "le-click gesture.");
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(5, 23);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(115, 16);
            this.label4.TabIndex = 61;
            this.label4.Text = "Hover Entry Time:";
            this.toolTip1.SetToolTip(this.label4, "Time to recognize as hover mode for doing advanced gestures\r\nlike zoom in, zoom " +
        "out, tilt and vertical rotations.");
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(21, 338);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(109, 16);
            this.label8.TabIndex = 53;
            this.label8.Text = "Hover Threshold";
            this.label8.Visible = false;
            // 
            // nudDiagonalThreshold
            // 
            this.nudDiagonalThreshold.Location = new System.Drawing.Point(128, 246);
            this.nudDiagonalThreshold.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.nudDiagonalThreshold.Name = "nudDiagonalThreshold";
            this.nudDiagonalThreshold.Size = new System.Drawing.Size(84, 22);
            this.nudDiagonalThreshold.TabIndex = 89;
            this.nudDiagonalThreshold.Value = new decimal(new int[] {
            45,
            0,
            0,
            0});
            this.nudDiagonalThreshold.Visible = false;
            this.nudDiagonalThreshold.ValueChanged += new System.EventHandler(this.nudDiagonalThreshold_ValueChanged);
            // 
            // nudHoverThreshold
            // 
            this.nudHoverThreshold.Location = new System.Drawing.Point(162, 332);
            this.nudHoverThreshold.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.nudHoverThreshold.Name = "nudHoverThreshold";
            this.nudHoverThreshold.Size = new System.Drawing.Size(84, 22);
            this.nudHoverThreshold.TabIndex = 82;
            this.nudHoverThreshold.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.nudHoverThreshold.Visible = false;
            this.nudHoverThreshold.ValueChanged += new System.EventHandler(this.nudHoverThreshold_ValueChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(23, 308);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(107, 16);
            this.label9.TabIndex = 60;
            this.label9.Text = "Zoom Threshold";
            this.label9.Visible = false;
            // 
            // nudZoomThreshold
            // 
            this.nudZoomThreshold.Location = new System.Drawing.Point(152, 297);
            this.nudZoomThreshold.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.nudZoomThreshold.Name = "nudZoomThreshold";
            this.nudZoomThreshold.Size = new System.Drawing.Size(84, 22);
            this.nudZoomThreshold.TabIndex = 84;
            this.nudZoomThreshold.Value = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.nudZoomThreshold.Visible = false;
            this.nudZoomThreshold.ValueChanged += new System.EventHandler(this.nudZoomThreshold_ValueChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(-7, 250);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(127, 16);
            this.label6.TabIndex = 88;
            this.label6.Text = "Diagonal Threshold";
            this.label6.Visible = false;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(18, 274);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(90, 16);
            this.label12.TabIndex = 63;
            this.label12.Text = "Tilt Threshold";
            this.label12.Visible = false;
            // 
            // nudTiltThreshold
            // 
            this.nudTiltThreshold.Location = new System.Drawing.Point(127, 269);
            this.nudTiltThreshold.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.nudTiltThreshold.Name = "nudTiltThreshold";
            this.nudTiltThreshold.Size = new System.Drawing.Size(84, 22);
            this.nudTiltThreshold.TabIndex = 85;
            this.nudTiltThreshold.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.nudTiltThreshold.Visible = false;
            this.nudTiltThreshold.ValueChanged += new System.EventHandler(this.nudTiltThreshold_ValueChanged_1);
            // 
            // GestureLSCFControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabCtrl);
            this.Name = "GestureLSCFControl";
            this.Size = new System.Drawing.Size(711, 505);
            this.tabCtrl.ResumeLayout(false);
            this.tabSettings.ResumeLayout(false);
            this.tabSettings.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.gbTilt.ResumeLayout(false);
            this.gbTilt.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudZAngleThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGestureDetectLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarClick)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinNumPnts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudThresholdClick)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTriggerThreshold)).EndInit();
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDiagonalThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHoverThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudZoomThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTiltThreshold)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabCtrl;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.TabPage tabSettings;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox checkBoxDiagonal;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbTimeToHold;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.ComboBox cbDClick;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox rbAdvMode3;
        private System.Windows.Forms.CheckBox rbAdvMode2;
        private System.Windows.Forms.GroupBox gbTilt;
        private System.Windows.Forms.CheckBox checkBoxTiltAngle;
        private System.Windows.Forms.CheckBox checkBoxCircle;
        private System.Windows.Forms.CheckBox cbEnableCounters;
        private System.Windows.Forms.CheckBox cbEnableZoom;
        private System.Windows.Forms.NumericUpDown nudTriggerThreshold;
        private System.Windows.Forms.NumericUpDown nudHoverThreshold;
        private System.Windows.Forms.NumericUpDown nudThresholdClick;
        private System.Windows.Forms.NumericUpDown nudZoomThreshold;
        private System.Windows.Forms.NumericUpDown nudTiltThreshold;
        private System.Windows.Forms.NumericUpDown nudMinNumPnts;
        private System.Windows.Forms.NumericUpDown nudDiagonalThreshold;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown nudGestureDetectLength;
        private System.Windows.Forms.TrackBar trackBarClick;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown nudZAngleThreshold;
        private System.Windows.Forms.CheckBox cb_logfile;
        private MetroFramework.Controls.MetroCheckBox cbEnableBkgCal;
        private MetroFramework.Controls.MetroButton btnCalibrate;
        private MetroFramework.Controls.MetroCheckBox cbTransposeXY;
        private MetroFramework.Controls.MetroCheckBox cbInvertX;
        private MetroFramework.Controls.MetroCheckBox cbInvertY;
        private MetroFramework.Controls.MetroCheckBox rbAdvMode1;
        private MetroFramework.Controls.MetroCheckBox rbBasicMode;
        private MetroFramework.Controls.MetroLabel label5;
        private MetroFramework.Controls.MetroLabel label14;
        private MetroFramework.Controls.MetroLabel label18;
        private MetroFramework.Controls.MetroLabel label7;
        private MetroFramework.Controls.MetroLabel label3;
    }
}
