/*
 * Shows a window that plots two temperature channels from device packets on a ZedGraph pane, and
 * logs the raw stream to a file that is later turned into JSON and then CSV. CreateView refuses to
 * open while a view sharing the stream is open, then styles the pane. OnClickStart builds two
 * rolling curves and starts the device stream. DataHandler runs on the transport read thread and
 * passes each fresh value pair to UpdateGraphView_Temperature. OnClickStop clears the curves.
 * LogControl drives Temperature_logging. On start it either joins an ADXL log already open or
 * calls AD5940LogCheck to build timestamped paths. On stop it calls No_ps_stoplogging, which
 * closes the writer, parses to JSON, and runs the CSV step that finishes in CSVconversionCompleted
 * and time_Tick. State is shared through the driver and UART transfer singletons and through
 * static TemplateViewClass path fields.
 */
using MetroFramework;
using MetroFramework.Controls;
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Configuration;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Analog.CfgSupport;
using Analog.DriverClasses;
using Analog.NetworkTransferClass;
using M2M2toJSON;
using Register = Analog.Register;
using Analog.Generic;
using ZedGraph;

namespace Analog.Views
{
    [Export(typeof(IViewsInterface))]
    public partial class TEMPERATURE : TemplateViewClass, IViewsInterface, IDisposable
    {
        #region DATA MEMBERS

        /// <summary>
        /// The open and play flags on this shared driver singleton are how views learn which others
        /// are open or streaming. CreateView reads them, and Start, Stop and DestroyView write this
        /// view's flags.
        /// </summary>
        private readonly DriverClass m_driverclass = DriverClass.Instance;
        /// <summary>
        /// Shared transfer singleton holding the logging state used below: the raw writer, save
        /// path, is_save_rawdata, the per-sensor LogLocal and LogStopLocal flags, and the status
        /// strings other views compare.
        /// </summary>
        private readonly M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        private readonly M2M2CommandSerializer m2m2_class = M2M2CommandSerializer.Instance;
        private ViewsMEFHandler m_views = ViewsMEFHandler.Instance;
        private readonly ConfigSettingManager m_configmanager = ConfigSettingManager.Instance;
        private readonly DevCfgClass m_cfgsupport = DevCfgClass.Instance;
        /// <summary>
        /// CreateView replaces this field with the current singleton. ConfigurationOpen fetches it
        /// again if it is null and shows it as the configuration window.
        /// </summary>
        HighlevelADPD5940 highlevelwindow = HighlevelADPD5940.Instance;
        IPointListEdit pList_BodyTemp;
        IPointListEdit pList_PCBTemp;

        #region ZGRAPH OPTIONS
        /// <summary>
        /// Point capacity of the rolling lists made at each Start. The sample count menu changes
        /// it, and ZedgraphScaleUnitInitialize copies it into the graph control's sample count.
        /// </summary>
        private int RollingBufferSize = 25;
        /// <summary>
        /// Applied to both lines by ZedGraph_Setting at every Start. A later choice in the width
        /// menu overrides it through GraphLineWidth.
        /// </summary>
        private float line_width = 2;
        #endregion ZGRAPH OPTIONS

        private int time_TEMP = 0;

        public UInt16 ADC;

        public UInt32 ECG_TYPE = 0;
        public UInt32 ECG_FS = 0;
        public UInt32 ecgElectrodType = 0;
        public UInt16 FS = 100;

        /// <summary>
        /// The single instance is created when the class is first used. MEF export and Instance
        /// each produce their own object.
        /// </summary>
        private static readonly TEMPERATURE m_instance = new TEMPERATURE();

        /// <summary>
        /// Returned by GetName and passed to the closing delegate, so it is the name the owner
        /// receives for this view.
        /// </summary>
        private readonly string m_viewName = "Temperature App";
        /// <summary>
        /// Header text rebuilt by the clipboard export handler: tab-separated column titles for the
        /// checked series, ended by a newline.
        /// </summary>
        private string datatoexport_TEMP = "";
        /// <summary>
        /// True from Start until Stop. OnClickStop relies on it to know that curves and point lists
        /// exist to clear.
        /// </summary>
        private bool is_play_started = false;
        private bool exporttoclipboard_TEMP = false;

        /// <summary>
        /// Called by OnClosing with the view name. It is null until an owner assigns it, and the
        /// constructor clears it.
        /// </summary>
        private ClosingView m_closingDelegate = null;

        /// <summary>
        /// Taken once after InitializeComponent. CreateView and DestroyView move the window back
        /// here.
        /// </summary>
        private Point location;
        /// <summary>
        /// Set by DestroyView. The FormClosing handler cancels every close while it is false.
        /// </summary>
        private bool m_finalDestroy = false;
        /// <summary>
        /// Signature of the JSON to CSV routine, which takes the JSON file name. No_ps_stoplogging
        /// invokes it asynchronously.
        /// </summary>
        public delegate bool TempLogConversion_Delegate(string filename);
        private delegate void UpdateGraphViewX1X2Y1Y2_Callback(double temp, double temp_2);
        private delegate void TempSetTextCallback(string text);

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private ZedGraph.ZedGraphControl zedGraph_TEMP;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private MetroFramework.Controls.MetroCheckBox cb_body_temp;
        private MetroFramework.Controls.MetroCheckBox cb_pcb_temp;
        private System.Windows.Forms.GroupBox gb_controls;

        #region LOGGING

        /// <summary>
        /// True only when a stop-logging run closed a writer while the stream was playing. It gates
        /// the conversion status texts and CSVconversionCompleted clears it.
        /// </summary>
        bool is_conversion_started = false;
        /// <summary>
        /// WinForms timer, so its Tick runs on the UI thread. No_ps_stoplogging arms it once per
        /// stop.
        /// </summary>
        Timer timer_status = new Timer();
        IAsyncResult async_Operation = null;
        /// <summary>
        /// Holds the delegate for the pending JSON to CSV run. Each stop replaces it.
        /// </summary>
        TempLogConversion_Delegate logStatus = null;

        #endregion

        #endregion

        #region CONSTRUCTOR

