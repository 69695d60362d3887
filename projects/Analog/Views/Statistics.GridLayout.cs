/*
 * Decides which of the statistics grid's columns 1 to 73 are shown, labels them, clears the
 * offsets and figures behind them, and sizes the window to fit. UI_Update first hides every
 * column. It then reopens columns from the slot and channel selections held in the shared transfer
 * object, or in the multi-slot view from each slot's active and low-power flags and its
 * checkboxes. It then calls HeaderInitialize and FormResize, in that order. FormResize sums only
 * visible column widths, so it has to run after visibility is settled. ResetData zeroes the
 * offsets in the transfer object and blanks the grid's statistic rows, and DefaultSettings
 * restores the form's controls and ends with offsetReset.
 */
using System;
using System.Drawing;
using System.IO.Pipes;
using System.Windows.Forms;
using Analog.DriverClasses;
using Analog.NetworkTransferClass;
using Analog.Register;
using Analog.Generic;
using bitmapeditor;
using MetroFramework.Forms;
using Accord.Math;
using MathNet.Filtering.FIR;

namespace Analog.Views
{
    public partial class Statistics : MetroForm
    {
        /// <summary>
        /// Headers rename individually
        /// </summary>
        public void MultiHeaderUpdate()
        {
            // Holds the slot name for the current group; it is only assigned when a visible column
            // is found, and that column's header is written straight after.
            String multislotheader;
            // Headers are blanked first, so a group with no visible column ends with no header at
            // all, and column 73 is always left blank by this method.
            for (int i = 1; i <= 73; i++)
            {
                dgStat.Columns[i].HeaderText = "";
            }

            multislotheader = "";
            // The first visible column among 1–6 gets slot A's name; the same is done for slot B
            // over 7–12.
            for (int i = 1; i <= 6; i++)
            {
                if (dgStat.Columns[i].Visible == true)
                {
                    dgStat.Columns[i].HeaderText = slotA;
                    break;
                }
            }
            for (int i = 7; i <= 12; i++)
            {
                if (dgStat.Columns[i].Visible == true)
                {
                    dgStat.Columns[i].HeaderText = slotB;
                    break;
                }
            }
            // Columns are taken as 12 groups of six, group i covering 6i+1 to 6i+6. Only the first
            // visible column in a group gets the slot name, and the break stops the search there.
            // Example: with i = 2 and columns 13 and 14 hidden, j = 3 gives column 15, which falls
            // in 13–18 and is headed with slotC.
            for (int i = 0; i < 12; i++)
            {
                for (int j = 1; j <= 6; j++)
                {
                    if (dgStat.Columns[6*i+j].Visible == true)
                    {
                        // 6i+j always lies between 1 and 72, so exactly one of these ranges
                        // matches and each group maps to one slot letter, A through L in order.
                        if (6 * i + j >= 1 && 6 * i + j <= 6)
                        {
                            multislotheader = slotA;
                        }
                        else if (6 * i + j >= 7 && 6 * i + j <= 12)
                        {
                            multislotheader = slotB;
                        }
                        else if (6 * i + j >= 13 && 6 * i + j <= 18)
                        {
                            multislotheader = slotC;
                        }
                        else if (6 * i + j >= 19 && 6 * i + j <= 24)
                        {
                            multislotheader = slotD;
                        }
                        else if (6 * i + j >= 25 && 6 * i + j <= 30)
                        {
                            multislotheader = slotE;
                        }
                        else if (6 * i + j >= 31 && 6 * i + j <= 36)
                        {
                            multislotheader = slotF;
                        }
                        else if (6 * i + j >= 37 && 6 * i + j <= 42)
                        {
                            multislotheader = slotG;
                        }
                        else if (6 * i + j >= 43 && 6 * i + j <= 48)
                        {
                            multislotheader = slotH;
                        }
                        else if (6 * i + j >= 49 && 6 * i + j <= 54)
                        {
                            multislotheader = slotI;
                        }
                        else if (6 * i + j >= 55 && 6 * i + j <= 60)
                        {
                            multislotheader = slotJ;
                        }
                        else if (6 * i + j >= 61 && 6 * i + j <= 66)
                        {
                            multislotheader = slotK;
                        }
                        else if (6 * i + j >= 67 && 6 * i + j <= 72)
                        {
                            multislotheader = slotL;
                        }

                        // Only this single column in the group gets the name; the other visible
                        // columns in the group keep the blank header set above.
                        dgStat.Columns[6*i+j].HeaderText = multislotheader;
                        break;
                    }
                }
            }

            // Cells 1–12 of the channel row get the six channel labels twice. Indices 1–6 use
            // labels 0–5, and 7–12 subtract 7 to reuse them, so cell 9 gets channelFieldADPDCL[2].
            for (int i = 1; i <= 12; i++)
            {
                if (i <= 6)
                {
                    dgStat.Rows[row_channel].Cells[i].Value = channelFieldADPDCL[i - 1];
                }
                else
                    dgStat.Rows[row_channel].Cells[i].Value = channelFieldADPDCL[(i - 7)];

                // A new bold font object is built for every cell written here and in the loop
                // below.
                dgStat.Rows[row_channel].Cells[i].Style.Font = new Font("Segoe UI", 11, FontStyle.Bold);
            }

            // For the remaining groups, j starts at D1_C and steps by six while it is below 72,
            // and cell j+i gets label i-1. Which groups are covered depends on D1_C's value.
            for (int i = 1; i <= 6; i++)
            {
                for (int j = D1_C; j < 72; j = j + 6)
                {
                    dgStat.Rows[row_channel].Cells[j + i].Value = channelFieldADPDCL[i - 1];
                    dgStat.Rows[row_channel].Cells[j + i].Style.Font = new Font("Segoe UI", 11, FontStyle.Bold);
                }
            }
        }


