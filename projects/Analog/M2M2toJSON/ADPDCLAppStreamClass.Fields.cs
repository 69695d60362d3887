/*
 * Holds the per-slot bookkeeping state and the JSON data shapes used when turning ADPD stream
 * packets and interrupt-status packets into JSON. Because the class is partial, these instance
 * fields are shared by every part of the class. Twelve slots, lettered A through L, each get a
 * parallel set of fields for a first and a second channel: previous packet number, lost-packet
 * count, previous timestamp and timestamp difference. The nested classes describe the records that
 * are serialized, and the two root classes wrap one record under a single named property.
 */
using Common_Packetstructer;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace M2M2toJSON
{
    public partial class ADPDCLAppStreamClass
    {

        /// <summary>
        /// ADPDCL entities
        /// </summary>

        #region Adpd diff ts values

        private double? ts_diff_adpd_slotA = 0;
        /// <summary>
        /// Together with the slot A field above, these hold first-channel timestamp differences for
        /// slots A to L. They are nullable doubles that start at 0, so they read as a number, not
        /// null, until something assigns null.
        /// </summary>
        private double? ts_diff_adpd_slotB = 0;
        private double? ts_diff_adpd_slotC = 0;
        private double? ts_diff_adpd_slotD = 0;
        private double? ts_diff_adpd_slotE = 0;
        private double? ts_diff_adpd_slotF = 0;
        private double? ts_diff_adpd_slotG = 0;
        private double? ts_diff_adpd_slotH = 0;
        private double? ts_diff_adpd_slotI = 0;
        private double? ts_diff_adpd_slotJ = 0;
        private double? ts_diff_adpd_slotK = 0;
        private double? ts_diff_adpd_slotL = 0;

        //-----Channel2-----//
        private double? ts_diff_adpd_slotA_Ch2 = 0;
        /// <summary>
        /// Second-channel timestamp differences, one per slot, also starting at 0 rather than null.
        /// </summary>
        private double? ts_diff_adpd_slotB_Ch2 = 0;
        private double? ts_diff_adpd_slotC_Ch2 = 0;
        private double? ts_diff_adpd_slotD_Ch2 = 0;
        private double? ts_diff_adpd_slotE_Ch2 = 0;
        private double? ts_diff_adpd_slotF_Ch2 = 0;
        private double? ts_diff_adpd_slotG_Ch2 = 0;
        private double? ts_diff_adpd_slotH_Ch2 = 0;
        private double? ts_diff_adpd_slotI_Ch2 = 0;
        private double? ts_diff_adpd_slotJ_Ch2 = 0;
        private double? ts_diff_adpd_slotK_Ch2 = 0;
        private double? ts_diff_adpd_slotL_Ch2 = 0;
        #endregion
        /// <summary>
        /// Last packet number seen for each slot, first channel. The second-channel set starts at
        /// adpdA_PrevPacket_Ch2. All begin at 0 and are public, so code outside this class can read
        /// or reset them.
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
        /// A single difference value, not one per slot or channel. As instance state it keeps
        /// whatever was last written to it until it is overwritten.
        /// </summary>
        private int adpdPacketDiff = 0;
        /// <summary>
        /// Lost-packet counters for slots A to L on the first channel, each zero on a new instance.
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
        //--------Channel 2 Content--------//
        public int adpdSlotA_Packetlost_Ch2 = 0;
        /// <summary>
        /// Second-channel lost-packet counters, continuing from slot A in the line above.
        /// </summary>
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
        /// Previous timestamp for each slot, first channel, then second channel from
        /// adpdSlotA_PrevTS_Ch2 on. Like the difference fields, they are nullable doubles that
        /// start at 0.
        /// </summary>
        public double? adpdSlotA_PrevTS = 0;
        public double? adpdSlotB_PrevTS = 0;
        public double? adpdSlotC_PrevTS = 0;
        public double? adpdSlotD_PrevTS = 0;
        public double? adpdSlotE_PrevTS = 0;
        public double? adpdSlotF_PrevTS = 0;
        public double? adpdSlotG_PrevTS = 0;
        public double? adpdSlotH_PrevTS = 0;
        public double? adpdSlotI_PrevTS = 0;
        public double? adpdSlotJ_PrevTS = 0;
        public double? adpdSlotK_PrevTS = 0;
        public double? adpdSlotL_PrevTS = 0;
        public double? adpdSlotA_PrevTS_Ch2 = 0;
        public double? adpdSlotB_PrevTS_Ch2 = 0;
        public double? adpdSlotC_PrevTS_Ch2 = 0;
        public double? adpdSlotD_PrevTS_Ch2 = 0;
        public double? adpdSlotE_PrevTS_Ch2 = 0;
        public double? adpdSlotF_PrevTS_Ch2 = 0;
        public double? adpdSlotG_PrevTS_Ch2 = 0;
        public double? adpdSlotH_PrevTS_Ch2 = 0;
        public double? adpdSlotI_PrevTS_Ch2 = 0;
        public double? adpdSlotJ_PrevTS_Ch2 = 0;
        public double? adpdSlotK_PrevTS_Ch2 = 0;
        public double? adpdSlotL_PrevTS_Ch2 = 0;
        /// <summary>
        /// A lone timestamp difference that is not split by slot or channel.
        /// </summary>
        private double? tsDiffIntStatus = 0;

        #region Check List 

        /// <summary>
        /// Twelve flags, one for each of the twelve slot letters used in these fields, all
        /// initially false.
        /// </summary>
        public bool[] slot_check = new bool[] { false, false, false, false, false, false, false, false, false, false, false, false };

        /// <summary>
        /// This array has thirteen entries, not twelve. A loop bounded by its Length visits one
        /// more index than a loop bounded by slot_check.Length.
        /// </summary>
        public bool[] impulseMode_check = new bool[] { false, false, false, false, false, false, false, false, false, false, false, false, false };

        /// <summary>
        /// Twelve flags, all initially false, matching the size of slot_check.
        /// </summary>
        public bool[] channel2_check = new bool[] { false, false, false, false, false, false, false, false, false, false, false, false };



        #endregion Check List



        /// <summary>
        /// Container for one converted stream packet. Newtonsoft.Json writes each property under
        /// its own name, so renaming a property changes the JSON key. The list properties start as
        /// null, so a caller must create them before adding items.
        /// </summary>
        public class ADPDCLAppStream
        {
            public RawPacket RawPacket { get; set; }
            public string Source { get; set; }
            public List<ADPDCL> ADPDCL { get; set; }
            public List<Qoffset> Qoffset { get; set; }
            /// <summary>
            /// UnitData and FilteredData share one element type, so both serialize with the same
            /// three keys.
            /// </summary>
            public List<UnitData> UnitData { get; set; }
            public List<UnitData> FilteredData { get; set; }
        }


        /// <summary>
        /// One sample record. Every numeric member is nullable, so any of them can be left unset.
        /// </summary>
        public class ADPDCL
        {
            /// <summary>
            /// The sequence number is stored as a string, unlike the numeric members below it.
            /// </summary>
            public string seqno { get; set; }
            public int? Channel_num { get; set; }
            public double? timestamp { get; set; }
            public int? adpddata_D { get; set; }
            public int? adpddata_S { get; set; }
            public int? adpddata_L { get; set; }
            public int? adpddata_I { get; set; }
            /// <summary>
            /// impulseMode is a short, while impulseSize and the sample fields are ints.
            /// </summary>
            public short? impulseMode { get; set; }
            public int? impulseSize { get; set; }
            public int? sample_num { get; set; }

        }
        /// <summary>
        /// Three nullable double offsets whose D, S and L suffixes match the sample fields in
        /// ADPDCL.
        /// </summary>
        public class Qoffset
        {
            public double? QoffsetD { get; set; }
            public double? QoffsetS { get; set; }
            public double? QoffsetL { get; set; }

        }

        /// <summary>
        /// Uses the same D, S and L suffixes as ADPDCL, but as nullable doubles rather than ints.
        /// </summary>
        public class UnitData
        {
            public double? Adpddata_D { get; set; }
            public double? Adpddata_S { get; set; }
            public double? Adpddata_L { get; set; }
        }


        //===ADPDCL-1===//

        private string Packet_nameA = "ADPDAppStream_SlotA";
        /// <summary>
        /// Each slot section pairs a slot-specific name with a generic one. All twelve generic
        /// names hold the same text.
        /// </summary>
        private string Packet_name1 = "ADPDAppStream";

        /// <summary>
        /// Each slot section also has two initial flags, both starting true, and two
        /// PacketInformation objects created along with the instance. The pattern repeats for every
        /// slot through slot L.
        /// </summary>
        public bool is_adpdcl_initial = true;
        public bool is_adpdcl_initial1 = true;
        public PacketInformation ADPDCL1_Info = new PacketInformation();
        public PacketInformation ADPDCL1a_Info = new PacketInformation();
        //===ADPDCL-2===//

        private string Packet_nameB = "ADPDAppStream_SlotB";
        private string Packet_name2 = "ADPDAppStream";

        public bool is_adpdcl_initial2 = true;
        public bool is_adpdcl_initial2a = true;
        public PacketInformation ADPDCL2_Info = new PacketInformation();
        public PacketInformation ADPDCL2a_Info = new PacketInformation();
        //===ADPDCL-3===//


        private string Packet_nameC = "ADPDAppStream_SlotC";
        private string Packet_name3 = "ADPDAppStream";

        public bool is_adpdcl_initial3 = true;
        public bool is_adpdcl_initial3a = true;
        public PacketInformation ADPDCL3_Info = new PacketInformation();
        public PacketInformation ADPDCL3a_Info = new PacketInformation();
        //===ADPDCL-4===//

        private string Packet_nameD = "ADPDAppStream_SlotD";
        private string Packet_name4 = "ADPDAppStream";

        public bool is_adpdcl_initial4 = true;
        public bool is_adpdcl_initial4a = true;
        public PacketInformation ADPDCL4_Info = new PacketInformation();
        public PacketInformation ADPDCL4a_Info = new PacketInformation();
        //===ADPDCL-5===//

        private string Packet_nameE = "ADPDAppStream_SlotE";
        private string Packet_name5 = "ADPDAppStream";

        public bool is_adpdcl_initial5 = true;
        public bool is_adpdcl_initial5a = true;
        public PacketInformation ADPDCL5_Info = new PacketInformation();
        public PacketInformation ADPDCL5a_Info = new PacketInformation();
        //===ADPDCL-6===//

        private string Packet_nameF = "ADPDAppStream_SlotF";
        private string Packet_name6 = "ADPDAppStream";

        public bool is_adpdcl_initial6 = true;
        public bool is_adpdcl_initial6a = true;
        public PacketInformation ADPDCL6_Info = new PacketInformation();
        public PacketInformation ADPDCL6a_Info = new PacketInformation();
        //===ADPDCL-7===//

        private string Packet_nameG = "ADPDAppStream_SlotG";
        private string Packet_name7 = "ADPDAppStream";

        public bool is_adpdcl_initial7 = true;
        public bool is_adpdcl_initial7a = true;
        public PacketInformation ADPDCL7_Info = new PacketInformation();
        public PacketInformation ADPDCL7a_Info = new PacketInformation();
        //===ADPDCL-8===//

        private string Packet_nameH = "ADPDAppStream_SlotH";
        private string Packet_name8 = "ADPDAppStream";

        public bool is_adpdcl_initial8 = true;
        public bool is_adpdcl_initial8a = true;
        public PacketInformation ADPDCL8_Info = new PacketInformation();
        public PacketInformation ADPDCL8a_Info = new PacketInformation();
        //===ADPDCL-9===//

        private string Packet_nameI = "ADPDAppStream_SlotI";
        private string Packet_name9 = "ADPDAppStream";

        public bool is_adpdcl_initial9 = true;
        public bool is_adpdcl_initial9a = true;
        public PacketInformation ADPDCL9_Info = new PacketInformation();
        public PacketInformation ADPDCL9a_Info = new PacketInformation();
        //===ADPDCL-10===//

        private string Packet_nameJ = "ADPDAppStream_SlotJ";
        private string Packet_name10 = "ADPDAppStream";

        public bool is_adpdcl_initial10 = true;
        public bool is_adpdcl_initial10a = true;
        public PacketInformation ADPDCL10_Info = new PacketInformation();
        public PacketInformation ADPDCL10a_Info = new PacketInformation();
        //===ADPDCL-11===//

        private string Packet_nameK = "ADPDAppStream_SlotK";
        private string Packet_name11 = "ADPDAppStream";

        public bool is_adpdcl_initial11 = true;
        public bool is_adpdcl_initial11a = true;
        public PacketInformation ADPDCL11_Info = new PacketInformation();
        public PacketInformation ADPDCL11a_Info = new PacketInformation();
        //===ADPDCL-12===//

        private string Packet_nameL = "ADPDAppStream_SlotL";
        private string Packet_name12 = "ADPDAppStream";

        public bool is_adpdcl_initial12 = true;
        public bool is_adpdcl_initial12a = true;
        public PacketInformation ADPDCL12_Info = new PacketInformation();
        public PacketInformation ADPDCL12a_Info = new PacketInformation();

        /// <summary>
        /// IntStatus packet
        /// </summary>
        public class InterruptStatus
        {
            /// <summary>
            /// Timestamp is a nullable double, while seqno, lvl0, lvl1, ts1 and ts2 are all kept as
            /// strings.
            /// </summary>
            public RawPacket RawPacket { get; set; }
            public double? Timestamp { get; set; }
            public string seqno { get; set; }
            public string lvl0 { get; set; }
            public string lvl1 { get; set; }
            public string ts1 { get; set; }
            public string ts2 { get; set; }
        }



        /// <summary>
        /// PacketInformation for the interrupt-status stream, built like the per-slot ones above.
        /// </summary>
        public PacketInformation IntStatusInfo = new PacketInformation();

        /// <summary>
        /// Lost-packet counter for interrupt-status packets, zero on a new instance.
        /// </summary>
        public int intStatusPacketLost = 0;
        /// <summary>
        /// Previous interrupt-status timestamp, a nullable double that starts at 0 like the
        /// per-slot timestamps.
        /// </summary>
        private double? intStatusPrevTS = 0;

        /// <summary>
        /// Previous interrupt-status packet number and its difference, kept separately from the
        /// per-slot counters.
        /// </summary>
        private int intStatusPrevPacket = 0;
        private int intStatusPacketDiff = 0;


        /// <summary>
        /// Initial flag for the interrupt-status stream, starting true like the per-slot flags.
        /// </summary>
        public bool is_adpdcl_initiaLintStatus = true;


        /// <summary>
        /// Wraps a stream record so the serialized JSON has one top-level key, ADPDCLAppStream,
        /// holding the record.
        /// </summary>
        public class RootObject_ADPDInfo
        {

            ////Added for UDP for channel wise///

            public ADPDCLAppStreamClass.ADPDCLAppStream ADPDCLAppStream { get; set; }

        }
        /// <summary>
        /// Wraps an interrupt-status record the same way, under the single top-level key
        /// InterruptStatus.
        /// </summary>
        public class RootObject_InterruptStatus
        {

            /// <summary>
            /// Typed with the nested InterruptStatus class, so its serialized shape follows the
            /// members declared above.
            /// </summary>
            public ADPDCLAppStreamClass.InterruptStatus InterruptStatus { get; set; }

        }
    }

}
