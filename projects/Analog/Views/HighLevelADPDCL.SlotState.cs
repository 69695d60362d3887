using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Analog.NetworkTransferClass;
using Analog.DriverClasses;
using Analog.CfgSupport;

namespace Analog.Views
{
    /// <summary>
    /// What the ADPD4x00 (ADPDCL) views call on their high-level window: the slot state read from
    /// the device registers (enabled slots, operating mode, pulses, sampling rates), the measured and
    /// calculated output data rates, and the refreshes after a register write or a configuration load.
    /// The per-slot registers of the ADPD4x00 start at 0x100 and repeat every 0x20 (slot A .. slot L).
    /// </summary>
    public partial class HighLevelADPDCL
    {
        public delegate void ADPD_ViewgetSlotUpdateDelegate();
        public delegate bool ADPDCL_UpdateUVParameterDelegate();
        public delegate void OnSampleRateChangedDelegate();

        public ADPD_ViewgetSlotUpdateDelegate ADPD_ViewgetSlotDelValue;
        public ADPDCL_UpdateUVParameterDelegate UpdateUVParameterDelValue;
        public OnSampleRateChangedDelegate del_OnSampleRateChanged;

        const int NO_OF_SLOTS = 12;
        const int REG_OPMODE = 0x0010;
        const int REG_TS_FREQ = 0x000D;
        const int REG_TS_FREQH = 0x000E;
        const int REG_SYS_CTL = 0x000F;
        const int SLOT_BASE = 0x0100;
        const int SLOT_STRIDE = 0x20;
        const int TS_CTRL = 0x00, TS_PATH = 0x01, LED_POW12 = 0x05, LED_POW34 = 0x06, COUNTS = 0x07, PERIOD = 0x08, INTEG_SETUP = 0x0A, DECIMATE = 0x12;

        private M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        private BitValuesClass m_bvc = new BitValuesClass();

        public static string calcODR_A = "0", calcODR_B = "0", calcODR_C = "0", calcODR_D = "0", calcODR_E = "0", calcODR_F = "0",
                             calcODR_G = "0", calcODR_H = "0", calcODR_I = "0", calcODR_J = "0", calcODR_K = "0", calcODR_L = "0";
        public string measuredODR_A = "0", measuredODR_B = "0", measuredODR_C = "0", measuredODR_D = "0", measuredODR_E = "0", measuredODR_F = "0",
                      measuredODR_G = "0", measuredODR_H = "0", measuredODR_I = "0", measuredODR_J = "0", measuredODR_K = "0", measuredODR_L = "0";
        public string droppedSamples = "0";

        /// <summary>Time-slot rate divided by the decimation (Hz).</summary>
        public double datarate;
        public double timeinsec_incPlot1, timeinsec_incPlot2;
        public double constantCap;
        public int Sampling_DecimateA, Sampling_DecimateB;
        /// <summary>Pulses (integrations) of each slot, from its COUNTS register.</summary>
        public int[] numOfPulse = new int[NO_OF_SLOTS];
        /// <summary>Output rate of each slot ("F2" text), the time-slot rate over the slot's decimation.</summary>
        public string[] SampleRates_AtoL = new string[NO_OF_SLOTS];
        /// <summary>True for a slot that is off (past the enabled time slots).</summary>
        public bool[] sbool_slotPowerStatus = new bool[NO_OF_SLOTS];
        /// <summary>The slots whose decimation a register write or configuration load changed.</summary>
        public List<SLOTX> Dec_ControlList = new List<SLOTX>();
        public bool is_fft_sample_changed;
        public bool is_operatingmode_change;
        public int prev_seqN_A, prev_seqN_B, prev_ts1, prev_ts2, prev_lvl0, prev_lvl1;

        /// <summary>Samples counted per slot since StartOdRCount, and when the count started.</summary>
        public int[] SamplesRcvd_Slot = new int[NO_OF_SLOTS];
        private DateTime odrStart = DateTime.Now;
        private bool odrCounting;

