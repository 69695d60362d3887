/*
 * Refreshes the high-level parameter page for every slot from the register values held in the
 * register binding list. set_OpmodeCoolidge and updateOpmodeCoolidge both derive the sampling
 * frequency from the oscillator setting and the timeslot period, then walk the slots, pulling bit
 * fields out of each slot's registers with getBitValues and handing them to per-field update
 * methods. set_OpmodeCoolidge refreshes only registers listed in regControlList or
 * bitMapControlList, while updateOpmodeCoolidge refreshes every field. op_Mode_disp and
 * Opmode_Text_Changes switch labels, visibility and enabled state by operating mode.
 * HandlePlay_OnChipViewApplied resends a command to the running application and can re-read
 * per-slot registers.
 */
using Analog;
using Analog.Register;
using LiveCharts;
using LiveCharts.Wpf;
using MahApps.Metro.Controls;
using MVVM_Framework;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using MaterialDesignThemes.Wpf;
using Xceed.Wpf.Toolkit;
using System.Xml.Serialization;

using Analog.DataClass;


using static HighlevelMAX86178.HighlevelMAX86178Param;
using static Analog.Register.RegisterClass;
namespace Highlevel
{
    public partial class HighlevelParam : BaseViewModel, INotifyPropertyChanged
    {
        //! Method will be called while vopenning/connecting device , It will populate the page with default mode register values.

        public void set_OpmodeCoolidge()
        {
            // Runs on open or connect. It sets TSFREQ, LOWFREQ_OSC and SAMPLING_FREQ on the class,
            // then does one pass per slot that sets the mode display and refreshes only the fields
            // whose registers are mapped to controls. An exception anywhere in the body is caught
            // by the outer handler, which only prints its message.
            try
            {
                int reg_Value = 0, num_Counts = 0, ts_Counts = 0, dataF_reg = 0, data2 = 0, cntrl_Reg = 0, int_Setup = 0, int_Os = 0, ts_freqVal = 0, ts_freqH = 0,
                   cntrl1 = 0, cntrl2 = 0, cntrl3 = 0, decimationRate = 0, sigVal = 0, darkVal = 0, litVal = 0, afeVal = 0, integ_value = 0, driveVal = 0, tiaRadj = 0,
                   cfiltVal = 0, ledPulse = 0, pulseWidth = 0, pulseOffset = 0, impulseOffset = 0, impMin = 0, period_value = 0, ledCurrent1 = 0, ledSelect1 = 0, ledCurrent2 = 0, ledSelect2 = 0,
                   ledCurrent3 = 0, ledSelect3 = 0, ledCurrent4 = 0, ledSelect4 = 0, reg_val = 0, regAddress = 0, subSampleValue = 0,
                   subSampleXEnable, oscFreqMode = 0, oscFreqSelX = 0, intOscSel = 0;
                string opMode = "None";
                // slotText advances by one letter at the end of every pass, so it stays paired
                // with j: j=1 reads the 'A' registers, j=2 reads the 'B' registers, and so on.
                char slotText = 'A';

                // Slot A's decimation is read before the loop as a starting value; op_Mode_disp
                // is given each slot's own decimation, read at that call.
                decimationRate = m_rc.m_regBindingList.GetValueInt32("DECIMATE_A");
                decimationRate = m_bvc.getBitValues(decimationRate, 4, BIT_POSITION_10);
                ts_freqVal = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_TS_FREQ);
                ts_freqH = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_TS_FREQH);
                // & binds tighter than |, so the low word is masked first and the high register
                // fills bits 16 and up. With TS_FREQH=0x0001 and TS_FREQ=0x86A0, TSFREQ = 0x10000
                // | 0x86A0 = 100000.
                TSFREQ = (ts_freqH << 16) | (ts_freqVal) & (0xffff);
                /* Register 0x10 - System Control CHIPCONTROL[2:1] — Oscillator Configuration
                           00 - Bit 0 = 1 For both LFOSC and HFOSC Modes, Low Frequency Oscillator Clock = 32.00 kHz
                           00 - Bit 0 = 0 For both LFOSC and HFOSC Modes, Low Frequency Oscillator Clock = 32.00 kHz
                           01 - For HFOSC Mode, Low Frequency Oscillator Clock = 1.00 MHz
                           */
                LFOS = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_SYS_CTL);
                // SYS_CTL bit 2 is read as oscFreqMode, bit 1 as oscFreqSelX and bit 0 as
                // intOscSel, and the branches below choose the low-frequency clock from these
                // three bits.
                oscFreqMode = m_bvc.getBitValues(LFOS, 2, 2);
                oscFreqSelX = m_bvc.getBitValues(LFOS, 1, 1);
                intOscSel = m_bvc.getBitValues(LFOS, 0, 0);

                // When none of the three branches matches, for example oscFreqMode=1 with
                // oscFreqSelX=0, LOWFREQ_OSC is left with the value it already held.
                if ((oscFreqMode == 0) && (intOscSel == 1))
                {
                    LOWFREQ_OSC = 32000;//32.00 kHz in Bit 0
                }

                else if ((oscFreqMode == 1) && (oscFreqSelX == 1))//(oscFreqMode == 1) LFOS[2] == 1 & (oscFreqSelX == 1) LFOS[1] == 1 = For HFOSC Mode, Low Frequency Oscillator Clock = 1.00 MHz
                {
                    LOWFREQ_OSC = 1000000;//1 MHz.
                }

