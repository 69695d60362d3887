using M2M2toJSON;
using MetroFramework.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Accord.Math;
using System.Windows.Forms.VisualStyles;
using System.Globalization;
using Analog.CfgSupport;
using Analog.DriverClasses;
using Analog.Generic;
using Analog.NetworkDataTransfer;
using Analog.NetworkTransferClass;
using Analog.QRSDetector;
using Analog.Register;

namespace Analog.Views
{
    /// <summary>
    /// Single view exported through MEF that hosts the PPG, ECG or PPG+ECG panel and forwards
    /// start, stop, data, logging and configuration calls to whichever panel is currently selected
    /// in cmb_Applicationtype.
    /// </summary>
    [Export(typeof(IViewsInterface))]
    public partial class HR_Applications : TemplateViewClass, IViewsInterface, IDisposable
    {
        #region Properties
        /// <summary>
        /// Properties
        /// </summary>
        private readonly DriverClass m_driverclass = DriverClass.Instance;
        /// <summary>
        /// Every method in this class reads and writes device, stream and logging state through
        /// these Instance objects rather than through fields of its own. Examples are the play
        /// flags on m_driverclass, the stream enables and log flags on uarttransferclass, and the
        /// ApplicationType on GenerateM2M2Commands. Because ApplicationType is reassigned by almost
        /// every method before it sends anything, the order of calls decides which subsystem later
        /// commands reach.
        /// </summary>
        private readonly M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        private readonly M2M2CommandSerializer GenerateM2M2Commands = M2M2CommandSerializer.Instance;
        private readonly ViewsMEFHandler views = ViewsMEFHandler.Instance;
        private readonly ConfigSettingManager m_configmanager = ConfigSettingManager.Instance;
        /// <summary>
        /// Shared instance returned by Instance, built on the first ask (the view host builds its
        /// own view through the export; a form built with the type was stopped by its finalizer at exit).
        /// </summary>
        static HR_Applications m_instance;

        MathOperation mathOperationInst = MathOperation.Instance;
        private Point location;

        /// <summary>
        /// Public static flag that Btn_consoleview_Click sets to true when the debug console opens.
        /// Nothing in this class sets it back to false, so after the first open it stays true for
        /// the rest of the run as far as this class is concerned.
        /// </summary>
        public static bool showconsolewindow = false;
        DevCfgClass m_cfgsupport = DevCfgClass.Instance;
        /// <summary>
        /// Two configuration windows. The CL window is used when chipid equals CHIP400x, CHIP410x
        /// or CHIP410x_0xc1, and the older window is used for every other chip id.
        /// VerifyChildObject swaps either field for a fresh Instance when it is null or disposed,
        /// so code that touches a window after it may have been closed calls VerifyChildObject
        /// first.
        /// </summary>
        HighLevelADPDCL highlevelwindowCL = HighLevelADPDCL.Instance;
        HighLevel highlevelwindow = HighLevel.Instance;

        // The root variable used for all class RC variables.
        protected RegisterClass m_rc = RegisterClass.ADPDRegInstance;
        /// <summary>
        /// Bit-field helper. slotmode_change and Update_Datarate call getBitValues on it to pull
        /// fields out of register words read from the device.
        /// </summary>
        protected BitValuesClass m_bvc = new BitValuesClass();

        public const string filterNone = "NONE";
        public const string filterMA = "MOVINGAVERAGE";
        public const string filterDelay = "DELAY";
        public const int LED0 = 0;
        public const int LED1 = 1;
        public const int LED2 = 2;
        public const int LED3 = 3;

        /// <summary>
        /// Arguments of the last CreateView call. They are kept because the panel's own CreateView
        /// runs later, from cmb_Applicationtype_SelectedIndexChanged, which has no other way to
        /// reach the owner, register class and position.
        /// </summary>
        private Form owner_inst;
        private RegisterClass rc_int;
        private int x_inst;
        private int y_inst;
        private ViewsMEFHandler m_views;

        public string strSeconds = "Seconds ";
        public string strSamples = "Samples ";
        public string strSlotBAmp = "Slot B Amplitude (LSBs)";
        public string strSlotAAmp = "Slot A Amplitude (LSBs)";
        public string strAmp = "Amplitude (LSBs)";
        public string strAmp_nounits = "Amplitude ";
        public string strCTR = "CTR (nA/mA)";
        public string strSlotACTR = "Slot A CTR (nA/mA)";
        public string strSlotBCTR = "Slot B CTR (nA/mA)";
        public string strPTR = "PTR (nW/mW)";
        public string strSlotAPTR = "Slot A PTR (nW/mW)";
        public string strSlotBPTR = "Slot B PTR (nW/mW)";
        public string struV = "Volt (µV)";
        public string strSlotAuV = "Slot A Volt (µV)";
        public string strSlotBuV = "Slot B Volt (µV)";

        /// <summary>
        /// Callback that OnClosing invokes with the view name. While it is null, closing notifies
        /// no one.
        /// </summary>
        private ClosingView m_closingDelegate = null;
        /// <summary>
        /// CreateView checks m_udp.Viewslist for these exact strings to decide which applications
        /// to offer. The same strings also become the form title, so they have to match the entries
        /// placed in that list character for character.
        /// </summary>
        private string ecgApp = "ECG App";
        private string ppgApp = "PPG View";
        private string ppg_ecgApp = "PPG+ECG View";
        /// <summary>
        /// Scratch strings that GetODRValue fills by reference inside CalculateODR_ECG before they
        /// are copied to the status labels. They keep their previous contents when the slot name is
        /// not recognised.
        /// </summary>
        private string measuredODR = "";
        private string calcODR = "";
        private string droppedSamples = "";
        /// <summary>
        /// Minimum form sizes for each view. The selection handler sets both MinimumSize and Size
        /// to the chosen pair, so changing views also resizes the form. For example, the PPG view
        /// gives 1050 x 650 and the combined view gives 1250 x 920.
        /// </summary>
        private int ppgWidthMin = 1050;
        private int ecggWidthMin = 1150;
        private int ppgecgWidthMin = 1250;
        private int ppgHeightMin = 650;
        private int ecggHeightMin = 758;
        private int ppgecgHeightMin = 920;

        /// <summary>
        /// Five-second one-shot timer that ECGLogCheck arms after it disables the log button.
        /// timer_Tick re-enables the button and stops the timer, and DestroyView also stops it so a
        /// pending tick is dropped.
        /// </summary>
        private System.Windows.Forms.Timer timerEnabledLogging = new System.Windows.Forms.Timer();
        /// <summary>
        /// Delegate and async handle for the JSON to CSV conversion that No_ps_stoplogging starts.
        /// Both are overwritten by each stop, and completion is reported through
        /// CSVconversionCompleted rather than through R.
        /// </summary>
        private LogConversion_Delegate d = null;
        private IAsyncResult R = null;
        /// <summary>
        /// Ten-second one-shot timer started after each conversion begins. StopLog_time_Tick checks
        /// the log status once and then stops it.
        /// </summary>
        private System.Windows.Forms.Timer logTimer = new System.Windows.Forms.Timer();

        public ClosingView ClosingDelegate
        {
            get { return m_closingDelegate; }
            set { m_closingDelegate = value; }
        }
        /// <summary>
        /// False until DestroyView(true) runs. While it is false, HR_Applications_FormClosing
        /// cancels every close, so the same form object is hidden and reused instead of disposed.
        /// </summary>
        bool m_finalDestroy;
        IEnumerable<IECG> ecgPlugins;
        IECG currentEcgPlugin;
        /// <summary>
        /// Starts on the PPG panel. cmb_Applicationtype_SelectedIndexChanged replaces it, and every
        /// forwarded call goes to the current value.
        /// </summary>
        HRApplicationsInterface hr_application_inst = global::HR_Applications.PPG.PPG.Instance;
        /// <summary>
        /// Returned by GetName and passed to the closing delegate. OnClosing, DestroyView and
        /// FormClosing each reset it to the same text before use.
        /// </summary>
        private string m_viewName = "HR Apps";
        /// <summary>
        /// These are the exact item texts of cmb_Applicationtype. Text comparisons against them
        /// decide the routing in OnClickStop, CalculateODR, OnLogging, ECGLogCheck and
        /// UpdateViewUIHandler. Any item text that matches none of them falls through every branch,
        /// so nothing happens for that text.
        /// </summary>
        string ppgView = "PPG", ecgView = "ECG", ppg_ecgView = "PPG and ECG";
        public bool is_SecondsClickedA = false;
        public bool is_SecondsClickedB = false;
        public bool isHighlevelopen = false;

        /// <summary>
        /// True from a successful OnClickStart until a successful OnClickStop, and set nowhere
        /// else. adpd_ViewRefreshUpdate uses it to decide whether to restart the device after a
        /// slot change, and both configuration windows use it to choose between "Playing..." and an
        /// empty status.
        /// </summary>
        bool isPlayStarted = false;
        PPG_DebugStream ppgStream = new PPG_DebugStream();
        /// <summary>
        /// Starts as a separately constructed window. Btn_consoleview_Click and loadLCFG replace it
        /// with PPG_DebugView.Instance, and CloseConfiguration closes whichever object the field
        /// holds at that moment.
        /// </summary>
        PPG_DebugView ppgDebugview = new PPG_DebugView();
        /// <summary>
        /// Supplies Viewslist, which decides the combo items and therefore which panel CreateView
        /// can select.
        /// </summary>
        readonly UDPTransferClass m_udp = UDPTransferClass.Instance;
        public ECGImporter ecgImporter = new ECGImporter();
        private object m_lock = new object();
        #endregion

        #region Delegates and Interfaces
        /// <summary>
        /// Delegate types used to re-enter the ODR refresh methods on the form's UI thread through
        /// Invoke, which blocks the calling data thread until the labels are written.
        /// </summary>
        private delegate void CalculateODRCallback();
        private delegate void CalculateODRCallback_ECG();
        private delegate void CalculateODRCallback_PPG();
        /// <summary>
        /// Matches csv_writerClass.Compute_Json so that the CSV conversion can be started with
        /// BeginInvoke and a completion callback.
        /// </summary>
        public delegate bool LogConversion_Delegate(string filename);
        private delegate void SetTextCallback(string text);

        /// <summary>
        /// Contract that every hosted panel fulfils. hr_application_inst holds the current panel,
        /// and most overrides in this class only call the same-named member on it inside a
        /// try/catch that logs to the console.
        /// </summary>
        public interface HRApplicationsInterface
        {
            void Update(object obj);
            bool CreateView(Form owner, RegisterClass rc, int x, int y);
            /// <summary>
            /// DestroyView passes its own final flag through, and CloseConfiguration passes false.
            /// </summary>
            bool DestroyView(bool final = false);
            void FocusView();
            bool OnClickStart(ref DriverClass.CurrentView currentview);
            bool OnClickStop();
            bool OnClickCalibration(ref DriverClass.CurrentView currentview);
            /// <summary>
            /// Receives each packet together with the pause flag. A true result is the only thing
            /// that lets the host refresh the ODR labels.
            /// </summary>
            bool DataHandler(DataPacketClass datapacket, bool m_Pause);
            void GraphRedraw();
            void ConfigurationOpen();
            void DebugOpen();
            void LogControl(bool status);
            void UDPControl(bool status);
            /// <summary>
            /// Called after a logging start or stop so the panel can adjust its own controls. In
            /// the combined view it can be called more than once for one request.
            /// </summary>
            void UIControlOnLogging(bool status);
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Constructors
        /// </summary>
        public HR_Applications()
        {
            // Builds the controls and hooks the CheckedChanged, SelectedIndexChanged and
            // FormClosing handlers. No panel is chosen here; that happens only once CreateView
            // selects a combo item.
            InitializeComponent();
        }
        #endregion

        #region Interface Implementation
        /// <summary>
        /// Interface Implementation
        /// </summary>
        public static HR_Applications Instance
        {
            // Creates the form the first time the property is read and returns that same object on
            // every later read. The null check is not locked.
            get { return m_instance ?? (m_instance = new HR_Applications()); }
        }

        /// <summary>
        /// Clock setting handed to Clock_calibration1. UpdatePPG and UpdateECGPPG set it to 6 for
        /// the 400x/410x chip ids and to 5 for any other chip.
        /// </summary>
        int clock = 5;

