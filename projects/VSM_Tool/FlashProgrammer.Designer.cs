namespace VSM_Tool
{
    partial class FlashProgrammer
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
            this.lbl_flashTarget = new MetroFramework.Controls.MetroLabel();
            this.metroLabel2 = new MetroFramework.Controls.MetroLabel();
            this.lbl_serial_port = new MetroFramework.Controls.MetroLabel();
            this.metroLabel3 = new MetroFramework.Controls.MetroLabel();
            this.metroLabel4 = new MetroFramework.Controls.MetroLabel();
            this.metroLabel5 = new MetroFramework.Controls.MetroLabel();
            this.metroLabel6 = new MetroFramework.Controls.MetroLabel();
            this.pb_flashprogress = new MetroFramework.Controls.MetroProgressBar();
            this.lbl_flashedBytes = new MetroFramework.Controls.MetroLabel();
            this.metroLabel1 = new MetroFramework.Controls.MetroLabel();
            this.SuspendLayout();
            // 
            // lbl_flashTarget
            // 
            this.lbl_flashTarget.AutoSize = true;
            this.lbl_flashTarget.Location = new System.Drawing.Point(134, 177);
            this.lbl_flashTarget.Name = "lbl_flashTarget";
            this.lbl_flashTarget.Size = new System.Drawing.Size(21, 19);
            this.lbl_flashTarget.TabIndex = 0;
            this.lbl_flashTarget.Text = "--";
            // 
            // metroLabel2
            // 
            this.metroLabel2.AutoSize = true;
            this.metroLabel2.Location = new System.Drawing.Point(24, 85);
            this.metroLabel2.Name = "metroLabel2";
            this.metroLabel2.Size = new System.Drawing.Size(77, 19);
            this.metroLabel2.TabIndex = 1;
            this.metroLabel2.Text = "Serial Port :";
            // 
            // lbl_serial_port
            // 
            this.lbl_serial_port.AutoSize = true;
            this.lbl_serial_port.Location = new System.Drawing.Point(134, 85);
            this.lbl_serial_port.Name = "lbl_serial_port";
            this.lbl_serial_port.Size = new System.Drawing.Size(21, 19);
            this.lbl_serial_port.TabIndex = 2;
            this.lbl_serial_port.Text = "--";
            // 
            // metroLabel3
            // 
            this.metroLabel3.AutoSize = true;
            this.metroLabel3.Location = new System.Drawing.Point(134, 117);
            this.metroLabel3.Name = "metroLabel3";
            this.metroLabel3.Size = new System.Drawing.Size(51, 19);
            this.metroLabel3.TabIndex = 4;
            this.metroLabel3.Text = "115200";
            // 
            // metroLabel4
            // 
            this.metroLabel4.AutoSize = true;
            this.metroLabel4.Location = new System.Drawing.Point(24, 117);
            this.metroLabel4.Name = "metroLabel4";
            this.metroLabel4.Size = new System.Drawing.Size(76, 19);
            this.metroLabel4.TabIndex = 3;
            this.metroLabel4.Text = "Baud Rate :";
            // 
            // metroLabel5
            // 
            this.metroLabel5.AutoSize = true;
            this.metroLabel5.Location = new System.Drawing.Point(134, 147);
            this.metroLabel5.Name = "metroLabel5";
            this.metroLabel5.Size = new System.Drawing.Size(82, 19);
            this.metroLabel5.TabIndex = 6;
            this.metroLabel5.Text = "ADuCM302x";
            // 
            // metroLabel6
            // 
            this.metroLabel6.AutoSize = true;
            this.metroLabel6.Location = new System.Drawing.Point(24, 147);
            this.metroLabel6.Name = "metroLabel6";
            this.metroLabel6.Size = new System.Drawing.Size(54, 19);
            this.metroLabel6.TabIndex = 5;
            this.metroLabel6.Text = "Target :";
            // 
            // pb_flashprogress
            // 
            this.pb_flashprogress.Location = new System.Drawing.Point(25, 216);
            this.pb_flashprogress.Name = "pb_flashprogress";
            this.pb_flashprogress.ProgressBarStyle = System.Windows.Forms.ProgressBarStyle.Blocks;
            this.pb_flashprogress.Size = new System.Drawing.Size(424, 23);
            this.pb_flashprogress.TabIndex = 7;
            this.pb_flashprogress.Visible = false;
            // 
            // lbl_flashedBytes
            // 
            this.lbl_flashedBytes.AutoSize = true;
            this.lbl_flashedBytes.Location = new System.Drawing.Point(20, 251);
            this.lbl_flashedBytes.Name = "lbl_flashedBytes";
            this.lbl_flashedBytes.Size = new System.Drawing.Size(110, 19);
            this.lbl_flashedBytes.TabIndex = 8;
            this.lbl_flashedBytes.Text = "Flashed 0/0 Bytes";
            this.lbl_flashedBytes.Visible = false;
            // 
            // metroLabel1
            // 
            this.metroLabel1.AutoSize = true;
            this.metroLabel1.Location = new System.Drawing.Point(24, 177);
            this.metroLabel1.Name = "metroLabel1";
            this.metroLabel1.Size = new System.Drawing.Size(106, 19);
            this.metroLabel1.TabIndex = 9;
            this.metroLabel1.Text = "Upgrade Status :";
            // 
            // FlashProgrammer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(471, 285);
            this.ControlBox = false;
            this.Controls.Add(this.metroLabel1);
            this.Controls.Add(this.lbl_flashedBytes);
            this.Controls.Add(this.pb_flashprogress);
            this.Controls.Add(this.metroLabel5);
            this.Controls.Add(this.metroLabel6);
            this.Controls.Add(this.metroLabel3);
            this.Controls.Add(this.metroLabel4);
            this.Controls.Add(this.lbl_serial_port);
            this.Controls.Add(this.metroLabel2);
            this.Controls.Add(this.lbl_flashTarget);
            this.MaximumSize = new System.Drawing.Size(471, 285);
            this.Name = "FlashProgrammer";
            this.Resizable = false;
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.AeroShadow;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "FlashProgrammer";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private MetroFramework.Controls.MetroLabel lbl_flashTarget;
        private MetroFramework.Controls.MetroLabel metroLabel2;
        private MetroFramework.Controls.MetroLabel lbl_serial_port;
        private MetroFramework.Controls.MetroLabel metroLabel3;
        private MetroFramework.Controls.MetroLabel metroLabel4;
        private MetroFramework.Controls.MetroLabel metroLabel5;
        private MetroFramework.Controls.MetroLabel metroLabel6;
        private MetroFramework.Controls.MetroProgressBar pb_flashprogress;
        private MetroFramework.Controls.MetroLabel lbl_flashedBytes;
        private MetroFramework.Controls.MetroLabel metroLabel1;
    }
}
