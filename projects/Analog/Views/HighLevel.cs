/*
 * Backs a hardware configuration form: it reads a device's efuse calibration registers over I2C
 * into a grid and into four coefficient properties, attaches tooltips to every named control,
 * provides bit helpers for 16-bit slot masks, and records bit map edits until they are applied. An
 * efuse read runs in a fixed order: the info list is rebuilt, Init_efuseRead saves OP_MODE and
 * enables access, the reference register must read 4, each listed register is read, and
 * Deinit_efuseRead restores OP_MODE and clears the control registers. Register access goes through
 * m_rc and bit field merges through m_bvc. The register and efuse methods catch exceptions and log
 * them to the console instead of throwing.
 */
namespace Analog.Views
{
    using MathNet.Filtering;
    using MetroFramework.Controls;
    using MetroFramework.Forms;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Threading;
    using System.Windows.Forms;
    using Analog.Register;
    using Analog.AWSCloud;
    using System.Linq;

    public partial class HighLevel : MetroForm
    {
        private List<string> CTR_RegParams = new List<string>();
        private Action<string, string> VirtualMethod;
        private MetroTabControl tab_Config;
        private MetroTabPage tbp_HighlevelConfig;
        private TableLayoutPanel tbl_HighLevelControls;
        private GroupBox gb_highlevel;
        private MetroTabControl mtbSlotControl;
        private System.Windows.Forms.ToolStripMenuItem mnuShowHex;
        private ToolTip toolTipHighLevel;
        private MetroTabPage tbp_slot_A;
        private IContainer components;
        public System.Windows.Forms.Timer timer1;
        private MetroTabPage tbp_slot_B;

        // ADD Reg
        private const string MODULE_TYPE = "SLOTA_PD1_LOW";
        /// <summary>
        /// The first six constants are the device register names read for the efuse rows. The
        /// matching _1 constants are the display names, which UpdateGainCoeffcients also uses as
        /// switch keys, so renaming one of them changes which property receives a value.
        /// </summary>
        private const string LED1_GAIN_COEFF = "SLOTA_PD2_LOW";
        private const string LED3_GAIN_COEFF = "SLOTA_PD3_LOW";
        private const string LED1_INT_COEFF = "SLOTA_PD4_LOW";
        private const string LED3_INT_COEFF = "SLOTA_PD1_HIGH";
        private const string ECC = "SLOTB_PD3_HIGH";
        private const string MODULE_TYPE_1 = "MODULE_TYPE";
        private const string LED1_GAIN_COEFF_1 = "LED1_GAIN_COEFF";
        private const string LED3_GAIN_COEFF_1 = "LED3_GAIN_COEFF";
        private const string LED1_INT_COEFF_1 = "LED1_INT_COEFF";
        private const string LED3_INT_COEFF_1 = "LED3_INT_COEFF";
        private const string ECC_1 = "ECC";
        /// <summary>
        /// Control registers: they are saved or changed by Init_efuseRead and written back by
        /// Deinit_efuseRead around each efuse read.
        /// </summary>
        private const string OSC32K = "OSC32K";
        private const string OP_MODE = "OP_MODE";
        private const string ACCESS_CTRL = "ACCESS_CTRL";
        private const string EFUSE_CTRL = "EFUSE_CTRL";
        /// <summary>
        /// Readiness register: UpdateEfuseInfoTable reads the efuse rows only when this reads
        /// exactly 4.
        /// </summary>
        private const string REF_EFUSE = "SLOTA_PD4";



        /// <summary>
        /// Each holds bits 0 to 7 of the last efuse read of that coefficient. They start at 0 and
        /// keep their old values when the fuses are not ready, and isEfuseEnabled depends on them.
        /// </summary>
        public int LED1_GAIN_COEFF_VAL { get; set; }
        public int LED3_GAIN_COEFF_VAL { get; set; }
        public int LED1_INT_COEFF_VAL { get; set; }
        public int LED3_INT_COEFF_VAL { get; set; }

        /// <summary>
        /// Saved by Init_efuseRead before OP_MODE is forced to 1, then written back by
        /// Deinit_efuseRead. Calling Deinit without a prior Init writes back the default 0 or a
        /// stale value.
        /// </summary>
        public int OPMODE_val { get; set; }

