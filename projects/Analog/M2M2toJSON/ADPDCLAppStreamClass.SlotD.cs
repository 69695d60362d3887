/*
 * Converts one JSON line holding a slot D ADPD packet into rows of a CSV file, with a separate
 * file for channel 1 and one for channel 2. The ADPDCL list is read by position: entry 0 supplies
 * the sequence number, entry 1 supplies the packet header (impulse mode and size, sample count,
 * channel number, timestamp), and entries from 2 on are samples. The first packet for each channel
 * opens that channel's file and writes its header, and class fields then carry the previous
 * timestamp, previous sequence number and lost-packet count between calls. Global settings decide
 * whether Q offset, unit and filtered values are read, and they also choose the header layout.
 */
using CsvHelper;
using Newtonsoft.Json;
using System;
using System.Linq;

namespace M2M2toJSON
{
    #region ADPDCLAppStreamClass DummyType
    public partial class ADPDCLAppStreamClass
    {
        /// <summary>
        /// Parses one packet and appends its samples to the channel 1 or channel 2 writer,
        /// depending on the header's Channel_num. A value other than 1 or 2 writes nothing. The
        /// ADPDCL list needs at least two entries, because the header is read at index 1 before
        /// anything else.
        /// </summary>
        public void Parse_ADPDCLAppStream4(string p_jsonline, string output_csv_path)
        {
            var AppStreamObject = JsonConvert.DeserializeObject<RootObject_ADPDInfo>(p_jsonline);
            ADPDCL tempADPDCL;
            ADPDCL tempADPDCLHeader = AppStreamObject.ADPDCLAppStream.ADPDCL.ElementAt(1); // for reading the Impulse

            // impulseSize must hold a value whenever impulseMode is 1, because .Value is read
            // without a check.
            short? temP_Impulse = tempADPDCLHeader.impulseMode;
            int impulse_Size = 0;
            if (temP_Impulse == 1)
            {
                impulse_Size = tempADPDCLHeader.impulseSize.Value;
            }
            int? ADPD_SampleNum = tempADPDCLHeader.sample_num;

            // These locals start at zero, so a sample gets zeros for any extra value whose setting
            // is off or whose list is absent.
            double? tempRawQoffD = 0, tempRawQoffS = 0, tempRawQoffL = 0;
            double? tempEpochDelta = 0;
            double? tempRawUnitD = 0, tempRawUnitS = 0, tempRawUnitL = 0;
            double? tempFiltredD = 0, tempFiltredS = 0, tempFiltredL = 0;
            // Nothing assigns this, so every writer call below receives 0 for the filter type.
            double? data_filltertype = 0;

            // Reads the first Q offset entry as a default. The per-sample loops replace it with
            // the entry that matches each sample when the list is present.
            if (PMSystemClass.QoffsetStatus == 1)
            {
                if (AppStreamObject.ADPDCLAppStream.Qoffset != null)
                {
                    if (AppStreamObject.ADPDCLAppStream.Qoffset.Count != 0)
                    {
                        Qoffset tempQOffsetHeaderJson = AppStreamObject.ADPDCLAppStream.Qoffset.ElementAt(0); //for reading the q offset
                        tempRawQoffD = tempQOffsetHeaderJson.QoffsetD;
                        tempRawQoffS = tempQOffsetHeaderJson.QoffsetS;
                        tempRawQoffL = tempQOffsetHeaderJson.QoffsetL;
                    }
                }
            }
            // Reads the first filtered entry as a default before any per-sample lookup. It is
            // guarded by the same PPG filter setting and the same null and empty checks.
            if (CommonLogSystem.PPGFilterType != 0)
            {
                if (AppStreamObject.ADPDCLAppStream.FilteredData != null)
                {
                    if (AppStreamObject.ADPDCLAppStream.FilteredData.Count != 0)
                    {
                        UnitData tempFiltredData = AppStreamObject.ADPDCLAppStream.FilteredData.ElementAt(0); //for reading the filtered value
                        tempFiltredD = tempFiltredData.Adpddata_D;
                        tempFiltredS = tempFiltredData.Adpddata_S;
                        tempFiltredL = tempFiltredData.Adpddata_L;
                    }
                }
            }

            if (tempADPDCLHeader.Channel_num == 1)
            {
                // The flag is cleared on the first channel 1 packet, so the file is opened and the
                // header is written only once over the whole run. Later packets for this slot
                // append to the same writer.
                if (is_adpdcl_initial4)
                {
                    slot_check[3] = true;
                    is_adpdcl_initial4 = false; //to create file with header

                    // Impulse mode is fixed by the first packet: it picks the file suffix and
                    // records the mode in index 3 of impulseMode_check. Later packets reuse that
                    // file even if their own mode differs.
                    if (temP_Impulse == 1)
                    {
                        ADPDCL4_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameD + "_Impulse");
                        impulseMode_check[3] = true;
                    }
                    else
                    {
                        ADPDCL4_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameD + "Channel1");
                        impulseMode_check[3] = false;
                    }

                    DataTimeWriter(ADPDCL4_Info);
                    ADPDCL4_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT D");
                    ADPDCL4_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch1");

                    // In impulse mode the header row is the same whether or not Q offset is
                    // enabled. Otherwise the Q offset setting chooses which Channel 1 header
                    // writer runs.
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (temP_Impulse == 1)
                        {
                            ADPDCL4_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Impulse");
                        }
                        else
                        {
                            Channel1WriterHeaderQoffset(ADPDCL4_Info);
                        }
                    }
                    else
                    {
                        if (temP_Impulse == 1)
                        {
                            ADPDCL4_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Impulse");
                        }
                        else
                        {
                            Channel1WriterHeader(ADPDCL4_Info);
                        }
                    }
                }
                // Entry 0 carries the packet sequence number and entry 1 the timestamp. The same
                // timestamp is used for every sample in the packet.
                tempADPDCL = AppStreamObject.ADPDCLAppStream.ADPDCL.ElementAt(0);
                int ADPDCL4_PacketSeqID = Convert.ToInt32(tempADPDCL.seqno);
                tempADPDCL = AppStreamObject.ADPDCLAppStream.ADPDCL.ElementAt(1);//timestamp
                double ADPDCL4_TimeStamp = Convert.ToDouble(tempADPDCL.timestamp);


