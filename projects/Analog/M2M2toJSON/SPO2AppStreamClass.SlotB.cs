/*
 * Reads one JSON line holding an SPO2 app stream packet and appends its slot B samples to
 * per-channel CSV files. In the ADPDCL list, element 0 supplies the sequence number and element 1
 * supplies the timestamp, impulse settings, sample count and channel number; sample data starts at
 * index 2. The first packet seen for a channel creates that channel's file and writes its
 * date/time, slot, channel and column headers. First-packet flags, previous timestamp and sequence
 * number, and packet-lost counters live in class fields that persist across calls, so packets must
 * be passed in stream order. When global settings enable them, the Qoffset, UnitData and
 * FilteredData lists are read at the sample's index minus 2.
 */
using LogHandlerSpO2;
using M2M2toJSON;
using System;
using System.Linq;
using System.Numerics;
using Newtonsoft.Json;


namespace M2M2toJSON
{
    public partial class SPO2AppStreamClass
    {
        #region public
        public void Parse_ADPDCLAppStream2(String p_jsonline, String output_csv_path)
        {
            // Deserialize the JSON file to Object converted into CSV
            var RootObject = JsonConvert.DeserializeObject<RootObject_ADPDInfo>(p_jsonline);
            // Element 1 is the header element: impulse mode, impulse size, sample count, channel
            // number and timestamp are all read from it.
            var obj_adpddata = RootObject.SPO2AppStream.ADPDCL.ElementAt(1);

            short? impulseMode = obj_adpddata.impulseMode;
            // Stays 0 unless impulse mode is 1; in impulse mode it is the number of ADPDCL
            // elements written on each CSV row.
            int impulsePointer = 0;

            if(impulseMode ==1)
            {
                impulsePointer = (int)obj_adpddata.impulseSize;
            }

            // Nullable; if it is null, the lifted comparison in the impulse loop is false, so no
            // impulse rows are written.
            int? SampleCnt = obj_adpddata.sample_num;

            // check offset
            double? qoffsetData_DA_1 = 0;
            // These offsets stay 0, and are passed as 0 to the writer, when the status is not
            // CHECKED or the Qoffset list is null or empty.
            double? qoffsetData_SA_1 = 0;
            double? qoffsetData_LA_1 = 0;

            if (PMSystemClass.QoffsetStatus == (int)PMSystemClass.CheckStatus.CHECKED)
            {
                if (RootObject.SPO2AppStream.Qoffset != null)
                {
                    if (RootObject.SPO2AppStream.Qoffset.Count != 0)
                    {
                        var objQoffset = RootObject.SPO2AppStream.Qoffset.ElementAt(0);
                        qoffsetData_DA_1 = objQoffset.QoffsetD;
                        qoffsetData_SA_1 = objQoffset.QoffsetS;
                        qoffsetData_LA_1 = objQoffset.QoffsetL;

                    }
                }
            }
            // check unit data
            double? enabledData_1val_adpddatAADPDCL = 0;
            // These stay 0 unless the unit type is non-zero and UnitData is present.
            double? enabledData_2val_adpddatAADPDCL = 0;
            double? enabledData_3val_adpddatAADPDCL = 0;


            // check filter
            double? UnitData_1value_A = 0;

            // UnitData_1value_A is never reassigned here, so every writer call receives 0 for it.
            double? UnitData_1value_B = 0;
            double? UnitData_2value_B = 0;
            double? UnitData_3value_B = 0;
            

            // check filter
            if (CommonLogSystem.ECGFilterType != 0)
            {
                // The filtered values are taken from element 0 here and replaced per sample in the
                // loops below whenever the same conditions hold.
                if (RootObject.SPO2AppStream.FilteredData != null)
                {
                    
                    if (RootObject.SPO2AppStream.FilteredData.Count != 0)
                    {
                        var objFilter_1 = RootObject.SPO2AppStream.FilteredData.ElementAt(0);
                        UnitData_1value_B = objFilter_1.Adpddata_D;
                        UnitData_2value_B = objFilter_1.Adpddata_S;
                        UnitData_3value_B = objFilter_1.Adpddata_L;

                    }
                }

                
            }

            // Only channel numbers 1 and 2 are handled; any other value writes nothing and leaves
            // all state unchanged.
            if (RootObject.SPO2AppStream.ADPDCL.ElementAt(1).Channel_num == 1)
            {
                // The header block runs once per channel-1 stream, after which the flag is cleared
                // and later packets only append rows.
                if (is_adpdcl_initial2)
                {
                    slot_check[1] = true;
                    is_adpdcl_initial2 = false;
                    if (impulseMode == 1)
                    {
                        // The file name suffix is fixed by the impulse mode of the first packet;
                        // later packets keep writing to that same file even if their mode differs.
                        ADPDCL2_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameB + "_Impulse");
                        impulseMode_check[1] = true;
                    }
                    else
                    {
                        ADPDCL2_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameB + "Channel1");
                        impulseMode_check[1] = false;
                    }
                    DataTimeWriter(ADPDCL2_Info);

                    // slot header
                    ADPDCL2_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT B");

                    // channel header
                    ADPDCL2_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch1");
                    // Impulse files get a two-column header whatever the offset status; otherwise
                    // the offset status chooses between the two channel-1 header writers.
                    if (PMSystemClass.QoffsetStatus == (int)PMSystemClass.CheckStatus.CHECKED)
                    {
                        if (impulseMode == 1)
                        {
                            ADPDCL2_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Impulse");
                        }
                        else
                        {
                            Channel1WriterHeaderQoffset(ADPDCL2_Info);
                        }

                    }
                    else
                    {
                        if (impulseMode == 1)
                        {
                            ADPDCL2_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Impulse");
                        }
                        else
                        {
                            Channel1WriterHeader(ADPDCL2_Info);
                        }
                    }

                }

