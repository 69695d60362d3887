namespace Analog.Views
{
    partial class BCM_Instruction
    {
        private MetroFramework.Controls.MetroPanel metroPanel1;
        private MetroFramework.Controls.MetroLabel lbl_content;
        private MetroFramework.Controls.MetroButton btn_next;
        private System.Windows.Forms.PictureBox pb_bcm;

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
            this.metroPanel1 = new MetroFramework.Controls.MetroPanel();
            this.pb_bcm = new System.Windows.Forms.PictureBox();
            this.lbl_content = new MetroFramework.Controls.MetroLabel();
            this.btn_next = new MetroFramework.Controls.MetroButton();
            this.metroPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_bcm)).BeginInit();
            this.SuspendLayout();
            // 
            // metroPanel1
            // 
            this.metroPanel1.Controls.Add(this.pb_bcm);
            this.metroPanel1.HorizontalScrollbarBarColor = true;
            this.metroPanel1.HorizontalScrollbarHighlightOnWheel = false;
            this.metroPanel1.HorizontalScrollbarSize = 10;
            this.metroPanel1.Location = new System.Drawing.Point(23, 158);
            this.metroPanel1.Name = "metroPanel1";
            this.metroPanel1.Size = new System.Drawing.Size(408, 266);
            this.metroPanel1.TabIndex = 0;
            this.metroPanel1.VerticalScrollbarBarColor = true;
            this.metroPanel1.VerticalScrollbarHighlightOnWheel = false;
            this.metroPanel1.VerticalScrollbarSize = 10;
            // 
            // pb_bcm
            // 
            this.pb_bcm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pb_bcm.Location = new System.Drawing.Point(0, 0);
            this.pb_bcm.Name = "pb_bcm";
            this.pb_bcm.Size = new System.Drawing.Size(408, 266);
            this.pb_bcm.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_bcm.TabIndex = 2;
            this.pb_bcm.TabStop = false;
            // 
            // lbl_content
            // 
            this.lbl_content.AutoSize = true;
            this.lbl_content.Location = new System.Drawing.Point(24, 75);
            this.lbl_content.Name = "lbl_content";
            this.lbl_content.Size = new System.Drawing.Size(21, 19);
            this.lbl_content.TabIndex = 1;
            this.lbl_content.Text = "--";
            // 
            // btn_next
            // 
            this.btn_next.Location = new System.Drawing.Point(355, 442);
            this.btn_next.Name = "btn_next";
            this.btn_next.Size = new System.Drawing.Size(75, 23);
            this.btn_next.TabIndex = 3;
            this.btn_next.Text = "OK";
            this.btn_next.UseSelectable = true;
            this.btn_next.Click += new System.EventHandler(this.btn_next_Click);
            // 
            // BCM_Instruction
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = MetroFramework.Forms.MetroFormBorderStyle.FixedSingle;
            this.ClientSize = new System.Drawing.Size(447, 480);
            this.ControlBox = false;
            this.Controls.Add(this.btn_next);
            this.Controls.Add(this.lbl_content);
            this.Controls.Add(this.metroPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BCM_Instruction";
            this.Resizable = false;
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.None;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Instruction";
            this.Load += new System.EventHandler(this.BCM_Config_Load);
            this.metroPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pb_bcm)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
