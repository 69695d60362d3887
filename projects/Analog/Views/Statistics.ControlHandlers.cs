/*
 * Drives the statistics form's controls. It toggles continuous and one-shot statistics updates,
 * prepares sweeps from the sweep window, logs results to a text file and edits per-channel offsets
 * in the grid. Most handlers pass state to the streaming side only by writing static fields of
 * uarttransferclass (sample window, update flags, offsets, skip value), so the order in which
 * those fields are set matters more than any return value. Offset edits go through key filtering,
 * then end-of-edit normalisation, then UpdateOffsetValue. offsetReset clears both the static
 * offsets and the grid's offset row. Closing the form restores default control values and hides
 * the form instead of destroying it.
 */
using MetroFramework;
using MetroFramework.Forms;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Analog.Register;
using Analog.DriverClasses;
using Analog.NetworkTransferClass;
using System.Data;
using Analog.Generic;

namespace Analog.Views
{
    public partial class Statistics : MetroForm
    {
        #region StatisticsFunctions

        //Reset the offset read from registers to 0
        public void offsetReset()
        {
            // Any exception part-way through leaves the fields already zeroed at 0 and the rest
            // untouched, since the catch only logs.
            try
            {
                //reset all values of offset to 0

                uarttransferclass.chA1offset = 0.0;
                // Both the raw and the _calibrated copy of every slot A, slot B and math offset
                // are cleared, so no stale calibrated value survives the reset.
                uarttransferclass.chA2offset = 0.0;
                uarttransferclass.chA3offset = 0.0;
                uarttransferclass.chA4offset = 0.0;
                uarttransferclass.sumAoffset = 0.0;
                uarttransferclass.chB1offset = 0.0;
                uarttransferclass.chB2offset = 0.0;
                uarttransferclass.chB3offset = 0.0;
                uarttransferclass.chB4offset = 0.0;
                uarttransferclass.sumBoffset = 0.0;
                uarttransferclass.MathOffset = 0.0;
                uarttransferclass.chA1offset_calibrated = 0.0;
                uarttransferclass.chA2offset_calibrated = 0.0;
                uarttransferclass.chA3offset_calibrated = 0.0;
                uarttransferclass.chA4offset_calibrated = 0.0;
                uarttransferclass.sumAoffset_calibrated = 0.0;
                uarttransferclass.chB1offset_calibrated = 0.0;
                uarttransferclass.chB2offset_calibrated = 0.0;
                uarttransferclass.chB3offset_calibrated = 0.0;
                uarttransferclass.chB4offset_calibrated = 0.0;
                uarttransferclass.sumBoffset_calibrated = 0.0;
                uarttransferclass.MathOffset_calibrated = 0.0;

                
                // Multi-slot offsets are cleared through a separate helper after the per-channel
                // static fields.
                ResetMultiSlotOffset();

                //******************************* Resetting the offset in Statistics Window **************************//

                
                //setting the values of offset to 0

                for (int i = 1; i <= 51; i++)
                {
                    // Only columns 1 to 51 of the offset row are written, so column 0 keeps
                    // whatever it holds. If the grid has fewer columns, the index error lands in
                    // the catch after the static offsets are already cleared.
                    dgStat.Rows[row_offset].Cells[i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                ExceptionPrint.PrintInfo("Exception in Statistics offsetReset");
            }
        }

        // To setup Statistics mode
        public void SetStat_Mode()
        {
            try 
            {

                // A slot counts as active whenever its mode string is anything other than
                // "ADPDDrv_SLOT_OFF". A null mode passes this test and then throws in Contains, so
                // the catch skips the rest of the method, including slot B.
                if (uarttransferclass.current_modeA != "ADPDDrv_SLOT_OFF")
                {
                    // A mode containing "SUM" selects channel 1 alone for this slot.
                    if (uarttransferclass.current_modeA.Contains("SUM"))
                    {
                        uarttransferclass.is_ch1_Achecked = true;
                        uarttransferclass.is_ch2_Achecked = false;
                        uarttransferclass.is_ch3_Achecked = false;
                        uarttransferclass.is_ch4_Achecked = false;
                    }
                    // This test runs after the SUM test, so a mode string containing both "SUM"
                    // and "4CH" ends with all four channels checked. A mode containing neither
                    // leaves the channel flags as they were, but the slot is still marked as
                    // checked.
                    if (uarttransferclass.current_modeA.Contains("4CH"))
                    {
                        uarttransferclass.is_ch1_Achecked = true;
                        uarttransferclass.is_ch2_Achecked = true;
                        uarttransferclass.is_ch3_Achecked = true;
                        uarttransferclass.is_ch4_Achecked = true;
                    }
                    uarttransferclass.is_SlotA_checked = true;
                }
                else
                {
                    // With the slot off, all four channel flags and the sum flag are cleared.
                    uarttransferclass.is_ch1_Achecked = false;
                    uarttransferclass.is_ch2_Achecked = false;
                    uarttransferclass.is_ch3_Achecked = false;
                    uarttransferclass.is_ch4_Achecked = false;
                    uarttransferclass.is_chSum_Achecked = false;
                }

                // Slot B follows the same rules as slot A: "SUM" checks channel 1 only, "4CH"
                // checks all four, and the off mode clears every flag.
                if (uarttransferclass.current_modeB != "ADPDDrv_SLOT_OFF")
                {
                    if (uarttransferclass.current_modeB.Contains("SUM"))
                    {
                        uarttransferclass.is_ch1_Bchecked = true;
                        uarttransferclass.is_ch2_Bchecked = false;
                        uarttransferclass.is_ch3_Bchecked = false;
                        uarttransferclass.is_ch4_Bchecked = false;
                    }
                    if (uarttransferclass.current_modeB.Contains("4CH"))
                    {
                        uarttransferclass.is_ch1_Bchecked = true;
                        uarttransferclass.is_ch1_Bchecked = true;
                        uarttransferclass.is_ch2_Bchecked = true;
                        uarttransferclass.is_ch3_Bchecked = true;
                        uarttransferclass.is_ch4_Bchecked = true;
                    }
                    uarttransferclass.is_SlotB_checked = true;

                }
                else
                {
                    uarttransferclass.is_ch1_Bchecked = false;
                    uarttransferclass.is_ch2_Bchecked = false;
                    uarttransferclass.is_ch3_Bchecked = false;
                    uarttransferclass.is_ch4_Bchecked = false;
                    uarttransferclass.is_chSum_Bchecked = false;
                }
                
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                ExceptionPrint.PrintInfo("Exception in Statistics setstat_mode");
            }
        }
        #endregion
        //Event Handler for reset_offset button
        private void resetOffsetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The form controls and offsets are reset first. Focus then moves to the layout
                // panel so that no grid cell keeps editing focus.
                offsetReset();

                tableLayoutStat.Select();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                ExceptionPrint.PrintInfo("Exception in Statistics bt_OffsetToZero_Click");
            }
        }

