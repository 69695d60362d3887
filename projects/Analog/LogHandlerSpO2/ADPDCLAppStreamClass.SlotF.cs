/*
 * Parses one JSON line of an ADPD stream packet for slot F and appends its samples as rows to a
 * per-channel CSV file. Entry 0 of the ADPDCL list supplies the sequence number, entry 1 supplies
 * the timestamp, channel number, impulse settings and sample count, and entries from index 2
 * onward are the samples. The first packet seen on a channel opens its file and writes the
 * headers, and later packets only append rows. Fields shared across calls keep the previous
 * timestamp and packet number for each channel, so lost packets are counted and TickCalculation is
 * fed a timestamp delta. Qoffset, unit and filtered values are added to each row only when the
 * matching global settings are non-zero.
 */
using System;
using System.Linq;
using Newtonsoft.Json;

namespace LogHandlerSpO2
{
    public partial class ADPDCLAppStreamClass // ADPD Stream structure
    {
        #region "ADPD slot F"
        /// <summary>
        /// Expects the packet to have at least two ADPDCL entries, because entries 0 and 1 are read
        /// unconditionally; channel numbers other than 1 and 2 write nothing.
        /// </summary>
        public void Parse_ADPDCLAppStream6(string p_jsonline, string output_csv_path)
        {


            RootObject_ADPDInfo adpdcl = JsonConvert.DeserializeObject<RootObject_ADPDInfo>(p_jsonline);



            // Entry 1 holds the per-packet settings; the variable i is reused below for entries 0,
            // 1 and k.
            ADPDCL i = adpdcl.ADPDCLAppStream.ADPDCL.ElementAt(1);
            short? impulseMode = i.impulseMode;

            // Stays 0 unless impulse mode is 1; with size 0, each impulse row holds only its
            // timestamp column.
            var impulseSize = 0;

            if (impulseMode == 1)
            {
                impulseSize = (int)i.impulseSize;
            }

            int? sampleNum = i.sample_num;
            // These defaults are what gets written when an optional list is absent; once a list
            // assigns them, the values carry over to later rows of the same call.
            double? QoffsetD = 0;
            double? QoffsetS = 0;
            double? QoffsetL = 0;
            double? ReservedData = 0;
            double? Adpddata_D = 0;
            double? Adpddata_S = 0;
            double? Adpddata_L = 0;

            double? FilterAdpddata_D = 0;
            double? FilterAdpddata_S = 0;
            double? FilterAdpddata_L = 0;
            // Entry 0 of Qoffset and FilteredData gives starting values; the non-impulse loops
            // re-read them per sample at index k - 2.
            if (PMSystemClass.QoffsetStatus == 1)
            {
                if ((adpdcl.ADPDCLAppStream.Qoffset != null) && (adpdcl.ADPDCLAppStream.Qoffset.Count > 0))
                {
                    Qoffset Cur_Qoffset = adpdcl.ADPDCLAppStream.Qoffset.ElementAt<Qoffset>(0);
                    QoffsetD = Cur_Qoffset.QoffsetD;
                    QoffsetS = Cur_Qoffset.QoffsetS;
                    QoffsetL = Cur_Qoffset.QoffsetL;
                }
            }
            if (CommonLogSystem.PPGFilterType != 0)
            {
                if (adpdcl.ADPDCLAppStream.FilteredData != null && (adpdcl.ADPDCLAppStream.FilteredData.Count > 0))
                {
                    UnitData FilterData = adpdcl.ADPDCLAppStream.FilteredData.ElementAt<UnitData>(0);
                    FilterAdpddata_D = FilterData.Adpddata_D;
                    FilterAdpddata_S = FilterData.Adpddata_S;
                    FilterAdpddata_L = FilterData.Adpddata_L;
                }
            }




            if (i.Channel_num == 1)
            {
                // The flag is cleared after the first packet, so the file and headers are created
                // once; later packets append to the same writer.
                if (is_adpdcl_initial6)
                {
                    // Index 5 of these shared arrays is the entry this slot F parser sets.
                    slot_check[5] = true;


                    is_adpdcl_initial6 = false;

                    // The file name and header type depend only on the impulse mode of the first
                    // channel 1 packet; later packets never reopen the file.
                    if (impulseMode == 1)
                    {
                        ADPDCL6_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameF + "_Impulse");
                        impulseMode_check[5] = true;
                    }
                    else
                    {
                        ADPDCL6_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameF + "Channel1");
                        impulseMode_check[5] = false;
                    }


                    DataTimeWriter(ADPDCL6_Info);

                    ADPDCL6_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT F");
                    ADPDCL6_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch1");

                    // In impulse mode the same two-column header is written whether or not Qoffset
                    // is enabled; only the sample header differs.
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (impulseMode == 1)
                        {
                            ADPDCL6_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Impulse");
                        }
                        else
                        {
                            Channel1WriterHeaderQoffset(ADPDCL6_Info);
                        }



                    }
                    else
                    {
                        if (impulseMode == 1)
                        {
                            ADPDCL6_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Impulse");
                        }
                        else
                        {
                            Channel1WriterHeader(ADPDCL6_Info);
                        }


                    }




                }

