using Analog.Generic;
using Analog.Register;
using MVVM_Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using static Highlevel.MainWindow;
namespace HighlevelMAX86178
{
    public partial class HighlevelMAX86178Param : BaseViewModel
    {
        #region[Pulse]
        /// <summary>
        /// Update Float LED Pulse Width to GUI
        /// </summary>
        /// <param name="slotNum"></param>
        /// <param name="float_width"></param>
        void LEDPulse_widthUpdate(int slotNum, int float_width)
        {
            // UpdateDeviceRegisters passes bits 8–15 of the slot's LED pulse register here. An
            // invalid slotNum throws inside the try and is only logged, so the GUI value stays as
            // it was.
            try
            {
                this.lst_highlevelParams[slotNum].FLOAT1WIDTH = float_width;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception Float LED Pulse Width GUI Update : " + ex.Message);
            }
        }

        /// <summary>
        /// Update Impulse Offset To GUI
        /// </summary>
        /// <param name="slotNum"></param>
        /// <param name="impulse_offset"></param>
        void impulse_offset_Update(int slotNum, int impulse_offset)
        {
            // UpdateDeviceRegisters feeds this with bits 0–9? no: bits 0–8 of the slot's
            // DIGINT_LIT register. Failures are only written to the console.
            try
            {
                this.lst_highlevelParams[slotNum].IMPULSE_OFFSETX = impulse_offset;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Impulse_offset GUI Update : " + ex.Message);
            }
        }

        /// <summary>
        /// Update minimum period to GUI
        /// </summary>
        /// <param name="slotNum">Slot Number</param>
        /// <param name="min_period">MIN PERIOD</param>
        void min_period_Update(int slotNum, int min_period)
        {
            // UpdateDeviceRegisters calls this with bits 0–9 of the slot's period register, and
            // that period value lands in LED_PULSE_WIDTHX.
            try
            {
                this.lst_highlevelParams[slotNum].LED_PULSE_WIDTHX = min_period;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in min_period GUI Update : " + ex.Message);
            }
        }

        /// <summary>
        /// Update Mod2, Mod3 width,offset to GUI
        /// </summary>
        /// <param name="slotNum"></param>
        /// <param name="mod_width"></param>
        /// <param name="mod_offset"></param>
        void mod_Pulse_Update(int slotNum, int mod_width, int mod_offset)
        {
            // Reached only for slots whose mode label contains FLOAT. If the first assignment
            // throws, the second is skipped as well.
            try
            {
                this.lst_highlevelParams[slotNum].PULSE_WIDTHX = mod_width;
                this.lst_highlevelParams[slotNum].PULSE_OFFSETX = mod_offset;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception Float 2 Time GUI Update : " + ex.Message);

            }
        }

        #endregion

        #region[NumberofPoints]

        /// <summary>
        /// Update Numberof points to GUI
        /// </summary>
        /// <param name="slotNum">Slot Number</param>
        /// <param name="number_of_points">Number of Points</param>
        void numberof_points_update(int slotNum, int number_of_points)
        {
            try
            {
                // slotNumber becomes the slot letter only in the zero case. Adding the char code
                // of slotNum to 'A' gives 'C' for slotNum 2, so the register name is
                // ADPDCL_REG_COUNTS_X followed by C.
                char slotNumber = 'A';
                char output = (char)slotNum;
                slotNumber = 'A';

                // A zero count is never shown as zero. Both GUI fields are forced to 1, and the
                // same 1 is written back through Update_DeviceNumberofPoints_with_GUI so that the
                // device and the GUI agree.
                if (number_of_points == 0)
                {
                    slotNumber += output;
                    this.lst_highlevelParams[slotNum].NUMPOINTS_X = 1;
                    this.lst_highlevelParams[slotNum].NUMOF_POINTSX = 1;
                    Update_DeviceNumberofPoints_with_GUI((ADPDCL_REG_COUNTS_X + slotNumber.ToString()), 1);
                }
                else
                {
                    // Any non-zero count is shown unchanged in both fields, and nothing is written
                    // to the device.
                    this.lst_highlevelParams[slotNum].NUMPOINTS_X = number_of_points;
                    this.lst_highlevelParams[slotNum].NUMOF_POINTSX = number_of_points;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in number of points GUI Update : " + ex.Message);
            }
        }
        #endregion


        #region[SlotOpModeDetermination]
        /// <summary>
        /// Update Slot operating mode 
        /// </summary>
        /// <param name="slot">Slot</param>
        public string Slot_Opmode_determination(char slot)
        {
            int regValue = 0;
            string SlotMode = "";
            int intValue = 0;
            int led2_pow = 0;
            int led3_pow = 0;
            int led34_pow = 0;
            int led12_pow = 0;

            // Every register read in this method follows the same rule. When m_rc.m_regBindingList
            // is empty the value comes from I2CGetRegisterValue; otherwise it comes from the
            // binding list. The result therefore reflects whichever source is loaded.
            if(m_rc.m_regBindingList.Count == 0)
                regValue = m_rc.I2CGetRegisterValue(ADPDCL_REG_TS_CTRL_X + slot.ToString());
            else
                regValue = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_TS_CTRL_X + slot.ToString());

            // Bits 12–13 of the slot's TS_CTRL register are checked first. Values 1, 2 and 3
            // decide the mode outright and no further register is read; for example, a field of 3
            // returns IMPULSE.
            intValue = m_bvc.getBitValues(regValue, 12, 13);

            if (intValue == 1)
                SlotMode = "DIG_INT";
            else if (intValue == 2)
                SlotMode = "DIG_INT2";
            else if (intValue == 3)
                SlotMode = "IMPULSE";
            else
            {
                if (m_rc.m_regBindingList.Count == 0)
                    regValue = m_rc.I2CGetRegisterValue(ADPDCL_REG_TS_PATH_X + slot.ToString());
                else
                    regValue = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_TS_PATH_X + slot.ToString());

                // Only a TS_CTRL field of 0 reaches this point. Bits 0–8 of TS_PATH then pick the
                // branch: only 474, 262 and 230 are recognised, and any other value gives an empty
                // mode string.
                intValue = m_bvc.getBitValues(regValue, 0, 8);

                if (intValue == 474)
                {
                    if (m_rc.m_regBindingList.Count == 0)
                        regValue = m_rc.I2CGetRegisterValue(ADPDCL_REG_PERIOD_X + slot.ToString());
                    else
                        regValue = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_PERIOD_X + slot.ToString());

                    // For path 474, bits 12–13 of the period register give NORMAL at 0 and
                    // PULSE_CON at 2. A value of 1 or 3 yields an empty string.
                    intValue = m_bvc.getBitValues(regValue, 12, 13);

                    if (intValue == 0)
                        SlotMode = "NORMAL";
                    else if (intValue == 2)
                        SlotMode = "PULSE_CON";
                    else
                        SlotMode = "";
                }
                else if (intValue == 262)
                    SlotMode = "TIA ADC";
                else if (intValue == 230)
                {
                    if (m_rc.m_regBindingList.Count == 0)
                        regValue = m_rc.I2CGetRegisterValue(ADPDCL_REG_INTEG_SETUP_X + slot.ToString());
                    else
                        regValue = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_INTEG_SETUP_X + slot.ToString());

