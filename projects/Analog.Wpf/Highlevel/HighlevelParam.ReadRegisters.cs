/*
 * Reads the sensor's per-slot register values and copies them into the per-slot view-model entries
 * in lst_highlevelParams for twelve time slots, lettered A through L. Register names are built by
 * appending the slot letter to a base name, such as ADPDCL_REG_COUNTS_X + "C" for slot 2.
 * UpdateDeviceRegisters drives the refresh: it picks the chip-specific register names, works out
 * the sampling rate and writes it to the device when it changes, then runs Update_SlotEnable and
 * the per-slot reads. The small *_Update helpers each store one decoded field into a slot entry.
 * Exceptions inside the helpers are written to the console and swallowed, so a bad slot index does
 * not stop a refresh.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Analog.Register;
using Analog.CfgSupport;
using Analog.NetworkTransferClass;
using Microsoft.Win32;
using MVVM_Framework;
using RadioButton = System.Windows.Controls.RadioButton;

using static HighlevelMAX86178.HighlevelMAX86178Param;
using static Highlevel.MainWindow;
using static Analog.Register.RegisterClass;
namespace Highlevel
{
    public partial class HighlevelParam : BaseViewModel, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Stores the LED_PULSE high-byte field of a slot in FLOAT1WIDTH; an out-of-range slotNum
        /// is caught and logged instead of thrown.
        /// </summary>
        private void LEDPulse_widthUpdate(int slotNum, int float_width)
        {
            try
            {
                lst_highlevelParams[slotNum].FLOAT1WIDTH = float_width;
            }
            catch(Exception e)
            {
                Console.WriteLine("Exception Float LED Pulse Width GUI Update : " + e.Message);
            }
        }
        /// <summary>
        /// Stores the 9-bit DIGINT_LIT field of a slot in IMPULSE_OFFSETX; failures are logged to
        /// the console and ignored.
        /// </summary>
        private void impulse_offset_Update(int slotNum, int impulse_offset)
        {
            try
            {
                lst_highlevelParams[slotNum].IMPULSE_OFFSETX = impulse_offset;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Impulse_offset GUI Update : " + e.Message);
            }
        }
        /// <summary>
        /// Stores the 10-bit PERIOD field read by UpdateDeviceRegisters in the slot's
        /// LED_PULSE_WIDTHX property; failures are logged and ignored.
        /// </summary>
        private void min_period_Update(int slotNum, int min_period)
        {
            try
            {
                lst_highlevelParams[slotNum].LED_PULSE_WIDTHX = min_period;
            }
            catch(Exception e)
            {
                Console.WriteLine("Exception in min_period GUI Update : " + e.Message);
            }
        }
        /// <summary>
        /// Writes both MOD_PULSE fields of a slot in one try block, so if the first assignment
        /// throws, the second is skipped.
        /// </summary>
        private void mod_Pulse_Update(int slotNum,int mod_width, int mod_offset )
        {
            try
            {
                lst_highlevelParams[slotNum].PULSE_WIDTHX = mod_width;
                lst_highlevelParams[slotNum].PULSE_OFFSETX = mod_offset;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception Float 2 Time GUI Update : " + e.Message);
            }
        }
        /// <summary>
        /// Copies the points count into both NUMPOINTS_X and NUMOF_POINTSX so the two properties
        /// stay equal.
        /// </summary>
        private void numberof_points_update(int slotNum,int number_of_points)
        {
            try
            {
                char slototchar = 'A';
                // Casting the index to char and adding it to 'A' gives the slot letter, e.g.
                // slotNum 2 gives 'C'.
                char slotnumchar = (char)slotNum;
                slototchar = 'A';
                // A count of zero is raised to 1 in the view and is also written back to the
                // COUNTS register of that slot. A nonzero count only changes the view.
                if (number_of_points == 0)
                {
                    slototchar += slotnumchar;
                    lst_highlevelParams[slotNum].NUMPOINTS_X = 1;
                    lst_highlevelParams[slotNum].NUMOF_POINTSX = 1;
                    Update_DeviceNumberofPoints_with_GUI(ADPDCL_REG_COUNTS_X + slototchar.ToString(), 1);
                }
                else
                {
                    lst_highlevelParams[slotNum].NUMPOINTS_X = number_of_points;
                    lst_highlevelParams[slotNum].NUMOF_POINTSX = number_of_points;
                }
            }
            catch(Exception e)
            {
                Console.WriteLine("Exception in number of points GUI Update : " + e.Message);
            }
        }

        /// <summary>
        /// Classifies a slot's operating mode from up to five registers, walking a decision tree
        /// and returning "" when no branch matches. Each register is read through
        /// I2CGetRegisterValue when m_regBindingList is empty, and from the binding list otherwise.
        /// TS_CTRL bits 12–13 decide first: 1, 2 and 3 give DIG_INT, DIG_INT2 and IMPULSE. Zero
        /// falls through to the TS_PATH bits 0–8 value.
        /// </summary>
        public String Slot_Opmode_determination(char slot)
        {
            int val = 0;
            String opmode = "";
            int bit_value = 0;
            int led1_current = 0, led2_current = 0, led3_current = 0, led4_current = 0;


            if (m_rc.m_regBindingList.Count == 0)
            {
                val = m_rc.I2CGetRegisterValue(ADPDCL_REG_TS_CTRL_X + slot.ToString(), false);
            }
            else
            {
                val = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_TS_CTRL_X + slot.ToString());
            }
            // Only a zero in this two-bit field reaches the path checks below; every nonzero value
            // has its own branch.
            bit_value = m_bvc.getBitValues(val, 12, 13);
            if (bit_value == 1)
            {
                opmode = "DIG_INT";
            }
            else if (bit_value == 2)
            {
                opmode = "DIG_INT2";
            }
            else if (bit_value == 3)
            {
                opmode = "IMPULSE";
            }
            else
            {
                if (m_rc.m_regBindingList.Count == 0)
                {
                    val = m_rc.I2CGetRegisterValue(ADPDCL_REG_TS_PATH_X + slot.ToString(), false);
                }
                else
                {
                    val = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_TS_PATH_X + slot.ToString());
                }
                bit_value = m_bvc.getBitValues(val, 0, 8);
                // With path value 474, PERIOD bits 12–13 decide: 0 is NORMAL, 2 is PULSE_CON, and
                // 1 or 3 give "".
                if ((bit_value == 474) == true)
                {
                    if (m_rc.m_regBindingList.Count == 0)
                    {
                        val = m_rc.I2CGetRegisterValue(ADPDCL_REG_PERIOD_X + slot.ToString(), false);
                    }
                    else
                    {
                        val = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_PERIOD_X + slot.ToString());
                    }
                    bit_value = m_bvc.getBitValues(val, BIT_POSITION_12, BIT_POSITION_13);
                    if (bit_value == 0)
                    {
                        opmode = "NORMAL";

                    }
                    else if (bit_value == 2)
                    {
                        opmode = "PULSE_CON";

                    }
                    else
                    {
                        opmode = "";

                    }
                }
                else if ((bit_value == 262) == true)
                {
                    opmode = "TIA ADC";

                }
                else
                {
                    // Path value 230 is the only route to TIA ADCB, FLOAT_LED and FLOAT_AMB; any
                    // other path value returns "".
                    if ((bit_value == 230) == true)
                    {
                        if (m_rc.m_regBindingList.Count == 0)
                        {
                            val = m_rc.I2CGetRegisterValue(ADPDCL_REG_INTEG_SETUP_X + slot.ToString(), false);
                        }
                        else
                        {
                            val = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_INTEG_SETUP_X + slot.ToString());
                        }
                        // INTEG_SETUP bit 11 set gives TIA ADCB before the PERIOD register is
                        // consulted.
                        bit_value = m_bvc.getBitValues(val, BIT_POSITION_11, BIT_POSITION_11);
                        if (bit_value == 1)
                        {
                            opmode = "TIA ADCB";

                        }
                        else
                        {
                            if (m_rc.m_regBindingList.Count == 0)
                            {
                                val = m_rc.I2CGetRegisterValue(ADPDCL_REG_PERIOD_X + slot.ToString(), false);
                            }
                            else
                            {
                                val = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_PERIOD_X + slot.ToString());
                            }
                            bit_value = m_bvc.getBitValues(val, BIT_POSITION_12, BIT_POSITION_13);

                            // PERIOD bits 12–13 equal to 1 makes this a float slot. The four 7-bit
                            // LED current fields then pick between LED and ambient.
                            if (bit_value == 1)
                            {

                                if (m_rc.m_regBindingList.Count == 0)
                                {
                                    val = m_rc.I2CGetRegisterValue(ADPDCL_REG_LED_POW12_X + slot.ToString(), false);
                                }
                                else
                                {
                                    val = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_LED_POW12_X + slot.ToString());
                                }
                                led1_current = m_bvc.getBitValues(val, 0, 6);
                                led2_current = m_bvc.getBitValues(val, 8, 14);
                                if (m_rc.m_regBindingList.Count == 0)
                                {
                                    val = m_rc.I2CGetRegisterValue(ADPDCL_REG_LED_POW34_X + slot.ToString(), false);
                                }
                                else
                                {
                                    val = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_LED_POW34_X + slot.ToString());
                                }
                                led3_current = m_bvc.getBitValues(val, 0, 6);
                                led4_current = m_bvc.getBitValues(val, 8, 14);
                                // Any single nonzero current, e.g. only LED3 at 5, gives
                                // FLOAT_LED; all four zero gives FLOAT_AMB.
                                if (!(led1_current == 0 && led2_current == 0 && led3_current == 0 && led4_current == 0))
                                {
                                    opmode = "FLOAT_LED";
                                }
                                else
                                {
                                    opmode = "FLOAT_AMB";
                                }
                            }
                            else
                            {
                                opmode = "";

                            }
                        }
                    }
                    else
                    {
                        opmode = "";

                    }
                }

            }
            return opmode;
        }
        /// <summary>
        /// Walks all 12 slots to set channel and subsampling flags and register each
        /// OPMODE_&lt;letter&gt; name in regControlList.
        /// </summary>
        public void UpdateChannel()
        {
            try
            {
                char slot = 'A';
                for (int i = 0; i < 12; i++)
                {
                    // Channel 1 is turned on for every slot, whatever its state.
                    lst_highlevelParams[i].CHANNEL1CONTROL_X = true;
                    // Bit i of Slot_Enable follows sbool_slotStatus[i] for an enabled slot.
                    if (sbool_slotStatus[i])
                        Set_bit_status(ref Slot_selection.Slot_Enable, i);
                    else
                    {
                        Clear_bit_status(ref Slot_selection.Slot_Enable, i);
                        // For a disabled slot, Slot_Enable is zeroed and then only bit i-1 is set,
                        // or bit 0 for slot 0. For example, slot 3 disabled leaves Slot_Enable at
                        // 4. A later enabled slot then ORs its own bit back in.
                        Slot_selection.Slot_Enable = 0;
                        if (i > 0)
                        {
                            Slot_selection.Slot_Enable |= (ushort)(Math.Pow(2, (i - 1)));
                        }
                        else
                        {

                            Slot_selection.Slot_Enable |= (ushort)(Math.Pow(2, (i)));
                        }

                    }
                    // Impulse-mode slots have channel 2 and subsampling turned off; other slots
                    // keep their current values.
                    if (sbool_impulseModeStatus[i])
                    {
                        lst_highlevelParams[i].CHANNEL2CONTROL_X = false;
                        lst_highlevelParams[i].SUBSAMPLINGCONTROL_X = false;
                    }

                    // The Contains check keeps each name from being added twice when this runs
                    // repeatedly, e.g. "OPMODE_A" once.
                    if (!regControlList.Contains("OPMODE_" + ((char)(slot + i)).ToString()))
                        regControlList.Add("OPMODE_" + ((char)(slot + i)).ToString());
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds the slot-status flags from uarttransferclass.cl_settings. It first resets every
        /// slot, then fills in the active ones, then refreshes each slot's controls. The three
        /// passes ensure that updateSlotStatus and slotControls_Enable see the final flags for all
        /// slots.
        /// </summary>
        public void Update_SlotEnable()
        {


            try
            {

                Slot_selection.Slot_Power_Status = uarttransferclass.Slot_Power;
                for (int i = 0; i < 12; i++)
                {
                    // Every slot starts inactive, non-impulse and greyed, so a slot that is no
                    // longer active does not keep stale flags.
                    sbool_slotStatus[i] = false;
                    sbool_impulseModeStatus[i] = false;
                    lst_highlevelParams[i].SlotTabColor = System.Windows.Media.Brushes.LightGray;
                }
                for (int i = 0; i < 12; i++)
                {
                    if (uarttransferclass.cl_settings.active_slot[i])
                    {
                        sbool_slotStatus[i] = true;
                        lst_highlevelParams[i].SlotTabColor = System.Windows.Media.Brushes.Transparent;

                        if (uarttransferclass.cl_settings.impulse[i] == 1)
                        {
                            sbool_impulseModeStatus[i] = true;
                        }
                        else
                        {
                            sbool_impulseModeStatus[i] = false;
                        }
                        // An impulse slot takes its point count from impulse_size, and a size of 0
                        // or less becomes 1.
                        if (uarttransferclass.cl_settings.impulse[i] == 1)
                        {
                            if (uarttransferclass.cl_settings.impulse_size[i] > 0)
                            {
                                lst_highlevelParams[i].NUMPOINTS_X = uarttransferclass.cl_settings.impulse_size[i];

                            }
                            else
                            {
                                lst_highlevelParams[i].NUMPOINTS_X = 1;

                            }
                        }
                        else
                        {
                            // Dark, signal and lit sizes are accepted only below 5. A value of 5
                            // or more leaves both the view property and the darkSize, signalSize
                            // or litSize entry unchanged.
                            if (uarttransferclass.cl_settings.dark_size[i] < 5)
                            {
                                lst_highlevelParams[i].DARKSELECT_X = uarttransferclass.cl_settings.dark_size[i];
                                darkSize[i] = uarttransferclass.cl_settings.dark_size[i];
                            }
                            if (uarttransferclass.cl_settings.signal_size[i] < 5)
                            {
                                lst_highlevelParams[i].SIGNALSELECT_X = uarttransferclass.cl_settings.signal_size[i];
                                signalSize[i] = uarttransferclass.cl_settings.signal_size[i];
                            }
                            if (uarttransferclass.cl_settings.lit_size[i] < 5)
                            {
                                lst_highlevelParams[i].LITSELECT_X = uarttransferclass.cl_settings.lit_size[i];
                                litSize[i] = uarttransferclass.cl_settings.lit_size[i];
                            }
                        }


                        // channel_num 1 and 2 select a single channel and 3 selects both; any
                        // other value turns both off.
                        switch (uarttransferclass.cl_settings.channel_num[i])
                        {
                            case 1:
                                lst_highlevelParams[i].CHANNEL1CONTROL_X = true;
                                lst_highlevelParams[i].CHANNEL2CONTROL_X = false;
                                break;
                            case 2:
                                lst_highlevelParams[i].CHANNEL1CONTROL_X = false;
                                lst_highlevelParams[i].CHANNEL2CONTROL_X = true;
                                break;
                            case 3:
                                lst_highlevelParams[i].CHANNEL1CONTROL_X = true;
                                lst_highlevelParams[i].CHANNEL2CONTROL_X = true;
                                break;
                            default:
                                lst_highlevelParams[i].CHANNEL1CONTROL_X = false;
                                lst_highlevelParams[i].CHANNEL2CONTROL_X = false;
                                break;
                        }
                    }
                }
                // Runs only after both loops so that each slot's controls reflect its completed
                // state.
                for (int i = 0; i < 12; i++)
                {
                    updateSlotStatus(i);
                    slotControls_Enable(i);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Any exception from the body is logged to the console rather than thrown.
        /// </summary>
        public void UpdateSampleRate()
        {
            try
            {
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// The menu label offers the opposite action, so an enabled slot shows strDisable and a
        /// disabled one strEnable.
        /// </summary>
        public void UpdateContextMenuSlotControl(int slot)
        {
            if (lst_highlevelParams[slot].SLOTCONTROL_X)
            {
                lst_highlevelParams[slot].SLOTENABLE_X = strDisable;
            }
            else
            {
                lst_highlevelParams[slot].SLOTENABLE_X = strEnable;
            }

        }

        /// <summary>
        /// Refreshes the chip design view controls by delegating to
        /// Update_ChipDesignView_ControlValues.
        /// </summary>
        private void Sync_JsonRegisterSet_ChipView()
        {
            Update_ChipDesignView_ControlValues();
        }

        /// <summary>
        /// Clearing is_xmlinitialized leaves uarttransferclass marked as not initialised from XML.
        /// </summary>
        public void ResetxmlInitialization()
        {
            uarttransferclass.is_xmlinitialized = false;
        }

        /// <summary>
        /// Refreshes the whole view from m_rc.m_regBindingList without reading the device directly.
        /// It selects the chip's register names, computes the sampling rate and pushes it to the
        /// device when it changes. It then updates slot enables and operating modes before decoding
        /// each slot's registers into lst_highlevelParams.
        /// </summary>
        public void UpdateDeviceRegisters()
        {
            int num, num1, val, decval, regval, updated_width, val2, ch2, i, val1, val4, InteSetup, width, multicounts, bit_value;
            int offset, offset1, offset2, led_cur1, led_cur2, led_cur3, led_cur4;
            char slototchar = 'A';
            int tmp;
            int float_width, mod_offset, mod_width, offset12,min_period,impulse_offset;
            int tia_led12, tia_led34, tia1, tia2, dark_enable, sig_enable, lit_enable, pulse_or_const;
            int adpdtimeslotpath;
            m2m2_class.ApplicationType = Analog.NetworkTransferClass.M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
            // CHIP400x and other chips keep the FIFO status, integration setup, integration offset
            // and data format registers under different names. These four shared names must be set
            // before any of them is read below.
            if (m_driverclass.chipid == uarttransferclass.CHIP400x)
            {
                ADPDCL_REG_FIFO_STATUS = ADPDCL400x_REG_FIFO_STATUS;
                ADPDCL_REG_INTEG_SETUP_X = ADPDCL400x_REG_INTEG_SETUP_X;
                ADPDCL_REG_INTEG_OS_X = ADPDCL400x_REG_INTEG_OS_X;
                ADPDCL_REG_DATA_FORMAT_X = ADPDCL400x_REG_DATA_FORMAT_X;
            }
            else
            {
                ADPDCL_REG_FIFO_STATUS = ADPDCL410x_REG_FIFO_STATUS;
                ADPDCL_REG_INTEG_SETUP_X = ADPDCL410x_REG_INTEG_SETUP_X;
                ADPDCL_REG_INTEG_OS_X = ADPDCL410x_REG_INTEG_OS_X;
                ADPDCL_REG_DATA_FORMAT_X = ADPDCL410x_REG_DATA_FORMAT_X;
            }


            val = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_TS_FREQ);
            val1 = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_TS_FREQH);
            // The two 16-bit halves form the timeslot period. For example, FREQH 0 and FREQ 320
            // give TSFREQ 320, and with LOWFREQ_OSC at 32000 that yields SAMPLING_FREQ 100.
            TSFREQ = ((val1 << 16) | ((val) & (0xFFFF)));

            
            regval = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_SYS_CTL);
            val = m_bvc.getBitValues(regval, 2, 2);
            val1 = m_bvc.getBitValues(regval, 1, 1);
            val4 = m_bvc.getBitValues(regval, 0, 0);
            // With SYS_CTL bit 2 clear, the oscillator is 32000 whatever bit 0 holds. Bits 2 and 1
            // both set give 1000000. With bit 2 set and bit 1 clear, LOWFREQ_OSC keeps its
            // previous value.
            if (val == 0 && val4 == 1)
            {
                LOWFREQ_OSC = (32000);
            }
            else if (val == 1 && val1 == 1)
            {
                LOWFREQ_OSC = (1000000);
            }
            else if (val == 0 && val4 == 0)
            {
                LOWFREQ_OSC = (32000);
            }
            try
            {
                // A zero TSFREQ would divide by zero, so the rate falls back to 1.
                if (TSFREQ > 0)
                {
                    SAMPLING_FREQ = (int)((LOWFREQ_OSC) / (TSFREQ)) ;
                }
                else
                {
                    SAMPLING_FREQ = 1;
                }
            }
            catch(Exception e)
            {
                System.Console.WriteLine(e.Message);
            }
            // The first call records the rate and initialises cl_settings. Because the stored
            // value then equals SAMPLING_FREQ, the first call never writes the rate to the device.
            if (SampleRatePrevious == 0)
            {
                SampleRatePrevious = SAMPLING_FREQ;
                uarttransferclass.Init_CLSettings();
                uarttransferclass.Coolidge_getSlot();
            }
            if (SAMPLING_FREQ != SampleRatePrevious)
            {
                if (uarttransferclass.e_vsmtype == Analog.NetworkTransferClass.M2M2UARTTransferClass.VSM_TYPE.VSMTYPE_ADPD)
                {
                    // For the ADPD VSM type, the write is also skipped in multi-view mode when
                    // NAND flash or a DCB is in use. Every type skips it while playback is active.
                    if (!m_driverclass.is_adpd_playclicked && !(uarttransferclass.isMultiView && uarttransferclass.Multiview_nandflash_enabled_state) && !(uarttransferclass.isMultiView && uarttransferclass.isDCBPresentADPD))
                    {
                        Write_Sampling_Frequency();
                        Write_DecRate();
                    }
                }
                else
                {
                    if (!m_driverclass.is_adpd_playclicked)
                    {
                        Write_Sampling_Frequency();
                        Write_DecRate();
                    }
                }
                // The new rate is recorded even when the write was skipped, so a skipped change is
                // not retried on the next refresh.
                SampleRatePrevious = SAMPLING_FREQ;
                isSampleFreqUpdated = true;
            }
            else if(is_internalAvg_changed)
            {
                is_internalAvg_changed = false;
            }



            // set_OpmodeCoolidge runs before the loop, so the LBL_SLOTMODE tests below see the
            // mode it leaves.
            Update_SlotEnable();
            UpdateSampleRate();
            set_OpmodeCoolidge();


            for (i = 0; i < 12; i++)
            {
                // slototchar starts at 'A' and is incremented at the end of each pass, so slot i
                // reads registers suffixed with 'A' + i.
                lst_highlevelParams[i].SLOTCONTROL_X = uarttransferclass.cl_settings.active_slot[i];


                UpdateContextMenuSlotControl(i);
                lst_highlevelParams[i].CHANNEL1CONTROL_X = true;

                val = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_TS_CTRL_X + slototchar.ToString());
                ch2 = m_bvc.getBitValues(val, 14, 14);
                bit_value = m_bvc.getBitValues(val, 15, 15);
                lst_highlevelParams[i].SUBSAMPLINGCONTROL_X = Convert.ToBoolean(bit_value);


                lst_highlevelParams[i].CHANNEL2CONTROL_X = Convert.ToBoolean(ch2);

                // The channel 2 state read from TS_CTRL bit 14 is also kept in
                // prev_channel2_status.
                prev_channel2_status[i] = lst_highlevelParams[i].CHANNEL2CONTROL_X;

                bit_value = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_DECIMATE_X + slototchar.ToString());
                // The stored decimation field is one less than the factor shown: a field of 0
                // gives factor 1, and 3 gives 4.
                bit_value = m_bvc.getBitValues(bit_value, 4, 10);
                bit_value++;
                lst_highlevelParams[i].DECIMATIONFACTOR_X = bit_value;

                // COUNTS packs the pulse count in bits 0–7 and the point count in bits 8–15. For
                // example, 0x0402 gives 2 pulses and 4 points.
                num1 = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_COUNTS_X + slototchar.ToString());
                num = m_bvc.getBitValues(num1, 0, 7);
                decval = m_bvc.getBitValues(num1, 8, 15);
                lst_highlevelParams[i].NUMPULSE_X = num;
                lst_highlevelParams[i].NUMOF_POINTSX = decval;
                lst_highlevelParams[i].NUMPOINTS_X = decval;

                val = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_DATA_FORMAT_X + slototchar.ToString());
                dark_enable = m_bvc.getBitValues(val, 8, 10);
                sig_enable = m_bvc.getBitValues(val, 0, 2);

                val = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_DATA2_X + slototchar.ToString());
                
                lit_enable = m_bvc.getBitValues(val, 0, 2);

                // These register values replace the dark, signal and lit sizes that
                // Update_SlotEnable copied from cl_settings.
                lst_highlevelParams[i].DARKSELECT_X = dark_enable;
                lst_highlevelParams[i].SIGNALSELECT_X = sig_enable;
                lst_highlevelParams[i].LITSELECT_X = lit_enable;

                InteSetup = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_INTEG_SETUP_X + slototchar.ToString());
                width = m_bvc.getBitValues(InteSetup, 0, 4);
                lst_highlevelParams[i].AFE_WIDTHX = width;

                regval = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_AFE_TRIM_X + slototchar.ToString());
                tia_led12 = m_bvc.getBitValues(regval, 0, 2);
                tia_led34 = m_bvc.getBitValues(regval, 3, 5);
                lst_highlevelParams[i].TIAGAINCH1_X = tia_led12;
                lst_highlevelParams[i].TIAGAINCH2_X = tia_led34;

                val1 = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_LED_PULSE_X + slototchar.ToString());
                float_width = m_bvc.getBitValues(val1, 8, 15);
                updated_width = m_bvc.getBitValues(val1, 0, 7);
                pulseUpdate(i, float_width, updated_width);
                LEDPulse_widthUpdate(i, float_width);


                val2 = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_INTEG_OS_X + slototchar.ToString());
                // On CHIP400x the offset is rebuilt from two fields. For example, low byte 3 and
                // field 4 give (3 << 5) | 4 = 100. Other chips use bits 0–12 directly.
                if (m_driverclass.chipid == uarttransferclass.CHIP400x)
                {
                    offset1 = m_bvc.getBitValues(val2, 0, 7);
                    offset2 = m_bvc.getBitValues(val2, 8, 12);
                    offset = (offset1 << 5) | (offset2);
                }
                else
                {
                    offset = m_bvc.getBitValues(val2, 0, 12);
                }
                // The offset is scaled by 31.25 before being handed on, e.g. 100 becomes 3125.0.
                // Float slots send it to the integration-start field and all others to the AFE
                // offset.
                if (lst_highlevelParams[i].LBL_SLOTMODE.Contains("FLOAT"))
                {
                    Start_integration_Update(i, offset * 31.25);
                }
                else
                {
                    afe_offset_update(i, offset * 31.25);
                }
                
                tmp = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_DIGINT_LIT_X + slototchar.ToString());
                impulse_offset = m_bvc.getBitValues(tmp, 0, 8);
                impulse_offset_Update(i, impulse_offset);

                tmp = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_PERIOD_X + slototchar.ToString());
                min_period = m_bvc.getBitValues(tmp, 0, 9);
                min_period_Update(i, min_period);


                tmp = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_TS_PATH_X + slototchar.ToString());
                adpdtimeslotpath = m_bvc.getBitValues(tmp, 12, 15);

                if (lst_highlevelParams[i].LBL_SLOTMODE.Contains("FLOAT"))
                {
                    val1 = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_MOD_PULSE_X + slototchar.ToString());
                    mod_offset = m_bvc.getBitValues(val1, 8, 15);
                    mod_width = m_bvc.getBitValues(val1, 0, 7);
                    // Arguments are passed as (offset, width), so PULSE_WIDTHX receives bits 8–15
                    // and PULSE_OFFSETX bits 0–7.
                    mod_Pulse_Update(i, mod_offset, mod_width);
                    // Only FLOAT_AMB derives both float times. With width 10, path field 2 and
                    // offset 5, Float1 gets 13; with a period field of 40, Float2 gets 35.
                    if (lst_highlevelParams[i].LBL_SLOTMODE == "FLOAT_AMB")
                    {
                        offset12 = mod_width- adpdtimeslotpath + mod_offset;
                        multicounts =  min_period- mod_offset;
                        Float1_Time_Update(i, offset12);
                        Float2_Time_Update(i, multicounts);
                    }
                }

                // The same bit layout is decoded for both LED pairs: the current fields are bits
                // 0–6 and 8–14, bit 7 feeds the tia argument, and bit 15 selects pulsed or
                // constant drive.
                val1 = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_LED_POW12_X + slototchar.ToString());
                tia1 = m_bvc.getBitValues(val1, 7, 7);
                led_cur1 = m_bvc.getBitValues(val1, 0, 6);
                tia2 = m_bvc.getBitValues(val1, 7, 7);
                led_cur2 = m_bvc.getBitValues(val1, 8, 14);
                pulse_or_const = m_bvc.getBitValues(val1, 15, 15);
                led12_current_update(i, led_cur1, tia2, led_cur2, pulse_or_const);

                Led_Current12_Update(i);

                val1 = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_LED_POW34_X + slototchar.ToString());
                tia1 = m_bvc.getBitValues(val1, 7, 7);
                led_cur3 = m_bvc.getBitValues(val1, 0, 6);
                tia2 = m_bvc.getBitValues(val1, 7, 7);
                led_cur4 = m_bvc.getBitValues(val1, 8, 14);
                pulse_or_const = m_bvc.getBitValues(val1, 15, 15);
                led34_current_update(i, led_cur3, tia2, led_cur4, pulse_or_const);
                Led_Current34_Update(i);
                slototchar++;
                
            }
            // IsApplyEnabled is cleared after every slot has been reloaded from the register
            // values.
            SetDefaultFontColor();
            IsApplyEnabled = false;
        }
    }

}
