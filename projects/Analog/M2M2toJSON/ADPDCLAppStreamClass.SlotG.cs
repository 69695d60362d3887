/*
 * Converts one JSON line of a slot G ADPD stream packet into CSV rows, keeping per-channel state
 * between calls in fields of the partial class. In the packet's ADPDCL list, element 0 carries the
 * sequence number, element 1 the timestamp and mode fields, and samples start at element 2. The
 * first packet seen for a channel opens that channel's CSV file and writes its headers; later
 * packets only append to it. For each channel, the stored previous timestamp and sequence number
 * give the timestamp difference and the lost-packet count.
 */
using System;
using System.Linq;
using Newtonsoft.Json;

namespace M2M2toJSON
{
    public partial class ADPDCLAppStreamClass
    {
        /*********************PPG JSON Emplementation **********************************/

        public void Parse_ADPDCLAppStream7(string p_jsonline, string output_csv_path)
        {
            var root = JsonConvert.DeserializeObject<RootObject_ADPDInfo>(p_jsonline); //desrialize PPG Json line

            //find a impulsesize count
            ADPDCL i = root.ADPDCLAppStream.ADPDCL.ElementAt(1);
            // Impulse mode, impulse size, sample count and channel number are all read from
            // element 1, the same element that holds the timestamp.
            short? impulsemode = i.impulseMode;
            int j = 0;
            if (impulsemode == Convert.ToInt16(1))
            {
                // j is the number of values on each impulse row; it stays 0 outside impulse mode,
                // where it is not read.
                j = i.impulseSize.Value;
            }
            // Nullable: if sample_num is absent, k < sample_count is false and the impulse loop
            // writes no rows.
            int? sample_count = i.sample_num;

            // When a flag is off or its list is missing, that correction is passed to the writers
            // as 0.0.
            double? QoffsetD = 0.0, QoffsetS = 0.0, QoffsetL = 0.0, epoch_timestamp = 0, sampling_rate_calculate = 0.0, unitD = 0.0, unitS = 0.0, unitL = 0.0, filterD = 0.0, filterS = 0.0, filterL = 0.0;
            if (PMSystemClass.QoffsetStatus == 1)
            {
                if(root.ADPDCLAppStream.Qoffset != null)
                {
                    if(root.ADPDCLAppStream.Qoffset.Count != 0)
                    {
                        // The first Qoffset entry serves as the value until the per-sample loops
                        // below replace it by index.
                        Qoffset i2 = root.ADPDCLAppStream.Qoffset.ElementAt(0);
                        QoffsetD = i2.QoffsetD;
                        QoffsetS = i2.QoffsetS;
                        QoffsetL = i2.QoffsetL;
                    }
                }
            }
            if (CommonLogSystem.PPGFilterType != 0)
            {
                if(root.ADPDCLAppStream.FilteredData!= null)
                {
                    if(root.ADPDCLAppStream.FilteredData.Count != 0)
                    {
                        // The first filtered entry is the packet-level value; the non-impulse
                        // loops later replace it per sample.
                        UnitData i2 = root.ADPDCLAppStream.FilteredData.ElementAt(0);
                        filterD = i2.Adpddata_D;
                        filterS = i2.Adpddata_S;
                        filterL = i2.Adpddata_L;
                    }
                }
            }

            // Channel numbers other than 1 or 2 match neither branch, so nothing is written for
            // them.
            if (i.Channel_num == Convert.ToInt16(1))// for Channel 1
            {
                // The flag is cleared here, so the file is opened and its headers written only for
                // the first channel 1 packet; that packet's mode fixes the file name and header
                // used for all later packets.
                if (is_adpdcl_initial7)
                {
                    // check and update this packet is received or not
                    slot_check[6] = true;
                    is_adpdcl_initial7 = false;

                    if (impulsemode == Convert.ToInt16(1))
                    {
                        // The file name suffix depends on impulse mode, and impulseMode_check[6]
                        // records which kind of file was opened.
                        ADPDCL7_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameG + "_Impulse");
                        impulseMode_check[6] = true;
                    }
                    else
                    {
                        ADPDCL7_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameG + "Channel1");
                        impulseMode_check[6] = false;
                    }

                    DataTimeWriter(ADPDCL7_Info); //write Date and Time in packet file

                    ADPDCL7_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT G");
                    ADPDCL7_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch1");

                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        // In impulse mode the header is the same whether Qoffset is on or off.
                        if (impulsemode == Convert.ToInt16(1))
                        {
                            ADPDCL7_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Impulse");
                        }
                        else
                        {
                            Channel1WriterHeaderQoffset(ADPDCL7_Info);
                        }
                    }
                    else
                    {
                        if (impulsemode == Convert.ToInt16(1))
                        {
                            ADPDCL7_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Impulse");
                        }
                        else
                        {
                            Channel1WriterHeader(ADPDCL7_Info);
                        }
                    }
                }

