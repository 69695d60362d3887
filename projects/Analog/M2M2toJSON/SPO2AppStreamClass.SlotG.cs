/*
 * Turns one JSON line of the SpO2 app stream into CSV rows for slot G, choosing between a
 * channel-1 file and a channel-2 file from the packet's Channel_num. In the ADPDCL list, element 0
 * supplies the sequence number, element 1 supplies packet-wide fields (timestamp, channel, impulse
 * mode, impulse size, sample count), and elements from index 2 on are samples. Optional Qoffset,
 * unit and filtered lists run parallel to the samples and are read at sample index minus 2. Class
 * fields shared across calls hold the open writers, the first-call flags, the previous timestamp
 * and sequence number, and the lost-packet counters, so lines must arrive in stream order.
 */
using LogHandlerSpO2;
using Newtonsoft.Json;
using System;
using System.Linq;

namespace M2M2toJSON
{
    /*****CLASS HEADER COMMENT BLOCK*******************
    * 𝗡𝗔𝗠𝗘 : SPO2AppStreamClass
    * 𝗗𝗘𝗦𝗖𝗥𝗜𝗣𝗧𝗜𝗢𝗡 :    SPO2AppStreamClass class to convert SPO2
    *                          streaming data into csv file
    * 𝗢𝗨𝗧𝗣𝗨𝗧 : No data returned. Csv file created and streaming data is 
                 written to the csv file
    * *******************************************/
    public partial class SPO2AppStreamClass
    {
        /// <summary>
        /// Needs at least two ADPDCL elements, because elements 0 and 1 are read without a count
        /// check and ElementAt throws ArgumentOutOfRangeException on a shorter list.
        /// </summary>
        public void Parse_ADPDCLAppStream7(string p_jsonline, string output_csv_path)
        {
            var M2M2JsonAppstream = JsonConvert.DeserializeObject<RootObject_ADPDInfo>(p_jsonline);

            // Element 1 is the packet-level entry, so impulseMode, impulseSize, sample_num and
            // Channel_num are all read from it.
            ADPDCL ADPDInformation = M2M2JsonAppstream.SPO2AppStream.ADPDCL.ElementAt(1);

            int impulse_length = 0;
            // impulse_length stays 0 outside impulse mode, and only the impulse branch uses it.
            if (ADPDInformation.impulseMode == 1)
            {
                impulse_length = (int)(ADPDInformation.impulseSize);
            }

            // sample_num is nullable; if it is null, the lifted comparison in the impulse loop is
            // false and no impulse rows are written.
            int? data_size = ADPDInformation.sample_num;

            // These zeros are what the writers receive for any value whose option is off or whose
            // list is missing; Adpd_1_data is not reassigned anywhere in this method.
            double? Qoffset_0D = 0;
            double? Qoffset_0S = 0;
            double? Qoffset_0L = 0;
            double? gain0D = 0;
            double? gain0S = 0;
            double? gain0L = 0;
            double? Adpd_1_data = 0;
            // Seeds the Qoffset values from the first entry before any sample loop; the
            // non-impulse loops then overwrite them per sample.
            if (PMSystemClass.QoffsetStatus == CommonSettingStatus.OPTION)
            {
                if (M2M2JsonAppstream.SPO2AppStream.Qoffset != null)
                {
                    if (M2M2JsonAppstream.SPO2AppStream.Qoffset.Count != 0)
                    {
                        Qoffset Qoffset_data = M2M2JsonAppstream.SPO2AppStream.Qoffset.ElementAt(0);
                        Qoffset_0D = Qoffset_data.QoffsetD;
                        Qoffset_0S = Qoffset_data.QoffsetS;
                        Qoffset_0L = Qoffset_data.QoffsetL;
                    }
                }
            }

            double? Adpd_0_fdata_D = 0;
            double? Adpd_0_fdata_S = 0;
            double? Adpd_0_fdata_L = 0;
            // The filtered values are seeded from the first entry in the same way and later
            // replaced per sample.
            if (CommonLogSystem.ECGFilterType != (ushort)CommonConversionStatus.NONE)
            {
                if (M2M2JsonAppstream.SPO2AppStream.FilteredData != null)
                {
                    if (M2M2JsonAppstream.SPO2AppStream.FilteredData.Count != 0)
                    {
                        UnitData Filterdata_data = M2M2JsonAppstream.SPO2AppStream.FilteredData.ElementAt(0);
                        Adpd_0_fdata_D = Filterdata_data.Adpddata_D;
                        Adpd_0_fdata_S = Filterdata_data.Adpddata_S;
                        Adpd_0_fdata_L = Filterdata_data.Adpddata_L;
                    }
                }
            }

            // A Channel_num other than 1 or 2 writes nothing and leaves all shared state
            // unchanged.
            if (ADPDInformation.Channel_num == 1)
            {
                // Runs once per channel-1 stream: it opens the file, stores it in ADPDCL7_Info for
                // later calls, and writes the header block. Index 6 of the shared check arrays
                // holds this slot's flags.
                if (is_adpdcl_initial7)
                {
                    slot_check[6] = true;
                    is_adpdcl_initial7 = false;
                    if (ADPDInformation.impulseMode == 1)
                    {
                        // The file suffix depends on the impulse mode of the first packet only,
                        // because later packets reuse the writer opened here.
                        ADPDCL7_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameG + @"_Impulse");
                        impulseMode_check[6] = true;
                    }
                    else
                    {
                        ADPDCL7_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameG + @"Channel1");
                        impulseMode_check[6] = false;
                    }
                    // Header order: date/time line, slot label, channel label, then the column
                    // header row.
                    DataTimeWriter(ADPDCL7_Info);
                    ADPDCL7_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT G");
                    ADPDCL7_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch1");

                    // The QoffsetStatus setting chooses between two channel-1 column headers; an
                    // impulse file gets the same two-column header either way.
                    if (PMSystemClass.QoffsetStatus == CommonSettingStatus.OPTION)
                    {
                        if (ADPDInformation.impulseMode == 1)
                        {
                            ADPDCL7_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Impulse");
                        }
                        else
                        {
                            Channel1WriterHeaderQoffset(ADPDCL7_Info);
                        }
                    }
                    else
                    {
                        if (ADPDInformation.impulseMode == 1)
                        {
                            ADPDCL7_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Impulse");
                        }
                        else
                        {
                            Channel1WriterHeader(ADPDCL7_Info);
                        }
                    }
                }
                // The sequence number comes from element 0 and the timestamp from element 1, and
                // ADPDInformation ends up back on element 1, so the impulseMode test below reads
                // the packet-level entry.
                ADPDInformation = M2M2JsonAppstream.SPO2AppStream.ADPDCL.ElementAt(0);
                int ADPD_0_seq_no = Convert.ToInt32(ADPDInformation.seqno);
                ADPDInformation = M2M2JsonAppstream.SPO2AppStream.ADPDCL.ElementAt(1);
                double ADPD_0_ts = Convert.ToDouble(ADPDInformation.timestamp);