        /// <summary>
        /// UI update
        /// </summary>
        public void UI_Update()
        {
            // Visibility, header setup and resizing all run inside this try, so any failure skips
            // the rest and leaves the columns as far as they were set.
            try
            {

            #region " To make invisible if view is changed in register control "
            // Every data column is hidden first, so columns from an earlier view or selection
            // never stay shown; later steps only turn columns back on.
            for (int i = 1; i <= 73; i++)
            {
                dgStat.Columns[i].Visible = false;
            }
            #endregion

            #region "  PPG data statistics visibility  "

            // The named slot and math columns are only handled when the ADPDCL view is not open.
            if (m_driverclass.is_adpdclopen == false)
            {
                // When slot A is checked, its five columns and the one after the sum are hidden,
                // then each channel whose flag is set is reopened. The column after col_sumA is
                // never reopened in this branch.
                if (uarttransferclass.is_SlotA_checked)
                {
                    dgStat.Columns[col_ch1A].Visible = false;
                    dgStat.Columns[col_ch2A].Visible = false;
                    dgStat.Columns[col_ch3A].Visible = false;
                    dgStat.Columns[col_ch4A].Visible = false;
                    dgStat.Columns[col_sumA].Visible = false;
                    dgStat.Columns[col_sumA+1].Visible = false;

                    if (uarttransferclass.is_ch1_Achecked)
                    {
                        dgStat.Columns[col_ch1A].Visible = true;
                    }
                    if (uarttransferclass.is_ch2_Achecked)
                    {
                        dgStat.Columns[col_ch2A].Visible = true;
                    }
                    if (uarttransferclass.is_ch3_Achecked)
                    {
                        dgStat.Columns[col_ch3A].Visible = true;
                    }
                    if (uarttransferclass.is_ch4_Achecked)
                    {
                        dgStat.Columns[col_ch4A].Visible = true;
                    }
                    if (uarttransferclass.is_chSum_Achecked)
                    {
                        dgStat.Columns[col_sumA].Visible = true;
                    }
                }
                else
                {
                    dgStat.Columns[col_ch1A].Visible = false;
                    dgStat.Columns[col_ch2A].Visible = false;
                    dgStat.Columns[col_ch3A].Visible = false;
                    dgStat.Columns[col_ch4A].Visible = false;
                    dgStat.Columns[col_sumA].Visible = false;
                    dgStat.Columns[col_sumA + 1].Visible = false;
                }

                // Calibrated columns are touched only in the Calibrated view; in any other view
                // they stay hidden from the first loop.
                if (m_driverclass.m_currentview == DriverClass.CurrentView.Calibrated)
                {
                    if (uarttransferclass.is_SlotA_checked_calibrated)
                    {
                        dgStat.Columns[col_ch1A_calibrated].Visible = false;
                        dgStat.Columns[col_ch2A_calibrated].Visible = false;
                        dgStat.Columns[col_ch3A_calibrated].Visible = false;
                        dgStat.Columns[col_ch4A_calibrated].Visible = false;
                        dgStat.Columns[col_sumA_calibrated].Visible = false;
                        dgStat.Columns[col_sumA_calibrated + 1].Visible = false;

                        if (uarttransferclass.is_ch1_Achecked_calibrated)
                        {
                            dgStat.Columns[col_ch1A_calibrated].Visible = true;
                        }
                        if (uarttransferclass.is_ch2_Achecked_calibrated)
                        {
                            dgStat.Columns[col_ch2A_calibrated].Visible = true;
                        }
                        if (uarttransferclass.is_ch3_Achecked_calibrated)
                        {
                            dgStat.Columns[col_ch3A_calibrated].Visible = true;
                        }
                        if (uarttransferclass.is_ch4_Achecked_calibrated)
                        {
                            dgStat.Columns[col_ch4A_calibrated].Visible = true;
                        }
                        if (uarttransferclass.is_chSum_Achecked_calibrated)
                        {
                            dgStat.Columns[col_sumA_calibrated].Visible = true;
                        }
                    }
                    else
                    {
                        dgStat.Columns[col_ch1A_calibrated].Visible = false;
                        dgStat.Columns[col_ch2A_calibrated].Visible = false;
                        dgStat.Columns[col_ch3A_calibrated].Visible = false;
                        dgStat.Columns[col_ch4A_calibrated].Visible = false;
                        dgStat.Columns[col_sumA_calibrated].Visible = false;
                        dgStat.Columns[col_sumA_calibrated + 1].Visible = false;
                    }
                }

                // Slot B follows the same pattern as slot A, hiding its six columns and reopening
                // each channel whose flag is set.
                if (uarttransferclass.is_SlotB_checked)
                {
                    dgStat.Columns[col_ch1B].Visible = false;
                    dgStat.Columns[col_ch2B].Visible = false;
                    dgStat.Columns[col_ch3B].Visible = false;
                    dgStat.Columns[col_ch4B].Visible = false;
                    dgStat.Columns[col_sumB].Visible = false;
                    dgStat.Columns[col_sumB + 1].Visible = false;

                    if (uarttransferclass.is_ch1_Bchecked)
                    {
                        dgStat.Columns[col_ch1B].Visible = true;
                    }
                    if (uarttransferclass.is_ch2_Bchecked)
                    {
                        dgStat.Columns[col_ch2B].Visible = true;
                    }
                    if (uarttransferclass.is_ch3_Bchecked)
                    {
                        dgStat.Columns[col_ch3B].Visible = true;
                    }
                    if (uarttransferclass.is_ch4_Bchecked)
                    {
                        dgStat.Columns[col_ch4B].Visible = true;
                    }
                    if (uarttransferclass.is_chSum_Bchecked)
                    {
                        dgStat.Columns[col_sumB].Visible = true;
                    }
                }
                else
                {
                    dgStat.Columns[col_ch1B].Visible = false;
                    dgStat.Columns[col_ch2B].Visible = false;
                    dgStat.Columns[col_ch3B].Visible = false;
                    dgStat.Columns[col_ch4B].Visible = false;
                    dgStat.Columns[col_sumB].Visible = false;
                    dgStat.Columns[col_sumB + 1].Visible = false;
                }

                if (m_driverclass.m_currentview == DriverClass.CurrentView.Calibrated)
                {
                    if (uarttransferclass.is_SlotB_checked_calibrated)
                    {
                        dgStat.Columns[col_ch1B_calibrated].Visible = false;
                        dgStat.Columns[col_ch2B_calibrated].Visible = false;
                        dgStat.Columns[col_ch3B_calibrated].Visible = false;
                        dgStat.Columns[col_ch4B_calibrated].Visible = false;
                        dgStat.Columns[col_sumB_calibrated].Visible = false;
                        dgStat.Columns[col_sumB_calibrated + 1].Visible = false;

                        if (uarttransferclass.is_ch1_Bchecked_calibrated)
                        {
                            dgStat.Columns[col_ch1B_calibrated].Visible = true;
                        }
                        if (uarttransferclass.is_ch2_Bchecked_calibrated)
                        {
                            dgStat.Columns[col_ch2B_calibrated].Visible = true;
                        }
                        if (uarttransferclass.is_ch3_Bchecked_calibrated)
                        {
                            dgStat.Columns[col_ch3B_calibrated].Visible = true;
                        }
                        if (uarttransferclass.is_ch4_Bchecked_calibrated)
                        {
                            dgStat.Columns[col_ch4B_calibrated].Visible = true;
                        }
                        if (uarttransferclass.is_chSum_Bchecked_calibrated)
                        {
                            dgStat.Columns[col_sumB_calibrated].Visible = true;
                        }
                    }
                    else
                    {
                        dgStat.Columns[col_ch1B_calibrated].Visible = false;
                        dgStat.Columns[col_ch2B_calibrated].Visible = false;
                        dgStat.Columns[col_ch3B_calibrated].Visible = false;
                        dgStat.Columns[col_ch4B_calibrated].Visible = false;
                        dgStat.Columns[col_sumB_calibrated].Visible = false;
                        dgStat.Columns[col_sumB_calibrated + 1].Visible = false;
                    }
                }

                // The raw math column follows is_Math here, but the Calibrated view below decides
                // it again.
                if (uarttransferclass.is_Math)
                {
                    dgStat.Columns[col_Opr].Visible = true;
                }                   
                else
                {
                    dgStat.Columns[col_Opr].Visible = false;
                }

                // In the Calibrated view, the raw math column is shown only when is_Math and
                // is_MathRawdata are both set. For example, is_Math true with is_MathRawdata false
                // hides it, even though the step above showed it.
                if (m_driverclass.m_currentview == DriverClass.CurrentView.Calibrated)
                {
                    if (uarttransferclass.is_Math && uarttransferclass.is_MathRawdata)
                    {
                        dgStat.Columns[col_Opr].Visible = true;
                    }
                    else
                    {
                        dgStat.Columns[col_Opr].Visible = false;
                    }

                    if (uarttransferclass.is_MathCalibrated)
                    {
                        dgStat.Columns[col_Opr_calibrated].Visible = true;
                    }
                    else
                    {
                        dgStat.Columns[col_Opr_calibrated].Visible = false;
                    }
                }
            }

            // This block runs whether or not the ADPDCL view is open. It writes columns 1–12 and
            // 73 by fixed index, replacing any earlier setting of those columns when chipid is at
            // most 0x416.
            if (uarttransferclass.chipid <= 0x416)
            {
                if (uarttransferclass.is_SlotA_checked)
                {
                    dgStat.Columns[1].Visible = false;
                    dgStat.Columns[2].Visible = false;
                    dgStat.Columns[3].Visible = false;
                    dgStat.Columns[4].Visible = false;
                    dgStat.Columns[5].Visible = false;
                    dgStat.Columns[6].Visible = false;
                    // In slot A the channel flags map as ch1→1, ch2→2, L1→3, ch3→4, ch4→5 and
                    // L2→6; slot B uses the same layout shifted by six.
                    if (uarttransferclass.is_ch1_Achecked)
                    {
                        dgStat.Columns[1].Visible = true;
                    }
                    if (uarttransferclass.is_ch2_Achecked)
                    {
                        dgStat.Columns[2].Visible = true;
                    }
                    if (uarttransferclass.is_ch3_Achecked)
                    {
                        dgStat.Columns[4].Visible = true;
                    }
                    if (uarttransferclass.is_ch4_Achecked)
                    {
                        dgStat.Columns[5].Visible = true;
                    }
                    if (uarttransferclass.is_L1_Achecked)
                    {
                        dgStat.Columns[3].Visible = true;
                    }
                    if (uarttransferclass.is_L2_Achecked)
                    {
                        dgStat.Columns[6].Visible = true;
                    }
                }
                else
                {
                    dgStat.Columns[1].Visible = false;
                    dgStat.Columns[2].Visible = false;
                    dgStat.Columns[3].Visible = false;
                    dgStat.Columns[4].Visible = false;
                    dgStat.Columns[5].Visible = false;
                    dgStat.Columns[6].Visible = false;
                }

                if (uarttransferclass.is_SlotB_checked)
                {
                    dgStat.Columns[7].Visible = false;
                    dgStat.Columns[8].Visible = false;
                    dgStat.Columns[9].Visible = false;
                    dgStat.Columns[10].Visible = false;
                    dgStat.Columns[11].Visible = false;
                    dgStat.Columns[12].Visible = false;
                    if (uarttransferclass.is_ch1_Bchecked)
                    {
                        dgStat.Columns[7].Visible = true;
                    }
                    if (uarttransferclass.is_ch2_Bchecked)
                    {
                        dgStat.Columns[8].Visible = true;
                    }
                    if (uarttransferclass.is_ch3_Bchecked)
                    {
                        dgStat.Columns[10].Visible = true;
                    }
                    if (uarttransferclass.is_ch4_Bchecked)
                    {
                        dgStat.Columns[11].Visible = true;
                    }
                    if (uarttransferclass.is_L1_Bchecked)
                    {
                        dgStat.Columns[9].Visible = true;
                    }
                    if (uarttransferclass.is_L2_Bchecked)
                    {
                        dgStat.Columns[12].Visible = true;
                    }
                }
                else
                {
                    dgStat.Columns[7].Visible = false;
                    dgStat.Columns[8].Visible = false;
                    dgStat.Columns[9].Visible = false;
                    dgStat.Columns[10].Visible = false;
                    dgStat.Columns[11].Visible = false;
                    dgStat.Columns[12].Visible = false;
                }

                // Column 73 is the math column in this fixed-index layout.
                if (uarttransferclass.is_Math)
                {
                    dgStat.Columns[73].Visible = true;
                }
                else
                {
                    dgStat.Columns[73].Visible = false;
                }
            }
            #endregion

            #region " ADPD Data statistics "

            // The multi-slot view starts again from all columns hidden, which discards everything
            // set by the blocks above.
            if (m_driverclass.is_adpdclopen == true && uarttransferclass.m_AdpdClCurrentTabName == "MultiSlot View")
            {
                for (int i = 1; i <= 73; i++)
                {
                    dgStat.Columns[i].Visible = false;
                }

                if (uarttransferclass.is_Math)
                {
                    dgStat.Columns[73].Visible = true;
                }
                else
                {
                    dgStat.Columns[73].Visible = false;
                }

                // For slot k, checkboxes slot_List[6k] to slot_List[6k+5] control columns 6k+1 to
                // 6k+6. For example, k = 2 reads slot_List[12..17] and opens columns 13–18. A slot
                // that is inactive or low-power keeps all six columns hidden, whatever its
                // checkboxes say.
                for (int k = 0; k < 12; k++)
                {
                    if (uarttransferclass.cl_settings.active_slot[k] && !uarttransferclass.cl_settings.low_power[k])
                    {
                        // Any checkbox state other than OFF shows the column.
                        if (slot_List[k*6].CheckboxState != CheckBox_ThreeState.CheckBox_State.OFF)
                        {
                            dgStat.Columns[k * 6 + 1].Visible = true;
                        }                            
                        if (slot_List[k * 6 + 1].CheckboxState != CheckBox_ThreeState.CheckBox_State.OFF)
                        {
                            dgStat.Columns[k * 6 + 2].Visible = true;
                        }
                        if (slot_List[k * 6 + 2].CheckboxState != CheckBox_ThreeState.CheckBox_State.OFF)
                        {
                            dgStat.Columns[k * 6 + 3].Visible = true;
                        }
                        if (slot_List[k * 6 + 3].CheckboxState != CheckBox_ThreeState.CheckBox_State.OFF)
                        {
                            dgStat.Columns[k * 6 + 4].Visible = true;
                        }
                        if (slot_List[k * 6 + 4].CheckboxState != CheckBox_ThreeState.CheckBox_State.OFF)
                        {
                            dgStat.Columns[k * 6 + 5].Visible = true;
                        }
                        if (slot_List[k * 6 + 5].CheckboxState != CheckBox_ThreeState.CheckBox_State.OFF)
                        {
                            dgStat.Columns[k * 6 + 6].Visible = true;
                        }
                    }
                }
            }

            #endregion

            // Headers are set up after visibility is final; FormResize comes last because it sums
            // the widths of visible columns only.
            HeaderInitialize();

            FormResize();
            }
            catch (System.Exception ex)
            {
                // The exception is written to the console and passed to ExceptionPrint, and then
                // swallowed, so the caller gets no sign that the update failed.
                System.Console.WriteLine(ex.Message);
                ExceptionPrint.PrintInfo("Exception in Statistics load_size");

            }
        }

