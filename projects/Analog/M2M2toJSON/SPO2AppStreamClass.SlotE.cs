/*
 * Turns one JSON line of an SpO2 application stream packet for slot E into CSV rows, with channel
 * 1 and channel 2 written to separate files that are opened on the first packet seen for each
 * channel. In the ADPDCL list, entry 0 supplies the sequence number and entry 1 the header fields
 * (mode, sizes, channel, timestamp); sample entries start at index 2. The Qoffset, UnitData and
 * FilteredData lists are read at index i - 2 so they line up with those samples. Fields for
 * previous timestamp, previous sequence number, lost-packet count and first-packet flags persist
 * between calls, so packets must arrive in stream order.
 */
using LogHandlerSpO2;
using System;
using System.Linq;
using System.Windows;
using CsvHelper;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;


using System.ComponentModel.Composition;

namespace M2M2toJSON
{
    public partial class SPO2AppStreamClass
    {
        /// <summary>
        /// The JSON must deserialize to RootObject_ADPDInfo with at least two ADPDCL entries; with
        /// fewer, ElementAt throws ArgumentOutOfRangeException.
        /// </summary>
        public void Parse_ADPDCLAppStream5(string p_jsonline, string output_csv_path)
        {
            RootObject_ADPDInfo currObj = JsonConvert.DeserializeObject<RootObject_ADPDInfo>(p_jsonline);
            ADPDCL appstr_ADPDCL = currObj.SPO2AppStream.ADPDCL.ElementAt(1);

            // impulseSize stays 0 outside impulse mode; with 0, the inner impulse loop adds no
            // values, so each row would hold only the epoch delta.
            int impulseSize = 0;
            int impulseMode = Convert.ToInt32(appstr_ADPDCL.impulseMode);
            if (impulseMode == 1)
            {
                impulseSize = (int)appstr_ADPDCL.impulseSize;
            }

            // sample_num is nullable; if it is null, the comparison sample < sampleNum is false,
            // so the impulse path writes no rows.
            int? sampleNum = appstr_ADPDCL.sample_num;

            // These zero defaults are what gets written when Qoffset output is off or no Qoffset
            // data came. temp_qOffset1 is never reassigned here, so the writers always get 0 for
            // it.
            double? temp_QOffsetD = 0;
            double? temp_QOffsetS = 0;
            double? temp_QOffsetL = 0;
            double? temp_qOffset1 = 0;

            // Special case : Copied same entries of adpd4103
            if (PMSystemClass.QoffsetStatus == 1)
            {
                if (currObj.SPO2AppStream.Qoffset != null)
                {
                    if (currObj.SPO2AppStream.Qoffset.Count != 0)
                    {
                        // Only the first Qoffset entry is preloaded. The non-impulse loops below
                        // replace it per sample with entry i - 2.
                        Qoffset appstr_Qoffset = currObj.SPO2AppStream.Qoffset.ElementAt(0);

                        temp_QOffsetD = appstr_Qoffset.QoffsetD;
                        temp_QOffsetS = appstr_Qoffset.QoffsetS;
                        temp_QOffsetL = appstr_Qoffset.QoffsetL;
                    }
                }
            }


            // The Ch1 variables receive filtered values and the Ch2 variables receive
            // unit-converted values, and they are passed to the writers in those slots.
            double? adpdA_Ch1_D = 0;
            double? adpdA_Ch1_S = 0;
            double? adpdA_Ch1_L = 0;
            double? adpdA_Ch2_D = 0;
            double? adpdA_Ch2_S = 0;
            double? adpdA_Ch2_L = 0;


            // Preloads the first filtered entry. The non-impulse loops overwrite it per sample,
            // and the impulse path never uses it.
            if (CommonLogSystem.ECGFilterType != FilterType.unfiltered)
            {
                if (currObj.SPO2AppStream.FilteredData != null)
                {
                    if (currObj.SPO2AppStream.FilteredData.Count != 0)
                    {
                        UnitData appstr_unitData_f = currObj.SPO2AppStream.FilteredData.ElementAt(0);

                        adpdA_Ch1_D = appstr_unitData_f.Adpddata_D;
                        adpdA_Ch1_S = appstr_unitData_f.Adpddata_S;
                        adpdA_Ch1_L = appstr_unitData_f.Adpddata_L;
                    }
                }
            }

            int? Channel_num = appstr_ADPDCL.Channel_num;

            // Only channel numbers 1 and 2 are handled; any other value, or null, writes nothing
            // for this packet.
            if (Channel_num == 1)
            {
                // Runs only for the first channel 1 packet: it opens the file and writes the
                // header once, then clears the flag so later packets append. The file name and
                // header are fixed by that first packet's impulse mode.
                if (is_adpdcl_initial5)
                {
                    // Index 4 holds slot E's entry in the shared slot_check and impulseMode_check
                    // arrays.
                    slot_check[4] = true;

                    is_adpdcl_initial5 = false;

                    if (Convert.ToInt32(appstr_ADPDCL.impulseMode) == 1)
                    {
                        ADPDCL5_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameE + "_Impulse");
                        impulseMode_check[4] = true;
                    }
                    else
                    {
                        ADPDCL5_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameE + "Channel1");
                        impulseMode_check[4] = false;
                    }


                    //------------------------------------- CSV ARRAGEMENT --------------------------------------------------------
                    DataTimeWriter(ADPDCL5_Info);

                    // Two label rows, slot and channel, come before the column header row.
                    ADPDCL5_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT E");
                    ADPDCL5_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch1");

                    // Impulse mode gets the same two-column header whatever the Qoffset setting.
                    // Otherwise the Qoffset setting selects the header variant, which should match
                    // the columns Channel1Writer emits.
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (impulseMode == 1)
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
                        if (impulseMode == 1)
                        {
                            ADPDCL5_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Impulse");
                        }
                        else
                        {
                            Channel1WriterHeader(ADPDCL5_Info);
                        }
                    }
                    //------------------------------------- CSV ARRAGEMENT --------------------------------------------------------
                }
       

