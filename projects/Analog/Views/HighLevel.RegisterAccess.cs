/*
 * Reads and writes single device registers typed as hex address and value, dumps the register map
 * to a text file, and switches the device between a register set loaded from cfg\toggle.dcfg and a
 * snapshot of the values it replaced. Read_Register and the fallback path of Write_Register use
 * GetRegisterValue_dcfg and SetRegisterValue_dcfg, which move two bytes at a time through
 * uarttransferclass. When the address matches an entry in m_rc.m_regBindingListAll, Write_Register
 * writes by register name instead. After a write it raises change flags (slot mode, operating
 * mode, LED, sample rate), runs the CTR callbacks and refreshes the views. Every address written
 * or read is added to uarttransferclass.registersToSave. The toggle dictionaries are shared by
 * Register_Toggle, ApplyToggleCfg and LoadToggleFile, and m_lock guards their fill and their
 * application.
 */
using Analog.DriverClasses;
using Analog.NetworkTransferClass;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Configuration;
using Analog.CfgSupport;
using Analog.Register;
using Analog.Generic;
using MetroFramework;
using MetroFramework.Forms;

namespace Analog.Views
{
    public partial class HighLevel : MetroForm
    {
        //Instance Getter
        public static HighLevel Instance
        {
            get { return m_instance; }
        }

        #region ExportREGISTER_INFO
        private List<EfuseInfoClass> lst_efuseInfoDetails = new List<EfuseInfoClass>();
        #endregion

        private ToolStripMenuItem menuRefresh = new ToolStripMenuItem("Refresh Selected");
        private ToolStripMenuItem mnuRefreshAll = new ToolStripMenuItem("Refresh All");
        private ToolStripMenuItem menuRegisterDump = new ToolStripMenuItem("Register Dump");
        private ToolStripMenuItem menuRegisterDumpInfo = new ToolStripMenuItem("Register Dump Info");
        private int previous_index_SlotA = 0, previous_index_SlotB = 0;

        /*
         * CTR register values change USING WRITE REGISTER.
         */
        string Pulse_Period_A = "31";
        /// <summary>
        /// These addresses are hex text without a prefix; ApplyCTRChange compares them as exact
        /// strings against whatever is in tb_RegAddress, so "31" matches but "031" does not.
        /// </summary>
        string Pulse_Period_B = "36";
        string AFE_TRIM_A = "42";
        string AFE_TRIM_B = "44";
        string PULSE_OFFSET_A = "30";
        string PULSE_OFFSET_B = "35";
        string BPF_Control_A = "43";
        string BPF_Control_B = "45";

        /// <summary>Validating bits Position</summary>
        private int[] position_validate = new int[16];
        /// <summary>
        /// Address-to-value pairs copied from toggle.dcfg by LoadToggleFile; Register_Toggle writes
        /// them to the device on every other call.
        /// </summary>
        private readonly Dictionary<ushort, ushort> m_toggleFile = new Dictionary<ushort, ushort>();
        /// <summary>
        /// Device values read just before m_toggleFile is applied, keyed by the same addresses; the
        /// next Register_Toggle call writes them back.
        /// </summary>
        private readonly Dictionary<ushort, ushort> m_toggleBackupFile = new Dictionary<ushort, ushort>();
        /// <summary>
        /// Held while LoadToggleFile fills m_toggleFile and for the whole of ApplyToggleCfg, so a
        /// dictionary is never applied while it is being filled.
        /// </summary>
        private readonly object m_lock = new Object();

