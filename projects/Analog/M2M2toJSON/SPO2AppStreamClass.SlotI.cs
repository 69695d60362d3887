using LogHandlerSpO2;
using System;
using System.Linq;
using Newtonsoft.Json;
using System.Numerics;
using CsvHelper;
using System.ComponentModel.Composition.Hosting;
using System.Xml.Serialization;

#region M2M2toJSONConvertion

namespace M2M2toJSON
{
    public partial class SPO2AppStreamClass
    {
        /// <summary>
        /// Parses one packet and appends its samples; output_csv_path is used only when a channel's
        /// file is first opened. Packets whose Channel_num is neither 1 nor 2 write nothing.
        /// </summary>
        public void Parse_ADPDCLAppStream9(string p_jsonline, string output_csv_path)
        {
            RootObject_ADPDInfo print_list = JsonConvert.DeserializeObject<RootObject_ADPDInfo>(p_jsonline);
            // ElementAt(1) needs at least two ADPDCL entries; with fewer it throws
            // ArgumentOutOfRangeException. This settings entry decides the channel and mode for
            // the whole packet.
            ADPDCL temp_data_single = print_list.SPO2AppStream.ADPDCL.ElementAt(1);
            var temp_impulseMode = temp_data_single.impulseMode;

            int impulse_Start = 0;
            int? numRow = 0;
            
            // A null impulseMode compares unequal to 1, so only an explicit 1 selects impulse
            // mode. In that case impulseSize must be set, since .Value on null throws
            // InvalidOperationException. impulse_Start is the number of values written per impulse
            // row.
            if ((temp_impulseMode ?? null) == 1) {

                impulse_Start = temp_data_single.impulseSize.Value;
            }



            // sample_num is the impulse row count; if it is null, the row loop condition is false
            // and no impulse rows are written.
            numRow = temp_data_single.sample_num;                                    

            // These defaults carry into rows when the matching list is absent or its setting is
            // off. qoffsetD_status is never changed here, so 0 is always passed to the writers.
            double? qoffsetD = 0, qoffsetS = 0, qoffsetL = 0, qoffsetD_status = 0;
            double? unitD_DC = 0, unitS_DC = 0, unitL_DC = 0;
            double? Adpd_filterData_D = 0, Adpd_filterData_S = 0, Adpd_filterData_L = 0;
            

            // Seeds the offsets from the first Qoffset entry whatever QoffsetStatus is. In the
            // per-sample loop, the sample's own entry replaces them when QoffsetStatus is 1. An
            // empty non-null list makes ElementAt(0) throw.
            if (print_list.SPO2AppStream.Qoffset != null)
            {
                Qoffset constantData = print_list.SPO2AppStream.Qoffset.ElementAt(0);
                qoffsetD = constantData.QoffsetD;
                qoffsetS = constantData.QoffsetS;
                qoffsetL = constantData.QoffsetL;
            }

            // Seeds filtered values from the first entry; the per-sample loop later overwrites
            // them with each sample's entry.
            if (CommonLogSystem.ECGFilterType != 0)
            {
                if (print_list.SPO2AppStream.FilteredData != null)
                {
                    if (print_list.SPO2AppStream.FilteredData.Count != 0)
                    {
                        UnitData Adpd_filter_Data = print_list.SPO2AppStream.FilteredData.ElementAt(0);
                        Adpd_filterData_D = Adpd_filter_Data.Adpddata_D;
                        Adpd_filterData_S = Adpd_filter_Data.Adpddata_S;
                        Adpd_filterData_L = Adpd_filter_Data.Adpddata_L;
                    }
                }
            }

            if (temp_data_single.Channel_num == 1)
            {
                // Setup runs once per channel 1 stream; clearing the flag makes later packets
                // append data only. The mode seen on this first packet fixes the file name and
                // header for all later packets, and impulseMode_check[8] records it.
                if (is_adpdcl_initial9)
                {
                    slot_check[8] = true;
                    is_adpdcl_initial9 = false;
                    

                    if ((temp_impulseMode ?? null) == 1)
                    {
                        ADPDCL9_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, (Packet_nameI + "_Impulse"));
                        impulseMode_check[8] = true;
                    }
                    else
                    {
                        ADPDCL9_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, (Packet_nameI + "Channel1"));
                        impulseMode_check[8] = false;
                    }
                    


                    // The date-time block, then the slot and channel label lines, come before the
                    // column header.
                    DataTimeWriter(ADPDCL9_Info);
                    
                    
                    ADPDCL9_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT I");
                    ADPDCL9_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch1");

                    // In impulse mode both branches write the same two-column header. Otherwise
                    // the Qoffset header variant is used when QoffsetStatus is 1.
                    if (PMSystemClass.QoffsetStatus == 1)
                    {


                        if ((temp_impulseMode ?? null) == 1)
                        {
                            ADPDCL9_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Impulse");
                        }
                        else
                        {
                            Channel1WriterHeaderQoffset(ADPDCL9_Info);
                        }

                    }
                    else
                    {
                        if ((temp_impulseMode ?? null) == 1)
                        {
                            ADPDCL9_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Impulse");
                        }
                        else {
                            Channel1WriterHeader(ADPDCL9_Info);
                        }
                        
                    }
                    
                        
                }

               

