using System;
using System.Linq;
using Newtonsoft.Json;

namespace M2M2toJSON
{
    public partial class ADPDCLAppStreamClass
    {
        /// <summary>
        /// Expects p_jsonline to hold at least two ADPDCL records, since ElementAt(1) throws
        /// otherwise; output_csv_path is only used when a channel's file is first created.
        /// </summary>
        public void Parse_ADPDCLAppStream9(string p_jsonline, string output_csv_path)
        {
            RootObject_ADPDInfo l_root9 = JsonConvert.DeserializeObject<RootObject_ADPDInfo>(p_jsonline);
            // Record 1 supplies impulse mode, impulse size, sample count and channel number, and
            // these settings apply to the whole packet.
            var xx = l_root9.ADPDCLAppStream.ADPDCL.ElementAt(1);
            short? l_impulsemode = xx.impulseMode;
            int impulse_size = 0;
            if (l_impulsemode == 1)
            {
                // In impulse mode impulseSize must be present, because .Value throws on null; it
                // sets how many sample records make up one impulse row.
                impulse_size = xx.impulseSize.Value;
            }
            
            // sample_num is only used as the row count in impulse mode; if it is null, the loop
            // comparison is false and no rows are written.
            int? record_count = xx.sample_num;
            double? qoffsetD = 0, qoffsetS = 0, qoffsetL = 0, unitD = 0, unitS = 0, unitL = 0, unitX = 0, filterD = 0, filterS = 0, filterL = 0;
            if (l_root9.ADPDCLAppStream.Qoffset != null)
            {
                // The first Qoffset entry seeds these values; they stay in effect when
                // QoffsetStatus is not 1, because the per-sample loops below only replace them in
                // that case.
                var yy = l_root9.ADPDCLAppStream.Qoffset.ElementAt(0);
                qoffsetD = yy.QoffsetD;
                qoffsetS = yy.QoffsetS;
                qoffsetL = yy.QoffsetL;
            }
            // The Count check keeps ElementAt(0) from throwing on an empty list; without a filter
            // type or filtered data, the filter values stay zero.
            if (CommonLogSystem.PPGFilterType != 0 && l_root9.ADPDCLAppStream.FilteredData != null && l_root9.ADPDCLAppStream.FilteredData.Count != 0)
            {
                var ww = l_root9.ADPDCLAppStream.FilteredData.ElementAt(0);
                filterD = ww.Adpddata_D;
                filterS = ww.Adpddata_S;
                filterL = ww.Adpddata_L;
            }
            if (xx.Channel_num == 1)
            {
                // Runs once for the channel 1 file: clearing the flag makes later packets skip
                // file creation and headers and go straight to appending rows.
                if (is_adpdcl_initial9)
                {
                    // impulseMode_check records whether the channel 1 file was opened with the
                    // impulse layout.
                    slot_check[8] = true;
                    is_adpdcl_initial9 = false;
                    if (l_impulsemode == 1)
                    {
                        // The file name and layout follow the impulse mode of the first packet
                        // only; later packets with another mode still append to this same file.
                        ADPDCL9_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameI + "_Impulse");
                        impulseMode_check[8] = true;
                    }
                    else
                    {
                        ADPDCL9_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameI + "Channel1");
                        impulseMode_check[8] = false;
                    }
                    DataTimeWriter(ADPDCL9_Info);
                    ADPDCL9_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT I");
                    ADPDCL9_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch1");
                    // Both QoffsetStatus branches write the same impulse header; only the
                    // non-impulse header differs, by whether Qoffset columns are included.
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (l_impulsemode == 1)
                        {
                            ADPDCL9_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Impulse");
                        }
                        else
                        {
                            Channel1WriterHeaderQoffset(ADPDCL9_Info);
                        }
                    }
                    else
                    {
                        if (l_impulsemode == 1)
                        {
                            ADPDCL9_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Impulse");
                        }
                        else
                        {
                            Channel1WriterHeader(ADPDCL9_Info);
                        }
                    }
                }
                var num = l_root9.ADPDCLAppStream.ADPDCL.ElementAt(0);
                int Seqno = Convert.ToInt32(num.seqno);

