/*
 * Converts JSON lines from a MAX86178 app stream into CSV files, one per stream and channel, plus
 * one file for interrupt-status records. Parse_SPO2AppStream reads the Source field and passes the
 * raw line to the parser for stream 1, 2 or 3. That parser deserializes the line again, opens and
 * heads its file on first use, then writes one row per sample or, in impulse mode, rows of impulse
 * values. Fields holding each slot's previous timestamp and sequence number carry state between
 * calls, so a stream's lines must arrive in order for lost-packet counts to mean anything. Column
 * layout follows the static settings QoffsetStatus, LitStatus, ECGUnitType and MathOpStatus, which
 * are read both when a header is written and when each row is written.
 */
using CsvHelper;
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using System.IO;
using Newtonsoft.Json.Converters;

namespace LogHandlerSpO2
{
    /// <summary>
    /// Holds the JSON shapes used with Newtonsoft deserialization and all per-stream state. One
    /// instance has to see every line of a session, because first-use flags, open writers and
    /// previous-packet values live on the instance and nothing in this class resets them.
    /// </summary>
    public class SPO2AppStreamClass
    {

        /// <summary>
        /// Payload of one stream line. MAX86178 entries are positional: element 0 carries seqno,
        /// element 1 carries channel, timestamp, impulse settings and sample count, and entries
        /// from index 2 onward are the samples. Qoffset, UnitData and FilteredData, when present,
        /// are indexed per sample at the sample's position minus 2.
        /// </summary>
        public class MAX86178AppStream
        {
            public Common_Packetstructer.RawPacket RawPacket { get; set; }
            /// <summary>
            /// Compared as an exact string with "1", "2" and "3" by the dispatcher, so text such as
            /// "01" matches no case and the line is dropped.
            /// </summary>
            public string Source { get; set; }
            public List<MAX86178> MAX86178 { get; set; }
            /// <summary>
            /// Entry k pairs with MAX86178 entry k + 2. While QoffsetStatus is 1 the per-sample
            /// loops read it with ElementAt(arr1 - 2), so it must hold at least one entry per
            /// sample, or ElementAt throws ArgumentOutOfRangeException.
            /// </summary>
            public List<Qoffset> Qoffset { get; set; }
            /// <summary>
            /// Read per sample only when ECGUnitType is non-zero and the list is non-null; no Count
            /// check guards it, so it too needs one entry per sample.
            /// </summary>
            public List<UnitData> UnitData { get; set; }
            /// <summary>
            /// FilteredData reuses the UnitData shape. It is gated by ECGFilterType and, unlike
            /// UnitData, is read only when its Count is non-zero.
            /// </summary>
            public List<UnitData> FilteredData { get; set; }
        }

        /// <summary>
        /// One positional entry of the MAX86178 list; which properties matter depends on its index.
        /// seqno is text parsed with Convert.ToInt32, so a null seqno gives 0 and non-digit text
        /// throws FormatException.
        /// </summary>
        public class MAX86178
        {
            public string seqno { get; set; }
            /// <summary>
            /// Read from element 1: 1 selects the channel-1 path and 2 the channel-2 path.
            /// </summary>
            public int? Channel_num { get; set; }
            public double? timestamp { get; set; }
            /// <summary>
            /// adpddata_D, SH_Data and adpddata_L reach the writers as Dark, Signal and Lit;
            /// adpddata_I is the value written into impulse-mode rows.
            /// </summary>
            public int? adpddata_D { get; set; }
            public int? SH_Data { get; set; }
            public int? adpddata_L { get; set; }
            public int? adpddata_I { get; set; }
            /// <summary>
            /// An impulseMode of 1 on element 1 switches the channel-1 path to impulse rows; null
            /// or any other value takes the per-sample path. impulseSize is the number of values
            /// per impulse row and sample_num the number of impulse rows.
            /// </summary>
            public short? impulseMode { get; set; }
            public int? impulseSize { get; set; }
            public int? sample_num { get; set; }
        }

        /// <summary>
        /// Per-sample offsets for the D, S and L columns. D and S are written in every Q-offset
        /// row, L only when LitStatus is 1.
        /// </summary>
        public class Qoffset
        {
            public double? QoffsetD { get; set; }
            public double? QoffsetS { get; set; }
            public double? QoffsetL { get; set; }
        }

        /// <summary>
        /// D, S and L values for one sample; UnitData fills the uV columns.
        /// </summary>
        public class UnitData
        {
            public double? Adpddata_D { get; set; }
            public double? Adpddata_S { get; set; }
            public double? Adpddata_L { get; set; }
        }

        /// <summary>
        /// Top-level wrapper: the JSON line is an object whose MAX86178AppStream property holds the
        /// payload.
        /// </summary>
        public class RootObject_ADPDInfo
        {
            public MAX86178AppStream MAX86178AppStream { get; set; }
        }
        /* IntStatus */
        public class InterruptStatus
        {
            /// <summary>
            /// Interrupt-status record. All fields except Timestamp are written to the IntStatus
            /// file as the strings they arrive as; Timestamp is replaced in place by its
            /// epoch-delta value before the row is written.
            /// </summary>
            public Common_Packetstructer.RawPacket RawPacket { get; set; }
            public double? Timestamp { get; set; }
            public string seqno { get; set; }
            public string lvl0 { get; set; }
            public string lvl1 { get; set; }
            public string ts1 { get; set; }
            public string ts2 { get; set; }
        }
        /// <summary>
        /// Top-level wrapper for interrupt-status lines, read by Parse_ADPDCLIntStatus.
        /// </summary>
        public class RootObject_InterruptStatus
        {
            public InterruptStatus InterruptStatus { get; set; }
        }

        /*  ADPD slot A variables */
        private double? ts_diff_adpd_slotA = 0;
        /// <summary>
        /// Slot A state, used by stream 1 channel 1: timestamp and sequence number of the last
        /// packet, and a running count of skipped sequence numbers. A PrevTS of 0 means no packet
        /// has been seen, so the first packet computes no difference and counts no loss, and
        /// ts_diff keeps its initial 0.
        /// </summary>
        public double? adpdSlotA_PrevTS = 0;
        public int adpdA_PrevPacket;
        public int adpdSlotA_Packetlost;
        /// <summary>
        /// Scratch value shared by every stream and channel. It holds the current sequence number
        /// minus the previous one only while the loss count is updated and carries nothing between
        /// calls.
        /// </summary>
        private int adpdPacketDiff;

        /*  ADPD slot B variables */
        private double? ts_diff_adpd_slotB = 0;
        /// <summary>
        /// Slot B state, kept the same way for stream 2 channel 1.
        /// </summary>
        public double? adpdSlotB_PrevTS = 0;
        public int adpdB_PrevPacket;
        public int adpdSlotB_Packetlost;

        /*  ADPD slot C variables */
        private double? ts_diff_adpd_slotC = 0;
        /// <summary>
        /// Slot C state, kept the same way for stream 3 channel 1.
        /// </summary>
        public double? adpdSlotC_PrevTS = 0;
        public int adpdC_PrevPacket;
        public int adpdSlotC_Packetlost;

        /*  ADPD slot D variables */
        private double? ts_diff_adpd_slotD = 0;
        /// <summary>
        /// Groups D through L repeat the same layout of previous timestamp, previous sequence
        /// number and lost count.
        /// </summary>
        public double? adpdSlotD_PrevTS = 0;
        public int adpdD_PrevPacket;
        public int adpdSlotD_Packetlost;

        /*  ADPD slot E variables */
        private double? ts_diff_adpd_slotE = 0;
        public double? adpdSlotE_PrevTS = 0;
        public int adpdE_PrevPacket;
        public int adpdSlotE_Packetlost;

        /*  ADPD slot F variables */
        private double? ts_diff_adpd_slotF = 0;
        public double? adpdSlotF_PrevTS = 0;
        public int adpdF_PrevPacket;
        public int adpdSlotF_Packetlost;

        /*  ADPD slot G variables */
        private double? ts_diff_adpd_slotG = 0;
        public double? adpdSlotG_PrevTS = 0;
        public int adpdG_PrevPacket;
        public int adpdSlotG_Packetlost;

        /*  ADPD slot H variables */
        private double? ts_diff_adpd_slotH = 0;
        public double? adpdSlotH_PrevTS = 0;
        public int adpdH_PrevPacket;
        public int adpdSlotH_Packetlost;

        /*  ADPD slot I variables */
        private double? ts_diff_adpd_slotI = 0;
        public double? adpdSlotI_PrevTS = 0;
        public int adpdI_PrevPacket;
        public int adpdSlotI_Packetlost;

