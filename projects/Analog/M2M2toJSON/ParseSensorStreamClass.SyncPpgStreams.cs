/*
 * Turns binary sensor-stream packets into Newtonsoft JObjects: synchronized PPG plus
 * accelerometer, dynamic and static AGC, PPG heart rate, SpO2 debug, pedometer, battery and
 * temperature. Each method reads fixed byte offsets from packet.Payload with the Utils assemble
 * helpers. Each parser turns a 32-bit device tick counter into a continuous timestamp. Per stream,
 * it keeps the previous raw tick and an accumulated base in static DisassemblePacket fields,
 * raises the base when ticks go backwards, and divides base plus ticks by
 * DisassemblePacket.FreqFactor. Because this state persists between calls, packets of one stream
 * must be parsed in arrival order, and the PPG and SpO2 parsers share one pair of these fields.
 * The sync parser also reads filter settings from ParseM2M2headerClass, sets up the biquad filter
 * once, and, like the PPG and SpO2 parsers, sets the shared isFilteredSamples flag from
 * GetEpochDeltaTime.
 */
using LogHandlerSpO2;
using BiQuadFilter;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Configuration;
using static LogHandlerSpO2.PacketStructureClass;

namespace M2M2toJSON
{
    partial class ParseSensorStreamClass
    {
        /*
	   * Used to Parse SYNC app stream 
	   */
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SENSOR_SYNC_ADPD_AXL_Stream(M2M2Packet packet)
        {
            // Decodes one sync packet holding four PPG samples and four accelerometer samples,
            // each stream with its own timestamps. Layout read here: bytes 4-7 PPG start ticks,
            // 8-11 AXL start ticks, 12-17 three 2-byte PPG tick deltas, 18-23 three 2-byte AXL
            // deltas, 24-39 four 4-byte PPG ADC values, then X at 40-47, Y at 48-55 and Z at 56-63
            // as 2-byte values. Returns null if building the JSON throws.
            JObject json_messsages = null;
            #region "Declaring Variables"
            int payloadindex = 4;
            //Sync PPG
            uint ppgTSTicks = 0;
            uint axlTSTicks = 0;
            // The timestamp arrays, the ADC and axis arrays and the output loop all assume this
            // count of four.
            int numberOfSample = 4;

            int[] ppgADC = new int[numberOfSample];
            int[] adpd_out_fil = new int[numberOfSample];

            //Sync AXL
            short[] axlX = new short[numberOfSample];
            short[] axlY = new short[numberOfSample];
            short[] axlZ = new short[numberOfSample];

            // Number of delta-encoded timestamps per stream: the first of the four samples carries
            // an absolute tick value and the other three are deltas from it.
            int axl_sampleIndex = 3;
            double ppgTSTicksP = 0;
            uint ppgDeltaTSTicks = 0;
            double axlTSTicksP = 0;
            uint axlDeltaTSTicks = 0;
            List<SyncADPDADXLPair> syncredlist = new List<SyncADPDADXLPair>();
            double[] ppgTS = new double[4];
            double[] axlTS = new double[4];
            Single fil = 0;
            // Nullable: if GetEpochDeltaTime returns null, the '< 0' tests below are false, so the
            // samples are marked as not filtered.
            double? deltaTSinEpoch = 0;
            #endregion

            // The loop runs once: payloadindex is reset to fixed offsets (12, 18, 24) inside the
            // body, so the body ends with a break; bytes past the Z samples are not read.
            while (payloadindex < packet.Payload.Length)
            {
                #region "PPG"
                // Absolute 32-bit tick count of the first PPG sample; the four post-increments
                // read bytes 4-7 in argument order.
                ppgTSTicks = Utils.Assemble_unsignedint((byte)packet.Payload[payloadindex++], (byte)packet.Payload[payloadindex++], (byte)packet.Payload[payloadindex++], (byte)packet.Payload[payloadindex++]);
                ppgDeltaTSTicks = (ppgTSTicks > DisassemblePacket.previouspsticksSyncAdpd) ? (ppgTSTicks - DisassemblePacket.previouspsticksSyncAdpd) : (DisassemblePacket.previouspsticksSyncAdpd - ppgTSTicks);
                // When ticks go backwards, the accumulated base is raised before the new ticks are
                // added, so timestamps keep rising across a counter reset. The PERSEUS app adds
                // the fixed 2764800000, and other apps add the previous raw tick value.
                if (ParseM2M2headerClass.appType == ParseM2M2headerClass.PERSEUS)
                {
                    if (ppgTSTicks < DisassemblePacket.previouspsticksSyncAdpd)
                    {
                        DisassemblePacket.GPMDateTimeTicksSyncAdpd = DisassemblePacket.GPMDateTimeTicksSyncAdpd + 2764800000;
                    }
                }
                else
                {
                    if (ppgTSTicks < DisassemblePacket.previouspsticksSyncAdpd)
                    {
                        DisassemblePacket.GPMDateTimeTicksSyncAdpd = DisassemblePacket.GPMDateTimeTicksSyncAdpd + DisassemblePacket.previouspsticksSyncAdpd;
                    }

                }

                // Worked example: base 0 and ticks 1000 give ppgTS[0] = 1000 / FreqFactor.
                ppgTSTicksP = (DisassemblePacket.GPMDateTimeTicksSyncAdpd + ppgTSTicks);
                ppgTS[0] = ppgTSTicksP / DisassemblePacket.FreqFactor;
                // Stored after the base update, so the next comparison sees the latest raw tick,
                // whether it comes in this packet's delta loop or in the next packet.
                DisassemblePacket.previouspsticksSyncAdpd = ppgTSTicks;

                // Same scheme for the accelerometer, using its own previous-tick and base fields
                // so the two streams unwrap independently.
                axlTSTicks = Utils.Assemble_unsignedint((byte)packet.Payload[payloadindex++], (byte)packet.Payload[payloadindex++], (byte)packet.Payload[payloadindex++], (byte)packet.Payload[payloadindex++]);
                axlDeltaTSTicks = (axlTSTicks > DisassemblePacket.previouspsticksSyncAdxl) ? (axlTSTicks - DisassemblePacket.previouspsticksSyncAdxl) : (DisassemblePacket.previouspsticksSyncAdxl - axlTSTicks);
                if (ParseM2M2headerClass.appType == ParseM2M2headerClass.PERSEUS)
                {

                    if (axlTSTicks < DisassemblePacket.previouspsticksSyncAdxl)
                    {
                        DisassemblePacket.GPMDateTimeTicksSyncAdxl = DisassemblePacket.GPMDateTimeTicksSyncAdxl + 2764800000;
                    }
                }
                else
                {
                    if (axlTSTicks < DisassemblePacket.previouspsticksSyncAdxl)
                    {
                        DisassemblePacket.GPMDateTimeTicksSyncAdxl = DisassemblePacket.GPMDateTimeTicksSyncAdxl + DisassemblePacket.previouspsticksSyncAdxl;
                    }
                }
                axlTSTicksP = (DisassemblePacket.GPMDateTimeTicksSyncAdxl + axlTSTicks);
                axlTS[0] = axlTSTicksP / DisassemblePacket.FreqFactor;
                DisassemblePacket.previouspsticksSyncAdxl = axlTSTicks;

                // One-time setup guarded by a shared flag. Filter state and coefficients live in
                // the biquadfilter object and carry across packets, so later packets continue the
                // same filter history. New cutoffs or sample rates only take effect once
                // isBiQuadInitialized is false again.
                if (!ParseM2M2headerClass.isBiQuadInitialized)
                {
                    // Both filter states are reset before their coefficients are computed.
                    biquadfilter.CreateFilterLog();
                    biquadfilter.raldaren_biquad_filter_reset(ref biquadfilter.raldaren_biquad_filter_state_ptr_t_hpf_log, 2);
                    biquadfilter.raldaren_biquad_filter_reset(ref biquadfilter.raldaren_biquad_filter_state_ptr_t_lpf_log, 0);

                    // filterTapPPG 0x01 selects first-order sections and any other value selects
                    // second-order ones. The low-pass takes lowerCutOffPPG and the high-pass takes
                    // upperCutOffPPG, both at SampleFreqPPG.
                    if (ParseM2M2headerClass.filterTapPPG == 0x01)
                    {
                        biquadfilter.raldaren_biquad_filter_compute_lowpass_1stord((float)ParseM2M2headerClass.lowerCutOffPPG, (float)ParseM2M2headerClass.SampleFreqPPG, ref biquadfilter.raldaren_biquad_filter_param_ptr_t_lpf_log);
                        biquadfilter.raldaren_biquad_filter_compute_highpass_1stord((float)ParseM2M2headerClass.upperCutOffPPG, (float)ParseM2M2headerClass.SampleFreqPPG, ref biquadfilter.raldaren_biquad_filter_param_ptr_t_hpf_log);
                    }
                    else
                    {
                        biquadfilter.raldaren_biquad_filter_compute_lowpass_2ndord((float)ParseM2M2headerClass.lowerCutOffPPG, (float)ParseM2M2headerClass.SampleFreqPPG, ref biquadfilter.raldaren_biquad_filter_param_ptr_t_lpf_log);
                        biquadfilter.raldaren_biquad_filter_compute_highpass_2ndord((float)ParseM2M2headerClass.upperCutOffPPG, (float)ParseM2M2headerClass.SampleFreqPPG, ref biquadfilter.raldaren_biquad_filter_param_ptr_t_hpf_log);
                    }

                    ParseM2M2headerClass.isBiQuadInitialized = true;
                }

                // Samples are flagged as filtered when either the first PPG timestamp or the first
                // AXL timestamp gives a negative delta. The AXL check runs only when the PPG check
                // did not already set the flag.
                deltaTSinEpoch = ParseM2M2headerClass.GetEpochDeltaTime(ppgTS[0]);
                if (deltaTSinEpoch < 0)
                {
                    ParseM2M2headerClass.isFilteredSamples = true;
                }
                else
                {
                    deltaTSinEpoch = ParseM2M2headerClass.GetEpochDeltaTime(axlTS[0]);
                    if (deltaTSinEpoch < 0)
                    {
                        ParseM2M2headerClass.isFilteredSamples = true;
                    }
                    else
                        ParseM2M2headerClass.isFilteredSamples = false;

                }

                #region "PPG Other Samples"

                // Deltas start right after the two 4-byte absolute stamps. Each 2-byte delta is
                // added to the running tick count, so ticks 1000 with deltas 32, 32 and 32 give
                // 1032, 1064 and 1096 for samples 1 to 3.
                payloadindex = 12;
                for (int i = 0; i < axl_sampleIndex; i++)
                {
                    ppgTSTicks = ppgTSTicks + (uint)Utils.Assemble_int((byte)packet.Payload[payloadindex++], (byte)packet.Payload[payloadindex++]);
                    ppgDeltaTSTicks = (ppgTSTicks > DisassemblePacket.previouspsticksSyncAdpd) ? (ppgTSTicks - DisassemblePacket.previouspsticksSyncAdpd) : (DisassemblePacket.previouspsticksSyncAdpd - ppgTSTicks);
                    // The running sum is compared with the value just stored, so it is smaller
                    // only when the unchecked uint addition wrapped. The base then grows by the
                    // previous raw ticks, whatever appType is.
                    if (ppgTSTicks < DisassemblePacket.previouspsticksSyncAdpd)
                    {
                        DisassemblePacket.GPMDateTimeTicksSyncAdpd = DisassemblePacket.GPMDateTimeTicksSyncAdpd + DisassemblePacket.previouspsticksSyncAdpd;
                    }

                    ppgTSTicksP = (DisassemblePacket.GPMDateTimeTicksSyncAdpd + ppgTSTicks);
                    ppgTS[i + 1] = ppgTSTicksP / DisassemblePacket.FreqFactor;

                    DisassemblePacket.previouspsticksSyncAdpd = ppgTSTicks;
                }

                #endregion PPG Other Samples
                #endregion PPG

                #region "AXL"

                // AXL deltas follow the three PPG deltas at bytes 18-23 and are accumulated the
                // same way, starting from axlTSTicks.
                payloadindex = 18;
                for (int i = 0; i < axl_sampleIndex; i++)
                {
                    axlTSTicks = axlTSTicks + (uint)Utils.Assemble_int((byte)packet.Payload[payloadindex++], (byte)packet.Payload[payloadindex++]);
                    axlDeltaTSTicks = (axlTSTicks > DisassemblePacket.previouspsticksSyncAdxl) ? (axlTSTicks - DisassemblePacket.previouspsticksSyncAdxl) : (DisassemblePacket.previouspsticksSyncAdxl - axlTSTicks);
                    if (axlTSTicks < DisassemblePacket.previouspsticksSyncAdxl)
                    {
                        DisassemblePacket.GPMDateTimeTicksSyncAdxl = DisassemblePacket.GPMDateTimeTicksSyncAdxl + DisassemblePacket.previouspsticksSyncAdxl;
                    }

                    axlTSTicksP = (DisassemblePacket.GPMDateTimeTicksSyncAdxl + axlTSTicks);
                    axlTS[i + 1] = axlTSTicksP / DisassemblePacket.FreqFactor;

                    DisassemblePacket.previouspsticksSyncAdxl = axlTSTicks;
                }

                #endregion AXL

                #region "PPG Raw ADC/ Filter"
                // The ADC samples start after the six deltas. payloadindex keeps advancing through
                // the X, Y and Z loops below, so their offsets depend on this loop reading exactly
                // four 4-byte ADC values.
                payloadindex = 24;
                for (int i = 0; i < numberOfSample; i++)
                {
                    ppgADC[i] = Utils.Assemble_int((byte)packet.Payload[payloadindex++], (byte)packet.Payload[payloadindex++], (byte)packet.Payload[payloadindex++], (byte)packet.Payload[payloadindex++]);

                    #region "Filter"

                    // filterTypePPG 0x00 skips filtering, 0x01 uses movingAverageFilterPPG, 0x03
                    // uses bandPassFilterPPG, and 0x06 runs the biquad high-pass and then the
                    // low-pass. Any other value, or a null filter object, leaves adpd_out_fil[i]
                    // at 0.
                    if (ParseM2M2headerClass.filterTypePPG != 0x00)
                    {
                        switch (ParseM2M2headerClass.filterTypePPG)
                        {
                            case 0x01:
                                if (ParseM2M2headerClass.movingAverageFilterPPG != null)
                                {
                                    // The filter output is truncated to int; the filter object
                                    // keeps its own history across calls.
                                    adpd_out_fil[i] = (int)ParseM2M2headerClass.movingAverageFilterPPG.ProcessSample(ppgADC[i]);
                                }
                                break;
                            case 0x03:
                                if (ParseM2M2headerClass.bandPassFilterPPG != null)
                                {
                                    adpd_out_fil[i] = (int)ParseM2M2headerClass.bandPassFilterPPG.ProcessSample(ppgADC[i]);
                                }
                                break;

                            case 0x06:
                                // The high-pass output is cast to int before the low-pass stage,
                                // so fractions are dropped between the stages. Both stages keep
                                // state across samples and packets.
                                fil = biquadfilter.frontend_biquad_stage_prime_2samples(ppgADC[i], ref biquadfilter.raldaren_biquad_filter_state_ptr_t_hpf_log, ref biquadfilter.raldaren_biquad_filter_param_ptr_t_hpf_log);
                                adpd_out_fil[i] = (int)biquadfilter.raldaren_biquad_filter_process((int)fil, ref biquadfilter.raldaren_biquad_filter_state_ptr_t_lpf_log, ref biquadfilter.raldaren_biquad_filter_param_ptr_t_lpf_log);
                                break;
                        }
                    }

                    #endregion Filter
                }
                #endregion PPG Raw ADC
                #region "AXL Raw data/ jitter"

                #region "AXL X"
                for (int i = 0; i < numberOfSample; i++)
                {
                    axlX[i] = (short)Utils.Assemble_int((byte)packet.Payload[payloadindex++], (byte)packet.Payload[payloadindex++]);
                    // Keeps the low 14 bits and copies bits 12 and 13 into bits 14 and 15. For
                    // example, raw 0x3FFF becomes 0xFFFF, which the short cast reads as -1, while
                    // 0x0100 is unchanged.
                    axlX[i] = (short)((axlX[i] & 0x3FFF) | ((axlX[i] & 0x3000) << 2));

                }
                #endregion

                #region "AXL Y"
                for (int i = 0; i < numberOfSample; i++)
                {
                    axlY[i] = (short)Utils.Assemble_int((byte)packet.Payload[payloadindex++], (byte)packet.Payload[payloadindex++]);
                    // Same 14-bit handling as X, applied to bytes 48-55.
                    axlY[i] = (short)((axlY[i] & 0x3FFF) | ((axlY[i] & 0x3000) << 2));

                }
                #endregion

                #region "AXL Z"
                // Only the Z reads are guarded. If the payload ends early, the error is printed
                // and the unread Z values stay 0. A short payload in the X or Y loop instead
                // throws out of this method.
                try
                {
                    for (int i = 0; i < numberOfSample; i++)
                    {
                        axlZ[i] = (short)Utils.Assemble_int((byte)packet.Payload[payloadindex++], (byte)packet.Payload[payloadindex++]);
                        axlZ[i] = (short)((axlZ[i] & 0x3FFF) | ((axlZ[i] & 0x3000) << 2));

                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Ex: " + ex);

                }
                #endregion

                #endregion AXL Raw data/ jitter
                break;
            }

            #region "Serializing SyncADPDADXLPair DS & write to JSON"

            int ppg = 0, filtered_ppg = 0;
            short axlx = 0, axly = 0, axlz = 0;
            double ppg_ts_samp = 0;
            double axl_ts_samp = 0;

            // Joins sample jj of every array into one record. filtertapCountPPG is a shared
            // counter that grows by one per sample, across packets.
            for (int jj = 0; jj < numberOfSample; jj++)
            {
                ParseM2M2headerClass.filtertapCountPPG++;
                ppg_ts_samp = ppgTS[jj];
                axl_ts_samp = axlTS[jj];
                ppg = ppgADC[jj];
                filtered_ppg = adpd_out_fil[jj];
                axlx = axlX[jj];
                axly = axlY[jj];
                axlz = axlZ[jj];

                #region "Add to List"

                // With filtering off, the filtered field is written as 0; otherwise the value
                // stored by the filter switch is used, which is 0 for an unhandled filter type.
                if (ParseM2M2headerClass.filterTypePPG == 0x00)

                    syncredlist.Add(new PacketStructureClass.SyncADPDADXLPair(ppg_ts_samp, ppg, 0, axl_ts_samp, axlx, axly, axlz));
                else
                    syncredlist.Add(new PacketStructureClass.SyncADPDADXLPair(ppg_ts_samp, ppg, filtered_ppg, axl_ts_samp, axlx, axly, axlz));


                #endregion
            }


            try
            {
                // Builds SyncPPGAppStream holding the raw packet fields and a SyncPPG array. The
                // array's first element is a seqno object, and the four sample objects that follow
                // are added from the LINQ query as separate elements.
                json_messsages =
                   new JObject(
                     // Main single M2M2Packet object
                     new JProperty("SyncPPGAppStream",
                       new JObject(
                          //Serailize Raw Packet
                          SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.SYNCPPG),
                          // PPGAppStream array
                          new JProperty("SyncPPG",
                            new JArray(
                              new JObject(
                                new JProperty("seqno", packet.Seqno.ToString())
                              ),
                              // Samples
                              from l in syncredlist
                              select new JObject(
                                new JProperty("tsadpd", l.Tadpd),
                                new JProperty("slotB", l.SlotB),
                                new JProperty("FilteredData", l.SlotBFiltered),
                                new JProperty("tsadxl", l.Tadxl),
                                new JProperty("x", l.X),
                                new JProperty("y", l.Y),
                                new JProperty("z", l.Z)
                              ))))));
            }
            catch (Exception e)
            {
                // On failure json_messsages stays null, which is what the method then returns.
                Console.WriteLine("Exception in sync ppg = " + e);
            }
            #endregion
            return json_messsages;
        }

