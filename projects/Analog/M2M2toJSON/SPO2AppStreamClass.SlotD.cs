/*
 * Parses one JSON line holding a slot D ADPD packet from the SpO2 app stream and appends its
 * samples as CSV rows, with one output file per channel. In the ADPDCL list, element 0 supplies
 * the sequence number, element 1 supplies the timestamp, channel number and impulse settings, and
 * the elements from index 2 onward are the samples. The first packet seen for a channel opens its
 * file and writes the header rows, guarded by one-shot flag fields; later calls reuse the stored
 * writer. Previous-timestamp and previous-packet fields carry over between calls so that gaps in
 * sequence numbers are added to a per-channel lost-packet counter. The optional Qoffset, UnitData
 * and FilteredData arrays fill extra columns when the matching global settings are non-zero.
 */
using LogHandlerSpO2;
using Newtonsoft.Json;
using System;
using System.Linq;
using static M2M2toJSON.ECGAppStreamClass;
using System.Dynamic;
using MathNet.Filtering;
using BiQuadFilter;

namespace M2M2toJSON
{
    public partial class SPO2AppStreamClass
    {
        // Function to Parse 
        public void Parse_ADPDCLAppStream4(string p_jsonline, string output_csv_path)
        {
            // Members absent from the JSON stay null after deserializing, so the null checks below
            // guard the optional arrays.
            RootObject_ADPDInfo rootObject_ADPD = JsonConvert.DeserializeObject<RootObject_ADPDInfo>(p_jsonline);

            // Element 1 holds the packet-level settings (impulse mode, impulse size, sample count,
            // channel); ElementAt throws if the list has fewer than two entries.
            ADPDCL adpdcl_PAD = rootObject_ADPD.SPO2AppStream.ADPDCL.ElementAt(1);

            // With impulse mode off this stays 0, and in impulse mode a size of 0 makes the inner
            // loop add no values, so each row would hold only the time column.
            int impulseSizeCount = 0;
            if (adpdcl_PAD.impulseMode == 1)
            {
                impulseSizeCount = (int)adpdcl_PAD.impulseSize;
            }
            // Nullable: if it is null, cnt < sample_num is false and the impulse branch writes no
            // rows.
            int? sample_num = adpdcl_PAD.sample_num;

            // Every column starts at 0, so the row writers receive zeros when a feature is off or
            // its data is absent; unitData_Qatn is never reassigned here and is always passed as
            // 0.
            double? QoffsetD = new double?(0);
            double? QoffsetS = new double?(0);
            double? QoffsetL = new double?(0);
            double? unitData_D = new double?(0);
            double? unitData_S = new double?(0);
            double? unitData_L = new double?(0);
            double? unitData_Qatn = new double?(0);
            double? unitTestData_D = new double?(0);
            double? unitTestData_S = new double?(0);
            double? unitTestData_L = new double?(0);

            // Preloads the first offset entry; the per-sample loops below replace it with entry
            // i-2 under the same conditions.
            if (PMSystemClass.QoffsetStatus == 1)
            {
                if (rootObject_ADPD.SPO2AppStream.Qoffset != null)
                {
                    if(rootObject_ADPD.SPO2AppStream.Qoffset.Count > 0)
                    {
                        Qoffset qoffsetdata = rootObject_ADPD.SPO2AppStream.Qoffset.ElementAt(0);
                        QoffsetD = qoffsetdata.QoffsetD;
                        QoffsetS = qoffsetdata.QoffsetS;
                        QoffsetL = qoffsetdata.QoffsetL;
                    }
                }
            }
            
            // Preloads the first filtered entry so the values are set before the loops, which then
            // take entry i-2 for each sample.
            if (CommonLogSystem.ECGFilterType != 0)
            {
                if (rootObject_ADPD.SPO2AppStream.FilteredData != null)
                {
                    if (rootObject_ADPD.SPO2AppStream.FilteredData.Count > 0)
                    {
                        UnitData unitdata = rootObject_ADPD.SPO2AppStream.FilteredData.ElementAt(0);
                      
                        unitTestData_D = unitdata.Adpddata_D;
                        unitTestData_S = unitdata.Adpddata_S;
                        unitTestData_L = unitdata.Adpddata_L;
                        
                    }
                }
            }
            // Channel_num selects the output: 1 writes through ADPDCL4_Info and 2 through
            // ADPDCL4a_Info; any other value writes nothing and leaves all counters unchanged.
            if (adpdcl_PAD.Channel_num == 1)
            {
                // Runs on the first channel 1 packet only; clearing the flag keeps the file from
                // being reopened and the header from being written twice. Index 3 of the check
                // arrays is the one this slot uses.
                if (is_adpdcl_initial4)
                {
                    slot_check[3] = true;
                    is_adpdcl_initial4 = false;

                    // The impulse mode of this first packet fixes the file name and header; later
                    // packets reuse the same file even if their mode differs.
                    if (adpdcl_PAD.impulseMode == 1)
                    {
                        ADPDCL4_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameD + "_Impulse");
                        impulseMode_check[3] = true;
                    }
                    else
                    {
                        ADPDCL4_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameD + "Channel1");
                        impulseMode_check[3] = false;
                    }

                    // Order matters: the date/time rows come first, then the slot and channel
                    // labels, then the column header.
                    DataTimeWriter(ADPDCL4_Info);

                    ADPDCL4_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT D");
                    ADPDCL4_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch1");

                    // Impulse mode writes the same two-column header whether or not offsets are
                    // on; only the non-impulse path picks the Qoffset header variant.
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (adpdcl_PAD.impulseMode == 1)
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
                        if (adpdcl_PAD.impulseMode == 1)
                        {
                            ADPDCL4_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Impulse");
                        }
                        else
                        {
                            Channel1WriterHeader(ADPDCL4_Info);
                        }       
                    }                                     
                }

