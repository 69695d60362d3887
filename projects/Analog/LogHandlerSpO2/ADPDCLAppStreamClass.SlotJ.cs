/*
 * Turns one JSON log line of slot J ADPD data into rows in CSV files, one file for channel 1 and
 * one for channel 2. After deserializing, element 0 of the ADPDCL list supplies the sequence
 * number, element 1 the timestamp, mode, sample count and channel, and elements from index 2 on
 * hold samples. The first line seen for each channel opens that channel's writer and writes its
 * header, controlled by the init flags. Previous timestamps, previous packet numbers and
 * packet-loss counters persist in fields between calls, separately for each channel.
 */
using System;
using System.Linq;
using CsvHelper;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace LogHandlerSpO2
{
    public partial class ADPDCLAppStreamClass
    {
        /// <summary>
        /// Requires at least two ADPDCL elements, since ElementAt(1) throws otherwise.
        /// output_csv_path is used only by the call that opens a channel's file.
        /// </summary>
        public void Parse_ADPDCLAppStream10(string p_jsonline, string output_csv_path)
        {
            RootObject_ADPDInfo jline = JsonConvert.DeserializeObject<RootObject_ADPDInfo>(p_jsonline);
            ADPDCL utildata1 = jline.ADPDCLAppStream.ADPDCL.ElementAt(1);
            short? tmpimpulse10 = utildata1.impulseMode;
            int impulseSize = 0;
            if (tmpimpulse10 == 1)
            {
                // Read only in impulse mode, and .Value throws if impulseSize is null there. In
                // other modes impulseSize stays 0.
                impulseSize = (utildata1.impulseSize).Value;

            }
            int? sample_num = utildata1.sample_num;

            // Defaults of 0 are what get written whenever the optional Qoffset, UnitData or
            // FilteredData arrays are absent or switched off.
            double? ev_d = 0, ev_s = 0, ev_l = 0, ev_adpd = 0, ev_adpd_ch2 = 0;
            double? epoch_d = 0, epoch_s = 0, epoch_l = 0, epoch_adpd = 0, epoch_adpd_ch2 = 0;
            double? filtered_d = 0, filtered_s = 0, filtered_l = 0;

            //Q,Offset
            if (jline.ADPDCLAppStream.Qoffset != null)
            {
                // Seeds the offsets from element 0; the channel loops below overwrite them per
                // sample when QoffsetStatus is 1.
                Qoffset Qoffset_currentobject = jline.ADPDCLAppStream.Qoffset.ElementAt(0);
                ev_d = Qoffset_currentobject.QoffsetD;
                ev_s = Qoffset_currentobject.QoffsetS;
                ev_l = Qoffset_currentobject.QoffsetL;
            }
            //Filtered Data
            if (CommonLogSystem.PPGFilterType != (int)PPGFILTERSTYPE.FILTERED_NONE)
            {
                // Both the null check and the Count check are needed, because ElementAt(0) on an
                // empty list throws.
                if (jline.ADPDCLAppStream.FilteredData != null && jline.ADPDCLAppStream.FilteredData.Count != 0)
                {
                    UnitData FilteredData_currentobject =
                        jline.ADPDCLAppStream.FilteredData.ElementAt(0);
                    filtered_d = FilteredData_currentobject.Adpddata_D;
                    filtered_s = FilteredData_currentobject.Adpddata_S;
                    filtered_l = FilteredData_currentobject.Adpddata_L;
                }
            }

            // Only channel numbers 1 and 2 produce output; any other value leaves the line
            // unwritten.
            if (utildata1.Channel_num == 1)
            {
                // The file name suffix comes from the first channel-1 line's impulse mode, so
                // later lines in the other mode still write into that same file.
                if (is_adpdcl_initial10 == true)
                {
                    // Index 9 is the entry in the shared check arrays that this method sets for
                    // slot J.
                    slot_check[9] = true;
                    is_adpdcl_initial10 = false;
                    if (tmpimpulse10 == 1)
                    {
                        ADPDCL10_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, this.Packet_nameJ + "_Impulse");
                        impulseMode_check[9] = true;
                    }
                    else
                    {
                        ADPDCL10_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, this.Packet_nameJ + "Channel1");
                        impulseMode_check[9] = false;
                    }
                    // Header order is date/time, "SLOT J", "Ch1", then a column row. Impulse mode
                    // gets the same two-column row whether or not Qoffset is on.
                    this.DataTimeWriter(ADPDCL10_Info);
                    ADPDCL10_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT J");
                    ADPDCL10_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch1");
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (tmpimpulse10 == 1)
                            ADPDCL10_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Impulse");
                        else
                            this.Channel1WriterHeaderQoffset(ADPDCL10_Info);
                    }
                    else
                    {
                        if (tmpimpulse10 == 1)
                            ADPDCL10_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Impulse");
                        else
                            this.Channel1WriterHeader(ADPDCL10_Info);
                    }

                }
                // Every sample in the line shares this one sequence number and timestamp.
                ADPDCL utildata = jline.ADPDCLAppStream.ADPDCL.ElementAt(0);
                int ADPD_Packet = Convert.ToInt32(utildata.seqno);
                utildata = jline.ADPDCLAppStream.ADPDCL.ElementAt(1);
                double timestamp = Convert.ToDouble(utildata.timestamp);
                //Impulse Mode
                if (tmpimpulse10 == 1)
                {
                    // Gap and loss are computed only once a previous timestamp exists, so the
                    // first packet leaves ts_diff_adpd_slotJ unchanged. Example: previous packet
                    // 10, current 13 gives a diff of 3 and adds 2 lost. An equal or lower seqno
                    // adds nothing.
                    if (adpdSlotJ_PrevTS != 0)
                    {
                        this.ts_diff_adpd_slotJ = timestamp - adpdSlotJ_PrevTS;
                        adpdPacketDiff = ADPD_Packet - this.adpdJ_PrevPacket;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotJ_Packetlost += (adpdPacketDiff - 1);
                        }
                    }

                    Common_Packetstructer.TickCalculation(timestamp, this.ts_diff_adpd_slotJ);
                    ev_adpd = ParseM2M2headerClass.GetEpochDeltaTime(timestamp);
                    String data = "";
                    // Starts at 2 to skip the two header elements. Each outer pass writes one row
                    // of impulseSize values; with sample_num 2 and impulseSize 3, row one takes
                    // elements 2 to 4 and row two takes elements 5 to 7. A null sample_num makes
                    // the loop condition false, so no rows are written.
                    int sample_size_count = 2;
                    int temp_sample_size = 0;

                    for (int adpd_temp_index = 0; adpd_temp_index < sample_num; adpd_temp_index++)
                    {
                        temp_sample_size = sample_size_count;
                        // Every row of a line begins with the same epoch delta, because the
                        // timestamp is per line.
                        data = String.Format("{0,5},\t", ev_adpd);
                        ADPDCL10_Info.FileCsvWrite.Write(data);
                        data = "";
                        for (; sample_size_count < temp_sample_size + impulseSize; sample_size_count++)
                        {
                            // Stops at the end of the list, leaving that row with fewer than
                            // impulseSize values but still ending it with a newline.
                            if (sample_size_count >= jline.ADPDCLAppStream.ADPDCL.Count)
                            {
                                break;
                            }
                            utildata1 = jline.ADPDCLAppStream.ADPDCL.ElementAt(sample_size_count);
                            data = data + (utildata1.adpddata_I).ToString() + ",\t";

                        }
                        ADPDCL10_Info.FileCsvWrite.Write(data + Environment.NewLine);

                    }
                    // Updated once per line, after all rows are written.
                    adpdSlotJ_PrevTS = timestamp;
                    this.adpdJ_PrevPacket = ADPD_Packet;
                }
                else
                {
                    // Each element from index 2 is one sample, and the Qoffset, UnitData and
                    // FilteredData arrays are read at adpdimpulse - 2. Any of those arrays that is
                    // present must be at least as long as the sample count, or ElementAt throws.
                    for (int adpdimpulse = 2; adpdimpulse < jline.ADPDCLAppStream.ADPDCL.Count; adpdimpulse++)
                    {
                        if (PMSystemClass.QoffsetStatus == 1 && jline.ADPDCLAppStream.Qoffset != null)
                        {
                            Qoffset qoffset_currentobject = jline.ADPDCLAppStream.Qoffset.ElementAt(adpdimpulse - 2);
                            ev_d = qoffset_currentobject.QoffsetD;
                            ev_s = qoffset_currentobject.QoffsetS;
                            ev_l = qoffset_currentobject.QoffsetL;
                        }
                        // Epoch values are replaced only when the ECG unit type is not ADC and
                        // UnitData exists; otherwise they keep their last value or 0.
                        if (CommonLogSystem.ECGUnitType != (int)ECGUNITTYPE.ECG_ADC && jline.ADPDCLAppStream.UnitData != null)
                        {
                            UnitData utvar = jline.ADPDCLAppStream.UnitData.ElementAt(adpdimpulse - 2);
                            epoch_d = utvar.Adpddata_D;
                            epoch_s = utvar.Adpddata_S;
                            epoch_l = utvar.Adpddata_L;
                        }
                        if (CommonLogSystem.PPGFilterType != (int)PPGFILTERSTYPE.FILTERED_NONE)
                        {
                            if (jline.ADPDCLAppStream.FilteredData != null && jline.ADPDCLAppStream.FilteredData.Count != 0)
                            {
                                UnitData FilteredData_currentobject =
                                    jline.ADPDCLAppStream.FilteredData.ElementAt(adpdimpulse - 2);
                                filtered_d = FilteredData_currentobject.Adpddata_D;
                                filtered_s = FilteredData_currentobject.Adpddata_S;
                                filtered_l = FilteredData_currentobject.Adpddata_L;
                            }
                        }
                        utildata = jline.ADPDCLAppStream.ADPDCL.ElementAt(adpdimpulse);
                        if (adpdSlotJ_PrevTS != 0)
                        {
                            this.ts_diff_adpd_slotJ = timestamp - adpdSlotJ_PrevTS;
                            adpdPacketDiff = ADPD_Packet - this.adpdJ_PrevPacket;
                            if (adpdPacketDiff > 1)
                            {
                                adpdSlotJ_Packetlost += (adpdPacketDiff - 1);
                            }
                        }
                        // The tick result is not used here.
                        Common_Packetstructer.TickCalculation(timestamp, this.ts_diff_adpd_slotJ);
                        ev_adpd = ParseM2M2headerClass.GetEpochDeltaTime(timestamp);
                        // Writes one row of the channel-1 file. It holds the epoch delta, the raw
                        // D/S/L values, the offsets, the unit values, epoch_adpd and the filtered
                        // values.
                        Channel1Writer(ADPDCL10_Info, ev_adpd, utildata.adpddata_D, utildata.adpddata_S, utildata.adpddata_L,
                                       ev_d, ev_s, ev_l, epoch_d, epoch_s, epoch_l, epoch_adpd,
                                       filtered_d, filtered_s, filtered_l);
                        adpdSlotJ_PrevTS = timestamp;
                        this.adpdJ_PrevPacket = ADPD_Packet;
                    }
                }
            
            }
            else if (utildata1.Channel_num == 2)
            {
                // The channel-2 file has a fixed name, no impulse handling, and one header
                // regardless of QoffsetStatus.
                if (is_adpdcl_initial10a == true)
                {
                    channel2_check[9] = true;
                    is_adpdcl_initial10a = false;
                    ADPDCL10a_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_path: output_csv_path,
                                                         file_name: this.Packet_nameJ + "Channel2");
                    this.DataTimeWriter(ADPDCL10a_Info);
                    ADPDCL10a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT J");
                    ADPDCL10a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch2");
                    this.Channel2WriterHeader(ADPDCL10a_Info);
                }
                // Same extraction as channel 1, but it feeds the separate _Ch2 fields, so the two
                // channels track gaps and losses independently. adpdPacketDiff is shared by both
                // channels and is simply overwritten each time.
                ADPDCL utildata1a = jline.ADPDCLAppStream.ADPDCL.ElementAt(0);
                int ADPD_Packet_ch2 = Convert.ToInt32(utildata1a.seqno);
                utildata1a = jline.ADPDCLAppStream.ADPDCL.ElementAt(1);
                double timestamp_ch2 = Convert.ToDouble(utildata1a.timestamp);

                for (int adpdimpulse = 2; adpdimpulse < jline.ADPDCLAppStream.ADPDCL.Count; adpdimpulse++)
                {
                    if (PMSystemClass.QoffsetStatus == 1 && jline.ADPDCLAppStream.Qoffset != null)
                    {
                        Qoffset qoffset_currentobject = jline.ADPDCLAppStream.Qoffset.ElementAt(adpdimpulse - 2);
                        ev_d = qoffset_currentobject.QoffsetD;
                        ev_s = qoffset_currentobject.QoffsetS;
                        ev_l = qoffset_currentobject.QoffsetL;
                    }
                    if (CommonLogSystem.ECGUnitType != (int)ECGUNITTYPE.ECG_ADC && jline.ADPDCLAppStream.UnitData != null)
                    {
                        UnitData utvar = jline.ADPDCLAppStream.UnitData.ElementAt(adpdimpulse - 2);
                        epoch_d = utvar.Adpddata_D;
                        epoch_s = utvar.Adpddata_S;
                        epoch_l = utvar.Adpddata_L;
                    }
                    if (CommonLogSystem.PPGFilterType != (int)PPGFILTERSTYPE.FILTERED_NONE)
                    {
                        if (jline.ADPDCLAppStream.FilteredData != null && jline.ADPDCLAppStream.FilteredData.Count != 0)
                        {
                            UnitData FilteredData_currentobject =
                                jline.ADPDCLAppStream.FilteredData.ElementAt(adpdimpulse - 2);
                            filtered_d = FilteredData_currentobject.Adpddata_D;
                            filtered_s = FilteredData_currentobject.Adpddata_S;
                            filtered_l = FilteredData_currentobject.Adpddata_L;
                        }
                    }
                    utildata1a = jline.ADPDCLAppStream.ADPDCL.ElementAt(adpdimpulse);
                    // As with channel 1, only the first sample of a line sees a nonzero gap once
                    // the previous timestamp is set.
                    if (adpdSlotJ_PrevTS_Ch2 != 0)
                    {
                        this.ts_diff_adpd_slotJ_Ch2 = timestamp_ch2 - adpdSlotJ_PrevTS_Ch2;
                        adpdPacketDiff = ADPD_Packet_ch2 - this.adpdJ_PrevPacket_Ch2;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotJ_Packetlost_Ch2 += (adpdPacketDiff - 1);
                        }
                    }
                    Common_Packetstructer.TickCalculation(timestamp_ch2, this.ts_diff_adpd_slotJ_Ch2);
                    ev_adpd_ch2 = ParseM2M2headerClass.GetEpochDeltaTime(timestamp_ch2);


                    // Passes epoch_adpd_ch2, which is 0 throughout this method.
                    Channel2Writer(ADPDCL10a_Info, ev_adpd_ch2, utildata1a.adpddata_D, utildata1a.adpddata_S, utildata1a.adpddata_L,
                                  ev_d, ev_s, ev_l, epoch_d, epoch_s, epoch_l, epoch_adpd_ch2,
                                  filtered_d, filtered_s, filtered_l);

                    // Stored per sample so the next line's first sample measures its gap from this
                    // line.
                    adpdSlotJ_PrevTS_Ch2 = timestamp_ch2;
                    this.adpdJ_PrevPacket_Ch2 = ADPD_Packet_ch2;
                }

            }
        }
    }
}
