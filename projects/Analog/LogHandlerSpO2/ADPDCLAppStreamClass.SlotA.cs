/*
 * Turns one JSON line of an ADPD stream packet into rows of a slot A CSV file. The packet's
 * channel number picks the output: channel 1 (plain or impulse) or channel 2. The ADPDCL list is
 * read by position: entry 0 gives the sequence number, entry 1 the timestamp and mode fields, and
 * entries from 2 onward the samples. Optional Qoffset, UnitData and FilteredData lists are read at
 * the sample index minus two so they line up with the samples. Fields shared across calls hold the
 * open writers, the first-call flags and each channel's previous timestamp and sequence number, so
 * calls must arrive in packet order.
 */
using CsvHelper;
using CsvHelper.Configuration.Attributes;
using MathNet.Filtering.IIR.Design;
using Newtonsoft.Json;
using System;
using System.Linq;
using static LogHandlerSpO2.Common_Packetstructer;

namespace LogHandlerSpO2
{
    public partial class ADPDCLAppStreamClass
    {
        /// <summary>
        /// Takes one JSON packet per call. The first call for each channel opens that channel's CSV
        /// file and writes its headers, and later calls only append rows. A channel number other
        /// than 1 or 2 writes nothing.
        /// </summary>
        public void Parse_ADPDCLAppStream1(string p_jsonline, string output_csv_path)
        {
            // Stays 0 unless the packet is in impulse mode, which is the only path that reads it.
            int impulseSize = 0;

            RootObject_ADPDInfo Info = JsonConvert.DeserializeObject<RootObject_ADPDInfo>(p_jsonline);
            int? ADPDCLAppStream_sampling_num;

            // Entry 1 carries the packet-wide fields, and ElementAt throws if the list has fewer
            // than two entries.
            ADPDCL currentPacket = Info.ADPDCLAppStream.ADPDCL.ElementAt(1);

            if (currentPacket.impulseMode == 1)
            {
                impulseSize = (int)currentPacket.impulseSize;
            }


            ADPDCLAppStream_sampling_num = currentPacket.sample_num;

            // These defaults of 0 are what gets written when Qoffset is off or the packet has no
            // Qoffset list.
            double? ADPDCL1_Qoffset_D = 0;
            double? ADPDCL1_Qoffset_S = 0;
            double? ADPDCL1_Qoffset_L = 0;

            // Preloads the first Qoffset entry, which the sample loops below overwrite for each
            // sample.
            if (PMSystemClass.QoffsetStatus == 1 && Info.ADPDCLAppStream.Qoffset != null && Info.ADPDCLAppStream.Qoffset.Count != 0)
            {
                Qoffset qoffset = Info.ADPDCLAppStream.Qoffset.ElementAt(0);
                ADPDCL1_Qoffset_D = qoffset.QoffsetD;
                ADPDCL1_Qoffset_S = qoffset.QoffsetS;
                ADPDCL1_Qoffset_L = qoffset.QoffsetL;
            }

            double? ADPDCL1_UnitData_I = 0;
            double? ADPDCL1_UnitData_D = 0;
            double? ADPDCL1_UnitData_S = 0;
            double? ADPDCL1_UnitData_L = 0;
            double? ADPDCL1_FLTD_D = 0;
            double? ADPDCL1_FLTD_S = 0;
            double? ADPDCL1_FLTD_L = 0;
            // Same preload for filtered data, taken only when a PPG filter type is set and the
            // list is non-empty.
            if (CommonLogSystem.PPGFilterType != 0 && Info.ADPDCLAppStream.FilteredData != null && Info.ADPDCLAppStream.FilteredData.Count != 0)
            {
                UnitData unitData = Info.ADPDCLAppStream.FilteredData.ElementAt(0);
                ADPDCL1_FLTD_D = unitData.Adpddata_D;
                ADPDCL1_FLTD_S = unitData.Adpddata_S;
                ADPDCL1_FLTD_L = unitData.Adpddata_L;
            }

            if (currentPacket.Channel_num == 1)
            {
                // The flag is cleared here, so the file is created and its header lines written
                // only once until something sets the flag again.
                if (is_adpdcl_initial)
                {
                    slot_check[0] = true;
                    is_adpdcl_initial = false;//this flag is written to rewrite csv file each time disable_eda (ory) streaming is done.
                    // Impulse mode gets its own file name suffix and a single Impulse column
                    // header instead of the per-channel header.
                    if (currentPacket.impulseMode == 1)
                    {
                        ADPDCL1_Info.FileCsvWrite = GetFileStreamObject(output_csv_path, Packet_nameA + "_Impulse");
                        impulseMode_check[0] = true;
                    }
                    else
                    {
                        ADPDCL1_Info.FileCsvWrite = GetFileStreamObject(output_csv_path, Packet_nameA + "Channel1");
                        impulseMode_check[0] = false;
                    }
                    DataTimeWriter(ADPDCL1_Info);
                    ADPDCL1_Info.FileCsvWrite.WriteLine(formatArg_1, "", "SLOT A");
                    ADPDCL1_Info.FileCsvWrite.WriteLine(formatArg_1, "", "Ch1");

                    // With Qoffset enabled, non-impulse files use the header variant that includes
                    // the Qoffset columns.
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (currentPacket.impulseMode == 1)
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
                        if (currentPacket.impulseMode == 1)
                        {
                            ADPDCL1_Info.FileCsvWrite.WriteLine(formatArg_1, "Epoch Delta TS", "Impulse");
                        }
                        else
                        {
                            Channel1WriterHeader(ADPDCL1_Info);
                        }
                    }
                }
                // The sequence number comes from entry 0 and the timestamp from entry 1, so every
                // row written for this packet shares that one timestamp.
                currentPacket = Info.ADPDCLAppStream.ADPDCL.ElementAt(0);
                int sq_no = Convert.ToInt32(currentPacket.seqno);

                currentPacket = Info.ADPDCLAppStream.ADPDCL.ElementAt(1);
                double ts = Convert.ToDouble(currentPacket.timestamp);

                if (currentPacket.impulseMode == 1)
                {
                    // A previous timestamp of 0 means no packet has been seen yet, so the gap
                    // check is skipped and the difference keeps its earlier value. Example:
                    // previous sequence 10 and current 13 give a difference of 3, which adds 2 to
                    // the lost count.
                    if (adpdSlotA_PrevTS != 0)
                    {
                        ts_diff_adpd_slotA = ts - adpdSlotA_PrevTS;
                        adpdPacketDiff = sq_no - adpdA_PrevPacket;

                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotA_Packetlost = adpdSlotA_Packetlost + (adpdPacketDiff - 1);
                        }
                    }

                    // Called for every packet, including the first, when the difference still
                    // holds whatever value the field already had.
                    TickCalculation(ts, ts_diff_adpd_slotA);

                    var epochDelta = ParseM2M2headerClass.GetEpochDeltaTime(ts);
                    string inputString = "";

                    // i walks the sample entries from index 2 across all rows, and j marks where
                    // the current row started. Example: with sample_num 2 and impulseSize 3, row
                    // one takes entries 2 to 4 and row two takes entries 5 to 7.
                    int i = 2, j;
                    // A null sample count makes this comparison false, so no rows are written.
                    for (int k = 0; k < ADPDCLAppStream_sampling_num; k++)
                    {
                        j = i;
                        inputString = String.Format("{0,5},\t", epochDelta);
                        ADPDCL1_Info.FileCsvWrite.Write(inputString);
                        inputString = "";
                        for (; i < j + impulseSize; i++)
                        {
                            // Ends the row early when the list runs out, so a short packet yields
                            // a shorter row instead of an exception.
                            if (i >= Info.ADPDCLAppStream.ADPDCL.Count)
                            {
                                break;
                            }

                            currentPacket = Info.ADPDCLAppStream.ADPDCL.ElementAt(i);
                            inputString += currentPacket.adpddata_I + ",\t";
                        }
                        // Each row keeps its trailing separator before the newline.
                        ADPDCL1_Info.FileCsvWrite.Write(inputString + Environment.NewLine);
                    }
                    // The impulse path stores this packet's timestamp and sequence number, so the
                    // next packet's gap check compares against this one.
                    adpdSlotA_PrevTS = ts;
                    adpdA_PrevPacket = sq_no;
                    return;
                }
                // The non-impulse path writes one row per sample entry, from index 2 to the end of
                // the list.
                for (int i = 2; i < Info.ADPDCLAppStream.ADPDCL.Count; i++)
                {
                    currentPacket = Info.ADPDCLAppStream.ADPDCL.ElementAt(i);

                    // Extra values are taken at i - 2, so each list that is present must have at
                    // least as many entries as there are samples, or ElementAt throws.
                    if (PMSystemClass.QoffsetStatus == 1 && Info.ADPDCLAppStream.Qoffset != null && Info.ADPDCLAppStream.Qoffset.Count != 0)
                    {
                        Qoffset qoffset = Info.ADPDCLAppStream.Qoffset.ElementAt(i - 2);
                        ADPDCL1_Qoffset_D = qoffset.QoffsetD;
                        ADPDCL1_Qoffset_S = qoffset.QoffsetS;
                        ADPDCL1_Qoffset_L = qoffset.QoffsetL;
                    }

                    // Unit data depends on the ECG unit type setting. When that setting is off or
                    // the list is null, the zero defaults are written.
                    if (CommonLogSystem.ECGUnitType != 0 && Info.ADPDCLAppStream.UnitData != null)
                    {
                        UnitData unitData = Info.ADPDCLAppStream.UnitData.ElementAt(i - 2);
                        ADPDCL1_UnitData_D = unitData.Adpddata_D;
                        ADPDCL1_UnitData_S = unitData.Adpddata_S;
                        ADPDCL1_UnitData_L = unitData.Adpddata_L;
                    }

                    if (CommonLogSystem.PPGFilterType != 0 && Info.ADPDCLAppStream.FilteredData != null && Info.ADPDCLAppStream.FilteredData.Count != 0)
                    {
                        UnitData unitData = Info.ADPDCLAppStream.FilteredData.ElementAt(i - 2);
                        ADPDCL1_FLTD_D =unitData.Adpddata_D;
                        ADPDCL1_FLTD_S = unitData.Adpddata_S;
                        ADPDCL1_FLTD_L =unitData.Adpddata_L;
                    }
                    // The previous timestamp and sequence number are updated after every sample.
                    // Only the first sample of a packet therefore measures the gap from the prior
                    // packet, and later samples in the same packet get a difference of 0 and add
                    // no losses.
                    if (adpdSlotA_PrevTS != 0)
                    {
                        ts_diff_adpd_slotA = ts - adpdSlotA_PrevTS;
                        adpdPacketDiff = sq_no - adpdA_PrevPacket;

                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotA_Packetlost = adpdSlotA_Packetlost + (adpdPacketDiff - 1);
                        }
                    }

