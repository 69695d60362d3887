/*
 * Implements the MEF-exported "AD8233 ECG App" view, which holds the ECG, heart-rate and FFT
 * graphs and reaches the device through shared singletons such as the driver, the UART transfer
 * class and the command serializer. The constructor reads its FFT, averaging, median and Q-offset
 * settings from appSettings and fills several integer lookup lists. No_ps_stoplogging stops
 * logging and turns the raw M2M2 log into JSON on the calling thread. It then starts a JSON-to-CSV
 * conversion through an asynchronous delegate, and CSVconversionCompleted finishes that work on
 * the UI thread and prunes the output folder. Update is the broadcast entry point from the view
 * manager: it shows or hides the view, stops and later restarts ECG streaming around get/set
 * control, and clears the logging stop flags that No_ps_stoplogging raises.
 */
using Analog.Generic;
using Analog.NetworkTransferClass;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ZedGraph;
using System.Linq;
using Analog.CfgSupport;
using Analog.DriverClasses;
using System.Threading;
using System.Configuration;
using Analog.Register;
using Analog.NetworkDataTransfer;
using Analog.QRSDetector;
using M2M2toJSON;
using MetroFramework.Controls;

namespace Analog.Views
{
    /// <summary>
    /// ECG Class to Import under MEF -> Composition Container
    /// </summary>
    [Export(typeof(IViewsInterface))]
    public partial class ECG : TemplateViewClass, IViewsInterface, IDisposable
    {
        /// <summary>
        /// Set only when a play button was active while the log was closed; it gates the status-bar
        /// messages of both conversion steps and is cleared once the CSV step reports completion or
        /// fails.
        /// </summary>
        bool is_conversion_started = false;
        /// <summary>
        /// Started by No_ps_stoplogging with a 10 s interval; time_Tick stops it on its first tick,
        /// so it fires once per start.
        /// </summary>
        private System.Windows.Forms.Timer timer_status = new System.Windows.Forms.Timer();
        /// <summary>
        /// Process-wide singletons: flags written here on uarttransferclass, m_driverclass or
        /// highlevelwindow are the same objects other views read.
        /// </summary>
        private readonly DriverClass m_driverclass = DriverClass.Instance;
        private readonly M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        private readonly M2M2CommandSerializer GenerateM2M2Commands = M2M2CommandSerializer.Instance;
        private readonly ViewsMEFHandler views = ViewsMEFHandler.Instance;
        /// <summary>
        /// Filled from ViewsMEFHandler.Instance in CSVconversionCompleted just before it is used to
        /// notify the ADXL view.
        /// </summary>
        private ViewsMEFHandler m_views;
        private readonly ConfigSettingManager m_configmanager = ConfigSettingManager.Instance;
        private MathOperation mathOperationInst = MathOperation.Instance;
        private readonly DevCfgClass m_cfgsupport = DevCfgClass.Instance;
        private HighLevelADPDCL highlevelwindow = HighLevelADPDCL.Instance;
        protected Analog.Register.RegisterClass m_rc = Analog.Register.RegisterClass.ADPDRegInstance;
        protected BitValuesClass m_bvc = new BitValuesClass();
        private readonly UDPTransferClass m_udp = UDPTransferClass.Instance;

        private object m_lock = new Object();
        uint cfg_address = 0x1;
        uint cfg_value = 0x8;
        uint value = 0xA;
        uint rr = 0x0;

        private Point location;
        /// <summary>
        /// Starts at 3 and is replaced by ECG_MEDIAN_SIZE from appSettings in the constructor when
        /// that key exists.
        /// </summary>
        uint ECG_MEDIAN = 3;
        private double timeX1X2Y1Y2;
        private int time_HR;
        private int RollingBufferSize = 500;
        private int RATE_FFT;
        private int SAVE_SAMPLECOUNT = 0;
        private int m_X1X2Y1Y2RefreshCnt = 0;
        private uint Prev_HR_Info = 2;
        private float line_width = 2f;
        public ushort ADC;

        public ushort SAMP_FREQUENCY = 0;
        public ushort FS = 0;
        public uint ECG_TYPE = 0x0;
        public uint ECG_DETECT = 0x0;
        public uint ECG_FILTER = 0x0;
        public uint ECG_FS = 0x0;
        public double CUT_OFF_FS2 = 0;
        private double ecg_info = 0;
        const string ECG_TYPE_SPORT = "SPORT";
        const string ECG_TYPE_MONITOR = "MONITOR";

