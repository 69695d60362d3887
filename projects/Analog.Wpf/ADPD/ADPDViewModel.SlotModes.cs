/*
 * Applies slot mode choices for the two ADPD slots and removes a per-pulse baseline offset from
 * incoming samples. OnSetSlotMode reads the two selected slot strings and records the parsed mode
 * text and SLOT_MODE for each slot on the shared uarttransferclass object. It then updates the
 * channel checkbox rows through slota_/slotb_enable or _disable and SetSlotSelectionChannels, and
 * pushes the configuration to the device with set_slot. A mode change also empties the offset
 * lists through Clear_NullOffsetQueues, so ApplyQOffset_Slot_MATHOP starts collecting its baseline
 * again. That method stores per-pulse values for the first sampleQOffset samples of a slot, then
 * subtracts their average, scaled back up by the pulse count, from later samples.
 */
using ADPD.Model;
using ADPD.UnitConversion;
using Analog.DriverClasses;
using Analog.NetworkTransferClass;
using DataHandler.Util;
using HighLevelADPD;
using MVVM_Framework;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using static Analog.NetworkTransferClass.M2M2UARTTransferClass;
namespace ADPD
{
    public partial class ADPDViewModel : BaseViewModel
    {
        /// <summary>
        /// Returns the sample with a baseline removed from each of its six values, keeping the
        /// baseline in a slot's own six lists on uarttransferclass. SLOTA uses the _A_MATH lists
        /// and numOfPulseA, and SLOTB uses the _B_MATH lists and numOfPulseB. Any other slot value
        /// passes the sample through unchanged. The sample object is changed in place and also
        /// returned.
        /// </summary>
        protected ADPDChannelData ApplyQOffset_Slot_MATHOP(ADPDChannelData adpdSample, CTRCalculation.ENABLED_SLOT activeSlot)
        {
            // Stays 0 only for slot values other than SLOTA and SLOTB, and those never reach a
            // division.
            int numOfPulse = 0;

            // Any exception is written to the console and the sample is still returned. Fields
            // assigned before the throw keep their new values.
            try
            {
                switch (activeSlot)
                {
                    case CTRCalculation.ENABLED_SLOT.SLOTA:
                        // The pulse count is read again on each call rather than stored with the
                        // baseline.
                        numOfPulse = uarttransferclass.numOfPulseA;

                        // Only the CH1 list length is checked; the other five lists stay the same
                        // length because every collecting call appends to all six together. In
                        // this collection phase, each of the first sampleQOffset samples is
                        // divided by the pulse count and stored, and the sample itself is returned
                        // with no offset removed.
                        if (uarttransferclass.offsetlistCH1_A_MATH.Count < sampleQOffset) //Counting till the offset number is reached
                        {
                            // The per-pulse values go into the class fields qCH1 to qSUM32, so
                            // after the call they hold the values from the most recently collected
                            // sample.
                            qCH1 = (adpdSample.CH1Data / numOfPulse);
                            qCH2 = (adpdSample.CH2Data / numOfPulse);
                            qCH3 = (adpdSample.CH3Data / numOfPulse);
                            qCH4 = (adpdSample.CH4Data / numOfPulse);
                            qSUM16 = (adpdSample.SUM16Data / numOfPulse);
                            qSUM32 = (adpdSample.SUM32Data / numOfPulse);
                            
                            // Each call grows the baseline by one sample. The sample that brings
                            // the count up to sampleQOffset is still returned uncorrected, and
                            // correction starts with the next call.
                            uarttransferclass.offsetlistCH1_A_MATH.Add(qCH1);
                            uarttransferclass.offsetlistCH2_A_MATH.Add(qCH2);
                            uarttransferclass.offsetlistCH3_A_MATH.Add(qCH3);
                            uarttransferclass.offsetlistCH4_A_MATH.Add(qCH4);
                            uarttransferclass.offsetlistSUM16_A_MATH.Add(qSUM16);
                            uarttransferclass.offsetlistSUM32_A_MATH.Add(qSUM32);
                            return adpdSample;
                        }
                        else if (uarttransferclass.offsetlistCH1_A_MATH.Count == sampleQOffset)
                        {
                            // Correction phase, reached once the CH1 list holds exactly
                            // sampleQOffset entries: each average per-pulse value is multiplied by
                            // the current pulse count and subtracted. Example with numOfPulse 4
                            // and sampleQOffset 3: CH1 readings 400, 440 and 420 store 100, 110
                            // and 105, so a later CH1 of 500 becomes 500 - 105 * 4 = 80. If the
                            // count is above sampleQOffset, neither branch runs and the sample
                            // passes through unchanged.
                            adpdSample.CH1Data = adpdSample.CH1Data - (uarttransferclass.offsetlistCH1_A_MATH.Average() * numOfPulse);
                            adpdSample.CH2Data = adpdSample.CH2Data - (uarttransferclass.offsetlistCH2_A_MATH.Average() * numOfPulse);
                            adpdSample.CH3Data = adpdSample.CH3Data - (uarttransferclass.offsetlistCH3_A_MATH.Average() * numOfPulse);
                            adpdSample.CH4Data = adpdSample.CH4Data - (uarttransferclass.offsetlistCH4_A_MATH.Average() * numOfPulse);
                            adpdSample.SUM16Data = adpdSample.SUM16Data - (uarttransferclass.offsetlistSUM16_A_MATH.Average() * numOfPulse);
                            // The averages are recomputed from the lists on every corrected
                            // sample. This method no longer appends once the lists are full, so
                            // the subtracted amounts stay fixed until the lists are cleared or the
                            // pulse count changes.
                            adpdSample.SUM32Data = adpdSample.SUM32Data - (uarttransferclass.offsetlistSUM32_A_MATH.Average() * numOfPulse);
                        }
                        break;

                    // Same two phases as SLOTA, but with numOfPulseB and the _B_MATH lists, so the
                    // two slots collect and apply independent baselines.
                    case CTRCalculation.ENABLED_SLOT.SLOTB:
                        numOfPulse = uarttransferclass.numOfPulseB;
                        if (uarttransferclass.offsetlistCH1_B_MATH.Count < sampleQOffset)
                        {
                            qCH1 = (adpdSample.CH1Data / numOfPulse);
                            qCH2 = (adpdSample.CH2Data / numOfPulse);
                            qCH3 = (adpdSample.CH3Data / numOfPulse);
                            qCH4 = (adpdSample.CH4Data / numOfPulse);
                            qSUM16 = (adpdSample.SUM16Data / numOfPulse);
                            qSUM32 = (adpdSample.SUM32Data / numOfPulse);

                            uarttransferclass.offsetlistCH1_B_MATH.Add(qCH1);
                            uarttransferclass.offsetlistCH2_B_MATH.Add(qCH2);
                            uarttransferclass.offsetlistCH3_B_MATH.Add(qCH3);
                            uarttransferclass.offsetlistCH4_B_MATH.Add(qCH4);
                            uarttransferclass.offsetlistSUM16_B_MATH.Add(qSUM16);
                            uarttransferclass.offsetlistSUM32_B_MATH.Add(qSUM32);
                            return adpdSample;

                        }
                        else if (uarttransferclass.offsetlistCH1_B_MATH.Count == sampleQOffset)
                        {
                            adpdSample.CH1Data = adpdSample.CH1Data - (uarttransferclass.offsetlistCH1_B_MATH.Average() * numOfPulse);
                            adpdSample.CH2Data = adpdSample.CH2Data - (uarttransferclass.offsetlistCH2_B_MATH.Average() * numOfPulse);
                            adpdSample.CH3Data = adpdSample.CH3Data - (uarttransferclass.offsetlistCH3_B_MATH.Average() * numOfPulse);
                            adpdSample.CH4Data = adpdSample.CH4Data - (uarttransferclass.offsetlistCH4_B_MATH.Average() * numOfPulse);
                            adpdSample.SUM16Data = adpdSample.SUM16Data - (uarttransferclass.offsetlistSUM16_B_MATH.Average() * numOfPulse);
                            adpdSample.SUM32Data = adpdSample.SUM32Data - (uarttransferclass.offsetlistSUM32_B_MATH.Average() * numOfPulse);
                        }
                        break;
                }
            }
            catch (Exception ez)
            {
                Console.WriteLine("Exception in applyQOffset API = " + ez);
            }
            return adpdSample;
        }
        /// <summary>
        /// Empties all 24 offset lists on uarttransferclass: the six per-value lists for slot A and
        /// for slot B, each in a plain set and a _MATH set. Emptying the _MATH lists puts
        /// ApplyQOffset_Slot_MATHOP back into its collection phase for both slots, so the next
        /// sampleQOffset samples of each slot build a new baseline. An exception is only written to
        /// the console, and any list after the one that failed is left as it was.
        /// </summary>
        public void Clear_NullOffsetQueues()
        {
            try
            {
                uarttransferclass.offsetlistCH1_A.Clear();
                uarttransferclass.offsetlistCH2_A.Clear();
                uarttransferclass.offsetlistCH3_A.Clear();
                uarttransferclass.offsetlistCH4_A.Clear();
                uarttransferclass.offsetlistSUM16_A.Clear();
                uarttransferclass.offsetlistSUM32_A.Clear();

                uarttransferclass.offsetlistCH1_B.Clear();
                uarttransferclass.offsetlistCH2_B.Clear();
                uarttransferclass.offsetlistCH3_B.Clear();
                uarttransferclass.offsetlistCH4_B.Clear();
                uarttransferclass.offsetlistSUM16_B.Clear();
                uarttransferclass.offsetlistSUM32_B.Clear();

                // These _MATH lists are the baseline store that ApplyQOffset_Slot_MATHOP reads and
                // fills.
                uarttransferclass.offsetlistCH1_A_MATH.Clear();
                uarttransferclass.offsetlistCH2_A_MATH.Clear();
                uarttransferclass.offsetlistCH3_A_MATH.Clear();
                uarttransferclass.offsetlistCH4_A_MATH.Clear();
                uarttransferclass.offsetlistSUM16_A_MATH.Clear();
                uarttransferclass.offsetlistSUM32_A_MATH.Clear();

                uarttransferclass.offsetlistCH1_B_MATH.Clear();
                uarttransferclass.offsetlistCH2_B_MATH.Clear();
                uarttransferclass.offsetlistCH3_B_MATH.Clear();
                uarttransferclass.offsetlistCH4_B_MATH.Clear();
                uarttransferclass.offsetlistSUM16_B_MATH.Clear();
                uarttransferclass.offsetlistSUM32_B_MATH.Clear();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Clear_NullOffsetQueues API = " + ex);
            }
        }
        /// <summary>
        /// Applies the slot A and slot B choices held in entries 0 and 1 of
        /// m_highlevelParams.lst_highlevelParams to the shared state, the channel checkboxes and
        /// the device. A wait cursor is shown while it runs and is restored on both the normal path
        /// and the early-return path.
        /// </summary>
        private void OnSetSlotMode()
        {
            try
            {
                // Set at the start, so it is already in place before the early return and before
                // any command below is sent.
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                SlotfrUpdated = false;
                // Offset baselines are kept while a log is being played back, and also while raw
                // data is being saved for ADPD (is_save_rawdata and LogLocal.IsADPD both true). In
                // every other case both slots restart baseline collection.
                if (!uarttransferclass.isPlayFromLogADPD_inprogress)
                {
                    if (!uarttransferclass.is_save_rawdata || !uarttransferclass.LogLocal.IsADPD)
                        Clear_NullOffsetQueues();
                }
                Mouse.OverrideCursor = Cursors.Wait;
                // Early exit for VSM_ADPD when both stored modes already equal the selected
                // entries: nothing is parsed or sent, and the cursor is restored before returning.
                // The offset lists have already been cleared above even when this exit is taken.
                if (uarttransferclass.e_vsmtype == VSM_TYPE.VSM_ADPD)
                {
                    if (uarttransferclass.current_modeA == (m_highlevelParams.lst_highlevelParams)[0].SlotItem &&
                    uarttransferclass.current_modeB == (m_highlevelParams.lst_highlevelParams)[1].SlotItem)
                    {
                        if (driverclass.is_adpd_playclicked)
                        {
                            if ((m_highlevelParams.lst_highlevelParams)[0].SlotItem == "ADPDDrv_SLOT_OFF" && (m_highlevelParams.lst_highlevelParams)[1].SlotItem == "ADPDDrv_SLOT_OFF")
                            {

                            }
                        }

                        Mouse.OverrideCursor = null;
                        return;
                    }
                }
                // Each SlotItem is cut to the text starting two characters after its first colon,
                // skipping the colon and the character after it. For "A: ADPDDrv_4CH_16" the colon
                // is at index 1, so Substring(3) yields "ADPDDrv_4CH_16". With no colon, IndexOf
                // returns -1 and Substring(1) just drops the first character.
                var slotAformatText =(m_highlevelParams.lst_highlevelParams)[0].SlotItem;
                int indexA = slotAformatText.IndexOf(":");
                slotAformatText = slotAformatText.Substring(indexA + 2);
                
                var slotBformatText = (m_highlevelParams.lst_highlevelParams)[1].SlotItem;
                int indexB = slotBformatText.IndexOf(":");
                slotBformatText = slotBformatText.Substring(indexB + 2);

                if (!driverclass.is_adpd_playclicked && (!uarttransferclass.isPlayFromLogADPD_inprogress))
                {
                }
                // The parsed text picks the slot A mode. The four data formats set m_slotmode_A,
                // store the text in current_modeA and then call slota_enable, which reads
                // current_modeA, so the assignment must come first. Text matching none of the five
                // strings leaves slot A's mode, stored text and checkboxes unchanged.
                if (slotAformatText == "ADPDDrv_4CH_16")
                {
                    uarttransferclass.m_slotmode_A = SLOT_MODE.SLOTA_4CH_16bit;
                    uarttransferclass.current_modeA = "ADPDDrv_4CH_16";
                    slota_enable();
                }
                else if (slotAformatText == "ADPDDrv_4CH_32")
                {
                    uarttransferclass.m_slotmode_A = SLOT_MODE.SLOTA_4CH_32bit;
                    uarttransferclass.current_modeA = "ADPDDrv_4CH_32";
                    slota_enable();
                }
                else if (slotAformatText == "ADPDDrv_SUM_16")
                {
                    uarttransferclass.m_slotmode_A = SLOT_MODE.SLOTA_SUM_16bit;
                    uarttransferclass.current_modeA = "ADPDDrv_SUM_16";
                    slota_enable();
                }
                else if (slotAformatText == "ADPDDrv_SUM_32")
                {
                    uarttransferclass.m_slotmode_A = SLOT_MODE.SLOTA_SUM_32bit;
                    uarttransferclass.current_modeA = "ADPDDrv_SUM_32";
                    slota_enable();
                }
                else if (slotAformatText == "ADPDDrv_SLOT_OFF")
                {
                    // SLOT_OFF maps to SLOT_MODE.NONE and clears slot A's checkboxes and flags
                    // through slota_disable.
                    uarttransferclass.m_slotmode_A = SLOT_MODE.NONE;
                    uarttransferclass.current_modeA = "ADPDDrv_SLOT_OFF";
                    slota_disable();
                    if (slotBformatText == "ADPDDrv_SLOT_OFF")
                    {
                    }
                }
                // Slot B is decided the same way and independently of slot A, with current_modeB
                // written before slotb_enable reads it.
                if (slotBformatText == "ADPDDrv_4CH_16")
                {
                    uarttransferclass.m_slotmode_B = SLOT_MODE.SLOTB_4CH_16bit;
                    uarttransferclass.current_modeB = "ADPDDrv_4CH_16";
                    slotb_enable();
                }
                else if (slotBformatText == "ADPDDrv_4CH_32")
                {
                    uarttransferclass.m_slotmode_B = SLOT_MODE.SLOTB_4CH_32bit;
                    uarttransferclass.current_modeB = "ADPDDrv_4CH_32";
                    slotb_enable();
                }
                else if (slotBformatText == "ADPDDrv_SUM_16")
                {
                    uarttransferclass.m_slotmode_B = SLOT_MODE.SLOTB_SUM_16bit;
                    uarttransferclass.current_modeB = "ADPDDrv_SUM_16";
                    slotb_enable();
                }
                else if (slotBformatText == "ADPDDrv_SUM_32")
                {
                    uarttransferclass.m_slotmode_B = SLOT_MODE.SLOTB_SUM_32bit;
                    uarttransferclass.current_modeB = "ADPDDrv_SUM_32";
                    slotb_enable();
                }
                else if (slotBformatText == "ADPDDrv_SLOT_OFF")
                {
                    uarttransferclass.m_slotmode_B = SLOT_MODE.NONE;
                    uarttransferclass.current_modeB = "ADPDDrv_SLOT_OFF";
                    slotb_disable();
                    if (slotAformatText == "ADPDDrv_SLOT_OFF")
                    {
                        
                    }
                }
                // The new configuration is sent only when no log file is open or the sensor list
                // lacks the ADPD application. When a log is open and the list already contains it,
                // only local state changes.
                if (!uarttransferclass.is_LogfileOpen||
                    !uarttransferclass.sensorList.Contains("SENSORADPD_APPLICATION"))
                {
                    // While streaming, the device is stopped, reconfigured with set_slot and
                    // restarted, with 50 ms pauses between the three steps. Otherwise set_slot is
                    // sent on its own with 10 ms pauses on either side. The pauses block the
                    // calling thread.
                    if (driverclass.is_adpd_playclicked)
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                        uarttransferclass.SendCommand(UARTCommands.COMMAND_STOP_STREAMING);
                        System.Threading.Thread.Sleep(50);
                        uarttransferclass.set_slot();
                        System.Threading.Thread.Sleep(50);
                        uarttransferclass.SendCommand(UARTCommands.COMMAND_START_STREAMING);
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(10);
                        uarttransferclass.set_slot();
                        System.Threading.Thread.Sleep(10);
                    }
                }
                // Set on every path that gets past the early return, whether or not a command was
                // sent.
                uarttransferclass.Reg_ADPD = true;
                try
                {
                    // While streaming, the SlotFormat of both entries is saved as previous_index_A
                    // and previous_index_B. A failure here is logged and does not stop the rest of
                    // the method.
                    if (driverclass.is_adpd_playclicked)
                    {
                        previous_index_A = (m_highlevelParams.lst_highlevelParams)[0].SlotFormat;
                        previous_index_B = (m_highlevelParams.lst_highlevelParams)[1].SlotFormat;
                    }
                }
                catch (Exception ee)
                {
                    Console.WriteLine("Error in Thickness change.........." + ee);

                }
                // Both _SD_Mean_Updated flags are reset to false after every mode change that gets
                // past the early return.
                uarttransferclass.SlotA_SD_Mean_Updated = false;
                uarttransferclass.SlotB_SD_Mean_Updated = false;
                if (driverclass.is_adpd_playclicked)
                {
                    if ((m_highlevelParams.lst_highlevelParams)[0].SlotItem == "ADPDDrv_SLOT_OFF" && (m_highlevelParams.lst_highlevelParams)[1].SlotItem == "ADPDDrv_SLOT_OFF")
                    {
                        
                    }
                }

                Mouse.OverrideCursor = null;
            }
            catch (Exception ee)
            {
                Console.WriteLine(ee.Message);
            }
        }

