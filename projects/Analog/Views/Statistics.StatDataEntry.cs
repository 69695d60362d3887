/*
 * Refreshes the statistics grid for each incoming block of per-slot statistics and, on request,
 * drives a register sweep or a fixed number of grabs before handing the controls back to the user.
 * SetStatData handles slots A and B plus a math column and a calibrated math column, and
 * SetStatDataMultiSlot handles twelve slot statistics plus one math column. Both run their whole
 * body on the UI thread through Invoke and pick one of two modes from shared flags on
 * uarttransferclass: c_update for continuous live refresh, or sboolUpdateStats for a counted run
 * that ends by clearing that flag. The form fields grab_loop, value_loop, is_upward_done,
 * is_sweep_started and statistic_grab_iteration_count carry the run's progress from one call to
 * the next. UpdateOffsetValue copies user-typed offsets from the grid's offset row into
 * uarttransferclass, where the math columns above read MathOffset and MathOffset_calibrated.
 */
using Analog.Generic;
using Analog.NetworkTransferClass;
using Analog.Views;
using System;
using System.Windows.Forms;

namespace Analog.Views
{
    public partial class Statistics : MetroFramework.Forms.MetroForm
    {
        #region Graph related

        /// <summary>
        /// Called once per statistics block for the two-slot layout; sc_A and sc_B go to the slot
        /// updaters, sc_C feeds the math column and sc_D the calibrated math column, and SNR_X1 on
        /// sc_C and sc_D is overwritten here.
        /// </summary>
        public void SetStatData(StatsClass sc_A, StatsClass sc_B, StatsClass sc_C, StatsClass sc_D)
        {

            // Control.Invoke rethrows on the calling thread any exception raised inside the
            // delegate, so this catch also covers grid, conversion and register-write failures
            // from the UI code; they are only printed, and the rest of that call's updates are
            // lost.
            try
            {
                // Declared outside the lambda so the delegate captures it; average is reused for
                // both the math and the calibrated math values in one call.
                double average = 0.0, AOffset = 0.0, BOffset = 0.0, COffset = 0.0, DOffset = 0.0;

                // Invoke blocks the calling thread until the delegate has run on the UI thread, so
                // grid cells and the sweep counters are only touched from that one thread.
                Invoke(new Action(() =>
                {
                    // Live mode takes precedence: when c_update is set the sweep/grab branch below
                    // is not entered at all in this call, even if sboolUpdateStats is also set.
                    if (uarttransferclass.c_update)
                    {
                        m_sweep.nudGrab.Enabled = true;

                        // Fast path when both slots are active and data is playing, either live or
                        // from a log, and not paused; otherwise each slot is checked on its own in
                        // the switches below.
                        if (uarttransferclass.current_modeA != "ADPDDrv_SLOT_OFF" && uarttransferclass.current_modeB != "ADPDDrv_SLOT_OFF" && (m_driverclass.is_playclicked || uarttransferclass.isPlayFromLogADPD_inprogress) && !m_driverclass.is_paused)
                        {
                            Update_SD_Mean_A(sc_A);
                            Update_SD_Mean_B(sc_B);
                        }
                        else
                        {
                            // With one slot off, only the other is refreshed; e.g. A active, B
                            // "ADPDDrv_SLOT_OFF", playing and not paused calls Update_SD_Mean_A
                            // alone, and when paused neither is called.
                            switch (uarttransferclass.current_modeA)
                            {
                                case "ADPDDrv_SLOT_OFF":
                                    //do nothing
                                    break;
                                default:
                                    if ((m_driverclass.is_playclicked || uarttransferclass.isPlayFromLogADPD_inprogress) && !m_driverclass.is_paused)
                                    {
                                        Update_SD_Mean_A(sc_A);
                                    }
                                    break;
                            }

                            switch (uarttransferclass.current_modeB)
                            {
                                case "ADPDDrv_SLOT_OFF":
                                    //do nothing
                                    break;
                                default:
                                    if ((m_driverclass.is_playclicked || uarttransferclass.isPlayFromLogADPD_inprogress) && !m_driverclass.is_paused)
                                    {
                                        Update_SD_Mean_B(sc_B);
                                    }
                                    break;
                            }

                        }



                        // The math column adds the user's MathOffset to the mean before both
                        // display and SNR, while SD, max and min are shown as they arrive without
                        // the offset.
                        if (uarttransferclass.is_Math)
                        {
                            // Example: Avg_X1 1000 and MathOffset -50 give 950, which is shown as
                            // the mean and passed to Caluculate_SNR with the unchanged SD_X1.
                            average = sc_C.Avg_X1 + uarttransferclass.MathOffset;
                            sc_C.SNR_X1 = Caluculate_SNR(average, sc_C.SD_X1);

                            // When is_adpdclopen is set the math results go to the fixed column
                            // index 73 instead of col_Opr, so the two layouts place the math
                            // column differently.
                            if (m_driverclass.is_adpdclopen)
                            {
                                dgStat.Rows[row_mean].Cells[73].Value = significant_digits(average);
                                dgStat.Rows[row_sd].Cells[73].Value = significant_digits(sc_C.SD_X1);
                                dgStat.Rows[row_snr].Cells[73].Value = significant_digits(sc_C.SNR_X1);
                                dgStat.Rows[row_max].Cells[73].Value = significant_digits(sc_C.Max_X1);
                                dgStat.Rows[row_min].Cells[73].Value = significant_digits(sc_C.Min_X1);

                            }
                            else
                            {
                                dgStat.Rows[row_mean].Cells[col_Opr].Value = significant_digits(average);
                                dgStat.Rows[row_sd].Cells[col_Opr].Value = significant_digits(sc_C.SD_X1);
                                dgStat.Rows[row_snr].Cells[col_Opr].Value = significant_digits(sc_C.SNR_X1);
                                dgStat.Rows[row_max].Cells[col_Opr].Value = significant_digits(sc_C.Max_X1);
                                dgStat.Rows[row_min].Cells[col_Opr].Value = significant_digits(sc_C.Min_X1);
                            }
                        }

                        // The calibrated math column has no is_adpdclopen split; it always writes
                        // to col_Opr_calibrated and uses MathOffset_calibrated in the same way as
                        // above.
                        if (uarttransferclass.is_MathCalibrated)
                        {
                            average = sc_D.Avg_X1 + uarttransferclass.MathOffset_calibrated;
                            sc_D.SNR_X1 = Caluculate_SNR(average, sc_D.SD_X1);
                            dgStat.Rows[row_mean].Cells[col_Opr_calibrated].Value = significant_digits(average);
                            dgStat.Rows[row_sd].Cells[col_Opr_calibrated].Value = significant_digits(sc_D.SD_X1);
                            dgStat.Rows[row_snr].Cells[col_Opr_calibrated].Value = significant_digits(sc_D.SNR_X1);
                            dgStat.Rows[row_max].Cells[col_Opr_calibrated].Value = significant_digits(sc_D.Max_X1);
                            dgStat.Rows[row_min].Cells[col_Opr_calibrated].Value = significant_digits(sc_D.Min_X1);
                        }

                        // The save button's back colour acts as the on/off state for logging; only
                        // when it equals enabledClr is a save considered.
                        if (btn_Save.BackColor == enabledClr)
                        {
                            // writeBuff is cleared right after the save, so one raised flag
                            // produces exactly one SaveDataToFile call, and no save happens while
                            // paused even if the flag is set.
                            if (m_driverclass.writeBuff && !m_driverclass.is_paused)
                            {
                                SaveDataToFile();
                                m_driverclass.writeBuff = false;
                            }
                        }

                        // Cycles the on-screen counter through 1..59 then 0: at 59 the increment
                        // gives 60, which resets to 0 before display.
                        count++;

                        if (count >= 60)
                        {
                            count = 0;
                        }

                        lblCount.Text = count.ToString();
                    }
                    else if (uarttransferclass.sboolUpdateStats)
                    {

                        // Both are assigned only inside the Increment and Decrement labels; they
                        // are declared here so those labels, reached by goto, share them.
                        ushort REG_ADDR = 0;
                        ushort step_reg_value = 0;

                        // Unlike the live branch this ignores play and pause state; a slot is
                        // refreshed whenever its mode is not "ADPDDrv_SLOT_OFF".
                        if (uarttransferclass.current_modeA != "ADPDDrv_SLOT_OFF")
                            Update_SD_Mean_A(sc_A);

                        if (uarttransferclass.current_modeB != "ADPDDrv_SLOT_OFF")
                            Update_SD_Mean_B(sc_B);



                        // In this counted mode the data is saved on every call, with no check of
                        // the save button colour or writeBuff.
                        SaveDataToFile();




                        //If stats loop is in sweep mode start incrementing/decrementing

                        if (is_sweep_started == true)
                        {
                            // grab_loop counts calls at the current sweep value; only after
                            // grab_counter calls does the sweep move on, so each register value
                            // gets grab_counter statistics blocks.
                            grab_loop++;

                            // Example with grab_counter 3: calls one and two go to Exit, call
                            // three resets grab_loop to 0 and advances value_loop.
                            if (grab_loop >= grab_counter)
                            {
                                grab_loop = 0;

                                // value_loop is the step index multiplied by step_value in
                                // Increment and Decrement; with value_counter 4 and value_loop
                                // reset to 0, steps 1..4 write new values and step 5 ends that
                                // direction.
                                value_loop++;

                                if (value_loop <= value_counter)
                                {

                                    // With cb_swp_updown checked the sweep runs upward first and
                                    // then downward; unchecked, it runs upward only and finishes.
                                    if (m_sweep.cb_swp_updown.Checked)
                                    {
                                        if (is_upward_done == false)
                                        {
                                            //Increment
                                            Console.WriteLine("Now in update stage, under value counter statement will goto Increment stage");
                                            goto Increment;
                                        }
                                        else
                                        {
                                            //Decrement
                                            Console.WriteLine("Now in update stage, under value counter statement will goto Decrement stage");
                                            goto Decrement;
                                        }
                                    }
                                    else
                                    {
                                        //Increment
                                        Console.WriteLine("Now in update stage, under value counter statement will goto Increment stage");
                                        goto Increment;
                                    }

                                }
                                else
                                {
                                    //Stats loop has been completed. Update UI properly.


                                    if (m_sweep.cb_swp_updown.Checked)
                                    {
                                        // End of the upward pass in up/down mode: the flag flips
                                        // and value_loop restarts, but no register is written on
                                        // this call, so the first downward write comes one full
                                        // grab group later.
                                        if (is_upward_done == false)
                                        {
                                            is_upward_done = true;
                                            value_loop = 0;
                                            goto Exit;
                                        }
                                        else
                                        {
                                            //Finish
                                            goto Finish;
                                        }
                                    }
                                    else
                                    {
                                        //Finish
                                        goto Finish;
                                    }
                                }
                            }
                            else
                            {
                                //Exit
                                Console.WriteLine("Now in update stage, under grab counter statement will goto exit stage");
                                goto Exit;
                            }
                        }
                        else
                        {
                            // Without a sweep, the run simply counts calls and finishes after
                            // grab_counter of them; this counter is not reset anywhere in this
                            // method.
                            statistic_grab_iteration_count++;

                            // Example: grab_counter 5 means calls one to four go to Exit and call
                            // five goes to Finish.
                            if (statistic_grab_iteration_count >= grab_counter)
                            {
                                //Finish
                                Console.WriteLine("Now in update stage outside of swwep loop will goto Finish stage");
                                goto Finish;
                            }
                            else
                            {
                                //Exit
                                Console.WriteLine("Now in update stage outside of swwep loop will goto Exit stage");
                                goto Exit;
                            }

                        }


                    //Goto Section

                    Increment:

                        REG_ADDR = (ushort)m_sweep.nud_swp_SReg.Value;

                        // Both NumericUpDown values are decimal; the explicit ushort conversion
                        // drops any fraction and throws OverflowException outside 0..65535, which
                        // the outer catch prints, skipping the rest of the call.
                        step_reg_value = (ushort)m_sweep.nud_swp_start.Value;

                        // Example: start 100, step_value 10 and value_loop 3 give 130; the upward
                        // pass writes start + step, start + 2·step and so on, never the start
                        // value itself.
                        save_register_value = step_reg_value + (m_sweep.step_value * value_loop);

                        // The computed value is narrowed to ushort for the write, so the sweep
                        // range must stay within 0..65535 for the written value to match the
                        // logged one.
                        m_rc.I2CRawSetRegisterValue(REG_ADDR, (ushort)save_register_value);

                        Console.WriteLine("Statistic register address" + REG_ADDR.ToString() + "register value" + save_register_value.ToString());

                        Console.WriteLine("Now in Increment stage, going to exit stage");

                        uarttransferclass.view_sweep_skip_count = 1; /* skip 1 unwanted data after register write operation*/

                        goto Exit;

                    // Mirrors Increment but counts down from the stop value, used only for the
                    // second pass of an up/down sweep.
                    Decrement:

                        REG_ADDR = (ushort)m_sweep.nud_swp_SReg.Value;

                        step_reg_value = (ushort)m_sweep.nud_swp_stop.Value;

                        // Example: stop 200, step_value 10 and value_loop 2 give 180; the downward
                        // pass likewise never writes the stop value itself.
                        save_register_value = step_reg_value - (m_sweep.step_value * value_loop);

                        m_rc.I2CRawSetRegisterValue(REG_ADDR, (ushort)save_register_value);

                        Console.WriteLine("Statistic register address" + REG_ADDR.ToString() + "register value" + save_register_value.ToString());

                        Console.WriteLine("Now in Decrement stage, going to exit stage");

                        uarttransferclass.view_sweep_skip_count = 1; /* skip 1 unwanted data after register write operation*/

                        goto Exit;

                    // Reached when the run is complete, by either the sweep or the plain grab
                    // count; it falls through into Exit, so the math columns are still refreshed
                    // on the final call.
                    Finish:

                        btn_Run.Enabled = true;
                        // Re-enables the controls so the user can start another run; they are
                        // presumably locked while the run is active.
                        btn_Update.Enabled = true;

                        m_sweep.nudGrab.Enabled = true;

                        nudSampleWindow.Enabled = true;

                        // Clearing sboolUpdateStats ends counted mode: later calls enter neither
                        // branch unless c_update or this flag is set again.
                        uarttransferclass.boolSDCalculated = false;

                        uarttransferclass.sboolUpdateStats = false;

                        // Sweep state is reset only when a sweep was running, so the next sweep
                        // starts from grab_loop 0, value_loop 0 and the upward pass.
                        if (is_sweep_started == true)
                        {
                            grab_loop = 0;
                            value_loop = 0;

                            is_upward_done = false;
                            is_sweep_started = false;

                            m_sweep.gb_sweepwindow_layout.Enabled = true;
                        }

                        Console.WriteLine("Now in Finish stage will go to exit stage to endup loop");

                    // Common tail for every path of the counted branch, whether the call stepped
                    // the sweep, waited for more grabs or finished.
                    Exit:

                        if (uarttransferclass.is_Math)
                        {

                            // Same math-column refresh as in live mode, so counted runs also show
                            // MathOffset applied to the mean and SNR.
                            average = sc_C.Avg_X1 + uarttransferclass.MathOffset;

                            sc_C.SNR_X1 = Caluculate_SNR(average, sc_C.SD_X1);
                            if (m_driverclass.is_adpdclopen)
                            {
                                dgStat.Rows[row_mean].Cells[73].Value = significant_digits(average);
                                dgStat.Rows[row_sd].Cells[73].Value = significant_digits(sc_C.SD_X1);
                                dgStat.Rows[row_snr].Cells[73].Value = significant_digits(sc_C.SNR_X1);
                                dgStat.Rows[row_max].Cells[73].Value = significant_digits(sc_C.Max_X1);
                                dgStat.Rows[row_min].Cells[73].Value = significant_digits(sc_C.Min_X1);

                            }
                            else
                            {
                                dgStat.Rows[row_mean].Cells[col_Opr].Value = significant_digits(average);
                                dgStat.Rows[row_sd].Cells[col_Opr].Value = significant_digits(sc_C.SD_X1);
                                dgStat.Rows[row_snr].Cells[col_Opr].Value = significant_digits(sc_C.SNR_X1);
                                dgStat.Rows[row_max].Cells[col_Opr].Value = significant_digits(sc_C.Max_X1);
                                dgStat.Rows[row_min].Cells[col_Opr].Value = significant_digits(sc_C.Min_X1);


                            }
                        }

                        // The calibrated column is refreshed here too, using MathOffset_calibrated
                        // and col_Opr_calibrated.
                        if (uarttransferclass.is_MathCalibrated)
                        {
                            average = sc_D.Avg_X1 + uarttransferclass.MathOffset_calibrated;
                            sc_D.SNR_X1 = Caluculate_SNR(average, sc_D.SD_X1);
                            dgStat.Rows[row_mean].Cells[col_Opr_calibrated].Value = significant_digits(average);
                            dgStat.Rows[row_sd].Cells[col_Opr_calibrated].Value = significant_digits(sc_D.SD_X1);
                            dgStat.Rows[row_snr].Cells[col_Opr_calibrated].Value = significant_digits(sc_D.SNR_X1);
                            dgStat.Rows[row_max].Cells[col_Opr_calibrated].Value = significant_digits(sc_D.Max_X1);
                            dgStat.Rows[row_min].Cells[col_Opr_calibrated].Value = significant_digits(sc_D.Min_X1);
                        }

                        Console.WriteLine("Now in exit stage");

                    }


                }));
            }
            catch (Exception e)
            {
                // Only the message is printed; the flags and counters stay as they were at the
                // point of failure, so a failed call inside a run is not retried.
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Twelve-slot variant of SetStatData: sc_A to sc_L go to Update_SD_Mean as a group and
        /// sc_MathOp feeds the single math column, whose SNR_X1 is overwritten; there is no
        /// calibrated math column.
        /// </summary>
        public void SetStatDataMultiSlot(StatsClass sc_A, StatsClass sc_B, StatsClass sc_C, StatsClass sc_D, StatsClass sc_E, StatsClass sc_F, StatsClass sc_G, StatsClass sc_H, StatsClass sc_I, StatsClass sc_J, StatsClass sc_K, StatsClass sc_L, StatsClass sc_MathOp)
        {
            try
            {
                // Same UI-thread marshalling as SetStatData; the same flags, counters and sweep
                // fields are shared between the two methods.
                Invoke(new Action(() =>
                {
                    if (uarttransferclass.c_update)
                    {
                        m_sweep.nudGrab.Enabled = true;

                        // The slot checks still read only current_modeA and current_modeB; if
                        // either is "ADPDDrv_SLOT_OFF", no slot statistics are refreshed in live
                        // mode because there is no per-slot fallback here.
                        if (uarttransferclass.current_modeA != "ADPDDrv_SLOT_OFF" && uarttransferclass.current_modeB != "ADPDDrv_SLOT_OFF" && (m_driverclass.is_playclicked || uarttransferclass.isPlayFromLogADPD_inprogress) && !m_driverclass.is_paused)
                        {
                            Update_SD_Mean(sc_A, sc_B, sc_C, sc_D, sc_E, sc_F, sc_G, sc_H, sc_I, sc_J, sc_K, sc_L);
                        }

                        // Same one-save-per-writeBuff rule as SetStatData, gated by the save
                        // button colour and the pause state.
                        if (btn_Save.BackColor == enabledClr)
                        {
                            if (m_driverclass.writeBuff && !m_driverclass.is_paused)
                            {
                                SaveDataToFile();
                                m_driverclass.writeBuff = false;
                            }
                        }

                        // average is local to this block and recomputed in Exit, since the two
                        // blocks are separate scopes.
                        if (uarttransferclass.is_Math)
                        {
                            double average = sc_MathOp.Avg_X1 + uarttransferclass.MathOffset;

                            sc_MathOp.SNR_X1 = Caluculate_SNR(average, sc_MathOp.SD_X1);
                            if (m_driverclass.is_adpdclopen)
                            {
                                dgStat.Rows[row_mean].Cells[73].Value = significant_digits(average);
                                dgStat.Rows[row_sd].Cells[73].Value = significant_digits(sc_MathOp.SD_X1);
                                dgStat.Rows[row_snr].Cells[73].Value = significant_digits(sc_MathOp.SNR_X1);
                                dgStat.Rows[row_max].Cells[73].Value = significant_digits(sc_MathOp.Max_X1);
                                dgStat.Rows[row_min].Cells[73].Value = significant_digits(sc_MathOp.Min_X1);

                            }
                            else
                            {
                                dgStat.Rows[row_mean].Cells[col_Opr].Value = significant_digits(average);
                                dgStat.Rows[row_sd].Cells[col_Opr].Value = significant_digits(sc_MathOp.SD_X1);
                                dgStat.Rows[row_snr].Cells[col_Opr].Value = significant_digits(sc_MathOp.SNR_X1);
                                dgStat.Rows[row_max].Cells[col_Opr].Value = significant_digits(sc_MathOp.Max_X1);
                                dgStat.Rows[row_min].Cells[col_Opr].Value = significant_digits(sc_MathOp.Min_X1);
                            }
                        }

                        // Same 0..59 display cycle as SetStatData, sharing the one count field.
                        count++;

                        if (count >= 60)
                        {
                            count = 0;
                        }

                        lblCount.Text = count.ToString();
                    }
                    else if (uarttransferclass.sboolUpdateStats)
                    {
                        // Shared by the Increment and Decrement labels below, which are reached
                        // only by goto.
                        ushort REG_ADDR = 0;
                        ushort step_reg_value = 0;

                        // A and B are refreshed through their own updaters and then again, with
                        // the other ten, through Update_SD_Mean on the next call.
                        if (uarttransferclass.current_modeA != "ADPDDrv_SLOT_OFF")
                            Update_SD_Mean_A(sc_A);

                        if (uarttransferclass.current_modeB != "ADPDDrv_SLOT_OFF")
                            Update_SD_Mean_B(sc_B);

                        Update_SD_Mean(sc_A, sc_B, sc_C, sc_D, sc_E, sc_F, sc_G, sc_H, sc_I, sc_J, sc_K, sc_L);

                        // Saves on every counted call, as in SetStatData.
                        SaveDataToFile();

                        //If stats loop is in sweep mode start incrementing/decrementing

                        if (is_sweep_started == true)
                        {
                            // Same sweep stepping as SetStatData: grab_counter calls per value,
                            // then value_loop advances.
                            grab_loop++;

                            if (grab_loop >= grab_counter)
                            {
                                grab_loop = 0;

                                value_loop++;

                                // Up to value_counter steps per direction; exceeding it either
                                // turns the sweep downward or finishes it.
                                if (value_loop <= value_counter)
                                {

                                    if (m_sweep.cb_swp_updown.Checked)
                                    {
                                        if (is_upward_done == false)
                                        {
                                            //Increment
                                            Console.WriteLine("Now in update stage, under value counter statement will goto Increment stage");
                                            goto Increment;
                                        }
                                        else
                                        {
                                            //Decrement
                                            Console.WriteLine("Now in update stage, under value counter statement will goto Decrement stage");
                                            goto Decrement;
                                        }
                                    }
                                    else
                                    {
                                        //Increment
                                        Console.WriteLine("Now in update stage, under value counter statement will goto Increment stage");
                                        goto Increment;
                                    }

                                }
                                else
                                {
                                    //Stats loop has been completed. Update UI properly.


                                    if (m_sweep.cb_swp_updown.Checked)
                                    {
                                        // Switches to the downward pass without writing a register
                                        // on this call, exactly as in SetStatData.
                                        if (is_upward_done == false)
                                        {
                                            is_upward_done = true;
                                            value_loop = 0;
                                            goto Exit;
                                        }
                                        else
                                        {
                                            //Finish
                                            goto Finish;
                                        }
                                    }
                                    else
                                    {
                                        //Finish
                                        goto Finish;
                                    }
                                }
                            }
                            else
                            {
                                //Exit
                                Console.WriteLine("Now in update stage, under grab counter statement will goto exit stage");
                                goto Exit;
                            }
                        }
                        else
                        {
                            // Plain counted run: finishes after grab_counter calls when no sweep
                            // is active.
                            statistic_grab_iteration_count++;

                            if (statistic_grab_iteration_count >= grab_counter)
                            {
                                //Finish
                                Console.WriteLine("Now in update stage outside of swwep loop will goto Finish stage");
                                goto Finish;
                            }
                            else
                            {
                                //Exit
                                Console.WriteLine("Now in update stage outside of swwep loop will goto Exit stage");
                                goto Exit;
                            }

                        }


                        //Goto Section

                    Increment:

                        REG_ADDR = (ushort)m_sweep.nud_swp_SReg.Value;

                        // Same decimal-to-ushort conversion as SetStatData, so values outside
                        // 0..65535 throw and are caught by the outer handler.
                        step_reg_value = (ushort)m_sweep.nud_swp_start.Value;

                        // Example: start 50, step_value 5 and value_loop 1 write 55 on the first
                        // upward step.
                        save_register_value = step_reg_value + (m_sweep.step_value * value_loop);

                        m_rc.I2CRawSetRegisterValue(REG_ADDR, (ushort)save_register_value);

                        Console.WriteLine("Statistic register address" + REG_ADDR.ToString() + "register value" + save_register_value.ToString());

                        Console.WriteLine("Now in Increment stage, going to exit stage");

                        uarttransferclass.view_sweep_skip_count = 1; /* skip 1 unwanted data after register write operation*/

                        goto Exit;

                    Decrement:

                        REG_ADDR = (ushort)m_sweep.nud_swp_SReg.Value;

                        step_reg_value = (ushort)m_sweep.nud_swp_stop.Value;

                        // Downward value from the stop control; stop 80, step_value 5 and
                        // value_loop 2 write 70.
                        save_register_value = step_reg_value - (m_sweep.step_value * value_loop);

                        m_rc.I2CRawSetRegisterValue(REG_ADDR, (ushort)save_register_value);

                        Console.WriteLine("Statistic register address" + REG_ADDR.ToString() + "register value" + save_register_value.ToString());

                        Console.WriteLine("Now in Decrement stage, going to exit stage");

                        uarttransferclass.view_sweep_skip_count = 1; /* skip 1 unwanted data after register write operation*/

                        goto Exit;

                    // Falls through into Exit after resetting controls, flags and sweep state, as
                    // in SetStatData.
                    Finish:

                        btn_Run.Enabled = true;
                        btn_Update.Enabled = true;

                        m_sweep.nudGrab.Enabled = true;

                        nudSampleWindow.Enabled = true;

                        // Cleared together with sboolUpdateStats so the counted run does not
                        // resume on the next data block.
                        uarttransferclass.boolSDCalculated = false;

                        uarttransferclass.sboolUpdateStats = false;

                        if (is_sweep_started == true)
                        {
                            grab_loop = 0;
                            value_loop = 0;

                            is_upward_done = false;
                            is_sweep_started = false;

                            m_sweep.gb_sweepwindow_layout.Enabled = true;
                        }

                        Console.WriteLine("Now in Finish stage will go to exit stage to endup loop");

                    // Every counted path ends here; only the single math column is refreshed in
                    // this variant.
                    Exit:

                        if (uarttransferclass.is_Math)
                        {

                            // Offset applied to the mean and SNR only; max and min are displayed
                            // as received.
                            double average = sc_MathOp.Avg_X1 + uarttransferclass.MathOffset;

                            sc_MathOp.SNR_X1 = Caluculate_SNR(average, sc_MathOp.SD_X1);
                            if (m_driverclass.is_adpdclopen)
                            {
                                dgStat.Rows[row_mean].Cells[73].Value = significant_digits(average);
                                dgStat.Rows[row_sd].Cells[73].Value = significant_digits(sc_MathOp.SD_X1);
                                dgStat.Rows[row_snr].Cells[73].Value = significant_digits(sc_MathOp.SNR_X1);
                                dgStat.Rows[row_max].Cells[73].Value = significant_digits(sc_MathOp.Max_X1);
                                dgStat.Rows[row_min].Cells[73].Value = significant_digits(sc_MathOp.Min_X1);

                            }
                            else
                            {
                                dgStat.Rows[row_mean].Cells[col_Opr].Value = significant_digits(average);
                                dgStat.Rows[row_sd].Cells[col_Opr].Value = significant_digits(sc_MathOp.SD_X1);
                                dgStat.Rows[row_snr].Cells[col_Opr].Value = significant_digits(sc_MathOp.SNR_X1);
                                dgStat.Rows[row_max].Cells[col_Opr].Value = significant_digits(sc_MathOp.Max_X1);
                                dgStat.Rows[row_min].Cells[col_Opr].Value = significant_digits(sc_MathOp.Min_X1);
                            }
                        }

                        Console.WriteLine("Now in exit stage");

                    }


                }));
            }
            catch (Exception e)
            {
                // Failures inside the Invoke delegate arrive here and are only printed to the
                // console.
                Console.WriteLine(e.Message);
            }
        }



        #endregion Graph related

        #region DataGrid code
        /// <summary>
        /// Limits in-grid editing to the offset row: clicks in any other row are not acted on here,
        /// and in the offset row every column but one enters edit mode.
        /// </summary>
        private void metroGrid1_CellClick(object sender, DataGridViewCellEventArgs e)
        {

            // Reads the grid's current cell rather than the event arguments, so it acts on
            // whichever cell became current after the click.
            if (dgStat.CurrentCell.RowIndex == row_offset)
            {
                // The column index is compared against row_channel; the cell whose column index
                // matches it is locked instead of edited.
                if (dgStat.CurrentCell.ColumnIndex != row_channel)
                {
                    // BeginEdit(true) opens the editor with the cell's whole content selected, so
                    // typing replaces the old offset.
                    dgStat.BeginEdit(true);
                }
                else
                {
                    // Setting ReadOnly on the cell keeps that column of the offset row from being
                    // edited later as well.
                    dgStat.CurrentCell.ReadOnly = true;
                }

            }
        }

        /// <summary>
        /// Copies every offset cell of row_offset into the matching uarttransferclass field, the
        /// raw set first and then the calibrated set; MathOffset and MathOffset_calibrated read
        /// here are the ones the stat methods above add to the math means.
        /// </summary>
        private void UpdateOffsetValue()
        {
            try
            {
                // An empty cell leaves the stored offset as it was, so clearing a cell does not
                // reset that offset to zero.
                if (dgStat.Rows[row_offset].Cells[col_ch1A].Value != null)
                {
                    uarttransferclass.chA1offset = Convert.ToDouble(dgStat.Rows[row_offset].Cells[col_ch1A].Value);
                }

                if (dgStat.Rows[row_offset].Cells[col_ch2A].Value != null)
                {
                    uarttransferclass.chA2offset = Convert.ToDouble(dgStat.Rows[row_offset].Cells[col_ch2A].Value);
                }

                if (dgStat.Rows[row_offset].Cells[col_ch3A].Value != null)
                {
                    uarttransferclass.chA3offset = Convert.ToDouble(dgStat.Rows[row_offset].Cells[col_ch3A].Value);
                }

                if (dgStat.Rows[row_offset].Cells[col_ch4A].Value != null)
                {
                    uarttransferclass.chA4offset = Convert.ToDouble(dgStat.Rows[row_offset].Cells[col_ch4A].Value);
                }


                if (dgStat.Rows[row_offset].Cells[col_sumA].Value != null)
                {
                    uarttransferclass.sumAoffset = Convert.ToDouble(dgStat.Rows[row_offset].Cells[col_sumA].Value);
                }

                if (dgStat.Rows[row_offset].Cells[col_ch1B].Value != null)
                {
                    uarttransferclass.chB1offset = Convert.ToDouble(dgStat.Rows[row_offset].Cells[col_ch1B].Value);
                }

                if (dgStat.Rows[row_offset].Cells[col_ch2B].Value != null)
                {
                    uarttransferclass.chB2offset = Convert.ToDouble(dgStat.Rows[row_offset].Cells[col_ch2B].Value);
                }

                if (dgStat.Rows[row_offset].Cells[col_ch3B].Value != null)
                {
                    uarttransferclass.chB3offset = Convert.ToDouble(dgStat.Rows[row_offset].Cells[col_ch3B].Value);
                }

                if (dgStat.Rows[row_offset].Cells[col_ch4B].Value != null)
                {
                    uarttransferclass.chB4offset = Convert.ToDouble(dgStat.Rows[row_offset].Cells[col_ch4B].Value);
                }

                if (dgStat.Rows[row_offset].Cells[col_sumB].Value != null)
                {
                    uarttransferclass.sumBoffset = Convert.ToDouble(dgStat.Rows[row_offset].Cells[col_sumB].Value);
                }

                // MathOffset set here is added to the math column's mean in SetStatData and
                // SetStatDataMultiSlot from the next call on.
                if (dgStat.Rows[row_offset].Cells[col_Opr].Value != null)
                {
                    uarttransferclass.MathOffset = Convert.ToDouble(dgStat.Rows[row_offset].Cells[col_Opr].Value);
                }

                // From here the calibrated offsets are read from their own columns, in the same
                // order and with the same null rule as the raw ones.
                if (dgStat.Rows[row_offset].Cells[col_ch1A_calibrated].Value != null)
                {
                    uarttransferclass.chA1offset_calibrated = Convert.ToDouble(dgStat.Rows[row_offset].Cells[col_ch1A_calibrated].Value);
                }

                if (dgStat.Rows[row_offset].Cells[col_ch2A_calibrated].Value != null)
                {
                    uarttransferclass.chA2offset_calibrated = Convert.ToDouble(dgStat.Rows[row_offset].Cells[col_ch2A_calibrated].Value);
                }

                if (dgStat.Rows[row_offset].Cells[col_ch3A_calibrated].Value != null)
                {
                    uarttransferclass.chA3offset_calibrated = Convert.ToDouble(dgStat.Rows[row_offset].Cells[col_ch3A_calibrated].Value);
                }

                if (dgStat.Rows[row_offset].Cells[col_ch4A_calibrated].Value != null)
                {
                    uarttransferclass.chA4offset_calibrated = Convert.ToDouble(dgStat.Rows[row_offset].Cells[col_ch4A_calibrated].Value);
                }


                if (dgStat.Rows[row_offset].Cells[col_sumA_calibrated].Value != null)
                {
                    uarttransferclass.sumAoffset_calibrated = Convert.ToDouble(dgStat.Rows[row_offset].Cells[col_sumA_calibrated].Value);
                }

                if (dgStat.Rows[row_offset].Cells[col_ch1B_calibrated].Value != null)
                {
                    uarttransferclass.chB1offset_calibrated = Convert.ToDouble(dgStat.Rows[row_offset].Cells[col_ch1B_calibrated].Value);
                }

                if (dgStat.Rows[row_offset].Cells[col_ch2B_calibrated].Value != null)
                {
                    uarttransferclass.chB2offset_calibrated = Convert.ToDouble(dgStat.Rows[row_offset].Cells[col_ch2B_calibrated].Value);
                }

                if (dgStat.Rows[row_offset].Cells[col_ch3B_calibrated].Value != null)
                {
                    uarttransferclass.chB3offset_calibrated = Convert.ToDouble(dgStat.Rows[row_offset].Cells[col_ch3B_calibrated].Value);
                }

                if (dgStat.Rows[row_offset].Cells[col_ch4B_calibrated].Value != null)
                {
                    uarttransferclass.chB4offset_calibrated = Convert.ToDouble(dgStat.Rows[row_offset].Cells[col_ch4B_calibrated].Value);
                }

                if (dgStat.Rows[row_offset].Cells[col_sumB_calibrated].Value != null)
                {
                    uarttransferclass.sumBoffset_calibrated = Convert.ToDouble(dgStat.Rows[row_offset].Cells[col_sumB_calibrated].Value);
                }

                // MathOffset_calibrated feeds only the calibrated math column in SetStatData.
                if (dgStat.Rows[row_offset].Cells[col_Opr_calibrated].Value != null)
                {
                    uarttransferclass.MathOffset_calibrated = Convert.ToDouble(dgStat.Rows[row_offset].Cells[col_Opr_calibrated].Value);
                }


                // The multi-slot offsets are updated only after all offsets above were parsed
                // without an exception, and only when is_adpdclopen is set.
                if (m_driverclass.is_adpdclopen)
                {
                    UpdateOffsetValueMultiSlot();
                }
            }
            catch (Exception ex)
            {
                // A parse failure is only printed; offsets read before the failing cell keep their
                // new values, so the stored set can mix old and new entries.
                Console.WriteLine(ex.Message);
            }
        }

        #endregion DataGrid code 
    }
}