        /// <summary>
        /// Decodes a dynamic AGC packet: a tick count at bytes 4-7, six 2-byte MTS values at 8-19
        /// and ten 2-byte setting values at 20-39. These are serialized under DynamicAGCAppStream,
        /// with the ticks converted to a timestamp. Returns null if building the JSON throws.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SENSOR_AGC_Stream(M2M2Packet packet)
        {
            JObject json_messsages = null;
            #region "Declaring Variables"
            int[] MTS = new int[6];
            int[] Setting = new int[10];
            int payloadindex = 4;
            UInt32 ts = 0;
            UInt32 psticks = 0;
            double diff = 0;
            #endregion
            #region "Parsing"
            ts = Utils.Assemble_unsignedint((byte)packet.Payload[payloadindex++], (byte)packet.Payload[payloadindex++], (byte)packet.Payload[payloadindex++], (byte)packet.Payload[payloadindex++]);
            // PERSEUS raises the base by 2764800000 on any backward step. Other apps add
            // 4294967296 (2^32) only for a backward step larger than 0x04000000 ticks. For
            // example, previous 0xFFFFFF00 and new 0x00000100 differ by 0xFFFFFE00, so the base
            // grows by 2^32, while a small backward step leaves the base unchanged.
            if (ParseM2M2headerClass.appType == ParseM2M2headerClass.PERSEUS)
            {
                if (ts<DisassemblePacket.previouspsticksAgc)
                {
                    DisassemblePacket.GPMDateTimeTicksAgc = DisassemblePacket.GPMDateTimeTicksAgc + 2764800000;
                }
            }
            else
            {
                psticks = (ts > DisassemblePacket.previouspsticksAgc) ? (ts - DisassemblePacket.previouspsticksAgc) : (DisassemblePacket.previouspsticksAgc - ts);
                if (ts < DisassemblePacket.previouspsticksAgc && psticks > 0x04000000)
                {
                    DisassemblePacket.GPMDateTimeTicksAgc = DisassemblePacket.GPMDateTimeTicksAgc + 4294967296;
                }
            }
            diff = DisassemblePacket.GPMDateTimeTicksAgc + ts;
            double ts_cap = diff / DisassemblePacket.FreqFactor;
            // Stored after the base update and timestamp computation, ready for the next AGC
            // packet's comparison.
            DisassemblePacket.previouspsticksAgc = ts;
            // MTS values are read first, then settings. Both loops advance the same payloadindex,
            // so this order fixes the offsets.
            for (int i = 0; i < MTS.Length; i++)
            {
                MTS[i] = Utils.Assemble_int((byte)packet.Payload[payloadindex++], (byte)packet.Payload[payloadindex++]);
            }
            for (int i = 0; i < Setting.Length; i++)
            {
                Setting[i] = Utils.Assemble_int((byte)packet.Payload[payloadindex++], (byte)packet.Payload[payloadindex++]);
            }
            #endregion
            #region "Serializing MTS and Setting Data & write to JSON"
            try
            {
                json_messsages =
                            new JObject(
                                // Main single M2M2Packet object
                                new JProperty("DynamicAGCAppStream",
                                new JObject(
                                     // Raw Packet
                                     SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.AGC),
                                     new JProperty("AGCInfo",
                                       new JObject(

                                            new JProperty("seqno", packet.Seqno.ToString()),
                                            new JProperty("ts", ts_cap),
                                            SerializeM2M2Packets.SerializeMtsData(MTS),
                                            SerializeM2M2Packets.SerializeSettingsData(Setting)
                                       )))));
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in AGC parsing = " + e);
            }
            #endregion

