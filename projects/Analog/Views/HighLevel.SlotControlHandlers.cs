/*
 * Handles edits on the HighLevel form's slot A, slot B, sampling and register controls. Most
 * change handlers follow one pattern: they enable btn_apply, turn the edited control's text red to
 * mark a pending change, and append register names to regControlList, which collects the names for
 * the Apply action. Key filters limit the register address and value boxes to hex digits, and
 * Validating handlers make each numeric box's text match its stored Value again. The lower part
 * reads a row of dgRegisters, asks m_rc to refresh its field view, and rebuilds the 16-entry
 * position_validate mask from the field start, width and read-only caches that m_rc holds.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using MetroFramework.Forms;
using MetroFramework;
using Analog.NetworkTransferClass;
using System.Collections.Generic;
using Analog.Register;
using System.Reflection;
using Analog.Generic;
using System.Windows.Input;


namespace Analog.Views
{
    public partial class HighLevel : MetroForm
    {


        #region Software Clock






        #endregion

        #region Variable Decelaration
        #endregion

        #region Decimation Rate
        private void num_sampfrequency_ValueChanged(object sender, EventArgs e)
        {
            // Every change to the sampling frequency queues SAMPLING_FREQ. This handler does not
            // check for an earlier entry, so several edits before Apply append the name several
            // times.
            btn_apply.Enabled = true;
            num_sampfrequency.ForeColor = Color.Red;
            regControlList.Add("SAMPLING_FREQ");
        }


        private void cmb_decrate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any index change marks the decimation combo and queues INT_AVG_MODE, including a
            // change made from code, because WinForms raises SelectedIndexChanged for those too.
            btn_apply.Enabled = true;
            cmb_decrate.ForeColor = Color.Red;
            regControlList.Add("INT_AVG_MODE");
        }
        #endregion

        #region Register Opertion
        private void BtnApplyEnable_TextChanged(object sender, EventArgs e)
        {
            // This shared TextChanged handler only enables Apply and queues no register name.
            btn_apply.Enabled = true;
        }




        private void tb_RegAddress_KeyPress(object sender, KeyPressEventArgs e)
        {
            char ch = e.KeyChar;

            // Accepts only '0'–'9' (48–57), 'A'–'F' (65–70), 'a'–'f' (97–102) and backspace (8).
            // Setting Handled drops any other typed character, so typing 'G' or a space leaves the
            // text unchanged.
            if (!(ch >= 48 && ch <= 57) && !(ch >= 65 && ch <= 70) && !(ch >= 65 && ch <= 70) && !(ch >= 97 && ch <= 102) && !(ch == 8))
            {
                e.Handled = true;
            }

        }

        private void tb_RegValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            char ch = e.KeyChar;

            // Applies the same hex-digit and backspace filter as the address box, here to the
            // register value box.
            if (!(ch >= 48 && ch <= 57) && !(ch >= 65 && ch <= 70) && !(ch >= 65 && ch <= 70) && !(ch >= 97 && ch <= 102) && !(ch == 8))
            {
                e.Handled = true;
            }

        }
        #endregion

        #region Dropped Samples

        private void lblDroppedSamp_Click(object sender, EventArgs e)
        {
            // Clicking the label zeroes the dropped-sample count in three places: the label text,
            // the form's DroppedSamples field and the transfer object's Dropp_Samples. Afterwards
            // the display and both counters agree at zero.
            lblDroppedSamp.Text = "0";
            DroppedSamples = 0;
            uarttransferclass.Dropp_Samples = 0;
        }
        #endregion

        #region Number(s) change
        private void num_sampfrequency_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Swallows the minus key so a negative sign cannot be typed into the sampling
            // frequency box; all other keys pass through.
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
        }

        private void num_sampfrequency_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Before focus leaves, the visible text is rewritten from Value when the box was
            // emptied or its text differs from Value's string form. For example, clearing the box
            // and tabbing away puts the current Value back as text.
            if (num_sampfrequency.Text == "" || num_sampfrequency.Text != num_sampfrequency.Value.ToString())
            {
                num_sampfrequency.Text = num_sampfrequency.Value.ToString();
            }
        }

        private void num_pulseA_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Uses the same text-to-Value resync as the sampling frequency box; each Validating
            // handler below does the same for its own numeric box.
            if (num_pulseA.Text == "" || num_pulseA.Text != num_pulseA.Value.ToString())
            {
                num_pulseA.Text = num_pulseA.Value.ToString();
            }
        }

        private void numAFEwidth_A_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_AFEwidthA.Text == "" || num_AFEwidthA.Text != num_AFEwidthA.Value.ToString())
            {
                num_AFEwidthA.Text = num_AFEwidthA.Value.ToString();
            }
        }

        private void num_pulseB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_pulseB.Text == "" || num_pulseB.Text != num_pulseB.Value.ToString())
            {
                num_pulseB.Text = num_pulseB.Value.ToString();
            }
        }

        private void numpulsewidth_A_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_pulsewidthA.Text == "" || num_pulsewidthA.Text != num_pulsewidthA.Value.ToString())
            {
                num_pulsewidthA.Text = num_pulsewidthA.Value.ToString();
            }
        }

        private void num_pulseOffsetA_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_pulseOffsetA.Text == "" || num_pulseOffsetA.Text != num_pulseOffsetA.Value.ToString())
            {
                num_pulseOffsetA.Text = num_pulseOffsetA.Value.ToString();
            }
        }

        private void num_AFEfineOffsetA_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_AFEfineOffsetA.Text == "" || num_AFEfineOffsetA.Text != num_AFEfineOffsetA.Value.ToString())
            {
                num_AFEfineOffsetA.Text = num_AFEfineOffsetA.Value.ToString();
            }
        }

        private void num_AFEwidthB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_AFEwidthB.Text == "" || num_AFEwidthB.Text != num_AFEwidthB.Value.ToString())
            {
                num_AFEwidthB.Text = num_AFEwidthB.Value.ToString();
            }
        }

        private void num_PulsewidthB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_pulsewidthB.Text == "" || num_pulsewidthB.Text != num_pulsewidthB.Value.ToString())
            {
                num_pulsewidthB.Text = num_pulsewidthB.Value.ToString();
            }
        }

        private void num_pulseOffsetB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_pulseOffsetB.Text == "" || num_pulseOffsetB.Text != num_pulseOffsetB.Value.ToString())
            {
                num_pulseOffsetB.Text = num_pulseOffsetB.Value.ToString();
            }
        }

        private void num_AFEfineOffsetB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_AFEfineOffsetB.Text == "" || num_AFEfineOffsetB.Text != num_AFEfineOffsetB.Value.ToString())
            {
                num_AFEfineOffsetB.Text = num_AFEfineOffsetB.Value.ToString();
            }
        }

        private void num_floatwidthA_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_floatwidthA.Text == "" || num_floatwidthA.Text != num_floatwidthA.Value.ToString())
            {
                num_floatwidthA.Text = num_floatwidthA.Value.ToString();
            }
        }

        private void num_floatwidthB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_floatwidthB.Text == "" || num_floatwidthB.Text != num_floatwidthB.Value.ToString())
            {
                num_floatwidthB.Text = num_floatwidthB.Value.ToString();
            }
        }

        private void num_float1timeA_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_float1timeA.Text == "" || num_float1timeA.Text != num_float1timeA.Value.ToString())
            {
                num_float1timeA.Text = num_float1timeA.Value.ToString();
            }
        }

        private void num_float2timeA_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_float2timeA.Text == "" || num_float2timeA.Text != num_float2timeA.Value.ToString())
            {
                num_float2timeA.Text = num_float2timeA.Value.ToString();
            }
        }

        private void num_float2timeB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_float2timeB.Text == "" || num_float2timeB.Text != num_float2timeB.Value.ToString())
            {
                num_float2timeB.Text = num_float2timeB.Value.ToString();
            }
        }

        private void num_float1timeB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (num_float1timeB.Text == "" || num_float1timeB.Text != num_float1timeB.Value.ToString())
            {
                num_float1timeB.Text = num_float1timeB.Value.ToString();
            }
        }
        #endregion

        #region Right Column Tab A
        private void cmb_LedSelect_A_SelectedIndexChanged(object sender, EventArgs e)
        {
            btn_apply.Enabled = true;
            cmb_LedSelect_A.ForeColor = Color.Red;
            // Queues PD_SELECT and sets is_led_change. Slot B's LED handler sets the same flag, so
            // a change in either slot raises it.
            regControlList.Add("PD_SELECT");
            is_led_change = true;

        }

        private void cmb_ledstatus_A_SelectedIndexChanged(object sender, EventArgs e)
        {
            btn_apply.Enabled = true;
            cmb_ledstatus_A.ForeColor = Color.Red;
            // Slot A and slot B both queue LED_DISABLE, so the queued name alone does not tell
            // which slot changed.
            regControlList.Add("LED_DISABLE");
        }

        private void num_pulseA_ValueChanged(object sender, EventArgs e)
        {
            btn_apply.Enabled = true;
            num_pulseA.ForeColor = Color.Red;
            // PULSE_PERIOD_A is also queued by the float2 time handler, so either control leads to
            // this name.
            regControlList.Add("PULSE_PERIOD_A");
        }

        private void numAFEwidth_A_ValueChanged(object sender, EventArgs e)
        {
            btn_apply.Enabled = true;
            num_AFEwidthA.ForeColor = Color.Red;
            // AFE width and AFE fine offset for slot A both queue AFE_CTRL_A.
            regControlList.Add("AFE_CTRL_A");
        }

        private void numpulsewidth_A_ValueChanged(object sender, EventArgs e)
        {
            btn_apply.Enabled = true;
            num_pulsewidthA.ForeColor = Color.Red;
            // Pulse width and pulse offset for slot A both queue PULSE_OFFSET_A, so editing either
            // one queues the same name.
            regControlList.Add("PULSE_OFFSET_A");
        }

        private void num_pulseOffsetA_ValueChanged(object sender, EventArgs e)
        {
            btn_apply.Enabled = true;
            num_pulseOffsetA.ForeColor = Color.Red;
            regControlList.Add("PULSE_OFFSET_A");
        }

        private void BtnApplyEnable_Keypress(object sender, KeyPressEventArgs e)
        {
            // This shared KeyPress handler enables Apply on a keystroke, before a numeric box
            // commits its typed value and raises ValueChanged.
            btn_apply.Enabled = true;
        }


        private void num_AFEfineOffsetA_ValueChanged(object sender, EventArgs e)
        {
            btn_apply.Enabled = true;
            num_AFEfineOffsetA.ForeColor = Color.Red;
            regControlList.Add("AFE_CTRL_A");
        }

        private void num_float1timeA_ValueChanged(object sender, EventArgs e)
        {
            btn_apply.Enabled = true;
            // Only enables Apply and recolors; unlike the float2 time handler, it queues no
            // register name.
            num_float1timeA.ForeColor = Color.Red;

        }

        private void num_float2timeA_ValueChanged(object sender, EventArgs e)
        {
            btn_apply.Enabled = true;
            num_float2timeA.ForeColor = Color.Red;
            regControlList.Add("PULSE_PERIOD_A");
        }

        private void cmb_TIAgain_A_SelectedIndexChanged(object sender, EventArgs e)
        {
            btn_apply.Enabled = true;
            cmb_TIAgain_B.ForeColor = Color.Red;
            regControlList.Add("AFE_TRIM_A");

        }
        private void cmb_ledcoarse_slotA_SelectedIndexChanged(object sender, EventArgs e)
        {
            btn_apply.Enabled = true;
            // Recomputes slot A's final LED current first, then queues the drive register of the
            // selected LED. Index 2 gives "LED2_DRV", while index 0 queues nothing.
            led1_final_current_change();
            cmb_ledcoarse_slotA.ForeColor = Color.Red;
            if (cmb_LedSelect_A.SelectedIndex != 0)
                regControlList.Add("LED" + cmb_LedSelect_A.SelectedIndex + "_DRV");
        }

        private void cmb_scale_factor_A_SelectedIndexChanged(object sender, EventArgs e)
        {
            btn_apply.Enabled = true;
            // A scale factor change takes the same path as a coarse current change: recompute the
            // current, then queue the selected LED's drive register.
            led1_final_current_change();
            cmb_scale_factor_A.ForeColor = Color.Red;
            if (cmb_LedSelect_A.SelectedIndex != 0)
                regControlList.Add("LED" + cmb_LedSelect_A.SelectedIndex + "_DRV");
        }

        private void trb_ledA_Scroll(object sender, ScrollEventArgs e)
        {
            // While the thumb is dragged, only the result box is recolored; Apply and the current
            // recompute come from ValueChanged.
            tb_final_led1.ForeColor = Color.Red;
        }

        private void trb_ledA_ValueChanged(object sender, EventArgs e)
        {
            btn_apply.Enabled = true;
            // Each trackbar value change recomputes the final current and shows the result box
            // white with red text, marking it pending.
            led1_final_current_change();
            tb_final_led1.BackColor = Color.White;
            tb_final_led1.ForeColor = Color.Red;
        }
        #endregion

        #region Right Column Tab B
        private void cmb_LedSelect_B_SelectedIndexChanged(object sender, EventArgs e)
        {
            btn_apply.Enabled = true;
            cmb_LedSelect_B.ForeColor = Color.Red;
            // Mirrors slot A: it queues PD_SELECT and sets the shared is_led_change flag.
            regControlList.Add("PD_SELECT");
            is_led_change = true;
        }

        private void cmb_ledstatus_B_SelectedIndexChanged(object sender, EventArgs e)
        {
            btn_apply.Enabled = true;
            cmb_ledstatus_B.ForeColor = Color.Red;
            regControlList.Add("LED_DISABLE");
        }

        private void num_pulseB_KeyPress(object sender, KeyPressEventArgs e)
        {
            // A keystroke enables Apply before ValueChanged fires for slot B's pulse period.
            btn_apply.Enabled = true;
        }

        private void num_pulseB_ValueChanged(object sender, EventArgs e)
        {
            btn_apply.Enabled = true;
            num_pulseB.ForeColor = Color.Red;
            regControlList.Add("PULSE_PERIOD_B");
        }

        private void cmb_TIAgain_B_SelectedIndexChanged(object sender, EventArgs e)
        {
            btn_apply.Enabled = true;
            cmb_TIAgain_B.ForeColor = Color.Red;
            // Queues AFE_TRIM_B for slot B's TIA gain.
            regControlList.Add("AFE_TRIM_B");

        }

        private void num_floatwidthA_ValueChanged(object sender, EventArgs e)
        {
            btn_apply.Enabled = true;
            num_floatwidthA.ForeColor = Color.Red;
            // Slot A's float width is handled in this region but queues AFE_FGL_A, which belongs
            // to slot A.
            regControlList.Add("AFE_FGL_A");
        }

        private void num_PulsewidthB_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // KeyDown enables Apply as soon as a key goes down in slot B's pulse width box.
            btn_apply.Enabled = true;
        }

        private void num_AFEwidthB_ValueChanged(object sender, EventArgs e)
        {
            btn_apply.Enabled = true;
            num_AFEwidthB.ForeColor = Color.Red;
            // AFE width and AFE fine offset for slot B both queue AFE_CTRL_B.
            regControlList.Add("AFE_CTRL_B");
        }

        private void num_PulsewidthB_ValueChanged(object sender, EventArgs e)
        {
            btn_apply.Enabled = true;
            num_pulsewidthB.ForeColor = Color.Red;
            // Pulse width and pulse offset for slot B both queue PULSE_OFFSET_B.
            regControlList.Add("PULSE_OFFSET_B");

        }

        private void num_pulseOffsetB_ValueChanged(object sender, EventArgs e)
        {
            btn_apply.Enabled = true;
            num_pulseOffsetB.ForeColor = Color.Red;
            regControlList.Add("PULSE_OFFSET_B");
        }

        private void num_AFEfineOffsetB_ValueChanged(object sender, EventArgs e)
        {
            btn_apply.Enabled = true;
            num_AFEfineOffsetB.ForeColor = Color.Red;
            regControlList.Add("AFE_CTRL_B");
        }

        private void num_floatwidthB_ValueChanged(object sender, EventArgs e)
        {
            btn_apply.Enabled = true;
            num_floatwidthB.ForeColor = Color.Red;
            regControlList.Add("AFE_FGL_B");
        }

        private void num_float1timeB_ValueChanged(object sender, EventArgs e)
        {
            btn_apply.Enabled = true;
            // As with slot A's float1 time, this only enables Apply and recolors, with no register
            // name queued.
            num_float1timeB.ForeColor = Color.Red;
        }

        private void num_float2timeB_ValueChanged(object sender, EventArgs e)
        {
            btn_apply.Enabled = true;
            num_float2timeB.ForeColor = Color.Red;
            // PULSE_PERIOD_B is also queued by slot B's pulse period handler.
            regControlList.Add("PULSE_PERIOD_B");
        }

        private void cmb_ledcoarse_slotB_SelectedIndexChanged(object sender, EventArgs e)
        {
            btn_apply.Enabled = true;
            // Uses cmb_LedSelect_B's index, so the queued drive register follows the LED chosen
            // for slot B; index 0 queues nothing.
            led_B_final_current_change();
            cmb_ledcoarse_slotB.ForeColor = Color.Red;
            if (cmb_LedSelect_B.SelectedIndex != 0)
                regControlList.Add("LED" + cmb_LedSelect_B.SelectedIndex + "_DRV");
        }

        private void trb_ledB_Scroll(object sender, ScrollEventArgs e)
        {
            // Dragging only recolors the slot B result box; the recompute happens in ValueChanged.
            tb_final_B_ILed.ForeColor = Color.Red;
        }

        private void trb_ledB_ValueChanged(object sender, EventArgs e)
        {
            btn_apply.Enabled = true;
            // Recomputes slot B's final LED current and marks its result box pending.
            led_B_final_current_change();
            tb_final_B_ILed.BackColor = Color.White;
            tb_final_B_ILed.ForeColor = Color.Red;
        }

        private void cmb_scale_factor_B_SelectedIndexChanged(object sender, EventArgs e)
        {
            btn_apply.Enabled = true;
            // Recomputes the current, then queues the drive register of the LED chosen for slot B.
            led_B_final_current_change();
            cmb_scale_factor_B.ForeColor = Color.Red;
            if (cmb_LedSelect_B.SelectedIndex != 0)
                regControlList.Add("LED" + cmb_LedSelect_B.SelectedIndex + "_DRV");
        }

        #endregion

        #region Top Row Slot Combobox

        private void cmb_slotAselect_SelectedIndexChanged(object sender, EventArgs e)
        {

            // On an ADPD107 board, index 1 is refused; any other board type accepts every index
            // and also sets b_slotmodechange.
            if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.ADPD107)
            {
                if (cmb_slotAselect.SelectedIndex == 1)
                {
                    MetroMessageBox.Show(this, " 4Ch 32 mode is currently not supported");
                    // Setting the index back raises this event again. If the previous index is 0,
                    // the nested call takes the else branch, enables Apply and colors the combo
                    // red.
                    cmb_slotAselect.SelectedIndex = previous_index_SlotA;
                }
                else
                {
                    btn_apply.Enabled = true;
                    cmb_slotAselect.ForeColor = Color.Red;
                }
            }
            else
            {
                b_slotmodechange = true;
                btn_apply.Enabled = true;
                cmb_slotAselect.ForeColor = Color.Red;
            }
            // OP_MODE_CFG is appended in every path. A refused choice therefore appends it twice,
            // once in the nested call and once here.
            regControlList.Add("OP_MODE_CFG");
        }

        private void cmb_slotBselect_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Follows the same rules as slot A but uses previous_index_SlotB; b_slotmodechange is
            // shared by both slot combos.
            if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.ADPD107)
            {
                if (cmb_slotBselect.SelectedIndex == 1)
                {
                    MetroMessageBox.Show(this, " 4Ch 32 mode is currently not supported");
                    cmb_slotBselect.SelectedIndex = previous_index_SlotB;
                }
                else
                {
                    btn_apply.Enabled = true;
                    cmb_slotBselect.ForeColor = Color.Red;
                }
            }
            else
            {
                b_slotmodechange = true;
                btn_apply.Enabled = true;
                cmb_slotBselect.ForeColor = Color.Red;
            }
            regControlList.Add("OP_MODE_CFG");
        }
        #endregion

        #region HighlevelView

        public void SelectedFieldViewUpdate(string RegName)
        {
            // Update Field View if already register table is displayed
            for (int i = 0; i < dgRegisters.RowCount; i++)
            {
                // Rows are checked in order, and the first one whose first cell contains RegName
                // as a substring wins. For example, "LED1" would also match a row named "LED10" if
                // that row came first.
                if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(RegName))
                {
                    // The field view is refreshed only when the matching row is selected; an
                    // unselected match leaves the view as it is.
                    if (dgRegisters.Rows[i].Selected)
                    {
                        m_rc.UpdateFieldView(RegName);
                    }
                    break;
                }
            }
        }
        #endregion

        #region Position Validate

        public void Grid_view_update(ushort startbit, ushort p_width, ushort value, bool visible_status)
        {

            int p_startbit = startbit;
            int p_endbit = (startbit + p_width);
            bool newstate;
            bool currentstate;
            // Resets all 16 entries to 1 before marking the field, so each call describes one
            // field only.
            for (int p = 0; p < 16; p++) { position_validate[p] = 1; }
            // Clears entries from startbit up to startbit + p_width - 1. For startbit 4 and width
            // 3, entries 4, 5 and 6 become 0 and the rest stay 1. Indices are used as given, so
            // startbit + p_width must not exceed the array's length.
            for (int i = p_startbit; i < p_endbit; i++)
            {


                position_validate[i] = 0;
                currentstate = Get_bit_status(value, i);
                if (visible_status == true)
                {
                    if (i == p_startbit || i < p_endbit)
                        newstate = true;
                    else
                        newstate = false;
                }
                else
                    newstate = false;

            }

        }

        public void Field_view_update(ushort startbit, ushort p_width, ushort value, bool readonly_status)
        {
            int p_startbit = startbit;
            int p_endbit = (startbit + p_width);
            bool newstate;
            bool currentstate;
            // Unlike Grid_view_update, this does not reset position_validate, so calls for several
            // fields add their zeros to one shared mask. A width of 0 leaves the mask unchanged.
            for (int i = p_startbit; i < p_endbit; i++)
            {
                position_validate[i] = 0;
                currentstate = Get_bit_status(value, i);
                if (readonly_status == true)
                {
                    if (i == p_startbit || i <= p_endbit)
                        newstate = true;
                    else
                        newstate = false;
                }
                else
                    newstate = false;

            }

        }


        private void dgRegistersUpdate(int row)
        {
            DataGridViewRow dgr;
            UInt16 Value = 0;
            string s;
            try
            {
                // Loads the register in the given grid row. It takes the first space-separated
                // word of the Name cell, has m_rc refresh its field view, then reads the value
                // from m_rc's binding list.
                fieldrowIndex = row;
                dgr = dgRegisters.Rows[row];
                string[] words = dgr.Cells["Name"].Value.ToString().Split(' ');
                s = words[0];
                m_currentRegName = s;
                m_rc.UpdateFieldView(m_currentRegName);
                // The Int32 value is cast to UInt16, which keeps its low 16 bits in the default
                // unchecked context; 0x12345 becomes 0x2345.
                Value = (UInt16)m_rc.m_regBindingList.GetValueInt32(s);
                FieldValue = Value;
                // Resets the mask to all 1s so the field loop below starts clean, since
                // Field_view_update only adds zeros.
                for (int i = 0; i < 16; i++)
                {
                    position_validate[i] = 1;
                }
                // The three cache arrays are read in parallel by index, so they must have the same
                // length. The read-only flag is inverted before it is passed on as
                // readonly_status.
                for (int j = 0; j < m_rc.cache_read_only.Length; j++)
                {
                    Field_view_update(m_rc.cache_start[j], m_rc.cache_width[j], Value, !(m_rc.cache_read_only[j]));
                }
                // The caches are cleared after one pass, so they must be filled again before the
                // next. If cache_read_only is still null, reading Length throws, and the catch
                // below writes the exception to the console instead of letting it leave the
                // handler.
                m_rc.cache_read_only = null;
                m_rc.cache_start = null;
                m_rc.cache_width = null;

            }
            catch (Exception e)
            {
                Console.WriteLine("Exeption: " + e);
            }

        }

        private void UpdateFieldView(int rowforreg)
        {
            // Returns at once for a row outside 0..RowCount-1, which also covers -1 and an empty
            // grid.
            if (rowforreg < 0 || rowforreg > dgRegisters.RowCount - 1)
                return;
            DataGridViewRow dgr = dgRegisters.Rows[rowforreg];
            // Locks the name cell against editing.
            dgr.Cells[0].ReadOnly = true;
            // Only the first space-separated word is used as the register name; a cell reading
            // "ABC 12" yields "ABC".
            string[] words = dgr.Cells["Name"].Value.ToString().Split(' ');
            string s = words[0];
            if (m_rc != null)
            {
                m_rc.UpdateFieldView(s);
            }
            else
            {
                // A missing m_rc is reported through ExceptionPrint with the type and method
                // names. m_currentRegName is still updated afterwards.
                ExceptionPrint.PrintError(GetType().Name, MethodBase.GetCurrentMethod().Name, string.Format("Err (2): {0}", m_rc), false);
            }
            m_currentRegName = s;
        }
        #endregion
    }
}
