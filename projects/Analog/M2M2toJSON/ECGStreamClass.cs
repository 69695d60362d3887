/*
 * Turns ECG stream records, one JSON line each, into per-slot CSV files and counts missing packets
 * for each slot and channel. Parse_ECGADPDCLAppStream deserializes a line into the nested
 * RootObject_ECGInfo / ECGStream / ECG types, reads Source, and passes the raw text to
 * Parse_ADPDCLAppStream or to one of the slot handlers Parse_ADPDCLAppStream2 to 12. On its first
 * line for a channel, each handler opens a CSV file, writes a preamble through DataTimeWriter and
 * writes a column header. The header depends on the global Qoffset, filter and unit settings.
 * After that, each handler writes one row per sample. In the ECG list, entry 0 carries the packet
 * sequence number, entry 1 carries the channel and timestamp, and samples start at entry 2. All
 * handlers keep their first-call flags, writers, previous sequence numbers, previous timestamps
 * and loss totals in instance fields, so one instance must see a slot's lines in stream order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using System.ComponentModel.Composition;
using CsvHelper;
using MathNet.Filtering.MovingAverage;
using MathNet.Filtering.FIR;
using ECGAnalytics;
namespace M2M2toJSON
{
    /// <summary>
    /// One instance holds the whole parsing state for a stream: first-call flags, open CSV writers,
    /// last sequence numbers, last timestamps and loss totals for twelve slots on two channels.
    /// Lines of one recording must therefore pass through the same instance, in the order they were
    /// received.
    /// </summary>
    public class ECGStreamClass
    {

        #region ADPD test for ECG App

        #region Json Descrialization Methodes For Ecg

        /// <summary>
        /// Body of one JSON line. The dispatcher uses Source to pick the slot. The ECG list is
        /// positional: the sequence number is in entry 0, the channel and timestamp are in entry 1,
        /// and samples are in entries 2 onward. QoffsetData, FilteredData and UnitData are read by
        /// index alongside those samples. RawPacket is not read in this class.
        /// </summary>
        public class ECGStream
        {
            public Common_Packetstructer.RawPacket RawPacket { get; set; }
            public string Source { get; set; }
            /// <summary>
            /// Handlers read this list with ElementAt. A null list throws ArgumentNullException,
            /// and a list with fewer than two entries throws ArgumentOutOfRangeException, both
            /// before any row is written.
            /// </summary>
            public List<ECG> ECG { get; set; }
            /// <summary>
            /// Read at index i - 2 for the sample at ECG entry i, so its entry 0 belongs to the
            /// first sample (ECG entry 2).
            /// </summary>
            public List<QoffsetData> QoffsetData { get; set; }
            /// <summary>
            /// Read at index i - 1 for the sample at ECG entry i, one position ahead of
            /// QoffsetData. The sample at ECG entry 2 takes FilteredData entry 1.
            /// </summary>
            public List<FilteredData> FilteredData { get; set; }
            /// <summary>
            /// Read with the same i - 1 offset as FilteredData.
            /// </summary>
            public List<UnitData> UnitData { get; set; }

        }
        /// <summary>
        /// One entry of the ECG list. Every property is nullable, so a property missing from an
        /// entry deserializes as null instead of failing the whole line.
        /// </summary>
        public class ECG
        {
            /// <summary>
            /// Only entry 0's value is read, and it is converted with Convert.ToInt32. A null
            /// string gives 0, and text that is not a number throws FormatException.
            /// </summary>
            public string seqno { get; set; }
            /// <summary>
            /// Only entry 1's value is read. A null matches neither 1 nor 2, so every handler drops
            /// that line without writing anything.
            /// </summary>
            public int? Channel_num { get; set; }
            public double? timestamp { get; set; }
            /// <summary>
            /// Read from entries 2 onward and written as the raw-value column of each row.
            /// </summary>
            public int? ECG_RawData { get; set; }
            /// <summary>
            /// Read from entries 2 onward and written in every row. Its column position depends on
            /// which row layout the handler picks.
            /// </summary>
            public int? HR { get; set; }
            public int? sample_num { get; set; }

        }
        public class QoffsetData
        {
            /// <summary>
            /// Copied unchanged into the QOffset column of channel-1 rows when the global Qoffset
            /// flag is 1.
            /// </summary>
            public System.Nullable<double> Qoffset { get; set; }
        }
        public class FilteredData
        {
            /// <summary>
            /// Copied unchanged into the filter column of channel-1 rows when a filter type other
            /// than Raw_Data is set.
            /// </summary>
            public System.Nullable<double> ECG_FilteredData { get; set; }
        }
        public class UnitData
        {
            /// <summary>
            /// Copied unchanged into the unit column of channel-1 rows when the unit type is not
            /// Raw_Count.
            /// </summary>
            public System.Nullable<double> ECG_UnitData { get; set; }
        }
        /// <summary>
        /// Top-level JSON object. A line without an ECGStream property leaves d.ECGStream null, so
        /// the first member access after deserializing throws NullReferenceException.
        /// </summary>
        public class RootObject_ECGInfo
        {
            public ECGStream ECGStream { get; set; }

        }

        #endregion

        #region ADPD Stream Parsing

        /// <summary>
        /// Latest timestamp gap for each slot on channel 1, kept across calls. It stays 0 until a
        /// second timestamp has been seen for that slot. It is also 0 for every sample after the
        /// first in a packet, because all samples of a packet share one timestamp.
        /// </summary>
        System.Nullable<double> ts_diff_adpd_slotA = 0;
        System.Nullable<double> ts_diff_adpd_slotB = 0;
        System.Nullable<double> ts_diff_adpd_slotC = 0;
        System.Nullable<double> ts_diff_adpd_slotD = 0;
        System.Nullable<double> ts_diff_adpd_slotE = 0;
        System.Nullable<double> ts_diff_adpd_slotF = 0;
        System.Nullable<double> ts_diff_adpd_slotG = 0;
        System.Nullable<double> ts_diff_adpd_slotH = 0;
        System.Nullable<double> ts_diff_adpd_slotI = 0;
        System.Nullable<double> ts_diff_adpd_slotJ = 0;
        System.Nullable<double> ts_diff_adpd_slotK = 0;
        System.Nullable<double> ts_diff_adpd_slotL = 0;
        /// <summary>
        /// Channel-2 gaps, one per slot. Only the channel-2 branches of the slot handlers update
        /// them, so channel-1 traffic never changes them.
        /// </summary>
        System.Nullable<double> ts_diff_adpd_slotA_Ch2 = 0;
        System.Nullable<double> ts_diff_adpd_slotB_Ch2 = 0;
        System.Nullable<double> ts_diff_adpd_slotC_Ch2 = 0;
        System.Nullable<double> ts_diff_adpd_slotD_Ch2 = 0;
        System.Nullable<double> ts_diff_adpd_slotE_Ch2 = 0;
        System.Nullable<double> ts_diff_adpd_slotF_Ch2 = 0;
        System.Nullable<double> ts_diff_adpd_slotG_Ch2 = 0;
        System.Nullable<double> ts_diff_adpd_slotH_Ch2 = 0;
        System.Nullable<double> ts_diff_adpd_slotI_Ch2 = 0;
        System.Nullable<double> ts_diff_adpd_slotJ_Ch2 = 0;
        System.Nullable<double> ts_diff_adpd_slotK_Ch2 = 0;
        System.Nullable<double> ts_diff_adpd_slotL_Ch2 = 0;

        /// <summary>
        /// Scratch value shared by every slot and channel. Each use assigns it just before reading
        /// it, so nothing carries over from one slot to another.
        /// </summary>
        private int adpdPacketDiff = 0;

        /// <summary>
        /// Sequence number of the last packet written for each slot on channel 1. It is stored
        /// after every row so the next packet can be compared against it.
        /// </summary>
        public int adpdA_PrevPacket = 0;
        public int adpdB_PrevPacket = 0;
        public int adpdC_PrevPacket = 0;
        public int adpdD_PrevPacket = 0;
        public int adpdE_PrevPacket = 0;
        public int adpdF_PrevPacket = 0;
        public int adpdG_PrevPacket = 0;
        public int adpdH_PrevPacket = 0;
        public int adpdI_PrevPacket = 0;
        public int adpdJ_PrevPacket = 0;
        public int adpdK_PrevPacket = 0;
        public int adpdL_PrevPacket = 0;
        /// <summary>
        /// Last sequence numbers for channel 2. They are kept apart from channel 1, so the two
        /// channels of a slot count losses independently.
        /// </summary>
        public int adpdA_PrevPacket_Ch2 = 0;
        public int adpdB_PrevPacket_Ch2 = 0;
        public int adpdC_PrevPacket_Ch2 = 0;
        public int adpdD_PrevPacket_Ch2 = 0;
        public int adpdE_PrevPacket_Ch2 = 0;
        public int adpdF_PrevPacket_Ch2 = 0;
        public int adpdG_PrevPacket_Ch2 = 0;
        public int adpdH_PrevPacket_Ch2 = 0;
        public int adpdI_PrevPacket_Ch2 = 0;
        public int adpdJ_PrevPacket_Ch2 = 0;
        public int adpdK_PrevPacket_Ch2 = 0;
        public int adpdL_PrevPacket_Ch2 = 0;

        /// <summary>
        /// Timestamp of the last packet written for each slot on channel 1. The value 0 also means
        /// "nothing seen yet": while it is 0, the gap and loss steps are skipped.
        /// </summary>
        public System.Nullable<double> adpdSlotA_PrevTS = 0;
        public System.Nullable<double> adpdSlotB_PrevTS = 0;
        public System.Nullable<double> adpdSlotC_PrevTS = 0;
        public System.Nullable<double> adpdSlotD_PrevTS = 0;
        public System.Nullable<double> adpdSlotE_PrevTS = 0;
        public System.Nullable<double> adpdSlotF_PrevTS = 0;
        public System.Nullable<double> adpdSlotG_PrevTS = 0;
        public System.Nullable<double> adpdSlotH_PrevTS = 0;
        public System.Nullable<double> adpdSlotI_PrevTS = 0;
        public System.Nullable<double> adpdSlotJ_PrevTS = 0;
        public System.Nullable<double> adpdSlotK_PrevTS = 0;
        public System.Nullable<double> adpdSlotL_PrevTS = 0;
        /// <summary>
        /// Channel-2 previous timestamps, with the same meaning for 0.
        /// </summary>
        public System.Nullable<double> adpdSlotA_PrevTS_Ch2 = 0;
        public System.Nullable<double> adpdSlotB_PrevTS_Ch2 = 0;
        public System.Nullable<double> adpdSlotC_PrevTS_Ch2 = 0;
        public System.Nullable<double> adpdSlotD_PrevTS_Ch2 = 0;
        public System.Nullable<double> adpdSlotE_PrevTS_Ch2 = 0;
        public System.Nullable<double> adpdSlotF_PrevTS_Ch2 = 0;
        public System.Nullable<double> adpdSlotG_PrevTS_Ch2 = 0;
        public System.Nullable<double> adpdSlotH_PrevTS_Ch2 = 0;
        public System.Nullable<double> adpdSlotI_PrevTS_Ch2 = 0;
        public System.Nullable<double> adpdSlotJ_PrevTS_Ch2 = 0;
        public System.Nullable<double> adpdSlotK_PrevTS_Ch2 = 0;
        public System.Nullable<double> adpdSlotL_PrevTS_Ch2 = 0;

        /// <summary>
        /// Running count of missing sequence numbers for each slot on channel 1. This class only
        /// ever adds to these counts and never resets them. Example: a last seqno of 41 followed by
        /// 45 adds 3.
        /// </summary>
        public int adpdSlotA_Packetlost = 0;
        public int adpdSlotB_Packetlost = 0;
        public int adpdSlotC_Packetlost = 0;
        public int adpdSlotD_Packetlost = 0;
        public int adpdSlotE_Packetlost = 0;
        public int adpdSlotF_Packetlost = 0;
        public int adpdSlotG_Packetlost = 0;
        public int adpdSlotH_Packetlost = 0;
        public int adpdSlotI_Packetlost = 0;
        public int adpdSlotJ_Packetlost = 0;
        public int adpdSlotK_Packetlost = 0;
        public int adpdSlotL_Packetlost = 0;
        /// <summary>
        /// Missing-packet counts for channel 2, one per slot, counted apart from channel 1.
        /// </summary>
        public int adpdSlotA_Packetlost_Ch2 = 0;
        public int adpdSlotB_Packetlost_Ch2 = 0;
        public int adpdSlotC_Packetlost_Ch2 = 0;
        public int adpdSlotD_Packetlost_Ch2 = 0;
        public int adpdSlotE_Packetlost_Ch2 = 0;
        public int adpdSlotF_Packetlost_Ch2 = 0;
        public int adpdSlotG_Packetlost_Ch2 = 0;
        public int adpdSlotH_Packetlost_Ch2 = 0;
        public int adpdSlotI_Packetlost_Ch2 = 0;
        public int adpdSlotJ_Packetlost_Ch2 = 0;
        public int adpdSlotK_Packetlost_Ch2 = 0;
        public int adpdSlotL_Packetlost_Ch2 = 0;

        /// <summary>
        /// Indices 0 to 11 stand for slots A to L. An entry becomes true when that slot's channel-1
        /// file is opened, and this class never sets it back.
        /// </summary>
        public bool[] slot_check = new bool[12];
        /// <summary>
        /// Same indexing, for the channel-2 files.
        /// </summary>
        public bool[] channel2_check = new bool[12];

        /// <summary>
        /// Header text shared across all slots; the dispatcher sets Packet_name and Slot for every
        /// line before calling a slot's handler.
        /// </summary>
        string filterName = "";
        /// <summary>
        /// Label for the unit column, set when a channel-1 file opens. If ECGUnitType is neither
        /// Raw_Count nor Unit_MicroVolt, the label keeps whatever text an earlier slot left in it.
        /// </summary>
        string unitName = "";
        /// <summary>
        /// File-name prefix used by Parse_ADPDCLAppStream. The dispatcher overwrites it on every
        /// line whose Source is "1" to "12".
        /// </summary>
        string Packet_name = "";
        /// <summary>
        /// Label-row text for the same file, such as "SLOT A".
        /// </summary>
        string Slot = "";
        /// <summary>
        /// Picks the file name prefix and the slot label from Source, where "1" to "12" map to
        /// slots A to L. Sources "2" to "12" go to their slot's own handler, Parse_ADPDCLAppStream2
        /// to 12, with that slot's file, label and loss count; any other line goes to
        /// Parse_ADPDCLAppStream, which keeps slot A's. Each handler parses the line again itself.
        /// Packet_name and Slot are read only by Parse_ADPDCLAppStream, when it first opens its file.
        /// </summary>
        public void Parse_ECGADPDCLAppStream(string jsonline, string output_csv_path)
        {
            // There is no try around this call, so invalid JSON, or a line with no ECGStream,
            // throws straight to the caller before any handler runs.
            var d = JsonConvert.DeserializeObject<RootObject_ECGInfo>(jsonline);
            // Source is matched as exact text. "01", " 1" or a null Source matches no case, and
            // control falls through to the call after the switch.
            switch (d.ECGStream.Source)
            {
                // Slot A uses break instead of return, so control reaches the
                // Parse_ADPDCLAppStream call below with the slot-A prefix and label already in
                // place.
                case "1":
                    Packet_name = Packet_nameA;
                    Slot = "SLOT A";
                    break;
                // Each of slots B to L returns right after its handler, so Parse_ADPDCLAppStream
                // never also runs for them. For Source "2", rows land in the ECGAppStream_SlotB
                // files.
                case "2":
                    Packet_name = Packet_nameB;
                    Slot = "SLOT B";
                    Parse_ADPDCLAppStream2(jsonline, output_csv_path);
                    return;
                case "3":
                    Packet_name = Packet_nameC;
                    Slot = "SLOT C";
                    Parse_ADPDCLAppStream3(jsonline, output_csv_path);
                    return;
                case "4":
                    Packet_name = Packet_nameD;
                    Slot = "SLOT D";
                    Parse_ADPDCLAppStream4(jsonline, output_csv_path);
                    return;
                case "5":
                    Packet_name = Packet_nameE;
                    Slot = "SLOT E";
                    Parse_ADPDCLAppStream5(jsonline, output_csv_path);
                    return;
                case "6":
                    Packet_name = Packet_nameF;
                    Slot = "SLOT F";
                    Parse_ADPDCLAppStream6(jsonline, output_csv_path);
                    return;
                case "7":
                    Packet_name = Packet_nameG;
                    Slot = "SLOT G";
                    Parse_ADPDCLAppStream7(jsonline, output_csv_path);
                    return;
                case "8":
                    Packet_name = Packet_nameH;
                    Slot = "SLOT H";
                    Parse_ADPDCLAppStream8(jsonline, output_csv_path);
                    return;
                case "9":
                    Packet_name = Packet_nameI;
                    Slot = "SLOT I";
                    Parse_ADPDCLAppStream9(jsonline, output_csv_path);
                    return;
                case "10":
                    Packet_name = Packet_nameJ;
                    Slot = "SLOT J";
                    Parse_ADPDCLAppStream10(jsonline, output_csv_path);
                    return;
                case "11":
                    Packet_name = Packet_nameK;
                    Slot = "SLOT K";
                    Parse_ADPDCLAppStream11(jsonline, output_csv_path);
                    return;
                case "12":
                    Packet_name = Packet_nameL;
                    Slot = "SLOT L";
                    Parse_ADPDCLAppStream12(jsonline, output_csv_path);
                    return;

            }

            // Reached for Source "1" and for any Source outside "1" to "12". Either way, rows go
            // into ADPDCL1_Info. If this is the first such call, the file is named from whatever
            // Packet_name holds at that moment.
            Parse_ADPDCLAppStream(jsonline, output_csv_path);
        }
        /// <summary>
        /// Writes channel-1 samples for the slot-A path into ADPDCL1_Info, opening the file and
        /// writing its header on the first call; lines for channel 2 are ignored. It shares
        /// is_adpdcl_initial and ADPDCL1_Info with Parse_ADPDCLAppStream1, so whichever of the two
        /// runs first writes the only header.
        /// </summary>
        public void Parse_ADPDCLAppStream(string p_jsonline, string output_csv_path)
        {
            // Any exception here (bad JSON, a short list, a failed write) is printed and
            // swallowed. Rows written before the failure stay in the file, and the
            // previous-timestamp and previous-seqno fields keep the last sample reached.
            try
            {
                var d = JsonConvert.DeserializeObject<RootObject_ECGInfo>(p_jsonline);
                // Entry 1 holds the channel. A list with fewer than two entries throws
                // ArgumentOutOfRangeException, which the catch below handles.
                var sampleone = d.ECGStream.ECG.ElementAt(1);
                //Declaring the nullable variable

                System.Nullable<double> QOffset = 0;
                // These locals hold the last value read during this call. If the matching list is
                // null, the column prints 0 for the whole packet.
                System.Nullable<double> FilterData = 0;
                System.Nullable<double> UnitData = 0;
                System.Nullable<double> epoch_delta_time = 0;

                // Only channel 1 is written here. A line for channel 2 passes through without
                // touching any file or counter.
                if (sampleone.Channel_num == 1) //Read Channel1
                {
                    // First channel-1 line for this writer: open the file and write the preamble
                    // and column header, once per instance.
                    if (is_adpdcl_initial == true)
                    {
                        // Marks slot A (index 0) as having a channel-1 file.
                        slot_check[0] = true;
                        // Cleared before the file is opened, so a failure later in this block is
                        // not retried on the next line.
                        is_adpdcl_initial = false;
                        // The file name is the dispatcher's prefix plus "Channel1". For Source "1"
                        // this gives ECGAppStream_SlotAChannel1.
                        ADPDCL1_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_name + "Channel1");
                        // The preamble is written before the label rows and the header.
                        DataTimeWriter(ADPDCL1_Info);
                        // Two label rows follow the preamble: one for the slot, one for the
                        // channel.
                        ADPDCL1_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", Slot);
                        ADPDCL1_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch1");

                        // Sets the filter-column label; this switch covers five filter types. For
                        // any other value, including Raw_Data, filterName keeps its previous text,
                        // but the Raw_Data headers below have no filter column.
                        switch (CommonLogSystem.ECGFilterType)
                        {
                            case (int)ADPDAppStateName.Moving_Average_Data:
                                filterName = "Filtered Data(MA)";
                                break;
                            case (int)ADPDAppStateName.Slow_Signal_Data:
                                filterName = "Filtered Data(Delay)";
                                break;
                            case (int)ADPDAppStateName.Band_pass_Data:
                                filterName = "Filtered Data(BPF)";
                                break;
                            case (int)ADPDAppStateName.Low_pass_Data:
                                filterName = "Filtered Data(LPF)";
                                break;
                            case (int)ADPDAppStateName.Biquad_Data:
                                filterName = "Filtered Data(BIQUAD)";
                                break;
                        }

                        // Label for the extra unit column. Raw_Count headers have no unit column,
                        // so "Count" never appears in a header written here.
                        if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                        {
                            unitName = "Count";
                        }
                        else if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Unit_MicroVolt)
                        {
                            unitName = "microVolt";
                        }

                        // The header has to match the row layout, which is chosen later by the
                        // same three settings. The base columns are Epoch Delta TS, ECG RawData
                        // and HR. Filtering, a unit other than Raw_Count, and Qoffset each add one
                        // column, so all three together give six. The settings are read again for
                        // every row, so changing them after the header is written produces rows
                        // that no longer match it.
                        if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                        {
                            // Column order with a filter: raw value, filter label, then the unit
                            // if any, then QOffset, then HR.
                            if (CommonLogSystem.ECGFilterType != (int)ADPDAppStateName.Raw_Data) //filtered data enabled
                            {
                                if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                                {
                                    // Qoffset on, filter on, raw counts: five columns.
                                    ADPDCL1_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, "Epoch Delta TS", "ECG RawData", filterName, "QOffset", "HR");
                                }
                                else
                                {
                                    // Qoffset on, filter on, with a unit: six columns.
                                    ADPDCL1_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_5, "Epoch Delta TS", "ECG RawData", filterName, unitName, "QOffset", "HR");
                                }
                            }
                            else
                            {
                                if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                                {
                                    // Qoffset on, no filter, raw counts: four columns.
                                    ADPDCL1_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_3, "Epoch Delta TS", "ECG RawData", "QOffset", "HR");
                                }
                                else
                                {
                                    // Qoffset on, no filter, with a unit: five columns, with the
                                    // unit before QOffset.
                                    ADPDCL1_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, "Epoch Delta TS", "ECG RawData", unitName, "QOffset", "HR");
                                }
                            }
                        }
                        else
                        {
                            // Qoffset off: the same four layouts, without the QOffset column.
                            if (CommonLogSystem.ECGFilterType != (int)ADPDAppStateName.Raw_Data) //filtered data enabled
                            {
                                if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                                {
                                    ADPDCL1_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_3, "Epoch Delta TS", "ECG RawData", filterName, "HR");
                                }
                                else
                                {
                                    ADPDCL1_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, "Epoch Delta TS", "ECG RawData", filterName, unitName, "HR");
                                }
                            }
                            else
                            {
                                if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                                {
                                    // Smallest layout: timestamp, raw value and HR only.
                                    ADPDCL1_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_2, "Epoch Delta TS", "ECG RawData", "HR");
                                }
                                else
                                {
                                    ADPDCL1_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_3, "Epoch Delta TS", "ECG RawData", unitName, "HR");
                                }
                            }
                        }
                    }


                    // Packet-level fields: the seqno from entry 0 and the timestamp from entry 1
                    // are read once and shared by every sample row of this packet.
                    sampleone = d.ECGStream.ECG.ElementAt(0);
                    // Example: seqno "120" gives index 120, which is the number compared with
                    // adpdA_PrevPacket below.
                    int index = Convert.ToInt32(sampleone.seqno);
                    sampleone = d.ECGStream.ECG.ElementAt(1);
                    double timestamp = Convert.ToDouble(sampleone.timestamp);
                    // Samples start at entry 2. With 7 entries, the loop runs for i = 2 to 6 and
                    // writes five rows. With exactly 2 entries it writes none, although the first
                    // call has still written the header.
                    for (int i = 2; i < d.ECGStream.ECG.Count; i++)
                    {
                        var ecgsample = d.ECGStream.ECG.ElementAt(i);

                        // The Qoffset value is read for each sample only when the global flag is 1
                        // and the list is present.
                        if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                        {
                            if (d.ECGStream.QoffsetData != null)
                            {
                                // Offset i - 2: the sample at entry 2 uses QoffsetData[0]. With 7
                                // ECG entries this reads QoffsetData[0] to [4], so the list needs
                                // at least 5 entries or ElementAt throws.
                                var qoffset = d.ECGStream.QoffsetData.ElementAt(i-2);
                                QOffset = qoffset.Qoffset;
                            }
                        }

                        if (CommonLogSystem.ECGFilterType != (int)ADPDAppStateName.Raw_Data) //filtered data enabled
                        {
                            if (d.ECGStream.FilteredData != null)
                            {
                                // Offset i - 1: the sample at entry 2 uses FilteredData[1]. With 7
                                // ECG entries this reads indices 1 to 5, so the list needs at
                                // least 6 entries.
                                var adpdSlotA_FilterData = d.ECGStream.FilteredData.ElementAt(i - 1);
                                FilterData = adpdSlotA_FilterData.ECG_FilteredData;
                            }
                        }

                        if (CommonLogSystem.ECGUnitType != (int)ADPDAppStateName.Raw_Count) //Unit TYpe enabled
                        {
                            if (d.ECGStream.UnitData != null)
                            {
                                // Same i - 1 offset as the filtered data, so with 7 ECG entries
                                // UnitData also needs at least 6 entries.
                                var adpdSlotA_UnitData = d.ECGStream.UnitData.ElementAt(i - 1);
                                UnitData = adpdSlotA_UnitData.ECG_UnitData;
                            }
                        }

                        // A previous timestamp of 0 means no earlier sample on this slot, so the
                        // very first row skips the gap and loss steps.
                        if (adpdSlotA_PrevTS != 0)
                        {
                            // For the first sample of a packet, this is the time since the
                            // previous packet. For the other samples it is 0, because by then
                            // adpdSlotA_PrevTS already equals timestamp.
                            ts_diff_adpd_slotA = timestamp - adpdSlotA_PrevTS;

                            // Within a packet, index equals adpdA_PrevPacket, which gives 0.
                            // Across packets, seqno 120 after 117 gives 3.
                            adpdPacketDiff = index - adpdA_PrevPacket;
                            if (adpdPacketDiff > 1)
                            {
                                // A gap of 3 adds 2 lost packets (118 and 119). A smaller or equal
                                // seqno, as with a repeated packet or a counter that starts again,
                                // adds nothing.
                                adpdSlotA_Packetlost += (adpdPacketDiff - 1);
                            }
                        }

                        // Called for every sample with the packet timestamp and slot A's latest
                        // gap.
                        Common_Packetstructer.TickCalculation(timestamp, ts_diff_adpd_slotA);
                        // Goes in the first column of each row. Because timestamp is fixed for the
                        // whole packet, every row of one packet gets the same value.
                        epoch_delta_time = ParseM2M2headerClass.GetEpochDeltaTime(timestamp);

                        // The row layout is chosen by the same three settings as the header, with
                        // the columns in the same order.
                        if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                        {
                            if (CommonLogSystem.ECGFilterType != (int)ADPDAppStateName.Raw_Data) //filtered data enabled
                            {
                                if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                                {
                                    // Five values: delta time, raw value, filtered value, QOffset,
                                    // HR.
                                    ADPDCL1_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4,epoch_delta_time, ecgsample.ECG_RawData, FilterData, QOffset, ecgsample.HR);
                                }
                                else
                                {
                                    // Six values, with the unit value placed between the filtered
                                    // value and QOffset.
                                    ADPDCL1_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_5, epoch_delta_time, ecgsample.ECG_RawData, FilterData, UnitData , QOffset, ecgsample.HR);
                                }
                            }
                            else //Filtered data disabled
                            {
                                if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                                {
                                    // Four values: delta time, raw value, QOffset, HR.
                                    ADPDCL1_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_3, epoch_delta_time, ecgsample.ECG_RawData, QOffset, ecgsample.HR);
                                }
                                else
                                {
                                    // Five values, with the unit value before QOffset.
                                    ADPDCL1_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, epoch_delta_time, ecgsample.ECG_RawData, UnitData, QOffset, ecgsample.HR);
                                }
                            }
                        }
                        else //Qoffset value Disabled
                        {
                            if (CommonLogSystem.ECGFilterType != (int)ADPDAppStateName.Raw_Data) //filtered data enabled
                            {
                                if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                                {
                                    // Qoffset off, filter on, raw counts: four values.
                                    ADPDCL1_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_3, epoch_delta_time, ecgsample.ECG_RawData, FilterData, ecgsample.HR);
                                }
                                else
                                {
                                    // Qoffset off, filter on, with a unit: five values.
                                    ADPDCL1_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, epoch_delta_time, ecgsample.ECG_RawData, FilterData, UnitData, ecgsample.HR);
                                }
                            }
                            else //Filtered data disabled
                            {
                                if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                                {
                                    // Qoffset off, no filter, raw counts: three values.
                                    ADPDCL1_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_2, epoch_delta_time, ecgsample.ECG_RawData, ecgsample.HR);
                                }
                                else
                                {
                                    // Qoffset off, no filter, with a unit: four values, with the
                                    // unit value before HR.
                                    ADPDCL1_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_3, epoch_delta_time, ecgsample.ECG_RawData, UnitData, ecgsample.HR);
                                }
                            }
                        }
                        // Updated after each row, so only the first sample of the next packet sees
                        // a different timestamp and seqno.
                        adpdSlotA_PrevTS = timestamp;
                        adpdA_PrevPacket = index;
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is printed. The failing line and the stack trace are
                // not kept.
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Writes the two preamble lines at the top of each new CSV file. The first holds the local
        /// date, time and time-zone value; the second holds the epoch value.
        /// ParseM2M2headerClass.datetime, epochdatetime and DisassemblePacket.G_Timezone are read
        /// as they stand at the moment the file opens.
        /// </summary>
        public void DataTimeWriter(Common_Packetstructer.PacketInformation DateTime_Info)
        {
            // "dd-MMM-yy" gives a two-digit day, an abbreviated month name and a two-digit year.
            // "hh:mm:ss tt" gives a 12-hour time with the AM/PM designator. Both are formatted
            // under the current culture.
            DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4,"Local: ", ParseM2M2headerClass.datetime.ToString("dd-MMM-yy"), ParseM2M2headerClass.datetime.ToString("hh:mm:ss tt"), "tz_sec ", DisassemblePacket.G_Timezone);
            // The epoch value is written with its default ToString, after the "Linux Epoch (ms): "
            // label.
            DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1,"Linux Epoch (ms): ", ParseM2M2headerClass.epochdatetime.ToString());
        }

        #region ADPD stream sloats

        /// <summary>
        /// File-name prefix for slot A. The dispatcher also copies it into Packet_name for Source
        /// "1".
        /// </summary>
        string Packet_nameA = "ECGAppStream_SlotA";
        string Packet_name1 = "ECGAppStream";
        /// <summary>
        /// Channel-1 first-call flag for slot A. Parse_ADPDCLAppStream and Parse_ADPDCLAppStream1
        /// share it, so only one of them writes a header into ADPDCL1_Info.
        /// </summary>
        public bool is_adpdcl_initial = true;
        /// <summary>
        /// Channel-2 first-call flag for slot A, used only by Parse_ADPDCLAppStream1.
        /// </summary>
        public bool is_adpdcl_initial1 = true;
        /// <summary>
        /// Writer holder for slot A, channel 1. FileCsvWrite is assigned when the file opens.
        /// </summary>
        public Common_Packetstructer.PacketInformation ADPDCL1_Info = new Common_Packetstructer.PacketInformation();
        /// <summary>
        /// Writer holder for slot A, channel 2, filled by Parse_ADPDCLAppStream1.
        /// </summary>
        public Common_Packetstructer.PacketInformation ADPDCL1a_Info = new Common_Packetstructer.PacketInformation();
        /// <summary>
        /// Slot A handler that, unlike Parse_ADPDCLAppStream, also writes channel 2 into its own
        /// file. It has no try/catch, so bad input throws to its caller. Headers and rows use
        /// literal comma-separated format strings, and only two filter types get a label.
        /// </summary>
        public void Parse_ADPDCLAppStream1(string p_jsonline, string output_csv_path)
        {
            var d = JsonConvert.DeserializeObject<RootObject_ECGInfo>(p_jsonline);
            // The channel comes from entry 1. This fails the same way on a list with fewer than
            // two entries.
            var sampleone = d.ECGStream.ECG.ElementAt(1);
            //Declaring the nullable variable

            System.Nullable<double> QOffset_ch2 = 0;
            // Reset to 0 on every call. Within the call they keep the last value read.
            System.Nullable<double> QOffset = 0;
            System.Nullable<double> FilterData = 0;
            System.Nullable<double> UnitData = 0;
            System.Nullable<double> epoch_delta_time = 0;
            // Channel 1 goes to ADPDCL1_Info and channel 2 to ADPDCL1a_Info. Any other channel
            // number writes nothing.
            if (sampleone.Channel_num == 1) //Read Channel1
            {
                if (is_adpdcl_initial == true)
                {
                    // Slot A (index 0), the same flag Parse_ADPDCLAppStream sets.
                    slot_check[0] = true;
                    is_adpdcl_initial = false;
                    // Packet_nameA is used directly here, giving ECGAppStream_SlotAChannel1, the
                    // same name Parse_ADPDCLAppStream builds for Source "1".
                    ADPDCL1_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameA + "Channel1");
                    DataTimeWriter(ADPDCL1_Info);
                    ADPDCL1_Info.FileCsvWrite.WriteLine("{0},{1}", "", "SLOT A");
                    ADPDCL1_Info.FileCsvWrite.WriteLine("{0},{1}", "", "Ch1");

                    // Only MA and Delay set a label. For any other filter type, the header shows
                    // whatever filterName already holds from an earlier slot.
                    switch (CommonLogSystem.ECGFilterType)
                    {
                        case (int)ADPDAppStateName.Moving_Average_Data:
                            filterName = "Filtered Data(MA)";
                            break;
                        case (int)ADPDAppStateName.Slow_Signal_Data:
                            filterName = "Filtered Data(Delay)";
                            break;
                    }

                    // Same unit-label rule as Parse_ADPDCLAppStream: "Count" or "microVolt",
                    // otherwise the earlier text.
                    if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                    {
                        unitName = "Count";
                    }
                    else if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Unit_MicroVolt)
                    {
                        unitName = "microVolt";
                    }

                    // Same eight layouts and column counts as Parse_ADPDCLAppStream, written with
                    // explicit format strings.
                    if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                    {
                        if (CommonLogSystem.ECGFilterType != (int)ADPDAppStateName.Raw_Data) //filtered data enabled
                        {
                            if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            {
                                ADPDCL1_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", "Epoch Delta TS", "ECG RawData", filterName, "QOffset", "HR");
                            }
                            else
                            {
                                ADPDCL1_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4},{5}", "Epoch Delta TS", "ECG RawData", filterName, unitName, "QOffset", "HR");
                            }
                        }
                        else 
                        {
                            if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            {
                                ADPDCL1_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", "Epoch Delta TS", "ECG RawData", "QOffset", "HR");
                            }
                            else
                            {
                                ADPDCL1_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", "Epoch Delta TS", "ECG RawData", unitName, "QOffset", "HR");
                            }
                        }
                    }
                    else
                    {
                        if (CommonLogSystem.ECGFilterType != (int)ADPDAppStateName.Raw_Data) //filtered data enabled
                        {
                            if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            {
                                ADPDCL1_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", "Epoch Delta TS", "ECG RawData", filterName, "HR");
                            }
                            else
                            {
                                ADPDCL1_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", "Epoch Delta TS", "ECG RawData", filterName, unitName, "HR");
                            }
                        }
                        else
                        {
                            if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            {
                                ADPDCL1_Info.FileCsvWrite.WriteLine("{0},{1},{2}", "Epoch Delta TS", "ECG RawData", "HR");
                            }
                            else
                            {
                                ADPDCL1_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", "Epoch Delta TS", "ECG RawData", unitName, "HR");
                            }

                        }
                    }


                }


                // Example: an entry-0 seqno of "7" and an entry-1 timestamp of 5000.5 are shared
                // by every row of this packet.
                sampleone = d.ECGStream.ECG.ElementAt(0);
                int index = Convert.ToInt32(sampleone.seqno);
                sampleone = d.ECGStream.ECG.ElementAt(1);
                double timestamp = Convert.ToDouble(sampleone.timestamp);
                // One row per entry from index 2 onward.
                for (int i = 2; i < d.ECGStream.ECG.Count; i++)
                {
                    var ecgsample = d.ECGStream.ECG.ElementAt(i);

                    if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                    {
                        if (d.ECGStream.QoffsetData != null)
                        {
                            // Offset i - 2, as in Parse_ADPDCLAppStream.
                            var qoffset = d.ECGStream.QoffsetData.ElementAt(i - 2);
                            QOffset = qoffset.Qoffset;
                        }
                    }

                    if (CommonLogSystem.ECGFilterType != (int)ADPDAppStateName.Raw_Data) //filtered data enabled
                    {
                        if (d.ECGStream.FilteredData != null)
                        {
                            // Offset i - 1: for 4 samples (6 entries) this reads FilteredData[1]
                            // to [4].
                            var adpdSlotA_FilterData = d.ECGStream.FilteredData.ElementAt(i - 1);
                            FilterData = adpdSlotA_FilterData.ECG_FilteredData;
                        }
                    }

                    if (CommonLogSystem.ECGUnitType != (int)ADPDAppStateName.Raw_Count) //Unit TYpe enabled
                    {
                        if (d.ECGStream.UnitData != null)
                        {
                            var adpdSlotA_UnitData = d.ECGStream.UnitData.ElementAt(i - 1);
                            UnitData = adpdSlotA_UnitData.ECG_UnitData;
                        }
                    }

                    // Slot A's channel-1 previous timestamp, the same field Parse_ADPDCLAppStream
                    // updates.
                    if (adpdSlotA_PrevTS != 0)
                    {
                        ts_diff_adpd_slotA = timestamp - adpdSlotA_PrevTS;

                        // This shares adpdA_PrevPacket with Parse_ADPDCLAppStream, so mixing the
                        // two methods on one instance counts losses over their combined sequence.
                        adpdPacketDiff = index - adpdA_PrevPacket;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotA_Packetlost += (adpdPacketDiff - 1);
                        }
                    }

                    // Called per sample with slot A's channel-1 gap.
                    Common_Packetstructer.TickCalculation(timestamp, ts_diff_adpd_slotA);
                    epoch_delta_time = ParseM2M2headerClass.GetEpochDeltaTime(timestamp);

                    // The row branches mirror the header branches above, in the same column order.
                    if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                    {
                        if (CommonLogSystem.ECGFilterType != (int)ADPDAppStateName.Raw_Data) //filtered data enabled
                        {
                            if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            {
                                ADPDCL1_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", epoch_delta_time, ecgsample.ECG_RawData, FilterData, QOffset, ecgsample.HR);
                            }
                            else
                            {
                                ADPDCL1_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4},{5}", epoch_delta_time, ecgsample.ECG_RawData, FilterData, UnitData, QOffset, ecgsample.HR);
                            }
                        }
                        else //Filtered data disabled
                        {
                            if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            {
                                ADPDCL1_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", epoch_delta_time, ecgsample.ECG_RawData, QOffset, ecgsample.HR);
                            }
                            else
                            {
                                ADPDCL1_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", epoch_delta_time, ecgsample.ECG_RawData, UnitData, QOffset, ecgsample.HR);
                            }
                        }
                    }
                    else //Qoffset value Disabled
                    {
                        if (CommonLogSystem.ECGFilterType != (int)ADPDAppStateName.Raw_Data) //filtered data enabled
                        {
                            if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            {
                                ADPDCL1_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", epoch_delta_time, ecgsample.ECG_RawData, FilterData, ecgsample.HR);
                            }
                            else
                            {
                                ADPDCL1_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", epoch_delta_time, ecgsample.ECG_RawData, FilterData, UnitData, ecgsample.HR);
                            }
                        }
                        else //Filtered data disabled
                        {
                            if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            {
                                ADPDCL1_Info.FileCsvWrite.WriteLine("{0},{1},{2}", epoch_delta_time, ecgsample.ECG_RawData, ecgsample.HR);
                            }
                            else
                            {
                                ADPDCL1_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", epoch_delta_time, ecgsample.ECG_RawData, UnitData, ecgsample.HR);
                            }
                        }
                    }
                    // Stored after every row, as in Parse_ADPDCLAppStream.
                    adpdSlotA_PrevTS = timestamp;
                    adpdA_PrevPacket = index;
                }
            }
            else
            {
                // Channel 2 writes to its own file, with its own header and loss counters. The
                // filter and unit settings are not used on this path.
                if (sampleone.Channel_num == 2) //Read Channel2
                {
                    // First channel-2 line for slot A on this instance.
                    if (is_adpdcl_initial1 == true)
                    {
                        // Index 0 in the channel-2 array, for slot A.
                        channel2_check[0] = true;
                        is_adpdcl_initial1 = false;
                        // Gives ECGAppStream_SlotAChannel2.
                        ADPDCL1a_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameA + "Channel2");
                        DataTimeWriter(ADPDCL1a_Info);
                        ADPDCL1a_Info.FileCsvWrite.WriteLine("{0},{1}", "", "SLOT A");
                        ADPDCL1a_Info.FileCsvWrite.WriteLine("{0},{1}", "", "Ch2");

                        // The channel-2 header ignores the filter and unit settings: five columns
                        // with Qoffset on, three without.
                        if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                        {
                            ADPDCL1a_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", "Epoch Delta TS", "D2", "S2", "QOffsetD2", "QOffsetS2");
                        }
                        else
                        {
                            ADPDCL1a_Info.FileCsvWrite.WriteLine("{0},{1},{2}", "Epoch Delta TS", "D2", "S2");
                        }
                    }

                    // Packet seqno and timestamp, read the same way as for channel 1.
                    sampleone = d.ECGStream.ECG.ElementAt(0);
                    int index = Convert.ToInt32(sampleone.seqno);
                    sampleone = d.ECGStream.ECG.ElementAt(1);
                    double timestamp = Convert.ToDouble(sampleone.timestamp);
                    // Samples start at entry 2, as on channel 1.
                    for (int i = 2; i < d.ECGStream.ECG.Count; i++)
                    {
                        if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                        {
                            if (d.ECGStream.QoffsetData != null)
                            {
                                var qoffset = d.ECGStream.QoffsetData.ElementAt(i - 2);
                            }
                        }

                        var ecgsample = d.ECGStream.ECG.ElementAt(i);

                        // Uses the channel-2 previous timestamp, so channel-1 traffic on slot A
                        // does not affect this gap.
                        if (adpdSlotA_PrevTS_Ch2 != 0)
                        {
                            ts_diff_adpd_slotA_Ch2 = timestamp - adpdSlotA_PrevTS_Ch2;

                            // Example: a channel-2 seqno of 30 after 26 gives a diff of 4 and adds
                            // 3 to adpdSlotA_Packetlost_Ch2.
                            adpdPacketDiff = index - adpdA_PrevPacket_Ch2;
                            if (adpdPacketDiff > 1)
                            {
                                adpdSlotA_Packetlost_Ch2 += (adpdPacketDiff - 1);
                            }
                        }

                        // Called per sample with slot A's channel-2 gap.
                        Common_Packetstructer.TickCalculation(timestamp, ts_diff_adpd_slotA_Ch2);
                        epoch_delta_time = ParseM2M2headerClass.GetEpochDeltaTime(timestamp);

                        // Row values by position: delta time, raw value, HR, then QOffset_ch2 and
                        // QOffset when Qoffset is on.
                        if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                        {
                            ADPDCL1a_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", epoch_delta_time, ecgsample.ECG_RawData, ecgsample.HR, QOffset_ch2, QOffset);
                        }
                        else
                        {
                            ADPDCL1a_Info.FileCsvWrite.WriteLine("{0},{1},{2}", epoch_delta_time, ecgsample.ECG_RawData, ecgsample.HR);
                        }
                        // Stored after each row, so only the next packet's first sample shows a
                        // gap.
                        adpdSlotA_PrevTS_Ch2 = timestamp;
                        adpdA_PrevPacket_Ch2 = index;
                    }
                }
            }
        }

        /// <summary>
        /// File-name prefix for slot B. "Channel1" or "Channel2" is appended when each file opens.
        /// </summary>
        string Packet_nameB = "ECGAppStream_SlotB";
        string Packet_name2 = "ECGAppStream";
        /// <summary>
        /// Cleared when the slot B channel-1 file opens. While it is true, the next channel-1 line
        /// writes the preamble and header.
        /// </summary>
        public bool is_adpdcl_initial2 = true;
        /// <summary>
        /// Same flag, for the slot B channel-2 file.
        /// </summary>
        public bool is_adpdcl_initial2a = true;
        /// <summary>
        /// Holds the slot B channel-1 writer once it is opened.
        /// </summary>
        public Common_Packetstructer.PacketInformation ADPDCL2_Info = new Common_Packetstructer.PacketInformation();
        /// <summary>
        /// Holds the slot B channel-2 writer once it is opened.
        /// </summary>
        public Common_Packetstructer.PacketInformation ADPDCL2a_Info = new Common_Packetstructer.PacketInformation();
        /// <summary>
        /// Handles Source "2". Channel-1 rows go to ADPDCL2_Info and channel-2 rows to
        /// ADPDCL2a_Info, and each file is opened and headed on its first line. Loss tracking uses
        /// the slot B fields. There is no try/catch, so a short list or bad JSON throws back
        /// through Parse_ECGADPDCLAppStream.
        /// </summary>
        public void Parse_ADPDCLAppStream2(string p_jsonline, string output_csv_path)
        {
            var d = JsonConvert.DeserializeObject<RootObject_ECGInfo>(p_jsonline);
            // Entry 1 decides the channel. A line with only one entry throws here, before any file
            // is touched.
            var sampleone = d.ECGStream.ECG.ElementAt(1);
            //Declaring the nullable variable

            System.Nullable<double> QOffset_ch2 = 0;
            // These start at 0 on each call and keep the last value read. A null list leaves its
            // column at 0.
            System.Nullable<double> QOffset = 0;
            System.Nullable<double> FilterData = 0;
            System.Nullable<double> UnitData = 0;
            System.Nullable<double> epoch_delta_time = 0;
            // Channel-1 branch. Channel 2 is handled in the else part, and any other channel
            // number writes nothing.
            if (sampleone.Channel_num == 1) //Read Channel1
            {
                if (is_adpdcl_initial2 == true)
                {
                    // Index 1 stands for slot B.
                    slot_check[1] = true;
                    is_adpdcl_initial2 = false;
                    // Opened as ECGAppStream_SlotBChannel1, whatever Packet_name the dispatcher
                    // set.
                    ADPDCL2_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameB + "Channel1");
                    DataTimeWriter(ADPDCL2_Info);
                    ADPDCL2_Info.FileCsvWrite.WriteLine("{0},{1}", "", "SLOT B");
                    ADPDCL2_Info.FileCsvWrite.WriteLine("{0},{1}", "", "Ch1");

                    // Only two filter types get a label here. Other types keep the label that an
                    // earlier slot left in the shared field.
                    switch (CommonLogSystem.ECGFilterType)
                    {
                        case (int)ADPDAppStateName.Moving_Average_Data:
                            filterName = "Filtered Data(MA)";
                            break;
                        case (int)ADPDAppStateName.Slow_Signal_Data:
                            filterName = "Filtered Data(Delay)";
                            break;
                    }

                    // unitName is shared with every slot and changes only for these two unit
                    // types.
                    if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                    {
                        unitName = "Count";
                    }
                    else if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Unit_MicroVolt)
                    {
                        unitName = "microVolt";
                    }

                    // With Qoffset on, this single five-column header is used whatever the filter
                    // and unit settings, matching the Qoffset row written below.
                    if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                    {
                        ADPDCL2_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", "Epoch Delta TS", "D1", "S1", "QOffsetD1", "QOffsetS1");
                    }
                    else if (CommonLogSystem.ECGFilterType != (int)ADPDAppStateName.Raw_Data) //filtered data enabled
                    {
                        // Filter on: four columns with raw counts, five with a unit, with the unit
                        // after the filter label.
                        if(CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            ADPDCL2_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", "Epoch Delta TS", "ECG RawData", filterName, "HR");
                        else
                            ADPDCL2_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", "Epoch Delta TS", "ECG RawData", filterName, unitName, "HR");
                    }
                    else
                    {
                        // No filter: three columns with raw counts, four with a unit.
                        if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            ADPDCL2_Info.FileCsvWrite.WriteLine("{0},{1},{2}", "Epoch Delta TS", "ECG RawData", "HR");
                        else
                            ADPDCL2_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", "Epoch Delta TS", "ECG RawData", unitName, "HR");
                    }
                        
                }


                // Entry 0 gives the packet seqno and entry 1 the packet timestamp. Every sample
                // row of this packet shares them.
                sampleone = d.ECGStream.ECG.ElementAt(0);
                int index = Convert.ToInt32(sampleone.seqno);
                sampleone = d.ECGStream.ECG.ElementAt(1);
                double timestamp = Convert.ToDouble(sampleone.timestamp);
                // One row per entry from index 2 onward, so a packet of 10 entries writes 8 rows.
                for (int i = 2; i < d.ECGStream.ECG.Count; i++)
                {
                    if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                    {
                        if (d.ECGStream.QoffsetData != null)
                        {
                            // QoffsetData[i - 2]: the sample at entry 2 takes QoffsetData[0].
                            var qoffset = d.ECGStream.QoffsetData.ElementAt(i - 2);
                            QOffset = qoffset.Qoffset;
                        }
                    }

                    if (CommonLogSystem.ECGFilterType != (int)ADPDAppStateName.Raw_Data) //filtered data enabled
                    {
                        if (d.ECGStream.FilteredData != null)
                        {
                            // FilteredData[i - 1]: the sample at entry 2 takes FilteredData[1], so
                            // 8 samples need 9 list entries.
                            var adpdSlotA_FilterData = d.ECGStream.FilteredData.ElementAt(i - 1);
                            FilterData = adpdSlotA_FilterData.ECG_FilteredData;
                        }
                    }


                    if (CommonLogSystem.ECGUnitType != (int)ADPDAppStateName.Raw_Count) //Unit TYpe enabled
                    {
                        if (d.ECGStream.UnitData != null)
                        {
                            // UnitData is read with the same i - 1 offset.
                            var adpdSlotA_UnitData = d.ECGStream.UnitData.ElementAt(i - 1);
                            UnitData = adpdSlotA_UnitData.ECG_UnitData;
                        }
                    }

                    var ecgsample = d.ECGStream.ECG.ElementAt(i);

                    // Skipped until slot B channel 1 has a nonzero previous timestamp, which means
                    // for the very first sample.
                    if (adpdSlotB_PrevTS != 0)
                    {
                        // Nonzero only for the first sample of a new packet. Later samples in the
                        // same packet give 0.
                        ts_diff_adpd_slotB = timestamp - adpdSlotB_PrevTS;

                        // Example: a previous slot B seqno of 200 and a new one of 201 gives a
                        // diff of 1, so nothing is lost. If the new one is 204, the diff is 4 and
                        // 3 are added.
                        adpdPacketDiff = index - adpdB_PrevPacket;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotB_Packetlost += (adpdPacketDiff - 1);
                        }
                    }

                    // Called per sample with the packet timestamp and slot B's gap.
                    Common_Packetstructer.TickCalculation(timestamp, ts_diff_adpd_slotB);
                    // Same value for every row of the packet, because timestamp is read once.
                    epoch_delta_time = ParseM2M2headerClass.GetEpochDeltaTime(timestamp);
                    // The row layout follows the same branches as the header: Qoffset first, then
                    // filter, then plain raw.
                    if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                    {
                        // Five values in header position: delta time, raw value, HR, QOffset_ch2,
                        // QOffset.
                        ADPDCL2_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", epoch_delta_time, ecgsample.ECG_RawData, ecgsample.HR, QOffset_ch2, QOffset);
                    }
                    else if (CommonLogSystem.ECGFilterType != (int)ADPDAppStateName.Raw_Data) //filtered data enabled
                    {
                        // Filter on: FilterData follows the raw value, and with a unit, UnitData
                        // comes before HR.
                        if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            ADPDCL2_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", epoch_delta_time, ecgsample.ECG_RawData, FilterData, ecgsample.HR);
                        else
                            ADPDCL2_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", epoch_delta_time, ecgsample.ECG_RawData, FilterData, UnitData, ecgsample.HR);
                    }
                    else
                    {
                        // No filter: raw value and HR, with UnitData between them when a unit is
                        // selected.
                        if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            ADPDCL2_Info.FileCsvWrite.WriteLine("{0},{1},{2}", epoch_delta_time, ecgsample.ECG_RawData, ecgsample.HR);
                        else
                            ADPDCL2_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", epoch_delta_time, ecgsample.ECG_RawData, UnitData, ecgsample.HR);
                    }
                    // Stored after every row. Only the first sample of the next packet differs
                    // from these values.
                    adpdSlotB_PrevTS = timestamp;
                    adpdB_PrevPacket = index;
                }
            }
            else
            {
                // Channel 2 writes to its own file, with its own header and loss counters. The
                // filter and unit settings are not used.
                if (sampleone.Channel_num == 2) //Read Channel2
                {
                    if (is_adpdcl_initial2a == true)
                    {
                        // Index 1 again, in the channel-2 array.
                        channel2_check[1] = true;
                        is_adpdcl_initial2a = false;
                        // Gives ECGAppStream_SlotBChannel2.
                        ADPDCL2a_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameB + "Channel2");
                        DataTimeWriter(ADPDCL2a_Info);
                        ADPDCL2a_Info.FileCsvWrite.WriteLine("{0},{1}", "", "SLOT B");
                        ADPDCL2a_Info.FileCsvWrite.WriteLine("{0},{1}", "", "Ch2");

                        // Five header columns with Qoffset on, three without. The rows below
                        // follow the same flag.
                        if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                        {
                            ADPDCL2a_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", "Epoch Delta TS", "D2", "S2", "QOffsetD2", "QOffsetS2");
                        }
                        else
                        {
                            ADPDCL2a_Info.FileCsvWrite.WriteLine("{0},{1},{2}", "Epoch Delta TS", "D2", "S2");
                        }
                    }
                    // Packet seqno and timestamp, read the same way as for channel 1.
                    sampleone = d.ECGStream.ECG.ElementAt(0);
                    int index = Convert.ToInt32(sampleone.seqno);
                    sampleone = d.ECGStream.ECG.ElementAt(1);
                    double timestamp = Convert.ToDouble(sampleone.timestamp);
                    // One row per sample entry, starting at entry 2.
                    for (int i = 2; i < d.ECGStream.ECG.Count; i++)
                    {
                        if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                        {
                            if (d.ECGStream.QoffsetData != null)
                            {
                                var qoffset = d.ECGStream.QoffsetData.ElementAt(i - 2);
                            }
                        }
                        var ecgsample = d.ECGStream.ECG.ElementAt(i);

                        // Uses the channel-2 previous timestamp, so channel-1 lines for slot B do
                        // not change this gap.
                        if (adpdSlotB_PrevTS_Ch2 != 0)
                        {
                            ts_diff_adpd_slotB_Ch2 = timestamp - adpdSlotB_PrevTS_Ch2;

                            // Example: a channel-2 seqno of 52 after 50 adds 1 to
                            // adpdSlotB_Packetlost_Ch2.
                            adpdPacketDiff = index - adpdB_PrevPacket_Ch2;
                            if (adpdPacketDiff > 1)
                            {
                                adpdSlotB_Packetlost_Ch2 += (adpdPacketDiff - 1);
                            }
                        }

                        // Called per sample with slot B's channel-2 gap.
                        Common_Packetstructer.TickCalculation(timestamp, ts_diff_adpd_slotB_Ch2);
                        epoch_delta_time = ParseM2M2headerClass.GetEpochDeltaTime(timestamp);

                        // Qoffset on: delta time, raw value, HR and both Qoffset locals. Qoffset
                        // off: the first three only.
                        if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                        {
                            ADPDCL2a_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", epoch_delta_time, ecgsample.ECG_RawData, ecgsample.HR, QOffset_ch2, QOffset);
                        }
                        else
                        {
                            ADPDCL2a_Info.FileCsvWrite.WriteLine("{0},{1},{2}", epoch_delta_time, ecgsample.ECG_RawData, ecgsample.HR);
                        }
                        // Saved per row, as on channel 1.
                        adpdSlotB_PrevTS_Ch2 = timestamp;
                        adpdB_PrevPacket_Ch2 = index;
                    }
                }
            }
        }




        /// <summary>
        /// File-name prefix for slot C. The handler appends the channel suffix.
        /// </summary>
        string Packet_nameC = "ECGAppStream_SlotC";
        string Packet_name3 = "ECGAppStream";
        /// <summary>
        /// First-call flag for the slot C channel-1 file.
        /// </summary>
        public bool is_adpdcl_initial3 = true;
        /// <summary>
        /// First-call flag for the slot C channel-2 file.
        /// </summary>
        public bool is_adpdcl_initial3a = true;
        /// <summary>
        /// Holds the slot C channel-1 writer.
        /// </summary>
        public Common_Packetstructer.PacketInformation ADPDCL3_Info = new Common_Packetstructer.PacketInformation();
        /// <summary>
        /// Holds the slot C channel-2 writer.
        /// </summary>
        public Common_Packetstructer.PacketInformation ADPDCL3a_Info = new Common_Packetstructer.PacketInformation();
        /// <summary>
        /// Handles Source "3" and follows the same steps as the slot B handler, with the slot C
        /// file prefix, flags, writers and loss counters. Channel 1 and channel 2 each get their
        /// own file, header and counters.
        /// </summary>
        public void Parse_ADPDCLAppStream3(string p_jsonline, string output_csv_path)
        {
            // Parsed again from the raw text. An exception here or below is not caught in this
            // method.
            var d = JsonConvert.DeserializeObject<RootObject_ECGInfo>(p_jsonline);
            // Entry 1 gives the channel. There must be at least two entries.
            var sampleone = d.ECGStream.ECG.ElementAt(1);
            //Declaring the nullable variable

            System.Nullable<double> QOffset_ch2 = 0;
            System.Nullable<double> QOffset = 0;
            System.Nullable<double> FilterData = 0;
            System.Nullable<double> UnitData = 0;
            System.Nullable<double> epoch_delta_time = 0;
            // Channel 1 handling. The else branch covers channel 2, and other channel numbers are
            // ignored.
            if (sampleone.Channel_num == 1) //Read Channel1
            {
                // Runs once per instance, on the first slot C channel-1 line.
                if (is_adpdcl_initial3 == true)
                {
                    // Index 2 stands for slot C.
                    slot_check[2] = true;
                    is_adpdcl_initial3 = false;
                    // Opened as ECGAppStream_SlotCChannel1.
                    ADPDCL3_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameC + "Channel1");
                    // Preamble first, then the slot and channel label rows.
                    DataTimeWriter(ADPDCL3_Info);
                    ADPDCL3_Info.FileCsvWrite.WriteLine("{0},{1}", "", "SLOT C");
                    ADPDCL3_Info.FileCsvWrite.WriteLine("{0},{1}", "", "Ch1");

                    // Band-pass, low-pass and biquad get no label of their own here; the shared
                    // field keeps its earlier text.
                    switch (CommonLogSystem.ECGFilterType)
                    {
                        case (int)ADPDAppStateName.Moving_Average_Data:
                            filterName = "Filtered Data(MA)";
                            break;
                        case (int)ADPDAppStateName.Slow_Signal_Data:
                            filterName = "Filtered Data(Delay)";
                            break;
                    }

                    // The unit label changes only for Raw_Count and Unit_MicroVolt.
                    if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                    {
                        unitName = "Count";
                    }
                    else if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Unit_MicroVolt)
                    {
                        unitName = "microVolt";
                    }

                    // With Qoffset on, this one header is used whatever the filter and unit
                    // settings.
                    if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                    {
                        ADPDCL3_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", "Epoch Delta TS", "D1", "S1", "QOffsetD1", "QOffsetS1");
                    }
                    else if (CommonLogSystem.ECGFilterType != (int)ADPDAppStateName.Raw_Data) //filtered data enabled
                    {
                        // Filter on without Qoffset: the filter label after ECG RawData, and the
                        // unit label too when a unit is selected.
                        if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            ADPDCL3_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", "Epoch Delta TS", "ECG RawData", filterName, "HR");
                        else
                            ADPDCL3_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", "Epoch Delta TS", "ECG RawData", filterName, unitName, "HR");
                    }
                    else
                    {
                        // Plain layout: three or four columns, depending on the unit type.
                        if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            ADPDCL3_Info.FileCsvWrite.WriteLine("{0},{1},{2}", "Epoch Delta TS", "ECG RawData", "HR");
                        else
                            ADPDCL3_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", "Epoch Delta TS", "ECG RawData", unitName, "HR");
                    }
                }


                // The packet seqno comes from entry 0.
                sampleone = d.ECGStream.ECG.ElementAt(0);
                // Example: "315" becomes 315 and is compared with adpdC_PrevPacket.
                int index = Convert.ToInt32(sampleone.seqno);
                sampleone = d.ECGStream.ECG.ElementAt(1);
                // The packet timestamp comes from entry 1 and is shared by every row.
                double timestamp = Convert.ToDouble(sampleone.timestamp);
                // Rows start at entry 2. A packet of 3 entries writes exactly one row.
                for (int i = 2; i < d.ECGStream.ECG.Count; i++)
                {
                    if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                    {
                        if (d.ECGStream.QoffsetData != null)
                        {
                            // The sample at entry i takes QoffsetData[i - 2].
                            var qoffset = d.ECGStream.QoffsetData.ElementAt(i - 2);
                            QOffset = qoffset.Qoffset;
                        }
                    }

                    if (CommonLogSystem.ECGFilterType != (int)ADPDAppStateName.Raw_Data) //filtered data enabled
                    {
                        if (d.ECGStream.FilteredData != null)
                        {
                            // The sample at entry i takes FilteredData[i - 1]. For a 3-entry
                            // packet that is FilteredData[1], so the list needs 2 entries.
                            var adpdSlotA_FilterData = d.ECGStream.FilteredData.ElementAt(i - 1);
                            FilterData = adpdSlotA_FilterData.ECG_FilteredData;
                        }
                    }


                    if (CommonLogSystem.ECGUnitType != (int)ADPDAppStateName.Raw_Count) //Unit TYpe enabled
                    {
                        if (d.ECGStream.UnitData != null)
                        {
                            // UnitData uses the i - 1 offset as well.
                            var adpdSlotA_UnitData = d.ECGStream.UnitData.ElementAt(i - 1);
                            UnitData = adpdSlotA_UnitData.ECG_UnitData;
                        }
                    }


                    var ecgsample = d.ECGStream.ECG.ElementAt(i);

                    // The loss check needs a previous slot C timestamp other than 0.
                    if (adpdSlotC_PrevTS != 0)
                    {
                        // The time since slot C's last packet, on the first sample of a packet; 0
                        // on the samples after it.
                        ts_diff_adpd_slotC = timestamp - adpdSlotC_PrevTS;

                        // Example: 315 after 312 gives 3, so 2 are added to the slot C count.
                        adpdPacketDiff = index - adpdC_PrevPacket;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotC_Packetlost += (adpdPacketDiff - 1);
                        }
                    }

                    // Called per sample with slot C's gap.
                    Common_Packetstructer.TickCalculation(timestamp, ts_diff_adpd_slotC);
                    epoch_delta_time = ParseM2M2headerClass.GetEpochDeltaTime(timestamp);
                    // The row branches repeat the header branches, so each row lines up with the
                    // header chosen on the first call.
                    if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                    {
                        // Qoffset row: HR comes third, then QOffset_ch2 and QOffset.
                        ADPDCL3_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", epoch_delta_time, ecgsample.ECG_RawData, ecgsample.HR, QOffset_ch2, QOffset);
                    }
                    else if (CommonLogSystem.ECGFilterType != (int)ADPDAppStateName.Raw_Data) //filtered data enabled
                    {
                        // Filter row: filtered value after the raw value, then the unit value if
                        // any, then HR.
                        if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            ADPDCL3_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", epoch_delta_time, ecgsample.ECG_RawData, FilterData, ecgsample.HR);
                        else
                            ADPDCL3_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", epoch_delta_time, ecgsample.ECG_RawData, FilterData, UnitData, ecgsample.HR);
                    }
                    else
                    {
                        // Plain row: raw value, optional unit value, HR.
                        if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            ADPDCL3_Info.FileCsvWrite.WriteLine("{0},{1},{2}", epoch_delta_time, ecgsample.ECG_RawData, ecgsample.HR);
                        else
                            ADPDCL3_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", epoch_delta_time, ecgsample.ECG_RawData, UnitData, ecgsample.HR);
                    }
                    // Stored after every row of the packet.
                    adpdSlotC_PrevTS = timestamp;
                    adpdC_PrevPacket = index;
                }
            }
            else
            {
                // Channel 2 of slot C: a separate file, header and loss counters.
                if (sampleone.Channel_num == 2) //Read Channel2
                {
                    // Runs once, on the first slot C channel-2 line.
                    if (is_adpdcl_initial3a == true)
                    {
                        // Index 2 in the channel-2 array.
                        channel2_check[2] = true;
                        is_adpdcl_initial3a = false;
                        // Opened as ECGAppStream_SlotCChannel2.
                        ADPDCL3a_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameC + "Channel2");
                        DataTimeWriter(ADPDCL3a_Info);
                        ADPDCL3a_Info.FileCsvWrite.WriteLine("{0},{1}", "", "SLOT C");
                        ADPDCL3a_Info.FileCsvWrite.WriteLine("{0},{1}", "", "Ch2");

                        // Five header columns with Qoffset on, three without, whatever the filter
                        // and unit settings.
                        if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                        {
                            ADPDCL3a_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", "Epoch Delta TS", "D2", "S2", "QOffsetD2", "QOffsetS2");
                        }
                        else
                        {
                            ADPDCL3a_Info.FileCsvWrite.WriteLine("{0},{1},{2}", "Epoch Delta TS", "D2", "S2");
                        }
                    }
                    // The packet seqno and timestamp are read again for this branch.
                    sampleone = d.ECGStream.ECG.ElementAt(0);
                    int index = Convert.ToInt32(sampleone.seqno);
                    sampleone = d.ECGStream.ECG.ElementAt(1);
                    double timestamp = Convert.ToDouble(sampleone.timestamp);
                    // One row per entry from index 2.
                    for (int i = 2; i < d.ECGStream.ECG.Count; i++)
                    {
                        if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                        {
                            if (d.ECGStream.QoffsetData != null)
                            {
                                var qoffset = d.ECGStream.QoffsetData.ElementAt(i - 2);
                            }
                        }

                        var ecgsample = d.ECGStream.ECG.ElementAt(i);

                        // The channel-2 check starts once slot C channel 2 has a previous
                        // timestamp.
                        if (adpdSlotC_PrevTS_Ch2 != 0)
                        {
                            // Same gap rule as on channel 1, computed from the channel-2 previous
                            // value.
                            ts_diff_adpd_slotC_Ch2 = timestamp - adpdSlotC_PrevTS_Ch2;

                            // Example: 9 after 5 gives 4, so 3 are added to
                            // adpdSlotC_Packetlost_Ch2.
                            adpdPacketDiff = index - adpdC_PrevPacket_Ch2;
                            if (adpdPacketDiff > 1)
                            {
                                adpdSlotC_Packetlost_Ch2 += (adpdPacketDiff - 1);
                            }
                        }

                        // Called per sample with slot C's channel-2 gap.
                        Common_Packetstructer.TickCalculation(timestamp, ts_diff_adpd_slotC_Ch2);
                        epoch_delta_time = ParseM2M2headerClass.GetEpochDeltaTime(timestamp);

                        // Qoffset on: five values. Qoffset off: delta time, raw value and HR.
                        if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                        {
                            ADPDCL3a_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", epoch_delta_time, ecgsample.ECG_RawData, ecgsample.HR, QOffset_ch2, QOffset);
                        }
                        else
                        {
                            ADPDCL3a_Info.FileCsvWrite.WriteLine("{0},{1},{2}", epoch_delta_time, ecgsample.ECG_RawData, ecgsample.HR);
                        }
                        // Saved after each row for the next packet's comparison.
                        adpdSlotC_PrevTS_Ch2 = timestamp;
                        adpdC_PrevPacket_Ch2 = index;
                    }
                }
            }
        }



        /// <summary>
        /// File-name prefix for slot D.
        /// </summary>
        string Packet_nameD = "ECGAppStream_SlotD";
        string Packet_name4 = "ECGAppStream";
        /// <summary>
        /// Starts true and is cleared once the slot D channel-1 file is opened, so its header is
        /// written only once per instance.
        /// </summary>
        public bool is_adpdcl_initial4 = true;
        /// <summary>
        /// Same role, for slot D channel 2.
        /// </summary>
        public bool is_adpdcl_initial4a = true;
        /// <summary>
        /// Holds the writer for slot D channel 1.
        /// </summary>
        public Common_Packetstructer.PacketInformation ADPDCL4_Info = new Common_Packetstructer.PacketInformation();
        /// <summary>
        /// Holds the writer for slot D channel 2.
        /// </summary>
        public Common_Packetstructer.PacketInformation ADPDCL4a_Info = new Common_Packetstructer.PacketInformation();
        /// <summary>
        /// Handles Source "4" with the slot D fields, following the same steps as the other slot
        /// handlers. It re-parses the line, picks a branch by the channel in entry 1, opens and
        /// heads that channel's file on first use, then writes one row per sample while updating
        /// slot D's gap and loss fields.
        /// </summary>
        public void Parse_ADPDCLAppStream4(string p_jsonline, string output_csv_path)
        {
            // No try/catch here, so a parse failure goes back to the dispatcher's caller.
            var d = JsonConvert.DeserializeObject<RootObject_ECGInfo>(p_jsonline);
            // A line needs at least two ECG entries to get past this point.
            var sampleone = d.ECGStream.ECG.ElementAt(1);
            //Declaring the nullable variable

            System.Nullable<double> QOffset_ch2 = 0;
            System.Nullable<double> QOffset = 0;
            System.Nullable<double> FilterData = 0;
            System.Nullable<double> UnitData = 0;
            System.Nullable<double> epoch_delta_time = 0;
            // Channel-1 rows for slot D.
            if (sampleone.Channel_num == 1) //Read Channel1
            {
                // First slot D channel-1 line on this instance.
                if (is_adpdcl_initial4 == true)
                {
                    // Index 3 stands for slot D.
                    slot_check[3] = true;
                    is_adpdcl_initial4 = false;
                    // Opened as ECGAppStream_SlotDChannel1.
                    ADPDCL4_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameD + "Channel1");
                    // The preamble comes before the label rows.
                    DataTimeWriter(ADPDCL4_Info);
                    ADPDCL4_Info.FileCsvWrite.WriteLine("{0},{1}", "", "SLOT D");
                    ADPDCL4_Info.FileCsvWrite.WriteLine("{0},{1}", "", "Ch1");

                    // Only MA and Delay rename the shared filter label.
                    switch (CommonLogSystem.ECGFilterType)
                    {
                        case (int)ADPDAppStateName.Moving_Average_Data:
                            filterName = "Filtered Data(MA)";
                            break;
                        case (int)ADPDAppStateName.Slow_Signal_Data:
                            filterName = "Filtered Data(Delay)";
                            break;
                    }

                    // Same unit-label rule as the other slots.
                    if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                    {
                        unitName = "Count";
                    }
                    else if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Unit_MicroVolt)
                    {
                        unitName = "microVolt";
                    }

                    // With Qoffset on, one fixed five-column header is written.
                    if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                    {
                        ADPDCL4_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", "Epoch Delta TS", "D1", "S1", "QOffsetD1", "QOffsetS1");
                    }
                    else if (CommonLogSystem.ECGFilterType != (int)ADPDAppStateName.Raw_Data) //filtered data enabled
                    {
                        // Filter on, Qoffset off: four or five columns, depending on the unit
                        // type.
                        if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            ADPDCL4_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", "Epoch Delta TS", "ECG RawData", filterName, "HR");
                        else
                            ADPDCL4_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", "Epoch Delta TS", "ECG RawData", filterName, unitName, "HR");
                    }
                    else
                    {
                        // Neither filter nor Qoffset: three or four columns.
                        if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            ADPDCL4_Info.FileCsvWrite.WriteLine("{0},{1},{2}", "Epoch Delta TS", "ECG RawData", "HR");
                        else
                            ADPDCL4_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", "Epoch Delta TS", "ECG RawData", unitName, "HR");
                    }
                }


                // Entry 0's seqno identifies the packet.
                sampleone = d.ECGStream.ECG.ElementAt(0);
                // Example: "1000" becomes 1000.
                int index = Convert.ToInt32(sampleone.seqno);
                sampleone = d.ECGStream.ECG.ElementAt(1);
                // Entry 1's timestamp, shared by all the packet's rows.
                double timestamp = Convert.ToDouble(sampleone.timestamp);
                // Samples are at entries 2 to Count - 1.
                for (int i = 2; i < d.ECGStream.ECG.Count; i++)
                {
                    if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                    {
                        if (d.ECGStream.QoffsetData != null)
                        {
                            // The Qoffset list is read at i - 2 when the flag is on and the list
                            // is present.
                            var qoffset = d.ECGStream.QoffsetData.ElementAt(i - 2);
                            QOffset = qoffset.Qoffset;
                        }
                    }

                    if (CommonLogSystem.ECGFilterType != (int)ADPDAppStateName.Raw_Data) //filtered data enabled
                    {
                        if (d.ECGStream.FilteredData != null)
                        {
                            // FilteredData at i - 1. A packet with 5 samples (7 entries) reads
                            // indices 1 to 5.
                            var adpdSlotA_FilterData = d.ECGStream.FilteredData.ElementAt(i - 1);
                            FilterData = adpdSlotA_FilterData.ECG_FilteredData;
                        }
                    }

                    if (CommonLogSystem.ECGUnitType != (int)ADPDAppStateName.Raw_Count) //Unit TYpe enabled
                    {
                        if (d.ECGStream.UnitData != null)
                        {
                            // UnitData at i - 1, when the unit type is not Raw_Count.
                            var adpdSlotA_UnitData = d.ECGStream.UnitData.ElementAt(i - 1);
                            UnitData = adpdSlotA_UnitData.ECG_UnitData;
                        }
                    }

                    var ecgsample = d.ECGStream.ECG.ElementAt(i);

                    // Slot D's first sample ever skips the loss check.
                    if (adpdSlotD_PrevTS != 0)
                    {
                        // The inter-packet gap on the first sample of a packet, 0 after it.
                        ts_diff_adpd_slotD = timestamp - adpdSlotD_PrevTS;

                        // Example: 1000 after 998 gives 2, so one lost packet is added.
                        adpdPacketDiff = index - adpdD_PrevPacket;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotD_Packetlost += (adpdPacketDiff - 1);
                        }
                    }

                    // Called per sample with slot D's gap.
                    Common_Packetstructer.TickCalculation(timestamp, ts_diff_adpd_slotD);
                    // One value per packet, repeated on each of its rows.
                    epoch_delta_time = ParseM2M2headerClass.GetEpochDeltaTime(timestamp);
                    // The same three-way choice as the header: Qoffset, then filter, then plain.
                    if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                    {
                        // Five values, with HR before the two Qoffset values.
                        ADPDCL4_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", epoch_delta_time, ecgsample.ECG_RawData, ecgsample.HR, QOffset_ch2, QOffset);
                    }
                    else if (CommonLogSystem.ECGFilterType != (int)ADPDAppStateName.Raw_Data) //filtered data enabled
                    {
                        // Filter row, with UnitData included only when a unit is selected.
                        if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            ADPDCL4_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", epoch_delta_time, ecgsample.ECG_RawData, FilterData, ecgsample.HR);
                        else
                            ADPDCL4_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", epoch_delta_time, ecgsample.ECG_RawData, FilterData, UnitData, ecgsample.HR);
                    }
                    else
                    {
                        // Plain row: three or four values.
                        if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            ADPDCL4_Info.FileCsvWrite.WriteLine("{0},{1},{2}", epoch_delta_time, ecgsample.ECG_RawData, ecgsample.HR);
                        else
                            ADPDCL4_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", epoch_delta_time, ecgsample.ECG_RawData, UnitData, ecgsample.HR);
                    }
                    // Stored per row, so the comparison happens at packet boundaries.
                    adpdSlotD_PrevTS = timestamp;
                    adpdD_PrevPacket = index;
                }
            }
            else
            {
                // Slot D channel 2 uses its own file and counters.
                if (sampleone.Channel_num == 2) //Read Channel2
                {
                    // First slot D channel-2 line.
                    if (is_adpdcl_initial4a == true)
                    {
                        // Index 3 in the channel-2 array.
                        channel2_check[3] = true;
                        is_adpdcl_initial4a = false;
                        // Opened as ECGAppStream_SlotDChannel2.
                        ADPDCL4a_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameD + "Channel2");
                        DataTimeWriter(ADPDCL4a_Info);
                        ADPDCL4a_Info.FileCsvWrite.WriteLine("{0},{1}", "", "SLOT D");
                        ADPDCL4a_Info.FileCsvWrite.WriteLine("{0},{1}", "", "Ch2");

                        // The channel-2 header depends only on the Qoffset flag.
                        if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                        {
                            ADPDCL4a_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", "Epoch Delta TS", "D2", "S2", "QOffsetD2", "QOffsetS2");
                        }
                        else
                        {
                            ADPDCL4a_Info.FileCsvWrite.WriteLine("{0},{1},{2}", "Epoch Delta TS","D2", "S2");
                        }
                    }
                    // The seqno and timestamp are re-read for the channel-2 branch.
                    sampleone = d.ECGStream.ECG.ElementAt(0);
                    int index = Convert.ToInt32(sampleone.seqno);
                    sampleone = d.ECGStream.ECG.ElementAt(1);
                    double timestamp = Convert.ToDouble(sampleone.timestamp);
                    // Rows start at entry 2.
                    for (int i = 2; i < d.ECGStream.ECG.Count; i++)
                    {
                        if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                        {
                            if (d.ECGStream.QoffsetData != null)
                            {
                                var qoffset = d.ECGStream.QoffsetData.ElementAt(i - 2);
                            }
                        }

                        var ecgsample = d.ECGStream.ECG.ElementAt(i);

                        // The channel-2 gap check begins once a previous value exists.
                        if (adpdSlotD_PrevTS_Ch2 != 0)
                        {
                            // Computed from adpdSlotD_PrevTS_Ch2, independent of channel 1.
                            ts_diff_adpd_slotD_Ch2 = timestamp - adpdSlotD_PrevTS_Ch2;

                            // Example: 60 after 60 gives 0, so nothing is added.
                            adpdPacketDiff = index - adpdD_PrevPacket_Ch2;
                            if (adpdPacketDiff > 1)
                            {
                                adpdSlotD_Packetlost_Ch2 += (adpdPacketDiff - 1);
                            }
                        }

                        // Called with slot D's channel-2 gap.
                        Common_Packetstructer.TickCalculation(timestamp, ts_diff_adpd_slotD_Ch2);
                        epoch_delta_time = ParseM2M2headerClass.GetEpochDeltaTime(timestamp);

                        // Five values with Qoffset on, three without.
                        if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                        {
                            ADPDCL4a_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", epoch_delta_time, ecgsample.ECG_RawData, ecgsample.HR, QOffset_ch2, QOffset);
                        }
                        else
                        {
                            ADPDCL4a_Info.FileCsvWrite.WriteLine("{0},{1},{2}", epoch_delta_time, ecgsample.ECG_RawData, ecgsample.HR);
                        }
                        // Stored after each row.
                        adpdSlotD_PrevTS_Ch2 = timestamp;
                        adpdD_PrevPacket_Ch2 = index;
                    }
                }
            }
        }


        /// <summary>
        /// File-name prefix for slot E.
        /// </summary>
        string Packet_nameE = "ECGAppStream_SlotE";
        string Packet_name5 = "ECGAppStream";
        /// <summary>
        /// Cleared after the slot E channel-1 file opens and its header is written.
        /// </summary>
        public bool is_adpdcl_initial5 = true;
        /// <summary>
        /// Cleared after the slot E channel-2 file opens.
        /// </summary>
        public bool is_adpdcl_initial5a = true;
        /// <summary>
        /// Holds the slot E channel-1 writer.
        /// </summary>
        public Common_Packetstructer.PacketInformation ADPDCL5_Info = new Common_Packetstructer.PacketInformation();
        /// <summary>
        /// Holds the slot E channel-2 writer.
        /// </summary>
        public Common_Packetstructer.PacketInformation ADPDCL5a_Info = new Common_Packetstructer.PacketInformation();
        /// <summary>
        /// Handles Source "5". It re-parses the line, chooses the channel by entry 1, writes the
        /// header once per channel file, then writes one row per sample and updates slot E's gap
        /// and loss fields. Exceptions are not caught here.
        /// </summary>
        public void Parse_ADPDCLAppStream5(string p_jsonline, string output_csv_path)
        {
            // Deserialized afresh from the raw line text.
            var d = JsonConvert.DeserializeObject<RootObject_ECGInfo>(p_jsonline);
            // Entry 1 must exist, or ElementAt throws.
            var sampleone = d.ECGStream.ECG.ElementAt(1);
            //Declaring the nullable variable

            System.Nullable<double> QOffset_ch2 = 0;
            System.Nullable<double> QOffset = 0;
            System.Nullable<double> FilterData = 0;
            System.Nullable<double> UnitData = 0;
            System.Nullable<double> epoch_delta_time = 0;
            // Channel-1 handling for slot E.
            if (sampleone.Channel_num == 1) //Read Channel1
            {
                // First slot E channel-1 line.
                if (is_adpdcl_initial5 == true)
                {
                    // Index 4 stands for slot E.
                    slot_check[4] = true;
                    is_adpdcl_initial5 = false;
                    // Opened as ECGAppStream_SlotEChannel1.
                    ADPDCL5_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameE + "Channel1");
                    // Date, time and epoch preamble before the labels.
                    DataTimeWriter(ADPDCL5_Info);
                    ADPDCL5_Info.FileCsvWrite.WriteLine("{0},{1}", "", "SLOT E");
                    ADPDCL5_Info.FileCsvWrite.WriteLine("{0},{1}", "", "Ch1");

                    // Two filter types get a label. For the rest, the shared label is left
                    // unchanged.
                    switch (CommonLogSystem.ECGFilterType)
                    {
                        case (int)ADPDAppStateName.Moving_Average_Data:
                            filterName = "Filtered Data(MA)";
                            break;
                        case (int)ADPDAppStateName.Slow_Signal_Data:
                            filterName = "Filtered Data(Delay)";
                            break;
                    }

                    // The unit label is updated for Raw_Count or Unit_MicroVolt only.
                    if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                    {
                        unitName = "Count";
                    }
                    else if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Unit_MicroVolt)
                    {
                        unitName = "microVolt";
                    }

                    // The Qoffset header is used whenever the flag is 1.
                    if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                    {
                        ADPDCL5_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", "Epoch Delta TS", "D1", "S1", "QOffsetD1", "QOffsetS1");
                    }
                    else if (CommonLogSystem.ECGFilterType != (int)ADPDAppStateName.Raw_Data) //filtered data enabled
                    {
                        // Filter header: the label follows ECG RawData, with the unit label after
                        // it when a unit is selected.
                        if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            ADPDCL5_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", "Epoch Delta TS", "ECG RawData", filterName, "HR");
                        else
                            ADPDCL5_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", "Epoch Delta TS", "ECG RawData", filterName, unitName, "HR");
                    }
                    else
                    {
                        // Plain header for the remaining case.
                        if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            ADPDCL5_Info.FileCsvWrite.WriteLine("{0},{1},{2}", "Epoch Delta TS", "ECG RawData","HR");
                        else
                            ADPDCL5_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", "Epoch Delta TS","ECG RawData", unitName, "HR");
                    }
                }


                // Packet seqno from entry 0.
                sampleone = d.ECGStream.ECG.ElementAt(0);
                // Example: "64" becomes 64.
                int index = Convert.ToInt32(sampleone.seqno);
                sampleone = d.ECGStream.ECG.ElementAt(1);
                // Packet timestamp from entry 1.
                double timestamp = Convert.ToDouble(sampleone.timestamp);
                // A 4-entry packet writes rows for entries 2 and 3.
                for (int i = 2; i < d.ECGStream.ECG.Count; i++)
                {
                    if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                    {
                        if (d.ECGStream.QoffsetData != null)
                        {
                            // The Qoffset value for entry i is QoffsetData[i - 2].
                            var qoffset = d.ECGStream.QoffsetData.ElementAt(i - 2);
                            QOffset = qoffset.Qoffset;
                        }
                    }

                    if (CommonLogSystem.ECGFilterType != (int)ADPDAppStateName.Raw_Data) //filtered data enabled
                    {
                        if (d.ECGStream.FilteredData != null)
                        {
                            // The filtered value for entry i is FilteredData[i - 1]. For that
                            // 4-entry packet these are indices 1 and 2.
                            var adpdSlotA_FilterData = d.ECGStream.FilteredData.ElementAt(i - 1);
                            FilterData = adpdSlotA_FilterData.ECG_FilteredData;
                        }
                    }

                    if (CommonLogSystem.ECGUnitType != (int)ADPDAppStateName.Raw_Count) //Unit TYpe enabled
                    {
                        if (d.ECGStream.UnitData != null)
                        {
                            // UnitData uses the same i - 1 indexing.
                            var adpdSlotA_UnitData = d.ECGStream.UnitData.ElementAt(i - 1);
                            UnitData = adpdSlotA_UnitData.ECG_UnitData;
                        }
                    }

                    var ecgsample = d.ECGStream.ECG.ElementAt(i);

                    // The check is skipped until slot E has recorded a timestamp other than 0.
                    if (adpdSlotE_PrevTS != 0)
                    {
                        // A nonzero gap only on the first sample of each new packet.
                        ts_diff_adpd_slotE = timestamp - adpdSlotE_PrevTS;

                        // Example: 64 after 61 gives 3, so 2 are added to adpdSlotE_Packetlost.
                        adpdPacketDiff = index - adpdE_PrevPacket;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotE_Packetlost += (adpdPacketDiff - 1);
                        }
                    }

                    // Called per sample with slot E's gap.
                    Common_Packetstructer.TickCalculation(timestamp, ts_diff_adpd_slotE);
                    // Written as the first column of every row.
                    epoch_delta_time = ParseM2M2headerClass.GetEpochDeltaTime(timestamp);
                    // The branches match the header branches written on the first call.
                    if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                    {
                        // Qoffset row: five values.
                        ADPDCL5_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", epoch_delta_time, ecgsample.ECG_RawData, ecgsample.HR, QOffset_ch2, QOffset);
                    }
                    else if (CommonLogSystem.ECGFilterType != (int)ADPDAppStateName.Raw_Data) //filtered data enabled
                    {
                        // Filter row: four or five values.
                        if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            ADPDCL5_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", epoch_delta_time, ecgsample.ECG_RawData, FilterData, ecgsample.HR);
                        else
                            ADPDCL5_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", epoch_delta_time, ecgsample.ECG_RawData, FilterData, UnitData, ecgsample.HR);
                    }
                    else
                    {
                        // Plain row: three or four values.
                        if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            ADPDCL5_Info.FileCsvWrite.WriteLine("{0},{1},{2}", epoch_delta_time, ecgsample.ECG_RawData, ecgsample.HR);
                        else
                            ADPDCL5_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", epoch_delta_time, ecgsample.ECG_RawData, UnitData, ecgsample.HR);
                    }
                    // Remembered for the next packet.
                    adpdSlotE_PrevTS = timestamp;
                    adpdE_PrevPacket = index;
                }
            }
            else
            {
                // Channel 2 of slot E.
                if (sampleone.Channel_num == 2) //Read Channel2
                {
                    // First slot E channel-2 line.
                    if (is_adpdcl_initial5a == true)
                    {
                        // Index 4 in the channel-2 array.
                        channel2_check[4] = true;
                        is_adpdcl_initial5a = false;
                        // Opened as ECGAppStream_SlotEChannel2.
                        ADPDCL5a_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameE + "Channel2");
                        DataTimeWriter(ADPDCL5a_Info);
                        ADPDCL5a_Info.FileCsvWrite.WriteLine("{0},{1}", "", "SLOT E");
                        ADPDCL5a_Info.FileCsvWrite.WriteLine("{0},{1}", "", "Ch2");

                        // Five or three header columns, by the Qoffset flag.
                        if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                        {
                            ADPDCL5a_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", "Epoch Delta TS", "D2", "S2", "QOffsetD2", "QOffsetS2");
                        }
                        else
                        {
                            ADPDCL5a_Info.FileCsvWrite.WriteLine("{0},{1},{2}", "Epoch Delta TS", "D2", "S2");
                        }
                    }
                    // The seqno and timestamp are read for this packet.
                    sampleone = d.ECGStream.ECG.ElementAt(0);
                    int index = Convert.ToInt32(sampleone.seqno);
                    sampleone = d.ECGStream.ECG.ElementAt(1);
                    double timestamp = Convert.ToDouble(sampleone.timestamp);
                    // Samples begin at entry 2.
                    for (int i = 2; i < d.ECGStream.ECG.Count; i++)
                    {
                        if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                        {
                            if (d.ECGStream.QoffsetData != null)
                            {
                                var qoffset = d.ECGStream.QoffsetData.ElementAt(i - 2);
                            }
                        }

                        var ecgsample = d.ECGStream.ECG.ElementAt(i);

                        // Channel-2 check for slot E, gated on its own previous timestamp.
                        if (adpdSlotE_PrevTS_Ch2 != 0)
                        {
                            // Computed from the channel-2 previous timestamp.
                            ts_diff_adpd_slotE_Ch2 = timestamp - adpdSlotE_PrevTS_Ch2;

                            // Example: 12 after 10 gives 2, so 1 is added to
                            // adpdSlotE_Packetlost_Ch2.
                            adpdPacketDiff = index - adpdE_PrevPacket_Ch2;
                            if (adpdPacketDiff > 1)
                            {
                                adpdSlotE_Packetlost_Ch2 += (adpdPacketDiff - 1);
                            }
                        }

                        // Called with slot E's channel-2 gap.
                        Common_Packetstructer.TickCalculation(timestamp, ts_diff_adpd_slotE_Ch2);
                        epoch_delta_time = ParseM2M2headerClass.GetEpochDeltaTime(timestamp);

                        // Five values with Qoffset on, otherwise three.
                        if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                        {
                            ADPDCL5a_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", epoch_delta_time, ecgsample.ECG_RawData, ecgsample.HR, QOffset_ch2, QOffset);
                        }
                        else
                        {
                            ADPDCL5a_Info.FileCsvWrite.WriteLine("{0},{1},{2}", epoch_delta_time, ecgsample.ECG_RawData, ecgsample.HR);
                        }
                        // Remembered per row.
                        adpdSlotE_PrevTS_Ch2 = timestamp;
                        adpdE_PrevPacket_Ch2 = index;
                    }
                }
            }
        }


        /// <summary>
        /// File-name prefix for slot F.
        /// </summary>
        string Packet_nameF = "ECGAppStream_SlotF";
        string Packet_name6 = "ECGAppStream";
        /// <summary>
        /// First-call flag for slot F channel 1.
        /// </summary>
        public bool is_adpdcl_initial6 = true;
        /// <summary>
        /// First-call flag for slot F channel 2.
        /// </summary>
        public bool is_adpdcl_initial6a = true;
        /// <summary>
        /// Holds the slot F channel-1 writer.
        /// </summary>
        public Common_Packetstructer.PacketInformation ADPDCL6_Info = new Common_Packetstructer.PacketInformation();
        /// <summary>
        /// Holds the slot F channel-2 writer.
        /// </summary>
        public Common_Packetstructer.PacketInformation ADPDCL6a_Info = new Common_Packetstructer.PacketInformation();
        /// <summary>
        /// Handles Source "6" the same way the other slot handlers do, using the slot F fields.
        /// Header layout and row layout are picked by the same settings, so they stay aligned as
        /// long as those settings do not change during a run.
        /// </summary>
        public void Parse_ADPDCLAppStream6(string p_jsonline, string output_csv_path)
        {
            // Not wrapped in try/catch.
            var d = JsonConvert.DeserializeObject<RootObject_ECGInfo>(p_jsonline);
            // The channel is read from entry 1.
            var sampleone = d.ECGStream.ECG.ElementAt(1);
            //Declaring the nullable variable

            System.Nullable<double> QOffset_ch2 = 0;
            System.Nullable<double> QOffset = 0;
            System.Nullable<double> FilterData = 0;
            System.Nullable<double> UnitData = 0;
            System.Nullable<double> epoch_delta_time = 0;
            // Channel-1 path for slot F.
            if (sampleone.Channel_num == 1) //Read Channel1
            {
                // Header setup on the first slot F channel-1 line.
                if (is_adpdcl_initial6 == true)
                {
                    // Index 5 stands for slot F.
                    slot_check[5] = true;
                    is_adpdcl_initial6 = false;
                    // Opened as ECGAppStream_SlotFChannel1.
                    ADPDCL6_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameF + "Channel1");
                    // The preamble lines come first.
                    DataTimeWriter(ADPDCL6_Info);
                    ADPDCL6_Info.FileCsvWrite.WriteLine("{0},{1}", "", "SLOT F");
                    ADPDCL6_Info.FileCsvWrite.WriteLine("{0},{1}", "", "Ch1");

                    // The filter label is set for MA or Delay only.
                    switch (CommonLogSystem.ECGFilterType)
                    {
                        case (int)ADPDAppStateName.Moving_Average_Data:
                            filterName = "Filtered Data(MA)";
                            break;
                        case (int)ADPDAppStateName.Slow_Signal_Data:
                            filterName = "Filtered Data(Delay)";
                            break;
                    }

                    // The unit label is set for the two known unit types.
                    if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                    {
                        unitName = "Count";
                    }
                    else if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Unit_MicroVolt)
                    {
                        unitName = "microVolt";
                    }

                    // Qoffset header, used whatever the filter and unit settings.
                    if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                    {
                        ADPDCL6_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", "Epoch Delta TS", "D1", "S1", "QOffsetD1", "QOffsetS1");
                    }
                    else if (CommonLogSystem.ECGFilterType != (int)ADPDAppStateName.Raw_Data) //filtered data enabled
                    {
                        // Filter header without Qoffset.
                        if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            ADPDCL6_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", "Epoch Delta TS", "ECG RawData", filterName, "HR");
                        else
                            ADPDCL6_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", "Epoch Delta TS", "ECG RawData", filterName, unitName, "HR");
                    }
                    else
                    {
                        // Plain header.
                        if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            ADPDCL6_Info.FileCsvWrite.WriteLine("{0},{1},{2}", "Epoch Delta TS", "ECG RawData", "HR");
                        else
                            ADPDCL6_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", "Epoch Delta TS", "ECG RawData", unitName, "HR");
                    }
                }

                // Entry 0 holds the packet seqno.
                sampleone = d.ECGStream.ECG.ElementAt(0);
                // Example: "77" becomes 77.
                int index = Convert.ToInt32(sampleone.seqno);
                sampleone = d.ECGStream.ECG.ElementAt(1);
                // Entry 1 holds the packet timestamp.
                double timestamp = Convert.ToDouble(sampleone.timestamp);
                // Row loop over the sample entries.
                for (int i = 2; i < d.ECGStream.ECG.Count; i++)
                {
                    if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                    {
                        if (d.ECGStream.QoffsetData != null)
                        {
                            // QoffsetData is read at i - 2.
                            var qoffset = d.ECGStream.QoffsetData.ElementAt(i - 2);
                            QOffset = qoffset.Qoffset;
                        }
                    }

                    if (CommonLogSystem.ECGFilterType != (int)ADPDAppStateName.Raw_Data) //filtered data enabled
                    {
                        if (d.ECGStream.FilteredData != null)
                        {
                            // FilteredData is read at i - 1, one index ahead of QoffsetData for
                            // the same sample.
                            var adpdSlotA_FilterData = d.ECGStream.FilteredData.ElementAt(i - 1);
                            FilterData = adpdSlotA_FilterData.ECG_FilteredData;
                        }
                    }

                    if (CommonLogSystem.ECGUnitType != (int)ADPDAppStateName.Raw_Count) //Unit TYpe enabled
                    {
                        if (d.ECGStream.UnitData != null)
                        {
                            // UnitData is read at i - 1.
                            var adpdSlotA_UnitData = d.ECGStream.UnitData.ElementAt(i - 1);
                            UnitData = adpdSlotA_UnitData.ECG_UnitData;
                        }
                    }

                    var ecgsample = d.ECGStream.ECG.ElementAt(i);

                    // The first slot F sample skips the gap and loss steps.
                    if (adpdSlotF_PrevTS != 0)
                    {
                        // The inter-packet gap on the first sample of a packet.
                        ts_diff_adpd_slotF = timestamp - adpdSlotF_PrevTS;

                        // Example: 77 after 70 gives 7, so 6 are added.
                        adpdPacketDiff = index - adpdF_PrevPacket;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotF_Packetlost += (adpdPacketDiff - 1);
                        }
                    }

                    // Called per sample with slot F's gap.
                    Common_Packetstructer.TickCalculation(timestamp, ts_diff_adpd_slotF);
                    epoch_delta_time = ParseM2M2headerClass.GetEpochDeltaTime(timestamp);
                    // The row branch mirrors the header branch.
                    if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                    {
                        // Five-value Qoffset row.
                        ADPDCL6_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", epoch_delta_time, ecgsample.ECG_RawData, ecgsample.HR, QOffset_ch2, QOffset);
                    }
                    else if (CommonLogSystem.ECGFilterType != (int)ADPDAppStateName.Raw_Data) //filtered data enabled
                    {
                        // Filter row, with or without the unit value.
                        if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            ADPDCL6_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", epoch_delta_time, ecgsample.ECG_RawData, FilterData, ecgsample.HR);
                        else
                            ADPDCL6_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", epoch_delta_time, ecgsample.ECG_RawData, FilterData, UnitData, ecgsample.HR);
                    }
                    else
                    {
                        // Plain row, with or without the unit value.
                        if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            ADPDCL6_Info.FileCsvWrite.WriteLine("{0},{1},{2}", epoch_delta_time, ecgsample.ECG_RawData, ecgsample.HR);
                        else
                            ADPDCL6_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", epoch_delta_time, ecgsample.ECG_RawData, UnitData, ecgsample.HR);
                    }
                    // Saved so the next packet can be compared.
                    adpdSlotF_PrevTS = timestamp;
                    adpdF_PrevPacket = index;
                }
            }
            else
            {
                // Channel 2 of slot F.
                if (sampleone.Channel_num == 2) //Read Channel2
                {
                    // First slot F channel-2 line.
                    if (is_adpdcl_initial6a == true)
                    {
                        // Index 5 in the channel-2 array.
                        channel2_check[5] = true;
                        is_adpdcl_initial6a = false;
                        // Opened as ECGAppStream_SlotFChannel2.
                        ADPDCL6a_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameF + "Channel2");
                        DataTimeWriter(ADPDCL6a_Info);
                        ADPDCL6a_Info.FileCsvWrite.WriteLine("{0},{1}", "", "SLOT F");
                        ADPDCL6a_Info.FileCsvWrite.WriteLine("{0},{1}", "", "Ch2");

                        // The channel-2 header depends only on the Qoffset flag.
                        if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                        {
                            ADPDCL6a_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", "Epoch Delta TS", "D2", "S2", "QOffsetD2", "QOffsetS2");
                        }
                        else
                        {
                            ADPDCL6a_Info.FileCsvWrite.WriteLine("{0},{1},{2}", "Epoch Delta TS", "D2", "S2");
                        }
                    }
                    // The packet seqno and timestamp for channel 2.
                    sampleone = d.ECGStream.ECG.ElementAt(0);
                    int index = Convert.ToInt32(sampleone.seqno);
                    sampleone = d.ECGStream.ECG.ElementAt(1);
                    double timestamp = Convert.ToDouble(sampleone.timestamp);
                    // Samples start at entry 2.
                    for (int i = 2; i < d.ECGStream.ECG.Count; i++)
                    {
                        if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                        {
                            if (d.ECGStream.QoffsetData != null)
                            {
                                var qoffset = d.ECGStream.QoffsetData.ElementAt(i - 2);
                            }
                        }

                        var ecgsample = d.ECGStream.ECG.ElementAt(i);

                        // The channel-2 gate uses adpdSlotF_PrevTS_Ch2.
                        if (adpdSlotF_PrevTS_Ch2 != 0)
                        {
                            // Gap since slot F's previous channel-2 packet.
                            ts_diff_adpd_slotF_Ch2 = timestamp - adpdSlotF_PrevTS_Ch2;

                            // Example: 3 after 1 gives 2, so 1 is added to the channel-2 count.
                            adpdPacketDiff = index - adpdF_PrevPacket_Ch2;
                            if (adpdPacketDiff > 1)
                            {
                                adpdSlotF_Packetlost_Ch2 += (adpdPacketDiff - 1);
                            }
                        }

                        // Called with slot F's channel-2 gap.
                        Common_Packetstructer.TickCalculation(timestamp, ts_diff_adpd_slotF_Ch2);
                        epoch_delta_time = ParseM2M2headerClass.GetEpochDeltaTime(timestamp);

                        // Five values or three, by the Qoffset flag.
                        if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                        {
                            ADPDCL6a_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", epoch_delta_time, ecgsample.ECG_RawData, ecgsample.HR, QOffset_ch2, QOffset);
                        }
                        else
                        {
                            ADPDCL6a_Info.FileCsvWrite.WriteLine("{0},{1},{2}", epoch_delta_time, ecgsample.ECG_RawData, ecgsample.HR);
                        }
                        // Saved after each row.
                        adpdSlotF_PrevTS_Ch2 = timestamp;
                        adpdF_PrevPacket_Ch2 = index;
                    }
                }
            }
        }


        /// <summary>
        /// File-name prefix for slot G.
        /// </summary>
        string Packet_nameG = "ECGAppStream_SlotG";
        string Packet_name7 = "ECGAppStream";
        /// <summary>
        /// First-call flag for slot G channel 1.
        /// </summary>
        public bool is_adpdcl_initial7 = true;
        /// <summary>
        /// First-call flag for slot G channel 2.
        /// </summary>
        public bool is_adpdcl_initial7a = true;
        /// <summary>
        /// Holds the slot G channel-1 writer.
        /// </summary>
        public Common_Packetstructer.PacketInformation ADPDCL7_Info = new Common_Packetstructer.PacketInformation();
        /// <summary>
        /// Holds the slot G channel-2 writer.
        /// </summary>
        public Common_Packetstructer.PacketInformation ADPDCL7a_Info = new Common_Packetstructer.PacketInformation();
        /// <summary>
        /// Handles Source "7", with the slot G prefix, flags, writers and loss fields. It follows
        /// the same steps as the other slot handlers: re-parse, branch by channel, write the header
        /// on first use, then one row per sample.
        /// </summary>
        public void Parse_ADPDCLAppStream7(string p_jsonline, string output_csv_path)
        {
            // A failure to deserialize propagates to the caller.
            var d = JsonConvert.DeserializeObject<RootObject_ECGInfo>(p_jsonline);
            // The channel is taken from entry 1.
            var sampleone = d.ECGStream.ECG.ElementAt(1);
            //Declaring the nullable variable

            System.Nullable<double> QOffset_ch2 = 0;
            System.Nullable<double> QOffset = 0;
            System.Nullable<double> FilterData = 0;
            System.Nullable<double> UnitData = 0;
            System.Nullable<double> epoch_delta_time = 0;
            // Channel-1 handling for slot G.
            if (sampleone.Channel_num == 1) //Read Channel1
            {
                // Header setup happens only on the first slot G channel-1 line.
                if (is_adpdcl_initial7 == true)
                {
                    // Index 6 stands for slot G.
                    slot_check[6] = true;
                    is_adpdcl_initial7 = false;
                    // Opened as ECGAppStream_SlotGChannel1.
                    ADPDCL7_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameG + "Channel1");
                    // The preamble goes ahead of the slot and channel labels.
                    DataTimeWriter(ADPDCL7_Info);
                    ADPDCL7_Info.FileCsvWrite.WriteLine("{0},{1}", "", "SLOT G");
                    ADPDCL7_Info.FileCsvWrite.WriteLine("{0},{1}", "", "Ch1");

                    // The filter label is updated only for MA or Delay.
                    switch (CommonLogSystem.ECGFilterType)
                    {
                        case (int)ADPDAppStateName.Moving_Average_Data:
                            filterName = "Filtered Data(MA)";
                            break;
                        case (int)ADPDAppStateName.Slow_Signal_Data:
                            filterName = "Filtered Data(Delay)";
                            break;
                    }

                    // The unit label is updated for Raw_Count or Unit_MicroVolt.
                    if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                    {
                        unitName = "Count";
                    }
                    else if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Unit_MicroVolt)
                    {
                        unitName = "microVolt";
                    }

                    // A fixed Qoffset header when the flag is 1.
                    if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                    {
                        ADPDCL7_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", "Epoch Delta TS", "D1", "S1", "QOffsetD1", "QOffsetS1");
                    }
                    else if (CommonLogSystem.ECGFilterType != (int)ADPDAppStateName.Raw_Data) //filtered data enabled
                    {
                        // The filter header when Qoffset is off and a filter is set.
                        if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            ADPDCL7_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", "Epoch Delta TS", "ECG RawData", filterName, "HR");
                        else
                            ADPDCL7_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", "Epoch Delta TS", "ECG RawData", filterName, unitName, "HR");
                    }
                    else
                    {
                        // Plain header otherwise.
                        if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            ADPDCL7_Info.FileCsvWrite.WriteLine("{0},{1},{2}", "Epoch Delta TS", "ECG RawData", "HR");
                        else
                            ADPDCL7_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", "Epoch Delta TS", "ECG RawData", unitName, "HR");
                    }
                }


                // Entry 0 holds the packet seqno.
                sampleone = d.ECGStream.ECG.ElementAt(0);
                // Example: "500" becomes 500.
                int index = Convert.ToInt32(sampleone.seqno);
                sampleone = d.ECGStream.ECG.ElementAt(1);
                // Entry 1 holds the packet timestamp.
                double timestamp = Convert.ToDouble(sampleone.timestamp);
                // One row per sample entry.
                for (int i = 2; i < d.ECGStream.ECG.Count; i++)
                {
                    if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                    {
                        if (d.ECGStream.QoffsetData != null)
                        {
                            // The Qoffset value comes from index i - 2.
                            var qoffset = d.ECGStream.QoffsetData.ElementAt(i - 2);
                            QOffset = qoffset.Qoffset;
                        }
                    }

                    if (CommonLogSystem.ECGFilterType != (int)ADPDAppStateName.Raw_Data) //filtered data enabled
                    {
                        if (d.ECGStream.FilteredData != null)
                        {
                            // The filtered value comes from index i - 1.
                            var adpdSlotA_FilterData = d.ECGStream.FilteredData.ElementAt(i - 1);
                            FilterData = adpdSlotA_FilterData.ECG_FilteredData;
                        }
                    }

                    if (CommonLogSystem.ECGUnitType != (int)ADPDAppStateName.Raw_Count) //Unit TYpe enabled
                    {
                        if (d.ECGStream.UnitData != null)
                        {
                            // The unit value comes from index i - 1.
                            var adpdSlotA_UnitData = d.ECGStream.UnitData.ElementAt(i - 1);
                            UnitData = adpdSlotA_UnitData.ECG_UnitData;
                        }
                    }

                    var ecgsample = d.ECGStream.ECG.ElementAt(i);

                    // The check is skipped for slot G's first sample.
                    if (adpdSlotG_PrevTS != 0)
                    {
                        // The inter-packet gap on the first sample of each packet.
                        ts_diff_adpd_slotG = timestamp - adpdSlotG_PrevTS;

                        // Example: 500 after 499 gives 1, so nothing is lost.
                        adpdPacketDiff = index - adpdG_PrevPacket;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotG_Packetlost += (adpdPacketDiff - 1);
                        }
                    }

                    // Called per sample with slot G's gap.
                    Common_Packetstructer.TickCalculation(timestamp, ts_diff_adpd_slotG);
                    epoch_delta_time = ParseM2M2headerClass.GetEpochDeltaTime(timestamp);
                    // The rows follow the header's branch structure.
                    if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                    {
                        // Five-value Qoffset row.
                        ADPDCL7_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", epoch_delta_time, ecgsample.ECG_RawData, ecgsample.HR, QOffset_ch2, QOffset);
                    }
                    else if (CommonLogSystem.ECGFilterType != (int)ADPDAppStateName.Raw_Data) //filtered data enabled
                    {
                        // Filter row.
                        if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            ADPDCL7_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", epoch_delta_time, ecgsample.ECG_RawData, FilterData, ecgsample.HR);
                        else
                            ADPDCL7_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", epoch_delta_time, ecgsample.ECG_RawData, FilterData, UnitData, ecgsample.HR);
                    }
                    else
                    {
                        // Plain row.
                        if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            ADPDCL7_Info.FileCsvWrite.WriteLine("{0},{1},{2}", epoch_delta_time, ecgsample.ECG_RawData, ecgsample.HR);
                        else
                            ADPDCL7_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", epoch_delta_time, ecgsample.ECG_RawData, UnitData, ecgsample.HR);
                    }
                    // Remembered for the next packet.
                    adpdSlotG_PrevTS = timestamp;
                    adpdG_PrevPacket = index;
                }
            }
            else
            {
                // Channel 2 of slot G.
                if (sampleone.Channel_num == 2) //Read Channel2
                {
                    // First slot G channel-2 line.
                    if (is_adpdcl_initial7a == true)
                    {
                        // Index 6 in the channel-2 array.
                        channel2_check[6] = true;
                        is_adpdcl_initial7a = false;
                        // Opened as ECGAppStream_SlotGChannel2.
                        ADPDCL7a_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameG + "Channel2");
                        DataTimeWriter(ADPDCL7a_Info);
                        ADPDCL7a_Info.FileCsvWrite.WriteLine("{0},{1}", "", "SLOT G");
                        ADPDCL7a_Info.FileCsvWrite.WriteLine("{0},{1}", "", "Ch2");

                        // Five or three header columns, by the Qoffset flag.
                        if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                        {
                            ADPDCL7a_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", "Epoch Delta TS", "D2", "S2", "QOffsetD2", "QOffsetS2");
                        }
                        else
                        {
                            ADPDCL7a_Info.FileCsvWrite.WriteLine("{0},{1},{2}", "Epoch Delta TS", "D2", "S2");
                        }
                    }
                    // The packet seqno and timestamp for this channel-2 line.
                    sampleone = d.ECGStream.ECG.ElementAt(0);
                    int index = Convert.ToInt32(sampleone.seqno);
                    sampleone = d.ECGStream.ECG.ElementAt(1);
                    double timestamp = Convert.ToDouble(sampleone.timestamp);
                    // Samples start at entry 2.
                    for (int i = 2; i < d.ECGStream.ECG.Count; i++)
                    {
                        if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                        {
                            if (d.ECGStream.QoffsetData != null)
                            {
                                var qoffset = d.ECGStream.QoffsetData.ElementAt(i - 2);
                            }
                        }

                        var ecgsample = d.ECGStream.ECG.ElementAt(i);

                        // The channel-2 gate for slot G.
                        if (adpdSlotG_PrevTS_Ch2 != 0)
                        {
                            // Gap computed from the slot G channel-2 previous timestamp.
                            ts_diff_adpd_slotG_Ch2 = timestamp - adpdSlotG_PrevTS_Ch2;

                            // Example: 40 after 35 gives 5, so 4 are added to the channel-2 count.
                            adpdPacketDiff = index - adpdG_PrevPacket_Ch2;
                            if (adpdPacketDiff > 1)
                            {
                                adpdSlotG_Packetlost_Ch2 += (adpdPacketDiff - 1);
                            }
                        }

                        // Called with slot G's channel-2 gap.
                        Common_Packetstructer.TickCalculation(timestamp, ts_diff_adpd_slotG_Ch2);
                        epoch_delta_time = ParseM2M2headerClass.GetEpochDeltaTime(timestamp);

                        // Row width follows the Qoffset flag, like the header.
                        if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                        {
                            ADPDCL7a_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", epoch_delta_time, ecgsample.ECG_RawData, ecgsample.HR, QOffset_ch2, QOffset);
                        }
                        else
                        {
                            ADPDCL7a_Info.FileCsvWrite.WriteLine("{0},{1},{2}", epoch_delta_time, ecgsample.ECG_RawData, ecgsample.HR);
                        }
                        // Saved after every row.
                        adpdSlotG_PrevTS_Ch2 = timestamp;
                        adpdG_PrevPacket_Ch2 = index;
                    }
                }
            }
        }


        /// <summary>
        /// File-name prefix for slot H.
        /// </summary>
        string Packet_nameH = "ECGAppStream_SlotH";
        string Packet_name8 = "ECGAppStream";
        /// <summary>
        /// First-call flag for slot H channel 1.
        /// </summary>
        public bool is_adpdcl_initial8 = true;
        /// <summary>
        /// First-call flag for slot H channel 2.
        /// </summary>
        public bool is_adpdcl_initial8a = true;
        /// <summary>
        /// Holds the slot H channel-1 writer.
        /// </summary>
        public Common_Packetstructer.PacketInformation ADPDCL8_Info = new Common_Packetstructer.PacketInformation();
        /// <summary>
        /// Holds the slot H channel-2 writer.
        /// </summary>
        public Common_Packetstructer.PacketInformation ADPDCL8a_Info = new Common_Packetstructer.PacketInformation();
        /// <summary>
        /// Handles Source "8" with the slot H fields, following the same per-channel file, header,
        /// row and loss steps as the other slot handlers. Any exception propagates to the caller.
        /// </summary>
        public void Parse_ADPDCLAppStream8(string p_jsonline, string output_csv_path)
        {
            // The raw line is deserialized here again.
            var d = JsonConvert.DeserializeObject<RootObject_ECGInfo>(p_jsonline);
            // The channel is read from entry 1.
            var sampleone = d.ECGStream.ECG.ElementAt(1);
            //Declaring the nullable variable

            System.Nullable<double> QOffset_ch2 = 0;
            System.Nullable<double> QOffset = 0;
            System.Nullable<double> FilterData = 0;
            System.Nullable<double> UnitData = 0;
            System.Nullable<double> epoch_delta_time = 0;
            // Channel-1 path for slot H.
            if (sampleone.Channel_num == 1) //Read Channel1
            {
                // First slot H channel-1 line.
                if (is_adpdcl_initial8 == true)
                {
                    // Index 7 stands for slot H.
                    slot_check[7] = true;
                    is_adpdcl_initial8 = false;
                    // Opened as ECGAppStream_SlotHChannel1.
                    ADPDCL8_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameH + "Channel1");
                    // The preamble is written first.
                    DataTimeWriter(ADPDCL8_Info);
                    ADPDCL8_Info.FileCsvWrite.WriteLine("{0},{1}", "", "SLOT H");
                    ADPDCL8_Info.FileCsvWrite.WriteLine("{0},{1}", "", "Ch1");

                    // Only MA and Delay relabel the shared filter field.
                    switch (CommonLogSystem.ECGFilterType)
                    {
                        case (int)ADPDAppStateName.Moving_Average_Data:
                            filterName = "Filtered Data(MA)";
                            break;
                        case (int)ADPDAppStateName.Slow_Signal_Data:
                            filterName = "Filtered Data(Delay)";
                            break;
                    }

                    // The unit label is set for the two known unit types.
                    if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                    {
                        unitName = "Count";
                    }
                    else if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Unit_MicroVolt)
                    {
                        unitName = "microVolt";
                    }

                    // Qoffset header.
                    if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                    {
                        ADPDCL8_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", "Epoch Delta TS", "D1", "S1", "QOffsetD1", "QOffsetS1");
                    }
                    else if (CommonLogSystem.ECGFilterType != (int)ADPDAppStateName.Raw_Data) //filtered data enabled
                    {
                        // Filter header.
                        if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            ADPDCL8_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", "Epoch Delta TS", "ECG RawData", filterName, "HR");
                        else
                            ADPDCL8_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", "Epoch Delta TS", "ECG RawData", filterName, unitName, "HR");
                    }
                    else
                    {
                        // Plain header.
                        if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            ADPDCL8_Info.FileCsvWrite.WriteLine("{0},{1},{2}", "Epoch Delta TS", "ECG RawData", "HR");
                        else
                            ADPDCL8_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", "Epoch Delta TS", "ECG RawData", unitName, "HR");
                    }
                }


                // Packet seqno from entry 0.
                sampleone = d.ECGStream.ECG.ElementAt(0);
                // Example: "8" becomes 8.
                int index = Convert.ToInt32(sampleone.seqno);
                sampleone = d.ECGStream.ECG.ElementAt(1);
                // Packet timestamp from entry 1.
                double timestamp = Convert.ToDouble(sampleone.timestamp);
                // The row loop starts at entry 2.
                for (int i = 2; i < d.ECGStream.ECG.Count; i++)
                {
                    if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                    {
                        if (d.ECGStream.QoffsetData != null)
                        {
                            // QoffsetData index i - 2.
                            var qoffset = d.ECGStream.QoffsetData.ElementAt(i - 2);
                            QOffset = qoffset.Qoffset;
                        }
                    }

                    if (CommonLogSystem.ECGFilterType != (int)ADPDAppStateName.Raw_Data) //filtered data enabled
                    {
                        if (d.ECGStream.FilteredData != null)
                        {
                            // FilteredData index i - 1.
                            var adpdSlotA_FilterData = d.ECGStream.FilteredData.ElementAt(i - 1);
                            FilterData = adpdSlotA_FilterData.ECG_FilteredData;
                        }
                    }

                    if (CommonLogSystem.ECGUnitType != (int)ADPDAppStateName.Raw_Count) //Unit TYpe enabled
                    {
                        if (d.ECGStream.UnitData != null)
                        {
                            // UnitData index i - 1.
                            var adpdSlotA_UnitData = d.ECGStream.UnitData.ElementAt(i - 1);
                            UnitData = adpdSlotA_UnitData.ECG_UnitData;
                        }
                    }

                    var ecgsample = d.ECGStream.ECG.ElementAt(i);

                    // The first slot H sample skips the loss step.
                    if (adpdSlotH_PrevTS != 0)
                    {
                        // The gap to the previous slot H packet.
                        ts_diff_adpd_slotH = timestamp - adpdSlotH_PrevTS;

                        // Example: 8 after 2 gives 6, so 5 are added.
                        adpdPacketDiff = index - adpdH_PrevPacket;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotH_Packetlost += (adpdPacketDiff - 1);
                        }
                    }

                    // Called per sample with slot H's gap.
                    Common_Packetstructer.TickCalculation(timestamp, ts_diff_adpd_slotH);
                    epoch_delta_time = ParseM2M2headerClass.GetEpochDeltaTime(timestamp);
                    // The row branches match the header branches.
                    if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                    {
                        // Qoffset row, five values.
                        ADPDCL8_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", epoch_delta_time, ecgsample.ECG_RawData, ecgsample.HR, QOffset_ch2, QOffset);
                    }
                    else if (CommonLogSystem.ECGFilterType != (int)ADPDAppStateName.Raw_Data) //filtered data enabled
                    {
                        // Filter row.
                        if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            ADPDCL8_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", epoch_delta_time, ecgsample.ECG_RawData, FilterData, ecgsample.HR);
                        else
                            ADPDCL8_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", epoch_delta_time, ecgsample.ECG_RawData, FilterData, UnitData, ecgsample.HR);
                    }
                    else
                    {
                        // Plain row.
                        if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            ADPDCL8_Info.FileCsvWrite.WriteLine("{0},{1},{2}", epoch_delta_time, ecgsample.ECG_RawData, ecgsample.HR);
                        else
                            ADPDCL8_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", epoch_delta_time, ecgsample.ECG_RawData, UnitData, ecgsample.HR);
                    }
                    // Saved for the next packet's comparison.
                    adpdSlotH_PrevTS = timestamp;
                    adpdH_PrevPacket = index;
                }
            }
            else
            {
                // Channel 2 of slot H.
                if (sampleone.Channel_num == 2) //Read Channel2
                {
                    // First slot H channel-2 line.
                    if (is_adpdcl_initial8a == true)
                    {
                        // Index 7 in the channel-2 array.
                        channel2_check[7] = true;
                        is_adpdcl_initial8a = false;
                        // Opened as ECGAppStream_SlotHChannel2.
                        ADPDCL8a_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameH + "Channel2");
                        DataTimeWriter(ADPDCL8a_Info);
                        ADPDCL8a_Info.FileCsvWrite.WriteLine("{0},{1}", "", "SLOT H");
                        ADPDCL8a_Info.FileCsvWrite.WriteLine("{0},{1}", "", "Ch2");

                        // The header width depends on the Qoffset flag.
                        if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                        {
                            ADPDCL8a_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", "Epoch Delta TS", "D2", "S2", "QOffsetD2", "QOffsetS2");
                        }
                        else
                        {
                            ADPDCL8a_Info.FileCsvWrite.WriteLine("{0},{1},{2}", "Epoch Delta TS", "D2", "S2");
                        }
                    }
                    // The seqno and timestamp for this channel-2 packet.
                    sampleone = d.ECGStream.ECG.ElementAt(0);
                    int index = Convert.ToInt32(sampleone.seqno);
                    sampleone = d.ECGStream.ECG.ElementAt(1);
                    double timestamp = Convert.ToDouble(sampleone.timestamp);
                    // Samples start at entry 2.
                    for (int i = 2; i < d.ECGStream.ECG.Count; i++)
                    {
                        if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                        {
                            if (d.ECGStream.QoffsetData != null)
                            {
                                var qoffset = d.ECGStream.QoffsetData.ElementAt(i - 2);
                            }
                        }
                        var ecgsample = d.ECGStream.ECG.ElementAt(i);

                        // Gate on the slot H channel-2 previous timestamp.
                        if (adpdSlotH_PrevTS_Ch2 != 0)
                        {
                            // The channel-2 gap for slot H.
                            ts_diff_adpd_slotH_Ch2 = timestamp - adpdSlotH_PrevTS_Ch2;

                            // Example: 100 after 90 gives 10, so 9 are added to the channel-2
                            // count.
                            adpdPacketDiff = index - adpdH_PrevPacket_Ch2;
                            if (adpdPacketDiff > 1)
                            {
                                adpdSlotH_Packetlost_Ch2 += (adpdPacketDiff - 1);
                            }
                        }

                        // Called with slot H's channel-2 gap.
                        Common_Packetstructer.TickCalculation(timestamp, ts_diff_adpd_slotH_Ch2);
                        epoch_delta_time = ParseM2M2headerClass.GetEpochDeltaTime(timestamp);

                        // Five or three values per row.
                        if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                        {
                            ADPDCL8a_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", epoch_delta_time, ecgsample.ECG_RawData, ecgsample.HR, QOffset_ch2, QOffset);
                        }
                        else
                        {
                            ADPDCL8a_Info.FileCsvWrite.WriteLine("{0},{1},{2}", epoch_delta_time, ecgsample.ECG_RawData, ecgsample.HR);
                        }
                        // Saved per row.
                        adpdSlotH_PrevTS_Ch2 = timestamp;
                        adpdH_PrevPacket_Ch2 = index;
                    }
                }
            }
        }


        /// <summary>
        /// File-name prefix for slot I.
        /// </summary>
        string Packet_nameI = "ECGAppStream_SlotI";
        string Packet_name9 = "ECGAppStream";
        public bool is_adpdcl_initial9 = true;
        public bool is_adpdcl_initial9a = true;
        public Common_Packetstructer.PacketInformation ADPDCL9_Info = new Common_Packetstructer.PacketInformation();
        public Common_Packetstructer.PacketInformation ADPDCL9a_Info = new Common_Packetstructer.PacketInformation();
        public void Parse_ADPDCLAppStream9(string p_jsonline, string output_csv_path)
        {
            // Not inside a try, so failures reach the caller.
            var d = JsonConvert.DeserializeObject<RootObject_ECGInfo>(p_jsonline);
            // The channel is read from entry 1.
            var sampleone = d.ECGStream.ECG.ElementAt(1);
            //Declaring the nullable variable

            System.Nullable<double> QOffset_ch2 = 0;
            System.Nullable<double> QOffset = 0;
            System.Nullable<double> FilterData = 0;
            System.Nullable<double> UnitData = 0;
            System.Nullable<double> epoch_delta_time = 0;
            // Channel-1 handling for slot I.
            if (sampleone.Channel_num == 1) //Read Channel1
            {
                if (is_adpdcl_initial9 == true)
                {
                    // Index 8 stands for slot I.
                    slot_check[8] = true;
                    is_adpdcl_initial9 = false;
                    // Opened as ECGAppStream_SlotIChannel1.
                    ADPDCL9_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameI + "Channel1");
                    // The preamble lines come first.
                    DataTimeWriter(ADPDCL9_Info);
                    ADPDCL9_Info.FileCsvWrite.WriteLine("{0},{1}", "", "SLOT I");
                    ADPDCL9_Info.FileCsvWrite.WriteLine("{0},{1}", "", "Ch1");

                    // Two filter types are labelled; the others keep the shared label.
                    switch (CommonLogSystem.ECGFilterType)
                    {
                        case (int)ADPDAppStateName.Moving_Average_Data:
                            filterName = "Filtered Data(MA)";
                            break;
                        case (int)ADPDAppStateName.Slow_Signal_Data:
                            filterName = "Filtered Data(Delay)";
                            break;
                    }

                    // The unit label follows the same two-way rule.
                    if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                    {
                        unitName = "Count";
                    }
                    else if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Unit_MicroVolt)
                    {
                        unitName = "microVolt";
                    }

                    // Qoffset header.
                    if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                    {
                        ADPDCL9_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", "Epoch Delta TS", "D1", "S1", "QOffsetD1", "QOffsetS1");
                    }
                    else if (CommonLogSystem.ECGFilterType != (int)ADPDAppStateName.Raw_Data) //filtered data enabled
                    {
                        // Filter header.
                        if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            ADPDCL9_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", "Epoch Delta TS", "ECG RawData", filterName, "HR");
                        else
                            ADPDCL9_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", "Epoch Delta TS", "ECG RawData", filterName, unitName, "HR");
                    }
                    else
                    {
                        // Plain header.
                        if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            ADPDCL9_Info.FileCsvWrite.WriteLine("{0},{1},{2}", "Epoch Delta TS", "ECG RawData", "HR");
                        else
                            ADPDCL9_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", "Epoch Delta TS", "ECG RawData", unitName, "HR");
                    }
                }

                // The packet seqno from entry 0.
                sampleone = d.ECGStream.ECG.ElementAt(0);
                // Example: "2" becomes 2.
                int index = Convert.ToInt32(sampleone.seqno);
                sampleone = d.ECGStream.ECG.ElementAt(1);
                // The packet timestamp from entry 1.
                double timestamp = Convert.ToDouble(sampleone.timestamp);
                // A row for each sample entry.
                for (int i = 2; i < d.ECGStream.ECG.Count; i++)
                {
                    if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                    {
                        if (d.ECGStream.QoffsetData != null)
                        {
                            // QoffsetData at i - 2.
                            var qoffset = d.ECGStream.QoffsetData.ElementAt(i - 2);
                            QOffset = qoffset.Qoffset;
                        }
                    }

                    if (CommonLogSystem.ECGFilterType != (int)ADPDAppStateName.Raw_Data) //filtered data enabled
                    {
                        if (d.ECGStream.FilteredData != null)
                        {
                            // FilteredData at i - 1.
                            var adpdSlotA_FilterData = d.ECGStream.FilteredData.ElementAt(i - 1);
                            FilterData = adpdSlotA_FilterData.ECG_FilteredData;
                        }
                    }

                    if (CommonLogSystem.ECGUnitType != (int)ADPDAppStateName.Raw_Count) //Unit TYpe enabled
                    {
                        if (d.ECGStream.UnitData != null)
                        {
                            // UnitData at i - 1.
                            var adpdSlotA_UnitData = d.ECGStream.UnitData.ElementAt(i - 1);
                            UnitData = adpdSlotA_UnitData.ECG_UnitData;
                        }
                    }

                    var ecgsample = d.ECGStream.ECG.ElementAt(i);

                    // The loss check starts after slot I's first sample.
                    if (adpdSlotI_PrevTS != 0)
                    {
                        // The gap to slot I's previous packet.
                        ts_diff_adpd_slotI = timestamp - adpdSlotI_PrevTS;

                        // Example: 2 after 65000 gives a negative diff, so nothing is added.
                        adpdPacketDiff = index - adpdI_PrevPacket;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotI_Packetlost += (adpdPacketDiff - 1);
                        }
                    }

                    // Called per sample with slot I's gap.
                    Common_Packetstructer.TickCalculation(timestamp, ts_diff_adpd_slotI);
                    epoch_delta_time = ParseM2M2headerClass.GetEpochDeltaTime(timestamp);
                    // Same branch order as the header.
                    if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                    {
                        // Qoffset row.
                        ADPDCL9_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", epoch_delta_time, ecgsample.ECG_RawData, ecgsample.HR, QOffset_ch2, QOffset);
                    }
                    else if (CommonLogSystem.ECGFilterType != (int)ADPDAppStateName.Raw_Data) //filtered data enabled
                    {
                        // Filter row.
                        if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            ADPDCL9_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", epoch_delta_time, ecgsample.ECG_RawData, FilterData, ecgsample.HR);
                        else
                            ADPDCL9_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", epoch_delta_time, ecgsample.ECG_RawData, FilterData, UnitData, ecgsample.HR);
                    }
                    else
                    {
                        // Plain row.
                        if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            ADPDCL9_Info.FileCsvWrite.WriteLine("{0},{1},{2}", epoch_delta_time, ecgsample.ECG_RawData, ecgsample.HR);
                        else
                            ADPDCL9_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", epoch_delta_time, ecgsample.ECG_RawData, UnitData, ecgsample.HR);
                    }
                    // Remembered for the next packet.
                    adpdSlotI_PrevTS = timestamp;
                    adpdI_PrevPacket = index;
                }
            }
            else
            {
                // Channel 2 of slot I.
                if (sampleone.Channel_num == 2) //Read Channel2
                {
                    if (is_adpdcl_initial9a == true)
                    {
                        // Index 8 in the channel-2 array.
                        channel2_check[8] = true;
                        is_adpdcl_initial9a = false;
                        // Opened as ECGAppStream_SlotIChannel2.
                        ADPDCL9a_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameI + "Channel2");
                        DataTimeWriter(ADPDCL9a_Info);
                        ADPDCL9a_Info.FileCsvWrite.WriteLine("{0},{1}", "", "SLOT I");
                        ADPDCL9a_Info.FileCsvWrite.WriteLine("{0},{1}", "", "Ch2");

                        // Five or three header columns.
                        if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                        {
                            ADPDCL9a_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", "Epoch Delta TS", "D2", "S2", "QOffsetD2", "QOffsetS2");
                        }
                        else
                        {
                            ADPDCL9a_Info.FileCsvWrite.WriteLine("{0},{1},{2}", "Epoch Delta TS", "D2", "S2");
                        }
                    }
                    // The seqno and timestamp for this channel-2 packet.
                    sampleone = d.ECGStream.ECG.ElementAt(0);
                    int index = Convert.ToInt32(sampleone.seqno);
                    sampleone = d.ECGStream.ECG.ElementAt(1);
                    double timestamp = Convert.ToDouble(sampleone.timestamp);
                    // Samples start at entry 2.
                    for (int i = 2; i < d.ECGStream.ECG.Count; i++)
                    {
                        if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                        {
                            if (d.ECGStream.QoffsetData != null)
                            {
                                var qoffset = d.ECGStream.QoffsetData.ElementAt(i - 2);
                            }
                        }

                        var ecgsample = d.ECGStream.ECG.ElementAt(i);

                        if (adpdSlotI_PrevTS_Ch2 != 0)
                        {
                            // The channel-2 gap for slot I.
                            ts_diff_adpd_slotI_Ch2 = timestamp - adpdSlotI_PrevTS_Ch2;

                            // Example: 21 after 20 gives 1, so nothing is lost.
                            adpdPacketDiff = index - adpdI_PrevPacket_Ch2;
                            if (adpdPacketDiff > 1)
                            {
                                adpdSlotI_Packetlost_Ch2 += (adpdPacketDiff - 1);
                            }
                        }
                        // Called with slot I's channel-2 gap.
                        Common_Packetstructer.TickCalculation(timestamp, ts_diff_adpd_slotI_Ch2);
                        epoch_delta_time = ParseM2M2headerClass.GetEpochDeltaTime(timestamp);

                        // Row width by the Qoffset flag.
                        if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                        {
                            ADPDCL9a_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", epoch_delta_time, ecgsample.ECG_RawData, ecgsample.HR, QOffset_ch2, QOffset);
                        }
                        else
                        {
                            ADPDCL9a_Info.FileCsvWrite.WriteLine("{0},{1},{2}", epoch_delta_time, ecgsample.ECG_RawData, ecgsample.HR);
                        }
                        // Saved per row.
                        adpdSlotI_PrevTS_Ch2 = timestamp;
                        adpdI_PrevPacket_Ch2 = index;
                    }
                }
            }
        }


        /// <summary>
        /// File-name prefix for slot J.
        /// </summary>
        string Packet_nameJ = "ECGAppStream_SlotJ";
        string Packet_name10 = "ECGAppStream";
        /// <summary>
        /// First-call flag for slot J channel 1.
        /// </summary>
        public bool is_adpdcl_initial10 = true;
        /// <summary>
        /// First-call flag for slot J channel 2.
        /// </summary>
        public bool is_adpdcl_initial10a = true;
        /// <summary>
        /// Holds the slot J channel-1 writer.
        /// </summary>
        public Common_Packetstructer.PacketInformation ADPDCL10_Info = new Common_Packetstructer.PacketInformation();
        /// <summary>
        /// Holds the slot J channel-2 writer.
        /// </summary>
        public Common_Packetstructer.PacketInformation ADPDCL10a_Info = new Common_Packetstructer.PacketInformation();
        /// <summary>
        /// Handles Source "10" with the slot J fields, following the same steps as the other slot
        /// handlers: re-parse, branch on the channel in entry 1, open and head that channel's file
        /// on first use, then write one row per sample and update the gap and loss fields.
        /// </summary>
        public void Parse_ADPDCLAppStream10(string p_jsonline, string output_csv_path)
        {
            // Exceptions from here are not caught in this method.
            var d = JsonConvert.DeserializeObject<RootObject_ECGInfo>(p_jsonline);
            // The channel is read from entry 1.
            var sampleone = d.ECGStream.ECG.ElementAt(1);
            //Declaring the nullable variable

            System.Nullable<double> QOffset_ch2 = 0;
            System.Nullable<double> QOffset = 0;
            System.Nullable<double> FilterData = 0;
            System.Nullable<double> UnitData = 0;
            System.Nullable<double> epoch_delta_time = 0;
            // Channel-1 path for slot J.
            if (sampleone.Channel_num == 1) //Read Channel1
            {
                // First slot J channel-1 line.
                if (is_adpdcl_initial10 == true)
                {
                    // Index 9 stands for slot J.
                    slot_check[9] = true;
                    is_adpdcl_initial10 = false;
                    // Opened as ECGAppStream_SlotJChannel1.
                    ADPDCL10_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameJ + "Channel1");
                    // The preamble is written first.
                    DataTimeWriter(ADPDCL10_Info);
                    ADPDCL10_Info.FileCsvWrite.WriteLine("{0},{1}", "", "SLOT J");
                    ADPDCL10_Info.FileCsvWrite.WriteLine("{0},{1}", "", "Ch1");

                    // Only MA and Delay set the filter label.
                    switch (CommonLogSystem.ECGFilterType)
                    {
                        case (int)ADPDAppStateName.Moving_Average_Data:
                            filterName = "Filtered Data(MA)";
                            break;
                        case (int)ADPDAppStateName.Slow_Signal_Data:
                            filterName = "Filtered Data(Delay)";
                            break;
                    }

                    // Unit label for Raw_Count or Unit_MicroVolt.
                    if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                    {
                        unitName = "Count";
                    }
                    else if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Unit_MicroVolt)
                    {
                        unitName = "microVolt";
                    }

                    // Qoffset header.
                    if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                    {
                        ADPDCL10_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", "Epoch Delta TS", "D1", "S1", "QOffsetD1", "QOffsetS1");
                    }
                    else if (CommonLogSystem.ECGFilterType != (int)ADPDAppStateName.Raw_Data) //filtered data enabled
                    {
                        // Filter header.
                        if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            ADPDCL10_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", "Epoch Delta TS", "ECG RawData", filterName, "HR");
                        else
                            ADPDCL10_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", "Epoch Delta TS", "ECG RawData", filterName, unitName, "HR");
                    }
                    else
                    {
                        // Plain header.
                        if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            ADPDCL10_Info.FileCsvWrite.WriteLine("{0},{1},{2}", "Epoch Delta TS", "ECG RawData", "HR");
                        else
                            ADPDCL10_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", "Epoch Delta TS", "ECG RawData", unitName, "HR");
                    }
                }

                // The packet seqno from entry 0.
                sampleone = d.ECGStream.ECG.ElementAt(0);
                // Example: "333" becomes 333.
                int index = Convert.ToInt32(sampleone.seqno);
                sampleone = d.ECGStream.ECG.ElementAt(1);
                // The packet timestamp from entry 1.
                double timestamp = Convert.ToDouble(sampleone.timestamp);
                // Row loop from entry 2.
                for (int i = 2; i < d.ECGStream.ECG.Count; i++)
                {
                    if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                    {
                        if (d.ECGStream.QoffsetData != null)
                        {
                            // QoffsetData at i - 2.
                            var qoffset = d.ECGStream.QoffsetData.ElementAt(i - 2);
                            QOffset = qoffset.Qoffset;
                        }
                    }

                    if (CommonLogSystem.ECGFilterType != (int)ADPDAppStateName.Raw_Data) //filtered data enabled
                    {
                        if (d.ECGStream.FilteredData != null)
                        {
                            // FilteredData at i - 1.
                            var adpdSlotA_FilterData = d.ECGStream.FilteredData.ElementAt(i - 1);
                            FilterData = adpdSlotA_FilterData.ECG_FilteredData;
                        }
                    }

                    if (CommonLogSystem.ECGUnitType != (int)ADPDAppStateName.Raw_Count) //Unit TYpe enabled
                    {
                        if (d.ECGStream.UnitData != null)
                        {
                            // UnitData at i - 1.
                            var adpdSlotA_UnitData = d.ECGStream.UnitData.ElementAt(i - 1);
                            UnitData = adpdSlotA_UnitData.ECG_UnitData;
                        }
                    }

                    var ecgsample = d.ECGStream.ECG.ElementAt(i);

                    // Slot J's first sample skips the loss step.
                    if (adpdSlotJ_PrevTS != 0)
                    {
                        // The gap between slot J packets.
                        ts_diff_adpd_slotJ = timestamp - adpdSlotJ_PrevTS;

                        // Example: 333 after 330 gives 3, so 2 are added.
                        adpdPacketDiff = index - adpdJ_PrevPacket;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotJ_Packetlost += (adpdPacketDiff - 1);
                        }
                    }

                    // Called per sample with slot J's gap.
                    Common_Packetstructer.TickCalculation(timestamp, ts_diff_adpd_slotJ);
                    epoch_delta_time = ParseM2M2headerClass.GetEpochDeltaTime(timestamp);

                    // Rows follow the header branches.
                    if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                    {
                        // Qoffset row.
                        ADPDCL10_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", epoch_delta_time, ecgsample.ECG_RawData, ecgsample.HR, QOffset_ch2, QOffset);
                    }
                    else if (CommonLogSystem.ECGFilterType != (int)ADPDAppStateName.Raw_Data) //filtered data enabled
                    {
                        // Filter row.
                        if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            ADPDCL10_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", epoch_delta_time, ecgsample.ECG_RawData, FilterData, ecgsample.HR);
                        else
                            ADPDCL10_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", epoch_delta_time, ecgsample.ECG_RawData, FilterData, UnitData, ecgsample.HR);
                    }
                    else
                    {
                        // Plain row.
                        if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            ADPDCL10_Info.FileCsvWrite.WriteLine("{0},{1},{2}", epoch_delta_time, ecgsample.ECG_RawData, ecgsample.HR);
                        else
                            ADPDCL10_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", epoch_delta_time, ecgsample.ECG_RawData, UnitData, ecgsample.HR);
                    }
                    // Saved for the next packet.
                    adpdSlotJ_PrevTS = timestamp;
                    adpdJ_PrevPacket = index;
                }
            }
            else
            {
                // Channel 2 of slot J.
                if (sampleone.Channel_num == 2) //Read Channel2
                {
                    // First slot J channel-2 line.
                    if (is_adpdcl_initial10a == true)
                    {
                        // Index 9 in the channel-2 array.
                        channel2_check[9] = true;
                        is_adpdcl_initial10a = false;
                        // Opened as ECGAppStream_SlotJChannel2.
                        ADPDCL10a_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameJ + "Channel2");
                        DataTimeWriter(ADPDCL10a_Info);
                        ADPDCL10a_Info.FileCsvWrite.WriteLine("{0},{1}", "", "SLOT J");
                        ADPDCL10a_Info.FileCsvWrite.WriteLine("{0},{1}", "", "Ch2");

                        // The header width depends on the Qoffset flag.
                        if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                        {
                            ADPDCL10a_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", "Epoch Delta TS", "D2", "S2", "QOffsetD2", "QOffsetS2");
                        }
                        else
                        {
                            ADPDCL10a_Info.FileCsvWrite.WriteLine("{0},{1},{2}", "Epoch Delta TS", "D2", "S2");
                        }
                    }
                    // The seqno and timestamp for this channel-2 packet.
                    sampleone = d.ECGStream.ECG.ElementAt(0);
                    int index = Convert.ToInt32(sampleone.seqno);
                    sampleone = d.ECGStream.ECG.ElementAt(1);
                    double timestamp = Convert.ToDouble(sampleone.timestamp);
                    // Samples from entry 2.
                    for (int i = 2; i < d.ECGStream.ECG.Count; i++)
                    {
                        if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                        {
                            if (d.ECGStream.QoffsetData != null)
                            {
                                var qoffset = d.ECGStream.QoffsetData.ElementAt(i - 2);
                            }
                        }
                        var ecgsample = d.ECGStream.ECG.ElementAt(i);

                        // Gate on the slot J channel-2 previous timestamp.
                        if (adpdSlotJ_PrevTS_Ch2 != 0)
                        {
                            // The channel-2 gap for slot J.
                            ts_diff_adpd_slotJ_Ch2 = timestamp - adpdSlotJ_PrevTS_Ch2;

                            // Example: 15 after 11 gives 4, so 3 are added to the channel-2 count.
                            adpdPacketDiff = index - adpdJ_PrevPacket_Ch2;
                            if (adpdPacketDiff > 1)
                            {
                                adpdSlotJ_Packetlost_Ch2 += (adpdPacketDiff - 1);
                            }
                        }

                        // Called with slot J's channel-2 gap.
                        Common_Packetstructer.TickCalculation(timestamp, ts_diff_adpd_slotJ_Ch2);
                        epoch_delta_time = ParseM2M2headerClass.GetEpochDeltaTime(timestamp);

                        // Five or three values per row.
                        if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                        {
                            ADPDCL10a_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", epoch_delta_time, ecgsample.ECG_RawData, ecgsample.HR, QOffset_ch2, QOffset);
                        }
                        else
                        {
                            ADPDCL10a_Info.FileCsvWrite.WriteLine("{0},{1},{2}", epoch_delta_time, ecgsample.ECG_RawData, ecgsample.HR);
                        }
                        // Saved per row.
                        adpdSlotJ_PrevTS_Ch2 = timestamp;
                        adpdJ_PrevPacket_Ch2 = index;
                    }
                }
            }
        }


        /// <summary>
        /// File-name prefix for slot K.
        /// </summary>
        string Packet_nameK = "ECGAppStream_SlotK";
        string Packet_name11 = "ECGAppStream";
        /// <summary>
        /// First-call flag for slot K channel 1.
        /// </summary>
        public bool is_adpdcl_initial11 = true;
        /// <summary>
        /// First-call flag for slot K channel 2.
        /// </summary>
        public bool is_adpdcl_initial11a = true;
        /// <summary>
        /// Holds the slot K channel-1 writer.
        /// </summary>
        public Common_Packetstructer.PacketInformation ADPDCL11_Info = new Common_Packetstructer.PacketInformation();
        /// <summary>
        /// Holds the slot K channel-2 writer.
        /// </summary>
        public Common_Packetstructer.PacketInformation ADPDCL11a_Info = new Common_Packetstructer.PacketInformation();
        /// <summary>
        /// Handles Source "11" with the slot K fields, following the same steps as the other slot
        /// handlers. Its loss counters grow by one less than each forward jump in the packet seqno.
        /// </summary>
        public void Parse_ADPDCLAppStream11(string p_jsonline, string output_csv_path)
        {
            // Parsed again from the raw text, with no exception handling.
            var d = JsonConvert.DeserializeObject<RootObject_ECGInfo>(p_jsonline);
            // The channel is read from entry 1.
            var sampleone = d.ECGStream.ECG.ElementAt(1);
            //Declaring the nullable variable

            System.Nullable<double> QOffset_ch2 = 0;
            System.Nullable<double> QOffset = 0;
            System.Nullable<double> FilterData = 0;
            System.Nullable<double> UnitData = 0;
            System.Nullable<double> epoch_delta_time = 0;
            // Channel-1 path for slot K.
            if (sampleone.Channel_num == 1) //Read Channel1
            {
                // First slot K channel-1 line.
                if (is_adpdcl_initial11 == true)
                {
                    // Index 10 stands for slot K.
                    slot_check[10] = true;
                    is_adpdcl_initial11 = false;
                    // Opened as ECGAppStream_SlotKChannel1.
                    ADPDCL11_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameK + "Channel1");
                    // The preamble is written first.
                    DataTimeWriter(ADPDCL11_Info);
                    ADPDCL11_Info.FileCsvWrite.WriteLine("{0},{1}", "", "SLOT K");
                    ADPDCL11_Info.FileCsvWrite.WriteLine("{0},{1}", "", "Ch1");

                    // The filter label is set for two types only.
                    switch (CommonLogSystem.ECGFilterType)
                    {
                        case (int)ADPDAppStateName.Moving_Average_Data:
                            filterName = "Filtered Data(MA)";
                            break;
                        case (int)ADPDAppStateName.Slow_Signal_Data:
                            filterName = "Filtered Data(Delay)";
                            break;
                    }

                    // The unit label follows the same rule as the other slots.
                    if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                    {
                        unitName = "Count";
                    }
                    else if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Unit_MicroVolt)
                    {
                        unitName = "microVolt";
                    }

                    // Qoffset header.
                    if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                    {
                        ADPDCL11_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", "Epoch Delta TS", "D1", "S1", "QOffsetD1", "QOffsetS1");
                    }
                    else if (CommonLogSystem.ECGFilterType != (int)ADPDAppStateName.Raw_Data) //filtered data enabled
                    {
                        // Filter header.
                        if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            ADPDCL11_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", "Epoch Delta TS", "ECG RawData", filterName, "HR");
                        else
                            ADPDCL11_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", "Epoch Delta TS", "ECG RawData", filterName, unitName, "HR");
                    }
                    else
                    {
                        // Plain header.
                        if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            ADPDCL11_Info.FileCsvWrite.WriteLine("{0},{1},{2}", "Epoch Delta TS", "ECG RawData", "HR");
                        else
                            ADPDCL11_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", "Epoch Delta TS", "ECG RawData", unitName, "HR");
                    }
                }


                // The packet seqno from entry 0.
                sampleone = d.ECGStream.ECG.ElementAt(0);
                // Example: "11" becomes 11.
                int index = Convert.ToInt32(sampleone.seqno);
                sampleone = d.ECGStream.ECG.ElementAt(1);
                // The packet timestamp from entry 1.
                double timestamp = Convert.ToDouble(sampleone.timestamp);
                // Row loop from entry 2.
                for (int i = 2; i < d.ECGStream.ECG.Count; i++)
                {
                    if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                    {
                        if (d.ECGStream.QoffsetData != null)
                        {
                            // QoffsetData at i - 2.
                            var qoffset = d.ECGStream.QoffsetData.ElementAt(i - 2);
                            QOffset = qoffset.Qoffset;
                        }
                    }

                    if (CommonLogSystem.ECGFilterType != (int)ADPDAppStateName.Raw_Data) //filtered data enabled
                    {
                        if (d.ECGStream.FilteredData != null)
                        {
                            // FilteredData at i - 1.
                            var adpdSlotA_FilterData = d.ECGStream.FilteredData.ElementAt(i - 1);
                            FilterData = adpdSlotA_FilterData.ECG_FilteredData;
                        }
                    }

                    if (CommonLogSystem.ECGUnitType != (int)ADPDAppStateName.Raw_Count) //Unit TYpe enabled
                    {
                        if (d.ECGStream.UnitData != null)
                        {
                            // UnitData at i - 1.
                            var adpdSlotA_UnitData = d.ECGStream.UnitData.ElementAt(i - 1);
                            UnitData = adpdSlotA_UnitData.ECG_UnitData;
                        }
                    }

                    var ecgsample = d.ECGStream.ECG.ElementAt(i);

                    // The first slot K sample skips the loss step.
                    if (adpdSlotK_PrevTS != 0)
                    {
                        // The gap between slot K packets.
                        ts_diff_adpd_slotK = timestamp - adpdSlotK_PrevTS;

                        // Example: 11 after 9 gives 2, so 1 is added.
                        adpdPacketDiff = index - adpdK_PrevPacket;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotK_Packetlost += (adpdPacketDiff - 1);
                        }
                    }

                    // Called per sample with slot K's gap.
                    Common_Packetstructer.TickCalculation(timestamp, ts_diff_adpd_slotK);
                    epoch_delta_time = ParseM2M2headerClass.GetEpochDeltaTime(timestamp);
                    // The row branches mirror the header.
                    if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                    {
                        // Qoffset row.
                        ADPDCL11_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", epoch_delta_time, ecgsample.ECG_RawData, ecgsample.HR, QOffset_ch2, QOffset);
                    }
                    else if (CommonLogSystem.ECGFilterType != (int)ADPDAppStateName.Raw_Data) //filtered data enabled
                    {
                        // Filter row.
                        if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            ADPDCL11_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", epoch_delta_time, ecgsample.ECG_RawData, FilterData, ecgsample.HR);
                        else
                            ADPDCL11_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", epoch_delta_time, ecgsample.ECG_RawData, FilterData, UnitData, ecgsample.HR);
                    }
                    else
                    {
                        // Plain row.
                        if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            ADPDCL11_Info.FileCsvWrite.WriteLine("{0},{1},{2}", epoch_delta_time, ecgsample.ECG_RawData, ecgsample.HR);
                        else
                            ADPDCL11_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", epoch_delta_time, ecgsample.ECG_RawData, UnitData, ecgsample.HR);
                    }
                    // Saved for the next packet.
                    adpdSlotK_PrevTS = timestamp;
                    adpdK_PrevPacket = index;
                }
            }
            else
            {
                // Channel 2 of slot K.
                if (sampleone.Channel_num == 2) //Read Channel2
                {
                    // First slot K channel-2 line.
                    if (is_adpdcl_initial11a == true)
                    {
                        // Index 10 in the channel-2 array.
                        channel2_check[10] = true;
                        is_adpdcl_initial11a = false;
                        // Opened as ECGAppStream_SlotKChannel2.
                        ADPDCL11a_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameK + "Channel2");
                        DataTimeWriter(ADPDCL11a_Info);
                        ADPDCL11a_Info.FileCsvWrite.WriteLine("{0},{1}", "", "SLOT K");
                        ADPDCL11a_Info.FileCsvWrite.WriteLine("{0},{1}", "", "Ch2");

                        // Five or three header columns.
                        if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                        {
                            ADPDCL11a_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", "Epoch Delta TS", "D2", "S2", "QOffsetD2", "QOffsetS2");
                        }
                        else
                        {
                            ADPDCL11a_Info.FileCsvWrite.WriteLine("{0},{1},{2}", "Epoch Delta TS", "D2", "S2");
                        }
                    }
                    // The seqno and timestamp for this channel-2 packet.
                    sampleone = d.ECGStream.ECG.ElementAt(0);
                    int index = Convert.ToInt32(sampleone.seqno);
                    sampleone = d.ECGStream.ECG.ElementAt(1);
                    double timestamp = Convert.ToDouble(sampleone.timestamp);
                    // Samples from entry 2.
                    for (int i = 2; i < d.ECGStream.ECG.Count; i++)
                    {
                        if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                        {
                            if (d.ECGStream.QoffsetData != null)
                            {
                                var qoffset = d.ECGStream.QoffsetData.ElementAt(i - 2);
                            }
                        }
                        var ecgsample = d.ECGStream.ECG.ElementAt(i);

                        // Gate on the slot K channel-2 previous timestamp.
                        if (adpdSlotK_PrevTS_Ch2 != 0)
                        {
                            // The channel-2 gap for slot K.
                            ts_diff_adpd_slotK_Ch2 = timestamp - adpdSlotK_PrevTS_Ch2;

                            // Example: 6 after 6 gives 0, so nothing is added.
                            adpdPacketDiff = index - adpdK_PrevPacket_Ch2;
                            if (adpdPacketDiff > 1)
                            {
                                adpdSlotK_Packetlost_Ch2 += (adpdPacketDiff - 1);
                            }
                        }

                        // Called with slot K's channel-2 gap.
                        Common_Packetstructer.TickCalculation(timestamp, ts_diff_adpd_slotK_Ch2);
                        epoch_delta_time = ParseM2M2headerClass.GetEpochDeltaTime(timestamp);

                        // Five or three values per row.
                        if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                        {
                            ADPDCL11a_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", epoch_delta_time, ecgsample.ECG_RawData, ecgsample.HR, QOffset_ch2, QOffset);
                        }
                        else
                        {
                            ADPDCL11a_Info.FileCsvWrite.WriteLine("{0},{1},{2}", epoch_delta_time, ecgsample.ECG_RawData, ecgsample.HR);
                        }
                        // Saved per row.
                        adpdSlotK_PrevTS_Ch2 = timestamp;
                        adpdK_PrevPacket_Ch2 = index;
                    }
                }
            }
        }


        /// <summary>
        /// File-name prefix for slot L, the last of the twelve slots.
        /// </summary>
        string Packet_nameL = "ECGAppStream_SlotL";
        string Packet_name12 = "ECGAppStream";
        /// <summary>
        /// First-call flag for slot L channel 1.
        /// </summary>
        public bool is_adpdcl_initial12 = true;
        /// <summary>
        /// First-call flag for slot L channel 2.
        /// </summary>
        public bool is_adpdcl_initial12a = true;
        /// <summary>
        /// Holds the slot L channel-1 writer.
        /// </summary>
        public Common_Packetstructer.PacketInformation ADPDCL12_Info = new Common_Packetstructer.PacketInformation();
        /// <summary>
        /// Holds the slot L channel-2 writer.
        /// </summary>
        public Common_Packetstructer.PacketInformation ADPDCL12a_Info = new Common_Packetstructer.PacketInformation();
        /// <summary>
        /// Handles Source "12", the highest Source the dispatcher matches, using the slot L fields.
        /// It follows the same per-channel file, header, row and loss steps as the other slot
        /// handlers, and exceptions propagate to the caller.
        /// </summary>
        public void Parse_ADPDCLAppStream12(string p_jsonline, string output_csv_path)
        {
            // Deserialized again from the raw line.
            var d = JsonConvert.DeserializeObject<RootObject_ECGInfo>(p_jsonline);
            // The channel is read from entry 1.
            var sampleone = d.ECGStream.ECG.ElementAt(1);
            //Declaring the nullable variable

            System.Nullable<double> QOffset_ch2 = 0;
            System.Nullable<double> QOffset = 0;
            System.Nullable<double> FilterData = 0;
            System.Nullable<double> UnitData = 0;
            System.Nullable<double> epoch_delta_time = 0;
            // Channel-1 path for slot L.
            if (sampleone.Channel_num == 1) //Read Channel1
            {
                // First slot L channel-1 line.
                if (is_adpdcl_initial12 == true)
                {
                    // Index 11, the last entry of slot_check, stands for slot L.
                    slot_check[11] = true;
                    is_adpdcl_initial12 = false;
                    // Opened as ECGAppStream_SlotLChannel1.
                    ADPDCL12_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameL + "Channel1");
                    // The preamble is written first.
                    DataTimeWriter(ADPDCL12_Info);
                    ADPDCL12_Info.FileCsvWrite.WriteLine("{0},{1}", "", "SLOT L");
                    ADPDCL12_Info.FileCsvWrite.WriteLine("{0},{1}", "", "Ch1");

                    // Only MA and Delay relabel the shared filter field.
                    switch (CommonLogSystem.ECGFilterType)
                    {
                        case (int)ADPDAppStateName.Moving_Average_Data:
                            filterName = "Filtered Data(MA)";
                            break;
                        case (int)ADPDAppStateName.Slow_Signal_Data:
                            filterName = "Filtered Data(Delay)";
                            break;
                    }

                    // Unit label for the two known unit types.
                    if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                    {
                        unitName = "Count";
                    }
                    else if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Unit_MicroVolt)
                    {
                        unitName = "microVolt";
                    }

                    // Qoffset header.
                    if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                    {
                        ADPDCL12_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", "Epoch Delta TS", "D1", "S1", "QOffsetD1", "QOffsetS1");
                    }
                    else if (CommonLogSystem.ECGFilterType != (int)ADPDAppStateName.Raw_Data) //filtered data enabled
                    {
                        // Filter header.
                        if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            ADPDCL12_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", "Epoch Delta TS", "ECG RawData", filterName, "HR");
                        else
                            ADPDCL12_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", "Epoch Delta TS", "ECG RawData", filterName, unitName, "HR");
                    }
                    else
                    {
                        // Plain header.
                        if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            ADPDCL12_Info.FileCsvWrite.WriteLine("{0},{1},{2}", "Epoch Delta TS", "ECG RawData", "HR");
                        else
                            ADPDCL12_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", "Epoch Delta TS", "ECG RawData", unitName, "HR");
                    }
                }


                // The packet seqno from entry 0.
                sampleone = d.ECGStream.ECG.ElementAt(0);
                // Example: "900" becomes 900.
                int index = Convert.ToInt32(sampleone.seqno);
                sampleone = d.ECGStream.ECG.ElementAt(1);
                // The packet timestamp from entry 1.
                double timestamp = Convert.ToDouble(sampleone.timestamp);
                // Row loop from entry 2.
                for (int i = 2; i < d.ECGStream.ECG.Count; i++)
                {
                    if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                    {
                        if (d.ECGStream.QoffsetData != null)
                        {
                            // QoffsetData at i - 2.
                            var qoffset = d.ECGStream.QoffsetData.ElementAt(i - 2);
                            QOffset = qoffset.Qoffset;
                        }
                    }

                    if (CommonLogSystem.ECGFilterType != (int)ADPDAppStateName.Raw_Data) //filtered data enabled
                    {
                        if (d.ECGStream.FilteredData != null)
                        {
                            // FilteredData at i - 1.
                            var adpdSlotA_FilterData = d.ECGStream.FilteredData.ElementAt(i - 1);
                            FilterData = adpdSlotA_FilterData.ECG_FilteredData;
                        }
                    }

                    if (CommonLogSystem.ECGUnitType != (int)ADPDAppStateName.Raw_Count) //Unit TYpe enabled
                    {
                        if (d.ECGStream.UnitData != null)
                        {
                            // UnitData at i - 1.
                            var adpdSlotA_UnitData = d.ECGStream.UnitData.ElementAt(i - 1);
                            UnitData = adpdSlotA_UnitData.ECG_UnitData;
                        }
                    }

                    var ecgsample = d.ECGStream.ECG.ElementAt(i);

                    // The first slot L sample skips the loss step.
                    if (adpdSlotL_PrevTS != 0)
                    {
                        // The gap between slot L packets.
                        ts_diff_adpd_slotL = timestamp - adpdSlotL_PrevTS;

                        // Example: 900 after 880 gives 20, so 19 are added.
                        adpdPacketDiff = index - adpdL_PrevPacket;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotL_Packetlost += (adpdPacketDiff - 1);
                        }
                    }

                    // Called per sample with slot L's gap.
                    Common_Packetstructer.TickCalculation(timestamp, ts_diff_adpd_slotL);
                    epoch_delta_time = ParseM2M2headerClass.GetEpochDeltaTime(timestamp);

                    // Rows follow the header branches.
                    if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                    {
                        // Qoffset row.
                        ADPDCL12_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", epoch_delta_time, ecgsample.ECG_RawData, ecgsample.HR, QOffset_ch2, QOffset);
                    }
                    else if (CommonLogSystem.ECGFilterType != (int)ADPDAppStateName.Raw_Data) //filtered data enabled
                    {
                        // Filter row.
                        if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            ADPDCL12_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", epoch_delta_time, ecgsample.ECG_RawData, FilterData, ecgsample.HR);
                        else
                            ADPDCL12_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", epoch_delta_time, ecgsample.ECG_RawData, FilterData, UnitData, ecgsample.HR);
                    }
                    else
                    {
                        // Plain row.
                        if (CommonLogSystem.ECGUnitType == (int)ADPDAppStateName.Raw_Count)
                            ADPDCL12_Info.FileCsvWrite.WriteLine("{0},{1},{2}", epoch_delta_time, ecgsample.ECG_RawData, ecgsample.HR);
                        else
                            ADPDCL12_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3}", epoch_delta_time, ecgsample.ECG_RawData, UnitData, ecgsample.HR);
                    }
                    // Saved for the next packet.
                    adpdSlotL_PrevTS = timestamp;
                    adpdL_PrevPacket = index;
                }
            }
            else
            {
                // Channel 2 of slot L.
                if (sampleone.Channel_num == 2) //Read Channel2
                {
                    // First slot L channel-2 line.
                    if (is_adpdcl_initial12a == true)
                    {
                        // Index 11, the last entry of channel2_check.
                        channel2_check[11] = true;
                        is_adpdcl_initial12a = false;
                        // Opened as ECGAppStream_SlotLChannel2.
                        ADPDCL12a_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameL + "Channel2");
                        DataTimeWriter(ADPDCL12a_Info);
                        ADPDCL12a_Info.FileCsvWrite.WriteLine("{0},{1}", "", "SLOT L");
                        ADPDCL12a_Info.FileCsvWrite.WriteLine("{0},{1}", "", "Ch2");

                        // Five or three header columns.
                        if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                        {
                            ADPDCL12a_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", "Epoch Delta TS", "D2", "S2", "QOffsetD2", "QOffsetS2");
                        }
                        else
                        {
                            ADPDCL12a_Info.FileCsvWrite.WriteLine("{0},{1},{2}", "Epoch Delta TS", "D2", "S2");
                        }
                    }
                    // The seqno and timestamp for this channel-2 packet.
                    sampleone = d.ECGStream.ECG.ElementAt(0);
                    int index = Convert.ToInt32(sampleone.seqno);
                    sampleone = d.ECGStream.ECG.ElementAt(1);
                    double timestamp = Convert.ToDouble(sampleone.timestamp);
                    // Samples from entry 2.
                    for (int i = 2; i < d.ECGStream.ECG.Count; i++)
                    {
                        if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                        {
                            if (d.ECGStream.QoffsetData != null)
                            {
                                var qoffset = d.ECGStream.QoffsetData.ElementAt(i - 2);
                            }
                        }
                        var ecgsample = d.ECGStream.ECG.ElementAt(i);

                        // Gate on the slot L channel-2 previous timestamp.
                        if (adpdSlotL_PrevTS_Ch2 != 0)
                        {
                            // The channel-2 gap for slot L.
                            ts_diff_adpd_slotL_Ch2 = timestamp - adpdSlotL_PrevTS_Ch2;

                            // Example: 44 after 41 gives 3, so 2 are added to
                            // adpdSlotL_Packetlost_Ch2.
                            adpdPacketDiff = index - adpdL_PrevPacket_Ch2;
                            if (adpdPacketDiff > 1)
                            {
                                adpdSlotL_Packetlost_Ch2 += (adpdPacketDiff - 1);
                            }
                        }

                        // Called with slot L's channel-2 gap.
                        Common_Packetstructer.TickCalculation(timestamp, ts_diff_adpd_slotL_Ch2);
                        epoch_delta_time = ParseM2M2headerClass.GetEpochDeltaTime(timestamp);

                        // Five or three values per row, matching the header.
                        if (PMSystemClass.QoffsetStatus == 1) //Qoffset value Enabled
                        {
                            ADPDCL12a_Info.FileCsvWrite.WriteLine("{0},{1},{2},{3},{4}", epoch_delta_time, ecgsample.ECG_RawData, ecgsample.HR, QOffset_ch2, QOffset);
                        }
                        else
                        {
                            ADPDCL12a_Info.FileCsvWrite.WriteLine("{0},{1},{2}", epoch_delta_time, ecgsample.ECG_RawData, ecgsample.HR);
                        }
                        // Saved per row for the next packet's comparison.
                        adpdSlotL_PrevTS_Ch2 = timestamp;
                        adpdL_PrevPacket_Ch2 = index;
                    }
                }
            }
        }
        #endregion

        #endregion

        #endregion

    }

}
