/*
 * Handles the SMOKE view's side of the template hooks. Stop resets the controls and clears the
 * graph and FFT buffers. Calibration runs the selected clock, offset and float calibrations,
 * backing up registers and putting them back if needed. Device writes and .dcfg loads are passed
 * to the high-level window or to the local slot/mode handlers. DataHandler takes each packet
 * through byte packing, statistics queues, DC removal, null offset and graphing. Once the queues
 * reach maxElementsForSNR it sets nSampleUpdate, and the stats blocks stop adding samples. Update
 * syncs visibility and the change flags from HighLevel.Instance, and the FFT routines label each
 * channel's spectral peak.
 */
namespace Analog.Views
{
    using System;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using System.ComponentModel.Composition;
    using System.Drawing;
    using ZedGraph;
    using Accord.Math;
    using System.IO;
    using Analog.NetworkTransferClass;
    using Analog.Generic;
    using System.Reflection;
    using Analog.DriverClasses;
    using MetroFramework;
    using DotNETRoutines;
    using System.Media;
    #pragma warning disable IDE0007,IDE1006,IDE0016,IDE0017,CA1303
    public partial class SMOKE : TemplateViewClass, IViewsInterface
    {
        #region standard methods

        /// <summary>
        /// Returns true in every case, including when the body throws. The state is rolled back in
        /// a fixed order: application type and play flag, counters, worker thread, slot-mode
        /// combos, then the filter and FFT controls.
        /// </summary>
        protected override bool OnClickStop()
        {
            try
            {
                // Puts the serializer back to the sensor ADPD application type and clears the
                // driver's play flag, so the driver no longer treats streaming as active.
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                m_driverclass.is_adpd_playclicked = false;
                this.toolStripProgressBar1.Visible = false;
                // Zeroes the elapsed-time counters for both slots, so the next play starts its
                // time axis from zero.
                timeX1X2Y1Y2_A = 0;
                timeX1X2Y1Y2_B = 0;

                //Exit the Thread
                PowerCalculationThreadStop();
                cmb_ScaleType.Enabled = true;
                cmb_AxisType.Enabled = true;
                // A red Set button means a slot-mode choice was made but never applied. The combos
                // go back to previous_index_A/B and all three controls go back to black.
                if (btn_setslotmode.ForeColor == Color.Red)
                {
                    cmb_SlotModeA.SelectedIndex = previous_index_A;
                    cmb_SlotModeB.SelectedIndex = previous_index_B;
                    btn_setslotmode.ForeColor = Color.Black;
                    cmb_SlotModeA.ForeColor = Color.Black;
                    cmb_SlotModeB.ForeColor = Color.Black;
                }

                // Overlap operation only makes sense when both slots are active, so it stays
                // disabled if either slot reads ADPDDrv_SLOT_OFF.
                if (((cmb_SlotModeA.Text != "ADPDDrv_SLOT_OFF") && (cmb_SlotModeB.Text != "ADPDDrv_SLOT_OFF")))
                {
                    this.cmbOverlapOpr.Enabled = true;
                }

                // Re-enables the filter, cut-off and FFT sample controls that are locked during a
                // capture. The sample count becomes editable again, and the thickness combo is
                // disabled.
                this.cb_HPF.Enabled = true;
                this.tb_HigherCutOffFreq.Enabled = true;
                this.tb_LowerCutOffFreq.Enabled = true;
                this.num_FFTSamples.Enabled = true;
                this.toolStripProgressBar1.Value = 0;
                num_samplecount.ReadOnly = false;
                num_samplecount.Increment = 1;
                num_samplecount.Enabled = true;
                this.cmb_thickness.Enabled = false;

                // Graph curves and FFT buffers are only cleared if play had started. A stop
                // without a prior play leaves whatever is plotted in place.
                if (is_play_started)
                {
                    highlevelwindow_smoke.timer1.Stop();
                    highlevelwindow_smoke.Reset_ODRMeasurement();
                    highlevelwindow_smoke.RefreshViewControl();

                    zedGraph_ADPD.GraphPane.CurveList.Clear();
                    zedGraph_ADPD.Invalidate();

                    zedGraph_double_slot.GraphPane.CurveList.Clear();
                    zedGraph_double_slot.Invalidate();

                    zedGraphControl_FFT_SlotA.GraphPane.CurveList.Clear();
                    zedGraphControl_FFT_SlotA.Invalidate();
                    // The pane's GraphObjList holds the peak-frequency labels that
                    // fftA_ch1/fftA_ch2 add. Clearing it keeps old labels off the next run.
                    FFT_Pane_A.GraphObjList.Clear();

                    zedGraphControl_FFT_SlotB.GraphPane.CurveList.Clear();
                    zedGraphControl_FFT_SlotB.Invalidate();
                    FFT_Pane_B.GraphObjList.Clear();

                    // The pFFT lists are the plotted spectra and the FFT_List buffers are sample
                    // stores. Both sets are emptied for slots A and B, per channel and for the
                    // sums.
                    pFFTListA_Ch1.Clear();
                    pFFTListA_Ch2.Clear();
                    pFFTListA_Ch3.Clear();
                    pFFTListA_Ch4.Clear();
                    pFFTList_SumA.Clear();

                    pFFTListB_Ch1.Clear();
                    pFFTListB_Ch2.Clear();
                    pFFTListB_Ch3.Clear();
                    pFFTListB_Ch4.Clear();
                    pFFTList_SumB.Clear();

                    FFT_ListA_Ch1.Clear();
                    FFT_ListA_Ch2.Clear();
                    FFT_ListA_Ch3.Clear();
                    FFT_ListA_Ch4.Clear();
                    FFT_ListB_Ch1.Clear();
                    FFT_ListB_Ch2.Clear();
                    FFT_ListB_Ch3.Clear();
                    FFT_ListB_Ch4.Clear();

                    FFT_ListA_Sum.Clear();
                    FFT_ListB_Sum.Clear();
                }

                // Cleared last, so a second stop skips the graph-clearing block above.
                is_play_started = false;
            }
            catch (Exception)
            {
                // A failure is only logged; the caller still gets true.
                Console.WriteLine("ADPD Stop Failed...");
            }
            return true;
        }

