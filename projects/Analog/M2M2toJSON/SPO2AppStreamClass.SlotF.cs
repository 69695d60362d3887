/*
 * Converts one JSON line of the SpO2 application stream into CSV rows for slot F, opening the
 * output file for each channel on that channel's first packet. The ADPDCL list is read by
 * position: element 0 supplies the sequence number, element 1 the timestamp and mode fields, and
 * elements from index 2 onward are samples. Channel 1 packets go either to an impulse file, where
 * each row holds a run of impulse values, or to a Channel1 file, while channel 2 packets go to a
 * Channel2 file. State that persists across calls lives in class fields: first-packet flags, the
 * previous timestamp and sequence number, and lost-packet counters. Packets must therefore be
 * passed in arrival order.
 */
using LogHandlerSpO2;
using Newtonsoft.Json;
using System;
using System.Linq;

namespace M2M2toJSON
{
    public partial class SPO2AppStreamClass
    {
        /// <summary>
        /// Requires ADPDCL to hold at least two entries, since ElementAt(1) throws otherwise.
        /// output_csv_path is used only when a file is opened on a channel's first packet.
        /// </summary>
        public void Parse_ADPDCLAppStream6(string p_jsonline, string output_csv_path)
        {

            // The line is parsed once, and every list read below comes from this object.
            var STData = JsonConvert.DeserializeObject<RootObject_ADPDInfo>(p_jsonline);

            var adpdcl_raw = STData.SPO2AppStream.ADPDCL.ElementAt(1);
            var impulsemode = adpdcl_raw.impulseMode;
            int impulseSize = 0;

            // impulseSize is read only in impulse mode and otherwise stays 0; the impulse branch
            // below also requires impulsemode == 1, so that 0 is never used as a row width.
            if (impulsemode ==1)
            {
                impulseSize = (int)(adpdcl_raw.impulseSize);
            }

            var sample_num = adpdcl_raw.sample_num;

            // These per-row values start at 0 and are passed to the channel writers. A value keeps
            // its last assignment across rows when its source list is absent or its flag is off.
            // adpdRawdataI is not assigned anywhere in this method, so it always reaches the
            // writers as 0.
            double? adpdQoffsetD = 0;
            double? adpdQoffsetS = 0;
            double? adpdQoffsetL = 0;
            double? adpdRawdataI = 0;
            double? adpdRawdataD = 0;
            double? adpdRawdataS = 0;
            double? adpdRawdataL = 0;
            double? adpdFltdataD = 0;
            double? adpdFltdataS = 0;
            double? adpdFltdataL = 0;

            // Seeds the Qoffset values from the first Qoffset entry. The per-sample loops
            // overwrite them row by row under the same conditions.
            if (PMSystemClass.QoffsetStatus == 1)
            {
                if (STData.SPO2AppStream.Qoffset != null)
                {
                    if (STData.SPO2AppStream.Qoffset.Count != 0)
                    {
                        var adpdQoffset_raw = STData.SPO2AppStream.Qoffset.ElementAt(0);
                        adpdQoffsetD = adpdQoffset_raw.QoffsetD;
                        adpdQoffsetS = adpdQoffset_raw.QoffsetS;
                        adpdQoffsetL = adpdQoffset_raw.QoffsetL;
                    }
                }
            }

            // Same seeding for the filtered D, S and L values, gated on ECGFilterType instead of
            // the Qoffset flag.
            if (CommonLogSystem.ECGFilterType != 0)
            {
                if (STData.SPO2AppStream.FilteredData != null)
                {
                    if (STData.SPO2AppStream.FilteredData.Count != 0)
                    {
                        var adpdUnitData_raw = STData.SPO2AppStream.FilteredData.ElementAt(0);
                        adpdFltdataD = adpdUnitData_raw.Adpddata_D;
                        adpdFltdataS = adpdUnitData_raw.Adpddata_S;
                        adpdFltdataL = adpdUnitData_raw.Adpddata_L;
                    }
                }
            }

            // Channel_num on element 1 selects the channel. Any value other than 1 or 2 writes
            // nothing, although the JSON is still parsed and the Qoffset and filter seeds are
            // still read.
            if (adpdcl_raw.Channel_num == 1)
            {
                // First channel-1 packet for slot F: marks the index-5 entries of slot_check and
                // impulseMode_check, opens the CSV file, and writes the date line, the slot and
                // channel labels and a column header. Clearing is_adpdcl_initial6 makes later
                // packets append to the same file. The file name and header depend only on the
                // impulse mode of this first packet.
                if (is_adpdcl_initial6 == true)
                {
                    slot_check[5] = true;
                    is_adpdcl_initial6 = false;
                    if (impulsemode == 1)
                    {
                        ADPDCL6_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, $"{Packet_nameF}_Impulse");
                        impulseMode_check[5] = true;
                    }
                    else
                    {
                        ADPDCL6_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, $"{Packet_nameF}Channel1");
                        impulseMode_check[5] = false;
                    }
                        
                    DataTimeWriter(ADPDCL6_Info);
                    ADPDCL6_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT F");
                    ADPDCL6_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch1");

                    // Impulse files get the same two-column header whether or not Qoffset is
                    // enabled; only the regular Channel1 header varies with QoffsetStatus.
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (impulsemode == 1)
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
                        if (impulsemode == 1)
                        {
                            ADPDCL6_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Impulse");
                        }
                        else
                        {
                            Channel1WriterHeader(ADPDCL6_Info);
                        }
                    }
                        

                }
                // The sequence number and timestamp are per packet, so every row written from this
                // packet passes the same values.
                var adpdcl_raw2 = STData.SPO2AppStream.ADPDCL.ElementAt(0);
                int slotfpacketnum2 = Convert.ToInt32(adpdcl_raw2.seqno);
                var adpdcl_raw3 = STData.SPO2AppStream.ADPDCL.ElementAt(1);