        public byte Second_Byte_ADC;
        public byte First_Byte_detect;
        public byte Second_Byte_detect;
        public byte First_Byte_filter;
        public byte Second_Byte_filter;
        public byte First_Byte;
        public byte Second_Byte;

        private string OldCutofffreq1;
        private string OldCutofffreq2;

        private double Effective_SF;
        private double hr_sport;
        private double hr_monitor;
        /// <summary>
        /// Records the final flag passed to DestroyView.
        /// </summary>
        private bool m_finalDestroy;   // Track final destroy disposable status
        private bool is_play_started = false;
        public bool is_fft_sample_changed = false;
        private int previous_fs_index = 1;
        List<bitmapeditor.CheckBox_ThreeState> slot_List;
        List<TableLayoutPanel> slotcolorstable_List;
        public List<string> lowPowerGetslot_List = new List<string>();
        /// <summary>
        /// Filled in the constructor with consecutive integers starting at 0.
        /// </summary>
        private List<int> minLengthValues = new List<int>();
        private List<int> cb16Values1 = new List<int>();
        private List<int> cb64Values1 = new List<int>();
        private List<int> cb64Values2 = new List<int>();
        private List<int> cb256Values1 = new List<int>();
        private List<int> cb256Values2 = new List<int>();
        IEnumerable<Analog.QRSDetector.IECG> ecgPlugins;
        Analog.QRSDetector.IECG currentEcgPlugin;
        string dataValue;
        private CoolidgeDataPacket CL_datasamples;

        FilterPropertyClass filter_property_inst = FilterPropertyClass.Instance;

        private ClosingView m_closingDelegate = null;
        private byte RegAddr = 0;
        private readonly CTRCalculation m_CTRCalc = CTRCalculation.CTRInstance;
        private readonly UVCalculation m_UVCalc = UVCalculation.UVInstance;

        private double dataDark1 = 0, dataSignal1 = 0, dataDark2 = 0, dataSignal2 = 0;
        private readonly string m_viewName = "AD8233 ECG App";

        private System.IO.StreamWriter saveHR = null;
        private bool WriteStatus = false;
        private bool ReadStatus = false;
        private int icount = 0;
        private ErrorProvider errorprovider = new ErrorProvider();
        private ErrorProvider errorprovider_f1 = new ErrorProvider();
        private ErrorProvider errorprovider_f2 = new ErrorProvider();


        private string strAmp = "Amplitude (LSBs)";
        private string strCTR = "CTR (nA/mA)";
        private string strPTR = "PTR (nW/mW)";
        private string struV = "Volt (µV)";

        private string strSeconds = "Seconds ";
        private string strSamples = "Samples ";

        List<double> qoffsetECG = new List<double>();

        private string strSampleAverage = "";
        private string strSAMPLECOUNT = "";
        private string strRATE_FFT = "";
        private string strQOffset = "";
        private System.Windows.Forms.Timer timerEnabledLogging = new System.Windows.Forms.Timer();


        private string strKadjust = "";

        private int SAMPLECOUNT = 0;
        /// <summary>
        /// Starts at 10 and is replaced by the SAMPLE_AVERAGE setting in the constructor.
        /// </summary>
        private int SAMPLE_AVERAGE = 10;
        private int XAxisScale = 0;
        private int YAxisScale = 1;

        private string m_CurrentTabName = "Time View";

        private string measuredODR = "";
        private string calcODR = "";
        private string droppedSamples = "";

        IPointListEdit pFFT_Ch1;

        private double[] FFT_3hz = new double[1000];
        private double[] FFT_10hz = new double[1000];
        private double[] FFT_20hz = new double[1000];

        private List<double> FFT_List_Ch1 = new List<double>();
        private double[] positiveFreq = new double[12];
        private double[] NumeratorCoeffs = new double[9];
        private double[] DenominatorCoeffs = null;

        private double Scalfac = 0.0;
        private double[] FilterCoeffs = new double[8];

        private List<Color> Dark1_Curve_Color = new List<Color>();
        private List<Color> Dark2_Curve_Color = new List<Color>();
        private List<Color> Signal1_Curve_Color = new List<Color>();
        private List<Color> Signal2_Curve_Color = new List<Color>();