        /// <summary>
        /// Runs the checked calibrations in order: clock, slot A/B zero offset, no-signal offset,
        /// then float. After that it refreshes the driver status and re-sets the slot bit if a
        /// clock was changed. Always returns true; failures are reported through the driver's
        /// status fields.
        /// </summary>
        protected override bool OnClickCalibration(ref DriverClass.CurrentView currentview)
        {
            bool cal_status = false;
            bool clock_cal = false;
            // clock_cal makes 32 kHz win over 32 MHz. If both boxes are checked, only
            // clock_status(1) runs and clock_status(4) is skipped.
            if (m_driverclass.is_32kclockchecked)
            {
                clock_cal = true;
                m_driverclass.clock_status(1);
            }
            if ((m_driverclass.is_32Mclockchecked) && (!clock_cal))
            {
                m_driverclass.clock_status(4);
            }
            if (m_driverclass.is_ZerooffsetSlotAchecked)
            {
                m_driverclass.clockoffsetA_status();
            }
            if (m_driverclass.is_ZerooffsetSlotBchecked)
            {
                m_driverclass.clockoffsetB_status();
            }
            if (m_driverclass.is_ZeroNosignaloffsetchecked)
            {
                // On success, the four slot B channel offset registers are read back with the
                // refresh flag set. The matching high-level fields are updated only while that
                // window is open.
                cal_status = m_driverclass.ZeroNosignaloffset_status();
                if (cal_status)
                {
                    m_rc.I2CGetRegisterValue("CH1_OFFSET_B", true);
                    m_rc.I2CGetRegisterValue("CH2_OFFSET_B", true);
                    m_rc.I2CGetRegisterValue("CH3_OFFSET_B", true);
                    m_rc.I2CGetRegisterValue("CH4_OFFSET_B", true);
                    if (is_highlevelopen)
                    {
                        highlevelwindow_smoke.SelectedFieldViewUpdate("CH1_OFFSET_B");
                        highlevelwindow_smoke.SelectedFieldViewUpdate("CH2_OFFSET_B");
                        highlevelwindow_smoke.SelectedFieldViewUpdate("CH3_OFFSET_B");
                        highlevelwindow_smoke.SelectedFieldViewUpdate("CH4_OFFSET_B");
                    }
                }
            }
            if (m_driverclass.is_Floatchecked)
            {
                // Copy old register settings
                int[] before_cal_reg_values;
                // Reads every register in m_registersToupdate, in index order, before calibrating.
                // The failure branch writes the same indexes back from this array.
                int mirror_index = 0;
                before_cal_reg_values = new int[m_driverclass.m_registersToupdate.Length];
                for (mirror_index = 0; mirror_index < m_driverclass.m_registersToupdate.Length; mirror_index++)
                {
                    before_cal_reg_values[mirror_index] = m_rc.I2CGetRegisterValue(m_driverclass.m_registersToupdate[mirror_index], false);
                }
                // Stop and clear FIFO
                this.btn_setslotmode_Click(null, null);

                // The result chooses between two branches: read back the new register values, or
                // restore the snapshot taken above.
                cal_status = uarttransferclass.Mode_calibration();
                if (cal_status)
                {
                    // Raising is_operatingmode_change makes the next Update call run
                    // set_operatingmode and then clear the flag.
                    highlevelwindow_smoke.is_operatingmode_change = true;
                    // An empty calfloat_status means success. The failure branch sets it to a
                    // message ending in a tab.
                    m_driverclass.calfloat_status = "";
                    // read back registers
                    for (mirror_index = 0; mirror_index < m_driverclass.m_registersToupdate.Length; mirror_index++)
                    {
                        m_rc.I2CGetRegisterValue(m_driverclass.m_registersToupdate[mirror_index], true);
                        if (is_highlevelopen)
                        {
                            highlevelwindow_smoke.UpdateHighLevelView(m_driverclass.m_registersToupdate[mirror_index]);
                            highlevelwindow_smoke.SelectedFieldViewUpdate(m_driverclass.m_registersToupdate[mirror_index]);
                        }
                    }
                }
                else
                {
                    // Shows a 3000 ms status message. It then writes each saved value back through
                    // I2CSetRegisterValue, so the device returns to its state before calibration.
                    m_driverclass.calibrationStatus("Unable to complete Float calibration", m_driverclass.cal_status_title, 3000);
                    m_driverclass.calfloat_status = "Float calibration Failure" + "\t";

                    for (mirror_index = 0; mirror_index < m_driverclass.m_registersToupdate.Length; mirror_index++)
                    {
                        m_rc.I2CSetRegisterValue(m_driverclass.m_registersToupdate[mirror_index], (object)before_cal_reg_values[mirror_index]);

                        if (is_highlevelopen)
                        {
                            highlevelwindow_smoke.UpdateHighLevelView(m_driverclass.m_registersToupdate[mirror_index]);
                            highlevelwindow_smoke.SelectedFieldViewUpdate(m_driverclass.m_registersToupdate[mirror_index]);
                        }
                    }
                }
                // Toggles slot mode again after calibration, whether it passed or failed. This
                // matches the call made before it ran.
                this.btn_setslotmode_Click(null, null);

                if (is_highlevelopen)
                {
                    highlevelwindow_smoke.set_operatingmode();
                }
            }
            // Runs after all chosen calibrations, so the status reflects the whole sequence rather
            // than a single step.
            m_driverclass.update_status();

            // In SLOT_ON or AFE_TEST modes if the clock is changed (32MHz or 32kHz) slot on bit is reset - need to set it back
            if (m_driverclass.is_32kclockchecked || m_driverclass.is_32Mclockchecked)
            {
                uarttransferclass.set_slot();
            }

            return true;
        }