        /// <summary>
        /// Always returns true. Any calibration window is hidden rather than closed, so it can be
        /// shown again later.
        /// </summary>
        protected override bool OnClosing()
        {
            try
            {
                // Resets the name so that the closing delegate receives the same text every time.
                m_viewName = "HR Apps";
                if (m_closingDelegate != null)
                {
                    m_closingDelegate(m_viewName);
                }
                // is_calibrationopen is cleared so that other code treats the calibration window
                // as closed even though the object still exists.
                if (m_calibration != null)
                {
                    m_calibration.Hide();
                    m_driverclass.is_calibrationopen = false;

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return true;
        }

        /// <summary>
        /// The current view is forced to ADPDRegInstance before the active panel handles
        /// calibration.
        /// </summary>
        protected override bool OnClickCalibration(ref DriverClass.CurrentView currentview)
        {
            bool status = false;
            try
            {
                // The caller's ref is overwritten with HR_VIEW before the panel runs, so the
                // caller gets HR_VIEW back unless the panel itself changes it.
                currentview = DriverClass.CurrentView.HR_VIEW;
                status = hr_application_inst.OnClickCalibration(ref currentview);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            // Stays false when the panel throws, because status is initialised to false and the
            // catch only logs.
            return status;
        }

        public string GetName
        {

            get { return m_viewName; }
        }

        public ViewType GetViewType
        {
            get { return ViewType.ALL_IN_ONE_VIEW; }
        }

        public ViewsMEFHandler ViewHandler { get; set; }

        /// <summary>
        /// Result of the last panel CreateView. It is cleared at the start of both CreateView and
        /// the selection handler, so a selection that fails, throws or never happens reports false.
        /// </summary>
        bool viewOpenStatus = false;

        /// <summary>
        /// Fills the application combo with only the views present in m_udp.Viewslist, then selects
        /// the entry that matches e_HRview. Setting SelectedIndex raises SelectedIndexChanged, and
        /// that handler builds the panel and sets viewOpenStatus. This method therefore returns
        /// whatever that handler left, or false if no selection was made.
        /// </summary>
        public bool CreateView(Form owner, RegisterClass rc, int x, int y)
        {
            // Reset before anything else, because the return value is whatever the selection
            // handler leaves here and no handler may run at all.
            viewOpenStatus = false;
            try
            {
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                // Clearing the items also resets the selection to -1 (standard ComboBox
                // behaviour), so every SelectedIndex assignment below counts as a change. The
                // handler therefore runs again and rebuilds the panel even when the same view is
                // chosen twice.
                cmb_Applicationtype.Items.Clear();

                // The item order decides which index means which view. With both views present the
                // items are PPG=0, ECG=1, PPG and ECG=2. With only one view present, that view is
                // at index 0.
                if (m_udp.Viewslist.Contains(ecgApp) && m_udp.Viewslist.Contains(ppgApp))
                {
                    cmb_Applicationtype.Items.AddRange(new object[] {
            "PPG",
            "ECG",
            "PPG and ECG"});
                }
                else if (m_udp.Viewslist.Contains(ecgApp))
                {
                    cmb_Applicationtype.Items.AddRange(new object[] {
            "ECG",
            });
                }
                else if (m_udp.Viewslist.Contains(ppgApp))
                {
                    cmb_Applicationtype.Items.AddRange(new object[] {
            "PPG"});
                }

                // Stored before any SelectedIndex assignment, because the handler that runs during
                // that assignment reads these fields to create the panel.
                owner_inst = owner;
                rc_int = rc;
                x_inst = x;
                y_inst = y;

                // The configuration file label starts blank for every new view. CreatViewUIHandler
                // sets the same text again after a successful open.
                uarttransferclass.cfg_file = "No File Selected";

                // Edge case: when only the ECG view is available and e_HRview is PPG, no index is
                // set. No panel is created and false is returned, but the title still becomes "PPG
                // View".
                if (uarttransferclass.e_HRview == M2M2UARTTransferClass.HR_APPLICATIONS.PPG)
                {
                    if (m_udp.Viewslist.Contains(ecgApp) && m_udp.Viewslist.Contains(ppgApp))
                    {
                        cmb_Applicationtype.SelectedIndex = 0;
                    }
                    else if (m_udp.Viewslist.Contains(ppgApp))
                    {
                        cmb_Applicationtype.SelectedIndex = 0;
                    }
                    this.Text = ppgApp;
                }
                // In the same way, e_HRview set to ECG with only PPG available selects nothing,
                // returns false and still sets the title "ECG App".
                if (uarttransferclass.e_HRview == M2M2UARTTransferClass.HR_APPLICATIONS.ECG)
                {
                    if (m_udp.Viewslist.Contains(ecgApp) && m_udp.Viewslist.Contains(ppgApp))
                    {
                        cmb_Applicationtype.SelectedIndex = 1;
                    }
                    else if (m_udp.Viewslist.Contains(ecgApp))
                    {
                        cmb_Applicationtype.SelectedIndex = 0;
                    }
                    this.Text = ecgApp;
                }
                // The combined view is selected only when both ECG and PPG are available.
                // Otherwise no index is set for it and the combo stays unselected.
                if (uarttransferclass.e_HRview == M2M2UARTTransferClass.HR_APPLICATIONS.PPG_ECG)
                {
                    if (m_udp.Viewslist.Contains(ecgApp) && m_udp.Viewslist.Contains(ppgApp))
                    {
                        cmb_Applicationtype.SelectedIndex = 2;
                    }
                    this.Text = ppg_ecgApp;
                }

                Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            // An exception logged above returns whatever viewOpenStatus held at that point, which
            // is false unless the handler had already succeeded.
            return viewOpenStatus;
        }
        /// <summary>
        /// The application type is set to the combined vitals type before the panel starts.
        /// OnClickStop later sets it back to a type that depends on the selection.
        /// </summary>
        protected override bool OnClickStart(ref DriverClass.CurrentView currentview)
        {
            bool status = false;
            try
            {
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                // PPG_APPLICATION is used for every view, including ECG. OnClickStop is what sets
                // a view-specific type again.
                GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.PPG_APPLICATION;
                currentview = DriverClass.CurrentView.HR_VIEW;
                status = hr_application_inst.OnClickStart(ref currentview);
                // Only a successful start marks play and locks the controls. If the panel refuses,
                // the controls and isPlayStarted are left as they were.
                if (status)
                {
                    isPlayStarted = true;
                    OnClickStartUIHandler();
                }
                Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return status;
        }
        protected override bool OnClickStop()
        {
            bool status = false;
            try
            {
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                // If the panel reports failure, isPlayStarted stays true, the controls stay locked
                // and the application type is not restored.
                status = hr_application_inst.OnClickStop();
                if (status)
                {
                    isPlayStarted = false;
                    // Restores the application type that matches the selected view, so later
                    // commands go to the right subsystem. Any other text leaves the type
                    // unchanged.
                    if (cmb_Applicationtype.Text == ppgView)
                    {
                        GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.PPG_APPLICATION;
                    }
                    else if (cmb_Applicationtype.Text == ecgView)
                    {
                        GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_HRM;
                    }
                    else if (cmb_Applicationtype.Text == ppg_ecgView)
                    {
                        GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.PPG_APPLICATION;
                    }

                    OnClickStopUIHandler();
                    // The cursor is reset only inside the success branch, so after a refused stop
                    // this method leaves the wait cursor set.
                    Cursor.Current = System.Windows.Forms.Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return status;
        }

        /// <summary>
        /// ODR labels are refreshed only for packets the panel accepted and only while not paused.
        /// </summary>
        protected override bool DataHandler(DataPacketClass datapacket)
        {
            bool status = false;
            try
            {
                // m_Pause is passed through unchanged, so the panel decides what to do with
                // packets that arrive while the view is paused.
                status = hr_application_inst.DataHandler(datapacket,m_Pause);
                if (status)
                {
                    // CalculateODR may use Invoke to reach the UI thread, so on a data thread this
                    // call waits until the labels have been written.
                    if (!m_Pause)
                        CalculateODR();
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return status;
        }
        /// <summary>
        /// Tears down the active view. It stops the device, closes configuration windows, clears
        /// the stream enables and the open flags, and then hides the form. m_finalDestroy is set
        /// last. HR_Applications_FormClosing reads it to decide whether a close is allowed to go
        /// through.
        /// </summary>
        public bool DestroyView(bool final = false)
        {
            try
            {
                m_viewName = "HR Apps";
                // The device is shut down before the configuration windows close and before the
                // panel is destroyed.
                ShutDownDevice();
                CloseConfiguration();
                // Unchecking raises each box's CheckedChanged handler, which clears its flag. The
                // explicit assignments below also cover boxes that were already unchecked, where
                // no event fires.
                cb_PPG.Checked = false;
                cb_ECG.Checked = false;
                cb_Temperature.Checked = false;
                uarttransferclass.isPPGEnabled = false;
                uarttransferclass.isECGEnabled = false;
                uarttransferclass.isTemperatureEnabled = false;
                // CloseConfiguration above has already called the panel's DestroyView(false), so
                // without an exception the panel receives two destroy calls here, the second
                // carrying the final flag.
                hr_application_inst.DestroyView(final);
                uarttransferclass.cfg_file = "No File Selected";
                m_driverclass.is_ppg_ecgopen = false;
                m_driverclass.is_ecgopen = false;
                m_driverclass.is_ppgopen = false;

                // Drops any pending five-second tick, so the log button keeps whatever enabled
                // state it had.
                timerEnabledLogging.Stop();
                
                Hide();
                // Set after Hide. Once it is true, the next close request passes
                // HR_Applications_FormClosing without being cancelled.
                m_finalDestroy = final;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            // Returns true even when a step threw. The steps after the one that threw are skipped,
            // and m_finalDestroy then keeps its old value.
            return true;
        }
        /// <summary>
        /// Closes whichever high-level window belongs to the current chip. The 400x/410x chip ids
        /// use the CL window and all other chips use the older window. Refresh is triggered before
        /// each close. The active panel's view is also destroyed, but not as a final destroy.
        /// </summary>
        public void CloseConfiguration()
        {
            try
            {
                if (uarttransferclass.is_adpd_highlevel_opened)
                {
                    if (m_driverclass.chipid == (int)uarttransferclass.CHIP400x || m_driverclass.chipid == (int)uarttransferclass.CHIP410x || m_driverclass.chipid == (int)uarttransferclass.CHIP410x_0xc1)
                    {
                        // btn_Refresh_Click is called directly with a null sender and null
                        // arguments, just before the window is closed.
                        highlevelwindowCL.btn_Refresh_Click(null, null);
                        highlevelwindowCL.Close();
                    }
                    else
                    {
                        highlevelwindow.btn_Refresh_Click(null, null);
                        highlevelwindow.Close();
                    }

                }
                // Only a calibration window marked open is reset to its defaults and closed.
                // Defaults are applied before Close, while the window still exists.
                if (m_calibration != null)
                {
                    if (m_calibration.IsWindowOpen == true)
                    {
                        m_calibration.IsWindowOpen = false;
                        // calib_default_settings runs after IsWindowOpen is cleared and before
                        // Close, so the defaults are applied while the window still exists but is
                        // already marked closed.
                        m_calibration.calib_default_settings();
                        m_calibration.Close();
                    }

                }
                // The debug window is closed only when it reports itself open. ppgDebugview may be
                // either the locally constructed window or the shared instance.
                if (ppgDebugview.isDebugOpen == true)
                {
                    ppgDebugview.Close();
                }
                // Every call also destroys the active panel's view (not finally). This includes
                // the call from the selection handler, which destroys the old panel before the new
                // one is chosen.
                hr_application_inst.DestroyView(false);

            }
            catch (Exception ) { Console.WriteLine("Exception in CloseConfiguration"); }

        }
        public void FocusView()
        {
            this.BringToFront();
        }

        /// <summary>
        /// Set by No_ps_stoplogging only when a raw file was closed while an HR play flag was set.
        /// It gates the conversion status texts and is cleared by CSVconversionCompleted.
        /// </summary>
        bool is_conversion_started = false;

        /// <summary>
        /// To Update value which came from MainWindow.cs
        /// </summary>
        /// <param name="obj"></param>
        public void Update(object obj)
        {
            try
            {
                // Forwarded first, so the panel sees the update before any stop or control
                // hand-over below.
                hr_application_inst.Update(obj);

                // A pending log stop or forced stop stops playback, but only when one of the three
                // HR play flags is set. Otherwise it has no effect here.
                if (uarttransferclass.is_log_stop_btn_A || uarttransferclass.isForceStopView)
                {
                    if ((m_driverclass.is_ppg_playclicked == true || m_driverclass.is_ecg_playclicked == true) || ((m_driverclass.is_ppg_ecg_playclicked == true)))
                    {
                        InvokeStop();
                    }
                }
                // Runs on every call, after the possible stop, to carry out control hand-over and
                // clear stale log status text.
                UpdateViewUIHandler();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        #endregion

        #region Dispose Method
        public void Dispose()
        {

        }
        #endregion

        #region Common Method For data
        /// <summary>
        /// Can be called from the data thread. When the relevant high-level window needs an invoke,
        /// the call is marshalled onto this form's thread and re-entered. The labels are updated
        /// only on the UI thread.
        /// </summary>
        private void CalculateODR()
        {
            try
            {
                //This thread is for HR
                if (m_driverclass.chipid == (int)uarttransferclass.CHIP400x || m_driverclass.chipid == (int)uarttransferclass.CHIP410x || m_driverclass.chipid == (int)uarttransferclass.CHIP410x_0xc1)
                {
                    // Both branches re-enter through Invoke when called off the UI thread. The
                    // calling thread blocks until the body has run on the UI thread, so data
                    // packets wait for the label update.
                    if (this.InvokeRequired)
                    {
                        CalculateODRCallback d = new CalculateODRCallback(CalculateODR);
                        this.Invoke(d);
                    }
                    else
                    {
                        // The play flag for the selected view must be set. Packets that arrive
                        // after stop therefore do not touch the labels on CL chips.
                        if (cmb_Applicationtype.Text == ppgView)
                        {
                            if (m_driverclass.is_ppg_playclicked == true)
                            {
                                CalculateODR_PPG();
                            }

                        }
                        else if (cmb_Applicationtype.Text == ecgView)
                        {
                            if (m_driverclass.is_ecg_playclicked == true)
                            {
                                CalculateODR_ECG();
                            }

                        }
                        else if (cmb_Applicationtype.Text == ppg_ecgView)
                        {
                            // In the combined view both sets of labels are updated. ECG writes to
                            // the primary labels and PPG writes to the _P2 labels, because
                            // CalculateODR_PPG switches targets when the view is PPG and ECG.
                            if (m_driverclass.is_ppg_ecg_playclicked == true)
                            {
                                CalculateODR_ECG();
                                CalculateODR_PPG();
                            }

                        }
                    }
                }
                else
                {
                    if (this.InvokeRequired)
                    {
                        CalculateODRCallback d = new CalculateODRCallback(CalculateODR);
                        this.Invoke(d);
                    }
                    else
                    {
                        // For chips other than 400x/410x, only the PPG view refreshes ODR, and it
                        // does so without checking the play flag.
                        if (cmb_Applicationtype.Text == ppgView)
                        {
                            CalculateODR_PPG();
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        private void CalculateODR_PPG()
        {
            try
            {

                //This thread is for HR
                if (m_driverclass.chipid == (int)uarttransferclass.CHIP400x || m_driverclass.chipid == (int)uarttransferclass.CHIP410x || m_driverclass.chipid == (int)uarttransferclass.CHIP410x_0xc1)
                {
                    // InvokeRequired requires a lot of resources  
                    if (highlevelwindowCL.InvokeRequired)
                    {
                        // InvokeRequired is checked on the CL window, but the call is marshalled
                        // onto this form. The window and this form must share one UI thread,
                        // because the re-entered call checks the window again.
                        CalculateODRCallback_PPG d = new CalculateODRCallback_PPG(CalculateODR_PPG);
                        this.Invoke(d);
                    }
                    else
                    {
                        try
                        {
                            // In the combined view the PPG figures go to the secondary (_P2)
                            // status labels so they do not overwrite the ECG figures in the
                            // primary ones.
                            if (cmb_Applicationtype.Text == ppg_ecgView)
                            {
                                statusMeasuredODR_P2.Text = highlevelwindowCL.measuredODR_A;
                                // calcODR_A is read from the HighLevelADPDCL type itself, while
                                // the measured value and the dropped-sample count come from the
                                // window instance.
                                statusExpODR_P2.Text = HighLevelADPDCL.calcODR_A;
                                statusDroppedSamples_P2.Text = highlevelwindowCL.droppedSamples;
                            }
                            else
                            {
                                // Outside the combined view the slot A figures go to the primary
                                // labels, which are the same labels ECG uses in its own view.
                                statusMeasuredODR.Text = highlevelwindowCL.measuredODR_A;
                                statusExpODR.Text = HighLevelADPDCL.calcODR_A;
                                statusDroppedSamples.Text = highlevelwindowCL.droppedSamples;
                            }

                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Exception in CalculateTimeinsecIncrement in APDPCL Class = " + ex);
                        }
                    }

                }
                else
                {
                    if (highlevelwindow.InvokeRequired)
                    {
                        CalculateODRCallback_PPG d = new CalculateODRCallback_PPG(CalculateODR_PPG);
                        this.Invoke(d);
                    }
                    else
                    {
                        try
                        {
                            // The older window supplies single measured and expected values with
                            // no slot suffix, and they always go to the primary labels.
                            statusMeasuredODR.Text = highlevelwindow.measuredODR;
                            statusExpODR.Text = highlevelwindow.calcODR;
                            statusDroppedSamples.Text = highlevelwindow.droppedSamples;
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Exception in CalculateTimeinsecIncrement in APDPCL Class = " + ex);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        private void CalculateODR_ECG()
        {
            try
            {
                //This thread is for ECG
                if (highlevelwindowCL.InvokeRequired)
                {
                    // Marshalled when the CL window belongs to another thread. CalculateODR
                    // reaches this method only for CL chip ids.
                    CalculateODRCallback_ECG d = new CalculateODRCallback_ECG(CalculateODR_ECG);
                    this.Invoke(d);
                }
                else
                {
                    try
                    {

                        // ECG figures come from the slot named in SlotA_Adpdcl and are written to
                        // the primary status labels.
                        GetODRValue(uarttransferclass.SlotA_Adpdcl, ref measuredODR, ref calcODR, ref droppedSamples);
                        // For an unrecognised slot name GetODRValue changes nothing, so the labels
                        // show the previous figures again, which are empty on the first call.
                        statusMeasuredODR.Text = measuredODR;
                        statusExpODR.Text = calcODR;
                        statusDroppedSamples.Text = droppedSamples;
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Exception in CalculateTimeinsecIncrement in APDPCL Class = " + ex);
                    }
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Copies the measured ODR, the calculated ODR and the dropped-sample count for slot A to L
        /// into the ref strings. All slots share one dropped-sample value. For a name outside
        /// SLOT_A to SLOT_L, the refs are left unchanged.
        /// </summary>
        public void GetODRValue(string SlotName, ref string measuredODR, ref string calcODR, ref string droppedSamples)
        {
            try
            {
               // Exact, case-sensitive match. For example, "SLOT_C" copies measuredODR_C and
               // calcODR_C, while "slot_c" or "C" matches no case and leaves all three refs
               // unchanged.
               switch (SlotName)
               {
                    case "SLOT_A":
                        {
                            measuredODR = highlevelwindowCL.measuredODR_A;
                            calcODR = HighLevelADPDCL.calcODR_A;
                            droppedSamples = highlevelwindowCL.droppedSamples;
                        }
                        break;
                    case "SLOT_B":
                        {
                            measuredODR = highlevelwindowCL.measuredODR_B;
                            calcODR = HighLevelADPDCL.calcODR_B;
                            droppedSamples = highlevelwindowCL.droppedSamples;
                        }
                        break;
                    case "SLOT_C":
                        {
                            measuredODR = highlevelwindowCL.measuredODR_C;
                            calcODR = HighLevelADPDCL.calcODR_C;
                            droppedSamples = highlevelwindowCL.droppedSamples;
                        }
                        break;
                    case "SLOT_D":
                        {
                            measuredODR = highlevelwindowCL.measuredODR_D;
                            calcODR = HighLevelADPDCL.calcODR_D;
                            droppedSamples = highlevelwindowCL.droppedSamples;
                        }
                        break;
                    case "SLOT_E":
                        {
                            measuredODR = highlevelwindowCL.measuredODR_E;
                            calcODR = HighLevelADPDCL.calcODR_E;
                            droppedSamples = highlevelwindowCL.droppedSamples;
                        }
                        break;
                    case "SLOT_F":
                        {
                            measuredODR = highlevelwindowCL.measuredODR_F;
                            calcODR = HighLevelADPDCL.calcODR_F;
                            droppedSamples = highlevelwindowCL.droppedSamples;
                        }
                        break;
                    case "SLOT_G":
                        {
                            measuredODR = highlevelwindowCL.measuredODR_G;
                            calcODR = HighLevelADPDCL.calcODR_G;
                            droppedSamples = highlevelwindowCL.droppedSamples;
                        }
                        break;
                    case "SLOT_H":
                        {
                            measuredODR = highlevelwindowCL.measuredODR_H;
                            calcODR = HighLevelADPDCL.calcODR_H;
                            droppedSamples = highlevelwindowCL.droppedSamples;
                        }
                        break;
                    case "SLOT_I":
                        {
                            measuredODR = highlevelwindowCL.measuredODR_I;
                            calcODR = HighLevelADPDCL.calcODR_I;
                            droppedSamples = highlevelwindowCL.droppedSamples;
                        }
                        break;
                    case "SLOT_J":
                        {
                            measuredODR = highlevelwindowCL.measuredODR_J;
                            calcODR = HighLevelADPDCL.calcODR_J;
                            droppedSamples = highlevelwindowCL.droppedSamples;
                        }
                        break;
                    case "SLOT_K":
                        {
                            measuredODR = highlevelwindowCL.measuredODR_K;
                            calcODR = HighLevelADPDCL.calcODR_K;
                            droppedSamples = highlevelwindowCL.droppedSamples;
                        }
                        break;
                    case "SLOT_L":
                        {
                            measuredODR = highlevelwindowCL.measuredODR_L;
                            calcODR = HighLevelADPDCL.calcODR_L;
                            droppedSamples = highlevelwindowCL.droppedSamples;
                        } break;
                  
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }


        /// <summary>
        /// Rebuilds the form for the newly selected application. It resets the shared toolstrip
        /// items, swaps the hosted panel into pl_Application, sizes the form to that view's minimum
        /// and lets the panel create its view. The UI handler runs only if CreateView succeeds.
        /// </summary>
        private void cmb_Applicationtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            viewOpenStatus = false;
            try
            {
                // Read from the application settings on every selection. When the value does not
                // match, toolStripLCFGConfig keeps its earlier visibility; nothing here hides it
                // in that case.
                string internal_keyvalue = ConfigurationManager.AppSettings["INTERNAL_ONLY"];
                // All view-specific toolstrip items start hidden and the clock starts visible.
                // Each branch below then shows what its view needs, so the secondary labels never
                // survive a switch away from the combined view.
                toolStripDroppedSamples_P2.Visible = false;
                statusDroppedSamples_P2.Visible = false;
                toolStripExpODR_P2.Visible = false;
                statusExpODR_P2.Visible = false;
                toolStripMeasuredODR_P2.Visible = false;
                statusMeasuredODR_P2.Visible = false;
                toolStripPlot1.Visible = false;
                toolStripPlot2.Visible = false;
                toolStripClock.Visible = true;
                cb_pedometer.Visible = false;
                // The LCFG config button is shown only when the INTERNAL_ONLY app setting matches
                // the template key. The ECG view hides it again afterwards, and so does the
                // combined view on V1.
                if (internal_keyvalue != "" && internal_keyvalue == (TemplateViewClass.INTERNAL_ONLY_KEY))
                {
                    toolStripLCFGConfig.Visible = true;
                }
              
                // The open flags are cleared before switching, and none of the branches below sets
                // them again.
                m_driverclass.is_ppg_ecgopen = false;
                m_driverclass.is_ecgopen = false;
                m_driverclass.is_ppgopen = false;
                // Configuration windows are left open when the ADPDCL view owns them.
                if (!m_driverclass.is_adpdclopen)
                {
                    // With the ADPDCL view open, its configuration windows and the current panel's
                    // view are left as they are.
                    CloseConfiguration();
                }
                // The designer's two rows are discarded and replaced. Row 0, the selection strip,
                // gets 0 px, which hides it. The only exception is the combined view on V3, where
                // it gets 50 px. Row 1 takes the remaining height.
                tbl_HRApplications.RowStyles.Clear();
                // If this handler runs with nothing selected, SelectedItem is null and ToString
                // throws. The exception is logged, no panel is created and viewOpenStatus stays
                // false.
                if (cmb_Applicationtype.SelectedItem.ToString() == ppgView)
                {
                    tbl_HRApplications.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
                    tbl_HRApplications.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
                    // From this point every forwarded call goes to the PPG singleton, even before
                    // its CreateView has succeeded.
                    hr_application_inst = global::HR_Applications.PPG.PPG.Instance;
                    // Adding a control that is already in pl_Application keeps a single instance.
                    // BringToFront then places the chosen panel above any panels added earlier.
                    pl_Application.Controls.Add(global::HR_Applications.PPG.PPG.Instance);
                    global::HR_Applications.PPG.PPG.Instance.Dock = DockStyle.Fill;
                    global::HR_Applications.PPG.PPG.Instance.BringToFront();
                    // Size is forced to the minimum, so switching to a smaller view shrinks the
                    // form. For example, PPG after the combined view goes from 1250 x 920 to 1050
                    // x 650.
                    this.MinimumSize = new System.Drawing.Size(ppgWidthMin, ppgHeightMin);
                    this.Size = this.MinimumSize;
                    // The steps box is shown but disabled. OnClickStartUIHandler enables it while
                    // playing, and OnClickStopUIHandler disables it again.
                    toolStripClock.Visible = false;
                    cb_pedometer.Visible = true;
                    cb_pedometer.Enabled = false;
                }
                else if (cmb_Applicationtype.SelectedItem.ToString() == ecgView)
                {

                    tbl_HRApplications.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
                    tbl_HRApplications.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
                    hr_application_inst = global::HR_Applications.ECG.ECG.Instance;
                    pl_Application.Controls.Add(global::HR_Applications.ECG.ECG.Instance);
                    global::HR_Applications.ECG.ECG.Instance.Dock = DockStyle.Fill;
                    global::HR_Applications.ECG.ECG.Instance.BringToFront();
                    this.MinimumSize = new System.Drawing.Size(ecggWidthMin, ecggHeightMin);
                    this.Size = this.MinimumSize;
                    // The ECG view hides the LCFG button even when the INTERNAL_ONLY key matched
                    // above.
                    toolStripLCFGConfig.Visible = false;
                }
                else if (cmb_Applicationtype.SelectedItem.ToString() == ppg_ecgView)
                {
                    // Only on V3 does the combined view show the selection strip, and with it the
                    // PPG, ECG and Temperature checkboxes that live in that strip.
                    if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.V3)
                    {
                        tbl_HRApplications.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
                    }
                    else
                    {
                        tbl_HRApplications.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
                    }
                    
                    tbl_HRApplications.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
                    hr_application_inst = global::HR_Applications.PPG_ECG.PPG_ECG.Instance;
                    pl_Application.Controls.Add(global::HR_Applications.PPG_ECG.PPG_ECG.Instance);
                    global::HR_Applications.PPG_ECG.PPG_ECG.Instance.Dock = DockStyle.Fill;
                    global::HR_Applications.PPG_ECG.PPG_ECG.Instance.BringToFront();
                    // The secondary (_P2) status labels become visible only here, and the shared
                    // reset above hides them again on the next switch.
                    toolStripDroppedSamples_P2.Visible = true;
                    statusDroppedSamples_P2.Visible = true;
                    toolStripExpODR_P2.Visible = true;
                    statusExpODR_P2.Visible = true;
                    toolStripMeasuredODR_P2.Visible = true;
                    statusMeasuredODR_P2.Visible = true;
                    this.MinimumSize = new System.Drawing.Size(ppgecgWidthMin, ppgecgHeightMin);
                    this.Size = this.MinimumSize;
                    toolStripPlot1.Visible = true;
                    toolStripPlot2.Visible = true;
                    // These captions mark the primary status group as ECG and the _P2 group as
                    // PPG, which matches how CalculateODR splits the figures.
                    toolStripPlot1.Text = "ECG :";
                    toolStripPlot2.Text = "PPG :";
                    toolStripClock.Visible = false;
                    if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.V1)
                    {
                        toolStripLCFGConfig.Visible = false;
                    }
                    // The combined view turns on all three streams. The checkboxes and the
                    // uarttransferclass flags are set together so they agree even if the
                    // CheckedChanged handlers do not fire.
                    cb_PPG.Enabled = true;
                    cb_ECG.Enabled = true;
                    cb_Temperature.Enabled = true;
                    cb_PPG.Checked = true;
                    cb_ECG.Checked = true;
                    cb_Temperature.Checked = true;
                    uarttransferclass.isPPGEnabled = true;
                    uarttransferclass.isECGEnabled = true;
                    uarttransferclass.isTemperatureEnabled = true; 
                }
               // The panel's own CreateView decides the overall result. CreatViewUIHandler, which
               // is what shows the form, runs only on success, so a failed panel leaves the form
               // as visible or hidden as it was.
               viewOpenStatus= hr_application_inst.CreateView(owner_inst, rc_int, x_inst, y_inst);
                if (viewOpenStatus)
                {
                    CreatViewUIHandler();   
                }
                
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        protected override void GraphRedraw()
        {
            try
            {
                hr_application_inst.GraphRedraw();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GraphRedraw API = " + ex);
            }
        }

        /// <summary>
        /// Loads the register map for the chip. Chip 400x uses the COOLIDGE4000 map and every other
        /// chip id uses COOLIDGE4100. Returns false only when Initialize fails. Exceptions are
        /// logged and still return true.
        /// </summary>
        public bool initXMLRegData()
        {
            try
            {
                // The revision byte is set to NEMOSENS before loading, whatever the chip id is.
                m_driverclass.m_checkRevision = (byte) M2M2UARTTransferClass.REVID.NEMOSENS; //NEMOSENS
                string xmlName;
                //Following are different versions of ADPD devices 
                if (m_driverclass.chipid == (int)uarttransferclass.CHIP400x)
                {
                    // The name is kept only for the info message printed after a successful load.
                    xmlName = "COOLIDGE4000";
                    // Instantiate and load the Meta Data XML file to HDD.
                    if (!m_rc.Initialize(InitializeRegisters.COOLIDGE4000))
                    {
                        ExceptionPrint.PrintError(GetType().Name, MethodBase.GetCurrentMethod().Name,
                            string.Format("Unable to Initialize the Registers Class file, {0}, exiting program.", "COOLIDGE4000"), true);
                        // Returns before the info message, so a failed load prints only the error.
                        return false;
                    }
                }
                else
                {
                    xmlName = "COOLIDGE4100";
                    if (!m_rc.Initialize(InitializeRegisters.COOLIDGE4100))
                    {
                        ExceptionPrint.PrintError(GetType().Name, MethodBase.GetCurrentMethod().Name,
                            string.Format("Unable to Initialize the Registers Class file, {0}, exiting program.", "COOLIDGE4100"), true);
                        return false;
                    }
                }
                string xxx = "ADPDCL Loaded RegisterClass:- " + xmlName;
                ExceptionPrint.PrintInfo(xxx);

            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return true;
        }

        protected override void ConfigurationOpen()
        {
            try
            {
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                // The previous status text is saved and restored after the panel returns. If the
                // panel throws, "Loading...." stays on the status bar.
                string tempstr = this.ssTemplateViewText.Text;
                this.ssTemplateViewText.Text = "Loading....";
                this.ssTemplateView.Refresh();
                // The short sleep, after Refresh, lets the "Loading...." status paint before the
                // blocking panel call.
                System.Threading.Thread.Sleep(50);

                // Runs on the UI thread and blocks it until the panel's configuration window has
                // finished opening.
                hr_application_inst.ConfigurationOpen();
                this.ssTemplateViewText.Text = tempstr;

                Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Stores the log state before dispatching, because OnClickStartUIHandler replays
        /// LogControl with isLogEnabled when playback starts.
        /// </summary>
        protected override void LogControl(bool status)
        {
            try
            {
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                isLogEnabled = status;
                // Routing depends on the combo text at the moment of the call. If the text matches
                // no view, the stored flag changes but nothing starts or stops.
                OnLogging(status);
                Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        protected override void DebugOpen()
        {
            try
            {
                hr_application_inst.DebugOpen();
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in btn_consoleview_Click ****" + ex.Message);
            }
        }

        /// <summary>
        /// The checkbox starts or stops the pedometer stream and its window, then calls
        /// Update(true) so the active panel and the log state react.
        /// </summary>
        private void cb_pedometer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                using (Pedometer sw = new Pedometer())
                {

                    if (cb_pedometer.Checked)
                    {
                        uarttransferclass.ADXL_Start_Pedometer();
                        uarttransferclass.visible_on_pedometer();

                    }
                    else
                    {
                        uarttransferclass.Pedometer_Stop();
                        uarttransferclass.close_pedometerwindow();
                    }
                    // Update also checks the log stop and forced stop flags, so toggling the steps
                    // box can stop HR playback while such a stop is pending.
                    Update(true);
                    Cursor.Current = System.Windows.Forms.Cursors.Default;
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in cb_pedometer_CheckedChanged ****" + ex.Message);
            }

        }

        private void cb_PPG_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors the box into the shared enable flag. The boxes are disabled while playing,
            // so the flag changes only between sessions. The ECG and Temperature handlers below
            // follow the same pattern.
            if (cb_PPG.Checked)
            {
                uarttransferclass.isPPGEnabled = true;
            }
            else
            {
                uarttransferclass.isPPGEnabled = false;
            }
        }

        private void cb_ECG_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_ECG.Checked)
            {
                uarttransferclass.isECGEnabled = true;
            }
            else
            {
                uarttransferclass.isECGEnabled = false;
            }

        }

        private void cb_Temperature_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_Temperature.Checked)
            {
                uarttransferclass.isTemperatureEnabled = true;
            }
            else
            {
                uarttransferclass.isTemperatureEnabled = false;
            }
        }



        /// <summary>
        /// Closing is cancelled unless DestroyView(true) has set m_finalDestroy, so the X button
        /// only clears the modes and view flags and the form stays alive. Unchecking the pedometer
        /// runs its handler and stops that stream.
        /// </summary>
        private void HR_Applications_FormClosing(object sender, FormClosingEventArgs e)
        {

            try
            {
                m_viewName = "HR Apps";
                #region to handle X button at dtat handling view

                if (!(m_finalDestroy)) e.Cancel = true;
                // Both slot mode texts are blanked. The slot helper methods called from
                // UpdateSettings are what set them again.
                uarttransferclass.current_modeA = "";
                uarttransferclass.current_modeB = "";
                if (cb_pedometer.Checked) { cb_pedometer.Checked = false; }
                // Cleared for every view, including PPG, on each close attempt, even though the
                // form survives when the close is cancelled.
                uarttransferclass.is_ecg_enable = false;
                if (!(m_finalDestroy)) e.Cancel = true;
                m_driverclass.is_ecgopen = false;
                m_driverclass.is_ppgopen = false;
                m_driverclass.is_ppg_ecgopen = false;
                #endregion
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in ECG_FormClosing ****" + ex.Message);
            }
        }

        protected override void UDPControl(bool status)
        {
            try
            {
                hr_application_inst.UDPControl(status);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private void Btn_consoleview_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                // The field now holds the shared debug view instance, so CloseConfiguration later
                // closes this same window.
                ppgDebugview=PPG_DebugView.Instance;
                ppgDebugview.Show();
                // Initialize_window runs after Show, so the window exists on screen when it is
                // initialised, and then it is brought to the front.
                ppgDebugview.Initialize_window();
                ppgDebugview.BringToFront();
                // Three flags record that the window is open. Only ppgDebugview.isDebugOpen is
                // read by this class, in CloseConfiguration.
                uarttransferclass.is_ppg_highlevel_opened = true;
                isHighlevelopen = true;
                ppgDebugview.isDebugOpen = true;
                showconsolewindow = true;              
                Cursor.Current = System.Windows.Forms.Cursors.Default; 
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in btn_consoleview_Click ****" + ex.Message);
            }

        }



        /// <summary>
        /// Opens the older high-level window for non-CL chips. Its slot delegate is wired to
        /// UpdateSettings so changes made in that window reach the device. Most of the refresh
        /// steps are skipped on sensor board 3.
        /// </summary>
        private void OnSwitchView_Click(object sender, EventArgs e)
        {

            try
            {
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                // Makes sure highlevelwindow is not a disposed object before IsWindowOpen is read.
                VerifyChildObject();
                // When the window is already open, the setup is skipped and the window is only
                // brought to the front below.
                if (!highlevelwindow.IsWindowOpen)
                {
                    // The application type is switched to the ADPD sensor before any window setup
                    // and is not restored when the method ends.
                    GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                    VerifyChildObject();
                    ssTemplateViewText.Text = "Loading....";
                    ssTemplateView.Refresh();
                    System.Threading.Thread.Sleep(50);
                    // The VSM_TYPE setting must equal "OPTICAL" exactly for RefreshViewControl to
                    // run here. A missing setting is null and skips it.
                    if (ConfigurationManager.AppSettings["VSM_TYPE"] == "OPTICAL")
                    {
                        if (!highlevelwindow.IsWindowOpen)
                        {

                            if (!highlevelwindow.IsDisposed)
                            {
                                highlevelwindow.RefreshViewControl();
                            }

                            highlevelwindow.IsWindowOpen = true;

                        }
                    }
                    highlevelwindow.IsWindowOpen = true;
                    highlevelwindow.gb_SlotFormatA.Visible = true;
                    highlevelwindow.gb_SlotFormatB.Visible = true;
                    highlevelwindow.Show();

                    if (!uarttransferclass.is_sensorboard3)
                    {
                        highlevelwindow.Reset_ODRMeasurement();
                        highlevelwindow.SlotMode_Refresh(null, null);
                    }
                    // The label shows the configuration file name currently stored on the transfer
                    // class, which CreateView and CreatViewUIHandler reset to "No File Selected".
                    highlevelwindow.lbl_cfg.Text = uarttransferclass.cfg_file;
                    highlevelwindow.lbl_cfg.Refresh();

                    if (!uarttransferclass.is_sensorboard3)
                    {
                        highlevelwindow.RefreshViewControl();
                        //returns the Updated slot Object
                        highlevelwindow.AssignDelegate(UpdateSettings);
                        highlevelwindow.Highlevel_color_change();
                        // The status text reflects this view's play state at the moment the window
                        // opens; it is not updated later from here.
                        if (isPlayStarted)
                        {
                            ssTemplateViewText.Text = "Playing...";
                        }
                        else
                        {
                            ssTemplateViewText.Text = "";
                        }
                    }
                }
                Cursor.Current = System.Windows.Forms.Cursors.Default;
                highlevelwindow.BringToFront();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

        }

        /// <summary>
        /// Opens the CL high-level window once. is_adpd_highlevel_opened blocks re-entry until
        /// CloseConfiguration resets it. The slot-update delegate is attached before the window is
        /// shown.
        /// </summary>
        public void OpenConfiguration_CL()
        {

            try
            {
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                if (!uarttransferclass.is_adpd_highlevel_opened)
                {
                   
                    GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPDCL_APPLICATION;
                    // highlevelwindow_CL is reassigned to the shared instance on each open. This
                    // is separate from the highlevelwindowCL field that the ODR methods use.
                    highlevelwindow_CL =HighLevelADPDCL.Instance;
                    ssTemplateViewText.Text = "Loading....";
                    ssTemplateView.Refresh();
                    System.Threading.Thread.Sleep(50);
                    highlevelwindow_CL.ADPD_ViewgetSlotDelValue = new HighLevelADPDCL.ADPD_ViewgetSlotUpdateDelegate(Coolidge_getSlotUpdateUi);

                    if (ConfigurationManager.AppSettings["VSM_TYPE"] == "OPTICAL")
                    {
                        // The register map is loaded and the CL view is created only on the first
                        // open. is_AdpdCl_Highlevel is cleared afterwards so CreateView runs only
                        // once.
                        if (m_driverclass.is_AdpdCl_Highlevel)
                        {
                            // A failed register load shows a message box but does not stop the
                            // opening. updateOpmodeCoolidge and the rest of the setup still run.
                            if (!initXMLRegData())
                            {
                                MetroFramework.MetroMessageBox.Show(this, "Register Load Failed");
                            }
                            if (!highlevelwindow_CL.IsDisposed)
                            {
                                GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPDCL_APPLICATION;
                                highlevelwindow_CL.updateOpmodeCoolidge();


                            }
                        }
                    }
                    highlevelwindow_CL.Show();
                    if (m_driverclass.is_AdpdCl_Highlevel)
                    {
                        m_driverclass.is_AdpdCl_Highlevel = false;
                        highlevelwindow_CL.CreateView();

                    }

                    highlevelwindow_CL.Reset_ODRMeasurement();
                    highlevelwindow_CL.SlotMode_Refresh(null, null);
                    highlevelwindow_CL.lbl_cfg.Text = uarttransferclass.cfg_file;
                    highlevelwindow_CL.lbl_cfg.Refresh();
                    highlevelwindow_CL.Highlevel_Grid_Color_Change();


                    // Set only after every step has run. An exception earlier leaves it false, so
                    // the next call attempts the full open again.
                    uarttransferclass.is_adpd_highlevel_opened = true;
                    if (isPlayStarted)
                    {
                        ssTemplateViewText.Text = "Playing...";
                    }
                    else
                    {
                        ssTemplateViewText.Text = "";
                    }
                }
                Cursor.Current = System.Windows.Forms.Cursors.Default;
                // Runs even when the window was already open, so a repeated call just brings it
                // forward.
                highlevelwindow_CL.BringToFront();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }



        }



        #endregion

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tbl_HRApplications;
        /// <summary>
        /// CreateView rebuilds its items. The combo stays hidden and is kept disabled, so the
        /// selection is driven by code rather than by the user.
        /// </summary>
        private MetroFramework.Controls.MetroComboBox cmb_Applicationtype;
        /// <summary>
        /// Host for the panel singletons. Every panel that has been selected stays in its Controls,
        /// and BringToFront decides which one is on top.
        /// </summary>
        private MetroFramework.Controls.MetroPanel pl_Application;
        /// <summary>
        /// Row 0 of the table. The selection handler gives it 0 px except in the combined view on
        /// V3, so its checkboxes are visible only there.
        /// </summary>
        private Panel pl_ApplicationSelection;
        private MetroFramework.Controls.MetroLabel lbl_Applicationselection;
        private CheckBox cb_pedometer;
        private CheckBox cb_PPG;
        private CheckBox cb_ECG;
        private CheckBox cb_Temperature;
        private ToolTip toolTipPPG;

        /// <summary>
        /// Designer layout: a two-row table whose 43 px first row holds the selection strip and
        /// whose second row hosts the panel. The selection handler discards these row styles. The
        /// three stream boxes start checked, which matches the enable flags the combined view sets.
        /// The steps box and the combo start hidden, and the combo starts disabled with all three
        /// items, which CreateView replaces.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tbl_HRApplications = new System.Windows.Forms.TableLayoutPanel();
            this.pl_Application = new MetroFramework.Controls.MetroPanel();
            this.pl_ApplicationSelection = new System.Windows.Forms.Panel();
            this.cb_Temperature = new System.Windows.Forms.CheckBox();
            this.cb_PPG = new System.Windows.Forms.CheckBox();
            this.cb_ECG = new System.Windows.Forms.CheckBox();
            this.cb_pedometer = new System.Windows.Forms.CheckBox();
            this.cmb_Applicationtype = new MetroFramework.Controls.MetroComboBox();
            this.lbl_Applicationselection = new MetroFramework.Controls.MetroLabel();
            this.toolTipPPG = new System.Windows.Forms.ToolTip(this.components);
            this.tbl_HRApplications.SuspendLayout();
            this.pl_ApplicationSelection.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_Opr_selection
            // 
            this.btn_Opr_selection.Location = new System.Drawing.Point(922, 69);
            // 
            // btn_cal_selection
            // 
            this.btn_cal_selection.Location = new System.Drawing.Point(1007, 69);
            // 
            // btn_stat
            // 
            this.btn_stat.Location = new System.Drawing.Point(1099, 69);
            // 
            // btn_test_command
            // 
            this.btn_test_command.Location = new System.Drawing.Point(814, 69);
            // 
            // tbl_HRApplications
            // 
            this.tbl_HRApplications.ColumnCount = 1;
            this.tbl_HRApplications.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbl_HRApplications.Controls.Add(this.pl_Application, 0, 1);
            this.tbl_HRApplications.Controls.Add(this.pl_ApplicationSelection, 0, 0);
            this.tbl_HRApplications.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbl_HRApplications.Location = new System.Drawing.Point(20, 112);
            this.tbl_HRApplications.Name = "tbl_HRApplications";
            this.tbl_HRApplications.RowCount = 2;
            this.tbl_HRApplications.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 43F));
            this.tbl_HRApplications.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbl_HRApplications.Size = new System.Drawing.Size(1237, 848);
            this.tbl_HRApplications.TabIndex = 24;
            // 
            // pl_Application
            // 
            this.pl_Application.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pl_Application.HorizontalScrollbarBarColor = true;
            this.pl_Application.HorizontalScrollbarHighlightOnWheel = false;
            this.pl_Application.HorizontalScrollbarSize = 10;
            this.pl_Application.Location = new System.Drawing.Point(3, 46);
            this.pl_Application.Name = "pl_Application";
            this.pl_Application.Size = new System.Drawing.Size(1231, 799);
            this.pl_Application.TabIndex = 1;
            this.pl_Application.VerticalScrollbarBarColor = true;
            this.pl_Application.VerticalScrollbarHighlightOnWheel = false;
            this.pl_Application.VerticalScrollbarSize = 10;
            // 
            // pl_ApplicationSelection
            // 
            this.pl_ApplicationSelection.Controls.Add(this.cb_Temperature);
            this.pl_ApplicationSelection.Controls.Add(this.cb_PPG);
            this.pl_ApplicationSelection.Controls.Add(this.cb_ECG);
            this.pl_ApplicationSelection.Controls.Add(this.cb_pedometer);
            this.pl_ApplicationSelection.Controls.Add(this.cmb_Applicationtype);
            this.pl_ApplicationSelection.Controls.Add(this.lbl_Applicationselection);
            this.pl_ApplicationSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pl_ApplicationSelection.Location = new System.Drawing.Point(3, 3);
            this.pl_ApplicationSelection.Name = "pl_ApplicationSelection";
            this.pl_ApplicationSelection.Size = new System.Drawing.Size(1231, 37);
            this.pl_ApplicationSelection.TabIndex = 2;
            // 
            // cb_Temperature
            // 
            this.cb_Temperature.AutoSize = true;
            this.cb_Temperature.Checked = true;
            this.cb_Temperature.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_Temperature.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_Temperature.Location = new System.Drawing.Point(313, 10);
            this.cb_Temperature.Name = "cb_Temperature";
            this.cb_Temperature.Size = new System.Drawing.Size(108, 19);
            this.cb_Temperature.TabIndex = 83;
            this.cb_Temperature.Text = "Temperature";
            this.toolTipPPG.SetToolTip(this.cb_Temperature, "Enable/Disable Temperature stream");
            this.cb_Temperature.UseVisualStyleBackColor = true;
            this.cb_Temperature.CheckedChanged += new System.EventHandler(this.cb_Temperature_CheckedChanged);
            // 
            // cb_PPG
            // 
            this.cb_PPG.AutoSize = true;
            this.cb_PPG.Checked = true;
            this.cb_PPG.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_PPG.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_PPG.Location = new System.Drawing.Point(175, 10);
            this.cb_PPG.Name = "cb_PPG";
            this.cb_PPG.Size = new System.Drawing.Size(54, 19);
            this.cb_PPG.TabIndex = 82;
            this.cb_PPG.Text = "PPG";
            this.toolTipPPG.SetToolTip(this.cb_PPG, "Enable/Disable PPG stream");
            this.cb_PPG.UseVisualStyleBackColor = true;
            this.cb_PPG.CheckedChanged += new System.EventHandler(this.cb_PPG_CheckedChanged);
            // 
            // cb_ECG
            // 
            this.cb_ECG.AutoSize = true;
            this.cb_ECG.Checked = true;
            this.cb_ECG.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_ECG.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_ECG.Location = new System.Drawing.Point(242, 10);
            this.cb_ECG.Name = "cb_ECG";
            this.cb_ECG.Size = new System.Drawing.Size(54, 19);
            this.cb_ECG.TabIndex = 81;
            this.cb_ECG.Text = "ECG";
            this.toolTipPPG.SetToolTip(this.cb_ECG, "Enable/Disable ECG stream");
            this.cb_ECG.UseVisualStyleBackColor = true;
            this.cb_ECG.CheckedChanged += new System.EventHandler(this.cb_ECG_CheckedChanged);
            // 
            // cb_pedometer
            // 
            this.cb_pedometer.AutoSize = true;
            this.cb_pedometer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_pedometer.Location = new System.Drawing.Point(430, 10);
            this.cb_pedometer.Name = "cb_pedometer";
            this.cb_pedometer.Size = new System.Drawing.Size(62, 19);
            this.cb_pedometer.TabIndex = 80;
            this.cb_pedometer.Text = "Steps";
            this.cb_pedometer.UseVisualStyleBackColor = true;
            this.cb_pedometer.Visible = false;
            this.cb_pedometer.CheckedChanged += new System.EventHandler(this.cb_pedometer_CheckedChanged);
            // 
            // cmb_Applicationtype
            // 
            this.cmb_Applicationtype.Enabled = false;
            this.cmb_Applicationtype.FontWeight = MetroFramework.MetroComboBoxWeight.Bold;
            this.cmb_Applicationtype.FormattingEnabled = true;
            this.cmb_Applicationtype.ItemHeight = 23;
            this.cmb_Applicationtype.Items.AddRange(new object[] {
            "PPG",
            "ECG",
            "PPG and ECG"});
            this.cmb_Applicationtype.Location = new System.Drawing.Point(871, 4);
            this.cmb_Applicationtype.Name = "cmb_Applicationtype";
            this.cmb_Applicationtype.Size = new System.Drawing.Size(131, 29);
            this.cmb_Applicationtype.TabIndex = 0;
            this.cmb_Applicationtype.UseSelectable = true;
            this.cmb_Applicationtype.Visible = false;
            this.cmb_Applicationtype.SelectedIndexChanged += new System.EventHandler(this.cmb_Applicationtype_SelectedIndexChanged);
            // 
            // lbl_Applicationselection
            // 
            this.lbl_Applicationselection.AutoSize = true;
            this.lbl_Applicationselection.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.lbl_Applicationselection.Location = new System.Drawing.Point(3, 8);
            this.lbl_Applicationselection.Name = "lbl_Applicationselection";
            this.lbl_Applicationselection.Size = new System.Drawing.Size(163, 19);
            this.lbl_Applicationselection.TabIndex = 0;
            this.lbl_Applicationselection.Text = "Application Selection : ";
            // 
            // HR_Applications
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1277, 1024);
            this.Controls.Add(this.tbl_HRApplications);
            this.MinimumSize = new System.Drawing.Size(1237, 1024);
            this.Name = "HR_Applications";
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.None;
            this.Text = "HR Applications";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HR_Applications_FormClosing);
            this.Controls.SetChildIndex(this.lbl_calibA, 0);
            this.Controls.SetChildIndex(this.lblDummyCalibration, 0);
            this.Controls.SetChildIndex(this.btn_test_command, 0);
            this.Controls.SetChildIndex(this.btn_Opr_selection, 0);
            this.Controls.SetChildIndex(this.btn_cal_selection, 0);
            this.Controls.SetChildIndex(this.btn_stat, 0);
            this.Controls.SetChildIndex(this.tbl_HRApplications, 0);
            this.tbl_HRApplications.ResumeLayout(false);
            this.pl_ApplicationSelection.ResumeLayout(false);
            this.pl_ApplicationSelection.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region VSMUIHandler
        /// <summary>
        /// Starts or stops logging for every stream in the selected view. The combined view runs
        /// the PPG path first and then the ECG path.
        /// </summary>
        private void OnLogging(bool status)
        {
            
            try
            {
                // Exactly one branch runs, because the item texts are distinct. A text matching
                // none of them leaves logging untouched.
                if (cmb_Applicationtype.Text == ppgView)
                {
                    OnLoggingPPG(status);
                }
                else if (cmb_Applicationtype.Text == ecgView)
                {
                    OnLoggingECG(status);
                }
                else if (cmb_Applicationtype.Text == ppg_ecgView)
                {
                    OnLoggingPPG(status);
                    OnLoggingECG(status);
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Register dumps and M2M2 commands use the CL register set on 400x/410x chips and the ADPD
        /// set on all other chips.
        /// </summary>
        private void OnLoggingECG(bool status)
        {
            string reg_set = "";
            if (m_driverclass.chipid == (int)uarttransferclass.CHIP400x || m_driverclass.chipid == (int)uarttransferclass.CHIP410x || m_driverclass.chipid == (int)uarttransferclass.CHIP410x_0xc1)
            {
                GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPDCL_APPLICATION;
                reg_set = "ADPDCL";
            }
            else
            {
                GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                reg_set = "ADPD";
            }
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                // A start proceeds only when ECG or the combined view is playing. Otherwise a
                // start request changes nothing except the panel call at the end.
                if (status && (m_driverclass.is_ecg_playclicked == true || m_driverclass.is_ppg_ecg_playclicked == true))
                {
                    // When an ADXL or ADPD log is already running, this view joins the same raw
                    // file by setting its flags. Only when no log is running does ECGLogCheck
                    // create new file names and folders.
                    if (uarttransferclass.LogLocal.IsADXL && m_driverclass.is_adxl_playclicked)
                    {

                        // An ADXL log is already running, so these flags only mark ADPD, ECG and
                        // AD7689 data for that raw file. No new name or folder is created.
                        uarttransferclass.is_save_rawdata = true;
                        uarttransferclass.LogLocal.IsADPD = true;
                        uarttransferclass.LogLocal.IsECG = true;
                        uarttransferclass.LogLocal.IsAD7689 = true;

                        if (m_driverclass.is_ecg_playclicked == true || m_driverclass.is_ppg_ecg_playclicked == true)
                        {
                            toolStripLoggingStatus.Text = "Logging Started...";
                            uarttransferclass.adpd_logStatus = "Logging Started...";

                        }


                    }
                    else if (uarttransferclass.LogLocal.IsADPD && m_driverclass.is_adpd_playclicked)
                    {
                        // With an ADPD log running but the ADPD view closed, nothing is set and no
                        // status is shown. The start request is effectively ignored.
                        if (m_driverclass.is_adpdopen)
                        {
                            uarttransferclass.is_save_rawdata = true;
                            uarttransferclass.LogLocal.IsADPD = true;
                            uarttransferclass.LogLocal.IsECG = true;
                            uarttransferclass.LogLocal.IsAD7689 = true;

                            if (m_driverclass.is_ecg_playclicked == true || m_driverclass.is_ppg_ecg_playclicked == true)
                            {
                                toolStripLoggingStatus.Text = "Logging Started...";
                                uarttransferclass.adpd_logStatus = "Logging Started...";

                            }


                        }
                    }

                    else
                    {
                        ECGLogCheck();

                    }

                }
                else if (!status)
                {

                    // On stop, a running ADXL or ADPD log keeps going. This view only posts a
                    // status and, optionally, a register dump, and leaves the raw file open.
                    if (uarttransferclass.LogLocal.IsADXL && m_driverclass.is_adxl_playclicked)
                    {

                        uarttransferclass.adpd_logStatus = "Adxl logging in progress";

                        // The register dump runs in parallel with the status call only when
                        // log_register_dump matches the key. Both must finish before the status
                        // text updates.
                        if (log_register_dump == LOG_REGISTER_DUMP_KEY)
                        {
                            Parallel.Invoke(
                                                            () => m_driverclass.calibrationStatus("Adxl logging in progress", "", m_driverclass.MESSAGE_PAUSE),
                                                           () => m_rc.LogRegisterDump("All", uarttransferclass.save_rawdata_path, reg_set)
                                                           );
                        }
                        else
                        {
                            m_driverclass.calibrationStatus("Adxl logging in progress", "", m_driverclass.MESSAGE_PAUSE);
                        }
                        toolStripLoggingStatus.Text = uarttransferclass.adpd_logStatus;

                    }
                    else if (uarttransferclass.LogLocal.IsADPD && m_driverclass.is_adpd_playclicked)
                    {
                        if (m_driverclass.is_adpdopen)
                        {

                            uarttransferclass.adpd_logStatus = "ADPD logging in progress";
                            if (log_register_dump == LOG_REGISTER_DUMP_KEY)
                            {
                                Parallel.Invoke(
                                                               () => m_driverclass.calibrationStatus("ADPD logging in progress", "", m_driverclass.MESSAGE_PAUSE),
                                                               () => m_rc.LogRegisterDump("All", uarttransferclass.save_rawdata_path, reg_set)
                                                               );
                            }
                            else
                            {
                                m_driverclass.calibrationStatus("ADPD logging in progress", "", m_driverclass.MESSAGE_PAUSE);

                            }
                            toolStripLoggingStatus.Text = uarttransferclass.adpd_logStatus;

                        }

                    }
                    else
                    {
                        // The combined view skips No_ps_stoplogging here because OnLoggingPPG has
                        // already stopped the file and started the conversion.
                        if (uarttransferclass.csv_Adpdcl != null)
                        {
                            // The csv_Adpdcl callback runs only when set, and it is invoked a
                            // second time after the flags below are cleared.
                            uarttransferclass.csv_Adpdcl();
                        }
                        if (cmb_Applicationtype.Text != ppg_ecgView)
                        {
                            No_ps_stoplogging();
                        }
                        
                    }
                    // The ECG log flags are cleared only when the stop flag is not already set.
                    // The stop flags themselves are always reset, so the next session starts
                    // clean.
                    if (!uarttransferclass.LogStopLocal.IsECG)
                    {

                        uarttransferclass.LogLocal.IsADPD = false;
                        uarttransferclass.LogLocal.IsECG = false;
                        uarttransferclass.LogStopLocal.IsECG = false;
                        uarttransferclass.LogLocal.IsAD7689 = false;
                    }
                    // current_FSfilename is blanked on every stop path, and each start path builds
                    // a new name.
                    TemplateViewClass.current_FSfilename = "";
                    uarttransferclass.LogStopLocal.IsADPD = false;
                    uarttransferclass.LogStopLocal.IsECG = false;
                    if (uarttransferclass.csv_Adpdcl != null)
                    {
                        uarttransferclass.csv_Adpdcl();
                    }



                }
                // Called for both start and stop, including requests that changed nothing above,
                // so the panel's logging controls always follow the request.
                hr_application_inst.UIControlOnLogging(status);

            }
            catch (Exception exc)
            {

                Console.WriteLine("Exception " + exc);
            }
        }

        /// <summary>
        /// To check Whether Log has initiated for ECG. While we operating in Muliple view.
        /// </summary>
        private void ECGLogCheck()
        {
            try
            {
                // The status text is shown only when an ADPD, ECG or combined play flag is set.
                if ((m_driverclass.is_adpd_playclicked == true || m_driverclass.is_ecg_playclicked == true) || ((m_driverclass.is_ppg_ecg_playclicked == true)))
                {

                    toolStripLoggingStatus.Text = "Logging Started...";
                    uarttransferclass.adpd_logStatus = "Logging Started...";
                }
                // In the combined view no name or folder is built here. This step relies on
                // OnLoggingPPG, which OnLogging runs first, having set the paths through
                // InitiatePPGLog. Only the flags and the timer below apply.
                if (cmb_Applicationtype.Text != ppg_ecgView)
                {
                    Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    // Name format: MMdd plus four hex digits of HHmm followed by the tens digit of
                    // the seconds. For 15 March at 14:37:52: "1437"+"5" = 14375 = 0x3827, giving
                    // "03153827.m2m2". The largest value, 23595, is 0x5C2B, so four hex digits are
                    // always enough.
                    DateTime dt1 = DateTime.Now;
                    string dd = dt1.ToString("MMdd");
                    string timeToCheck = dt1.ToString("HHmm");
                    string sec = dt1.ToString("ss");
                    // Convert.ToInt16 turns "00" to "59" into 0 to 59, and dividing by 10 keeps
                    // only the tens digit, 0 to 5. Names change every 10 seconds, so two starts
                    // within the same 10-second window get the same name and folder.
                    Int16 ar3 = Convert.ToInt16(sec);
                    ar3 = (Int16)(ar3 / 10);
                    timeToCheck = timeToCheck + ar3;
                    Int64 km = Convert.ToInt64(timeToCheck);
                    // At 00:00 to 00:09 the value is 0, which PadLeft turns into "0000".
                    string output1 = (km.ToString("X")).PadLeft(4, '0'); ;
                    output1 = dd + output1;

                    // The name has no dot, so ChangeExtension appends ".m2m2", giving eight
                    // characters plus the extension. The Substring calls below rely on that
                    // layout.
                    output1 = Path.ChangeExtension(output1, ".m2m2");
                    TemplateViewClass.current_FSfilename = output1;

                    // GetTempPath returns a path ending in a separator, which is why "VSM_LOGS\\"
                    // is appended directly below.
                    TemplateViewClass.TempDir = Path.GetTempPath();
                    TemplateViewClass.LogDir = uarttransferclass.LogDir;

                    TemplateViewClass.current_FSfilename = TemplateViewClass.current_FSfilename.Replace("\0", "");
                    TemplateViewClass.current_FSfilename = TemplateViewClass.current_FSfilename.Replace(".LOG", ".m2m2");
                    // Decoding reverses the encoding. "3827" becomes 14375, padded to "14375" and
                    // parsed as HHmms, which gives 14:37 and the folder time "0237PM". At 00:05
                    // the value 50 pads to "00050". The year in cutDay comes from ParseExact using
                    // the current year.
                    TemplateViewClass.time = TemplateViewClass.current_FSfilename.Substring(4, 4);
                    Console.WriteLine("time: " + TemplateViewClass.time);
                    TemplateViewClass.time = Convert.ToInt32(TemplateViewClass.time, 16).ToString().PadLeft(5, '0');
                    dt1 = DateTime.ParseExact(TemplateViewClass.time, "HHmms", System.Globalization.CultureInfo.InstalledUICulture);
                    // The AM/PM text comes from the current culture, because ToString is given
                    // none. InstalledUICulture affects only the parsing above.
                    string cuttime = dt1.ToString("hhmmtt");

                    dd = TemplateViewClass.current_FSfilename.Substring(0, 4);
                    dt1 = DateTime.ParseExact(dd, "MMdd", System.Globalization.CultureInfo.InstalledUICulture);
                    string cutDay = dt1.ToString("yyMMdd");

                    // Layout under LogDir: <yyMMdd>_<hhmmtt>_<name>\ holds the raw .m2m2 file,
                    // with JSON\ and CSV\ subfolders for the converted output. A copy path under
                    // %TEMP%\VSM_LOGS is also prepared.
                    TemplateViewClass.FolderName = (cutDay + "_" + cuttime + "_" + TemplateViewClass.current_FSfilename.Replace(".m2m2", ""));
                    Console.WriteLine("current_FSfilename-----------------" + TemplateViewClass.current_FSfilename);
                    TemplateViewClass.FS_In_tempFilePath = TemplateViewClass.TempDir + "VSM_LOGS\\" + TemplateViewClass.current_FSfilename;
                    TemplateViewClass.FS_In_FilePath = TemplateViewClass.LogDir + "\\" + TemplateViewClass.FolderName + "\\" + TemplateViewClass.current_FSfilename;
                    TemplateViewClass.logFolder = TemplateViewClass.LogDir + "\\" + TemplateViewClass.FolderName;
                    TemplateViewClass.FS_Out_FilePath = TemplateViewClass.LogDir + "\\" + TemplateViewClass.FolderName + "\\JSON\\" + TemplateViewClass.current_FSfilename;
                    TemplateViewClass.fsout = TemplateViewClass.LogDir + "\\" + TemplateViewClass.FolderName + "\\CSV\\";
                    TemplateViewClass.FS_In_FilePath_Cancel = TemplateViewClass.FS_In_FilePath;
                    // CreateDirectory also creates missing parent folders and does nothing for
                    // folders that already exist, so a repeated name within 10 seconds reuses the
                    // same folders.
                    Directory.CreateDirectory(Path.GetDirectoryName(TemplateViewClass.FS_Out_FilePath));
                    Directory.CreateDirectory(Path.GetDirectoryName(TemplateViewClass.FS_In_FilePath));
                    Directory.CreateDirectory(Path.GetDirectoryName(TemplateViewClass.FS_In_tempFilePath));
                    // No_ps_stoplogging later converts the file at this path, and the register
                    // dump also writes next to it.
                    uarttransferclass.save_rawdata_path = TemplateViewClass.FS_In_FilePath;
                }
                uarttransferclass.is_save_rawdata = true;
                uarttransferclass.LogLocal.IsADPD = true;
                uarttransferclass.LogLocal.IsECG = true;
                uarttransferclass.LogLocal.IsAD7689 = true;
                Cursor.Current = System.Windows.Forms.Cursors.Default;
                // The log button stays disabled until timer_Tick re-enables it five seconds later,
                // so logging cannot be toggled while it is being set up.
                toolStripLog.Enabled = false;
                if ((m_driverclass.is_adpd_playclicked == true || m_driverclass.is_ecg_playclicked == true) || ((m_driverclass.is_ppg_ecg_playclicked == true)))
                {
                    toolStripLoggingStatus.Text = "Initializing logging...";
                }
                timerEnabledLogging.Stop();
                // Removing the handler before adding it keeps exactly one subscription, no matter
                // how often logging restarts.
                timerEnabledLogging.Tick -= new EventHandler(timer_Tick);
                timerEnabledLogging.Tick += new EventHandler(timer_Tick);
                // The interval is set before Start on every call, so a restart always waits the
                // full five seconds.
                timerEnabledLogging.Interval = 5000;
                timerEnabledLogging.Start();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Fires once, 5 s after logging begins. It re-enables the log button and refreshes the
        /// ADXL view if its conversion has already completed.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                m_views = ViewsMEFHandler.Instance;
                if ((m_driverclass.is_adpd_playclicked == true || m_driverclass.is_ecg_playclicked == true) || ((m_driverclass.is_ppg_ecg_playclicked == true)))
                {
                    toolStripLoggingStatus.Text = "Logging Started...";
                }
                // Exact match with the text CSVconversionCompleted writes, including the trailing
                // period.
                if (uarttransferclass.adxl_logStatus == "JSON TO CSV Conversion Completed.")
                {
                    m_views.Update("ADXL Device", true);
                }
                toolStripLog.Enabled = true;
                // Stopping inside the handler makes the timer fire only once for each ECGLogCheck.
                timerEnabledLogging.Stop();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// For PPG case for Log
        /// </summary>
        /// <param name="status"></param>
        private void OnLoggingPPG(bool status)
        {

            // Set before the start and stop branches, so even a call that changes nothing leaves
            // PPG_APPLICATION selected.
            GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.PPG_APPLICATION;
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                if (status && (m_driverclass.is_ppg_playclicked == true || m_driverclass.is_ppg_ecg_playclicked == true))
                {
                    // Only the OPTICAL type creates or joins a raw file. Other types just set the
                    // PPG log flag, with no file name, folders or panel call.
                    if (ConfigurationManager.AppSettings["VSM_TYPE"] == "OPTICAL")
                    {
                        // A running AD7689 log is joined rather than a new file being created.
                        if (uarttransferclass.LogLocal.IsAD7689 && m_driverclass.is_ecg_eda_playclicked)
                        {

                            uarttransferclass.is_save_rawdata = true;
                            uarttransferclass.LogLocal.IsPPG = true;
                            if (m_driverclass.is_ppg_playclicked == true)
                            {
                                toolStripLoggingStatus.Text = "Logging Started...";
                                uarttransferclass.adpd_logStatus = "Logging Started...";

                            }


                        }
                        else
                        {
                            InitiatePPGLog();
                        }
                        // In the combined view OnLoggingECG runs next and calls UIControlOnLogging
                        // again, so the panel is told twice.
                        hr_application_inst.UIControlOnLogging(status);
                    }
                    else
                    {
                        // On non-optical types only the flag is set, and the panel is not told
                        // about the start here.
                        uarttransferclass.LogLocal.IsPPG = true;
                    }
                }

                else if (!status)
                {
                    if (ConfigurationManager.AppSettings["VSM_TYPE"] == "OPTICAL")
                    {
                        // A running AD7689 log keeps going. Only its status is posted and shown,
                        // and the raw file is not closed.
                        if (uarttransferclass.LogLocal.IsAD7689 && m_driverclass.is_ecg_eda_playclicked)
                        {
                            uarttransferclass.adxl_logStatus = "AD7689 logging in progress";
                            m_driverclass.calibrationStatus("AD7689 logging in progress", "", m_driverclass.MESSAGE_PAUSE);
                            toolStripLoggingStatus.Text = uarttransferclass.adxl_logStatus;
                        }
                        else
                        {
                            if (uarttransferclass.csv_Adpd != null)
                            {
                                // csv_Adpd runs before No_ps_stoplogging and again after the flags
                                // are cleared below.
                                uarttransferclass.csv_Adpd();
                            }
                            No_ps_stoplogging();
                        }

                        // IsPPG is cleared here only when the PPG stop flag is not already set.
                        // No_ps_stoplogging sets that flag, and it is reset just below either way.
                        if (!uarttransferclass.LogStopLocal.IsPPG)
                        {
                            uarttransferclass.LogLocal.IsPPG = false;
                        }
                        TemplateViewClass.current_FSfilename = "";
                        uarttransferclass.LogStopLocal.IsPPG = false;
                        if (uarttransferclass.csv_Adpd != null)
                        {
                            uarttransferclass.csv_Adpd();
                        }
                        hr_application_inst.UIControlOnLogging(status);

                    }
                    else
                    {
                        // Non-optical stop touches only the PPG flags. No file is closed and no
                        // conversion starts.
                        if (!uarttransferclass.LogStopLocal.IsPPG)
                        {
                            uarttransferclass.LogLocal.IsPPG = false;
                        }
                        uarttransferclass.LogStopLocal.IsPPG = false;
                    }                
                    
                }
            }
            catch (Exception exc)
            {
                Console.WriteLine("Exception " + exc);
            }
            Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// To check Whether Log has initiated for PPG. While we operating in Muliple view.
        /// </summary>
        private void InitiatePPGLog()
        {

            try
            {
                if ((m_driverclass.is_ppg_playclicked == true) || ((m_driverclass.is_ppg_ecg_playclicked == true)))
                {

                    toolStripLoggingStatus.Text = "Logging Started...";
                    uarttransferclass.adpd_logStatus = "Logging Started...";
                }
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                // Same name and folder scheme as ECGLogCheck. The worked example there applies
                // unchanged.
                DateTime dt1 = DateTime.Now;
                string dd = dt1.ToString("MMdd");
                string timeToCheck = dt1.ToString("HHmm");
                string sec = dt1.ToString("ss");

                Int16 ar3 = Convert.ToInt16(sec);
                ar3 = (Int16)(ar3 / 10);
                timeToCheck = timeToCheck + ar3;
                Int64 km = Convert.ToInt64(timeToCheck);

                string output1 = (km.ToString("X")).PadLeft(4, '0'); ;
                output1 = dd + output1;

                output1 = Path.ChangeExtension(output1, ".m2m2");
                TemplateViewClass.current_FSfilename = output1;


                TemplateViewClass.TempDir = Path.GetTempPath();
                TemplateViewClass.LogDir = uarttransferclass.LogDir;

                TemplateViewClass.current_FSfilename = TemplateViewClass.current_FSfilename.Replace("\0", "");
                TemplateViewClass.current_FSfilename = TemplateViewClass.current_FSfilename.Replace(".LOG", ".m2m2");
                TemplateViewClass.time = TemplateViewClass.current_FSfilename.Substring(4, 4);
                Console.WriteLine("time: " + TemplateViewClass.time);
                TemplateViewClass.time = Convert.ToInt32(TemplateViewClass.time, 16).ToString().PadLeft(5, '0');
                dt1 = DateTime.ParseExact(TemplateViewClass.time, "HHmms", System.Globalization.CultureInfo.InstalledUICulture);
                string cuttime = dt1.ToString("hhmmtt");

                dd = TemplateViewClass.current_FSfilename.Substring(0, 4);
                dt1 = DateTime.ParseExact(dd, "MMdd", System.Globalization.CultureInfo.InstalledUICulture);
                string cutDay = dt1.ToString("yyMMdd");

                // A PPG start and an ECG start within the same 10-second window produce the same
                // folder name and therefore share one raw file path.
                TemplateViewClass.FolderName = (cutDay + "_" + cuttime + "_" + TemplateViewClass.current_FSfilename.Replace(".m2m2", ""));
                Console.WriteLine("current_FSfilename-----------------" + TemplateViewClass.current_FSfilename);
                TemplateViewClass.FS_In_tempFilePath = TemplateViewClass.TempDir + "VSM_LOGS\\" + TemplateViewClass.current_FSfilename;
                TemplateViewClass.FS_In_FilePath = TemplateViewClass.LogDir + "\\" + TemplateViewClass.FolderName + "\\" + TemplateViewClass.current_FSfilename;
                TemplateViewClass.logFolder = TemplateViewClass.LogDir + "\\" + TemplateViewClass.FolderName;
                TemplateViewClass.FS_Out_FilePath = TemplateViewClass.LogDir + "\\" + TemplateViewClass.FolderName + "\\JSON\\" + TemplateViewClass.current_FSfilename;
                TemplateViewClass.fsout = TemplateViewClass.LogDir + "\\" + TemplateViewClass.FolderName + "\\CSV\\";
                TemplateViewClass.FS_In_FilePath_Cancel = TemplateViewClass.FS_In_FilePath;
                Directory.CreateDirectory(Path.GetDirectoryName(TemplateViewClass.FS_Out_FilePath));
                Directory.CreateDirectory(Path.GetDirectoryName(TemplateViewClass.FS_In_FilePath));
                Directory.CreateDirectory(Path.GetDirectoryName(TemplateViewClass.FS_In_tempFilePath));
                uarttransferclass.save_rawdata_path = TemplateViewClass.FS_In_FilePath;
                Cursor.Current = System.Windows.Forms.Cursors.Default;

                // Unlike ECGLogCheck, no timer is armed and the log button stays enabled.
                uarttransferclass.is_save_rawdata = true;
                uarttransferclass.LogLocal.IsPPG = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }


        /// <summary>
        /// Stops raw logging. It closes the writer, converts the M2M2 file to JSON on this thread,
        /// and then starts the JSON to CSV conversion asynchronously. CSVconversionCompleted runs
        /// as the callback, and a 10 s timer clears the status text.
        /// </summary>
        public void No_ps_stoplogging()
        {
            string reg_set = "";
            // Reset on each stop, so the status texts below appear only for a stop that actually
            // closed a writer while playing.
            is_conversion_started = false;
            csv_writerClass csv_write = null;
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            try
            {
                // is_save_rawdata is cleared first so nothing is written while the writer is being
                // closed. The check that follows therefore always passes.
                uarttransferclass.is_save_rawdata = false;
                if (m_driverclass.chipid == (int)uarttransferclass.CHIP400x || m_driverclass.chipid == (int)uarttransferclass.CHIP410x || m_driverclass.chipid == (int)uarttransferclass.CHIP410x_0xc1)
                {
                    GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPDCL_APPLICATION;
                    reg_set = "ADPDCL";
                }
                else
                {
                    GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                    reg_set = "ADPD";
                }

                // PPG is always marked stopped here, including when the ECG path makes the call.
                uarttransferclass.LogLocal.IsPPG = false;
                uarttransferclass.LogStopLocal.IsPPG = true;
                // If no writer was open, no file is converted and the status text is blanked.
                // Conversion is still started on the expected JSON path.
                if (!uarttransferclass.is_save_rawdata)
                {
                    // Without an open writer there is no raw file to parse, so the JSON step is
                    // skipped and the status is blanked.
                    if (uarttransferclass.rawdataFileWriter != null)
                    {
                        uarttransferclass.rawdataFileWriter.Close();
                        uarttransferclass.rawdataFileWriter = null;
                        Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                        // is_conversion_started is set only while a play flag is set. Stopping
                        // after play has ended still converts the file, but without any status
                        // text.
                        if ((m_driverclass.is_ppg_playclicked == true || m_driverclass.is_ecg_playclicked == true) || ((m_driverclass.is_ppg_ecg_playclicked == true)))
                        {
                            toolStripLoggingStatus.Text = "M2M2 TO JSON Conversion is in progress...";

                            is_conversion_started = true;
                            // Refresh paints the "in progress" text before the blocking parse that
                            // follows.
                            this.Refresh();

                        }

                        // With register dumps enabled, the JSON conversion and the dump run in
                        // parallel and both read save_rawdata_path.
                        if (log_register_dump == LOG_REGISTER_DUMP_KEY)
                        {
                            Parallel.Invoke(
                                                                   () => uarttransferclass.jsonLog.ParseM2M2LogFile(uarttransferclass.Enc_Password, uarttransferclass.save_rawdata_path, FS_Out_FilePath, uarttransferclass.JSON_Version, uarttransferclass.App_Version, false),
                                                                   () => m_rc.LogRegisterDump("All", uarttransferclass.save_rawdata_path, reg_set)
                                                                   );
                        }
                        else
                        {
                            // ParseM2M2LogFile runs synchronously in this method, so the caller,
                            // normally the UI thread, waits for the JSON file.
                            uarttransferclass.jsonLog.ParseM2M2LogFile(uarttransferclass.Enc_Password, uarttransferclass.save_rawdata_path, TemplateViewClass.FS_Out_FilePath, uarttransferclass.JSON_Version, uarttransferclass.App_Version, false);
                        }
                        if (is_conversion_started)
                        {
                            toolStripLoggingStatus.Text = "M2M2 TO JSON Conversion Completed.";
                        }
                        Cursor.Current = System.Windows.Forms.Cursors.Default;
                    }
                    else
                    {
                        toolStripLoggingStatus.Text = "";


                    }

                }
                // Update goes to the panel and may stop HR playback when a log stop is pending,
                // before the CSV step begins.
                Update(true);
                if (is_conversion_started)
                {
                    toolStripLoggingStatus.Text = "JSON TO CSV Conversion is in progress...";

                }




                csv_write = new csv_writerClass();

                // A new writer object is used for each stop. Its Compute_Json runs on a
                // thread-pool thread through BeginInvoke.
                d = new LogConversion_Delegate(csv_write.Compute_Json);
                // Compute_Json reads the path with ".json" appended to FS_Out_FilePath.
                String ax = TemplateViewClass.FS_Out_FilePath + ".json";
                // The callback first runs on the pool thread and then re-posts itself to the UI
                // thread before touching any controls.
                R = d.BeginInvoke(ax, new AsyncCallback(CSVconversionCompleted), null);
                // Removing the handler before adding it keeps exactly one subscription however
                // often logging stops.
                logTimer.Tick -= new EventHandler(StopLog_time_Tick);
                logTimer.Tick += new EventHandler(StopLog_time_Tick);
                logTimer.Interval = 10000;
                logTimer.Start();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// One-shot: clears the log status once the conversion is reported complete, then stops
        /// itself.
        /// </summary>
        public void StopLog_time_Tick(object sender, EventArgs e)
        {
            try
            {
                m_views = ViewsMEFHandler.Instance;
                Console.WriteLine("######## adpd_logStatus #######\t" + uarttransferclass.adpd_logStatus);
                // Exact match with the text CSVconversionCompleted writes. Any other status, such
                // as one still in progress, stays on screen once the timer has stopped.
                if (uarttransferclass.adpd_logStatus == "JSON TO CSV Conversion Completed.")
                {
                    toolStripLoggingStatus.Text = "";
                    toolStripLoggingOpen.Text = "";
                }
                if (uarttransferclass.adxl_logStatus == "JSON TO CSV Conversion Completed.")
                {
                    m_views.Update("ADXL Device", true);
                }
                // Stopped after the first tick, so the check runs only once, ten seconds after the
                // stop.
                logTimer.Stop();
            }
            catch (Exception exc)
            {
                Console.WriteLine("time_tick", exc.Message);
            }
        }
        /// <summary>
        /// Runs as the callback of the asynchronous Compute_Json call. It refreshes other open
        /// device views that are logging, marks conversion as complete, and removes intermediate
        /// CSV files.
        /// </summary>
        public void CSVconversionCompleted(IAsyncResult R)
        {
            // Keywords that keep a CSV file. Matching is a substring test on the full path
            // returned by GetFiles, so a keyword that appears in a folder name keeps every file in
            // that folder.
            string Combine = "Combine";
            string Summary = "Summary";
            string ppgAppStream = "PPGAppStream";
            string SyncppgAppStream = "SyncPPGAppStream";
            string ecgAppStream = "ECGAppStream";
            string adxlAppStream = "ADXLAppStream";
            string temperatureStream = "TemperatureStream";
            string pedometerAppStream = "PedometerAppStream";
            string edaAppStream = "EDAAppStream";
            m_views = ViewsMEFHandler.Instance;
            try
            {
                // BeginInvoke, not Invoke, so the pool thread does not wait while the UI thread
                // runs this method.
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new AsyncCallback(CSVconversionCompleted), R);
                    return;
                }
                if (uarttransferclass.adxl_logStatus == "ECG logging in progress")
                {
                    if (m_driverclass.is_adxlopen)
                    {
                        m_views.Update("ADXL Device", true);
                    }
                }
                if (uarttransferclass.adpd_logStatus.Contains(("logging in progress")))
                {
                    if (m_driverclass.is_adpdopen)
                    {
                        m_views.Update("ADPD Device", true);
                    }
                }
                if (uarttransferclass.adxl_logStatus.Contains("logging in progress") || uarttransferclass.adxl_logStatus.Contains("JSON TO CSV Conversion Completed"))
                {
                    if (m_driverclass.is_ecg_edaopen)
                    {
                        m_views.Update("AD7689 View", true);
                    }
                }
                // The completion texts are written to both the ADPD and ADXL statuses, and
                // StopLog_time_Tick and UpdateViewUIHandler later match and clear these exact
                // strings.
                if (is_conversion_started)
                {
                    toolStripLoggingStatus.Text = "JSON TO CSV Conversion Completed.";
                    uarttransferclass.adpd_logStatus = "JSON TO CSV Conversion Completed.";
                    uarttransferclass.adxl_logStatus = "JSON TO CSV Conversion Completed.";
                    toolStripLoggingOpen.Text = "Click to open log";
                    is_conversion_started = false;

                }
                if (uarttransferclass.adxl_logStatus == "ECG logging in progress")
                {
                    if (m_driverclass.is_adxlopen)
                    {
                        m_views.Update("ADXL Device", true);
                    }
                }

                // Unless Keep_CSVSubFiles is set, every file in the CSV folder whose name contains
                // none of the listed stream or summary keywords is deleted. The keyword match
                // ignores case.
                string[] filePaths = Directory.GetFiles(TemplateViewClass.fsout);
                // If the CSV folder does not exist, GetFiles above throws. The exception is logged
                // and nothing is deleted.
                if (!uarttransferclass.Keep_CSVSubFiles)
                {
                    foreach (String ax in filePaths)
                    {
                        if (ax != null)
                        {
                            if (!ax.ToUpper().Contains(Combine.ToUpper()) && !ax.ToUpper().Contains(Summary.ToUpper()) && !ax.ToUpper().Contains(ppgAppStream.ToUpper()) && !ax.ToUpper().Contains(SyncppgAppStream.ToUpper()) && !ax.ToUpper().Contains(ecgAppStream.ToUpper()) && !ax.ToUpper().Contains(adxlAppStream.ToUpper()) && !ax.ToUpper().Contains(temperatureStream.ToUpper()) && !ax.ToUpper().Contains(pedometerAppStream.ToUpper()) && !ax.ToUpper().Contains(edaAppStream.ToUpper()))
                            {
                                File.Delete(ax);
                            }
                        }

                        else
                        {
                            Console.WriteLine("files not available to delete");
                        }

                    }
                    Cursor.Current = System.Windows.Forms.Cursors.Default;
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("file deletion problem", ex);
            }
        }



        /// <summary>
        /// Applies the layout for the VSM type. V2 shows the config, UDP and clock items and
        /// creates new slot and FIFO pattern objects. Other types show only the logging items, plus
        /// the pedometer box for PPG when the type is not V3.
        /// </summary>
        public void CreatViewUIHandler()
        {
            try
            {
                cmb_Applicationtype.Enabled = false;
                // Update_Datarate does work only on V2 and is a no-op on other types.
                Update_Datarate();
                if (this.WindowState == FormWindowState.Minimized) this.WindowState = FormWindowState.Normal;
                toolStripModeCal.Visible = false;
                btn_test_command.Visible = false;
                btn_cal_selection.Visible = false;
                btn_Opr_selection.Visible = false;
                btn_stat.Visible = false;
                // Only V2 shows configuration, UDP and clock items. The PPG and combined views
                // then hide the clock again.
                if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.V2)
                {
                    statusBar.Visible = true;
                    toolStripConfig.Visible = true;
                    toolStripSeparator1.Visible = true;
                    toolStripLog.Visible = true;
                    toolStripSeparator2.Visible = true;
                    toolStripClock.Visible = true;
                    if (cmb_Applicationtype.Text == ppgView)
                    {
                        toolStripClock.Visible = false;
                    }
                    else if (cmb_Applicationtype.Text == ppg_ecgView)
                    {
                        toolStripClock.Visible = false;
                    }
                    toolStripUDP.Visible = true;
                    slot = new adpd400xDrv_slot_t();
                    p_adpd_cl_datapattern = new fifo_data_pattern();
                    cb_pedometer.Visible = false;
                }
                else
                {
                    statusBar.Visible = false;
                    toolStripUDPTransferRate.Visible = false;
                    toolStripSeparator1.Visible = true;
                    statusUDPTransfer.Visible = false;
                    toolStripConfig.Visible = false;
                    toolStripUDP.Visible = false;
                    toolStripClock.Visible = false;
                    toolStripLog.Visible = true;
                    toolStripSeparator2.Visible = false;
                    toolStripLoggingState.Visible = true;
                    statusLogging.Visible = true;
                    cb_pedometer.Visible = false;
                    if (uarttransferclass.e_vsmtype != M2M2UARTTransferClass.VSM_TYPE.V3)
                    {
                        if (cmb_Applicationtype.Text == ppgView)
                        {
                            cb_pedometer.Visible = true;
                        }
                    }
                }
                // Resets the operation source filter when an operation window exists, so a new
                // view starts unfiltered.
                if (m_Operation != null)
                {
                    m_Operation.ResetSourceFilter();
                }
                toolStripProgressBar1.Value = 0;
                toolStripLog.BackColor = Color.White;

                toolStripLoggingStatus.Text = "";
                toolStripLoggingOpen.Text = "";
                ssTemplateViewText.Text = "";

                uarttransferclass.cfg_file = "No File Selected";

                // The short sleep lets pending layout changes settle before Show.
                System.Threading.Thread.Sleep(1);
                // This is where the form becomes visible after a successful panel creation. The
                // earlier CreateView steps only prepare it.
                Show();
                // Picks up the shared window for this chip, so later ODR reads and refreshes go to
                // the current instance.
                if (m_driverclass.chipid == (int)uarttransferclass.CHIP400x || m_driverclass.chipid == (int)uarttransferclass.CHIP410x || m_driverclass.chipid == (int)uarttransferclass.CHIP410x_0xc1)
                {
                    highlevelwindowCL = HighLevelADPDCL.Instance;
                }
                else
                {
                    highlevelwindow = HighLevel.Instance;
                }
                if (this.WindowState == FormWindowState.Minimized) this.WindowState = FormWindowState.Normal;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Locks the view selection and stream checkboxes while playing, starts power calculation
        /// and restarts logging if it was enabled before start.
        /// </summary>
        public void OnClickStartUIHandler()
        {
            try
            {
                cmb_Applicationtype.Enabled = false;
                // The steps box is usable only while playing, and the stream boxes are locked so
                // the enable flags cannot change in the middle of a session.
                cb_pedometer.Enabled = true;
                cb_PPG.Enabled = false;
                cb_ECG.Enabled = false;
                cb_Temperature.Enabled = false;
                PowerCalculationThreadStart();
                // A log requested before start is replayed so that it begins with this session.
                // LogControl writes the same value back to isLogEnabled.
                if (isLogEnabled)
                {
                    LogControl(isLogEnabled);
                }
                if (m_driverclass.chipid == (int)uarttransferclass.CHIP400x || m_driverclass.chipid == (int)uarttransferclass.CHIP410x || m_driverclass.chipid == (int)uarttransferclass.CHIP410x_0xc1)

                {

                    if (highlevelwindowCL == null)
                    {
                        highlevelwindowCL = HighLevelADPDCL.Instance;
                    }
                }
                else
                {
                    if (highlevelwindow == null)
                    {
                        highlevelwindow = HighLevel.Instance;
                    }
                }
                if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.V2)
                {
                    // slot is created in CreatViewUIHandler on V2 only, which is why this call is
                    // also limited to V2.
                    UpdatePatternProperties(ref slot);
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Unlocks the stream checkboxes, stops ODR counting and zeroes the measured and dropped
        /// counts. The expected ODR label is left unchanged.
        /// </summary>
        public void OnClickStopUIHandler()
        {
            try
            {
                // The combo stays disabled after stop too, so the view cannot be changed through
                // it from here.
                cmb_Applicationtype.Enabled = false;
                cb_pedometer.Enabled = false;
                cb_PPG.Enabled = true;
                cb_ECG.Enabled = true;
                cb_Temperature.Enabled = true;
                PowerCalculationThreadStop();
                // Only the CL window's counters are stopped and reset, whatever the chip is.
                if (highlevelwindowCL!=null)
                {
                    highlevelwindowCL.StopOdRCount();
                    highlevelwindowCL.Reset_ODRMeasurement();
                }
                // Measured and dropped counts are zeroed for both groups, and the expected ODR
                // labels keep their last values.
                statusMeasuredODR.Text = "0";
                statusDroppedSamples.Text = "0";
                statusMeasuredODR_P2.Text = "0";
                statusDroppedSamples_P2.Text = "0";
                toolStripProgressBar1.Visible = false;
                toolStripLog.Enabled = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Handles control hand-over for the selected view. It then clears a log status that other
        /// views set, one status per call, checking in the order shown.
        /// </summary>
        public void UpdateViewUIHandler()
        {
            try
            {
                if (cmb_Applicationtype.Text == ppgView)
                {
                    UpdatePPG();
                    // The pedometer close request is consumed only in the PPG view. Unchecking
                    // raises cb_pedometer_CheckedChanged, which stops the stream and calls Update
                    // again.
                    if (uarttransferclass.is_pedometer_close)
                    {
                        cb_pedometer.Checked = false;
                        uarttransferclass.is_pedometer_close = false;

                    }
                }
                if (cmb_Applicationtype.Text == ecgView)
                {
                    UpdateECG();
                }
                if (cmb_Applicationtype.Text == ppg_ecgView)
                {
                    UpdateECGPPG();
                }
                if (uarttransferclass.adpd_logStatus == "Adxl logging in progress")
                {
                    uarttransferclass.adpd_logStatus = "";
                    toolStripLoggingStatus.Text = uarttransferclass.adpd_logStatus;
                }
                else if (uarttransferclass.adpd_logStatus == "ADPD logging in progress" || uarttransferclass.adpd_logStatus == "Adpd logging in progress")
                {
                    uarttransferclass.adpd_logStatus = "";
                    toolStripLoggingStatus.Text = uarttransferclass.adpd_logStatus;
                }
                else if (uarttransferclass.adpd_logStatus == "JSON TO CSV Conversion Completed.")
                {
                    uarttransferclass.adpd_logStatus = "";
                    toolStripLoggingStatus.Text = uarttransferclass.adpd_logStatus;
                }
                else if (uarttransferclass.adxl_logStatus == "AD7689 logging in progress"|| uarttransferclass.adxl_logStatus.Contains("JSON TO CSV Conversion Complete"))
                {
                    uarttransferclass.adxl_logStatus = "";
                    toolStripLoggingStatus.Text = uarttransferclass.adxl_logStatus;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// isGetControl: if PPG is playing, stop it and record it in viewplayList. isSetControl:
        /// reload the defaults and LCFG for the chip, then resume play only if PPG was recorded.
        /// </summary>
        public void UpdatePPG()
        {
            try
            {
                //For PPG View
                if (uarttransferclass.isGetControl)
                {
                    // The PPG stop is recorded by adding the enum name "PPG_APPLICATION" to
                    // viewplayList, which the set-control pass checks before resuming.
                    if (m_driverclass.is_ppg_playclicked == true)
                    {
                        GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.PPG_APPLICATION;
                        InvokeStop();
                        // Entries are the enum names as strings. Nothing here removes them, so a
                        // recorded application resumes on every later set-control pass.
                        uarttransferclass.viewplayList.Add((M2M2CommandSerializer.APPLICATION_TYPE.PPG_APPLICATION).ToString());
                    }
                }
                if (uarttransferclass.isSetControl)
                {
                    if (m_driverclass.chipid == (int)uarttransferclass.CHIP400x || m_driverclass.chipid == (int)uarttransferclass.CHIP410x || m_driverclass.chipid == (int)uarttransferclass.CHIP410x_0xc1)
                    {
                        GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPDCL_APPLICATION;
                        GenerateM2M2Commands.Dev_ID = M2M2CommandSerializer.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.ADPD400x;
                        // clock is kept in the field and read later by LoadDefaultConfiguration, 6
                        // for CL chips and 5 otherwise.
                        clock = 6;
                    }
                    else
                    {
                        GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                        GenerateM2M2Commands.Dev_ID = M2M2CommandSerializer.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_107;
                        clock = 5;
                    }
                    LoadDefaultConfiguration();
                    loadLCFG();
                    // Restored to PPG after the configuration loads, which ran under the sensor
                    // type chosen above.
                    GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.PPG_APPLICATION;
                    // Play resumes only if this view had been playing when control was taken.
                    if (uarttransferclass.viewplayList.Contains((M2M2CommandSerializer.APPLICATION_TYPE.PPG_APPLICATION).ToString()))
                    {
                        InvokePlay();
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        public void UpdateECG()
        {
            try
            {
                //For ECG View

                if (uarttransferclass.isGetControl)
                {
                    if (m_driverclass.is_ecg_playclicked == true)
                    {
                        GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_HRM;
                        InvokeStop();
                        uarttransferclass.viewplayList.Add((M2M2CommandSerializer.APPLICATION_TYPE.APP_HRM).ToString());
                    }
                }
                // Unlike PPG, no defaults or LCFG are reloaded here; only the 12 slot output
                // formats are sent again.
                if (uarttransferclass.isSetControl)
                {

                    // Slots 1 to 12 are sent as hex ids "1" to "c". The 2 ms sleep paces the
                    // successive commands.
                    for (int i = 1; i <= 12; i++)
                    {
                        // Slot states are read from the CL window for every chip id.
                        string slot_type = highlevelwindowCL.check_slotEnable(i);
                        uarttransferclass.setSlot_outputFormat(i.ToString("x"), slot_type);
                        Thread.Sleep(2);
                    }
                    // Play resumes only when APP_HRM was recorded by the get-control pass.
                    if (uarttransferclass.viewplayList.Contains((M2M2CommandSerializer.APPLICATION_TYPE.APP_HRM).ToString()))
                    {
                        GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_HRM;
                        InvokePlay();
                    }

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        public void UpdateECGPPG()
        {
            try
            {
                //for PPG+ECG combined View

                if (uarttransferclass.isGetControl)
                {
                    // Any of the three play flags counts, and the entry recorded is
                    // PPG_APPLICATION even when only ECG was playing.
                    if (((m_driverclass.is_ecg_playclicked == true || m_driverclass.is_ppg_ecg_playclicked == true)) || (m_driverclass.is_ppg_playclicked == true))
                    {
                        GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.PPG_APPLICATION;
                        InvokeStop();
                        uarttransferclass.viewplayList.Add((M2M2CommandSerializer.APPLICATION_TYPE.PPG_APPLICATION).ToString());
                    }
                }
                if (uarttransferclass.isSetControl)
                {
                    if (m_driverclass.chipid == (int)uarttransferclass.CHIP400x || m_driverclass.chipid == (int)uarttransferclass.CHIP410x || m_driverclass.chipid == (int)uarttransferclass.CHIP410x_0xc1)
                    {
                        GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPDCL_APPLICATION;
                        GenerateM2M2Commands.Dev_ID = M2M2CommandSerializer.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.ADPD400x;
                        clock = 6;
                    }
                    else
                    {
                        GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                        GenerateM2M2Commands.Dev_ID = M2M2CommandSerializer.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_107;
                        clock = 5;
                    }
                    // Loads the LCFG and the slot formats but not LoadDefaultConfiguration. The
                    // clock chosen above only takes effect the next time UpdatePPG calls it.
                    loadLCFG();
                    for (int i = 1; i <= 12; i++)
                    {
                        string slot_type = highlevelwindowCL.check_slotEnable(i);
                        uarttransferclass.setSlot_outputFormat(i.ToString("x"), slot_type);
                        Thread.Sleep(2);
                    }
                    if (uarttransferclass.viewplayList.Contains((M2M2CommandSerializer.APPLICATION_TYPE.PPG_APPLICATION).ToString()))
                    {
                        GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.PPG_APPLICATION;
                        InvokePlay();
                    }
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

        }

        /// <summary>
        /// Order matters: the configuration is loaded before clock calibration, and the PPG LCFG is
        /// applied last.
        /// </summary>
        private void LoadDefaultConfiguration()
        {
            try
            {
                uarttransferclass.Load_configuration();
                // An exception in Load_configuration skips the clock calibration and the LCFG
                // step, because all three share one try block.
                uarttransferclass.Clock_calibration1(clock);
                uarttransferclass.SetPpgLcfg();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Chip 2582 uses EVAL-ADPD108.lcfg, chip 1302 uses EVAL-ADPD107.lcfg, and the 400x/410x
        /// ids use EVAL-ADPD4000.lcfg. Any other chip falls back to the ADPD108 file from the cfg
        /// folder next to the executable.
        /// </summary>
        private void loadLCFG()
        {
            try
            {
                // Example result: the executable's folder followed by \cfg\EVAL-ADPD4000.lcfg for
                // a CL chip.
                string lcfgString = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\cfg\\";
                string tempFileName = "EVAL-ADPD108.lcfg";

                // Numeric ids are tested before the CL ids. Chip 2582 and an unknown chip end up
                // with the same default file.
                if (m_driverclass.chipid == 2582)
                {
                    tempFileName = "EVAL-ADPD108.lcfg";
                }
                else if (m_driverclass.chipid == 1302)
                {
                    tempFileName = "EVAL-ADPD107.lcfg";
                }
                else if (m_driverclass.chipid == (int)uarttransferclass.CHIP400x || m_driverclass.chipid == (int)uarttransferclass.CHIP410x || m_driverclass.chipid == (int)uarttransferclass.CHIP410x_0xc1)
                {
                    tempFileName = "EVAL-ADPD4000.lcfg";
                }


                lcfgString += tempFileName;
                VerifyChildObject();
                // Uses the shared debug view instance, which also becomes the field that
                // CloseConfiguration closes.
                ppgDebugview=PPG_DebugView.Instance;
                ppgDebugview.load_ppg_LCFG(lcfgString, tempFileName);

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Callback from the older high-level window. The slot modes are applied only when that
        /// window flags a change, but the device refresh always runs. Unknown mode strings are
        /// logged and leave that slot's mode unchanged.
        /// </summary>
        public void UpdateSettings(string slotA_mode, string slotB_mode)
        {
            try
            {
                if (highlevelwindow.is_slotmode_change == true)
                {
                    // Example: "ADPDDrv_SUM_16" for slot A calls slotA_Sum_16Update, which sets
                    // both the enum mode and the text "ADPDDrv_SUM_16".
                    switch (slotA_mode)
                    {
                        case "ADPDDrv_4CH_16":
                            slotA_4Ch_16Update();
                            break;

                        case "ADPDDrv_4CH_32":
                            slotA_4Ch_32Update();

                            break;

                        case "ADPDDrv_SUM_16":
                            slotA_Sum_16Update();

                            break;

                        case "ADPDDrv_SUM_32":
                            slotA_Sum_32Update();
                            break;

                        case "ADPDDrv_SLOT_OFF":
                            slotA_OffUpdate();
                            break;

                        default:
                            Console.WriteLine("Something went crazy from High Level view Delegate");
                            break;
                    }
                    switch (slotB_mode)
                    {
                        case "ADPDDrv_4CH_16":
                            slotB_4Ch_16Update();
                            break;

                        case "ADPDDrv_4CH_32":
                            slotB_4Ch_32Update();
                            break;

                        case "ADPDDrv_SUM_16":
                            slotB_Sum_16Update();
                            break;

                        case "ADPDDrv_SUM_32":
                            slotB_Sum_32Update();
                            break;

                        case "ADPDDrv_SLOT_OFF":
                            slotB_OffUpdate();
                            break;

                        default:
                            Console.WriteLine("Something went crazy from High Level view Delegate");
                            break;
                    }
                }

                // Runs even when no mode changed, so every callback sends the slots to the device
                // again.
                adpd_ViewRefreshUpdate();


            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        private void adpd_ViewRefreshUpdate()
        {
            try
            {
                // Makes sure highlevelwindow is usable before its reset calls at the end.
                VerifyChildObject();
                // While playing, the mode is set, the slots are written and the device is
                // restarted, with 50 ms gaps between these commands. When stopped, only the slots
                // are written.
                if (isPlayStarted)
                {
                    GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.PPG_APPLICATION;
                    uarttransferclass.SendCommand(M2M2UARTTransferClass.UARTCommands.Set_Operation_Mode);
                    System.Threading.Thread.Sleep(50);
                    uarttransferclass.set_slot();
                    System.Threading.Thread.Sleep(50);
                    uarttransferclass.SendCommand(M2M2UARTTransferClass.UARTCommands.Start_device);
                }
                else
                {
                    // When stopped, only the slots are written, with 10 ms gaps and no restart of
                    // the device.
                    System.Threading.Thread.Sleep(10);
                    uarttransferclass.set_slot();
                    System.Threading.Thread.Sleep(10);
                }
                // On both paths the register flag is set and the type is left at SENSORADPD for
                // later commands.
                uarttransferclass.Reg_ADPD = true;
                GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                // ODR measurement and the window are reset, so figures from before the slot change
                // are not mixed with new ones.
                highlevelwindow.Reset_ODRMeasurement();
                highlevelwindow.Reset();
                uarttransferclass.SlotA_SD_Mean_Updated = false;
                uarttransferclass.SlotB_SD_Mean_Updated = false;
                Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Reads the 16-bit register value little-endian (byte 0 low, byte 1 high) and keeps bits 0
        /// to 11. Each known pattern selects the slot A and slot B combo entries. A value not
        /// listed leaves both selections unchanged.
        /// </summary>
        public void slotmode_change()
        {
            try
            {
                Int32 ADPD_val;
                int slot_1 = 0;
                int read_value = 0;
                Byte[] reg_value = new Byte[2];
                Byte[] regaddress1 = new Byte[1];
                regaddress1[0] = 0x11;
                bool status;
                VerifyChildObject();

                GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                // Reads 2 bytes from the register address set above. On failure status is false
                // and the switch below receives -1.
                status = uarttransferclass.ReadRegister(regaddress1, 2, out reg_value);
                // Byte 0 is the low byte and byte 1 the high byte. For example {0x31, 0x01} gives
                // 0x0131 = 305 before the field is extracted.
                ADPD_val = ((int)reg_value[0] | ((int)reg_value[1] << 8));
                slot_1 = status ? m_bvc.getBitValues(ADPD_val, 0, 11) : -1;
                // Values not listed, including -1 from a failed read, leave both combo selections
                // unchanged, but is_slotmode_change is still cleared after the switch.
                switch (slot_1)
                {
                    case 17:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 0;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 4;
                        break;

                    case 25:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 1;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 4;
                        break;

                    case 5:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 2;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 4;
                        break;

                    case 9:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 3;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 4;
                        break;

                    case 0:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 4;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 4;
                        break;

                    case 288:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 4;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 0;
                        break;

                    case 416:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 4;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 1;
                        break;

                    case 96:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 4;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 2;
                        break;

                    case 160:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 4;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 3;
                        break;

                    case 305:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 0;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 0;
                        break;

                    case 433:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 0;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 1;
                        break;

                    case 113:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 0;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 2;
                        break;

                    case 177:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 0;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 3;
                        break;

                    case 313:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 1;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 0;
                        break;

                    case 441:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 1;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 1;
                        break;

                    case 121:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 1;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 2;
                        break;

                    case 185:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 1;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 3;
                        break;

                    case 293:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 2;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 0;
                        break;

                    case 421:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 2;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 1;
                        break;

                    case 101:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 2;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 2;
                        break;

                    case 165:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 2;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 3;
                        break;

                    case 297:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 3;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 0;
                        break;

                    case 425:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 3;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 1;
                        break;

                    case 105:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 3;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 2;
                        break;

                    case 169:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 3;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 3;
                        break;

                }
                // The change flag is cleared on every path that does not throw, so UpdateSettings
                // skips the mode switch until the window raises it again.
                highlevelwindow.is_slotmode_change = false;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }


        /// <summary>
        /// Each helper writes the enum mode used for the device and the matching text in
        /// current_modeA or current_modeB. FormClosing blanks that text.
        /// </summary>
        private void slotA_4Ch_16Update()
        {
            uarttransferclass.m_slotmode_A = M2M2UARTTransferClass.SLOT_MODE.SLOTA_4CH_16bit;
            uarttransferclass.current_modeA = "ADPDDrv_4CH_16";
        }
        private void slotB_4Ch_16Update()
        {
            uarttransferclass.m_slotmode_B = M2M2UARTTransferClass.SLOT_MODE.SLOTB_4CH_16bit;
            uarttransferclass.current_modeB = "ADPDDrv_4CH_16";
        }
        private void slotA_4Ch_32Update()
        {
            uarttransferclass.m_slotmode_A = M2M2UARTTransferClass.SLOT_MODE.SLOTA_4CH_32bit;
            uarttransferclass.current_modeA = "ADPDDrv_4CH_32";
        }
        private void slotB_4Ch_32Update()
        {
            uarttransferclass.m_slotmode_B = M2M2UARTTransferClass.SLOT_MODE.SLOTB_4CH_32bit;
            uarttransferclass.current_modeB = "ADPDDrv_4CH_32";
        }
        private void slotA_Sum_16Update()
        {
            uarttransferclass.m_slotmode_A = M2M2UARTTransferClass.SLOT_MODE.ADPDDrv_SUM_16;
            uarttransferclass.current_modeA = "ADPDDrv_SUM_16";
        }
        private void slotB_Sum_16Update()
        {
            uarttransferclass.m_slotmode_B = M2M2UARTTransferClass.SLOT_MODE.SLOTB_SUM_16bit;
            uarttransferclass.current_modeB = "ADPDDrv_SUM_16";
        }
        private void slotA_Sum_32Update()
        {
            uarttransferclass.m_slotmode_A = M2M2UARTTransferClass.SLOT_MODE.ADPDDrv_SUM_32;
            uarttransferclass.current_modeA = "ADPDDrv_SUM_32";
        }
        private void slotB_Sum_32Update()
        {
            uarttransferclass.m_slotmode_B = M2M2UARTTransferClass.SLOT_MODE.SLOTB_SUM_32bit;
            uarttransferclass.current_modeB = "ADPDDrv_SUM_32";
        }
        private void slotA_OffUpdate()
        {
            try
            {
                uarttransferclass.m_slotmode_A = M2M2UARTTransferClass.SLOT_MODE.ADPDDrv_SLOT_OFF;
                uarttransferclass.current_modeA = "ADPDDrv_SLOT_OFF";
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        private void slotB_OffUpdate()
        {
            try
            {
                uarttransferclass.m_slotmode_B = M2M2UARTTransferClass.SLOT_MODE.ADPDDrv_SLOT_OFF;
                uarttransferclass.current_modeB = "ADPDDrv_SLOT_OFF";
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }   

      
        /// <summary>
        /// When called off the UI thread, the delegate is re-invoked on this form's thread and the
        /// method returns, so the update runs exactly once, on the UI thread.
        /// </summary>
        private void Coolidge_getSlotUpdateUi()
        {
            try
            {
                if (this.InvokeRequired)
                {

                    // Invoke runs whatever the window's delegate holds now. OpenConfiguration_CL
                    // sets it to this method, so the call re-enters on the UI thread.
                    this.Invoke(highlevelwindow_CL.ADPD_ViewgetSlotDelValue);
                    return;
                }
                Coolidge_getSlot_Update();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
        /// <summary>
        /// Clears the cached settings for all 12 slots and the per-slot counters before re-reading
        /// them from the device. Sleeps of 10 ms separate the window updates.
        /// </summary>
        private void Coolidge_getSlot_Update()
        {
            try
            {
                // The cached settings for indices 0 to 11 are cleared on every call, even when
                // nothing is re-read afterwards.
                for (int i = 0; i < 12; i++)
                {
                    uarttransferclass.cl_settings.active_slot[i] = false;
                    uarttransferclass.cl_settings.dark_size[i] = 0;
                    uarttransferclass.cl_settings.signal_size[i] = 0;
                    uarttransferclass.cl_settings.impulse[i] = 0;
                    uarttransferclass.cl_settings.channel_num[i] = 0;
                }
                // With GetSlot_List null, the cached arrays stay cleared but the counters are not
                // reset and the device is not read again.
                if (GenerateM2M2Commands.GetSlot_List !=null)
                {
                    GenerateM2M2Commands.GetSlot_List.Clear();
                    GenerateM2M2Commands.GetD_A = 0;
                    GenerateM2M2Commands.GetD_B = 0;
                    GenerateM2M2Commands.GetD_C = 0;
                    GenerateM2M2Commands.GetD_D = 0;
                    GenerateM2M2Commands.GetD_E = 0;
                    GenerateM2M2Commands.GetD_F = 0;
                    GenerateM2M2Commands.GetD_G = 0;
                    GenerateM2M2Commands.GetD_H = 0;
                    GenerateM2M2Commands.GetD_I = 0;
                    GenerateM2M2Commands.GetD_J = 0;
                    GenerateM2M2Commands.GetD_K = 0;
                    GenerateM2M2Commands.GetD_L = 0;
                    GenerateM2M2Commands.GetS_A = 0;
                    GenerateM2M2Commands.GetS_B = 0;
                    GenerateM2M2Commands.GetS_C = 0;
                    GenerateM2M2Commands.GetS_D = 0;
                    GenerateM2M2Commands.GetS_E = 0;
                    GenerateM2M2Commands.GetS_F = 0;
                    GenerateM2M2Commands.GetS_G = 0;
                    GenerateM2M2Commands.GetS_H = 0;
                    GenerateM2M2Commands.GetS_I = 0;
                    GenerateM2M2Commands.GetS_J = 0;
                    GenerateM2M2Commands.GetS_K = 0;
                    GenerateM2M2Commands.GetS_L = 0;
                    GenerateM2M2Commands.GetCH_A = 0;
                    GenerateM2M2Commands.GetCH_B = 0;
                    GenerateM2M2Commands.GetCH_C = 0;
                    GenerateM2M2Commands.GetCH_D = 0;
                    GenerateM2M2Commands.GetCH_E = 0;
                    GenerateM2M2Commands.GetCH_F = 0;
                    GenerateM2M2Commands.GetCH_G = 0;
                    GenerateM2M2Commands.GetCH_H = 0;
                    GenerateM2M2Commands.GetCH_I = 0;
                    GenerateM2M2Commands.GetCH_J = 0;
                    GenerateM2M2Commands.GetCH_K = 0;
                    GenerateM2M2Commands.GetCH_L = 0; 
                    // Slots are read first, then slot power, and only then are the window's enable
                    // and low-power displays refreshed.
                    uarttransferclass.Coolidge_getSlot();
                    uarttransferclass.get_Slot_Power();
                    System.Threading.Thread.Sleep((byte)10);
                    highlevelwindow_CL.Update_SlotEnable();
                    System.Threading.Thread.Sleep((byte)10);
                    highlevelwindow_CL.Update_SlotLowPower();
                }
            }
            catch (Exception ae)
            {
                Console.WriteLine("Slot" + ae);
            }
        }
        
        /// <summary>
        /// Replaces either high-level window with its shared instance when it is null or disposed,
        /// so later calls do not touch a disposed form.
        /// </summary>
        private void VerifyChildObject()
        {
            if (highlevelwindowCL == null || highlevelwindowCL.IsDisposed)
            {
                highlevelwindowCL = HighLevelADPDCL.Instance;
            }
            if (highlevelwindow == null || highlevelwindow.IsDisposed)
            {
                highlevelwindow = HighLevel.Instance;
            }
        }
        /// <summary>
        /// Only on V2: data rate = clock / LCTR / (lotr + 1). LCTR is built from two 16-bit reads.
        /// For example, 1,000,000 / 1000 / (9 + 1) gives 100 Hz. Bit combinations not listed leave
        /// the clock at 0, which gives a rate of 0.
        /// </summary>
        private void Update_Datarate()
        {
            try
            {
                if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.V2)
                {
                    VerifyChildObject();
                    GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPDCL_APPLICATION;
                    int LCTR_1 = 0, LCTR_2 = 0, readback = 0, readback_1 = 0;
                    double max_Clock = 0;
                    // Each read returns 0 on failure, so a failed read silently feeds a zero into
                    // the formula below.
                    LCTR_1 = ReadRegisteValue("000D");
                    LCTR_2 = ReadRegisteValue("000E");
                    readback_1 = ReadRegisteValue("000F");
                    readback = ReadRegisteValue("0112");
                    // LCTR_2 becomes the upper 16 bits. For example, LCTR_1 = 1000 and LCTR_2 = 0
                    // give 1000, and LCTR_2 = 1 adds 65536.
                    int LCTR = LCTR_1 | (LCTR_2 << 16);
                    int lotr = m_bvc.getBitValues(readback, 4, 10);
                    int lctr_1 = m_bvc.getBitValues(readback_1, 2, 2);
                    int lctr_2 = m_bvc.getBitValues(readback_1, 1, 1);
                    int lctr_3 = m_bvc.getBitValues(readback_1, 0, 0);
                    int lctr = 0;
                    if (lctr_1 == 0 && lctr_3 == 1)
                    {
                        lctr = 32000;
                    }
                    else if (lctr_1 == 1 && lctr_2 == 1)
                    {
                        lctr = 1000000;
                    }

                    // Double division does not throw, even when LCTR is 0.
                    max_Clock = (double)lctr / (double)LCTR;
                    highlevelwindow.datarate = max_Clock / (lotr + 1);
                    // The cast truncates, so a computed 100.9 becomes 100.
                    uarttransferclass.sampling_frequency_rate = (UInt32)highlevelwindow.datarate;



                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// "000D" splits into the bytes {0x00, 0x0D}. The returned bytes are always reversed and
        /// then read as hex, so {0x34, 0x12} gives 0x1234 = 4660. The result is 0 for a null or
        /// empty reply, or when an error occurs.
        /// </summary>
        private int ReadRegisteValue(string address)
        {
            int reg_value = 0;
            byte[] values;
            string ly = "";
            byte[] regaddress1 = new byte[2];
            string str2 = "";
            string str1 = "";
            try
            {
                // Expects four hex digits: the first two become byte 0 and the last two byte 1.
                // With more characters the middle ones are ignored, for example "12345" gives "12"
                // and "45". A string shorter than two characters throws, and 0 is returned.
                str1 = address.Substring(0, 2);
                str2 = address.Substring(address.Length - 2);
                byte y = System.Convert.ToByte(str2, 16);
                regaddress1[1] = y;
                byte x1 = System.Convert.ToByte(str1, 16);
                regaddress1[0] = x1;
                Int16 b = (Int16)((x1 & 0xFF) | ((y << 8) & 0xFF00));
                // The register is read through the older window for every chip.
                values = highlevelwindow.GetRegisterValue_dcfg(regaddress1);
                if ((values != null) && (values.Length != 0x0))
                {
                    if (BitConverter.IsLittleEndian || !BitConverter.IsLittleEndian)
                        Array.Reverse(values);
                    StringBuilder hex = new StringBuilder(values.Length);
                    foreach (byte bt in values)
                        hex.AppendFormat("{0:x2}", bt);
                    ly = hex.ToString();
                    // Hex parsing into int: eight digits with the top bit set give a negative
                    // value, for example "ffffffff" gives -1. More than eight digits overflow,
                    // which is caught, and the method returns 0.
                    reg_value = int.Parse(ly, System.Globalization.NumberStyles.HexNumber);

                }

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return reg_value;

        }

        #endregion



    }
}
