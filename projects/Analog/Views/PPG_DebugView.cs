/*
 * Debug form for the PPG sensor that shows the streamed algorithm debug records, tracks library
 * state changes, and lets the user read, write, save and load two register sets through the UART
 * transfer singleton. The lcfg set uses a single-byte address with 32-bit values
 * (Read_lcfgRegister / Lcfg_WriteRegiser). The dcfg set uses byte-array addresses with two-byte
 * values whose bytes are reversed before sending and after reading (ReadRegister / WriteRegister).
 * Button handlers check the text-box input and set the serializer's ApplicationType to
 * LCFG_PURPOSE or DCFG_PURPOSE, then call the Get/Set helpers at the end of the class.
 * PPG_ConsoleView sets dcfgAccess from the streamed state, and the load and lcfg write handlers
 * refuse to act while it is true. One instance is created statically, and closing the form only
 * hides it.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using System.Reflection;

using Analog.CfgSupport;
using Analog.DriverClasses;
using Analog.Generic;
using Analog.NetworkTransferClass;
using MetroFramework;
using System.Text;
using Analog.Register;
using System.Collections.Generic;

namespace Analog.Views
{
    public partial class PPG_DebugView : MetroFramework.Forms.MetroForm
    {
        /// <summary>
        /// Created when the type is first used and handed out through Instance; because FormClosing
        /// cancels the close and hides the form, this one object and every field below are reused
        /// for the whole run.
        /// </summary>
        private static readonly PPG_DebugView MInstance = new PPG_DebugView();
        /// <summary>
        /// Stage names appended by PPG_ConsoleView each time the streamed library state changes;
        /// the stage box is rebuilt from this whole list, and nothing in this class removes entries
        /// from it.
        /// </summary>
        public List<string> stagelist = new List<string>();
        /// <summary>
        /// Base folder of the running application; the file dialogs append "cfg" directly to this
        /// string for their starting folder.
        /// </summary>
        public static string ApplicationDirectory = AppContext.BaseDirectory;

        /// <summary>
        /// Static and shared: the file name, without folder, of the last lcfg or dcfg file picked
        /// for loading, set before the extension and header checks, so it also holds names of files
        /// that are then rejected.
        /// </summary>
        public static string variable = string.Empty;

        public Register_Dump_PPG regDump;
        public Analog.Register.RegBindingList regBindingList = new Analog.Register.RegBindingList();
        public bool isDumpRegInfoOpen = false;
        /// <summary>
        /// Cleared by FormClosing when the form is hidden.
        /// </summary>
        public bool isDebugOpen = false;
        /// <summary>
        /// Re-entry guard for the load paths: set true while a file is being loaded, and the load
        /// buttons return at once while it is true; every load path resets it on rejection, on
        /// exception and after finishing.
        /// </summary>
        private bool loadName;

        /// <summary>
        /// Text rows from the last register dump, each like "&lt;0A&gt;  \t1234";
        /// Btn_reg_dump_Click clears it before each dump, so it holds a single run.
        /// </summary>
        public List<string> DumpInfo = new List<string>();

        /// <summary>
        /// Set true when the streamed library state is 7 (HEART_RATE) and false on entering state 2
        /// or when the form closes; while true, the lcfg and dcfg load handlers and the lcfg write
        /// handler show a message instead of acting.
        /// </summary>
        public bool dcfgAccess = false;
        /// <summary>
        /// Results of the CTR, metrics and state-info requests, filled through ref arguments and
        /// shown as hex in their text boxes.
        /// </summary>
        private long ctrValue;
        private long metrics1, metrics2, metrics3;
        private long state1, state2, state3, state4, state5, state6, state7, state8, state9, state10;
        /// <summary>
        /// Written both by PPG_ConsoleView (the last changed streamed state) and by
        /// Btn_state_info_Click (the stage the user typed); it keeps whichever wrote last.
        /// </summary>
        private ushort currentState;
        /// <summary>
        /// Supplies chipid for choosing the lcfg save list, is_ppg_playclicked for the
        /// default-config buttons, and calibrationStatus for status messages.
        /// </summary>
        private readonly DriverClass driverclass = DriverClass.Instance;
        private readonly DevCfgClass cfgSupport = DevCfgClass.Instance;
        /// <summary>
        /// Every register read and write and every sensor query of this form goes through this
        /// object; its sensorList, fsSubscriberList, is_ppg_started and is_not_responding members
        /// gate the actions here, and Reg_PPG is set after configuration changes.
        /// </summary>
        private readonly M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        /// <summary>
        /// Lock held by SaveDevCfg and SaveDevCfg_DCFG so only one save runs at a time; loads and
        /// single register reads and writes do not take it.
        /// </summary>
        private readonly Object @object = new Object();

        /// <summary>
        /// Chooses the header of a saved file: SAVEDEVCFG writes a "#PPG" or "#ADPD" line followed
        /// by the path, SAVEREGDATA writes a "[Register Settings]" heading with a blank line after
        /// it and one more blank line at the end of the file.
        /// </summary>
        public enum SaveReg
        {
            SAVEREGDATA,
            SAVEDEVCFG
        }
        /// <summary>
        /// Lcfg addresses saved when driverclass.chipid matches CHIP400x, CHIP410x or
        /// CHIP410x_0xc1: every address from 0x00 through 0x34, 53 entries.
        /// </summary>
        private readonly byte[] registersToSavePPG_coolidge =
        {
            0x00,0x01,0x02,0x03,0x04,0x05,0x06,0x07,0x08,0x09,
            0x0A,0x0B,0x0C,0x0D,0x0E,0x0F,0x10,0x11,0x12,0x13,
            0x14,0x15,0x16,0x17,0x18,0x19,0x1A,0x1B,0x1C,0x1D,
            0x1E,0x1F,0x20,0x21,0x22,0x23,0x24,0x25,0x26,0x27,
            0x28,0x29,0x2A,0x2B,0x2C,0x2D,0x2E,0x2F,0x30,0x31,
            0x32,0x33,0x34
        };

        /// <summary>
        /// Lcfg addresses saved for any other chip ID: every address from 0x00 through 0x29, 42
        /// entries.
        /// </summary>
        private readonly byte[] registersToSavePPG_adpd =
        {
            0x00,0x01,0x02,0x03,0x04,0x05,0x06,0x07,0x08,0x09,
            0x0A,0x0B,0x0C,0x0D,0x0E,0x0F,0x10,0x11,0x12,0x13,
            0x14,0x15,0x16,0x17,0x18,0x19,0x1A,0x1B,0x1C,0x1D,
            0x1E,0x1F,0x20,0x21,0x22,0x23,0x24,0x25,0x26,0x27,
            0x28,0x29
        };

        /// <summary>
        /// Dcfg addresses saved by ExecuteSaveConfig_DCFG, written here in decimal: 26 entries, so
        /// 18 appears in the file as "12" and 69 as "45".
        /// </summary>
        private readonly byte[] registersToSaveADPD =
        {
            18,20,21,24,25,26,27,30,31,32,
            33,34,35,36,37,48,49,52,53,54,
            57,59,66,67,68,69
        };

        private readonly byte[] registersADPDReg =
        {
            0x00,0x01,0x02,0x06,0x08,0x0A,0x10,0x11,0x12,0x14,
            0x15,0x18,0x19,0x1A,0x1B,0x1E,0x1F,0x20,0x21,0x22,
            0x23,0x24,0x25,0x30,0x31,0x34,0x35,0x36,0x39,0x3B,
            0x42,0x43,0x44,0x45,0x4B,0x4D,0x50,0x5F,0x60,0x64,
            0x65,0x66,0x67,0x68,0x69,0x6A,0x6B,0x70,0x71,0x72,
            0x73,0x74,0x75,0x76,0x77,0x78,0x79,0x7A,0x7B,0x7C,
            0x7D,0x7E,0x7F
        };

        private readonly Analog.Register.RegisterClass rc = Analog.Register.RegisterClass.ADPDRegInstance;

        /// <summary>
        /// Fetched again from ViewsMEFHandler.Instance right before each use; Update("HR Apps",
        /// true) is called after lcfg loads, lcfg writes and default-config loads.
        /// </summary>
        private ViewsMEFHandler views = ViewsMEFHandler.Instance;
        /// <summary>
        /// Its ApplicationType is set to LCFG_PURPOSE or DCFG_PURPOSE before register traffic, and
        /// the setting stays in place until some later handler changes it.
        /// </summary>
        private readonly M2M2CommandSerializer generateM2M2Commands = M2M2CommandSerializer.Instance;

        /// <summary>
        /// A new dialog is created on each save or dump click, and the most recent one stays in
        /// this field.
        /// </summary>
        SaveFileDialog saveFileDialog1 = null;
        /// <summary>
        /// Checked before each register in both save loops; when false, the loop stops and the rest
        /// of the file is left unwritten.
        /// </summary>
        private bool bridgeConnectionStatus = true;
        /// <summary>
        /// Last nonzero library state seen by PPG_ConsoleView; it starts at 21, which none of the
        /// mapped states uses, so the first nonzero state received always counts as a change and
        /// adds a stage.
        /// </summary>
        private ushort num = 21;


        /// <summary>
        /// Builds the controls and starts with stage display off and the stage box empty; an
        /// exception here is only logged to the console, so the static instance is still created.
        /// </summary>
        public PPG_DebugView()
        {
            try
            {
                InitializeComponent();
                cb_stageInfo.Checked = false;
                rtb_stageinfo.Text = string.Empty;
                gb_changeFocus.Select();
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Returns the single instance made at type initialization, so every caller gets the same
        /// form.
        /// </summary>
        public static PPG_DebugView Instance
        {
            get
            {
                return MInstance;
            }
        }

        /// <summary>
        /// Signature used to re-enter PPG_ConsoleView on the UI thread through Invoke.
        /// </summary>
        private delegate void PPG_ConsoleView_Callback(PPG_DebugStream ppgstream);

        /// <summary>
        /// Text forms of the latest record's fields, kept as fields so they hold the previous
        /// record's values between calls; extension is also set by the load paths to the picked
        /// file's extension.
        /// </summary>
        private string timestamp = string.Empty, libState = string.Empty, hr = string.Empty;
        private string confidence = string.Empty, hrtype = string.Empty, rrInterval = string.Empty, extension = string.Empty;
        private string[] buffer = new string[10];
        /// <summary>
        /// Takes one streamed PPG debug record and updates the form: it records library state
        /// changes in stagelist and dcfgAccess, appends one comma-separated row to the debug box,
        /// and refreshes or clears the stage box. A call from another thread is passed to the UI
        /// thread through Invoke, which waits for that call to finish. Any exception is logged and
        /// the rest of the record is dropped.
        /// </summary>
        public void PPG_ConsoleView(PPG_DebugStream ppgstream)
        {
            try
            {
                string ppgdebug = string.Empty;
                string ppgs1 = string.Empty;
                int count = 10;
                string stage = string.Empty;

                // Controls may only be touched on the thread that created them, so a call from
                // another thread re-enters this method through Invoke, and the else branch then
                // does the work on the UI thread.
                if (rtb_debuginfo.InvokeRequired)
                {
                    PPG_ConsoleView_Callback d = new PPG_ConsoleView_Callback(PPG_ConsoleView);
                    this.Invoke(d, new object[] { ppgstream });
                }
                else
                {
                    // State 0 takes no part in stage tracking: it neither changes num nor adds to
                    // stagelist.
                    if (ppgstream.ADPD_LIBSTATE != 0)
                    {
                        // Only a change from the previous nonzero state adds a stage: records with
                        // states 7, 7, 7, 9 add HEART_RATE once and then LEDCAL. A state outside
                        // 1–15 and 20 adds an empty string.
                        if (num != ppgstream.ADPD_LIBSTATE)
                        {
                            num = ppgstream.ADPD_LIBSTATE;
                            currentState = ppgstream.ADPD_LIBSTATE;
                            if (ppgstream.ADPD_LIBSTATE == 1)
                            {
                                stage = "START";
                            }

                            if (ppgstream.ADPD_LIBSTATE == 2)
                            {
                                // Entering DETECT_INIT clears dcfgAccess, so the configuration
                                // load and write handlers act again.
                                dcfgAccess = false;
                                stage = "DETECT_INIT";

                            }

                            if (ppgstream.ADPD_LIBSTATE == 3)
                            {
                                stage = "DARKOFFSET_CALIBRATION";
                            }

                            if (ppgstream.ADPD_LIBSTATE == 4)
                            {
                                stage = "PROXIMITY_DETECT";
                            }

                            if (ppgstream.ADPD_LIBSTATE == 5)
                            {
                                stage = "DETECT_PERSON";
                            }

                            if (ppgstream.ADPD_LIBSTATE == 6)
                            {
                                stage = "HEART_RATE_INIT";
                            }

                            if (ppgstream.ADPD_LIBSTATE == 7)
                            {
                                stage = "HEART_RATE";
                                // Entering HEART_RATE blocks configuration loads and lcfg writes
                                // until state 2 arrives or the form closes.
                                dcfgAccess = true;

                            }

                            if (ppgstream.ADPD_LIBSTATE == 8)
                            {
                                stage = "LEDCAL_INIT";
                            }

                            if (ppgstream.ADPD_LIBSTATE == 9)
                            {
                                stage = "LEDCAL";
                            }

                            if (ppgstream.ADPD_LIBSTATE == 10)
                            {
                                stage = "GETCTR";
                            }

                            if (ppgstream.ADPD_LIBSTATE == 11)
                            {
                                stage = "FLOAT_MODE";
                            }

                            if (ppgstream.ADPD_LIBSTATE == 12)
                            {
                                stage = "OPTIMIZATION";
                            }

                            if (ppgstream.ADPD_LIBSTATE == 13)
                            {
                                stage = "SAMPLE_RATE_OPT";
                            }

                            if (ppgstream.ADPD_LIBSTATE == 14)
                            {
                                stage = "OPT_SELECT";
                            }

                            if (ppgstream.ADPD_LIBSTATE == 15)
                            {
                                stage = "END_CALIBRATION";
                            }

                            if (ppgstream.ADPD_LIBSTATE == 20)
                            {
                                stage = "DETECT_OFF";
                            }

                            stagelist.Add(stage);
                        }
                        // Runs on every record with state 7, not only on a change, so dcfgAccess
                        // becomes true again even if FormClosing cleared it while the state stayed
                        // at 7.
                        if (ppgstream.ADPD_LIBSTATE == 7)
                        {
                            dcfgAccess = true;
                        }

                    }

                    timestamp = ppgstream.TIMESTAMP.ToString();
                    libState = ppgstream.ADPD_LIBSTATE.ToString();
                    hr = ppgstream.HR.ToString();
                    confidence = ppgstream.CONFIDENCE.ToString();
                    hrtype = ppgstream.HR_TYPE.ToString();
                    rrInterval = ppgstream.RR_INTERVEL.ToString();

                    // A record whose timestamp, HR, confidence, HR type and RR interval are all
                    // zero is treated as empty and not shown; the library state is not part of
                    // this test.
                    if (!((ppgstream.TIMESTAMP == 0) && (ppgstream.HR == 0)
                        && (ppgstream.CONFIDENCE == 0) && (ppgstream.HR_TYPE == 0)
                        && (ppgstream.RR_INTERVEL == 0)))
                    {
                        // Row layout: timestamp, state, HR, confidence, HR type, RR interval, then
                        // the ten DEBUG_INFO values, each followed by ",  ". For example 1000, 7,
                        // 72, 90, 1, 830 with debug values 0 to 9 give "1000,  7,  72,  90,  1,
                        // 830,  0,  1,  ...,  9,  ".
                        ppgdebug = timestamp + ",  " + libState + ",  " + hr + ",  " + confidence + ",  " + hrtype + ",  " + rrInterval + ",  ";

                        StringBuilder billDetailSB = new StringBuilder();
                        billDetailSB.Append(ppgs1);
                        // Reads DEBUG_INFO[0] through [9]; a shorter array throws here and the
                        // outer catch drops the row, after the state tracking above has already
                        // run.
                        for (int i = 0; i < count; i++)
                        {
                            billDetailSB.Append(ppgstream.DEBUG_INFO[i] + ",  ");
                        }
                        ppgs1 = billDetailSB.ToString();
                        // Text += rebuilds the whole control text on every record; moving the
                        // caret to the end and then scrolling keeps the newest row in view.
                        rtb_debuginfo.Text += ppgdebug + ppgs1 + "\n";
                        rtb_debuginfo.SelectionStart = rtb_debuginfo.Text.Length;
                        rtb_debuginfo.ScrollToCaret();


                        // When the check box is on, the final assignment after the loop sets the
                        // stage box to every entry of stagelist, one per line, oldest first.
                        if (cb_stageInfo.Checked)
                        {

                            rtb_stageinfo.Text = string.Empty;
                            StringBuilder sb1 = new StringBuilder();
                            sb1.Append(rtb_stageinfo.Text);
                            foreach (string st in stagelist)
                            {
                                sb1.Append(st + "\n");
                                string[] stg1 = rtb_stageinfo.Lines;
                                IEnumerable<string> filteredText = stg1.Skip(stg1.Length - 11);
                                rtb_stageinfo.Text = string.Join(Environment.NewLine, filteredText);
                            }
                            rtb_stageinfo.Text = sb1.ToString();
                        }
                        else
                        {
                            // With the box unchecked, the stage box is emptied on every record
                            // that is shown.
                            rtb_stageinfo.Clear();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in PPG_ConsoleView ****" + ex.Message);
            }
        }

        /// <summary>
        /// Clears the debug and stage boxes, the lcfg and dcfg input boxes and every result box,
        /// and turns stage display off; dcfgAccess, loadName and stagelist keep their values.
        /// </summary>
        public void Initialize_window()
        {
            try
            {
                rtb_debuginfo.Clear();
                cb_stageInfo.Checked = false;
                rtb_stageinfo.Text = string.Empty;
                rtb_debuginfo.Text = string.Empty;
                tb_lcfgaddress.Text = string.Empty;
                tb_lcfgvalue.Text = string.Empty;
                tb_RegAddress.Text = string.Empty;
                tb_RegValue.Text = string.Empty;
                tb_ctr.Text = string.Empty;
                tb_metrics1.Text = string.Empty;
                tb_metrics2.Text = string.Empty;
                tb_metrics3.Text = string.Empty;
                tb_state1.Text = string.Empty;
                tb_state2.Text = string.Empty;
                tb_state3.Text = string.Empty;
                tb_state4.Text = string.Empty;
                tb_state5.Text = string.Empty;
                tb_state6.Text = string.Empty;
                tb_state7.Text = string.Empty;
                tb_state8.Text = string.Empty;
                tb_state9.Text = string.Empty;
                tb_state10.Text = string.Empty;
                tb_state_info.Text = string.Empty;

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Turns a close into a hide: it clears the displayed text and input boxes, resets
        /// dcfgAccess and isDebugOpen, clears is_ppg_highlevel_opened on the transfer object, and
        /// cancels the close so the same form can be shown again. Unlike Initialize_window it
        /// leaves tb_state1 through tb_state10 as they are. e may be null when the handler is
        /// called directly.
        /// </summary>
        public void PPG_DebugView_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                rtb_debuginfo.Clear();
                cb_stageInfo.Checked = false;
                rtb_stageinfo.Text = string.Empty;
                rtb_debuginfo.Text = string.Empty;
                tb_lcfgaddress.Text = string.Empty;
                tb_lcfgvalue.Text = string.Empty;
                tb_RegAddress.Text = string.Empty;
                tb_RegValue.Text = string.Empty;
                tb_ctr.Text = string.Empty;
                tb_metrics1.Text = string.Empty;
                tb_metrics2.Text = string.Empty;
                tb_metrics3.Text = string.Empty;
                tb_state_info.Text = string.Empty;
                dcfgAccess = false;
                isDebugOpen = false;
                if (e != null)
                {
                    // Cancelling keeps the form and its controls alive; a non-modal WinForms form
                    // that finishes closing is disposed, and the shared instance could not be
                    // shown again.
                    e.Cancel = true;
                }
                uarttransferclass.is_ppg_highlevel_opened = false;
                Hide();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        //PPG lcfg save and load -Start

        public bool SaveDevCfg(String cfgpath)
        {
            // Runs an lcfg save under the shared save lock, always with the "#PPG" header form.
            lock (@object)
            {
                return ExecuteSaveConfig(cfgpath, SaveReg.SAVEDEVCFG);
            }
        }

        /// <summary>
        /// Writes the lcfg file: it creates or overwrites cfgpath, logs the chip ID from lcfg
        /// register 2, writes the header chosen by saveRegCall, then writes one line per register
        /// from the list chosen by driverclass.chipid. It returns false only when something throws,
        /// such as an unwritable path; a register read that throws is still written, with value
        /// 00000000.
        /// </summary>
        public bool ExecuteSaveConfig(String cfgpath, SaveReg saveRegCall)
        {
            try
            {
                using (StreamWriter configFileWriter = new StreamWriter(cfgpath))
                {
                    if (configFileWriter == null)
                    {
                        Console.WriteLine("Cannot open file");
                        return false;
                    }

                    // Read Chip ID Register
                    byte regAddress = 2;

                    // Register 2 is read only for the console log; the register list is chosen
                    // from driverclass.chipid, not from this value.
                    uint regValue = GetRegisterValue(regAddress);

                    Console.WriteLine(String.Format("Chip ID Register = 0x{0}", regValue.ToString("X")));
                    Console.WriteLine(String.Format("Configuration File Path = {0}", cfgpath));

                    // This "#PPG" line is the marker the lcfg load paths require on the first
                    // line; the loader then strips it as a comment.
                    if (saveRegCall == SaveReg.SAVEDEVCFG)
                        configFileWriter.WriteLine("#PPG " + cfgpath);
                    else
                    {
                        configFileWriter.WriteLine("[Register Settings]");
                        configFileWriter.WriteLine(string.Empty);
                    }


                    if (driverclass.chipid == uarttransferclass.CHIP400x || driverclass.chipid == uarttransferclass.CHIP410x || driverclass.chipid == uarttransferclass.CHIP410x_0xc1)
                    {
                        WriteToLcfgFile(configFileWriter, registersToSavePPG_coolidge);
                    }
                    else
                    {
                        WriteToLcfgFile(configFileWriter, registersToSavePPG_adpd);
                    }

                    if (saveRegCall == SaveReg.SAVEREGDATA)
                    {
                        configFileWriter.WriteLine(string.Empty);
                    }

                    configFileWriter.Close();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads each listed lcfg register in order and writes "AA VVVVVVVV": two upper-case hex
        /// digits of address and eight of value, so address 0x05 holding 0x1F gives "05 0000001F".
        /// Exceptions are logged and not passed on, so the caller still returns true with a shorter
        /// file.
        /// </summary>
        private void WriteToLcfgFile(StreamWriter configFileWriter, byte[] registersToSavePPG)
        {
            try
            {
                byte regAddress;
                uint regValue;
                string value;

                for (int j = 0; j < registersToSavePPG.Length; j++)
                {


                    if (bridgeConnectionStatus)
                    {
                        regAddress = registersToSavePPG[j];
                        regValue = GetRegisterValue(regAddress);

                        // A 2 ms pause per register, so the 53-entry list adds at least 106 ms to
                        // a save.
                        System.Threading.Thread.Sleep(2);

                        value = regValue.ToString("X8");

                        configFileWriter.WriteLine("{0} {1}", regAddress.ToString("X2"), value);
                        Console.WriteLine("* {0} {1}", regAddress.ToString("X2"), value);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in WriteToLcfgFile = " + e);
            }
        }

        //PPG lcfg save and load -END

        //PPG dcfg save and load - START
        public bool SaveDevCfg_DCFG(String cfgpath)
        {
            // Runs a dcfg save under the same lock as SaveDevCfg, always with the "#ADPD" header
            // form.
            lock (@object)
            {
                return ExecuteSaveConfig_DCFG(cfgpath, SaveReg.SAVEDEVCFG);
            }
        }

        /// <summary>
        /// Writes the dcfg file: the header, then one "aa vvvv" line in lower-case hex for each
        /// address in registersToSaveADPD, with each two-byte value reversed before formatting; the
        /// chip ID is only logged. If a read returns null, the hex loop throws, the outer catch
        /// returns false, and the file keeps only the lines written before that point.
        /// </summary>
        public bool ExecuteSaveConfig_DCFG(String cfgpath, SaveReg saveRegCall)
        {
            try
            {
                using (StreamWriter configFileWriter = new StreamWriter(cfgpath))
                {
                    if (configFileWriter == null)
                    {
                        Console.WriteLine("Cannot open file");
                        return false;
                    }

                    //for dcfg save
                    string value1, value2;

                    byte[] regAddress1 = new byte[1];
                    byte[] regValue1 = new byte[1];

                    regAddress1[0] = 2;
                    regValue1 = GetRegisterValue_dcfg(regAddress1);

                    if (regValue1 != null && regValue1.Length > 0)
                    {
                        // Both branches reverse, so the two returned bytes are swapped before
                        // printing whatever the host byte order; a reply {0x34, 0x12} prints as
                        // "1234".
                        if (BitConverter.IsLittleEndian)
                        {
                            Array.Reverse(regValue1);
                        }
                        else if (!BitConverter.IsLittleEndian)
                        {
                            Array.Reverse(regValue1);
                        }
                    }
                    StringBuilder hex = new StringBuilder(regValue1.Length);
                    foreach (byte b in regValue1)
                    {
                        hex.Append(string.Format("{0:x2}", b));
                    }
                    value1 = hex.ToString();

                    Console.WriteLine("Chip ID Register = 0x{0}", value1);
                    Console.WriteLine("Configuration File Path = {0}", cfgpath);

                    if (saveRegCall == SaveReg.SAVEDEVCFG)
                        configFileWriter.WriteLine("#ADPD " + cfgpath);
                    else
                    {
                        configFileWriter.WriteLine("[Register Settings]");
                        configFileWriter.WriteLine(string.Empty);
                    }
                    for (int i = 0; i < registersToSaveADPD.Length; i++)
                    {
                        if (bridgeConnectionStatus)
                        {

                            // Only element 0 of the one-byte address array changes for each
                            // register; the same array is passed to every read.
                            regAddress1[0] = registersToSaveADPD[i];
                            regValue1 = GetRegisterValue_dcfg(regAddress1);
                            if (regValue1 != null && regValue1.Length > 0)
                            {
                                if (BitConverter.IsLittleEndian)
                                {
                                    Array.Reverse(regValue1);

                                }
                                else if (!BitConverter.IsLittleEndian)
                                {
                                    Array.Reverse(regValue1);

                                }
                            }
                            hex.Clear();
                            // The address text is the single byte in lower-case hex, so decimal 18
                            // becomes "12" and a value 0x0a34 gives the line "12 0a34".
                            foreach (byte b in regAddress1)
                            {
                                hex.Append(string.Format("{0:x2}", b));
                            }
                            value2 = hex.ToString();
                            System.Threading.Thread.Sleep(2);
                            hex.Clear();
                            foreach (byte b in regValue1)
                            {
                                hex.Append(string.Format("{0:x2}", b));
                            }
                            value1 = hex.ToString();
                            configFileWriter.WriteLine("{0} {1}", value2, value1);

                            Console.WriteLine("* {0} {1}", regAddress1[0], value1);
                        }
                        else
                        {
                            break;
                        }
                    }


                    if (saveRegCall == SaveReg.SAVEREGDATA)
                    {
                        configFileWriter.WriteLine(string.Empty);
                    }

                    configFileWriter.Close();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Applies an lcfg file line by line: tabs become spaces, everything from '#' onward is
        /// dropped, and the first two space-separated tokens are parsed as a hex address (one byte)
        /// and a hex value (32 bits). Address 0x06 is never written, and loading stops once the
        /// transfer object reports is_not_responding. Malformed lines are logged and skipped.
        /// </summary>
        public bool ExecuteLoadConfig(String cfgpath)
        {
            try
            {
                using (StreamReader configFileReader = new StreamReader(cfgpath))
                {
                    if (configFileReader == null)
                    {
                        Console.WriteLine("Cannot open file");
                        return false;
                    }

                    string line;

                    while ((line = configFileReader.ReadLine()) != null)
                    {
                        line = line.Replace('\t', ' ');
                        line = line.Trim();
                        // Blank lines are skipped before comments are stripped; a line that is
                        // only a comment, such as the "#PPG path" header, becomes empty after
                        // stripping and is then rejected by the token count check with a log
                        // message.
                        if (line.Length == 0)
                            continue;

                        int commentStart = line.IndexOf('#');
                        if (commentStart != -1)
                        {
                            line = line.Substring(0, commentStart);
                        }
                        line = line.Trim();

                        // The line is split on single spaces, so two spaces in a row give an empty
                        // token; an empty tok[1] passes Isvalid, the conversion then throws, and
                        // the inner catch skips the line. Tokens after the second are ignored.
                        string[] tok = line.Split(new char[] { ' ' });

                        if (tok.Count() < 2)
                        {
                            Console.WriteLine("Error in values... skipping");
                            continue;
                        }

                        // Isvalid accepts only hex digits (and newline), so a "0x" prefix or any
                        // other text makes the line skip.
                        if (!Isvalid(tok[0]) || !Isvalid(tok[1]))
                        {
                            Console.WriteLine("Error in values... skipping");
                            continue;
                        }

                        byte regAddress;
                        uint regValue;

                        try
                        {
                            // Convert.ToByte with base 16 throws OverflowException for an address
                            // wider than one byte, such as "1A0"; the inner catch logs it and
                            // moves on to the next line.
                            regAddress = Convert.ToByte(tok[0], 16);
                            regValue = Convert.ToUInt32(tok[1], 16);
                            // 0x06 is left out here just as Btn_writeLcfg_Click refuses it, so a
                            // loaded file cannot change that register.
                            if (regAddress != 0x6)
                            {
                                SetRegisterValue(regAddress, regValue);
                            }
                            // Checked after each line; once the transfer object sets
                            // is_not_responding, the remaining lines are not sent.
                            if (uarttransferclass.is_not_responding)
                            {
                                break;
                            }
                            System.Threading.Thread.Sleep(2);
                            

                            Console.WriteLine(regAddress + "  " + regValue);
                            if (regAddress == 0x08)
                            {
                                if (regValue == 0)
                                {
                                    Console.WriteLine("0");
                                }
                                else if (regValue == 1)
                                {
                                    Console.WriteLine("1");
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            ExceptionPrint.PrintException(GetType().Name, MethodInfo.GetCurrentMethod().Name, ex.Message, false);
                            continue;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in ExecuteLoadConfig ****" + ex.Message);
            }
            return true;
        }

        /// <summary>
        /// Applies a dcfg file with the same line cleaning and token checks as ExecuteLoadConfig,
        /// but sends a two-byte address and a two-byte, byte-reversed value through
        /// SetRegisterValue_dcfg. No address is excluded here, and is_not_responding is not
        /// checked.
        /// </summary>
        public bool ExecuteLoadConfig_DCFG(String cfgpath)
        {
            try
            {
                using (StreamReader configFileReader = new StreamReader(cfgpath))
                {
                    if (configFileReader == null)
                    {
                        Console.WriteLine("Cannot open file");
                        return false;
                    }

                    string line;

                    while ((line = configFileReader.ReadLine()) != null)
                    {
                        line = line.Replace('\t', ' ');
                        line = line.Trim();
                        if (line.Length == 0)
                            continue;

                        int commentStart = line.IndexOf('#');
                        if (commentStart != -1)
                        {
                            line = line.Substring(0, commentStart);
                        }
                        line = line.Trim();

                        string[] tok = line.Split(new char[] { ' ' });

                        if (tok.Count() < 2)
                        {
                            Console.WriteLine("Error in values... skipping");
                            continue;
                        }

                        if (!Isvalid(tok[0]) || !Isvalid(tok[1]))
                        {
                            Console.WriteLine("Error in values... skipping");
                            continue;
                        }

                        byte[] regAddress;
                        byte[] regValue;

                        try
                        {

                            string regAddress1 = tok[0], regValue1 = tok[1];
                            int regValue_int = 0, regAddress_int = 0;
                            regAddress_int = Convert.ToInt32(regAddress1, 16);
                            // BitConverter.GetBytes on an Int16 returns two bytes in host order,
                            // and this array is sent without reversal, so on a little-endian host
                            // address 0x14 goes out as {0x14, 0x00}.
                            regAddress = BitConverter.GetBytes((Int16)regAddress_int);
                            regValue_int = Convert.ToInt32(regValue1, 16);
                            // The (Int16) cast keeps only the low 16 bits in the default unchecked
                            // context: "1234" gives 0x1234, GetBytes on a little-endian host
                            // yields {0x34, 0x12}, and the reversal below makes it {0x12, 0x34};
                            // "12345" keeps only 0x2345.
                            regValue = BitConverter.GetBytes((Int16)regValue_int);

                            if (BitConverter.IsLittleEndian)
                            {
                                Array.Reverse(regValue);
                            }
                            else if (!BitConverter.IsLittleEndian)
                            {
                                Array.Reverse(regValue);
                            }
                            SetRegisterValue_dcfg(regAddress, regValue);

                            System.Threading.Thread.Sleep(2);
                            string regAddressCheck = regAddress_int.ToString("X");
                            string regValueCheck = regValue_int.ToString("X");
                            Console.WriteLine(regAddressCheck + "  " + regValueCheck);
                        }
                        catch (Exception ex)
                        {
                            ExceptionPrint.PrintException(GetType().Name, MethodInfo.GetCurrentMethod().Name, ex.Message, false);
                            continue;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return true;
        }
        //dcfg loadand save PPG -END
        public void Refresh_LCFGcontrol()
        {
            try
            {
                // Switches the serializer to LCFG_PURPOSE and re-reads lcfg registers 0x01, 0x03,
                // 0x1A, 0x1B and 0x08 after a load; each value is overwritten by the next read,
                // and only the value of 0x08 is checked, printing 0 or 1 when it holds one of
                // those.
                this.generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.LCFG_PURPOSE;
                byte lcfgregaddr = 0x01;
                uint lcfgregvalue = 0;

                //Sampling Rate
                uarttransferclass.Read_lcfgRegister(lcfgregaddr, ref lcfgregvalue);

                //Mode

                lcfgregaddr = 0x03;
                lcfgregvalue = 0;
                uarttransferclass.Read_lcfgRegister(lcfgregaddr, ref lcfgregvalue);

                // 1K
                lcfgregaddr = 0x1A;
                lcfgregvalue = 0;
                uarttransferclass.Read_lcfgRegister(lcfgregaddr, ref lcfgregvalue);

                // 2k
                lcfgregaddr = 0x1B;
                lcfgregvalue = 0;
                uarttransferclass.Read_lcfgRegister(lcfgregaddr, ref lcfgregvalue);

                //Ldo
                lcfgregaddr = 0x08;
                lcfgregvalue = 0;
                uarttransferclass.Read_lcfgRegister(lcfgregaddr, ref lcfgregvalue);

                if (lcfgregvalue == 0)
                {
                    Console.WriteLine("0");
                }
                else if (lcfgregvalue == 1)
                {
                    Console.WriteLine("1");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in refresh_LCFGcontrol ****" + ex.Message);
            }
        }
        /// <summary>
        /// True when every character is a hex digit or a newline; an empty string also returns
        /// true, because All is true for an empty sequence.
        /// </summary>
        private static bool Isvalid(string value)
        {
            return value.All(c => "0123456789ABCDEFabcdef\n".Contains(c));
        }

        /// <summary>
        /// Reads every dcfg address from 0x00 to 0x7F (128 reads) and, for each read that succeeds,
        /// writes "&lt;AA&gt;\t\tVVVV" to cfgpath and adds the same pair to DumpInfo; addresses
        /// whose read returns null are left out of both. The header line comes out as
        /// "&lt;&lt;Addr&gt;&gt;\tValue". Exceptions are logged and not passed on.
        /// </summary>
        private void Dump_reg(string cfgpath)
        {
            try
            {
                int limit = 0x7F;//0-127 rows

                byte[] regValue;
                string value = string.Empty;
                byte[] address1 = new byte[1];
                byte regAddress;
                string hex;
                string s1 = string.Empty;

                using (StreamWriter configFileWriter = new StreamWriter(cfgpath))
                {
                    if (configFileWriter == null)
                    {
                        Console.WriteLine("Cannot open file");
                        return;
                    }

                    configFileWriter.WriteLine("<{0}>\t{1}", "<Addr>", "Value");

                    for (int regaddr = 0; regaddr <= limit; regaddr++)
                    {
                        // Formatting to hex and parsing back gives the same number (10 becomes
                        // "A", then 10 again), so regAddress always equals regaddr.
                        hex = regaddr.ToString("X");
                        regAddress = Convert.ToByte(hex, 16);
                        address1[0] = regAddress;

                        if (!(regAddress >= 0 && regAddress <= 0x7F))
                        {
                            continue;
                        }

                        regValue = GetRegisterValue_dcfg(address1);

                        if (regValue != null && regValue.Length > 0)
                        {
                            // As in the other dcfg paths, the reply's two bytes are reversed
                            // whatever the host order, and here they are printed in upper case:
                            // {0x34, 0x12} gives "1234".
                            if (BitConverter.IsLittleEndian)
                            {
                                Array.Reverse(regValue);
                            }
                            else if (!BitConverter.IsLittleEndian)
                            {
                                Array.Reverse(regValue);
                            }

                            StringBuilder hex2 = new StringBuilder(regValue.Length);
                            foreach (byte b in regValue)
                            {
                                hex2.Append(string.Format("{0:X2}", b));

                            }
                            value = hex2.ToString();

                            configFileWriter.WriteLine("<{0}>\t\t{1}", regaddr.ToString("X2"), value);

                            s1 = "<" + regaddr.ToString("X2") + ">  \t" + value;
                            DumpInfo.Add(s1);
                        }
                    }
                    configFileWriter.Close();
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in dump_reg ****" + ex.Message);
                return;
            }
        }

        /// <summary>
        /// Loads an lcfg file the user picks. It refuses while dcfgAccess is true or while
        /// sensorList contains PPG_APPLICATION, and checks dcfgAccess again after the dialog
        /// closes, because records handled while the dialog is open can set it. The file needs a
        /// .lcfg extension and a first line containing "#PPG". After loading it re-reads a few
        /// registers, sets Reg_PPG, reports success and updates the "HR Apps" view.
        /// </summary>
        private void Btn_loadlcfg_Click(object sender, EventArgs e)
        {
            try
            {
                if (!dcfgAccess)
                {
                    if (uarttransferclass.sensorList.Contains("PPG_APPLICATION"))
                    {
                        MetroMessageBox.Show(this, "To Load the LCFG, Stop Playback/Logging and then try Load Configuration", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        gb_changeFocus.Select();
                        return;
                    }
                    // The filter pattern "*.lcfg*" also lists names such as x.lcfg.bak, which the
                    // extension check below then rejects.
                    using (OpenFileDialog openFileDialog1 = new OpenFileDialog() { Filter = "Device Cfg files (*.lcfg)|*.lcfg*", FilterIndex = 1, RestoreDirectory = true, DefaultExt = "lcfg", InitialDirectory = ApplicationDirectory + "cfg" })
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        // A load already in progress makes this click return without opening the
                        // dialog; loadName is left as it is.
                        if (loadName == true)
                        {
                            return;
                        }
                        try
                        {


                            if (openFileDialog1.ShowDialog() == DialogResult.OK)
                            {
                                if (!dcfgAccess)
                                {
                                    loadName = true;
                                    string path = openFileDialog1.FileName;
                                    extension = Path.GetExtension(path);
                                    variable = Path.GetFileName(path);

                                    // Check for valid file extension.
                                    if (extension.ToLower() == ".lcfg")
                                    {
                                        Cursor.Current = Cursors.WaitCursor;

                                        using (StreamReader configFileReader = new StreamReader(path))
                                        {
                                            string firstLine;
                                            // An empty file skips this header check and goes on to
                                            // ExecuteLoadConfig, which finds no lines and writes
                                            // nothing.
                                            if ((firstLine = configFileReader.ReadLine()) != null)
                                            {
                                                if (firstLine.Contains("#PPG"))
                                                {
                                                    Console.WriteLine("##########################");
                                                }
                                                else
                                                {
                                                    MetroMessageBox.Show(this, "Invalid Configuration File", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                                    loadName = false;
                                                    return;
                                                }
                                            }
                                        }

                                        if (ExecuteLoadConfig(openFileDialog1.FileName))
                                        {
                                            Refresh_LCFGcontrol();
                                        }
                                        else
                                        {
                                            ExceptionPrint.PrintError(GetType().Name, MethodInfo.GetCurrentMethod().Name, "Unable to Load Device Configuration File", true);
                                        }

                                        // loadName is still true on this path, so Reg_PPG and the
                                        // success message are set whenever the load finishes
                                        // without throwing.
                                        if (loadName)
                                        {
                                            uarttransferclass.Reg_PPG = true;
                                            driverclass.calibrationStatus("Lcfg Loaded Successfully", string.Empty, driverclass.MESSAGE_PAUSE);

                                            loadName = false;
                                        }

                                        Cursor.Current = Cursors.Default;



                                    }
                                    else
                                    {
                                        loadName = false;
                                        MetroMessageBox.Show(this, "Unable to load " + extension + " file.\nPlease select .lcfg file", "Invalid File");
                                    }
                                    // Runs for both accepted and rejected extensions.
                                    views = ViewsMEFHandler.Instance;
                                    views.Update("HR Apps", true);
                                }
                                else
                                {
                                    MetroMessageBox.Show(this, "To Load the LCFG, PPG should be in STOP condition", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            loadName = false;
                            Console.WriteLine("exception = " + ex);
                        }
                    }
                }
                else
                {
                    MetroMessageBox.Show(this, "To Load the LCFG, PPG should be in STOP condition", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                gb_changeFocus.Select();
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in btn_loadlcfg_Click ****" + ex.Message);
            }
        }

        /// <summary>
        /// Loads an lcfg file from a given path, with the same extension and "#PPG" header checks
        /// as Btn_loadlcfg_Click. Unlike that handler, it does not check dcfgAccess or sensorList,
        /// does not re-read registers, and shows no success message or view update; after loading
        /// it sets Reg_PPG.
        /// </summary>
        public void load_ppg_LCFG(string path, string fileName)
        {
            try
            {
                loadName = true;
                extension = Path.GetExtension(path);
                variable = Path.GetFileName(path);

                // Check for valid file extension.
                if (extension.ToLower() == ".lcfg")
                {
                    Cursor.Current = Cursors.WaitCursor;

                    using (StreamReader configFileReader = new StreamReader(path))
                    {
                        string firstLine;
                        if ((firstLine = configFileReader.ReadLine()) != null)
                        {
                            if (firstLine.Contains("#PPG"))
                            {
                                Console.WriteLine("##########################");
                            }
                            else
                            {
                                MetroMessageBox.Show(this, "Invalid Configuration File", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                loadName = false;
                                return;
                            }
                        }
                    }

                    if (!ExecuteLoadConfig(path))
                    {
                        ExceptionPrint.PrintError(GetType().Name, MethodInfo.GetCurrentMethod().Name, "Unable to Load Device Configuration File", true);
                    }

                    if (loadName)
                    {
                        uarttransferclass.Reg_PPG = true;
                        loadName = false;
                    }

                    Cursor.Current = Cursors.Default;
                }
                else
                {
                    loadName = false;
                    MetroMessageBox.Show(this, "Unable to load " + extension + " file.\nPlease select .lcfg file", "Invalid File");
                }
                views = ViewsMEFHandler.Instance;

            }
            catch (Exception ex)
            {
                loadName = false;
                Console.WriteLine("exception = " + ex);
            }
        }
        /// <summary>
        /// Reads one lcfg register from the typed hex address and shows the value in upper-case hex
        /// without padding, so 0x1F shows as "1F". Only 0x00–0x39 is accepted; an address wider
        /// than two hex digits throws in Convert.ToByte and is only logged.
        /// </summary>
        private void Btn_ReadLcfg_Click(object sender, EventArgs e)
        {
            try
            {
                uint regValue;
                string value;
                string hex;
                byte regAddress;

                if (tb_lcfgaddress.Text == string.Empty)
                {
                    MetroMessageBox.Show(this, "Address field is empty. Please Enter Valid Address", "Enter Address", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                hex = tb_lcfgaddress.Text;
                regAddress = Convert.ToByte(hex, 16);
                if (regAddress >= 0x00 && regAddress <= 0x39)
                {
                    regValue = GetRegisterValue(regAddress);
                    value = regValue.ToString("X");
                    tb_lcfgvalue.Text = value.ToUpper();
                }
                else
                {
                    MetroMessageBox.Show(this, "Invalid Register address", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    tb_lcfgvalue.Text = string.Empty;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            gb_changeFocus.Select();
        }

        /// <summary>
        /// Asks for a target path and saves the lcfg registers with the "#PPG" header through
        /// SaveDevCfg, which holds the save lock.
        /// </summary>
        private void Btn_savelcfg_Click(object sender, EventArgs e)
        {
            try
            {
                saveFileDialog1 = new SaveFileDialog() { Filter = "Device Cfg files (*.lcfg)|*.lcfg*", FilterIndex = 1, RestoreDirectory = true, OverwritePrompt = true, DefaultExt = "lcfg", InitialDirectory = ApplicationDirectory + "cfg" };

                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;

                    if (!SaveDevCfg(saveFileDialog1.FileName))
                    {
                        ExceptionPrint.PrintError(GetType().Name, MethodInfo.GetCurrentMethod().Name, "Unable to Save Device Configuration File", true);
                    }

                    Cursor.Current = Cursors.Default;

                    driverclass.calibrationStatus("Lcfg Saved Successfully", string.Empty, driverclass.MESSAGE_PAUSE);
                }
                gb_changeFocus.Select();
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in btn_savelcfg_Click ****" + ex.Message);
            }
        }

        /// <summary>
        /// Writes one lcfg register from the two text boxes. It refuses while dcfgAccess is true or
        /// PPG_APPLICATION is in sensorList, for address 0x06, and for address 0x03 while
        /// AGC_APPLICATION is in fsSubscriberList. After a write it sets Reg_PPG and updates the
        /// "HR Apps" view.
        /// </summary>
        private void Btn_writeLcfg_Click(object sender, EventArgs e)
        {
            try
            {
                if (!dcfgAccess)
                {
                    if (uarttransferclass.sensorList.Contains("PPG_APPLICATION")==false)
                    {
                            byte regAddress;
                            uint regValue;
                            string hex = string.Empty, hex1 = string.Empty;

                            if (tb_lcfgaddress.Text == string.Empty)
                            {
                                MetroMessageBox.Show(this, "Address field is empty. Please Enter Valid Address", "Enter Address", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                gb_changeFocus.Select();
                                return;
                            }

                            if (tb_lcfgvalue.Text == string.Empty)
                            {
                                MetroMessageBox.Show(this, "value field is empty. Please Enter Valid value", "Enter value", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                gb_changeFocus.Select();
                                return;
                            }

                            hex = tb_lcfgaddress.Text;
                            hex1 = tb_lcfgvalue.Text;
                            regAddress = Convert.ToByte(hex, 16);
                            // Convert.ToUInt32 with base 16 accepts up to eight hex digits; more
                            // throw OverflowException, which the outer catch logs.
                            regValue = Convert.ToUInt32(hex1, 16);

                            if (regAddress == 0x06)
                            {
                                MetroMessageBox.Show(this, "Cannot change HRM Input Rate", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                tb_lcfgvalue.Text = string.Empty;
                                gb_changeFocus.Select();
                                return;
                            }
                            if (uarttransferclass.fsSubscriberList.Contains("AGC_APPLICATION") && (regAddress == 0x03))
                            {
                                MetroMessageBox.Show(this, "AGC FS should be unsubscribed", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                tb_lcfgvalue.Text = string.Empty;
                                gb_changeFocus.Select();
                                return;
                            }

                            SetRegisterValue(regAddress, regValue);
                            // For register 0x08 the value is echoed to the console only when it is
                            // 0 or 1.
                            if (regAddress == 0x08)
                            {
                                if (regValue == 0)
                                {
                                    Console.WriteLine("0");
                                }
                                else if (regValue == 1)
                                {
                                    Console.WriteLine("1");
                                }
                            }

                            Console.WriteLine(regAddress + "  " + regValue);

                            views = ViewsMEFHandler.Instance;
                            views.Update("HR Apps", true);
                            uarttransferclass.Reg_PPG = true;
                        }
                        else
                        {
                            MetroMessageBox.Show(this, "To write the LCFG, PPG should be in STOP condition", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        }
                }
                else
                {
                    MetroMessageBox.Show(this, "To write the LCFG, PPG should be in STOP condition", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            gb_changeFocus.Select();
        }

        /// <summary>
        /// Unchecking clears the stage box at once; checking shows nothing until the next non-empty
        /// record reaches PPG_ConsoleView, which refills the box from stagelist.
        /// </summary>
        private void Cb_stageInfo_CheckedChanged(object sender, EventArgs e)
        {
            try
            {

                if (cb_stageInfo.Checked)
                {

                }
                else
                {
                    rtb_stageinfo.Clear();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Reads one two-byte dcfg register from the typed hex address (0x00–0x7F) under
        /// DCFG_PURPOSE and shows it as upper-case hex after the byte reversal. If the read returns
        /// null, the value box is set to empty.
        /// </summary>
        private void Btn_ReadDcfg_Click(object sender, EventArgs e)
        {
            try
            {
                if (tb_RegAddress.Text == string.Empty)
                {
                    MetroMessageBox.Show(this, "Address field is empty. Please Enter Valid Address", "Enter Address", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.DCFG_PURPOSE;

                byte[] regValue;
                string value = string.Empty;
                byte[] regAddress1 = new byte[1];

                string hex;
                byte regAddress;

                hex = tb_RegAddress.Text;
                regAddress = Convert.ToByte(hex, 16);
                regAddress1[0] = regAddress;

                if (regAddress >= 0 && regAddress <= 0x7F)
                {
                    regValue = GetRegisterValue_dcfg(regAddress1);
                    if (regValue != null && regValue.Length > 0)
                    {
                        if (BitConverter.IsLittleEndian)
                        {
                            Array.Reverse(regValue);
                        }
                        else if (!BitConverter.IsLittleEndian)
                        {
                            Array.Reverse(regValue);
                        }
                        StringBuilder hex1 = new StringBuilder(regValue.Length);
                        foreach (byte b in regValue)
                        {
                            hex1.Append(string.Format("{0:x2}", b));
                        }
                        value = hex1.ToString();

                    }
                    tb_RegValue.Text = value.ToUpper();
                }
                else
                {
                    MetroMessageBox.Show(this, "Invalid Register address", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    tb_RegValue.Text = string.Empty;
                }
                gb_changeFocus.Select();
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in btn_ReadDcfg_Click ****" + ex.Message);
            }
        }

        /// <summary>
        /// Writes one dcfg register. Address text "11", "12" and "15" is refused with a message,
        /// matched on the exact text typed. For "31" and "36" the value must be at least 0x100. The
        /// value is cut to 16 bits, byte-reversed, and sent with a one-byte address; Reg_PPG is
        /// then set.
        /// </summary>
        private void Btn_writeDcfg_Click(object sender, EventArgs e)
        {
            try
            {
                if (tb_RegAddress.Text == string.Empty)
                {
                    MetroMessageBox.Show(this, "Address field is empty. Please Enter Valid Address", "Enter Address", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (tb_RegValue.Text == string.Empty)
                {
                    MetroMessageBox.Show(this, "Value field is empty. Please Enter Valid value", "Enter value", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (tb_RegAddress.Text == "11" || tb_RegAddress.Text == "12" || tb_RegAddress.Text == "15")
                {
                    MetroMessageBox.Show(this, "Some of the Configuration cannot be changed in PPG", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    gb_changeFocus.Select();
                    return;
                }
                generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.DCFG_PURPOSE;
                byte[] regAddress1 = new byte[1];
                byte[] regValue1;

                string hex1 = string.Empty;
                int regValue;

                hex1 = tb_RegAddress.Text;
                // The value is parsed before the address: "0123" becomes 0x0123 = 291, which
                // passes the 256 minimum for "31", while "FF" (255) is refused.
                regValue = Convert.ToInt32(tb_RegValue.Text, 16);
                byte regAddress = Convert.ToByte(hex1, 16);
                // The Int16 cast keeps the low 16 bits; on a little-endian host 0x0123 becomes
                // {0x23, 0x01}, and the reversal below gives {0x01, 0x23}.
                regValue1 = BitConverter.GetBytes((Int16)regValue);
                regAddress1[0] = regAddress;

                if (tb_RegAddress.Text == "12")
                {
                    if (regValue == 0)
                    {
                        MetroMessageBox.Show(this, "Invalid register value", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                if (tb_RegAddress.Text == "11")
                {
                    MetroMessageBox.Show(this, "Cannot access this register", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (tb_RegAddress.Text == "31" || tb_RegAddress.Text == "36")
                {
                    if (regValue < 256)
                    {
                        MetroMessageBox.Show(this, "Invalid register value", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                if (BitConverter.IsLittleEndian)
                {
                    Array.Reverse(regValue1);
                }
                else if (!BitConverter.IsLittleEndian)
                {
                    Array.Reverse(regValue1);
                }
                SetRegisterValue_dcfg(regAddress1, regValue1);
                uarttransferclass.Reg_PPG = true;

                Console.WriteLine(regAddress1 + "  " + regValue1);
                gb_changeFocus.Select();
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in btn_writeDcfg_Click ****" + ex.Message);
            }
        }

        /// <summary>
        /// Blocks every key except hex digits and backspace (character 8), so typed input stays
        /// parseable in base 16.
        /// </summary>
        private void Tb_lcfgaddress_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                char ch = e.KeyChar;

                if ((ch < '0' || ch > '9') && (ch < 'A' || ch > 'F') && (ch < 'a' || ch > 'f') && ch != 8)
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Same hex-digit-and-backspace filter as Tb_lcfgaddress_KeyPress.
        /// </summary>
        private void Tb_lcfgvalue_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                char ch = e.KeyChar;

                if ((ch < '0' || ch > '9') && (ch < 'A' || ch > 'F') && (ch < 'a' || ch > 'f') && ch != 8)
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }


        /// <summary>
        /// Same hex-digit-and-backspace filter as Tb_lcfgaddress_KeyPress.
        /// </summary>
        private void Tb_RegAddress_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                char ch = e.KeyChar;

                if ((ch < '0' || ch > '9') && (ch < 'A' || ch > 'F') && (ch < 'a' || ch > 'f') && ch != 8)
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Same hex-digit-and-backspace filter as Tb_lcfgaddress_KeyPress.
        /// </summary>
        private void Tb_RegValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                char ch = e.KeyChar;

                if ((ch < '0' || ch > '9') && (ch < 'A' || ch > 'F') && (ch < 'A' || ch > 'F') && (ch < 'a' || ch > 'f') && ch != 8)
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Restores the default PPG configuration through PPG_INITIALIZE under LCFG_PURPOSE. It
        /// refuses while is_ppg_playclicked is true or PPG_APPLICATION is in sensorList; on success
        /// it sets Reg_PPG, updates the "HR Apps" view and reports success.
        /// </summary>
        private void Btn_default_lcfg_Click(object sender, EventArgs e)
        {
            try
            {
                if (driverclass.is_ppg_playclicked == false)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    if (uarttransferclass.sensorList.Contains("PPG_APPLICATION"))
                    {
                        MetroMessageBox.Show(this, "Stop Playback/Logging to set default configuration", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        gb_changeFocus.Select();
                        return;
                    }
                    this.generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.LCFG_PURPOSE;
                    uarttransferclass.PPG_INITIALIZE();
                    uarttransferclass.Reg_PPG = true;
                    views = ViewsMEFHandler.Instance;
                    views.Update("HR Apps", true);

                    driverclass.calibrationStatus("Default Lcfg Loaded Successfully", string.Empty, driverclass.MESSAGE_PAUSE);
                    Cursor.Current = Cursors.Default;
                }
                else
                {
                    MetroMessageBox.Show(this, "Stop playing to set default configuration", "Stop Playing", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                gb_changeFocus.Select();
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in btn_default_lcfg_Click ****" + ex.Message);
            }
        }

        /// <summary>
        /// Dcfg version of Btn_loadlcfg_Click: it refuses while dcfgAccess is true or
        /// SENSORADPD_APPLICATION is in sensorList, needs a .dcfg file whose first line contains
        /// "#ADPD", sets DCFG_PURPOSE before loading, and on finishing sets Reg_PPG and reports
        /// success. It does not re-read registers or update the view.
        /// </summary>
        private void Btn_loaddcfg_Click(object sender, EventArgs e)
        {
            try
            {
                if (!dcfgAccess)
                {
                    if(uarttransferclass.sensorList.Contains("SENSORADPD_APPLICATION"))
                    {
                        MetroMessageBox.Show(this, "To Load the DCFG, Stop Playback/Logging and then try Load Configuration", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        gb_changeFocus.Select();
                        return;
                    }
                    using (OpenFileDialog openFileDialog1 = new OpenFileDialog() { Filter = "Device Cfg files (*.dcfg)|*.dcfg*", FilterIndex = 1, RestoreDirectory = true, DefaultExt = "dcfg", InitialDirectory = ApplicationDirectory + "cfg" })
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        if (loadName == true)
                        {
                            return;
                        }
                        try
                        {
                            if (openFileDialog1.ShowDialog() == DialogResult.OK)
                            {
                                if (!dcfgAccess)
                                {
                                    generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.DCFG_PURPOSE;

                                    loadName = true;
                                    string path = openFileDialog1.FileName;
                                    extension = Path.GetExtension(path);
                                    variable = Path.GetFileName(path);

                                    // Check for valid file extension.
                                    if (extension.ToLower() == ".dcfg")
                                    {
                                        Cursor.Current = Cursors.WaitCursor;

                                        using (StreamReader configFileReader = new StreamReader(path))
                                        {
                                            string firstLine;
                                            if ((firstLine = configFileReader.ReadLine()) != null)
                                            {
                                                if (firstLine.Contains("#ADPD"))
                                                {
                                                    Console.WriteLine("##########################");
                                                }
                                                else
                                                {
                                                    MetroMessageBox.Show(this, "Invalid Configuration File", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                                    loadName = false;
                                                    return;
                                                }
                                            }
                                        }
                                        if (!ExecuteLoadConfig_DCFG(openFileDialog1.FileName))
                                        {
                                            ExceptionPrint.PrintError(GetType().Name, MethodInfo.GetCurrentMethod().Name, "Unable to Load Device Configuration File", true);
                                        }

                                        if (loadName)
                                        {
                                            uarttransferclass.Reg_PPG = true;
                                            driverclass.calibrationStatus("Dcfg Loaded Successfully", string.Empty, driverclass.MESSAGE_PAUSE);
                                            loadName = false;
                                        }

                                        Cursor.Current = Cursors.Default;



                                    }
                                    else
                                    {
                                        loadName = false;
                                        MetroMessageBox.Show(this, "Unable to load " + extension + " file.\nPlease select .dcfg file", "Invalid File");
                                    }
                                }
                                else
                                {
                                    MetroMessageBox.Show(this, "To Load the DCFG, PPG should be in STOP condition", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            loadName = false;
                            Console.WriteLine("exception = " + ex);
                        }
                    }
                }
                else
                {
                    MetroMessageBox.Show(this, "To Load the DCFG, PPG should be in STOP condition", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                gb_changeFocus.Select();
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in btn_loaddcfg_Click ****" + ex.Message);
            }
        }
     
        /// <summary>
        /// Saves the dcfg registers with the "#ADPD" header under DCFG_PURPOSE; ApplicationType
        /// stays at DCFG_PURPOSE afterwards, whereas the register dump switches it back to
        /// LCFG_PURPOSE.
        /// </summary>
        private void Btn_savedcfg_Click(object sender, EventArgs e)
        {
            try
            {
                saveFileDialog1 = new SaveFileDialog() { Filter = "Device Cfg files (*.dcfg)|*.dcfg*", FilterIndex = 1, RestoreDirectory = true, OverwritePrompt = true, DefaultExt = "dcfg", InitialDirectory = ApplicationDirectory + "cfg" };

                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {

                    generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.DCFG_PURPOSE;
                    Cursor.Current = Cursors.WaitCursor;
                    if (!SaveDevCfg_DCFG(saveFileDialog1.FileName))
                    {
                        ExceptionPrint.PrintError(GetType().Name, MethodInfo.GetCurrentMethod().Name, "Unable to Save Device Configuration File", true);
                    }
                    Cursor.Current = Cursors.Default;

                    driverclass.calibrationStatus("Dcfg Saved Successfully", string.Empty, driverclass.MESSAGE_PAUSE);

                }
                gb_changeFocus.Select();
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in btn_savedcfg_Click ****" + ex.Message);
            }
        }

        /// <summary>
        /// Dumps all 128 dcfg addresses to a text file the user picks; DumpInfo is cleared first so
        /// it holds only this run, and ApplicationType is set to DCFG_PURPOSE for the dump and back
        /// to LCFG_PURPOSE afterwards.
        /// </summary>
        private void Btn_reg_dump_Click(object sender, EventArgs e)
        {

            try
            {

                saveFileDialog1 = new SaveFileDialog() { Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*", FilterIndex = 1, RestoreDirectory = true, OverwritePrompt = true, DefaultExt = "txt", InitialDirectory = ApplicationDirectory + "cfg" };

                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    DumpInfo.Clear();
                    Cursor.Current = Cursors.WaitCursor;
                    generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.DCFG_PURPOSE;
                    Dump_reg(saveFileDialog1.FileName);

                    Cursor.Current = Cursors.Default;

                    MetroMessageBox.Show(this, "Register Dumped Successfully", "Register Dump Success", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.LCFG_PURPOSE;
                }
                gb_changeFocus.Select();

            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in btn_reg_dump_Click ****" + ex.Message);
            }
        }

        /// <summary>
        /// Same PPG_INITIALIZE call under LCFG_PURPOSE as Btn_default_lcfg_Click, but the
        /// sensorList check looks for SENSORADPD_APPLICATION instead of PPG_APPLICATION.
        /// </summary>
        private void Btn_default_dcfg_Click(object sender, EventArgs e)
        {
            try
            {
                if (driverclass.is_ppg_playclicked == false)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    if (uarttransferclass.sensorList.Contains("SENSORADPD_APPLICATION"))
                    {
                        MetroMessageBox.Show(this, "Stop Playback/Logging to set default configuration", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        gb_changeFocus.Select();
                        return;
                    }
                    this.generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.LCFG_PURPOSE;
                    uarttransferclass.PPG_INITIALIZE();
                    uarttransferclass.Reg_PPG = true;
                    views = ViewsMEFHandler.Instance;
                    views.Update("HR Apps", true);

                    driverclass.calibrationStatus("Default Dcfg Loaded Successfully", string.Empty, driverclass.MESSAGE_PAUSE);
                }
                else
                {
                    MetroMessageBox.Show(this, "Stop playing to set default configuration", "Stop Playing", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                gb_changeFocus.Select();
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in btn_default_dcfg_Click ****" + ex.Message);
            }
        }

        /// <summary>
        /// Only while is_ppg_started is set: fetches the CTR value through a ref argument, zeroed
        /// first so a call that leaves it unset shows "0", and shows it in hex.
        /// </summary>
        private void Btn_get_ctr_Click(object sender, EventArgs e)
        {
            try
            {
                ctrValue = 0;
                if (uarttransferclass.is_ppg_started)
                {
                    uarttransferclass.Get_CTR_Value(ref ctrValue);

                    tb_ctr.Text = ctrValue.ToString("X");
                }
                else
                {
                    MetroMessageBox.Show(this, "PPG sensor is not started to get CTR.\nPlease start PPG sensor", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                gb_changeFocus.Select();
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in btn_get_ctr_Click ****" + ex.Message);
            }
        }

        /// <summary>
        /// Only while is_ppg_started is set: fetches three metrics values through ref arguments,
        /// each zeroed first, and shows each in hex.
        /// </summary>
        private void Btn_get_metrics_Click(object sender, EventArgs e)
        {
            try
            {
                metrics1 = 0;
                metrics2 = 0;
                metrics3 = 0;
                if (uarttransferclass.is_ppg_started)
                {
                    uarttransferclass.Get_S_Metrics(ref metrics1, ref metrics2, ref metrics3);

                    tb_metrics1.Text = metrics1.ToString("X");
                    tb_metrics2.Text = metrics2.ToString("X");
                    tb_metrics3.Text = metrics3.ToString("X");
                }
                else
                {
                    MetroMessageBox.Show(this, "PPG sensor is not started to get metrics.\nPlease start PPG sensor", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                gb_changeFocus.Select();
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in btn_get_metrics_Click ****" + ex.Message);
            }
        }

        /// <summary>
        /// Requests state info for the stage typed in hex and shows the ten returned values in hex,
        /// all zeroed before the call; the typed stage also overwrites currentState.
        /// </summary>
        private void Btn_state_info_Click(object sender, EventArgs e)
        {
            try
            {
                if (uarttransferclass.is_ppg_started)
                {
                    if (tb_state_info.Text != string.Empty)
                    {
                        state1 = state2 = state3 = state4 = state5 = state6 = state7 = state8 = state9 = state10 = 0;
                        // Convert.ToByte limits the stage to two hex digits, 0x00–0xFF; "100"
                        // throws OverflowException and is only logged.
                        currentState = Convert.ToByte(tb_state_info.Text, 16);
                        uarttransferclass.Get_State_Info(currentState, ref state1, ref state2, ref state3, ref state4, ref state5, ref state6, ref state7, ref state8, ref state9, ref state10);

                        tb_state1.Text = state1.ToString("X");
                        tb_state2.Text = state2.ToString("X");
                        tb_state3.Text = state3.ToString("X");
                        tb_state4.Text = state4.ToString("X");
                        tb_state5.Text = state5.ToString("X");
                        tb_state6.Text = state6.ToString("X");
                        tb_state7.Text = state7.ToString("X");
                        tb_state8.Text = state8.ToString("X");
                        tb_state9.Text = state9.ToString("X");
                        tb_state10.Text = state10.ToString("X");
                    }
                    else
                    {
                        MetroMessageBox.Show(this, "Stage field is empty. Please Enter Valid stage", "Enter Stage", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    MetroMessageBox.Show(this, "PPG sensor is not started to get state info.\nPlease start PPG sensor", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                gb_changeFocus.Select();
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in btn_state_info_Click ****" + ex.Message);
            }
        }

        /// <summary>
        /// Same hex-digit-and-backspace filter as Tb_lcfgaddress_KeyPress.
        /// </summary>
        private void Tb_state_info_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                char ch = e.KeyChar;

                if ((ch < '0' || ch > '9') && (ch < 'A' || ch > 'F') && (ch < 'a' || ch > 'f') && ch != 8)
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Reads one lcfg register over UART. It returns 0 when the read throws, so to callers such
        /// as WriteToLcfgFile a failed read looks the same as a register holding 0.
        /// </summary>
        public uint GetRegisterValue(byte regAddress)
        {
            uint regValue = 0;
            try
            {
                uarttransferclass.Read_lcfgRegister(regAddress, ref regValue);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return regValue;
        }

        /// <summary>
        /// Reads a two-byte dcfg register. On reported success it returns the bytes as ReadRegister
        /// delivers them, and callers reverse them; on failure or exception it returns null, which
        /// every caller must handle.
        /// </summary>
        public byte[] GetRegisterValue_dcfg(byte[] regAddress)
        {
            int length = 2;
            bool status = false;
            try
            {
                byte[] regValue = new byte[length];
                status = uarttransferclass.ReadRegister(regAddress, length, out regValue);
                if (status)
                {
                    return regValue;
                }
                ExceptionPrint.PrintError(GetType().Name, MethodInfo.GetCurrentMethod().Name, "Operation Failed", false);
            }
            catch (Exception ex)
            {
                Console.WriteLine("GetRegisterValue_dcfg " + ex.ToString());
                return null;
            }
            return null;
        }

        /// <summary>
        /// Sends one lcfg write; it logs any exception and returns true in every case.
        /// </summary>
        public bool SetRegisterValue(byte regAddress, uint value)
        {
            try
            {
                uarttransferclass.Lcfg_WriteRegiser(regAddress, value);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return true;
        }

        /// <summary>
        /// Sends a two-byte dcfg write; the caller supplies the address array and the value bytes
        /// already in send order. Exceptions are logged through ExceptionPrint and the console and
        /// not passed on.
        /// </summary>
        public void SetRegisterValue_dcfg(byte[] regAddress, byte[] value)
        {
            int length = 2;
            try
            {
                uarttransferclass.WriteRegister(regAddress, length, value);
            }
            catch (Exception ex)
            {
                ExceptionPrint.PrintError(GetType().Name, MethodInfo.GetCurrentMethod().Name, "Operation Failed", false);
                Console.WriteLine(ex.Message);
            }
        }
    }
}
