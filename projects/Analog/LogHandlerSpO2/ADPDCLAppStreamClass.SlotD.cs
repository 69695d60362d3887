/*
 * Reads one JSON line holding a slot D ADPD packet and appends its samples as rows to a
 * per-channel CSV file. Entry 0 of the ADPDCL list supplies the sequence number, entry 1 supplies
 * the timestamp and the mode fields, and entries from index 2 onward are samples. The first packet
 * seen for a channel opens that channel's file and writes its header, guarded by the
 * is_adpdcl_initial flags. Every packet then updates fields shared across calls: the previous
 * timestamp, the previous sequence number and a lost-packet count per channel. Channel 1 in
 * impulse mode writes groups of impulseSize values per sample instead of one D/S/L row.
 */
using System;
using System.Linq;
using CsvHelper;
using Newtonsoft.Json;
namespace LogHandlerSpO2
{
    public partial class ADPDCLAppStreamClass
    {
        /// Parsing to ADPD
        public void Parse_ADPDCLAppStream4(string p_jsonline, string output_csv_path)
        {         
            RootObject_ADPDInfo adpdcl_decode = JsonConvert.DeserializeObject<RootObject_ADPDInfo>(p_jsonline);
            // Entry 1 carries impulseMode, impulseSize, sample_num, Channel_num and timestamp;
            // ElementAt throws if the list has fewer than two entries.
            ADPDCL adpdcl = adpdcl_decode.ADPDCLAppStream.ADPDCL.ElementAt(1);
            short? imsMode = adpdcl.impulseMode;
            int impulsesize=0;
            // impulsesize stays 0 unless impulseMode is exactly 1; in that mode .Value throws
            // InvalidOperationException when impulseSize is null.
            if (imsMode ==1)
            {
                impulsesize = adpdcl.impulseSize.Value;
            }
            int? sample_num = adpdcl.sample_num;
            // These values default to 0 and are written to the CSV as 0 whenever their source is
            // switched off or absent.
            double? qoffsetD = 0, qoffsetS = 0, qoffsetL = 0, Adpddata_D = 0, Adpddata_S = 0, Adpddata_L = 0, Adpdunitdata_D = 0, Adpdunitdata_S = 0, Adpdunitdata_L = 0, Adpdunitdata = 0, Adpdunitdata_Id = 0;
            // The first Qoffset entry seeds the offsets here; the per-sample loops below overwrite
            // them by sample index.
            if (PMSystemClass.QoffsetStatus == 1)
            {
                if (adpdcl_decode.ADPDCLAppStream.Qoffset != null && adpdcl_decode.ADPDCLAppStream.Qoffset.Count!=0)
                {
                    Qoffset qoffestinfo = adpdcl_decode.ADPDCLAppStream.Qoffset.ElementAt(0);
                    qoffsetD = qoffestinfo.QoffsetD;
                    qoffsetS = qoffestinfo.QoffsetS;
                    qoffsetL = qoffestinfo.QoffsetL;
                }
            }
            // With PPGFilterType 0 the filtered D/S/L values stay 0; otherwise the first
            // FilteredData entry seeds them.
            if (CommonLogSystem.PPGFilterType == 0) { }
            else
            {
                if (adpdcl_decode.ADPDCLAppStream.FilteredData != null && adpdcl_decode.ADPDCLAppStream.FilteredData.Count != 0)
                {
                    UnitData unitInfo = adpdcl_decode.ADPDCLAppStream.FilteredData.ElementAt(0);
                    Adpddata_D = unitInfo.Adpddata_D;
                    Adpddata_S = unitInfo.Adpddata_S;
                    Adpddata_L = unitInfo.Adpddata_L;
                }
            }
            // Channels 1 and 2 each keep their own file, first-packet flag, previous timestamp,
            // previous sequence number and loss counter; any other Channel_num writes nothing.
            if (adpdcl.Channel_num==1)
            {
                // Index 3 of slot_check and impulseMode_check is the entry this slot D parser
                // records.
                if (is_adpdcl_initial4)
                {
                    slot_check[3] = true;
                    is_adpdcl_initial4 = false;
                    // The file name suffix is fixed by the mode of the first channel 1 packet;
                    // later packets go to the same file whatever their mode.
                    if (imsMode ==1)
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
                    // In impulse mode the header is the same two columns whatever QoffsetStatus
                    // is; only the non-impulse header depends on it.
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (imsMode == 1)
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
                        if (imsMode == 1)
                        {
                            ADPDCL4_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Impulse");
                        }
                        else
                        {
                            Channel1WriterHeader(ADPDCL4_Info);
                        }
                    }
                }
                int adpdcl_packet_no = Convert.ToInt32(adpdcl_decode.ADPDCLAppStream.ADPDCL.ElementAt(0).seqno);
                double adpdcl_ts = Convert.ToDouble(adpdcl_decode.ADPDCLAppStream.ADPDCL.ElementAt(1).timestamp);
                if (imsMode == 1)
                {
                    // A previous timestamp of 0 means no packet has been seen, so the first packet
                    // computes no difference and counts no loss. Example: previous sequence 10 and
                    // current 13 give a difference of 3, so 2 packets are added as lost; a
                    // repeated or lower number adds nothing.
                    if (adpdSlotD_PrevTS != 0)
                    {
                        ts_diff_adpd_slotD = adpdcl_ts - adpdSlotD_PrevTS;
                        // Package count is incremented based on "1".   
                        adpdPacketDiff = adpdcl_packet_no - adpdD_PrevPacket;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotD_Packetlost += (adpdPacketDiff - 1);
                        }
                    }
                    Common_Packetstructer.TickCalculation(adpdcl_ts, ts_diff_adpd_slotD);
                    double? eDT_adpd_d = ParseM2M2headerClass.GetEpochDeltaTime(adpdcl_ts);
                    // i walks the ADPDCL list from index 2 across all samples, and j marks where
                    // the current sample's group starts. Example: sample_num 2 and impulseSize 3
                    // give one row from entries 2, 3 and 4 and another from entries 5, 6 and 7.
                    int i = 2;
                    int j = 0;
                    string dataToBeWritten = "";
                    for (int k = 0; k < adpdcl.sample_num; k++)
                    {
                        j = i;
                        // Every row in the packet carries the same epoch delta time; {0,5}
                        // right-aligns it in five characters.
                        dataToBeWritten = string.Format("{0,5},\t", eDT_adpd_d);
                        ADPDCL4_Info.FileCsvWrite.Write(dataToBeWritten);
                        dataToBeWritten = "";
                        for (; i < j + impulsesize; i++)
                        {
                            // If the list runs out before sample_num groups are read, the
                            // remaining rows hold only the timestamp column.
                            if (i >= adpdcl_decode.ADPDCLAppStream.ADPDCL.Count)
                            {
                                break;
                            }
                            ADPDCL adpdcl_decode_adp_d = adpdcl_decode.ADPDCLAppStream.ADPDCL.ElementAt(i);
                            dataToBeWritten = dataToBeWritten + adpdcl_decode_adp_d.adpddata_I + ",\t";

                        }
                        ADPDCL4_Info.FileCsvWrite.Write(dataToBeWritten + Environment.NewLine);
                    }
                    // The previous timestamp and sequence number are stored only after all rows
                    // are written, so the next packet is compared against this one.
                    adpdSlotD_PrevTS = adpdcl_ts;
                    adpdD_PrevPacket = adpdcl_packet_no;
                }
                else {
                    // One CSV row is written per ADPDCL entry from index 2; Qoffset, UnitData and
                    // FilteredData are read at i - 2, so their entries line up with the samples.
                    for (int i = 2; i < adpdcl_decode.ADPDCLAppStream.ADPDCL.Count; i++)
                    {
                        if (PMSystemClass.QoffsetStatus == 1)
                        {
                            if (adpdcl_decode.ADPDCLAppStream.Qoffset != null && adpdcl_decode.ADPDCLAppStream.Qoffset.Count != 0)
                            {
                                Qoffset qoffestinfo = adpdcl_decode.ADPDCLAppStream.Qoffset.ElementAt(i - 2);
                                qoffsetD = qoffestinfo.QoffsetD;
                                qoffsetS = qoffestinfo.QoffsetS;
                                qoffsetL = qoffestinfo.QoffsetL;
                            }
                        }
                        // Unit-converted values are read only when ECGUnitType is non-zero;
                        // otherwise they stay 0.
                        if (CommonLogSystem.ECGUnitType == 0) { }
                        else
                        {
                            if (adpdcl_decode.ADPDCLAppStream.UnitData != null)
                            {
                                UnitData unitInfo = adpdcl_decode.ADPDCLAppStream.UnitData.ElementAt(i - 2);
                                Adpdunitdata_D = unitInfo.Adpddata_D;
                                Adpdunitdata_S = unitInfo.Adpddata_S;
                                Adpdunitdata_L = unitInfo.Adpddata_L;
                            }
                        }
                        if (CommonLogSystem.PPGFilterType == 0) { }
                        else
                        {
                            if (adpdcl_decode.ADPDCLAppStream.FilteredData != null && adpdcl_decode.ADPDCLAppStream.FilteredData.Count != 0)
                            {
                                UnitData unitInfo = adpdcl_decode.ADPDCLAppStream.FilteredData.ElementAt(i - 2);
                                Adpddata_D = unitInfo.Adpddata_D;
                                Adpddata_S = unitInfo.Adpddata_S;
                                Adpddata_L = unitInfo.Adpddata_L;
                            }
                        }
                        ADPDCL adpdcl_decode_adp4 = adpdcl_decode.ADPDCLAppStream.ADPDCL.ElementAt(i);
                        // After the first sample, the previous timestamp and sequence number
                        // already equal this packet's values. The time difference is then 0 and
                        // the packet difference 0, so loss is counted once per packet.
                        if (adpdSlotD_PrevTS != 0)
                        {
                            ts_diff_adpd_slotD = adpdcl_ts - adpdSlotD_PrevTS;

                            // Package count is incremented based on "1".   
                            adpdPacketDiff = adpdcl_packet_no - adpdD_PrevPacket;
                            if (adpdPacketDiff > 1)
                            {
                                adpdSlotD_Packetlost += (adpdPacketDiff - 1);
                            }
                        }
                        Common_Packetstructer.TickCalculation(adpdcl_ts, ts_diff_adpd_slotD);
                        double? eDT_adpd_d = ParseM2M2headerClass.GetEpochDeltaTime(adpdcl_ts);
                        // The argument order must match the columns written by the header chosen
                        // above.
                        Channel1Writer(ADPDCL4_Info, eDT_adpd_d, adpdcl_decode_adp4.adpddata_D, adpdcl_decode_adp4.adpddata_S, adpdcl_decode_adp4.adpddata_L, qoffsetD, qoffsetS, qoffsetL, Adpdunitdata_D, Adpdunitdata_S, Adpdunitdata_L, Adpdunitdata, Adpddata_D, Adpddata_S, Adpddata_L);
                        // Storing these per sample is what makes later samples of the same packet
                        // compute a zero difference.
                        adpdSlotD_PrevTS = adpdcl_ts;
                        adpdD_PrevPacket = adpdcl_packet_no;
                    }
                }
            }
            else if (adpdcl.Channel_num == 2)
            {
                // Channel 2 has no impulse branch, and its header does not depend on
                // QoffsetStatus.
                if (is_adpdcl_initial4a)
                {
                    channel2_check[3] = true;
                    is_adpdcl_initial4a = false;
                    ADPDCL4a_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameD + "Channel2");
                    DataTimeWriter(ADPDCL4a_Info);
                    ADPDCL4a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT D");
                    ADPDCL4a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch2");
                    Channel2WriterHeader(ADPDCL4a_Info);
                }
                int adpdcl_packet_no = Convert.ToInt32(adpdcl_decode.ADPDCLAppStream.ADPDCL.ElementAt(0).seqno);
                double adpdcl_ts = Convert.ToDouble(adpdcl_decode.ADPDCLAppStream.ADPDCL.ElementAt(1).timestamp);
                for (int i = 2; i < adpdcl_decode.ADPDCLAppStream.ADPDCL.Count; i++)
                {
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        // Only null is checked here, so each sample index needs a matching Qoffset
                        // entry or ElementAt throws.
                        if (adpdcl_decode.ADPDCLAppStream.Qoffset != null)
                        {
                            Qoffset qoffestinfo = adpdcl_decode.ADPDCLAppStream.Qoffset.ElementAt(i - 2);
                            qoffsetD = qoffestinfo.QoffsetD;
                            qoffsetS = qoffestinfo.QoffsetS;
                            qoffsetL = qoffestinfo.QoffsetL;
                        }
                    }
                    if (CommonLogSystem.ECGUnitType == 0) { }
                    else
                    {
                        if (adpdcl_decode.ADPDCLAppStream.UnitData != null)
                        {
                            UnitData unitInfo = adpdcl_decode.ADPDCLAppStream.UnitData.ElementAt(i - 2);
                            Adpdunitdata_D = unitInfo.Adpddata_D;
                            Adpdunitdata_S = unitInfo.Adpddata_S;
                            Adpdunitdata_L = unitInfo.Adpddata_L;
                        }
                    }
                    if (CommonLogSystem.PPGFilterType == 0) { }
                    else
                    {
                        if (adpdcl_decode.ADPDCLAppStream.FilteredData != null && adpdcl_decode.ADPDCLAppStream.FilteredData.Count != 0)
                        {
                            UnitData unitInfo = adpdcl_decode.ADPDCLAppStream.FilteredData.ElementAt(i - 2);
                            Adpddata_D = unitInfo.Adpddata_D;
                            Adpddata_S = unitInfo.Adpddata_S;
                            Adpddata_L = unitInfo.Adpddata_L;
                        }
                    }
                    ADPDCL adpdcl_decode_adp4   =adpdcl_decode.ADPDCLAppStream.ADPDCL.ElementAt(i);
                    // Channel 2 keeps its own timestamp, sequence and loss state, but shares the
                    // adpdPacketDiff field with channel 1.
                    if (adpdSlotD_PrevTS_Ch2 != 0)
                    {
                        ts_diff_adpd_slotD_Ch2 = adpdcl_ts - adpdSlotD_PrevTS_Ch2;

                        // Package count is incremented based on "1".   
                        adpdPacketDiff = adpdcl_packet_no - adpdD_PrevPacket_Ch2;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotD_Packetlost_Ch2 += (adpdPacketDiff - 1);
                        }
                    }
                    // The tick calculation gets channel 2's own timestamp difference, which is 0
                    // after the first sample of a packet.
                    Common_Packetstructer.TickCalculation(adpdcl_ts, ts_diff_adpd_slotD_Ch2);
                    double? eDT_adpd_d = ParseM2M2headerClass.GetEpochDeltaTime(adpdcl_ts);
                    Channel2Writer(ADPDCL4a_Info, eDT_adpd_d, adpdcl_decode_adp4.adpddata_D, adpdcl_decode_adp4.adpddata_S, adpdcl_decode_adp4.adpddata_L, qoffsetD, qoffsetS, qoffsetL, Adpdunitdata_D, Adpdunitdata_S, Adpdunitdata_L, Adpdunitdata, Adpddata_D, Adpddata_S, Adpddata_L);
                    adpdSlotD_PrevTS_Ch2 = adpdcl_ts;
                    adpdD_PrevPacket_Ch2 = adpdcl_packet_no;
                }
            }
        }
    }
}
