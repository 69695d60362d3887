/*
 * Decodes one ADPD stream packet into a JSON record and, when math logging is on, appends its
 * values to shared per-slot statistics lists. The payload holds a submode byte, a 4-byte start
 * tick count and a first sample. After that come repeated pairs of a 2-byte tick delta and a
 * sample of the same width. Each sample can pass through unit conversion, Q-offset subtraction and
 * gain calibration, controlled by static ParseM2M2headerClass flags and constants that must be set
 * before packets arrive. Per-slot tick bases in DisassemblePacket carry state between calls, so
 * packets must be parsed in arrival order.
 */
using CsvHelper;
using CsvHelper.Configuration;
using MathNet.Filtering;
using MathNet.Filtering.FIR;
using MathNet.Filtering.IIR;
using Newtonsoft.Json.Linq;
using RegisterClass;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using static LogHandlerSpO2.PacketStructureClass;

namespace LogHandlerSpO2
{
    partial class ParseSensorStreamClass
    {
        /// <summary>
        /// Decodes one sensor stream packet into a JSON record under "ADPDAppStream". It returns
        /// null when the submode is not one of the eight slot A/B SUM/4CH variants, or when an
        /// exception is caught while building a SUM record. The first sample is handled apart from
        /// the loop over the remaining samples. Its values are always written as the first entry of
        /// each JSON array, ahead of the per-sample lists.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SENSOR_ADPD_Stream(M2M2Packet packet)
        {
            // Stays null unless one of the layout branches at the end assigns it. Every early
            // return, the unknown-submode path and a SUM build that throws therefore yield null.
            // Assignment is the last step of each build expression, so a half-built record is
            // never returned.
            JObject joAdpddata = null;
            // First-sample SUM results. They become the first element of the CTR, PTR and
            // CalibData arrays, apart from the per-sample lists. The loop uses its own Next
            // values, so these keep the first sample's numbers until the JSON is built.
            double SumCTR = 0;
            double SumPTR = 0;
            double SumCalib = 0;
            // Running SUM value that every step overwrites in turn: first the conversion result,
            // then the offset-corrected value. This happens for the first sample and again for
            // each later sample. Calibration and the statistics block read whatever it holds last,
            // so its meaning at any point depends on which steps ran before it.
            double adpddataSUMCTR = 0;
            double adpddataSUMQoffset = 0;
            // First-sample 4CH calibration and Q-offset results, written only into the first
            // element of the CalibData and qoffset arrays. Slot B packets use these same "A"-named
            // fields.
            double adpddataCH1ACalib = 0;
            double adpddataCH2ACalib = 0;
            double adpddataCH3ACalib = 0;
            double adpddataCH4ACalib = 0;
            double adpddataCH1AQoffset = 0;
            double adpddataCH2AQoffset = 0;
            double adpddataCH3AQoffset = 0;
            double adpddataCH4AQoffset = 0;
            // Running 4CH values, the four-channel counterpart of adpddataSUMCTR. Each processing
            // step overwrites them, and the statistics block reads the last value written, both
            // for the first sample and inside the loop.
            double adpddataCH1ACTR = 0;
            double adpddataCH2ACTR = 0;
            double adpddataCH3ACTR = 0;
            double adpddataCH4ACTR = 0;
            // Per-step results of the first sample only. The CTR and PTR ones feed the first
            // element of the 4CH CTR and PTR arrays. They start at zero, so a conversion step that
            // did not run appears as 0 in that first entry.
            double adpddataCH1AQofssetTmp = 0;
            double adpddataCH2AQofssetTmp = 0;
            double adpddataCH3AQofssetTmp = 0;
            double adpddataCH4AQofssetTmp = 0;
            double adpddataCH1ACTRTmp = 0;
            double adpddataCH2ACTRTmp = 0;
            double adpddataCH3ACTRTmp = 0;
            double adpddataCH4ACTRTmp = 0;
            double adpddataCH1APTRTmp = 0;
            double adpddataCH2APTRTmp = 0;
            double adpddataCH3APTRTmp = 0;
            double adpddataCH4APTRTmp = 0;

            // Scratch values for the later samples. Each loop pass overwrites them before
            // appending them to the CTR, PTR, qoffset and calib lists. Nothing passes from one
            // sample to the next except through the running SUMCTR and ACTR values.
            double SumCTRNext = 0;
            double SumPTRNext = 0;
            double SumCalibNext = 0;
            double adpddataSUMQoffsetNext = 0;
            double adpddataCH1CTRNext = 0;
            double adpddataCH2CTRNext = 0;
            double adpddataCH3CTRNext = 0;
            double adpddataCH4CTRNext = 0;
            double adpddataCH1PTRNext = 0;
            double adpddataCH2PTRNext = 0;
            double adpddataCH3PTRNext = 0;
            double adpddataCH4PTRNext = 0;
            double adpddataCH1QoffsetNext = 0;
            double adpddataCH2QoffsetNext = 0;
            double adpddataCH3QoffsetNext = 0;
            double adpddataCH4QoffsetNext = 0;
            double adpddataCH1CalibNext = 0;
            double adpddataCH2CalibNext = 0;
            double adpddataCH3CalibNext = 0;
            double adpddataCH4CalibNext = 0;

            // These per-packet statistics values are reset on every call, so a packet that writes
            // only one slot leaves the other slot's values at zero.
            adpddata_CH1_P1 = 0;
            adpddata_CH2_P1 = 0;
            adpddata_CH3_P1 = 0;
            adpddata_CH4_P1 = 0;
            adpddata_SUM_P1 = 0;
            adpddata_CH1_P2 = 0;
            adpddata_CH2_P2 = 0;
            adpddata_CH3_P2 = 0;
            adpddata_CH4_P2 = 0;
            adpddata_SUM_P2 = 0;

            int SAMPLE_Q_OFFSET_VAL = 0;
            string SAMPLE_Q_OFFSET_TEMP = "";
            // If the key is missing, the value stays 0. A key that is present but not numeric
            // makes Convert.ToInt32 throw before any of the payload is read.
            SAMPLE_Q_OFFSET_TEMP = System.Configuration.ConfigurationManager.AppSettings["SAMPLE_Q_OFFSET"];
            if (SAMPLE_Q_OFFSET_TEMP != null)
            {
                SAMPLE_Q_OFFSET_VAL = Convert.ToInt32(SAMPLE_Q_OFFSET_TEMP);
            }
            // Payload byte 4 holds the submode. The timestamp and samples follow it, so this
            // starting index sets the offset of every later read.
            int i = 4;
            // The byte is cast straight to the enum. A value that matches no constant still casts,
            // then reaches the default branches below and leads to a null result. The
            // post-increment leaves i at 5, where the start tick count begins.
            RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t submode = (RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t)packet.Payload[i++];
            // Enum.GetName returns null for a value with no named constant. So info, and the
            // "Info" property of any record, is either the submode's constant name or null.
            string info = Enum.GetName(typeof(RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t), submode);
            // Gets one entry per later sample in the loop; the first sample is never in this list.
            // For a packet that carries only one sample the list stays empty, and the ppg array
            // then holds just the seqno object and the first sample.
            List<ADPDPair> joADPDPair = new List<ADPDPair>();
            // The four derived lists fill only in the loop, and only while at least one of the
            // three processing flags is on. The qoffset list gets one entry per sample whenever
            // that block runs. CTR and PTR entries are added only under their status bits, and
            // calib entries only with e-fuse calibration on.
            List<ADPDQoffsetPair> joADPDQoffsetPair = new List<ADPDQoffsetPair>();
            List<ADPDCtrPair> joADPDCtrPair = new List<ADPDCtrPair>();
            List<ADPDPtrPair> joADPDPtrPair = new List<ADPDPtrPair>();
            List<CalibDataPair> joCalibDataPair = new List<CalibDataPair>();

            // A new list is created on every call, so nothing from an earlier packet carries over.
            math_cl = new List<ADPDCL_MathPair>();

            // Info1 keeps the first submode seen while isSourceCheck is set. Any later packet with
            // a different submode is recorded in Info2, so a stream that alternates between two
            // submodes ends up with both names stored.
            if (isSourceCheck == true)
            {
                Info1 = info;
                isSourceCheck = false;
            }
            // A plain string comparison against the name kept from the first packet. When both are
            // null the test is false and Info2 is left unchanged. Info2 is never cleared here, so
            // it keeps the last differing name seen.
            if (Info1 != info)
            {
                Info2 = info;
            }


            // Tick counter for the current sample. Its type is unsigned 32-bit, so adding deltas
            // wraps at 2^32 instead of growing past it. The restart logic below turns such a wrap
            // into a larger base.
            uint timestamp = 0;
            // epochtimestamp is the first sample's time and stays 0 for an unknown submode.
            // epochtimestamp2 is overwritten by every later sample and written with that sample's
            // ADPDPair.
            double epochtimestamp = 0;
            double epochtimestamp2 = 0;

            // Each slot accepts four submodes: SUM or 4CH, each in 32-bit or 16-bit samples. Any
            // other submode leaves both flags false, and no timestamp is read.
            bool isSlotA = (submode == RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_SUM_32b) || (submode == RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_SUM_16b) || (submode == RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_4CH_32b) || (submode == RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_4CH_16b);
            // The slot A and slot B submode sets do not overlap, so at most one of the two flags
            // is true. Both are false only for a submode outside the eight known values.
            bool isSlotB = (submode == RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_SUM_32b) || (submode == RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_SUM_16b) || (submode == RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_4CH_32b) || (submode == RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_4CH_16b);

            if (isSlotA)
            {
                // The two mode flags are always set together and are exclusive, so they reflect
                // the slot of the last packet parsed.
                DisassemblePacket.isADPDAMode = true;
                DisassemblePacket.isADPDBMode = false;
                // The first sample carries a full 4-byte tick count. The samples after it carry
                // only 2-byte deltas, which are added in the loop below.
                timestamp = Utils.Assemble_unsignedint(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);
                // if GPM counter starts with zero then no need for below two lines.
                // First packet does not have GPM counter value starting with zero.
                if (timestamp < DisassemblePacket.previouspsticksAdpdA)
                {
                    // When the tick counter goes below the previous value, it is taken as a
                    // restart, and the previous count is folded into the base. For example, with a
                    // previous value of 4000000000 and a new value of 100, the base grows by
                    // 4000000000 and the result is (base + 100) / FreqFactor. Slot A and slot B
                    // keep separate bases and previous values, so packets from one slot never
                    // cause a restart in the other.
                    DisassemblePacket.GPMDateTimeTicksAdpdA = DisassemblePacket.GPMDateTimeTicksAdpdA + DisassemblePacket.previouspsticksAdpdA;
                }
                // Worked example: a base of 0, a tick count of 64000 and a FreqFactor of 32 give
                // an epoch of 2000. The base only grows here, by the previous count at each
                // detected restart. That is why epochs keep rising across a counter restart
                // instead of jumping back.
                epochtimestamp = (DisassemblePacket.GPMDateTimeTicksAdpdA + timestamp) / DisassemblePacket.FreqFactor;
                // This must be stored after the epoch is computed, because the restart check above
                // compares against the value from the previous packet.
                DisassemblePacket.previouspsticksAdpdA = timestamp;
            }
            else if (isSlotB)
            {
                // Slot B repeats the slot A steps with its own base, its own previous count and
                // the opposite mode flags. The same restart rule and the same store-after-compute
                // order apply.
                DisassemblePacket.isADPDAMode = false;
                DisassemblePacket.isADPDBMode = true;
                timestamp = Utils.Assemble_unsignedint(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);
                if (timestamp < DisassemblePacket.previouspsticksAdpdB)
                {
                    DisassemblePacket.GPMDateTimeTicksAdpdB = DisassemblePacket.GPMDateTimeTicksAdpdB + DisassemblePacket.previouspsticksAdpdB;
                }
                epochtimestamp = (DisassemblePacket.GPMDateTimeTicksAdpdB + timestamp) / DisassemblePacket.FreqFactor;
                DisassemblePacket.previouspsticksAdpdB = timestamp;
            }

            // The value is nullable. A null result fails the "< 0" test, so it counts as
            // unfiltered, and its samples go into the statistics lists.
            double? EpochDelatTime = ParseM2M2headerClass.GetEpochDeltaTime(epochtimestamp);

            // A comparison involving a null nullable is false, so only a non-null negative delta
            // marks the packet as filtered. The flag is decided once, from the first sample's
            // epoch, and the loop does not recompute it for later samples.
            if (EpochDelatTime < 0)
            {
                // While set, this keeps the samples of this packet out of the adpdlist_*
                // statistics lists. The JSON record is still built.
                ParseM2M2headerClass.isFilteredSamples = true;
            }
            else
            {

                // Cleared explicitly on every packet, so one filtered packet does not keep later
                // packets out of the statistics lists.
                ParseM2M2headerClass.isFilteredSamples = false;
            }

            // Raw first-sample values exactly as read from the payload. SUM packets fill only
            // adpddata, and 4CH packets fill only the four channel values. The unused ones stay 0
            // and still flow into the statistics lists as zeros.
            int adpddata = 0;
            int adpddataCh1 = 0;
            int adpddataCh2 = 0;
            int adpddataCh3 = 0;
            int adpddataCh4 = 0;
            // Raw values of the current later sample, reassigned on every loop pass. They also go
            // unchanged into the ADPDPair entries, so the ppg array always carries raw readings
            // whatever the processing flags are.
            int adpddataNext = 0;
            int adpddataCh1Next = 0;
            int adpddataCh2Next = 0;
            int adpddataCh3Next = 0;
            int adpddataCh4Next = 0;
            // SUM submodes set is4Ch and 4CH submodes set is2Ch. The output-building code at the
            // end chooses its layout by these flags, not by the submode.
            bool is4Ch = false;
            // For a recognised submode exactly one of the two layout flags ends up true. If both
            // stay false, the method reaches the final else and returns null.
            bool is2Ch = false;
            // The widths chosen here must match the loop's switch, because both advance i through
            // the same payload. Example: an A 4CH 16-bit packet reads bytes 9 to 16 for the first
            // sample, after the submode at byte 4 and the start ticks at bytes 5 to 8.
            switch (submode)
            {
                case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_SUM_32b:
                    // 32-bit SUM sample: 4 bytes for one summed value. The 16-bit variants read 2
                    // bytes instead, which moves every later offset.
                    adpddata = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);
                    is4Ch = true;
                    break;
                // Same 4-byte read as in slot A. The slot only matters later, when offsets, gains
                // and tick bases are chosen.
                case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_SUM_32b:
                    adpddata = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);
                    is4Ch = true;
                    break;
                // 16-bit SUM uses two bytes per sample, so the first sample occupies bytes 9 and
                // 10 and the loop starts at byte 11.
                case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_SUM_16b:
                    adpddata = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]);
                    is4Ch = true;
                    break;
                case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_SUM_16b:
                    adpddata = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]);
                    is4Ch = true;
                    break;

                case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_4CH_32b:
                    // 4CH sample: four values in channel order 1 to 4, each 4 bytes here and 2
                    // bytes in the 16-bit variants.
                    adpddataCh1 = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);
                    adpddataCh2 = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);
                    adpddataCh3 = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);
                    adpddataCh4 = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);
                    is2Ch = true;
                    break;
                // Slot B 4CH 32-bit uses 16 bytes for the first sample, bytes 9 to 24, so the loop
                // starts at byte 25.
                case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_4CH_32b:
                    adpddataCh1 = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);
                    adpddataCh2 = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);
                    adpddataCh3 = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);
                    adpddataCh4 = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);
                    is2Ch = true;
                    break;
                // 16-bit 4CH: four 2-byte values, 8 bytes in total. They are read in the same
                // channel order as the 32-bit case.
                case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_4CH_16b:
                    adpddataCh1 = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]);
                    adpddataCh2 = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]);
                    adpddataCh3 = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]);
                    adpddataCh4 = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]);
                    is2Ch = true;
                    break;
                case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_4CH_16b:
                    adpddataCh1 = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]);
                    adpddataCh2 = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]);
                    adpddataCh3 = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]);
                    adpddataCh4 = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]);
                    is2Ch = true;
                    break;
                default:
                    // For an unknown submode nothing is read and neither layout flag is set, so
                    // the method ends up returning null.
                    Console.WriteLine("Unexpected Case - submode (Parse_RALDAREN_MAIL_ADDR_SENSOR_ADPD_Stream) ");
                    break;
            }

            //========================Q-Offset===================================
            if (ParseM2M2headerClass.is_QoffsetEnabled || ParseM2M2headerClass.is_UnitConversionEnabled || ParseM2M2headerClass.is_EfuseEnabled)
            {
                // The steps run in a fixed order. First comes the unit conversion (CTR, or CTR and
                // then PTR), then the Q offset is subtracted from that result, and then the gain
                // calibration divides the offset-corrected value. Changing the order changes every
                // logged number.
                switch (submode)
                {
                    // The two SUM widths share one body, because after the read only the value
                    // matters. Each step reads and overwrites adpddataSUMCTR. The first-sample
                    // results are copied into SumCTR, SumPTR, adpddataSUMQoffset and SumCalib for
                    // the JSON.
                    case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_SUM_32b:
                    case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_SUM_16b:
                        if (ParseM2M2headerClass.is_UnitConversionEnabled)
                        {
                            // CTR takes precedence over PTR when both status bits are set. PTR is
                            // always derived from the CTR value, never from the raw sample.
                            if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, ParseM2M2headerClass.logCtrPtrStatus))
                            {
                                // SumCTR keeps the first sample's CTR for the first ctrsum entry,
                                // while adpddataSUMCTR carries it on to the offset step.
                                SumCTR = CalculateCTR.CalculateCTRParameters(adpddata, CalculateCTR.ENABLED_SLOT.SLOTA);
                                adpddataSUMCTR = SumCTR;
                            }
                            else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, ParseM2M2headerClass.logCtrPtrStatus))
                            {
                                SumCTR = CalculateCTR.CalculateCTRParameters(adpddata, CalculateCTR.ENABLED_SLOT.SLOTA);
                                // SumCTR is set here too, so a layout that writes the CTR array
                                // still gets a real first entry when PTR was the chosen
                                // conversion.
                                SumPTR = CalculatePTR.CTR_TO_PTR_CONVERSION(SumCTR, CalculateCTR.ENABLED_SLOT.SLOTA);
                                adpddataSUMCTR = SumPTR;
                            }
                            else
                            {
                                // With conversion enabled but neither status bit set, the raw
                                // sample passes through unchanged.
                                adpddataSUMCTR = adpddata;
                            }
                        }
                        else
                        {
                            // With conversion off, the raw sample becomes the input of the offset
                            // step, and SumCTR and SumPTR stay 0.
                            adpddataSUMCTR = adpddata;
                        }
                        if (ParseM2M2headerClass.is_QoffsetEnabled)
                        {
                            // Offset per sample = QOffset * PulseNumber. For example, with a
                            // converted value of 5000, an offset of 10 and 8 pulses, 5000 - 80 =
                            // 4920. SUM mode always uses channel 1's offset for its slot.
                            adpddataSUMQoffset = adpddataSUMCTR - ((ParseM2M2headerClass.chA1QOffset) * ParseM2M2headerClass.ctrA.PulseNumber);
                            // Writing this back means the calibration below, and the statistics
                            // values later, both work on the offset-corrected value.
                            adpddataSUMCTR = adpddataSUMQoffset;

                        }
                        else
                        {
                            // With the offset off, the first qoffsetsum entry equals the converted
                            // or raw value. This matches what the loop appends for later samples
                            // in the same case.
                            adpddataSUMQoffset = adpddataSUMCTR;
                        }
                        if (ParseM2M2headerClass.is_EfuseEnabled)
                        {
                            // Calibration divides the value left after the conversion and offset
                            // steps, not the raw sample. For example, 4920 / 1.2 = 4100.
                            SumCalib = adpddataSUMCTR / ParseM2M2headerClass.GainCalibration_A;
                        }
                        break;
                    // Slot B SUM runs the same three steps with the slot B status bits, the slot B
                    // channel 1 offset, the slot B pulse count and GainCalibration_B.
                    case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_SUM_32b:
                    case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_SUM_16b:
                        if (ParseM2M2headerClass.is_UnitConversionEnabled)
                        {
                            if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, ParseM2M2headerClass.logCtrPtrStatus))
                            {
                                // The slot argument selects the slot B parameters inside the CTR
                                // calculation. The raw input and the order of steps are the same
                                // as for slot A.
                                SumCTR = CalculateCTR.CalculateCTRParameters(adpddata, CalculateCTR.ENABLED_SLOT.SLOTB);
                                adpddataSUMCTR = SumCTR;
                            }
                            else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, ParseM2M2headerClass.logCtrPtrStatus))
                            {
                                SumCTR = CalculateCTR.CalculateCTRParameters(adpddata, CalculateCTR.ENABLED_SLOT.SLOTB);
                                SumPTR = CalculatePTR.CTR_TO_PTR_CONVERSION(SumCTR, CalculateCTR.ENABLED_SLOT.SLOTB);
                                adpddataSUMCTR = SumPTR;
                            }
                            else
                            {
                                // Conversion is on but neither slot B bit is set, so the raw value
                                // passes through, as in slot A.
                                adpddataSUMCTR = adpddata;
                            }
                        }
                        else
                        {
                            adpddataSUMCTR = adpddata;
                        }
                        if (ParseM2M2headerClass.is_QoffsetEnabled)
                        {
                            // Slot B uses its own channel 1 offset and slot B pulse count.
                            adpddataSUMQoffset = adpddataSUMCTR - ((ParseM2M2headerClass.chB1QOffset) * ParseM2M2headerClass.ctrB.PulseNumber);
                            adpddataSUMCTR = adpddataSUMQoffset;

                        }

                        else
                        {
                            adpddataSUMQoffset = adpddataSUMCTR;
                        }
                        if (ParseM2M2headerClass.is_EfuseEnabled)
                        {
                            // Example: an offset-corrected 3000 with a slot B gain of 1.5 gives
                            // 2000 as the first calibsum entry.
                            SumCalib = adpddataSUMCTR / ParseM2M2headerClass.GainCalibration_B;
                        }
                        break;
                    // Both 4CH widths share one body, since the width no longer matters once the
                    // four values are read.
                    case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_4CH_16b:
                    case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_4CH_32b:
                        if (ParseM2M2headerClass.is_UnitConversionEnabled)
                        {
                            if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, ParseM2M2headerClass.logCtrPtrStatus))
                            {
                                // The Tmp values are kept apart from the running ACTR values
                                // because the JSON writes the first sample's CTR from these Tmp
                                // fields. They stay zero when that conversion branch is not taken.
                                adpddataCH1ACTRTmp = CalculateCTR.CalculateCTRParameters(adpddataCh1, CalculateCTR.ENABLED_SLOT.SLOTA);
                                adpddataCH2ACTRTmp = CalculateCTR.CalculateCTRParameters(adpddataCh2, CalculateCTR.ENABLED_SLOT.SLOTA);
                                adpddataCH3ACTRTmp = CalculateCTR.CalculateCTRParameters(adpddataCh3, CalculateCTR.ENABLED_SLOT.SLOTA);
                                adpddataCH4ACTRTmp = CalculateCTR.CalculateCTRParameters(adpddataCh4, CalculateCTR.ENABLED_SLOT.SLOTA);

                                // ACTR carries the CTR result on to the offset step. The Tmp
                                // copies keep the unmodified CTR for the JSON after ACTR is
                                // overwritten.
                                adpddataCH1ACTR = adpddataCH1ACTRTmp;
                                adpddataCH2ACTR = adpddataCH2ACTRTmp;
                                adpddataCH3ACTR = adpddataCH3ACTRTmp;
                                adpddataCH4ACTR = adpddataCH4ACTRTmp;

                            }

                            else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, ParseM2M2headerClass.logCtrPtrStatus))
                            {
                                // The PTR branch fills the CTR Tmp fields too, because PTR is
                                // derived from CTR. ACTR then takes the PTR values, not the CTR
                                // ones.
                                adpddataCH1ACTRTmp = CalculateCTR.CalculateCTRParameters(adpddataCh1, CalculateCTR.ENABLED_SLOT.SLOTA);
                                adpddataCH2ACTRTmp = CalculateCTR.CalculateCTRParameters(adpddataCh2, CalculateCTR.ENABLED_SLOT.SLOTA);
                                adpddataCH3ACTRTmp = CalculateCTR.CalculateCTRParameters(adpddataCh3, CalculateCTR.ENABLED_SLOT.SLOTA);
                                adpddataCH4ACTRTmp = CalculateCTR.CalculateCTRParameters(adpddataCh4, CalculateCTR.ENABLED_SLOT.SLOTA);

                                // PTR is computed from each channel's own CTR value.
                                adpddataCH1APTRTmp = CalculatePTR.CTR_TO_PTR_CONVERSION(adpddataCH1ACTRTmp, CalculateCTR.ENABLED_SLOT.SLOTA);
                                adpddataCH2APTRTmp = CalculatePTR.CTR_TO_PTR_CONVERSION(adpddataCH2ACTRTmp, CalculateCTR.ENABLED_SLOT.SLOTA);
                                adpddataCH3APTRTmp = CalculatePTR.CTR_TO_PTR_CONVERSION(adpddataCH3ACTRTmp, CalculateCTR.ENABLED_SLOT.SLOTA);
                                adpddataCH4APTRTmp = CalculatePTR.CTR_TO_PTR_CONVERSION(adpddataCH4ACTRTmp, CalculateCTR.ENABLED_SLOT.SLOTA);

                                adpddataCH1ACTR = adpddataCH1APTRTmp;
                                adpddataCH2ACTR = adpddataCH2APTRTmp;
                                adpddataCH3ACTR = adpddataCH3APTRTmp;
                                adpddataCH4ACTR = adpddataCH4APTRTmp;

                            }
                            else
                            {
                                // Conversion is on but no slot A bit is set, so the raw channel
                                // values pass through and every CTR and PTR Tmp value stays 0.
                                adpddataCH1ACTR = adpddataCh1;
                                adpddataCH2ACTR = adpddataCh2;
                                adpddataCH3ACTR = adpddataCh3;
                                adpddataCH4ACTR = adpddataCh4;
                            }
                        }
                        else
                        {
                            // With conversion off, the raw channel values are the input of the
                            // offset step.
                            adpddataCH1ACTR = adpddataCh1;
                            adpddataCH2ACTR = adpddataCh2;
                            adpddataCH3ACTR = adpddataCh3;
                            adpddataCH4ACTR = adpddataCh4;
                        }
                        if (ParseM2M2headerClass.is_QoffsetEnabled)
                        {
                            // Each channel subtracts its own offset, scaled by the slot's pulse
                            // count.
                            adpddataCH1AQofssetTmp = adpddataCH1ACTR - ((ParseM2M2headerClass.chA1QOffset) * ParseM2M2headerClass.ctrA.PulseNumber);
                            adpddataCH2AQofssetTmp = adpddataCH2ACTR - ((ParseM2M2headerClass.chA2QOffset) * ParseM2M2headerClass.ctrA.PulseNumber);
                            adpddataCH3AQofssetTmp = adpddataCH3ACTR - ((ParseM2M2headerClass.chA3QOffset) * ParseM2M2headerClass.ctrA.PulseNumber);
                            adpddataCH4AQofssetTmp = adpddataCH4ACTR - ((ParseM2M2headerClass.chA4QOffset) * ParseM2M2headerClass.ctrA.PulseNumber);

                            // Overwriting ACTR with the offset result means the statistics block,
                            // when enabled, records offset-corrected values rather than merely
                            // converted ones.
                            adpddataCH1ACTR = adpddataCH1AQofssetTmp;
                            adpddataCH2ACTR = adpddataCH2AQofssetTmp;
                            adpddataCH3ACTR = adpddataCH3AQofssetTmp;
                            adpddataCH4ACTR = adpddataCH4AQofssetTmp;

                            // The first sample's Q-offset values are kept separately for the JSON,
                            // because ACTR is overwritten again in the loop.
                            adpddataCH1AQoffset = adpddataCH1AQofssetTmp;
                            adpddataCH2AQoffset = adpddataCH2AQofssetTmp;
                            adpddataCH3AQoffset = adpddataCH3AQofssetTmp;
                            adpddataCH4AQoffset = adpddataCH4AQofssetTmp;

                        }
                        else
                        {
                            // With the offset off, the first qoffset entry repeats the converted
                            // or raw channel values. Calibration below then divides these same
                            // values.
                            adpddataCH1AQoffset = adpddataCH1ACTR;
                            adpddataCH2AQoffset = adpddataCH2ACTR;
                            adpddataCH3AQoffset = adpddataCH3ACTR;
                            adpddataCH4AQoffset = adpddataCH4ACTR;
                        }
                        if (ParseM2M2headerClass.is_EfuseEnabled)
                        {
                            // Calibration uses the offset-corrected values. When the offset is
                            // disabled, these values equal the converted or raw ones.
                            adpddataCH1ACalib = adpddataCH1AQoffset / ParseM2M2headerClass.GainCalibration_A;
                            adpddataCH2ACalib = adpddataCH2AQoffset / ParseM2M2headerClass.GainCalibration_A;
                            adpddataCH3ACalib = adpddataCH3AQoffset / ParseM2M2headerClass.GainCalibration_A;
                            adpddataCH4ACalib = adpddataCH4AQoffset / ParseM2M2headerClass.GainCalibration_A;
                        }
                        break;
                    // Slot B 4CH runs the same three steps as slot A with the slot B status bits,
                    // the chB1 to chB4 offsets, the ctrB pulse count and GainCalibration_B.
                    case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_4CH_16b:
                    case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_4CH_32b:
                        if (ParseM2M2headerClass.is_UnitConversionEnabled)
                        {
                            if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, ParseM2M2headerClass.logCtrPtrStatus))
                            {
                                // Slot B reuses the same "A"-named variables; only the slot
                                // argument and the offsets differ.
                                adpddataCH1ACTRTmp = CalculateCTR.CalculateCTRParameters(adpddataCh1, CalculateCTR.ENABLED_SLOT.SLOTB);
                                adpddataCH2ACTRTmp = CalculateCTR.CalculateCTRParameters(adpddataCh2, CalculateCTR.ENABLED_SLOT.SLOTB);
                                adpddataCH3ACTRTmp = CalculateCTR.CalculateCTRParameters(adpddataCh3, CalculateCTR.ENABLED_SLOT.SLOTB);
                                adpddataCH4ACTRTmp = CalculateCTR.CalculateCTRParameters(adpddataCh4, CalculateCTR.ENABLED_SLOT.SLOTB);

                                adpddataCH1ACTR = adpddataCH1ACTRTmp;
                                adpddataCH2ACTR = adpddataCH2ACTRTmp;
                                adpddataCH3ACTR = adpddataCH3ACTRTmp;
                                adpddataCH4ACTR = adpddataCH4ACTRTmp;

                            }

                            else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, ParseM2M2headerClass.logCtrPtrStatus))
                            {
                                // In the slot B PTR branch, CTR is computed first for each channel
                                // and kept in the CTR Tmp fields, then converted to PTR.
                                adpddataCH1ACTRTmp = CalculateCTR.CalculateCTRParameters(adpddataCh1, CalculateCTR.ENABLED_SLOT.SLOTB);
                                adpddataCH2ACTRTmp = CalculateCTR.CalculateCTRParameters(adpddataCh2, CalculateCTR.ENABLED_SLOT.SLOTB);
                                adpddataCH3ACTRTmp = CalculateCTR.CalculateCTRParameters(adpddataCh3, CalculateCTR.ENABLED_SLOT.SLOTB);
                                adpddataCH4ACTRTmp = CalculateCTR.CalculateCTRParameters(adpddataCh4, CalculateCTR.ENABLED_SLOT.SLOTB);

                                adpddataCH1APTRTmp = CalculatePTR.CTR_TO_PTR_CONVERSION(adpddataCH1ACTRTmp, CalculateCTR.ENABLED_SLOT.SLOTB);
                                adpddataCH2APTRTmp = CalculatePTR.CTR_TO_PTR_CONVERSION(adpddataCH2ACTRTmp, CalculateCTR.ENABLED_SLOT.SLOTB);
                                adpddataCH3APTRTmp = CalculatePTR.CTR_TO_PTR_CONVERSION(adpddataCH3ACTRTmp, CalculateCTR.ENABLED_SLOT.SLOTB);
                                adpddataCH4APTRTmp = CalculatePTR.CTR_TO_PTR_CONVERSION(adpddataCH4ACTRTmp, CalculateCTR.ENABLED_SLOT.SLOTB);

                                adpddataCH1ACTR = adpddataCH1APTRTmp;
                                adpddataCH2ACTR = adpddataCH2APTRTmp;
                                adpddataCH3ACTR = adpddataCH3APTRTmp;
                                adpddataCH4ACTR = adpddataCH4APTRTmp;

                            }
                            else
                            {
                                // No slot B status bit is set, so the raw channel values pass
                                // through unchanged and the Tmp values stay 0.
                                adpddataCH1ACTR = adpddataCh1;
                                adpddataCH2ACTR = adpddataCh2;
                                adpddataCH3ACTR = adpddataCh3;
                                adpddataCH4ACTR = adpddataCh4;
                            }
                        }
                        else
                        {
                            adpddataCH1ACTR = adpddataCh1;
                            adpddataCH2ACTR = adpddataCh2;
                            adpddataCH3ACTR = adpddataCh3;
                            adpddataCH4ACTR = adpddataCh4;
                        }
                        // Example for channel 2: a converted 12000, a chB2QOffset of 50 and a
                        // ctrB.PulseNumber of 16 give 12000 - 800 = 11200 for qoffsetch2.
                        if (ParseM2M2headerClass.is_QoffsetEnabled)
                        {
                            adpddataCH1AQofssetTmp = adpddataCH1ACTR - ((ParseM2M2headerClass.chB1QOffset) * ParseM2M2headerClass.ctrB.PulseNumber);
                            adpddataCH2AQofssetTmp = adpddataCH2ACTR - ((ParseM2M2headerClass.chB2QOffset) * ParseM2M2headerClass.ctrB.PulseNumber);
                            adpddataCH3AQofssetTmp = adpddataCH3ACTR - ((ParseM2M2headerClass.chB3QOffset) * ParseM2M2headerClass.ctrB.PulseNumber);
                            adpddataCH4AQofssetTmp = adpddataCH4ACTR - ((ParseM2M2headerClass.chB4QOffset) * ParseM2M2headerClass.ctrB.PulseNumber);

                            adpddataCH1ACTR = adpddataCH1AQofssetTmp;
                            adpddataCH2ACTR = adpddataCH2AQofssetTmp;
                            adpddataCH3ACTR = adpddataCH3AQofssetTmp;
                            adpddataCH4ACTR = adpddataCH4AQofssetTmp;

                            adpddataCH1AQoffset = adpddataCH1AQofssetTmp;
                            adpddataCH2AQoffset = adpddataCH2AQofssetTmp;
                            adpddataCH3AQoffset = adpddataCH3AQofssetTmp;
                            adpddataCH4AQoffset = adpddataCH4AQofssetTmp;

                        }
                        else
                        {
                            // With the offset off, the first-sample qoffset values equal ACTR, and
                            // those are what calibration divides.
                            adpddataCH1AQoffset = adpddataCH1ACTR;
                            adpddataCH2AQoffset = adpddataCH2ACTR;
                            adpddataCH3AQoffset = adpddataCH3ACTR;
                            adpddataCH4AQoffset = adpddataCH4ACTR;
                        }
                        if (ParseM2M2headerClass.is_EfuseEnabled)
                        {
                            // All four channels are divided by the same slot B gain; a gain of 2
                            // turns 11200 into 5600.
                            adpddataCH1ACalib = adpddataCH1AQoffset / ParseM2M2headerClass.GainCalibration_B;
                            adpddataCH2ACalib = adpddataCH2AQoffset / ParseM2M2headerClass.GainCalibration_B;
                            adpddataCH3ACalib = adpddataCH3AQoffset / ParseM2M2headerClass.GainCalibration_B;
                            adpddataCH4ACalib = adpddataCH4AQoffset / ParseM2M2headerClass.GainCalibration_B;

                        }
                        break;

                    // Not reached for the eight known submodes, since each has a case above. An
                    // unknown submode therefore leaves every processed value at 0.
                    default: break;
                }
            }
            //===================================================================
            //===================================================================
            if (ParseM2M2headerClass.MathLogged == 1)
            {
                // Slot A samples feed the P1 values and lists, and slot B samples the P2 ones. A
                // single packet never writes both.
                if (isSlotA)
                {
                    // For the statistics lists, a processed value replaces the stats-offset value
                    // whenever conversion or the Q offset is enabled. The stats offset therefore
                    // only takes effect when it is the only adjustment turned on.
                    if ((ParseM2M2headerClass.is_QoffsetEnabled || ParseM2M2headerClass.is_UnitConversionEnabled || ParseM2M2headerClass.is_StatsOffsetEnabled))
                    {
                        if (ParseM2M2headerClass.is_StatsOffsetEnabled)
                        {
                            // The stats offset is truncated to int before it is added. SUM uses
                            // channel 1's stats offset.
                            adpddata_CH1_P1 = adpddataCh1 + (int)ParseM2M2headerClass.chA1StatsOffset;
                            adpddata_CH2_P1 = adpddataCh2 + (int)ParseM2M2headerClass.chA2StatsOffset;
                            adpddata_CH3_P1 = adpddataCh3 + (int)ParseM2M2headerClass.chA3StatsOffset;
                            adpddata_CH4_P1 = adpddataCh4 + (int)ParseM2M2headerClass.chA4StatsOffset;
                            adpddata_SUM_P1 = adpddata + (int)ParseM2M2headerClass.chA1StatsOffset;
                        }
                        // This runs after the stats-offset block, so its assignment wins when both
                        // are enabled.
                        if (ParseM2M2headerClass.is_UnitConversionEnabled || ParseM2M2headerClass.is_QoffsetEnabled)
                        {
                            adpddata_CH1_P1 = adpddataCH1ACTR;
                            adpddata_CH2_P1 = adpddataCH2ACTR;
                            adpddata_CH3_P1 = adpddataCH3ACTR;
                            adpddata_CH4_P1 = adpddataCH4ACTR;
                            // In a 4CH packet, adpddataSUMCTR is never set, and the SUM list
                            // receives zero or a value left over from earlier work in this call.
                            // In a SUM packet, the channel values are zero in the same way.
                            adpddata_SUM_P1 = adpddataSUMCTR;
                        }
                    }
                    else
                    {
                        // With no adjustment enabled, raw values are recorded. In a SUM packet the
                        // four channel values are 0, and in a 4CH packet the SUM value is 0. All
                        // five lists still grow by one per sample and stay equal in length.
                        adpddata_CH1_P1 = adpddataCh1;
                        adpddata_CH2_P1 = adpddataCh2;
                        adpddata_CH3_P1 = adpddataCh3;
                        adpddata_CH4_P1 = adpddataCh4;
                        adpddata_SUM_P1 = adpddata;
                    }
                    // Only samples that are not filtered are added, so the lists can hold fewer
                    // entries than the packets have samples.
                    if (ParseM2M2headerClass.isFilteredSamples == false)
                    {
                        adpdlist_CH1_P1.Add(adpddata_CH1_P1);
                        adpdlist_CH2_P1.Add(adpddata_CH2_P1);
                        adpdlist_CH3_P1.Add(adpddata_CH3_P1);
                        adpdlist_CH4_P1.Add(adpddata_CH4_P1);
                        adpdlist_SUM_P1.Add(adpddata_SUM_P1);
                    }
                }
                else if (isSlotB)
                {
                    // Slot B keeps the same precedence as slot A, using its own stats offsets and
                    // the P2 values and lists.
                    if ((ParseM2M2headerClass.is_QoffsetEnabled || ParseM2M2headerClass.is_UnitConversionEnabled || ParseM2M2headerClass.is_StatsOffsetEnabled))
                    {
                        if (ParseM2M2headerClass.is_StatsOffsetEnabled)
                        {
                            // If the configured offset has a fraction, the int cast drops it: 2.7
                            // adds 2, and -2.7 adds -2.
                            adpddata_CH1_P2 = adpddataCh1 + (int)ParseM2M2headerClass.chB1StatsOffset;
                            adpddata_CH2_P2 = adpddataCh2 + (int)ParseM2M2headerClass.chB2StatsOffset;
                            adpddata_CH3_P2 = adpddataCh3 + (int)ParseM2M2headerClass.chB3StatsOffset;
                            adpddata_CH4_P2 = adpddataCh4 + (int)ParseM2M2headerClass.chB4StatsOffset;
                            adpddata_SUM_P2 = adpddata + (int)ParseM2M2headerClass.chB1StatsOffset;
                        }
                        if (ParseM2M2headerClass.is_UnitConversionEnabled || ParseM2M2headerClass.is_QoffsetEnabled)
                        {
                            adpddata_CH1_P2 = adpddataCH1ACTR;
                            adpddata_CH2_P2 = adpddataCH2ACTR;
                            adpddata_CH3_P2 = adpddataCH3ACTR;
                            adpddata_CH4_P2 = adpddataCH4ACTR;
                            adpddata_SUM_P2 = adpddataSUMCTR;
                        }
                    }
                    else
                    {
                        adpddata_CH1_P2 = adpddataCh1;
                        adpddata_CH2_P2 = adpddataCh2;
                        adpddata_CH3_P2 = adpddataCh3;
                        adpddata_CH4_P2 = adpddataCh4;
                        adpddata_SUM_P2 = adpddata;
                    }
                    if (ParseM2M2headerClass.isFilteredSamples == false)
                    {
                        // All five P2 lists get their entries together, so index k in each P2 list
                        // added here belongs to the same sample.
                        adpdlist_CH1_P2.Add(adpddata_CH1_P2);
                        adpdlist_CH2_P2.Add(adpddata_CH2_P2);
                        adpdlist_CH3_P2.Add(adpddata_CH3_P2);
                        adpdlist_CH4_P2.Add(adpddata_CH4_P2);
                        adpdlist_SUM_P2.Add(adpddata_SUM_P2);
                    }
                }
            }
            //===================================================================

            while (i < packet.Payload.Length)
            {
                // The slot comes from the submode and is the same on every pass. It only decides
                // which base and previous count are updated.
                if (isSlotA)
                {
                    // The delta adds to the running tick count; adding to a uint wraps past its
                    // maximum. The restart check then sees a smaller value and advances the base
                    // by the previous count.
                    timestamp += (uint)Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]);
                    // The restart check runs for every sample, so a wrap between two samples of
                    // one packet is caught at the sample where it happens. Example: a running
                    // count of 1000 plus a delta of 250 gives 1250, which passes the check.
                    if (timestamp < DisassemblePacket.previouspsticksAdpdA)
                    {
                        DisassemblePacket.GPMDateTimeTicksAdpdA = DisassemblePacket.GPMDateTimeTicksAdpdA + DisassemblePacket.previouspsticksAdpdA;
                    }
                    // Each later sample gets its own epoch from the current base. With a
                    // FreqFactor of 32 and no restart, a delta of 320 ticks moves ts forward by
                    // 10.
                    epochtimestamp2 = (DisassemblePacket.GPMDateTimeTicksAdpdA + timestamp) / DisassemblePacket.FreqFactor;
                    // Updated for every sample, so the next comparison starts from this sample's
                    // count, whether it comes later in this packet or in the next slot A packet.
                    DisassemblePacket.previouspsticksAdpdA = timestamp;
                }
                else if (isSlotB)
                {
                    // Slot B deltas follow the same rule with the slot B base and previous count.
                    timestamp += (uint)Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]);
                    if (timestamp < DisassemblePacket.previouspsticksAdpdB)
                    {
                        DisassemblePacket.GPMDateTimeTicksAdpdB = DisassemblePacket.GPMDateTimeTicksAdpdB + DisassemblePacket.previouspsticksAdpdB;
                    }
                    epochtimestamp2 = (DisassemblePacket.GPMDateTimeTicksAdpdB + timestamp) / DisassemblePacket.FreqFactor;
                    DisassemblePacket.previouspsticksAdpdB = timestamp;
                }
                else
                {
                    // Reached only when the submode matched neither slot. Since no timestamp can
                    // be formed, the whole packet yields null.
                    return null;
                }

                // The widths here repeat the first-sample switch. Both must agree, or every later
                // read would land on the wrong bytes.
                switch (submode)
                {
                    case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_SUM_32b:
                        // The raw value stays in adpddataNext, where the conversion block that
                        // follows reads it for SUM submodes.
                        adpddataNext = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);
                        // Each later sample is queued with its own epoch. The JSON lists them
                        // after the first sample.
                        joADPDPair.Add(new ADPDPair(epochtimestamp2, adpddataNext));
                        break;
                    case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_SUM_32b:
                        adpddataNext = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);
                        joADPDPair.Add(new ADPDPair(epochtimestamp2, adpddataNext));
                        break;
                    // 16-bit SUM: two bytes per later sample, the same as for the first one.
                    case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_SUM_16b:
                        adpddataNext = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]);
                        joADPDPair.Add(new ADPDPair(epochtimestamp2, adpddataNext));
                        break;
                    case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_SUM_16b:
                        adpddataNext = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]);
                        joADPDPair.Add(new ADPDPair(epochtimestamp2, adpddataNext));
                        break;

                    // One ADPDPair holds all four raw channels together with the sample's epoch.
                    // The ppg array later reads them back as Ppg1 to Ppg4.
                    case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_4CH_32b:
                        adpddataCh1Next = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);
                        adpddataCh2Next = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);
                        adpddataCh3Next = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);
                        adpddataCh4Next = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);
                        joADPDPair.Add(new ADPDPair(epochtimestamp2, adpddataCh1Next, adpddataCh2Next, adpddataCh3Next, adpddataCh4Next));
                        break;
                    case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_4CH_32b:
                        adpddataCh1Next = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);
                        adpddataCh2Next = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);
                        adpddataCh3Next = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);
                        adpddataCh4Next = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);
                        joADPDPair.Add(new ADPDPair(epochtimestamp2, adpddataCh1Next, adpddataCh2Next, adpddataCh3Next, adpddataCh4Next));
                        break;
                    case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_4CH_16b:
                        adpddataCh1Next = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]);
                        adpddataCh2Next = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]);
                        adpddataCh3Next = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]);
                        adpddataCh4Next = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]);
                        joADPDPair.Add(new ADPDPair(epochtimestamp2, adpddataCh1Next, adpddataCh2Next, adpddataCh3Next, adpddataCh4Next));
                        break;
                    case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_4CH_16b:
                        adpddataCh1Next = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]);
                        adpddataCh2Next = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]);
                        adpddataCh3Next = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]);
                        adpddataCh4Next = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]);
                        joADPDPair.Add(new ADPDPair(epochtimestamp2, adpddataCh1Next, adpddataCh2Next, adpddataCh3Next, adpddataCh4Next));
                        break;

                    default:
                        // An unknown submode within the loop drops the whole record, not just this
                        // sample.
                        return null;
                }
                //========================Q-Offset===================================
                if (ParseM2M2headerClass.is_QoffsetEnabled || ParseM2M2headerClass.is_UnitConversionEnabled || ParseM2M2headerClass.is_EfuseEnabled)
                {
                    switch (submode)
                    {
                        // SUM slot A for a later sample: the raw value is in adpddataNext, and
                        // adpddataSUMCTR is reused as the running value.
                        case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_SUM_32b:
                        case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_SUM_16b:
                            if (ParseM2M2headerClass.is_UnitConversionEnabled)
                            {
                                if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, ParseM2M2headerClass.logCtrPtrStatus))
                                {
                                    SumCTRNext = CalculateCTR.CalculateCTRParameters(adpddataNext, CalculateCTR.ENABLED_SLOT.SLOTA);
                                    // CTR entries are added only when CTR is the chosen
                                    // conversion, and PTR entries only when PTR is chosen. So only
                                    // one of the two lists is filled per packet.
                                    joADPDCtrPair.Add(new ADPDCtrPair(SumCTRNext));
                                    // The running value is overwritten here. The first-sample JSON
                                    // entries still come from SumCTR and adpddataSUMQoffset, which
                                    // the loop never touches.
                                    adpddataSUMCTR = SumCTRNext;
                                }
                                else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, ParseM2M2headerClass.logCtrPtrStatus))
                                {
                                    // On the PTR path the CTR result is computed but only PTR is
                                    // appended, so the CTR list gets no entry for this sample.
                                    SumCTRNext = CalculateCTR.CalculateCTRParameters(adpddataNext, CalculateCTR.ENABLED_SLOT.SLOTA);
                                    SumPTRNext = CalculatePTR.CTR_TO_PTR_CONVERSION(SumCTRNext, CalculateCTR.ENABLED_SLOT.SLOTA);
                                    joADPDPtrPair.Add(new ADPDPtrPair(SumPTRNext));
                                    adpddataSUMCTR = SumPTRNext;
                                }
                                else
                                {
                                    // No slot A bit is set, so no CTR or PTR entry is added and
                                    // both lists stay empty for this packet.
                                    adpddataSUMCTR = adpddataNext;
                                }
                            }
                            else
                            {
                                // With conversion off, the raw later sample is the input of the
                                // offset step.
                                adpddataSUMCTR = adpddataNext;
                            }
                            if (ParseM2M2headerClass.is_QoffsetEnabled)
                            {
                                // Same formula as for the first sample: converted value minus
                                // QOffset * PulseNumber.
                                adpddataSUMQoffsetNext = adpddataSUMCTR - ((ParseM2M2headerClass.chA1QOffset) * ParseM2M2headerClass.ctrA.PulseNumber);
                                // Example: a running value of 5200, a chA1QOffset of 10 and 8
                                // pulses give 5200 - 80 = 5120. That value is appended, and
                                // calibration then divides it.
                                joADPDQoffsetPair.Add(new ADPDQoffsetPair(adpddataSUMQoffsetNext));
                                adpddataSUMCTR = adpddataSUMQoffsetNext;

                            }
                            else
                            {
                                // An entry is added even without the Q offset, so the qoffset
                                // array stays one entry per sample. That entry then holds the
                                // converted or raw value.
                                joADPDQoffsetPair.Add(new ADPDQoffsetPair(adpddataSUMCTR));
                            }
                            if (ParseM2M2headerClass.is_EfuseEnabled)
                            {
                                // Calibration entries are added only when the e-fuse calibration
                                // is enabled, so an empty list means calibration was off.
                                SumCalibNext = adpddataSUMCTR / ParseM2M2headerClass.GainCalibration_A;
                                joCalibDataPair.Add(new CalibDataPair(SumCalibNext));
                            }
                            break;
                        // Later slot B SUM samples follow the same list rules with the slot B
                        // bits, chB1QOffset, the ctrB pulse count and GainCalibration_B.
                        case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_SUM_32b:
                        case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_SUM_16b:
                            if (ParseM2M2headerClass.is_UnitConversionEnabled)
                            {
                                if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, ParseM2M2headerClass.logCtrPtrStatus))
                                {
                                    SumCTRNext = CalculateCTR.CalculateCTRParameters(adpddataNext, CalculateCTR.ENABLED_SLOT.SLOTB);
                                    joADPDCtrPair.Add(new ADPDCtrPair(SumCTRNext));
                                    adpddataSUMCTR = SumCTRNext;
                                }
                                else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, ParseM2M2headerClass.logCtrPtrStatus))
                                {
                                    SumCTRNext = CalculateCTR.CalculateCTRParameters(adpddataNext, CalculateCTR.ENABLED_SLOT.SLOTB);
                                    SumPTRNext = CalculatePTR.CTR_TO_PTR_CONVERSION(SumCTRNext, CalculateCTR.ENABLED_SLOT.SLOTB);
                                    joADPDPtrPair.Add(new ADPDPtrPair(SumPTRNext));
                                    adpddataSUMCTR = SumPTRNext;
                                }
                                else
                                {
                                    adpddataSUMCTR = adpddataNext;
                                }
                            }
                            else
                            {
                                adpddataSUMCTR = adpddataNext;
                            }
                            if (ParseM2M2headerClass.is_QoffsetEnabled)
                            {
                                // The slot B channel 1 offset is scaled by the slot B pulse count,
                                // as for the slot B first sample.
                                adpddataSUMQoffsetNext = adpddataSUMCTR - ((ParseM2M2headerClass.chB1QOffset) * ParseM2M2headerClass.ctrB.PulseNumber);
                                joADPDQoffsetPair.Add(new ADPDQoffsetPair(adpddataSUMQoffsetNext));
                                adpddataSUMCTR = adpddataSUMQoffsetNext;

                            }
                            else
                            {
                                // With the offset off, the appended entry holds the converted or
                                // raw value.
                                joADPDQoffsetPair.Add(new ADPDQoffsetPair(adpddataSUMCTR));
                            }
                            if (ParseM2M2headerClass.is_EfuseEnabled)
                            {
                                // The running value after the offset step is divided by the slot B
                                // gain, and the result is appended as this sample's calibsum.
                                SumCalibNext = adpddataSUMCTR / ParseM2M2headerClass.GainCalibration_B;
                                joCalibDataPair.Add(new CalibDataPair(SumCalibNext));
                            }
                            break;
                        // 4CH slot A for later samples: the raw channels are in the Next values,
                        // and ACTR is reused as the running value.
                        case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_4CH_16b:
                        case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_4CH_32b:
                            if (ParseM2M2headerClass.is_UnitConversionEnabled)
                            {
                                if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, ParseM2M2headerClass.logCtrPtrStatus))
                                {
                                    // CTR is computed per channel with the slot A parameters, the
                                    // same call as for the first sample.
                                    adpddataCH1CTRNext = CalculateCTR.CalculateCTRParameters(adpddataCh1Next, CalculateCTR.ENABLED_SLOT.SLOTA);
                                    adpddataCH2CTRNext = CalculateCTR.CalculateCTRParameters(adpddataCh2Next, CalculateCTR.ENABLED_SLOT.SLOTA);
                                    adpddataCH3CTRNext = CalculateCTR.CalculateCTRParameters(adpddataCh3Next, CalculateCTR.ENABLED_SLOT.SLOTA);
                                    adpddataCH4CTRNext = CalculateCTR.CalculateCTRParameters(adpddataCh4Next, CalculateCTR.ENABLED_SLOT.SLOTA);
                                    // One CTR entry holds all four channels of a sample.
                                    joADPDCtrPair.Add(new ADPDCtrPair(adpddataCH1CTRNext, adpddataCH2CTRNext, adpddataCH3CTRNext, adpddataCH4CTRNext));
                                    // ACTR takes the CTR values, so the offset step and the
                                    // statistics block see converted numbers.
                                    adpddataCH1ACTR = adpddataCH1CTRNext;
                                    adpddataCH2ACTR = adpddataCH2CTRNext;
                                    adpddataCH3ACTR = adpddataCH3CTRNext;
                                    adpddataCH4ACTR = adpddataCH4CTRNext;

                                }

                                else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, ParseM2M2headerClass.logCtrPtrStatus))
                                {
                                    // On the PTR path, CTR is computed but not appended; only the
                                    // PTR entry for this sample is added.
                                    adpddataCH1CTRNext = CalculateCTR.CalculateCTRParameters(adpddataCh1Next, CalculateCTR.ENABLED_SLOT.SLOTA);
                                    adpddataCH2CTRNext = CalculateCTR.CalculateCTRParameters(adpddataCh2Next, CalculateCTR.ENABLED_SLOT.SLOTA);
                                    adpddataCH3CTRNext = CalculateCTR.CalculateCTRParameters(adpddataCh3Next, CalculateCTR.ENABLED_SLOT.SLOTA);
                                    adpddataCH4CTRNext = CalculateCTR.CalculateCTRParameters(adpddataCh4Next, CalculateCTR.ENABLED_SLOT.SLOTA);

                                    adpddataCH1PTRNext = CalculatePTR.CTR_TO_PTR_CONVERSION(adpddataCH1CTRNext, CalculateCTR.ENABLED_SLOT.SLOTA);
                                    adpddataCH2PTRNext = CalculatePTR.CTR_TO_PTR_CONVERSION(adpddataCH2CTRNext, CalculateCTR.ENABLED_SLOT.SLOTA);
                                    adpddataCH3PTRNext = CalculatePTR.CTR_TO_PTR_CONVERSION(adpddataCH3CTRNext, CalculateCTR.ENABLED_SLOT.SLOTA);
                                    adpddataCH4PTRNext = CalculatePTR.CTR_TO_PTR_CONVERSION(adpddataCH4CTRNext, CalculateCTR.ENABLED_SLOT.SLOTA);
                                    joADPDPtrPair.Add(new ADPDPtrPair(adpddataCH1PTRNext, adpddataCH2PTRNext, adpddataCH3PTRNext, adpddataCH4PTRNext));

                                    adpddataCH1ACTR = adpddataCH1PTRNext;
                                    adpddataCH2ACTR = adpddataCH2PTRNext;
                                    adpddataCH3ACTR = adpddataCH3PTRNext;
                                    adpddataCH4ACTR = adpddataCH4PTRNext;

                                }
                                else
                                {
                                    // No slot A bit is set, so raw channel values pass through and
                                    // neither the CTR list nor the PTR list grows.
                                    adpddataCH1ACTR = adpddataCh1Next;
                                    adpddataCH2ACTR = adpddataCh2Next;
                                    adpddataCH3ACTR = adpddataCh3Next;
                                    adpddataCH4ACTR = adpddataCh4Next;
                                }
                            }
                            else
                            {
                                // With conversion off, the raw channel values are the input of the
                                // offset step.
                                adpddataCH1ACTR = adpddataCh1Next;
                                adpddataCH2ACTR = adpddataCh2Next;
                                adpddataCH3ACTR = adpddataCh3Next;
                                adpddataCH4ACTR = adpddataCh4Next;

                            }
                            if (ParseM2M2headerClass.is_QoffsetEnabled)
                            {
                                // Per-channel offsets are scaled by the slot A pulse count.
                                // Example: an ACTR of 9000, a chA3QOffset of 20 and 4 pulses give
                                // 8920 for channel 3.
                                adpddataCH1QoffsetNext = adpddataCH1ACTR - ((ParseM2M2headerClass.chA1QOffset) * ParseM2M2headerClass.ctrA.PulseNumber);
                                adpddataCH2QoffsetNext = adpddataCH2ACTR - ((ParseM2M2headerClass.chA2QOffset) * ParseM2M2headerClass.ctrA.PulseNumber);
                                adpddataCH3QoffsetNext = adpddataCH3ACTR - ((ParseM2M2headerClass.chA3QOffset) * ParseM2M2headerClass.ctrA.PulseNumber);
                                adpddataCH4QoffsetNext = adpddataCH4ACTR - ((ParseM2M2headerClass.chA4QOffset) * ParseM2M2headerClass.ctrA.PulseNumber);

                                // Unlike the first sample, these values are written straight into
                                // the per-sample list rather than into separate first-sample
                                // fields.
                                joADPDQoffsetPair.Add(new ADPDQoffsetPair(adpddataCH1QoffsetNext, adpddataCH2QoffsetNext, adpddataCH3QoffsetNext, adpddataCH4QoffsetNext));

                                // The offset results become the running values, which calibration
                                // and the statistics lists then use.
                                adpddataCH1ACTR = adpddataCH1QoffsetNext;
                                adpddataCH2ACTR = adpddataCH2QoffsetNext;
                                adpddataCH3ACTR = adpddataCH3QoffsetNext;
                                adpddataCH4ACTR = adpddataCH4QoffsetNext;
                            }
                            else
                            {
                                // Keeps one qoffset entry per sample, even with the offset
                                // disabled.
                                joADPDQoffsetPair.Add(new ADPDQoffsetPair(adpddataCH1ACTR, adpddataCH2ACTR, adpddataCH3ACTR, adpddataCH4ACTR));
                            }

                            if (ParseM2M2headerClass.is_EfuseEnabled)
                            {
                                // Divides the value left after the conversion and offset steps.
                                adpddataCH1CalibNext = adpddataCH1ACTR / ParseM2M2headerClass.GainCalibration_A;
                                adpddataCH2CalibNext = adpddataCH2ACTR / ParseM2M2headerClass.GainCalibration_A;
                                adpddataCH3CalibNext = adpddataCH3ACTR / ParseM2M2headerClass.GainCalibration_A;
                                adpddataCH4CalibNext = adpddataCH4ACTR / ParseM2M2headerClass.GainCalibration_A;

                                // One calib entry holds the four channel results of one sample,
                                // placed in the CalibData array after the first-sample entry.
                                joCalibDataPair.Add(new CalibDataPair(adpddataCH1CalibNext, adpddataCH2CalibNext, adpddataCH3CalibNext, adpddataCH4CalibNext));
                            }
                            break;
                        // Later slot B 4CH samples use the same structure as slot A, with the slot
                        // B bits, the chB1 to chB4 offsets, the ctrB pulse count and
                        // GainCalibration_B.
                        case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_4CH_16b:
                        case RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t.RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_4CH_32b:
                            if (ParseM2M2headerClass.is_UnitConversionEnabled)
                            {
                                if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, ParseM2M2headerClass.logCtrPtrStatus))
                                {
                                    // The slot argument selects the slot B parameters for every
                                    // channel's CTR.
                                    adpddataCH1CTRNext = CalculateCTR.CalculateCTRParameters(adpddataCh1Next, CalculateCTR.ENABLED_SLOT.SLOTB);
                                    adpddataCH2CTRNext = CalculateCTR.CalculateCTRParameters(adpddataCh2Next, CalculateCTR.ENABLED_SLOT.SLOTB);
                                    adpddataCH3CTRNext = CalculateCTR.CalculateCTRParameters(adpddataCh3Next, CalculateCTR.ENABLED_SLOT.SLOTB);
                                    adpddataCH4CTRNext = CalculateCTR.CalculateCTRParameters(adpddataCh4Next, CalculateCTR.ENABLED_SLOT.SLOTB);
                                    joADPDCtrPair.Add(new ADPDCtrPair(adpddataCH1CTRNext, adpddataCH2CTRNext, adpddataCH3CTRNext, adpddataCH4CTRNext));
                                    adpddataCH1ACTR = adpddataCH1CTRNext;
                                    adpddataCH2ACTR = adpddataCH2CTRNext;
                                    adpddataCH3ACTR = adpddataCH3CTRNext;
                                    adpddataCH4ACTR = adpddataCH4CTRNext;

                                }

                                else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, ParseM2M2headerClass.logCtrPtrStatus))
                                {
                                    adpddataCH1CTRNext = CalculateCTR.CalculateCTRParameters(adpddataCh1Next, CalculateCTR.ENABLED_SLOT.SLOTB);
                                    adpddataCH2CTRNext = CalculateCTR.CalculateCTRParameters(adpddataCh2Next, CalculateCTR.ENABLED_SLOT.SLOTB);
                                    adpddataCH3CTRNext = CalculateCTR.CalculateCTRParameters(adpddataCh3Next, CalculateCTR.ENABLED_SLOT.SLOTB);
                                    adpddataCH4CTRNext = CalculateCTR.CalculateCTRParameters(adpddataCh4Next, CalculateCTR.ENABLED_SLOT.SLOTB);

                                    adpddataCH1PTRNext = CalculatePTR.CTR_TO_PTR_CONVERSION(adpddataCH1CTRNext, CalculateCTR.ENABLED_SLOT.SLOTB);
                                    adpddataCH2PTRNext = CalculatePTR.CTR_TO_PTR_CONVERSION(adpddataCH2CTRNext, CalculateCTR.ENABLED_SLOT.SLOTB);
                                    adpddataCH3PTRNext = CalculatePTR.CTR_TO_PTR_CONVERSION(adpddataCH3CTRNext, CalculateCTR.ENABLED_SLOT.SLOTB);
                                    adpddataCH4PTRNext = CalculatePTR.CTR_TO_PTR_CONVERSION(adpddataCH4CTRNext, CalculateCTR.ENABLED_SLOT.SLOTB);
                                    // Only the PTR values are appended; the intermediate CTR
                                    // values are not kept in any list.
                                    joADPDPtrPair.Add(new ADPDPtrPair(adpddataCH1PTRNext, adpddataCH2PTRNext, adpddataCH3PTRNext, adpddataCH4PTRNext));

                                    adpddataCH1ACTR = adpddataCH1PTRNext;
                                    adpddataCH2ACTR = adpddataCH2PTRNext;
                                    adpddataCH3ACTR = adpddataCH3PTRNext;
                                    adpddataCH4ACTR = adpddataCH4PTRNext;

                                }
                                else
                                {
                                    // No slot B bit is set, so the raw values pass through
                                    // unchanged.
                                    adpddataCH1ACTR = adpddataCh1Next;
                                    adpddataCH2ACTR = adpddataCh2Next;
                                    adpddataCH3ACTR = adpddataCh3Next;
                                    adpddataCH4ACTR = adpddataCh4Next;
                                }
                            }
                            else
                            {
                                adpddataCH1ACTR = adpddataCh1Next;
                                adpddataCH2ACTR = adpddataCh2Next;
                                adpddataCH3ACTR = adpddataCh3Next;
                                adpddataCH4ACTR = adpddataCh4Next;

                            }
                            // Each slot B channel subtracts its own offset, scaled by the slot B
                            // pulse count.
                            if (ParseM2M2headerClass.is_QoffsetEnabled)
                            {
                                adpddataCH1QoffsetNext = adpddataCH1ACTR - ((ParseM2M2headerClass.chB1QOffset) * ParseM2M2headerClass.ctrB.PulseNumber);
                                adpddataCH2QoffsetNext = adpddataCH2ACTR - ((ParseM2M2headerClass.chB2QOffset) * ParseM2M2headerClass.ctrB.PulseNumber);
                                adpddataCH3QoffsetNext = adpddataCH3ACTR - ((ParseM2M2headerClass.chB3QOffset) * ParseM2M2headerClass.ctrB.PulseNumber);
                                adpddataCH4QoffsetNext = adpddataCH4ACTR - ((ParseM2M2headerClass.chB4QOffset) * ParseM2M2headerClass.ctrB.PulseNumber);

                                // One entry per later sample keeps the qoffset list the same
                                // length as the list of ADPDPairs.
                                joADPDQoffsetPair.Add(new ADPDQoffsetPair(adpddataCH1QoffsetNext, adpddataCH2QoffsetNext, adpddataCH3QoffsetNext, adpddataCH4QoffsetNext));

                                adpddataCH1ACTR = adpddataCH1QoffsetNext;
                                adpddataCH2ACTR = adpddataCH2QoffsetNext;
                                adpddataCH3ACTR = adpddataCH3QoffsetNext;
                                adpddataCH4ACTR = adpddataCH4QoffsetNext;
                            }
                            else
                            {
                                // With the offset off, the running values are appended unchanged.
                                joADPDQoffsetPair.Add(new ADPDQoffsetPair(adpddataCH1ACTR, adpddataCH2ACTR, adpddataCH3ACTR, adpddataCH4ACTR));
                            }

                            if (ParseM2M2headerClass.is_EfuseEnabled)
                            {
                                // Calibration divides the offset-corrected running values by the
                                // slot B gain.
                                adpddataCH1CalibNext = adpddataCH1ACTR / ParseM2M2headerClass.GainCalibration_B;
                                adpddataCH2CalibNext = adpddataCH2ACTR / ParseM2M2headerClass.GainCalibration_B;
                                adpddataCH3CalibNext = adpddataCH3ACTR / ParseM2M2headerClass.GainCalibration_B;
                                adpddataCH4CalibNext = adpddataCH4ACTR / ParseM2M2headerClass.GainCalibration_B;

                                // Appended once per later sample, and only on this calibration
                                // path.
                                joCalibDataPair.Add(new CalibDataPair(adpddataCH1CalibNext, adpddataCH2CalibNext, adpddataCH3CalibNext, adpddataCH4CalibNext));
                            }
                            break;

                        // Unknown submodes never get here, because the read switch above has
                        // already returned null.
                        default: break;
                    }
                }
                //===================================================================


                //===================================================================
                if (ParseM2M2headerClass.MathLogged == 1)
                {
                    // Later slot A samples go to the P1 values and lists.
                    if (isSlotA)
                    {
                        if ((ParseM2M2headerClass.is_QoffsetEnabled || ParseM2M2headerClass.is_UnitConversionEnabled || ParseM2M2headerClass.is_StatsOffsetEnabled))
                        {
                            if (ParseM2M2headerClass.is_StatsOffsetEnabled)
                            {
                                // Same precedence as for the first sample: a processed value
                                // overwrites the stats-offset value when conversion or the Q
                                // offset is enabled.
                                adpddata_CH1_P1 = adpddataCh1Next + ParseM2M2headerClass.chA1StatsOffset;
                                adpddata_CH2_P1 = adpddataCh2Next + ParseM2M2headerClass.chA2StatsOffset;
                                adpddata_CH3_P1 = adpddataCh3Next + ParseM2M2headerClass.chA3StatsOffset;
                                adpddata_CH4_P1 = adpddataCh4Next + ParseM2M2headerClass.chA4StatsOffset;
                                adpddata_SUM_P1 = adpddataNext + ParseM2M2headerClass.chA1StatsOffset;
                            }
                            if (ParseM2M2headerClass.is_UnitConversionEnabled || ParseM2M2headerClass.is_QoffsetEnabled)
                            {
                                adpddata_CH1_P1 = adpddataCH1ACTR;
                                adpddata_CH2_P1 = adpddataCH2ACTR;
                                adpddata_CH3_P1 = adpddataCH3ACTR;
                                adpddata_CH4_P1 = adpddataCH4ACTR;
                                adpddata_SUM_P1 = adpddataSUMCTR;
                            }
                        }
                        else
                        {
                            // With no adjustment enabled, the raw Next values are recorded. The
                            // ones that belong to the other layout stay 0, since the loop never
                            // writes them.
                            adpddata_CH1_P1 = adpddataCh1Next;
                            adpddata_CH2_P1 = adpddataCh2Next;
                            adpddata_CH3_P1 = adpddataCh3Next;
                            adpddata_CH4_P1 = adpddataCh4Next;
                            adpddata_SUM_P1 = adpddataNext;
                        }
                        // The filtered flag is taken from the first sample's epoch, so every
                        // sample in the packet is kept or dropped together.
                        if (ParseM2M2headerClass.isFilteredSamples == false)
                        {
                            adpdlist_CH1_P1.Add(adpddata_CH1_P1);
                            adpdlist_CH2_P1.Add(adpddata_CH2_P1);
                            adpdlist_CH3_P1.Add(adpddata_CH3_P1);
                            adpdlist_CH4_P1.Add(adpddata_CH4_P1);
                            adpdlist_SUM_P1.Add(adpddata_SUM_P1);
                        }
                    }
                    else if (isSlotB)
                    {
                        // Later slot B samples follow the same precedence, writing the P2 values
                        // and lists.
                        if ((ParseM2M2headerClass.is_QoffsetEnabled || ParseM2M2headerClass.is_UnitConversionEnabled || ParseM2M2headerClass.is_StatsOffsetEnabled))
                        {
                            if (ParseM2M2headerClass.is_StatsOffsetEnabled)
                            {
                                adpddata_CH1_P2 = adpddataCh1Next + ParseM2M2headerClass.chB1StatsOffset;
                                adpddata_CH2_P2 = adpddataCh2Next + ParseM2M2headerClass.chB2StatsOffset;
                                adpddata_CH3_P2 = adpddataCh3Next + ParseM2M2headerClass.chB3StatsOffset;
                                adpddata_CH4_P2 = adpddataCh4Next + ParseM2M2headerClass.chB4StatsOffset;
                                adpddata_SUM_P2 = adpddataNext + ParseM2M2headerClass.chB1StatsOffset;
                            }
                            if (ParseM2M2headerClass.is_UnitConversionEnabled || ParseM2M2headerClass.is_QoffsetEnabled)
                            {
                                adpddata_CH1_P2 = adpddataCH1ACTR;
                                adpddata_CH2_P2 = adpddataCH2ACTR;
                                adpddata_CH3_P2 = adpddataCH3ACTR;
                                adpddata_CH4_P2 = adpddataCH4ACTR;
                                adpddata_SUM_P2 = adpddataSUMCTR;
                            }
                        }
                        else
                        {
                            adpddata_CH1_P2 = adpddataCh1Next;
                            adpddata_CH2_P2 = adpddataCh2Next;
                            adpddata_CH3_P2 = adpddataCh3Next;
                            adpddata_CH4_P2 = adpddataCh4Next;
                            adpddata_SUM_P2 = adpddataNext;
                        }
                        if (ParseM2M2headerClass.isFilteredSamples == false)
                        {
                            // These entries are added together with the other P2 lists, and only
                            // when the first sample's epoch was not filtered.
                            adpdlist_CH1_P2.Add(adpddata_CH1_P2);
                            adpdlist_CH2_P2.Add(adpddata_CH2_P2);
                            adpdlist_CH3_P2.Add(adpddata_CH3_P2);
                            adpdlist_CH4_P2.Add(adpddata_CH4_P2);
                            adpdlist_SUM_P2.Add(adpddata_SUM_P2);
                        }
                    }
                }
                //===================================================================

            }
            // is4Ch marks the SUM submodes. The SUM JSON layout uses the "adpdsum", "qoffsetsum",
            // "ctrsum", "ptrsum" and "calibsum" keys.
            if (is4Ch == true)
            {
                // Any exception while building the record is written to the console, and null is
                // returned for this packet.
                try
                {
                    // Entered only when the Q offset and conversion are both on and at least one
                    // of the four CTR/PTR status bits is set. Any of the four bits counts,
                    // whichever slot the packet came from.
                    if (ParseM2M2headerClass.is_QoffsetEnabled && ParseM2M2headerClass.is_UnitConversionEnabled && (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, ParseM2M2headerClass.logCtrPtrStatus) || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, ParseM2M2headerClass.logCtrPtrStatus) || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, ParseM2M2headerClass.logCtrPtrStatus) || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, ParseM2M2headerClass.logCtrPtrStatus)))
                    {
                        // Here && binds tighter than ||. The CTR_A bit alone is enough, but the
                        // CTR_B bit also needs one of the PTR bits before both CTR and PTR arrays
                        // are written.
                        if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, ParseM2M2headerClass.logCtrPtrStatus) || (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, ParseM2M2headerClass.logCtrPtrStatus) && (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, ParseM2M2headerClass.logCtrPtrStatus) || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, ParseM2M2headerClass.logCtrPtrStatus))))
                        {
                            // With calibration on, the CalibData array is added as the last
                            // property. Otherwise the same record is built without it.
                            if (ParseM2M2headerClass.is_EfuseEnabled)
                            {
                                // Array layout: a seqno-only object first, then the first sample,
                                // then the samples from the loop. Each derived array starts with
                                // the first sample's value, followed by its per-sample list.
                                joAdpddata = new JObject(new JProperty("ADPDAppStream", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD), new JProperty("Info", info),
                               new JProperty("ppg", new JArray(
                                   new JObject(
                                    new JProperty("seqno", packet.Seqno.ToString())),
                                   new JObject(new JProperty("ts", epochtimestamp), new JProperty("adpdsum", adpddata)),
                                   joADPDPair.Select(l => new JObject(new JProperty("ts", l.Timestamp), new JProperty("adpdsum", l.Ppg)))
                                   )),
                                new JProperty("qoffset", new JArray(
                                  new JObject(new JProperty("qoffsetsum", adpddataSUMQoffset)),
                                  joADPDQoffsetPair.Select(l => new JObject(new JProperty("qoffsetsum", l.QOffsetSum)))
                                  )),
                               new JProperty("CTR", new JArray(
                                       new JObject(new JProperty("ctrsum", SumCTR)),
                                       joADPDCtrPair.Select(l => new JObject(new JProperty("ctrsum", l.CtrSum)))
                                       )),
                                new JProperty("PTR", new JArray(
                                      new JObject(new JProperty("ptrsum", SumPTR)),
                                      joADPDPtrPair.Select(l => new JObject(new JProperty("ptrsum", l.PtrSum)))
                                      ))
                            ,
                                               new JProperty("CalibData", new JArray(
                                      new JObject(new JProperty("calibsum", SumCalib)),
                                      joCalibDataPair.Select(l => new JObject(new JProperty("calibsum", l.CalibSum)))
                                      ))
                               )));
                            }
                            else
                            {
                                // Calibration is off here, so the calib list is empty and
                                // CalibData is left out instead of being written with only a zero
                                // first entry.
                                joAdpddata = new JObject(new JProperty("ADPDAppStream", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD), new JProperty("Info", info),
                               new JProperty("ppg", new JArray(
                                   new JObject(
                                    new JProperty("seqno", packet.Seqno.ToString())),
                                   new JObject(new JProperty("ts", epochtimestamp), new JProperty("adpdsum", adpddata)),
                                   joADPDPair.Select(l => new JObject(new JProperty("ts", l.Timestamp), new JProperty("adpdsum", l.Ppg)))
                                   )),
                               new JProperty("qoffset", new JArray(
                                  new JObject(new JProperty("qoffsetsum", adpddataSUMQoffset)),
                                  joADPDQoffsetPair.Select(l => new JObject(new JProperty("qoffsetsum", l.QOffsetSum)))
                                  )),
                               new JProperty("CTR", new JArray(
                                       new JObject(new JProperty("ctrsum", SumCTR)),
                                       joADPDCtrPair.Select(l => new JObject(new JProperty("ctrsum", l.CtrSum)))
                                       )),
                                new JProperty("PTR", new JArray(
                                      new JObject(new JProperty("ptrsum", SumPTR)),
                                      joADPDPtrPair.Select(l => new JObject(new JProperty("ptrsum", l.PtrSum)))
                                      ))
                            )));
                            }
                        }
                        else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, ParseM2M2headerClass.logCtrPtrStatus) || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, ParseM2M2headerClass.logCtrPtrStatus))
                        {
                            // Reached when CTR_A is off, CTR_B is on and no PTR bit is set, since
                            // every other CTR combination took the branch above. Only the CTR
                            // array is written, plus CalibData with calibration on.
                            if (ParseM2M2headerClass.is_EfuseEnabled)
                            {
                                // The first ctrsum entry is SumCTR, which stays 0 when the
                                // packet's own slot bit was not the one that is set.
                                joAdpddata = new JObject(new JProperty("ADPDAppStream", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD), new JProperty("Info", info),
                               new JProperty("ppg", new JArray(
                                   new JObject(
                                    new JProperty("seqno", packet.Seqno.ToString())),
                                   new JObject(new JProperty("ts", epochtimestamp), new JProperty("adpdsum", adpddata)),
                                   joADPDPair.Select(l => new JObject(new JProperty("ts", l.Timestamp), new JProperty("adpdsum", l.Ppg)))
                                   )),
                               new JProperty("qoffset", new JArray(
                                  new JObject(new JProperty("qoffsetsum", adpddataSUMQoffset)),
                                  joADPDQoffsetPair.Select(l => new JObject(new JProperty("qoffsetsum", l.QOffsetSum)))
                                  )),
                               new JProperty("CTR", new JArray(
                                       new JObject(new JProperty("ctrsum", SumCTR)),
                                       joADPDCtrPair.Select(l => new JObject(new JProperty("ctrsum", l.CtrSum)))
                                       )),
                                              new JProperty("CalibData", new JArray(
                                      new JObject(new JProperty("calibsum", SumCalib)),
                                      joCalibDataPair.Select(l => new JObject(new JProperty("calibsum", l.CalibSum)))
                                      ))
                               )));
                            }
                            else
                            {
                                // Without calibration, only the ppg, qoffset and CTR arrays are
                                // written.
                                joAdpddata = new JObject(new JProperty("ADPDAppStream", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD), new JProperty("Info", info),
                               new JProperty("ppg", new JArray(
                                   new JObject(
                                    new JProperty("seqno", packet.Seqno.ToString())),
                                   new JObject(new JProperty("ts", epochtimestamp), new JProperty("adpdsum", adpddata)),
                                   joADPDPair.Select(l => new JObject(new JProperty("ts", l.Timestamp), new JProperty("adpdsum", l.Ppg)))
                                   )),
                               new JProperty("qoffset", new JArray(
                                  new JObject(new JProperty("qoffsetsum", adpddataSUMQoffset)),
                                  joADPDQoffsetPair.Select(l => new JObject(new JProperty("qoffsetsum", l.QOffsetSum)))
                                  )),
                               new JProperty("CTR", new JArray(
                                       new JObject(new JProperty("ctrsum", SumCTR)),
                                       joADPDCtrPair.Select(l => new JObject(new JProperty("ctrsum", l.CtrSum)))
                                       ))
                            )));
                            }
                        }
                        else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, ParseM2M2headerClass.logCtrPtrStatus) || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, ParseM2M2headerClass.logCtrPtrStatus))
                        {
                            // Reached only when no CTR bit is set and a PTR bit is, so the record
                            // carries PTR but no CTR array.
                            if (ParseM2M2headerClass.is_EfuseEnabled)
                            {
                                // SumPTR is assigned only when the packet's own slot PTR bit chose
                                // the conversion; otherwise the first ptrsum entry is 0.
                                joAdpddata = new JObject(new JProperty("ADPDAppStream", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD), new JProperty("Info", info),
                               new JProperty("ppg", new JArray(
                                   new JObject(
                                    new JProperty("seqno", packet.Seqno.ToString())),
                                   new JObject(new JProperty("ts", epochtimestamp), new JProperty("adpdsum", adpddata)),
                                   joADPDPair.Select(l => new JObject(new JProperty("ts", l.Timestamp), new JProperty("adpdsum", l.Ppg)))
                                   )),
                               new JProperty("qoffset", new JArray(
                                  new JObject(new JProperty("qoffsetsum", adpddataSUMQoffset)),
                                  joADPDQoffsetPair.Select(l => new JObject(new JProperty("qoffsetsum", l.QOffsetSum)))
                                  )),
                               new JProperty("PTR", new JArray(
                                       new JObject(new JProperty("ptrsum", SumPTR)),
                                       joADPDPtrPair.Select(l => new JObject(new JProperty("ptrsum", l.PtrSum)))
                                       )),
                                              new JProperty("CalibData", new JArray(
                                      new JObject(new JProperty("calibsum", SumCalib)),
                                      joCalibDataPair.Select(l => new JObject(new JProperty("calibsum", l.CalibSum)))
                                      ))
                               )));
                            }
                            else
                            {
                                // PTR-only layout without calibration: ppg, qoffset and PTR.
                                joAdpddata = new JObject(new JProperty("ADPDAppStream", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD), new JProperty("Info", info),
                               new JProperty("ppg", new JArray(
                                   new JObject(
                                    new JProperty("seqno", packet.Seqno.ToString())),
                                   new JObject(new JProperty("ts", epochtimestamp), new JProperty("adpdsum", adpddata)),
                                   joADPDPair.Select(l => new JObject(new JProperty("ts", l.Timestamp), new JProperty("adpdsum", l.Ppg)))
                                   )),
                               new JProperty("qoffset", new JArray(
                                  new JObject(new JProperty("qoffsetsum", adpddataSUMQoffset)),
                                  joADPDQoffsetPair.Select(l => new JObject(new JProperty("qoffsetsum", l.QOffsetSum)))
                                  )),
                               new JProperty("PTR", new JArray(
                                       new JObject(new JProperty("ptrsum", SumPTR)),
                                       joADPDPtrPair.Select(l => new JObject(new JProperty("ptrsum", l.PtrSum)))
                                       ))
                            )));
                            }
                        }
                    }
                    else if (ParseM2M2headerClass.is_QoffsetEnabled)    //--Q-0ffset--//
                    {
                        // Reached when the Q offset is on but the branch above was not taken:
                        // either conversion is off, or it is on with no status bit set. In both
                        // cases no CTR or PTR array is written.
                        if (ParseM2M2headerClass.is_EfuseEnabled)
                        {
                            // The first qoffsetsum entry is the first sample's offset-corrected
                            // value. With the offset on, the per-sample list holds one entry per
                            // later sample.
                            joAdpddata = new JObject(new JProperty("ADPDAppStream", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD), new JProperty("Info", info),
                             new JProperty("ppg", new JArray(
                                 new JObject(
                                  new JProperty("seqno", packet.Seqno.ToString())),
                                 new JObject(new JProperty("ts", epochtimestamp), new JProperty("adpdsum", adpddata)),
                                 joADPDPair.Select(l => new JObject(new JProperty("ts", l.Timestamp), new JProperty("adpdsum", l.Ppg)))
                                 )),
                             new JProperty("qoffset", new JArray(
                                new JObject(new JProperty("qoffsetsum", adpddataSUMQoffset)),
                                joADPDQoffsetPair.Select(l => new JObject(new JProperty("qoffsetsum", l.QOffsetSum)))
                                )),
                                            new JProperty("CalibData", new JArray(
                                    new JObject(new JProperty("calibsum", SumCalib)),
                                    joCalibDataPair.Select(l => new JObject(new JProperty("calibsum", l.CalibSum)))
                                    ))
                             )));
                        }
                        else
                        {
                            // Q offset without calibration, so only the ppg and qoffset arrays are
                            // written.
                            joAdpddata = new JObject(new JProperty("ADPDAppStream", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD), new JProperty("Info", info),
                             new JProperty("ppg", new JArray(
                                 new JObject(
                                  new JProperty("seqno", packet.Seqno.ToString())),
                                 new JObject(new JProperty("ts", epochtimestamp), new JProperty("adpdsum", adpddata)),
                                 joADPDPair.Select(l => new JObject(new JProperty("ts", l.Timestamp), new JProperty("adpdsum", l.Ppg)))
                                 )),
                             new JProperty("qoffset", new JArray(
                                new JObject(new JProperty("qoffsetsum", adpddataSUMQoffset)),
                                joADPDQoffsetPair.Select(l => new JObject(new JProperty("qoffsetsum", l.QOffsetSum)))
                                )))));
                        }

                    }
                    else if (ParseM2M2headerClass.is_UnitConversionEnabled && (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, ParseM2M2headerClass.logCtrPtrStatus) || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, ParseM2M2headerClass.logCtrPtrStatus) || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, ParseM2M2headerClass.logCtrPtrStatus) || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, ParseM2M2headerClass.logCtrPtrStatus)))     // --UnitConversion--//
                    {
                        // Reached with conversion on and the Q offset off. The same precedence as
                        // above chooses between writing both CTR and PTR, CTR alone, or PTR alone.
                        if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, ParseM2M2headerClass.logCtrPtrStatus) || (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, ParseM2M2headerClass.logCtrPtrStatus) && (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, ParseM2M2headerClass.logCtrPtrStatus) || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, ParseM2M2headerClass.logCtrPtrStatus))))
                        {
                            // Calibration adds CalibData after the CTR and PTR arrays.
                            if (ParseM2M2headerClass.is_EfuseEnabled)
                            {
                                // Without the offset step, calibsum divides the converted value
                                // directly.
                                joAdpddata = new JObject(new JProperty("ADPDAppStream", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD), new JProperty("Info", info),
                             new JProperty("ppg", new JArray(
                                 new JObject(
                                  new JProperty("seqno", packet.Seqno.ToString())),
                                 new JObject(new JProperty("ts", epochtimestamp), new JProperty("adpdsum", adpddata)),
                                 joADPDPair.Select(l => new JObject(new JProperty("ts", l.Timestamp), new JProperty("adpdsum", l.Ppg)))
                                 )),
                             new JProperty("CTR", new JArray(
                                     new JObject(new JProperty("ctrsum", SumCTR)),
                                     joADPDCtrPair.Select(l => new JObject(new JProperty("ctrsum", l.CtrSum)))
                                     )),
                              new JProperty("PTR", new JArray(
                                    new JObject(new JProperty("ptrsum", SumPTR)),
                                    joADPDPtrPair.Select(l => new JObject(new JProperty("ptrsum", l.PtrSum)))
                                    )),
                                              new JProperty("CalibData", new JArray(
                                      new JObject(new JProperty("calibsum", SumCalib)),
                                      joCalibDataPair.Select(l => new JObject(new JProperty("calibsum", l.CalibSum)))
                                      ))
                             )));
                            }
                            else
                            {
                                // Both the CTR and PTR arrays are written, without calibration.
                                joAdpddata = new JObject(new JProperty("ADPDAppStream", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD), new JProperty("Info", info),
                             new JProperty("ppg", new JArray(
                                 new JObject(
                                  new JProperty("seqno", packet.Seqno.ToString())),
                                 new JObject(new JProperty("ts", epochtimestamp), new JProperty("adpdsum", adpddata)),
                                 joADPDPair.Select(l => new JObject(new JProperty("ts", l.Timestamp), new JProperty("adpdsum", l.Ppg)))
                                 )),
                             new JProperty("CTR", new JArray(
                                     new JObject(new JProperty("ctrsum", SumCTR)),
                                     joADPDCtrPair.Select(l => new JObject(new JProperty("ctrsum", l.CtrSum)))
                                     )),
                              new JProperty("PTR", new JArray(
                                    new JObject(new JProperty("ptrsum", SumPTR)),
                                    joADPDPtrPair.Select(l => new JObject(new JProperty("ptrsum", l.PtrSum)))
                                    )))));
                            }
                        }
                        else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, ParseM2M2headerClass.logCtrPtrStatus) || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, ParseM2M2headerClass.logCtrPtrStatus))
                        {
                            // The CTR_B bit without any PTR bit gives only the CTR array, plus
                            // CalibData when calibration is on.
                            if (ParseM2M2headerClass.is_EfuseEnabled)
                            {
                                joAdpddata = new JObject(new JProperty("ADPDAppStream", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD), new JProperty("Info", info),
                             new JProperty("ppg", new JArray(
                                 new JObject(
                                  new JProperty("seqno", packet.Seqno.ToString())),
                                 new JObject(new JProperty("ts", epochtimestamp), new JProperty("adpdsum", adpddata)),
                                 joADPDPair.Select(l => new JObject(new JProperty("ts", l.Timestamp), new JProperty("adpdsum", l.Ppg)))
                                 )),
                             new JProperty("CTR", new JArray(
                                     new JObject(new JProperty("ctrsum", SumCTR)),
                                     joADPDCtrPair.Select(l => new JObject(new JProperty("ctrsum", l.CtrSum)))
                                     )),
                                              new JProperty("CalibData", new JArray(
                                      new JObject(new JProperty("calibsum", SumCalib)),
                                      joCalibDataPair.Select(l => new JObject(new JProperty("calibsum", l.CalibSum)))
                                      ))
                             )));
                            }
                            else
                            {
                                joAdpddata = new JObject(new JProperty("ADPDAppStream", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD), new JProperty("Info", info),
                             new JProperty("ppg", new JArray(
                                 new JObject(
                                  new JProperty("seqno", packet.Seqno.ToString())),
                                 new JObject(new JProperty("ts", epochtimestamp), new JProperty("adpdsum", adpddata)),
                                 joADPDPair.Select(l => new JObject(new JProperty("ts", l.Timestamp), new JProperty("adpdsum", l.Ppg)))
                                 )),
                             new JProperty("CTR", new JArray(
                                     new JObject(new JProperty("ctrsum", SumCTR)),
                                     joADPDCtrPair.Select(l => new JObject(new JProperty("ctrsum", l.CtrSum)))
                                     )))));
                            }

                        }
                        else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, ParseM2M2headerClass.logCtrPtrStatus) || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, ParseM2M2headerClass.logCtrPtrStatus))
                        {
                            // PTR bits only: the PTR array, plus CalibData when calibration is on.
                            if (ParseM2M2headerClass.is_EfuseEnabled)
                            {
                                joAdpddata = new JObject(new JProperty("ADPDAppStream", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD), new JProperty("Info", info),
                             new JProperty("ppg", new JArray(
                                 new JObject(
                                  new JProperty("seqno", packet.Seqno.ToString())),
                                 new JObject(new JProperty("ts", epochtimestamp), new JProperty("adpdsum", adpddata)),
                                 joADPDPair.Select(l => new JObject(new JProperty("ts", l.Timestamp), new JProperty("adpdsum", l.Ppg)))
                                 )),
                              new JProperty("PTR", new JArray(
                                    new JObject(new JProperty("ptrsum", SumPTR)),
                                    joADPDPtrPair.Select(l => new JObject(new JProperty("ptrsum", l.PtrSum)))
                                    )),
                                              new JProperty("CalibData", new JArray(
                                      new JObject(new JProperty("calibsum", SumCalib)),
                                      joCalibDataPair.Select(l => new JObject(new JProperty("calibsum", l.CalibSum)))
                                      ))
                             )));
                            }
                            else
                            {
                                joAdpddata = new JObject(new JProperty("ADPDAppStream", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD), new JProperty("Info", info),
                             new JProperty("ppg", new JArray(
                                 new JObject(
                                  new JProperty("seqno", packet.Seqno.ToString())),
                                 new JObject(new JProperty("ts", epochtimestamp), new JProperty("adpdsum", adpddata)),
                                 joADPDPair.Select(l => new JObject(new JProperty("ts", l.Timestamp), new JProperty("adpdsum", l.Ppg)))
                                 )),
                              new JProperty("PTR", new JArray(
                                    new JObject(new JProperty("ptrsum", SumPTR)),
                                    joADPDPtrPair.Select(l => new JObject(new JProperty("ptrsum", l.PtrSum)))
                                    )))));
                            }
                        }

                    }
                    else if (ParseM2M2headerClass.is_EfuseEnabled)     // --calibration--//
                    {
                        // Reached when only calibration applies: the offset is off, and conversion
                        // is either off or has no status bit. calibsum then divides the raw value;
                        // for example, a raw 6000 with a gain of 1.2 gives 5000.
                        joAdpddata = new JObject(new JProperty("ADPDAppStream", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD), new JProperty("Info", info),
                             new JProperty("ppg", new JArray(
                                 new JObject(
                                  new JProperty("seqno", packet.Seqno.ToString())),
                                 new JObject(new JProperty("ts", epochtimestamp), new JProperty("adpdsum", adpddata)),
                                 joADPDPair.Select(l => new JObject(new JProperty("ts", l.Timestamp), new JProperty("adpdsum", l.Ppg)))
                                 )),

                                                                       new JProperty("CalibData", new JArray(
                                       new JObject(new JProperty("calibsum", SumCalib)),
                                       joCalibDataPair.Select(l => new JObject(new JProperty("calibsum", l.CalibSum)))
                                       ))


                             )));
                    }
                    else
                    {
                        // No processing flag applies, so the record holds only the ppg array. The
                        // ppg array has one more element than any derived array, the seqno object
                        // at index 0. So ppg index k + 1 and derived index k describe the same
                        // sample.
                        joAdpddata = new JObject(new JProperty("ADPDAppStream", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD), new JProperty("Info", info),
                             new JProperty("ppg", new JArray(
                                 new JObject(
                                  new JProperty("seqno", packet.Seqno.ToString())),
                                 new JObject(new JProperty("ts", epochtimestamp), new JProperty("adpdsum", adpddata)),
                                 joADPDPair.Select(l => new JObject(new JProperty("ts", l.Timestamp), new JProperty("adpdsum", l.Ppg)))
                                 )))));
                    }
                }
                catch (Exception e)
                {
                    // Because joAdpddata is assigned only after a build completes, it is still
                    // null after an exception, and the method returns null for this packet.
                    Console.WriteLine("Exception in parsing adpd stream = " + e);
                }

            }
            else if (is2Ch == true)
            {
                // 4CH records follow the same flag order as SUM. This branch has no try block, so
                // an exception raised while building it propagates to the caller.
                if (ParseM2M2headerClass.is_QoffsetEnabled && ParseM2M2headerClass.is_UnitConversionEnabled && (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, ParseM2M2headerClass.logCtrPtrStatus) || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, ParseM2M2headerClass.logCtrPtrStatus) || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, ParseM2M2headerClass.logCtrPtrStatus) || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, ParseM2M2headerClass.logCtrPtrStatus)))
                {
                    // The 4CH layout checks CTR first and PTR second. When both are set, both
                    // arrays are written. The first-sample CTR and PTR values come from the Tmp
                    // fields, which are zero when that branch did not run.
                    if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, ParseM2M2headerClass.logCtrPtrStatus) || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, ParseM2M2headerClass.logCtrPtrStatus))
                    {
                        if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, ParseM2M2headerClass.logCtrPtrStatus) || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, ParseM2M2headerClass.logCtrPtrStatus))
                        {
                            // Calibration adds the CalibData array, whose first entry holds the
                            // four first-sample calibration values.
                            if (ParseM2M2headerClass.is_EfuseEnabled)
                            {
                                // Every array in the record keys its channel values as ch1 to ch4,
                                // in payload order.
                                joAdpddata = new JObject(new JProperty("ADPDAppStream", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD), new JProperty("Info", info),
                                new JProperty("ppg", new JArray(
                                    new JObject(
                                     new JProperty("seqno", packet.Seqno.ToString())),
                                    new JObject(new JProperty("ts", epochtimestamp), new JProperty("adpdch1", adpddataCh1), new JProperty("adpdch2", adpddataCh2), new JProperty("adpdch3", adpddataCh3), new JProperty("adpdch4", adpddataCh4)),
                                    joADPDPair.Select(l => new JObject(new JProperty("ts", l.Timestamp), new JProperty("adpdch1", l.Ppg1), new JProperty("adpdch2", l.Ppg2), new JProperty("adpdch3", l.Ppg3), new JProperty("adpdch4", l.Ppg4)))
                                    )),
                                new JProperty("qoffset", new JArray(
                                   new JObject(new JProperty("qoffsetch1", adpddataCH1AQoffset), new JProperty("qoffsetch2", adpddataCH2AQoffset), new JProperty("qoffsetch3", adpddataCH3AQoffset), new JProperty("qoffsetch4", adpddataCH4AQoffset)),
                                   joADPDQoffsetPair.Select(l => new JObject(new JProperty("qoffsetch1", l.QOffsetCH1), new JProperty("qoffsetch2", l.QOffsetCH2), new JProperty("qoffsetch3", l.QOffsetCH3), new JProperty("qoffsetch4", l.QOffsetCH4)))
                                   )),
                                new JProperty("CTR", new JArray(
                                        new JObject(new JProperty("ctrch1", adpddataCH1ACTRTmp), new JProperty("ctrch2", adpddataCH2ACTRTmp), new JProperty("ctrch3", adpddataCH3ACTRTmp), new JProperty("ctrch4", adpddataCH4ACTRTmp)),
                                        joADPDCtrPair.Select(l => new JObject(new JProperty("ctrch1", l.CtrCH1), new JProperty("ctrch2", l.CtrCH2), new JProperty("ctrch3", l.CtrCH3), new JProperty("ctrch4", l.CtrCH4)))
                                        )),
                                 new JProperty("PTR", new JArray(
                                       new JObject(new JProperty("ptrch1", adpddataCH1APTRTmp), new JProperty("ptrch2", adpddataCH2APTRTmp), new JProperty("ptrch3", adpddataCH3APTRTmp), new JProperty("ptrch4", adpddataCH4APTRTmp)),
                                       joADPDPtrPair.Select(l => new JObject(new JProperty("ptrch1", l.PtrCH1), new JProperty("ptrch2", l.PtrCH2), new JProperty("ptrch3", l.PtrCH3), new JProperty("ptrch4", l.PtrCH4)))
                                       ))
                                 ,
                                 new JProperty("CalibData", new JArray(
                                       new JObject(new JProperty("calibch1", adpddataCH1ACalib), new JProperty("calibch2", adpddataCH2ACalib), new JProperty("calibch3", adpddataCH3ACalib), new JProperty("calibch4", adpddataCH4ACalib)),
                                       joCalibDataPair.Select(l => new JObject(new JProperty("calibch1", l.CalibCH1), new JProperty("calibch2", l.CalibCH2), new JProperty("calibch3", l.CalibCH3), new JProperty("calibch4", l.CalibCH4)))
                                       ))
                                 )));
                            }
                            else
                            {
                                // Both the CTR and PTR arrays, with no calibration.
                                joAdpddata = new JObject(new JProperty("ADPDAppStream", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD), new JProperty("Info", info),
                                new JProperty("ppg", new JArray(
                                    new JObject(
                                     new JProperty("seqno", packet.Seqno.ToString())),
                                    new JObject(new JProperty("ts", epochtimestamp), new JProperty("adpdch1", adpddataCh1), new JProperty("adpdch2", adpddataCh2), new JProperty("adpdch3", adpddataCh3), new JProperty("adpdch4", adpddataCh4)),
                                    joADPDPair.Select(l => new JObject(new JProperty("ts", l.Timestamp), new JProperty("adpdch1", l.Ppg1), new JProperty("adpdch2", l.Ppg2), new JProperty("adpdch3", l.Ppg3), new JProperty("adpdch4", l.Ppg4)))
                                    )),
                                new JProperty("qoffset", new JArray(
                                   new JObject(new JProperty("qoffsetch1", adpddataCH1AQoffset), new JProperty("qoffsetch2", adpddataCH2AQoffset), new JProperty("qoffsetch3", adpddataCH3AQoffset), new JProperty("qoffsetch4", adpddataCH4AQoffset)),
                                   joADPDQoffsetPair.Select(l => new JObject(new JProperty("qoffsetch1", l.QOffsetCH1), new JProperty("qoffsetch2", l.QOffsetCH2), new JProperty("qoffsetch3", l.QOffsetCH3), new JProperty("qoffsetch4", l.QOffsetCH4)))
                                   )),
                                new JProperty("CTR", new JArray(
                                        new JObject(new JProperty("ctrch1", adpddataCH1ACTRTmp), new JProperty("ctrch2", adpddataCH2ACTRTmp), new JProperty("ctrch3", adpddataCH3ACTRTmp), new JProperty("ctrch4", adpddataCH4ACTRTmp)),
                                        joADPDCtrPair.Select(l => new JObject(new JProperty("ctrch1", l.CtrCH1), new JProperty("ctrch2", l.CtrCH2), new JProperty("ctrch3", l.CtrCH3), new JProperty("ctrch4", l.CtrCH4)))
                                        )),
                                 new JProperty("PTR", new JArray(
                                       new JObject(new JProperty("ptrch1", adpddataCH1APTRTmp), new JProperty("ptrch2", adpddataCH2APTRTmp), new JProperty("ptrch3", adpddataCH3APTRTmp), new JProperty("ptrch4", adpddataCH4APTRTmp)),
                                       joADPDPtrPair.Select(l => new JObject(new JProperty("ptrch1", l.PtrCH1), new JProperty("ptrch2", l.PtrCH2), new JProperty("ptrch3", l.PtrCH3), new JProperty("ptrch4", l.PtrCH4)))
                                       ))
                                 )));
                            }

                        }
                        else
                        {
                            // Only a CTR bit is set here, so the PTR array is left out.
                            if (ParseM2M2headerClass.is_EfuseEnabled)
                            {
                                // The first ctrch entry comes from the CTR Tmp fields of the first
                                // sample.
                                joAdpddata = new JObject(new JProperty("ADPDAppStream", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD), new JProperty("Info", info),
                                new JProperty("ppg", new JArray(
                                    new JObject(
                                     new JProperty("seqno", packet.Seqno.ToString())),
                                    new JObject(new JProperty("ts", epochtimestamp), new JProperty("adpdch1", adpddataCh1), new JProperty("adpdch2", adpddataCh2), new JProperty("adpdch3", adpddataCh3), new JProperty("adpdch4", adpddataCh4)),
                                    joADPDPair.Select(l => new JObject(new JProperty("ts", l.Timestamp), new JProperty("adpdch1", l.Ppg1), new JProperty("adpdch2", l.Ppg2), new JProperty("adpdch3", l.Ppg3), new JProperty("adpdch4", l.Ppg4)))
                                    )),
                                new JProperty("qoffset", new JArray(
                                   new JObject(new JProperty("qoffsetch1", adpddataCH1AQoffset), new JProperty("qoffsetch2", adpddataCH2AQoffset), new JProperty("qoffsetch3", adpddataCH3AQoffset), new JProperty("qoffsetch4", adpddataCH4AQoffset)),
                                   joADPDQoffsetPair.Select(l => new JObject(new JProperty("qoffsetch1", l.QOffsetCH1), new JProperty("qoffsetch2", l.QOffsetCH2), new JProperty("qoffsetch3", l.QOffsetCH3), new JProperty("qoffsetch4", l.QOffsetCH4)))
                                   )),
                                new JProperty("CTR", new JArray(
                                        new JObject(new JProperty("ctrch1", adpddataCH1ACTRTmp), new JProperty("ctrch2", adpddataCH2ACTRTmp), new JProperty("ctrch3", adpddataCH3ACTRTmp), new JProperty("ctrch4", adpddataCH4ACTRTmp)),
                                        joADPDCtrPair.Select(l => new JObject(new JProperty("ctrch1", l.CtrCH1), new JProperty("ctrch2", l.CtrCH2), new JProperty("ctrch3", l.CtrCH3), new JProperty("ctrch4", l.CtrCH4)))
                                        )),
                                new JProperty("CalibData", new JArray(
                                       new JObject(new JProperty("calibch1", adpddataCH1ACalib), new JProperty("calibch2", adpddataCH2ACalib), new JProperty("calibch3", adpddataCH3ACalib), new JProperty("calibch4", adpddataCH4ACalib)),
                                       joCalibDataPair.Select(l => new JObject(new JProperty("calibch1", l.CalibCH1), new JProperty("calibch2", l.CalibCH2), new JProperty("calibch3", l.CalibCH3), new JProperty("calibch4", l.CalibCH4)))
                                       ))
                                 )));
                            }
                            else
                            {
                                // CTR-only record without calibration: ppg, qoffset and CTR.
                                joAdpddata = new JObject(new JProperty("ADPDAppStream", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD), new JProperty("Info", info),
                                new JProperty("ppg", new JArray(
                                    new JObject(
                                     new JProperty("seqno", packet.Seqno.ToString())),
                                    new JObject(new JProperty("ts", epochtimestamp), new JProperty("adpdch1", adpddataCh1), new JProperty("adpdch2", adpddataCh2), new JProperty("adpdch3", adpddataCh3), new JProperty("adpdch4", adpddataCh4)),
                                    joADPDPair.Select(l => new JObject(new JProperty("ts", l.Timestamp), new JProperty("adpdch1", l.Ppg1), new JProperty("adpdch2", l.Ppg2), new JProperty("adpdch3", l.Ppg3), new JProperty("adpdch4", l.Ppg4)))
                                    )),
                                new JProperty("qoffset", new JArray(
                                   new JObject(new JProperty("qoffsetch1", adpddataCH1AQoffset), new JProperty("qoffsetch2", adpddataCH2AQoffset), new JProperty("qoffsetch3", adpddataCH3AQoffset), new JProperty("qoffsetch4", adpddataCH4AQoffset)),
                                   joADPDQoffsetPair.Select(l => new JObject(new JProperty("qoffsetch1", l.QOffsetCH1), new JProperty("qoffsetch2", l.QOffsetCH2), new JProperty("qoffsetch3", l.QOffsetCH3), new JProperty("qoffsetch4", l.QOffsetCH4)))
                                   )),
                                new JProperty("CTR", new JArray(
                                        new JObject(new JProperty("ctrch1", adpddataCH1ACTRTmp), new JProperty("ctrch2", adpddataCH2ACTRTmp), new JProperty("ctrch3", adpddataCH3ACTRTmp), new JProperty("ctrch4", adpddataCH4ACTRTmp)),
                                        joADPDCtrPair.Select(l => new JObject(new JProperty("ctrch1", l.CtrCH1), new JProperty("ctrch2", l.CtrCH2), new JProperty("ctrch3", l.CtrCH3), new JProperty("ctrch4", l.CtrCH4)))
                                        ))
                                 )));
                            }
                        }
                    }
                    else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, ParseM2M2headerClass.logCtrPtrStatus) || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, ParseM2M2headerClass.logCtrPtrStatus))
                    {
                        // PTR bits only. The first PTR entry comes from the PTR Tmp fields, which
                        // are filled only when the packet's own slot PTR bit chose the conversion.
                        if (ParseM2M2headerClass.is_EfuseEnabled)
                        {
                            joAdpddata = new JObject(new JProperty("ADPDAppStream", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD), new JProperty("Info", info),
                            new JProperty("ppg", new JArray(
                                new JObject(
                                 new JProperty("seqno", packet.Seqno.ToString())),
                                new JObject(new JProperty("ts", epochtimestamp), new JProperty("adpdch1", adpddataCh1), new JProperty("adpdch2", adpddataCh2), new JProperty("adpdch3", adpddataCh3), new JProperty("adpdch4", adpddataCh4)),
                                joADPDPair.Select(l => new JObject(new JProperty("ts", l.Timestamp), new JProperty("adpdch1", l.Ppg1), new JProperty("adpdch2", l.Ppg2), new JProperty("adpdch3", l.Ppg3), new JProperty("adpdch4", l.Ppg4)))
                                )),
                            new JProperty("qoffset", new JArray(
                               new JObject(new JProperty("qoffsetch1", adpddataCH1AQoffset), new JProperty("qoffsetch2", adpddataCH2AQoffset), new JProperty("qoffsetch3", adpddataCH3AQoffset), new JProperty("qoffsetch4", adpddataCH4AQoffset)),
                               joADPDQoffsetPair.Select(l => new JObject(new JProperty("qoffsetch1", l.QOffsetCH1), new JProperty("qoffsetch2", l.QOffsetCH2), new JProperty("qoffsetch3", l.QOffsetCH3), new JProperty("qoffsetch4", l.QOffsetCH4)))
                               )),
                            new JProperty("PTR", new JArray(
                                   new JObject(new JProperty("ptrch1", adpddataCH1APTRTmp), new JProperty("ptrch2", adpddataCH2APTRTmp), new JProperty("ptrch3", adpddataCH3APTRTmp), new JProperty("ptrch4", adpddataCH4APTRTmp)),
                                   joADPDPtrPair.Select(l => new JObject(new JProperty("ptrch1", l.PtrCH1), new JProperty("ptrch2", l.PtrCH2), new JProperty("ptrch3", l.PtrCH3), new JProperty("ptrch4", l.PtrCH4)))
                                   )),
                            new JProperty("CalibData", new JArray(
                                   new JObject(new JProperty("calibch1", adpddataCH1ACalib), new JProperty("calibch2", adpddataCH2ACalib), new JProperty("calibch3", adpddataCH3ACalib), new JProperty("calibch4", adpddataCH4ACalib)),
                                   joCalibDataPair.Select(l => new JObject(new JProperty("calibch1", l.CalibCH1), new JProperty("calibch2", l.CalibCH2), new JProperty("calibch3", l.CalibCH3), new JProperty("calibch4", l.CalibCH4)))
                                   ))
                             )));
                        }
                        else
                        {
                            joAdpddata = new JObject(new JProperty("ADPDAppStream", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD), new JProperty("Info", info),
                            new JProperty("ppg", new JArray(
                                new JObject(
                                 new JProperty("seqno", packet.Seqno.ToString())),
                                new JObject(new JProperty("ts", epochtimestamp), new JProperty("adpdch1", adpddataCh1), new JProperty("adpdch2", adpddataCh2), new JProperty("adpdch3", adpddataCh3), new JProperty("adpdch4", adpddataCh4)),
                                joADPDPair.Select(l => new JObject(new JProperty("ts", l.Timestamp), new JProperty("adpdch1", l.Ppg1), new JProperty("adpdch2", l.Ppg2), new JProperty("adpdch3", l.Ppg3), new JProperty("adpdch4", l.Ppg4)))
                                )),
                            new JProperty("qoffset", new JArray(
                               new JObject(new JProperty("qoffsetch1", adpddataCH1AQoffset), new JProperty("qoffsetch2", adpddataCH2AQoffset), new JProperty("qoffsetch3", adpddataCH3AQoffset), new JProperty("qoffsetch4", adpddataCH4AQoffset)),
                               joADPDQoffsetPair.Select(l => new JObject(new JProperty("qoffsetch1", l.QOffsetCH1), new JProperty("qoffsetch2", l.QOffsetCH2), new JProperty("qoffsetch3", l.QOffsetCH3), new JProperty("qoffsetch4", l.QOffsetCH4)))
                               )),
                            new JProperty("PTR", new JArray(
                                   new JObject(new JProperty("ptrch1", adpddataCH1APTRTmp), new JProperty("ptrch2", adpddataCH2APTRTmp), new JProperty("ptrch3", adpddataCH3APTRTmp), new JProperty("ptrch4", adpddataCH4APTRTmp)),
                                   joADPDPtrPair.Select(l => new JObject(new JProperty("ptrch1", l.PtrCH1), new JProperty("ptrch2", l.PtrCH2), new JProperty("ptrch3", l.PtrCH3), new JProperty("ptrch4", l.PtrCH4)))
                                   ))
                             )));
                        }
                    }
                }
                else if (ParseM2M2headerClass.is_QoffsetEnabled)
                {
                    // The Q offset is on without a usable conversion setting. The first qoffset
                    // entry holds the four first-sample offset results.
                    if (ParseM2M2headerClass.is_EfuseEnabled)
                    {
                        joAdpddata = new JObject(new JProperty("ADPDAppStream", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD), new JProperty("Info", info),
                            new JProperty("ppg", new JArray(
                                new JObject(
                                 new JProperty("seqno", packet.Seqno.ToString())),
                                new JObject(new JProperty("ts", epochtimestamp), new JProperty("adpdch1", adpddataCh1), new JProperty("adpdch2", adpddataCh2), new JProperty("adpdch3", adpddataCh3), new JProperty("adpdch4", adpddataCh4)),
                                joADPDPair.Select(l => new JObject(new JProperty("ts", l.Timestamp), new JProperty("adpdch1", l.Ppg1), new JProperty("adpdch2", l.Ppg2), new JProperty("adpdch3", l.Ppg3), new JProperty("adpdch4", l.Ppg4)))
                                )),
                            new JProperty("qoffset", new JArray(
                               new JObject(new JProperty("qoffsetch1", adpddataCH1AQoffset), new JProperty("qoffsetch2", adpddataCH2AQoffset), new JProperty("qoffsetch3", adpddataCH3AQoffset), new JProperty("qoffsetch4", adpddataCH4AQoffset)),
                               joADPDQoffsetPair.Select(l => new JObject(new JProperty("qoffsetch1", l.QOffsetCH1), new JProperty("qoffsetch2", l.QOffsetCH2), new JProperty("qoffsetch3", l.QOffsetCH3), new JProperty("qoffsetch4", l.QOffsetCH4)))
                               )),
                             new JProperty("CalibData", new JArray(
                                   new JObject(new JProperty("calibch1", adpddataCH1ACalib), new JProperty("calibch2", adpddataCH2ACalib), new JProperty("calibch3", adpddataCH3ACalib), new JProperty("calibch4", adpddataCH4ACalib)),
                                   joCalibDataPair.Select(l => new JObject(new JProperty("calibch1", l.CalibCH1), new JProperty("calibch2", l.CalibCH2), new JProperty("calibch3", l.CalibCH3), new JProperty("calibch4", l.CalibCH4)))
                                   ))
                             )));
                    }
                    else
                    {
                        joAdpddata = new JObject(new JProperty("ADPDAppStream", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD), new JProperty("Info", info),
                            new JProperty("ppg", new JArray(
                                new JObject(
                                 new JProperty("seqno", packet.Seqno.ToString())),
                                new JObject(new JProperty("ts", epochtimestamp), new JProperty("adpdch1", adpddataCh1), new JProperty("adpdch2", adpddataCh2), new JProperty("adpdch3", adpddataCh3), new JProperty("adpdch4", adpddataCh4)),
                                joADPDPair.Select(l => new JObject(new JProperty("ts", l.Timestamp), new JProperty("adpdch1", l.Ppg1), new JProperty("adpdch2", l.Ppg2), new JProperty("adpdch3", l.Ppg3), new JProperty("adpdch4", l.Ppg4)))
                                )),
                            new JProperty("qoffset", new JArray(
                               new JObject(new JProperty("qoffsetch1", adpddataCH1AQoffset), new JProperty("qoffsetch2", adpddataCH2AQoffset), new JProperty("qoffsetch3", adpddataCH3AQoffset), new JProperty("qoffsetch4", adpddataCH4AQoffset)),
                               joADPDQoffsetPair.Select(l => new JObject(new JProperty("qoffsetch1", l.QOffsetCH1), new JProperty("qoffsetch2", l.QOffsetCH2), new JProperty("qoffsetch3", l.QOffsetCH3), new JProperty("qoffsetch4", l.QOffsetCH4)))
                               ))
                             )));
                    }

                }
                else if (ParseM2M2headerClass.is_UnitConversionEnabled && (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, ParseM2M2headerClass.logCtrPtrStatus) || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, ParseM2M2headerClass.logCtrPtrStatus) || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, ParseM2M2headerClass.logCtrPtrStatus) || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, ParseM2M2headerClass.logCtrPtrStatus)))
                {
                    // Conversion without the Q offset, so no qoffset array is written. CTR and PTR
                    // are each written only when their status bit is set.
                    if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_A, ParseM2M2headerClass.logCtrPtrStatus) || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_CTR_B, ParseM2M2headerClass.logCtrPtrStatus))
                    {
                        // Conversion is on and the Q offset is off. A PTR bit together with a CTR
                        // bit writes both arrays.
                        if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, ParseM2M2headerClass.logCtrPtrStatus) || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, ParseM2M2headerClass.logCtrPtrStatus))
                        {
                            if (ParseM2M2headerClass.is_EfuseEnabled)
                            {
                                // Here calibration divides converted values directly, since the
                                // offset step is off.
                                joAdpddata = new JObject(new JProperty("ADPDAppStream", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD), new JProperty("Info", info),
                                new JProperty("ppg", new JArray(
                                    new JObject(
                                     new JProperty("seqno", packet.Seqno.ToString())),
                                    new JObject(new JProperty("ts", epochtimestamp), new JProperty("adpdch1", adpddataCh1), new JProperty("adpdch2", adpddataCh2), new JProperty("adpdch3", adpddataCh3), new JProperty("adpdch4", adpddataCh4)),
                                    joADPDPair.Select(l => new JObject(new JProperty("ts", l.Timestamp), new JProperty("adpdch1", l.Ppg1), new JProperty("adpdch2", l.Ppg2), new JProperty("adpdch3", l.Ppg3), new JProperty("adpdch4", l.Ppg4)))
                                    )),
                                new JProperty("CTR", new JArray(
                                        new JObject(new JProperty("ctrch1", adpddataCH1ACTRTmp), new JProperty("ctrch2", adpddataCH2ACTRTmp), new JProperty("ctrch3", adpddataCH3ACTRTmp), new JProperty("ctrch4", adpddataCH4ACTRTmp)),
                                        joADPDCtrPair.Select(l => new JObject(new JProperty("ctrch1", l.CtrCH1), new JProperty("ctrch2", l.CtrCH2), new JProperty("ctrch3", l.CtrCH3), new JProperty("ctrch4", l.CtrCH4)))
                                        )),
                                 new JProperty("PTR", new JArray(
                                       new JObject(new JProperty("ptrch1", adpddataCH1APTRTmp), new JProperty("ptrch2", adpddataCH2APTRTmp), new JProperty("ptrch3", adpddataCH3APTRTmp), new JProperty("ptrch4", adpddataCH4APTRTmp)),
                                       joADPDPtrPair.Select(l => new JObject(new JProperty("ptrch1", l.PtrCH1), new JProperty("ptrch2", l.PtrCH2), new JProperty("ptrch3", l.PtrCH3), new JProperty("ptrch4", l.PtrCH4)))
                                       )),
                                      new JProperty("CalibData", new JArray(
                                       new JObject(new JProperty("calibch1", adpddataCH1ACalib), new JProperty("calibch2", adpddataCH2ACalib), new JProperty("calibch3", adpddataCH3ACalib), new JProperty("calibch4", adpddataCH4ACalib)),
                                       joCalibDataPair.Select(l => new JObject(new JProperty("calibch1", l.CalibCH1), new JProperty("calibch2", l.CalibCH2), new JProperty("calibch3", l.CalibCH3), new JProperty("calibch4", l.CalibCH4)))
                                       ))
                                 )));
                            }
                            else
                            {
                                joAdpddata = new JObject(new JProperty("ADPDAppStream", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD), new JProperty("Info", info),
                                new JProperty("ppg", new JArray(
                                    new JObject(
                                     new JProperty("seqno", packet.Seqno.ToString())),
                                    new JObject(new JProperty("ts", epochtimestamp), new JProperty("adpdch1", adpddataCh1), new JProperty("adpdch2", adpddataCh2), new JProperty("adpdch3", adpddataCh3), new JProperty("adpdch4", adpddataCh4)),
                                    joADPDPair.Select(l => new JObject(new JProperty("ts", l.Timestamp), new JProperty("adpdch1", l.Ppg1), new JProperty("adpdch2", l.Ppg2), new JProperty("adpdch3", l.Ppg3), new JProperty("adpdch4", l.Ppg4)))
                                    )),
                                new JProperty("CTR", new JArray(
                                        new JObject(new JProperty("ctrch1", adpddataCH1ACTRTmp), new JProperty("ctrch2", adpddataCH2ACTRTmp), new JProperty("ctrch3", adpddataCH3ACTRTmp), new JProperty("ctrch4", adpddataCH4ACTRTmp)),
                                        joADPDCtrPair.Select(l => new JObject(new JProperty("ctrch1", l.CtrCH1), new JProperty("ctrch2", l.CtrCH2), new JProperty("ctrch3", l.CtrCH3), new JProperty("ctrch4", l.CtrCH4)))
                                        )),
                                 new JProperty("PTR", new JArray(
                                       new JObject(new JProperty("ptrch1", adpddataCH1APTRTmp), new JProperty("ptrch2", adpddataCH2APTRTmp), new JProperty("ptrch3", adpddataCH3APTRTmp), new JProperty("ptrch4", adpddataCH4APTRTmp)),
                                       joADPDPtrPair.Select(l => new JObject(new JProperty("ptrch1", l.PtrCH1), new JProperty("ptrch2", l.PtrCH2), new JProperty("ptrch3", l.PtrCH3), new JProperty("ptrch4", l.PtrCH4)))
                                       )))));
                            }
                        }
                        else if (ParseM2M2headerClass.is_EfuseEnabled)
                        {
                            // A CTR bit with no PTR bit, with calibration on: CTR and CalibData.
                            joAdpddata = new JObject(new JProperty("ADPDAppStream", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD), new JProperty("Info", info),
                                new JProperty("ppg", new JArray(
                                    new JObject(
                                     new JProperty("seqno", packet.Seqno.ToString())),
                                    new JObject(new JProperty("ts", epochtimestamp), new JProperty("adpdch1", adpddataCh1), new JProperty("adpdch2", adpddataCh2), new JProperty("adpdch3", adpddataCh3), new JProperty("adpdch4", adpddataCh4)),
                                    joADPDPair.Select(l => new JObject(new JProperty("ts", l.Timestamp), new JProperty("adpdch1", l.Ppg1), new JProperty("adpdch2", l.Ppg2), new JProperty("adpdch3", l.Ppg3), new JProperty("adpdch4", l.Ppg4)))
                                    )),
                                new JProperty("CTR", new JArray(
                                        new JObject(new JProperty("ctrch1", adpddataCH1ACTRTmp), new JProperty("ctrch2", adpddataCH2ACTRTmp), new JProperty("ctrch3", adpddataCH3ACTRTmp), new JProperty("ctrch4", adpddataCH4ACTRTmp)),
                                        joADPDCtrPair.Select(l => new JObject(new JProperty("ctrch1", l.CtrCH1), new JProperty("ctrch2", l.CtrCH2), new JProperty("ctrch3", l.CtrCH3), new JProperty("ctrch4", l.CtrCH4)))
                                        )),
                                       new JProperty("CalibData", new JArray(
                                       new JObject(new JProperty("calibch1", adpddataCH1ACalib), new JProperty("calibch2", adpddataCH2ACalib), new JProperty("calibch3", adpddataCH3ACalib), new JProperty("calibch4", adpddataCH4ACalib)),
                                       joCalibDataPair.Select(l => new JObject(new JProperty("calibch1", l.CalibCH1), new JProperty("calibch2", l.CalibCH2), new JProperty("calibch3", l.CalibCH3), new JProperty("calibch4", l.CalibCH4)))
                                       ))
                                 )));
                        }
                        else
                        {
                            // A CTR bit only, without calibration: ppg and CTR.
                            joAdpddata = new JObject(new JProperty("ADPDAppStream", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD), new JProperty("Info", info),
                                new JProperty("ppg", new JArray(
                                    new JObject(
                                     new JProperty("seqno", packet.Seqno.ToString())),
                                    new JObject(new JProperty("ts", epochtimestamp), new JProperty("adpdch1", adpddataCh1), new JProperty("adpdch2", adpddataCh2), new JProperty("adpdch3", adpddataCh3), new JProperty("adpdch4", adpddataCh4)),
                                    joADPDPair.Select(l => new JObject(new JProperty("ts", l.Timestamp), new JProperty("adpdch1", l.Ppg1), new JProperty("adpdch2", l.Ppg2), new JProperty("adpdch3", l.Ppg3), new JProperty("adpdch4", l.Ppg4)))
                                    )),
                                new JProperty("CTR", new JArray(
                                        new JObject(new JProperty("ctrch1", adpddataCH1ACTRTmp), new JProperty("ctrch2", adpddataCH2ACTRTmp), new JProperty("ctrch3", adpddataCH3ACTRTmp), new JProperty("ctrch4", adpddataCH4ACTRTmp)),
                                        joADPDCtrPair.Select(l => new JObject(new JProperty("ctrch1", l.CtrCH1), new JProperty("ctrch2", l.CtrCH2), new JProperty("ctrch3", l.CtrCH3), new JProperty("ctrch4", l.CtrCH4)))
                                        )))));
                        }

                    }
                    else if (CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_A, ParseM2M2headerClass.logCtrPtrStatus) || CalculateCTR.CheckUnitConversion(CalculateCTR.CTR_PTR_LOG.STATUS_POS_PTR_B, ParseM2M2headerClass.logCtrPtrStatus))
                    {
                        // PTR bits only: the PTR array and, with calibration on, CalibData.
                        if (ParseM2M2headerClass.is_EfuseEnabled)
                        {
                            joAdpddata = new JObject(new JProperty("ADPDAppStream", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD), new JProperty("Info", info),
                                new JProperty("ppg", new JArray(
                                    new JObject(
                                     new JProperty("seqno", packet.Seqno.ToString())),
                                    new JObject(new JProperty("ts", epochtimestamp), new JProperty("adpdch1", adpddataCh1), new JProperty("adpdch2", adpddataCh2), new JProperty("adpdch3", adpddataCh3), new JProperty("adpdch4", adpddataCh4)),
                                    joADPDPair.Select(l => new JObject(new JProperty("ts", l.Timestamp), new JProperty("adpdch1", l.Ppg1), new JProperty("adpdch2", l.Ppg2), new JProperty("adpdch3", l.Ppg3), new JProperty("adpdch4", l.Ppg4)))
                                    ))
                                ,
                                 new JProperty("PTR", new JArray(
                                       new JObject(new JProperty("ptrch1", adpddataCH1APTRTmp), new JProperty("ptrch2", adpddataCH2APTRTmp), new JProperty("ptrch3", adpddataCH3APTRTmp), new JProperty("ptrch4", adpddataCH4APTRTmp)),
                                       joADPDPtrPair.Select(l => new JObject(new JProperty("ptrch1", l.PtrCH1), new JProperty("ptrch2", l.PtrCH2), new JProperty("ptrch3", l.PtrCH3), new JProperty("ptrch4", l.PtrCH4)))
                                       )),
                                    new JProperty("CalibData", new JArray(
                                       new JObject(new JProperty("calibch1", adpddataCH1ACalib), new JProperty("calibch2", adpddataCH2ACalib), new JProperty("calibch3", adpddataCH3ACalib), new JProperty("calibch4", adpddataCH4ACalib)),
                                       joCalibDataPair.Select(l => new JObject(new JProperty("calibch1", l.CalibCH1), new JProperty("calibch2", l.CalibCH2), new JProperty("calibch3", l.CalibCH3), new JProperty("calibch4", l.CalibCH4)))
                                       ))
                                 )));
                        }
                        else
                        {
                            joAdpddata = new JObject(new JProperty("ADPDAppStream", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD), new JProperty("Info", info),
                                new JProperty("ppg", new JArray(
                                    new JObject(
                                     new JProperty("seqno", packet.Seqno.ToString())),
                                    new JObject(new JProperty("ts", epochtimestamp), new JProperty("adpdch1", adpddataCh1), new JProperty("adpdch2", adpddataCh2), new JProperty("adpdch3", adpddataCh3), new JProperty("adpdch4", adpddataCh4)),
                                    joADPDPair.Select(l => new JObject(new JProperty("ts", l.Timestamp), new JProperty("adpdch1", l.Ppg1), new JProperty("adpdch2", l.Ppg2), new JProperty("adpdch3", l.Ppg3), new JProperty("adpdch4", l.Ppg4)))
                                    )),
                                 new JProperty("PTR", new JArray(
                                       new JObject(new JProperty("ptrch1", adpddataCH1APTRTmp), new JProperty("ptrch2", adpddataCH2APTRTmp), new JProperty("ptrch3", adpddataCH3APTRTmp), new JProperty("ptrch4", adpddataCH4APTRTmp)),
                                       joADPDPtrPair.Select(l => new JObject(new JProperty("ptrch1", l.PtrCH1), new JProperty("ptrch2", l.PtrCH2), new JProperty("ptrch3", l.PtrCH3), new JProperty("ptrch4", l.PtrCH4)))
                                       )))));
                        }
                    }
                }
                else if (ParseM2M2headerClass.is_EfuseEnabled)
                {
                    // Calibration-only 4CH record. The calib values are the raw channel values
                    // divided by the slot gain, because neither the offset nor conversion changed
                    // them.
                    joAdpddata = new JObject(new JProperty("ADPDAppStream", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD), new JProperty("Info", info),
                                new JProperty("ppg", new JArray(
                                    new JObject(
                                     new JProperty("seqno", packet.Seqno.ToString())),
                                    new JObject(new JProperty("ts", epochtimestamp), new JProperty("adpdch1", adpddataCh1), new JProperty("adpdch2", adpddataCh2), new JProperty("adpdch3", adpddataCh3), new JProperty("adpdch4", adpddataCh4)),
                                    joADPDPair.Select(l => new JObject(new JProperty("ts", l.Timestamp), new JProperty("adpdch1", l.Ppg1), new JProperty("adpdch2", l.Ppg2), new JProperty("adpdch3", l.Ppg3), new JProperty("adpdch4", l.Ppg4)))
                                    )),
                                       new JProperty("CalibData", new JArray(
                                       new JObject(new JProperty("calibch1", adpddataCH1ACalib), new JProperty("calibch2", adpddataCH2ACalib), new JProperty("calibch3", adpddataCH3ACalib), new JProperty("calibch4", adpddataCH4ACalib)),
                                       joCalibDataPair.Select(l => new JObject(new JProperty("calibch1", l.CalibCH1), new JProperty("calibch2", l.CalibCH2), new JProperty("calibch3", l.CalibCH3), new JProperty("calibch4", l.CalibCH4)))
                                       ))
                                 )));
                }
                else
                {
                    // No processing applies, so only the raw ppg values are written, four channels
                    // per sample.
                    joAdpddata = new JObject(new JProperty("ADPDAppStream", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADPD), new JProperty("Info", info),
                                new JProperty("ppg", new JArray(
                                    new JObject(
                                     new JProperty("seqno", packet.Seqno.ToString())),
                                    new JObject(new JProperty("ts", epochtimestamp), new JProperty("adpdch1", adpddataCh1), new JProperty("adpdch2", adpddataCh2), new JProperty("adpdch3", adpddataCh3), new JProperty("adpdch4", adpddataCh4)),
                                    joADPDPair.Select(l => new JObject(new JProperty("ts", l.Timestamp), new JProperty("adpdch1", l.Ppg1), new JProperty("adpdch2", l.Ppg2), new JProperty("adpdch3", l.Ppg3), new JProperty("adpdch4", l.Ppg4)))
                                    )))));
                }
            }
            else
            {
                // An unknown submode gives no record. Callers must handle null.
                joAdpddata = null;
            }

            // Returns null for an unknown submode or for a SUM record whose build threw. Otherwise
            // it returns the record built above.
            return joAdpddata;
        }
    }
}
