namespace Analog.AWSCloud
{
    partial class UpdateProgressWindow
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateProgressWindow));
            this.lbl_message = new MetroFramework.Controls.MetroLabel();
            this.pb_downloadProgress = new MetroFramework.Controls.MetroProgressBar();
            this.btn_RunInBackground = new MetroFramework.Controls.MetroButton();
            this.lbl_downloadInfo = new MetroFramework.Controls.MetroLabel();
            this.btn_Ok = new MetroFramework.Controls.MetroButton();
            this.btn_cancel = new MetroFramework.Controls.MetroButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_message
            // 
            this.lbl_message.AutoSize = true;
            this.lbl_message.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lbl_message.Location = new System.Drawing.Point(23, 71);
            this.lbl_message.Name = "lbl_message";
            this.lbl_message.Size = new System.Drawing.Size(433, 19);
            this.lbl_message.TabIndex = 0;
            this.lbl_message.Text = "An update is available. Would you like to update the application now?";
            // 
            // pb_downloadProgress
            // 
            this.pb_downloadProgress.Location = new System.Drawing.Point(23, 118);
            this.pb_downloadProgress.Name = "pb_downloadProgress";
            this.pb_downloadProgress.ProgressBarStyle = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.pb_downloadProgress.Size = new System.Drawing.Size(467, 23);
            this.pb_downloadProgress.TabIndex = 1;
            this.pb_downloadProgress.UseCustomBackColor = true;
            this.pb_downloadProgress.Visible = false;
            // 
            // btn_RunInBackground
            // 
            this.btn_RunInBackground.Location = new System.Drawing.Point(377, 161);
            this.btn_RunInBackground.Name = "btn_RunInBackground";
            this.btn_RunInBackground.Size = new System.Drawing.Size(113, 33);
            this.btn_RunInBackground.TabIndex = 2;
            this.btn_RunInBackground.Text = "Run in Background";
            this.btn_RunInBackground.UseSelectable = true;
            this.btn_RunInBackground.Visible = false;
            this.btn_RunInBackground.Click += new System.EventHandler(this.btn_RunInBackground_Click);
            // 
            // lbl_downloadInfo
            // 
            this.lbl_downloadInfo.AutoSize = true;
            this.lbl_downloadInfo.FontSize = MetroFramework.MetroLabelSize.Small;
            this.lbl_downloadInfo.Location = new System.Drawing.Point(23, 187);
            this.lbl_downloadInfo.Name = "lbl_downloadInfo";
            this.lbl_downloadInfo.Size = new System.Drawing.Size(17, 15);
            this.lbl_downloadInfo.TabIndex = 3;
            this.lbl_downloadInfo.Text = "--";
            this.lbl_downloadInfo.Visible = false;
            // 
            // btn_Ok
            // 
            this.btn_Ok.Location = new System.Drawing.Point(134, 137);
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.Size = new System.Drawing.Size(89, 31);
            this.btn_Ok.TabIndex = 4;
            this.btn_Ok.Text = "Yes";
            this.btn_Ok.UseSelectable = true;
            this.btn_Ok.Click += new System.EventHandler(this.btn_Ok_Cancel_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.Location = new System.Drawing.Point(273, 137);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(89, 31);
            this.btn_cancel.TabIndex = 5;
            this.btn_cancel.Text = "No";
            this.btn_cancel.UseSelectable = true;
            this.btn_cancel.Click += new System.EventHandler(this.btn_Ok_Cancel_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(23, 147);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(50, 55);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            // 
            // UpdateProgressWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = MetroFramework.Forms.MetroFormBorderStyle.FixedSingle;
            this.ClientSize = new System.Drawing.Size(515, 213);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btn_RunInBackground);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_Ok);
            this.Controls.Add(this.lbl_downloadInfo);
            this.Controls.Add(this.pb_downloadProgress);
            this.Controls.Add(this.lbl_message);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdateProgressWindow";
            this.Resizable = false;
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.None;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Software Update";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private MetroFramework.Controls.MetroLabel lbl_message;
        private MetroFramework.Controls.MetroProgressBar pb_downloadProgress;
        private MetroFramework.Controls.MetroButton btn_RunInBackground;
        private MetroFramework.Controls.MetroLabel lbl_downloadInfo;
        private MetroFramework.Controls.MetroButton btn_Ok;
        private MetroFramework.Controls.MetroButton btn_cancel;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
