namespace Analog.Views
{
    public class Register_Dump_Angle : MetroFramework.Forms.MetroForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private readonly CfgSupport.DevCfgClass m_cfgsupport = CfgSupport.DevCfgClass.Instance;

        private HighLevel_Angle angle_highlevel = HighLevel_Angle.Instance;
        
        //Singletone class form.
        private static readonly Register_Dump_Angle m_instance = new Register_Dump_Angle();
        public static Register_Dump_Angle Instance
        {
            get
            {
                return m_instance;
            }
        }

        public Register_Dump_Angle()
        {
            this.InitializeComponent();
            try
            {
                rtb_dumpinfo.Clear();
                if(angle_highlevel.DumpInfo != null)
                {
                    foreach (var item in angle_highlevel.DumpInfo)
                    {
                        rtb_dumpinfo.AppendText(item);
                        rtb_dumpinfo.AppendText("\n");
                    }
                }

            }

            catch (System.Exception ex)
            {
                System.Console.WriteLine("ex - {0}", ex);
            }

        }

        public void Reg_Dump()
        {
            try
            {
                rtb_dumpinfo.Clear();
                if(angle_highlevel.DumpInfo != null)
                {
                    foreach (var item in angle_highlevel.DumpInfo)
                    {
                        rtb_dumpinfo.AppendText(item);
                        rtb_dumpinfo.AppendText("\n");
                    }
                }

            }            

            catch (System.Exception ex)
            {
                System.Console.WriteLine("ex - {0}", ex);
            }
        }

        private void Register_Dump_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            angle_highlevel.is_DumpRegInfo_open = false;
            e.Cancel = true;
            this.Hide();
        }

        private void btn_OK_Click(object sender, System.EventArgs e)
        {
            angle_highlevel.is_DumpRegInfo_open = false;
            this.Hide();            
        }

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
            this.rtb_dumpinfo.Location = new System.Drawing.Point(14, 68);
            this.rtb_dumpinfo.Name = "rtb_dumpinfo";
            this.rtb_dumpinfo.ReadOnly = true;
            this.rtb_dumpinfo.Size = new System.Drawing.Size(219, 264);
            this.rtb_dumpinfo.TabIndex = 122;
            this.rtb_dumpinfo.Text = "";
            // 
            // btn_OK
            // 
            this.btn_OK.FontSize = MetroFramework.MetroButtonSize.Medium;
            this.btn_OK.FontWeight = MetroFramework.MetroButtonWeight.Medium;
            this.btn_OK.Location = new System.Drawing.Point(153, 340);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(75, 23);
            this.btn_OK.TabIndex = 124;
            this.btn_OK.Text = "OK";
            this.btn_OK.UseCustomBackColor = true;
            this.btn_OK.UseCustomForeColor = true;
            this.btn_OK.UseSelectable = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // Register_Dump_Angle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(247, 372);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.rtb_dumpinfo);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Register_Dump_Angle";
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.None;
            this.ShowIcon = false;
            this.Text = "Register Dump";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Register_Dump_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RichTextBox rtb_dumpinfo;
        private MetroFramework.Controls.MetroButton btn_OK;

    }
}
