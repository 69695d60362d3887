/*
 * Converts one JSON-encoded ADPD stream packet for slot B into CSV rows, routing it by the channel
 * number the packet carries. Entry 0 of the ADPDCL list supplies the sequence number, and entry 1
 * supplies the header fields: impulse mode and size, sample count, channel and timestamp. Entries
 * from index 2 on are the samples. The first packet seen on a channel opens that channel's CSV
 * file and writes its header, and later packets only append rows. Per-channel instance fields keep
 * the previous timestamp and sequence number between calls so that time gaps and lost packets can
 * be accumulated.
 */
using Newtonsoft.Json;
using System;
using System.Linq;
namespace M2M2toJSON
{
    public partial class ADPDCLAppStreamClass
    {
        /// <summary>
        /// Runs once per received line. Instance fields carry state across calls, so the gap and
        /// loss counts are only meaningful when lines arrive in stream order. A packet whose
        /// channel number is neither 1 nor 2 produces no output.
        /// </summary>
        public void Parse_ADPDCLAppStream2(string p_jsonline, string output_csv_path)
        {
            RootObject_ADPDInfo rootObject_ADPDInfo = JsonConvert.DeserializeObject<RootObject_ADPDInfo>(p_jsonline);
            // This is the header entry, so the packet needs at least two ADPDCL entries; otherwise
            // ElementAt throws.
            ADPDCL adpdItem = rootObject_ADPDInfo.ADPDCLAppStream.ADPDCL.ElementAt(1);
            short? impulseMode = adpdItem.impulseMode;
            // Outside impulse mode impulseSize stays 0, and only the impulse branch reads it.
            int impulseSize = 0;
            if (impulseMode == 1)
            {
                impulseSize = (int)adpdItem.impulseSize;
            }
            int? sample_num = adpdItem.sample_num;
            // Every derived value starts at 0 and is written as 0 when its setting is off or its
            // list is absent.
            double? qoffsetD = 0;
            double? qoffsetS = 0;
            double? qoffsetL = 0;
            double? epochDeltaTime = 0;
            double? qoffsetEcgunit = 0;
            double? ecgunitD = 0;
            double? ecgunitS = 0;
            double? ecgunitL = 0;
            double? filterD = 0;
            double? filterS = 0;
            double? filterL = 0;
            if (PMSystemClass.QoffsetStatus == 1 && rootObject_ADPDInfo.ADPDCLAppStream.Qoffset != null && rootObject_ADPDInfo.ADPDCLAppStream.Qoffset.Count != 0)
            {
                Qoffset qoffset = rootObject_ADPDInfo.ADPDCLAppStream.Qoffset.ElementAt(0);
                qoffsetD = qoffset.QoffsetD;
                qoffsetS = qoffset.QoffsetS;
                qoffsetL = qoffset.QoffsetL;
            }
            if (CommonLogSystem.PPGFilterType != 0 && rootObject_ADPDInfo.ADPDCLAppStream.FilteredData != null && rootObject_ADPDInfo.ADPDCLAppStream.FilteredData.Count != 0)
            {
                UnitData unitData = rootObject_ADPDInfo.ADPDCLAppStream.FilteredData.ElementAt(0);
                filterD = unitData.Adpddata_D;
                filterS = unitData.Adpddata_S;
                filterL = unitData.Adpddata_L;
            }
            int? channelNum = adpdItem.Channel_num;
            if (channelNum == 1)
            {
                // The file name and header are fixed by the first channel 1 packet. If that packet
                // is in impulse mode, the file gets the _Impulse suffix and the impulse header,
                // and later packets append to that same file whatever their mode.
                if (is_adpdcl_initial2)
                {
                    // These flags record that slot B channel 1 output was opened and which mode
                    // its file was opened in.
                    slot_check[1] = true;
                    is_adpdcl_initial2 = false;
                    if (impulseMode == 1)
                    {
                        ADPDCL2_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameB + "_Impulse");
                        impulseMode_check[1] = true;
                    }
                    else
                    {
                        ADPDCL2_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameB + "Channel1");
                        impulseMode_check[1] = false;
                    }
                    // The header is written in this order: date/time, slot label, channel label,
                    // then the column header. The rows appended later must match the column header
                    // chosen here.
                    DataTimeWriter(ADPDCL2_Info);
                    ADPDCL2_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT B");
                    ADPDCL2_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch1");
                    // In impulse mode the column header is the same whether offsets are enabled or
                    // not.
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (impulseMode == 1)
                        {
                            ADPDCL2_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Impulse");
                        }
                        else
                        {
                            Channel1WriterHeaderQoffset(ADPDCL2_Info);
                        }
                    }
                    else
                    {
                        if (impulseMode == 1)
                        {
                            ADPDCL2_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Impulse");
                        }
                        else
                        {
                            Channel1WriterHeader(ADPDCL2_Info);
                        }
                    }
                }
                // The sequence number from entry 0 and the timestamp from entry 1 apply to every
                // sample in this packet.
                adpdItem = rootObject_ADPDInfo.ADPDCLAppStream.ADPDCL.ElementAt(0);
                int seqNo = Convert.ToInt32(adpdItem.seqno);
                adpdItem = rootObject_ADPDInfo.ADPDCLAppStream.ADPDCL.ElementAt(1);
                double timestamp = Convert.ToDouble(adpdItem.timestamp);
                if (impulseMode == 1)
                {
                    // A stored timestamp of 0 means there is no previous packet, so the first
                    // packet adds no gap or loss. For example, a previous seqNo of 10 and a
                    // current one of 13 give a difference of 3 and add 2 lost packets. A repeated
                    // or lower seqNo adds nothing.
                    if (adpdSlotB_PrevTS != 0)
                    {
                        // The impulse path shares adpdSlotB_PrevTS and adpdB_PrevPacket with
                        // the channel 1 path.
                        ts_diff_adpd_slotB = timestamp - adpdSlotB_PrevTS;
                        adpdPacketDiff = seqNo - adpdB_PrevPacket;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotB_Packetlost += adpdPacketDiff - 1;
                        }
                    }
                    // The previous values are stored before the rows are written, so the next
                    // packet measures its gap from this one.
                    adpdSlotB_PrevTS = timestamp;
                    adpdB_PrevPacket = seqNo;
                    Common_Packetstructer.TickCalculation(timestamp, ts_diff_adpd_slotB);
                    epochDeltaTime = ParseM2M2headerClass.GetEpochDeltaTime(timestamp);
                    string text = "";
                    // Sample values start at ADPDCL index 2 and are consumed in consecutive groups
                    // of impulseSize, one group per output row. For example, with impulseSize 3,
                    // sample_num 2 and eight entries, row 1 takes indices 2 to 4 and row 2 takes 5
                    // to 7. If the entries run out, a row is cut short, and any later rows hold
                    // only the epoch time.
                    int index = 2;
                    int start = 0;
                    // sample_num is nullable. If it is null, the comparison is false and no rows
                    // are written.
                    for (int row = 0; row < sample_num; row++)
                    {
                        start = index;
                        // Each row begins with the epoch delta, right-aligned to at least five
                        // characters and followed by a tab.
                        text = string.Format("{0,5},\t", epochDeltaTime);
                        ADPDCL2_Info.FileCsvWrite.Write(text);
                        text = "";
                        while (index < start + impulseSize && index < rootObject_ADPDInfo.ADPDCLAppStream.ADPDCL.Count)
                        {
                            adpdItem = rootObject_ADPDInfo.ADPDCLAppStream.ADPDCL.ElementAt(index);
                            text = text + adpdItem.adpddata_I + ",\t";
                            index++;
                        }
                        ADPDCL2_Info.FileCsvWrite.Write(text + Environment.NewLine);
                    }
                    // Returning here skips the per-sample loop, so impulse packets never write D,
                    // S or L rows.
                    return;
                }
                for (int j = 2; j < rootObject_ADPDInfo.ADPDCLAppStream.ADPDCL.Count; j++)
                {
                    // Offsets, unit data and filtered data are indexed in parallel with the
                    // samples (j - 2). An empty offset or filtered list is skipped; otherwise any
                    // of these lists shorter than the sample list makes ElementAt throw.
                    if (PMSystemClass.QoffsetStatus == 1 && rootObject_ADPDInfo.ADPDCLAppStream.Qoffset != null && rootObject_ADPDInfo.ADPDCLAppStream.Qoffset.Count != 0)
                    {
                        Qoffset qoffset2 = rootObject_ADPDInfo.ADPDCLAppStream.Qoffset.ElementAt(j - 2);
                        qoffsetD = qoffset2.QoffsetD;
                        qoffsetS = qoffset2.QoffsetS;
                        qoffsetL = qoffset2.QoffsetL;
                    }
                    // ECG unit values come from the UnitData list rather than FilteredData. When
                    // ECGUnitType is 0 they stay 0.
                    if (CommonLogSystem.ECGUnitType != 0 && rootObject_ADPDInfo.ADPDCLAppStream.UnitData != null)
                    {
                        UnitData unitData2 = rootObject_ADPDInfo.ADPDCLAppStream.UnitData.ElementAt(j - 2);
                        ecgunitD = unitData2.Adpddata_D;
                        ecgunitS = unitData2.Adpddata_S;
                        ecgunitL = unitData2.Adpddata_L;
                    }
                    if (CommonLogSystem.PPGFilterType != 0 && rootObject_ADPDInfo.ADPDCLAppStream.FilteredData != null && rootObject_ADPDInfo.ADPDCLAppStream.FilteredData.Count != 0)
                    {
                        UnitData unitData3 = rootObject_ADPDInfo.ADPDCLAppStream.FilteredData.ElementAt(j - 2);
                        filterD = unitData3.Adpddata_D;
                        filterS = unitData3.Adpddata_S;
                        filterL = unitData3.Adpddata_L;
                    }
                    adpdItem = rootObject_ADPDInfo.ADPDCLAppStream.ADPDCL.ElementAt(j);
                    // The whole packet shares one timestamp and seqNo, and the previous values are
                    // updated at the end of each iteration. As a result, only the first sample
                    // measures the gap to the previous packet, and later samples see a zero
                    // difference and add no loss. For example, with a previous ts of 1000 and a
                    // packet ts of 1032, sample 1 computes 32 and the rest compute 0.
                    if (adpdSlotB_PrevTS != 0)
                    {
                        ts_diff_adpd_slotB = timestamp - adpdSlotB_PrevTS;
                        adpdPacketDiff = seqNo - adpdB_PrevPacket;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotB_Packetlost += adpdPacketDiff - 1;
                        }
                    }
                    Common_Packetstructer.TickCalculation(timestamp, ts_diff_adpd_slotB);
                    epochDeltaTime = ParseM2M2headerClass.GetEpochDeltaTime(timestamp);
                    // Each row combines this sample's D, S and L values with the offset, unit and
                    // filtered values selected for the same sample index. Values whose feature is
                    // off stay 0.
                    Channel1Writer(ADPDCL2_Info, epochDeltaTime, adpdItem.adpddata_D, adpdItem.adpddata_S, adpdItem.adpddata_L, qoffsetD, qoffsetS, qoffsetL, ecgunitD, ecgunitS, ecgunitL, qoffsetEcgunit, filterD, filterS, filterL);
                    adpdSlotB_PrevTS = timestamp;
                    adpdB_PrevPacket = seqNo;
                }
                return;
            }
            // Control reaches here only when the channel is not 1. adpdItem still points to entry
            // 1, so this rereads the same channel number.
            channelNum = adpdItem.Channel_num;
            if (channelNum == 2)
            {
                // Channel 2 has its own file, flag and header. They are created on the first
                // channel 2 packet, independently of channel 1's.
                if (is_adpdcl_initial2a)
                {
                    channel2_check[1] = true;
                    is_adpdcl_initial2a = false;
                    ADPDCL2a_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameB + "Channel2");
                    DataTimeWriter(ADPDCL2a_Info);
                    ADPDCL2a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT B");
                    ADPDCL2a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch2");
                    Channel2WriterHeader(ADPDCL2a_Info);
                }
                // As on channel 1, entry 0 gives the sequence number and entry 1 the timestamp
                // shared by all samples of the packet.
                adpdItem = rootObject_ADPDInfo.ADPDCLAppStream.ADPDCL.ElementAt(0);
                int seqNoCh2 = Convert.ToInt32(adpdItem.seqno);
                adpdItem = rootObject_ADPDInfo.ADPDCLAppStream.ADPDCL.ElementAt(1);
                double timestampCh2 = Convert.ToDouble(adpdItem.timestamp);
                for (int k = 2; k < rootObject_ADPDInfo.ADPDCLAppStream.ADPDCL.Count; k++)
                {
                    if (PMSystemClass.QoffsetStatus == 1 && rootObject_ADPDInfo.ADPDCLAppStream.Qoffset != null)
                    {
                        Qoffset qoffset3 = rootObject_ADPDInfo.ADPDCLAppStream.Qoffset.ElementAt(k - 2);
                        qoffsetD = qoffset3.QoffsetD;
                        qoffsetS = qoffset3.QoffsetS;
                        qoffsetL = qoffset3.QoffsetL;
                    }
                    if (CommonLogSystem.ECGUnitType != 0 && rootObject_ADPDInfo.ADPDCLAppStream.UnitData != null)
                    {
                        UnitData unitData4 = rootObject_ADPDInfo.ADPDCLAppStream.UnitData.ElementAt(k - 2);
                        ecgunitD = unitData4.Adpddata_D;
                        ecgunitS = unitData4.Adpddata_S;
                        ecgunitL = unitData4.Adpddata_L;
                    }
                    if (CommonLogSystem.PPGFilterType != 0 && rootObject_ADPDInfo.ADPDCLAppStream.FilteredData != null && rootObject_ADPDInfo.ADPDCLAppStream.FilteredData.Count != 0)
                    {
                        UnitData unitData5 = rootObject_ADPDInfo.ADPDCLAppStream.FilteredData.ElementAt(k - 2);
                        filterD = unitData5.Adpddata_D;
                        filterS = unitData5.Adpddata_S;
                        filterL = unitData5.Adpddata_L;
                    }
                    adpdItem = rootObject_ADPDInfo.ADPDCLAppStream.ADPDCL.ElementAt(k);
                    // Channel 2 keeps its own previous timestamp, sequence number and loss count,
                    // so gaps on one channel do not affect the other. Only the adpdPacketDiff
                    // working field is shared with channel 1. As on channel 1, only the first
                    // sample of a packet sees a nonzero difference.
                    if (adpdSlotB_PrevTS_Ch2 != 0)
                    {
                        ts_diff_adpd_slotB_Ch2 = timestampCh2 - adpdSlotB_PrevTS_Ch2;
                        adpdPacketDiff = seqNoCh2 - adpdB_PrevPacket_Ch2;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotB_Packetlost_Ch2 += adpdPacketDiff - 1;
                        }
                    }
                    Common_Packetstructer.TickCalculation(timestampCh2, ts_diff_adpd_slotB_Ch2);
                    epochDeltaTime = ParseM2M2headerClass.GetEpochDeltaTime(timestampCh2);
                    // Uses the same argument layout as the channel 1 writer, but writes to the
                    // channel 2 file opened above.
                    Channel2Writer(ADPDCL2a_Info, epochDeltaTime, adpdItem.adpddata_D, adpdItem.adpddata_S, adpdItem.adpddata_L, qoffsetD, qoffsetS, qoffsetL, ecgunitD, ecgunitS, ecgunitL, qoffsetEcgunit, filterD, filterS, filterL);
                    adpdSlotB_PrevTS_Ch2 = timestampCh2;
                    adpdB_PrevPacket_Ch2 = seqNoCh2;
                }
            }
        }
    }
}
