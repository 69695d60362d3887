/*
 * Turns one JSON line of slot C stream data into rows of a per-channel CSV file, creating each
 * file and its header lines the first time its channel is seen. In the ADPDCL list, element 0
 * supplies the sequence number, element 1 the packet header (mode, impulse size, sample count,
 * channel, timestamp) and elements from index 2 on the samples. Class fields keep the previous
 * timestamp and sequence number per channel across calls, so packets must be parsed in stream
 * order for timing and loss counts to be right. Optional Qoffset, unit and filtered lists are
 * matched to samples by position.
 */
using LogHandlerSpO2;
using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace M2M2toJSON
{
    public partial class SPO2AppStreamClass
    {
        /// <summary>
        /// Reads the header fields from ADPDCL element 1, so the list needs at least two entries,
        /// and writes Channel 1 (plain or impulse layout) or Channel 2 rows; any other channel
        /// number writes nothing.
        /// </summary>
        public void Parse_ADPDCLAppStream3(string p_jsonline,string output_csv_path)
        {
            RootObject_ADPDInfo SPO2AppStream = JsonConvert.DeserializeObject<RootObject_ADPDInfo>(p_jsonline);
            ADPDCL ADPDCL_SPO2AppStream = SPO2AppStream.SPO2AppStream.ADPDCL.ElementAt(1);
            // In impulse mode impulseSize must hold a value, since .Value is read; it sets how
            // many samples go on one CSV row.
            int impulseData = 0;
            if (SPO2AppStream.SPO2AppStream.ADPDCL.ElementAt(1).impulseMode == 1)
            {
                impulseData = SPO2AppStream.SPO2AppStream.ADPDCL.ElementAt(1).impulseSize.Value;
            }
            // sample_num is the number of impulse rows to write; when null, the loop test is false
            // and no rows are written.
            int? packet_num = SPO2AppStream.SPO2AppStream.ADPDCL.ElementAt(1).sample_num;

            // These start at 0 and are written as 0 whenever the matching extra data is switched
            // off or absent for a sample.
            Double? adpddata_D = 0, adpddata_S = 0, adpddata_L = 0,
                adpdfiltereddata_D = 0, adpdfiltereddata_S = 0, adpdfiltereddata_L = 0,
                Qoffset_D = 0, Qoffset_S = 0, Qoffset_L = 0, reserved_value = 0;
            // Seeds the Qoffset values from the first entry; the sample loops below read them
            // again per sample.
            if (PMSystemClass.QoffsetStatus == 1)
            {
                if (SPO2AppStream.SPO2AppStream.Qoffset != null)
                {
                    if (SPO2AppStream.SPO2AppStream.Qoffset.Count != 0)
                    {
                        var data = SPO2AppStream.SPO2AppStream.Qoffset.ElementAt(0);
                        Qoffset_D = data.QoffsetD;
                        Qoffset_S = data.QoffsetS;
                        Qoffset_L = data.QoffsetL;
                    }
                }
            }

            // Seeds the filtered values from the first entry when a filter type is set; the sample
            // loops read them again per sample.
            if (CommonLogSystem.ECGFilterType != 0)
            {
                if (SPO2AppStream.SPO2AppStream.FilteredData != null)
                {
                    if (SPO2AppStream.SPO2AppStream.FilteredData.Count != 0)
                    {
                        var data = SPO2AppStream.SPO2AppStream.FilteredData.ElementAt(0);
                        adpdfiltereddata_D = data.Adpddata_D;
                        adpdfiltereddata_S = data.Adpddata_S;
                        adpdfiltereddata_L = data.Adpddata_L;
                    }
                }
            }

            //Channel_num 1
            if (SPO2AppStream.SPO2AppStream.ADPDCL.ElementAt(1).Channel_num == 1)
            {
                // The flag is cleared right after the file is opened, so the file and its header
                // lines are created only once for slot C channel 1.
                if (is_adpdcl_initial3)
                {
                    slot_check[2] = true;
                    is_adpdcl_initial3 = false;
                    if (SPO2AppStream.SPO2AppStream.ADPDCL.ElementAt(1).impulseMode == 1)
                    {
                        // Impulse mode goes to a file with its own suffix and a two-column header
                        // instead of the channel 1 header.
                        ADPDCL3_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameC + "_Impulse");
                        impulseMode_check[2] = true;
                    }
                    else
                    {
                        ADPDCL3_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameC + "Channel1");
                        impulseMode_check[0] = false;
                    }
                    DataTimeWriter(ADPDCL3_Info);
                    ADPDCL3_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT C");
                    ADPDCL3_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch1");

                    // The header variant must match the columns Channel1Writer later writes, so it
                    // depends on the same Qoffset setting.
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (SPO2AppStream.SPO2AppStream.ADPDCL.ElementAt(1).impulseMode == 1)
                        {
                            ADPDCL3_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Impulse");
                        }
                        else
                        {
                            Channel1WriterHeaderQoffset(ADPDCL3_Info);
                        }
                    }
                    else
                    {
                        if (SPO2AppStream.SPO2AppStream.ADPDCL.ElementAt(1).impulseMode == 1)
                        {
                            ADPDCL3_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Impulse");
                        }
                        else
                        {
                            Channel1WriterHeader(ADPDCL3_Info);
                        }
                    }
                }
                // The sequence number comes from element 0 and the timestamp from element 1; every
                // sample row of this packet shares that one timestamp.
                ADPDCL_SPO2AppStream = SPO2AppStream.SPO2AppStream.ADPDCL.ElementAt(0);
                int ADPDCLcurrPacket = Convert.ToInt32(ADPDCL_SPO2AppStream.seqno);
                ADPDCL_SPO2AppStream = SPO2AppStream.SPO2AppStream.ADPDCL.ElementAt(1);
                Double ADPDCLsampleTS = Convert.ToDouble(ADPDCL_SPO2AppStream.timestamp);
                {
                    if (SPO2AppStream.SPO2AppStream.ADPDCL.ElementAt(1).impulseMode == 1)
                    {
                        // A previous timestamp of 0 means no earlier slot C packet has been seen,
                        // so no gap or loss is worked out for the first one.
                        if (adpdSlotC_PrevTS != 0)
                        {
                            ts_diff_adpd_slotC = ADPDCLsampleTS - adpdSlotC_PrevTS;
                            adpdPacketDiff = ADPDCLcurrPacket - adpdC_PrevPacket;
                            // Loss is the number of skipped sequence numbers: previous 10 and
                            // current 13 give a difference of 3, adding 2 lost packets.
                            if (adpdPacketDiff > 1)
                            {
                                adpdSlotC_Packetlost += (adpdPacketDiff - 1);
                            }
                        }
                        Common_Packetstructer.TickCalculation(ADPDCLsampleTS, ts_diff_adpd_slotC);
                        adpdSlotC_PrevTS = ADPDCLsampleTS;
                        adpdC_PrevPacket = ADPDCLcurrPacket;
                        // One epoch delta is computed for the whole packet and starts every
                        // impulse row.
                        double? EpochDeltaTime = ParseM2M2headerClass.GetEpochDeltaTime(ADPDCLsampleTS);
                        string write_string="";
                        // j walks the sample elements from index 2 and keeps going across rows, so
                        // each row takes the next impulseData samples.
                        int j = 2, i1=0;

                        // With sample_num 2 and impulseSize 3, row one gets elements 2 to 4 and
                        // row two gets elements 5 to 7.
                        for (int i = 0; i < packet_num; i++)
                        {
                            i1 = j;
                            // The delta is right-aligned in a field five characters wide and
                            // followed by a comma and a tab.
                            write_string = string.Format("{0,5},\t", EpochDeltaTime);
                            ADPDCL3_Info.FileCsvWrite.Write(write_string);
                            write_string = "";
                            for (; j < i1 + (int)impulseData; j++)
                            {
                                // Stops a row early if the packet holds fewer samples than
                                // sample_num times impulseSize, so a short last row is written.
                                if (j >= SPO2AppStream.SPO2AppStream.ADPDCL.Count)
                                {
                                    break;
                                }
                                ADPDCL_SPO2AppStream = SPO2AppStream.SPO2AppStream.ADPDCL.ElementAt(j);
                                write_string = write_string + ADPDCL_SPO2AppStream.adpddata_I + ",\t";
                            }
                            ADPDCL3_Info.FileCsvWrite.Write(write_string + Environment.NewLine);
                        }

                    }
                    else
                    {
                        // One CSV row per sample element; i - 2 turns the ADPDCL index into the
                        // position in the Qoffset, unit and filtered lists.
                        for (int i = 2; i < SPO2AppStream.SPO2AppStream.ADPDCL.Count; i++)
                        {
                            if (PMSystemClass.QoffsetStatus == 1)
                            {
                                if (SPO2AppStream.SPO2AppStream.Qoffset != null && SPO2AppStream.SPO2AppStream.Qoffset.Count != 0)
                                {
                                    // When Qoffset data is present it must have at least as many
                                    // entries as there are samples, or ElementAt throws.
                                    var data = SPO2AppStream.SPO2AppStream.Qoffset.ElementAt(i - 2);
                                    Qoffset_D = data.QoffsetD;
                                    Qoffset_S = data.QoffsetS;
                                    Qoffset_L = data.QoffsetL;
                                }
                            }

                            if (CommonLogSystem.ECGUnitType != 0)
                            {
                                if (SPO2AppStream.SPO2AppStream.UnitData != null)
                                {
                                    // The unit list is checked only for null, not for being empty,
                                    // so with a unit type set it must hold one entry per sample.
                                    var data = SPO2AppStream.SPO2AppStream.UnitData.ElementAt(i - 2);
                                    adpddata_D = data.Adpddata_D;
                                    adpddata_S = data.Adpddata_S;
                                    adpddata_L = data.Adpddata_L;
                                }
                            }

                            if (CommonLogSystem.ECGFilterType != 0)
                            {
                                if (SPO2AppStream.SPO2AppStream.FilteredData != null)
                                {
                                    if (SPO2AppStream.SPO2AppStream.FilteredData.Count != 0)
                                    {
                                        var data = SPO2AppStream.SPO2AppStream.FilteredData.ElementAt(i - 2);
                                        adpdfiltereddata_D = data.Adpddata_D;
                                        adpdfiltereddata_S = data.Adpddata_S;
                                        adpdfiltereddata_L = data.Adpddata_L;
                                    }
                                }
                            }

                            ADPDCL_SPO2AppStream = SPO2AppStream.SPO2AppStream.ADPDCL.ElementAt(i);

                            // The previous timestamp and packet are updated inside this loop, so
                            // only the first sample of a packet sees the real gap; later samples
                            // get a zero difference and loss is counted once per packet.
                            if (adpdSlotC_PrevTS != 0)
                            {
                                ts_diff_adpd_slotC = ADPDCLsampleTS - adpdSlotC_PrevTS;
                                adpdPacketDiff = ADPDCLcurrPacket - adpdC_PrevPacket;
                                if (adpdPacketDiff > 1)
                                {
                                    adpdSlotC_Packetlost += (adpdPacketDiff - 1);
                                }
                            }
                            // Runs for every sample with the packet timestamp and the current
                            // difference field; on the first packet that field keeps whatever
                            // value it already held.
                            Common_Packetstructer.TickCalculation(ADPDCLsampleTS, ts_diff_adpd_slotC);
                            double? EpochDeltaTime = ParseM2M2headerClass.GetEpochDeltaTime(ADPDCLsampleTS);
                            // The argument order must match the column order of the header written
                            // for channel 1.
                            Channel1Writer(ADPDCL3_Info, EpochDeltaTime, ADPDCL_SPO2AppStream.adpddata_D, ADPDCL_SPO2AppStream.adpddata_S
                                , ADPDCL_SPO2AppStream.adpddata_L, Qoffset_D, Qoffset_S, Qoffset_L, adpddata_D, adpddata_S, adpddata_L
                                , reserved_value, adpdfiltereddata_D, adpdfiltereddata_S, adpdfiltereddata_L);

                            adpdSlotC_PrevTS = ADPDCLsampleTS;
                            adpdC_PrevPacket = ADPDCLcurrPacket;
                        }
                    }

                }
            }//Ch1
            else if (SPO2AppStream.SPO2AppStream.ADPDCL.ElementAt(1).Channel_num == 2)//Ch2     
            {
                // Channel 2 has its own first-use flag and file, so the two channels can start at
                // different packets.
                if (is_adpdcl_initial3a)
                {
                    channel2_check[2] = true;
                    is_adpdcl_initial3a = false;
                    // Channel 2 always uses the plain layout; impulse mode is not checked on this
                    // path.
                    ADPDCL3a_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameC + "Channel2");
                    DataTimeWriter(ADPDCL3a_Info);
                    ADPDCL3a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT C");
                    ADPDCL3a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch2");
                    Channel2WriterHeader(ADPDCL3a_Info);
                }

                ADPDCL_SPO2AppStream = SPO2AppStream.SPO2AppStream.ADPDCL.ElementAt(0);
                // Sequence number and timestamp are read the same way as for channel 1, from
                // elements 0 and 1.
                int ADPDCLcurrPacket_Ch2 = Convert.ToInt32(ADPDCL_SPO2AppStream.seqno);
                ADPDCL_SPO2AppStream = SPO2AppStream.SPO2AppStream.ADPDCL.ElementAt(1);
                Double ADPDCLsampleTS_Ch2 = Convert.ToDouble(ADPDCL_SPO2AppStream.timestamp);

                // Same per-sample matching as channel 1, using the index offset of 2 into the
                // extra data lists.
                for (int i = 2; i < SPO2AppStream.SPO2AppStream.ADPDCL.Count; i++)
                {
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (SPO2AppStream.SPO2AppStream.Qoffset != null && SPO2AppStream.SPO2AppStream.Qoffset.Count != 0)
                        {
                            var data = SPO2AppStream.SPO2AppStream.Qoffset.ElementAt(i - 2);
                            Qoffset_D = data.QoffsetD;
                            Qoffset_S = data.QoffsetS;
                            Qoffset_L = data.QoffsetL;
                        }
                    }

                    if (CommonLogSystem.ECGUnitType != 0)
                    {
                        if (SPO2AppStream.SPO2AppStream.UnitData != null)
                        {
                            var data = SPO2AppStream.SPO2AppStream.UnitData.ElementAt(i - 2);
                            adpddata_D = data.Adpddata_D;
                            adpddata_S = data.Adpddata_S;
                            adpddata_L = data.Adpddata_L;
                        }
                    }

                    if (CommonLogSystem.ECGFilterType != 0)
                    {
                        if (SPO2AppStream.SPO2AppStream.FilteredData != null)
                        {
                            if (SPO2AppStream.SPO2AppStream.FilteredData.Count != 0)
                            {
                                var data = SPO2AppStream.SPO2AppStream.FilteredData.ElementAt(i - 2);
                                adpdfiltereddata_D = data.Adpddata_D;
                                adpdfiltereddata_S = data.Adpddata_S;
                                adpdfiltereddata_L = data.Adpddata_L;
                            }
                        }
                    }

                    ADPDCL_SPO2AppStream = SPO2AppStream.SPO2AppStream.ADPDCL.ElementAt(i);
                    //------*Ch2*-----------------------                    

                    if (adpdSlotC_PrevTS_Ch2 != 0)
                    {
                        ts_diff_adpd_slotC_Ch2 = ADPDCLsampleTS_Ch2 - adpdSlotC_PrevTS_Ch2;
                        adpdPacketDiff = ADPDCLcurrPacket_Ch2 - adpdC_PrevPacket_Ch2;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotC_Packetlost_Ch2 += (adpdPacketDiff - 1);
                        }
                    }
                    // As with channel 1, after the first sample the stored timestamp equals the
                    // packet timestamp, so later samples pass a zero difference.
                    Common_Packetstructer.TickCalculation(ADPDCLsampleTS_Ch2, ts_diff_adpd_slotC_Ch2);
                    double? EpochDeltaTime = ParseM2M2headerClass.GetEpochDeltaTime(ADPDCLsampleTS_Ch2);
                    Channel2Writer(ADPDCL3a_Info, EpochDeltaTime, ADPDCL_SPO2AppStream.adpddata_D, ADPDCL_SPO2AppStream.adpddata_S
                                    , ADPDCL_SPO2AppStream.adpddata_L, Qoffset_D, Qoffset_S, Qoffset_L, adpddata_D, adpddata_S, adpddata_L
                                    , reserved_value, adpdfiltereddata_D, adpdfiltereddata_S, adpdfiltereddata_L);

                    // Saving the state after writing makes the next packet's difference start from
                    // this packet's values.
                    adpdSlotC_PrevTS_Ch2 = ADPDCLsampleTS_Ch2;
                    adpdC_PrevPacket_Ch2 = ADPDCLcurrPacket_Ch2;

                }

            }//Ch2
        }

    }

}