        /// <summary>
        /// Default settings
        /// </summary>
        public void DefaultSettings()
        {
            try
            {
            // Restores the capture controls to their starting values and re-enables them.
            btn_Save.BackColor = Color.White;
            // Grab count starts at 1 and the sample window at 200.
            m_sweep.nudGrab.Value = 1;
            nudSampleWindow.Value = 200;
            btn_Update.Enabled = true;
            tb_Comment.Text = "";
            m_sweep.nudGrab.Enabled = true;
            nudSampleWindow.Enabled = true;

            // If the Run button shows the enabled colour, its click handler is called directly
            // with a null sender and null event args. Any use of those arguments in the handler
            // would throw and land in the catch below.
            if (btn_Run.BackColor == enabledClr)
            {
                btn_Run_Click(null, null);
            }

            // The offsets are reset last, after the Run handler has had its turn.
            offsetReset();
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                ExceptionPrint.PrintInfo("Exception in Statistics statistics_default_settings");
            }
        }


        #region " Button Click Events"

        /// <summary>
        /// Resetting the statistics
        /// </summary>
        public void ResetData()
        {
            // Zeroes every offset in the shared transfer object, then clears the grid's statistic
            // cells.
            try
            {
                #region " Data values "
                // Raw and calibrated offsets for both slots' four channels, their sums and the
                // math column are all set to zero.
                uarttransferclass.chA1offset = 0;
                uarttransferclass.chA2offset = 0;
                uarttransferclass.chA3offset = 0;
                uarttransferclass.chA4offset = 0;
                uarttransferclass.sumAoffset = 0;

                uarttransferclass.chB1offset = 0;
                uarttransferclass.chB2offset = 0;
                uarttransferclass.chB3offset = 0;
                uarttransferclass.chB4offset = 0;
                uarttransferclass.sumBoffset = 0;

                uarttransferclass.MathOffset = 0;

                uarttransferclass.chA1offset_calibrated = 0;
                uarttransferclass.chA2offset_calibrated = 0;
                uarttransferclass.chA3offset_calibrated = 0;
                uarttransferclass.chA4offset_calibrated = 0;
                uarttransferclass.sumAoffset_calibrated = 0;

                uarttransferclass.chB1offset_calibrated = 0;
                uarttransferclass.chB2offset_calibrated = 0;
                uarttransferclass.chB3offset_calibrated = 0;
                uarttransferclass.chB4offset_calibrated = 0;
                uarttransferclass.sumBoffset_calibrated = 0;

                uarttransferclass.MathOffset_calibrated = 0;

                // The 72 per-slot multi-slot offsets are cleared separately.
                ResetMultiSlotOffset();

                #endregion

                #region " Resetting the table "

                // Rows 1 to 5 are blanked (j stops below 6) across columns 1–73. Row 0 and column
                // 0 are not touched.
                for (int j = 1; j < 6; j++)
                {
                    for (int i = 1; i <= 73; i++)
                    {
                        dgStat.Rows[j].Cells[i].Value = null;
                    }
                }

                // The offset row is filled with zeros after the blanking, so if row_offset falls
                // within rows 1–5 it ends at 0 rather than empty.
                for (int i = 1; i <= 73; i++)
                {
                    dgStat.Rows[row_offset].Cells[i].Value = 0;
                }

                #endregion
            }
            catch(System.Exception ex)
            {
                // Errors are logged and swallowed, so some offsets can stay zeroed while the table
                // is left partly cleared.
                System.Console.WriteLine(ex.Message);
                ExceptionPrint.PrintInfo("Exception in Statistics offsetReset");
            }
        }