            return json_messsages;
        }

        /// <summary>
        /// Same layout and timestamp unwrapping as the dynamic AGC parser, but it uses its own
        /// previous-tick and base fields and the StaticAGCAppStream and STATIC_AGC tags. The two
        /// AGC streams therefore never change each other's timestamps.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SENSOR_STATIC_AGC_Stream(M2M2Packet packet)
        {
            JObject json_messsages = null;
            #region "Declaring Variables"
            int[] MTS = new int[6];
            int[] Setting = new int[10];
            int payloadindex = 4;
            UInt32 ts = 0;
            UInt32 psticks = 0;
            double diff = 0;

            double ts_cap;
            #endregion
            #region "Parsing"
            ts = Utils.Assemble_unsignedint((byte)packet.Payload[payloadindex++], (byte)packet.Payload[payloadindex++], (byte)packet.Payload[payloadindex++], (byte)packet.Payload[payloadindex++]);
            if (ParseM2M2headerClass.appType == ParseM2M2headerClass.PERSEUS)
            {
                if (ts < DisassemblePacket.previouspsticksStaticAgc)
                {
                    DisassemblePacket.GPMDateTimeTicksStaticAgc = DisassemblePacket.GPMDateTimeTicksStaticAgc + 2764800000;
                }
            }
            else
            {
                // The absolute difference is used only as the size threshold for treating a
                // backward step as a counter wrap.
                psticks = (ts > DisassemblePacket.previouspsticksStaticAgc) ? (ts - DisassemblePacket.previouspsticksStaticAgc) : (DisassemblePacket.previouspsticksStaticAgc - ts);
                if (ts < DisassemblePacket.previouspsticksStaticAgc && psticks > 0x04000000)
                {
                    DisassemblePacket.GPMDateTimeTicksStaticAgc = DisassemblePacket.GPMDateTimeTicksStaticAgc + 4294967296;
                }
            }
            diff = DisassemblePacket.GPMDateTimeTicksStaticAgc + ts;
            ts_cap = diff / DisassemblePacket.FreqFactor;
            DisassemblePacket.previouspsticksStaticAgc = ts;


            for (int i = 0; i < MTS.Length; i++)
            {
                MTS[i] = Utils.Assemble_int((byte)packet.Payload[payloadindex++], (byte)packet.Payload[payloadindex++]);
            }
            for (int i = 0; i < Setting.Length; i++)
            {
                Setting[i] = Utils.Assemble_int((byte)packet.Payload[payloadindex++], (byte)packet.Payload[payloadindex++]);
            }

            #endregion
            #region "Serializing MTS and Setting Data & write to JSON"
            try
            {
                json_messsages =
                            new JObject(
                                // Main single M2M2Packet object
                                new JProperty("StaticAGCAppStream",
                                new JObject(
                                     // Raw Packet
                                     SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.STATIC_AGC),
                                     new JProperty("AGCInfo",
                                       new JObject(

                                            new JProperty("seqno", packet.Seqno.ToString()),
                                            new JProperty("ts", ts_cap),
                                            SerializeM2M2Packets.SerializeMtsData(MTS),
                                            SerializeM2M2Packets.SerializeSettingsData(Setting)
                                       )))));
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in AGC parsing = " + e);
            }
            #endregion