        /// <summary>
        /// Reads a register of the ADPD4x00 application (address high byte first); each register is
        /// 2 bytes, returned low byte first. Null when the device does not answer.
        /// </summary>
        public byte[] GetRegisterValue_dcfg(byte[] RegAddress)
        {
            try
            {
                ushort address = RegAddress.Length > 1 ? (ushort)((RegAddress[0] << 8) | RegAddress[1]) : RegAddress[0];
                ushort value;
                if (uarttransferclass.ReadRegisterADPDCL(address, out value))
                    return new byte[] { (byte)value, (byte)(value >> 8) };
                Console.WriteLine("ERROR IN READING...");
            }
            catch (Exception e)
            {
                Console.WriteLine("GetRegisterValue_dcfg " + e.ToString());
            }
            return null;
        }

        int ReadReg(int address)
        {
            byte[] value = GetRegisterValue_dcfg(new byte[] { (byte)(address >> 8), (byte)address });
            return value == null ? 0 : value[0] | (value[1] << 8);
        }

        static int SlotReg(int slot, int offset)
        {
            return SLOT_BASE + SLOT_STRIDE * slot + offset;
        }

        /// <summary>
        /// The operating mode of a time slot ('A'..'L') from its registers: the integration type of
        /// TS_CTRL, else the signal path of TS_PATH with PERIOD, INTEG_SETUP and the LED currents.
        /// "" when the pattern is no known mode.
        /// </summary>
        public string Slot_Opmode_determination(char slot)
        {
            int index = char.ToUpper(slot) - 'A';
            string opmode = "";
            int bit_value = m_bvc.getBitValues(ReadReg(SlotReg(index, TS_CTRL)), 12, 13);
            if (bit_value == 1)
                opmode = "DIG_INT";
            else if (bit_value == 2)
                opmode = "DIG_INT2";
            else if (bit_value == 3)
                opmode = "IMPULSE";
            else
            {
                bit_value = m_bvc.getBitValues(ReadReg(SlotReg(index, TS_PATH)), 0, 8);
                if (bit_value == 474)
                {
                    bit_value = m_bvc.getBitValues(ReadReg(SlotReg(index, PERIOD)), 12, 13);
                    opmode = bit_value == 0 ? "NORMAL" : bit_value == 2 ? "PULSE_CON" : "";
                }
                else if (bit_value == 262)
                    opmode = "TIA ADC";
                else if (bit_value == 230)
                {
                    if (m_bvc.getBitValues(ReadReg(SlotReg(index, INTEG_SETUP)), 11, 11) == 1)
                        opmode = "TIA ADCB";
                    else if (m_bvc.getBitValues(ReadReg(SlotReg(index, PERIOD)), 12, 13) == 1)
                    {
                        int pow12 = ReadReg(SlotReg(index, LED_POW12));
                        int pow34 = ReadReg(SlotReg(index, LED_POW34));
                        bool lit = m_bvc.getBitValues(pow12, 0, 6) != 0 || m_bvc.getBitValues(pow12, 8, 14) != 0 ||
                                   m_bvc.getBitValues(pow34, 0, 6) != 0 || m_bvc.getBitValues(pow34, 8, 14) != 0;
                        opmode = lit ? "FLOAT_LED" : "FLOAT_AMB";
                    }
                }
            }
            return opmode;
        }

        /// <summary>"01" for an enabled slot (SlotNum 1..12), "00" otherwise: the output format the views send with SET_SLOT.</summary>
        public string check_slotEnable(int SlotNum)
        {
            if (SlotNum < 1 || SlotNum > NO_OF_SLOTS)
                return "00";
            return sbool_slotPowerStatus[SlotNum - 1] ? "00" : "01";
        }

        /// <summary>Reads which time slots are enabled (OPMODE bits 8..11: the last enabled slot).</summary>
        public void Update_SlotEnable()
        {
            int lastSlot = m_bvc.getBitValues(ReadReg(REG_OPMODE), 8, 11);
            for (int i = 0; i < NO_OF_SLOTS; i++)
            {
                sbool_slotPowerStatus[i] = i > lastSlot;
                uarttransferclass.cl_settings.active_slot[i] = i <= lastSlot;
            }
        }