        private bool exporttoclipboard_HR = false;
        private bool exporttoclipboard_FFT = false;
        private bool exporttoclipboard = false;
        private string datatoexport = "";
        private string datatoexport_FFT = "";
        private string datatoexport_HR = "";

        // Parameter for Driver
        public bool is_highlevelopen = false;
        /// <summary>
        /// Raised by initEcgFileRead only when ECG_SIMULATION is exactly "ENABLE".
        /// </summary>
        public bool isApplyECGSimulation = false;
        public bool is_QoffsetOFF = false;
        bool collectRawData = false;
        StreamReader ecgDataFileReader = null;

        private string prev_index_getSlot_A = "";
        private string prev_index_getSlot_B = "";

        // For JSON Logging
        LogConversion_Delegate csvConversionDelegate = null;
        /// <summary>
        /// Holds the handle from BeginInvoke; CSVconversionCompleted receives the same object and
        /// calls EndInvoke on it.
        /// </summary>
        IAsyncResult conversionAsyncResult = null;
        public bool is_convert = true;

        // Controls
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private GraphPane DataXYPane;
        private GraphPane DataXYPane_HR;
        private GraphPane DataXYPane_FFT;
        private LineItem ECGLine;
        private LineItem ECGLine_SPORT;
        private LineItem HRLine;
        private LineItem HRLine_1;
        private LineItem FFTLine;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private ZedGraphControl zedGraph_HR;
        private System.Windows.Forms.Label lbl_hr;
        private System.Windows.Forms.GroupBox gb_ecg;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private ZedGraphControl zedGraph_ECG;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.GroupBox gb_Scale;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel16;
        private System.Windows.Forms.GroupBox gb_fftsamples;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel12;
        private System.Windows.Forms.NumericUpDown num_FFTSamples;
        private System.Windows.Forms.GroupBox gb_HPF;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel17;
        private ZedGraphControl zedGraphControl_ECG_FFT;
        private IPointListEdit pFFTList_Ch1;
        private System.Windows.Forms.PictureBox pb_hr_waiting;
        private System.Windows.Forms.GroupBox gb_hr;
        private MetroLabel label2;
        private MetroComboBox cb_fs_selection;
        private MetroComboBox cb_ecgtype;
        private MetroLabel label3;
        private MetroComboBox cb_ECG_ADC_Selection;
        private MetroLabel label46;
        private MetroComboBox cmb_AxisType;
        private MetroComboBox cmb_ScaleType;
        private MetroLabel UpperCutOffFreq;
        private MetroCheckBox cb_HPF;
        private MetroLabel LowerCutOffFreq;
        private MetroTextBox tb_LowerCutOffFreq;
        private MetroTextBox tb_HigherCutOffFreq;
        private MetroButton btn_apply;
        private MetroTabControl tabControl;
        private MetroTabPage TabPage1;
        private MetroTabPage TabFrequency;
        private System.Windows.Forms.Label lbl_electrode_info;
        private TextObj text;
        private MetroComboBox cmb_Filter;
        private System.Windows.Forms.NumericUpDown nud_filtertap;
        private MetroLabel lbl_TabCount;
        public MetroComboBox cmb_getSlot_A;
        private System.Windows.Forms.GroupBox gb_Slot;
        private System.Windows.Forms.GroupBox gb_ECGType;
        private System.Windows.Forms.GroupBox gb_filterSetting;
        private MetroLabel lbl_filterType;
        private System.Windows.Forms.PictureBox pb_Lead;