                // temp_data_single is reused: entry 0 gives the sequence number, and entry 1 is
                // selected again so the timestamp comes from the settings entry.
                temp_data_single = print_list.SPO2AppStream.ADPDCL.ElementAt(0);
                int seq_no = Convert.ToInt32(temp_data_single.seqno);

                temp_data_single = print_list.SPO2AppStream.ADPDCL.ElementAt(1);
                double timeStamp = Convert.ToDouble(temp_data_single.timestamp);


                

                if ((temp_impulseMode ?? null) == 1)
                {
                    // A previous timestamp of 0 means no earlier packet, so the first packet
                    // records no interval or loss. For example, a previous sequence of 10 and a
                    // current one of 13 give a difference of 3 and add 2 lost packets. A
                    // difference of 1 or less, including a repeat or a drop to a lower number,
                    // adds none.
                    if (adpdSlotI_PrevTS != 0)
                    {
                        ts_diff_adpd_slotI = timeStamp - adpdSlotI_PrevTS;

                        adpdPacketDiff = seq_no - adpdI_PrevPacket;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotI_Packetlost += (adpdPacketDiff - 1);
                        }
                    }

                    
                        // In impulse mode the previous timestamp and sequence are stored once per
                        // packet, after the tick calculation has used the interval.
                        Common_Packetstructer.TickCalculation(timeStamp, ts_diff_adpd_slotI);
                        adpdSlotI_PrevTS = timeStamp;
                        adpdI_PrevPacket = seq_no;

                        double? epochTime = ParseM2M2headerClass.GetEpochDeltaTime(timeStamp);