        /// <summary>Marks the slots that are off as low power in the transport's slot layout.</summary>
        public void Update_SlotLowPower()
        {
            for (int i = 0; i < NO_OF_SLOTS; i++)
                uarttransferclass.cl_settings.low_power[i] = sbool_slotPowerStatus[i];
        }

        /// <summary>Reads the pulses of each enabled slot (COUNTS bits 8..15).</summary>
        public void UpdateActiveSlot()
        {
            for (int i = 0; i < NO_OF_SLOTS; i++)
            {
                numOfPulse[i] = sbool_slotPowerStatus[i] ? 0 : m_bvc.getBitValues(ReadReg(SlotReg(i, COUNTS)), 8, 15);
            }
        }

        public void updateOpmodeCoolidge()
        {
            Update_SlotEnable();
            Update_SlotLowPower();
            is_operatingmode_change = true;
        }

        /// <summary>
        /// The time-slot rate (the clock over TS_FREQ) and each slot's output rate after its decimation
        /// (DECIMATE bits 4..10 plus one, kept as the slot's decimation for the driver's read pattern);
        /// these are also the calculated ODRs.
        /// </summary>
        public void UpdateSamplingFrequency()
        {
            int period = ReadReg(REG_TS_FREQ) | (ReadReg(REG_TS_FREQH) << 16);
            int ctrl = ReadReg(REG_SYS_CTL);
            int clk = m_bvc.getBitValues(ctrl, 2, 2) == 1 ? 1000000 : 32000;
            double tsRate = period == 0 ? 0 : (double)clk / period;
            string[] calc = new string[NO_OF_SLOTS];
            for (int i = 0; i < NO_OF_SLOTS; i++)
            {
                int decimate = m_bvc.getBitValues(ReadReg(SlotReg(i, DECIMATE)), 4, 10);
                uarttransferclass.decimationADPDCL[i] = decimate + 1;
                double rate = sbool_slotPowerStatus[i] ? 0 : tsRate / (decimate + 1);
                SampleRates_AtoL[i] = rate.ToString("F2");
                calc[i] = rate.ToString("F2");
            }
            calcODR_A = calc[0]; calcODR_B = calc[1]; calcODR_C = calc[2]; calcODR_D = calc[3]; calcODR_E = calc[4]; calcODR_F = calc[5];
            calcODR_G = calc[6]; calcODR_H = calc[7]; calcODR_I = calc[8]; calcODR_J = calc[9]; calcODR_K = calc[10]; calcODR_L = calc[11];
            datarate = tsRate;
        }

        public void StartOdRCount()
        {
            odrCounting = true;
            odrStart = DateTime.Now;
            timer1.Start();
        }

        public void StopOdRCount()
        {
            odrCounting = false;
            timer1.Stop();
        }

        public void Reset_ODRMeasurement()
        {
            Array.Clear(SamplesRcvd_Slot, 0, NO_OF_SLOTS);
            odrStart = DateTime.Now;
            droppedSamples = "0";
            uarttransferclass.Dropp_Samples = 0;
            measuredODR_A = measuredODR_B = measuredODR_C = measuredODR_D = measuredODR_E = measuredODR_F = "0";
            measuredODR_G = measuredODR_H = measuredODR_I = measuredODR_J = measuredODR_K = measuredODR_L = "0";
        }

        /// <summary>Measured ODR of each slot: the samples counted since the start over the seconds since then.</summary>
        void timer1_Tick(object sender, EventArgs e)
        {
            if (!odrCounting)
                return;
            double seconds = (DateTime.Now - odrStart).TotalSeconds;
            if (seconds <= 0)
                return;
            string[] meas = new string[NO_OF_SLOTS];
            for (int i = 0; i < NO_OF_SLOTS; i++)
                meas[i] = (SamplesRcvd_Slot[i] / seconds).ToString("F2");
            measuredODR_A = meas[0]; measuredODR_B = meas[1]; measuredODR_C = meas[2]; measuredODR_D = meas[3]; measuredODR_E = meas[4]; measuredODR_F = meas[5];
            measuredODR_G = meas[6]; measuredODR_H = meas[7]; measuredODR_I = meas[8]; measuredODR_J = meas[9]; measuredODR_K = meas[10]; measuredODR_L = meas[11];
            droppedSamples = uarttransferclass.Dropp_Samples.ToString();
        }

