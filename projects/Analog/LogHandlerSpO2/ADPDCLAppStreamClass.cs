/*
 * Turns one JSON log line of the ADPDCL stream into CSV rows for slot B. Parse_ADPDCLAppStream2
 * deserializes the line and reads its first ADPDCL entry for the sequence number. It reads the
 * second entry for the timestamp, impulse settings and channel number. Entries from index 2 on are
 * the samples. Per-channel state is kept between calls: the first packet opens the CSV and writes
 * its header, and later packets add rows while tracking timestamp gaps and lost packets. Channel 1
 * writes impulse rows or per-sample rows, channel 2 writes per-sample rows, and any other channel
 * number writes nothing.
 */
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using static LogHandlerSpO2.CommonLogSystem;
using static LogHandlerSpO2.ParseM2M2headerClass;
using static LogHandlerSpO2.Common_Packetstructer;

namespace LogHandlerSpO2
{
    public partial class ADPDCLAppStreamClass
    {

     
          
           
           

            /// <summary>
            /// Reads the packet's second entry for the channel, sample count and impulse settings,
            /// and its first entry for the sequence number. It then writes one CSV row per sample,
            /// or per impulse group, to the file for that channel.
            /// </summary>
            public void Parse_ADPDCLAppStream2(string p_jsonline, string output_csv_path)
            {
                RootObject_ADPDInfo anotherArray = JsonConvert.DeserializeObject<RootObject_ADPDInfo>(p_jsonline); // you might have to specify the type here


            ADPDCL Seconditem = anotherArray.ADPDCLAppStream.ADPDCL.ElementAt(1);
            // The impulse flag decides both the CSV file name and the row layout for channel 1.
            Int16? jsonimpulse = Seconditem.impulseMode;
            // Stays 0 unless impulse mode is 1, so only impulse packets read impulseSize.
            int impulseSize = 0;

            if (jsonimpulse == 1)
                impulseSize = Seconditem.impulseSize.Value;

            int? samplenum = Seconditem.sample_num;
            // Zero defaults mean the writers still get values when Qoffset, physical units or
            // filtering are turned off.
            double? qoffsetD = 0, qoffsetS = 0, qoffsetL = 0;
            double? D = 0, S = 0, L = 0;
            double? Seg2AD = 0;
            double? filtD = 0, filtS = 0, filtL = 0;

            // Takes the first Qoffset item up front. The per-sample loops below replace it with
            // the item at the sample's own index.
            if (PMSystemClass.QoffsetStatus == 1 && anotherArray.ADPDCLAppStream.Qoffset != null)
            {
                if (anotherArray.ADPDCLAppStream.Qoffset.Count > 0)
                {
                    Qoffset items = anotherArray.ADPDCLAppStream.Qoffset.ElementAt(0);
                    qoffsetD = items.QoffsetD;
                    qoffsetS = items.QoffsetS;
                    qoffsetL = items.QoffsetL;
                }
            }


            // Uses the first filtered item as a default, with the same rule as Qoffset: the
            // per-sample loops use the item at the matching index.
            if (CommonLogSystem.PPGFilterType != PPGFilterTypes.None && anotherArray.ADPDCLAppStream.FilteredData != null && anotherArray.ADPDCLAppStream.FilteredData.Count > 0)
            {
                UnitData items = anotherArray.ADPDCLAppStream.FilteredData.ElementAt(0);
                filtD = items.Adpddata_D;
                filtS = items.Adpddata_S;
                filtL = items.Adpddata_L;
            }

            ADPDCL Channelnum = anotherArray.ADPDCLAppStream.ADPDCL.ElementAt(1);
            // Only channel numbers 1 and 2 lead to any output. Any other value makes the call
            // return without writing.
            if (Channelnum.Channel_num == 1)
            {

                //First Line
                if (is_adpdcl_initial2)
                {
                    slot_check[1] = true;
                    is_adpdcl_initial2 = false;
                    if (jsonimpulse == 1)
                    {
                        ADPDCL2_Info.FileCsvWrite = GetFileStreamObject(output_csv_path,
                            Packet_nameB + "_Impulse");
                        impulseMode_check[1] = true;
                    }
                    else
                    {
                        ADPDCL2_Info.FileCsvWrite = GetFileStreamObject(output_csv_path,
                            Packet_nameB + "Channel1");
                        impulseMode_check[1] = false;
                    }

                    DataTimeWriter(ADPDCL2_Info);
                    ADPDCL2_Info.FileCsvWrite.WriteLine(formatArg_1, "", "SLOT B");
                    ADPDCL2_Info.FileCsvWrite.WriteLine(formatArg_1, "", "Ch1");

                    // With Qoffset on, only the non-impulse header changes. The impulse header is
                    // the same in both cases.
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (jsonimpulse == 1)
                        {
                            ADPDCL2_Info.FileCsvWrite.WriteLine(formatArg_1, "Epoch Delta TS", "Impulse");
                        }
                        else
                        {
                            Channel1WriterHeaderQoffset(ADPDCL2_Info);
                        }

                    }
                    else
                    {
                        if (jsonimpulse == 1)
                        {
                            ADPDCL2_Info.FileCsvWrite.WriteLine(formatArg_1, "Epoch Delta TS", "Impulse");
                        }
                        else
                        {
                            Channel1WriterHeader(ADPDCL2_Info);
                        }

                    }
                }

                // The sequence number comes from entry 0, and the timestamp comes from entry 1.
                // Every row of this packet shares that one timestamp.
                ADPDCL Items = anotherArray.ADPDCLAppStream.ADPDCL.ElementAt(0);
                Int32 sequence2 = Convert.ToInt32(Items.seqno);


                Items = anotherArray.ADPDCLAppStream.ADPDCL.ElementAt(1);
                double timestamp2 = Convert.ToDouble(Items.timestamp);

                if (jsonimpulse == 1)
                {
                    // A previous timestamp of 0 marks the first packet, which has nothing to
                    // compare against, so no gap or loss is counted for it.
                    if (adpdSlotB_PrevTS != 0)
                    {
                        ts_diff_adpd_slotB = timestamp2 - (adpdSlotB_PrevTS);

                        //Sequence Number Checking for SLOT B
                        adpdPacketDiff = sequence2 - adpdB_PrevPacket;
                        // A jump from sequence 10 to 13 gives a difference of 3, which adds 2 to
                        // the lost count. A difference of 1, or one that is 0 or negative, adds
                        // nothing.
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotB_Packetlost = adpdSlotB_Packetlost + (adpdPacketDiff - 1);

                        }

                    }
                    //End SLOT-B
                    TickCalculation(timestamp2, ts_diff_adpd_slotB);
                    double? EpochDeltaTime = GetEpochDeltaTime(timestamp2);
                    String line = "";

                    // The loop variable is not reset for each row, so sample groups are read one
                    // after another. With impulseSize 4 and samplenum 2, row 0 takes entries 2 to
                    // 5 and row 1 takes entries 6 to 9.
                    int loop = 2;
                    int loops = 0;
                    for (int impulseloop = 0; impulseloop < samplenum; impulseloop++)
                    {

                        loops = loop;
                        // Each impulse row starts with the epoch delta time, followed by
                        // impulseSize values separated by commas and tabs.
                        line = string.Format("{0,5},\t", EpochDeltaTime);
                        ADPDCL2_Info.FileCsvWrite.Write(line);
                        line = "";
                        for (; loop < (loops + impulseSize); loop++)
                        {
                            // If the packet runs out of entries, the row is cut short and keeps
                            // only the values that exist.
                            if (loop >= anotherArray.ADPDCLAppStream.ADPDCL.Count)
                                break;
                            Items = anotherArray.ADPDCLAppStream.ADPDCL.ElementAt(loop);
                            line = line + Items.adpddata_I + ",\t";
                        }

                        //Write Output File Here                         

                        ADPDCL2_Info.FileCsvWrite.Write(line + Environment.NewLine);
                    }
                    // The timestamp and sequence are saved after all rows, so the next packet is
                    // compared with this one.
                    adpdSlotB_PrevTS = timestamp2;
                    adpdB_PrevPacket = sequence2;
                }
                else
                {
                    // There is one row per sample entry. The index minus 2 picks the matching
                    // Qoffset, unit and filtered items, so those lists line up with the samples.
                    for (int loop = 2; loop < anotherArray.ADPDCLAppStream.ADPDCL.Count; loop++)
                    {
                        if (PMSystemClass.QoffsetStatus == 1 && anotherArray.ADPDCLAppStream.Qoffset != null)
                        {
                            Qoffset Qitem = anotherArray.ADPDCLAppStream.Qoffset.ElementAt(loop - 2);
                            qoffsetD = Qitem.QoffsetD;
                            qoffsetS = Qitem.QoffsetS;
                            qoffsetL = Qitem.QoffsetL;
                        }
                        // Physical-unit values replace the zero defaults only when the ECG unit
                        // type is PhysData and the packet has UnitData.
                        if (CommonLogSystem.ECGUnitType == ECGUnitTypes.PhysData && anotherArray.ADPDCLAppStream.UnitData != null)
                        {
                            UnitData Qitem = anotherArray.ADPDCLAppStream.UnitData.ElementAt(loop - 2);
                            D = Qitem.Adpddata_D;
                            S = Qitem.Adpddata_S;
                            L = Qitem.Adpddata_L;
                        }
                        if (CommonLogSystem.PPGFilterType != PPGFilterTypes.None && anotherArray.ADPDCLAppStream.FilteredData != null && anotherArray.ADPDCLAppStream.FilteredData.Count > 0)
                        {
                            UnitData filtitem = anotherArray.ADPDCLAppStream.FilteredData.ElementAt(loop - 2);
                            filtD = filtitem.Adpddata_D;
                            filtS = filtitem.Adpddata_S;
                            filtL = filtitem.Adpddata_L;
                        }
                        Items = anotherArray.ADPDCLAppStream.ADPDCL.ElementAt(loop);

                        //Content
                        if (adpdSlotB_PrevTS != 0)
                        {
                            ts_diff_adpd_slotB = timestamp2 - (adpdSlotB_PrevTS);

                            //Sequence Number Checking for SLOT B
                            adpdPacketDiff = sequence2 - adpdB_PrevPacket;
                            if (adpdPacketDiff > 1)
                            {
                                adpdSlotB_Packetlost = adpdSlotB_Packetlost + (adpdPacketDiff - 1);

                            }

                        }
                        //End SLOT-B
                        TickCalculation(timestamp2, ts_diff_adpd_slotB);
                        double? EpochDeltaTime = GetEpochDeltaTime(timestamp2);


                        // Seg2AD is never changed in this method, so the writer always gets 0 for
                        // it.
                        Channel1Writer(ADPDCL2_Info, EpochDeltaTime, Items.adpddata_D, Items.adpddata_S, Items.adpddata_L, qoffsetD, qoffsetS, qoffsetL, D, S, L, Seg2AD, filtD, filtS, filtL);

                        adpdSlotB_PrevTS = timestamp2;
                        adpdB_PrevPacket = sequence2;

                    }

                }

            }
            else if (Channelnum.Channel_num == 2)
            {
                // Channel 2 has its own first-packet flag and its own file, and it always uses the
                // Channel2 header without checking impulse mode or Qoffset status.
                if (is_adpdcl_initial2a)
                {
                    channel2_check[1] = true;
                    is_adpdcl_initial2a = false;
                    ADPDCL2a_Info.FileCsvWrite = GetFileStreamObject(output_csv_path,
                        Packet_nameB + "Channel2");
                    DataTimeWriter(ADPDCL2a_Info);
                    ADPDCL2a_Info.FileCsvWrite.WriteLine(formatArg_1, "", "SLOT B");
                    ADPDCL2a_Info.FileCsvWrite.WriteLine(formatArg_1, "", "Ch2");
                        Channel2WriterHeader(ADPDCL2a_Info);
                }
                ADPDCL Items = anotherArray.ADPDCLAppStream.ADPDCL.ElementAt(0);
                Int32 sequence2 = Convert.ToInt32(Items.seqno);
                Items = anotherArray.ADPDCLAppStream.ADPDCL.ElementAt(1);
                double timestamp2 = Convert.ToDouble(Items.timestamp);

                // This loop matches the channel-1 sample loop, except that it uses the _Ch2
                // timestamp, sequence and loss fields. Gaps on one channel therefore never affect
                // the other channel's counts.
                for (int loop = 2; loop < anotherArray.ADPDCLAppStream.ADPDCL.Count; loop++)
                {
                    if (PMSystemClass.QoffsetStatus == 1 && anotherArray.ADPDCLAppStream.Qoffset != null)
                    {
                        Qoffset Qitem = anotherArray.ADPDCLAppStream.Qoffset.ElementAt(loop - 2);
                        qoffsetD = Qitem.QoffsetD;
                        qoffsetS = Qitem.QoffsetS;
                        qoffsetL = Qitem.QoffsetL;
                    }
                    if (CommonLogSystem.ECGUnitType == ECGUnitTypes.PhysData && anotherArray.ADPDCLAppStream.UnitData != null)
                    {
                        UnitData Qitem = anotherArray.ADPDCLAppStream.UnitData.ElementAt(loop - 2);
                        D = Qitem.Adpddata_D;
                        S = Qitem.Adpddata_S;
                        L = Qitem.Adpddata_L;
                    }
                    if (CommonLogSystem.PPGFilterType != PPGFilterTypes.None && anotherArray.ADPDCLAppStream.FilteredData != null && anotherArray.ADPDCLAppStream.FilteredData.Count > 0)
                    {
                        UnitData filtitem = anotherArray.ADPDCLAppStream.FilteredData.ElementAt(loop - 2);
                        filtD = filtitem.Adpddata_D;
                        filtS = filtitem.Adpddata_S;
                        filtL = filtitem.Adpddata_L;
                    }
                    Items = anotherArray.ADPDCLAppStream.ADPDCL.ElementAt(loop);

                    //Content
                    if (adpdSlotB_PrevTS_Ch2 != 0)
                    {
                        ts_diff_adpd_slotB_Ch2 = timestamp2 - (adpdSlotB_PrevTS_Ch2);

                        //Sequence Number Checking for SLOT B
                        adpdPacketDiff = sequence2 - adpdB_PrevPacket_Ch2;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotB_Packetlost_Ch2 = adpdSlotB_Packetlost_Ch2 + (adpdPacketDiff - 1);

                        }

                    }
                    //End SLOT-B
                    TickCalculation(timestamp2, ts_diff_adpd_slotB_Ch2);
                    double? EpochDeltaTime = GetEpochDeltaTime(timestamp2);


                    Channel2Writer(ADPDCL2a_Info, EpochDeltaTime, Items.adpddata_D, Items.adpddata_S, Items.adpddata_L, qoffsetD, qoffsetS, qoffsetL, D, S, L, Seg2AD, filtD, filtS, filtL);

                    // Saving the values after each sample means only the first sample of a packet
                    // can show a gap against the previous channel-2 packet.
                    adpdSlotB_PrevTS_Ch2 = timestamp2;
                    adpdB_PrevPacket_Ch2 = sequence2;
                }

            }


        }

    }
}
