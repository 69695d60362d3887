/*
 * Converts one JSON packet of slot J ADPD stream data into CSV rows, keeping per-channel state in
 * fields of the partial class between calls. Element 0 of the ADPDCL list supplies the sequence
 * number and element 1 supplies the timestamp and mode fields. Elements from index 2 onward are
 * the samples, and the Qoffset, UnitData and FilteredData lists are read alongside them at index j
 * - 2. Channel 1 and channel 2 each open their own CSV file and write its headers on the first
 * packet seen for that channel, then append rows on every call. Each packet's timestamp and
 * sequence number are compared with the previous packet on the same channel to build a lost-packet
 * count.
 */
using LogHandlerSpO2;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace M2M2toJSON
{
    public partial class SPO2AppStreamClass
    {
        /// <summary>
        /// Call once per JSON line, in stream order. The first call for a channel creates that
        /// channel's CSV file, and later calls depend on the previous-timestamp and
        /// previous-sequence fields that each call updates.
        /// </summary>
        public void Parse_ADPDCLAppStream10(string p_jsonline, string output_csv_path)
        {
            //Deserialize json packet
            RootObject_ADPDInfo rootObject = JsonConvert.DeserializeObject<RootObject_ADPDInfo>(p_jsonline);
            // Element 1 carries the per-packet fields (impulseMode, impulseSize, sample_num,
            // Channel_num, timestamp), so it is read first to choose the branch.
            ADPDCL obj_adpdcl = rootObject.SPO2AppStream.ADPDCL.ElementAt<ADPDCL>(1);

            #region Variable Declaration

                           
            // impulseSize is read only when impulseMode is 1; a null impulseMode counts as 0
            // through GetValueOrDefault, so impulseSize then stays 0.
            int impulseSize = 0;
            if (obj_adpdcl.impulseMode.GetValueOrDefault() == 1)
                impulseSize = obj_adpdcl.impulseSize.Value;
            int? sample_num = obj_adpdcl.sample_num;
            
            // These start at 0 and are what gets written for any source list that is absent or
            // skipped.
            double? qoffset_D = 0, qoffset_S = 0, qoffset_L = 0;
            double? adpddata_D = 0, adpddata_S = 0, adpddata_L = 0;
            double? raw_adpddata_D = 0;
            double? fil_adpddata_D = 0, fil_adpddata_S = 0, fil_adpddata_L = 0;
            double? adpddataFirst_ts_J = 0;
            Qoffset objqoffset;
            // The first Qoffset entry sets the defaults. In the non-impulse loop they are replaced
            // per sample only when QoffsetStatus is 1.
            if (rootObject.SPO2AppStream.Qoffset != null)
            {
                objqoffset = rootObject.SPO2AppStream.Qoffset.ElementAt<Qoffset>(0);
                qoffset_D = objqoffset.QoffsetD;
                qoffset_S = objqoffset.QoffsetS;
                qoffset_L = objqoffset.QoffsetL;
            }

            UnitData objUnitData;
            // When the filter log type is not the Android format, the first FilteredData entry
            // becomes the default filtered values for every sample in the packet.
            if (CommonLogSystem.ECGFilterType != Common_Packetstructer.FilterTypeLog.AndroidLogFormat)
            {
                if (rootObject.SPO2AppStream.FilteredData != null)
                {
                    if (rootObject.SPO2AppStream.FilteredData.Count != 0)
                    {
                        objUnitData = rootObject.SPO2AppStream.FilteredData.ElementAt<UnitData>(0);
                        fil_adpddata_D = objUnitData.Adpddata_D;
                        fil_adpddata_S = objUnitData.Adpddata_S;
                        fil_adpddata_L = objUnitData.Adpddata_L;
                    }
                }
            }
            #endregion

            #region reading stream json file
            if (obj_adpdcl.Channel_num == 1)
            {

                // The flag is cleared here, so the file is opened and its headers are written only
                // on the first channel 1 packet. Index 9 of the shared check arrays marks this
                // slot as present.
                if (is_adpdcl_initial10)
                {
                    slot_check[9] = true;
                    is_adpdcl_initial10 = false;

                    // The file name and header layout are fixed by the impulse mode of the first
                    // packet. Later packets append to the same file whatever their own mode.
                    if (obj_adpdcl.impulseMode == 1)
                    {
                        ADPDCL10_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameJ + "_Impulse");
                        impulseMode_check[9] = true;
                    }
                    else
                    {
                        ADPDCL10_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameJ + "Channel1");
                        impulseMode_check[9] = false;
                    }
                    DataTimeWriter(ADPDCL10_Info);
                    ADPDCL10_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT J");
                    ADPDCL10_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch1");
                    // With QoffsetStatus 1 the non-impulse header includes the Qoffset columns.
                    // The impulse header is the same in both cases.
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (obj_adpdcl.impulseMode == 1)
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
                        if (obj_adpdcl.impulseMode == 1)
                        {
                            ADPDCL10_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Impulse");
                        }
                        else
                        {
                            Channel1WriterHeader(ADPDCL10_Info);
                        }
                    }
                }

                // The sequence number comes from element 0 and the timestamp from element 1.
                // obj_adpdcl is pointed back at element 1 because impulseMode is read from it
                // next.
                obj_adpdcl = rootObject.SPO2AppStream.ADPDCL.ElementAt<ADPDCL>(0);
                int seqno = Convert.ToInt32(obj_adpdcl.seqno);
                obj_adpdcl = rootObject.SPO2AppStream.ADPDCL.ElementAt<ADPDCL>(1);
                double ts = Convert.ToDouble(obj_adpdcl.timestamp);
                if (obj_adpdcl.impulseMode == 1)
                {
                    // A zero or null previous timestamp means no earlier packet on this channel,
                    // so no gap or loss is computed. For example, previous seqno 10 and current 13
                    // give a difference of 3, and 2 is added to the lost count. A difference of 1
                    // or less adds nothing.
                    if (adpdSlotJ_PrevTS.GetValueOrDefault() != 0)
                    {
                        ts_diff_adpd_slotJ = ts - adpdSlotJ_PrevTS;
                        adpdPacketDiff = seqno - adpdJ_PrevPacket;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotJ_Packetlost += adpdPacketDiff - 1;
                        }
                    }
                    // Called with the current timestamp and the gap just computed. On the first
                    // packet the gap is whatever the field already holds.
                    Common_Packetstructer.TickCalculation(ts, ts_diff_adpd_slotJ);
                    // Stored after the gap is computed, so the next packet compares against this
                    // one.
                    adpdSlotJ_PrevTS = ts;
                    adpdJ_PrevPacket = seqno;
                    // Every impulse row of this packet is written with this one epoch delta
                    // timestamp.
                    adpddataFirst_ts_J = ParseM2M2headerClass.GetEpochDeltaTime(ts);

                    String strline_Written = "";
                    // j starts at 2 and is not reset between rows, so row k takes elements 2 +
                    // k*impulseSize onward. With impulseSize 4 and sample_num 2, row 0 uses
                    // elements 2–5 and row 1 uses 6–9. A null sample_num makes the comparison
                    // false, so no rows are written.
                    for (int j = 2, loopCounter = 0; loopCounter < sample_num; loopCounter++)
                    {
                        // The timestamp is right-aligned to width 5, followed by a comma and a
                        // tab.
                        strline_Written = string.Format("{0,5},\t", adpddataFirst_ts_J.ToString());
                        ADPDCL10_Info.FileCsvWrite.Write(strline_Written);
                        strline_Written = "";
                        for (int start = j; j < start + impulseSize; j++)
                        {

                            // If the list runs out, the row ends early but is still finished with
                            // a newline.
                            if (j >= rootObject.SPO2AppStream.ADPDCL.Count)
                                break;

                            obj_adpdcl = rootObject.SPO2AppStream.ADPDCL.ElementAt<ADPDCL>(j);
                            strline_Written = strline_Written + obj_adpdcl.adpddata_I + ",\t";
                        }
                        ADPDCL10_Info.FileCsvWrite.Write(strline_Written + Environment.NewLine);
                    }

                }
                else
                {
                    // In non-impulse mode each element from index 2 is one sample and produces one
                    // CSV row.
                    for (int j = 2; j < rootObject.SPO2AppStream.ADPDCL.Count; j++)
                    {
                        if (PMSystemClass.QoffsetStatus == 1)
                        {
                            if (rootObject.SPO2AppStream.Qoffset != null && rootObject.SPO2AppStream.Qoffset.Count != 0)
                            {
                                // Element j - 2 holds the Qoffset that matches sample j, which
                                // replaces the packet default taken from entry 0.
                                objqoffset = rootObject.SPO2AppStream.Qoffset.ElementAt<Qoffset>(j - 2);
                                qoffset_D = objqoffset.QoffsetD;
                                qoffset_S = objqoffset.QoffsetS;
                                qoffset_L = objqoffset.QoffsetL;
                            }

                        }
                        // Unit data is gated on ECGUnitType, while filtered data below is gated on
                        // ECGFilterType, so the two can be on or off independently.
                        if (CommonLogSystem.ECGUnitType != Common_Packetstructer.UnitTypeLog.AndroidLogFormat)
                        {
                            if (rootObject.SPO2AppStream.UnitData != null)
                            {
                                objUnitData = rootObject.SPO2AppStream.UnitData.ElementAt<UnitData>(j - 2);
                                adpddata_D = objUnitData.Adpddata_D;
                                adpddata_S = objUnitData.Adpddata_S;
                                adpddata_L = objUnitData.Adpddata_L;
                            }
                        }
                        if (CommonLogSystem.ECGFilterType != Common_Packetstructer.FilterTypeLog.AndroidLogFormat)
                        {
                            if (rootObject.SPO2AppStream.FilteredData != null)
                            {
                                if (rootObject.SPO2AppStream.FilteredData.Count != 0)
                                {
                                    objUnitData = rootObject.SPO2AppStream.FilteredData.ElementAt<UnitData>(j - 2);
                                    fil_adpddata_D = objUnitData.Adpddata_D;
                                    fil_adpddata_S = objUnitData.Adpddata_S;
                                    fil_adpddata_L = objUnitData.Adpddata_L;
                                }
                            }
                        }
                        obj_adpdcl = rootObject.SPO2AppStream.ADPDCL.ElementAt<ADPDCL>(j);
                        // After the first sample, PrevTS and PrevPacket already equal this
                        // packet's values. The gap and sequence difference therefore become 0 for
                        // the remaining samples, and loss is counted only once per packet.
                        if (adpdSlotJ_PrevTS.GetValueOrDefault() != 0)
                        {
                            ts_diff_adpd_slotJ = ts - adpdSlotJ_PrevTS;
                            adpdPacketDiff = seqno - adpdJ_PrevPacket;
                            if (adpdPacketDiff > 1)
                            {
                                adpdSlotJ_Packetlost += adpdPacketDiff - 1;
                            }
                        }
                        Common_Packetstructer.TickCalculation(ts, ts_diff_adpd_slotJ);

                        // ts is the same for every sample in the packet, so all its rows share one
                        // timestamp.
                        adpddataFirst_ts_J = ParseM2M2headerClass.GetEpochDeltaTime(ts);
                        //print to file
                        Channel1Writer(ADPDCL10_Info, adpddataFirst_ts_J,
                            obj_adpdcl.adpddata_D, obj_adpdcl.adpddata_S, obj_adpdcl.adpddata_L, qoffset_D, qoffset_S, qoffset_L, adpddata_D, adpddata_S,
                            adpddata_L, raw_adpddata_D, fil_adpddata_D, fil_adpddata_S, fil_adpddata_L
                           );
                        adpdSlotJ_PrevTS = ts;
                        adpdJ_PrevPacket = seqno;



                    }


                }


            }
            else if (obj_adpdcl.Channel_num == 2)
            {

                // Channel 2 has its own first-packet flag, file and check array, so its
                // initialization is separate from channel 1.
                if (is_adpdcl_initial10a)
                {
                    is_adpdcl_initial10a = false;
                    channel2_check[9] = true;

                    ADPDCL10a_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameJ + "Channel2");

                    DataTimeWriter(ADPDCL10a_Info);
                    ADPDCL10a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT J");
                    ADPDCL10a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch2");
                    // Channel 2 always uses the same header, whatever QoffsetStatus is, and has no
                    // impulse-mode layout.
                    Channel2WriterHeader(ADPDCL10a_Info);

                }

                // Same extraction as channel 1: seqno from element 0, timestamp from element 1.
                obj_adpdcl = rootObject.SPO2AppStream.ADPDCL.ElementAt<ADPDCL>(0);
                int seqno = Convert.ToInt32(obj_adpdcl.seqno);
                obj_adpdcl = rootObject.SPO2AppStream.ADPDCL.ElementAt<ADPDCL>(1);
                double ts = Convert.ToDouble(obj_adpdcl.timestamp);
                for (int j = 2; j < rootObject.SPO2AppStream.ADPDCL.Count; j++)
                {
                    // Per-sample Qoffset, unit and filtered values are looked up exactly as in the
                    // channel 1 non-impulse loop.
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (rootObject.SPO2AppStream.Qoffset != null && rootObject.SPO2AppStream.Qoffset.Count != 0)
                        {
                            objqoffset = rootObject.SPO2AppStream.Qoffset.ElementAt<Qoffset>(j - 2);
                            qoffset_D = objqoffset.QoffsetD;
                            qoffset_S = objqoffset.QoffsetS;
                            qoffset_L = objqoffset.QoffsetL;
                        }

                    }
                    if (CommonLogSystem.ECGUnitType != Common_Packetstructer.UnitTypeLog.AndroidLogFormat)
                    {
                        if (rootObject.SPO2AppStream.UnitData != null)
                        {
                            objUnitData = rootObject.SPO2AppStream.UnitData.ElementAt<UnitData>(j - 2);
                            adpddata_D = objUnitData.Adpddata_D;
                            adpddata_S = objUnitData.Adpddata_S;
                            adpddata_L = objUnitData.Adpddata_L;
                        }
                    }
                    if (CommonLogSystem.ECGFilterType != Common_Packetstructer.FilterTypeLog.AndroidLogFormat)
                    {
                        if (rootObject.SPO2AppStream.FilteredData != null)
                        {
                            if (rootObject.SPO2AppStream.FilteredData.Count != 0)
                            {
                                objUnitData = rootObject.SPO2AppStream.FilteredData.ElementAt<UnitData>(j - 2);
                                fil_adpddata_D = objUnitData.Adpddata_D;
                                fil_adpddata_S = objUnitData.Adpddata_S;
                                fil_adpddata_L = objUnitData.Adpddata_L;
                            }
                        }
                    }
                    obj_adpdcl = rootObject.SPO2AppStream.ADPDCL.ElementAt<ADPDCL>(j);
                    // Channel 2 keeps its own previous-timestamp, previous-sequence and lost-count
                    // fields but shares the adpdPacketDiff field with channel 1. As in channel 1,
                    // only the first sample of a packet can add to the loss count.
                    if (adpdSlotJ_PrevTS_Ch2.GetValueOrDefault() != 0)
                    {
                        ts_diff_adpd_slotJ_Ch2 = ts - adpdSlotJ_PrevTS_Ch2;
                        adpdPacketDiff = seqno - adpdJ_PrevPacket_Ch2;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotJ_Packetlost_Ch2 += adpdPacketDiff - 1;
                        }
                    }
                    Common_Packetstructer.TickCalculation(ts, ts_diff_adpd_slotJ_Ch2);

                    adpddataFirst_ts_J = ParseM2M2headerClass.GetEpochDeltaTime(ts);
                    //print to file
                    Channel2Writer(ADPDCL10a_Info, adpddataFirst_ts_J,
                        obj_adpdcl.adpddata_D, obj_adpdcl.adpddata_S, obj_adpdcl.adpddata_L, qoffset_D, qoffset_S, qoffset_L, adpddata_D, adpddata_S,
                        adpddata_L, raw_adpddata_D, fil_adpddata_D, fil_adpddata_S, fil_adpddata_L
                       );
                    // Updated after the row is written, so the next channel 2 packet measures its
                    // gap from this one.
                    adpdSlotJ_PrevTS_Ch2 = ts;
                    adpdJ_PrevPacket_Ch2 = seqno;



                }


            }

            #endregion

        }

    }
}
