/*
 * Converts one JSON log line holding a slot G ADPD packet into CSV rows, appending them to a
 * writer kept per channel across calls. Element 0 of the ADPDCL list supplies the sequence number,
 * element 1 the header and timestamp, and the remaining elements the samples. The first channel 1
 * or channel 2 packet opens that channel's writer and writes its header rows. Instance fields
 * carry the previous timestamp and sequence number between calls, so packets must be parsed in
 * stream order for the time deltas and packet-loss counts to be right.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using System.Collections.Concurrent;

using ActigraphyDataTypeConverter;



namespace LogHandlerSpO2
{
    public partial class ADPDCLAppStreamClass
    {
        public void Parse_ADPDCLAppStream7(string p_jsonline, string output_csv_path)
        {
            var document = JsonConvert.DeserializeObject<RootObject_ADPDInfo>(p_jsonline);
            // Element 1 is the header for the whole packet: impulse mode, samples per row, channel
            // number and timestamp.
            ADPDCL ePackHeader = document.ADPDCLAppStream.ADPDCL.ElementAt(1);
            short? impulseMode = ePackHeader.impulseMode;
            int impulseSize = 0;
            // impulseSize stays 0 unless impulse mode is 1, so it is only read when impulse rows
            // are written.
            if (impulseMode == 1)
            {
                impulseSize = (int) ePackHeader.impulseSize;
            }

            int? sample_num = ePackHeader.sample_num;
            double? QoffsetD = 0;
            double? QoffsetS = 0;
            double? QoffsetL = 0;

            double? adpddata_D = 0;
            double? adpddata_S = 0;
            double? adpddata_L = 0;
            double? adpddata_IR = 0;

            double? filtered_D = 0;
            double? filtered_S = 0;
            double? filtered_L = 0;


            // Values from the first Qoffset and FilteredData entries are defaults, and the
            // per-sample loops below replace them when their lists are present.
            if (PMSystemClass.QoffsetStatus == 1 && document.ADPDCLAppStream.Qoffset != null && document.ADPDCLAppStream.Qoffset.Count > 0)
            {
                Qoffset QoffsetData = document.ADPDCLAppStream.Qoffset.ElementAt(0);
                QoffsetD = QoffsetData.QoffsetD;
                QoffsetS = QoffsetData.QoffsetS;
                QoffsetL = QoffsetData.QoffsetL;
            }

            if (CommonLogSystem.PPGFilterType != 0 && document.ADPDCLAppStream.FilteredData != null && document.ADPDCLAppStream.FilteredData.Count > 0)
            {
                UnitData ADPD_UnitData = document.ADPDCLAppStream.FilteredData.ElementAt(0);
                filtered_D = ADPD_UnitData.Adpddata_D;
                filtered_S = ADPD_UnitData.Adpddata_S;
                filtered_L = ADPD_UnitData.Adpddata_L;
            }

            // Only channel numbers 1 and 2 are handled, and a packet with any other channel number
            // writes nothing.
            if (ePackHeader.Channel_num == 1)
            {
                // The flag is true only until the first channel 1 packet, so the writer is opened
                // and the header rows are written once. The layout chosen then holds for the rest
                // of the file.
                if (is_adpdcl_initial7)
                {
                    slot_check[6] = true;
                    is_adpdcl_initial7 = false;

                    if (ePackHeader.impulseMode == 1)
                    {
                        // The file-name suffix and impulseMode_check[6] both record whether this
                        // file holds impulse rows or normal channel 1 rows.
                        ADPDCL7_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameG + "_Impulse");
                        impulseMode_check[6] = true;
                    }
                    else
                    {
                        ADPDCL7_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameG + "Channel1");
                        impulseMode_check[6] = false;
                    }

                    DataTimeWriter(ADPDCL7_Info);
                    ADPDCL7_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT G");
                    ADPDCL7_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch1");

                    // The header row is picked by both the Qoffset setting and impulse mode, and
                    // it has to match the columns the row writers below produce.
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (ePackHeader.impulseMode == 1)
                            ADPDCL7_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Impulse");
                        else
                            Channel1WriterHeaderQoffset(ADPDCL7_Info);
                    }
                    else
                    {
                        if (ePackHeader.impulseMode == 1)
                            ADPDCL7_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Impulse");
                        else
                            Channel1WriterHeader(ADPDCL7_Info);
                    }


                }

                ADPDCL ePackHeader_AD;
                ePackHeader_AD = document.ADPDCLAppStream.ADPDCL.ElementAt(0);
                // The sequence number is read from element 0 and the timestamp from element 1.
                // Every sample in this packet shares both values.
                int current_pk = Convert.ToInt32(ePackHeader_AD.seqno);
                ePackHeader_AD = document.ADPDCLAppStream.ADPDCL.ElementAt(1);
                double current_TS = Convert.ToDouble(ePackHeader_AD.timestamp);

                if (ePackHeader.impulseMode == 1)
                {
                    // A previous timestamp of 0 means no earlier slot G packet has been seen, so
                    // the first packet skips the delta and loss count and ts_diff keeps its old
                    // value.
                    if (adpdSlotG_PrevTS != 0)
                    {
                        ts_diff_adpd_slotG = current_TS - adpdSlotG_PrevTS;
                        adpdPacketDiff = current_pk - adpdG_PrevPacket;

                        if (adpdPacketDiff > 1)
                        {
                            // Gaps are counted as skipped sequence numbers: if the previous value
                            // was 10 and this one is 13, the diff is 3 and 2 packets are added as
                            // lost.
                            adpdSlotG_Packetlost = adpdSlotG_Packetlost + (adpdPacketDiff - 1);
                        }
                    }

                    Common_Packetstructer.TickCalculation(current_TS, ts_diff_adpd_slotG);
                    double? Epoch_Delta = ParseM2M2headerClass.GetEpochDeltaTime(current_TS);

                    string SubLine = "";
                    // Impulse rows take consecutive elements from index 2 onward. For example,
                    // with sample_num 2 and impulseSize 3, row one uses elements 2 to 4 and row
                    // two uses elements 5 to 7.
                    int starting_index = 2;
                    int ending_index = 0;

                    // If sample_num is null, the comparison is false and no rows are written.
                    for (int impulseindex = 0; impulseindex < sample_num; impulseindex++)
                    {
                        ending_index = starting_index;

                        // The epoch delta is right-aligned in a field of width 5 and followed by a
                        // comma and a tab, and it starts every impulse row.
                        SubLine = string.Format("{0,5},\t", Epoch_Delta);

                        ADPDCL7_Info.FileCsvWrite.Write(SubLine);
                        SubLine = "";

                        for (; starting_index < (ending_index + impulseSize); starting_index++)
                        {
                            // The row stops early when the list runs out, so a short packet gives
                            // a shorter last row instead of reading past the end.
                            if (starting_index >= document.ADPDCLAppStream.ADPDCL.Count)
                                break;

                            ePackHeader_AD = document.ADPDCLAppStream.ADPDCL.ElementAt(starting_index);
                            SubLine = SubLine + ePackHeader_AD.adpddata_I + ",\t";
                        }

                        ADPDCL7_Info.FileCsvWrite.Write(SubLine + Environment.NewLine);
                    }

                    // The previous timestamp and sequence number are updated once per packet here,
                    // after all rows are written.
                    adpdSlotG_PrevTS = current_TS;
                    adpdG_PrevPacket = current_pk;
                }
                else
                {
                    // Index 2 is the first sample, so the parallel lists UnitData, Qoffset and
                    // FilteredData are read at i - 2 and must hold one entry per sample in the
                    // same order.
                    for (int i = 2; i < document.ADPDCLAppStream.ADPDCL.Count; i++)
                    {
                        // An empty Qoffset list is skipped, and the values read earlier are kept.
                        if (PMSystemClass.QoffsetStatus == 1 && document.ADPDCLAppStream.Qoffset != null && document.ADPDCLAppStream.Qoffset.Count > 0)
                        {
                            Qoffset QoffsetData = document.ADPDCLAppStream.Qoffset.ElementAt(i - 2);
                            QoffsetD = QoffsetData.QoffsetD;
                            QoffsetS = QoffsetData.QoffsetS;
                            QoffsetL = QoffsetData.QoffsetL;
                        }

                        // Unit data depends on ECGUnitType and has no count check, so a present
                        // list must be long enough for every sample.
                        if (CommonLogSystem.ECGUnitType != 0 && document.ADPDCLAppStream.UnitData != null)
                        {
                            UnitData ADPD_UnitData = document.ADPDCLAppStream.UnitData.ElementAt(i - 2);
                            adpddata_D = ADPD_UnitData.Adpddata_D;
                            adpddata_S = ADPD_UnitData.Adpddata_S;
                            adpddata_L = ADPD_UnitData.Adpddata_L;
                        }

                        if (CommonLogSystem.PPGFilterType != 0 && document.ADPDCLAppStream.FilteredData != null && document.ADPDCLAppStream.FilteredData.Count > 0)
                        {
                            UnitData ADPD_UnitData = document.ADPDCLAppStream.FilteredData.ElementAt(i - 2);
                            filtered_D = ADPD_UnitData.Adpddata_D;
                            filtered_S = ADPD_UnitData.Adpddata_S;
                            filtered_L = ADPD_UnitData.Adpddata_L;
                        }

                        ePackHeader_AD = document.ADPDCLAppStream.ADPDCL.ElementAt(i);

                        // The previous values are updated inside this loop, so only the first
                        // sample of a packet sees the real gap. Later samples get a ts_diff of 0
                        // and a packet diff of 0, which means a loss is counted at most once per
                        // packet.
                        if (adpdSlotG_PrevTS != 0)
                        {
                            ts_diff_adpd_slotG = current_TS - adpdSlotG_PrevTS;
                            adpdPacketDiff = current_pk - adpdG_PrevPacket;

                            if (adpdPacketDiff > 1)
                            {
                                adpdSlotG_Packetlost = adpdSlotG_Packetlost + (adpdPacketDiff - 1);
                            }
                        }

                        Common_Packetstructer.TickCalculation(current_TS, ts_diff_adpd_slotG);
                        double? Epoch_Delta = ParseM2M2headerClass.GetEpochDeltaTime(current_TS);

                        // Each sample becomes one row made of its raw D, S and L values, then the
                        // current offset, unit and filtered values, which may be defaults carried
                        // over from earlier.
                        Channel1Writer(ADPDCL7_Info, Epoch_Delta, ePackHeader_AD.adpddata_D, ePackHeader_AD.adpddata_S, ePackHeader_AD.adpddata_L, QoffsetD, QoffsetS, QoffsetL, adpddata_D, adpddata_S, adpddata_L, adpddata_IR, filtered_D, filtered_S, filtered_L);


                        adpdSlotG_PrevTS = current_TS;
                        adpdG_PrevPacket = current_pk;
                    }
                }

            }
            else if (ePackHeader.Channel_num == 2)
            {
                // Channel 2 has its own first-call flag and writer, so its file and header are set
                // up independently of channel 1.
                if (is_adpdcl_initial7a)
                {
                    channel2_check[6] = true;
                    is_adpdcl_initial7a = false;

                    ADPDCL7a_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameG + "Channel2");
                    DataTimeWriter(ADPDCL7a_Info);
                    ADPDCL7a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT G");
                    ADPDCL7a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch2");
                    Channel2WriterHeader(ADPDCL7a_Info);
                }

                ADPDCL ePackHeader_AD;
                ePackHeader_AD = document.ADPDCLAppStream.ADPDCL.ElementAt(0);
                int current_pk = Convert.ToInt32(ePackHeader_AD.seqno);
                ePackHeader_AD = document.ADPDCLAppStream.ADPDCL.ElementAt(1);
                double current_TS = Convert.ToDouble(ePackHeader_AD.timestamp);

                for (int i = 2; i < document.ADPDCLAppStream.ADPDCL.Count; i++)
                {
                    // Unlike channel 1, this check has no count test, so a present Qoffset list is
                    // indexed for every sample.
                    if (PMSystemClass.QoffsetStatus == 1 && document.ADPDCLAppStream.Qoffset != null)
                    {
                        Qoffset QoffsetData = document.ADPDCLAppStream.Qoffset.ElementAt(i - 2);
                        QoffsetD = QoffsetData.QoffsetD;
                        QoffsetS = QoffsetData.QoffsetS;
                        QoffsetL = QoffsetData.QoffsetL;
                    }

                    if (CommonLogSystem.ECGUnitType != 0 && document.ADPDCLAppStream.UnitData != null)
                    {
                        UnitData ADPD_UnitData = document.ADPDCLAppStream.UnitData.ElementAt(i - 2);
                        adpddata_D = ADPD_UnitData.Adpddata_D;
                        adpddata_S = ADPD_UnitData.Adpddata_S;
                        adpddata_L = ADPD_UnitData.Adpddata_L;
                    }

                    if (CommonLogSystem.PPGFilterType != 0 && document.ADPDCLAppStream.FilteredData != null && document.ADPDCLAppStream.FilteredData.Count > 0)
                    {
                        UnitData ADPD_UnitData = document.ADPDCLAppStream.FilteredData.ElementAt(i - 2);
                        filtered_D = ADPD_UnitData.Adpddata_D;
                        filtered_S = ADPD_UnitData.Adpddata_S;
                        filtered_L = ADPD_UnitData.Adpddata_L;
                    }

                    ePackHeader_AD = document.ADPDCLAppStream.ADPDCL.ElementAt(i);

                    // Channel 2 keeps its own previous timestamp, sequence number and loss
                    // counter, so slot G channel 1 and channel 2 deltas don't mix. Only
                    // adpdPacketDiff is shared as scratch.
                    if (adpdSlotG_PrevTS_Ch2 != 0)
                    {
                        ts_diff_adpd_slotG_Ch2 = current_TS - adpdSlotG_PrevTS_Ch2;
                        adpdPacketDiff = current_pk - adpdG_PrevPacket_Ch2;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotG_Packetlost_Ch2 = adpdSlotG_Packetlost_Ch2 + (adpdPacketDiff - 1);
                        }
                    }

                    Common_Packetstructer.TickCalculation(current_TS, ts_diff_adpd_slotG_Ch2);
                    double? Epoch_Delta = ParseM2M2headerClass.GetEpochDeltaTime(current_TS);
                    // The row carries the same column set as channel 1 but is written to the
                    // channel 2 writer with its own row writer.
                    Channel2Writer(ADPDCL7a_Info, Epoch_Delta, ePackHeader_AD.adpddata_D, ePackHeader_AD.adpddata_S, ePackHeader_AD.adpddata_L, QoffsetD, QoffsetS, QoffsetL, adpddata_D, adpddata_S, adpddata_L, adpddata_IR, filtered_D, filtered_S, filtered_L);

                    adpdSlotG_PrevTS_Ch2 = current_TS;
                    adpdG_PrevPacket_Ch2 = current_pk;
                }
            }
        }
    }

}
