/*
 * Handles each incoming pair of ADPD data packets for the view, routing them by the current tab
 * name. In "Time View", two streams chosen by the slot A and slot B combo boxes are read into a
 * fresh CoolidgeDataPacket. Their signal values may be filtered, then all values are converted to
 * the selected units, offset, and passed to UDP, the graph, the raw-data file and the statistics.
 * In "MultiSlot View" the same filter, unit and offset steps run in place on
 * uarttransferclass.cl_settings.data_CH1 and data_CH2 for each slot of each graph control. Both
 * paths share the per-slot biquad state and init flags, and both end with the sweep step and
 * ClearDataPackets.
 */
using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MetroFramework.Forms;
using Analog.NetworkTransferClass;
using Analog.DataClass;
using ZedGraph;
using Analog.Generic;
using BiQuadFilter;
using Accord.Math;
using MetroFramework;
namespace Analog.Views
{
    public partial class ADPDCL : TemplateViewClass, IViewsInterface
    {
        #region Data Handler
        // Callback function
        // the following is the handler function which is called when whenevers a packet comes. here users can process the packet that they had recieved.
        protected override bool DataHandler(DataPacketClass datapacket_CL, DataPacketClass datapacket_I)
        {

            // The return value is false when there is nothing to plot or a slot read fails. Every
            // other exit returns true, including a failed Q-offset step and a caught exception.
            // Any early return skips the SNR window update, the sweep step and ClearDataPackets at
            // the end.
            try
            {
                // A new packet object is made on each call, so CL_datasamples itself carries
                // nothing over from earlier packets. The per-channel fields such as dataDark1 do
                // keep their values between calls.
                CL_datasamples = new CoolidgeDataPacket();
                // j holds the slot index used only by the MultiSlot Q-offset step.
                int j = 0;
                // Check whether the Time View button is selected and the SingleSlot/MultiSlot is also selected
                if (string.Equals(m_CurrentTabName, "Time View"))
                {
                    // With both slots set to PLOT_OFF there is nothing to read, so the packet is
                    // dropped before any parsing and the cleanup at the end is not reached.
                    if ((cmb_getSlot_A.Text == "PLOT_OFF") && (cmb_getSlot_B.Text == "PLOT_OFF"))
                        return false;

                    // Get data packets form ADPD. The input is the respective slot and CoolidgeDataPacket to which the packet is to be stored.
                    if (!GetCoolidgeParameters_SlotA(cmb_getSlot_A.Text, ref CL_datasamples, datapacket_CL, datapacket_I))
                    {
                        // Each slot reader fills its part of CL_datasamples from the two packets.
                        // If either reader reports failure the whole packet is discarded, so
                        // stream 1 is not plotted on its own when slot B fails.
                        return false;
                    }

                    if (!GetCoolidgeParameters_SlotB(cmb_getSlot_B.Text, ref CL_datasamples, datapacket_CL, datapacket_I))
                    {
                        // Slot B is read only after slot A succeeded, into the same packet object.
                        return false;
                    }
                    // Make all plot variable to false. These are used to plot each channels in case of overlapping option
                    plotData.isPlotA_CH1 = false;
                    // plotData is a field shared with the UDP, graph, save and sweep calls, so its
                    // four flags are cleared per packet and then set only for channels present in
                    // this one.
                    plotData.isPlotB_CH1 = false;
                    plotData.isPlotA_CH2 = false;
                    plotData.isPlotB_CH2 = false;

                    // Done when the pause button is not pressed
                    if (!m_Pause)
                    {
                        #region Data PopUlate for 4 Channel
                        // To decide whether to plot the channel or not
                        if (CL_datasamples.strm1_S1 >= 0)
                        {
                            // A negative signal value marks a channel as absent in this packet.
                            // Only a present channel copies dark, signal and lit into the fields
                            // and raises its plot flag. An absent channel leaves its fields
                            // holding values from an earlier packet, and the filter, unit and
                            // write-back steps below still read them.
                            dataDark1 = CL_datasamples.strm1_D1;
                            dataSignal1 = CL_datasamples.strm1_S1;
                            dataLit1 = CL_datasamples.strm1_L1;
                            plotData.isPlotA_CH1 = true;
                        }
                        if (CL_datasamples.strm1_S2 >= 0)
                        {
                            // Channel 2 of stream 1 follows the same rule, keyed on strm1_S2.
                            dataDark2 = CL_datasamples.strm1_D2;
                            dataSignal2 = CL_datasamples.strm1_S2;
                            dataLit2 = CL_datasamples.strm1_L2;
                            plotData.isPlotA_CH2 = true;
                        }
                        if (CL_datasamples.strm2_S1 >= 0)
                        {
                            // Stream 2 values go to the data2 fields and are later converted with
                            // the slot B settings.
                            data2Dark1 = CL_datasamples.strm2_D1;
                            data2Signal1 = CL_datasamples.strm2_S1;
                            data2Lit1 = CL_datasamples.strm2_L1;
                            plotData.isPlotB_CH1 = true;
                        }
                        if (CL_datasamples.strm2_S2 >= 0)
                        {
                            // Same rule for channel 2 of stream 2, keyed on strm2_S2.
                            data2Dark2 = CL_datasamples.strm2_D2;
                            data2Signal2 = CL_datasamples.strm2_S2;
                            data2Lit2 = CL_datasamples.strm2_L2;
                            plotData.isPlotB_CH2 = true;
                        }
                        #endregion
                        // Interrupt status is read only while the high-level ADPD connection is
                        // open. intStatusData is then handed to the UDP and graph calls below;
                        // otherwise it is not updated here.
                        if (uarttransferclass.is_adpd_highlevel_opened)
                        {
                            GetCoolidgeParameters_IntStatus(ref CL_datasamples, datapacket_CL, ref intStatusData);
                        }

                        // Proceed to plot only when any of the 4 channels is to be plotted
                        if ((!plotData.isPlotA_CH1) && (!plotData.isPlotB_CH1) && (!plotData.isPlotA_CH2) && (!plotData.isPlotB_CH2))
                        {
                            // If none of the four channels is present nothing downstream runs, so
                            // filter state is not advanced for this packet either.
                            return false;
                        }

                        // Check to see if any one of the plots are plotted
                        if (cb_ch2_strm1_dark2.Visible)
                        {
                            if (plotData.isPlotA_CH1 ^ plotData.isPlotA_CH2)
                            {
                                // Console trace only: logs when exactly one of the two stream 1
                                // channels is present while the stream 1 second-channel checkbox
                                // is shown. It does not change the data.
                                Console.WriteLine("PLOT1\t{0}\t{1}", plotData.isPlotA_CH1, plotData.isPlotA_CH2);
                            }
                        }

                        if (cb_ch2_strm2_dark2.Visible)
                        {
                            if (plotData.isPlotB_CH1 ^ plotData.isPlotB_CH2)
                            {
                                // Same trace for stream 2, gated by its own second-channel
                                // checkbox.
                                Console.WriteLine("PLOT2\t{0}\t{1}", plotData.isPlotB_CH1, plotData.isPlotB_CH2);
                            }
                        }

                        #region Low Pass Filter
                        // Filtering touches signal values only; dark, lit and impulse values pass
                        // through untouched. Every mode other than DC filters, and DC instead
                        // clears the per-slot init flags in the else branch. The filter steps do
                        // not check the plot flags, so absent channels' field values are filtered
                        // too.
                        if (eFilter_PassType != FILTER_PASSTYPE.DC)
                        {
                            // The loop runs once per stream. A stream whose slot number is 0 is
                            // skipped and its signals are left unfiltered.
                            int SlotIndex = 0;
                            //Loop 2 times for Stream 1 and Stream 2
                            for (int i1 = 0; i1 < 2; i1++)
                            {
                                if (i1 == 0)
                                {
                                    // Example: slot number 3 gives column 2. The subtraction runs
                                    // before the zero check, but the resulting -1 is never used
                                    // because of the continue.
                                    SlotIndex = (int)uarttransferclass.CoolidgeStream1_SlotNum - 1;//Since the column index starts from 0, but Slot number starts from 1

                                    if (uarttransferclass.CoolidgeStream1_SlotNum == 0) //Slot Number cannot be 0, continue!
                                        continue;
                                }
                                else
                                {
                                    // Stream 2 takes its column from its own slot number in the
                                    // same way.
                                    SlotIndex = (int)uarttransferclass.CoolidgeStream2_SlotNum - 1;//Since the column index starts from 0, but Slot number starts from 1

                                    if (uarttransferclass.CoolidgeStream2_SlotNum == 0) //Slot Number cannot be 0, continue!
                                        continue;
                                }

                                // BAND mode chains a high-pass stage and then a low-pass stage for
                                // each slot and channel, with state and coefficient arrays indexed
                                // by SlotIndex.
                                if (eFilter_PassType == FILTER_PASSTYPE.BAND)
                                {
                                    //Check whether BiquadInit is done for this Slot
                                    if (!uarttransferclass.isBiquadInitializedArr[SlotIndex])
                                    {
                                        // isBiquadInitialized is global: CreateFilter runs only
                                        // the first time any slot is set up. The DC branch does
                                        // not clear this flag, so later set-ups only reset state
                                        // and recompute coefficients.
                                        if (!uarttransferclass.isBiquadInitialized)
                                        {
                                            //Check if Filter Already Created, if not then mostly first time only 
                                            biquadfilter.CreateFilter();
                                        }
                                        //Open HPF, LPF for the given Slot Index.
                                        biquadfilter.raldaren_biquad_filter_reset(ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_hpf_ch1[SlotIndex], (uint)FILTER_ORDER.SECOND);
                                        // State is reset with a second-order size for the
                                        // high-pass and a first-order size for the low-pass,
                                        // whatever tap setting is chosen below.
                                        biquadfilter.raldaren_biquad_filter_reset(ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_lpf_ch1[SlotIndex], (uint)FILTER_ORDER.FIRST);
                                        biquadfilter.raldaren_biquad_filter_reset(ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_hpf_ch2[SlotIndex], (uint)FILTER_ORDER.SECOND);
                                        biquadfilter.raldaren_biquad_filter_reset(ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_lpf_ch2[SlotIndex], (uint)FILTER_ORDER.FIRST);
                                        //Compute the Co-efficients for the HPF, LPF
                                        if (nud_filtertap.Value == 1)
                                        {
                                            // A tap value of 1 selects first-order coefficients,
                                            // and any other value selects second order. The
                                            // low-pass takes LOWER_CUTOFF and the high-pass takes
                                            // HIGHER_CUTOFF, both with sampling_frequency_rate,
                                            // all cast to float.
                                            biquadfilter.raldaren_biquad_filter_compute_lowpass_1stord((float)uarttransferclass.LOWER_CUTOFF, (float)uarttransferclass.sampling_frequency_rate, ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_lpf_ch1[SlotIndex]);
                                            biquadfilter.raldaren_biquad_filter_compute_highpass_1stord((float)uarttransferclass.HIGHER_CUTOFF, (float)uarttransferclass.sampling_frequency_rate, ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_hpf_ch1[SlotIndex]);

                                            biquadfilter.raldaren_biquad_filter_compute_lowpass_1stord((float)uarttransferclass.LOWER_CUTOFF, (float)uarttransferclass.sampling_frequency_rate, ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_lpf_ch2[SlotIndex]);
                                            biquadfilter.raldaren_biquad_filter_compute_highpass_1stord((float)uarttransferclass.HIGHER_CUTOFF, (float)uarttransferclass.sampling_frequency_rate, ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_hpf_ch2[SlotIndex]);
                                        }
                                        else
                                        {
                                            // Second-order coefficients use the same cutoff and
                                            // rate inputs for both channels.
                                            biquadfilter.raldaren_biquad_filter_compute_lowpass_2ndord((float)uarttransferclass.LOWER_CUTOFF, (float)uarttransferclass.sampling_frequency_rate, ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_lpf_ch1[SlotIndex]);
                                            biquadfilter.raldaren_biquad_filter_compute_highpass_2ndord((float)uarttransferclass.HIGHER_CUTOFF, (float)uarttransferclass.sampling_frequency_rate, ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_hpf_ch1[SlotIndex]);

                                            biquadfilter.raldaren_biquad_filter_compute_lowpass_2ndord((float)uarttransferclass.LOWER_CUTOFF, (float)uarttransferclass.sampling_frequency_rate, ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_lpf_ch2[SlotIndex]);
                                            biquadfilter.raldaren_biquad_filter_compute_highpass_2ndord((float)uarttransferclass.HIGHER_CUTOFF, (float)uarttransferclass.sampling_frequency_rate, ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_hpf_ch2[SlotIndex]);
                                        }

                                        //Set the flag to true so that the initialization won't be done next time
                                        uarttransferclass.isBiquadInitialized = true;

                                        // Once this flag is set, the slot's coefficients are not
                                        // recomputed on later packets. Within this method only the
                                        // DC branch clears it again.
                                        uarttransferclass.isBiquadInitializedArr[SlotIndex] = true;
                                    }

                                    if (i1 == 0) //Apply Filtering for Stream 1
                                    {                                        
                                        // Stream 1 channel 1: the signal is cast to int, which
                                        // drops any fraction, and passed through the high-pass
                                        // stage into data_HPF. The low-pass output of that then
                                        // replaces dataSignal1.
                                        data_HPF = biquadfilter.frontend_biquad_stage_prime_2samples((int)dataSignal1, ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_hpf_ch1[SlotIndex], ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_hpf_ch1[SlotIndex]);
                                        dataSignal1 = biquadfilter.raldaren_biquad_filter_process((int)data_HPF, ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_lpf_ch1[SlotIndex], ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_lpf_ch1[SlotIndex]);

                                        // Channel 2 uses the ch2 state and coefficients for the
                                        // same slot.
                                        data_HPF = biquadfilter.frontend_biquad_stage_prime_2samples((int)dataSignal2, ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_hpf_ch2[SlotIndex], ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_hpf_ch2[SlotIndex]);
                                        dataSignal2 = biquadfilter.raldaren_biquad_filter_process((int)data_HPF, ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_lpf_ch2[SlotIndex], ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_lpf_ch2[SlotIndex]);
                                    }
                                    else //Apply Filtering for Stream 2
                                    {
                                        // Stream 2 uses the same ch1 and ch2 arrays as stream 1,
                                        // told apart only by its slot index. If both streams carry
                                        // the same slot number, they advance the same filter state
                                        // twice per packet.
                                        data_HPF = biquadfilter.frontend_biquad_stage_prime_2samples((int)data2Signal1, ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_hpf_ch1[SlotIndex], ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_hpf_ch1[SlotIndex]);
                                        data2Signal1 = biquadfilter.raldaren_biquad_filter_process((int)data_HPF, ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_lpf_ch1[SlotIndex], ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_lpf_ch1[SlotIndex]);

                                        data_HPF = biquadfilter.frontend_biquad_stage_prime_2samples((int)data2Signal2, ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_hpf_ch2[SlotIndex], ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_hpf_ch2[SlotIndex]);
                                        data2Signal2 = biquadfilter.raldaren_biquad_filter_process((int)data_HPF, ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_lpf_ch2[SlotIndex], ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_lpf_ch2[SlotIndex]);
                                    }                                    
                                }
                                else
                                {
                                    // Other non-DC modes use per-slot filter objects from
                                    // MathOperation. A null entry means no filter for that slot
                                    // and channel, so the value passes through unchanged.
                                    if (i1 == 0) //Filtering for 1st Stream
                                    {
                                        if (MathOperation.activeFilterInstSignalCH1[SlotIndex] != null)
                                        {
                                            dataSignal1 = MathOperation.activeFilterInstSignalCH1[SlotIndex].ProcessSample(dataSignal1);
                                        }

                                        if (MathOperation.activeFilterInstSignalCH2[SlotIndex] != null)
                                        {
                                            dataSignal2 = MathOperation.activeFilterInstSignalCH2[SlotIndex].ProcessSample(dataSignal2);
                                        }
                                    }
                                    else //Filtering for 2nd Stream
                                    {
                                        // Stream 2 is looked up by its own slot index in the same
                                        // two arrays.
                                        if (MathOperation.activeFilterInstSignalCH1[SlotIndex] != null)
                                        {
                                            data2Signal1 = MathOperation.activeFilterInstSignalCH1[SlotIndex].ProcessSample(data2Signal1);
                                        }
                                        if (MathOperation.activeFilterInstSignalCH2[SlotIndex] != null)
                                        {
                                            data2Signal2 = MathOperation.activeFilterInstSignalCH2[SlotIndex].ProcessSample(data2Signal2);
                                        }
                                    }
                                }                                
                            }
                        }
                        else
                        {
                            // In DC mode every per-slot flag is cleared on each packet. The next
                            // BAND packet therefore resets filter state and recomputes
                            // coefficients for each slot it uses.
                            for (int i2 = 0; i2 < uarttransferclass.isBiquadInitializedArr.Count(); i2++)
                            {
                                uarttransferclass.isBiquadInitializedArr[i2] = false;
                            }
                        }
                        #endregion

                        #region Normalizing the data
                        // For numerical operations take the CTR, PTR and uV into factor

                        dataImpulse1 = CL_datasamples.Impulse1;
                        // Impulse values come straight from the packet and are never filtered, but
                        // they are converted with the units below.
                        dataImpulse2 = CL_datasamples.Impulse2;

                        // When the main graph is not showing raw counts, each stream 1 value is
                        // converted in place by CalculateUNIT. The conversion uses the slot A CTR,
                        // PTR and uV flags and slot A's combo text; channel 1 values pass CH1 and
                        // channel 2 values pass CH2.
                        if (!zedGraph_ADPD.IsUnitCount)
                        {
                            // For each of the streams, find the corresponding numbers
                            CalculateUNIT(ref dataImpulse1, CTRCalculation.isCTREnabled_A, CTRCalculation.isPTREnabled_A, UVCalculation.isuVEnabled_A, cmb_getSlot_A.Text, UVCalculation.ENABLED_CHANNEL.CH1);
                            CalculateUNIT(ref dataDark1, CTRCalculation.isCTREnabled_A, CTRCalculation.isPTREnabled_A, UVCalculation.isuVEnabled_A, cmb_getSlot_A.Text, UVCalculation.ENABLED_CHANNEL.CH1);
                            CalculateUNIT(ref dataSignal1, CTRCalculation.isCTREnabled_A, CTRCalculation.isPTREnabled_A, UVCalculation.isuVEnabled_A, cmb_getSlot_A.Text, UVCalculation.ENABLED_CHANNEL.CH1);
                            CalculateUNIT(ref dataLit1, CTRCalculation.isCTREnabled_A, CTRCalculation.isPTREnabled_A, UVCalculation.isuVEnabled_A, cmb_getSlot_A.Text, UVCalculation.ENABLED_CHANNEL.CH1);

                            CalculateUNIT(ref dataDark2, CTRCalculation.isCTREnabled_A, CTRCalculation.isPTREnabled_A, UVCalculation.isuVEnabled_A, cmb_getSlot_A.Text, UVCalculation.ENABLED_CHANNEL.CH2);
                            CalculateUNIT(ref dataSignal2, CTRCalculation.isCTREnabled_A, CTRCalculation.isPTREnabled_A, UVCalculation.isuVEnabled_A, cmb_getSlot_A.Text, UVCalculation.ENABLED_CHANNEL.CH2);
                            CalculateUNIT(ref dataLit2, CTRCalculation.isCTREnabled_A, CTRCalculation.isPTREnabled_A, UVCalculation.isuVEnabled_A, cmb_getSlot_A.Text, UVCalculation.ENABLED_CHANNEL.CH2);
                        }

                        // Stream 2 is converted with the slot B settings in two cases: when its
                        // own graph is not in counts, or when the main graph is not in counts and
                        // overlap or OprSelect is on. Either way each value is converted at most
                        // once in this call.
                        if (!zedGraph_double_slot.IsUnitCount || (!zedGraph_ADPD.IsUnitCount && (is_overlap_enabled || OprSelect)))
                        {
                            CalculateUNIT(ref dataImpulse2, CTRCalculation.isCTREnabled_B, CTRCalculation.isPTREnabled_B, UVCalculation.isuVEnabled_B, cmb_getSlot_B.Text, UVCalculation.ENABLED_CHANNEL.CH1);
                            CalculateUNIT(ref data2Dark1, CTRCalculation.isCTREnabled_B, CTRCalculation.isPTREnabled_B, UVCalculation.isuVEnabled_B, cmb_getSlot_B.Text, UVCalculation.ENABLED_CHANNEL.CH1);
                            CalculateUNIT(ref data2Signal1, CTRCalculation.isCTREnabled_B, CTRCalculation.isPTREnabled_B, UVCalculation.isuVEnabled_B, cmb_getSlot_B.Text, UVCalculation.ENABLED_CHANNEL.CH1);
                            CalculateUNIT(ref data2Lit1, CTRCalculation.isCTREnabled_B, CTRCalculation.isPTREnabled_B, UVCalculation.isuVEnabled_B, cmb_getSlot_B.Text, UVCalculation.ENABLED_CHANNEL.CH1);

                            CalculateUNIT(ref data2Dark2, CTRCalculation.isCTREnabled_B, CTRCalculation.isPTREnabled_B, UVCalculation.isuVEnabled_B, cmb_getSlot_B.Text, UVCalculation.ENABLED_CHANNEL.CH2);
                            CalculateUNIT(ref data2Signal2, CTRCalculation.isCTREnabled_B, CTRCalculation.isPTREnabled_B, UVCalculation.isuVEnabled_B, cmb_getSlot_B.Text, UVCalculation.ENABLED_CHANNEL.CH2);
                            CalculateUNIT(ref data2Lit2, CTRCalculation.isCTREnabled_B, CTRCalculation.isPTREnabled_B, UVCalculation.isuVEnabled_B, cmb_getSlot_B.Text, UVCalculation.ENABLED_CHANNEL.CH2);
                        }

                        // The filtered and converted fields are written back so that the offset,
                        // UDP, graph and save steps below all see the same values. Absent channels
                        // are written back too, with whatever their fields hold.
                        CL_datasamples.strm1_D1 = dataDark1;
                        CL_datasamples.strm1_S1 = dataSignal1;
                        CL_datasamples.strm1_L1 = dataLit1;

                        CL_datasamples.strm1_D2 = dataDark2;
                        CL_datasamples.strm1_S2 = dataSignal2;
                        CL_datasamples.strm1_L2 = dataLit2;

                        CL_datasamples.strm2_D1 = data2Dark1;
                        CL_datasamples.strm2_S1 = data2Signal1;
                        CL_datasamples.strm2_L1 = data2Lit1;

                        CL_datasamples.strm2_D2 = data2Dark2;
                        CL_datasamples.strm2_S2 = data2Signal2;
                        CL_datasamples.strm2_L2 = data2Lit2;

                        // Impulses are written back after their own unit conversion.
                        CL_datasamples.Impulse1 = dataImpulse1;
                        CL_datasamples.Impulse2 = dataImpulse2;

                        #endregion
                        #region Q-Offset

                        // Q offset runs if either graph requests it. In the no-overlap layout slot
                        // A is offset whenever this block runs, and slot B only when the second
                        // graph requests it. With overlap, a single combined call handles both.
                        if (zedGraph_ADPD.IsQoffset || zedGraph_double_slot.IsQoffset)
                        {
                            if (cmbOverlapOpr.Text == noOverLap)
                            {
                                if (!ApplyQOffset_SlotA(ref CL_datasamples))
                                {
                                    // A failed Q-offset step returns true, so the packet counts as
                                    // handled. UDP, the graph update, saving, statistics, the
                                    // sweep and ClearDataPackets are all skipped for it.
                                    return true;
                                }

                                if (zedGraph_double_slot.IsQoffset)
                                {
                                    // The slot B offset runs only after slot A succeeded.
                                    if (!ApplyQOffset_SlotB(ref CL_datasamples))
                                    {
                                        return true;
                                    }
                                }
                            }
                            else
                            {
                                // The overlap path offsets both streams with one call; a failure
                                // is handled the same way.
                                if (!ApplyQOffset(ref CL_datasamples))
                                {
                                    return true;
                                }
                            }
                        }


                        // The stats offset is gated by a global flag. Without overlap, each slot
                        // follows its own graph's flag; with overlap, both slots are offset, A
                        // then B.
                        if (uarttransferclass.sboolstatsOffset == true)
                        {
                            if (cmbOverlapOpr.Text == noOverLap)
                            {
                                if (zedGraph_ADPD.IsStatsOffset)
                                {
                                    ApplyStatsOffset_SlotA(ref CL_datasamples);
                                }
                                if (zedGraph_double_slot.IsStatsOffset)
                                {
                                    ApplyStatsOffset_SlotB(ref CL_datasamples);
                                }
                            }
                            else
                            {
                                ApplyStatsOffset_SlotA(ref CL_datasamples);
                                ApplyStatsOffset_SlotB(ref CL_datasamples);
                            }
                        }
                        #endregion
                        #region UDP Packet streaming
                        if (uarttransferclass.is_UDPstreamEnable)
                        {
                            // Streaming runs after the offsets, so UDP receivers get the same
                            // values that are plotted, together with the original packet, the plot
                            // flags and the interrupt status.
                            UDPtransfer(CL_datasamples, datapacket_CL, plotData, intStatusData);
                        }
                        #endregion
                        #region UpdateGraph
                        // Function to Update the Graph with X-axis and Y-Axis
                        UpdateGraphViewADPDCL(CL_datasamples, plotData, intStatusData);
                        // Raw-data saving runs after the graph update. It receives the processed
                        // sample along with the original packet and the plot flags.
                        if (cb_SaveRawData.Checked)
                        {
                            SaveRawData(CL_datasamples, datapacket_CL, plotData);
                        }
                        #endregion
                        // Statistics are fed last, with the same processed values and flags.
                        AddStaticData(CL_datasamples, plotData);
                    }
                }

                else if (string.Equals(m_CurrentTabName, "MultiSlot View"))
                {
                    // MultiSlot processing is skipped while paused, as Time View is; the SNR
                    // window, the sweep and the cleanup below still run.
                    if (!m_Pause)
                    {
                        if (graphcontrol_list.Count == 0)
                        {
                            // With no graph controls nothing can be shown, so acquisition is
                            // stopped through InvokeStop and the packet is rejected.
                            this.InvokeStop();
                            return false;
                        }
                        // i1 is reused across the filter and unit loops as the base channel index
                        // of the current slot.
                        int i1 = 0;
                        // A fresh flag array is sized to the packet's ADPDCL_DATA on each call,
                        // with entry i true when element i is non-negative. For example, data {5,
                        // -1, 0} gives {true, false, true}. The field is also passed to the sweep
                        // step at the end.
                        Multi_plotData = new bool[datapacket_CL.ADPDCL_DATA.Length];
                        for (int i = 0; i < datapacket_CL.ADPDCL_DATA.Length; i++)
                        {
                            if (datapacket_CL.ADPDCL_DATA[i] >= 0)
                            {
                                Multi_plotData[i] = true;
                            }
                            else
                            {
                                Multi_plotData[i] = false;
                            }
                        }

                        // Interrupt status is read before the presence check, so it is updated
                        // even for a packet that is then rejected.
                        if (uarttransferclass.is_adpd_highlevel_opened)
                        {
                            GetCoolidgeParameters_IntStatus(ref CL_datasamples, datapacket_CL, ref intStatusData);
                        }

                        if (!Multi_plotData.Contains(true))
                        {
                            // With no element present, the packet is rejected before any filtering
                            // or conversion.
                            return false;
                        }

                        // GetADPDCLData receives the packet and the presence flags. The later
                        // steps work on uarttransferclass.cl_settings.data_CH1 and data_CH2,
                        // addressed in groups of three from a channel index.
                        GetADPDCLData(datapacket_CL, Multi_plotData);

                        #region Low Pass Filter
                        // Filtering here covers only graph controls with their first row enabled;
                        // slots shown only on row 2 are left unfiltered.
                        if (eFilter_PassType != FILTER_PASSTYPE.DC)
                        {
                            for (int i = 0; i < graphcontrol_list.Count; i++)
                            {
                                if (graphcontrol_list[i].is_x1Axis_enabled)
                                {
                                    string selectSlot = "";
                                    string selectSlot_N = "";
                                    int SlotIndex = 0;
                                    // Each slot of the graph is identified by the last character
                                    // of its text. That character selects the slot enum and also
                                    // builds a SLOT_ name.
                                    foreach (var item in graphcontrol_list[i].slotList)
                                    {
                                        selectSlot_N = item.ToString();
                                        // Example: an item whose text ends in 3 gives "3" here and
                                        // "SLOT_3" below. Only one character is kept, so slot
                                        // names must differ in their final character.
                                        selectSlot_N = selectSlot_N.Substring(selectSlot_N.Length - 1);
                                        selectSlot = "SLOT_" + selectSlot_N;
                                        M2M2UARTTransferClass.COOLIDGE_SLOT slot_coolidge = m2muarttransferclass.GetSlot(selectSlot_N);
                                        // i1 locates the slot's values inside the data arrays,
                                        // while SlotIndex selects the filter state and coefficient
                                        // entries. The two indexes come from different driver
                                        // lookups.
                                        i1 = m_driverclass.GetCoolidgeChannelIndex(slot_coolidge);
                                        SlotIndex = m_driverclass.GetSlotIndex(slot_coolidge);

                                        // The BAND path repeats the Time View lazy set-up per slot
                                        // index and shares the same flags and filter arrays.
                                        // Switching tabs therefore does not reset filters that are
                                        // already set up.
                                        if (eFilter_PassType == FILTER_PASSTYPE.BAND)
                                        {
                                            //Check whether BiquadInit is done for this Slot
                                            if (!uarttransferclass.isBiquadInitializedArr[SlotIndex])
                                            {
                                                if (!uarttransferclass.isBiquadInitialized)
                                                {
                                                    //Check if Filter Already Created, if not then mostly first time only 
                                                    biquadfilter.CreateFilter();
                                                }
                                                //Open HPF, LPF for the given Slot Index.
                                                biquadfilter.raldaren_biquad_filter_reset(ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_hpf_ch1[SlotIndex], (uint)FILTER_ORDER.SECOND);
                                                // State sizes match the Time View set-up: second
                                                // order for the high-pass and first order for the
                                                // low-pass.
                                                biquadfilter.raldaren_biquad_filter_reset(ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_lpf_ch1[SlotIndex], (uint)FILTER_ORDER.FIRST);
                                                biquadfilter.raldaren_biquad_filter_reset(ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_hpf_ch2[SlotIndex], (uint)FILTER_ORDER.SECOND);
                                                biquadfilter.raldaren_biquad_filter_reset(ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_lpf_ch2[SlotIndex], (uint)FILTER_ORDER.FIRST);
                                                //Compute the Co-efficients for the HPF, LPF
                                                if (nud_filtertap.Value == 1)
                                                {
                                                    // A tap value of 1 again selects first-order
                                                    // coefficients, with the same cutoff and rate inputs
                                                    // as in Time View.
                                                    biquadfilter.raldaren_biquad_filter_compute_lowpass_1stord((float)uarttransferclass.LOWER_CUTOFF, (float)uarttransferclass.sampling_frequency_rate, ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_lpf_ch1[SlotIndex]);
                                                    biquadfilter.raldaren_biquad_filter_compute_highpass_1stord((float)uarttransferclass.HIGHER_CUTOFF, (float)uarttransferclass.sampling_frequency_rate, ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_hpf_ch1[SlotIndex]);

                                                    biquadfilter.raldaren_biquad_filter_compute_lowpass_1stord((float)uarttransferclass.LOWER_CUTOFF, (float)uarttransferclass.sampling_frequency_rate, ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_lpf_ch2[SlotIndex]);
                                                    biquadfilter.raldaren_biquad_filter_compute_highpass_1stord((float)uarttransferclass.HIGHER_CUTOFF, (float)uarttransferclass.sampling_frequency_rate, ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_hpf_ch2[SlotIndex]);
                                                }
                                                else
                                                {
                                                    biquadfilter.raldaren_biquad_filter_compute_lowpass_2ndord((float)uarttransferclass.LOWER_CUTOFF, (float)uarttransferclass.sampling_frequency_rate, ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_lpf_ch1[SlotIndex]);
                                                    biquadfilter.raldaren_biquad_filter_compute_highpass_2ndord((float)uarttransferclass.HIGHER_CUTOFF, (float)uarttransferclass.sampling_frequency_rate, ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_hpf_ch1[SlotIndex]);

                                                    biquadfilter.raldaren_biquad_filter_compute_lowpass_2ndord((float)uarttransferclass.LOWER_CUTOFF, (float)uarttransferclass.sampling_frequency_rate, ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_lpf_ch2[SlotIndex]);
                                                    biquadfilter.raldaren_biquad_filter_compute_highpass_2ndord((float)uarttransferclass.HIGHER_CUTOFF, (float)uarttransferclass.sampling_frequency_rate, ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_hpf_ch2[SlotIndex]);
                                                }

                                                //Set the flag to true so that the initialization won't be done next time
                                                uarttransferclass.isBiquadInitialized = true;

                                                uarttransferclass.isBiquadInitializedArr[SlotIndex] = true;
                                            }

                                            // Only element i1 + 1 of each channel array is
                                            // filtered, high-pass then low-pass; elements i1 and
                                            // i1 + 2 pass through. A slot listed on more than one
                                            // row-1 graph control is filtered once per control per
                                            // packet.
                                            data_HPF = biquadfilter.frontend_biquad_stage_prime_2samples((int)uarttransferclass.cl_settings.data_CH1[i1 + 1], ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_hpf_ch1[SlotIndex], ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_hpf_ch1[SlotIndex]);
                                            uarttransferclass.cl_settings.data_CH1[i1 + 1] = biquadfilter.raldaren_biquad_filter_process((int)data_HPF, ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_lpf_ch1[SlotIndex], ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_lpf_ch1[SlotIndex]);

                                            data_HPF = biquadfilter.frontend_biquad_stage_prime_2samples((int)uarttransferclass.cl_settings.data_CH2[i1 + 1], ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_hpf_ch2[SlotIndex], ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_hpf_ch2[SlotIndex]);
                                            uarttransferclass.cl_settings.data_CH2[i1 + 1] = biquadfilter.raldaren_biquad_filter_process((int)data_HPF, ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_lpf_ch2[SlotIndex], ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_lpf_ch2[SlotIndex]);
                                        }
                                        else
                                        {
                                            // Non-BAND modes use the MathOperation instances for
                                            // the slot, skipping null entries as in Time View.
                                            if (MathOperation.activeFilterInstSignalCH1[SlotIndex] != null)
                                            {
                                                uarttransferclass.cl_settings.data_CH1[i1 + 1] = MathOperation.activeFilterInstSignalCH1[SlotIndex].ProcessSample(uarttransferclass.cl_settings.data_CH1[i1 + 1]);
                                            }
                                            if (MathOperation.activeFilterInstSignalCH2[SlotIndex] != null)
                                            {
                                                uarttransferclass.cl_settings.data_CH2[i1 + 1] = MathOperation.activeFilterInstSignalCH2[SlotIndex].ProcessSample(uarttransferclass.cl_settings.data_CH2[i1 + 1]);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // DC mode clears every per-slot flag here as well, so BAND set-up
                            // repeats when it is next selected.
                            for (int i2 = 0; i2 < uarttransferclass.isBiquadInitializedArr.Count(); i2++)
                            {
                                uarttransferclass.isBiquadInitializedArr[i2] = false;
                            }
                        }
                        #endregion

                        // Multislot having row 1 or row 2 or both
                        // We change the display value based on checkbox only
                        // Branching the datahandle function based on which slot is enabled  !!!

                        for (int i = 0; i < graphcontrol_list.Count; i++)
                        {
                            // Unit conversion is done per graph control, using that control's own
                            // CTR, PTR and uV flags. It runs only when the control is not in count
                            // units.
                            if (!graphcontrol_list[i].graphControlX.IsUnitCount)
                            {
                                // Only Row 1 is possible
                                if (graphcontrol_list[i].is_x1Axis_enabled)
                                {
                                    string selectSlot = "";
                                    string selectSlot_N = "";
                                    // All three values of each slot in both channel arrays are
                                    // converted in place. CH1 array values pass CH1 and CH2 array
                                    // values pass CH2, with the rebuilt SLOT_ name as the slot
                                    // argument.
                                    foreach (var item in graphcontrol_list[i].slotList)
                                    {
                                        selectSlot_N = item.ToString();
                                        selectSlot_N = selectSlot_N.Substring(selectSlot_N.Length - 1);
                                        selectSlot = "SLOT_" + selectSlot_N;
                                        M2M2UARTTransferClass.COOLIDGE_SLOT slot_coolidge = m2muarttransferclass.GetSlot(selectSlot_N);
                                        i1 = m_driverclass.GetCoolidgeChannelIndex(slot_coolidge);
                                        //Calculate the UNIT for the ADPD data1

                                        CalculateUNIT(ref uarttransferclass.cl_settings.data_CH1[i1], graphcontrol_list[i].graphControlX.IsUnitCTR, graphcontrol_list[i].graphControlX.IsUnitPTR,
                                                      graphcontrol_list[i].graphControlX.IsUnituV, selectSlot, UVCalculation.ENABLED_CHANNEL.CH1);
                                        CalculateUNIT(ref uarttransferclass.cl_settings.data_CH1[i1 + 1], graphcontrol_list[i].graphControlX.IsUnitCTR, graphcontrol_list[i].graphControlX.IsUnitPTR,
                                                      graphcontrol_list[i].graphControlX.IsUnituV, selectSlot, UVCalculation.ENABLED_CHANNEL.CH1);
                                        CalculateUNIT(ref uarttransferclass.cl_settings.data_CH1[i1 + 2], graphcontrol_list[i].graphControlX.IsUnitCTR, graphcontrol_list[i].graphControlX.IsUnitPTR,
                                                      graphcontrol_list[i].graphControlX.IsUnituV, selectSlot, UVCalculation.ENABLED_CHANNEL.CH1);

                                        //Calculation the UNIT for ADPD data2
                                        CalculateUNIT(ref uarttransferclass.cl_settings.data_CH2[i1], graphcontrol_list[i].graphControlX.IsUnitCTR, graphcontrol_list[i].graphControlX.IsUnitPTR,
                                                      graphcontrol_list[i].graphControlX.IsUnituV, selectSlot, UVCalculation.ENABLED_CHANNEL.CH2);
                                        CalculateUNIT(ref uarttransferclass.cl_settings.data_CH2[i1 + 1], graphcontrol_list[i].graphControlX.IsUnitCTR, graphcontrol_list[i].graphControlX.IsUnitPTR,
                                                      graphcontrol_list[i].graphControlX.IsUnituV, selectSlot, UVCalculation.ENABLED_CHANNEL.CH2);
                                        CalculateUNIT(ref uarttransferclass.cl_settings.data_CH2[i1 + 2], graphcontrol_list[i].graphControlX.IsUnitCTR, graphcontrol_list[i].graphControlX.IsUnitPTR,
                                                      graphcontrol_list[i].graphControlX.IsUnituV, selectSlot, UVCalculation.ENABLED_CHANNEL.CH2);
                                    }
                                }
                                else if (graphcontrol_list[i].is_x2Axis_enabled)
                                {
                                    // This block runs only when row 1 is off, so the slot values
                                    // are converted once even when both axes are enabled.
                                    string selectSlot = "";
                                    string selectSlot_N = "";
                                    // Same conversion as the row 1 branch, using this control's
                                    // flags.
                                    foreach (var item in graphcontrol_list[i].slotList)
                                    {
                                        selectSlot_N = item.ToString();
                                        selectSlot_N = selectSlot_N.Substring(selectSlot_N.Length - 1);
                                        selectSlot = "SLOT_" + selectSlot_N;
                                        M2M2UARTTransferClass.COOLIDGE_SLOT slot_coolidge = m2muarttransferclass.GetSlot(selectSlot_N);
                                        i1 = m_driverclass.GetCoolidgeChannelIndex(slot_coolidge);
                                        //Calculate the UNIT for the ADPD data1
                                        CalculateUNIT(ref uarttransferclass.cl_settings.data_CH1[i1], graphcontrol_list[i].graphControlX.IsUnitCTR, graphcontrol_list[i].graphControlX.IsUnitPTR,
                                                      graphcontrol_list[i].graphControlX.IsUnituV, selectSlot, UVCalculation.ENABLED_CHANNEL.CH1);
                                        CalculateUNIT(ref uarttransferclass.cl_settings.data_CH1[i1 + 1], graphcontrol_list[i].graphControlX.IsUnitCTR, graphcontrol_list[i].graphControlX.IsUnitPTR,
                                                      graphcontrol_list[i].graphControlX.IsUnituV, selectSlot, UVCalculation.ENABLED_CHANNEL.CH1);
                                        CalculateUNIT(ref uarttransferclass.cl_settings.data_CH1[i1 + 2], graphcontrol_list[i].graphControlX.IsUnitCTR, graphcontrol_list[i].graphControlX.IsUnitPTR,
                                                      graphcontrol_list[i].graphControlX.IsUnituV, selectSlot, UVCalculation.ENABLED_CHANNEL.CH1);

                                        //Calculation the UNIT for ADPD data2
                                        CalculateUNIT(ref uarttransferclass.cl_settings.data_CH2[i1], graphcontrol_list[i].graphControlX.IsUnitCTR, graphcontrol_list[i].graphControlX.IsUnitPTR,
                                                      graphcontrol_list[i].graphControlX.IsUnituV, selectSlot, UVCalculation.ENABLED_CHANNEL.CH2);
                                        CalculateUNIT(ref uarttransferclass.cl_settings.data_CH2[i1 + 1], graphcontrol_list[i].graphControlX.IsUnitCTR, graphcontrol_list[i].graphControlX.IsUnitPTR,
                                                      graphcontrol_list[i].graphControlX.IsUnituV, selectSlot, UVCalculation.ENABLED_CHANNEL.CH2);
                                        CalculateUNIT(ref uarttransferclass.cl_settings.data_CH2[i1 + 2], graphcontrol_list[i].graphControlX.IsUnitCTR, graphcontrol_list[i].graphControlX.IsUnitPTR,
                                                      graphcontrol_list[i].graphControlX.IsUnituV, selectSlot, UVCalculation.ENABLED_CHANNEL.CH2);
                                    }
                                }
                            }

                            // Qoffset is applied always to a graph control and not multicontrol
                            if (graphcontrol_list[i].graphControlX.IsQoffset)
                            {
                                // For each slot of this control, the slot index goes into j.
                                // ApplyMultiQOffset is then called with the global Q-offset enable
                                // state, the packet objects and the presence flags.
                                string selectSlot_N = "";
                                foreach (var item in graphcontrol_list[i].slotList)
                                {
                                    selectSlot_N = item.ToString();
                                    selectSlot_N = selectSlot_N.Substring(selectSlot_N.Length - 1);
                                    M2M2UARTTransferClass.COOLIDGE_SLOT slot_coolidge = m2muarttransferclass.GetSlot(selectSlot_N);
                                    j = m_driverclass.GetSlotIndex(slot_coolidge);
                                    ApplyMultiQOffset(uarttransferclass.isQOffsetEnabled, CL_datasamples, datapacket_CL, Multi_plotData, j);
                                }
                            }
                        }
                        // The stats offset runs once, after all graph controls are done, and only
                        // when the global flag is set.
                        if (uarttransferclass.sboolstatsOffset == true)
                            ApplyStatsOffset_Slot(CL_datasamples);

                        // The graph update takes both arrays by reference, together with the
                        // presence flags.
                        UpdateMultislotGraphADPDCL(ref uarttransferclass.cl_settings.data_CH1, ref uarttransferclass.cl_settings.data_CH2, Multi_plotData);

                        // Here UDP streaming follows the graph update, while Time View streams
                        // before it; the offsets are already applied either way.
                        if (uarttransferclass.is_UDPstreamEnable)
                        {
                            UDPtransferMultiSlot(uarttransferclass.cl_settings.data_CH1, uarttransferclass.cl_settings.data_CH2, datapacket_CL, Multi_plotData, intStatusData);
                        }

                        // Statistics are updated last, from the processed arrays and the presence
                        // flags.
                        AddStaticDataMultiSlot(uarttransferclass.cl_settings.data_CH1, uarttransferclass.cl_settings.data_CH2, Multi_plotData);
                    }
                }
                // The SNR window is refreshed from sampleWindow on each call that reaches this
                // point, including paused calls and calls from any other tab.
                maxElementsForSNR = uarttransferclass.sampleWindow;

                // The sweep step gets both the Time View packet and flags and the MultiSlot flags.
                // Whichever view is not active passes values left from earlier calls, or the empty
                // packet created above.
                SweepOperation(CL_datasamples, Multi_plotData, plotData);

                // ClearDataPackets runs only when no early return happened above.
                ClearDataPackets();
            }
            catch (Exception e)
            {
                // Any exception from the steps above is written to the console and swallowed. The
                // packet is still reported as handled, and the SNR window update, the sweep and
                // ClearDataPackets are skipped.
                Console.WriteLine("Exception in ADPDCL DataHandler" + e);
            }
            // Reached both after normal completion and after a caught exception.
            return true;
        }
        #endregion
    }
}