        /// <summary>
        /// Zeroes six raw-data offsets (d1, s1, l1, d2, s2, l2) for each slot A to L, 72 in all,
        /// one per column of the twelve six-column groups. No calibrated offsets are reset here.
        /// </summary>
        private void ResetMultiSlotOffset()
        {
            #region " RawData "

            uarttransferclass.d1OffsetA = 0;
            uarttransferclass.s1OffsetA = 0;
            uarttransferclass.l1OffsetA = 0;
            uarttransferclass.d2OffsetA = 0;
            uarttransferclass.s2OffsetA = 0;
            uarttransferclass.l2OffsetA = 0;

            uarttransferclass.d1OffsetB = 0;
            uarttransferclass.s1OffsetB = 0;
            uarttransferclass.l1OffsetB = 0;
            uarttransferclass.d2OffsetB = 0;
            uarttransferclass.s2OffsetB = 0;
            uarttransferclass.l2OffsetB = 0;

            uarttransferclass.d1OffsetC = 0;
            uarttransferclass.s1OffsetC = 0;
            uarttransferclass.l1OffsetC = 0;
            uarttransferclass.d2OffsetC = 0;
            uarttransferclass.s2OffsetC = 0;
            uarttransferclass.l2OffsetC = 0;

            uarttransferclass.d1OffsetD = 0;
            uarttransferclass.s1OffsetD = 0;
            uarttransferclass.l1OffsetD = 0;
            uarttransferclass.d2OffsetD = 0;
            uarttransferclass.s2OffsetD = 0;
            uarttransferclass.l2OffsetD = 0;

            uarttransferclass.d1OffsetE = 0;
            uarttransferclass.s1OffsetE = 0;
            uarttransferclass.l1OffsetE = 0;
            uarttransferclass.d2OffsetE = 0;
            uarttransferclass.s2OffsetE = 0;
            uarttransferclass.l2OffsetE = 0;

            uarttransferclass.d1OffsetF = 0;
            uarttransferclass.s1OffsetF = 0;
            uarttransferclass.l1OffsetF = 0;
            uarttransferclass.d2OffsetF = 0;
            uarttransferclass.s2OffsetF = 0;
            uarttransferclass.l2OffsetF = 0;

            uarttransferclass.d1OffsetG = 0;
            uarttransferclass.s1OffsetG = 0;
            uarttransferclass.l1OffsetG = 0;
            uarttransferclass.d2OffsetG = 0;
            uarttransferclass.s2OffsetG = 0;
            uarttransferclass.l2OffsetG = 0;

            uarttransferclass.d1OffsetH = 0;
            uarttransferclass.s1OffsetH = 0;
            uarttransferclass.l1OffsetH = 0;
            uarttransferclass.d2OffsetH = 0;
            uarttransferclass.s2OffsetH = 0;
            uarttransferclass.l2OffsetH = 0;

            uarttransferclass.d1OffsetI = 0;
            uarttransferclass.s1OffsetI = 0;
            uarttransferclass.l1OffsetI = 0;
            uarttransferclass.d2OffsetI = 0;
            uarttransferclass.s2OffsetI = 0;
            uarttransferclass.l2OffsetI = 0;

            uarttransferclass.d1OffsetJ = 0;
            uarttransferclass.s1OffsetJ = 0;
            uarttransferclass.l1OffsetJ = 0;
            uarttransferclass.d2OffsetJ = 0;
            uarttransferclass.s2OffsetJ = 0;
            uarttransferclass.l2OffsetJ = 0;

            uarttransferclass.d1OffsetK = 0;
            uarttransferclass.s1OffsetK = 0;
            uarttransferclass.l1OffsetK = 0;
            uarttransferclass.d2OffsetK = 0;
            uarttransferclass.s2OffsetK = 0;
            uarttransferclass.l2OffsetK = 0;

            uarttransferclass.d1OffsetL = 0;
            uarttransferclass.s1OffsetL = 0;
            uarttransferclass.l1OffsetL = 0;
            uarttransferclass.d2OffsetL = 0;
            uarttransferclass.s2OffsetL = 0;
            uarttransferclass.l2OffsetL = 0;

            #endregion
        }
        #endregion

