/*
 * Turns one JSON-encoded ADPD stream packet for slot E into CSV rows and appends them to
 * per-channel files, opening each file on the first packet seen for that channel. The ADPDCL list
 * is read by position: entry 0 gives the sequence number, entry 1 gives the timestamp, mode,
 * channel and sample count, and entries from index 2 onward are samples. Channel 1 packets go to
 * an impulse file or to a sample file with optional offset, unit and filtered columns, and channel
 * 2 packets go to a file of their own. Class fields hold the previous timestamp and sequence
 * number for each channel across calls, so lost packets are counted only if packets arrive in
 * stream order.
 */
using System;
using System.Linq;
namespace M2M2toJSON
{
    /// <summary>
    /// Extract ADPD data from Message format file
    /// </summary>
    public partial class ADPDCLAppStreamClass
    {
        /// <summary>
        /// Parse the ADPD data packet of slot E
        /// </summary>
        /// <param name="p_jsonline">JSON line of the packet</param>
        /// <param name="output_csv_path">Output CSV path</param>
        public void Parse_ADPDCLAppStream5(String p_jsonline, String output_csv_path)
        {

            // The whole packet is deserialized at once; every later lookup indexes into the lists
            // of this one object.
            RootObject_ADPDInfo dynJson = Newtonsoft.Json.JsonConvert.DeserializeObject<RootObject_ADPDInfo>(p_jsonline);
            // These are nullable so they can take the nullable values from the deserialized
            // entries and pass them straight to the writers.
            double? QoffsetD, QoffsetS, QoffsetL, EpochDeltaTime, plethysmogram, Adpddata_D1, Adpddata_S1, Adpddata_L1, Filterdata_D1, Filterdata_S1, Filterdata_L1;
            // Stays 0 unless the packet is in impulse mode, so in the other modes no impulse
            // values are read.
            int impulseTypeSize = 0;
            // Entry 1 is the packet's info entry, so the list must hold at least two entries or
            // ElementAt throws.
            ADPDCL adpdcl_value = dynJson.ADPDCLAppStream.ADPDCL.ElementAt(1);//Impulse values

            // In impulse mode impulseSize must be present, because Value on a null nullable
            // throws.
            if (adpdcl_value.impulseMode == 1)
            { impulseTypeSize = adpdcl_value.impulseSize.Value; }
            // If this is null, the impulse loop below runs zero times, because comparing an int
            // with a null int? gives false.
            int? sample_num = adpdcl_value.sample_num;
            // Every value starts at 0.0, so a writer gets zeros for any column whose feature is
            // off or whose list is missing. Nothing below assigns plethysmogram, so it is always
            // written as 0.0.
            QoffsetD = QoffsetS = QoffsetL = EpochDeltaTime = plethysmogram = Adpddata_D1 = Adpddata_S1 = Adpddata_L1 = Filterdata_D1 = Filterdata_S1 = Filterdata_L1 = 0.0;
            // This pre-load from the first offset entry matches what the per-sample loop reads for
            // index 2. It keeps the values set even when that loop never reaches the offset
            // lookup.
            if (PMSystemClass.QoffsetStatus == 1)
            {
                if (dynJson.ADPDCLAppStream.Qoffset != null)
                {
                    if (dynJson.ADPDCLAppStream.Qoffset.Count != 0)
                    {
                        Qoffset qoffset_value = dynJson.ADPDCLAppStream.Qoffset.ElementAt(0);//Channel 1
                        QoffsetD = qoffset_value.QoffsetD;
                        QoffsetS = qoffset_value.QoffsetS;
                        QoffsetL = qoffset_value.QoffsetL;
                    }
                }
            }

            // Filtered values are pre-loaded from entry 0 on the same pattern, and the per-sample
            // loop overwrites them.
            if (CommonLogSystem.PPGFilterType != 0)
            {
                if (dynJson.ADPDCLAppStream.FilteredData != null)
                {
                    if (dynJson.ADPDCLAppStream.FilteredData.Count != 0)
                    {
                        UnitData filterdata_values = dynJson.ADPDCLAppStream.FilteredData.ElementAt(0);//FilteredData values
                        Filterdata_D1 = filterdata_values.Adpddata_D;
                        Filterdata_S1 = filterdata_values.Adpddata_S;
                        Filterdata_L1 = filterdata_values.Adpddata_L;
                    }
                }
            }


            // Packets whose channel number is neither 1 nor 2 fall through both branches and write
            // nothing.
            if (adpdcl_value.Channel_num == 1)
            {
                // This is a one-time setup, guarded by a flag that is cleared at once. The file
                // choice and header are fixed by the first channel 1 packet, and later packets are
                // not checked against them.
                if (is_adpdcl_initial5)
                {
                    // Index 4 is this slot's place in the shared slot flag arrays.
                    slot_check[4] = true; is_adpdcl_initial5 = false;

                    if (adpdcl_value.impulseMode == 1)
                    {
                        // The file name suffix depends on impulse mode, so impulse data and normal
                        // samples end up in different CSV files.
                        ADPDCL5_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameE + "_Impulse");
                        impulseMode_check[4] = true;
                    }
                    else
                    {
                        ADPDCL5_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameE + "Channel1");
                        impulseMode_check[4] = false;
                    }

                    // The date/time line comes first, ahead of the slot and channel labels and
                    // then the column header.
                    DataTimeWriter(ADPDCL5_Info);

                    ADPDCL5_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT E");
                    ADPDCL5_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch1");
                    // Impulse mode uses the same two-column header whether or not offsets are on.
                    // Only the normal-sample header changes with the offset setting.
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (adpdcl_value.impulseMode == 1)
                        {
                            ADPDCL5_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Impulse");
                        }
                        else
                        {
                            Channel1WriterHeaderQoffset(ADPDCL5_Info);
                        }
                    }
                    else
                    {
                        if (adpdcl_value.impulseMode == 1)
                        {
                            ADPDCL5_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Impulse");
                        }
                        else
                        {
                            Channel1WriterHeader(ADPDCL5_Info);
                        }
                    }
                }
                // The sequence number comes from entry 0, and adpdcl_value is then set back to
                // entry 1 for the timestamp and mode.
                adpdcl_value = dynJson.ADPDCLAppStream.ADPDCL.ElementAt(0);
                int current_adpdE_PrevPacket = System.Convert.ToInt32(adpdcl_value.seqno);
                adpdcl_value = dynJson.ADPDCLAppStream.ADPDCL.ElementAt(1);
                double current_adpdSlotE_PrevTS = System.Convert.ToDouble(adpdcl_value.timestamp);

