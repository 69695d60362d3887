/*
 * Shows the accelerometer settings in two ways: a high-level tab of combos and check boxes, and a
 * raw register grid. Both are backed by the shared register store rc. A change to a control or a
 * grid cell is only marked at first: the text turns red, Apply is enabled, and a register name
 * goes into regControlList or a name/value pair into regNamesList and regValue. Apply runs
 * UpdateDeviceRegisters, which writes only the settings whose control differs from its cached
 * field, then writes the queued grid pairs and resyncs the matching controls. Refresh, close,
 * reset and file loads read registers back and call RefreshViewControl, while a background thread
 * feeds a measured rate to the label once a second.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MetroFramework;
using MetroFramework.Forms;
using System.Collections.Generic;
using System.Linq;

using Analog.Register;
using Analog.CfgSupport;
using Analog.Generic;
using Analog.DriverClasses;
using Analog.NetworkTransferClass;
using Analog.AWSCloud;
using System.Configuration;
using System.ComponentModel;

namespace Analog.Views
{
    /// <summary>
    /// Configuration window for the accelerometer. It keeps a high-level tab (range, ODR, noise
    /// mode, test flags) and a raw register grid in step through the shared register store rc. It
    /// is reached through the single static Instance.
    /// </summary>
    public class ADXL_Highlevel : MetroForm
    {
        /// <summary>
        /// The folder the file dialogs open in is this value plus "cfg", joined by plain string
        /// concatenation. The field is public, static and not readonly, so any code can replace it
        /// before a load dialog opens.
        /// </summary>
        public static string ApplicationDirectory = AppContext.BaseDirectory;
        /// <summary>
        /// Cached per-axis FIFO sample count, last applied or read back. UpdateDeviceRegisters
        /// compares num_samples with it to decide whether Sample_select runs. RefreshViewControl
        /// uses it to tell a pending edit in the control from a value already applied.
        /// </summary>
        int samples;
        /// <summary>
        /// Cached noise-mode index, 0 to 2. It mirrors POWER_CTL bits 4..5 and is compared with
        /// cb_LowNoiseMode.SelectedIndex before any write.
        /// </summary>
        int lowNoiseMode;
        /// <summary>
        /// Cached range index, 0 to 2, mirroring FILTER_CTL bits 6..7. RangeSelect runs only while
        /// cb_Range shows a different index.
        /// </summary>
        int range;
        /// <summary>
        /// Cached ODR index, 0 to 5. It mirrors FILTER_CTL bits 0..2 and follows the cb_ODR order,
        /// so index 3 means 100 Hz.
        /// </summary>
        int oDRval;
        
        /// <summary>
        /// Cached check states for the external trigger, self test and FIFO temperature bits.
        /// UpdateDeviceRegisters compares them with the three check boxes. Each *_Select method
        /// sets its field after its write, so an unchanged box is never written twice.
        /// </summary>
        bool eXTTrigger;
        bool selfTest;
        bool temperature;        
        /// <summary>
        /// ODR combo index made public for other code. It follows cb_ODR after create, refresh and
        /// apply, and after each accepted ODR change. Update_pedo_index sets it from a direct
        /// device read.
        /// </summary>
        public int pedoIndex=0;       
        /// <summary>
        /// Set to true whenever ODRselect runs or a raw FILTER_CTL edit is applied. Nothing in this
        /// class sets it back to false.
        /// </summary>
        public bool isFftSampleChanged = false;
        /// <summary>
        /// Set to true after the pedometer-reset notice is shown. That happens after a default
        /// load, a file load, or an apply with a changed ODR while the pedometer is open. This
        /// class never clears it.
        /// </summary>
        public bool isPedoCheck = false;

        /// <summary>
        /// Shared command serializer. Nearly every method that touches registers first sets its
        /// ApplicationType to ADXL, so each method sets the type itself instead of relying on
        /// whatever was set before.
        /// </summary>
        readonly M2M2CommandSerializer generateM2M2Commands = M2M2CommandSerializer.Instance;
        readonly ViewsMEFHandler views = ViewsMEFHandler.Instance;
        readonly DriverClass driverclass = DriverClass.Instance;
        readonly DevCfgClass cfgsupport = DevCfgClass.Instance;
        /// <summary>
        /// Bit-field helper. getBitValues(value, lo, hi) is used to read bits lo..hi of a register
        /// value, and setBitValues(value, field, lo, hi) to replace them.
        /// </summary>
        BitValuesClass bvc = new BitValuesClass();
        /// <summary>
        /// Register store for this sensor. m_regBindingList is the grid's data source and holds the
        /// cached register values. The I2CGet and I2CSet calls made on it go to the device, and the
        /// read-back results land in the grid.
        /// </summary>
        readonly RegisterClass rc = RegisterClass.ADXLRegInstance;
        /// <summary>
        /// Transport singleton. Besides register traffic, it carries shared state that this form
        /// reads and sets: the received-sample counter, SAMP_FREQUENCY_ADXL, the link and board
        /// type, the pedometer flags, Reg_ADXL and the loaded file name.
        /// </summary>
        readonly M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        /// <summary>
        /// Built once, when the type is first used. Closing the form only hides it (see
        /// FormClosing), so this one instance and its control state last for the whole process.
        /// </summary>
        private static readonly ADXL_Highlevel InstanceValue = new ADXL_Highlevel();
        /// <summary>
        /// ADXL view singleton. Its isHighlevelopen flag is set to false when this form is closed.
        /// </summary>
        ADXL aDXLviewclass = ADXL.Instance;
        /// <summary>
        /// Created again on every save. It is kept as a field only between the dialog and the
        /// SaveDevCfg call.
        /// </summary>
        private SaveFileDialog saveFileDialog1 = null;
        /// <summary>
        /// Last value written to FIFO_SAMPLES in device form, count*3-1. For example, 32 samples
        /// per axis are stored as 95.
        /// </summary>
        int sampleValue = 0;
        /// <summary>
        /// Upper bound for register writes: a value must be below 0x10000, so it fits in 16 bits,
        /// before RangeSelect, ODRselect or LowNoiseMode_Select send it.
        /// </summary>
        int mAXVAL = 0X10000;
        /// <summary>
        /// Set while a configuration file is being applied. RefreshViewControl then keeps the
        /// sample count the form already holds instead of reading it back from FIFO_SAMPLES.
        /// </summary>
        bool load = false;
        /// <summary>
        /// Nothing shown here ever sets this to true, so the early return in load_dcfg does not
        /// fire from this file.
        /// </summary>
        bool sensorName = false;        
        /// <summary>
        /// Static, so the last loaded file name is shared by every instance of this form.
        /// loadDcfgFile copies it to lbl_cfg and to the transport's adxlCfgFile.
        /// </summary>
        private static string variable = string.Empty;

        /// <summary>
        /// Stays false here, so every close request is cancelled and the form is hidden instead.
        /// </summary>
        private bool finalDestroy = false;
        /// <summary>
        /// Holds the text of the last cell edit that passed validation, and null otherwise.
        /// CellEndEdit only queues a write when this is set.
        /// </summary>
        private string editValue = null;
        /// <summary>
        /// Register name of the last clicked grid row, taken from the Name text before the first
        /// space.
        /// </summary>
        private string currentRegName = null;
        /// <summary>
        /// Full path of the file being loaded. It is kept after the load ends.
        /// </summary>
        string path = string.Empty;
        /// <summary>
        /// Extension of the file being loaded, matched against ".dcfg" in lower case. It is cleared
        /// after each load and each apply.
        /// </summary>
        string extension = string.Empty;
        /// <summary>
        /// Configured rate as text, for example "50" at 50 Hz. UpdateODR rewrites it on every tick.
        /// </summary>
        public string calcODR = "";
        /// <summary>
        /// Measured rate as text, a copy of the label such as "49.00", rewritten on every tick.
        /// </summary>
        public string measuredODR = "";
        /// <summary>
        /// Static, so only one counting thread exists per process, whatever form or call starts it.
        /// </summary>
        private static System.Threading.Thread thread_odr = null;
        /// <summary>
        /// Registers touched through the high-level controls since the last apply or refresh.
        /// Entries may repeat, because every control change adds one.
        /// </summary>
        List<string> regControlList = new List<string>();
        /// <summary>
        /// Registers edited in the grid, kept in step by index with regValue. Apply writes the
        /// pairs in the order they were edited.
        /// </summary>
        List<string> regNamesList = new List<string>();
        /// <summary>
        /// Parsed values from grid edits, one per regNamesList entry at the same index. During
        /// apply, a FIFO_SAMPLES value is changed in place from device form to a per-axis count
        /// before it is written.
        /// </summary>
        List<int> regValue = new List<int>();
        List<int> listADXL = new List<int>();
        private readonly object m_lock = new object();
        /// <summary>
        /// Rolling window of per-second sample counts used to average the measured ODR. It holds at
        /// most 10 entries.
        /// </summary>
        List<int> list_SlotA = new List<int>();

        /// <summary>
        /// Designer container. Dispose releases it only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The three grid context-menu items are created in CreateView_adxl, not in
        /// InitializeComponent, so they are null until the form has loaded.
        /// DgRegisters_adxl_CellValidating and MenuShowHex_Click read mnuShowHex.Checked.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mnuShowHex;
        private System.Windows.Forms.ToolStripMenuItem menuRefreshAdxl;
        private System.Windows.Forms.ToolStripMenuItem mnuRefreshAllAdxl;
        public System.Windows.Forms.Timer timerODR;
        /// <summary>
        /// Raw register grid bound to rc.m_regBindingList. Column sorting is turned off, so a row
        /// index is also an index into rc, and MenuShowHex_Click and MenuRefresh_adxl_Click pass
        /// row.Index straight to rc.
        /// </summary>
        private MetroFramework.Controls.MetroGrid dgRegisters_adxl;
        /// <summary>
        /// Shows the loaded file name. The text is dark blue after a file load and black after an
        /// apply or a default load, and it is emptied by the default load.
        /// </summary>
        public MetroFramework.Controls.MetroLabel lbl_cfg;
        private System.Windows.Forms.ToolStrip toolStrip_controls;
        public System.Windows.Forms.ToolStripButton toolStrip_LocalLoad;
        private System.Windows.Forms.ToolStripButton toolStrip_SaveConfig;
        private System.Windows.Forms.ToolStripButton toolStripApply;
        private System.Windows.Forms.ToolStripButton toolStripRefresh;
        private MetroFramework.Controls.MetroLabel lbl_loadedDCFG;
        private MetroFramework.Controls.MetroTabControl metroTabControl;
        private MetroFramework.Controls.MetroTabPage tabHighlevelPage;
        private MetroFramework.Controls.MetroTabPage tabRegisterPage;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox cb_SleepMode;
        private MetroFramework.Controls.MetroLabel lbl_LNM;
        private MetroFramework.Controls.MetroLabel metroLabel1;
        private MetroFramework.Controls.MetroLabel lbl_Range;
        private MetroFramework.Controls.MetroLabel lbl_calODR;
        private MetroFramework.Controls.MetroLabel lbl_ODR;
        private MetroFramework.Controls.MetroLabel lbl_HZ;
        private MetroFramework.Controls.MetroCheckBox Cb_SelfTest;
        private MetroFramework.Controls.MetroLabel lblMeasODR;
        private MetroFramework.Controls.MetroLabel lbl_samp;
        /// <summary>
        /// Per-axis FIFO sample count. The designer limits it to 0..1000 and hides it, but the
        /// sample logic still reads and writes its Value.
        /// </summary>
        private System.Windows.Forms.NumericUpDown num_samples;
        private MetroFramework.Controls.MetroCheckBox Cb_Temp;
        /// <summary>
        /// Items are listed in FILTER_CTL ODR code order, 12.5 Hz at index 0 up to 400 Hz at index
        /// 5, so an index and a code are the same number everywhere in this class.
        /// </summary>
        public MetroFramework.Controls.MetroComboBox cb_ODR;
        private MetroFramework.Controls.MetroLabel label1;
        private System.Windows.Forms.Label lbl_Sleepmode;
        private System.Windows.Forms.CheckBox Cb_ExtTrigger;
        private MetroFramework.Controls.MetroComboBox cb_LowNoiseMode;
        private MetroFramework.Controls.MetroComboBox cb_Range;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ToolStripButton toolStrip_CloudLoad;
        public System.Windows.Forms.ToolStripButton btn_Reset;

        /// <summary>
        /// Where a configuration file comes from. NONE makes PromptUserToSelectDCFGFile return an
        /// empty path, and the load then does nothing.
        /// </summary>
        private enum LOADCFG_TYPE
        {
            /// <summary>
            /// REMOTE opens the cloud list dialog, and LOCAL opens a file dialog on the local cfg
            /// folder.
            /// </summary>
            REMOTE = 0,
            LOCAL = 1,
            NONE = 2,
        }     

        /// <summary>
        /// Any failure while building the controls is only written to the console, so the instance
        /// can exist with some controls missing.
        /// </summary>
        public ADXL_Highlevel()
        {
            try
            {
                 // Creates every control and subscribes every designer handler. The grid menu, the
                 // data binding and the first register read happen later, in CreateView_adxl on
                 // Load.
                 InitializeComponent();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
        /// <summary>
        /// Returns the one form built by the static field initializer, the same object on every
        /// call.
        /// </summary>
        public static ADXL_Highlevel Instance
        {
            get
            {
                // Because closing only hides this object, reopening it shows the same controls,
                // pending lists and cached fields as before.
                return InstanceValue;
            }
        }
        /// <summary>
        /// Starts a background thread that, once a second, takes the ADXL sample counter, zeroes it
        /// and passes the count to UpdateODR. A second call does nothing while the thread exists.
        /// IsBackground lets the process exit without stopping it.
        /// </summary>
        public void StartOdRCount()
        {
            try
            {
                // The static reference is the only guard, so a second call while the thread runs
                // leaves the existing thread alone.
                if (thread_odr == null)
                {
                    // The loop has no exit condition. The thread ends only through StopOdRCount's
                    // Abort or when the process exits, since it is a background thread.
                    thread_odr = new System.Threading.Thread(() =>
                    {
                        while (true)
                        {     
                            // Read, then zero. Each value passed to UpdateODR covers about one
                            // second of received samples.
                            int SamplesCount = uarttransferclass.SamplesRcvd_ADXL;
                            uarttransferclass.SamplesRcvd_ADXL = 0;
                            // UpdateODR uses Invoke, so this thread waits until the UI thread has
                            // updated the label. The one-second sleep starts after that, and each
                            // interval is slightly longer than a second.
                            UpdateODR(SamplesCount);
                            Thread.Sleep(1000);
                        }
                    });
                    // Set before Start, so this loop does not keep the process alive when the last
                    // foreground thread ends.
                    thread_odr.IsBackground = true;
                    thread_odr.Start();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Aborts the counting thread and clears the reference, so StartOdRCount can create a new
        /// one.
        /// </summary>
        public void StopOdRCount()
        {
            try
            {
                if (thread_odr != null)
                {
                    // After the abort the reference is cleared at once, so the next StartOdRCount
                    // builds a fresh thread instead of seeing the old one.
                    thread_odr.Abort();
                    thread_odr = null;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
        
        /// <summary>
        /// Lets UpdateODR pass itself, with its sample count, to Control.Invoke when called off the
        /// UI thread.
        /// </summary>
        private delegate void UpdateODR_Callback(int SamplesCount);
        /// <summary>
        /// Shows the measured output data rate as the average of the last ten one-second counts.
        /// </summary>
        public void UpdateODR(int SamplesCount)
        {
            // Called from the counting thread. Invoke moves the work onto the UI thread and blocks
            // the worker until the label is updated.
            if (this.InvokeRequired)
            {
                // The marshalled call re-enters UpdateODR on the UI thread, where InvokeRequired
                // is false, so the else branch does the work there.
                this.Invoke(new UpdateODR_Callback(UpdateODR), SamplesCount);
            }
            else
            {
                try
                {
                    double CalculatedODR = 0;
                    double averageODR = 0;
                    // The double is formatted with the current culture. For example, 50 Hz gives
                    // "50", and 12.5 Hz gives "12.5" under a culture whose decimal mark is a
                    // point.
                    calcODR = uarttransferclass.SAMP_FREQUENCY_ADXL.ToString();
                    // Drop the oldest entry before adding, so the window never grows past 10
                    // seconds. The average therefore lags a rate change by up to ten seconds.
                    if (list_SlotA.Count == 10)
                    {
                        list_SlotA.RemoveAt(0);
                    }
                    // The raw count includes three entries per sample, the same per-axis factor
                    // used for FIFO_SAMPLES. For example, 150 entries received in one second are
                    // shown as 50.
                    SamplesCount = SamplesCount / 3;
                    // The integer division above drops any remainder, so 151 or 152 entries also
                    // count as 50. Each list entry is one whole-second count.
                    list_SlotA.Add(SamplesCount);
                    // The list is never empty here because an entry was just added, so Average
                    // cannot throw.
                    averageODR = list_SlotA.Average();
                    // For example, one-second counts of 50, 50 and 47 average to 49.0. A freshly
                    // opened window holding only a few seconds averages over just those entries.
                    CalculatedODR = averageODR;

                    // "F2" always shows two decimals, so 49 is shown as "49.00", using the current
                    // culture's decimal mark.
                    lblMeasODR.Text = CalculatedODR.ToString("F2");
                    // measuredODR is the label's text, so it keeps the same two-decimal format.
                    measuredODR = lblMeasODR.Text;                   
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }
        }

        /// <summary>
        /// Called after a reset or apply so that counts from the old settings do not feed the next
        /// rate reading. It leaves list_SlotA as it is, so earlier one-second values still enter
        /// the next averages.
        /// </summary>
        public void Reset_ODRMeasurement()
        {
            listADXL.Clear();
            // Zeroing the shared counter drops samples counted since the last tick, so the next
            // reading starts from the new settings.
            uarttransferclass.SamplesRcvd_ADXL = 0;
            // The label shows "0" until the counting thread next calls UpdateODR, which then
            // averages this count with the older window entries.
            lblMeasODR.Text = "0";
        }

        /// <summary>
        /// Reloads the default configuration on the board and brings the grid and the high-level
        /// controls up to date. It is refused while ADXL playback runs.
        /// </summary>
        public void Btn_Defaultdcfg_Click(object sender, EventArgs e)
        {
            try
            {
                if (driverclass.is_adxl_playclicked == false)
                {
                    Cursor.Current = Cursors.WaitCursor;

                    generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADXL;

                    // Asks the board to reload its default register set. The later refresh reads
                    // those values into rc.
                    uarttransferclass.Load_configuration_ADXL();
                    // Short pause after asking the board to load its defaults, before the
                    // registers are read back.
                    System.Threading.Thread.Sleep(20);

                    // Sorting is turned off so that grid row indexes stay equal to register
                    // indexes in rc. The hex and refresh menus rely on that.
                    foreach (DataGridViewColumn col in dgRegisters_adxl.Columns)
                    {
                        col.SortMode = DataGridViewColumnSortMode.NotSortable;
                    }

                    // Null sender and arguments are fine, because the handler uses neither. It
                    // rereads every register into rc and turns every grid row black.
                    MnuRefreshAll_adxl_Click(null, null);

                    // On failure the bridge is disconnected and a warning is shown, but the method
                    // does not return. The view size, refresh and write steps below still run.
                    if (!InitXMLRegData())
                    {
                        rc.DisconnectBridge();
                        MetroFramework.MetroMessageBox.Show(this, "Register Load Failed", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    // The register view size depends on the link (BLE) and, over UART, on the
                    // sensor board type. The same three-way choice is repeated in CreateView_adxl
                    // and softwareReset.
                    if (uarttransferclass.is_BLE_connected)
                    {
                        rc.nSize = 14;
                    }
                    else
                    {

                        if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.OPTICAL)
                        {
                            rc.nSize = 50;
                        }
                        else
                        {
                            rc.nSize = 23;
                        }
                    }
                    
                    // nSize is set on the line above, so the view rebuilt here uses the size
                    // chosen for the current link and board.
                    rc.UpdateRegisterView("All", true);

                    // Marks FIFO_SAMPLES so that RefreshViewControl reconciles the sample count
                    // from the register.
                    regControlList.Add("FIFO_SAMPLES");
                    RefreshViewControl();

                    // RefreshViewControl normally leaves each control equal to its cache. A write
                    // happens here only where a register held a code with no matching branch,
                    // leaving a control that differs from its cached field.
                    UpdateDeviceRegisters();
                    if (driverclass.is_adxl_playclicked == true)
                    {
                        uarttransferclass.SendCommand(M2M2UARTTransferClass.UARTCommands.STOP);
                        Thread.Sleep(20);
                        uarttransferclass.SendCommand(M2M2UARTTransferClass.UARTCommands.M2M2APP_COMM_START_STREAMING_CMD);
                    }
                    // Rebinds the grid to the binding list, so the rebuilt register rows are the
                    // ones shown.
                    dgRegisters_adxl.DataSource = rc.m_regBindingList;
                    if (uarttransferclass.is_pedo_opened)
                    {
                        MetroFramework.MetroMessageBox.Show(this, "Pedometer should be reset to expect the proper performance", "Pedometer Reset", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        isPedoCheck = true;
                    }              
                         
                    // Passes the "ADXL Device" key to the shared views handler, as the file load,
                    // ODRselect and apply paths also do.
                    views.Update("ADXL Device", true);
                    // Turns every marker black and disables Apply, so the defaults count as
                    // applied with nothing pending.
                    Colorchange_black();
                    // Clear the pending-change list last. RefreshViewControl and
                    // UpdateDeviceRegisters above have already used it.
                    regControlList.Clear();
                    lbl_cfg.Text = string.Empty;
                    // Reg_ADXL is set to true after each path here that changes device registers:
                    // default load, file load, apply and ODRselect.
                    uarttransferclass.Reg_ADXL = true;
                    driverclass.calibrationStatus("Default Dcfg Loaded Successfully", string.Empty, driverclass.MESSAGE_PAUSE);
                    Cursor.Current = Cursors.Default;

                }
                else
                {
                    MetroFramework.MetroMessageBox.Show(this, "Stop playing to set default configuration", "Stop Playing", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in btn_Defaultdcfg_Click ****" + ex.Message);
            }
        }

        /// <summary>
        /// Moves register values from rc into the high-level controls and into the cached fields
        /// that UpdateDeviceRegisters compares against. A bit field value with no matching branch
        /// leaves its control unchanged.
        /// </summary>
        public void RefreshViewControl()
        {
            try
            {
                generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADXL;
                Cursor.Current = Cursors.WaitCursor;
                int value = 0;

                // Each field below reads the cached value again by name. All reads see the same
                // cached register, because nothing in between writes to rc.
                value = rc.m_regBindingList.GetValueInt32("FILTER_CTL");
                // The range is FILTER_CTL bits 6..7. Codes 0 to 2 map to 2g, 4g and 8g.
                int range_val = bvc.getBitValues(value, 6, 7);

                // Separate ifs, and at most one matches. For example, FILTER_CTL 0x43 (0100 0011b)
                // has range bits 01b, so index 1 (4g). When the index actually changes,
                // Cb_Range_SelectedIndexChanged flags FILTER_CTL and turns the combo red. Callers
                // such as the default load, refresh and file load clear those marks afterwards.
                if (range_val == 0)
                {
                    cb_Range.SelectedIndex = 0;
                    this.range = 0;
                }
                if (range_val == 1)
                {
                    cb_Range.SelectedIndex = 1;
                    this.range = 1;
                }
                if (range_val == 2)
                {
                    cb_Range.SelectedIndex = 2;
                    this.range = 2;
                }
                value = rc.m_regBindingList.GetValueInt32("FILTER_CTL");
                // The ODR code is FILTER_CTL bits 0..2. Codes 0 to 5 follow the cb_ODR list (12.5
                // to 400 Hz), and SAMP_FREQUENCY_ADXL is kept to the same rate.
                int odr_val = bvc.getBitValues(value, 0, 2);

                // For 0x43, bits 0..2 are 011b, so code 3: index 3 and SAMP_FREQUENCY_ADXL 100.
                // Codes 6 and 7 match no branch and leave the combo, oDRval and the rate as they
                // were. A changed index also raises Cb_ODR_SelectedIndexChanged, which may refresh
                // again while the pedometer is open and the index is 4 or 5.
                if (odr_val == 0)
                {
                    cb_ODR.SelectedIndex = 0;
                    this.oDRval = 0;
                    uarttransferclass.SAMP_FREQUENCY_ADXL = 12.5;                  
                }
                if (odr_val == 1)
                {
                    cb_ODR.SelectedIndex = 1;
                    this.oDRval = 1;
                    uarttransferclass.SAMP_FREQUENCY_ADXL = 25;                   
                }
                if (odr_val == 2)
                {
                    cb_ODR.SelectedIndex = 2;
                    this.oDRval = 2;
                    uarttransferclass.SAMP_FREQUENCY_ADXL = 50;                   
                }
                if (odr_val == 3)
                {
                    cb_ODR.SelectedIndex = 3;
                    this.oDRval = 3;
                    uarttransferclass.SAMP_FREQUENCY_ADXL = 100;                    
                }
                if (odr_val == 4)
                {
                    cb_ODR.SelectedIndex = 4;
                    this.oDRval = 4;
                    uarttransferclass.SAMP_FREQUENCY_ADXL = 200;                    
                }
                if (odr_val == 5)
                {
                    cb_ODR.SelectedIndex = 5;
                    this.oDRval = 5;
                    uarttransferclass.SAMP_FREQUENCY_ADXL = 400;                   
                }

                value = rc.m_regBindingList.GetValueInt32("POWER_CTL");
                // The noise mode is POWER_CTL bits 4..5. Codes 0 to 2 follow the cb_LowNoiseMode
                // list.
                int lowNoise_val = bvc.getBitValues(value, 4, 5);

                // Code 3 matches no branch and leaves cb_LowNoiseMode and lowNoiseMode unchanged.
                if (lowNoise_val == 0)
                {
                    cb_LowNoiseMode.SelectedIndex = 0;
                    this.lowNoiseMode = 0;
                }
                if (lowNoise_val == 1)
                {
                    cb_LowNoiseMode.SelectedIndex = 1;
                    this.lowNoiseMode = 1;
                }
                if (lowNoise_val == 2)
                {
                    cb_LowNoiseMode.SelectedIndex = 2;
                    this.lowNoiseMode = 2;
                }
                
                value = rc.m_regBindingList.GetValueInt32("SELF_TEST");
                // Self test is SELF_TEST bits 0..1.
                int selftest_val = bvc.getBitValues(value, 0, 1);

                // Only codes 0 and 1 are handled, so codes 2 and 3 leave the box and the cached
                // flag as they were. Checking or unchecking the box here raises its CheckedChanged
                // handler, which flags SELF_TEST.
                if (selftest_val == 0)
                {
                    Cb_SelfTest.Checked = false;
                    this.selfTest = false;
                }
                else if (selftest_val == 1)
                {
                    Cb_SelfTest.Checked = true;
                    this.selfTest = true;
                }
                value = rc.m_regBindingList.GetValueInt32("FIFO_CONTROL");
                // Temperature in the FIFO is FIFO_CONTROL bits 2..3.
                int temperature_val = bvc.getBitValues(value, 2, 3);
                // As with self test, only codes 0 and 1 change the box. A change raises
                // Cb_Temp_CheckedChanged, which flags FIFO_CONTROL.
                if (temperature_val == 0)
                {
                    Cb_Temp.Checked = false;
                    this.temperature = false;
                }
                else if (temperature_val == 1)
                {
                    Cb_Temp.Checked = true;
                    this.temperature = true;
                }
                value = rc.m_regBindingList.GetValueInt32("FILTER_CTL");
                // The external trigger is FILTER_CTL bits 3..4.
                int extTrigger_val = bvc.getBitValues(value, 3, 4);
                // For 0x43, bits 3..4 are 00b, so the trigger is off. Code 2 or 3 leaves the box
                // unchanged.
                if (extTrigger_val == 0)
                {
                    Cb_ExtTrigger.Checked = false;
                    this.eXTTrigger = false;
                }
                else if (extTrigger_val == 1)
                {
                    Cb_ExtTrigger.Checked = true;
                    this.eXTTrigger = true;
                }

                value = rc.m_regBindingList.GetValueInt32("POWER_CTL");

              
                    // Sample count handling. Only done when FIFO_SAMPLES was flagged, and skipped
                    // during a file load so the loaded count is kept.
                    if (regControlList.Contains("FIFO_SAMPLES"))
                    {
                        if (load)
                        {
                            num_samples.Value = this.samples;
                            // This return also skips resetting the cursor below.
                            return;
                        }
                        else
                        {
                            
                            // Only when the control still matches the cached count: the register's
                            // per-axis count is written back as count*3-1. For example, 32 becomes
                            // 95. If they differ, the user's pending value is replaced by the
                            // cached one.
                            if (num_samples.Value == this.samples)
                            {
                                value = rc.m_regBindingList.GetValueInt32("FIFO_SAMPLES");
                                sampleValue = ((value * 3) - 1);
                                rc.I2CSetRegisterValue("FIFO_SAMPLES", sampleValue);
                                // Assigning a different Value raises Num_samples_ValueChanged,
                                // which flags FIFO_SAMPLES again and turns the control red. A
                                // register value above the control's maximum of 1000 throws here,
                                // and the catch ends the refresh before the cursor is reset.
                                num_samples.Value = value;
                                this.samples = (int)num_samples.Value;
                            }
                            else
                            {
                                // The control is set back to the cached count, so an unapplied
                                // sample edit is lost whenever a refresh sees it.
                                num_samples.Value = this.samples;
                            }
                        }
                    }
                
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in RefreshViewControl ****" + ex.Message);
            }
        }

        /// <summary>
        /// Reads the ODR bits straight from the device, not from the cache, and sets both the combo
        /// and pedoIndex from them.
        /// </summary>
        public void Update_pedo_index()
        {
            try
            {
                generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADXL;

                byte[] txbuffer = new byte[1];
                byte[] rxbuffer = new byte[2];
                // Register address read for the ODR bits. Only the first of the two returned bytes
                // is used.
                txbuffer[0] = 0x2C;

                bool IsReadDone = uarttransferclass.ReadRegister(txbuffer, 2, out rxbuffer);

                // Bits 0..2 of the first received byte. For example, a byte of 0x43 gives code 3,
                // so index 3 (100 Hz). Unlike RefreshViewControl, this leaves SAMP_FREQUENCY_ADXL
                // as it is.
                int odr_val = bvc.getBitValues(rxbuffer[0], 0, 2);
                // A changed SelectedIndex raises Cb_ODR_SelectedIndexChanged, which flags
                // FILTER_CTL, enables Apply and turns the combo red. A code of 6 or 7 leaves the
                // combo, oDRval and pedoIndex unchanged.
                if (odr_val == 0)
                {
                    cb_ODR.SelectedIndex = 0;
                    this.oDRval = 0;
                    this.pedoIndex = 0;
                }
                if (odr_val == 1)
                {
                    cb_ODR.SelectedIndex = 1;
                    this.oDRval = 1;
                    this.pedoIndex = 1;
                }
                if (odr_val == 2)
                {
                    cb_ODR.SelectedIndex = 2;
                    this.oDRval = 2;
                    this.pedoIndex = 2;
                }
                if (odr_val == 3)
                {
                    cb_ODR.SelectedIndex = 3;
                    this.oDRval = 3;
                    this.pedoIndex = 3;
                }
                if (odr_val == 4)
                {
                    cb_ODR.SelectedIndex = 4;
                    this.oDRval = 4;
                    this.pedoIndex = 4;
                }
                if (odr_val == 5)
                {
                    cb_ODR.SelectedIndex = 5;
                    this.oDRval = 5;
                    this.pedoIndex = 5;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at Updtae_pedo_index() = ****" + ex);
            }
        }

        /// <summary>
        /// Writes only the settings whose control differs from the cached value. Each *_Select
        /// method then updates its cached field, so a second call with nothing changed writes
        /// nothing.
        /// </summary>
        public void UpdateDeviceRegisters()
        {
            try
            {
                generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADXL;
                Cursor.Current = Cursors.WaitCursor;
                // The checks run in a fixed order: range, ODR, noise mode, trigger, self test,
                // temperature, then samples. RangeSelect and ODRselect each build a whole
                // FILTER_CTL value from rc's cached register and write it. The ODR write therefore
                // carries whatever range bits the cache holds when it runs.
                if (this.range != cb_Range.SelectedIndex)
                {
                    RangeSelect();
                }

                if (this.oDRval != cb_ODR.SelectedIndex)
                {
                    ODRselect();

                }

                if (this.lowNoiseMode != cb_LowNoiseMode.SelectedIndex)
                {
                    LowNoiseMode_Select();

                }

                // The trigger, self-test and temperature writes go through named register fields.
                // They do not build a whole-register value the way the combo writes do.
                if (this.eXTTrigger != Cb_ExtTrigger.Checked)
                {
                    EXT_TriggerSelect();
                }

                if (this.selfTest != Cb_SelfTest.Checked)
                {
                    Selftest_Select();
                }

                if (this.temperature != Cb_Temp.Checked)
                {
                    Temperature_Select();
                }

                // The NumericUpDown value is decimal and is compared with the int cache.
                if (this.samples != num_samples.Value)
                {

                    Sample_select();
                }


                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in CloseView ****" + ex.Message);
            }
        }

        private void toolStrip_CloudLoad_Click(object sender, EventArgs e)
        {
            // With the cloud flag only, GetLoadDCFGType returns REMOTE, and the cloud list dialog
            // supplies the path.
            bool isCloudDCFG = true;
            load_dcfg(false, isCloudDCFG);
        }

        public void Btn_loadcfg_Click(object sender, EventArgs e)
        {      
            // With the local flag only, GetLoadDCFGType returns LOCAL, so a file dialog on the cfg
            // folder opens.
            bool isLocalDCFG = true;
            load_dcfg(isLocalDCFG, false);
        }

        /// <summary>
        /// Loading is refused while any stream that uses the sensor is playing. For the optical
        /// board that covers all listed streams; for IMU only ADXL playback.
        /// </summary>
        public void load_dcfg(bool isLocalDCFG, bool isCloudDCFG)
        {
            try
            {
                // The playback flags checked depend on the board type. A board type other than
                // OPTICAL or IMU skips both checks.
                if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.OPTICAL)
                {
                    if (driverclass.is_adpd_playclicked || driverclass.is_ppg_playclicked || driverclass.is_ecg_playclicked || driverclass.is_ppg_ecg_playclicked || driverclass.is_adxl_playclicked)
                    {
                        MetroFramework.MetroMessageBox.Show(this, "Stop Playback and then try Loading Configuration");
                        return;
                    }
                }
                else if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.IMU)
                {
                    if (driverclass.is_adxl_playclicked)
                    {
                        MetroFramework.MetroMessageBox.Show(this, "Stop Playback and then try Loading Configuration");
                        return;
                    }
                }
                // Apply is enabled before the file is chosen, and loadDcfgFile disables it once it
                // finishes. A cancelled dialog or a rejected file leaves it enabled.
                toolStripApply.Enabled = true;
                Cursor.Current = Cursors.WaitCursor;
                generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADXL;
                if (sensorName)
                {
                    return;
                }

                // An empty path (dialog cancelled or nothing chosen) reaches loadDcfgFile, which
                // then does nothing and returns true.
                String SelectedCFGFilePath = PromptUserToSelectDCFGFile(GetLoadDCFGType(isLocalDCFG, isCloudDCFG));
                loadDcfgFile(SelectedCFGFilePath);
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in btn_loadcfg_Click ****" + ex.Message);
            }
        }
        
        /// <summary>
        /// Applies a .dcfg file to rc and to the device, then resets the change markers. It returns
        /// false only for a file that fails the header or validity check. An empty path returns
        /// true with nothing done. Other extensions skip the register load but still run the
        /// refresh steps below.
        /// </summary>
        public bool loadDcfgFile (String SelectedCFGFilePath)
        {            
            if (SelectedCFGFilePath != String.Empty)
            {
                path = SelectedCFGFilePath;
                // variable keeps just the file name, for example "board.dcfg" from a full path. It
                // is shown in lbl_cfg now and copied to adxlCfgFile at the end.
                variable = Path.GetFileName(path);
                extension = Path.GetExtension(path);
                lbl_cfg.Text = variable;
                lbl_cfg.ForeColor = System.Drawing.Color.DarkBlue;
                sensorName = false;
                // Set before RefreshViewControl so the sample count from the form survives the
                // load. Cleared once the success status is shown.
                load = true;

                // The comparison is made in lower case, so ".DCFG" is accepted as well.
                if (extension.ToLower() == ".dcfg")
                {
                    // The using block closes the reader before IsValidFile and LoadDevCfg open the
                    // same file again.
                    using (StreamReader sf = new StreamReader(path))
                    {
                        string Line;
                        // The first line must contain "#ADXL". An empty file skips this check and
                        // goes on to IsValidFile.
                        if ((Line = sf.ReadLine()) != null)
                        {
                            // Contains, not StartsWith, so "#ADXL" may appear anywhere in the
                            // first line.
                            if (Line.Contains("#ADXL"))
                            {
                                Console.WriteLine("##########################");
                            }
                            else
                            {
                                lbl_cfg.Text = "--";
                                uarttransferclass.adxlCfgFile = "No file selected";
                                MetroFramework.MetroMessageBox.Show(this, "Invalid Configuration File", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                sensorName = false;
                                // This return leaves load set to true. The next RefreshViewControl
                                // then keeps the form's sample count, until a refresh or apply
                                // clears load.
                                return false;


                            }
                        }
                    }
                    if (!cfgsupport.IsValidFile(path))
                    {
                        MetroFramework.MetroMessageBox.Show(this, "Invalid Configuration File", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        return false;
                    }
                    // ApplyDevCfg copies the loaded values into rc, and the view is then rebuilt.
                    // With FIFO_SAMPLES flagged and load set, RefreshViewControl sets the other
                    // controls from the file, then takes its early return with the form's sample
                    // count kept.
                    if (cfgsupport.LoadDevCfg(path) == true)
                    {
                        cfgsupport.ApplyDevCfg(rc);
                        rc.UpdateRegisterView("All", true);
                        regControlList.Add("FIFO_SAMPLES");
                        RefreshViewControl();
                    }
                    else
                    {
                        ExceptionPrint.PrintError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "Unable to Load Device Configuration File", true);
                    }
                }

                // Push any high-level setting that now differs from the cache out to the device.
                UpdateDeviceRegisters();
                if (uarttransferclass.is_pedo_opened)
                {
                    MetroFramework.MetroMessageBox.Show(this, "Pedometer should be reset to expect the proper performance", "Pedometer Reset", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    isPedoCheck = true;
                }

                // All three pending lists are cleared, so grid edits queued before the load are
                // dropped without being written.
                regNamesList.Clear();
                regValue.Clear();
                regControlList.Clear();
                extension = String.Empty;

                toolStripApply.Enabled = false;

                cb_LowNoiseMode.ForeColor = System.Drawing.Color.Black;
                cb_ODR.ForeColor = System.Drawing.Color.Black;
                cb_Range.ForeColor = System.Drawing.Color.Black;
                cb_SleepMode.ForeColor = System.Drawing.Color.Black;
                Cb_ExtTrigger.ForeColor = System.Drawing.Color.Black;
                Cb_SelfTest.ForeColor = System.Drawing.Color.Black;
                Cb_Temp.ForeColor = System.Drawing.Color.Black;
                num_samples.ForeColor = System.Drawing.Color.Black;

                // Stored on the shared transport next to the label text.
                uarttransferclass.adxlCfgFile = variable;
                views.Update("ADXL Device", true);
                uarttransferclass.Reg_ADXL = true;
                Cursor.Current = Cursors.Default;
                // Every path that reaches this point with a non-empty path has set load above, so
                // the status is shown and load is cleared here.
                if (load)
                {

                    driverclass.calibrationStatus("Dcfg Loaded Successfully", string.Empty, driverclass.MESSAGE_PAUSE);
                    load = false;
                }

            }
            return true;
        }

        /// <summary>
        /// Downloads the named cloud configuration to filePath. It returns what the download call
        /// reports.
        /// </summary>
        public bool getCloudDcfgFile(string filePath, string fileName)
        {
            CloudConfigList cloudConfigObj = new CloudConfigList();
            bool status = cloudConfigObj.getDownloadedCloudConfigFile(filePath, fileName);            
            return status;
        }
        
        /// <summary>
        /// Returns the file names of the cloud configuration list. The array is sized to the full
        /// list, so slots for null entries are left null at the end.
        /// </summary>
        public string[] getCloudDcfgList ()
        {
            CloudConfigList cloudConfigObj = new CloudConfigList();
            List<AWSCloud.DCFGFile> configFileList = cloudConfigObj. getADPDConfigList();
            // The array is sized to the full list before null entries are skipped.
            string[] items = new string[configFileList.Count];
            int i = 0;
            // i moves only for non-null entries, so the names are packed at the front. For
            // example, a list of [a, null, b] gives ["a", "b", null].
            foreach (AWSCloud.DCFGFile configFile in configFileList)
            {
                if (configFile != null)
                {
                    items[i] = configFile.FileName;
                    i++;
                }
            }
            return items;
        }

        /// <summary>
        /// Returns the chosen path, or an empty string for NONE or a cancelled local dialog. The
        /// remote case returns whatever the cloud dialog left in CloudConfigList's static
        /// SelecetedConfigFilePath.
        /// </summary>
        private string PromptUserToSelectDCFGFile(LOADCFG_TYPE loadCfgType)
        {
            string selectedCFGFilePath = String.Empty;
            if (loadCfgType == LOADCFG_TYPE.LOCAL)
            {
                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                // The pattern "*.dcfg*" also matches extensions that begin with dcfg, such as
                // ".dcfgx". loadDcfgFile skips the register load for those because the extension
                // does not equal ".dcfg".
                openFileDialog1.Filter = "Device Cfg files (*.dcfg)|*.dcfg*";
                openFileDialog1.FilterIndex = 1;
                openFileDialog1.RestoreDirectory = true;
                openFileDialog1.DefaultExt = "dcfg";
                // Plain concatenation, so the cfg folder sits directly under ApplicationDirectory.
                openFileDialog1.InitialDirectory = ApplicationDirectory + "cfg";
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    return openFileDialog1.FileName;
                }
            }
            else if (loadCfgType == LOADCFG_TYPE.REMOTE)
            {
                // Cleared before the dialog opens so that closing it without a choice gives an
                // empty path.
                CloudConfigList.SelecetedConfigFilePath = string.Empty;
                CloudConfigList cloudConfigListForm = new CloudConfigList();
                cloudConfigListForm.ShowDialog();
                return CloudConfigList.SelecetedConfigFilePath;
            }
            return selectedCFGFilePath;
        }

        /// <summary>
        /// Local wins when both flags are set. Neither flag gives NONE.
        /// </summary>
        private LOADCFG_TYPE GetLoadDCFGType(bool isLocalCfgChecked, bool isRemoteCfgChecked)
        {
            try
            {
                if (isLocalCfgChecked)
                {
                    return LOADCFG_TYPE.LOCAL;
                }
                if (isRemoteCfgChecked)
                {
                    return LOADCFG_TYPE.REMOTE;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetLoadDCFGType API = "+ex);
            }
            return LOADCFG_TYPE.NONE;
        }

        /// <summary>
        /// Sets up the grid menu, reads the register map and fills the controls when the form first
        /// loads.
        /// </summary>
        public void CreateView_adxl()
        {
            try
            {
                // Self test is hidden when the application setting VSM_TYPE is OPTICAL.
                if(ConfigurationManager.AppSettings["VSM_TYPE"] == "OPTICAL")
                {
                    Cb_SelfTest.Visible = false;
                }
                generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADXL;
                // Reset the register store before the list is cleared and rebuilt from the
                // register file.
                rc.cln();
                Cursor.Current = Cursors.WaitCursor;
                // The menu is rebuilt each time this method runs, and each new item gets its own
                // handler.
                ContextMenuStrip menuStrip = new ContextMenuStrip();
                this.menuRefreshAdxl = new System.Windows.Forms.ToolStripMenuItem("Refresh Selected");
                this.mnuRefreshAllAdxl = new System.Windows.Forms.ToolStripMenuItem("Refresh All");
                this.mnuRefreshAllAdxl.ShortcutKeys = Keys.F5;
                this.mnuRefreshAllAdxl.ShowShortcutKeys = true;
                this.mnuShowHex = new System.Windows.Forms.ToolStripMenuItem("Show Hex");
                this.mnuShowHex.Click += new System.EventHandler(this.MenuShowHex_Click);
                this.menuRefreshAdxl.Click += new EventHandler(this.MenuRefresh_adxl_Click);
                this.mnuRefreshAllAdxl.Click += new EventHandler(this.MnuRefreshAll_adxl_Click);
                menuStrip.Items.AddRange(new ToolStripItem[] { this.menuRefreshAdxl, this.mnuRefreshAllAdxl,this.mnuShowHex });

                // This becomes the grid's right-click menu. DgRegisters_adxl_MouseDown sets the
                // Show Hex check from the selected row on the press.
                dgRegisters_adxl.ContextMenuStrip = menuStrip;

                dgRegisters_adxl.CellToolTipTextNeeded += new DataGridViewCellToolTipTextNeededEventHandler(this.DgRegisters_adxl_CellToolTipTextNeeded);

                foreach (DataGridViewColumn col in dgRegisters_adxl.Columns)
                {
                    col.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                // The binding list is emptied before binding, so the grid shows nothing until
                // InitXMLRegData and UpdateRegisterView fill rc.
                rc.m_regBindingList.Clear();
                dgRegisters_adxl.DataSource = rc.m_regBindingList;


                // Unlike the default-load path, a failure here only warns. The bridge stays
                // connected and the rest of the setup still runs.
                if (!InitXMLRegData())
                {
                    MetroFramework.MetroMessageBox.Show(this, "Register Load Failed", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // Setting the index raises SelectedIndexChanged, which flags FILTER_CTL and marks
                // the combo red. RefreshViewControl then sets it from the device, and the flags
                // and colours are reset below.
                cb_ODR.SelectedIndex = 2;
                // The designer creates the grid disabled, and this is the only place it is
                // enabled.
                dgRegisters_adxl.Enabled = true;
                if (uarttransferclass.is_BLE_connected)
                {
                    rc.nSize = 14;
                }
                else
                {
                    if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.OPTICAL)
                    {
                        rc.nSize = 50;
                    }
                    else
                    {
                        rc.nSize = 23;
                    }
                }
                rc.UpdateRegisterView("All", true);
                regControlList.Add("FIFO_SAMPLES");
                // load is false when the form is first created, so RefreshViewControl takes its
                // full path and reconciles the sample count from FIFO_SAMPLES.
                RefreshViewControl();
                try
                {
                    // Column 0 (the name) is locked and only the value column can be edited. This
                    // is wrapped on its own in case the columns are not bound yet.
                    dgRegisters_adxl.Columns[0].ReadOnly = true;
                    dgRegisters_adxl.Columns[1].ReadOnly = false;
                }
                catch (Exception e)
                {
                    ExceptionPrint.PrintException(this.GetType().Name, MethodBase.GetCurrentMethod().Name, e.Message, false);
                }
                toolStripApply.Enabled = false;
                cb_LowNoiseMode.ForeColor = System.Drawing.Color.Black;
                cb_ODR.ForeColor = System.Drawing.Color.Black;
                cb_Range.ForeColor = System.Drawing.Color.Black;
                cb_SleepMode.ForeColor = System.Drawing.Color.Black;
                Cb_ExtTrigger.ForeColor = System.Drawing.Color.Black;
                Cb_SelfTest.ForeColor = System.Drawing.Color.Black;
                Cb_Temp.ForeColor = System.Drawing.Color.Black;
                num_samples.ForeColor = System.Drawing.Color.Black;

                
                // The FIFO_SAMPLES flag and any flags added by change handlers during the refresh
                // are dropped, so nothing counts as pending after start-up.
                regControlList.Clear();
                regNamesList.Clear();

                toolStripApply.Enabled = false;

                // pedoIndex starts at the ODR index read from the device. If RefreshViewControl
                // found no matching code, it keeps index 2, set above.
                pedoIndex = (int)cb_ODR.SelectedIndex;
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in CreateView_adxl ****" + ex.Message);
            }
        }

        /// <summary>
        /// Queues a validated grid edit as a name/value pair for Apply. Nothing is written to the
        /// device here.
        /// </summary>
        private void DgRegisters_adxl_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // editValue is null after a rejected edit, and after a long zero entry that
                // validation rewrote to "0x0000". Neither case queues a write.
                if (editValue == null)
                {
                    return;
                }
                // Only cells under the column headed "Value" are queued, whatever the column
                // index.
                string header = dgRegisters_adxl.Columns[e.ColumnIndex].HeaderText;
                if (header.Equals("Value"))
                {
                    string s = editValue;
                    int result;

                    // The "0x" prefix means hex; anything else is parsed as a decimal integer. A
                    // value that does not parse is dropped without a message.
                    if (s.StartsWith("0x"))
                    {
                        // The text after "0x" is read as hex. For example, "0x1F" gives 31.
                        if (!int.TryParse(s.Substring(2), NumberStyles.HexNumber, null, out result))
                        {
                            return;
                        }
                    }
                    else
                    {
                        if (!int.TryParse(s, NumberStyles.Integer, null, out result))
                        {
                            return;
                        }
                    }

                    // The register name comes from the last CellClick, not from e.RowIndex, so the
                    // queued pair belongs to the row that was last clicked.
                    if (rc != null && currentRegName != null)
                    {
                        // Repeats are kept. Editing the same register twice queues two writes,
                        // applied in order, and the later value stays on the device.
                        regNamesList.Add(currentRegName);
                        regValue.Add(result);
                    }
                    else
                    {
                        ExceptionPrint.PrintError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, String.Format("Err (1): {0} {1}", rc, currentRegName), false);
                    }
                    
                    // Apply is enabled even when the name was missing and nothing was queued.
                    toolStripApply.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in dgRegisters_adxl_CellEndEdit ****" + ex.Message);
            }
        }
        private void DgRegisters_adxl_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            try
            {
                System.String newline = Environment.NewLine;
                // Tooltip on the value column shows the parsed fields; on the name column it shows
                // the register description. The register name is the Name text up to the first
                // space.
                if (e.RowIndex >= 0 && e.ColumnIndex > 0)
                {
                    // Cells["Name"] looks the column up by name. For example, a Name of "REG (0C)"
                    // gives "REG". A null cell value throws, and the catch leaves the tooltip
                    // empty.
                    var row = dgRegisters_adxl.Rows[e.RowIndex];
                    string reg = row.Cells["Name"].Value.ToString().Split(' ')[0];
                    e.ToolTipText = string.Format("{0}", rc.GetParsedRegister(reg));
                }
                else if (e.RowIndex >= 0 && e.ColumnIndex == 0)
                {
                    var row = dgRegisters_adxl.Rows[e.RowIndex];
                    string reg = row.Cells["Name"].Value.ToString().Split(' ')[0];
                    e.ToolTipText = string.Format("{0}", rc.GetRegisterDescription(reg));
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in dgRegisters_adxl_CellToolTipTextNeeded ****" + ex.Message);
            }
        }

        /// <summary>
        /// Checks the ASIC revision before reading the register definitions from file. Only
        /// REVISION_1 is accepted. An exception inside is logged and still returns true.
        /// </summary>
        private bool InitXMLRegData()
        {
            try
            {
                generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADXL;
                // Cleared so that the check below starts fresh.
                driverclass.m_checkRevision = 0;
                DriverClass.ASICREVISION retval = driverclass.checkASICRevision();
                // Only ASICREVISION.R0 goes on. Any other result shows the target warning and
                // returns false before the register definitions are read.
                switch (retval)
                {
                    case DriverClass.ASICREVISION.R0:
                        break;

                    default:
                        MetroFramework.MetroMessageBox.Show(this, "Target not found\nCheck connections or Reset target");
                        return false;
                }
                // rc.Initialize loads the ADXL register definitions into rc. A false result is
                // reported as an error and returned as false.
                if (rc.Initialize(InitializeRegisters.ADXL) == false)
                {
                    ExceptionPrint.PrintError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, String.Format("Unable to Initialize the Registers Class file, {0}, exiting program.", "ADXL"), true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in initXMLRegData ****" + ex.Message);
            }

            return true;


        }

        private void MenuShowHex_Click(object sender, System.EventArgs e)
        {
            try
            {
                generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADXL;
              
                    // MultiSelect is off, so this covers at most one row. The menu item's current
                    // check state decides the direction, and DgRegisters_adxl_MouseDown sets that
                    // state from the row format.
                    foreach (DataGridViewRow row in dgRegisters_adxl.SelectedRows)
                    {
                        if (mnuShowHex.Checked == true)
                        {
                            rc.setRegFormatDec(row.Index);
                        }
                        else
                        {
                            rc.setRegFormatHex(row.Index);
                        }
                        // Rereads that row, so the grid shows it in the format just chosen.
                        rc.DoBindingListRegisterRefresh(row.Index);
                    }
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in menuShowHex_Click ****" + ex.Message);
            }
        }

        /// <summary>
        /// Rereads only the selected row, at most one because MultiSelect is off. Unlike Refresh
        /// All, it leaves the row's colour as it is.
        /// </summary>
        private void MenuRefresh_adxl_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                foreach (DataGridViewRow row in dgRegisters_adxl.SelectedRows)
                {
                    rc.DoBindingListRegisterRefresh(row.Index);
                }
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Used by the F5 menu item and by the default load, which passes null for both arguments.
        /// </summary>
        private void MnuRefreshAll_adxl_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Reread every register, then clear the red "edited" colouring.
                rc.DoBindingListRefresh();
                for (int i = 0; i < dgRegisters_adxl.RowCount; i++)
                {
                    dgRegisters_adxl.Rows[i].DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                }
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private void ADXL_Highlevel_Load(System.Object sender, System.EventArgs e)
        {
            try
            {
                // Form.Load is raised before the form is shown for the first time. Closing only
                // hides this form, so later shows do not build the grid again.
                this.CreateView_adxl();
                // Device ID values for which the configuration label is reset. What they stand for
                // is set elsewhere.
                if (uarttransferclass.m_DEVICE_ID_COMMAND == 103)
                {
                    lbl_cfg.Text = "No file selected";
                }
                if (uarttransferclass.m_DEVICE_ID_COMMAND == 105)
                {
                    lbl_cfg.Text = "No file selected";
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in ADXL_Highlevel_Load ****" + ex.Message);
            }
        }

        /// <summary>
        /// Drops unapplied changes by rereading the touched registers, then hides the form. Because
        /// finalDestroy stays false, the close is cancelled and the singleton is kept.
        /// </summary>
        private void ADXL_Highlevel_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Both open flags, on the ADXL view and on the transport, are set to false
                // whenever a close is requested.
                aDXLviewclass.isHighlevelopen = false;
                toolStripApply.Enabled = false;

                // The refresh rereads the touched registers and clears the pending lists, so the
                // hidden form keeps no queued writes for its next show.
                this.Btn_Refresh_Click(null, null);
                uarttransferclass.is_adxl_highlevel_opened = false;
                if (!finalDestroy)
                {
                    e.Cancel = true;
                }
                Hide();
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in ADXL_Highlevel_FormClosing ****" + ex.Message);
            }
        }

        /// <summary>
        /// Drops pending edits by reading the touched registers back from the device and reloading
        /// the controls from them.
        /// </summary>
        private void Btn_Refresh_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADXL;

                // Cleared first so that RefreshViewControl takes the sample count from the
                // register, not from the form.
                load = false;
                for (int i = 0; i < regControlList.Count; i++)
                {
                    // Each flagged register is read back from the device. Repeats in
                    // regControlList cause repeated reads of the same register.
                    rc.I2CGetRegisterValue(regControlList[i], true);
                }
                for (int i = 0; i < regNamesList.Count; i++)
                {
                    rc.I2CGetRegisterValue(regNamesList[i], true);
                    // Grid-edited registers also get their field view rebuilt, so the decoded
                    // fields match the value read back.
                    rc.UpdateFieldView(regNamesList[i]);
                }
                // Controls are reloaded only if something was touched, so an idle refresh sends no
                // register reads.
                if (regNamesList.Count != 0 || regControlList.Count != 0)
                {
                    RefreshViewControl();
                }

                for (int i = 0; i < dgRegisters_adxl.RowCount; i++)
                {
                    dgRegisters_adxl.Rows[i].DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                }
                toolStripApply.Enabled = false;

              
                cb_LowNoiseMode.ForeColor = System.Drawing.Color.Black;
                cb_ODR.ForeColor = System.Drawing.Color.Black;
                cb_Range.ForeColor = System.Drawing.Color.Black;
                cb_SleepMode.ForeColor = System.Drawing.Color.Black;
                Cb_ExtTrigger.ForeColor = System.Drawing.Color.Black;
                Cb_SelfTest.ForeColor = System.Drawing.Color.Black;
                Cb_Temp.ForeColor = System.Drawing.Color.Black;
                num_samples.ForeColor = System.Drawing.Color.Black;
                // pedoIndex follows the ODR index as reloaded from the device.
                pedoIndex = (int)cb_ODR.SelectedIndex;
                regControlList.Clear();
                regNamesList.Clear();
                // regValue is cleared with regNamesList, so the two lists stay the same length and
                // paired by index.
                regValue.Clear();
                Cursor.Current = Cursors.Default;

            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in btn_Refresh_Click ****" + ex.Message);
            }
        }

        private void Btn_apply_Click(object sender, EventArgs e)
        {
            // The Apply button handler. Its whole logic is in updateWriteRegister, which
            // udpWriteUpdate also calls.
            updateWriteRegister();
        }

        /// <summary>
        /// Apply step. It first writes high-level changes, then the queued grid edits in order,
        /// reading each one back and updating the matching control.
        /// </summary>
        private void updateWriteRegister()
        {
            try
            {
                generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADXL;
                // Control changes are written first. A grid edit of the same register is written
                // afterwards, so its value is what the device keeps.
                UpdateDeviceRegisters();
                //Clear Samples counted to calculate measured ODR
                if (ConfigurationManager.AppSettings["VSM_TYPE"] == "OPTICAL")
                {
                    // Done only for the OPTICAL setting. Other boards keep their counts from
                    // before the apply.
                    Reset_ODRMeasurement();
                }
                for (int i = 0; i < regNamesList.Count; i++)
                {
                    // The grid holds the raw register value. The FIFO_SAMPLES entry is turned into
                    // a per-axis count here, and UpdateHighLevelView turns it back: (95+1)/3 = 32,
                    // then written as 32*3-1 = 95.
                    if (regNamesList[i].Contains("FIFO_SAMPLES"))
                    {
                        regValue[i] = ((regValue[i] + 1) / 3);
                    }

                    if (uarttransferclass.is_pedo_opened)
                    {
                        if (regNamesList[i].Contains("FILTER_CTL"))
                        {
                            int odr_val = bvc.getBitValues(regValue[i], 0, 2);
                            // While the pedometer is open, an ODR code above 3 (over 100 Hz) is
                            // not written. Pending edits are reread instead, and this entry is
                            // skipped.
                            if (odr_val > 3)
                            {
                                // Btn_Refresh_Click clears regNamesList and regValue, so the loop
                                // condition fails on the next check. The queued edits after this
                                // one are not written either.
                                Btn_Refresh_Click(null, null);
                                continue;
                            }
                        }
                    }

                    rc.I2CSetRegisterValue(regNamesList[i], regValue[i]);
                   
                    // Read back at once so the grid shows what the device accepted, not what was
                    // typed.
                    rc.I2CGetRegisterValue(regNamesList[i], true);

                    // UpdateHighLevelView reads the grid cell after the read-back and resets the
                    // matching cached field, so the next UpdateDeviceRegisters does not write that
                    // setting again. Register names other than the five it handles change nothing
                    // there.
                    UpdateHighLevelView(regNamesList[i]);

                }

                for (int i = 0; i < dgRegisters_adxl.RowCount; i++)
                {
                    dgRegisters_adxl.Rows[i].DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                }
                // A raw FILTER_CTL edit also goes through ODRselect, so SAMP_FREQUENCY_ADXL and
                // the views follow the new rate.
                if (regNamesList.Contains("FILTER_CTL"))
                {
                    isFftSampleChanged = true;
                    // ODRselect rewrites FILTER_CTL from cb_ODR, which UpdateHighLevelView has
                    // just set from the edited value. It also applies the pedometer cap at 100 Hz.
                    ODRselect();
                }
                // Red marks an ODR change made through the combo, or by an applied FILTER_CTL
                // edit, since the last apply or refresh. It is reset to black further down.
                if (cb_ODR.ForeColor == System.Drawing.Color.Red)
                {
                    if (uarttransferclass.is_pedo_opened)
                    {
                        MetroFramework.MetroMessageBox.Show(this, "Pedometer should be reset to expect the proper performance", "Pedometer Reset", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        isPedoCheck = true;
                    }
                }
                // On non-optical boards, rates above 100 Hz (index 4 and 5) get only a warning.
                // The value has already been written.
                if (cb_ODR.SelectedIndex > 3)
                {
                    if(ConfigurationManager.AppSettings["VSM_TYPE"] != "OPTICAL")
                    {
                        MetroFramework.MetroMessageBox.Show(this, "Maximum supported Sampling frequency is 100Hz", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    
                }
                uarttransferclass.Reg_ADXL =true;
              
                pedoIndex = (int)cb_ODR.SelectedIndex;
                // Cleared so that the next RefreshViewControl reads the sample count from
                // FIFO_SAMPLES again.
                load = false;
                regNamesList.Clear();
                regValue.Clear();
                regControlList.Clear();
                extension = String.Empty;
                views.Update("ADXL Device", true);
                toolStripApply.Enabled = false;
             
                cb_LowNoiseMode.ForeColor = System.Drawing.Color.Black;
                cb_ODR.ForeColor = System.Drawing.Color.Black;
                cb_Range.ForeColor = System.Drawing.Color.Black;
                cb_SleepMode.ForeColor = System.Drawing.Color.Black;
                Cb_ExtTrigger.ForeColor = System.Drawing.Color.Black;
                Cb_SelfTest.ForeColor = System.Drawing.Color.Black;
                Cb_Temp.ForeColor = System.Drawing.Color.Black;
                lbl_cfg.ForeColor = System.Drawing.Color.Black;
                num_samples.ForeColor = System.Drawing.Color.Black;
             }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in btn_apply_Click ****" + ex.Message);
            }
        }

        /// <summary>
        /// Writes a value to the register whose display name carries the given address. It returns
        /// false when no name matches. The match is a text search for "(XX)" in hex, so only the
        /// first matching register is written.
        /// </summary>
        public bool udpWriteUpdate(int udpRegAddress, int udpRegValue)
        {
            bool bRetVal = false;
            string s = "";

            try
            {
                // For example, address 12 gives "C", padded to "0C", searched as "(0C)".
                string hexAddress = udpRegAddress.ToString("X");
                // Addresses above 0xFF keep three or more digits. For example, 256 is searched as
                // "(100)".
                hexAddress = getTwoByteAddress(hexAddress);
                hexAddress = "(" + hexAddress + ")";
                // The search runs over m_regBindingListAll, not the grid's m_regBindingList.
                for (int regIndex = 0; regIndex < rc.m_regBindingListAll.Count; regIndex++)
                {
                    s = rc.m_regBindingListAll[regIndex].Name;

                    if (s.Contains(hexAddress))
                    {
                        // Cut the name just before the last '(' and drop the space in front of it,
                        // so "NAME (0C)" becomes "NAME". A name with '(' as its first character
                        // would give -1 here and throw.
                        int indxof = s.LastIndexOf('(');

                        s = s.Remove(indxof - 1);

                        // The trimmed name is queued as if it were a grid edit.
                        // updateWriteRegister then also writes any other pending grid edits and
                        // control changes, and clears them all.
                        regNamesList.Add(s);

                        regValue.Add(udpRegValue);
                        updateWriteRegister();
                        bRetVal = true;
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return bRetVal;
        }
        /// <summary>
        /// Pads a one-digit hex string to two digits. Longer strings are returned unchanged.
        /// </summary>
        private string getTwoByteAddress(string address)
        {
            string formattedAddress = "";
            int AddStrLength = address.Length;
            // Only one-digit strings are padded. For example, "C" becomes "0C", while "2C" and
            // "100" are returned as they are.
            switch (AddStrLength)
            {
                case 1:
                    formattedAddress = "0" + address;
                    break;
                default:
                    formattedAddress = address;
                    break;
            }
            return formattedAddress;
        }

        /// <summary>
        /// Reloads one high-level control group from the grid value of the given register and
        /// updates its cached field, so UpdateDeviceRegisters sees no difference. Grid values are
        /// read as hex when they contain "0x" and as decimal otherwise.
        /// </summary>
        private void UpdateHighLevelView(string regName)
        {
            try
            {
                generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADXL;
                int value = 0;
                switch (regName)
                {
                    case "FILTER_CTL":
                        // FILTER_CTL needs three scans of the grid, one each for range, ODR and
                        // trigger. Each scan stops at the first row whose name contains regName.
                        for (int i = 0; i < dgRegisters_adxl.RowCount; i++)
                        {
                            // Matched by Contains on the Name cell, so the first row whose name
                            // includes regName is used.
                            if (dgRegisters_adxl.Rows[i].Cells[0].Value.ToString().Contains(regName))
                            {
                                // Convert.ToInt32 with base 16 accepts a leading "0x", so "0x43"
                                // gives 67. Text without "0x" is read as decimal, and text that
                                // fails either parse throws into the catch below.
                                if (dgRegisters_adxl.Rows[i].Cells[1].Value.ToString().Contains("0x"))
                                {
                                    value = Convert.ToInt32(dgRegisters_adxl.Rows[i].Cells[1].Value.ToString(), 16);
                                }
                                else
                                {
                                    value = Convert.ToInt32(dgRegisters_adxl.Rows[i].Cells[1].Value.ToString());
                                }
                                int range_val = bvc.getBitValues(value, 6, 7);

                                // Code 3 matches no branch. range then takes the combo's current
                                // index, so the cache equals what is shown and no write follows.
                                if (range_val == 0)
                                {
                                    // A changed index raises Cb_Range_SelectedIndexChanged, which
                                    // flags FILTER_CTL and turns the combo red.
                                    // updateWriteRegister clears both after its loop.
                                    cb_Range.SelectedIndex = 0;
                                   
                                }
                                else if (range_val == 1)
                                {
                                    cb_Range.SelectedIndex = 1;
                                }
                                else if (range_val == 2)
                                {
                                    cb_Range.SelectedIndex = 2;
                                }
                                this.range = cb_Range.SelectedIndex;
                                break;

                            }

                        }
                        for (int i = 0; i < dgRegisters_adxl.RowCount; i++)
                        {
                            if (dgRegisters_adxl.Rows[i].Cells[0].Value.ToString().Contains(regName))
                            {
                                if (dgRegisters_adxl.Rows[i].Cells[1].Value.ToString().Contains("0x"))
                                {
                                    value = Convert.ToInt32(dgRegisters_adxl.Rows[i].Cells[1].Value.ToString(), 16);
                                }
                                else
                                {
                                    value = Convert.ToInt32(dgRegisters_adxl.Rows[i].Cells[1].Value.ToString());
                                }
                                // For "0x43", the ODR code is 3, so index 3 (100 Hz). Unlike
                                // ODRselect, this does not change SAMP_FREQUENCY_ADXL. The
                                // FILTER_CTL branch of updateWriteRegister calls ODRselect
                                // afterwards for that.
                                int odr_val = bvc.getBitValues(value, 0, 2);
                                if (odr_val == 0)
                                {
                                    cb_ODR.SelectedIndex = 0;

                                }
                                else if (odr_val == 1)
                                {
                                    cb_ODR.SelectedIndex = 1;
                                }
                                else if (odr_val == 2)
                                {
                                    cb_ODR.SelectedIndex = 2;
                                }
                                else if (odr_val == 3)
                                {
                                    cb_ODR.SelectedIndex = 3;
                                }
                                else if (odr_val == 4)
                                {
                                    cb_ODR.SelectedIndex = 4;
                                }
                                else if (odr_val == 5)
                                {
                                    cb_ODR.SelectedIndex = 5;
                                }
                                this.oDRval = cb_ODR.SelectedIndex;
                                break;

                            }

                        }
                        for (int i = 0; i < dgRegisters_adxl.RowCount; i++)
                        {
                            if (dgRegisters_adxl.Rows[i].Cells[0].Value.ToString().Contains(regName))
                            {
                               
                                
                                if (dgRegisters_adxl.Rows[i].Cells[1].Value.ToString().Contains("0x"))
                                {
                                    value = Convert.ToInt32(dgRegisters_adxl.Rows[i].Cells[1].Value.ToString(), 16);
                                }
                                else
                                {
                                    value = Convert.ToInt32(dgRegisters_adxl.Rows[i].Cells[1].Value.ToString());
                                }
                                // For "0x43", bits 3..4 are 00b, so the box is cleared. Codes 2
                                // and 3 leave it as it is, and the cached flag takes the box's
                                // state either way.
                                int extTrigger_val = bvc.getBitValues(value, 3, 4);
                                if (extTrigger_val == 0)
                                {
                                    Cb_ExtTrigger.Checked = false;
                                }
                                else if (extTrigger_val == 1)
                                {
                                    Cb_ExtTrigger.Checked = true;
                                }
                                this.eXTTrigger = Cb_ExtTrigger.Checked;
                                break;

                            }
                        }
                        break;

                    case "POWER_CTL":
                        for (int i = 0; i < dgRegisters_adxl.RowCount; i++)
                        {
                            if (dgRegisters_adxl.Rows[i].Cells[0].Value.ToString().Contains(regName))
                            {
                                if (dgRegisters_adxl.Rows[i].Cells[1].Value.ToString().Contains("0x"))
                                {
                                    value = Convert.ToInt32(dgRegisters_adxl.Rows[i].Cells[1].Value.ToString(), 16);
                                }
                                else
                                {
                                    value = Convert.ToInt32(dgRegisters_adxl.Rows[i].Cells[1].Value.ToString());
                                }
                                // For "0x22", bits 4..5 are 10b, so index 2. Code 3 keeps the
                                // current index, which the cache then copies.
                                int lowNoise_val = bvc.getBitValues(value, 4, 5);

                                if (lowNoise_val == 0)
                                {
                                    cb_LowNoiseMode.SelectedIndex = 0;

                                }
                                else if (lowNoise_val == 1)
                                {
                                    cb_LowNoiseMode.SelectedIndex = 1;
                                }
                                else if (lowNoise_val == 2)
                                {
                                    cb_LowNoiseMode.SelectedIndex = 2;
                                }
                                this.lowNoiseMode = cb_LowNoiseMode.SelectedIndex;
                                break;

                            }

                        }

                        break;

                    case "SELF_TEST":
                        for (int i = 0; i < dgRegisters_adxl.RowCount; i++)
                        {
                            if (dgRegisters_adxl.Rows[i].Cells[0].Value.ToString().Contains(regName))
                            {
                                if (dgRegisters_adxl.Rows[i].Cells[1].Value.ToString().Contains("0x"))
                                {
                                    value = Convert.ToInt32(dgRegisters_adxl.Rows[i].Cells[1].Value.ToString(), 16);
                                }
                                else
                                {
                                    value = Convert.ToInt32(dgRegisters_adxl.Rows[i].Cells[1].Value.ToString());
                                }
                                // This local variable shares the field's name. The field is set
                                // through this.selfTest below.
                                int selfTest = bvc.getBitValues(value, 0, 1);

                                if (selfTest == 0)
                                {
                                    Cb_SelfTest.Checked = false;
                                }
                                else if (selfTest == 1)
                                {
                                    Cb_SelfTest.Checked = true;
                                }
                                this.selfTest = Cb_SelfTest.Checked;
                                break;

                            }

                        }
                        break;

                    case "FIFO_CONTROL":
                        for (int i = 0; i < dgRegisters_adxl.RowCount; i++)
                        {
                            if (dgRegisters_adxl.Rows[i].Cells[0].Value.ToString().Contains(regName))
                            {
                                if (dgRegisters_adxl.Rows[i].Cells[1].Value.ToString().Contains("0x"))
                                {
                                    value = Convert.ToInt32(dgRegisters_adxl.Rows[i].Cells[1].Value.ToString(), 16);
                                }
                                else
                                {
                                    value = Convert.ToInt32(dgRegisters_adxl.Rows[i].Cells[1].Value.ToString());
                                }
                                // Temperature is bits 2..3 of FIFO_CONTROL, and only codes 0 and 1
                                // change the box.
                                int temParature_val = bvc.getBitValues(value, 2, 3);
                                if (temParature_val == 0)
                                {
                                    Cb_Temp.Checked = false;
                                }
                                else if (temParature_val == 1)
                                {
                                    Cb_Temp.Checked = true;
                                }
                                this.temperature = Cb_Temp.Checked;
                                break;

                            }

                        }
                        break;

                    case "FIFO_SAMPLES":
                        for (int i = 0; i < dgRegisters_adxl.RowCount; i++)
                        {
                            if (dgRegisters_adxl.Rows[i].Cells[0].Value.ToString().Contains(regName))
                            {
                                if (dgRegisters_adxl.Rows[i].Cells[1].Value.ToString().Contains("0x"))
                                {
                                    value = Convert.ToInt32(dgRegisters_adxl.Rows[i].Cells[1].Value.ToString(), 16);
                                }
                                else
                                {
                                    value = Convert.ToInt32(dgRegisters_adxl.Rows[i].Cells[1].Value.ToString());
                                }
                                // Assigning a value outside the control's 0..1000 range throws,
                                // and the catch below ends the update.
                                num_samples.Value = value;

                                // samples now equals the control, so the next
                                // UpdateDeviceRegisters does not call Sample_select for this
                                // value.
                                this.samples = (int)num_samples.Value;
                                // Store it back in device form, count*3-1.
                                sampleValue = ((this.samples * 3) - 1);
                                rc.I2CSetRegisterValue("FIFO_SAMPLES", sampleValue);
                                break;
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in UpdateHighLevelView ****" + ex.Message);
            }
        }

        private void Cb_Range_SelectedIndexChanged(object sender, EventArgs e)
        {

            try
            {
                toolStripApply.Enabled = true;
                cb_Range.ForeColor = System.Drawing.Color.Red;
                // Each change adds an entry, so repeated changes add repeats. Refresh then rereads
                // FILTER_CTL once per entry.
                regControlList.Add("FILTER_CTL");


            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

        }

        /// <summary>
        /// While the pedometer is open, picking 200 or 400 Hz discards all pending edits through a
        /// refresh instead of marking the change.
        /// </summary>
        private void Cb_ODR_SelectedIndexChanged(object sender, EventArgs e)
        {

            try
            {
                // FILTER_CTL is flagged before the pedometer check, so a rejected 200 or 400 Hz
                // choice is still reread by the refresh below.
                regControlList.Add("FILTER_CTL");
                if (uarttransferclass.is_pedo_opened)
                {
                    if (cb_ODR.SelectedIndex >= 4)
                    {
                        // The refresh rereads FILTER_CTL, and RefreshViewControl sets cb_ODR back
                        // from the device. That raises this handler again for the restored index.
                        Btn_Refresh_Click(null, null);
                        return;
                    }
                }
                toolStripApply.Enabled = true;
                // pedoIndex follows the choice at once, before Apply writes it.
                pedoIndex = (int)cb_ODR.SelectedIndex;             
                cb_ODR.ForeColor = System.Drawing.Color.Red;                
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in cb_ODR_SelectedIndexChanged ****" + ex.Message);
            }

        }

        private void Cb_LowNoiseMode_SelectedIndexChanged(object sender, EventArgs e)
        {

            try
            {
                toolStripApply.Enabled = true;
                cb_LowNoiseMode.ForeColor = System.Drawing.Color.Red;
                // POWER_CTL holds the noise-mode bits, so Refresh rereads that register.
                regControlList.Add("POWER_CTL");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

        }
        /// <summary>
        /// Marks cb_Range, not this combo, and flags no register.
        /// </summary>
        private void Cb_SleepMode_SelectedIndexChanged(object sender, EventArgs e)
        {

            try
            {
                toolStripApply.Enabled = true;
                cb_Range.ForeColor = System.Drawing.Color.Red;

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

        }
        /// <summary>
        /// Colours the range combo red and flags FILTER_CTL, the register that holds the trigger
        /// bit.
        /// </summary>
        private void Cb_ExtTrigger_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                toolStripApply.Enabled = true;
                cb_Range.ForeColor = System.Drawing.Color.Red;
                regControlList.Add("FILTER_CTL");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private void Cb_SelfTest_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                toolStripApply.Enabled = true;
                Cb_SelfTest.ForeColor = System.Drawing.Color.Red;
                // SELF_TEST is flagged, so Refresh rereads it and drops the unapplied check.
                regControlList.Add("SELF_TEST");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        private void Cb_Temp_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                toolStripApply.Enabled = true;
                Cb_Temp.ForeColor = System.Drawing.Color.Red;
                // FIFO_CONTROL holds the temperature bits.
                regControlList.Add("FIFO_CONTROL");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        private void DgRegisters_adxl_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A header click has RowIndex -1, so Rows[-1] throws, and the catch keeps the
                // previous currentRegName.
                DataGridViewRow row = dgRegisters_adxl.Rows[e.RowIndex];
                string regName = row.Cells["Name"].Value.ToString().Split(' ')[0];
                currentRegName = regName;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception: " + ex);
            }
        }

        /// <summary>
        /// Accepts an edited value and records it in editValue only if it parses and fits in 16
        /// bits. Otherwise the edit is cancelled, a warning is shown and the old value is restored.
        /// The first line clears any earlier accepted value.
        /// </summary>
        private void DgRegisters_adxl_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                editValue = null;
                string headerText = dgRegisters_adxl.Columns[e.ColumnIndex].HeaderText;
                string formattedValue = e.FormattedValue.ToString();
                int result;
                // Column 1's current text, put back into the cell on every rejection below.
                string oldValue = dgRegisters_adxl.Rows[e.RowIndex].Cells[1].Value.ToString();
                try
                {
                    // In hex display mode, decimal input is converted to "0x" plus two or more hex
                    // digits before the checks below. Input that is not decimal throws and is kept
                    // as typed.
                    foreach (DataGridViewRow row in dgRegisters_adxl.SelectedRows)
                    {

                        if (mnuShowHex.Checked == true)
                        {

                            // For example, typing 31 becomes "0x1f". The loop runs once per
                            // selected row, and with MultiSelect off that is at most once.
                            formattedValue = Convert.ToInt32(formattedValue).ToString("x2");
                            formattedValue = "0x" + formattedValue;
                        }
                    }
                    }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
                if (headerText.Equals("Value"))
                {
                    // An empty cell is not an error: the old value is restored and the edit is
                    // cancelled without a warning.
                    if (String.IsNullOrEmpty(e.FormattedValue.ToString()))
                    {
                        dgRegisters_adxl.Rows[e.RowIndex].Cells[1].Value = oldValue;
                        e.Cancel = true;
                    }
                    else
                    {
                        // A hex entry is "0x" plus at most two digits, so values up to 0xFF go
                        // through this branch. Longer hex text falls through to the decimal parse
                        // and fails.
                        if ((formattedValue.StartsWith("0x") == true) &&
                            (formattedValue.Length <= 4))
                        {
                            if (!int.TryParse(formattedValue.Substring(2), NumberStyles.HexNumber, null, out result))
                            {
                                e.Cancel = true;
                                MetroFramework.MetroMessageBox.Show(this, "Invalid Register Value", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dgRegisters_adxl.Rows[e.RowIndex].Cells[1].Value = oldValue;
                                return;
                            }
                            // The mask rejects anything with bits above bit 15, for example
                            // 0x10000.
                            if ((result & (~0xffff)) != 0) /* 16bit max*/
                            {
                                e.Cancel = true;
                                MetroFramework.MetroMessageBox.Show(this, "Invalid Register Value", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dgRegisters_adxl.Rows[e.RowIndex].Cells[1].Value = oldValue;
                            }
                            else
                            {
                                
                                    // The accepted text, possibly changed to hex above, is what
                                    // CellEndEdit parses next.
                                    editValue = formattedValue;
                               
                            }
                        }
                        else
                        {
                            if (!int.TryParse(formattedValue, NumberStyles.Integer, null, out result))
                            {
                                e.Cancel = true;
                                MetroFramework.MetroMessageBox.Show(this, "Invalid Register Value", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dgRegisters_adxl.Rows[e.RowIndex].Cells[1].Value = oldValue;
                            }
                            else if(mnuShowHex.Checked && (formattedValue.Length > 6))
                            {
                                // In hex display mode, input longer than six characters that
                                // parses as decimal is accepted only when it is zero, and then
                                // shown as "0x0000".
                                if(result ==0)
                                {
                                    dgRegisters_adxl.Rows[e.RowIndex].Cells[1].Value = "0x0000";
                                    return;
                                }
                                else
                                {
                                    e.Cancel = true;
                                    MetroFramework.MetroMessageBox.Show(this, "Invalid Register Value", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    dgRegisters_adxl.Rows[e.RowIndex].Cells[1].Value = oldValue;
                                }
                            }
                            
                            else 
                            {
                                // For example, 70000 has bit 16 set and is rejected, while 65535
                                // passes. A negative value has its high bits set, so -1 is
                                // rejected too.
                                if ((result & (~0xffff)) != 0) /* 16bit max*/
                                {
                                    e.Cancel = true;
                                    MetroFramework.MetroMessageBox.Show(this, "Invalid Register Value", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    dgRegisters_adxl.Rows[e.RowIndex].Cells[1].Value = oldValue;
                                }
                                else
                                {
                                    editValue = formattedValue;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in dgRegisters_adxl_CellValidating ****" + ex.Message);
            }
        }

        private void Num_samples_ValueChanged(object sender, EventArgs e)
        {
            try
            {

                num_samples.ForeColor = System.Drawing.Color.Red;
                toolStripApply.Enabled = true;
                // Also raised when code assigns Value, as RefreshViewControl and
                // UpdateHighLevelView do, so those paths flag FIFO_SAMPLES as well.
                regControlList.Add("FIFO_SAMPLES");

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Saves the current rc register values to a .dcfg file. The success status is shown even
        /// after a save failure has been reported.
        /// </summary>
        private void Btn_save_config(object sender, EventArgs e)
        {
            try
            {
                toolStripApply.Enabled = true;
                saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
                generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADXL;
                saveFileDialog1.Filter = "Device Cfg files (*.dcfg)|*.dcfg*";
                saveFileDialog1.FilterIndex = 1;
                saveFileDialog1.RestoreDirectory = true;
                saveFileDialog1.OverwritePrompt = true;
                saveFileDialog1.DefaultExt = "dcfg";
                // Uses AppContext.BaseDirectory directly, the value ApplicationDirectory starts
                // with.
                saveFileDialog1.InitialDirectory = AppContext.BaseDirectory + "cfg";
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;

                    // High-level control changes still pending have not reached rc, so they are
                    // not part of the saved file.
                    if (cfgsupport.SaveDevCfg(rc, saveFileDialog1.FileName) == false)
                    {
                        ExceptionPrint.PrintError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "Unable to Save Device Configuration File", true);
                    }
                    Cursor.Current = Cursors.Default;
                    driverclass.calibrationStatus("Dcfg Saved Successfully", string.Empty, driverclass.MESSAGE_PAUSE);

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in btn_save_config ****" + ex.Message);
            }
        }

        /// <summary>
        /// Resets every marker colour, lbl_cfg included, and disables Apply. The pending lists are
        /// left as they are.
        /// </summary>
        private void Colorchange_black()
        {
            try
            {
                toolStripApply.Enabled = false;
                cb_LowNoiseMode.ForeColor = System.Drawing.Color.Black;
                cb_ODR.ForeColor = System.Drawing.Color.Black;
                cb_Range.ForeColor = System.Drawing.Color.Black;
                cb_SleepMode.ForeColor = System.Drawing.Color.Black;
                Cb_ExtTrigger.ForeColor = System.Drawing.Color.Black;
                Cb_SelfTest.ForeColor = System.Drawing.Color.Black;
                Cb_Temp.ForeColor = System.Drawing.Color.Black;
                num_samples.ForeColor = System.Drawing.Color.Black;
                lbl_cfg.ForeColor = System.Drawing.Color.Black;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private void DgRegisters_adxl_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                toolStripApply.Enabled = true;
                // Also raised when code sets a cell, such as putting back oldValue after a
                // rejected edit, so that row turns red too.
                dgRegisters_adxl.Rows[e.RowIndex].DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private void Num_samples_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Typing enables Apply before the value is committed. The value itself is flagged
                // later by ValueChanged.
                toolStripApply.Enabled = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// An empty or lone "-" entry puts back the last value before focus leaves the control.
        /// </summary>
        private void Num_samples_Validating(object sender, CancelEventArgs e)
        {
            if (num_samples.Text == String.Empty || num_samples.Text == "-")
            {
                MetroFramework.MetroMessageBox.Show(this, "Enter a valid value");
                // Writing the current Value back as text restores the display, and Select puts
                // focus back on the control.
                num_samples.Text = num_samples.Value.ToString();
                num_samples.Select();
            }
        }

        /// <summary>
        /// With right-click, sync the "Show Hex" check with the selected row's format, so that
        /// MenuShowHex_Click switches it to the other format.
        /// </summary>
        private void DgRegisters_adxl_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    // Works on the selection as it stands when the button goes down. This handler
                    // does not select the row under the pointer.
                    foreach(DataGridViewRow row in dgRegisters_adxl.SelectedRows)
                    {
                        if(rc.isFormatHex(row.Index))
                        {
                            mnuShowHex.Checked = true;
                        }
                        else
                        {
                            mnuShowHex.Checked = false;
                        }
                    }
                    
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private void btn_Reset_Click(object sender, EventArgs e)
        {
            try
            {
             // softwareReset's bool result is not used by this handler. Its playback message is
             // the only feedback when it declines.
             softwareReset();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Writes the SOFT_RESET code to the device, then reloads registers and controls. It
        /// returns false without acting while ADXL playback runs.
        /// </summary>
        public bool softwareReset()
        {
            
            if (driverclass.is_adxl_playclicked == true)
            {
                MetroFramework.MetroMessageBox.Show(this,"Stop playback and then try to reset");
                return false;
            }
            Cursor.Current = Cursors.WaitCursor;
            string regNameToBeWrite = "SOFT_RESET";
            int regValueToBeWrite = 0x52;
            generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADXL;
            // The reset code is written to SOFT_RESET by name through rc, and nSize is then chosen
            // as in the other setup paths.
            rc.I2CSetRegisterValue(regNameToBeWrite, regValueToBeWrite);
            if (uarttransferclass.is_BLE_connected)
            {
                rc.nSize = 14;
            }
            else
            {

                if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.OPTICAL)
                {
                    rc.nSize = 50;
                }
                else
                {
                    rc.nSize = 23;
                }
            }
            // After a reset no configuration file is in effect, so the file name is cleared on the
            // shared state and the label.
            uarttransferclass.adxlCfgFile = "No file selected";
            lbl_cfg.Text = uarttransferclass.adxlCfgFile;

            rc.UpdateRegisterView("All", true);
            regControlList.Add("FIFO_SAMPLES");
            RefreshViewControl();

            // Unlike the default-load path, the change flags and red colours added during the
            // refresh are left in place here.
            UpdateDeviceRegisters();
            // Sample counts from before the reset would skew the next rate reading.
            Reset_ODRMeasurement();
            Cursor.Current = Cursors.Default;
            return true;
           
        }

        protected override void Dispose(bool disposing)
        {
            // components is released only on an explicit dispose, not from a finalizer, following
            // the usual Dispose pattern.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out every control and subscribes the handlers the form relies on. The
        /// grid starts disabled, and the sample, temperature, trigger and measured-rate controls
        /// start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ADXL_Highlevel));
            this.dgRegisters_adxl = new MetroFramework.Controls.MetroGrid();
            this.lbl_cfg = new MetroFramework.Controls.MetroLabel();
            this.toolStrip_controls = new System.Windows.Forms.ToolStrip();
            this.toolStrip_LocalLoad = new System.Windows.Forms.ToolStripButton();
            this.toolStrip_CloudLoad = new System.Windows.Forms.ToolStripButton();
            this.toolStrip_SaveConfig = new System.Windows.Forms.ToolStripButton();
            this.toolStripApply = new System.Windows.Forms.ToolStripButton();
            this.toolStripRefresh = new System.Windows.Forms.ToolStripButton();
            this.lbl_loadedDCFG = new MetroFramework.Controls.MetroLabel();
            this.metroTabControl = new MetroFramework.Controls.MetroTabControl();
            this.tabHighlevelPage = new MetroFramework.Controls.MetroTabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cb_SleepMode = new System.Windows.Forms.ComboBox();
            this.lbl_LNM = new MetroFramework.Controls.MetroLabel();
            this.metroLabel1 = new MetroFramework.Controls.MetroLabel();
            this.lbl_Range = new MetroFramework.Controls.MetroLabel();
            this.lbl_calODR = new MetroFramework.Controls.MetroLabel();
            this.lbl_ODR = new MetroFramework.Controls.MetroLabel();
            this.lbl_HZ = new MetroFramework.Controls.MetroLabel();
            this.Cb_SelfTest = new MetroFramework.Controls.MetroCheckBox();
            this.lblMeasODR = new MetroFramework.Controls.MetroLabel();
            this.lbl_samp = new MetroFramework.Controls.MetroLabel();
            this.num_samples = new System.Windows.Forms.NumericUpDown();
            this.Cb_Temp = new MetroFramework.Controls.MetroCheckBox();
            this.cb_ODR = new MetroFramework.Controls.MetroComboBox();
            this.label1 = new MetroFramework.Controls.MetroLabel();
            this.lbl_Sleepmode = new System.Windows.Forms.Label();
            this.Cb_ExtTrigger = new System.Windows.Forms.CheckBox();
            this.cb_LowNoiseMode = new MetroFramework.Controls.MetroComboBox();
            this.cb_Range = new MetroFramework.Controls.MetroComboBox();
            this.tabRegisterPage = new MetroFramework.Controls.MetroTabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btn_Reset = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgRegisters_adxl)).BeginInit();
            this.toolStrip_controls.SuspendLayout();
            this.metroTabControl.SuspendLayout();
            this.tabHighlevelPage.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_samples)).BeginInit();
            this.tabRegisterPage.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgRegisters_adxl
            // 
            this.dgRegisters_adxl.AllowUserToAddRows = false;
            this.dgRegisters_adxl.AllowUserToDeleteRows = false;
            this.dgRegisters_adxl.AllowUserToOrderColumns = true;
            this.dgRegisters_adxl.AllowUserToResizeRows = false;
            this.dgRegisters_adxl.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgRegisters_adxl.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgRegisters_adxl.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dgRegisters_adxl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgRegisters_adxl.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgRegisters_adxl.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(174)))), ((int)(((byte)(219)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Britannic Bold", 12F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(198)))), ((int)(((byte)(247)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgRegisters_adxl.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgRegisters_adxl.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(198)))), ((int)(((byte)(247)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgRegisters_adxl.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgRegisters_adxl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgRegisters_adxl.Enabled = false;
            this.dgRegisters_adxl.EnableHeadersVisualStyles = false;
            this.dgRegisters_adxl.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dgRegisters_adxl.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dgRegisters_adxl.Location = new System.Drawing.Point(0, 0);
            this.dgRegisters_adxl.Margin = new System.Windows.Forms.Padding(20, 0, 2, 2);
            this.dgRegisters_adxl.MultiSelect = false;
            this.dgRegisters_adxl.Name = "dgRegisters_adxl";
            this.dgRegisters_adxl.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(174)))), ((int)(((byte)(219)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(198)))), ((int)(((byte)(247)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgRegisters_adxl.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgRegisters_adxl.RowHeadersVisible = false;
            this.dgRegisters_adxl.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgRegisters_adxl.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgRegisters_adxl.RowTemplate.Height = 24;
            this.dgRegisters_adxl.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgRegisters_adxl.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgRegisters_adxl.Size = new System.Drawing.Size(316, 340);
            this.dgRegisters_adxl.TabIndex = 1;
            this.dgRegisters_adxl.UseCustomBackColor = true;
            this.dgRegisters_adxl.UseCustomForeColor = true;
            this.dgRegisters_adxl.UseStyleColors = true;
            this.dgRegisters_adxl.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgRegisters_adxl_CellClick);
            this.dgRegisters_adxl.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgRegisters_adxl_CellEndEdit);
            this.dgRegisters_adxl.CellToolTipTextNeeded += new System.Windows.Forms.DataGridViewCellToolTipTextNeededEventHandler(this.DgRegisters_adxl_CellToolTipTextNeeded);
            this.dgRegisters_adxl.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.DgRegisters_adxl_CellValidating);
            this.dgRegisters_adxl.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgRegisters_adxl_CellValueChanged);
            this.dgRegisters_adxl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DgRegisters_adxl_MouseDown);
            // 
            // lbl_cfg
            // 
            this.lbl_cfg.AutoSize = true;
            this.lbl_cfg.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.lbl_cfg.Location = new System.Drawing.Point(126, 115);
            this.lbl_cfg.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_cfg.Name = "lbl_cfg";
            this.lbl_cfg.Size = new System.Drawing.Size(117, 19);
            this.lbl_cfg.TabIndex = 154;
            this.lbl_cfg.Text = "No File Selected";
            this.lbl_cfg.UseCustomBackColor = true;
            this.lbl_cfg.UseCustomForeColor = true;
            // 
            // toolStrip_controls
            // 
            this.toolStrip_controls.AutoSize = false;
            this.toolStrip_controls.BackColor = System.Drawing.Color.White;
            this.toolStrip_controls.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip_controls.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStrip_LocalLoad,
            this.toolStrip_CloudLoad,
            this.toolStrip_SaveConfig,
            this.toolStripApply,
            this.toolStripRefresh,
            this.btn_Reset});
            this.toolStrip_controls.Location = new System.Drawing.Point(15, 60);
            this.toolStrip_controls.Name = "toolStrip_controls";
            this.toolStrip_controls.Size = new System.Drawing.Size(316, 50);
            this.toolStrip_controls.TabIndex = 198;
            this.toolStrip_controls.Text = "toolStrip1";
            // 
            // toolStrip_LocalLoad
            // 
            this.toolStrip_LocalLoad.AutoSize = false;
            this.toolStrip_LocalLoad.BackColor = System.Drawing.Color.White;
            this.toolStrip_LocalLoad.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStrip_LocalLoad.Image = ((System.Drawing.Image)(resources.GetObject("toolStrip_LocalLoad.Image")));
            this.toolStrip_LocalLoad.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStrip_LocalLoad.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStrip_LocalLoad.Name = "toolStrip_LocalLoad";
            this.toolStrip_LocalLoad.Size = new System.Drawing.Size(45, 45);
            this.toolStrip_LocalLoad.Text = "Local Load Config";
            this.toolStrip_LocalLoad.ToolTipText = "Load the Config from the local machine";
            this.toolStrip_LocalLoad.Click += new System.EventHandler(this.Btn_loadcfg_Click);
            // 
            // toolStrip_CloudLoad
            // 
            this.toolStrip_CloudLoad.AutoSize = false;
            this.toolStrip_CloudLoad.BackColor = System.Drawing.Color.White;
            this.toolStrip_CloudLoad.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStrip_CloudLoad.Image = ((System.Drawing.Image)(resources.GetObject("toolStrip_CloudLoad.Image")));
            this.toolStrip_CloudLoad.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStrip_CloudLoad.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStrip_CloudLoad.Name = "toolStrip_CloudLoad";
            this.toolStrip_CloudLoad.Size = new System.Drawing.Size(45, 45);
            this.toolStrip_CloudLoad.Text = "Local Load Config";
            this.toolStrip_CloudLoad.ToolTipText = "Load the config from the Cloud";
            this.toolStrip_CloudLoad.Click += new System.EventHandler(this.toolStrip_CloudLoad_Click);
            // 
            // toolStrip_SaveConfig
            // 
            this.toolStrip_SaveConfig.AutoSize = false;
            this.toolStrip_SaveConfig.BackColor = System.Drawing.Color.White;
            this.toolStrip_SaveConfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStrip_SaveConfig.Image = ((System.Drawing.Image)(resources.GetObject("toolStrip_SaveConfig.Image")));
            this.toolStrip_SaveConfig.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStrip_SaveConfig.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStrip_SaveConfig.Name = "toolStrip_SaveConfig";
            this.toolStrip_SaveConfig.Size = new System.Drawing.Size(45, 45);
            this.toolStrip_SaveConfig.Text = "Save Configuration";
            this.toolStrip_SaveConfig.ToolTipText = "Save the Configuration to the local machine";
            this.toolStrip_SaveConfig.Click += new System.EventHandler(this.Btn_save_config);
            // 
            // toolStripApply
            // 
            this.toolStripApply.AutoSize = false;
            this.toolStripApply.BackColor = System.Drawing.Color.White;
            this.toolStripApply.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripApply.Image = ((System.Drawing.Image)(resources.GetObject("toolStripApply.Image")));
            this.toolStripApply.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripApply.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripApply.Name = "toolStripApply";
            this.toolStripApply.Size = new System.Drawing.Size(45, 45);
            this.toolStripApply.Text = "Apply Settings";
            this.toolStripApply.ToolTipText = "Apply the settings to the device";
            this.toolStripApply.Click += new System.EventHandler(this.Btn_apply_Click);
            // 
            // toolStripRefresh
            // 
            this.toolStripRefresh.AutoSize = false;
            this.toolStripRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripRefresh.Image = ((System.Drawing.Image)(resources.GetObject("toolStripRefresh.Image")));
            this.toolStripRefresh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripRefresh.Name = "toolStripRefresh";
            this.toolStripRefresh.Size = new System.Drawing.Size(45, 45);
            this.toolStripRefresh.Text = "Refresh Controls";
            this.toolStripRefresh.Visible = false;
            this.toolStripRefresh.Click += new System.EventHandler(this.Btn_Refresh_Click);
            // 
            // lbl_loadedDCFG
            // 
            this.lbl_loadedDCFG.AutoSize = true;
            this.lbl_loadedDCFG.Location = new System.Drawing.Point(15, 114);
            this.lbl_loadedDCFG.Name = "lbl_loadedDCFG";
            this.lbl_loadedDCFG.Size = new System.Drawing.Size(109, 19);
            this.lbl_loadedDCFG.TabIndex = 200;
            this.lbl_loadedDCFG.Text = "Loaded DCFG  - ";
            // 
            // metroTabControl
            // 
            this.metroTabControl.Controls.Add(this.tabHighlevelPage);
            this.metroTabControl.Controls.Add(this.tabRegisterPage);
            this.metroTabControl.Location = new System.Drawing.Point(11, 136);
            this.metroTabControl.Margin = new System.Windows.Forms.Padding(0);
            this.metroTabControl.Name = "metroTabControl";
            this.metroTabControl.SelectedIndex = 0;
            this.metroTabControl.Size = new System.Drawing.Size(321, 382);
            this.metroTabControl.TabIndex = 201;
            this.metroTabControl.UseSelectable = true;
            // 
            // tabHighlevelPage
            // 
            this.tabHighlevelPage.Controls.Add(this.panel1);
            this.tabHighlevelPage.HorizontalScrollbarBarColor = false;
            this.tabHighlevelPage.HorizontalScrollbarHighlightOnWheel = false;
            this.tabHighlevelPage.HorizontalScrollbarSize = 1;
            this.tabHighlevelPage.Location = new System.Drawing.Point(4, 38);
            this.tabHighlevelPage.Margin = new System.Windows.Forms.Padding(10, 0, 0, 3);
            this.tabHighlevelPage.Name = "tabHighlevelPage";
            this.tabHighlevelPage.Size = new System.Drawing.Size(313, 340);
            this.tabHighlevelPage.TabIndex = 0;
            this.tabHighlevelPage.Text = "Highlevel Config";
            this.tabHighlevelPage.VerticalScrollbarBarColor = true;
            this.tabHighlevelPage.VerticalScrollbarHighlightOnWheel = false;
            this.tabHighlevelPage.VerticalScrollbarSize = 1;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel1.Controls.Add(this.cb_SleepMode);
            this.panel1.Controls.Add(this.lbl_LNM);
            this.panel1.Controls.Add(this.metroLabel1);
            this.panel1.Controls.Add(this.lbl_Range);
            this.panel1.Controls.Add(this.lbl_calODR);
            this.panel1.Controls.Add(this.lbl_ODR);
            this.panel1.Controls.Add(this.lbl_HZ);
            this.panel1.Controls.Add(this.Cb_SelfTest);
            this.panel1.Controls.Add(this.lblMeasODR);
            this.panel1.Controls.Add(this.lbl_samp);
            this.panel1.Controls.Add(this.num_samples);
            this.panel1.Controls.Add(this.Cb_Temp);
            this.panel1.Controls.Add(this.cb_ODR);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lbl_Sleepmode);
            this.panel1.Controls.Add(this.Cb_ExtTrigger);
            this.panel1.Controls.Add(this.cb_LowNoiseMode);
            this.panel1.Controls.Add(this.cb_Range);
            this.panel1.Location = new System.Drawing.Point(-5, 1);
            this.panel1.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(324, 340);
            this.panel1.TabIndex = 3;
            // 
            // cb_SleepMode
            // 
            this.cb_SleepMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_SleepMode.FormattingEnabled = true;
            this.cb_SleepMode.Location = new System.Drawing.Point(16, 294);
            this.cb_SleepMode.Name = "cb_SleepMode";
            this.cb_SleepMode.Size = new System.Drawing.Size(103, 21);
            this.cb_SleepMode.TabIndex = 131;
            this.cb_SleepMode.Visible = false;
            this.cb_SleepMode.SelectedIndexChanged += new System.EventHandler(this.Cb_SleepMode_SelectedIndexChanged);
            // 
            // lbl_LNM
            // 
            this.lbl_LNM.AutoSize = true;
            this.lbl_LNM.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lbl_LNM.Location = new System.Drawing.Point(5, 69);
            this.lbl_LNM.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_LNM.Name = "lbl_LNM";
            this.lbl_LNM.Size = new System.Drawing.Size(115, 19);
            this.lbl_LNM.TabIndex = 144;
            this.lbl_LNM.Text = "Low Noise Mode:";
            // 
            // metroLabel1
            // 
            this.metroLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.metroLabel1.AutoSize = true;
            this.metroLabel1.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.metroLabel1.Location = new System.Drawing.Point(225, 268);
            this.metroLabel1.Name = "metroLabel1";
            this.metroLabel1.Size = new System.Drawing.Size(17, 19);
            this.metroLabel1.TabIndex = 161;
            this.metroLabel1.Text = "0";
            this.metroLabel1.UseCustomBackColor = true;
            this.metroLabel1.UseCustomForeColor = true;
            this.metroLabel1.Visible = false;
            // 
            // lbl_Range
            // 
            this.lbl_Range.AutoSize = true;
            this.lbl_Range.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lbl_Range.Location = new System.Drawing.Point(70, 31);
            this.lbl_Range.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_Range.Name = "lbl_Range";
            this.lbl_Range.Size = new System.Drawing.Size(50, 19);
            this.lbl_Range.TabIndex = 143;
            this.lbl_Range.Text = "Range:";
            // 
            // lbl_calODR
            // 
            this.lbl_calODR.AutoSize = true;
            this.lbl_calODR.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.lbl_calODR.Location = new System.Drawing.Point(19, 193);
            this.lbl_calODR.Name = "lbl_calODR";
            this.lbl_calODR.Size = new System.Drawing.Size(109, 19);
            this.lbl_calODR.TabIndex = 160;
            this.lbl_calODR.Text = "Measured ODR";
            this.lbl_calODR.Visible = false;
            // 
            // lbl_ODR
            // 
            this.lbl_ODR.AutoSize = true;
            this.lbl_ODR.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lbl_ODR.Location = new System.Drawing.Point(79, 111);
            this.lbl_ODR.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_ODR.Name = "lbl_ODR";
            this.lbl_ODR.Size = new System.Drawing.Size(41, 19);
            this.lbl_ODR.TabIndex = 145;
            this.lbl_ODR.Text = "ODR:";
            // 
            // lbl_HZ
            // 
            this.lbl_HZ.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.lbl_HZ.Location = new System.Drawing.Point(225, 194);
            this.lbl_HZ.Name = "lbl_HZ";
            this.lbl_HZ.Size = new System.Drawing.Size(30, 19);
            this.lbl_HZ.TabIndex = 158;
            this.lbl_HZ.Text = "Hz";
            this.lbl_HZ.Visible = false;
            // 
            // Cb_SelfTest
            // 
            this.Cb_SelfTest.AutoSize = true;
            this.Cb_SelfTest.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.Cb_SelfTest.Location = new System.Drawing.Point(126, 3);
            this.Cb_SelfTest.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Cb_SelfTest.Name = "Cb_SelfTest";
            this.Cb_SelfTest.Size = new System.Drawing.Size(74, 19);
            this.Cb_SelfTest.TabIndex = 141;
            this.Cb_SelfTest.Text = "Self Test";
            this.Cb_SelfTest.UseCustomBackColor = true;
            this.Cb_SelfTest.UseCustomForeColor = true;
            this.Cb_SelfTest.UseSelectable = true;
            this.Cb_SelfTest.CheckedChanged += new System.EventHandler(this.Cb_SelfTest_CheckedChanged);
            // 
            // lblMeasODR
            // 
            this.lblMeasODR.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMeasODR.AutoSize = true;
            this.lblMeasODR.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.lblMeasODR.Location = new System.Drawing.Point(157, 194);
            this.lblMeasODR.Name = "lblMeasODR";
            this.lblMeasODR.Size = new System.Drawing.Size(17, 19);
            this.lblMeasODR.TabIndex = 159;
            this.lblMeasODR.Text = "0";
            this.lblMeasODR.UseCustomBackColor = true;
            this.lblMeasODR.UseCustomForeColor = true;
            this.lblMeasODR.Visible = false;
            // 
            // lbl_samp
            // 
            this.lbl_samp.AutoSize = true;
            this.lbl_samp.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lbl_samp.Location = new System.Drawing.Point(12, 153);
            this.lbl_samp.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_samp.Name = "lbl_samp";
            this.lbl_samp.Size = new System.Drawing.Size(109, 19);
            this.lbl_samp.TabIndex = 146;
            this.lbl_samp.Text = "Samples per axis";
            this.lbl_samp.Visible = false;
            // 
            // num_samples
            // 
            this.num_samples.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.num_samples.Location = new System.Drawing.Point(126, 163);
            this.num_samples.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.num_samples.Name = "num_samples";
            this.num_samples.Size = new System.Drawing.Size(185, 21);
            this.num_samples.TabIndex = 126;
            this.num_samples.Visible = false;
            this.num_samples.ValueChanged += new System.EventHandler(this.Num_samples_ValueChanged);
            this.num_samples.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Num_samples_KeyPress);
            this.num_samples.Validating += new System.ComponentModel.CancelEventHandler(this.Num_samples_Validating);
            // 
            // Cb_Temp
            // 
            this.Cb_Temp.AutoSize = true;
            this.Cb_Temp.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.Cb_Temp.Location = new System.Drawing.Point(16, 218);
            this.Cb_Temp.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Cb_Temp.Name = "Cb_Temp";
            this.Cb_Temp.Size = new System.Drawing.Size(102, 19);
            this.Cb_Temp.TabIndex = 142;
            this.Cb_Temp.Text = "Temparature";
            this.Cb_Temp.UseCustomBackColor = true;
            this.Cb_Temp.UseCustomForeColor = true;
            this.Cb_Temp.UseSelectable = true;
            this.Cb_Temp.Visible = false;
            this.Cb_Temp.CheckedChanged += new System.EventHandler(this.Cb_Temp_CheckedChanged);
            // 
            // cb_ODR
            // 
            this.cb_ODR.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cb_ODR.FormattingEnabled = true;
            this.cb_ODR.ItemHeight = 23;
            this.cb_ODR.Items.AddRange(new object[] {
            "12.5 Hz",
            "25 Hz",
            "50 Hz",
            "100 Hz",
            "200 Hz",
            "400 Hz"});
            this.cb_ODR.Location = new System.Drawing.Point(126, 105);
            this.cb_ODR.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cb_ODR.Name = "cb_ODR";
            this.cb_ODR.Size = new System.Drawing.Size(185, 29);
            this.cb_ODR.TabIndex = 150;
            this.cb_ODR.UseSelectable = true;
            this.cb_ODR.SelectedIndexChanged += new System.EventHandler(this.Cb_ODR_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.label1.Location = new System.Drawing.Point(64, 172);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 19);
            this.label1.TabIndex = 147;
            this.label1.Text = "in FIFO:";
            this.label1.Visible = false;
            // 
            // lbl_Sleepmode
            // 
            this.lbl_Sleepmode.AutoSize = true;
            this.lbl_Sleepmode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Sleepmode.Location = new System.Drawing.Point(22, 272);
            this.lbl_Sleepmode.Name = "lbl_Sleepmode";
            this.lbl_Sleepmode.Size = new System.Drawing.Size(74, 15);
            this.lbl_Sleepmode.TabIndex = 130;
            this.lbl_Sleepmode.Text = "Sleep Mode";
            this.lbl_Sleepmode.Visible = false;
            // 
            // Cb_ExtTrigger
            // 
            this.Cb_ExtTrigger.AutoSize = true;
            this.Cb_ExtTrigger.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Cb_ExtTrigger.Location = new System.Drawing.Point(16, 248);
            this.Cb_ExtTrigger.Name = "Cb_ExtTrigger";
            this.Cb_ExtTrigger.Size = new System.Drawing.Size(113, 19);
            this.Cb_ExtTrigger.TabIndex = 132;
            this.Cb_ExtTrigger.Text = "External Trigger";
            this.Cb_ExtTrigger.UseVisualStyleBackColor = true;
            this.Cb_ExtTrigger.Visible = false;
            this.Cb_ExtTrigger.CheckedChanged += new System.EventHandler(this.Cb_ExtTrigger_CheckedChanged);
            // 
            // cb_LowNoiseMode
            // 
            this.cb_LowNoiseMode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cb_LowNoiseMode.FormattingEnabled = true;
            this.cb_LowNoiseMode.ItemHeight = 23;
            this.cb_LowNoiseMode.Items.AddRange(new object[] {
            "Normal operation",
            "Low noise mode",
            "Ultralow noise mode"});
            this.cb_LowNoiseMode.Location = new System.Drawing.Point(126, 64);
            this.cb_LowNoiseMode.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cb_LowNoiseMode.Name = "cb_LowNoiseMode";
            this.cb_LowNoiseMode.Size = new System.Drawing.Size(185, 29);
            this.cb_LowNoiseMode.TabIndex = 149;
            this.cb_LowNoiseMode.UseSelectable = true;
            this.cb_LowNoiseMode.SelectedIndexChanged += new System.EventHandler(this.Cb_LowNoiseMode_SelectedIndexChanged);
            // 
            // cb_Range
            // 
            this.cb_Range.FormattingEnabled = true;
            this.cb_Range.ItemHeight = 23;
            this.cb_Range.Items.AddRange(new object[] {
            "2g",
            "4g",
            "8g"});
            this.cb_Range.Location = new System.Drawing.Point(126, 26);
            this.cb_Range.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cb_Range.Name = "cb_Range";
            this.cb_Range.Size = new System.Drawing.Size(185, 29);
            this.cb_Range.TabIndex = 148;
            this.cb_Range.UseCustomBackColor = true;
            this.cb_Range.UseCustomForeColor = true;
            this.cb_Range.UseSelectable = true;
            this.cb_Range.SelectedIndexChanged += new System.EventHandler(this.Cb_Range_SelectedIndexChanged);
            // 
            // tabRegisterPage
            // 
            this.tabRegisterPage.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tabRegisterPage.Controls.Add(this.panel2);
            this.tabRegisterPage.HorizontalScrollbarBarColor = true;
            this.tabRegisterPage.HorizontalScrollbarHighlightOnWheel = false;
            this.tabRegisterPage.HorizontalScrollbarSize = 1;
            this.tabRegisterPage.Location = new System.Drawing.Point(4, 38);
            this.tabRegisterPage.Name = "tabRegisterPage";
            this.tabRegisterPage.Size = new System.Drawing.Size(313, 340);
            this.tabRegisterPage.TabIndex = 1;
            this.tabRegisterPage.Text = "Register Config";
            this.tabRegisterPage.VerticalScrollbarBarColor = true;
            this.tabRegisterPage.VerticalScrollbarHighlightOnWheel = false;
            this.tabRegisterPage.VerticalScrollbarSize = 1;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel2.Controls.Add(this.dgRegisters_adxl);
            this.panel2.Location = new System.Drawing.Point(-4, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(316, 340);
            this.panel2.TabIndex = 3;
            // 
            // btn_Reset
            // 
            this.btn_Reset.AutoSize = false;
            this.btn_Reset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btn_Reset.Image = ((System.Drawing.Image)(resources.GetObject("btn_Reset.Image")));
            this.btn_Reset.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btn_Reset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_Reset.Name = "btn_Reset";
            this.btn_Reset.Size = new System.Drawing.Size(45, 45);
            this.btn_Reset.Text = "Software Reset";
            this.btn_Reset.Click += new System.EventHandler(this.btn_Reset_Click);
            // 
            // ADXL_Highlevel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = MetroFramework.Forms.MetroFormBorderStyle.FixedSingle;
            this.ClientSize = new System.Drawing.Size(346, 524);
            this.Controls.Add(this.metroTabControl);
            this.Controls.Add(this.lbl_loadedDCFG);
            this.Controls.Add(this.toolStrip_controls);
            this.Controls.Add(this.lbl_cfg);
            this.MaximizeBox = false;
            this.Name = "ADXL_Highlevel";
            this.Padding = new System.Windows.Forms.Padding(15, 60, 15, 16);
            this.Resizable = false;
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.None;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "ADXL Config";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ADXL_Highlevel_FormClosing);
            this.Load += new System.EventHandler(this.ADXL_Highlevel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgRegisters_adxl)).EndInit();
            this.toolStrip_controls.ResumeLayout(false);
            this.toolStrip_controls.PerformLayout();
            this.metroTabControl.ResumeLayout(false);
            this.tabHighlevelPage.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_samples)).EndInit();
            this.tabRegisterPage.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Writes the selected range into FILTER_CTL bits 6..7 and keeps the other bits of the
        /// cached value.
        /// </summary>
        private void RangeSelect()
        {
            try
            {
                generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADXL;
                int register = 0;
                // Starts from rc's cached FILTER_CTL, so the ODR and trigger bits pass through.
                // For example, a cached 0x43 with 8g selected gives 0x83.
                register = rc.m_regBindingList.GetValueInt32("FILTER_CTL");

                // An index outside 0..2, such as -1 with nothing selected, leaves register as read
                // and range unchanged. That cached value is then written back.
                if (cb_Range.SelectedIndex == 0)
                {
                    range = 0;
                    // The ushort cast keeps the low 16 bits, so the mAXVAL check below always
                    // passes for this value.
                    register = (ushort)bvc.setBitValues(register, range, 6, 7);
                }
                else if (cb_Range.SelectedIndex == 1)
                {
                    range = 1;
                    register = (ushort)bvc.setBitValues(register, range, 6, 7);
                }
                else if (cb_Range.SelectedIndex == 2)
                {
                    range = 2;
                    register = (ushort)bvc.setBitValues(register, range, 6, 7);
                }

                if (register < mAXVAL)
                {
                    rc.I2CSetRegisterValue("FILTER_CTL", register);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in RangeSelect ****" + ex.Message);
            }

        }

        /// <summary>
        /// Writes the selected ODR into FILTER_CTL bits 0..2 and sets SAMP_FREQUENCY_ADXL to the
        /// same rate.
        /// </summary>
        private void ODRselect()
        {
            try
            {
                generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADXL;
                int register = 0;
                // For example, a cached 0x43 with 25 Hz selected becomes 0x41, with the range and
                // trigger bits kept.
                register = rc.m_regBindingList.GetValueInt32("FILTER_CTL");
                // With the pedometer subscribed or open, the rate is capped at 100 Hz (index 3)
                // before the write. Changing the index here raises Cb_ODR_SelectedIndexChanged
                // again.
                if (uarttransferclass.fsSubscriberList.Contains("PEDO_APPLICATION") || uarttransferclass.is_pedo_opened)
                {
                    if (cb_ODR.SelectedIndex >= 4)
                    {
                        cb_ODR.SelectedIndex = 3;
                        MetroFramework.MetroMessageBox.Show(this,"Pedometer algorithm won´t work properly.\nODR should not be higher rates than 100hz", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                // An index of -1 matches no branch. The cached FILTER_CTL is then written back
                // unchanged, and the rate and oDRval stay as they were.
                if (cb_ODR.SelectedIndex == 0)
                {
                    oDRval = 0;
                    register = (ushort)bvc.setBitValues(register, oDRval, 0, 2);
                    uarttransferclass.SAMP_FREQUENCY_ADXL = 12.5;                   
                }
                else if (cb_ODR.SelectedIndex == 1)
                {
                    oDRval = 1;
                    register = (ushort)bvc.setBitValues(register, oDRval, 0, 2);
                    uarttransferclass.SAMP_FREQUENCY_ADXL = 25;                   
                }
                else if (cb_ODR.SelectedIndex == 2)
                {
                    oDRval = 2;
                    register = (ushort)bvc.setBitValues(register, oDRval, 0, 2);
                    uarttransferclass.SAMP_FREQUENCY_ADXL = 50;                   
                }
                else if (cb_ODR.SelectedIndex == 3)
                {
                    oDRval = 3;
                    register = (ushort)bvc.setBitValues(register, oDRval, 0, 2);
                    uarttransferclass.SAMP_FREQUENCY_ADXL = 100;                   
                }
                else if (cb_ODR.SelectedIndex == 4)
                {
                    oDRval = 4;
                    register = (ushort)bvc.setBitValues(register, oDRval, 0, 2);
                    uarttransferclass.SAMP_FREQUENCY_ADXL = 200;                   
                }
                else if (cb_ODR.SelectedIndex == 5)
                {
                    oDRval = 5;
                    register = (ushort)bvc.setBitValues(register, oDRval, 0, 2);
                    uarttransferclass.SAMP_FREQUENCY_ADXL = 400;                    
                }               
                // Tells other views that the sampling rate changed.
                isFftSampleChanged = true;
                if (register < mAXVAL)
                {
                    rc.I2CSetRegisterValue("FILTER_CTL", register);
                }
                uarttransferclass.Reg_ADXL = true;
                views.Update("ADXL Device", true);
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in ODRselect ****" + ex.Message);
            }
        }

        /// <summary>
        /// Writes the noise mode into POWER_CTL bits 4..5. The base value is read from the device,
        /// which replaces the cached value read the line before.
        /// </summary>
        private void LowNoiseMode_Select()
        {
            try
            {
                generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADXL;
                int register = 0;
                register = rc.m_regBindingList.GetValueInt32("POWER_CTL");
                register = rc.I2CGetRegisterValue("POWER_CTL", true);
                if (cb_LowNoiseMode.SelectedIndex == 0)
                {
                    lowNoiseMode = 0;
                    // For example, a device value of 0x02 with the ultralow noise mode selected
                    // gives 0x22.
                    register = (ushort)bvc.setBitValues(register, lowNoiseMode, 4, 5);
                }
                else if (cb_LowNoiseMode.SelectedIndex == 1)
                {
                    lowNoiseMode = 1;
                    register = (ushort)bvc.setBitValues(register, lowNoiseMode, 4, 5);
                }
                else if (cb_LowNoiseMode.SelectedIndex == 2)
                {
                    lowNoiseMode = 2;
                    register = (ushort)bvc.setBitValues(register, lowNoiseMode, 4, 5);
                }

                if (register < mAXVAL)
                {
                    rc.I2CSetRegisterValue("POWER_CTL", register);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in LowNoiseMode_Select ****" + ex.Message);
            }

        }

        /// <summary>
        /// Sets the EXT_SAMPLE field of FILTER_CTL through the field writer instead of a
        /// whole-register write.
        /// </summary>
        private void EXT_TriggerSelect()
        {
            try
            {
                generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADXL;
                int register = 0;
                register = rc.m_regBindingList.GetValueInt32("FILTER_CTL");
                if (Cb_ExtTrigger.Checked == false)
                {
                    // Only the EXT_SAMPLE field changes. The register value read above does not
                    // feed the write.
                    rc.I2CSetRegisterFieldValue("FILTER_CTL", "EXT_SAMPLE", 0, false);
                    eXTTrigger = false;
                }
                else if (Cb_ExtTrigger.Checked == true)
                {
                    rc.I2CSetRegisterFieldValue("FILTER_CTL", "EXT_SAMPLE", 1, false);

                    eXTTrigger = true;
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in EXT_TriggerSelect ****" + ex.Message);
            }
        }

        private void Selftest_Select()
        {
            try
            {
                generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADXL;
                int register = 0;
                register = rc.m_regBindingList.GetValueInt32("SELF_TEST");
                if (Cb_SelfTest.Checked == false)
                {
                    // Writes the ST field. RefreshViewControl reads SELF_TEST bits 0..1, where
                    // code 1 shows as checked.
                    rc.I2CSetRegisterFieldValue("SELF_TEST", "ST", 0, false);
                    selfTest = false;
                }
                else if (Cb_SelfTest.Checked == true)
                {
                    rc.I2CSetRegisterFieldValue("SELF_TEST", "ST", 1, false);
                    selfTest = true;
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in Selftest_Select ****" + ex.Message);
            }
        }

        private void Temperature_Select()
        {
            try
            {
                generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADXL;
                int register = 0;
                register = rc.m_regBindingList.GetValueInt32("FIFO_CONTROL");
                if (Cb_Temp.Checked == false)
                {
                    // Writes the FIFO_TEMP field. RefreshViewControl reads FIFO_CONTROL bits 2..3,
                    // where code 1 shows as checked.
                    rc.I2CSetRegisterFieldValue("FIFO_CONTROL", "FIFO_TEMP", 0, false);
                    this.temperature = false;
                }
                else if (Cb_Temp.Checked == true)
                {
                    rc.I2CSetRegisterFieldValue("FIFO_CONTROL", "FIFO_TEMP", 1, false);
                    this.temperature = true;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in Temperature_Select ****" + ex.Message);
            }
        }

        /// <summary>
        /// Writes the per-axis sample count in device form, count*3-1. For example, 10 gives 29,
        /// and a count of 0 gives -1.
        /// </summary>
        private void Sample_select()
        {
            try
            {
                generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADXL;
                int register = 0;
                register = rc.m_regBindingList.GetValueInt32("FIFO_SAMPLES");
                // The control's value replaces the cached read on the line before, so the cached
                // FIFO_SAMPLES does not affect what is written.
                register = (int)num_samples.Value;
                // samples is updated before the write, so UpdateDeviceRegisters treats this count
                // as applied even if the write fails.
                this.samples = register;
                sampleValue = ((register * 3) - 1);
                rc.I2CSetRegisterValue("FIFO_SAMPLES", sampleValue);
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in Sample_select ****" + ex.Message);
            }
        }
    }
}
