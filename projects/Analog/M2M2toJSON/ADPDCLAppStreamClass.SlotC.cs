/*
 * Converts one JSON line from an ADPD stream packet into CSV rows for slot C, writing channel 1
 * and channel 2 to separate files. In the ADPDCL list, element 0 supplies the sequence number,
 * element 1 the packet settings (channel, impulse mode, sample count, timestamp), and elements
 * from index 2 onward the samples. The Qoffset, UnitData and FilteredData lists are read at index
 * mm-2 alongside sample mm. Each channel's file is opened and given its header only once, guarded
 * by a flag on the partial class. Previous-timestamp and previous-sequence fields persist across
 * calls so that time gaps and lost packets can be tracked. Settings on PMSystemClass and
 * CommonLogSystem choose which extra columns are filled.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;


using Newtonsoft.Json;
using CsvHelper;

namespace M2M2toJSON
{
    public partial class ADPDCLAppStreamClass 
    {
        /// <summary>
        /// Calls are expected in stream order, because the timestamp and sequence differences
        /// compare against fields left by the previous call. A packet whose Channel_num is neither
        /// 1 nor 2, or is null, matches no branch and writes nothing.
        /// </summary>
        public void Parse_ADPDCLAppStream3(string p_jsonline, string output_csv_path)
        {
            RootObject_ADPDInfo Root_ADPDInfo = JsonConvert.DeserializeObject<RootObject_ADPDInfo>(p_jsonline);
            // Element 1 holds the per-packet settings; ElementAt throws if the list has fewer than
            // two entries.
            ADPDCL ObjADPDC = Root_ADPDInfo.ADPDCLAppStream.ADPDCL.ElementAt(1);
            int impulseSize = 0;

            // A null impulseMode counts as 0, which is plain mode. impulseSize is read only in
            // impulse mode, so it stays 0 otherwise; it sets how many values each impulse row
            // holds.
            int isimpulseModeC = (int)(ObjADPDC.impulseMode ?? 0);

            if (isimpulseModeC == 1)
            {
                impulseSize = (int)(ObjADPDC.impulseSize);
            }

            int? sampleCountC = ObjADPDC.sample_num;
            // These 0.0 defaults reach the writers whenever the matching setting is off or its
            // list is absent, so those columns print zeros.
            double? qoffsetD = 0.0;
            double? qoffsetS = 0.0;
            double? qoffsetL = 0.0;

            double? dataD = 0.0;
            double? ecg_dataD = 0.0;
            double? ecg_dataS = 0.0;
            double? ecg_dataL = 0.0;

            double? filtered_dataD = 0.0;
            double? filtered_dataS = 0.0;
            double? filtered_dataL = 0.0;

            // Preloads the first Qoffset entry. The sample loops below reload one entry per sample
            // under the same setting, but without the Count check done here.
            if (PMSystemClass.QoffsetStatus == 1)
            {
                if (Root_ADPDInfo.ADPDCLAppStream.Qoffset != null)
                {
                    if (Root_ADPDInfo.ADPDCLAppStream.Qoffset.Count != 0)
                    {
                        Qoffset Objq = Root_ADPDInfo.ADPDCLAppStream.Qoffset.ElementAt(0);
                        qoffsetD = Objq.QoffsetD;
                        qoffsetS = Objq.QoffsetS;
                        qoffsetL = Objq.QoffsetL;
                    }
                }
            }

            // Preloads the first filtered entry in the same way; the loops reload entry mm-2 for
            // each sample.
            if (CommonLogSystem.PPGFilterType != CommonLogSystem.ECGFilterType.None)
            {
                if (Root_ADPDInfo.ADPDCLAppStream.FilteredData != null)
                {
                    if (Root_ADPDInfo.ADPDCLAppStream.FilteredData.Count != 0)
                    {
                        UnitData Obje = Root_ADPDInfo.ADPDCLAppStream.FilteredData.ElementAt(0);
                        filtered_dataD = Obje.Adpddata_D;
                        filtered_dataS = Obje.Adpddata_S;
                        filtered_dataL = Obje.Adpddata_L;
                    }
                }
            }

            int? ch_numC = ObjADPDC.Channel_num;

            if (ch_numC == 1)
            {
                // Clearing the flag makes the file creation and header writing happen once per
                // run; later packets append to the stream held on ADPDCL3_Info.
                if (is_adpdcl_initial3)
                {
                    slot_check[2] = true;
                    is_adpdcl_initial3 = false;
                    isimpulseModeC = (int)(ObjADPDC.impulseMode ?? 0);

                    if (isimpulseModeC == 1)
                    {
                        // Impulse and plain modes go to different files, told apart by the suffix
                        // added to Packet_nameC. The mode of the first channel-1 packet decides
                        // which file every later channel-1 packet of slot C writes to.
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
                    {
                        // The header must match the row layout. Impulse files get the fixed Epoch
                        // Delta TS / Impulse header. Otherwise the Qoffset header variant is used
                        // when QoffsetStatus is 1, and the plain one when it is not.
                        if (PMSystemClass.QoffsetStatus == 1)
                        {
                            isimpulseModeC = (int)(ObjADPDC.impulseMode ?? 0);

                            if (isimpulseModeC == 1)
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
                            isimpulseModeC = (int)(ObjADPDC.impulseMode ?? 0);

                            if (isimpulseModeC == 1)
                            {
                                ADPDCL3_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Impulse");
                            }
                            else
                            {
                                Channel1WriterHeader(ADPDCL3_Info);
                            }
                        }
                    }
                }

                // The sequence number comes from element 0 and the timestamp from element 1.
                // ObjADPDC is pointed back at element 1 so that the impulse mode read below comes
                // from the settings entry.
                ObjADPDC = Root_ADPDInfo.ADPDCLAppStream.ADPDCL.ElementAt(0);
                int cur_adpdPacketNoC = Convert.ToInt32(ObjADPDC.seqno);
                ObjADPDC = Root_ADPDInfo.ADPDCLAppStream.ADPDCL.ElementAt(1);

                double cur_ts_1T = Convert.ToDouble(ObjADPDC.timestamp);
                isimpulseModeC = (int)(ObjADPDC.impulseMode ?? 0);

                if (isimpulseModeC == 1)
                {
                    // A previous timestamp of 0 means there was no earlier packet, so the
                    // difference fields keep their earlier values. Example: previous packet 10 and
                    // current packet 13 give a difference of 3, which adds 2 to the lost count.
                    if (adpdSlotC_PrevTS != 0)
                    {
                        ts_diff_adpd_slotC = cur_ts_1T - adpdSlotC_PrevTS;
                        adpdPacketDiff = cur_adpdPacketNoC - adpdC_PrevPacket;
                        if (adpdPacketDiff > 1) { adpdSlotC_Packetlost += adpdPacketDiff - 1; }
                    }
   
                    Common_Packetstructer.TickCalculation(cur_ts_1T, ts_diff_adpd_slotC);

                    double? EpochDeltaTime = ParseM2M2headerClass.GetEpochDeltaTime(cur_ts_1T);

                    string line1 = "";

                    // kk starts at 2, the first sample element, and carries across rows, so each
                    // of the sampleCountC rows takes the next impulseSize elements. Example:
                    // sampleCountC 2 and impulseSize 3 give one row from elements 2 to 4 and one
                    // from elements 5 to 7. A null sampleCountC makes the loop test false, so no
                    // rows are written.
                    int kk = 2;
                    int adpdi_max = 0;

                    for (int i = 0; i < sampleCountC; i++)
                    {
                        adpdi_max = kk;
                        line1 = string.Format("{0,5},\t", EpochDeltaTime);

                        ADPDCL3_Info.FileCsvWrite.Write(line1);

                        line1 = "";
                        for (; kk < (adpdi_max + impulseSize); kk++)
                        {
                            // Ends the row early when the list runs out, so a short packet gives a
                            // shorter last row instead of an exception.
                            if (kk >= Root_ADPDInfo.ADPDCLAppStream.ADPDCL.Count)
                            {
                                break;
                            }
                            ObjADPDC = Root_ADPDInfo.ADPDCLAppStream.ADPDCL.ElementAt(kk);
                            
                            line1 += ObjADPDC.adpddata_I + ",\t";
                        }

                        ADPDCL3_Info.FileCsvWrite.Write(line1 + Environment.NewLine);
                    }

                    // Stored once per packet after all rows, so the next packet's differences are
                    // measured against this one.
                    adpdSlotC_PrevTS = cur_ts_1T;
                    adpdC_PrevPacket = cur_adpdPacketNoC;
                }
                else
                {
                    // Writes one CSV row per sample element. Qoffset, UnitData and FilteredData
                    // entry mm-2 pairs with sample mm, and ElementAt throws if any of those lists
                    // is shorter than the samples.
                    for (int mm = 2; mm < Root_ADPDInfo.ADPDCLAppStream.ADPDCL.Count; mm++)
                    {
                        
                        if (PMSystemClass.QoffsetStatus == 1)
                        {
                            if (Root_ADPDInfo.ADPDCLAppStream.Qoffset != null)
                            {
                                Qoffset Objq = Root_ADPDInfo.ADPDCLAppStream.Qoffset.ElementAt(mm-2);
                                qoffsetD = Objq.QoffsetD;
                                qoffsetS = Objq.QoffsetS;
                                qoffsetL = Objq.QoffsetL;
                            }
                        }

                        // Converted values are taken only when the output unit is not raw ADC;
                        // otherwise the ecg_data values keep 0.0.
                        if (CommonLogSystem.ECGUnitType != CommonLogSystem.outputUnitValue.adc)
                        {
                            if (Root_ADPDInfo.ADPDCLAppStream.UnitData != null)
                            {
                                UnitData Objed = Root_ADPDInfo.ADPDCLAppStream.UnitData.ElementAt(mm-2);
                                ecg_dataD = Objed.Adpddata_D;
                                ecg_dataS = Objed.Adpddata_S;
                                ecg_dataL = Objed.Adpddata_L;
                            }
                        }
                        if (CommonLogSystem.PPGFilterType != CommonLogSystem.ECGFilterType.None)
                        {
                            if (Root_ADPDInfo.ADPDCLAppStream.FilteredData != null)
                            {
                                if (Root_ADPDInfo.ADPDCLAppStream.FilteredData.Count != 0)
                                {
                                    UnitData Obje = Root_ADPDInfo.ADPDCLAppStream.FilteredData.ElementAt(mm-2);
                                    filtered_dataD = Obje.Adpddata_D;
                                    filtered_dataS = Obje.Adpddata_S;
                                    filtered_dataL = Obje.Adpddata_L;
                                }
                            }
                        }

                        ObjADPDC = Root_ADPDInfo.ADPDCLAppStream.ADPDCL.ElementAt(mm);
                        // The previous fields are set to this packet's values at the end of each
                        // iteration. So only the first sample of a packet sees a nonzero time and
                        // sequence difference, later samples see 0, and lost packets are counted
                        // once per packet.
                        if (adpdSlotC_PrevTS != 0)
                        {
                            ts_diff_adpd_slotC = cur_ts_1T - adpdSlotC_PrevTS;
                            adpdPacketDiff = cur_adpdPacketNoC - adpdC_PrevPacket;
                            if (adpdPacketDiff > 1) { adpdSlotC_Packetlost += adpdPacketDiff - 1; }
                        }

                        Common_Packetstructer.TickCalculation(cur_ts_1T, ts_diff_adpd_slotC);

                        double? EpochDeltaTime = ParseM2M2headerClass.GetEpochDeltaTime(cur_ts_1T);

                        Channel1Writer(ADPDCL3_Info, EpochDeltaTime, ObjADPDC.adpddata_D, ObjADPDC.adpddata_S, ObjADPDC.adpddata_L, qoffsetD, qoffsetS, qoffsetL, ecg_dataD, ecg_dataS, ecg_dataL, dataD, filtered_dataD, filtered_dataS, filtered_dataL);

                        adpdSlotC_PrevTS = cur_ts_1T;
                        adpdC_PrevPacket = cur_adpdPacketNoC;
                    }
                }
            }
            else if (ch_numC == 2)
            {
                // The channel-2 file is created once per run under its own flag; it has no impulse
                // variant, so its header is always the Channel2WriterHeader layout.
                if (is_adpdcl_initial3a)
                {
                    channel2_check[2] = true;
                    is_adpdcl_initial3a = false;

                    ADPDCL3a_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameC + "Channel2");
                    DataTimeWriter(ADPDCL3a_Info);

                    ADPDCL3a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT C");
                    ADPDCL3a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch2");
                    Channel2WriterHeader(ADPDCL3a_Info);
                }

                ObjADPDC = Root_ADPDInfo.ADPDCLAppStream.ADPDCL.ElementAt(0);
                int cur_adpdPacketNoC = Convert.ToInt32(ObjADPDC.seqno);
                ObjADPDC = Root_ADPDInfo.ADPDCLAppStream.ADPDCL.ElementAt(1);

                double cur_ts_1T = Convert.ToDouble(ObjADPDC.timestamp);

                // Same per-sample loop as plain channel 1. It keeps separate _Ch2 timestamp,
                // sequence and lost-count fields so the two channels' gaps are tracked apart; only
                // adpdPacketDiff is shared between them.
                for (int mm = 2; mm < Root_ADPDInfo.ADPDCLAppStream.ADPDCL.Count; mm++)
                {
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (Root_ADPDInfo.ADPDCLAppStream.Qoffset != null)
                        {
                            Qoffset Objq = Root_ADPDInfo.ADPDCLAppStream.Qoffset.ElementAt(mm-2);
                            qoffsetD = Objq.QoffsetD;
                            qoffsetS = Objq.QoffsetS;
                            qoffsetL = Objq.QoffsetL;
                        }
                    }

                    if (CommonLogSystem.ECGUnitType != CommonLogSystem.outputUnitValue.adc)
                    {
                        if (Root_ADPDInfo.ADPDCLAppStream.UnitData != null)
                        {
                            UnitData Objed = Root_ADPDInfo.ADPDCLAppStream.UnitData.ElementAt(mm-2);
                            ecg_dataD = Objed.Adpddata_D;
                            ecg_dataS = Objed.Adpddata_S;
                            ecg_dataL = Objed.Adpddata_L;
                        }
                    }
                    if (CommonLogSystem.PPGFilterType != CommonLogSystem.ECGFilterType.None)
                    {
                        if (Root_ADPDInfo.ADPDCLAppStream.FilteredData != null)
                        {
                            if (Root_ADPDInfo.ADPDCLAppStream.FilteredData.Count != 0)
                            {
                                UnitData Obje = Root_ADPDInfo.ADPDCLAppStream.FilteredData.ElementAt(mm-2);
                                filtered_dataD = Obje.Adpddata_D;
                                filtered_dataS = Obje.Adpddata_S;
                                filtered_dataL = Obje.Adpddata_L;
                            }
                        }
                    }

                    ObjADPDC = Root_ADPDInfo.ADPDCLAppStream.ADPDCL.ElementAt(mm);

                    if (adpdSlotC_PrevTS_Ch2 != 0)
                    {
                        ts_diff_adpd_slotC_Ch2 = cur_ts_1T - adpdSlotC_PrevTS_Ch2;
                        adpdPacketDiff = cur_adpdPacketNoC - adpdC_PrevPacket_Ch2;
                        if (adpdPacketDiff > 1) { adpdSlotC_Packetlost_Ch2 += adpdPacketDiff - 1; }
                    }

                    Common_Packetstructer.TickCalculation(cur_ts_1T, ts_diff_adpd_slotC_Ch2);

                    double? EpochDeltaTime = ParseM2M2headerClass.GetEpochDeltaTime(cur_ts_1T);

                    Channel2Writer(ADPDCL3a_Info, EpochDeltaTime, ObjADPDC.adpddata_D, ObjADPDC.adpddata_S, ObjADPDC.adpddata_L, qoffsetD, qoffsetS, qoffsetL, ecg_dataD, ecg_dataS, ecg_dataL, dataD, filtered_dataD, filtered_dataS, filtered_dataL);

                    // Updating the channel-2 fields only here leaves the channel-1 history
                    // untouched by channel-2 packets.
                    adpdSlotC_PrevTS_Ch2 = cur_ts_1T;
                    adpdC_PrevPacket_Ch2 = cur_adpdPacketNoC;
                    
                }
            }
        }
    }
}