                // This uses entry 1's impulse mode again, so later packets follow the same path as
                // the first only if their mode stays the same.
                if (adpdcl_value.impulseMode == 1)
                {
                    // A stored timestamp of 0 means no earlier channel 1 packet, so the first
                    // packet only records state. For example, a previous seqno of 10 and a current
                    // one of 13 give a diff of 3, which adds 2 lost packets.
                    if (adpdSlotE_PrevTS != 0)
                    {
                        ts_diff_adpd_slotE = current_adpdSlotE_PrevTS - adpdSlotE_PrevTS;
                        adpdPacketDiff = current_adpdE_PrevPacket - adpdE_PrevPacket;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotE_Packetlost = adpdSlotE_Packetlost + (adpdPacketDiff - 1);
                        }
                    }

                    // The current timestamp and the gap to the previous packet are passed on; on
                    // the first packet the gap is whatever ts_diff_adpd_slotE already holds.
                    Common_Packetstructer.TickCalculation(current_adpdSlotE_PrevTS, ts_diff_adpd_slotE);
                    adpdSlotE_PrevTS = current_adpdSlotE_PrevTS;
                    adpdE_PrevPacket = current_adpdE_PrevPacket;

                    // One epoch delta is worked out per packet and written at the start of every
                    // impulse row.
                    EpochDeltaTime = ParseM2M2headerClass.GetEpochDeltaTime(current_adpdSlotE_PrevTS);