        /// <summary>
        /// Formats the address as uppercase hex with no prefix, e.g. 17 becomes "11" and 90 becomes
        /// "5A". If the high-level window is open it gets every write. Otherwise only 0x11 (slot
        /// change) and 0x43/0x45/0x58/0x5A (slot settings) trigger a local refresh; all other
        /// addresses are ignored.
        /// </summary>
        protected override bool udp_write_update(ref DriverClass.CurrentView currentview, int address, int value)
        {
            string addStr = address.ToString("X");
            if (is_highlevelopen)
            {
                highlevelwindow_smoke.udp_write_update(address, value);
            }
            else
            {
                // Slot changes from Developer Mode
                if (addStr == "11")
                    slotmode_change();
                // Slot Settings from Developer Mode
                else if ((addStr == "43") || (addStr == "45") || (addStr == "58") || (addStr == "5A"))
                    set_operatingmode();
            }

            return true;
        }

        /// <summary>
        /// Builds the path as the application base directory plus "cfg\" plus filename. Only .dcfg
        /// files go further. They must pass three checks in order: the first line contains "#ADPD",
        /// IsValidFile, then LoadDevCfg. Returns true only when LoadDevCfg succeeds.
        /// </summary>
        protected override bool OnLoadCfg(ref DriverClass.CurrentView currentview, string filename)
        {
            bool status = false;

            string json_filepath = System.AppDomain.CurrentDomain.BaseDirectory + "cfg\\" + filename;
            string extension = System.IO.Path.GetExtension(json_filepath);
            // Compared in lower case, so "setup.DCFG" is accepted the same as "setup.dcfg".
            if (extension.ToLower() == ".dcfg")
            {
                // Configure Cursor Mode
                Cursor.Current = Cursors.WaitCursor;

                // Only the first line is checked. An empty file reads null, skips this check and
                // goes on to IsValidFile.
                using (StreamReader sr = new StreamReader(json_filepath))
                {
                    String line = sr.ReadLine();
                    if (line != null)
                    {
                        if (line.Contains("#ADPD"))
                        {
                            Console.WriteLine("##########################");
                        }
                        else
                        {
                            MetroMessageBox.Show(this, "Invalid Configuration File");
                            status = false;
                            return status;
                        }
                    }
                }
                // A file that fails IsValidFile is reported and not loaded.
                if (!m_cfgsupport.IsValidFile(json_filepath))
                {
                    MetroMessageBox.Show(this, "Invalid Configuration File");
                    status = false;
                    Cursor.Current = Cursors.Default;
                    return status;
                }
                //Tools for loading Configurations
                if (m_cfgsupport.LoadDevCfg(json_filepath))
                {
                    //if Cfg file opened ok then apply its settings to the device
                    m_cfgsupport.ApplyDevCfg(m_rc);

                    // Since we have the device cfg file, why not update the drivers and views
                    if (is_highlevelopen)
                    {
                        highlevelwindow_smoke.RefreshViewControl();
                    }
                    else
                    {
                        set_operatingmode();
                        slotmode_change();
                    }

                    status = true;
                }
                else
                {
                    // Cfg file loading failed
                    ExceptionPrint.PrintError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "Unable to Load Device Configuration File", true);
                    status = false;
                }
                //highlevedwindow needs to be refreshed due to the latest update control values.
                if (is_highlevelopen)
                {
                    string filename_cfg = Path.GetFileName(json_filepath);
                    highlevelwindow_smoke.udp_load_config(filename_cfg);
                }
                Cursor.Current = Cursors.Default;
            }
            else
            {
                // The message names the rejected extension, e.g. "Unable to load .txt file.", and
                // the method returns false.
                MetroMessageBox.Show(this, "Unable to load " + extension + " file.\nPlease select .dcfg file", "Invalid File");
                status = false;
            }
            return status;
        }
#endregion



