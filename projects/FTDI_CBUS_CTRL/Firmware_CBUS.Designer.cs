namespace FTDI_CBUS_CTRL
{
    partial class Firmware_CBUS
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
            this.btn_FTDI_CBUS = new System.Windows.Forms.Button();
            this.btn_ListDevices = new System.Windows.Forms.Button();
            this.btn_Open = new System.Windows.Forms.Button();
            this.btn_Close = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.text_PS = new System.Windows.Forms.TextBox();
            this.text_PM = new System.Windows.Forms.TextBox();
            this.combo_Devices = new System.Windows.Forms.ComboBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.Btn_Flash = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_FTDI_CBUS
            // 
            this.btn_FTDI_CBUS.Enabled = false;
            this.btn_FTDI_CBUS.Location = new System.Drawing.Point(6, 19);
            this.btn_FTDI_CBUS.Name = "btn_FTDI_CBUS";
            this.btn_FTDI_CBUS.Size = new System.Drawing.Size(100, 24);
            this.btn_FTDI_CBUS.TabIndex = 0;
            this.btn_FTDI_CBUS.Text = "SW FTDI_CBUS";
            this.btn_FTDI_CBUS.UseVisualStyleBackColor = true;
            this.btn_FTDI_CBUS.Click += new System.EventHandler(this.btn_FTDI_CBUS_Click);
            // 
            // btn_ListDevices
            // 
            this.btn_ListDevices.Location = new System.Drawing.Point(404, 219);
            this.btn_ListDevices.Name = "btn_ListDevices";
            this.btn_ListDevices.Size = new System.Drawing.Size(116, 23);
            this.btn_ListDevices.TabIndex = 1;
            this.btn_ListDevices.Text = "ListDevices";
            this.btn_ListDevices.UseVisualStyleBackColor = true;
            this.btn_ListDevices.Visible = false;
            this.btn_ListDevices.Click += new System.EventHandler(this.btn_ListDevices_Click);
            // 
            // btn_Open
            // 
            this.btn_Open.Location = new System.Drawing.Point(422, 34);
            this.btn_Open.Name = "btn_Open";
            this.btn_Open.Size = new System.Drawing.Size(116, 23);
            this.btn_Open.TabIndex = 3;
            this.btn_Open.Text = "Open";
            this.btn_Open.UseVisualStyleBackColor = true;
            this.btn_Open.Visible = false;
            this.btn_Open.Click += new System.EventHandler(this.btn_Open_Click);
            // 
            // btn_Close
            // 
            this.btn_Close.Enabled = false;
            this.btn_Close.Location = new System.Drawing.Point(422, 63);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new System.Drawing.Size(116, 23);
            this.btn_Close.TabIndex = 4;
            this.btn_Close.Text = "Close";
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Visible = false;
            this.btn_Close.Click += new System.EventHandler(this.btn_Close_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.text_PS);
            this.groupBox1.Controls.Add(this.text_PM);
            this.groupBox1.Controls.Add(this.btn_FTDI_CBUS);
            this.groupBox1.Location = new System.Drawing.Point(364, 92);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(223, 90);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "FTDI CBUS Control";
            this.groupBox1.Visible = false;
            // 
            // text_PS
            // 
            this.text_PS.Enabled = false;
            this.text_PS.Location = new System.Drawing.Point(112, 59);
            this.text_PS.Name = "text_PS";
            this.text_PS.ReadOnly = true;
            this.text_PS.Size = new System.Drawing.Size(100, 20);
            this.text_PS.TabIndex = 2;
            this.text_PS.Text = "PS_ENABLED";
            this.text_PS.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // text_PM
            // 
            this.text_PM.Enabled = false;
            this.text_PM.Location = new System.Drawing.Point(6, 59);
            this.text_PM.Name = "text_PM";
            this.text_PM.ReadOnly = true;
            this.text_PM.Size = new System.Drawing.Size(100, 20);
            this.text_PM.TabIndex = 1;
            this.text_PM.Text = "PM_ENABLED";
            this.text_PM.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // combo_Devices
            // 
            this.combo_Devices.FormattingEnabled = true;
            this.combo_Devices.Location = new System.Drawing.Point(417, 261);
            this.combo_Devices.Name = "combo_Devices";
            this.combo_Devices.Size = new System.Drawing.Size(121, 21);
            this.combo_Devices.TabIndex = 6;
            this.combo_Devices.Visible = false;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2,
            this.toolStripStatusLabel3});
            this.statusStrip1.Location = new System.Drawing.Point(0, 207);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(352, 22);
            this.statusStrip1.TabIndex = 7;
            this.statusStrip1.Text = "statusStrip1";
            this.statusStrip1.Visible = false;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(55, 17);
            this.toolStripStatusLabel1.Text = "BitMode:";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(0, 17);
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(0, 17);
            // 
            // Btn_Flash
            // 
            this.Btn_Flash.Location = new System.Drawing.Point(120, 111);
            this.Btn_Flash.Name = "Btn_Flash";
            this.Btn_Flash.Size = new System.Drawing.Size(89, 37);
            this.Btn_Flash.TabIndex = 8;
            this.Btn_Flash.Text = "Flash";
            this.Btn_Flash.UseVisualStyleBackColor = true;
            this.Btn_Flash.Click += new System.EventHandler(this.Btn_Flash_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(86, 58);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(171, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "Click Flash Button to flash firmware";
            // 
            // Firmware_CBUS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(333, 196);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Btn_Flash);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.combo_Devices);
            this.Controls.Add(this.btn_Close);
            this.Controls.Add(this.btn_Open);
            this.Controls.Add(this.btn_ListDevices);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.ShowIcon = false;
            this.Text = "Firmware Update";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btn_FTDI_CBUS;
        private System.Windows.Forms.Button btn_ListDevices;
        private System.Windows.Forms.Button btn_Open;
        private System.Windows.Forms.Button btn_Close;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox text_PS;
        private System.Windows.Forms.TextBox text_PM;
        private System.Windows.Forms.ComboBox combo_Devices;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.Button Btn_Flash;
        private System.Windows.Forms.Label label1;
    }
}