                // The sequence number and timestamp are read once, so every sample in the packet
                // shares the same seqnum and epoch_time.
                obj_adpddata = RootObject.SPO2AppStream.ADPDCL.ElementAt(0);
                int seqnum = Convert.ToInt32(obj_adpddata.seqno);

                obj_adpddata = RootObject.SPO2AppStream.ADPDCL.ElementAt(1);
                double epoch_time = Convert.ToDouble(obj_adpddata.timestamp);

                if (impulseMode == 1)
                {
                    // A previous timestamp of 0 marks the first packet, so no difference is
                    // computed and ts_diff_adpd_slotB keeps its earlier value. For example, a
                    // previous sequence number of 10 and a current one of 13 give a difference of
                    // 3, which adds 2 lost packets; repeated or backward numbers add nothing.
                    if (adpdSlotB_PrevTS != 0)
                    {
                        ts_diff_adpd_slotB = epoch_time - adpdSlotB_PrevTS;
                        adpdPacketDiff = seqnum - adpdB_PrevPacket;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotB_Packetlost = adpdSlotB_Packetlost + (adpdPacketDiff - 1);
                        }
                    }

                    // In impulse mode the tick calculation and the previous-value update happen
                    // once per packet, before any rows are written.
                    Common_Packetstructer.TickCalculation(epoch_time, ts_diff_adpd_slotB);
                    adpdSlotB_PrevTS = epoch_time;
                    adpdB_PrevPacket = seqnum;

                    double? epoch_delta = ParseM2M2headerClass.GetEpochDeltaTime(epoch_time);

                    string csv_string = "";
                    // Datapointstart skips the two header elements and is not reset between rows,
                    // so each row continues where the previous row stopped.
                    int Datapointstart = 2;
                    int DataPointEnd = 0;