        #region Unique and mandatory
        /// <summary>
        /// Returns false only when all eight channel values are -1, after a 2 ms sleep. Every other
        /// packet, including a null one, returns true. In order: pack the values into a byte array,
        /// fill the statistics queues, subtract the DC level, add the null offsets, graph, then add
        /// the channel sums.
        /// </summary>
        protected override bool DataHandler(DataPacketClass datapacket)
        {
            if (datapacket != null )
            {
                double chA1 = -1, chA2 = -1, chA3 = -1, chA4 = -1, chB1 = -1, chB2 = -1, chB3 = -1, chB4 = -1;
                double avg_chA1 = 0, avg_chA2 = 0, avg_chA3 = 0, avg_chA4 = 0, avg_chB1 = 0, avg_chB2 = 0, avg_chB3 = 0, avg_chB4 = 0;
 
                //To handle if any of the Channel does not contain any data
                chA1 = datapacket.ADPD_DATA_A[0];
                chA2 = datapacket.ADPD_DATA_A[1];
                chA3 = datapacket.ADPD_DATA_A[2];
                chA4 = datapacket.ADPD_DATA_A[3];
                chB1 = datapacket.ADPD_DATA_B[0];
                chB2 = datapacket.ADPD_DATA_B[1];
                chB3 = datapacket.ADPD_DATA_B[2];
                chB4 = datapacket.ADPD_DATA_B[3];
                // All eight at -1 means no channel carried data in this packet. The short sleep
                // keeps an empty packet stream from spinning the caller.
                if (chA1 == -1 && chA2 == -1 && chA3 == -1 && chA4 == -1 && chB1 == -1 && chB2 == -1 && chB3 == -1 && chB4 == -1)
                {
                    Thread.Sleep(2);
                    return false;
                }

                // process raw data bigger than 12 bit -- store in byte array for recording
                double[] AllChannelsB4Slots;
                double[] ChannelsPerSlotA;
                double[] ChannelsPerSlotB;
                byte[] All32BitChannelsB4Slots;


                // Sample size 4 keeps every slot A value, size 1 keeps only the first and any
                // other size keeps none. For example, 4 channels per slot at size 4 gives 8 values
                // and 32 packed bytes.
                if (uarttransferclass.samplesize_A == 4) //32-bit
                {
                    ChannelsPerSlotA = new double[datapacket.ADPD_DATA_A.Length];
                }
                else if (uarttransferclass.samplesize_A == 1) //12-bit
                {
                    ChannelsPerSlotA = new double[1];
                }
                else
                {
                    ChannelsPerSlotA = new double[0];
                }

                if (uarttransferclass.samplesize_B == 4) //32-bit
                {
                    ChannelsPerSlotB = new double[datapacket.ADPD_DATA_B.Length];
                }
                else if (uarttransferclass.samplesize_B == 1) //12-bit
                {
                    ChannelsPerSlotB = new double[1];
                }
                else
                {
                    ChannelsPerSlotB = new double[0];
                }
                
                // Sized from the arrays allocated above. For size 4 the later swap to the packet's
                // own array has the same length, so the copies below fit.
                AllChannelsB4Slots = new double[ChannelsPerSlotA.Length + ChannelsPerSlotB.Length];

                if (uarttransferclass.samplesize_A == 4) //32-bit
                {
                    // Takes the packet array itself rather than a copy. The Array.Copy below must
                    // run before the packet arrays are cleared at 408.
                    ChannelsPerSlotA = datapacket.ADPD_DATA_A; 
                }
                else if (uarttransferclass.samplesize_A == 1) //12-bit
                {
                    ChannelsPerSlotA[0] = datapacket.ADPD_DATA_A[0]; 
                }
                
                if (uarttransferclass.samplesize_B == 4) //32-bit
                {
                    ChannelsPerSlotB = datapacket.ADPD_DATA_B; 
                }
                else if (uarttransferclass.samplesize_B == 1) //12-bit
                {
                    ChannelsPerSlotB[0] = datapacket.ADPD_DATA_B[0]; 
                }

                Array.Copy(ChannelsPerSlotA, AllChannelsB4Slots, ChannelsPerSlotA.Length);
                Array.Copy(ChannelsPerSlotB, 0, AllChannelsB4Slots, ChannelsPerSlotA.Length, ChannelsPerSlotB.Length);

                int sizeA = ChannelsPerSlotA.Length * 4;
                int sizeB = ChannelsPerSlotB.Length * 4;
                int destSize = sizeA + sizeB;

                // process raw data only for 32 bit (12bit unioned already in DOT!)
                All32BitChannelsB4Slots = new byte[destSize];
                // Each value is truncated to UInt32 and its 4 bytes, in the machine's byte order,
                // are written at offset r*4. The second value goes to bytes 4..7.
                for (int r = 0; r < AllChannelsB4Slots.Length; r++)
                {
                    Array.Copy(BitConverter.GetBytes((UInt32)(AllChannelsB4Slots[r])), 0, All32BitChannelsB4Slots, r * 4, 4);
                }
                // Safe to zero the packet arrays here, because the channel values already live in
                // chA1..chB4 and in AllChannelsB4Slots.
                Array.Clear(datapacket.ADPD_DATA_A, 0, datapacket.ADPD_DATA_A.Length);
                Array.Clear(datapacket.ADPD_DATA_B, 0, datapacket.ADPD_DATA_B.Length);

                // ---------------------------------------Statistic Data Storage-------------------------------------//
                if (uarttransferclass.sboolUpdateStats || 
                    uarttransferclass.c_update)
                {
                    // Stats are gathered only until the window fills, while nSampleUpdate is
                    // false. A queue that reaches maxElementsForSNR is emptied completely, not
                    // trimmed. For example, with a window of 256, a full queue drops to 0 and this
                    // sample makes it 1.
                    if (!m_driverclass.nSampleUpdate)
                    {
                        if (cqX1.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqX1.TryDequeue(out _);
                            } while (cqX1.Count > 0);
                        }

                        if (cqX2.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqX2.TryDequeue(out _);
                            } while (cqX2.Count > 0);
                        }

                        if (cqY1.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqY1.TryDequeue(out _);
                            } while (cqY1.Count > 0);
                        }

                        if (cqY2.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqY2.TryDequeue(out _);
                            } while (cqY2.Count > 0);
                        }

