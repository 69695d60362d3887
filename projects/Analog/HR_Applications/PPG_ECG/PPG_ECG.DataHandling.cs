/*
 * Handles live ECG, PPG and SpO2 samples for a monitoring control, sets up its ZedGraph plots and
 * reacts to filter, slot and ECG-type selections. DataHandler is called once per packet. It copies
 * the values out of the shared DataPacketClass and resets those packet fields to -1 or 0, so that
 * the next call can tell whether fresh data arrived. It then filters, converts and offsets the
 * samples and passes them to the graph update methods. UI changes made from other threads go
 * through Invoke. The filter combo handler rebuilds the filter instances that DataHandler later
 * reads from MathOperation and from activeFilterInstECG1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Threading;
using Analog.Generic;
using System.Collections.Concurrent;  //for Concurrent Queue
using ZedGraph;
using Analog.Views;
using Analog.DriverClasses;
using Analog.NetworkTransferClass;
using System.Timers;
using static Analog.NetworkTransferClass.M2M2UARTTransferClass;
using BiQuadFilter;
using MetroFramework.Controls;

namespace HR_Applications.PPG_ECG
{
    public partial class PPG_ECG : UserControl, Analog.Views.HR_Applications.HRApplicationsInterface
    {
        #region DataHandler Method
        /// <summary>
        /// Returns false when the slot read fails, or when an ECG-mode packet carries no signal,
        /// ADPD value or library state (after a 5 ms sleep). Returns true in every other case,
        /// including a caught exception and a sample dropped by the Q offset step. Pause only stops
        /// plotting and streaming: the packet fields are cleared before Pause is checked, so
        /// samples that arrive while paused are consumed and lost.
        /// </summary>
        public bool DataHandler(DataPacketClass datapacket, bool Pause)
        {
            try
            {
                // In ECG mode the ECG trace comes from the slot A signal picked in cmb_getSlot_A,
                // not from the packet's ECG_DATA fields. The PPG, accelerometer and debug values
                // are still read from the packet.
                if (uarttransferclass.e_vsmtype == VSM_TYPE.VSM_TYPE_ECG)
                {
                    if (datapacket != null)
                    {
                        // These fields are reset to the same sentinels the packet uses (-1 for
                        // ADPD, 0 for each axis), so the presence checks below treat untouched
                        // values as "no sample".
                        data_B = -1; data_X = 0; data_Y = 0; data_Z = 0; double Time_StampA = 0;
                        CL_datasamples = new CoolidgeDataPacket();
                        // Fills the dark and signal streams of CL_datasamples from the slot named
                        // in cmb_getSlot_A. The same packet is passed as both arguments, so
                        // impulse and stream data share one source.
                        if (!GetCoolidgeParameters_SlotA(cmb_getSlot_A.Text, ref CL_datasamples, datapacket, datapacket))
                        {
                            return false;
                        }
                        dataDark1 = CL_datasamples.strm1_D1;
                        dataSignal1 = CL_datasamples.strm1_S1;
                        dataDark2 = CL_datasamples.strm1_D2;
                        dataSignal2 = CL_datasamples.strm1_S2;
                        // PPG_DEBUG_DATA is laid out as timestamp, library state, HR, confidence,
                        // HR type and RR interval at indices 0 to 5, followed by ten debug words
                        // at 6 to 15.
                        ppgStream.TIMESTAMP = (uint)datapacket.PPG_DEBUG_DATA[0];
                        ppgStream.ADPD_LIBSTATE = (ushort)datapacket.PPG_DEBUG_DATA[1];
                        ppgStream.HR = (ushort)datapacket.PPG_DEBUG_DATA[2];
                        ppgStream.CONFIDENCE = (ushort)datapacket.PPG_DEBUG_DATA[3];
                        ppgStream.HR_TYPE = (ushort)datapacket.PPG_DEBUG_DATA[4];
                        ppgStream.RR_INTERVEL = (ushort)datapacket.PPG_DEBUG_DATA[5];
                        for (int i = 0; i < 10; i++)
                        {
                            ppgStream.DEBUG_INFO[i] = (ushort)datapacket.PPG_DEBUG_DATA[i + 6];
                        }
                        data_B = datapacket.PPG_ADPD_DATA;
                        data_X = (int)datapacket.PPG_ADXL_DATA[0];
                        data_Y = (int)datapacket.PPG_ADXL_DATA[1];
                        data_Z = (int)datapacket.PPG_ADXL_DATA[2];
                        HR = ppgStream.HR;
                        libState = ppgStream.ADPD_LIBSTATE;
                        Time_StampA = datapacket.ppgADPDTimestamp;
                        // Reads the interrupt status and the lead-on flag. The lead icon is
                        // updated only when the status read succeeds.
                        bool status = GetCoolidgeParameters_IntStatus(ref CL_datasamples, datapacket, ref intStatusData, ref isLeadON);
                        if (status)
                        {
                            SetLeadStatus(isLeadON);
                        }
                        // An all-empty packet (both signals and the ADPD value at or below zero,
                        // and library state 0) returns early without clearing anything and sleeps
                        // 5 ms, which keeps a polling caller from spinning.
                        if(dataSignal1 <= 0 && dataSignal2 <= 0 && data_B <= 0 && libState == 0)
                        {
                            System.Threading.Thread.Sleep(5);
                            return false;
                        }
                        double dataECGHR_Algo = 0, dataECGHR = 0;
                        double dataECG = -1, dataECG1 = -1;
                        ushort dataECGInfo = 0;
                        // When the library state first reports 7, Update_HRState_Registers runs as
                        // long as is_HRStage_registers_updated is still false. Whatever sets that
                        // flag decides whether the call happens once or repeats.
                        if ((libState == 7) && (!is_HRStage_registers_updated))
                        {
                            if(!(data_B == -1 && data_X == 0 && data_Y == 0 && data_Z == 0) || libState != 0)
                            {
                                Update_HRState_Registers();
                            }
                        }
                        // ppgStream goes to the console view only while DebugOpen has marked the
                        // view open.
                        if (ppgDebugview.isDebugOpen)
                        {
                            ppgDebugview.PPG_ConsoleView(ppgStream);
                        }
                        
                        /***Clear PPG buffer to read next set of samples***/
                        datapacket.PPG_ADPD_DATA = -1;
                        // Clearing the ADXL and debug arrays to zero (and ADPD to -1) restores the
                        // "no new sample" sentinels that the presence checks compare against on
                        // the next call.
                        Array.Clear(datapacket.PPG_ADXL_DATA, 0, datapacket.PPG_ADXL_DATA.Length);
                        Array.Clear(datapacket.PPG_DEBUG_DATA, 0, datapacket.PPG_DEBUG_DATA.Length);

                        #region ECG data Parsing
                        /***Variable to hold ECG samples and ECG HR***/
                        dataECGHR = datapacket.ECG_HR_DATA;
                        // dataECGHR read here is overwritten further down by GetHR_AlgoECG before
                        // it is plotted.
                        dataECGHR_Algo = datapacket.ECG_HR_DATA_SPORT;
                        dataECG = dataSignal1;
                        dataECGInfo = (ushort)datapacket.ECG_INFO;
                        /***Clear ECG buffer to read next set of samples***/
                        datapacket.ECG_DATA = -1;
                        // Reset to the sentinels -1 and 0 so that stale ECG values are not plotted
                        // again on the next packet.
                        datapacket.ECG_DATA_SPORT = -1;
                        datapacket.ECG_HR_DATA = 0;
                        datapacket.ECG_HR_DATA_SPORT = 0;
                        datapacket.ECG_INFO = 0;
                        #endregion ECG data Parsing

                        // The pause state is stored in m_Pause before it is tested, so other
                        // members of the class can read the latest state.
                        m_Pause = Pause;
                        if (!m_Pause)/*Pause*/
                        {
                            // A packet counts as PPG data when any of ADPD or the three axes
                            // differs from its sentinel, or when HR is non-zero. For example, ADPD
                            // -1 with all axes 0 and HR 72 still plots, to show the HR.
                            if(!(data_B == -1 && data_X == 0 && data_Y == 0 && data_Z == 0) || HR!= 0)
                            {
                                if (uarttransferclass.is_UDPstreamEnable)
                                {
                                    // Streams the same values that are about to be plotted,
                                    // together with the ADPD timestamp, but only while UDP
                                    // streaming is enabled on the transfer class.
                                    UDPtransfer(Time_StampA, data_B, data_X, data_Y, data_Z, HR);
                                }
                                isDataAvailable = true;

                                UpdateGraphView_PPG(data_B, data_X, data_Y, data_Z, HR);
                            }
                            // In this branch dataECG1 stays at -1, so the test depends on dataECG,
                            // dataECGHR_Algo and dataECGHR.
                            if (!(dataECG == -1 && dataECG1 == -1 && dataECGHR_Algo == 0) || dataECGHR != 0)
                            {
                                if (TemplateViewClass.eFilter_PassType != FILTER_PASSTYPE.NONE)
                                {
                                    if (MathOperation.activeFilterInst != null)
                                    {
                                        // The ECG sample runs through the filter chosen in
                                        // cmb_Filter, and only when a pass type is set and an
                                        // instance exists.
                                        dataECG = MathOperation.activeFilterInst.ProcessSample(dataECG);
                                    }
                                }
                                // The ECG HR is recomputed from the filtered sample, which is cast
                                // to uint. The result is also published on the transfer class for
                                // other users.
                                dataECGHR = GetHR_AlgoECG((uint)dataECG);
                                uarttransferclass.ECGHR = (int)dataECGHR;
                                if (!zedGraph_ECG.IsUnitCount)
                                {
                                    // Unit conversion (CTR, PTR or uV) applies only when the ECG
                                    // graph is not showing raw counts, and uses the slot name from
                                    // cmb_getSlot_A.
                                    CalculateUNIT(ref dataECG, zedGraph_ECG.IsUnitCTR, zedGraph_ECG.IsUnitPTR,
                                        zedGraph_ECG.IsUnituV, cmb_getSlot_A.Text, UVCalculation.ENABLED_CHANNEL.NONE);
                                }
                                if (zedGraph_ECG.IsQoffset)
                                {
                                    // If the Q offset cannot be applied, the method returns true
                                    // without plotting. The packet has already been cleared, so
                                    // this sample is skipped rather than retried.
                                    if (!ApplyQOffset(ref dataECG))/*ECGDirectAlgo != null*/
                                    {
                                        return true;
                                    }
                                }
                                if (dataECG < 2)
                                {
                                    // Values below 2 after conversion and offset are logged to the
                                    // console, and are still plotted.
                                    Console.WriteLine("Error");
                                }
                                UpdateGraphView_ECG(dataECG, dataECG1, dataECGHR_Algo, dataECGHR, dataECGInfo, HR);
                            }
                            else
                            {
                                // A short sleep when no ECG value arrived keeps a caller that
                                // polls quickly from busy-looping.
                                Thread.Sleep(2);
                            }
                        }
                    }
                }
                else if (uarttransferclass.e_vsmtype == VSM_TYPE.VSM_TYPE_PPG || uarttransferclass.e_vsmtype == VSM_TYPE.VSM_TYPE_SpO2)
                {
                    // In PPG and SpO2 modes both ECG channels come straight from the packet:
                    // ECG_DATA becomes dataECG1 and ECG_DATA_SPORT becomes dataECG. Each keeps -1
                    // as its "empty" marker.
                    if (datapacket != null)
                    {
                        double dataADPD_A = -1, dataADPD_B = -1; int dataADXL_X = 0, dataADXL_Y = 0, dataADXL_Z = 0, data_HR = 0;
                        ushort dataECGHR = 0, dataECGHR_Algo = 0;
                        double dataECG = -1, dataECG1 = -1; ushort dataECGInfo = 0;
                        double dataADPD = 0, dataTemp = 0;
                        // The HR values are cast to ushort here, while the ECG branch keeps them
                        // as double.
                        dataECGHR = (ushort)datapacket.ECG_HR_DATA;
                        dataECGHR_Algo = (ushort)datapacket.ECG_HR_DATA_SPORT;
                        dataECG1 = datapacket.ECG_DATA; 
                        dataECG = datapacket.ECG_DATA_SPORT;
                        dataECGInfo = (ushort)datapacket.ECG_INFO;
                        /***Clear ECG buffer to read next set of samples***/
                        datapacket.ECG_DATA = -1;
                        datapacket.ECG_DATA_SPORT = -1;
                        datapacket.ECG_HR_DATA = 0;
                        datapacket.ECG_HR_DATA_SPORT = 0;
                        datapacket.ECG_INFO = 0;
                        
                        // Same debug layout as the ECG branch: six named words followed by ten
                        // debug words starting at index 6.
                        ppgStream.TIMESTAMP = (uint)datapacket.PPG_DEBUG_DATA[0];
                        ppgStream.ADPD_LIBSTATE = (ushort)datapacket.PPG_DEBUG_DATA[1];
                        ppgStream.HR = (ushort)datapacket.PPG_DEBUG_DATA[2];
                        ppgStream.CONFIDENCE = (ushort)datapacket.PPG_DEBUG_DATA[3];
                        ppgStream.HR_TYPE = (ushort)datapacket.PPG_DEBUG_DATA[4];
                        ppgStream.RR_INTERVEL = (ushort)datapacket.PPG_DEBUG_DATA[5];
                        for (int i = 0; i < 10; i++)
                        {
                            ppgStream.DEBUG_INFO[i] = (ushort)datapacket.PPG_DEBUG_DATA[i + 6];
                        }
                        if (ppgDebugview.isDebugOpen)
                        {
                            ppgDebugview.PPG_ConsoleView(ppgStream);
                        }
                        dataADPD_A = datapacket.PPG_ADPD_DATA;
                        dataADXL_X = (int)datapacket.PPG_ADXL_DATA[0];
                        dataADXL_Y = (int)datapacket.PPG_ADXL_DATA[1];
                        dataADXL_Z = (int)datapacket.PPG_ADXL_DATA[2];
                        data_HR = ppgStream.HR;
                        /***Clear PPG buffer to read next set of samples***/
                        datapacket.PPG_ADPD_DATA = -1;
                        Array.Clear(datapacket.PPG_ADXL_DATA, 0, datapacket.PPG_ADXL_DATA.Length);
                        Array.Clear(datapacket.PPG_DEBUG_DATA, 0, datapacket.PPG_DEBUG_DATA.Length);

                        if (uarttransferclass.e_vsmtype == VSM_TYPE.VSM_TYPE_SpO2)
                        {
                            // A temperature pair is taken only when both words are non-zero, and
                            // the array is cleared only in that case. A pair with one zero word is
                            // therefore left in the packet.
                            if (datapacket.TEMP_DATA[0] != 0 & datapacket.TEMP_DATA[1] != 0)
                            {
                                dataADPD = datapacket.TEMP_DATA[0];
                                dataTemp = datapacket.TEMP_DATA[1];
                                Array.Clear(datapacket.TEMP_DATA, 0, datapacket.TEMP_DATA.Length);
                            }
                        }

                        m_Pause = Pause;
                        if (!m_Pause)/*Pause*/
                        {
                            // The same presence rule as in the ECG branch: any non-sentinel ADPD
                            // or axis value, or a non-zero HR, counts as a PPG sample.
                            if (!(dataADPD_A == -1 && dataADXL_X == 0 && dataADXL_Y == 0 && dataADXL_Z == 0) || data_HR != 0)
                            {
                                isDataAvailable = true;

                                #region Post Filtering in ADPD Data
                                if (TemplateViewClass.eFilter_PassTypePPG != FILTER_PASSTYPE.NONE)
                                {
                                    if (MathOperation.activeFilterInstPPG != null)
                                    {
                                        // Samples equal to 0 or -1 are treated as empty and skip
                                        // both the general PPG filter and the biquad stage, so the
                                        // sentinels reach the graph unchanged.
                                        if (dataADPD_A != 0 && dataADPD_A != -1)
                                        {
                                            dataADPD_A = MathOperation.activeFilterInstPPG.ProcessSample(dataADPD_A);
                                        }
                                    }
                                    if (dataADPD_A != 0 && dataADPD_A != -1)
                                    {
                                        // The biquad stage runs after any general PPG filter
                                        // instance has already processed the sample.
                                        if (TemplateViewClass.eFilter_PassTypePPG == FILTER_PASSTYPE.BIQUAD)
                                        {                                        
                                            // Filter state and coefficients are built once and
                                            // then kept across packets. The shared
                                            // isBiquadInitialized flag marks that setup as done.
                                            if (!uarttransferclass.isBiquadInitialized)
                                            {
                                                biquadfilter.CreateFilter();
                                                // Both filter states are reset before their
                                                // coefficients are computed. The reset calls pass 2
                                                // for the high-pass state and 0 for the low-pass
                                                // state.
                                                biquadfilter.raldaren_biquad_filter_reset(ref biquadfilter.raldaren_biquad_filter_state_ptr_t_hpf, 2);
                                                biquadfilter.raldaren_biquad_filter_reset(ref biquadfilter.raldaren_biquad_filter_state_ptr_t_lpf, 0);
                                                // A filter tap value of 1 selects first-order
                                                // sections; any other value selects second order.
                                                if (nud_filtertapPPG.Value == 1)
                                                {
                                                    // LOWER_CUTOFF sets the low-pass corner and
                                                    // HIGHER_CUTOFF sets the high-pass corner. Both are
                                                    // computed with the constant 50 as the second
                                                    // argument.
                                                    biquadfilter.raldaren_biquad_filter_compute_lowpass_1stord((float)uarttransferclass.LOWER_CUTOFF, 50, ref biquadfilter.raldaren_biquad_filter_param_ptr_t_lpf);
                                                    biquadfilter.raldaren_biquad_filter_compute_highpass_1stord((float)uarttransferclass.HIGHER_CUTOFF, 50, ref biquadfilter.raldaren_biquad_filter_param_ptr_t_hpf);
                                                }
                                                else
                                                {
                                                    biquadfilter.raldaren_biquad_filter_compute_lowpass_2ndord((float)uarttransferclass.LOWER_CUTOFF, 50, ref biquadfilter.raldaren_biquad_filter_param_ptr_t_lpf);
                                                    biquadfilter.raldaren_biquad_filter_compute_highpass_2ndord((float)uarttransferclass.HIGHER_CUTOFF, 50, ref biquadfilter.raldaren_biquad_filter_param_ptr_t_hpf);
                                                }                                            
                                                uarttransferclass.isBiquadInitialized = true;
                                            }
                                            // The sample goes through the high-pass stage first
                                            // and the low-pass stage second. Each step casts its
                                            // input to int, so fractional parts from the earlier
                                            // filter are truncated.
                                            dataADPD_B = biquadfilter.frontend_biquad_stage_prime_2samples((int)dataADPD_A, ref biquadfilter.raldaren_biquad_filter_state_ptr_t_hpf, ref biquadfilter.raldaren_biquad_filter_param_ptr_t_hpf);
                                            dataADPD_A = biquadfilter.raldaren_biquad_filter_process((int)dataADPD_B, ref biquadfilter.raldaren_biquad_filter_state_ptr_t_lpf, ref biquadfilter.raldaren_biquad_filter_param_ptr_t_lpf);                                        
                                        }
                                        else
                                        {
                                            // Reached when PPG filtering is on but is not BIQUAD.
                                            // Clearing the flag makes the next switch to BIQUAD
                                            // rebuild its state. With pass type NONE this line is
                                            // not reached and the flag keeps its value.
                                            uarttransferclass.isBiquadInitialized = false;
                                        }
                                    }
                                }

                                #endregion Post Filtering in ADPD Data                                

                                UpdateGraphView_PPG(dataADPD_A, dataADXL_X, dataADXL_Y, dataADXL_Z, data_HR);
                            }
                            // The ECG block runs when either channel is present, when
                            // dataECGHR_Algo is non-zero, or when the ECG HR is non-zero.
                            if (!(dataECG == -1 && dataECG1 == -1 && dataECGHR_Algo == 0) || dataECGHR != 0)
                            {
                                if (TemplateViewClass.eFilter_PassType != FILTER_PASSTYPE.NONE)
                                {
                                    if (MathOperation.activeFilterInst != null)
                                    {
                                        // Each channel is filtered only when it holds a real
                                        // value, so the -1 markers are never fed into a filter's
                                        // state.
                                        if (dataECG != -1)
                                        {
                                            dataECG = MathOperation.activeFilterInst.ProcessSample(dataECG);
                                        }
                                        // The second channel uses its own filter instance, so the
                                        // two channels do not share filter history. It is filtered
                                        // only when the primary instance also exists.
                                        if (dataECG1 != -1 && activeFilterInstECG1 != null)
                                        {
                                            dataECG1 = activeFilterInstECG1.ProcessSample(dataECG1);
                                        }
                                    }
                                }
                                if (zedGraph_ECG.IsQoffset)
                                {
                                    if (dataECG != -1)
                                    {
                                        // If the Q offset fails on either channel, the method
                                        // returns true and nothing in this ECG block is plotted
                                        // for the packet.
                                        if (!ApplyQOffset(ref dataECG))/*ECGDirectAlgo != null*/
                                        {
                                            return true;
                                        }
                                    }
                                    if(dataECG1 != -1)
                                    {
                                        if (!ApplyQOffset(ref dataECG1))/*ECGDirectAlgo != null*/
                                        {
                                            return true;
                                        }
                                    }
                                }
                                
                                // The PPG HR from the debug data is passed along with the ECG
                                // values.
                                UpdateGraphView_ECG(dataECG, dataECG1, dataECGHR_Algo, dataECGHR, dataECGInfo, data_HR);
                            }
                            if (uarttransferclass.e_vsmtype == VSM_TYPE.VSM_TYPE_SpO2)
                            {
                                // Temperature is plotted only in SpO2 mode, and only when the pair
                                // above was taken, since both values otherwise stay 0.
                                if (dataADPD != 0 || dataTemp != 0)
                                {
                                    UpdateGraphView_Temperature(dataADPD, dataTemp);
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Every exception from either branch is logged, and the method still returns true.
                Console.WriteLine("**** Exception occurred in DataHandler ****" + ex.Message);
            }

            return true;
        }
        #endregion DataHandler Method

        /// <summary>
        /// Runs on the UI thread. When called from another thread, it re-invokes itself through
        /// Invoke on this control, based on highlevelwindowCL's InvokeRequired.
        /// </summary>
        private void CalculateODR_ECG()
        {
            try
            {
                if(highlevelwindowCL.InvokeRequired)
                {
                    CalculateODRCallback_ECG c = new CalculateODRCallback_ECG(CalculateODR_ECG);
                    this.Invoke(c);
                }
                else
                {
                    try
                    {                        
                    }

                    catch (Exception ex)
                    {
                        Console.WriteLine("Exception in CalculateTimeinsecIncrement in APDPCL Class = " + ex);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Uses the same marshalling pattern as CalculateODR_ECG, with the PPG callback delegate.
        /// </summary>
        private void CalculateODR_PPG()
        {
            try
            {
                if (highlevelwindowCL.InvokeRequired)
                {
                    CalculateODRCallback_PPG c = new CalculateODRCallback_PPG(CalculateODR_PPG);
                    this.Invoke(c);
                }
                else
                {
                    try
                    {
                    }

                    catch (Exception ex)
                    {
                        Console.WriteLine("Exception in CalculateTimeinsecIncrement in APDPCL Class = " + ex);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Shows the ECG lead-on icon when status is true and the unselected icon when it is false.
        /// Calls from DataHandler's worker thread are re-invoked on the UI thread together with the
        /// status argument.
        /// </summary>
        private void SetLeadStatus(bool status)
        {
            try
            {
                if (pb_lead_status.InvokeRequired)
                {
                    SetLeadStatusCallback c = new SetLeadStatusCallback(SetLeadStatus);
                    this.Invoke(c, new object[] { status });
                }
                else
                {
                    if (status)
                    {
                        pb_lead_status.Image = Properties.Resources.ecgSelected;
                    }
                    else
                    {
                        pb_lead_status.Image = Properties.Resources.ecgUnselected;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        #region Zedgraph Initialisation
        /// <summary>
        /// Puts all five graphs back to their default scale, unit and option flags, then applies
        /// the default line thickness. Each graph's scale is restored against its own pane.
        /// </summary>
        public void ZedgraphScaleUnitInitialize()
        {
            // ECG
            zedGraph_ECG.IsUnitEnabled = false;
            // The ECG graph's sample count follows RollingBufferSize; the PPG, ADXL, HR and
            // temperature graphs use their own buffer sizes below.
            zedGraph_ECG.SampleCountValue = RollingBufferSize;
            zedGraph_ECG.IsAutoScaleEnabled = true;
            zedGraph_ECG.IsManualScaleEnabled = false;
            zedGraph_ECG.IsUnitCount = false;
            zedGraph_ECG.IsUnitCTR = false;
            zedGraph_ECG.IsUnitPTR = false;
            zedGraph_ECG.IsUnituV = false;
            zedGraph_ECG.IsScaleSamples = true;
            zedGraph_ECG.IsScaleSeconds = false;
            zedGraph_ECG.IsMoreOptionEnabled = true;
            zedGraph_ECG.IsSampleCountEnabled = true;
            zedGraph_ECG.IsLineWidthEnabled = false;
            // Outside SpO2 mode the ECG graph offers capacitance options and starts with Q offset
            // off, so DataHandler skips ApplyQOffset until the user enables it. In SpO2 mode it
            // starts in count units instead.
            if (uarttransferclass.e_vsmtype != VSM_TYPE.VSM_TYPE_SpO2)
            {
                zedGraph_ECG.IsCapOptionEnabled = true; zedGraph_ECG.IsCapacitanceEnabled = true;
                zedGraph_ECG.IsStatsOffsetEnabled = false;
                zedGraph_ECG.IsQoffset = false;
            }
            else
            {
                zedGraph_ECG.IsUnitCount = true;
                zedGraph_ECG.IsUnituV = false;
                zedGraph_ECG.IsScaleSamples = true;
                zedGraph_ECG.IsScaleSeconds = false;
            }
            // 500 and 10000 are the default manual scale limits for every graph set up here.
            zedGraph_ECG.ScaleMinValue = 500;
            zedGraph_ECG.ScaleMaxValue = 10000;


            // ECG HR
            zedGraph_HR.IsXAxisEnabled = false;
            zedGraph_HR.ScaleMinValue = 500;
            zedGraph_HR.ScaleMaxValue = 10000;

            // RestoreScale runs after the flags above are set, so the pane picks up the new
            // settings.
            zedGraph_ECG.RestoreScale(DataXYPane);
            zedGraph_HR.RestoreScale(DataXYPane_HR);


            //PPG
            zedGraph_PPG.SampleCountValue = RollingBufferSize_ADPD;
            zedGraph_PPG.IsCapOptionEnabled = false; zedGraph_PPG.IsCTRUnitEnabled = false; zedGraph_PPG.IsUnitEnabled = false;
            zedGraph_PPG.IsOffsetEnabled = false;
            zedGraph_HR.IsCapOptionEnabled = false; zedGraph_HR.IsCTRUnitEnabled = false; zedGraph_HR.IsUnitEnabled = false;
            zedGraph_HR.IsOffsetEnabled = false;
            zedGraph_HR.IsScaleSamples = true;
            zedGraph_HR.IsScaleSeconds = false;
            zedGraph_HR.SampleCountValue = RollingBufferSizePPG_HR;
            zedGraph_PPG.IsAutoScaleEnabled = true;
            zedGraph_PPG.IsManualScaleEnabled = false;
            // PPG and ADXL start in raw counts, and DataHandler does no unit conversion for these
            // traces.
            zedGraph_PPG.IsUnitCount = true;
            zedGraph_PPG.IsUnitCTR = false;
            zedGraph_PPG.IsUnitPTR = false;
            zedGraph_PPG.IsUnituV = false;
            zedGraph_PPG.IsScaleSamples = true;
            zedGraph_PPG.IsScaleSeconds = false;
            zedGraph_PPG.ScaleMinValue = 500;
            zedGraph_PPG.ScaleMaxValue = 10000;
            zedGraph_PPG.IsQoffset = false;
            zedGraph_PPG.IsStatsOffset = false;
            zedGraph_PPG.RestoreScale(dataXYPaneADPD);

            //ADXL
            zedGraph_ADXL.IsCapOptionEnabled = false; zedGraph_ADXL.IsCTRUnitEnabled = false; zedGraph_ADXL.IsUnitEnabled = false;
            zedGraph_ADXL.IsOffsetEnabled = false;
            zedGraph_ADXL.IsAutoScaleEnabled = true;
            zedGraph_ADXL.IsManualScaleEnabled = false;
            zedGraph_ADXL.IsUnitCount = true;
            zedGraph_ADXL.IsUnitCTR = false;
            zedGraph_ADXL.IsUnitPTR = false;
            zedGraph_ADXL.IsUnituV = false;
            zedGraph_ADXL.IsScaleSamples = true;
            zedGraph_ADXL.IsScaleSeconds = false;
            zedGraph_ADXL.SampleCountValue = RollingBufferSize_ADXL;
            zedGraph_ADXL.ScaleMinValue = 500;
            zedGraph_ADXL.ScaleMaxValue = 10000;
            zedGraph_ADXL.RestoreScale(dataXYPaneADXL);

            //Ambient Temperature
            zedGraph_TEMP.IsAutoScaleEnabled = true;
            zedGraph_TEMP.IsManualScaleEnabled = false;
            zedGraph_TEMP.IsUnitCount = true;
            zedGraph_TEMP.IsUnitCTR = false;
            zedGraph_TEMP.IsUnitPTR = false;
            zedGraph_TEMP.showUnit = false;
            zedGraph_TEMP.showOffset = false;
            zedGraph_TEMP.IsScaleSamples = true;
            zedGraph_TEMP.IsScaleSeconds = false;
            zedGraph_TEMP.ScaleMinValue = 500;
            zedGraph_TEMP.ScaleMaxValue = 10000;
            zedGraph_TEMP.IsSampleCountEnabled = true;
            zedGraph_TEMP.IsLineWidthEnabled = false;
            zedGraph_TEMP.IsMoreOptionEnabled = true;
            zedGraph_TEMP.RestoreScale(DataXYPane_TEMP);
            // The temperature sample count is assigned after its RestoreScale call.
            zedGraph_TEMP.SampleCountValue = RollingBufferSize_TEMP;

            zedGraph_PPG.IsMoreOptionEnabled = true;
            zedGraph_PPG.showOffset = false;

            zedGraph_ADXL.IsMoreOptionEnabled = true;
            zedGraph_ADXL.showOffset = false;

            zedGraph_HR.IsMoreOptionEnabled = true;
            zedGraph_HR.showOffset = false;

            // Thickness is set last, after every graph's flags have been set.
            ZedgraphDefaultThickness();
        }

        /// <summary>
        /// Selects medium lines for the PPG, ADXL, temperature and HR graphs. The ECG graph's
        /// thickness is not changed here.
        /// </summary>
        private void ZedgraphDefaultThickness()
        {
            // PPG 
            zedGraph_PPG.IsLineMedium = true;
            zedGraph_PPG.IsLineThin = false;
            zedGraph_PPG.IsLineThick = false;

            //ADXL
            zedGraph_ADXL.IsLineMedium = true;
            zedGraph_ADXL.IsLineThin = false;
            zedGraph_ADXL.IsLineThick = false;

            //Temperature
            zedGraph_TEMP.IsLineMedium = true;
            zedGraph_TEMP.IsLineThin = false;
            zedGraph_TEMP.IsLineThick = false;

            // HR
            zedGraph_HR.IsLineMedium = true;
            zedGraph_HR.IsLineThin = false;
            zedGraph_HR.IsLineThick = false;
        }

        #endregion Zedgraph Initialisation

        #region UI HIGH LEVEL
        /// <summary>
        /// Stores the chosen pass type where DataHandler reads it, then rebuilds both ECG filter
        /// instances by ref from the same tap count, so each channel gets its own fresh state. It
        /// also resets icount.
        /// </summary>
        private void cmb_Filter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                TemplateViewClass.eFilter_PassType = mathOperationInst.GetFilterType(cmb_Filter.Text);                
                mathOperationInst.OnFilterTypeChanged_SingleSource(cmb_Filter.Text, nud_filtertap, ref MathOperation.activeFilterInst, MathOperation.MathSourceType.Source_LiveStreaming);
                mathOperationInst.OnFilterTypeChanged_SingleSource(cmb_Filter.Text, nud_filtertap, ref activeFilterInstECG1, MathOperation.MathSourceType.Source_LiveStreaming);
                icount = 0;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Switches the plot to the newly chosen slot A, with slot B always off. The uV init flag
        /// is cleared first, so that conversion waits until UpdateUVParameter has re-initialised it
        /// for the new slot. The statistics window is refreshed if it is open.
        /// </summary>
        private void cmb_getSlot_A_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                UVCalculation.isuVInitDone = false;
                uarttransferclass.SlotA_Adpdcl = cmb_getSlot_A.Text;
                uarttransferclass.SlotB_Adpdcl = "PLOT_OFF";                
                slot_Graph_Disp();                
                GraphGUI_Update(cmb_getSlot_A.Text, "PLOT_OFF");
                GraphRedraw();
                uarttransferclass.plot_a = cmb_getSlot_A.Text.ToString();
                uarttransferclass.plot_b = "PLOT_OFF";
                UpdateUVParameter();
                highlevelwindowCL.UpdateActiveSlot();

                if (Stats.IsWindowOpen) Stats.UI_Update();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
                
        /// <summary>
        /// Index 0 maps to ECG type 1 and index 1 to type 2, and both show the ECG HR labels. Any
        /// other index maps to type 3 and hides them. When the EDA application is in the sensor
        /// list, the selection is forced to index 1, which raises this handler again and leaves
        /// type 2.
        /// </summary>
        private void cb_ecgtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cb_ecgtype.SelectedIndex ==0)
                {
                    uarttransferclass.ecgType = 1;
                    Update_ECG_HR_UI(true);
                }
                else if (cb_ecgtype.SelectedIndex == 1)
                {
                    uarttransferclass.ecgType = 2;
                    Update_ECG_HR_UI(true);
                }
                else
                {
                    uarttransferclass.ecgType = 3;//Lead ECG
                    Update_ECG_HR_UI(false);
                }
                if(uarttransferclass.sensorList.Contains("SENSOREDA_APPLICATION"))
                {
                    cb_ecgtype.SelectedIndex = 1;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Shows or hides both the ECG HR caption and its value together.
        /// </summary>
        public void Update_ECG_HR_UI(bool status)
        {
            lbl_ECG_HR_Text.Visible = status;
            lbl_ECG_HR.Visible = status;
        }

        /******* Function to update uV********/
        private bool ECG_UpdateUVParameter()
        {
            // When called off the UI thread, this runs the window's uV update delegate through
            // Invoke and returns false, because the delegate's result is not read. On the UI
            // thread it returns UpdateUVParameter's result directly.
            if (m_instance.InvokeRequired)
            {
                this.Invoke(highlevelwindowCL.UpdateUVParameterDelValue);
            }
            else
            {
                return UpdateUVParameter();
            }
            return false;
        }
        
        /******* Function to get uV********/
        bool UpdateUVParameter()
        {
            // Returns true only when the uV parameters were initialised. The uV settings are then
            // logged whenever a raw data file writer exists.
            bool retVal = false;
            try
            {
                if (string.Equals(m_CurrentTabName, "Time View"))
                {
                    try
                    {
                        bool bRet = false;
                        char slotid = 'A';
                        // Walks twelve slot names, SLOT_A through SLOT_L, by incrementing the
                        // char. bRet is overwritten on each pass, so only the SLOT_L result
                        // decides success.
                        for (int i = 1; i <= 12; i++)
                        {
                            bRet = m_UVCalc.inituVParameters("SLOT_" + slotid);
                            slotid++;
                        }

                        if (bRet)
                        {
                            UVCalculation.isuVInitDone = true;
                            retVal = true;
                        }
                        else
                        {
                            Console.WriteLine("uV Init Failed in UpdateUVParameter API in smoke.cs ");
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Exception in UpdateUVParameter API in Smoke view class " + ex);
                    }                    
                }
                else
                {
                    try
                    {
                        bool bRet = false;
                        char slotid = 'A';
                        // Same twelve-slot walk as the Time View path; only the log messages
                        // differ.
                        for (int i = 1; i <= 12; i++)
                        {
                            bRet = m_UVCalc.inituVParameters("SLOT_" + slotid);
                            slotid++;
                        }

                        if (bRet)
                        {
                            UVCalculation.isuVInitDone = true;
                            retVal = true;
                        }
                        else
                        {
                            Console.WriteLine("CTR Init Failed in UpdateCTRParameter API in smoke.cs ");
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Exception in UpdateCTRParameter API in Smoke view class " + ex);
                    }
                }

                // Logs the settings even when initialisation failed, as long as a raw data file is
                // being written.
                if (uarttransferclass.rawdataFileWriter != null)
                {
                    uarttransferclass.ADPDCL_Log_Settings();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in UpdateUVParameter API in Smoke view class " + ex);
            }
            return retVal;
        }

        /// <summary>
        /// Same body as the _1 handler: it switches slot A, turns slot B off and re-initialises uV.
        /// </summary>
        private void cmb_getSlot_A_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                UVCalculation.isuVInitDone = false;
                uarttransferclass.SlotA_Adpdcl = cmb_getSlot_A.Text;
                uarttransferclass.SlotB_Adpdcl = "PLOT_OFF";                
                slot_Graph_Disp();                
                GraphGUI_Update(cmb_getSlot_A.Text, "PLOT_OFF");
                GraphRedraw();
                uarttransferclass.plot_a = cmb_getSlot_A.Text.ToString();
                uarttransferclass.plot_b = "PLOT_OFF";
                UpdateUVParameter();
                highlevelwindowCL.UpdateActiveSlot();

                if (Stats.IsWindowOpen) Stats.UI_Update();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        #endregion UI HIGH LEVEL

        #region Console Window PPG View 
        /// <summary>
        /// Opens the single PPG debug console and marks it open. From then on DataHandler sends
        /// every decoded ppgStream to it. The high-level and console-window flags are also set
        /// here.
        /// </summary>
        public void DebugOpen()
        {
            try
            {
                 ppgDebugview = PPG_DebugView.Instance;
                ppgDebugview.Show();
                ppgDebugview.Initialize_window();
                ppgDebugview.BringToFront();
                uarttransferclass.is_ppg_highlevel_opened = true;                
                isHighlevelopen = true;
                ppgDebugview.isDebugOpen = true;
                Analog.Views.HR_Applications.showconsolewindow = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in btn_consoleview_Click ****" + ex.Message);
            }
        }
        #endregion Console Window PPG View

        #region Enable UI controls
        /// <summary>
        /// Enables the ECG type selector unless a log file is open and ECG is among the file-stream
        /// subscribers. This method never disables the selector.
        /// </summary>
        public void Enable_UI_Control()
        {
            try
            {                
                if ((!uarttransferclass.is_LogfileOpen) || (!uarttransferclass.fsSubscriberList.Contains("SENSORECG_APPLICATION")))
                {
                    cb_ecgtype.Enabled = true;
                }
                
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        #endregion Enable UI controls

        /// <summary>
        /// Reads one slot's samples, starting at the index the driver gives for SLOTX. When GetI_X
        /// is positive, one impulse value is read at a quarter of that index. Otherwise six
        /// consecutive values are read as dark, signal and L for streams 1 and 2. For example,
        /// index 12 reads impulse entry 3, or stream entries 12 to 17. A null packet returns false,
        /// and an exception is logged while the method still returns true.
        /// </summary>
        private bool GetSlotA_TimeView(ref CoolidgeDataPacket CLsample, DataPacketClass datapacket_CL, DataPacketClass datapacket_I, int GetI_X, COOLIDGE_SLOT SLOTX)
        {
            bool retVal = true;
            int sampleIndex = 0;
            try
            {
                sampleIndex = m_driverclass.GetCoolidgeSampleIndex(SLOTX);
                if (GetI_X > 0)
                {
                    if (datapacket_I != null)
                    {
                        CLsample.Impulse1 = datapacket_I.ADPDCL_DATA_I[sampleIndex / 4];
                    }
                    else
                    {
                        retVal = false;
                    }
                }
                else
                {
                    if (datapacket_CL != null)
                    {
                        CLsample.strm1_D1 = datapacket_CL.ADPDCL_DATA[sampleIndex++];
                        CLsample.strm1_S1 = datapacket_CL.ADPDCL_DATA[sampleIndex++];
                        CLsample.strm1_L1 = datapacket_CL.ADPDCL_DATA[sampleIndex++];
                        CLsample.strm1_D2 = datapacket_CL.ADPDCL_DATA[sampleIndex++];
                        CLsample.strm1_S2 = datapacket_CL.ADPDCL_DATA[sampleIndex++];
                        CLsample.strm1_L2 = datapacket_CL.ADPDCL_DATA[sampleIndex++];
                    }
                    else
                    {
                        retVal = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in SlotX_TimeView API = " + ex.ToString());
            }
            return retVal;
        }
    }
}
