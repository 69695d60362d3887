/*
 * Converts one JSON line of a slot K ADPD stream packet into CSV rows, and creates the output file
 * and writes its headers on the first packet of each channel. The packet's ADPDCL list holds the
 * sequence number at index 0, the timestamp and stream settings at index 1, and samples from index
 * 2 on. The per-sample Qoffset, UnitData and FilteredData lists are read at i - 2 so that they
 * line up with those samples. Channel 1 writes either impulse rows or one row per sample through
 * Channel1Writer, while channel 2 writes only per-sample rows through Channel2Writer. The previous
 * timestamp and sequence number persist in class fields between calls, so gap and packet-loss
 * counts assume packets are passed in stream order.
 */
using System;
using System.Linq;

namespace M2M2toJSON
{
    public partial class ADPDCLAppStreamClass
    {
        /// <summary>
        /// Expects the line to deserialize to at least two ADPDCL entries, because ElementAt throws
        /// ArgumentOutOfRangeException otherwise. A Channel_num other than 1 or 2 writes nothing.
        /// </summary>
        public void Parse_ADPDCLAppStream11(string p_jsonline, string output_csv_path)
        {
            RootObject_ADPDInfo adpd_rawdata = Newtonsoft.Json.JsonConvert.DeserializeObject<RootObject_ADPDInfo>(p_jsonline);

            // Entry 1 carries the settings that choose the branch: impulse mode and size, sample
            // count and channel number.
            ADPDCL adpdBase = adpd_rawdata.ADPDCLAppStream.ADPDCL.ElementAt(1);

            // loop is the number of ADPDCL entries per impulse row and stays 0 outside impulse
            // mode. impulseSize.Value throws if impulse mode is on but the size is null.
            int loop = 0;
            if (adpdBase.impulseMode == 1)
            {
                loop = adpdBase.impulseSize.Value;
            }

            int? samples = adpdBase.sample_num;

            // These locals keep their last value across the sample loops below, so a skipped
            // per-sample read leaves the earlier value, or 0.0, in place.
            double? QoffsetD = 0.0, QoffsetS = 0.0, QoffsetL = 0.0, AdpddataD = 0.0, AdpddataS = 0.0, AdpddataL = 0.0, AdpddataD1 = 0.0, AdpddataS1 = 0.0, AdpddataL1 = 0.0, MagAD = 0.0;
            // Qoffset values start from the first entry, so there is still a value when the
            // per-sample read below is skipped because QoffsetStatus is not 1.
            if (adpd_rawdata.ADPDCLAppStream.Qoffset != null)
            {
                var QoffsetValues = adpd_rawdata.ADPDCLAppStream.Qoffset.ElementAt(0);
                QoffsetD = QoffsetValues.QoffsetD;
                QoffsetS = QoffsetValues.QoffsetS;
                QoffsetL = QoffsetValues.QoffsetL;
            }
            // Filtered values are read only when a PPG filter is selected and the list is
            // non-empty; otherwise they stay 0.0.
            if (CommonLogSystem.PPGFilterType != CommonLogSystem.PPGFILTERTTYPE.NONE)
            {
                if (adpd_rawdata.ADPDCLAppStream.FilteredData != null)
                {
                    if (adpd_rawdata.ADPDCLAppStream.FilteredData.Count != 0)
                    {
                        var TempDataDouble = adpd_rawdata.ADPDCLAppStream.FilteredData.ElementAt(0);
                        AdpddataD = TempDataDouble.Adpddata_D;
                        AdpddataS = TempDataDouble.Adpddata_S;
                        AdpddataL = TempDataDouble.Adpddata_L;
                    }
                }
            }

            if (adpdBase.Channel_num == 1)
            {
                // Only the first channel 1 packet creates the file and headers. Clearing the flag
                // makes later packets append rows only. Index 10 of slot_check and
                // impulseMode_check is the entry this method sets.
                if (is_adpdcl_initial11)
                {
                    slot_check[10] = true;
                    is_adpdcl_initial11 = false;
                    if (adpdBase.impulseMode == 1)
                    {
                        // The file name, and so impulse or normal output, is chosen once from the
                        // first packet's mode. Later packets write to this same file.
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

                    // Impulse output gets the same column header whether or not Qoffset is
                    // enabled; only the normal-mode header differs.
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (adpdBase.impulseMode == 1)
                        {
                            ADPDCL11_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Impulse");
                        }
                        else
                        {
                            Channel1WriterHeaderQoffset(ADPDCL11_Info);
                        }
                    }
                    else
                    {
                        if (adpdBase.impulseMode == 1)
                        {
                            ADPDCL11_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Impulse");
                        }
                        else
                        {
                            Channel1WriterHeader(ADPDCL11_Info);
                        }
                    }
                }

                // The sequence number from entry 0 and the timestamp from entry 1 apply to every
                // sample of this packet.
                ADPDCL adpdBase1 = adpd_rawdata.ADPDCLAppStream.ADPDCL.ElementAt(0);
                int adpdSequenceNo = Convert.ToInt32(adpdBase1.seqno);

                adpdBase1 = adpd_rawdata.ADPDCLAppStream.ADPDCL.ElementAt(1);
                double ADPD_TimeStamp = Convert.ToDouble(adpdBase1.timestamp);

                if (adpdBase.impulseMode == 1)
                {
                    //TS DIFF
                    if (adpdSlotK_PrevTS != 0)
                    {
                        // A stored timestamp of 0 means no earlier packet. The first packet
                        // therefore skips the gap calculation, and ts_diff_adpd_slotK keeps its
                        // previous value.
                        ts_diff_adpd_slotK = ADPD_TimeStamp - adpdSlotK_PrevTS;
                        adpdPacketDiff = adpdSequenceNo - adpdK_PrevPacket;
                        //Count the Packet lost
                        if (adpdPacketDiff > 1)
                        {
                            // Example: previous sequence 40 and current 43 give a diff of 3, so 2
                            // packets are counted lost. A diff of 1 or less adds nothing.
                            adpdSlotK_Packetlost = adpdSlotK_Packetlost + adpdPacketDiff - 1;
                        }
                    }
                    Common_Packetstructer.TickCalculation(ADPD_TimeStamp, ts_diff_adpd_slotK);

                    double? ADPDCL_EpochtDelta;
                    ADPDCL_EpochtDelta = ParseM2M2headerClass.GetEpochDeltaTime(ADPD_TimeStamp);

                    var outputLine = "";
                    // forCount starts at entry 2 and is not reset between rows, so each row takes
                    // the next block of loop entries. Example: with loop 3 and 2 samples, row one
                    // uses entries 2 to 4 and row two uses entries 5 to 7.
                    var forCount = 2;
                    var forCount_end = 0;

                    // If samples is null, the lifted comparison is false and no rows are written.
                    for (int i = 0; i < samples; i++)
                    {
                        forCount_end = forCount;
                        // Every row of the packet carries the same epoch delta, right-aligned in a
                        // field of five characters.
                        outputLine = string.Format("{0,5},\t", ADPDCL_EpochtDelta);
                        ADPDCL11_Info.FileCsvWrite.Write(outputLine);
                        outputLine = "";

                        for (; forCount < forCount_end + loop; forCount++)
                        {
                            // Ends the row early when the packet holds fewer entries than samples
                            // times loop, so trailing rows may be short or hold only the delta.
                            if (forCount >= adpd_rawdata.ADPDCLAppStream.ADPDCL.Count)
                            {
                                break;
                            }
                            ADPDCL adpdData = adpd_rawdata.ADPDCLAppStream.ADPDCL.ElementAt(forCount);
                            outputLine = outputLine + adpdData.adpddata_I + ",\t";
                        }

                        ADPDCL11_Info.FileCsvWrite.Write(outputLine + Environment.NewLine);
                    }

                    // These are stored after all rows are written, so the next packet measures its
                    // gap against this one.
                    adpdSlotK_PrevTS = ADPD_TimeStamp;
                    adpdK_PrevPacket = adpdSequenceNo;
                }
                else
                {
                    // Normal mode writes one row per entry from index 2 to the end of the list;
                    // sample_num is not consulted here.
                    for (int i = 2; i < adpd_rawdata.ADPDCLAppStream.ADPDCL.Count; i++)
                    {
                        if (PMSystemClass.QoffsetStatus == 1)
                        {
                            if (adpd_rawdata.ADPDCLAppStream.Qoffset != null)
                            {
                                // i - 2 maps entry i to its own Qoffset entry. ElementAt throws if
                                // this list holds fewer entries than there are samples.
                                var QoffsetValues_1 = adpd_rawdata.ADPDCLAppStream.Qoffset.ElementAt(i - 2);
                                QoffsetD = QoffsetValues_1.QoffsetD;
                                QoffsetS = QoffsetValues_1.QoffsetS;
                                QoffsetL = QoffsetValues_1.QoffsetL;
                            }
                        }
                        // Unit-converted values are assigned only when the unit type is not ADU.
                        // With ADU they stay 0.0 for the whole call.
                        if (CommonLogSystem.ECGUnitType != CommonLogSystem.ECGUNITTYPE.ADU)
                        {
                            if (adpd_rawdata.ADPDCLAppStream.UnitData != null)
                            {
                                var TempData = adpd_rawdata.ADPDCLAppStream.UnitData.ElementAt(i - 2);
                                AdpddataD1 = TempData.Adpddata_D;
                                AdpddataS1 = TempData.Adpddata_S;
                                AdpddataL1 = TempData.Adpddata_L;
                            }
                        }

                        if (CommonLogSystem.PPGFilterType != CommonLogSystem.PPGFILTERTTYPE.NONE)
                        {
                            if (adpd_rawdata.ADPDCLAppStream.FilteredData != null)
                            {
                                if (adpd_rawdata.ADPDCLAppStream.FilteredData.Count != 0)
                                {
                                    var TempDataDouble_forloop = adpd_rawdata.ADPDCLAppStream.FilteredData.ElementAt(i - 2);
                                    AdpddataD = TempDataDouble_forloop.Adpddata_D;
                                    AdpddataS = TempDataDouble_forloop.Adpddata_S;
                                    AdpddataL = TempDataDouble_forloop.Adpddata_L;
                                }
                            }
                        }

                        ADPDCL adpdBase_forloop = adpd_rawdata.ADPDCLAppStream.ADPDCL.ElementAt(i);

                        //TS DIFF
                        if (adpdSlotK_PrevTS != 0)
                        {
                            // Only the first sample of a packet sees the gap to the previous
                            // packet. The fields are set to this packet at the end of each
                            // iteration, so later samples get a difference of 0 and add no further
                            // loss.
                            ts_diff_adpd_slotK = ADPD_TimeStamp - adpdSlotK_PrevTS;
                            adpdPacketDiff = adpdSequenceNo - adpdK_PrevPacket;

                            //Count the Packet lost
                            if (adpdPacketDiff > 1)
                            {
                                adpdSlotK_Packetlost = adpdSlotK_Packetlost + adpdPacketDiff - 1;
                            }
                        }
                        Common_Packetstructer.TickCalculation(ADPD_TimeStamp, ts_diff_adpd_slotK);

                        double? ADPDCL_EpochtDelta;
                        ADPDCL_EpochtDelta = ParseM2M2headerClass.GetEpochDeltaTime(ADPD_TimeStamp);

                        // Passes raw D, S and L values together with the Qoffset, unit and
                        // filtered values. Which of them become columns is decided inside
                        // Channel1Writer.
                        Channel1Writer(ADPDCL11_Info, ADPDCL_EpochtDelta, adpdBase_forloop.adpddata_D, adpdBase_forloop.adpddata_S, adpdBase_forloop.adpddata_L, QoffsetD, QoffsetS, QoffsetL, AdpddataD1, AdpddataS1, AdpddataL1, MagAD, AdpddataD, AdpddataS, AdpddataL);

                        adpdSlotK_PrevTS = ADPD_TimeStamp;
                        adpdK_PrevPacket = adpdSequenceNo;
                    }
                }
            }
            else if (adpdBase.Channel_num == 2)
            {
                // Channel 2 keeps its own first-packet flag, file, previous timestamp and previous
                // sequence fields, so its gaps are measured only against earlier channel 2
                // packets.
                if (is_adpdcl_initial11a)
                {
                    channel2_check[10] = true;
                    is_adpdcl_initial11a = false;
                    // Channel 2 has no impulse file, and impulse settings are not checked anywhere
                    // in this branch.
                    ADPDCL11a_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameK + "Channel2");
                    DataTimeWriter(ADPDCL11a_Info);
                    ADPDCL11a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT K");
                    ADPDCL11a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch2");

                    Channel2WriterHeader(ADPDCL11a_Info);
                }

                ADPDCL adpdBase1 = adpd_rawdata.ADPDCLAppStream.ADPDCL.ElementAt(0);
                int adpdSequenceNo = Convert.ToInt32(adpdBase1.seqno);

                adpdBase1 = adpd_rawdata.ADPDCLAppStream.ADPDCL.ElementAt(1);
                double ADPD_TimeStamp = Convert.ToDouble(adpdBase1.timestamp);

                // Same mapping as the channel 1 normal branch: entry i pairs with index i - 2 of
                // the Qoffset, UnitData and FilteredData lists.
                for (int i = 2; i < adpd_rawdata.ADPDCLAppStream.ADPDCL.Count; i++)
                {
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (adpd_rawdata.ADPDCLAppStream.Qoffset != null)
                        {
                            var QoffsetValues_1 = adpd_rawdata.ADPDCLAppStream.Qoffset.ElementAt(i - 2);
                            QoffsetD = QoffsetValues_1.QoffsetD;
                            QoffsetS = QoffsetValues_1.QoffsetS;
                            QoffsetL = QoffsetValues_1.QoffsetL;
                        }
                    }
                    if (CommonLogSystem.ECGUnitType != CommonLogSystem.ECGUNITTYPE.ADU)
                    {
                        if (adpd_rawdata.ADPDCLAppStream.UnitData != null)
                        {
                            var TempData = adpd_rawdata.ADPDCLAppStream.UnitData.ElementAt(i - 2);
                            AdpddataD1 = TempData.Adpddata_D;
                            AdpddataS1 = TempData.Adpddata_S;
                            AdpddataL1 = TempData.Adpddata_L;
                        }
                    }

                    if (CommonLogSystem.PPGFilterType != CommonLogSystem.PPGFILTERTTYPE.NONE)
                    {
                        if (adpd_rawdata.ADPDCLAppStream.FilteredData != null)
                        {
                            if (adpd_rawdata.ADPDCLAppStream.FilteredData.Count != 0)
                            {
                                var TempDataDouble_forloop = adpd_rawdata.ADPDCLAppStream.FilteredData.ElementAt(i - 2);
                                AdpddataD = TempDataDouble_forloop.Adpddata_D;
                                AdpddataS = TempDataDouble_forloop.Adpddata_S;
                                AdpddataL = TempDataDouble_forloop.Adpddata_L;
                            }
                        }
                    }

                    ADPDCL adpdBase_forloop = adpd_rawdata.ADPDCLAppStream.ADPDCL.ElementAt(i);

                    //TS DIFF
                    if (adpdSlotK_PrevTS_Ch2 != 0)
                    {
                        ts_diff_adpd_slotK_Ch2 = ADPD_TimeStamp - adpdSlotK_PrevTS_Ch2;
                        // adpdPacketDiff is shared with channel 1 but is recomputed here before
                        // each use, so no channel 1 value carries over.
                        adpdPacketDiff = adpdSequenceNo - adpdK_PrevPacket_Ch2;

                        //Count the Packet lost
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotK_Packetlost_Ch2 = adpdSlotK_Packetlost_Ch2 + adpdPacketDiff - 1;
                        }
                    }
                    // Uses the channel 2 gap, which is 0 for every sample after the first within a
                    // packet, as in channel 1.
                    Common_Packetstructer.TickCalculation(ADPD_TimeStamp, ts_diff_adpd_slotK_Ch2);

                    double? ADPDCL_EpochtDelta;
                    ADPDCL_EpochtDelta = ParseM2M2headerClass.GetEpochDeltaTime(ADPD_TimeStamp);

                    Channel2Writer(ADPDCL11a_Info, ADPDCL_EpochtDelta, adpdBase_forloop.adpddata_D, adpdBase_forloop.adpddata_S, adpdBase_forloop.adpddata_L, QoffsetD, QoffsetS, QoffsetL, AdpddataD1, AdpddataS1, AdpddataL1, MagAD, AdpddataD, AdpddataS, AdpddataL);

                    // These are updated per sample, so after the loop they hold this packet's
                    // timestamp and sequence number for the next channel 2 call.
                    adpdSlotK_PrevTS_Ch2 = ADPD_TimeStamp;
                    adpdK_PrevPacket_Ch2 = adpdSequenceNo;

                }

            }
        }
    }
}