        //Event Handler for Statistics Update button 
        private void btn_Update_Click(object sender, EventArgs e)
        {
            try 
            {
                // Both stay 0 unless a valid sweep is started below.
                ushort regaddress = new ushort();
                ushort start_value = new ushort();


                #region Grab
                try
                {
                    // The grab count is read even when the sweep window is closed. A failure here
                    // is only logged and leaves grab_counter as it was.
                    grab_counter = (int)m_sweep.nudGrab.Value;

                }
                catch (Exception info)
                {
                    Console.WriteLine(info.Message);
                }
                #endregion

                #region Sweep
                //Read the Values from Sweep Windows for Upward and Logic for Condition
                if (m_sweep.IsWindowOpen)
                {
                    try 
                    {
                        // Only when the sweep fields pass validation does a sweep begin. The field
                        // group is then locked so its values cannot change mid-sweep.
                        if (m_sweep.validate_sweep_fields()) 
                        {
                            is_sweep_started = true;
                            m_sweep.gb_sweepwindow_layout.Enabled = false;
                            Console.WriteLine("Now in validate field going to Sweep routine task");
                        }
                        else
                        {
                            is_sweep_started = false;
                            // For a normal (non-sweep) update the skip value is forced to 1.
                            uarttransferclass.sweep_skip_value = 1;
                            Console.WriteLine("Now in validate field going to Normal routine task");
                        }

                        if (is_sweep_started)
                        {
                            // The start register and start value are kept in save_register_address
                            // and save_register_value. They are also sent through
                            // I2CRawSetRegisterValue before any sweep step runs.
                            regaddress = (ushort)m_sweep.nud_swp_SReg.Value;
                            start_value = (ushort)m_sweep.nud_swp_start.Value;
                            //read os current values
                            save_register_address = (int)m_sweep.nud_swp_SReg.Value;
                            save_register_value = (int)m_sweep.nud_swp_start.Value;

                            //Set the regesters of ADPD to User start value
                            m_rc.I2CRawSetRegisterValue(regaddress, start_value);

                            //Setting Values for ValueCounter so that according to that the Iteration of loop will be implemented
                            value_counter = (int)((m_sweep.nud_swp_stop.Value - m_sweep.nud_swp_start.Value) / m_sweep.nud_swp_step.Value);
                        }
                        
                    }
                    catch (Exception ex) 
                    {
                        Console.WriteLine(ex);
                    }
                }
            #endregion
            
            //Start the Streaming during Processing the Statistics
            if (m_driverclass.is_playclicked || uarttransferclass.isPlayFromLogADPD_inprogress)
                {
                    // A one-shot update is armed only while streaming or log playback is running.
                    // Run, Update, grab and sample window are locked, and sboolUpdateStats is
                    // raised with the grab iteration count reset to 0. Otherwise the click changes
                    // no flag.
                    btn_Run.Enabled = false;
                    btn_Update.Enabled = false;
                    m_sweep.nudGrab.Enabled = false;
                    nudSampleWindow.Enabled = false;
                    uarttransferclass.sboolUpdateStats = true;
                    statistic_grab_iteration_count = 0;
                    

                }
                #region Grab and SampleWindow 
                //keep sampling window and grab values same
                nudSampleWindow_ValueChanged(null, null);
                #endregion

                
                tableLayoutStat.Select();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                ExceptionPrint.PrintInfo("Exception in Statistics bt_updateStatistics_Click");
            }
        }