        /*  ADPD slot J variables */
        private double? ts_diff_adpd_slotJ = 0;
        public double? adpdSlotJ_PrevTS = 0;
        public int adpdJ_PrevPacket;
        public int adpdSlotJ_Packetlost;

        /*  ADPD slot K variables */
        private double? ts_diff_adpd_slotK = 0;
        public double? adpdSlotK_PrevTS = 0;
        public int adpdK_PrevPacket;
        public int adpdSlotK_Packetlost;

        /*  ADPD slot L variables */
        private double? ts_diff_adpd_slotL = 0;
        public double? adpdSlotL_PrevTS = 0;
        public int adpdL_PrevPacket;
        public int adpdSlotL_Packetlost;

        /* ADPDCH2 */
        /*  ADPD slot A CH2 variables */
        private double? ts_diff_adpd_slotA_Ch2 = 0;
        /// <summary>
        /// Channel-2 counterparts. Slots A, B and C here are updated by the channel-2 branches of
        /// streams 1, 2 and 3, apart from the channel-1 fields, so the two channels' sequence
        /// numbers never feed each other's loss counts.
        /// </summary>
        public double? adpdSlotA_PrevTS_Ch2 = 0;
        public int adpdA_PrevPacket_Ch2;
        public int adpdSlotA_Packetlost_Ch2;

        /*  ADPD slot B CH2 variables */
        private double? ts_diff_adpd_slotB_Ch2 = 0;
        public double? adpdSlotB_PrevTS_Ch2 = 0;
        public int adpdB_PrevPacket_Ch2;
        public int adpdSlotB_Packetlost_Ch2;

        /*  ADPD slot C CH2 variables */
        private double? ts_diff_adpd_slotC_Ch2 = 0;
        public double? adpdSlotC_PrevTS_Ch2 = 0;
        public int adpdC_PrevPacket_Ch2;
        public int adpdSlotC_Packetlost_Ch2;

        /*  ADPD slot D CH2 variables */
        private double? ts_diff_adpd_slotD_Ch2 = 0;
        public double? adpdSlotD_PrevTS_Ch2 = 0;
        public int adpdD_PrevPacket_Ch2;
        public int adpdSlotD_Packetlost_Ch2;

        /*  ADPD slot E CH2 variables */
        private double? ts_diff_adpd_slotE_Ch2 = 0;
        public double? adpdSlotE_PrevTS_Ch2 = 0;
        public int adpdE_PrevPacket_Ch2;
        public int adpdSlotE_Packetlost_Ch2;

        /*  ADPD slot F CH2 variables */
        private double? ts_diff_adpd_slotF_Ch2 = 0;
        public double? adpdSlotF_PrevTS_Ch2 = 0;
        public int adpdF_PrevPacket_Ch2;
        public int adpdSlotF_Packetlost_Ch2;

        /*  ADPD slot G CH2 variables */
        private double? ts_diff_adpd_slotG_Ch2 = 0;
        public double? adpdSlotG_PrevTS_Ch2 = 0;
        public int adpdG_PrevPacket_Ch2;
        public int adpdSlotG_Packetlost_Ch2;

        /*  ADPD slot H CH2 variables */
        private double? ts_diff_adpd_slotH_Ch2 = 0;
        public double? adpdSlotH_PrevTS_Ch2 = 0;
        public int adpdH_PrevPacket_Ch2;
        public int adpdSlotH_Packetlost_Ch2;

        /*  ADPD slot I CH2 variables */
        private double? ts_diff_adpd_slotI_Ch2 = 0;
        public double? adpdSlotI_PrevTS_Ch2 = 0;
        public int adpdI_PrevPacket_Ch2;
        public int adpdSlotI_Packetlost_Ch2;

        /*  ADPD slot J CH2 variables */
        private double? ts_diff_adpd_slotJ_Ch2 = 0;
        public double? adpdSlotJ_PrevTS_Ch2 = 0;
        public int adpdJ_PrevPacket_Ch2;
        public int adpdSlotJ_Packetlost_Ch2;

        /*  ADPD slot K CH2 variables */
        private double? ts_diff_adpd_slotK_Ch2 = 0;
        public double? adpdSlotK_PrevTS_Ch2 = 0;
        public int adpdK_PrevPacket_Ch2;
        public int adpdSlotK_Packetlost_Ch2;

        /*  ADPD slot L CH2 variables */
        private double? ts_diff_adpd_slotL_Ch2 = 0;
        public double? adpdSlotL_PrevTS_Ch2 = 0;
        public int adpdL_PrevPacket_Ch2;
        public int adpdSlotL_Packetlost_Ch2;
        /*  slot information check*/
        public bool[] slot_check = new bool[12];
        /// <summary>
        /// Indices 0, 1 and 2 are set for streams 1, 2 and 3 when their file is first opened.
        /// slot_check marks a channel-1 file, channel2_check a channel-2 file, and
        /// impulseMode_check records whether channel 1 of that stream opened in impulse mode. No
        /// higher index is touched by this class.
        /// </summary>
        public bool[] impulseMode_check = new bool[13];
        public bool[] channel2_check = new bool[12];

        /* ADPD STREAM 1 Variables */
        String Packet_nameA = "MAX86178AppStream_Stream1";
        String Packet_name1 = "SPO2AppStream";
        /// <summary>
        /// First-use flags for stream 1's channel-1 and channel-2 files. Each turns false on the
        /// first packet and is never set back here, so if impulse mode changes later on the same
        /// stream, rows keep going into the file and under the header chosen for the first packet.
        /// </summary>
        public bool is_adpdcl_initial = true;
        public bool is_adpdcl_initial1 = true;
        /// <summary>
        /// Writers for stream 1: ADPDCL1_Info holds the channel-1 or impulse file and ADPDCL1a_Info
        /// the channel-2 file. FileCsvWrite stays unset until the matching first-use branch runs.
        /// </summary>
        public Common_Packetstructer.PacketInformation ADPDCL1_Info = new Common_Packetstructer.PacketInformation();
        public Common_Packetstructer.PacketInformation ADPDCL1a_Info = new Common_Packetstructer.PacketInformation();
        /* ADPD STREAM 2 Variables */
        String Packet_nameB = "MAX86178AppStream_Stream2";
        String Packet_name2 = "SPO2AppStream";
        /// <summary>
        /// Stream 2 first-use flags, in the same roles as stream 1's; the channel-2 flag is the one
        /// ending in a.
        /// </summary>
        public bool is_adpdcl_initial2 = true;
        public bool is_adpdcl_initial2a = true;
        public Common_Packetstructer.PacketInformation ADPDCL2_Info = new Common_Packetstructer.PacketInformation();
        public Common_Packetstructer.PacketInformation ADPDCL2a_Info = new Common_Packetstructer.PacketInformation();
        /* ADPD STREAM 3 Variables */
        String Packet_nameC = "MAX86178AppStream_Stream3";
        String Packet_name3 = "SPO2AppStream";
        /// <summary>
        /// Stream 3 first-use flags, in the same roles; the channel-2 flag is the one ending in a.
        /// </summary>
        public bool is_adpdcl_initial3 = true;
        public bool is_adpdcl_initial3a = true;
        public Common_Packetstructer.PacketInformation ADPDCL3_Info = new Common_Packetstructer.PacketInformation();
        public Common_Packetstructer.PacketInformation ADPDCL3a_Info = new Common_Packetstructer.PacketInformation();
        /// <summary>
        /// Writer for interrupt-status rows, opened on the first Parse_ADPDCLIntStatus call.
        /// </summary>
        public Common_Packetstructer.PacketInformation IntStatusInfo = new Common_Packetstructer.PacketInformation();
        /// <summary>
        /// Passed to TickCalculation for each interrupt-status line; nothing in this class assigns
        /// it, so every call receives 0.
        /// </summary>
        private double? tsDiffIntStatus = 0;

