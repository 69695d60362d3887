/*
 * Rebuilds the SPO2 view's slot-selection controls from the slot configuration held in
 * uarttransferclass and m2m2_class. Coolidge_getSlot_Update clears the per-slot settings and the
 * m2m2_class lists and counters, calls uarttransferclass to read slot and power data again, then
 * fills the three slot combo boxes, restores the earlier plot selections, may stop a running
 * stream, and enables, disables or unchecks the six checkboxes that belong to each slot.
 * RefreshSlotSelection makes a similar per-slot pass but unchecks every entry and then checks
 * entries 1 and 2. Coolidge_getSlotUpdateUi picks between a UI-thread invoke and a direct update,
 * GetRegValue reads one register as an integer, and ImpulseGuiUpdate turns an impulse slot name
 * into a slot number.
 */
using System;
using System.Linq;
using Analog.DriverClasses;
using System.Windows.Forms;
using Analog.NetworkTransferClass;
using System.Threading;
using System.Reflection;
using System.Text;
using ZedGraph;
using MetroFramework;

namespace Analog.Views
{
    public partial class SPO2 : TemplateViewClass, IViewsInterface
    {

        #region MethosList
        /// <summary>
        /// Rebuilds the slot combos and checkboxes from fresh device data; every step reads state
        /// that an earlier step wrote, so the order of the blocks matters: reset, fetch, fill
        /// combos, restore selections, stop checks, overlap operator, then the per-slot checkbox
        /// pass.
        /// </summary>
        private void Coolidge_getSlot_Update()
        {
            try
            {
                string saveCmbOpr = cmbOverlapOpr.Text;
                // Puts every slot's settings back to defaults before the fetch, so a slot the
                // fetch leaves out stays inactive with zero sizes; impulse_size goes back to 1
                // rather than 0.
                for (int slotiterator = 0; slotiterator < NO_OF_SLOTS; slotiterator++)
                {
                    uarttransferclass.cl_settings.active_slot[slotiterator] = false;
                    uarttransferclass.cl_settings.dark_size[slotiterator] = 0;
                    uarttransferclass.cl_settings.signal_size[slotiterator] = 0;
                    uarttransferclass.cl_settings.lit_size[slotiterator] = 0;
                    uarttransferclass.cl_settings.impulse[slotiterator] = 0;
                    uarttransferclass.cl_settings.channel_num[slotiterator] = 0;
                    uarttransferclass.cl_settings.impulse_size[slotiterator] = 1;
                }
                // When GetSlot_List is null the combos are left as they are, but the stop checks
                // and the checkbox pass below still run against the current combo state and
                // cl_settings.
                if (m2m2_class.GetSlot_List != null)
                {
                    cmb_getSlot_A.Items.Clear();
                    cmb_getSlot_B.Items.Clear();
                    cmb_getImpulseSlot.Items.Clear();
                    // Both lists are emptied before the fetch so that entries from the previous
                    // read are not kept; GetImpulseSlot_List is cleared here without its own null
                    // check.
                    m2m2_class.GetSlot_List.Clear();
                    m2m2_class.GetImpulseSlot_List.Clear();
                    
                    // Zeroes the twelve GetD, GetS and GetCH counters, one for each of A through
                    // L.
                    m2m2_class.GetD_A = 0; m2m2_class.GetD_B = 0; m2m2_class.GetD_C = 0; m2m2_class.GetD_D = 0;
                    m2m2_class.GetD_E = 0; m2m2_class.GetD_F = 0; m2m2_class.GetD_G = 0; m2m2_class.GetD_H = 0;
                    m2m2_class.GetD_I = 0; m2m2_class.GetD_J = 0; m2m2_class.GetD_K = 0; m2m2_class.GetD_L = 0;

                    m2m2_class.GetS_A = 0; m2m2_class.GetS_B = 0; m2m2_class.GetS_C = 0; m2m2_class.GetS_D = 0;
                    m2m2_class.GetS_E = 0; m2m2_class.GetS_F = 0; m2m2_class.GetS_G = 0; m2m2_class.GetS_H = 0;
                    m2m2_class.GetS_I = 0; m2m2_class.GetS_J = 0; m2m2_class.GetS_K = 0; m2m2_class.GetS_L = 0;

                    m2m2_class.GetCH_A = 0; m2m2_class.GetCH_B = 0; m2m2_class.GetCH_C = 0; m2m2_class.GetCH_D = 0;
                    m2m2_class.GetCH_E = 0; m2m2_class.GetCH_F = 0; m2m2_class.GetCH_G = 0; m2m2_class.GetCH_H = 0;
                    m2m2_class.GetCH_I = 0; m2m2_class.GetCH_J = 0; m2m2_class.GetCH_K = 0; m2m2_class.GetCH_L = 0;
                    // These local lists mirror the combo entries without the placeholder at index
                    // 0, and the selection code below maps between the two by adding 1.
                    lowPowerGetslot_List.Clear();
                    lowPowerImpulseGetslot_List.Clear();
                    // The slot lists and cl_settings are read right after these calls and the two
                    // highlevelwindow updates, so those reads depend on this order; each
                    // Thread.Sleep(10) adds a 10 ms pause between calls on the calling thread.
                    uarttransferclass.Coolidge_getSlot();
                    uarttransferclass.get_Slot_Power();
                    Thread.Sleep(10);
                    highlevelwindow.Update_SlotEnable();
                    Thread.Sleep(10);
                    highlevelwindow.Update_SlotLowPower();
                    // The placeholder is inserted at index 0 of each combo, so a real slot at
                    // position i in lowPowerGetslot_List or lowPowerImpulseGetslot_List appears at
                    // combo index i + 1.
                    cmb_getSlot_A.Items.Insert(0, "PLOT_OFF");
                    cmb_getSlot_B.Items.Insert(0, "PLOT_OFF");
                    cmb_getImpulseSlot.Items.Insert(0, "OFF");
                    if (m2m2_class.GetSlot_List.Count > 0 || m2m2_class.GetImpulseSlot_List.Count > 0)
                    {
                        if (m2m2_class.GetSlot_List.Count > 0)
                        {
                            foreach (string val in m2m2_class.GetSlot_List)
                            {
                                // getActiveSlot turns each raw entry into a slot name, and an
                                // empty result means that entry is skipped, so it reaches neither
                                // the combos nor the local lists.
                                string active_slot = getActiveSlot(val);
                                if (active_slot != "")
                                {
                                    lowPowerGetslot_List.Add(active_slot);
                                    cmb_getSlot_A.Items.Add(active_slot);
                                    cmb_getSlot_B.Items.Add(active_slot);
                                }
                            }
                        }
                      
                        if (m2m2_class.GetImpulseSlot_List.Count > 0)
                        {
                            foreach (string val in m2m2_class.GetImpulseSlot_List)
                            {
                                string Imp_Active_Slot = getActiveSlot(val);
                                if (Imp_Active_Slot != "")
                                {
                                    lowPowerImpulseGetslot_List.Add(Imp_Active_Slot);
                                    cmb_getImpulseSlot.Items.Add(Imp_Active_Slot);
                                }
                            }
                            // A count above 1 means at least one real impulse slot was added after
                            // the "OFF" placeholder, and only then is the impulse mode group
                            // shown.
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
                        // Neither list has any entries, so nothing can be plotted; if streaming is
                        // running it is stopped.
                        if (m_driverclass.is_spo2_playclicked)
                        {
                            InvokeStop();
                        }
                    }
                    // Restores the impulse selection: if uarttransferclass.plot_I is still among
                    // the listed slots its position plus 1 is selected, otherwise "OFF". For
                    // example, with plot_I "SLOT_C" and the list ["SLOT_A", "SLOT_C"], IndexOf
                    // gives 1 and SelectedIndex becomes 2.
                    if (cmb_getImpulseSlot.Items.Count > 1)
                    {
                        if (m_driverclass.is_spo2_playclicked)
                        {

                            // While streaming, the combo is enabled only long enough to set the
                            // selection and is then disabled again, so the user cannot change it
                            // during playback.
                            cmb_getImpulseSlot.Enabled = true;
                            if (lowPowerImpulseGetslot_List.Contains(uarttransferclass.plot_I))
                            {
                                cmb_getImpulseSlot.SelectedIndex = (lowPowerImpulseGetslot_List.IndexOf(uarttransferclass.plot_I) + 1);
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
                                cmb_getImpulseSlot.SelectedIndex = (lowPowerImpulseGetslot_List.IndexOf(uarttransferclass.plot_I) + 1);
                            }
                            else
                            {
                                cmb_getImpulseSlot.SelectedIndex = 0;
                            }
                        }
                        
                    }
                    else
                    {
                        cmb_getImpulseSlot.SelectedIndex = 0;
                    }

                    // Uses the same restore rule for plot A as for impulse: if plot_a is still
                    // listed, its index plus 1 is selected, otherwise PLOT_OFF at index 0, and the
                    // combo is locked again when streaming.
                    if (cmb_getSlot_A.Items.Count > 1)
                    {
                        if (m_driverclass.is_spo2_playclicked)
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

                    // Uses the same rule for plot B with plot_b; both A and B index into the
                    // shared lowPowerGetslot_List, so one slot can be selected in both.
                    if (cmb_getSlot_B.Items.Count > 1)
                    {
                        if (m_driverclass.is_spo2_playclicked)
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
                // Outside the MultiSlot tab, streaming stops when both plot combos end on
                // PLOT_OFF; on the MultiSlot tab it stops only when no usable slot was listed at
                // all.
                if (m_driverclass.is_spo2_playclicked == true && cmb_getSlot_A.SelectedIndex == 0 && cmb_getSlot_B.SelectedIndex == 0 && m_CurrentTabName != "MultiSlot View")
                {
                    InvokeStop();
                }
                else if (m_CurrentTabName == "MultiSlot View" && m_driverclass.is_spo2_playclicked == true && lowPowerGetslot_List.Count == 0)
                {
                    InvokeStop();
                }

                // If OprSelect is false, the overlap operator follows is_overlap_enabled (index 0
                // when off, 1 when on); if OprSelect is true, the user's current choice is kept.
                if (!is_overlap_enabled && !OprSelect)
                {
                    cmbOverlapOpr.SelectedIndex = 0;
                }
                else if (is_overlap_enabled && !OprSelect)
                {
                    cmbOverlapOpr.SelectedIndex = 1;
                }
                else
                {

                }
                // Each slot owns six consecutive entries in slot_List and slotcolorstable_List, at
                // index slot × 6 through slot × 6 + 5; slot 2, for example, owns 12 to 17. Both
                // lists must therefore hold at least NO_OF_SLOTS × 6 items.
                for (int slo_iterate = 0; slo_iterate < NO_OF_SLOTS; slo_iterate++)
                {
                    // Only an active slot that is not in low power gets any enabled entries, and
                    // every other slot falls to the else branch, where all six are cleared.
                    if (uarttransferclass.cl_settings.active_slot[slo_iterate] && !uarttransferclass.cl_settings.low_power[slo_iterate])
                    {
                        // An impulse slot gets no checkbox entries: all six are unchecked,
                        // disabled and have their colour swatch hidden.
                        if (uarttransferclass.cl_settings.impulse[slo_iterate] == 1)
                        {
                            slot_List[slo_iterate * 6].CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Unchecked;
                            slot_List[slo_iterate * 6 + 1].CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Unchecked;
                            slot_List[slo_iterate * 6 + 2].CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Unchecked;
                            slot_List[slo_iterate * 6 + 3].CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Unchecked;
                            slot_List[slo_iterate * 6 + 4].CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Unchecked;
                            slot_List[slo_iterate * 6 + 5].CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Unchecked;

                            slot_List[slo_iterate * 6].IsEnable = false;
                            slot_List[slo_iterate * 6 + 1].IsEnable = false;
                            slot_List[slo_iterate * 6 + 2].IsEnable = false;
                            slot_List[slo_iterate * 6 + 3].IsEnable = false;
                            slot_List[slo_iterate * 6 + 4].IsEnable = false;
                            slot_List[slo_iterate * 6 + 5].IsEnable = false;

                            slotcolorstable_List[slo_iterate * 6].Visible = false;
                            slotcolorstable_List[slo_iterate * 6 + 1].Visible = false;
                            slotcolorstable_List[slo_iterate * 6 + 2].Visible = false;
                            slotcolorstable_List[slo_iterate * 6 + 3].Visible = false;
                            slotcolorstable_List[slo_iterate * 6 + 4].Visible = false;
                            slotcolorstable_List[slo_iterate * 6 + 5].Visible = false;

                            // The checked-changed handler is called after the new state is set, so
                            // it acts on the unchecked entries; setting CheckboxState here is
                            // followed by this explicit call for each entry.
                            cb_SlotX_CheckedChanged(slot_List[slo_iterate * 6]);
                            cb_SlotX_CheckedChanged(slot_List[slo_iterate * 6 + 1]);
                            cb_SlotX_CheckedChanged(slot_List[slo_iterate * 6 + 2]);
                            cb_SlotX_CheckedChanged(slot_List[slo_iterate * 6 + 3]);
                            cb_SlotX_CheckedChanged(slot_List[slo_iterate * 6 + 4]);
                            cb_SlotX_CheckedChanged(slot_List[slo_iterate * 6 + 5]);
                        }
                        else
                        {
                            // The first three entries are enabled for any active, non-impulse
                            // slot; their checked state is left as it was.
                            slot_List[slo_iterate * 6].IsEnable = true;
                            slot_List[slo_iterate * 6 + 1].IsEnable = true;
                            slot_List[slo_iterate * 6 + 2].IsEnable = true;

                            slotcolorstable_List[slo_iterate * 6].Visible = true;
                            slotcolorstable_List[slo_iterate * 6 + 1].Visible = true;
                            slotcolorstable_List[slo_iterate * 6 + 2].Visible = true;

                            // The last three entries are enabled only when the slot has exactly
                            // three channels; any other channel_num disables, hides and unchecks
                            // them.
                            if (uarttransferclass.cl_settings.channel_num[slo_iterate] == 3)
                            {
                                slot_List[slo_iterate * 6 + 3].IsEnable = true;
                                slot_List[slo_iterate * 6 + 4].IsEnable = true;
                                slot_List[slo_iterate * 6 + 5].IsEnable = true;

                                slotcolorstable_List[slo_iterate * 6 + 3].Visible = true;
                                slotcolorstable_List[slo_iterate * 6 + 4].Visible = true;
                                slotcolorstable_List[slo_iterate * 6 + 5].Visible = true;
                            }
                            
                            else
                            {
                                slot_List[slo_iterate * 6 + 3].IsEnable = false;
                                slot_List[slo_iterate * 6 + 4].IsEnable = false;
                                slot_List[slo_iterate * 6 + 5].IsEnable = false;

                                slotcolorstable_List[slo_iterate * 6 + 3].Visible = false;
                                slotcolorstable_List[slo_iterate * 6 + 4].Visible = false;
                                slotcolorstable_List[slo_iterate * 6 + 5].Visible = false;

                                // Only the upper three entries are unchecked and passed to the
                                // handler here, so the first three keep whatever checked state
                                // they had.
                                slot_List[slo_iterate * 6 + 3].CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Unchecked;
                                slot_List[slo_iterate * 6 + 4].CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Unchecked;
                                slot_List[slo_iterate * 6 + 5].CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Unchecked;
                                cb_SlotX_CheckedChanged(slot_List[slo_iterate * 6 + 3]);
                                cb_SlotX_CheckedChanged(slot_List[slo_iterate * 6 + 4]);
                                cb_SlotX_CheckedChanged(slot_List[slo_iterate * 6 + 5]);
                            }

                        }
                    }
                    else
                    {
                        // The slot is inactive or in low power, so all six entries are unchecked,
                        // disabled and hidden, then passed to the handler.
                        slot_List[slo_iterate * 6].CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Unchecked;
                        slot_List[slo_iterate * 6 + 1].CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Unchecked;
                        slot_List[slo_iterate * 6 + 2].CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Unchecked;
                        slot_List[slo_iterate * 6 + 3].CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Unchecked;
                        slot_List[slo_iterate * 6 + 4].CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Unchecked;
                        slot_List[slo_iterate * 6 + 5].CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Unchecked;

                        slot_List[slo_iterate * 6].IsEnable = false;
                        slot_List[slo_iterate * 6 + 1].IsEnable = false;
                        slot_List[slo_iterate * 6 + 2].IsEnable = false;
                        slot_List[slo_iterate * 6 + 3].IsEnable = false;
                        slot_List[slo_iterate * 6 + 4].IsEnable = false;
                        slot_List[slo_iterate * 6 + 5].IsEnable = false;

                        slotcolorstable_List[slo_iterate * 6].Visible = false;
                        slotcolorstable_List[slo_iterate * 6 + 1].Visible = false;
                        slotcolorstable_List[slo_iterate * 6 + 2].Visible = false;
                        slotcolorstable_List[slo_iterate * 6 + 3].Visible = false;
                        slotcolorstable_List[slo_iterate * 6 + 4].Visible = false;
                        slotcolorstable_List[slo_iterate * 6 + 5].Visible = false;
                        cb_SlotX_CheckedChanged(slot_List[slo_iterate * 6]);
                        cb_SlotX_CheckedChanged(slot_List[slo_iterate * 6 + 1]);
                        cb_SlotX_CheckedChanged(slot_List[slo_iterate * 6 + 2]);
                        cb_SlotX_CheckedChanged(slot_List[slo_iterate * 6 + 3]);
                        cb_SlotX_CheckedChanged(slot_List[slo_iterate * 6 + 4]);
                        cb_SlotX_CheckedChanged(slot_List[slo_iterate * 6 + 5]);
                    }
                }
                
                // Runs after the checkbox pass, so UpdatePatternProperties receives the slot data
                // in its updated state.
                UpdatePatternProperties(ref slot);
            }
            catch (Exception en)
            {
                // Any exception ends the update early and is only written to the console, so the
                // controls may be left partly updated.
                Console.WriteLine("Slot" + en);
            }

        }
        /// <summary>
        /// Resets the checkbox grid against the current cl_settings without fetching anything:
        /// every entry is unchecked and sent to the handler, entries for active non-low-power slots
        /// are enabled by the same three-or-six channel rule as above, and entries 1 and 2 are
        /// checked at the end.
        /// </summary>
        public void RefreshSlotSelection()
        {
            try
            {

            for (int slo_iterate = 0; slo_iterate < NO_OF_SLOTS; slo_iterate++)
            {
                if (uarttransferclass.cl_settings.active_slot[slo_iterate] && !uarttransferclass.cl_settings.low_power[slo_iterate])
                {
                    // Unlike the refresh above, an enabled slot is unchecked and passed to the
                    // handler before its entries are enabled, so no earlier selection survives
                    // this call.
                    slot_List[slo_iterate * 6].CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Unchecked;
                    slot_List[slo_iterate * 6 + 1].CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Unchecked;
                    slot_List[slo_iterate * 6 + 2].CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Unchecked;
                    slot_List[slo_iterate * 6 + 3].CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Unchecked;
                    slot_List[slo_iterate * 6 + 4].CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Unchecked;
                    slot_List[slo_iterate * 6 + 5].CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Unchecked;
                    cb_SlotX_CheckedChanged(slot_List[slo_iterate * 6]);
                    cb_SlotX_CheckedChanged(slot_List[slo_iterate * 6 + 1]);
                    cb_SlotX_CheckedChanged(slot_List[slo_iterate * 6 + 2]);
                    cb_SlotX_CheckedChanged(slot_List[slo_iterate * 6 + 3]);
                    cb_SlotX_CheckedChanged(slot_List[slo_iterate * 6 + 4]);
                    cb_SlotX_CheckedChanged(slot_List[slo_iterate * 6 + 5]);

                    slot_List[slo_iterate * 6].IsEnable = true;
                    slot_List[slo_iterate * 6 + 1].IsEnable = true;
                    slot_List[slo_iterate * 6 + 2].IsEnable = true;

                    slotcolorstable_List[slo_iterate * 6].Visible = true;
                    slotcolorstable_List[slo_iterate * 6 + 1].Visible = true;
                    slotcolorstable_List[slo_iterate * 6 + 2].Visible = true;


                    // With three channels all six entries are enabled and shown; otherwise only
                    // the first three are, and the upper three were already unchecked above.
                    if (uarttransferclass.cl_settings.channel_num[slo_iterate] == 3)
                    {
                        slot_List[slo_iterate * 6 + 3].IsEnable = true;
                        slot_List[slo_iterate * 6 + 4].IsEnable = true;
                        slot_List[slo_iterate * 6 + 5].IsEnable = true;

                        slotcolorstable_List[slo_iterate * 6 + 3].Visible = true;
                        slotcolorstable_List[slo_iterate * 6 + 4].Visible = true;
                        slotcolorstable_List[slo_iterate * 6 + 5].Visible = true;
                    }
                    else
                    {
                        slot_List[slo_iterate * 6 + 3].IsEnable = false;
                        slot_List[slo_iterate * 6 + 4].IsEnable = false;
                        slot_List[slo_iterate * 6 + 5].IsEnable = false;

                        slotcolorstable_List[slo_iterate * 6 + 3].Visible = false;
                        slotcolorstable_List[slo_iterate * 6 + 4].Visible = false;
                        slotcolorstable_List[slo_iterate * 6 + 5].Visible = false;
                    }
                }
                else
                {
                    slot_List[slo_iterate * 6].CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Unchecked;
                    slot_List[slo_iterate * 6 + 1].CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Unchecked;
                    slot_List[slo_iterate * 6 + 2].CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Unchecked;
                    slot_List[slo_iterate * 6 + 3].CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Unchecked;
                    slot_List[slo_iterate * 6 + 4].CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Unchecked;
                    slot_List[slo_iterate * 6 + 5].CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Unchecked;

                    slot_List[slo_iterate * 6].IsEnable = false;
                    slot_List[slo_iterate * 6 + 1].IsEnable = false;
                    slot_List[slo_iterate * 6 + 2].IsEnable = false;
                    slot_List[slo_iterate * 6 + 3].IsEnable = false;
                    slot_List[slo_iterate * 6 + 4].IsEnable = false;
                    slot_List[slo_iterate * 6 + 5].IsEnable = false;

                    slotcolorstable_List[slo_iterate * 6].Visible = false;
                    slotcolorstable_List[slo_iterate * 6 + 1].Visible = false;
                    slotcolorstable_List[slo_iterate * 6 + 2].Visible = false;
                    slotcolorstable_List[slo_iterate * 6 + 3].Visible = false;
                    slotcolorstable_List[slo_iterate * 6 + 4].Visible = false;
                    slotcolorstable_List[slo_iterate * 6 + 5].Visible = false;
                    cb_SlotX_CheckedChanged(slot_List[slo_iterate * 6]);
                    cb_SlotX_CheckedChanged(slot_List[slo_iterate * 6 + 1]);
                    cb_SlotX_CheckedChanged(slot_List[slo_iterate * 6 + 2]);
                    cb_SlotX_CheckedChanged(slot_List[slo_iterate * 6 + 3]);
                    cb_SlotX_CheckedChanged(slot_List[slo_iterate * 6 + 4]);
                    cb_SlotX_CheckedChanged(slot_List[slo_iterate * 6 + 5]);
                }
            }

            // Entries 1 and 2 are the second and third entries of slot 0 (0 × 6 + 1 and 0 × 6 +
            // 2). They are set after the loop, whatever slot 0's state, and
            // cb_SlotX_CheckedChanged is not called for them here.
            slot_List[1].CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Checked;
            // Entry 2 is checked only when IsLitSupported is true and is unchecked otherwise.
            if (uarttransferclass.IsLitSupported)
            {
                slot_List[2].CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Checked;
            }
            else
            {
                slot_List[2].CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Unchecked;
            }
            }
            catch(Exception e)
            {
                // Only the exception message is logged, and the grid may be left partly reset.
                Console.WriteLine(e.Message);
            }
        }
        /// <summary>
        /// Entry point for a slot refresh that may be called off the UI thread.
        /// </summary>
        private void Coolidge_getSlotUpdateUi()
        {
            // m_instance is filled lazily from Instance on first use, so the InvokeRequired test
            // below always has an object to query.
            if (m_instance == null)
            {
                m_instance = Instance;
            }
            if (m_instance.InvokeRequired)
            {
                // On a non-UI thread this invokes highlevelwindow.ADPD_ViewgetSlotDelValue through
                // Invoke instead of calling Coolidge_getSlot_Update directly, and Invoke blocks
                // until that delegate has run on the UI thread.
                Invoke(new MethodInvoker(highlevelwindow.ADPD_ViewgetSlotDelValue));
            }
            else
            {
                Coolidge_getSlot_Update();
            }
        }
        
        /// <summary>
        /// Reads one register through highlevelwindow and returns it as an int: the first two
        /// address bytes are swapped, the returned bytes are reversed, written out as hex and
        /// parsed. For example, RegAddr {0x01, 0x02} is sent as {0x02, 0x01}, and a reply of {0x34,
        /// 0x12} becomes "1234", which is 4660.
        /// </summary>
        public int GetRegValue(byte[] RegAddr)
        {
        
            // highlevelwindow is set again to the HighLevelADPDCL singleton on every call, so this
            // method uses that instance even if the field pointed elsewhere.
            highlevelwindow = HighLevelADPDCL.Instance;
            byte[] RegisterValue;
            int decValue = 0;
            string strValue="";
            // Only RegAddr[0] and RegAddr[1] are used, in swapped order, so the caller must pass
            // at least two bytes.
            var temp = new byte[ 2];
            temp[0] = RegAddr[1];
            temp[1] = RegAddr[0];
            RegisterValue = this.highlevelwindow.GetRegisterValue_dcfg(temp);

            if ((RegisterValue != null) && (RegisterValue.Length > 0))
            {
                // After the reply is reversed, its last byte becomes the most significant digit
                // pair in the hex string.
                Array.Reverse(RegisterValue);
                var strRegValue = new StringBuilder(RegisterValue.Length);
                foreach (byte strLoopRegValue in RegisterValue)
                {
                    // "x2" pads each byte to two lowercase hex digits, so a byte 0x05 adds "05"
                    // and keeps every byte's place in the number.
                    strRegValue.Append(string.Format("{0:x2}", strLoopRegValue));
                }
                strValue = strRegValue.ToString();
            }

            // Parsing the text as base 16 turns it into the integer; a reply of up to four bytes
            // gives at most eight hex digits, which is the width of an int.
            decValue = Convert.ToInt32(strValue, 16);
            return decValue;
    }

    /// <summary>
    /// Sets CoolidgeImpuleStream1_SlotNum from the impulse combo text: "OFF" gives 0 and "SLOT_A"
    /// through "SLOT_L" give 1 through 12, in the same order as the combo's placeholder-first
    /// layout. Any other string matches no case and leaves the value unchanged.
    /// </summary>
    private void ImpulseGuiUpdate(string plot1)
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
                    uarttransferclass.CoolidgeImpuleStream1_SlotNum = 12;
                    break;
            }
        }

        #endregion

    }
}
