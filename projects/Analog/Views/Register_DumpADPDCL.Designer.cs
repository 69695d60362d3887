namespace Analog.Views
{
    partial class Register_DumpADPDCL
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
            this.rtb_dumpinfo = new System.Windows.Forms.RichTextBox();
            this.btn_OK = new MetroFramework.Controls.MetroButton();
            this.SuspendLayout();
            // 
            // rtb_dumpinfo
            // 
            this.rtb_dumpinfo.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.rtb_dumpinfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtb_dumpinfo.Location = new System.Drawing.Point(19, 68);
            this.rtb_dumpinfo.Name = "rtb_dumpinfo";
            this.rtb_dumpinfo.ReadOnly = true;
            this.rtb_dumpinfo.Size = new System.Drawing.Size(234, 266);
            this.rtb_dumpinfo.TabIndex = 122;
            this.rtb_dumpinfo.Text = "";
            // 
            // btn_OK
            // 
            this.btn_OK.FontSize = MetroFramework.MetroButtonSize.Medium;
            this.btn_OK.FontWeight = MetroFramework.MetroButtonWeight.Regular;
            this.btn_OK.Location = new System.Drawing.Point(173, 342);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(75, 23);
            this.btn_OK.TabIndex = 123;
            this.btn_OK.Text = "OK";
            this.btn_OK.UseCustomBackColor = true;
            this.btn_OK.UseCustomForeColor = true;
            this.btn_OK.UseSelectable = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // Register_DumpADPDCL
            // 
            this.BorderStyle = MetroFramework.Forms.MetroFormBorderStyle.FixedSingle;
            this.ClientSize = new System.Drawing.Size(271, 383);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.rtb_dumpinfo);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Register_DumpADPDCL";
            this.Resizable = false;
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.None;
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Register Dump";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Register_Dump_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RichTextBox rtb_dumpinfo;
        private MetroFramework.Controls.MetroButton btn_OK;

    }
}