        private string slotSLOT_OFF = "ADPDDrv_SLOT_OFF";
        /// <summary>
        /// Scratch value for Write_Register: reset to 0 at entry, then set to the typed value, then
        /// to the value read back from the device.
        /// </summary>
        private int value = 0;
        public ushort FieldValue = 0;
        private double Total_power = 0.0;
        private double Ivdd_Avg = 0.0;
        private double Vdd = 1.8;
        private int fieldrowIndex = 0;
        private double IledA_Avg = 0.0;
        private double IledB_Avg = 0.0;
        private double VledA = 0.0;
        private double VledB = 0.0;
        private double DataRate = 0.0;
        private int Num_Channels = 4;
        public string calcODR = "";
        public string measuredODR = "";
        public string droppedSamples = "";
        private int LedA_offset = 0;
        private int LedA_period = 0;
        private int pulsecount_A = 0;
        private int LedB_offset = 0;
        private int LedB_period = 0;
        private int pulsecount_B = 0;
        private double QprocX = 0.0;
        private double TslotA = 0.0;
        private double TslotB = 0.0;
        private double I_AfeA = 0.0;
        private double I_AfeB = 0.0;
        private double scaleA = 0.0;
        private double scaleB = 0.0;
        private double I_ledA_pk = 0.0;
        private double I_ledB_pk = 0.0;
        private double LEDCOARSE = 0.0;
        private double LEDFINE = 0.0;
        private double LEDSCALE = 0.0;
        private Int32 RegLedcoarse = 0;
        private Int32 RegLedfine = 0;
        private Int32 RegLedscale = 0;
        private Int32 Ledwidth_A = 0;
        private Int32 Ledwidth_B = 0;
        private bool SlotA_Disable = false;
        private bool SlotB_Disable = false;
        private bool LedA_Disable = false;
        private bool LedB_Disable = false;
        public StringBuilder m_powerinfo = new StringBuilder();
        private StringBuilder reg_dump_info = new StringBuilder();
        private int MAX_VAL = 65536;
        public double timeinsec_inc = 0.0;
        public double datarate = 0.0;
        private string path = "";
        private int[] LEDCurrentValues_1 = { 25, 40, 55, 70, 85, 100, 115, 130, 145, 160, 175, 190, 205, 220, 235, 250 };
        private int[] LEDCurrentValues_2 = { 25, 40, 55, 70, 85, 100, 115, 130, 145, 160, 175, 190, 205, 220, 235, 250 };
        private int[] LEDCurrentValues_3 = { 25, 40, 55, 70, 85, 100, 115, 130, 145, 160, 175, 190, 205, 220, 235, 250 };
        /// <summary>
        /// Eight power-of-two factors, 1 through 128, one per index.
        /// </summary>
        private int[] decimationRate = { 1, 2, 4, 8, 16, 32, 64, 128 };
        public double CalcODR = 0.0;
        public double constantCap = 470.0;
        private string No_Pulse_RegValue = "";
        /// <summary>
        /// Holds the value typed for address 31 or 36 after it is parsed as a 16-bit signed number
        /// in Write_Register.
        /// </summary>
        private int convert = 0;
        /// <summary>
        /// Address in the "(XX)" form, two uppercase hex digits in parentheses, which
        /// Write_Register looks for inside the register binding names.
        /// </summary>
        private string UserRegValue = "";
        private string editValue = null;
        private string m_currentRegName = null;
        /// <summary>
        /// Set at the start of the toggle work in Register_Toggle and tested near its end; the
        /// configuration label is reset to "No File Selected" only when it is false at that test.
        /// </summary>
        private bool browse_click = false;
        private bool m_finalDestroy = false;
        private string operating_modeA = "Normal";
        private string operating_modeB = "Normal";
        public bool is_applyclick = false;
        private bool isWindowOpen = false;
        private List<string> regNamesList = new List<string>();
        private List<string> regNamesList1 = new List<string>();
        private List<int> regValue = new List<int>();
        private bool b_slotmodechange = false;
        /// <summary>
        /// Set true by Write_Register (address 11, or 0F with bit 0 set) and by Register_Toggle;
        /// none of the methods here set it back to false.
        /// </summary>
        public bool is_slotmode_change = false;
        public bool is_operatingmode_change = false;
        public bool is_led_change = false;
        public bool is_fft_sample_changed = false;
        /// <summary>
        /// Flips on each Register_Toggle that gets past its checks: true means the toggle set was
        /// just applied, false means the backup was just restored.
        /// </summary>
        public bool Clicked_Once = false;
        /// <summary>
        /// Makes Register_Toggle read toggle.dcfg only on its first run; later runs reuse whatever
        /// m_toggleFile already holds.
        /// </summary>
        private bool loadToggle = false;
        public bool is_PowerCalcInfo_open = false;
        public bool is_DumpRegInfo_open = false;
        public bool is_HighLevelConfig_hidden = false;
        private List<string> regControlList = new List<string>();
        private List<string> regDumpList = new List<string>();
        private List<string> bitMapControlList = new List<string>();
        /// <summary>
        /// Callback that ApplyCTRChange runs after the CTR one, once a CTR register address has
        /// been written; it is skipped when null.
        /// </summary>
        private UpdateUVParameterDelegate UpdateuVParameter = null;
        private Analog.Views.HighLevel.Smoke_UpdateCTRParameterDelegate UpdateCTRParameter = null;
        private SaveFileDialog saveFileDialog1 = null;
        private List<int> list_SlotA = new List<int>();
        private List<int> list_SlotB = new List<int>();

        /// <summary>
        /// Lets the owning code plug in the callback that ApplyCTRChange runs after the CTR
        /// callback.
        /// </summary>
        public UpdateUVParameterDelegate UpdateUVParameterDelValue
        {
            get { return UpdateuVParameter; }
            set { UpdateuVParameter = value; }
        }

        /// <summary>
        /// Lets the owning code plug in the callback that ApplyCTRChange runs first when a CTR
        /// register address is written.
        /// </summary>
        public Analog.Views.HighLevel.Smoke_UpdateCTRParameterDelegate UpdateCTRParameterDelValue
        {
            get { return UpdateCTRParameter; }
            set { UpdateCTRParameter = value; }
        }

