/*
 * Converts one JSON line of an ADPD CL app stream packet into CSV rows for slot A. In the packet's
 * ADPDCL list, element 0 supplies the sequence number, element 1 supplies the timestamp, channel
 * number, impulse settings and sample count, and elements from index 2 on are the samples. The
 * Qoffset, UnitData and FilteredData lists are read in step with those samples at index i - 2.
 * Channel 1 and channel 2 each open their own CSV file and write its headers on their first
 * packet. Each also keeps its own previous timestamp, previous packet number and lost-packet count
 * across calls, and these feed the time-delta and packet-loss bookkeeping.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using System.ComponentModel.Composition;


namespace M2M2toJSON
{
    public partial class ADPDCLAppStreamClass
    {
        /// <summary>
        /// Handles one packet per call. It relies on class state that persists between calls: the
        /// initial flags, the open file streams and the previous timestamp and packet number.
        /// Because of that state, packets must be passed in stream order for the deltas and loss
        /// counts to be meaningful.
        /// </summary>
        public void Parse_ADPDCLAppStream1(string p_jsonline, string output_csv_path)
        {
            RootObject_ADPDInfo rootObj = JsonConvert.DeserializeObject<RootObject_ADPDInfo>(p_jsonline);

            // Element 1 is the header element whose Channel_num, impulseMode, impulseSize and
            // sample_num settings control everything below.
            ADPDCL AdpdCLAPPStream = rootObj.ADPDCLAppStream.ADPDCL.ElementAt(1);
            // Stays 0 outside impulse mode. With a size of 0, the impulse inner loop adds no
            // values, so each row holds only a timestamp.
            int impulse_Size = 0;
            if (AdpdCLAPPStream.impulseMode == 1)
            {
                impulse_Size = AdpdCLAPPStream.impulseSize.Value;
            }

            // Kept nullable. If sample_num is null, the comparison j < null is false, so the
            // impulse loop writes no rows.
            int? Final_SampleSize = AdpdCLAPPStream.sample_num;

            // These 0 defaults are what the writers receive whenever a list is missing or its
            // setting is off.
            double? QoffsetD = 0, QoffsetS = 0, QoffsetL = 0;
            double? QoCalD = 0, QoCalS = 0, QoCalL = 0;
            double? fbD = 0, fbS = 0, fbL = 0;
            // Never reassigned, so the writers always receive 0 here.
            double? filterData = 0;

            // Seeds the offsets from the first Qoffset entry. In the non-impulse loops they are
            // replaced per sample, so this seed mainly matters when no per-sample entry is read.
            if (PMSystemClass.QoffsetStatus == 1)
            {
                if (rootObj.ADPDCLAppStream.Qoffset != null && rootObj.ADPDCLAppStream.Qoffset.Count != 0)
                {
                    Qoffset Qoffset_Object = rootObj.ADPDCLAppStream.Qoffset.ElementAt(0);
                    QoffsetD = Qoffset_Object.QoffsetD;
                    QoffsetS = Qoffset_Object.QoffsetS;
                    QoffsetL = Qoffset_Object.QoffsetL;
                }
            }

            if (CommonLogSystem.PPGFilterType != ePPGFilterType.raw)
            {
                if (rootObj.ADPDCLAppStream.FilteredData != null && rootObj.ADPDCLAppStream.FilteredData.Count != 0)
                {
                    UnitData FilteredData_Object = rootObj.ADPDCLAppStream.FilteredData.ElementAt(0);
                    fbD = FilteredData_Object.Adpddata_D;
                    fbS = FilteredData_Object.Adpddata_S;
                    fbL = FilteredData_Object.Adpddata_L;

                }
            }

            // Channel_num on the header element decides which file, header set and set of
            // previous-packet fields are used.
            if (AdpdCLAPPStream.Channel_num == 1)
            {
                // Only the first channel 1 packet creates the file and writes the headers.
                // Clearing the flag makes later packets append rows to the same stream.
                if (is_adpdcl_initial == true)
                {
                    slot_check[0] = true;
                    is_adpdcl_initial = false;
                    // The file name and header are fixed by the mode of the first packet. A later
                    // packet that arrives in the other mode still writes into the file opened
                    // here.
                    if (AdpdCLAPPStream.impulseMode == 1)
                    {
                        ADPDCL1_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameA + "_Impulse");
                        impulseMode_check[0] = true;
                    }
                    else
                    {
                        ADPDCL1_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameA + "Channel1");
                        impulseMode_check[0] = false;
                    }
                    DataTimeWriter(ADPDCL1_Info);
                    ADPDCL1_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT A");
                    ADPDCL1_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch1");

                    // In impulse mode the header is the same whether Qoffset is on or off. Only
                    // the normal channel 1 header changes with Qoffset status.
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (AdpdCLAPPStream.impulseMode == 1)
                        {
                            ADPDCL1_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Impulse");
                        }
                        else
                        {
                            Channel1WriterHeaderQoffset(ADPDCL1_Info);
                        }

                    }
                    else
                    {
                        if (AdpdCLAPPStream.impulseMode == 1)
                        {
                            ADPDCL1_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Impulse");
                        }
                        else
                        {
                            Channel1WriterHeader(ADPDCL1_Info);
                        }
                    }

                }

                // Sequence number and timestamp come from different elements. AdpdCLAPPStream ends
                // on element 1 again, so the impulseMode check below still reads the header
                // element.
                AdpdCLAPPStream = rootObj.ADPDCLAppStream.ADPDCL.ElementAt(0);
                int adpd_A_Packetnum = Convert.ToInt32(AdpdCLAPPStream.seqno);
                AdpdCLAPPStream = rootObj.ADPDCLAppStream.ADPDCL.ElementAt(1);
                double adpdAts = Convert.ToDouble(AdpdCLAPPStream.timestamp);

                if (AdpdCLAPPStream.impulseMode == 1)
                {

                    // A previous timestamp of 0 means no earlier packet has been seen, so the
                    // delta keeps its prior value. Example: a previous packet of 10 and a current
                    // packet of 13 give a diff of 3, which adds 2 to the lost count.
                    if (adpdSlotA_PrevTS != 0)
                    {
                        ts_diff_adpd_slotA = adpdAts - adpdSlotA_PrevTS;
                        adpdPacketDiff = adpd_A_Packetnum - adpdA_PrevPacket;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotA_Packetlost += adpdPacketDiff - 1;
                        }
                    }
                    Common_Packetstructer.TickCalculation(adpdAts, ts_diff_adpd_slotA);
                    double? timestamp = ParseM2M2headerClass.GetEpochDeltaTime(adpdAts);

                    // loop_Length starts at 2 to skip the two header elements and is not reset
                    // between rows, so each row continues where the last one ended. Example: with
                    // impulse_Size 4 and sample_num 2, row 1 takes elements 2 to 5 and row 2 takes
                    // elements 6 to 9. The break stops at the list end, so a short packet gives
                    // shorter rows.
                    int loop_Length = 2, adpd_Length = 0, j = 0;
                    String ADPD_text = "";
                    while (j < Final_SampleSize)
                    {
                        adpd_Length = loop_Length;
                        // Every row of one impulse packet carries the same packet timestamp.
                        ADPDCL1_Info.FileCsvWrite.Write(string.Format("{0,5}" + ",\t", timestamp));
                        ADPD_text = "";
                        for (; loop_Length < (adpd_Length + impulse_Size); loop_Length++)
                        {
                            if (loop_Length >= rootObj.ADPDCLAppStream.ADPDCL.Count)
                            {
                                break;
                            }
                            AdpdCLAPPStream = rootObj.ADPDCLAppStream.ADPDCL.ElementAt(loop_Length);
                            ADPD_text += AdpdCLAPPStream.adpddata_I + ",\t";
                        }
                        ADPDCL1_Info.FileCsvWrite.Write(ADPD_text + Environment.NewLine);
                        j++;
                    }
                    // Saved after the packet so the next call can measure its gap against this
                    // one.
                    adpdSlotA_PrevTS = adpdAts;
                    adpdA_PrevPacket = adpd_A_Packetnum;
                }
                else
                {
                    // Writes one row per sample element, and the parallel lists are indexed at i -
                    // 2. Example: sample element 2 pairs with Qoffset, UnitData and FilteredData
                    // entry 0.
                    for (int i = 2; i < rootObj.ADPDCLAppStream.ADPDCL.Count; i++)
                    {
                        AdpdCLAPPStream = rootObj.ADPDCLAppStream.ADPDCL.ElementAt(i);
                        if (PMSystemClass.QoffsetStatus == 1)
                        {
                            if (rootObj.ADPDCLAppStream.Qoffset != null)
                            {
                                Qoffset Qoffset_Object = rootObj.ADPDCLAppStream.Qoffset.ElementAt(i - 2);
                                QoffsetD = Qoffset_Object.QoffsetD;
                                QoffsetS = Qoffset_Object.QoffsetS;
                                QoffsetL = Qoffset_Object.QoffsetL;
                            }
                        }
                        if (CommonLogSystem.ECGUnitType != eECGUnits.signed_raw)
                        {
                            if (rootObj.ADPDCLAppStream.UnitData != null)
                            {
                                UnitData UnitData_Object = rootObj.ADPDCLAppStream.UnitData.ElementAt(i - 2);
                                QoCalD = UnitData_Object.Adpddata_D;
                                QoCalS = UnitData_Object.Adpddata_S;
                                QoCalL = UnitData_Object.Adpddata_L;
                            }
                        }
                        if (CommonLogSystem.PPGFilterType != ePPGFilterType.raw)
                        {
                            if (rootObj.ADPDCLAppStream.FilteredData != null && rootObj.ADPDCLAppStream.FilteredData.Count != 0)
                            {
                                UnitData FilteredData_Object = rootObj.ADPDCLAppStream.FilteredData.ElementAt(i - 2);
                                fbD = FilteredData_Object.Adpddata_D;
                                fbS = FilteredData_Object.Adpddata_S;
                                fbL = FilteredData_Object.Adpddata_L;

                            }
                        }

                        if (adpdSlotA_PrevTS != 0)
                        {
                            ts_diff_adpd_slotA = adpdAts - adpdSlotA_PrevTS;
                            adpdPacketDiff = adpd_A_Packetnum - adpdA_PrevPacket;
                            if (adpdPacketDiff > 1)
                            {
                                adpdSlotA_Packetlost += adpdPacketDiff - 1;
                            }
                        }

                        // Receives the real gap for the first sample of a packet and 0 for the
                        // rest of that packet's samples.
                        Common_Packetstructer.TickCalculation(adpdAts, ts_diff_adpd_slotA);
                        double? timestamp = ParseM2M2headerClass.GetEpochDeltaTime(adpdAts);

                        Channel1Writer(ADPDCL1_Info, timestamp, AdpdCLAPPStream.adpddata_D, AdpdCLAPPStream.adpddata_S, AdpdCLAPPStream.adpddata_L, QoffsetD, QoffsetS, QoffsetL,
                            QoCalD, QoCalS, QoCalL, filterData, fbD, fbS, fbL);

                        adpdSlotA_PrevTS = adpdAts;
                        adpdA_PrevPacket = adpd_A_Packetnum;
                    }
                }
            }
            else if (AdpdCLAPPStream.Channel_num == 2)
            {
                // Channel 2 has its own initial flag, file, previous timestamp, previous packet
                // number and lost count. adpdPacketDiff is shared with channel 1. Channel 2 has no
                // impulse-mode branch.
                if (is_adpdcl_initial1 == true)
                {
                    channel2_check[0] = true;
                    is_adpdcl_initial1 = false;
                    ADPDCL1a_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameA + "Channel2");
                    DataTimeWriter(ADPDCL1a_Info);
                    ADPDCL1a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT A");
                    ADPDCL1a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch2");
                    Channel2WriterHeader(ADPDCL1a_Info);
                }

                // Reads the sequence number and timestamp in the same way as channel 1, from
                // elements 0 and 1.
                AdpdCLAPPStream = rootObj.ADPDCLAppStream.ADPDCL.ElementAt(0);
                int adpd_A_Packetnum = Convert.ToInt32(AdpdCLAPPStream.seqno);
                AdpdCLAPPStream = rootObj.ADPDCLAppStream.ADPDCL.ElementAt(1);
                double adpdAts = Convert.ToDouble(AdpdCLAPPStream.timestamp);

                for (int i = 2; i < rootObj.ADPDCLAppStream.ADPDCL.Count; i++)
                {
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (rootObj.ADPDCLAppStream.Qoffset != null)
                        {
                            Qoffset Qoffset_Object = rootObj.ADPDCLAppStream.Qoffset.ElementAt(i - 2);
                            QoffsetD = Qoffset_Object.QoffsetD;
                            QoffsetS = Qoffset_Object.QoffsetS;
                            QoffsetL = Qoffset_Object.QoffsetL;
                        }
                    }
                    if (CommonLogSystem.ECGUnitType != eECGUnits.signed_raw)
                    {
                        if (rootObj.ADPDCLAppStream.UnitData != null)
                        {
                            UnitData UnitData_Object = rootObj.ADPDCLAppStream.UnitData.ElementAt(i - 2);
                            QoCalD = UnitData_Object.Adpddata_D;
                            QoCalS = UnitData_Object.Adpddata_S;
                            QoCalL = UnitData_Object.Adpddata_L;
                        }
                    }
                    if (CommonLogSystem.PPGFilterType != ePPGFilterType.raw)
                    {
                        if (rootObj.ADPDCLAppStream.FilteredData != null && rootObj.ADPDCLAppStream.FilteredData.Count != 0)
                        {
                            UnitData FilteredData_Object = rootObj.ADPDCLAppStream.FilteredData.ElementAt(i - 2);
                            fbD = FilteredData_Object.Adpddata_D;
                            fbS = FilteredData_Object.Adpddata_S;
                            fbL = FilteredData_Object.Adpddata_L;

                        }
                    }

                    // The sample element is fetched after the parallel-list values, using the same
                    // index i.
                    AdpdCLAPPStream = rootObj.ADPDCLAppStream.ADPDCL.ElementAt(i);

                    if (adpdSlotA_PrevTS_Ch2 != 0)
                    {
                        ts_diff_adpd_slotA_Ch2 = adpdAts - adpdSlotA_PrevTS_Ch2;
                        adpdPacketDiff = adpd_A_Packetnum - adpdA_PrevPacket_Ch2;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotA_Packetlost_Ch2 += adpdPacketDiff - 1;
                        }
                    }

                    Common_Packetstructer.TickCalculation(adpdAts, ts_diff_adpd_slotA_Ch2);
                    double? timestamp = ParseM2M2headerClass.GetEpochDeltaTime(adpdAts);

                    // The row goes to the channel 2 stream opened on the first channel 2 packet.
                    Channel2Writer(ADPDCL1a_Info, timestamp, AdpdCLAPPStream.adpddata_D, AdpdCLAPPStream.adpddata_S, AdpdCLAPPStream.adpddata_L,
                        QoffsetD, QoffsetS, QoffsetL, QoCalD, QoCalS, QoCalL, filterData, fbD, fbS, fbL);

                    adpdSlotA_PrevTS_Ch2 = adpdAts;
                    adpdA_PrevPacket_Ch2 = adpd_A_Packetnum;
                }
            }
        }
    }
}