        // Sweep Measurement Window
        private void btn_Sweep_Click(object sender, EventArgs e)
        {
            try
            {
                
                try
                {
                    // The sweep window comes from SweepMeasurement.Instance. If it was disposed,
                    // it is fetched again before being shown.
                    if (m_sweep == null)
                    {
                        m_sweep = SweepMeasurement.Instance;
                    }
                    if (!m_sweep.IsWindowOpen)
                    {
                        if (m_sweep.IsDisposed)
                        {
                            m_sweep = SweepMeasurement.Instance;
                        }
                        m_sweep.Refresh();
                        m_sweep.Show();
                        m_sweep.IsWindowOpen = true;
                    }
                    m_sweep.BringToFront();
                }
                catch (Exception ex)
                {
                    Console.WriteLine("**** Exception occurred in Opening Sweeping Measurement Window ****" + ex.Message);
                }
                    // This check runs even if opening the window failed above. The inner catch
                    // only logs, so flow always reaches here.
                    if (m_sweep.IsWindowOpen)
                    {
                        m_sweep.IsWindowOpen = true;
                        // The skip value is copied only when the skip box has text. An empty box
                        // leaves the previous sweep_skip_value in place.
                        if (m_sweep.nud_swp_skip.Text != "")
                        {
                        //signal skipping will be done only when Sweep window is open, in metroformclosing event statistics is shut down. So when doing sweep we still want to do sampling or Skipping.
                            uarttransferclass.sweep_skip_value = (int)m_sweep.nud_swp_skip.Value;
                        }
                        
                    }
                    else
                    {
                        m_sweep.IsWindowOpen = false;
                        // With no open sweep window, skipping falls back to 1, meaning no samples
                        // are skipped.
                        uarttransferclass.sweep_skip_value = 1;
                    }
                
                tableLayoutStat.Select();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                ExceptionPrint.PrintInfo("Exception in Statistics Statistics_KeyUp");
            }
        }