                    // For path 230, bit 11 of INTEG_SETUP takes precedence. When it is set the
                    // slot is TIA ADCB and the period register is not consulted.
                    intValue = m_bvc.getBitValues(regValue, 11,11);

                    if (intValue == 1)
                    {
                        SlotMode = "TIA ADCB";
                    }
                    else
                    {
                        if (m_rc.m_regBindingList.Count == 0)
                            regValue = m_rc.I2CGetRegisterValue(ADPDCL_REG_PERIOD_X + slot.ToString());
                        else
                            regValue = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_PERIOD_X + slot.ToString());

                        // Only a period field of 1 leads on to the LED power check. Values 0, 2 or
                        // 3 return an empty string.
                        intValue = m_bvc.getBitValues(regValue, 12, 13);
                        if (intValue == 1)
                        {
                            if (m_rc.m_regBindingList.Count == 0)
                                regValue = m_rc.I2CGetRegisterValue(ADPDCL_REG_LED_POW12_X + slot.ToString());
                            else
                                regValue = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_LED_POW12_X + slot.ToString());

                            led12_pow = m_bvc.getBitValues(regValue, 0, 6);
                            led2_pow = m_bvc.getBitValues(regValue, 8, 14);

                            if (m_rc.m_regBindingList.Count == 0)
                                regValue = m_rc.I2CGetRegisterValue(ADPDCL_REG_LED_POW34_X + slot.ToString());
                            else
                                regValue = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_LED_POW34_X + slot.ToString());

                            led34_pow = m_bvc.getBitValues(regValue,0,6);
                            led3_pow = m_bvc.getBitValues(regValue, 8, 14);