                if (temP_Impulse == 1)
                {
                    // A previous timestamp of 0 means no earlier packet has been seen on this
                    // channel. The time difference and packet-gap checks are then skipped, and
                    // ts_diff_adpd_slotD keeps whatever value it already held. Example: previous
                    // sequence 10 and current 13 give a diff of 3, which adds 2 to the lost count.
                    if (adpdSlotD_PrevTS != 0)
                    {
                        ts_diff_adpd_slotD = ADPDCL4_TimeStamp - adpdSlotD_PrevTS;
                        adpdPacketDiff = ADPDCL4_PacketSeqID - adpdD_PrevPacket;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotD_Packetlost = adpdSlotD_Packetlost + (adpdPacketDiff - 1);
                        }
                    }

                    // In impulse mode the tick calculation, previous timestamp and previous
                    // sequence are updated once per packet, not once per sample.
                    Common_Packetstructer.TickCalculation(ADPDCL4_TimeStamp, ts_diff_adpd_slotD);
                    adpdSlotD_PrevTS = ADPDCL4_TimeStamp;
                    adpdD_PrevPacket = ADPDCL4_PacketSeqID;
                    tempEpochDelta = ParseM2M2headerClass.GetEpochDeltaTime(ADPDCL4_TimeStamp);
                    string tempstring = "";
                    // tempCol starts at 2, the first sample entry, and is not reset between rows.
                    // Each row therefore continues where the last one stopped.
                    int tempCol = 2, tempColcount = 0, countssss = 0; ;
                    // Writes sample_num rows. Each row is the epoch delta, right-aligned to width
                    // 5, followed by impulse_Size adpddata_I values.
                    for (;countssss < ADPD_SampleNum; countssss++)
                    {
                        tempColcount = tempCol;
                        tempstring = string.Format("{0,5},\t", tempEpochDelta);
                        ADPDCL4_Info.FileCsvWrite.Write(tempstring);
                        tempstring = "";

                        //Write the first slot data
                        for (; tempCol < tempColcount + impulse_Size; tempCol++)
                        {
                            // Indexes past the end of the list are skipped, so a short packet
                            // gives a shorter row instead of an exception.
                            if(tempCol < AppStreamObject.ADPDCLAppStream.ADPDCL.Count)
                            { 
                            tempADPDCL = AppStreamObject.ADPDCLAppStream.ADPDCL.ElementAt(tempCol);
                            tempstring = tempstring + tempADPDCL.adpddata_I + ",\t";
                            }    
                        }
                        
                        ADPDCL4_Info.FileCsvWrite.Write(tempstring + Environment.NewLine);

                    }

                }
                else
                {
                    // In normal mode each entry from index 2 becomes one row. The Q offset, unit
                    // and filtered lists are read at tempCol - 2, so they must line up with the
                    // samples one to one.
                    for (int tempCol = 2; tempCol < AppStreamObject.ADPDCLAppStream.ADPDCL.Count; tempCol++)
                    {
                        if (PMSystemClass.QoffsetStatus == 1)
                        {
                            if (AppStreamObject.ADPDCLAppStream.Qoffset != null)
                            {
                                Qoffset tempQOffsetJson = AppStreamObject.ADPDCLAppStream.Qoffset.ElementAt(tempCol - 2); //for reading the q offset
                                tempRawQoffD = tempQOffsetJson.QoffsetD;
                                tempRawQoffS = tempQOffsetJson.QoffsetS;
                                tempRawQoffL = tempQOffsetJson.QoffsetL;
                            }
                        }
                        // Unit values are read only when the ECG unit setting is non-zero. The
                        // list is checked for null but not for length.
                        if (CommonLogSystem.ECGUnitType != 0)
                        {
                            if (AppStreamObject.ADPDCLAppStream.UnitData != null)
                            {
                                UnitData tempUnitDataJson = AppStreamObject.ADPDCLAppStream.UnitData.ElementAt(tempCol - 2); //for reading the unit data
                                tempRawUnitD = tempUnitDataJson.Adpddata_D;
                                tempRawUnitS = tempUnitDataJson.Adpddata_S;
                                tempRawUnitL = tempUnitDataJson.Adpddata_L;
                            }
                        }
                        if (CommonLogSystem.PPGFilterType != 0)
                        {
                            if (AppStreamObject.ADPDCLAppStream.FilteredData != null)
                            {
                                // The filtered list is checked for being empty, unlike the Q
                                // offset and unit lists. An empty list leaves the default read
                                // before the loop in place.
                                if (AppStreamObject.ADPDCLAppStream.FilteredData.Count != 0)
                                {
                                    UnitData tempFiltredJson = AppStreamObject.ADPDCLAppStream.FilteredData.ElementAt(tempCol - 2); //for reading the filtered value
                                    tempFiltredD = tempFiltredJson.Adpddata_D;
                                    tempFiltredS = tempFiltredJson.Adpddata_S;
                                    tempFiltredL = tempFiltredJson.Adpddata_L;
                                }
                            }
                        }

                        tempADPDCL = AppStreamObject.ADPDCLAppStream.ADPDCL.ElementAt(tempCol);

                        // The previous timestamp and sequence are updated at the end of each
                        // sample. After the first sample of a packet, the time difference is
                        // therefore 0 and the sequence diff is 0, so a gap is counted only once
                        // per packet.
                        if (adpdSlotD_PrevTS != 0)
                        {
                            ts_diff_adpd_slotD = ADPDCL4_TimeStamp - adpdSlotD_PrevTS;
                            adpdPacketDiff = ADPDCL4_PacketSeqID - adpdD_PrevPacket;
                            if (adpdPacketDiff > 1)
                            {
                                adpdSlotD_Packetlost = adpdSlotD_Packetlost + (adpdPacketDiff - 1);
                            }
                        }
                        Common_Packetstructer.TickCalculation(ADPDCL4_TimeStamp, ts_diff_adpd_slotD);

                        tempEpochDelta = ParseM2M2headerClass.GetEpochDeltaTime(ADPDCL4_TimeStamp);
                        // Every row receives the same epoch delta, computed from the packet
                        // timestamp, together with the D, S and L raw values and whatever offset,
                        // unit and filtered values are current.
                        Channel1Writer(ADPDCL4_Info, tempEpochDelta, tempADPDCL.adpddata_D, tempADPDCL.adpddata_S, tempADPDCL.adpddata_L,
                            tempRawQoffD, tempRawQoffS, tempRawQoffL, tempRawUnitD, tempRawUnitS, tempRawUnitL,
                            data_filltertype, tempFiltredD, tempFiltredS, tempFiltredL);

                        adpdSlotD_PrevTS = ADPDCL4_TimeStamp;
                        adpdD_PrevPacket = ADPDCL4_PacketSeqID;
                    }
                }
            }

            if (tempADPDCLHeader.Channel_num == 2)
            {
                // Channel 2 has its own one-time flag, writer and check index 3 in channel2_check.
                // It always uses the Channel2 suffix and the plain Channel 2 header, whatever the
                // impulse or Q offset settings are.
                if (is_adpdcl_initial4a)
                {
                    channel2_check[3] = true;
                    is_adpdcl_initial4a = false; //to create file with header
                    ADPDCL4a_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameD + "Channel2");
                    DataTimeWriter(ADPDCL4a_Info);
                    ADPDCL4a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT D");
                    ADPDCL4a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch2");
                    Channel2WriterHeader(ADPDCL4a_Info);
                }
                tempADPDCL = AppStreamObject.ADPDCLAppStream.ADPDCL.ElementAt(0);
                int ADPDCL4_PacketSeqID = Convert.ToInt32(tempADPDCL.seqno);
                tempADPDCL = AppStreamObject.ADPDCLAppStream.ADPDCL.ElementAt(1);//timestamp
                double ADPDCL4_TimeStamp = Convert.ToDouble(tempADPDCL.timestamp);


                // The same per-sample logic as channel 1 in normal mode. Channel 2 has no impulse
                // branch, so impulse packets on channel 2 are written through Channel2Writer.
                for (int tempCol = 2; tempCol < AppStreamObject.ADPDCLAppStream.ADPDCL.Count; tempCol++)
                {
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (AppStreamObject.ADPDCLAppStream.Qoffset != null)
                        {
                            Qoffset tempQOffsetJson = AppStreamObject.ADPDCLAppStream.Qoffset.ElementAt(tempCol - 2); //for reading the q offset
                            tempRawQoffD = tempQOffsetJson.QoffsetD;
                            tempRawQoffS = tempQOffsetJson.QoffsetS;
                            tempRawQoffL = tempQOffsetJson.QoffsetL;
                        }
                    }
                    if (CommonLogSystem.ECGUnitType != 0)
                    {
                        if (AppStreamObject.ADPDCLAppStream.UnitData != null)
                        {
                            UnitData tempUnitDataJson = AppStreamObject.ADPDCLAppStream.UnitData.ElementAt(tempCol - 2); //for reading the unit data
                            tempRawUnitD = tempUnitDataJson.Adpddata_D;
                            tempRawUnitS = tempUnitDataJson.Adpddata_S;
                            tempRawUnitL = tempUnitDataJson.Adpddata_L;
                        }
                    }
                    if (CommonLogSystem.PPGFilterType != 0)
                    {
                        if (AppStreamObject.ADPDCLAppStream.FilteredData != null)
                        {
                            if (AppStreamObject.ADPDCLAppStream.FilteredData.Count != 0)
                            {
                                UnitData tempFiltredJson = AppStreamObject.ADPDCLAppStream.FilteredData.ElementAt(tempCol - 2); //for reading the filtered value
                                tempFiltredD = tempFiltredJson.Adpddata_D;
                                tempFiltredS = tempFiltredJson.Adpddata_S;
                                tempFiltredL = tempFiltredJson.Adpddata_L;
                            }
                        }
                    }

                    tempADPDCL = AppStreamObject.ADPDCLAppStream.ADPDCL.ElementAt(tempCol);

                    // Channel 2 keeps its own previous timestamp, previous sequence and lost
                    // count, so gaps on one channel do not affect the other. The adpdPacketDiff
                    // field is shared between the two channels.
                    if (adpdSlotD_PrevTS_Ch2 != 0)
                    {
                        ts_diff_adpd_slotD_Ch2 = ADPDCL4_TimeStamp - adpdSlotD_PrevTS_Ch2;
                        adpdPacketDiff = ADPDCL4_PacketSeqID - adpdD_PrevPacket_Ch2;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotD_Packetlost_Ch2 = adpdSlotD_Packetlost_Ch2 + (adpdPacketDiff - 1);
                        }
                    }
                    Common_Packetstructer.TickCalculation(ADPDCL4_TimeStamp, ts_diff_adpd_slotD_Ch2);

                    tempEpochDelta = ParseM2M2headerClass.GetEpochDeltaTime(ADPDCL4_TimeStamp);
                    Channel2Writer(ADPDCL4a_Info, tempEpochDelta, tempADPDCL.adpddata_D, tempADPDCL.adpddata_S, tempADPDCL.adpddata_L,
                        tempRawQoffD, tempRawQoffS, tempRawQoffL, tempRawUnitD, tempRawUnitS, tempRawUnitL,
                        data_filltertype, tempFiltredD, tempFiltredS, tempFiltredL);

                    // Updating these fields per sample means later samples in the same packet see
                    // a zero sequence diff and a zero time difference.
                    adpdSlotD_PrevTS_Ch2 = ADPDCL4_TimeStamp;
                    adpdD_PrevPacket_Ch2 = ADPDCL4_PacketSeqID;
                }
            }

        }
    }
    #endregion
}