        //Event Handler of button for log_Stats_Data: after choosing the file name the data in datagrid table will be inserted in txt file (csv file)
        private void btn_Save_Click(object sender, EventArgs e)
        {
            try 
            {
                // The button's back colour doubles as its on/off state: disabledClr means logging
                // is off, so this click starts it.
                if (btn_Save.BackColor == disabledClr)
                {
                    btn_Save.BackColor = enabledClr;

                    //Creating the savefiledialog to store the values from table to txt file

                    SaveFileDialog saveFile = new SaveFileDialog();

                    saveFile.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
                    saveFile.FilterIndex = 1;
                    saveFile.RestoreDirectory = true;
                    saveFile.OverwritePrompt = true;
                    saveFile.DefaultExt = "txt";

                    // Files default to a StatsData folder under the user's Personal folder,
                    // created on demand. The suggested name is "StatsData" plus a
                    // month-day-year_hour-minute-second stamp.
                    string StatsDataPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\StatsData";
                    if (!Directory.Exists(StatsDataPath))
                    {
                        Directory.CreateDirectory(StatsDataPath);
                    }
                    saveFile.InitialDirectory = StatsDataPath;
                    saveFile.FileName = "StatsData" + DateTime.Now.ToString("_MMddyy_HHmmss") + ".txt";

                    if (saveFile.ShowDialog() == DialogResult.OK)
                    {
                        currentRawfilePath = saveFile.FileName;
                        // collectRawData is raised before the writer is opened. If opening fails,
                        // the catch lowers it again and restores the off colour.
                        collectRawData = true;
                        try
                        {
                            // The writer appends (second argument true), so picking an existing
                            // file adds to it instead of replacing it.
                            SaveRawDataBuffer = new StreamWriter(currentRawfilePath, true);
                            

                            FileInfo f = new FileInfo(currentRawfilePath);
                            
                            //file is new and is empty
                            if (f.Length == 0)
                            {
                                // savedata_initial is set only when the chosen file is empty,
                                // which marks it as new.
                                savedata_initial = true;
                            }

                        }
                        catch (Exception) 
                        {
                            MetroMessageBox.Show(this, "Can't open the file");
                            btn_Save.BackColor = disabledClr;
                            this.collectRawData = false;
                            
                        }

                    }
                    else
                    {
                        // Cancelling the dialog returns the button to its off state.
                        btn_Save.BackColor = disabledClr;
                        this.collectRawData = false;
                    }
                }
                else
                {
                    // A second click stops logging and disposes the writer if one was opened.
                    btn_Save.BackColor = disabledClr;
                    this.collectRawData = false;

                    if (SaveRawDataBuffer != null)
                    {
                        SaveRawDataBuffer.Dispose();
                    }
                }
                tableLayoutStat.Select();
            }
            catch (Exception ex)
            {
               Console.WriteLine(ex.Message);
                ExceptionPrint.PrintInfo("Exception in Statistics cb_logStats_CheckedChanged");
            }
        }

