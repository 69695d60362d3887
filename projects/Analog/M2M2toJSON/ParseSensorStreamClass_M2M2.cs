/*
 * Decodes one ADPDCL sensor stream packet into a Newtonsoft JObject, which is either an ECG record
 * or a PPG record of dark, signal and lit samples. The method first reads a fixed header: sequence
 * number, width nibbles, channel flag, device tick and sample count. It turns the tick into a
 * timestamp using shared tick bases, then loops over the samples, applying optional unit
 * conversion, statistics offsets, q offset correction and filtering. Alongside the JSON, it writes
 * into static lists, slot tables, counters, flags and filter states on ParseM2M2headerClass,
 * DisassemblePacket and this class, so each result depends on earlier packets and on settings made
 * before the call. Configuration flags checked after the loop choose one of several record shapes.
 */
using LogHandlerSpO2;
using System;
using System.Collections.Generic;
using System.Linq;
using MathNet.Filtering;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Configuration;

namespace M2M2toJSON
{
    partial class ParseSensorStreamClass
    {
        #region Parse_RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_Stream
        /// <summary>
        /// Parses one ADPDCL stream packet into a JObject and returns it, or null when any step
        /// throws. Decoded samples are also pushed into shared lists and filter states along the
        /// way, so packets must arrive in stream order.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_Stream(M2M2Packet packet, int source)
        {
            // Every branch of the output selection after the sample loop assigns this. It is
            // therefore still null on return only when something inside the try block has thrown.
            JObject serializedResponsePacket = null;
            // These hold the q offset corrected dark, signal and lit values. They live outside the
            // sample loop, so a source that matches no case in the q offset switch reuses the
            // previous sample's results, or 0 on the first sample of the packet.
            double dataD = 0, dataS = 0, dataL = 0;
            // Stays 0 unless the packet length marks a trailing status word. Whatever value it
            // gets is attached unchanged to every raw, filtered and unit ECG entry built from this
            // packet.
            uint status = 0;
            // This is the payload read cursor. Each Assemble call below post-increments it once
            // per byte consumed, so it always points at the next unread byte. Header parsing
            // leaves it at 12, where the sample data begins.
            int byteValue = 0;
            // Holds the impulse size, formed from the two width nibbles of byte 4. Impulse records
            // report it as impulseSize, and in impulse mode it multiplies the sample count.
            int fs;
            uint littlePayload;
            ushort seqNum;
            short mode;
            short signalMode;
            short IR_Mode;
            short flag;
            int reg;
            // These hold the decoded counts for the current sample. They start at 0 and are not
            // reset between samples, so a field whose width nibble is 0 stays at 0 throughout the
            // packet. A flag other than 1 or 2 also leaves all three at 0.
            int dark_Data = 0, signal_Data = 0, lit_Data = 0;
            // This is the device tick of this packet. For SPO2 streams it is replaced by the last
            // ADPDCL tick before it is used for the timestamp or stored as the previous SPO2 tick.
            uint psTickCount;
            // This is the absolute tick, the shared base plus this packet's tick, before it is
            // scaled by FreqFactor.
            double hubTs = 0;
            // Declared outside the loop, so when a filter step does not run, the last result stays
            // here and is appended again to filteredData_cl.
            double filteredValue = 0;
            double hpfValue = 0;
            // Holds the nullable result of the epoch check. If GetEpochDeltaTime yields null, the
            // lifted < comparison is false, so the samples are not flagged.
            double? epochtime_ms = 0;
            // Set to the raw signal at the start of each ECG sample. Filtering and unit conversion
            // then overwrite it in that order.
            double ecg_Filter = 0;
            // These are copies of the raw counts, taken before the unit and offset changes. They
            // are written only when MathLogged is 1 and ECGLogged is 0, which is also the only
            // case in which they are copied back.
            int signalDataSigned = 0, litDataSigned = 0, darkDataSigned = 0;
            // These are the statistics offsets chosen for the current sample. They are truncated
            // from the ParseM2M2headerClass values, so an offset of 12.9 is added as 12 and -12.9
            // as -12.
            int DarkOffset = 0, signalOffset = 0, litOffset = 0;
            // Holds the q offset amount recovered on the ECG path. It is recomputed for each
            // unflagged ECG sample from the raw signal and the corrected dataS.
            double maxSignalQoffset = 0;
            int i;
            int sampleCount_ADPCL;
            int impulseCount;
            // Holds the last impulse value read on the CH1 impulse path. It persists across
            // samples and is copied into dataImpulse1, dataImpulse2 and each impulse output entry,
            // so an impulse packet on any flag other than 1 reports 0 throughout.
            int impulseMode = 0;
            int plot_count = 5;
            string sampleQoffset;
            // Holds the converted signal and lit values for the current sample. unitValueDark is
            // not reassigned anywhere in this method, so the dark field of every unitData_cl entry
            // is 0.
            int unitValueDark = 0, unitValueSignal = 0, unitValueLit = 0;

            // Reset before parsing so a value from the previous packet is not carried into this
            // one.
            OprVal = 0;

            // All work, from reading the configuration to building the JSON, runs inside this try.
            // An exception at any step skips every later step for this packet, including the
            // end-of-packet epoch check.
            try
            {
                // The SAMPLE_Q_OFFSET app setting is optional. If it is missing, the default of 5
                // stays; a non-numeric value makes Convert.ToInt32 throw, and the catch below
                // turns that into a null result.
                sampleQoffset = Convert.ToString(ConfigurationManager.AppSettings["SAMPLE_Q_OFFSET"]);
                if (sampleQoffset != null)
                {
                    // Convert.ToInt32 accepts an optional sign and surrounding white space, so a
                    // setting of " 7 " parses as 7. A value outside the int range also throws into
                    // the catch.
                    plot_count = Convert.ToInt32(sampleQoffset);
                }
                // These lists are local and rebuilt on every call, so each JSON record holds only
                // this packet's samples.
                List<PacketStructureClass.AdpdCl_Pair> adpdDataClass = new List<PacketStructureClass.AdpdCl_Pair>();
                // Holds the impulse values, with one entry per loop iteration when IR_Mode is 1.
                // They are serialized as Adpddata_I entries.
                List<PacketStructureClass.AdpdCl_Impulse_Pair> adpdDataClass_I = new List<PacketStructureClass.AdpdCl_Impulse_Pair>();
                // Holds the raw ECG samples, filled only on the ECG path. Each entry's Value and
                // HR become one object in the ECG array of the record.
                List<PacketStructureClass.ECGPair> adpdRepeatClass = new List<PacketStructureClass.ECGPair>();
                // Holds the q offset corrected triples, added for each CH1 or CH2 sample while q
                // offset is on. Only non-impulse PPG records serialize them, as the qoffset array.
                List<PacketStructureClass.AdpdClQoffset_Pair> adpdClassQoffset = new List<PacketStructureClass.AdpdClQoffset_Pair>();
                // These members are replaced, not cleared, on every packet, so other code reading
                // them sees only the latest packet.
                unitData_cl = new List<PacketStructureClass.AdpdCl_Pair>();
                // Holds the filtered PPG outputs, with one entry per loop iteration when a PPG
                // filter type is set and ECGLogged is 0.
                filteredData_cl = new List<PacketStructureClass.AdpdClFilter_Pair>();

                math_cl = new List<PacketStructureClass.ADPDCL_MathPair>();
                // Holds the filtered ECG samples. Entries are appended only when filterTypeECG is
                // nonzero, and the list is passed to SerializeFilteredPacket in the filtered ECG
                // record shapes.
                ECG_Filter = new List<PacketStructureClass.ECGUnitPair>();
                // Holds the ECG values after unit conversion. Entries are appended only when
                // unitTypeECG is nonzero, and the list is passed to SerializeUnitPacket.
                ECG_Unit = new List<PacketStructureClass.ECGUnitPair>();

                // Holds the q offset corrected ECG values. Samples flagged by isFilteredSamples
                // are left out, so this list can be shorter than the raw ECG array of the same
                // record.
                ecgdataQoffset = new List<PacketStructureClass.EcgQoffset_Pair>();

                // Packets of these lengths carry a trailing status word. The length is cut by one
                // and the status is read from the last two payload bytes, which are then reported
                // with every ECG sample.
                if (qOffsetLengthADPDCL.Contains(packet.Length))
                {
                    // Only the Length field shrinks; the Payload array keeps its size. That is why
                    // the status read on the next line indexes from Payload.Length.
                    // SerializeRawPacket later receives the packet with the reduced length.
                    packet.Length -= 1;
                    // The ushort cast keeps 16 bits of the assembled value, which is then widened
                    // back into the uint status.
                    status = (ushort)Utils.Assemble_uint(packet.Payload[packet.Payload.Length - 2], packet.Payload[packet.Payload.Length - 1]);
                }

                // SPO2 streams map their source through Get_SpO2Source. Other streams keep only
                // the low four bits, so 0x13 becomes slot 3. The result is used below as a 1-based
                // slot index, and source - 1 indexes Activeslots and the filter arrays.
                if (appStreamHeader == "SPO2AppStream")
                {
                    // source is overwritten here. The JSON Source property, the uV calculation and
                    // every slot index below therefore all use the mapped value rather than the
                    // one passed in.
                    source =Get_SpO2Source( source);
                }
                else
                {
                    // For example, 0x1C gives 12. A low nibble of 0 gives source 0, and wherever
                    // source - 1 is then used as an array index the index is -1, which throws and
                    // ends in the catch with a null result.
                    source &= 15;
                }

                // Source1 and Source2 are resolved from the plot selections only once, on the
                // first packet after isSourceCheck is set. Later plot changes take effect only
                // when that flag is raised again.
                if (isSourceCheck)
                {
                    // GetSlot turns the two plot selections into slot numbers, and these are
                    // compared with source for every sample. When both plots select the same slot,
                    // the P1 and P2 targets both receive the same values.
                    Source1 = GetSlot(ParseM2M2headerClass.plotA);
                    Source2 = GetSlot(ParseM2M2headerClass.plotB);
                    isSourceCheck = false;
                }

                // The sequence number is in payload bytes 2 and 3.
                byteValue = 2;
                // Bytes 0 and 1 are skipped. The ushort cast keeps 16 bits, and the value is
                // written to the JSON only as a string.
                seqNum = (ushort)Utils.Assemble_uint(packet.Payload[byteValue++], packet.Payload[byteValue++]);
                // This reads bytes 4 and 5. byteValue is then reset to 4, so the mode bytes below
                // are read again from the same position.
                littlePayload = (uint)Utils.Assemble_int(packet.Payload[byteValue++], packet.Payload[byteValue++]);
                // From here on, each header field is read exactly once in payload order, so byte 6
                // is the flag and bytes 7 to 10 are the tick.
                byteValue = 4;

                // Byte 4 high nibble gives the dark sample width in bytes, and the low nibble
                // gives the signal width. For example, 0x23 gives reg = 2 (two-byte dark) and mode
                // = 3 (three-byte signed signal).
                reg = (short)Utils.Assemble_int(packet.Payload[byteValue]);
                reg = (short)((reg & 0xF0) >> 4);
                // The same byte is read a second time, now advancing the cursor, so header byte 4
                // is consumed once even though it is read twice.
                mode = (short)Utils.Assemble_int(packet.Payload[byteValue++]);
                mode = (short)(mode & 0x0F);
                // Byte 5 high nibble gives the lit sample width, and the low nibble is the
                // impulse-mode flag.
                signalMode = (short)Utils.Assemble_int(packet.Payload[byteValue]);
                // For example, byte 5 of 0x21 gives signalMode 2, a two-byte lit value, and
                // IR_Mode 1, which switches the loop to impulse reads.
                signalMode = (short)((signalMode & 0xF0) >> 4);
                // Only the value 1 counts as impulse mode. Every other low nibble takes the dark,
                // signal and lit path.
                IR_Mode = (short)Utils.Assemble_int(packet.Payload[byteValue++]);
                IR_Mode = (short)(IR_Mode & 0x0F);
                // Byte 6 selects the channel: 1 takes the CH1 path and 2 takes the CH2 path. Any
                // other value decodes no sample data, but it still produces output entries.
                flag = (short)Utils.Assemble_int(packet.Payload[byteValue++]);
                // Bytes 7 to 10 hold the device tick count. Sample data starts after the
                // sample-count byte at offset 11.
                psTickCount = (uint)Utils.Assemble_int(packet.Payload[byteValue++], packet.Payload[byteValue++], packet.Payload[byteValue++], packet.Payload[byteValue++]);
                #region Filter
                // Biquad filters (type 6) are set up once per session and then keep their state
                // across packets. The PPG set is used when appType is PERSEUS; otherwise the
                // single ECG pair is used.
                if (ParseM2M2headerClass.appType == ParseM2M2headerClass.PERSEUS)
                {
                    // Only filter type 6 needs setting up here. The other PPG types use filter
                    // objects that ParseM2M2headerClass already holds.
                    if (ParseM2M2headerClass.filterTypePPG == 6)
                    {
                        // While this shared flag is true, later changes to the PPG cutoffs, the
                        // tap setting or SlotFreq do not reach the biquad coefficients.
                        if (!ParseM2M2headerClass.isBiQuadInitialized)
                        {
                            // The filter log is created before any state is reset, and only on a
                            // set-up pass.
                            biquadfilter.CreateFilterLog();
                            // Twelve slots are prepared for each of the CH1/CH2 and normal/SPO2
                            // chains. Each slot uses its own rate from SlotFreq[idx].
                            for (int idx = 0; idx < 12; idx++)
                            {
                                //CH1 HPF
                                biquadfilter.raldaren_biquad_filter_reset(ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_hpf_ch1_log[idx], 2);
                                //CH1 LPF
                                biquadfilter.raldaren_biquad_filter_reset(ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_lpf_ch1_log[idx], 0);
                                //CH2 HPF
                                biquadfilter.raldaren_biquad_filter_reset(ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_hpf_ch2_log[idx], 2);
                                //CH2 LPF
                                biquadfilter.raldaren_biquad_filter_reset(ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_lpf_ch2_log[idx], 0);
                                
                                //CH1 HPF
                                biquadfilter.raldaren_biquad_filter_reset(ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_hpf_ch1_spo2_log[idx], 2);
                                //CH1 LPF
                                biquadfilter.raldaren_biquad_filter_reset(ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_lpf_ch1_spo2_log[idx], 0);
                                //CH2 HPF
                                biquadfilter.raldaren_biquad_filter_reset(ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_hpf_ch2_spo2_log[idx], 2);
                                //CH2 LPF
                                biquadfilter.raldaren_biquad_filter_reset(ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_lpf_ch2_spo2_log[idx], 0);
                                

                                // A tap setting of 1 selects first-order sections, and any other
                                // value selects second-order. The lower cutoff always feeds the
                                // low-pass and the upper cutoff feeds the high-pass.
                                if (ParseM2M2headerClass.filterTapPPG == 1)
                                {
                                    // All four chains of a slot get identical coefficients from
                                    // the same cutoffs and rate. They differ only in their state
                                    // arrays, which keep CH1, CH2 and the SPO2 stream from sharing
                                    // filter history.
                                    biquadfilter.raldaren_biquad_filter_compute_lowpass_1stord((float)ParseM2M2headerClass.lowerCutOffPPG, (float)ParseM2M2headerClass.SlotFreq[idx], ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_lpf_ch1_log[idx]);
                                    biquadfilter.raldaren_biquad_filter_compute_highpass_1stord((float)ParseM2M2headerClass.upperCutOffPPG, (float)ParseM2M2headerClass.SlotFreq[idx], ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_hpf_ch1_log[idx]);

                                    biquadfilter.raldaren_biquad_filter_compute_lowpass_1stord((float)ParseM2M2headerClass.lowerCutOffPPG, (float)ParseM2M2headerClass.SlotFreq[idx], ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_lpf_ch2_log[idx]);
                                    biquadfilter.raldaren_biquad_filter_compute_highpass_1stord((float)ParseM2M2headerClass.upperCutOffPPG, (float)ParseM2M2headerClass.SlotFreq[idx], ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_hpf_ch2_log[idx]);
                                    
                                    biquadfilter.raldaren_biquad_filter_compute_lowpass_1stord((float)ParseM2M2headerClass.lowerCutOffPPG, (float)ParseM2M2headerClass.SlotFreq[idx], ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_lpf_ch1_spo2_log[idx]);
                                    biquadfilter.raldaren_biquad_filter_compute_highpass_1stord((float)ParseM2M2headerClass.upperCutOffPPG, (float)ParseM2M2headerClass.SlotFreq[idx], ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_hpf_ch1_spo2_log[idx]);

                                    biquadfilter.raldaren_biquad_filter_compute_lowpass_1stord((float)ParseM2M2headerClass.lowerCutOffPPG, (float)ParseM2M2headerClass.SlotFreq[idx], ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_lpf_ch2_spo2_log[idx]);
                                    biquadfilter.raldaren_biquad_filter_compute_highpass_1stord((float)ParseM2M2headerClass.upperCutOffPPG, (float)ParseM2M2headerClass.SlotFreq[idx], ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_hpf_ch2_spo2_log[idx]);

                                }
                                else
                                {
                                    // This is the second-order variant with the same inputs.
                                    // SlotFreq must hold a rate at every index from 0 to 11;
                                    // otherwise the loop throws partway and the flag below stays
                                    // false.
                                    biquadfilter.raldaren_biquad_filter_compute_lowpass_2ndord((float)ParseM2M2headerClass.lowerCutOffPPG, (float)ParseM2M2headerClass.SlotFreq[idx], ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_lpf_ch1_log[idx]);
                                    biquadfilter.raldaren_biquad_filter_compute_highpass_2ndord((float)ParseM2M2headerClass.upperCutOffPPG, (float)ParseM2M2headerClass.SlotFreq[idx], ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_hpf_ch1_log[idx]);

                                    biquadfilter.raldaren_biquad_filter_compute_lowpass_2ndord((float)ParseM2M2headerClass.lowerCutOffPPG, (float)ParseM2M2headerClass.SlotFreq[idx], ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_lpf_ch2_log[idx]);
                                    biquadfilter.raldaren_biquad_filter_compute_highpass_2ndord((float)ParseM2M2headerClass.upperCutOffPPG, (float)ParseM2M2headerClass.SlotFreq[idx], ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_hpf_ch2_log[idx]);

                                    biquadfilter.raldaren_biquad_filter_compute_lowpass_2ndord((float)ParseM2M2headerClass.lowerCutOffPPG, (float)ParseM2M2headerClass.SlotFreq[idx], ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_lpf_ch1_spo2_log[idx]);
                                    biquadfilter.raldaren_biquad_filter_compute_highpass_2ndord((float)ParseM2M2headerClass.upperCutOffPPG, (float)ParseM2M2headerClass.SlotFreq[idx], ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_hpf_ch1_spo2_log[idx]);

                                    biquadfilter.raldaren_biquad_filter_compute_lowpass_2ndord((float)ParseM2M2headerClass.lowerCutOffPPG, (float)ParseM2M2headerClass.SlotFreq[idx], ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_lpf_ch2_spo2_log[idx]);
                                    biquadfilter.raldaren_biquad_filter_compute_highpass_2ndord((float)ParseM2M2headerClass.upperCutOffPPG, (float)ParseM2M2headerClass.SlotFreq[idx], ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_hpf_ch2_spo2_log[idx]);
                                }
                            }
                            // Set only after all slots are configured, so an exception partway
                            // through leaves the flag false and setup is repeated on the next
                            // packet.
                            ParseM2M2headerClass.isBiQuadInitialized = true;
                        }
                    }
                }
                else
                {
                    // This branch runs for every appType other than PERSEUS, whether or not
                    // ECGLogged is set. A non-PERSEUS device with ECG filter type 6 therefore sets
                    // up the ECG biquad on its first packet.
                    if (ParseM2M2headerClass.filterTypeECG == 6)
                    {
                        if (!ParseM2M2headerClass.isBiQuadInitializedECG)
                        {
                            //RESET
                            biquadfilterECG.CreateFilterLog();
                            // The ECG chain has one state pair shared by all slots and both
                            // channels, unlike the twelve-slot PPG arrays.
                            biquadfilterECG.raldaren_biquad_filter_reset(ref biquadfilterECG.raldaren_biquad_filter_state_ptr_t_hpf_log, 2);
                            //LPF
                            biquadfilterECG.raldaren_biquad_filter_reset(ref biquadfilterECG.raldaren_biquad_filter_state_ptr_t_lpf_log, 0);

                            // The same order rule as the PPG chain applies. The ECG chain uses the
                            // single SampleFreq rather than a per-slot rate.
                            if (ParseM2M2headerClass.filterTapECG == 1)
                            {
                                // The cutoff roles match the PPG set: lowerCutOff drives the
                                // low-pass and upperCutOff the high-pass, both computed at
                                // SampleFreq.
                                biquadfilterECG.raldaren_biquad_filter_compute_lowpass_1stord((float)ParseM2M2headerClass.lowerCutOff, (float)ParseM2M2headerClass.SampleFreq, ref biquadfilterECG.raldaren_biquad_filter_param_ptr_t_lpf_log);
                                biquadfilterECG.raldaren_biquad_filter_compute_highpass_1stord((float)ParseM2M2headerClass.upperCutOff, (float)ParseM2M2headerClass.SampleFreq, ref biquadfilterECG.raldaren_biquad_filter_param_ptr_t_hpf_log);
                            }
                            else
                            {
                                biquadfilterECG.raldaren_biquad_filter_compute_lowpass_2ndord((float)ParseM2M2headerClass.lowerCutOff, (float)ParseM2M2headerClass.SampleFreq, ref biquadfilterECG.raldaren_biquad_filter_param_ptr_t_lpf_log);
                                biquadfilterECG.raldaren_biquad_filter_compute_highpass_2ndord((float)ParseM2M2headerClass.upperCutOff, (float)ParseM2M2headerClass.SampleFreq, ref biquadfilterECG.raldaren_biquad_filter_param_ptr_t_hpf_log);
                            }
                            // Once this is set, later changes to the ECG cutoffs do not reach the
                            // biquad until the flag is cleared elsewhere.
                            ParseM2M2headerClass.isBiQuadInitializedECG = true;
                        }
                    }
                }
                #endregion Filter
                #region TickCounter

                // SPO2 packets do not use their own tick field. They reuse the last ADPDCL tick,
                // and if it went backwards relative to the previous SPO2 tick, the base is
                // advanced by that previous SPO2 tick.
                if (appStreamHeader == "SPO2AppStream")
                {
                    psTickCount = DisassemblePacket.previouspsticksAdpdcl;

                    // For example, a previous SPO2 tick of 5000 and a last ADPDCL tick of 3000
                    // give 3000 < 5000, so the base grows by 5000 before the timestamp is formed.
                    // Equal ticks do not trigger this.
                    if (psTickCount < DisassemblePacket.previouspsticksSPO2)
                    {
                        // This adds to the shared ADPDCL base, so every later timestamp, on both
                        // SPO2 and ADPDCL packets, is shifted by the same amount.
                        DisassemblePacket.GPMDateTimeTicksAdpdcl = DisassemblePacket.GPMDateTimeTicksAdpdcl + DisassemblePacket.previouspsticksSPO2;
                    }
                }
                else
                {
                    // A tick lower than the previous packet's is treated as a counter wrap, and
                    // the base is advanced by a fixed amount so that timestamps keep increasing.
                    if (psTickCount < DisassemblePacket.previouspsticksAdpdcl)
                    {
                        // For example, a previous tick of 4,000,000 and a current tick of 1,200
                        // trigger this adjustment. Equal ticks do not, because the comparison is
                        // strict.
                        DisassemblePacket.GPMDateTimeTicksAdpdcl = DisassemblePacket.GPMDateTimeTicksAdpdcl + 2764800000;
                    }
                }

                // The absolute tick is the base plus the packet tick, scaled to timestamp units by
                // FreqFactor. For example, with base 0, tick 32000 and FreqFactor 32, the
                // timestamp is 1000.
                hubTs = DisassemblePacket.GPMDateTimeTicksAdpdcl + psTickCount;
                // hubTs is a double, so this is floating-point division. A FreqFactor of 0 yields
                // an infinite or NaN timestamp rather than an exception. One timestamp is computed
                // per packet, and every sample in the record shares it.
                double unitTickCounter = hubTs / DisassemblePacket.FreqFactor;

                // For non-ECG streams, samples timed before the epoch reference are flagged. While
                // the flag is set, the statistics lists and slot data are not updated for this
                // packet.
                if (ParseM2M2headerClass.ECGLogged != 1)
                {
                    #region BelowZeroSample
                    // The check uses the packet timestamp rather than per-sample times, so every
                    // sample of this packet is kept or skipped together by the isFilteredSamples
                    // gates in the loop.
                    epochtime_ms = ParseM2M2headerClass.GetEpochDeltaTime(unitTickCounter);
                    if (epochtime_ms < 0)
                        ParseM2M2headerClass.isFilteredSamples = true;
                    else
                        ParseM2M2headerClass.isFilteredSamples = false;
                    #endregion
                }

                #endregion

                // The previous tick is saved only after the wrap check above has compared against
                // it. Moving this earlier would hide every wrap.
                if (appStreamHeader == "SPO2AppStream")
                {
                    // The next SPO2 packet compares its reused ADPDCL tick against this value.
                    DisassemblePacket.previouspsticksSPO2 = psTickCount;
                }
                else
                {
                    // The next ADPDCL packet's wrap check compares against this value. The next
                    // SPO2 packet also takes it as its own tick.
                    DisassemblePacket.previouspsticksAdpdcl = psTickCount;
                }
                // The two width nibbles are recombined into the impulse size. For example, reg 2
                // and mode 3 give 0x23 = 35.
                fs = reg << 4 | mode;
                // Sample count byte at offset 11.
                sampleCount_ADPCL = Utils.Assemble_int(packet.Payload[byteValue++]);

                // In impulse mode, each counted sample expands to fs two-byte impulse values. For
                // example, 4 samples with fs 35 give 140 reads.
                if (IR_Mode == 0x01)
                {
                    // Each impulse read takes two bytes, so the payload must hold at least 12 + 2
                    // × impulseCount bytes. Otherwise the loop reads past the end and throws.
                    impulseCount = sampleCount_ADPCL * fs;
                }
                else
                {
                    // Outside impulse mode the loop runs once per counted sample. A count of 0
                    // skips the loop and yields a record whose sample array holds only the seqno
                    // and header objects.
                    impulseCount = sampleCount_ADPCL;
                }
                // This shares the number of loop iterations with other code, so in impulse mode it
                // holds the expanded impulse count rather than the count byte.
                samplecountADPCL = impulseCount;
                // Each iteration consumes bytes in the fixed order dark, signal, lit. If a width
                // is wrong, every later sample in the packet is misaligned, and reading past the
                // payload end throws into the catch.
                for (i = 1; i <= impulseCount; i++)
                {
                    // The bytes per sample are the sum of the three widths. For example, reg 2,
                    // mode 3 and signalMode 0 use 5 bytes, so 4 samples occupy payload bytes 12 to
                    // 31.
                    if (flag == 0x01)
                    {
                        if (IR_Mode == 0x01)
                        {
                            // Each impulse takes two bytes, so 140 impulses read 280 bytes after
                            // the header. The dark, signal and lit values are not touched in this
                            // mode and keep whatever they held.
                            impulseMode = Utils.Assemble_int(packet.Payload[byteValue++], packet.Payload[byteValue++]);
                        }
                        else
                        {
                            #region darkdata

                            // Width 0 reads nothing and keeps the value from the previous sample.
                            // Width 3 is the only signed form. An unknown width also reads nothing
                            // and only logs.
                            switch (reg)
                            {
                                case 0x00:
                                    break;
                                case 0x01:
                                    dark_Data = Utils.Assemble_int(packet.Payload[byteValue++]);
                                    break;
                                case 0x02:
                                    // Width 2 reads two bytes, so a sample with all three widths
                                    // set to 2 takes six bytes.
                                    dark_Data = Utils.Assemble_int(packet.Payload[byteValue++], packet.Payload[byteValue++]);
                                    break;
                                case 0x03:
                                    dark_Data = Utils.Assemble_signedint(packet.Payload[byteValue++], packet.Payload[byteValue++], packet.Payload[byteValue++]);
                                    break;
                                case 0x04:
                                    // Width 4 reads four bytes into the int field, the widest form
                                    // the switch accepts.
                                    dark_Data = Utils.Assemble_int(packet.Payload[byteValue++], packet.Payload[byteValue++], packet.Payload[byteValue++], packet.Payload[byteValue++]);
                                    break;
                                default:
                                    Console.WriteLine("Unexpected Case -dark (Parse_RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_Stream) ");
                                    break;
                            }
                            #endregion
                            #region signaldata
                            // The signal width comes from the low nibble of byte 4 and is read
                            // after dark, so the dark and signal widths share one header byte.
                            switch (mode)
                            {
                                case 0x00:
                                    break;
                                case 0x01:
                                    signal_Data = Utils.Assemble_int(packet.Payload[byteValue++]);
                                    break;
                                case 0x02:
                                    signal_Data = Utils.Assemble_int(packet.Payload[byteValue++], packet.Payload[byteValue++]);
                                    break;
                                case 0x03:
                                    signal_Data = Utils.Assemble_signedint(packet.Payload[byteValue++], packet.Payload[byteValue++], packet.Payload[byteValue++]);
                                    break;
                                case 0x04:
                                    signal_Data = Utils.Assemble_int(packet.Payload[byteValue++], packet.Payload[byteValue++], packet.Payload[byteValue++], packet.Payload[byteValue++]);
                                    break;
                                default:
                                    Console.WriteLine("Unexpected Case -signal (Parse_RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_Stream) ");
                                    break;
                            }
                            #endregion
                            #region Litdata
                            // Lit is read last. When is_LitSupported is false, the lit value is
                            // still decoded and consumes its bytes, but the JSON leaves it out.
                            switch (signalMode)
                            {
                                case 0x00:
                                    break;
                                case 0x01:
                                    lit_Data = Utils.Assemble_int(packet.Payload[byteValue++]);
                                    break;
                                case 0x02:
                                    lit_Data = Utils.Assemble_int(packet.Payload[byteValue++], packet.Payload[byteValue++]);
                                    break;
                                case 0x03:
                                    lit_Data = Utils.Assemble_signedint(packet.Payload[byteValue++], packet.Payload[byteValue++], packet.Payload[byteValue++]);
                                    break;
                                case 0x04:
                                    lit_Data = Utils.Assemble_int(packet.Payload[byteValue++], packet.Payload[byteValue++], packet.Payload[byteValue++], packet.Payload[byteValue++]);
                                    break;
                                default:
                                    Console.WriteLine("Unexpected Case -signal (Parse_RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_Stream) ");
                                    break;
                            }
                            #endregion
                        }
                        // Conversion to microvolts uses the raw signal and lit values, before any
                        // statistics offset is added.
                        if (ParseM2M2headerClass.ECGLogged == 0)
                        {
                            // Conversion needs unitTypeECG to be nonzero and ECGLogged to be 0.
                            // The result is cast to int, so a converted 18.7 is stored as 18.
                            if (ParseM2M2headerClass.unitTypeECG != 0)
                            {
                                unitValueSignal = (int)UVCalculation.CalculateuVParameters(signal_Data, source.ToString(), flag);
                                unitValueLit = (int)UVCalculation.CalculateuVParameters(lit_Data, source.ToString(), flag);
                            }
                        }
                        // Statistics handling needs MathLogged to be 1. With it off, none of the
                        // save, offset or restore steps run, and the q offset below works on raw
                        // counts.
                        if (ParseM2M2headerClass.MathLogged == 1)
                        {
                            if (ParseM2M2headerClass.ECGLogged == 0)
                            {
                                // The raw values are saved here and restored after the unit and
                                // filter steps. This ensures the output list and the next
                                // iteration see raw counts rather than offset or converted ones.
                                darkDataSigned = dark_Data;
                                signalDataSigned = signal_Data;
                                litDataSigned = lit_Data;
                                // With units and MathLogged both on, the statistics and q offset
                                // steps below work on microvolt values, while the output triple
                                // keeps the raw counts.
                                if (ParseM2M2headerClass.unitTypeECG != 0)
                                {
                                    signal_Data = unitValueSignal;
                                    lit_Data = unitValueLit;
                                }

                                // Slot Source1 takes the first set of CH1 offsets, and every other
                                // slot takes the second set. The offsets are truncated to int
                                // before they are added.
                                if (ParseM2M2headerClass.is_StatsOffsetEnabled)
                                {
                                    // For example, with Source1 set to 3, a sample from slot 3
                                    // adds the chA1, chA2 and chA_L1 offsets. A sample from slot 5
                                    // adds the chA3, chA4 and chA_L2 set, even when slot 5 is not
                                    // Source2.
                                    if (Source1 == source)
                                    {
                                        DarkOffset = (int)ParseM2M2headerClass.chA1StatsOffset;
                                        signalOffset = (int)ParseM2M2headerClass.chA2StatsOffset;
                                        litOffset = (int)ParseM2M2headerClass.chA_L1offset;
                                        dark_Data = dark_Data + DarkOffset;
                                        signal_Data = signal_Data + signalOffset;
                                        lit_Data = lit_Data + litOffset;
                                    }
                                    else
                                    {
                                        DarkOffset = (int)ParseM2M2headerClass.chA3StatsOffset;
                                        signalOffset = (int)ParseM2M2headerClass.chA4StatsOffset;
                                        litOffset = (int)ParseM2M2headerClass.chA_L2offset;
                                        dark_Data = dark_Data + DarkOffset;
                                        signal_Data = signal_Data + signalOffset;
                                        lit_Data = lit_Data + litOffset;
                                    }
                                }
                            }
                        }
                        // The q offset is scaled by the slot's pulse count and subtracted. For
                        // example, 1000 - 2.5 × 8 = 980. An unmatched source keeps the previous
                        // dataD/S/L values.
                        if (ParseM2M2headerClass.is_QoffsetEnabled)
                        {
                            // Q offset needs only is_QoffsetEnabled and runs even when MathLogged
                            // is 0. In that case it uses the raw counts, with no units or
                            // statistics offsets.
                            switch (source)
                            {
                                // Slot numbers 1 to 12 select ctrSlotA to ctrSlotL and the q
                                // offsets with the matching letter. The D1, S1 and L1 sets belong
                                // to CH1.
                                case 1:
                                    dataD = dark_Data - (ParseM2M2headerClass.qOffsetD1_A * ParseM2M2headerClass.ctrSlotA.PulseNumber);
                                    dataS = signal_Data - (ParseM2M2headerClass.qOffsetS1_A * ParseM2M2headerClass.ctrSlotA.PulseNumber);
                                    dataL = lit_Data - (ParseM2M2headerClass.qOffsetL1_A * ParseM2M2headerClass.ctrSlotA.PulseNumber);
                                    break;
                                case 2:
                                    dataD = dark_Data - (ParseM2M2headerClass.qOffsetD1_B * ParseM2M2headerClass.ctrSlotB.PulseNumber);
                                    dataS = signal_Data - (ParseM2M2headerClass.qOffsetS1_B * ParseM2M2headerClass.ctrSlotB.PulseNumber);
                                    dataL = lit_Data - (ParseM2M2headerClass.qOffsetL1_B * ParseM2M2headerClass.ctrSlotB.PulseNumber);
                                    break;
                                case 3:
                                    dataD = dark_Data - (ParseM2M2headerClass.qOffsetD1_C * ParseM2M2headerClass.ctrSlotC.PulseNumber);
                                    dataS = signal_Data - (ParseM2M2headerClass.qOffsetS1_C * ParseM2M2headerClass.ctrSlotC.PulseNumber);
                                    dataL = lit_Data - (ParseM2M2headerClass.qOffsetL1_C * ParseM2M2headerClass.ctrSlotC.PulseNumber);
                                    break;
                                case 4:
                                    dataD = dark_Data - (ParseM2M2headerClass.qOffsetD1_D * ParseM2M2headerClass.ctrSlotD.PulseNumber);
                                    dataS = signal_Data - (ParseM2M2headerClass.qOffsetS1_D * ParseM2M2headerClass.ctrSlotD.PulseNumber);
                                    dataL = lit_Data - (ParseM2M2headerClass.qOffsetL1_D * ParseM2M2headerClass.ctrSlotD.PulseNumber);
                                    break;
                                case 5:
                                    dataD = dark_Data - (ParseM2M2headerClass.qOffsetD1_E * ParseM2M2headerClass.ctrSlotE.PulseNumber);
                                    dataS = signal_Data - (ParseM2M2headerClass.qOffsetS1_E * ParseM2M2headerClass.ctrSlotE.PulseNumber);
                                    dataL = lit_Data - (ParseM2M2headerClass.qOffsetL1_E * ParseM2M2headerClass.ctrSlotE.PulseNumber);
                                    break;
                                case 6:
                                    dataD = dark_Data - (ParseM2M2headerClass.qOffsetD1_F * ParseM2M2headerClass.ctrSlotF.PulseNumber);
                                    dataS = signal_Data - (ParseM2M2headerClass.qOffsetS1_F * ParseM2M2headerClass.ctrSlotF.PulseNumber);
                                    dataL = lit_Data - (ParseM2M2headerClass.qOffsetL1_F * ParseM2M2headerClass.ctrSlotF.PulseNumber);
                                    break;
                                case 7:
                                    dataD = dark_Data - (ParseM2M2headerClass.qOffsetD1_G * ParseM2M2headerClass.ctrSlotG.PulseNumber);
                                    dataS = signal_Data - (ParseM2M2headerClass.qOffsetS1_G * ParseM2M2headerClass.ctrSlotG.PulseNumber);
                                    dataL = lit_Data - (ParseM2M2headerClass.qOffsetL1_G * ParseM2M2headerClass.ctrSlotG.PulseNumber);
                                    break;
                                case 8:
                                    dataD = dark_Data - (ParseM2M2headerClass.qOffsetD1_H * ParseM2M2headerClass.ctrSlotH.PulseNumber);
                                    dataS = signal_Data - (ParseM2M2headerClass.qOffsetS1_H * ParseM2M2headerClass.ctrSlotH.PulseNumber);
                                    dataL = lit_Data - (ParseM2M2headerClass.qOffsetL1_H * ParseM2M2headerClass.ctrSlotH.PulseNumber);
                                    break;
                                case 9:
                                    dataD = dark_Data - (ParseM2M2headerClass.qOffsetD1_I * ParseM2M2headerClass.ctrSlotI.PulseNumber);
                                    dataS = signal_Data - (ParseM2M2headerClass.qOffsetS1_I * ParseM2M2headerClass.ctrSlotI.PulseNumber);
                                    dataL = lit_Data - (ParseM2M2headerClass.qOffsetL1_I * ParseM2M2headerClass.ctrSlotI.PulseNumber);
                                    break;
                                case 10:
                                    dataD = dark_Data - (ParseM2M2headerClass.qOffsetD1_J * ParseM2M2headerClass.ctrSlotJ.PulseNumber);
                                    dataS = signal_Data - (ParseM2M2headerClass.qOffsetS1_J * ParseM2M2headerClass.ctrSlotJ.PulseNumber);
                                    dataL = lit_Data - (ParseM2M2headerClass.qOffsetL1_J * ParseM2M2headerClass.ctrSlotJ.PulseNumber);
                                    break;
                                case 11:
                                    dataD = dark_Data - (ParseM2M2headerClass.qOffsetD1_K * ParseM2M2headerClass.ctrSlotK.PulseNumber);
                                    dataS = signal_Data - (ParseM2M2headerClass.qOffsetS1_K * ParseM2M2headerClass.ctrSlotK.PulseNumber);
                                    dataL = lit_Data - (ParseM2M2headerClass.qOffsetL1_K * ParseM2M2headerClass.ctrSlotK.PulseNumber);
                                    break;
                                case 12:
                                    dataD = dark_Data - (ParseM2M2headerClass.qOffsetD1_L * ParseM2M2headerClass.ctrSlotL.PulseNumber);
                                    dataS = signal_Data - (ParseM2M2headerClass.qOffsetS1_L * ParseM2M2headerClass.ctrSlotL.PulseNumber);
                                    dataL = lit_Data - (ParseM2M2headerClass.qOffsetL1_L * ParseM2M2headerClass.ctrSlotL.PulseNumber);
                                    break;
                                default:
                                    // A source outside 1 to 12 logs this line and still appends a
                                    // rounded triple built from the previous values.
                                    Console.WriteLine("Unexpected Case -signal (Parse_RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_Stream) ");
                                    break;
                            }
                            // Rounded to two decimals before storage, so 980.456 becomes 980.46.
                            dataD = Math.Round(dataD, 2);
                            dataS = Math.Round(dataS, 2);
                            dataL = Math.Round(dataL, 2);
                            // The triple is appended whether or not the epoch check flagged the
                            // sample, so this list has one entry for each sample that reaches the
                            // q offset step.
                            adpdClassQoffset.Add(new PacketStructureClass.AdpdClQoffset_Pair(dataD, dataS, dataL));
                        }

                        // When q offset is on, the corrected values feed the statistics; otherwise
                        // the possibly offset-adjusted counts do. Both Source1 and Source2 may
                        // match the same slot and are updated independently.
                        if (ParseM2M2headerClass.MathLogged == 1)
                        {
                            // With q offset on, the lists and slot tables receive the corrected
                            // doubles. Otherwise they receive the integer counts after any unit
                            // conversion and statistics offset.
                            if (ParseM2M2headerClass.is_QoffsetEnabled)
                            {
                                if (Source1 == source)
                                {
                                    // The latest values are kept in the *_P1 members even for
                                    // flagged samples. Only the lists and slot tables skip flagged
                                    // samples.
                                    adpddata_D_CH1_P1 = dataD;
                                    adpddata_S_CH1_P1 = dataS;
                                    adpddata_L_CH1_P1 = dataL;
                                    if(!ParseM2M2headerClass.isFilteredSamples)
                                    {
                                        adpdlist_D_CH1_P1.Add(adpddata_D_CH1_P1);
                                        adpdlist_S_CH1_P1.Add(adpddata_S_CH1_P1);
                                        adpdlist_L_CH1_P1.Add(adpddata_L_CH1_P1);
                                    }
                                }
                                if (Source2 == source)
                                {
                                    adpddata_D_CH1_P2 = dataD;
                                    adpddata_S_CH1_P2 = dataS;
                                    adpddata_L_CH1_P2 = dataL;
                                    if (!ParseM2M2headerClass.isFilteredSamples)
                                    {
                                        adpdlist_D_CH1_P2.Add(adpddata_D_CH1_P2);
                                        adpdlist_S_CH1_P2.Add(adpddata_S_CH1_P2);
                                        adpdlist_L_CH1_P2.Add(adpddata_L_CH1_P2);
                                    }
                                }
                                // dataImpulse1 takes impulseMode on every CH1 sample. That value
                                // is 0 unless this packet is in impulse mode.
                                dataImpulse1 = impulseMode;
                                // Slot data is stored only for active slots. Columns 0 to 2 hold
                                // CH1 dark/signal/lit and columns 3 to 5 hold CH2.
                                if (ParseM2M2headerClass.Activeslots[source - 1])
                                {
                                    if (!ParseM2M2headerClass.isFilteredSamples)
                                    {
                                        // AddSlotData gets the zero-based slot index, so slot 1
                                        // uses index 0.
                                        AddSlotData(source - 1, 0, dataD);
                                        AddSlotData(source - 1, 1, dataS);
                                        AddSlotData(source - 1, 2, dataL);
                                    }
                                }

                            }
                            else
                            {
                                if (Source1 == source)
                                {
                                    // These ints can include microvolt conversion and statistics
                                    // offsets. They are not the raw counts that the output triple
                                    // shows.
                                    adpddata_D_CH1_P1 = dark_Data;
                                    adpddata_S_CH1_P1 = signal_Data;
                                    adpddata_L_CH1_P1 = lit_Data;
                                    if (!ParseM2M2headerClass.isFilteredSamples)
                                    {
                                        adpdlist_D_CH1_P1.Add(adpddata_D_CH1_P1);
                                        adpdlist_S_CH1_P1.Add(adpddata_S_CH1_P1);
                                        adpdlist_L_CH1_P1.Add(adpddata_L_CH1_P1);
                                    }

                                }
                                if (Source2 == source)
                                {
                                    adpddata_D_CH1_P2 = dark_Data;
                                    adpddata_S_CH1_P2 = signal_Data;
                                    adpddata_L_CH1_P2 = lit_Data;
                                    if (!ParseM2M2headerClass.isFilteredSamples)
                                    {
                                        adpdlist_D_CH1_P2.Add(adpddata_D_CH1_P2);
                                        adpdlist_S_CH1_P2.Add(adpddata_S_CH1_P2);
                                        adpdlist_L_CH1_P2.Add(adpddata_L_CH1_P2);
                                    }
                                }
                                dataImpulse1 = impulseMode;
                                if (ParseM2M2headerClass.Activeslots[source - 1])
                                {
                                    if (!ParseM2M2headerClass.isFilteredSamples)
                                    {
                                        AddSlotData(source - 1, 0, dark_Data);
                                        AddSlotData(source - 1, 1, signal_Data);
                                        AddSlotData(source - 1, 2, lit_Data);
                                    }
                                }
                            }
                        }

                    }
                    else if (flag == 0x02)
                    {
                        // The CH2 path is the same as CH1 but uses the chB offsets, the D2/S2/L2 q
                        // offsets and the *_CH2 targets. In impulse mode it reads no bytes here.
                        if (IR_Mode != 0x01)
                        {
                            #region darkdata
                            // CH2 decoding repeats the CH1 byte order and widths, so the same
                            // header nibbles drive both channels.
                            switch (reg)
                            {
                                case 0x00:
                                    break;
                                case 0x01:
                                    dark_Data = Utils.Assemble_int(packet.Payload[byteValue++]);
                                    break;
                                case 0x02:
                                    dark_Data = Utils.Assemble_int(packet.Payload[byteValue++], packet.Payload[byteValue++]);
                                    break;
                                case 0x03:
                                    dark_Data = Utils.Assemble_signedint(packet.Payload[byteValue++], packet.Payload[byteValue++], packet.Payload[byteValue++]);
                                    break;
                                case 0x04:
                                    dark_Data = Utils.Assemble_int(packet.Payload[byteValue++], packet.Payload[byteValue++], packet.Payload[byteValue++], packet.Payload[byteValue++]);
                                    break;
                                default:
                                    Console.WriteLine("Unexpected Case -dark (Parse_RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_Stream) ");
                                    break;
                            }
                            #endregion
                            #region signaldata
                            switch (mode)
                            {
                                case 0x00:
                                    break;
                                case 0x01:
                                    signal_Data = Utils.Assemble_int(packet.Payload[byteValue++]);
                                    break;
                                case 0x02:
                                    signal_Data = Utils.Assemble_int(packet.Payload[byteValue++], packet.Payload[byteValue++]);
                                    break;
                                case 0x03:
                                    signal_Data = Utils.Assemble_signedint(packet.Payload[byteValue++], packet.Payload[byteValue++], packet.Payload[byteValue++]);
                                    break;
                                case 0x04:
                                    signal_Data = Utils.Assemble_int(packet.Payload[byteValue++], packet.Payload[byteValue++], packet.Payload[byteValue++], packet.Payload[byteValue++]);
                                    break;
                                default:
                                    Console.WriteLine("Unexpected Case -dark (Parse_RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_Stream) ");
                                    break;
                            }
                            #endregion
                            #region Litdata
                            switch (signalMode)
                            {
                                case 0x00:
                                    break;
                                case 0x01:
                                    lit_Data = Utils.Assemble_int(packet.Payload[byteValue++]);
                                    break;
                                case 0x02:
                                    lit_Data = Utils.Assemble_int(packet.Payload[byteValue++], packet.Payload[byteValue++]);
                                    break;
                                case 0x03:
                                    lit_Data = Utils.Assemble_signedint(packet.Payload[byteValue++], packet.Payload[byteValue++], packet.Payload[byteValue++]);
                                    break;
                                case 0x04:
                                    lit_Data = Utils.Assemble_int(packet.Payload[byteValue++], packet.Payload[byteValue++], packet.Payload[byteValue++], packet.Payload[byteValue++]);
                                    break;
                                default:
                                    Console.WriteLine("Unexpected Case -dark (Parse_RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_Stream) ");
                                    break;
                            }
                            #endregion
                            if (ParseM2M2headerClass.ECGLogged == 0)
                            {
                                if (ParseM2M2headerClass.unitTypeECG != 0)
                                {
                                    unitValueSignal = (int)UVCalculation.CalculateuVParameters(signal_Data, source.ToString(), flag);
                                    unitValueLit = (int)UVCalculation.CalculateuVParameters(lit_Data, source.ToString(), flag);
                                }
                            }
                            // Statistics offsets for CH2 follow the same Source1 or other-slot
                            // split as CH1.
                            if (ParseM2M2headerClass.MathLogged == 1)
                            {
                                if (ParseM2M2headerClass.ECGLogged == 0)
                                {
                                    darkDataSigned = dark_Data;
                                    signalDataSigned = signal_Data;
                                    litDataSigned = lit_Data;
                                    if (ParseM2M2headerClass.unitTypeECG != 0)
                                    {
                                        signal_Data = unitValueSignal;
                                        lit_Data = unitValueLit;
                                    }

                                    if (ParseM2M2headerClass.is_StatsOffsetEnabled)
                                    {
                                        // For example, with Source1 set to 3, slot 3 adds the
                                        // chB1, chB2 and chB_L1 offsets, and any other slot adds
                                        // the chB3, chB4 and chB_L2 set.
                                        if (Source1 == source)
                                        {
                                            DarkOffset = (int)ParseM2M2headerClass.chB1StatsOffset;
                                            signalOffset = (int)ParseM2M2headerClass.chB2StatsOffset;
                                            litOffset = (int)ParseM2M2headerClass.chB_L1offset;
                                            dark_Data = dark_Data + DarkOffset;
                                            signal_Data = signal_Data + signalOffset;
                                            lit_Data = lit_Data + litOffset;
                                        }
                                        else
                                        {
                                            DarkOffset = (int)ParseM2M2headerClass.chB3StatsOffset;
                                            signalOffset = (int)ParseM2M2headerClass.chB4StatsOffset;
                                            litOffset = (int)ParseM2M2headerClass.chB_L2offset;
                                            dark_Data = dark_Data + DarkOffset;
                                            signal_Data = signal_Data + signalOffset;
                                            lit_Data = lit_Data + litOffset;
                                        }
                                    }
                                }
                            }
                            // CH2 uses the D2, S2 and L2 q offsets but the same per-slot
                            // PulseNumber as CH1, so both channels of a slot are scaled by one
                            // pulse count.
                            if (ParseM2M2headerClass.is_QoffsetEnabled)
                            {
                                switch (source)
                                {
                                    case 1:
                                        // For example, dark 2000 with a qOffsetD2_A of 1.5 and a
                                        // ctrSlotA.PulseNumber of 4 gives 2000 - 6 = 1994.
                                        dataD = dark_Data - ParseM2M2headerClass.qOffsetD2_A * ParseM2M2headerClass.ctrSlotA.PulseNumber;
                                        dataS = signal_Data - ParseM2M2headerClass.qOffsetS2_A * ParseM2M2headerClass.ctrSlotA.PulseNumber;
                                        dataL = lit_Data - ParseM2M2headerClass.qOffsetL2_A * ParseM2M2headerClass.ctrSlotA.PulseNumber;
                                        break;
                                    case 2:
                                        dataD = dark_Data - ParseM2M2headerClass.qOffsetD2_B * ParseM2M2headerClass.ctrSlotB.PulseNumber;
                                        dataS = signal_Data - ParseM2M2headerClass.qOffsetS2_B * ParseM2M2headerClass.ctrSlotB.PulseNumber;
                                        dataL = lit_Data - ParseM2M2headerClass.qOffsetL2_B * ParseM2M2headerClass.ctrSlotB.PulseNumber;
                                        break;


                                    case 3:
                                        dataD = dark_Data - ParseM2M2headerClass.qOffsetD2_C * ParseM2M2headerClass.ctrSlotC.PulseNumber;
                                        dataS = signal_Data - ParseM2M2headerClass.qOffsetS2_C * ParseM2M2headerClass.ctrSlotC.PulseNumber;
                                        dataL = lit_Data - ParseM2M2headerClass.qOffsetL2_C * ParseM2M2headerClass.ctrSlotC.PulseNumber;
                                        break;
                                    case 4:
                                        dataD = dark_Data - ParseM2M2headerClass.qOffsetD2_D * ParseM2M2headerClass.ctrSlotD.PulseNumber;
                                        dataS = signal_Data - ParseM2M2headerClass.qOffsetS2_D * ParseM2M2headerClass.ctrSlotD.PulseNumber;
                                        dataL = lit_Data - ParseM2M2headerClass.qOffsetL2_D * ParseM2M2headerClass.ctrSlotD.PulseNumber;
                                        break;


                                    case 5:
                                        dataD = dark_Data - ParseM2M2headerClass.qOffsetD2_E * ParseM2M2headerClass.ctrSlotE.PulseNumber;
                                        dataS = signal_Data - ParseM2M2headerClass.qOffsetS2_E * ParseM2M2headerClass.ctrSlotE.PulseNumber;
                                        dataL = lit_Data - ParseM2M2headerClass.qOffsetL2_E * ParseM2M2headerClass.ctrSlotE.PulseNumber;
                                        break;


                                    case 6:
                                        dataD = dark_Data - ParseM2M2headerClass.qOffsetD2_F * ParseM2M2headerClass.ctrSlotF.PulseNumber;
                                        dataS = signal_Data - ParseM2M2headerClass.qOffsetS2_F * ParseM2M2headerClass.ctrSlotF.PulseNumber;
                                        dataL = lit_Data - ParseM2M2headerClass.qOffsetL2_F * ParseM2M2headerClass.ctrSlotF.PulseNumber;
                                        break;


                                    case 7:
                                        dataD = dark_Data - ParseM2M2headerClass.qOffsetD2_G * ParseM2M2headerClass.ctrSlotG.PulseNumber;
                                        dataS = signal_Data - ParseM2M2headerClass.qOffsetS2_G * ParseM2M2headerClass.ctrSlotG.PulseNumber;
                                        dataL = lit_Data - ParseM2M2headerClass.qOffsetL2_G * ParseM2M2headerClass.ctrSlotG.PulseNumber;
                                        break;


                                    case 8:
                                        dataD = dark_Data - ParseM2M2headerClass.qOffsetD2_H * ParseM2M2headerClass.ctrSlotH.PulseNumber;
                                        dataS = signal_Data - ParseM2M2headerClass.qOffsetS2_H * ParseM2M2headerClass.ctrSlotH.PulseNumber;
                                        dataL = lit_Data - ParseM2M2headerClass.qOffsetL2_H * ParseM2M2headerClass.ctrSlotH.PulseNumber;
                                        break;


                                    case 9:
                                        dataD = dark_Data - ParseM2M2headerClass.qOffsetD2_I * ParseM2M2headerClass.ctrSlotI.PulseNumber;
                                        dataS = signal_Data - ParseM2M2headerClass.qOffsetS2_I * ParseM2M2headerClass.ctrSlotI.PulseNumber;
                                        dataL = lit_Data - ParseM2M2headerClass.qOffsetL2_I * ParseM2M2headerClass.ctrSlotI.PulseNumber;
                                        break;


                                    case 10:
                                        dataD = dark_Data - ParseM2M2headerClass.qOffsetD2_J * ParseM2M2headerClass.ctrSlotJ.PulseNumber;
                                        dataS = signal_Data - ParseM2M2headerClass.qOffsetS2_J * ParseM2M2headerClass.ctrSlotJ.PulseNumber;
                                        dataL = lit_Data - ParseM2M2headerClass.qOffsetL2_J * ParseM2M2headerClass.ctrSlotJ.PulseNumber;
                                        break;


                                    case 11:
                                        dataD = dark_Data - ParseM2M2headerClass.qOffsetD2_K * ParseM2M2headerClass.ctrSlotK.PulseNumber;
                                        dataS = signal_Data - ParseM2M2headerClass.qOffsetS2_K * ParseM2M2headerClass.ctrSlotK.PulseNumber;
                                        dataL = lit_Data - ParseM2M2headerClass.qOffsetL2_K * ParseM2M2headerClass.ctrSlotK.PulseNumber;
                                        break;


                                    case 12:
                                        dataD = dark_Data - ParseM2M2headerClass.qOffsetD2_L * ParseM2M2headerClass.ctrSlotL.PulseNumber;
                                        dataS = signal_Data - ParseM2M2headerClass.qOffsetS2_L * ParseM2M2headerClass.ctrSlotL.PulseNumber;
                                        dataL = lit_Data - ParseM2M2headerClass.qOffsetL2_L * ParseM2M2headerClass.ctrSlotL.PulseNumber;
                                        break;
                                    default:
                                        // An unmatched source appends the previous triple, as on
                                        // CH1.
                                        Console.WriteLine("Unexpected Case -signal (Parse_RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_Stream) ");
                                        break;
                                }
                                dataD = Math.Round(dataD, 2);
                                dataS = Math.Round(dataS, 2);
                                dataL = Math.Round(dataL, 2);
                                adpdClassQoffset.Add(new PacketStructureClass.AdpdClQoffset_Pair(dataD, dataS, dataL));
                            }
                            // CH2 results go to the *_CH2 lists and slot columns 3 to 5, under the
                            // same epoch gate as CH1.
                            if (ParseM2M2headerClass.MathLogged == 1)
                            {
                                if (ParseM2M2headerClass.is_QoffsetEnabled)
                                {
                                    if (Source1 == source)
                                    {
                                        adpddata_D_CH2_P1 = dataD;
                                        adpddata_S_CH2_P1 = dataS;
                                        adpddata_L_CH2_P1 = dataL;
                                        if (!ParseM2M2headerClass.isFilteredSamples)
                                        {
                                            adpdlist_D_CH2_P1.Add(adpddata_D_CH2_P1);
                                            adpdlist_S_CH2_P1.Add(adpddata_S_CH2_P1);
                                            adpdlist_L_CH2_P1.Add(adpddata_L_CH2_P1);
                                        }
                                    }
                                    if (Source2 == source)
                                    {
                                        adpddata_D_CH2_P2 = dataD;
                                        adpddata_S_CH2_P2 = dataS;
                                        adpddata_L_CH2_P2 = dataL;
                                        if (!ParseM2M2headerClass.isFilteredSamples)
                                        {
                                            adpdlist_D_CH2_P2.Add(adpddata_D_CH2_P2);
                                            adpdlist_S_CH2_P2.Add(adpddata_S_CH2_P2);
                                            adpdlist_L_CH2_P2.Add(adpddata_L_CH2_P2);
                                        }
                                    }
                                    // dataImpulse2 takes impulseMode, which is only read on the
                                    // CH1 path, so here it holds the last CH1 impulse value.
                                    dataImpulse2 = impulseMode;
                                    if (ParseM2M2headerClass.Activeslots[source - 1])
                                    {
                                        if (!ParseM2M2headerClass.isFilteredSamples)
                                        {
                                            AddSlotData(source - 1, 3, dataD);
                                            AddSlotData(source - 1, 4, dataS);
                                            AddSlotData(source - 1, 5, dataL);
                                        }
                                    }
                                }
                                else
                                {
                                    if (Source1 == source)
                                    {
                                        adpddata_D_CH2_P1 = dark_Data;
                                        adpddata_S_CH2_P1 = signal_Data;
                                        adpddata_L_CH2_P1 = lit_Data;
                                        if (!ParseM2M2headerClass.isFilteredSamples)
                                        {
                                            adpdlist_D_CH2_P1.Add(adpddata_D_CH2_P1);
                                            adpdlist_S_CH2_P1.Add(adpddata_S_CH2_P1);
                                            adpdlist_L_CH2_P1.Add(adpddata_L_CH2_P1);
                                        }
                                    }
                                    if (Source2 == source)
                                    {
                                        adpddata_D_CH2_P2 = dark_Data;
                                        adpddata_S_CH2_P2 = signal_Data;
                                        adpddata_L_CH2_P2 = lit_Data;
                                        if (!ParseM2M2headerClass.isFilteredSamples)
                                        {
                                            adpdlist_D_CH2_P2.Add(adpddata_D_CH2_P2);
                                            adpdlist_S_CH2_P2.Add(adpddata_S_CH2_P2);
                                            adpdlist_L_CH2_P2.Add(adpddata_L_CH2_P2);
                                        }
                                    }
                                    dataImpulse2 = impulseMode;
                                    if (ParseM2M2headerClass.Activeslots[source - 1])
                                    {
                                        if (!ParseM2M2headerClass.isFilteredSamples)
                                        {
                                            AddSlotData(source - 1, 3, dark_Data);
                                            AddSlotData(source - 1, 4, signal_Data);
                                            AddSlotData(source - 1, 5, lit_Data);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    #region UnitCalculation

                    // The unit and PPG filter outputs are built only for non-ECG streams. One
                    // entry is added per loop iteration.
                    if (ParseM2M2headerClass.ECGLogged == 0)
                    {
                        // An entry is added only when units are on. It holds the values computed
                        // during decoding, so a flag other than 1 or 2 repeats the previous
                        // sample's units, or 0 at the start of the packet.
                        if (ParseM2M2headerClass.unitTypeECG != 0)
                        {
                            unitData_cl.Add(new PacketStructureClass.AdpdCl_Pair(unitValueDark, unitValueSignal, unitValueLit));
                        }

                        #region FilteredData_PPG
                        // Each filter type has a guard object that must be non-null. When the
                        // guard is null, or type 1 is used on an SPO2 stream, filteredValue keeps
                        // its previous value and that value is still appended.
                        if (ParseM2M2headerClass.filterTypePPG != 0)
                        {
                            // Filters receive signal_Data in its current state. With MathLogged 1
                            // and units on, that is the microvolt value plus any statistics
                            // offset, because the raw count is restored only after this block. A
                            // type above 6 matches no case, and the previous filteredValue is
                            // appended again.
                            switch ((int)ParseM2M2headerClass.filterTypePPG)
                            {
                                case 1:
                                    // Type 1 checks movingAverageFilterPPG but processes through
                                    // the per-slot instance arrays, and it runs only for non-SPO2
                                    // streams.
                                    if (ParseM2M2headerClass.movingAverageFilterPPG != null)
                                    {
                                        if (appStreamHeader != "SPO2AppStream")
                                        {
                                            // Any flag other than 1 goes to the CH2 instance,
                                            // including flags whose packets decoded no sample
                                            // data.
                                            if (flag == 0x01)
                                            {
                                                // Each slot and channel has its own filter instance
                                                // indexed by source - 1, so the states of different
                                                // slots never mix.
                                                filteredValue =
                                                    ParseM2M2headerClass.activeFilterInstSignalCH1[source - 1].ProcessSample(signal_Data);
                                            }
                                            else
                                            {
                                                filteredValue =
                                                    ParseM2M2headerClass.activeFilterInstSignalCH2[source - 1].ProcessSample(signal_Data);
                                            }
                                        }
                                    }
                                    break;
                                case 2:
                                    // Type 2 is guarded by delayFilter, the same object the ECG
                                    // path uses as its type 2 filter.
                                    if (ParseM2M2headerClass.delayFilter != null)
                                    {
                                        if (flag == 0x01)
                                        {
                                            filteredValue = ParseM2M2headerClass.activeFilterInstSignalCH1[source - 1].ProcessSample(signal_Data);
                                        }
                                        else
                                        {
                                            filteredValue = ParseM2M2headerClass.activeFilterInstSignalCH2[source - 1].ProcessSample(signal_Data);
                                        }
                                    }
                                    break;
                                case 3:
                                    if (ParseM2M2headerClass.bandPassFilterPPG != null)
                                    {
                                        // Only types 3 and 6 switch to SPO2-specific state. Types
                                        // 2, 4 and 5 feed SPO2 samples into the normal instances,
                                        // and type 1 skips SPO2 streams.
                                        if (appStreamHeader == "SPO2AppStream")
                                        {
                                            if (flag == 0x01)
                                            {
                                                // SPO2 band-pass uses a separate instance set so its
                                                // state stays apart from the normal PPG stream.
                                                filteredValue =
                                                    ParseM2M2headerClass.activeFilterInstSignalCH1_SPO2[source - 1]
                                                        .ProcessSample(signal_Data);
                                            }
                                            else
                                            {
                                                filteredValue =
                                                    ParseM2M2headerClass.activeFilterInstSignalCH2_SPO2[source - 1]
                                                        .ProcessSample(signal_Data);
                                            }
                                        }
                                        else
                                        {
                                            if (flag == 0x01)
                                            {
                                                filteredValue = ParseM2M2headerClass.activeFilterInstSignalCH1[source - 1].ProcessSample(signal_Data);
                                            }
                                            else
                                            {
                                                filteredValue = ParseM2M2headerClass.activeFilterInstSignalCH2[source - 1].ProcessSample(signal_Data);
                                            }
                                        }
                                    }
                                    break;
                                case 4:
                                    // This is guarded by lowPassFilter, the object the ECG path
                                    // also uses as its type 4 filter.
                                    if (ParseM2M2headerClass.lowPassFilter != null)
                                    {
                                        if (flag == 0x01)
                                        {
                                            filteredValue = ParseM2M2headerClass.activeFilterInstSignalCH1[source - 1].ProcessSample(signal_Data);
                                        }
                                        else
                                        {
                                            filteredValue = ParseM2M2headerClass.activeFilterInstSignalCH2[source - 1].ProcessSample(signal_Data);
                                        }
                                    }
                                    break;
                                case 5:
                                    // This is guarded by bandStopFilter, the object the ECG path
                                    // also uses as its type 5 filter.
                                    if (ParseM2M2headerClass.bandStopFilter != null)
                                    {
                                        if (flag == 0x01)
                                        {
                                            filteredValue = ParseM2M2headerClass.activeFilterInstSignalCH1[source - 1].ProcessSample(signal_Data);
                                        }
                                        else
                                        {
                                            filteredValue = ParseM2M2headerClass.activeFilterInstSignalCH2[source - 1].ProcessSample(signal_Data);
                                        }
                                    }
                                    break;
                                case 6:
                                    // Type 6 runs the high-pass with two-sample priming and then
                                    // the low-pass, using the per-slot SPO2 or normal arrays. The
                                    // high-pass output is truncated to int before the low-pass
                                    // stage.
                                    if (appStreamHeader == "SPO2AppStream")
                                    {
                                        if (flag == 0x01)
                                        {
                                            // filteredValue stays a double here, unlike on the ECG
                                            // type 6 path, which casts the low-pass output to int.
                                            hpfValue = biquadfilter.frontend_biquad_stage_prime_2samples(
                                                       signal_Data,
                                                       ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_hpf_ch1_spo2_log[source - 1],
                                                       ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_hpf_ch1_spo2_log[source-1]);
                                            filteredValue = biquadfilter.raldaren_biquad_filter_process((int)hpfValue,
                                                       ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_lpf_ch1_spo2_log[source-1],
                                                       ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_lpf_ch1_spo2_log[source-1]);
                                        }
                                        else
                                        {
                                            hpfValue = biquadfilter.frontend_biquad_stage_prime_2samples(
                                                  signal_Data,
                                                  ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_hpf_ch2_spo2_log[source - 1],
                                                  ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_hpf_ch2_spo2_log[source - 1]);
                                            filteredValue = biquadfilter.raldaren_biquad_filter_process((int)hpfValue,
                                                       ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_lpf_ch2_spo2_log[source - 1],
                                                       ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_lpf_ch2_spo2_log[source-1]);
                                        }
                                    }
                                    else
                                    {
                                        if (flag == 0x01)
                                        {
                                            // Normal streams use the non-SPO2 arrays at index
                                            // source - 1. That index falls in the range prepared
                                            // by the twelve-slot set-up loop above.
                                            hpfValue = biquadfilter.frontend_biquad_stage_prime_2samples(
                                                       signal_Data,
                                                       ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_hpf_ch1_log[source - 1],
                                                       ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_hpf_ch1_log[source-1]);
                                            filteredValue = biquadfilter.raldaren_biquad_filter_process((int)hpfValue,
                                                       ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_lpf_ch1_log[source-1],
                                                       ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_lpf_ch1_log[source-1]);
                                        }
                                        else
                                        {
                                            hpfValue = biquadfilter.frontend_biquad_stage_prime_2samples(
                                                  signal_Data,
                                                  ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_hpf_ch2_log[source - 1],
                                                  ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_hpf_ch2_log[source - 1]);
                                            filteredValue = biquadfilter.raldaren_biquad_filter_process((int)hpfValue,
                                                       ref biquadfilter.raldaren_biquad_filter_state_ptr_arr_lpf_ch2_log[source - 1],
                                                       ref biquadfilter.raldaren_biquad_filter_param_ptr_arr_lpf_ch2_log[source - 1]);
                                        }
                                    }
                                    break;
                            }
                            // Only the middle field is filled; the dark and lit positions are
                            // fixed at 0.
                            filteredData_cl.Add(new PacketStructureClass.AdpdClFilter_Pair(0, filteredValue, 0));

                            // Counts filtered samples per channel, across packets.
                            if (flag == 0x01)
                            {
                                ParseM2M2headerClass.filtertapCountADPDCL_ch1++;
                            }
                            else
                            {
                                // Any flag other than 1 counts toward CH2, including flags that
                                // decode no sample.
                                ParseM2M2headerClass.filtertapCountADPDCL_ch2++;
                            }
                        }
                        #endregion
                    }
                    #endregion
                    // Restores the raw counts saved earlier, so the ECG and output paths below
                    // never see units or offsets.
                    if (ParseM2M2headerClass.MathLogged == 1)
                    {
                        if (ParseM2M2headerClass.ECGLogged == 0)
                        {
                            dark_Data = darkDataSigned;
                            signal_Data = signalDataSigned;
                            lit_Data = litDataSigned;
                        }
                    }
                    #region Filtered+Unit_ECG
                    // The ECG path applies only to non-PERSEUS devices and takes the signal value
                    // as the ECG sample.
                    if (ParseM2M2headerClass.ECGLogged == 1)
                    {
                        // With ECGLogged 1 on a PERSEUS device, nothing is added here, and the
                        // record later falls through to the PPG output shapes.
                        if (ParseM2M2headerClass.appType != ParseM2M2headerClass.PERSEUS)
                        {
                            // The raw ECG entry is added before filtering, so it always holds the
                            // decoded signal count together with the packet status.
                            adpdRepeatClass.Add(new PacketStructureClass.ECGPair(0, signal_Data, 0, status));
                            #region EcgData
                            ecg_Filter = signal_Data;

                            // With no filter type set, ecg_Filter stays equal to the raw signal,
                            // and only the unit and q offset steps apply.
                            if (ParseM2M2headerClass.filterTypeECG != 0)
                            {
                                // Types 1 to 5 use single shared ECG filter objects rather than
                                // per-slot instances, so every slot and both channels feed the
                                // same filter.
                                switch ((int)ParseM2M2headerClass.filterTypeECG)
                                {
                                    case 1:
                                        // Type 1 on ECG is both guarded by and processed through
                                        // movingAverageFilter. The PPG type 1, by contrast, checks
                                        // a separate guard and uses per-slot instances.
                                        if (ParseM2M2headerClass.movingAverageFilter != null)
                                        {
                                            ecg_Filter = ParseM2M2headerClass.movingAverageFilter.ProcessSample(signal_Data);
                                        }
                                        break;
                                    case 2:
                                        if (ParseM2M2headerClass.delayFilter != null)
                                        {
                                            ecg_Filter = ParseM2M2headerClass.delayFilter.ProcessSample(signal_Data);
                                        }
                                        break;
                                    case 3:
                                        if (ParseM2M2headerClass.bandPassFilter != null)
                                        {
                                            // bandPassFilter here is a different member from
                                            // bandPassFilterPPG, which guards the PPG type 3 path.
                                            ecg_Filter = ParseM2M2headerClass.bandPassFilter.ProcessSample(signal_Data);
                                        }
                                        break;
                                    case 4:
                                        if (ParseM2M2headerClass.lowPassFilter != null)
                                        {
                                            ecg_Filter = ParseM2M2headerClass.lowPassFilter.ProcessSample(signal_Data);
                                        }
                                        break;
                                    case 5:
                                        if (ParseM2M2headerClass.bandStopFilter != null)
                                        {
                                            ecg_Filter = ParseM2M2headerClass.bandStopFilter.ProcessSample(signal_Data);
                                        }
                                        break;
                                    // The ECG biquad result is cast to int, dropping its fraction
                                    // before the unit conversion.
                                    case 6:
                                        // This uses the single ECG biquad state set up in the
                                        // non-PERSEUS branch above.
                                        hpfValue = biquadfilterECG.frontend_biquad_stage_prime_2samples(
                                           signal_Data,
                                           ref biquadfilterECG.raldaren_biquad_filter_state_ptr_t_hpf_log,
                                           ref biquadfilterECG.raldaren_biquad_filter_param_ptr_t_hpf_log);
                                        //LPF
                                        ecg_Filter = (int)biquadfilterECG.raldaren_biquad_filter_process((int)hpfValue,
                                                ref biquadfilterECG.raldaren_biquad_filter_state_ptr_t_lpf_log,
                                                ref biquadfilterECG.raldaren_biquad_filter_param_ptr_t_lpf_log);
                                        break;
                                }

                                // The sample counter runs across packets. Samples stay flagged as
                                // filtered until the count reaches filterTapECG, which is the
                                // filter warm-up period.
                                ParseM2M2headerClass.filtertapCount++;
                                // For example, with filterTapECG at 10, counts 1 to 9 set the flag
                                // and counts 10 onward clear it. This method never resets the
                                // counter, so the warm-up happens once per session.
                                if (ParseM2M2headerClass.filterTapECG > ParseM2M2headerClass.filtertapCount)
                                    ParseM2M2headerClass.isFilteredSamples = true;
                                else
                                    ParseM2M2headerClass.isFilteredSamples = false;

                                // This is appended even for flagged warm-up samples; only the q
                                // offset output skips them.
                                ECG_Filter.Add(new PacketStructureClass.ECGUnitPair(0, ecg_Filter, status));

                            }

                            // The unit conversion is applied to the filtered value when filtering
                            // ran, and otherwise to the raw value.
                            if (ParseM2M2headerClass.unitTypeECG != 0)
                            {
                                // The ECG unit value stays a double with no int cast, unlike the
                                // PPG unit values above.
                                ecg_Filter = UVCalculation.CalculateuVParameters(ecg_Filter, source.ToString(), flag);
                                ECG_Unit.Add(new PacketStructureClass.ECGUnitPair(0, ecg_Filter, status));
                            }

                            if (ParseM2M2headerClass.is_QoffsetEnabled)
                            {
                                // Without an ECG filter type, the tap counter does not run, so
                                // this flag keeps whatever value it last had.
                                if (!ParseM2M2headerClass.isFilteredSamples)
                                {
                                    // signal_Data - dataS recovers the q offset amount subtracted
                                    // earlier, and that amount is then removed from the filtered
                                    // or converted value. For example, signal 1000 and dataS 980
                                    // give an offset of 20, so a filtered value of 500 becomes
                                    // 480.
                                    maxSignalQoffset = signal_Data - dataS;
                                    // dataS is overwritten with the ECG result, so a following
                                    // sample whose source matches no q offset case reuses this
                                    // value.
                                    dataS = ecg_Filter - maxSignalQoffset;
                                    // There is one entry per unflagged sample. With filterTapECG
                                    // at 10, the first nine samples of the session never appear
                                    // here.
                                    ecgdataQoffset.Add(new PacketStructureClass.EcgQoffset_Pair(dataS));
                                }
                            }
                            #endregion
                        }
                    }
                    #endregion
                    // Impulse packets output only impulse values; other packets output
                    // dark/signal/lit triples.
                    if (IR_Mode == 0x01)
                    {
                        // There is one entry per iteration, so the Adpddata_I array holds
                        // impulseCount entries.
                        adpdDataClass_I.Add(new PacketStructureClass.AdpdCl_Impulse_Pair(impulseMode));
                    }
                    else
                    {
                        // After the restore these are raw counts, even when the statistics lists
                        // received offset or microvolt values.
                        adpdDataClass.Add(new PacketStructureClass.AdpdCl_Pair(dark_Data, signal_Data, lit_Data));
                    }
                }
                // The ECG record shape depends on whether filtering, units and q offset are
                // enabled. Each present list becomes an extra property beside the raw ECG array.
                if (ParseM2M2headerClass.ECGLogged == 1 && ParseM2M2headerClass.appType != ParseM2M2headerClass.PERSEUS)
                {
                    // Eight ECG shapes come from three flags. The ECG array is identical in all of
                    // them; only the trailing filtered, unit and q offset serializer outputs vary.
                    if (ParseM2M2headerClass.filterTypeECG == 0)
                    {
                        if (ParseM2M2headerClass.unitTypeECG != 0)
                        {
                            // With filterTypeECG at 0, ECG_Filter stays empty and is not
                            // serialized. Units and q offset are both included.
                            if (ParseM2M2headerClass.is_QoffsetEnabled)
                            {
                                // The first array element holds seqno, the second holds channel,
                                // timestamp and count, and then one object follows per sample.
                                serializedResponsePacket =
                              new JObject
                              (new JProperty("ECGStream",
                              new JObject(
                                  SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.ADPDCL),
                                  new JProperty("Source", source.ToString()),
                                  new JProperty("ECG",
                                      new JArray(
                                          new JObject(
                                              new JProperty("seqno", seqNum.ToString())),
                                                  new JObject(
                                                      new JProperty("Channel_num", flag), new JProperty("Timestamp", unitTickCounter),
                                                      new JProperty("Sample_num", sampleCount_ADPCL)),
                                                  (adpdRepeatClass.Select(ecgData => new JObject(
                                                  new JProperty("ECG_RawData", ecgData.Value),
                                                  new JProperty("HR", ecgData.HR)))))),
                                  SerializeUnitPacket(ECG_Unit), SerializeQoffsetPacket(ecgdataQoffset))));
                            }
                            else
                            {
                                // This shape has units without q offset, so only
                                // SerializeUnitPacket follows the ECG array.
                                serializedResponsePacket =
                              new JObject
                              (new JProperty("ECGStream",
                              new JObject(
                                  SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.ADPDCL),
                                  new JProperty("Source", source.ToString()),
                                  new JProperty("ECG",
                                      new JArray(
                                          new JObject(
                                              new JProperty("seqno", seqNum.ToString())),
                                                  new JObject(
                                                      new JProperty("Channel_num", flag), new JProperty("Timestamp", unitTickCounter),
                                                      new JProperty("Sample_num", sampleCount_ADPCL)),
                                                  (adpdRepeatClass.Select(ecgData => new JObject(
                                                  new JProperty("ECG_RawData", ecgData.Value),
                                                  new JProperty("HR", ecgData.HR)))))),
                                   SerializeUnitPacket(ECG_Unit))));
                            }
                        }
                        else
                        {
                            // With neither filtering nor units, each q offset value equals the raw
                            // signal minus its slot's q offset amount.
                            if (ParseM2M2headerClass.is_QoffsetEnabled)
                            {
                                serializedResponsePacket =
                                        new JObject
                                        (new JProperty("ECGStream",
                                        new JObject(
                                            SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.ADPDCL),
                                            new JProperty("Source", source.ToString()),
                                            new JProperty("ECG",
                                                new JArray(
                                                    new JObject(
                                                        new JProperty("seqno", seqNum.ToString())),
                                                            new JObject(
                                                                new JProperty("Channel_num", flag), new JProperty("Timestamp", unitTickCounter),
                                                                new JProperty("Sample_num", sampleCount_ADPCL)),
                                                            (adpdRepeatClass.Select(ecgData => new JObject(
                                                            new JProperty("ECG_RawData", ecgData.Value),
                                                            new JProperty("HR", ecgData.HR)))))),
                                        SerializeQoffsetPacket(ecgdataQoffset))));
                            }
                            else
                            {
                                // This is the plainest ECG record: the raw packet, Source and the
                                // ECG array only.
                                serializedResponsePacket =
                              new JObject
                              (new JProperty("ECGStream",
                              new JObject(
                                  SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.ADPDCL),
                                  new JProperty("Source", source.ToString()),
                                  new JProperty("ECG",
                                      new JArray(
                                          new JObject(
                                              new JProperty("seqno", seqNum.ToString())),
                                                  new JObject(
                                                      new JProperty("Channel_num", flag), new JProperty("Timestamp", unitTickCounter),
                                                      new JProperty("Sample_num", sampleCount_ADPCL)),
                                                  (adpdRepeatClass.Select(ecgData => new JObject(
                                                  new JProperty("ECG_RawData", ecgData.Value),
                                                  new JProperty("HR", ecgData.HR)))))))));
                            }
                        }
                    }
                    else
                    {
                        // With an ECG filter set, SerializeFilteredPacket(ECG_Filter) is always
                        // included, followed by the optional unit and q offset parts.
                        if (ParseM2M2headerClass.unitTypeECG != 0)
                        {
                            if (ParseM2M2headerClass.is_QoffsetEnabled)
                            {
                                serializedResponsePacket =
                              new JObject
                              (new JProperty("ECGStream",
                              new JObject(
                                  SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.ADPDCL),
                                  new JProperty("Source", source.ToString()),
                                  new JProperty("ECG",
                                      new JArray(
                                          new JObject(
                                              new JProperty("seqno", seqNum.ToString())),
                                                  new JObject(
                                                      new JProperty("Channel_num", flag), new JProperty("Timestamp", unitTickCounter),
                                                      new JProperty("Sample_num", sampleCount_ADPCL)),
                                                  (adpdRepeatClass.Select(ecgData => new JObject(
                                                  new JProperty("ECG_RawData", ecgData.Value),
                                                  new JProperty("HR", ecgData.HR)))))),
                                  SerializeFilteredPacket(ECG_Filter),
                                  SerializeUnitPacket(ECG_Unit), SerializeQoffsetPacket(ecgdataQoffset))));
                            }
                            else
                            {
                                // This shape has filtering and units but no q offset part.
                                serializedResponsePacket =
                              new JObject
                              (new JProperty("ECGStream",
                              new JObject(
                                  SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.ADPDCL),
                                  new JProperty("Source", source.ToString()),
                                  new JProperty("ECG",
                                      new JArray(
                                          new JObject(
                                              new JProperty("seqno", seqNum.ToString())),
                                                  new JObject(
                                                      new JProperty("Channel_num", flag), new JProperty("Timestamp", unitTickCounter),
                                                      new JProperty("Sample_num", sampleCount_ADPCL)),
                                                  (adpdRepeatClass.Select(ecgData => new JObject(
                                                  new JProperty("ECG_RawData", ecgData.Value),
                                                  new JProperty("HR", ecgData.HR)))))),
                                  SerializeFilteredPacket(ECG_Filter),
                                  SerializeUnitPacket(ECG_Unit))));
                            }
                        }
                        else
                        {
                            // This shape has filtering and q offset but no unit part. The q offset
                            // values were computed from the filtered value.
                            if (ParseM2M2headerClass.is_QoffsetEnabled)
                            {
                                serializedResponsePacket =
                              new JObject
                              (new JProperty("ECGStream",
                              new JObject(
                                  SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.ADPDCL),
                                  new JProperty("Source", source.ToString()),
                                  new JProperty("ECG",
                                      new JArray(
                                          new JObject(
                                              new JProperty("seqno", seqNum.ToString())),
                                                  new JObject(
                                                      new JProperty("Channel_num", flag), new JProperty("Timestamp", unitTickCounter),
                                                      new JProperty("Sample_num", sampleCount_ADPCL)),
                                                  (adpdRepeatClass.Select(ecgData => new JObject(
                                                  new JProperty("ECG_RawData", ecgData.Value),
                                                  new JProperty("HR", ecgData.HR)))))),
                                  SerializeFilteredPacket(ECG_Filter), SerializeQoffsetPacket(ecgdataQoffset))));
                            }
                            else
                            {
                                // This shape has filtering only, so the filtered list follows the
                                // ECG array.
                                serializedResponsePacket =
                              new JObject
                              (new JProperty("ECGStream",
                              new JObject(
                                  SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.ADPDCL),
                                  new JProperty("Source", source.ToString()),
                                  new JProperty("ECG",
                                      new JArray(
                                          new JObject(
                                              new JProperty("seqno", seqNum.ToString())),
                                                  new JObject(
                                                      new JProperty("Channel_num", flag), new JProperty("Timestamp", unitTickCounter),
                                                      new JProperty("Sample_num", sampleCount_ADPCL)),
                                                  (adpdRepeatClass.Select(ecgData => new JObject(
                                                  new JProperty("ECG_RawData", ecgData.Value),
                                                  new JProperty("HR", ecgData.HR)))))),
                                  SerializeFilteredPacket(ECG_Filter))));
                            }
                        }
                    }
                }
                else
                {
                    // PPG records add a qoffset array only when q offset is on and impulse mode is
                    // off. Lit fields appear only when is_LitSupported is set.
                    if (ParseM2M2headerClass.is_QoffsetEnabled)
                    {
                        // impulseSize reports fs, the recombined width nibbles. Sample_num reports
                        // the count byte.
                        if (IR_Mode == 0x01)
                        {
                            // Sample_num is the packet's count byte, not the number of impulse
                            // entries, which is this count times impulseSize.
                            serializedResponsePacket =
                       new JObject
                       (new JProperty("ADPDCLAppStream",
                       new JObject(
                           SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.ADPDCL),
                           new JProperty("Source", source.ToString()),
                           new JProperty("ADPDCL",
                               new JArray(
                                   new JObject(
                                       new JProperty("seqno", seqNum.ToString())),
                                           new JObject(
                                               new JProperty("Channel_num", flag),
                                               new JProperty("Timestamp", unitTickCounter),
                                               new JProperty("Sample_num", sampleCount_ADPCL),
                                               new JProperty("impulseMode", IR_Mode),
                                               new JProperty("impulseSize", fs)),
                                       (adpdDataClass_I.Select(adpdcl_data => new JObject(
                                           new JProperty("Adpddata_I", adpdcl_data.impulse_Cl)))))),
                           SerializeADPDCLUnitData(unitData_cl),
                           SerializeADPDCLFilteredData(filteredData_cl))));
                        }
                        else
                        {
                            // Lit support decides both the per-sample Adpddata_L field and the
                            // qoffsetL field.
                            if(ParseM2M2headerClass.is_LitSupported)
                            {
                                serializedResponsePacket =
                    new JObject
                    (new JProperty("ADPDCLAppStream",
                    new JObject(
                        SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.ADPDCL),
                        new JProperty("Source", source.ToString()),
                        new JProperty("ADPDCL",
                            new JArray(
                                new JObject(
                                    new JProperty("seqno", seqNum.ToString())),
                                        new JObject(
                                            new JProperty("Channel_num", flag),
                                            new JProperty("Timestamp", unitTickCounter),
                                            new JProperty("impulseMode", IR_Mode),
                                            new JProperty("Sample_num", sampleCount_ADPCL)),
                                        (adpdDataClass.Select(adpdcl_data => new JObject(
                                            new JProperty("Adpddata_D", adpdcl_data.dark_Cl),
                                            new JProperty("Adpddata_S", adpdcl_data.signal_Cl),
                                            new JProperty("Adpddata_L", adpdcl_data.lit_Cl)))))),
                        new JProperty("qoffset",
                                                 new JArray(adpdClassQoffset.Select(adpdcl_qoffset => new JObject(
                                                  new JProperty("qoffsetD", adpdcl_qoffset.darkQoffset),
                                                  new JProperty("qoffsetS", adpdcl_qoffset.signalQoffset),
                                                  new JProperty("qoffsetL", adpdcl_qoffset.litQoffset))))),
                        SerializeADPDCLUnitData(unitData_cl),
                        SerializeADPDCLFilteredData(filteredData_cl))));
                            }
                            else
                            {
                                // Without lit support, both the sample objects and the qoffset
                                // objects carry only the dark and signal fields.
                                serializedResponsePacket =
                    new JObject
                    (new JProperty("ADPDCLAppStream",
                    new JObject(
                        SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.ADPDCL),
                        new JProperty("Source", source.ToString()),
                        new JProperty("ADPDCL",
                            new JArray(
                                new JObject(
                                    new JProperty("seqno", seqNum.ToString())),
                                        new JObject(
                                            new JProperty("Channel_num", flag),
                                            new JProperty("Timestamp", unitTickCounter),
                                            new JProperty("impulseMode", IR_Mode),
                                            new JProperty("Sample_num", sampleCount_ADPCL)),
                                        (adpdDataClass.Select(adpdcl_data => new JObject(
                                            new JProperty("Adpddata_D", adpdcl_data.dark_Cl),
                                            new JProperty("Adpddata_S", adpdcl_data.signal_Cl)))))),
                        new JProperty("qoffset",
                                                 new JArray(adpdClassQoffset.Select(adpdcl_qoffset => new JObject(
                                                  new JProperty("qoffsetD", adpdcl_qoffset.darkQoffset),
                                                  new JProperty("qoffsetS", adpdcl_qoffset.signalQoffset))))),
                        SerializeADPDCLUnitData(unitData_cl),
                        SerializeADPDCLFilteredData(filteredData_cl))));
                            }

                        }
                    }
                    else
                    {
                        // Without q offset, impulse records have the same shape as in the q offset
                        // case, since that case also omits the qoffset array.
                        if (IR_Mode == 0x01)
                        {
                            serializedResponsePacket =
                       new JObject
                       (new JProperty("ADPDCLAppStream",
                       new JObject(
                           SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.ADPDCL),
                           new JProperty("Source", source.ToString()),
                           new JProperty("ADPDCL",
                               new JArray(
                                   new JObject(
                                       new JProperty("seqno", seqNum.ToString())),
                                           new JObject(
                                               new JProperty("Channel_num", flag),
                                               new JProperty("Timestamp", unitTickCounter),
                                               new JProperty("Sample_num", sampleCount_ADPCL),
                                               new JProperty("impulseMode", IR_Mode),
                                               new JProperty("impulseSize", fs)),
                                       (adpdDataClass_I.Select(adpdcl_data => new JObject(
                                           new JProperty("Adpddata_I", adpdcl_data.impulse_Cl)))))),
                           SerializeADPDCLUnitData(unitData_cl),
                           SerializeADPDCLFilteredData(filteredData_cl))));
                        }
                        else
                        {
                            // The two non-impulse shapes without q offset differ only in the
                            // Adpddata_L field and in the top-level key.
                            if (ParseM2M2headerClass.is_LitSupported)
                            {
                                serializedResponsePacket =
                    new JObject
                    (new JProperty("ADPDCLAppStream",
                    new JObject(
                        SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.ADPDCL),
                        new JProperty("Source", source.ToString()),
                        new JProperty("ADPDCL",
                            new JArray(
                                new JObject(
                                    new JProperty("seqno", seqNum.ToString())),
                                        new JObject(
                                            new JProperty("Channel_num", flag),
                                            new JProperty("Timestamp", unitTickCounter),
                                            new JProperty("Sample_num", sampleCount_ADPCL),
                                            new JProperty("impulseMode", IR_Mode)),
                                        (adpdDataClass.Select(adpdcl_data => new JObject(
                                            new JProperty("Adpddata_D", adpdcl_data.dark_Cl),
                                            new JProperty("Adpddata_S", adpdcl_data.signal_Cl),
                                            new JProperty("Adpddata_L", adpdcl_data.lit_Cl)))))),
                        SerializeADPDCLUnitData(unitData_cl),
                        SerializeADPDCLFilteredData(filteredData_cl))));
                            }
                            else
                            {
                                // This branch alone uses appStreamHeader as the top key, so SPO2
                                // packets without lit support are labelled by their stream name
                                // rather than ADPDCLAppStream.
                                serializedResponsePacket =
                    new JObject
                    (new JProperty(appStreamHeader,
                    new JObject(
                        SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.ADPDCL),
                        new JProperty("Source", source.ToString()),
                        new JProperty("ADPDCL",
                            new JArray(
                                new JObject(
                                    new JProperty("seqno", seqNum.ToString())),
                                        new JObject(
                                            new JProperty("Channel_num", flag),
                                            new JProperty("Timestamp", unitTickCounter),
                                            new JProperty("Sample_num", sampleCount_ADPCL),
                                            new JProperty("impulseMode", IR_Mode)),
                                        (adpdDataClass.Select(adpdcl_data => new JObject(
                                            new JProperty("Adpddata_D", adpdcl_data.dark_Cl),
                                            new JProperty("Adpddata_S", adpdcl_data.signal_Cl)))))),
                        SerializeADPDCLUnitData(unitData_cl),
                        SerializeADPDCLFilteredData(filteredData_cl))));
                            }

                        }
                    }

                }
                // The epoch check is repeated after the loop so the flag reflects this packet's
                // timestamp for whatever reads it next. ECG is checked only when an ECG filter is
                // set, and PPG only when a PPG filter is set.
                if (ParseM2M2headerClass.ECGLogged == 1 && ParseM2M2headerClass.appType != ParseM2M2headerClass.PERSEUS)
                {
                    // The ECG case is tested with the same condition as the output choice, so a
                    // PERSEUS device with ECGLogged 1 is checked here under its PPG filter
                    // setting.
                    if (ParseM2M2headerClass.filterTypeECG != 0)
                    {
                        #region BelowZeroSample
                        // For ECG, the next packet's first sample recomputes the flag from the tap
                        // count before the q offset step reads it. This value is therefore what
                        // holds between packets.
                        epochtime_ms = ParseM2M2headerClass.GetEpochDeltaTime(unitTickCounter);
                        if (epochtime_ms < 0)
                            ParseM2M2headerClass.isFilteredSamples = true;
                        else
                            ParseM2M2headerClass.isFilteredSamples = false;
                        #endregion
                    }
                }
                else
                {
                    if (ParseM2M2headerClass.filterTypePPG != 0)
                    {
                        #region BelowZeroSample
                        // For PPG, the next packet recomputes the flag at its start whenever
                        // ECGLogged is not 1, so this value holds only until then.
                        epochtime_ms = ParseM2M2headerClass.GetEpochDeltaTime(unitTickCounter);
                        if (epochtime_ms < 0)
                            ParseM2M2headerClass.isFilteredSamples = true;
                        else
                            ParseM2M2headerClass.isFilteredSamples = false;
                        #endregion
                    }
                }
            }
            catch (Exception re)
            {
                // Any failure, such as a short payload, a bad source index or a bad setting, is
                // only logged. The method then returns null, and the shared lists may keep part of
                // this packet.
                Console.WriteLine(re.Message);
            }
            return serializedResponsePacket;
        }
        #endregion Parse_RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_Stream
    }
}
