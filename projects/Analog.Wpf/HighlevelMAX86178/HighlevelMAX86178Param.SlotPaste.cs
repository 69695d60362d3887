/*
 * Copies one time slot's settings onto another and tracks per-slot enable state for the high-level
 * parameter panel. ContextMenuPasteClicked is the entry point for a paste: it refuses while any
 * playback flag is set, asks for confirmation, then runs tabPasteReg and tabPasteGUI in that
 * order. Both copy from the slot at index previous_tab_track to the slot at index SELECTEDSLOT, so
 * those two fields must already name the source and destination tabs when the paste starts. The
 * properties store a backing field and raise OnPropertyChanged. SlotEnable_Changed keeps the
 * Slot_Enable bit mask and the regControlList queue in step with the selected slot's checkbox.
 */
using Analog.Generic;
using Analog.NetworkTransferClass;
using MahApps.Metro.Controls.Dialogs;
using MVVM_Framework;
using System;
using System.ComponentModel;

using static Highlevel.MainWindow;
namespace HighlevelMAX86178
{
    public partial class HighlevelMAX86178Param : BaseViewModel, INotifyPropertyChanged
    {
        #region Paste functionality

        /// <summary>
        /// Copies every per-slot register from the source slot to the destination slot, one
        /// register at a time. slot is the base letter; adding a slot index to it gives that slot's
        /// letter, e.g. 'A' with previous_tab_track 0 and SELECTEDSLOT 2 reads from the 'A' slot
        /// and writes to the 'C' slot. The source value is read from m_rc.m_regBindingList, not
        /// from the device.
        /// </summary>
        private void tabPasteReg(char slot)
        {
            // Each register follows the same pattern: read the source slot's value as Int32 from
            // the binding list, write it to the destination slot through I2CSetRegisterValue, then
            // pass the destination name to upadteNameList. To paste another per-slot register, add
            // one more write and upadteNameList pair built the same way.
            m_rc.I2CSetRegisterValue(ADPDCL_REG_TS_CTRL_X + (char)(slot + SELECTEDSLOT), m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_TS_CTRL_X + (char)(slot + previous_tab_track)));
            // The name passed here must be the destination name (SELECTEDSLOT), matching the
            // register just written, not the source name.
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
        /// Method to copy slot 1 to slot 2 (Paste event in tabs).
        /// </summary>
        private void tabPasteGUI()
        {
            // Copies the view-model values of the source slot's entry in lst_highlevelParams onto
            // the destination slot's entry, field by field, so the panel matches the registers
            // pasted by tabPasteReg. The indices are previous_tab_track and SELECTEDSLOT, the same
            // pair tabPasteReg uses. Any field left out of this list keeps the destination's old
            // value.
            lst_highlevelParams[SELECTEDSLOT].DECIMATIONFACTOR_X = lst_highlevelParams[previous_tab_track].DECIMATIONFACTOR_X;
            lst_highlevelParams[SELECTEDSLOT].SUBSAMPLINGCONTROL_X = lst_highlevelParams[previous_tab_track].SUBSAMPLINGCONTROL_X;
            lst_highlevelParams[SELECTEDSLOT].AFE_WIDTHX = lst_highlevelParams[previous_tab_track].AFE_WIDTHX;
            lst_highlevelParams[SELECTEDSLOT].AFE_FINEOFFSETX = lst_highlevelParams[previous_tab_track].AFE_FINEOFFSETX;

            lst_highlevelParams[SELECTEDSLOT].PULSE_WIDTHX = lst_highlevelParams[previous_tab_track].PULSE_WIDTHX;
            lst_highlevelParams[SELECTEDSLOT].PULSE_OFFSETX = lst_highlevelParams[previous_tab_track].PULSE_OFFSETX;
            lst_highlevelParams[SELECTEDSLOT].NUMPULSE_X = lst_highlevelParams[previous_tab_track].NUMPULSE_X;

            lst_highlevelParams[SELECTEDSLOT].LEDCURRENT1 = lst_highlevelParams[previous_tab_track].LEDCURRENT1;
            lst_highlevelParams[SELECTEDSLOT].LEDCURRENT2 = lst_highlevelParams[previous_tab_track].LEDCURRENT2;
            lst_highlevelParams[SELECTEDSLOT].LEDCURRENT3 = lst_highlevelParams[previous_tab_track].LEDCURRENT3;
            lst_highlevelParams[SELECTEDSLOT].LEDCURRENT4 = lst_highlevelParams[previous_tab_track].LEDCURRENT4;

            // The LBL_ fields are copied as well as the LEDCURRENT values, so the destination's
            // labels carry the source slot's values.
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

            // The power status is copied before the call below, so tabSlotBypass_Paste receives
            // the destination slot's new value together with the destination index.
            sbool_slotPowerStatus[SELECTEDSLOT] = sbool_slotPowerStatus[previous_tab_track];
            tabSlotBypass_Paste(sbool_slotPowerStatus[SELECTEDSLOT], SELECTEDSLOT);
        }

