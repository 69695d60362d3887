/*
 * Streams PPG, motion and ECG readings from a device, plots them on five ZedGraph panes, and can
 * copy them to the clipboard or save them to text files. CreateView checks that no conflicting
 * stream or view is open, reads the device's settings into the combo boxes and shows the single
 * shared form. OnClickStart writes the chosen settings, builds the rolling curves and starts raw
 * data. DataHandler then empties each packet on the data thread and passes its values to
 * UpdateGraphView_PPG_ECG and the two save methods. OnClickStop resets the counters and unlocks
 * the settings.
 */
using Analog.CfgSupport;
using Analog.DriverClasses;
using Analog.Generic;
using Analog.NetworkTransferClass;
using Analog.Register;
using MetroFramework;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ZedGraph;
using static Analog.NetworkTransferClass.M2M2CommandSerializer;

namespace Analog.Views
{
    [Export(typeof(IViewsInterface))]
    public partial class PPG_ECG : TemplateViewClass, IViewsInterface, IDisposable
    {
        public static Boolean showconsolewindow = false;
        /// <summary>
        /// Clipboard text for the ADPD and ADXL graphs. A context-menu handler resets it to a
        /// header row, and UpdateGraphView_PPG_ECG appends one tab-separated row per reading while
        /// exporttoclipboard is raised.
        /// </summary>
        private string datatoexport = ("");
        /// <summary>
        /// Clipboard text for the ECG HR graph. Each appended row holds one time and one HR, the
        /// sport HR when present and otherwise the monitor HR.
        /// </summary>
        private string datatoexport_HR = ("");
        /// <summary>
        /// Clipboard text for the PPG HR graph. Each appended row holds time_HR and the HR already
        /// converted from Q4 to bpm.
        /// </summary>
        private string datatoexport_HR_PPG = ("");
        /// <summary>
        /// Clipboard text for the ECG waveform graph. Each appended row holds time_ECG and one
        /// sample: the sport sample when it is non-zero, otherwise the other one.
        /// </summary>
        private string datatoexport_ecg = ("");

        /// <summary>
        /// Sets up the clipboard header. The flag that collects data is raised only while streaming
        /// and not paused. When it is not raised, the header is still rebuilt but no data follows.
        /// </summary>
        private void zedGraph_ADPD_ContextMenuExportToClipboard()
        {
            // User has selected the copy to clipboard item.
            // Change the flag to export the data to clipboard during the update
            try
            {
                Console.WriteLine("Export to clipboard");
                if (m_driverclass.is_ppg_ecg_playclicked && !m_Pause)
                    exporttoclipboard = true;
                // Resetting the buffer drops any rows collected since the last request. The
                // header's column pairs match the row layout: time and value for the optical
                // sample, then time and value for each motion axis.
                datatoexport = "";
                datatoexport += "Time(Slot B)\t" + "Slot B\t";
                datatoexport += "Time(X)\t" + " X\t";
                datatoexport += "Time(Y)\t" + " Y\t";
                datatoexport += "Time(Z)\t" + " Z\t";
                datatoexport += System.Environment.NewLine;
            }
            catch (Exception Ex)
            {
                Console.WriteLine("**** Exception occurred in zedGraph_ADPD_ContextMenuExportToClipboard ****" + Ex.Message);
            }
        }

        /// <summary>
        /// The header columns follow the ECG type: 0 sport, 1 monitor, 2 both.
        /// </summary>
        private void zedGraph_ECG_HR_ContextMenuExportToClipboard()
        {
            try
            {
                Console.WriteLine("Export to clipboard");
                if (m_driverclass.is_ppg_ecg_playclicked && !m_Pause)
                    exporttoclipboard_HR = true;
                // The buffer restarts with only the header, and rows are appended later at the HR
                // rate, not the sample rate.
                datatoexport_HR = "";
                if (cb_ecgtype.SelectedIndex == 0)
                {
                    datatoexport_HR += "Time(ECG HR(Sport))\t" + "ECG HR(Sport)\t";
                }
                if (cb_ecgtype.SelectedIndex == 1)
                {
                    datatoexport_HR += "Time(ECG HR(Monitor))\t" + "ECG HR(Monitor)\t";
                }
                if (cb_ecgtype.SelectedIndex == 2)
                {
                    datatoexport_HR += "Time(ECG HR(Sport))\t" + "ECG HR(Sport)\t";
                    datatoexport_HR += "Time(ECG HR(Monitor))\t" + "ECG HR(Monitor)\t";
                }
                datatoexport_HR += System.Environment.NewLine;
            }
            catch (Exception Ex)
            {
                Console.WriteLine("**** Exception occurred in zedGraph_ECG_HR_ContextMenuExportToClipboard ****" + Ex.Message);
            }
        }

        /// <summary>
        /// Same pattern as the other export handlers: raise the PPG HR flag only while playing and
        /// not paused, then restart the buffer with a one-pair header.
        /// </summary>
        private void zedGraph_PPG_HR_ContextMenuExportToClipboard()
        {
            // User has selected the copy to clipboard item.
            // Change the flag to export the data to clipboard during the update
            try
            {
                Console.WriteLine("Export to clipboard");
                if (m_driverclass.is_ppg_ecg_playclicked && !m_Pause)
                    exporttoclipboard_HR_PPG = true;
                // Each later row pairs time_HR with the HR as a float in bpm, for example 72.5 for
                // a raw value of 1160.
                datatoexport_HR_PPG = "";
                datatoexport_HR_PPG += "Time(PPG HR)\t" + "PPG HR\t";
                datatoexport_HR_PPG += System.Environment.NewLine;
            }
            catch (Exception Ex)
            {
                Console.WriteLine("**** Exception occurred in zedGraph_PPG_HR_ContextMenuExportToClipboard ****" + Ex.Message);
            }
        }

        /// <summary>
        /// Raises the ECG waveform flag under the same play-and-not-paused rule and rebuilds the
        /// header for the selected ECG type.
        /// </summary>
        private void zedGraph_ECG_ContextMenuExportToClipboard()
        {
            // User has selected the copy to clipboard item.
            // Change the flag to export the data to clipboard during the update
            try
            {
                Console.WriteLine("Export to clipboard");
                if (m_driverclass.is_ppg_ecg_playclicked && !m_Pause)
                    exporttoclipboard_ecg = true;
                // Rows added later hold a single time and sample each, whichever header columns
                // are written here.
                datatoexport_ecg = "";
                if (cb_ecgtype.SelectedIndex == 0)
                {
                    datatoexport_ecg += "Time(ECG Sport)\t" + " ECG Sport\t";
                }
                if (cb_ecgtype.SelectedIndex == 1)
                {
                    datatoexport_ecg += "Time(ECG Monitor)\t" + " ECG Monitor\t";
                }
                if (cb_ecgtype.SelectedIndex == 2)
                {
                    datatoexport_ecg += "Time(ECG Monitor)\t" + " ECG Monitor\t";
                    datatoexport_ecg += "Time(ECG Sport)\t" + " ECG Sport\t";
                }
                datatoexport_ecg += System.Environment.NewLine;
            }
            catch (Exception Ex)
            {
                Console.WriteLine("**** Exception occurred in zedGraph_ECG_ContextMenuExportToClipboard ****" + Ex.Message);
            }
        }

        /// <summary>
        /// Shares datatoexport and exporttoclipboard with the ADPD graph, so exporting from either
        /// one restarts the same buffer.
        /// </summary>
        private void zedGraph_ADXL_ContextMenuExportToClipboard()
        {
            // User has selected the copy to clipboard item.
            // Change the flag to export the data to clipboard during the update
            try
            {
                Console.WriteLine("Export to clipboard");
                if (m_driverclass.is_ppg_ecg_playclicked && !m_Pause)
                    exporttoclipboard = true;
                datatoexport = "";
                datatoexport += "Time(Slot B)\t" + "Slot B\t";
                datatoexport += "Time(X)\t" + " X\t";
                datatoexport += "Time(Y)\t" + " Y\t";
                datatoexport += "Time(Z)\t" + " Z\t";
                datatoexport += System.Environment.NewLine;
            }
            catch (Exception Ex)
            {
                Console.WriteLine("**** Exception occurred in zedGraph_ADXL_ContextMenuExportToClipboard ****" + Ex.Message);
            }
        }

        /// <summary>
        /// Marks cb_ppgLogging in Update when logging is checked but no log file is open. Dispose
        /// releases it.
        /// </summary>
        private ErrorProvider errorprovider = new ErrorProvider();
        /// <summary>
        /// Raised by either the ADPD or the ADXL context menu. While it is raised, every reading
        /// that has an optical or motion sample adds a row to datatoexport.
        /// </summary>
        private bool exporttoclipboard = false;
        private bool exporttoclipboard_HR = false;
        private bool exporttoclipboard_HR_PPG = false;
        private bool exporttoclipboard_ecg = false;
        /// <summary>
        /// Scratch address shared by Read_PPG, Reg_Read, CreateView, OnClickStart and the AGC
        /// handler. Each of them sets it just before use, so no value carries over between calls.
        /// </summary>
        private byte RegAddress = 0;

        /// <summary>
        /// Called from the data thread, so the work runs through Invoke on the UI thread. 0 shows
        /// lead off, 1 shows lead on. Other values only record Prev_HR_Info. The electrode hint is
        /// changed only in SPORT mode.
        /// </summary>
        public void SetZeroCount_ECG_Info(uint info)
        {
            try
            {
                // Invoke blocks the calling thread until the UI thread has run the lambda. When it
                // is called on the UI thread already, as from OnClickStart, the lambda runs at
                // once.
                this.Invoke((Action)(() =>
                {
                    // Storing the value first lets UpdateGraphView_PPG_ECG call here only on a
                    // change. Because the start value is 2, the first 0 or 1 that arrives always
                    // counts as a change.
                    Prev_HR_Info = info;
                    if (info == 0)
                    {

                        pb_info.Image = global::PPG_ECG.Properties.Resources.ecgUnselected;
                        if (cb_ecgtype.SelectedIndex == 0)
                        {
                            lbl_electrode_info.Visible = true;
                        }
                    }
                    else if (info == 1)
                    {
                        pb_info.Image = global::PPG_ECG.Properties.Resources.ecgSelected;
                        if (cb_ecgtype.SelectedIndex == 0)
                        {
                            lbl_electrode_info.Visible = false;
                        }
                    }
                    // Forces the picture box to repaint now, so the new lead icon shows before the
                    // next batch of readings arrives.
                    pb_info.Refresh();
                }));
            }
            catch (Exception Ex)
            {
                Console.WriteLine("**** Exception occurred in SetZeroCount_ECG_Info ****" + Ex.Message);
            }
        }

        /// <summary>
        /// Converts a fixed-point value with 4 fractional bits. For example, 1152 / 16 = 72.0 bpm
        /// and 1160 / 16 = 72.5 bpm.
        /// </summary>
        private static float FIXED16Q4_TO_FLOAT(int x)
        {
            // The cast to float before dividing keeps the fraction, and a negative input stays
            // negative: -16 gives -1.0.
            float f = (float)x / (float)16.0;
            return f;
        }
        /// <summary>
        /// The signature must match UpdateGraphView_PPG_ECG exactly, because BeginInvoke calls that
        /// method again through this delegate with the same eleven arguments.
        /// </summary>
        private delegate void UpdateGraphViewX1X2Y1Y2_Callback(double data_A, double data_B, int data_x, int data_y, int data_z, int data_PPG_HR, int data, int data_sport, uint data_ECG_HR, uint data_ECG_HR_SPORT, uint ECG_Info);

        /// <summary>
        /// The single gate for both SaveRawData and SaveRawData_ECG. Opening either file raises it.
        /// Clearing either save box sets it to the other box's state, so it falls only when both
        /// are off.
        /// </summary>
        private bool collectRawData = false;
        /// <summary>
        /// The PPG file writer. It is opened in append mode after the register dump and disposed
        /// when the PPG save box is cleared.
        /// </summary>
        private System.IO.StreamWriter SaveRawDataBuffer = null;
        private System.IO.StreamWriter SaveRawDataBuffer_ECG = null;
        /// <summary>
        /// Holds the last file chosen in either save dialog, so opening the ECG file after the PPG
        /// file overwrites the PPG path here.
        /// </summary>
        private String currentRawfilePath = null;
        /// <summary>
        /// True while the PPG file still needs its column header. The save box sets it on each new
        /// file, and the first written row clears it.
        /// </summary>
        private bool savedata_initial = true;
        private bool savedata_initial_ecg = true;
        /// <summary>
        /// Shared driver singleton. Its play and open flags are read and written here and by other
        /// views.
        /// </summary>
        readonly DriverClass m_driverclass = DriverClass.Instance;
        readonly M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        readonly M2M2CommandSerializer GenerateM2M2Commands = M2M2CommandSerializer.Instance;
        public bool is_highlevelopen = false;
        readonly ViewsMEFHandler m_views = ViewsMEFHandler.Instance;
        readonly ConfigSettingManager m_configmanager = ConfigSettingManager.Instance;
        /// <summary>
        /// Filled from the debug array of each packet. Only its HR field is used again, as the PPG
        /// heart rate.
        /// </summary>
        PPG_DebugStream m_ppg_stream = new PPG_DebugStream();
        readonly DevCfgClass m_cfgsupport = DevCfgClass.Instance;
        private ClosingView m_closingDelegate = null;
        /// <summary>
        /// The default of 300 lies inside the sample count control's 5 to 1000 range.
        /// </summary>
        int RollingBufferSize = 300;
        /// <summary>
        /// The ECG rate in Hz that OnClickStart writes to ECG register 0x0 and stores in the config
        /// manager. The rate combo box sets it.
        /// </summary>
        public UInt16 SAMP_FREQUENCY = 100;
        /// <summary>
        /// Counts readings since the last redraw. At m_FrameUpdateRate (100) it resets and redraws
        /// all five panes, so the display refreshes once per 100 readings, not once per reading.
        /// </summary>
        int m_X1X2Y1Y2RefreshCnt = 0;
        /// <summary>
        /// Row number written in the PPG file. It starts at 1 for the first row and returns to 0
        /// when the PPG save box is cleared.
        /// </summary>
        int SAVE_SAMPLECOUNT = 0;
        int SAVE_SAMPLECOUNT_ECG = 0;
        public UInt16 FS = 0;
        public uint ECG_TYPE = 0;
        public uint ECG_DETECT = 0;
        public uint ECG_FILTER = 0;
        public uint ECG_FS = 0;
        /// <summary>
        /// 2 is neither lead state, so the first lead flag received always differs from it.
        /// </summary>
        uint Prev_HR_Info = 2;
        /// <summary>
        /// The lead flag last written to the ECG file. It is a double, so it prints as 0 or 1
        /// without a fraction.
        /// </summary>
        double ecg_info = 0;
        float line_width = 1.5f;
        /// <summary>
        /// Written by both UpdateGraphView_PPG_ECG and SaveRawData from the same HR value, so it
        /// holds the last non-zero PPG HR in bpm.
        /// </summary>
        float ppg_hr = 0;
        /// <summary>
        /// Raised on every change of the rate combo box. It is public so that other code can see
        /// the rate changed.
        /// </summary>
        public bool is_fft_sample_changed = false;
        /// <summary>
        /// True only between a start and the next stop. OnClickStop uses it to decide whether the
        /// curves need clearing.
        /// </summary>
        bool is_play_started = false;
        uint regReadValue = 0;

        bool WriteStatus = false;
        bool ReadStatus = false;
        byte RegAddr = 0;

        /// <summary>
        /// X positions for each graph. Each counter advances only when its own field carries data,
        /// so the graphs fall out of step with each other. OnClickStop sets all five back to 0.
        /// </summary>
        private int time_ADPD;
        private int time_HR;
        private int time_ADXL;
        private int time_ECG;
        private int time_ECG_HR;
        /// <summary>
        /// Shared by the graph update and the ECG save. SaveRawData_ECG resets both HR fields to 0
        /// at the start of each new file.
        /// </summary>
        private double hr_sport;
        private double hr_monitor;
        public ushort First_Byte_ADC;
        /// <summary>
        /// Read by PPG_FormClosing to decide whether the close is cancelled. Only DestroyView sets
        /// it.
        /// </summary>
        private bool m_finalDestroy;
        public byte First_Byte;
        public byte Second_Byte;
        public byte Second_Byte_ADC;

        /// <summary>
        /// Returned by GetName and passed to the closing delegate. The same text is also set as the
        /// form title in InitializeComponent.
        /// </summary>
        public readonly String m_viewName = "PPG ECG View";
        /// <summary>
        /// A single shared instance is exported, which is why closing only hides the form.
        /// </summary>
        static readonly PPG_ECG m_instance = new PPG_ECG();
        /// <summary>
        /// The same object the static initializer built, so every caller shares one form with one
        /// set of curves, flags and file writers.
        /// </summary>
        public static PPG_ECG Instance { get { return m_instance; } }

        private Point location;
        /// <summary>
        /// The delegate and handler start null, so OnClosing does nothing until ClosingDelegate is
        /// set.
        /// </summary>
        public PPG_ECG()
        {
            try
            {
                ClosingDelegate = null;
                ViewHandler = null;
                InitializeComponent();
                // Saves the starting position after layout, so each CreateView can move the form
                // back to it.
                this.location = this.Location;
            }
            catch (Exception Ex)
            {
                Console.WriteLine(Ex.Message);
            }
        }
        /// <summary>
        /// One constant with four uses: the redraw interval in readings, the capacity of the HR
        /// curves, the 100 Hz entry in the rate handler, and a 100 ms pause in CreateView. Changing
        /// it changes all four.
        /// </summary>
        const int m_FrameUpdateRate = 100;

        public string GetName => m_viewName;
        public ViewsMEFHandler ViewHandler { get; set; }

        /// <summary>
        /// Assigned in ZedGraph_Initialize. ZedGraph_Setting adds curves to them, so Initialize
        /// must run first.
        /// </summary>
        private GraphPane DataXYPane_ADPD;
        private GraphPane DataXYPane_ADXL;
        private GraphPane DataXYPane_ECG;
        private GraphPane DataXYPane_ECG_HR;
        private GraphPane DataXYPane_PPG_HR;