                // The sequence number comes from entry 0 and the timestamp from entry 1, and both
                // are shared by every sample in this packet.
                i = adpdcl.ADPDCLAppStream.ADPDCL.ElementAt(0);
                int intPacketNumF = Convert.ToInt32(i.seqno);

                i = adpdcl.ADPDCLAppStream.ADPDCL.ElementAt(1);
                double intTS = Convert.ToDouble(i.timestamp);
                if (impulseMode == 1)
                {
                    // A previous timestamp of 0 means no earlier packet, so no delta or loss is
                    // computed. Example: previous packet 10 and current packet 13 give a
                    // difference of 3, so 2 packets are counted as lost.
                    if (adpdSlotF_PrevTS != 0)
                    {
                        ts_diff_adpd_slotF = intTS - adpdSlotF_PrevTS;
                        adpdPacketDiff = intPacketNumF - adpdF_PrevPacket;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotF_Packetlost += (int)(adpdPacketDiff - 1);


                        }
                    }
                    // On the first packet the delta still holds its earlier value, which is 0
                    // unless something else set it.
                    Common_Packetstructer.TickCalculation(intTS, ts_diff_adpd_slotF);
                    adpdSlotF_PrevTS = intTS;
                    adpdF_PrevPacket = intPacketNumF;

                    var deltatimestamp = ParseM2M2headerClass.GetEpochDeltaTime(intTS);
                    string strWrite = "";
                    // Sample entries start at index 2. Each row takes the next impulseSize
                    // entries. Example: impulseSize 3 and sampleNum 2 give one row from indices
                    // 2–4 and a second row from indices 5–7.
                    int g = 2;

