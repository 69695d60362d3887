using System;
using System.Windows.Forms;
using Analog.CfgSupport;
using Analog.DriverClasses;
using Analog.NetworkTransferClass;

namespace Analog.Views
{
    /// <summary>
    /// What the ECG view (021) uses of the ADPD4000 high-level window and no file held: the slot
    /// states it keeps (on, low power, decimation), the data rate, the uV capacitance, the register
    /// read it goes through, and its refresh calls.
    /// </summary>
    public partial class HighLevelADPDCL
    {
        public delegate void ADPD_ViewgetSlotUpdateDelegate();

        /// <summary>The open view's slot refresh, run after the window changed the slots.</summary>
        public ADPD_ViewgetSlotUpdateDelegate ADPD_ViewgetSlotDelValue;

        /// <summary>Per slot A..L: enabled, and in low power.</summary>
        public bool[] sbool_slotStatus = new bool[12];
        public bool[] sbool_slotPowerStatus = new bool[12];

        /// <summary>Decimation of the slots of plot A and plot B (0 off).</summary>
        public int Sampling_DecimateA, Sampling_DecimateB;

        /// <summary>Output data rate in Hz and the time between two samples in seconds.</summary>
        public double datarate = 100;
        public double timeinsec_inc = 0.01;

        /// <summary>Capacitance (pF) of the uV conversion.</summary>
        public double constantCap = 10;

        /// <summary>The FFT sample count changed since the view last rebuilt its scale.</summary>
        public bool is_fft_sample_changed;

        /// <summary>The configuration file loaded last.</summary>
        public Label lbl_cfg = new Label();

        /// <summary>The slot the open view plots.</summary>
        public string ActiveSlot = "PLOT_OFF";

        private readonly M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        private readonly M2M2CommandSerializer m2m2_class = M2M2CommandSerializer.Instance;
        private readonly BitValuesClass m_bvc = new BitValuesClass();

        /// <summary>Reads a 16-bit ADPD4000 register; null when the board did not answer.</summary>
        public byte[] GetRegisterValue_dcfg(byte[] RegAddress)
        {
            try
            {
                byte[] revData;
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPDCL_APPLICATION;
                if (uarttransferclass.ReadRegister(RegAddress, 2, out revData))
                    return revData;
                Console.WriteLine("ERROR IN READING...");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Operating mode of a slot ('A'..'L') from bits 12-13 of its time-slot control register
        /// (0x100 + 0x20 per slot): DIG_INT, DIG_INT2, IMPULSE, else NORMAL.
        /// </summary>
        public string Slot_Opmode_determination(char slot)
        {
            int address = 0x100 + 0x20 * (slot - 'A');
            byte[] value = GetRegisterValue_dcfg(new byte[] { (byte)(address >> 8), (byte)address });
            int regValue = value == null ? 0 : value[0] | (value[1] << 8);
            switch (m_bvc.getBitValues(regValue, 12, 13))
            {
                case 1: return "DIG_INT";
                case 2: return "DIG_INT2";
                case 3: return "IMPULSE";
                default: return "NORMAL";
            }
        }

        /// <summary>"01" when the slot (1..12) is on, "00" otherwise; a bad number is "00".</summary>
        public string check_slotEnable(int SlotNum)
        {
            if (SlotNum < 1 || SlotNum > 12)
                return "00";
            return sbool_slotStatus[SlotNum - 1] ? "01" : "00";
        }

        /// <summary>Takes the slots the board reported on (cl_settings) into sbool_slotStatus.</summary>
        public void Update_SlotEnable()
        {
            for (int i = 0; i < 12; i++)
                sbool_slotStatus[i] = uarttransferclass.cl_settings.active_slot[i];
        }

        /// <summary>Takes the slots the board reported in low power into sbool_slotPowerStatus.</summary>
        public void Update_SlotLowPower()
        {
            for (int i = 0; i < 12; i++)
                sbool_slotPowerStatus[i] = uarttransferclass.cl_settings.low_power[i];
        }

        /// <summary>Reads the slots again from the board and hands them to the open view.</summary>
        public void updateOpmodeCoolidge()
        {
            uarttransferclass.Coolidge_getSlot();
            uarttransferclass.get_Slot_Power();
            Update_SlotEnable();
            Update_SlotLowPower();
        }

        /// <summary>Builds the window's slot grid: the slot states from the board.</summary>
        public void CreateView()
        {
            updateOpmodeCoolidge();
        }

        public void Reset_ODRMeasurement()
        {
            uarttransferclass.SamplesRcvd_A = 0;
            uarttransferclass.SamplesRcvd_B = 0;
            uarttransferclass.Dropp_Samples = 0;
        }

        /// <summary>Reads the slots again and lets the open view rebuild its slot list.</summary>
        public void SlotMode_Refresh(object sender, EventArgs e)
        {
            updateOpmodeCoolidge();
            ADPD_ViewgetSlotDelValue?.Invoke();
        }

        public void btn_Refresh_Click(object sender, EventArgs e)
        {
            SlotMode_Refresh(sender, e);
        }

        /// <summary>Colours the slot rows: the active slot's row stands out.</summary>
        public void Highlevel_Grid_Color_Change()
        {
            UpdateActiveSlot();
        }

        /// <summary>Takes the slot the open view plots (the transport's plot_a).</summary>
        public void UpdateActiveSlot()
        {
            ActiveSlot = uarttransferclass.plot_a;
            Text = "High Level Configuration - " + ActiveSlot;
        }
    }
}
