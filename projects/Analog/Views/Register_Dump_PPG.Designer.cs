namespace Analog.Views
{
    partial class Register_Dump_PPG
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
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.rtb_dump_info = new System.Windows.Forms.RichTextBox();
            this.btn_OK = new MetroFramework.Controls.MetroButton();
            this.SuspendLayout();
            // 
            // rtb_dump_info
            // 
            this.rtb_dump_info.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.rtb_dump_info.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtb_dump_info.Location = new System.Drawing.Point(3, 7);
            this.rtb_dump_info.Name = "rtb_dump_info";
            this.rtb_dump_info.ReadOnly = true;
            this.rtb_dump_info.Size = new System.Drawing.Size(219, 261);
            this.rtb_dump_info.TabIndex = 122;
            this.rtb_dump_info.Text = "";
            // 
            // btn_OK
            // 
            this.btn_OK.FontSize = MetroFramework.MetroButtonSize.Medium;
            this.btn_OK.FontWeight = MetroFramework.MetroButtonWeight.Regular;
            this.btn_OK.Location = new System.Drawing.Point(131, 273);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(75, 23);
            this.btn_OK.TabIndex = 123;
            this.btn_OK.Text = "OK";
            this.btn_OK.UseSelectable = true;
            this.btn_OK.Click += new System.EventHandler(this.Btn_OK_Click);
            // 
            // Register_Dump_PPG
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = MetroFramework.Forms.MetroFormBorderStyle.FixedSingle;
            this.ClientSize = new System.Drawing.Size(226, 301);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.rtb_dump_info);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Register_Dump_PPG";
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.None;
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Register Dump";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Register_Dump_FormClosing);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.RichTextBox rtb_dump_info;
        private MetroFramework.Controls.MetroButton btn_OK;
    }
}
