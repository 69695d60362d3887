/*
 * Turns one JSON line of a slot H ADPD stream packet into rows in CSV files: one file for channel
 * 1 or impulse mode, and another for channel 2. In the packet's ADPDCL list, entry 0 supplies the
 * sequence number, entry 1 supplies the header (channel number, impulse mode, sample count,
 * timestamp) and entries from index 2 onward are samples. The first packet for a channel opens its
 * file and writes the labels and column header, guarded by an initial flag that is then cleared.
 * That flag, the previous timestamp, the previous sequence number and the lost-packet count are
 * class fields kept per channel across calls, so packets must be parsed in arrival order. The
 * optional Qoffset, UnitData and FilteredData lists are read in step with the samples at index i -
 * 2.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;
using CsvHelper;
using LogHandlerSpO2;
using LogHandlerSpO2.Filters;
using static LogHandlerSpO2.Common_Packetstructer;

namespace LogHandlerSpO2
{
    public partial class ADPDCLAppStreamClass
    {
        /// <summary>
        /// Writes nothing unless the header's Channel_num is 1 or 2; output_csv_path is only used
        /// when a channel's file is first opened.
        /// </summary>
        public void Parse_ADPDCLAppStream8(string p_jsonline, string output_csv_path)
        {
            // There is no null check on the result, so a line that deserializes to null, or a
            // packet without an ADPDCL list, throws here.
            RootObject_ADPDInfo ADPDCLAppStreamData = Newtonsoft.Json.JsonConvert.DeserializeObject<RootObject_ADPDInfo>(p_jsonline);

            // Entry 1 is the header; a list with fewer than two entries throws here.
            ADPDCL ADPDCLV = ADPDCLAppStreamData.ADPDCLAppStream.ADPDCL.ElementAt(1);
            // impulseblock stays 0 outside impulse mode; in impulse mode a null impulseSize throws
            // on .Value.
            int impulseblock = 0;
            if (ADPDCLV.impulseMode == 1)
            {
                impulseblock = ADPDCLV.impulseSize.Value;
            }
            int? sample_no = ADPDCLV.sample_num;
            // Zero defaults are what get written for any optional list that is absent or switched
            // off.
            double? Qoffset_d = 0, Qoffset_s = 0, Qoffset_l = 0;
            double? led2_co = 0, led2_s = 0, led2_l = 0;

            double? HLV = 0, HLV_Unit = 0;

            double? filter_Data_ch1_co = 0, filter_Data_ch1_s = 0, filter_Data_ch1_l = 0;
            double? filter_Data_ch2_co = 0, filter_Data_ch2_s = 0, filter_Data_ch2_l = 0;

            // Only the first Qoffset entry is read here; the channel 1 sample loop replaces it per
            // sample.
            if ((PMSystemClass.QoffsetStatus == 1) && (ADPDCLAppStreamData.ADPDCLAppStream.Qoffset != null && ADPDCLAppStreamData.ADPDCLAppStream.Qoffset.Count != 0))
            {
                Qoffset Qoffset_data = ADPDCLAppStreamData.ADPDCLAppStream.Qoffset.ElementAt(0);
                Qoffset_d = Qoffset_data.QoffsetD;
                Qoffset_s = Qoffset_data.QoffsetS;
                Qoffset_l = Qoffset_data.QoffsetL;
            }
            // Fills the channel 1 filter values from the first FilteredData entry before any
            // branch runs.
            if ((CommonLogSystem.PPGFilterType != FilterctrlType.None) && (ADPDCLAppStreamData.ADPDCLAppStream.FilteredData != null && ADPDCLAppStreamData.ADPDCLAppStream.FilteredData.Count != 0))
            {
                UnitData UnitData1a = ADPDCLAppStreamData.ADPDCLAppStream.FilteredData.ElementAt(0);
                filter_Data_ch1_co = UnitData1a.Adpddata_D;
                filter_Data_ch1_s = UnitData1a.Adpddata_S;
                filter_Data_ch1_l = UnitData1a.Adpddata_L;
            }
            if (ADPDCLV.Channel_num == 1)
            {
                // Runs once per channel 1 file; clearing the flag makes every later call append to
                // the same stream.
                if (is_adpdcl_initial8)
                {
                    slot_check[7] = true;
                    is_adpdcl_initial8 = false;

                    // Impulse mode gets a file suffixed "_Impulse" and ordinary mode gets
                    // "Channel1"; impulseMode_check[7] records which one was chosen for this slot
                    // H method.
                    if (ADPDCLV.impulseMode == 1)
                    {
                        ADPDCL8_Info.FileCsvWrite =
                            Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameH + "_Impulse");
                        impulseMode_check[7] = true;
                    }
                    else
                    {
                        ADPDCL8_Info.FileCsvWrite =
                            Common_Packetstructer.GetFileStreamObject(
                                output_csv_path, Packet_nameH + "Channel1");
                        impulseMode_check[7] = false;
                    }
                    DataTimeWriter(ADPDCL8_Info);
                    ADPDCL8_Info.FileCsvWrite.WriteLine(formatArg_1, "", "SLOT H");
                    ADPDCL8_Info.FileCsvWrite.WriteLine(formatArg_1, "", "Ch1");

                    // In impulse mode the header is the same either way; otherwise QoffsetStatus
                    // chooses between the Qoffset and plain channel 1 headers.
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (ADPDCLV.impulseMode == 1)
                        {
                            ADPDCL8_Info.FileCsvWrite.WriteLine(formatArg_1, "Epoch Delta TS", "Impulse");
                        }
                        else
                        {
                            Channel1WriterHeaderQoffset(ADPDCL8_Info);
                        }
                    }
                    else
                    {
                        if (ADPDCLV.impulseMode == 1)
                        {
                            ADPDCL8_Info.FileCsvWrite.WriteLine(formatArg_1, "Epoch Delta TS", "Impulse");
                        }
                        else
                        {
                            Channel1WriterHeader(ADPDCL8_Info);
                        }
                    }
                }
                // ADPDCLV is pointed at entry 0 only to read seqno, then set back to the header
                // entry for the timestamp.
                ADPDCLV = ADPDCLAppStreamData.ADPDCLAppStream.ADPDCL.ElementAt(0);
                int SeqCount = Convert.ToInt32((ADPDCLV.seqno));
                ADPDCLV = ADPDCLAppStreamData.ADPDCLAppStream.ADPDCL.ElementAt(1);
                double H_TS = Convert.ToDouble((ADPDCLV.timestamp));

                if (ADPDCLV.impulseMode == 1)
                {
                    // A previous timestamp of 0.0 means no earlier packet, so the gap check is
                    // skipped. Example: previous seq 10, current 13 gives a diff of 3 and adds 2
                    // to the lost count.
                    if (adpdSlotH_PrevTS != 0.0)
                    {
                        ts_diff_adpd_slotH = H_TS - adpdSlotH_PrevTS;
                        adpdPacketDiff = SeqCount - adpdH_PrevPacket;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotH_Packetlost += adpdPacketDiff - 1;
                        }
                    }
                    Common_Packetstructer.TickCalculation(H_TS, ts_diff_adpd_slotH);
                    adpdSlotH_PrevTS = H_TS;
                    adpdH_PrevPacket = SeqCount;
                    HLV = ParseM2M2headerClass.GetEpochDeltaTime(H_TS);
                    String formatArg = "";

                    // Index i is not reset between rows, so each row continues where the last one
                    // stopped. Example: sample_no 2 and impulseSize 3 give rows from entries 2–4
                    // and 5–7.
                    int i = 2;
                    int current_i_Value = 0;
                    int sample_count = 0;
                    // If sample_no is null the comparison is false and no rows are written. If
                    // impulseblock is 0, each row holds only the timestamp.
                    while (sample_count < sample_no)
                    {
                        current_i_Value = i;
                        formatArg = String.Format("{0,5},\t", HLV);
                        ADPDCL8_Info.FileCsvWrite.Write(formatArg);
                        formatArg = "";
                        for (; i < current_i_Value + impulseblock; i++)
                        {
                            // Stops the row early when the list runs out, so the last rows can be
                            // short.
                            if (i >= ADPDCLAppStreamData.ADPDCLAppStream.ADPDCL.Count)
                            {
                                break;
                            }
                            ADPDCLV = ADPDCLAppStreamData.ADPDCLAppStream.ADPDCL.ElementAt(i);
                            formatArg += ADPDCLV.adpddata_I + ",\t";
                        }
                        ADPDCL8_Info.FileCsvWrite.Write(formatArg + Environment.NewLine);
                        sample_count++;
                    }
                    // Returning here skips the per-sample loop below, so impulse packets never
                    // write Qoffset, unit or filter columns.
                    return;
                }
                // Writes one CSV row per sample entry, and every row in the packet carries the
                // same packet timestamp H_TS.
                for (int i = 2; i < ADPDCLAppStreamData.ADPDCLAppStream.ADPDCL.Count; i++)
                {
                    // Each optional list must have at least as many entries as there are samples,
                    // or ElementAt(i - 2) throws.
                    if ((PMSystemClass.QoffsetStatus == 1) && (ADPDCLAppStreamData.ADPDCLAppStream.Qoffset != null && ADPDCLAppStreamData.ADPDCLAppStream.Qoffset.Count != 0))
                    {
                        Qoffset Qoffset_data = ADPDCLAppStreamData.ADPDCLAppStream.Qoffset.ElementAt(i - 2);
                        Qoffset_d = Qoffset_data.QoffsetD;
                        Qoffset_s = Qoffset_data.QoffsetS;
                        Qoffset_l = Qoffset_data.QoffsetL;
                    }
                    // This check tests UnitData only for null, so an empty list with conversion
                    // enabled throws at the first sample.
                    if ((CommonLogSystem.ECGUnitType != ConversionType.None) && (ADPDCLAppStreamData.ADPDCLAppStream.UnitData != null))
                    {
                        UnitData UnitData1a = ADPDCLAppStreamData.ADPDCLAppStream.UnitData.ElementAt(i - 2);
                        led2_co = UnitData1a.Adpddata_D;
                        led2_s = UnitData1a.Adpddata_S;
                        led2_l = UnitData1a.Adpddata_L;
                    }
                    if ((CommonLogSystem.PPGFilterType != FilterctrlType.None) && (ADPDCLAppStreamData.ADPDCLAppStream.FilteredData != null && ADPDCLAppStreamData.ADPDCLAppStream.FilteredData.Count != 0))
                    {
                        UnitData UnitData1a = ADPDCLAppStreamData.ADPDCLAppStream.FilteredData.ElementAt(i - 2);
                        filter_Data_ch1_co = UnitData1a.Adpddata_D;
                        filter_Data_ch1_s = UnitData1a.Adpddata_S;
                        filter_Data_ch1_l = UnitData1a.Adpddata_L;
                    }
                    ADPDCLV = ADPDCLAppStreamData.ADPDCLAppStream.ADPDCL.ElementAt(i);
                    // After the first sample, the previous timestamp and sequence number equal the
                    // current ones, so later samples get a diff of 0. The lost count therefore
                    // grows at most once per packet.
                    if (adpdSlotH_PrevTS != 0.0)
                    {
                        ts_diff_adpd_slotH = H_TS - adpdSlotH_PrevTS;
                        adpdPacketDiff = SeqCount - adpdH_PrevPacket;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotH_Packetlost += adpdPacketDiff - 1;
                        }
                    }

                    Common_Packetstructer.TickCalculation(H_TS, ts_diff_adpd_slotH);
                    HLV = ParseM2M2headerClass.GetEpochDeltaTime(H_TS);
                    // HLV_Unit is never assigned in this method, so 0 is always passed.
                    Channel1Writer(ADPDCL8_Info, HLV,
                                ADPDCLV.adpddata_D, ADPDCLV.adpddata_S, ADPDCLV.adpddata_L,
                                Qoffset_d, Qoffset_s, Qoffset_l,
                                led2_co, led2_s, led2_l,
                                HLV_Unit,
                                filter_Data_ch1_co, filter_Data_ch1_s, filter_Data_ch1_l);
                    // These stored values are the baseline for the next packet's gap check.
                    adpdSlotH_PrevTS = H_TS;
                    adpdH_PrevPacket = SeqCount;
                }
            }
            else if (ADPDCLV.Channel_num == 2)
            {
                // Channel 2 has its own file, flag and _Ch2 state fields, so its gap tracking is
                // independent of channel 1; only the adpdPacketDiff field is shared.
                if (is_adpdcl_initial8a)
                {
                    channel2_check[7] = true;
                    is_adpdcl_initial8a = false;
                    // Channel 2 has no impulse variant and always opens the "Channel2" file.
                    ADPDCL8a_Info.FileCsvWrite =
                        Common_Packetstructer.GetFileStreamObject(
                            output_csv_path, Packet_nameH + "Channel2");

                    DataTimeWriter(ADPDCL8a_Info);
                    ADPDCL8a_Info.FileCsvWrite.WriteLine(formatArg_1, "", "SLOT H");
                    ADPDCL8a_Info.FileCsvWrite.WriteLine(formatArg_1, "", "Ch2");
                    Channel2WriterHeader(ADPDCL8a_Info);
                }
                ADPDCLV = ADPDCLAppStreamData.ADPDCLAppStream.ADPDCL.ElementAt(0);
                int SeqCount = Convert.ToInt32((ADPDCLV.seqno));
                ADPDCLV = ADPDCLAppStreamData.ADPDCLAppStream.ADPDCL.ElementAt(1);
                double H_TS = Convert.ToDouble((ADPDCLV.timestamp));

                // Entries 0 and 1 are not samples, so the loop starts at index 2.
                for (int i = 2; i < ADPDCLAppStreamData.ADPDCLAppStream.ADPDCL.Count; i++)
                {
                    // Unlike the channel 1 path, this checks Qoffset only for null, so an empty
                    // list with QoffsetStatus 1 throws at the first sample.
                    if ((PMSystemClass.QoffsetStatus == 1) && ADPDCLAppStreamData.ADPDCLAppStream.Qoffset != null)
                    {
                        Qoffset Qoffset_data = ADPDCLAppStreamData.ADPDCLAppStream.Qoffset.ElementAt(i - 2);
                        Qoffset_d = Qoffset_data.QoffsetD;
                        Qoffset_s = Qoffset_data.QoffsetS;
                        Qoffset_l = Qoffset_data.QoffsetL;
                    }
                    if ((CommonLogSystem.ECGUnitType != ConversionType.None) && (ADPDCLAppStreamData.ADPDCLAppStream.UnitData != null))
                    {
                        UnitData UnitData1a = ADPDCLAppStreamData.ADPDCLAppStream.UnitData.ElementAt(i - 2);
                        led2_co = UnitData1a.Adpddata_D;
                        led2_s = UnitData1a.Adpddata_S;
                        led2_l = UnitData1a.Adpddata_L;
                    }
                    if ((CommonLogSystem.PPGFilterType != FilterctrlType.None) && (ADPDCLAppStreamData.ADPDCLAppStream.FilteredData != null && ADPDCLAppStreamData.ADPDCLAppStream.FilteredData.Count != 0))
                    {
                        // The channel 2 filter values come only from this per-sample read; the
                        // prefill above sets only the channel 1 variables.
                        UnitData UnitData1a = ADPDCLAppStreamData.ADPDCLAppStream.FilteredData.ElementAt(i - 2);
                        filter_Data_ch2_co = UnitData1a.Adpddata_D;
                        filter_Data_ch2_s = UnitData1a.Adpddata_S;
                        filter_Data_ch2_l = UnitData1a.Adpddata_L;
                    }
                    ADPDCLV = ADPDCLAppStreamData.ADPDCLAppStream.ADPDCL.ElementAt(i);
                    // This works like the channel 1 gap check but uses the Ch2 fields: lost
                    // packets are counted once per packet, and later samples see a diff of 0.
                    if (adpdSlotH_PrevTS_Ch2 != 0.0)
                    {
                        ts_diff_adpd_slotH_Ch2 = H_TS - adpdSlotH_PrevTS_Ch2;
                        adpdPacketDiff = SeqCount - adpdH_PrevPacket_Ch2;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotH_Packetlost_Ch2 += adpdPacketDiff - 1;
                        }
                    }
                    Common_Packetstructer.TickCalculation(H_TS, ts_diff_adpd_slotH_Ch2);
                    HLV = ParseM2M2headerClass.GetEpochDeltaTime(H_TS);

                    Channel2Writer(ADPDCL8a_Info, HLV,
                                    ADPDCLV.adpddata_D, ADPDCLV.adpddata_S, ADPDCLV.adpddata_L,
                                    Qoffset_d, Qoffset_s, Qoffset_l,
                                    led2_co, led2_s, led2_l,
                                    HLV_Unit,
                                    filter_Data_ch2_co, filter_Data_ch2_s, filter_Data_ch2_l);
                    adpdSlotH_PrevTS_Ch2 = H_TS;
                    adpdH_PrevPacket_Ch2 = SeqCount;
                }
            }
        }
    }
}