                // The sequence number (entry 0) and timestamp (entry 1) are shared by every sample
                // in the packet, so all rows of one packet get the same epoch delta.
                appstr_ADPDCL = currObj.SPO2AppStream.ADPDCL.ElementAt(0);
                int temp_adpdc_seqno = Convert.ToInt32(appstr_ADPDCL.seqno);

                appstr_ADPDCL = currObj.SPO2AppStream.ADPDCL.ElementAt(1);
                double converted_temp_msec = Convert.ToDouble(appstr_ADPDCL.timestamp);

                if (Convert.ToInt32(appstr_ADPDCL.impulseMode) == 1)
                {
                    // A previous timestamp of 0 means no earlier packet, so the gap check is
                    // skipped. Example: previous seqno 10 and current 13 give a difference of 3,
                    // which adds 2 lost packets.
                    if (adpdSlotE_PrevTS != 0)
                    {
                        ts_diff_adpd_slotE = converted_temp_msec - adpdSlotE_PrevTS;
                        adpdPacketDiff = temp_adpdc_seqno - adpdE_PrevPacket;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotE_Packetlost += (adpdPacketDiff - 1);
                        }
                    }

                    // On the first packet, ts_diff_adpd_slotE still holds whatever value it had
                    // before, because the difference was not recomputed.
                    Common_Packetstructer.TickCalculation(converted_temp_msec, ts_diff_adpd_slotE);
                    adpdSlotE_PrevTS = converted_temp_msec;
                    adpdE_PrevPacket = temp_adpdc_seqno;

                    double? epoch_delta = ParseM2M2headerClass.GetEpochDeltaTime(converted_temp_msec);

                    string ch1_data = "";