                i = root.ADPDCLAppStream.ADPDCL.ElementAt(0); //For Sequence No
                int slot1_seq = Convert.ToInt32(i.seqno);
                i = root.ADPDCLAppStream.ADPDCL.ElementAt(1); //For Timestamp
                double slot1_ts = Convert.ToDouble(i.timestamp);

                if (impulsemode == Convert.ToInt16(1))// for Impulse
                {
                    // A previous timestamp of 0 means no earlier packet has been seen, so the
                    // first packet only sets the baseline and counts no loss.
                    if(adpdSlotG_PrevTS != Convert.ToDouble(0))
                    {
                        ts_diff_adpd_slotG = slot1_ts - adpdSlotG_PrevTS;
                        adpdPacketDiff = slot1_seq - adpdG_PrevPacket;

                        // A gap of n between sequence numbers means n-1 packets were missed; for
                        // example, previous 10 and current 13 give a diff of 3 and add 2 lost
                        // packets.
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotG_Packetlost = adpdSlotG_Packetlost + adpdPacketDiff - 1;
                        }
                    }

                    // In impulse mode the previous values are updated once per packet, not once
                    // per sample.
                    adpdSlotG_PrevTS = slot1_ts;
                    adpdG_PrevPacket = slot1_seq;

                    //For Check slot ts difference send condition
                    Common_Packetstructer.TickCalculation(slot1_ts, ts_diff_adpd_slotG);
                    epoch_timestamp = ParseM2M2headerClass.GetEpochDeltaTime(slot1_ts);
                    string temp_channel1_data_str = "";
                    int data_track = 2;             //to track Epoch TS
                    int data_length = 0;            //to track total data
                    // Each row repeats the packet's epoch timestamp and then takes the next j
                    // values; with j=4, sample_count=2 and 10 list entries, row one uses entries
                    // 2-5 and row two uses entries 6-9.
                    for (int k = 0; k < sample_count; k++)
                    {
                        data_length = data_track;
                        ADPDCL7_Info.FileCsvWrite.Write(string.Format("{0,5},\t", epoch_timestamp)); //Write Adjusted TS

                        temp_channel1_data_str = "";
                        for (; data_track < data_length + j; data_track++)
                        {
                            // Stops early if the packet holds fewer values than sample_count times
                            // j, which leaves that row short.
                            if (data_track >= root.ADPDCLAppStream.ADPDCL.Count)
                            {
                                break;
                            }
                            i = root.ADPDCLAppStream.ADPDCL.ElementAt(data_track);
                            temp_channel1_data_str += i.adpddata_I + ",\t";
                        }
                        ADPDCL7_Info.FileCsvWrite.Write(temp_channel1_data_str + Environment.NewLine);
                    }
                }
                else// for Non Impulse
                {
                    // Packet Format Prints the value It self not like array

                    for (int l = 2; l < root.ADPDCLAppStream.ADPDCL.Count; l++)
                    {
                        if (PMSystemClass.QoffsetStatus == 1)
                        {
                            if(root.ADPDCLAppStream.Qoffset != null)
                            {
                                // The index l-2 pairs each correction entry with sample l, because
                                // samples start at element 2.
                                Qoffset i2 = root.ADPDCLAppStream.Qoffset.ElementAt(l - 2);
                                QoffsetD = i2.QoffsetD;
                                QoffsetS = i2.QoffsetS;
                                QoffsetL = i2.QoffsetL;
                            }
                        }
                        // Unit values have no packet-level default, so they stay 0.0 unless this
                        // flag is set and UnitData is present.
                        if (CommonLogSystem.ECGUnitType != 0)
                        {
                            if(root.ADPDCLAppStream.UnitData != null)
                            {
                                UnitData i2 = root.ADPDCLAppStream.UnitData.ElementAt(l - 2);
                                unitD = i2.Adpddata_D;
                                unitS = i2.Adpddata_S;
                                unitL = i2.Adpddata_L;
                            }
                        }
                        if (CommonLogSystem.PPGFilterType != 0)
                        {
                            if(root.ADPDCLAppStream.FilteredData != null)
                            {
                                if(root.ADPDCLAppStream.FilteredData.Count != 0)
                                {
                                    UnitData i2 = root.ADPDCLAppStream.FilteredData.ElementAt(l - 2);
                                    filterD = i2.Adpddata_D;
                                    filterS = i2.Adpddata_S;
                                    filterL = i2.Adpddata_L;
                                }
                            }
                        }

                        i = root.ADPDCLAppStream.ADPDCL.ElementAt(l);

                        //For check ts diff send condition
                        if (adpdSlotG_PrevTS != Convert.ToDouble(0))
                        {
                            // The previous values are overwritten at the end of each sample, so
                            // only the first sample of a packet is compared with the prior packet;
                            // for later samples both differences come out 0 and no further loss is
                            // added.
                            ts_diff_adpd_slotG = slot1_ts - adpdSlotG_PrevTS;
                            adpdPacketDiff = slot1_seq - adpdG_PrevPacket;

                            if (adpdPacketDiff > 1)
                            {
                                adpdSlotG_Packetlost = adpdSlotG_Packetlost + adpdPacketDiff - 1;
                            }
                        }

                        // Every sample in the packet is written with the same epoch timestamp,
                        // which is derived from the packet timestamp.
                        Common_Packetstructer.TickCalculation(slot1_ts, ts_diff_adpd_slotG);
                        epoch_timestamp = ParseM2M2headerClass.GetEpochDeltaTime(slot1_ts);

                        Channel1Writer(ADPDCL7_Info, epoch_timestamp, i.adpddata_D, i.adpddata_S, i.adpddata_L, QoffsetD, QoffsetS, QoffsetL, unitD, unitS, unitL, sampling_rate_calculate, filterD, filterS, filterL);

                        adpdSlotG_PrevTS = slot1_ts;
                        adpdG_PrevPacket = slot1_seq;
                    }

                }
            }
            else if (i.Channel_num == Convert.ToInt16(2)) // for Channel 2
            {
                // Channel 2 has its own first-packet flag, file and header, and no impulse branch,
                // so its rows always use the Channel2WriterHeader layout.
                if (is_adpdcl_initial7a)
                {
                    channel2_check[6] = true;
                    is_adpdcl_initial7a = false;
                    ADPDCL7a_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameG + "Channel2");
                    DataTimeWriter(ADPDCL7a_Info);                 //write Date and Time in packet file

                    ADPDCL7a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT G");
                    ADPDCL7a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch2");
                    Channel2WriterHeader(ADPDCL7a_Info);
                }

                i = root.ADPDCLAppStream.ADPDCL.ElementAt(0); //For Sequence No
                int ch2_seq = Convert.ToInt32(i.seqno);
                i = root.ADPDCLAppStream.ADPDCL.ElementAt(1); //For Timestamp
                double ch2_ts = Convert.ToDouble(i.timestamp);

                for (int l = 2; l < root.ADPDCLAppStream.ADPDCL.Count; l++)
                {
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if(root.ADPDCLAppStream.Qoffset != null)
                        {
                            Qoffset i2 = root.ADPDCLAppStream.Qoffset.ElementAt(l - 2);
                            QoffsetD = i2.QoffsetD;
                            QoffsetS = i2.QoffsetS;
                            QoffsetL = i2.QoffsetL;
                        }
                    }
                    if (CommonLogSystem.ECGUnitType != 0)
                    {
                        if(root.ADPDCLAppStream.UnitData != null)
                        {
                            UnitData i2 = root.ADPDCLAppStream.UnitData.ElementAt(l - 2);
                            unitD = i2.Adpddata_D;
                            unitS = i2.Adpddata_S;
                            unitL = i2.Adpddata_L;
                        }
                    }
                    // FilteredData must also be nonempty here, while Qoffset and UnitData only
                    // need to be non-null.
                    if (CommonLogSystem.PPGFilterType != 0)
                    {
                        if(root.ADPDCLAppStream.FilteredData != null)
                        {
                            if(root.ADPDCLAppStream.FilteredData.Count != 0)
                            {
                                UnitData i2 = root.ADPDCLAppStream.FilteredData.ElementAt(l - 2);
                                filterD = i2.Adpddata_D;
                                filterS = i2.Adpddata_S;
                                filterL = i2.Adpddata_L;
                            }
                        }
                    }

                    i = root.ADPDCLAppStream.ADPDCL.ElementAt(l);

                    //For check ts diff send condition
                    if (adpdSlotG_PrevTS_Ch2 != Convert.ToDouble(0))
                    {
                        // Channel 2 keeps its own previous-timestamp, previous-sequence and loss
                        // fields, separate from channel 1, but adpdPacketDiff is shared with the
                        // channel 1 path.
                        ts_diff_adpd_slotG_Ch2 = ch2_ts - adpdSlotG_PrevTS_Ch2;
                        adpdPacketDiff = ch2_seq - adpdG_PrevPacket_Ch2;

                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotG_Packetlost_Ch2 = adpdSlotG_Packetlost_Ch2 + adpdPacketDiff - 1;
                        }
                    }

                    Common_Packetstructer.TickCalculation(ch2_ts, ts_diff_adpd_slotG_Ch2);
                    epoch_timestamp = ParseM2M2headerClass.GetEpochDeltaTime(ch2_ts);

                    Channel2Writer(ADPDCL7a_Info, epoch_timestamp, i.adpddata_D, i.adpddata_S, i.adpddata_L, QoffsetD, QoffsetS, QoffsetL, unitD, unitS, unitL, sampling_rate_calculate, filterD, filterS, filterL);

                    // As on channel 1, these are updated per sample, so later samples of the same
                    // packet see a difference of 0.
                    adpdSlotG_PrevTS_Ch2 = ch2_ts;
                    adpdG_PrevPacket_Ch2 = ch2_seq;
                }
            }
        }
    }
}