        private ViewsMEFHandler m_views;
        private MetroLabel label43;
        private MetroLabel label42;
        private MetroLabel label14;
        private MetroLabel lblDroppedSamp;
        private MetroLabel lblCalcODR;
        private MetroLabel label44;
        private MetroLabel label41;
        private TableLayoutPanel tbl_TimingControlA;
        private Panel pl_LblLEDPulseWidth;
        private MetroLabel lbl_floatwidthA;
        private MetroLabel lbl_float1timeA;
        private Panel pl_LEDPulseWidthA;
        private NumericUpDown num_float1timeA;
        private NumericUpDown num_floatwidthA;
        private MetroLabel lbl_afewidthA;
        private NumericUpDown num_float2timeA;
        private MetroLabel lbl_PulsewidthA;
        private NumericUpDown num_AFEfineOffsetA;
        private NumericUpDown num_pulseOffsetA;
        private MetroLabel lbl_float2timeA;
        private MetroLabel lbl_PulseoffsetA;
        private NumericUpDown num_pulsewidthA;
        private NumericUpDown num_AFEwidthA;
        private MetroLabel lbl_afefineoffsetA;
        private GroupBox gb_TimingControlA;
        private MetroPanel pl_SlotA;
        public GroupBox gb_SlotFormatA;
        private GroupBox gb_TIAGainA;
        private MetroComboBox cmb_TIAgain_A;
        private MetroLabel lbl_TIAGainA;
        public MetroComboBox cmb_slotAselect;
        private MetroLabel lbl_ModeA;
        private NumericUpDown num_pulseA;
        private MetroLabel lbl_SlotMode;
        private MetroLabel lbl_NoofPulsesA;
        public Register_Dump register_dump;
        public CalculateGainandInterrupt m_gainCalcInst;
        private GroupBox gb_ledA_control;
        private TableLayoutPanel tbl_LEDControlsA;
        private TableLayoutPanel tbl_FinalILEDA;
        private MetroLabel lbl_FinalILEDA;
        private MetroTextBox tb_final_led1;
        private MetroLabel lbl_mAA;
        private TableLayoutPanel tbl_TraceBarA;
        private MetroTrackBar trb_ledA;
        private TableLayoutPanel tbl_LEDControlA;
        private MetroComboBox cmb_scale_factor_A;
        private MetroLabel lbl_LEDA;
        private MetroLabel lbl_LEDStatusA;
        private MetroComboBox cmb_ledstatus_A;
        private MetroComboBox cmb_ledcoarse_slotA;
        private MetroLabel lbl_ILEDCoarseA;
        private MetroLabel lbl_ScaleFactorA;
        private MetroComboBox cmb_LedSelect_A;
        private MetroPanel pl_SlotB;
        public GroupBox gb_SlotFormatB;
        public MetroComboBox cmb_slotBselect;
        private GroupBox gb_TIAGainB;
        private MetroLabel lbl_TIAGainB;
        private MetroComboBox cmb_TIAgain_B;
        private MetroLabel lbl_NoofPulsesB;
        private GroupBox gb_TimingControlB;
        private TableLayoutPanel tbl_TimingControlB;
        private Panel pl_LblLEDPulseWidthB;
        private MetroLabel lbl_floatwidthB;
        private MetroLabel lbl_float1timeB;
        private Panel pl_LEDPulseWidthB;
        private NumericUpDown num_float1timeB;
        private NumericUpDown num_floatwidthB;
        private MetroLabel lbl_afewidthB;
        private NumericUpDown num_float2timeB;
        private MetroLabel lbl_PulsewidthB;
        private NumericUpDown num_AFEfineOffsetB;
        private NumericUpDown num_pulseOffsetB;
        private MetroLabel lbl_float2timeB;
        private MetroLabel lbl_PulseoffsetB;
        private NumericUpDown num_pulsewidthB;
        private NumericUpDown num_AFEwidthB;
        private MetroLabel lbl_afefineoffsetB;
        private NumericUpDown num_pulseB;
        private MetroLabel lbl_ModeB;
        private MetroLabel lbl_SlotModeB;
        private GroupBox gb_ledB_control;
        private TableLayoutPanel tbl_LEDControlsB;
        private TableLayoutPanel tbl_FinalILEDB;
        private MetroLabel lbl_FinalILEDB;
        private MetroTextBox tb_final_B_ILed;
        private MetroLabel lbl_mAB;
        private TableLayoutPanel tbl_TraceBarB;
        private MetroTrackBar trb_ledB;
        private TableLayoutPanel tbl_LEDControlB;
        private MetroComboBox cmb_scale_factor_B;
        private MetroLabel lbl_LEDB;
        private MetroLabel lbl_LEDStatusB;
        private MetroComboBox cmb_ledstatus_B;
        private MetroComboBox cmb_ledcoarse_slotB;
        private MetroLabel lbl_ILEDCoarseB;
        private MetroLabel lbl_ScaleFactorB;
        private MetroComboBox cmb_LedSelect_B;

