/*
 * Converts one JSON line of slot J ADPD stream data into CSV rows, with channel 1 and channel 2
 * going to separate files. Element 0 of the ADPDCL list supplies the sequence number, element 1
 * supplies the packet settings (channel, impulse mode and size, sample count, timestamp), and
 * elements from index 2 onward are the samples. The first call for each channel opens that
 * channel's file and writes its headers, using the one-shot flags is_adpdcl_initial10 and
 * is_adpdcl_initial10a. The previous-timestamp and previous-sequence fields persist between calls,
 * so lines must be fed in stream order for the time differences and lost-packet counts to be
 * right.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using CommonLogSystem = ECGSharedContracts.DataContracts.CommonLogSystem;

namespace M2M2toJSON
{
    public partial class ADPDCLAppStreamClass
    {
        #region AdpdCL Structure 10
        // ADPDCL10 stream parser
        public void Parse_ADPDCLAppStream10(string p_jsonline, string output_csv_path)
        {
            // Each call parses its line on its own, and nothing from the parsed root is kept after
            // the call returns, so only the class fields carry state between packets.
            RootObject_ADPDInfo root = JsonConvert.DeserializeObject<RootObject_ADPDInfo>(p_jsonline);
            // Element 1 is the settings element, not a sample; later code switches adpdArray
            // between elements 0, 1 and the samples, so what it refers to depends on where you
            // read it.
            ADPDCL adpdArray = root.ADPDCLAppStream.ADPDCL.ElementAt(1);
            int impulseArraySize = 0;

            // impulseArraySize stays 0 unless impulse mode is on, and it is only used in the
            // impulse branch.
            if (adpdArray.impulseMode == 1)
            {
                impulseArraySize = (int)adpdArray.impulseSize;
            }

            // sample_num is nullable; if it is null, the comparison in the impulse row loop is
            // false, so no rows are written.
            int? adpdNSamples = adpdArray.sample_num;

            #region QOffset Implementation
            // Every offset and scale value starts at 0.0, and the writers receive 0.0 for any list
            // that is absent. imp_lcmD is never reassigned in this method.
            double? ecgq_offsetD = 0.0, ecgq_offsetS = 0.0, ecgq_offsetL = 0.0, ecg_lcmD = 0.0, ecg_lcmS = 0.0, ecg_lcmL = 0.0,
            imp_lcmD = 0.0, adpddata_lcmD = 0.0, adpddata_lcmS = 0.0, adpddata_lcmL = 0.0;


            // Seeds the offsets from the first Qoffset entry whether or not QoffsetStatus is set;
            // the per-sample loops overwrite these values when the status is 1.
            if (root.ADPDCLAppStream.Qoffset != null)
            {
                Qoffset adpdQoffset = root.ADPDCLAppStream.Qoffset.ElementAt(0);
                ecgq_offsetD = adpdQoffset.QoffsetD;
                ecgq_offsetS = adpdQoffset.QoffsetS;
                ecgq_offsetL = adpdQoffset.QoffsetL;
            }
            // FilteredData is only read when a PPG filter is selected, and an empty list is
            // skipped, so the 0.0 defaults survive in that case.
            if (CommonLogSystem.PPGFilterType != CommonLogSystem.ppgfilters.FILTERNIL)
            {
                if (root.ADPDCLAppStream.FilteredData != null)
                {
                    if (root.ADPDCLAppStream.FilteredData.Count != 0)
                    {
                        UnitData adpdlcm = root.ADPDCLAppStream.FilteredData.ElementAt(0);
                        adpddata_lcmD = adpdlcm.Adpddata_D;
                        adpddata_lcmS = adpdlcm.Adpddata_S;
                        adpddata_lcmL = adpdlcm.Adpddata_L;
                    }
                }
            }
            #endregion

            // A Channel_num other than 1 or 2 writes nothing and updates no state.
            if (adpdArray.Channel_num == 1)
            {
                // Opening the file only once depends on this flag being cleared immediately; if it
                // were left set, every packet would reopen the file and rewrite the headers.
                if (is_adpdcl_initial10 == true)
                {
                    slot_check[9] = true;
                    is_adpdcl_initial10 = false;

                    if (adpdArray.impulseMode == 1)
                    {
                        // The file name suffix and impulseMode_check[9] are fixed by the mode of
                        // the first packet, so a later packet in the other mode still writes into
                        // this same file.
                        ADPDCL10_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameJ + "_Impulse");
                        impulseMode_check[9] = true;
                    }
                    else
                    {
                        ADPDCL10_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameJ + "Channel1");
                        impulseMode_check[9] = false;
                    }
                    // Header order in the CSV is date/time line, then "SLOT J", then "Ch1", then
                    // the column titles chosen below.
                    DataTimeWriter(ADPDCL10_Info);
                    ADPDCL10_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT J");
                    ADPDCL10_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch1");

                    // In impulse mode both QoffsetStatus branches write the same two-column title;
                    // only the non-impulse header depends on the Qoffset status.
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (adpdArray.impulseMode == 1)
                        {
                            ADPDCL10_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Impulse");
                        }
                        else
                        {
                            Channel1WriterHeaderQoffset(ADPDCL10_Info);
                        }
                    }
                    else
                    {
                        if (adpdArray.impulseMode == 1)
                        {
                            ADPDCL10_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Impulse");
                        }
                        else
                        {
                            Channel1WriterHeader(ADPDCL10_Info);
                        }
                    }
                }

                {
                    // The sequence number is taken from element 0, and adpdArray is then switched
                    // back to element 1 to read the packet timestamp.
                    adpdArray = root.ADPDCLAppStream.ADPDCL.ElementAt(0);
                    int seq_num_cur_j = Convert.ToInt32(adpdArray.seqno);
                    adpdArray = root.ADPDCLAppStream.ADPDCL.ElementAt(1);
                    // Every row from this packet uses this one timestamp, so all samples in a
                    // packet get the same epoch delta value in the CSV.
                    double slotJ_LastTS = Convert.ToDouble(adpdArray.timestamp);

                    if (adpdArray.impulseMode == 1)
                    {
                        // A previous timestamp of 0 marks the first packet, so no difference or
                        // loss is computed for it. The impulse branch updates adpdSlotJ_PrevTS
                        // and adpdJ_PrevPacket after writing its rows.
                        if (adpdSlotJ_PrevTS != 0)
                        {
                            // Gap counting example: previous sequence 10 and current 13 give a
                            // difference of 3, which adds 2 to adpdSlotJ_Packetlost; a difference
                            // of 1 or less adds nothing.
                            ts_diff_adpd_slotJ = slotJ_LastTS - adpdSlotJ_PrevTS;
                            adpdPacketDiff = seq_num_cur_j - adpdJ_PrevPacket;
                            if (adpdPacketDiff > 1)
                            {
                                this.adpdSlotJ_Packetlost += (adpdPacketDiff - 1);
                            }
                        }

                        // This runs on every packet, including the first one, when
                        // ts_diff_adpd_slotJ still holds whatever value it had from before.
                        Common_Packetstructer.TickCalculation(slotJ_LastTS, ts_diff_adpd_slotJ);

                        double? timeStamp = ParseM2M2headerClass.GetEpochDeltaTime(slotJ_LastTS);

                        string lineToWrite = "";
                        // Impulse values are read from index 2 onward; startIndex carries over
                        // between rows, so each row continues where the previous one stopped.
                        int startIndex = 2, endIndex = 0;

                        // Writes one row per sample: the timestamp followed by impulseArraySize
                        // values, with a tab after each comma.
                        for (int j = 0; j < adpdNSamples; j++)
                        {
                            endIndex = startIndex;
                            lineToWrite = String.Format("{0,5}" + ",\t", timeStamp);
                            ADPDCL10_Info.FileCsvWrite.Write(lineToWrite);
                            lineToWrite = "";

                            // Example: with impulseSize 3 and sample_num 2, row one takes elements
                            // 2 to 4 and row two takes elements 5 to 7.
                            for (; startIndex < endIndex + impulseArraySize; startIndex++)
                            {

                                // Stops early when the list runs out, so the last row can be
                                // short; later rows may hold only the timestamp.
                                if (startIndex >= (root.ADPDCLAppStream.ADPDCL.Count))
                                    break;

                                adpdArray = root.ADPDCLAppStream.ADPDCL.ElementAt(startIndex);
                                lineToWrite += adpdArray.adpddata_I + ",\t";
                            }
                            ADPDCL10_Info.FileCsvWrite.Write(lineToWrite + Environment.NewLine);

                        }

                        // In impulse mode the previous-packet fields are updated once per packet,
                        // after all rows are written.
                        adpdSlotJ_PrevTS = slotJ_LastTS;
                        adpdJ_PrevPacket = seq_num_cur_j;
                    }
                    else
                    {
                        // Non-impulse mode writes one CSV row per sample element; element i lines
                        // up with entry i - 2 of the Qoffset, UnitData and FilteredData lists.
                        for (int i = 2; i < root.ADPDCLAppStream.ADPDCL.Count; i++)
                        {
                            #region Qoffset Implementation

                            // ElementAt throws if a present Qoffset or UnitData list has fewer
                            // entries than there are samples; FilteredData is also indexed this
                            // way once it is non-empty.
                            if (PMSystemClass.QoffsetStatus == 1)
                            {
                                if (root.ADPDCLAppStream.Qoffset != null)
                                {
                                    Qoffset adpdQoffset = root.ADPDCLAppStream.Qoffset.ElementAt(i - 2);
                                    ecgq_offsetD = adpdQoffset.QoffsetD;
                                    ecgq_offsetS = adpdQoffset.QoffsetS;
                                    ecgq_offsetL = adpdQoffset.QoffsetL;
                                }
                            }
                            // UnitData only supplies ecg_lcm values when an ECG unit type is
                            // selected; otherwise they keep their earlier values.
                            if (CommonLogSystem.ECGUnitType != CommonLogSystem.ecgunits.NILECG)
                            {
                                if (root.ADPDCLAppStream.UnitData != null)
                                {
                                    UnitData adpdlcm = root.ADPDCLAppStream.UnitData.ElementAt(i - 2);
                                    ecg_lcmD = adpdlcm.Adpddata_D;
                                    ecg_lcmS = adpdlcm.Adpddata_S;
                                    ecg_lcmL = adpdlcm.Adpddata_L;

                                }
                            }
                            if (CommonLogSystem.PPGFilterType != CommonLogSystem.ppgfilters.FILTERNIL)
                            {
                                if (root.ADPDCLAppStream.FilteredData != null)
                                {
                                    if (root.ADPDCLAppStream.FilteredData.Count != 0)
                                    {
                                        UnitData adpdlcm = root.ADPDCLAppStream.FilteredData.ElementAt(i - 2);
                                        adpddata_lcmD = adpdlcm.Adpddata_D;
                                        adpddata_lcmS = adpdlcm.Adpddata_S;
                                        adpddata_lcmL = adpdlcm.Adpddata_L;
                                    }
                                }
                            }
                            #endregion

                            // adpdArray now points at the sample, and this is where the D, S and L
                            // values passed to Channel1Writer come from.
                            adpdArray = root.ADPDCLAppStream.ADPDCL.ElementAt(i);

                            // Because the previous fields are updated at the end of each
                            // iteration, only the first sample of a packet sees the real gap from
                            // the previous packet. Later samples in the same packet get a time
                            // difference of 0 and a sequence difference of 0, so loss is counted
                            // once per packet.
                            if (adpdSlotJ_PrevTS != 0)
                            {
                                ts_diff_adpd_slotJ = slotJ_LastTS - adpdSlotJ_PrevTS;
                                adpdPacketDiff = seq_num_cur_j - adpdJ_PrevPacket;
                                if (adpdPacketDiff > 1)
                                {
                                    this.adpdSlotJ_Packetlost += (adpdPacketDiff - 1);
                                }
                            }

                            // TickCalculation is given this packet's timestamp and the difference
                            // computed above, once for every sample.
                            Common_Packetstructer.TickCalculation(slotJ_LastTS, ts_diff_adpd_slotJ);

                            double? timeStamp = ParseM2M2headerClass.GetEpochDeltaTime(slotJ_LastTS);

                            // Argument order matters: sample values, then Q offsets, then ECG unit
                            // values, the impulse value, and the filtered values, each as D, S, L.
                            Channel1Writer(ADPDCL10_Info, timeStamp, adpdArray.adpddata_D, adpdArray.adpddata_S, adpdArray.adpddata_L, ecgq_offsetD, ecgq_offsetS,
                                ecgq_offsetL, ecg_lcmD, ecg_lcmS, ecg_lcmL, imp_lcmD, adpddata_lcmD, adpddata_lcmS, adpddata_lcmL);

                            // Updated per sample, so the first packet (previous timestamp 0) is
                            // excluded from the difference and loss logic only for its first
                            // sample.
                            adpdSlotJ_PrevTS = slotJ_LastTS;
                            adpdJ_PrevPacket = seq_num_cur_j;
                        }
                    }
                }
            }
            else if (adpdArray.Channel_num == 2)
            {
                // Channel 2 has its own file, flag and channel2_check slot, and it ignores impulse
                // mode completely.
                if (is_adpdcl_initial10a == true)
                {
                    channel2_check[9] = true;
                    is_adpdcl_initial10a = false;
                    // Channel 2 always writes to a file with the "Channel2" suffix and uses
                    // Channel2WriterHeader, with no Qoffset-specific header.
                    ADPDCL10a_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameJ + "Channel2");

                    DataTimeWriter(ADPDCL10a_Info);

                    ADPDCL10a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT J");
                    ADPDCL10a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch2");

                    Channel2WriterHeader(ADPDCL10a_Info);
                }

                {
                    adpdArray = root.ADPDCLAppStream.ADPDCL.ElementAt(0);
                    int seq_num_cur_j = Convert.ToInt32(adpdArray.seqno);
                    adpdArray = root.ADPDCLAppStream.ADPDCL.ElementAt(1);
                    // Same layout as channel 1: sequence number from element 0, timestamp from
                    // element 1, samples from index 2 onward.
                    double slotJ_LastTS = Convert.ToDouble(adpdArray.timestamp);

                    for (int i = 2; i < root.ADPDCLAppStream.ADPDCL.Count; i++)
                    {
                        #region Qoffset Implementation

                        if (PMSystemClass.QoffsetStatus == 1)
                        {
                            if (root.ADPDCLAppStream.Qoffset != null)
                            {
                                Qoffset adpdQoffset = root.ADPDCLAppStream.Qoffset.ElementAt(i - 2);
                                ecgq_offsetD = adpdQoffset.QoffsetD;
                                ecgq_offsetS = adpdQoffset.QoffsetS;
                                ecgq_offsetL = adpdQoffset.QoffsetL;
                            }
                        }
                        if (CommonLogSystem.ECGUnitType != CommonLogSystem.ecgunits.NILECG)
                        {
                            if (root.ADPDCLAppStream.UnitData != null)
                            {
                                UnitData adpdlcm = root.ADPDCLAppStream.UnitData.ElementAt(i - 2);
                                ecg_lcmD = adpdlcm.Adpddata_D;
                                ecg_lcmS = adpdlcm.Adpddata_S;
                                ecg_lcmL = adpdlcm.Adpddata_L;

                            }
                        }
                        if (CommonLogSystem.PPGFilterType != CommonLogSystem.ppgfilters.FILTERNIL)
                        {
                            if (root.ADPDCLAppStream.FilteredData != null)
                            {
                                if (root.ADPDCLAppStream.FilteredData.Count != 0)
                                {
                                    UnitData adpdlcm = root.ADPDCLAppStream.FilteredData.ElementAt(i - 2);
                                    adpddata_lcmD = adpdlcm.Adpddata_D;
                                    adpddata_lcmS = adpdlcm.Adpddata_S;
                                    adpddata_lcmL = adpdlcm.Adpddata_L;
                                }
                            }
                        }
                        #endregion

                        adpdArray = root.ADPDCLAppStream.ADPDCL.ElementAt(i);

                        // Channel 2 keeps separate previous-timestamp, previous-sequence and loss
                        // fields, so gaps in one channel do not affect the other. adpdPacketDiff
                        // is shared by both channels.
                        if (adpdSlotJ_PrevTS_Ch2 != 0)
                        {
                            ts_diff_adpd_slotJ_Ch2 = slotJ_LastTS - adpdSlotJ_PrevTS_Ch2;
                            // Gap example: previous sequence 7 and current 9 add 1 to
                            // adpdSlotJ_Packetlost_Ch2.
                            adpdPacketDiff = seq_num_cur_j - adpdJ_PrevPacket_Ch2;
                            if (adpdPacketDiff > 1)
                            {
                                this.adpdSlotJ_Packetlost_Ch2 += (adpdPacketDiff - 1);
                            }
                        }

                        // Uses the channel 2 time difference, which, as on channel 1, is 0 for
                        // every sample after the first one in a packet.
                        Common_Packetstructer.TickCalculation(slotJ_LastTS, ts_diff_adpd_slotJ_Ch2);

                        double? timeStamp = ParseM2M2headerClass.GetEpochDeltaTime(slotJ_LastTS);

                        // Same argument order as Channel1Writer; the only difference is the
                        // destination file, ADPDCL10a_Info.
                        Channel2Writer(ADPDCL10a_Info, timeStamp, adpdArray.adpddata_D, adpdArray.adpddata_S, adpdArray.adpddata_L, ecgq_offsetD, ecgq_offsetS,
                            ecgq_offsetL, ecg_lcmD, ecg_lcmS, ecg_lcmL, imp_lcmD, adpddata_lcmD, adpddata_lcmS, adpddata_lcmL);

                        // These fields are reset to this packet's values after every sample, so
                        // the next packet is compared against this packet.
                        adpdSlotJ_PrevTS_Ch2 = slotJ_LastTS;
                        adpdJ_PrevPacket_Ch2 = seq_num_cur_j;
                    }
                }
            }
        }
        #endregion 
    }
}