                double slotfadpdTS_old = Convert.ToDouble(adpdcl_raw3.timestamp);

                if (impulsemode == 1)
                {
                    // A previous timestamp of 0 means there was no earlier packet on this channel,
                    // so no difference or loss is computed. Example: previous seqno 10 and current
                    // seqno 13 give a difference of 3 and add 2 lost packets.
                    if (adpdSlotF_PrevTS != 0)
                    {
                        ts_diff_adpd_slotF = (slotfadpdTS_old - adpdSlotF_PrevTS);
                        adpdPacketDiff = slotfpacketnum2 - adpdF_PrevPacket;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotF_Packetlost += (adpdPacketDiff - 1);
                        }
                    }
                    Common_Packetstructer.TickCalculation(slotfadpdTS_old, ts_diff_adpd_slotF);
                    adpdSlotF_PrevTS = slotfadpdTS_old;
                    adpdF_PrevPacket = slotfpacketnum2;

                    // The epoch delta is computed once and repeated at the start of every impulse
                    // row.
                    var epochDeltaTime_S = ParseM2M2headerClass.GetEpochDeltaTime(slotfadpdTS_old);
                    var adpdstartRange1 = 0;
                    var adpdstartRange2 = 2;
                    string adpdStream = "";
                    // Samples are laid out back to back from ADPDCL index 2, with impulseSize
                    // entries per row. Example: impulseSize 3 and sample_num 2 write indices 2 to
                    // 4 on the first row and 5 to 7 on the second. If ADPDCL has only 7 entries,
                    // the check against Count ends the second row after index 6.
                    for (int adpdGSRCount2 = 0; adpdGSRCount2 < sample_num; adpdGSRCount2++)
                    {
                        //Write epoch time here
                        adpdstartRange1 = adpdstartRange2;
                        adpdStream = string.Format("{0,5},\t", epochDeltaTime_S);
                        ADPDCL6_Info.FileCsvWrite.Write(adpdStream);
                        adpdStream = "";
                        for (; adpdstartRange2 < (adpdstartRange1 + impulseSize); adpdstartRange2++)
                        {
                            if (adpdstartRange2 >= STData.SPO2AppStream.ADPDCL.Count())
                            {
                                break;
                            }
                            var adpdData2_1 = STData.SPO2AppStream.ADPDCL.ElementAt(adpdstartRange2);
                            adpdStream = $"{adpdStream}{adpdData2_1.adpddata_I},\t";

                        }
                        ADPDCL6_Info.FileCsvWrite.Write(adpdStream + Environment.NewLine);
                    }
                }
                else
                {

                    // Each ADPDCL entry from index 2 is one row. The side lists are indexed by the
                    // loop index minus 2, so their first entry pairs with the first sample.
                    for (int adpdGSRCount2 = 2; adpdGSRCount2 < STData.SPO2AppStream.ADPDCL.Count; adpdGSRCount2++)
                    {
                        //Write Qoffset data
                        if (PMSystemClass.QoffsetStatus == 1)
                        {
                            // An empty Qoffset list is skipped here, as in the seeding step.
                            if (STData.SPO2AppStream.Qoffset != null && STData.SPO2AppStream.Qoffset.Count != 0)
                            {
                                var adpdQoffsetData = STData.SPO2AppStream.Qoffset.ElementAt(adpdGSRCount2 - 2);
                                adpdQoffsetD = adpdQoffsetData.QoffsetD;
                                adpdQoffsetS = adpdQoffsetData.QoffsetS;
                                adpdQoffsetL = adpdQoffsetData.QoffsetL;
                            }
                        }
                        //Write UnitData data
                        if (CommonLogSystem.ECGUnitType != 0)
                        {
                            if (STData.SPO2AppStream.UnitData != null)
                            {
                                // Only null is checked here, so UnitData must hold at least as
                                // many entries as there are samples, otherwise ElementAt throws.
                                var adpdUnitData_1 = STData.SPO2AppStream.UnitData.ElementAt(adpdGSRCount2 - 2);
                                adpdRawdataD = adpdUnitData_1.Adpddata_D;
                                adpdRawdataS = adpdUnitData_1.Adpddata_S;
                                adpdRawdataL = adpdUnitData_1.Adpddata_L;
                            }
                        }       
                        //Write FilteredData data
                        if (CommonLogSystem.ECGFilterType != 0)
                        {
                            if (STData.SPO2AppStream.FilteredData != null)
                            {
                                if (STData.SPO2AppStream.FilteredData.Count != 0)
                                {
                                    var adpdFilteredData_1 = STData.SPO2AppStream.FilteredData.ElementAt(adpdGSRCount2 - 2);
                                    adpdFltdataD = adpdFilteredData_1.Adpddata_D;
                                    adpdFltdataS = adpdFilteredData_1.Adpddata_S;
                                    adpdFltdataL = adpdFilteredData_1.Adpddata_L;
                                }
                            }
                        }
                        var adpdData1_2 = STData.SPO2AppStream.ADPDCL.ElementAt(adpdGSRCount2);
                        // This runs once per sample, but seqno and timestamp are the same for
                        // every row of a packet. After the first row updates the previous values,
                        // later rows see a timestamp difference of 0 and a packet difference of 0.
                        // Loss is therefore counted at most once per packet.
                        if (adpdSlotF_PrevTS != 0)
                        {
                            ts_diff_adpd_slotF = (slotfadpdTS_old - adpdSlotF_PrevTS);
                            adpdPacketDiff = slotfpacketnum2 - adpdF_PrevPacket;
                            if (adpdPacketDiff > 1)
                            {
                                adpdSlotF_Packetlost += (adpdPacketDiff - 1);
                            }
                        }

                        Common_Packetstructer.TickCalculation(slotfadpdTS_old, ts_diff_adpd_slotF);

                        var epochDeltaTime_S = ParseM2M2headerClass.GetEpochDeltaTime(slotfadpdTS_old);

                        Channel1Writer(ADPDCL6_Info, epochDeltaTime_S, adpdData1_2.adpddata_D, adpdData1_2.adpddata_S, adpdData1_2.adpddata_L,
                                                                        adpdQoffsetD, adpdQoffsetS, adpdQoffsetL, adpdRawdataD, adpdRawdataS,
                                                                        adpdRawdataL, adpdRawdataI, adpdFltdataD, adpdFltdataS, adpdFltdataL);

                        // Stored after writing, so that the next packet's first row is measured
                        // against this packet.
                        adpdSlotF_PrevTS = slotfadpdTS_old;
                        adpdF_PrevPacket = slotfpacketnum2;
                    }
                }
            }

            else if (adpdcl_raw.Channel_num == 2)
            {
                // First channel-2 packet: opens the Channel2 file with its own header. Channel 2
                // has no impulse variant, and it keeps previous-value and loss fields separate
                // from channel 1.
                if (is_adpdcl_initial6a == true)
                {
                    channel2_check[5] = true;
                    is_adpdcl_initial6a = false;
                    ADPDCL6a_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, $"{Packet_nameF}Channel2");
                    DataTimeWriter(ADPDCL6a_Info);
                    ADPDCL6a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT F");
                    ADPDCL6a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch2");
                    Channel2WriterHeader(ADPDCL6a_Info);
                }
                var adpdData6a_2 = STData.SPO2AppStream.ADPDCL.ElementAt(0);
                int slotfpacketnum2a = Convert.ToInt32(adpdData6a_2.seqno);

                var adpdData6a_3 = STData.SPO2AppStream.ADPDCL.ElementAt(1);
                double slotfadpdTS_old2a = Convert.ToDouble(adpdData6a_3.timestamp);

                for (int slotfpacketnum3a = 2; slotfpacketnum3a < STData.SPO2AppStream.ADPDCL.Count; slotfpacketnum3a++)
                {
                    //Write Qoffset data
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (STData.SPO2AppStream.Qoffset != null && STData.SPO2AppStream.Qoffset.Count != 0)
                        {
                            var adpdQoffsetData = STData.SPO2AppStream.Qoffset.ElementAt(slotfpacketnum3a - 2);
                            adpdQoffsetD = adpdQoffsetData.QoffsetD;
                            adpdQoffsetS = adpdQoffsetData.QoffsetS;
                            adpdQoffsetL = adpdQoffsetData.QoffsetL;
                        }
                    }
                    //Write UnitData data
                    if (CommonLogSystem.ECGUnitType != 0)
                    {
                        if (STData.SPO2AppStream.UnitData != null)
                        {
                            var adpdUnitData_1 = STData.SPO2AppStream.UnitData.ElementAt(slotfpacketnum3a - 2);
                            adpdRawdataD = adpdUnitData_1.Adpddata_D;
                            adpdRawdataS = adpdUnitData_1.Adpddata_S;
                            adpdRawdataL = adpdUnitData_1.Adpddata_L;
                        }
                    }
                    //Write FilteredData data
                    if (CommonLogSystem.ECGFilterType != 0)
                    {
                        if (STData.SPO2AppStream.FilteredData != null)
                        {
                            if (STData.SPO2AppStream.FilteredData.Count != 0)
                            {
                                var adpdFilteredData_1 = STData.SPO2AppStream.FilteredData.ElementAt(slotfpacketnum3a - 2);
                                adpdFltdataD = adpdFilteredData_1.Adpddata_D;
                                adpdFltdataS = adpdFilteredData_1.Adpddata_S;
                                adpdFltdataL = adpdFilteredData_1.Adpddata_L;
                            }
                        }
                    }

                    var adpdData6a_1 = STData.SPO2AppStream.ADPDCL.ElementAt(slotfpacketnum3a);

                    // Same once-per-packet behaviour as channel 1, tracked in the _Ch2 fields.
                    // adpdPacketDiff is shared with channel 1 but is recomputed before each use.
                    if (adpdSlotF_PrevTS_Ch2 != 0)
                    {
                        ts_diff_adpd_slotF_Ch2 = (slotfadpdTS_old2a - adpdSlotF_PrevTS_Ch2);
                        adpdPacketDiff = slotfpacketnum2a - adpdF_PrevPacket_Ch2;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotF_Packetlost_Ch2 += (adpdPacketDiff - 1);
                        }
                    }

                    Common_Packetstructer.TickCalculation(slotfadpdTS_old2a, ts_diff_adpd_slotF_Ch2);

                    var epochDeltaTime_S = ParseM2M2headerClass.GetEpochDeltaTime(slotfadpdTS_old2a);

                    Channel2Writer(ADPDCL6a_Info, epochDeltaTime_S, adpdData6a_1.adpddata_D, adpdData6a_1.adpddata_S, adpdData6a_1.adpddata_L,
                                                                    adpdQoffsetD, adpdQoffsetS, adpdQoffsetL, adpdRawdataD, adpdRawdataS,
                                                                    adpdRawdataL, adpdRawdataI, adpdFltdataD, adpdFltdataS, adpdFltdataL);

                    adpdSlotF_PrevTS_Ch2 = slotfadpdTS_old2a;
                    adpdF_PrevPacket_Ch2 = slotfpacketnum2a;
                }
            }
        }
    }
}
