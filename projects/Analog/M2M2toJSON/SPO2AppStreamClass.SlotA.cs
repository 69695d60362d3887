/*
 * Converts one SPO2 app stream JSON line into CSV rows for slot A, writing channel 1 and channel 2
 * samples to separate files. In the ADPDCL list, the first entry carries the sequence number, the
 * second carries the timestamp, channel, impulse settings and sample count, and each entry from
 * the third onward is one sample. The Qoffset, UnitData and FilteredData lists are read at the
 * sample index minus two, so they line up with those samples. Flags that persist across calls make
 * the first packet of each channel open its file and write the header rows. Previous timestamps
 * and sequence numbers kept in class fields let each call work out the time gap and count lost
 * packets before passing the gap to TickCalculation.
 */
using LogHandlerSpO2;
using System;
using System.Linq;
using Newtonsoft.Json;

namespace M2M2toJSON
{
    using static LogHandlerSpO2.Common_Packetstructer;

    /// <summary>
    /// Class "SPO2AppStreamClass" is used to convert the SPO2 app stream JSON data into a csv file
    /// </summary> 
    public partial class SPO2AppStreamClass
    {
        /// <summary>
        /// This "Parse_ADPDCLAppStream1" method gets one JSON line of the SPO2 app stream and parses the data from that line into the csv file
        /// </summary>
        /// <param name="p_jsonline">The "p_jsonline" parameter contains one JSON line of the stream.</param>
        /// <param name="output_csv_path">The "output_csv_path" parameter contains the path only where the csv file to be generated</param>
        public void Parse_ADPDCLAppStream1(string p_jsonline, string output_csv_path)
        {

            // Element 1 of ADPDCL holds the packet-level fields read below, so ElementAt throws if
            // the list has fewer than two entries.
            RootObject_ADPDInfo ADPDAppStreamInfoInstance = JsonConvert.DeserializeObject<RootObject_ADPDInfo>(p_jsonline);
            ADPDCL ADPD_instance = ADPDAppStreamInfoInstance.SPO2AppStream.ADPDCL.ElementAt(1);
            short? impulseMode = ADPD_instance.impulseMode;
            /* Get the impulse size when impulse mode is enabled */
            int impulseSize = 0;
            // The nullable mode is compared as int?, so a missing impulseMode leaves impulseSize
            // at 0.
            if ((int?)impulseMode == 1)
            {
                impulseSize = (int)ADPD_instance.impulseSize;
            }
            /* adpd sample count*/
            int? sample_num = ADPD_instance.sample_num;
            // These start at 0, so any value that no list below supplies is written to the CSV as
            // 0; AdpdReserved is never reassigned here, so its column is always 0.
            double? QoffsetD = 0;
            double? QoffsetS = 0;
            double? QoffsetL = 0;
            double? AdpdReserved = 0;
            double? AdpdFilData_D = 0;
            double? AdpdFilData_S = 0;
            double? AdpdFilData_L = 0;
            double? AdpdGradient_D = 0;
            double? AdpdGradient_S = 0;
            double? AdpdGradient_L = 0;

            if (PMSystemClass.QoffsetStatus == (int)LogSystemFileHandler.eQoffset.Qoffset_Available)
            {
                if (ADPDAppStreamInfoInstance.SPO2AppStream.Qoffset != null)
                {
                    if (ADPDAppStreamInfoInstance.SPO2AppStream.Qoffset.Count != 0)
                    {
                        Qoffset QoffsetInstance = ADPDAppStreamInfoInstance.SPO2AppStream.Qoffset.ElementAt(0);
                        QoffsetD = QoffsetInstance.QoffsetD;
                        QoffsetS = QoffsetInstance.QoffsetS;
                        QoffsetL = QoffsetInstance.QoffsetL;

                    }
                }
            }
            // Filtered values are read only when the filter setting is not raw data and the packet
            // carries at least one filtered entry.
            if ((int)CommonLogSystem.ECGFilterType != (int)DataProcessingType.RawData)
            {
                if (ADPDAppStreamInfoInstance.SPO2AppStream.FilteredData != null)
                {
                    if (ADPDAppStreamInfoInstance.SPO2AppStream.FilteredData.Count != 0)
                    {
                        UnitData FilData = ADPDAppStreamInfoInstance.SPO2AppStream.FilteredData.ElementAt(0);
                        AdpdFilData_D = FilData.Adpddata_D;
                        AdpdFilData_S = FilData.Adpddata_S;
                        AdpdFilData_L = FilData.Adpddata_L;
                    }
                }
            }

            // Slot A channel 1 packets go to ADPDCL1_Info; the else branch handles only slot A
            // channel 2, so packets with any other channel number write nothing.
            if (ADPD_instance.Channel_num == (int)AdpdData.eAdpdSlot.SLOT_A)
            {
                /* Write the header only for the first packet */
                if (is_adpdcl_initial)
                {
                    // These flags record that slot A channel 1 opened a file and whether that file
                    // uses the impulse layout.
                    slot_check[0] = true;
                    is_adpdcl_initial = false;

                    if ((int?)impulseMode == (int)AdpdData.eADPD_ImpulseMode.ADPD_IMPULSE_ENABLED)
                    {
                        // The impulse layout gets its own file name suffix because its rows hold
                        // adpddata_I values instead of the D, S and L columns.
                        ADPDCL1_Info.FileCsvWrite = GetFileStreamObject(output_csv_path, Packet_nameA + "_Impulse");
                        impulseMode_check[0] = true;
                    }
                    else
                    {
                        ADPDCL1_Info.FileCsvWrite = GetFileStreamObject(output_csv_path, Packet_nameA + "Channel1");
                        impulseMode_check[0] = false;
                    }
                    // The file starts with the date/time rows, then the SLOT A and Ch1 label rows,
                    // then the column header.
                    DataTimeWriter(ADPDCL1_Info);

                    ADPDCL1_Info.FileCsvWrite.WriteLine(formatArg_1, "", "SLOT A");
                    ADPDCL1_Info.FileCsvWrite.WriteLine(formatArg_1, "", "Ch1");

                    // Only the non-impulse layout has a Qoffset variant of the column header;
                    // impulse files get the same two-column header either way.
                    if (PMSystemClass.QoffsetStatus == (int)LogSystemFileHandler.eQoffset.Qoffset_Available)
                    {
                        if ((int?)impulseMode == (int)AdpdData.eADPD_ImpulseMode.ADPD_IMPULSE_ENABLED)
                        {
                            ADPDCL1_Info.FileCsvWrite.WriteLine(formatArg_1, "Epoch Delta TS", "Impulse");
                        }
                        else
                        {
                            Channel1WriterHeaderQoffset(ADPDCL1_Info);
                        }
                    }
                    else
                    {
                        if ((int?)impulseMode == (int)AdpdData.eADPD_ImpulseMode.ADPD_IMPULSE_ENABLED)
                        {
                            ADPDCL1_Info.FileCsvWrite.WriteLine(formatArg_1, "Epoch Delta TS", "Impulse");
                        }
                        else
                        {
                            Channel1WriterHeader(ADPDCL1_Info);
                        }
                    }

                }
                // The sequence number comes from element 0 and the timestamp from element 1, so
                // ADPD_instance is switched back to element 1 afterwards.
                ADPD_instance = ADPDAppStreamInfoInstance.SPO2AppStream.ADPDCL.ElementAt(0);
                int Packet_no = Convert.ToInt32(ADPD_instance.seqno);
                ADPD_instance = ADPDAppStreamInfoInstance.SPO2AppStream.ADPDCL.ElementAt(1);
                double curTS = Convert.ToDouble(ADPD_instance.timestamp);
                /* The channel is the slot A channel1 and impulse mode is enabled:
                 * impulseSize numbers of data for one impulse line
                 */
                if ((int?)impulseMode == (int)AdpdData.eADPD_ImpulseMode.ADPD_IMPULSE_ENABLED)
                {
                    // A previous timestamp of 0 means no earlier slot A packet, so the first
                    // packet skips the gap and loss update and TickCalculation gets the current
                    // ts_diff_adpd_slotA. Example: previous seqno 10 and current seqno 13 give a
                    // difference of 3, which adds 2 lost packets.
                    if (adpdSlotA_PrevTS != 0)
                    {
                        ts_diff_adpd_slotA = (curTS - adpdSlotA_PrevTS);
                        adpdPacketDiff = Packet_no - adpdA_PrevPacket;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotA_Packetlost += (adpdPacketDiff - 1);
                        }
                    }
                    TickCalculation(curTS, ts_diff_adpd_slotA);
                    // These are saved after TickCalculation, so the next packet measures its gap
                    // from this one.
                    adpdSlotA_PrevTS = curTS;
                    adpdA_PrevPacket = Packet_no;
                    double? epochTime = ParseM2M2headerClass.GetEpochDeltaTime(curTS);
                    string data_line = "";
                    /* One single packet has impulse samples ImpulseSize*/
                    int k = 2; /* index for adpd value*/
                    // k carries over from one line to the next, so each line takes the next
                    // impulseSize entries. Example: sample_num 2, impulseSize 3 and eight ADPDCL
                    // entries give one line with entries 2 to 4 and one with entries 5 to 7. A
                    // null sample_num makes the comparison false, so no lines are written.
                    int impulseCount = 0;
                    while (impulseCount < sample_num)
                    {
                        int p = k;
                        data_line = string.Format("{0,5},\t", epochTime);
                        ADPDCL1_Info.FileCsvWrite.Write(data_line);
                        data_line = "";
                        for (; k < (p + impulseSize); k++)
                        {
                            // If the packet holds fewer entries than sample_num times impulseSize,
                            // the line stops early, and any remaining lines contain only the epoch
                            // time.
                            if (k < ADPDAppStreamInfoInstance.SPO2AppStream.ADPDCL.Count)
                            {
                                ADPD_instance = ADPDAppStreamInfoInstance.SPO2AppStream.ADPDCL.ElementAt(k);
                                data_line += ADPD_instance.adpddata_I + ",\t";
                            }
                            else
                            {
                                break;
                            }
                        }
                        // Write adds no line ending, so each line is closed with an explicit CRLF.
                        ADPDCL1_Info.FileCsvWrite.Write(data_line + "\r\n");
                        impulseCount++;
                    }
                }
                else
                {
                    // Non-impulse samples start at index 2, and the per-sample lists are indexed
                    // at k - 2 to match.
                    for (int k = 2; k < ADPDAppStreamInfoInstance.SPO2AppStream.ADPDCL.Count; k++)
                    {
                        ADPD_instance = ADPDAppStreamInfoInstance.SPO2AppStream.ADPDCL.ElementAt(k);
                        if (PMSystemClass.QoffsetStatus == (int)LogSystemFileHandler.eQoffset.Qoffset_Available)
                        {
                            if (ADPDAppStreamInfoInstance.SPO2AppStream.Qoffset != null && ADPDAppStreamInfoInstance.SPO2AppStream.Qoffset.Count != 0)
                            {
                                // When Qoffset is present, it needs at least one entry per sample,
                                // because ElementAt throws past the end of the list.
                                Qoffset QoffsetInstance = ADPDAppStreamInfoInstance.SPO2AppStream.Qoffset.ElementAt(k - 2);
                                QoffsetD = QoffsetInstance.QoffsetD;
                                QoffsetS = QoffsetInstance.QoffsetS;
                                QoffsetL = QoffsetInstance.QoffsetL;
                            }
                        }
                        // The gradient columns take UnitData only when the unit setting is not raw
                        // data; otherwise they keep their previous value, which is 0 for the first
                        // sample.
                        if ((int)CommonLogSystem.ECGUnitType != (int)DataProcessingType.RawData)
                        {
                            if (ADPDAppStreamInfoInstance.SPO2AppStream.UnitData != null)
                            {
                                UnitData UnitInstance = ADPDAppStreamInfoInstance.SPO2AppStream.UnitData.ElementAt(k - 2);
                                AdpdGradient_D = UnitInstance.Adpddata_D;
                                AdpdGradient_S = UnitInstance.Adpddata_S;
                                AdpdGradient_L = UnitInstance.Adpddata_L;
                            }
                        }
                        if ((int)CommonLogSystem.ECGFilterType != (int)DataProcessingType.RawData)
                        {
                            if (ADPDAppStreamInfoInstance.SPO2AppStream.FilteredData != null)
                            {
                                if (ADPDAppStreamInfoInstance.SPO2AppStream.FilteredData.Count != 0)
                                {
                                    // This replaces the first filtered entry read before the slot
                                    // check with the entry matching this sample.
                                    UnitData FilData1 = ADPDAppStreamInfoInstance.SPO2AppStream.FilteredData.ElementAt(k - 2);
                                    AdpdFilData_D = FilData1.Adpddata_D;
                                    AdpdFilData_S = FilData1.Adpddata_S;
                                    AdpdFilData_L = FilData1.Adpddata_L;
                                }
                            }
                        }

                        // The previous timestamp and seqno are updated at the end of each sample,
                        // so only the first sample of a packet sees the real gap. Later samples
                        // get a gap of 0 and a seqno difference of 0, so they add no loss.
                        if (adpdSlotA_PrevTS != 0)
                        {
                            ts_diff_adpd_slotA = (curTS - adpdSlotA_PrevTS);
                            adpdPacketDiff = Packet_no - adpdA_PrevPacket;
                            if (adpdPacketDiff > 1)
                            {
                                adpdSlotA_Packetlost += (adpdPacketDiff - 1);
                            }

                        }
                        TickCalculation(curTS, ts_diff_adpd_slotA);
                        // All samples of one packet share the packet timestamp, so every row from
                        // this packet gets the same epoch time.
                        double? epochTime = ParseM2M2headerClass.GetEpochDeltaTime(curTS);
                        Channel1Writer(ADPDCL1_Info, epochTime, ADPD_instance.adpddata_D,
                                ADPD_instance.adpddata_S, ADPD_instance.adpddata_L, QoffsetD, QoffsetS, QoffsetL,
                                AdpdGradient_D, AdpdGradient_S, AdpdGradient_L, AdpdReserved,
                                AdpdFilData_D, AdpdFilData_S, AdpdFilData_L);
                        adpdSlotA_PrevTS = curTS;
                        adpdA_PrevPacket = Packet_no;
                    }
                }
            }
            else
            {
                // Channel 2 keeps its own previous timestamp, sequence number and loss counter,
                // but shares adpdPacketDiff with channel 1.
                if (ADPD_instance.Channel_num == (int)AdpdData.eAdpdSlot.SLOT_A_CH2)
                {
                    if (is_adpdcl_initial1)
                    {
                        channel2_check[0] = true;
                        is_adpdcl_initial1 = false;
                        // Channel 2 always uses a single file name and header, with no impulse or
                        // Qoffset variant.
                        ADPDCL1a_Info.FileCsvWrite = GetFileStreamObject(output_csv_path, Packet_nameA + "Channel2");
                        DataTimeWriter(ADPDCL1a_Info);
                        ADPDCL1a_Info.FileCsvWrite.WriteLine(formatArg_1, "", "SLOT A");
                        ADPDCL1a_Info.FileCsvWrite.WriteLine(formatArg_1, "", "Ch2");
                        Channel2WriterHeader(ADPDCL1a_Info);
                    }
                    // As for channel 1, the seqno comes from element 0 and the timestamp from
                    // element 1.
                    ADPD_instance = ADPDAppStreamInfoInstance.SPO2AppStream.ADPDCL.ElementAt(0);
                    int Packet_no_ch2 = Convert.ToInt32(ADPD_instance.seqno);
                    ADPD_instance = ADPDAppStreamInfoInstance.SPO2AppStream.ADPDCL.ElementAt(1);
                    double curTS = Convert.ToDouble(ADPD_instance.timestamp);
                    for (int k = 2; k < ADPDAppStreamInfoInstance.SPO2AppStream.ADPDCL.Count; k++)
                    {
                        if (PMSystemClass.QoffsetStatus == (int)LogSystemFileHandler.eQoffset.Qoffset_Available)
                        {
                            if (ADPDAppStreamInfoInstance.SPO2AppStream.Qoffset != null && ADPDAppStreamInfoInstance.SPO2AppStream.Qoffset.Count != 0)
                            {
                                // When Qoffset is present, it must have an entry for each channel
                                // 2 sample, at index k - 2.
                                Qoffset QoffsetInstance = ADPDAppStreamInfoInstance.SPO2AppStream.Qoffset.ElementAt(k - 2);
                                QoffsetD = QoffsetInstance.QoffsetD;
                                QoffsetS = QoffsetInstance.QoffsetS;
                                QoffsetL = QoffsetInstance.QoffsetL;
                            }
                        }
                        if ((int)CommonLogSystem.ECGUnitType != (int)DataProcessingType.RawData)
                        {
                            if (ADPDAppStreamInfoInstance.SPO2AppStream.UnitData != null)
                            {
                                UnitData UnitInstance = ADPDAppStreamInfoInstance.SPO2AppStream.UnitData.ElementAt(k - 2);
                                AdpdGradient_D = UnitInstance.Adpddata_D;
                                AdpdGradient_S = UnitInstance.Adpddata_S;
                                AdpdGradient_L = UnitInstance.Adpddata_L;
                            }
                        }
                        if ((int)CommonLogSystem.ECGFilterType != (int)DataProcessingType.RawData)
                        {
                            if (ADPDAppStreamInfoInstance.SPO2AppStream.FilteredData != null)
                            {
                                if (ADPDAppStreamInfoInstance.SPO2AppStream.FilteredData.Count != 0)
                                {
                                    UnitData FilData1 = ADPDAppStreamInfoInstance.SPO2AppStream.FilteredData.ElementAt(k - 2);
                                    AdpdFilData_D = FilData1.Adpddata_D;
                                    AdpdFilData_S = FilData1.Adpddata_S;
                                    AdpdFilData_L = FilData1.Adpddata_L;
                                }
                            }
                        }
                        // ADPD_instance moves to the sample entry only here, after the side lists
                        // are read, because element 1 was still current until now.
                        ADPD_instance = ADPDAppStreamInfoInstance.SPO2AppStream.ADPDCL.ElementAt(k);
                        // Channel 2 follows the same rule as channel 1: only the first sample of a
                        // packet sees the gap and counts lost packets.
                        if (adpdSlotA_PrevTS_Ch2 != 0)
                        {
                            ts_diff_adpd_slotA_Ch2 = (curTS - adpdSlotA_PrevTS_Ch2);
                            adpdPacketDiff = Packet_no_ch2 - adpdA_PrevPacket_Ch2;
                            if (adpdPacketDiff > 1)
                            {
                                adpdSlotA_Packetlost_Ch2 += (adpdPacketDiff - 1);
                            }
                        }
                        TickCalculation(curTS, ts_diff_adpd_slotA_Ch2);

                        Channel2Writer(ADPDCL1a_Info, ParseM2M2headerClass.GetEpochDeltaTime(curTS), ADPD_instance.adpddata_D,
                                ADPD_instance.adpddata_S, ADPD_instance.adpddata_L,
                                QoffsetD, QoffsetS, QoffsetL, AdpdGradient_D, AdpdGradient_S, AdpdGradient_L, AdpdReserved,
                                AdpdFilData_D, AdpdFilData_S, AdpdFilData_L);
                        // Storing per sample makes later samples of this packet compare against
                        // the packet's own timestamp and seqno.
                        adpdSlotA_PrevTS_Ch2 = curTS;
                        adpdA_PrevPacket_Ch2 = Packet_no_ch2;
                    }
                }
            }
        }
    }
}
