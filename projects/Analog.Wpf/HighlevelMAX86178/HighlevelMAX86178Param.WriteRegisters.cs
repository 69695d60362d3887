/*
 * Pushes the per-slot settings edited in the high-level parameter grid down to the device's
 * registers and converts LED current codes into display values. UpdateDeviceChanges goes through
 * one setting category at a time. For each slot flagged in the matching Slot_selection mask, it
 * takes the value from lst_highlevelParams and calls a small helper. The helper reads the slot's
 * register, whose name is a base name plus the slot letter, writes the value into one bit field,
 * and writes the register back. Float-mode timing is derived from register fields written earlier,
 * so the order of the loops matters. Sample-rate writes must come before the decimation writes
 * that depend on them.
 */
using System;
using System.ComponentModel;
using System.Windows.Media;
using Analog.NetworkTransferClass;
using MVVM_Framework;

using static Highlevel.MainWindow;
namespace HighlevelMAX86178
{
    public partial class HighlevelMAX86178Param : BaseViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Applies only the categories whose per-slot flag is set in Slot_selection, so unflagged
        /// slots and fields keep their register contents. Each helper catches and prints its own
        /// exceptions, so one failed register access does not stop the later loops. The shared
        /// value field is overwritten by each step and holds the last value written when the method
        /// returns.
        /// </summary>
        public void UpdateDeviceChanges()
        {
            char slotLetter = 'A';
            // A rate change is detected against SampleRatePrevious. Only Write_Sampling_Frequency
            // updates that field, so a rejected change stays pending and is re-evaluated on the
            // next call.
            if (SAMPLING_FREQ != SampleRatePrevious)
            {
                // If any stream is currently being played, the rate is left alone and the refusal
                // is recorded in isSampleRateChangedOnPlay.
                if (m_driverclass.is_adpd_playclicked || m_driverclass.is_ppg_playclicked || m_driverclass.is_ecg_playclicked || m_driverclass.is_ppg_ecg_playclicked || m_driverclass.is_adxl_playclicked || m_driverclass.is_spo2_playclicked)
                {
                    string playbackMessage = "Sample Rate configuration change is not supported during Playback";
                    DisplayMessage(playbackMessage, null, 5);
                    isSampleRateChangedOnPlay = true;
                }
                else if (SAMPLING_FREQ > 1000)
                {
                    // Rates above 1000 are refused with a message, and no register is touched.
                    string limitMessage = "Sample Rate is supported only upto 1000";
                    DisplayMessage(limitMessage, null, 5);
                }
                else
                {
                    // The frequency must be written first, because Write_DecRate then rewrites
                    // every slot's decimation field to match.
                    Write_Sampling_Frequency();
                    Write_DecRate();
                }
            }

            slotLetter = 'A';
            // Every loop below walks slot indexes from 0 up to BIT_POSITION_12 with slotLetter
            // advancing 'A', 'B', 'C' in step. The letter picks the register name and the index
            // picks the grid row.
            for (int slot = 0; slot < BIT_POSITION_12; slot++)
            {
                if (Get_bit_status(Slot_selection.SubSamp_Decimation, slot))
                {
                    int decimation = lst_highlevelParams[slot].DECIMATIONFACTOR_X;
                    // The register field holds the factor minus one, so a grid factor of 4 is
                    // stored as 3.
                    Update_Decimation_with_GUI(ADPDCL_REG_DECIMATE_X + slotLetter.ToString(), decimation - 1);
                }
                slotLetter++;
            }

            slotLetter = 'A';
            for (int slot = 0; slot < BIT_POSITION_12; slot++)
            {
                if (Get_bit_status(Slot_selection.Led1, slot))
                {
                    // LED enable state comes from the paired *_AB masks, not from the grid row.
                    value = Get_bit_value(Slot_selection.Led1_AB, slot);
                    // LED1 and LED2 share the POW12 register, and LED3 and LED4 share POW34. The
                    // helper reads before it modifies, so enabling both LEDs of a pair in one slot
                    // keeps both bits.
                    Update_DeviceLed_with_GUI(ADPDCL_REG_LED_POW12_X + slotLetter.ToString(), value, "LED1");
                }
                if (Get_bit_status(Slot_selection.Led2, slot))
                {
                    value = Get_bit_value(Slot_selection.Led2_AB, slot);
                    Update_DeviceLed_with_GUI(ADPDCL_REG_LED_POW12_X + slotLetter.ToString(), value, "LED2");
                }
                if (Get_bit_status(Slot_selection.Led3, slot))
                {
                    value = Get_bit_value(Slot_selection.Led3_AB, slot);
                    Update_DeviceLed_with_GUI(ADPDCL_REG_LED_POW34_X + slotLetter.ToString(), value, "LED3");
                }
                if (Get_bit_status(Slot_selection.Led4, slot))
                {
                    value = Get_bit_value(Slot_selection.Led4_AB, slot);
                    Update_DeviceLed_with_GUI(ADPDCL_REG_LED_POW34_X + slotLetter.ToString(), value, "LED4");
                }
                slotLetter++;
            }

            slotLetter = 'A';
            for (int slot = 0; slot < BIT_POSITION_12; slot++)
            {
                if (Get_bit_status(Slot_selection.Led1_Current, slot))
                {
                    // The current codes are truncated to int before being written into the 7-bit
                    // current field of the shared LED power register.
                    value = (int)lst_highlevelParams[slot].LEDCURRENT1;
                    Update_DeviceLedCurrent_with_GUI(ADPDCL_REG_LED_POW12_X + slotLetter.ToString(), value, "LED1");
                }
                if (Get_bit_status(Slot_selection.Led2_Current, slot))
                {
                    value = (int)lst_highlevelParams[slot].LEDCURRENT2;
                    Update_DeviceLedCurrent_with_GUI(ADPDCL_REG_LED_POW12_X + slotLetter.ToString(), value, "LED2");
                }
                if (Get_bit_status(Slot_selection.Led3_Current, slot))
                {
                    value = (int)lst_highlevelParams[slot].LEDCURRENT3;
                    Update_DeviceLedCurrent_with_GUI(ADPDCL_REG_LED_POW34_X + slotLetter.ToString(), value, "LED3");
                }
                if (Get_bit_status(Slot_selection.Led4_Current, slot))
                {
                    value = (int)lst_highlevelParams[slot].LEDCURRENT4;
                    Update_DeviceLedCurrent_with_GUI(ADPDCL_REG_LED_POW34_X + slotLetter.ToString(), value, "LED4");
                }
                slotLetter++;
            }

            slotLetter = 'A';
            for (int slot = 0; slot < BIT_POSITION_12; slot++)
            {
                if (Get_bit_status(Slot_selection.Afe_Width, slot))
                {
                    value = (int)lst_highlevelParams[slot].AFE_WIDTHX;
                    // This runs before the float-mode loops, but those loops read AFE_WIDTHX from
                    // the grid rather than from this register.
                    Update_DeviceAFEwidth_with_GUI(ADPDCL_REG_INTEG_SETUP_X + slotLetter.ToString(), value);
                }
                slotLetter++;
            }

            slotLetter = 'A';
            for (int slot = 0; slot < BIT_POSITION_12; slot++)
            {
                if (Get_bit_status(Slot_selection.Afe_FineOffset, slot))
                {
                    // The offset is converted to register steps of 31.25, truncating. For example,
                    // 1093.75 gives 35.
                    value = (int)((double)lst_highlevelParams[slot].INTEG_OFFSETX / 31.25);
                    // CHIP400x keeps the low 5 bits above bit 8 and the higher bits in the low
                    // byte. For 35: fine = 35 & 31 = 3, coarse = 35 >> 5 & 255 = 1, value = 3 << 8
                    // | 1 = 769. Other chips keep the packed 35, with fine in the low 5 bits,
                    // which matches the layout Write_StartIntegrationTime uses for the 410x chips.
                    if (m_driverclass.chipid == uarttransferclass.CHIP400x)
                    {
                        int fineBits = value & 31;
                        int coarseBits = value >> 5 & 255;
                        value = fineBits << 8 | coarseBits;
                    }
                    Update_DeviceAFEfineoffset_with_GUI(ADPDCL_REG_INTEG_OS_X + slotLetter.ToString(), value);
                }
                slotLetter++;
            }

            slotLetter = 'A';
            for (int slot = 0; slot < BIT_POSITION_12; slot++)
            {
                if (Get_bit_status(Slot_selection.Number_of_Pulses, slot))
                {
                    value = lst_highlevelParams[slot].NUMPULSE_X;
                    // Pulse count goes into bits 0-7 of the COUNTS register; the number-of-points
                    // loop below fills bits 8 to BIT_POSITION_15 of the same register.
                    Update_DevicePulse_with_GUI(ADPDCL_REG_COUNTS_X + slotLetter.ToString(), value);
                }
                slotLetter++;
            }

            slotLetter = 'A';
            for (int slot = 0; slot < BIT_POSITION_12; slot++)
            {
                if (Get_bit_status(Slot_selection.Pulse_width, slot))
                {
                    value = (int)lst_highlevelParams[slot].PULSE_WIDTHX;
                    // Pulse width and pulse offset share the LED_PULSE register: width in the high
                    // byte, offset in bits 0-7.
                    Update_DevicePulseWidth_with_GUI(ADPDCL_REG_LED_PULSE_X + slotLetter.ToString(), value);
                }
                slotLetter++;
            }

            slotLetter = 'A';
            for (int slot = 0; slot < BIT_POSITION_12; slot++)
            {
                if (Get_bit_status(Slot_selection.Pulse_offset, slot))
                {
                    value = (int)lst_highlevelParams[slot].PULSE_OFFSETX;
                    // The offset must be in the register before the float LED loop runs, because
                    // write_FloatLED reads bits 0-7 of LED_PULSE back from the device.
                    Update_DevicePulseOffset_with_GUI(ADPDCL_REG_LED_PULSE_X + slotLetter.ToString(), value);
                }
                slotLetter++;
            }

            slotLetter = 'A';
            for (int slot = 0; slot < BIT_POSITION_12; slot++)
            {
                if (Get_bit_status(Slot_selection.Tia_Gain1, slot))
                {
                    value = lst_highlevelParams[slot].TIAGAINCH1_X;
                    // TIA gain 1 occupies bits 0-2 and gain 2 bits 3-5 of the same AFE_TRIM
                    // register, so the two loops can both apply without clobbering each other.
                    Update_DeviceTiaGain1_with_GUI(ADPDCL_REG_AFE_TRIM_X + slotLetter.ToString(), value);
                }
                slotLetter++;
            }

            slotLetter = 'A';
            for (int slot = 0; slot < BIT_POSITION_12; slot++)
            {
                if (Get_bit_status(Slot_selection.Tia_Gain2, slot))
                {
                    value = lst_highlevelParams[slot].TIAGAINCH2_X;
                    Update_DeviceTiaGain2_with_GUI(ADPDCL_REG_AFE_TRIM_X + slotLetter.ToString(), value);
                }
                slotLetter++;
            }

            slotLetter = 'A';
            for (int slot = 0; slot < BIT_POSITION_12; slot++)
            {
                if (Get_bit_status(Slot_selection.Impulse_Offset, slot))
                {
                    // Uses the same grid field as the fine offset loop, but raw, without the 31.25
                    // scaling, placed in bits 0-8 of DIGINT_LIT.
                    value = (int)lst_highlevelParams[slot].INTEG_OFFSETX;
                    Update_DeviceImpulseOffset_with_GUI(ADPDCL_REG_DIGINT_LIT_X + slotLetter.ToString(), value);
                }
                slotLetter++;
            }

            slotLetter = 'A';
            for (int slot = 0; slot < BIT_POSITION_12; slot++)
            {
                if (Get_bit_status(Slot_selection.Number_Of_Points, slot))
                {
                    value = lst_highlevelParams[slot].NUMPOINTS_X;
                    Update_DeviceNumberofPoints_with_GUI(ADPDCL_REG_COUNTS_X + slotLetter.ToString(), value);
                }
                slotLetter++;
            }

            slotLetter = 'A';
            for (int slot = 0; slot < BIT_POSITION_12; slot++)
            {
                // Float timing applies only to slots whose mode label contains "FLOAT". This write
                // changes the pulse width and then recomputes the modulation offset, integration
                // start and period from it.
                if (Get_bit_status(Slot_selection.LEDPulse_Width, slot) && lst_highlevelParams[slot].LBL_SLOTMODE.Contains("FLOAT"))
                {
                    value = (int)lst_highlevelParams[slot].LED_PULSE_WIDTHX;
                    Update_DeviceLEDPulseWidth_with_GUI(ADPDCL_REG_LED_PULSE_X + slotLetter.ToString(), value, slotLetter, slot);
                }
                slotLetter++;
            }

            slotLetter = 'A';
            for (int slot = 0; slot < BIT_POSITION_12; slot++)
            {
                // The ambient float timing also rewrites the MOD_PULSE offset, the integration
                // offset register and the period. For a slot flagged both here and in the LED
                // pulse loop above, these later writes replace the earlier ones.
                if (Get_bit_status(Slot_selection.Float1_Time, slot) && lst_highlevelParams[slot].LBL_SLOTMODE.Contains("FLOAT"))
                {
                    write_Float1timeA(slotLetter, slot);
                }
                slotLetter++;
            }

            slotLetter = 'A';
            for (int slot = 0; slot < BIT_POSITION_12; slot++)
            {
                if (Get_bit_status(Slot_selection.Float2_Time, slot) && lst_highlevelParams[slot].LBL_SLOTMODE.Contains("FLOAT"))
                {
                    value = (int)lst_highlevelParams[slot].FLOAT2TIME;
                    // Recomputes only the period field, from FLOAT2TIME and the current modulation
                    // width.
                    write_Float2timeA(slotLetter, slot);
                }
                slotLetter++;
            }

            for (int slot = 0; slot < BIT_POSITION_12; slot++)
            {
                // Resets every row's font colour to black once the pending edits have been pushed.
                lst_highlevelParams[slot].FontColor = Brushes.Black;
            }
        }