        /// <summary>Reads the slot state from the device and shows it.</summary>
        public void CreateView()
        {
            Update_SlotEnable();
            Update_SlotLowPower();
            UpdateActiveSlot();
            UpdateSamplingFrequency();
            RefreshViewControl();
        }

        /// <summary>Shows the configuration file, the rate and the slot table.</summary>
        public void RefreshViewControl()
        {
            lbl_cfg.Text = uarttransferclass.cfg_file;
            decimal rate = (decimal)Math.Round(datarate, 2);
            num_sampfrequency.Value = Math.Max(num_sampfrequency.Minimum, Math.Min(num_sampfrequency.Maximum, rate));
            dgSlots.Rows.Clear();
            for (int i = 0; i < NO_OF_SLOTS; i++)
            {
                if (!sbool_slotPowerStatus[i])
                    dgSlots.Rows.Add("SLOT_" + (char)('A' + i), numOfPulse[i], SampleRates_AtoL[i]);
            }
        }

        public void SelectedFieldViewUpdate(string RegName)
        {
            UpdateHighLevelView(RegName);
        }

        /// <summary>Reads the slot state again after the register regName changed.</summary>
        public void UpdateHighLevelView(string regName)
        {
            CreateView();
        }

        public void SlotMode_Refresh(object sender, EventArgs e)
        {
            CreateView();
        }

        public void btn_Refresh_Click(object sender, EventArgs e)
        {
            CreateView();
        }

        public void SW_Reset_UI_Update()
        {
            CreateView();
        }

        public void Highlevel_Grid_Color_Change()
        {
            dgSlots.DefaultCellStyle.ForeColor = Color.Black;
        }

        public void RefreshCopyPasteEvent()
        {
            RefreshViewControl();
        }

        /// <summary>The configuration file loaded (UDP load or the view's load).</summary>
        public void udp_load_UI_Update(string fileName)
        {
            lbl_cfg.Text = fileName;
            CreateView();
        }

        /// <summary>
        /// Writes a register (from the UDP control) and reads the slot state again; a write to a
        /// slot's DECIMATE register or to TS_FREQ adds the slot(s) to Dec_ControlList.
        /// </summary>
        public void udp_write_update(int regaddress, int regvalue)
        {
            try
            {
                uarttransferclass.WriteRegisterADPDCL((ushort)regaddress, (ushort)regvalue);
                if (regaddress >= SLOT_BASE && (regaddress - SLOT_BASE) % SLOT_STRIDE == DECIMATE && (regaddress - SLOT_BASE) / SLOT_STRIDE < NO_OF_SLOTS)
                    Dec_ControlList.Add((SLOTX)((regaddress - SLOT_BASE) / SLOT_STRIDE));
                else if (regaddress == REG_TS_FREQ || regaddress == REG_TS_FREQH)
                    for (int i = 0; i < NO_OF_SLOTS; i++)
                        Dec_ControlList.Add((SLOTX)i);
                CreateView();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>Software reset of the ADPD4x00 (SYS_CTL bit 15).</summary>
        public bool softwareReset()
        {
            return uarttransferclass.WriteRegisterADPDCL(REG_SYS_CTL, 0x8000);
        }

        public string[] getCloudDcfgList()
        {
            AWSCloud.CloudConfigList ADPDList = new AWSCloud.CloudConfigList();
            List<AWSCloud.DCFGFile> files = ADPDList.getADPDConfigList();
            List<string> names = new List<string>();
            foreach (AWSCloud.DCFGFile file in files)
            {
                if (file != null)
                    names.Add(file.FileName);
            }
            return names.ToArray();
        }

        /// <summary>Downloads a configuration file of the cloud to filePath; true when the download succeeded.</summary>
        public bool getCloudDcfgFile(string filePath, string fileName)
        {
            AWSCloud.CloudConfigList ADPDList = new AWSCloud.CloudConfigList();
            return ADPDList.getDownloadedCloudConfigFile(filePath, fileName);
        }
    }
}