                    for (int sample = 0; sample < SampleCnt; sample++)
                    {
                        DataPointEnd = Datapointstart;
                        csv_string = string.Format("{0,5},\t", epoch_delta);
                        // print the epoch delta time
                        ADPDCL2_Info.FileCsvWrite.Write(csv_string);

                        csv_string = "";
                        // The loop ends early at the end of the list, so a short packet gives
                        // short or empty rows. For example, with impulseSize 3 and 7 elements, row
                        // 1 holds elements 2–4, row 2 holds 5–6, and row 3 holds only the time. An
                        // impulse size of 0 gives time-only rows.
                        for (; Datapointstart < (DataPointEnd + impulsePointer); Datapointstart++)
                        {
                            if (Datapointstart >= RootObject.SPO2AppStream.ADPDCL.Count)
                            {
                                break;
                            }
                            obj_adpddata = RootObject.SPO2AppStream.ADPDCL.ElementAt(Datapointstart);
                            csv_string = csv_string + obj_adpddata.adpddata_I + ",\t";
                        }

                        ADPDCL2_Info.FileCsvWrite.Write(csv_string + Environment.NewLine);

                    }
                }
                else
                {
                    // Outside impulse mode, one CSV row is written for each element from index 2
                    // onward; sample_num is not consulted.
                    for (int adpdDCLsample = 2; adpdDCLsample < RootObject.SPO2AppStream.ADPDCL.Count; adpdDCLsample++)
                    {


                        // check status and export qoffset
                        if (PMSystemClass.QoffsetStatus == (int)PMSystemClass.CheckStatus.CHECKED)
                        {
                            if (RootObject.SPO2AppStream.Qoffset != null && RootObject.SPO2AppStream.Qoffset.Count != 0)
                            {
                                // An empty offset list is skipped; a short one throws here when the status
                                // is CHECKED.
                                var objQoffset = RootObject.SPO2AppStream.Qoffset.ElementAt(adpdDCLsample - 2);
                                qoffsetData_DA_1 = objQoffset.QoffsetD;
                                qoffsetData_SA_1 = objQoffset.QoffsetS;
                                qoffsetData_LA_1 = objQoffset.QoffsetL;

                            }
                        }

                        // Unit data
                        if (CommonLogSystem.ECGUnitType != 0)
                        {
                            if (RootObject.SPO2AppStream.UnitData != null)
                            {
                                // UnitData is not checked for a zero count; ElementAt throws
                                // ArgumentOutOfRangeException if it has fewer entries than the
                                // packet has samples.
                                var objUnitdata = RootObject.SPO2AppStream.UnitData.ElementAt(adpdDCLsample - 2);
                                enabledData_1val_adpddatAADPDCL = objUnitdata.Adpddata_D;
                                enabledData_2val_adpddatAADPDCL = objUnitdata.Adpddata_S;
                                enabledData_3val_adpddatAADPDCL = objUnitdata.Adpddata_L;
                            }
                        }

                        if (CommonLogSystem.ECGFilterType != 0)
                        {
                            if (RootObject.SPO2AppStream.FilteredData != null)
                            {

                                if (RootObject.SPO2AppStream.FilteredData.Count != 0)
                                {
                                    // FilteredData is indexed in step with the samples, so a
                                    // shorter non-empty list throws here.
                                    var objFilter_1 = RootObject.SPO2AppStream.FilteredData.ElementAt(adpdDCLsample - 2);
                                    UnitData_1value_B = objFilter_1.Adpddata_D;
                                    UnitData_2value_B = objFilter_1.Adpddata_S;
                                    UnitData_3value_B = objFilter_1.Adpddata_L;

                                }
                            }


                        }


                        obj_adpddata = RootObject.SPO2AppStream.ADPDCL.ElementAt(adpdDCLsample);

                        // The previous timestamp and sequence number are set to this packet's
                        // values at the end of each iteration. Only the first sample is compared
                        // with the previous packet; from the second sample on, the difference in
                        // sequence numbers and timestamps is 0, so no loss is added.
                        if (adpdSlotB_PrevTS != 0)
                        {
                            ts_diff_adpd_slotB = epoch_time - adpdSlotB_PrevTS;
                            adpdPacketDiff = seqnum - adpdB_PrevPacket;
                            if (adpdPacketDiff > 1)
                            {
                                adpdSlotB_Packetlost = adpdSlotB_Packetlost + (adpdPacketDiff - 1);
                            }
                        }

                        Common_Packetstructer.TickCalculation(epoch_time, ts_diff_adpd_slotB);

                        // Every sample of the packet passes the same epoch_time here.
                        double? epoch_delta = ParseM2M2headerClass.GetEpochDeltaTime(epoch_time);

                        // Arguments go in a fixed order: raw D/S/L values, then the three offsets,
                        // the three unit values, the A value, and the three filtered values.
                        Channel1Writer(ADPDCL2_Info, epoch_delta, obj_adpddata.adpddata_D, obj_adpddata.adpddata_S, obj_adpddata.adpddata_L,

                                    qoffsetData_DA_1, qoffsetData_SA_1, qoffsetData_LA_1,

                                    enabledData_1val_adpddatAADPDCL, enabledData_2val_adpddatAADPDCL, enabledData_3val_adpddatAADPDCL,

                                    UnitData_1value_A,

                                    UnitData_1value_B, UnitData_2value_B, UnitData_3value_B

                                   );


                        

                        
                        adpdSlotB_PrevTS = epoch_time;
                        adpdB_PrevPacket = seqnum;
                    }
                }

            }
            else if (RootObject.SPO2AppStream.ADPDCL.ElementAt(1).Channel_num == 2)
            {
                // Channel 2 has its own first-packet flag, file, previous timestamp, previous
                // sequence number and lost counter; only adpdPacketDiff is shared with channel 1.
                // Impulse mode is not checked here, so channel-2 packets always use the
                // per-element path.
                if (is_adpdcl_initial2a)
                {

                    channel2_check[1] = true;
                    is_adpdcl_initial2a = false;
                    // Channel 2 always uses the "Channel2" suffix and a single header writer, with
                    // no impulse or offset variant.
                    ADPDCL2a_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameB + "Channel2");

                    DataTimeWriter(ADPDCL2a_Info);

                    // slot header
                    ADPDCL2a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT B");

                    // channel header
                    ADPDCL2a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch2");
                    Channel2WriterHeader(ADPDCL2a_Info);

                }

                obj_adpddata = RootObject.SPO2AppStream.ADPDCL.ElementAt(0);
                int seqnum = Convert.ToInt32(obj_adpddata.seqno);

                obj_adpddata = RootObject.SPO2AppStream.ADPDCL.ElementAt(1);
                double epoch_time = Convert.ToDouble(obj_adpddata.timestamp);

                // Each element from index 2 onward becomes one row, with the same per-index
                // lookups into Qoffset, UnitData and FilteredData as in channel 1.
                for (int adpdDCLsample_ch2 = 2; adpdDCLsample_ch2 < RootObject.SPO2AppStream.ADPDCL.Count; adpdDCLsample_ch2++)
                {

                    // check status and export qoffset

                    if (PMSystemClass.QoffsetStatus == (int)PMSystemClass.CheckStatus.CHECKED)
                    {
                        if (RootObject.SPO2AppStream.Qoffset != null && RootObject.SPO2AppStream.Qoffset.Count != 0)
                        {
                            // A non-empty Qoffset list with fewer entries than samples throws here
                            // when the status is CHECKED.
                            var objQoffset = RootObject.SPO2AppStream.Qoffset.ElementAt(adpdDCLsample_ch2 - 2);
                            qoffsetData_DA_1 = objQoffset.QoffsetD;
                            qoffsetData_SA_1 = objQoffset.QoffsetS;
                            qoffsetData_LA_1 = objQoffset.QoffsetL;
                            
                        }
                    }

                    // Unit data
                    if (CommonLogSystem.ECGUnitType != 0)
                    {
                        if (RootObject.SPO2AppStream.UnitData != null)
                        {
                            // As in channel 1, an empty or short UnitData list throws when the
                            // unit type is non-zero.
                            var objUnitdata = RootObject.SPO2AppStream.UnitData.ElementAt(adpdDCLsample_ch2 - 2);
                            enabledData_1val_adpddatAADPDCL = objUnitdata.Adpddata_D;
                            enabledData_2val_adpddatAADPDCL = objUnitdata.Adpddata_S;
                            enabledData_3val_adpddatAADPDCL = objUnitdata.Adpddata_L;
                        }
                    }

                    // filter data
                    if (CommonLogSystem.ECGFilterType != 0)
                    {
                        if (RootObject.SPO2AppStream.FilteredData != null)
                        {

                            if (RootObject.SPO2AppStream.FilteredData.Count != 0)
                            {
                                var objFilter_1 = RootObject.SPO2AppStream.FilteredData.ElementAt(adpdDCLsample_ch2 - 2);
                                UnitData_1value_B = objFilter_1.Adpddata_D;
                                UnitData_2value_B = objFilter_1.Adpddata_S;
                                UnitData_3value_B = objFilter_1.Adpddata_L;

                            }
                        }


                    }

                    obj_adpddata = RootObject.SPO2AppStream.ADPDCL.ElementAt(adpdDCLsample_ch2);

                    // Loss is counted against channel 2's own previous sequence number, and only
                    // on the first sample of each packet, because the previous values are
                    // overwritten at the end of every iteration.
                    if (adpdSlotB_PrevTS_Ch2 != 0)
                    {
                        ts_diff_adpd_slotB_Ch2 = epoch_time - adpdSlotB_PrevTS_Ch2;
                        adpdPacketDiff = seqnum - adpdB_PrevPacket_Ch2;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotB_Packetlost_Ch2 = adpdSlotB_Packetlost_Ch2 + (adpdPacketDiff - 1);
                        }
                    }

                    Common_Packetstructer.TickCalculation(epoch_time, ts_diff_adpd_slotB_Ch2);

                    double? epoch_delta = ParseM2M2headerClass.GetEpochDeltaTime(epoch_time);

                    Channel2Writer(ADPDCL2a_Info, epoch_delta, obj_adpddata.adpddata_D, obj_adpddata.adpddata_S, obj_adpddata.adpddata_L,

                                    qoffsetData_DA_1, qoffsetData_SA_1, qoffsetData_LA_1,

                                    enabledData_1val_adpddatAADPDCL, enabledData_2val_adpddatAADPDCL, enabledData_3val_adpddatAADPDCL,

                                    UnitData_1value_A,

                                    UnitData_1value_B, UnitData_2value_B, UnitData_3value_B

                                   );


                    
                    // These assignments keep the channel-2 state current after each row, so the
                    // next packet's first sample is compared with this packet's timestamp and
                    // sequence number.
                    adpdSlotB_PrevTS_Ch2 = epoch_time;
                    adpdB_PrevPacket_Ch2 = seqnum;
                }
            }
        }



        #endregion
    }
}
