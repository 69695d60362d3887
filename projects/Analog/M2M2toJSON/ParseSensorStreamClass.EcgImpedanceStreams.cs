/*
 * Turns the payloads of RR, BCM, BIA algorithm, ECG, EDA and AD7689 packets into JSON objects.
 * Each parser reads fields at fixed byte offsets in packet.Payload and wraps the raw-packet
 * serialization, a "seqno" entry and the decoded values under a stream-specific key. Device tick
 * counters are 32-bit, so each stream keeps static state across calls: the last raw tick and an
 * offset that grows when the counter wraps. The sum is divided by DisassemblePacket.FreqFactor,
 * which means packets of one stream must be parsed in arrival order. The ECG and EDA tick state is
 * shared by the ECG, EDA and AD7689 parsers, and the ECG parser also filters samples using
 * settings held in ParseM2M2headerClass.
 */
using LogHandlerSpO2;
using System;
using System.Collections.Generic;
using System.Linq;
using MathNet.Filtering;
using System.Numerics;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using BiQuadFilter;

namespace M2M2toJSON
{
    partial class ParseSensorStreamClass
    {
        #region Parse RALDAREN_MAIL_ADDR_SENSOR_RR_Stream
        /// <summary>
        /// Builds the "RRStream" JSON from fixed offsets: the sequence number at bytes 2-3, the
        /// algorithm status at byte 4, the RR float at 5-8, the RQI float at 9-12 and the tick
        /// count at 13-16. Each block sets j itself, so the blocks are independent of one another,
        /// but the tick state must be advanced exactly once per packet.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SENSOR_RR_Stream(M2M2Packet packet)
        {
            JObject cs = null;
            int j = 13;
            uint GPMDatatimeTicks = 0;
            double ts = 0;
            int algostatus = 0;
            uint seqno = 0;
            double sys_timestamp = 0;
            double? epochtime = 0;

            j = 2; //Get packet sequence number
            // The cast keeps only the low 16 bits of the assembled value.
            seqno = (UInt16)Utils.Assemble_uint(packet.Payload[j++], packet.Payload[j++]);

            j = 13; //time stamp
            GPMDatatimeTicks = Utils.Assemble_unsignedint(packet.Payload[j++], packet.Payload[j++], packet.Payload[j++], packet.Payload[j++]);
            // For PERSEUS, any drop in the tick count adds the fixed 2764800000 to the RR offset.
            // Other app types add the previous raw tick value instead. Unlike the other streams,
            // even a tiny backward step counts here. Example (non-PERSEUS): previous 5000, new
            // 100, offset 0 gives an offset of 5000 and ts = 5100.
            if (ParseM2M2headerClass.appType == ParseM2M2headerClass.PERSEUS)
            {
                if (GPMDatatimeTicks < DisassemblePacket.previouspsticksRR)
                {
                    DisassemblePacket.GPMDateTimeTicksRR = DisassemblePacket.GPMDateTimeTicksRR + 2764800000;
                }
            }
            else
            {
                if (GPMDatatimeTicks < DisassemblePacket.previouspsticksRR)
                {
                    DisassemblePacket.GPMDateTimeTicksRR = DisassemblePacket.GPMDateTimeTicksRR + DisassemblePacket.previouspsticksRR;
                }
            }

            // ts stays in device ticks until it is divided by FreqFactor. The scaled value is what
            // gets written as "ts".
            ts = DisassemblePacket.GPMDateTimeTicksRR + GPMDatatimeTicks;
            sys_timestamp = (ts / DisassemblePacket.FreqFactor);
            epochtime = ParseM2M2headerClass.GetEpochDeltaTime(sys_timestamp);
            // This is stored only after ts is built, so the next RR packet is compared against
            // this packet's raw ticks.
            DisassemblePacket.previouspsticksRR = GPMDatatimeTicks;

            j = 4; //Get RQI and RR values
            algostatus = (int)Utils.Assemble_int(packet.Payload[j++]);
            byte[] rrVal = new byte[4];
            byte[] rqiVal = new byte[4];
            Buffer.BlockCopy(packet.Payload, 5, rrVal, 0, 4);
            Buffer.BlockCopy(packet.Payload, 9, rqiVal, 0, 4);
            // BitConverter reads the four copied bytes in the machine's byte order. RR is rounded
            // to a whole number and RQI to two decimals. Example: 812.6 becomes 813, and 0.8567
            // becomes 0.86.
            double R_R = BitConverter.ToSingle(rrVal, 0);
            R_R = Math.Round(R_R, 0);
            double R_Q_I = BitConverter.ToSingle(rqiVal, 0);
            R_Q_I = Math.Round(R_Q_I, 2);

            // DebugStream is an array of two objects: one holds the sequence number as a string,
            // the other holds the decoded values. The value written as ts is sys_timestamp.
            cs = new JObject(new JProperty("RRStream", new JObject(
                                      SerializeM2M2Packets.SerializeRawPacket(packet,false,App_Stream.RR),
                                      new JProperty("DebugStream", new object[] {
                                          new JObject(new JProperty("seqno",seqno.ToString())),
                                          new JObject(
                                              new JProperty("ts", sys_timestamp),
                                              new JProperty("algo_status", algostatus),
                                              new JProperty("rr", R_R),
                                              new JProperty("rqi", R_Q_I)
                                          )
                                      }
                                        )
                                    )));
            return cs;
        }
        #endregion

