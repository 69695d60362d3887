/*
 * Turns one JSON-encoded SpO2 app stream packet for slot K into CSV text, choosing the output by
 * the channel number in the packet's second ADPDCL entry. The ADPDCL list has a fixed layout.
 * Entry 0 carries the sequence number, and entry 1 carries the timestamp, channel number, impulse
 * settings and sample count. Entries from index 2 on carry the samples. The channel 1 and channel
 * 2 files are opened and given headers on the first packet for each channel, guarded by
 * class-level flags, and later calls append to them. The previous timestamp and sequence number
 * are kept in class fields per channel, so gap and loss counts depend on calls arriving in stream
 * order.
 */
using LogHandlerSpO2;
using System;
using System.Linq;
using System.ComponentModel.Composition;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace M2M2toJSON
{
    public partial class SPO2AppStreamClass
    {

        /// <summary>
        /// Parses p_jsonline and appends its samples to the slot K CSV for the packet's channel.
        /// output_csv_path is only used when a file is first opened, and channel numbers other than
        /// 1 and 2 write nothing.
        /// </summary>
        public void Parse_ADPDCLAppStream11(string p_jsonline, string output_csv_path)
        {
            RootObject_ADPDInfo data = JsonConvert.DeserializeObject<RootObject_ADPDInfo>(p_jsonline);

            // Entry 1 is the header entry with the channel, impulse and sample-count fields, so it
            // is read before the branch that depends on them.
            ADPDCL adpdInfo = data.SPO2AppStream.ADPDCL.ElementAt(1);

            var impulseMode = adpdInfo.impulseMode;
            // impulseSize stays 0 unless impulse mode is on; in impulse mode it is the number of
            // values written per impulse row.
            int impulseSize = 0 ;
            if (impulseMode == 1)
            {
                impulseSize = (int) adpdInfo.impulseSize;
            }

            var sample_num = adpdInfo.sample_num;
            


            // These values default to 0 and reach the writers unchanged when their list is absent
            // or the matching log setting is off. x is never reassigned in this method, so it is
            // always passed as 0.
            double? QoffsetD = 0;
            double? QoffsetS = 0;
            double? QoffsetL = 0;
            double? y = 0;
            double? z = 0;
            double? a = 0;
            double? x = 0;
            double? v1 = 0, v2 = 0, v3 = 0;

            // Seeds the offsets from the first Qoffset entry. The per-sample loops refresh them
            // only when PMSystemClass.QoffsetStatus is 1; otherwise every row gets these
            // first-entry values.
            if (data.SPO2AppStream.Qoffset != null)
            {
                Qoffset qoffdata = data.SPO2AppStream.Qoffset.ElementAt(0);
                QoffsetD = qoffdata.QoffsetD;
                QoffsetS = qoffdata.QoffsetS;
                QoffsetL = qoffdata.QoffsetL;
            }

            // Seeds the filtered values from the first FilteredData entry, but only when filtering
            // is enabled and the list is non-empty.
            if (CommonLogSystem.ECGFilterType != 0)
            {
                if(data.SPO2AppStream.FilteredData != null)
                {
                    if (data.SPO2AppStream.FilteredData.Count != 0)
                    {
                        UnitData Unitdata = data.SPO2AppStream.FilteredData.ElementAt(0);
                        v1 = Unitdata.Adpddata_D;
                        v2 = Unitdata.Adpddata_S;
                        v3 = Unitdata.Adpddata_L;
                    }

                }

            }

           

            if (adpdInfo.Channel_num == 1)
            {
                // The flag is cleared at once, so the file, the date/time line and the headers are
                // written only for the first channel 1 packet.
                if (is_adpdcl_initial11)
                {
                    
                    // Sets index 10 of the shared slot_check and impulseMode_check arrays,
                    // recording that slot K channel 1 appeared and whether its first packet was in
                    // impulse mode.
                    slot_check[10] = true;
                    is_adpdcl_initial11 = false;
                    if (adpdInfo.impulseMode == 1)
                    {
                        // The impulse mode of this first packet fixes the file name suffix and the
                        // header; later packets append to the same file whatever their mode.
                        ADPDCL11_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameK + "_Impulse");
                        impulseMode_check[10] = true;
                    }
                    else
                    {
                        ADPDCL11_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameK + "Channel1");
                        impulseMode_check[10] = false;
                    }

                    DataTimeWriter(ADPDCL11_Info);

                    ADPDCL11_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT K");
                    ADPDCL11_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch1");

                    // In impulse mode the same two-column header is written whatever QoffsetStatus
                    // is. Only the non-impulse header changes with it.
                    if (PMSystemClass.QoffsetStatus == 1)
                    {

                        if (adpdInfo.impulseMode == 1)
                        {
                            ADPDCL11_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS",
                            "Impulse");
                        }
                        else
                        {
                            Channel1WriterHeaderQoffset(ADPDCL11_Info);
                        }


                    }
                    else
                    {
                        if (adpdInfo.impulseMode == 1)
                        {
                            ADPDCL11_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS",
                            "Impulse");
                        }
                        else
                        {
                            Channel1WriterHeader(ADPDCL11_Info);
                        }
                        
                    }
                }

                // Entry 0 holds the sequence number and entry 1 the timestamp, so adpdInfo is
                // switched to entry 0 and then back.
                adpdInfo = data.SPO2AppStream.ADPDCL.ElementAt(0);
                int adpdPacket = Convert.ToInt32(adpdInfo.seqno);
                adpdInfo = data.SPO2AppStream.ADPDCL.ElementAt(1);

                double adpdTS = Convert.ToDouble(adpdInfo.timestamp);

                if (adpdInfo.impulseMode == 1)
                {
                    // A previous timestamp of zero means no earlier packet for this channel, so
                    // neither a gap nor a loss is counted.
                    if (adpdSlotK_PrevTS != 0)

                    {
                        // Example: a previous sequence of 10 and a current one of 13 give a
                        // difference of 3, so 2 packets are added to the lost count. A difference
                        // of 1 or less adds nothing.
                        ts_diff_adpd_slotK = adpdTS - adpdSlotK_PrevTS;
                        adpdPacketDiff = adpdPacket - adpdK_PrevPacket;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotK_Packetlost += (adpdPacketDiff - 1);
                        }
                    }

                    // When there is no earlier packet, the gap passed here is whatever
                    // ts_diff_adpd_slotK last held.
                    Common_Packetstructer.TickCalculation(adpdTS, ts_diff_adpd_slotK);
                    adpdSlotK_PrevTS = adpdTS;
                    adpdK_PrevPacket = adpdPacket;

                    // Every impulse row of this packet gets the same epoch delta time, derived
                    // from the packet timestamp.
                    double? epoch_delta_time = ParseM2M2headerClass.GetEpochDeltaTime(adpdTS);
                    string impules_data = "";
                    // t walks the sample entries from index 2 and is not reset between rows, so
                    // each row continues where the previous one stopped.
                    int t = 2;
                    int endMinus2 = 0;
                    // Example: with sample_num 2, impulseSize 3 and eight entries, the first row
                    // writes indices 2, 3 and 4, and the second writes 5, 6 and 7.
                    for (int k = 0; k < sample_num; k++)
                    {
                        endMinus2 = t;
                        impules_data = String.Format("{0,5},\t", epoch_delta_time);
                        ADPDCL11_Info.FileCsvWrite.Write(impules_data);
                        impules_data = "";
                        for (; t < endMinus2 + impulseSize; t++)
                        {
                            // Stops at the end of the list. t is then not advanced, so any
                            // remaining rows carry only the timestamp.
                            if (!(t < data.SPO2AppStream.ADPDCL.Count))
                            {
                                break;
                            }
                            adpdInfo = data.SPO2AppStream.ADPDCL.ElementAt(t);
                            impules_data = impules_data + adpdInfo.adpddata_I + ",\t";

                        }
                        // Each value is followed by a comma and a tab, so a row ends with that
                        // separator before the newline.
                        ADPDCL11_Info.FileCsvWrite.Write(impules_data + Environment.NewLine);

                    }
                }
                else
                {
                  
                    // Writes one CSV row per sample entry. Entry i pairs with index i - 2 in the
                    // Qoffset, UnitData and FilteredData lists, and ElementAt throws if a list in
                    // use is shorter than the sample count.
                    for (int i = 2; i < data.SPO2AppStream.ADPDCL.Count; i++)
                    {
                        if (PMSystemClass.QoffsetStatus == 1)
                        {
                            if (data.SPO2AppStream.Qoffset != null && data.SPO2AppStream.Qoffset.Count != 0)
                            {
                                Qoffset qoffdata = data.SPO2AppStream.Qoffset.ElementAt(i - 2);
                                QoffsetD = qoffdata.QoffsetD;
                                QoffsetS = qoffdata.QoffsetS;
                                QoffsetL = qoffdata.QoffsetL;
                            }


                        }


                        // Unit-converted values are taken only when the unit setting is non-zero;
                        // otherwise y, z and a stay 0.
                        if (CommonLogSystem.ECGUnitType != 0)
                        {
                            if (data.SPO2AppStream.UnitData != null)
                            {
                                UnitData Unitdata = data.SPO2AppStream.UnitData.ElementAt(i - 2);
                                y = Unitdata.Adpddata_D;
                                z = Unitdata.Adpddata_S;
                                a = Unitdata.Adpddata_L;
                            }

                        }
                        if (CommonLogSystem.ECGFilterType != 0)
                        {
                            if (data.SPO2AppStream.FilteredData != null)
                            {
                                if(data.SPO2AppStream.FilteredData.Count != 0)
                                {
                                    UnitData Unitdata = data.SPO2AppStream.FilteredData.ElementAt(i - 2);
                                    v1 = Unitdata.Adpddata_D;
                                    v2 = Unitdata.Adpddata_S;
                                    v3 = Unitdata.Adpddata_L;
                                }

                            }

                        }

                        adpdInfo = data.SPO2AppStream.ADPDCL.ElementAt(i);



                        // The timestamp and sequence number are the same for every sample of the
                        // packet. Once the first sample stores them as previous values, the gap
                        // and difference become 0 and no further loss is counted.
                        if (adpdSlotK_PrevTS != 0)
                        {
                            ts_diff_adpd_slotK = adpdTS - adpdSlotK_PrevTS;
                            adpdPacketDiff = adpdPacket - adpdK_PrevPacket;
                            if (adpdPacketDiff > 1)
                            {
                                adpdSlotK_Packetlost += (adpdPacketDiff - 1);
                            }
                        }

                        Common_Packetstructer.TickCalculation(adpdTS, ts_diff_adpd_slotK);

                        double? epoch_delta_time = ParseM2M2headerClass.GetEpochDeltaTime(adpdTS);

                        
                        
                            Channel1Writer(ADPDCL11_Info, epoch_delta_time, adpdInfo.adpddata_D,
                            adpdInfo.adpddata_S, adpdInfo.adpddata_L, QoffsetD, QoffsetS, QoffsetL,
                            y, z, a, x, v1, v2, v3);
                        

                        // Stored after each sample, which is why later samples in the same packet
                        // see no gap.
                        adpdSlotK_PrevTS = adpdTS;
                        adpdK_PrevPacket = adpdPacket;

                    }

                }

                


            }
            else if (adpdInfo.Channel_num == 2)
            {
                

                // Channel 2 has its own first-packet flag, file, previous timestamp, previous
                // sequence number and loss counter, but shares adpdPacketDiff with channel 1. It
                // has no impulse path, and its header does not depend on QoffsetStatus.
                if (is_adpdcl_initial11a)
                {
                    
                    // Sets index 10 of channel2_check to record that slot K channel 2 appeared.
                    channel2_check[10] = true;
                    is_adpdcl_initial11a = false;
                    ADPDCL11a_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameK + "Channel2");

                    DataTimeWriter(ADPDCL11a_Info);

                    ADPDCL11a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT K");
                    ADPDCL11a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch2");
                    
                    Channel2WriterHeader(ADPDCL11a_Info);
                }


                adpdInfo = data.SPO2AppStream.ADPDCL.ElementAt(0);
                int adpdPacket = Convert.ToInt32(adpdInfo.seqno);
                adpdInfo = data.SPO2AppStream.ADPDCL.ElementAt(1);
                double adpdTS = Convert.ToDouble(adpdInfo.timestamp);



                

                // Uses the same per-sample pairing as channel 1: entry i takes index i - 2 of the
                // side lists, and rows go through Channel2Writer.
                for (int i = 2; i < data.SPO2AppStream.ADPDCL.Count; i++)
                {
                    if (PMSystemClass.QoffsetStatus == 1)
                    {

                        if (data.SPO2AppStream.Qoffset != null && data.SPO2AppStream.Qoffset.Count != 0)
                        {
                            Qoffset qoffdata = data.SPO2AppStream.Qoffset.ElementAt(i - 2);
                            QoffsetD = qoffdata.QoffsetD;
                            QoffsetS = qoffdata.QoffsetS;
                            QoffsetL = qoffdata.QoffsetL;
                        }
                               

                    }


                    if (CommonLogSystem.ECGUnitType != 0)
                    {
                        if (data.SPO2AppStream.UnitData != null)
                        {
                            UnitData Unitdata = data.SPO2AppStream.UnitData.ElementAt(i - 2);
                            y = Unitdata.Adpddata_D;
                            z = Unitdata.Adpddata_S;
                            a = Unitdata.Adpddata_L;
                        }

                    }
                    if (CommonLogSystem.ECGFilterType != 0)
                    {
                        if (data.SPO2AppStream.FilteredData != null)
                        {
                            if (data.SPO2AppStream.FilteredData.Count != 0)
                            {
                                UnitData Unitdata = data.SPO2AppStream.FilteredData.ElementAt(i - 2);
                                v1 = Unitdata.Adpddata_D;
                                v2 = Unitdata.Adpddata_S;
                                v3 = Unitdata.Adpddata_L;
                            }

                        }

                    }

                    adpdInfo = data.SPO2AppStream.ADPDCL.ElementAt(i);



                    // Example: a previous channel 2 sequence of 5 and a current one of 9 add 3 to
                    // adpdSlotK_Packetlost_Ch2. As in channel 1, only the first sample of a packet
                    // can see a non-zero gap.
                    if (adpdSlotK_PrevTS_Ch2 != 0)
                    {
                        ts_diff_adpd_slotK_Ch2 = adpdTS - adpdSlotK_PrevTS_Ch2;
                        adpdPacketDiff = adpdPacket - adpdK_PrevPacket_Ch2;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotK_Packetlost_Ch2 += (adpdPacketDiff - 1);
                        }
                    }

                    Common_Packetstructer.TickCalculation(adpdTS, ts_diff_adpd_slotK_Ch2);

                   
                    double? epoch_delta_time = ParseM2M2headerClass.GetEpochDeltaTime(adpdTS);


                    Channel2Writer(ADPDCL11a_Info, epoch_delta_time, adpdInfo.adpddata_D,
                       adpdInfo.adpddata_S, adpdInfo.adpddata_L, QoffsetD, QoffsetS, QoffsetL,
                       y, z, a, x, v1, v2, v3);

                    // These channel 2 values become the comparison point for the next sample and
                    // the next channel 2 packet.
                    adpdSlotK_PrevTS_Ch2 = adpdTS;
                    adpdK_PrevPacket_Ch2 = adpdPacket;
                }
            }

    }



}
}