                // Both per-packet values come from fixed positions: the sequence number from
                // element 0 and the timestamp from element 1.
                ADPDCL adpdcl = rootObject_ADPD.SPO2AppStream.ADPDCL.ElementAt(0);
                int packetNo = Convert.ToInt32(adpdcl.seqno);

                adpdcl = rootObject_ADPD.SPO2AppStream.ADPDCL.ElementAt(1);
                double timestampCurrentPacket = Convert.ToDouble(adpdcl.timestamp);


                if (adpdcl_PAD.impulseMode == 1)
                {
                    // A previous timestamp of 0 marks the first packet, so no gap is computed.
                    // Example: previous packet 10 and current 13 give a difference of 3, adding 2
                    // lost packets.
                    if (adpdSlotD_PrevTS != 0)
                    {
                        ts_diff_adpd_slotD = timestampCurrentPacket - adpdSlotD_PrevTS;
                        adpdPacketDiff = packetNo - adpdD_PrevPacket;

                        if ((adpdPacketDiff) > 1)
                        {
                            adpdSlotD_Packetlost += (adpdPacketDiff - 1);
                        }
                    }

                    // On the first packet this passes whatever difference the field already holds,
                    // since it was not updated above.
                    Common_Packetstructer.TickCalculation(new double?(timestampCurrentPacket), ts_diff_adpd_slotD);
                    adpdSlotD_PrevTS = new double?(timestampCurrentPacket);
                    adpdD_PrevPacket = packetNo;

                    // One epoch delta per packet; every impulse row in this packet gets the same
                    // time value.
                    double? Ref_DeltaTime_adpd = ParseM2M2headerClass.GetEpochDeltaTime(new double?(timestampCurrentPacket));
                                                           
                    string impulse_I = "";
                    // Samples start at element 2 and each row takes impulseSizeCount consecutive
                    // elements. Example: sample_num 2 and size 3 give row 1 from elements 2 to 4
                    // and row 2 from elements 5 to 7.
                    int index = 2;
                    int endindex = 0;
                    int cnt = 0;

                    while ((cnt < sample_num))
                    {
                        endindex = index;
                        impulse_I = string.Format("{0,5},\t", Ref_DeltaTime_adpd);
                        ADPDCL4_Info.FileCsvWrite.Write(impulse_I);                        
                        impulse_I = "";

                        while (index < (endindex + impulseSizeCount))
                        {
                            // When the list runs out the row ends early; any rows left still get
                            // written, each holding only its time value.
                            if (index >= rootObject_ADPD.SPO2AppStream.ADPDCL.Count)
                            {
                                break;
                            }

                            adpdcl = rootObject_ADPD.SPO2AppStream.ADPDCL.ElementAt(index);
                            impulse_I += adpdcl.adpddata_I + ",\t";
                          
                            index++;
                        }
                        ADPDCL4_Info.FileCsvWrite.Write(impulse_I + Environment.NewLine);                        
                        cnt++;
                    }
                }
                else
                {                                       
                    // Non-impulse mode: every element from index 2 is one sample, and the extra
                    // arrays are read at i-2 so that entry k pairs with sample element k+2.
                    for (int i = 2; i < rootObject_ADPD.SPO2AppStream.ADPDCL.Count; i++)
                    {
                        if (PMSystemClass.QoffsetStatus == 1)
                        {
                            if (rootObject_ADPD.SPO2AppStream.Qoffset != null && rootObject_ADPD.SPO2AppStream.Qoffset.Count != 0)
                            {
                                // Only emptiness is checked here, so ElementAt throws if the
                                // offset list has fewer entries than there are samples.
                                Qoffset qoffsetdata = rootObject_ADPD.SPO2AppStream.Qoffset.ElementAt(i-2);
                                QoffsetD = qoffsetdata.QoffsetD;
                                QoffsetS = qoffsetdata.QoffsetS;
                                QoffsetL = qoffsetdata.QoffsetL;
                            }
                        }
                        if (CommonLogSystem.ECGUnitType != 0)
                        {
                            // UnitData is checked for null only, not for length, before indexing.
                            if (rootObject_ADPD.SPO2AppStream.UnitData != null)
                            {
                                UnitData unitdata = rootObject_ADPD.SPO2AppStream.UnitData.ElementAt(i - 2);
                                unitData_D = unitdata.Adpddata_D;
                                unitData_S = unitdata.Adpddata_S;
                                unitData_L = unitdata.Adpddata_L;
                            }
                        }
                        if (CommonLogSystem.ECGFilterType != 0)
                        {
                            if (rootObject_ADPD.SPO2AppStream.FilteredData != null)
                            {
                                if (rootObject_ADPD.SPO2AppStream.FilteredData.Count > 0)
                                {
                                    UnitData unitdata = rootObject_ADPD.SPO2AppStream.FilteredData.ElementAt(i - 2);

                                    unitTestData_D = unitdata.Adpddata_D;
                                    unitTestData_S = unitdata.Adpddata_S;
                                    unitTestData_L = unitdata.Adpddata_L;

                                }
                            }
                        }
                        adpdcl = rootObject_ADPD.SPO2AppStream.ADPDCL.ElementAt(i);


                        // This check runs for each sample with the same packetNo and timestamp;
                        // after the first sample the fields below are updated, so later samples
                        // add no lost packets and set the time difference to 0. Example: 4 samples
                        // from packet 12 after packet 10 add 1 lost packet on the first sample
                        // only.
                        if (adpdSlotD_PrevTS != 0)
                        {
                           
                            ts_diff_adpd_slotD = timestampCurrentPacket - adpdSlotD_PrevTS;
                            adpdPacketDiff = packetNo - adpdD_PrevPacket;

                            if ((adpdPacketDiff) > 1)
                            {
                                adpdSlotD_Packetlost += (adpdPacketDiff - 1);
                            }
                           
                        }
                       
                        Common_Packetstructer.TickCalculation(new double?(timestampCurrentPacket), ts_diff_adpd_slotD);
                        // Every sample in the packet is written with this same epoch delta time.
                        double? Ref_DeltaTime_adpd = ParseM2M2headerClass.GetEpochDeltaTime(new double?(timestampCurrentPacket));
                        // Arguments follow the column order: raw D, S and L, then offsets, unit
                        // values, the Qatn value, and filtered values.
                        Channel1Writer(ADPDCL4_Info, Ref_DeltaTime_adpd, adpdcl.adpddata_D, adpdcl.adpddata_S, adpdcl.adpddata_L, QoffsetD, QoffsetS, QoffsetL, unitData_D, unitData_S, unitData_L, unitData_Qatn, unitTestData_D, unitTestData_S, unitTestData_L);                        
                        // Updating after the write is what makes the next sample or packet measure
                        // its gap from this one.
                        adpdSlotD_PrevTS = new double?(timestampCurrentPacket);
                        adpdD_PrevPacket = packetNo;
                    }
                }
            }
            else if (adpdcl_PAD.Channel_num == 2)
            {
                // Channel 2 keeps its own flag, file, previous timestamp, previous packet and lost
                // counter, but shares the adpdPacketDiff field with channel 1; it has no impulse
                // handling.
                if (is_adpdcl_initial4a)
                {
                    channel2_check[3] = true;
                    is_adpdcl_initial4a = false;
                    // The header here is always the Channel2 layout, with no Qoffset variant.
                    ADPDCL4a_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameD + "Channel2");

                    DataTimeWriter(ADPDCL4a_Info);

                    ADPDCL4a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT D");
                    ADPDCL4a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch2");

                    Channel2WriterHeader(ADPDCL4a_Info);
                }
                ADPDCL adpdcl = rootObject_ADPD.SPO2AppStream.ADPDCL.ElementAt(0);
                int packetNo = Convert.ToInt32(adpdcl.seqno);

                adpdcl = rootObject_ADPD.SPO2AppStream.ADPDCL.ElementAt(1);
                double timestampCurrentPacket = Convert.ToDouble(adpdcl.timestamp);

                // Same per-sample reading as channel 1: element i is the sample and the extra
                // arrays are read at i-2.
                for (int i = 2; i < rootObject_ADPD.SPO2AppStream.ADPDCL.Count; i++)
                {
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (rootObject_ADPD.SPO2AppStream.Qoffset != null && rootObject_ADPD.SPO2AppStream.Qoffset.Count != 0)
                        {
                            Qoffset qoffsetdata = rootObject_ADPD.SPO2AppStream.Qoffset.ElementAt(i - 2);
                            QoffsetD = qoffsetdata.QoffsetD;
                            QoffsetS = qoffsetdata.QoffsetS;
                            QoffsetL = qoffsetdata.QoffsetL;
                        }
                    }
                    if (CommonLogSystem.ECGUnitType != 0)
                    {
                        if (rootObject_ADPD.SPO2AppStream.UnitData != null)
                        {
                            UnitData unitdata = rootObject_ADPD.SPO2AppStream.UnitData.ElementAt(i - 2);
                            unitData_D = unitdata.Adpddata_D;
                            unitData_S = unitdata.Adpddata_S;
                            unitData_L = unitdata.Adpddata_L;
                        }
                    }

                    if (CommonLogSystem.ECGFilterType != 0)
                    {
                        if (rootObject_ADPD.SPO2AppStream.FilteredData != null)
                        {
                            if (rootObject_ADPD.SPO2AppStream.FilteredData.Count > 0)
                            {
                                UnitData unitdata = rootObject_ADPD.SPO2AppStream.FilteredData.ElementAt(i - 2);
                                unitTestData_D = unitdata.Adpddata_D;
                                unitTestData_S = unitdata.Adpddata_S;
                                unitTestData_L = unitdata.Adpddata_L;

                            }
                        }
                    }
                    adpdcl = rootObject_ADPD.SPO2AppStream.ADPDCL.ElementAt(i);

                    // Uses the channel 2 previous values, so gaps are counted separately from
                    // channel 1; as on channel 1, only the first sample of a packet can add lost
                    // packets.
                    if (adpdSlotD_PrevTS_Ch2 != 0)
                    {
                        ts_diff_adpd_slotD_Ch2 = timestampCurrentPacket - adpdSlotD_PrevTS_Ch2;
                        adpdPacketDiff = packetNo - adpdD_PrevPacket_Ch2;
                      
                        if ((adpdPacketDiff) > 1)
                        {
                            adpdSlotD_Packetlost_Ch2 += (adpdPacketDiff - 1);
                        }

                    }
                    Common_Packetstructer.TickCalculation(new double?(timestampCurrentPacket), ts_diff_adpd_slotD_Ch2);

                    double? Ref_DeltaTime_adpd = ParseM2M2headerClass.GetEpochDeltaTime(new double?(timestampCurrentPacket));

                    Channel2Writer(ADPDCL4a_Info, Ref_DeltaTime_adpd, adpdcl.adpddata_D, adpdcl.adpddata_S, adpdcl.adpddata_L, QoffsetD, QoffsetS, QoffsetL, unitData_D, unitData_S, unitData_L, unitData_Qatn, unitTestData_D, unitTestData_S, unitTestData_L);
                    // Stored after writing so the next sample or packet compares against this
                    // packet.
                    adpdSlotD_PrevTS_Ch2 = new double?(timestampCurrentPacket);
                    adpdD_PrevPacket_Ch2 = packetNo;                  
                }                
            }
        }     
    }
}
