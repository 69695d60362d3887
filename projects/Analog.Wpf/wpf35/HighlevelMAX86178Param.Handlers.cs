using System;
using System.Windows.Media;
using MVVM_Framework;
using static Analog.Register.RegisterClass;
using static Highlevel.MainWindow;

namespace HighlevelMAX86178
{
    /// <summary>
    /// The members of the MAX86178 high-level view model its other parts call and no file held (missing in the first
    /// commit), as 031's HighlevelParam holds them: the snack bar, the controls' readback from the registers and the
    /// font colours of pending changes.
    /// </summary>
    public partial class HighlevelMAX86178Param
    {
        private System.Windows.Forms.Timer timer_status = new System.Windows.Forms.Timer();

        /// <summary>Shows a message in the window's snack bar for the given number of seconds.</summary>
        public void DisplayMessage(string message, object actionContent = null, int seconds = 3)
        {
            SnackBarContent = message;
            SnackBarActionContent = actionContent == null ? "" : actionContent.ToString();
            IsSnackBarActive = true;
            timer_status.Stop();
            timer_status.Interval = Math.Max(1, seconds) * 1000;
            timer_status.Tick -= SnackBarTimer_Tick;
            timer_status.Tick += SnackBarTimer_Tick;
            timer_status.Start();
        }

        void SnackBarTimer_Tick(object sender, EventArgs e)
        {
            timer_status.Stop();
            IsSnackBarActive = false;
        }

        /// <summary>Reads each slot's sub-sampling enable (TS_CTRL bit 15) into the controls and Slot_selection.</summary>
        private void GetSubSampleStatus()
        {
            char slot = 'A';
            for (int j = 0; j < BIT_POSITION_12; j++, slot++)
            {
                int ctrl = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_TS_CTRL_X + slot);
                sbool_sampleStatus[j] = m_bvc.getBitValues(ctrl, BIT_POSITION_15, BIT_POSITION_15) == 1;
                lst_highlevelParams[j].SUBSAMPLINGCONTROL_X = sbool_sampleStatus[j];
                if (sbool_sampleStatus[j])
                    Set_bit_status(ref Slot_selection.SubSamp_EnableDisable, j);
                else
                    Clear_bit_status(ref Slot_selection.SubSamp_EnableDisable, j);
            }
        }

        /// <summary>A slot's (1..12) decimation factor: shown, and kept in the transport for the driver's read pattern.</summary>
        private void Decimation_update(int slotNum, int decimation)
        {
            if (decimation < 1)
                decimation = 1;
            lst_highlevelParams[slotNum - 1].DECIMATIONFACTOR_X = decimation;
            uarttransferclass.decimationADPDCL[slotNum - 1] = decimation;
            dec_rate = decimation;
        }

        // Readback of a slot's (1..12) controls from its registers.
        private void num_pulses_update(int slotNum, int num_pulses)
        {
            lst_highlevelParams[slotNum - 1].NUMPULSE_X = num_pulses;
        }

        private void dark_value_update(int slotNum, int dark)
        {
            lst_highlevelParams[slotNum - 1].DARKSELECT_X = dark;
        }

        private void signal_value_update(int slotNum, int signal)
        {
            lst_highlevelParams[slotNum - 1].SIGNALSELECT_X = signal;
        }

        private void lit_value_update(int slotNum, int lit)
        {
            lst_highlevelParams[slotNum - 1].LITSELECT_X = lit;
        }

        private void afe_width_update(int slotNum, int afe_width)
        {
            lst_highlevelParams[slotNum - 1].AFE_WIDTHX = afe_width;
        }

        /// <summary>TIA gains of channel 1 (AFE_TRIM bits 0..2) and channel 2 (bits 3..5), as indexes into tiaGain_Arr.</summary>
        private void tiaGainUpdate(int slotNum, int tia_ch1, int tia_ch2)
        {
            lst_highlevelParams[slotNum - 1].TIAGAINCH1_X = tia_ch1;
            lst_highlevelParams[slotNum - 1].TIAGAINCH2_X = tia_ch2;
        }

        /// <summary>The integration offset (ns) of a slot (0..11) that is not in float mode.</summary>
        private void afe_offset_update(int slotNum, double offset)
        {
            lst_highlevelParams[slotNum].AFE_FINEOFFSETX = offset;
        }

        /// <summary>Every control of every slot and the sampling frequency back to black (no pending change).</summary>
        private void SetDefaultFontColor()
        {
            SAMPLEFREQFontColor = Brushes.Black;
            foreach (HighlevelMAX86178Param slot in lst_highlevelParams)
            {
                slot.FontColor = Brushes.Black;
                slot.CHANNEL1FontColor = slot.CHANNEL2FontColor = slot.SUBSAMPLEFontColor = slot.DECIMATIONFontColor = Brushes.Black;
                slot.NUMPULSEFontColor = slot.DARKSELECTFontColor = slot.SIGNALSELECTFontColor = slot.LITSELECTFontColor = Brushes.Black;
                slot.TIAGAINCH1FontColor = slot.TIAGAINCH2FontColor = Brushes.Black;
                slot.LEDCURRENT1FontColor = slot.LEDCURRENT2FontColor = slot.LEDCURRENT3FontColor = slot.LEDCURRENT4FontColor = Brushes.Black;
                slot.AFEWIDTHFontColor = slot.IMPULSE_OFFSETFontColor = slot.PULSE_WIDTHFontColor = slot.PULSE_OFFSETFontColor = Brushes.Black;
                slot.INTEG_OFFSETFontColor = slot.NUMOF_POINTSFontColor = slot.LED_PULSE_WIDTHFontColor = Brushes.Black;
                slot.FLOAT1TIMEFontColor = slot.FLOAT1WIDTHFontColor = slot.FLOAT2TIMEFontColor = Brushes.Black;
            }
        }

        #region MAX86178 registers
        /// <summary>A register address in hex ("88") as two bytes' worth of hex digits ("0088").</summary>
        private string GetTwoByteAddress(string address)
        {
            return address.PadLeft(4, '0');
        }

        /// <summary>The bytes of a hex string, first pair first ("0088": 0x00, 0x88).</summary>
        private byte[] GetBytes(string hex)
        {
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(hex.Substring(2 * i, 2), 16);
            }
            return bytes;
        }

        /// <summary>The bytes as hex, in order (0x01, 0x2F: "012F").</summary>
        private string GetString(byte[] bytes)
        {
            return BitConverter.ToString(bytes).Replace("-", "");
        }

        /// <summary>
        /// Reads a MAX86178 register (its address high byte first; the registers have one-byte addresses) through the
        /// transport's register read for the application set; the value high byte first. Null when the device does not answer.
        /// </summary>
        public byte[] GetRegisterValue_dcfg(byte[] RegAddress)
        {
            byte[] value;
            if (uarttransferclass.ReadRegister(new byte[] { RegAddress[RegAddress.Length - 1] }, 2, out value))
            {
                return new byte[] { value[1], value[0] };
            }
            return null;
        }

        /// <summary>Writes a MAX86178 register (address in hex) through the transport's register write.</summary>
        public bool SetRegisterValue(string address, UInt16 value)
        {
            byte register = Convert.ToByte(address, 16);
            return uarttransferclass.WriteRegister(new byte[] { register }, 2, new byte[] { (byte)(value >> 8), (byte)value });
        }
        #endregion

        /// <summary>A sampling frequency other than the one last written is a pending change (red until Apply).</summary>
        private void SampleRateChanged(int rate)
        {
            SAMPLEFREQFontColor = rate != SampleRatePrevious ? Brushes.Red : Brushes.Black;
        }
    }
}