        /// <summary>
        /// Configures slot A, row 0 of lst_SlotSelectionInfo, for the mode in current_modeA. SUM_16
        /// becomes format code "2", SUM_32 becomes "3", 4CH_16 becomes "1", and anything else
        /// becomes "0"; when called from OnSetSlotMode, that last case is 4CH_32. The code sets the
        /// checkbox row, and also the calibration row when isSmokeOpened is true.
        /// </summary>
        public void slota_enable()
        {
            int slot = 0;
            string slotFormat = "0";
            if (uarttransferclass.current_modeA == "ADPDDrv_SUM_16")
            {
                slotFormat = "2";
                SetSlotSelectionChannels(slot, slotFormat);
                if (uarttransferclass.isSmokeOpened)
                {
                    SetCalibSlotSelectionChannels(slot, slotFormat);
                }
                // Sum modes set only the CH1 flag; the CH2 to CH4 flags keep whatever values they
                // had.
                uarttransferclass.is_ch1_Achecked = true;
            }
            else if (uarttransferclass.current_modeA == "ADPDDrv_SUM_32")
            {
                slotFormat = "3";
                SetSlotSelectionChannels(slot, slotFormat);
                if (uarttransferclass.isSmokeOpened)
                {
                    SetCalibSlotSelectionChannels(slot, slotFormat);
                }
                uarttransferclass.is_ch1_Achecked = true;
            }
            else if (uarttransferclass.current_modeA == "ADPDDrv_4CH_16")
            {
                slotFormat = "1";
                SetSlotSelectionChannels(slot, slotFormat);
                if (uarttransferclass.isSmokeOpened)
                {
                    SetCalibSlotSelectionChannels(slot, slotFormat);
                }
                uarttransferclass.is_ch1_Achecked = true;
                uarttransferclass.is_ch2_Achecked = true;
                uarttransferclass.is_ch3_Achecked = true;
                uarttransferclass.is_ch4_Achecked = true;
            }
            else
            {
                slotFormat = "0";
                SetSlotSelectionChannels(slot, slotFormat);
                if (uarttransferclass.isSmokeOpened)
                {
                    SetCalibSlotSelectionChannels(slot, slotFormat);
                }
                uarttransferclass.is_ch1_Achecked = true;
                uarttransferclass.is_ch2_Achecked = true;
                uarttransferclass.is_ch3_Achecked = true;
                uarttransferclass.is_ch4_Achecked = true;
            }
            // is_chSum_Achecked mirrors the row after SetSlotSelectionChannels has run. For
            // example, SUM_16 gives code "2", which checks SUM16, so the flag is true. 4CH_16
            // gives code "1", which leaves both sums unchecked, so the flag is false.
            if ((lst_SlotSelectionInfo[slot].SUM16_IsChecked == true) || (lst_SlotSelectionInfo[slot].SUM32_IsChecked == true))
                uarttransferclass.is_chSum_Achecked = true;
            else
                uarttransferclass.is_chSum_Achecked = false;
            uarttransferclass.is_SlotA_checked = true;
        }

