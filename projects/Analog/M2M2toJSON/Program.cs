/*
 * Declares the per-slot bookkeeping fields and the JSON shapes for the SPO2 application stream
 * inside the partial SPO2AppStreamClass. Each of the twelve slots, A to L, gets a timestamp gap, a
 * previous seqno, a previous timestamp and a lost-packet counter, and each of these is repeated
 * with a _Ch2 suffix. Every slot also has first-time flags and a pair of PacketInformation
 * objects, and a separate set does the same for interrupt status. The nested classes mirror the
 * JSON objects that Newtonsoft fills, from RootObject_ADPDInfo down to the per-sample ADPDCL
 * entries. No logic runs here; the file only fixes starting values.
 */
using LogHandlerSpO2;
using CsvHelper;
using CsvHelper.Configuration;
using MathNet.Filtering.IIR;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace M2M2toJSON
{
    public partial class SPO2AppStreamClass
    {
        /// <summary>
        /// These are the timestamp gaps per slot for the first channel, all starting at 0. Being
        /// nullable, a null timestamp yields a null gap when subtracted instead of throwing.
        /// </summary>
        Nullable<Double> ts_diff_adpd_slotA = 0.000;
        Nullable<Double> ts_diff_adpd_slotB = 0.000;
        Nullable<Double> ts_diff_adpd_slotC = 0.000;
        Nullable<Double> ts_diff_adpd_slotD = 0.000;
        Nullable<Double> ts_diff_adpd_slotE = 0.000;
        Nullable<Double> ts_diff_adpd_slotF = 0.000;
        Nullable<Double> ts_diff_adpd_slotG = 0.000;
        Nullable<Double> ts_diff_adpd_slotH = 0.000;
        Nullable<Double> ts_diff_adpd_slotI = 0.000;
        Nullable<Double> ts_diff_adpd_slotJ = 0.000;
        Nullable<Double> ts_diff_adpd_slotK = 0.000;
        Nullable<Double> ts_diff_adpd_slotL = 0.000;
        /// <summary>
        /// Second-channel copies are separate variables, so the two channels of a slot never
        /// overwrite each other's gap.
        /// </summary>
        Nullable<Double> ts_diff_adpd_slotA_Ch2 = 0.000;
        Nullable<Double> ts_diff_adpd_slotB_Ch2 = 0.000;
        Nullable<Double> ts_diff_adpd_slotC_Ch2 = 0.000;
        Nullable<Double> ts_diff_adpd_slotD_Ch2 = 0.000;
        Nullable<Double> ts_diff_adpd_slotE_Ch2 = 0.000;
        Nullable<Double> ts_diff_adpd_slotF_Ch2 = 0.000;
        Nullable<Double> ts_diff_adpd_slotG_Ch2 = 0.000;
        Nullable<Double> ts_diff_adpd_slotH_Ch2 = 0.000;
        Nullable<Double> ts_diff_adpd_slotI_Ch2 = 0.000;
        Nullable<Double> ts_diff_adpd_slotJ_Ch2 = 0.000;
        Nullable<Double> ts_diff_adpd_slotK_Ch2 = 0.000;
        Nullable<Double> ts_diff_adpd_slotL_Ch2 = 0.000;
        /// <summary>
        /// This is a single difference field, not one per slot or channel, so it holds only the
        /// last difference computed for any of them.
        /// </summary>
        Int32 adpdPacketDiff = 0;

        /// <summary>
        /// Previous seqno per slot. 0 is the value the MD and SWO2 parsers treat as "no earlier
        /// packet", and it skips loss counting.
        /// </summary>
        public Int32 adpdA_PrevPacket = 0;
        public Int32 adpdB_PrevPacket = 0;
        public Int32 adpdC_PrevPacket = 0;
        public Int32 adpdD_PrevPacket = 0;
        public Int32 adpdE_PrevPacket = 0;
        public Int32 adpdF_PrevPacket = 0;
        public Int32 adpdG_PrevPacket = 0;
        public Int32 adpdH_PrevPacket = 0;
        public Int32 adpdI_PrevPacket = 0;
        public Int32 adpdJ_PrevPacket = 0;
        public Int32 adpdK_PrevPacket = 0;
        public Int32 adpdL_PrevPacket = 0;
        /// <summary>
        /// Second-channel previous seqnos, with the same starting value and meaning.
        /// </summary>
        public Int32 adpdA_PrevPacket_Ch2 = 0;
        public Int32 adpdB_PrevPacket_Ch2 = 0;
        public Int32 adpdC_PrevPacket_Ch2 = 0;
        public Int32 adpdD_PrevPacket_Ch2 = 0;
        public Int32 adpdE_PrevPacket_Ch2 = 0;
        public Int32 adpdF_PrevPacket_Ch2 = 0;
        public Int32 adpdG_PrevPacket_Ch2 = 0;
        public Int32 adpdH_PrevPacket_Ch2 = 0;
        public Int32 adpdI_PrevPacket_Ch2 = 0;
        public Int32 adpdJ_PrevPacket_Ch2 = 0;
        public Int32 adpdK_PrevPacket_Ch2 = 0;
        public Int32 adpdL_PrevPacket_Ch2 = 0;

        /// <summary>
        /// Previous timestamp per slot, the base for the next gap. As in MDStreamClass, starting at
        /// 0 makes the first gap equal to the first timestamp.
        /// </summary>
        public Nullable<Double> adpdSlotA_PrevTS = 0.000;
        public Nullable<Double> adpdSlotB_PrevTS = 0.000;
        public Nullable<Double> adpdSlotC_PrevTS = 0.000;
        public Nullable<Double> adpdSlotD_PrevTS = 0.000;
        public Nullable<Double> adpdSlotE_PrevTS = 0.000;
        public Nullable<Double> adpdSlotF_PrevTS = 0.000;
        public Nullable<Double> adpdSlotG_PrevTS = 0.000;
        public Nullable<Double> adpdSlotH_PrevTS = 0.000;
        public Nullable<Double> adpdSlotI_PrevTS = 0.000;
        public Nullable<Double> adpdSlotJ_PrevTS = 0.000;
        public Nullable<Double> adpdSlotK_PrevTS = 0.000;
        public Nullable<Double> adpdSlotL_PrevTS = 0.000;
        public Nullable<Double> adpdSlotA_PrevTS_Ch2 = 0.000;
        public Nullable<Double> adpdSlotB_PrevTS_Ch2 = 0.000;
        public Nullable<Double> adpdSlotC_PrevTS_Ch2 = 0.000;
        public Nullable<Double> adpdSlotD_PrevTS_Ch2 = 0.000;
        public Nullable<Double> adpdSlotE_PrevTS_Ch2 = 0.000;
        public Nullable<Double> adpdSlotF_PrevTS_Ch2 = 0.000;
        public Nullable<Double> adpdSlotG_PrevTS_Ch2 = 0.000;
        public Nullable<Double> adpdSlotH_PrevTS_Ch2 = 0.000;
        public Nullable<Double> adpdSlotI_PrevTS_Ch2 = 0.000;
        public Nullable<Double> adpdSlotJ_PrevTS_Ch2 = 0.000;
        public Nullable<Double> adpdSlotK_PrevTS_Ch2 = 0.000;
        public Nullable<Double> adpdSlotL_PrevTS_Ch2 = 0.000;
        /// <summary>
        /// Running lost-packet totals per slot for the first channel, followed by the
        /// second-channel set. Each starts at 0.
        /// </summary>
        public Int32 adpdSlotA_Packetlost = 0;
        public Int32 adpdSlotB_Packetlost = 0;
        public Int32 adpdSlotC_Packetlost = 0;
        public Int32 adpdSlotD_Packetlost = 0;
        public Int32 adpdSlotE_Packetlost = 0;
        public Int32 adpdSlotF_Packetlost = 0;
        public Int32 adpdSlotG_Packetlost = 0;
        public Int32 adpdSlotH_Packetlost = 0;
        public Int32 adpdSlotI_Packetlost = 0;
        public Int32 adpdSlotJ_Packetlost = 0;
        public Int32 adpdSlotK_Packetlost = 0;
        public Int32 adpdSlotL_Packetlost = 0;
        public Int32 adpdSlotA_Packetlost_Ch2 = 0;
        public Int32 adpdSlotB_Packetlost_Ch2 = 0;
        public Int32 adpdSlotC_Packetlost_Ch2 = 0;
        public Int32 adpdSlotD_Packetlost_Ch2 = 0;
        public Int32 adpdSlotE_Packetlost_Ch2 = 0;
        public Int32 adpdSlotF_Packetlost_Ch2 = 0;
        public Int32 adpdSlotG_Packetlost_Ch2 = 0;
        public Int32 adpdSlotH_Packetlost_Ch2 = 0;
        public Int32 adpdSlotI_Packetlost_Ch2 = 0;
        public Int32 adpdSlotJ_Packetlost_Ch2 = 0;
        public Int32 adpdSlotK_Packetlost_Ch2 = 0;
        public Int32 adpdSlotL_Packetlost_Ch2 = 0;

        /// <summary>
        /// One flag per slot A to L, at indexes 0 to 11, all false at first.
        /// </summary>
        public bool[] slot_check = new bool[12];
        /// <summary>
        /// This array has thirteen entries, one more than the slot arrays. Index 12 is valid here
        /// but would throw in slot_check or channel2_check.
        /// </summary>
        public bool[] impulseMode_check = new bool[13];
        /// <summary>
        /// Second-channel flags per slot, indexed like slot_check.
        /// </summary>
        public bool[] channel2_check = new bool[12];
        //Slot A
        string Packet_nameA = "SPO2AppStream_SlotA";
        /// <summary>
        /// Every Packet_nameN holds the same stream name. Packet_nameA to Packet_nameL differ by
        /// their slot suffix.
        /// </summary>
        string Packet_name1 = "SPO2AppStream";
        /// <summary>
        /// Slot A has one first-time flag and two PacketInformation objects. Slots B to L each have
        /// a plain flag and an "a" flag next to their two objects.
        /// </summary>
        public bool is_adpdcl_initial1 = true;
        /// <summary>
        /// As the MD and SWO2 parsers show, PacketInformation carries the FileCsvWrite writer, so
        /// each slot can hold two writers.
        /// </summary>
        public Common_Packetstructer.PacketInformation ADPDCL1_Info = new Common_Packetstructer.PacketInformation();
        public Common_Packetstructer.PacketInformation ADPDCL1a_Info = new Common_Packetstructer.PacketInformation();
        //Slot B
        string Packet_nameB = "SPO2AppStream_SlotB";
        string Packet_name2 = "SPO2AppStream";
        public bool is_adpdcl_initial2 = true;
        public bool is_adpdcl_initial2a = true;
        public Common_Packetstructer.PacketInformation ADPDCL2_Info = new Common_Packetstructer.PacketInformation();
        public Common_Packetstructer.PacketInformation ADPDCL2a_Info = new Common_Packetstructer.PacketInformation();
        //Slot C
        string Packet_nameC = "SPO2AppStream_SlotC";
        string Packet_name3 = "SPO2AppStream";
        public bool is_adpdcl_initial3 = true;
        public bool is_adpdcl_initial3a = true;
        public Common_Packetstructer.PacketInformation ADPDCL3_Info = new Common_Packetstructer.PacketInformation();
        public Common_Packetstructer.PacketInformation ADPDCL3a_Info = new Common_Packetstructer.PacketInformation();
        //Slot D
        string Packet_nameD = "SPO2AppStream_SlotD";
        string Packet_name4 = "SPO2AppStream";
        public bool is_adpdcl_initial4 = true;
        public bool is_adpdcl_initial4a = true;
        public Common_Packetstructer.PacketInformation ADPDCL4_Info = new Common_Packetstructer.PacketInformation();
        public Common_Packetstructer.PacketInformation ADPDCL4a_Info = new Common_Packetstructer.PacketInformation();
        //Slot E
        string Packet_nameE = "SPO2AppStream_SlotE";
        string Packet_name5 = "SPO2AppStream";
        public bool is_adpdcl_initial5 = true;
        public bool is_adpdcl_initial5a = true;
        public Common_Packetstructer.PacketInformation ADPDCL5_Info = new Common_Packetstructer.PacketInformation();
        public Common_Packetstructer.PacketInformation ADPDCL5a_Info = new Common_Packetstructer.PacketInformation();
        //Slot F
        string Packet_nameF = "SPO2AppStream_SlotF";
        string Packet_name6 = "SPO2AppStream";
        public bool is_adpdcl_initial6 = true;
        public bool is_adpdcl_initial6a = true;
        public Common_Packetstructer.PacketInformation ADPDCL6_Info = new Common_Packetstructer.PacketInformation();
        public Common_Packetstructer.PacketInformation ADPDCL6a_Info = new Common_Packetstructer.PacketInformation();
        //Slot G
        string Packet_nameG = "SPO2AppStream_SlotG";
        string Packet_name7 = "SPO2AppStream";
        public bool is_adpdcl_initial7 = true;
        public bool is_adpdcl_initial7a = true;
        public Common_Packetstructer.PacketInformation ADPDCL7_Info = new Common_Packetstructer.PacketInformation();
        public Common_Packetstructer.PacketInformation ADPDCL7a_Info = new Common_Packetstructer.PacketInformation();
        //Slot H
        string Packet_nameH = "SPO2AppStream_SlotH";
        string Packet_name8 = "SPO2AppStream";
        public bool is_adpdcl_initial8 = true;
        public bool is_adpdcl_initial8a = true;
        public Common_Packetstructer.PacketInformation ADPDCL8_Info = new Common_Packetstructer.PacketInformation();
        public Common_Packetstructer.PacketInformation ADPDCL8a_Info = new Common_Packetstructer.PacketInformation();

        //Slot I
        string Packet_nameI = "SPO2AppStream_SlotI";
        string Packet_name9 = "SPO2AppStream";
        public bool is_adpdcl_initial9 = true;
        public bool is_adpdcl_initial9a = true;
        public Common_Packetstructer.PacketInformation ADPDCL9_Info = new Common_Packetstructer.PacketInformation();
        public Common_Packetstructer.PacketInformation ADPDCL9a_Info = new Common_Packetstructer.PacketInformation();
        //Slot J
        string Packet_nameJ = "SPO2AppStream_SlotJ";
        string Packet_name10 = "SPO2AppStream";
        public bool is_adpdcl_initial10 = true;
        public bool is_adpdcl_initial10a = true;
        public Common_Packetstructer.PacketInformation ADPDCL10_Info = new Common_Packetstructer.PacketInformation();
        public Common_Packetstructer.PacketInformation ADPDCL10a_Info = new Common_Packetstructer.PacketInformation();
        //Slot K
        string Packet_nameK = "SPO2AppStream_SlotK";
        string Packet_name11 = "SPO2AppStream";
        public bool is_adpdcl_initial11 = true;
        public bool is_adpdcl_initial11a = true;
        public Common_Packetstructer.PacketInformation ADPDCL11_Info = new Common_Packetstructer.PacketInformation();
        public Common_Packetstructer.PacketInformation ADPDCL11a_Info = new Common_Packetstructer.PacketInformation();
        //Slot L
        string Packet_nameL = "SPO2AppStream_SlotL";
        string Packet_name12 = "SPO2AppStream";
        public bool is_adpdcl_initial12 = true;
        public bool is_adpdcl_initial12a = true;
        public Common_Packetstructer.PacketInformation ADPDCL12_Info = new Common_Packetstructer.PacketInformation();
        public Common_Packetstructer.PacketInformation ADPDCL12a_Info = new Common_Packetstructer.PacketInformation();

        /// <summary>
        /// A general first-time flag, kept alongside the per-slot flags, also starting true.
        /// </summary>
        public bool is_adpdcl_initial = true;

        /// <summary>
        /// The interrupt-status counterpart of the slot state: writer holder, loss total, timestamp
        /// gap, previous timestamp, previous seqno, working difference and first-time flag.
        /// </summary>
        public Common_Packetstructer.PacketInformation IntStatusInfo = new Common_Packetstructer.PacketInformation();
        public Int32 intStatusPacketLost = 0;
        Nullable<Double> tsDiffIntStatus = 0.000;
        Nullable<Double> intStatusPrevTS = 0.000;
        Int32 intStatusPrevPacket = 0;
        Int32 intStatusPacketDiff = 0;
        public bool is_adpdcl_initiaLintStatus = true;

        //SPO2AppStream
        public class SPO2AppStream
        {
            /// <summary>
            /// Newtonsoft fills each property from the JSON key of the same name and leaves it null
            /// when the key is absent.
            /// </summary>
            public Common_Packetstructer.RawPacket RawPacket { get; set; }
            public String Source { get; set; }
            /// <summary>
            /// One ADPDCL element per sample record. The list is null if the key is missing, so
            /// code that indexes it must expect that.
            /// </summary>
            public List<ADPDCL> ADPDCL { get; set; }
            public List<Qoffset> Qoffset { get; set; }
            /// <summary>
            /// UnitData and FilteredData share one element type, so both lists carry the same D, S
            /// and L doubles.
            /// </summary>
            public List<UnitData> UnitData { get; set; }
            public List<UnitData> FilteredData { get; set; }
        }
        public class ADPDCL
        {
            /// <summary>
            /// The seqno arrives as text. The other parsers convert such values with
            /// Convert.ToInt32 before comparing them.
            /// </summary>
            public string seqno { get; set; }
            /// <summary>
            /// Nullable, so a missing or null JSON value comes through as null instead of 0 or a
            /// conversion error.
            /// </summary>
            public Int32? Channel_num { get; set; }
            public double? timestamp { get; set; }
            /// <summary>
            /// Integer sample values for D, S, L and I. Each one can be null on its own.
            /// </summary>
            public Int32? adpddata_D { get; set; }
            public Int32? adpddata_S { get; set; }
            public Int32? adpddata_L { get; set; }
            public Int32? adpddata_I { get; set; }
            /// <summary>
            /// Declared short, unlike the Int32 fields around it, so it holds values only from
            /// -32768 to 32767.
            /// </summary>
            public short? impulseMode { get; set; }
            public Int32? impulseSize { get; set; }
            public Int32? sample_num { get; set; }
        }
        public class Qoffset
        {
            /// <summary>
            /// Offsets for D, S and L, stored as doubles so fractional values are kept.
            /// </summary>
            public double? QoffsetD { get; set; }
            public double? QoffsetS { get; set; }
            public double? QoffsetL { get; set; }
        }
        public class UnitData
        {
            /// <summary>
            /// These use capitalised names. Newtonsoft's default matching falls back to ignoring
            /// case, so the JSON keys need not match this casing.
            /// </summary>
            public double? Adpddata_D { get; set; }
            public double? Adpddata_S { get; set; }
            public double? Adpddata_L { get; set; }
        }

        /// <summary>
        /// Wrapper for the outer JSON object whose single key is SPO2AppStream.
        /// </summary>
        public class RootObject_ADPDInfo
        {
            public SPO2AppStream SPO2AppStream { get; set; }

        }

        /// <summary>
        /// Timestamp is a nullable double, while the level and ts fields stay strings, so any
        /// numeric use of them needs an explicit conversion.
        /// </summary>
        public class InterruptStatus
        {
            public Common_Packetstructer.RawPacket RawPacket { get; set; }
            public Double? Timestamp { get; set; }
            public string seqno { get; set; }
            public string lvl0 { get; set; }
            public string lvl1 { get; set; }
            public string ts1 { get; set; }
            public string ts2 { get; set; }
        }

        /// <summary>
        /// Outer wrapper keyed by InterruptStatus, built the same way as RootObject_ADPDInfo.
        /// </summary>
        public class RootObject_InterruptStatus
        {
            public InterruptStatus InterruptStatus { get; set; }
        }
    }
}
