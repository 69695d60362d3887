/*
 * Turns one JSON line of slot C ADPD stream data into CSV rows, sending channel 1 and channel 2
 * packets to separate output files. The method reads a packet header from the first two ADPDCL
 * entries and treats entries from index 2 onward as samples, pairing each with optional Qoffset,
 * UnitData and FilteredData entries at the same position minus 2. Files and headers are created on
 * the first packet of each channel, guarded by the is_adpdcl_initial3 and is_adpdcl_initial3a
 * flags. Previous timestamp and sequence number fields persist between calls so the gap to the
 * prior packet and the lost-packet count can be tracked per channel.
 */
using System;
using System.Linq;
using RegisterClasses;
using Newtonsoft.Json;

namespace LogHandlerSpO2
{
    public partial class ADPDCLAppStreamClass
    {
        /// <summary>
        /// Expects the ADPDCL list to hold a sequence-number entry at index 0 and a header entry at
        /// index 1, then the samples; fewer than two entries makes ElementAt throw.
        /// </summary>
        public void Parse_ADPDCLAppStream3(string p_jsonline, String output_csv_path)
        {
            RootObject_ADPDInfo ADPDCLInfoObject = JsonConvert.DeserializeObject<RootObject_ADPDInfo>(p_jsonline);

            // Index 1 carries impulseMode, impulseSize, sample_num and Channel_num, which decide
            // every branch below.
            ADPDCL adpd_packet_entry3 = ADPDCLInfoObject.ADPDCLAppStream.ADPDCL.ElementAt(1);
            // Stays 0 outside impulse mode, so the impulse loop's inner range would be empty.
            int tmp_impulseSize = 0;
            if (adpd_packet_entry3.impulseMode == (short)1)
                tmp_impulseSize = (int)adpd_packet_entry3.impulseSize;
            // Nullable: if sample_num is null, the comparison i < packetSize is false and the
            // impulse loop writes no rows.
            int? packetSize = adpd_packet_entry3.sample_num;
            // These start at zero and stay zero when Qoffset or filtering is off, so the writers
            // always receive a number.
            double? Qoffset_D = 0;
            double? Qoffset_S = 0;
            double? Qoffset_L = 0;
            double? ADPDData_D = 0;
            double? ADPDData_S = 0;
            double? ADPDData_L = 0;
            double? ADPDData_Extra = 0;
            if(PMSystemClass.QoffsetStatus == 1)
            {
                // The first Qoffset entry serves as a packet-level default; the sample loops below
                // overwrite it per sample.
                if (ADPDCLInfoObject.ADPDCLAppStream.Qoffset != null && ADPDCLInfoObject.ADPDCLAppStream.Qoffset.Count != 0)
                {
                    Qoffset Qoffsetdata = ADPDCLInfoObject.ADPDCLAppStream.Qoffset.ElementAt(0);
                    Qoffset_D = Qoffsetdata.QoffsetD;
                    Qoffset_S = Qoffsetdata.QoffsetS;
                    Qoffset_L = Qoffsetdata.QoffsetL;
                }
            }
            if (CommonLogSystem.PPGFilterType != 0)
            {
                if (ADPDCLInfoObject.ADPDCLAppStream.FilteredData != null && ADPDCLInfoObject.ADPDCLAppStream.FilteredData.Count != 0)
                {
                    UnitData PPGUnitDatadata = ADPDCLInfoObject.ADPDCLAppStream.FilteredData.ElementAt(0);
                    ADPDData_D = PPGUnitDatadata.Adpddata_D;
                    ADPDData_S = PPGUnitDatadata.Adpddata_S;
                    ADPDData_L = PPGUnitDatadata.Adpddata_L;
                }
            }
            // Only channel numbers 1 and 2 are handled; any other value writes nothing for this
            // line.
            if (adpd_packet_entry3.Channel_num == (short)1)
            {
                // One-time setup: opening the file and writing its headers happens on the first
                // channel 1 packet only, after which the flag is cleared.
                if (is_adpdcl_initial3 == true)
                {
                    slot_check[2] = true;
                    is_adpdcl_initial3 = false;

                    if (adpd_packet_entry3.impulseMode == (short)1)
                    {
                        // Impulse packets go to a file suffixed "_Impulse" rather than "Channel1",
                        // so the first packet's mode fixes which file this channel writes to.
                        ADPDCL3_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameC + "_Impulse");
                        impulseMode_check[2] = true;
                    }
                    else
                    {
                        ADPDCL3_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameC + "Channel1");
                        impulseMode_check[0] = false;
                    }

                    // Date/time, slot and channel labels must precede the column header so the CSV
                    // header block reads in that order.
                    DataTimeWriter(ADPDCL3_Info);
                    ADPDCL3_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT C");
                    ADPDCL3_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch1");

                    // The column header matches the row layout: impulse rows have their own
                    // two-column header, and plain rows add Qoffset columns only when
                    // QoffsetStatus is 1.
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (adpd_packet_entry3.impulseMode == (short)1)
                            ADPDCL3_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Impulse");
                        else
                            Channel1WriterHeaderQoffset(ADPDCL3_Info);
                    }
                    else
                    {
                        if (adpd_packet_entry3.impulseMode == (short)1)
                            ADPDCL3_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Impulse");
                        else
                            Channel1WriterHeader(ADPDCL3_Info);
                    }
                }
                // The sequence number comes from entry 0 and the timestamp from entry 1, so the
                // variable is reassigned back to the header entry.
                adpd_packet_entry3 = ADPDCLInfoObject.ADPDCLAppStream.ADPDCL.ElementAt(0);
                int packet_num_tmp = Convert.ToInt32(adpd_packet_entry3.seqno);
                adpd_packet_entry3 = ADPDCLInfoObject.ADPDCLAppStream.ADPDCL.ElementAt(1);
                double Ts = Convert.ToDouble(adpd_packet_entry3.timestamp);
                if (adpd_packet_entry3.impulseMode == (short)1) // impulse mode
                {
                    // A zero previous timestamp marks the first packet, which has nothing to
                    // compare against. For example, previous seqno 10 and current 13 give a
                    // difference of 3, adding 2 lost packets.
                    if (adpdSlotC_PrevTS != 0)
                    {
                        ts_diff_adpd_slotC = Ts - adpdSlotC_PrevTS;
                        adpdPacketDiff = packet_num_tmp - adpdC_PrevPacket;
                        if (adpdPacketDiff > 1)
                            adpdSlotC_Packetlost += (adpdPacketDiff - 1);
                    }
                    Common_Packetstructer.TickCalculation(Ts, ts_diff_adpd_slotC);
                    // All impulse rows of one packet share this single epoch delta, because Ts is
                    // taken once per packet.
                    double? EpochDeltaTime = ParseM2M2headerClass.GetEpochDeltaTime(Ts);
                    adpdSlotC_PrevTS = Ts;
                    adpdC_PrevPacket = packet_num_tmp;
                    string formatString = "";
                    // offset_val starts at the first sample entry and is not reset between rows,
                    // so each row takes the next tmp_impulseSize entries. With impulseSize 3 and
                    // sample_num 2, row one reads entries 2 to 4 and row two reads entries 5 to 7.
                    int offset_val = 2;
                    int impulse_v = 0;
                    for (int i = 0; (i < packetSize); i++)
                    {
                        impulse_v = offset_val + tmp_impulseSize;
                        formatString = String.Format("{0,5},\t", EpochDeltaTime);
                        ADPDCL3_Info.FileCsvWrite.Write(formatString);
                        formatString = "";
                        for (; offset_val < impulse_v; offset_val++)
                        {
                            // Stops early if the packet has fewer entries than sample_num times
                            // impulseSize, leaving a shorter row.
                            if (offset_val >= ADPDCLInfoObject.ADPDCLAppStream.ADPDCL.Count)
                                break;
                            adpd_packet_entry3 = ADPDCLInfoObject.ADPDCLAppStream.ADPDCL.ElementAt(offset_val);
                            formatString += adpd_packet_entry3.adpddata_I.ToString() + ",\t";
                        }
                        ADPDCL3_Info.FileCsvWrite.Write(formatString + Environment.NewLine);
                    }
                }
                else
                {
                    // Each entry from index 2 is one sample and produces one CSV row.
                    for (int i = 2; (i < ADPDCLInfoObject.ADPDCLAppStream.ADPDCL.Count); i++)
                    {
                        if (PMSystemClass.QoffsetStatus == 1 && ADPDCLInfoObject.ADPDCLAppStream.Qoffset != null)
                        {
                            // Sample i pairs with Qoffset entry i - 2, so the Qoffset list must be
                            // at least as long as the sample list whenever it is present.
                            Qoffset Qoffsetdata = ADPDCLInfoObject.ADPDCLAppStream.Qoffset.ElementAt(i - 2);
                            Qoffset_D = Qoffsetdata.QoffsetD;
                            Qoffset_S = Qoffsetdata.QoffsetS;
                            Qoffset_L = Qoffsetdata.QoffsetL;
                        }
                        // Unit values reset to zero for each sample, while the filtered values
                        // below carry over from the previous sample if no FilteredData list is
                        // present.
                        double? ADPDUnitData_D = 0;
                        double? ADPDUnitData_S = 0;
                        double? ADPDUnitData_L = 0;
                        if (CommonLogSystem.ECGUnitType != 0)
                        {
                            if (ADPDCLInfoObject.ADPDCLAppStream.UnitData != null)
                            {
                                UnitData ADPDUnitdatadata = ADPDCLInfoObject.ADPDCLAppStream.UnitData.ElementAt(i - 2);
                                ADPDUnitData_D = ADPDUnitdatadata.Adpddata_D;
                                ADPDUnitData_S = ADPDUnitdatadata.Adpddata_S;
                                ADPDUnitData_L = ADPDUnitdatadata.Adpddata_L;
                            }
                        }
                        if (CommonLogSystem.PPGFilterType != 0)
                        {
                            if (ADPDCLInfoObject.ADPDCLAppStream.FilteredData != null && ADPDCLInfoObject.ADPDCLAppStream.FilteredData.Count != 0)
                            {
                                UnitData PPGUnitDatadata = ADPDCLInfoObject.ADPDCLAppStream.FilteredData.ElementAt(i - 2);
                                ADPDData_D = PPGUnitDatadata.Adpddata_D;
                                ADPDData_S = PPGUnitDatadata.Adpddata_S;
                                ADPDData_L = PPGUnitDatadata.Adpddata_L;
                            }
                        }
                        adpd_packet_entry3 = ADPDCLInfoObject.ADPDCLAppStream.ADPDCL.ElementAt(i);
                        // After the first sample, the previous timestamp and sequence number equal
                        // the current packet's, so later samples in the same packet add no lost
                        // packets and get a zero time difference.
                        if (adpdSlotC_PrevTS != 0)
                        {
                            ts_diff_adpd_slotC = Ts - adpdSlotC_PrevTS;
                            adpdPacketDiff = packet_num_tmp - adpdC_PrevPacket;
                            if (adpdPacketDiff > 1)
                                adpdSlotC_Packetlost += (adpdPacketDiff - 1);
                        }
                        Common_Packetstructer.TickCalculation(Ts, ts_diff_adpd_slotC);
                        double? EpochDeltaTime = ParseM2M2headerClass.GetEpochDeltaTime(Ts);
                        // ADPDData_Extra is never assigned in this method and is always passed as
                        // 0.
                        Channel1Writer(ADPDCL3_Info, EpochDeltaTime, adpd_packet_entry3.adpddata_D, adpd_packet_entry3.adpddata_S, adpd_packet_entry3.adpddata_L, Qoffset_D, Qoffset_S, Qoffset_L, ADPDUnitData_D, ADPDUnitData_S, ADPDUnitData_L, ADPDData_Extra, ADPDData_D, ADPDData_S, ADPDData_L);
                        adpdSlotC_PrevTS = Ts;
                        adpdC_PrevPacket = packet_num_tmp;
                    }
                }
            }
            else if (adpd_packet_entry3.Channel_num == (short)2)
            {
                // Channel 2 has its own file, header and one-time flag, and no impulse-mode
                // branch.
                if (is_adpdcl_initial3a == true)
                {
                    channel2_check[2] = true;
                    is_adpdcl_initial3a = false;

                    ADPDCL3a_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameC + "Channel2");
                    DataTimeWriter(ADPDCL3a_Info);
                    ADPDCL3a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT C");
                    ADPDCL3a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch2");
                    Channel2WriterHeader(ADPDCL3a_Info);
                }
                adpd_packet_entry3 = ADPDCLInfoObject.ADPDCLAppStream.ADPDCL.ElementAt(0);
                int packet_num_tmp = Convert.ToInt32(adpd_packet_entry3.seqno);
                adpd_packet_entry3 = ADPDCLInfoObject.ADPDCLAppStream.ADPDCL.ElementAt(1);
                double Ts = Convert.ToDouble(adpd_packet_entry3.timestamp);
                // Same per-sample handling as channel 1, using the "_Ch2" timing and loss fields
                // so the two channels track gaps independently.
                for (int i = 2; (i < ADPDCLInfoObject.ADPDCLAppStream.ADPDCL.Count); i++)
                {
                    if (PMSystemClass.QoffsetStatus == 1 && ADPDCLInfoObject.ADPDCLAppStream.Qoffset != null)
                    {
                        Qoffset Qoffsetdata = ADPDCLInfoObject.ADPDCLAppStream.Qoffset.ElementAt(i - 2);
                        Qoffset_D = Qoffsetdata.QoffsetD;
                        Qoffset_S = Qoffsetdata.QoffsetS;
                        Qoffset_L = Qoffsetdata.QoffsetL;
                    }
                    double? ADPDUnitData_D = 0;
                    double? ADPDUnitData_S = 0;
                    double? ADPDUnitData_L = 0;
                    if (CommonLogSystem.ECGUnitType != 0)
                    {
                        if (ADPDCLInfoObject.ADPDCLAppStream.UnitData != null)
                        {
                            UnitData ADPDUnitdatadata = ADPDCLInfoObject.ADPDCLAppStream.UnitData.ElementAt(i - 2);
                            ADPDUnitData_D = ADPDUnitdatadata.Adpddata_D;
                            ADPDUnitData_S = ADPDUnitdatadata.Adpddata_S;
                            ADPDUnitData_L = ADPDUnitdatadata.Adpddata_L;
                        }
                    }
                    if (CommonLogSystem.PPGFilterType != 0)
                    {
                        if (ADPDCLInfoObject.ADPDCLAppStream.FilteredData != null && ADPDCLInfoObject.ADPDCLAppStream.FilteredData.Count != 0)
                        {
                            UnitData PPGUnitDatadata = ADPDCLInfoObject.ADPDCLAppStream.FilteredData.ElementAt(i - 2);
                            ADPDData_D = PPGUnitDatadata.Adpddata_D;
                            ADPDData_S = PPGUnitDatadata.Adpddata_S;
                            ADPDData_L = PPGUnitDatadata.Adpddata_L;
                        }
                    }
                    adpd_packet_entry3 = ADPDCLInfoObject.ADPDCLAppStream.ADPDCL.ElementAt(i);
                    // The loss example from channel 1 applies here too, counted into
                    // adpdSlotC_Packetlost_Ch2.
                    if (adpdSlotC_PrevTS_Ch2 != 0)
                    {
                        ts_diff_adpd_slotC_Ch2 = Ts - adpdSlotC_PrevTS_Ch2;
                        adpdPacketDiff = packet_num_tmp - adpdC_PrevPacket_Ch2;
                        if (adpdPacketDiff > 1)
                            adpdSlotC_Packetlost_Ch2 += (adpdPacketDiff - 1);
                    }
                    Common_Packetstructer.TickCalculation(Ts, ts_diff_adpd_slotC_Ch2);
                    double? EpochDeltaTime = ParseM2M2headerClass.GetEpochDeltaTime(Ts);
                    Channel2Writer(ADPDCL3a_Info, EpochDeltaTime, adpd_packet_entry3.adpddata_D, adpd_packet_entry3.adpddata_S, adpd_packet_entry3.adpddata_L, Qoffset_D, Qoffset_S, Qoffset_L, ADPDUnitData_D, ADPDUnitData_S, ADPDUnitData_L, ADPDData_Extra, ADPDData_D, ADPDData_S, ADPDData_L);
                    adpdSlotC_PrevTS_Ch2 = Ts;
                    adpdC_PrevPacket_Ch2 = packet_num_tmp;
                }
            }
        }
    }
}
