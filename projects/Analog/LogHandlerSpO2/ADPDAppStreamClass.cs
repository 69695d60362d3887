/*
 * Turns each JSON line of the ADPD app stream into rows of up to four CSV files: one per slot (A
 * or B) and per layout (four channels or one sum). Parse_ADPDAppStream deserializes the line and
 * routes it by its Info string to one writer. That writer opens its file and writes a header on
 * its first call, then writes one row per sample after the first Ppg entry. Column groups follow
 * PMSystemClass.QoffsetStatus, CommonLogSystem.CtrStatus and CommonLogSystem.EfuseStatus, read
 * again on every call. Timestamp and loss state persists in fields shared by both writers of a
 * slot, so lines must arrive in stream order.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Collections.Concurrent;
using Newtonsoft.Json;
using CsvHelper;

namespace LogHandlerSpO2
{

    /// <summary>
    /// Holds the open CSV writers and the running per-slot timestamp and sequence state between
    /// calls, so one instance must see every line of a log in arrival order; a new instance starts
    /// new files and resets all counters to 0.
    /// </summary>
    public class ADPDAppStreamClass
    {

        /// <summary>
        /// Running totals of missing sequence numbers for slot A and slot B. They only ever grow,
        /// by the gap minus one, and only when the sequence number jumps by more than one from the
        /// previous line of the same slot.
        /// </summary>
        public int adpdSlotAPacketlost;
        public int adpdSlotBPacketlost;
        /// <summary>
        /// Scratch value shared by all four writers: it holds the last computed sequence gap of
        /// whichever slot ran most recently, so it cannot be read afterwards as a per-slot value.
        /// </summary>
        public int adpdPacketDiff;
        /// <summary>
        /// Sequence number of the most recent slot A (or slot B) line, taken from its first Ppg
        /// entry and written by both the 4CH and the SUM writer of that slot, which therefore form
        /// one sequence chain.
        /// </summary>
        public int adpdAPrevPacket;
        public int adpdBPrevPacket;

        /// <summary>
        /// One output file each for slot A four-channel, slot B four-channel, slot A sum and slot B
        /// sum; this class only sets FileCsvWrite, and only on the first call of the matching
        /// writer.
        /// </summary>
        public Common_Packetstructer.PacketInformation ADPDSlotA4chInfo = new Common_Packetstructer.PacketInformation();
        public Common_Packetstructer.PacketInformation ADPDSlotB4chInfo = new Common_Packetstructer.PacketInformation();
        public Common_Packetstructer.PacketInformation ADPDSlotASumInfo = new Common_Packetstructer.PacketInformation();
        public Common_Packetstructer.PacketInformation ADPDSlotBSumInfo = new Common_Packetstructer.PacketInformation();
#pragma warning disable CS0414
        /// <summary>
        /// True until the matching writer has run once. Each writer clears its flag before opening
        /// the file, so the file opening and header block run at most once per instance even if
        /// later lines carry a different Info.
        /// </summary>
        public bool isADPDSlotA4chInfoInitial = true;
        public bool isADPDSlotB4chInfoInitial = true;
        public bool isADPDSlotASumInfoInitial = true;
        public bool isADPDSlotBSumInfoInitial = true;
#pragma warning restore CS0414

        #region Variables
        /// <summary>
        /// Time difference between consecutive rows of a slot, handed to TickCalculation. It stays
        /// 0 until a previous timestamp exists and then keeps the last computed difference between
        /// calls, so a new line starts from the previous line's value.
        /// </summary>
        private double? tsDiffAdpdSlotA = 0;
        private double? tsDiffAdpdSlotB = 0;
        /// <summary>
        /// Converted timestamp of the last row written for the slot by either of its two writers;
        /// the value 0 marks that no row of that slot has been written yet, which turns off the gap
        /// and loss updates.
        /// </summary>
        public double? adpdSlotAPrevTS = 0;
        public double? adpdSlotBPrevTS = 0;
        #endregion

        #region ADPD App Stream parser 

        /// <summary>
        /// Passed as keyvalue to every writer, which appends a suffix such as _slotA_4CH or
        /// _slotB_SUM to build the key of its output file.
        /// </summary>
        private string streamName = "ADPDAppStream";
        #region ADPD App Stream Variables

        /// <summary>
        /// One sample as it appears in the JSON. Seqno is kept as text and converted with
        /// Convert.ToInt32. Ts is overwritten in place with the converted epoch delta time before
        /// it is written. The 4CH writers read Adpdch1 to Adpdch4, the SUM writers read only
        /// Adpdsum.
        /// </summary>
        public class Ppg
        {
            public string Seqno { get; set; }
            public Double? Ts { get; set; }
            public int? Adpdsum { get; set; }
            public int? Adpdch1 { get; set; }
            public int? Adpdch2 { get; set; }
            public int? Adpdch3 { get; set; }
            public int? Adpdch4 { get; set; }
        }

        /// <summary>
        /// Per-sample offset values. Entry i belongs to Ppg entry i + 1, because the writers skip
        /// Ppg entry 0 and index this list with index - 1; the 4CH writers read the four channel
        /// fields and the SUM writers read only QoffsetSum.
        /// </summary>
        public class Qoffset
        {
            public double? QoffsetSum { get; set; }
            public double? Qoffsetch1 { get; set; }
            public double? Qoffsetch2 { get; set; }
            public double? Qoffsetch3 { get; set; }
            public double? Qoffsetch4 { get; set; }
        }

        /// <summary>
        /// Calibration values, read only when CommonLogSystem.EfuseStatus is 1; aligned with Ppg
        /// shifted by one entry, like Qoffset, so it needs at least Ppg.Count - 1 entries.
        /// </summary>
        public class CalibData
        {
            public double? CalibSum { get; set; }
            public double? Calibch1 { get; set; }
            public double? Calibch2 { get; set; }
            public double? Calibch3 { get; set; }
            public double? Calibch4 { get; set; }
        }

        /// <summary>
        /// CTR values per sample, read only when CtrStatus is above 0 and the slot's CTR position
        /// check passes; aligned with Ppg shifted by one entry.
        /// </summary>
        public class CTR
        {
            public double? CtrSum { get; set; }
            public double? Ctrch1 { get; set; }
            public double? Ctrch2 { get; set; }
            public double? Ctrch3 { get; set; }
            public double? Ctrch4 { get; set; }
        }

        /// <summary>
        /// PTR values per sample, read only when CtrStatus is above 0 and the slot's PTR position
        /// check passes; aligned with Ppg shifted by one entry.
        /// </summary>
        public class PTR
        {
            public double? PtrSum { get; set; }
            public double? Ptrch1 { get; set; }
            public double? Ptrch2 { get; set; }
            public double? Ptrch3 { get; set; }
            public double? Ptrch4 { get; set; }
        }

        /// <summary>
        /// Body of one stream line. Info names slot, layout and sample width and decides which
        /// writer takes the line. Any of the optional lists may be missing from the JSON; Json.NET
        /// then leaves it null and the writers print 0 in its columns.
        /// </summary>
        public class ADPDAppStream
        {
            public Common_Packetstructer.RawPacket RawPacket { get; set; }
            public string Info { get; set; }
            public List<Ppg> Ppg { get; set; }
            public List<Qoffset> Qoffset { get; set; }
            public List<CTR> CTR { get; set; }
            public List<PTR> PTR { get; set; }
            public List<CalibData> CalibData { get; set; }
        }

        /// <summary>
        /// Top-level JSON object; the line must carry an ADPDAppStream property with an Info value,
        /// or the dispatch below throws and the line is dropped.
        /// </summary>
        public class RootObject_ADPDAppStream
        {
            public ADPDAppStream ADPDAppStream { get; set; }
        }

        #endregion

        /// <summary>
        /// Handles one JSON line: deserializes it and dispatches on Info. An Info that matches none
        /// of the eight names writes nothing and raises no error. output_csv_path is only used when
        /// a writer opens its file on its first call, so later calls with another path keep writing
        /// to the first file.
        /// </summary>
        public void Parse_ADPDAppStream(string jsonline, string output_csv_path)
        {
            try
            {
                // Malformed JSON makes DeserializeObject throw, and a null result or a missing
                // ADPDAppStream or Info makes the Info comparisons throw; in each case the catch
                // below prints the message and the line is dropped.
                ADPDAppStreamClass.RootObject_ADPDAppStream jobject = JsonConvert.DeserializeObject<ADPDAppStreamClass.RootObject_ADPDAppStream>(jsonline);

                // Write on CSV for FW design
                if (jobject.ADPDAppStream.Info.Equals("RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_4CH_16b") ||
                    jobject.ADPDAppStream.Info.Equals("RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_4CH_32b"))
                {
                    // 16-bit and 32-bit four-channel lines of slot A share one writer and one
                    // file; the width appears only in the Info line written into that file's
                    // header on the first call.
                    Write_RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_4CH_16b(jobject, output_csv_path, this.streamName);

                }
                // string.Equals is ordinal and case-sensitive, so an Info value that differs only
                // in case or has extra whitespace reaches no writer.
                if (jobject.ADPDAppStream.Info.Equals("RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_4CH_16b") ||
                    jobject.ADPDAppStream.Info.Equals("RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_4CH_32b"))
                {
                    Write_RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_4CH_16b(jobject, output_csv_path, this.streamName);
                }

                // Sum lines of either width go to the slot A sum writer, which compares Info again
                // to choose the 16 or 32 suffix of its header labels.
                if (jobject.ADPDAppStream.Info.Equals("RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_SUM_16b") ||
                    jobject.ADPDAppStream.Info.Equals("RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_SUM_32b"))
                {
                    Write_RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_SUM(jobject, output_csv_path, this.streamName);
                }
                // The four checks are separate ifs, but the eight names are all distinct, so at
                // most one writer runs for a given line.
                if (jobject.ADPDAppStream.Info.Equals("RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_SUM_16b") ||
                     jobject.ADPDAppStream.Info.Equals("RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_SUM_32b"))
                {
                    Write_RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_SUM(jobject, output_csv_path, this.streamName);
                }

            }
            catch (Exception e)
            {
                // Each writer catches its own exceptions, so this handler sees mainly
                // deserialization and Info failures; it only prints to the console and never
                // rethrows, and processing continues with the next line.
                Console.WriteLine("**** Exception occurred in Parse_ADPDAppStream ****" + e.Message);
            }
        }

        /// <summary>
        /// Writes the two timestamp lines at the top of a new file: local date and time with the
        /// timezone value, then the value labelled as epoch milliseconds. Both come from static
        /// members of other classes, so they reflect what those held when the file was opened, not
        /// when each row is written.
        /// </summary>
        public void DataTimeWriter(Common_Packetstructer.PacketInformation DateTime_Info)
        {
            // hh:mm:ss tt gives 12-hour time with an AM/PM designator; dd-MMM-yy gives a two-digit
            // year and the abbreviated month name of the current culture.
            DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, "Local: ", ParseM2M2headerClass.datetime.ToString("dd-MMM-yy"), ParseM2M2headerClass.datetime.ToString("hh:mm:ss tt"), "tz_sec ", (DisassemblePacket.G_Timezone));
            DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Linux Epoch (ms): ", ParseM2M2headerClass.epochdatetime.ToString());
        }

        /// <summary>
        /// Writes slot A four-channel lines of either width. First call: open the file, write the
        /// time lines, SLOTMODE, Info and a header chosen from the flags. Every call: take the
        /// sequence number from Ppg entry 0, then for each later entry load the optional values,
        /// convert the timestamp, update gap and loss counters and write one row. An exception ends
        /// the call; rows written before it stay.
        /// </summary>
        private void Write_RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_4CH_16b(ADPDAppStreamClass.RootObject_ADPDAppStream jobject, string output_csv_path, string keyvalue)
        {
            try
            {
                // The header is chosen from the flags as they stand on this first call; if the
                // flags change later, the rows follow the new values while the header stays as
                // first written.
                if (isADPDSlotA4chInfoInitial)
                {
                    isADPDSlotA4chInfoInitial = false;
                    // Asks GetFileStreamObject for a writer keyed by output_csv_path and keyvalue
                    // plus _slotA_4CH; with the stream name from Parse_ADPDAppStream the key is
                    // ADPDAppStream_slotA_4CH.
                    ADPDSlotA4chInfo.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, keyvalue + "_slotA_4CH");

                    DataTimeWriter(ADPDSlotA4chInfo);
                 
                    // SLOTMODE and the Info of the first line are written once; later lines of the
                    // other sample width go into the same file with no new marker.
                    ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_0, "SLOTMODE");
                    ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_0, jobject.ADPDAppStream.Info);
                    // Header tree: first Qoffset and CTR/PTR both on, then Qoffset only, then
                    // CTR/PTR only, then neither. Inside each, the slot A CTR position is tried
                    // before the PTR position, and EfuseStatus 1 adds the calibration group. The
                    // row tree further down repeats these conditions in the same order so values
                    // line up under their labels.
                    if (PMSystemClass.QoffsetStatus == 1 && CommonLogSystem.CtrStatus > 0)
                    {
                        // CheckUnitConversion is called with the slot A CTR position and
                        // CtrStatus; the PTR position is only tried when this returns false, so
                        // CTR wins when both would match.
                        if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                            {
                                // Full layout: blank lead column, timestamp, four channels, then
                                // Qoffset, CTR and calibration groups, each preceded by an empty
                                // separator cell; formatArg_20 is paired here with these 21
                                // values.
                                ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_20, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "QOffsetch1", "QOffsetch2", "QOffsetch3", "QOffsetch4", "", "CTRch1", "CTRch2", "CTRch3", "CTRch4", "", "Calibch1", "Calibch2", "Calibch3", "Calibch4");
                            }
                            else
                            {
                                ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "QOffsetch1", "QOffsetch2", "QOffsetch3", "QOffsetch4", "", "CTRch1", "CTRch2", "CTRch3", "CTRch4");
                            }
                        }

                        else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                            {
                                ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_20, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "QOffsetch1", "QOffsetch2", "QOffsetch3", "QOffsetch4", "", "PTRch1", "PTRch2", "PTRch3", "PTRch4", "", "Calibch1", "Calibch2", "Calibch3", "Calibch4");
                            }
                            else
                            {
                                ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "QOffsetch1", "QOffsetch2", "QOffsetch3", "QOffsetch4", "", "PTRch1", "PTRch2", "PTRch3", "PTRch4");
                            }
                        }
                        else
                        {
                            // With neither position matched, six empty cells stand in for the
                            // separators and the CTR/PTR group, so the calibration labels sit in
                            // the same columns as in the CTR and PTR layouts.
                            if (CommonLogSystem.EfuseStatus == 1)
                            {
                                ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_20, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "QOffsetch1", "QOffsetch2", "QOffsetch3", "QOffsetch4", "", "", "", "", "", "", "Calibch1", "Calibch2", "Calibch3", "Calibch4");
                            }
                            else
                            {
                                // Without calibration the reserved group still trails as five
                                // empty cells, giving 16 values like the CTR and PTR variants that
                                // use formatArg_15.
                                ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "QOffsetch1", "QOffsetch2", "QOffsetch3", "QOffsetch4", "", "", "", "", "");
                            }
                        }
                    }

                    else if (PMSystemClass.QoffsetStatus == 1)
                    {
                        // Qoffset only: the calibration group, when enabled, follows the Qoffset
                        // group after one separator cell, with no CTR/PTR cells between them.
                        if (CommonLogSystem.EfuseStatus == 1)
                        {
                            ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "QOffsetch1", "QOffsetch2", "QOffsetch3", "QOffsetch4", "", "Calibch1", "Calibch2", "Calibch3", "Calibch4");
                        }
                        else
                        {
                            ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_10, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "QOffsetch1", "QOffsetch2", "QOffsetch3", "QOffsetch4");
                        }
                    }
                    else if (CommonLogSystem.CtrStatus>0)
                    {
                        // CTR/PTR logging without Qoffset: the CTR or PTR group moves up into the
                        // columns the Qoffset group takes in the other layouts.
                        if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                            {
                                ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "CTRch1", "CTRch2", "CTRch3", "CTRch4", "", "Calibch1", "Calibch2", "Calibch3", "Calibch4");
                            }
                            else
                            {
                                ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_10, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "CTRch1", "CTRch2", "CTRch3", "CTRch4");
                            }
                        }
                        else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                            {
                                ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "PTRch1", "PTRch2", "PTRch3", "PTRch4", "", "Calibch1", "Calibch2", "Calibch3", "Calibch4");
                            }
                            else
                            {
                                ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_10, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "PTRch1", "PTRch2", "PTRch3", "PTRch4");
                            }
                        }
                        else
                        {
                            // Neither position matched: blank cells hold the place of the CTR/PTR
                            // group ahead of the calibration columns, mirroring the layout used
                            // when Qoffset is also on.
                            if (CommonLogSystem.EfuseStatus == 1)
                            {
                                ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "", "", "", "", "", "Calibch1", "Calibch2", "Calibch3", "Calibch4");
                            }
                            else
                            {
                                ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_10, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "", "", "", "");
                            }
                        }
                    }

                    else
                    {
                        // No Qoffset and no CTR/PTR: channels only, plus the calibration group
                        // when EfuseStatus is 1.
                        if (CommonLogSystem.EfuseStatus == 1)
                        {
                            ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_10, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "Calibch1", "Calibch2", "Calibch3", "Calibch4");
                        }
                        else
                        {
                            ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_5, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4");
                        }
                    }


                }

                // Entry 0 supplies only the sequence number; its channel values and timestamp are
                // never written. An empty Ppg list makes ElementAt throw
                // ArgumentOutOfRangeException and a null list throws ArgumentNullException, both
                // caught below.
                ADPDAppStreamClass.Ppg ppg_item = jobject.ADPDAppStream.Ppg.ElementAt(0);
                // One sequence number covers the whole line, so loss is counted per line, not per
                // sample. Convert.ToInt32 returns 0 for a null string and throws FormatException
                // for non-numeric text.
                int adpdAPacket = Convert.ToInt32(ppg_item.Seqno);
                // Optional values start at 0 and are only overwritten when their flag is on and
                // their list is present, so a missing list prints 0 in its columns for every row
                // of the line.
                double? Qoffsetch1 = 0;
                double? Qoffsetch2 = 0;
                double? Qoffsetch3 = 0;
                double? Qoffsetch4 = 0;
                double? CTRch1 = 0;
                double? CTRch2 = 0;
                double? CTRch3 = 0;
                double? CTRch4 = 0;
                double? PTRch1 = 0;
                double? PTRch2 = 0;
                double? PTRch3 = 0;
                double? PTRch4 = 0;
                double? Calibch1 = 0;
                double? Calibch2 = 0;
                double? Calibch3 = 0;
                double? Calibch4 = 0;
                // Holds the converted timestamp of the current row before it is stored back into
                // the sample.
                double? DecrTs = 0;


                // The loop starts at 1: a line with n Ppg entries yields n - 1 rows, and a line
                // with a single entry writes no rows but still leaves the header in place on a
                // first call.
                for (int index = 1; index < jobject.ADPDAppStream.Ppg.Count; ++index)
                {
                    ppg_item = jobject.ADPDAppStream.Ppg.ElementAt(index);
                    // The Qoffset list must hold at least Ppg.Count - 1 entries; a shorter list
                    // makes ElementAt throw, which ends the line after the rows already written.
                    if (PMSystemClass.QoffsetStatus == 1 && jobject.ADPDAppStream.Qoffset != null )
                    {
                        Qoffset offset_item = jobject.ADPDAppStream.Qoffset.ElementAt(index - 1);
                        Qoffsetch1 = offset_item.Qoffsetch1;
                        Qoffsetch2 = offset_item.Qoffsetch2;
                        Qoffsetch3 = offset_item.Qoffsetch3;
                        Qoffsetch4 = offset_item.Qoffsetch4;
                    }
                    // CTR and PTR values are only loaded when CtrStatus is above 0, the same
                    // condition under which the row branches below print them.
                    if (CommonLogSystem.CtrStatus > 0)
                    {
                        if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, CommonLogSystem.CtrStatus))
                        {
                            if (jobject.ADPDAppStream.CTR != null)
                            {
                                CTR ctr_item = jobject.ADPDAppStream.CTR.ElementAt(index - 1);
                                CTRch1 = ctr_item.Ctrch1;
                                CTRch2 = ctr_item.Ctrch2;
                                CTRch3 = ctr_item.Ctrch3;
                                CTRch4 = ctr_item.Ctrch4;
                            }
                        }
                        // This is a separate if rather than else-if, so when both position checks
                        // pass both sets of locals are filled; the row branches still print CTR in
                        // that case.
                        if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, CommonLogSystem.CtrStatus))
                        {
                            if (jobject.ADPDAppStream.PTR != null)
                            {
                                PTR ptr_item = jobject.ADPDAppStream.PTR.ElementAt(index - 1);

                                PTRch1 = ptr_item.Ptrch1;
                                PTRch2 = ptr_item.Ptrch2;
                                PTRch3 = ptr_item.Ptrch3;
                                PTRch4 = ptr_item.Ptrch4;
                            }
                        }
                    }
                    // Calibration values need both EfuseStatus 1 and a CalibData list; with the
                    // flag on and the list absent the calibration columns print 0.
                    if (CommonLogSystem.EfuseStatus == 1 && jobject.ADPDAppStream.CalibData != null)
                    {
                        CalibData calib_item = jobject.ADPDAppStream.CalibData.ElementAt(index - 1);
                        Calibch1 = calib_item.Calibch1;
                        Calibch2 = calib_item.Calibch2;
                        Calibch3 = calib_item.Calibch3;
                        Calibch4 = calib_item.Calibch4;
                    }

                    // The raw sample timestamp is replaced by GetEpochDeltaTime's result; the gap,
                    // TickCalculation, the written row and the stored previous timestamp all use
                    // the converted value.
                    DecrTs = ParseM2M2headerClass.GetEpochDeltaTime(ppg_item.Ts);
                    ppg_item.Ts = DecrTs;
                    // A previous timestamp of 0 means no slot A row has been written on this
                    // instance, so the first row skips the gap and loss updates and
                    // TickCalculation receives the stored difference, 0 at that point.
                    if (adpdSlotAPrevTS != 0)
                    {
                        // Nullable arithmetic: if either timestamp is null the difference becomes
                        // null. Example: previous 1000.0 and current 1040.0 give 40.0.
                        tsDiffAdpdSlotA = ppg_item.Ts - adpdSlotAPrevTS;

                        // adpdAPacket is the same for every row of this line and adpdAPrevPacket
                        // is set to it at the end of each row, so only the first row of a line can
                        // see a gap from the previous line; later rows compute 0.
                        adpdPacketDiff = adpdAPacket - adpdAPrevPacket;
                        if (adpdPacketDiff > 1)
                        {
                            // Example: the previous slot A line started at sequence 41 and this
                            // one at 44, so the difference is 3 and two lost packets are added. A
                            // repeat (0) or a smaller number (negative) adds nothing.
                            adpdSlotAPacketlost += adpdPacketDiff - 1;
                        }
                    }

                    // Called for every row, including the first, with the converted timestamp and
                    // the last known slot A difference.
                    Common_Packetstructer.TickCalculation(ppg_item.Ts, tsDiffAdpdSlotA);
                    
                    // Row tree: the same conditions in the same order as the header tree, so each
                    // value sits under the matching label and each format string gets as many
                    // values as its header line.
                    if (PMSystemClass.QoffsetStatus == 1 && CommonLogSystem.CtrStatus > 0 )
                    {
                        if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                            {
                                ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_20, "", ppg_item.Ts, ppg_item.Adpdch1, ppg_item.Adpdch2, ppg_item.Adpdch3, ppg_item.Adpdch4, "", Qoffsetch1, Qoffsetch2, Qoffsetch3, Qoffsetch4, "", CTRch1, CTRch2, CTRch3, CTRch4, "", Calibch1, Calibch2, Calibch3, Calibch4);
                            }
                            else
                            {
                                ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", ppg_item.Ts, ppg_item.Adpdch1, ppg_item.Adpdch2, ppg_item.Adpdch3, ppg_item.Adpdch4, "", Qoffsetch1, Qoffsetch2, Qoffsetch3, Qoffsetch4, "", CTRch1, CTRch2, CTRch3, CTRch4);
                            }
                        }

                        else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                            {
                                ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_20, "", ppg_item.Ts, ppg_item.Adpdch1, ppg_item.Adpdch2, ppg_item.Adpdch3, ppg_item.Adpdch4, "", Qoffsetch1, Qoffsetch2, Qoffsetch3, Qoffsetch4, "", PTRch1, PTRch2, PTRch3, PTRch4, "", Calibch1, Calibch2, Calibch3, Calibch4);
                            }
                            else
                            {
                                ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", ppg_item.Ts, ppg_item.Adpdch1, ppg_item.Adpdch2, ppg_item.Adpdch3, ppg_item.Adpdch4, "", Qoffsetch1, Qoffsetch2, Qoffsetch3, Qoffsetch4, "", PTRch1, PTRch2, PTRch3, PTRch4);
                            }
                        }
                        else
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                            {
                                // Six empty cells keep the calibration values in the columns the
                                // CTR and PTR layouts use, matching the header written for this
                                // case.
                                ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_20, "", ppg_item.Ts, ppg_item.Adpdch1, ppg_item.Adpdch2, ppg_item.Adpdch3, ppg_item.Adpdch4, "", Qoffsetch1, Qoffsetch2, Qoffsetch3, Qoffsetch4, "", "", "", "", "", "",Calibch1, Calibch2, Calibch3, Calibch4);

                            }
                            else
                            {
                                ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", ppg_item.Ts, ppg_item.Adpdch1, ppg_item.Adpdch2, ppg_item.Adpdch3, ppg_item.Adpdch4, "", Qoffsetch1, Qoffsetch2, Qoffsetch3, Qoffsetch4, "", "", "", "", ""); 
                            }
                        }
                    }
                    else if (PMSystemClass.QoffsetStatus == 1 )
                    {
                        // Qoffset only: the row has no CTR/PTR cells between the Qoffset and
                        // calibration groups.
                        if (CommonLogSystem.EfuseStatus == 1)
                        {
                            ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", ppg_item.Ts, ppg_item.Adpdch1, ppg_item.Adpdch2, ppg_item.Adpdch3, ppg_item.Adpdch4, "", Qoffsetch1, Qoffsetch2, Qoffsetch3, Qoffsetch4, "", Calibch1, Calibch2, Calibch3, Calibch4);
                        }
                        else
                        {
                            ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_10, "", ppg_item.Ts, ppg_item.Adpdch1, ppg_item.Adpdch2, ppg_item.Adpdch3, ppg_item.Adpdch4, "", Qoffsetch1, Qoffsetch2, Qoffsetch3, Qoffsetch4);
                        }
                    }
                    else if (CommonLogSystem.CtrStatus>0)
                    {
                        // CTR/PTR without Qoffset: the CTR or PTR values take the columns the
                        // Qoffset values use in the combined layout.
                        if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                            {
                                ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", ppg_item.Ts, ppg_item.Adpdch1, ppg_item.Adpdch2, ppg_item.Adpdch3, ppg_item.Adpdch4, "", CTRch1, CTRch2, CTRch3, CTRch4, "", Calibch1, Calibch2, Calibch3, Calibch4);
                            }
                            else
                            {
                                ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_10, "", ppg_item.Ts, ppg_item.Adpdch1, ppg_item.Adpdch2, ppg_item.Adpdch3, ppg_item.Adpdch4, "", CTRch1, CTRch2, CTRch3, CTRch4);
                            }
                        }
                        else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                            {
                                ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", ppg_item.Ts, ppg_item.Adpdch1, ppg_item.Adpdch2, ppg_item.Adpdch3, ppg_item.Adpdch4, "", PTRch1, PTRch2, PTRch3, PTRch4, "", Calibch1, Calibch2, Calibch3, Calibch4);
                            }
                            else
                            {
                                ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_10, "", ppg_item.Ts, ppg_item.Adpdch1, ppg_item.Adpdch2, ppg_item.Adpdch3, ppg_item.Adpdch4, "", PTRch1, PTRch2, PTRch3, PTRch4);
                            }
                        }
                        else
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                            {
                                ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", ppg_item.Ts, ppg_item.Adpdch1, ppg_item.Adpdch2, ppg_item.Adpdch3, ppg_item.Adpdch4, "", PTRch1, PTRch2, PTRch3, PTRch4, "", Calibch1, Calibch2, Calibch3, Calibch4);
                            }
                            else
                            {
                                ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_10, "", ppg_item.Ts, ppg_item.Adpdch1, ppg_item.Adpdch2, ppg_item.Adpdch3, ppg_item.Adpdch4, "", "", "", "", "");
                            }
                        }
                    }

                    else
                    {
                        // Neither optional group: channel values, then calibration values when
                        // EfuseStatus is 1.
                        if (CommonLogSystem.EfuseStatus == 1)
                        {
                            ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_10, "", ppg_item.Ts, ppg_item.Adpdch1, ppg_item.Adpdch2, ppg_item.Adpdch3, ppg_item.Adpdch4, "", Calibch1, Calibch2, Calibch3, Calibch4);
                        }
                        else
                        {
                            ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_5, "", ppg_item.Ts, ppg_item.Adpdch1, ppg_item.Adpdch2, ppg_item.Adpdch3, ppg_item.Adpdch4);
                        }
                    }
                    // Stored after the row is written so the next row, in this call or a later
                    // one, measures its gap from this row; the slot A sum writer reads and updates
                    // the same fields.
                    adpdSlotAPrevTS = ppg_item.Ts;
                    adpdAPrevPacket = adpdAPacket;
                }
            }
            catch (Exception e)
            {
                // Prints and swallows the error; state updated for rows before the failing one,
                // such as the previous timestamp and loss count, is kept.
                Console.WriteLine("**** Exception occurred in Write_RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_4CH_16b ****" + e.Message);
            }

        }
        /// <summary>
        /// Slot A sum writer: same flow as the four-channel writer, but writes Adpdsum and the
        /// single Sum value of each optional group, padded with empty cells. It shares
        /// adpdSlotAPrevTS, adpdAPrevPacket, tsDiffAdpdSlotA and adpdSlotAPacketlost with the
        /// four-channel writer, so interleaved 4CH and SUM lines of slot A form one timestamp and
        /// loss chain.
        /// </summary>
        private void Write_RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_SUM(ADPDAppStreamClass.RootObject_ADPDAppStream jobject, string output_csv_path, string keyvalue)
        {
            try
            {
                if (isADPDSlotASumInfoInitial)
                {
                    isADPDSlotASumInfoInitial = false;
                    // Opens its own file, keyed by keyvalue plus _slotA_SUM, separate from the
                    // four-channel file of the same slot.
                    ADPDSlotASumInfo.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, keyvalue + "_slotA_SUM");
                    DataTimeWriter(ADPDSlotASumInfo);

                    // Uses the literal format {0} where the other writers use formatArg_0 for the
                    // same two lines.
                    ADPDSlotASumInfo.FileCsvWrite.WriteLine("{0}", "SLOTMODE");
                    ADPDSlotASumInfo.FileCsvWrite.WriteLine("{0}", jobject.ADPDAppStream.Info);

                    // Default labels; both branches below overwrite all four, so these values
                    // never reach the file.
                    string qoffsum = "QOffsetSum";
                    string ctrsum = "CTRSum";
                    string ptrsum = "PTRSum";
                    string calibsum = "Calib Sum";

                    // Only the exact 16b name gives the 16 suffix; any other Info reaching this
                    // writer, which by the dispatch is the 32b name, gets 32.
                    if (jobject.ADPDAppStream.Info.Equals("RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_SUM_16b"))
                    {
                        qoffsum = "QOffsetSum16";
                        ctrsum = "CTRSum16";
                        ptrsum = "PTRSum16";
                        calibsum = "Calib Sum16";
                    }

                    else
                    {
                        qoffsum = "QOffsetSum32";
                        ctrsum = "CTRSum32";
                        ptrsum = "PTRSum32";
                        calibsum = "Calib Sum32";
                    }
                    // Same decision order as the four-channel header, but each group is a single
                    // labelled column inside a run of empty cells.
                    if (PMSystemClass.QoffsetStatus == 1 && CommonLogSystem.CtrStatus > 0)
                    {

                        if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                            {

                                // Counting the blank lead cell as column 0, Sum sits in column 2,
                                // the Qoffset label in 7, the CTR label in 13 and the calibration
                                // label in 18; formatArg_18 is paired with these 19 values.
                                ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_18, "", "Epoch Delta TS", "Sum", "", "", "", "", qoffsum, "", "", "", "", "", ctrsum, "", "", "", "", calibsum);
                            }
                            else
                            {

                                ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_13, "", "Epoch Delta TS", "Sum", "", "", "", "", qoffsum, "", "", "", "", "", ctrsum);
                            }
                        }

                        else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                            {

                                ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_18, "", "Epoch Delta TS", "Sum", "", "", "", "", qoffsum, "", "", "", "", "", ptrsum, "", "", "", "", calibsum);
                            }
                            else
                            {

                                ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_13, "", "Epoch Delta TS", "Sum", "", "", "", "", qoffsum, "", "", "", "", "", ptrsum);
                            }
                        }
                        else
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                            {

                                ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_18, "", "Epoch Delta TS", "Sum", "", "", "", "", qoffsum, "", "", "", "", "", "", "", "", "", "", calibsum);
                            }
                            else
                            {

                                ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_13, "", "Epoch Delta TS", "Sum", "", "", "", "", qoffsum, "", "", "", "", "", "");
                            }
                        }
                    }
                    else if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (CommonLogSystem.EfuseStatus == 1)
                        {

                            // Qoffset with calibration: the calibration label comes at column 12,
                            // followed by two trailing empty cells; the data row uses the same
                            // positions.
                            ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_14, "", "Epoch Delta TS", "Sum", "", "", "", "", qoffsum, "", "", "", "", calibsum, "", "");
                        }
                        else
                        {

                            ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_9, "", "Epoch Delta TS", "Sum", "", "", "", "", qoffsum, "", "");
                        }
                    }
                    else if (CommonLogSystem.CtrStatus>0)
                    {
                        if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                            {

                                // CTR/PTR without Qoffset: the CTR label lands at column 8 and the
                                // calibration label at column 13.
                                ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_13, "", "Epoch Delta TS", "Sum", "", "", "", "", "", ctrsum, "", "", "", "", calibsum);
                            }
                            else
                            {

                                ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_8, "", "Epoch Delta TS", "Sum", "", "", "", "", "", ctrsum);
                            }
                        }
                        else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                            {

                                ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_13, "", "Epoch Delta TS", "Sum", "", "", "", "", "", ptrsum, "", "", "", "", calibsum);
                            }
                            else
                            {

                                ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_8, "", "Epoch Delta TS", "Sum", "", "", "", "", "", ptrsum);
                            }
                        }
                        else
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                            {

                                ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_13, "", "Epoch Delta TS", "Sum", "", "", "", "", "", "", "", "", "", "", calibsum);
                            }
                            else
                            {

                                ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_8, "", "Epoch Delta TS", "Sum", "", "", "", "", "", "");
                            }
                        }
                    }

                    else
                    {
                        if (CommonLogSystem.EfuseStatus == 1)
                        {

                            // Calibration only: the label sits at column 7, where the Qoffset
                            // label sits in the Qoffset layouts.
                            ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_7, "", "Epoch Delta TS", "Sum", "", "", "", "", calibsum);
                        }
                        else
                        {
                            // No optional group: blank lead cell, timestamp and Sum only.
                            ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_2, "", "Epoch Delta TS", "Sum");
                        }
                    }

                }
                // As in the four-channel writer, entry 0 gives the line's sequence number and rows
                // start from entry 1; an empty or null Ppg list throws here.
                ADPDAppStreamClass.Ppg ppg_item = jobject.ADPDAppStream.Ppg.ElementAt(0);
                int adpdAPacket = Convert.ToInt32(ppg_item.Seqno);
                // Only the Sum field of each optional entry is read; the per-channel fields of the
                // same entries are ignored by this writer.
                double? Qoffsum = 0;
                double? CTRsum = 0;
                double? PTRsum = 0;
                double? Calibsum = 0;
                double? DecrTs = 0;

                for (int index = 1; index < jobject.ADPDAppStream.Ppg.Count; ++index)
                {
                    ppg_item = jobject.ADPDAppStream.Ppg.ElementAt(index);
                    if (PMSystemClass.QoffsetStatus == 1 && jobject.ADPDAppStream.Qoffset != null)
                    {
                        Qoffset offset_item = jobject.ADPDAppStream.Qoffset.ElementAt(index - 1);
                        Qoffsum = offset_item.QoffsetSum;

                    }
                    if (CommonLogSystem.CtrStatus > 0)
                    {
                        // Here PTR is tried only when the CTR check fails, so at most one of
                        // CTRsum and PTRsum is loaded for a row.
                        if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, CommonLogSystem.CtrStatus))
                        {
                            if (jobject.ADPDAppStream.CTR != null)
                            {
                                CTR ctr_item = jobject.ADPDAppStream.CTR.ElementAt(index - 1);
                                CTRsum = ctr_item.CtrSum;
                            }
                        }
                        else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, CommonLogSystem.CtrStatus))
                        {
                            if (jobject.ADPDAppStream.PTR != null)
                            {
                                PTR ptr_item = jobject.ADPDAppStream.PTR.ElementAt(index - 1);
                                PTRsum = ptr_item.PtrSum;
                            }
                        }
                    }
                    // The calibration sum is read only when EfuseStatus is 1 and CalibData is
                    // present; a CalibData list shorter than Ppg.Count - 1 makes ElementAt throw
                    // and ends the line.
                    if (CommonLogSystem.EfuseStatus == 1)
                    {
                        if (jobject.ADPDAppStream.CalibData != null)
                        {

                            CalibData calib_item = jobject.ADPDAppStream.CalibData.ElementAt(index - 1);
                            Calibsum = calib_item.CalibSum;
                        }
                    }

                    // Timestamp conversion, gap and loss bookkeeping follow the four-channel
                    // writer step for step and act on the same slot A fields.
                    DecrTs = ParseM2M2headerClass.GetEpochDeltaTime(ppg_item.Ts);
                    ppg_item.Ts = DecrTs;

                    if (adpdSlotAPrevTS != 0)
                    {
                        tsDiffAdpdSlotA = ppg_item.Ts - adpdSlotAPrevTS;

                        // Example: a slot A 4CH line starting at sequence 20 followed by a slot A
                        // SUM line starting at 21 gives a difference of 1 and no loss, since both
                        // writers compare against the same previous number.
                        adpdPacketDiff = adpdAPacket - adpdAPrevPacket;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotAPacketlost += adpdPacketDiff - 1;
                        }
                    }

                    Common_Packetstructer.TickCalculation(ppg_item.Ts,tsDiffAdpdSlotA);

                    // Row branches mirror the sum header tree, so each value lands in the column
                    // of its label.
                    if (PMSystemClass.QoffsetStatus == 1 && CommonLogSystem.CtrStatus > 0)
                    {
                        if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                            {
                                // Same 19-value shape as the header: Sum in column 2, Qoffset in
                                // 7, CTR in 13, calibration in 18.
                                ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_18, "", ppg_item.Ts, ppg_item.Adpdsum, "", "", "", "", Qoffsum, "", "", "", "", "", CTRsum, "", "", "", "", Calibsum);
                            }

                            else
                            {
                                ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_13, "", ppg_item.Ts, ppg_item.Adpdsum, "", "", "", "", Qoffsum, "", "", "", "", "", CTRsum);
                            }
                        }

                        else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                            {
                                ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_18, "", ppg_item.Ts, ppg_item.Adpdsum, "", "", "", "", Qoffsum, "", "", "", "", "", PTRsum, "", "", "", "", Calibsum);
                            }

                            else
                            {
                                ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_13, "", ppg_item.Ts, ppg_item.Adpdsum, "", "", "", "", Qoffsum, "", "", "", "", "", PTRsum);
                            }
                        }
                        else
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                            {
                                ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_18, "", ppg_item.Ts, ppg_item.Adpdsum, "", "", "", "", Qoffsum, "", "", "", "", "", "", "", "", "", "", Calibsum);
                            }

                            else
                            {
                                ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_13, "", ppg_item.Ts, ppg_item.Adpdsum, "", "", "", "", Qoffsum, "", "", "", "", "", "");
                            }
                        }
                    }
                    else if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (CommonLogSystem.EfuseStatus == 1)
                        {
                            // Calibration sum in column 12 and two trailing empty cells, matching
                            // the Qoffset-with-calibration header.
                            ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_14, "", ppg_item.Ts, ppg_item.Adpdsum, "", "", "", "", Qoffsum, "", "", "", "", Calibsum, "", "");
                        }

                        else
                        {
                            ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_9, "", ppg_item.Ts, ppg_item.Adpdsum, "", "", "", "", Qoffsum, "", "");
                        }
                    }
                    else if (CommonLogSystem.CtrStatus>0)
                    {
                        if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                            {
                                // CTR sum in column 8 and calibration sum in column 13, as in the
                                // matching header.
                                ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_13, "", ppg_item.Ts, ppg_item.Adpdsum, "", "", "", "", "", CTRsum, "", "", "", "", Calibsum);
                            }

                            else
                            {
                                ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_8, "", ppg_item.Ts, ppg_item.Adpdsum, "", "", "", "", "", CTRsum);
                            }
                        }
                        else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                            {
                                ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_13, "", ppg_item.Ts, ppg_item.Adpdsum, "", "", "", "", "", PTRsum, "", "", "", "", Calibsum);
                            }

                            else
                            {
                                ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_8, "", ppg_item.Ts, ppg_item.Adpdsum, "", "", "", "", "", PTRsum);
                            }
                        }
                        else
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                            {
                                ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_13, "", ppg_item.Ts, ppg_item.Adpdsum, "", "", "", "", "", "", "", "", "", "", Calibsum);
                            }

                            else
                            {
                                ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_8, "", ppg_item.Ts, ppg_item.Adpdsum, "", "", "", "", "", "");
                            }
                        }
                    }

                    else
                    {
                        if (CommonLogSystem.EfuseStatus == 1)
                        {
                            ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_7, "", ppg_item.Ts, ppg_item.Adpdsum, "", "", "", "", Calibsum);
                        }

                        else
                        {
                            // With no optional group a row is only the blank lead cell, timestamp
                            // and sum.
                            ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_2, "", ppg_item.Ts, ppg_item.Adpdsum);
                        }
                    }
                    // Updating the shared slot A fields here lets the next slot A line, sum or
                    // four-channel, measure its gap and loss from this row.
                    adpdSlotAPrevTS = ppg_item.Ts;
                    adpdAPrevPacket = adpdAPacket;
                }
            }
            catch (Exception e)
            {
                // Prints and swallows the error like the other writers; nothing is passed back to
                // Parse_ADPDAppStream.
                Console.WriteLine("**** Exception occurred in Write_RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_SUM ****" + e.Message);
            }
        }


        /// <summary>
        /// Slot B four-channel writer: built like the slot A version, but it passes the slot B CTR
        /// and PTR positions to CheckUnitConversion and uses the slot B timestamp, sequence and
        /// loss fields. Slot A and slot B chains only meet in the shared adpdPacketDiff.
        /// </summary>
        private void Write_RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_4CH_16b(ADPDAppStreamClass.RootObject_ADPDAppStream jobject, string output_csv_path, string keyvalue)
        {
            try
            {
                if (isADPDSlotB4chInfoInitial)
                {
                    isADPDSlotB4chInfoInitial = false;
                    // Asks GetFileStreamObject for a writer keyed by output_csv_path and keyvalue
                    // plus _slotB_4CH, on the first call only.
                    ADPDSlotB4chInfo.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, keyvalue + "_slotB_4CH");

                    DataTimeWriter(ADPDSlotB4chInfo);
                    
                    ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_0, "SLOTMODE");
                    ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_0,jobject.ADPDAppStream.Info);


                    // Header tree matches slot A's in order and layout, except that
                    // STATUS_POS_CTR_B and STATUS_POS_PTR_B are the positions passed to
                    // CheckUnitConversion.
                    if (PMSystemClass.QoffsetStatus == 1 && CommonLogSystem.CtrStatus>0)
                    {
                        if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                            {
                                ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_20, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "QOffsetch1", "QOffsetch2", "QOffsetch3", "QOffsetch4", "", "CTRch1", "CTRch2", "CTRch3", "CTRch4", "", "Calibch1", "Calibch2", "Calibch3", "Calibch4");
                            }
                            else
                            {
                                ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "QOffsetch1", "QOffsetch2", "QOffsetch3", "QOffsetch4", "", "CTRch1", "CTRch2", "CTRch3", "CTRch4");
                            }
                        }
                        else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                            {
                                ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_20, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "QOffsetch1", "QOffsetch2", "QOffsetch3", "QOffsetch4", "", "PTRch1", "PTRch2", "PTRch3", "PTRch4", "", "Calibch1", "Calibch2", "Calibch3", "Calibch4");
                            }
                            else
                            {
                                ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "QOffsetch1", "QOffsetch2", "QOffsetch3", "QOffsetch4", "", "PTRch1", "PTRch2", "PTRch3", "PTRch4");
                            }
                        }
                        else
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                            {
                                ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_20, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "QOffsetch1", "QOffsetch2", "QOffsetch3", "QOffsetch4", "", "", "", "", "", "", "Calibch1", "Calibch2", "Calibch3", "Calibch4");
                            }
                            else
                            {
                                ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "QOffsetch1", "QOffsetch2", "QOffsetch3", "QOffsetch4", "", "", "", "", "");
                            }
                        }
                    }

                    else if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (CommonLogSystem.EfuseStatus == 1)
                        {
                            ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "QOffsetch1", "QOffsetch2", "QOffsetch3", "QOffsetch4", "", "Calibch1", "Calibch2", "Calibch3", "Calibch4");
                        }
                        else
                        {
                            ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_10, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "QOffsetch1", "QOffsetch2", "QOffsetch3", "QOffsetch4");
                        }
                    }
                    else if (CommonLogSystem.CtrStatus>0)
                    {
                        if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                            {
                                ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "CTRch1", "CTRch2", "CTRch3", "CTRch4", "", "Calibch1", "Calibch2", "Calibch3", "Calibch4");
                            }
                            else
                            {
                                ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_10, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "CTRch1", "CTRch2", "CTRch3", "CTRch4");
                            }
                        }
                        else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                            {
                                ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "PTRch1", "PTRch2", "PTRch3", "PTRch4", "", "Calibch1", "Calibch2", "Calibch3", "Calibch4");
                            }
                            else
                            {
                                ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_10, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "PTRch1", "PTRch2", "PTRch3", "PTRch4");
                            }
                        }
                        else
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                            {
                                ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "", "", "", "", "", "Calibch1", "Calibch2", "Calibch3", "Calibch4");
                            }
                            else
                            {
                                ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_10, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "", "", "", "PTRch4");
                            }
                        }
                    }

                    else
                    {
                        if (CommonLogSystem.EfuseStatus == 1)
                        {
                            ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_10, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "Calibch1", "Calibch2", "Calibch3", "Calibch4");
                        }
                        else
                        {
                            ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_5, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4");
                        }
                    }

                }

                ADPDAppStreamClass.Ppg ppg_item = jobject.ADPDAppStream.Ppg.ElementAt(0);
                // The line's slot B sequence number, compared with adpdBPrevPacket from the
                // previous slot B line.
                int adpdBPacket = Convert.ToInt32(ppg_item.Seqno);
                double? Qoffsetch1 = 0;
                double? Qoffsetch2 = 0;
                double? Qoffsetch3 = 0;
                double? Qoffsetch4 = 0;
                double? CTRch1 = 0;
                double? CTRch2 = 0;
                double? CTRch3 = 0;
                double? CTRch4 = 0;
                double? PTRch1 = 0;
                double? PTRch2 = 0;
                double? PTRch3 = 0;
                double? PTRch4 = 0;
                double? Calibch1 = 0;
                double? Calibch2 = 0;
                double? Calibch3 = 0;
                double? Calibch4 = 0;
                double? DecrTs = 0;

                // n Ppg entries give n - 1 rows; each optional list is read at index - 1 and must
                // be at least Ppg.Count - 1 long or the line stops at the first missing entry.
                for (int index = 1; index < jobject.ADPDAppStream.Ppg.Count; ++index)
                {
                    ppg_item = jobject.ADPDAppStream.Ppg.ElementAt(index);
                    if (PMSystemClass.QoffsetStatus == 1 && jobject.ADPDAppStream.Qoffset != null )
                    {
                        Qoffset offset_item = jobject.ADPDAppStream.Qoffset.ElementAt(index - 1);
                        Qoffsetch1 = offset_item.Qoffsetch1;
                        Qoffsetch2 = offset_item.Qoffsetch2;
                        Qoffsetch3 = offset_item.Qoffsetch3;
                        Qoffsetch4 = offset_item.Qoffsetch4;
                    }

                    // Unlike the slot A four-channel writer, PTR is tried only when the CTR check
                    // fails, so at most one of the two sets is loaded per row.
                    if (CommonLogSystem.CtrStatus>0)
                    {
                        if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, CommonLogSystem.CtrStatus))
                        {
                            if (jobject.ADPDAppStream.CTR != null)
                            {
                                CTR ctr_item = jobject.ADPDAppStream.CTR.ElementAt(index - 1);
                                CTRch1 = ctr_item.Ctrch1;
                                CTRch2 = ctr_item.Ctrch2;
                                CTRch3 = ctr_item.Ctrch3;
                                CTRch4 = ctr_item.Ctrch4;
                            }
                        }
                        else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, CommonLogSystem.CtrStatus))
                        {
                            if (jobject.ADPDAppStream.PTR != null)
                            {
                                PTR ptr_item = jobject.ADPDAppStream.PTR.ElementAt(index - 1);
                                PTRch1 = ptr_item.Ptrch1;
                                PTRch2 = ptr_item.Ptrch2;
                                PTRch3 = ptr_item.Ptrch3;
                                PTRch4 = ptr_item.Ptrch4;
                            }
                        }
                    }
                    // Calibration values need EfuseStatus 1 and a CalibData list; otherwise the
                    // locals stay 0.
                    if (CommonLogSystem.EfuseStatus == 1 && jobject.ADPDAppStream.CalibData != null)
                    {
                        CalibData calib_item =  jobject.ADPDAppStream.CalibData.ElementAt(index - 1);
                        Calibch1 = calib_item.Calibch1;
                        Calibch2 = calib_item.Calibch2;
                        Calibch3 = calib_item.Calibch3;
                        Calibch4 = calib_item.Calibch4;
                    }

                    DecrTs = ParseM2M2headerClass.GetEpochDeltaTime(ppg_item.Ts);
                    ppg_item.Ts = DecrTs;
                    // 0 in adpdSlotBPrevTS marks that no slot B row has been written yet on this
                    // instance, so the gap and loss updates are skipped.
                    if (adpdSlotBPrevTS != 0)
                    {
                        tsDiffAdpdSlotB = ppg_item.Ts - adpdSlotBPrevTS;

                        // Overwrites the difference shared with slot A; only the slot B loss
                        // counter is updated from it.
                        adpdPacketDiff = adpdBPacket - adpdBPrevPacket;
                        if (adpdPacketDiff > 1)
                        {
                            // Example: previous slot B line at sequence 7, this one at 10, adds 2
                            // to adpdSlotBPacketlost.
                            adpdSlotBPacketlost += adpdPacketDiff - 1;
                        }
                    }

                    // TickCalculation gets the slot B difference, which stays at its initial 0
                    // until the second slot B row.
                    Common_Packetstructer.TickCalculation(ppg_item.Ts, tsDiffAdpdSlotB);
                    // Row tree mirrors the slot B header tree so values stay under their labels.
                    if (PMSystemClass.QoffsetStatus == 1 && CommonLogSystem.CtrStatus > 0)
                    {
                        if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                            {
                                ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_20, "", ppg_item.Ts, ppg_item.Adpdch1, ppg_item.Adpdch2, ppg_item.Adpdch3, ppg_item.Adpdch4, "", Qoffsetch1, Qoffsetch2, Qoffsetch3, Qoffsetch4, "", CTRch1, CTRch2, CTRch3, CTRch4, "", Calibch1, Calibch2, Calibch3, Calibch4);
                            }
                            else
                            {
                                ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", ppg_item.Ts, ppg_item.Adpdch1, ppg_item.Adpdch2, ppg_item.Adpdch3, ppg_item.Adpdch4, "", Qoffsetch1, Qoffsetch2, Qoffsetch3, Qoffsetch4, "", CTRch1, CTRch2, CTRch3, CTRch4);
                            }
                        }
                        else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                            {
                                ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_20, "", ppg_item.Ts, ppg_item.Adpdch1, ppg_item.Adpdch2, ppg_item.Adpdch3, ppg_item.Adpdch4, "", Qoffsetch1, Qoffsetch2, Qoffsetch3, Qoffsetch4, "", PTRch1, PTRch2, PTRch3, PTRch4, "", Calibch1, Calibch2, Calibch3, Calibch4);
                            }
                            else
                            {
                                ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", ppg_item.Ts, ppg_item.Adpdch1, ppg_item.Adpdch2, ppg_item.Adpdch3, ppg_item.Adpdch4, "", Qoffsetch1, Qoffsetch2, Qoffsetch3, Qoffsetch4, "", PTRch1, PTRch2, PTRch3, PTRch4);
                            }
                        }
                        else
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                            {
                                ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_20, "", ppg_item.Ts, ppg_item.Adpdch1, ppg_item.Adpdch2, ppg_item.Adpdch3, ppg_item.Adpdch4, "", Qoffsetch1, Qoffsetch2, Qoffsetch3, Qoffsetch4, "", "", "", "", "", "", Calibch1, Calibch2, Calibch3, Calibch4);
                            }

                            else
                            {
                                ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", ppg_item.Ts, ppg_item.Adpdch1, ppg_item.Adpdch2, ppg_item.Adpdch3, ppg_item.Adpdch4, "", Qoffsetch1, Qoffsetch2, Qoffsetch3, Qoffsetch4, "", "", "", "", "");
                            }
                        }
                    }
                    else if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (CommonLogSystem.EfuseStatus == 1)
                        {
                            ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", ppg_item.Ts, ppg_item.Adpdch1, ppg_item.Adpdch2, ppg_item.Adpdch3, ppg_item.Adpdch4, "", Qoffsetch1, Qoffsetch2, Qoffsetch3, Qoffsetch4, "", Calibch1, Calibch2, Calibch3, Calibch4);
                        }
                        else
                        {
                            ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_10, "", ppg_item.Ts, ppg_item.Adpdch1, ppg_item.Adpdch2, ppg_item.Adpdch3, ppg_item.Adpdch4, "", Qoffsetch1, Qoffsetch2, Qoffsetch3, Qoffsetch4);
                        }
                    }
                    else if (CommonLogSystem.CtrStatus>0)
                    {
                        if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                            {
                                ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", ppg_item.Ts, ppg_item.Adpdch1, ppg_item.Adpdch2, ppg_item.Adpdch3, ppg_item.Adpdch4, "", CTRch1, CTRch2, CTRch3, CTRch4, "", Calibch1, Calibch2, Calibch3, Calibch4);
                            }
                            else
                            {
                                ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_10, "", ppg_item.Ts, ppg_item.Adpdch1, ppg_item.Adpdch2, ppg_item.Adpdch3, ppg_item.Adpdch4, "", CTRch1, CTRch2, CTRch3, CTRch4);
                            }
                        }
                        else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                            {
                                ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", ppg_item.Ts, ppg_item.Adpdch1, ppg_item.Adpdch2, ppg_item.Adpdch3, ppg_item.Adpdch4, "", PTRch1, PTRch2, PTRch3, PTRch4, "", Calibch1, Calibch2, Calibch3, Calibch4);
                            }
                            else
                            {
                                ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_10, "", ppg_item.Ts, ppg_item.Adpdch1, ppg_item.Adpdch2, ppg_item.Adpdch3, ppg_item.Adpdch4, "", PTRch1, PTRch2, PTRch3, PTRch4);
                            }
                        }
                        else
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                            {
                                ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", ppg_item.Ts, ppg_item.Adpdch1, ppg_item.Adpdch2, ppg_item.Adpdch3, ppg_item.Adpdch4, "", "", "", "", "", "", Calibch1, Calibch2, Calibch3, Calibch4);
                            }
                            else
                            {
                                ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_10, "", ppg_item.Ts, ppg_item.Adpdch1, ppg_item.Adpdch2, ppg_item.Adpdch3, ppg_item.Adpdch4, "", "", "", "", "");
                            }
                        }

                    }

                    else
                    {
                        if (CommonLogSystem.EfuseStatus == 1)
                        {
                            ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_10, "", ppg_item.Ts, ppg_item.Adpdch1, ppg_item.Adpdch2, ppg_item.Adpdch3, ppg_item.Adpdch4, "", Calibch1, Calibch2, Calibch3, Calibch4);
                        }
                        else
                        {
                            ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_5, "", ppg_item.Ts, ppg_item.Adpdch1, ppg_item.Adpdch2, ppg_item.Adpdch3, ppg_item.Adpdch4);
                        }
                    }
                    // Shared with the slot B sum writer, which continues the chain from this row.
                    adpdSlotBPrevTS = ppg_item.Ts;
                    adpdBPrevPacket = adpdBPacket;
                }
            }
            catch (Exception e)
            {
                // Prints and swallows the error; later lines still reach this writer with the
                // header flag already cleared, so no second header is written.
                Console.WriteLine("**** Exception occurred in Write_RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_4CH_16b ****" + e.Message);
            }

        }
        /// <summary>
        /// Slot B sum writer: the sum layout of the slot A sum writer combined with the slot B
        /// position checks and the slot B timestamp, sequence and loss fields shared with the slot
        /// B four-channel writer.
        /// </summary>
        private void Write_RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_SUM(ADPDAppStreamClass.RootObject_ADPDAppStream jobject, string output_csv_path, string keyvalue)
        {
            try
            {
                if (isADPDSlotBSumInfoInitial)
                {
                    isADPDSlotBSumInfoInitial = false;
                    // Asks GetFileStreamObject for a writer keyed by output_csv_path and keyvalue
                    // plus _slotB_SUM, once per instance.
                    ADPDSlotBSumInfo.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, keyvalue + "_slotB_SUM");

                    DataTimeWriter(ADPDSlotBSumInfo);

                    ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_0,"SLOTMODE");
                    ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_0, jobject.ADPDAppStream.Info);

                    // Placeholders; both branches below replace all four before any is written.
                    string qoffsum = "QOffsetSum";
                    string ctrsum = "CTRSum";
                    string ptrsum = "PTRSum";
                    string calibsum = "Calib Sum";
                    // Exact 16b name gives the 16 suffix; anything else here, which by the
                    // dispatch is the 32b name, gives 32.
                    if (jobject.ADPDAppStream.Info.Equals("RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_SUM_16b"))
                    {
                        qoffsum = "QOffsetSum16";
                        ctrsum = "CTRSum16";
                        ptrsum = "PTRSum16";
                        calibsum = "Calib Sum16";
                    }
                    else
                    {
                        qoffsum = "QOffsetSum32";
                        ctrsum = "CTRSum32";
                        ptrsum = "PTRSum32";
                        calibsum = "Calib Sum32";
                    }

                    // Header layout matches the slot A sum writer column for column; only the
                    // position checks differ.
                    if (PMSystemClass.QoffsetStatus == 1 && CommonLogSystem.CtrStatus > 0)
                    {
                        if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                            {
                                ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_18, "", "Epoch Delta TS", "Sum", "", "", "", "", qoffsum, "", "", "", "", "", ctrsum, "", "", "", "", calibsum);
                            }
                            else
                            {
                                ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_13, "", "Epoch Delta TS", "Sum", "", "", "", "", qoffsum, "", "", "", "", "", ctrsum);
                            }
                        }

                        else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                            {
                                ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_18, "", "Epoch Delta TS", "Sum", "", "", "", "", qoffsum, "", "", "", "", "", ptrsum, "", "", "", "", calibsum);
                            }
                            else
                            {
                                ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_13, "", "Epoch Delta TS", "Sum", "", "", "", "", qoffsum, "", "", "", "", "", ptrsum);
                            }
                        }
                        else
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                            {
                                ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_18, "", "Epoch Delta TS", "Sum", "", "", "", "", qoffsum, "", "", "", "", "", "", "", "", "", "", calibsum);
                            }
                            else
                            {
                                ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_13, "", "Epoch Delta TS", "Sum", "", "", "", "", qoffsum, "", "", "", "", "", "");
                            }
                        }

                    }
                    else if (PMSystemClass.QoffsetStatus == 1)
                    {
                        // Calibration label in column 12 with two trailing empty cells, the same
                        // shape as the data row written later.
                        if (CommonLogSystem.EfuseStatus == 1)
                        {
                            ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_14, "", "Epoch Delta TS", "Sum", "", "", "", "", qoffsum, "", "", "", "", calibsum, "", "");
                        }
                        else
                        {
                            ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_9, "", "Epoch Delta TS", "Sum", "", "", "", "", qoffsum, "", "");
                        }
                    }
                    else if (CommonLogSystem.CtrStatus>0)
                    {
                        if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                            {
                                ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_13, "", "Epoch Delta TS", "Sum", "", "", "", "", "", ctrsum, "", "", "", "", calibsum);
                            }
                            else
                            {
                                ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_8, "", "Epoch Delta TS", "Sum", "", "", "", "", "", ctrsum);
                            }
                        }
                        else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                            {
                                ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_13, "", "Epoch Delta TS", "Sum", "", "", "", "", "", ptrsum, "", "", "", "", calibsum);
                            }
                            else
                            {
                                ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_8, "", "Epoch Delta TS", "Sum", "", "", "", "", "", ptrsum);
                            }
                        }
                        else
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                            {
                                ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_13, "", "Epoch Delta TS", "Sum", "", "", "", "", "", "", "", "", "", "", calibsum);
                            }
                            else
                            {
                                ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_8, "", "Epoch Delta TS", "Sum", "", "", "", "", "", "");
                            }
                        }
                    }

                    else
                    {
                        if (CommonLogSystem.EfuseStatus == 1)
                        {
                            ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_7, "", "Epoch Delta TS", "Sum", "", "", "", "", calibsum);
                        }
                        else
                        {
                            ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_2, "", "Epoch Delta TS", "Sum");
                        }
                    }
                }

                // Entry 0 sets the sequence number compared with adpdBPrevPacket; rows come from
                // entries 1 onward.
                ADPDAppStreamClass.Ppg ppg_item = jobject.ADPDAppStream.Ppg.ElementAt(0);
                int adpdBPacket = Convert.ToInt32(ppg_item.Seqno);
                double? Qoffsum = 0;
                double? CTRsum = 0;
                double? PTRsum = 0;
                double? Calibsum = 0;
                double? DecrTs = 0;

                // Each optional list is read at index - 1, so a list shorter than Ppg.Count - 1
                // throws partway through and the line stops at that row.
                for (int index = 1; index < jobject.ADPDAppStream.Ppg.Count; ++index)
                {
                    ppg_item = jobject.ADPDAppStream.Ppg.ElementAt(index);
                    if (PMSystemClass.QoffsetStatus == 1 && jobject.ADPDAppStream.Qoffset != null)
                    {
                        Qoffset offset_item = jobject.ADPDAppStream.Qoffset.ElementAt(index - 1);
                        Qoffsum = offset_item.QoffsetSum;
                     
                    }
                    // PTR is tried only when the CTR check fails, so at most one sum is loaded per
                    // row.
                    if (CommonLogSystem.CtrStatus>0)
                    {
                        if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, CommonLogSystem.CtrStatus))
                        {
                            if (jobject.ADPDAppStream.CTR != null)
                            {
                                CTR ctr_item = jobject.ADPDAppStream.CTR.ElementAt(index - 1);
                                CTRsum = ctr_item.CtrSum;
                            }
                        }
                        else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, CommonLogSystem.CtrStatus))
                       {
                            if (jobject.ADPDAppStream.PTR != null)
                            {
                                PTR ptr_item = jobject.ADPDAppStream.PTR.ElementAt(index - 1);
                                PTRsum = ptr_item.PtrSum;
                            }
                        }
                    }
                    if (CommonLogSystem.EfuseStatus == 1 && jobject.ADPDAppStream.CalibData != null)
                    {
                        CalibData calib_item = jobject.ADPDAppStream.CalibData.ElementAt(index - 1);
                        Calibsum = calib_item.CalibSum;
                    }

                    // The converted timestamp replaces the raw one and is what gets written,
                    // compared and remembered.
                    DecrTs = ParseM2M2headerClass.GetEpochDeltaTime(ppg_item.Ts);
                    ppg_item.Ts = DecrTs;

                    // Gap and loss updates run only once a slot B row exists on this instance.
                    if (adpdSlotBPrevTS != 0)
                    {
                        tsDiffAdpdSlotB = ppg_item.Ts - adpdSlotBPrevTS;

                        adpdPacketDiff = adpdBPacket - adpdBPrevPacket;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotBPacketlost += adpdPacketDiff - 1;
                        }
                    }

                    Common_Packetstructer.TickCalculation(ppg_item.Ts, tsDiffAdpdSlotB);

                    // Row branches match the slot B sum header, keeping each sum under its label.
                    if (PMSystemClass.QoffsetStatus == 1 && CommonLogSystem.CtrStatus > 0)
                    {

                        if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                            {
                                ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_18, "", ppg_item.Ts, ppg_item.Adpdsum, "", "", "", "", Qoffsum, "", "", "", "", "", CTRsum, "", "", "", "", Calibsum);
                            }
                            else
                            {
                                ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_13, "", ppg_item.Ts, ppg_item.Adpdsum, "", "", "", "", Qoffsum, "", "", "", "", "", CTRsum);
                            }
                        }

                        else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                            {
                                ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_18, "", ppg_item.Ts, ppg_item.Adpdsum, "", "", "", "", Qoffsum, "", "", "", "", "", PTRsum, "", "", "", "", Calibsum);
                            }
                            else
                            {
                                ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_13, "", ppg_item.Ts, ppg_item.Adpdsum, "", "", "", "", Qoffsum, "", "", "", "", "", PTRsum);
                            }
                        }

                        else
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                            {
                                ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_18, "", ppg_item.Ts, ppg_item.Adpdsum, "", "", "", "", Qoffsum, "", "", "", "", "", "", "", "", "", "", Calibsum);
                            }
                            else
                            {
                                ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_13, "", ppg_item.Ts, ppg_item.Adpdsum, "", "", "", "", Qoffsum, "", "", "", "", "", "");
                            }
                        }
                    }
                    else if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (CommonLogSystem.EfuseStatus == 1)
                        {
                            ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_14, "", ppg_item.Ts, ppg_item.Adpdsum, "", "", "", "", Qoffsum, "", "", "", "", Calibsum, "", "");
                        }
                        else
                        {
                            ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_9, "", ppg_item.Ts, ppg_item.Adpdsum, "", "", "", "", Qoffsum, "", "");
                        }

                    }
                    else if (CommonLogSystem.CtrStatus>0)
                    {
                        if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                            {
                                ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_13, "", ppg_item.Ts, ppg_item.Adpdsum, "", "", "", "", "", CTRsum, "", "", "", "", Calibsum);
                            }
                            else
                            {
                                ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_8, "", ppg_item.Ts, ppg_item.Adpdsum, "", "", "", "", "", CTRsum);
                            }
                        }
                        else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                            {
                                ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_13, "", ppg_item.Ts, ppg_item.Adpdsum, "", "", "", "", "", PTRsum, "", "", "", "", Calibsum);
                            }
                            else
                            {
                                ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_8, "", ppg_item.Ts, ppg_item.Adpdsum, "", "", "", "", "", PTRsum);
                            }
                        }
                        else
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                            {
                                ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_13, "", ppg_item.Ts, ppg_item.Adpdsum, "", "", "", "", "", "", "", "", "", "", Calibsum);
                            }
                            else
                            {
                                ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_8, "", ppg_item.Ts, ppg_item.Adpdsum, "", "", "", "", "", "");
                            }
                        }
                    }

                    else
                    {
                        if (CommonLogSystem.EfuseStatus == 1)
                        {
                            // Calibration only: sum in column 2, calibration sum in column 7.
                            ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_7, "", ppg_item.Ts, ppg_item.Adpdsum, "", "", "", "", Calibsum);
                        }
                        else
                        {
                            ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_2, "", ppg_item.Ts, ppg_item.Adpdsum);
                        }

                    }
                    // Stored for the next slot B row, whichever slot B writer produces it.
                    adpdSlotBPrevTS = ppg_item.Ts;
                    adpdBPrevPacket = adpdBPacket;
                }
            }
            catch (Exception e)
            {
                // Prints and swallows the error; nothing is rethrown to Parse_ADPDAppStream.
                Console.WriteLine("**** Exception occurred in Write_RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_SUM ****" + e.Message);
            }
        }
        #endregion
    }
}
