/*
 * Processes one incoming pair of sensor data packets for the view, following the path set by the
 * current tab name. On "Time View", values for two slots are gathered into a fresh CL_datasamples,
 * converted to the chosen unit, offset, then sent over UDP, drawn, optionally saved, and added to
 * statistics. On "MultiSlot View", the code flags which channels carry data and copies the debug
 * block into SPO2Stream. It then filters, unit-converts and offsets the shared
 * uarttransferclass.cl_settings arrays in place, before drawing, sending and adding statistics.
 * Paths that finish normally set the SNR window, run SweepOperation and clear the CL packet, so
 * these three steps always come after the tab-specific work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZedGraph;
using Analog.Generic;
using NetworkTransferClass;
using System.ComponentModel.Composition;
using Analog.NetworkTransferClass;
using BiQuadFilter;
using MetroFramework.Controls;
using MetroFramework;

namespace Analog.Views
{
    public partial class SPO2 : TemplateViewClass, IViewsInterface
    {
        /// <summary>
        /// Returns false when there is nothing to plot: both slot combos are off, slot parameters
        /// can't be read, no channel has data, or no graph controls exist. Each of these early
        /// returns skips the SNR, sweep and clear steps at the end. Every other path returns true,
        /// including paused processing, a failed Q offset and a caught exception.
        /// </summary>
        protected override bool DataHandler(Analog.Generic.DataPacketClass datapacket_CL, Analog.Generic.DataPacketClass datapacket_I)
        {
            // Any exception inside, such as an index past the end of a data array, is written to
            // the console and the method still returns true.
            try
            {
                // Only the MultiSlot Q offset loop uses slotIndex; it holds the value from
                // GetSlotIndex for the slot being offset.
                int slotIndex = 0;
                // A new packet object is made on every call, so no slot value from an earlier call
                // is read through CL_datasamples. It is created before the tab check, so
                // SweepOperation at the end gets a valid object even for MultiSlot or other tabs.
                CL_datasamples = new Analog.Generic.CoolidgeDataPacket();
                // The tab name is compared exactly and case-sensitively. A tab matching neither
                // name skips both branches but still reaches the SNR, sweep and clear steps.
                if (string.Equals(m_CurrentTabName, "Time View"))
                {
                    // With both slot combos set to PLOT_OFF there is nothing to fetch, so the
                    // method returns false before any packet is read.
                    if (cmb_getSlot_A.Text == "PLOT_OFF" && cmb_getSlot_B.Text == "PLOT_OFF")
                        return false;

                    // Fills the stream-1 fields of CL_datasamples for the slot chosen in combo A.
                    // A false result stops processing of this packet.
                    if (!GetCoolidgeParameters_SlotA(cmb_getSlot_A.Text, ref CL_datasamples, datapacket_CL, datapacket_I))
                    {
                        return false;
                    }
                    // Fills the stream-2 fields for the slot chosen in combo B. It runs after slot
                    // A, so both streams live in the same CL_datasamples object.
                    if (!GetCoolidgeParameters_SlotB(cmb_getSlot_B.Text, ref CL_datasamples, datapacket_CL, datapacket_I))
                    {
                        return false;
                    }
                    // The four plot flags are cleared on each packet, so a channel is drawn only
                    // if it has data in this packet.
                    plotData.isPlotA_CH1 = false;
                    plotData.isPlotB_CH1 = false;
                    plotData.isPlotA_CH2 = false;
                    plotData.isPlotB_CH2 = false;
                    // While paused, no value is converted, drawn, sent or saved. The SNR, sweep
                    // and clear steps after the branch still run.
                    if (!m_Pause)
                    {
                        // A negative signal value marks a channel as absent. For example, strm1_S1
                        // = -1 leaves isPlotA_CH1 false, and dataDark1, dataSignal1 and dataLit1
                        // keep the values they last held. Those older values are written back into
                        // CL_datasamples further down.
                        if (CL_datasamples.strm1_S1 >= 0)
                        {
                            dataDark1 = CL_datasamples.strm1_D1;
                            dataSignal1 = CL_datasamples.strm1_S1;
                            dataLit1 = CL_datasamples.strm1_L1;
                            plotData.isPlotA_CH1 = true;
                        }

                        // Same rule for the second channel of stream 1. Dark, signal and lit
                        // values come as a triple, and only the signal value decides presence.
                        if (CL_datasamples.strm1_S2 >= 0)
                        {
                            dataDark2 = CL_datasamples.strm1_D2;
                            dataSignal2 = CL_datasamples.strm1_S2;
                            dataLit2 = CL_datasamples.strm1_L2;
                            plotData.isPlotA_CH2 = true;
                        }

                        // Stream 2 carries the slot picked in combo B and sets the B plot flags.
                        // Stream 1 sets the A flags.
                        if (CL_datasamples.strm2_S1 >= 0)
                        {
                            data2Dark1 = CL_datasamples.strm2_D1;
                            data2Signal1 = CL_datasamples.strm2_S1;
                            data2Lit1 = CL_datasamples.strm2_L1;
                            plotData.isPlotB_CH1 = true;
                        }

                        // Second channel of stream 2, under the same rule that a negative signal
                        // value means the channel is absent.
                        if (CL_datasamples.strm2_S2 >= 0)
                        {
                            data2Dark2 = CL_datasamples.strm2_D2;
                            data2Signal2 = CL_datasamples.strm2_S2;
                            data2Lit2 = CL_datasamples.strm2_L2;
                            plotData.isPlotB_CH2 = true;
                        }

                        // Interrupt status is read only when the high-level interface is open.
                        // Otherwise intStatusData keeps its earlier contents for the UDP and graph
                        // calls below.
                        if (uarttransferclass.is_adpd_highlevel_opened)
                            GetCoolidgeParameters_IntStatus(ref CL_datasamples, datapacket_CL, ref intStatusData);

                        // Returns false when none of the four channels had a non-negative signal,
                        // so empty packets are never drawn or sent.
                        if (!plotData.isPlotA_CH1 && !plotData.isPlotB_CH1 && !plotData.isPlotA_CH2 && !plotData.isPlotB_CH2)
                        {
                            return false;
                        }

                        // Impulse values are copied whether or not a channel is present, so they
                        // go through the unit step just like the sample triples.
                        dataImpulse1 = CL_datasamples.Impulse1;
                        dataImpulse2 = CL_datasamples.Impulse2;

                        // Slot A values are converted only when graph A is not in unit-count mode.
                        // All six stream-1 values and Impulse1 use slot A's CTR, PTR and uV flags.
                        // The first triple uses CH1 and the second triple uses CH2.
                        if (!zedGraph_ADPD.IsUnitCount)
                        {
                            //count Unit add
                            CalculateUNIT(ref dataImpulse1, CTRCalculation.isCTREnabled_A, CTRCalculation.isPTREnabled_A, UVCalculation.isuVEnabled_A, cmb_getSlot_A.Text, UVCalculation.ENABLED_CHANNEL.CH1);

                            //RAW Chart-A
                            CalculateUNIT(ref dataDark1, CTRCalculation.isCTREnabled_A, CTRCalculation.isPTREnabled_A, UVCalculation.isuVEnabled_A, cmb_getSlot_A.Text, UVCalculation.ENABLED_CHANNEL.CH1);
                            // The conversion works on the field by ref, so each call replaces the
                            // raw value with the converted one. Running it twice on the same value
                            // would convert it twice.
                            CalculateUNIT(ref dataSignal1, CTRCalculation.isCTREnabled_A, CTRCalculation.isPTREnabled_A, UVCalculation.isuVEnabled_A, cmb_getSlot_A.Text, UVCalculation.ENABLED_CHANNEL.CH1);
                            CalculateUNIT(ref dataLit1, CTRCalculation.isCTREnabled_A, CTRCalculation.isPTREnabled_A, UVCalculation.isuVEnabled_A, cmb_getSlot_A.Text, UVCalculation.ENABLED_CHANNEL.CH1);
                            CalculateUNIT(ref dataDark2, CTRCalculation.isCTREnabled_A, CTRCalculation.isPTREnabled_A, UVCalculation.isuVEnabled_A, cmb_getSlot_A.Text, UVCalculation.ENABLED_CHANNEL.CH2);
                            CalculateUNIT(ref dataSignal2, CTRCalculation.isCTREnabled_A, CTRCalculation.isPTREnabled_A, UVCalculation.isuVEnabled_A, cmb_getSlot_A.Text, UVCalculation.ENABLED_CHANNEL.CH2);
                            CalculateUNIT(ref dataLit2, CTRCalculation.isCTREnabled_A, CTRCalculation.isPTREnabled_A, UVCalculation.isuVEnabled_A, cmb_getSlot_A.Text, UVCalculation.ENABLED_CHANNEL.CH2);
                        }
                        // Slot B is converted when graph B is not in count mode, or when graph A
                        // is not in count mode and overlap or OprSelect is on. For example, if
                        // graph A shows uV, graph B shows counts and overlap is on, slot B is
                        // still converted with slot B's unit flags.
                        if (!zedGraph_double_slot.IsUnitCount || (!zedGraph_ADPD.IsUnitCount && (is_overlap_enabled || OprSelect)))
                        {
                            //count Unit add
                            CalculateUNIT(ref dataImpulse2, CTRCalculation.isCTREnabled_B, CTRCalculation.isPTREnabled_B, UVCalculation.isuVEnabled_B, cmb_getSlot_B.Text, UVCalculation.ENABLED_CHANNEL.CH1);

                            //RAW Chart-B
                            CalculateUNIT(ref data2Dark1, CTRCalculation.isCTREnabled_B, CTRCalculation.isPTREnabled_B, UVCalculation.isuVEnabled_B, cmb_getSlot_B.Text, UVCalculation.ENABLED_CHANNEL.CH1);
                            // Stream 2 uses the B flags and combo B text. As with slot A, the
                            // first triple uses CH1 and the second triple uses CH2.
                            CalculateUNIT(ref data2Signal1, CTRCalculation.isCTREnabled_B, CTRCalculation.isPTREnabled_B, UVCalculation.isuVEnabled_B, cmb_getSlot_B.Text, UVCalculation.ENABLED_CHANNEL.CH1);
                            CalculateUNIT(ref data2Lit1, CTRCalculation.isCTREnabled_B, CTRCalculation.isPTREnabled_B, UVCalculation.isuVEnabled_B, cmb_getSlot_B.Text, UVCalculation.ENABLED_CHANNEL.CH1);
                            CalculateUNIT(ref data2Dark2, CTRCalculation.isCTREnabled_B, CTRCalculation.isPTREnabled_B, UVCalculation.isuVEnabled_B, cmb_getSlot_B.Text, UVCalculation.ENABLED_CHANNEL.CH2);
                            CalculateUNIT(ref data2Signal2, CTRCalculation.isCTREnabled_B, CTRCalculation.isPTREnabled_B, UVCalculation.isuVEnabled_B, cmb_getSlot_B.Text, UVCalculation.ENABLED_CHANNEL.CH2);
                            CalculateUNIT(ref data2Lit2, CTRCalculation.isCTREnabled_B, CTRCalculation.isPTREnabled_B, UVCalculation.isuVEnabled_B, cmb_getSlot_B.Text, UVCalculation.ENABLED_CHANNEL.CH2);
                        }

                        #region "Update value for overlab Opr"
                        // The unit step changed the copies held in the fields, not CL_datasamples.
                        // Writing them back is needed because the offset, UDP, graph, save and
                        // statistics calls below read CL_datasamples.
                        CL_datasamples.strm1_D1 = dataDark1;
                        CL_datasamples.strm1_S1 = dataSignal1;
                        CL_datasamples.strm1_L1 = dataLit1;
                        CL_datasamples.strm1_D2 = dataDark2;
                        CL_datasamples.strm1_S2 = dataSignal2;
                        CL_datasamples.strm1_L2 = dataLit2;

                        // Stream-2 write-back. A channel that was absent in this packet gets the
                        // field values left from the last packet that had it.
                        CL_datasamples.strm2_D1 = data2Dark1;
                        CL_datasamples.strm2_S1 = data2Signal1;
                        CL_datasamples.strm2_L1 = data2Lit1;
                        CL_datasamples.strm2_D2 = data2Dark2;
                        CL_datasamples.strm2_S2 = data2Signal2;
                        CL_datasamples.strm2_L2 = data2Lit2;
                        #endregion

                        // Impulse values are written back for the same reason, after their own
                        // unit conversion.
                        CL_datasamples.Impulse1 = dataImpulse1;
                        CL_datasamples.Impulse2 = dataImpulse2;

                        // Q offset runs when either graph asks for it. Without overlap, slot A is
                        // offset whenever this block runs, and slot B only when graph B has its
                        // flag set. A false result returns true at once, skipping drawing, saving,
                        // statistics and the final sweep and clear.
                        if (zedGraph_ADPD.IsQoffset || zedGraph_double_slot.IsQoffset)
                        {
                            // The overlap choice sets the route. With noOverLap each slot is
                            // offset on its own. With an overlap operation one combined call
                            // handles the packet.
                            if (cmbOverlapOpr.Text == noOverLap)
                            {
                                if (!ApplyQOffset_SlotA(ref CL_datasamples))
                                    return true;

                                if (zedGraph_double_slot.IsQoffset)
                                {
                                    if (!ApplyQOffset_SlotB(ref CL_datasamples))
                                        return true;
                                }
                            }
                            else
                            {
                                // Overlap mode uses the combined offset, because both slots are
                                // shown together and are adjusted as one packet.
                                if (!ApplyQOffset(ref CL_datasamples))
                                    return true;
                            }
                        }
                        // The stats offset depends on a global switch. Without overlap, each slot
                        // follows its own graph's flag. With overlap, both slots are offset
                        // whatever the graph flags say.
                        if (uarttransferclass.sboolstatsOffset)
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

                        //UDP Functionality
                        if (uarttransferclass.is_UDPstreamEnable)
                            UDPtransfer(CL_datasamples, datapacket_CL, plotData, intStatusData);

                        // The graph is updated after unit conversion and both offsets, so it shows
                        // the final values. The UDP transfer just before it sends the same values.
                        UpdateGraphViewADPDCL(CL_datasamples, plotData, intStatusData);

                        // SaveRawData receives CL_datasamples after unit conversion and offsets,
                        // the same object the graph received.
                        if (cb_SaveRawData.Checked)
                            SaveRawData(CL_datasamples, datapacket_CL, plotData);

                        // Statistics are added last, from the same final values and plot flags
                        // that were drawn.
                        AddStaticData(CL_datasamples, plotData);

                    }

                }
                else if (string.Equals(m_CurrentTabName, "MultiSlot View"))//Multislot View
                {
                    //check to Pause
                    if (!m_Pause)
                    {
                        // With no graph controls there is nowhere to draw. A flag is set,
                        // Update(true) is called, and the method returns false before any packet
                        // data is read.
                        if (graphcontrol_list.Count == 0)
                        {
                            isGraphControlNull = true;
                            Update(true);
                            return false;
                        }
                        // l holds the base index of the current slot's values in the cl_settings
                        // arrays. The filter loop and the unit loop each set it again for every
                        // slot.
                        int l = 0;

                        #region getCoolidgeDataOutput
                        // The timestamp is reset to 0 on each packet, so a packet without debug
                        // data does not carry the last timestamp. All other SPO2Stream fields keep
                        // their earlier values in that case.
                        SPO2Stream.TIMESTAMP = 0;

                        // Both flag arrays are rebuilt at the length of ADPDCL_DATA. SPO2_DATA is
                        // read with the same index, so it must be at least that long or the loop
                        // throws.
                        Multi_plotData = new bool[datapacket_CL.ADPDCL_DATA.Length];
                        Multi_plotDataSPO2 = new bool[datapacket_CL.ADPDCL_DATA.Length];

                        for (int j = 0; j < datapacket_CL.ADPDCL_DATA.Length; j++)
                        {
                            // A non-negative value marks element j as present, just like the
                            // signal test in Time View. For example, ADPDCL_DATA = {5, -1} gives
                            // Multi_plotData = {true, false}.
                            if (datapacket_CL.ADPDCL_DATA[j] >= 0)
                            {
                                Multi_plotData[j] = true;
                            }
                            else
                            {
                                Multi_plotData[j] = false;
                            }
                            // SPO2 presence is tracked separately from ADPD presence, so one can
                            // be present while the other is not.
                            if (datapacket_CL.SPO2_DATA[j] >= 0)
                            {
                                Multi_plotDataSPO2[j] = true;
                            }
                            else
                            {
                                Multi_plotDataSPO2[j] = false;
                            }
                        }

                        // Interrupt status is read into intStatusData only when the high-level
                        // interface is open. intStatusData is later passed to
                        // UDPtransferMultiSlot.
                        if (uarttransferclass.is_adpd_highlevel_opened)
                            GetCoolidgeParameters_IntStatus(ref CL_datasamples, datapacket_CL, ref intStatusData);

                        // -1 means the packet has no motion value. In that case the motion status
                        // shown keeps its last setting.
                        if (datapacket_CL.SPO2_MOTION_DATA != -1)
                        {
                            motionActivity = GetMotionActivity((int)datapacket_CL.SPO2_MOTION_DATA);

                            SetMotionStatus(motionActivity);
                        }

                        // A packet with no positive debug timestamp and no ADPD channel is dropped
                        // with false. A packet that does have debug data continues even when every
                        // ADPD channel is absent, so SPO2Stream still reaches the graph update.
                        if (datapacket_CL.SPO2_DEBUG_DATA[0] <= 0)
                        {
                            if (!Multi_plotData.Contains(true))
                            {
                                return false;
                            }
                        }

                        // The debug array layout is: [0] timestamp, [1] library state, [2] HR, [3]
                        // SPO2, [4] to [13] ten debug values, and [14] RR interval. So it must
                        // hold at least 15 elements. The UInt16 casts keep only the low 16 bits of
                        // larger values in an unchecked context.
                        if (datapacket_CL.SPO2_DEBUG_DATA[0] > 0)
                        {
                            SPO2Stream.TIMESTAMP = (uint)datapacket_CL.SPO2_DEBUG_DATA[0];
                            SPO2Stream.ADPD_LIBSTATE = (UInt16)datapacket_CL.SPO2_DEBUG_DATA[1];
                            SPO2Stream.HR = (UInt16)datapacket_CL.SPO2_DEBUG_DATA[2];
                            SPO2Stream.SPO2 = (UInt16)datapacket_CL.SPO2_DEBUG_DATA[3];
                            // Debug elements 4 to 13 fill DEBUG_INFO[0] to DEBUG_INFO[9], shifted
                            // by the four header values before them.
                            for (int i = 0; i < 10; ++i)
                                SPO2Stream.DEBUG_INFO[i] = (UInt16)datapacket_CL.SPO2_DEBUG_DATA[i + 4];
                            // The RR interval is assigned without a cast, unlike the other fields.
                            SPO2Stream.RR_INTERVEL = datapacket_CL.SPO2_DEBUG_DATA[14];
                        }

                        // Runs before the filter and unit steps. Those steps work in place on the
                        // uarttransferclass.cl_settings data_CH1, data_CH2, data_CH1_SPO2 and
                        // data_CH2_SPO2 arrays.
                        GetADPDCLData(datapacket_CL, Multi_plotData);
                        #endregion

                        #region BiquadFilter
                        // Filtering happens only when at least one ADPD channel is present. With
                        // debug data alone, the filter state is neither advanced nor reset.
                        if (Multi_plotData.Contains(true))
                        {
                            // DC means no filtering. BAND uses the biquad chain below, and any
                            // other pass type uses the MathOperation filter instances.
                            FILTER_PASSTYPE filterPassType = TemplateViewClass.eFilter_PassType;

                            if (filterPassType != FILTER_PASSTYPE.DC)
                            {
                                // Only graphs with the first axis enabled are filtered. A slot
                                // listed under several such graphs is filtered once per graph in
                                // this loop.
                                for (int roundIndex = 0; roundIndex < graphcontrol_list.Count; roundIndex++)
                                {
                                    if (graphcontrol_list[roundIndex].is_x1Axis_enabled == true)
                                    {
                                        string slotstr = "";
                                        string slotText = "";
                                        int slotIndexSum = 0;
                                        List<HighLevelADPDCL.SLOTX> slotList = graphcontrol_list[roundIndex].slotList;
                                        foreach (HighLevelADPDCL.SLOTX slotx in slotList)
                                        {
                                            // The slot letter is the last character of the enum
                                            // name. For example, a name ending in "A" gives
                                            // slotText "A" and slotstr "SLOT_A", which GetSlot
                                            // turns into the device slot.
                                            slotText = slotx.ToString();
                                            slotText = slotText.Substring(slotText.Length - 1);
                                            slotstr = "SLOT_" + slotText;
                                            M2M2UARTTransferClass.COOLIDGE_SLOT coolidgeSlot = m2muarttransferclass.GetSlot(slotText);
                                            // Only element l + 1 of each slot is filtered. The
                                            // unit step below converts l + 0, l + 1 and l + 2.
                                            l = m_driverclass.GetCoolidgeChannelIndex(coolidgeSlot);
                                            // slotIndexSum picks the slot's entry in every filter
                                            // state, parameter and init-flag array, so each slot
                                            // keeps its own filter history.
                                            slotIndexSum = m_driverclass.GetSlotIndex(coolidgeSlot);

                                            if(filterPassType == FILTER_PASSTYPE.BAND)
                                            {
                                                // Filters are set up once per slot. Resetting the
                                                // state and computing coefficients on every packet
                                                // would erase the filter history each time.
                                                if (!uarttransferclass.isBiquadInitializedArr[slotIndexSum])
                                                {
                                                    // The filter object is created lazily on the first
                                                    // BAND packet and is then shared by all slots.
                                                    if (biquadfilter == null)
                                                        biquadfilter = new raldaren_BiquadFilter();

                                                    // CreateFilter runs only on the first setup after
                                                    // the global flag is cleared. Later slots set up
                                                    // their own state in the arrays already created.
                                                    if (!uarttransferclass.isBiquadInitialized)
                                                        biquadfilter.CreateFilter();
                                                    // HPF and LPF state are cleared for both channels of
                                                    // the plain signal and then of the SPO2 signal, so a
                                                    // restarted filter does not continue from an old
                                                    // history.
                                                    biquadfilter.raldaren_biquad_filter_reset(ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_hpf_ch1[slotIndexSum], (uint)bq_filter2.BQ_FILTER_TYPE.RALDAREN_BQ_HPF);
                                                    biquadfilter.raldaren_biquad_filter_reset(ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_lpf_ch1[slotIndexSum], (uint)bq_filter2.BQ_FILTER_TYPE.RALDAREN_BQ_LPF);
                                                    biquadfilter.raldaren_biquad_filter_reset(ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_hpf_ch2[slotIndexSum], (uint)bq_filter2.BQ_FILTER_TYPE.RALDAREN_BQ_HPF);
                                                    biquadfilter.raldaren_biquad_filter_reset(ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_lpf_ch2[slotIndexSum], (uint)bq_filter2.BQ_FILTER_TYPE.RALDAREN_BQ_LPF);

                                                    biquadfilter.raldaren_biquad_filter_reset(ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_hpf_ch1_spo2[slotIndexSum], (uint)bq_filter2.BQ_FILTER_TYPE.RALDAREN_BQ_HPF);
                                                    biquadfilter.raldaren_biquad_filter_reset(ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_lpf_ch1_spo2[slotIndexSum], (uint)bq_filter2.BQ_FILTER_TYPE.RALDAREN_BQ_LPF);
                                                    biquadfilter.raldaren_biquad_filter_reset(ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_hpf_ch2_spo2[slotIndexSum], (uint)bq_filter2.BQ_FILTER_TYPE.RALDAREN_BQ_HPF);
                                                    biquadfilter.raldaren_biquad_filter_reset(ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_lpf_ch2_spo2[slotIndexSum], (uint)bq_filter2.BQ_FILTER_TYPE.RALDAREN_BQ_LPF);

                                                    // A tap value of 1 selects first-order coefficients,
                                                    // and any other value selects second order. The
                                                    // low-pass uses LOWER_CUTOFF and the high-pass uses
                                                    // HIGHER_CUTOFF, both at sampling_frequency_rate.
                                                    if (nud_filtertap.Value == 1)//First ORDER FILTER
                                                    {
                                                        biquadfilter.raldaren_biquad_filter_compute_lowpass_1stord((float)uarttransferclass.LOWER_CUTOFF, (float)uarttransferclass.sampling_frequency_rate, ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_lpf_ch1[slotIndexSum]);
                                                        biquadfilter.raldaren_biquad_filter_compute_highpass_1stord((float)uarttransferclass.HIGHER_CUTOFF, (float)uarttransferclass.sampling_frequency_rate, ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_hpf_ch1[slotIndexSum]);
                                                        biquadfilter.raldaren_biquad_filter_compute_lowpass_1stord((float)uarttransferclass.LOWER_CUTOFF, (float)uarttransferclass.sampling_frequency_rate, ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_lpf_ch2[slotIndexSum]);
                                                        biquadfilter.raldaren_biquad_filter_compute_highpass_1stord((float)uarttransferclass.HIGHER_CUTOFF, (float)uarttransferclass.sampling_frequency_rate, ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_hpf_ch2[slotIndexSum]);

                                                        biquadfilter.raldaren_biquad_filter_compute_lowpass_1stord((float)uarttransferclass.LOWER_CUTOFF, (float)uarttransferclass.sampling_frequency_rate, ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_lpf_ch1_spo2[slotIndexSum]);
                                                        biquadfilter.raldaren_biquad_filter_compute_highpass_1stord((float)uarttransferclass.HIGHER_CUTOFF, (float)uarttransferclass.sampling_frequency_rate, ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_hpf_ch1_spo2[slotIndexSum]);
                                                        biquadfilter.raldaren_biquad_filter_compute_lowpass_1stord((float)uarttransferclass.LOWER_CUTOFF, (float)uarttransferclass.sampling_frequency_rate, ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_lpf_ch2_spo2[slotIndexSum]);
                                                        biquadfilter.raldaren_biquad_filter_compute_highpass_1stord((float)uarttransferclass.HIGHER_CUTOFF, (float)uarttransferclass.sampling_frequency_rate, ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_hpf_ch2_spo2[slotIndexSum]);
                                                    }
                                                    else//SECOND ORDER FILTER
                                                    {
                                                        // Cutoffs, sampling rate and order are read only
                                                        // here, at setup. Changes take effect only after the
                                                        // init flags are cleared, which in this method
                                                        // happens only on a DC packet.
                                                        biquadfilter.raldaren_biquad_filter_compute_lowpass_2ndord((float)uarttransferclass.LOWER_CUTOFF, (float)uarttransferclass.sampling_frequency_rate, ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_lpf_ch1[slotIndexSum]);
                                                        biquadfilter.raldaren_biquad_filter_compute_highpass_2ndord((float)uarttransferclass.HIGHER_CUTOFF, (float)uarttransferclass.sampling_frequency_rate, ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_hpf_ch1[slotIndexSum]);
                                                        biquadfilter.raldaren_biquad_filter_compute_lowpass_2ndord((float)uarttransferclass.LOWER_CUTOFF, (float)uarttransferclass.sampling_frequency_rate, ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_lpf_ch2[slotIndexSum]);
                                                        biquadfilter.raldaren_biquad_filter_compute_highpass_2ndord((float)uarttransferclass.HIGHER_CUTOFF, (float)uarttransferclass.sampling_frequency_rate, ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_hpf_ch2[slotIndexSum]);

                                                        biquadfilter.raldaren_biquad_filter_compute_lowpass_2ndord((float)uarttransferclass.LOWER_CUTOFF, (float)uarttransferclass.sampling_frequency_rate, ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_lpf_ch1_spo2[slotIndexSum]);
                                                        biquadfilter.raldaren_biquad_filter_compute_highpass_2ndord((float)uarttransferclass.HIGHER_CUTOFF, (float)uarttransferclass.sampling_frequency_rate, ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_hpf_ch1_spo2[slotIndexSum]);
                                                        biquadfilter.raldaren_biquad_filter_compute_lowpass_2ndord((float)uarttransferclass.LOWER_CUTOFF, (float)uarttransferclass.sampling_frequency_rate, ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_lpf_ch2_spo2[slotIndexSum]);
                                                        biquadfilter.raldaren_biquad_filter_compute_highpass_2ndord((float)uarttransferclass.HIGHER_CUTOFF, (float)uarttransferclass.sampling_frequency_rate, ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_hpf_ch2_spo2[slotIndexSum]);
                                                    }

                                                    // Both flags are set after the coefficients exist,
                                                    // so the next packets skip setup and go straight to
                                                    // filtering.
                                                    uarttransferclass.isBiquadInitialized = true;
                                                    uarttransferclass.isBiquadInitializedArr[slotIndexSum] = true;
                                                }

                                                // Each sample passes through the high-pass stage and
                                                // then the low-pass stage. The result replaces the
                                                // value at l + 1, so everything downstream sees
                                                // filtered data.
                                                data_HPF = biquadfilter.frontend_biquad_stage_prime_2samples((Int32)uarttransferclass.cl_settings.data_CH1[l + 1], ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_hpf_ch1[slotIndexSum], ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_hpf_ch1[slotIndexSum]);
                                                uarttransferclass.cl_settings.data_CH1[l + 1] = biquadfilter.raldaren_biquad_filter_process((Int32)data_HPF, ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_lpf_ch1[slotIndexSum], ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_lpf_ch1[slotIndexSum]);

                                                data_HPF = biquadfilter.frontend_biquad_stage_prime_2samples((Int32)uarttransferclass.cl_settings.data_CH2[l + 1], ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_hpf_ch2[slotIndexSum], ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_hpf_ch2[slotIndexSum]);
                                                uarttransferclass.cl_settings.data_CH2[l + 1] = biquadfilter.raldaren_biquad_filter_process((Int32)data_HPF, ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_lpf_ch2[slotIndexSum], ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_lpf_ch2[slotIndexSum]);

                                                // SPO2 samples use their own state and parameter
                                                // arrays, so the two signals do not share filter
                                                // history.
                                                data_Spo2 = biquadfilter.frontend_biquad_stage_prime_2samples((Int32)uarttransferclass.cl_settings.data_CH1_SPO2[l + 1], ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_hpf_ch1_spo2[slotIndexSum], ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_hpf_ch1_spo2[slotIndexSum]);
                                                uarttransferclass.cl_settings.data_CH1_SPO2[l + 1] = biquadfilter.raldaren_biquad_filter_process((Int32)data_Spo2, ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_lpf_ch1_spo2[slotIndexSum], ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_lpf_ch1_spo2[slotIndexSum]);

                                                data_Spo2 = biquadfilter.frontend_biquad_stage_prime_2samples((Int32)uarttransferclass.cl_settings.data_CH2_SPO2[l + 1], ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_hpf_ch2_spo2[slotIndexSum], ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_hpf_ch2_spo2[slotIndexSum]);
                                                uarttransferclass.cl_settings.data_CH2_SPO2[l + 1] = biquadfilter.raldaren_biquad_filter_process((Int32)data_Spo2, ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_lpf_ch2_spo2[slotIndexSum], ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_lpf_ch2_spo2[slotIndexSum]);
                                            }
                                            else
                                            {
                                                // The CH1 null check covers both the CH1 and
                                                // CH1_SPO2 instances. ProcessSample replaces the
                                                // value at l + 1 in place.
                                                if(MathOperation.activeFilterInstSignalCH1[slotIndexSum] != null)
                                                {
                                                    uarttransferclass.cl_settings.data_CH1[l + 1] = MathOperation.activeFilterInstSignalCH1[slotIndexSum].ProcessSample(uarttransferclass.cl_settings.data_CH1[l + 1]);
                                                    uarttransferclass.cl_settings.data_CH1_SPO2[l + 1] = MathOperation.activeFilterInstSignalCH1_SPO2[slotIndexSum].ProcessSample(uarttransferclass.cl_settings.data_CH1_SPO2[l + 1]);
                                                }
                                                // The CH2 null check covers both the CH2 and
                                                // CH2_SPO2 instances, the same way as CH1.
                                                if (MathOperation.activeFilterInstSignalCH2[slotIndexSum] != null)
                                                {
                                                    uarttransferclass.cl_settings.data_CH2[l + 1] = MathOperation.activeFilterInstSignalCH2[slotIndexSum].ProcessSample(uarttransferclass.cl_settings.data_CH2[l + 1]);
                                                    uarttransferclass.cl_settings.data_CH2_SPO2[l + 1] = MathOperation.activeFilterInstSignalCH2_SPO2[slotIndexSum].ProcessSample(uarttransferclass.cl_settings.data_CH2_SPO2[l + 1]);
                                                }
                                            }
                                        }
                                    }
                                }

                            }
                            else
                            {
                                // In DC mode every init flag is cleared. The next switch to BAND
                                // then resets the filter state and recomputes coefficients from
                                // the current settings.
                                for (int i = 0; i < uarttransferclass.isBiquadInitializedArr.Count(); i++)
                                    uarttransferclass.isBiquadInitializedArr[i] = false;
                                uarttransferclass.isBiquadInitialized = false;
                            }
                        }

                        #endregion

                        // Unit conversion and Q offset run only when an ADPD channel is present,
                        // and each graph in the list is handled in turn.
                        if (Multi_plotData.Contains(true))
                        {
                            //UNIT Count
                            for (int roundIndex = 0; roundIndex < graphcontrol_list.Count; roundIndex++)
                            {
                                // Graphs in unit-count mode keep their raw values. Other graphs
                                // convert their slots using their own CTR, PTR and uV flags.
                                if (graphcontrol_list[roundIndex].graphControlX.IsUnitCount == false)
                                {
                                    // With the first axis on, all three values of the slot are
                                    // converted in all four arrays. The SPO2 arrays are included.
                                    if (graphcontrol_list[roundIndex].is_x1Axis_enabled == true)
                                    {
                                        string slotstr = "";
                                        string slotText = "";
                                        List<HighLevelADPDCL.SLOTX> slotList = graphcontrol_list[roundIndex].slotList;
                                        foreach (HighLevelADPDCL.SLOTX slotx in slotList)
                                        {
                                            slotText = slotx.ToString();
                                            slotText = slotText.Substring(slotText.Length - 1);
                                            slotstr = "SLOT_" + slotText;
                                            M2M2UARTTransferClass.COOLIDGE_SLOT coolidgeSlot = m2muarttransferclass.GetSlot(slotText);
                                            l = m_driverclass.GetCoolidgeChannelIndex(coolidgeSlot);

                                            //RAW Chart-A
                                            CalculateUNIT(ref uarttransferclass.cl_settings.data_CH1[l + 0], graphcontrol_list[roundIndex].graphControlX.IsUnitCTR, graphcontrol_list[roundIndex].graphControlX.IsUnitPTR, graphcontrol_list[roundIndex].graphControlX.IsUnituV, slotstr, UVCalculation.ENABLED_CHANNEL.CH1);
                                            // Every conversion is in place, by ref on the shared
                                            // array element. A slot shown in two graphs that are
                                            // not in count mode is therefore converted twice.
                                            CalculateUNIT(ref uarttransferclass.cl_settings.data_CH1[l + 1], graphcontrol_list[roundIndex].graphControlX.IsUnitCTR, graphcontrol_list[roundIndex].graphControlX.IsUnitPTR, graphcontrol_list[roundIndex].graphControlX.IsUnituV, slotstr, UVCalculation.ENABLED_CHANNEL.CH1);
                                            CalculateUNIT(ref uarttransferclass.cl_settings.data_CH1[l + 2], graphcontrol_list[roundIndex].graphControlX.IsUnitCTR, graphcontrol_list[roundIndex].graphControlX.IsUnitPTR, graphcontrol_list[roundIndex].graphControlX.IsUnituV, slotstr, UVCalculation.ENABLED_CHANNEL.CH1);

                                            CalculateUNIT(ref uarttransferclass.cl_settings.data_CH2[l + 0], graphcontrol_list[roundIndex].graphControlX.IsUnitCTR, graphcontrol_list[roundIndex].graphControlX.IsUnitPTR, graphcontrol_list[roundIndex].graphControlX.IsUnituV, slotstr, UVCalculation.ENABLED_CHANNEL.CH2);
                                            CalculateUNIT(ref uarttransferclass.cl_settings.data_CH2[l + 1], graphcontrol_list[roundIndex].graphControlX.IsUnitCTR, graphcontrol_list[roundIndex].graphControlX.IsUnitPTR, graphcontrol_list[roundIndex].graphControlX.IsUnituV, slotstr, UVCalculation.ENABLED_CHANNEL.CH2);
                                            CalculateUNIT(ref uarttransferclass.cl_settings.data_CH2[l + 2], graphcontrol_list[roundIndex].graphControlX.IsUnitCTR, graphcontrol_list[roundIndex].graphControlX.IsUnitPTR, graphcontrol_list[roundIndex].graphControlX.IsUnituV, slotstr, UVCalculation.ENABLED_CHANNEL.CH2);

                                            CalculateUNIT(ref uarttransferclass.cl_settings.data_CH1_SPO2[l + 0], graphcontrol_list[roundIndex].graphControlX.IsUnitCTR, graphcontrol_list[roundIndex].graphControlX.IsUnitPTR, graphcontrol_list[roundIndex].graphControlX.IsUnituV, slotstr, UVCalculation.ENABLED_CHANNEL.CH1);
                                            CalculateUNIT(ref uarttransferclass.cl_settings.data_CH1_SPO2[l + 1], graphcontrol_list[roundIndex].graphControlX.IsUnitCTR, graphcontrol_list[roundIndex].graphControlX.IsUnitPTR, graphcontrol_list[roundIndex].graphControlX.IsUnituV, slotstr, UVCalculation.ENABLED_CHANNEL.CH1);
                                            CalculateUNIT(ref uarttransferclass.cl_settings.data_CH1_SPO2[l + 2], graphcontrol_list[roundIndex].graphControlX.IsUnitCTR, graphcontrol_list[roundIndex].graphControlX.IsUnitPTR, graphcontrol_list[roundIndex].graphControlX.IsUnituV, slotstr, UVCalculation.ENABLED_CHANNEL.CH1);

                                            CalculateUNIT(ref uarttransferclass.cl_settings.data_CH2_SPO2[l + 0], graphcontrol_list[roundIndex].graphControlX.IsUnitCTR, graphcontrol_list[roundIndex].graphControlX.IsUnitPTR, graphcontrol_list[roundIndex].graphControlX.IsUnituV, slotstr, UVCalculation.ENABLED_CHANNEL.CH2);
                                            CalculateUNIT(ref uarttransferclass.cl_settings.data_CH2_SPO2[l + 1], graphcontrol_list[roundIndex].graphControlX.IsUnitCTR, graphcontrol_list[roundIndex].graphControlX.IsUnitPTR, graphcontrol_list[roundIndex].graphControlX.IsUnituV, slotstr, UVCalculation.ENABLED_CHANNEL.CH2);
                                            CalculateUNIT(ref uarttransferclass.cl_settings.data_CH2_SPO2[l + 2], graphcontrol_list[roundIndex].graphControlX.IsUnitCTR, graphcontrol_list[roundIndex].graphControlX.IsUnitPTR, graphcontrol_list[roundIndex].graphControlX.IsUnituV, slotstr, UVCalculation.ENABLED_CHANNEL.CH2);
                                        }
                                    }
                                    // This block runs only when row 1 is off, so the slot values
                                    // are converted once even when both axes are enabled.
                                    else if (graphcontrol_list[roundIndex].is_x2Axis_enabled == true)
                                    {
                                        // The second-axis path converts only the data_CH1 and
                                        // data_CH2 arrays. The SPO2 arrays are left in their
                                        // earlier units here.
                                        string slotstr = "";
                                        string slotText = "";
                                        List<HighLevelADPDCL.SLOTX> slotList = graphcontrol_list[roundIndex].slotList;
                                        foreach (HighLevelADPDCL.SLOTX slotx in slotList)
                                        {
                                            slotText = slotx.ToString();
                                            slotText = slotText.Substring(slotText.Length - 1);
                                            slotstr = "SLOT_" + slotText;
                                            M2M2UARTTransferClass.COOLIDGE_SLOT coolidgeSlot = m2muarttransferclass.GetSlot(slotText);
                                            l = m_driverclass.GetCoolidgeChannelIndex(coolidgeSlot);

                                            //RAW Chart-A
                                            CalculateUNIT(ref uarttransferclass.cl_settings.data_CH1[l + 0], graphcontrol_list[roundIndex].graphControlX.IsUnitCTR, graphcontrol_list[roundIndex].graphControlX.IsUnitPTR, graphcontrol_list[roundIndex].graphControlX.IsUnituV, slotstr, UVCalculation.ENABLED_CHANNEL.CH1);
                                            CalculateUNIT(ref uarttransferclass.cl_settings.data_CH1[l + 1], graphcontrol_list[roundIndex].graphControlX.IsUnitCTR, graphcontrol_list[roundIndex].graphControlX.IsUnitPTR, graphcontrol_list[roundIndex].graphControlX.IsUnituV, slotstr, UVCalculation.ENABLED_CHANNEL.CH1);
                                            CalculateUNIT(ref uarttransferclass.cl_settings.data_CH1[l + 2], graphcontrol_list[roundIndex].graphControlX.IsUnitCTR, graphcontrol_list[roundIndex].graphControlX.IsUnitPTR, graphcontrol_list[roundIndex].graphControlX.IsUnituV, slotstr, UVCalculation.ENABLED_CHANNEL.CH1);

                                            CalculateUNIT(ref uarttransferclass.cl_settings.data_CH2[l + 0], graphcontrol_list[roundIndex].graphControlX.IsUnitCTR, graphcontrol_list[roundIndex].graphControlX.IsUnitPTR, graphcontrol_list[roundIndex].graphControlX.IsUnituV, slotstr, UVCalculation.ENABLED_CHANNEL.CH2);
                                            CalculateUNIT(ref uarttransferclass.cl_settings.data_CH2[l + 1], graphcontrol_list[roundIndex].graphControlX.IsUnitCTR, graphcontrol_list[roundIndex].graphControlX.IsUnitPTR, graphcontrol_list[roundIndex].graphControlX.IsUnituV, slotstr, UVCalculation.ENABLED_CHANNEL.CH2);
                                            CalculateUNIT(ref uarttransferclass.cl_settings.data_CH2[l + 2], graphcontrol_list[roundIndex].graphControlX.IsUnitCTR, graphcontrol_list[roundIndex].graphControlX.IsUnitPTR, graphcontrol_list[roundIndex].graphControlX.IsUnituV, slotstr, UVCalculation.ENABLED_CHANNEL.CH2);
                                        }
                                    }
                                }

                                // Q offset runs for each slot of a graph that asks for it, whether
                                // or not that graph is in unit-count mode.
                                if (graphcontrol_list[roundIndex].graphControlX.IsQoffset == true)
                                {
                                    string slotText = "";
                                    List<HighLevelADPDCL.SLOTX> slotList = graphcontrol_list[roundIndex].slotList;
                                    foreach (HighLevelADPDCL.SLOTX slotx in slotList)
                                    {
                                        slotText = slotx.ToString();
                                        slotText = slotText.Substring(slotText.Length - 1);
                                        M2M2UARTTransferClass.COOLIDGE_SLOT coolidgeSlot = m2muarttransferclass.GetSlot(slotText);
                                        slotIndex = m_driverclass.GetSlotIndex(coolidgeSlot);
                                        // slotIndex selects the slot's offset data. The global
                                        // isQOffsetEnabled setting is passed along with the
                                        // presence flags.
                                        ApplyMultiQOffset(uarttransferclass.isQOffsetEnabled, CL_datasamples, datapacket_CL, Multi_plotData, slotIndex);
                                    }
                                }
                            }
                        }

                        //Stats Offset
                        if (uarttransferclass.sboolstatsOffset)
                        {
                            // The stats offset runs under the global switch for every slot, after
                            // any Q offset.
                            ApplyStatsOffset_Slot(CL_datasamples);
                        }
                        // The arrays are passed by ref after filtering, conversion and offsets.
                        // SPO2Stream supplies the debug values copied in above, or a timestamp of
                        // 0 when none came.
                        UpdateMultislotGraphADPDCL(ref uarttransferclass.cl_settings.data_CH1, ref uarttransferclass.cl_settings.data_CH2, ref uarttransferclass.cl_settings.data_CH1_SPO2, ref uarttransferclass.cl_settings.data_CH2_SPO2, Multi_plotData, SPO2Stream);

                        #region "UDP Transfer"
                        if (uarttransferclass.is_UDPstreamEnable == true)
                        {
                            // Only the CH1 and CH2 arrays are sent over UDP. The SPO2 arrays are
                            // used only by the graph update.
                            UDPtransferMultiSlot(uarttransferclass.cl_settings.data_CH1, uarttransferclass.cl_settings.data_CH2, datapacket_CL, Multi_plotData, intStatusData);
                        }
                        #endregion
                        // Statistics use the same final CH1 and CH2 values that were drawn and
                        // sent.
                        AddStaticDataMultiSlot(uarttransferclass.cl_settings.data_CH1, uarttransferclass.cl_settings.data_CH2, Multi_plotData);
                    }
                }
                // The SNR window is refreshed from sampleWindow on every call that reaches here,
                // whatever the tab.
                maxElementsForSNR = uarttransferclass.sampleWindow;

                // The sweep gets both the Time View objects and the MultiSlot flags. Whichever set
                // the current tab did not update still holds values from an earlier call.
                SweepOperation(CL_datasamples, Multi_plotData, plotData);

                // The CL packet is cleared last, after every consumer has read it. Early returns
                // in either branch leave it as it was.
                ClearDataPackets(datapacket_CL);
            }
            catch(Exception e)
            {
                // The exception is only logged, and control falls through to return true with no
                // retry or cleanup.
                Console.WriteLine("Exception in ADPDCL DataHandler" + e);
            }
            // The only return below the branches, reached after normal completion or a caught
            // exception.
            return true;
        }
    }
}