        /// <summary>
        /// Turns the LED1 and LED2 codes of one slot into currents with LED_Current_Calculation and
        /// stores them as strings in the row's display labels.
        /// </summary>
        private void Led_Current12_Update(int slotNum)
        {
            Calculate_Led_Current_Update(slotNum);
            int ledCode1 = (int)lst_highlevelParams[slotNum].LEDCURRENT1;
            int ledCode2 = (int)lst_highlevelParams[slotNum].LEDCURRENT2;
            double current = LED_Current_Calculation(ledCode1);
            lst_highlevelParams[slotNum].LBL_LEDCURRENT1X = current.ToString();
            current = LED_Current_Calculation(ledCode2);
            lst_highlevelParams[slotNum].LBL_LEDCURRENT2X = current.ToString();
        }

        /// <summary>
        /// Does the same for LED3 and LED4.
        /// </summary>
        private void Led_Current34_Update(int slotNum)
        {
            Calculate_Led_Current_Update(slotNum);
            int ledCode3 = (int)lst_highlevelParams[slotNum].LEDCURRENT3;
            int ledCode4 = (int)lst_highlevelParams[slotNum].LEDCURRENT4;
            double current = LED_Current_Calculation(ledCode3);
            lst_highlevelParams[slotNum].LBL_LEDCURRENT3X = current.ToString();
            current = LED_Current_Calculation(ledCode4);
            lst_highlevelParams[slotNum].LBL_LEDCURRENT4X = current.ToString();
        }