                        if (cqSumA.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqSumA.TryDequeue(out _);
                            } while (cqSumA.Count > 0);
                        }

                        // Adds one tab-separated row of the eight raw values, before DC removal
                        // and null offset, to statsRawData.
                        statsRawData = statsRawData + "\t\t" + chA1 + "\t\t" + chA2 + "\t\t" + chA3 + "\t\t" + chA4 + "\t\t" + chB1 + "\t\t" + chB2 + "\t\t" + chB3 + "\t\t" + chB4 + "\n";
                        // Slot A channels 1–4 go to cqX1, cqX2, cqY1 and cqY2; slot B channels go
                        // to cqX3, cqX4, cqY3 and cqY4. The sum queues are filled later, after the
                        // offsets are applied.
                        cqX1.Enqueue(chA1);
                        cqX2.Enqueue(chA2);
                        cqY1.Enqueue(chA3);
                        cqY2.Enqueue(chA4);

                        if (cqX3.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqX3.TryDequeue(out _);
                            } while (cqX3.Count > 0);
                        }

                        if (cqX4.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqX4.TryDequeue(out _);
                            } while (cqX4.Count > 0);
                        }

                        if (cqY3.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqY3.TryDequeue(out _);
                            } while (cqY3.Count > 0);
                        }

                        if (cqY4.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqY4.TryDequeue(out _);
                            } while (cqY4.Count > 0);
                        }

                        if (cqSumB.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqSumB.TryDequeue(out _);
                            } while (cqSumB.Count > 0);
                        }

                        cqX3.Enqueue(chB1);
                        cqX4.Enqueue(chB2);
                        cqY3.Enqueue(chB3);
                        cqY4.Enqueue(chB4);
                    }
                }

                //### DC COntrol
                if (cb_DC_Control.Checked)// is the control clicked?
                {
                    // With DC control on, the DC level comes either from a running average of
                    // recent samples or from the stored dc_ values when ManualNullOffset is set.
                    if (!ManualNullOffset)
                    {   // if manual nulloffset is given there is no need to calc average of the samples
                        // The first SAMPLE_AVERAGE packets only fill the windows and return early.
                        // They are not graphed and add nothing to the sum queues.
                        if (listX1_A.Count < SAMPLE_AVERAGE)
                        {
                            listX1_A.Add(chA1);
                            listX2_A.Add(chA2);
                            listY1_A.Add(chA3);
                            listY2_A.Add(chA4);

                            listX1_B.Add(chB1);
                            listX2_B.Add(chB2);
                            listY1_B.Add(chB3);
                            listY2_B.Add(chB4);
                            return true;
                        }
                        // Once full, each list acts as a sliding window. The oldest sample is
                        // removed and the newest is added, so the count stays at
                        // SAMPLE_AVERAGE.
                        if (listX1_A.Count == SAMPLE_AVERAGE)
                        {
                            // The averages come from the window before this sample is added, so
                            // each value is corrected against the previous SAMPLE_AVERAGE samples.
                            // For example, a window mean of 1000 and a sample of 1010 plots 10.
                            avg_chA1 = listX1_A.Average();
                            avg_chA2 = listX2_A.Average();
                            avg_chA3 = listY1_A.Average();
                            avg_chA4 = listY2_A.Average();

                            avg_chB1 = listX1_B.Average();
                            avg_chB2 = listX2_B.Average();
                            avg_chB3 = listY1_B.Average();
                            avg_chB4 = listY2_B.Average();

                            // Keeps the latest averages, which the manual branch below subtracts
                            // in place of a fresh average.
                            dc_X1 = avg_chA1;
                            dc_X2 = avg_chA2;
                            dc_Y1 = avg_chA3;
                            dc_Y2 = avg_chA4;

                            dc_X3 = avg_chB1;
                            dc_X4 = avg_chB2;
                            dc_Y3 = avg_chB3;
                            dc_Y4 = avg_chB4;

                            listX1_A.Add(chA1);
                            listX2_A.Add(chA2);
                            listY1_A.Add(chA3);
                            listY2_A.Add(chA4);

                            listX1_B.Add(chB1);
                            listX2_B.Add(chB2);
                            listY1_B.Add(chB3);
                            listY2_B.Add(chB4);


                            chA1 = chA1 - avg_chA1;
                            chA2 = chA2 - avg_chA2;
                            chA3 = chA3 - avg_chA3;
                            chA4 = chA4 - avg_chA4;

                            chB1 = chB1 - avg_chB1;
                            chB2 = chB2 - avg_chB2;
                            chB3 = chB3 - avg_chB3;
                            chB4 = chB4 - avg_chB4;

                            listX1_A.RemoveAt(0);
                            listX2_A.RemoveAt(0);
                            listY1_A.RemoveAt(0);
                            listY2_A.RemoveAt(0);

                            listX1_B.RemoveAt(0);
                            listX2_B.RemoveAt(0);
                            listY1_B.RemoveAt(0);
                            listY2_B.RemoveAt(0);
                        }
                    }
                    else //early access after dc control is enabled
                    {
                        // Subtracts the stored dc_ levels, whatever they held when this branch
                        // runs.
                        chA1 = chA1 - dc_X1;
                        chA2 = chA2 - dc_X2;
                        chA3 = chA3 - dc_Y1;
                        chA4 = chA4 - dc_Y2;

                        chB1 = chB1 - dc_X3;
                        chB2 = chB2 - dc_X4;
                        chB3 = chB3 - dc_Y3;
                        chB4 = chB4 - dc_Y4;
                    }
                }
                //#### null offset
                if (cb_NullOffset.Checked)
                {
                    // Applied after DC removal and whether or not DC control is on. The
                    // serializer's per-channel offsets are added to the values that are graphed
                    // and summed.
                    chA1 = chA1 + uarttransferclass.chA1offset;
                    chA2 = chA2 + uarttransferclass.chA2offset;
                    chA3 += uarttransferclass.chA3offset;
                    chA4 = chA4 + uarttransferclass.chA4offset;

                    chB1 = chB1 + uarttransferclass.chB1offset;
                    chB2 = chB2 + uarttransferclass.chB2offset;
                    chB3 += uarttransferclass.chB3offset;
                    chB4 = chB4 + uarttransferclass.chB4offset;

                }
                // ================================= GRAPH =================================
                if (!m_Pause)
                {
                    // Graphs only when not paused and when at least one adjusted channel differs
                    // from -1. Otherwise it sleeps 2 ms.
                    if (chA1 != -1 || chA2 != -1 || chA3 != -1 || chA4 != -1 || chB1 != -1 || chB2 != -1 || chB3 != -1 || chB4 != -1)
                    {
                        UpdateGraphViewADPD(chA1, chA2, chA3, chA4, chB1, chB2, chB3, chB4);

                    }
                    else // repetition subset
                    {
                        Thread.Sleep(2);
                    }
                }


                //###Statistics Tab Calculation
                maxElementsForSNR = uarttransferclass.sampleWindow; // set whenever windows sample size is changed

                if (uarttransferclass.sboolUpdateStats || uarttransferclass.c_update)
                {
                    if (!m_driverclass.nSampleUpdate)
                    {
                        // Unlike the raw per-channel queues, each sum queue holds the adjusted
                        // channel values. For example, channels of 10, 20, 30 and 40 enqueue 100.
                        cqSumA.Enqueue(chA1 + chA2 + chA3 + chA4);//Channel Sum
                        cqSumB.Enqueue(chB1 + chB2 + chB3 + chB4);//Channel Sum

                        // Once cqX1 or cqX3 reaches the window size, nSampleUpdate goes true. Both
                        // stats blocks then stop enqueuing until it is cleared.
                        if (cqX1.Count == maxElementsForSNR || cqX3.Count == maxElementsForSNR)//update the FFT graph based on number of sample
                        {
                            m_driverclass.nSampleUpdate = true;
                        }
                    }
                }
            }
            return true;
        }

        #endregion

        #region Update

        /// <summary>
        /// obj is converted with Convert.ToBoolean. True restores visibility and refreshes the
        /// logging warning; false hides the form. Either way, the high-level window's change flags
        /// are then checked and acted on.
        /// </summary>
        public void Update(Object obj)
        {
            bool Readback = Convert.ToBoolean(obj);
            if (Readback == true)
            {
                //### Visbility based on Mode
                if (uarttransferclass.is_reconnect_device == true)
                    this.Visible = true;
                if (uarttransferclass.is_smoke_highlevel_opened == true)
                    highlevelwindow_smoke.Visible = true;

                // The logging checkbox is flagged when it is checked but neither a log file is
                // open nor raw data is being saved.
                if (cb_AdpdLogging.Checked == false)
                    this.errorprovider.Clear();
                else
                {
                    if ((uarttransferclass.is_LogfileOpen == false) && (uarttransferclass.is_save_rawdata == false))
                    {
                        this.errorprovider.SetError(cb_AdpdLogging, "Please Start Logging in Logging Menu");
                    }
                    else
                        this.errorprovider.Clear();
                }
            }
            else
            { //### Invisbility based on Mode
                this.Visible = false; //set the form invisible
            }

            // A logging mode calc a max time limit to log, cannot be managed by higher level DCA logging window
            if (uarttransferclass.is_LogADPDEnable_Stop == true)
            {
                // The flag is cleared and the checkbox unchecked together, so a single
                // time-limited stop leads to one uncheck.
                uarttransferclass.is_LogADPDEnable_Stop = false;
                cb_AdpdLogging.Checked = false;
            }


            //begin config by instantiating a new object of the highlevel opened window 
            highlevelwindow_smoke = HighLevel.Instance;

            // Unlike the two flags below, is_slotmode_change is not reset here.
            if (highlevelwindow_smoke.is_slotmode_change == true) // if this highlevel opened window has instigated a silent slot_mode_change (i.e. loaded new derived runmode then do the following update on stats)
            {
                slotmode_change();
            }
            // Set by float calibration. It is consumed here with set_operatingmode and then
            // cleared, so the refresh runs once per change.
            if (highlevelwindow_smoke.is_operatingmode_change == true)
            {
                set_operatingmode();
                highlevelwindow_smoke.is_operatingmode_change = false;
            }
            if (highlevelwindow_smoke.is_fft_sample_changed == true)
            {
                // Recomputes the cut-off limits after the high-level window changes the FFT sample
                // count, then clears that flag.
                Update_CutOffFreq();
                highlevelwindow_smoke.is_fft_sample_changed = false;
            }

        }

        #endregion

        /// <summary>
        /// The selected tab's text sets PaneName and m_CurrentTabName. Any tab other than Time View
        /// or Frequency View is logged as an error.
        /// </summary>
        private void tabXYIGraphControl_SelectedTabIndexChanged(object sender, EventArgs e)
        {
            //### When Time View is chosen
            if (string.Equals(tabXYIGraphControl.TabPages[tabXYIGraphControl.SelectedIndex].Text, "Time View"))
            {
                ZedGraphControl.PaneName = "TimeGraph";
                m_CurrentTabName = "Time View";
                toolStripProgressBar1.Visible = false;
            }
            //### When Frequency View is chosen
            else if (string.Equals(tabXYIGraphControl.TabPages[tabXYIGraphControl.SelectedIndex].Text, "Frequency View")) //If FFT Tab chosen
            {
                ZedGraphControl.PaneName = "FrequencyView";
                m_CurrentTabName = "Frequency View";
                // A progress value strictly between 0 and 100 means an FFT capture is running. In
                // that case the bar is shown and the filter controls are locked while it finishes.
                if (toolStripProgressBar1.Value > 0 && toolStripProgressBar1.Value < 100)
                {
                    toolStripProgressBar1.Visible = true;
                    this.cb_HPF.Enabled = false;
                    this.tb_HigherCutOffFreq.Enabled = false;
                    this.tb_LowerCutOffFreq.Enabled = false;
                }
            }
            else
            {
                ExceptionPrint.PrintError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, " Neither XYI nor X1X2Y1Y2 Graphing Selected", false);
            }
        }

        //### Function to handle the DFT -> Graph

        // /////////////////////////////////////------------------------ FFT of Slot A - Channel 1 ----------------------------//////////////////////////////////////

        private void fftA_ch1(double[] outdata, ref IPointListEdit pFFTList)
        {
            // Optionally high-pass filters outdata in place. It then builds complex input, runs
            // the FFT under m_lock, and puts positive-bin magnitudes into pFFTList and the shared
            // positiveFreq buffer. The largest peak above 0.7 Hz is labeled on FFT_Pane_A. On an
            // FFT failure the method returns before touching the list or the labels.
            int count, j;

            double[] Y_INPUT;
            double[] HPF_FINALOUT;
            double[] YFFT = null;
            HPF_FINALOUT = new double[outdata.Length];


            // Interleaved complex layout, real then imaginary per sample. For example, outdata [3,
            // 5] becomes [3, 0, 5, 0], so the array is twice as long.
            Y_INPUT = new double[outdata.Length * 2];

            // The filtfilt result is copied back over outdata, so the caller's array holds
            // filtered data afterwards. If filtfilt throws, outdata is left unfiltered and the FFT
            // still runs.
            if (cb_HPF.Checked == true)
            {
                try
                {
                    filtfilt(outdata, HPF_FINALOUT);
                    Array.Copy(HPF_FINALOUT, 0, outdata, 0, HPF_FINALOUT.Length);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }

            count = 0;
            j = 0;
            while (count < outdata.Length)
            {
                Y_INPUT[j] = (outdata[count]);
                Y_INPUT[j + 1] = (0);
                count++;
                j = j + 2;
            }
            try
            {
                if (Y_INPUT != null)
                {
                    // m_lock serializes the FFT call with any other code that locks the same
                    // object.
                    lock (m_lock)
                        YFFT = Signal.FFT(Y_INPUT);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
                return;
            }

            pFFTList.Clear();
            // Xscale is the frequency step per bin. For example, SAMP_FREQUENCY 100 gives
            // Effective_SF 200, and with 512 values in YFFT the step is 200/256 = 0.78125 Hz.
            Effective_SF = SAMP_FREQUENCY * 2;
            double Xscale;
            Xscale = (double)Effective_SF / (YFFT.Length / 2);


            // positiveFreq is a buffer shared with the other FFT routine. It is zeroed before each
            // fill and must hold at least YFFT.Length/4 entries.
            Array.Clear(positiveFreq, 0, positiveFreq.Length);

            // Obtain magnitude spectrum
            try
            {
                double max = 0.0;
                double maxX = 0.0;
                // j steps by 2 through the first half of YFFT, treating (YFFT[j], YFFT[j+1]) as
                // the real and imaginary parts of bin j/2. For example, j=4 is bin 2, at 2*0.78125
                // = 1.5625 Hz. Bin 0 (DC) is stored but not plotted.
                for (j = 0; j < YFFT.Length / 2; j = j + 2)
                {
                    positiveFreq[j / 2] = DotNETRoutines.Math.Mag(YFFT[j], YFFT[j + 1]); //plot only positive magnitude
                    if (j > 0) pFFTList.Add(((j / 2) * Xscale), positiveFreq[j / 2]);

                    // Bins at or below 0.7 Hz are left out of the peak search. The strict
                    // comparison keeps the first of equal maxima. If no bin qualifies, the label
                    // reads "0 Hz" at (0, 0).
                    if ((j / 2) * Xscale > 0.7)
                    {
                        if (positiveFreq[j / 2] > max)
                        {
                            max = positiveFreq[j / 2];
                            maxX = System.Math.Round(((j / 2) * Xscale), 2);
                        }
                    }
                }
                // The label sits at the peak in axis coordinates, reading the peak frequency
                // rounded to two decimals, with a blue fill for channel 1.
                textA_ch1 = new TextObj(maxX + " Hz", maxX, max, CoordType.AxisXYScale, AlignH.Left, AlignV.Bottom);
                textA_ch1.ZOrder = ZOrder.A_InFront;
                textA_ch1.FontSpec.Border.IsVisible = false;
                textA_ch1.FontSpec.Size = 14;
                textA_ch1.FontSpec.IsBold = true;
                textA_ch1.FontSpec.FontColor = Color.White;
                textA_ch1.FontSpec.Fill.IsVisible = false;
                textA_ch1.FontSpec.Fill = new Fill(Color.Blue, true);

                // Labels stay on FFT_Pane_A until OnClickStop clears its GraphObjList.
                FFT_Pane_A.GraphObjList.Add(textA_ch1);
                Console.WriteLine("0: " + maxX);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception = " + e);
                return;
            }
        }//
         // ------------------------- FFT of Slot A - Channel 2 ----------------------------

        private void fftA_ch2(double[] outdata, ref IPointListEdit pFFTList)
        {
            // Same steps as fftA_ch1 for slot A channel 2: optional in-place filtering, complex
            // input, locked FFT, magnitudes into pFFTList and the shared positiveFreq buffer, and
            // a peak label on FFT_Pane_A. Only the label object, green fill and "1:" console
            // prefix differ.
            int count, j;

            double[] Y_INPUT;
            double[] HPF_FINALOUT;
            double[] YFFT = null;
            HPF_FINALOUT = new double[outdata.Length];


            Y_INPUT = new double[outdata.Length * 2];

            if (cb_HPF.Checked == true)
            {
                try
                {
                    // The filtered samples replace outdata, so the caller's array comes back
                    // modified when HPF is checked.
                    filtfilt(outdata, HPF_FINALOUT);
                    Array.Copy(HPF_FINALOUT, 0, outdata, 0, HPF_FINALOUT.Length);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
            count = 0;
            j = 0;
            while (count < outdata.Length)
            {
                Y_INPUT[j] = (outdata[count]);
                Y_INPUT[j + 1] = (0);
                count++;
                j = j + 2;
            }

            try
            {
                if (Y_INPUT != null)
                {
                    // Shares m_lock with fftA_ch1, so the two FFT calls never run at the same
                    // time.
                    lock (m_lock)
                        YFFT = Signal.FFT(Y_INPUT);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
                return;
            }

            pFFTList.Clear();
            // Uses the same frequency scale as channel 1: twice SAMP_FREQUENCY divided by half the
            // FFT output length.
            Effective_SF = SAMP_FREQUENCY * 2;
            double Xscale;
            Xscale = (double)Effective_SF / (YFFT.Length / 2);


            Array.Clear(positiveFreq, 0, positiveFreq.Length);

            // Obtain magnitude spectrum
            try
            {
                double max = 0.0;
                double maxX = 0.0;
                // The bin and frequency mapping is the same as fftA_ch1. Bin 0 is stored but not
                // added to the plotted list.
                for (j = 0; j < YFFT.Length / 2; j = j + 2)
                {
                    positiveFreq[j / 2] = DotNETRoutines.Math.Mag(YFFT[j], YFFT[j + 1]); //plot only positive magnitude
                    if (j > 0) pFFTList.Add(((j / 2) * Xscale), positiveFreq[j / 2]);

                    // Same 0.7 Hz floor as channel 1, so very low-frequency content cannot become
                    // the labeled peak.
                    if ((j / 2) * Xscale > 0.7)
                    {
                        if (positiveFreq[j / 2] > max)
                        {
                            max = positiveFreq[j / 2];
                            maxX = System.Math.Round(((j / 2) * Xscale), 2);
                        }
                    }
                }
                // Green fill tells this label apart from channel 1's blue one on the same pane.
                textA_ch2 = new TextObj(maxX + " Hz", maxX, max, CoordType.AxisXYScale, AlignH.Left, AlignV.Bottom);
                textA_ch2.ZOrder = ZOrder.A_InFront;
                textA_ch2.FontSpec.Border.IsVisible = false;
                textA_ch2.FontSpec.Size = 14;
                textA_ch2.FontSpec.IsBold = true;
                textA_ch2.FontSpec.FontColor = Color.White;
                textA_ch2.FontSpec.Fill.IsVisible = false;
                textA_ch2.FontSpec.Fill = new Fill(Color.Green, true);

                // Added to the same pane as channel 1's label and removed by OnClickStop.
                FFT_Pane_A.GraphObjList.Add(textA_ch2);
                Console.WriteLine("1: " + maxX);

            }
            catch (Exception e)
            {
                Console.WriteLine("Exception = " + e);
                return;
            }


        }//
        
    }//SMOKE.cs

}//namespace

#pragma warning restore IDE0007,IDE1006,IDE0016,IDE0017,CA1303