        /// <summary>
        /// Stops logging for the no_ps case in two stages: a synchronous M2M2-to-JSON parse, then
        /// an asynchronous JSON-to-CSV conversion whose completion arrives in
        /// CSVconversionCompleted. Exceptions are only written to the console.
        /// </summary>
        public void No_ps_stoplogging()
        {
            is_conversion_started = false;
            csv_writerClass conversion = null;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Nothing is done unless the UART transfer class is in the no_ps mode.
                if (uarttransferclass.is_no_ps == true)
                {
                    uarttransferclass.is_save_rawdata = false;
                    GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.PPG;
                    uarttransferclass.is_LogADPDEnable = false;
                    // This stop flag stays raised only briefly: the Update(true) call below clears
                    // it again.
                    uarttransferclass.is_LogADPDEnable_Stop = true;
                    if (uarttransferclass.is_save_rawdata == false)
                    {
                        // The writer is closed and nulled before parsing, so no further raw
                        // samples reach the file being parsed and a later call skips this block.
                        if (uarttransferclass.rawdataFileWriter != null)
                        {
                            uarttransferclass.rawdataFileWriter.Close();
                            uarttransferclass.rawdataFileWriter = null;
                            Cursor.Current = Cursors.WaitCursor;
                            // The in-progress status text, and with it the is_conversion_started
                            // flag, appears only while an ADPD or ECG play is active.
                            if (m_driverclass.is_adpd_playclicked || m_driverclass.is_ecg_playclicked)
                            {
                                toolStripLoggingStatus.Text = "M2M2 TO JSON Conversion is in progress...";
                                is_conversion_started = true;
                                Refresh();
                            }
                            // Runs on the calling thread, so the UI waits until the whole log has
                            // been parsed. The output base path is FS_Out_FilePath, which the CSV
                            // step below reads with ".json" appended.
                            uarttransferclass.jsonLog.ParseM2M2LogFile(uarttransferclass.Enc_Password, uarttransferclass.save_rawdata_path, TemplateViewClass.FS_Out_FilePath, uarttransferclass.JSON_Version, uarttransferclass.App_Version, false);
                            if (is_conversion_started)
                            {
                                toolStripLoggingStatus.Text = "M2M2 TO JSON Conversion Completed.";
                            }
                            Cursor.Current = Cursors.Default;
                        }
                    }
                    // Runs this view's own Update with true. Among other things it clears
                    // is_LogADPDEnable_Stop and is_LogECGEnable_Stop.
                    Update(true);
                    if (is_conversion_started)
                    {
                        toolStripLoggingStatus.Text = "JSON TO CSV Conversion is in progress...";
                    }
                    // The CSV writer is created fresh for each stop, and the delegate keeps a
                    // reference to it until EndInvoke runs in the callback.
                    conversion = new csv_writerClass();
                    csvConversionDelegate = new LogConversion_Delegate(conversion.Compute_Json);
                    string filepath = FS_Out_FilePath + ".json";
                    // Runs asynchronously. CSVconversionCompleted runs on a thread-pool thread
                    // when the conversion finishes, and EndInvoke is called on this result there.
                    conversionAsyncResult = csvConversionDelegate.BeginInvoke(filepath, CSVconversionCompleted, null);
                    // Removing the handler before adding it keeps one subscription, so repeated
                    // stops do not make time_Tick run several times per tick.
                    timer_status.Tick -= time_Tick;
                    timer_status.Tick += time_Tick;
                    timer_status.Interval = 10000;
                    timer_status.Start();
                }
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
            }
        }

        /// <summary>
        /// Clears the status and "open log" texts only if the CSV step has already reported
        /// completion. It stops the timer whatever the text is.
        /// </summary>
        public void time_Tick(object sender, EventArgs e)
        {
            try
            {
                if (toolStripLoggingStatus.Text == "JSON TO CSV Conversion Completed.")
                {
                    toolStripLoggingStatus.Text = "";
                    toolStripLoggingOpen.Text = "";
                }
                timer_status.Stop();
            }
            catch (Exception exception)
            {
                Console.WriteLine("time_tick", exception.Message);
            }
        }