        //Event Handler to sample window when it changes values
        private void nudSampleWindow_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Invoke runs the assignment on the control's UI thread. That lets other handlers
                // call this method with null arguments to resync the value. If the control has no
                // window handle yet, Invoke throws and the catch logs it.
                nudSampleWindow.Invoke(new MethodInvoker(delegate
                {
                    uarttransferclass.sampleWindow = (int)nudSampleWindow.Value;
                }));
            }
            catch (Exception ex)
            {
               Console.WriteLine(ex.Message);
                ExceptionPrint.PrintInfo("Exception in Statistics Nup1_ValueChanged");
            }
        }

        //Event Handler to Store the value in comment_text field 
        private void tb_Comment_TextChanged(object sender, EventArgs e)
        {
            try 
            {
                // The latest comment text is kept in comment_text on every keystroke.
                comment_text = tb_Comment.Text;
            } 
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                ExceptionPrint.PrintInfo("Exception in Statistics tB_comment_TextChanged");
            }
        }

        private void metroGrid1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // ShortcutsEnabled is switched off, which blocks clipboard shortcuts such as paste
            // that would bypass the key filter.
            e.Control.KeyPress -= new KeyPressEventHandler(Offset_KeyPress);
            ((DataGridViewTextBoxEditingControl)e.Control).ShortcutsEnabled = false;
            // The grid reuses its editing control, so the filter is detached first. It is
            // re-attached only for cells of the offset row whose column differs from row_channel,
            // so other cells accept any key.
            if (dgStat.CurrentCell.RowIndex == row_offset)//Offset Row
            {
                if (dgStat.CurrentCell.ColumnIndex != row_channel)
                {
                    TextBox txtOffset = e.Control as TextBox;
                    if (txtOffset != null)
                    {
                        txtOffset.KeyPress -= new KeyPressEventHandler(Offset_KeyPress);
                        // Removing before adding keeps exactly one subscription however often
                        // editing starts.
                        txtOffset.KeyPress += new KeyPressEventHandler(Offset_KeyPress);
                    }


                }
            }
        }

        private void Offset_KeyPress(object sender, KeyPressEventArgs e)
        {
            try {
                System.Windows.Forms.TextBox txtOffset = (System.Windows.Forms.TextBox)sender;
                // Only control keys (such as backspace), digits, '.' and '-' pass.
                if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && (e.KeyChar != '.') && (e.KeyChar != '-'))
                {
                    e.Handled = true;
                }
                // A second '.' is refused. '-' is accepted only while the box is empty, so it can
                // only lead the number.
                if (e.KeyChar == '.' && txtOffset.Text.IndexOf('.') > -1) e.Handled = true;
                if (e.KeyChar == '-' && txtOffset.Text.Length > 0) e.Handled = true;

                if (char.IsDigit(e.KeyChar)) // if it is a number
                {
                    // This counts the digits after the decimal point in the current text, not at
                    // the caret. For example, "1.23" has 2 decimals, so a further digit is
                    // allowed, while "1.234" has 3, so further digits are refused. This caps input
                    // at three decimal places.
                    if (txtOffset.Text.Contains('.')) // if it contains a decimal
                    {
                        String[] strArray = txtOffset.Text.Split('.'); // Copy the decimal part into an array
                        int i = Convert.ToInt16(strArray[1]);
                       
                        if (strArray[1].Length < 3)
                        {
                            e.Handled = false;
                        }
                        else
                        {
                            e.Handled = true;
                        }
                        
                    }
               
                }

                }
            catch(Exception ex )
            {
                Console.WriteLine(ex.Message);
            }
            

        }

        // Event Handler for Statistics Window Closing 
        private void StatisticsUpdate_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // The form marks itself closed and tells the driver class that statistics are no
                // longer open.
                IsWindowOpen = false;

                m_driverclass.is_statsopen = false;
                btn_Save.BackColor = System.Drawing.Color.White;
                // The grab count, sample window and comment return to their defaults of 1, 200 and
                // empty. The update flag is dropped and the controls are unlocked.
                m_sweep.nudGrab.Value = 1;
                nudSampleWindow.Value = 200;
                tb_Comment.Text = "";
                uarttransferclass.sboolUpdateStats = false;
                btn_Update.Enabled = true;
                m_sweep.nudGrab.Enabled = true;
                nudSampleWindow.Enabled = true;
                btn_Run.Enabled = true;
                // An active continuous run is stopped by calling btn_Run_Click, which toggles it
                // back to off.
                if (btn_Run.BackColor == enabledClr)
                {
                    btn_Run_Click(null, null);
                }

                // Logging stops and the writer is disposed so the file is released.
                collectRawData = false;

                if (SaveRawDataBuffer != null)
                {
                    SaveRawDataBuffer.Dispose();
                }

                IsWindowOpen = false;
                //Sweep
                m_sweep.gb_sweepwindow_layout.Enabled = true;
                // The sweep fields return to defaults: register 0, start 0, down unchecked, skip
                // 10, step 1 and stop 11.
                m_sweep.nud_swp_SReg.Value = 0;
                m_sweep.nud_swp_start.Value = 0;
                m_sweep.cb_swp_updown.Checked = false;
                m_sweep.nud_swp_skip.Value = 10;
                m_sweep.nud_swp_step.Value = 1;
                m_sweep.nud_swp_stop.Value = 11;
                //If Open Close the Stats window not to produce errors
                if (m_sweep.IsWindowOpen)
                {
                    // An open sweep window has its loop counters and sweep flags reset, then it is
                    // hidden.
                    grab_loop = 0;
                    value_loop = 0;
                    is_upward_done = false;
                    is_sweep_started = false;

                    m_sweep.IsWindowOpen = false;
                    m_sweep.Hide();
                }
                this.Hide();
                // Cancelling the close after hiding keeps this instance alive, so it can be shown
                // again with the state just reset.
                e.Cancel = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                ExceptionPrint.PrintInfo("Exception in Statistics Statistics_FormClosing");
            }
        }

        private void metroGrid1_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // The clicked cell becomes current before the button is checked. A header click
                // has index -1, and that throws into the catch.
                dgStat.CurrentCell = dgStat.Rows[e.RowIndex].Cells[e.ColumnIndex];
                dgStat.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
                if (e.Button == MouseButtons.Right)
                {
                    if (dgStat.CurrentCell.IsInEditMode)
                    {
                        // A right-click on a cell being edited sends Escape to cancel the edit
                        // before the menu opens.
                        System.Windows.Forms.SendKeys.Send("{ESC}");
                    }
                    // The context menu is attached only on the offset row, and removed everywhere
                    // else.
                    if (dgStat.CurrentCell.RowIndex == row_offset)
                    {
                        dgStat.ContextMenuStrip = statContextmenu;
                    }
                    else
                    {
                        dgStat.ContextMenuStrip = null;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private void metroGrid1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                dgStat.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = 0;
                Console.WriteLine(ex.Message);
            }
        }

        private void nudGrab_ValueChanged(object sender, EventArgs e)
        {

        }

        private void dgStat_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {


                // Every offset column from 1 to 51 is normalised after any edit, not just the
                // edited cell. A null, ".", "0" or empty value becomes the integer 0 before
                // UpdateOffsetValue runs. For example, a cell left as "." becomes 0.
                for (int i = 1; i <= 51; i++)
                {
                    //check if cell value is null
                    if (dgStat.Rows[row_offset].Cells[i].Value == null)
                    {
                        dgStat.Rows[row_offset].Cells[i].Value = 0;
                        Console.WriteLine("CellEndEdit null");
                    }
                    

                    //check if cell value equals "\."
                    if (dgStat.Rows[row_offset].Cells[i].Value.ToString() == ".")
                    {
                        dgStat.Rows[row_offset].Cells[i].Value = 0;
                    }
                    else
                    {
                        if ((dgStat.Rows[row_offset].Cells[i].Value.ToString() == "0") || (dgStat.Rows[row_offset].Cells[i].Value.ToString() == ""))
                        {
                            dgStat.Rows[row_offset].Cells[i].Value = 0;
                        }
                    }//end else
                }

                UpdateOffsetValue();

                Console.WriteLine("CellEndEdit");
            }
            catch (Exception ex)
            {
                // If normalisation or the update throws, only the edited cell is set back to 0.
                dgStat.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = 0;
                Console.WriteLine(ex.Message);
            }
        }

        private void nudGrab_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void nudSampleWindow_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
               // If the box text was cleared or differs from the committed Value, the text is
               // rewritten from Value. Leaving the box empty therefore shows the last valid number
               // again.
               if ((nudSampleWindow.Text == "") || (nudSampleWindow.Text != nudSampleWindow.Value.ToString()))
               {
                   nudSampleWindow.Text = nudSampleWindow.Value.ToString();
               }
            }
            catch (Exception ex)
            {
               Console.WriteLine(ex.Message); 
            }
        }

        private void nudGrab_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Refusing '-' and '.' limits typed input to non-negative whole numbers.
                if (e.KeyChar == '-' || e.KeyChar == '.')
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                ExceptionPrint.PrintInfo("Exception in Statistics nudGrab_KeyPress");
            }
        }

        private void nudSampleWindow_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Same filter as for the grab box: no sign and no decimal point.
                if (e.KeyChar == '-' || e.KeyChar == '.')
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                ExceptionPrint.PrintInfo("Exception in Statistics nudSampleWindow_KeyPress");
            }
        }

        // Continous update button event gives the Start and Stop button
        public void  btn_Run_Click(object sender, EventArgs e)
        {
            try 
            {
                // count is reset on every toggle, whether starting or stopping.
                count = 0;

                // An off-coloured button means this click starts continuous updating. c_update is
                // raised and sboolUpdateStats is lowered, so a pending one-shot update is dropped.
                // Update and the sweep fields are locked.
                if (btn_Run.BackColor == disabledClr)
                {
                    btn_Update.Enabled = false;
                    uarttransferclass.c_update = true;
                    uarttransferclass.sboolUpdateStats = false;
                    m_sweep.gb_sweepwindow_layout.Enabled = false;
                    btn_Run.BackColor =enabledClr;
                    
                }
                else
                {
                    // Stopping unlocks Update, the sweep fields and the grab box, and lowers
                    // c_update.
                    btn_Run.BackColor = disabledClr;
                    btn_Update.Enabled = true;
                    uarttransferclass.c_update = false;
                    m_sweep.gb_sweepwindow_layout.Enabled = true;
                    m_sweep.nudGrab.Enabled = true;
                }
                // The sample window is resynced in both directions of the toggle.
                nudSampleWindow_ValueChanged(null, null);

            }
            catch (Exception ex)
            {
               Console.WriteLine(ex.Message);
                ExceptionPrint.PrintInfo("Exception in Statistics cb_continousupdate_CheckedChanged");
            }
        }

        private void btn_Run_CheckedChanged(object sender, EventArgs e)
        {
          
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container, if any, before the base form releases
            // its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