                if (ADPDInformation.impulseMode == 1)
                {
                    // A previous timestamp of 0 means no earlier packet, so the gap check is
                    // skipped. Example: previous seq 10 and current seq 13 give a difference of 3,
                    // which adds 2 to adpdSlotG_Packetlost.
                    if (adpdSlotG_PrevTS != 0)
                    {
                        ts_diff_adpd_slotG = ADPD_0_ts - adpdSlotG_PrevTS;
                        adpdPacketDiff = ADPD_0_seq_no - adpdG_PrevPacket;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotG_Packetlost += (adpdPacketDiff - 1);
                        }
                    }
                    // Passes the packet timestamp and its gap from the previous packet to the
                    // shared tick bookkeeping before the rows are written.
                    Common_Packetstructer.TickCalculation(ADPD_0_ts, ts_diff_adpd_slotG);
                    adpdSlotG_PrevTS = ADPD_0_ts;
                    adpdG_PrevPacket = ADPD_0_seq_no;
                    var EpochTime = ParseM2M2headerClass.GetEpochDeltaTime(ADPD_0_ts);

                    string F_data_line = "";
                    // impulse_start begins at the first sample element and is not reset between
                    // rows, so each row continues where the last one stopped. Example: impulseSize
                    // 4 and sample_num 2 give row 1 from elements 2–5 and row 2 from elements 6–9.
                    int impulse_start = 2;
                    int impulse_end = 0;