        /// <summary>
        /// Turns slot A off. Code "4" disables and unchecks every checkbox in row 0, and in the
        /// calibration row when isSmokeOpened is true. All slot A channel, sum and slot flags end
        /// false.
        /// </summary>
        public void slota_disable()
        {
            int slot = 0;
            string slotFormat = "4";
            SetSlotSelectionChannels(slot, slotFormat);
            if (uarttransferclass.isSmokeOpened)
            {
                SetCalibSlotSelectionChannels(slot, slotFormat);
            }

            uarttransferclass.is_ch1_Achecked = true;
            uarttransferclass.is_ch1_Achecked = false;
            uarttransferclass.is_ch2_Achecked = false;
            uarttransferclass.is_ch3_Achecked = false;
            uarttransferclass.is_ch4_Achecked = false;
            uarttransferclass.is_chSum_Achecked = false;
            uarttransferclass.is_SlotA_checked = false;
        }

        /// <summary>
        /// Slot B counterpart of slota_enable, using row 1, current_modeB and the _Bchecked flags
        /// with the same mode-to-code mapping.
        /// </summary>
        public void slotb_enable()
        {
            int slot = 1;
            string slotFormat = "0";
            if (uarttransferclass.current_modeB == "ADPDDrv_SUM_16")
            {
                slotFormat = "2";
                SetSlotSelectionChannels(slot, slotFormat);
                if (uarttransferclass.isSmokeOpened)
                {
                    SetCalibSlotSelectionChannels(slot, slotFormat);
                }
                // As for slot A, sum modes set only the CH1 flag and leave the CH2 to CH4 flags as
                // they were.
                uarttransferclass.is_ch1_Bchecked = true;
            }
            else if (uarttransferclass.current_modeB == "ADPDDrv_SUM_32")
            {
                slotFormat = "3";
                SetSlotSelectionChannels(slot, slotFormat);
                if (uarttransferclass.isSmokeOpened)
                {
                    SetCalibSlotSelectionChannels(slot, slotFormat);
                }
                uarttransferclass.is_ch1_Bchecked = true;
            }
            else if (uarttransferclass.current_modeB == "ADPDDrv_4CH_16")
            {
                slotFormat = "1";
                SetSlotSelectionChannels(slot, slotFormat);
                if (uarttransferclass.isSmokeOpened)
                {
                    SetCalibSlotSelectionChannels(slot, slotFormat);
                }
                uarttransferclass.is_ch1_Bchecked = true;
                uarttransferclass.is_ch2_Bchecked = true;
                uarttransferclass.is_ch3_Bchecked = true;
                uarttransferclass.is_ch4_Bchecked = true;
            }
            else
            {
                slotFormat = "0";
                SetSlotSelectionChannels(slot, slotFormat);
                if (uarttransferclass.isSmokeOpened)
                {
                    SetCalibSlotSelectionChannels(slot, slotFormat);
                }
                uarttransferclass.is_ch1_Bchecked = true;
                uarttransferclass.is_ch2_Bchecked = true;
                uarttransferclass.is_ch3_Bchecked = true;
                uarttransferclass.is_ch4_Bchecked = true;
            }
            // Evaluated after the row is updated, so it reflects the code just applied to slot B.
            if ((lst_SlotSelectionInfo[slot].SUM16_IsChecked == true) || (lst_SlotSelectionInfo[slot].SUM32_IsChecked == true))
                uarttransferclass.is_chSum_Bchecked = true;
            else
                uarttransferclass.is_chSum_Bchecked = false;
            uarttransferclass.is_SlotB_checked = true;
        }

