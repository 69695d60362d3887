namespace Analog.NetworkTransferClass
{
    partial class Filelog_Progress_new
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
            this.label1 = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.filesize_label4 = new System.Windows.Forms.Label();
            this.listView1 = new System.Windows.Forms.ListView();
            this.File = new System.Windows.Forms.ColumnHeader();
            this.Size = new System.Windows.Forms.ColumnHeader();
            this.Date = new System.Windows.Forms.ColumnHeader();
            this.upload_status = new System.Windows.Forms.ColumnHeader();
            this.pnl_status = new System.Windows.Forms.Panel();
            this.progress_label4 = new System.Windows.Forms.Label();
            this.progressBar1 = new MetroFramework.Controls.MetroProgressBar();
            this.lbl_used_mem = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lbl_free_size = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lbl_mem_size = new System.Windows.Forms.Label();
            this.lbl_file_count = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cb_select_all = new System.Windows.Forms.CheckBox();
            this.btn_clearlogfile = new MetroFramework.Controls.MetroButton();
            this.btn_log_cancel = new MetroFramework.Controls.MetroButton();
            this.btn_format = new MetroFramework.Controls.MetroButton();
            this.Btn_GetLog = new MetroFramework.Controls.MetroButton();
            this.label2 = new System.Windows.Forms.Label();
            this.statusStrip1.SuspendLayout();
            this.pnl_status.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Berlin Sans FB", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(161, 282);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 15);
            this.label1.TabIndex = 1;
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.Transparent;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(20, 430);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(456, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // filesize_label4
            // 
            this.filesize_label4.AutoSize = true;
            this.filesize_label4.Location = new System.Drawing.Point(22, 408);
            this.filesize_label4.Name = "filesize_label4";
            this.filesize_label4.Size = new System.Drawing.Size(0, 13);
            this.filesize_label4.TabIndex = 5;
            this.filesize_label4.Click += new System.EventHandler(this.filesize_label4_Click);
            // 
            // listView1
            // 
            this.listView1.AllowColumnReorder = true;
            this.listView1.CheckBoxes = true;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.File,
            this.Size,
            this.Date,
            this.upload_status});
            this.listView1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.Location = new System.Drawing.Point(22, 73);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(461, 189);
            this.listView1.TabIndex = 7;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listView1_ItemCheck);
            this.listView1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseClick);
            // 
            // File
            // 
            this.File.Text = "File";
            this.File.Width = 133;
            // 
            // Size
            // 
            this.Size.Text = "Size (KB)";
            this.Size.Width = 125;
            // 
            // Date
            // 
            this.Date.Text = "Date";
            this.Date.Width = 104;
            // 
            // upload_status
            // 
            this.upload_status.Text = "Status";
            this.upload_status.Width = 93;
            // 
            // pnl_status
            // 
            this.pnl_status.Controls.Add(this.progress_label4);
            this.pnl_status.Controls.Add(this.progressBar1);
            this.pnl_status.Location = new System.Drawing.Point(16, 369);
            this.pnl_status.Name = "pnl_status";
            this.pnl_status.Size = new System.Drawing.Size(467, 32);
            this.pnl_status.TabIndex = 32;
            // 
            // progress_label4
            // 
            this.progress_label4.AutoSize = true;
            this.progress_label4.Location = new System.Drawing.Point(440, 10);
            this.progress_label4.Name = "progress_label4";
            this.progress_label4.Size = new System.Drawing.Size(0, 13);
            this.progress_label4.TabIndex = 50;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(4, 3);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(428, 26);
            this.progressBar1.TabIndex = 48;
            // 
            // lbl_used_mem
            // 
            this.lbl_used_mem.AutoSize = true;
            this.lbl_used_mem.Font = new System.Drawing.Font("Berlin Sans FB", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_used_mem.Location = new System.Drawing.Point(159, 323);
            this.lbl_used_mem.Name = "lbl_used_mem";
            this.lbl_used_mem.Size = new System.Drawing.Size(17, 15);
            this.lbl_used_mem.TabIndex = 41;
            this.lbl_used_mem.Text = "--";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Berlin Sans FB", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(18, 324);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(104, 13);
            this.label6.TabIndex = 40;
            this.label6.Text = "Total Used Memory";
            // 
            // lbl_free_size
            // 
            this.lbl_free_size.AutoSize = true;
            this.lbl_free_size.Font = new System.Drawing.Font("Berlin Sans FB", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_free_size.Location = new System.Drawing.Point(159, 346);
            this.lbl_free_size.Name = "lbl_free_size";
            this.lbl_free_size.Size = new System.Drawing.Size(17, 15);
            this.lbl_free_size.TabIndex = 39;
            this.lbl_free_size.Text = "--";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Berlin Sans FB", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(20, 346);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(51, 13);
            this.label4.TabIndex = 38;
            this.label4.Text = "Free Size";
            // 
            // lbl_mem_size
            // 
            this.lbl_mem_size.AutoSize = true;
            this.lbl_mem_size.Font = new System.Drawing.Font("Berlin Sans FB", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_mem_size.Location = new System.Drawing.Point(159, 301);
            this.lbl_mem_size.Name = "lbl_mem_size";
            this.lbl_mem_size.Size = new System.Drawing.Size(17, 15);
            this.lbl_mem_size.TabIndex = 37;
            this.lbl_mem_size.Text = "--";
            // 
            // lbl_file_count
            // 
            this.lbl_file_count.AutoSize = true;
            this.lbl_file_count.Font = new System.Drawing.Font("Berlin Sans FB", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_file_count.Location = new System.Drawing.Point(159, 278);
            this.lbl_file_count.Name = "lbl_file_count";
            this.lbl_file_count.Size = new System.Drawing.Size(17, 15);
            this.lbl_file_count.TabIndex = 36;
            this.lbl_file_count.Text = "--";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Berlin Sans FB", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(17, 279);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(107, 13);
            this.label3.TabIndex = 35;
            this.label3.Text = "Total number of File";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Berlin Sans FB", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(18, 302);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(98, 13);
            this.label5.TabIndex = 34;
            this.label5.Text = "Total Memory Size";
            // 
            // cb_select_all
            // 
            this.cb_select_all.AutoSize = true;
            this.cb_select_all.Location = new System.Drawing.Point(410, 50);
            this.cb_select_all.Name = "cb_select_all";
            this.cb_select_all.Size = new System.Drawing.Size(70, 17);
            this.cb_select_all.TabIndex = 43;
            this.cb_select_all.Text = "Select All";
            this.cb_select_all.UseVisualStyleBackColor = true;
            this.cb_select_all.Visible = false;
            this.cb_select_all.CheckedChanged += new System.EventHandler(this.cb_select_all_CheckedChanged);
            // 
            // btn_clearlogfile
            // 
            this.btn_clearlogfile.Location = new System.Drawing.Point(305, 320);
            this.btn_clearlogfile.Name = "btn_clearlogfile";
            this.btn_clearlogfile.Size = new System.Drawing.Size(84, 38);
            this.btn_clearlogfile.TabIndex = 44;
            this.btn_clearlogfile.Text = "Open Logs";
            this.btn_clearlogfile.UseSelectable = true;
            this.btn_clearlogfile.Click += new System.EventHandler(this.btn_selectlogfile_Click);
            // 
            // btn_log_cancel
            // 
            this.btn_log_cancel.Enabled = false;
            this.btn_log_cancel.Location = new System.Drawing.Point(399, 320);
            this.btn_log_cancel.Name = "btn_log_cancel";
            this.btn_log_cancel.Size = new System.Drawing.Size(84, 38);
            this.btn_log_cancel.TabIndex = 45;
            this.btn_log_cancel.Text = "Cancel";
            this.btn_log_cancel.UseSelectable = true;
            this.btn_log_cancel.Click += new System.EventHandler(this.btn_log_cancel_Click);
            // 
            // btn_format
            // 
            this.btn_format.Location = new System.Drawing.Point(399, 276);
            this.btn_format.Name = "btn_format";
            this.btn_format.Size = new System.Drawing.Size(84, 38);
            this.btn_format.TabIndex = 47;
            this.btn_format.Text = "FS Clear";
            this.btn_format.UseSelectable = true;
            this.btn_format.Click += new System.EventHandler(this.btn_format_Click);
            // 
            // Btn_GetLog
            // 
            this.Btn_GetLog.Location = new System.Drawing.Point(305, 276);
            this.Btn_GetLog.Name = "Btn_GetLog";
            this.Btn_GetLog.Size = new System.Drawing.Size(84, 38);
            this.Btn_GetLog.TabIndex = 46;
            this.Btn_GetLog.Text = "Get Log";
            this.Btn_GetLog.UseSelectable = true;
            this.Btn_GetLog.Click += new System.EventHandler(this.Btn_GetLog_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(459, 408);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(13, 13);
            this.label2.TabIndex = 49;
            this.label2.Text = "--";
            this.label2.Visible = false;
            // 
            // Filelog_Progress_new
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(496, 472);
            this.Controls.Add(this.pnl_status);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btn_format);
            this.Controls.Add(this.Btn_GetLog);
            this.Controls.Add(this.btn_log_cancel);
            this.Controls.Add(this.btn_clearlogfile);
            this.Controls.Add(this.cb_select_all);
            this.Controls.Add(this.lbl_used_mem);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lbl_free_size);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lbl_mem_size);
            this.Controls.Add(this.lbl_file_count);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.filesize_label4);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(501, 500);
            this.MinimizeBox = false;
            this.Name = "Filelog_Progress_new";
            this.Resizable = false;
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.AeroShadow;
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Logs";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Filelog_Progress_new_FormClosing);
            this.Load += new System.EventHandler(this.Filelog_Progress_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.pnl_status.ResumeLayout(false);
            this.pnl_status.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.Label filesize_label4;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader File;
        private System.Windows.Forms.ColumnHeader Size;
        private System.Windows.Forms.ColumnHeader Date;
        private System.Windows.Forms.Panel pnl_status;
        private System.Windows.Forms.Label lbl_used_mem;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lbl_free_size;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lbl_mem_size;
        private System.Windows.Forms.Label lbl_file_count;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox cb_select_all;
        private System.Windows.Forms.ColumnHeader upload_status;
        private MetroFramework.Controls.MetroButton btn_clearlogfile;
        private MetroFramework.Controls.MetroButton btn_log_cancel;
        private MetroFramework.Controls.MetroButton btn_format;
        private MetroFramework.Controls.MetroButton Btn_GetLog;
        private MetroFramework.Controls.MetroProgressBar progressBar1;
        private System.Windows.Forms.Label progress_label4;
        private System.Windows.Forms.Label label2;
    }
}
