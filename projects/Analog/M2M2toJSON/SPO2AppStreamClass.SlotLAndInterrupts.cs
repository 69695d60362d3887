/*
 * Turns JSON lines of a slot L ADPD stream and of interrupt status records into CSV rows. Each
 * call deserializes one line. On the first call of a kind, a boolean field shared with the rest of
 * the partial class gates the setup: the call opens the CSV file, writes the date/time block and
 * the column header, then clears the flag so later calls only append rows. Channel 1 and channel 2
 * of slot L go to separate files and keep separate previous-timestamp, previous-sequence and
 * packet-loss fields, so loss is counted per channel across calls. Each timestamp goes through
 * Common_Packetstructer.TickCalculation before ParseM2M2headerClass.GetEpochDeltaTime turns it
 * into the epoch delta written in a row.
 */
using LogHandlerSpO2;
using System;
using Newtonsoft.Json;
using System.Linq;

namespace M2M2toJSON
{
    public partial class SPO2AppStreamClass
    {
        #region ADPD154xx variablse and function

        #region Parse_PEDOStream
        /// <summary>
        /// Method for parsing the ADPD slot L stream
        /// </summary>
        /// <param name="p_jsonline"></param> input json line from ovservable file
        /// <param name="output_csv_path"></param> output csv path
        public void Parse_ADPDCLAppStream12(string p_jsonline, string output_csv_path)
        {
            /* Deserialize json file */
            RootObject_ADPDInfo obj = (RootObject_ADPDInfo)JsonConvert.DeserializeObject<RootObject_ADPDInfo>(p_jsonline);
            // The ADPDCL list has a fixed layout: element 0 carries the sequence number, element 1
            // carries the packet fields (channel, impulse mode and size, sample count, timestamp),
            // and the samples start at index 2.
            ADPDCL datapacket = obj.SPO2AppStream.ADPDCL.ElementAt(1); //As per observable first record contain sequecne number

            // Outside impulse mode this stays 0; in impulse mode it is the number of values
            // printed on each row.
            int vsampleCount = 0;
            if ((datapacket.impulseMode).Equals(Convert.ToInt16(1)))
            {
                vsampleCount = (int)datapacket.impulseSize;
            }
            // This is nullable, and a comparison with null is false, so if sample_num is missing
            // the impulse loop writes no rows.
            int? vsample = datapacket.sample_num;
            // These hold the latest Qoffset, unit and filtered values. The loops overwrite them
            // per sample, and when a list is absent the writers receive the previous value, which
            // starts at 0.
            Double? vQoffsetD = 0, vQoffsetS = 0, vQoffsetL = 0, vAdpddata_D = 0, vAdpddata_S = 0, vAdpddata_L = 0, vAdpdrawdata_D = 0, vAdpdrawdata_S = 0, vAdpdrawdata_L = 0, vAdpdamdata_D = 0, vAdpdamdata_S = 0;

            // This seeds the Qoffset values from the first entry. The per-sample loops later
            // replace them with entry i-2.
            if (obj.SPO2AppStream.Qoffset != null)
            {
                Qoffset var_obj_Qoffset = obj.SPO2AppStream.Qoffset.ElementAt(0);
                vQoffsetD = var_obj_Qoffset.QoffsetD;
                vQoffsetS = var_obj_Qoffset.QoffsetS;
                vQoffsetL = var_obj_Qoffset.QoffsetL;
            }
            // As with Qoffset, the first filtered entry is loaded so a value exists before the
            // per-sample loop.
            if (CommonLogSystem.ECGFilterType != CommonLogSystem.FilterType.No_Filter)
            {
                if (obj.SPO2AppStream.FilteredData != null)
                {
                    if (obj.SPO2AppStream.FilteredData.Count != 0)
                    {
                        UnitData unitatadata = obj.SPO2AppStream.FilteredData.ElementAt(0);
                        vAdpddata_D = unitatadata.Adpddata_D;
                        vAdpddata_S = unitatadata.Adpddata_S;
                        vAdpddata_L = unitatadata.Adpddata_L;
                    }
                }
            }
            /*Get channel number if channel 1 */
            if (datapacket.Channel_num == Convert.ToInt16(1))
            {
                // This runs only while the flag is set. Clearing it means every later channel 1
                // packet appends to the file opened here.
                if (is_adpdcl_initial12)
                {
                    // Index 11 is the entry this slot L parser sets in the slot_check and
                    // impulseMode_check arrays.
                    slot_check[11] = true;
                    is_adpdcl_initial12 = false;
                    if (datapacket.impulseMode == Convert.ToInt16(1))
                    {
                        // The first channel 1 packet's impulse mode fixes the file name and
                        // header. Later packets never reopen the file, even if their mode differs.
                        ADPDCL12_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameL + "_Impulse");
                        impulseMode_check[11] = true;
                    }
                    else
                    {
                        ADPDCL12_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameL + "Channel1");
                        impulseMode_check[11] = false;
                    }

                    DataTimeWriter(ADPDCL12_Info);

                    ADPDCL12_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT L");
                    ADPDCL12_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch1");

                    // QoffsetStatus only changes the non-impulse header; both branches write the
                    // same impulse header.
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (datapacket.impulseMode == Convert.ToInt16(1))
                        {
                            ADPDCL12_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS",
                            "Impulse");
                        }
                        else
                        {
                            Channel1WriterHeaderQoffset(ADPDCL12_Info);
                        }
                    }
                    else
                    {
                        if (datapacket.impulseMode == Convert.ToInt16(1))
                        {
                            ADPDCL12_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS",
                            "Impulse");
                        }
                        else
                        {
                            Channel1WriterHeader(ADPDCL12_Info);
                        }
                    }
                }

                // The sequence number comes from element 0. datapacket is then pointed back at
                // element 1 so the timestamp is read from the packet-fields element.
                datapacket = obj.SPO2AppStream.ADPDCL.ElementAt(0);
                int adpd144_seqno = Convert.ToInt32(datapacket.seqno); //first packet is carry sequence number
                datapacket = obj.SPO2AppStream.ADPDCL.ElementAt(1);

                /*Get double timestamp value*/
                Double adpd144_Timestamp = Convert.ToDouble(datapacket.timestamp);


                if (datapacket.impulseMode == Convert.ToInt16(1))
                {
                    // A stored timestamp of 0 means no earlier packet. The delta and loss step is
                    // skipped, and ts_diff_adpd_slotL keeps whatever value it already had.
                    if (adpdSlotL_PrevTS != 0)
                    {
                        ts_diff_adpd_slotL = adpd144_Timestamp - adpdSlotL_PrevTS;

                        adpdPacketDiff = adpd144_seqno - adpdL_PrevPacket;
                        if (adpdPacketDiff > 1)
                        {
                            // Example: previous sequence 10, new sequence 13 gives a difference of
                            // 3, so 2 packets are added to the loss count. A difference of 1 or
                            // less adds nothing.
                            adpdSlotL_Packetlost += adpdPacketDiff - 1;
                        }
                    }
                    // In impulse mode the tick and loss bookkeeping runs once per packet. The
                    // non-impulse branch runs it for every sample.
                    Common_Packetstructer.TickCalculation(adpd144_Timestamp, ts_diff_adpd_slotL);
                    adpdSlotL_PrevTS = adpd144_Timestamp;
                    adpdL_PrevPacket = adpd144_seqno;

                    /* Get epoch time */
                    vAdpdamdata_D = ParseM2M2headerClass.GetEpochDeltaTime(adpd144_Timestamp);
                    string Raw_data = "";
                    // vstartcount starts at the first sample index and is never reset between
                    // rows. Each row therefore continues where the previous one stopped.
                    int vstartcount = 2;
                    int vendcount = 0;
                    for (int i = 0; i < vsample; i++)
                    {
                        vendcount = vstartcount;
                        // Every row of the packet gets the same epoch delta.
                        Raw_data = string.Format("{0,5},\t", vAdpdamdata_D);
                        ADPDCL12_Info.FileCsvWrite.Write(Raw_data);
                        Raw_data = "";

                        // Example: impulseSize 4 and sample_num 2 put indices 2 to 5 on the first
                        // row and 6 to 9 on the second.
                        for (; vstartcount < vendcount + vsampleCount; vstartcount++)
                        {
                            // If the list holds fewer than sample_num × impulseSize samples,
                            // reading stops here. Later rows then hold only the timestamp column.
                            if (vstartcount >= obj.SPO2AppStream.ADPDCL.Count)
                                break;
                            datapacket = obj.SPO2AppStream.ADPDCL.ElementAt(vstartcount);
                            Raw_data = string.Concat(Raw_data, datapacket.adpddata_I, ",\t");
                        }
                        // Each value is followed by a comma and tab, so a row ends with that
                        // separator before the newline.
                        ADPDCL12_Info.FileCsvWrite.Write(Raw_data + Environment.NewLine);
                    }
                }
                else
                {
                    // One CSV row is written per sample element. Sample i pairs with entry i-2 of
                    // the Qoffset, UnitData and FilteredData lists, so those lists must run in
                    // step with the samples.
                    for (int i = 2; i < obj.SPO2AppStream.ADPDCL.Count; i++)
                    {
                        if (PMSystemClass.QoffsetStatus == 1)
                        {
                            // With QoffsetStatus 1 but an empty or missing list, the values seeded
                            // earlier (or 0) are written for every sample.
                            if (obj.SPO2AppStream.Qoffset != null && obj.SPO2AppStream.Qoffset.Count != 0)
                            {
                                Qoffset var_obj_Qoffset = obj.SPO2AppStream.Qoffset.ElementAt(i - 2);
                                vQoffsetD = var_obj_Qoffset.QoffsetD;
                                vQoffsetS = var_obj_Qoffset.QoffsetS;
                                vQoffsetL = var_obj_Qoffset.QoffsetL;
                            }
                        }
                        if (CommonLogSystem.ECGUnitType != CommonLogSystem.OutPutUnit.No_Unit)
                        {
                            // Unit-converted values are taken only when a unit type is selected;
                            // otherwise the raw-data locals stay 0.
                            if (obj.SPO2AppStream.UnitData != null)
                            {
                                UnitData unitatadata = obj.SPO2AppStream.UnitData.ElementAt(i - 2);
                                vAdpdrawdata_D = unitatadata.Adpddata_D;
                                vAdpdrawdata_S = unitatadata.Adpddata_S;
                                vAdpdrawdata_L = unitatadata.Adpddata_L;
                            }
                        }
                        if (CommonLogSystem.ECGFilterType != CommonLogSystem.FilterType.No_Filter)
                        {
                            if (obj.SPO2AppStream.FilteredData != null)
                            {
                                if (obj.SPO2AppStream.FilteredData.Count != 0)
                                {
                                    UnitData unitatadata = obj.SPO2AppStream.FilteredData.ElementAt(i - 2);
                                    vAdpddata_D = unitatadata.Adpddata_D;
                                    vAdpddata_S = unitatadata.Adpddata_S;
                                    vAdpddata_L = unitatadata.Adpddata_L;
                                }
                            }
                        }
                        datapacket = obj.SPO2AppStream.ADPDCL.ElementAt(i); // get packet by pakcet

                        // The timestamp and sequence number are the same for every sample of a
                        // packet. Only the first iteration measures against the previous packet;
                        // later iterations get a delta of 0 and a difference of 0. Example: a
                        // packet with 3 samples adds loss at most once.
                        if (adpdSlotL_PrevTS != 0)
                        {
                            ts_diff_adpd_slotL = adpd144_Timestamp - adpdSlotL_PrevTS;//new timestamp - perviousts
                            adpdPacketDiff = adpd144_seqno - adpdL_PrevPacket;  // new sequence number - preivous sequence number
                            if (adpdPacketDiff > 1)
                            {
                                adpdSlotL_Packetlost += adpdPacketDiff - 1; // packet loss calculation
                            }
                        }

                        Common_Packetstructer.TickCalculation(adpd144_Timestamp, ts_diff_adpd_slotL); // raising the TICK event to get UTC and calculating timestamp
                        vAdpdamdata_D = ParseM2M2headerClass.GetEpochDeltaTime(adpd144_Timestamp); //convert to epoch considering UTC
                        // vAdpdamdata_D is reused to carry the epoch delta that opens each row.
                        Channel1Writer(ADPDCL12_Info, vAdpdamdata_D, datapacket.adpddata_D, datapacket.adpddata_S, datapacket.adpddata_L,
vQoffsetD, vQoffsetS, vQoffsetL, vAdpdrawdata_D, vAdpdrawdata_S, vAdpdrawdata_L, vAdpdamdata_S, vAdpddata_D, vAdpddata_S, vAdpddata_L);
                        // Storing per sample gives the same result as storing once per packet,
                        // because the values do not change inside the loop.
                        adpdSlotL_PrevTS = adpd144_Timestamp;
                        adpdL_PrevPacket = adpd144_seqno;
                    }
                }
            }
            else if (datapacket.Channel_num == Convert.ToInt16(2))
            {
                // Channel 2 has its own one-time setup flag and file, marks channel2_check[11],
                // and has no impulse-mode variant.
                if (is_adpdcl_initial12a)
                {
                    channel2_check[11] = true;
                    is_adpdcl_initial12a = false;
                    ADPDCL12a_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameL + "Channel2");

                    DataTimeWriter(ADPDCL12a_Info);

                    ADPDCL12a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "SLOT L");
                    ADPDCL12a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch2");//channel info

                    Channel2WriterHeader(ADPDCL12a_Info);
                }
                // The same layout as channel 1 applies: sequence number from element 0, timestamp
                // from element 1.
                datapacket = obj.SPO2AppStream.ADPDCL.ElementAt(0);

                int adpd144_seqno = Convert.ToInt32(datapacket.seqno);
                datapacket = obj.SPO2AppStream.ADPDCL.ElementAt(1);

                Double adpd144_Timestamp = Convert.ToDouble(datapacket.timestamp);
                // Each sample from index 2 becomes one row, paired with entry i-2 of the side
                // lists as in channel 1.
                for (int i = 2; i < obj.SPO2AppStream.ADPDCL.Count; i++)
                {
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (obj.SPO2AppStream.Qoffset != null && obj.SPO2AppStream.Qoffset.Count != 0)
                        {
                            Qoffset var_obj_Qoffset = obj.SPO2AppStream.Qoffset.ElementAt(i - 2);
                            vQoffsetD = var_obj_Qoffset.QoffsetD;
                            vQoffsetS = var_obj_Qoffset.QoffsetS;
                            vQoffsetL = var_obj_Qoffset.QoffsetL;
                        }
                    }
                    if (CommonLogSystem.ECGUnitType != CommonLogSystem.OutPutUnit.No_Unit)
                    {
                        if (obj.SPO2AppStream.UnitData != null)
                        {
                            UnitData unitatadata = obj.SPO2AppStream.UnitData.ElementAt(i - 2);
                            vAdpdrawdata_D = unitatadata.Adpddata_D;
                            vAdpdrawdata_S = unitatadata.Adpddata_S;
                            vAdpdrawdata_L = unitatadata.Adpddata_L;
                        }
                    }
                    if (CommonLogSystem.ECGFilterType != CommonLogSystem.FilterType.No_Filter)
                    {
                        if (obj.SPO2AppStream.FilteredData != null)
                        {
                            if (obj.SPO2AppStream.FilteredData.Count != 0)
                            {
                                UnitData unitatadata = obj.SPO2AppStream.FilteredData.ElementAt(i - 2);
                                vAdpddata_D = unitatadata.Adpddata_D;
                                vAdpddata_S = unitatadata.Adpddata_S;
                                vAdpddata_L = unitatadata.Adpddata_L;
                            }
                        }
                    }
                    datapacket = obj.SPO2AppStream.ADPDCL.ElementAt(i);

                    // This uses the _Ch2 fields, so channel 1 packets never affect channel 2's
                    // delta or loss count. adpdPacketDiff is shared but is recomputed before each
                    // use.
                    if (adpdSlotL_PrevTS_Ch2 != 0)
                    {
                        ts_diff_adpd_slotL_Ch2 = adpd144_Timestamp - adpdSlotL_PrevTS_Ch2;

                        adpdPacketDiff = adpd144_seqno - adpdL_PrevPacket_Ch2;
                        if (adpdPacketDiff > 1)
                        {
                            // Example: previous channel 2 sequence 5 and new sequence 8 add 2 lost
                            // packets.
                            adpdSlotL_Packetlost_Ch2 += adpdPacketDiff - 1;
                        }
                    }
                    // Channel 2 passes its own stored delta to TickCalculation, so the two
                    // channels keep separate delta values.
                    Common_Packetstructer.TickCalculation(adpd144_Timestamp, ts_diff_adpd_slotL_Ch2);

                    /* Get epoch time */
                    vAdpdamdata_D = ParseM2M2headerClass.GetEpochDeltaTime(adpd144_Timestamp);
                    Channel2Writer(ADPDCL12a_Info, vAdpdamdata_D,
              datapacket.adpddata_D, datapacket.adpddata_S, datapacket.adpddata_L,
              vQoffsetD, vQoffsetS, vQoffsetL, vAdpdrawdata_D, vAdpdrawdata_S, vAdpdrawdata_L,
              vAdpdamdata_S, vAdpddata_D, vAdpddata_S, vAdpddata_L);
                    // This stores the packet timestamp from index 1, as channel 1 does. The next
                    // delta is therefore measured from this packet.
                    adpdSlotL_PrevTS_Ch2 = adpd144_Timestamp;
                    adpdL_PrevPacket_Ch2 = adpd144_seqno;
                }
            }
        }

        /// <summary>
        /// Writes one interrupt status record per call as a row of epoch delta, sequence number and
        /// the lvl0, lvl1, ts1 and ts2 values. The first call opens the IntStatus file and writes
        /// its header.
        /// </summary>
        public void Parse_ADPDCLIntStatus(string jsonline, string output_csv_path)
        {
            // Any failure in deserializing or writing is caught and printed to the console, and
            // that line produces no row. Parse_ADPDCLAppStream12 has no such handler, so its
            // exceptions reach the caller.
            try
            {
                RootObject_InterruptStatus obj = JsonConvert.DeserializeObject<RootObject_InterruptStatus>(jsonline);
                // The flag makes the file open and header write happen only on the first record.
                if (is_adpdcl_initiaLintStatus)
                {
                    is_adpdcl_initiaLintStatus = false;
                    IntStatusInfo.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, "IntStatus");

                    DataTimeWriter(IntStatusInfo);
                    //Writing header columns
                    IntStatusInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_5, "Epoch Delta TS",
                        "Seq No", "LVL0", "LVL1", "TS1", "TS2");
                }
                //Getting interrupt status values
                InterruptStatus intstatus = obj.InterruptStatus;

                //Calculating delta timestamp
                Common_Packetstructer.TickCalculation(intstatus.Timestamp, tsDiffIntStatus);

                //Get epoch time
                intstatus.Timestamp = ParseM2M2headerClass.GetEpochDeltaTime(intstatus.Timestamp);
                // The timestamp column holds the epoch delta that replaced the raw timestamp in
                // the object just above. The other fields are written as received.
                IntStatusInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_5,
                    intstatus.Timestamp, intstatus.seqno, intstatus.lvl0, intstatus.lvl1, intstatus.ts1, intstatus.ts2);
            }
            catch (Exception ex)
            {
                /* Exception for Sestem */
                Console.WriteLine("**** Exception occurred in Parse_PEDOStream ****" + ex.Message);
            }
        }
        #endregion
        #endregion
    }
}
