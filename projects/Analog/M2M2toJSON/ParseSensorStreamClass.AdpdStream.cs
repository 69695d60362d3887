/*
 * Turns one ADPD stream packet into a JSON record while keeping per-slot state that lasts across
 * packets. The method reads a type byte, then a first sample with a full 32-bit tick count, then
 * further samples that each carry a 2-byte count delta. Counts become timestamps through slot A or
 * slot B tick bases held on DisassemblePacket. Flags on ParseM2M2headerClass switch on unit
 * conversion, Q offset subtraction and gain calibration, applied to each sample in that order, and
 * statistics collection when MathLogged is 1. Packets must arrive in order, because each wrap test
 * reads the count the previous packet saved.
 */
using LogHandlerSpO2;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace M2M2toJSON
{
    /// <summary>
    /// This class is used to parse all M2M2 sensor stream packets
    /// </summary>
    /// 

    partial class ParseSensorStreamClass
    {
      
      /// <summary>
      /// This function parses the packet data payload of M2m2 ADPD stream and returns the M2m2 ADPD stream packet in JSON format
      /// </summary>
      /// <returns>JOject</returns>

      internal static JObject Parse_RALDAREN_MAIL_ADDR_SENSOR_ADPD_Stream(M2M2Packet packet)
        {
            // Decodes one ADPD stream packet. From offset 4 the payload holds one type byte, then
            // the first sample as a 4-byte count and its value or values, then zero or more
            // further samples, each a 2-byte count delta and values of the same width. The method
            // also changes static state: the slot mode flags, the per-slot tick base and previous
            // count, Info1 and Info2, the filter flag and, when MathLogged is 1, the statistics
            // lists. Those lists grow across packets and are not cleared in this method.
            JObject record = null;
            // All working values start at 0. The JSON sections read them even when the step that
            // would set them did not run, so a skipped step shows up as 0 in the record.
            double adpd_SUM = 0, adpd_CH1 = 0, adpd_CH2 = 0, adpd_CH3 = 0, adpd_CH4 = 0;
            // chQ_Sum and ch1Q_Sum..ch4Q_Sum hold the first sample after the Q offset step. When Q
            // offset is off they hold a plain copy of the converted or raw value. They are written
            // only when the correction block runs, so with all three options off they stay 0.
            // SUM_Efuse and ch1_Efuse..ch4_Efuse hold the first sample divided by the slot's gain
            // and become the first CalibData entry. Example: a SUM value of 10,000, an offset
            // product of 100 and a gain of 2 leave chQ_Sum at 9,900 and SUM_Efuse at 4,950.
            double chQ_Sum = 0, ch1Q_Sum = 0, ch2Q_Sum = 0, ch3Q_Sum = 0, ch4Q_Sum = 0;
            double SUM_Efuse = 0, ch4_Efuse = 0, ch3_Efuse = 0, ch2_Efuse = 0, ch1_Efuse = 0;
            // These variables hold the corrected values of the further sample being decoded, for
            // slot A and slot B alike. adpddata_SUM_P1_Ctr_Q receives the Q offset result and
            // adpddata_SUM_P1_Ctr_Q_Efuse the value after the gain division. ch1_Calib..ch4_Calib
            // carry the four-channel gain results. Each loop pass stores them in a list and then
            // overwrites them. After the loop they show only the last sample, and the JSON code
            // reads the lists, never these variables.
            double adpddata_SUM_P1_Ctr_Q = 0, adpddata_SUM_P1_Ctr_Q_Efuse = 0, ch1_Calib = 0, ch2_Calib = 0, ch3_Calib = 0, ch4_Calib = 0;
            // The CTR1 and PTR1 variables hold the first sample's unit-converted values, one per
            // channel, and the JSON writes them as the first entry of the CTR and PTR sections.
            // SUM packets use only the Chnl1 pair, written as "ctrsum" and "ptrsum". A variable
            // whose path did not run keeps its 0. The PTR path also fills the CTR1 variables on
            // the way, so a PTR packet can show nonzero CTR values when a CTR bit of the other
            // slot picks a layout that has a CTR section.
            double SUM_CTR1_Chnl1 = 0, SUM_CTR1_Chnl2 = 0, SUM_CTR1_Chnl3 = 0, SUM_CTR1_Chnl4 = 0, SUM_PTR1_Chnl1 = 0, SUM_PTR1_Chnl2 = 0, SUM_PTR1_Chnl3 = 0, SUM_PTR1_Chnl4 = 0;
            // The CTR2 and PTR2 variables are the per-sample counterparts used inside the loop.
            // Each pass recomputes them from the _Next raw values and appends them to
            // m_ADPDCtrlist or m_ADPDPtrlist. The lists, not these variables, carry the further
            // samples into the record. After the loop the variables hold the last sample's values,
            // or 0 if no further sample took their path.
            double SUM_CTR2_Chnl1 = 0, SUM_CTR2_Chnl2 = 0, SUM_CTR2_Chnl3 = 0, SUM_CTR2_Chnl4 = 0, SUM_PTR2_Chnl1 = 0, SUM_PTR2_Chnl2 = 0, SUM_PTR2_Chnl3 = 0, SUM_PTR2_Chnl4 = 0;
            // The first sample's raw values stay exactly as assembled, and the "ppg" section
            // always writes these ints rather than any corrected copy. A SUM packet leaves the
            // four channel variables at 0, and a four-channel packet leaves adpdraw_SUM at 0. When
            // MathLogged is 1 and no conversion, Q offset or stats offset option is on, those
            // zeros go into the statistics lists as they are.
            int adpdraw_SUM = 0, adpdraw_CH1 = 0, adpdraw_CH2 = 0, adpdraw_CH3 = 0, adpdraw_CH4 = 0;
            // The _Next variables hold only the further sample being decoded and are overwritten
            // on every loop pass; the lists keep the earlier ones.
            int adpdraw_SUM_Next = 0, adpdraw_CH1_Next = 0, adpdraw_CH2_Next = 0, adpdraw_CH3_Next = 0, adpdraw_CH4_Next = 0;
            // These two flags alone choose between the one-channel and four-channel JSON layouts.
            // Only the first-sample value switch sets them, so for a known type exactly one ends
            // up true. If neither is set, the method skips every layout and returns null. The loop
            // never changes them, so the layout always follows the packet's type byte.
            bool is_4_ch_ADPD = false, is_1_ch_ADPD = false;
            // Payload reading starts at offset 4; the first four payload bytes are not read in
            // this method.
            int index = 4;
            // These hold the per-channel Q offset results for the further four-channel sample
            // being decoded, for both slots. They go into one m_ADPDQoffsetlist entry and are then
            // copied back into adpd_CH1..4, so the gain step and the statistics block of the same
            // pass work on the offset-corrected values. Each pass overwrites them.
            double adpddata_CH1_P1_Ptr = 0, adpddata_CH2_P1_Ptr = 0, adpddata_CH3_P1_Ptr = 0, adpddata_CH4_P1_Ptr = 0;
            // samplecount is unsigned 32-bit and accumulates deltas through the loop, so it must
            // start from the first sample's full count.
            UInt32 samplecount = 0;
            // epochtimestamp is the absolute tick value of whichever sample is being handled.
            // FreqRound is the first sample's timestamp and does not change after it is set.
            // FreqRound_Next is rewritten for each further sample and stored in its m_ADPDlist
            // entry. For an unknown type none of them is computed, so FreqRound stays 0 and the
            // epoch delta below is asked for a timestamp of 0.
            double epochtimestamp = 0, FreqRound = 0, FreqRound_Next = 0;
            // Timecorrection is nullable so that it can take what GetEpochDeltaTime returns. Only
            // the first sample's timestamp is ever passed to that call, so the filter decision
            // below is made once per packet and is never revised by a later sample, whatever that
            // sample's timestamp is.
            double? Timecorrection = 0;

            // These fields are reset for every packet, so no value from an earlier packet is left
            // in them. A slot A packet leaves the P2 values at 0, and a slot B packet leaves the
            // P1 values at 0.
            adpddata_CH1_P1 = 0;
            adpddata_CH2_P1 = 0;
            adpddata_CH3_P1 = 0;
            adpddata_CH4_P1 = 0;
            adpddata_SUM_P1 = 0;
            // The P1 and P2 values are cleared whether or not MathLogged is 1. When MathLogged is
            // not 1, no statistics block runs, and these fields stay 0 for the whole packet. Any
            // code that reads them after this call therefore sees zeros rather than the previous
            // packet's numbers.
            adpddata_CH1_P2 = 0;
            adpddata_CH2_P2 = 0;
            adpddata_CH3_P2 = 0;
            adpddata_CH4_P2 = 0;
            adpddata_SUM_P2 = 0;

            string sampleQOffsetSetting = "";
            int sampleQOffset = 5;
            // ConfigurationManager.AppSettings returns null for a missing key, and the default of
            // 5 is then kept. A value that is present but not a whole number makes Convert.ToInt32
            // throw FormatException, and a number beyond the int range throws OverflowException.
            // Neither is caught in this method. Both happen before the type byte is read and
            // before any tick base, previous count or mode flag changes.
            sampleQOffsetSetting = ConfigurationManager.AppSettings["SAMPLE_Q_OFFSET"];
            if (sampleQOffsetSetting != null)
                sampleQOffset = Convert.ToInt32(sampleQOffsetSetting);

            // The type byte fixes the slot (A or B), the channel count (one summed value or four
            // channels) and the width of each value (16 or 32 bits). Together these fix the record
            // size for every read below. The type stays the same for every sample of the packet.
            RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t submode_packet = (RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t)packet.Payload[index++];
            // Enum.GetName returns null for a byte that matches no member of the enum, so an
            // unknown type reaches the "Info" field as null. Such a packet still ends with a null
            // result, because neither channel flag gets set.
            string ADPDsampletype = Enum.GetName(typeof(RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t), submode_packet);

            // m_ADPDlist collects one raw entry, with its own timestamp, for each further sample.
            // The first sample is never added here, because every layout writes it separately from
            // FreqRound and the adpdraw variables. Example: a payload with a first sample and
            // three further ones ends with three entries, and "ppg" then shows the seqno object,
            // the first sample and those three, five array items in all.
            List<PacketStructureClass.ADPDPair> m_ADPDlist = new List<PacketStructureClass.ADPDPair>();
            // The Q offset, CTR, PTR and calibration lists are filled only in the loop's
            // correction block. A packet with a single sample, or with unit conversion, Q offset
            // and gain calibration all off, leaves them empty, and each section then shows only
            // its first-sample entry. All five lists are local, so nothing carries over between
            // packets, unlike the static statistics lists.
            List<PacketStructureClass.ADPDQoffsetPair> m_ADPDQoffsetlist = new List<PacketStructureClass.ADPDQoffsetPair>();
            List<PacketStructureClass.ADPDCtrPair> m_ADPDCtrlist = new List<PacketStructureClass.ADPDCtrPair>();
            List<PacketStructureClass.ADPDPtrPair> m_ADPDPtrlist = new List<PacketStructureClass.ADPDPtrPair>();
            List<PacketStructureClass.CalibDataPair> m_CalibData = new List<PacketStructureClass.CalibDataPair>();

            math_cl = new List<PacketStructureClass.ADPDCL_MathPair>();
            // On the first packet after isSourceCheck is set, the type name is kept in Info1 and
            // the flag is cleared.
            if (isSourceCheck) { Info1 = ADPDsampletype; isSourceCheck = false; }

            // Any later packet whose type differs from Info1 overwrites Info2. Info2 therefore
            // holds the most recent type that differs from the first one, and stays unchanged
            // while packets match Info1.
            if (Info1 != ADPDsampletype)
            {
                // Info1 and Info2 are static, so this comparison spans packets. Example: with
                // Info1 holding the A SUM 32b name, a B 4CH 16b packet writes that name to Info2,
                // and a later A SUM 32b packet leaves Info2 unchanged. An unknown type yields a
                // null name, which differs from a non-null Info1, so such a packet sets Info2 to
                // null.
                Info2 = ADPDsampletype;
            }

            // All four slot A types share this timestamp code; width and channel count only matter
            // when the values are read.
            switch (submode_packet)
                {
                    // Unknown types match neither group, so nothing in this switch runs for them.
                    // FreqRound then stays 0, no slot base or previous count changes, and the A
                    // and B mode flags keep the values the last known packet left. Only the
                    // four-byte count is read here; the values that follow are left for the next
                    // switch.
                    case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_SUM_32b:
                    case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_SUM_16b:
                    case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_4CH_32b:
                    case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_4CH_16b:
                        {
                            //setting adpd A mode values
                            DisassemblePacket.isADPDAMode = true;
                            // After a known type the two mode flags are always opposite. For an
                            // unknown type neither case runs and both keep their earlier values.
                            DisassemblePacket.isADPDBMode = false;

                            // Four bytes after the type byte hold the full count of the first
                            // sample. C# evaluates arguments left to right, so the four index++
                            // reads take consecutive bytes in order. The byte order of the result
                            // is decided by Utils.Assemble_unsignedint.
                            samplecount = Utils.Assemble_unsignedint(packet.Payload[index++], packet.Payload[index++], packet.Payload[index++], packet.Payload[index++]);
                            // A count lower than the last slot A count is treated as a wrap or
                            // restart of the device counter. The base is then raised by the
                            // previous count so timestamps keep rising. Example: previous count
                            // 5000, new count 10. The base grows by 5000 and the timestamp becomes
                            // base + 10, which is 10 ticks past the old base + 5000. An equal
                            // count does not trigger this.
                            if (samplecount < DisassemblePacket.previouspsticksAdpdA)
                                DisassemblePacket.GPMDateTimeTicksAdpdA += DisassemblePacket.previouspsticksAdpdA;
                            // The absolute tick value is the accumulated base plus this packet's
                            // count. Integer tick values stay exact in a double up to 2^53.
                            epochtimestamp = DisassemblePacket.GPMDateTimeTicksAdpdA + samplecount;
                            // The tick value divided by FreqFactor gives the timestamp written as
                            // "ts". Example: 3,200,000 ticks with a FreqFactor of 32,000 give 100.
                            // The division is done in double, so a FreqFactor of zero gives
                            // Infinity, or NaN for zero ticks, rather than an exception.
                            FreqRound = epochtimestamp / DisassemblePacket.FreqFactor;
                            // The count is saved only after the comparison above. Saving it
                            // earlier would make each packet compare against itself, and a wrap
                            // would never be detected.
                            DisassemblePacket.previouspsticksAdpdA = samplecount;
                        }
                        break;

                    case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_SUM_32b:
                    case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_SUM_16b:
                    case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_4CH_32b:
                    case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_4CH_16b:
                        {
                            //setting adpd B mode values
                            DisassemblePacket.isADPDAMode = false;
                            DisassemblePacket.isADPDBMode = true;

                            // The slot B count sits at the same payload offsets 5 to 8 as the slot
                            // A count, read in order by the four index++ arguments. After this
                            // read index is 9, where the first sample's value or values begin, for
                            // every type in either slot.
                            samplecount = Utils.Assemble_unsignedint(packet.Payload[index++], packet.Payload[index++], packet.Payload[index++], packet.Payload[index++]);
                            // Slot B keeps its own base and previous count, separate from slot A.
                            // A slot A packet with a smaller count arriving between two slot B
                            // packets therefore never looks like a wrap here. The rule is the same
                            // as for slot A: any drop below the last B count adds that count to
                            // the B base.
                            if (samplecount < DisassemblePacket.previouspsticksAdpdB)
                                DisassemblePacket.GPMDateTimeTicksAdpdB += DisassemblePacket.previouspsticksAdpdB;
                            // Example: slot B base 0, previous B count 60,000 and a new count of
                            // 200. The test adds 60,000 to the base, so the tick value becomes
                            // 60,200. That lies past the last B tick value of 60,000, rather than
                            // dropping back to 200. A new count of exactly 60,000 would leave the
                            // base alone and give a tick value of 60,000 again.
                            epochtimestamp = DisassemblePacket.GPMDateTimeTicksAdpdB + samplecount;
                            // Slot B timestamps use the same FreqFactor as slot A.
                            FreqRound = epochtimestamp / DisassemblePacket.FreqFactor;
                            // The previous B count now holds this first sample's full count. The
                            // loop compares each further slot B sample with it and saves that
                            // sample's count in turn, so after the packet it holds the last
                            // sample's accumulated count, ready for the next slot B packet.
                            DisassemblePacket.previouspsticksAdpdB = samplecount;
                        }
                        break;
                }

            //Compared to epoch time
            Timecorrection = ParseM2M2headerClass.GetEpochDeltaTime(FreqRound);
            // Timecorrection is a nullable double, and a null value compares false with 0, so a
            // null delta counts as unfiltered. Only the first sample's timestamp is tested. The
            // flag set here decides, for every sample of this packet including those in the loop,
            // whether values go into the statistics lists.
            if (Timecorrection < 0)
                ParseM2M2headerClass.isFilteredSamples = true;
            else
                ParseM2M2headerClass.isFilteredSamples = false;

                // The first sample's value or values follow its 4-byte count. SUM 32b reads 4
                // bytes, SUM 16b 2 bytes, 4CH 32b 16 bytes and 4CH 16b 8 bytes. For a known type
                // exactly one of is_1_ch_ADPD and is_4_ch_ADPD is set, and the JSON section uses
                // them to choose its layout.
                switch (submode_packet)
                {
                    case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_SUM_32b:
                        // The first value begins at payload offset 9, after the type byte at 4 and
                        // the count at 5 to 8; a 32-bit SUM value spans offsets 9 to 12.
                        // Utils.Assemble_int builds it from the four bytes in argument order, and
                        // the result is kept as a signed int, which the correction steps later
                        // widen to double.
                        adpdraw_SUM = Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++], packet.Payload[index++], packet.Payload[index++]);
                        is_1_ch_ADPD = true;
                        break;
                    case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_SUM_32b:
                        // Slot B SUM 32b reads the same four bytes as slot A. The slot matters
                        // only later, in the choice of CTR or PTR bits, offsets, pulse count, gain
                        // and statistics lists. The raw value itself is handled the same way for
                        // both slots.
                        adpdraw_SUM = Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++], packet.Payload[index++], packet.Payload[index++]);
                        is_1_ch_ADPD = true;
                        break;
                    case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_SUM_16b:
                        // A 16-bit SUM value spans offsets 9 and 10, so this first sample takes 6
                        // bytes after the type byte, and the first further record begins at offset
                        // 11. The two-argument Assemble_int decides how the two bytes form the
                        // int.
                        adpdraw_SUM = Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
                        is_1_ch_ADPD = true;
                        break;
                    case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_SUM_16b:
                        adpdraw_SUM = Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
                        is_1_ch_ADPD = true;
                        break;
                    case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_4CH_32b:       //4_ch ADPD A mode packet
                        // Four 32-bit channel values follow the count in channel order, from
                        // channel 1 at offsets 9 to 12 to channel 4 at offsets 21 to 24. The first
                        // further record therefore begins at offset 25. Swapping these reads would
                        // swap the channels in every section of the record.
                        adpdraw_CH1 = Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++], packet.Payload[index++], packet.Payload[index++]);
                        adpdraw_CH2 = Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++], packet.Payload[index++], packet.Payload[index++]);
                        adpdraw_CH3 = Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++], packet.Payload[index++], packet.Payload[index++]);
                        adpdraw_CH4 = Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++], packet.Payload[index++], packet.Payload[index++]);
                        is_4_ch_ADPD = true;
                        break;
                    case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_4CH_32b:       //adpd B mode 32bit 4-ch packet
                        // Slot B four-channel 32-bit data uses the same 16-byte layout, channel 1
                        // first, and sets the same four-channel flag, so it shares the
                        // four-channel JSON layouts with slot A.
                        adpdraw_CH1 = Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++], packet.Payload[index++], packet.Payload[index++]);
                        adpdraw_CH2 = Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++], packet.Payload[index++], packet.Payload[index++]);
                        adpdraw_CH3 = Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++], packet.Payload[index++], packet.Payload[index++]);
                        adpdraw_CH4 = Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++], packet.Payload[index++], packet.Payload[index++]);
                        is_4_ch_ADPD = true;
                        break;
                    case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_4CH_16b:       //4_ch ADPD A mode  packet 
                        // Four 16-bit channel values take offsets 9 to 16, two bytes each in
                        // channel order. The first further record therefore begins at offset 17.
                        adpdraw_CH1 = Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
                        adpdraw_CH2 = Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
                        adpdraw_CH3 = Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
                        adpdraw_CH4 = Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
                        is_4_ch_ADPD = true;
                        break;
                    case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_4CH_16b:       //adpd B mode 16bit 4-ch packet
                        // Slot B 16-bit four-channel data has the same 8-byte layout as slot A,
                        // with channel 1 at offsets 9 and 10.
                        adpdraw_CH1 = Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
                        adpdraw_CH2 = Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
                        adpdraw_CH3 = Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
                        adpdraw_CH4 = Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
                        is_4_ch_ADPD = true;
                        break;
                    // An unknown type reads nothing here and sets neither channel flag, so the
                    // method returns null at the end. If more payload follows, the loop returns
                    // null at once.
                    default:
                        // The message is the only trace of an unknown type at this point; nothing
                        // is thrown. index stays at 5, just past the type byte, and the loop test
                        // compares that with the payload length. A payload of exactly 5 bytes
                        // skips the loop and ends with the null result.
                        Console.WriteLine("Unexpected Case - submode (Parse_RALDAREN_MAIL_ADDR_SENSOR_ADPD_Stream) ");
                        break;
                }

            /******************** Call CalculateCTR.CalculateCTRParameters() for CTR pulse parameterization *******************/
            if (ParseM2M2headerClass.is_QoffsetEnabled == true || ParseM2M2headerClass.is_UnitConversionEnabled == true || ParseM2M2headerClass.is_EfuseEnabled == true)
                {
                    // Corrections run only when Q offset, unit conversion or gain calibration is
                    // on. The order is fixed: unit conversion, then Q offset subtraction, then
                    // gain division. Each step works on adpd_SUM or adpd_CH1..4 as the step before
                    // left them, so changing the order changes the numbers.
                    switch (submode_packet)
                    {
                        // 16-bit and 32-bit SUM types share the correction code; by now both are
                        // plain int counts.
                        case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_SUM_16b:
                        case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_SUM_32b:
                            // The unit conversion flag is checked first. Even when it is on, the
                            // logCtrPtrStatus bits pick CTR, PTR or neither. When no branch
                            // converts, the raw int is widened to double unchanged, so adpd_SUM
                            // always holds this sample's value before the Q offset step, whichever
                            // path ran.
                            if (ParseM2M2headerClass.is_UnitConversionEnabled == true)
                            {
                                // The CTR bit is tested before the PTR bit. When both are set only
                                // the CTR branch runs, and the PTR values of this sample stay 0.
                                // The PTR path always computes CTR first and converts that result,
                                // never the raw count.
                                if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, ParseM2M2headerClass.logCtrPtrStatus) == true)
                                {
                                    // CalculateCTRParameters converts the raw count using the slot
                                    // A parameters. SUM data keeps the result in the channel 1
                                    // variable, which every one-channel layout writes as "ctrsum".
                                    // adpd_SUM then carries the CTR value into the Q offset and
                                    // gain steps.
                                    SUM_CTR1_Chnl1 = CalculateCTR.CalculateCTRParameters(adpdraw_SUM, CalculateCTR.ENABLED_SLOT.SLOTA);
                                    adpd_SUM = SUM_CTR1_Chnl1;
                                }
                                else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, ParseM2M2headerClass.logCtrPtrStatus) == true)
                                {
                                    SUM_CTR1_Chnl1 = CalculateCTR.CalculateCTRParameters(adpdraw_SUM, CalculateCTR.ENABLED_SLOT.SLOTA);
                                    // PTR is derived from the CTR value of the same slot. Both
                                    // values are kept because the JSON record can carry both
                                    // sections.
                                    SUM_PTR1_Chnl1 = CalculatePTR.CTR_TO_PTR_CONVERSION(SUM_CTR1_Chnl1, CalculateCTR.ENABLED_SLOT.SLOTA);
                                    // adpd_SUM takes the PTR value, so on this path the Q offset
                                    // and gain steps work on the PTR result rather than on the CTR
                                    // result or the raw count. SUM_CTR1_Chnl1 keeps the CTR value
                                    // it was derived from.
                                    adpd_SUM = SUM_PTR1_Chnl1;
                                }
                                else
                                    adpd_SUM = adpdraw_SUM;
                            }
                            else
                                adpd_SUM = adpdraw_SUM;

                            if (ParseM2M2headerClass.is_QoffsetEnabled)
                            {
                                // The Q offset is scaled by the slot A pulse count before it is
                                // subtracted. Example: a value of 50,000 with chA1QOffset 12 and
                                // PulseNumber 8 gives 50,000 − 96 = 49,904. The summed value uses
                                // the channel 1 offset.
                                chQ_Sum = adpd_SUM - ((ParseM2M2headerClass.chA1QOffset) * (ParseM2M2headerClass.ctrA.PulseNumber));
                                // Overwriting adpd_SUM is what passes the offset-corrected value
                                // on to the gain step and to the statistics block below. Without
                                // it, both would see the value from before the subtraction.
                                adpd_SUM = chQ_Sum;
                            }
                            else
                                chQ_Sum = adpd_SUM;

                            // Gain calibration divides the value left after the Q offset.
                            // Continuing the example, 49,904 with GainCalibration_A of 2 gives
                            // 24,952. The division is in double, so a zero gain gives Infinity or
                            // NaN, not an exception. SUM_Efuse stays 0 when calibration is off.
                            if (ParseM2M2headerClass.is_EfuseEnabled)
                                SUM_Efuse = adpd_SUM / ParseM2M2headerClass.GainCalibration_A;
                            // Both SUM widths end here. SUM_Efuse keeps 0 unless calibration is
                            // on, and only the layouts with CalibData read it. No list is touched
                            // for the first sample; its results stay in the variables for the
                            // JSON.
                            break;

                        // Slot B SUM types: the same three steps, using only slot B bits, offsets,
                        // pulse count and gain.
                        case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_SUM_16b:
                        case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_SUM_32b:
                            if (ParseM2M2headerClass.is_UnitConversionEnabled == true)
                            {
                                // As for slot A, the CTR_B bit wins over the PTR_B bit when both
                                // are set.
                                if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, ParseM2M2headerClass.logCtrPtrStatus) == true)
                                {
                                    // The slot B CTR result also goes into SUM_CTR1_Chnl1, the
                                    // same variable slot A uses. The "ctrsum" field therefore does
                                    // not show the slot by itself; the "Info" type name does.
                                    SUM_CTR1_Chnl1 = CalculateCTR.CalculateCTRParameters(adpdraw_SUM, CalculateCTR.ENABLED_SLOT.SLOTB);
                                    adpd_SUM = SUM_CTR1_Chnl1;
                                }
                                else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, ParseM2M2headerClass.logCtrPtrStatus) == true)
                                {
                                    // The PTR path for slot B computes the slot B CTR value first
                                    // and converts that, passing SLOTB to both calls. Mixing slots
                                    // between the two calls would apply slot A parameters to slot
                                    // B data.
                                    SUM_CTR1_Chnl1 = CalculateCTR.CalculateCTRParameters(adpdraw_SUM, CalculateCTR.ENABLED_SLOT.SLOTB);
                                    SUM_PTR1_Chnl1 = CalculatePTR.CTR_TO_PTR_CONVERSION(SUM_CTR1_Chnl1, CalculateCTR.ENABLED_SLOT.SLOTB);
                                    adpd_SUM = SUM_PTR1_Chnl1;
                                }
                                else
                                    adpd_SUM = adpdraw_SUM;
                            }
                            else
                                adpd_SUM = adpdraw_SUM;

                            if (ParseM2M2headerClass.is_QoffsetEnabled)
                            {
                                // Slot B uses chB1QOffset and the slot B pulse count, never the
                                // slot A values, even for the summed value.
                                chQ_Sum = adpd_SUM - ((ParseM2M2headerClass.chB1QOffset ) * (ParseM2M2headerClass.ctrB.PulseNumber));
                                // Example: a value of 20,000 with chB1QOffset 4 and a slot B
                                // PulseNumber of 10 becomes 19,960. That is the value the gain
                                // step then divides, and the value the statistics block records.
                                adpd_SUM = chQ_Sum;
                            }
                            else
                                chQ_Sum = adpd_SUM;

                            // Slot B divides by GainCalibration_B; SUM_Efuse stays 0 when
                            // calibration is off.
                            if (ParseM2M2headerClass.is_EfuseEnabled)
                                SUM_Efuse = adpd_SUM / ParseM2M2headerClass.GainCalibration_B;
                            break;

                        /* 4-CH ADPD DATA */
                        case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_4CH_16b:
                        // The four-channel cases convert every channel with the same slot and the
                        // same CTR or PTR choice. Channels differ only in their raw counts and,
                        // for Q offset, in their own offsets.
                        case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_4CH_32b:
                            if (ParseM2M2headerClass.is_UnitConversionEnabled == true)
                            {
                                if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, ParseM2M2headerClass.logCtrPtrStatus) == true)
                                {
                                    // All four channels are converted before any of them is used,
                                    // so the four CTR values always belong to the same sample.
                                    SUM_CTR1_Chnl1 = CalculateCTR.CalculateCTRParameters(adpdraw_CH1, CalculateCTR.ENABLED_SLOT.SLOTA);
                                    SUM_CTR1_Chnl2 = CalculateCTR.CalculateCTRParameters(adpdraw_CH2, CalculateCTR.ENABLED_SLOT.SLOTA);
                                    SUM_CTR1_Chnl3 = CalculateCTR.CalculateCTRParameters(adpdraw_CH3, CalculateCTR.ENABLED_SLOT.SLOTA);
                                    SUM_CTR1_Chnl4 = CalculateCTR.CalculateCTRParameters(adpdraw_CH4, CalculateCTR.ENABLED_SLOT.SLOTA);
                                    adpd_CH1 = SUM_CTR1_Chnl1;
                                    adpd_CH2 = SUM_CTR1_Chnl2;
                                    adpd_CH3 = SUM_CTR1_Chnl3;
                                    adpd_CH4 = SUM_CTR1_Chnl4;
                                }
                                else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, ParseM2M2headerClass.logCtrPtrStatus) == true)
                                {
                                    // The PTR path first computes all four CTR values and keeps
                                    // them in SUM_CTR1_Chnl1..4. A layout that also has a CTR
                                    // section, chosen because some CTR bit of either slot is set,
                                    // then shows these computed values rather than zeros as its
                                    // first entry.
                                    SUM_CTR1_Chnl1 = CalculateCTR.CalculateCTRParameters(adpdraw_CH1, CalculateCTR.ENABLED_SLOT.SLOTA);
                                    SUM_CTR1_Chnl2 = CalculateCTR.CalculateCTRParameters(adpdraw_CH2, CalculateCTR.ENABLED_SLOT.SLOTA);
                                    SUM_CTR1_Chnl3 = CalculateCTR.CalculateCTRParameters(adpdraw_CH3, CalculateCTR.ENABLED_SLOT.SLOTA);
                                    SUM_CTR1_Chnl4 = CalculateCTR.CalculateCTRParameters(adpdraw_CH4, CalculateCTR.ENABLED_SLOT.SLOTA);

                                    // Each PTR conversion takes the matching channel's CTR value
                                    // with SLOTA. Channel 1's PTR therefore comes only from
                                    // channel 1's CTR, and the order of these four calls must
                                    // match the order of the four CTR calls above.
                                    SUM_PTR1_Chnl1 = CalculatePTR.CTR_TO_PTR_CONVERSION(SUM_CTR1_Chnl1, CalculateCTR.ENABLED_SLOT.SLOTA);
                                    SUM_PTR1_Chnl2 = CalculatePTR.CTR_TO_PTR_CONVERSION(SUM_CTR1_Chnl2, CalculateCTR.ENABLED_SLOT.SLOTA);
                                    SUM_PTR1_Chnl3 = CalculatePTR.CTR_TO_PTR_CONVERSION(SUM_CTR1_Chnl3, CalculateCTR.ENABLED_SLOT.SLOTA);
                                    SUM_PTR1_Chnl4 = CalculatePTR.CTR_TO_PTR_CONVERSION(SUM_CTR1_Chnl4, CalculateCTR.ENABLED_SLOT.SLOTA);

                                    adpd_CH1 = SUM_PTR1_Chnl1;
                                    adpd_CH2 = SUM_PTR1_Chnl2;
                                    adpd_CH3 = SUM_PTR1_Chnl3;
                                    adpd_CH4 = SUM_PTR1_Chnl4;
                                }
                                else
                                {
                                    // No matching bit for slot A: the int raw counts are widened
                                    // to double unchanged.
                                    adpd_CH1 = adpdraw_CH1;
                                    adpd_CH2 = adpdraw_CH2;
                                    adpd_CH3 = adpdraw_CH3;
                                    adpd_CH4 = adpdraw_CH4;
                                }
                            }
                            else
                            {
                                // With unit conversion off, the raw channel counts are widened to
                                // double unchanged. Q offset and gain calibration then work
                                // directly on the counts.
                                adpd_CH1 = adpdraw_CH1;
                                adpd_CH2 = adpdraw_CH2;
                                adpd_CH3 = adpdraw_CH3;
                                adpd_CH4 = adpdraw_CH4;
                            }

                            if (ParseM2M2headerClass.is_QoffsetEnabled)
                            {
                                // Each channel subtracts its own offset, all scaled by the one
                                // slot A pulse count. Example: CH2 of 30,000 with chA2QOffset 5
                                // and PulseNumber 8 becomes 29,960.
                                ch1Q_Sum = adpd_CH1 - ((ParseM2M2headerClass.chA1QOffset) * (ParseM2M2headerClass.ctrA.PulseNumber));
                                ch2Q_Sum = adpd_CH2 - ((ParseM2M2headerClass.chA2QOffset) * (ParseM2M2headerClass.ctrA.PulseNumber));
                                ch3Q_Sum = adpd_CH3 - ((ParseM2M2headerClass.chA3QOffset) * (ParseM2M2headerClass.ctrA.PulseNumber));
                                ch4Q_Sum = adpd_CH4 - ((ParseM2M2headerClass.chA4QOffset) * (ParseM2M2headerClass.ctrA.PulseNumber));
                                // adpd_CH1..4 are overwritten with the offset result, so the gain
                                // step and the statistics block both see the corrected values.
                                adpd_CH1 = ch1Q_Sum;
                                adpd_CH2 = ch2Q_Sum;
                                adpd_CH3 = ch3Q_Sum;
                                adpd_CH4 = ch4Q_Sum;
                            }
                            else
                            {
                                // ch1Q_Sum..ch4Q_Sum always hold the values that go into gain
                                // calibration, but they are written to JSON only when Q offset is
                                // on.
                                ch1Q_Sum = adpd_CH1;
                                ch2Q_Sum = adpd_CH2;
                                ch3Q_Sum = adpd_CH3;
                                ch4Q_Sum = adpd_CH4;
                            }

                            // ch1_Efuse..ch4_Efuse keep their initial 0 when calibration is off;
                            // they appear in the record only when it is on.
                            if (ParseM2M2headerClass.is_EfuseEnabled)
                            {
                                // All four channels divide by the one slot A gain; there is no
                                // per-channel gain. Example: a channel at 29,960 after the offset
                                // step, with GainCalibration_A of 4, gives 7,490. adpd_CH1..4 keep
                                // their values, so the statistics block sees the value from before
                                // the gain division.
                                ch1_Efuse = adpd_CH1 / ParseM2M2headerClass.GainCalibration_A;
                                ch2_Efuse = adpd_CH2 / ParseM2M2headerClass.GainCalibration_A;
                                ch3_Efuse = adpd_CH3 / ParseM2M2headerClass.GainCalibration_A;
                                ch4_Efuse = adpd_CH4 / ParseM2M2headerClass.GainCalibration_A;
                            }
                            break;
                        // Slot B four-channel types: same steps, with slot B bits, per-channel B
                        // offsets, slot B pulse count and GainCalibration_B.
                        case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_4CH_16b:
                        case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_4CH_32b:
                            if (ParseM2M2headerClass.is_UnitConversionEnabled == true)
                            {
                                if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, ParseM2M2headerClass.logCtrPtrStatus) == true)
                                {
                                    // Slot B four-channel conversion passes each raw channel with
                                    // SLOTB, in order 1 to 4, and fills the same SUM_CTR1
                                    // variables that slot A uses. The record's CTR section
                                    // therefore has the same field names for either slot.
                                    SUM_CTR1_Chnl1 = CalculateCTR.CalculateCTRParameters(adpdraw_CH1, CalculateCTR.ENABLED_SLOT.SLOTB);
                                    SUM_CTR1_Chnl2 = CalculateCTR.CalculateCTRParameters(adpdraw_CH2, CalculateCTR.ENABLED_SLOT.SLOTB);
                                    SUM_CTR1_Chnl3 = CalculateCTR.CalculateCTRParameters(adpdraw_CH3, CalculateCTR.ENABLED_SLOT.SLOTB);
                                    SUM_CTR1_Chnl4 = CalculateCTR.CalculateCTRParameters(adpdraw_CH4, CalculateCTR.ENABLED_SLOT.SLOTB);
                                    adpd_CH1 = SUM_CTR1_Chnl1;
                                    adpd_CH2 = SUM_CTR1_Chnl2;
                                    adpd_CH3 = SUM_CTR1_Chnl3;
                                    adpd_CH4 = SUM_CTR1_Chnl4;
                                }
                                else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, ParseM2M2headerClass.logCtrPtrStatus) == true)
                                {
                                    // As for slot A, the slot B PTR path computes all four CTR
                                    // values first. They stay in SUM_CTR1_Chnl1..4 after the PTR
                                    // values are derived from them.
                                    SUM_CTR1_Chnl1 = CalculateCTR.CalculateCTRParameters(adpdraw_CH1, CalculateCTR.ENABLED_SLOT.SLOTB);
                                    SUM_CTR1_Chnl2 = CalculateCTR.CalculateCTRParameters(adpdraw_CH2, CalculateCTR.ENABLED_SLOT.SLOTB);
                                    SUM_CTR1_Chnl3 = CalculateCTR.CalculateCTRParameters(adpdraw_CH3, CalculateCTR.ENABLED_SLOT.SLOTB);
                                    SUM_CTR1_Chnl4 = CalculateCTR.CalculateCTRParameters(adpdraw_CH4, CalculateCTR.ENABLED_SLOT.SLOTB);

                                    SUM_PTR1_Chnl1 = CalculatePTR.CTR_TO_PTR_CONVERSION(SUM_CTR1_Chnl1, CalculateCTR.ENABLED_SLOT.SLOTB);
                                    SUM_PTR1_Chnl2 = CalculatePTR.CTR_TO_PTR_CONVERSION(SUM_CTR1_Chnl2, CalculateCTR.ENABLED_SLOT.SLOTB);
                                    SUM_PTR1_Chnl3 = CalculatePTR.CTR_TO_PTR_CONVERSION(SUM_CTR1_Chnl3, CalculateCTR.ENABLED_SLOT.SLOTB);
                                    SUM_PTR1_Chnl4 = CalculatePTR.CTR_TO_PTR_CONVERSION(SUM_CTR1_Chnl4, CalculateCTR.ENABLED_SLOT.SLOTB);

                                    adpd_CH1 = SUM_PTR1_Chnl1;
                                    adpd_CH2 = SUM_PTR1_Chnl2;
                                    adpd_CH3 = SUM_PTR1_Chnl3;
                                    adpd_CH4 = SUM_PTR1_Chnl4;
                                }
                                else
                                {
                                    // No slot B CTR or PTR bit is set: the raw channel counts pass
                                    // through unchanged, and the following steps work on counts.
                                    adpd_CH1 = adpdraw_CH1;
                                    adpd_CH2 = adpdraw_CH2;
                                    adpd_CH3 = adpdraw_CH3;
                                    adpd_CH4 = adpdraw_CH4;
                                }
                            }
                            else
                            {
                                // Unit conversion is off: the raw slot B counts pass through
                                // unchanged, as for slot A.
                                adpd_CH1 = adpdraw_CH1;
                                adpd_CH2 = adpdraw_CH2;
                                adpd_CH3 = adpdraw_CH3;
                                adpd_CH4 = adpdraw_CH4;
                            }

                            if (ParseM2M2headerClass.is_QoffsetEnabled)
                            {
                                // Example: CH1 of 40,000 with chB1QOffset 3 and a slot B
                                // PulseNumber of 16 becomes 39,952.
                                ch1Q_Sum = adpd_CH1 - ((ParseM2M2headerClass.chB1QOffset) * (ParseM2M2headerClass.ctrB.PulseNumber));
                                ch2Q_Sum = adpd_CH2 - ((ParseM2M2headerClass.chB2QOffset) * (ParseM2M2headerClass.ctrB.PulseNumber));
                                ch3Q_Sum = adpd_CH3 - ((ParseM2M2headerClass.chB3QOffset) * (ParseM2M2headerClass.ctrB.PulseNumber));
                                ch4Q_Sum = adpd_CH4 - ((ParseM2M2headerClass.chB4QOffset) * (ParseM2M2headerClass.ctrB.PulseNumber));
                                // The offset results replace adpd_CH1..4, so gain calibration and
                                // the statistics block for slot B see the offset-corrected values
                                // rather than the converted or raw ones.
                                adpd_CH1 = ch1Q_Sum;
                                adpd_CH2 = ch2Q_Sum;
                                adpd_CH3 = ch3Q_Sum;
                                adpd_CH4 = ch4Q_Sum;
                            }
                            else
                            {
                                // With Q offset off, ch1Q_Sum..ch4Q_Sum still mirror the current
                                // channel values. Only layouts with a qoffset section read them,
                                // and those layouts are chosen only when Q offset is on.
                                ch1Q_Sum = adpd_CH1;
                                ch2Q_Sum = adpd_CH2;
                                ch3Q_Sum = adpd_CH3;
                                ch4Q_Sum = adpd_CH4;
                            }

                            if (ParseM2M2headerClass.is_EfuseEnabled)
                            {
                                // Gain calibration for slot B channels; it leaves adpd_CH1..4
                                // unchanged.
                                ch1_Efuse = adpd_CH1 / ParseM2M2headerClass.GainCalibration_B;
                                ch2_Efuse = adpd_CH2 / ParseM2M2headerClass.GainCalibration_B;
                                ch3_Efuse = adpd_CH3 / ParseM2M2headerClass.GainCalibration_B;
                                ch4_Efuse = adpd_CH4 / ParseM2M2headerClass.GainCalibration_B;
                            }
                            break;
                    }
                }

            /**********************************************************************************************************/

                if (ParseM2M2headerClass.MathLogged == 1)       /* Log data through M Command */
                {
                    // Statistics are collected only when MathLogged is exactly 1. Slot A values go
                    // to the P1 lists and slot B values to the P2 lists. Each list gets one value
                    // per sample whatever the channel count, so all five lists of a slot stay the
                    // same length. Channels a packet does not carry add 0, or their stats offset
                    // alone.
                    switch (submode_packet)
                    {
                        // Slot A types feed only the P1 fields and lists. This block runs after
                        // the correction block, so adpd_SUM and adpd_CH1..4 already hold this
                        // first sample's converted and offset values when they are read here.
                        case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_SUM_32b:
                        case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_SUM_16b:
                        case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_4CH_32b:
                        case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_4CH_16b:
                            {
                                // There are three cases. With no option on, raw values are used.
                                // With only the stats offset on, raw values plus the stats offset
                                // are used. With unit conversion or Q offset on, the corrected
                                // values are used.
                                if (ParseM2M2headerClass.is_QoffsetEnabled || ParseM2M2headerClass.is_UnitConversionEnabled || ParseM2M2headerClass.is_StatsOffsetEnabled)
                                {
                                    // Example: a raw CH1 of 1,000 with chA1StatsOffset 12.7 stores
                                    // 1,012, because the cast cuts the offset to 12 first. An
                                    // offset of −3.9 becomes −3, so 1,000 stores 997.
                                    if (ParseM2M2headerClass.is_StatsOffsetEnabled)
                                    {
                                        // The cast to int drops any fractional part of the stats
                                        // offset, rounding toward zero, before it is added to the
                                        // raw count.
                                        adpddata_CH1_P1 = adpdraw_CH1 + (int)ParseM2M2headerClass.chA1StatsOffset;
                                        adpddata_CH2_P1 = adpdraw_CH2 + (int)ParseM2M2headerClass.chA2StatsOffset;
                                        adpddata_CH3_P1 = adpdraw_CH3 + (int)ParseM2M2headerClass.chA3StatsOffset;
                                        adpddata_CH4_P1 = adpdraw_CH4 + (int)ParseM2M2headerClass.chA4StatsOffset;
                                        // The summed value uses the channel 1 stats offset of slot
                                        // A.
                                        adpddata_SUM_P1 = adpdraw_SUM + (int)ParseM2M2headerClass.chA1StatsOffset;
                                    }

                                    // This check comes after the stats offset step. When unit
                                    // conversion or Q offset is on, the corrected values replace
                                    // whatever the stats offset just wrote. The stats offset
                                    // therefore takes effect only when it is the only one of the
                                    // three options that is on. Statistics never include gain
                                    // calibration, because adpd_SUM and adpd_CH1..4 hold the value
                                    // before the gain division.
                                    if (ParseM2M2headerClass.is_UnitConversionEnabled || ParseM2M2headerClass.is_QoffsetEnabled)
                                    {
                                        // For a SUM packet adpd_CH1..4 are still 0 here, and for a
                                        // four-channel packet adpd_SUM is still 0, because each
                                        // correction case writes only the fields of its own type.
                                        // Those zeros are what reach the lists for the channels
                                        // the packet does not carry.
                                        adpddata_CH1_P1 = adpd_CH1;
                                        adpddata_CH2_P1 = adpd_CH2;
                                        adpddata_CH3_P1 = adpd_CH3;
                                        adpddata_CH4_P1 = adpd_CH4;
                                        adpddata_SUM_P1 = adpd_SUM;
                                    }

                                }
                                else
                                {
                                    // No option is on: the raw ints are stored unchanged,
                                    // including the zeros of the fields this packet type does not
                                    // fill.
                                    adpddata_CH1_P1 = adpdraw_CH1;
                                    adpddata_CH2_P1 = adpdraw_CH2;
                                    adpddata_CH3_P1 = adpdraw_CH3;
                                    adpddata_CH4_P1 = adpdraw_CH4;
                                    adpddata_SUM_P1 = adpdraw_SUM;
                                }

                                // When the first sample's delta was negative, samples are skipped
                                // rather than stored as zero; the lists simply do not grow for
                                // this packet.
                                if (ParseM2M2headerClass.isFilteredSamples == false)
                                {
                                    // These five lists are static, and this method never clears
                                    // them. Each unfiltered first sample therefore adds one entry
                                    // to each list, for every packet parsed while MathLogged is 1.
                                    adpdlist_CH1_P1.Add(adpddata_CH1_P1);
                                    adpdlist_CH2_P1.Add(adpddata_CH2_P1);
                                    adpdlist_CH3_P1.Add(adpddata_CH3_P1);
                                    adpdlist_CH4_P1.Add(adpddata_CH4_P1);
                                    adpdlist_SUM_P1.Add(adpddata_SUM_P1);
                                }

                            }
                            break;

                        // Slot B statistics follow the same three cases, writing the P2 values and
                        // lists.
                        case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_SUM_16b:
                        case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_SUM_32b:
                        case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_4CH_16b:
                        case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_4CH_32b:
                            {
                                if (ParseM2M2headerClass.is_QoffsetEnabled || ParseM2M2headerClass.is_UnitConversionEnabled || ParseM2M2headerClass.is_StatsOffsetEnabled)
                                {
                                    if (ParseM2M2headerClass.is_StatsOffsetEnabled)
                                    {
                                        // Slot B uses the chB stats offsets, each cast to int; the
                                        // summed value again takes the channel 1 offset.
                                        adpddata_CH1_P2 = adpdraw_CH1 + (int)ParseM2M2headerClass.chB1StatsOffset;
                                        adpddata_CH2_P2 = adpdraw_CH2 + (int)ParseM2M2headerClass.chB2StatsOffset;
                                        adpddata_CH3_P2 = adpdraw_CH3 + (int)ParseM2M2headerClass.chB3StatsOffset;
                                        adpddata_CH4_P2 = adpdraw_CH4 + (int)ParseM2M2headerClass.chB4StatsOffset;
                                        adpddata_SUM_P2 = adpdraw_SUM + (int)ParseM2M2headerClass.chB1StatsOffset;

                                    }

                                    // As for slot A, corrected values replace the stats offset
                                    // result whenever unit conversion or Q offset is on.
                                    if (ParseM2M2headerClass.is_UnitConversionEnabled || ParseM2M2headerClass.is_QoffsetEnabled)
                                    {
                                        // For slot B too, adpd_SUM or adpd_CH1..4 hold 0 for the
                                        // fields this packet type does not carry, so those lists
                                        // grow by zeros.
                                        adpddata_CH1_P2 = adpd_CH1;
                                        adpddata_CH2_P2 = adpd_CH2;
                                        adpddata_CH3_P2 = adpd_CH3;
                                        adpddata_CH4_P2 = adpd_CH4;
                                        adpddata_SUM_P2 = adpd_SUM;
                                    }
                                }
                                else
                                {
                                    // No option is on for slot B: the raw values go straight to
                                    // the P2 fields.
                                    adpddata_CH1_P2 = adpdraw_CH1;
                                    adpddata_CH2_P2 = adpdraw_CH2;
                                    adpddata_CH3_P2 = adpdraw_CH3;
                                    adpddata_CH4_P2 = adpdraw_CH4;
                                    adpddata_SUM_P2 = adpdraw_SUM;
                                }

                                // The same first-sample filter decision applies to the slot B
                                // lists.
                                if (ParseM2M2headerClass.isFilteredSamples == false)
                                {
                                    // Slot B packets grow only the P2 lists and slot A packets
                                    // only the P1 lists. The two sets can therefore differ in
                                    // length when the slots arrive in different numbers.
                                    adpdlist_CH1_P2.Add(adpddata_CH1_P2);
                                    adpdlist_CH2_P2.Add(adpddata_CH2_P2);
                                    adpdlist_CH3_P2.Add(adpddata_CH3_P2);
                                    adpdlist_CH4_P2.Add(adpddata_CH4_P2);
                                    adpdlist_SUM_P2.Add(adpddata_SUM_P2);
                                }

                            }
                            break;
                    }
                }


            // Each pass decodes one further sample until index reaches the payload length. Record
            // sizes after the first sample are 6 bytes for SUM 32b, 4 for SUM 16b, 18 for 4CH 32b
            // and 10 for 4CH 16b. The bytes after the first sample must be a whole number of
            // records. A partial trailing record makes a read run past the end and throw
            // IndexOutOfRangeException, which is not caught in this method.
            while (index < packet.Payload.Length)
            {
                // The slot switch runs on every pass even though the type is fixed for the packet.
                // Each pass therefore updates the same slot's base and previous count as the first
                // sample did.
                switch (submode_packet)
                {
                    // Each further record starts right where the previous values ended. Example:
                    // for A SUM 16b the first delta is at offsets 11 and 12, its value at 13 and
                    // 14, and the next delta at 15.
                    case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_SUM_16b:
                    case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_SUM_32b:
                    case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_4CH_16b:
                    case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_4CH_32b:
                        {
                            // The 2-byte field is a difference from the previous sample's count,
                            // not a full count. Example: a first count of 1,000 followed by deltas
                            // 20 and 20 gives 1,020 and 1,040. The cast and addition run in the
                            // default unchecked context, so a sum past 4,294,967,295 wraps around.
                            // The wrap test below then raises the base.
                            samplecount += (UInt32)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
                            //GPM
                            if (samplecount < DisassemblePacket.previouspsticksAdpdA)
                                DisassemblePacket.GPMDateTimeTicksAdpdA += DisassemblePacket.previouspsticksAdpdA;
                            // The wrap rule of the first sample also applies to every further
                            // sample, so a wrap in the middle of a packet is caught too. The
                            // previous count is updated on every pass.
                            epochtimestamp = DisassemblePacket.GPMDateTimeTicksAdpdA + samplecount;

                            // Each sample gets its own timestamp from its own tick value.
                            // FreqRound keeps the first sample's timestamp for the second "ppg"
                            // entry.
                            FreqRound_Next = epochtimestamp / DisassemblePacket.FreqFactor;

                            // After the last pass the previous A count holds the last sample's
                            // accumulated count, and the next slot A packet's full count is
                            // compared with it. Example: a packet ending at 1,040, followed by one
                            // starting at 1,060, triggers no wrap. One starting at 30 adds 1,040
                            // to the base.
                            DisassemblePacket.previouspsticksAdpdA = samplecount;
                        }
                        break;
                    // Example for slot B: a first count of 100 and deltas 40 and 40 give counts
                    // 140 and 180. With a B base of 0 and a FreqFactor of 20, their timestamps are
                    // 7 and 9, while FreqRound stays at 5 for the first sample.
                    case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_SUM_16b:
                    case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_SUM_32b:
                    case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_4CH_16b:
                    case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_4CH_32b:
                        {
                            // Slot B deltas add to the same samplecount, and the slot B base and
                            // previous count are used.
                            samplecount += (UInt32)Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
                            //GPM
                            if (samplecount < DisassemblePacket.previouspsticksAdpdB)
                                DisassemblePacket.GPMDateTimeTicksAdpdB += DisassemblePacket.previouspsticksAdpdB;
                            epochtimestamp = DisassemblePacket.GPMDateTimeTicksAdpdB + samplecount;

                            FreqRound_Next = epochtimestamp / DisassemblePacket.FreqFactor;

                            // The previous B count likewise ends at the last slot B sample's
                            // count, ready for the next slot B packet's wrap test.
                            DisassemblePacket.previouspsticksAdpdB = samplecount;
                        }
                        break;
                    // An unknown type with bytes after offset 5 makes the method return null here,
                    // before anything is built.
                    default:
                        return null;
                }
               
                // The values follow the delta in the same width and channel count as the first
                // sample.
                switch (submode_packet)
                {
                    case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_SUM_32b:
                        // The further value goes into adpdraw_SUM_Next, so the first sample's
                        // adpdraw_SUM stays intact for the first "ppg" entry.
                        adpdraw_SUM_Next = Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++], packet.Payload[index++], packet.Payload[index++]);
                        // The list keeps the raw value with its timestamp. Corrected values go to
                        // separate lists, so the "ppg" section of the record is always
                        // uncorrected.
                        m_ADPDlist.Add(new PacketStructureClass.ADPDPair(FreqRound_Next, adpdraw_SUM_Next));     //to match JSON format ppg and ts           
                        break;
                    case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_SUM_32b:
                        // Slot B uses the same raw list. A packet carries one slot only, so the
                        // list never mixes A and B samples.
                        adpdraw_SUM_Next = Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++], packet.Payload[index++], packet.Payload[index++]);
                        m_ADPDlist.Add(new PacketStructureClass.ADPDPair(FreqRound_Next, adpdraw_SUM_Next));     //to match JSON format ppg and ts
                        break;
                    case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_SUM_16b:
                        // For 16-bit SUM data each further record is the 2-byte delta plus 2 value
                        // bytes, so index advances by 4 per pass.
                        adpdraw_SUM_Next = Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
                        m_ADPDlist.Add(new PacketStructureClass.ADPDPair(FreqRound_Next, adpdraw_SUM_Next));     //to match JSON format ppg and ts
                        break;
                    case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_SUM_16b:
                        adpdraw_SUM_Next = Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
                        m_ADPDlist.Add(new PacketStructureClass.ADPDPair(FreqRound_Next, adpdraw_SUM_Next));     //to match JSON format ppg and ts
                        break;
                    case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_4CH_32b:
                        // Four 32-bit channel values are read in channel order into the _Next
                        // variables, so the first sample's channel values stay untouched.
                        adpdraw_CH1_Next = Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++], packet.Payload[index++], packet.Payload[index++]);
                        adpdraw_CH2_Next = Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++], packet.Payload[index++], packet.Payload[index++]);
                        adpdraw_CH3_Next = Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++], packet.Payload[index++], packet.Payload[index++]);
                        adpdraw_CH4_Next = Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++], packet.Payload[index++], packet.Payload[index++]);
                        
                        // The four-channel constructor keeps the four raw channel values together
                        // with the timestamp.
                        m_ADPDlist.Add(new PacketStructureClass.ADPDPair(FreqRound_Next, adpdraw_CH1_Next, adpdraw_CH2_Next, adpdraw_CH3_Next, adpdraw_CH4_Next));     //to match JSON format ppg and ts
                        break;
                    case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_4CH_32b:
                        // Slot B 32-bit four-channel records are read the same way. The list entry
                        // carries no slot; the record's "Info" name shows it.
                        adpdraw_CH1_Next = Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++], packet.Payload[index++], packet.Payload[index++]);
                        adpdraw_CH2_Next = Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++], packet.Payload[index++], packet.Payload[index++]);
                        adpdraw_CH3_Next = Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++], packet.Payload[index++], packet.Payload[index++]);
                        adpdraw_CH4_Next = Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++], packet.Payload[index++], packet.Payload[index++]);
                        
                        m_ADPDlist.Add(new PacketStructureClass.ADPDPair(FreqRound_Next, adpdraw_CH1_Next, adpdraw_CH2_Next, adpdraw_CH3_Next, adpdraw_CH4_Next));     //to match JSON format ppg and ts
                        break;
                    case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_4CH_16b:
                        // For 16-bit four-channel data each further record is the 2-byte delta
                        // plus four 2-byte values, so index advances by 10 per pass.
                        adpdraw_CH1_Next = Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
                        adpdraw_CH2_Next = Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
                        adpdraw_CH3_Next = Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
                        adpdraw_CH4_Next = Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
                       
                        m_ADPDlist.Add(new PacketStructureClass.ADPDPair(FreqRound_Next, adpdraw_CH1_Next, adpdraw_CH2_Next, adpdraw_CH3_Next, adpdraw_CH4_Next));     //to match JSON format ppg and ts
                        break;
                    case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_4CH_16b:
                        adpdraw_CH1_Next = Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
                        adpdraw_CH2_Next = Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
                        adpdraw_CH3_Next = Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
                        adpdraw_CH4_Next = Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);
               
                        m_ADPDlist.Add(new PacketStructureClass.ADPDPair(FreqRound_Next, adpdraw_CH1_Next, adpdraw_CH2_Next, adpdraw_CH3_Next, adpdraw_CH4_Next));     //to match JSON format ppg and ts
                        break;
                    default:
                        // A known type never reaches this point, because the switch above already
                        // returned null for any other type.
                        return null;
                }
                /******************** Call CalculateCTR.CalculateCTRParameters() for CTR pulse parameterization *******************/
                if (ParseM2M2headerClass.is_QoffsetEnabled == true || ParseM2M2headerClass.is_UnitConversionEnabled == true || ParseM2M2headerClass.is_EfuseEnabled == true)
                {
                    // Corrections for each further sample follow the same order as for the first
                    // sample, and each result is also appended to a list. CTR values go in only on
                    // the CTR path and PTR values only on the PTR path. Q offset values go in
                    // whenever this block runs, and calibrated values only when gain calibration
                    // is on. The first sample's results are not in these lists; the JSON adds them
                    // as the first array entry.
                    switch (submode_packet)
                    {
                        // Each further SUM sample starts again from adpdraw_SUM_Next. adpd_SUM is
                        // recomputed from scratch on every pass, so nothing from the first sample
                        // or the previous pass carries into it.
                        case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_SUM_16b:
                        case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_SUM_32b:
                            if (ParseM2M2headerClass.is_UnitConversionEnabled == true)
                            {
                                if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, ParseM2M2headerClass.logCtrPtrStatus) == true)
                                {
                                    SUM_CTR2_Chnl1 = CalculateCTR.CalculateCTRParameters(adpdraw_SUM_Next, CalculateCTR.ENABLED_SLOT.SLOTA);
                                    // Only the CTR path appends to the CTR list and only the PTR
                                    // path appends to the PTR list, so for a given packet at most
                                    // one of the two grows.
                                    m_ADPDCtrlist.Add(new PacketStructureClass.ADPDCtrPair(SUM_CTR2_Chnl1));
                                    // adpd_SUM now holds this sample's CTR value, which the Q
                                    // offset and gain steps below work on.
                                    adpd_SUM = SUM_CTR2_Chnl1;
                                }
                                else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, ParseM2M2headerClass.logCtrPtrStatus) == true)
                                {
                                    // On the PTR path the intermediate CTR value stays only in
                                    // SUM_CTR2_Chnl1; nothing appends it to m_ADPDCtrlist.
                                    SUM_CTR2_Chnl1 = CalculateCTR.CalculateCTRParameters(adpdraw_SUM_Next, CalculateCTR.ENABLED_SLOT.SLOTA);
                                    SUM_PTR2_Chnl1 = CalculatePTR.CTR_TO_PTR_CONVERSION(SUM_CTR2_Chnl1, CalculateCTR.ENABLED_SLOT.SLOTA);
                                    m_ADPDPtrlist.Add(new PacketStructureClass.ADPDPtrPair(SUM_PTR2_Chnl1));
                                    adpd_SUM = SUM_PTR2_Chnl1;
                                }
                                else
                                    adpd_SUM = adpdraw_SUM_Next;
                            }
                            else
                                adpd_SUM = adpdraw_SUM_Next;

                            if (ParseM2M2headerClass.is_QoffsetEnabled)
                            {
                                // Example: a CTR value of 8,000 with chA1QOffset 10 and
                                // PulseNumber 8 gives 7,920. That value goes into the list and
                                // then back into adpd_SUM.
                                adpddata_SUM_P1_Ctr_Q = adpd_SUM - ((ParseM2M2headerClass.chA1QOffset) * (ParseM2M2headerClass.ctrA.PulseNumber));
                            
                                // With Q offset off, the else branch still adds one entry per
                                // sample holding the converted or raw value. The list length
                                // therefore matches the number of further samples whenever this
                                // block runs.
                                m_ADPDQoffsetlist.Add(new PacketStructureClass.ADPDQoffsetPair(adpddata_SUM_P1_Ctr_Q));

                                adpd_SUM = adpddata_SUM_P1_Ctr_Q;
                            }
                            else
                                m_ADPDQoffsetlist.Add(new PacketStructureClass.ADPDQoffsetPair(adpd_SUM));

                            if (ParseM2M2headerClass.is_EfuseEnabled)
                            {
                                // The calibrated value is stored only in the calibration list.
                                // adpd_SUM is left unchanged for the statistics block that
                                // follows.
                                adpddata_SUM_P1_Ctr_Q_Efuse = adpd_SUM / ParseM2M2headerClass.GainCalibration_A;
                                
                                // Example: 7,920 with GainCalibration_A of 2 stores 3,960 as this
                                // sample's "calibsum", while adpd_SUM stays 7,920.
                                m_CalibData.Add(new PacketStructureClass.CalibDataPair(adpddata_SUM_P1_Ctr_Q_Efuse));
                            }
                            break;
                        case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_SUM_16b:
                        case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_SUM_32b:
                            if (ParseM2M2headerClass.is_UnitConversionEnabled == true)
                            {
                                if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, ParseM2M2headerClass.logCtrPtrStatus) == true)
                                {
                                    // Slot B per-sample conversion; the CTR_B bit wins over the
                                    // PTR_B bit here too.
                                    SUM_CTR2_Chnl1 = CalculateCTR.CalculateCTRParameters(adpdraw_SUM_Next, CalculateCTR.ENABLED_SLOT.SLOTB);
                                    m_ADPDCtrlist.Add(new PacketStructureClass.ADPDCtrPair(SUM_CTR2_Chnl1));
                                    adpd_SUM = SUM_CTR2_Chnl1;
                                }
                                else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, ParseM2M2headerClass.logCtrPtrStatus) == true)
                                {
                                    // Slot B PTR path: CTR is computed first and then PTR, and
                                    // only the PTR value is appended to a list.
                                    SUM_CTR2_Chnl1 = CalculateCTR.CalculateCTRParameters(adpdraw_SUM_Next, CalculateCTR.ENABLED_SLOT.SLOTB);
                                    SUM_PTR2_Chnl1 = CalculatePTR.CTR_TO_PTR_CONVERSION(SUM_CTR2_Chnl1, CalculateCTR.ENABLED_SLOT.SLOTB);
                                    m_ADPDPtrlist.Add(new PacketStructureClass.ADPDPtrPair(SUM_PTR2_Chnl1));
                                    adpd_SUM = SUM_PTR2_Chnl1;
                                }
                                else
                                    adpd_SUM = adpdraw_SUM_Next;
                            }
                            else
                                adpd_SUM = adpdraw_SUM_Next;

                            if (ParseM2M2headerClass.is_QoffsetEnabled)
                            {
                                // Slot B reuses adpddata_SUM_P1_Ctr_Q and subtracts the slot B
                                // offset times the slot B pulse count.
                                adpddata_SUM_P1_Ctr_Q = adpd_SUM - ((ParseM2M2headerClass.chB1QOffset) * (ParseM2M2headerClass.ctrB.PulseNumber));
                              
                                // One Q offset entry is added per further slot B sample, holding
                                // the value after the slot B subtraction.
                                m_ADPDQoffsetlist.Add(new PacketStructureClass.ADPDQoffsetPair(adpddata_SUM_P1_Ctr_Q));

                                adpd_SUM = adpddata_SUM_P1_Ctr_Q;
                            }
                            else
                                m_ADPDQoffsetlist.Add(new PacketStructureClass.ADPDQoffsetPair(adpd_SUM));

                            if (ParseM2M2headerClass.is_EfuseEnabled)
                            {
                                // Slot B calibration for each further sample divides by
                                // GainCalibration_B.
                                adpddata_SUM_P1_Ctr_Q_Efuse = adpd_SUM / ParseM2M2headerClass.GainCalibration_B;
                               
                                // Each calibration entry is added after the Q offset entry for the
                                // same sample, so both lists have the same length whenever
                                // calibration is on.
                                m_CalibData.Add(new PacketStructureClass.CalibDataPair(adpddata_SUM_P1_Ctr_Q_Efuse));
                            }
                            break;

                        /* 4-CH ADPD DATA */
                        case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_4CH_16b:
                        // Four-channel per-sample corrections: one list entry always holds all
                        // four channels of the same sample.
                        case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_4CH_32b:
                            // For further four-channel slot A samples, the conversion flag and the
                            // CTR_A and PTR_A bits are tested again on every pass.
                            if (ParseM2M2headerClass.is_UnitConversionEnabled == true)
                            {
                                if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, ParseM2M2headerClass.logCtrPtrStatus) == true)
                                {
                                    // This sample's raw channel values are converted one channel
                                    // at a time with SLOTA; the first sample's values are not
                                    // touched.
                                    SUM_CTR2_Chnl1 = CalculateCTR.CalculateCTRParameters(adpdraw_CH1_Next, CalculateCTR.ENABLED_SLOT.SLOTA);
                                    SUM_CTR2_Chnl2 = CalculateCTR.CalculateCTRParameters(adpdraw_CH2_Next, CalculateCTR.ENABLED_SLOT.SLOTA);
                                    SUM_CTR2_Chnl3 = CalculateCTR.CalculateCTRParameters(adpdraw_CH3_Next, CalculateCTR.ENABLED_SLOT.SLOTA);
                                    SUM_CTR2_Chnl4 = CalculateCTR.CalculateCTRParameters(adpdraw_CH4_Next, CalculateCTR.ENABLED_SLOT.SLOTA);
                                    
                                    // The CTR entry is made only after all four conversions, so an
                                    // exception in any of them adds no partial entry.
                                    m_ADPDCtrlist.Add(new PacketStructureClass.ADPDCtrPair(SUM_CTR2_Chnl1, SUM_CTR2_Chnl2, SUM_CTR2_Chnl3, SUM_CTR2_Chnl4));

                                    adpd_CH1 = SUM_CTR2_Chnl1;
                                    adpd_CH2 = SUM_CTR2_Chnl2;
                                    adpd_CH3 = SUM_CTR2_Chnl3;
                                    adpd_CH4 = SUM_CTR2_Chnl4;
                                }
                                else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, ParseM2M2headerClass.logCtrPtrStatus) == true)
                                {
                                    // The PTR path computes all four CTR values first, then
                                    // derives each PTR value from its own channel's CTR.
                                    SUM_CTR2_Chnl1 = CalculateCTR.CalculateCTRParameters(adpdraw_CH1_Next, CalculateCTR.ENABLED_SLOT.SLOTA);
                                    SUM_CTR2_Chnl2 = CalculateCTR.CalculateCTRParameters(adpdraw_CH2_Next, CalculateCTR.ENABLED_SLOT.SLOTA);
                                    SUM_CTR2_Chnl3 = CalculateCTR.CalculateCTRParameters(adpdraw_CH3_Next, CalculateCTR.ENABLED_SLOT.SLOTA);
                                    SUM_CTR2_Chnl4 = CalculateCTR.CalculateCTRParameters(adpdraw_CH4_Next, CalculateCTR.ENABLED_SLOT.SLOTA);
                                    SUM_PTR2_Chnl1 = CalculatePTR.CTR_TO_PTR_CONVERSION(SUM_CTR2_Chnl1, CalculateCTR.ENABLED_SLOT.SLOTA);
                                    SUM_PTR2_Chnl2 = CalculatePTR.CTR_TO_PTR_CONVERSION(SUM_CTR2_Chnl2, CalculateCTR.ENABLED_SLOT.SLOTA);
                                    SUM_PTR2_Chnl3 = CalculatePTR.CTR_TO_PTR_CONVERSION(SUM_CTR2_Chnl3, CalculateCTR.ENABLED_SLOT.SLOTA);
                                    SUM_PTR2_Chnl4 = CalculatePTR.CTR_TO_PTR_CONVERSION(SUM_CTR2_Chnl4, CalculateCTR.ENABLED_SLOT.SLOTA);
                                    
                                    // On the PTR path only the PTR list grows; the CTR values
                                    // computed on the way are not stored in a list.
                                    m_ADPDPtrlist.Add(new PacketStructureClass.ADPDPtrPair(SUM_PTR2_Chnl1, SUM_PTR2_Chnl2, SUM_PTR2_Chnl3, SUM_PTR2_Chnl4));
                                    adpd_CH1 = SUM_PTR2_Chnl1;
                                    adpd_CH2 = SUM_PTR2_Chnl2;
                                    adpd_CH3 = SUM_PTR2_Chnl3;
                                    adpd_CH4 = SUM_PTR2_Chnl4;
                                }
                                else 
                                {
                                    // No matching slot A bit is set: this sample's raw channel
                                    // counts pass through unchanged.
                                    adpd_CH1 = adpdraw_CH1_Next;
                                    adpd_CH2 = adpdraw_CH2_Next;
                                    adpd_CH3 = adpdraw_CH3_Next;
                                    adpd_CH4 = adpdraw_CH4_Next;
                                }
                            }
                            else
                            {
                                // Unit conversion is off: this sample's raw counts pass through
                                // unchanged.
                                adpd_CH1 = adpdraw_CH1_Next;
                                adpd_CH2 = adpdraw_CH2_Next;
                                adpd_CH3 = adpdraw_CH3_Next;
                                adpd_CH4 = adpdraw_CH4_Next;
                            }

                            if (ParseM2M2headerClass.is_QoffsetEnabled)
                            {
                                // The Q offset result for each channel is written to the list as
                                // one entry and copied back into adpd_CH1..4 for the gain step and
                                // the statistics.
                                adpddata_CH1_P1_Ptr = adpd_CH1 - ((ParseM2M2headerClass.chA1QOffset) * (ParseM2M2headerClass.ctrA.PulseNumber));
                                adpddata_CH2_P1_Ptr = adpd_CH2 - ((ParseM2M2headerClass.chA2QOffset) * (ParseM2M2headerClass.ctrA.PulseNumber));
                                adpddata_CH3_P1_Ptr = adpd_CH3 - ((ParseM2M2headerClass.chA3QOffset) * (ParseM2M2headerClass.ctrA.PulseNumber));
                                adpddata_CH4_P1_Ptr = adpd_CH4 - ((ParseM2M2headerClass.chA4QOffset) * (ParseM2M2headerClass.ctrA.PulseNumber));
                              
                                m_ADPDQoffsetlist.Add(new PacketStructureClass.ADPDQoffsetPair(adpddata_CH1_P1_Ptr, adpddata_CH2_P1_Ptr, adpddata_CH3_P1_Ptr, adpddata_CH4_P1_Ptr));

                                adpd_CH1 = adpddata_CH1_P1_Ptr;
                                adpd_CH2 = adpddata_CH2_P1_Ptr;
                                adpd_CH3 = adpddata_CH3_P1_Ptr;
                                adpd_CH4 = adpddata_CH4_P1_Ptr;
                            }
                            else
                            {
                                // With Q offset off, the list still gets the unit-converted or raw
                                // channel values, one entry per sample.
                                m_ADPDQoffsetlist.Add(new PacketStructureClass.ADPDQoffsetPair(adpd_CH1, adpd_CH2, adpd_CH3, adpd_CH4));
                            }

                            if (ParseM2M2headerClass.is_EfuseEnabled)
                            {
                                // Example: channel values of 39,952 and 20,000 with
                                // GainCalibration_A of 2 give 19,976 and 10,000 in the calibration
                                // entry.
                                ch1_Calib = adpd_CH1 / ParseM2M2headerClass.GainCalibration_A;
                                ch2_Calib = adpd_CH2 / ParseM2M2headerClass.GainCalibration_A;
                                ch3_Calib = adpd_CH3 / ParseM2M2headerClass.GainCalibration_A;
                                ch4_Calib = adpd_CH4 / ParseM2M2headerClass.GainCalibration_A;

                                // One calibration entry holds all four calibrated channels of one
                                // sample.
                                m_CalibData.Add(new PacketStructureClass.CalibDataPair(ch1_Calib, ch2_Calib, ch3_Calib, ch4_Calib));      
                            }
                            break;
                        case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_4CH_16b:
                        case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_4CH_32b:
                            // Slot B four-channel per-sample corrections use only slot B bits,
                            // offsets, pulse count and gain.
                            if (ParseM2M2headerClass.is_UnitConversionEnabled == true)
                            {
                                if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, ParseM2M2headerClass.logCtrPtrStatus) == true)
                                {
                                    // For further slot B samples, the four raw channels are
                                    // converted with SLOTB, in channel order.
                                    SUM_CTR2_Chnl1 = CalculateCTR.CalculateCTRParameters(adpdraw_CH1_Next, CalculateCTR.ENABLED_SLOT.SLOTB);
                                    SUM_CTR2_Chnl2 = CalculateCTR.CalculateCTRParameters(adpdraw_CH2_Next, CalculateCTR.ENABLED_SLOT.SLOTB);
                                    SUM_CTR2_Chnl3 = CalculateCTR.CalculateCTRParameters(adpdraw_CH3_Next, CalculateCTR.ENABLED_SLOT.SLOTB);
                                    SUM_CTR2_Chnl4 = CalculateCTR.CalculateCTRParameters(adpdraw_CH4_Next, CalculateCTR.ENABLED_SLOT.SLOTB);
                                    
                                    // A CTR entry is added only on the CTR_B path. The CTR list
                                    // therefore stays empty for a packet that took the PTR path.
                                    m_ADPDCtrlist.Add(new PacketStructureClass.ADPDCtrPair(SUM_CTR2_Chnl1, SUM_CTR2_Chnl2, SUM_CTR2_Chnl3, SUM_CTR2_Chnl4));

                                    adpd_CH1 = SUM_CTR2_Chnl1;
                                    adpd_CH2 = SUM_CTR2_Chnl2;
                                    adpd_CH3 = SUM_CTR2_Chnl3;
                                    adpd_CH4 = SUM_CTR2_Chnl4;
                                }
                                else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, ParseM2M2headerClass.logCtrPtrStatus) == true)
                                {
                                    // Slot B PTR path: four CTR values are computed first, then
                                    // four PTR values derived from them.
                                    SUM_CTR2_Chnl1 = CalculateCTR.CalculateCTRParameters(adpdraw_CH1_Next, CalculateCTR.ENABLED_SLOT.SLOTB);
                                    SUM_CTR2_Chnl2 = CalculateCTR.CalculateCTRParameters(adpdraw_CH2_Next, CalculateCTR.ENABLED_SLOT.SLOTB);
                                    SUM_CTR2_Chnl3 = CalculateCTR.CalculateCTRParameters(adpdraw_CH3_Next, CalculateCTR.ENABLED_SLOT.SLOTB);
                                    SUM_CTR2_Chnl4 = CalculateCTR.CalculateCTRParameters(adpdraw_CH4_Next, CalculateCTR.ENABLED_SLOT.SLOTB);
                                    SUM_PTR2_Chnl1 = CalculatePTR.CTR_TO_PTR_CONVERSION(SUM_CTR2_Chnl1, CalculateCTR.ENABLED_SLOT.SLOTB);
                                    SUM_PTR2_Chnl2 = CalculatePTR.CTR_TO_PTR_CONVERSION(SUM_CTR2_Chnl2, CalculateCTR.ENABLED_SLOT.SLOTB);
                                    SUM_PTR2_Chnl3 = CalculatePTR.CTR_TO_PTR_CONVERSION(SUM_CTR2_Chnl3, CalculateCTR.ENABLED_SLOT.SLOTB);
                                    SUM_PTR2_Chnl4 = CalculatePTR.CTR_TO_PTR_CONVERSION(SUM_CTR2_Chnl4, CalculateCTR.ENABLED_SLOT.SLOTB);
                                    
                                    // Only the PTR entry is added here; the CTR values computed on
                                    // the way go into no list.
                                    m_ADPDPtrlist.Add(new PacketStructureClass.ADPDPtrPair(SUM_PTR2_Chnl1, SUM_PTR2_Chnl2, SUM_PTR2_Chnl3, SUM_PTR2_Chnl4));
                                    adpd_CH1 = SUM_PTR2_Chnl1;
                                    adpd_CH2 = SUM_PTR2_Chnl2;
                                    adpd_CH3 = SUM_PTR2_Chnl3;
                                    adpd_CH4 = SUM_PTR2_Chnl4;
                                }
                                else
                                {
                                    // No slot B bit is set: this sample's raw channel values pass
                                    // through unchanged.
                                    adpd_CH1 = adpdraw_CH1_Next;
                                    adpd_CH2 = adpdraw_CH2_Next;
                                    adpd_CH3 = adpdraw_CH3_Next;
                                    adpd_CH4 = adpdraw_CH4_Next;
                                }
                            }
                            else
                            {
                                // Unit conversion is off: the raw slot B counts pass through
                                // unchanged.
                                adpd_CH1 = adpdraw_CH1_Next;
                                adpd_CH2 = adpdraw_CH2_Next;
                                adpd_CH3 = adpdraw_CH3_Next;
                                adpd_CH4 = adpdraw_CH4_Next;
                            }
                            // Each slot B channel subtracts its own chB offset times the slot B
                            // pulse count.
                            if (ParseM2M2headerClass.is_QoffsetEnabled)
                            {
                                // Example: CH3 of 15,000 with chB3QOffset 2 and a slot B
                                // PulseNumber of 16 becomes 14,968.
                                adpddata_CH1_P1_Ptr = adpd_CH1 - ((ParseM2M2headerClass.chB1QOffset) * (ParseM2M2headerClass.ctrB.PulseNumber));
                                adpddata_CH2_P1_Ptr = adpd_CH2 - ((ParseM2M2headerClass.chB2QOffset) * (ParseM2M2headerClass.ctrB.PulseNumber));
                                adpddata_CH3_P1_Ptr = adpd_CH3 - ((ParseM2M2headerClass.chB3QOffset) * (ParseM2M2headerClass.ctrB.PulseNumber));
                                adpddata_CH4_P1_Ptr = adpd_CH4 - ((ParseM2M2headerClass.chB4QOffset) * (ParseM2M2headerClass.ctrB.PulseNumber));
                                
                                m_ADPDQoffsetlist.Add(new PacketStructureClass.ADPDQoffsetPair(adpddata_CH1_P1_Ptr, adpddata_CH2_P1_Ptr, adpddata_CH3_P1_Ptr, adpddata_CH4_P1_Ptr));

                                adpd_CH1 = adpddata_CH1_P1_Ptr;
                                adpd_CH2 = adpddata_CH2_P1_Ptr;
                                adpd_CH3 = adpddata_CH3_P1_Ptr;
                                adpd_CH4 = adpddata_CH4_P1_Ptr;
                    
                            }
                            else
                            {
                                // Q offset is off: the entry carries this sample's converted or
                                // raw channel values, so the list still has one entry per sample.
                                m_ADPDQoffsetlist.Add(new PacketStructureClass.ADPDQoffsetPair(adpd_CH1, adpd_CH2, adpd_CH3, adpd_CH4));
                            }

                            if (ParseM2M2headerClass.is_EfuseEnabled)
                            {
                                // Slot B four-channel calibration divides by GainCalibration_B and
                                // leaves adpd_CH1..4 unchanged.
                                ch1_Calib = adpd_CH1 / ParseM2M2headerClass.GainCalibration_B;
                                ch2_Calib = adpd_CH2 / ParseM2M2headerClass.GainCalibration_B;
                                ch3_Calib = adpd_CH3 / ParseM2M2headerClass.GainCalibration_B;
                                ch4_Calib = adpd_CH4 / ParseM2M2headerClass.GainCalibration_B;
                                
                                // One calibration entry is added per sample, holding all four slot
                                // B channels divided by GainCalibration_B.
                                m_CalibData.Add(new PacketStructureClass.CalibDataPair(ch1_Calib, ch2_Calib, ch3_Calib, ch4_Calib));      
                            }
                            break;
                    }
                }
                /**********************************************************************************************************/

                /* Log data through M Command */
                if (ParseM2M2headerClass.MathLogged == 1)  
                {
                        // This statistics block mirrors the one for the first sample. It reads the
                        // adpd_* values computed in this same pass, and a channel the packet does
                        // not carry stays 0.
                        switch (submode_packet)
                        {
                            // Each unfiltered further slot A sample adds one entry to each of the
                            // five P1 lists. Together with the first sample, an unfiltered packet
                            // of n samples grows each P1 list by n.
                            case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_SUM_32b:
                            case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_SUM_16b:
                            case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_4CH_32b:
                            case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_4CH_16b:
                                {
                                    if (ParseM2M2headerClass.is_QoffsetEnabled || ParseM2M2headerClass.is_UnitConversionEnabled || ParseM2M2headerClass.is_StatsOffsetEnabled)
                                    {
                                        if (ParseM2M2headerClass.is_StatsOffsetEnabled)
                                        {
                                            // Raw values of this sample plus the slot A stats
                                            // offsets. As before, they are replaced below when
                                            // unit conversion or Q offset is on.
                                            adpddata_CH1_P1 = adpdraw_CH1_Next + ParseM2M2headerClass.chA1StatsOffset;
                                            adpddata_CH2_P1 = adpdraw_CH2_Next + ParseM2M2headerClass.chA2StatsOffset;
                                            adpddata_CH3_P1 = adpdraw_CH3_Next + ParseM2M2headerClass.chA3StatsOffset;
                                            adpddata_CH4_P1 = adpdraw_CH4_Next + ParseM2M2headerClass.chA4StatsOffset;
                                            // The summed value again takes the channel 1 slot A
                                            // stats offset. Example: a raw further SUM of 5,000
                                            // with chA1StatsOffset 20 stores 5,020.
                                            adpddata_SUM_P1 = adpdraw_SUM_Next + ParseM2M2headerClass.chA1StatsOffset;
                                        }
                                        if (ParseM2M2headerClass.is_UnitConversionEnabled || ParseM2M2headerClass.is_QoffsetEnabled)
                                        {
                                            // For a SUM packet adpd_CH1..4 are still 0 here, and
                                            // for a four-channel packet adpd_SUM is still 0,
                                            // because no step of this packet writes the fields of
                                            // the other type.
                                            adpddata_CH1_P1 = adpd_CH1;
                                            adpddata_CH2_P1 = adpd_CH2;
                                            adpddata_CH3_P1 = adpd_CH3;
                                            adpddata_CH4_P1 = adpd_CH4;
                                            adpddata_SUM_P1 = adpd_SUM;
                                        }

                                    }
                                    else
                                    {
                                        // No option is on: this sample's raw _Next values go to
                                        // the P1 fields.
                                        adpddata_CH1_P1 = adpdraw_CH1_Next;
                                        adpddata_CH2_P1 = adpdraw_CH2_Next;
                                        adpddata_CH3_P1 = adpdraw_CH3_Next;
                                        adpddata_CH4_P1 = adpdraw_CH4_Next;
                                        adpddata_SUM_P1 = adpdraw_SUM_Next;
                                    }

                                    // The filter flag is not evaluated again for each sample; it
                                    // still reflects the first sample's timestamp.
                                    if (ParseM2M2headerClass.isFilteredSamples == false)
                                    {
                                        // Unfiltered further samples join the same static P1 lists
                                        // as the first sample, in sample order.
                                        adpdlist_CH1_P1.Add(adpddata_CH1_P1);
                                        adpdlist_CH2_P1.Add(adpddata_CH2_P1);
                                        adpdlist_CH3_P1.Add(adpddata_CH3_P1);
                                        adpdlist_CH4_P1.Add(adpddata_CH4_P1);
                                        adpdlist_SUM_P1.Add(adpddata_SUM_P1);
                                    }

                                }
                                break;
                            case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_SUM_16b:
                            case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_SUM_32b:
                            case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_4CH_16b:
                            case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_4CH_32b:
                                {
                                    // Slot B statistics for each further sample, written to the P2
                                    // lists.
                                    if (ParseM2M2headerClass.is_QoffsetEnabled || ParseM2M2headerClass.is_UnitConversionEnabled || ParseM2M2headerClass.is_StatsOffsetEnabled)
                                    {
                                        if (ParseM2M2headerClass.is_StatsOffsetEnabled)
                                        {
                                            adpddata_CH1_P2 = adpdraw_CH1_Next + ParseM2M2headerClass.chB1StatsOffset;
                                            adpddata_CH2_P2 = adpdraw_CH2_Next + ParseM2M2headerClass.chB2StatsOffset;
                                            adpddata_CH3_P2 = adpdraw_CH3_Next + ParseM2M2headerClass.chB3StatsOffset;
                                            adpddata_CH4_P2 = adpdraw_CH4_Next + ParseM2M2headerClass.chB4StatsOffset;
                                            // Slot B's summed value takes the chB1 stats offset.
                                            // Example: a raw value of 5,000 with chB1StatsOffset
                                            // 15 stores 5,015.
                                            adpddata_SUM_P2 = adpdraw_SUM_Next + ParseM2M2headerClass.chB1StatsOffset;
                                        }

                                        // Corrected values replace the stats offset result
                                        // whenever unit conversion or Q offset is on.
                                        if (ParseM2M2headerClass.is_UnitConversionEnabled || ParseM2M2headerClass.is_QoffsetEnabled)
                                        {
                                            adpddata_CH1_P2 = adpd_CH1;
                                            adpddata_CH2_P2 = adpd_CH2;
                                            adpddata_CH3_P2 = adpd_CH3;
                                            adpddata_CH4_P2 = adpd_CH4;
                                            adpddata_SUM_P2 = adpd_SUM;
                                        }
                                    }
                                    else
                                    {
                                        // No option is on for slot B: this sample's raw values go
                                        // to the P2 fields.
                                        adpddata_CH1_P2 = adpdraw_CH1_Next;
                                        adpddata_CH2_P2 = adpdraw_CH2_Next;
                                        adpddata_CH3_P2 = adpdraw_CH3_Next;
                                        adpddata_CH4_P2 = adpdraw_CH4_Next;
                                        adpddata_SUM_P2 = adpdraw_SUM_Next;
                                    }
               
                                    // A filtered packet adds none of its further slot B samples to
                                    // the P2 lists either.
                                    if (ParseM2M2headerClass.isFilteredSamples == false)
                                    {
                                        adpdlist_CH1_P2.Add(adpddata_CH1_P2);
                                        adpdlist_CH2_P2.Add(adpddata_CH2_P2);
                                        adpdlist_CH3_P2.Add(adpddata_CH3_P2);
                                        adpdlist_CH4_P2.Add(adpddata_CH4_P2);
                                        adpdlist_SUM_P2.Add(adpddata_SUM_P2);
                                    }

                                }
                                break;
                        }            
                }
            }

            // The record layout depends on the channel count and then on which options are on.
            // Every layout starts with the raw packet serialization and "Info" with the type name.
            // Then comes "ppg": the sequence number as a string, the first sample with FreqRound
            // and its raw value, and one entry per further sample. Each optional section (qoffset,
            // CTR, PTR, CalibData) starts with the first sample's value, followed by the matching
            // per-sample list.
            if (is_1_ch_ADPD == true)
            {
                // Only the one-channel record building is inside this try. Errors in decoding and
                // correction above are outside it and reach the caller.
                try
                {
                    // The CTR and PTR bits are tested here for either slot, not only for this
                    // packet's slot. Both sections are written when any CTR bit and any PTR bit
                    // are set, although the conversion above took at most one of the two paths. A
                    // section whose path did not run holds 0 for the first sample and has no
                    // further entries. If no CTR or PTR bit is set, the packet takes the branch
                    // for the options without unit conversion.
                    if (ParseM2M2headerClass.is_QoffsetEnabled == true && ParseM2M2headerClass.is_UnitConversionEnabled == true && (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, ParseM2M2headerClass.logCtrPtrStatus) == true || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, ParseM2M2headerClass.logCtrPtrStatus) == true || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, ParseM2M2headerClass.logCtrPtrStatus) == true || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, ParseM2M2headerClass.logCtrPtrStatus) == true))
                    {
                        // This test splits the Q offset plus unit conversion case by bit group.
                        // Example: with CTR_A and PTR_B set, a slot A packet gets both CTR and PTR
                        // sections. Its PTR section shows 0 and no further entries, because only
                        // the CTR path ran for slot A.
                        if ((CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, ParseM2M2headerClass.logCtrPtrStatus) == true || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, ParseM2M2headerClass.logCtrPtrStatus) == true) &&
                            (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, ParseM2M2headerClass.logCtrPtrStatus) == true || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, ParseM2M2headerClass.logCtrPtrStatus) == true))
                        {
                            //SUM + CTR/PTR + Qoffset
                            if (ParseM2M2headerClass.is_EfuseEnabled == true)
                            {
                                // Newtonsoft flattens each query result into the array, so an
                                // empty list adds nothing and the section keeps only the
                                // first-sample entry. This layout carries every section, for Q
                                // offset, CTR, PTR and gain calibration.
                                record = new JObject(
                                    new JProperty("ADPDAppStream", new JObject
                                    {
                                        SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD),
                                        new JProperty("Info", ADPDsampletype),
                                        new JProperty("ppg", new JArray(
                                        new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                                        new JObject(new JProperty("ts", FreqRound),new JProperty("adpdsum", adpdraw_SUM)),
                                        from l in m_ADPDlist select
                                        new JObject(new JProperty("ts", l.Timestamp), new JProperty("adpdsum", l.Ppg))
                                        )),
                                        new JProperty("qoffset", new JArray(
                                        new JObject(new JProperty("qoffsetsum",chQ_Sum)),
                                        from l in m_ADPDQoffsetlist select
                                        new JObject(new JProperty("qoffsetsum", l.QOffsetSum))
                                        )),
                                        new JProperty("CTR", new JArray(
                                        new JObject(new JProperty("ctrsum", SUM_CTR1_Chnl1)),
                                        from l in m_ADPDCtrlist select
                                        new JObject(new JProperty("ctrsum", l.CtrSum))
                                        )),
                                        new JProperty("PTR", new JArray(
                                        new JObject(new JProperty("ptrsum", SUM_PTR1_Chnl1)),
                                        from l in m_ADPDPtrlist select
                                        new JObject(new JProperty("ptrsum", l.PtrSum))
                                        )),
                                        new JProperty("CalibData", new JArray(
                                        new JObject(new JProperty("calibsum", SUM_Efuse)),
                                        from l in m_CalibData select
                                        new JObject(new JProperty("calibsum", l.CalibSum))  
                                        ))
                                    })
                                );
                            }
                            else
                            {
                                // Same as above without CalibData, because gain calibration is
                                // off.
                                record = new JObject(
                                    new JProperty("ADPDAppStream", new JObject
                                    {
                                        SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD),
                                        new JProperty("Info", ADPDsampletype),
                                        new JProperty("ppg", new JArray(
                                        new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                                        new JObject(new JProperty("ts", FreqRound),new JProperty("adpdsum", adpdraw_SUM)),
                                        from l in m_ADPDlist select
                                        new JObject(new JProperty("ts", l.Timestamp), new JProperty("adpdsum", l.Ppg))
                                        )),
                                        new JProperty("qoffset", new JArray(
                                        new JObject(new JProperty("qoffsetsum",chQ_Sum)),
                                        from l in m_ADPDQoffsetlist select
                                        new JObject(new JProperty("qoffsetsum", l.QOffsetSum))
                                        )),
                                        new JProperty("CTR", new JArray(
                                        new JObject(new JProperty("ctrsum", SUM_CTR1_Chnl1)),
                                        from l in m_ADPDCtrlist select
                                        new JObject(new JProperty("ctrsum", l.CtrSum))
                                        )),
                                        new JProperty("PTR", new JArray(
                                        new JObject(new JProperty("ptrsum", SUM_PTR1_Chnl1)),
                                        from l in m_ADPDPtrlist select
                                        new JObject(new JProperty("ptrsum", l.PtrSum))
                                        ))

                                    })
                                );
                            }
                        }
                        else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, ParseM2M2headerClass.logCtrPtrStatus) == true || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, ParseM2M2headerClass.logCtrPtrStatus) == true)
                        {
                            //SUM + CTR + Qoffset
                            if (ParseM2M2headerClass.is_EfuseEnabled == true)
                            {
                                // Q offset and CTR bits with gain calibration. The PTR section is
                                // left out because no PTR bit is set for either slot.
                                record = new JObject(
                                    new JProperty("ADPDAppStream", new JObject
                                    {
                                        SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD),
                                        new JProperty("Info", ADPDsampletype),
                                        new JProperty("ppg", new JArray(
                                        new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                                        new JObject(new JProperty("ts", FreqRound),new JProperty("adpdsum", adpdraw_SUM)),
                                        from l in m_ADPDlist select
                                        new JObject(new JProperty("ts", l.Timestamp), new JProperty("adpdsum", l.Ppg))
                                        )),
                                        new JProperty("qoffset", new JArray(
                                        new JObject(new JProperty("qoffsetsum",chQ_Sum)),
                                        from l in m_ADPDQoffsetlist select
                                        new JObject(new JProperty("qoffsetsum", l.QOffsetSum))
                                        )),
                                        new JProperty("CTR", new JArray(
                                        new JObject(new JProperty("ctrsum", SUM_CTR1_Chnl1)),
                                        from l in m_ADPDCtrlist select
                                        new JObject(new JProperty("ctrsum", l.CtrSum))
                                        )),
                                        new JProperty("CalibData", new JArray(
                                        new JObject(new JProperty("calibsum", SUM_Efuse)),
                                        from l in m_CalibData select
                                        new JObject(new JProperty("calibsum", l.CalibSum))
                                        ))
                                    })
                                );
                            }
                            else
                            {
                                // Q offset and CTR only; the CTR list holds an entry for each
                                // further sample only if this packet's slot took the CTR path.
                                record = new JObject(
                                    new JProperty("ADPDAppStream", new JObject
                                    {
                                        SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD),
                                        new JProperty("Info", ADPDsampletype),
                                        new JProperty("ppg", new JArray(
                                        new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                                        new JObject(new JProperty("ts", FreqRound),new JProperty("adpdsum", adpdraw_SUM)),
                                        from l in m_ADPDlist select
                                        new JObject(new JProperty("ts", l.Timestamp), new JProperty("adpdsum", l.Ppg))
                                        )),
                                        new JProperty("qoffset", new JArray(
                                        new JObject(new JProperty("qoffsetsum",chQ_Sum)),
                                        from l in m_ADPDQoffsetlist select
                                        new JObject(new JProperty("qoffsetsum", l.QOffsetSum))
                                        )),
                                        new JProperty("CTR", new JArray(
                                        new JObject(new JProperty("ctrsum", SUM_CTR1_Chnl1)),
                                        from l in m_ADPDCtrlist select
                                        new JObject(new JProperty("ctrsum", l.CtrSum))
                                        ))
                                    })
                                );
                            }
                        }
                        else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, ParseM2M2headerClass.logCtrPtrStatus) == true || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, ParseM2M2headerClass.logCtrPtrStatus) == true)
                        {
                            //SUM + PTR + Qoffset
                            if (ParseM2M2headerClass.is_EfuseEnabled == true)
                            {
                                // Q offset and PTR bits with gain calibration; the CTR section is
                                // left out because no CTR bit is set for either slot.
                                record = new JObject(
                                    new JProperty("ADPDAppStream", new JObject
                                    {
                                        SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD),
                                        new JProperty("Info", ADPDsampletype),
                                        new JProperty("ppg", new JArray(
                                        new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                                        new JObject(new JProperty("ts", FreqRound),new JProperty("adpdsum", adpdraw_SUM)),
                                        from l in m_ADPDlist select
                                        new JObject(new JProperty("ts", l.Timestamp), new JProperty("adpdsum", l.Ppg))
                                        )),
                                        new JProperty("qoffset", new JArray(
                                        new JObject(new JProperty("qoffsetsum",chQ_Sum)),
                                        from l in m_ADPDQoffsetlist select
                                        new JObject(new JProperty("qoffsetsum", l.QOffsetSum))
                                        )),
                                        new JProperty("PTR", new JArray(
                                        new JObject(new JProperty("ptrsum", SUM_PTR1_Chnl1)),
                                        from l in m_ADPDPtrlist select
                                        new JObject(new JProperty("ptrsum", l.PtrSum))
                                        )),

                                        new JProperty("CalibData", new JArray(
                                        new JObject(new JProperty("calibsum", SUM_Efuse)),
                                        from l in m_CalibData select
                                        new JObject(new JProperty("calibsum", l.CalibSum))
                                        ))
                                    })
                                );
                            }
                            else
                            {
                                // Q offset and PTR only, without CalibData.
                                record = new JObject(
                                    new JProperty("ADPDAppStream", new JObject
                                    {
                                        SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD),
                                        new JProperty("Info", ADPDsampletype),
                                        new JProperty("ppg", new JArray(
                                        new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                                        new JObject(new JProperty("ts", FreqRound),new JProperty("adpdsum", adpdraw_SUM)),
                                        from l in m_ADPDlist select
                                        new JObject(new JProperty("ts", l.Timestamp), new JProperty("adpdsum", l.Ppg))
                                        )),
                                        new JProperty("qoffset", new JArray(
                                        new JObject(new JProperty("qoffsetsum",chQ_Sum)),
                                        from l in m_ADPDQoffsetlist select
                                        new JObject(new JProperty("qoffsetsum", l.QOffsetSum))
                                        )),
                                        new JProperty("PTR", new JArray(
                                        new JObject(new JProperty("ptrsum", SUM_PTR1_Chnl1)),
                                        from l in m_ADPDPtrlist select
                                        new JObject(new JProperty("ptrsum", l.PtrSum))
                                        ))
                                    })
                                );
                            }
                        }
                    }
                    else if (ParseM2M2headerClass.is_QoffsetEnabled == true)
                    {
                        //SUM + Qoffset
                        if (ParseM2M2headerClass.is_EfuseEnabled == true)
                        {
                            // Q offset without unit conversion: the qoffset section carries the
                            // raw value minus the scaled offset.
                            record = new JObject(
                                new JProperty("ADPDAppStream", new JObject
                                {
                                    SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD),
                                    new JProperty("Info", ADPDsampletype),
                                    new JProperty("ppg", new JArray(
                                    new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                                    new JObject(new JProperty("ts", FreqRound),new JProperty("adpdsum", adpdraw_SUM)),
                                        from l in m_ADPDlist select
                                        new JObject(new JProperty("ts", l.Timestamp), new JProperty("adpdsum", l.Ppg))
                                    )),
                                    new JProperty("qoffset", new JArray(
                                    new JObject(new JProperty("qoffsetsum",chQ_Sum)),
                                    from l in m_ADPDQoffsetlist select
                                    new JObject(new JProperty("qoffsetsum", l.QOffsetSum))
                                    )),
                                    new JProperty("CalibData", new JArray(
                                    new JObject(new JProperty("calibsum", SUM_Efuse)),
                                    from l in m_CalibData select
                                    new JObject(new JProperty("calibsum", l.CalibSum))
                                    ))
                                })
                            );
                        }
                        else
                        {
                            // Q offset alone. The first qoffset entry is chQ_Sum and the rest come
                            // from the per-sample list.
                            record = new JObject(
                                new JProperty("ADPDAppStream", new JObject
                                {
                                    SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD),
                                    new JProperty("Info", ADPDsampletype),
                                    new JProperty("ppg", new JArray(
                                    new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                                    new JObject(new JProperty("ts", FreqRound),new JProperty("adpdsum", adpdraw_SUM)),
                                        from l in m_ADPDlist select
                                        new JObject(new JProperty("ts", l.Timestamp), new JProperty("adpdsum", l.Ppg))
                                    )),
                                    new JProperty("qoffset", new JArray(
                                    new JObject(new JProperty("qoffsetsum",chQ_Sum)),
                                    from l in m_ADPDQoffsetlist select
                                    new JObject(new JProperty("qoffsetsum", l.QOffsetSum))
                                    ))
                                })
                            );
                        }
                    }
                    else if (ParseM2M2headerClass.is_UnitConversionEnabled == true && (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, ParseM2M2headerClass.logCtrPtrStatus) == true || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, ParseM2M2headerClass.logCtrPtrStatus) == true || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, ParseM2M2headerClass.logCtrPtrStatus) == true || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, ParseM2M2headerClass.logCtrPtrStatus) == true))
                    {
                        // Unit conversion without Q offset uses the same CTR and PTR bit tests for
                        // either slot.
                        if ((CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, ParseM2M2headerClass.logCtrPtrStatus) == true || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, ParseM2M2headerClass.logCtrPtrStatus) == true) &&
                            (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, ParseM2M2headerClass.logCtrPtrStatus) == true || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, ParseM2M2headerClass.logCtrPtrStatus) == true))
                        {
                            //SUM + CTR/PTR
                            if (ParseM2M2headerClass.is_EfuseEnabled == true)
                            {
                                // CTR and PTR sections with gain calibration. The first
                                // calibration value is the raw or converted value divided by the
                                // gain, with no offset subtracted.
                                record = new JObject(
                                    new JProperty("ADPDAppStream", new JObject
                                    {
                                        SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD),
                                        new JProperty("Info", ADPDsampletype),
                                        new JProperty("ppg", new JArray(
                                        new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                                        new JObject(new JProperty("ts", FreqRound),new JProperty("adpdsum", adpdraw_SUM)),
                                        from l in m_ADPDlist select
                                        new JObject(new JProperty("ts", l.Timestamp), new JProperty("adpdsum", l.Ppg))
                                        )),
                                        new JProperty("CTR", new JArray(
                                        new JObject(new JProperty("ctrsum", SUM_CTR1_Chnl1)),
                                        from l in m_ADPDCtrlist select
                                        new JObject(new JProperty("ctrsum", l.CtrSum))
                                        )),
                                        new JProperty("PTR", new JArray(
                                        new JObject(new JProperty("ptrsum", SUM_PTR1_Chnl1)),
                                        from l in m_ADPDPtrlist select
                                        new JObject(new JProperty("ptrsum", l.PtrSum))
                                        )),
                                        new JProperty("CalibData", new JArray(
                                        new JObject(new JProperty("calibsum", SUM_Efuse)),
                                        from l in m_CalibData select
                                        new JObject(new JProperty("calibsum", l.CalibSum))
                                        ))
                                    })
                                );
                            }
                            else
                            {
                                // CTR and PTR sections without CalibData.
                                record = new JObject(
                                    new JProperty("ADPDAppStream", new JObject
                                    {
                                        SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD),
                                        new JProperty("Info", ADPDsampletype),
                                        new JProperty("ppg", new JArray(
                                        new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                                        new JObject(new JProperty("ts", FreqRound),new JProperty("adpdsum", adpdraw_SUM)),
                                        from l in m_ADPDlist select
                                        new JObject(new JProperty("ts", l.Timestamp), new JProperty("adpdsum", l.Ppg))
                                        )),
                                        new JProperty("CTR", new JArray(
                                        new JObject(new JProperty("ctrsum", SUM_CTR1_Chnl1)),
                                        from l in m_ADPDCtrlist select
                                        new JObject(new JProperty("ctrsum", l.CtrSum))
                                        )),
                                        new JProperty("PTR", new JArray(
                                        new JObject(new JProperty("ptrsum", SUM_PTR1_Chnl1)),
                                        from l in m_ADPDPtrlist select
                                        new JObject(new JProperty("ptrsum", l.PtrSum))
                                        ))
                                    })
                                );
                            }
                        }
                        else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, ParseM2M2headerClass.logCtrPtrStatus) == true || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, ParseM2M2headerClass.logCtrPtrStatus) == true)
                        {
                            //SUM + CTR
                            if (ParseM2M2headerClass.is_EfuseEnabled == true)
                            {
                                // CTR section with gain calibration; the PTR section is left out.
                                record = new JObject(
                                    new JProperty("ADPDAppStream", new JObject
                                    {
                                        SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD),
                                        new JProperty("Info", ADPDsampletype),
                                        new JProperty("ppg", new JArray(
                                        new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                                        new JObject(new JProperty("ts", FreqRound),new JProperty("adpdsum", adpdraw_SUM)),
                                        from l in m_ADPDlist select
                                        new JObject(new JProperty("ts", l.Timestamp), new JProperty("adpdsum", l.Ppg))
                                        )),
                                        new JProperty("CTR", new JArray(
                                        new JObject(new JProperty("ctrsum", SUM_CTR1_Chnl1)),
                                        from l in m_ADPDCtrlist select
                                        new JObject(new JProperty("ctrsum", l.CtrSum))
                                        )),
                                        new JProperty("CalibData", new JArray(
                                        new JObject(new JProperty("calibsum", SUM_Efuse)),
                                        from l in m_CalibData select
                                        new JObject(new JProperty("calibsum", l.CalibSum))
                                        ))
                                    })
                                );
                            }
                            else
                            {
                                // CTR section alone after "ppg".
                                record = new JObject(
                                    new JProperty("ADPDAppStream", new JObject
                                    {
                                        SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD),
                                        new JProperty("Info", ADPDsampletype),
                                        new JProperty("ppg", new JArray(
                                        new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                                        new JObject(new JProperty("ts", FreqRound),new JProperty("adpdsum", adpdraw_SUM)),
                                        from l in m_ADPDlist select
                                        new JObject(new JProperty("ts", l.Timestamp), new JProperty("adpdsum", l.Ppg))
                                        )),
                                        new JProperty("CTR", new JArray(
                                        new JObject(new JProperty("ctrsum", SUM_CTR1_Chnl1)),
                                        from l in m_ADPDCtrlist select
                                        new JObject(new JProperty("ctrsum", l.CtrSum))
                                        ))
                                    })
                                );
                            }
                        }
                        else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, ParseM2M2headerClass.logCtrPtrStatus) == true || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, ParseM2M2headerClass.logCtrPtrStatus) == true)
                        {
                            // Only PTR bits are set: the PTR section, plus CalibData when gain
                            // calibration is on.
                            if (ParseM2M2headerClass.is_EfuseEnabled == true)
                            {
                                // The PTR section's first entry is SUM_PTR1_Chnl1. It stays 0 when
                                // this packet's own slot has no PTR bit, even though some PTR bit
                                // chose this layout.
                                record = new JObject(
                                    new JProperty("ADPDAppStream", new JObject
                                    {
                                        SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD),
                                        new JProperty("Info", ADPDsampletype),
                                        new JProperty("ppg", new JArray(
                                        new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                                        new JObject(new JProperty("ts", FreqRound),new JProperty("adpdsum", adpdraw_SUM)),
                                        from l in m_ADPDlist select
                                        new JObject(new JProperty("ts", l.Timestamp), new JProperty("adpdsum", l.Ppg))
                                        )),
                                        new JProperty("PTR", new JArray(
                                        new JObject(new JProperty("ptrsum", SUM_PTR1_Chnl1)),
                                        from l in m_ADPDPtrlist select
                                        new JObject(new JProperty("ptrsum", l.PtrSum))
                                        )),
                                        new JProperty("CalibData", new JArray(
                                        new JObject(new JProperty("calibsum", SUM_Efuse)),
                                        from l in m_CalibData select
                                        new JObject(new JProperty("calibsum", l.CalibSum))
                                        ))
                                    })
                                );
                            }
                            else
                            {
                                // PTR section alone after "ppg".
                                record = new JObject(
                                    new JProperty("ADPDAppStream", new JObject
                                    {
                                        SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD),
                                        new JProperty("Info", ADPDsampletype),
                                        new JProperty("ppg", new JArray(
                                        new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                                        new JObject(new JProperty("ts", FreqRound),new JProperty("adpdsum", adpdraw_SUM)),
                                        from l in m_ADPDlist select
                                        new JObject(new JProperty("ts", l.Timestamp), new JProperty("adpdsum", l.Ppg))
                                        )),
                                        new JProperty("PTR", new JArray(
                                        new JObject(new JProperty("ptrsum", SUM_PTR1_Chnl1)),
                                        from l in m_ADPDPtrlist select
                                        new JObject(new JProperty("ptrsum", l.PtrSum))
                                        ))
                                    })
                                );
                            }
                        }
                    }
                    else
                    {
                        // With neither Q offset nor unit conversion, the record holds "ppg" and,
                        // when gain calibration is on, CalibData. The stats offset never appears
                        // in the record.
                        if (ParseM2M2headerClass.is_EfuseEnabled == true)
                        {
                            // CalibData starts with SUM_Efuse: the first raw sample divided by the
                            // slot's gain, because in this branch neither conversion nor Q offset
                            // changed the value. Example: a raw value of 10,000 with gain 2 gives
                            // 5,000.
                            record = new JObject(
                                new JProperty("ADPDAppStream", new JObject
                                {
                                    SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD),
                                    new JProperty("Info", ADPDsampletype),
                                    new JProperty("ppg", new JArray(
                                    new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                                    new JObject(new JProperty("ts", FreqRound),new JProperty("adpdsum", adpdraw_SUM)),
                                        from l in m_ADPDlist select
                                        new JObject(new JProperty("ts", l.Timestamp), new JProperty("adpdsum", l.Ppg))
                                    )),
                                    new JProperty("CalibData", new JArray(
                                    new JObject(new JProperty("calibsum", SUM_Efuse)),
                                    from l in m_CalibData select
                                    new JObject(new JProperty("calibsum", l.CalibSum))
                                    )),
                                })
                            );
                        }
                        else
                        {
                            // Raw layout: only the sequence number and the raw timestamped values.
                            record = new JObject(
                                new JProperty("ADPDAppStream", new JObject
                                {
                                    SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD),
                                    new JProperty("Info",ADPDsampletype),
                                    new JProperty("ppg", new JArray(
                                    new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                                    new JObject(new JProperty("ts", FreqRound),new JProperty("adpdsum", adpdraw_SUM)),
                                        from l in m_ADPDlist select
                                        new JObject(new JProperty("ts", l.Timestamp), new JProperty("adpdsum", l.Ppg))
                                    )),
                                })
                            );
                        }
                    }
                   
                }
                catch (Exception e)
                {
                    // Any exception while building the one-channel record is written to the
                    // console and swallowed, and the method then returns null. The four-channel
                    // branch below has no such handler, so its exceptions reach the caller.
                    Console.WriteLine("Exception in parsing adpd stream = " + e);
                }
            }
            else if (is_4_ch_ADPD == true)
            {
                // The four-channel layouts follow the same option tree as the one-channel ones,
                // with four channel fields per entry in place of the single sum.
                if (ParseM2M2headerClass.is_QoffsetEnabled == true && ParseM2M2headerClass.is_UnitConversionEnabled == true && (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, ParseM2M2headerClass.logCtrPtrStatus) == true || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, ParseM2M2headerClass.logCtrPtrStatus) == true || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, ParseM2M2headerClass.logCtrPtrStatus) == true || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, ParseM2M2headerClass.logCtrPtrStatus) == true))
                {
                    // As for one channel, the bit groups decide the sections. Example: with only
                    // CTR_B and PTR_B set, a slot A four-channel packet still gets CTR and PTR
                    // sections, each with a first entry of zeros and no further entries, because
                    // no conversion ran for slot A.
                    if ((CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, ParseM2M2headerClass.logCtrPtrStatus) == true || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, ParseM2M2headerClass.logCtrPtrStatus) == true) &&
                        (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, ParseM2M2headerClass.logCtrPtrStatus) == true || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, ParseM2M2headerClass.logCtrPtrStatus) == true))
                    {
                        // Gain calibration decides only whether CalibData ends the record; every
                        // other section is the same in both layouts.
                        if (ParseM2M2headerClass.is_EfuseEnabled == true)
                        {
                            // Every section for four channels. Each first entry comes from the
                            // first-sample variables, and each later entry from the list for that
                            // section.
                            record = new JObject(
                                 new JProperty("ADPDAppStream", new JObject
                                 {
                                     SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD),
                                     new JProperty("Info",ADPDsampletype),
                                     new JProperty("ppg", new JArray(
                                     new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                                     new JObject(
                                        new JProperty("ts", FreqRound),
                                        new JProperty("adpdch1", adpdraw_CH1),
                                        new JProperty("adpdch2", adpdraw_CH2),
                                        new JProperty("adpdch3", adpdraw_CH3),
                                        new JProperty("adpdch4", adpdraw_CH4)
                                        ),
                                         from l in m_ADPDlist select
                                         new JObject(
                                             new JProperty("ts", l.Timestamp),
                                             new JProperty("adpdch1", l.Ppg1),
                                             new JProperty("adpdch2", l.Ppg2),
                                             new JProperty("adpdch3", l.Ppg3),
                                             new JProperty("adpdch4", l.Ppg4)
                                             )
                                     )),
                                     new JProperty("qoffset", new JArray(
                                     new JObject(
                                     new JProperty("qoffsetch1", ch1Q_Sum),
                                     new JProperty("qoffsetch2", ch2Q_Sum),
                                     new JProperty("qoffsetch3", ch3Q_Sum),
                                     new JProperty("qoffsetch4", ch4Q_Sum)
                                     ),
                                     from l in m_ADPDQoffsetlist
                                     select new JObject(
                                     new JProperty("qoffsetch1", l.QOffsetCH1),
                                     new JProperty("qoffsetch2", l.QOffsetCH2),
                                     new JProperty("qoffsetch3", l.QOffsetCH3),
                                     new JProperty("qoffsetch4", l.QOffsetCH4)
                                     )
                                     )),
                                     new JProperty("CTR", new JArray(
                                     new JObject(
                                     new JProperty("ctrch1", SUM_CTR1_Chnl1),
                                     new JProperty("ctrch2", SUM_CTR1_Chnl2),
                                     new JProperty("ctrch3", SUM_CTR1_Chnl3),
                                     new JProperty("ctrch4", SUM_CTR1_Chnl4)),
                                     from l in m_ADPDCtrlist
                                     select new JObject(
                                     new JProperty("ctrch1", l.CtrCH1),
                                     new JProperty("ctrch2", l.CtrCH2),
                                     new JProperty("ctrch3", l.CtrCH3),
                                     new JProperty("ctrch4", l.CtrCH4)
                                     )
                                     )),
                                     new JProperty("PTR", new JArray(
                                     new JObject(
                                     new JProperty("ptrch1", SUM_PTR1_Chnl1),
                                     new JProperty("ptrch2", SUM_PTR1_Chnl2),
                                     new JProperty("ptrch3", SUM_PTR1_Chnl3),
                                     new JProperty("ptrch4", SUM_PTR1_Chnl4)),
                                     from l in m_ADPDPtrlist
                                     select new JObject(
                                     new JProperty("ptrch1", l.PtrCH1),
                                     new JProperty("ptrch2", l.PtrCH2),
                                     new JProperty("ptrch3", l.PtrCH3),
                                     new JProperty("ptrch4", l.PtrCH4)
                                     )
                                     )),
                                     new JProperty("CalibData", new JArray(
                                     new JObject(
                                     new JProperty("calibch1", ch1_Efuse),
                                     new JProperty("calibch2", ch2_Efuse),
                                     new JProperty("calibch3", ch3_Efuse),
                                     new JProperty("calibch4", ch4_Efuse)),
                                     from l in m_CalibData
                                     select new JObject(
                                     new JProperty("calibch1", l.CalibCH1),
                                     new JProperty("calibch2", l.CalibCH2),
                                     new JProperty("calibch3", l.CalibCH3),
                                     new JProperty("calibch4", l.CalibCH4)
                                     ))),
                                     
                                 })
                                 );
                        }
                        else
                        {
                            // Q offset, CTR and PTR for four channels, without CalibData.
                            record = new JObject(
                                 new JProperty("ADPDAppStream", new JObject
                                 {
                                     SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD),
                                     new JProperty("Info",ADPDsampletype),
                                     new JProperty("ppg", new JArray(
                                     new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                                     new JObject(
                                        new JProperty("ts", FreqRound),
                                        new JProperty("adpdch1", adpdraw_CH1),
                                        new JProperty("adpdch2", adpdraw_CH2),
                                        new JProperty("adpdch3", adpdraw_CH3),
                                        new JProperty("adpdch4", adpdraw_CH4)
                                        ),
                                         from l in m_ADPDlist select
                                         new JObject(
                                             new JProperty("ts", l.Timestamp),
                                             new JProperty("adpdch1", l.Ppg1),
                                             new JProperty("adpdch2", l.Ppg2),
                                             new JProperty("adpdch3", l.Ppg3),
                                             new JProperty("adpdch4", l.Ppg4)
                                             )
                                     )),
                                     new JProperty("qoffset", new JArray(
                                     new JObject(
                                     new JProperty("qoffsetch1", ch1Q_Sum),
                                     new JProperty("qoffsetch2", ch2Q_Sum),
                                     new JProperty("qoffsetch3", ch3Q_Sum),
                                     new JProperty("qoffsetch4", ch4Q_Sum)
                                     ),
                                     from l in m_ADPDQoffsetlist
                                     select new JObject(
                                     new JProperty("qoffsetch1", l.QOffsetCH1),
                                     new JProperty("qoffsetch2", l.QOffsetCH2),
                                     new JProperty("qoffsetch3", l.QOffsetCH3),
                                     new JProperty("qoffsetch4", l.QOffsetCH4)
                                     )
                                     )),
                                     new JProperty("CTR", new JArray(
                                     new JObject(
                                     new JProperty("ctrch1", SUM_CTR1_Chnl1),
                                     new JProperty("ctrch2", SUM_CTR1_Chnl2),
                                     new JProperty("ctrch3", SUM_CTR1_Chnl3),
                                     new JProperty("ctrch4", SUM_CTR1_Chnl4)),
                                     from l in m_ADPDCtrlist
                                     select new JObject(
                                     new JProperty("ctrch1", l.CtrCH1),
                                     new JProperty("ctrch2", l.CtrCH2),
                                     new JProperty("ctrch3", l.CtrCH3),
                                     new JProperty("ctrch4", l.CtrCH4)
                                     )
                                     )),
                                     new JProperty("PTR", new JArray(
                                     new JObject(
                                     new JProperty("ptrch1", SUM_PTR1_Chnl1),
                                     new JProperty("ptrch2", SUM_PTR1_Chnl2),
                                     new JProperty("ptrch3", SUM_PTR1_Chnl3),
                                     new JProperty("ptrch4", SUM_PTR1_Chnl4)),
                                     from l in m_ADPDPtrlist
                                     select new JObject(
                                     new JProperty("ptrch1", l.PtrCH1),
                                     new JProperty("ptrch2", l.PtrCH2),
                                     new JProperty("ptrch3", l.PtrCH3),
                                     new JProperty("ptrch4", l.PtrCH4)
                                     )
                                     )),
                                     
                                 })
                                 );
                        }
                    }
                    else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, ParseM2M2headerClass.logCtrPtrStatus) == true || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, ParseM2M2headerClass.logCtrPtrStatus) == true)
                    {
                        // CTR bits without PTR bits: CalibData follows the CTR section when
                        // calibration is on; otherwise the record ends after CTR.
                        if (ParseM2M2headerClass.is_EfuseEnabled == true)
                        {
                            // Q offset and CTR bits for four channels with gain calibration; the
                            // PTR section is left out.
                            record = new JObject(
                                new JProperty("ADPDAppStream", new JObject
                                {
                                    SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD),
                                    new JProperty("Info",ADPDsampletype),
                                    new JProperty("ppg", new JArray(
                                    new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                                    new JObject(
                                       new JProperty("ts", FreqRound),
                                       new JProperty("adpdch1", adpdraw_CH1),
                                       new JProperty("adpdch2", adpdraw_CH2),
                                       new JProperty("adpdch3", adpdraw_CH3),
                                       new JProperty("adpdch4", adpdraw_CH4)
                                       ),
                                        from l in m_ADPDlist select
                                        new JObject(
                                            new JProperty("ts", l.Timestamp),
                                            new JProperty("adpdch1", l.Ppg1),
                                            new JProperty("adpdch2", l.Ppg2),
                                            new JProperty("adpdch3", l.Ppg3),
                                            new JProperty("adpdch4", l.Ppg4)
                                            )
                                    )),
                                    new JProperty("qoffset", new JArray(
                                    new JObject(
                                    new JProperty("qoffsetch1", ch1Q_Sum),
                                    new JProperty("qoffsetch2", ch2Q_Sum),
                                    new JProperty("qoffsetch3", ch3Q_Sum),
                                    new JProperty("qoffsetch4", ch4Q_Sum)
                                    ),
                                    from l in m_ADPDQoffsetlist
                                    select new JObject(
                                    new JProperty("qoffsetch1", l.QOffsetCH1),
                                    new JProperty("qoffsetch2", l.QOffsetCH2),
                                    new JProperty("qoffsetch3", l.QOffsetCH3),
                                    new JProperty("qoffsetch4", l.QOffsetCH4)
                                    )
                                    )),
                                    new JProperty("CTR", new JArray(
                                    new JObject(
                                    new JProperty("ctrch1", SUM_CTR1_Chnl1),
                                    new JProperty("ctrch2", SUM_CTR1_Chnl2),
                                    new JProperty("ctrch3", SUM_CTR1_Chnl3),
                                    new JProperty("ctrch4", SUM_CTR1_Chnl4)),
                                    from l in m_ADPDCtrlist
                                    select new JObject(
                                    new JProperty("ctrch1", l.CtrCH1),
                                    new JProperty("ctrch2", l.CtrCH2),
                                    new JProperty("ctrch3", l.CtrCH3),
                                    new JProperty("ctrch4", l.CtrCH4)
                                    )
                                    )),
                                    new JProperty("CalibData", new JArray(
                                    new JObject(
                                    new JProperty("calibch1", ch1_Efuse),
                                    new JProperty("calibch2", ch2_Efuse),
                                    new JProperty("calibch3", ch3_Efuse),
                                    new JProperty("calibch4", ch4_Efuse)),
                                    from l in m_CalibData
                                    select new JObject(
                                    new JProperty("calibch1", l.CalibCH1),
                                    new JProperty("calibch2", l.CalibCH2),
                                    new JProperty("calibch3", l.CalibCH3),
                                    new JProperty("calibch4", l.CalibCH4)
                                    ))),
                                    
                                })
                                );
                        }
                        else
                        {
                            // Q offset and CTR for four channels without CalibData.
                            record = new JObject(
                                new JProperty("ADPDAppStream", new JObject
                                {
                                    SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD),
                                    new JProperty("Info",ADPDsampletype),
                                    new JProperty("ppg", new JArray(
                                    new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                                    new JObject(
                                       new JProperty("ts", FreqRound),
                                       new JProperty("adpdch1", adpdraw_CH1),
                                       new JProperty("adpdch2", adpdraw_CH2),
                                       new JProperty("adpdch3", adpdraw_CH3),
                                       new JProperty("adpdch4", adpdraw_CH4)
                                       ),
                                        from l in m_ADPDlist select
                                        new JObject(
                                            new JProperty("ts", l.Timestamp),
                                            new JProperty("adpdch1", l.Ppg1),
                                            new JProperty("adpdch2", l.Ppg2),
                                            new JProperty("adpdch3", l.Ppg3),
                                            new JProperty("adpdch4", l.Ppg4)
                                            )
                                    )),
                                    new JProperty("qoffset", new JArray(
                                    new JObject(
                                    new JProperty("qoffsetch1", ch1Q_Sum),
                                    new JProperty("qoffsetch2", ch2Q_Sum),
                                    new JProperty("qoffsetch3", ch3Q_Sum),
                                    new JProperty("qoffsetch4", ch4Q_Sum)
                                    ),
                                    from l in m_ADPDQoffsetlist
                                    select new JObject(
                                    new JProperty("qoffsetch1", l.QOffsetCH1),
                                    new JProperty("qoffsetch2", l.QOffsetCH2),
                                    new JProperty("qoffsetch3", l.QOffsetCH3),
                                    new JProperty("qoffsetch4", l.QOffsetCH4)
                                    )
                                    )),
                                    new JProperty("CTR", new JArray(
                                    new JObject(
                                    new JProperty("ctrch1", SUM_CTR1_Chnl1),
                                    new JProperty("ctrch2", SUM_CTR1_Chnl2),
                                    new JProperty("ctrch3", SUM_CTR1_Chnl3),
                                    new JProperty("ctrch4", SUM_CTR1_Chnl4)),
                                    from l in m_ADPDCtrlist
                                    select new JObject(
                                    new JProperty("ctrch1", l.CtrCH1),
                                    new JProperty("ctrch2", l.CtrCH2),
                                    new JProperty("ctrch3", l.CtrCH3),
                                    new JProperty("ctrch4", l.CtrCH4)
                                    )
                                    )),
                                    
                                })
                                );
                        }
                    }
                    else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, ParseM2M2headerClass.logCtrPtrStatus) == true || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, ParseM2M2headerClass.logCtrPtrStatus) == true)
                    {
                        // PTR bits without CTR bits: the PTR section takes the place of CTR, and
                        // CalibData is added when calibration is on.
                        if (ParseM2M2headerClass.is_EfuseEnabled == true)
                        {
                            // Q offset and PTR bits for four channels with gain calibration; the
                            // CTR section is left out.
                            record = new JObject(
                                new JProperty("ADPDAppStream", new JObject
                                {
                                    SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD),
                                    new JProperty("Info",ADPDsampletype),
                                    new JProperty("ppg", new JArray(
                                    new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                                    new JObject(
                                        new JProperty("ts", FreqRound),
                                        new JProperty("adpdch1", adpdraw_CH1),
                                        new JProperty("adpdch2", adpdraw_CH2),
                                        new JProperty("adpdch3", adpdraw_CH3),
                                        new JProperty("adpdch4", adpdraw_CH4)
                                        ),
                                        from l in m_ADPDlist select
                                        new JObject(
                                            new JProperty("ts", l.Timestamp),
                                            new JProperty("adpdch1", l.Ppg1),
                                            new JProperty("adpdch2", l.Ppg2),
                                            new JProperty("adpdch3", l.Ppg3),
                                            new JProperty("adpdch4", l.Ppg4)
                                            )
                                    )),
                                    new JProperty("qoffset", new JArray(
                                    new JObject(
                                    new JProperty("qoffsetch1", ch1Q_Sum),
                                    new JProperty("qoffsetch2", ch2Q_Sum),
                                    new JProperty("qoffsetch3", ch3Q_Sum),
                                    new JProperty("qoffsetch4", ch4Q_Sum)
                                    ),
                                    from l in m_ADPDQoffsetlist
                                    select new JObject(
                                    new JProperty("qoffsetch1", l.QOffsetCH1),
                                    new JProperty("qoffsetch2", l.QOffsetCH2),
                                    new JProperty("qoffsetch3", l.QOffsetCH3),
                                    new JProperty("qoffsetch4", l.QOffsetCH4)
                                    )
                                    )),
                                    new JProperty("PTR", new JArray(
                                    new JObject(
                                    new JProperty("ptrch1", SUM_PTR1_Chnl1),
                                    new JProperty("ptrch2", SUM_PTR1_Chnl2),
                                    new JProperty("ptrch3", SUM_PTR1_Chnl3),
                                    new JProperty("ptrch4", SUM_PTR1_Chnl4)),
                                    from l in m_ADPDPtrlist
                                    select new JObject(
                                    new JProperty("ptrch1", l.PtrCH1),
                                    new JProperty("ptrch2", l.PtrCH2),
                                    new JProperty("ptrch3", l.PtrCH3),
                                    new JProperty("ptrch4", l.PtrCH4)
                                    )
                                    )),
                                    new JProperty("CalibData", new JArray(
                                    new JObject(
                                    new JProperty("calibch1", ch1_Efuse),
                                    new JProperty("calibch2", ch2_Efuse),
                                    new JProperty("calibch3", ch3_Efuse),
                                    new JProperty("calibch4", ch4_Efuse)),
                                    from l in m_CalibData
                                    select new JObject(
                                    new JProperty("calibch1", l.CalibCH1),
                                    new JProperty("calibch2", l.CalibCH2),
                                    new JProperty("calibch3", l.CalibCH3),
                                    new JProperty("calibch4", l.CalibCH4)
                                    ))),
                                    
                                })
                                );
                        }
                        else
                        {
                            // Q offset and PTR for four channels without CalibData.
                            record = new JObject(
                                new JProperty("ADPDAppStream", new JObject
                                {
                                    SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD),
                                    new JProperty("Info",ADPDsampletype),
                                    new JProperty("ppg", new JArray(
                                    new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                                    new JObject(
                                        new JProperty("ts", FreqRound),
                                        new JProperty("adpdch1", adpdraw_CH1),
                                        new JProperty("adpdch2", adpdraw_CH2),
                                        new JProperty("adpdch3", adpdraw_CH3),
                                        new JProperty("adpdch4", adpdraw_CH4)
                                        ),
                                        from l in m_ADPDlist select
                                        new JObject(
                                            new JProperty("ts", l.Timestamp),
                                            new JProperty("adpdch1", l.Ppg1),
                                            new JProperty("adpdch2", l.Ppg2),
                                            new JProperty("adpdch3", l.Ppg3),
                                            new JProperty("adpdch4", l.Ppg4)
                                            )
                                    )),
                                    new JProperty("qoffset", new JArray(
                                    new JObject(
                                    new JProperty("qoffsetch1", ch1Q_Sum),
                                    new JProperty("qoffsetch2", ch2Q_Sum),
                                    new JProperty("qoffsetch3", ch3Q_Sum),
                                    new JProperty("qoffsetch4", ch4Q_Sum)
                                    ),
                                    from l in m_ADPDQoffsetlist
                                    select new JObject(
                                    new JProperty("qoffsetch1", l.QOffsetCH1),
                                    new JProperty("qoffsetch2", l.QOffsetCH2),
                                    new JProperty("qoffsetch3", l.QOffsetCH3),
                                    new JProperty("qoffsetch4", l.QOffsetCH4)
                                    )
                                    )),
                                    new JProperty("PTR", new JArray(
                                    new JObject(
                                    new JProperty("ptrch1", SUM_PTR1_Chnl1),
                                    new JProperty("ptrch2", SUM_PTR1_Chnl2),
                                    new JProperty("ptrch3", SUM_PTR1_Chnl3),
                                    new JProperty("ptrch4", SUM_PTR1_Chnl4)),
                                    from l in m_ADPDPtrlist
                                    select new JObject(
                                    new JProperty("ptrch1", l.PtrCH1),
                                    new JProperty("ptrch2", l.PtrCH2),
                                    new JProperty("ptrch3", l.PtrCH3),
                                    new JProperty("ptrch4", l.PtrCH4)
                                    )
                                    )),
                                    
                                })
                                );
                        }
                    }
                }
                else if (ParseM2M2headerClass.is_QoffsetEnabled == true)
                {
                    // Q offset without effective unit conversion: either the flag is off or no CTR
                    // or PTR bit is set. The conversion step therefore passed raw counts through,
                    // and qoffset shows the raw counts minus the scaled offsets.
                    if (ParseM2M2headerClass.is_EfuseEnabled == true)
                    {
                        // Q offset without unit conversion for four channels: each qoffset channel
                        // is the raw count minus its own scaled offset, followed by CalibData.
                        record = new JObject(
                                new JProperty("ADPDAppStream", new JObject
                                {
                                    SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD),
                                    new JProperty("Info",ADPDsampletype),
                                    new JProperty("ppg", new JArray(
                                    new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                                    new JObject(
                                        new JProperty("ts", FreqRound),
                                        new JProperty("adpdch1", adpdraw_CH1),
                                        new JProperty("adpdch2", adpdraw_CH2),
                                        new JProperty("adpdch3", adpdraw_CH3),
                                        new JProperty("adpdch4", adpdraw_CH4)
                                        ),
                                        from l in m_ADPDlist select
                                        new JObject( 
                                            new JProperty("ts", l.Timestamp),
                                            new JProperty("adpdch1", l.Ppg1),
                                            new JProperty("adpdch2", l.Ppg2),
                                            new JProperty("adpdch3", l.Ppg3),
                                            new JProperty("adpdch4", l.Ppg4)
                                            )
                                    )),
                                    new JProperty("qoffset", new JArray(
                                    new JObject(
                                    new JProperty("qoffsetch1", ch1Q_Sum),
                                    new JProperty("qoffsetch2", ch2Q_Sum),
                                    new JProperty("qoffsetch3", ch3Q_Sum),
                                    new JProperty("qoffsetch4", ch4Q_Sum)
                                    ),
                                    from l in m_ADPDQoffsetlist
                                    select new JObject(
                                    new JProperty("qoffsetch1", l.QOffsetCH1),
                                    new JProperty("qoffsetch2", l.QOffsetCH2),
                                    new JProperty("qoffsetch3", l.QOffsetCH3),
                                    new JProperty("qoffsetch4", l.QOffsetCH4)
                                    )
                                    )),
                                    new JProperty("CalibData", new JArray(
                                    new JObject(
                                    new JProperty("calibch1", ch1_Efuse),
                                    new JProperty("calibch2", ch2_Efuse),
                                    new JProperty("calibch3", ch3_Efuse),
                                    new JProperty("calibch4", ch4_Efuse)),
                                    from l in m_CalibData
                                    select new JObject(
                                    new JProperty("calibch1", l.CalibCH1),
                                    new JProperty("calibch2", l.CalibCH2),
                                    new JProperty("calibch3", l.CalibCH3),
                                    new JProperty("calibch4", l.CalibCH4)
                                    ))),
                                    
                                })
                                );
                    }
                    else
                    {
                        // Q offset alone for four channels.
                        record = new JObject(
                                new JProperty("ADPDAppStream", new JObject
                                {
                                    SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD),
                                    new JProperty("Info",ADPDsampletype),
                                    new JProperty("ppg", new JArray(
                                    new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                                    new JObject(
                                        new JProperty("ts", FreqRound),
                                        new JProperty("adpdch1", adpdraw_CH1),
                                        new JProperty("adpdch2", adpdraw_CH2),
                                        new JProperty("adpdch3", adpdraw_CH3),
                                        new JProperty("adpdch4", adpdraw_CH4)
                                        ),
                                        from l in m_ADPDlist select
                                        new JObject( 
                                            new JProperty("ts", l.Timestamp),
                                            new JProperty("adpdch1", l.Ppg1),
                                            new JProperty("adpdch2", l.Ppg2),
                                            new JProperty("adpdch3", l.Ppg3),
                                            new JProperty("adpdch4", l.Ppg4)
                                            )
                                    )),
                                    new JProperty("qoffset", new JArray(
                                    new JObject(
                                    new JProperty("qoffsetch1", ch1Q_Sum),
                                    new JProperty("qoffsetch2", ch2Q_Sum),
                                    new JProperty("qoffsetch3", ch3Q_Sum),
                                    new JProperty("qoffsetch4", ch4Q_Sum)
                                    ),
                                    from l in m_ADPDQoffsetlist
                                    select new JObject(
                                    new JProperty("qoffsetch1", l.QOffsetCH1),
                                    new JProperty("qoffsetch2", l.QOffsetCH2),
                                    new JProperty("qoffsetch3", l.QOffsetCH3),
                                    new JProperty("qoffsetch4", l.QOffsetCH4)
                                    )
                                    )),
                                    
                                })
                                );
                    }
                }
                else if (ParseM2M2headerClass.is_UnitConversionEnabled == true && (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, ParseM2M2headerClass.logCtrPtrStatus) == true || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, ParseM2M2headerClass.logCtrPtrStatus) == true || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, ParseM2M2headerClass.logCtrPtrStatus) == true || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, ParseM2M2headerClass.logCtrPtrStatus) == true))
                {
                    // Unit conversion without Q offset for four channels.
                    if ((CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, ParseM2M2headerClass.logCtrPtrStatus) == true || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, ParseM2M2headerClass.logCtrPtrStatus) == true) &&
                        (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, ParseM2M2headerClass.logCtrPtrStatus) == true || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, ParseM2M2headerClass.logCtrPtrStatus) == true))
                    {
                        // Unit conversion with Q offset off: no qoffset section is written,
                        // although m_ADPDQoffsetlist and ch1Q_Sum..ch4Q_Sum were still filled with
                        // copies of the converted values.
                        if (ParseM2M2headerClass.is_EfuseEnabled == true)
                        {
                            // CTR, PTR and CalibData for four channels; the calibrated values
                            // carry no Q offset.
                            record = new JObject(
                                 new JProperty("ADPDAppStream", new JObject
                                 {
                                     SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD),
                                     new JProperty("Info",ADPDsampletype),
                                     new JProperty("ppg", new JArray(
                                     new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                                     new JObject(
                                        new JProperty("ts", FreqRound),
                                        new JProperty("adpdch1", adpdraw_CH1),
                                        new JProperty("adpdch2", adpdraw_CH2),
                                        new JProperty("adpdch3", adpdraw_CH3),
                                        new JProperty("adpdch4", adpdraw_CH4)
                                        ),
                                         from l in m_ADPDlist select
                                         new JObject(
                                             new JProperty("ts", l.Timestamp),
                                             new JProperty("adpdch1", l.Ppg1),
                                             new JProperty("adpdch2", l.Ppg2),
                                             new JProperty("adpdch3", l.Ppg3),
                                             new JProperty("adpdch4", l.Ppg4)
                                             )
                                     )),
                                     new JProperty("CTR", new JArray(
                                     new JObject(
                                     new JProperty("ctrch1", SUM_CTR1_Chnl1),
                                     new JProperty("ctrch2", SUM_CTR1_Chnl2),
                                     new JProperty("ctrch3", SUM_CTR1_Chnl3),
                                     new JProperty("ctrch4", SUM_CTR1_Chnl4)),
                                     from l in m_ADPDCtrlist
                                     select new JObject(
                                     new JProperty("ctrch1", l.CtrCH1),
                                     new JProperty("ctrch2", l.CtrCH2),
                                     new JProperty("ctrch3", l.CtrCH3),
                                     new JProperty("ctrch4", l.CtrCH4)
                                     )
                                     )),
                                     new JProperty("PTR", new JArray(
                                     new JObject(
                                     new JProperty("ptrch1", SUM_PTR1_Chnl1),
                                     new JProperty("ptrch2", SUM_PTR1_Chnl2),
                                     new JProperty("ptrch3", SUM_PTR1_Chnl3),
                                     new JProperty("ptrch4", SUM_PTR1_Chnl4)),
                                     from l in m_ADPDPtrlist
                                     select new JObject(
                                     new JProperty("ptrch1", l.PtrCH1),
                                     new JProperty("ptrch2", l.PtrCH2),
                                     new JProperty("ptrch3", l.PtrCH3),
                                     new JProperty("ptrch4", l.PtrCH4)
                                     )
                                     )),
                                     new JProperty("CalibData", new JArray(
                                     new JObject(
                                    new JProperty("calibch1", ch1_Efuse),
                                    new JProperty("calibch2", ch2_Efuse),
                                    new JProperty("calibch3", ch3_Efuse),
                                    new JProperty("calibch4", ch4_Efuse)),
                                    from l in m_CalibData
                                    select new JObject(
                                    new JProperty("calibch1", l.CalibCH1),
                                    new JProperty("calibch2", l.CalibCH2),
                                    new JProperty("calibch3", l.CalibCH3),
                                    new JProperty("calibch4", l.CalibCH4)
                                    )))
                                 })
                                 );
                        }
                        else
                        {
                            // CTR and PTR sections for four channels without CalibData.
                            record = new JObject(
                                 new JProperty("ADPDAppStream", new JObject
                                 {
                                     SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD),
                                     new JProperty("Info",ADPDsampletype),
                                     new JProperty("ppg", new JArray(
                                     new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                                     new JObject(
                                        new JProperty("ts", FreqRound),
                                        new JProperty("adpdch1", adpdraw_CH1),
                                        new JProperty("adpdch2", adpdraw_CH2),
                                        new JProperty("adpdch3", adpdraw_CH3),
                                        new JProperty("adpdch4", adpdraw_CH4)),
                                         from l in m_ADPDlist select
                                         new JObject(
                                             new JProperty("ts", l.Timestamp),
                                             new JProperty("adpdch1", l.Ppg1),
                                             new JProperty("adpdch2", l.Ppg2),
                                             new JProperty("adpdch3", l.Ppg3),
                                             new JProperty("adpdch4", l.Ppg4)
                                             )
                                     )),
                                     new JProperty("CTR", new JArray(
                                     new JObject(
                                     new JProperty("ctrch1", SUM_CTR1_Chnl1),
                                     new JProperty("ctrch2", SUM_CTR1_Chnl2),
                                     new JProperty("ctrch3", SUM_CTR1_Chnl3),
                                     new JProperty("ctrch4", SUM_CTR1_Chnl4)),
                                     from l in m_ADPDCtrlist
                                     select new JObject(
                                     new JProperty("ctrch1", l.CtrCH1),
                                     new JProperty("ctrch2", l.CtrCH2),
                                     new JProperty("ctrch3", l.CtrCH3),
                                     new JProperty("ctrch4", l.CtrCH4)
                                     )
                                     )),
                                     new JProperty("PTR", new JArray(
                                     new JObject(
                                     new JProperty("ptrch1", SUM_PTR1_Chnl1),
                                     new JProperty("ptrch2", SUM_PTR1_Chnl2),
                                     new JProperty("ptrch3", SUM_PTR1_Chnl3),
                                     new JProperty("ptrch4", SUM_PTR1_Chnl4)),
                                     from l in m_ADPDPtrlist
                                     select new JObject(
                                     new JProperty("ptrch1", l.PtrCH1),
                                     new JProperty("ptrch2", l.PtrCH2),
                                     new JProperty("ptrch3", l.PtrCH3),
                                     new JProperty("ptrch4", l.PtrCH4)
                                     )
                                     ))
                                 })
                                 );
                        }
                    }
                    else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, ParseM2M2headerClass.logCtrPtrStatus) == true || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, ParseM2M2headerClass.logCtrPtrStatus) == true)
                    {
                        // CTR bits only, four channels: the CTR section, then CalibData when
                        // calibration is on.
                        if (ParseM2M2headerClass.is_EfuseEnabled == true)
                        {
                            // CTR section and CalibData for four channels.
                            record = new JObject(
                                 new JProperty("ADPDAppStream", new JObject
                                 {
                                     SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD),
                                     new JProperty("Info",ADPDsampletype),
                                     new JProperty("ppg", new JArray(
                                     new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                                     new JObject(
                                        new JProperty("ts", FreqRound),
                                        new JProperty("adpdch1", adpdraw_CH1),
                                        new JProperty("adpdch2", adpdraw_CH2),
                                        new JProperty("adpdch3", adpdraw_CH3),
                                        new JProperty("adpdch4", adpdraw_CH4)
                                        ),
                                         from l in m_ADPDlist select
                                         new JObject(
                                             new JProperty("ts", l.Timestamp),
                                             new JProperty("adpdch1", l.Ppg1),
                                             new JProperty("adpdch2", l.Ppg2),
                                             new JProperty("adpdch3", l.Ppg3),
                                             new JProperty("adpdch4", l.Ppg4)
                                             )
                                     )),
                                     new JProperty("CTR", new JArray(
                                     new JObject(
                                     new JProperty("ctrch1", SUM_CTR1_Chnl1),
                                     new JProperty("ctrch2", SUM_CTR1_Chnl2),
                                     new JProperty("ctrch3", SUM_CTR1_Chnl3),
                                     new JProperty("ctrch4", SUM_CTR1_Chnl4)),
                                     from l in m_ADPDCtrlist
                                     select new JObject(
                                     new JProperty("ctrch1", l.CtrCH1),
                                     new JProperty("ctrch2", l.CtrCH2),
                                     new JProperty("ctrch3", l.CtrCH3),
                                     new JProperty("ctrch4", l.CtrCH4)
                                     )
                                     )),
                                     new JProperty("CalibData", new JArray(
                                     new JObject(
                                    new JProperty("calibch1", ch1_Efuse),
                                    new JProperty("calibch2", ch2_Efuse),
                                    new JProperty("calibch3", ch3_Efuse),
                                    new JProperty("calibch4", ch4_Efuse)),
                                    from l in m_CalibData
                                    select new JObject(
                                    new JProperty("calibch1", l.CalibCH1),
                                    new JProperty("calibch2", l.CalibCH2),
                                    new JProperty("calibch3", l.CalibCH3),
                                    new JProperty("calibch4", l.CalibCH4)
                                    )))
                                 })
                                 );
                        }
                        else
                        {
                            // CTR section alone for four channels.
                            record = new JObject(
                                 new JProperty("ADPDAppStream", new JObject
                                 {
                                     SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD),
                                     new JProperty("Info",ADPDsampletype),
                                     new JProperty("ppg", new JArray(
                                     new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                                     new JObject(
                                        new JProperty("ts", FreqRound),
                                        new JProperty("adpdch1", adpdraw_CH1),
                                        new JProperty("adpdch2", adpdraw_CH2),
                                        new JProperty("adpdch3", adpdraw_CH3),
                                        new JProperty("adpdch4", adpdraw_CH4)),
                                         from l in m_ADPDlist select
                                         new JObject(
                                             new JProperty("ts", l.Timestamp),
                                             new JProperty("adpdch1", l.Ppg1),
                                             new JProperty("adpdch2", l.Ppg2),
                                             new JProperty("adpdch3", l.Ppg3),
                                             new JProperty("adpdch4", l.Ppg4)
                                             )
                                     )),
                                     new JProperty("CTR", new JArray(
                                     new JObject(
                                     new JProperty("ctrch1", SUM_CTR1_Chnl1),
                                     new JProperty("ctrch2", SUM_CTR1_Chnl2),
                                     new JProperty("ctrch3", SUM_CTR1_Chnl3),
                                     new JProperty("ctrch4", SUM_CTR1_Chnl4)),
                                     from l in m_ADPDCtrlist
                                     select new JObject(
                                     new JProperty("ctrch1", l.CtrCH1),
                                     new JProperty("ctrch2", l.CtrCH2),
                                     new JProperty("ctrch3", l.CtrCH3),
                                     new JProperty("ctrch4", l.CtrCH4)
                                     )))
                                 })
                                 );
                        }
                    }
                    else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, ParseM2M2headerClass.logCtrPtrStatus) == true || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, ParseM2M2headerClass.logCtrPtrStatus) == true)
                    {
                        // PTR bits only, four channels: the PTR section, then CalibData when
                        // calibration is on.
                        if (ParseM2M2headerClass.is_EfuseEnabled == true)
                        {
                            // PTR section and CalibData for four channels.
                            record = new JObject(
                                 new JProperty("ADPDAppStream", new JObject
                                 {
                                     SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD),
                                     new JProperty("Info",ADPDsampletype),
                                     new JProperty("ppg", new JArray(
                                     new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                                     new JObject(
                                        new JProperty("ts", FreqRound),
                                        new JProperty("adpdch1", adpdraw_CH1),
                                        new JProperty("adpdch2", adpdraw_CH2),
                                        new JProperty("adpdch3", adpdraw_CH3),
                                        new JProperty("adpdch4", adpdraw_CH4)),
                                         from l in m_ADPDlist select
                                         new JObject(
                                             new JProperty("ts", l.Timestamp),
                                             new JProperty("adpdch1", l.Ppg1),
                                             new JProperty("adpdch2", l.Ppg2),
                                             new JProperty("adpdch3", l.Ppg3),
                                             new JProperty("adpdch4", l.Ppg4)
                                             )
                                     )),
                                     new JProperty("PTR", new JArray(
                                     new JObject(
                                     new JProperty("ptrch1", SUM_PTR1_Chnl1),
                                     new JProperty("ptrch2", SUM_PTR1_Chnl2),
                                     new JProperty("ptrch3", SUM_PTR1_Chnl3),
                                     new JProperty("ptrch4", SUM_PTR1_Chnl4)),
                                     from l in m_ADPDPtrlist
                                     select new JObject(
                                     new JProperty("ptrch1", l.PtrCH1),
                                     new JProperty("ptrch2", l.PtrCH2),
                                     new JProperty("ptrch3", l.PtrCH3),
                                     new JProperty("ptrch4", l.PtrCH4)
                                     )
                                     )),
                                     new JProperty("CalibData", new JArray(
                                     new JObject(
                                    new JProperty("calibch1", ch1_Efuse),
                                    new JProperty("calibch2", ch2_Efuse),
                                    new JProperty("calibch3", ch3_Efuse),
                                    new JProperty("calibch4", ch4_Efuse)),
                                    from l in m_CalibData
                                    select new JObject(
                                    new JProperty("calibch1", l.CalibCH1),
                                    new JProperty("calibch2", l.CalibCH2),
                                    new JProperty("calibch3", l.CalibCH3),
                                    new JProperty("calibch4", l.CalibCH4)
                                    )))
                                 })
                                 );
                        }
                        else
                        {
                            // PTR section alone for four channels.
                            record = new JObject(
                                 new JProperty("ADPDAppStream", new JObject
                                 {
                                     SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD),
                                     new JProperty("Info",ADPDsampletype),
                                     new JProperty("ppg", new JArray(
                                     new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                                     new JObject(
                                        new JProperty("ts", FreqRound),
                                        new JProperty("adpdch1", adpdraw_CH1),
                                        new JProperty("adpdch2", adpdraw_CH2),
                                        new JProperty("adpdch3", adpdraw_CH3),
                                        new JProperty("adpdch4", adpdraw_CH4)
                                        ),
                                         from l in m_ADPDlist select
                                         new JObject(
                                             new JProperty("ts", l.Timestamp),
                                             new JProperty("adpdch1", l.Ppg1),
                                             new JProperty("adpdch2", l.Ppg2),
                                             new JProperty("adpdch3", l.Ppg3),
                                             new JProperty("adpdch4", l.Ppg4)
                                             )
                                     )),
                                     new JProperty("PTR", new JArray(
                                     new JObject(
                                     new JProperty("ptrch1", SUM_PTR1_Chnl1),
                                     new JProperty("ptrch2", SUM_PTR1_Chnl2),
                                     new JProperty("ptrch3", SUM_PTR1_Chnl3),
                                     new JProperty("ptrch4", SUM_PTR1_Chnl4)),
                                     from l in m_ADPDPtrlist
                                     select new JObject(
                                     new JProperty("ptrch1", l.PtrCH1),
                                     new JProperty("ptrch2", l.PtrCH2),
                                     new JProperty("ptrch3", l.PtrCH3),
                                     new JProperty("ptrch4", l.PtrCH4)
                                     )))
                                 })
                                 );
                        }
                    }
                }
                else
                    {
                        // No Q offset or unit conversion for four channels: "ppg" plus CalibData
                        // when gain calibration is on.
                        if (ParseM2M2headerClass.is_EfuseEnabled == true)
                        {
                            // The first CalibData entry is ch1_Efuse..ch4_Efuse: each first-sample
                            // channel divided by the slot's gain, with no offset subtracted. "ppg"
                            // is identical to the raw layout.
                            record = new JObject(
                                new JProperty("ADPDAppStream", new JObject
                                {
                                    SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD),
                                    new JProperty("Info",ADPDsampletype),
                                    new JProperty("ppg", new JArray(
                                    new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                                    new JObject(
                                        new JProperty("ts", FreqRound),
                                        new JProperty("adpdch1", adpdraw_CH1),
                                        new JProperty("adpdch2", adpdraw_CH2),
                                        new JProperty("adpdch3", adpdraw_CH3),
                                        new JProperty("adpdch4", adpdraw_CH4)
                                        ),
                                        from l in m_ADPDlist select
                                        new JObject(
                                            new JProperty("ts", l.Timestamp),
                                            new JProperty("adpdch1", l.Ppg1),
                                            new JProperty("adpdch2", l.Ppg2),
                                            new JProperty("adpdch3", l.Ppg3),
                                            new JProperty("adpdch4", l.Ppg4)
                                            )
                                    )),
                                    new JProperty("CalibData", new JArray(
                                    new JObject(
                                    new JProperty("calibch1", ch1_Efuse),
                                    new JProperty("calibch2", ch2_Efuse),
                                    new JProperty("calibch3", ch3_Efuse),
                                    new JProperty("calibch4", ch4_Efuse)),
                                    from l in m_CalibData
                                    select new JObject(
                                    new JProperty("calibch1", l.CalibCH1),
                                    new JProperty("calibch2", l.CalibCH2),
                                    new JProperty("calibch3", l.CalibCH3),
                                    new JProperty("calibch4", l.CalibCH4)
                                    ))),
                                       })
                                );
                        }
                        else
                        {
                            // Raw four-channel layout: only the sequence number and the
                            // timestamped channel values.
                            record = new JObject(
                                new JProperty("ADPDAppStream", new JObject
                                {
                                    SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD),
                                    new JProperty("Info",ADPDsampletype),
                                    new JProperty("ppg", new JArray(
                                    new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                                    new JObject(
                                        new JProperty("ts", FreqRound),
                                        new JProperty("adpdch1", adpdraw_CH1),
                                        new JProperty("adpdch2", adpdraw_CH2),
                                        new JProperty("adpdch3", adpdraw_CH3),
                                        new JProperty("adpdch4", adpdraw_CH4)
                                        ),
                                        from l in m_ADPDlist select
                                        new JObject(
                                            new JProperty("ts", l.Timestamp),
                                            new JProperty("adpdch1", l.Ppg1),
                                            new JProperty("adpdch2", l.Ppg2),
                                            new JProperty("adpdch3", l.Ppg3),
                                            new JProperty("adpdch4", l.Ppg4)
                                            )
                                    ))
                                       })
                                );
                        }
                    }
            }
            else
            {
                // Reached only when neither channel flag is set, which happens only for a type
                // outside the eight handled above.
                record = null;
            }
            // A null result means the packet produced no record. That happens for an unknown type,
            // for an exception while building the one-channel record, or when unit conversion is
            // on with no CTR or PTR bit set.
            return record;
        }
    }
}
