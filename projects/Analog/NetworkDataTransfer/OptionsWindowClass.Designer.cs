namespace Analog.NetworkDataTransfer
{
    partial class OptionsWindowClass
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTipTools = new System.Windows.Forms.ToolTip(this.components);
            this.label4 = new MetroFramework.Controls.MetroLabel();
            this.label3 = new MetroFramework.Controls.MetroLabel();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.metroButton1 = new MetroFramework.Controls.MetroButton();
            this.btnOk = new MetroFramework.Controls.MetroButton();
            this.btnCancel = new MetroFramework.Controls.MetroButton();
            this.btnDefault = new MetroFramework.Controls.MetroButton();
            this.tb_IpAddress = new MetroFramework.Controls.MetroTextBox();
            this.LblIpAddr = new MetroFramework.Controls.MetroLabel();
            this.gbPortConfig = new System.Windows.Forms.GroupBox();
            this.label1 = new MetroFramework.Controls.MetroLabel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cb_enableUDP = new MetroFramework.Controls.MetroCheckBox();
            this.mtbRespPort = new System.Windows.Forms.MaskedTextBox();
            this.mtbCmdPort = new System.Windows.Forms.MaskedTextBox();
            this.mtbRawDataPort = new System.Windows.Forms.MaskedTextBox();
            this.mtbGestureDataPort = new System.Windows.Forms.MaskedTextBox();
            this.gbPortConfig.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.label4.Location = new System.Drawing.Point(17, 48);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(103, 19);
            this.label4.TabIndex = 38;
            this.label4.Text = "Response Port :";
            this.toolTipTools.SetToolTip(this.label4, "Tell the Client to receive the response from the specified port number.");
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.label3.Location = new System.Drawing.Point(11, 19);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(109, 19);
            this.label3.TabIndex = 37;
            this.label3.Text = "Command Port :";
            this.toolTipTools.SetToolTip(this.label3, "Tell the Client to send the commands in this specified port number.");
            // 
            // metroButton1
            // 
            this.metroButton1.Location = new System.Drawing.Point(0, 0);
            this.metroButton1.Name = "metroButton1";
            this.metroButton1.Size = new System.Drawing.Size(75, 23);
            this.metroButton1.TabIndex = 0;
            this.metroButton1.UseSelectable = true;
            // 
            // btnOk
            // 
            this.btnOk.FontSize = MetroFramework.MetroButtonSize.Medium;
            this.btnOk.Location = new System.Drawing.Point(236, 282);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 28);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "OK";
            this.btnOk.UseCustomBackColor = true;
            this.btnOk.UseCustomForeColor = true;
            this.btnOk.UseSelectable = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FontSize = MetroFramework.MetroButtonSize.Medium;
            this.btnCancel.Location = new System.Drawing.Point(321, 282);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "CANCEL";
            this.btnCancel.UseCustomBackColor = true;
            this.btnCancel.UseCustomForeColor = true;
            this.btnCancel.UseSelectable = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnDefault
            // 
            this.btnDefault.FontSize = MetroFramework.MetroButtonSize.Medium;
            this.btnDefault.Location = new System.Drawing.Point(38, 279);
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Size = new System.Drawing.Size(119, 28);
            this.btnDefault.TabIndex = 6;
            this.btnDefault.Text = "Reset to Default";
            this.btnDefault.UseCustomBackColor = true;
            this.btnDefault.UseCustomForeColor = true;
            this.btnDefault.UseSelectable = true;
            this.btnDefault.Visible = false;
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // tb_IpAddress
            // 
            // 
            // 
            // 
            this.tb_IpAddress.CustomButton.Image = null;
            this.tb_IpAddress.CustomButton.Location = new System.Drawing.Point(113, 1);
            this.tb_IpAddress.CustomButton.Name = "";
            this.tb_IpAddress.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.tb_IpAddress.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.tb_IpAddress.CustomButton.TabIndex = 1;
            this.tb_IpAddress.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.tb_IpAddress.CustomButton.UseSelectable = true;
            this.tb_IpAddress.CustomButton.Visible = false;
            this.tb_IpAddress.FontSize = MetroFramework.MetroTextBoxSize.Medium;
            this.tb_IpAddress.Lines = new string[0];
            this.tb_IpAddress.Location = new System.Drawing.Point(269, 72);
            this.tb_IpAddress.MaxLength = 32767;
            this.tb_IpAddress.Name = "tb_IpAddress";
            this.tb_IpAddress.PasswordChar = '\0';
            this.tb_IpAddress.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_IpAddress.SelectedText = "";
            this.tb_IpAddress.SelectionLength = 0;
            this.tb_IpAddress.SelectionStart = 0;
            this.tb_IpAddress.ShortcutsEnabled = true;
            this.tb_IpAddress.Size = new System.Drawing.Size(135, 23);
            this.tb_IpAddress.TabIndex = 37;
            this.tb_IpAddress.UseSelectable = true;
            this.tb_IpAddress.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.tb_IpAddress.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.tb_IpAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_IpAddress_KeyPress);
            // 
            // LblIpAddr
            // 
            this.LblIpAddr.AutoSize = true;
            this.LblIpAddr.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.LblIpAddr.Location = new System.Drawing.Point(38, 72);
            this.LblIpAddr.Name = "LblIpAddr";
            this.LblIpAddr.Size = new System.Drawing.Size(226, 19);
            this.LblIpAddr.TabIndex = 36;
            this.LblIpAddr.Text = "Enter UDP Transfer Tool IP Address:";
            this.LblIpAddr.UseCustomForeColor = true;
            // 
            // gbPortConfig
            // 
            this.gbPortConfig.Controls.Add(this.label1);
            this.gbPortConfig.Controls.Add(this.groupBox4);
            this.gbPortConfig.Controls.Add(this.mtbRawDataPort);
            this.gbPortConfig.Location = new System.Drawing.Point(42, 109);
            this.gbPortConfig.Name = "gbPortConfig";
            this.gbPortConfig.Size = new System.Drawing.Size(371, 155);
            this.gbPortConfig.TabIndex = 38;
            this.gbPortConfig.TabStop = false;
            this.gbPortConfig.Text = "Port Number Configuration";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.label1.Location = new System.Drawing.Point(11, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(151, 19);
            this.label1.TabIndex = 34;
            this.label1.Text = "Raw Data Transfer Port:";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.cb_enableUDP);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.mtbRespPort);
            this.groupBox4.Controls.Add(this.mtbCmdPort);
            this.groupBox4.Location = new System.Drawing.Point(9, 53);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(353, 88);
            this.groupBox4.TabIndex = 28;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Remote Mode";
            // 
            // cb_enableUDP
            // 
            this.cb_enableUDP.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cb_enableUDP.AutoSize = true;
            this.cb_enableUDP.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cb_enableUDP.FontWeight = MetroFramework.MetroCheckBoxWeight.Bold;
            this.cb_enableUDP.Location = new System.Drawing.Point(235, 19);
            this.cb_enableUDP.Name = "cb_enableUDP";
            this.cb_enableUDP.Size = new System.Drawing.Size(114, 19);
            this.cb_enableUDP.TabIndex = 54;
            this.cb_enableUDP.Text = "Disconnected";
            this.cb_enableUDP.UseCustomBackColor = true;
            this.cb_enableUDP.UseCustomForeColor = true;
            this.cb_enableUDP.UseSelectable = true;
            this.cb_enableUDP.CheckedChanged += new System.EventHandler(this.cb_enableUDP_CheckedChanged);
            // 
            // mtbRespPort
            // 
            this.mtbRespPort.Location = new System.Drawing.Point(128, 48);
            this.mtbRespPort.Mask = "00000";
            this.mtbRespPort.Name = "mtbRespPort";
            this.mtbRespPort.Size = new System.Drawing.Size(100, 20);
            this.mtbRespPort.TabIndex = 36;
            this.mtbRespPort.Text = "50002";
            this.mtbRespPort.ValidatingType = typeof(int);
            // 
            // mtbCmdPort
            // 
            this.mtbCmdPort.Location = new System.Drawing.Point(128, 19);
            this.mtbCmdPort.Mask = "00000";
            this.mtbCmdPort.Name = "mtbCmdPort";
            this.mtbCmdPort.Size = new System.Drawing.Size(100, 20);
            this.mtbCmdPort.TabIndex = 34;
            this.mtbCmdPort.Text = "50001";
            this.mtbCmdPort.ValidatingType = typeof(int);
            // 
            // mtbRawDataPort
            // 
            this.mtbRawDataPort.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mtbRawDataPort.Location = new System.Drawing.Point(189, 20);
            this.mtbRawDataPort.Mask = "00000";
            this.mtbRawDataPort.Name = "mtbRawDataPort";
            this.mtbRawDataPort.Size = new System.Drawing.Size(100, 20);
            this.mtbRawDataPort.TabIndex = 32;
            this.mtbRawDataPort.Text = "50007";
            this.mtbRawDataPort.ValidatingType = typeof(int);
            // 
            // mtbGestureDataPort
            // 
            this.mtbGestureDataPort.Location = new System.Drawing.Point(38, 313);
            this.mtbGestureDataPort.Mask = "00000";
            this.mtbGestureDataPort.Name = "mtbGestureDataPort";
            this.mtbGestureDataPort.Size = new System.Drawing.Size(100, 20);
            this.mtbGestureDataPort.TabIndex = 33;
            this.mtbGestureDataPort.Text = "50009";
            this.mtbGestureDataPort.ValidatingType = typeof(int);
            this.mtbGestureDataPort.Visible = false;
            // 
            // OptionsWindowClass
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BorderStyle = MetroFramework.Forms.MetroFormBorderStyle.FixedSingle;
            this.ClientSize = new System.Drawing.Size(448, 340);
            this.Controls.Add(this.gbPortConfig);
            this.Controls.Add(this.tb_IpAddress);
            this.Controls.Add(this.mtbGestureDataPort);
            this.Controls.Add(this.LblIpAddr);
            this.Controls.Add(this.btnDefault);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Location = new System.Drawing.Point(50, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsWindowClass";
            this.Resizable = false;
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.None;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Options";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OptionsWindowClass_FormClosing);
            this.Load += new System.EventHandler(this.OptionsWindowClass_Load);
            this.gbPortConfig.ResumeLayout(false);
            this.gbPortConfig.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private MetroFramework.Controls.MetroButton metroButton1;
        private MetroFramework.Controls.MetroButton btnOk;
        private MetroFramework.Controls.MetroButton btnCancel;
        private MetroFramework.Controls.MetroButton btnDefault;
        public MetroFramework.Controls.MetroTextBox tb_IpAddress;
        private MetroFramework.Controls.MetroLabel LblIpAddr;
        public System.Windows.Forms.GroupBox gbPortConfig;
        private MetroFramework.Controls.MetroLabel label1;
        private System.Windows.Forms.GroupBox groupBox4;
        private MetroFramework.Controls.MetroLabel label4;
        private MetroFramework.Controls.MetroLabel label3;
        public System.Windows.Forms.MaskedTextBox mtbRespPort;
        public System.Windows.Forms.MaskedTextBox mtbCmdPort;
        public System.Windows.Forms.MaskedTextBox mtbGestureDataPort;
        public System.Windows.Forms.MaskedTextBox mtbRawDataPort;
        public MetroFramework.Controls.MetroCheckBox cb_enableUDP;
        private System.Windows.Forms.ToolTip toolTipTools;
    }
}