                    // i is not reset between samples, so each sample consumes the next impulseSize
                    // entries. Example: impulseSize 4 and sampleNum 2 make sample 0 read entries 2
                    // to 5 and sample 1 read entries 6 to 9.
                    int i = 2;
                    for (int sample = 0; sample < sampleNum; sample++)
                    {
                        int j = i;
                        ADPDCL5_Info.FileCsvWrite.Write(string.Format("{0,5},\t", epoch_delta));

                        ch1_data = "";

                        for (; i < j + impulseSize; i++)
                        {

                            // Indices past the end of the list are skipped, so a short packet
                            // yields shorter rows rather than an exception.
                            if (i < currObj.SPO2AppStream.ADPDCL.Count)
                            {
                                appstr_ADPDCL = currObj.SPO2AppStream.ADPDCL.ElementAt(i);
                                ch1_data += appstr_ADPDCL.adpddata_I + ",\t";
                            }
                        }
                        // Each value keeps its trailing ",\t", so the row ends with a separator
                        // before the newline.
                        ADPDCL5_Info.FileCsvWrite.Write(ch1_data + Environment.NewLine);
                    }
                }
                else
                {
                    // Every ADPDCL entry from index 2 on becomes one CSV row.
                    for (int i = 2; i < currObj.SPO2AppStream.ADPDCL.Count; i++)
                    {
                        // Special case : we follow the same entries of adpd4103
                        if (PMSystemClass.QoffsetStatus == 1)
                        {
                            if (currObj.SPO2AppStream.Qoffset != null && currObj.SPO2AppStream.Qoffset.Count != 0)
                            {
                                // Indexed at i - 2, so the Qoffset list must have at least as many
                                // entries as there are samples; otherwise ElementAt throws.
                                Qoffset appstr_Qoffset = currObj.SPO2AppStream.Qoffset.ElementAt(i - 2);

                                temp_QOffsetD = appstr_Qoffset.QoffsetD;
                                temp_QOffsetS = appstr_Qoffset.QoffsetS;
                                temp_QOffsetL = appstr_Qoffset.QoffsetL;
                            }

                        }

                        if (CommonLogSystem.ECGUnitType != UnitType.counts)
                        {
                            if (currObj.SPO2AppStream.UnitData != null)
                            {
                                // Only null is checked here, not the count, so an empty or short
                                // UnitData list throws once i - 2 goes past its end.
                                UnitData appstr_unitData = currObj.SPO2AppStream.UnitData.ElementAt(i - 2);

                                adpdA_Ch2_D = appstr_unitData.Adpddata_D;
                                adpdA_Ch2_S = appstr_unitData.Adpddata_S;
                                adpdA_Ch2_L = appstr_unitData.Adpddata_L;
                            }
                        }

                        if (CommonLogSystem.ECGFilterType != FilterType.unfiltered)
                        {
                            if (currObj.SPO2AppStream.FilteredData != null)
                            {
                                if (currObj.SPO2AppStream.FilteredData.Count != 0)
                                {
                                    UnitData appstr_unitData_f = currObj.SPO2AppStream.FilteredData.ElementAt(i - 2);

                                    adpdA_Ch1_D = appstr_unitData_f.Adpddata_D;
                                    adpdA_Ch1_S = appstr_unitData_f.Adpddata_S;
                                    adpdA_Ch1_L = appstr_unitData_f.Adpddata_L;
                                }
                            }
                        }

                        appstr_ADPDCL = currObj.SPO2AppStream.ADPDCL.ElementAt(i);

                        // The previous timestamp and seqno are updated at the end of every
                        // iteration with this same packet's values. So only the first sample sees
                        // a real gap; later samples compute ts_diff 0 and packet difference 0, and
                        // loss is counted once per packet.
                        if (adpdSlotE_PrevTS != 0)
                        {
                            ts_diff_adpd_slotE = converted_temp_msec - adpdSlotE_PrevTS;
                            adpdPacketDiff = temp_adpdc_seqno - adpdE_PrevPacket;
                            if (adpdPacketDiff > 1)
                            {
                                adpdSlotE_Packetlost += (adpdPacketDiff - 1);
                            }
                        }

                        Common_Packetstructer.TickCalculation(converted_temp_msec, ts_diff_adpd_slotE);

                        double? epoch_delta = ParseM2M2headerClass.GetEpochDeltaTime(converted_temp_msec);

                        // Argument order: raw D/S/L, then Qoffsets, then unit-converted values
                        // (Ch2 variables), then qOffset1, then filtered values (Ch1 variables).
                        Channel1Writer(ADPDCL5_Info, epoch_delta,
                                        appstr_ADPDCL.adpddata_D, appstr_ADPDCL.adpddata_S, appstr_ADPDCL.adpddata_L,
                                        temp_QOffsetD, temp_QOffsetS, temp_QOffsetL,
                                        adpdA_Ch2_D, adpdA_Ch2_S, adpdA_Ch2_L,
                                        temp_qOffset1,
                                        adpdA_Ch1_D, adpdA_Ch1_S, adpdA_Ch1_L);
                        
                        adpdSlotE_PrevTS = converted_temp_msec;
                        adpdE_PrevPacket = temp_adpdc_seqno;
                    }
                }
            }
            else if (Channel_num == 2)
            {
                // The channel 2 file is always named Channel2 and always gets
                // Channel2WriterHeader; there is no impulse or Qoffset header variant for it.
                if (is_adpdcl_initial5a == true)
                {
                    channel2_check[4] = true;

                    is_adpdcl_initial5a = false;

                    ADPDCL5a_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameE + "Channel2");


                    //------------------------------------- CSV ARRAGEMENT --------------------------------------------------------
                    DataTimeWriter(ADPDCL5a_Info);

                    ADPDCL5a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT E");
                    ADPDCL5a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch2");

                    Channel2WriterHeader(ADPDCL5a_Info);
                    //------------------------------------- CSV ARRAGEMENT --------------------------------------------------------
                }

                // As for channel 1, entry 0 supplies the seqno and entry 1 the timestamp, and both
                // are shared by every row of this packet.
                appstr_ADPDCL = currObj.SPO2AppStream.ADPDCL.ElementAt(0);
                int temp_adpdc_seqno = Convert.ToInt32(appstr_ADPDCL.seqno);

                appstr_ADPDCL = currObj.SPO2AppStream.ADPDCL.ElementAt(1);
                double converted_temp_msec = Convert.ToDouble(appstr_ADPDCL.timestamp);


                for (int i = 2; i < currObj.SPO2AppStream.ADPDCL.Count; i++)
                {
                    // Special case : we follow the same entries of adpd4103
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (currObj.SPO2AppStream.Qoffset != null && currObj.SPO2AppStream.Qoffset.Count != 0)
                        {
                            Qoffset appstr_Qoffset = currObj.SPO2AppStream.Qoffset.ElementAt(i - 2);

                            temp_QOffsetD = appstr_Qoffset.QoffsetD;
                            temp_QOffsetS = appstr_Qoffset.QoffsetS;
                            temp_QOffsetL = appstr_Qoffset.QoffsetL;
                        }
                    }
                    if (CommonLogSystem.ECGUnitType != UnitType.counts)
                    {
                        if (currObj.SPO2AppStream.UnitData != null)
                        {
                            UnitData appstr_unitData = currObj.SPO2AppStream.UnitData.ElementAt(i - 2);

                            adpdA_Ch2_D = appstr_unitData.Adpddata_D;
                            adpdA_Ch2_S = appstr_unitData.Adpddata_S;
                            adpdA_Ch2_L = appstr_unitData.Adpddata_L;
                        }
                    }
                    if (CommonLogSystem.ECGFilterType != FilterType.unfiltered)
                    {
                        if (currObj.SPO2AppStream.FilteredData != null)
                        {
                            if (currObj.SPO2AppStream.FilteredData.Count != 0)
                            {
                                UnitData appstr_unitData_f = currObj.SPO2AppStream.FilteredData.ElementAt(i - 2);

                                adpdA_Ch1_D = appstr_unitData_f.Adpddata_D;
                                adpdA_Ch1_S = appstr_unitData_f.Adpddata_S;
                                adpdA_Ch1_L = appstr_unitData_f.Adpddata_L;
                            }
                        }
                    }
                    appstr_ADPDCL = currObj.SPO2AppStream.ADPDCL.ElementAt(i);

                    // Channel 2 keeps its own previous timestamp, previous seqno and loss count,
                    // so gaps are tracked apart from channel 1. The adpdPacketDiff field is shared
                    // by both channels.
                    if (adpdSlotE_PrevTS_Ch2 != 0)
                    {
                        ts_diff_adpd_slotE_Ch2 = converted_temp_msec - adpdSlotE_PrevTS_Ch2;
                        adpdPacketDiff = temp_adpdc_seqno - adpdE_PrevPacket_Ch2;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotE_Packetlost_Ch2 += (adpdPacketDiff - 1);
                        }
                    }

                    Common_Packetstructer.TickCalculation(converted_temp_msec, ts_diff_adpd_slotE_Ch2);

                    double? epoch_delta = ParseM2M2headerClass.GetEpochDeltaTime(converted_temp_msec);

                    Channel2Writer(ADPDCL5a_Info, epoch_delta,
                                    appstr_ADPDCL.adpddata_D, appstr_ADPDCL.adpddata_S, appstr_ADPDCL.adpddata_L,
                                    temp_QOffsetD, temp_QOffsetS, temp_QOffsetL,
                                    adpdA_Ch2_D, adpdA_Ch2_S, adpdA_Ch2_L,
                                    temp_qOffset1,
                                    adpdA_Ch1_D, adpdA_Ch1_S, adpdA_Ch1_L);

                    // Updating these after each row means only the first sample of a packet can
                    // add to adpdSlotE_Packetlost_Ch2.
                    adpdSlotE_PrevTS_Ch2 = converted_temp_msec;
                    adpdE_PrevPacket_Ch2 = temp_adpdc_seqno;
                }
            }
        }

    }
}