        /// <summary>
        /// Null until ZedGraph_Setting first runs. UpdateGraphView_PPG_ECG checks only Line_A and
        /// assumes the other nine were created with it.
        /// </summary>
        private LineItem
            Line_A,
            Line_B,
            Line_Xdata,
            Line_Ydata,
            Line_Zdata,
            PPG_HRLine,
            x1Line,
            x2Line,
            ECG_HRLine,
            ECG_HRLine_SPORT;

        /// <summary>
        /// Lays out a three-column grid with the save boxes, the sample count, the device settings,
        /// the five graphs and the lead-status panel. The ECG type, rate and HRM combo boxes start
        /// disabled until CreateView enables them, the sample count accepts 5 to 1000, and the lead
        /// icon starts in the off image.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cmb_hrm_InputRate = new MetroFramework.Controls.MetroComboBox();
            this.cb_ecgtype = new MetroFramework.Controls.MetroComboBox();
            this.cb_fs_selection = new MetroFramework.Controls.MetroComboBox();
            this.cb_ECG_ADC_Selection = new MetroFramework.Controls.MetroComboBox();
            this.lbl_hrm_InputRate = new MetroFramework.Controls.MetroLabel();
            this.lbl_ecgtype = new MetroFramework.Controls.MetroLabel();
            this.label2 = new MetroFramework.Controls.MetroLabel();
            this.label1 = new MetroFramework.Controls.MetroLabel();
            this.gb_changefocus = new System.Windows.Forms.GroupBox();
            this.label3 = new MetroFramework.Controls.MetroLabel();
            this.num_samplecount = new System.Windows.Forms.NumericUpDown();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.cb_log_agc = new System.Windows.Forms.CheckBox();
            this.cb_ppgLogging = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.zedGraph_ECG = new ZedGraph.ZedGraphControl();
            this.zedGraph_ADXL = new ZedGraph.ZedGraphControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.zedGraph_ECG_HR = new ZedGraph.ZedGraphControl();
            this.zedGraph_PPG_HR = new ZedGraph.ZedGraphControl();
            this.panel6 = new System.Windows.Forms.Panel();
            this.lbl_electrode_info = new System.Windows.Forms.Label();
            this.gb_lead = new System.Windows.Forms.GroupBox();
            this.lbl_hr = new System.Windows.Forms.Label();
            this.pb_info = new System.Windows.Forms.PictureBox();
            this.gb_save_data = new System.Windows.Forms.GroupBox();
            this.cbSaveRawData_ECG = new MetroFramework.Controls.MetroCheckBox();
            this.cbSaveRawData_PPG = new MetroFramework.Controls.MetroCheckBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.zedGraph_ADPD = new ZedGraph.ZedGraphControl();
            this.tableLayoutPanel5.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.gb_changefocus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_samplecount)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel6.SuspendLayout();
            this.gb_lead.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_info)).BeginInit();
            this.gb_save_data.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.tableLayoutPanel5.ColumnCount = 3;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 39.81083F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35.14235F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25.08897F));
            this.tableLayoutPanel5.Controls.Add(this.groupBox1, 2, 1);
            this.tableLayoutPanel5.Controls.Add(this.gb_changefocus, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.groupBox3, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.zedGraph_ECG, 0, 2);
            this.tableLayoutPanel5.Controls.Add(this.zedGraph_ADXL, 1, 1);
            this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel9, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel1, 1, 2);
            this.tableLayoutPanel5.Controls.Add(this.panel6, 2, 2);
            this.tableLayoutPanel5.Controls.Add(this.gb_save_data, 2, 0);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(20, 112);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 3;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.13074F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 46.46643F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 42.05934F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(1124, 462);
            this.tableLayoutPanel5.TabIndex = 16;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(844, 54);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(277, 209);
            this.groupBox1.TabIndex = 79;
            this.groupBox1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cmb_hrm_InputRate);
            this.panel1.Controls.Add(this.cb_ecgtype);
            this.panel1.Controls.Add(this.cb_fs_selection);
            this.panel1.Controls.Add(this.cb_ECG_ADC_Selection);
            this.panel1.Controls.Add(this.lbl_hrm_InputRate);
            this.panel1.Controls.Add(this.lbl_ecgtype);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 16);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(271, 190);
            this.panel1.TabIndex = 55;
            // 
            // cmb_hrm_InputRate
            // 
            this.cmb_hrm_InputRate.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cmb_hrm_InputRate.Enabled = false;
            this.cmb_hrm_InputRate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_hrm_InputRate.FormattingEnabled = true;
            this.cmb_hrm_InputRate.ItemHeight = 23;
            this.cmb_hrm_InputRate.Items.AddRange(new object[] {
            "25Hz",
            "50Hz"});
            this.cmb_hrm_InputRate.Location = new System.Drawing.Point(142, 120);
            this.cmb_hrm_InputRate.Name = "cmb_hrm_InputRate";
            this.cmb_hrm_InputRate.Size = new System.Drawing.Size(127, 29);
            this.cmb_hrm_InputRate.TabIndex = 78;
            this.cmb_hrm_InputRate.UseSelectable = true;
            // 
            // cb_ecgtype
            // 
            this.cb_ecgtype.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cb_ecgtype.Enabled = false;
            this.cb_ecgtype.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cb_ecgtype.FormattingEnabled = true;
            this.cb_ecgtype.ItemHeight = 23;
            this.cb_ecgtype.Items.AddRange(new object[] {
            "SPORT",
            "MONITOR"});
            this.cb_ecgtype.Location = new System.Drawing.Point(142, 80);
            this.cb_ecgtype.Name = "cb_ecgtype";
            this.cb_ecgtype.Size = new System.Drawing.Size(127, 29);
            this.cb_ecgtype.TabIndex = 77;
            this.cb_ecgtype.UseSelectable = true;
            this.cb_ecgtype.SelectedIndexChanged += new System.EventHandler(this.cb_ecgtype_SelectedIndexChanged);
            // 
            // cb_fs_selection
            // 
            this.cb_fs_selection.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cb_fs_selection.Enabled = false;
            this.cb_fs_selection.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cb_fs_selection.FormattingEnabled = true;
            this.cb_fs_selection.ItemHeight = 23;
            this.cb_fs_selection.Items.AddRange(new object[] {
            "50Hz",
            "100Hz",
            "150Hz",
            "200Hz",
            "250Hz",
            "300Hz",
            "350Hz",
            "400Hz",
            "450Hz",
            "500Hz"});
            this.cb_fs_selection.Location = new System.Drawing.Point(142, 42);
            this.cb_fs_selection.Name = "cb_fs_selection";
            this.cb_fs_selection.Size = new System.Drawing.Size(127, 29);
            this.cb_fs_selection.TabIndex = 76;
            this.cb_fs_selection.UseSelectable = true;
            this.cb_fs_selection.SelectedIndexChanged += new System.EventHandler(this.cb_fs_selection_SelectedIndexChanged);
            // 
            // cb_ECG_ADC_Selection
            // 
            this.cb_ECG_ADC_Selection.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cb_ECG_ADC_Selection.FormattingEnabled = true;
            this.cb_ECG_ADC_Selection.ItemHeight = 23;
            this.cb_ECG_ADC_Selection.Items.AddRange(new object[] {
            "AD7689 ADC",
            "ADuCM3029",
            "ADPD ADC"});
            this.cb_ECG_ADC_Selection.Location = new System.Drawing.Point(139, 6);
            this.cb_ECG_ADC_Selection.Name = "cb_ECG_ADC_Selection";
            this.cb_ECG_ADC_Selection.Size = new System.Drawing.Size(131, 29);
            this.cb_ECG_ADC_Selection.TabIndex = 75;
            this.cb_ECG_ADC_Selection.UseSelectable = true;
            this.cb_ECG_ADC_Selection.SelectedIndexChanged += new System.EventHandler(this.cb_ECG_ADC_Selection_SelectedIndexChanged);
            // 
            // lbl_hrm_InputRate
            // 
            this.lbl_hrm_InputRate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_hrm_InputRate.AutoSize = true;
            this.lbl_hrm_InputRate.Enabled = false;
            this.lbl_hrm_InputRate.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lbl_hrm_InputRate.Location = new System.Drawing.Point(3, 126);
            this.lbl_hrm_InputRate.Name = "lbl_hrm_InputRate";
            this.lbl_hrm_InputRate.Size = new System.Drawing.Size(107, 19);
            this.lbl_hrm_InputRate.TabIndex = 74;
            this.lbl_hrm_InputRate.Text = "HRM InputRate:";
            // 
            // lbl_ecgtype
            // 
            this.lbl_ecgtype.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_ecgtype.AutoSize = true;
            this.lbl_ecgtype.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lbl_ecgtype.Location = new System.Drawing.Point(3, 86);
            this.lbl_ecgtype.Name = "lbl_ecgtype";
            this.lbl_ecgtype.Size = new System.Drawing.Size(69, 19);
            this.lbl_ecgtype.TabIndex = 73;
            this.lbl_ecgtype.Text = "ECG type:";
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.label2.Location = new System.Drawing.Point(1, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(135, 19);
            this.label2.TabIndex = 72;
            this.label2.Text = "Sampling Frequency:";
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.label1.Location = new System.Drawing.Point(2, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(127, 19);
            this.label1.TabIndex = 71;
            this.label1.Text = "ECG ADC selection:";
            // 
            // gb_changefocus
            // 
            this.gb_changefocus.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.gb_changefocus.Controls.Add(this.label3);
            this.gb_changefocus.Controls.Add(this.num_samplecount);
            this.gb_changefocus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_changefocus.Location = new System.Drawing.Point(450, 3);
            this.gb_changefocus.Name = "gb_changefocus";
            this.gb_changefocus.Size = new System.Drawing.Size(388, 45);
            this.gb_changefocus.TabIndex = 54;
            this.gb_changefocus.TabStop = false;
            this.gb_changefocus.Text = "Controls";
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label3.AutoSize = true;
            this.label3.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.label3.Location = new System.Drawing.Point(168, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(108, 19);
            this.label3.TabIndex = 50;
            this.label3.Text = "Samples Count :";
            // 
            // num_samplecount
            // 
            this.num_samplecount.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.num_samplecount.Location = new System.Drawing.Point(286, 16);
            this.num_samplecount.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.num_samplecount.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.num_samplecount.Name = "num_samplecount";
            this.num_samplecount.Size = new System.Drawing.Size(85, 20);
            this.num_samplecount.TabIndex = 49;
            this.num_samplecount.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.num_samplecount.ValueChanged += new System.EventHandler(this.num_samplecount_ValueChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.groupBox3.Controls.Add(this.tableLayoutPanel2);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(3, 3);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(441, 45);
            this.groupBox3.TabIndex = 53;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Controls";
            this.groupBox3.Visible = false;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55.43237F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.85144F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 27.49446F));
            this.tableLayoutPanel2.Controls.Add(this.cb_log_agc, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.cb_ppgLogging, 2, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(435, 26);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // cb_log_agc
            // 
            this.cb_log_agc.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cb_log_agc.AutoSize = true;
            this.cb_log_agc.Location = new System.Drawing.Point(244, 4);
            this.cb_log_agc.Name = "cb_log_agc";
            this.cb_log_agc.Size = new System.Drawing.Size(48, 17);
            this.cb_log_agc.TabIndex = 74;
            this.cb_log_agc.Text = "AGC";
            this.cb_log_agc.UseVisualStyleBackColor = true;
            this.cb_log_agc.Visible = false;
            this.cb_log_agc.CheckedChanged += new System.EventHandler(this.cb_log_agc_CheckedChanged);
            // 
            // cb_ppgLogging
            // 
            this.cb_ppgLogging.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cb_ppgLogging.AutoSize = true;
            this.cb_ppgLogging.Location = new System.Drawing.Point(317, 4);
            this.cb_ppgLogging.Name = "cb_ppgLogging";
            this.cb_ppgLogging.Size = new System.Drawing.Size(97, 17);
            this.cb_ppgLogging.TabIndex = 51;
            this.cb_ppgLogging.Text = "Log PPG+ECG";
            this.cb_ppgLogging.UseVisualStyleBackColor = true;
            this.cb_ppgLogging.Visible = false;
            this.cb_ppgLogging.CheckedChanged += new System.EventHandler(this.cb_ppgLogging_CheckedChanged);
            // 
            // tableLayoutPanel9
            // 
            this.tableLayoutPanel9.ColumnCount = 1;
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel9.Controls.Add(this.zedGraph_ADPD, 0, 0);
            this.tableLayoutPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel9.Location = new System.Drawing.Point(3, 54);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tableLayoutPanel9.RowCount = 1;
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel9.Size = new System.Drawing.Size(441, 209);
            this.tableLayoutPanel9.TabIndex = 18;
            // 
            // zedGraph_ECG
            // 
            this.zedGraph_ECG.CapacitanceValue = new decimal(new int[] {
            470,
            0,
            0,
            0});
            this.zedGraph_ECG.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraph_ECG.IsAutoScaleEnabled = true;
            this.zedGraph_ECG.IsCapacitanceEnabled = true;
            this.zedGraph_ECG.IsCapOptionEnabled = false;
            this.zedGraph_ECG.IsCTRUnitEnabled = false;
            this.zedGraph_ECG.IsLineMedium = true;
            this.zedGraph_ECG.IsLineThick = false;
            this.zedGraph_ECG.IsLineThin = false;
            this.zedGraph_ECG.IsLineWidthEnabled = true;
            this.zedGraph_ECG.IsManualScaleEnabled = false;
            this.zedGraph_ECG.IsMoreOptionEnabled = false;
            this.zedGraph_ECG.IsOffsetEnabled = true;
            this.zedGraph_ECG.IsQoffset = false;
            this.zedGraph_ECG.IsSampleCountEnabled = true;
            this.zedGraph_ECG.IsScaleAuto = false;
            this.zedGraph_ECG.IsScaleManual = false;
            this.zedGraph_ECG.IsScaleSamples = true;
            this.zedGraph_ECG.IsScaleSeconds = false;
            this.zedGraph_ECG.IsStatsOffset = false;
            this.zedGraph_ECG.IsStatsOffsetEnabled = true;
            this.zedGraph_ECG.IsUnitCount = true;
            this.zedGraph_ECG.IsUnitCTR = false;
            this.zedGraph_ECG.IsUnitEnabled = false;
            this.zedGraph_ECG.IsUnitPTR = false;
            this.zedGraph_ECG.IsUnituV = false;
            this.zedGraph_ECG.IsuVUnitEnabled = true;
            this.zedGraph_ECG.IsXAxisEnabled = true;
            this.zedGraph_ECG.IsYAxisEnabled = false;
            this.zedGraph_ECG.Location = new System.Drawing.Point(4, 270);
            this.zedGraph_ECG.Margin = new System.Windows.Forms.Padding(4);
            this.zedGraph_ECG.Name = "zedGraph_ECG";
            this.zedGraph_ECG.SampleCountValue = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.zedGraph_ECG.ScaleMaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.zedGraph_ECG.ScaleMinValue = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.zedGraph_ECG.ScrollGrace = 0D;
            this.zedGraph_ECG.ScrollMaxX = 0D;
            this.zedGraph_ECG.ScrollMaxY = 0D;
            this.zedGraph_ECG.ScrollMaxY2 = 0D;
            this.zedGraph_ECG.ScrollMinX = 0D;
            this.zedGraph_ECG.ScrollMinY = 0D;
            this.zedGraph_ECG.ScrollMinY2 = 0D;
            this.zedGraph_ECG.showOffset = true;
            this.zedGraph_ECG.showUnit = true;
            this.zedGraph_ECG.Size = new System.Drawing.Size(439, 188);
            this.zedGraph_ECG.TabIndex = 17;
            this.zedGraph_ECG.ContextMenuExportToClipboard += new ZedGraph.ZedGraphControl.ContextMenuClipBoardEventHandler(this.zedGraph_ECG_ContextMenuExportToClipboard);
            // 
            // zedGraph_ADXL
            // 
            this.zedGraph_ADXL.CapacitanceValue = new decimal(new int[] {
            470,
            0,
            0,
            0});
            this.zedGraph_ADXL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraph_ADXL.IsAutoScaleEnabled = true;
            this.zedGraph_ADXL.IsCapacitanceEnabled = true;
            this.zedGraph_ADXL.IsCapOptionEnabled = false;
            this.zedGraph_ADXL.IsCTRUnitEnabled = false;
            this.zedGraph_ADXL.IsLineMedium = true;
            this.zedGraph_ADXL.IsLineThick = false;
            this.zedGraph_ADXL.IsLineThin = false;
            this.zedGraph_ADXL.IsLineWidthEnabled = true;
            this.zedGraph_ADXL.IsManualScaleEnabled = false;
            this.zedGraph_ADXL.IsMoreOptionEnabled = false;
            this.zedGraph_ADXL.IsOffsetEnabled = true;
            this.zedGraph_ADXL.IsQoffset = false;
            this.zedGraph_ADXL.IsSampleCountEnabled = true;
            this.zedGraph_ADXL.IsScaleAuto = false;
            this.zedGraph_ADXL.IsScaleManual = false;
            this.zedGraph_ADXL.IsScaleSamples = true;
            this.zedGraph_ADXL.IsScaleSeconds = false;
            this.zedGraph_ADXL.IsStatsOffset = false;
            this.zedGraph_ADXL.IsStatsOffsetEnabled = true;
            this.zedGraph_ADXL.IsUnitCount = true;
            this.zedGraph_ADXL.IsUnitCTR = false;
            this.zedGraph_ADXL.IsUnitEnabled = false;
            this.zedGraph_ADXL.IsUnitPTR = false;
            this.zedGraph_ADXL.IsUnituV = false;
            this.zedGraph_ADXL.IsuVUnitEnabled = true;
            this.zedGraph_ADXL.IsXAxisEnabled = true;
            this.zedGraph_ADXL.IsYAxisEnabled = false;
            this.zedGraph_ADXL.Location = new System.Drawing.Point(451, 55);
            this.zedGraph_ADXL.Margin = new System.Windows.Forms.Padding(4);
            this.zedGraph_ADXL.Name = "zedGraph_ADXL";
            this.zedGraph_ADXL.SampleCountValue = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.zedGraph_ADXL.ScaleMaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.zedGraph_ADXL.ScaleMinValue = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.zedGraph_ADXL.ScrollGrace = 0D;
            this.zedGraph_ADXL.ScrollMaxX = 0D;
            this.zedGraph_ADXL.ScrollMaxY = 0D;
            this.zedGraph_ADXL.ScrollMaxY2 = 0D;
            this.zedGraph_ADXL.ScrollMinX = 0D;
            this.zedGraph_ADXL.ScrollMinY = 0D;
            this.zedGraph_ADXL.ScrollMinY2 = 0D;
            this.zedGraph_ADXL.showOffset = true;
            this.zedGraph_ADXL.showUnit = true;
            this.zedGraph_ADXL.Size = new System.Drawing.Size(386, 207);
            this.zedGraph_ADXL.TabIndex = 15;
            this.zedGraph_ADXL.ContextMenuExportToClipboard += new ZedGraph.ZedGraphControl.ContextMenuClipBoardEventHandler(this.zedGraph_ADXL_ContextMenuExportToClipboard);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.56948F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.43052F));
            this.tableLayoutPanel1.Controls.Add(this.zedGraph_ECG_HR, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.zedGraph_PPG_HR, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(450, 269);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(388, 190);
            this.tableLayoutPanel1.TabIndex = 57;
            // 
            // zedGraph_ECG_HR
            // 
            this.zedGraph_ECG_HR.CapacitanceValue = new decimal(new int[] {
            470,
            0,
            0,
            0});
            this.zedGraph_ECG_HR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraph_ECG_HR.IsAutoScaleEnabled = true;
            this.zedGraph_ECG_HR.IsCapacitanceEnabled = true;
            this.zedGraph_ECG_HR.IsCapOptionEnabled = false;
            this.zedGraph_ECG_HR.IsCTRUnitEnabled = false;
            this.zedGraph_ECG_HR.IsLineMedium = true;
            this.zedGraph_ECG_HR.IsLineThick = false;
            this.zedGraph_ECG_HR.IsLineThin = false;
            this.zedGraph_ECG_HR.IsLineWidthEnabled = true;
            this.zedGraph_ECG_HR.IsManualScaleEnabled = false;
            this.zedGraph_ECG_HR.IsMoreOptionEnabled = false;
            this.zedGraph_ECG_HR.IsOffsetEnabled = true;
            this.zedGraph_ECG_HR.IsQoffset = false;
            this.zedGraph_ECG_HR.IsSampleCountEnabled = true;
            this.zedGraph_ECG_HR.IsScaleAuto = false;
            this.zedGraph_ECG_HR.IsScaleManual = false;
            this.zedGraph_ECG_HR.IsScaleSamples = true;
            this.zedGraph_ECG_HR.IsScaleSeconds = false;
            this.zedGraph_ECG_HR.IsStatsOffset = false;
            this.zedGraph_ECG_HR.IsStatsOffsetEnabled = true;
            this.zedGraph_ECG_HR.IsUnitCount = true;
            this.zedGraph_ECG_HR.IsUnitCTR = false;
            this.zedGraph_ECG_HR.IsUnitEnabled = false;
            this.zedGraph_ECG_HR.IsUnitPTR = false;
            this.zedGraph_ECG_HR.IsUnituV = false;
            this.zedGraph_ECG_HR.IsuVUnitEnabled = true;
            this.zedGraph_ECG_HR.IsXAxisEnabled = true;
            this.zedGraph_ECG_HR.IsYAxisEnabled = false;
            this.zedGraph_ECG_HR.Location = new System.Drawing.Point(4, 4);
            this.zedGraph_ECG_HR.Margin = new System.Windows.Forms.Padding(4);
            this.zedGraph_ECG_HR.Name = "zedGraph_ECG_HR";
            this.zedGraph_ECG_HR.SampleCountValue = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.zedGraph_ECG_HR.ScaleMaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.zedGraph_ECG_HR.ScaleMinValue = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.zedGraph_ECG_HR.ScrollGrace = 0D;
            this.zedGraph_ECG_HR.ScrollMaxX = 0D;
            this.zedGraph_ECG_HR.ScrollMaxY = 0D;
            this.zedGraph_ECG_HR.ScrollMaxY2 = 0D;
            this.zedGraph_ECG_HR.ScrollMinX = 0D;
            this.zedGraph_ECG_HR.ScrollMinY = 0D;
            this.zedGraph_ECG_HR.ScrollMinY2 = 0D;
            this.zedGraph_ECG_HR.showOffset = true;
            this.zedGraph_ECG_HR.showUnit = true;
            this.zedGraph_ECG_HR.Size = new System.Drawing.Size(188, 182);
            this.zedGraph_ECG_HR.TabIndex = 7;
            this.zedGraph_ECG_HR.ContextMenuExportToClipboard += new ZedGraph.ZedGraphControl.ContextMenuClipBoardEventHandler(this.zedGraph_ECG_HR_ContextMenuExportToClipboard);
            // 
            // zedGraph_PPG_HR
            // 
            this.zedGraph_PPG_HR.CapacitanceValue = new decimal(new int[] {
            470,
            0,
            0,
            0});
            this.zedGraph_PPG_HR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraph_PPG_HR.IsAutoScaleEnabled = true;
            this.zedGraph_PPG_HR.IsCapacitanceEnabled = true;
            this.zedGraph_PPG_HR.IsCapOptionEnabled = false;
            this.zedGraph_PPG_HR.IsCTRUnitEnabled = false;
            this.zedGraph_PPG_HR.IsLineMedium = true;
            this.zedGraph_PPG_HR.IsLineThick = false;
            this.zedGraph_PPG_HR.IsLineThin = false;
            this.zedGraph_PPG_HR.IsLineWidthEnabled = true;
            this.zedGraph_PPG_HR.IsManualScaleEnabled = false;
            this.zedGraph_PPG_HR.IsMoreOptionEnabled = false;
            this.zedGraph_PPG_HR.IsOffsetEnabled = true;
            this.zedGraph_PPG_HR.IsQoffset = false;
            this.zedGraph_PPG_HR.IsSampleCountEnabled = true;
            this.zedGraph_PPG_HR.IsScaleAuto = false;
            this.zedGraph_PPG_HR.IsScaleManual = false;
            this.zedGraph_PPG_HR.IsScaleSamples = true;
            this.zedGraph_PPG_HR.IsScaleSeconds = false;
            this.zedGraph_PPG_HR.IsStatsOffset = false;
            this.zedGraph_PPG_HR.IsStatsOffsetEnabled = true;
            this.zedGraph_PPG_HR.IsUnitCount = true;
            this.zedGraph_PPG_HR.IsUnitCTR = false;
            this.zedGraph_PPG_HR.IsUnitEnabled = false;
            this.zedGraph_PPG_HR.IsUnitPTR = false;
            this.zedGraph_PPG_HR.IsUnituV = false;
            this.zedGraph_PPG_HR.IsuVUnitEnabled = true;
            this.zedGraph_PPG_HR.IsXAxisEnabled = true;
            this.zedGraph_PPG_HR.IsYAxisEnabled = false;
            this.zedGraph_PPG_HR.Location = new System.Drawing.Point(200, 4);
            this.zedGraph_PPG_HR.Margin = new System.Windows.Forms.Padding(4);
            this.zedGraph_PPG_HR.Name = "zedGraph_PPG_HR";
            this.zedGraph_PPG_HR.SampleCountValue = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.zedGraph_PPG_HR.ScaleMaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.zedGraph_PPG_HR.ScaleMinValue = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.zedGraph_PPG_HR.ScrollGrace = 0D;
            this.zedGraph_PPG_HR.ScrollMaxX = 0D;
            this.zedGraph_PPG_HR.ScrollMaxY = 0D;
            this.zedGraph_PPG_HR.ScrollMaxY2 = 0D;
            this.zedGraph_PPG_HR.ScrollMinX = 0D;
            this.zedGraph_PPG_HR.ScrollMinY = 0D;
            this.zedGraph_PPG_HR.ScrollMinY2 = 0D;
            this.zedGraph_PPG_HR.showOffset = true;
            this.zedGraph_PPG_HR.showUnit = true;
            this.zedGraph_PPG_HR.Size = new System.Drawing.Size(184, 182);
            this.zedGraph_PPG_HR.TabIndex = 6;
            this.zedGraph_PPG_HR.ContextMenuExportToClipboard += new ZedGraph.ZedGraphControl.ContextMenuClipBoardEventHandler(this.zedGraph_PPG_HR_ContextMenuExportToClipboard);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.lbl_electrode_info);
            this.panel6.Controls.Add(this.gb_lead);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(844, 269);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(277, 190);
            this.panel6.TabIndex = 58;
            // 
            // lbl_electrode_info
            // 
            this.lbl_electrode_info.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_electrode_info.AutoSize = true;
            this.lbl_electrode_info.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_electrode_info.Location = new System.Drawing.Point(40, 117);
            this.lbl_electrode_info.Name = "lbl_electrode_info";
            this.lbl_electrode_info.Size = new System.Drawing.Size(203, 16);
            this.lbl_electrode_info.TabIndex = 12;
            this.lbl_electrode_info.Text = "Touch electrode to get ECG data";
            // 
            // gb_lead
            // 
            this.gb_lead.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.gb_lead.Controls.Add(this.lbl_hr);
            this.gb_lead.Controls.Add(this.pb_info);
            this.gb_lead.Location = new System.Drawing.Point(88, 9);
            this.gb_lead.Name = "gb_lead";
            this.gb_lead.Size = new System.Drawing.Size(95, 104);
            this.gb_lead.TabIndex = 11;
            this.gb_lead.TabStop = false;
            this.gb_lead.Text = "Lead Status";
            // 
            // lbl_hr
            // 
            this.lbl_hr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.lbl_hr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_hr.Location = new System.Drawing.Point(3, 76);
            this.lbl_hr.Name = "lbl_hr";
            this.lbl_hr.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lbl_hr.Size = new System.Drawing.Size(30, 24);
            this.lbl_hr.TabIndex = 66;
            this.lbl_hr.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_hr.Visible = false;
            // 
            // pb_info
            // 
            this.pb_info.Image = global::PPG_ECG.Properties.Resources.ecgUnselected;
            this.pb_info.Location = new System.Drawing.Point(27, 37);
            this.pb_info.Name = "pb_info";
            this.pb_info.Size = new System.Drawing.Size(42, 39);
            this.pb_info.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_info.TabIndex = 3;
            this.pb_info.TabStop = false;
            // 
            // gb_save_data
            // 
            this.gb_save_data.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gb_save_data.Controls.Add(this.cbSaveRawData_ECG);
            this.gb_save_data.Controls.Add(this.cbSaveRawData_PPG);
            this.gb_save_data.Location = new System.Drawing.Point(844, 3);
            this.gb_save_data.Name = "gb_save_data";
            this.gb_save_data.Size = new System.Drawing.Size(277, 45);
            this.gb_save_data.TabIndex = 80;
            this.gb_save_data.TabStop = false;
            this.gb_save_data.Text = "Save Raw Data";
            // 
            // cbSaveRawData_ECG
            // 
            this.cbSaveRawData_ECG.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbSaveRawData_ECG.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cbSaveRawData_ECG.Location = new System.Drawing.Point(129, 17);
            this.cbSaveRawData_ECG.Name = "cbSaveRawData_ECG";
            this.cbSaveRawData_ECG.Size = new System.Drawing.Size(59, 22);
            this.cbSaveRawData_ECG.TabIndex = 24;
            this.cbSaveRawData_ECG.Text = "ECG";
            this.cbSaveRawData_ECG.UseCustomBackColor = true;
            this.cbSaveRawData_ECG.UseCustomForeColor = true;
            this.cbSaveRawData_ECG.UseSelectable = true;
            this.cbSaveRawData_ECG.CheckedChanged += new System.EventHandler(this.cbSaveRawData_ECG_CheckedChanged);
            // 
            // cbSaveRawData_PPG
            // 
            this.cbSaveRawData_PPG.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbSaveRawData_PPG.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cbSaveRawData_PPG.Location = new System.Drawing.Point(52, 17);
            this.cbSaveRawData_PPG.Name = "cbSaveRawData_PPG";
            this.cbSaveRawData_PPG.Size = new System.Drawing.Size(59, 22);
            this.cbSaveRawData_PPG.TabIndex = 23;
            this.cbSaveRawData_PPG.Text = "PPG";
            this.cbSaveRawData_PPG.UseCustomBackColor = true;
            this.cbSaveRawData_PPG.UseCustomForeColor = true;
            this.cbSaveRawData_PPG.UseSelectable = true;
            this.cbSaveRawData_PPG.CheckedChanged += new System.EventHandler(this.cbSaveRawData_CheckedChanged);
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(200, 100);
            this.panel4.TabIndex = 0;
            // 
            // zedGraph_ADPD
            // 
            this.zedGraph_ADPD.CapacitanceValue = new decimal(new int[] {
            470,
            0,
            0,
            0});
            this.zedGraph_ADPD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraph_ADPD.IsAutoScaleEnabled = true;
            this.zedGraph_ADPD.IsCapacitanceEnabled = true;
            this.zedGraph_ADPD.IsCapOptionEnabled = false;
            this.zedGraph_ADPD.IsCTRUnitEnabled = false;
            this.zedGraph_ADPD.IsLineMedium = true;
            this.zedGraph_ADPD.IsLineThick = false;
            this.zedGraph_ADPD.IsLineThin = false;
            this.zedGraph_ADPD.IsLineWidthEnabled = true;
            this.zedGraph_ADPD.IsManualScaleEnabled = false;
            this.zedGraph_ADPD.IsMoreOptionEnabled = false;
            this.zedGraph_ADPD.IsOffsetEnabled = true;
            this.zedGraph_ADPD.IsQoffset = false;
            this.zedGraph_ADPD.IsSampleCountEnabled = true;
            this.zedGraph_ADPD.IsScaleAuto = false;
            this.zedGraph_ADPD.IsScaleManual = false;
            this.zedGraph_ADPD.IsScaleSamples = true;
            this.zedGraph_ADPD.IsScaleSeconds = false;
            this.zedGraph_ADPD.IsStatsOffset = false;
            this.zedGraph_ADPD.IsStatsOffsetEnabled = true;
            this.zedGraph_ADPD.IsUnitCount = true;
            this.zedGraph_ADPD.IsUnitCTR = false;
            this.zedGraph_ADPD.IsUnitEnabled = false;
            this.zedGraph_ADPD.IsUnitPTR = false;
            this.zedGraph_ADPD.IsUnituV = false;
            this.zedGraph_ADPD.IsuVUnitEnabled = true;
            this.zedGraph_ADPD.IsXAxisEnabled = true;
            this.zedGraph_ADPD.IsYAxisEnabled = false;
            this.zedGraph_ADPD.Location = new System.Drawing.Point(4, 4);
            this.zedGraph_ADPD.Margin = new System.Windows.Forms.Padding(4);
            this.zedGraph_ADPD.Name = "zedGraph_ADPD";
            this.zedGraph_ADPD.SampleCountValue = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.zedGraph_ADPD.ScaleMaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.zedGraph_ADPD.ScaleMinValue = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.zedGraph_ADPD.ScrollGrace = 0D;
            this.zedGraph_ADPD.ScrollMaxX = 0D;
            this.zedGraph_ADPD.ScrollMaxY = 0D;
            this.zedGraph_ADPD.ScrollMaxY2 = 0D;
            this.zedGraph_ADPD.ScrollMinX = 0D;
            this.zedGraph_ADPD.ScrollMinY = 0D;
            this.zedGraph_ADPD.ScrollMinY2 = 0D;
            this.zedGraph_ADPD.showOffset = true;
            this.zedGraph_ADPD.showUnit = true;
            this.zedGraph_ADPD.Size = new System.Drawing.Size(433, 201);
            this.zedGraph_ADPD.TabIndex = 14;
            this.zedGraph_ADPD.ContextMenuExportToClipboard += new ZedGraph.ZedGraphControl.ContextMenuClipBoardEventHandler(this.zedGraph_ADPD_ContextMenuExportToClipboard);
            // 
            // PPG_ECG
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = MetroFramework.Forms.MetroFormBorderStyle.FixedSingle;
            this.ClientSize = new System.Drawing.Size(1164, 638);
            this.Controls.Add(this.tableLayoutPanel5);
            this.MinimumSize = new System.Drawing.Size(1164, 638);
            this.Name = "PPG_ECG";
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.None;
            this.Text = "PPG ECG View";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PPG_FormClosing);
            this.Controls.SetChildIndex(this.btn_test_command, 0);
            this.Controls.SetChildIndex(this.btn_Opr_selection, 0);
            this.Controls.SetChildIndex(this.btn_cal_selection, 0);
            this.Controls.SetChildIndex(this.btn_stat, 0);
            this.Controls.SetChildIndex(this.tableLayoutPanel5, 0);
            this.Controls.SetChildIndex(this.lbl_calibA, 0);
            this.Controls.SetChildIndex(this.lblDummyCalibration, 0);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.gb_changefocus.ResumeLayout(false);
            this.gb_changefocus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_samplecount)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel9.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.gb_lead.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pb_info)).EndInit();
            this.gb_save_data.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// The form is only hidden, not closed, unless DestroyView(true) ran first. The view is a
        /// single shared instance that is shown again by CreateView.
        /// </summary>
        private void PPG_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Clearing the save boxes runs their handlers, which dispose the file writers
                // before the view hides.
                if (cbSaveRawData_PPG.Checked)
                {
                    cbSaveRawData_PPG.Checked = false;
                }
                if (cbSaveRawData_ECG.Checked)
                {
                    cbSaveRawData_ECG.Checked = false;
                }
                if (!m_finalDestroy)
                    e.Cancel = true;
                // The open flag is cleared even when the close is cancelled, so the driver records
                // the view as closed while the form is only hidden.
                m_driverclass.is_ppg_ecgopen = false;
                // Setting Checked to false raises CheckedChanged only when the box was checked. In
                // that case cb_ppgLogging_CheckedChanged unsubscribes the three streams, unless
                // the stop flag is set.
                cb_ppgLogging.Checked = false;
            }
            catch (Exception Ex)
            {
                Console.WriteLine(Ex.Message);
            }
        }

        /// <summary>
        /// Maps the chosen converter to the value written to ECG register 0x01 when play starts: 1
        /// for the AD7689 or AD5940 items, 2 for the ADPD item. Any other text leaves
        /// First_Byte_ADC unchanged.
        /// </summary>
        private void cb_ECG_ADC_Selection_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // When nothing is selected, SelectedItem is null and ToString throws. The catch
                // below only logs it, and First_Byte_ADC keeps its previous value.
                if (cb_ECG_ADC_Selection.SelectedItem.ToString() == "AD7689 ADC" || cb_ECG_ADC_Selection.SelectedItem.ToString() == "AD5940 ADC")
                {
                    First_Byte_ADC = 1;
                }
                if (cb_ECG_ADC_Selection.SelectedItem.ToString() == "ADPD ADC")
                {
                    First_Byte_ADC = 2;
                }
                if (cb_ECG_ADC_Selection.SelectedItem.ToString() == "3029")
                {
                    First_Byte_ADC = 1;
                }
            }
            catch (Exception Ex)
            {
                Console.WriteLine("**** Exception occurred in cb_ECG_ADC_Selection_SelectedIndexChanged ****" + Ex.Message);
            }
        }

        /// <summary>
        /// FS_Subscribe and FS_UnSubscribe act on the ApplicationType set just before each call.
        /// The type is therefore reassigned before every subscribe, and the order of each pair
        /// matters.
        /// </summary>
        private void cb_ppgLogging_CheckedChanged(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The order of subscriptions is ECG, then motion, then PPG. Each log flag is
                // raised before the subscribe for its stream.
                if (cb_ppgLogging.Checked)
                {
                    GenerateM2M2Commands.ApplicationType = (APPLICATION_TYPE)Enum.Parse(typeof(APPLICATION_TYPE), ((int)APPLICATION_TYPE.AD5940_APPLICATION).ToString());
                    uarttransferclass.is_LogECGEnable = true;
                    uarttransferclass.FS_Subscribe();

                    GenerateM2M2Commands.ApplicationType = (APPLICATION_TYPE)Enum.Parse(typeof(APPLICATION_TYPE), ((int)APPLICATION_TYPE.SENSORADXL_APPLICATION).ToString());
                    uarttransferclass.FS_Subscribe();

                    uarttransferclass.is_LogPPGEnable = true;
                    GenerateM2M2Commands.ApplicationType = (APPLICATION_TYPE)Enum.Parse(typeof(APPLICATION_TYPE), ((int)APPLICATION_TYPE.PPG_APPLICATION).ToString());
                    uarttransferclass.FS_Subscribe();
                }
                else
                {
                    // When logging was stopped elsewhere (the stop flag is set), the streams are
                    // not unsubscribed again. The flag is then cleared so the next uncheck
                    // unsubscribes normally.
                    if (!uarttransferclass.is_LogPPGEnable_Stop)
                    {
                        GenerateM2M2Commands.ApplicationType = (APPLICATION_TYPE)Enum.Parse(typeof(APPLICATION_TYPE), ((int)APPLICATION_TYPE.AD5940_APPLICATION).ToString());
                        uarttransferclass.is_LogECGEnable = false;
                        uarttransferclass.FS_UnSubscribe();

                        GenerateM2M2Commands.ApplicationType = (APPLICATION_TYPE)Enum.Parse(typeof(APPLICATION_TYPE), ((int)APPLICATION_TYPE.SENSORADXL_APPLICATION).ToString());
                        uarttransferclass.FS_UnSubscribe();

                        GenerateM2M2Commands.ApplicationType = (APPLICATION_TYPE)Enum.Parse(typeof(APPLICATION_TYPE), ((int)APPLICATION_TYPE.PPG_APPLICATION).ToString());
                        uarttransferclass.is_LogPPGEnable = false;
                        uarttransferclass.FS_UnSubscribe();
                    }
                    // Cleared on every uncheck, so a stop coming from elsewhere skips the
                    // unsubscribe only once.
                    uarttransferclass.is_LogPPGEnable_Stop = false;
                }
                // Update(true) refreshes the error marker: a checked box with no open log file
                // gets an error mark, and an unchecked box clears it.
                Update(true);
            }
            catch (Exception Ex)
            {
                Console.WriteLine("Exception " + Ex);
            }
            // Placed after the catch, so the cursor returns to normal even when a subscribe
            // throws.
            Cursor.Current = Cursors.Default;
        }

        private void num_samplecount_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Only stores the value. The existing curves keep their old capacity until
                // ZedGraph_Setting builds new ones at the next start.
                RollingBufferSize = (int)(num_samplecount.Value);
            }
            catch (Exception Ex)
            {
                Console.WriteLine(Ex.Message);
            }
        }

        /// <summary>
        /// Toggles AGC logging. It also writes one register value when turning on and a different
        /// one when turning off, through SetRegisterValue.
        /// </summary>
        private void cb_log_agc_CheckedChanged(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The type is set before both branches, so the subscribe and the unsubscribe both
                // act on the PPG configuration application.
                GenerateM2M2Commands.ApplicationType = (APPLICATION_TYPE)Enum.Parse(typeof(APPLICATION_TYPE), ((int)APPLICATION_TYPE.PPG_CFG_APPLICATION).ToString());
                if (cb_log_agc.Checked)
                {
                    uarttransferclass.FS_Subscribe();
                    uarttransferclass.LogNAND.IsAGC = true;
                    RegAddress = (byte)REG_CONFIG_ADDR_ENUM_t.ADPD_CHIP_ID_REG_ADDR;
                    // regReadValue serves here as the value to write, not as a value read back.
                    // The two branches write different fixed values to the same address.
                    regReadValue = 631;
                    SetRegisterValue(RegAddress, regReadValue);
                }
                else
                {
                    // As with PPG logging, the unsubscribe is skipped when the stop flag says
                    // logging already ended. The register is still written and the flag is
                    // cleared.
                    if (!uarttransferclass.is_LogAGCEnable_Stop)
                    {
                        uarttransferclass.LogLocal.IsADXL = false;
                        uarttransferclass.FS_UnSubscribe();
                    }
                    RegAddress = (byte)REG_CONFIG_ADDR_ENUM_t.ADPD_CHIP_ID_REG_ADDR;
                    regReadValue = 759;
                    SetRegisterValue(RegAddress, regReadValue);

                    // Cleared on every uncheck, so the next uncheck that does not follow an
                    // outside stop unsubscribes again.
                    uarttransferclass.is_LogAGCEnable_Stop = false;
                }
                Update(true);
            }
            catch (Exception Ex)
            {
                Console.WriteLine("Exception in AGC Logging : " + Ex);
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Index to rate: (index + 1) x 50 Hz, from 50 Hz at index 0 up to 500 Hz at index 9. Index
        /// 1 uses m_FrameUpdateRate, which is 100. SelectedIndex -1 leaves SAMP_FREQUENCY
        /// unchanged.
        /// </summary>
        private void cb_fs_selection_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cb_fs_selection.SelectedIndex == 0)
                {
                    SAMP_FREQUENCY = 50;
                }
                if (cb_fs_selection.SelectedIndex == 1)
                {
                    // m_FrameUpdateRate is 100, so index 1 gives 100 Hz. Changing that constant
                    // would also change this rate.
                    SAMP_FREQUENCY = m_FrameUpdateRate;
                }
                if (cb_fs_selection.SelectedIndex == 2)
                {
                    SAMP_FREQUENCY = 150;
                }
                if (cb_fs_selection.SelectedIndex == 3)
                {
                    SAMP_FREQUENCY = 200;
                }
                if (cb_fs_selection.SelectedIndex == 4)
                {
                    SAMP_FREQUENCY = 250;
                }
                if (cb_fs_selection.SelectedIndex == 5)
                {
                    SAMP_FREQUENCY = 300;
                }
                if (cb_fs_selection.SelectedIndex == 6)
                {
                    SAMP_FREQUENCY = 350;
                }
                if (cb_fs_selection.SelectedIndex == 7)
                {
                    SAMP_FREQUENCY = 400;
                }
                if (cb_fs_selection.SelectedIndex == 8)
                {
                    SAMP_FREQUENCY = 450;
                }
                if (cb_fs_selection.SelectedIndex == 9)
                {
                    SAMP_FREQUENCY = 500;
                }
                // This flag is raised on every change, including changes made by code through
                // SelectedIndex.
                is_fft_sample_changed = true;
            }
            catch (Exception Ex)
            {
                Console.WriteLine(Ex.Message);
            }
        }

        /// <summary>
        /// While the EDA stream is subscribed, the ECG type is held at MONITOR. Setting
        /// SelectedIndex here runs this handler once more. That second run sets the same index, so
        /// it stops.
        /// </summary>
        private void cb_ecgtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                //if eda is subscribed, change ecg type combobox selection to MONITOR
                if (uarttransferclass.fsSubscriberList.Contains("SENSOREDA_APPLICATION"))
                {
                    // Setting SelectedIndex also moves the visible choice to MONITOR, and
                    // OnClickStart later writes 2 to ECG register 0x2 for it.
                    cb_ecgtype.SelectedIndex = 1;
                }
            }
            catch (Exception Ex)
            {
                Console.WriteLine(Ex.Message);
            }
        }

        /// <summary>
        /// Returns 0 when the read throws, so callers cannot tell a failed read from a register
        /// value of 0.
        /// </summary>
        public uint GetRegisterValue(byte RegAddress)
        {
            uint REGDATA = 0;
            try
            {
                // The driver fills REGDATA through the ref argument. If it throws first, REGDATA
                // keeps its starting 0.
                uarttransferclass.Read_lcfgRegister(RegAddress, ref REGDATA);
            }
            catch (Exception Ex)
            {
                Console.WriteLine(Ex.Message);
            }
            return REGDATA;
        }

        /// <summary>
        /// Always returns true. A failed write is only logged to the console.
        /// </summary>
        public bool SetRegisterValue(byte RegAddress, uint value)
        {
            try
            {
                // The parameter RegAddress hides the field of the same name, so this write uses
                // the caller's address.
                uarttransferclass.Lcfg_WriteRegiser(RegAddress, value);
            }
            catch (Exception Ex)
            {
                Console.WriteLine(Ex.Message);
            }
            return true;
        }

        /// <summary>
        /// Only the register values 25 and 50 change the selection. Any other value leaves the
        /// combo box as it was.
        /// </summary>
        public void Read_PPG()
        {
            try
            {
                RegAddress = (byte)REG_CONFIG_ADDR_ENUM_t.BOS_STAT_HRMINFREQ_REG_ADDR;
                regReadValue = GetRegisterValue(RegAddress);
                // Parsing the enum's own integer text gives back the same integer, so
                // SelectedIndex equals the enum value. The list items must stay in the same order
                // as those values.
                if (regReadValue == 25)
                {
                    cmb_hrm_InputRate.SelectedIndex = (int)Enum.Parse(typeof(M2M2_SENSOR_ADPD_HRM_INPUT_RATE_ENUM_t), ((int)M2M2_SENSOR_ADPD_HRM_INPUT_RATE_ENUM_t.M2M2_SENSOR_ADPD_HRM_INPUT_RATE_25HZ).ToString());
                }
                if (regReadValue == 50)
                {
                    cmb_hrm_InputRate.SelectedIndex = (int)Enum.Parse(typeof(M2M2_SENSOR_ADPD_HRM_INPUT_RATE_ENUM_t), ((int)M2M2_SENSOR_ADPD_HRM_INPUT_RATE_ENUM_t.M2M2_SENSOR_ADPD_HRM_INPUT_RATE_50HZ).ToString());
                }
                // Disabled after the read, so the rate shown matches the device and cannot be
                // edited here.
                cmb_hrm_InputRate.Enabled = false;
            }
            catch (Exception Ex)
            {
                Console.WriteLine("**** Exception occurred in Read_PPG ****" + Ex.Message);
            }
        }

        public void saverawdata_slotnames_ppg(ref string rawdata)
        {
            // Seven names for rows of six fields plus a time. {0,5} right-aligns each name in at
            // least five characters, and longer names are printed in full.
            rawdata = string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}", "SUM_SLOTB", "Acc_X", "Acc_Y", "Acc_Z", " PPG_HR", " SAMPLE COUNT", " TIMESTAMP");
        }

        /// <summary>
        /// ecg_type 0 gives the sport header. Any other value gives the monitor header, matching
        /// the row layout in SaveRawData_ECG.
        /// </summary>
        public void saverawdata_slotnames(ref string rawdata, int ecg_type)
        {
            if (ecg_type == 0)
            {
                // Five names for ECG rows of four fields plus a time. Only the waveform and HR
                // names differ between the two types.
                rawdata = string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}", "ECG_SPORT", " HR_SPORT", " LEAD_ON", " SAMPLE COUNT", " TIMESTAMP");
            }
            else
            {
                rawdata = string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}", "ECG_MONITOR", " HR_MONITOR", " LEAD_ON", " SAMPLE COUNT", " TIMESTAMP");
            }
        }

        /// <summary>
        /// Appends one tab-separated PPG row to the open file. It needs both the PPG save box and
        /// collectRawData, and SaveRawDataBuffer must already be open.
        /// </summary>
        public void SaveRawData(double data_A, int data_X, int data_Y, int data_Z, int PPG_HR)
        {
            if (cbSaveRawData_PPG.Checked)
            {
                if (collectRawData)
                {
                    try
                    {
                        // Reused in turn for the header and then the data row, and reset between
                        // them.
                        String RawData = ("");

                        // The column header is written once per file. savedata_initial is set back
                        // to true each time a new file is opened.
                        if (savedata_initial)
                        {
                            saverawdata_slotnames_ppg(ref RawData);
                            RawData += System.Environment.NewLine;
                            // RawData already ends in NewLine, so WriteLine leaves a blank line
                            // between the header and the first row.
                            SaveRawDataBuffer.WriteLine(RawData);
                            SaveRawDataBuffer.Flush();
                            RawData = "";
                            savedata_initial = false;
                        }

                        // A zero HR means "no new value", so ppg_hr keeps the last converted
                        // reading and repeats it on each row until a new HR arrives.
                        if (PPG_HR != 0)
                        {
                            ppg_hr = FIXED16Q4_TO_FLOAT(PPG_HR);
                            // A value above 300 bpm is only logged to the console. It is still
                            // stored and written to the file.
                            if (ppg_hr > 300)
                            {
                                Console.WriteLine("High HR = " + ppg_hr);
                            }
                        }

                        // The header and the HR update happen before this return, so an HR-only
                        // packet still refreshes ppg_hr without writing a row.
                        if (data_A == -1)
                        {
                            return;
                        }

                        // The sample counter counts written rows only. It restarts at 0 when the
                        // PPG save box is cleared.
                        SAVE_SAMPLECOUNT++;

                        // ppg_hr is printed with two decimals, for example 72.5 becomes "72.50".
                        // The other fields use the current culture's default format.
                        RawData = string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}", data_A.ToString(), data_X.ToString(), data_Y.ToString(),
                            data_Z.ToString(), ppg_hr.ToString("F2"), SAVE_SAMPLECOUNT);
                        // The time is UTC, with an AM/PM marker added to a 24-hour clock, for
                        // example "\t14:05:09 PM".
                        RawData += DateTime.UtcNow.ToString("\tHH:mm:ss tt");

                        try
                        {
                            // A failed write is only logged. The row is lost, but SAVE_SAMPLECOUNT
                            // has already advanced, so the next row's number skips one.
                            SaveRawDataBuffer.WriteLine(RawData);
                            SaveRawDataBuffer.Flush();
                        }
                        catch (Exception Ex)
                        {
                            Console.WriteLine("Raw data file saving exception = " + Ex);
                        }
                    }
                    catch (Exception Ex)
                    {
                        Console.WriteLine("Exception in saverawdata = " + Ex);
                    }
                }
            }

        }

        /// <summary>
        /// Appends one ECG row. Only the column for the selected ECG type is written: sport when
        /// the type box is at index 0, monitor otherwise.
        /// </summary>
        public void SaveRawData_ECG(int SPORT, int MONITOR, uint ECG_HR_SPORT, uint ECG_HR_MONITOR, uint ECG_INFO)
        {
            if (cbSaveRawData_ECG.Checked)
            {
                if (collectRawData)
                {
                    try
                    {

                        String RawData = ("");


                        // Starts at 0 (SPORT). The UI-thread read below replaces it with 0 or 1
                        // before any use.
                        int ecg_type = 0;
                        // Invoke is needed because this runs on the data thread, and the combo box
                        // may only be read on the UI thread. It blocks until the UI thread
                        // answers.
                        this.Invoke((Action)(() =>
                        {
                            if (cb_ecgtype.SelectedIndex == 0)
                            {
                                ecg_type = 0;
                            }
                            else
                            {
                                ecg_type = 1;
                            }
                        }));
                        // The header is chosen from the ECG type at the first row. Changing the
                        // type later does not rewrite it. HR values reset so a new file does not
                        // start with the previous file's heart rate.
                        if (savedata_initial_ecg)
                        {
                            saverawdata_slotnames(ref RawData, ecg_type);
                            RawData += System.Environment.NewLine;
                            // As in SaveRawData, the added NewLine leaves a blank line after the
                            // header.
                            SaveRawDataBuffer_ECG.WriteLine(RawData);
                            SaveRawDataBuffer_ECG.Flush();
                            RawData = "";
                            savedata_initial_ecg = false;
                            hr_sport = 0;
                            hr_monitor = 0;
                        }

                        // A -1 waveform value is written as 0.
                        if (SPORT == -1)
                            SPORT = 0;
                        if (MONITOR == -1)
                            MONITOR = 0;

                        // A zero HR means "no new value", so the last non-zero HR is repeated on
                        // each row.
                        if (ECG_HR_SPORT != 0)
                            hr_sport = ECG_HR_SPORT;
                        if (ECG_HR_MONITOR != 0)
                            hr_monitor = ECG_HR_MONITOR;

                        // The lead-on flag is taken only from packets that also carry an HR, so it
                        // changes at the HR rate, not the sample rate.
                        if (ECG_HR_SPORT != 0 || ECG_HR_MONITOR != 0)
                            ecg_info = ECG_INFO;

                        // Counts every row written to the ECG file. Clearing the ECG save box sets
                        // it back to 0.
                        SAVE_SAMPLECOUNT_ECG++;

                        if (ecg_type == 0)
                        {
                            // Four fields plus the time make five columns, matching the header
                            // from saverawdata_slotnames for the same ecg_type.
                            RawData = string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}", SPORT.ToString(), hr_sport.ToString(),
                                ecg_info.ToString(), SAVE_SAMPLECOUNT_ECG);
                        }
                        else
                        {
                            RawData = string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}", MONITOR.ToString(), hr_monitor.ToString(),
                                ecg_info.ToString(), SAVE_SAMPLECOUNT_ECG);
                        }
                        // Same UTC clock with an AM/PM marker as the PPG rows.
                        RawData += DateTime.UtcNow.ToString("\tHH:mm:ss tt");

                        try
                        {
                            SaveRawDataBuffer_ECG.WriteLine(RawData);
                            SaveRawDataBuffer_ECG.Flush();
                        }
                        catch (Exception Ex)
                        {
                            Console.WriteLine("Raw data file saving exception = " + Ex);
                        }
                    }
                    catch (Exception Ex)
                    {
                        Console.WriteLine("Exception in saverawdata = " + Ex);
                    }
                }
            }
        }

        /// <summary>
        /// Opening the ECG file: SaveRegData first writes the register settings to the chosen file.
        /// The writer then opens it with append = true, so raw rows follow the register dump
        /// instead of overwriting it.
        /// </summary>
        private void cbSaveRawData_ECG_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (cbSaveRawData_ECG.Checked)
                {
                    // The dialog appends .txt when the user types no extension, and it asks before
                    // it overwrites an existing file.
                    SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                    saveFileDialog1.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
                    saveFileDialog1.FilterIndex = 1;
                    saveFileDialog1.RestoreDirectory = true;
                    saveFileDialog1.OverwritePrompt = true;
                    saveFileDialog1.DefaultExt = "txt";
                    using (SaveFileDialog sfd = saveFileDialog1)
                    {
                        // Files default to a DataLogs folder under the user's Documents, created
                        // on first use. The default name holds the local time, for example
                        // PPG_031524_142530.txt.
                        string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\DataLogs";
                        if (!System.IO.Directory.Exists(folderPath))
                        {
                            System.IO.Directory.CreateDirectory(folderPath);
                        }
                        sfd.InitialDirectory = folderPath;
                        // The default name uses local time, while each row's timestamp uses UTC.
                        sfd.FileName = "ECG" + DateTime.Now.ToString("_MMddyy_HHmmss") + ".txt";
                        if (sfd.ShowDialog() == DialogResult.OK)
                        {
                            // A failed register dump leaves no file open: collectRawData falls
                            // back to the PPG box, and the ECG box is cleared.
                            if (m_cfgsupport.SaveRegData(sfd.FileName))
                            {
                                currentRawfilePath = sfd.FileName;
                                collectRawData = true;
                                // Append mode keeps the register dump that SaveRegData just wrote
                                // at the top of the file.
                                SaveRawDataBuffer_ECG = new StreamWriter(currentRawfilePath, true);
                                // Makes the first ECG row of this file write the header and reset
                                // the held HR values.
                                savedata_initial_ecg = true;
                            }
                            else
                            {
                                collectRawData = cbSaveRawData_PPG.Checked;
                                if (cbSaveRawData_ECG.Checked)
                                {
                                    // Setting Checked to false here runs this handler again, down
                                    // the "unchecked" branch.
                                    cbSaveRawData_ECG.Checked = false;
                                }
                            }
                        }
                        else
                        {
                            // A cancelled dialog clears the box, which runs this handler again on
                            // the unchecked branch and disposes any earlier writer. Disposing a
                            // writer that is already disposed has no effect.
                            cbSaveRawData_ECG.Checked = false;
                            collectRawData = cbSaveRawData_PPG.Checked;
                        }
                    }
                }
                else
                {
                    // collectRawData is shared with the PPG save box, so it stays raised while
                    // the PPG box is still checked.
                    collectRawData = cbSaveRawData_PPG.Checked;
                    // Row numbering starts again at 1 in the next ECG file.
                    SAVE_SAMPLECOUNT_ECG = 0;
                    if (SaveRawDataBuffer_ECG != null)
                    {
                        // The disposed writer stays referenced. The next check of the box replaces
                        // it with a new one before any write.
                        SaveRawDataBuffer_ECG.Dispose();
                    }
                }
            }
            catch (Exception Ex)
            {
                Console.WriteLine(Ex.Message);
            }
        }

        /// <summary>
        /// Same flow as the ECG save box, for the PPG file. It shares collectRawData and
        /// currentRawfilePath with the ECG file.
        /// </summary>
        private void cbSaveRawData_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (cbSaveRawData_PPG.Checked)
                {
                    SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                    saveFileDialog1.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
                    saveFileDialog1.FilterIndex = 1;
                    saveFileDialog1.RestoreDirectory = true;
                    saveFileDialog1.OverwritePrompt = true;
                    saveFileDialog1.DefaultExt = "txt";
                    using (SaveFileDialog sfd = saveFileDialog1)
                    {
                        string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\DataLogs";
                        if (!System.IO.Directory.Exists(folderPath))
                        {
                            System.IO.Directory.CreateDirectory(folderPath);
                        }
                        sfd.InitialDirectory = folderPath;
                        // Same DataLogs folder as the ECG file. The default name starts with PPG
                        // and uses the local time.
                        sfd.FileName = "PPG" + DateTime.Now.ToString("_MMddyy_HHmmss") + ".txt";
                        if (sfd.ShowDialog() == DialogResult.OK)
                        {
                            if (m_cfgsupport.SaveRegData(sfd.FileName))
                            {
                                currentRawfilePath = sfd.FileName;
                                collectRawData = true;
                                // Append mode keeps the register dump at the top, and
                                // savedata_initial on the next line queues the header for the
                                // first row.
                                SaveRawDataBuffer = new StreamWriter(currentRawfilePath, true);
                                savedata_initial = true;
                            }
                            else
                            {
                                collectRawData = cbSaveRawData_ECG.Checked;
                                if (cbSaveRawData_PPG.Checked)
                                {
                                    cbSaveRawData_PPG.Checked = false;
                                }
                            }
                        }
                        else
                        {
                            cbSaveRawData_PPG.Checked = false;
                            collectRawData = cbSaveRawData_ECG.Checked;
                        }
                    }
                }
                else
                {
                    collectRawData = cbSaveRawData_ECG.Checked;
                    // Row numbering starts again at 1 in the next PPG file.
                    SAVE_SAMPLECOUNT = 0;
                    if (SaveRawDataBuffer != null)
                    {
                        SaveRawDataBuffer.Dispose();
                    }
                }
            }
            catch (Exception Ex)
            {
                Console.WriteLine(Ex.Message);
            }
        }

        protected override void GraphRedraw()
        {
            try
            {
                // AxisChange recomputes each scale from the points now held, and Invalidate queues
                // a repaint. UpdateGraphView_PPG_ECG calls this on the UI thread every
                // m_FrameUpdateRate readings.
                zedGraph_ADPD.AxisChange();
                zedGraph_ADPD.Invalidate();
                zedGraph_ADXL.AxisChange();
                zedGraph_ADXL.Invalidate();
                zedGraph_ECG.AxisChange();
                zedGraph_ECG.Invalidate();
                zedGraph_PPG_HR.AxisChange();
                zedGraph_PPG_HR.Invalidate();
                zedGraph_ECG_HR.AxisChange();
                zedGraph_ECG_HR.Invalidate();
            }
            catch (Exception Ex)
            {
                Console.WriteLine(Ex.Message);
            }
        }

        public void ZedGraph_Initialize()
        {
            try
            {
                // Sets only titles, fonts and colours, and adds no curves. CreateView calls it on
                // every show, which applies the same settings again.
                DataXYPane_ADPD = zedGraph_ADPD.GraphPane;
                DataXYPane_ADPD.Title.Text = "ADPD Graph";
                DataXYPane_ADPD.XAxis.Type = AxisType.Linear;
                DataXYPane_ADPD.XAxis.Title.Text = "Samples";
                DataXYPane_ADPD.XAxis.Title.FontSpec.Size = 13f;
                DataXYPane_ADPD.YAxis.Title.FontSpec.Size = 13f;
                DataXYPane_ADPD.XAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                DataXYPane_ADPD.YAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                DataXYPane_ADPD.Title.FontSpec.FontColor = System.Drawing.Color.SteelBlue;
                DataXYPane_ADPD.XAxis.Scale.FontSpec.Size = 13f;
                DataXYPane_ADPD.YAxis.Scale.FontSpec.Size = 13f;
                DataXYPane_ADPD.XAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkMagenta;
                DataXYPane_ADPD.YAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkViolet;
                // With font scaling off, the 13-point text keeps its size however small the pane
                // becomes.
                DataXYPane_ADPD.IsFontsScaled = false;
                DataXYPane_ADPD.YAxis.Title.Text = "Amplitude";

                DataXYPane_ADXL = zedGraph_ADXL.GraphPane;
                DataXYPane_ADXL.Title.Text = "ADXL Graph";
                DataXYPane_ADXL.XAxis.Type = AxisType.Linear;
                DataXYPane_ADXL.XAxis.Title.Text = "Samples";
                DataXYPane_ADXL.XAxis.Title.FontSpec.Size = 13f;
                DataXYPane_ADXL.YAxis.Title.FontSpec.Size = 13f;
                DataXYPane_ADXL.XAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                DataXYPane_ADXL.YAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                DataXYPane_ADXL.Title.FontSpec.FontColor = System.Drawing.Color.SteelBlue;
                DataXYPane_ADXL.XAxis.Scale.FontSpec.Size = 13f;
                DataXYPane_ADXL.YAxis.Scale.FontSpec.Size = 13f;
                DataXYPane_ADXL.XAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkMagenta;
                DataXYPane_ADXL.YAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkViolet;
                DataXYPane_ADXL.IsFontsScaled = false;
                DataXYPane_ADXL.YAxis.Title.Text = "Amplitude";

                DataXYPane_ECG = zedGraph_ECG.GraphPane;
                DataXYPane_ECG.Title.Text = "ECG Graph";
                DataXYPane_ECG.XAxis.Type = AxisType.Linear;
                DataXYPane_ECG.XAxis.Title.Text = "Samples";
                DataXYPane_ECG.XAxis.Title.FontSpec.Size = 13f;
                DataXYPane_ECG.YAxis.Title.FontSpec.Size = 13f;
                DataXYPane_ECG.XAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                DataXYPane_ECG.YAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                DataXYPane_ECG.Title.FontSpec.FontColor = System.Drawing.Color.SteelBlue;
                DataXYPane_ECG.XAxis.Scale.FontSpec.Size = 13f;
                DataXYPane_ECG.YAxis.Scale.FontSpec.Size = 13f;
                DataXYPane_ECG.XAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkMagenta;
                DataXYPane_ECG.YAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkViolet;
                DataXYPane_ECG.IsFontsScaled = false;
                DataXYPane_ECG.YAxis.Title.Text = "Amplitude";

                DataXYPane_PPG_HR = zedGraph_PPG_HR.GraphPane;
                DataXYPane_PPG_HR.Title.Text = "PPG HeartRate Graph";
                // The two HR panes are smaller, so their titles use 9 points and their scale
                // labels 8.
                DataXYPane_PPG_HR.Title.FontSpec.Size = 9f;
                DataXYPane_PPG_HR.XAxis.Type = AxisType.Linear;
                DataXYPane_PPG_HR.XAxis.Title.Text = "Samples";
                DataXYPane_PPG_HR.XAxis.Title.FontSpec.Size = 9f;
                DataXYPane_PPG_HR.YAxis.Title.FontSpec.Size = 9f;
                DataXYPane_PPG_HR.XAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                DataXYPane_PPG_HR.YAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                DataXYPane_PPG_HR.Title.FontSpec.FontColor = System.Drawing.Color.SteelBlue;
                DataXYPane_PPG_HR.XAxis.Scale.FontSpec.Size = 8f;
                DataXYPane_PPG_HR.YAxis.Scale.FontSpec.Size = 8f;
                DataXYPane_PPG_HR.XAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkMagenta;
                DataXYPane_PPG_HR.YAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkViolet;
                DataXYPane_PPG_HR.IsFontsScaled = false;
                DataXYPane_PPG_HR.YAxis.Title.Text = "Heart Rate";

                DataXYPane_ECG_HR = zedGraph_ECG_HR.GraphPane;
                DataXYPane_ECG_HR.Title.Text = "ECG HeartRate Graph";
                DataXYPane_ECG_HR.Title.FontSpec.Size = 9f;
                DataXYPane_ECG_HR.XAxis.Type = AxisType.Linear;
                DataXYPane_ECG_HR.XAxis.Title.Text = "Samples";
                DataXYPane_ECG_HR.XAxis.Title.FontSpec.Size = 9f;
                DataXYPane_ECG_HR.YAxis.Title.FontSpec.Size = 9f;
                DataXYPane_ECG_HR.XAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                DataXYPane_ECG_HR.YAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                DataXYPane_ECG_HR.Title.FontSpec.FontColor = System.Drawing.Color.SteelBlue;
                DataXYPane_ECG_HR.XAxis.Scale.FontSpec.Size = 8f;
                DataXYPane_ECG_HR.YAxis.Scale.FontSpec.Size = 8f;
                DataXYPane_ECG_HR.XAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkMagenta;
                DataXYPane_ECG_HR.YAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkViolet;
                DataXYPane_ECG_HR.IsFontsScaled = false;
                DataXYPane_ECG_HR.YAxis.Title.Text = "Heart Rate";
            }
            catch (Exception Ex)
            {
                Console.WriteLine(Ex.Message);
            }
        }


        void clearZedgraphListItems()
        {
            try
            {
                // Removes every curve from all five panes. The Line_* fields keep their old
                // references until the next ZedGraph_Setting replaces them.
                zedGraph_ADPD.GraphPane.CurveList.Clear();
                zedGraph_ADXL.GraphPane.CurveList.Clear();
                zedGraph_PPG_HR.GraphPane.CurveList.Clear();
                zedGraph_ECG.GraphPane.CurveList.Clear();
                zedGraph_ECG_HR.GraphPane.CurveList.Clear();
            }
            catch (Exception Ex)
            {
                Console.WriteLine("Exception in clearGraphListItems = " + Ex.Message);
            }
        }

        /// <summary>
        /// Each call adds new curves to the panes. Callers clear the curve lists first (CreateView,
        /// OnClickStop) so curves do not pile up.
        /// </summary>
        public void ZedGraph_Setting()
        {
            try
            {
                // Parsed through Color.FromName, and used as both gradient colours of each chart
                // area below.
                String color = ("white");
                // A rolling list keeps only its capacity in points. With 300, adding point 301
                // drops point 1, so each graph shows the last RollingBufferSize samples.
                RollingPointPairList graph_adpd_0Lines = new RollingPointPairList(RollingBufferSize);
                RollingPointPairList graph_adpd_1Lines = new RollingPointPairList(RollingBufferSize);

                RollingPointPairList graph_xdata = new RollingPointPairList(RollingBufferSize);
                RollingPointPairList graph_ydata = new RollingPointPairList(RollingBufferSize);
                RollingPointPairList graph_zdata = new RollingPointPairList(RollingBufferSize);

                // The HR lists hold m_FrameUpdateRate (100) points, whatever sample count is
                // chosen.
                RollingPointPairList graph_HRdata = new RollingPointPairList(m_FrameUpdateRate);
                RollingPointPairList graph_HRdata_SPORT = new RollingPointPairList(m_FrameUpdateRate);
                RollingPointPairList graph_HRdata_MONITOR = new RollingPointPairList(m_FrameUpdateRate);

                RollingPointPairList graph_x1datapoint = new RollingPointPairList(RollingBufferSize);
                RollingPointPairList graph_x2datapoint = new RollingPointPairList(RollingBufferSize);

                // An empty label keeps the curve out of the legend, and SymbolType.None draws the
                // line without point markers.
                Line_A = DataXYPane_ADPD.AddCurve("", graph_adpd_0Lines, System.Drawing.Color.DarkViolet, ZedGraph.SymbolType.None);
                Line_B = DataXYPane_ADPD.AddCurve("", graph_adpd_1Lines, System.Drawing.Color.Brown, ZedGraph.SymbolType.None);

                Line_Xdata = DataXYPane_ADXL.AddCurve("", graph_xdata, System.Drawing.Color.LightSeaGreen, ZedGraph.SymbolType.None);
                Line_Ydata = DataXYPane_ADXL.AddCurve("", graph_ydata, System.Drawing.Color.SaddleBrown, ZedGraph.SymbolType.None);
                Line_Zdata = DataXYPane_ADXL.AddCurve("", graph_zdata, System.Drawing.Color.Tomato, ZedGraph.SymbolType.None);

                PPG_HRLine = DataXYPane_PPG_HR.AddCurve("", graph_HRdata, System.Drawing.Color.DarkMagenta, ZedGraph.SymbolType.None);

                // ECG_HRLine draws the sport list and ECG_HRLine_SPORT draws the monitor list.
                ECG_HRLine = DataXYPane_ECG_HR.AddCurve("", graph_HRdata_SPORT, System.Drawing.Color.DarkCyan, ZedGraph.SymbolType.None);
                ECG_HRLine_SPORT = DataXYPane_ECG_HR.AddCurve("", graph_HRdata_MONITOR, System.Drawing.Color.RoyalBlue, ZedGraph.SymbolType.None);

                x1Line = DataXYPane_ECG.AddCurve("", graph_x1datapoint, System.Drawing.Color.Tomato, ZedGraph.SymbolType.None);
                x2Line = DataXYPane_ECG.AddCurve("", graph_x2datapoint, System.Drawing.Color.SaddleBrown, ZedGraph.SymbolType.None);

                // Every curve gets the same width, line_width (1.5).
                Line_A.Line.Width = line_width;
                Line_B.Line.Width = line_width;
                Line_Xdata.Line.Width = line_width;
                Line_Ydata.Line.Width = line_width;
                Line_Zdata.Line.Width = line_width;
                PPG_HRLine.Line.Width = line_width;
                ECG_HRLine.Line.Width = line_width;
                ECG_HRLine_SPORT.Line.Width = line_width;
                x1Line.Line.Width = line_width;
                x2Line.Line.Width = line_width;

                // The tics stay on the left and bottom axes only. IsAllTics is on for the Y axis
                // and off for the X axis.
                DataXYPane_ADPD.YAxisList[0].MajorTic.IsOpposite = false;
                DataXYPane_ADPD.YAxisList[0].MinorTic.IsOpposite = false;
                DataXYPane_ADPD.XAxis.MajorTic.IsOpposite = false;
                DataXYPane_ADPD.XAxis.MinorTic.IsOpposite = false;
                DataXYPane_ADPD.XAxis.MinorTic.IsAllTics = false;
                DataXYPane_ADPD.XAxis.MajorTic.IsAllTics = false;
                DataXYPane_ADPD.YAxisList[0].MajorTic.IsAllTics = true;
                DataXYPane_ADPD.YAxisList[0].MinorTic.IsAllTics = true;
                if (ConfigurationManager.AppSettings["SHOW_GRAPH_GRID"] == "DISABLE")
                {
                    DataXYPane_ADPD.XAxis.MajorGrid.IsVisible = true;
                    DataXYPane_ADPD.YAxis.MajorGrid.IsVisible = true;
                    DataXYPane_ADPD.XAxis.MinorGrid.IsVisible = true;

                    DataXYPane_ADXL.XAxis.MajorGrid.IsVisible = true;
                    DataXYPane_ADXL.YAxis.MajorGrid.IsVisible = true;
                    DataXYPane_ADXL.XAxis.MinorGrid.IsVisible = true;

                    DataXYPane_ECG.XAxis.MajorGrid.IsVisible = true;
                    DataXYPane_ECG.YAxis.MajorGrid.IsVisible = true;
                    DataXYPane_ECG.XAxis.MinorGrid.IsVisible = true;

                    DataXYPane_PPG_HR.XAxis.MajorGrid.IsVisible = true;
                    DataXYPane_PPG_HR.YAxis.MajorGrid.IsVisible = true;
                    DataXYPane_PPG_HR.XAxis.MinorGrid.IsVisible = true;

                    DataXYPane_ECG_HR.XAxis.MajorGrid.IsVisible = true;
                    DataXYPane_ECG_HR.YAxis.MajorGrid.IsVisible = true;
                    DataXYPane_ECG_HR.XAxis.MinorGrid.IsVisible = true;
                }


                DataXYPane_ADXL.YAxisList[0].MajorTic.IsOpposite = false;
                DataXYPane_ADXL.YAxisList[0].MinorTic.IsOpposite = false;
                DataXYPane_ADXL.XAxis.MajorTic.IsOpposite = false;
                DataXYPane_ADXL.XAxis.MinorTic.IsOpposite = false;
                DataXYPane_ADXL.XAxis.MinorTic.IsAllTics = false;
                DataXYPane_ADXL.XAxis.MajorTic.IsAllTics = false;
                DataXYPane_ADXL.YAxisList[0].MajorTic.IsAllTics = true;
                DataXYPane_ADXL.YAxisList[0].MinorTic.IsAllTics = true;


                DataXYPane_ECG.YAxisList[0].MajorTic.IsOpposite = false;
                DataXYPane_ECG.YAxisList[0].MinorTic.IsOpposite = false;
                DataXYPane_ECG.XAxis.MajorTic.IsOpposite = false;
                DataXYPane_ECG.XAxis.MinorTic.IsOpposite = false;
                DataXYPane_ECG.XAxis.MinorTic.IsAllTics = false;
                DataXYPane_ECG.XAxis.MajorTic.IsAllTics = false;
                DataXYPane_ECG.YAxisList[0].MajorTic.IsAllTics = true;
                DataXYPane_ECG.YAxisList[0].MinorTic.IsAllTics = true;


                DataXYPane_PPG_HR.YAxisList[0].MajorTic.IsOpposite = false;
                DataXYPane_PPG_HR.YAxisList[0].MinorTic.IsOpposite = false;
                DataXYPane_PPG_HR.XAxis.MajorTic.IsOpposite = false;
                DataXYPane_PPG_HR.XAxis.MinorTic.IsOpposite = false;
                DataXYPane_PPG_HR.XAxis.MinorTic.IsAllTics = false;
                DataXYPane_PPG_HR.XAxis.MajorTic.IsAllTics = false;
                DataXYPane_PPG_HR.YAxisList[0].MajorTic.IsAllTics = true;
                DataXYPane_PPG_HR.YAxisList[0].MinorTic.IsAllTics = true;


                DataXYPane_ECG_HR.YAxisList[0].MajorTic.IsOpposite = false;
                DataXYPane_ECG_HR.YAxisList[0].MinorTic.IsOpposite = false;
                DataXYPane_ECG_HR.XAxis.MajorTic.IsOpposite = false;
                DataXYPane_ECG_HR.XAxis.MinorTic.IsOpposite = false;
                DataXYPane_ECG_HR.XAxis.MinorTic.IsAllTics = false;
                DataXYPane_ECG_HR.XAxis.MajorTic.IsAllTics = false;
                DataXYPane_ECG_HR.YAxisList[0].MajorTic.IsAllTics = true;
                DataXYPane_ECG_HR.YAxisList[0].MinorTic.IsAllTics = true;


                // Both gradient colours are the same, so the angle has no visible effect and the
                // chart area is plain white.
                DataXYPane_PPG_HR.Chart.Fill = new Fill(System.Drawing.Color.FromName(color),
                                  System.Drawing.Color.FromName(color), 50f);
                DataXYPane_PPG_HR.Fill = new Fill(System.Drawing.Color.White, System.Drawing.Color.White, 45);
                zedGraph_PPG_HR.AxisChange();

                // Auto scale is set after AxisChange, so it applies from the next redraw.
                zedGraph_PPG_HR.GraphPane.YAxis.Scale.MaxAuto = true;
                zedGraph_PPG_HR.GraphPane.YAxis.Scale.MinAuto = true;
                DataXYPane_PPG_HR.YAxis.Scale.MaxAuto = true;
                DataXYPane_PPG_HR.YAxis.Scale.MinAuto = true;

                DataXYPane_ADPD.Chart.Fill = new Fill(System.Drawing.Color.FromName(color),
                                  System.Drawing.Color.FromName(color), 50f);
                DataXYPane_ADPD.Fill = new Fill(System.Drawing.Color.White, System.Drawing.Color.White, 45);
                zedGraph_ADPD.AxisChange();

                zedGraph_ADPD.GraphPane.YAxis.Scale.MaxAuto = true;
                zedGraph_ADPD.GraphPane.YAxis.Scale.MinAuto = true;
                DataXYPane_ADPD.YAxis.Scale.MaxAuto = true;
                DataXYPane_ADPD.YAxis.Scale.MinAuto = true;


                DataXYPane_ADXL.Chart.Fill = new Fill(System.Drawing.Color.FromName(color),
                                  System.Drawing.Color.FromName(color), 50f);
                DataXYPane_ADXL.Fill = new Fill(System.Drawing.Color.White, System.Drawing.Color.White, 45);
                zedGraph_ADXL.AxisChange();

                zedGraph_ADXL.GraphPane.YAxis.Scale.MaxAuto = true;
                zedGraph_ADXL.GraphPane.YAxis.Scale.MinAuto = true;
                DataXYPane_ADXL.YAxis.Scale.MaxAuto = true;
                DataXYPane_ADXL.YAxis.Scale.MinAuto = true;


                DataXYPane_ECG.Chart.Fill = new Fill(System.Drawing.Color.FromName(color),
                                  System.Drawing.Color.FromName(color), 50f);
                DataXYPane_ECG.Fill = new Fill(System.Drawing.Color.White, System.Drawing.Color.White, 45);
                zedGraph_ECG.AxisChange();

                zedGraph_ECG.GraphPane.YAxis.Scale.MaxAuto = true;
                zedGraph_ECG.GraphPane.YAxis.Scale.MinAuto = true;
                DataXYPane_ECG.YAxis.Scale.MaxAuto = true;
                DataXYPane_ECG.YAxis.Scale.MinAuto = true;


                DataXYPane_ECG_HR.Chart.Fill = new Fill(System.Drawing.Color.FromName(color),
                                  System.Drawing.Color.FromName(color), 50f);
                DataXYPane_ECG_HR.Fill = new Fill(System.Drawing.Color.White, System.Drawing.Color.White, 45);
                zedGraph_ECG_HR.AxisChange();

                zedGraph_ECG_HR.GraphPane.YAxis.Scale.MaxAuto = true;
                zedGraph_ECG_HR.GraphPane.YAxis.Scale.MinAuto = true;
                DataXYPane_ECG_HR.YAxis.Scale.MaxAuto = true;
                DataXYPane_ECG_HR.YAxis.Scale.MinAuto = true;
            }
            catch (Exception Ex)
            {
                Console.WriteLine(Ex.Message);
            }
        }

        /// <summary>
        /// m_finalDestroy is set after Hide. The FormClosing handler reads it on a later close,
        /// letting the form really close only after a final destroy.
        /// </summary>
        public bool DestroyView(bool final = false)
        {
            try
            {
                // The device is shut down before the form hides, so no more data arrives for a
                // view the user cannot see.
                ShutDownDevice();
                this.Hide();
                m_finalDestroy = final;
            }
            catch (Exception Ex)
            {
                Console.WriteLine(Ex.Message);
            }
            // Returns true even when the shutdown throws.
            return true;
        }

        /// <summary>
        /// obj is converted with Convert.ToBoolean. False hides the view, true refreshes error
        /// markers and control states.
        /// </summary>
        public void Update(object obj)
        {
            try
            {
                // Convert.ToBoolean accepts a bool or a string such as "True". A null argument
                // gives false, which hides the view.
                bool ready = System.Convert.ToBoolean(obj);
                if (ready)
                {
                    // After a device reconnect, a true update makes the view visible again.
                    if (uarttransferclass.is_reconnect_device)
                    {
                        this.Visible = true;
                    }
                    // The error mark shows only while the logging box is checked and no log file
                    // is open. Any other case clears it.
                    if (!cb_ppgLogging.Checked)
                    {
                        errorprovider.Clear();
                    }
                    else
                    {
                        if (!uarttransferclass.is_LogfileOpen)
                        {
                            errorprovider.SetError(cb_ppgLogging, "Please Start Logging in Logging Menu");
                        }
                        else
                        {
                            errorprovider.Clear();
                        }
                    }

                    // The AGC box follows the same rule with its own error provider.
                    if (!cb_log_agc.Checked)
                    {
                        errorprovider_AGC.Clear();
                    }
                    else
                    {
                        if (!uarttransferclass.is_LogfileOpen)
                        {
                            errorprovider_AGC.SetError(cb_log_agc, "Please Start Logging in Logging Menu");
                        }
                        else
                        {
                            errorprovider_AGC.Clear();
                        }
                    }
                }
                else
                {
                    this.Visible = false;
                }
                // While ECG is subscribed to a log file, the ECG settings stay locked because the
                // device is already configured.
                if (((uarttransferclass.fsSubscriberList.Contains("SENSORECG_APPLICATION")) && (uarttransferclass.is_LogfileOpen) == true))
                {
                    cb_ecgtype.Enabled = false;
                    cb_fs_selection.Enabled = false;
                    cb_ECG_ADC_Selection.Enabled = false;
                }
                else
                {
                    // The settings are unlocked only when the view is not playing, and never on
                    // 185/188 devices.
                    if (!m_driverclass.is_ppg_ecg_playclicked)
                    {
                        if (!uarttransferclass.is_ADPD185_device && !uarttransferclass.is_ADPD188_device)
                        {
                            cb_ecgtype.Enabled = true;
                            cb_fs_selection.Enabled = true;
                            cb_ECG_ADC_Selection.Enabled = true;
                        }
                    }
                }

                // With PPG logging active and the view not playing, Read_PPG reloads the HRM rate
                // from the device and keeps its box disabled.
                if (((uarttransferclass.fsSubscriberList.Contains("PPG_APPLICATION")) && (uarttransferclass.is_LogfileOpen) == true))
                {
                    if (!m_driverclass.is_ppg_ecg_playclicked)
                    {
                        cmb_hrm_InputRate.Enabled = false;
                        Read_PPG();
                    }
                }

                // Reading registers is skipped while streaming, so the combo boxes do not change
                // during play.
                if (!m_driverclass.is_ppg_ecg_playclicked)
                {
                    // Reg_Read includes a 50 ms pause between reads, so each Update while idle
                    // takes at least that long.
                    Reg_Read();
                }

                if (uarttransferclass.is_LogPPGEnable_Stop)
                {
                    // Unchecking runs cb_ppgLogging_CheckedChanged. The stop flag is still set, so
                    // it skips the unsubscribe and then clears the flag.
                    cb_ppgLogging.Checked = false;
                }
                if (uarttransferclass.is_LogAGCEnable_Stop)
                {
                    // The extra Checked test avoids a change that would raise no event anyway.
                    // When the box is on, its handler skips the unsubscribe and clears the stop
                    // flag.
                    if (cb_log_agc.Checked)
                    {
                        cb_log_agc.Checked = false;
                    }
                }
                // A stop pressed in the logging window also stops this view's play.
                if (uarttransferclass.is_log_stop_btn_A)
                {
                    // InvokeStop runs only while this view is playing, so a logging stop with the
                    // view idle does nothing here.
                    if (m_driverclass.is_ppg_ecg_playclicked)
                    {
                        InvokeStop();
                    }
                }
            }
            catch (Exception Ex)
            {
                Console.WriteLine("**** Exception occurred in Update ****" + Ex.Message);
            }
        }

        public ViewType GetViewType
        {
            get { return ViewType.Normal; }
        }

        public ClosingView ClosingDelegate
        {
            get { return m_closingDelegate; }
            set { m_closingDelegate = value; }
        }

        protected override bool OnClosing()
        {
            try
            {
                // The delegate receives m_viewName. OnClosing returns true whether it is set or
                // not, and even when it throws.
                if (m_closingDelegate != null)
                {
                    m_closingDelegate(m_viewName);
                }
            }
            catch (Exception Ex)
            {
                Console.WriteLine(Ex.Message);
            }
            return true;
        }

        /// <summary>
        /// Refreshes the combo boxes from the device while not streaming. Setting SelectedIndex
        /// runs the change handlers, so SAMP_FREQUENCY follows the rate read back.
        /// </summary>
        public void Reg_Read()
        {
            try
            {
                //read Reg - HRM_INPUT_RATE
                RegAddress = (byte)REG_CONFIG_ADDR_ENUM_t.BOS_STAT_HRMINFREQ_REG_ADDR;
                // Same read as in Read_PPG, but the HRM box is left enabled or disabled as it was.
                regReadValue = GetRegisterValue(RegAddress);
                if (regReadValue == 25)
                {
                    cmb_hrm_InputRate.SelectedIndex = (int)Enum.Parse(typeof(M2M2_SENSOR_ADPD_HRM_INPUT_RATE_ENUM_t), ((int)M2M2_SENSOR_ADPD_HRM_INPUT_RATE_ENUM_t.M2M2_SENSOR_ADPD_HRM_INPUT_RATE_25HZ).ToString());
                }
                if (regReadValue == 50)
                {
                    cmb_hrm_InputRate.SelectedIndex = (int)Enum.Parse(typeof(M2M2_SENSOR_ADPD_HRM_INPUT_RATE_ENUM_t), ((int)M2M2_SENSOR_ADPD_HRM_INPUT_RATE_ENUM_t.M2M2_SENSOR_ADPD_HRM_INPUT_RATE_50HZ).ToString());
                }

                //read Reg - DYNAMIC SWITCH : ECG TYPE
                RegAddr = 0x2;
                // Whatever ECG_ReadRegister leaves in ECG_TYPE decides the index below. A value
                // left unchanged after a failed read falls through to MONITOR like any other
                // value.
                ReadStatus = uarttransferclass.ECG_ReadRegister(RegAddr, ref ECG_TYPE);
                // ECG register 0x2 holds the type: 1 selects SPORT (index 0), anything else
                // selects MONITOR (index 1).
                if (ECG_TYPE == 1)
                {
                    cb_ecgtype.SelectedIndex = 0;
                }
                else if (ECG_TYPE == 2)
                {
                    cb_ecgtype.SelectedIndex = 1;
                }
                else
                {
                    cb_ecgtype.SelectedIndex = 1;
                }
                // The 50 ms pause spaces the two register reads on the link.
                System.Threading.Thread.Sleep(50);

                // read Reg - DYNAMIC SWITCH : FS
                RegAddr = 0x0;
                // The same table is used in CreateView. Changes to the rate mapping must be made
                // in both places.
                ReadStatus = uarttransferclass.ECG_ReadRegister(RegAddr, ref ECG_FS);
                // Some rates the device reports (60, 120, 240, 480) have no list entry and map to
                // the entry shown here. For example, 120 shows as 100Hz.
                if (ECG_FS == 50 || ECG_FS == 60)
                {
                    cb_fs_selection.SelectedIndex = 0;
                }
                else if (ECG_FS == 100 || ECG_FS == 120)
                {
                    cb_fs_selection.SelectedIndex = 1;
                }
                else if (ECG_FS == 150)
                {
                    cb_fs_selection.SelectedIndex = 2;
                }
                else if (ECG_FS == 200 || ECG_FS == 240)
                {
                    cb_fs_selection.SelectedIndex = 3;
                }
                else if (ECG_FS == 250)
                {
                    cb_fs_selection.SelectedIndex = 4;
                }
                else if (ECG_FS == 300)
                {
                    cb_fs_selection.SelectedIndex = 5;
                }
                else if (ECG_FS == 350)
                {
                    cb_fs_selection.SelectedIndex = 6;
                }
                else if (ECG_FS == 400 || ECG_FS == 480)
                {
                    cb_fs_selection.SelectedIndex = 7;
                }
                else if (ECG_FS == 450)
                {
                    cb_fs_selection.SelectedIndex = 8;
                }
                else if (ECG_FS == 500)
                {
                    cb_fs_selection.SelectedIndex = 9;
                }
                else
                {
                    // An unrecognised rate shows as 100 Hz, and ECG_FS is overwritten to match.
                    cb_fs_selection.SelectedIndex = 1;
                    // Overwriting ECG_FS keeps the field in line with the displayed 100 Hz instead
                    // of the value read.
                    ECG_FS = 100;
                }
            }
            catch (Exception Ex)
            {
                Console.WriteLine("**** Exception occurred in Reg_Read ****" + Ex.Message);
            }
        }

        public void FocusView()
        {
            // Brings the shared form in front of other windows without changing its size or state.
            this.BringToFront();
        }

        /// <summary>
        /// Returns false without showing the view when logging is open on sensor board 3, when
        /// ADPD, ADXL, EDA or temperature streams are subscribed, or when another sensor view is
        /// open. These checks come before any device command is sent.
        /// </summary>
        public bool CreateView(Form owner, RegisterClass rc, int x, int y)
        {
            try
            {
                // Moves the form back to the spot saved in the constructor, in case it was dragged
                // while it was last shown.
                if (location != this.Location)
                {
                    this.Location = location;
                }
                // Clearing the boxes runs their handlers, which close any file left open from the
                // previous showing.
                cbSaveRawData_PPG.Checked = false;
                cbSaveRawData_ECG.Checked = false;

                string viewName = null;
                if (uarttransferclass.is_sensorboard3)
                {
                    if (uarttransferclass.is_Logging_opened == true)
                    {
                        MetroMessageBox.Show(this, "Logging should be closed", "Incompatible view", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                }
                // Any one of these four subscriptions blocks the view, whatever device is
                // connected.
                if (uarttransferclass.fsSubscriberList.Contains("SENSORADPD_APPLICATION") == true || uarttransferclass.fsSubscriberList.Contains("SENSORADXL_APPLICATION") == true || uarttransferclass.fsSubscriberList.Contains("SENSOREDA_APPLICATION") == true || uarttransferclass.fsSubscriberList.Contains("TEMPERATURE_APPLICATION") == true)
                {
                    MetroMessageBox.Show(this, "ADPD/ADXL/EDA FS should be unsubscribed", "Incompatible view", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                // GetOpenedView supplies the name shown in the message, so the user knows which
                // view to close.
                if (((m_driverclass.is_adpdopen == true) || (m_driverclass.is_adxlopen == true) || (m_driverclass.is_ppgopen == true) || (m_driverclass.is_ecgopen == true) || (m_driverclass.is_ecg_edaopen == true) || (m_driverclass.is_bcmopen == true)) == true)
                {
                    viewName = m_driverclass.GetOpenedView();
                    MetroMessageBox.Show(this, viewName + " View should be closed", "Incompatible view", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                if (uarttransferclass.is_ADPD185_device || uarttransferclass.is_ADPD188_device)
                {
                    // On 185/188 devices the XOR refuses the view when exactly one of PPG and ECG
                    // is subscribed. With both or neither it only warns that settings are fixed.
                    if ((uarttransferclass.fsSubscriberList.Contains("PPG_APPLICATION") ^ uarttransferclass.fsSubscriberList.Contains("SENSORECG_APPLICATION")) == true)
                    {
                        MetroMessageBox.Show(this, "PPG/ECG FS should be unsubscribed", "Incompatible view", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                    else
                    {
                        MetroMessageBox.Show(this, "PPG and ECG Configuration cannot be changed in 185/188 watch", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }

                // The type is set before the null check on rc, so RECORD_APPLICATION is selected
                // even when the view does not open.
                GenerateM2M2Commands.ApplicationType = (APPLICATION_TYPE)Enum.Parse(typeof(APPLICATION_TYPE), ((int)APPLICATION_TYPE.RECORD_APPLICATION).ToString());
                // rc is checked only after the application type is set, so a null rc still leaves
                // RECORD_APPLICATION selected.
                if (null == rc)
                {
                    return false;
                }
                m_rc = rc;
                this.Show();
                // A minimised form is restored, so Show brings back a usable window.
                if (WindowState == FormWindowState.Minimized) WindowState = FormWindowState.Normal;
                if (uarttransferclass.is_Cheststrap_device)
                {
                    lbl_electrode_info.Text = "Wear the chest strap to get ECG data";
                }
                else
                {
                    lbl_electrode_info.Text = "Touch electrode to get ECG data";
                }

                // Setting Value fires num_samplecount_ValueChanged, which writes the same value
                // back to RollingBufferSize.
                num_samplecount.Value = RollingBufferSize;
                // The curves are cleared before the panes are set up again. New curves appear only
                // when play starts.
                clearZedgraphListItems();
                ZedGraph_Initialize();

                ssTemplateViewText.Text = "";
                // Setting these to false runs the logging handlers only if they were checked,
                // unsubscribing the streams that this view turned on.
                cb_ppgLogging.Checked = false;
                cb_log_agc.Checked = false;
                lbl_electrode_info.Visible = false;

                if (uarttransferclass.is_sensorboard3)
                {
                    // A chip ID matching the 4000 entry selects that device ID. Any other chip,
                    // including one matching the 105 entry, selects the 105 device ID.
                    if (m_driverclass.chipid == (int)M2M2_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD4000_DEVICE_ID)
                    {
                        GenerateM2M2Commands.Dev_ID = (M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t)Enum.Parse(typeof(M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t), ((int)M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD4000_DEVICE_ID).ToString());
                    }
                    else if (m_driverclass.chipid == (int)M2M2_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD105_DEVICE_ID)
                    {
                        GenerateM2M2Commands.Dev_ID = (M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t)Enum.Parse(typeof(M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t), ((int)M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD105_DEVICE_ID).ToString());
                    }
                    else
                    {
                        GenerateM2M2Commands.Dev_ID = (M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t)Enum.Parse(typeof(M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t), ((int)M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD105_DEVICE_ID).ToString());
                    }

                    // The configuration is loaded before the clock calibration and the PPG setup
                    // are sent, and that order is kept in OnClickStart too.
                    bool bswitchampl = false;
                    bswitchampl = uarttransferclass.Load_configuration();
                    uarttransferclass.Clock_calibration();
                    uarttransferclass.SetPpgLcfg();
                }
                // PPG_INITIALIZE runs only when no log file is open, so an active log keeps its
                // PPG setup.
                if (!uarttransferclass.is_LogfileOpen)
                {
                    uarttransferclass.PPG_INITIALIZE();
                }
                
                if (uarttransferclass.fsSubscriberList.Contains("PPG_APPLICATION"))
                {
                    //read Reg - HRM_INPUT_RATE
                    RegAddress = (byte)REG_CONFIG_ADDR_ENUM_t.BOS_STAT_HRMINFREQ_REG_ADDR;
                    regReadValue = GetRegisterValue(RegAddress);
                    if (regReadValue == 25)
                    {
                        cmb_hrm_InputRate.SelectedIndex = (int)Enum.Parse(typeof(M2M2_SENSOR_ADPD_HRM_INPUT_RATE_ENUM_t), ((int)M2M2_SENSOR_ADPD_HRM_INPUT_RATE_ENUM_t.M2M2_SENSOR_ADPD_HRM_INPUT_RATE_25HZ).ToString());
                    }
                    if (regReadValue == 50)
                    {
                        cmb_hrm_InputRate.SelectedIndex = (int)Enum.Parse(typeof(M2M2_SENSOR_ADPD_HRM_INPUT_RATE_ENUM_t), ((int)M2M2_SENSOR_ADPD_HRM_INPUT_RATE_ENUM_t.M2M2_SENSOR_ADPD_HRM_INPUT_RATE_50HZ).ToString());
                    }
                    cmb_hrm_InputRate.Enabled = false;
                }
                else
                {
                    cmb_hrm_InputRate.SelectedIndex = (int)Enum.Parse(typeof(M2M2_SENSOR_ADPD_HRM_INPUT_RATE_ENUM_t), ((int)M2M2_SENSOR_ADPD_HRM_INPUT_RATE_ENUM_t.M2M2_SENSOR_ADPD_HRM_INPUT_RATE_50HZ).ToString());
                }
                // This line runs after both branches, so the HRM input rate always ends at 50 Hz
                // whatever the register read above gave.
                cmb_hrm_InputRate.SelectedIndex = (int)Enum.Parse(typeof(M2M2_SENSOR_ADPD_HRM_INPUT_RATE_ENUM_t), ((int)M2M2_SENSOR_ADPD_HRM_INPUT_RATE_ENUM_t.M2M2_SENSOR_ADPD_HRM_INPUT_RATE_50HZ).ToString());

                //ECG_TYPE
                if (uarttransferclass.fsSubscriberList.Contains("SENSORECG_APPLICATION"))
                {

                    //read Reg - DYNAMIC SWITCH : ECG TYPE
                    RegAddr = 0x2;
                    // This ECG read uses the same mapping as Reg_Read: 1 gives SPORT, and anything
                    // else gives MONITOR.
                    ReadStatus = uarttransferclass.ECG_ReadRegister(RegAddr, ref ECG_TYPE);
                    if (ECG_TYPE == 1)
                    {
                        cb_ecgtype.SelectedIndex = 0;
                    }
                    else if (ECG_TYPE == 2)
                    {
                        cb_ecgtype.SelectedIndex = 1;
                    }
                    else
                    {
                        cb_ecgtype.SelectedIndex = 1;
                    }


                    System.Threading.Thread.Sleep(50);

                    //read Reg - DYNAMIC SWITCH : FS
                    RegAddr = 0x0;
                    ReadStatus = uarttransferclass.ECG_ReadRegister(RegAddr, ref ECG_FS);
                    if (ECG_FS == 50 || ECG_FS == 60)
                    {
                        cb_fs_selection.SelectedIndex = 0;
                    }
                    else if (ECG_FS == 100 || ECG_FS == 120)
                    {
                        cb_fs_selection.SelectedIndex = 1;
                    }
                    else if (ECG_FS == 150)
                    {
                        cb_fs_selection.SelectedIndex = 2;
                    }
                    else if (ECG_FS == 200 || ECG_FS == 240)
                    {
                        cb_fs_selection.SelectedIndex = 3;
                    }
                    else if (ECG_FS == 250)
                    {
                        cb_fs_selection.SelectedIndex = 4;
                    }
                    else if (ECG_FS == 300)
                    {
                        cb_fs_selection.SelectedIndex = 5;
                    }
                    else if (ECG_FS == 350)
                    {
                        cb_fs_selection.SelectedIndex = 6;
                    }
                    else if (ECG_FS == 400 || ECG_FS == 480)
                    {
                        cb_fs_selection.SelectedIndex = 7;
                    }
                    else if (ECG_FS == 450)
                    {
                        cb_fs_selection.SelectedIndex = 8;
                    }
                    else if (ECG_FS == 500)
                    {
                        cb_fs_selection.SelectedIndex = 9;
                    }
                    else
                    {
                        cb_fs_selection.SelectedIndex = 1;
                        ECG_FS = 100;
                    }
                }
                else
                {
                    // Without an ECG subscription the boxes start at SPORT and 100 Hz. These
                    // selections run the rate handler, so SAMP_FREQUENCY becomes 100.
                    cb_ecgtype.SelectedIndex = 0;
                    cb_fs_selection.SelectedIndex = 1;
                }

                // m_FrameUpdateRate is used here as a time in milliseconds, giving a 100 ms pause
                // before the converter list is rebuilt.
                Thread.Sleep(m_FrameUpdateRate);
                // The converter list is rebuilt from the hardware ID. Selecting index 0 runs the
                // ADC change handler, so First_Byte_ADC always matches the single item listed.
                cb_ECG_ADC_Selection.Items.Clear();

                // Two byte-order markers with hardware ID 0x8001, and any unknown ID, all give the
                // same single converter item, so First_Byte_ADC becomes 1 for them.
                if ((uarttransferclass.hardware_ID == 0x8001 && uarttransferclass.ByteOrderMarker_ID == 0x0001))
                {
                    cb_ECG_ADC_Selection.Items.Add("AD7689 ADC");
                    cb_ECG_ADC_Selection.SelectedIndex = 0;
                }
                else if ((uarttransferclass.hardware_ID == 0x8001 && uarttransferclass.ByteOrderMarker_ID == 0x0101))
                {
                    cb_ECG_ADC_Selection.Items.Add("AD7689 ADC");
                    cb_ECG_ADC_Selection.SelectedIndex = 0;
                }
                else if (uarttransferclass.hardware_ID == 0x8002)
                {
                    cb_ECG_ADC_Selection.Items.Add("ADPD ADC");
                    cb_ECG_ADC_Selection.SelectedIndex = 0;
                }
                else if (uarttransferclass.hardware_ID == 0x8003)
                {
                    cb_ECG_ADC_Selection.Items.Add("AD5940 ADC");
                    cb_ECG_ADC_Selection.SelectedIndex = 0;
                }
                else
                {
                    cb_ECG_ADC_Selection.Items.Add("AD7689 ADC");
                    cb_ECG_ADC_Selection.SelectedIndex = 0;
                }

                if (uarttransferclass.is_ADPD185_device || uarttransferclass.is_ADPD188_device)
                {
                    cb_fs_selection.SelectedIndex = 0;
                    // Parsing the SPORT value's integer text gives back the same integer, used
                    // directly as the combo box index.
                    cb_ecgtype.SelectedIndex = (int)Enum.Parse(typeof(ECG_Type), ((int)ECG_Type.SPORT).ToString());
                    cb_fs_selection.Enabled = false;
                    cb_ecgtype.Enabled = false;
                    cb_ECG_ADC_Selection.Enabled = false;
                    cmb_hrm_InputRate.Enabled = false;
                }
                else
                {
                    cb_fs_selection.Enabled = true;
                    cb_ecgtype.Enabled = true;
                    cb_ECG_ADC_Selection.Enabled = true;
                }
                // Raised only after every check has passed. CreateView returns false earlier
                // without raising it.
                m_driverclass.is_ppg_ecgopen = true;
                // ECG register 0x4 is written with 1 only when no log file is open and ECG is not
                // already in the sensor list.
                if (!uarttransferclass.is_LogfileOpen && !uarttransferclass.sensorList.Contains("SENSORECG_APPLICATION"))
                {
                    RegAddr = 0x4;
                    bool Status = uarttransferclass.ECG_WriteRegiser(RegAddr, 1);
                }

                // The lead status stays hidden until OnClickStart shows it for SPORT.
                gb_lead.Visible = false;
                // The 185/188 defaults (50 Hz, SPORT) are set again here because the code between
                // may have changed the selections.
                if (uarttransferclass.is_ADPD185_device || uarttransferclass.is_ADPD188_device)
                {
                    cb_fs_selection.SelectedIndex = 0;
                    cb_ecgtype.SelectedIndex = (int)Enum.Parse(typeof(ECG_Type), ((int)ECG_Type.SPORT).ToString());
                }
                // During ECG or PPG logging, Update(true) locks the settings. The warning is
                // skipped on 188 devices only.
                if (uarttransferclass.is_LogfileOpen && (uarttransferclass.sensorList.Contains("SENSORECG_APPLICATION") || uarttransferclass.sensorList.Contains("PPG_APPLICATION")))
                {
                    Update(true);
                    if (!uarttransferclass.is_ADPD188_device)
                    {
                        MetroMessageBox.Show(this, "ECG/PPG Configuration cannot be changed during logging is in progress.\nPlease uncheck the ECG/PPG in logging to change the ecg/ppg configuration", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
            catch (Exception Ex)
            {
                Console.WriteLine(Ex.Message);
            }
            // Focus moves to a neutral group box so no combo box holds the keyboard.
            gb_changefocus.Select();
            // Returns true even when the try block threw partway through, so the caller cannot
            // tell a partial setup from a full one.
            return true;
        }

        /// <summary>
        /// Start sequence: lock the inputs, build the curves, write the PPG and ECG registers that
        /// are not already streaming, show the lead status for SPORT, then start raw data.
        /// </summary>
        protected override bool OnClickStart(ref DriverClass.CurrentView currentview)
        {
            try
            {
                if (!uarttransferclass.is_ADPD185_device && !uarttransferclass.is_ADPD188_device)
                {
                    // These two logging checks apply only to devices other than 185/188.
                    if ((uarttransferclass.fsSubscriberList.Contains("SENSOREDA_APPLICATION") && uarttransferclass.is_LogfileOpen) || (uarttransferclass.fsSubscriberList.Contains("TEMPERATURE_APPLICATION") && uarttransferclass.is_LogfileOpen))
                    {
                        MetroMessageBox.Show(this, "Please stop the EDA and Temperature logging", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                }

                // A blank or zero sample count is reset to the current buffer size before it is
                // read into RollingBufferSize below.
                if (num_samplecount.Text == string.Empty || num_samplecount.Value == decimal.Zero)
                {
                    num_samplecount.Value = RollingBufferSize;
                    num_samplecount.Text = RollingBufferSize.ToString();
                }

                GenerateM2M2Commands.ApplicationType = (APPLICATION_TYPE)Enum.Parse(typeof(APPLICATION_TYPE), ((int)APPLICATION_TYPE.RECORD_APPLICATION).ToString());
                // The ref parameter tells the caller which view now owns the stream.
                currentview = DriverClass.CurrentView.PPG_ECG;

                cmb_hrm_InputRate.Enabled = false;
                // Raised before the curves exist. UpdateGraphView_PPG_ECG relies on the Line_A
                // null check until ZedGraph_Setting below creates them.
                m_driverclass.is_ppg_ecg_playclicked = true;
                // If an ECG file is already open, the next ECG row writes the header again and
                // resets the held HR values.
                savedata_initial_ecg = true;
                PowerCalculationThreadStart();
                // Read after the blank-value guard, so the value is always within the box's 5 to
                // 1000 range.
                RollingBufferSize = (int)(num_samplecount.Value);
                Thread.Sleep(5);
                // With Increment 0 and ReadOnly, the sample count cannot change while streaming.
                // OnClickStop restores Increment 1.
                num_samplecount.Increment = decimal.Zero;
                num_samplecount.ReadOnly = true;
                num_samplecount.Enabled = false;

                cb_fs_selection.Enabled = false;
                cb_ecgtype.Enabled = false;
                cb_ECG_ADC_Selection.Enabled = false;

                // Curves are created after RollingBufferSize is fixed, because each rolling list
                // takes its capacity once at creation.
                ZedGraph_Setting();
                if (uarttransferclass.is_sensorboard3)
                {
                    bool bswitchampl = false;
                    if (m_driverclass.chipid == (int)M2M2_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD4000_DEVICE_ID)
                    {
                        GenerateM2M2Commands.Dev_ID = (M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t)Enum.Parse(typeof(M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t), ((int)M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD4000_DEVICE_ID).ToString());
                    }
                    else if (m_driverclass.chipid == (int)M2M2_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD105_DEVICE_ID)
                    {
                        GenerateM2M2Commands.Dev_ID = (M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t)Enum.Parse(typeof(M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t), ((int)M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD105_DEVICE_ID).ToString());
                    }
                    else
                    {
                        GenerateM2M2Commands.Dev_ID = (M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t)Enum.Parse(typeof(M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t), ((int)M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD105_DEVICE_ID).ToString());
                    }
                    bswitchampl = uarttransferclass.Load_configuration();
                    uarttransferclass.Clock_calibration();
                }

                // With EDA subscribed, MONITOR is forced before the ECG registers are written, so
                // register 0x2 gets 2.
                if (uarttransferclass.fsSubscriberList.Contains("SENSOREDA_APPLICATION"))
                {
                    cb_ecgtype.SelectedIndex = (int)Enum.Parse(typeof(ECG_Type), ((int)ECG_Type.MONITOR).ToString());
                }
                //if ppg data not subscribe, write reg HRM INPUT RATE
                if (!uarttransferclass.sensorList.Contains("PPG_APPLICATION"))
                {
                    if (cmb_hrm_InputRate.SelectedIndex == (int)M2M2_SENSOR_ADPD_HRM_INPUT_RATE_ENUM_t.M2M2_SENSOR_ADPD_HRM_INPUT_RATE_25HZ)
                    {
                        RegAddress = (byte)REG_CONFIG_ADDR_ENUM_t.BOS_STAT_HRMINFREQ_REG_ADDR;
                        regReadValue = 25;
                        SetRegisterValue(RegAddress, regReadValue);
                    }
                    if (cmb_hrm_InputRate.SelectedIndex == (int)M2M2_SENSOR_ADPD_HRM_INPUT_RATE_ENUM_t.M2M2_SENSOR_ADPD_HRM_INPUT_RATE_50HZ)
                    {
                        RegAddress = (byte)REG_CONFIG_ADDR_ENUM_t.BOS_STAT_HRMINFREQ_REG_ADDR;
                        regReadValue = 50;
                        SetRegisterValue(RegAddress, regReadValue);
                    }
                    // Reg_PPG and Reg_ECG are raised only when their registers were written here.
                    uarttransferclass.Reg_PPG = true;
                }
                // The ECG registers are written only when ECG is not already streaming: 0x01
                // converter, 0x2 type (1 SPORT, 2 MONITOR), 0x0 rate in Hz. Writing them during a
                // running stream is avoided.
                if (!uarttransferclass.sensorList.Contains("SENSORECG_APPLICATION"))
                {
                    //write Reg - ADC TYPE
                    RegAddr = 0x01;
                    // First_Byte_ADC comes from the converter handler: 1 or 2, set when CreateView
                    // selected the single listed item.
                    WriteStatus = uarttransferclass.ECG_WriteRegiser(RegAddr, First_Byte_ADC);
                    //write Reg - ECG TYPE
                    if (cb_ecgtype.SelectedIndex == (int)Enum.Parse(typeof(ECG_Type), ((int)ECG_Type.SPORT).ToString()))
                    {
                        RegAddr = 0x2;
                        bool Status = uarttransferclass.ECG_WriteRegiser(RegAddr, 1);
                        m_configmanager.m_ecgtype = ConfigSettingManager.ECG_TYPE.SPORT;
                    }
                    else if (cb_ecgtype.SelectedIndex == (int)Enum.Parse(typeof(ECG_Type), ((int)ECG_Type.MONITOR).ToString()))
                    {
                        RegAddr = 0x2;
                        bool Status = uarttransferclass.ECG_WriteRegiser(RegAddr, 2);
                        m_configmanager.m_ecgtype = ConfigSettingManager.ECG_TYPE.MONITOR;
                    }
                    //write Reg - "FS"
                    RegAddr = 0x0;
                    // SAMP_FREQUENCY is written as Hz. For example, the 200Hz entry (index 3)
                    // writes 200.
                    WriteStatus = uarttransferclass.ECG_WriteRegiser(RegAddr, SAMP_FREQUENCY);
                    m_configmanager.ECG_FS = SAMP_FREQUENCY;
                    uarttransferclass.Reg_ECG = true;
                }
                // The lead-status box appears only for SPORT, the same type for which
                // SetZeroCount_ECG_Info toggles the electrode hint.
                if (cb_ecgtype.SelectedIndex == (int)Enum.Parse(typeof(ECG_Type), ((int)ECG_Type.SPORT).ToString()))
                {
                    gb_lead.Visible = true;
                }
                else if (cb_ecgtype.SelectedIndex == (int)Enum.Parse(typeof(ECG_Type), ((int)ECG_Type.MONITOR).ToString()))
                {
                    gb_lead.Visible = false;
                }

                // Resets the lead icon to "off" before data arrives.
                SetZeroCount_ECG_Info(0);

                // The 500 ms pause lets the register writes finish before raw data is requested.
                Thread.Sleep(500);
                // Raw data starts only after the settings, the curves and the lead icon are ready.
                m_driverclass.Start_RawData();
                is_play_started = true;
                uarttransferclass.is_ppg_started = true;
                m_Pause = false;
            }
            catch (Exception Ex)
            {
                Console.WriteLine(Ex.Message);
            }
            // The base start runs even when the try block threw, and its result becomes the return
            // value.
            return (base.OnClickStart(ref currentview));
        }

        /// <summary>
        /// Unlocks the configuration only when ECG is not being logged, and never on 185/188
        /// devices. Curves are cleared only if a play was started, so stop before start leaves the
        /// graphs alone.
        /// </summary>
        protected override bool OnClickStop()
        {
            try
            {
                GenerateM2M2Commands.ApplicationType = (APPLICATION_TYPE)Enum.Parse(typeof(APPLICATION_TYPE), ((int)APPLICATION_TYPE.RECORD_APPLICATION).ToString());
                m_driverclass.m_currentview = DriverClass.CurrentView.PPG_ECG;
                // Both play flags are cleared, so the clipboard handlers stop raising their flags
                // and Update may read registers again.
                m_driverclass.is_ppg_playclicked = false;
                m_driverclass.is_ppg_ecg_playclicked = false;
                // The counters start from 0, so each graph begins at x = 1 on the next start.
                time_ADPD = 0;
                time_ADXL = 0;
                time_HR = 0;
                time_ECG = 0;
                time_ECG_HR = 0;
                // Undoes the lock from OnClickStart, so the sample count can be changed again.
                num_samplecount.ReadOnly = false;
                num_samplecount.Increment = decimal.One;
                num_samplecount.Enabled = true;

                gb_lead.Visible = false;
                lbl_electrode_info.Visible = false;
                // The settings unlock when no log file is open or ECG is not subscribed. On
                // 185/188 devices they stay locked.
                if (!uarttransferclass.is_LogfileOpen || !uarttransferclass.fsSubscriberList.Contains("SENSORECG_APPLICATION"))
                {
                    if (!uarttransferclass.is_ADPD185_device && !uarttransferclass.is_ADPD188_device)
                    {
                        cb_fs_selection.Enabled = true;
                        cb_ecgtype.Enabled = true;
                        cb_ECG_ADC_Selection.Enabled = true;
                    }
                }
                if (is_play_started)
                {
                    clearZedgraphListItems();
                }
                is_play_started = false;
            }
            catch (Exception Ex)
            {
                Console.WriteLine("Exception in PPG_ECG onclick stop\n" + Ex);
            }
            return (true);
        }
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private ZedGraph.ZedGraphControl zedGraph_ADPD;
        private ZedGraph.ZedGraphControl zedGraph_ADXL;
        private ZedGraph.ZedGraphControl zedGraph_PPG_HR;
        private ZedGraph.ZedGraphControl zedGraph_ECG;
        private ZedGraph.ZedGraphControl zedGraph_ECG_HR;
        private System.Windows.Forms.GroupBox gb_changefocus;
        private MetroFramework.Controls.MetroLabel label3;
        private System.Windows.Forms.NumericUpDown num_samplecount;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.GroupBox gb_lead;
        private System.Windows.Forms.PictureBox pb_info;
        private System.Windows.Forms.Label lbl_hr;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        public CheckBox cb_log_agc;
        public CheckBox cb_ppgLogging;
        /// <summary>
        /// Marks cb_log_agc in Update when AGC logging is checked but no log file is open. Dispose
        /// releases it.
        /// </summary>
        private System.Windows.Forms.ErrorProvider errorprovider_AGC = new System.Windows.Forms.ErrorProvider();
        private MetroFramework.Controls.MetroLabel lbl_hrm_InputRate;
        private MetroFramework.Controls.MetroLabel lbl_ecgtype;
        private MetroFramework.Controls.MetroLabel label2;
        private MetroFramework.Controls.MetroLabel label1;
        private MetroFramework.Controls.MetroComboBox cmb_hrm_InputRate;
        private MetroFramework.Controls.MetroComboBox cb_ecgtype;
        private MetroFramework.Controls.MetroComboBox cb_fs_selection;
        private MetroFramework.Controls.MetroComboBox cb_ECG_ADC_Selection;
        private System.Windows.Forms.GroupBox groupBox1;
        private MetroFramework.Controls.MetroCheckBox cbSaveRawData_PPG;
        private MetroFramework.Controls.MetroCheckBox cbSaveRawData_ECG;
        private System.Windows.Forms.GroupBox gb_save_data;
        private System.Windows.Forms.Label lbl_electrode_info;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;

        /// <summary>
        /// Copies one packet's PPG, motion and ECG fields into locals, then resets them in the
        /// packet. A later call with the same packet then sees the "empty" values (-1 for PPG, 0
        /// for the rest) and skips drawing and saving, so each reading is handled once.
        /// </summary>
        protected override bool DataHandler(DataPacketClass datapacket)
        {
            try
            {
                if (datapacket != null)
                {
                    // -1 marks "no PPG sample in this packet". It is tested below and in
                    // SaveRawData, so it must stay equal to the value written back to
                    // datapacket.PPG_ADPD_DATA.
                    double data_A = -1;
                    double data_B = -1;
                    int data_x = 0;
                    int data_y = 0;
                    int data_z = 0;
                    int PPG_HR = 0;
                    UInt16 data_sport = 0;
                    UInt16 data = 0;
                    UInt16 data_monitor = 0;
                    UInt16 data_HR_SPORT = 0;
                    UInt16 data_ECGINFO = 0;

                    // Each cast to UInt16 keeps only the low 16 bits in the default unchecked
                    // context. For example, 70000 becomes 4464.
                    data_monitor = (UInt16)datapacket.ECG_HR_DATA;
                    data_HR_SPORT = (UInt16)datapacket.ECG_HR_DATA_SPORT;

                    // ECG_DATA goes into data_sport and ECG_DATA_SPORT into data. Both the graph
                    // call and SaveRawData_ECG depend on this order, so change all three together.
                    data_sport = (UInt16)datapacket.ECG_DATA;
                    data = (UInt16)datapacket.ECG_DATA_SPORT;
                    data_ECGINFO = (UInt16)datapacket.ECG_INFO;
                    // Clearing each field right after reading it means only the next write into
                    // the packet can refill it.
                    datapacket.ECG_DATA = 0;
                    datapacket.ECG_DATA_SPORT = 0;


                    datapacket.ECG_HR_DATA = 0;
                    datapacket.ECG_HR_DATA_SPORT = 0;
                    datapacket.ECG_INFO = 0;

                    // The PPG debug array is read by fixed position: 0 timestamp, 1 library state,
                    // 2 HR, 3 confidence, 4 HR type, 5 RR interval, 6..15 debug info. It must hold
                    // at least 16 entries.
                    m_ppg_stream.TIMESTAMP = (UInt32)datapacket.PPG_DEBUG_DATA[0];
                    // Fields are copied by fixed index. An array shorter than 16 entries throws,
                    // and the catch below skips the whole reading.
                    m_ppg_stream.ADPD_LIBSTATE = (UInt16)datapacket.PPG_DEBUG_DATA[1];
                    m_ppg_stream.HR = (UInt16)datapacket.PPG_DEBUG_DATA[2];
                    m_ppg_stream.CONFIDENCE = (UInt16)datapacket.PPG_DEBUG_DATA[3];
                    m_ppg_stream.HR_TYPE = (UInt16)datapacket.PPG_DEBUG_DATA[4];
                    m_ppg_stream.RR_INTERVEL = (UInt16)datapacket.PPG_DEBUG_DATA[5];

                    // Entries 6 to 15 fill DEBUG_INFO[0] to DEBUG_INFO[9].
                    for (int i = 0; i < 10; i++)
                    {
                        m_ppg_stream.DEBUG_INFO[i] = (UInt16)datapacket.PPG_DEBUG_DATA[i + 6];
                    }

                    data_A = datapacket.PPG_ADPD_DATA;
                    data_x = (int)datapacket.PPG_ADXL_DATA[0];
                    data_y = (int)datapacket.PPG_ADXL_DATA[1];
                    data_z = (int)datapacket.PPG_ADXL_DATA[2];
                    // The PPG HR comes from debug entry 2 and stays in Q4 form until the graph and
                    // save methods convert it.
                    PPG_HR = m_ppg_stream.HR;
                    // Reset to the -1 sentinel, not 0, so a real zero reading from the optical
                    // sensor is not confused with "no sample".
                    datapacket.PPG_ADPD_DATA = -1;

                    datapacket.ECG_DATA = 0;
                    datapacket.ECG_DATA_SPORT = 0;

                    // The arrays are cleared in place, not replaced, because the packet object is
                    // reused for the next reading.
                    Array.Clear(datapacket.PPG_ADXL_DATA, 0, datapacket.PPG_ADXL_DATA.Length);
                    Array.Clear(datapacket.PPG_DEBUG_DATA, 0, datapacket.PPG_DEBUG_DATA.Length);

                    // The packet is emptied before this test, so readings that arrive while paused
                    // are dropped, not held for later.
                    if (!m_Pause)
                    {
                        // Draws when any PPG, motion or ECG field carries data. The monitor HR is
                        // tested outside the negation, so a packet with only a monitor HR still
                        // updates the graphs.
                        if (!((data_A == -1) && data_x == 0 && data_y == 0 && data_z == 0 && PPG_HR == 0 && data == 0 && data_sport == 0 && data_HR_SPORT == 0) || data_monitor != 0)
                        {
                            // Called on the data thread, this only queues the graph work with
                            // BeginInvoke, so the saves below may run before the graph is drawn.
                            UpdateGraphView_PPG_ECG(data_A, data_B, data_x, data_y, data_z, PPG_HR, data, data_sport, data_HR_SPORT, data_monitor, data_ECGINFO);

                            // PPG rows are saved when there is an optical or motion sample, or
                            // when only a new PPG HR arrived. SaveRawData then returns early on
                            // the -1 sentinel after noting the HR.
                            if (!((data_A == -1) && data_x == 0 && data_y == 0 && data_z == 0) || PPG_HR != 0)
                            {
                                // Motion-only readings reach SaveRawData too, but the -1 optical
                                // value makes it return before writing a row.
                                SaveRawData(data_A, data_x, data_y, data_z, PPG_HR);
                            }
                            // ECG rows are saved only when a waveform sample is present. A packet
                            // with only an ECG HR updates the graph but writes no file row.
                            if (data != 0 || data_sport != 0)
                            {
                                // data and data_sport are passed in swapped order, matching the
                                // swap made when they were read from the packet.
                                SaveRawData_ECG(data, data_sport, data_HR_SPORT, data_monitor, data_ECGINFO);
                            }
                        }
                        else
                        {
                            // A short sleep when the packet was empty, so the caller's polling
                            // loop does not spin at full CPU.
                            System.Threading.Thread.Sleep(2);
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                Console.WriteLine("**** Exception occurred in DataHandler ****" + Ex.Message);
            }
            // DataHandler returns true on every path, including after an exception.
            return (true);
        }
        /// <summary>
        /// Releases only the two error providers. The file writers are closed through the save
        /// boxes.
        /// </summary>
        public void Dispose()
        {
            // Each error provider is released here. The file writers are not, so a checked save
            // box keeps its file open.
            errorprovider.Dispose();
            errorprovider_AGC.Dispose();
            GC.SuppressFinalize(this);
        }
                        
    }
}
