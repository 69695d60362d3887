/*
 * Rebuilds the slot-selection part of the view after the device's active slots are read again.
 * Coolidge_getSlot_Update clears the per-slot settings arrays and the m2m2_class results, then has
 * uarttransferclass query slots and slot power. From the returned lists it refills the plot combo
 * boxes, restores the current plot choices and stops streaming when nothing plottable is left. It
 * then enables, shows or clears six checkbox entries per slot and rebuilds the multislot math
 * source list. Coolidge_getSlotUpdateUi moves that work onto the UI thread, RefreshSlotSelection
 * resets the checkboxes to a default selection, GetRegValue reads one register as an integer, and
 * ImpulseGuiUpdate turns an impulse slot label into a slot number.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Analog.DriverClasses;
using Analog.NetworkTransferClass;
using bitmapeditor;

namespace Analog.Views
{
    public partial class ADPDCL : TemplateViewClass, IViewsInterface
    {
        #region Functions
        /// <summary>
        /// Reads almost every control on the view, so it must run on the UI thread;
        /// Coolidge_getSlotUpdateUi calls it directly only when no Invoke is required. An exception
        /// at any step is caught at the end and only printed, so the controls can be left partly
        /// refreshed.
        /// </summary>
        private void Coolidge_getSlot_Update()
        {
            try
            {
                String reg_output;
                reg_output = cmbOverlapOpr.Text;
                // Resets every per-slot array for NO_OF_SLOTS entries before the device is queried
                // again. impulse_size goes back to 1 rather than 0. low_power is not among the
                // arrays cleared here, yet the checkbox loop further down reads it.
                for (int ii = 0; ii < NO_OF_SLOTS; ii++)
                    {
                        uarttransferclass.cl_settings.active_slot[ii] = false;
                        uarttransferclass.cl_settings.dark_size[ii] = 0;
                        uarttransferclass.cl_settings.signal_size[ii] = 0;
                        uarttransferclass.cl_settings.lit_size[ii] = 0;
                        uarttransferclass.cl_settings.impulse[ii] = 0;
                        uarttransferclass.cl_settings.channel_num[ii] = 0;
                        uarttransferclass.cl_settings.impulse_size[ii] = 1;
                }
                    // The combo and list rebuild runs only when GetSlot_List exists. When it is
                    // null the combos keep their old items and selections, and the stop checks and
                    // checkbox loop below work from those.
                    if (m2m2_class.GetSlot_List != null)
                    {
                        // The combos and the result lists are emptied before the query, so entries
                        // left from the last query cannot mix with the new ones. The GetD_, GetS_
                        // and GetCH_ fields are zeroed for the same reason.
                        cmb_getSlot_A.Items.Clear();
                        cmb_getSlot_B.Items.Clear();
                        cmb_getImpulseSlot.Items.Clear();
                        m2m2_class.GetSlot_List.Clear();
                        m2m2_class.GetImpulseSlot_List.Clear();
                        m2m2_class.GetD_A = 0;
                        m2m2_class.GetD_B = 0;
                        m2m2_class.GetD_C = 0;
                        m2m2_class.GetD_D = 0;
                        m2m2_class.GetD_E = 0;
                        m2m2_class.GetD_F = 0;
                        m2m2_class.GetD_G = 0;
                        m2m2_class.GetD_H = 0;
                        m2m2_class.GetD_I = 0;
                        m2m2_class.GetD_J = 0;
                        m2m2_class.GetD_K = 0;
                        m2m2_class.GetD_L = 0;
                        m2m2_class.GetS_A = 0;
                        m2m2_class.GetS_B = 0;
                        m2m2_class.GetS_C = 0;
                        m2m2_class.GetS_D = 0;
                        m2m2_class.GetS_E = 0;
                        m2m2_class.GetS_F = 0;
                        m2m2_class.GetS_G = 0;
                        m2m2_class.GetS_H = 0;
                        m2m2_class.GetS_I = 0;
                        m2m2_class.GetS_J = 0;
                        m2m2_class.GetS_K = 0;
                        m2m2_class.GetS_L = 0;
                        m2m2_class.GetCH_A = 0;
                        m2m2_class.GetCH_B = 0;
                        m2m2_class.GetCH_C = 0;
                        m2m2_class.GetCH_D = 0;
                        m2m2_class.GetCH_E = 0;
                        m2m2_class.GetCH_F = 0;
                        m2m2_class.GetCH_G = 0;
                        m2m2_class.GetCH_H = 0;
                        m2m2_class.GetCH_I = 0;
                        m2m2_class.GetCH_J = 0;
                        m2m2_class.GetCH_K = 0;
                        m2m2_class.GetCH_L = 0;
                        lowPowerGetslot_List.Clear();
                        lowPowerImpulseGetslot_List.Clear();
                        // The slot lists and the cl_settings arrays are read below only after
                        // these two calls return. The highlevelwindow updates come after them,
                        // with a 10 ms sleep before each.
                        uarttransferclass.Coolidge_getSlot();
                        uarttransferclass.get_Slot_Power();
                        System.Threading.Thread.Sleep(10);
                        highlevelwindow.Update_SlotEnable();
                        System.Threading.Thread.Sleep(10);
                        highlevelwindow.Update_SlotLowPower();
                        // Index 0 of each combo is an off entry, so a combo index is the matching
                        // position in the low-power list plus 1. Example: if lowPowerGetslot_List
                        // is ["SLOT_A", "SLOT_C"], then SLOT_C sits at combo index 2.
                        cmb_getSlot_A.Items.Insert(0, "PLOT_OFF");
                        cmb_getSlot_B.Items.Insert(0, "PLOT_OFF");
                        cmb_getImpulseSlot.Items.Insert(0, "OFF");
                    if (m2m2_class.GetSlot_List.Count > 0 || m2m2_class.GetImpulseSlot_List.Count > 0)
                    {
                        if (m2m2_class.GetSlot_List.Count > 0)
                        {
                            foreach (String ls in m2m2_class.GetSlot_List)
                            {
                                // Entries for which getActiveSlot returns an empty string are
                                // dropped. Only kept names go into both the list and the combos,
                                // which keeps the list and each combo aligned at an offset of one.
                                String temp = getActiveSlot(ls);
                                if (temp != "")
                                {
                                    lowPowerGetslot_List.Add(temp);
                                    cmb_getSlot_A.Items.Add(temp);
                                    cmb_getSlot_B.Items.Add(temp);
                                }
                            }
                        }
                        if (m2m2_class.GetImpulseSlot_List.Count > 0)
                        {
                            foreach (String ls in m2m2_class.GetImpulseSlot_List)
                            {
                                // Impulse slots are filtered the same way, but they go into their
                                // own list and combo, separate from the regular plot combos.
                                String temp = getActiveSlot(ls);
                                if (temp != "")
                                {
                                    lowPowerImpulseGetslot_List.Add(temp);
                                    cmb_getImpulseSlot.Items.Add(temp);
                                }
                            }
                            // A count above 1 means at least one impulse slot exists besides the
                            // "OFF" entry, so only then is the impulse mode group shown.
                            if (cmb_getImpulseSlot.Items.Count > 1)
                            {
                                gb_impulseModeSelection.Visible = true;
                            }
                            else
                            {
                                gb_impulseModeSelection.Visible = false;
                            }
                        }
                        else
                        {
                            gb_impulseModeSelection.Visible = false;
                        }
                    }
                    else
                    {
                        // The device reported no regular and no impulse slots. If streaming is
                        // running, it is stopped because there is nothing left to plot.
                        if (m_driverclass.is_adpd_playclicked)
                        {
                            InvokeStop();
                        }
                    }
                    // Restores the impulse plot choice from plot_I by its list position plus 1, or
                    // falls back to "OFF" when plot_I is no longer listed. While streaming, the
                    // combo is enabled just long enough to set SelectedIndex and is left disabled
                    // afterwards.
                    if (cmb_getImpulseSlot.Items.Count > 1)
                    {
                        if (m_driverclass.is_adpd_playclicked)
                        {
                            cmb_getImpulseSlot.Enabled = true;
                            if (lowPowerImpulseGetslot_List.Contains(uarttransferclass.plot_I))
                            {
                                cmb_getImpulseSlot.SelectedIndex = lowPowerImpulseGetslot_List.IndexOf(uarttransferclass.plot_I) + 1;
                            }
                            else
                            {
                                cmb_getImpulseSlot.SelectedIndex = 0;
                            }
                            cmb_getImpulseSlot.Enabled = false;
                        }
                        else
                        {
                            if (lowPowerImpulseGetslot_List.Contains(uarttransferclass.plot_I))
                            {
                                cmb_getImpulseSlot.SelectedIndex = lowPowerImpulseGetslot_List.IndexOf(uarttransferclass.plot_I) + 1;
                            }
                            else
                            {
                                cmb_getImpulseSlot.SelectedIndex = 0;
                            }

                        }
                    }
                    else
                    {
                        // Only the "OFF" entry exists here. Because it is inserted above, the
                        // combo always has at least one item at this point.
                        cmb_getImpulseSlot.SelectedIndex = 0;
                    }
                    // Same restore for plot A from plot_a. Example: if plot_a is "SLOT_C" and the
                    // list is ["SLOT_A", "SLOT_C"], IndexOf gives 1 and SelectedIndex becomes 2.
                    if (cmb_getSlot_A.Items.Count > 1)
                    {
                        if (m_driverclass.is_adpd_playclicked)
                        {
                            cmb_getSlot_A.Enabled = true;
                            if (lowPowerGetslot_List.Contains(uarttransferclass.plot_a))
                            {
                                cmb_getSlot_A.SelectedIndex = lowPowerGetslot_List.IndexOf(uarttransferclass.plot_a) + 1;
                            }
                            else
                            {
                                cmb_getSlot_A.SelectedIndex = 0;
                            }
                            cmb_getSlot_A.Enabled = false;
                        }
                        else
                        {
                            if (lowPowerGetslot_List.Contains(uarttransferclass.plot_a))
                            {
                                cmb_getSlot_A.SelectedIndex = lowPowerGetslot_List.IndexOf(uarttransferclass.plot_a) + 1;
                            }
                            else
                            {
                                cmb_getSlot_A.SelectedIndex = 0;
                            }

                        }
                    }
                    else
                    {
                        cmb_getSlot_A.SelectedIndex = 0;
                    }
                    // Same restore for plot B from plot_b, with the same rule of list index plus 1
                    // and the same enable-then-disable step while streaming.
                    if (cmb_getSlot_B.Items.Count > 1)
                    {
                        if (m_driverclass.is_adpd_playclicked)
                        {
                            cmb_getSlot_B.Enabled = true;
                            if (lowPowerGetslot_List.Contains(uarttransferclass.plot_b))
                            {
                                cmb_getSlot_B.SelectedIndex = lowPowerGetslot_List.IndexOf(uarttransferclass.plot_b) + 1;
                            }
                            else
                            {
                                cmb_getSlot_B.SelectedIndex = 0;
                            }
                            cmb_getSlot_B.Enabled = false;
                        }
                        else
                        {
                            if (lowPowerGetslot_List.Contains(uarttransferclass.plot_b))
                            {
                                cmb_getSlot_B.SelectedIndex = lowPowerGetslot_List.IndexOf(uarttransferclass.plot_b) + 1;
                            }
                            else
                            {
                                cmb_getSlot_B.SelectedIndex = 0;
                            }

                        }
                    }
                    else
                    {
                        cmb_getSlot_B.SelectedIndex = 0;
                    }
                }
                // Outside MultiSlot View, streaming stops when both plot combos sit on "PLOT_OFF".
                // In MultiSlot View it stops only when no regular slot was listed, whatever the
                // combos show.
                if (m_driverclass.is_adpd_playclicked && cmb_getSlot_A.SelectedIndex == 0 && cmb_getSlot_B.SelectedIndex == 0 && m_CurrentTabName != "MultiSlot View")
                {
                    base.InvokeStop();
                }
                else if (m_CurrentTabName == "MultiSlot View" && m_driverclass.is_adpd_playclicked && lowPowerGetslot_List.Count == 0)
                {
                    base.InvokeStop();
                }
                // While OprSelect is false, the overlap combo follows is_overlap_enabled, with
                // index 0 for off and 1 for on. When OprSelect is true, the current choice is left
                // alone.
                if (!is_overlap_enabled && !OprSelect)
                {
                    cmbOverlapOpr.SelectedIndex = 0;
                }
                else if (is_overlap_enabled && !OprSelect)
                {
                    cmbOverlapOpr.SelectedIndex = 1;
                }
                // The math source list is rebuilt from scratch on each call. It is filled only
                // from the slots that get enabled checkboxes below.
                m_Operation.Source_Multislot.Clear();
                // slot_List and slotcolorstable_List hold six entries per slot, at indexes i*6 to
                // i*6+5, and the two lists are indexed in parallel. Example: slot i = 2 uses
                // entries 12 to 17. The first three entries are used for every active slot that is
                // not low power; the last three are used only when channel_num is 3.
                for (int i = 0; i < NO_OF_SLOTS; i++)
                {
                    String temp="";
                    // Inactive slots and low-power slots fall through to the else branch, which
                    // unchecks, disables and hides all six entries.
                    if (uarttransferclass.cl_settings.active_slot[i] && !uarttransferclass.cl_settings.low_power[i])
                    {
                        // An impulse slot gets none of its checkboxes. Each box is unchecked,
                        // disabled and hidden, then passed to cb_SlotX_CheckedChanged so that
                        // handler's work runs for the unchecked state.
                        if (uarttransferclass.cl_settings.impulse[i] == 1)
                        {
                            slot_List[i * 6].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
                            slot_List[(i * 6) + 1].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
                            slot_List[(i * 6) + 2].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
                            slot_List[(i * 6) + 3].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
                            slot_List[(i * 6) + 4].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
                            slot_List[(i * 6) + 5].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
                            slot_List[i * 6].IsEnable = false;
                            slot_List[(i * 6) + 1].IsEnable = false;
                            slot_List[(i * 6) + 2].IsEnable = false;
                            slot_List[(i * 6) + 3].IsEnable = false;
                            slot_List[(i * 6) + 4].IsEnable = false;
                            slot_List[(i * 6) + 5].IsEnable = false;
                            slotcolorstable_List[i * 6].Visible = false;
                            slotcolorstable_List[(i * 6) + 1].Visible = false;
                            slotcolorstable_List[(i * 6) + 2].Visible = false;
                            slotcolorstable_List[(i * 6) + 3].Visible = false;
                            slotcolorstable_List[(i * 6) + 4].Visible = false;
                            slotcolorstable_List[(i * 6) + 5].Visible = false;
                            cb_SlotX_CheckedChanged(slot_List[i * 6]);
                            cb_SlotX_CheckedChanged(slot_List[(i * 6) + 1]);
                            cb_SlotX_CheckedChanged(slot_List[(i * 6) + 2]);
                            cb_SlotX_CheckedChanged(slot_List[(i * 6) + 3]);
                            cb_SlotX_CheckedChanged(slot_List[(i * 6) + 4]);
                            cb_SlotX_CheckedChanged(slot_List[(i * 6) + 5]);
                        }
                        else
                        {
                            // The first three entries are enabled and shown, but their check state
                            // is kept. A user's earlier selection on an active slot therefore
                            // survives the refresh.
                            slot_List[i * 6].IsEnable = true;
                            slot_List[(i * 6) + 1].IsEnable = true;
                            slot_List[(i * 6) + 2].IsEnable = true;
                            slotcolorstable_List[i * 6].Visible = true;
                            slotcolorstable_List[(i * 6) + 1].Visible = true;
                            slotcolorstable_List[(i * 6) + 2].Visible = true;
                            // Each source name is the control name with its first three characters
                            // cut off. A name shorter than three characters makes Substring throw,
                            // which ends the whole update in the catch below.
                            String slot_A = (slot_List[i * 6].Name).Substring(3);
                            String slot_B = (slot_List[(i * 6) + 1].Name).Substring(3);
                            temp = (slot_List[(i * 6) + 2].Name).Substring(3);
                            m_Operation.Source_Multislot.Add(slot_A);
                            m_Operation.Source_Multislot.Add(slot_B);
                            // The third entry of each group becomes a math source only when lit
                            // data is supported, although its checkbox is enabled either way.
                            if (uarttransferclass.IsLitSupported)
                                m_Operation.Source_Multislot.Add(temp);
                            // With channel_num equal to 3, the second group of three is handled
                            // like the first: enabled, shown, and added as sources with the same
                            // lit rule.
                            if (uarttransferclass.cl_settings.channel_num[i] == 3)
                            {
                                slot_List[(i * 6) + 3].IsEnable = true;
                                slot_List[(i * 6) + 4].IsEnable = true;
                                slot_List[(i * 6) + 5].IsEnable = true;
                                slotcolorstable_List[(i * 6) + 3].Visible = true;
                                slotcolorstable_List[(i * 6) + 4].Visible = true;
                                slotcolorstable_List[(i * 6) + 5].Visible = true;
                                slot_A = (slot_List[(i * 6) + 3].Name).Substring(3);
                                slot_B = (slot_List[(i * 6) + 4].Name).Substring(3);
                                temp = (slot_List[(i * 6) + 5].Name).Substring(3);
                                m_Operation.Source_Multislot.Add(slot_A);
                                m_Operation.Source_Multislot.Add(slot_B);
                                if (uarttransferclass.IsLitSupported)
                                    m_Operation.Source_Multislot.Add(temp);
                            }
                            else
                            {
                                // For any other channel_num the second group is disabled, hidden
                                // and unchecked, and the handler is told about each box. The first
                                // group stays as set above.
                                slot_List[(i * 6) + 3].IsEnable = false;
                                slot_List[(i * 6) + 4].IsEnable = false;
                                slot_List[(i * 6) + 5].IsEnable = false;
                                slotcolorstable_List[(i * 6) + 3].Visible = false;
                                slotcolorstable_List[(i * 6) + 4].Visible = false;
                                slotcolorstable_List[(i * 6) + 5].Visible = false;
                                slot_List[(i * 6) + 3].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
                                slot_List[(i * 6) + 4].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
                                slot_List[(i * 6) + 5].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
                                cb_SlotX_CheckedChanged(slot_List[(i * 6) + 3]);
                                cb_SlotX_CheckedChanged(slot_List[(i * 6) + 4]);
                                cb_SlotX_CheckedChanged(slot_List[(i * 6) + 5]);
                            }
                        }

                    }
                    else
                    {
                        // Same full reset as the impulse case, so a slot that became inactive or
                        // low power keeps no checked box.
                        slot_List[i * 6].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
                        slot_List[(i * 6) + 1].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
                        slot_List[(i * 6) + 2].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
                        slot_List[(i * 6) + 3].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
                        slot_List[(i * 6) + 4].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
                        slot_List[(i * 6) + 5].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
                        slot_List[i * 6].IsEnable = false;
                        slot_List[(i * 6) + 1].IsEnable = false;
                        slot_List[(i * 6) + 2].IsEnable = false;
                        slot_List[(i * 6) + 3].IsEnable = false;
                        slot_List[(i * 6) + 4].IsEnable = false;
                        slot_List[(i * 6) + 5].IsEnable = false;
                        slotcolorstable_List[i * 6].Visible = false;
                        slotcolorstable_List[(i * 6) + 1].Visible = false;
                        slotcolorstable_List[(i * 6) + 2].Visible = false;
                        slotcolorstable_List[(i * 6) + 3].Visible = false;
                        slotcolorstable_List[(i * 6) + 4].Visible = false;
                        slotcolorstable_List[(i * 6) + 5].Visible = false;
                        cb_SlotX_CheckedChanged(slot_List[i * 6]);
                        cb_SlotX_CheckedChanged(slot_List[(i * 6) + 1]);
                        cb_SlotX_CheckedChanged(slot_List[(i * 6) + 2]);
                        cb_SlotX_CheckedChanged(slot_List[(i * 6) + 3]);
                        cb_SlotX_CheckedChanged(slot_List[(i * 6) + 4]);
                        cb_SlotX_CheckedChanged(slot_List[(i * 6) + 5]);
                    }
                }
                base.UpdatePatternProperties(ref slot);
                // The list is sorted only after all slots have been added. In MultiSlot View the
                // math source is then refreshed from it through set_mathsource(false).
                m_Operation.Source_Multislot.Sort();
                if (m_CurrentTabName == "MultiSlot View")
                {
                    set_mathsource(false);
                }
            }
            catch (Exception r)
            {
                // Failures are only printed to the console. Nothing is rethrown and no control
                // state is rolled back.
                Console.WriteLine("Slot" + r);
            }
        }

        /// <summary>
        /// Clears the checkbox selection and sets a default one, without querying the device and
        /// without touching the combos or Source_Multislot. Unlike Coolidge_getSlot_Update it does
        /// not treat impulse slots apart; any active slot that is not low power gets its first
        /// group enabled.
        /// </summary>
        public void RefreshSlotSelection()
        {
            try
            {
                for (int i = 0; i < NO_OF_SLOTS; i++)
                {
                    // For a usable slot, all six boxes are unchecked and the handler runs before
                    // the enable flags are set. The enable flags then follow the same channel_num
                    // rule as in Coolidge_getSlot_Update.
                    if (uarttransferclass.cl_settings.active_slot[i] && !uarttransferclass.cl_settings.low_power[i])
                    {
                        slot_List[i * 6].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
                        slot_List[(i * 6) + 1].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
                        slot_List[(i * 6) + 2].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
                        slot_List[(i * 6) + 3].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
                        slot_List[(i * 6) + 4].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
                        slot_List[(i * 6) + 5].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
                        cb_SlotX_CheckedChanged(slot_List[i * 6]);
                        cb_SlotX_CheckedChanged(slot_List[(i * 6) + 1]);
                        cb_SlotX_CheckedChanged(slot_List[(i * 6) + 2]);
                        cb_SlotX_CheckedChanged(slot_List[(i * 6) + 3]);
                        cb_SlotX_CheckedChanged(slot_List[(i * 6) + 4]);
                        cb_SlotX_CheckedChanged(slot_List[(i * 6) + 5]);
                        slot_List[i * 6].IsEnable = true;
                        slot_List[(i * 6) + 1].IsEnable = true;
                        slot_List[(i * 6) + 2].IsEnable = true;
                        slotcolorstable_List[i * 6].Visible = true;
                        slotcolorstable_List[(i * 6) + 1].Visible = true;
                        slotcolorstable_List[(i * 6) + 2].Visible = true;
                        if (uarttransferclass.cl_settings.channel_num[i] == 3)
                        {
                            slot_List[(i * 6) + 3].IsEnable = true;
                            slot_List[(i * 6) + 4].IsEnable = true;
                            slot_List[(i * 6) + 5].IsEnable = true;
                            slotcolorstable_List[(i * 6) + 3].Visible = true;
                            slotcolorstable_List[(i * 6) + 4].Visible = true;
                            slotcolorstable_List[(i * 6) + 5].Visible = true;
                        }
                        else
                        {
                            slot_List[(i * 6) + 3].IsEnable = false;
                            slot_List[(i * 6) + 4].IsEnable = false;
                            slot_List[(i * 6) + 5].IsEnable = false;
                            slotcolorstable_List[(i * 6) + 3].Visible = false;
                            slotcolorstable_List[(i * 6) + 4].Visible = false;
                            slotcolorstable_List[(i * 6) + 5].Visible = false;
                        }
                    }
                    else
                    {
                        // Unusable slots are unchecked, disabled and hidden, and then the handler
                        // runs, which is the same order as the reset in Coolidge_getSlot_Update.
                        slot_List[i * 6].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
                        slot_List[(i * 6) + 1].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
                        slot_List[(i * 6) + 2].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
                        slot_List[(i * 6) + 3].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
                        slot_List[(i * 6) + 4].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
                        slot_List[(i * 6) + 5].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
                        slot_List[i * 6].IsEnable = false;
                        slot_List[(i * 6) + 1].IsEnable = false;
                        slot_List[(i * 6) + 2].IsEnable = false;
                        slot_List[(i * 6) + 3].IsEnable = false;
                        slot_List[(i * 6) + 4].IsEnable = false;
                        slot_List[(i * 6) + 5].IsEnable = false;
                        slotcolorstable_List[i * 6].Visible = false;
                        slotcolorstable_List[(i * 6) + 1].Visible = false;
                        slotcolorstable_List[(i * 6) + 2].Visible = false;
                        slotcolorstable_List[(i * 6) + 3].Visible = false;
                        slotcolorstable_List[(i * 6) + 4].Visible = false;
                        slotcolorstable_List[(i * 6) + 5].Visible = false;
                        cb_SlotX_CheckedChanged(slot_List[i * 6]);
                        cb_SlotX_CheckedChanged(slot_List[(i * 6) + 1]);
                        cb_SlotX_CheckedChanged(slot_List[(i * 6) + 2]);
                        cb_SlotX_CheckedChanged(slot_List[(i * 6) + 3]);
                        cb_SlotX_CheckedChanged(slot_List[(i * 6) + 4]);
                        cb_SlotX_CheckedChanged(slot_List[(i * 6) + 5]);
                    }
                }
                // Entries 1 and 2 are the second and third boxes of the first slot. Entry 1 is
                // checked whether or not that slot is active, and entry 2 is checked only when lit
                // data is supported.
                slot_List[1].CheckboxState = CheckBox_ThreeState.CheckBox_State.Checked;
                if (uarttransferclass.IsLitSupported)
                {
                    slot_List[2].CheckboxState = CheckBox_ThreeState.CheckBox_State.Checked;
                }
                else
                {
                    slot_List[2].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
                }
            }
            catch (Exception s)
            {
                Console.WriteLine(s.Message);
            }
        }

        /// <summary>
        /// When called off the UI thread, Invoke runs highlevelwindow's ADPD_ViewgetSlotDelValue
        /// delegate on the UI thread and blocks until it returns. On the UI thread it calls the
        /// update directly.
        /// </summary>
        private void Coolidge_getSlotUpdateUi()
        {
            if (m_instance.InvokeRequired)
            {
                Invoke(highlevelwindow.ADPD_ViewgetSlotDelValue);
            }
            else
            {
                Coolidge_getSlot_Update();
            }
        }
        /// <summary>
        /// Reads one register through highlevelwindow and returns its bytes as an integer, with the
        /// last returned byte as the most significant. RegAddr must hold at least two bytes. The
        /// call also replaces the shared highlevelwindow field with HighLevelADPDCL.Instance.
        /// </summary>
        public int GetRegValue(byte[] RegAddr)
        {
            highlevelwindow = HighLevelADPDCL.Instance;
            byte[] GotRegValue;
            int GetRegValue = 0;
            string GetRegValue1 = "";

            // The two address bytes are passed in swapped order, RegAddr[1] first and then
            // RegAddr[0].
            GotRegValue = highlevelwindow.GetRegisterValue_dcfg(new byte[] { RegAddr[1], RegAddr[0] });
            if ((GotRegValue != null) && (GotRegValue.Length > 0))
            {
                // Reversing the bytes before hex formatting makes the last byte the most
                // significant. Example: a reply of {0x34, 0x12} becomes "1234", which gives 0x1234
                // = 4660.
                Array.Reverse(GotRegValue);
                StringBuilder hex = new StringBuilder(GotRegValue.Length * 2);
                foreach (byte b in GotRegValue)
                    hex.Append(string.Format("{0:x2}", b));
                GetRegValue1 = hex.ToString();
            }
            // Base-16 Convert.ToInt32 accepts at most eight hex digits, so replies of up to four
            // bytes fit. A four-byte value with its top bit set comes back negative, and a longer
            // reply throws OverflowException.
            GetRegValue = Convert.ToInt32(GetRegValue1, 16);
            return GetRegValue;
        }

        /// <summary>
        /// Maps an impulse combo label to the stream slot number: "OFF" gives 0, and SLOT_A to
        /// SLOT_K give 1 to 11. Example: "SLOT_C" sets 3. SLOT_L takes NO_OF_SLOTS instead of a
        /// literal, and any other label leaves the current number unchanged.
        /// </summary>
        private void ImpulseGuiUpdate(String plot1)
        {
            switch (plot1)
            {
                case "OFF":
                    uarttransferclass.CoolidgeImpuleStream1_SlotNum = 0;
                    break;
                case "SLOT_A":
                    uarttransferclass.CoolidgeImpuleStream1_SlotNum = 1;
                    break;
                case "SLOT_B":
                    uarttransferclass.CoolidgeImpuleStream1_SlotNum = 2;
                    break;
                case "SLOT_C":
                    uarttransferclass.CoolidgeImpuleStream1_SlotNum = 3;
                    break;
                case "SLOT_D":
                    uarttransferclass.CoolidgeImpuleStream1_SlotNum = 4;
                    break;
                case "SLOT_E":
                    uarttransferclass.CoolidgeImpuleStream1_SlotNum = 5;
                    break;
                case "SLOT_F":
                    uarttransferclass.CoolidgeImpuleStream1_SlotNum = 6;
                    break;
                case "SLOT_G":
                    uarttransferclass.CoolidgeImpuleStream1_SlotNum = 7;
                    break;
                case "SLOT_H":
                    uarttransferclass.CoolidgeImpuleStream1_SlotNum = 8;
                    break;
                case "SLOT_I":
                    uarttransferclass.CoolidgeImpuleStream1_SlotNum = 9;
                    break;
                case "SLOT_J":
                    uarttransferclass.CoolidgeImpuleStream1_SlotNum = 10;
                    break;
                case "SLOT_K":
                    uarttransferclass.CoolidgeImpuleStream1_SlotNum = 11;
                    break;
                case "SLOT_L":
                    uarttransferclass.CoolidgeImpuleStream1_SlotNum = NO_OF_SLOTS;
                    break;
            }
        }
        #endregion
    }
}