                        string data_print = "";
                        // row_itr_start is a cursor that runs across all rows, starting at the
                        // first sample entry. For example, impulseSize 4 and sample_num 2 write
                        // entries 2–5 on the first row and 6–9 on the second. Each row is prefixed
                        // with the same packet epoch time.
                        int row_itr_start = 2;
                        int row_itr_end = 0;
                        for (int samp_row_itr = 0; samp_row_itr < numRow; samp_row_itr++)
                        {
                            row_itr_end = row_itr_start;
                            data_print = String.Format("{0,5}" + ",\t", epochTime);
                            ADPDCL9_Info.FileCsvWrite.Write(data_print);
                            data_print = "";

                            for (; row_itr_start < (row_itr_end + impulse_Start); row_itr_start++)
                            {
                                // If the packet holds fewer entries than sample_num × impulseSize,
                                // the row is cut short. The cursor stays at the list end, so any
                                // later rows get only the epoch time.
                                if (row_itr_start >= (print_list.SPO2AppStream.ADPDCL.Count))
                                {
                                    break;
                                }

                                temp_data_single = print_list.SPO2AppStream.ADPDCL.ElementAt(row_itr_start);
                                data_print = data_print + temp_data_single.adpddata_I + ",\t";
                            }                            

                            // Each value keeps its trailing ",\t" separator; the newline closes
                            // the row.
                            ADPDCL9_Info.FileCsvWrite.Write(data_print + Environment.NewLine);

                            

                        }
                   

                }
                else
                {
                    // Each sample entry becomes one row. Index i − 2 picks the matching Qoffset,
                    // UnitData and FilteredData entries, so those lists need at least one entry
                    // per sample when they are used.
                    for (int i = 2; i < print_list.SPO2AppStream.ADPDCL.Count; i++)
                    {
                        if (PMSystemClass.QoffsetStatus == 1)
                        {
                            if (print_list.SPO2AppStream.Qoffset != null && print_list.SPO2AppStream.Qoffset.Count != 0)
                            {
                                Qoffset constantData = print_list.SPO2AppStream.Qoffset.ElementAt(i - 2);
                                qoffsetD = constantData.QoffsetD;
                                qoffsetS = constantData.QoffsetS;
                                qoffsetL = constantData.QoffsetL;
                            }

                        }



                        // UnitData is read only when ECGUnitType is nonzero and the list exists;
                        // otherwise the DC values keep their earlier values.
                        if (CommonLogSystem.ECGUnitType != 0)
                        {
                            if (print_list.SPO2AppStream.UnitData != null)
                            {
                                UnitData All_unitData = print_list.SPO2AppStream.UnitData.ElementAt(i - 2);
                                unitD_DC = All_unitData.Adpddata_D;
                                unitS_DC = All_unitData.Adpddata_S;
                                unitL_DC = All_unitData.Adpddata_L;
                            }
                        }

                        if (CommonLogSystem.ECGFilterType != 0)
                        {
                            if (print_list.SPO2AppStream.FilteredData != null)
                            {
                                if (print_list.SPO2AppStream.FilteredData.Count != 0)
                                {
                                    UnitData Adpd_filter_Data = print_list.SPO2AppStream.FilteredData.ElementAt(i - 2);
                                    Adpd_filterData_D = Adpd_filter_Data.Adpddata_D;
                                    Adpd_filterData_S = Adpd_filter_Data.Adpddata_S;
                                    Adpd_filterData_L = Adpd_filter_Data.Adpddata_L;
                                }
                            }
                        }



                        temp_data_single = print_list.SPO2AppStream.ADPDCL.ElementAt(i);

                        // The previous timestamp and sequence are set to this packet's values at
                        // the end of each iteration, so only the first sample compares against the
                        // prior packet. Later samples see a zero interval and zero sequence
                        // difference: loss is counted at most once per packet, and TickCalculation
                        // receives 0 for them.
                        if (adpdSlotI_PrevTS != 0)
                        {
                            ts_diff_adpd_slotI = timeStamp - adpdSlotI_PrevTS;

                            adpdPacketDiff = seq_no - adpdI_PrevPacket;
                            if (adpdPacketDiff > 1)
                            {
                                adpdSlotI_Packetlost += (adpdPacketDiff - 1);
                            }
                        }

                        Common_Packetstructer.TickCalculation(timeStamp, ts_diff_adpd_slotI);

                        // Every sample in a packet shares the packet's single epoch time.
                        double? epochTime = ParseM2M2headerClass.GetEpochDeltaTime(timeStamp);


                        Channel1Writer(ADPDCL9_Info, epochTime, temp_data_single.adpddata_D, temp_data_single.adpddata_S, temp_data_single.adpddata_L, qoffsetD, qoffsetS, qoffsetL, unitD_DC, unitS_DC, unitL_DC, qoffsetD_status, Adpd_filterData_D, Adpd_filterData_S, Adpd_filterData_L);

                        adpdSlotI_PrevTS = timeStamp;
                        adpdI_PrevPacket = seq_no;
                    }
                }


            }
            else if(temp_data_single.Channel_num == 2)
            {
                // Channel 2 keeps its own first-packet flag, file and header. Impulse mode is not
                // checked here, so its samples always go through the per-sample writer.
                if (is_adpdcl_initial9a)
                {
                   channel2_check[8] = true;
                    is_adpdcl_initial9a = false;
                    ADPDCL9a_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, (Packet_nameI + "Channel2"));


                    DataTimeWriter(ADPDCL9a_Info);

                    ADPDCL9a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT I");
                    ADPDCL9a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch2");
                    

                    Channel2WriterHeader(ADPDCL9a_Info);
                    
                }
                

                // Sequence and timestamp come from entries 0 and 1, as for channel 1.
                temp_data_single = print_list.SPO2AppStream.ADPDCL.ElementAt(0);
                int seq_no = Convert.ToInt32(temp_data_single.seqno);

                temp_data_single = print_list.SPO2AppStream.ADPDCL.ElementAt(1);
                double timeStamp = Convert.ToDouble(temp_data_single.timestamp);





                for (int i = 2; i < print_list.SPO2AppStream.ADPDCL.Count; i++)
                {
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (print_list.SPO2AppStream.Qoffset != null && print_list.SPO2AppStream.Qoffset.Count != 0)
                        {
                            Qoffset constantData = print_list.SPO2AppStream.Qoffset.ElementAt(i - 2);
                            qoffsetD = constantData.QoffsetD;
                            qoffsetS = constantData.QoffsetS;
                            qoffsetL = constantData.QoffsetL;
                        }

                    }



                    if (CommonLogSystem.ECGUnitType != 0)
                    {
                        if (print_list.SPO2AppStream.UnitData != null)
                        {
                            UnitData All_unitData = print_list.SPO2AppStream.UnitData.ElementAt(i - 2);
                            unitD_DC = All_unitData.Adpddata_D;
                            unitS_DC = All_unitData.Adpddata_S;
                            unitL_DC = All_unitData.Adpddata_L;
                        }
                    }

                    if (CommonLogSystem.ECGFilterType != 0)
                    {
                        if (print_list.SPO2AppStream.FilteredData != null)
                        {
                            if (print_list.SPO2AppStream.FilteredData.Count != 0)
                            {
                                UnitData Adpd_filter_Data = print_list.SPO2AppStream.FilteredData.ElementAt(i - 2);
                                Adpd_filterData_D = Adpd_filter_Data.Adpddata_D;
                                Adpd_filterData_S = Adpd_filter_Data.Adpddata_S;
                                Adpd_filterData_L = Adpd_filter_Data.Adpddata_L;
                            }
                        }
                    }








                    temp_data_single = print_list.SPO2AppStream.ADPDCL.ElementAt(i);
                        // Channel 2 tracks its own previous timestamp, sequence and loss counter
                        // but shares the adpdPacketDiff scratch field with channel 1. Loss is
                        // counted the same once-per-packet way.
                        if (adpdSlotI_PrevTS_Ch2 != 0)
                        {
                            ts_diff_adpd_slotI_Ch2 = timeStamp - adpdSlotI_PrevTS_Ch2;

                            adpdPacketDiff = seq_no - adpdI_PrevPacket_Ch2;
                            if (adpdPacketDiff > 1)
                            {
                                adpdSlotI_Packetlost_Ch2 += (adpdPacketDiff - 1);
                            }

                        }                        

                        Common_Packetstructer.TickCalculation(timeStamp, ts_diff_adpd_slotI_Ch2);

                        double? epochTime = ParseM2M2headerClass.GetEpochDeltaTime(timeStamp);

                        // The Channel2 writer receives the same argument set as the channel 1
                        // writer, including the carried-over offset, unit and filtered values.
                        Channel2Writer(ADPDCL9a_Info, epochTime, temp_data_single.adpddata_D, temp_data_single.adpddata_S, temp_data_single.adpddata_L, qoffsetD, qoffsetS, qoffsetL, unitD_DC, unitS_DC, unitL_DC, qoffsetD_status, Adpd_filterData_D, Adpd_filterData_S, Adpd_filterData_L);

                        adpdSlotI_PrevTS_Ch2 = timeStamp;
                        adpdI_PrevPacket_Ch2 = seq_no;
                    
                }


            }
            
        }


        
    }
}
#endregion