        private void tabSlotBypass_Paste(bool bypass, int index)
        {
        }

        /// <summary>
        /// This event will execute when paste context menu is selected.
        /// Paste event will copy all the register settings from Slot 1 to Slot 2
        /// </summary>
        /// <param name="sender"></param>
        private void ContextMenuPasteClicked(object sender)
        {
            // Any exception in the paste path is written to the console and not rethrown, so a
            // failure part way through can leave some destination registers already written.
            try
            {
                // The application type is set to ADPD on every paste click, before the playback
                // check, so it changes even when the paste is refused.
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD;

                // If any of the four play flags is set, the paste stops here. No register is
                // written, and IsApplyEnabled is left unchanged because the return skips the line
                // that enables it.
                if (m_driverclass.is_adpd_playclicked || m_driverclass.is_ppg_playclicked || m_driverclass.is_ecg_playclicked || m_driverclass.is_ppg_ecg_playclicked)
                {
                    string display_message = "Stop playback and then try to paste the register settings";
                    DisplayMessage(display_message, null, 3);
                    return;
                }

                
                // The dialog's button captions are Yes and No, and only the affirmative result
                // starts the copy.
                MetroDialogSettings dialogsettings = new MetroDialogSettings()
                {
                    AffirmativeButtonText = "Yes",
                    NegativeButtonText = "No"
                };

                // m_highlevelParams is set to the shared Instance. It serves as the dialog's
                // context object and as the object whose IsApplyEnabled is set below.
                m_highlevelParams = HighlevelMAX86178Param.Instance;
                char slot = 'A';
                // The prompt names both slots by letter using the same arithmetic as tabPasteReg,
                // e.g. previous_tab_track 1 and SELECTEDSLOT 3 show "from SLOT_B to SLOT_D".
                // ShowModalMessageExternal waits for the user's answer before the comparison is
                // made.
                if (DialogCoordinator.Instance.ShowModalMessageExternal(m_highlevelParams, "Warning", "Going to paste the register settings from SLOT_" + (char)(slot + previous_tab_track) + " to SLOT_" + (char)(slot + SELECTEDSLOT) + ". Confirm?",
                                                   MessageDialogStyle.AffirmativeAndNegative, dialogsettings) == MessageDialogResult.Affirmative)
                {
                    // The registers are pasted first and the view-model values second, and both
                    // steps run only on a Yes answer.
                    tabPasteReg(slot);
                    tabPasteGUI();
                }
                // This line runs after either answer, so Apply is enabled even when the user
                // chooses No.
                m_highlevelParams.IsApplyEnabled = true;
            }
            catch (Exception e)
            {
                // The whole exception, not just its message, is written to the console.
                Console.WriteLine("Error in Paste event is " + e);
            }
        }

        #endregion Paste functionality


        #region PROPERTIES

        /// <summary>
        /// This variable is used to enable/disable controle which are dependent on HIGH level property panel settings
        /// </summary>
        public bool IsHighLevelChanged
        {
            get
            {
                // Like the other properties below, the setter raises OnPropertyChanged on every
                // assignment, even when the new value equals the old one.
                return _isHighLevelChanged;
            }
            set
            {
                _isHighLevelChanged = value;
                OnPropertyChanged("IsHighLevelChanged");
            }
        }

