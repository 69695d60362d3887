/*
 * Implements the AD7689 view, a MEF-exported window that shows ECG, ECG heart rate, EDA and
 * temperature plots and offers the controls that configure those streams. The host drives it
 * through the view interface: `Update` is called with a visibility flag, and it syncs the enabled
 * and checked state of the controls with the shared UART transfer singleton and the driver
 * singleton. `Enable_Options` applies the rules for each device type. `EDA_ReadReg` and
 * `ECG_ReadReg` read device registers and copy the values into the combo boxes, into
 * `ConfigSettingManager` and into `FS`. `DestroyView` shuts the device down, closes the high-level
 * window and hides the form rather than disposing it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ZedGraph;
using Label = System.Windows.Forms.Label;
using System.Drawing;
using System.IO;
using System.Threading;



using Analog.DriverClasses;
using Analog.NetworkTransferClass;
using Analog.CfgSupport;
using System.ComponentModel.Composition;

using System.Configuration;

namespace Analog.Views
{
    [Export(typeof(IViewsInterface))]
    public partial class AD7689 : TemplateViewClass, IViewsInterface
    {
        /// <summary>
        /// Process-wide singleton that holds the play state (`is_ecg_eda_playclicked`), which most
        /// enable and disable decisions in this view depend on.
        /// </summary>
        private readonly DriverClass m_driverclass = DriverClass.Instance;
        private int time_ECG = 0;
        private int time_EDA_Module = 0;
        private int time_ECG_HR = 0;
        private int time_TEMP = 0;
        public ushort ADC = 0;

        private double hr_sport = 0.0;
        private double hr_monitor = 0.0;
        
        /// <summary>
        /// Shared transfer singleton: it supplies the device-type flags, the log state and
        /// subscriber list, and the register read calls used below.
        /// </summary>
        private readonly M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        private readonly M2M2CommandSerializer m2m2_class = M2M2CommandSerializer.Instance;

        private ViewsMEFHandler m_views = ViewsMEFHandler.Instance;
        /// <summary>
        /// Receives the ECG type and sample rate read from the device, so other parts of the
        /// program can see them.
        /// </summary>
        private readonly ConfigSettingManager m_configmanager = ConfigSettingManager.Instance;
		
		private readonly DevCfgClass m_cfgsupport  = DevCfgClass.Instance;
        private HighlevelADPD5940 highlevelwindow = HighlevelADPD5940.Instance;        
        /// <summary>
        /// Window position captured in the constructor; `DestroyView` moves the form back here when
        /// it is minimized and has been moved.
        /// </summary>
        private System.Drawing.Point location;

        private int RollingBufferSize = 100;
        private float line_width = 2.0f;
        /// <summary>
        /// Records the `final` argument of the last `DestroyView` call.
        /// </summary>
        private bool m_finalDestroy;
        private int m_X1X2Y1Y2RefreshCnt = 0;
        /// <summary>
        /// Filled by reference from ECG register 0x02 in `ECG_ReadReg`: 1 selects ECG only, 2
        /// selects ECG with EDA, and any other value is treated as ECG only.
        /// </summary>
        public uint ECG_TYPE = 0;
		/// <summary>
		/// Filled from ECG register 0x00 in `ECG_ReadReg`; a value outside the recognised rates is
		/// replaced by 100 there.
		/// </summary>
		public uint ECG_FS=0;
        /// <summary>
        /// Filled from ECG register 0x05: 0 selects the first electrode type entry, and any other
        /// value selects the second.
        /// </summary>
        public uint ecgElectrodType = 0;

        /// <summary>
        /// Current ECG sample rate; it starts at 100 and `ECG_ReadReg` overwrites it with the
        /// normalised register value.
        /// </summary>
        public ushort FS = 100;

        int SAVE_SAMPLECOUNT = 0;
        int SAVE_SAMPLECOUNT_EDA = 0;
        int SAVE_SAMPLECOUNT_TEMP = 0;
        double ecg_info = 0;
        /// <summary>
        /// Read in `Update`: while false, a subscribed EDA or ECG stream leaves its checkbox
        /// enabled but its settings group disabled.
        /// </summary>
        bool IsStopClicked = false;

        private readonly string m_viewName = "AD7689 View";
        string datatoexport_TEMP = "";
        string datatoexport_ECG_HR = "";
        string datatoexport_EDA_Module = "";
        string datatoexport_ECG = "";

        string currentRawfilePath = null;

  
        bool is_play_started = false;
        bool exporttoclipboard_ECG_HR = false;
        bool exporttoclipboard_TEMP = false;

        bool exporttoclipboard_EDA_Module = false;
        bool exporttoclipboard_ECG = false;

        bool collectRawData = false;
        bool savedata_initial = true;
        bool savedata_initial_EDA = true;
        bool savedata_initial_TEMP = true;
        StreamWriter SaveRawDataBuffer = null;
        StreamWriter SaveRawDataBuffer_EDA = null;
        StreamWriter SaveRawDataBuffer_TEMP = null;

        public byte First_Byte, Second_Byte;

        public byte First_Byte_detect, Second_Byte_detect;
        public byte First_Byte_filter, Second_Byte_filter;
        
        public byte EDA_Filter_Byte;

        /// <summary>
        /// Register address for the most recent `ECG_ReadRegister` call; `ECG_ReadReg` reuses it
        /// for each of its three reads.
        /// </summary>
        private byte RegAddr = 0;

        /// <summary>
        /// Called by `OnClosing` with this view's name, so the owner can react when the window
        /// closes.
        /// </summary>
        ClosingView m_closingDelegate = null;

        uint Prev_HR_Info = 2;

        /// <summary>
        /// Flags the logging checkbox in `Update` when AD7689 logging is requested but no log file
        /// is open.
        /// </summary>
        private ErrorProvider errorprovider = new ErrorProvider();

        public bool is_fft_sample_changed = false;

        public bool WriteStatus = false;
        public bool ReadStatus = false;

        bool is_conversion_started = false;

        System.Windows.Forms.Timer timer_status = new System.Windows.Forms.Timer();

        private IAsyncResult async_Operation = null;
        BCM.BCMLogConversion_Delegate logStatus = null;

        #region Graph and Control Declaration

        private Panel panel1;
        private GraphPane DataXYPane_ECG;
        private GraphPane DataXYPane_EDA_Module;
        private GraphPane DataXYPane_EDA_Phase;
        private GraphPane DataXYPane_TEMP;
        private GraphPane DataXYPane_ECG_HR;
        private LineItem ECG_Line;
        private LineItem ECG_Line_SPORT;
        private LineItem EDA_Line_Module;
        private LineItem EDA_Line_Phase;
        private LineItem TEMP_Line;
        private LineItem TEMP_Line_1;
        private LineItem ECG_HR_Line;
        private LineItem ECG_HR_Line_SPORT;
        private ZedGraphControl zedGraph_ECG;
        private ZedGraphControl zedGraph_TEMP;
        private ZedGraphControl zedGraph_EDA_Module;
        private TableLayoutPanel tableLayoutPanel3;
        private ZedGraphControl zedGraph_ECG_HR;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private GroupBox gb_eda;
        private GroupBox gb_Ecg;
        private TableLayoutPanel tableLayoutPanel4;
        private ZedGraphControl zedGraph_EDA_Phase;
        private GroupBox gb_lead;
        private PictureBox pb_info;
        private TableLayoutPanel tableLayoutPanel5;
        private TableLayoutPanel tableLayoutPanel6;
        private TableLayoutPanel tableLayoutPanel7;
        private TableLayoutPanel tableLayoutPanel8;
        private Label label8;
        private MetroFramework.Controls.MetroComboBox cb_fs_selection;
        private MetroFramework.Controls.MetroComboBox cb_ECG_ADC_Selection;
        public MetroFramework.Controls.MetroCheckBox cb_Ad7689Logging;
        private MetroFramework.Controls.MetroCheckBox cb_ecg;
        private MetroFramework.Controls.MetroComboBox cb_ecgtype;
        private MetroFramework.Controls.MetroComboBox cmb_eda_filter;
        private MetroFramework.Controls.MetroCheckBox cb_pcb_temp;
        private MetroFramework.Controls.MetroCheckBox cb_eda;
        private MetroFramework.Controls.MetroRadioButton rb_EDA_Imp;
        private MetroFramework.Controls.MetroRadioButton rb_EDA_Admit;
        private MetroFramework.Controls.MetroLabel label6;
        private MetroFramework.Controls.MetroLabel label9;
        private MetroFramework.Controls.MetroLabel label1;
        private MetroFramework.Controls.MetroCheckBox cb_body_temp;
        private MetroFramework.Controls.MetroCheckBox cbSaveRawData;
        private MetroFramework.Controls.MetroCheckBox cbSaveRawData_Temp;
        private MetroFramework.Controls.MetroCheckBox cbSaveRawData_EDA;
        private GroupBox gb_save_data;
        public MetroFramework.Controls.MetroCheckBox cb_EDAscaling;
        private Label lbl_electrode_info;
        private TableLayoutPanel tlp_EDA;
        private MetroFramework.Controls.MetroComboBox cmb_electrode_type;
        private TableLayoutPanel tlp_Config;
        private MetroFramework.Controls.MetroLabel lbl_electrode_type;
        private MetroFramework.Controls.MetroCheckBox cb_temp;
        private IPointListEdit pList_ECG;
        private IPointListEdit pList_ECG_SPORT;
        private IPointListEdit pList_EDA_Module;
        private IPointListEdit pList_EDA_Phase;
        private IPointListEdit pList_ECG_HR;
        private IPointListEdit pList_ECG_HR_SPORT;
        private IPointListEdit pList_TEMP;
        private IPointListEdit pList_TEMP_1;

        #endregion

        #region Constructor

        /// <summary>
        /// Builds the controls and saves the starting position; any exception is written to the
        /// console, so a failed construction still produces an instance.
        /// </summary>
        public AD7689()
        {
               
            try
            {
                ClosingDelegate = null;
                this.ViewHandler = null;
                
                
                InitializeComponent();
                

                // Must follow `InitializeComponent` so the saved position reflects the designed
                // layout that `DestroyView` restores.
                location = this.Location;
                String securityKey = ConfigurationManager.AppSettings["ADPD-SECURITYKEY"];
            }
            catch (Exception e)
            { Console.WriteLine(e.Message); }
        }

        #endregion Constructor

        #region IViewsInterface Implementation

        public string GetName
        {
            get
            {
                return m_viewName;
            }
        }
        /// <summary>
        /// Creates the view on first access and returns that same object on every later access.
        /// </summary>
        public static AD7689 Instance
        {
            get
            {
                return m_instance ?? (m_instance = new AD7689());
            }
        } 

        public ViewsMEFHandler ViewHandler
        { get; set; }

        /// <summary>
        /// Stops the device first and then tears down the UI. The method returns true on every
        /// path, including after an exception, which is only written to the console.
        /// </summary>
        public bool DestroyView(bool final = false)
        {
            try
            {
                ShutDownDevice();    
                   // A minimized form that was moved is first set back to Normal, because the
                   // saved location would not apply to a minimized window.
                   if (this.WindowState == FormWindowState.Minimized)
                   {
                       if (location != this.Location)
                       {
                           this.WindowState = FormWindowState.Normal;
                           this.Location = location;
                       }
                   }
                
                if (highlevelwindow.IsWindowOpen)
                {
                    highlevelwindow.Close();
                }
                // The flag is cleared even when the window was not open, so the shared high-level
                // window always reads as closed after this view is destroyed.
                highlevelwindow.IsWindowOpen = false;
                // The form is hidden, not disposed, so the singleton instance and its controls can
                // be shown again later.
                this.Hide();
                m_finalDestroy = final;
              
            }
            catch (Exception e)
            {
                  Console.WriteLine(e.Message);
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
                return ViewType.INTERACTIVE_DUAL_VIEW;
            }
        }       

        public ClosingView ClosingDelegate
        {
            get { return m_closingDelegate; }
            set
            {
                m_closingDelegate = value;
            }
        }
        /// <summary>
        /// Tells the registered owner that this view is closing, then returns true; an exception
        /// from the delegate is caught and written to the console.
        /// </summary>
        protected override Boolean OnClosing()
        {
            try
            {
                if (m_closingDelegate != null)
                {
                    m_closingDelegate(m_viewName);
                }
            }
            catch (Exception e)
            { Console.WriteLine(e.Message); }
            return true;
        }

        /// <summary>
        /// Called with a value that converts to a boolean. True keeps the view shown and refreshes
        /// the logging status; false hides it. After that, every call syncs the control states with
        /// the subscriber list and play state, re-reads the ECG registers when allowed, and stops
        /// playback if the log-stop flag is set.
        /// </summary>
        public void Update(Object obj)
        {
            try
            {
               
                // `Convert.ToBoolean` throws on values it cannot convert, such as arbitrary
                // strings; such an exception lands in the catch below and skips the rest of the
                // update.
                Boolean result = Convert.ToBoolean(obj);               
                if (result == true)
                {

                    if (uarttransferclass.is_reconnect_device)
                    { this.Visible = true; }
                    // An unchecked logging box clears the error. A checked box shows the error
                    // only while no log file is open.
                    if (cb_Ad7689Logging.Checked == false)
                    {
                        errorprovider.Clear();                       
                    }
                    else
                    {
                        if(uarttransferclass.is_LogfileOpen == false)
                        {
                            errorprovider.SetError(cb_Ad7689Logging, "Please Start Logging in Logging Menu");
                        }
                        else
                        {
                            errorprovider.Clear();
                        }
                    }

                    if (ConfigurationManager.AppSettings["VSM_TYPE"] == "OPTICAL")
                    {
                        // The status moves in two steps across calls. An in-progress ADXL or ADPD
                        // log status is replaced by the completion text and shown, and a later
                        // call that finds the completion text clears it.
                        if (uarttransferclass.adxl_logStatus.Contains("logging in progress") || uarttransferclass.adpd_logStatus.Contains("logging in progress"))
                        {
                            uarttransferclass.adxl_logStatus = "JSON TO CSV Conversion Completed.";
                            toolStripLoggingStatus.Text = uarttransferclass.adxl_logStatus;
                        }
                        else if (uarttransferclass.adxl_logStatus == "JSON TO CSV Conversion Completed.")
                        {
                            uarttransferclass.adxl_logStatus = "";
                            toolStripLoggingStatus.Text = uarttransferclass.adxl_logStatus;
                        }
                    }
                }
                else
                {
                    this.Visible = false;
                }

                // A local stop of AD7689 logging unchecks the logging checkbox, whatever the
                // visibility flag was.
                if (uarttransferclass.LogStopLocal.IsAD7689)
                {    cb_Ad7689Logging.Checked = false; }
                
                // This branch is taken while a log file is open and one of the three sensor
                // applications is subscribed. Every stream control is disabled first, and then
                // only the subscribed streams get their checkbox back. While playing, nothing in
                // this branch changes.
                if ((uarttransferclass.is_LogfileOpen) && ((uarttransferclass.fsSubscriberList.Contains("SENSOREDA_APPLICATION")) || (uarttransferclass.fsSubscriberList.Contains("SENSORECG_APPLICATION")) || (uarttransferclass.fsSubscriberList.Contains("TEMPERATURE_APPLICATION"))))
                {                   
                    if (!(m_driverclass.is_ecg_eda_playclicked))
                    {
                        cb_eda.Enabled = false;
                        cb_ecg.Enabled = false;
                        cb_temp.Enabled = false;
                        gb_eda.Enabled = false;
                        gb_Ecg.Enabled = false;
                        cmb_electrode_type.Enabled = false;

                        // Example: with EDA subscribed and Stop not clicked, `cb_eda` becomes
                        // enabled while `gb_eda` stays disabled. When EDA is not subscribed, the
                        // box is unchecked and the filter combo disabled. Both paths still call
                        // `EDA_ReadReg`, which resets the filter index to 0 when EDA is absent.
                        if (uarttransferclass.fsSubscriberList.Contains("SENSOREDA_APPLICATION"))
                        {
                            if (IsStopClicked == false)
                            {                             
                                cb_eda.Enabled = true;
                                gb_eda.Enabled = false;
                            }
                            else
                            { cb_eda.Enabled = true; }
                            EDA_ReadReg();                            
                        }
                        else
                        {
                            cb_eda.Checked = false;
                            cmb_eda_filter.Enabled = false;
                            EDA_ReadReg();
                        }

                        // Same pattern for ECG. Because `ECG_ReadReg` runs after `EDA_ReadReg`,
                        // its ECG type overwrites the value `EDA_ReadReg` stored in the config
                        // manager.
                        if (uarttransferclass.fsSubscriberList.Contains("SENSORECG_APPLICATION"))
                        {
                            if (IsStopClicked == false)
                            {                        
                                cb_ecg.Enabled = true;
                                gb_Ecg.Enabled = false;
                                cmb_electrode_type.Enabled = false;
                            }
                            else
                            { cb_ecg.Enabled = true; }

                            ECG_ReadReg();
                        }
                        else
                        {
                            cb_ecg.Enabled = false;
                            cb_ecg.Checked = false;
                            cb_ecgtype.Enabled = false;
                            ECG_ReadReg();
                        }

                        if (uarttransferclass.fsSubscriberList.Contains("TEMPERATURE_APPLICATION"))
                        { cb_temp.Enabled = true; }
                        else
                        { 
                            cb_temp.Enabled = false;
                            cb_temp.Checked = false;
                        }
                    }

                }
                else
                {
                    // Outside logging, and only while not playing, the controls are enabled by
                    // device type. A chest strap disables EDA and temperature, and sensor board 3
                    // leaves temperature untouched here. The group boxes then follow their
                    // checkboxes.
                    if (!(m_driverclass.is_ecg_eda_playclicked))
                    {
                        if (!(uarttransferclass.is_Cheststrap_device))
                        {
                            cb_eda.Enabled = true;

                            if (!uarttransferclass.is_sensorboard3)
                            {
                                cb_temp.Enabled = true;
                            }
                        }
                        else
                        {
                            cb_eda.Enabled = false;
                            cb_temp.Enabled = false;
                        }                        

                        cb_ecg.Enabled = true;

                        if (cb_eda.Checked)
                        {
                            gb_eda.Enabled = true;
                            cmb_eda_filter.Enabled = true;
                        }
                        else
                        {
                            gb_eda.Enabled = false;
                            cmb_eda_filter.Enabled = false;
                        }

                        if (cb_ecg.Checked)
                        {
                            gb_Ecg.Enabled = true;
                            cmb_electrode_type.Enabled = true;

                            // With both ECG and EDA checked, the ECG type combo is disabled. With
                            // ECG alone, both the sample-rate and ECG type combos are enabled.
                            if (cb_eda.Checked)
                            {
                                cb_ecgtype.Enabled = false;
                            }
                           
                            else
                            {
                                cb_fs_selection.Enabled = true;
                                cb_ecgtype.Enabled = true;
                            }
                        }
                        else
                        {
                            gb_Ecg.Enabled = false;
                            cmb_electrode_type.Enabled = false;
                        }
                    }
                }
              
                // This check runs whichever branch was taken above, so when the logging branch
                // already read the ECG registers, they are read a second time.
                if (uarttransferclass.fsSubscriberList.Contains("SENSORECG_APPLICATION"))
                {
                    if (!m_driverclass.is_ecg_eda_playclicked)
                    {
                        ECG_ReadReg();
                    }
                }

              
                // A stop request from the log screen ends an active play through `InvokeStop`;
                // when nothing is playing, the flag has no effect here.
                if (uarttransferclass.is_log_stop_btn_A)
                {
                    if (m_driverclass.is_ecg_eda_playclicked)
                    {
                        InvokeStop();
                    }
                }

            }
            catch (Exception e)
            {
                Console.WriteLine("**** Exception occurred in Update ****" + e.Message);
            }
        }

        /// <summary>
        /// Applies the control rules for each device type. The four device checks run in sequence
        /// and are not exclusive, so if more than one flag is set, a later block overrides the
        /// states set by an earlier one. Exceptions are written to the console.
        /// </summary>
        public void Enable_Options()
        {   
            try
            {
                if (uarttransferclass.is_ADPD107_device)
                {
                    if (!(m_driverclass.is_ecg_eda_playclicked))
                    {
                        cb_ecg.Enabled = true;
                        cb_temp.Enabled = true;
                        // For ADPD107, the EDA filter combo follows the EDA checkbox, and the ECG
                        // type combo is enabled only when EDA is unchecked.
                        if (cb_eda.Checked)
                        {
                            cmb_eda_filter.Enabled = true;
                        }
                        cb_fs_selection.Enabled = true;
                        if (cb_eda.Checked == false)
                        {
                            cb_ecgtype.Enabled = true;
                        }
                        cb_eda.Enabled = true;                      
                    }

                }

                if (uarttransferclass.is_Cheststrap_device)
                {
                    if (!(m_driverclass.is_ecg_eda_playclicked))
                    {
                        cb_ecg.Enabled = true;
                        gb_Ecg.Enabled = true;
                        cmb_electrode_type.Enabled = true;
                    }

                    // These unconditional assignments run after the play-state block, so for a
                    // chest strap the ECG group and electrode combo end up disabled whatever the
                    // play state. `cb_ecg` stays enabled only when not playing.
                    cb_temp.Enabled = false;
                    cb_eda.Enabled = false;
                    gb_eda.Enabled = false;
                    gb_Ecg.Enabled = false;
                    cmb_electrode_type.Enabled = false;
                    cmb_eda_filter.Enabled = false;

                    rb_EDA_Imp.Enabled = false;
                    rb_EDA_Admit.Enabled = false;
                }

                if (uarttransferclass.is_ADPD185_device || uarttransferclass.is_ADPD188_device)
                {
                    if (!(m_driverclass.is_ecg_eda_playclicked))
                    {
                        cb_ecg.Enabled = true;
                        gb_Ecg.Enabled = true;
                        cmb_electrode_type.Enabled = true;
                        // For ADPD185 and ADPD188 devices, temperature is checked automatically
                        // when not playing, and the EDA controls are then disabled.
                        cb_temp.Checked = true;
                    }

                    cb_eda.Enabled = false;
                    gb_eda.Enabled = false;
                    gb_Ecg.Enabled = false;
                    cmb_electrode_type.Enabled = false;
                    cmb_eda_filter.Enabled = false;

                    rb_EDA_Imp.Enabled = false;
                    rb_EDA_Admit.Enabled = false;
                }

                if (uarttransferclass.is_sensorboard3)
                {
                    if (!(m_driverclass.is_ecg_eda_playclicked))
                    {
                        cb_ecg.Enabled = true;
                        gb_Ecg.Enabled = true;
                        cmb_electrode_type.Enabled = true;
                    }

                    // For sensor board 3, the EDA and temperature controls are enabled regardless
                    // of play state, while the filter combo and the impedance and admittance radio
                    // buttons stay disabled.
                    cb_temp.Enabled = true;
                    cb_eda.Enabled = true;
                    gb_eda.Enabled = true;
                    cmb_eda_filter.Enabled = false;

                    rb_EDA_Imp.Enabled = false;
                    rb_EDA_Admit.Enabled = false;
                }

            }
            catch (Exception e)
            {
                Console.WriteLine("**** Exception occurred in Enable_Options ****" + e.Message);
            }
        }
        #endregion IViewsInterface Implementation      
              
        #region Version 2 Base View Functions
        /// <summary>
        /// Reads the EDA filter byte only for ADPD107 devices with EDA subscribed. It maps 0x01 to
        /// ECG with EDA and filter index 1, and 0x00 or any other value to ECG only and index 0.
        /// Other device types with EDA subscribed leave the combo unchanged.
        /// </summary>
        public void EDA_ReadReg()
        {
            try
            {
                if (uarttransferclass.fsSubscriberList.Contains("SENSOREDA_APPLICATION"))
                {
                    if (uarttransferclass.is_ADPD107_device)
                    {
                        bool readStatus;
                        byte value = 0;
                        // `value` starts at 0, so if the read does not fill it, the result is the
                        // ECG-only mapping.
                        readStatus = uarttransferclass.Read_EDA_Filter(ref value);

                        if (value == 0x00)
                        {
                            m_configmanager.m_ecgtype = ConfigSettingManager.ECG_TYPE.ECG_ONLY;
                            cmb_eda_filter.SelectedIndex = 0;
                        }
                        else if (value == 0x01)
                        {
                            m_configmanager.m_ecgtype = ConfigSettingManager.ECG_TYPE.ECG_EDA;
                            cmb_eda_filter.SelectedIndex = 1;
                        }
                        else
                        {
                            m_configmanager.m_ecgtype = ConfigSettingManager.ECG_TYPE.ECG_ONLY;
                            cmb_eda_filter.SelectedIndex = 0;
                        }
                    }
                }
                else
                {
                    // With no EDA subscriber, the filter combo shows its first entry.
                    cmb_eda_filter.SelectedIndex = 0;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("**** Exception occurred in EDA_ReadReg ****" + e.Message);
            }
        }

        /// <summary>
        /// Reads three ECG registers in order: type at 0x02, sample rate at 0x00, electrode type at
        /// 0x05. Each value selects a combo index, and the type and rate are also stored in the
        /// config manager. An exception stops the remaining reads and is written to the console.
        /// </summary>
        public void ECG_ReadReg()
        {
            try
            {
               
                RegAddr = 0x02;
                ReadStatus = uarttransferclass.ECG_ReadRegister(RegAddr, ref ECG_TYPE);
                if (ECG_TYPE == 1)
                {
                    m_configmanager.m_ecgtype = ConfigSettingManager.ECG_TYPE.ECG_ONLY;
                    cb_ecgtype.SelectedIndex = 0;

                }
                else if (ECG_TYPE == 2)
                {
                    m_configmanager.m_ecgtype = ConfigSettingManager.ECG_TYPE.ECG_EDA;
                    cb_ecgtype.SelectedIndex = 1;

                }
                else
                {
                    m_configmanager.m_ecgtype = ConfigSettingManager.ECG_TYPE.ECG_ONLY;
                    cb_ecgtype.SelectedIndex = 0;
                }

                
                RegAddr = 0x00;
                // The raw rate is stored in the config manager before the fallback below, so an
                // unrecognised value reaches the config manager unchanged while `FS` gets 100.
                ReadStatus = uarttransferclass.ECG_ReadRegister(RegAddr, ref ECG_FS);
                m_configmanager.ECG_FS = (int)ECG_FS;
                // Each combo index covers a pair of rates. For example, 240 gives index 2 and `FS`
                // = 240, and 50 gives index 0. An unlisted value such as 250 gives index 1, with
                // `ECG_FS` and `FS` set to 100.
                if (ECG_FS == 50 || ECG_FS == 60)
                {
                    cb_fs_selection.SelectedIndex = 0;
                }
                else if (ECG_FS == 100 || ECG_FS == 120)
                {
                    cb_fs_selection.SelectedIndex = 1;
                }
                else if (ECG_FS == 200 || ECG_FS == 240)
                {
                    cb_fs_selection.SelectedIndex = 2;
                }
                else if (ECG_FS == 400 || ECG_FS == 480)
                {
                    cb_fs_selection.SelectedIndex = 3;
                }
                else
                {
                    cb_fs_selection.SelectedIndex = 1;
                    ECG_FS = 100;
                }
                FS = Convert.ToUInt16(ECG_FS);

                //*********    Electrode Type   ***********

                RegAddr = 0x05;
                // Any register value other than 0, including values above 1, selects the second
                // electrode type entry.
                ReadStatus = uarttransferclass.ECG_ReadRegister(RegAddr, ref ecgElectrodType);
                if (ecgElectrodType == 0)
                {
                    cmb_electrode_type.SelectedIndex = 0;

                }
                else if (ecgElectrodType == 1)
                {
                    cmb_electrode_type.SelectedIndex = 1;

                }
                else
                {
                    cmb_electrode_type.SelectedIndex = 1;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("**** Exception occurred in ECG_ReadReg ****" + e.Message);
            }
        }

        #endregion
    }
}
