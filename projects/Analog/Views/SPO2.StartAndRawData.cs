/*
 * Starts an SpO2 acquisition session, logs raw samples to a tab-separated text file, and
 * periodically builds a dated path for saving device configuration. OnClickStart checks the slot
 * selection and SpO2 text fields for the open tab and then resets and styles the graphs. It passes
 * each SpO2 setting to uarttransferclass, with m2m2_class.SPO2ActionType set before each write,
 * and finally starts raw data, logging and the DCFG timer before returning the base class result.
 * SaveRawData writes one line per packet only while collectRawData is set, which
 * cb_SaveRawData_CheckedChanged sets once a file is chosen and the register data is saved into it.
 * saveDCFG_Tick stops its own timer and hands a new file path to highlevelwindow.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.ComponentModel.Composition;
using System.Configuration;
using System.Threading;
using Analog.Generic;
using Analog.Views;
using Analog.DriverClasses;
using Analog.NetworkTransferClass;
using ZedGraph;
using System.Linq;
using System.Globalization;

namespace Analog.Views
{
    public partial class SPO2 : TemplateViewClass, IViewsInterface
    {     

        /// <summary>
        /// Returns false to refuse the start when the open tab has no usable slot selection or the
        /// SpO2 fields are empty. If a settings conversion or write fails, it stops the session and
        /// returns false. Otherwise it returns the base class result, including after any other
        /// exception, which is only logged.
        /// </summary>
        protected override bool OnClickStart(ref Analog.DriverClasses.DriverClass.CurrentView currentview)
        {
            // Set only while the SpO2 settings are being converted and written, so the catch knows
            // whether a partly configured session must be stopped.
            bool spo2SettingsPending = false;
            try
            {
                if (string.Equals(m_CurrentTabName, "Time View"))
                {
                    // The Time View needs at least one of the three slot numbers to be non-zero,
                    // where zero means no slot.
                    if ((uarttransferclass.CoolidgeStream1_SlotNum == 0) && (uarttransferclass.CoolidgeStream2_SlotNum == 0) && (uarttransferclass.CoolidgeImpuleStream1_SlotNum==0))
                    {
                         MetroFramework.MetroMessageBox.Show(this, "Please select a slot in slot selection to view graph", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                         m_udp.is_ADPDCL_SlotsOFF = true;
                        
                        return false;
                    }
                }
                else if (string.Equals(m_CurrentTabName, "MultiSlot View"))
                {
                    // The MultiSlot View needs at least one graph control built from the slot
                    // selection.
                    if (graphcontrol_list.Count == 0)
                    {
                        MetroFramework.MetroMessageBox.Show(this, "Please select atleast one slot channel in slot selection window to see the graph", "No Slot channel Selected", MessageBoxButtons.OK, MessageBoxIcon.Warning);                       
                        return false;
                    }
                    else if (lowPowerGetslot_List.Count == 0 || (m2m2_class.GetImpulseSlot_List.Count == lowPowerGetslot_List.Count))
                    {
                        // This return shows no message; it covers an empty low-power slot list and
                        // a list whose count equals the impulse slot count.
                        return false;
                    }                                                 

                    //multi slot view math function operation
                    if (m_MSoperation.is_MSOperationgraph_opened)
                    {
                        // An unbalanced expression only raises a warning and does not stop the
                        // start.
                        bool isbalanced =  m_Operation.CheckForBalancedBracketing(m_Operation.tbOprEqn.Text);
                        if(!isbalanced)
                        {
                            MetroFramework.MetroMessageBox.Show(this, "Please verify the correctness of parenthesis in math expression", "MathExpression is not valid", MessageBoxButtons.OK, MessageBoxIcon.Warning);                       
                        }
                        else
                        m_Operation.is_parenthesis_balanced = true;
                      
                    }                   

                }
          
                //Check valid SPO2 configuration
            if ((tb_initialSpO2.Text == "") || (tb_windowSize.Text == ""))
			{
				MetroFramework.MetroMessageBox.Show(this, "Please enter Initial SpO2 and Window size", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                
				return false;
			}

            // Greys every unselected tab header and whitens the selected one, so the running tab
            // stands out.
            foreach (MetroFramework.Controls.MetroTabPage page in tabXYIGraphControl.TabPages)
            {
                if (page != tabXYIGraphControl.SelectedTab)
                {
                    SetTabHeader(page, Color.Gray);
                }
            }
            SetTabHeader(tabXYIGraphControl.SelectedTab, Color.White);

            // Clears the flag that the Time View check sets when no slot is selected.
            m_udp.is_ADPDCL_SlotsOFF = false;
            // ApplicationType stays APP_SPO2 until the SpO2 settings below have been written, and
            // is then set back to APP_ACQUISITION.
            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_SPO2;
            currentview = DriverClass.CurrentView.EnumSpO2;

            ////For Saving the data in DCFG file.
            m_driverclass.is_spo2open = true;

            PowerCalculationThreadStart();

            string bcolor = ConfigurationManager.AppSettings["BG_COLOR"];

            // Initialization of zedgraph controls
            zedGraph_ADPD.IsSampleCountEnabled = false;
            zedGraph_double_slot.IsSampleCountEnabled = false;
            zedGraph_multislot.IsSampleCountEnabled = false;
            zedGraph_ROR.IsSampleCountEnabled = false;
            zedGraph_ADPD.IsLineWidthEnabled = true;
            zedGraph_double_slot.IsLineWidthEnabled = true;
            zedGraph_multislot.IsLineWidthEnabled = true;
            zedGraph_ROR.IsLineWidthEnabled = true;
     
            // The three panes are emptied before ZedgraphCurve rebuilds their curves, so a restart
            // does not keep the previous session's curves.
            Thread.Sleep(1);
            zedGraph_ADPD.GraphPane.CurveList.Clear();
            zedGraph_double_slot.GraphPane.CurveList.Clear();
            zedGraph_ROR.GraphPane.CurveList.Clear();

            // Brings the multislot buffer up to date before the curves are created from the
            // current selection.
            UpdateMultiSlotBuffer();
			
            // Creation different zedgraphs  
            ZedgraphCurve();

            // Stopped before started, as in the ADPDCL view: a sample handed on after the last Stop makes the
            // math graph's curve again, and a start alone would add a second.
            m_MSoperation.OnClickStop_MSoperation();
            m_MSoperation.OnClickStart_MSopeartion();
            m_MSoperation.MSOprGraph_Redraw();                      

            #region ZedGraph Settings
            //Default axes settings
            DataXYPane.YAxisList[0].MajorTic.IsOpposite = false;
            DataXYPane.YAxisList[0].MinorTic.IsOpposite = false;
            DataXYPane.YAxisList[1].MajorTic.IsOpposite = false;
            DataXYPane.YAxisList[1].MinorTic.IsOpposite = false;
            DataXYPane.XAxis.MajorTic.IsOpposite = false;
            DataXYPane.XAxis.MinorTic.IsOpposite = false;
            DataXYPane.XAxis.MinorTic.IsAllTics = false;
            DataXYPane.XAxis.MajorTic.IsAllTics = false; ;
            DataXYPane.YAxisList[0].MajorTic.IsAllTics = true;
            DataXYPane.YAxisList[0].MinorTic.IsAllTics = true;
            DataXYPane.X2Axis.MajorTic.IsOpposite = false;
            DataXYPane.X2Axis.MinorTic.IsOpposite = false;
            DataXYPane.X2Axis.MinorTic.IsAllTics = false;
            DataXYPane.X2Axis.MajorTic.IsAllTics = false;

            //Default gridlines settings
            if (ConfigurationManager.AppSettings["SHOW_GRAPH_GRID"] == "DISABLE")
            {
                // Major and minor grid lines are turned on for the three main panes when the
                // SHOW_GRAPH_GRID setting equals DISABLE.
                DataXYPane.XAxis.MajorGrid.IsVisible = true;
                DataXYPane.YAxis.MajorGrid.IsVisible = true;
                DataXYPane.XAxis.MinorGrid.IsVisible = true;
                DataXYPane_Double_Slot.XAxis.MajorGrid.IsVisible = true;
                DataXYPane_Double_Slot.YAxis.MajorGrid.IsVisible = true;
                DataXYPane_Double_Slot.XAxis.MinorGrid.IsVisible = true;
                DataXYPane_ROR.XAxis.MajorGrid.IsVisible = true;
                DataXYPane_ROR.YAxis.MajorGrid.IsVisible = true;
                DataXYPane_ROR.XAxis.MinorGrid.IsVisible = true;
            }
      
            DataXYPane_Double_Slot.YAxisList[0].MajorTic.IsOpposite = false;
            DataXYPane_Double_Slot.YAxisList[0].MinorTic.IsOpposite = false;
            DataXYPane_Double_Slot.XAxis.MajorTic.IsOpposite = false;
            DataXYPane_Double_Slot.XAxis.MinorTic.IsOpposite = false;
            DataXYPane_Double_Slot.XAxis.MinorTic.IsAllTics = false;
            DataXYPane_Double_Slot.XAxis.MajorTic.IsAllTics = false;
            DataXYPane_Double_Slot.YAxisList[0].MajorTic.IsAllTics = true;
            DataXYPane_Double_Slot.YAxisList[0].MinorTic.IsAllTics = true;
            
            // Symbol fills for every stream/channel curve are set to Bisque and switched off, so
            // curves draw without filled markers.
            Dark1_stream1_ch1.Symbol.Fill = new Fill(Color.Bisque, false);
            Signal1_stream1_ch1.Symbol.Fill = new Fill(Color.Bisque, false);
            Lit1_stream1_ch1.Symbol.Fill = new Fill(Color.Bisque, false);

            Dark2_stream1_ch2.Symbol.Fill = new Fill(Color.Bisque, false);
            Signal2_stream1_ch2.Symbol.Fill = new Fill(Color.Bisque, false);
            Lit2_stream1_ch2.Symbol.Fill = new Fill(Color.Bisque, false);

            Dark1_stream2_ch1.Symbol.Fill = new Fill(Color.Bisque, false);
            Signal1_stream2_ch1.Symbol.Fill = new Fill(Color.Bisque, false);
            Lit1_stream2_ch1.Symbol.Fill = new Fill(Color.Bisque, false);

            Dark2_stream2_ch2.Symbol.Fill = new Fill(Color.Bisque, false);
            Signal2_stream2_ch2.Symbol.Fill = new Fill(Color.Bisque, false);
            Lit2_stream2_ch2.Symbol.Fill = new Fill(Color.Bisque, false);

            // Graph Background color setting
            DataXYPane.Chart.Fill = new Fill(Color.FromName(bcolor), Color.FromName(bcolor),50.0f);
            DataXYPane.Fill = new Fill(Color.FromName(bcolor),Color.FromName(bcolor), 45f);            
            DataXYPane_Double_Slot.Chart.Fill = new Fill(Color.FromName(bcolor), Color.FromName(bcolor), 50.0f);
            DataXYPane_Double_Slot.Fill = new Fill(Color.FromName(bcolor), Color.FromName(bcolor), 45f);

            //RoR view assignment
            DataXYPane_ROR.YAxisList[0].MajorTic.IsOpposite = false;
            DataXYPane_ROR.YAxisList[0].MinorTic.IsOpposite = false;
            DataXYPane_ROR.XAxis.MajorTic.IsOpposite = false;
            DataXYPane_ROR.XAxis.MinorTic.IsOpposite = false;
            DataXYPane_ROR.XAxis.MinorTic.IsAllTics = false;
            DataXYPane_ROR.XAxis.MajorTic.IsAllTics = false;
            DataXYPane_ROR.YAxisList[0].MajorTic.IsAllTics = true;
            DataXYPane_ROR.YAxisList[0].MinorTic.IsAllTics = true;
            DataXYPane_ROR.Chart.Fill = new Fill(Color.FromName(bcolor), Color.FromName(bcolor), 50.0f);
            // The RoR pane's outer area is white while its chart area uses the configured
            // background color.
            DataXYPane_ROR.Fill = new Fill(Color.White, Color.White, 45f);

            // The RoR Y axis autoscales in both directions, so its range follows the data.
            DataXYPane_ROR.YAxis.Scale.MaxAuto = true;
            DataXYPane_ROR.YAxis.Scale.MinAuto = true;
            RoRLine.Symbol.Fill = new Fill(Color.Bisque, false);

            #endregion

            // AxisChange recomputes the axis scales after the pane changes above.
            zedGraph_ADPD.AxisChange();
            zedGraph_double_slot.AxisChange();
            
            //////SpO2 BPM Calculation related variables/////
            iMotion = 0;

            lbl_ror.Visible = true;
            // Shows the initial SpO2 value with two decimal places until a calculated value
            // replaces it, for example 98 becomes 98.00.
            lbl_spo2.Text = tb_initialSpO2.Text + ".00";
            lbl_spo2.Visible = true;

            cmbOverlapOpr.Enabled = false;
            UVCalculation.isuVInitDone = false;
            // The SpO2 parameter groups are locked during the session, so the values written to
            // the device below cannot change mid-run.
            gb_initialspo2.Enabled = false;
            gb_windowsize.Enabled = false;
            gb_motionTH.Enabled = false;
            gb_PDSelect.Enabled = false;
            gb_slope.Enabled = false;
            gb_shift.Enabled = false;

            // The current and previous motion flags start out different from each other.
            motionActivity = false;
            motionActivityPrev = true;
            ZedgraphDefaultThickness();                   
            highlevelwindow.RefreshCopyPasteEvent();
           
            // Each setting below follows the same pattern: set SPO2ActionType to say which
            // parameter is meant, then pass the value to the same write call.
            m2m2_class.SPO2ActionType = M2M2CommandSerializer.SPO2_ACTION_TYPE.INITIAL_SPO2;
            if ((tb_initialSpO2.Text == ""))
            {
                tb_initialSpO2.Text = "98";                
            }         
            // Convert.ToUInt16 throws if the text is not numeric or is outside 0 to 65535. The
            // catch below then skips every later step and the start is refused.
            spo2SettingsPending = true;
            initialSpO2 = Convert.ToUInt16(tb_initialSpO2.Text);
            uarttransferclass.WriteRegisters_SpO2(initialSpO2);

            m2m2_class.SPO2ActionType = M2M2CommandSerializer.SPO2_ACTION_TYPE.WINDOW_SIZE;          
            if (tb_windowSize.Text == "")
            {
                tb_windowSize.Text = "10";              
            }            
            windowSize = Convert.ToUInt16(tb_windowSize.Text);
            uarttransferclass.WriteRegisters_SpO2(windowSize);

            m2m2_class.SPO2ActionType = M2M2CommandSerializer.SPO2_ACTION_TYPE.PD_SELECT;
            // Packs two indices into one 16-bit value; on little-endian hosts the PD index is the
            // low byte and the channel index the high byte, so PD index 2 with channel index 1
            // gives 0x0102, which is 258. A SelectedIndex of -1 casts to 255.
            byte[] array = new byte[2];
            array[1] = (byte)cmb_CHSelect.SelectedIndex;
            array[0] = (byte)cmb_PDSelect.SelectedIndex;
            pdSelect = BitConverter.ToUInt16(array, 0);
            uarttransferclass.WriteRegisters_SpO2(pdSelect);

            // An empty motion threshold falls back to 100000 and is parsed as a 32-bit integer.
            if ((tb_MotionTH.Text == ""))
            {
                tb_MotionTH.Text = "100000";              
            }    
             motionThreshold = Convert.ToInt32(tb_MotionTH.Text);
            uarttransferclass.Set_ActivitySpO2(motionThreshold);

            if ((tb_slope.Text == ""))
            {
                tb_slope.Text = "-42.5443";              
            }    
            double slope = Convert.ToDouble(tb_slope.Text);
            uarttransferclass.Set_CalibrationSlope_SpO2(slope);

            if (tb_shift.Text == "")
            {
                tb_shift.Text = "0";               
            }           
            double shift = Convert.ToDouble(tb_shift.Text);
            uarttransferclass.Set_CalibrationShift_SpO2(shift);            
            // All settings were written, so later exceptions no longer stop the session.
            spo2SettingsPending = false;

           MS_GraphDeinit();
           ResetQOffsetAverage();

            SetLineWidthEnabled(true);
            m_driverclass.is_spo2_playclicked = true;
            // Restores APP_ACQUISITION before raw data starts.
            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_ACQUISITION;

            if (string.Equals(m_CurrentTabName, "Time View"))
            {
                // Starts raw data only if a slot is still selected; the slot combos are then
                // locked until the session ends.
                if ((uarttransferclass.CoolidgeStream1_SlotNum != 0) || (uarttransferclass.CoolidgeStream2_SlotNum != 0) || (uarttransferclass.CoolidgeImpuleStream1_SlotNum != 0))
                {
                    if (isLogEnabled)
                    {
                        LogOption(isLogEnabled); 
                    }
               
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_ACQUISITION;
                    m_driverclass.Start_RawData();
                    cmb_getSlot_A.Enabled = false;
                    cmb_getSlot_B.Enabled = false;
                    cmbOverlapOpr.Enabled = false;
                    cmb_getImpulseSlot.Enabled = false;                  
                    
                }
                else return false;             
              
                // The µV parameters are refreshed only when the single-slot or double-slot graph
                // shows µV units.
                if (zedGraph_ADPD.IsUnituV || zedGraph_double_slot.IsUnituV)
                    UpdateUVParameter();            
            }
            else if (string.Equals(m_CurrentTabName, "MultiSlot View"))
            {
                // MultiSlot starts only with a non-empty low-power slot list; it uses the
                // multi-slot log option and sets both stream modes to Coolidge.
                if (lowPowerGetslot_List.Count != 0)
                {
                    if (isLogEnabled)
                    {
                        MultiLogOption(isLogEnabled);
                    }
                    
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_ACQUISITION;
                    m_driverclass.Start_RawData();
                    cmb_getSlot_A.Enabled = false;
                    cmb_getSlot_B.Enabled = false;
                    cmbOverlapOpr.Enabled = false;
                    cmb_getImpulseSlot.Enabled = false;
                    
                }
                else return false;
              
                uarttransferclass.current_modeA = "Coolidge";
                uarttransferclass.current_modeB = "Coolidge";
                
            }

            // Marks the session as playing and not paused before the window's rate counters and
            // controls are refreshed.
            m_Pause = false;
            is_play_started = true;

            highlevelwindow.StartOdRCount();
            highlevelwindow.Reset_ODRMeasurement();
            highlevelwindow.UpdateSamplingFrequency();
            highlevelwindow.RefreshViewControl();
            highlevelwindow.Update_SlotEnable();
            // Stores the current sequence numbers as the starting point for the window's later
            // comparisons.
            highlevelwindow.prev_seqN_A = uarttransferclass.SeqNum_A;
            highlevelwindow.prev_seqN_B = uarttransferclass.SeqNum_B;
            // A change in plot selection since the previous start sets Stats.savedata_initial; the
            // current selection is then stored for the next comparison.
            if ((uarttransferclass.prev_plotA_CL != uarttransferclass.plot_a) || (uarttransferclass.prev_plotB_CL != uarttransferclass.plot_b))
            {
                Stats.savedata_initial = true;
            }
            uarttransferclass.prev_plotA_CL = uarttransferclass.plot_a;
            uarttransferclass.prev_plotB_CL = uarttransferclass.plot_b;

            if (isLogEnabled)
            {
                toolStripLoggingStatus.Text = "Logging Started...";
            }

            mathOperationInst.CreateAllFilterTypeInstance();
            ssTemplateView.Refresh();

            base.UpdatePatternProperties(ref slot);

            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_ACQUISITION;

            // Every Y axis of zedGraphControl1 autoscales, and its scale labels are turned 90
            // degrees.
            foreach (YAxis axis in (zedGraphControl1.GraphPane.YAxisList))
            {
                axis.Scale.MaxAuto = true;
                axis.Scale.MinAuto = true;
                axis.Scale.FontSpec.Angle = 90f;
            }

            // Add some register to save into the DCFG.
            foreach (int reg in SaveDCFGList)
            {
                // Adds each register in SaveDCFGList only once, so repeated starts do not
                // duplicate entries.
                if (!uarttransferclass.registersToSave.Contains((ushort)reg))
                {
                    uarttransferclass.registersToSave.Add((ushort)reg);
                }
            }

            int timerInterval = 0;
            string tmpInterval = ConfigurationManager.AppSettings["SAVEDCFG_TIMER"];
            // SAVEDCFG_TIMER is read as a 16-bit integer, so a value over 32767 or non-numeric
            // text throws into the catch below.
            timerInterval = System.Convert.ToInt16(tmpInterval);
            // Start the DCFG save timer.
            saveDCFGTimer.Stop();
            // Removing the handler before adding it keeps exactly one subscription, however many
            // times Start is clicked.
            saveDCFGTimer.Tick -= new EventHandler(saveDCFG_Tick);
            saveDCFGTimer.Tick += new EventHandler(saveDCFG_Tick);
            saveDCFGTimer.Interval = timerInterval;
            saveDCFGTimer.Start();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                // Only failures inside the settings block stop the session; an exception elsewhere
                // falls through to the base start.
                if (spo2SettingsPending)
                {
                    OnClickStop();
                    return false;
                }
            }

            return base.OnClickStart(ref currentview);
        }
        #region From SPO2 Control.cs

        /// <summary>
        /// Recomputes the graph axes when the view moves; errors are only logged.
        /// </summary>
        private void ADPDCL_LocationChanged(object sender, EventArgs e)
        {
            try
            {
                RefreshGraphAxis();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in RefreshingGraphAxis : " + ex.Message);
            }
        }

        /// <summary>
        /// Event Handler for Math Graph Option Click
        /// </summary>
        private void btn_MathGraph_Click(object sender, EventArgs e)
        {
            // The first click marks the math graph as open in both operation objects and in
            // uarttransferclass, checks the expression's brackets and shows the window; later
            // clicks only focus and raise it.
            try
            {
                if (!m_MSoperation.is_MSOperationgraph_opened)
                {
                    m_MSoperation.is_MSOperationgraph_opened = true;
                    m_Operation.is_MSMathgraph_opened = true;
                    uarttransferclass.is_Math = true;
                    Stats.UI_Update();

                    bool IsBalanced = m_Operation.CheckForBalancedBracketing(m_Operation.tbOprEqn.Text);                
                if(!IsBalanced)
                {
                    // An unbalanced expression still opens the window after the warning.
                    MetroFramework.MetroMessageBox.Show(this, "Please verify the correctness of parenthesis in math expression", "MathExpression is not valid", MessageBoxButtons.OK, MessageBoxIcon.Warning);                       
                }
                else
                m_Operation.is_parenthesis_balanced = true;
                
                  
                    m_MSoperation.Show();
                }
                gb_MSmathgraph.Select();
                m_MSoperation.BringToFront();
            }
           
            catch (System.Exception exc)
            {
                Console.WriteLine(exc.Message);
            }

        }
        #endregion

		#region PPG
        /// <summary>
        /// Saving the raw output of ADPD in tab format
        /// </summary>
        private void cb_SaveRawData_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Checking the box asks for a target file; unchecking it ends collection and
                // resets the saved sample count.
                if (cb_SaveRawData.Checked == true)
                {
                    using (SaveFileDialog dlg = new SaveFileDialog())
                    {
                        dlg.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
                        // FilterIndex is 1-based, so 1 selects the text-file filter.
                        dlg.FilterIndex = 0x01;
                        dlg.RestoreDirectory = true;
                        dlg.OverwritePrompt = true;
                        dlg.DefaultExt = "txt";

                        // Files default to a DataLogs folder under the user's Personal folder,
                        // which is created if absent.
                        string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\DataLogs";
                        if (!Directory.Exists(path))
                        {
                            Directory.CreateDirectory(path);
                        }
                        dlg.InitialDirectory = path;
                        // Default name is ADPD plus month, day, two-digit year and 24-hour time,
                        // for example ADPD_060218_100814.txt.
                        dlg.FileName = "ADPD" + DateTime.Now.ToString("_MMddyy_HHmmss") + ".txt";

                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            // Register values are written to the file first; the writer is then
                            // opened in append mode, so raw lines follow the register data.
                            if (m_cfgsupport.SaveRegData(dlg.FileName))    //Save the register values into the file
                            {
                                currentRawfilePath = dlg.FileName;
                                collectRawData = true;
                                SaveRawDataBuffer = new StreamWriter(currentRawfilePath, true);
                                savedata_initial = true;
                            }

                            else
                            {
                                collectRawData = false;
                                // Unchecking the box from code raises this handler again and runs
                                // its unchecked branch.
                                if (cb_SaveRawData.Checked == true)
                                    cb_SaveRawData.Checked = false;
                            }
                        }
                        else
                        {
                            // A cancelled dialog unchecks the box, so the checkbox never shows
                            // logging that is not active.
                            cb_SaveRawData.Checked = false;
                            collectRawData = false;
                        }
                    }
                }

                else if (cb_SaveRawData.Checked == false)
                {
                    collectRawData = false;
                    SAVE_SAMPLECOUNT = 0;
                    // The writer is disposed only if one was ever opened.
                    if (SaveRawDataBuffer != null)
                        SaveRawDataBuffer.Dispose();
                }
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
            }
        }

        /// <summary>
        /// Save the CoolidgeDataPacket to the file
        /// </summary>
        /// <param name="datapacket">Save the Data packet output to the file</param>
        public void SaveRawData(CoolidgeDataPacket datapacket, DataPacketClass datapacket_CL, PlotData plotData)
        {
            // Each call writes one line only while collectRawData is set; otherwise the packet is
            // ignored.
            if (collectRawData)
            {
                try
                {
                    String str = "";

                    double data1_ch1 = 0, signal1_ch1 = 0, lit1_ch1 = 0;
                    double data1_ch2 = 0, signal1_ch2 = 0, lit1_ch2 = 0;

                    double data2_ch1 = 0, signal2_ch1 = 0, lit2_ch1 = 0;
                    double data2_ch2 = 0, signal2_ch2 = 0, lit2_ch2 = 0;

                    // Channels not selected in plotData are written as 0, so every line keeps the
                    // same twelve data columns.
                    if (plotData.isPlotA_CH1)
                    {
                        data1_ch1 = datapacket.strm1_D1;
                        signal1_ch1 = datapacket.strm1_S1;
                        lit1_ch1 = datapacket.strm1_L1;
                    }

                    if (plotData.isPlotA_CH2)
                    {
                        data1_ch2 = datapacket.strm1_D2;
                        signal1_ch2 = datapacket.strm1_S2;
                        lit1_ch2 = datapacket.strm1_L2;
                    }

                    if (plotData.isPlotB_CH1)
                    {

                        data2_ch1 = datapacket.strm2_D1;
                        signal2_ch1 = datapacket.strm2_S1;
                        lit2_ch1 = datapacket.strm2_L1;

                    }

                    if (plotData.isPlotB_CH2)
                    {

                        data2_ch2 = datapacket.strm2_D2;
                        signal2_ch2 = datapacket.strm2_S2;
                        lit2_ch2 = datapacket.strm2_L2;
                    }

                    // Slot numbers are 1-based, and slot 0 means none: it reads no timestamp.
                    double coolidgeTimestamp1 = 0;
                    if (uarttransferclass.CoolidgeStream1_SlotNum > 0)
                        coolidgeTimestamp1 = datapacket_CL.CoolidgeTimestamp[uarttransferclass.CoolidgeStream1_SlotNum - 1];
                    double coolidgeTimestamp2 = 0;
                    // When stream B is plotted, its timestamp starts as stream A's and is replaced
                    // by stream B's own when its slot is set. For example, slot 3 reads
                    // CoolidgeTimestamp[2].
                    if (plotData.isPlotB_CH1 || plotData.isPlotB_CH2)
                    {
                        coolidgeTimestamp2 = coolidgeTimestamp1;
                    }
                    if (uarttransferclass.CoolidgeStream2_SlotNum > 0)
                        coolidgeTimestamp2 = datapacket_CL.CoolidgeTimestamp[uarttransferclass.CoolidgeStream2_SlotNum - 1];

                    // Fourteen fields, each right-aligned to at least five characters and
                    // tab-separated: four D/S/L triples in stream-channel order, then the two raw
                    // timestamps.
                    str = String.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}\t{9,5}\t{10,5}\t{11,5}\t{12,5}\t{13,5}",
                        //Stream1 CH1 data
                        data1_ch1.ToString(),
                                             signal1_ch1.ToString(),
                                             lit1_ch1.ToString(),

                        //Stream1 CH2 data
                        data1_ch2.ToString(),
                        signal1_ch2.ToString(),
                        lit1_ch2.ToString(),

                        //Stream2 CH1 data
                        data2_ch1.ToString(),
                        signal2_ch1.ToString(),
                        lit2_ch1.ToString(),

                        //Stream2 CH2 data
                        data2_ch2.ToString(),
                        signal2_ch2.ToString(),
                        lit2_ch2.ToString(),

                        coolidgeTimestamp1.ToString(),
                        coolidgeTimestamp2.ToString()
                    );

                    // A timestamp of -1 writes Not valid instead of a tick value; this adds two
                    // more columns, for sixteen in all.
                    if (coolidgeTimestamp1 != -1)
                    {
                        str += "\t" + uarttransferclass.tickCalculation(coolidgeTimestamp1);
                    }
                    else
                    {
                        str += "\tNot valid";
                    }

                    if (coolidgeTimestamp2 != -1)
                    {
                        str += "\t" + uarttransferclass.tickCalculation(coolidgeTimestamp2);
                    }
                    else
                    {
                        str += "\tNot valid";
                    }

                    try
                    {
                        // Flushing after every line keeps the file current even if the application
                        // closes without disposing the writer.
                        SaveRawDataBuffer.WriteLine(str);
                        SaveRawDataBuffer.Flush();
                    }
                    catch (Exception exc2)
                    {
                        // A write failure is logged here, separately from formatting failures in
                        // the outer catch.
                        Console.WriteLine("Raw data file saving exception = " + exc2);
                    }
                }


                catch (Exception e)
                {
                    Console.WriteLine("Exception in Coolidge SaveRawData : " + e);
                }
            }
        }
        /// <summary>
        /// Runs once per start, since it stops its own timer and only OnClickStart starts it. It
        /// encodes the current time as month-day plus four hex digits, decodes that back into a
        /// yyMMdd_hhmmtt name, and passes the path to highlevelwindow.
        /// </summary>
        public void saveDCFG_Tick(Object sender, EventArgs e)
        {
            try
            {
                saveDCFGTimer.Stop();

                DateTime dt = DateTime.Now;
                string tmpMonDate = dt.ToString("MMdd");
                string tmpHrMin = dt.ToString("HHmm");
                string tmpSec = dt.ToString("ss");

                int secValue;

                // Only the tens digit of the seconds is kept, so the encoded time has a resolution
                // of ten seconds.
                secValue = Convert.ToInt16(tmpSec); // Eg: '14' sec
                secValue = secValue / 10;           // Eg: '14' sec / '10' = '01'
                // The appended digit has no leading zero: at 10:08:14, 1008 plus 1 gives 10081.
                tmpHrMin = tmpHrMin + secValue.ToString();      //Append sec value with HrMin eg: '1008'+'01' = '100801'
                Int64 combinedTime = Convert.ToInt64(tmpHrMin);
                // 10081 becomes hex 2761; the largest value, 23595 at 23:59:5x, is 5C2B, so four
                // hex digits always suffice. With date 0602 the name becomes 06022761.dcfg.
                string issueTime = combinedTime.ToString("X").PadLeft(4, '0');
                issueTime = tmpMonDate + issueTime;

                issueTime = Path.ChangeExtension(issueTime, ".dcfg");
                cfg_filename = issueTime;

                CfgDir = uarttransferclass.CfgDir;

                // Characters 4 to 7 are the hex time, read back as 10081 in the example.
                time = cfg_filename.Substring(4, 4);
                Console.WriteLine("time: " + time);

                int timeValue; // tmp variable
                timeValue = Convert.ToInt32(time, 16);
                // Padding to five digits restores the leading zero of hours before 10, for example
                // 9053 becomes 09053, so HHmms parses as 09:05 and tens digit 3.
                time = timeValue.ToString().PadLeft(5, '0');                               //Eg: '52725' -> an interger form

                DateTime tmpDateTime1 = DateTime.ParseExact(time, "HHmms", System.Globalization.CultureInfo.InstalledUICulture);


                // Formats the parsed time in 12-hour form with an AM/PM designator, for example
                // 1008 followed by the designator.
                string cTime = tmpDateTime1.ToString("hhmmtt");   //Eg: 04:24 PM -> Converting the Hour, Min to Default time from 24 hr format


                string date1 = cfg_filename.Substring(0, 4);

                // The name carries no year, so parsing MMdd takes the current year for the yyMMdd
                // form.
                DateTime tmpDateTime = DateTime.ParseExact(date1, "MMdd", CultureInfo.InstalledUICulture);
                string cDate = tmpDateTime.ToString("yyMMdd");                  //Eg: '180602' -> Converting the Year, Month and date to Default date format from MMDDYY to YYMMDD



                //Eg: led_config -> the name of the file appended after time.
                string cledconfig = "LED_CONFIG";
                cledconfig = Path.ChangeExtension(cledconfig, ".dcfg");

                //To Concatenate the 'led_config' with date and time of extracted format
                string cFilename = cDate + "_" + cTime + "_" + cledconfig;
                TemplateViewClass.SaveDCFG_FilePath = CfgDir + "\\" + cFilename;

                // LED currents for the listed registers are refreshed before the save is
                // requested.
                highlevelwindow.RefreshLEDCurrent(SaveDCFGList);
                highlevelwindow.SaveDCFG_Timer(TemplateViewClass.SaveDCFG_FilePath);

            }
            catch (Exception exception)
            {
                Console.WriteLine("time_tick: " + exception.Message);
            }
        }
        #endregion
        #region SPO2

        /// <summary>
        /// Moves focus from the toggle to the SpO2 title label.
        /// </summary>
        private void toggleFilter_CheckedChanged(object sender, EventArgs e)
        {
            lbl_spO2Title.Select();
        }
        private void SPO2_Resize(object sender, EventArgs e)
        {
            ResizeGraphControl();
        }
        #endregion
    }
}