        #region "Resize the window"

        /// <summary>
        /// Window size according to the columns width
        /// </summary>
        public void FormResize()
        {
            // The 50 pixel margin allows for the window frame and row header around the visible
            // columns. For example, visible columns totalling 600 give a window width of 650.
            // The visible widths are summed here: under Mono GetColumnsWidth(Visible) gives 0.
            int WindowWidth = 50;
            // Column 0 also counts when it is visible.
            foreach (DataGridViewColumn column in dgStat.Columns) if (column.Visible) WindowWidth += column.Width;

            // The multi-slot view caps the window's starting width at 890.
            if (m_driverclass.is_adpdclopen && (this.uarttransferclass.m_AdpdClCurrentTabName == "MultiSlot View"))
            {
                // For example, visible columns of 1000 give a WindowWidth of 1050, so MaximumSize
                // allows 1050 while the window opens at 890 and can be widened to show the rest.
                if (WindowWidth > 890)
                {
                    // MaximumSize is set before Width, so the new width is not held back by an
                    // older, smaller limit.
                    MaximumSize = new System.Drawing.Size(WindowWidth, windowHeight);
                    Width = 890;
                }
                else if (MaximumSize.Width > WindowWidth)
                {
                    if (WindowWidth <= 390)
                        MaximumSize = MinimumSize;

                    Width = WindowWidth;
                }
                else
                {
                    MaximumSize = new System.Drawing.Size(WindowWidth, windowHeight);
                    Width = WindowWidth;
                }
            }
            else
            {
                // In other views, any width above 390 becomes both the maximum and the actual
                // width. When the width is 390 or less and the current maximum is not larger,
                // nothing changes.
                if (WindowWidth > 390)
                {
                    MaximumSize = new System.Drawing.Size(WindowWidth, windowHeight);
                    Width = WindowWidth;
                }
                else if (MaximumSize.Width > WindowWidth)
                {
                    // Always true on this branch, since widths above 390 were handled above; the
                    // maximum collapses to the minimum size before the width is set.
                    if (WindowWidth <= 390)
                        MaximumSize = MinimumSize;

                    Width = WindowWidth;
                }
            }
        }

        #endregion
    }
}