        /// <summary>
        /// Read_Register, Write_Register and dump_reg reach the device through uarttransferclass
        /// for raw two-byte transfers and through m_rc for access by register name.
        /// </summary>
        private M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        private M2M2CommandSerializer m2m2_class = M2M2CommandSerializer.Instance;
        private readonly DriverClass m_driverclass = DriverClass.Instance;
        private readonly DevCfgClass m_cfgsupport = DevCfgClass.Instance;
        protected BitValuesClass m_bvc = new BitValuesClass();
        public RegisterClass m_rc = RegisterClass.ADPDRegInstance;
        private M2M2CommandSerializer m2m2_cmd = M2M2CommandSerializer.Instance;
        private MathOperation mathOperationInst = MathOperation.Instance;

        /// <summary>
        /// Name of the binding entry Write_Register is examining; it keeps the last examined name
        /// after the loop ends.
        /// </summary>
        string RegName = "";
        string[] RegAddress1 = new string[2];
        /// <summary>
        /// Result of splitting RegName at spaces; element 0, the text before the first space, is
        /// the key that m_rc uses for the register. Being a field, it keeps its contents between
        /// writes.
        /// </summary>
        string[] RegAddress = new string[2];

        string extension = "";

        public int DroppedSamples = 0;
        int Drops = 0;
        public int curr_seqN_B = 0, curr_seqN = 0;
        bool handleFirstClickOnActivated = false;

        #region CONSTRUCTOR
        /// <summary>
        /// InitializeComponent must run first because every later step touches controls;
        /// CTR_RegParams is filled before any write can reach ApplyCTRChange.
        /// </summary>
        public HighLevel()
        {

            InitializeComponent();
            AddCTRParamstoList();
            BitField = new List<bitmapeditor.BitMapFieldBit>();
            // Keeps the form no larger than the primary screen: a 1400-pixel-wide form on a
            // 1366-pixel screen becomes 1366 wide, and height is clamped the same way.
            int width = Screen.PrimaryScreen.Bounds.Width;
            int height = Screen.PrimaryScreen.Bounds.Height;
            if (width < this.Width)
                this.Width = width;
            if (height < this.Height)
                this.Height = height;
            // Serializer commands from this form go out under the SENSORADPDCL application type;
            // Read_Register and Write_Register set it again before each transfer.
            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPDCL_APPLICATION;
        }
        #endregion