                            // FLOAT_LED needs at least one of the four fields (bits 0–6 and 8–14
                            // of LED_POW12 and of LED_POW34) to be non-zero. All four at zero
                            // gives FLOAT_AMB.
                            if (led12_pow != 0 || led2_pow != 0 || led34_pow != 0 || led3_pow != 0)
                                SlotMode = "FLOAT_LED";
                            else
                                SlotMode = "FLOAT_AMB";
                        }
                        else
                            SlotMode = "";
                    }
                }
                else
                    SlotMode = "";
            }
            // Callers receive an empty string, never null, when no rule matches.
            return SlotMode;
        }

        #endregion

        #region [VSMUpdate]

        /// <summary>
        /// To update the Channel, Sampling rate and active slot
        /// </summary>
        public void UpdateChannel()
        {
            try
            {
                char slot = 'A';
                char outchar = ' ';
                // Walks all twelve slots. For each one it forces channel 1 on, mirrors
                // sbool_slotStatus into the matching bit of Slot_selection.Slot_Enable, and
                // registers the slot's OPMODE name.
                for (int channel_num = 0; channel_num < 12; channel_num++)
                {
                    lst_highlevelParams[channel_num].CHANNEL1CONTROL_X = true;

                    // Bit channel_num of Slot_Enable is set or cleared, so the mask always matches
                    // sbool_slotStatus as last filled by Update_SlotEnable.
                    if (sbool_slotStatus[channel_num] == true)
                    {
                        Set_bit_status(ref Slot_selection.Slot_Enable, channel_num);
                    }
                    else
                    {
                        Clear_bit_status(ref Slot_selection.Slot_Enable, channel_num);
                    }

                    // Impulse-mode slots lose channel 2 and subsampling. Other slots keep their
                    // current values for those two flags.
                    if (sbool_impulseModeStatus[channel_num] == true)
                    {
                        lst_highlevelParams[channel_num].CHANNEL2CONTROL_X = false;
                        lst_highlevelParams[channel_num].SUBSAMPLINGCONTROL_X = false;
                    }

                    // Adding the index to 'A' gives the slot letter; for example, 11 gives 'L', so
                    // the names run from OPMODE_A to OPMODE_L.
                    outchar = (char)(slot + channel_num);
                    // The Contains check keeps each name in regControlList only once, even when
                    // this method runs repeatedly.
                    if(!this.regControlList.Contains("OPMODE_" + outchar.ToString()))
                        this.regControlList.Add("OPMODE_" + outchar.ToString());
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// To update active slot from xml
        /// </summary>
        public void Update_SlotEnable()
        {

            try
            {
                Slot_selection.Slot_Power_Status = uarttransferclass.Slot_Power;
                // The first pass resets all twelve slots to inactive, non-impulse and grey.
                // Without it, a slot that is no longer active in cl_settings would keep the state
                // from an earlier load.
                for (int slot_num = 0; slot_num < 12; slot_num++)
                {
                    sbool_slotStatus[slot_num] = false;
                    sbool_impulseModeStatus[slot_num] = false;
                    lst_highlevelParams[slot_num].SlotTabColor = System.Windows.Media.Brushes.LightGray;
                }

                // The second pass applies cl_settings only to active slots. Inactive slots keep
                // the reset values, and their size, point and channel fields are left untouched.
                for (int slot_num = 0; slot_num < 12; slot_num++)
                {
                    if (uarttransferclass.cl_settings.active_slot[slot_num] == true)
                    {
                        sbool_slotStatus[slot_num] = true;
                        lst_highlevelParams[slot_num].SlotTabColor = System.Windows.Media.Brushes.Transparent;
                        // An impulse value of exactly 1 means impulse mode; any other value is
                        // treated as non-impulse.
                        if (uarttransferclass.cl_settings.impulse[slot_num] == 1)
                        {
                            sbool_impulseModeStatus[slot_num] = true;
                        }
                        else
                        {
                            sbool_impulseModeStatus[slot_num] = false;
                        }



                        if (uarttransferclass.cl_settings.impulse[slot_num] == 1)
                        {
                            // Impulse slots show impulse_size as the point count. A size of zero
                            // or less is shown as 1.
                            if (uarttransferclass.cl_settings.impulse_size[slot_num] > 0)
                                lst_highlevelParams[slot_num].NUMPOINTS_X = uarttransferclass.cl_settings.impulse_size[slot_num];
                            else
                                lst_highlevelParams[slot_num].NUMPOINTS_X = 1;
                        }
                        else
                        {
                            // Dark, signal and lit sizes are taken only when below 5. A value of 5
                            // or more leaves both the GUI field and the matching darkSize,
                            // signalSize or litSize entry at its previous value.
                            if (uarttransferclass.cl_settings.dark_size[slot_num] < 5)
                            {
                                lst_highlevelParams[slot_num].DARKSELECT_X = uarttransferclass.cl_settings.dark_size[slot_num];
                                darkSize[slot_num] = uarttransferclass.cl_settings.dark_size[slot_num];
                            }

                            if (uarttransferclass.cl_settings.signal_size[slot_num] < 5)
                            {
                                lst_highlevelParams[slot_num].SIGNALSELECT_X = uarttransferclass.cl_settings.signal_size[slot_num];
                                signalSize[slot_num] = uarttransferclass.cl_settings.signal_size[slot_num];
                            }


                            if (uarttransferclass.cl_settings.lit_size[slot_num] < 5)
                            {
                                lst_highlevelParams[slot_num].LITSELECT_X = uarttransferclass.cl_settings.lit_size[slot_num];
                                litSize[slot_num] = uarttransferclass.cl_settings.lit_size[slot_num];
                            }
                        }

                        // channel_num maps 1 to channel 1 only, 2 to channel 2 only and 3 to both.
                        // Any other value turns both channels off.
                        switch (uarttransferclass.cl_settings.channel_num[slot_num])
                        {
                            case 1:
                                {
                                    lst_highlevelParams[slot_num].CHANNEL1CONTROL_X = true;
                                    lst_highlevelParams[slot_num].CHANNEL2CONTROL_X = false;
                                    break;
                                }
                            case 2:
                                {
                                    lst_highlevelParams[slot_num].CHANNEL1CONTROL_X = false;
                                    lst_highlevelParams[slot_num].CHANNEL2CONTROL_X = true;
                                    break;
                                }
                            case 3:
                                {
                                    lst_highlevelParams[slot_num].CHANNEL1CONTROL_X = true;
                                    lst_highlevelParams[slot_num].CHANNEL2CONTROL_X = true;
                                    break;
                                }
                            default:
                                {
                                    lst_highlevelParams[slot_num].CHANNEL1CONTROL_X = false;
                                    lst_highlevelParams[slot_num].CHANNEL2CONTROL_X = false;
                                    break;
                                }
                        }
                    }
                }

                // Status refresh and control enabling run for all twelve slots, inactive ones
                // included, after both passes, so they see the final sbool arrays.
                for (int k = 0; k < 12; k++)
                {
                    updateSlotStatus(k);
                    slotControls_Enable(k);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        public void UpdateSampleRate()
        {
        }
        #endregion

        #region[ManualConfigurationUpdate]

        /// <summary>
        /// To update the context menu enable/disable based on slot value
        /// </summary>
        /// <param name="slot"></param>
        public void UpdateContextMenuSlotControl(int slot)
        {
            // The menu offers the opposite action: an enabled slot shows strDisable and a disabled
            // slot shows strEnable.
            if ((bool)lst_highlevelParams[slot].SLOTCONTROL_X)
                (lst_highlevelParams[slot].SLOTENABLE_X) = strDisable;
            else
                (lst_highlevelParams[slot].SLOTENABLE_X) = strEnable;
        }

        /// <summary>
        /// to Reset the GUI based on XML initialization
        /// </summary>
        public void ResetxmlInitialization()
        {
            // Clearing this flag on uarttransferclass is the entire reset; no GUI element is
            // touched here.
            this.uarttransferclass.is_xmlinitialized = false;
        }

        /// <summary>
        /// Read the ODR value 
        /// </summary>
        /// <returns></returns>
        public bool ReadODR()
        {
            // The MSB and LSB of the rate seed are read from registers 28 and 29, which are passed
            // as address strings to GetRegisterValue.
            string msb = "28";
            string lsb = "29";

            string value = "0";
            byte[] buffer = new byte[2];

            try
            {
                m2m2_class.ApplicationType = (Analog.NetworkTransferClass.M2M2CommandSerializer.APPLICATION_TYPE)37;
                int msb_register = GetRegisterValue(msb);
                int lsb_register = GetRegisterValue(lsb);

                // LOWFREQ_OSC is shared with UpdateDeviceRegisters, so this fixed value stays in
                // force there unless that method's clock selection sets it again.
                LOWFREQ_OSC = 32678;

                // The two register bytes form a 16-bit seed with the MSB in the high byte. For
                // example, MSB 0x01 and LSB 0x47 give 0x0147, which is 327.
                value = ((UInt16)((((msb_register) << 8) & 0xFF00) | ((lsb_register) & 0xFF))).ToString();
                Int32 registerodrvalue_seed = Int32.Parse(value);

                // This is integer division by the seed: with seed 327, 32678 / 327 = 99. A seed of
                // 0 throws; the catch logs it and the method still returns true.
                int odr = LOWFREQ_OSC / registerodrvalue_seed;
                List<int> avaliableRates = new List<int>() { 25, 50, 100 };
                // Snaps the raw rate to the nearest of 25, 50 and 100 by pairwise comparison.
                // Because the test is strict, an exact tie goes to the later entry. Examples: 99
                // becomes 100, 32 becomes 25, and 75 becomes 100.
                odr = avaliableRates.Aggregate((x, y) => Math.Abs(x - odr) < Math.Abs(y - odr) ? x : y);


                if (odr == 25)
                {
                    this.SelectedIndexODR = 0;
                }
                else if (odr == 50)
                {
                    this.SelectedIndexODR = 1;
                }
                else if (odr == 100)
                {
                    this.SelectedIndexODR = 2;
                }
                else
                {
                    this.IsApplyEnabled = false;
                    return false;
                }

                // The snapped rate, not the raw quotient, is stored as the device sampling
                // frequency before the GUI callback fires with true.
                uarttransferclass.SAMP_FREQUENCY_MAX86178 = odr;

                this.IsApplyEnabled = false;
                //Update GUI
                SampleRateChangedCallback?.Invoke(true);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                ExceptionPrint.PrintError(ex.Message);
            }
            // After a caught exception the method still returns true; only the unmatched-rate
            // branch returns false.
            return true;
        }

        /// <summary>
        /// Read MAX86178 register
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public int GetRegisterValue(string address)
        {
            int regValue = 0;
            byte[] temp = new byte[2];

            try
            {
                // Every MAX86178 read forces application type 37 on m2m2_class. That type stays in
                // effect for later calls until something sets another, as UpdateDeviceRegisters
                // does with 2.
                m2m2_class.ApplicationType = (Analog.NetworkTransferClass.M2M2CommandSerializer.APPLICATION_TYPE)37;

                // The address goes through GetTwoByteAddress and GetBytes before the read. The
                // reply is turned back into a string and parsed as hexadecimal, so a reply of "1F"
                // yields 31.
                address = GetTwoByteAddress(address);

                temp = GetBytes(address);
                regValue = Convert.ToInt32(GetString(GetRegisterValue_dcfg(temp)), 16);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                ExceptionPrint.PrintError(e.Message);
            }
            // Any failure is logged and 0 is returned, so a failed read looks the same as a
            // register that holds 0.
            return regValue;

        }

        /// <summary>
        /// To get channel,active and other details from device and update to bool list
        /// </summary>
        /// <returns></returns>
        public List<Boolean> UpdateStreams()
        {
            int regValue = 0;
            List<Boolean> getStreams = new List<Boolean>();
            // Bit i of register 20 is used as the state of slot i.
            string Streamsregister = "20";

            try
            {
                this.m2m2_class.ApplicationType = (Analog.NetworkTransferClass.M2M2CommandSerializer.APPLICATION_TYPE)37;
                regValue = GetRegisterValue(Streamsregister);
                Console.WriteLine(regValue.ToString());

                // Both flag arrays are cleared before decoding. The loop bound is
                // active_slot.Length, and is_ch1_enabled is indexed with the same bound, so it
                // must be at least as long.
                for (int i = 0; i < this.uarttransferclass.max86178_settings.active_slot.Length; i++)
                {
                    this.uarttransferclass.max86178_settings.active_slot[i] = false;
                    this.uarttransferclass.max86178_settings.is_ch1_enabled[i] = false;
                }

                for (int i = 0; i < this.uarttransferclass.max86178_settings.active_slot.Length; i++)
                {                  
                    // Bit i of the value, cast to 16 bits so that only the low 16 bits count,
                    // becomes both the active flag and the channel 1 flag for slot i. It is also
                    // appended to the returned list at index i.
                    getStreams.Add(Get_bit_status((UInt16)regValue, i));
                    this.uarttransferclass.max86178_settings.is_ch1_enabled[i] = getStreams[i];
                    this.uarttransferclass.max86178_settings.active_slot[i] = getStreams[i] ;
                    Analog.Generic.ExceptionPrint.PrintAction("Active Slot Index = " + getStreams[i].ToString());

                }

                //Update GUI
                OnStreamChanged?.Invoke(getStreams);

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                ExceptionPrint.PrintError(e.Message);
            }
            // If an exception interrupts the loop, the returned list is shorter than the slot
            // count, and OnStreamChanged is not raised.
            return getStreams;
        }

        /// <summary>
        /// To read the channel2 status from device
        /// </summary>
        /// <returns></returns>
        public bool UpdateChannel2()
        {
            bool getchannel2_status = false;
            int regValue = 0;
            string channel2register = "21";

            try
            {
                this.m2m2_class.ApplicationType = (Analog.NetworkTransferClass.M2M2CommandSerializer.APPLICATION_TYPE)37;
                regValue = GetRegisterValue(channel2register);

                // Bit 3 of register 21 is the only bit examined.
                int channel2_bitPos = 3;

                getchannel2_status = Get_bit_status((UInt16)regValue, channel2_bitPos);

                //Update GUI
                OnChannel2Changed?.Invoke(getchannel2_status);

                // OnChannel2Changed has already fired at this point, so handlers that read
                // is_ch2_enabled still see the previous values.
                for (int i = 0; i < this.uarttransferclass.max86178_settings.active_slot.Length; i++)
                {
                    this.uarttransferclass.max86178_settings.is_ch2_enabled[i] = false;
                }

                // Every slot is written with the inverse of the bit.
                for (int i = 0; i < this.uarttransferclass.max86178_settings.active_slot.Length; i++)
                {
                    if (getchannel2_status == true)
                    {
                        this.uarttransferclass.max86178_settings.is_ch2_enabled[i] = false;
                    }
                    else
                    {
                        this.uarttransferclass.max86178_settings.is_ch2_enabled[i] = true;
                    }

                }

                Console.WriteLine(regValue.ToString());

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                ExceptionPrint.PrintError(e.Message);
            }
            // On success this returns the raw bit, which is the inverse of what is_ch2_enabled now
            // holds for every slot.
            return getchannel2_status;
        }

        /// <summary>
        /// To get lead status from device
        /// </summary>
        /// <param name="Access">Register Control : True - > Write, False - > Read </param>
        /// <param name="LeadControl">Lead Control </param>
        /// <returns></returns>
        public bool LeadStatus(RegisterAccess Access, bool LeadControl)
        {
            bool getLeadstatus = false;
            int regValue = 0;
            string Gpio_lowaddress = "88";
            string Gpio_highaddress = "89";

            // Bit 6 of GPIO register 88 is the lead bit on both the read path and the write path.
            int LeadStatus_bitPos = 6;

            try
            {
                this.m2m2_class.ApplicationType = (Analog.NetworkTransferClass.M2M2CommandSerializer.APPLICATION_TYPE)37;
                // Read only samples the bit; any other RegisterAccess value takes the write path.
                if (Access == RegisterAccess.Read)
                {
                    //Read                   
                    regValue = GetRegisterValue(Gpio_lowaddress);
                    getLeadstatus = Get_bit_status((UInt16)regValue, LeadStatus_bitPos);

                    Console.WriteLine(regValue.ToString());
                }
                else
                {
                    // The write is read-modify-write. The current low register is read so that
                    // only bit 6 changes, then both GPIO registers are written, low first.
                    UInt16 gpio_low = (UInt16)GetRegisterValue(Gpio_lowaddress);
                    // The high GPIO byte is always written as 0x2F. The lead bit is set or
                    // cleared to follow LeadControl.
                    UInt16 gpio_high = 0x002F;

                    if (LeadControl == true)
                    {
                        Set_bit_status(ref gpio_low, LeadStatus_bitPos);
                    }   
                    else
                    {
                        Clear_bit_status(ref gpio_low, LeadStatus_bitPos);
                    }
                    SetRegisterValue(Gpio_lowaddress, (UInt16)gpio_low);
                    SetRegisterValue(Gpio_highaddress, (UInt16)gpio_high);

                    // The register is read back after the write, so the returned and stored status
                    // is what the device reports rather than LeadControl itself.
                    regValue = GetRegisterValue(Gpio_lowaddress);
                    getLeadstatus = Get_bit_status((UInt16)regValue, LeadStatus_bitPos);
                    Console.WriteLine(regValue.ToString());
                }
                // When settingsState or its ecg_settings is null, the status is only returned, not
                // stored.
                if (null != settingsState?.ecg_settings)
                {
                    settingsState.ecg_settings.lead_status = getLeadstatus;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                ExceptionPrint.PrintError(e.Message);
            }
            // False is returned when an exception occurs before the status is read.
            return getLeadstatus;

        }



        #endregion

        #region[FileReadConfigurationUpdate]

        /// <summary>
        /// To update GUI based on final register values
        /// </summary>
        public void UpdateDeviceRegisters()
        {
            int regValue = 0;
            int led_current = 0;
            int led_bitshift_current = 0;
            int tia_gain = 0, tia_c_filter = 0, tia_r_filter = 0;
            int gpulsePeriodValueSetGUI = 0;
            int gtsPeriodValueSetGUI = 0;
            int gafe_offset = 0;
            int glit_offset = 0;
            int gLedPulse = 0;
            int gPulse_Width = 0;
            int gPulse_Offset = 0;
            char slotNumber = 'A';

            int gpulsePeriod = 0;
            int gpulse_Width = 0;
            int gpulse_Offset = 0;
            int gled_Pow1 = 0;
            int gled_Scale1 = 0;
            int gled_Timing1 = 0;
            int gled_DrvRange1 = 0;
            int gtsPath = 0;

            int gled_Pow2 = 0;
            int gled_Scale2 = 0;
            int gled_Timing2 = 0;
            int gled_DrvRange2 = 0;

            int gled_Pow3 = 0;
            int gled_Scale3 = 0;
            int gled_Timing3 = 0;
            int gled_DrvRange3 = 0;
            int float1Width = 0, float2Width = 0;

            int gled34_Pow3 = 0;
            int gled34_Scale3 = 0;
            int gled34_Timing3 = 0;
            int gled34_DrvRange3 = 0;

            int gled34_Pow4 = 0;
            int gled34_Scale4 = 0;
            int gled34_Timing4 = 0;
            int gled34_DrvRange4 = 0;

            int gDigint_Width = 0, gDigint_Offset = 0;

            // Switches to application type 2 before any register access; the MAX86178 helpers
            // above use 37 instead.
            m2m2_class.ApplicationType = (Analog.NetworkTransferClass.M2M2CommandSerializer.APPLICATION_TYPE)2;
            
            // The chip-specific names for FIFO status, integration setup, integration offset and
            // data format must be chosen before the per-slot loop, which builds register names
            // from them.
            if(this.m_driverclass.chipid == uarttransferclass.CHIP400x)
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

            int ts_freq_low = this.m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_TS_FREQ);
            int ts_freq_high = this.m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_TS_FREQH);
            // & binds tighter than | and << binds tighter than both, so this computes (high << 16)
            // | (low & 0xFFFF). For example, high 0 and low 320 give a TSFREQ of 320.
            TSFREQ = (ts_freq_high << 16 | ts_freq_low & 0xffff);

            int gsysCtl = this.m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_SYS_CTL);
            // Bit 2 of SYS_CTL clear always gives 32000, whatever bit 0 holds. Bit 2 set needs bit
            // 1 set to give 1000000. Bit 2 set with bit 1 clear matches no case, so LOWFREQ_OSC
            // keeps its earlier value, possibly the one ReadODR wrote.
            int lowFreqCtrl_reg = m_bvc.getBitValues(gsysCtl, 2, 2);
            int gMod_Osc_En = m_bvc.getBitValues(gsysCtl, 1, 1);
            int gAlt_Mod1_Osc_En = m_bvc.getBitValues(gsysCtl, 0, 0);

            if (lowFreqCtrl_reg == 0 && gAlt_Mod1_Osc_En == 1)
            {
                LOWFREQ_OSC = 32000;
            }
            else if (lowFreqCtrl_reg == 1 && gMod_Osc_En == 1)
            {
                LOWFREQ_OSC = 1000000;
            }
            else if (lowFreqCtrl_reg == 0 && gAlt_Mod1_Osc_En == 0)
            {
                LOWFREQ_OSC = 32000;
            }


            try
            {
                // A TSFREQ of zero or less makes the rate fall back to 1 and shows a warning.
                // Otherwise the quotient is truncated; for example, 32000 / 320 = 100.
                if (TSFREQ <= 0)
                {
                    SAMPLING_FREQ = 1;
                    string str = "Invalid Sample rate observed. Please enter valid value";
                    DisplayMessage(str, null, 3);
                }
                else
                {
                    this.SAMPLING_FREQ = (int)((double)this.LOWFREQ_OSC / (double)this.TSFREQ);
                }

            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
            }

            // A SampleRatePrevious of 0 marks the first pass. It is primed with the current rate
            // so the change branch below is skipped, and the CL settings and slot data are
            // initialised once.
            if (this.SampleRatePrevious == 0)
            {
                this.SampleRatePrevious = this.SAMPLING_FREQ;
                uarttransferclass.Init_CLSettings();
                uarttransferclass.Coolidge_getSlot();
            }

            // The rate and decimation are written only when the rate differs from the last one
            // seen and playback has not started. For NAND_FLASH the two bracketed terms reduce to
            // one rule: either no multiview, or multiview with neither
            // Multiview_nandflash_enabled_state nor isDCBPresentADPD set.
            if (this.SAMPLING_FREQ != this.SampleRatePrevious)
            {
                if (this.uarttransferclass.e_vsmtype == Analog.NetworkTransferClass.M2M2UARTTransferClass.VSM_TYPE.NAND_FLASH)
                {
                    if (!this.m_driverclass.is_adpd_playclicked)
                    {
                        if ((!this.uarttransferclass.isMultiView || !this.uarttransferclass.Multiview_nandflash_enabled_state) && (!this.uarttransferclass.isMultiView || !this.uarttransferclass.isDCBPresentADPD))
                        {
                            this.Write_Sampling_Frequency();
                            this.Write_DecRate();
                        }
                    }
                }
                else
                {
                    if (!this.m_driverclass.is_adpd_playclicked)
                    {
                        this.Write_Sampling_Frequency();
                        this.Write_DecRate();
                    }
                }

                // SampleRatePrevious and isSampleFreqUpdated are updated even when the writes were
                // skipped.
                this.SampleRatePrevious = this.SAMPLING_FREQ;
                this.isSampleFreqUpdated = true;
            }
            else if (this.is_internalAvg_changed)
                this.is_internalAvg_changed = false;

            // Order matters. Update_SlotEnable and set_OpmodeCoolidge run before the loop, which
            // reads cl_settings.active_slot and each slot's LBL_SLOTMODE.
            Update_SlotEnable();
            UpdateSampleRate();
            set_OpmodeCoolidge();

            // i and slotNumber advance together, so index 0 uses register names ending in A and
            // index 11 names ending in L. Appending a char to a string adds the letter itself, not
            // its code.
            for (int i = 0; i < 12; i++)
            {
                lst_highlevelParams[i].SLOTCONTROL_X = uarttransferclass.cl_settings.active_slot[i];

                UpdateContextMenuSlotControl(i);

                // Channel 1 is forced on for every slot. Channel 2 and subsampling come from bits
                // 14 and 15 of TS_CTRL, and the channel 2 value is kept in prev_channel2_status.
                lst_highlevelParams[i].CHANNEL1CONTROL_X = true;

                regValue = this.m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_TS_CTRL_X + slotNumber);
                int led2_bitpos = m_bvc.getBitValues(regValue, 14, 14);
                int subSampling_bitPos = m_bvc.getBitValues(regValue, 15, 15);
                lst_highlevelParams[i].SUBSAMPLINGCONTROL_X = Convert.ToBoolean(subSampling_bitPos);
                lst_highlevelParams[i].CHANNEL2CONTROL_X = Convert.ToBoolean(led2_bitpos);
                prev_channel2_status[i] = lst_highlevelParams[i].CHANNEL2CONTROL_X;

                gtsPath = this.m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_DECIMATE_X + slotNumber);
                // The stored field is one less than the factor: raw 0 shows as 1 and raw 3 shows
                // as 4.
                gtsPath = m_bvc.getBitValues(gtsPath, 4, 10) + 1;
                lst_highlevelParams[i].DECIMATIONFACTOR_X = gtsPath;


                int publl = this.m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_COUNTS_X + slotNumber);
                // The low byte of COUNTS is the pulse count and the high byte is the point count.
                // Unlike numberof_points_update, a 0 here is shown as 0.
                int gnumPulses = m_bvc.getBitValues(publl, 0, 7);
                int gpulSelect = m_bvc.getBitValues(publl, 8, 15);
                lst_highlevelParams[i].NUMPULSE_X = gnumPulses;
                lst_highlevelParams[i].NUMOF_POINTSX = gpulSelect;
                lst_highlevelParams[i].NUMPOINTS_X = gpulSelect;

                int adpcl_Reg_Add04 = this.m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_DATA_FORMAT_X + slotNumber);
                // Dark and signal sizes come from bits 8–10 and 0–2 of DATA_FORMAT, and the lit
                // size from bits 0–2 of DATA2. No upper limit is applied, unlike in
                // Update_SlotEnable.
                int gdark = m_bvc.getBitValues(adpcl_Reg_Add04, 8, 10);
                int gsig = m_bvc.getBitValues(adpcl_Reg_Add04, 0, 2);
                int adpcl_Reg_Add05 = this.m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_DATA2_X + slotNumber);
                int glit = m_bvc.getBitValues(adpcl_Reg_Add05, 0, 2);

                lst_highlevelParams[i].DARKSELECT_X = gdark;
                lst_highlevelParams[i].SIGNALSELECT_X = gsig;
                lst_highlevelParams[i].LITSELECT_X = glit;

                int pubAFEWindow = this.m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_INTEG_SETUP_X + slotNumber);
                pubAFEWindow = m_bvc.getBitValues(pubAFEWindow, 0, 4);
                lst_highlevelParams[i].AFE_WIDTHX = pubAFEWindow;

                // Bits 0–2 and 3–5 of AFE_TRIM feed the two TIA gain fields; the 3–5 field is
                // shown as the channel 2 gain.
                int gtiaGainSelect = this.m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_AFE_TRIM_X + slotNumber);
                tia_gain = m_bvc.getBitValues(gtiaGainSelect, 0, 2);
                tia_r_filter = m_bvc.getBitValues(gtiaGainSelect, 3, 5);
                lst_highlevelParams[i].TIAGAINCH1_X = tia_gain;
                lst_highlevelParams[i].TIAGAINCH2_X = tia_r_filter;

                int gLedPulse_reg = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_LED_PULSE_X + slotNumber);
                // The LED pulse register's high byte goes to both pulseUpdate and
                // LEDPulse_widthUpdate; its low byte goes to pulseUpdate as the width.
                gLedPulse = m_bvc.getBitValues(gLedPulse_reg, 8, 15);

                gPulse_Width = m_bvc.getBitValues(gLedPulse_reg, 0, 7);

                pulseUpdate(i, gLedPulse, gPulse_Width);
                LEDPulse_widthUpdate(i, gLedPulse);

                int pulseOffsetValueSet = this.m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_INTEG_OS_X + slotNumber);

                // On the 400x chip the offset is split: bits 0–7 are shifted up by 5 and OR'd with
                // bits 8–12. For example, 3 and 4 give (3 << 5) | 4 = 100, shown as 100 × 31.25 =
                // 3125. Other chips use bits 0–12 directly.
                if(this.m_driverclass.chipid ==uarttransferclass.CHIP400x)
                {
                    int gint_os_lsb = m_bvc.getBitValues(pulseOffsetValueSet, 0,7);
                    int gint_os_msb = m_bvc.getBitValues(pulseOffsetValueSet, 8, 12);

                    gafe_offset = (gint_os_lsb<<5) | gint_os_msb;

                }
                else
                {
                    gafe_offset = m_bvc.getBitValues(pulseOffsetValueSet, 0, 12);
                }


                // FLOAT modes receive the scaled offset as a start-of-integration time; every
                // other mode receives it as the AFE offset.
                if (this.lst_highlevelParams[i].LBL_SLOTMODE.Contains("FLOAT"))
                    Start_integration_Update(i, (double)(gafe_offset * 31.25));
                else
                    afe_offset_update(i, (double)(gafe_offset * 31.25));

                int pulseWidthOffsetValue1Set = this.m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_DIGINT_LIT_X + slotNumber);

                gDigint_Width = m_bvc.getBitValues(pulseWidthOffsetValue1Set, 0, 8);

                impulse_offset_Update(i, gDigint_Width);

                int gperiod = this.m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_PERIOD_X + slotNumber);
                // gLedPulse is reused here: from now on it holds bits 0–9 of the period register,
                // which the FLOAT_AMB calculation below relies on.
                gLedPulse = m_bvc.getBitValues(gperiod, 0, 9);

                min_period_Update(i, gLedPulse);

                gPulse_Width = this.m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_TS_PATH_X + slotNumber);
                // gtsPath is reused as well and now holds bits 12–15 of TS_PATH instead of the
                // decimation factor.
                gtsPath = m_bvc.getBitValues(gPulse_Width, 12, 15);

                if (this.lst_highlevelParams[i].LBL_SLOTMODE.Contains("FLOAT"))
                {
                    pulseOffsetValueSet = this.m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_MOD_PULSE_X + slotNumber);
                    gPulse_Offset = m_bvc.getBitValues(pulseOffsetValueSet, 8, 15);
                    gPulse_Width = m_bvc.getBitValues(pulseOffsetValueSet, 0, 7);

                    mod_Pulse_Update(i, gPulse_Offset, gPulse_Width);

                    if (this.lst_highlevelParams[i].LBL_SLOTMODE == "FLOAT_AMB")
                    {
                        // With width 20, path field 2, offset 5 and period 40, float1 = 20 − 2 + 5
                        // = 23 and float2 = 40 − 5 = 35. Negative results are passed on unchanged.
                        float1Width = gPulse_Width - gtsPath + gPulse_Offset;
                        float2Width = gLedPulse - gPulse_Offset;

                        Float1_Time_Update(i, float1Width);
                        Float2_Time_Update(i, float2Width);
                    }
                }


                pulseOffsetValueSet = this.m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_LED_POW12_X + slotNumber);

                // The LED power register packs power in bits 0–6, a scale flag in bit 7, a timing
                // field in bits 8–14 and a range flag in bit 15. The 34 register below is decoded
                // with the same layout.
                int gLed_current_enable_register12 = m_bvc.getBitValues(pulseOffsetValueSet,7, 7);
                gled_Pow1 = m_bvc.getBitValues(pulseOffsetValueSet, 0, 6);
                gled_Scale1 = m_bvc.getBitValues(pulseOffsetValueSet, 7, 7);
                gled_Timing1 = m_bvc.getBitValues(pulseOffsetValueSet, 8, 14);
                gled_DrvRange1 = m_bvc.getBitValues(pulseOffsetValueSet, 15, 15);

                led12_current_update(i, gled_Pow1, gled_Scale1, gled_Timing1, gled_DrvRange1);
                Led_Current12_Update(i);

                pulseOffsetValueSet = this.m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_LED_POW34_X + slotNumber);

                int gLed_current_enable_register34 = m_bvc.getBitValues(pulseOffsetValueSet, 7, 7);
                gled34_Pow3 = m_bvc.getBitValues(pulseOffsetValueSet, 0, 6);
                gled34_Scale3 = m_bvc.getBitValues(pulseOffsetValueSet, 7, 7);
                gled34_Timing3 = m_bvc.getBitValues(pulseOffsetValueSet, 8, 14);
                gled34_DrvRange3 = m_bvc.getBitValues(pulseOffsetValueSet, 15, 15);

                led34_current_update(i, gled34_Pow3, gled34_Scale3, gled34_Timing3, gled34_DrvRange3);

                Led_Current34_Update(i);

                // The letter must advance at the end of each pass; moving this line earlier would
                // shift every register name by one slot.
                slotNumber++;
            }

            // Runs once, after all twelve slots are loaded, and leaves Apply disabled.
            SetDefaultFontColor();
            IsApplyEnabled = false;

        }
        #endregion

    }
}