        #region Parse BCM Stream
        /// <summary>
        /// Parses a BCM packet. Byte 4 selects the data-type name written as "Info" and byte 5 is
        /// read as app info. From byte 6 on, the payload is a run of 16-byte records: tick count,
        /// real part, imaginary part and frequency, each four bytes. The loop stops only at the end
        /// of the payload, so everything after byte 6 must form whole records; a partial record
        /// would index past the array.
        /// </summary>
        internal static JObject Parse_BCM_Data(M2M2Packet packet)
        {
            JObject cs = null;
            // Data fields start at payload byte 4. The sequence number written to the JSON comes
            // from packet.Seqno, not from the payload.
            int j = 4;
            double GSRMSec = 0;
            double timestamp = 0;
            uint GPMDatatimeTicks = 0, Diff=0;

            RALDAREN_MAIL_SENSOR_BCM_RAW_DATA_TYPES_ENUM_t packetType = (RALDAREN_MAIL_SENSOR_BCM_RAW_DATA_TYPES_ENUM_t)packet.Payload[j++];
            // Enum.GetName returns null for a byte that matches no defined member, and that null
            // is what gets written as Info.
            string Info = Enum.GetName(typeof(RALDAREN_MAIL_SENSOR_BCM_RAW_DATA_TYPES_ENUM_t), packetType);
            
            RALDAREN_MAIL_SENSOR_BIA_APP_INFO Iswarningstatus = (RALDAREN_MAIL_SENSOR_BIA_APP_INFO)packet.Payload[j++];
            List<PacketStructureClass.BCMPair> bcms = new List<PacketStructureClass.BCMPair>();
            while (j < packet.Payload.Length)
            {
                GPMDatatimeTicks = Utils.Assemble_unsignedint(packet.Payload[j++], packet.Payload[j++], packet.Payload[j++], packet.Payload[j++]);
                // The difference is taken larger-minus-smaller, so the unsigned subtraction never
                // wraps.
                Diff = (GPMDatatimeTicks > previouspsticksBcm) ? (GPMDatatimeTicks - previouspsticksBcm) : (previouspsticksBcm - GPMDatatimeTicks);
                // Only a backward step of more than 67108864 (2^26) ticks is treated as the 32-bit
                // counter wrapping; smaller backward steps leave the offset alone. Example:
                // previous 4294967000, new 200, offset 0. The difference 4294966800 exceeds the
                // threshold, so the offset becomes 4294967296 and the timestamp becomes 4294967496
                // ticks.
                if (GPMDatatimeTicks < previouspsticksBcm && Diff > 67108864)
                {
                    DisassemblePacket.GPMDateTimeTicksBcm = DisassemblePacket.GPMDateTimeTicksBcm + 4294967296;
                }

                timestamp = DisassemblePacket.GPMDateTimeTicksBcm + GPMDatatimeTicks;
                GSRMSec = (timestamp / DisassemblePacket.FreqFactor);
                // This updates per record, so each record is compared with the record before it,
                // including the last record of the previous packet.
                previouspsticksBcm = GPMDatatimeTicks;
                double Real = (double)Utils.Assemble_int(packet.Payload[j++], packet.Payload[j++], packet.Payload[j++], packet.Payload[j++]);
                double Imaginary = (double)Utils.Assemble_int(packet.Payload[j++], packet.Payload[j++], packet.Payload[j++], packet.Payload[j++]);
                int Frequency = Utils.Assemble_int(packet.Payload[j++], packet.Payload[j++], packet.Payload[j++], packet.Payload[j++]);
                // The four-byte frequency field is converted to double and passed as BCMPair's
                // fourth argument, which is written out as "frequency".
                double GSRRESISTANCE = (double)Frequency;                               

                bcms.Add(new PacketStructureClass.BCMPair(GSRMSec, Real,
                                               Imaginary, GSRRESISTANCE));
            }

            // The "bia" array starts with a seqno object, followed by one object per record in
            // payload order.
            cs = new JObject(new JProperty("BIAAppStream", new JObject(
                                       SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.BCM),
                                       new JProperty("Info", Info),
                                       new JProperty("bia", new JArray(
                                                new JObject(
                                                    new JProperty("seqno", packet.Seqno.ToString())),
                                            from l in bcms
                                            select new JObject(
                                                new JProperty("ts", l.Timestamp),
                                                new JProperty("real", l.Real),
                                                new JProperty("imaginary", l.Imaginary),
                                                new JProperty("frequency", l.Frequency)
                                            )
                                      ))
                                    )));           
            return cs;

        }
        #endregion