        /// <summary>
        /// Runs for the static instance and for any object MEF creates. An exception is written to
        /// the console and leaves the object partly built.
        /// </summary>
        public TEMPERATURE()
        {
            try
            {
                ClosingDelegate = null;

                ViewHandler = null;
                InitializeComponent();

                // Captured after the designer code, so it holds the designer's starting position.
                location = this.Location;

                string adpd_securityKeytemp = ConfigurationManager.AppSettings["ADPD-SECURITYKEY"];
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        #endregion

        #region IMPLEMENTATION

        public string GetName
        {
            get { return this.m_viewName; }
        }

        /// <summary>
        /// Always the object made when the type was first used, which is a different object from
        /// any one MEF exported.
        /// </summary>
        public static TEMPERATURE Instance
        {
            get
            {
                return m_instance;
            }
        }

        public ViewsMEFHandler ViewHandler { get; set; }

        /// <summary>
        /// Stops the device through ShutDownDevice, hides the window and clears the open flag. With
        /// final true, the next FormClosing is allowed to close the form. It returns true even when
        /// a step throws, because the catch only logs.
        /// </summary>
        public bool DestroyView(bool final = false)
        {
            try
            {
                ShutDownDevice();

                // The saved location is put back only when the window is minimized and has moved,
                // so the next CreateView opens it in the same place.
                if (this.WindowState == FormWindowState.Minimized)
                {
                    if (location != this.Location)
                    {
                        this.WindowState = FormWindowState.Normal;
                        this.Location = location;
                    }
                }
                this.Hide();
                m_finalDestroy = final;

                // Cleared after hiding, so the driver no longer reports this view as open.
                m_driverclass.is_temperatureopen = false;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            
            return true;
        }

        public void FocusView()
        {
            this.BringToFront();
        }

        public ViewType GetViewType
        {
            get
            {
                return ViewType.VT_NORMAL;
            }
        }

        public ClosingView ClosingDelegate
        {
            set
            {
                this.m_closingDelegate = value;
            }
            get
            {
                return this.m_closingDelegate;
            }
        }

        /// <summary>
        /// Reports the close to the owner by view name. It returns true whether the delegate is
        /// missing, runs, or throws.
        /// </summary>
        protected override bool OnClosing()
        {
            try {
                if (this.m_closingDelegate != null)
                {
                    this.m_closingDelegate(this.m_viewName);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return true;
        }

        /// <summary>
        /// Convert.ToBoolean accepts a bool, a number (nonzero is true), or the strings "True" and
        /// "False", and null gives false. So Update(null) hides the view, and other values throw
        /// and are logged.
        /// </summary>
        public void Update(object obj)
        {
            try
            {
                bool isdeviceconnected = Convert.ToBoolean(obj);              
               
                
                // When the device is connected but no reconnect is pending, visibility is left as
                // it is.
                if (isdeviceconnected)
                {
                    if (uarttransferclass.is_reconnect_device == true)
                    {
                        this.Visible = true;                 
                    }
                }
                else
                {
                    this.Visible = false;
                }
                // A log stop requested from the ADXL side also stops this stream, but only while
                // it is playing.
                if (uarttransferclass.is_log_stop_btn_A == true)
                {
                    if(m_driverclass.is_temperature_playclicked == true)
                    {
                        InvokeStop();             
                    }
                    
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in Update ****" + ex.Message);
            }
        }

        /// <summary>
        /// Returns false when a conflicting view is open or rc is null. Otherwise it returns true,
        /// including after a step throws, since the catch only logs. On the rc null path the
        /// toolbar changes and the application type set below are already applied.
        /// </summary>
        public bool CreateView(Form owner, Register.RegisterClass rc, int x, int y)
        {
            try
            {
                // Moves a window that was dragged elsewhere back to the saved position before it
                // is shown again.
                if (location != this.Location)
                {
                    this.Location = location;
                }

                string openedview = null;

                // The temperature view shares the device stream with these views, so it refuses to
                // open while any of them is open.
                if (m_driverclass.is_adpdopen
                    || m_driverclass.is_adpdclopen
                    || m_driverclass.is_ppg_ecgopen
                    || m_driverclass.is_adxlopen
                    )
                {
                    openedview = m_driverclass.GetOpenedView();
                    MetroMessageBox.Show(this, openedview + " View should be closed", "Incompatible view",
                                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                // Hides template buttons and status items this view does not use and shows the
                // logging items instead.
                btn_cal_selection.Visible = false;
                btn_test_command.Visible = false;
                btn_Opr_selection.Visible = false;
                btn_stat.Visible = false;
                toolStripModeCal.Visible = false;
                statusBar.Visible = false;
                toolStripUDPTransferRate.Visible = false;
                statusUDPTransfer.Visible = false;
                toolStripSeparator1.Visible = true;
                toolStripLog.Visible = true;
                toolStripLoggingState.Visible = true;
                statusLogging.Visible = true;
                gb_controls.Visible = false;

                // The serializer is a shared singleton that other views set too. That is why
                // Start, Stop and the logging code set it again before they act.
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.TEMPERATURE_APPLICATION;

                Cursor.Current = Cursors.WaitCursor;

                if (rc == null)
                {
                    return false;
                }

                m_rc = rc;
                highlevelwindow = HighlevelADPD5940.Instance;

                // Called again in OnClickStart. OnClickStop calls the matching stop.
                PowerCalculationThreadStart();
                System.Threading.Thread.Sleep(1);
                // The form is shown before ZedGraph_Initialize, which the note below requires.
                this.Show();

                if (this.WindowState == FormWindowState.Minimized) this.WindowState = FormWindowState.Normal;

                //this method should be called at the end after form's getting visible state
                ZedGraph_Initialize();

                ssTemplateViewText.Text = "";

                // Marked open only after the graph is ready. The body series is checked and the
                // PCB series unchecked, and the designer keeps the PCB checkbox hidden.
                m_driverclass.is_temperatureopen = true;

                cb_body_temp.Checked = true;
                cb_pcb_temp.Checked = false;

                // Passing true makes the view visible only when a reconnect is pending. It also
                // stops a running stream if the ADXL log stop button has been set.
                Update(true);
                // RestoreScale inside this call needs DataXYPane_TEMP, which ZedGraph_Initialize
                // sets a few lines above, so this call must stay after it.
                ZedgraphScaleUnitInitialize();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return true;
        }
        

        /// <summary>
        /// Creates fresh curves on each Start, styles them, unpauses, and starts the raw data
        /// stream. A thrown step is logged and the base class still runs and supplies the return
        /// value.
        /// </summary>
        protected override bool OnClickStart(ref DriverClass.CurrentView currentview)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.TEMPERATURE_APPLICATION;
                // currentview is passed by reference, so the caller learns that this view is now
                // active.
                currentview = DriverClass.CurrentView.TEMPERATURE;
                // While playing, the width menu is enabled and the sample count menu is disabled.
                // OnClickStop swaps these back, because the count only takes effect at the next
                // Start.
                zedGraph_TEMP.IsSampleCountEnabled = false;
                zedGraph_TEMP.IsLineWidthEnabled = true;
                m_driverclass.is_temperature_playclicked = true;

                PowerCalculationThreadStart();

                // New rolling lists hold only the last RollingBufferSize points, so a size changed
                // from the menu applies from the next Start.
                RollingPointPairList list = new RollingPointPairList(RollingBufferSize);
                RollingPointPairList list2 = new RollingPointPairList(RollingBufferSize);

                // The body line is Tomato and the PCB line RoyalBlue, matching the colours of the
                // two checkboxes.
                TempBody_Line = DataXYPane_TEMP.AddCurve("", list, Color.Tomato, SymbolType.None);
                TempPCB_Line = DataXYPane_TEMP.AddCurve("", list2, Color.RoyalBlue, SymbolType.None);
                // Has to follow AddCurve, because it sets the width and symbol fill on both
                // LineItems.
                ZedGraph_Setting();

                //Make sure the Axes are rescaled to accommodate actual data
                zedGraph_TEMP.AxisChange();
                is_play_started = true;
                // is_play_started is set and the thread waits briefly before the device stream
                // starts.
                System.Threading.Thread.Sleep(20);
                m_driverclass.Start_RawData();
                // Clearing the pause lets DataHandler hand samples to the graph again.
                m_Pause = false;
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return base.OnClickStart(ref currentview);
        }

        private void Temperature_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Closing the window only hides the view unless DestroyView(true) has run, which
                // keeps the single instance alive.
                if (!m_finalDestroy) e.Cancel = true;
                m_driverclass.is_temperatureopen = false;
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in Temperature_FormClosing ****" + ex.Message);
            }
        }

        private void Temperature_Load(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Clears the play flag, stops the power calculation thread and empties the graph. It
        /// always returns true, because failures are only logged.
        /// </summary>
        protected override bool OnClickStop()
        {
            try
            {
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.TEMPERATURE_APPLICATION;
                m_driverclass.m_currentview = DriverClass.CurrentView.TEMPERATURE;
                m_driverclass.is_temperature_playclicked = false;
                PowerCalculationThreadStop();
                // Restarts the time counter from zero for the next run.
                time_TEMP = 0;

                zedGraph_TEMP.IsSampleCountEnabled = true;
                zedGraph_TEMP.IsLineWidthEnabled = false;

                // The curves and point lists exist only after Start. Without this check, the Clear
                // calls on the point lists throw.
                if (is_play_started)
                {
                    zedGraph_TEMP.GraphPane.CurveList.Clear();
                    zedGraph_TEMP.Invalidate();
                    pList_PCBTemp.Clear();
                    pList_BodyTemp.Clear();

                }
                is_play_started = false;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in AD7689 onclick stop\n" + ex);
            }
            return true;
        }

        /// <summary>
        /// Data handling function from the transport layer read thread.
        /// This function will be immediately called once a packet is recvd from transport layer
        /// </summary>
        /// <param name="datapacket"> Data packet shared from the transpart layer read thread</param>
        protected override bool DataHandler(DataPacketClass datapacket)
        {
            try
            {
                if (datapacket != null)                    
                {
                    // Both values stay 0 unless this packet carries a fresh pair. In that case the
                    // handler sleeps instead of plotting.
                    double ambTempdatapkt = 0, perTempdatapkt = 0;
                    // These constants and the locals below are never used to scale the raw values.
                    // The values reach the graph as they are.
                    double PTAT_CODE = 100000;                   //RCAL
                    double INM_Z_CODE = 8208;                    //0x2010 REGISTER, TF : 16
                    double NTC_CODE = 4400;                      //0x2014 REGISTER, TF : 16
                    double R_BIAS_RES_1MEG = 100000;
                    double VtPTAT_Paraam_T0 = 25;

                    double temperatureCoeffTf = 1.02f;
                    double Inm_z_curr = 0;
                    double NTC_Curr = 0;
                    uint temp = 0;

                    // Example: TEMP_DATA of {3650, 0} fails the test, the array is left untouched,
                    // both locals stay 0 and the thread sleeps 2 ms. {3650, 2810} is plotted once
                    // and then zeroed in place.
                    if (datapacket != null)
                    {
                        // A sample is taken only when both channels are nonzero. The array is then
                        // cleared, so the same packet is never plotted twice.
                        if (datapacket.TEMP_DATA[0] != 0 && datapacket.TEMP_DATA[1] != 0)
                        {
                            ambTempdatapkt = (datapacket.TEMP_DATA[0]);
                            perTempdatapkt = (datapacket.TEMP_DATA[1]);
                            Array.Clear(datapacket.TEMP_DATA, 0, datapacket.TEMP_DATA.Length); 
                        }
                    }

                    // When there is no new sample, a short sleep keeps the transport read thread
                    // from spinning.
                    if (!m_Pause)
                        if (ambTempdatapkt != 0 || perTempdatapkt != 0)
                            UpdateGraphView_Temperature(ambTempdatapkt, perTempdatapkt);
                        else
                            System.Threading.Thread.Sleep(2);

                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in DataHandler ****" + ex.Message);
            }
            // Returns true even after a logged exception, so the transport read thread keeps
            // calling.
            return true;
        }

        /// <summary>
        /// Recomputes the axis ranges to fit the current points, then repaints the control.
        /// </summary>
        protected override void GraphRedraw()
        {
            try
            {
                zedGraph_TEMP.AxisChange();
                zedGraph_TEMP.Invalidate();
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in GraphRedraw ****" + ex.Message);
            }
        }

        /// <summary>
        /// Stores the requested state in the base class's isLogEnabled, then starts or stops
        /// logging through Temperature_logging.
        /// </summary>
        protected override void LogControl(Boolean status)
        {
            isLogEnabled = status;
            Temperature_logging(status);
        }

        #region UI Event Handler

        /// <summary>
        /// Example with both series checked: the header becomes "Time(Body Temperature)\t Body
        /// Temperature\tTime(PCB Temperature)\t PCB Temperature\t" and a newline. Starting from an
        /// empty string discards any earlier export text.
        /// </summary>
        private void zedGraph_TEMP_ContextMenuExportToClipboard()
        {
            try
            {
                Console.WriteLine("Export to clipboard");
                // The capture flag is set only while playing and not paused. The header gets
                // columns only for the series that are checked.
                if (m_driverclass.is_temperature_playclicked == true && m_Pause != true)
                    exporttoclipboard_TEMP = true;
                datatoexport_TEMP = "";
                if (cb_body_temp.Checked == true)
                {
                    datatoexport_TEMP += "Time(Body Temperature)\t Body Temperature\t";
                }
                if (cb_pcb_temp.Checked == true)
                {
                    datatoexport_TEMP += "Time(PCB Temperature)\t PCB Temperature\t";
                }
                datatoexport_TEMP += Environment.NewLine;
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in zedGraph_TEMP_ContextMenuExportToClipboard ****" + ex.Message);
            }
        }

        /// <summary>
        /// The decimal Value is truncated to int, so 30.7 becomes 30. The new size reaches the
        /// rolling lists only at the next Start.
        /// </summary>
        private void zedGraph_TEMP_ContextMenuSampleCount(object sender, EventArgs e)
        {
            try
            {
                // The sender is assumed to be a NumericUpDown. Any other sender throws here and
                // the catch logs it.
                int value = (int)(sender as NumericUpDown).Value;
                RollingBufferSize = value;
                zedGraph_TEMP.SampleCountValue = RollingBufferSize;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Serves the thin, medium and thick menu events alike. All three flags are cleared first,
        /// then only the checked button's flag is set. Example: "Medium" checked gives width 2 and
        /// IsLineMedium true.
        /// </summary>
        private void zedGraph_TEMP_ContextMenuLineMedium(object sender, EventArgs e)
        {
            RadioButton radiobutton = (RadioButton)sender;
            int width = 0;
            zedGraph_TEMP.IsLineThin = false;
            zedGraph_TEMP.IsLineMedium = false;
            zedGraph_TEMP.IsLineThick = false;

            // A radio button named anything other than "Thin" or "Medium" is treated as "Thick".
            // An unchecked button leaves the width at 0.
            if (radiobutton.Name == "Thin")
            {
                if (radiobutton.Checked)
                {
                    width = 1;
                    zedGraph_TEMP.IsLineThin = true;

                }
            }
            else if (radiobutton.Name == "Medium")
            {
                if (radiobutton.Checked)
                {
                    width = 2;
                    zedGraph_TEMP.IsLineMedium = true;

                }
            }
            else
            {
                if (radiobutton.Checked)
                {
                    width = 3;
                    zedGraph_TEMP.IsLineThick = true;
                }
            }

            // Called even when width is still 0, so an unchecked event sets both lines to zero
            // width until a checked event follows.
            GraphLineWidth(width);
        }

        /// <summary>
        /// Sets the same width on both curves, since the menu has one width for the whole pane.
        /// </summary>
        private void GraphLineWidth(int width)
        {
            try
            {
                // The lines exist only after Start. Before that this throws and the catch logs it.
                TempBody_Line.Line.Width = width;
                TempPCB_Line.Line.Width = width;
               
            }
            catch (Exception ex)
            {
                Console.WriteLine("ex = " + ex);
            }
        }

        /// <summary>
        /// Serves both the samples and the seconds menu events. A button with any other name
        /// changes nothing. Only the flags and the X axis title change here, not the values already
        /// plotted.
        /// </summary>
        private void zedGraph_TEMP_ContextMenuScaleSamples(object sender, EventArgs e)
        {
            try
            {
                RadioButton radiobutton = (RadioButton)sender;

                if (radiobutton.Name == "Seconds")
                {
                    zedGraph_TEMP.IsScaleSeconds = true;
                    zedGraph_TEMP.IsScaleSamples = false;
                    DataXYPane_TEMP.XAxis.Title.Text = "Seconds";
                }
                else if (radiobutton.Name == "Samples")
                {
                    zedGraph_TEMP.IsScaleSeconds = false;
                    zedGraph_TEMP.IsScaleSamples = true;
                    DataXYPane_TEMP.XAxis.Title.Text = "Samples";
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in initCTROnzedgraphMenuClicked API in Smoke.cs " + ex);
            }
        }
        #endregion UI Event Handler
        #endregion

        /// <summary>
        /// Hides the base Dispose with new. Called through this type, it only suppresses
        /// finalization and does not dispose the base form.
        /// </summary>
        public new void Dispose()
        {
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Fetches the configuration singleton if the field is null, marks it open, shows it and
        /// brings it to the front. Failures are logged only.
        /// </summary>
        protected override void ConfigurationOpen()
        {
            try {
                if (highlevelwindow == null)
                {
                    highlevelwindow = HighlevelADPD5940.Instance;
                }
                highlevelwindow.IsWindowOpen = true;
                highlevelwindow.Show();
                highlevelwindow.BringToFront();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Set to the control's GraphPane by ZedGraph_Initialize. The two LineItems below are
        /// replaced at every Start.
        /// </summary>
        private ZedGraph.GraphPane DataXYPane_TEMP;
        private ZedGraph.LineItem TempBody_Line;
        private ZedGraph.LineItem TempPCB_Line;

        /// <summary>
        /// Resets the graph control's context menu to this view's defaults: automatic scaling,
        /// count units, a samples axis, medium lines, and the sample count menu enabled.
        /// </summary>
        public void ZedgraphScaleUnitInitialize()
        {
            try
            {
                zedGraph_TEMP.IsAutoScaleEnabled = true;
                zedGraph_TEMP.IsManualScaleEnabled = false;
                zedGraph_TEMP.IsUnitCount = true;
                zedGraph_TEMP.IsUnitCTR = false;
                zedGraph_TEMP.IsUnitPTR = false;
                zedGraph_TEMP.showUnit = false;
                zedGraph_TEMP.showOffset = false;
                zedGraph_TEMP.IsScaleSamples = true;
                zedGraph_TEMP.IsScaleSeconds = false;
                // Manual scale bounds of 500 and 10000 are only the defaults offered in the menu.
                // Automatic scaling stays selected.
                zedGraph_TEMP.ScaleMinValue = 500;
                zedGraph_TEMP.ScaleMaxValue = 10000;
                zedGraph_TEMP.IsLineMedium = true;
                zedGraph_TEMP.IsLineThin = false;
                zedGraph_TEMP.IsLineThick = false;
                zedGraph_TEMP.IsSampleCountEnabled = true;
                zedGraph_TEMP.IsLineWidthEnabled = false;
                zedGraph_TEMP.IsMoreOptionEnabled = true;
                zedGraph_TEMP.RestoreScale(DataXYPane_TEMP);
                // Replaces the designer's 500 with the rolling buffer size, which is 25 unless the
                // menu changed it.
                zedGraph_TEMP.SampleCountValue = RollingBufferSize;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Clears any curves and styles the pane's title, axis titles, fonts and colours. It adds
        /// no curves, which OnClickStart does.
        /// </summary>
        public void ZedGraph_Initialize()
        {
            try
            {
                zedGraph_TEMP.GraphPane.CurveList.Clear();

                DataXYPane_TEMP = zedGraph_TEMP.GraphPane;

                DataXYPane_TEMP.Title.Text = "Temperature";


                DataXYPane_TEMP.XAxis.Type = AxisType.Linear;

                // Starts on "Samples", matching IsScaleSamples in ZedgraphScaleUnitInitialize. The
                // scale menu changes this title.
                DataXYPane_TEMP.XAxis.Title.Text = "Samples";
                DataXYPane_TEMP.XAxis.Title.FontSpec.Size = 15;
                DataXYPane_TEMP.YAxis.Title.FontSpec.Size = 15;

                DataXYPane_TEMP.XAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                DataXYPane_TEMP.YAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                DataXYPane_TEMP.Title.FontSpec.FontColor = System.Drawing.Color.SteelBlue;

                DataXYPane_TEMP.XAxis.Scale.FontSpec.Size = 13;
                DataXYPane_TEMP.YAxis.Scale.FontSpec.Size = 13;

                DataXYPane_TEMP.XAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkMagenta;
                DataXYPane_TEMP.YAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkViolet;

                // Fonts keep their point size when the pane is resized.
                DataXYPane_TEMP.IsFontsScaled = false;  //fixed font

                DataXYPane_TEMP.YAxis.Title.Text = "Amplitude (Celsius)";
                
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

        }

        /// <summary>
        /// Styles the curves and chart for each new Start. It uses both LineItems, so called before
        /// AddCurve it throws and the catch logs it.
        /// </summary>
        public void ZedGraph_Setting()
        {
            try
            {
                //For Plot Background
                string ColorBase = "white";
                TempBody_Line.Line.Width = line_width;
                TempPCB_Line.Line.Width = line_width;

                // The grids are turned on only when SHOW_GRAPH_GRID equals "DISABLE". A missing
                // key leaves them off.
                if (ConfigurationManager.AppSettings["SHOW_GRAPH_GRID"] == "DISABLE") {
                    DataXYPane_TEMP.XAxis.MajorGrid.IsVisible = true;
                    DataXYPane_TEMP.YAxis.MajorGrid.IsVisible = true;
                    DataXYPane_TEMP.XAxis.MinorGrid.IsVisible = true;
                }
                //only Axis will be visible eliminating plottable Fig
				DataXYPane_TEMP.YAxisList[0].MajorTic.IsOpposite = false;
				DataXYPane_TEMP.YAxisList[0].MinorTic.IsOpposite = false;
				DataXYPane_TEMP.XAxis.MajorTic.IsOpposite = false;
				DataXYPane_TEMP.XAxis.MinorTic.IsOpposite = false;

				DataXYPane_TEMP.XAxis.MinorTic.IsAllTics = false;
				DataXYPane_TEMP.XAxis.MajorTic.IsAllTics = false;

				DataXYPane_TEMP.YAxisList[0].MajorTic.IsAllTics = true;
				DataXYPane_TEMP.YAxisList[0].MinorTic.IsAllTics = true;
				// Both colours of the fill are white, so the 50-degree gradient angle makes no
				// visible difference and the chart background is plain white.
				DataXYPane_TEMP.Chart.Fill = new Fill(Color.FromName(ColorBase), Color.FromName(ColorBase), 50F);

                DataXYPane_TEMP.Fill = new Fill(Color.White, Color.White, 45F);

                // The Y range follows the data on every AxisChange, which suits values arriving as
                // they are.
                DataXYPane_TEMP.YAxis.Scale.MaxAuto = true;
                DataXYPane_TEMP.YAxis.Scale.MinAuto = true;

                TempBody_Line.Symbol.Fill = new Fill(Color.Bisque, false);
                TempPCB_Line.Symbol.Fill = new Fill(Color.Bisque, false);



            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        #region UI MANIPULATION

        /// <summary>
        /// Builds the layout: a panel with a two-row table. The first row is sized at 0 percent and
        /// holds the control group, and the second row fills with the graph. The thin, medium and
        /// thick events all go to one handler, and the samples and seconds events share another.
        /// The form's closing and load events are wired here too.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.zedGraph_TEMP = new ZedGraph.ZedGraphControl();
            this.gb_controls = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.cb_body_temp = new MetroFramework.Controls.MetroCheckBox();
            this.cb_pcb_temp = new MetroFramework.Controls.MetroCheckBox();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.gb_controls.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.SuspendLayout();
            //
            // btn_Opr_selection
            //
            this.btn_Opr_selection.Location = new System.Drawing.Point(238, 69);
            //
            // btn_cal_selection
            //
            this.btn_cal_selection.Location = new System.Drawing.Point(328, 69);
            //
            // btn_stat
            //
            this.btn_stat.Location = new System.Drawing.Point(421, 69);
            //
            // btn_test_command
            //
            this.btn_test_command.Location = new System.Drawing.Point(129, 69);
            //
            // panel1
            //
            this.panel1.Controls.Add(this.tableLayoutPanel3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(20, 112);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(760, 374);
            this.panel1.TabIndex = 16;
            //
            // tableLayoutPanel3
            //
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.zedGraph_TEMP, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.gb_controls, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 0F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(760, 374);
            this.tableLayoutPanel3.TabIndex = 17;
            //
            // zedGraph_TEMP
            //
            this.zedGraph_TEMP.CapacitanceValue = new decimal(new int[] {
            470,
            0,
            0,
            0});
            this.zedGraph_TEMP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraph_TEMP.IsAutoScaleEnabled = true;
            this.zedGraph_TEMP.IsCapacitanceEnabled = true;
            this.zedGraph_TEMP.IsCapacitanceValueChanged = false;
            this.zedGraph_TEMP.IsCapOptionEnabled = false;
            this.zedGraph_TEMP.IsCTRUnitEnabled = false;
            this.zedGraph_TEMP.IsExportToClipBoard = false;
            this.zedGraph_TEMP.IsLineMedium = true;
            this.zedGraph_TEMP.IsLineThick = false;
            this.zedGraph_TEMP.IsLineThin = false;
            this.zedGraph_TEMP.IsLineWidthCheckedChanged = false;
            this.zedGraph_TEMP.IsLineWidthEnabled = true;
            this.zedGraph_TEMP.IsManualScaleEnabled = false;
            this.zedGraph_TEMP.IsMoreOptionEnabled = false;
            this.zedGraph_TEMP.IsOffsetCheckedChanged = false;
            this.zedGraph_TEMP.IsOffsetEnabled = true;
            this.zedGraph_TEMP.IsQoffset = false;
            this.zedGraph_TEMP.IsSampleCountChanged = false;
            this.zedGraph_TEMP.IsSampleCountEnabled = true;
            this.zedGraph_TEMP.IsScaleAuto = false;
            this.zedGraph_TEMP.IsScaleManual = false;
            this.zedGraph_TEMP.IsScaleSamples = true;
            this.zedGraph_TEMP.IsScaleSeconds = false;
            this.zedGraph_TEMP.IsStatsOffset = false;
            this.zedGraph_TEMP.IsStatsOffsetEnabled = true;
            this.zedGraph_TEMP.IsUnitCount = true;
            this.zedGraph_TEMP.IsUnitCTR = false;
            this.zedGraph_TEMP.IsUnitEnabled = false;
            this.zedGraph_TEMP.IsUnitPTR = false;
            this.zedGraph_TEMP.IsUnituV = false;
            this.zedGraph_TEMP.IsuVUnitEnabled = true;
            this.zedGraph_TEMP.IsXAxisEnabled = true;
            this.zedGraph_TEMP.IsYAxisEnabled = true;
            this.zedGraph_TEMP.Location = new System.Drawing.Point(4, 4);
            this.zedGraph_TEMP.Margin = new System.Windows.Forms.Padding(4);
            this.zedGraph_TEMP.Name = "zedGraph_TEMP";
            this.zedGraph_TEMP.SampleCountValue = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.zedGraph_TEMP.ScaleMaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.zedGraph_TEMP.ScaleMinValue = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.zedGraph_TEMP.ScrollGrace = 0D;
            this.zedGraph_TEMP.ScrollMaxX = 0D;
            this.zedGraph_TEMP.ScrollMaxY = 0D;
            this.zedGraph_TEMP.ScrollMaxY2 = 0D;
            this.zedGraph_TEMP.ScrollMinX = 0D;
            this.zedGraph_TEMP.ScrollMinY = 0D;
            this.zedGraph_TEMP.ScrollMinY2 = 0D;
            this.zedGraph_TEMP.showOffset = true;
            this.zedGraph_TEMP.showUnit = true;
            this.zedGraph_TEMP.Size = new System.Drawing.Size(752, 366);
            this.zedGraph_TEMP.TabIndex = 17;
            this.zedGraph_TEMP.ContextMenuExportToClipboard += new ZedGraph.ZedGraphControl.ContextMenuClipBoardEventHandler(this.zedGraph_TEMP_ContextMenuExportToClipboard);
            this.zedGraph_TEMP.ContextMenuScaleSamples += new ZedGraph.ZedGraphControl.ContextMenuScaleSamplesEventHandler(this.zedGraph_TEMP_ContextMenuScaleSamples);
            this.zedGraph_TEMP.ContextMenuScaleSeconds += new ZedGraph.ZedGraphControl.ContextMenuScaleSecondsEventHandler(this.zedGraph_TEMP_ContextMenuScaleSamples);
            this.zedGraph_TEMP.ContextMenuLineThin += new ZedGraph.ZedGraphControl.ContextMenuLineThinEventHandler(this.zedGraph_TEMP_ContextMenuLineMedium);
            this.zedGraph_TEMP.ContextMenuLineMedium += new ZedGraph.ZedGraphControl.ContextMenuLineMediumEventHandler(this.zedGraph_TEMP_ContextMenuLineMedium);
            this.zedGraph_TEMP.ContextMenuLineThick += new ZedGraph.ZedGraphControl.ContextMenuLineThickEventHandler(this.zedGraph_TEMP_ContextMenuLineMedium);
            this.zedGraph_TEMP.ContextMenuSampleCount += new ZedGraph.ZedGraphControl.ContextMenuSampleCountEventHandler(this.zedGraph_TEMP_ContextMenuSampleCount);
            //
            // gb_controls
            //
            this.gb_controls.Controls.Add(this.tableLayoutPanel7);
            this.gb_controls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_controls.Location = new System.Drawing.Point(3, 3);
            this.gb_controls.Name = "gb_controls";
            this.gb_controls.Size = new System.Drawing.Size(754, 1);
            this.gb_controls.TabIndex = 63;
            this.gb_controls.TabStop = false;
            this.gb_controls.Text = "Temperature Control";
            //
            // tableLayoutPanel7
            //
            this.tableLayoutPanel7.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.tableLayoutPanel7.ColumnCount = 2;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.5F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.5F));
            this.tableLayoutPanel7.Controls.Add(this.cb_body_temp, 1, 0);
            this.tableLayoutPanel7.Controls.Add(this.cb_pcb_temp, 0, 0);
            this.tableLayoutPanel7.Location = new System.Drawing.Point(494, -1);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 1;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.Size = new System.Drawing.Size(216, 29);
            this.tableLayoutPanel7.TabIndex = 62;
            //
            // cb_body_temp
            //
            this.cb_body_temp.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cb_body_temp.AutoSize = true;
            this.cb_body_temp.Checked = true;
            this.cb_body_temp.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_body_temp.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cb_body_temp.FontWeight = MetroFramework.MetroCheckBoxWeight.Bold;
            this.cb_body_temp.ForeColor = System.Drawing.Color.Tomato;
            this.cb_body_temp.Location = new System.Drawing.Point(132, 5);
            this.cb_body_temp.Name = "cb_body_temp";
            this.cb_body_temp.Size = new System.Drawing.Size(60, 19);
            this.cb_body_temp.TabIndex = 0;
            this.cb_body_temp.Text = "Body";
            this.cb_body_temp.UseCustomBackColor = true;
            this.cb_body_temp.UseCustomForeColor = true;
            this.cb_body_temp.UseSelectable = true;
            //
            // cb_pcb_temp
            //
            this.cb_pcb_temp.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cb_pcb_temp.AutoSize = true;
            this.cb_pcb_temp.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cb_pcb_temp.FontWeight = MetroFramework.MetroCheckBoxWeight.Bold;
            this.cb_pcb_temp.ForeColor = System.Drawing.Color.RoyalBlue;
            this.cb_pcb_temp.Location = new System.Drawing.Point(28, 5);
            this.cb_pcb_temp.Name = "cb_pcb_temp";
            this.cb_pcb_temp.Size = new System.Drawing.Size(52, 19);
            this.cb_pcb_temp.TabIndex = 1;
            this.cb_pcb_temp.Text = "PCB";
            this.cb_pcb_temp.UseCustomBackColor = true;
            this.cb_pcb_temp.UseCustomForeColor = true;
            this.cb_pcb_temp.UseSelectable = true;
            this.cb_pcb_temp.Visible = false;
            //
            // TEMPERATURE
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BorderStyle = MetroFramework.Forms.MetroFormBorderStyle.FixedSingle;
            this.ClientSize = new System.Drawing.Size(800, 550);
            this.Controls.Add(this.panel1);
            this.MinimumSize = new System.Drawing.Size(800, 550);
            this.Name = "TEMPERATURE";
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.None;
            this.Text = "Temperature App";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Temperature_FormClosing);
            this.Load += new System.EventHandler(this.Temperature_Load);
            this.Controls.SetChildIndex(this.btn_test_command, 0);
            this.Controls.SetChildIndex(this.btn_Opr_selection, 0);
            this.Controls.SetChildIndex(this.btn_cal_selection, 0);
            this.Controls.SetChildIndex(this.btn_stat, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_calibA, 0);
            this.Controls.SetChildIndex(this.lblDummyCalibration, 0);
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.gb_controls.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion UI MANUPULATION
        /// <summary>
        /// Starting needs both status true and the stream playing. Status true while stopped does
        /// nothing but set the wait cursor. Stopping runs whenever status is false, playing or not.
        /// </summary>
        public void Temperature_logging(bool status)
        {
            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.TEMPERATURE_APPLICATION;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (status == true && m_driverclass.is_temperature_playclicked == true)
                {
                    // When ADXL logging is active, this only joins the file that is already open.
                    // It does not start a new log with new paths.
                    if (uarttransferclass.LogLocal.IsADXL == true && m_driverclass.is_adxl_playclicked == true)
                    {
                        uarttransferclass.is_save_rawdata = true;
                        uarttransferclass.LogLocal.IsAD7689 = true;
                        if (m_driverclass.is_temperature_playclicked == true)
                        {
                            toolStripLoggingStatus.Text = "Logging Started...";
                            uarttransferclass.adxl_logStatus = "Logging Started...";
                        }
                    }
                    else
                    {
                        // No ADXL log is running, so this builds fresh timestamped paths and turns
                        // on raw saving.
                        AD5940LogCheck();
                    }
                }
                else if (status == false)
                {
                    // While ADXL is still logging, the shared file is left open and only the
                    // status is shown. The temperature flags below are still cleared.
                    if (uarttransferclass.LogLocal.IsADXL == true && m_driverclass.is_adxl_playclicked == true)
                    {
                        uarttransferclass.adxl_logStatus = "ADXL logging in progress";
                        m_driverclass.calibrationStatus("ADXL logging in progress", "", m_driverclass.MESSAGE_PAUSE);
                        toolStripLoggingStatus.Text = uarttransferclass.adxl_logStatus;
                    }
                    else
                    {
                        // csv_Adpd runs before the log is closed and again at the end of this
                        // branch. Both calls are checked for null.
                        if (uarttransferclass.csv_Adpd != null)
                            uarttransferclass.csv_Adpd();

                        // Closes the raw writer, converts the log to JSON and starts the CSV step.
                        No_ps_stoplogging();
                    }

                    // IsAD7689 is cleared here only if ADXL has no stop pending, so ADXL's state
                    // is not dropped.
                    if (!uarttransferclass.LogStopLocal.IsADXL)
                        uarttransferclass.LogLocal.IsAD7689 = false;
                    // The file name is cleared after either stop branch, so the next start builds
                    // a new one.
                    TemplateViewClass.current_FSfilename = "";
                    
                    // Clears the stop marker that No_ps_stoplogging raised, so a later ADXL check
                    // no longer sees a temperature stop pending.
                    uarttransferclass.LogStopLocal.IsAD7689 = false;
                    if (uarttransferclass.csv_Adpd != null)
                        uarttransferclass.csv_Adpd();

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception " + ex);
            }
        }


        /// <summary>
        /// Stops raw saving, then runs both conversions. First the .m2m2 log at save_rawdata_path
        /// is parsed into JSON under FS_Out_FilePath on the calling thread. Then the JSON is turned
        /// into CSV on a pool thread. Every path comes from the static fields AD5940LogCheck set
        /// when logging began.
        /// </summary>
        private void No_ps_stoplogging()
        {
            is_conversion_started = false;
            // This local shadows the field, and both refer to the same serializer singleton.
            M2M2CommandSerializer m2m2_class = M2M2CommandSerializer.Instance;
            csv_writerClass csv_write_class = null;

            Cursor.Current = Cursors.WaitCursor;
            try
            {
                uarttransferclass.is_save_rawdata = false;
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.TEMPERATURE_APPLICATION;
                uarttransferclass.LogLocal.IsAD7689 = false;
                // Raises the stop marker for this sensor. Temperature_logging clears it again
                // after this method returns.
                uarttransferclass.LogStopLocal.IsAD7689 = true;
                // is_save_rawdata is cleared two lines above, so this branch always runs. The
                // writer is closed only when one is open.
                if (!uarttransferclass.is_save_rawdata)
                {
                    if (uarttransferclass.rawdataFileWriter != null)
                    {
                        uarttransferclass.rawdataFileWriter.Close();
                        uarttransferclass.rawdataFileWriter = null;
                        Cursor.Current = Cursors.WaitCursor;

                        // The conversion status is shown only while the stream is running. If the
                        // stream has stopped, is_conversion_started stays false and the status
                        // lines below are skipped.
                        if (m_driverclass.is_temperature_playclicked == true)
                        {
                            toolStripLoggingStatus.Text = "M2M2 TO JSON Conversion is in progress...";
                            is_conversion_started = true;
                            this.Refresh();
                        }
                        // The writer has to be closed before this call so that the whole .m2m2
                        // file has been written out before it is parsed to JSON. This runs on the
                        // UI thread, and the Refresh above makes the status text show before the
                        // UI blocks.
                        uarttransferclass.jsonLog.ParseM2M2LogFile(uarttransferclass.Enc_Password, uarttransferclass.save_rawdata_path, TemplateViewClass.FS_Out_FilePath, uarttransferclass.JSON_Version, uarttransferclass.App_Version, false);
                        if (is_conversion_started)
                        {
                            toolStripLoggingStatus.Text = "M2M2 TO JSON Conversion Completed.";
                        }
                        Cursor.Current = Cursors.Default;
                    }
                }

                // False when no writer was open or the stream had stopped, so then no status text
                // changes here.
                if (is_conversion_started)
                {
                    toolStripLoggingStatus.Text = "JSON TO CSV Conversion is in progress...";
                }

                csv_write_class = new csv_writerClass();
                // The JSON to CSV step runs on a pool thread through the delegate's BeginInvoke,
                // which .NET Framework supports. CSVconversionCompleted runs on that thread when
                // it ends and is never passed to EndInvoke.
                logStatus = new TempLogConversion_Delegate(csv_write_class.Compute_Json);

                // Example: FS_Out_FilePath ending in "JSON\03053827.m2m2" gives
                // "JSON\03053827.m2m2.json".
                string jsonFile = TemplateViewClass.FS_Out_FilePath + ".json";
                async_Operation = logStatus.BeginInvoke(jsonFile, new AsyncCallback(CSVconversionCompleted), null);
                // Removing the handler before adding it keeps one handler attached when logging is
                // stopped more than once.
                timer_status.Tick -= new EventHandler(time_Tick);
                timer_status.Tick += new EventHandler(time_Tick);

                // After 10 seconds time_Tick clears the status text if the CSV step has finished,
                // then stops the timer. It fires once for each stop.
                timer_status.Interval = 10000; //10 seconds
                timer_status.Start();

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Compares exact status strings. adxl_logStatus gets this text from
        /// CSVconversionCompleted, so a finished CSV step clears the status and the open-log link.
        /// A finished ADPD status refreshes the ADXL view when it is open.
        /// </summary>
        private void time_Tick(object sender, EventArgs e)
        {
            try
            {
                m_views = ViewsMEFHandler.Instance;
                if (uarttransferclass.adxl_logStatus == "JSON TO CSV Conversion Completed.")
                {
                    toolStripLoggingStatus.Text = "";
                    toolStripLoggingOpen.Text = "";
                }
                if (uarttransferclass.adpd_logStatus == "JSON TO CSV Conversion Completed.")
                {
                    if (m_driverclass.is_adxlopen == true)
                    {
                        m_views.Update("ADXL Device", true);
                    }
                }
                // Stops after the first tick, so each stop gets a single check about 10 seconds
                // later.
                timer_status.Stop();
            }
            catch (Exception ex)
            {
                Console.WriteLine("time_tick",ex.Message);
            }
        }

        /// <summary>
        /// First runs on the pool thread. InvokeRequired re-posts the same call, with the same
        /// result object, onto the UI thread, so every control access below happens there.
        /// </summary>
        public void CSVconversionCompleted(IAsyncResult R)
        {
            string appendfilename1 = "Combine";
            string appendfilename2 = "Summary";
            string all_default_file = "ADXLAppStream";
            string ecg_all_default_file = "ECGAppStream";
            string eda_all_default_file = "EDAAppStream";
            string temp_all_default_file = "TemperatureStream";
            try {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new AsyncCallback(CSVconversionCompleted), R);
                    return;
                }
                m_views = ViewsMEFHandler.Instance;
                if (is_conversion_started)
                {
                    toolStripLoggingStatus.Text = "JSON TO CSV Conversion Completed.";
                    uarttransferclass.adxl_logStatus = "JSON TO CSV Conversion Completed.";
                    toolStripLoggingOpen.Text = "Click to open log";
                    is_conversion_started = false;
                }
                // An exact, case-sensitive match against the shared ADPD status string.
                if (uarttransferclass.adpd_logStatus == "Adxl logging in progress")
                {
                    if (m_driverclass.is_adxlopen == true)
                    {
                        m_views.Update("ADXL Device", true);
                    }
                }
                if (!uarttransferclass.Keep_CSVSubFiles)
                {
                    // fsout is the CSV folder set in AD5940LogCheck. If logging never started
                    // there, GetFiles throws and the catch below reports it.
                    String[] Files = Directory.GetFiles(TemplateViewClass.fsout);
                    foreach (String file in Files)
                    {
                        if (file != null)
                        {
                            // Only the CSV files whose names contain none of these stems are
                            // deleted, compared without regard to case. Combined, summary and
                            // whole-stream files are kept and the per-part files go. The stems are
                            // compared with the full path, so a folder name that contains one of
                            // them keeps every file.
                            if (!file.ToUpper().Contains(appendfilename1.ToUpper()) && !file.ToUpper().Contains(appendfilename2.ToUpper()) && !file.ToUpper().Contains(all_default_file.ToUpper()) && !file.ToUpper().Contains(ecg_all_default_file.ToUpper()) && !file.ToUpper().Contains(eda_all_default_file.ToUpper()) && !file.ToUpper().Contains(temp_all_default_file.ToUpper()))
                                File.Delete(file);
                        }
                        else
                        {
                            Console.WriteLine("files not available to delete");
                        }
                    }
                    Cursor.Current = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("file deletion problem", ex);
            }
        }

        /// <summary>
        /// Builds the log name and folder tree under LogDir, stores each path in static
        /// TemplateViewClass fields that the conversion code reads, and raises raw saving last. Any
        /// exception, such as a failed date parse or directory creation, skips the rest, so this
        /// call never raises is_save_rawdata.
        /// </summary>
        private void AD5940LogCheck()
        {
            try
            {
                if (m_driverclass.is_temperature_playclicked == true)
                {
                    toolStripLoggingStatus.Text = "Logging Started...";
                    uarttransferclass.adxl_logStatus = "Logging Started...";
                }
                Cursor.Current = Cursors.WaitCursor;
                DateTime now = DateTime.Now;
                // The log name packs local time into four hex digits: month and day, then HHmm
                // plus the tens digit of the seconds, read as decimal and written in hex. At
                // 14:37:52 on March 5 this gives "0305" plus 14375 = 0x3827, so "03053827.m2m2".
                string monthdate = now.ToString("MMdd"); //MMdd    
                String hourtemp = now.ToString("HHmm");  //HHmm
                String mintemp = now.ToString("ss");
                // Integer division keeps only the tens digit: seconds "52" becomes 52, then 5.
                int mintempday = Convert.ToInt16(mintemp);
                mintempday = mintempday / 10;
                mintemp = mintempday.ToString();

                hourtemp = hourtemp + mintemp;
                // Example: "1437" plus "5" gives "14375", parsed as 14375 before the hex step.
                long temp1 = Convert.ToInt64(hourtemp);
                string hextemp, new_equivalent;
                // PadLeft only pads short values. The largest input, 23595, is 0x5C2B, so the hex
                // part is at most four digits and the Substring(4, 4) below always gets all of it.
                hextemp = temp1.ToString("X").PadLeft(4, '0');

                new_equivalent = monthdate + hextemp;
                // The name has no extension yet, so ChangeExtension simply appends ".m2m2", as in
                // "03053827.m2m2".
                new_equivalent = Path.ChangeExtension(new_equivalent, ".m2m2");
                TemplateViewClass.current_FSfilename = new_equivalent;
                TemplateViewClass.TempDir = System.IO.Path.GetTempPath();

                TemplateViewClass.LogDir = uarttransferclass.LogDir;
                TemplateViewClass.current_FSfilename = TemplateViewClass.current_FSfilename.Replace("\0", "");
                TemplateViewClass.current_FSfilename = TemplateViewClass.current_FSfilename.Replace(".LOG", ".m2m2");
                // Takes the four hex characters after the month and day, such as "3827".
                TemplateViewClass.time = TemplateViewClass.current_FSfilename.Substring(4, 4);
                Console.WriteLine("time: " + TemplateViewClass.time);

                // This reverses the hex part back to HHmm plus the tens of the seconds. 0x3827
                // turns back into "14375", and padding to five digits restores a leading zero
                // before ten in the morning, as in 0x0D85 → 3461 → "03461".
                TemplateViewClass.time = Convert.ToInt32(TemplateViewClass.time, 16).ToString().PadLeft(5, '0');
                // The "s" in the format takes the single tens-of-seconds digit, so the parsed time
                // is only accurate to the hour and minute. Only "hhmmtt" from it goes into the
                // folder name.
                DateTime dt = DateTime.ParseExact(TemplateViewClass.time, "HHmms", CultureInfo.InstalledUICulture);
                // Example: 14:37 gives "0237PM". The AM and PM text comes from the current
                // culture.
                string sampletimeday = dt.ToString("hhmmtt");
                monthdate = TemplateViewClass.current_FSfilename.Substring(0, 4);
                // Only month and day are parsed here, so the year comes from the current date. A
                // "0229" stamp fails to parse in a non-leap year, and the exception skips the rest
                // of the log setup.
                DateTime dt1 = DateTime.ParseExact(monthdate, "MMdd", CultureInfo.InstalledUICulture);
                string sampletimeday1 = dt1.ToString("yyMMdd");

                // The folder is named yyMMdd_hhmmtt_ plus the stem of the log file, for example
                // "250305_0237PM_03053827". Every path below is built from this folder under
                // LogDir.
                TemplateViewClass.FolderName = sampletimeday1 + "_" + sampletimeday + "_" + TemplateViewClass.current_FSfilename.Replace(".m2m2", "");
                Console.WriteLine("current_FSfilename-----------------" + TemplateViewClass.current_FSfilename);
                // Uses a VSM_LOGS folder under the system temp path. Only its directory is created
                // below.
                TemplateViewClass.FS_In_tempFilePath = TemplateViewClass.TempDir + "VSM_LOGS\\" + TemplateViewClass.current_FSfilename;
                TemplateViewClass.FS_In_FilePath = TemplateViewClass.LogDir + "\\" + TemplateViewClass.FolderName + "\\" + TemplateViewClass.current_FSfilename;
                TemplateViewClass.logFolder = TemplateViewClass.LogDir + "\\" + TemplateViewClass.FolderName;
                // The JSON path keeps the ".m2m2" name. The CSV step later opens this path with
                // ".json" appended.
                TemplateViewClass.FS_Out_FilePath = TemplateViewClass.LogDir + "\\" + TemplateViewClass.FolderName + "\\JSON\\" + TemplateViewClass.current_FSfilename;
                // CSV folder read by CSVconversionCompleted when it deletes the per-part files.
                // The trailing separator is included.
                TemplateViewClass.fsout = TemplateViewClass.LogDir + "\\" + TemplateViewClass.FolderName + "\\CSV\\";
                // A copy of the raw log path kept in its own static field.
                TemplateViewClass.FS_In_FilePath_Cancel = TemplateViewClass.FS_In_FilePath;


                // The JSON, log and temporary folders must exist before the raw writer opens a
                // file in them or the parser writes into them.
                Directory.CreateDirectory(Path.GetDirectoryName(TemplateViewClass.FS_Out_FilePath));
                Directory.CreateDirectory(Path.GetDirectoryName(TemplateViewClass.FS_In_FilePath));
                Directory.CreateDirectory(Path.GetDirectoryName(TemplateViewClass.FS_In_tempFilePath));

                // The path is set before is_save_rawdata is raised, so the transfer layer never
                // sees the flag with an old path.
                uarttransferclass.save_rawdata_path = TemplateViewClass.FS_In_FilePath;
                uarttransferclass.is_save_rawdata = true;
                uarttransferclass.LogLocal.IsAD7689 = true;
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
    }
}
