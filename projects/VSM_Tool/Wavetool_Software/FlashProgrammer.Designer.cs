namespace Wavetool_Software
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

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lbl_flashedBytes = new MetroFramework.Controls.MetroLabel();
            this.pb_flashprogress = new MetroFramework.Controls.MetroProgressBar();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.metroLabel1 = new MetroFramework.Controls.MetroLabel();
            this.lbl_flashTarget = new MetroFramework.Controls.MetroLabel();
            this.metroLabel6 = new MetroFramework.Controls.MetroLabel();
            this.lbl_targetName = new MetroFramework.Controls.MetroLabel();
            this.metroLabel4 = new MetroFramework.Controls.MetroLabel();
            this.lbl_baudrate = new MetroFramework.Controls.MetroLabel();
            this.metroLabel2 = new MetroFramework.Controls.MetroLabel();
            this.lbl_serial_port = new MetroFramework.Controls.MetroLabel();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.lbl_flashedBytes, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.pb_flashprogress, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(20, 60);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 83.24873F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.75127F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(431, 223);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // lbl_flashedBytes
            // 
            this.lbl_flashedBytes.AutoSize = true;
            this.lbl_flashedBytes.Location = new System.Drawing.Point(3, 195);
            this.lbl_flashedBytes.Name = "lbl_flashedBytes";
            this.lbl_flashedBytes.Size = new System.Drawing.Size(110, 19);
            this.lbl_flashedBytes.TabIndex = 9;
            this.lbl_flashedBytes.Text = "Flashed 0/0 Bytes";
            this.lbl_flashedBytes.Visible = false;
            // 
            // pb_flashprogress
            // 
            this.pb_flashprogress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pb_flashprogress.Location = new System.Drawing.Point(3, 166);
            this.pb_flashprogress.Name = "pb_flashprogress";
            this.pb_flashprogress.ProgressBarStyle = System.Windows.Forms.ProgressBarStyle.Blocks;
            this.pb_flashprogress.Size = new System.Drawing.Size(425, 26);
            this.pb_flashprogress.TabIndex = 8;
            this.pb_flashprogress.Visible = false;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 28.59779F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 71.40221F));
            this.tableLayoutPanel2.Controls.Add(this.metroLabel1, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.lbl_flashTarget, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this.metroLabel6, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.lbl_targetName, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.metroLabel4, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.lbl_baudrate, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.metroLabel2, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.lbl_serial_port, 1, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 5;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 5.874841F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 23.53129F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 23.53129F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 23.53129F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 23.53129F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(425, 157);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // metroLabel1
            // 
            this.metroLabel1.AutoSize = true;
            this.metroLabel1.Location = new System.Drawing.Point(3, 117);
            this.metroLabel1.Name = "metroLabel1";
            this.metroLabel1.Size = new System.Drawing.Size(106, 19);
            this.metroLabel1.TabIndex = 10;
            this.metroLabel1.Text = "Upgrade Status :";
            // 
            // lbl_flashTarget
            // 
            this.lbl_flashTarget.AutoSize = true;
            this.lbl_flashTarget.Location = new System.Drawing.Point(124, 117);
            this.lbl_flashTarget.Name = "lbl_flashTarget";
            this.lbl_flashTarget.Size = new System.Drawing.Size(21, 19);
            this.lbl_flashTarget.TabIndex = 11;
            this.lbl_flashTarget.Text = "--";
            // 
            // metroLabel6
            // 
            this.metroLabel6.AutoSize = true;
            this.metroLabel6.Location = new System.Drawing.Point(3, 81);
            this.metroLabel6.Name = "metroLabel6";
            this.metroLabel6.Size = new System.Drawing.Size(52, 19);
            this.metroLabel6.TabIndex = 6;
            this.metroLabel6.Text = "Target :";
            // 
            // lbl_targetName
            // 
            this.lbl_targetName.AutoSize = true;
            this.lbl_targetName.Location = new System.Drawing.Point(124, 81);
            this.lbl_targetName.Name = "lbl_targetName";
            this.lbl_targetName.Size = new System.Drawing.Size(82, 19);
            this.lbl_targetName.TabIndex = 7;
            this.lbl_targetName.Text = "ADuCM302x";
            // 
            // metroLabel4
            // 
            this.metroLabel4.AutoSize = true;
            this.metroLabel4.Location = new System.Drawing.Point(3, 45);
            this.metroLabel4.Name = "metroLabel4";
            this.metroLabel4.Size = new System.Drawing.Size(76, 19);
            this.metroLabel4.TabIndex = 4;
            this.metroLabel4.Text = "Baud Rate :";
            // 
            // lbl_baudrate
            // 
            this.lbl_baudrate.AutoSize = true;
            this.lbl_baudrate.Location = new System.Drawing.Point(124, 45);
            this.lbl_baudrate.Name = "lbl_baudrate";
            this.lbl_baudrate.Size = new System.Drawing.Size(47, 19);
            this.lbl_baudrate.TabIndex = 5;
            this.lbl_baudrate.Text = "115200";
            // 
            // metroLabel2
            // 
            this.metroLabel2.AutoSize = true;
            this.metroLabel2.Location = new System.Drawing.Point(3, 9);
            this.metroLabel2.Name = "metroLabel2";
            this.metroLabel2.Size = new System.Drawing.Size(77, 19);
            this.metroLabel2.TabIndex = 2;
            this.metroLabel2.Text = "Serial Port :";
            // 
            // lbl_serial_port
            // 
            this.lbl_serial_port.AutoSize = true;
            this.lbl_serial_port.Location = new System.Drawing.Point(124, 9);
            this.lbl_serial_port.Name = "lbl_serial_port";
            this.lbl_serial_port.Size = new System.Drawing.Size(21, 19);
            this.lbl_serial_port.TabIndex = 3;
            this.lbl_serial_port.Text = "--";
            // 
            // FlashProgrammer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = MetroFramework.Forms.MetroFormBorderStyle.FixedSingle;
            this.ClientSize = new System.Drawing.Size(471, 303);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FlashProgrammer";
            this.Resizable = false;
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.None;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "FlashProgrammer";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private MetroFramework.Controls.MetroLabel lbl_flashedBytes;
        private MetroFramework.Controls.MetroProgressBar pb_flashprogress;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private MetroFramework.Controls.MetroLabel metroLabel1;
        private MetroFramework.Controls.MetroLabel lbl_flashTarget;
        private MetroFramework.Controls.MetroLabel metroLabel6;
        private MetroFramework.Controls.MetroLabel lbl_targetName;
        private MetroFramework.Controls.MetroLabel metroLabel4;
        private MetroFramework.Controls.MetroLabel lbl_baudrate;
        private MetroFramework.Controls.MetroLabel metroLabel2;
        private MetroFramework.Controls.MetroLabel lbl_serial_port;
    }
}
