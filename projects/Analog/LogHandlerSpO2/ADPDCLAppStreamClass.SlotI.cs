/*
 * Parses one JSON line of an ADPD slot-I stream and appends its samples to a CSV file, using the
 * one-channel writer (plain or impulse layout) or the two-channel writer depending on the record's
 * Channel_num. The ADPDCL list is read by position: element 0 supplies the sequence number,
 * element 1 the timestamp and mode fields, and elements from index 2 on hold the samples. Qoffset,
 * UnitData and FilteredData entries are paired with samples by index k-2. Class fields carry state
 * across calls: first-packet flags that open each file and write its header once, and per-channel
 * previous timestamp and packet number used to count lost packets.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using CsvHelper;


namespace LogHandlerSpO2
{
    public partial class ADPDCLAppStreamClass
    {
        /// <summary>
        /// Handles a single stream line; output_csv_path is used only when the first packet of a
        /// channel opens that channel's file.
        /// </summary>
        public void Parse_ADPDCLAppStream9(string p_jsonline, string output_csv_path)
        {
            RootObject_ADPDInfo p_ADPDCLAppStream = JsonConvert.DeserializeObject<RootObject_ADPDInfo>(p_jsonline);
            // Element 1 supplies the mode, sample count and channel number, so the list must hold
            // at least two entries or ElementAt throws.
            ADPDCL aDPD = p_ADPDCLAppStream.ADPDCLAppStream.ADPDCL.ElementAt(1);
            short? implearMode = aDPD.impulseMode;

            int impulsesize = 0;
            // impulsesize stays 0 unless impulse mode is enabled; in that mode it is the number of
            // ADPDCL elements placed on each CSV row.
            if (implearMode == (short)CommonLogSystem.enable.ENABLE)
            {
                impulsesize = (int)aDPD.impulseSize;
            }

            int? sample_num = aDPD.sample_num;
            // Q-offsets default to 0 when the packet carries no Qoffset list.
            double? Qoffsetd=0, Qoffsets=0, Qoffsetl=0;
            double? Qoffsetd_S1 = 0;

            //Q-offset
            if (p_ADPDCLAppStream.ADPDCLAppStream.Qoffset != null)
            {
                // The first Qoffset entry seeds the values; the non-impulse loops replace them per
                // sample when QoffsetStatus is enabled.
                Qoffset Value_Qoffset = p_ADPDCLAppStream.ADPDCLAppStream.Qoffset.ElementAt(0);
                Qoffsetd = Value_Qoffset.QoffsetD;
                Qoffsets = Value_Qoffset.QoffsetS;
                Qoffsetl = Value_Qoffset.QoffsetL;
            }
            double? Adpddata_D = 0, Adpddata_S = 0, Adpddata_L = 0;
            double? Adpddata_D_S1 = 0, Adpddata_S_S1 = 0, Adpddata_L_S1 = 0;

            // Filtered values are read only when a PPG filter type is selected; otherwise they
            // stay 0.
            if (CommonLogSystem.PPGFilterType != (int) CommonLogSystem.FilterType.FILTER_NONE)
            {
                if (p_ADPDCLAppStream.ADPDCLAppStream.FilteredData != null && p_ADPDCLAppStream.ADPDCLAppStream.FilteredData.Count != 0)
                {
                    UnitData Filtered_Data = p_ADPDCLAppStream.ADPDCLAppStream.FilteredData.ElementAt(0);
                    Adpddata_D_S1 = Filtered_Data.Adpddata_D;
                    Adpddata_S_S1 = Filtered_Data.Adpddata_S;
                    Adpddata_L_S1 = Filtered_Data.Adpddata_L;
                }
            }


            if (aDPD.Channel_num == 1)
            {
                // The first one-channel packet opens the file and writes the header block; later
                // packets skip straight to the data rows.
                if (is_adpdcl_initial9)
                {
                    slot_check[CommonLogSystem.m2m2_app_common_em_sub_adpd_t.M2M2_APP_COMMON_SUBSCRIBE_ADPD_SLOT_I] = true;

                    is_adpdcl_initial9 = false;
                    if (implearMode == (short)CommonLogSystem.enable.ENABLE)
                    {
                        // The file suffix depends on the mode of the first packet, and
                        // impulseMode_check records which layout was chosen for slot I.
                        ADPDCL9_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameI + "_Impulse");

                        impulseMode_check[CommonLogSystem.ADPDCLAPPID.ADPDCL_SLOT_INUM] = true;
                    }
                    else
                    {
                        ADPDCL9_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameI + "Channel1");
                        impulseMode_check[CommonLogSystem.ADPDCLAPPID.ADPDCL_SLOT_INUM]=false;
                    }


                    // The header order is the date/time block, the slot label, the channel label,
                    // then the column header row.
                    DataTimeWriter(ADPDCL9_Info);
                    ADPDCL9_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT I");
                    ADPDCL9_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch1");

                    // Only the non-impulse layout changes its column header with Q-offset status;
                    // the impulse header is the same two columns either way.
                    if (PMSystemClass.QoffsetStatus == (int)CommonLogSystem.enable.ENABLE)
                    {
                        if (implearMode == (short)CommonLogSystem.enable.ENABLE)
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

                        if (implearMode == (short)CommonLogSystem.enable.ENABLE)
                        {
                            ADPDCL9_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Impulse");
                        }
                        else
                        {
                            Channel1WriterHeader(ADPDCL9_Info);
                        }
                    }
                }
                // One sequence number and one timestamp apply to every sample in this packet.
                var dcl = p_ADPDCLAppStream.ADPDCLAppStream.ADPDCL.ElementAt(0);
                int packet_num = Convert.ToInt32(dcl.seqno);
                var Slot_I = p_ADPDCLAppStream.ADPDCLAppStream.ADPDCL.ElementAt(1);
                double adpdValueSloti = Convert.ToDouble(Slot_I.timestamp);

                if (implearMode == (short)CommonLogSystem.enable.ENABLE)
                {
                    // A zero previous timestamp marks the first packet, so no difference or loss
                    // is computed for it. Example: previous packet 10, current 13 gives a
                    // difference of 3 and adds 2 lost packets.
                    if (adpdSlotI_PrevTS != 0)
                    {
                        ts_diff_adpd_slotI = (adpdValueSloti - adpdSlotI_PrevTS);
                        adpdPacketDiff = packet_num - adpdI_PrevPacket;
                        if (adpdPacketDiff > 1)
                            adpdSlotI_Packetlost += (adpdPacketDiff - 1);
                    }

                    Common_Packetstructer.TickCalculation(adpdValueSloti, ts_diff_adpd_slotI);

                    // The same epoch delta time heads every row written from this packet.
                    var EpochDeltaTime = ParseM2M2headerClass.GetEpochDeltaTime(adpdValueSloti);
                    string Single_Line = "";
                    // l starts at 2, the first sample element, and keeps advancing across rows.
                    // Example: sample_num 2 and impulsesize 3 fill row one from elements 2 to 4
                    // and row two from elements 5 to 7.
                    int l = 2;
                    // If sample_num is null, the lifted comparison is false and no rows are
                    // written.
                    for (int n = 0; n < sample_num; n++)
                    {
                        int start = l;
                        Single_Line = String.Format("{0,5},\t", EpochDeltaTime);
                        ADPDCL9_Info.FileCsvWrite.Write(Single_Line);
                     

                        Single_Line = "";
                        for (; l < (start + impulsesize); l = l + 1)
                        {

                            // Stops at the end of the list, so a packet with fewer elements than
                            // sample_num times impulsesize ends with a short row, or with rows
                            // holding only the timestamp.
                            if (l >= p_ADPDCLAppStream.ADPDCLAppStream.ADPDCL.Count)
                                break;

                            var pda = p_ADPDCLAppStream.ADPDCLAppStream.ADPDCL.ElementAt(l);
                            Single_Line = Single_Line + pda.adpddata_I.ToString() + ",\t"; //csv formated in English/US
                        }
                        ADPDCL9_Info.FileCsvWrite.Write(Single_Line + Environment.NewLine);
                    }

                    // The previous values are stored after writing so the next packet is compared
                    // against this one.
                    adpdSlotI_PrevTS = adpdValueSloti;
                    adpdI_PrevPacket = packet_num;

                }
                else
                {

                    // Each sample element from index 2 produces one CSV row. k-2 maps it to the
                    // matching entry of the parallel lists, which ElementAt requires to be long
                    // enough.
                    for (int k = 2; k < p_ADPDCLAppStream.ADPDCLAppStream.ADPDCL.Count; k++)
                    {
                        if (PMSystemClass.QoffsetStatus == (int)CommonLogSystem.enable.ENABLE)
                        {
                            if (p_ADPDCLAppStream.ADPDCLAppStream.Qoffset != null)
                            {
                                Qoffset Value_Qoffset = p_ADPDCLAppStream.ADPDCLAppStream.Qoffset.ElementAt(k-2);
                                Qoffsetd = Value_Qoffset.QoffsetD;
                                Qoffsets = Value_Qoffset.QoffsetS;
                                Qoffsetl = Value_Qoffset.QoffsetL;
                            }
                        }

                        // Unit-converted values are read only for a non-default ECG unit type;
                        // otherwise they stay 0.
                        if (CommonLogSystem.ECGUnitType != (int)CommonLogSystem.ecgUnittype.UNIT_DEF)
                        {

                            if (p_ADPDCLAppStream.ADPDCLAppStream.UnitData != null)
                            {
                                UnitData unit_Data = p_ADPDCLAppStream.ADPDCLAppStream.UnitData.ElementAt(k-2);
                                Adpddata_D = unit_Data.Adpddata_D;
                                Adpddata_S = unit_Data.Adpddata_S;
                                Adpddata_L = unit_Data.Adpddata_L;
                            }
                        }

                        if (CommonLogSystem.PPGFilterType != (int) CommonLogSystem.FilterType.FILTER_NONE)
                        {

                            // A non-null but empty FilteredData list is skipped, so the values
                            // from the previous sample or the seeded defaults are reused.
                            if (p_ADPDCLAppStream.ADPDCLAppStream.FilteredData != null && p_ADPDCLAppStream.ADPDCLAppStream.FilteredData.Count != 0)
                            {
                                UnitData Filtered_Data = p_ADPDCLAppStream.ADPDCLAppStream.FilteredData.ElementAt(k-2);
                                Adpddata_D_S1 = Filtered_Data.Adpddata_D;
                                Adpddata_S_S1 = Filtered_Data.Adpddata_S;
                                Adpddata_L_S1 = Filtered_Data.Adpddata_L;
                            }
                        }

                        var Slot_data = p_ADPDCLAppStream.ADPDCLAppStream.ADPDCL.ElementAt(k);

                        // After the first sample of a packet, the stored previous timestamp and
                        // packet number equal the current ones, so the difference is 0 and no loss
                        // is added for the remaining samples.
                        if (adpdSlotI_PrevTS != 0)
                        {
                            ts_diff_adpd_slotI = (adpdValueSloti - adpdSlotI_PrevTS);
                            adpdPacketDiff = packet_num - adpdI_PrevPacket;
                            if (adpdPacketDiff > 1)
                                adpdSlotI_Packetlost += (adpdPacketDiff - 1);
                        }

                        Common_Packetstructer.TickCalculation(adpdValueSloti, ts_diff_adpd_slotI);

                        var EpochDeltaTime = ParseM2M2headerClass.GetEpochDeltaTime(adpdValueSloti);

                        // The raw D/S/L values of this sample are passed together with its
                        // offsets, unit-converted and filtered values; Channel1Writer decides
                        // which of them become columns.
                        Channel1Writer(ADPDCL9_Info, EpochDeltaTime, Slot_data.adpddata_D, Slot_data.adpddata_S, Slot_data.adpddata_L, Qoffsetd, Qoffsets, Qoffsetl, Adpddata_D, Adpddata_S,
                            Adpddata_L, Qoffsetd_S1, Adpddata_D_S1, Adpddata_S_S1, Adpddata_L_S1);

                        // Updated per sample, so the next packet compares against this packet's
                        // timestamp and number.
                        adpdSlotI_PrevTS = adpdValueSloti;
                        adpdI_PrevPacket = packet_num;
                    }

                }



            }
            else if (aDPD.Channel_num == 2)
            {
                // Channel 2 has its own first-packet flag, file, and channel2_check entry,
                // separate from channel 1 even though both describe slot I.
                if (is_adpdcl_initial9a)
                {
                    channel2_check[CommonLogSystem.m2m2_app_common_em_sub_adpd_t.M2M2_APP_COMMON_SUBSCRIBE_ADPD_SLOT_I] = true;
                    is_adpdcl_initial9a = false;
                    ADPDCL9a_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameI + "Channel2");

                    DataTimeWriter(ADPDCL9a_Info);


                    ADPDCL9a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT I");
                    ADPDCL9a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch2");
                    // Channel 2 has no impulse variant and no Q-offset header choice; it always
                    // writes the same column header.
                    Channel2WriterHeader(ADPDCL9a_Info);
                }



                var data = p_ADPDCLAppStream.ADPDCLAppStream.ADPDCL.ElementAt(0);
                int packet_num = Convert.ToInt32(data.seqno);

                var Data_value = p_ADPDCLAppStream.ADPDCLAppStream.ADPDCL.ElementAt(1);
                double adpdSloth_value = Convert.ToDouble(Data_value.timestamp);

                // Applies the same per-sample pairing rule as the one-channel path, with each
                // sample k matched to the parallel-list entry k-2.
                for (int k = 2; k < p_ADPDCLAppStream.ADPDCLAppStream.ADPDCL.Count; k++)
                {
                    if (PMSystemClass.QoffsetStatus == (int)CommonLogSystem.enable.ENABLE)
                    {
                        if (p_ADPDCLAppStream.ADPDCLAppStream.Qoffset != null)
                        {
                            Qoffset Value_Qoffset = p_ADPDCLAppStream.ADPDCLAppStream.Qoffset.ElementAt(k-2);
                            Qoffsetd = Value_Qoffset.QoffsetD;
                            Qoffsets = Value_Qoffset.QoffsetS;
                            Qoffsetl = Value_Qoffset.QoffsetL;
                        }
                    }

                    if (CommonLogSystem.ECGUnitType != (int)CommonLogSystem.ecgUnittype.UNIT_DEF)
                    {
                        if (p_ADPDCLAppStream.ADPDCLAppStream.UnitData != null)
                        {
                            UnitData unit_Data = p_ADPDCLAppStream.ADPDCLAppStream.UnitData.ElementAt(k-2);
                            Adpddata_D = unit_Data.Adpddata_D;
                            Adpddata_S = unit_Data.Adpddata_S;
                            Adpddata_L = unit_Data.Adpddata_L;
                        }
                    }

                    if (CommonLogSystem.PPGFilterType != (int) CommonLogSystem.FilterType.FILTER_NONE)
                    {

                        if (p_ADPDCLAppStream.ADPDCLAppStream.FilteredData != null && p_ADPDCLAppStream.ADPDCLAppStream.FilteredData.Count != 0)
                        {
                            UnitData Filtered_Data = p_ADPDCLAppStream.ADPDCLAppStream.FilteredData.ElementAt(k-2);
                            Adpddata_D_S1 = Filtered_Data.Adpddata_D;
                            Adpddata_S_S1 = Filtered_Data.Adpddata_S;
                            Adpddata_L_S1 = Filtered_Data.Adpddata_L;
                        }
                    }


                    var Slot_data = p_ADPDCLAppStream.ADPDCLAppStream.ADPDCL.ElementAt(k);

                    // The _Ch2 fields keep channel 2 timing and loss counts separate from channel
                    // 1; only adpdPacketDiff is shared, as a scratch value.
                    if (adpdSlotI_PrevTS_Ch2 != 0)
                    {
                        ts_diff_adpd_slotI_Ch2 = (adpdSloth_value - adpdSlotI_PrevTS_Ch2);
                        adpdPacketDiff = packet_num - adpdI_PrevPacket_Ch2;
                        if (adpdPacketDiff > 1)
                            adpdSlotI_Packetlost_Ch2 += (adpdPacketDiff - 1);
                    }

                    Common_Packetstructer.TickCalculation(adpdSloth_value, ts_diff_adpd_slotI_Ch2);

                    var EpochDeltaTime = ParseM2M2headerClass.GetEpochDeltaTime(adpdSloth_value);

                    // Channel2Writer receives the same argument set as Channel1Writer and writes
                    // to the channel 2 file.
                    Channel2Writer(ADPDCL9a_Info, EpochDeltaTime, Slot_data.adpddata_D, Slot_data.adpddata_S, Slot_data.adpddata_L, Qoffsetd, Qoffsets, Qoffsetl,
                         Adpddata_D, Adpddata_S, Adpddata_L, Qoffsetd_S1, Adpddata_D_S1, Adpddata_S_S1, Adpddata_L_S1);

                    adpdSlotI_PrevTS_Ch2 = adpdSloth_value;
                    adpdI_PrevPacket_Ch2 = packet_num;
                }

            }

        }


    }
}