                else if ((oscFreqMode == 0) && (intOscSel == 0))
                {
                    LOWFREQ_OSC = 32000;//32.00 kHz in LFOS[0] = 0
                }
                try
                {
                    // A zero or negative period would make the division meaningless, so the rate
                    // falls back to 1. Otherwise, for example, 32000 / 800 gives 40. The int cast
                    // drops any fraction, so 32000 / 3 gives 10666.
                    if (TSFREQ <= 0)
                    {
                        SAMPLING_FREQ = 1;
                    }
                    else
                    {
                        SAMPLING_FREQ = (int)(LOWFREQ_OSC / TSFREQ);
                    }
                }
                catch (Exception e) /*display exception***/
                {
                    System.Console.WriteLine(e.Message);
                }

                // One pass per slot. The loop bound is the BIT_POSITION_12 constant, reused here
                // as the slot count, so j never starts at 0.
                for (int j = 1; j <= BIT_POSITION_12; j++)
                {
                    // Opmode determination
                    opMode = Slot_Opmode_determination(slotText);
                    // Passing Mode of each slot for GUI changes as well as Slot A config specifically
                    op_Mode_disp(j, opMode, m_bvc.getBitValues(m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_DECIMATE_X + slotText), 4, BIT_POSITION_10));

                    //UI Should Update on basis of Register Values, So If Register Values Changes In PDF , update the register values here , REgister and UI Param Mapping .