        private TableLayoutPanel tbl_RegisterConfig;
        private MetroTabPage tbp_RegisterConfig;
        private MetroGrid dgRegisters;
        private GroupBox gb_SingleRegisterControl;
        private MetroTextBox tb_RegValue;
        private MetroLabel lbl_RegisterValue;
        private MetroTextBox tb_RegAddress;
        private MetroLabel lbl_RegisterAddress;
        private ToolStrip toolStrip_controls;
        private ToolStripButton toolStrip_CloudLoad;
        private ToolStripButton toolStrip_SaveConfig;
        private ToolStripButton btn_apply;
        private ToolStripButton toolStrip_PowerCalc;
        public ToolStripButton toolStrip_LocalLoad;
        private MetroButton btn_Refresh;
        private MetroLabel lbl_loadedDCFG;
        public Label lbl_cfg;
        private Button btn_WriteRegister;
        private Button btn_ReadRegister;
        private MetroLabel lbl_regaddr_0x;
        private MetroLabel lbl_regvalue_0x;

        // prev_seq_no - AB
        public int prev_seqN;
        public int prev_seqN_B;

        private TableLayoutPanel tbl_sampfreq;
        private MetroLabel lbl_InternalAverage;
        private MetroLabel lbl_SamplingFrequency;
        private MetroLabel lblMeasODR;
        public MetroComboBox cmb_decrate;
        public NumericUpDown num_sampfrequency;

        private MetroTabPage tbp_efuseDetails;
        private MetroGrid dg_efuseDetails;

        #region BITMAP
        private int intValue;
        List<bitmapeditor.BitMapFieldBit> BitField;
        #endregion
        #region BIT_POSITION
        private const int BIT_POSITION_0 = 0;
        private const int BIT_POSITION_1 = 1;
        private const int BIT_POSITION_2 = 2;
        private const int BIT_POSITION_3 = 3;
        private const int BIT_POSITION_4 = 4;
        private const int BIT_POSITION_5 = 5;
        private const int BIT_POSITION_6 = 6;
        private const int BIT_POSITION_7 = 7;
        private const int BIT_POSITION_8 = 8;
        private const int BIT_POSITION_9 = 9;
        private const int BIT_POSITION_10 = 10;
        private const int BIT_POSITION_11 = 11;
        private const int BIT_POSITION_12 = 12;
        private const int BIT_POSITION_13 = 13;
        private const int BIT_POSITION_14 = 14;
        private const int BIT_POSITION_15 = 15;
        #endregion
        #region Power Calc
        public PowerCalculation powerCalc = null;
        #endregion
        public ushort ASIC_ID = 0;
        public int family = 0;
        private int Samp_Frequency;
        private int dec_rate;
        private int Led_selectA;
        private int Led_selectB;
        private int Led_statusA;
        private int Led_statusB;
        private int Pulse_PeriodA;
        private int Pulse_PeriodB;
        private int AFE_WidthA;
        private int AFE_WidthB;
        private decimal AFE_FineOffsetA;
        private decimal AFE_FineOffsetB;
        private int Pulse_WidthA;
        private int Pulse_WidthB;
        private int Pulse_OffsetA;
        private int Pulse_OffsetB;
        private int Ledcurrent1_index;
        private int Ledcurrent1_slotB_index;
        private int LedPercent1_index;
        private int LedPercent1_slotB_index;
        private int Track_Led1;
        private int Track_Led1_B;
        private int FloatwidthA;
        private int FloatwidthB;
        private int Float1timeA;
        private int Float1timeB;
        private int Float2timeA;
        private int Float2timeB;
        private int TIA_selectedGain_A;
        private int TIA_selectedGain_B;