                    TickCalculation(ts, ts_diff_adpd_slotA);
                    var epochDelta = ParseM2M2headerClass.GetEpochDeltaTime(ts);
                    // Every sample of the packet gets the same epoch delta, together with its raw
                    // D, S and L values and whichever extra values were loaded above.
                    Channel1Writer(ADPDCL1_Info, epochDelta, currentPacket.adpddata_D, currentPacket.adpddata_S, currentPacket.adpddata_L, ADPDCL1_Qoffset_D,
                        ADPDCL1_Qoffset_S, ADPDCL1_Qoffset_L, ADPDCL1_UnitData_D, ADPDCL1_UnitData_S, ADPDCL1_UnitData_L, ADPDCL1_UnitData_I, ADPDCL1_FLTD_D,ADPDCL1_FLTD_S, ADPDCL1_FLTD_L);

                    adpdSlotA_PrevTS = ts;
                    adpdA_PrevPacket = sq_no;
                }
                return;
            }
            else if (currentPacket.Channel_num == 2)
            {
                // Channel 2 has its own flag, writer and previous-state fields, so its timing and
                // loss counts are tracked apart from channel 1.
                if (is_adpdcl_initial1)
                {
                    channel2_check[0] = true;
                    is_adpdcl_initial1 = false;//this flag is written to rewrite csv file each time disable_eda (ory) streaming is done.
                    ADPDCL1a_Info.FileCsvWrite = GetFileStreamObject(output_csv_path, Packet_nameA + "Channel2");  //ADPDCL1 a file object for csv wri
                    DataTimeWriter(ADPDCL1a_Info); //CSV File Writing
                    ADPDCL1a_Info.FileCsvWrite.WriteLine(formatArg_1, "", "SLOT A");
                    ADPDCL1a_Info.FileCsvWrite.WriteLine(formatArg_1, "", "Ch2");
                    Channel2WriterHeader(ADPDCL1a_Info);
                }

                currentPacket = Info.ADPDCLAppStream.ADPDCL.ElementAt(0);
                int sq_no = Convert.ToInt32(currentPacket.seqno);
                currentPacket = Info.ADPDCLAppStream.ADPDCL.ElementAt(1);
                double ts = Convert.ToDouble(currentPacket.timestamp);

                for (int i = 2; i < Info.ADPDCLAppStream.ADPDCL.Count; i++)
                {

                    // Qoffset values for channel 2 are read at i - 2 whenever Qoffset is on and
                    // the list is not null.
                    if (PMSystemClass.QoffsetStatus == 1 && Info.ADPDCLAppStream.Qoffset != null)
                    {
                        Qoffset qoffset = Info.ADPDCLAppStream.Qoffset.ElementAt(i - 2);
                        ADPDCL1_Qoffset_D = qoffset.QoffsetD;
                        ADPDCL1_Qoffset_S = qoffset.QoffsetS;
                        ADPDCL1_Qoffset_L = qoffset.QoffsetL;
                    }

                    if (CommonLogSystem.ECGUnitType != 0 && Info.ADPDCLAppStream.UnitData != null)
                    {
                        UnitData unitData = Info.ADPDCLAppStream.UnitData.ElementAt(i - 2);
                        ADPDCL1_UnitData_D = unitData.Adpddata_D;
                        ADPDCL1_UnitData_S = unitData.Adpddata_S;
                        ADPDCL1_UnitData_L = unitData.Adpddata_L;
                    }

                    if (CommonLogSystem.PPGFilterType != 0 && Info.ADPDCLAppStream.FilteredData != null && Info.ADPDCLAppStream.FilteredData.Count != 0)
                    {
                        UnitData unitData = Info.ADPDCLAppStream.FilteredData.ElementAt(i - 2);
                        ADPDCL1_FLTD_D = unitData.Adpddata_D;
                        ADPDCL1_FLTD_S = unitData.Adpddata_S;
                        ADPDCL1_FLTD_L = unitData.Adpddata_L;
                    }
                    currentPacket = Info.ADPDCLAppStream.ADPDCL.ElementAt(i);

                    // The gap check uses the channel 2 history and the same per-sample update, so
                    // only the first sample of a packet sees a nonzero difference.
                    if (adpdSlotA_PrevTS_Ch2 != 0)
                    {
                        ts_diff_adpd_slotA_Ch2 = ts - adpdSlotA_PrevTS_Ch2;
                        adpdPacketDiff = sq_no - adpdA_PrevPacket_Ch2;

                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotA_Packetlost_Ch2 = adpdSlotA_Packetlost_Ch2 + (adpdPacketDiff - 1);
                        }
                    }

                    TickCalculation(ts, ts_diff_adpd_slotA_Ch2);

                    var epochDelta = ParseM2M2headerClass.GetEpochDeltaTime(ts);
                    Channel2Writer(ADPDCL1a_Info, epochDelta, currentPacket.adpddata_D, currentPacket.adpddata_S, currentPacket.adpddata_L, ADPDCL1_Qoffset_D,
                          ADPDCL1_Qoffset_S, ADPDCL1_Qoffset_L, ADPDCL1_UnitData_D, ADPDCL1_UnitData_S, ADPDCL1_UnitData_L, ADPDCL1_UnitData_I, ADPDCL1_FLTD_D,
                          ADPDCL1_FLTD_S, ADPDCL1_FLTD_L);

                    // Stored after each sample so that the next packet compares against this one.
                    adpdSlotA_PrevTS_Ch2 = ts;
                    adpdA_PrevPacket_Ch2 = sq_no;
                }
            }
        }
    }
}