        /// <summary>
        /// Adds the four LED current codes of one slot and truncates the sum to ushort.
        /// </summary>
        private ushort Calculate_Led_Current(int slot)
        {
            return (ushort)(lst_highlevelParams[slot].LEDCURRENT1 + lst_highlevelParams[slot].LEDCURRENT2 + lst_highlevelParams[slot].LEDCURRENT3 + lst_highlevelParams[slot].LEDCURRENT4);
        }

        private ushort Calculate_Led_Current_Update(int slot)
        {
            return (ushort)(lst_highlevelParams[slot].LEDCURRENT1 + lst_highlevelParams[slot].LEDCURRENT2 + lst_highlevelParams[slot].LEDCURRENT3 + lst_highlevelParams[slot].LEDCURRENT4);
        }

        /// <summary>
        /// Reprograms the timeslot frequency registers from the oscillator selection in SYS_CTL.
        /// SYS_CTL is read from the register binding list, not from the device. Exceptions are
        /// printed and swallowed, in which case SampleRatePrevious is not updated.
        /// </summary>
        public void Write_Sampling_Frequency()
        {
            int lowWord = 0;
            int highWord = 0;
            int oscSelect = 0;
            int bit1 = 0;
            int bit0 = 0;
            try
            {
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD;
                LFOS = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_SYS_CTL);
                // Bit 2 selects the oscillator, and bits 1 and 0 are checked against that
                // selection.
                oscSelect = m_bvc.getBitValues(LFOS, 2, 2);
                bit1 = m_bvc.getBitValues(LFOS, 1, 1);
                bit0 = m_bvc.getBitValues(LFOS, 0, 0);
                // Select 0 gives 32000 whatever bit 0 holds, and select 1 with bit 1 set gives
                // 1000000. Select 1 with bit 1 clear matches no branch and keeps the previous
                // LOWFREQ_OSC.
                if (oscSelect == 0 && bit0 == 1)
                {
                    LOWFREQ_OSC = 32000;
                }
                else if (oscSelect == 1 && bit1 == 1)
                {
                    LOWFREQ_OSC = 1000000;
                }
                else if (oscSelect == 0 && bit0 == 0)
                {
                    LOWFREQ_OSC = 32000;
                }
                // The divider is oscillator ticks per sample. For example, 32000 / 100 Hz = 320
                // goes entirely into the low word with a high word of 0, while 1000000 / 10 Hz =
                // 100000 puts 1 in the high word.
                double divider = (double)LOWFREQ_OSC / (double)SAMPLING_FREQ;
                lowWord = (ushort)divider;
                highWord = (ushort)((int)divider >> 16 & 65535);
                m_rc.I2CSetRegisterValue(ADPDCL_REG_TS_FREQ, lowWord);
                m_rc.I2CSetRegisterValue(ADPDCL_REG_TS_FREQH, highWord);
                m_rc.I2CGetRegisterValue(ADPDCL_REG_TS_FREQH, true);
                // Recording the rate here is what stops UpdateDeviceChanges from writing it again
                // on the next call.
                SampleRatePrevious = SAMPLING_FREQ;
                isSampleFreqUpdated = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// For every slot, this writes the grid's decimation factor and clears bit fields in the
        /// DATA_FORMAT and DATA2 registers. Each register is read, modified, and written back only
        /// when it stays below MAX_VAL. There is no try/catch here, so an exception reaches the
        /// caller.
        /// </summary>
        public void Write_DecRate()
        {
            int decimation = 0;
            char slotLetter = 'A';
            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD;
            // This loop counts slots from 1, so grid rows are indexed with slot - 1 while
            // slotLetter still starts at 'A'.
            for (int slot = 1; slot <= BIT_POSITION_12; slot++)
            {
                decimation = Convert.ToInt32(lst_highlevelParams[slot - 1].DECIMATIONFACTOR_X);
                value = (ushort)m_rc.I2CGetRegisterValue(ADPDCL_REG_DECIMATE_X + slotLetter.ToString(), false);
                // Stores factor minus one in bits 4 to BIT_POSITION_10, the same encoding
                // Update_Decimation_with_GUI uses.
                value = (ushort)m_bvc.setBitValues(value, decimation - 1, 4, BIT_POSITION_10);
                if (value < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(ADPDCL_REG_DECIMATE_X + slotLetter.ToString(), value);
                }
                value = (ushort)m_rc.I2CGetRegisterValue(ADPDCL_REG_DATA_FORMAT_X + slotLetter.ToString(), false);
                // Clears bits 3-7 and bits BIT_POSITION_11 to BIT_POSITION_15 of DATA_FORMAT.
                value = (ushort)m_bvc.setBitValues(value, 0, 3, 7);
                value = (ushort)m_bvc.setBitValues(value, 0, BIT_POSITION_11, BIT_POSITION_15);
                if (value < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(ADPDCL_REG_DATA_FORMAT_X + slotLetter.ToString(), value);
                }
                value = (ushort)m_rc.I2CGetRegisterValue(ADPDCL_REG_DATA2_X + slotLetter.ToString(), false);
                // Clears bits 3-7 of DATA2.
                value = (ushort)m_bvc.setBitValues(value, 0, 3, 7);
                if (value < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(ADPDCL_REG_DATA2_X + slotLetter.ToString(), value);
                }
                slotLetter++;
            }
            // dec_rate ends up holding the last slot's factor. Clearing is_internalAvg_changed
            // stops UpdateSamplingRate_FromChipView from calling this method again for the same
            // change.
            dec_rate = decimation;
            is_internalAvg_changed = false;
        }

        /// <summary>
        /// Entry point for a rate chosen in the chip view. It writes the frequency registers
        /// directly, then syncs SAMPLING_FREQ and runs the same follow-up writes as the grid path.
        /// It then refreshes the register view with UpdateDeviceRegisters and disables Apply.
        /// Exceptions are printed and swallowed.
        /// </summary>
        public void UpdateSamplingRate_FromChipView(double samp_freq, double pLFOsc)
        {
            double divider = 0d;
            int lowWord = 0;
            int highWord = 0;
            try
            {
                // Rounds first, so 99.6 Hz is treated as 100 Hz.
                samp_freq = Math.Round(samp_freq);
                // Only 0 and 1 pick an oscillator. Any other value keeps whatever lfOsc already
                // holds.
                if (pLFOsc == 0d)
                {
                    lfOsc = 32000;
                }
                else if (pLFOsc == 1d)
                {
                    lfOsc = 1000000;
                }
                divider = lfOsc / samp_freq;
                lowWord = (ushort)divider;
                highWord = (ushort)((int)divider >> 16 & 65535);
                m_rc.I2CSetRegisterValue(ADPDCL_REG_TS_FREQ, lowWord);
                m_rc.I2CSetRegisterValue(ADPDCL_REG_TS_FREQH, highWord);
                m_rc.I2CGetRegisterValue(ADPDCL_REG_TS_FREQH, true);
                // Dividing back recovers the rounded rate, which becomes SAMPLING_FREQ.
                samp_freq = lfOsc / divider;
                SAMPLING_FREQ = (int)samp_freq;
                // A new rate calls Write_Sampling_Frequency, which rewrites TS_FREQ from the
                // SYS_CTL bits rather than from pLFOsc. If only the internal averaging changed,
                // only the decimation fields are rewritten.
                if (SAMPLING_FREQ != SampleRatePrevious)
                {
                    Write_Sampling_Frequency();
                    Write_DecRate();
                }
                else if (is_internalAvg_changed)
                {
                    Write_DecRate();
                }
                UpdateDeviceRegisters();
                IsApplyEnabled = false;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in UpdateSamplingRate API = " + ex.ToString());
            }
        }

        /// <summary>
        /// Writes the whole mux selection into INPUT_CFG with no field masking, then refreshes the
        /// register view and disables Apply.
        /// </summary>
        public void UpdateMuxSelection_FromChipView(int muxSelection)
        {
            m_rc.I2CSetRegisterValue(ADPDCL_REG_INPUT_CFG, muxSelection);
            UpdateDeviceRegisters();
            IsApplyEnabled = false;
        }

        /// <summary>
        /// Sets only bit BIT_POSITION_15 of the named register to regValue.
        /// </summary>
        private void Update_SubSampEnableDisable_with_GUI(string regName, int regValue)
        {
            try
            {
                int regData = 0;
                regData = (ushort)m_rc.I2CGetRegisterValue(regName, false);
                regData = (ushort)m_bvc.setBitValues(regData, regValue, BIT_POSITION_15, BIT_POSITION_15);
                if (regData < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(regName, regData);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Writes an already-decremented decimation into bits 4 to BIT_POSITION_10.
        /// </summary>
        private void Update_Decimation_with_GUI(string regName, int regValue)
        {
            try
            {
                int regData = 0;
                regData = (ushort)m_rc.I2CGetRegisterValue(regName, false);
                regData = (ushort)m_bvc.setBitValues(regData, regValue, 4, BIT_POSITION_10);
                if (regData < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(regName, regData);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Sets the enable bit of one LED in a shared power register: bit 7 for LED1 or LED3, and
        /// bit BIT_POSITION_15 for LED2 or LED4. Any other LED name leaves the register value
        /// unchanged, but it is still written back.
        /// </summary>
        private void Update_DeviceLed_with_GUI(string regName, int regValue, string LED)
        {
            try
            {
                int regData = 0;
                regData = (ushort)m_rc.I2CGetRegisterValue(regName, false);
                switch (LED)
                {
                    case "LED1":
                    case "LED3":
                        regData = (ushort)m_bvc.setBitValues(regData, regValue, 7, 7);
                        break;
                    case "LED2":
                    case "LED4":
                        regData = (ushort)m_bvc.setBitValues(regData, regValue, BIT_POSITION_15, BIT_POSITION_15);
                        break;
                }
                if (regData < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(regName, regData);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Writes the current code into bits 0-6 for LED1 or LED3, or bits 8 to BIT_POSITION_14 for
        /// LED2 or LED4. Any other name writes the register back unchanged.
        /// </summary>
        private void Update_DeviceLedCurrent_with_GUI(string regName, int regValue, string LED)
        {
            try
            {
                int regData = 0;
                regData = (ushort)m_rc.I2CGetRegisterValue(regName, false);
                switch (LED)
                {
                    case "LED1":
                    case "LED3":
                        regData = (ushort)m_bvc.setBitValues(regData, regValue, 0, 6);
                        break;
                    case "LED2":
                    case "LED4":
                        regData = (ushort)m_bvc.setBitValues(regData, regValue, 8, BIT_POSITION_14);
                        break;
                }
                if (regData < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(regName, regData);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// AFE width occupies bits 0-4, so only widths that fit five bits survive as entered.
        /// </summary>
        private void Update_DeviceAFEwidth_with_GUI(string regName, int regValue)
        {
            try
            {
                int regData = 0;
                regData = (ushort)m_rc.I2CGetRegisterValue(regName, false);
                regData = (ushort)m_bvc.setBitValues(regData, regValue, 0, 4);
                if (regData < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(regName, regData);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Writes bits 0-7. Unlike most helpers, it reads the register with the second argument
        /// true.
        /// </summary>
        private void Update_DeviceAFEoffset_with_GUI(string regName, int regValue)
        {
            try
            {
                int regData = 0;
                regData = (ushort)m_rc.I2CGetRegisterValue(regName, true);
                regData = (ushort)m_bvc.setBitValues(regData, regValue, 0, 7);
                if (regData < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(regName, regData);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Writes the packed fine and coarse offset built in UpdateDeviceChanges into bits 0 to
        /// BIT_POSITION_12.
        /// </summary>
        private void Update_DeviceAFEfineoffset_with_GUI(string regName, int regValue)
        {
            try
            {
                int regData = 0;
                regData = (ushort)m_rc.I2CGetRegisterValue(regName, true);
                regData = (ushort)m_bvc.setBitValues(regData, regValue, 0, BIT_POSITION_12);
                if (regData < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(regName, regData);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Pulse width goes into bits 8 to BIT_POSITION_15 of LED_PULSE, leaving the offset byte
        /// intact.
        /// </summary>
        private void Update_DevicePulseWidth_with_GUI(string regName, int regValue)
        {
            try
            {
                int regData = 0;
                regData = (ushort)m_rc.I2CGetRegisterValue(regName, false);
                regData = (ushort)m_bvc.setBitValues(regData, regValue, 8, BIT_POSITION_15);
                if (regData < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(regName, regData);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Pulse count goes into bits 0-7.
        /// </summary>
        private void Update_DevicePulse_with_GUI(string regName, int regValue)
        {
            try
            {
                int regData = 0;
                regData = (ushort)m_rc.I2CGetRegisterValue(regName, false);
                regData = (ushort)m_bvc.setBitValues(regData, regValue, 0, 7);
                if (regData < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(regName, regData);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Pulse offset goes into bits 0-7 of LED_PULSE, leaving the width byte intact.
        /// </summary>
        private void Update_DevicePulseOffset_with_GUI(string regName, int regValue)
        {
            try
            {
                int regData = 0;
                regData = (ushort)m_rc.I2CGetRegisterValue(regName, false);
                regData = (ushort)m_bvc.setBitValues(regData, regValue, 0, 7);
                if (regData < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(regName, regData);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Gain 1 goes into bits 0-2.
        /// </summary>
        private void Update_DeviceTiaGain1_with_GUI(string regName, int regValue)
        {
            try
            {
                int regData = 0;
                regData = (ushort)m_rc.I2CGetRegisterValue(regName, false);
                regData = (ushort)m_bvc.setBitValues(regData, regValue, 0, 2);
                if (regData < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(regName, regData);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Gain 2 goes into bits 3-5.
        /// </summary>
        private void Update_DeviceTiaGain2_with_GUI(string regName, int regValue)
        {
            try
            {
                int regData = 0;
                regData = (ushort)m_rc.I2CGetRegisterValue(regName, false);
                regData = (ushort)m_bvc.setBitValues(regData, regValue, 3, 5);
                if (regData < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(regName, regData);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Writes bits 0-8.
        /// </summary>
        private void Update_DeviceImpulseOffset_with_GUI(string regName, int regValue)
        {
            try
            {
                int regData = 0;
                regData = (ushort)m_rc.I2CGetRegisterValue(regName, false);
                regData = (ushort)m_bvc.setBitValues(regData, regValue, 0, 8);
                if (regData < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(regName, regData);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Number of points goes into bits 8 to BIT_POSITION_15 of COUNTS.
        /// </summary>
        private void Update_DeviceNumberofPoints_with_GUI(string regName, int regValue)
        {
            try
            {
                int regData = 0;
                regData = (ushort)m_rc.I2CGetRegisterValue(regName, false);
                regData = (ushort)m_bvc.setBitValues(regData, regValue, 8, BIT_POSITION_15);
                if (regData < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(regName, regData);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Writes a 10-bit field, bits 0-9.
        /// </summary>
        private void Update_DeviceMinPeriod_with_GUI(string regName, int regValue)
        {
            try
            {
                int regData = 0;
                regData = (ushort)m_rc.I2CGetRegisterValue(regName, true);
                regData = (ushort)m_bvc.setBitValues(regData, regValue, 0, 9);
                if (regData < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(regName, regData);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Writes the LED pulse width into the high byte of LED_PULSE, then recomputes the float
        /// timing that depends on it. The timing is recomputed even when the width write was
        /// skipped by the MAX_VAL check.
        /// </summary>
        private void Update_DeviceLEDPulseWidth_with_GUI(string regName, int regValue, char slot, int position)
        {
            try
            {
                int regData = 0;
                regData = (ushort)m_rc.I2CGetRegisterValue(regName, true);
                regData = (ushort)m_bvc.setBitValues(regData, regValue, 8, BIT_POSITION_15);
                if (regData < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(regName, regData);
                }
                write_FloatLED(slot, position);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        public void write_Float1timeA(char slot, int position)
        {
            write_FloatAmbient(slot, position);
        }

        /// <summary>
        /// Sets only the period field, bits 0-9, to FLOAT2TIME plus the modulation width. For
        /// example, 20 + 10 = 30.
        /// </summary>
        public void write_Float2timeA(char slot, int position)
        {
            try
            {
                int regData = 0;
                int modWidth = 0;
                int period = 0;
                int float2Time = (int)lst_highlevelParams[position].FLOAT2TIME;
                regData = (ushort)m_rc.I2CGetRegisterValue(ADPDCL_REG_MOD_PULSE_X + slot.ToString(), false);
                // The value actually used comes from the register binding list, replacing the
                // result of the device read just above.
                regData = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_MOD_PULSE_X + slot.ToString());
                modWidth = m_bvc.getBitValues(regData, 8, BIT_POSITION_15);
                period = float2Time + modWidth;
                regData = (ushort)m_rc.I2CGetRegisterValue(ADPDCL_REG_PERIOD_X + slot.ToString(), false);
                regData = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_PERIOD_X + slot.ToString());
                regData = (ushort)m_bvc.setBitValues(regData, period, 0, 9);
                if (regData < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(ADPDCL_REG_PERIOD_X + slot.ToString(), regData);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in the write_Float2timeA API :" + ex.Message);
            }
        }

        /// <summary>
        /// Derives the float LED timing from the new pulse width and the fields already on the
        /// device: pre-width from TS_PATH, LED offset from LED_PULSE and modulation width from
        /// MOD_PULSE. It then writes the modulation offset, the integration start and the period,
        /// in that order.
        /// </summary>
        private void write_FloatLED(char slot, int pos)
        {
            try
            {
                int regData = 0;
                int preWidth = 0;
                int ledOffset = 0;
                int modWidth = 0;
                int modOffset = 0;
                int integrationStart = 0;
                int period = 0;
                int afeWidth = 0;
                int ledPulseWidth = (int)lst_highlevelParams[pos].LED_PULSE_WIDTHX;
                afeWidth = (int)lst_highlevelParams[pos].AFE_WIDTHX;
                regData = (ushort)m_rc.I2CGetRegisterValue(ADPDCL_REG_TS_PATH_X + slot.ToString(), false);
                preWidth = m_bvc.getBitValues(regData, BIT_POSITION_12, BIT_POSITION_15);
                regData = (ushort)m_rc.I2CGetRegisterValue(ADPDCL_REG_LED_PULSE_X + slot.ToString(), false);
                ledOffset = m_bvc.getBitValues(regData, 0, 7);
                regData = (ushort)m_rc.I2CGetRegisterValue(ADPDCL_REG_MOD_PULSE_X + slot.ToString(), false);
                modWidth = m_bvc.getBitValues(regData, 8, BIT_POSITION_15);
                // The modulation starts one step after the LED pulse ends. For example, width 2
                // and offset 30 give 33.
                modOffset = ledPulseWidth + ledOffset + 1;
                // Math.Abs keeps the start non-negative when the AFE width and the BIT_POSITION_10
                // term exceed the modulation offset.
                integrationStart = Math.Abs(modOffset - afeWidth - BIT_POSITION_10);
                // MOD_PULSE is read again so that only its low byte changes.
                regData = (ushort)m_rc.I2CGetRegisterValue(ADPDCL_REG_MOD_PULSE_X + slot.ToString(), false);
                regData = (ushort)m_bvc.setBitValues(regData, modOffset, 0, 7);
                if (regData < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(ADPDCL_REG_MOD_PULSE_X + slot.ToString(), regData);
                }
                Write_StartIntegrationTime(slot, integrationStart);
                // With modOffset 33, modWidth 3 and preWidth 4, the period is 32. It is written
                // into bits 0-9.
                period = modOffset + modWidth - preWidth;
                regData = (ushort)m_rc.I2CGetRegisterValue(ADPDCL_REG_PERIOD_X + slot.ToString(), false);
                regData = (ushort)m_bvc.setBitValues(regData, period, 0, 9);
                if (regData < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(ADPDCL_REG_PERIOD_X + slot.ToString(), regData);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in the write_FloatLED API :" + ex.Message);
            }
        }

        /// <summary>
        /// Writes the integration start together with a fixed fine offset of 16. The field layout
        /// depends on the chip. Chip ids other than the three checked leave the value as read,
        /// though it is still written back. There is no try/catch here, so failures surface in the
        /// calling float method's handler.
        /// </summary>
        private void Write_StartIntegrationTime(char slot, int Start_int_time)
        {
            int regData = 0;
            int fineOffset = 16;
            regData = (ushort)m_rc.I2CGetRegisterValue(ADPDCL_REG_INTEG_OS_X + slot.ToString(), false);
            if (m_driverclass.chipid == uarttransferclass.CHIP400x)
            {
                // CHIP400x puts the fine part in bits 8 to BIT_POSITION_12 and the start in the
                // low byte.
                regData = (ushort)m_bvc.setBitValues(regData, fineOffset, 8, BIT_POSITION_12);
                regData = (ushort)m_bvc.setBitValues(regData, Start_int_time, 0, 7);
            }
            else if (m_driverclass.chipid == uarttransferclass.CHIP410x || m_driverclass.chipid == uarttransferclass.CHIP410x_0xc1)
            {
                // The 410x variants put the fine part in bits 0-4 and the start in bits 5 to
                // BIT_POSITION_12.
                regData = (ushort)m_bvc.setBitValues(regData, fineOffset, 0, 4);
                regData = (ushort)m_bvc.setBitValues(regData, Start_int_time, 5, BIT_POSITION_12);
            }
            if (regData < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue(ADPDCL_REG_INTEG_OS_X + slot.ToString(), regData);
            }
        }

        /// <summary>
        /// Float ambient timing. The modulation offset is FLOAT1TIME plus the pre-width minus the
        /// modulation width, the integration start is derived as in write_FloatLED, and the period
        /// is FLOAT2TIME plus the modulation width.
        /// </summary>
        private void write_FloatAmbient(char slot, int pos)
        {
            try
            {
                int regData = 0;
                int preWidth = 0;
                int modWidth = 0;
                int modOffset = 0;
                int integrationStart = 0;
                int period = 0;
                int afeWidth = 0;
                int float2Time = 0;
                int float1Time = (int)lst_highlevelParams[pos].FLOAT1TIME;
                float2Time = (int)lst_highlevelParams[pos].FLOAT2TIME;
                afeWidth = (int)lst_highlevelParams[pos].AFE_WIDTHX;
                regData = (ushort)m_rc.I2CGetRegisterValue(ADPDCL_REG_TS_PATH_X + slot.ToString(), false);
                preWidth = m_bvc.getBitValues(regData, BIT_POSITION_12, BIT_POSITION_15);
                regData = (ushort)m_rc.I2CGetRegisterValue(ADPDCL_REG_MOD_PULSE_X + slot.ToString(), false);
                modWidth = m_bvc.getBitValues(regData, 8, BIT_POSITION_15);
                // For example, FLOAT1TIME 40, preWidth 4 and modWidth 3 give 41. Math.Abs turns a
                // negative result positive.
                modOffset = Math.Abs(float1Time + preWidth - modWidth);
                // Reuses the MOD_PULSE value just read, so only bits 0-7 change and the width byte
                // is kept.
                regData = (ushort)m_bvc.setBitValues(regData, modOffset, 0, 7);
                if (regData < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(ADPDCL_REG_MOD_PULSE_X + slot.ToString(), regData);
                }
                integrationStart = Math.Abs(modOffset - afeWidth - BIT_POSITION_10);
                Write_StartIntegrationTime(slot, integrationStart);
                // This is the same period formula write_Float2timeA uses, so both flags produce
                // the same period for a slot.
                period = float2Time + modWidth;
                regData = (ushort)m_rc.I2CGetRegisterValue(ADPDCL_REG_PERIOD_X + slot.ToString(), false);
                regData = (ushort)m_bvc.setBitValues(regData, period, 0, 9);
                if (regData < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(ADPDCL_REG_PERIOD_X + slot.ToString(), regData);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in the write_FloatAmbient API :" + ex.Message);
            }
        }

        /// <summary>
        /// Maps a coarse LED code to a current value. For CHIP400x the mapping is piecewise, and
        /// other chips use a single linear scale.
        /// </summary>
        public double LED_Current_Calculation(int led_coarse)
        {
            double current = 0d;
            if (m_driverclass.chipid == uarttransferclass.CHIP400x)
            {
                // For codes 16-127 the current is a linear segment anchored at 16 through
                // LED_phase1_constant and BIT_POSITION_15.
                if (led_coarse >= 16 && led_coarse <= 127)
                {
                    current = LED_phase1_constant * (led_coarse - BIT_POSITION_15) + 16d;
                }
                else if (led_coarse < 16 && led_coarse > 0)
                {
                    // Codes 1-15 map to code + 1, so 5 gives 6. On CHIP400x, negative codes or
                    // codes above 127 fall through every branch and return 0.
                    current = led_coarse + 1;
                }
                else if (led_coarse == 0)
                {
                    current = 0d;
                }
            }
            else if (led_coarse == 0)
            {
                current = 0d;
            }
            else
            {
                // Every nonzero code, including a negative one, is scaled by LED_phase2_constant.
                current = LED_phase2_constant * led_coarse;
            }
            return current;
        }
    }
}