        /// <summary>
        /// Slot B counterpart of slota_disable: it clears row 1, every _Bchecked flag and
        /// is_SlotB_checked.
        /// </summary>
        public void slotb_disable()
        {
            int slot = 1;
            string slotFormat = "4";
            SetSlotSelectionChannels(slot, slotFormat);
            if (uarttransferclass.isSmokeOpened)
            {
                SetCalibSlotSelectionChannels(slot, slotFormat);
            }
            uarttransferclass.is_ch1_Bchecked = true;
            uarttransferclass.is_ch1_Bchecked = false;
            uarttransferclass.is_ch2_Bchecked = false;
            uarttransferclass.is_ch3_Bchecked = false;
            uarttransferclass.is_ch4_Bchecked = false;
            uarttransferclass.is_chSum_Bchecked = false;
            uarttransferclass.is_SlotB_checked = false;
        }



        /// <summary>
        /// Sets the enabled and checked state of the six checkboxes in lst_SlotSelectionInfo[slot],
        /// where 0 is slot A and 1 is slot B. Codes "0" and "1" enable and check CH1 to CH4 with
        /// both sums unchecked; "0" leaves only SUM16 enabled and "1" only SUM32. Codes "2" and "3"
        /// disable the channels and enable and check only SUM16 or only SUM32. Code "4" disables
        /// and unchecks everything, and any other code changes nothing.
        /// </summary>
        private void SetSlotSelectionChannels(int slot, string slotFormat)
        {
            switch (slotFormat)
            {
                // Reached for 4CH_32, and for any other text left in current_modeA or
                // current_modeB that is not one of the other three formats.
                case "0":
                    lst_SlotSelectionInfo[slot].CH1_IsEnabled = true;
                    lst_SlotSelectionInfo[slot].CH2_IsEnabled = true;
                    lst_SlotSelectionInfo[slot].CH3_IsEnabled = true;
                    lst_SlotSelectionInfo[slot].CH4_IsEnabled = true;
                    lst_SlotSelectionInfo[slot].SUM32_IsEnabled = false;
                    lst_SlotSelectionInfo[slot].SUM16_IsEnabled = true;
                    lst_SlotSelectionInfo[slot].CH1_IsChecked = true;
                    lst_SlotSelectionInfo[slot].CH2_IsChecked = true;
                    lst_SlotSelectionInfo[slot].CH3_IsChecked = true;
                    lst_SlotSelectionInfo[slot].CH4_IsChecked = true;
                    lst_SlotSelectionInfo[slot].SUM32_IsChecked = false;
                    lst_SlotSelectionInfo[slot].SUM16_IsChecked = false;
                    break;
                // Reached for 4CH_16.
                case "1":
                    lst_SlotSelectionInfo[slot].CH1_IsEnabled = true;
                    lst_SlotSelectionInfo[slot].CH2_IsEnabled = true;
                    lst_SlotSelectionInfo[slot].CH3_IsEnabled = true;
                    lst_SlotSelectionInfo[slot].CH4_IsEnabled = true;
                    lst_SlotSelectionInfo[slot].SUM32_IsEnabled = true;
                    lst_SlotSelectionInfo[slot].SUM16_IsEnabled = false;

                    lst_SlotSelectionInfo[slot].CH1_IsChecked = true;
                    lst_SlotSelectionInfo[slot].CH2_IsChecked = true;
                    lst_SlotSelectionInfo[slot].CH3_IsChecked = true;
                    lst_SlotSelectionInfo[slot].CH4_IsChecked = true;
                    lst_SlotSelectionInfo[slot].SUM32_IsChecked = false;
                    lst_SlotSelectionInfo[slot].SUM16_IsChecked = false;
                    break;

                case "2"://SLOT_SUM16
                    lst_SlotSelectionInfo[slot].CH1_IsEnabled = false;
                    lst_SlotSelectionInfo[slot].CH2_IsEnabled = false;
                    lst_SlotSelectionInfo[slot].CH3_IsEnabled = false;
                    lst_SlotSelectionInfo[slot].CH4_IsEnabled = false;
                    lst_SlotSelectionInfo[slot].SUM32_IsEnabled = false;
                    lst_SlotSelectionInfo[slot].SUM16_IsEnabled = true;

                    lst_SlotSelectionInfo[slot].CH1_IsChecked = false;
                    lst_SlotSelectionInfo[slot].CH2_IsChecked = false;
                    lst_SlotSelectionInfo[slot].CH3_IsChecked = false;
                    lst_SlotSelectionInfo[slot].CH4_IsChecked = false;
                    lst_SlotSelectionInfo[slot].SUM32_IsChecked = false;
                    lst_SlotSelectionInfo[slot].SUM16_IsChecked = true;
                    break;

                case "3"://SLOT_SUM32
                    lst_SlotSelectionInfo[slot].CH1_IsEnabled = false;
                    lst_SlotSelectionInfo[slot].CH2_IsEnabled = false;
                    lst_SlotSelectionInfo[slot].CH3_IsEnabled = false;
                    lst_SlotSelectionInfo[slot].CH4_IsEnabled = false;
                    lst_SlotSelectionInfo[slot].SUM32_IsEnabled = true;
                    lst_SlotSelectionInfo[slot].SUM16_IsEnabled = false;

                    lst_SlotSelectionInfo[slot].CH1_IsChecked = false;
                    lst_SlotSelectionInfo[slot].CH2_IsChecked = false;
                    lst_SlotSelectionInfo[slot].CH3_IsChecked = false;
                    lst_SlotSelectionInfo[slot].CH4_IsChecked = false;
                    lst_SlotSelectionInfo[slot].SUM32_IsChecked = true;
                    lst_SlotSelectionInfo[slot].SUM16_IsChecked = false;
                    break;
                // Reached when a slot is turned off by slota_disable or slotb_disable.
                case "4":
                    lst_SlotSelectionInfo[slot].CH1_IsEnabled = false;
                    lst_SlotSelectionInfo[slot].CH2_IsEnabled = false;
                    lst_SlotSelectionInfo[slot].CH3_IsEnabled = false;
                    lst_SlotSelectionInfo[slot].CH4_IsEnabled = false;
                    lst_SlotSelectionInfo[slot].SUM32_IsEnabled = false;
                    lst_SlotSelectionInfo[slot].SUM16_IsEnabled = false;

                    lst_SlotSelectionInfo[slot].CH1_IsChecked = false;
                    lst_SlotSelectionInfo[slot].CH2_IsChecked = false;
                    lst_SlotSelectionInfo[slot].CH3_IsChecked = false;
                    lst_SlotSelectionInfo[slot].CH4_IsChecked = false;
                    lst_SlotSelectionInfo[slot].SUM32_IsChecked = false;
                    lst_SlotSelectionInfo[slot].SUM16_IsChecked = false;
                    break;
            }
            
        }
    }
}