        /// <summary>
        /// Callback for the asynchronous CSV conversion. It is called on a worker thread and hands
        /// itself over to the UI thread first. It updates the status bar, tells the ADXL view to
        /// refresh when ECG logging is active, and then cleans up the output folder.
        /// </summary>
        public void CSVconversionCompleted(System.IAsyncResult asyncResult)
        {
            if (InvokeRequired)
            {
                // Re-queues the same call on the UI thread, because the status strip and cursor
                // must not be touched from the worker thread.
                BeginInvoke(new Action<System.IAsyncResult>(CSVconversionCompleted), asyncResult);
                return;
            }
            bool converted = false;
            try
            {
                // EndInvoke returns Compute_Json's bool result and rethrows any exception it
                // raised. That exception is caught here, so converted stays false.
                converted = ((LogConversion_Delegate)((System.Runtime.Remoting.Messaging.AsyncResult)asyncResult).AsyncDelegate).EndInvoke(asyncResult);
            }
            catch (Exception exc)
            {
                Console.WriteLine("JSON TO CSV Conversion error: " + exc.Message);
            }
            // A failed or unsuccessful conversion only resets the flag and cursor; the status text
            // is left as it was and no files are deleted.
            if (!converted)
            {
                is_conversion_started = false;
                Cursor.Current = Cursors.Default;
                return;
            }
            // File names containing any of these four fragments survive the clean-up; every other
            // file in the folder is deleted.
            string statfilename1 = "Channel1";
            string statfilename2 = "Summary";
            string statfilename3 = "ADXLAppStream";
            string statfilename4 = "IntStatus";
            m_views = ViewsMEFHandler.Instance;
            if (is_conversion_started)
            {
                toolStripLoggingStatus.Text = "JSON TO CSV Conversion Completed.";
                toolStripLoggingOpen.Text = "Click to open log";
                is_conversion_started = false;
            }
            // The ADXL view is refreshed only while the shared ADXL status string reads exactly
            // "ECG logging in progress".
            if (uarttransferclass.adxl_logStatus == "ECG logging in progress")
            {
                m_views.Update("ADXL Device", true);
            }
            try
            {
                // Lists every file in the fsout folder, not only the ones produced by this
                // conversion.
                string[] listOfFiles = Directory.GetFiles(fsout);
                // When Keep_CSVSubFiles is true, nothing is deleted and the cursor is not reset
                // here.
                if (uarttransferclass.Keep_CSVSubFiles == false)
                {
                    foreach (var item in listOfFiles)
                    {
                        if (item != null)
                        {
                            // The match ignores case because both sides are upper-cased. For
                            // example, "run_summary.csv" contains "SUMMARY" and is kept, while a
                            // name containing none of the four fragments is deleted.
                            if (item.ToUpper().Contains(statfilename1.ToUpper()) || item.ToUpper().Contains(statfilename2.ToUpper()) || item.ToUpper().Contains(statfilename3.ToUpper()) || item.ToUpper().Contains(statfilename4.ToUpper()))
                            {
                            }
                            else
                            {
                                File.Delete(item);
                            }
                        }
                        else
                        {
                            Console.WriteLine("files not available to delete");
                        }
                    }
                    Cursor.Current = Cursors.Default;
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine("file deletion problem", exception);
            }           
        }

        /// <summary>
        /// Reads the ECG simulation switch and the simulated data file path from appSettings. A
        /// failure is only logged.
        /// </summary>
        private void initEcgFileRead()
        {
            try
            {
                // Forces appSettings to be re-read from the configuration file on disk, so edits
                // made while the application runs are seen.
                ConfigurationManager.RefreshSection("appSettings");
                string appSettings = ConfigurationManager.AppSettings["ECG_SIMULATION"];
                if (appSettings != null)
                {
                    // A non-null value other than "ENABLE" leaves isApplyECGSimulation unchanged
                    // instead of clearing it.
                    if (appSettings == "ENABLE")
                    {
                        isApplyECGSimulation = true;
                    }
                }
                else
                {
                    isApplyECGSimulation = false;
                }

                string appSettings2 = ConfigurationManager.AppSettings["ECG_LOG_FILE"];
                if (appSettings2 != null)
                {
                    // The configured name is joined to SampleLogDir by plain string concatenation,
                    // with no separator added.
                    ECGRawDataFilePath = SampleLogDir + appSettings2;
                }
                else
                {
                    ECGRawDataFilePath = SampleLogDir + @"ECG_Data.txt";
                }
            }
            catch (Exception exc)
            {
                Console.WriteLine("Exception in initEcgFileRead API = " + exc);
            }

        }

        /// <summary>
        /// Class to Implement IViews Interface and
        /// Implement Internal Class to implement IDisposable
        /// </summary>

        public ECG()
        {
            try
            {
                // Both handler references are cleared before the designer controls are built; the
                // view manager sets them afterwards.
                ClosingDelegate = null;
                ViewHandler = null;
                InitializeComponent();

                location = this.Location;

                strSAMPLECOUNT = System.Configuration.ConfigurationManager.AppSettings["NPOINT_FFT"];
                // Convert.ToInt32 turns a missing key (null) into 0. A non-numeric value throws,
                // and the outer catch then skips all later settings and the list fills.
                SAMPLECOUNT = Convert.ToInt32(strSAMPLECOUNT);
                // NumericUpDown rejects a value outside its Minimum/Maximum with an exception,
                // which also ends the constructor early through the outer catch.
                num_FFTSamples.Value = SAMPLECOUNT;

                strRATE_FFT = System.Configuration.ConfigurationManager.AppSettings["RATE_FFT"];
                RATE_FFT = Convert.ToInt32(strRATE_FFT);

                strSampleAverage = System.Configuration.ConfigurationManager.AppSettings["SAMPLE_AVERAGE"];
                SAMPLE_AVERAGE = Convert.ToInt32(strSampleAverage);

                string ad_pd_key = System.Configuration.ConfigurationManager.AppSettings["ADPD-SECURITYKEY"];

                var str_ecg_median_size = ConfigurationManager.AppSettings["ECG_MEDIAN_SIZE"];
                if (str_ecg_median_size != null)
                {
                    ECG_MEDIAN = Convert.ToUInt32(str_ecg_median_size);
                }
                else
                {
                    ECG_MEDIAN = 3;
                }                                             

                // The inner try makes a malformed SAMPLE_Q_OFFSET fall back to 5 without aborting
                // the rest of the constructor.
                try
                {
                    strQOffset = System.Configuration.ConfigurationManager.AppSettings["SAMPLE_Q_OFFSET"];
                    if (strQOffset != null)
                    {
                        sampleQOffset = Convert.ToInt32(strQOffset);
                    }
                    else
                    {
                        sampleQOffset = 5;
                    }
                }
                catch (Exception exc)
                {
                    sampleQOffset = 5;
                    Console.WriteLine(exc.Message);
                }

                // Each list receives 0 up to its count minus one: cb16Values1 gets 0..8 (nine
                // entries), the cb64 lists get 0..63, and minLengthValues and the cb256 lists get
                // 0..255.
                for (int i = 0; i < 256; i++)
                {
                    // store mindbuffer length values
                    minLengthValues.Add(i);
                }

                for (int i = 0; i < 9; i++)
                {
                    // store cb16 values
                    cb16Values1.Add(i);
                }

                for (int i = 0; i < 256; i++)
                {
                    // store cb256 values
                    cb256Values1.Add(i);
                }

                for (int i = 0; i < 256; i++)
                {
                    // store cb256 values
                    cb256Values2.Add(i);
                }

                for (int i = 0; i < 64; i++)
                {
                    // store cb64 values
                    cb64Values1.Add(i);
                }

                for (int i = 0; i < 64; i++)
                {
                    // store cb64 values
                    cb64Values2.Add(i);
                }
            }
            catch (Exception exc)
            {
                System.Console.WriteLine(exc.Message);
            }
        }
        /// <summary>
        /// The same name is passed to the closing delegate in OnClosing.
        /// </summary>
        public string GetName { get { return m_viewName; } }

        // Singleton implementation
        public static ECG Instance
        {
            get
            {
                return m_instance;
            }
        }

        public ViewsMEFHandler ViewHandler { get; set; }

        /// <summary>
        /// Tears the view down by shutting the device, closing the high-level and calibration
        /// windows, and hiding the form. It returns true even when a step throws.
        /// </summary>
        public bool DestroyView(bool final = false)
        {
            try
            {
                // Release the resource held on COM Port
                ShutDownDevice();

                // The high-level window's refresh handler runs before the window is closed.
                if (uarttransferclass.is_adpd_highlevel_opened == true)
                {
                    highlevelwindow.btn_Refresh_Click(null, null);
                    highlevelwindow.Close();
                }

                if (m_calibration != null)
                {
                    // Calibration defaults are restored only when that window is still open, and
                    // the open flag is cleared first.
                    if (m_calibration.IsWindowOpen == true)
                    {
                        m_calibration.IsWindowOpen = false;
                        m_calibration.calib_default_settings();
                        m_calibration.Close();
                    }
                }                

                // The form is hidden, not disposed, so the view can be shown again later.
                Hide();
                // Mark as final destroy, so that View Factory
                // Will not Export!
                m_finalDestroy = final;
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
            }
            // Return success
            return true;
        }

        /// <summary>
        /// Reports the view as a time-domain view.
        /// </summary>
        public ViewType GetViewType { get { return ViewType.Time; } }

        public ClosingView ClosingDelegate
        {
            set
            {
                m_closingDelegate = value;
            }
            get
            {
                return m_closingDelegate;
            }
        }

        /// <summary>
        /// Notifies the registered closing delegate with the view name, hides any calibration
        /// window and clears the driver's calibration flag.
        /// </summary>
        protected override bool OnClosing()
        {
            try
            {
                // Tell the World! we are closing...
                if (m_closingDelegate != null)
                {
                    m_closingDelegate(m_viewName);
                }
                
                if (m_calibration != null)
                {
                    m_calibration.Hide();
                    m_driverclass.is_calibrationopen = false;
                }
                                
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
            }
            // Always return True as we do NOT
            // want users to close the Tab by mistake
            return true;
        }


        /// <summary>
        /// Handles broadcasts from the view manager. True runs the show, status and control
        /// hand-off steps; false hides the view. Both cases then clear the stop flags and consume a
        /// pending FFT sample change.
        /// </summary>
        public void Update(Object obj)
        {           
            try
            {
                // Convert.ToBoolean accepts a bool or a string such as "True", and turns a null
                // object into false.
                bool state = System.Convert.ToBoolean(obj);
                if (state)
                {                                      
                    // For the OPTICAL build, the shared ADPD status moves one step per call: "Adxl
                    // logging in progress" becomes the completed message, and the completed
                    // message becomes empty.
                    if (System.Configuration.ConfigurationManager.AppSettings["VSM_TYPE"] == "OPTICAL")
                    {
                        if (uarttransferclass.adpd_logStatus == "Adxl logging in progress")
                        {
                            uarttransferclass.adpd_logStatus = "JSON TO CSV Conversion Completed.";
                            toolStripLoggingStatus.Text = uarttransferclass.adpd_logStatus;
                        }
                        else if (uarttransferclass.adpd_logStatus == "JSON TO CSV Conversion Completed.")
                        {
                            uarttransferclass.adpd_logStatus = "";
                            toolStripLoggingStatus.Text = uarttransferclass.adpd_logStatus;
                        }
                    }

                    if (uarttransferclass.is_reconnect_device)
                    {
                        this.Visible = true;
                    }

                    // When another component takes control while ECG is streaming, streaming is
                    // stopped and "ECG" is added to viewplayList, so the set-control branch below
                    // knows to restart it.
                    if (uarttransferclass.isGetControl)
                    {
                        if (m_driverclass.is_ecg_playclicked)
                        {
                            GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ECG;
                            InvokeStop();
                            uarttransferclass.viewplayList.Add(M2M2CommandSerializer.APPLICATION_TYPE.ECG.ToString());
                        }
                    }

                    if (uarttransferclass.isSetControl)
                    {
                        // Reapplies the output format of slots 1 to 12, passing each slot number
                        // as lower-case hex (10 becomes "a", 12 becomes "c"), with a 2 ms pause
                        // between commands.
                        for (int i = 1; i <= 12; i++)
                        {
                            string val = highlevelwindow.check_slotEnable(i);
                            uarttransferclass.setSlot_outputFormat(i.ToString("x"), val);
                            System.Threading.Thread.Sleep(2);
                        }

                        // Play resumes only for views recorded in viewplayList by an earlier
                        // get-control stop.
                        if (uarttransferclass.viewplayList.Contains(M2M2CommandSerializer.APPLICATION_TYPE.ECG.ToString()))
                        {
                            GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ECG;
                            InvokePlay();                            
                        }                       
                    }
                }
                else
                {
                    this.Visible = false;
                }

                // These stop flags are cleared on every Update call, whatever the state, which
                // ends the stop signal raised by No_ps_stoplogging.
                if (uarttransferclass.is_LogADPDEnable_Stop == true)
                {
                    uarttransferclass.is_LogADPDEnable_Stop = false;
                }

                if (uarttransferclass.is_LogECGEnable_Stop == true)
                {
                    uarttransferclass.is_LogECGEnable_Stop = false;
                }

                // The high-level window's FFT change flag is consumed here. A throwaway
                // RadioButton named "Seconds" is passed to the scale handler to rebuild the
                // seconds axis when the graph is in seconds mode.
                if (highlevelwindow.is_fft_sample_changed == true)
                {
                    highlevelwindow.is_fft_sample_changed = false;
                    if (zedGraph_ECG.IsScaleSeconds)
                    {
                        RadioButton rb = new RadioButton();
                        rb.Name = "Seconds";
                        zedGraph_ECG_ContextMenuScaleSamples(rb, null);
                    }
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine("**** Exception occurred in Update ****" + exception.Message);
            }
        }

        /// <summary>
        /// Brings the form to the front of the z-order.
        /// </summary>
        public void FocusView()
        {
            this.BringToFront();
        }
    }
}