        public int prev_seqN_A;
        public int curr_seqN_A;

        public void AddEfuseInfoToList()
        {
            // Clearing first keeps repeated refreshes from adding duplicate rows. The six rows
            // always come back in the same order, and the reads in this file use RegName, not
            // Address.
            try
            {
                lst_efuseInfoDetails.Clear();

                lst_efuseInfoDetails.Add(new EfuseInfoClass() { Address = "0x70", Name = MODULE_TYPE_1, RegName = MODULE_TYPE });

                lst_efuseInfoDetails.Add(new EfuseInfoClass() { Address = "0x71", Name = LED1_GAIN_COEFF_1, RegName = LED1_GAIN_COEFF });

                lst_efuseInfoDetails.Add(new EfuseInfoClass() { Address = "0x72", Name = LED3_GAIN_COEFF_1, RegName = LED3_GAIN_COEFF });

                lst_efuseInfoDetails.Add(new EfuseInfoClass() { Address = "0x73", Name = LED1_INT_COEFF_1, RegName = LED1_INT_COEFF });

                lst_efuseInfoDetails.Add(new EfuseInfoClass() { Address = "0x74", Name = LED3_INT_COEFF_1, RegName = LED3_INT_COEFF });

                lst_efuseInfoDetails.Add(new EfuseInfoClass() { Address = "0x7F", Name = ECC_1, RegName = ECC });
            }
            catch (Exception ex)

            {
                Console.WriteLine("Exception in AddEfuseInfoToList API = " + ex);
            }
        }