                var num1 = l_root9.ADPDCLAppStream.ADPDCL.ElementAt(1);
                double TS = Convert.ToDouble(num1.timestamp);
                if (l_impulsemode == 1)
                {
                    // A previous timestamp of zero means no packet has been seen yet, so the first
                    // packet only sets the baseline without computing a gap or counting loss.
                    if (adpdSlotI_PrevTS != 0)
                    {
                        ts_diff_adpd_slotI = TS - adpdSlotI_PrevTS;
                        // For example, previous sequence 10 and current 13 give a difference of 3,
                        // so 2 packets are counted as lost; a difference of 1 or less, such as a
                        // repeat or wrap, adds nothing.
                        adpdPacketDiff = Seqno - adpdI_PrevPacket;
                        if (adpdPacketDiff > 1)  // If new sequence is more than one
                        {
                            adpdSlotI_Packetlost += (adpdPacketDiff - 1);
                        }
                    }
                    // On the first packet ts_diff_adpd_slotI has not been updated here, so
                    // TickCalculation gets whatever value the field already held.
                    Common_Packetstructer.TickCalculation(TS, ts_diff_adpd_slotI);

                    // All rows of this packet share one epoch delta time derived from the packet
                    // timestamp.
                    double? epochtime = ParseM2M2headerClass.GetEpochDeltaTime(TS);
                    adpdSlotI_PrevTS = TS;
                    adpdI_PrevPacket = Seqno;

                    string csv_row_data = "";
                    // j walks the sample records from index 2 and is not reset per row, so each
                    // row takes the next impulse_size records; with record_count 2 and
                    // impulse_size 3, row one uses records 2 to 4 and row two uses 5 to 7.
                    int j = 2;
                    int packetAccessLimit = 0;
                    for (int i = 0; i < record_count; ++i)
                    {
                        packetAccessLimit = j;
                        csv_row_data = string.Format("{0,5},\t", epochtime);
                        ADPDCL9_Info.FileCsvWrite.Write(csv_row_data);
                        csv_row_data = "";
                        for (; j < packetAccessLimit + impulse_size; j++)
                        {
                            // Ends a row early when the packet holds fewer than record_count times
                            // impulse_size samples; once j passes the end, any remaining rows hold
                            // only the time column.
                            if (j >= l_root9.ADPDCLAppStream.ADPDCL.Count)
                                break;
                            num = l_root9.ADPDCLAppStream.ADPDCL.ElementAt(j);
                            csv_row_data = csv_row_data + num.adpddata_I + ",\t";
                        }
                        ADPDCL9_Info.FileCsvWrite.Write(csv_row_data + Environment.NewLine);
                    }
                }
                else
                {

                    for (int i = 2; i < l_root9.ADPDCLAppStream.ADPDCL.Count; i++) //first two records are not required as those are Seq.No and TImestamp
                    {
                        if (PMSystemClass.QoffsetStatus == 1)
                        {
                            if (l_root9.ADPDCLAppStream.Qoffset != null)
                            {
                                // Qoffset, UnitData and FilteredData are indexed by sample
                                // position i - 2, so each list that is used must hold at least as
                                // many entries as there are samples, or ElementAt throws.
                                var qoffsetItem = l_root9.ADPDCLAppStream.Qoffset.ElementAt((i - 2));
                                qoffsetD = qoffsetItem.QoffsetD;
                                qoffsetS = qoffsetItem.QoffsetS;
                                qoffsetL = qoffsetItem.QoffsetL;
                            }
                        }
                        if (CommonLogSystem.ECGUnitType != 0)
                        {
                            if (l_root9.ADPDCLAppStream.UnitData != null)
                            {
                                var unitItem = l_root9.ADPDCLAppStream.UnitData.ElementAt((i - 2));
                                unitD = unitItem.Adpddata_D;
                                unitS = unitItem.Adpddata_S;
                                unitL = unitItem.Adpddata_L;
                            }
                        }
                        if (CommonLogSystem.PPGFilterType != 0 && l_root9.ADPDCLAppStream.FilteredData != null && l_root9.ADPDCLAppStream.FilteredData.Count != 0)
                        {
                            // When FilteredData is absent or empty, the filter values keep the
                            // defaults set above the channel branch.
                            var filterItem = l_root9.ADPDCLAppStream.FilteredData.ElementAt((i - 2));
                            filterD = filterItem.Adpddata_D;
                            filterS = filterItem.Adpddata_S;
                            filterL = filterItem.Adpddata_L;
                        }
                        num = l_root9.ADPDCLAppStream.ADPDCL.ElementAt(i);
                        // Only the first sample of a packet sees a real gap: the previous fields
                        // are set to this packet's TS and Seqno after it, so later samples get a
                        // zero difference and add no loss.
                        if (adpdSlotI_PrevTS != 0)
                        {
                            ts_diff_adpd_slotI = TS - adpdSlotI_PrevTS;
                            adpdPacketDiff = Seqno - adpdI_PrevPacket;
                            if (adpdPacketDiff > 1)  // If new sequence is more than one
                            {
                                adpdSlotI_Packetlost += (adpdPacketDiff - 1);
                            }
                        }
                        Common_Packetstructer.TickCalculation(TS, ts_diff_adpd_slotI);
                        // Every sample of the packet gets the same epoch time, because TS is read
                        // once per packet.
                        var epochtime = ParseM2M2headerClass.GetEpochDeltaTime(TS);
                        Channel1Writer(ADPDCL9_Info, epochtime, num.adpddata_D, num.adpddata_S, num.adpddata_L,
                            qoffsetD, qoffsetS, qoffsetL, unitD, unitS, unitL, unitX, filterD, filterS, filterL);
                        adpdSlotI_PrevTS = TS;
                        adpdI_PrevPacket = Seqno;
                    }
                }
            }
            else if (xx.Channel_num == 2)
            {
                // Channel 2 has its own file, header and first-call flag, and never takes the
                // impulse path, so it always writes the Channel2 layout.
                if (is_adpdcl_initial9a)
                {
                    channel2_check[8] = true;
                    is_adpdcl_initial9a = false;
                    ADPDCL9a_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameI + "Channel2");
                    DataTimeWriter(ADPDCL9a_Info);
                    ADPDCL9a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT I");
                    ADPDCL9a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch2");
                    Channel2WriterHeader(ADPDCL9a_Info);
                }
                var num = l_root9.ADPDCLAppStream.ADPDCL.ElementAt(0);
                int Seqno = Convert.ToInt32(num.seqno);

                var num1 = l_root9.ADPDCLAppStream.ADPDCL.ElementAt(1);
                double TS = Convert.ToDouble(num1.timestamp);
                for (int i = 2; i < l_root9.ADPDCLAppStream.ADPDCL.Count; i++) //first two records are not required as those are Seq.No and TImestamp
                {
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (l_root9.ADPDCLAppStream.Qoffset != null)
                        {
                            var qoffsetItem = l_root9.ADPDCLAppStream.Qoffset.ElementAt((i - 2));
                            qoffsetD = qoffsetItem.QoffsetD;
                            qoffsetS = qoffsetItem.QoffsetS;
                            qoffsetL = qoffsetItem.QoffsetL;
                        }
                    }
                    if (CommonLogSystem.ECGUnitType != 0)
                    {
                        if (l_root9.ADPDCLAppStream.UnitData != null)
                        {
                            var unitItem = l_root9.ADPDCLAppStream.UnitData.ElementAt((i - 2));
                            unitD = unitItem.Adpddata_D;
                            unitS = unitItem.Adpddata_S;
                            unitL = unitItem.Adpddata_L;
                        }
                    }
                    if (CommonLogSystem.PPGFilterType != 0 && l_root9.ADPDCLAppStream.FilteredData != null && l_root9.ADPDCLAppStream.FilteredData.Count != 0)
                    {
                        var filterItem = l_root9.ADPDCLAppStream.FilteredData.ElementAt((i - 2));
                        filterD = filterItem.Adpddata_D;
                        filterS = filterItem.Adpddata_S;
                        filterL = filterItem.Adpddata_L;
                    }
                    num = l_root9.ADPDCLAppStream.ADPDCL.ElementAt(i);
                    // Channel 2 keeps its own previous timestamp, sequence and loss counter, so
                    // its gaps are measured only against earlier channel 2 packets; adpdPacketDiff
                    // is shared with channel 1 as a scratch value.
                    if (adpdSlotI_PrevTS_Ch2 != 0)
                    {
                        ts_diff_adpd_slotI_Ch2 = TS - adpdSlotI_PrevTS_Ch2;

                        adpdPacketDiff = Seqno - adpdI_PrevPacket_Ch2;
                        if (adpdPacketDiff > 1)  // If new sequence is more than one
                        {
                            adpdSlotI_Packetlost_Ch2 += (adpdPacketDiff - 1);
                        }
                    }
                    Common_Packetstructer.TickCalculation(TS, ts_diff_adpd_slotI_Ch2);
                    var epochtime = ParseM2M2headerClass.GetEpochDeltaTime(TS);
                    Channel2Writer(ADPDCL9a_Info, epochtime, num.adpddata_D, num.adpddata_S, num.adpddata_L,
                        qoffsetD, qoffsetS, qoffsetL, unitD, unitS, unitL, unitX, filterD, filterS, filterL);
                    // Updating after each sample leaves these fields holding this packet's values
                    // for the next call.
                    adpdSlotI_PrevTS_Ch2 = TS;
                    adpdI_PrevPacket_Ch2 = Seqno;
                }
            }
        }
    }
}