                    String PrintStatement = "";
                    // temp is not reset between rows, so each row takes the next impulseTypeSize
                    // entries. With impulseSize 3 and sample_num 2, row 0 reads entries 2 to 4 and
                    // row 1 reads entries 5 to 7.
                    int temp = 2, chflag = 0;
                    for (int i = 0; i < sample_num; i++)
                    {
                        // The timestamp is right-aligned to a width of 5, then followed by a comma
                        // and a tab.
                        chflag = temp; PrintStatement = String.Format("{0,5},\t", EpochDeltaTime);
                        ADPDCL5_Info.FileCsvWrite.Write(PrintStatement);
                        PrintStatement = "";

                        for (; temp < (chflag + impulseTypeSize); temp++)
                        {
                            // If the list runs out before sample_num times impulseTypeSize entries
                            // have been read, the row is cut short rather than throwing.
                            if (temp >= dynJson.ADPDCLAppStream.ADPDCL.Count)
                                break;
                            adpdcl_value = dynJson.ADPDCLAppStream.ADPDCL.ElementAt(temp);

                            PrintStatement += adpdcl_value.adpddata_I + ",\t";
                        }
                        // Each impulse row ends with the platform newline after its last comma-tab
                        // separator.
                        ADPDCL5_Info.FileCsvWrite.Write(PrintStatement + Environment.NewLine);
                    }
                }
                else
                {
                    // There is one CSV row per sample entry. The per-sample offset, unit and
                    // filtered lists are indexed at i - 2, so their entry n lines up with sample
                    // entry n + 2.
                    for (int i = 2; i < dynJson.ADPDCLAppStream.ADPDCL.Count; i++)
                    {
                        if (PMSystemClass.QoffsetStatus == 1)
                        {
                            if (dynJson.ADPDCLAppStream.Qoffset != null && dynJson.ADPDCLAppStream.Qoffset.Count != 0)
                            {
                                // An empty offset list is skipped here; a non-empty offset list
                                // shorter than the sample list throws.
                                Qoffset qoffset_value = dynJson.ADPDCLAppStream.Qoffset.ElementAt((i - 2));//Channel 1
                                QoffsetD = qoffset_value.QoffsetD;
                                QoffsetS = qoffset_value.QoffsetS;
                                QoffsetL = qoffset_value.QoffsetL;
                            }
                        }

                        // Unit data is read only when the unit type setting is not 0. Otherwise
                        // the unit columns keep 0.0.
                        if (CommonLogSystem.ECGUnitType != 0)
                        {
                            if (dynJson.ADPDCLAppStream.UnitData != null)
                            {
                                UnitData gainvalue = dynJson.ADPDCLAppStream.UnitData.ElementAt(i - 2);//Channel 1
                                Adpddata_D1 = gainvalue.Adpddata_D;
                                Adpddata_S1 = gainvalue.Adpddata_S;
                                Adpddata_L1 = gainvalue.Adpddata_L;
                            }
                        }
                        if (CommonLogSystem.PPGFilterType != 0)
                        {
                            if (dynJson.ADPDCLAppStream.FilteredData != null)
                            {
                                if (dynJson.ADPDCLAppStream.FilteredData.Count != 0)
                                {
                                    UnitData filterdata_values = dynJson.ADPDCLAppStream.FilteredData.ElementAt((i - 2));//Channel 1
                                    Filterdata_D1 = filterdata_values.Adpddata_D;
                                    Filterdata_S1 = filterdata_values.Adpddata_S;
                                    Filterdata_L1 = filterdata_values.Adpddata_L;
                                }
                            }
                        }
                        // adpdcl_value now points at the sample itself, whose D, S and L values go
                        // to the writer.
                        adpdcl_value = dynJson.ADPDCLAppStream.ADPDCL.ElementAt(i);

                        // The previous-state fields are updated at the end of each pass. From the
                        // second sample of a packet on, they match the current values, so the gap
                        // and packet diff are 0 and no more loss is counted.
                        if (adpdSlotE_PrevTS != 0)
                        {
                            ts_diff_adpd_slotE = current_adpdSlotE_PrevTS - adpdSlotE_PrevTS;
                            adpdPacketDiff = current_adpdE_PrevPacket - adpdE_PrevPacket;
                            if (adpdPacketDiff > 1)
                            {
                                adpdSlotE_Packetlost = adpdSlotE_Packetlost + (adpdPacketDiff - 1);
                            }
                        }

                        Common_Packetstructer.TickCalculation(current_adpdSlotE_PrevTS, ts_diff_adpd_slotE);


                        // Every sample in a packet shares the packet's timestamp, so all rows from
                        // one packet carry the same epoch delta.
                        EpochDeltaTime = ParseM2M2headerClass.GetEpochDeltaTime(current_adpdSlotE_PrevTS);

                        Channel1Writer(ADPDCL5_Info, EpochDeltaTime, adpdcl_value.adpddata_D, adpdcl_value.adpddata_S, adpdcl_value.adpddata_L, QoffsetD, QoffsetS, QoffsetL, Adpddata_D1, Adpddata_S1, Adpddata_L1, plethysmogram, Filterdata_D1, Filterdata_S1, Filterdata_L1);

                        // These fields are saved after writing, so the next packet's loss check
                        // compares against this packet.
                        adpdSlotE_PrevTS = current_adpdSlotE_PrevTS;
                        adpdE_PrevPacket = current_adpdE_PrevPacket;
                    }
                }
            }
            else if (adpdcl_value.Channel_num == 2)
            {
                // Channel 2 has its own one-time flag, file and header, which do not depend on
                // impulse mode or the offset setting.
                if (is_adpdcl_initial5a)
                {
                    // This marks at slot index 4 that a channel 2 file exists for this slot.
                    channel2_check[4] = true;
                    is_adpdcl_initial5a = false;

                    ADPDCL5a_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameE + "Channel2");
                    DataTimeWriter(ADPDCL5a_Info);

                    ADPDCL5a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT E");
                    ADPDCL5a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch2");
                    Channel2WriterHeader(ADPDCL5a_Info);
                }

                // The sequence number and timestamp are read the same way as for channel 1, from
                // entries 0 and 1.
                adpdcl_value = dynJson.ADPDCLAppStream.ADPDCL.ElementAt(0);
                int current_adpdE_PrevPacket = System.Convert.ToInt32(adpdcl_value.seqno);
                adpdcl_value = dynJson.ADPDCLAppStream.ADPDCL.ElementAt(1);
                double current_adpdSlotE_PrevTS = System.Convert.ToDouble(adpdcl_value.timestamp);

                for (int i = 2; i < dynJson.ADPDCLAppStream.ADPDCL.Count; i++)
                {
                    // Unlike the channel 1 loop, this lookup checks only for null, so a present
                    // offset list must have an entry for every sample.
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (dynJson.ADPDCLAppStream.Qoffset != null)
                        {
                            Qoffset qoffset_value = dynJson.ADPDCLAppStream.Qoffset.ElementAt((i - 2));//Channel 2
                            QoffsetD = qoffset_value.QoffsetD;
                            QoffsetS = qoffset_value.QoffsetS;
                            QoffsetL = qoffset_value.QoffsetL;
                        }
                    }

                    if (CommonLogSystem.ECGUnitType != 0)
                    {
                        if (dynJson.ADPDCLAppStream.UnitData != null)
                        {
                            UnitData gainvalue = dynJson.ADPDCLAppStream.UnitData.ElementAt(i - 2);//Channel 2
                            Adpddata_D1 = gainvalue.Adpddata_D;
                            Adpddata_S1 = gainvalue.Adpddata_S;
                            Adpddata_L1 = gainvalue.Adpddata_L;
                        }
                    }
                    if (CommonLogSystem.PPGFilterType != 0)
                    {
                        if (dynJson.ADPDCLAppStream.FilteredData != null)
                        {
                            if (dynJson.ADPDCLAppStream.FilteredData.Count != 0)
                            {
                                UnitData filterdata_values = dynJson.ADPDCLAppStream.FilteredData.ElementAt((i - 2));//Channel 2
                                Filterdata_D1 = filterdata_values.Adpddata_D;
                                Filterdata_S1 = filterdata_values.Adpddata_S;
                                Filterdata_L1 = filterdata_values.Adpddata_L;
                            }
                        }
                    }
                    adpdcl_value = dynJson.ADPDCLAppStream.ADPDCL.ElementAt(i);

                    // Channel 2 keeps its own previous timestamp, sequence number and lost-packet
                    // total, so channel 1 packets between channel 2 packets do not count as gaps
                    // here.
                    if (adpdSlotE_PrevTS_Ch2 != 0)
                    {
                        ts_diff_adpd_slotE_Ch2 = current_adpdSlotE_PrevTS - adpdSlotE_PrevTS_Ch2;
                        adpdPacketDiff = current_adpdE_PrevPacket - adpdE_PrevPacket_Ch2;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotE_Packetlost_Ch2 = adpdSlotE_Packetlost_Ch2 + (adpdPacketDiff - 1);
                        }
                    }

                    // The gap passed in is the channel 2 one, taken from ts_diff_adpd_slotE_Ch2.
                    Common_Packetstructer.TickCalculation(current_adpdSlotE_PrevTS, ts_diff_adpd_slotE_Ch2);

                    EpochDeltaTime = ParseM2M2headerClass.GetEpochDeltaTime(current_adpdSlotE_PrevTS);

                    // The column values are passed in the same order as for channel 1, but the
                    // writer is the one for channel 2.
                    Channel2Writer(ADPDCL5a_Info, EpochDeltaTime, adpdcl_value.adpddata_D, adpdcl_value.adpddata_S, adpdcl_value.adpddata_L, QoffsetD, QoffsetS, QoffsetL, Adpddata_D1, Adpddata_S1, Adpddata_L1, plethysmogram, Filterdata_D1, Filterdata_S1, Filterdata_L1);

                    // These fields are updated only after the row is written, matching the channel
                    // 1 order, so the next channel 2 packet is measured against this one.
                    adpdSlotE_PrevTS_Ch2 = current_adpdSlotE_PrevTS;
                    adpdE_PrevPacket_Ch2 = current_adpdE_PrevPacket;
                }
            }
        }
    }
}