                    var temp_temp = 0;
                    int rowCount = 0;
                    // If sample_num is null the comparison is false, so no rows are written.
                    while (rowCount < sampleNum)
                    {
                        temp_temp = g;
                        strWrite = string.Format("{0,5},\t", deltatimestamp);
                        ADPDCL6_Info.FileCsvWrite.Write(strWrite);
                        strWrite = "";
                        for (; g < temp_temp + impulseSize; g += 1)
                        {


                            // Stops early when the packet has fewer entries than sampleNum ×
                            // impulseSize, so the last rows can be short or hold only the
                            // timestamp.
                            if (g >= adpdcl.ADPDCLAppStream.ADPDCL.Count)
                            {
                                break;
                            }
                            i = adpdcl.ADPDCLAppStream.ADPDCL.ElementAt(g);
                            strWrite += i.adpddata_I + ",\t";
                        }
                        ADPDCL6_Info.FileCsvWrite.Write(strWrite + System.Environment.NewLine);
                        rowCount++;
                    }
                }


                else
                {

                    // Each entry from index 2 is one row. Index k - 2 selects the matching item in
                    // the parallel Qoffset, UnitData and FilteredData lists, so those lists must
                    // be at least as long as the sample count.
                    for (int k = 2; k < adpdcl.ADPDCLAppStream.ADPDCL.Count; k++)
                    {
                        if (PMSystemClass.QoffsetStatus == 1)
                        {
                            // Only null is checked here, not the count, unlike the FilteredData
                            // check below.
                            if (adpdcl.ADPDCLAppStream.Qoffset != null)
                            {
                                Qoffset Cur_Qoffset = adpdcl.ADPDCLAppStream.Qoffset.ElementAt<Qoffset>(k - 2);
                                QoffsetD = Cur_Qoffset.QoffsetD;
                                QoffsetS = Cur_Qoffset.QoffsetS;
                                QoffsetL = Cur_Qoffset.QoffsetL;
                            }

                        }
                        if (CommonLogSystem.ECGUnitType != 0)
                        {
                            if (adpdcl.ADPDCLAppStream.UnitData != null)
                            {
                                UnitData Cur_Data = adpdcl.ADPDCLAppStream.UnitData.ElementAt<UnitData>(k - 2);
                                Adpddata_D = Cur_Data.Adpddata_D;
                                Adpddata_S = Cur_Data.Adpddata_S;
                                Adpddata_L = Cur_Data.Adpddata_L;
                            }
                        }

                        if (CommonLogSystem.PPGFilterType != 0)
                        {
                            if ((adpdcl.ADPDCLAppStream.FilteredData != null) && (adpdcl.ADPDCLAppStream.FilteredData.Count > 0))
                            {
                                UnitData FilterData = adpdcl.ADPDCLAppStream.FilteredData.ElementAt<UnitData>(k - 2);
                                FilterAdpddata_D = FilterData.Adpddata_D;
                                FilterAdpddata_S = FilterData.Adpddata_S;
                                FilterAdpddata_L = FilterData.Adpddata_L;
                            }
                        }
                        i = adpdcl.ADPDCLAppStream.ADPDCL.ElementAt(k);
                        // After the first sample, the previous timestamp and packet already equal
                        // this packet's values, so the delta and packet difference become 0 and
                        // any loss is counted once per packet.
                        if (adpdSlotF_PrevTS != 0)
                        {
                            ts_diff_adpd_slotF = intTS - adpdSlotF_PrevTS;
                            adpdPacketDiff = intPacketNumF - adpdF_PrevPacket;
                            if (adpdPacketDiff > 1)
                            {
                                adpdSlotF_Packetlost += (int)(adpdPacketDiff - 1);
                            }
                        }
                        Common_Packetstructer.TickCalculation(intTS, ts_diff_adpd_slotF);
                        // Every sample in the packet gets the same epoch delta, because intTS is
                        // not advanced per sample.
                        var TimeStamp_Delta = ParseM2M2headerClass.GetEpochDeltaTime(intTS);
                        // ReservedData is never assigned, so that column is always 0.
                        Channel1Writer(ADPDCL6_Info, TimeStamp_Delta, i.adpddata_D, i.adpddata_S, i.adpddata_L, QoffsetD, QoffsetS, QoffsetL, Adpddata_D, Adpddata_S, Adpddata_L, ReservedData, FilterAdpddata_D, FilterAdpddata_S, FilterAdpddata_L);
                        adpdSlotF_PrevTS = intTS;
                        adpdF_PrevPacket = intPacketNumF;

                    }
                }
            }
            else if (i.Channel_num == 2)
            {
                // Channel 2 has no impulse branch; it always writes one row per sample entry to
                // its own file.
                if (is_adpdcl_initial6a)
                {
                    // Marks that slot F produced channel 2 output, in the same index 5 position
                    // that slot_check uses for channel 1.
                    channel2_check[5] = true;

                    is_adpdcl_initial6a = false;
                    ADPDCL6a_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameF + "Channel2");
                    DataTimeWriter(ADPDCL6a_Info);

                    ADPDCL6a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT F");
                    ADPDCL6a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch2");
                    Channel2WriterHeader(ADPDCL6a_Info);
                }

                i = adpdcl.ADPDCLAppStream.ADPDCL.ElementAt(0);
                int intPacketNumF = Convert.ToInt32(i.seqno);

                i = adpdcl.ADPDCLAppStream.ADPDCL.ElementAt(1);
                double intTS = Convert.ToDouble(i.timestamp);
                {
                    for (int k = 2; k < adpdcl.ADPDCLAppStream.ADPDCL.Count; k++)
                    {
                        if (PMSystemClass.QoffsetStatus == 1)
                        {
                            if (adpdcl.ADPDCLAppStream.Qoffset != null)
                            {
                                Qoffset Cur_Qoffset = adpdcl.ADPDCLAppStream.Qoffset.ElementAt<Qoffset>(k - 2);
                                QoffsetD = Cur_Qoffset.QoffsetD;
                                QoffsetS = Cur_Qoffset.QoffsetS;
                                QoffsetL = Cur_Qoffset.QoffsetL;
                            }
                        }
                        if (CommonLogSystem.ECGUnitType != 0)
                        {
                            if (adpdcl.ADPDCLAppStream.UnitData != null)
                            {
                                UnitData Cur_Data = adpdcl.ADPDCLAppStream.UnitData.ElementAt<UnitData>(k - 2);
                                Adpddata_D = Cur_Data.Adpddata_D;
                                Adpddata_S = Cur_Data.Adpddata_S;
                                Adpddata_L = Cur_Data.Adpddata_L;
                            }
                        }

                        if (CommonLogSystem.PPGFilterType != 0)
                        {
                            if ((adpdcl.ADPDCLAppStream.FilteredData != null) && (adpdcl.ADPDCLAppStream.FilteredData.Count > 0))
                            {
                                UnitData FilterData = adpdcl.ADPDCLAppStream.FilteredData.ElementAt<UnitData>(k - 2);
                                FilterAdpddata_D = FilterData.Adpddata_D;
                                FilterAdpddata_S = FilterData.Adpddata_S;
                                FilterAdpddata_L = FilterData.Adpddata_L;
                            }
                        }

                        i = adpdcl.ADPDCLAppStream.ADPDCL.ElementAt(k);
                        // Channel 2 keeps its own previous timestamp, packet and loss fields but
                        // shares adpdPacketDiff with channel 1, which is overwritten before each
                        // use.
                        if (adpdSlotF_PrevTS_Ch2 != 0)
                        {
                            ts_diff_adpd_slotF_Ch2 = intTS - adpdSlotF_PrevTS_Ch2;
                            adpdPacketDiff = intPacketNumF - adpdF_PrevPacket_Ch2;
                            if (adpdPacketDiff > 1)
                            {
                                adpdSlotF_Packetlost_Ch2 += (int)(adpdPacketDiff - 1);
                            }
                        }
                        Common_Packetstructer.TickCalculation(intTS, ts_diff_adpd_slotF_Ch2);
                        var TimeStamp_Delta = ParseM2M2headerClass.GetEpochDeltaTime(intTS);
                        // Row values are written through Channel2Writer to the channel 2 file
                        // opened above.
                        Channel2Writer(ADPDCL6a_Info, TimeStamp_Delta, i.adpddata_D, i.adpddata_S, i.adpddata_L, QoffsetD, QoffsetS, QoffsetL, Adpddata_D, Adpddata_S, Adpddata_L, ReservedData, FilterAdpddata_D, FilterAdpddata_S, FilterAdpddata_L);
                        adpdSlotF_PrevTS_Ch2 = intTS;
                        adpdF_PrevPacket_Ch2 = intPacketNumF;
                    }
                }
            }

        }
        #endregion
    }
}