        /* ADPD STREAM Line parser */
        public void Parse_SPO2AppStream(string jsonline, string output_csv_path)
        {
            // Deserializes only to read Source; the chosen parser deserializes the same line
            // again. A null Source, or any value other than "1", "2" or "3", matches no case, and
            // the line produces no output. A line without MAX86178AppStream throws
            // NullReferenceException here, which this method does not catch.
            RootObject_ADPDInfo ADPDCLAppStream = JsonConvert.DeserializeObject<RootObject_ADPDInfo>(jsonline);
            string optionType = ADPDCLAppStream.MAX86178AppStream.Source;
            switch (optionType)
            {
                case "1":
                    Parse_ADPDCLAppStream1(jsonline, output_csv_path);
                    break;
                case "2":
                    Parse_ADPDCLAppStream2(jsonline, output_csv_path);
                    break;
                case "3":
                    Parse_ADPDCLAppStream3(jsonline, output_csv_path);
                    break;
            }
        }
        /* ADPD STREAM 1 Line Parser */
        public void Parse_ADPDCLAppStream1(string p_jsonline, string output_csv_path)
        {
            // Element 1 carries the per-packet settings. A MAX86178 list with fewer than two
            // entries makes ElementAt throw ArgumentOutOfRangeException, which reaches the caller
            // because the stream parsers catch nothing.
            RootObject_ADPDInfo ADPDCLAppStream1 = JsonConvert.DeserializeObject<RootObject_ADPDInfo>(p_jsonline);
            MAX86178 adpddata = ADPDCLAppStream1.MAX86178AppStream.MAX86178.ElementAt(1);
            short? IMP = adpddata.impulseMode;
            int f_size = 0;
            
            // impulseSize is read and cast to int only in impulse mode; otherwise f_size stays 0.
            if (IMP == 1)
                f_size = (int)adpddata.impulseSize;

            // Number of impulse rows. Because it is nullable, a missing sample_num makes arr <
            // Packet_Size compare with null, which is false, so the impulse loop writes no rows.
            int? Packet_Size = adpddata.sample_num;
            // Column values default to 0, so a disabled feature or an absent list still gives a
            // numeric cell. dmathOP is not assigned anywhere in this method, so the math-op
            // column, when enabled, carries 0.
            double? dqoffsetD = 0;
            double? dqoffsetS = 0;
            double? dqoffsetL = 0;
            double? dmathOP = 0;
            double? dunitDataD = 0;
            double? dunitDataS = 0;
            double? dunitDataL = 0;
            double? dfilteredD = 0;
            double? dfilteredS = 0;
            double? dfilteredL = 0;
            double? dEpochDeltaTime = 0;
            // Seeds the offsets from the first Qoffset entry. The per-sample loop overwrites them
            // for each sample, and impulse rows do not write them.
            if (PMSystemClass.QoffsetStatus == 1 && ADPDCLAppStream1.MAX86178AppStream.Qoffset != null)
            {
                if (ADPDCLAppStream1.MAX86178AppStream.Qoffset.Count != 0)
                {
                    Qoffset adpdQoffset = ADPDCLAppStream1.MAX86178AppStream.Qoffset.ElementAt(0);
                    dqoffsetD = adpdQoffset.QoffsetD;
                    dqoffsetS = adpdQoffset.QoffsetS;
                    dqoffsetL = adpdQoffset.QoffsetL;
                }
            }
            // Seeds filtered values from the first FilteredData entry, which is gated by
            // ECGFilterType rather than QoffsetStatus.
            if (CommonLogSystem.ECGFilterType!=0 && ADPDCLAppStream1.MAX86178AppStream.FilteredData != null)
            {
                if (ADPDCLAppStream1.MAX86178AppStream.FilteredData.Count != 0)
                {
                    UnitData UnitData = ADPDCLAppStream1.MAX86178AppStream.FilteredData.ElementAt(0);
                    dfilteredD = UnitData.Adpddata_D;
                    dfilteredS = UnitData.Adpddata_S;
                    dfilteredL = UnitData.Adpddata_L;
                }
            }
            // Element 1 again: its Channel_num picks the branch, and any other value, including
            // null, writes nothing for this line.
            adpddata = ADPDCLAppStream1.MAX86178AppStream.MAX86178.ElementAt(1);
             if (adpddata.Channel_num == 1)
            {
                // The first channel-1 packet of stream 1 opens the file. Impulse mode, as seen on
                // that packet, decides both the file-name suffix and the header.
                if (is_adpdcl_initial)
                {
                    slot_check[0] = true;
                    is_adpdcl_initial = false;
                    if (IMP == 1)
                    {
                        ADPDCL1_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameA + "_Impulse");
                        impulseMode_check[0] = true;
                    }
                    else
                    {
                        ADPDCL1_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameA + "Channel1");
                        impulseMode_check[0] = false;
                    }

                    // Header block: the local date line and the epoch line, then stream and
                    // channel labels, then one row of column labels.
                    DataTimeWriter(ADPDCL1_Info);
                    ADPDCL1_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "STREAM 1");
                    ADPDCL1_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch1");

                    // Q-offset labels are used only outside impulse mode; impulse files always get
                    // the two labels Epoch Delta TS and Impulse. This single condition gives the
                    // same result as the nested checks in streams 2 and 3.
                    if (PMSystemClass.QoffsetStatus == 1 && IMP != 1)
                    {
                        Channel1WriterHeaderQoffset(ADPDCL1_Info);
                    }
                    else
                    {
                        if (IMP == 1)
                        {
                            ADPDCL1_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Impulse");
                        }
                        else
                        {
                            Channel1WriterHeader(ADPDCL1_Info);
                        }
                        
                    }
                }
                // The sequence number comes from element 0 and the timestamp from element 1, so
                // every row written for this packet carries the same timestamp.
                adpddata = ADPDCLAppStream1.MAX86178AppStream.MAX86178.ElementAt(0);
                int seqNum = Convert.ToInt32(adpddata.seqno);

                adpddata = ADPDCLAppStream1.MAX86178AppStream.MAX86178.ElementAt(1);
                double local_timeStamp_Adpd = Convert.ToDouble(adpddata.timestamp);
                
                // Impulse path: loss and timing are updated once per packet, before any row is
                // written.
                if (IMP == 1)
                {
                    if (adpdSlotA_PrevTS != 0)
                    {
                        // Example: previous sequence 10 and current 13 give a difference of 3,
                        // adding 2 to the lost count; a difference of 1 or less adds nothing.
                        ts_diff_adpd_slotA = local_timeStamp_Adpd - adpdSlotA_PrevTS;
                        adpdPacketDiff = seqNum - adpdA_PrevPacket;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotA_Packetlost += (adpdPacketDiff - 1);
                        }
                    }
                    // TickCalculation receives this packet's raw timestamp and its difference from
                    // the previous packet; on the first packet the difference is the field's
                    // initial 0.
                    Common_Packetstructer.TickCalculation(local_timeStamp_Adpd, ts_diff_adpd_slotA);
                    adpdSlotA_PrevTS = local_timeStamp_Adpd;
                    adpdA_PrevPacket = seqNum;

                    // One epoch-delta value is shared by every impulse row of this packet.
                    dEpochDeltaTime = ParseM2M2headerClass.GetEpochDeltaTime((double)local_timeStamp_Adpd);


                    string csvline = "";