                    // Decimate           
                    if (regControlList.Contains(ADPDCL_REG_DECIMATE_X + slotText) || bitMapControlList.Contains(ADPDCL_REG_DECIMATE_X + slotText))//Update for UI-Register Controls Mapping
                    {
                        // The slot's own decimation field replaces the slot A value read before
                        // the loop. The UI is given the field plus one, so a raw field of 0 shows
                        // as a decimation of 1.
                        decimationRate = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_DECIMATE_X + slotText);
                        decimationRate = m_bvc.getBitValues(decimationRate, 4, BIT_POSITION_10);
                        Decimation_update(j, decimationRate + 1);
                    }
                        
                    // Number of Pulses/Impulses
                    if (regControlList.Contains(ADPDCL_REG_COUNTS_X + slotText) || bitMapControlList.Contains(ADPDCL_REG_COUNTS_X + slotText))
                    {
                        // The low byte holds the pulse count and the high byte the point count.
                        // For example, 0x0402 gives num_Counts=2 and ts_Counts=4.
                        reg_Value = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_COUNTS_X + slotText);
                        num_Counts = m_bvc.getBitValues(reg_Value, 0, 7);
                        ts_Counts = m_bvc.getBitValues(reg_Value, 8, BIT_POSITION_15);
                        // num_pulses_update is given the 1-based j, while numberof_points_update
                        // and the later updates that take j - 1 are given a 0-based list index.
                        // Keep each call's convention when adding fields.
                        num_pulses_update(j, num_Counts);
                        numberof_points_update(j - 1, ts_Counts);
                    }

                    // Signal Value , Lit Value, Dark Value
                    if (regControlList.Contains(ADPDCL_REG_DATA_FORMAT_X + slotText) || bitMapControlList.Contains(ADPDCL_REG_DATA_FORMAT_X + slotText))
                    {
                        // DATA_FORMAT is split into a field starting at bit 8 (sigVal) and bits
                        // 0–2 (darkVal). The two update calls below receive them in the order
                        // written.
                        dataF_reg = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_DATA_FORMAT_X + slotText);
                        sigVal = m_bvc.getBitValues(dataF_reg, 8, BIT_POSITION_10);
                        darkVal = m_bvc.getBitValues(dataF_reg, 0, 2);
                        signal_value_update(j, darkVal);
                        dark_value_update(j, sigVal);
                    }
                        
                    if (regControlList.Contains(ADPDCL_REG_DATA2_X + slotText) || bitMapControlList.Contains(ADPDCL_REG_DATA2_X + slotText))
                    {
                        data2 = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_DATA2_X + slotText);
                        // Only bits 0–2 of DATA2 are used, as the lit value.
                        litVal = m_bvc.getBitValues(data2, 0, 2);
                        lit_value_update(j, litVal);
                    }

                    // AFE Window Start Offset and AFE Width
                    if (regControlList.Contains(ADPDCL_REG_INTEG_SETUP_X + slotText) || bitMapControlList.Contains(ADPDCL_REG_INTEG_SETUP_X + slotText))
                    {
                        int_Setup = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_INTEG_SETUP_X + slotText);
                        // Bits 0–4 of INTEG_SETUP are taken as the AFE width. The offset part of
                        // the window comes from INTEG_OS below.
                        afeVal = m_bvc.getBitValues(int_Setup, 0, 4);
                        afe_width_update(j, afeVal); //AFE Width
                    }

                    if (regControlList.Contains(ADPDCL_REG_INTEG_OS_X + slotText) || bitMapControlList.Contains(ADPDCL_REG_INTEG_OS_X + slotText))
                    {
                        int_Os = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_INTEG_OS_X + slotText);

                        // The raw INTEG_OS value is logged as four hex digits before it is decoded
                        // per chip.
                        string logMessage = "SetOpmode Coolidge: Integ Offset Reg Value:- " + int_Os.ToString("X4");
                        Analog.Generic.ExceptionPrint.PrintInfo(logMessage);

                        // On CHIP400x, the low byte becomes the upper part and bits 8 to
                        // BIT_POSITION_12 the low five bits. For example, int_Os=0x0305 gives (5
                        // << 5) | 3 = 163. On the 410x ids, bits 0 to BIT_POSITION_12 are used
                        // directly.
                        if ((m_driverclass.chipid == uarttransferclass.CHIP400x))
                        {
                            /* AFE Window Start Offset - This register is 13-bit, unsigned, and provides the offset in 31.25ns steps for the start of the AFE integration window */
                            integ_value = m_bvc.getBitValues(int_Os, 0, 7);
                            reg_val = m_bvc.getBitValues(int_Os, 8, BIT_POSITION_12);
                            reg_val = (integ_value << 5) | reg_val;
                        }
                        else if ((m_driverclass.chipid == uarttransferclass.CHIP410x) || (m_driverclass.chipid == uarttransferclass.CHIP410x_0xc1))
                        {
                            reg_val = m_bvc.getBitValues(int_Os, 0, BIT_POSITION_12);
                        }

                        // The decoded count is scaled by the 31.25 ns step for the log, so 163 is
                        // logged as 5093.75. This value is only logged here, not passed to a UI
                        // update.
                        string stringToDisplay = "SetOpmode Coolidge: Integ Offset UI Value:- " + ((double)reg_val * 31.25).ToString();
                        Analog.Generic.ExceptionPrint.PrintInfo(stringToDisplay);
                    }

                    // For EG Slot TIA gain
                    if (regControlList.Contains(ADPDCL_REG_AFE_TRIM_X + slotText) || bitMapControlList.Contains(ADPDCL_REG_AFE_TRIM_X + slotText))
                    {
                        afeVal = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_AFE_TRIM_X + slotText);
                        // AFE_TRIM bits 0–2 give tiaRadj and bits 3–5 give cfiltVal, and
                        // tiaGainUpdate receives both together.
                        tiaRadj = m_bvc.getBitValues(afeVal, 0, 2);
                        cfiltVal = m_bvc.getBitValues(afeVal, 3, 5);
                        tiaGainUpdate(j, tiaRadj, cfiltVal);
                    }

                    // Led Slot LED Width for PPG, Impulses
                    if (regControlList.Contains(ADPDCL_REG_LED_PULSE_X + slotText) || bitMapControlList.Contains(ADPDCL_REG_LED_PULSE_X + slotText))
                    {
                        driveVal = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_LED_PULSE_X + slotText);
                        // LED_PULSE holds the pulse width in the high byte and the offset in the
                        // low byte. For example, 0x0A02 gives width 10 and offset 2, and the width
                        // is passed to both pulseUpdate and LEDPulse_widthUpdate.
                        pulseWidth = m_bvc.getBitValues(driveVal, 8, BIT_POSITION_15);
                        pulseOffset = m_bvc.getBitValues(driveVal, 0, 7);
                        pulseUpdate(j - 1, pulseWidth, pulseOffset);
                        LEDPulse_widthUpdate(j - 1, pulseWidth);
                    }

                    // EG Slot Impulse offset
                    if (regControlList.Contains(ADPDCL_REG_DIGINT_LIT_X + slotText) || bitMapControlList.Contains(ADPDCL_REG_DIGINT_LIT_X + slotText))
                    {
                        integ_value = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_DIGINT_LIT_X + slotText);
                        // Bits 0 to 8 of DIGINT_LIT form a 9-bit impulse offset, so values up to
                        // 511 can reach impulse_offset_Update.
                        impulseOffset = m_bvc.getBitValues(integ_value, 0, 8);
                        impulse_offset_Update(j - 1, impulseOffset);
                    }

                    // EG Slot Period
                    if (regControlList.Contains(ADPDCL_REG_PERIOD_X + slotText) || bitMapControlList.Contains(ADPDCL_REG_PERIOD_X + slotText))
                    {
                        period_value = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_PERIOD_X + slotText);
                        // Bits 0 to 9 of PERIOD, up to 1023, are passed on as the minimum period.
                        impMin = m_bvc.getBitValues(period_value, 0, 9);
                        min_period_Update(j - 1, impMin);
                    }

                    if (regControlList.Contains(ADPDCL_REG_LED_POW12_X + slotText) || bitMapControlList.Contains(ADPDCL_REG_LED_POW12_X + slotText))
                    {
                        ledPulse = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_LED_POW12_X + slotText);
                        reg_val = m_bvc.getBitValues(ledPulse, 7, 7);
                        // LED_POW12 packs two 7-bit currents, each followed by a one-bit select.
                        // 0x8A05 gives current1=5, select1=0 ("LED1A") and current2=10, select2=1
                        // ("LED2B"). Led_Current12_Update then runs for the same 0-based slot.
                        ledCurrent1 = m_bvc.getBitValues(ledPulse, 0, 6);
                        ledSelect1 = m_bvc.getBitValues(ledPulse, 7, 7);
                        ledCurrent2 = m_bvc.getBitValues(ledPulse, 8, BIT_POSITION_14);
                        ledSelect2 = m_bvc.getBitValues(ledPulse, BIT_POSITION_15, BIT_POSITION_15);
                        led12_current_update(j - 1, ledCurrent1, ledSelect1, ledCurrent2, ledSelect2);
                        Led_Current12_Update(j - 1);
                    }

                    if (regControlList.Contains(ADPDCL_REG_LED_POW34_X + slotText) || bitMapControlList.Contains(ADPDCL_REG_LED_POW34_X + slotText))
                    {
                        // LED_POW34 uses the same layout as LED_POW12, for LEDs 3 and 4.
                        ledPulse = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_LED_POW34_X + slotText);
                        reg_val = m_bvc.getBitValues(ledPulse, 7, 7);
                        ledCurrent3 = m_bvc.getBitValues(ledPulse, 0, 6);
                        ledSelect3 = m_bvc.getBitValues(ledPulse, 7, 7);
                        ledCurrent4 = m_bvc.getBitValues(ledPulse, 8, BIT_POSITION_14);
                        ledSelect4 = m_bvc.getBitValues(ledPulse, BIT_POSITION_15, BIT_POSITION_15);
                        led34_current_update(j - 1, ledCurrent3, ledSelect3, ledCurrent4, ledSelect4);
                        Led_Current34_Update(j - 1);
                    }

                    // Subsample enable & Subsample phase update
                    if (regControlList.Contains(ADPDCL_REG_TS_CTRL_X + slotText) || bitMapControlList.Contains(ADPDCL_REG_TS_CTRL_X + slotText))
                    {
                        cntrl_Reg = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_TS_CTRL_X + slotText);
                        // Bit 14 of TS_CTRL is read as the subsample phase and bit 15 as the
                        // subsample enable.
                        subSampleValue = m_bvc.getBitValues(cntrl_Reg, BIT_POSITION_14, BIT_POSITION_14) /* SUBSAMPLE_PHASE */;
                        subSampleXEnable = m_bvc.getBitValues(cntrl_Reg, BIT_POSITION_15, BIT_POSITION_15) /* SUBSAMPLE_EN */;
                    }
                    // The letter must advance last, after every register of this slot has been
                    // read.
                    slotText++;
                }
                // Runs once, after all slots have been refreshed.
                GetSubSampleStatus();
            }
            catch (Exception e)
            {
                // Because the handler sits outside the loop, an exception in one slot skips the
                // remaining slots and the GetSubSampleStatus call.
                System.Console.WriteLine(e.Message);
            }
        } // set_OpmodeCoolidge()

        //! Method will be to Update the page with recent regsiter value read operation.
        public void updateOpmodeCoolidge()
        {
            // Refreshes the page after a register read. Unlike set_OpmodeCoolidge, it updates
            // every field of every slot without checking regControlList or bitMapControlList.
            try
            {
                int reg_Value = 0, num_Counts = 0, ts_Counts = 0, dataF_reg = 0, data2 = 0, cntrl_Reg = 0, int_Setup = 0, int_Os = 0, ts_freqVal = 0, ts_freqH = 0,
                                  cntrl1 = 0, cntrl2 = 0, cntrl3 = 0, decimationRate = 0, sigVal = 0, darkVal = 0, litVal = 0, afeVal = 0, integ_value = 0, driveVal = 0, tiaRadj = 0,
                                  cfiltVal = 0, ledPulse = 0, pulseWidth = 0, pulseOffset = 0, impulseOffset = 0, impMin = 0, period_value = 0, ledCurrent12 = 0, ledSelect1 = 0, ledCurrent2 = 0, ledSelect2 = 0,
                                  ledCurrent3 = 0, ledSelect3 = 0, ledCurrent4 = 0, ledSelect4 = 0, reg_val = 0, regAddress = 0, subSampleValue = 0,
                                  subSampleXEnable, oscFreqMode = 0, oscFreqSelX = 0, intOscSel = 0;
                string opMode = "None";
                char slotText = 'A';

                // As in set_OpmodeCoolidge, slot A's decimation is read first, and each pass then
                // reads its own slot's value.
                decimationRate = m_rc.m_regBindingList.GetValueInt32("DECIMATE_A");
                decimationRate = m_bvc.getBitValues(decimationRate, 4, BIT_POSITION_10);
                ts_freqVal = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_TS_FREQ);
                ts_freqH = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_TS_FREQH);
                // The combined period is assigned to TSFREQ, so the rate below uses the period
                // just read.
                TSFREQ = (ts_freqH << 16) | (ts_freqVal) & (0xffff);

                // Same SYS_CTL decoding as set_OpmodeCoolidge. The chosen clock here is written to
                // lfOsc.
                LFOS = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_SYS_CTL);
                oscFreqMode = m_bvc.getBitValues(LFOS, 2, 2);
                oscFreqSelX = m_bvc.getBitValues(LFOS, 1, 1);
                intOscSel = m_bvc.getBitValues(LFOS, 0, 0);

                if ((oscFreqMode == 0) && (intOscSel == 1))
                {
                    lfOsc = 32000;//32.00 kHz in Bit 0
                }

                else if ((oscFreqMode == 1) && (oscFreqSelX == 1))//(oscFreqMode == 1) LFOS[2] == 1 & (oscFreqSelX == 1) LFOS[1] == 1 = For HFOSC Mode, Low Frequency Oscillator Clock = 1.00 MHz
                {
                    lfOsc = 1000000;//1 MHz
                }
                else if ((oscFreqMode == 0) && (intOscSel == 0))
                {
                    lfOsc = 32000;//32.00 kHz in LFOS[0] = 0
                }
                try
                {
                    // Unlike set_OpmodeCoolidge, an invalid period also shows a message to the
                    // user before the rate falls back to 1.
                    if (TSFREQ <= 0)
                    {
                        SAMPLING_FREQ = 1;
                        string errString = "Invalid Sample rate observed. Please enter valid value";
                        DisplayMessage(errString, null, 3);
                    }
                    else
                    {
                        SAMPLING_FREQ = (int)(LOWFREQ_OSC / TSFREQ);
                    }
                }
                catch (Exception e) /*display exception***/
                {
                    System.Console.WriteLine(e.Message);
                }

                // Same slot walk as set_OpmodeCoolidge, with slotText advanced at the end of each
                // pass.
                for (int j = 1; j <= BIT_POSITION_12; j++)
                {
                    //Determining OpMode
                    opMode = Slot_Opmode_determination(slotText);
                    //Passing Mode of each slot for GUI changes as well as Slot A config specifically
                    op_Mode_disp(j, opMode, m_bvc.getBitValues(m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_DECIMATE_X + slotText), 4, BIT_POSITION_10));

                    // Number of decimation
                    decimationRate = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_DECIMATE_X + slotText);
                    decimationRate = m_bvc.getBitValues(decimationRate, 4, BIT_POSITION_10);
                    // The raw field plus one is shown, for example raw 3 shows as 4.
                    Decimation_update(j, decimationRate + 1);

                    // Num of pulses/ Num of impulses
                    reg_Value = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_COUNTS_X + slotText);

                    num_Counts = m_bvc.getBitValues(reg_Value, 0, 7);
                    ts_Counts = m_bvc.getBitValues(reg_Value, 8, BIT_POSITION_15);
                    num_pulses_update(j, num_Counts);
                    // The low byte goes to the pulse count using 1-based j, and the high byte goes
                    // to the point count using index j - 1.
                    numberof_points_update(j - 1, ts_Counts);
                        

                    // Signal Value, Lit Value, Dark Value
                    dataF_reg = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_DATA_FORMAT_X + slotText);
                    sigVal = m_bvc.getBitValues(dataF_reg, 8, BIT_POSITION_10);
                    darkVal = m_bvc.getBitValues(dataF_reg, 0, 2);
                    // Same split as set_OpmodeCoolidge: bits 0–2 go to the first call and the
                    // field from bit 8 goes to the second.
                    signal_value_update(j, darkVal);
                    dark_value_update(j, sigVal);

                    data2 = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_DATA2_X + slotText);
                    litVal = m_bvc.getBitValues(data2, 0, 2);
                    lit_value_update(j, litVal);

                    // AFE Window Start Offset and AFE Width
                    int_Setup = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_INTEG_SETUP_X + slotText);
                    afeVal = m_bvc.getBitValues(int_Setup, 0, 4);
                    afe_width_update(j, afeVal); //AFE Width

                    int_Os = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_INTEG_OS_X + slotText);
                    /* AFE Window Start Offset - This register is 13-bit, unsigned, and provides the offset in 31.25ns steps for the start of the AFE integration window */
                    if ((m_driverclass.chipid == uarttransferclass.CHIP400x))
                    {
                        // The same per-chip decoding as in set_OpmodeCoolidge. For CHIP400x,
                        // 0x0305 decodes to 163, and no log or UI update follows here.
                        integ_value = m_bvc.getBitValues(int_Os, 0, 7);
                        reg_val = m_bvc.getBitValues(int_Os, 8, BIT_POSITION_12);
                        reg_val = (integ_value << 5) | reg_val;
                    }
                    else if ((m_driverclass.chipid == uarttransferclass.CHIP410x) || (m_driverclass.chipid == uarttransferclass.CHIP410x_0xc1))
                    {
                        reg_val = m_bvc.getBitValues(int_Os, 0, BIT_POSITION_12);
                    }

                    afeVal = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_AFE_TRIM_X + slotText);
                    tiaRadj = m_bvc.getBitValues(afeVal, 0, 2);
                    cfiltVal = m_bvc.getBitValues(afeVal, 3, 5);
                    // This call passes j, as set_OpmodeCoolidge does for the same
                    // update.
                    tiaGainUpdate(j, tiaRadj, cfiltVal);

                    // Led Pulse, Impulse Width
                    driveVal = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_LED_PULSE_X + slotText);
                    // The high byte is the pulse width and the low byte the offset, both passed
                    // for index j - 1.
                    pulseWidth = m_bvc.getBitValues(driveVal, 8, BIT_POSITION_15);
                    pulseOffset = m_bvc.getBitValues(driveVal, 0, 7);
                    pulseUpdate(j - 1, pulseWidth, pulseOffset);
                    LEDPulse_widthUpdate(j - 1, pulseWidth);

                    // Impulse offset
                    integ_value = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_DIGINT_LIT_X + slotText);
                    // Bits 0 to 8 give the impulse offset, then bits 0 to 9 of PERIOD give the
                    // minimum period below.
                    impulseOffset = m_bvc.getBitValues(integ_value, 0, 8);
                    impulse_offset_Update(j - 1, impulseOffset);

                    // Period
                    period_value = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_PERIOD_X + slotText);
                    impMin = m_bvc.getBitValues(period_value, 0, 9);
                    min_period_Update(j - 1, impMin);

                    // Led Pulse
                    ledPulse = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_LED_POW12_X + slotText);
                    reg_val = m_bvc.getBitValues(ledPulse, 7, 7);
                    // Same LED_POW12 layout: bits 0–6 current, bit 7 select, bits 8 to
                    // BIT_POSITION_14 current, BIT_POSITION_15 select.
                    ledCurrent12 = m_bvc.getBitValues(ledPulse, 0, 6);
                    ledSelect1 = m_bvc.getBitValues(ledPulse, 7, 7);
                    ledCurrent2 = m_bvc.getBitValues(ledPulse, 8, BIT_POSITION_14);
                    ledSelect2 = m_bvc.getBitValues(ledPulse, BIT_POSITION_15, BIT_POSITION_15);
                    led12_current_update(j - 1, ledCurrent12, ledSelect1, ledCurrent2, ledSelect2);
                    Led_Current12_Update(j - 1);

                    // LED_POW34 is decoded the same way, for LEDs 3 and 4.
                    ledPulse = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_LED_POW34_X + slotText);
                    reg_val = m_bvc.getBitValues(ledPulse, 7, 7);
                    ledCurrent3 = m_bvc.getBitValues(ledPulse, 0, 6);
                    ledSelect3 = m_bvc.getBitValues(ledPulse, 7, 7);
                    ledCurrent4 = m_bvc.getBitValues(ledPulse, 8, BIT_POSITION_14);
                    ledSelect4 = m_bvc.getBitValues(ledPulse, BIT_POSITION_15, BIT_POSITION_15);
                    led34_current_update(j - 1, ledCurrent3, ledSelect3, ledCurrent4, ledSelect4);
                    Led_Current34_Update(j - 1);

                    // Subsample enable & Subsample phase
                    cntrl_Reg = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_TS_CTRL_X + slotText);
                    // The subsample phase and enable are read from bits 14 and 15 of TS_CTRL, and
                    // GetSubSampleStatus runs after the loop.
                    subSampleValue = m_bvc.getBitValues(cntrl_Reg, BIT_POSITION_14, BIT_POSITION_14) /* SUBSAMPLE_PHASE */;
                    subSampleXEnable = m_bvc.getBitValues(cntrl_Reg, BIT_POSITION_15, BIT_POSITION_15) /* SUBSAMPLE_EN */;
                    slotText++;
                }
                GetSubSampleStatus();
            }

            catch (Exception e)
            {
                // An exception in any slot ends the refresh for the remaining slots and only its
                // message is printed.
                System.Console.WriteLine(e.Message);
            }
        }



        /// <summary>
        /// Does nothing unless one of the four play flags is set. e_state is the command sent, and
        /// isCh2ValueChanged decides whether the per-slot refresh below runs.
        /// </summary>
        public void HandlePlay_OnChipViewApplied(Analog.NetworkTransferClass.M2M2UARTTransferClass.UARTCommands e_state, bool isCh2ValueChanged = false)
        {
            char curSlot = 'A';
            try
            {
                if (m_driverclass.is_adpd_playclicked || m_driverclass.is_ecg_playclicked || m_driverclass.is_ppg_playclicked || m_driverclass.is_spo2_playclicked)
                {
                    
                    //Sending command to required app
                    if(m_driverclass.is_ppg_playclicked)
                    {
                        // With PPG play active the command goes to the PPG application. In every
                        // other playing case it goes to the SENSORADPDCL application.
                        m2m2_class.ApplicationType = Analog.NetworkTransferClass.M2M2CommandSerializer.APPLICATION_TYPE.PPG_APPLICATION;
                    }
                    else
                    {
                        m2m2_class.ApplicationType = Analog.NetworkTransferClass.M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPDCL_APPLICATION;
                    }
                    // The application type must be set before SendCommand and reset after it,
                    // because the type is shared state on m2m2_class that later commands also use.
                    uarttransferclass.SendCommand(e_state);

                    //Again make it 2, for next lib
                    m2m2_class.ApplicationType = Analog.NetworkTransferClass.M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPDCL_APPLICATION;

                    // The per-slot refresh runs only when sampling is being enabled and the caller
                    // reports a channel change.
                    if (e_state == Analog.NetworkTransferClass.M2M2UARTTransferClass.UARTCommands.ENABLE_SAMPLE && isCh2ValueChanged)
                    {
                        //Refreshing Application after channel change
                        for (int j = 1; j <= BIT_POSITION_12; j++)
                        {
                            // The slot number is sent as lowercase hex, so slot 10 becomes "a" and
                            // slot 12 becomes "c", together with that slot's enable string from
                            // check_slotEnable.
                            string slotEn = check_slotEnable(j);
                            uarttransferclass.setSlot_outputFormat(j.ToString("x"), slotEn);
                            
                            // The opmode register and four registers of the current slot letter
                            // are read with the true flag. Each result is assigned to add in turn.
                            int add = m_rc.I2CGetRegisterValue(ADPDCL_REG_OPMODE, true);
                            add = m_rc.I2CGetRegisterValue(ADPDCL_REG_TS_CTRL_X + curSlot, true);
                            add = m_rc.I2CGetRegisterValue(ADPDCL_REG_DATA_FORMAT_X + curSlot, true);
                            add = m_rc.I2CGetRegisterValue(ADPDCL_REG_DATA2_X + curSlot, true);
                            add = m_rc.I2CGetRegisterValue(ADPDCL_REG_COUNTS_X + curSlot, true);

                            // curSlot starts at 'A' and advances with j, so j=1 reads the 'A'
                            // registers.
                            curSlot++;
                        }
                    }
                }
            }
            catch(System.Exception e)
            {
                // The null-conditional call keeps the log line from throwing while it reports the
                // exception.
                System.Console.WriteLine("Exception in HandlePlay_ChipViewApplied API = " + e?.ToString());
            }
        }

        //! Method will be called while updating the slots opmode , slotmode and decimation rate in the page.
        private void op_Mode_disp(int slotNum, string Opmode, int decimate)
        {
            // slotNum arrives 1-based and every list access here subtracts one. decimate is the
            // raw register field, not the plus-one value shown in the UI.
            try
            {
                // Labels and visibility are set from the determined mode even when the slot is in
                // low power. Only LBL_SLOTMODE below shows BYPASS.
                Opmode_Text_Changes(slotNum - 1, Opmode);
                // A low-power slot is labelled "BYPASS" in place of its mode, so the IMPULSE check
                // that follows never applies to it.
                if (!uarttransferclass.cl_settings.low_power[slotNum - 1])
                { lst_highlevelParams[slotNum - 1].LBL_SLOTMODE = Opmode; }
                else { lst_highlevelParams[slotNum - 1].LBL_SLOTMODE = "BYPASS"; }
                if (lst_highlevelParams[slotNum - 1].LBL_SLOTMODE == "IMPULSE")
                {
                    // Impulse slots are forced back to a decimation factor of 1 and written out.
                    // The test uses the raw field, so raw 2 or more triggers it, while raw 0 or 1
                    // is left as is.
                    if (decimate > 1)
                    {
                        lst_highlevelParams[slotNum - 1].DECIMATIONFACTOR_X = 1;
                        Write_DecRate();
                    }
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);

            }
        }



        //! Method will be called while updating the opmode based labelfield's text and Visiblity Changes in the page.
        public void Opmode_Text_Changes(int slotNum, string Opmode)
        {
            // slotNum is a 0-based list index here. The caller op_Mode_disp converts from 1-based
            // before calling.
            try
            {
                // Any mode whose name contains "FLOAT" takes this branch, so FLOAT_AMB and
                // FLOAT_LED share the relabelling and the hidden impulse fields below.
                if (Opmode.Contains("FLOAT"))
                {
                    lst_highlevelParams[slotNum].LBL_AFE_WIDTH = "Int Width(us)";
                    lst_highlevelParams[slotNum].LBL_PULSE_WIDTH = "Connect Width(us)";
                    lst_highlevelParams[slotNum].LBL_PULSE_OFFSET = "1st Charge Dump(us)";
                    lst_highlevelParams[slotNum].LBL_AFE_FINEOFFSET = "Start Int Trim(ns)";
                    lst_highlevelParams[slotNum].AFEWidthVisibility = Visibility.Visible;
                    lst_highlevelParams[slotNum].AFEfineOffsetVisibility = Visibility.Visible;
                    lst_highlevelParams[slotNum].ImpulseOffsetVisibility = Visibility.Hidden;
                    lst_highlevelParams[slotNum].NumberofPointsVisibility = Visibility.Hidden;

                    // In float modes these five controls are made read-only, and the other two
                    // branches re-enable them.
                    lst_highlevelParams[slotNum].AFEWIDTHEnabled = false;
                    lst_highlevelParams[slotNum].INTEG_OFFSETEnabled = false;
                    lst_highlevelParams[slotNum].NUMOF_POINTSEnabled = false;
                    lst_highlevelParams[slotNum].PULSE_WIDTHEnabled = false;
                    lst_highlevelParams[slotNum].PULSE_OFFSETEnabled = false;

                    // FLOAT_AMB shows both float times. A FLOAT mode matching neither FLOAT_AMB
                    // nor FLOAT_LED leaves the float visibilities and the LED pulse-width label as
                    // they were.
                    if (Opmode == "FLOAT_AMB")
                    {
                        lst_highlevelParams[slotNum].Float1TimeVisibility = Visibility.Visible;
                        lst_highlevelParams[slotNum].Float2TimeVisibility = Visibility.Visible;
                        lst_highlevelParams[slotNum].Float1WidthVisibility = Visibility.Hidden;
                        lst_highlevelParams[slotNum].LBL_LED_PULSEWIDTH = "Float 1 Time(us)";
                        lst_highlevelParams[slotNum].LBL_FLOAT2TIME = "Float 2 Time(us)";


                    }
                    else if (Opmode == "FLOAT_LED")
                    {
                        lst_highlevelParams[slotNum].Float1WidthVisibility = Visibility.Visible;
                        lst_highlevelParams[slotNum].Float1TimeVisibility = Visibility.Hidden;
                        lst_highlevelParams[slotNum].Float2TimeVisibility = Visibility.Hidden;
                        lst_highlevelParams[slotNum].LBL_LED_PULSEWIDTH = "LED Pulse Width(us)";
                        lst_highlevelParams[slotNum].LBL_FLOAT2TIME = "";
                    }
                    // Every float mode hides the minimum period, which is shown only in impulse
                    // mode.
                    lst_highlevelParams[slotNum].MinPeriodVisibility = Visibility.Hidden;
                }
                else if (Opmode == "IMPULSE")
                {
                    // In low power the impulse branch changes nothing, so the slot keeps whatever
                    // labels and visibility it had before.
                    if (!uarttransferclass.cl_settings.low_power[slotNum])
                    {
                        lst_highlevelParams[slotNum].LBL_AFE_WIDTH = "Impulse Offset(us)";
                        lst_highlevelParams[slotNum].LBL_PULSE_WIDTH = "Pulse Width(us)";
                        lst_highlevelParams[slotNum].LBL_PULSE_OFFSET = "Pulse Offset(us)";
                        lst_highlevelParams[slotNum].LBL_AFE_FINEOFFSET = "Number of Points";
                        lst_highlevelParams[slotNum].LBL_LED_PULSEWIDTH = "Min Period";
                        lst_highlevelParams[slotNum].AFEWidthVisibility = Visibility.Hidden;
                        lst_highlevelParams[slotNum].AFEfineOffsetVisibility = Visibility.Hidden;
                        lst_highlevelParams[slotNum].ImpulseOffsetVisibility = Visibility.Visible;
                        lst_highlevelParams[slotNum].NumberofPointsVisibility = Visibility.Visible;
                        lst_highlevelParams[slotNum].Float1WidthVisibility = Visibility.Hidden;
                        lst_highlevelParams[slotNum].Float1TimeVisibility = Visibility.Hidden;
                        lst_highlevelParams[slotNum].Float2TimeVisibility = Visibility.Hidden;
                        lst_highlevelParams[slotNum].MinPeriodVisibility = Visibility.Visible;

                        lst_highlevelParams[slotNum].AFEWIDTHEnabled = true;
                        lst_highlevelParams[slotNum].INTEG_OFFSETEnabled = true;
                        lst_highlevelParams[slotNum].NUMOF_POINTSEnabled = true;
                        lst_highlevelParams[slotNum].PULSE_WIDTHEnabled = true;
                        lst_highlevelParams[slotNum].PULSE_OFFSETEnabled = true;
                        lst_highlevelParams[slotNum].LBL_FLOAT2TIME = "Float 2 Time(us)";
                    }
                }
                else
                {
                    // Every other mode, including the "None" default, gets the standard AFE
                    // labels, with all float and impulse fields hidden and all five controls
                    // enabled.
                    lst_highlevelParams[slotNum].LBL_AFE_WIDTH = "AFE Width(us)";
                    lst_highlevelParams[slotNum].LBL_PULSE_WIDTH = "Pulse Width(us)";
                    lst_highlevelParams[slotNum].LBL_PULSE_OFFSET = "Pulse Offset(us)";
                    lst_highlevelParams[slotNum].LBL_AFE_FINEOFFSET = "Integ Offset(ns)";
                    lst_highlevelParams[slotNum].LBL_LED_PULSEWIDTH = "";
                    lst_highlevelParams[slotNum].LBL_FLOAT2TIME = "";
                    lst_highlevelParams[slotNum].AFEWidthVisibility = Visibility.Visible;
                    lst_highlevelParams[slotNum].AFEfineOffsetVisibility = Visibility.Visible;
                    lst_highlevelParams[slotNum].ImpulseOffsetVisibility = Visibility.Hidden;
                    lst_highlevelParams[slotNum].NumberofPointsVisibility = Visibility.Hidden;
                    lst_highlevelParams[slotNum].Float1WidthVisibility = Visibility.Hidden;
                    lst_highlevelParams[slotNum].Float1TimeVisibility = Visibility.Hidden;
                    lst_highlevelParams[slotNum].Float2TimeVisibility = Visibility.Hidden;
                    lst_highlevelParams[slotNum].MinPeriodVisibility = Visibility.Hidden;

                    lst_highlevelParams[slotNum].AFEWIDTHEnabled = true;
                    lst_highlevelParams[slotNum].INTEG_OFFSETEnabled = true;
                    lst_highlevelParams[slotNum].NUMOF_POINTSEnabled = true;
                    lst_highlevelParams[slotNum].PULSE_WIDTHEnabled = true;
                    lst_highlevelParams[slotNum].PULSE_OFFSETEnabled = true;
                }
            }

            catch (Exception e)
            {
                System.Console.WriteLine("Exceptiion in OpMode Text Changes: " + e.Message);
            }
        }



        #region Methods For updating the UI
        //! Method to updat START_INTEG Value in UI Field.
        private void Start_integration_Update(int slotNum, double start_int_time)
        {
            // Sets the integration start value for the 0-based slot. An out-of-range index is
            // caught and printed.
            try
            {
                lst_highlevelParams[slotNum].INTEG_OFFSETX = (double)start_int_time;
            }
            catch (Exception e) { System.Console.WriteLine("Exception Float 2 Time GUI Update : " + e.Message); }
        }
        //! Method to updat FLOAT 1 TIME Value in UI Field.
        private void Float1_Time_Update(int slotNum, int float1_time)
        {
            try
            {
                // On an exception the field is reset to 0 before the message is printed.
                lst_highlevelParams[slotNum].FLOAT1TIME = float1_time;
            }
            catch (Exception e) { lst_highlevelParams[slotNum].FLOAT1TIME = 0; System.Console.WriteLine("Exception in Float 1 Time GUI Update : " + e.Message); }
        }
        //! Method to updat FLOAT 2 TIME Value in UI Field.
        private void Float2_Time_Update(int slotNum, int float2_time)
        {
            try
            {
                // Negative times are clamped, so -3 is shown as 0.
                if (float2_time < 0) { float2_time = 0; }
                lst_highlevelParams[slotNum].FLOAT2TIME = float2_time;
            }
            catch (System.Exception e) { lst_highlevelParams[slotNum].FLOAT1TIME = 0; System.Console.WriteLine("Exception Float 2 Time GUI Update : " + e.Message); }
        }

        //! Method to updat LED POW 1 AND 2 Value in UI Field.
        private void led12_current_update(int slotNum, int led_current1, int led_select1, int led_current2, int led_select2)
        {
            // Both currents are written unconditionally. A select value other than 0 or 1 leaves
            // the matching LED label unchanged.
            lst_highlevelParams[slotNum].LEDCURRENT1 = led_current1;
            lst_highlevelParams[slotNum].LEDCURRENT2 = led_current2;
            // Select 0 maps to the "A" LED and select 1 to the "B" LED. The callers pass a single
            // bit, so only these two cases occur.
            if (led_select1 == 0) { lst_highlevelParams[slotNum].LEDSELECTION1X = "LED1A"; }
            else if (led_select1 == 1) { lst_highlevelParams[slotNum].LEDSELECTION1X = "LED1B"; }

            if (led_select2 == 0) { lst_highlevelParams[slotNum].LEDSELECTION2X = "LED2A"; }
            else if (led_select2 == 1) { lst_highlevelParams[slotNum].LEDSELECTION2X = "LED2B"; }
        }

        //! Method to updat LED POW 3 AND 4 Value in UI Field.
        private void led34_current_update(int slotNum, int led_current3, int led_select3, int led_current4, int led_select4)
        {
            lst_highlevelParams[slotNum].LEDCURRENT3 = led_current3;
            lst_highlevelParams[slotNum].LEDCURRENT4 = led_current4;

            // Same 0/1 to A/B mapping as led12_current_update, for LEDs 3 and 4.
            if (led_select3 == 0) { lst_highlevelParams[slotNum].LEDSELECTION3X = "LED3A"; }
            else if (led_select3 == 1) { lst_highlevelParams[slotNum].LEDSELECTION3X = "LED3B"; }

            if (led_select4 == 0) { lst_highlevelParams[slotNum].LEDSELECTION4X = "LED4A"; }
            else if (led_select4 == 1) { lst_highlevelParams[slotNum].LEDSELECTION4X = "LED4B"; }
        }

        //! Method to updat PUALSE WIDTH AND PULSE OFFSET Value in UI Field.
        private void pulseUpdate(int slotNum, int pulseWidth, int pulseOffset)
        {
            // slotNum is a 0-based index, so the callers pass j - 1. No try is used here, so a bad
            // index throws to the caller's handler.
            lst_highlevelParams[slotNum].PULSE_WIDTHX = pulseWidth;
            lst_highlevelParams[slotNum].PULSE_OFFSETX = pulseOffset;
        }
        #endregion
    }
}
