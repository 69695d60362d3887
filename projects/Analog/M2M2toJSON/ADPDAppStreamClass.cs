/*
 * Converts JSON lines of ADPD stream packets into CSV files, one file per slot (A or B) and layout
 * (four channels or a single sum). Parse_ADPDAppStream deserializes a line and uses the packet's
 * Info string to hand it to one of four writers. On its first call, each writer opens its file and
 * writes a header block; after that it writes one row per sample. The optional column groups (Q
 * offset, CTR or PTR, calibration) are chosen from static status values read anew on every call,
 * and the header and row code test them in the same order. Across calls the instance keeps each
 * slot's previous timestamp and sequence number to compute time differences and count lost
 * packets; the two slot A writers share slot A's fields, and the two slot B writers share slot
 * B's.
 */
using LogHandlerSpO2;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace M2M2toJSON
{
    /// <summary>
    /// Holds one output holder and one first-write flag per CSV file, plus the per-slot timing and
    /// loss counters. Timing and loss counts carry over between packets only when the same instance
    /// receives every ADPD line of a log, because all of that state lives in instance fields.
    /// </summary>
    public class ADPDAppStreamClass
    {
        /// <summary>
        /// Output for the slot A four-channel file. Its FileCsvWrite is assigned on the first slot
        /// A 4CH packet and reused for all later ones.
        /// </summary>
        public Common_Packetstructer.PacketInformation ADPDSlotA4chInfo = new Common_Packetstructer.PacketInformation();
        /// <summary>
        /// Output for the slot B four-channel file, assigned on the first slot B 4CH packet.
        /// </summary>
        public Common_Packetstructer.PacketInformation ADPDSlotB4chInfo = new Common_Packetstructer.PacketInformation();
        /// <summary>
        /// Output for the slot A sum file, assigned on the first slot A SUM packet.
        /// </summary>
        public Common_Packetstructer.PacketInformation ADPDSlotASumInfo = new Common_Packetstructer.PacketInformation();
        /// <summary>
        /// Output for the slot B sum file, assigned on the first slot B SUM packet.
        /// </summary>
        public Common_Packetstructer.PacketInformation ADPDSlotBSumInfo = new Common_Packetstructer.PacketInformation();
        /// Flag to check if its first time of writing
        public bool isADPDSlotA4chInfoInitial = true;
        /// Flag to check if its first time of writing
        public bool isADPDSlotB4chInfoInitial = true;
        /// Flag to check if its first time of writing
        public bool isADPDSlotASumInfoInitial = true;
        /// Flag to check if its first time of writing
        public bool isADPDSlotBSumInfoInitial = true;
        /// <summary>
        /// Last time difference computed for slot A; it is shared by the slot A four-channel and
        /// sum writers. It stays at its initial 0 until two slot A samples have been seen. Whenever
        /// the previous timestamp is 0, it keeps its old value, which is then passed on to
        /// TickCalculation unchanged.
        /// </summary>
        private double? tsDiffAdpdSlotA = 0;
        /// <summary>
        /// Slot B counterpart of tsDiffAdpdSlotA, shared by the slot B four-channel and sum
        /// writers.
        /// </summary>
        private double? tsDiffAdpdSlotB = 0;
        /// <summary>
        /// Running count of slot A sequence numbers that were skipped. Nothing in this class resets
        /// it, and both slot A writers add to it.
        /// </summary>
        public int adpdSlotAPacketlost;
        /// <summary>
        /// Running count of skipped slot B sequence numbers, added to by both slot B writers and
        /// never reset here.
        /// </summary>
        public int adpdSlotBPacketlost;
        /// <summary>
        /// Converted timestamp of the last slot A row written. The value 0 means no row yet and
        /// makes the next sample skip the difference and loss check. A converted timestamp that is
        /// exactly 0 looks the same as no row to the following sample.
        /// </summary>
        public double? adpdSlotAPrevTS = 0;
        /// <summary>
        /// Converted timestamp of the last slot B row written; 0 likewise means no row yet.
        /// </summary>
        public double? adpdSlotBPrevTS = 0;
        /// <summary>
        /// Scratch value for the sequence gap, shared by all four writers. It is recomputed before
        /// every use, so it carries no meaning between calls.
        /// </summary>
        public int adpdPacketDiff;
        /// <summary>
        /// Sequence number of the last slot A packet, taken from the first Ppg entry of that
        /// packet.
        /// </summary>
        public int adpdAPrevPacket;
        /// <summary>
        /// Sequence number of the last slot B packet, taken from the first Ppg entry of that
        /// packet.
        /// </summary>
        public int adpdBPrevPacket;
        /// <summary>
        /// Base for the file names: the writers append _slotA_4CH, _slotB_4CH, _slotA_SUM or
        /// _slotB_SUM to it.
        /// </summary>
        private string streamName = "ADPDAppStream";
        /// <summary>
        /// One entry of the Ppg list. In each packet, entry 0 is read only for its Seqno. Later
        /// entries supply Ts plus either Adpdsum (sum writers) or Adpdch1 to Adpdch4 (four-channel
        /// writers). A value missing from the JSON stays null and prints as an empty cell, because
        /// composite formatting writes null arguments as empty text.
        /// </summary>
        public class Ppg
        {
            /// <summary>
            /// Sequence number as text. Convert.ToInt32 turns null into 0 and throws on non-numeric
            /// text, which drops the whole packet in the writer's catch.
            /// </summary>
            public string Seqno { get; set; }
            /// <summary>
            /// Raw timestamp from the JSON. The writers replace it in place with the value returned
            /// by GetEpochDeltaTime before computing differences or printing it.
            /// </summary>
            public double? Ts { get; set; }
            public int? Adpdsum { get; set; }
            public int? Adpdch1 { get; set; }
            public int? Adpdch2 { get; set; }
            public int? Adpdch3 { get; set; }
            public int? Adpdch4 { get; set; }
        }

        /// <summary>
        /// Per-sample Q offsets; element i-1 of the list pairs with Ppg entry i. The sum writers
        /// read only QoffsetSum, and the four-channel writers only the four channel values.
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
        /// Per-sample calibration values, paired with Ppg entries in the same way as Qoffset. They
        /// are read only when EfuseStatus is 1.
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
        /// Per-sample CTR values, read only when CtrStatus is above 0 and the slot's CTR position
        /// is accepted by CheckUnitConversion.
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
        /// Per-sample PTR values, read only when CtrStatus is above 0 and the slot's PTR position
        /// is accepted by CheckUnitConversion.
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
        /// The stream packet containing the PPG samples and the optional offset, CTR, PTR and calibration data.
        /// </summary>
        public class ADPDAppStream
        {
            public Common_Packetstructer.RawPacket RawPacket { get; set; }

            /// <summary>
            /// Packet type string. Parse_ADPDAppStream dispatches on it, and the writers echo the
            /// first one they see as the second header line. A null here throws at the first Equals
            /// call and is reported by Parse_ADPDAppStream's catch.
            /// </summary>
            public string Info { get; set; }

            /// <summary>
            /// Gets or sets the list of PPG samples.
            /// </summary>
            public List<Ppg> Ppg { get; set; }
            /// <summary>
            /// Optional list that runs parallel to Ppg but is offset by one: the writers read
            /// element i-1 for sample i, so it needs at least Ppg.Count - 1 entries. When the list
            /// is null, its columns print 0 for the whole packet. When it is shorter, ElementAt
            /// throws and the remaining samples of that packet are not written.
            /// </summary>
            public List<Qoffset> Qoffset { get; set; }

            /// <summary>
            /// Read by the writers only when the slot's CTR position is accepted; the same
            /// offset-by-one pairing and length rule as Qoffset apply.
            /// </summary>
            public List<CTR> CTR { get; set; }

            /// <summary>
            /// Read by the writers only when the slot's PTR position is accepted; the same pairing
            /// and length rule apply.
            /// </summary>
            public List<PTR> PTR { get; set; }

            /// <summary>
            /// Read by the writers only when EfuseStatus is 1; the same pairing and length rule
            /// apply.
            /// </summary>
            public List<CalibData> CalibData { get; set; }
        }

        /// <summary>
        /// The root object containing the stream packet with the key "ADPDAppStream".
        /// </summary>
        public class RootObject_ADPDAppStream
        {
            /// <summary>
            /// Gets or sets the stream packet.
            /// </summary>
            public ADPDAppStream ADPDAppStream { get; set; }
        }
        /// <summary>
        /// Deserializes one JSON line and routes it by Info to the matching writer; the 16-bit and
        /// 32-bit variants of each packet type go to the same writer. The four checks are separate
        /// ifs, but one Info string can equal only one literal, so at most one writer runs, and an
        /// unmatched type writes nothing. A malformed line, a null result, a missing ADPDAppStream
        /// object or a null Info throws; the exception is printed and not rethrown, so the caller
        /// never sees the failure.
        /// </summary>
        public void Parse_ADPDAppStream(string jsonline, string output_csv_path)
        {
            try
            {
                // Property names are bound by Json.NET's default rules. A line with no
                // ADPDAppStream key leaves that property null, so the first Info access below
                // throws.
                var jobject = JsonConvert.DeserializeObject<RootObject_ADPDAppStream>(jsonline);
                //Check the respective type of packet and call each writer.
                if (jobject.ADPDAppStream.Info.Equals("RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_4CH_16b") ||
                    jobject.ADPDAppStream.Info.Equals("RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_4CH_32b"))
                {
                    // This writer receives both four-channel slot A variants despite the _16b in
                    // its name. The sample width shows only in the Info line echoed into the file
                    // header.
                    Write_RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_4CH_16b(jobject, output_csv_path, streamName);
                }
                if (jobject.ADPDAppStream.Info.Equals("RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_4CH_16b") ||
                    jobject.ADPDAppStream.Info.Equals("RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_4CH_32b"))
                {
                    // Both four-channel slot B variants go here.
                    Write_RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_4CH_16b(jobject, output_csv_path, streamName);
                }
                if (jobject.ADPDAppStream.Info.Equals("RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_SUM_16b") ||
                    jobject.ADPDAppStream.Info.Equals("RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_SUM_32b"))
                {
                    // Both slot A sum variants go here. The writer derives a 16 or 32 suffix for
                    // its header names from Info.
                    Write_RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_SUM(jobject, output_csv_path, streamName);
                }
                if (jobject.ADPDAppStream.Info.Equals("RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_SUM_16b") ||
                    jobject.ADPDAppStream.Info.Equals("RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_SUM_32b"))
                {
                    // Both slot B sum variants go here, with the same 16 or 32 suffix rule as slot
                    // A.
                    Write_RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_SUM(jobject, output_csv_path, streamName);
                }

            }
            catch (Exception ex)
            {
                // Only the message is printed. Writer state is not touched by a failed parse, so
                // the next line continues from the same timestamps and counters.
                Console.WriteLine("**** Exception occurred in Parse_ADPDAppStream ****" + ex.Message);
            }
        }

        /// <summary>
        /// Writes the local date, time, time zone and Linux epoch header lines to the given file stream.
        /// </summary>
        /// <param name="DateTime_Info">File stream that needs to be updated</param>
        public void DataTimeWriter(Common_Packetstructer.PacketInformation DateTime_Info)
        {
            // The date is formatted as two-digit day, abbreviated month name and two-digit year,
            // and the time as a 12-hour clock with an AM/PM designator. Both use the current
            // culture's names and come from the shared ParseM2M2headerClass.datetime, so every
            // file opened during a run gets the same header as long as that field stays unchanged.
            // The time zone value follows the label tz_sec.
            DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, "Local: ", ParseM2M2headerClass.datetime.ToString("dd-MMM-yy"), ParseM2M2headerClass.datetime.ToString("hh:mm:ss tt"), "tz_sec ", DisassemblePacket.G_Timezone);
            // formatArg_1 receives two values here: the label and the epoch value taken from
            // ParseM2M2headerClass.
            DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Linux Epoch (ms): ", ParseM2M2headerClass.epochdatetime.ToString());
        }

        /// <summary>
        /// Writes slot A four-channel packets. On the first call it opens the file and writes the
        /// header block; on every call it writes one row per Ppg entry after the first and updates
        /// the shared slot A timestamp and sequence fields. An exception ends the packet at the
        /// failing sample: rows already written stay in the file, and the state reflects the last
        /// row written.
        /// </summary>
        private void Write_RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_4CH_16b(RootObject_ADPDAppStream jobject, string output_csv_path, string keyvalue)
        {
            try
            {
                if (isADPDSlotA4chInfoInitial)
                {
                    // The flag is cleared before the file is opened, so this block runs at most
                    // once per instance, even when a later step inside it throws.
                    isADPDSlotA4chInfoInitial = false;
                    // With the default streamName, the second argument is ADPDAppStream_slotA_4CH;
                    // how it becomes a path is decided by GetFileStreamObject.
                    ADPDSlotA4chInfo.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, keyvalue + "_slotA_4CH");
                    //The time zone information and for the AMAC platform is appended
                    DataTimeWriter(ADPDSlotA4chInfo);

                    // After the date block come two header lines: the literal SLOTMODE, then the
                    // Info of the first packet seen. Later packets of the other width do not
                    // change that line.
                    ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_0, "SLOTMODE");
                    ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_0, jobject.ADPDAppStream.Info);

                    // Four tests pick the optional column groups. QoffsetStatus == 1 adds QOffset.
                    // CtrStatus > 0 adds CTR when the slot A CTR position is accepted, or else PTR
                    // when the PTR position is. EfuseStatus == 1 adds Calib. Each group follows
                    // one blank spacer cell, and each formatArg_N call passes N+1 values, counting
                    // the leading blank. The row code below repeats these tests in the same order
                    // so each value lands under its heading.
                    if (PMSystemClass.QoffsetStatus == 1 && CommonLogSystem.CtrStatus > 0)
                    {
                        // CTR takes precedence: when CheckUnitConversion accepts both the CTR and
                        // PTR positions, only CTR headings are written.
                        if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, CommonLogSystem.CtrStatus))
                        {
                            // With all three groups present, the 21 values are: blank, timestamp,
                            // four channels, spacer, four Q offsets, spacer, four CTR, spacer,
                            // four Calib.
                            if (CommonLogSystem.EfuseStatus == 1)
                                ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_20, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "QOffsetch1", "QOffsetch2", "QOffsetch3", "QOffsetch4", "", "CTRch1", "CTRch2", "CTRch3", "CTRch4", "", "Calibch1", "Calibch2", "Calibch3", "Calibch4");
                            else
                                ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "QOffsetch1", "QOffsetch2", "QOffsetch3", "QOffsetch4", "", "CTRch1", "CTRch2", "CTRch3", "CTRch4");
                        }
                        else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, CommonLogSystem.CtrStatus))
                        {
                            // Same positions as the CTR layout, with the PTR headings in the CTR
                            // columns.
                            if (CommonLogSystem.EfuseStatus == 1)
                                ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_20, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "QOffsetch1", "QOffsetch2", "QOffsetch3", "QOffsetch4", "", "PTRch1", "PTRch2", "PTRch3", "PTRch4", "", "Calibch1", "Calibch2", "Calibch3", "Calibch4");
                            else
                                ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "QOffsetch1", "QOffsetch2", "QOffsetch3", "QOffsetch4", "", "PTRch1", "PTRch2", "PTRch3", "PTRch4");
                        }
                        else
                        {
                            // CtrStatus is above 0, but neither position was accepted. Blank cells
                            // hold the place of the missing group, so Calib keeps the same columns
                            // it has in the CTR and PTR layouts (six blanks between QOffsetch4 and
                            // Calibch1).
                            if (CommonLogSystem.EfuseStatus == 1)
                                ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_20, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "QOffsetch1", "QOffsetch2", "QOffsetch3", "QOffsetch4", "", "", "", "", "", "", "Calibch1", "Calibch2", "Calibch3", "Calibch4");
                            else
                                ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "QOffsetch1", "QOffsetch2", "QOffsetch3", "QOffsetch4", "", "", "", "", "");
                        }
                    }
                    else if (PMSystemClass.QoffsetStatus == 1)
                    {
                        // Without CTR or PTR, Calib moves up into the columns that CTR uses in the
                        // full layout (starting at the 13th value), so Calib's position differs
                        // between configurations.
                        if (CommonLogSystem.EfuseStatus == 1)
                            ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "QOffsetch1", "QOffsetch2", "QOffsetch3", "QOffsetch4", "", "Calibch1", "Calibch2", "Calibch3", "Calibch4");
                        else
                            ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_10, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "QOffsetch1", "QOffsetch2", "QOffsetch3", "QOffsetch4");
                    }
                    else if (CommonLogSystem.CtrStatus > 0)
                    {
                        // CTR or PTR without Q offset: that group moves up to the columns QOffset
                        // uses in the full layout, starting at the 8th value.
                        if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                                ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "CTRch1", "CTRch2", "CTRch3", "CTRch4", "", "Calibch1", "Calibch2", "Calibch3", "Calibch4");
                            else
                                ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_10, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "CTRch1", "CTRch2", "CTRch3", "CTRch4");
                        }
                        else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, CommonLogSystem.CtrStatus))
                        {
                            // PTR headings in the same positions as the CTR-only layout above.
                            if (CommonLogSystem.EfuseStatus == 1)
                                ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "PTRch1", "PTRch2", "PTRch3", "PTRch4", "", "Calibch1", "Calibch2", "Calibch3", "Calibch4");
                            else
                                ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_10, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "PTRch1", "PTRch2", "PTRch3", "PTRch4");
                        }
                        else
                        {
                            // As in the Q offset case, blanks hold the CTR/PTR place, so Calib
                            // stays at the 13th value.
                            if (CommonLogSystem.EfuseStatus == 1)
                                ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "", "", "", "", "", "Calibch1", "Calibch2", "Calibch3", "Calibch4");
                            else
                                ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_10, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "", "", "", "");
                        }
                    }
                    else
                    {
                        // No Q offset and no CTR/PTR: only the four channels, plus the Calib group
                        // when EfuseStatus is 1.
                        if (CommonLogSystem.EfuseStatus == 1)
                            ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_10, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "Calibch1", "Calibch2", "Calibch3", "Calibch4");
                        else
                            ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_5, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4");
                    }

                }

                // Entry 0 is read only for its Seqno, which acts as the sequence number for every
                // row of this packet; it is never written as a row. An empty Ppg list throws here,
                // and a one-entry list writes the header (on the first call) but no rows.
                var ADPDA = jobject.ADPDAppStream.Ppg.ElementAt(0);
                // Every sample in this packet shares this value, so the gap check below can find a
                // gap only on the first sample of a new packet.
                int ADPDAPacket = Convert.ToInt32(ADPDA.Seqno);

                // These values restart at 0 for each packet. A value is replaced only when its
                // status test passes and its list is non-null. If a list is null, its group prints
                // 0 on every row of the packet.
                double? adpdqoffset1 = 0;
                double? adpdqoffset2 = 0;
                double? adpdqoffset3 = 0;
                double? adpdqoffset4 = 0;
                double? adpdctr1 = 0;
                double? adpdctr2 = 0;
                double? adpdctr3 = 0;
                double? adpdctr4 = 0;
                double? adpdptr1 = 0;
                double? adpdptr2 = 0;
                double? adpdptr3 = 0;
                double? adpdptr4 = 0;
                double? adpdcalib1 = 0;
                double? adpdcalib2 = 0;
                double? adpdcalib3 = 0;
                double? adpdcalib4 = 0;
                double? EpokTime = 0;
                // Starts at 1 because entry 0 only supplies the sequence number. Sample i pairs
                // with element i-1 of each optional list: for a Ppg of 5 entries, samples 1 to 4
                // read list elements 0 to 3.
                for (int i = 1; i < jobject.ADPDAppStream.Ppg.Count; i++)
                {
                    ADPDA = jobject.ADPDAppStream.Ppg.ElementAt(i);
                    // Q offsets are loaded under the same test the header used, so loaded values
                    // and printed columns stay in step.
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (jobject.ADPDAppStream.Qoffset != null)
                        {
                            var TmpQOffset = jobject.ADPDAppStream.Qoffset.ElementAt(i - 1);
                            adpdqoffset1 = TmpQOffset.Qoffsetch1;
                            adpdqoffset2 = TmpQOffset.Qoffsetch2;
                            adpdqoffset3 = TmpQOffset.Qoffsetch3;
                            adpdqoffset4 = TmpQOffset.Qoffsetch4;
                        }
                    }
                    if (CommonLogSystem.CtrStatus > 0)
                    {
                        // Here CTR and PTR are loaded by two separate ifs, so both may be filled
                        // when both positions are accepted. The row code below still prints only
                        // CTR in that case.
                        if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, CommonLogSystem.CtrStatus))
                        {
                            if (jobject.ADPDAppStream.CTR != null)
                            {
                                var TmpCTR = jobject.ADPDAppStream.CTR.ElementAt(i - 1);
                                adpdctr1 = TmpCTR.Ctrch1;
                                adpdctr2 = TmpCTR.Ctrch2;
                                adpdctr3 = TmpCTR.Ctrch3;
                                adpdctr4 = TmpCTR.Ctrch4;
                            }
                        }
                        // Checked independently of the CTR test above; it fills the PTR values
                        // whenever the PTR position is accepted and the list exists.
                        if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, CommonLogSystem.CtrStatus))
                        {
                            if (jobject.ADPDAppStream.PTR != null)
                            {
                                var TmpPTR = jobject.ADPDAppStream.PTR.ElementAt(i - 1);
                                adpdptr1 = TmpPTR.Ptrch1;
                                adpdptr2 = TmpPTR.Ptrch2;
                                adpdptr3 = TmpPTR.Ptrch3;
                                adpdptr4 = TmpPTR.Ptrch4;
                            }
                        }
                    }
                    // Calibration values are loaded only when EfuseStatus is 1, matching the
                    // header test.
                    if (CommonLogSystem.EfuseStatus == 1)
                    {
                        if (jobject.ADPDAppStream.CalibData != null)
                        {
                            var TmpCalibData = jobject.ADPDAppStream.CalibData.ElementAt(i - 1);
                            adpdcalib1 = TmpCalibData.Calibch1;
                            adpdcalib2 = TmpCalibData.Calibch2;
                            adpdcalib3 = TmpCalibData.Calibch3;
                            adpdcalib4 = TmpCalibData.Calibch4;
                        }
                    }
                    //give the epoch delta time for the packet
                    EpokTime = ParseM2M2headerClass.GetEpochDeltaTime(ADPDA.Ts);
                    // Ts is overwritten on the deserialized sample, so both the difference below
                    // and the printed timestamp column use the converted value.
                    ADPDA.Ts = EpokTime;
                    // Skips the difference and loss check until a slot A row exists, since 0 marks
                    // none. The test is on nullable doubles: a null previous timestamp also passes
                    // and then yields a null difference.
                    if (adpdSlotAPrevTS != 0)
                    {
                        // For the first sample of a packet, this spans back to the last slot A row
                        // of an earlier packet. That row may have come from the sum writer,
                        // because both share these fields.
                        tsDiffAdpdSlotA = ADPDA.Ts - adpdSlotAPrevTS;
                        // After the first sample of a packet this is 0, because the sequence
                        // number does not change within a packet. Example: previous packet 10,
                        // current 13 gives 3, so 2 packets are added to the lost count.
                        adpdPacketDiff = ADPDAPacket - adpdAPrevPacket;
                        // Undoes a 16-bit sequence wrap. Previous 65534 and current 1 gives
                        // -65533, plus 65536 is 3, so 2 packets count as lost. Previous 65535 and
                        // current 0 gives 1, so none are lost. Differences from -32768 up to 0 are
                        // left as they are and count nothing.
                        if (adpdPacketDiff < -32768) adpdPacketDiff += 65536;
                        if (adpdPacketDiff > 1)
                        {
                            // Adds the number of sequence numbers skipped between the two packets,
                            // which is the gap minus one.
                            adpdSlotAPacketlost = adpdSlotAPacketlost + (adpdPacketDiff - 1);
                        }
                    }
                    // Receives the converted timestamp and the last slot A difference. When the
                    // gap check was skipped, that difference is whatever value the shared field
                    // already held, 0 at the start.
                    Common_Packetstructer.TickCalculation(ADPDA.Ts, tsDiffAdpdSlotA);

                    // Row layout uses the same tests in the same order as the header, so each
                    // value sits under its heading. Nullable values that are null print as empty
                    // cells.
                    if (PMSystemClass.QoffsetStatus == 1 && CommonLogSystem.CtrStatus > 0)
                    {
                        if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                                ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_20, "", ADPDA.Ts, ADPDA.Adpdch1, ADPDA.Adpdch2, ADPDA.Adpdch3, ADPDA.Adpdch4, "", adpdqoffset1, adpdqoffset2, adpdqoffset3, adpdqoffset4, "", adpdctr1, adpdctr2, adpdctr3, adpdctr4, "", adpdcalib1, adpdcalib2, adpdcalib3, adpdcalib4);
                            else
                                ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", ADPDA.Ts, ADPDA.Adpdch1, ADPDA.Adpdch2, ADPDA.Adpdch3, ADPDA.Adpdch4, "", adpdqoffset1, adpdqoffset2, adpdqoffset3, adpdqoffset4, "", adpdctr1, adpdctr2, adpdctr3, adpdctr4);
                        }
                        else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                                ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_20, "", ADPDA.Ts, ADPDA.Adpdch1, ADPDA.Adpdch2, ADPDA.Adpdch3, ADPDA.Adpdch4, "", adpdqoffset1, adpdqoffset2, adpdqoffset3, adpdqoffset4, "", adpdptr1, adpdptr2, adpdptr3, adpdptr4, "", adpdcalib1, adpdcalib2, adpdcalib3, adpdcalib4);
                            else
                                ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", ADPDA.Ts, ADPDA.Adpdch1, ADPDA.Adpdch2, ADPDA.Adpdch3, ADPDA.Adpdch4, "", adpdqoffset1, adpdqoffset2, adpdqoffset3, adpdqoffset4, "", adpdptr1, adpdptr2, adpdptr3, adpdptr4);
                        }
                        else
                        {

                            // Blank cells take the place of the CTR/PTR group so the calibration
                            // values stay under the Calib headings.
                            if (CommonLogSystem.EfuseStatus == 1)
                                ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_20, "", ADPDA.Ts, ADPDA.Adpdch1, ADPDA.Adpdch2, ADPDA.Adpdch3, ADPDA.Adpdch4, "", adpdqoffset1, adpdqoffset2, adpdqoffset3, adpdqoffset4, "", "", "", "", "", "", adpdcalib1, adpdcalib2, adpdcalib3, adpdcalib4);
                            else
                                ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", ADPDA.Ts, ADPDA.Adpdch1, ADPDA.Adpdch2, ADPDA.Adpdch3, ADPDA.Adpdch4, "", adpdqoffset1, adpdqoffset2, adpdqoffset3, adpdqoffset4, "", "", "", "", "");
                        }
                    }
                    else if (PMSystemClass.QoffsetStatus == 1)
                    {
                        // Q offset plus Calib: Calib begins at the 13th value, matching the header
                        // written for this configuration.
                        if (CommonLogSystem.EfuseStatus == 1)
                            ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", ADPDA.Ts, ADPDA.Adpdch1, ADPDA.Adpdch2, ADPDA.Adpdch3, ADPDA.Adpdch4, "", adpdqoffset1, adpdqoffset2, adpdqoffset3, adpdqoffset4, "", adpdcalib1, adpdcalib2, adpdcalib3, adpdcalib4);
                        else
                            ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_10, "", ADPDA.Ts, ADPDA.Adpdch1, ADPDA.Adpdch2, ADPDA.Adpdch3, ADPDA.Adpdch4, "", adpdqoffset1, adpdqoffset2, adpdqoffset3, adpdqoffset4);
                    }
                    else if (CommonLogSystem.CtrStatus > 0)
                    {
                        // Without Q offset, the CTR values move into the columns that Q offset
                        // uses in the full layout, as in the header.
                        if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                                ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", ADPDA.Ts, ADPDA.Adpdch1, ADPDA.Adpdch2, ADPDA.Adpdch3, ADPDA.Adpdch4, "", adpdctr1, adpdctr2, adpdctr3, adpdctr4, "", adpdcalib1, adpdcalib2, adpdcalib3, adpdcalib4);
                            else
                                ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_10, "", ADPDA.Ts, ADPDA.Adpdch1, ADPDA.Adpdch2, ADPDA.Adpdch3, ADPDA.Adpdch4, "", adpdctr1, adpdctr2, adpdctr3, adpdctr4);
                        }
                        else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                                ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", ADPDA.Ts, ADPDA.Adpdch1, ADPDA.Adpdch2, ADPDA.Adpdch3, ADPDA.Adpdch4, "", adpdptr1, adpdptr2, adpdptr3, adpdptr4, "", adpdcalib1, adpdcalib2, adpdcalib3, adpdcalib4);
                            else
                                ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_10, "", ADPDA.Ts, ADPDA.Adpdch1, ADPDA.Adpdch2, ADPDA.Adpdch3, ADPDA.Adpdch4, "", adpdptr1, adpdptr2, adpdptr3, adpdptr4);
                        }
                        else
                        {

                            // Blanks hold the CTR/PTR place, so the calibration values land under
                            // Calibch1 to Calibch4.
                            if (CommonLogSystem.EfuseStatus == 1)
                                ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", ADPDA.Ts, ADPDA.Adpdch1, ADPDA.Adpdch2, ADPDA.Adpdch3, ADPDA.Adpdch4, "", "", "", "", "", "", adpdcalib1, adpdcalib2, adpdcalib3, adpdcalib4);
                            else
                                ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_10, "", ADPDA.Ts, ADPDA.Adpdch1, ADPDA.Adpdch2, ADPDA.Adpdch3, ADPDA.Adpdch4, "", "", "", "", "");
                        }
                    }
                    else
                    {
                        // Only the channels, plus the calibration values when EfuseStatus is 1.
                        if (CommonLogSystem.EfuseStatus == 1)
                            ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_10, "", ADPDA.Ts, ADPDA.Adpdch1, ADPDA.Adpdch2, ADPDA.Adpdch3, ADPDA.Adpdch4, "", adpdcalib1, adpdcalib2, adpdcalib3, adpdcalib4);
                        else
                            ADPDSlotA4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_5, "", ADPDA.Ts, ADPDA.Adpdch1, ADPDA.Adpdch2, ADPDA.Adpdch3, ADPDA.Adpdch4);
                    }

                    // Saved only after the row is written, so a sample whose write throws does not
                    // advance the previous timestamp or sequence number.
                    adpdSlotAPrevTS = ADPDA.Ts;
                    // Stores the same packet number for every sample; the next packet's first
                    // sample compares against it.
                    adpdAPrevPacket = ADPDAPacket;

                }
            }
            catch (Exception ex)
            {
                // The rest of this packet is dropped, and the next call continues from the last
                // saved timestamp and sequence number.
                Console.WriteLine("**** Exception occurred in Write_RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_4CH_16b ****" + ex.Message);
            }
        }
        /// <summary>
        /// Writes slot A sum packets with the same flow as the four-channel writer: a header block
        /// once, then one row per Ppg entry after the first. Each row holds one Adpdsum value and
        /// single sum values for Q offset, CTR or PTR, and calibration, padded with blank cells. It
        /// shares adpdSlotAPrevTS, adpdAPrevPacket and tsDiffAdpdSlotA with the four-channel
        /// writer, so gaps and time differences are measured across both slot A outputs in arrival
        /// order.
        /// </summary>
        private void Write_RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_SUM(RootObject_ADPDAppStream jobject, string output_csv_path, string keyvalue)
         {
            try
            {
                // As in the other writers, the flag is cleared first, so the header block runs at
                // most once per instance.
                if (isADPDSlotASumInfoInitial)
                {
                    isADPDSlotASumInfoInitial = false;
                    // With the default streamName, the second argument is ADPDAppStream_slotA_SUM.
                    ADPDSlotASumInfo.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, keyvalue + "_slotA_SUM");
                    //The time zone information and for the AMAC platform is appended
                    DataTimeWriter(ADPDSlotASumInfo);

                    // The literal SLOTMODE is followed by the first packet's Info, the same two
                    // lines the four-channel writers produce.
                    ADPDSlotASumInfo.FileCsvWrite.WriteLine("{0}", "SLOTMODE");
                    ADPDSlotASumInfo.FileCsvWrite.WriteLine("{0}", jobject.ADPDAppStream.Info);

                    // Both branches below replace these starting names, so the unsuffixed names
                    // never reach the file.
                    string header_string1 = "QOffsetSum";
                    string header_string2 = "CTRSum";
                    string header_string3 = "PTRSum";
                    string header_string4 = "Calib Sum";

                    // Any Info other than the A_SUM_16b string gets the 32 suffix; through
                    // Parse_ADPDAppStream that can only be the A_SUM_32b string. Only the first
                    // packet's width reaches the header.
                    if (jobject.ADPDAppStream.Info.Equals("RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_SUM_16b"))
                    {
                        header_string1 = "QOffsetSum16";
                        header_string2 = "CTRSum16";
                        header_string3 = "PTRSum16";
                        header_string4 = "Calib Sum16";
                    }
                    else
                    {
                        header_string1 = "QOffsetSum32";
                        header_string2 = "CTRSum32";
                        header_string3 = "PTRSum32";
                        header_string4 = "Calib Sum32";
                    }


                    // Same decision tree as the four-channel header, but each group is a single
                    // sum column padded with blank cells. Each formatArg_N call again passes N+1
                    // values, counting the leading blank.
                    if (PMSystemClass.QoffsetStatus == 1 && CommonLogSystem.CtrStatus > 0)
                    {
                        if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, CommonLogSystem.CtrStatus))
                        {
                            // Trace with Q offset, CTR and Calib: blank, timestamp, Sum, four
                            // blanks, QOffset as the 8th value, five blanks, CTR as the 14th, four
                            // blanks, Calib as the 19th, giving the 19 values formatArg_18
                            // receives.
                            if (CommonLogSystem.EfuseStatus == 1)
                                ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_18, "", "Epoch Delta TS", "Sum", "", "", "", "", header_string1, "", "", "", "", "", header_string2, "", "", "", "", header_string4);
                            else
                                ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_13, "", "Epoch Delta TS", "Sum", "", "", "", "", header_string1, "", "", "", "", "", header_string2);
                        }
                        else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, CommonLogSystem.CtrStatus))
                        {
                            // Same positions as the CTR case, with the PTR sum heading as the 14th
                            // value.
                            if (CommonLogSystem.EfuseStatus == 1)
                                ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_18, "", "Epoch Delta TS", "Sum", "", "", "", "", header_string1, "", "", "", "", "", header_string3, "", "", "", "", header_string4);
                            else
                                ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_13, "", "Epoch Delta TS", "Sum", "", "", "", "", header_string1, "", "", "", "", "", header_string3);
                        }
                        else
                        {
                            // Blanks stand in for the CTR/PTR heading, keeping Calib as the 19th
                            // value.
                            if (CommonLogSystem.EfuseStatus == 1)
                                ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_18, "", "Epoch Delta TS", "Sum", "", "", "", "", header_string1, "", "", "", "", "", "", "", "", "", "", header_string4);
                            else
                                ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_13, "", "Epoch Delta TS", "Sum", "", "", "", "", header_string1, "", "", "", "", "", "");
                        }
                    }
                    else if (PMSystemClass.QoffsetStatus == 1)
                    {
                        // Q offset and Calib only: Calib is the 13th value and is followed by two
                        // trailing blanks, 15 values in all for formatArg_14.
                        if (CommonLogSystem.EfuseStatus == 1)
                            ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_14, "", "Epoch Delta TS", "Sum", "", "", "", "", header_string1, "", "", "", "", header_string4, "", "");
                        else
                            ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_9, "", "Epoch Delta TS", "Sum", "", "", "", "", header_string1, "", "");
                    }
                    else if (CommonLogSystem.CtrStatus > 0)
                    {
                        // CTR or PTR without Q offset: five blanks after Sum put the heading at
                        // the 9th value. With Calib, four more blanks put Calib at the 14th, 14
                        // values for formatArg_13.
                        if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                                ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_13, "", "Epoch Delta TS", "Sum", "", "", "", "", "", header_string2, "", "", "", "", header_string4);
                            else
                                ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_8, "", "Epoch Delta TS", "Sum", "", "", "", "", "", header_string2);
                        }
                        else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, CommonLogSystem.CtrStatus))
                        {
                            // Same positions as the CTR-only layout, with the PTR sum heading.
                            if (CommonLogSystem.EfuseStatus == 1)
                                ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_13, "", "Epoch Delta TS", "Sum", "", "", "", "", "", header_string3, "", "", "", "", header_string4);
                            else
                                ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_8, "", "Epoch Delta TS", "Sum", "", "", "", "", "", header_string3);
                        }
                        else
                        {
                            // Blanks fill both the Q offset and CTR/PTR places, leaving Calib as
                            // the 14th value.
                            if (CommonLogSystem.EfuseStatus == 1)
                                ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_13, "", "Epoch Delta TS", "Sum", "", "", "", "", "", "", "", "", "", "", header_string4);
                            else
                                ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_8, "", "Epoch Delta TS", "Sum", "", "", "", "", "", "");
                        }
                    }
                    else
                    {
                        // Calib only: four blanks after Sum put Calib at the 8th value, the 8
                        // values formatArg_7 receives; without Calib, just blank, timestamp and
                        // Sum.
                        if (CommonLogSystem.EfuseStatus == 1)
                            ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_7, "", "Epoch Delta TS", "Sum", "", "", "", "", header_string4);
                        else
                            ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_2, "", "Epoch Delta TS", "Sum");
                    }
                }
                // Entry 0 supplies only the packet's sequence number. An empty Ppg throws here,
                // and a single entry writes no rows.
                var ADPDA = jobject.ADPDAppStream.Ppg.ElementAt(0);
                int ADPDAPacket = Convert.ToInt32(ADPDA.Seqno);
 
                // These values restart at 0 for each packet. A group whose list is null prints 0
                // on every row of the packet.
                double? adpdqoffset = 0;
                double? adpdctr = 0;
                double? adpdptr = 0;
                double? adpdcalib = 0;
                double? EpokTime = 0;

                // Sample i reads element i-1 of each optional list, so each list needs at least
                // Ppg.Count - 1 entries.
                for (int i = 1; i < jobject.ADPDAppStream.Ppg.Count; i++)
                {
                    ADPDA = jobject.ADPDAppStream.Ppg.ElementAt(i);
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (jobject.ADPDAppStream.Qoffset != null)
                        {
                            var TmpQOffset = jobject.ADPDAppStream.Qoffset.ElementAt(i - 1);
                            // Only the sum value is taken; the four channel offsets in the same
                            // entry are ignored by this writer.
                            adpdqoffset = TmpQOffset.QoffsetSum;
                        }
                    }
                    if (CommonLogSystem.CtrStatus > 0)
                    {
                        // Here CTR and PTR are exclusive: the PTR sum is read only when the CTR
                        // position is not accepted, matching the precedence in the header.
                        if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, CommonLogSystem.CtrStatus))
                        {
                            if (jobject.ADPDAppStream.CTR != null)
                            {
                                var TmpCTR = jobject.ADPDAppStream.CTR.ElementAt(i - 1);
                                adpdctr = TmpCTR.CtrSum;
                            }
                        }
                        else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, CommonLogSystem.CtrStatus))
                        {
                            if (jobject.ADPDAppStream.PTR != null)
                            {
                                var TmpPTR = jobject.ADPDAppStream.PTR.ElementAt(i - 1);
                                adpdptr = TmpPTR.PtrSum;
                            }
                        }
                    }
                    if (CommonLogSystem.EfuseStatus == 1)
                    {
                        if (jobject.ADPDAppStream.CalibData != null)
                        {
                            var TmpCalibData = jobject.ADPDAppStream.CalibData.ElementAt(i - 1);
                            // Only the calibration sum is taken from the entry.
                            adpdcalib = TmpCalibData.CalibSum;
                        }
                    }
                    //Give the epok delta timestamp for the packet
                    EpokTime = ParseM2M2headerClass.GetEpochDeltaTime(ADPDA.Ts);
                    // Replaces the raw timestamp in place, so the printed column and the
                    // difference below both use the converted value.
                    ADPDA.Ts = EpokTime;

                    // Same gap logic as the four-channel slot A writer, on the shared slot A
                    // fields. A packet arriving here right after a slot A four-channel packet is
                    // compared with that packet's sequence number.
                    if (adpdSlotAPrevTS != 0)
                    {
                        tsDiffAdpdSlotA = ADPDA.Ts - adpdSlotAPrevTS;
                        adpdPacketDiff = ADPDAPacket - adpdAPrevPacket;
                        // Wrap correction for 16-bit sequence numbers; for example, previous 65535
                        // and current 2 gives -65533 + 65536 = 3, so 2 are counted lost.
                        if (adpdPacketDiff < -32768) adpdPacketDiff += 65536;

                        if (adpdPacketDiff > 1)
                        {
                            // Only gaps above 1 count; a repeated or backward sequence number adds
                            // nothing.
                            adpdSlotAPacketlost = adpdSlotAPacketlost + (adpdPacketDiff - 1);
                        }
                    }
                    // Passes the converted timestamp with the last slot A difference, which may
                    // have been set by the four-channel writer.
                    Common_Packetstructer.TickCalculation(ADPDA.Ts, tsDiffAdpdSlotA);
                    //write the datas to csv file
                    if (PMSystemClass.QoffsetStatus == 1 && CommonLogSystem.CtrStatus > 0)
                    {
                        // Row layout mirrors the header tree branch for branch; the blank cells
                        // here must match the blanks in the header call with the same format.
                        if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                                ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_18, "", ADPDA.Ts, ADPDA.Adpdsum, "", "", "", "", adpdqoffset, "", "", "", "", "", adpdctr, "", "", "", "", adpdcalib);
                            else
                                ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_13, "", ADPDA.Ts, ADPDA.Adpdsum, "", "", "", "", adpdqoffset, "", "", "", "", "", adpdctr);
                        }
                        else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                                ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_18, "", ADPDA.Ts, ADPDA.Adpdsum, "", "", "", "", adpdqoffset, "", "", "", "", "", adpdptr, "", "", "", "", adpdcalib);
                            else
                                ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_13, "", ADPDA.Ts, ADPDA.Adpdsum, "", "", "", "", adpdqoffset, "", "", "", "", "", adpdptr);
                        }
                        else
                        {
                            // The blanks replace the CTR/PTR value, so the calibration sum stays
                            // as the 19th value under its heading.
                            if (CommonLogSystem.EfuseStatus == 1)
                                ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_18, "", ADPDA.Ts, ADPDA.Adpdsum, "", "", "", "", adpdqoffset, "", "", "", "", "", "", "", "", "", "", adpdcalib);
                            else
                                ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_13, "", ADPDA.Ts, ADPDA.Adpdsum, "", "", "", "", adpdqoffset, "", "", "", "", "", "");
                        }
                    }
                    else if (PMSystemClass.QoffsetStatus == 1)
                    {
                        // Calib sum as the 13th value followed by two trailing blanks, as in the
                        // header for this configuration.
                        if (CommonLogSystem.EfuseStatus == 1)
                            ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_14, "", ADPDA.Ts, ADPDA.Adpdsum, "", "", "", "", adpdqoffset, "", "", "", "", adpdcalib, "", "");
                        else
                            ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_9, "", ADPDA.Ts, ADPDA.Adpdsum, "", "", "", "", adpdqoffset, "", "");
                    }
                    else if (CommonLogSystem.CtrStatus > 0)
                    {
                        if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, CommonLogSystem.CtrStatus))
                        {
                            // The CTR sum is the 9th value; the calibration sum follows four
                            // blanks later as the 14th.
                            if (CommonLogSystem.EfuseStatus == 1)
                                ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_13, "", ADPDA.Ts, ADPDA.Adpdsum, "", "", "", "", "", adpdctr, "", "", "", "", adpdcalib);
                            else
                                ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_8, "", ADPDA.Ts, ADPDA.Adpdsum, "", "", "", "", "", adpdctr);
                        }
                        else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                                ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_13, "", ADPDA.Ts, ADPDA.Adpdsum, "", "", "", "", "", adpdptr, "", "", "", "", adpdcalib);
                            else
                                ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_8, "", ADPDA.Ts, ADPDA.Adpdsum, "", "", "", "", "", adpdptr);
                        } 
                        else
                        {
                            // Blanks fill both the Q offset and CTR/PTR places, leaving the
                            // calibration sum as the 14th value.
                            if (CommonLogSystem.EfuseStatus == 1)
                                ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_13, "", ADPDA.Ts, ADPDA.Adpdsum, "", "", "", "", "", "", "", "", "", "", adpdcalib);
                            else
                                ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_8, "", ADPDA.Ts, ADPDA.Adpdsum, "", "", "", "", "", "");
                        }
                    }
                    else
                    {
                        // Only the sum, plus the calibration sum as the 8th value when EfuseStatus
                        // is 1.
                        if (CommonLogSystem.EfuseStatus == 1)
                            ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_7, "", ADPDA.Ts, ADPDA.Adpdsum, "", "", "", "", adpdcalib);
                        else
                            ADPDSlotASumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_2, "", ADPDA.Ts, ADPDA.Adpdsum);
                    }                        
                    // Saved only after the row is written, so a failed write leaves the previous
                    // slot A values in place for the next sample.
                    adpdSlotAPrevTS = ADPDA.Ts;
                    adpdAPrevPacket = ADPDAPacket;

               }
            }
            catch (Exception ex)
            {
                // Ends this packet at the failing sample; rows already written stay in the file.
                Console.WriteLine("**** Exception occurred in Write_RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_SUM ****" + ex.Message);
            }
        }

        /// <summary>
        /// Slot B counterpart of the slot A four-channel writer. It tests the slot B CTR and PTR
        /// positions and keeps its timing and loss state in the slot B fields, shared with the slot
        /// B sum writer. Unlike the slot A version, it reads PTR values only when the CTR position
        /// is not accepted.
        /// </summary>
        private void Write_RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_4CH_16b(RootObject_ADPDAppStream jobject, string output_csv_path, string keyvalue)
        {
            try
            {
                // The flag is cleared first, so the header block runs at most once per instance.
                if (isADPDSlotB4chInfoInitial)
                {
                    isADPDSlotB4chInfoInitial = false;
                    // With the default streamName, the second argument is ADPDAppStream_slotB_4CH.
                    ADPDSlotB4chInfo.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, keyvalue + "_slotB_4CH");
                    //The time zone information and for the AMAC platform is appended
                    DataTimeWriter(ADPDSlotB4chInfo);

                    ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_0, "SLOTMODE");
                    ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_0, jobject.ADPDAppStream.Info);

                    // Same header tree as slot A, but with the STATUS_POS_CTR_B and
                    // STATUS_POS_PTR_B positions, so slot B can show a different group than slot A
                    // under the same CtrStatus.
                    if (PMSystemClass.QoffsetStatus == 1 && CommonLogSystem.CtrStatus > 0)
                    {
                        if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                                ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_20, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "QOffsetch1", "QOffsetch2", "QOffsetch3", "QOffsetch4", "", "CTRch1", "CTRch2", "CTRch3", "CTRch4", "", "Calibch1", "Calibch2", "Calibch3", "Calibch4");
                            else
                                ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "QOffsetch1", "QOffsetch2", "QOffsetch3", "QOffsetch4", "", "CTRch1", "CTRch2", "CTRch3", "CTRch4");
                        }
                        else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                                ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_20, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "QOffsetch1", "QOffsetch2", "QOffsetch3", "QOffsetch4", "", "PTRch1", "PTRch2", "PTRch3", "PTRch4", "", "Calibch1", "Calibch2", "Calibch3", "Calibch4");
                            else
                                ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "QOffsetch1", "QOffsetch2", "QOffsetch3", "QOffsetch4", "", "PTRch1", "PTRch2", "PTRch3", "PTRch4");
                        }
                        else
                        {

                            // Blank cells hold the CTR/PTR place so Calib keeps its columns.
                            if (CommonLogSystem.EfuseStatus == 1)
                                ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_20, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "QOffsetch1", "QOffsetch2", "QOffsetch3", "QOffsetch4", "", "", "", "", "", "", "Calibch1", "Calibch2", "Calibch3", "Calibch4");
                            else
                                ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "QOffsetch1", "QOffsetch2", "QOffsetch3", "QOffsetch4", "", "", "", "", "");
                        }
                    }
                    else if (PMSystemClass.QoffsetStatus == 1)
                    {
                        // Calib follows Q offset directly after one spacer, starting at the 13th
                        // value.
                        if (CommonLogSystem.EfuseStatus == 1)
                            ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "QOffsetch1", "QOffsetch2", "QOffsetch3", "QOffsetch4", "", "Calibch1", "Calibch2", "Calibch3", "Calibch4");
                        else
                            ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_10, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "QOffsetch1", "QOffsetch2", "QOffsetch3", "QOffsetch4");
                   }
                   else if (CommonLogSystem.CtrStatus > 0)
                   {
                        if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                                ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "CTRch1", "CTRch2", "CTRch3", "CTRch4", "", "Calibch1", "Calibch2", "Calibch3", "Calibch4");
                            else
                                ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_10, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "CTRch1", "CTRch2", "CTRch3", "CTRch4");
                       }
                       else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, CommonLogSystem.CtrStatus))
                      {
                            if (CommonLogSystem.EfuseStatus == 1)
                                ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "PTRch1", "PTRch2", "PTRch3", "PTRch4", "", "Calibch1", "Calibch2", "Calibch3", "Calibch4");
                            else
                                ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_10, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "PTRch1", "PTRch2", "PTRch3", "PTRch4");
                      }
                       else
                       {
                            // Blanks hold the CTR/PTR place, keeping Calib at the 13th value.
                            if (CommonLogSystem.EfuseStatus == 1)
                                ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "", "", "", "", "", "Calibch1", "Calibch2", "Calibch3", "Calibch4");
                            else
                                ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_10, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "", "", "", "");
                        }
                    }
                   else
                   {
                       // Only the channels, plus Calib when EfuseStatus is 1.
                       if (CommonLogSystem.EfuseStatus == 1)
                            ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_10, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4", "", "Calibch1", "Calibch2", "Calibch3", "Calibch4");
                       else
                            ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_5, "", "Epoch Delta TS", "Adpdch1", "Adpdch2", "Adpdch3", "Adpdch4");
                  }

                }

               // Entry 0 supplies only the sequence number shared by every row of this packet; it
               // is never written as a row.
               var ADPDB = jobject.ADPDAppStream.Ppg.ElementAt(0);
                int ADPDBPacket = Convert.ToInt32(ADPDB.Seqno);

                // These values restart at 0 for each packet; a null list leaves its group at 0 for
                // every row.
                double? adpdqoffset1 = 0;
                double? adpdqoffset2 = 0;
                double? adpdqoffset3 = 0;
                double? adpdqoffset4 = 0;
                double? adpdctr1 = 0;
                double? adpdctr2 = 0;
                double? adpdctr3 = 0;
                double? adpdctr4 = 0;
                double? adpdptr1 = 0;
                double? adpdptr2 = 0;
                double? adpdptr3 = 0;
                double? adpdptr4 = 0;
                double? adpdcalib1 = 0;
                double? adpdcalib2 = 0;
                double? adpdcalib3 = 0;
                double? adpdcalib4 = 0;
                double? EpokTime = 0;
                // Sample i pairs with element i-1 of each optional list.
                for (int i = 1; i < jobject.ADPDAppStream.Ppg.Count; i++)
                {
                    ADPDB = jobject.ADPDAppStream.Ppg.ElementAt(i);
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (jobject.ADPDAppStream.Qoffset != null)
                        {
                            var TmpQOffset = jobject.ADPDAppStream.Qoffset.ElementAt(i - 1);
                            adpdqoffset1 = TmpQOffset.Qoffsetch1;
                            adpdqoffset2 = TmpQOffset.Qoffsetch2;
                            adpdqoffset3 = TmpQOffset.Qoffsetch3;
                            adpdqoffset4 = TmpQOffset.Qoffsetch4;
                        }
                    }
                    if (CommonLogSystem.CtrStatus > 0)
                    {
                        // CTR and PTR are exclusive here, with CTR tested first, matching the
                        // header precedence.
                        if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, CommonLogSystem.CtrStatus))
                        {
                            if (jobject.ADPDAppStream.CTR != null)
                            {
                                var TmpCTR = jobject.ADPDAppStream.CTR.ElementAt(i - 1);
                                adpdctr1 = TmpCTR.Ctrch1;
                                adpdctr2 = TmpCTR.Ctrch2;
                                adpdctr3 = TmpCTR.Ctrch3;
                                adpdctr4 = TmpCTR.Ctrch4;
                            }
                        }
                        else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, CommonLogSystem.CtrStatus))
                        {
                            if (jobject.ADPDAppStream.PTR != null)
                            {
                                var TmpPTR = jobject.ADPDAppStream.PTR.ElementAt(i - 1);
                                adpdptr1 = TmpPTR.Ptrch1;
                                adpdptr2 = TmpPTR.Ptrch2;
                                adpdptr3 = TmpPTR.Ptrch3;
                                adpdptr4 = TmpPTR.Ptrch4;
                            }
                        }
                    }
                    // Calibration values are loaded only when EfuseStatus is 1, the same test the
                    // header used.
                    if(CommonLogSystem.EfuseStatus == 1)
                    {
                        if (jobject.ADPDAppStream.CalibData != null)
                        {
                            var TmpCalibData = jobject.ADPDAppStream.CalibData.ElementAt(i - 1);
                            adpdcalib1 = TmpCalibData.Calibch1;
                            adpdcalib2 = TmpCalibData.Calibch2;
                            adpdcalib3 = TmpCalibData.Calibch3;
                            adpdcalib4 = TmpCalibData.Calibch4;
                        }
                    }
                    //give the epoch delta time for the packet
                    EpokTime = ParseM2M2headerClass.GetEpochDeltaTime(ADPDB.Ts);
                    // Overwrites the sample's timestamp with the converted value used for both the
                    // difference and the output.
                    ADPDB.Ts = EpokTime;

                    // Skips the gap check until a slot B row exists. The shared slot B fields mean
                    // the previous row may have come from the slot B sum writer.
                    if (adpdSlotBPrevTS != 0)
                    {
                        tsDiffAdpdSlotB = ADPDB.Ts - adpdSlotBPrevTS;
                        // Within a packet this is 0 after the first sample, because every sample
                        // carries the same sequence number.
                        adpdPacketDiff = ADPDBPacket - adpdBPrevPacket;
                        // Wrap correction: previous 65530 and current 3 gives -65527 + 65536 = 9,
                        // so 8 slot B packets are counted lost.
                        if (adpdPacketDiff < -32768) adpdPacketDiff += 65536;

                        if (adpdPacketDiff > 1)
                        {
                            // Adds the skipped count to the slot B total, never to slot A's.
                            adpdSlotBPacketlost = adpdSlotBPacketlost + (adpdPacketDiff - 1);
                        }
                    }

                    // Passes the converted timestamp with the last slot B difference.
                    Common_Packetstructer.TickCalculation(ADPDB.Ts, tsDiffAdpdSlotB);
                    // Row tree mirrors the slot B header tree, so values line up under the
                    // headings chosen on the first call as long as the status values have not
                    // changed since.
                    if (PMSystemClass.QoffsetStatus == 1 && CommonLogSystem.CtrStatus > 0)
                    {
                        if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                                ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_20, "", ADPDB.Ts, ADPDB.Adpdch1, ADPDB.Adpdch2, ADPDB.Adpdch3, ADPDB.Adpdch4, "", adpdqoffset1, adpdqoffset2, adpdqoffset3, adpdqoffset4, "", adpdctr1, adpdctr2, adpdctr3, adpdctr4, "", adpdcalib1, adpdcalib2, adpdcalib3, adpdcalib4);
                            else
                                ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", ADPDB.Ts, ADPDB.Adpdch1, ADPDB.Adpdch2, ADPDB.Adpdch3, ADPDB.Adpdch4, "", adpdqoffset1, adpdqoffset2, adpdqoffset3, adpdqoffset4, "", adpdctr1, adpdctr2, adpdctr3, adpdctr4);
                        }
                        else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                                ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_20, "", ADPDB.Ts, ADPDB.Adpdch1, ADPDB.Adpdch2, ADPDB.Adpdch3, ADPDB.Adpdch4, "", adpdqoffset1, adpdqoffset2, adpdqoffset3, adpdqoffset4, "", adpdptr1, adpdptr2, adpdptr3, adpdptr4, "", adpdcalib1, adpdcalib2, adpdcalib3, adpdcalib4);
                            else
                                ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", ADPDB.Ts, ADPDB.Adpdch1, ADPDB.Adpdch2, ADPDB.Adpdch3, ADPDB.Adpdch4, "", adpdqoffset1, adpdqoffset2, adpdqoffset3, adpdqoffset4, "", adpdptr1, adpdptr2, adpdptr3, adpdptr4);
                        }
                        else
                        {
                            // Blanks replace the CTR/PTR group so the calibration values stay
                            // under the Calib headings.
                            if (CommonLogSystem.EfuseStatus == 1)
                                ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_20, "", ADPDB.Ts, ADPDB.Adpdch1, ADPDB.Adpdch2, ADPDB.Adpdch3, ADPDB.Adpdch4, "", adpdqoffset1, adpdqoffset2, adpdqoffset3, adpdqoffset4, "", "", "", "", "", "", adpdcalib1, adpdcalib2, adpdcalib3, adpdcalib4);
                            else
                                ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", ADPDB.Ts, ADPDB.Adpdch1, ADPDB.Adpdch2, ADPDB.Adpdch3, ADPDB.Adpdch4, "", adpdqoffset1, adpdqoffset2, adpdqoffset3, adpdqoffset4, "", "", "", "", "");
                        }
                    }
                    else if (PMSystemClass.QoffsetStatus == 1)
                    {
                        // Q offset plus calibration values, with Calib starting at the 13th value.
                        if (CommonLogSystem.EfuseStatus == 1)
                            ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", ADPDB.Ts, ADPDB.Adpdch1, ADPDB.Adpdch2, ADPDB.Adpdch3, ADPDB.Adpdch4, "", adpdqoffset1, adpdqoffset2, adpdqoffset3, adpdqoffset4, "", adpdcalib1, adpdcalib2, adpdcalib3, adpdcalib4);
                        else
                            ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_10, "", ADPDB.Ts, ADPDB.Adpdch1, ADPDB.Adpdch2, ADPDB.Adpdch3, ADPDB.Adpdch4, "", adpdqoffset1, adpdqoffset2, adpdqoffset3, adpdqoffset4);
                    }
                    else if (CommonLogSystem.CtrStatus > 0)
                    {
                        if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                                ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", ADPDB.Ts, ADPDB.Adpdch1, ADPDB.Adpdch2, ADPDB.Adpdch3, ADPDB.Adpdch4, "", adpdctr1, adpdctr2, adpdctr3, adpdctr4, "", adpdcalib1, adpdcalib2, adpdcalib3, adpdcalib4);
                            else
                                ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_10, "", ADPDB.Ts, ADPDB.Adpdch1, ADPDB.Adpdch2, ADPDB.Adpdch3, ADPDB.Adpdch4, "", adpdctr1, adpdctr2, adpdctr3, adpdctr4);
                        }
                        else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                                ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", ADPDB.Ts, ADPDB.Adpdch1, ADPDB.Adpdch2, ADPDB.Adpdch3, ADPDB.Adpdch4, "", adpdptr1, adpdptr2, adpdptr3, adpdptr4, "", adpdcalib1, adpdcalib2, adpdcalib3, adpdcalib4);
                            else
                                ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_10, "", ADPDB.Ts, ADPDB.Adpdch1, ADPDB.Adpdch2, ADPDB.Adpdch3, ADPDB.Adpdch4, "", adpdptr1, adpdptr2, adpdptr3, adpdptr4);
                        }
                        else
                        {

                            // Blanks hold the CTR/PTR place so the calibration values land under
                            // their headings.
                            if (CommonLogSystem.EfuseStatus == 1)
                                ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_15, "", ADPDB.Ts, ADPDB.Adpdch1, ADPDB.Adpdch2, ADPDB.Adpdch3, ADPDB.Adpdch4, "", "", "", "", "", "", adpdcalib1, adpdcalib2, adpdcalib3, adpdcalib4);
                            else
                                ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_10, "", ADPDB.Ts, ADPDB.Adpdch1, ADPDB.Adpdch2, ADPDB.Adpdch3, ADPDB.Adpdch4, "", "", "", "", "");
                        }
                    }
                    else
                    {
                        if (CommonLogSystem.EfuseStatus == 1)
                            ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_10, "", ADPDB.Ts, ADPDB.Adpdch1, ADPDB.Adpdch2, ADPDB.Adpdch3, ADPDB.Adpdch4, "", adpdcalib1, adpdcalib2, adpdcalib3, adpdcalib4);
                        else
                            ADPDSlotB4chInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_5, "", ADPDB.Ts, ADPDB.Adpdch1, ADPDB.Adpdch2, ADPDB.Adpdch3, ADPDB.Adpdch4);
                    }

                    // Saved only after a successful write, so the next sample and the next packet
                    // compare against the last row actually written.
                    adpdSlotBPrevTS = ADPDB.Ts;
                    // Same packet number for every sample of this packet.
                    adpdBPrevPacket = ADPDBPacket;

                }
            }
            catch (Exception ex)
            {
                // Remaining samples of this packet are dropped; the slot B state keeps the last
                // saved row.
                Console.WriteLine("**** Exception occurred in Write_RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_4CH_16b ****" + ex.Message);
            }
        }

        /// <summary>
        /// Slot B counterpart of the slot A sum writer. It shares slot B's previous timestamp,
        /// sequence number and time difference with the slot B four-channel writer, so gaps are
        /// measured across both slot B outputs in arrival order. It writes one Adpdsum row per Ppg
        /// entry after the first.
        /// </summary>
        private void Write_RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_SUM(RootObject_ADPDAppStream jobject, string output_csv_path, string keyvalue)
        {
            try
            {
                // The flag is cleared first, so the header block runs at most once per instance.
                if (isADPDSlotBSumInfoInitial)
                {
                    isADPDSlotBSumInfoInitial = false;
                    // With the default streamName, the second argument is ADPDAppStream_slotB_SUM.
                    ADPDSlotBSumInfo.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, keyvalue + "_slotB_SUM");
                    //The time zone information and for the AMAC platform is appended
                    DataTimeWriter(ADPDSlotBSumInfo);

                    ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_0, "SLOTMODE");
                    ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_0, jobject.ADPDAppStream.Info);

                    string header_string1 = "QOffsetSum";
                    string header_string2 = "CTRSum";
                    string header_string3 = "PTRSum";
                    string header_string4 = "Calib Sum";

                    // Any Info other than the B_SUM_16b string gets the 32 suffix; through
                    // Parse_ADPDAppStream that can only be the B_SUM_32b string.
                    if (jobject.ADPDAppStream.Info.Equals("RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_SUM_16b"))
                    {
                        header_string1 = "QOffsetSum16";
                        header_string2 = "CTRSum16";
                        header_string3 = "PTRSum16";
                        header_string4 = "Calib Sum16";
                    }
                    else
                    {
                        header_string1 = "QOffsetSum32";
                        header_string2 = "CTRSum32";
                        header_string3 = "PTRSum32";
                        header_string4 = "Calib Sum32";
                    }

                    // Same padded single-column layout as the slot A sum header, using the slot B
                    // CTR and PTR positions.
                    if (PMSystemClass.QoffsetStatus == 1 && CommonLogSystem.CtrStatus > 0)
                    {
                        if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                                ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_18, "", "Epoch Delta TS", "Sum", "", "", "", "", header_string1, "", "", "", "", "", header_string2, "", "", "", "", header_string4);
                            else
                                ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_13, "", "Epoch Delta TS", "Sum", "", "", "", "", header_string1, "", "", "", "", "", header_string2);
                        }
                        else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                                ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_18, "", "Epoch Delta TS", "Sum", "", "", "", "", header_string1, "", "", "", "", "", header_string3, "", "", "", "", header_string4);
                            else
                                ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_13, "", "Epoch Delta TS", "Sum", "", "", "", "", header_string1, "", "", "", "", "", header_string3);
                        }
                        else
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                                ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_18, "", "Epoch Delta TS", "Sum", "", "", "", "", header_string1, "", "", "", "", "", "", "", "", "", "", header_string4);
                            else
                                ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_13, "", "Epoch Delta TS", "Sum", "", "", "", "", header_string1, "", "", "", "", "", "");
                        }
                    }
                    else if (PMSystemClass.QoffsetStatus == 1)
                    {
                        // Q offset and Calib only: Calib is the 13th value followed by two
                        // trailing blanks.
                        if (CommonLogSystem.EfuseStatus == 1)
                            ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_14, "", "Epoch Delta TS", "Sum", "", "", "", "", header_string1, "", "", "", "", header_string4, "", "");
                        else
                            ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_9, "", "Epoch Delta TS", "Sum", "", "", "", "", header_string1, "", "");
                    }
                    else if (CommonLogSystem.CtrStatus > 0)
                    {
                        // Without Q offset, the CTR or PTR heading is the 9th value and Calib the
                        // 14th.
                        if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                                ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_13, "", "Epoch Delta TS", "Sum", "", "", "", "", "", header_string2, "", "", "", "", header_string4);
                            else
                                ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_8, "", "Epoch Delta TS", "Sum", "", "", "", "", "", header_string2);
                        }
                        else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, CommonLogSystem.CtrStatus))
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                                ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_13, "", "Epoch Delta TS", "Sum", "", "", "", "", "", header_string3, "", "", "", "", header_string4);
                            else
                                ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_8, "", "Epoch Delta TS", "Sum", "", "", "", "", "", header_string3);
                        }
                        else
                        {
                            if (CommonLogSystem.EfuseStatus == 1)
                                ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_13, "", "Epoch Delta TS", "Sum", "", "", "", "", "", "", "", "", "", "", header_string4);
                            else
                                ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_8, "", "Epoch Delta TS", "Sum", "", "", "", "", "", "");
                        }
                    }
                    else
                    {
                        // Calib only: Calib is the 8th value; otherwise just blank, timestamp and
                        // Sum.
                        if (CommonLogSystem.EfuseStatus == 1)
                            ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_7, "", "Epoch Delta TS", "Sum", "", "", "", "", header_string4);
                        else
                            ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_2, "", "Epoch Delta TS", "Sum");
                    }
                }

               // Entry 0 supplies only the packet's sequence number. An empty Ppg throws here and
               // the packet is skipped.
               var ADPDB = jobject.ADPDAppStream.Ppg.ElementAt(0);
               int ADPDBPacket = Convert.ToInt32(ADPDB.Seqno);

               // These values restart at 0 for each packet; a null list leaves its column at 0 for
               // every row.
               double? adpdqoffset = 0;
               double? adpdctr = 0;
               double? adpdptr = 0;
               double? adpdcalib = 0;
                double? EpokTime = 0;

               // Sample i reads element i-1 of each optional list, so those lists need at least
               // Ppg.Count - 1 entries.
               for (int i = 1; i < jobject.ADPDAppStream.Ppg.Count; i++)
               {
                    ADPDB = jobject.ADPDAppStream.Ppg.ElementAt(i);
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (jobject.ADPDAppStream.Qoffset != null)
                        {
                            var TmpQOffset = jobject.ADPDAppStream.Qoffset.ElementAt(i - 1);
                            adpdqoffset = TmpQOffset.QoffsetSum;
                        }
                    }
                    if (CommonLogSystem.CtrStatus > 0)
                    {
                        // CTR is tested first, and the PTR sum is read only when the CTR position
                        // is not accepted.
                        if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, CommonLogSystem.CtrStatus))
                        {
                            if (jobject.ADPDAppStream.CTR != null)
                            {
                                var TmpCTR = jobject.ADPDAppStream.CTR.ElementAt(i - 1);
                                adpdctr = TmpCTR.CtrSum;
                            }
                        }
                        else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, CommonLogSystem.CtrStatus))
                        {
                            if (jobject.ADPDAppStream.PTR != null)
                            {
                                var TmpPTR = jobject.ADPDAppStream.PTR.ElementAt(i - 1);
                                adpdptr = TmpPTR.PtrSum;
                            }
                        }
                    }
                    // Calibration sum is loaded only when EfuseStatus is 1, matching the header.
                    if (CommonLogSystem.EfuseStatus == 1)
                    {
                        if (jobject.ADPDAppStream.CalibData != null)
                        {
                            var TmpCalibData = jobject.ADPDAppStream.CalibData.ElementAt(i - 1);
                            adpdcalib = TmpCalibData.CalibSum;
                        }
                    }
                   //give the epok delta time for the packet
                   EpokTime = ParseM2M2headerClass.GetEpochDeltaTime(ADPDB.Ts);
                   // Replaces the raw timestamp in place, so the difference and the output use the
                   // converted value.
                   ADPDB.Ts = EpokTime;

                     // Gap check on the shared slot B fields, skipped while no slot B row exists.
                     if (adpdSlotBPrevTS != 0)
                     {
                        tsDiffAdpdSlotB = ADPDB.Ts - adpdSlotBPrevTS;
                        adpdPacketDiff = ADPDBPacket - adpdBPrevPacket;
                        // Wrap correction for 16-bit sequence numbers; gaps of 0 or 1 after it add
                        // nothing to the lost count.
                        if (adpdPacketDiff < -32768) adpdPacketDiff += 65536;

                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotBPacketlost = adpdSlotBPacketlost + (adpdPacketDiff - 1);
                        }
                    }
                   // Passes the converted timestamp with the last slot B difference, which the
                   // four-channel writer may have set.
                   Common_Packetstructer.TickCalculation(ADPDB.Ts, tsDiffAdpdSlotB);

                   //write the datas to csv file
                   if (PMSystemClass.QoffsetStatus == 1 && CommonLogSystem.CtrStatus > 0)
                   {
                       // Row tree mirrors the header tree; each blank here matches a blank in the
                       // header call with the same format.
                       if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, CommonLogSystem.CtrStatus))
                       {
                           if (CommonLogSystem.EfuseStatus == 1)
                               ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_18, "", ADPDB.Ts, ADPDB.Adpdsum, "", "", "", "", adpdqoffset, "", "", "", "", "", adpdctr, "", "", "", "", adpdcalib);
                           else
                               ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_13, "", ADPDB.Ts, ADPDB.Adpdsum, "", "", "", "", adpdqoffset, "", "", "", "", "", adpdctr);
                        }
                       else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, CommonLogSystem.CtrStatus))
                       {
                           if (CommonLogSystem.EfuseStatus == 1)
                               ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_18, "", ADPDB.Ts, ADPDB.Adpdsum, "", "", "", "", adpdqoffset, "", "", "", "", "", adpdptr, "", "", "", "", adpdcalib);
                           else
                               ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_13, "", ADPDB.Ts, ADPDB.Adpdsum, "", "", "", "", adpdqoffset, "", "", "", "", "", adpdptr);
                        }
                       else
                       {
                           if (CommonLogSystem.EfuseStatus == 1)
                               ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_18, "", ADPDB.Ts, ADPDB.Adpdsum, "", "", "", "", adpdqoffset, "", "", "", "", "", "", "", "", "", "", adpdcalib);
                           else
                               ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_13, "", ADPDB.Ts, ADPDB.Adpdsum, "", "", "", "", adpdqoffset, "", "", "", "", "", "");
                    }
                  }
                  else if (PMSystemClass.QoffsetStatus == 1)
                  {
                       // Calibration sum as the 13th value followed by two trailing blanks.
                       if (CommonLogSystem.EfuseStatus == 1)
                           ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_14, "", ADPDB.Ts, ADPDB.Adpdsum, "", "", "", "", adpdqoffset, "", "", "", "", adpdcalib, "", "");
                       else
                           ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_9, "", ADPDB.Ts, ADPDB.Adpdsum, "", "", "", "", adpdqoffset, "", "");
                  }
                  else if (CommonLogSystem.CtrStatus > 0)
                  {
                      if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, CommonLogSystem.CtrStatus))
                      {
                           if (CommonLogSystem.EfuseStatus == 1)
                               ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_13, "", ADPDB.Ts, ADPDB.Adpdsum, "", "", "", "", "", adpdctr, "", "", "", "", adpdcalib);
                           else
                               ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_8, "", ADPDB.Ts, ADPDB.Adpdsum, "", "", "", "", "", adpdctr);
                       }
                      else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, CommonLogSystem.CtrStatus))
                      {
                           if (CommonLogSystem.EfuseStatus == 1)
                               ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_13, "", ADPDB.Ts, ADPDB.Adpdsum, "", "", "", "", "", adpdptr, "", "", "", "", adpdcalib);
                           else
                               ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_8, "", ADPDB.Ts, ADPDB.Adpdsum, "", "", "", "", "", adpdptr);
                       }
                       else
                      {
                         if (CommonLogSystem.EfuseStatus == 1)
                               ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_13, "", ADPDB.Ts, ADPDB.Adpdsum, "", "", "", "", "", "", "", "", "", "", adpdcalib);
                          else
                               ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_8, "", ADPDB.Ts, ADPDB.Adpdsum, "", "", "", "", "", "");
                      }
                  }
                 else
                 {
                     // Only the sum, plus the calibration sum as the 8th value when EfuseStatus is
                     // 1.
                     if (CommonLogSystem.EfuseStatus == 1)
                           ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_7, "", ADPDB.Ts, ADPDB.Adpdsum, "", "", "", "", adpdcalib);
                     else
                           ADPDSlotBSumInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_2, "", ADPDB.Ts, ADPDB.Adpdsum);
                 }                    
                 // Saved only after the row is written, so a failed write does not move the slot B
                 // state forward.
                 adpdSlotBPrevTS = ADPDB.Ts;
                 adpdBPrevPacket = ADPDBPacket;

              }
            }
            catch (Exception ex)
            {
                // Stops this packet at the failing sample; earlier rows stay in the file and the
                // next call resumes from the saved slot B state.
                Console.WriteLine("**** Exception occurred in Write_RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_SUM ****" + ex.Message);
            }
        }

    }

}
