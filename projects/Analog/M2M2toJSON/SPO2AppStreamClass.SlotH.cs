/*
 * Parses one JSON line from an SpO2 app stream for optical slot H and appends its samples to CSV
 * files, one file per channel. The ADPDCL list holds the packet number in entry 0, the timestamp
 * and mode fields in entry 1, and samples from entry 2 on. The Qoffset, UnitData and FilteredData
 * lists line up with the samples at index minus two. Channel 1 and channel 2 each open their own
 * file on their first packet. Each channel also keeps its own previous-timestamp, previous-packet
 * and lost-packet fields, so results depend on state kept in the class between calls.
 */
using LogHandlerSpO2;
using System;
using System.Linq;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace M2M2toJSON
{
        public partial class SPO2AppStreamClass
        {
                #region Respiration AppStream parser
                /// <summary>
                /// Expects one packet per call, in arrival order, because timestamp deltas and
                /// packet loss are measured against the values the previous call stored. A packet
                /// whose Channel_num is neither 1 nor 2 is deserialized, but nothing is written for
                /// it.
                /// </summary>
                public void Parse_ADPDCLAppStream8(string p_jsonline, string output_csv_path)
                {

                        RootObject_ADPDInfo inputdata = JsonConvert.DeserializeObject<RootObject_ADPDInfo>(p_jsonline);
                        // Entry 1 holds the impulse mode, impulse size, sample count and channel
                        // number. A list with fewer than two entries makes ElementAt throw
                        // ArgumentOutOfRangeException.
                        ADPDCL ADPDCLdata = inputdata.SPO2AppStream.ADPDCL.ElementAt(1);
                        var impulseMode = ADPDCLdata.impulseMode;
                        // impulseSize stays 0 outside impulse mode. Only the impulse-mode row
                        // writer below reads it, and it sets how many list entries go on one CSV
                        // row.
                        int impulseSize = 0;
                        if ((impulseMode != null)&&(impulseMode == 1))
                        {
                                impulseSize = (int)ADPDCLdata.impulseSize;
                        }
                        int? sample_num = ADPDCLdata.sample_num;
                        // The writers receive these zero defaults whenever a setting is off or its
                        // list is missing. OffsetD is never reassigned in this method, so it is
                        // always passed as 0.
                        double? QoffsetD = 0, QoffsetS = 0, QoffsetL = 0, OffsetD = 0, UnitD = 0, UnitS = 0, UnitL = 0, FilterD = 0, FilterS = 0, FilterL = 0;
                        // Qoffset values are read only when the Qoffset setting is 1 and the list
                        // is non-null and non-empty; otherwise the zero defaults remain.
                        if (PMSystemClass.QoffsetStatus == 1)
                        {
                                if(inputdata.SPO2AppStream.Qoffset !=null)
                                if(inputdata.SPO2AppStream.Qoffset.Count != 0)
                                { 
                                        Qoffset Qoffsetdata = inputdata.SPO2AppStream.Qoffset.ElementAt(0); 
                                        QoffsetD = Qoffsetdata.QoffsetD; QoffsetS = Qoffsetdata.QoffsetS; QoffsetL = Qoffsetdata.QoffsetL;
                                }
                        }


                        // Uses the same guard pattern as the Qoffset block, keyed on the filter
                        // setting and the FilteredData list.
                        if (CommonLogSystem.ECGFilterType != EcgFilterType.None)
                        {
                                if (inputdata.SPO2AppStream.FilteredData != null)
                                if (inputdata.SPO2AppStream.FilteredData.Count != 0)
                                { UnitData Filterdata = inputdata.SPO2AppStream.FilteredData.ElementAt(0); FilterD = Filterdata.Adpddata_D; FilterS = Filterdata.Adpddata_S; FilterL = Filterdata.Adpddata_L; }
                        }

                        if (ADPDCLdata.Channel_num == 1)
                        {
                                // The flag is true only until the first channel 1 packet. That
                                // packet's impulse mode therefore fixes the file name and header
                                // rows, and later packets write to the same file whatever their
                                // mode.
                                if (is_adpdcl_initial8 == true)
                                {
                                        // Index 7 is the slot H entry in the shared flag arrays.
                                        // Here it records that slot H produced channel 1 output
                                        // and whether that output uses the impulse layout.
                                        slot_check[7] = true;
                                        is_adpdcl_initial8 = false;

                                        if ((impulseMode != null)&&(impulseMode ==1))
                                        {
												// In impulse mode the file gets the "_Impulse"
												// suffix and a header of timestamp and impulse
												// columns instead of the D/S/L channel header.
												ADPDCL8_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, (Packet_nameH + "_Impulse"));
												impulseMode_check[7] = true;
										}
                                        else
                                        {
												ADPDCL8_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, (Packet_nameH + "Channel1"));
												impulseMode_check[7] = false;
										}
                                        // The date/time line and the slot and channel label rows
                                        // are written before the column header, so the header
                                        // stays the last line before the data.
                                        DataTimeWriter(ADPDCL8_Info);
                                        ADPDCL8_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT H");
                                        ADPDCL8_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch1");
                                        // The header must match the columns the row writers emit.
                                        // Impulse mode gets the impulse header whatever the
                                        // Qoffset setting. Otherwise a Qoffset setting of 1
                                        // selects the Qoffset variant, and any other value selects
                                        // the plain header.
                                        if (PMSystemClass.QoffsetStatus == 1)
                                        {
                                                if ((impulseMode != null)&&(impulseMode ==1))
                                                {
                                                        ADPDCL8_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Impulse");
                                                }
                                                else
                                                {
                                                	Channel1WriterHeaderQoffset(ADPDCL8_Info);
                                                }
                                 	}
                                        else
                                        {
                                        	if ((impulseMode != null)&&(impulseMode ==1))
                                                {
                                                        ADPDCL8_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Impulse");
                                                }
                                                else
                                                {
                                                	Channel1WriterHeader(ADPDCL8_Info);
                                                }
                                        }
                                }

                                // The packet number comes from entry 0 and the timestamp from
                                // entry 1. ADPDCLdata is reused as a cursor, so it points at entry
                                // 1 again after these reads.
                                ADPDCLdata = inputdata.SPO2AppStream.ADPDCL.ElementAt(0);
                                int seqno_H = Convert.ToInt32(ADPDCLdata.seqno);
                                ADPDCLdata = inputdata.SPO2AppStream.ADPDCL.ElementAt(1);
                                double ts_H = Convert.ToDouble(ADPDCLdata.timestamp);
                                if ((impulseMode != null)&&(impulseMode ==1))
                                {
                                        // A previous timestamp of 0 marks the first packet, for
                                        // which no delta or loss is computed. Otherwise a gap in
                                        // packet numbers counts the skipped packets: previous 10
                                        // and current 13 give a difference of 3 and add 2 to the
                                        // lost count. A difference of 1, 0 or less adds nothing.
                                        if (adpdSlotH_PrevTS != 0)
                                        {
                                                ts_diff_adpd_slotH = ts_H - adpdSlotH_PrevTS;
                                                adpdPacketDiff = seqno_H - adpdH_PrevPacket;
                                                if (adpdPacketDiff > 1)
                                                {
                                                        adpdSlotH_Packetlost += adpdPacketDiff - 1;
                                                }
                                        }

                                        // Called once per packet in impulse mode. On the first
                                        // packet the delta field still holds whatever value it had
                                        // before this call.
                                        Common_Packetstructer.TickCalculation(ts_H, ts_diff_adpd_slotH);
                                        adpdSlotH_PrevTS = ts_H;
                                        adpdH_PrevPacket = seqno_H;
                                        // Computed once here, so every impulse row of this packet
                                        // carries the same epoch delta timestamp.
                                        double? Epoch_Delta_TS_H = ParseM2M2headerClass.GetEpochDeltaTime(ts_H);
                                        string outline = "";
                                        int j = 2, rows;

                                        // Each of the sample_num rows takes the next impulseSize
                                        // entries, starting at entry 2. With impulseSize 4 and
                                        // sample_num 2, row 0 writes entries 2 to 5 and row 1
                                        // writes entries 6 to 9. j carries over between rows, and
                                        // rows remembers where the current row began. The inner
                                        // loop stops early at the end of the list, which leaves a
                                        // shorter row. A null sample_num makes the lifted
                                        // comparison false, so no rows are written.
                                        for (int i = 0; i < sample_num; i++)
                                        {
                                                rows = j;
                                                outline = string.Format("{0,5},\t", Epoch_Delta_TS_H);
                                                ADPDCL8_Info.FileCsvWrite.Write(outline);
                                                outline = "";
                                                for (; j < rows+impulseSize; j++)
                                                { if(j >= inputdata.SPO2AppStream.ADPDCL.Count)
                                                	break;
                                                        ADPDCLdata = inputdata.SPO2AppStream.ADPDCL.ElementAt(j);
                                                        outline += ADPDCLdata.adpddata_I + ",\t";
                                                }
                                                ADPDCL8_Info.FileCsvWrite.Write(outline+Environment.NewLine);
                                        }
                                }
                                else
                                { 
                                        // In the non-impulse layout, every entry from index 2 on
                                        // is one sample row. The side lists are read at the same
                                        // sample position i - 2.
                                        for (int i = 2; i < inputdata.SPO2AppStream.ADPDCL.Count; i++)
                                        {
                                                if (PMSystemClass.QoffsetStatus == 1)
                                                {
                                                        // An empty Qoffset list is skipped.
                                                        if (inputdata.SPO2AppStream.Qoffset != null && inputdata.SPO2AppStream.Qoffset.Count != 0)
                                                        {
                                                                // Refreshed for every sample, so each row carries
                                                                // its own Qoffset values rather than the entry-0
                                                                // values read before the loop.
                                                                Qoffset QQoffsetdata = inputdata.SPO2AppStream.Qoffset.ElementAt(i - 2);
                                                                QoffsetD = QQoffsetdata.QoffsetD; QoffsetS = QQoffsetdata.QoffsetS; QoffsetL = QQoffsetdata.QoffsetL;
                                                        }
                                                }

                                                // Unit-converted values are read only when the unit
                                                // setting is not ADC. Only null is checked here, so
                                                // a UnitData list that is present must hold one
                                                // entry per sample for ElementAt to succeed.
                                                if (CommonLogSystem.ECGUnitType != EcgUnitType.ADC)
                                                {
                                                        if (inputdata.SPO2AppStream.UnitData != null)
                                                        {
                                                                UnitData Unitdata = inputdata.SPO2AppStream.UnitData.ElementAt(i - 2);
                                                                UnitD = Unitdata.Adpddata_D; UnitS = Unitdata.Adpddata_S; UnitL = Unitdata.Adpddata_L;
                                                        }
                                                }


                                                if (CommonLogSystem.ECGFilterType != EcgFilterType.None)
                                                {
                                                        if (inputdata.SPO2AppStream.FilteredData != null)
                                                        if (inputdata.SPO2AppStream.FilteredData.Count != 0)
                                                        {
                                                                // Filtered values are taken per sample at the same i
                                                                // - 2 position. Outside filter mode the zero
                                                                // defaults are written.
                                                                UnitData Filterdata = inputdata.SPO2AppStream.FilteredData.ElementAt(i - 2);
                                                                FilterD = Filterdata.Adpddata_D; FilterS = Filterdata.Adpddata_S; FilterL = Filterdata.Adpddata_L;
                                                        }
                                                }

                                                ADPDCLdata = inputdata.SPO2AppStream.ADPDCL.ElementAt(i);

                                                // ts_H and seqno_H are per packet, so only the first
                                                // sample compares against the previous packet. Once
                                                // that sample stores them below, later samples of
                                                // the same packet give a zero delta and a zero
                                                // packet difference, so loss is counted once per
                                                // packet.
                                                if (adpdSlotH_PrevTS != 0)
                                                {
                                                        ts_diff_adpd_slotH = ts_H - adpdSlotH_PrevTS;
                                                        adpdPacketDiff = seqno_H - adpdH_PrevPacket;
                                                        if (adpdPacketDiff > 1)
                                                        {
                                                                adpdSlotH_Packetlost += adpdPacketDiff - 1;
                                                        }
                                                }

                                                // Runs once per sample. After the first sample of a
                                                // packet, the delta it receives is 0.
                                                Common_Packetstructer.TickCalculation(ts_H, ts_diff_adpd_slotH);
                                                double? Epoch_Delta_TS_H = ParseM2M2headerClass.GetEpochDeltaTime(ts_H);

                                                // Receives the raw D, S and L values of this sample
                                                // together with whatever Qoffset, unit, offset and
                                                // filter values are currently held, any of which may
                                                // still be the zero defaults.
                                                Channel1Writer(ADPDCL8_Info, Epoch_Delta_TS_H, ADPDCLdata.adpddata_D, ADPDCLdata.adpddata_S, ADPDCLdata.adpddata_L, QoffsetD, QoffsetS, QoffsetL, UnitD, UnitS, UnitL, OffsetD, FilterD, FilterS, FilterL);
                                                // The previous timestamp and packet number are
                                                // updated in both the impulse and non-impulse branches.
                                                adpdSlotH_PrevTS = ts_H;
                                                // Storing these after each sample is what makes the
                                                // later samples of this packet produce a zero delta.
                                                adpdH_PrevPacket = seqno_H;
                                        }
                                }
                        }
                        else if (ADPDCLdata.Channel_num == 2)
                        {
                                // Channel 2 has no impulse layout. Its file always gets the
                                // "Channel2" suffix and the channel 2 header, and
                                // channel2_check[7] records that slot H produced channel 2 output.
                                if (is_adpdcl_initial8a == true)
                                {
                                        channel2_check[7] = true;
                                        is_adpdcl_initial8a = false;
                                        ADPDCL8a_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, (Packet_nameH + "Channel2"));
                                        DataTimeWriter(ADPDCL8a_Info);
                                        ADPDCL8a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT H");
                                        ADPDCL8a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch2");
                                        Channel2WriterHeader(ADPDCL8a_Info);
                                }

                                // The packet number and timestamp are read exactly as for channel
                                // 1: entry 0, then entry 1.
                                ADPDCLdata = inputdata.SPO2AppStream.ADPDCL.ElementAt(0);
                                int seqno_H = Convert.ToInt32(ADPDCLdata.seqno);
                                ADPDCLdata = inputdata.SPO2AppStream.ADPDCL.ElementAt(1);
                                double ts_H = Convert.ToDouble(ADPDCLdata.timestamp);

                                // Follows the same per-sample loop as channel 1, reading the side
                                // lists at position i - 2 under the same settings.
                                for (int i = 2; i < inputdata.SPO2AppStream.ADPDCL.Count; i++)
                                {
                                        if (PMSystemClass.QoffsetStatus == 1)
                                        {
                                                if (inputdata.SPO2AppStream.Qoffset != null && inputdata.SPO2AppStream.Qoffset.Count != 0)
                                                {
                                                        Qoffset QQoffsetdata = inputdata.SPO2AppStream.Qoffset.ElementAt(i - 2);
                                                        QoffsetD = QQoffsetdata.QoffsetD; QoffsetS = QQoffsetdata.QoffsetS; QoffsetL = QQoffsetdata.QoffsetL;
                                                }
                                        }

                                        if (CommonLogSystem.ECGUnitType != EcgUnitType.ADC)
                                        {
                                                if (inputdata.SPO2AppStream.UnitData != null)
                                                {
                                                        UnitData Unitdata = inputdata.SPO2AppStream.UnitData.ElementAt(i - 2);
                                                        UnitD = Unitdata.Adpddata_D; UnitS = Unitdata.Adpddata_S; UnitL = Unitdata.Adpddata_L;
                                                }
                                        }


                                        if (CommonLogSystem.ECGFilterType != EcgFilterType.None)
                                        {
                                                if (inputdata.SPO2AppStream.FilteredData != null)
                                                if (inputdata.SPO2AppStream.FilteredData.Count != 0)
                                                {
                                                        UnitData Filterdata = inputdata.SPO2AppStream.FilteredData.ElementAt(i - 2);
                                                        FilterD = Filterdata.Adpddata_D; FilterS = Filterdata.Adpddata_S; FilterL = Filterdata.Adpddata_L;
                                                }
                                        }

                                        ADPDCLdata = inputdata.SPO2AppStream.ADPDCL.ElementAt(i);

                                        // Channel 2 keeps its own previous-timestamp,
                                        // previous-packet and lost-count fields, so its gaps are
                                        // measured only against earlier channel 2 packets.
                                        // adpdPacketDiff is shared with channel 1, but it is
                                        // recomputed before each use.
                                        if (adpdSlotH_PrevTS_Ch2 != 0)
                                        {
                                                ts_diff_adpd_slotH_Ch2 = ts_H - adpdSlotH_PrevTS_Ch2;
                                                adpdPacketDiff = seqno_H - adpdH_PrevPacket_Ch2;
                                                if (adpdPacketDiff > 1)
                                                {
                                                        adpdSlotH_Packetlost_Ch2 += adpdPacketDiff - 1;
                                                }
                                        }

                                        // The channel 2 delta field is passed here, so channel 1
                                        // deltas never feed into channel 2 tick calculation.
                                        Common_Packetstructer.TickCalculation(ts_H, ts_diff_adpd_slotH_Ch2);
                                        double? Epoch_Delta_TS_H = ParseM2M2headerClass.GetEpochDeltaTime(ts_H);

                                        // Receives the same argument set as the channel 1 writer
                                        // but writes to the channel 2 file.
                                        Channel2Writer(ADPDCL8a_Info, Epoch_Delta_TS_H, ADPDCLdata.adpddata_D, ADPDCLdata.adpddata_S, ADPDCLdata.adpddata_L, QoffsetD, QoffsetS, QoffsetL, UnitD, UnitS, UnitL, OffsetD, FilterD, FilterS, FilterL);
                                        // Updated after each sample, so later samples of this
                                        // packet see a zero channel 2 delta and no further loss.
                                        adpdSlotH_PrevTS_Ch2 = ts_H;
                                        adpdH_PrevPacket_Ch2 = seqno_H;
                                }

                        }
                }
                #endregion

        }
}