                    for (int impulse_count = 0; impulse_count < data_size; impulse_count++)
                    {
                        impulse_end = impulse_start + impulse_length;
                        F_data_line = "";
                        // Each row in the packet gets the same epoch delta time, because a packet
                        // has a single timestamp.
                        ADPDCL7_Info.FileCsvWrite.Write(string.Format("{0,5},\t", EpochTime));
                        F_data_line = "";

                        for (; impulse_start < impulse_end; impulse_start++)
                        {
                            // If the list runs out, the row is cut short, and any further rows
                            // hold only the time column because impulse_start already equals
                            // Count.
                            if (impulse_start < M2M2JsonAppstream.SPO2AppStream.ADPDCL.Count)
                            {
                                ADPDInformation = M2M2JsonAppstream.SPO2AppStream.ADPDCL.ElementAt(impulse_start);
                                F_data_line = F_data_line + ADPDInformation.adpddata_I + ",\t";
                            }
                            else
                            {
                                break;
                            }
                        }
                        ADPDCL7_Info.FileCsvWrite.Write(F_data_line + Environment.NewLine);

                    }
                }
                else
                {
                    // Non-impulse mode writes one row per sample element from index 2 to the end,
                    // and every row carries the packet timestamp.
                    for (int count = 2; count < M2M2JsonAppstream.SPO2AppStream.ADPDCL.Count; count++)
                    {
                        if (PMSystemClass.QoffsetStatus == CommonSettingStatus.OPTION)
                        {
                            if (M2M2JsonAppstream.SPO2AppStream.Qoffset != null && M2M2JsonAppstream.SPO2AppStream.Qoffset.Count != 0)
                            {
                                // An empty Qoffset list is skipped. A non-empty list shorter than the
                                // samples throws ArgumentOutOfRangeException.
                                Qoffset Qoffset_data = M2M2JsonAppstream.SPO2AppStream.Qoffset.ElementAt(count - 2);
                                Qoffset_0D = Qoffset_data.QoffsetD;
                                Qoffset_0S = Qoffset_data.QoffsetS;
                                Qoffset_0L = Qoffset_data.QoffsetL;
                            }
                        }
                        // A non-null UnitData list is indexed without a count check, so it needs
                        // at least one entry per sample or ElementAt throws.
                        if (CommonLogSystem.ECGUnitType != (ushort)CommonSettingStatus.NONE)
                        {
                            if (M2M2JsonAppstream.SPO2AppStream.UnitData != null)
                            {
                                UnitData Unitdata_data = M2M2JsonAppstream.SPO2AppStream.UnitData.ElementAt(count - 2);
                                gain0D = Unitdata_data.Adpddata_D;
                                gain0S = Unitdata_data.Adpddata_S;
                                gain0L = Unitdata_data.Adpddata_L;
                            }
                        }
                        // Per-sample filtered values replace the ones seeded before the loop.
                        if (CommonLogSystem.ECGFilterType != (ushort)CommonConversionStatus.NONE)
                        {
                            if (M2M2JsonAppstream.SPO2AppStream.FilteredData != null)
                            {
                                if (M2M2JsonAppstream.SPO2AppStream.FilteredData.Count != 0)
                                {
                                    UnitData Filterdata_data = M2M2JsonAppstream.SPO2AppStream.FilteredData.ElementAt(count - 2);
                                    Adpd_0_fdata_D = Filterdata_data.Adpddata_D;
                                    Adpd_0_fdata_S = Filterdata_data.Adpddata_S;
                                    Adpd_0_fdata_L = Filterdata_data.Adpddata_L;
                                }
                            }
                        }


                        ADPDInformation = M2M2JsonAppstream.SPO2AppStream.ADPDCL.ElementAt(count);
                        // adpdSlotG_PrevTS and adpdG_PrevPacket are set to this packet's values at
                        // the end of each iteration. From the second sample on, both differences
                        // are therefore 0, so lost packets are counted once per packet.
                        if (adpdSlotG_PrevTS != 0)
                        {
                            ts_diff_adpd_slotG = ADPD_0_ts - adpdSlotG_PrevTS;
                            adpdPacketDiff = ADPD_0_seq_no - adpdG_PrevPacket;
                            if (adpdPacketDiff > 1)
                            {
                                adpdSlotG_Packetlost += (adpdPacketDiff - 1);
                            }
                        }
                        Common_Packetstructer.TickCalculation(ADPD_0_ts, ts_diff_adpd_slotG);

                        var EpochTime = ParseM2M2headerClass.GetEpochDeltaTime(ADPD_0_ts);

                        // Passes the raw D/S/L readings together with the current Qoffset, gain,
                        // Adpd_1_data and filtered values to Channel1Writer, which writes the row.
                        Channel1Writer(ADPDCL7_Info, EpochTime
                                    , ADPDInformation.adpddata_D, ADPDInformation.adpddata_S, ADPDInformation.adpddata_L
                                    , Qoffset_0D, Qoffset_0S, Qoffset_0L
                                    , gain0D, gain0S, gain0L
                                    , Adpd_1_data, Adpd_0_fdata_D, Adpd_0_fdata_S, Adpd_0_fdata_L);

                        // Stored after the row is written, so the next packet's gap is measured
                        // against this one.
                        adpdSlotG_PrevTS = ADPD_0_ts;
                        adpdG_PrevPacket = ADPD_0_seq_no;
                    }
                }
            }
            else if (ADPDInformation.Channel_num == 2)
            {
                // Channel 2 keeps its own writer (ADPDCL7a_Info) and first-call flag, opens its
                // file once under the Channel2 suffix, and has no impulse-mode layout.
                if (is_adpdcl_initial7a)
                {
                    channel2_check[6] = true;
                    is_adpdcl_initial7a = false;
                    ADPDCL7a_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameG + @"Channel2");
                    DataTimeWriter(ADPDCL7a_Info);
                    ADPDCL7a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT G");
                    ADPDCL7a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch2");
                    Channel2WriterHeader(ADPDCL7a_Info);
                }

                // Reads the sequence number and timestamp the same way as channel 1, with
                // ADPDInformation left on element 1.
                ADPDInformation = M2M2JsonAppstream.SPO2AppStream.ADPDCL.ElementAt(0);
                int ADPD_1_seq_no = Convert.ToInt32(ADPDInformation.seqno);
                ADPDInformation = M2M2JsonAppstream.SPO2AppStream.ADPDCL.ElementAt(1);
                double ADPD_1_ts = Convert.ToDouble(ADPDInformation.timestamp);

                // Mirrors the channel-1 sample loop, reading the same parallel lists at index
                // count minus 2, with the same count-check rules.
                for (int count = 2; count < M2M2JsonAppstream.SPO2AppStream.ADPDCL.Count; count++)
                {
                    if (PMSystemClass.QoffsetStatus == CommonSettingStatus.OPTION)
                    {
                        if (M2M2JsonAppstream.SPO2AppStream.Qoffset != null && M2M2JsonAppstream.SPO2AppStream.Qoffset.Count != 0)
                        {
                            Qoffset Qoffset_data = M2M2JsonAppstream.SPO2AppStream.Qoffset.ElementAt(count - 2);
                            Qoffset_0D = Qoffset_data.QoffsetD;
                            Qoffset_0S = Qoffset_data.QoffsetS;
                            Qoffset_0L = Qoffset_data.QoffsetL;
                        }
                    }
                    if (CommonLogSystem.ECGUnitType != (ushort)CommonSettingStatus.NONE)
                    {
                        if (M2M2JsonAppstream.SPO2AppStream.UnitData != null)
                        {
                            UnitData Unitdata_data = M2M2JsonAppstream.SPO2AppStream.UnitData.ElementAt(count - 2);
                            gain0D = Unitdata_data.Adpddata_D;
                            gain0S = Unitdata_data.Adpddata_S;
                            gain0L = Unitdata_data.Adpddata_L;
                        }
                    }
                    if (CommonLogSystem.ECGFilterType != (ushort)CommonConversionStatus.NONE)
                    {
                        if (M2M2JsonAppstream.SPO2AppStream.FilteredData != null)
                        {
                            if (M2M2JsonAppstream.SPO2AppStream.FilteredData.Count != 0)
                            {
                                UnitData Filterdata_data = M2M2JsonAppstream.SPO2AppStream.FilteredData.ElementAt(count - 2);
                                Adpd_0_fdata_D = Filterdata_data.Adpddata_D;
                                Adpd_0_fdata_S = Filterdata_data.Adpddata_S;
                                Adpd_0_fdata_L = Filterdata_data.Adpddata_L;
                            }
                        }
                    }

                    ADPDInformation = M2M2JsonAppstream.SPO2AppStream.ADPDCL.ElementAt(count);
                    // Uses the _Ch2 timestamp, sequence and loss fields, so the two channels keep
                    // separate loss counts; adpdPacketDiff is the only scratch field the two
                    // channels share.
                    if (adpdSlotG_PrevTS_Ch2 != 0)
                    {
                        ts_diff_adpd_slotG_Ch2 = ADPD_1_ts - adpdSlotG_PrevTS_Ch2;
                        adpdPacketDiff = ADPD_1_seq_no - adpdG_PrevPacket_Ch2;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotG_Packetlost_Ch2 += (adpdPacketDiff - 1);
                        }
                    }
                    Common_Packetstructer.TickCalculation(ADPD_1_ts, ts_diff_adpd_slotG_Ch2);
                    var EpochTime = ParseM2M2headerClass.GetEpochDeltaTime(ADPD_1_ts);

                    // Channel2Writer takes the same argument list as Channel1Writer but writes to
                    // the channel-2 file.
                    Channel2Writer(ADPDCL7a_Info, EpochTime
                                , ADPDInformation.adpddata_D, ADPDInformation.adpddata_S, ADPDInformation.adpddata_L
                                , Qoffset_0D, Qoffset_0S, Qoffset_0L
                                , gain0D, gain0S, gain0L
                                , Adpd_1_data, Adpd_0_fdata_D, Adpd_0_fdata_S, Adpd_0_fdata_L);
                    // Updated after the row is written, which gives the same once-per-packet loss
                    // count as channel 1.
                    adpdSlotG_PrevTS_Ch2 = ADPD_1_ts;
                    adpdG_PrevPacket_Ch2 = ADPD_1_seq_no;
                }
            }
        }

    }

}
