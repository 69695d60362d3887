/*
 * Turns one JSON line of a slot E ADPD stream packet into CSV rows. The channel number sends each
 * packet to a channel 1 file, which uses a plain or impulse layout, or to a channel 2 file. Each
 * call deserializes the packet, reads the sequence number from the first ADPDCL entry and the
 * mode, channel and timestamp from the second, and treats every later entry as sample data. The
 * first packet for each channel opens that channel's writer and writes its headers, guarded by
 * flags that persist between calls. The previous timestamp and packet number also persist between
 * calls, so each channel counts gaps in sequence numbers as lost packets.
 */
using CsvHelper;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using static Common_Packetstructer;


namespace LogHandlerSpO2
{
    public partial class ADPDCLAppStreamClass
    {

        public void Parse_ADPDCLAppStream5(string p_jsonline, string output_csv_path)
        {

            // Deserializes the whole line on every call; nothing is reused from the previous
            // packet except the persisted counters and writers.
            RootObject_ADPDInfo rootobj_ADPDInfo = Newtonsoft.Json.JsonConvert.DeserializeObject<RootObject_ADPDInfo>(p_jsonline);
            // ADPDCL entry 0 carries only seqno, entry 1 carries the header fields, and entries
            // from index 2 on are samples.
            ADPDCL adpdcl = rootobj_ADPDInfo.ADPDCLAppStream.ADPDCL.ElementAt(1);
            // Stays 0 unless impulse mode is 1; only the impulse branch reads it, as the number of
            // values written per row.
            int impulsesize = 0;
            if (adpdcl.impulseMode == 1)
            {
                impulsesize = adpdcl.impulseSize.Value;
            }
            // In impulse mode, the number of rows written for this packet.
            var samplenum = adpdcl.sample_num;
            // Every correction column defaults to 0.0 and keeps that value when its feature is
            // off; reserved_value is never changed here, so its column is always written as 0.0.
            double? d_Qoffset = 0.0;
            double? s_Qoffset = 0.0;
            double? l_Qoffset = 0.0;
            double? reserved_value = 0.0;
            double? d_unit = 0.0;
            double? s_unit = 0.0;
            double? l_unit = 0.0;
            double? d_filter = 0.0;
            double? s_filter = 0.0;
            double? l_filter = 0.0;

            // Preloads the first Q offset entry only when offsets are enabled and the list is
            // non-empty.
            if (PMSystemClass.QoffsetStatus == 1 && rootobj_ADPDInfo.ADPDCLAppStream.Qoffset != null && rootobj_ADPDInfo.ADPDCLAppStream.Qoffset.Count != 0)
            {
                var q_offset = rootobj_ADPDInfo.ADPDCLAppStream.Qoffset.ElementAt(0);
                d_Qoffset = q_offset.QoffsetD;
                s_Qoffset = q_offset.QoffsetS;
                l_Qoffset = q_offset.QoffsetL;
            }
            // Preloads the first filtered entry only when a PPG filter type is set and filtered
            // data exists.
            if (CommonLogSystem.PPGFilterType != 0 && rootobj_ADPDInfo.ADPDCLAppStream.FilteredData != null && rootobj_ADPDInfo.ADPDCLAppStream.FilteredData.Count != 0)
            {
                var unitdata = rootobj_ADPDInfo.ADPDCLAppStream.FilteredData.ElementAt(0);
                d_filter = unitdata.Adpddata_D;
                s_filter = unitdata.Adpddata_S;
                l_filter = unitdata.Adpddata_L;
            }

            // A Channel_num other than 1 or 2 matches neither branch, so that packet writes
            // nothing and changes no counters.
            if (adpdcl.Channel_num == 1)
            {
                // Runs only for the first channel 1 packet. It marks slot E at index 4, fixes the
                // file name and header from this packet's impulse mode, and writes the headers;
                // later packets reuse this writer.
                if (is_adpdcl_initial5)
                {
                    slot_check[4] = true;
                    is_adpdcl_initial5 = false;
                    if (adpdcl.impulseMode == 1)
                    {
                        ADPDCL5_Info.FileCsvWrite = GetFileStreamObject(output_csv_path, Packet_nameE + "_Impulse");
                        impulseMode_check[4] = true;
                    }
                    else
                    {
                        ADPDCL5_Info.FileCsvWrite = GetFileStreamObject(output_csv_path, Packet_nameE + "Channel1");
                        impulseMode_check[4] = false;
                    }
                    DataTimeWriter(ADPDCL5_Info);
                    ADPDCL5_Info.FileCsvWrite.WriteLine(formatArg_1, "", "SLOT E");
                    ADPDCL5_Info.FileCsvWrite.WriteLine(formatArg_1, "", "Ch1");
                    // Impulse files get the same two-column header whether or not Q offsets are
                    // enabled; the offset setting only switches the per-sample header.
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (adpdcl.impulseMode == 1)
                        {
                            ADPDCL5_Info.FileCsvWrite.WriteLine(formatArg_1, "Epoch Delta TS", "Impulse");
                        }
                        else
                        {
                            Channel1WriterHeaderQoffset(ADPDCL5_Info);
                        }
                    }
                    else
                    {
                        if (adpdcl.impulseMode == 1)
                        {
                            ADPDCL5_Info.FileCsvWrite.WriteLine(formatArg_1, "Epoch Delta TS", "Impulse");
                        }
                        else
                        {
                            Channel1WriterHeader(ADPDCL5_Info);
                        }
                    }

                }


                // The sequence number from entry 0 and the timestamp from entry 1 apply to every
                // row written from this packet.
                adpdcl = rootobj_ADPDInfo.ADPDCLAppStream.ADPDCL.ElementAt(0);
                int packet_num = Convert.ToInt32(adpdcl.seqno);

                adpdcl = rootobj_ADPDInfo.ADPDCLAppStream.ADPDCL.ElementAt(1);
                double ts = Convert.ToDouble(adpdcl.timestamp);

                if (adpdcl.impulseMode == 1)
                {
                    // A stored timestamp of 0 means there was no earlier packet, so the first
                    // packet adds no loss and keeps the old difference value. Example: previous
                    // packet 10 and current packet 13 give a difference of 3, which adds 2 lost
                    // packets.
                    if (adpdSlotE_PrevTS != 0)
                    {
                        ts_diff_adpd_slotE = ts - adpdSlotE_PrevTS;
                        adpdPacketDiff = packet_num - adpdE_PrevPacket;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotE_Packetlost += adpdPacketDiff - 1;
                        }
                    }
                    TickCalculation(ts, ts_diff_adpd_slotE);
                    // All impulse rows of this packet carry this one epoch delta time.
                    var epoch_deltats = ParseM2M2headerClass.GetEpochDeltaTime(ts);

                    string tmpStr = "";
                    // j indexes ADPDCL entries and starts after the seqno and header entries. It
                    // is not reset between rows, so each row continues where the previous one
                    // stopped.
                    int j = 2;
                    int m = 0;
                    int n = 0;

                    // Writes sample_num rows. With sample_num 2 and impulse size 3, row one takes
                    // entries 2 to 4 and row two takes entries 5 to 7.
                    while (n < samplenum)
                    {
                        m = j;
                        tmpStr = string.Format("{0,5},\t", epoch_deltats);
                        ADPDCL5_Info.FileCsvWrite.Write(tmpStr);
                        tmpStr = "";

                        for (; j < m + (impulsesize); j++)
                        {
                            // Stops early when the packet holds fewer than 2 plus sample_num times
                            // impulse size entries, leaving a short row, or only a timestamp,
                            // instead of throwing.
                            if (j >= rootobj_ADPDInfo.ADPDCLAppStream.ADPDCL.Count)
                                break;

                            adpdcl = rootobj_ADPDInfo.ADPDCLAppStream.ADPDCL.ElementAt(j);
                            tmpStr += adpdcl.adpddata_I + ",\t";
                        }

                        ADPDCL5_Info.FileCsvWrite.Write(tmpStr + Environment.NewLine);
                        n++;
                    }
                    // Saved only after all rows are written, so the next packet measures its gap
                    // from this packet.
                    adpdSlotE_PrevTS = ts;
                    adpdE_PrevPacket = packet_num;
                }
                else
                {
                    // Writes one CSV row per sample entry. Entry i pairs with Qoffset, UnitData
                    // and FilteredData element i - 2, so when those features are on, the lists
                    // need at least as many elements as there are samples, or ElementAt throws.
                    for (int i = 2; i < rootobj_ADPDInfo.ADPDCLAppStream.ADPDCL.Count; i++)
                    {
                        if (PMSystemClass.QoffsetStatus == 1 && rootobj_ADPDInfo.ADPDCLAppStream.Qoffset != null)
                        {
                            var q_offset = rootobj_ADPDInfo.ADPDCLAppStream.Qoffset.ElementAt(i - 2);
                            d_Qoffset = q_offset.QoffsetD;
                            s_Qoffset = q_offset.QoffsetS;
                            l_Qoffset = q_offset.QoffsetL;
                        }
                        // Unit values are read only when CommonLogSystem.ECGUnitType is non-zero;
                        // otherwise the unit columns stay 0.0.
                        if (CommonLogSystem.ECGUnitType != 0 && rootobj_ADPDInfo.ADPDCLAppStream.UnitData != null)
                        {
                            var unitdata = rootobj_ADPDInfo.ADPDCLAppStream.UnitData.ElementAt(i - 2);
                            d_unit = unitdata.Adpddata_D;
                            s_unit = unitdata.Adpddata_S;
                            l_unit = unitdata.Adpddata_L;
                        }

                        if (CommonLogSystem.PPGFilterType != 0 && rootobj_ADPDInfo.ADPDCLAppStream.FilteredData != null && rootobj_ADPDInfo.ADPDCLAppStream.FilteredData.Count != 0)
                        {
                            var unitdata = rootobj_ADPDInfo.ADPDCLAppStream.FilteredData.ElementAt(i - 2);
                            d_filter = unitdata.Adpddata_D;
                            s_filter = unitdata.Adpddata_S;
                            l_filter = unitdata.Adpddata_L;
                        }


                        adpdcl = rootobj_ADPDInfo.ADPDCLAppStream.ADPDCL.ElementAt(i);


                        // Only the first sample of a packet can see a gap. After it, the stored
                        // timestamp and packet equal the current ones, so later samples get a zero
                        // difference and add no loss.
                        if (adpdSlotE_PrevTS != 0)

                        {
                            ts_diff_adpd_slotE = ts - adpdSlotE_PrevTS;
                            adpdPacketDiff = packet_num - adpdE_PrevPacket;
                            if (adpdPacketDiff > 1)
                            {
                                adpdSlotE_Packetlost += adpdPacketDiff - 1;
                            }
                        }

                        // Receives the difference computed for this packet; for the packet's later
                        // samples that difference is 0.
                        TickCalculation(ts, ts_diff_adpd_slotE);
                        var epoch_deltats = ParseM2M2headerClass.GetEpochDeltaTime(ts);

                        Channel1Writer(ADPDCL5_Info, epoch_deltats,
                                                        adpdcl.adpddata_D,
                                                        adpdcl.adpddata_S,
                                                        adpdcl.adpddata_L,
                                                        d_Qoffset,
                                                        s_Qoffset,
                                                        l_Qoffset,
                                                        d_unit,
                                                        s_unit,
                                                        l_unit,
                                                        reserved_value,
                                                        d_filter,
                                                        s_filter,
                                                        l_filter);

                        // Updated per sample, but every sample in a packet stores the same
                        // timestamp and packet number.
                        adpdSlotE_PrevTS = ts;
                        adpdE_PrevPacket = packet_num;
                    }
                }

            }
            else if (adpdcl.Channel_num == 2)
            {

                // Runs only for the first channel 2 packet. It sets channel2_check at slot E's
                // index 4 and opens a separate Channel2 file; impulse mode is never checked on
                // this channel.
                if (is_adpdcl_initial5a)
                {
                    channel2_check[4] = true;
                    is_adpdcl_initial5a = false;
                    ADPDCL5a_Info.FileCsvWrite = GetFileStreamObject(output_csv_path, Packet_nameE + "Channel2");
                    DataTimeWriter(ADPDCL5a_Info);
                    ADPDCL5a_Info.FileCsvWrite.WriteLine(formatArg_1, "", "SLOT E");
                    ADPDCL5a_Info.FileCsvWrite.WriteLine(formatArg_1, "", "Ch2");
                    Channel2WriterHeader(ADPDCL5a_Info);
                }

                // As in channel 1, entry 0 supplies the packet number and entry 1 the timestamp
                // shared by every row.
                adpdcl = rootobj_ADPDInfo.ADPDCLAppStream.ADPDCL.ElementAt(0);
                int packet_num = Convert.ToInt32(adpdcl.seqno);

                adpdcl = rootobj_ADPDInfo.ADPDCLAppStream.ADPDCL.ElementAt(1);
                double ts = Convert.ToDouble(adpdcl.timestamp);

                // Same per-sample pairing as channel 1: entry i uses element i - 2 of the offset,
                // unit and filtered lists.
                for (int i = 2; i < rootobj_ADPDInfo.ADPDCLAppStream.ADPDCL.Count; i++)
                {
                    if (PMSystemClass.QoffsetStatus == 1 && rootobj_ADPDInfo.ADPDCLAppStream.Qoffset != null)
                    {
                        var q_offset = rootobj_ADPDInfo.ADPDCLAppStream.Qoffset.ElementAt(i - 2);
                        d_Qoffset = q_offset.QoffsetD;
                        s_Qoffset = q_offset.QoffsetS;
                        l_Qoffset = q_offset.QoffsetL;
                    }
                    if (CommonLogSystem.ECGUnitType != 0 && rootobj_ADPDInfo.ADPDCLAppStream.UnitData != null)
                    {
                        var unitdata = rootobj_ADPDInfo.ADPDCLAppStream.UnitData.ElementAt(i - 2);
                        d_unit = unitdata.Adpddata_D;
                        s_unit = unitdata.Adpddata_S;
                        l_unit = unitdata.Adpddata_L;
                    }

                    if (CommonLogSystem.PPGFilterType != 0 && rootobj_ADPDInfo.ADPDCLAppStream.FilteredData != null && rootobj_ADPDInfo.ADPDCLAppStream.FilteredData.Count != 0)
                    {
                        var unitdata = rootobj_ADPDInfo.ADPDCLAppStream.FilteredData.ElementAt(i - 2);
                        d_filter = unitdata.Adpddata_D;
                        s_filter = unitdata.Adpddata_S;
                        l_filter = unitdata.Adpddata_L;
                    }


                    adpdcl = rootobj_ADPDInfo.ADPDCLAppStream.ADPDCL.ElementAt(i);


                    // Channel 2 keeps its own previous timestamp, packet number and loss count, so
                    // its gaps are counted apart from channel 1; only adpdPacketDiff is shared.
                    if (adpdSlotE_PrevTS_Ch2 != 0)

                    {
                        ts_diff_adpd_slotE_Ch2 = ts - adpdSlotE_PrevTS_Ch2;
                        adpdPacketDiff = packet_num - adpdE_PrevPacket_Ch2;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotE_Packetlost_Ch2 += adpdPacketDiff - 1;
                        }
                    }

                    // Uses the channel 2 difference, which is 0 after the first sample of each
                    // packet.
                    TickCalculation(ts, ts_diff_adpd_slotE_Ch2);
                    var epoch_deltats = ParseM2M2headerClass.GetEpochDeltaTime(ts);

                    Channel2Writer(ADPDCL5a_Info, epoch_deltats,
                                                    adpdcl.adpddata_D,
                                                    adpdcl.adpddata_S,
                                                    adpdcl.adpddata_L,
                                                    d_Qoffset,
                                                    s_Qoffset,
                                                    l_Qoffset,
                                                    d_unit,
                                                    s_unit,
                                                    l_unit,
                                                    reserved_value,
                                                    d_filter,
                                                    s_filter,
                                                    l_filter);


                    // These values are stored only for channel 2, so channel 1 packets between two
                    // channel 2 packets do not affect this gap check.
                    adpdSlotE_PrevTS_Ch2 = ts;
                    adpdE_PrevPacket_Ch2 = packet_num;
                }


            }
        }
    }
}
