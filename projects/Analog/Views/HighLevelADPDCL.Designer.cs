namespace Analog.Views
{
    partial class HighLevelADPDCL
    {
        private System.ComponentModel.IContainer components = null;
        public MetroFramework.Controls.MetroLabel lbl_cfg;
        public System.Windows.Forms.NumericUpDown num_sampfrequency;
        public System.Windows.Forms.DataGridView dgIntStatus;
        public System.Windows.Forms.DataGridView dgSlots;
        public System.Windows.Forms.Button btn_Refresh;
        public System.Windows.Forms.Timer timer1;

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
            this.components = new System.ComponentModel.Container();
            this.lbl_cfg = new MetroFramework.Controls.MetroLabel();
            this.num_sampfrequency = new System.Windows.Forms.NumericUpDown();
            this.dgIntStatus = new System.Windows.Forms.DataGridView();
            this.dgSlots = new System.Windows.Forms.DataGridView();
            this.btn_Refresh = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // lbl_cfg
            this.lbl_cfg.Location = new System.Drawing.Point(20, 60);
            this.lbl_cfg.Name = "lbl_cfg";
            this.lbl_cfg.Size = new System.Drawing.Size(400, 20);
            this.lbl_cfg.Text = "No File Selected";
            // num_sampfrequency
            this.num_sampfrequency.DecimalPlaces = 2;
            this.num_sampfrequency.Location = new System.Drawing.Point(430, 60);
            this.num_sampfrequency.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.num_sampfrequency.Name = "num_sampfrequency";
            this.num_sampfrequency.Size = new System.Drawing.Size(100, 20);
            // btn_Refresh
            this.btn_Refresh.Location = new System.Drawing.Point(540, 58);
            this.btn_Refresh.Name = "btn_Refresh";
            this.btn_Refresh.Size = new System.Drawing.Size(80, 24);
            this.btn_Refresh.Text = "Refresh";
            this.btn_Refresh.Click += new System.EventHandler(this.btn_Refresh_Click);
            // dgSlots: slot, pulses, output rate
            this.dgSlots.AllowUserToAddRows = false;
            this.dgSlots.ColumnCount = 3;
            this.dgSlots.Columns[0].HeaderText = "Slot";
            this.dgSlots.Columns[1].HeaderText = "Pulses";
            this.dgSlots.Columns[2].HeaderText = "ODR (Hz)";
            this.dgSlots.Location = new System.Drawing.Point(20, 90);
            this.dgSlots.Name = "dgSlots";
            this.dgSlots.ReadOnly = true;
            this.dgSlots.Size = new System.Drawing.Size(600, 200);
            // dgIntStatus: the interrupt status words (rows: level 0, level 1, threshold 1, threshold 2)
            // of the twelve slots (columns 1..12; column 0 names the word)
            this.dgIntStatus.AllowUserToAddRows = false;
            this.dgIntStatus.ColumnCount = 13;
            this.dgIntStatus.Columns[0].HeaderText = "Status";
            for (int i = 0; i < 12; i++)
                this.dgIntStatus.Columns[i + 1].HeaderText = ((char)('A' + i)).ToString();
            this.dgIntStatus.Rows.Add("LEVEL0");
            this.dgIntStatus.Rows.Add("LEVEL1");
            this.dgIntStatus.Rows.Add("THRESHOLD1");
            this.dgIntStatus.Rows.Add("THRESHOLD2");
            this.dgIntStatus.Location = new System.Drawing.Point(20, 300);
            this.dgIntStatus.Name = "dgIntStatus";
            this.dgIntStatus.Size = new System.Drawing.Size(600, 140);
            // timer1: the measured ODR
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // HighLevelADPDCL
            this.ClientSize = new System.Drawing.Size(640, 460);
            this.Controls.Add(this.lbl_cfg);
            this.Controls.Add(this.num_sampfrequency);
            this.Controls.Add(this.btn_Refresh);
            this.Controls.Add(this.dgSlots);
            this.Controls.Add(this.dgIntStatus);
            this.Name = "HighLevelADPDCL";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HighLevelADPDCL_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
