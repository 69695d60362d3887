// The designer code of the HR Apps view's PPG panel: creates the controls its other pieces declare, lays them out (the
// PPG tab: PPG and HR graphs, the curve boxes, the HR input rate, the PPG filter; the HRV tab: its PPG and HR graphs,
// the Poincaré plot, the RR histogram and the HRV state) and wires the handlers it holds.
namespace HR_Applications.PPG
{
    public partial class PPG
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ppgTabcontrol = new MetroFramework.Controls.MetroTabControl();
            this.tabPPGgraphs = new MetroFramework.Controls.MetroTabPage();
            this.tabHRVgraphs = new MetroFramework.Controls.MetroTabPage();
            this.tlpPpg = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.zedGraphADPD = new ZedGraph.ZedGraphControl();
            this.zedGraphADXL = new ZedGraph.ZedGraphControl();
            this.zedGraphHR = new ZedGraph.ZedGraphControl();
            this.gb_HR = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblHr = new System.Windows.Forms.Label();
            this.pbHrWaiting = new System.Windows.Forms.PictureBox();
            this.pb_HR = new System.Windows.Forms.PictureBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblHrmInputRate = new MetroFramework.Controls.MetroLabel();
            this.cmbHrmInputRate = new MetroFramework.Controls.MetroComboBox();
            this.cb_ADPD = new System.Windows.Forms.CheckBox();
            this.cb_X = new System.Windows.Forms.CheckBox();
            this.cb_Y = new System.Windows.Forms.CheckBox();
            this.cb_Z = new System.Windows.Forms.CheckBox();
            this.tlpHrv = new System.Windows.Forms.TableLayoutPanel();
            this.zedGraphADPDHRV = new ZedGraph.ZedGraphControl();
            this.zedGraphHRHRV = new ZedGraph.ZedGraphControl();
            this.zedGraphPoincare = new ZedGraph.ZedGraphControl();
            this.zedGraphHistogram = new ZedGraph.ZedGraphControl();
            this.panel9 = new System.Windows.Forms.Panel();
            this.pbHRVvalid = new System.Windows.Forms.PictureBox();
            this.metroLabel3 = new MetroFramework.Controls.MetroLabel();
            this.hrvProgressbar = new MetroFramework.Controls.MetroProgressBar();
            this.lblHrvstatus = new MetroFramework.Controls.MetroLabel();
            this.lblHistostatus = new MetroFramework.Controls.MetroLabel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblRRinterval = new MetroFramework.Controls.MetroLabel();
            this.metroLabel1 = new MetroFramework.Controls.MetroLabel();
            this.gb_filterSettingPPG = new System.Windows.Forms.GroupBox();
            this.lbl_filterTypePPG = new MetroFramework.Controls.MetroLabel();
            this.cmb_FilterPPG = new MetroFramework.Controls.MetroComboBox();
            this.lbl_TabCountPPG = new MetroFramework.Controls.MetroLabel();
            this.nud_filtertapPPG = new System.Windows.Forms.NumericUpDown();
            this.cbSaveRawData = new System.Windows.Forms.CheckBox();
            this.toolTipPPG = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // ppgTabcontrol
            // 
            this.ppgTabcontrol.Controls.Add(this.tabPPGgraphs);
            this.ppgTabcontrol.Controls.Add(this.tabHRVgraphs);
            this.ppgTabcontrol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ppgTabcontrol.Name = "ppgTabcontrol";
            this.ppgTabcontrol.SelectedIndex = 0;
            this.ppgTabcontrol.UseSelectable = true;
            // 
            // tabPPGgraphs: PPG (optical and motion) and HR graphs on the left, the HR, input rate and curve boxes on the right
            // 
            this.tabPPGgraphs.Controls.Add(this.tlpPpg);
            this.tabPPGgraphs.Name = "tabPPGgraphs";
            this.tabPPGgraphs.Text = "PPG";
            this.tlpPpg.ColumnCount = 2;
            this.tlpPpg.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 80F));
            this.tlpPpg.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpPpg.Controls.Add(this.tableLayoutPanel1, 0, 0);
            this.tlpPpg.Controls.Add(this.tableLayoutPanel2, 1, 0);
            this.tlpPpg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpPpg.Name = "tlpPpg";
            this.tlpPpg.RowCount = 1;
            this.tlpPpg.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.Controls.Add(this.zedGraphADPD, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.zedGraphHR, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.Controls.Add(this.gb_HR, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel2, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel3, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.zedGraphADXL, 0, 3);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.Controls.Add(this.gb_filterSettingPPG, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.cbSaveRawData, 0, 5);
            this.tableLayoutPanel2.RowCount = 6;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            // 
            // gb_filterSettingPPG: the filter of the PPG signal and its tap count (order)
            // 
            this.gb_filterSettingPPG.Controls.Add(this.nud_filtertapPPG);
            this.gb_filterSettingPPG.Controls.Add(this.lbl_TabCountPPG);
            this.gb_filterSettingPPG.Controls.Add(this.cmb_FilterPPG);
            this.gb_filterSettingPPG.Controls.Add(this.lbl_filterTypePPG);
            this.gb_filterSettingPPG.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_filterSettingPPG.Name = "gb_filterSettingPPG";
            this.gb_filterSettingPPG.Text = "Filter Setting";
            this.lbl_filterTypePPG.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbl_filterTypePPG.Name = "lbl_filterTypePPG";
            this.lbl_filterTypePPG.Text = "Filter Type";
            this.cmb_FilterPPG.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmb_FilterPPG.FormattingEnabled = true;
            this.cmb_FilterPPG.ItemHeight = 23;
            this.cmb_FilterPPG.Name = "cmb_FilterPPG";
            this.cmb_FilterPPG.UseSelectable = true;
            this.cmb_FilterPPG.SelectedIndexChanged += new System.EventHandler(this.cmb_FilterPPG_SelectedIndexChanged);
            this.lbl_TabCountPPG.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbl_TabCountPPG.Name = "lbl_TabCountPPG";
            this.lbl_TabCountPPG.Text = "   Tap Count";
            this.nud_filtertapPPG.Dock = System.Windows.Forms.DockStyle.Top;
            this.nud_filtertapPPG.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nud_filtertapPPG.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.nud_filtertapPPG.Name = "nud_filtertapPPG";
            this.nud_filtertapPPG.ValueChanged += new System.EventHandler(this.nud_filtertapPPG_ValueChanged);
            this.cbSaveRawData.Name = "cbSaveRawData";
            this.cbSaveRawData.Text = "Save Raw Data";
            this.cbSaveRawData.CheckedChanged += new System.EventHandler(this.cbSaveRawData_CheckedChanged);
            // 
            // gb_HR: the heart rate, a waiting sign until the first one comes
            // 
            this.gb_HR.Controls.Add(this.panel1);
            this.gb_HR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_HR.Name = "gb_HR";
            this.gb_HR.Text = "Heart Rate (bpm)";
            this.panel1.Controls.Add(this.lblHr);
            this.panel1.Controls.Add(this.pbHrWaiting);
            this.panel1.Controls.Add(this.pb_HR);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Name = "panel1";
            this.lblHr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHr.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold);
            this.lblHr.Name = "lblHr";
            this.lblHr.Text = "--";
            this.lblHr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pbHrWaiting.Dock = System.Windows.Forms.DockStyle.Left;
            this.pbHrWaiting.Name = "pbHrWaiting";
            this.pbHrWaiting.Size = new System.Drawing.Size(32, 32);
            this.pbHrWaiting.Visible = false;
            this.pb_HR.Dock = System.Windows.Forms.DockStyle.Left;
            this.pb_HR.Name = "pb_HR";
            this.pb_HR.Size = new System.Drawing.Size(32, 32);
            this.pb_HR.Visible = false;
            // 
            // panel2: the HRM input rate (index 0: 25 Hz, 1: 50 Hz)
            // 
            this.panel2.Controls.Add(this.cmbHrmInputRate);
            this.panel2.Controls.Add(this.lblHrmInputRate);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Name = "panel2";
            this.lblHrmInputRate.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblHrmInputRate.Name = "lblHrmInputRate";
            this.lblHrmInputRate.Text = "HRM Input Rate";
            this.cmbHrmInputRate.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cmbHrmInputRate.FormattingEnabled = true;
            this.cmbHrmInputRate.ItemHeight = 23;
            this.cmbHrmInputRate.Items.AddRange(new object[] { "25Hz", "50Hz" });
            this.cmbHrmInputRate.Name = "cmbHrmInputRate";
            this.cmbHrmInputRate.UseSelectable = true;
            // 
            // tableLayoutPanel3: which curves the PPG graph shows
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.Controls.Add(this.cb_ADPD, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.cb_X, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.cb_Y, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.cb_Z, 1, 1);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.cb_ADPD.Name = "cb_ADPD";
            this.cb_ADPD.Text = "ADPD";
            this.cb_X.Name = "cb_X";
            this.cb_X.Text = "X";
            this.cb_Y.Name = "cb_Y";
            this.cb_Y.Text = "Y";
            this.cb_Z.Name = "cb_Z";
            this.cb_Z.Text = "Z";
            // 
            // the graphs
            // 
            this.zedGraphADPD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraphADPD.Name = "zedGraphADPD";
            this.zedGraphADPD.ContextMenuScaleSeconds += new ZedGraph.ZedGraphControl.ContextMenuScaleSecondsEventHandler(this.zedGraphADPD_ContextMenuScale);
            this.zedGraphADPD.ContextMenuScaleSamples += new ZedGraph.ZedGraphControl.ContextMenuScaleSamplesEventHandler(this.zedGraphADPD_ContextMenuScale);
            this.zedGraphADPD.ContextMenuSampleCount += new ZedGraph.ZedGraphControl.ContextMenuSampleCountEventHandler(this.zedGraph_ADPD_ContextMenuSampleCount);
            this.zedGraphADXL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraphADXL.Name = "zedGraphADXL";
            this.zedGraphHR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraphHR.Name = "zedGraphHR";
            this.zedGraphHR.ContextMenuScaleSeconds += new ZedGraph.ZedGraphControl.ContextMenuScaleSecondsEventHandler(this.zedGraphHR_ContextMenuScale);
            this.zedGraphHR.ContextMenuScaleSamples += new ZedGraph.ZedGraphControl.ContextMenuScaleSamplesEventHandler(this.zedGraphHR_ContextMenuScale);
            // 
            // tabHRVgraphs: its PPG and HR graphs, the Poincaré plot and the RR histogram, the HRV state below
            // 
            this.tabHRVgraphs.Controls.Add(this.tlpHrv);
            this.tabHRVgraphs.Name = "tabHRVgraphs";
            this.tabHRVgraphs.Text = "HRV";
            this.tlpHrv.ColumnCount = 2;
            this.tlpHrv.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpHrv.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpHrv.Controls.Add(this.zedGraphADPDHRV, 0, 0);
            this.tlpHrv.Controls.Add(this.zedGraphHRHRV, 1, 0);
            this.tlpHrv.Controls.Add(this.zedGraphPoincare, 0, 1);
            this.tlpHrv.Controls.Add(this.zedGraphHistogram, 1, 1);
            this.tlpHrv.Controls.Add(this.panel9, 0, 2);
            this.tlpHrv.Controls.Add(this.panel3, 1, 2);
            this.tlpHrv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpHrv.Name = "tlpHrv";
            this.tlpHrv.RowCount = 3;
            this.tlpHrv.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpHrv.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpHrv.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.zedGraphADPDHRV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraphADPDHRV.Name = "zedGraphADPDHRV";
            this.zedGraphHRHRV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraphHRHRV.Name = "zedGraphHRHRV";
            this.zedGraphPoincare.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraphPoincare.Name = "zedGraphPoincare";
            this.zedGraphHistogram.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraphHistogram.Name = "zedGraphHistogram";
            this.panel9.Controls.Add(this.hrvProgressbar);
            this.panel9.Controls.Add(this.lblHistostatus);
            this.panel9.Controls.Add(this.lblHrvstatus);
            this.panel9.Controls.Add(this.metroLabel3);
            this.panel9.Controls.Add(this.pbHRVvalid);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel9.Name = "panel9";
            this.pbHRVvalid.Dock = System.Windows.Forms.DockStyle.Left;
            this.pbHRVvalid.Name = "pbHRVvalid";
            this.pbHRVvalid.Size = new System.Drawing.Size(32, 32);
            this.metroLabel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.metroLabel3.Name = "metroLabel3";
            this.metroLabel3.Text = "HRV";
            this.lblHrvstatus.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblHrvstatus.Name = "lblHrvstatus";
            this.lblHrvstatus.Text = "Valid RR intervals turn the heart green";
            this.lblHrvstatus.Visible = false;
            this.lblHistostatus.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblHistostatus.Name = "lblHistostatus";
            this.lblHistostatus.Text = "Collecting RR intervals for the histogram";
            this.lblHistostatus.Visible = false;
            this.hrvProgressbar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hrvProgressbar.Name = "hrvProgressbar";
            this.hrvProgressbar.Visible = false;
            this.panel3.Controls.Add(this.lblRRinterval);
            this.panel3.Controls.Add(this.metroLabel1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Name = "panel3";
            this.metroLabel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.metroLabel1.Name = "metroLabel1";
            this.metroLabel1.Text = "RR Interval";
            this.lblRRinterval.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRRinterval.Name = "lblRRinterval";
            this.lblRRinterval.Text = "0 msec";
            // 
            // PPG
            // 
            this.Controls.Add(this.ppgTabcontrol);
            this.ppgTabcontrol.BringToFront();
            this.Name = "PPG";
            this.Size = new System.Drawing.Size(1000, 600);
            this.ResumeLayout(false);
        }
    }
}