        #region Parse BIAAlgo LibBcmAlgo Stream
        /// <summary>
        /// Parses BIA algorithm output. From byte 4, the payload is 16-byte records: three floats
        /// written as ffm, fp and BMI, then a four-byte tick count. It follows the same
        /// whole-record requirement and the same 2^26 wrap rule as the BCM parser. Its state lives
        /// in its own fields, previouspsticksBiaAlgo and GPMDateTimeTicksBiaAlgo.
        /// </summary>
        internal static JObject Parse_BIAAlgo_Data(M2M2Packet packet)
        {
            JObject cs = null;
            int j = 4;
            double timestamp = 0;
            uint GPMDatatimeTicks = 0, Diff = 0;
            List<PacketStructureClass.BIAAlgoPair> bias = new List<PacketStructureClass.BIAAlgoPair>();
            while (j < packet.Payload.Length)
            {
                // Each float's four bytes are copied in payload order, and BitConverter.ToSingle
                // then reads them in the machine's byte order.
                byte[] bytearray = new byte[] { packet.Payload[j++], packet.Payload[j++], packet.Payload[j++], packet.Payload[j++] };
                float FFMVal = BitConverter.ToSingle(bytearray, 0);
                byte[] bytearray2 = new byte[] { packet.Payload[j++], packet.Payload[j++], packet.Payload[j++], packet.Payload[j++] };
                float FPVal = BitConverter.ToSingle(bytearray2, 0);
                byte[] bytearray3 = new byte[] { packet.Payload[j++], packet.Payload[j++], packet.Payload[j++], packet.Payload[j++] };
                float bmIVal = BitConverter.ToSingle(bytearray3, 0);
                GPMDatatimeTicks = Utils.Assemble_unsignedint(packet.Payload[j++], packet.Payload[j++], packet.Payload[j++], packet.Payload[j++]);
                Diff = (GPMDatatimeTicks > previouspsticksBiaAlgo) ? (GPMDatatimeTicks - previouspsticksBiaAlgo) : (previouspsticksBiaAlgo - GPMDatatimeTicks);
                // A backward step larger than 2^26 ticks adds 4294967296 (2^32) to this stream's
                // offset; smaller drops are kept as they are.
                if (GPMDatatimeTicks < previouspsticksBiaAlgo && Diff > 67108864)
                {
                    DisassemblePacket.GPMDateTimeTicksBiaAlgo = DisassemblePacket.GPMDateTimeTicksBiaAlgo + 4294967296;
                }

                timestamp = DisassemblePacket.GPMDateTimeTicksBiaAlgo + GPMDatatimeTicks;
                double GSR = (timestamp / DisassemblePacket.FreqFactor);
                // Updated per record so the next record, in this packet or the next one, is
                // compared against this tick.
                previouspsticksBiaAlgo = GPMDatatimeTicks;
                bias.Add(new PacketStructureClass.BIAAlgoPair(GSR, FFMVal, FPVal, bmIVal));
            }

            // As in the other parsers, the seqno object comes first in the array, before the
            // per-record objects.
            cs = new JObject(new JProperty("BCMAlgoAppStream", new JObject(
                                   SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.BIAAlgo),
                                   new JProperty("bcmAlgo", new JArray(
                                            new JObject(
                                                new JProperty("seqno", packet.Seqno.ToString())),
                                        from l in bias
                                        select new JObject(
                                            new JProperty("ts", l.Timestamp),
                                            new JProperty("ffm", l.FFM),
                                            new JProperty("fp", l.FP),
                                            new JProperty("BMI", l.BMI)
                                        ))
                                  ))));  
            return cs;
        }
        #endregion

        #region Calculate Sweep Frequency
        /// <summary>
        /// Maps a sweep index to a frequency spaced logarithmically between sWEEPSTART and
        /// sWEEPSTOP over sWEEPPOINTS points. The formula is f = start * 10^(i * log10(stop /
        /// start) / (points - 1)). Index 0 gives sWEEPSTART and index sWEEPPOINTS - 1 gives
        /// sWEEPSTOP, and each step multiplies the frequency by the same ratio.
        /// </summary>
        internal static double Calculate_SweepFrequency(byte gSweepIndex)
        {
            double sweepfrequency = 0;
            try
            {
                // Index 255 skips the formula and yields the fixed value 50000.
                if (gSweepIndex != 255)
                {
                    sweepfrequency = sWEEPSTART * (Math.Pow(10.0, gSweepIndex * Math.Log10(sWEEPSTOP / sWEEPSTART) /
                          (sWEEPPOINTS - 1)));
                    // Rounding to two decimals makes neighbouring indices print consistently in
                    // the JSON.
                    sweepfrequency = Math.Round(sweepfrequency, 2);
                }
                else
                {
                    sweepfrequency = 50000;
                }


            }
            catch (Exception ex)
            {
                // Any exception is written to the console and reported as 0, which a caller cannot
                // tell apart from a computed zero.
                Console.WriteLine("Exception in calculate sweep frequency = " + ex);
                return 0;
            }
            return sweepfrequency;
        }
        #endregion

        #region Parse RALDAREN_MAIL_ADDR_SENSOR_ECG_Stream
        /// <summary>
        /// Parses an ECG packet. Byte 4 names the data type, bytes 5-8 hold the absolute tick
        /// count, byte 9 holds the lead-on status, byte 10 the heart rate and bytes 11-12 the first
        /// sample. After that, each 4-byte record carries a 2-byte tick delta and a 2-byte sample.
        /// Every sample's timestamp goes through the stream's wrap check. When filterTypeECG is
        /// non-zero, each sample is also filtered, and the filter state carries over between
        /// packets.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SENSOR_ECG_Stream(M2M2Packet packet)
        {
            JObject cs = null;
            double GPMDatatimeTicks = 0;
            uint timesamp = 0;
            int j = 4;
            double? epochTime = 0;

            RALDAREN_MAIL_SENSOR_ECG_RAW_DATA_TYPES_ENUM_t InfoParsingbyte = (RALDAREN_MAIL_SENSOR_ECG_RAW_DATA_TYPES_ENUM_t)packet.Payload[j++];
            string Info = Enum.GetName(typeof(RALDAREN_MAIL_SENSOR_ECG_RAW_DATA_TYPES_ENUM_t), InfoParsingbyte);
            List<PacketStructureClass.ECGPair> ecgs = new List<PacketStructureClass.ECGPair>();

            timesamp = Utils.Assemble_unsignedint(packet.Payload[j++], packet.Payload[j++], packet.Payload[j++], packet.Payload[j++]);
            // For PERSEUS, any drop adds the fixed 2764800000. Otherwise only a drop larger than
            // 2^26 ticks counts as a wrap and adds 2^32.
            if (ParseM2M2headerClass.appType == ParseM2M2headerClass.PERSEUS)
            {
                if (timesamp < DisassemblePacket.previouspsticksEcg)
                {
                    DisassemblePacket.GPMDateTimeTicksEcg = DisassemblePacket.GPMDateTimeTicksEcg + 2764800000;
                }
            }
            else
            {
                uint TimeStampDiff = (timesamp > DisassemblePacket.previouspsticksEcg) ? (timesamp - DisassemblePacket.previouspsticksEcg) : (DisassemblePacket.previouspsticksEcg - timesamp);
                if ((timesamp < DisassemblePacket.previouspsticksEcg) && TimeStampDiff > 67108864)
                {
                    DisassemblePacket.GPMDateTimeTicksEcg = DisassemblePacket.GPMDateTimeTicksEcg + 4294967296;
                }
            }
            GPMDatatimeTicks = DisassemblePacket.GPMDateTimeTicksEcg + timesamp;
            double system_ts = (GPMDatatimeTicks / DisassemblePacket.FreqFactor);
            
            // Storing the raw header tick here lets the first record below be compared against it.
            DisassemblePacket.previouspsticksEcg = timesamp;
            int ECG_LeadonStatus;
            int heartRate;
            int Sample = 0;
            double FilteredSample = 0;
            double Sample2 = 0;
            float filtersample = 0;
            int k = 0;

            // The biquad stages are built and reset only on the first packet that sees this flag
            // false. The cutoffs, sample rate and order in effect at that moment stay in use until
            // the flag is cleared again.
            if (ParseM2M2headerClass.isBiQuadInitializedECG == false)
            {
                biquadfilterECG.CreateFilter();
                // Both channel slots are reset and given coefficients; the sample processing below
                // indexes the arrays with k, which stays 0.
                for (int channel = 0; channel < 2; channel++)     //For 2 Channels
                {
                    biquadfilterECG.raldaren_biquad_filter_reset(ref biquadfilterECG.raldaren_biquad_filter_state_ptr_arr_hpf_ch1[channel], 2);
                    biquadfilterECG.raldaren_biquad_filter_reset(ref biquadfilterECG.raldaren_biquad_filter_state_ptr_arr_lpf_ch1[channel], 0);

                    // A filterTapECG of 1 selects first-order low-pass and high-pass designs; any
                    // other value selects second-order designs.
                    if (ParseM2M2headerClass.filterTapECG == 1)
                    {
                        biquadfilterECG.raldaren_biquad_filter_compute_lowpass_1stord((float)ParseM2M2headerClass.lowerCutOff,
                                                                                (float)ParseM2M2headerClass.SampleFreq,
                                                                                ref biquadfilterECG.raldaren_biquad_filter_param_ptr_arr_lpf_ch1[channel]);
                        biquadfilterECG.raldaren_biquad_filter_compute_highpass_1stord((float)ParseM2M2headerClass.upperCutOff,
                                                                                  (float)ParseM2M2headerClass.SampleFreq,
                                                                                  ref biquadfilterECG.raldaren_biquad_filter_param_ptr_arr_hpf_ch1[channel]);
                    }
                    else
                    {
                        biquadfilterECG.raldaren_biquad_filter_compute_lowpass_2ndord((float)ParseM2M2headerClass.lowerCutOff,
                                                                                (float)ParseM2M2headerClass.SampleFreq,
                                                                                ref biquadfilterECG.raldaren_biquad_filter_param_ptr_arr_lpf_ch1[channel]);
                        biquadfilterECG.raldaren_biquad_filter_compute_highpass_2ndord((float)ParseM2M2headerClass.upperCutOff,
                                                                                  (float)ParseM2M2headerClass.SampleFreq,
                                                                                  ref biquadfilterECG.raldaren_biquad_filter_param_ptr_arr_hpf_ch1[channel]);
                    }
                }

                ParseM2M2headerClass.isBiQuadInitializedECG = true;
            }

            epochTime = ParseM2M2headerClass.GetEpochDeltaTime(system_ts);
            // epochTime is nullable. A null result makes "< 0" false and so clears the flag, the
            // same as a non-negative value does.
            if (epochTime < 0)
            {
                ParseM2M2headerClass.isFilteredSamples = true;
            }
            else
            {
                ParseM2M2headerClass.isFilteredSamples = false;
            }



            // Lead-on status and heart rate are single bytes, read once per packet and emitted
            // together in one JSON object.
            ECG_LeadonStatus = (int)packet.Payload[j++];
            heartRate = (int)packet.Payload[j++];
            Sample = Utils.Assemble_int(packet.Payload[j++], packet.Payload[j++]);
            // Types 1-5 call the matching filter object from ParseM2M2headerClass only when it is
            // not null; otherwise FilteredSample stays 0. Type 6 chains a high-pass priming stage
            // and then a low-pass biquad on channel-0 state. Any other non-zero type leaves the
            // value at 0.
            if (ParseM2M2headerClass.filterTypeECG != 0)
            {
                switch (ParseM2M2headerClass.filterTypeECG)
                {
                    case 1: //Moving average
                        if (ParseM2M2headerClass.movingAverageFilter != null)
                            FilteredSample = ParseM2M2headerClass.movingAverageFilter.ProcessSample(Sample);
                        break;

                    case 2: //Delay
                        if (ParseM2M2headerClass.delayFilter != null)
                            FilteredSample = ParseM2M2headerClass.delayFilter.ProcessSample(Sample);
                        break;

                    case 3: //Bandpass
                        if (ParseM2M2headerClass.bandPassFilter != null)
                            FilteredSample = ParseM2M2headerClass.bandPassFilter.ProcessSample(Sample);
                        break;

                    case 4: //Low pass
                        if (ParseM2M2headerClass.lowPassFilter != null)
                            FilteredSample = ParseM2M2headerClass.lowPassFilter.ProcessSample(Sample);
                        break;

                    case 5: //Notch
                        if (ParseM2M2headerClass.bandStopFilter != null)
                            FilteredSample = ParseM2M2headerClass.bandStopFilter.ProcessSample(Sample);
                        break;

                    case 6: //Raldaren Biquad filter
                        // The high-pass result is cast to int before the low-pass stage, so its
                        // fractional part is dropped.
                        filtersample = biquadfilterECG.frontend_biquad_stage_prime_2samples((int)Sample, ref biquadfilterECG.raldaren_biquad_filter_state_ptr_arr_hpf_ch1[k], ref biquadfilterECG.raldaren_biquad_filter_param_ptr_arr_hpf_ch1[k]);
                        FilteredSample = biquadfilterECG.raldaren_biquad_filter_process((int)filtersample, ref biquadfilterECG.raldaren_biquad_filter_state_ptr_arr_lpf_ch1[k], ref biquadfilterECG.raldaren_biquad_filter_param_ptr_arr_lpf_ch1[k]);
                        break;
                }
                // The tap count rises once per sample sent to filtering, whether or not a filter
                // object actually ran.
                ParseM2M2headerClass.filtertapCount = ParseM2M2headerClass.filtertapCount + 1;
            }

            // With filtering off, 0 is written as the filtered value for every sample.
            if (ParseM2M2headerClass.filterTypeECG != 0)
            {
                ecgs.Add(new PacketStructureClass.ECGPair(system_ts, Sample, FilteredSample, 0)); 
            }
            else
            {
                ecgs.Add(new PacketStructureClass.ECGPair(system_ts, Sample, (double)0, 0));
            }
            while (j < packet.Payload.Length)
            {
                // The 2-byte delta is added to the running tick count. Example: header tick 1000
                // with deltas 20 and 20 gives 1020 and then 1040. The uint sum wraps past 2^32
                // without an error, and the check below catches that wrap.
                timesamp = timesamp + (uint)Utils.Assemble_int(packet.Payload[j++], packet.Payload[j++]);

                // The wrap check runs per sample, so a wrap in the middle of a packet is picked up
                // at the sample where it happens.
                if (ParseM2M2headerClass.appType == ParseM2M2headerClass.PERSEUS)
                {
                    if (timesamp < DisassemblePacket.previouspsticksEcg)
                    {
                        DisassemblePacket.GPMDateTimeTicksEcg = DisassemblePacket.GPMDateTimeTicksEcg + 2764800000;
                    }
                }
                else
                {
                    uint TimeStampDiff = (timesamp > DisassemblePacket.previouspsticksEcg) ? (timesamp - DisassemblePacket.previouspsticksEcg) : (DisassemblePacket.previouspsticksEcg - timesamp);
                    if ((timesamp < DisassemblePacket.previouspsticksEcg) && TimeStampDiff > 67108864)
                    {
                        DisassemblePacket.GPMDateTimeTicksEcg = DisassemblePacket.GPMDateTimeTicksEcg + 4294967296;
                    }
                }
                GPMDatatimeTicks = DisassemblePacket.GPMDateTimeTicksEcg + timesamp;
                double system_ts2 = (GPMDatatimeTicks / DisassemblePacket.FreqFactor);

                // Each sample becomes the reference for the next delta comparison, and the last
                // one for the next packet.
                DisassemblePacket.previouspsticksEcg = timesamp;
                int Sample2_svse = Utils.Assemble_int(packet.Payload[j++], packet.Payload[j++]);
                // This is the same dispatch as for the header sample, so the filter state keeps
                // flowing from sample to sample across records and packets.
                if (ParseM2M2headerClass.filterTypeECG != 0)
                {
                    switch (ParseM2M2headerClass.filterTypeECG)
                    {
                        case 1: //Moving average
                            if (ParseM2M2headerClass.movingAverageFilter != null)
                                Sample2 = ParseM2M2headerClass.movingAverageFilter.ProcessSample(Sample2_svse);
                            break;

                        case 2: //Delay
                            if (ParseM2M2headerClass.delayFilter != null)
                                Sample2 = ParseM2M2headerClass.delayFilter.ProcessSample(Sample2_svse);
                            break;

                        case 3: //Bandpass
                            if (ParseM2M2headerClass.bandPassFilter != null)
                                Sample2 = ParseM2M2headerClass.bandPassFilter.ProcessSample(Sample2_svse);
                            break;

                        case 4: //Low pass
                            if (ParseM2M2headerClass.lowPassFilter != null)
                                Sample2 = ParseM2M2headerClass.lowPassFilter.ProcessSample(Sample2_svse);
                            break;

                        case 5: //Notch
                            if (ParseM2M2headerClass.bandStopFilter != null)
                                Sample2 = ParseM2M2headerClass.bandStopFilter.ProcessSample(Sample2_svse);
                            break;

                        case 6: //Raldaren Biquad filter
                            filtersample = biquadfilterECG.frontend_biquad_stage_prime_2samples((int)Sample2_svse, ref biquadfilterECG.raldaren_biquad_filter_state_ptr_arr_hpf_ch1[k], ref biquadfilterECG.raldaren_biquad_filter_param_ptr_arr_hpf_ch1[k]);
                            Sample2 = biquadfilterECG.raldaren_biquad_filter_process((int)filtersample, ref biquadfilterECG.raldaren_biquad_filter_state_ptr_arr_lpf_ch1[k], ref biquadfilterECG.raldaren_biquad_filter_param_ptr_arr_lpf_ch1[k]);
                            break;
                    }
                    ParseM2M2headerClass.filtertapCount = ParseM2M2headerClass.filtertapCount + 1;
                }

                if (ParseM2M2headerClass.filterTypeECG != 0)
                {
                    ecgs.Add(new PacketStructureClass.ECGPair(system_ts2, Sample2_svse, Sample2, 0));
                }
                else
                {
                    ecgs.Add(new PacketStructureClass.ECGPair(system_ts2, Sample2_svse, (double)0, 0));
                }
            }

            // The "ecg" array holds a seqno object, then one object with leadon and hr, then one
            // object per sample, starting with the header sample.
            cs = new JObject(new JProperty("ECGAppStream", new JObject(
                                       SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ECG),
                                       new JProperty("Info", Info),
                                       new JProperty("ecg", new JArray(
                                            new JObject(
                                                new JProperty("seqno", packet.Seqno.ToString())),
                                        new JObject(
                                            new JProperty("leadon", ECG_LeadonStatus),
                                            new JProperty("hr", heartRate)),
                                        from l in ecgs
                                        select new JObject(
                                            new JProperty("ts", l.Timestamp),
                                            new JProperty("ecg", l.Value),
                                            new JProperty("ecgFiltered", l.ValueFiltered))
                                      ))
                                    )));
            return cs;
        }
        #endregion

        #region Parse RALDAREN_MAIL_ADDR_SENSOR_EDA_Stream

        /// <summary>
        /// Parses an EDA packet. Byte 4 names the data type, and the rest is 8-byte records: a
        /// four-byte tick count and two 2-byte values. The Int16 casts keep the low 16 bits as
        /// signed numbers. The tick state is shared with the AD7689 parser.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SENSOR_EDA_Stream(M2M2Packet packet)
        {
            JObject cs = null;
            int j = 4;
            uint timesamp = 0;
            double GPMDatatimeTicks = 0;
            string Info = Enum.GetName(typeof(RALDAREN_MAIL_SENSOR_EDA_RAW_DATA_TYPES_ENUM_t), packet.Payload[j++]);
            uint diff = 0;
            List<PacketStructureClass.EDAPair> edas = new List<PacketStructureClass.EDAPair>();
            while (j < packet.Payload.Length)
            {
                timesamp = Utils.Assemble_unsignedint(packet.Payload[j++], packet.Payload[j++], packet.Payload[j++], packet.Payload[j++]);
                // This uses the same rules as the ECG stream: a fixed 2764800000 step for PERSEUS,
                // otherwise a 2^32 step only for drops larger than 2^26 ticks.
                if (ParseM2M2headerClass.appType == ParseM2M2headerClass.PERSEUS)
                {
                    if (timesamp < DisassemblePacket.previouspsticksEda)
                    {
                        DisassemblePacket.GPMDateTimeTicksEda = DisassemblePacket.GPMDateTimeTicksEda + 2764800000;
                    }
                }
                else
                {
                    diff = (timesamp > DisassemblePacket.previouspsticksEda) ? (timesamp - DisassemblePacket.previouspsticksEda) : (DisassemblePacket.previouspsticksEda - timesamp);
                    if ((timesamp < DisassemblePacket.previouspsticksEda) && diff > 67108864)
                    {
                        DisassemblePacket.GPMDateTimeTicksEda = DisassemblePacket.GPMDateTimeTicksEda + 4294967296;
                    }
                }

                GPMDatatimeTicks = DisassemblePacket.GPMDateTimeTicksEda + timesamp;
                double GSR = (GPMDatatimeTicks / DisassemblePacket.FreqFactor);
                // Updated per record so each record is compared with the one before it.
                DisassemblePacket.previouspsticksEda = timesamp;
                Int16 EDA_SVSE = (Int16)Utils.Assemble_int(packet.Payload[j++], packet.Payload[j++]);
                Int16 EDA_SVSE2 = (Int16)Utils.Assemble_int(packet.Payload[j++], packet.Payload[j++]);
                edas.Add(new PacketStructureClass.EDAPair(GSR, EDA_SVSE, EDA_SVSE2));
            }

            // Each record becomes an object with ts, then the two values under the keys "r" and
            // "i".
            cs = new JObject(new JProperty("EDAAppStream", new JObject(
                                       SerializeM2M2Packets.SerializeRawPacket(packet,true,App_Stream.EDA),
                                       new JProperty("Info", Info),
                                       new JProperty("eda", new JArray(
                                                new JObject(
                                                    new JProperty("seqno", packet.Seqno.ToString())),
                                            from l in edas
                                            select new JObject(
                                                new JProperty("ts", l.Timestamp),
                                                new JProperty("r", l.Eda_r),
                                                new JProperty("i", l.Eda_i)
                                            )
                                       ))
                                    )));
           
            return cs;
        }
        #endregion

        #region Parse RALDAREN_MAIL_ADDR_SENSOR_AD7689_Stream
        /// <summary>
        /// Parses an AD7689 packet. Byte 4 names the data type, and the rest is 22-byte records.
        /// Each record holds an EDA tick count (4 bytes) and two EDA values (2 each), a temperature
        /// tick count and two NTC values, then an ECG tick count and one ECG value. Each of the
        /// three tick counts goes through the 2^26 wrap rule against its own state, with no PERSEUS
        /// branch. The EDA and ECG state are the same static fields the EDA and ECG parsers use, so
        /// interleaving those streams moves each other's offsets.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SENSOR_AD7689_Stream(M2M2Packet packet)
        {
            JObject cs = null;
            int j = 4;
            uint eda_timesamp = 0;
            uint temp_timesamp = 0;
            uint ecg_timesamp = 0;
            double GPMDatatimeTicksEda = 0;
            double GPMDatatimeTicksTemp = 0;
            double GPMDatatimeTicksEcg = 0;
            string Info = Enum.GetName(typeof(RALDAREN_MAIL_SENSOR_AD7689_RAW_DATA_TYPES_ENUM_t), packet.Payload[j++]);
            
            uint Diff = 0,Diff1=0, Diff2=0;
            List<PacketStructureClass.AD7689Pair> ad7689s = new List<PacketStructureClass.AD7689Pair>();
            while (j < packet.Payload.Length)
            {
                //Time stamp from EDA ADC
                eda_timesamp = Utils.Assemble_unsignedint(packet.Payload[j++], packet.Payload[j++], packet.Payload[j++], packet.Payload[j++]);
                // The EDA tick is compared with the value that the EDA parser also writes.
                Diff = (eda_timesamp > DisassemblePacket.previouspsticksEda) ? (eda_timesamp - DisassemblePacket.previouspsticksEda) : (DisassemblePacket.previouspsticksEda - eda_timesamp);
                if ((eda_timesamp < DisassemblePacket.previouspsticksEda) && Diff > 67108864)
                {
                    DisassemblePacket.GPMDateTimeTicksEda = DisassemblePacket.GPMDateTimeTicksEda + 4294967296;
                }
                GPMDatatimeTicksEda = DisassemblePacket.GPMDateTimeTicksEda + eda_timesamp;
                double ts_eda = (GPMDatatimeTicksEda / DisassemblePacket.FreqFactor);
                DisassemblePacket.previouspsticksEda = eda_timesamp;

                //EDA Circuit 1
                uint EDA_SVSE = Utils.Assemble_uint(packet.Payload[j++], packet.Payload[j++]);

                //EDA Circuit 2
                uint EDA_SVSE2 = Utils.Assemble_uint(packet.Payload[j++], packet.Payload[j++]);

                //Time stamp from Temp ADC
                temp_timesamp =  Utils.Assemble_unsignedint(packet.Payload[j++], packet.Payload[j++], packet.Payload[j++], packet.Payload[j++]);
                Diff1 = (temp_timesamp > DisassemblePacket.previouspsticksTemp) ? (temp_timesamp - DisassemblePacket.previouspsticksTemp) : (DisassemblePacket.previouspsticksTemp - temp_timesamp);
                // Temperature ticks keep separate state, used only by this parser.
                if ((temp_timesamp < DisassemblePacket.previouspsticksTemp) && Diff1 > 67108864)
                {
                    DisassemblePacket.GPMDateTimeTicksTemp = DisassemblePacket.GPMDateTimeTicksTemp + 4294967296;
                }
                GPMDatatimeTicksTemp = DisassemblePacket.GPMDateTimeTicksTemp + temp_timesamp;
                double ts_temp = (GPMDatatimeTicksTemp / DisassemblePacket.FreqFactor);
                DisassemblePacket.previouspsticksTemp = temp_timesamp;


                //TMP circuit 1
                uint NTC_SVSE = Utils.Assemble_uint(packet.Payload[j++], packet.Payload[j++]);

                //TMP circuit 2
                uint NTC_SVSE2 = Utils.Assemble_uint(packet.Payload[j++], packet.Payload[j++]);

                //Time stamp from ECG ADC
                ecg_timesamp = Utils.Assemble_unsignedint(packet.Payload[j++], packet.Payload[j++], packet.Payload[j++], packet.Payload[j++]);
                Diff2 = (ecg_timesamp > DisassemblePacket.previouspsticksEcg) ? (ecg_timesamp - DisassemblePacket.previouspsticksEcg) : (DisassemblePacket.previouspsticksEcg - ecg_timesamp);
                // The ECG tick shares previouspsticksEcg and GPMDateTimeTicksEcg with the ECG
                // parser.
                if ((ecg_timesamp < DisassemblePacket.previouspsticksEcg) && Diff2 > 67108864)
                {
                    DisassemblePacket.GPMDateTimeTicksEcg = DisassemblePacket.GPMDateTimeTicksEcg + 4294967296;
                }
                GPMDatatimeTicksEcg = DisassemblePacket.GPMDateTimeTicksEcg + ecg_timesamp;
                double ts_ecg = (GPMDatatimeTicksEcg / DisassemblePacket.FreqFactor);
                DisassemblePacket.previouspsticksEcg = ecg_timesamp;

                //ECG circuit 1
                uint ECG = Utils.Assemble_uint(packet.Payload[j++], packet.Payload[j++]);
                                   
                // Each record becomes one AD7689Pair carrying all three timestamps. The 2-byte
                // values are kept unsigned here, unlike the EDA parser's Int16 casts.
                ad7689s.Add(new PacketStructureClass.
                AD7689Pair(ts_eda, EDA_SVSE, EDA_SVSE2,ts_temp, NTC_SVSE, NTC_SVSE2,ts_ecg, ECG));
            }

            // The keys ts_eda, eda, eda_sin, ts_temp, ntc1, ntc2, ts_ecg and ecg are written per
            // record, after the leading seqno object.
            cs = new JObject(new JProperty("AD7689AppStream", new JObject(
                                       SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.AD7689),
                                       new JProperty("Info", Info),
                                       new JProperty("AD7689", new JArray(
                                                new JObject(
                                                    new JProperty("seqno", packet.Seqno.ToString())),
                                            from l in ad7689s
                                            select new JObject(
                                                new JProperty("ts_eda", l.Timestamp_eda),
                                                new JProperty("eda", l.Eda_r),
                                                new JProperty("eda_sin", l.Eda_i),
                                                new JProperty("ts_temp", l.Timestamp_temp),
                                                new JProperty("ntc1", l.Ntc1),
                                                new JProperty("ntc2", l.Ntc2),
                                                new JProperty("ts_ecg", l.Timestamp_ecg),
                                                new JProperty("ecg", l.Ecg)
                                            )
                                       ))
                                    )));
            return cs;
        }
        #endregion    
    }
}
