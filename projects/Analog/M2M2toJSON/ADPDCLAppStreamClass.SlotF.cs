/*
 * Converts one JSON-encoded packet for one sensor slot into CSV rows, routed by the channel number
 * in the packet's second record. On the first packet for each channel it opens an output file and
 * writes the date/time, slot, channel and column header lines; later packets only append rows.
 * Record 0 of the ADPDCL list supplies the sequence number, and record 1 supplies the timestamp,
 * mode and counts. Records from index 2 onward are samples, paired by position with the optional
 * Qoffset, UnitData and FilteredData lists. Timestamp and sequence gaps are tracked in instance
 * fields kept separately for channel 1 and channel 2, so packets must be passed in arrival order.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Diagnostics.Contracts;

namespace M2M2toJSON
{
    public partial class ADPDCLAppStreamClass
    {
        /// <summary>
        /// The deserialized ADPDCL list must hold at least two records, or ElementAt(1) throws
        /// ArgumentOutOfRangeException. output_csv_path is only used when a channel's file is first
        /// opened. A Channel_num other than 1 or 2 writes nothing.
        /// </summary>
        public void Parse_ADPDCLAppStream6(String p_jsonline,String output_csv_path)
        {
            RootObject_ADPDInfo readingzAccelJsonFileClass = JsonConvert.DeserializeObject<RootObject_ADPDInfo>(p_jsonline);

            ADPDCL ADPDCL_1 = readingzAccelJsonFileClass.ADPDCLAppStream.ADPDCL.ElementAt(1);
            // impulseMode 1 selects impulse output, and then impulseSize must have a value,
            // because .Value on a null nullable throws InvalidOperationException. In any other
            // mode numberOfPulse stays 0.
            short? p_impulseMode = ADPDCL_1.impulseMode;
            int numberOfPulse = 0;//numberOfPulse Value
            // If sample_num is null, the impulse loop's comparison med < null is false, so no
            // impulse rows are written.
            int? Sample_Number = readingzAccelJsonFileClass.ADPDCLAppStream.ADPDCL[1].sample_num;
            if ((short?)p_impulseMode == 1)
            {
                numberOfPulse = ADPDCL_1.impulseSize.Value;
            }

            // These zeros are what reaches the CSV when a feature flag is off or its list is
            // absent.
            Double? Quaternion_D = 0;
            Double? Quaternion_S = 0;
            Double? Quaternion_L = 0;
            Double? Gravity_X = 0;
            Double? Gravity_Y = 0;
            Double? Gravity_Z = 0;
            Double? Heart_Rate = 0;
            Double? Temp = 0;
            Double? Blo = 0;
            Double? Respi = 0;
            // Element 0 of Qoffset and FilteredData is pre-read here, guarded by a count check.
            // The per-sample loops below replace these values with the element at med - 2.
            if (PMSystemClass.QoffsetStatus == 1)
            {
                if (readingzAccelJsonFileClass.ADPDCLAppStream.Qoffset != null)
                {
                    if (readingzAccelJsonFileClass.ADPDCLAppStream.Qoffset.Count != 0)
                    {
                        Qoffset Qoffset_Json = readingzAccelJsonFileClass.ADPDCLAppStream.Qoffset.ElementAt(0);
                        Quaternion_D = Qoffset_Json.QoffsetD;
                        Quaternion_S = Qoffset_Json.QoffsetS;
                        Quaternion_L = Qoffset_Json.QoffsetL;
                    }
                }
            }
            if (CommonLogSystem.PPGFilterType != 0)
            {
                if (readingzAccelJsonFileClass.ADPDCLAppStream.FilteredData != null)
                {
                    if (readingzAccelJsonFileClass.ADPDCLAppStream.FilteredData.Count != 0)
                    {
                        UnitData Ppgfil_Json = readingzAccelJsonFileClass.ADPDCLAppStream.FilteredData.ElementAt(0);
                        Heart_Rate = Ppgfil_Json.Adpddata_D;
                        Blo = Ppgfil_Json.Adpddata_S;
                        Respi = Ppgfil_Json.Adpddata_L;
                    }
                }
            }
            if (readingzAccelJsonFileClass.ADPDCLAppStream.ADPDCL[1].Channel_num == 1)
            {
                // Setup runs once per instance for channel 1. The file suffix, "_Impulse" or
                // "Channel1", is chosen from this first packet's mode only, so later packets with
                // another mode still write into the same file. The entries at index 5 of
                // slot_check and impulseMode_check are set here for this slot.
                if (is_adpdcl_initial6 == true)
                {
                    slot_check[5] = true;
                    is_adpdcl_initial6 = false;
                    if ((short?)p_impulseMode == 1)
                    {
                        ADPDCL6_Info.FileCsvWrite =Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameF + "_Impulse");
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

                    // Impulse mode always gets the two-column "Epoch Delta TS, Impulse" header,
                    // whatever QoffsetStatus is. Otherwise QoffsetStatus 1 selects the header
                    // variant that includes the offset columns.
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if ((short?)p_impulseMode == 1)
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
                        if ((short?)p_impulseMode == 1)
                        {
                            ADPDCL6_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Impulse");
                        }
                        else
                        {
                            Channel1WriterHeader(ADPDCL6_Info);
                        }
                    }

                }
                // The sequence number is read from record 0 and the timestamp from record 1, once
                // per packet.
                ADPDCL ADPDCL_0 = readingzAccelJsonFileClass.ADPDCLAppStream.ADPDCL.ElementAt(0);
                int ADPDCL_seq = System.Convert.ToInt32(ADPDCL_0.seqno);

                ADPDCL_1 = readingzAccelJsonFileClass.ADPDCLAppStream.ADPDCL.ElementAt(1);
                Double ADPDCL_timestamp = System.Convert.ToDouble(ADPDCL_1.timestamp);
                if ((short?)p_impulseMode == 1)
                {
                    // A previous timestamp of 0 means no earlier packet, so the first packet
                    // records no difference or loss. Example: previous sequence 10 and current 13
                    // give a diff of 3 and add 2 lost packets. A sequence that repeats, wraps or
                    // goes backwards gives a diff of at most 1 and adds nothing.
                    if (adpdSlotF_PrevTS != 0)
                    {
                        ts_diff_adpd_slotF = ADPDCL_timestamp - adpdSlotF_PrevTS;
                        adpdPacketDiff = ADPDCL_seq - adpdF_PrevPacket;
                        if (adpdPacketDiff > 1)
                        {
                            this.adpdSlotF_Packetlost += adpdPacketDiff - 1;

                        }
                    }
                    Common_Packetstructer.TickCalculation(ADPDCL_timestamp, ts_diff_adpd_slotF);
                    // The previous-packet fields are updated only after TickCalculation, so the
                    // next packet is compared against this one.
                    adpdSlotF_PrevTS = ADPDCL_timestamp;
                    adpdF_PrevPacket = ADPDCL_seq;
                    Double? EpochDeltaTime = ParseM2M2headerClass.GetEpochDeltaTime(ADPDCL_timestamp);

                    // Each of the Sample_Number rows starts with the epoch delta time, followed by
                    // numberOfPulse adpddata_I values from consecutive records. Example:
                    // Sample_Number 2 and impulseSize 3 put records 2–4 on row one and records 5–7
                    // on row two.
                    String sSampleL = "";
                    int firstSample = 2;
                    for (int med = 0; med < Sample_Number; med++)
                    {
                        int lastSample = firstSample;
                        // {0,5} right-aligns the value in a width of 5. Every row of the packet
                        // repeats the same time, since it comes from the single packet timestamp.
                        sSampleL = string.Format("{0,5},\t", EpochDeltaTime);
                        ADPDCL6_Info.FileCsvWrite.Write(sSampleL);
                        sSampleL = "";
                        // firstSample is not reset between rows, so each row continues where the
                        // last one stopped. When the list runs out, the inner loop breaks, and any
                        // remaining rows hold only the time.
                        for (; firstSample < (lastSample + numberOfPulse); firstSample++)
                        {
                            if (firstSample >= readingzAccelJsonFileClass.ADPDCLAppStream.ADPDCL.Count)
                                break;
                            ADPDCL_1 = readingzAccelJsonFileClass.ADPDCLAppStream.ADPDCL.ElementAt(firstSample);
                            sSampleL += ADPDCL_1.adpddata_I + ",\t";
                        }
                        ADPDCL6_Info.FileCsvWrite.Write(sSampleL + Environment.NewLine);
                    }
                }
                else
                {
                    // One CSV row is written per sample record from index 2. Each enabled side
                    // list must hold at least as many entries as there are samples, because
                    // ElementAt(med - 2) throws when the index is out of range. Qoffset is checked
                    // only for null here, not for count.
                    for (int med = 2; med < readingzAccelJsonFileClass.ADPDCLAppStream.ADPDCL.Count; med++)
                    {
                        if (PMSystemClass.QoffsetStatus == 1)
                        {
                            if (readingzAccelJsonFileClass.ADPDCLAppStream.Qoffset != null)
                            {
                                Qoffset Qoffset_Json = readingzAccelJsonFileClass.ADPDCLAppStream.Qoffset.ElementAt(med - 2);
                                Quaternion_D = Qoffset_Json.QoffsetD;
                                Quaternion_S = Qoffset_Json.QoffsetS;
                                Quaternion_L = Qoffset_Json.QoffsetL;
                            }
                        }
                        if (CommonLogSystem.ECGUnitType != 0)
                        {
                            if (readingzAccelJsonFileClass.ADPDCLAppStream.UnitData != null)
                            {
                                UnitData Ecgunitdata_Json = readingzAccelJsonFileClass.ADPDCLAppStream.UnitData.ElementAt(med - 2);
                                Gravity_X = Ecgunitdata_Json.Adpddata_D;
                                Gravity_Y = Ecgunitdata_Json.Adpddata_S;
                                Gravity_Z = Ecgunitdata_Json.Adpddata_L;
                            }
                        }
                        if (CommonLogSystem.PPGFilterType != 0)
                        {
                            if (readingzAccelJsonFileClass.ADPDCLAppStream.FilteredData != null)
                            {
                                if (readingzAccelJsonFileClass.ADPDCLAppStream.FilteredData.Count != 0)
                                {
                                    UnitData Ppgfil_Json = readingzAccelJsonFileClass.ADPDCLAppStream.FilteredData.ElementAt(med - 2);
                                    Heart_Rate = Ppgfil_Json.Adpddata_D;
                                    Blo = Ppgfil_Json.Adpddata_S;
                                    Respi = Ppgfil_Json.Adpddata_L;
                                }
                            }
                        }
                        ADPDCL_1 = readingzAccelJsonFileClass.ADPDCLAppStream.ADPDCL.ElementAt(med);

                        // The timestamp and sequence are the same for every sample in the packet,
                        // and the previous-packet fields are set at the end of each iteration. So
                        // from the second sample on, the difference is 0, no further loss is
                        // added, and TickCalculation receives 0.
                        if (adpdSlotF_PrevTS != 0)
                        {
                            ts_diff_adpd_slotF = ADPDCL_timestamp - adpdSlotF_PrevTS;
                            adpdPacketDiff = ADPDCL_seq - adpdF_PrevPacket;
                            if (adpdPacketDiff > 1)
                            {
                                this.adpdSlotF_Packetlost += adpdPacketDiff - 1;

                            }
                        }
                        Common_Packetstructer.TickCalculation(ADPDCL_timestamp, ts_diff_adpd_slotF);
                        // All samples in a packet share the epoch delta time of record 1. The
                        // values are passed in the order the channel 1 writer expects, with Temp
                        // still at its default.
                        Channel1Writer(ADPDCL6_Info, ParseM2M2headerClass.GetEpochDeltaTime(ADPDCL_timestamp),
                            ADPDCL_1.adpddata_D, ADPDCL_1.adpddata_S, ADPDCL_1.adpddata_L, Quaternion_D, Quaternion_S, Quaternion_L, Gravity_X, Gravity_Y, Gravity_Z, Temp, Heart_Rate, Blo, Respi);

                        adpdSlotF_PrevTS = ADPDCL_timestamp;
                        adpdF_PrevPacket = ADPDCL_seq;
                    }
                }
            }
            else if (readingzAccelJsonFileClass.ADPDCLAppStream.ADPDCL[1].Channel_num == 2)
            {
                // Setup runs once per instance for channel 2, with its own flag and
                // channel2_check[5]. There is no impulse variant, and the header does not depend
                // on QoffsetStatus.
                if (is_adpdcl_initial6a == true)
                {
                    channel2_check[5] = true;
                    is_adpdcl_initial6a = false;
                    ADPDCL6a_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameF + "Channel2");

                    DataTimeWriter(ADPDCL6a_Info);

                    ADPDCL6a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT F");

                    ADPDCL6a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch2");

                    Channel2WriterHeader(ADPDCL6a_Info);


                }
                ADPDCL ADPDCL_0 = readingzAccelJsonFileClass.ADPDCLAppStream.ADPDCL.ElementAt(0);
                int ADPDCL_seq = System.Convert.ToInt32(ADPDCL_0.seqno);

                ADPDCL_1 = readingzAccelJsonFileClass.ADPDCLAppStream.ADPDCL.ElementAt(1);
                Double ADPDCL_timestamp = System.Convert.ToDouble(ADPDCL_1.timestamp);
                // This loop uses the same positional pairing of samples with the Qoffset, UnitData
                // and FilteredData lists as the channel 1 non-impulse loop.
                for (int med = 2; med < readingzAccelJsonFileClass.ADPDCLAppStream.ADPDCL.Count; med++)
                {
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (readingzAccelJsonFileClass.ADPDCLAppStream.Qoffset != null)
                        {
                            Qoffset Qoffset_Json = readingzAccelJsonFileClass.ADPDCLAppStream.Qoffset.ElementAt(med - 2);
                            Quaternion_D = Qoffset_Json.QoffsetD;
                            Quaternion_S = Qoffset_Json.QoffsetS;
                            Quaternion_L = Qoffset_Json.QoffsetL;
                        }
                    }
                    if (CommonLogSystem.ECGUnitType != 0)
                    {
                        if (readingzAccelJsonFileClass.ADPDCLAppStream.UnitData != null)
                        {
                            UnitData Ecgunitdata_Json = readingzAccelJsonFileClass.ADPDCLAppStream.UnitData.ElementAt(med - 2);
                            Gravity_X = Ecgunitdata_Json.Adpddata_D;
                            Gravity_Y = Ecgunitdata_Json.Adpddata_S;
                            Gravity_Z = Ecgunitdata_Json.Adpddata_L;
                        }
                    }
                    if (CommonLogSystem.PPGFilterType != 0)
                    {
                        if (readingzAccelJsonFileClass.ADPDCLAppStream.FilteredData != null)
                        {
                            if (readingzAccelJsonFileClass.ADPDCLAppStream.FilteredData.Count != 0)
                            {
                                UnitData Ppgfil_Json = readingzAccelJsonFileClass.ADPDCLAppStream.FilteredData.ElementAt(med - 2);
                                Heart_Rate = Ppgfil_Json.Adpddata_D;
                                Blo = Ppgfil_Json.Adpddata_S;
                                Respi = Ppgfil_Json.Adpddata_L;
                            }
                        }
                    }
                    ADPDCL_1 = readingzAccelJsonFileClass.ADPDCLAppStream.ADPDCL.ElementAt(med);
                    // Channel 2 uses its own previous timestamp, sequence and loss fields, so its
                    // gaps are measured independently of channel 1. Only adpdPacketDiff is shared
                    // between the two paths, and it is overwritten before each use.
                    if (adpdSlotF_PrevTS_Ch2 != 0)
                    {
                        ts_diff_adpd_slotF_Ch2 = ADPDCL_timestamp - adpdSlotF_PrevTS_Ch2;
                        adpdPacketDiff = ADPDCL_seq - adpdF_PrevPacket_Ch2;
                        if (adpdPacketDiff > 1)
                        {
                            this.adpdSlotF_Packetlost_Ch2 += adpdPacketDiff - 1;

                        }
                    }
                    Common_Packetstructer.TickCalculation(ADPDCL_timestamp, ts_diff_adpd_slotF_Ch2);
                    Channel2Writer(ADPDCL6a_Info, ParseM2M2headerClass.GetEpochDeltaTime(ADPDCL_timestamp),
                               ADPDCL_1.adpddata_D, ADPDCL_1.adpddata_S, ADPDCL_1.adpddata_L, Quaternion_D, Quaternion_S, Quaternion_L, Gravity_X, Gravity_Y, Gravity_Z, Temp, Heart_Rate, Blo, Respi);
                    // As with channel 1, these are set after writing, so later samples in the same
                    // packet see a difference of 0.
                    adpdSlotF_PrevTS_Ch2 = ADPDCL_timestamp;
                    adpdF_PrevPacket_Ch2 = ADPDCL_seq;
                }
            }

        }

    }
}