            return json_messsages;
        }

        /// <summary>
        /// Decodes a PPG result packet: a tick count at bytes 4-7, then 2-byte libState, heart
        /// rate, confidence, hrType and rr at 8-17. Every byte from offset 18 onward is kept as a
        /// debug string. It shares its timestamp fields with the SpO2 debug parser below.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SENSOR_PPG_Stream(M2M2Packet packet)
        {
            JObject json_messsages = null;
            #region "Declaring Variables"
            int payloadindex = 4;
            UInt32 ts = 0;
            UInt32 psticks = 0;
            double diff = 0;
            double ts_cap = 0;
            int libState = 0;
            int hr = 0;
            int hrType = 0;
            int rr = 0;
            int confidenceRaw = 0;
            string hr_str = string.Empty;
            string cnfdce = string.Empty;
            float hr_float = 0;
            string deBg = string.Empty;
            float confidence = 0;
            double? deltaTSinEpoch = 0;
            #endregion
            #region "Packet Parsing"
            ts = Utils.Assemble_unsignedint((byte)packet.Payload[payloadindex++], (byte)packet.Payload[payloadindex++], (byte)packet.Payload[payloadindex++], (byte)packet.Payload[payloadindex++]);
            // PERSEUS adds the fixed 2764800000 on a backward step. Other apps add the previous
            // raw tick value, with no size threshold.
            if (ParseM2M2headerClass.appType == ParseM2M2headerClass.PERSEUS)
            {
                if (ts < DisassemblePacket.previouspsticksPpg)
                {
                    DisassemblePacket.GPMDateTimeTicksPpg = DisassemblePacket.GPMDateTimeTicksPpg + 2764800000;
                }
            }
            else
            {
                if (ts < DisassemblePacket.previouspsticksPpg)
                {
                    DisassemblePacket.GPMDateTimeTicksPpg = DisassemblePacket.GPMDateTimeTicksPpg + DisassemblePacket.previouspsticksPpg;
                }

            }
            diff = DisassemblePacket.GPMDateTimeTicksPpg + ts;
            ts_cap = diff / DisassemblePacket.FreqFactor;

            // Runs after ts_cap is computed. The flag it sets is shared static state and reflects
            // whichever packet set it last.
            deltaTSinEpoch = ParseM2M2headerClass.GetEpochDeltaTime(ts_cap);
            if (deltaTSinEpoch < 0)
                ParseM2M2headerClass.isFilteredSamples = true;
            else
                ParseM2M2headerClass.isFilteredSamples = false;
            // The SpO2 parser reads and updates this same field, so the order of PPG and SpO2
            // packets matters.
            DisassemblePacket.previouspsticksPpg = ts;
            libState = Utils.Assemble_int((byte)packet.Payload[payloadindex++], (byte)packet.Payload[payloadindex++]);

            hr = Utils.Assemble_int((byte)packet.Payload[payloadindex++], (byte)packet.Payload[payloadindex++]);

            confidenceRaw = Utils.Assemble_int((byte)packet.Payload[payloadindex++], (byte)packet.Payload[payloadindex++]);

            // hr is converted by FIXED16Q4_TO_FLOAT, and confidence by FIXED16Q10_TO_FLOAT times
            // 100. Both are emitted as strings with two decimals, so a converted confidence of 0.5
            // becomes "50.00".
            hr_float = Utils.FIXED16Q4_TO_FLOAT(hr);
            hr_str = hr_float.ToString("F2");
            confidence = (float)(100 * Utils.FIXED16Q10_TO_FLOAT(confidenceRaw));
            cnfdce = confidence.ToString("F2");
            hrType = Utils.Assemble_int((byte)packet.Payload[payloadindex++], (byte)packet.Payload[payloadindex++]);
            rr = Utils.Assemble_int((byte)packet.Payload[payloadindex++], (byte)packet.Payload[payloadindex++]);
            // BitConverter.ToString with only a start index formats every remaining byte as
            // hyphen-separated hex pairs, such as "0A-1F".
            deBg = BitConverter.ToString(packet.Payload, payloadindex);

            #endregion Packet Parsing
            #region JSON Encoding

            // No try block here, so an exception while building the JSON reaches the caller. The
            // SyncPPG array holds a seqno object followed by one object with the decoded values.
            json_messsages =
              new JObject(
                // Main single M2M2Packet object
                new JProperty("PPGAppStream",
                  new JObject(
                    // Raw Packet
                    SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.PPG),
                    // PPGAppStream array
                    new JProperty("SyncPPG", new object[] {
                      new JObject(
                        new JProperty("seqno", packet.Seqno.ToString())),
                      new JObject(
                        new JProperty("ts", ts_cap),
                        new JProperty("libstate", libState),
                        new JProperty("hr", hr_str),
                        new JProperty("confidence", cnfdce),
                        new JProperty("hrtype", hrType),
                        new JProperty("rr", rr),
                        new JProperty("dbginfo", deBg)
                      )
                    }))));
            #endregion JSON Encoding
            return json_messsages;
        }
        /// <summary>
        /// Decodes an SpO2 debug packet: a tick count at bytes 4-7, 2-byte libState, hr and spo2 at
        /// 8-13, ten debug bytes from offset 14, and an 8-byte value at offset 34 decoded by
        /// ConvertByteArrayToDouble. It reads and updates the same previouspsticksPpg and
        /// GPMDateTimeTicksPpg fields as the PPG parser, so interleaved PPG and SpO2 packets
        /// advance one shared timeline.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SENSOR_SPO2_Stream(M2M2Packet packet)
        {
            JObject json_messsages = null;
            #region "Declaring Variables"
            int payloadindex = 4;
            UInt32 ts = 0;
            UInt32 psticks = 0;
            double diff = 0;
            double ts_cap = 0;
            int libState = 0;
            int hr = 0;
            int spo2 = 0;
            double spo2_r = 0;
            string deBg = string.Empty;
            double? deltaTSinEpoch = 0;
            int index_for_double_parsing = 34;
            byte[] data = new byte[8];


            #endregion
            #region "Packet Parsing"
            ts = Utils.Assemble_unsignedint((byte)packet.Payload[payloadindex++], (byte)packet.Payload[payloadindex++], (byte)packet.Payload[payloadindex++], (byte)packet.Payload[payloadindex++]);
            // There is no appType branch here: a backward step always raises the base by the
            // previous raw tick value.
            if (ts < DisassemblePacket.previouspsticksPpg)
            {
                DisassemblePacket.GPMDateTimeTicksPpg = DisassemblePacket.GPMDateTimeTicksPpg + DisassemblePacket.previouspsticksPpg;
            }

            diff = DisassemblePacket.GPMDateTimeTicksPpg + ts;
            ts_cap = diff / DisassemblePacket.FreqFactor;
            deltaTSinEpoch = ParseM2M2headerClass.GetEpochDeltaTime(ts_cap);
            if (deltaTSinEpoch < 0)
                ParseM2M2headerClass.isFilteredSamples = true;
            else
                ParseM2M2headerClass.isFilteredSamples = false;
            DisassemblePacket.previouspsticksPpg = ts;
            libState = Utils.Assemble_int((byte)packet.Payload[payloadindex++], (byte)packet.Payload[payloadindex++]);

            hr = Utils.Assemble_int((byte)packet.Payload[payloadindex++], (byte)packet.Payload[payloadindex++]);

            spo2 = Utils.Assemble_int((byte)packet.Payload[payloadindex++], (byte)packet.Payload[payloadindex++]);

            // A fixed 10-byte slice, bytes 14-23, formatted as hyphen-separated hex; bytes 24-33
            // are not read.
            deBg = BitConverter.ToString(packet.Payload, payloadindex, 10);

            // Copies bytes 34-41. A payload shorter than 42 bytes makes Array.Copy throw, and
            // nothing in this method catches it.
            Array.Copy(packet.Payload, index_for_double_parsing, data, 0, 8);

            spo2_r = ConvertByteArrayToDouble(data);
          
            #endregion Packet Parsing
            #region JSON Encoding

            // The value from offset 34 is written under the "rr" key. hr and spo2 are written as
            // raw integers without fixed-point conversion, and the raw packet is tagged
            // App_Stream.PPG.
            json_messsages =
              new JObject(
                // Main single M2M2Packet object
                new JProperty("SPO2DebugStream",
                  new JObject(
                    // Raw Packet
                    SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.PPG),
                    new JProperty("DebugStream", new object[] {
                      new JObject(
                        new JProperty("seqno", packet.Seqno.ToString())),
                      new JObject(
                        new JProperty("ts", ts_cap),
                        new JProperty("libstate", libState),
                        new JProperty("hr", hr),
                        new JProperty("spo2", spo2),
                        new JProperty("rr", spo2_r),
                        new JProperty("dbginfo", deBg)
                      )
                    }))));
            #endregion JSON Encoding
            return json_messsages;
        }

        /// <summary>
        /// Decodes a pedometer packet: a 4-byte step count at bytes 4-7, a 2-byte algorithm status
        /// at 8-9 and the tick count at 10-13. Unlike the other streams, the timestamp here follows
        /// the data.
        /// </summary>
        internal static JObject Parse_PED(M2M2Packet packet)
        {
            JObject json_messsages = null;
            int payloadindex = 4;
            uint ts = 0;
            uint psticks = 0;
            double diff = 0;
            int Steps = Utils.Assemble_int((byte)packet.Payload[payloadindex++], (byte)packet.Payload[payloadindex++], (byte)packet.Payload[payloadindex++], (byte)packet.Payload[payloadindex++]);
            int AlgorithmStatus = Utils.Assemble_int((byte)packet.Payload[payloadindex++], (byte)packet.Payload[payloadindex++]);
            ts = Utils.Assemble_unsignedint((byte)packet.Payload[payloadindex++], (byte)packet.Payload[payloadindex++], (byte)packet.Payload[payloadindex++], (byte)packet.Payload[payloadindex++]);

            // No appType branch: 2^32 is added to the base only when ticks fall back by more than
            // 0x04000000, and smaller backward steps leave the base unchanged.
            psticks = (ts > DisassemblePacket.previouspsticksPed) ? (ts - DisassemblePacket.previouspsticksPed) : (DisassemblePacket.previouspsticksPed - ts);
            if (ts < DisassemblePacket.previouspsticksPed && psticks > 0x04000000)
            {
                DisassemblePacket.GPMDateTimeTicksPedo = DisassemblePacket.GPMDateTimeTicksPedo + 4294967296;
            }
            diff = DisassemblePacket.GPMDateTimeTicksPedo + ts;
            double ts_cap = diff / DisassemblePacket.FreqFactor;
            DisassemblePacket.previouspsticksPed = ts;

            // The fields sit directly under PedometerStream rather than in a nested array, and no
            // exception handling surrounds this construction.
            json_messsages =
              new JObject(
                new JProperty("PedometerStream",
                  new JObject(
                      SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.PEDOMETER),
                      new JProperty("seqno", packet.Seqno.ToString()),
                      new JProperty("ts", ts_cap),
                      new JProperty("Steps", Steps),
                       new JProperty("AlgorithmStatus", AlgorithmStatus)
                    )));

            return json_messsages;
        }

        /// <summary>
        /// Decodes a battery packet whose tick count starts at byte 2 rather than 4: ticks at 2-5,
        /// one status byte at 6, one percentage byte at 7 and a 2-byte voltage at 8-9.
        /// </summary>
        internal static JObject Parse_BAT(M2M2Packet packet)
        {
            double ts_cap = 0;
            uint psticks = 0;
            JObject json_messsages = null;
            int payloadindex = 2;
            UInt32 ts = 0;
            ts = Utils.Assemble_unsignedint((byte)packet.Payload[payloadindex++], (byte)packet.Payload[payloadindex++], (byte)packet.Payload[payloadindex++], (byte)packet.Payload[payloadindex++]);
            // Any backward step raises the base by 2764800000, whatever appType is.
            if (ts < DisassemblePacket.previouspsticksBat)
            {
                DisassemblePacket.GPMDateTimeTicksBat = DisassemblePacket.GPMDateTimeTicksBat + 2764800000;
            }
            ts_cap = DisassemblePacket.GPMDateTimeTicksBat + ts;
            double ts_final = ts_cap / DisassemblePacket.FreqFactor;
            DisassemblePacket.previouspsticksBat = ts;
            int Status1 = Utils.Assemble_int((byte)packet.Payload[payloadindex++]);
            int BatPercentage = Utils.Assemble_int((byte)packet.Payload[payloadindex++]);
            int BatVoltage = Utils.Assemble_int((byte)packet.Payload[payloadindex++], (byte)packet.Payload[payloadindex++]); ;
            string Status1String = String.Empty;

            // Status codes 0 to 5 map to state names, and any other code leaves status1 as an
            // empty string.
            switch (Status1)
            {
                case 0:
                    Status1String = "STATE_NOT_AVAIL";
                    break;
                case 1:
                    Status1String = "STATE_NOT_CHARGING"; //"Battery Not Charging";                  
                    break;
                case 2:
                    Status1String = "STATE_CHARGING"; //"Battery Charging";                  
                    break;
                case 3:
                    Status1String = "STATE_COMPLETE"; //"Battery Charge Complete";
                    break;
                case 4:
                    Status1String = "STATE_DETECTION";  //"Battery Charger Detection";
                    break;
                case 5:
                    Status1String = "STATE_CHARGE_ERR"; //"Battery Charge Error";
                    break;
            }

            // SerializeRawPacket is called with false and App_Stream.NONE here. The timestamp key
            // is "Timestamp" rather than the "ts" used by the other streams.
            json_messsages =
                new JObject(
                    new JProperty("ADPStream",
                        new JObject(
                          // Raw Packet
                          SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.NONE),
                            new JProperty("status1", Status1String),
                            new JProperty("Bat", BatPercentage),
                            new JProperty("Volt", BatVoltage),
                            new JProperty("Timestamp", ts_final)))); 

            return json_messsages;
        }

        /// <summary>
        /// Decodes a temperature packet: a tick count at bytes 4-7 and two 2-byte NTC ADC readings
        /// at 8-11, each also converted with Utils.Adc2Celsius. Both raw and converted values are
        /// written, and the method returns null if building the JSON throws.
        /// </summary>
        internal static JObject Parse_TEMP(M2M2Packet packet)
        {
            JObject json_messsages = null;
            double ts = 0;
            UInt32 psticks;
            UInt32 PPG_TS;
            int paylaodindex = 4;

            PPG_TS = Utils.Assemble_unsignedint((byte)packet.Payload[paylaodindex++], (byte)packet.Payload[paylaodindex++], (byte)packet.Payload[paylaodindex++], (byte)packet.Payload[paylaodindex++]);
            // Same unwrapping rules as the AGC parsers, applied to the temperature stream's own
            // previous-tick and base fields.
            if (ParseM2M2headerClass.appType == ParseM2M2headerClass.PERSEUS)
            {
                if (PPG_TS < DisassemblePacket.previouspsticksTemp)
                {
                    DisassemblePacket.GPMDateTimeTicksTemp = DisassemblePacket.GPMDateTimeTicksTemp + 2764800000;
                }
            }
            else
            {
                psticks = (PPG_TS > DisassemblePacket.previouspsticksTemp) ? (PPG_TS - DisassemblePacket.previouspsticksTemp) : (DisassemblePacket.previouspsticksTemp - PPG_TS);
                if (PPG_TS < DisassemblePacket.previouspsticksTemp && psticks > 0x04000000)
                {
                    DisassemblePacket.GPMDateTimeTicksTemp = DisassemblePacket.GPMDateTimeTicksTemp + 4294967296;
                }
            }
            ts = (DisassemblePacket.GPMDateTimeTicksTemp + PPG_TS);
            double ts_final = ts / DisassemblePacket.FreqFactor;
            DisassemblePacket.previouspsticksTemp = PPG_TS;

            int NTC1 = Utils.Assemble_int((byte)packet.Payload[paylaodindex++], (byte)packet.Payload[paylaodindex++]);
            float NTC1C = Utils.Adc2Celsius(NTC1);
            int NTC2 = Utils.Assemble_int((byte)packet.Payload[paylaodindex++], (byte)packet.Payload[paylaodindex++]);
            float NTC2C = Utils.Adc2Celsius(NTC2);

            // The packet's Source value is mapped through Get_TemperatureSource and written to the
            // JSON as a string.
            int Source = Get_TemperatureSource(packet.Source);

            try
            {
                json_messsages =
                    new JObject(
                        new JProperty("TemperatureStream",
                            new JObject(
                              // Raw Packet
                              SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.TEMPERATURE),
                              new JProperty("Source", Source.ToString()),
                              new JProperty("seqno", packet.Seqno.ToString()),

                                new JProperty("ts", ts_final),
                                new JProperty("nTC1", NTC1),
                                new JProperty("NTC1C", NTC1C),
                                new JProperty("nTC2", NTC2),
                                new JProperty("NTC2C", NTC2C))
                        ));

            }
            catch (Exception ex)
            {
                Console.WriteLine("exception in temp = " + ex);
            }
            return json_messsages;
        }
    }
}
