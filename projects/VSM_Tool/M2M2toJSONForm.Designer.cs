using System.Windows.Forms;
namespace VSM_Tool
{
    partial class M2M2toJSONForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(M2M2toJSONForm));
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lbl_version = new System.Windows.Forms.Label();
            this.lbl_conversionstatus = new System.Windows.Forms.Label();
            this.textBox1 = new MetroFramework.Controls.MetroTextBox();
            this.InputFIle1 = new MetroFramework.Controls.MetroButton();
            this.btn_ConvertJSON = new MetroFramework.Controls.MetroButton();
            this.btn_json2csv = new MetroFramework.Controls.MetroButton();
            this.cb_m2m2_json = new MetroFramework.Controls.MetroCheckBox();
            this.cb_json_csv = new MetroFramework.Controls.MetroCheckBox();
            this.btn_convert = new MetroFramework.Controls.MetroButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(10, 63);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(569, 53);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            // 
            // lbl_version
            // 
            this.lbl_version.AutoSize = true;
            this.lbl_version.Location = new System.Drawing.Point(17, 127);
            this.lbl_version.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_version.Name = "lbl_version";
            this.lbl_version.Size = new System.Drawing.Size(13, 13);
            this.lbl_version.TabIndex = 7;
            this.lbl_version.Text = "--";
            // 
            // lbl_conversionstatus
            // 
            this.lbl_conversionstatus.AutoSize = true;
            this.lbl_conversionstatus.Location = new System.Drawing.Point(17, 268);
            this.lbl_conversionstatus.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_conversionstatus.Name = "lbl_conversionstatus";
            this.lbl_conversionstatus.Size = new System.Drawing.Size(13, 13);
            this.lbl_conversionstatus.TabIndex = 12;
            this.lbl_conversionstatus.Text = "--";
            // 
            // textBox1
            // 
            // 
            // 
            // 
            this.textBox1.CustomButton.Image = null;
            this.textBox1.CustomButton.Location = new System.Drawing.Point(185, 1);
            this.textBox1.CustomButton.Margin = new System.Windows.Forms.Padding(4);
            this.textBox1.CustomButton.Name = "";
            this.textBox1.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.textBox1.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.textBox1.CustomButton.TabIndex = 1;
            this.textBox1.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.textBox1.CustomButton.UseSelectable = true;
            this.textBox1.CustomButton.Visible = false;
            this.textBox1.Enabled = false;
            this.textBox1.Lines = new string[0];
            this.textBox1.Location = new System.Drawing.Point(14, 159);
            this.textBox1.Margin = new System.Windows.Forms.Padding(4);
            this.textBox1.MaxLength = 32767;
            this.textBox1.Name = "textBox1";
            this.textBox1.PasswordChar = '\0';
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.textBox1.SelectedText = "";
            this.textBox1.SelectionLength = 0;
            this.textBox1.SelectionStart = 0;
            this.textBox1.ShortcutsEnabled = false;
            this.textBox1.Size = new System.Drawing.Size(207, 23);
            this.textBox1.TabIndex = 14;
            this.textBox1.UseSelectable = true;
            this.textBox1.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.textBox1.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // InputFIle1
            // 
            this.InputFIle1.Location = new System.Drawing.Point(239, 159);
            this.InputFIle1.Margin = new System.Windows.Forms.Padding(4);
            this.InputFIle1.Name = "InputFIle1";
            this.InputFIle1.Size = new System.Drawing.Size(87, 28);
            this.InputFIle1.TabIndex = 15;
            this.InputFIle1.Text = "Browse";
            this.InputFIle1.UseSelectable = true;
            this.InputFIle1.Click += new System.EventHandler(this.InputFIle_Click);
            // 
            // btn_ConvertJSON
            // 
            this.btn_ConvertJSON.Location = new System.Drawing.Point(310, 193);
            this.btn_ConvertJSON.Margin = new System.Windows.Forms.Padding(4);
            this.btn_ConvertJSON.Name = "btn_ConvertJSON";
            this.btn_ConvertJSON.Size = new System.Drawing.Size(15, 23);
            this.btn_ConvertJSON.TabIndex = 16;
            this.btn_ConvertJSON.Text = "M2M2 to JSON";
            this.btn_ConvertJSON.UseSelectable = true;
            this.btn_ConvertJSON.Visible = false;
            this.btn_ConvertJSON.Click += new System.EventHandler(this.ConvertJSON_Click);
            // 
            // btn_json2csv
            // 
            this.btn_json2csv.Location = new System.Drawing.Point(310, 222);
            this.btn_json2csv.Margin = new System.Windows.Forms.Padding(4);
            this.btn_json2csv.Name = "btn_json2csv";
            this.btn_json2csv.Size = new System.Drawing.Size(16, 23);
            this.btn_json2csv.TabIndex = 17;
            this.btn_json2csv.Text = "JSON to CSV";
            this.btn_json2csv.UseSelectable = true;
            this.btn_json2csv.Visible = false;
            this.btn_json2csv.Click += new System.EventHandler(this.btn_json2csv_csharp_Click);
            // 
            // cb_m2m2_json
            // 
            this.cb_m2m2_json.AutoSize = true;
            this.cb_m2m2_json.Location = new System.Drawing.Point(15, 199);
            this.cb_m2m2_json.Margin = new System.Windows.Forms.Padding(4);
            this.cb_m2m2_json.Name = "cb_m2m2_json";
            this.cb_m2m2_json.Size = new System.Drawing.Size(102, 15);
            this.cb_m2m2_json.TabIndex = 18;
            this.cb_m2m2_json.Text = "M2M2 to JSON";
            this.cb_m2m2_json.UseCustomBackColor = true;
            this.cb_m2m2_json.UseCustomForeColor = true;
            this.cb_m2m2_json.UseSelectable = true;
            this.cb_m2m2_json.CheckedChanged += new System.EventHandler(this.cb_m2m2_json_CheckedChanged);
            // 
            // cb_json_csv
            // 
            this.cb_json_csv.AutoSize = true;
            this.cb_json_csv.Location = new System.Drawing.Point(15, 226);
            this.cb_json_csv.Margin = new System.Windows.Forms.Padding(4);
            this.cb_json_csv.Name = "cb_json_csv";
            this.cb_json_csv.Size = new System.Drawing.Size(89, 15);
            this.cb_json_csv.TabIndex = 19;
            this.cb_json_csv.Text = "JSON to CSV";
            this.cb_json_csv.UseCustomBackColor = true;
            this.cb_json_csv.UseCustomForeColor = true;
            this.cb_json_csv.UseSelectable = true;
            this.cb_json_csv.CheckedChanged += new System.EventHandler(this.cb_json_csv_CheckedChanged);
            // 
            // btn_convert
            // 
            this.btn_convert.Enabled = false;
            this.btn_convert.Location = new System.Drawing.Point(239, 253);
            this.btn_convert.Margin = new System.Windows.Forms.Padding(4);
            this.btn_convert.Name = "btn_convert";
            this.btn_convert.Size = new System.Drawing.Size(87, 34);
            this.btn_convert.TabIndex = 20;
            this.btn_convert.Text = "Convert";
            this.btn_convert.UseSelectable = true;
            this.btn_convert.Click += new System.EventHandler(this.btn_convert_Click);
            // 
            // M2M2toJSONForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(341, 301);
            this.Controls.Add(this.btn_convert);
            this.Controls.Add(this.cb_json_csv);
            this.Controls.Add(this.cb_m2m2_json);
            this.Controls.Add(this.btn_json2csv);
            this.Controls.Add(this.btn_ConvertJSON);
            this.Controls.Add(this.InputFIle1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.lbl_conversionstatus);
            this.Controls.Add(this.lbl_version);
            this.Controls.Add(this.pictureBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "M2M2toJSONForm";
            this.Padding = new System.Windows.Forms.Padding(27, 74, 27, 25);
            this.Resizable = false;
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.DropShadow;
            this.Text = "Log Converter ";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.M2M2toJSONForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private OpenFileDialog openFileDialog1;
        private PictureBox pictureBox1;
        private Label lbl_version;
        private Label lbl_conversionstatus;
        private MetroFramework.Controls.MetroTextBox textBox1;
        private MetroFramework.Controls.MetroButton InputFIle1;
        private MetroFramework.Controls.MetroButton btn_ConvertJSON;
        private MetroFramework.Controls.MetroButton btn_json2csv;
        private MetroFramework.Controls.MetroCheckBox cb_m2m2_json;
        private MetroFramework.Controls.MetroCheckBox cb_json_csv;
        private MetroFramework.Controls.MetroButton btn_convert;
        private delegate void SetTextCallback(string text);
        private delegate DialogResult DialogM2M2toJSONStatusCallback(string converted_file);
        private delegate DialogResult DialogJSONtoCSVStatusCallback();
        public delegate bool LogConversion_Delegate(string filename);
    }
}
