/*
 * Pushes per-slot settings that the UI holds in lst_highlevelParams into ADPD device registers.
 * UpdateDeviceChanges is the entry point. It handles the sample rate first, then runs one loop per
 * parameter over the slots, acting only on slots whose Slot_selection flag is set. Each loop
 * builds a register name from a base plus a slot letter and hands it to a small helper that reads
 * the register, replaces one bit field and writes it back. For FLOAT-mode slots, mod pulse, start
 * integration and period are recomputed from other register fields. The chip views call the two
 * FromChipView methods directly, and most failures are only printed to the console.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Analog;
using Analog.Register;
using System.Windows.Controls.Primitives;
using MVVM_Framework;
using System.Windows.Media;
using MahApps.Metro.Controls;
using static HighlevelMAX86178.HighlevelMAX86178Param;
using static Highlevel.MainWindow;
using static Analog.Register.RegisterClass;
namespace Highlevel
{
    public partial class HighlevelParam : BaseViewModel
    {
        /// <summary>
        /// APIs to update device in ADPD ChipView UI
        /// </summary>
        /// 
        #region ADPD_CHIP_API


        public void UpdateDeviceChanges()
        {
            // slotIndex is a char, so adding it to a base register name appends one letter. Each
            // loop resets it to 'A' and increments it once per slot, so index 0 gives suffix A,
            // index 2 gives C, and so on for BIT_POSITION_12 slots.
            char slotIndex = 'A';
            bool isActive = false;
            #region custom_function

            // The sample rate is handled only when it differs from SampleRatePrevious.
            // Write_Sampling_Frequency updates that field after a successful write, so an
            // unchanged rate causes no register traffic here.
            if (SAMPLING_FREQ != SampleRatePrevious)
            {
                // While any stream is playing, the new rate is refused: only a message is shown
                // and isSampleRateChangedOnPlay is set. SampleRatePrevious keeps its old value, so
                // the next call sees the difference again. The per-slot loops below still run
                // either way.
                if (m_driverclass.is_adpd_playclicked || m_driverclass.is_ppg_playclicked || m_driverclass.is_ecg_playclicked || m_driverclass.is_ppg_ecg_playclicked || m_driverclass.is_adxl_playclicked || m_driverclass.is_spo2_playclicked)
                {
                    string message = "Sample Rate configuration change is not supported during Playback";
                    DisplayMessage(message);
                    isSampleRateChangedOnPlay = true;
                }
                else
                {

                    // Rates above 1000 only produce a message. At 1000 or below, both the timeslot
                    // frequency and every slot's decimation are rewritten, in that order.
                    if (SAMPLING_FREQ <= 1000)
                    {
                        int dec = 0;
                        dec = Convert.ToInt32(lst_highlevelParams[1].DECIMATIONFACTOR_X);
                        Write_Sampling_Frequency();
                        Write_DecRate();
                    }
                    else
                    {
                        string message = "Sample Rate is supported only upto 1000";
                        DisplayMessage(message);
                    }
                }
            }

            slotIndex = 'A';
            // Every loop below follows the same shape: test the slot's flag in the given
            // Slot_selection group, then write that slot's value from lst_highlevelParams through
            // one helper. Slots whose flag is clear are left untouched.
            for (int index = 0; index < BIT_POSITION_12; index++)
            {
                isActive = Get_bit_status(Slot_selection.SubSamp_Decimation, index);
                if (isActive == true)
                {
                    int dec1 = lst_highlevelParams[index].DECIMATIONFACTOR_X;
                    // The register holds the decimation factor minus one, so a UI factor of 4 is
                    // written as 3.
                    Update_Decimation_with_GUI(ADPDCL_REG_DECIMATE_X + slotIndex, dec1 - 1);
                }
                slotIndex++;
            }

            // LED1 and LED2 share LED_POW12_X, and LED3 and LED4 share LED_POW34_X. The helper
            // picks the bit from the LED name and reads the register before changing only that
            // bit, so the partner LED's bit set just before is kept.
            slotIndex = 'A';
            for (int index = 0; index < BIT_POSITION_12; index++)
            {
                isActive = Get_bit_status(Slot_selection.Led1, index);
                if (isActive == true)
                {
                    // The enable value comes from the matching *_AB group through Get_bit_value
                    // and goes into the shared value field.
                    value = Get_bit_value(Slot_selection.Led1_AB, index);
                    Update_DeviceLed_with_GUI(ADPDCL_REG_LED_POW12_X + slotIndex, value, "LED1");
                }
                isActive = Get_bit_status(Slot_selection.Led2, index);
                if (isActive == true)
                {
                    value = Get_bit_value(Slot_selection.Led2_AB, index);
                    Update_DeviceLed_with_GUI(ADPDCL_REG_LED_POW12_X + slotIndex, value, "LED2");
                }
                isActive = Get_bit_status(Slot_selection.Led3, index);
                if (isActive == true)
                {
                    value = Get_bit_value(Slot_selection.Led3_AB, index);
                    Update_DeviceLed_with_GUI(ADPDCL_REG_LED_POW34_X + slotIndex, value, "LED3");
                }
                isActive = Get_bit_status(Slot_selection.Led4, index);
                if (isActive == true)
                {
                    value = Get_bit_value(Slot_selection.Led4_AB, index);
                    Update_DeviceLed_with_GUI(ADPDCL_REG_LED_POW34_X + slotIndex, value, "LED4");
                }
                slotIndex++;
            }

            // LED currents land in the same shared power registers as the enable bits, in separate
            // fields. LEDCURRENTn is truncated to int before writing.
            slotIndex = 'A';
            for (int index = 0; index < BIT_POSITION_12; index++)
            {
                isActive = Get_bit_status(Slot_selection.Led1_Current, index);
                if (isActive == true)
                {
                    value = (int)lst_highlevelParams[index].LEDCURRENT1;
                    Update_DeviceLedCurrent_with_GUI(ADPDCL_REG_LED_POW12_X + slotIndex, value, "LED1");

                }
                isActive = Get_bit_status(Slot_selection.Led2_Current, index);
                if (isActive == true)
                {
                    value = (int)lst_highlevelParams[index].LEDCURRENT2;
                    Update_DeviceLedCurrent_with_GUI(ADPDCL_REG_LED_POW12_X + slotIndex, value, "LED2");
                }
                isActive = Get_bit_status(Slot_selection.Led3_Current, index);
                if (isActive == true)
                {
                    value = (int)lst_highlevelParams[index].LEDCURRENT3;
                    Update_DeviceLedCurrent_with_GUI(ADPDCL_REG_LED_POW34_X + slotIndex, value, "LED3");
                }
                isActive = Get_bit_status(Slot_selection.Led4_Current, index);
                if (isActive == true)
                {
                    value = (int)lst_highlevelParams[index].LEDCURRENT4;
                    Update_DeviceLedCurrent_with_GUI(ADPDCL_REG_LED_POW34_X + slotIndex, value, "LED4");
                }
                slotIndex++;
            }

            slotIndex = 'A';
            for (int index = 0; index < BIT_POSITION_12; index++)
            {
                isActive = Get_bit_status(Slot_selection.Afe_Width, index);
                if (isActive == true)
                {
                    // The AFE width is truncated to int and goes into the low field of
                    // INTEG_SETUP_X.
                    value = (int)lst_highlevelParams[index].AFE_WIDTHX;
                    Update_DeviceAFEwidth_with_GUI(ADPDCL_REG_INTEG_SETUP_X + slotIndex, value);
                }
                slotIndex++;
            }

            slotIndex = 'A';
            for (int index = 0; index < BIT_POSITION_12; index++)
            {
                isActive = Get_bit_status(Slot_selection.Afe_FineOffset, index);
                if (isActive == true)
                {
                    // The UI offset is divided by 31.25 and truncated to a register count. For
                    // example, 3125 becomes 100, and 40 becomes 1.
                    value = (int)((double)lst_highlevelParams[index].INTEG_OFFSETX / 31.25);
                    string debugval = "Write: Integ Offset UI Value to write:- " + ((double)lst_highlevelParams[index].INTEG_OFFSETX).ToString();
                    // On CHIP400x the count is rearranged: its low 5 bits move up by 8 and the
                    // remaining bits take the low byte. For 100 = 3×32 + 4 this gives 4<<8 | 3 =
                    // 1027. Other chips write the plain count.
                    if (m_driverclass.chipid == uarttransferclass.CHIP400x)
                    {
                        int bit_15_5 = value & 31;
                        int bits_11_4 = (value >> 5) & 255;
                        value = (bit_15_5) << 8 | bits_11_4;
                    }
                    // Bits 8..12 of the rearranged CHIP400x value fall inside the 0..12 field the
                    // helper writes.
                    Update_DeviceAFEfineoffset_with_GUI(ADPDCL_REG_INTEG_OS_X + slotIndex, value);
                }
                slotIndex++;
            }

            slotIndex = 'A';
            for (int index = 0; index < BIT_POSITION_12; index++)
            {
                // Pulse count and point count share COUNTS_X: pulses in positions 0..7 (this loop)
                // and points in 8..15 (a later loop).
                isActive = Get_bit_status(Slot_selection.Number_of_Pulses, index);
                if (isActive == true)
                {
                    value = lst_highlevelParams[index].NUMPULSE_X;
                    Update_DevicePulse_with_GUI(ADPDCL_REG_COUNTS_X + slotIndex, value);
                }
                slotIndex++;
            }

            slotIndex = 'A';
            for (int index = 0; index < BIT_POSITION_12; index++)
            {
                // Pulse width and pulse offset share LED_PULSE_X, with width in 8..15 and offset
                // in 0..7. Because each helper reads first, writing one keeps the other.
                isActive = Get_bit_status(Slot_selection.Pulse_width, index);
                if (isActive == true)
                {
                    value = (int)lst_highlevelParams[index].PULSE_WIDTHX;
                    Update_DevicePulseWidth_with_GUI(ADPDCL_REG_LED_PULSE_X + slotIndex, value);
                }
                slotIndex++;
            }

            slotIndex = 'A';
            for (int index = 0; index < BIT_POSITION_12; index++)
            {
                isActive = Get_bit_status(Slot_selection.Pulse_offset, index);
                if (isActive == true)
                {
                    value = (int)lst_highlevelParams[index].PULSE_OFFSETX;
                    Update_DevicePulseOffset_with_GUI(ADPDCL_REG_LED_PULSE_X + slotIndex, value);
                }
                slotIndex++;
            }

            slotIndex = 'A';
            for (int index = 0; index < BIT_POSITION_12; index++)
            {
                // Both TIA gains live in AFE_TRIM_X: channel 1 in positions 0..2 here, channel 2
                // in 3..5 in the next loop.
                isActive = Get_bit_status(Slot_selection.Tia_Gain1, index);
                if (isActive == true)
                {
                    value = (int)lst_highlevelParams[index].TIAGAINCH1_X;
                    Update_DeviceTiaGain1_with_GUI(ADPDCL_REG_AFE_TRIM_X + slotIndex, value);
                }
                slotIndex++;
            }

            slotIndex = 'A';
            for (int index = 0; index < BIT_POSITION_12; index++)
            {
                isActive = Get_bit_status(Slot_selection.Tia_Gain2, index);
                if (isActive == true)
                {
                    value = (int)lst_highlevelParams[index].TIAGAINCH2_X;
                    Update_DeviceTiaGain2_with_GUI(ADPDCL_REG_AFE_TRIM_X + slotIndex, value);
                }
                slotIndex++;
            }

            slotIndex = 'A';
            for (int index = 0; index < BIT_POSITION_12; index++)
            {
                isActive = Get_bit_status(Slot_selection.Impulse_Offset, index);
                if (isActive == true)
                {
                    // This loop writes INTEG_OFFSETX unscaled into DIGINT_LIT_X, whereas the
                    // fine-offset loop above divides the same value by 31.25.
                    value = (int)lst_highlevelParams[index].INTEG_OFFSETX;
                    Update_DeviceImpulseOffset_with_GUI(ADPDCL_REG_DIGINT_LIT_X + slotIndex, value);
                }
                slotIndex++;
            }

            slotIndex = 'A';
            for (int index = 0; index < BIT_POSITION_12; index++)
            {
                isActive = Get_bit_status(Slot_selection.Number_Of_Points, index);
                if (isActive == true)
                {
                    value = lst_highlevelParams[index].NUMPOINTS_X;
                    Update_DeviceNumberofPoints_with_GUI(ADPDCL_REG_COUNTS_X + slotIndex, value);
                }
                slotIndex++;
            }

            // Led Pulse Width
            slotIndex = 'A';
            for (int index = 0; index < BIT_POSITION_12; index++)
            {
                isActive = Get_bit_status(Slot_selection.LEDPulse_Width, index);
                if (isActive == true)
                {
                    // The float loops act only on slots whose LBL_SLOTMODE text contains "FLOAT".
                    // Flagged slots in other modes are skipped.
                    if (lst_highlevelParams[index].LBL_SLOTMODE.Contains("FLOAT"))
                    {
                        value = (int)lst_highlevelParams[index].LED_PULSE_WIDTHX;
                        // Besides setting the width field, this helper recomputes the slot's mod
                        // pulse, start integration and period from it.
                        Update_DeviceLEDPulseWidth_with_GUI(ADPDCL_REG_LED_PULSE_X + slotIndex, value, slotIndex, index);
                    }
                }
                slotIndex++;
            }

            //Float1_time
            slotIndex = 'A';
            for (int index = 0; index < BIT_POSITION_12; index++)
            {
                isActive = Get_bit_status(Slot_selection.Float1_Time, index);
                if (isActive == true)
                {
                    if (lst_highlevelParams[index].LBL_SLOTMODE.Contains("FLOAT"))
                    {
                        write_Float1timeA(slotIndex, index);
                    }
                }
                slotIndex++;
            }

            //Float2_time
            slotIndex = 'A';
            // This loop runs after the LED pulse width loop. For a slot flagged in both, PERIOD_X
            // bits 0..9 end up with the value computed by write_Float2timeA.
            for (int index = 0; index < BIT_POSITION_12; index++)
            {
                isActive = Get_bit_status(Slot_selection.Float2_Time, index);
                if (isActive == true)
                {
                    if (lst_highlevelParams[index].LBL_SLOTMODE.Contains("FLOAT"))
                    {
                        value = (int)lst_highlevelParams[index].FLOAT2TIME;
                        write_Float2timeA(slotIndex, index);
                    }
                }
                slotIndex++;
            }


            // Every slot's text colour is reset to black after the writes, not only the slots that
            // were flagged.
            for (int index = 0; index < BIT_POSITION_12; index++)
            {
                lst_highlevelParams[index].FontColor = Brushes.Black;
            }
            #endregion custom_function
        }

        #endregion ADPD_CHIP_API

        #region ADPD_CurrentCalibration

        /// <summary>
        /// Refreshes one slot's LED1 and LED2 current labels by passing the integer-truncated
        /// LEDCURRENT1/2 through LED_Current_Calculation and storing the result as a string.
        /// </summary>
        private void Led_Current12_Update(int slotNum)
        {
            ushort Led_Curr_value_LED12 = 0;
            Led_Curr_value_LED12 = Calculate_Led_Current_Update(slotNum);

            int LED1 = (int)lst_highlevelParams[slotNum].LEDCURRENT1;
            int LED2 = (int)lst_highlevelParams[slotNum].LEDCURRENT2;
            double LED1current = LED_Current_Calculation(LED1);
            lst_highlevelParams[slotNum].LBL_LEDCURRENT1X = LED1current.ToString();
            LED1current = LED_Current_Calculation(LED2);
            lst_highlevelParams[slotNum].LBL_LEDCURRENT2X = LED1current.ToString();

        }

        /// <summary>
        /// Same as Led_Current12_Update, but for LEDCURRENT3/4 and the LED3/LED4 labels.
        /// </summary>
        private void Led_Current34_Update(int slotNum)
        {
            ushort Led_Curr_value_LED34 = 0;
            Led_Curr_value_LED34 = Calculate_Led_Current_Update(slotNum);
            int LED1 = (int)lst_highlevelParams[slotNum].LEDCURRENT3;
            int LED2 = (int)lst_highlevelParams[slotNum].LEDCURRENT4;
            double LED1current = LED_Current_Calculation(LED1);
            lst_highlevelParams[slotNum].LBL_LEDCURRENT3X = LED1current.ToString();
            LED1current = LED_Current_Calculation(LED2);
            lst_highlevelParams[slotNum].LBL_LEDCURRENT4X = LED1current.ToString();
        }


        /// <summary>
        /// Adds the slot's four LED currents and truncates the total to ushort.
        /// </summary>
        private ushort Calculate_Led_Current(int slot)
        {
            ushort ledcurr = 0;
            ledcurr = (ushort)(lst_highlevelParams[slot].LEDCURRENT1 +
                               lst_highlevelParams[slot].LEDCURRENT2 +
                               lst_highlevelParams[slot].LEDCURRENT3 +
                               lst_highlevelParams[slot].LEDCURRENT4);
            return ledcurr;
        }




        /// <summary>
        /// Computes the same four-current sum as Calculate_Led_Current.
        /// </summary>
        private ushort Calculate_Led_Current_Update(int slot)
        {
            ushort ledcurr = 0;
            ledcurr = (ushort)(lst_highlevelParams[slot].LEDCURRENT1 +
                               lst_highlevelParams[slot].LEDCURRENT2 +
                               lst_highlevelParams[slot].LEDCURRENT3 +
                               lst_highlevelParams[slot].LEDCURRENT4);
            return ledcurr;
        }

        #endregion ADPD_CurrentCalibration

        #region ADPD_API_HLD_CHIPvView_FUNCTIONALITY_IMPLEMENTATION
        /// <summary>
        /// Derives the timeslot frequency divider from the low-frequency oscillator and
        /// SAMPLING_FREQ, writes it into TS_FREQ and TS_FREQH, and records SampleRatePrevious.
        /// </summary>
        public void Write_Sampling_Frequency()
        {
            double Sampfreq = 0; // For calculation purpose SystemFrequency=2 x LFOSC
            int pSampfreq = 0;
            int a = 0, b = 0, i = 0, j = 0, k = 0;
            try
            {
                // Selects the ADPD application on m2m2_class before any register access in this
                // method.
                m2m2_class.ApplicationType = Analog.NetworkTransferClass.M2M2CommandSerializer.APPLICATION_TYPE.ADPD_APP;

                // The oscillator choice comes from the SYS_CTL value held in m_regBindingList, not
                // from a new I2C read.
                LFOS = (int)m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_SYS_CTL);
                i = m_bvc.getBitValues(LFOS, 2, 2);

                j = m_bvc.getBitValues(LFOS, 1, 1);
                k = m_bvc.getBitValues(LFOS, 0, 0);
                // Bits 2, 1 and 0 of SYS_CTL become i, j and k. i=0 gives 32000 whatever k is, and
                // i=1 with j=1 gives 1000000. i=1 with j=0 matches no branch, so LOWFREQ_OSC keeps
                // its previous value.
                if ((i == 0) && (k == 1))
                {
                    LOWFREQ_OSC = 32000;
                }
                else if (i == 1 && j == 1)
                {
                    LOWFREQ_OSC = 1000000;
                }
                else if (i == 0 && k == 0)
                {
                    LOWFREQ_OSC = 32000;
                }


                // The divider is the oscillator rate over the sample rate. For example, 32000 /
                // 100 = 320 writes TS_FREQ 320 and TS_FREQH 0, and 1000000 / 20 = 50000 still fits
                // the low register.
                Sampfreq = (double)((UInt32)LOWFREQ_OSC / (double)SAMPLING_FREQ);
                a = (int)Math.Ceiling(Sampfreq);
                a = (UInt16)Sampfreq;
                // b takes the bits of the integer divider above bit 16, for TS_FREQH.
                b = (UInt16)(((int)Sampfreq >> 16) & 0x0000FFFF); //mask user top 16 bit
                //i2c write
                m_rc.I2CSetRegisterValue(ADPDCL_REG_TS_FREQ, (object)a);//T1

                m_rc.I2CSetRegisterValue(ADPDCL_REG_TS_FREQH, (object)b);//T2
                // TS_FREQH is read back with the true flag right after both writes.
                m_rc.I2CGetRegisterValue(ADPDCL_REG_TS_FREQH, true);
                // These two fields are set only after the writes succeed. An exception leaves
                // SampleRatePrevious old, so UpdateDeviceChanges tries again next time.
                SampleRatePrevious = SAMPLING_FREQ;
                isSampleFreqUpdated = true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                // The exception is only printed; isSampleFreqUpdated and SampleRatePrevious stay
                // unchanged.
                Sampfreq = 0;
            }

        }

        /// <summary>
        /// For each slot, writes the decimation factor minus one into DECIMATE_X, then zeroes
        /// DATA_FORMAT_X positions 3..7 and BIT_POSITION_11..BIT_POSITION_15, and DATA2_X positions
        /// 3..7.
        /// </summary>
        public void Write_DecRate()
        {

            int decRate = 0;
            char slot = 'A';

            m2m2_class.ApplicationType = Analog.NetworkTransferClass.M2M2CommandSerializer.APPLICATION_TYPE.ADPD_APP;

            // i runs from 1 to BIT_POSITION_12, so the list is read at i - 1 while slot starts at
            // 'A'. Both therefore address the same slot.
            for (int i = 1; i <= BIT_POSITION_12; i++)
            {

                decRate = Convert.ToInt32(lst_highlevelParams[i - 1].DECIMATIONFACTOR_X);
                value = (ushort)m_rc.I2CGetRegisterValue(ADPDCL_REG_DECIMATE_X + slot.ToString(), false);
                // A factor of 1 becomes 0 and a factor of 8 becomes 7, placed in positions 4..10.
                value = (ushort)m_bvc.setBitValues(value, (decRate - 1), 4, BIT_POSITION_10);
                // Each write happens only when the new value is below MAX_VAL; otherwise that
                // register is skipped and the loop moves on.
                if (value < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(ADPDCL_REG_DECIMATE_X + slot.ToString(), (object)value);
                }
                value = (ushort)m_rc.I2CGetRegisterValue(ADPDCL_REG_DATA_FORMAT_X + slot.ToString(), false);
                value = (ushort)m_bvc.setBitValues(value, 0, 3, 7);
                value = (ushort)m_bvc.setBitValues(value, 0, BIT_POSITION_11, BIT_POSITION_15);
                if (value < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(ADPDCL_REG_DATA_FORMAT_X + slot.ToString(), (object)value);
                }

                value = (ushort)m_rc.I2CGetRegisterValue(ADPDCL_REG_DATA2_X + slot.ToString(), false);
                value = (ushort)m_bvc.setBitValues(value, 0, 3, 7);
                if (value < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(ADPDCL_REG_DATA2_X + slot.ToString(), (object)value);
                }
                slot = (char)(slot + 1);

            }
            // After the loop, dec_rate holds the last slot's factor.
            dec_rate = decRate;
            // Clearing this flag stops UpdateSamplingRate_FromChipView from rerunning
            // Write_DecRate when the rate itself has not changed.
            is_internalAvg_changed = false;
        }

        // Updates the Sampling Rate Changes From  UI
        public void UpdateSamplingRate_FromChipView(double samp_freq, double pLFOsc)
        {
            // Rounds the requested rate, maps pLFOsc to an oscillator frequency and writes the
            // divider directly. If the resulting rate differs from SampleRatePrevious, it reruns
            // Write_Sampling_Frequency and Write_DecRate; Write_Sampling_Frequency picks the
            // oscillator from SYS_CTL again, not from pLFOsc.
            double Sampfreq = 0; // For calculation purpose SystemFrequency=2 x LFOSC
            int a = 0, b = 0;

            try
            {
                // First round it off
                samp_freq = Math.Round(samp_freq);

                // pLFOsc 0 means 32000 and 1 means 1000000. Any other value keeps lfOsc's previous
                // value.
                if (pLFOsc == 0)
                {
                    lfOsc = 32000;
                }
                else if (pLFOsc == 1)
                {
                    lfOsc = 1000000;
                }

                // Calculate the TS_FREQ 
                Sampfreq = (lfOsc / samp_freq);
                // Split into lower and Higher values and write to appropriate register
                a = (UInt16)Sampfreq;
                // For example, 99.6 rounds to 100, and 32000 / 100 = 320 gives a = 320 and b = 0.
                b = (UInt16)(((int)Sampfreq >> 16) & 0x0000FFFF); //mask user top 16 bit
                m_rc.I2CSetRegisterValue(ADPDCL_REG_TS_FREQ, (object)a);
                m_rc.I2CSetRegisterValue(ADPDCL_REG_TS_FREQH, (object)b);
                m_rc.I2CGetRegisterValue(ADPDCL_REG_TS_FREQH, true);
                // The rate is back-computed from the double Sampfreq, not from the truncated a,
                // and then truncated to int into SAMPLING_FREQ.
                samp_freq = (lfOsc / Sampfreq);
                SAMPLING_FREQ = (int)samp_freq;

                // A new rate rewrites both the divider and decimation. Otherwise, decimation alone
                // is rewritten when is_internalAvg_changed is set.
                if (SAMPLING_FREQ != SampleRatePrevious)
                {
                    int dec = 0;

                    dec = Convert.ToInt32(lst_highlevelParams[1].DECIMATIONFACTOR_X.ToString());
                    Write_Sampling_Frequency();
                    Write_DecRate();
                }
                else if (is_internalAvg_changed)
                {
                    Write_DecRate();
                }
                // Both paths end by refreshing the device registers and disabling Apply. An
                // exception skips both and is only printed.
                UpdateDeviceRegisters();
                IsApplyEnabled = false;

            }
            catch (Exception e)
            {
                System.Console.WriteLine("Exception in UpdateSamplingRate API = " + e);
            }
        }

        // Updates the MUX Selection from the UI
        public void UpdateMuxSelection_FromChipView(int muxSelection)
        {

            // The whole INPUT_CFG register is overwritten with muxSelection; no existing bits are
            // kept.
            m_rc.I2CSetRegisterValue(ADPDCL_REG_INPUT_CFG, (object)muxSelection);
            UpdateDeviceRegisters();
            IsApplyEnabled = false;

        }

        #endregion ADPD_API_HLD_CHIPvView_FUNCTIONALITY_IMPLEMENTATION

        #region ADPD_API_Update_Devices

        /// <summary>
        /// All Update_*_with_GUI helpers share one pattern. Read the register, replace one field by
        /// passing its start and end positions to setBitValues, write only if the result is below
        /// MAX_VAL, and print any exception. This one sets position 15.
        /// </summary>
        private void Update_SubSampEnableDisable_with_GUI(string regName, int regValue)
        {
            try
            {
                int reg_val = 0;
                reg_val = (ushort)m_rc.I2CGetRegisterValue(regName, false);
                reg_val = (ushort)m_bvc.setBitValues(reg_val, regValue, 15, 15);
                if (reg_val < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(regName, (object)reg_val);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Writes positions 4..10; callers already pass the factor minus one.
        /// </summary>
        private void Update_Decimation_with_GUI(string regName, int regValue)
        {
            try
            {
                int reg_val = 0;
                reg_val = (ushort)m_rc.I2CGetRegisterValue(regName, false);
                reg_val = (ushort)m_bvc.setBitValues(reg_val, regValue, 4, 10);
                if (reg_val < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(regName, (object)reg_val);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// LED1 and LED3 use enable position 7, while LED2 and LED4 use position 15 of the same
        /// power register.
        /// </summary>
        private void Update_DeviceLed_with_GUI(string regName, int regValue, string LED)
        {
            try
            {
                int reg_val = 0;
                reg_val = (ushort)m_rc.I2CGetRegisterValue(regName, false);
                // An LED name outside the four cases leaves reg_val as read, so the register is
                // written back unchanged.
                switch (LED)
                {
                    case "LED1":
                    case "LED3":
                        reg_val = (ushort)m_bvc.setBitValues(reg_val, regValue, 7, 7);
                        break;

                    case "LED2":
                    case "LED4":
                        reg_val = (ushort)m_bvc.setBitValues(reg_val, regValue, 15, 15);
                        break;

                }


                if (reg_val < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(regName, (object)reg_val);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// LED1 and LED3 currents go in positions 0..6, LED2 and LED4 in 8..14. This keeps clear of
        /// the enable bits at 7 and 15.
        /// </summary>
        private void Update_DeviceLedCurrent_with_GUI(string regName, int regValue, string LED)
        {
            try
            {
                int reg_val = 0;
                reg_val = (ushort)m_rc.I2CGetRegisterValue(regName, false);
                switch (LED)
                {
                    case "LED1":
                    case "LED3":
                        reg_val = (ushort)m_bvc.setBitValues(reg_val, regValue, 0, 6);
                        break;

                    case "LED2":
                    case "LED4":
                        reg_val = (ushort)m_bvc.setBitValues(reg_val, regValue, 8, 14);
                        break;
                }
                if (reg_val < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(regName, (object)reg_val);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Writes the integrator width into positions 0..4.
        /// </summary>
        private void Update_DeviceAFEwidth_with_GUI(string regName, int regValue)
        {
            try
            {
                int reg_val = 0;
                reg_val = (ushort)m_rc.I2CGetRegisterValue(regName, false);
                reg_val = (ushort)m_bvc.setBitValues(reg_val, regValue, 0, 4);
                if (reg_val < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(regName, (object)reg_val);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Writes positions 0..7, reading the register with the true flag.
        /// </summary>
        private void Update_DeviceAFEoffset_with_GUI(string regName, int regValue)
        {
            try
            {
                int reg_val = 0;
                reg_val = (ushort)m_rc.I2CGetRegisterValue(regName, true);
                reg_val = (ushort)m_bvc.setBitValues(reg_val, regValue, 0, 7);
                if (reg_val < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(regName, (object)reg_val);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Writes positions 0..12, which holds both the plain count and the CHIP400x rearranged
        /// value.
        /// </summary>
        private void Update_DeviceAFEfineoffset_with_GUI(string regName, int regValue)
        {
            try
            {
                int reg_val = 0;
                reg_val = (ushort)m_rc.I2CGetRegisterValue(regName, true);
                string debugval = "Write: Integ Offset Reg Value before Write:- " + reg_val.ToString("X4");
                reg_val = (ushort)m_bvc.setBitValues(reg_val, regValue, 0, 12);
                if (reg_val < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(regName, (object)reg_val);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Pulse width goes in the upper byte of LED_PULSE_X, positions 8..15.
        /// </summary>
        private void Update_DevicePulseWidth_with_GUI(string regName, int regValue)
        {
            try
            {
                int reg_val = 0;
                reg_val = (ushort)m_rc.I2CGetRegisterValue(regName, false);
                reg_val = (ushort)m_bvc.setBitValues(reg_val, regValue, 8, 15);

                if (reg_val < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(regName, (object)reg_val);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// The pulse count goes in positions 0..7 of COUNTS_X.
        /// </summary>
        private void Update_DevicePulse_with_GUI(string regName, int regValue)
        {
            try
            {
                int reg_val = 0;
                reg_val = (ushort)m_rc.I2CGetRegisterValue(regName, false);
                reg_val = (ushort)m_bvc.setBitValues(reg_val, regValue, 0, 7);

                if (reg_val < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(regName, (object)reg_val);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
        /// <summary>
        /// Pulse offset goes in the low byte of LED_PULSE_X. write_FloatLED later reads this same
        /// byte as ledWidth_Bits7_0.
        /// </summary>
        private void Update_DevicePulseOffset_with_GUI(string regName, int regValue)
        {
            try
            {
                int reg_val = 0;
                reg_val = (ushort)m_rc.I2CGetRegisterValue(regName, false);
                reg_val = (ushort)m_bvc.setBitValues(reg_val, regValue, 0, 7);

                if (reg_val < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(regName, (object)reg_val);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// TIA gain for channel 1 goes in positions 0..2.
        /// </summary>
        private void Update_DeviceTiaGain1_with_GUI(string regName, int regValue)
        {
            try
            {
                int reg_val = 0;
                reg_val = (ushort)m_rc.I2CGetRegisterValue(regName, false);
                reg_val = (ushort)m_bvc.setBitValues(reg_val, regValue, 0, 2);
                if (reg_val < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(regName, (object)reg_val);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// TIA gain for channel 2 goes in positions 3..5.
        /// </summary>
        private void Update_DeviceTiaGain2_with_GUI(string regName, int regValue)
        {
            try
            {
                int reg_val = 0;
                reg_val = (ushort)m_rc.I2CGetRegisterValue(regName, false);
                reg_val = (ushort)m_bvc.setBitValues(reg_val, regValue, 3, 5);
                if (reg_val < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(regName, (object)reg_val);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Writes the unscaled offset into positions 0..8.
        /// </summary>
        private void Update_DeviceImpulseOffset_with_GUI(string regName, int regValue)
        {
            try
            {
                int reg_val = 0;
                reg_val = (ushort)m_rc.I2CGetRegisterValue(regName, false);
                reg_val = (ushort)m_bvc.setBitValues(reg_val, regValue, 0, 8);
                if (reg_val < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(regName, (object)reg_val);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Point count goes in positions 8..15 of COUNTS_X, above the pulse count.
        /// </summary>
        private void Update_DeviceNumberofPoints_with_GUI(string regName, int regValue)
        {
            try
            {
                int reg_val = 0;
                reg_val = (ushort)m_rc.I2CGetRegisterValue(regName, false);
                reg_val = (ushort)m_bvc.setBitValues(reg_val, regValue, 8, 15);

                if (reg_val < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(regName, (object)reg_val);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
        /// <summary>
        /// Writes positions 0..9, reading with the true flag.
        /// </summary>
        private void Update_DeviceMinPeriod_with_GUI(string regName, int regValue)
        {
            try
            {
                int reg_val = 0;
                reg_val = (ushort)m_rc.I2CGetRegisterValue(regName, true);
                reg_val = (ushort)m_bvc.setBitValues(reg_val, regValue, 0, 9);

                if (reg_val < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(regName, (object)reg_val);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }


        /// <summary>
        /// After setting the width in positions 8..15, calls write_FloatLED so the mod pulse, start
        /// integration and period for the slot follow the new width.
        /// </summary>
        private void Update_DeviceLEDPulseWidth_with_GUI(string regName, int regValue, char slot, int position)
        {
            try
            {
                int reg_val = 0;
                reg_val = (ushort)m_rc.I2CGetRegisterValue(regName, true);
                reg_val = (ushort)m_bvc.setBitValues(reg_val, regValue, 8, 15);

                if (reg_val < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(regName, (object)reg_val);
                }
                write_FloatLED(slot, position);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }


        /// <summary>
        /// Delegates entirely to write_FloatAmbient with the same slot letter and list index.
        /// </summary>
        public void write_Float1timeA(char slot, int position)
        {
            write_FloatAmbient(slot, position);
        }

        /// <summary>
        /// Sets PERIOD_X positions 0..9 to FLOAT2TIME plus the MOD_PULSE_X offset in positions
        /// 8..15. For example, a float2 time of 10 and an offset of 2 write 12.
        /// </summary>
        public void write_Float2timeA(char slot, int position)
        {
            try
            {
                int value = 0;
                int mod_offset = 0, sum = 0, float2time = 0;
                float2time = (int)lst_highlevelParams[position].FLOAT2TIME;
                value = (ushort)m_rc.I2CGetRegisterValue(ADPDCL_REG_MOD_PULSE_X + slot.ToString(), false);
                // The value used is taken from m_regBindingList after the I2C read, not from the
                // read's return value.
                value = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_MOD_PULSE_X + slot.ToString());
                mod_offset = m_bvc.getBitValues(value, 8, 15);
                sum = (float2time + mod_offset);
                value = (ushort)m_rc.I2CGetRegisterValue(ADPDCL_REG_PERIOD_X + slot.ToString(), false);
                value = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_PERIOD_X + slot.ToString());
                value = (ushort)m_bvc.setBitValues(value, sum, 0, 9);
                if (value < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(ADPDCL_REG_PERIOD_X + slot.ToString(), (object)value);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in the write_Float2timeA API :" + e.Message);
            }
        }



        /// <summary>
        /// Recomputes FLOAT-mode timing for one slot from the UI width and integrator width plus
        /// three register fields, then writes mod pulse, start integration and period in that
        /// order.
        /// </summary>
        private void write_FloatLED(char slot, int pos)
        {

            try
            {
                int Register_Value = 0;
                int LOW_FREQ_OSC = 0;
                int Timeslot_Bit12to15 = 0, ledWidth_Bits7_0 = 0, new_period_val = 0;
                int mod_pulse_timeoffset_bit8_12 = 0, calc_startintegration_time = 0, calc_modpulse_time = 0, start_int_latency = 0;
                // LOW_FREQ_OSC here holds the slot's LED_PULSE_WIDTHX, not an oscillator rate.
                LOW_FREQ_OSC = (int)lst_highlevelParams[pos].LED_PULSE_WIDTHX;
                start_int_latency = (int)lst_highlevelParams[pos].AFE_WIDTHX;
                Register_Value = (ushort)m_rc.I2CGetRegisterValue(ADPDCL_REG_TS_PATH_X + slot.ToString(), false);
                Timeslot_Bit12to15 = m_bvc.getBitValues(Register_Value, 12, 15);
                //ledwidth reading
                Register_Value = (ushort)m_rc.I2CGetRegisterValue(ADPDCL_REG_LED_PULSE_X + slot.ToString(), false);
                ledWidth_Bits7_0 = m_bvc.getBitValues(Register_Value, 0, 7);
                //offset reading
                Register_Value = (ushort)m_rc.I2CGetRegisterValue(ADPDCL_REG_MOD_PULSE_X + slot.ToString(), false);
                mod_pulse_timeoffset_bit8_12 = m_bvc.getBitValues(Register_Value, 8, 15);
                //calculating the mod pulse time based on the led pulse width in the slot selected
                calc_modpulse_time = LOW_FREQ_OSC + ledWidth_Bits7_0 + 1;
                // Continuing the example with AFE width 4: |24 - 4 - 10| = 10. The absolute value
                // keeps small cases positive, so a mod pulse of 5 gives |5 - 4 - 10| = 9.
                calc_startintegration_time = Math.Abs(calc_modpulse_time - start_int_latency - 10);


                //writing the modpulse

                Register_Value = (ushort)m_rc.I2CGetRegisterValue(ADPDCL_REG_MOD_PULSE_X + slot.ToString(), false);
                Register_Value = (ushort)m_bvc.setBitValues(Register_Value, calc_modpulse_time, 0, 7);

                if (Register_Value < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(ADPDCL_REG_MOD_PULSE_X + slot.ToString(), (object)Register_Value);
                }

                //writing start_integration time
                Write_StartIntegrationTime(slot, calc_startintegration_time);
                // Continuing the example with a mod offset of 2 and TS_PATH bits 12..15 at 1: 24 +
                // 2 - 1 = 25, which goes into PERIOD_X positions 0..9.
                new_period_val = calc_modpulse_time + mod_pulse_timeoffset_bit8_12 - Timeslot_Bit12to15;
                Register_Value = (ushort)m_rc.I2CGetRegisterValue(ADPDCL_REG_PERIOD_X + slot.ToString(), false);
                Register_Value = (ushort)m_bvc.setBitValues(Register_Value, new_period_val, 0, 9);

                if (Register_Value < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(ADPDCL_REG_PERIOD_X + slot.ToString(), (object)Register_Value);
                }

            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in the write_FloatLED API :" + e.Message);
            }

        }

        /// <summary>
        /// Writes a fixed latency of 16 and the computed start time into INTEG_OS_X, using a layout
        /// that depends on the chip id.
        /// </summary>
        private void Write_StartIntegrationTime(char slot, int Start_int_time)
        {
            int Register_Value = 0;
            int start_int_latency = 16;
            Register_Value = (ushort)m_rc.I2CGetRegisterValue(ADPDCL_REG_INTEG_OS_X + slot.ToString(), false);
            // CHIP400x puts the latency in positions 8..12 and the time in 0..7. Both CHIP410x ids
            // put the latency in 0..4 and the time in 5..12.
            if (m_driverclass.chipid == uarttransferclass.CHIP400x)
            {
                Register_Value = (ushort)m_bvc.setBitValues(Register_Value, start_int_latency, 8, 12);
                Register_Value = (ushort)m_bvc.setBitValues(Register_Value, Start_int_time, 0, 7);
            }
            else if (m_driverclass.chipid == uarttransferclass.CHIP410x || m_driverclass.chipid == uarttransferclass.CHIP410x_0xc1)
            {
                Register_Value = (ushort)m_bvc.setBitValues(Register_Value, start_int_latency, 0, 4);
                Register_Value = (ushort)m_bvc.setBitValues(Register_Value, Start_int_time, 5, 12);
            }
            // For any other chip id, neither field is changed, so the register is written back as
            // read when below MAX_VAL.
            if (Register_Value < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue(ADPDCL_REG_INTEG_OS_X + slot.ToString(), (object)Register_Value);
            }
        }
        #endregion ADPD_API_Update_Devices




    }//end of HighlevelParam class
}//end of namespace