                    // temp walks the MAX86178 list from index 2 and is not reset between rows, so
                    // row r covers f_size entries starting at 2 + r * f_size. Example: f_size 3
                    // and Packet_Size 2 give row 0 from entries 2 to 4 and row 1 from entries 5 to
                    // 7.
                    int temp = 2;
                    int temp1 = 0;
                    for (int arr = 0; arr < Packet_Size; arr++)
                    {
                        temp1 = temp;
                        // Alignment width 5 right-aligns the value, so 1.5 gets two leading
                        // spaces; a null value prints as five spaces.
                        csvline = $"{dEpochDeltaTime,5}" + ",\t";
                        ADPDCL1_Info.FileCsvWrite.Write(csvline);
                        csvline = "";
                        for (; temp < (temp1 + f_size); temp++)
                        {
                            // Ends the row when the list runs out. temp stays at Count, so every
                            // remaining row gets only its timestamp cell.
                            if (temp >= ADPDCLAppStream1.MAX86178AppStream.MAX86178.Count)
                            {
                                break;
                            }
                            adpddata = ADPDCLAppStream1.MAX86178AppStream.MAX86178.ElementAt(temp);
                            // Each value is followed by a comma and a tab, so each row ends with a
                            // trailing separator; a null adpddata_I leaves an empty cell.
                            csvline += adpddata.adpddata_I + ",\t";
                        }

                        ADPDCL1_Info.FileCsvWrite.Write((csvline + System.Environment.NewLine));

                    }

                }
                else
                {

                    // Per-sample path: one row for each entry from index 2. Sequence number and
                    // timestamp belong to the packet, so only the first sample can add to the lost
                    // count; for later samples the previous values equal the current ones and the
                    // time difference is 0.
                    for (int arr1 = 2; arr1 < (int)ADPDCLAppStream1.MAX86178AppStream.MAX86178.Count; arr1++)
                    {
                        adpddata = ADPDCLAppStream1.MAX86178AppStream.MAX86178.ElementAt(arr1);
                        // With QoffsetStatus 1 and a non-null list, each sample takes its own
                        // offsets at index arr1 - 2; there is no Count check here, unlike the
                        // seeding above.
                        if (PMSystemClass.QoffsetStatus == 1)
                        {
                            if (ADPDCLAppStream1.MAX86178AppStream.Qoffset != null)
                            {
                                Qoffset adpdQoffset = ADPDCLAppStream1.MAX86178AppStream.Qoffset.ElementAt(arr1 - 2);
                                dqoffsetD = adpdQoffset.QoffsetD;
                                dqoffsetS = adpdQoffset.QoffsetS;
                                dqoffsetL = adpdQoffset.QoffsetL;
                            }
                        }
                        // Unit values change per sample only when ECGUnitType is non-zero;
                        // otherwise they stay 0, and the writer leaves out the uV columns.
                        if(CommonLogSystem.ECGUnitType!=0 && ADPDCLAppStream1.MAX86178AppStream.UnitData!=null)
                        {
                            UnitData UnitData = ADPDCLAppStream1.MAX86178AppStream.UnitData.ElementAt(arr1 -2);
                            dunitDataD = UnitData.Adpddata_D;
                            dunitDataS = UnitData.Adpddata_S;
                            dunitDataL = UnitData.Adpddata_L;
                        }
                        if (CommonLogSystem.ECGFilterType != 0 && ADPDCLAppStream1.MAX86178AppStream.FilteredData != null)
                        {
                            if (ADPDCLAppStream1.MAX86178AppStream.FilteredData.Count != 0)
                            {
                                UnitData UnitData = ADPDCLAppStream1.MAX86178AppStream.FilteredData.ElementAt(arr1 - 2);
                                dfilteredD = UnitData.Adpddata_D;
                                dfilteredS = UnitData.Adpddata_S;
                                dfilteredL = UnitData.Adpddata_L;
                            }
                        }
                        adpddata = ADPDCLAppStream1.MAX86178AppStream.MAX86178.ElementAt(arr1);
                        if (adpdSlotA_PrevTS != 0)
                        {
                            ts_diff_adpd_slotA = local_timeStamp_Adpd - adpdSlotA_PrevTS;
                            adpdPacketDiff = seqNum - adpdA_PrevPacket;
                            if (adpdPacketDiff > 1)
                            {
                                adpdSlotA_Packetlost += (adpdPacketDiff - 1);
                            }
                        }
                        Common_Packetstructer.TickCalculation(local_timeStamp_Adpd, ts_diff_adpd_slotA);

                        dEpochDeltaTime = ParseM2M2headerClass.GetEpochDeltaTime((double)local_timeStamp_Adpd);
                        // Channel1Writer picks its columns from the flags as they stand now. They
                        // must match the flags in force when the header was written, or the row
                        // and header counts differ.
                        Channel1Writer(ADPDCL1_Info, dEpochDeltaTime, adpddata.adpddata_D, adpddata.SH_Data, adpddata.adpddata_L, dqoffsetD, dqoffsetS, dqoffsetL, dunitDataD, dunitDataS, dunitDataL, dmathOP, dfilteredD, dfilteredS, dfilteredL);
                        // Previous values are updated after the row, so the next sample of this
                        // packet sees a difference of 0.
                        adpdSlotA_PrevTS = local_timeStamp_Adpd;
                        adpdA_PrevPacket = seqNum;
                    }
                }                
            }
            else if (adpddata.Channel_num == 2)
            {

                // Stream 1's channel-2 file, opened on its first packet. Channel 2 has no impulse
                // check, so even with impulse mode set, every entry from index 2 becomes a row.
                if (is_adpdcl_initial1)
                {
                    channel2_check[0] = true;
                    is_adpdcl_initial1 = false;
                    ADPDCL1a_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameA + "Channel2");

                    DataTimeWriter(ADPDCL1a_Info);
                    ADPDCL1a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "STREAM 1");
                    ADPDCL1a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch2");
                    Channel2WriterHeader(ADPDCL1a_Info);
                }

                adpddata = ADPDCLAppStream1.MAX86178AppStream.MAX86178.ElementAt(0);
                int seqNum_Ch2 = Convert.ToInt32(adpddata.seqno);

                adpddata = ADPDCLAppStream1.MAX86178AppStream.MAX86178.ElementAt(1);
                double local_timeStamp_Adpd_Ch2 = Convert.ToDouble(adpddata.timestamp);

                // Offsets, unit and filtered values are gathered as on channel 1, but
                // Channel2Writer puts only the timestamp and SH_Data into the row.
                for (int arr1 = 2; arr1 < (int)ADPDCLAppStream1.MAX86178AppStream.MAX86178.Count; arr1++)
                {
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (ADPDCLAppStream1.MAX86178AppStream.Qoffset != null)
                        {
                            Qoffset adpdQoffset = ADPDCLAppStream1.MAX86178AppStream.Qoffset.ElementAt(arr1 - 2);
                            dqoffsetD = adpdQoffset.QoffsetD;
                            dqoffsetS = adpdQoffset.QoffsetS;
                            dqoffsetL = adpdQoffset.QoffsetL;
                        }
                    }
                    if (CommonLogSystem.ECGUnitType != 0 && ADPDCLAppStream1.MAX86178AppStream.UnitData != null)
                    {
                        UnitData UnitData = ADPDCLAppStream1.MAX86178AppStream.UnitData.ElementAt(arr1 - 2);
                        dunitDataD = UnitData.Adpddata_D;
                        dunitDataS = UnitData.Adpddata_S;
                        dunitDataL = UnitData.Adpddata_L;
                    }
                    if (CommonLogSystem.ECGFilterType != 0 && ADPDCLAppStream1.MAX86178AppStream.FilteredData != null)
                    {
                        if (ADPDCLAppStream1.MAX86178AppStream.FilteredData.Count != 0)
                        {
                            UnitData UnitData = ADPDCLAppStream1.MAX86178AppStream.FilteredData.ElementAt(arr1 - 2);
                            dfilteredD = UnitData.Adpddata_D;
                            dfilteredS = UnitData.Adpddata_S;
                            dfilteredL = UnitData.Adpddata_L;
                        }
                    }
                    adpddata = ADPDCLAppStream1.MAX86178AppStream.MAX86178.ElementAt(arr1);

                    // Loss counting here uses the channel-2 slot A fields, starting from their own
                    // PrevTS of 0.
                    if (adpdSlotA_PrevTS_Ch2 != 0)
                    {
                        ts_diff_adpd_slotA_Ch2 = local_timeStamp_Adpd_Ch2 - adpdSlotA_PrevTS_Ch2;

                        adpdPacketDiff = seqNum_Ch2 - adpdA_PrevPacket_Ch2;

                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotA_Packetlost_Ch2 += (adpdPacketDiff - 1);
                        }
                    }
                    Common_Packetstructer.TickCalculation(local_timeStamp_Adpd_Ch2, ts_diff_adpd_slotA_Ch2);

                    dEpochDeltaTime = ParseM2M2headerClass.GetEpochDeltaTime((double)local_timeStamp_Adpd_Ch2);
                    Channel2Writer(ADPDCL1a_Info, dEpochDeltaTime, adpddata.adpddata_D, adpddata.SH_Data, adpddata.adpddata_L, dqoffsetD, dqoffsetS, dqoffsetL, dunitDataD, dunitDataS, dunitDataL, dmathOP, dfilteredD, dfilteredS, dfilteredL);
                    adpdSlotA_PrevTS_Ch2 = local_timeStamp_Adpd_Ch2;
                    adpdA_PrevPacket_Ch2 = seqNum_Ch2;
                }
            }
                
        }
        /* ADPD STREAM 2 Line Parser */
        public void Parse_ADPDCLAppStream2(string p_jsonline, string output_csv_path)
        {
            // Same flow as stream 1, with slot B state, the ADPDCL2_Info and ADPDCL2a_Info
            // writers, and index 1 of the check arrays.
            RootObject_ADPDInfo ADPDCLAppStream2 = JsonConvert.DeserializeObject<RootObject_ADPDInfo>(p_jsonline);
            MAX86178 adpddata = ADPDCLAppStream2.MAX86178AppStream.MAX86178.ElementAt(1);
            short? IMP = adpddata.impulseMode;
            int f_size = 0;

            if (IMP == 1)
                f_size = (int)adpddata.impulseSize;

            int? Packet_Size = adpddata.sample_num;


            double? dqoffsetD = 0;
            double? dqoffsetS = 0;
            double? dqoffsetL = 0;
            double? dmathOP = 0;
            double? dunitDataD = 0;
            double? dunitDataS = 0;
            double? dunitDataL = 0;
            double? dfilteredD = 0;
            double? dfilteredS = 0;
            double? dfilteredL = 0;
            double? dEpochDeltaTime = 0;


            if (PMSystemClass.QoffsetStatus == 1 && ADPDCLAppStream2.MAX86178AppStream.Qoffset != null)
            {
                if (ADPDCLAppStream2.MAX86178AppStream.Qoffset.Count != 0)
                {
                    Qoffset adpdQoffset = ADPDCLAppStream2.MAX86178AppStream.Qoffset.ElementAt(0);
                    dqoffsetD = adpdQoffset.QoffsetD;
                    dqoffsetS = adpdQoffset.QoffsetS;
                    dqoffsetL = adpdQoffset.QoffsetL;
                }
            }
            if (CommonLogSystem.ECGFilterType != 0 && ADPDCLAppStream2.MAX86178AppStream.FilteredData != null)
            {
                if (ADPDCLAppStream2.MAX86178AppStream.FilteredData.Count != 0)
                {
                    UnitData UnitData = ADPDCLAppStream2.MAX86178AppStream.FilteredData.ElementAt(0);
                    dfilteredD = UnitData.Adpddata_D;
                    dfilteredS = UnitData.Adpddata_S;
                    dfilteredL = UnitData.Adpddata_L;
                }
            }

            adpddata = ADPDCLAppStream2.MAX86178AppStream.MAX86178.ElementAt(1);
            if (adpddata.Channel_num == 1)
            {
                if (is_adpdcl_initial2)
                {
                    slot_check[1] = true;
                    is_adpdcl_initial2 = false;
                    if (IMP == 1)
                    {
                        ADPDCL2_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameB + "_Impulse");
                        impulseMode_check[1] = true;
                    }
                    else
                    {
                        ADPDCL2_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameB + "Channel1");
                        impulseMode_check[1] = false;
                    }

                    DataTimeWriter(ADPDCL2_Info);
                    ADPDCL2_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "STREAM 2");
                    ADPDCL2_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch1");

                    // The nested checks choose the Q-offset header only when QoffsetStatus is 1
                    // and impulse mode is off, the same choice stream 1 makes.
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (IMP == 1)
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
                        if (IMP == 1)
                        {
                            ADPDCL2_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Impulse");
                        }
                        else
                        {
                            Channel1WriterHeader(ADPDCL2_Info);
                        }
                    }
                }

                adpddata = ADPDCLAppStream2.MAX86178AppStream.MAX86178.ElementAt(0);
                int seqNum = Convert.ToInt32(adpddata.seqno);

                adpddata = ADPDCLAppStream2.MAX86178AppStream.MAX86178.ElementAt(1);
                double local_timeStamp_Adpd = Convert.ToDouble(adpddata.timestamp);
                if (IMP == 1)
                {
                    if (adpdSlotB_PrevTS != 0)
                    {
                        // Loss example as for stream 1: previous sequence 40 and current 41 give a
                        // difference of 1 and add nothing.
                        ts_diff_adpd_slotB = local_timeStamp_Adpd - adpdSlotB_PrevTS;
                        adpdPacketDiff = seqNum - adpdB_PrevPacket;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotB_Packetlost += (adpdPacketDiff - 1);
                        }
                    }
                    Common_Packetstructer.TickCalculation(local_timeStamp_Adpd, ts_diff_adpd_slotB);
                    adpdSlotB_PrevTS = local_timeStamp_Adpd;
                    adpdB_PrevPacket = seqNum;

                    dEpochDeltaTime = ParseM2M2headerClass.GetEpochDeltaTime((double)local_timeStamp_Adpd);


                    string csvline = "";

                    // temp carries on across rows, so each impulse row takes the next f_size
                    // entries of the list.
                    int temp = 2;
                    int temp1 = 0;
                    for (int arr = 0; arr < Packet_Size; arr++)
                    {
                        temp1 = temp;
                        csvline = $"{dEpochDeltaTime,5}" + ",\t";
                        ADPDCL2_Info.FileCsvWrite.Write(csvline);
                        csvline = "";
                        for (; temp < (temp1 + f_size); temp++)
                        {
                            if (temp >= ADPDCLAppStream2.MAX86178AppStream.MAX86178.Count)
                            {
                                break;
                            }
                            adpddata = ADPDCLAppStream2.MAX86178AppStream.MAX86178.ElementAt(temp);
                            csvline += adpddata.adpddata_I + ",\t";
                        }

                        ADPDCL2_Info.FileCsvWrite.Write((csvline + System.Environment.NewLine));

                    }

                }
                else
                {
                    // One row per sample from index 2; only the first sample of the packet can add
                    // to the slot B lost count.
                    for (int arr1 = 2; arr1 < (int)ADPDCLAppStream2.MAX86178AppStream.MAX86178.Count; arr1++)
                    {
                        if (PMSystemClass.QoffsetStatus == 1)
                        {
                            if (ADPDCLAppStream2.MAX86178AppStream.Qoffset != null)
                            {
                                Qoffset adpdQoffset = ADPDCLAppStream2.MAX86178AppStream.Qoffset.ElementAt(arr1 - 2);
                                dqoffsetD = adpdQoffset.QoffsetD;
                                dqoffsetS = adpdQoffset.QoffsetS;
                                dqoffsetL = adpdQoffset.QoffsetL;
                            }
                        }
                        if (CommonLogSystem.ECGUnitType != 0 && ADPDCLAppStream2.MAX86178AppStream.UnitData != null)
                        {
                            UnitData UnitData = ADPDCLAppStream2.MAX86178AppStream.UnitData.ElementAt(arr1 - 2);
                            dunitDataD = UnitData.Adpddata_D;
                            dunitDataS = UnitData.Adpddata_S;
                            dunitDataL = UnitData.Adpddata_L;
                        }
                        if (CommonLogSystem.ECGFilterType != 0 && ADPDCLAppStream2.MAX86178AppStream.FilteredData != null)
                        {
                            if (ADPDCLAppStream2.MAX86178AppStream.FilteredData.Count != 0)
                            {
                                UnitData UnitData = ADPDCLAppStream2.MAX86178AppStream.FilteredData.ElementAt(arr1 - 2);
                                dfilteredD = UnitData.Adpddata_D;
                                dfilteredS = UnitData.Adpddata_S;
                                dfilteredL = UnitData.Adpddata_L;
                            }
                        }
                        adpddata = ADPDCLAppStream2.MAX86178AppStream.MAX86178.ElementAt(arr1);
                        if (adpdSlotB_PrevTS != 0)
                        {
                            ts_diff_adpd_slotB = local_timeStamp_Adpd - adpdSlotB_PrevTS;
                            adpdPacketDiff = seqNum - adpdB_PrevPacket;
                            if (adpdPacketDiff > 1)
                            {
                                adpdSlotB_Packetlost += (adpdPacketDiff - 1);
                            }
                        }
                        Common_Packetstructer.TickCalculation(local_timeStamp_Adpd, ts_diff_adpd_slotB);

                        dEpochDeltaTime = ParseM2M2headerClass.GetEpochDeltaTime((double)local_timeStamp_Adpd);
                        // Row columns follow the current flags and must match the header written
                        // on the first packet.
                        Channel1Writer(ADPDCL2_Info, dEpochDeltaTime, adpddata.adpddata_D, adpddata.SH_Data, adpddata.adpddata_L, dqoffsetD, dqoffsetS, dqoffsetL, dunitDataD, dunitDataS, dunitDataL, dmathOP, dfilteredD, dfilteredS, dfilteredL);
                        adpdSlotB_PrevTS = local_timeStamp_Adpd;
                        adpdB_PrevPacket = seqNum;
                    }

                }
            }
            else if (adpddata.Channel_num == 2)
            {


                // Stream 2's channel-2 file, opened on its first channel-2 packet with the
                // two-label header.
                if (is_adpdcl_initial2a)
                {
                    channel2_check[1] = true;
                    is_adpdcl_initial2a = false;
                    ADPDCL2a_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameB + "Channel2");

                    DataTimeWriter(ADPDCL2a_Info);
                    ADPDCL2a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "STREAM 2");
                    ADPDCL2a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch2");
                    Channel2WriterHeader(ADPDCL2a_Info);
                }

                adpddata = ADPDCLAppStream2.MAX86178AppStream.MAX86178.ElementAt(0);
                int seqNum_Ch2 = Convert.ToInt32(adpddata.seqno);

                adpddata = ADPDCLAppStream2.MAX86178AppStream.MAX86178.ElementAt(1);
                double local_timeStamp_Adpd_Ch2 = Convert.ToDouble(adpddata.timestamp);

                for (int arr1 = 2; arr1 < (int)ADPDCLAppStream2.MAX86178AppStream.MAX86178.Count; arr1++)
                {
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (ADPDCLAppStream2.MAX86178AppStream.Qoffset != null)
                        {
                            Qoffset adpdQoffset = ADPDCLAppStream2.MAX86178AppStream.Qoffset.ElementAt(arr1 - 2);
                            dqoffsetD = adpdQoffset.QoffsetD;
                            dqoffsetS = adpdQoffset.QoffsetS;
                            dqoffsetL = adpdQoffset.QoffsetL;
                        }
                    }
                    if (CommonLogSystem.ECGUnitType != 0 && ADPDCLAppStream2.MAX86178AppStream.UnitData != null)
                    {
                        UnitData UnitData = ADPDCLAppStream2.MAX86178AppStream.UnitData.ElementAt(arr1 - 2);
                        dunitDataD = UnitData.Adpddata_D;
                        dunitDataS = UnitData.Adpddata_S;
                        dunitDataL = UnitData.Adpddata_L;
                    }
                    if (CommonLogSystem.ECGFilterType != 0 && ADPDCLAppStream2.MAX86178AppStream.FilteredData != null)
                    {
                        if (ADPDCLAppStream2.MAX86178AppStream.FilteredData.Count != 0)
                        {
                            UnitData UnitData = ADPDCLAppStream2.MAX86178AppStream.FilteredData.ElementAt(arr1 - 2);
                            dfilteredD = UnitData.Adpddata_D;
                            dfilteredS = UnitData.Adpddata_S;
                            dfilteredL = UnitData.Adpddata_L;
                        }
                    }
                    adpddata = ADPDCLAppStream2.MAX86178AppStream.MAX86178.ElementAt(arr1);

                    // Uses the channel-2 slot B fields, separate from stream 2's channel-1
                    // counters.
                    if (adpdSlotB_PrevTS_Ch2 != 0)
                    {
                        ts_diff_adpd_slotB_Ch2 = local_timeStamp_Adpd_Ch2 - adpdSlotB_PrevTS_Ch2;

                        adpdPacketDiff = seqNum_Ch2 - adpdB_PrevPacket_Ch2;

                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotB_Packetlost_Ch2 += (adpdPacketDiff - 1);
                        }
                    }
                    Common_Packetstructer.TickCalculation(local_timeStamp_Adpd_Ch2, ts_diff_adpd_slotB_Ch2);

                    dEpochDeltaTime = ParseM2M2headerClass.GetEpochDeltaTime((double)local_timeStamp_Adpd_Ch2);
                    Channel2Writer(ADPDCL2a_Info, dEpochDeltaTime, adpddata.adpddata_D, adpddata.SH_Data, adpddata.adpddata_L, dqoffsetD, dqoffsetS, dqoffsetL, dunitDataD, dunitDataS, dunitDataL, dmathOP, dfilteredD, dfilteredS, dfilteredL);
                    adpdSlotB_PrevTS_Ch2 = local_timeStamp_Adpd_Ch2;
                    adpdB_PrevPacket_Ch2 = seqNum_Ch2;
                }
            }

        }
        /* ADPD STREAM 3 Line Parser */
        public void Parse_ADPDCLAppStream3(string p_jsonline, string output_csv_path)
        {
            // Same flow as stream 1, with slot C state, the ADPDCL3_Info and ADPDCL3a_Info
            // writers, and index 2 of the check arrays.
            RootObject_ADPDInfo ADPDCLAppStream3 = JsonConvert.DeserializeObject<RootObject_ADPDInfo>(p_jsonline);
            MAX86178 adpddata = ADPDCLAppStream3.MAX86178AppStream.MAX86178.ElementAt(1);
            short? IMP = adpddata.impulseMode;
            int f_size = 0;
            if (IMP == 1)
                f_size = (int)adpddata.impulseSize;
            int? Packet_Size = adpddata.sample_num;
            double? dqoffsetD = 0;
            double? dqoffsetS = 0;
            double? dqoffsetL = 0;
            double? dmathOP = 0;
            double? dunitDataD = 0;
            double? dunitDataS = 0;
            double? dunitDataL = 0;
            double? dfilteredD = 0;
            double? dfilteredS = 0;
            double? dfilteredL = 0;
            double? dEpochDeltaTime = 0;
            if (PMSystemClass.QoffsetStatus == 1 && ADPDCLAppStream3.MAX86178AppStream.Qoffset != null)
            {
                if (ADPDCLAppStream3.MAX86178AppStream.Qoffset.Count != 0)
                {
                    Qoffset adpdQoffset = ADPDCLAppStream3.MAX86178AppStream.Qoffset.ElementAt(0);
                    dqoffsetD = adpdQoffset.QoffsetD;
                    dqoffsetS = adpdQoffset.QoffsetS;
                    dqoffsetL = adpdQoffset.QoffsetL;
                }
            }
            if (CommonLogSystem.ECGFilterType != 0 && ADPDCLAppStream3.MAX86178AppStream.FilteredData != null)
            {
                if (ADPDCLAppStream3.MAX86178AppStream.FilteredData.Count != 0)
                {
                    UnitData UnitData = ADPDCLAppStream3.MAX86178AppStream.FilteredData.ElementAt(0);
                    dfilteredD = UnitData.Adpddata_D;
                    dfilteredS = UnitData.Adpddata_S;
                    dfilteredL = UnitData.Adpddata_L;
                }
            }
            adpddata = ADPDCLAppStream3.MAX86178AppStream.MAX86178.ElementAt(1);
            if (adpddata.Channel_num == 1)
            {
                if (is_adpdcl_initial3)
                {
                    slot_check[2] = true;
                    is_adpdcl_initial3 = false;
                    if (IMP == 1)
                    {
                        ADPDCL3_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameC + "_Impulse");
                        impulseMode_check[2] = true;
                    }
                    else
                    {
                        ADPDCL3_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameC + "Channel1");
                        impulseMode_check[2] = false;
                    }
                    DataTimeWriter(ADPDCL3_Info);
                    ADPDCL3_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "STREAM 3");
                    ADPDCL3_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch1");
                    // The header choice matches streams 1 and 2: Q-offset labels only when
                    // QoffsetStatus is 1 and impulse mode is off.
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (IMP == 1)
                        {
                            ADPDCL3_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Impulse");
                        }
                        else
                        {
                            Channel1WriterHeaderQoffset(ADPDCL3_Info);
                        }
                    }
                    else
                    {
                        if (IMP == 1)
                        {
                            ADPDCL3_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Impulse");
                        }
                        else
                        {
                            Channel1WriterHeader(ADPDCL3_Info);
                        }
                    }
                }
                adpddata = ADPDCLAppStream3.MAX86178AppStream.MAX86178.ElementAt(0);
                int seqNum = Convert.ToInt32(adpddata.seqno);
                adpddata = ADPDCLAppStream3.MAX86178AppStream.MAX86178.ElementAt(1);
                double local_timeStamp_Adpd = Convert.ToDouble(adpddata.timestamp);
                // Impulse rows as in stream 1, timed and loss-counted with the slot C fields.
                if (IMP == 1)
                {
                    if (adpdSlotC_PrevTS != 0)
                    {
                        ts_diff_adpd_slotC = local_timeStamp_Adpd - adpdSlotC_PrevTS;
                        adpdPacketDiff = seqNum - adpdC_PrevPacket;
                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotC_Packetlost += (adpdPacketDiff - 1);
                        }
                    }
                    Common_Packetstructer.TickCalculation(local_timeStamp_Adpd, ts_diff_adpd_slotC);
                    adpdSlotC_PrevTS = local_timeStamp_Adpd;
                    adpdC_PrevPacket = seqNum;
                    dEpochDeltaTime = ParseM2M2headerClass.GetEpochDeltaTime((double)local_timeStamp_Adpd);
                    string csvline = "";
                    // temp is not reset per row; with f_size 4, row 0 uses entries 2 to 5 and row
                    // 1 uses entries 6 to 9.
                    int temp = 2;
                    int temp1 = 0;
                    for (int arr = 0; arr < Packet_Size; arr++)
                    {
                        temp1 = temp;
                        csvline = $"{dEpochDeltaTime,5}" + ",\t";
                        ADPDCL3_Info.FileCsvWrite.Write(csvline);
                        csvline = "";
                        for (; temp < (temp1 + f_size); temp++)
                        {
                            if (temp >= ADPDCLAppStream3.MAX86178AppStream.MAX86178.Count)
                            {
                                break;
                            }
                            adpddata = ADPDCLAppStream3.MAX86178AppStream.MAX86178.ElementAt(temp);
                            csvline += adpddata.adpddata_I + ",\t";
                        }
                        ADPDCL3_Info.FileCsvWrite.Write((csvline + System.Environment.NewLine));
                    }

                }
                else
                {
                    // One row per sample from index 2, reading offsets, unit and filtered values
                    // at arr1 - 2 under the same conditions as stream 1.
                    for (int arr1 = 2; arr1 < (int)ADPDCLAppStream3.MAX86178AppStream.MAX86178.Count; arr1++)
                    {
                        adpddata = ADPDCLAppStream3.MAX86178AppStream.MAX86178.ElementAt(arr1);
                        if (PMSystemClass.QoffsetStatus == 1)
                        {
                            if (ADPDCLAppStream3.MAX86178AppStream.Qoffset != null)
                            {
                                Qoffset adpdQoffset = ADPDCLAppStream3.MAX86178AppStream.Qoffset.ElementAt(arr1 - 2);
                                dqoffsetD = adpdQoffset.QoffsetD;
                                dqoffsetS = adpdQoffset.QoffsetS;
                                dqoffsetL = adpdQoffset.QoffsetL;
                            }
                        }
                        if (CommonLogSystem.ECGUnitType != 0 && ADPDCLAppStream3.MAX86178AppStream.UnitData != null)
                        {
                            UnitData UnitData = ADPDCLAppStream3.MAX86178AppStream.UnitData.ElementAt(arr1 - 2);
                            dunitDataD = UnitData.Adpddata_D;
                            dunitDataS = UnitData.Adpddata_S;
                            dunitDataL = UnitData.Adpddata_L;
                        }
                        if (CommonLogSystem.ECGFilterType != 0 && ADPDCLAppStream3.MAX86178AppStream.FilteredData != null)
                        {
                            if (ADPDCLAppStream3.MAX86178AppStream.FilteredData.Count != 0)
                            {
                                UnitData UnitData = ADPDCLAppStream3.MAX86178AppStream.FilteredData.ElementAt(arr1 - 2);
                                dfilteredD = UnitData.Adpddata_D;
                                dfilteredS = UnitData.Adpddata_S;
                                dfilteredL = UnitData.Adpddata_L;
                            }
                        }
                        adpddata = ADPDCLAppStream3.MAX86178AppStream.MAX86178.ElementAt(arr1);
                        if (adpdSlotC_PrevTS != 0)
                        {
                            ts_diff_adpd_slotC = local_timeStamp_Adpd - adpdSlotC_PrevTS;
                            adpdPacketDiff = seqNum - adpdC_PrevPacket;
                            if (adpdPacketDiff > 1)
                            {
                                adpdSlotC_Packetlost += (adpdPacketDiff - 1);
                            }
                        }
                        Common_Packetstructer.TickCalculation(local_timeStamp_Adpd, ts_diff_adpd_slotC);
                        dEpochDeltaTime = ParseM2M2headerClass.GetEpochDeltaTime((double)local_timeStamp_Adpd);
                        Channel1Writer(ADPDCL3_Info, dEpochDeltaTime, adpddata.adpddata_D, adpddata.SH_Data, adpddata.adpddata_L, dqoffsetD, dqoffsetS, dqoffsetL, dunitDataD, dunitDataS, dunitDataL, dmathOP, dfilteredD, dfilteredS, dfilteredL);
                        adpdSlotC_PrevTS = local_timeStamp_Adpd;
                        adpdC_PrevPacket = seqNum;
                    }
                }
            }
            else if (adpddata.Channel_num == 2)
            {

                // Stream 3's channel-2 file, opened on its first channel-2 packet.
                if (is_adpdcl_initial3a)
                {
                    channel2_check[2] = true;
                    is_adpdcl_initial3a = false;
                    ADPDCL3a_Info.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, Packet_nameC + "Channel2");
                    DataTimeWriter(ADPDCL3a_Info);
                    ADPDCL3a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "STREAM 3");
                    ADPDCL3a_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "", "Ch2");
                    Channel2WriterHeader(ADPDCL3a_Info);
                }
                adpddata = ADPDCLAppStream3.MAX86178AppStream.MAX86178.ElementAt(0);
                int seqNum_Ch2 = Convert.ToInt32(adpddata.seqno);

                adpddata = ADPDCLAppStream3.MAX86178AppStream.MAX86178.ElementAt(1);
                double local_timeStamp_Adpd_Ch2 = Convert.ToDouble(adpddata.timestamp);
                for (int arr1 = 2; arr1 < (int)ADPDCLAppStream3.MAX86178AppStream.MAX86178.Count; arr1++)
                {
                    if (PMSystemClass.QoffsetStatus == 1)
                    {
                        if (ADPDCLAppStream3.MAX86178AppStream.Qoffset != null)
                        {
                            Qoffset adpdQoffset = ADPDCLAppStream3.MAX86178AppStream.Qoffset.ElementAt(arr1 - 2);
                            dqoffsetD = adpdQoffset.QoffsetD;
                            dqoffsetS = adpdQoffset.QoffsetS;
                            dqoffsetL = adpdQoffset.QoffsetL;
                        }
                    }
                    if (CommonLogSystem.ECGUnitType != 0 && ADPDCLAppStream3.MAX86178AppStream.UnitData != null)
                    {
                        UnitData UnitData = ADPDCLAppStream3.MAX86178AppStream.UnitData.ElementAt(arr1 - 2);
                        dunitDataD = UnitData.Adpddata_D;
                        dunitDataS = UnitData.Adpddata_S;
                        dunitDataL = UnitData.Adpddata_L;
                    }
                    if (CommonLogSystem.ECGFilterType != 0 && ADPDCLAppStream3.MAX86178AppStream.FilteredData != null)
                    {
                        if (ADPDCLAppStream3.MAX86178AppStream.FilteredData.Count != 0)
                        {
                            UnitData UnitData = ADPDCLAppStream3.MAX86178AppStream.FilteredData.ElementAt(arr1 - 2);
                            dfilteredD = UnitData.Adpddata_D;
                            dfilteredS = UnitData.Adpddata_S;
                            dfilteredL = UnitData.Adpddata_L;
                        }
                    }
                    adpddata = ADPDCLAppStream3.MAX86178AppStream.MAX86178.ElementAt(arr1);
                    // Uses the channel-2 slot C fields, separate from stream 3's channel-1
                    // counters.
                    if (adpdSlotC_PrevTS_Ch2 != 0)
                    {
                        ts_diff_adpd_slotC_Ch2 = local_timeStamp_Adpd_Ch2 - adpdSlotC_PrevTS_Ch2;

                        adpdPacketDiff = seqNum_Ch2 - adpdC_PrevPacket_Ch2;

                        if (adpdPacketDiff > 1)
                        {
                            adpdSlotC_Packetlost_Ch2 += (adpdPacketDiff - 1);
                        }
                    }
                    Common_Packetstructer.TickCalculation(local_timeStamp_Adpd_Ch2, ts_diff_adpd_slotC_Ch2);
                    dEpochDeltaTime = ParseM2M2headerClass.GetEpochDeltaTime((double)local_timeStamp_Adpd_Ch2);
                    Channel2Writer(ADPDCL3a_Info, dEpochDeltaTime, adpddata.adpddata_D, adpddata.SH_Data, adpddata.adpddata_L, dqoffsetD, dqoffsetS, dqoffsetL, dunitDataD, dunitDataS, dunitDataL, dmathOP, dfilteredD, dfilteredS, dfilteredL);
                    adpdSlotC_PrevTS_Ch2 = local_timeStamp_Adpd_Ch2;
                    adpdC_PrevPacket_Ch2 = seqNum_Ch2;
                }
            }
        }
        /* DATA TIME writer*/
        public void DataTimeWriter(Common_Packetstructer.PacketInformation DateTime_Info)
        {
            // First header line: the local date as day, abbreviated month and two-digit year, the
            // 12-hour time with AM/PM, and the timezone in seconds. Both ToString calls use the
            // current culture for month names and AM/PM text.
            DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, "Local: ", ParseM2M2headerClass.datetime.ToString("dd-MMM-yy"), ParseM2M2headerClass.datetime.ToString("hh:mm:ss tt"), "tz_sec ", DisassemblePacket.G_Timezone);
            // Second header line: the epoch value in milliseconds, as epochdatetime.ToString()
            // gives it.
            DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Linux Epoch (ms): ", ParseM2M2headerClass.epochdatetime.ToString());
        }
        /* ADPD STREAM 1 - 3 CSV Writer*/
        public void Channel1WriterHeaderQoffset(Common_Packetstructer.PacketInformation ADPDCL_Info)
        {
            // Eight header variants from three flags. LitStatus adds L1 and QOffsetL1, a non-zero
            // ECGUnitType adds uV labels (three with Lit, two without), and MathOpStatus 1 appends
            // the OprEqn text as the last label. Every call here gives formatArg_N N + 1 values;
            // Lit on with units and math off uses formatArg_6 with seven labels.
            if (PMSystemClass.LitStatus == 1)
            {
                if (CommonLogSystem.ECGUnitType == 0)
                {
                    if (PMSystemClass.MathOpStatus == 1)
                    {
                        ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_7, "Epoch Delta TS", "D1", "S1", "L1", "QOffsetD1", "QOffsetS1", "QOffsetL1", ParseM2M2headerClass.OprEqn);
                    }
                    else
                    {
                        ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_6, "Epoch Delta TS", "D1", "S1", "L1", "QOffsetD1", "QOffsetS1", "QOffsetL1");
                    }
                }
                else
                {
                    if (PMSystemClass.MathOpStatus == 1)
                    {
                        ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_10, "Epoch Delta TS", "D1", "S1", "L1", "QOffsetD1", "QOffsetS1", "QOffsetL1", "uV_D1", "uV_S1", "uV_L1",ParseM2M2headerClass.OprEqn);
                    }
                    else
                    {
                        ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_9, "Epoch Delta TS", "D1", "S1", "L1", "QOffsetD1", "QOffsetS1", "QOffsetL1", "uV_D1", "uV_S1", "uV_L1");
                    }
                }
            }
            else
            {
                // Without Lit the base is five labels: timestamp, D1, S1 and their two offsets.
                if (CommonLogSystem.ECGUnitType == 0)
                {
                    if (PMSystemClass.MathOpStatus == 1)
                    {
                        ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_5, "Epoch Delta TS", "D1", "S1", "QOffsetD1", "QOffsetS1", ParseM2M2headerClass.OprEqn);
                    }
                    else
                    {
                        ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, "Epoch Delta TS", "D1", "S1", "QOffsetD1", "QOffsetS1");
                    }    
                }
                else
                {
                    if (PMSystemClass.MathOpStatus == 1)
                    {
                        ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_7, "Epoch Delta TS", "D1", "S1", "QOffsetD1", "QOffsetS1", "uV_D1", "uV_S1",ParseM2M2headerClass.OprEqn);
                    }
                    else
                    {
                        ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_6, "Epoch Delta TS", "D1", "S1", "QOffsetD1", "QOffsetS1", "uV_D1", "uV_S1");
                    }
                }                
            }
        }
        /// <summary>
        /// The plain channel-1 header has two columns, which matches the two values Channel1Writer
        /// writes with Q offset off.
        /// </summary>
        public void Channel1WriterHeader(Common_Packetstructer.PacketInformation ADPDCL_Info)
        {
            ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "SH_DATA1");
        }
        public void Channel2WriterHeader(Common_Packetstructer.PacketInformation ADPDCL_Info)
        {
            // Channel-2 files get this two-label header whatever QoffsetStatus, LitStatus,
            // ECGUnitType and MathOpStatus are set to.
            ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "SH_DATA2");
        }

        /// <summary>
        /// With Q offset on, the row carries the columns Channel1WriterHeaderQoffset lists, with the
        /// same three flags. Otherwise only Timestamp and Signal (SH_Data) reach the file, in
        /// formatArg_1 with two fields, in step with Channel1WriterHeader.
        /// </summary>
        public void Channel1Writer(Common_Packetstructer.PacketInformation ADPDCL_Info, double? Timestamp, int? Dark, int? Signal, int? Lit, double? QoffsetD, double? QoffsetS, double? QoffsetL,double? UnitDataD,double? UnitDataS,double? UnitDataL,double? MathOp,double? FilteredD, double? FilteredS, double? FilteredL)
        {
            // Branch order mirrors Channel1WriterHeaderQoffset, so each row has as many values as
            // its header has labels. Example: Lit off, units on and math on give formatArg_7 with
            // eight values: timestamp, Dark, Signal, two offsets, two unit values and MathOp.
            if (PMSystemClass.QoffsetStatus == 1)
            {
                if (PMSystemClass.LitStatus == 1)
                {
                    if (CommonLogSystem.ECGUnitType == 0)
                    {
                        if (PMSystemClass.MathOpStatus == 1)
                            ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_7, Timestamp, Dark, Signal, Lit, QoffsetD, QoffsetS, QoffsetL, MathOp);
                        else
                            ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_6, Timestamp, Dark, Signal, Lit, QoffsetD, QoffsetS, QoffsetL);
                    }
                    else
                    {
                        if (PMSystemClass.MathOpStatus == 1)
                            ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_10, Timestamp, Dark, Signal, Lit, QoffsetD, QoffsetS, QoffsetL, UnitDataD, UnitDataS, UnitDataL, MathOp);
                        else
                            ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_9, Timestamp, Dark, Signal, Lit, QoffsetD, QoffsetS, QoffsetL, UnitDataD, UnitDataS, UnitDataL);
                    }
                }
                else
                {
                    if (CommonLogSystem.ECGUnitType == 0)
                    {
                        if (PMSystemClass.MathOpStatus == 1)
                            ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_5, Timestamp, Dark, Signal, QoffsetD, QoffsetS, MathOp);
                        else
                            ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, Timestamp, Dark, Signal, QoffsetD, QoffsetS);
                    }
                    else
                    {
                        if (PMSystemClass.MathOpStatus == 1)
                            ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_7, Timestamp, Dark, Signal, QoffsetD, QoffsetS, UnitDataD, UnitDataS, MathOp);
                        else
                            ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_6, Timestamp, Dark, Signal, QoffsetD, QoffsetS, UnitDataD, UnitDataS);
                    }
                }
                // Returning here keeps a Q-offset row from also getting the two-column line below.
                return;
            }
            ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, Timestamp, Signal);

        }

        /// <summary>
        /// This writes the two columns Channel1Writer writes with Q offset off, matching the SH_DATA2
        /// header.
        /// </summary>
        public void Channel2Writer(Common_Packetstructer.PacketInformation ADPDCL_Info, double? Timestamp, int? Dark, int? Signal, int? Lit, double? QoffsetD, double? QoffsetS, double? QoffsetL, double? UnitDataD, double? UnitDataS, double? UnitDataL, double? MathOp, double? FilteredD, double? FilteredS, double? FilteredL)
        {
            ADPDCL_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, Timestamp, Signal);

        }

        /* INTSTATUS Stream Parser */
        public bool is_adpdcl_initiaLintStatus = true;
        private double? intStatusPrevTS = 0;
        private int intStatusPrevPacket;
        public int intStatusPacketLost;
        private int intStatusPacketDiff;
        /// <summary>
        /// Writes one IntStatus row per JSON line. Any exception inside, such as malformed JSON or
        /// a missing InterruptStatus object, is caught and its message printed to the console, and
        /// that line adds no row.
        /// </summary>
        public void Parse_ADPDCLIntStatus(string jsonline, string output_csv_path)
        {
            try
            {
                RootObject_InterruptStatus IntStatus = JsonConvert.DeserializeObject<RootObject_InterruptStatus>(jsonline);
                // The first call opens the IntStatus file and writes the date lines and six column
                // labels.
                if (is_adpdcl_initiaLintStatus)
                {
                    is_adpdcl_initiaLintStatus = false;
                    IntStatusInfo.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, "IntStatus");
                    DataTimeWriter(IntStatusInfo);
                    IntStatusInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_5, "Epoch Delta TS", "Seq No", "LVL0", "LVL1", "TS1", "TS2");
                }
                InterruptStatus intstatus = IntStatus.InterruptStatus;
                string seqNo = intstatus.seqno;
                string lvl0 = intstatus.lvl0;
                string lvl1 = intstatus.lvl1;
                string ts1 = intstatus.ts1;
                string ts2 = intstatus.ts2;
                // TickCalculation receives the raw device timestamp, before the line below
                // replaces it with the epoch delta.
                Common_Packetstructer.TickCalculation(intstatus.Timestamp, tsDiffIntStatus);

                // Overwrites Timestamp on the deserialized object, so the row gets the converted
                // value. This must come after TickCalculation, which needs the raw value.
                intstatus.Timestamp = ParseM2M2headerClass.GetEpochDeltaTime(intstatus.Timestamp);

                // String fields are written as received; a null field formats as an empty cell.
                IntStatusInfo.FileCsvWrite.WriteLine(
                   Common_Packetstructer.formatArg_5, intstatus.Timestamp, intstatus.seqno, intstatus.lvl0, intstatus.lvl1, intstatus.ts1, intstatus.ts2);
            }
            catch (Exception E) { Console.WriteLine("**** Exception occurred in Parse_PEDOStream ****" + E.Message); }
        }
    }
}