        /// <summary>
        /// This variable is used to track whether both the register from register panel and MUXSW controls in HIGHLEVEL Properties panel are similar or not.
        /// </summary>
        public bool IsHighlevelRegisterValueChanged
        {
            get
            {
                return _isHighlevelRegisterValueChanged;
            }
            set
            {
                _isHighlevelRegisterValueChanged = value;
                // The notification uses the property's name as a string, so renaming the property
                // means updating this string too, or bindings stop refreshing.
                OnPropertyChanged("IsHighlevelRegisterValueChanged");
            }
        }

        /// <summary>
        /// This variable is used to track whether both the register from register panel and Other controls in HIGHLEVEL Properties panel are similar or not.
        /// </summary>
        public bool IsOtherRegisterValueChanged
        {
            get
            {
                return _isOtherRegisterValueChanged;
            }
            set
            {
                _isOtherRegisterValueChanged = value;
                OnPropertyChanged("IsOtherRegisterValueChanged");
            }
        }

        /// <summary>
        /// This property is used to track each ODR combox box index value.
        /// if ODR control is changed, Apply button need to be enable.
        /// </summary>
        public int SelectedIndexODR
        {
            get { return _selectedIndexODR; }
            set
            {
                // The field is stored and the change is announced before Apply is enabled, so
                // listeners see the new index first.
                _selectedIndexODR = value;
                OnPropertyChanged("SelectedIndexODR");
                // Every assignment enables Apply, including assignments made from code, not only
                // those from the combo box.
                IsApplyEnabled = true;
            }
        }

        /// <summary>
        /// Variable to track the ODR combobox in properties.
        /// </summary>
        public bool IsODREnabled
        {
            get { return _isODREnabled; }
            set
            {
                _isODREnabled = value;
                OnPropertyChanged("IsODREnabled");
            }
        }

        /// <summary>
        /// Variable to track the Write transaction check box status.
        /// </summary>
        public bool IsRegWriteEnabled
        {
            get { return _isRegWriteEnable; }
            set
            {
                // The backing field is named _isRegWriteEnable while the property is
                // IsRegWriteEnabled; the notification string must match the property name.
                _isRegWriteEnable = value;
                OnPropertyChanged("IsRegWriteEnabled");
            }
        }

        # endregion PROPERTIES


        #region Update Slot Control

        /// <summary>
        /// This event will track the slot which is checked.
        /// </summary>
        private void SlotEnable_Changed()
        {
            try
            {
                // 'A' is the base letter; adding SELECTEDSLOT gives the selected slot's letter for
                // the OPMODE name.
                char slot = 'A';

                // The selected slot's checkbox state decides whether its bit is set or cleared.
                // Bit position SELECTEDSLOT in Slot_selection.Slot_Enable is changed by reference,
                // so the shared mask is updated in place.
                if (sbool_slotStatus[SELECTEDSLOT])
                {
                    // A checked slot sets only its own bit, e.g. SELECTEDSLOT 2 sets bit 2 and
                    // leaves the other bits as they were.
                    Set_bit_status(ref Slot_selection.Slot_Enable, SELECTEDSLOT);
                }
                else
                {
                    // An unchecked slot clears only its own bit; the other bits are kept.
                    Clear_bit_status(ref Slot_selection.Slot_Enable, SELECTEDSLOT);
                }

                // Adds the OPMODE name for the selected slot once, e.g. SELECTEDSLOT 3 adds
                // "OPMODE_D". The Contains check means toggling the same slot several times still
                // leaves a single entry.
                if (!regControlList.Contains("OPMODE_" + (char)(slot + SELECTEDSLOT)))
                    regControlList.Add("OPMODE_" + (char)(slot + SELECTEDSLOT));
            }
            catch (Exception e)
            {
                // Only the exception message is printed. If the failure happens after the bit is
                // changed, the mask and regControlList can be out of step.
                Console.WriteLine(e.Message);
            }
        }

        private void updateSlotStatus(int index)
        {
        }

        private void slotControls_Enable(int index)
        {
        }

        #endregion
    }
}