        /// <summary>
        /// Shows a computed LED current as the product of three terms taken from the coarse combo
        /// index, the fine trackbar value and the scale combo index. With coarse index 2, fine
        /// value 10 and scale index 1: 50.3 + 19.8*2 = 89.9, 0.74 + 0.022*10 = 0.96, scale term
        /// 1.0, so the box shows "86.30".
        /// </summary>
        private void led1_final_current_change()
        {
            try
            {
                int Selectedindex_coarse = cmb_ledcoarse_slotA.SelectedIndex;
                int currnetvalue = trb_ledA.Value;
                // The tooltip shows the raw trackbar position, not the computed current.
                toolTipHighLevel.SetToolTip(trb_ledA, currnetvalue.ToString());
                int scaleresult = cmb_scale_factor_A.SelectedIndex;
                float coarseresult, fineresult, scaleresult1 = 0.0F;
                coarseresult = 50.3F + (19.8F * Selectedindex_coarse);
                fineresult = (0.74F + (0.022F * currnetvalue));
                // The scale term depends on the chip id. Index 0 gives 0.4 below 2326 and 0.1
                // otherwise; index 1 gives 1.0 in both branches.
                if (m_driverclass.chipid < 2326)
                {
                    scaleresult1 = (0.4F + (0.6F * scaleresult));
                }
                else
                {
                    scaleresult1 = (0.1F + (0.9F * scaleresult));
                }
                tb_final_led1.Text = (coarseresult * fineresult * scaleresult1).ToString("F2");
                tb_final_led1.ForeColor = System.Drawing.Color.Red;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return;
        }

        #region Due to ADPD_SmokeVSM App
        /// <summary>
        /// Shows the value of the register whose hex address is in tb_RegAddress. It reads two
        /// bytes, reverses them on little-endian hosts and prints each byte as two hex digits, so a
        /// returned {0x34, 0x12} is shown as "1234".
        /// </summary>
        private void Read_Register()
        {
            try
            {
                if (tb_RegAddress.Text == "")
                {
                    MetroMessageBox.Show(this, "Address field is empty. Please enter valid address", "Enter Address", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    tbl_HighLevelControls.Select();
                    return;
                }
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPDCL_APPLICATION;
                byte[] recRdValue;
                string RegValue = "";
                byte[] data_recRdValue = new byte[1];
                string val_regaddress = "";
                val_regaddress = tb_RegAddress.Text;
                // Text that is not hex, or that is above FF, throws; the outer catch only logs the
                // error, and no message box appears.
                byte regaddress = Convert.ToByte(val_regaddress, 16);
                data_recRdValue[0] = regaddress;
                // A byte cannot be negative, so only the 127 upper limit actually rejects
                // addresses here.
                if (regaddress >= 0 && regaddress <= 127)
                {
                    recRdValue = GetRegisterValue_dcfg(data_recRdValue);
                    // When the read fails or returns nothing, RegValue stays empty and the value
                    // box is cleared.
                    if (recRdValue != null && recRdValue.Length != 0)
                    {
                        if (BitConverter.IsLittleEndian)
                            Array.Reverse(recRdValue);
                        StringBuilder str = new StringBuilder(recRdValue.Length);
                        foreach (byte byt in recRdValue)
                            str.Append(string.Format("{0:x2}", byt));
                        RegValue = str.ToString();
                    }
                    tb_RegValue.Text = RegValue.ToUpper();
                    // Records the address so it is included in the set of registers to save, with
                    // no duplicates.
                    if (!uarttransferclass.registersToSave.Contains((ushort)data_recRdValue[0]))
                    {
                        uarttransferclass.registersToSave.Add((ushort)data_recRdValue[0]);
                    }
                }
                else
                {
                    MetroMessageBox.Show(this, "Invalid register address", "Invalid Address", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    tb_RegValue.Text = "";
                }
                tbl_HighLevelControls.Select();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return;
        }

        #endregion

        /// <summary>
        /// Builds the list of CTR register addresses used as the trigger set in ApplyCTRChange. It
        /// replaces any previous list and holds the eight address strings declared above.
        /// </summary>
        private void AddCTRParamstoList()
        {
            try
            {
                CTR_RegParams = new List<string>();
                CTR_RegParams.Add(Pulse_Period_A);
                CTR_RegParams.Add(Pulse_Period_B);
                CTR_RegParams.Add(AFE_TRIM_A);
                CTR_RegParams.Add(AFE_TRIM_B);
                CTR_RegParams.Add(PULSE_OFFSET_A);
                CTR_RegParams.Add(PULSE_OFFSET_B);
                CTR_RegParams.Add(BPF_Control_A);
                CTR_RegParams.Add(BPF_Control_B);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in ApplyCTRChange API in RegisterAccessClass.cs Highlevel " + e);
            }

        }

        /// <summary>
        /// Runs the CTR callback and then the uV callback when the written address text is one of
        /// the CTR addresses. A null callback is skipped, and exceptions are only logged.
        /// </summary>
        private void ApplyCTRChange(string regAddress)
        {
            try
            { 
            // CTR_RegParams is null until the constructor has called AddCTRParamstoList.
            if (CTR_RegParams != null)
            {
                if (CTR_RegParams.Contains(regAddress))
                {
                        UpdateCTRParameter?.Invoke();
                        UpdateuVParameter?.Invoke();
                }
            }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in ApplyCTRChange API in RegisterAccessClass.cs Highlevel " + e);
            }
        }

        /// <summary>
        /// Writes the hex value in tb_RegValue to the hex address in tb_RegAddress. It first
        /// applies address-specific checks, then writes by name through the first binding whose
        /// name contains "(XX)", and falls back to a raw two-byte write when no binding matches.
        /// Afterwards it refreshes the views, raises change flags and runs the CTR callbacks.
        /// </summary>
        private void Write_Register()
        {
            try
            {
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPDCL_APPLICATION;
                value = 0;
                string val_regaddress = "";
                bool b = false;
                if (tb_RegAddress.Text == "")
                {
                    MetroMessageBox.Show(this, "Register address is empty", "Invalid Address", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    tbl_HighLevelControls.Select();
                    return;
                }
                // SLOT_MODE (address 11) may not be changed while ADPD data is being logged to a
                // file.
                if (tb_RegAddress.Text == "11")
                {
                    if (uarttransferclass.is_LogfileOpen && uarttransferclass.sensorList.Contains("SENSORADPD_APPLICATION"))
                    {
                        MetroMessageBox.Show(this, "Some of the ADPD Configuration cannot be changed during logging is in progress.\nPlease uncheck the ADPD in logging to change the ADPD configuration", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        tbl_HighLevelControls.Select();
                        return;
                    }
                }
                // Outside the OPTICAL VSM type, addresses 31 and 36 need a value of at least 100
                // decimal (0x64). "0050" (80) is rejected, and "FFFF" parses as -1 in Int16 and is
                // rejected too.
                if (ConfigurationManager.AppSettings["VSM_TYPE"] != "OPTICAL")
                {
                    if (tb_RegAddress.Text == "36" || tb_RegAddress.Text == "31")
                    {
                        No_Pulse_RegValue = tb_RegValue.Text;
                        convert = Convert.ToInt16(No_Pulse_RegValue, 16);
                        UserRegValue = "(" + tb_RegAddress.Text.ToUpper() + ")";
                        val_regaddress = tb_RegAddress.Text.ToUpper();
                        if (convert < 100)
                        {
                            MetroMessageBox.Show(this, "Invalid register value", "Invalid Value", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            tbl_HighLevelControls.Select();
                            return;
                        }
                    }
                }
                // Pads a one-digit address, so "f" becomes "(0F)" and "0F"; this makes
                // single-digit input match two-digit binding names.
                if (tb_RegAddress.Text.Length < 2)
                {
                    UserRegValue = "(0" + tb_RegAddress.Text.ToUpper() + ")";
                    val_regaddress = "0" + tb_RegAddress.Text.ToUpper();
                }
                else
                {
                    UserRegValue = "(" + tb_RegAddress.Text.ToUpper() + ")";
                    val_regaddress = tb_RegAddress.Text.ToUpper();
                }
                // This numeric address is the one added to registersToSave after a name-based
                // write.
                int byte_regaddress = Convert.ToInt16(val_regaddress, 16);
                if (tb_RegValue.Text == "")
                {
                    MetroMessageBox.Show(this, "Register Value is empty", "Invalid Value", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    tbl_HighLevelControls.Select();
                    return;
                }
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPDCL_APPLICATION;
                byte[] reg_addr = new byte[1];
                byte[] regdata;
                int Int_regvalue;
                string regAddressText = "";
                regAddressText = tb_RegAddress.Text;
                // Parsed as Int32 from hex, then cut to 16 bits for the raw path: "12345" gives
                // 0x12345, which becomes 0x2345 in regdata.
                Int_regvalue = Convert.ToInt32(tb_RegValue.Text, 16);
                byte regaddress = Convert.ToByte(regAddressText, 16);
                reg_addr[0] = regaddress;
                if (regaddress >= 0 && regaddress <= 127)
                {
                    regdata = BitConverter.GetBytes((Int16)Int_regvalue);
                    // Scans the whole binding list. The loop ends at the break after a successful
                    // update; if that update throws, scanning continues with the next entry.
                    for (int i = 0; i < m_rc.m_regBindingListAll.Count; i++)
                    {
                        RegName = m_rc.m_regBindingListAll[i].Name;
                        if (RegName.Contains(UserRegValue))
                        {
                            // Register 12 is kept within 1..500: 0 is replaced by "0001", and
                            // "0200" (512) is replaced by "01F4" with a message. The value is then
                            // parsed again from the text box.
                            if (UserRegValue == "(12)")
                            {
                                if (Int_regvalue == 0)
                                {
                                    tb_RegValue.Text = "0001";
                                }
                                else if (Int_regvalue > 500)
                                {
                                    MetroMessageBox.Show(this, "Invalid register value", "Invalid Value", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    tb_RegValue.Text = "01F4";
                                }
                            }
                            Int_regvalue = Convert.ToInt32(tb_RegValue.Text, 16);
                            // On this path, addresses 31 and 36 need at least 256 (0x100), a
                            // stricter limit than the 100 checked earlier.
                            if (tb_RegAddress.Text == "31" || tb_RegAddress.Text == "36")
                            {
                                if (Int_regvalue < 256)
                                {
                                    MetroMessageBox.Show(this, "Invalid register value", "Invalid Value", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    tbl_HighLevelControls.Select();
                                    return;
                                }
                            }
                            if (BitConverter.IsLittleEndian)
                                Array.Reverse(regdata);
                            // Taken from the matched binding name, so the register name and not
                            // the typed address drives the named write and the view updates.
                            RegAddress = RegName.Split(' ');
                            value = Convert.ToInt32(tb_RegValue.Text, 16);
                            m_rc.I2CSetRegisterValue(RegAddress[0], value);
                            b = true;
                            // A value with bit 0 set on register 0F (0x0001 or 0x0003, but not
                            // 0x0002) reloads every register view, marks slot mode as changed and
                            // resets the configuration label to "No File Selected".
                            if ((UserRegValue == "(0F)" || UserRegValue == "(0f)") && ((1 == (value & 0x1))))
                            {
                                m_rc.UpdateRegisterView("All", true);
                                RefreshViewControl();
                                is_slotmode_change = true;
                                lbl_cfg.Text = "No File Selected";
                                uarttransferclass.cfg_file = "No File Selected";
                            }
                            if (!uarttransferclass.registersToSave.Contains((ushort)byte_regaddress))
                            {
                                uarttransferclass.registersToSave.Add((ushort)byte_regaddress);
                            }
                            // The value read back from the device, not the typed value, is what
                            // ends up in the binding list and the field views.
                            value = (ushort)m_rc.I2CGetRegisterValue(RegAddress[0], true);
                            UpdateHighLevelView(RegAddress[0]);
                            SelectedFieldViewUpdate(RegAddress[0]);
                            if (UserRegValue == "(12)" || UserRegValue == "(15)")
                            {
                                // Both operands are integers, so the division truncates: 1000/2
                                // and 1001/2 both give 500 with no warning, while 1003/2 gives 501
                                // and warns. The sample rate and the filter instances are rebuilt
                                // either way.
                                double convert_to_sampfreq = (int)num_sampfrequency.Value / Convert.ToInt32(cmb_decrate.SelectedItem);
                                if (convert_to_sampfreq > 500)
                                {
                                     MetroMessageBox.Show(this, "Sampling\u00A0frequency\u00A0is\u00A0higher\u00A0than\u00A0the\u00A0maximum\u00A0limit(500Hz)", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                                is_fft_sample_changed = true;
                                updateSampleRate();
                                mathOperationInst.CreateAllFilterTypeInstance();
                            }
                            if (UserRegValue == "(11)") //SLOT_MODE
                            {
                                is_slotmode_change = true;
                            }
                            // Writes to any of these six addresses mark the operating mode as
                            // changed and rerun set_operatingmode.
                            if (UserRegValue == "(43)" || UserRegValue == "(45)" || UserRegValue == "(58)" || UserRegValue == "(5A)" || UserRegValue == "(17)" || UserRegValue == "(1D)")
                            {
                                is_operatingmode_change = true;
                                set_operatingmode();
                            }
                            // Float width values are written only while the high-level
                            // configuration panel is visible.
                            if (!is_HighLevelConfig_hidden)
                            {
                                if (UserRegValue == "(3E)")
                                {
                                    write_FloatWidthA();
                                }
                                if (UserRegValue == "(3F)")
                                {
                                     write_FloatWidthB();
                                }
                            }
                            // Addresses 30 or 5E update the slot A float time, and addresses 35 or
                            // 59 update slot B.
                            if (UserRegValue == "(30)" || UserRegValue == "(5E)")
                            {
                                set_Float1TimeA();
                            }
                            if (UserRegValue == "(35)" || UserRegValue == "(59)")
                            {
                                set_Float1TimeB();
                            }
                            // Stores the read-back value as "0x" plus four uppercase hex digits,
                            // for example 0x01F4; the break ends the scan only when this succeeds.
                            try
                            {
                                m_rc.m_regBindingListAll[i].Value = "0x" + value.ToString("X4");
                                break;
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine("Invalid Register Address");
                                Console.WriteLine("ex " + ex);
                            }
                        }
                    }
                    // No binding matched, so the bytes are written raw. On little-endian hosts
                    // GetBytes gives {0x34, 0x12} for 0x1234, and reversing sends {0x12, 0x34},
                    // high byte first.
                    if (b == false)
                    {
                        if (BitConverter.IsLittleEndian)
                            Array.Reverse(regdata);
                        SetRegisterValue_dcfg(reg_addr, regdata);
                        if (UserRegValue == "(11)") //SLOT_MODE
                        {
                            is_slotmode_change = true;
                        }
                    }
                    // Writing address 14 queues PD_SELECT and runs the apply step as though Apply
                    // had been pressed.
                    if (UserRegValue == "(14)")
                    {
                        is_led_change = true;
                        regControlList.Add("PD_SELECT");
                        OnApplyClicked();
                    }
                    uarttransferclass.Reg_ADPD = true;
                    // Calls the refresh handler directly with null sender and args, so the handler
                    // must not depend on them.
                    btn_Refresh_Click(null, null);
                    if (m_driverclass.m_currentview.ToString() == "ADPD")
                    {
                        m_views.Update("ADPD Device", true);
                    }
                    if (m_driverclass.m_currentview.ToString() == "SMOKE")
                    {
                        m_views.Update("Smoke Device", true);
                    }

                    // Receives the raw address text, so whether the CTR callbacks run depends on
                    // the exact form that was typed.
                    ApplyCTRChange(tb_RegAddress.Text);
                    // Because RegAddress is a field, after a raw write this uses the name from the
                    // most recent name-based write, which is null before any such write.
                    SelectedFieldViewUpdate(RegAddress[0]);
                    UpdateNumOfPulse();
                    UpdateSamplingFrequency();
                    colorchange_black(false);
                }
                else
                {
                    MetroMessageBox.Show(this, "Invalid register address", "Invalid Address", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    tb_RegValue.Text = "";
                }
                tbl_HighLevelControls.Select();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return;
        }

        #region RAW_DATA
        /// <summary>
        /// Reads two bytes from the register address in the first element of RegAddress. It returns
        /// them as received when the transfer is acknowledged, and returns null on no
        /// acknowledgement or on an exception; callers must check for null.
        /// </summary>
        public byte[] GetRegisterValue_dcfg(byte[] RegAddress)
        {
            int size = 2;
            bool recievedAcknowledge = false;
            try
            {
                byte[] revData = new byte[size];
                recievedAcknowledge = uarttransferclass.ReadRegister(RegAddress, size, out revData);
                if (recievedAcknowledge)
                    return revData;
                else
                    Console.WriteLine("ERROR IN READING...");
            }
            catch (Exception e)
            {
                Console.WriteLine("GetRegisterValue_dcfg " + e.ToString());
                return null;
            }

            return null;
        }

        /// <summary>
        /// Writes two bytes in the order given; callers reverse them beforehand on little-endian
        /// hosts. A failure is only printed, so the caller gets no sign that the write failed.
        /// </summary>
        public void SetRegisterValue_dcfg(byte[] RegAddress, byte[] value)
        {
            int size = 2;
            try
            {
                uarttransferclass.WriteRegister(RegAddress, size, value);
            }
            catch
            {
                Console.WriteLine("ERROR IN WRITING");
            }
        }

        /// <summary>
        /// Writes a header line and then one line per readable register from 0x00 to 0x7F into
        /// cfgpath, skipping 0x60. It pauses 2 ms after each read. Registers whose read fails are
        /// left out of both the file and DumpInfo.
        /// </summary>
        public void dump_reg(string cfgpath)
        {
            try
            {
                int endAddress = 127;
                byte[] recRdValue;
                string RegValue = "";
                byte[] pData_recRdValue = new byte[1];
                byte regaddress;
                string val_regaddress = "", info = "";
                StreamWriter writer = new StreamWriter(cfgpath);
                if (writer == null)
                {
                    Console.WriteLine("Cannot open file");
                    tbl_HighLevelControls.Select();
                    return;
                }
                writer.WriteLine("<{0}>\t{1}", "<Addr>", "Value");
                for (int addr = 0; addr <= endAddress; addr++)
                {
                    // Going through a hex string gives back addr itself, for example 26 becomes
                    // "1A" and then 26 again.
                    val_regaddress = addr.ToString("X");
                    regaddress = Convert.ToByte(val_regaddress, 16);
                    pData_recRdValue[0] = regaddress;
                    if (regaddress >= 0 && regaddress <= 127)
                    {
                        if (regaddress == 96) //0x60 FIFO REG
                        {
                            Console.WriteLine("Skipping FIFO register");
                            continue;
                        }
                        recRdValue = GetRegisterValue_dcfg(pData_recRdValue);
                        Thread.Sleep(2);
                        if (recRdValue != null && recRdValue.Length != 0)
                        {
                            if (BitConverter.IsLittleEndian)
                                Array.Reverse(recRdValue);
                            StringBuilder str = new StringBuilder(recRdValue.Length);
                            foreach (byte byt in recRdValue)
                                str.Append(string.Format("{0:X2}", byt));
                            RegValue = str.ToString();
                            // Each line looks like "<1A>\t\t1234". The same pair is appended to
                            // register_dump.DumpInfo, which this method does not clear first.
                            writer.WriteLine("<{0}>\t\t{1}", addr.ToString("X2"), RegValue);
                            info = "<" + addr.ToString("X2") + ">  \t" + RegValue;
                            register_dump.DumpInfo.Add(info);
                        }
                    }
                }
                writer.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        #endregion

        #region Register_Toggle
        /// <summary>
        /// Each call that passes the checks alternates the device between two states. The first
        /// call snapshots the current values of the toggle addresses into m_toggleBackupFile and
        /// writes the toggle values; the next call writes the snapshot back. The views are then
        /// refreshed and the editor state is cleared.
        /// </summary>
        private void Register_Toggle()
        {
            bool is_stream_resume = false;
            string cfgFile = ApplicationDirectory + "cfg\\toggle.dcfg";
            if (uarttransferclass.playList.Contains("SENSORADPD_APPLICATION"))
            {
                MetroMessageBox.Show(this, "Stop Playback and then try Loading Configuration");
                tbl_HighLevelControls.Select();
            }
            else if (!File.Exists(cfgFile))
            {
                MetroMessageBox.Show(this, "Toggle file does not exist");
            }
            else
            {
                // The file is loaded only once; LoadToggleFile also empties m_toggleBackupFile, so
                // this must happen before any snapshot is taken.
                if (!loadToggle)
                {
                    LoadToggleFile();
                    loadToggle = true;
                }
                if (uarttransferclass.playList.Contains("SENSORADPD_APPLICATION"))
                {
                    m_driverclass.StopRawData();
                    is_stream_resume = true;
                }
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPDCL_APPLICATION;
                browse_click = true;
                if (!Clicked_Once)
                {
                    Clicked_Once = true;
                }
                else
                {
                    Clicked_Once = false;
                }
                is_slotmode_change = true;
                is_operatingmode_change = true;
                // Snapshots each toggle address while the bridge is connected and stops at the
                // first check that finds it disconnected. Addresses with no register name are left
                // out of the snapshot.
                if (Clicked_Once)
                {
                    if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPDCL_APPLICATION)
                    {
                        registerLength = m_cfgsupport.m_toggleRegisters.Count;
                    }
                    ushort AddrValue;
                    int Value;
                    ushort ModifiedValue;
                    string Value_hex;
                    string RegName;
                    foreach (ushort key in m_toggleFile.Keys)
                    {
                        if (m_cfgsupport.BridgeConnectionStatus)
                        {
                            AddrValue = key;
                            RegName = m_rc.AddresstoRegName(AddrValue);
                            if (RegName != null)
                            {
                                Value = m_rc.I2CGetRegisterValue(RegName, false);
                                Value_hex = Value.ToString("X4");
                                // A negative read formats as eight hex digits, so only the low
                                // four are kept: -1 gives "FFFFFFFF", then "FFFF", which is 65535.
                                if (Value_hex.Length == 8)
                                    Value_hex = Value_hex.Substring(4);
                                ModifiedValue = (ushort)Convert.ToUInt64(Value_hex.ToString(), 16);
                                // Adds the address on its first snapshot and overwrites it on
                                // later ones, so the backup always reflects the state just before
                                // the latest apply.
                                if (!m_toggleBackupFile.ContainsKey(AddrValue))
                                    m_toggleBackupFile.Add(AddrValue, ModifiedValue);
                                else m_toggleBackupFile[AddrValue] = ModifiedValue;
                            }
                        }
                        else break;
                    }
                    ApplyToggleCfg(m_toggleFile);
                }
                else
                {
                    ApplyToggleCfg(m_toggleBackupFile);
                }
                RefreshViewControl();
                lbl_cfg.ForeColor = Color.DarkBlue;
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                UpdateDeviceRegisters();
                // Clears the pending name, value and control lists and the address and value
                // boxes, so no edit from before the toggle is applied later.
                regValue.Clear();
                regNamesList.Clear();
                regControlList.Clear();
                bitMapControlList.Clear();
                tb_RegAddress.Clear();
                tb_RegValue.Clear();
                extension = "";
                colorchange_black(false);
                Cursor.Current = Cursors.Default;
                if (browse_click)
                {
                    browse_click = false;
                }
                else
                {
                    lbl_cfg.Text = "No File Selected";
                    uarttransferclass.cfg_file = "No File Selected";
                }
                // Streaming is restarted only if this call stopped it.
                if (is_stream_resume)
                {
                    m_driverclass.Start_RawData();
                }
                tbl_HighLevelControls.Select();
            }
        }

        /// <summary>
        /// Writes each address in the given dictionary (the parameter, which hides the field of the
        /// same name) to the register that m_rc maps it to. Unknown addresses are skipped, and a
        /// failing register is logged while the rest are still written. It returns false only for
        /// an empty dictionary.
        /// </summary>
        public bool ApplyToggleCfg(Dictionary<ushort, ushort> m_toggleFile)
        {
            lock (m_lock)
            {
                if (m_toggleFile.Count == 0)
                    return false;
                foreach (ushort key in m_toggleFile.Keys)
                {
                    string regName = m_rc.AddresstoRegName(key);
                    if (regName != null)
                    {
                        try
                        {
                            int value = m_toggleFile[key];
                            m_rc.I2CSetRegisterValue(regName, value);
                        }
                        catch (Exception ex)
                        {
                            ExceptionPrint.PrintException(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, false);
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Empties both toggle dictionaries, then copies every address and value that the
        /// configuration loader reads from cfg\toggle.dcfg into m_toggleFile. If validation or
        /// loading fails, both dictionaries stay empty, and ApplyToggleCfg then returns false
        /// without writing anything.
        /// </summary>
        public void LoadToggleFile()
        {
            string cfgFile = ApplicationDirectory + "cfg\\toggle.dcfg";
            m_toggleBackupFile.Clear();
            m_toggleFile.Clear();
            if (!m_cfgsupport.IsValidFile(cfgFile))
            {
                MetroMessageBox.Show(this, "Invalid Configuration File");
                return;
            }
            if (m_cfgsupport.LoadDevCfg(cfgFile))
            {
                lock (m_lock)
                {
                    foreach (ushort key in m_cfgsupport.m_configFile.Keys)
                    {
                        if (!m_toggleFile.ContainsKey(key))
                            m_toggleFile.Add(key, m_cfgsupport.m_configFile[key]);
                        else m_toggleFile[key] = m_cfgsupport.m_configFile[key];
                    }
                }
            }
            else
                ExceptionPrint.PrintError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "Unable to Load Device Configuration File", true);
        }
        #endregion

        #region Qmath Hypothesis
        /// <summary>
        /// Plain stored flag with no side effects; it holds only what callers assign to it.
        /// </summary>
        public bool IsWindowOpen
        {
            get
            {
                return isWindowOpen;
            }
            set
            {
                isWindowOpen = value;
            }
        }

        #endregion
    }
}