        public void Update_GainCalc_X()
        {
            // Stores the shared CalculateGainandInterrupt instance in m_gainCalcInst before asking
            // it for the gain calculation.
            m_gainCalcInst = CalculateGainandInterrupt.Instance;
            m_gainCalcInst.Calculate_Gain_X();
        }
        public void UpdateEfuseInfoTable()
        {
            try
            {
                // The list must be rebuilt before the loop below, because the loop writes each
                // read value into these row objects.
                AddEfuseInfoToList();
                Init_efuseRead();
                // ReadRegValue returns 0 when its read throws, so a failed read takes the
                // not-ready branch rather than reading unready fuses.
                int refEfuse_value = ReadRegValue(REF_EFUSE);
                if (refEfuse_value == 4)

                {
                    for (int i = 0; i < lst_efuseInfoDetails.Count; i++)
                    {
                        // Each row's register is read by its RegName, and bits 0 through 7 of the
                        // result are kept. For example, bit_val 10 is shown as "0x0A" because of
                        // the X2 format.
                        int r_val = m_rc.I2CGetRegisterValue(lst_efuseInfoDetails[i].RegName, false);
                        int bit_val = m_bvc.getBitValues(r_val, 0, 7);
                        string hex_val = "0x" + bit_val.ToString("X2");
                        lst_efuseInfoDetails[i].Value = hex_val;
                        // Only the four gain and interrupt coefficient rows change properties
                        // here; the MODULE_TYPE and ECC rows are only displayed.
                        UpdateGainCoeffcients(lst_efuseInfoDetails[i].Name, bit_val);
                    }
                    // The grid is bound after the loop so it shows the filled-in values. The
                    // RegName column is hidden because it holds the internal register key, not a
                    // display value.
                    dg_efuseDetails.DataSource = lst_efuseInfoDetails;
                    dg_efuseDetails.Columns["RegName"].Visible = false;
                    Console.WriteLine("Efuse register refreshed. Ready to Read gain and offset co-efficient registers");
                }
                else

                {
                    Console.WriteLine("Unable to Read EFUSE Registers -> Register 0x67 value is not equal to 0x04. Efuse registers not ready to access.");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in UpdateEfuseInfoTable API = " + ex);
            }
            finally
            {
                // Runs on both branches so the access and efuse control registers return to 0 even
                // when the fuses were not ready or a read throws.
                Deinit_efuseRead();
            }
        }

        /// <summary>
        /// Routes a value by its display name. Any other name, such as MODULE_TYPE_1 or ECC_1,
        /// reaches the default case and changes nothing.
        /// </summary>
        private void UpdateGainCoeffcients(string coeff_name, int r_value)
        {
            switch (coeff_name)
            {
                case LED1_GAIN_COEFF_1:
                    LED1_GAIN_COEFF_VAL = r_value;
                    break;
                case LED3_GAIN_COEFF_1:
                    LED3_GAIN_COEFF_VAL = r_value;
                    break;
                case LED1_INT_COEFF_1:
                    LED1_INT_COEFF_VAL = r_value;
                    break;
                case LED3_INT_COEFF_1:
                    LED3_INT_COEFF_VAL = r_value;
                    break;
                default:
                    break;
            }
        }

        public void Init_efuseRead()
        {
            int osc32k_value = 0;
            try
            {
                // OP_MODE must be captured before it is overwritten below, or Deinit_efuseRead
                // could not restore it.
                OPMODE_val = m_rc.I2CGetRegisterValue(OP_MODE, false);
                osc32k_value = m_rc.I2CGetRegisterValue(OSC32K, false);
                // The existing OSC32K value is passed with the value 1 and the field bounds 7 to
                // 7, so only that single bit field is changed. The result is written only when it
                // is below MAX_VAL, and it passes through the shared value field.
                value = m_bvc.setBitValues(osc32k_value, 1, 7, 7);
                if (value < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(OSC32K, value);
                }
                // These three writes come after the oscillator change, in this order, and
                // Deinit_efuseRead undoes them. Each one goes through WriteRegValue, so the bits
                // above 7 of each register are kept.
                WriteRegValue(OP_MODE, 0x01);
                WriteRegValue(ACCESS_CTRL, 0x01);
                WriteRegValue(EFUSE_CTRL, 0x07);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Init_efuseRead API = " + ex);
            }
        }

        public void Deinit_efuseRead()
        {
            try
            {
                // Writes back the OP_MODE saved by Init_efuseRead and zeroes both control
                // registers. Each write is independent, so a failed one is logged and the others
                // still run.
                WriteRegValue(OP_MODE, OPMODE_val);
                WriteRegValue(ACCESS_CTRL, 0x00);
                WriteRegValue(EFUSE_CTRL, 0x00);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Deinit_efuseRead API = " + ex);
            }
        }

        public bool isEfuseEnabled()
        {
            try
            {
                // Returns false only when all four coefficients are 0, for example before any
                // successful efuse read. A single nonzero coefficient makes the result true.
                if (LED1_GAIN_COEFF_VAL == 0 && LED3_GAIN_COEFF_VAL == 0 && LED1_INT_COEFF_VAL == 0 && LED3_INT_COEFF_VAL == 0)
                    return false;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in isEfuseEnabled API = " + ex);
            }
            return true;
        }

        private void WriteRegValue(string r_name, int r_value)
        {
            // Read-modify-write: the current register value is fetched so that setBitValues can
            // merge r_value into bits 0 to 7 and leave the higher bits as they were.
            int reg_value = 0;
            try
            {
                reg_value = m_rc.I2CGetRegisterValue(r_name, false);
                value = m_bvc.setBitValues(reg_value, r_value, 0, 7);
                // When the merged value is not below MAX_VAL, the write is skipped with no log or
                // error, and the register keeps its old content.
                if (value < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(r_name, value);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in WriteRegValue API = " + ex);
            }
        }

        /// <summary>
        /// Returns the raw register value, or 0 when the read throws. Callers cannot tell a real 0
        /// from a failed read.
        /// </summary>
        private int ReadRegValue(string r_name)
        {
            int reg_value = 0;
            try
            {
                reg_value = m_rc.I2CGetRegisterValue(r_name, false);
            }
            catch(Exception ex)
            {
                Console.WriteLine("Exception in WriteRegValue API = " + ex);
            }
            return reg_value;
        }

        public void ApplyToolTips()
        {
            // Runs the whole control walk once per category, in enum order. A later category that
            // returns non-empty text for a control replaces the earlier text, so the last matching
            // category wins.
            foreach (ToolTipHandler.CATEGORY val in
            Enum.GetValues(typeof(ToolTipHandler.CATEGORY)))
            {
                ApplyTooltips(this, val);
            }
        }

        private void ApplyTooltips(Control form, ToolTipHandler.CATEGORY category)
        {
            IEnumerable<Control> controls = TemplateViewClass.GetControls(form);
            foreach (Control ctrl in controls)
            {
                {


                    // Controls without a name are skipped because tooltip text is looked up by
                    // control name.
                    if (ctrl.Name != string.Empty)
                    {
                        // The is check also matches types derived from ToolStrip.
                        // SetToolTip_ToolStrip then accepts only the exact types ToolStrip,
                        // MenuStrip and StatusStrip, so items on other derived strips get no
                        // tooltip.
                        if (ctrl is System.Windows.Forms.ToolStrip)
                        {
                            SetToolTip_ToolStrip(ctrl, category);
                        }
                        else
                        {
                            SetToolTip_Controls(ctrl, category);
                        }
                    }
                }
            }
        }

        public void SetToolTip_ToolStrip(Control ctrl, ToolTipHandler.CATEGORY category)
        {
            if ((ctrl.GetType() == typeof(ToolStrip)) | (ctrl.GetType() == typeof(MenuStrip)) | (ctrl.GetType() == typeof(StatusStrip)))
            {
                // ToolStripItems are not Controls, so the shared ToolTip component cannot be used
                // for them; their own ToolTipText is set instead.
                foreach (var it in ((ToolStrip)ctrl).Items)
                {
                    string ctrl_name1 = TemplateViewClass.GetToolTipName(((ToolStripItem)it).Name, category);
                    // An empty lookup result leaves the item's current tooltip text unchanged.
                    if (ctrl_name1 != string.Empty)
                    {
                        ((ToolStripItem)it).ToolTipText = ctrl_name1;
                    }
                }
            }
        }

        public void SetToolTip_Controls(Control ctrl, ToolTipHandler.CATEGORY category)
        {
            string ctrl_name = TemplateViewClass.GetToolTipName(ctrl.Name, category);
            // An empty lookup result leaves any tooltip already set on the control by an earlier
            // category.
            if (ctrl_name != string.Empty)
            {
                toolTipHighLevel.SetToolTip(ctrl, ctrl_name);
            }
        }

        public bool Set_bit_status(ref ushort Slot, int pos)
        {
            // ORs in the mask 2 to the power pos. For example, Slot 0x0005 with pos 1 becomes
            // 0x0007. Positions 0 to 15 fit the ushort. The result is written through ref, and the
            // method returns true in every case.
            Slot = (UInt16)(Slot | (UInt16)Math.Pow(2, pos));
            return true;
        }

        public bool Clear_bit_status(ref ushort Slot, int pos)
        {
            UInt16 x;
            x = (UInt16)Math.Pow(2, pos);
            // ANDs with the inverted mask to clear one bit. For example, Slot 0x0005 with pos 0
            // becomes 0x0004; a bit that is already clear stays clear.
            Slot = (UInt16)(Slot & (~x));
            return true;
        }

        public bool Get_bit_status(UInt16 Slot, int pos)
        {
            UInt16 x = 0x01;
            // Shifts the wanted bit down to bit 0 and masks it. For example, Slot 0x0004 with pos
            // 2 gives true, and with pos 1 gives false.
            return ((Slot >> pos) & x) == 0 ? false : true;
        }

        public int Get_bit_value(UInt16 Slot, int pos)
        {
            UInt16 x = 0x01;
            // Returns the same bit as Get_bit_status, but as 0 or 1 rather than as a bool.
            return (Slot >> pos) & x;
        }

        private int registerLength;

        /// <summary>
        /// Keeps bitMapControlList and regValue as parallel lists: a register name already present
        /// has its value replaced at the same index, and a new name is appended to both lists
        /// together. This keeps each name listed once with its index matching its value. Any edit
        /// enables the apply button.
        /// </summary>
        private void BitMapEvent_Handler(object sender, EventArgs e)
        {
            try
            {
                int index = 0;
                if (bitMapControlList.Contains(m_currentRegName))
                {
                    index = bitMapControlList.IndexOf(m_currentRegName);
                    regValue[index] = FieldValue;
                }
                else
                {
                    bitMapControlList.Add(m_currentRegName);
                    regValue.Add(FieldValue);
                }
                btn_apply.Enabled = true;
            }
            catch(Exception ex)
            {
                Console.WriteLine("Error in Bit map hadnler is " + ex);
            }
        }
    }
}
