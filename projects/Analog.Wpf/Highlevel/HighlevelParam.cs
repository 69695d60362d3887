/*
 * Copies one slot's settings onto the currently selected slot and tracks per-slot enable bits and
 * change flags for the high-level view. Two indices drive everything here: previous_tab_track is
 * the source slot and SELECTEDSLOT is the target, and adding either one to 'A' gives the slot
 * letter. ContextMenuPasteClicked is the entry point for a paste. It refuses while any stream is
 * playing, asks for confirmation, then runs tabPasteReg before tabPasteGUI. SlotEnable_Changed
 * edits the Slot_selection.Slot_Enable mask and queues the slot's OPMODE name in regControlList.
 * The three flag properties raise PropertyChanged for the bound view.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Analog;
using Analog.DriverClasses;
using Analog.Generic;
using Analog.Register;
using MVVM_Framework;
using MahApps.Metro.Controls.Dialogs;
using Newtonsoft.Json;
using System.Windows.Controls;
using Analog.NetworkTransferClass;

using static HighlevelMAX86178.HighlevelMAX86178Param;
using static Highlevel.MainWindow;
namespace Highlevel
{
	public partial class HighlevelParam : BaseViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Copies 24 per-slot registers in a fixed order. Each register name is built from a base
        /// constant plus the slot letter: 'A' + previous_tab_track gives the source slot and 'A' +
        /// SELECTEDSLOT gives the target. For example, with previous_tab_track 0 and SELECTEDSLOT
        /// 2, the A registers are copied into the C registers. Source values come from
        /// m_rc.m_regBindingList, the cached binding list, not from a device read. Each write is
        /// followed by upadteNameList on the target name. The slot parameter must be 'A' for the
        /// names to resolve.
        /// </summary>
        private void tabPasteReg(char slot)
        {
            // Each pair writes the target register through I2CSetRegisterValue, then calls
            // upadteNameList with the same target name. This order is kept the same for all 24
            // registers.
            m_rc.I2CSetRegisterValue(ADPDCL_REG_TS_CTRL_X + (char)(slot + SELECTEDSLOT), m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_TS_CTRL_X + (char)(slot + previous_tab_track)));
            upadteNameList(ADPDCL_REG_TS_CTRL_X + (char)(slot + SELECTEDSLOT));

            m_rc.I2CSetRegisterValue(ADPDCL_REG_TS_PATH_X + (char)(slot + SELECTEDSLOT), m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_TS_PATH_X + (char)(slot + previous_tab_track)));
            upadteNameList(ADPDCL_REG_TS_PATH_X + (char)(slot + SELECTEDSLOT));

            m_rc.I2CSetRegisterValue(ADPDCL_REG_INPUTS_X + (char)(slot + SELECTEDSLOT), m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_INPUTS_X + (char)(slot + previous_tab_track)));
            upadteNameList(ADPDCL_REG_INPUTS_X + (char)(slot + SELECTEDSLOT));

            m_rc.I2CSetRegisterValue(ADPDCL_REG_CATHODE_X + (char)(slot + SELECTEDSLOT), m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_CATHODE_X + (char)(slot + previous_tab_track)));
            upadteNameList(ADPDCL_REG_CATHODE_X + (char)(slot + SELECTEDSLOT));

            m_rc.I2CSetRegisterValue(ADPDCL_REG_AFE_TRIM_X + (char)(slot + SELECTEDSLOT), m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_AFE_TRIM_X + (char)(slot + previous_tab_track)));
            upadteNameList(ADPDCL_REG_AFE_TRIM_X + (char)(slot + SELECTEDSLOT));

            m_rc.I2CSetRegisterValue(ADPDCL_REG_LED_POW12_X + (char)(slot + SELECTEDSLOT), m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_LED_POW12_X + (char)(slot + previous_tab_track)));
            upadteNameList(ADPDCL_REG_LED_POW12_X + (char)(slot + SELECTEDSLOT));

            m_rc.I2CSetRegisterValue(ADPDCL_REG_LED_POW34_X + (char)(slot + SELECTEDSLOT), m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_LED_POW34_X + (char)(slot + previous_tab_track)));
            upadteNameList(ADPDCL_REG_LED_POW34_X + (char)(slot + SELECTEDSLOT));

            m_rc.I2CSetRegisterValue(ADPDCL_REG_COUNTS_X + (char)(slot + SELECTEDSLOT), m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_COUNTS_X + (char)(slot + previous_tab_track)));
            upadteNameList(ADPDCL_REG_COUNTS_X + (char)(slot + SELECTEDSLOT));

            m_rc.I2CSetRegisterValue(ADPDCL_REG_PERIOD_X + (char)(slot + SELECTEDSLOT), m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_PERIOD_X + (char)(slot + previous_tab_track)));
            upadteNameList(ADPDCL_REG_PERIOD_X + (char)(slot + SELECTEDSLOT));

            m_rc.I2CSetRegisterValue(ADPDCL_REG_LED_PULSE_X + (char)(slot + SELECTEDSLOT), m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_LED_PULSE_X + (char)(slot + previous_tab_track)));
            upadteNameList(ADPDCL_REG_LED_PULSE_X + (char)(slot + SELECTEDSLOT));

            m_rc.I2CSetRegisterValue(ADPDCL_REG_INTEG_SETUP_X + (char)(slot + SELECTEDSLOT), m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_INTEG_SETUP_X + (char)(slot + previous_tab_track)));
            upadteNameList(ADPDCL_REG_INTEG_SETUP_X + (char)(slot + SELECTEDSLOT));

            m_rc.I2CSetRegisterValue(ADPDCL_REG_INTEG_OS_X + (char)(slot + SELECTEDSLOT), m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_INTEG_OS_X + (char)(slot + previous_tab_track)));
            upadteNameList(ADPDCL_REG_INTEG_OS_X + (char)(slot + SELECTEDSLOT));

            m_rc.I2CSetRegisterValue(ADPDCL_REG_MOD_PULSE_X + (char)(slot + SELECTEDSLOT), m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_MOD_PULSE_X + (char)(slot + previous_tab_track)));
            upadteNameList(ADPDCL_REG_MOD_PULSE_X + (char)(slot + SELECTEDSLOT));

            m_rc.I2CSetRegisterValue(ADPDCL_REG_PATTERN_X + (char)(slot + SELECTEDSLOT), m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_PATTERN_X + (char)(slot + previous_tab_track)));
            upadteNameList(ADPDCL_REG_PATTERN_X + (char)(slot + SELECTEDSLOT));

            m_rc.I2CSetRegisterValue(ADPDCL_REG_ADC_OFF1_X + (char)(slot + SELECTEDSLOT), m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_ADC_OFF1_X + (char)(slot + previous_tab_track)));
            upadteNameList(ADPDCL_REG_ADC_OFF1_X + (char)(slot + SELECTEDSLOT));

            m_rc.I2CSetRegisterValue(ADPDCL_REG_ADC_OFF2_X + (char)(slot + SELECTEDSLOT), m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_ADC_OFF2_X + (char)(slot + previous_tab_track)));
            upadteNameList(ADPDCL_REG_ADC_OFF2_X + (char)(slot + SELECTEDSLOT));

            m_rc.I2CSetRegisterValue(ADPDCL_REG_DATA_FORMAT_X + (char)(slot + SELECTEDSLOT), m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_DATA_FORMAT_X + (char)(slot + previous_tab_track)));
            upadteNameList(ADPDCL_REG_DATA_FORMAT_X + (char)(slot + SELECTEDSLOT));

            m_rc.I2CSetRegisterValue(ADPDCL_REG_DATA2_X + (char)(slot + SELECTEDSLOT), m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_DATA2_X + (char)(slot + previous_tab_track)));
            upadteNameList(ADPDCL_REG_DATA2_X + (char)(slot + SELECTEDSLOT));

            m_rc.I2CSetRegisterValue(ADPDCL_REG_DECIMATE_X + (char)(slot + SELECTEDSLOT), m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_DECIMATE_X + (char)(slot + previous_tab_track)));
            upadteNameList(ADPDCL_REG_DECIMATE_X + (char)(slot + SELECTEDSLOT));

            m_rc.I2CSetRegisterValue(ADPDCL_REG_DIGINT_LIT_X + (char)(slot + SELECTEDSLOT), m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_DIGINT_LIT_X + (char)(slot + previous_tab_track)));
            upadteNameList(ADPDCL_REG_DIGINT_LIT_X + (char)(slot + SELECTEDSLOT));

            m_rc.I2CSetRegisterValue(ADPDCL_REG_DIGINT_DARK_X + (char)(slot + SELECTEDSLOT), m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_DIGINT_DARK_X + (char)(slot + previous_tab_track)));
            upadteNameList(ADPDCL_REG_DIGINT_DARK_X + (char)(slot + SELECTEDSLOT));

            m_rc.I2CSetRegisterValue(ADPDCL_REG_THRESH_CFG_X + (char)(slot + SELECTEDSLOT), m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_THRESH_CFG_X + (char)(slot + previous_tab_track)));
            upadteNameList(ADPDCL_REG_THRESH_CFG_X + (char)(slot + SELECTEDSLOT));

            m_rc.I2CSetRegisterValue(ADPDCL_REG_THRESH0_X + (char)(slot + SELECTEDSLOT), m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_THRESH0_X + (char)(slot + previous_tab_track)));
            upadteNameList(ADPDCL_REG_THRESH0_X + (char)(slot + SELECTEDSLOT));

            m_rc.I2CSetRegisterValue(ADPDCL_REG_THRESH1_X + (char)(slot + SELECTEDSLOT), m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_THRESH1_X + (char)(slot + previous_tab_track)));
            upadteNameList(ADPDCL_REG_THRESH1_X + (char)(slot + SELECTEDSLOT));
        }

        /// <summary>
        /// Mirrors the register copy on the view-model side. Every listed property of the source
        /// entry in lst_highlevelParams is assigned to the target entry, so both indices must be
        /// valid for that list. Properties not named here keep their current values on the target
        /// slot.
        /// </summary>
        private void tabPasteGUI()
        {
            lst_highlevelParams[SELECTEDSLOT].DECIMATIONFACTOR_X = lst_highlevelParams[previous_tab_track].DECIMATIONFACTOR_X;
            lst_highlevelParams[SELECTEDSLOT].SUBSAMPLINGCONTROL_X = lst_highlevelParams[previous_tab_track].SUBSAMPLINGCONTROL_X;
            lst_highlevelParams[SELECTEDSLOT].AFE_WIDTHX = lst_highlevelParams[previous_tab_track].AFE_WIDTHX;
            lst_highlevelParams[SELECTEDSLOT].AFE_FINEOFFSETX = lst_highlevelParams[previous_tab_track].AFE_FINEOFFSETX;
            lst_highlevelParams[SELECTEDSLOT].PULSE_WIDTHX = lst_highlevelParams[previous_tab_track].PULSE_WIDTHX;
            lst_highlevelParams[SELECTEDSLOT].PULSE_OFFSETX = lst_highlevelParams[previous_tab_track].PULSE_OFFSETX;
            lst_highlevelParams[SELECTEDSLOT].NUMPULSE_X = lst_highlevelParams[previous_tab_track].NUMPULSE_X;

            // LED currents and their label texts are copied as separate properties, so the
            // target's displayed labels match the source and are not left to be derived again.
            lst_highlevelParams[SELECTEDSLOT].LEDCURRENT1 = lst_highlevelParams[previous_tab_track].LEDCURRENT1;
            lst_highlevelParams[SELECTEDSLOT].LEDCURRENT2 = lst_highlevelParams[previous_tab_track].LEDCURRENT2;
            lst_highlevelParams[SELECTEDSLOT].LEDCURRENT3 = lst_highlevelParams[previous_tab_track].LEDCURRENT3;
            lst_highlevelParams[SELECTEDSLOT].LEDCURRENT4 = lst_highlevelParams[previous_tab_track].LEDCURRENT4;

            lst_highlevelParams[SELECTEDSLOT].LBL_LEDCURRENT1X = lst_highlevelParams[previous_tab_track].LBL_LEDCURRENT1X;
            lst_highlevelParams[SELECTEDSLOT].LBL_LEDCURRENT2X = lst_highlevelParams[previous_tab_track].LBL_LEDCURRENT2X;
            lst_highlevelParams[SELECTEDSLOT].LBL_LEDCURRENT3X = lst_highlevelParams[previous_tab_track].LBL_LEDCURRENT3X;
            lst_highlevelParams[SELECTEDSLOT].LBL_LEDCURRENT4X = lst_highlevelParams[previous_tab_track].LBL_LEDCURRENT4X;

            lst_highlevelParams[SELECTEDSLOT].TIAGAINCH1_X = lst_highlevelParams[previous_tab_track].TIAGAINCH1_X;
            lst_highlevelParams[SELECTEDSLOT].TIAGAINCH2_X = lst_highlevelParams[previous_tab_track].TIAGAINCH2_X;
            lst_highlevelParams[SELECTEDSLOT].DARKSELECT_X = lst_highlevelParams[previous_tab_track].DARKSELECT_X;
            lst_highlevelParams[SELECTEDSLOT].SIGNALSELECT_X = lst_highlevelParams[previous_tab_track].SIGNALSELECT_X;
            lst_highlevelParams[SELECTEDSLOT].LITSELECT_X = lst_highlevelParams[previous_tab_track].LITSELECT_X;
            lst_highlevelParams[SELECTEDSLOT].INTEG_OFFSETX = lst_highlevelParams[previous_tab_track].INTEG_OFFSETX;
            lst_highlevelParams[SELECTEDSLOT].NUMPOINTS_X = lst_highlevelParams[previous_tab_track].NUMPOINTS_X;
            lst_highlevelParams[SELECTEDSLOT].FLOAT1TIME = lst_highlevelParams[previous_tab_track].FLOAT1TIME;
            lst_highlevelParams[SELECTEDSLOT].FLOAT2TIME = lst_highlevelParams[previous_tab_track].FLOAT2TIME;

            lst_highlevelParams[SELECTEDSLOT].CHANNEL1CONTROL_X = lst_highlevelParams[previous_tab_track].CHANNEL1CONTROL_X;
            lst_highlevelParams[SELECTEDSLOT].CHANNEL2CONTROL_X = lst_highlevelParams[previous_tab_track].CHANNEL2CONTROL_X;
            // The slot power status flag is copied as well, and then the copied value is passed on
            // together with the target index.
            sbool_slotPowerStatus[SELECTEDSLOT] = sbool_slotPowerStatus[previous_tab_track];
            tabSlotBypass_Paste(sbool_slotPowerStatus[SELECTEDSLOT], SELECTEDSLOT);
        }

        /// <summary>
        /// Takes the copied power flag and the slot index. Any exception is logged through
        /// ExceptionPrint.PrintError with the method name as prefix and is not rethrown.
        /// </summary>
        private void tabSlotBypass_Paste(bool bypass, int index)
        {
            try
            {

            }
            catch (Exception ex)
            {
                ExceptionPrint.PrintError("Exception in tabSlotBypass_Paste : " + ex);
            }
        }

        /// <summary>
        /// Handles the paste command from the context menu. The sender argument is not read.
        /// Exceptions are written to the console and are not rethrown, so a failure partway through
        /// can leave some registers copied and others not.
        /// </summary>
        private void ContextMenuPasteClicked(object sender)
        {
            try
            {
                // The application type is set to ADPD first, before the playback check, so it
                // changes even when the paste is refused.
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD;
                // A paste is blocked if any of the ADPD, PPG, ECG or combined PPG-ECG play flags
                // is set. The user sees a message and the method returns before any dialog or
                // write.
                if (m_driverclass.is_adpd_playclicked || m_driverclass.is_ppg_playclicked || m_driverclass.is_ecg_playclicked || m_driverclass.is_ppg_ecg_playclicked)
                {
                    string toast_Message = "Stop playback and then try to paste the register settings";
                    DisplayMessage(toast_Message, null, 3);
                    return;
                }

                var dialogSettings = new MetroDialogSettings()
                {
                    AffirmativeButtonText = "Yes",
                    NegativeButtonText = "No"
                };

                // Instance becomes the context for the dialog and is the object whose
                // IsApplyEnabled is set afterwards.
                m_highlevelParams = Instance;
                char slot = 'A';
                // Shows a modal dialog and waits for the answer. With previous_tab_track 1 and
                // SELECTEDSLOT 3, the text reads "from SLOT_B to SLOT_D".
                var messageBoxresult = DialogCoordinator.Instance.ShowModalMessageExternal(m_highlevelParams, "Warning", "Going to paste the register settings from SLOT_" + (char)(slot + previous_tab_track) + " to SLOT_" + (char)(slot + SELECTEDSLOT) + ". Confirm?", MessageDialogStyle.AffirmativeAndNegative, dialogSettings);

                if (messageBoxresult == MessageDialogResult.Affirmative)
                {
                    // Registers are copied before the GUI parameters, and only when the answer is
                    // "Yes".
                    tabPasteReg(slot);
                    tabPasteGUI();
                }
                // This runs whether the user answered Yes or No, so Apply is enabled either way.
                m_highlevelParams.IsApplyEnabled = true;

            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in Paste event is " + ex);
            }
        }

        #region Per Slot Enable Bits
        /// <summary>
        /// Updates Slot_selection.Slot_Enable for SELECTEDSLOT from sbool_slotStatus, then records
        /// that slot's OPMODE name as a pending control.
        /// </summary>
        private void SlotEnable_Changed()
        {
            try
            {
                char slot = 'A';

                if (sbool_slotStatus[SELECTEDSLOT])
                {
                    // An enabled slot sets only its own bit. Bits for other slots are kept.
                    Set_bit_status(ref Slot_selection.Slot_Enable, SELECTEDSLOT);
                }
                else
                {
                    // A disabled slot first has its bit cleared. The next line then zeroes the
                    // whole mask and leaves exactly one bit set. For example, SELECTEDSLOT 3 gives
                    // 2^(3-1) = 4, and SELECTEDSLOT 0 gives 2^0 = 1.
                    Clear_bit_status(ref Slot_selection.Slot_Enable, SELECTEDSLOT);
                    Slot_selection.Slot_Enable = 0;
                    if (SELECTEDSLOT > 0)
                    {
                        // Math.Pow returns a double. The cast to ushort is exact for these powers
                        // of two while the exponent stays at 15 or below.
                        Slot_selection.Slot_Enable |= (ushort)Math.Pow(2, SELECTEDSLOT - 1);
                    }
                    else
                    {
                        Slot_selection.Slot_Enable |= (ushort)Math.Pow(2, SELECTEDSLOT);
                    }

                }

                // "OPMODE_" plus the slot letter, for example "OPMODE_C", is added only if it is
                // not already in the list, so repeated toggles leave a single entry.
                if (!regControlList.Contains("OPMODE_" + (char)(slot + SELECTEDSLOT))) regControlList.Add("OPMODE_" + (char)(slot + SELECTEDSLOT));
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private void updateSlotStatus(int index)
        {

        }

        private void slotControls_Enable(int index)
        {
            try
            {

            }
            catch (Exception ex)
            {
                // Exceptions here are logged with PrintInfo rather than PrintError.
                ExceptionPrint.PrintInfo("Exception in slotControls_Enable : " + ex);
            }
        }
        #endregion

        #region Update Implementation

        /// <summary>
        /// Each setter of the three flag properties always stores the value and raises
        /// PropertyChanged, even when the value is unchanged. The string passed must match the
        /// property name exactly, or bindings will not update.
        /// </summary>
        public bool IsHighLevelChanged
        {
            get { return _isHighLevelChanged; }

            set
            {
                _isHighLevelChanged = (value);
                OnPropertyChanged("IsHighLevelChanged");
            }
        }

        /// <summary>
        /// Bound flag for changes to high-level register values. It is set and raised the same way
        /// as IsHighLevelChanged.
        /// </summary>
        public bool IsHighlevelRegisterValueChanged
        {
            get { return _isHighlevelRegisterValueChanged; }

            set
            {
                _isHighlevelRegisterValueChanged = (value);
                OnPropertyChanged("IsHighlevelRegisterValueChanged");
            }
        }

        /// <summary>
        /// Bound flag for register changes outside the high-level set. Its setter follows the same
        /// store-then-notify pattern.
        /// </summary>
        public bool IsOtherRegisterValueChanged
        {
            get { return _isOtherRegisterValueChanged; }

            set
            {
                _isOtherRegisterValueChanged = (value);
                OnPropertyChanged("IsOtherRegisterValueChanged");
            }
        }
        #endregion
    }
}
