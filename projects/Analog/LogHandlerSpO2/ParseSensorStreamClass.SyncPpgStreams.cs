/*
 * Decodes raw sensor stream packets into JSON objects, with one parser per stream type, each
 * reading fields at fixed payload offsets through the Assemble helpers. Most parsers turn a 32-bit
 * device tick count into a growing timeline. They keep, per stream, the last raw tick and an
 * accumulated base in static DisassemblePacket fields, then divide base plus ticks by
 * DisassemblePacket.FreqFactor. Because that state carries over between calls, the packets of a
 * stream have to be parsed in arrival order. The PPG parsers also read filter settings from
 * ParseM2M2headerClass and set its isFilteredSamples flag. Each result wraps the
 * SerializeRawPacket output together with the decoded fields and the packet sequence number.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using static LogHandlerSpO2.PacketStructureClass;
using static LogHandlerSpO2.SerializeM2M2Packets;
using static LogHandlerSpO2.Utils;

namespace LogHandlerSpO2
{
    partial class ParseSensorStreamClass
    {
        /// <summary>
        /// Byte 4 of the payload names the raw data type. From byte 5 on, the payload is read as
        /// back-to-back 22-byte records: EDA timestamp plus two 16-bit values, temperature
        /// timestamp plus two NTC values, ECG timestamp plus one ECG value. The loop runs until
        /// index reaches the payload length, so the bytes after the type byte have to form a whole
        /// number of records.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SENSOR_AD7689_Stream(M2M2Packet packet)
        {
            int index = 4;
            uint calculatedEpochTime_eda = 0;
            uint timestamp_temp = 0;
            uint calculatedEpochTime_ecg = 0;
            // Enum.GetName returns null when the byte matches no member of the enum, and "Info" is
            // then written as a JSON null.
            string rawDataType = System.Enum.GetName(typeof(RALDAREN_MAIL_SENSOR_AD7689_RAW_DATA_TYPES_ENUM_t), packet.Payload[index++]);
            uint ticks_diff_eda = 0, ticks_diff_ecg = 0;
            List<AD7689Pair> AD7689structPair = new List<AD7689Pair>();

            while (index < packet.Payload.Length)
            {
                // The three timestamps in a record each have their own previous-tick and base
                // fields in DisassemblePacket, so the EDA, temperature and ECG timelines unwrap
                // independently of one another.
                calculatedEpochTime_eda = Assemble_unsignedint(packet.Payload[index++], packet.Payload[index++], packet.Payload[index++], packet.Payload[index++]);
                // The distance is taken by subtracting the smaller value from the larger one, so
                // the uint subtraction never wraps below zero.
                ticks_diff_eda = (calculatedEpochTime_eda > DisassemblePacket.previouspsticksEda) ? (calculatedEpochTime_eda - DisassemblePacket.previouspsticksEda) : (DisassemblePacket.previouspsticksEda - calculatedEpochTime_eda);
                // Only a backward step larger than 67108864 ticks (2^26) counts as a wrap of the
                // 32-bit counter, and the base then grows by 2^32. Example: previous 4,294,960,000
                // and current 2,000 differ by 4,294,958,000, which is over the threshold, so the
                // sample lands 7,296 + 2,000 = 9,296 ticks after the previous one. A small
                // backward step such as 500 ticks leaves the base unchanged and yields an earlier
                // time.
                if (calculatedEpochTime_eda < DisassemblePacket.previouspsticksEda && ticks_diff_eda > 67108864.0)
                {
                    DisassemblePacket.GPMDateTimeTicksEda = DisassemblePacket.GPMDateTimeTicksEda + 4294967296.0;
                }

                // Base plus raw ticks is divided by FreqFactor to give the emitted timestamp. The
                // sum is a double, so it cannot overflow the way a uint would after a wrap.
                double EpochTime_eda = (DisassemblePacket.GPMDateTimeTicksEda + calculatedEpochTime_eda) / DisassemblePacket.FreqFactor;
                // The raw tick is stored only after the rollover test, because the next record's
                // comparison has to see this record's value, not the one before it.
                DisassemblePacket.previouspsticksEda = calculatedEpochTime_eda;

                uint eda_r = Assemble_uint(packet.Payload[index++], packet.Payload[index++]);
                uint eda_i = Assemble_uint(packet.Payload[index++], packet.Payload[index++]);

                timestamp_temp = Assemble_unsignedint(packet.Payload[index++], packet.Payload[index++], packet.Payload[index++], packet.Payload[index++]);
                // Same rollover rule as for EDA, applied to the temperature fields.
                var ticks_diff_temp = (timestamp_temp > DisassemblePacket.previouspsticksTemp) ? (timestamp_temp - DisassemblePacket.previouspsticksTemp) : (DisassemblePacket.previouspsticksTemp - timestamp_temp);
                if (timestamp_temp < DisassemblePacket.previouspsticksTemp && ticks_diff_temp > 67108864.0)
                {
                    DisassemblePacket.GPMDateTimeTicksTemp = DisassemblePacket.GPMDateTimeTicksTemp + 4294967296.0;
                }
                double Ts_temp = (DisassemblePacket.GPMDateTimeTicksTemp + timestamp_temp) / DisassemblePacket.FreqFactor;
                DisassemblePacket.previouspsticksTemp = timestamp_temp;

                uint ntc1 = Assemble_uint(packet.Payload[index++], packet.Payload[index++]);
                uint ntc2 = Assemble_uint(packet.Payload[index++], packet.Payload[index++]);

                calculatedEpochTime_ecg = Assemble_unsignedint(packet.Payload[index++], packet.Payload[index++], packet.Payload[index++], packet.Payload[index++]);
                // Same rollover rule again, with the ECG previous-tick and base fields.
                ticks_diff_ecg = (calculatedEpochTime_ecg > DisassemblePacket.previouspsticksEcg) ? (calculatedEpochTime_ecg - DisassemblePacket.previouspsticksEcg) : (DisassemblePacket.previouspsticksEcg - calculatedEpochTime_ecg);
                if (calculatedEpochTime_ecg < DisassemblePacket.previouspsticksEcg && ticks_diff_ecg > 67108864.0)
                {
                    DisassemblePacket.GPMDateTimeTicksEcg = DisassemblePacket.GPMDateTimeTicksEcg + 4294967296.0;
                }
                double EpochTime_ECG = (DisassemblePacket.GPMDateTimeTicksEcg + calculatedEpochTime_ecg) / DisassemblePacket.FreqFactor;
                DisassemblePacket.previouspsticksEcg = calculatedEpochTime_ecg;


                uint ecg = Assemble_uint(packet.Payload[index++], packet.Payload[index++]);

                // The argument order has to match the AD7689Pair properties that the JSON
                // projection below reads back.
                AD7689structPair.Add(new AD7689Pair(EpochTime_eda, eda_r, eda_i, Ts_temp, ntc1, ntc2, EpochTime_ECG, ecg));
            }

            // The AD7689AppStream object merges the SerializeRawPacket properties with Info and an
            // AD7689 array. The first element of that array holds only the sequence number as
            // text, and each later element is one record, in payload order.
            JObject serialize = new JObject(
                                 new JProperty("AD7689AppStream",
                                 new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.AD7689),
                                                                                       new JProperty("Info", rawDataType),
                                                                                       new JProperty("AD7689", new JArray(new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                                                                                                                          from l in AD7689structPair
                                                                                                                          select new JObject(
                                                                                                                                     new JProperty("ts_eda", l.Timestamp_eda),
                                                                                                                                             new JProperty("eda", l.Eda_r),
                                                                                                                                             new JProperty("eda_sin", l.Eda_i),
                                                                                                                                             new JProperty("ts_temp", l.Timestamp_temp),
                                                                                                                                             new JProperty("ntc1", l.Ntc1),
                                                                                                                                             new JProperty("ntc2", l.Ntc2),
                                                                                                                                             new JProperty("ts_ecg", l.Timestamp_ecg),
                                                                                                                                             new JProperty("ecg", l.Ecg)))))));
            return (serialize);
        }

        /// <summary>
        /// The payload is one fixed block: ADPD timestamp at bytes 4–7, ADXL timestamp at 8–11,
        /// three 16-bit ADPD tick deltas at 12–17, three ADXL deltas at 18–23, four 32-bit PPG
        /// values at 24–39, then four each of x, y and z 16-bit values at 40–63. The loop body ends
        /// in break, so it runs at most once. With a payload of 4 bytes or fewer it never runs, and
        /// four all-zero samples are still emitted.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SENSOR_SYNC_ADPD_AXL_Stream(M2M2Packet packet)
        {
            JObject json = null;
            int index = 4;
            uint calculatedEpochTime_adpd = 0;
            uint calculatedEpochTime_adxl = 0;
            double[] calcEpochTime_adpd = new double[4];
            double[] calcEpochTime_adxl = new double[4];
            int[] slota = new int[4];
            int[] FiltSlotA = new int[4];
            short[] adxlx = new short[4];
            short[] adxly = new short[4];
            short[] adxlz = new short[4];
            int NUM_PPG_SAMPLES = 4;
            // There are three deltas because sample 0 of each sensor takes its time from the
            // absolute timestamp, and samples 1 to 3 are built by adding deltas to it.
            int NUM_ACCEL_SAMPLES = 4 - 1;
            double timestamp = 0;
            List<SyncADPDADXLPair> SyncADPDADXLstructPair = new List<SyncADPDADXLPair>();
            double tsAdpd = 0, tsAdxl = 0;

            int slotB = 0, FiltSlotB = 0;
            // These are signed values
            short x = 0, y = 0, z = 0;

            while (index < packet.Payload.Length)
            {
                calculatedEpochTime_adpd = Assemble_unsignedint(packet.Payload[index++], packet.Payload[index++], packet.Payload[index++], packet.Payload[index++]);

                // When appType is PERSEUS, a backward step adds the fixed 2764800000.0 to the
                // base. For other types, the base grows by the previous raw tick. Example:
                // previous 5,000 and current 200 make the base grow by 5,000, so the sample sits
                // at old base + 5,200. Any decrease at all triggers this rule, however small,
                // unlike the 2^26 threshold used by the AD7689 parser.
                if (ParseM2M2headerClass.appType == ParseM2M2headerClass.PERSEUS)
                {
                    if (calculatedEpochTime_adpd < DisassemblePacket.previouspsticksSyncAdpd)
                    {
                        DisassemblePacket.GPMDateTimeTicksSyncAdpd = DisassemblePacket.GPMDateTimeTicksSyncAdpd + 2764800000.0;
                    }
                }
                else
                {
                    if (calculatedEpochTime_adpd < DisassemblePacket.previouspsticksSyncAdpd)
                    {
                        DisassemblePacket.GPMDateTimeTicksSyncAdpd = DisassemblePacket.GPMDateTimeTicksSyncAdpd + DisassemblePacket.previouspsticksSyncAdpd;
                    }
                }
                // The shared timestamp local is reused for each sensor and each sample, and is
                // only read right after it is assigned.
                timestamp = DisassemblePacket.GPMDateTimeTicksSyncAdpd + calculatedEpochTime_adpd;
                calcEpochTime_adpd[0] = (timestamp / DisassemblePacket.FreqFactor);

                // The raw absolute tick is saved before the delta loop, because the delta loop
                // compares each new running tick against it.
                DisassemblePacket.previouspsticksSyncAdpd = calculatedEpochTime_adpd;

                calculatedEpochTime_adxl = Assemble_unsignedint(packet.Payload[index++], packet.Payload[index++], packet.Payload[index++], packet.Payload[index++]);

                // The ADXL timestamp follows the same appType rule, with its own SyncAdxl fields.
                if (ParseM2M2headerClass.appType == ParseM2M2headerClass.PERSEUS)
                {
                    if (calculatedEpochTime_adxl < DisassemblePacket.previouspsticksSyncAdxl)
                    {
                        DisassemblePacket.GPMDateTimeTicksSyncAdxl = DisassemblePacket.GPMDateTimeTicksSyncAdxl + 2764800000.0;
                    }
                }
                else
                {
                    if (calculatedEpochTime_adxl < DisassemblePacket.previouspsticksSyncAdxl)
                    {
                        DisassemblePacket.GPMDateTimeTicksSyncAdxl = DisassemblePacket.GPMDateTimeTicksSyncAdxl + DisassemblePacket.previouspsticksSyncAdxl;
                    }
                }
                timestamp = DisassemblePacket.GPMDateTimeTicksSyncAdxl + calculatedEpochTime_adxl;
                calcEpochTime_adxl[0] = (timestamp / DisassemblePacket.FreqFactor);
                DisassemblePacket.previouspsticksSyncAdxl = calculatedEpochTime_adxl;


                // GetEpochDeltaTime returns a double?, and the lifted < comparison is false for
                // null, so a null result counts as not negative. A negative ADPD delta sets
                // isFilteredSamples and skips the ADXL check. Otherwise the ADXL timestamp alone
                // decides the flag.
                double? commonstarttime = ParseM2M2headerClass.GetEpochDeltaTime(calcEpochTime_adpd[0]);
                double val = 0f;
                if (commonstarttime < val)
                {
                    ParseM2M2headerClass.isFilteredSamples = true;
                }
                else
                {
                    commonstarttime = ParseM2M2headerClass.GetEpochDeltaTime(calcEpochTime_adxl[0]);
                    val = 0f;
                    if (commonstarttime < val)
                    {
                        ParseM2M2headerClass.isFilteredSamples = true;
                    }
                    else
                    {
                        ParseM2M2headerClass.isFilteredSamples = false;
                    }
                }

                // The absolute offsets 12, 18 and 24 match where the preceding reads stop, which
                // pins each field group to its fixed position in the block.
                index = 12;
                for (int j = 0; j < NUM_ACCEL_SAMPLES; j++)
                {
                    // Each delta from Assemble_int is cast to uint and added to the running tick,
                    // so a negative value wraps and in effect subtracts. Example: running 1,000
                    // plus delta 32 gives 1,032. Inside this loop, any decrease adds the previous
                    // raw tick to the base whatever the appType.
                    calculatedEpochTime_adpd += (uint)(Assemble_int(packet.Payload[index++], packet.Payload[index++]));

                    if (calculatedEpochTime_adpd < DisassemblePacket.previouspsticksSyncAdpd)
                    {
                        DisassemblePacket.GPMDateTimeTicksSyncAdpd = DisassemblePacket.GPMDateTimeTicksSyncAdpd + DisassemblePacket.previouspsticksSyncAdpd;
                    }
                    timestamp = DisassemblePacket.GPMDateTimeTicksSyncAdpd + calculatedEpochTime_adpd;
                    calcEpochTime_adpd[j + 1] = (timestamp / DisassemblePacket.FreqFactor);
                    DisassemblePacket.previouspsticksSyncAdpd = calculatedEpochTime_adpd;
                }
                
                index = 18;
                for (int j = 0; j < NUM_ACCEL_SAMPLES; j++)
                {
                    // The ADXL deltas build samples 1 to 3 the same way, from bytes 18–23.
                    calculatedEpochTime_adxl += (uint)(Assemble_int(packet.Payload[index++], packet.Payload[index++]));

                    if (calculatedEpochTime_adxl < DisassemblePacket.previouspsticksSyncAdxl)
                    {
                        DisassemblePacket.GPMDateTimeTicksSyncAdxl = DisassemblePacket.GPMDateTimeTicksSyncAdxl + DisassemblePacket.previouspsticksSyncAdxl;
                    }
                    timestamp = DisassemblePacket.GPMDateTimeTicksSyncAdxl + calculatedEpochTime_adxl;
                    calcEpochTime_adxl[j + 1] = (timestamp / DisassemblePacket.FreqFactor);
                    DisassemblePacket.previouspsticksSyncAdxl = calculatedEpochTime_adxl;
                }
                index = 24;
                // Four 32-bit PPG values are read from byte 24. filterTypePPG 1 uses the
                // moving-average filter and 3 uses the band-pass filter, each only when its object
                // is not null. Types 6 and 0, any other value, and a missing filter all leave
                // FiltSlotA[j] at 0, because the array is new on every call.
                for (int j = 0; j < NUM_PPG_SAMPLES; j++)
                {
                    slota[j] = Assemble_int(packet.Payload[index++], packet.Payload[index++], packet.Payload[index++], packet.Payload[index++]);
                    if (ParseM2M2headerClass.filterTypePPG != 0)
                    {
                        switch (ParseM2M2headerClass.filterTypePPG)
                        {
                            case 6:
                                break;
                            case 1:
                                if (ParseM2M2headerClass.movingAverageFilterPPG != null)
                                {
                                    FiltSlotA[j] = (int)ParseM2M2headerClass.movingAverageFilterPPG.ProcessSample(slota[j]);
                                }
                                break;
                            case 3:
                                if (ParseM2M2headerClass.bandPassFilterPPG != null)
                                {
                                    FiltSlotA[j] = (int)ParseM2M2headerClass.bandPassFilterPPG.ProcessSample(slota[j]);
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }

                for (int j = 0; j < NUM_PPG_SAMPLES; j++)
                {
                    adxlx[j] = (short)(Assemble_int(packet.Payload[index++], packet.Payload[index++]));
                    // Keeps the low 14 bits and copies bits 12–13 into bits 14–15. Examples:
                    // 0x3FFF becomes 0xFFFF, read as short −1; 0x1000 becomes 0x5000; 0x0FFF stays
                    // 0x0FFF. Whatever bits 14–15 held in the raw value is dropped first.
                    adxlx[j] = (short)((adxlx[j] & 0x3FFF) | ((adxlx[j] & 0x3000) << 2));
                }
                for (int j = 0; j < NUM_PPG_SAMPLES; j++)
                {
                    adxly[j] = (short)(Assemble_int(packet.Payload[index++], packet.Payload[index++]));
                    adxly[j] = (short)((adxly[j] & 0x3FFF) | ((adxly[j] & 0x3000) << 2));
                }

                // Only the z reads are guarded. If the payload ends early, the exception is
                // printed, the unread z values stay 0, and parsing goes on to emit all four
                // samples.
                try
                {
                    for (int j = 0; j < NUM_PPG_SAMPLES; j++)
                    {
                        adxlz[j] = (short)(Assemble_int(packet.Payload[index++], packet.Payload[index++]));
                        adxlz[j] = (short)((adxlz[j] & 0x3FFF) | ((adxlz[j] & 0x3000) << 2));
                    }
                }
                catch (Exception Ex)
                {
                    Console.WriteLine("Ex: " + Ex);
                }
                break;
            }

            // Every call emits exactly four samples and raises filtertapCountPPG by four. Sample j
            // pairs ADPD time j and ADXL time j with PPG value j and accelerometer values j.
            for (int j = 0; j < NUM_PPG_SAMPLES; j++)
            {
                ParseM2M2headerClass.filtertapCountPPG = ParseM2M2headerClass.filtertapCountPPG + 1;
                tsAdpd = calcEpochTime_adpd[j];
                tsAdxl = calcEpochTime_adxl[j];
                slotB = slota[j];
                FiltSlotB = FiltSlotA[j];
                x = adxlx[j];
                y = adxly[j];
                z = adxlz[j];
                // With filterTypePPG 0 the FilteredData field is written as 0 rather than taken
                // from FiltSlotA.
                if (ParseM2M2headerClass.filterTypePPG == 0)
                {
                    SyncADPDADXLstructPair.Add(new SyncADPDADXLPair(tsAdpd, slotB, 0, tsAdxl, x, y, z));
                }
                else
                {
                    SyncADPDADXLstructPair.Add(new SyncADPDADXLPair(tsAdpd, slotB, FiltSlotB, tsAdxl, x, y, z));
                }
            }
            // If building the JSON throws, the error is printed and the method returns null, so
            // callers have to accept a null result.
            try
            {
                json = new JObject(new JProperty("SyncPPGAppStream",
                                       new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.SYNCPPG),
                                                                                             new JProperty("SyncPPG", new JArray(new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                                                                                                                                from l in SyncADPDADXLstructPair
                                                                                                                                select new JObject(
                                                                                                                                new JProperty("tsadpd", l.Tadpd),
                                                                                                                                        new JProperty("slotB", l.SlotB),
                                                                                                                                                new JProperty("FilteredData", l.SlotBFiltered),
                                                                                                                                        new JProperty("tsadxl", l.Tadxl),
                                                                                                                                                new JProperty("x", l.X),
                                                                                                                                                new JProperty("y", l.Y),
                                                                                                                                                new JProperty("z", l.Z)))))));
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in sync ppg = "+ex);
            }
            return (json);

        }

        internal static JObject Parse_RALDAREN_MAIL_ADDR_SENSOR_AGC_Stream(M2M2Packet packet)
        {
            return null;
        }

        /// <summary>
        /// Byte 4 is skipped and the timestamp is read from bytes 5–8. Then come 16 settings: a
        /// float at 9–12, four single bytes at 13–16, a float at 17–20, four bytes at 21–24, a
        /// float at 25–28 and five bytes at 29–33. That is 1+4+1+4+1+5 = 16 values, which fills
        /// settings exactly, so one more value would need a larger array.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SENSOR_SH_Reg_Configuration_Stream(M2M2Packet packet)
        {
            JObject json = null;
            int index = 5;
            float[] settings = new float[16];
            uint calculatedEpochTime = 0;
            uint ticks_diff = 0;
            calculatedEpochTime = Assemble_unsignedint(packet.Payload[index++], packet.Payload[index++], packet.Payload[index++], packet.Payload[index++]);
            // PERSEUS uses the fixed increment on any backward step. Other types use the 2^26
            // threshold and 2^32 rule, with the Agc previous-tick and base fields.
            if (ParseM2M2headerClass.appType == ParseM2M2headerClass.PERSEUS)
            {
                if (calculatedEpochTime < DisassemblePacket.previouspsticksAgc)
                {
                    DisassemblePacket.GPMDateTimeTicksAgc = DisassemblePacket.GPMDateTimeTicksAgc + 2764800000.0;
                }
            }
            else
            {
                ticks_diff = (calculatedEpochTime > DisassemblePacket.previouspsticksAgc) ? (calculatedEpochTime - DisassemblePacket.previouspsticksAgc) : (DisassemblePacket.previouspsticksAgc - calculatedEpochTime);
                if (calculatedEpochTime < DisassemblePacket.previouspsticksAgc && ticks_diff > 67108864.0)
                {
                    DisassemblePacket.GPMDateTimeTicksAgc = DisassemblePacket.GPMDateTimeTicksAgc + 4294967296.0;
                }
            }
            double epoch = (DisassemblePacket.GPMDateTimeTicksAgc + calculatedEpochTime) / DisassemblePacket.FreqFactor;
            DisassemblePacket.previouspsticksAgc = calculatedEpochTime;

            int len = 4;
            int j = 0;
            byte[] tia = new byte[len];
            byte[] resistor = new byte[len];
            byte[] lowPower = new byte[len];
            // Each float is a 4-byte copy decoded by ConvertByteArrayToFloat, so its byte order is
            // set by that helper.
            Buffer.BlockCopy(packet.Payload, index, tia, 0, len);
            index = index + len;
            settings[j++] = ConvertByteArrayToFloat(tia);
            // The one-byte Assemble_int overload turns each single byte into one float setting.
            settings[j++] = (float)(Assemble_int(packet.Payload[index++]));
            settings[j++] = (float)(Assemble_int(packet.Payload[index++]));
            settings[j++] = (float)(Assemble_int(packet.Payload[index++]));
            settings[j++] = (float)(Assemble_int(packet.Payload[index++]));
            Buffer.BlockCopy(packet.Payload, index, resistor, 0, len);
            index = index + len;
            settings[j++] = ConvertByteArrayToFloat(resistor);
            settings[j++] = (float)(Assemble_int(packet.Payload[index++]));
            settings[j++] = (float)(Assemble_int(packet.Payload[index++]));
            settings[j++] = (float)(Assemble_int(packet.Payload[index++]));
            settings[j++] = (float)(Assemble_int(packet.Payload[index++]));
            Buffer.BlockCopy(packet.Payload, index, lowPower, 0, len);
            index = index + len;
            settings[j++] = ConvertByteArrayToFloat(lowPower);
            settings[j++] = (float)(Assemble_int(packet.Payload[index++]));
            settings[j++] = (float)(Assemble_int(packet.Payload[index++]));
            settings[j++] = (float)(Assemble_int(packet.Payload[index++]));
            settings[j++] = (float)(Assemble_int(packet.Payload[index++]));
            settings[j++] = (float)(Assemble_int(packet.Payload[index++]));
            

            try
            {
                // RegConfigInfo holds the sequence number, the timestamp, and whatever
                // SerializeSettingsData builds from the 16 values. The raw packet part is tagged
                // App_Stream.AGC.
                json = new JObject(new JProperty("SHRegConfigStream",
                                new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.AGC),
                                                                                          new JProperty("RegConfigInfo", new JObject(new JProperty("seqno", packet.Seqno.ToString()),
                                                                                                                        new JProperty("ts", epoch),
                                                                                                                        SerializeM2M2Packets.SerializeSettingsData(settings))))));
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Configuration parsing = " + ex);
            }
            return (json);
        }

        /// <summary>
        /// The header matches the register configuration parser: byte 4 is skipped and the
        /// timestamp sits at 5–8, tracked with its own DebugRegConfig fields. Exactly 61 raw bytes
        /// follow at 9–69, so the payload needs at least 70 bytes.
        /// </summary>
        internal static JObject Parse_SH_Debug_Reg_Configuration_Stream(M2M2Packet packet)
        {
            JObject json = null;
            int index = 5;
            byte[] regVal = new byte[61];
            uint calculatedEpochTime = 0;
            uint ticks_diff = 0;
            calculatedEpochTime = Assemble_unsignedint(packet.Payload[index++], packet.Payload[index++], packet.Payload[index++], packet.Payload[index++]);
            if (ParseM2M2headerClass.appType == ParseM2M2headerClass.PERSEUS)
            {
                if (calculatedEpochTime < DisassemblePacket.previouspsticksDebugRegConfig)
                {
                    DisassemblePacket.GPMDateTimeTicksDebugRegConfig = DisassemblePacket.GPMDateTimeTicksDebugRegConfig + 2764800000.0;
                }
            }
            else
            {
                ticks_diff = (calculatedEpochTime > DisassemblePacket.previouspsticksDebugRegConfig) ? (calculatedEpochTime - DisassemblePacket.previouspsticksDebugRegConfig) : (DisassemblePacket.previouspsticksDebugRegConfig - calculatedEpochTime);
                if (calculatedEpochTime < DisassemblePacket.previouspsticksDebugRegConfig && ticks_diff > 67108864.0)
                {
                    DisassemblePacket.GPMDateTimeTicksDebugRegConfig = DisassemblePacket.GPMDateTimeTicksDebugRegConfig + 4294967296.0;
                }
            }
            double epoch = (DisassemblePacket.GPMDateTimeTicksDebugRegConfig + calculatedEpochTime) / DisassemblePacket.FreqFactor;
            DisassemblePacket.previouspsticksDebugRegConfig = calculatedEpochTime;
            // The 61 bytes are copied one at a time; BitConverter.ToString then writes them as
            // hyphen-separated hex pairs, for example 0x0A and 0xFF become "0A-FF".
            for (int i = 0; i < regVal.Length; i++)
            {
                regVal[i] = packet.Payload[index++];
            }

            try
            {
                json = new JObject(new JProperty("SHDebugRegConfigStream",
                                new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.AGC),
                                                                                          new JProperty("DebugRegConfigInfo", new JObject(new JProperty("seqno", packet.Seqno.ToString()),
                                                                                                                        new JProperty("ts", epoch),
                                                                                                                        new JProperty("RegVal", BitConverter.ToString(regVal)))))));
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Configuration parsing = " + ex);
            }
            return (json);
        }

        internal static JObject Parse_RALDAREN_MAIL_ADDR_SENSOR_STATIC_AGC_Stream(M2M2Packet packet)
        {
            return null;
        }

        /// <summary>
        /// The layout is: timestamp 4–7, libstate 8–9, hr 10–11, confidence 12–13, hrtype 14–15, rr
        /// 16–17, then every remaining byte as hex dbginfo. The Ppg tick fields are shared with the
        /// SPO2 parser, so interleaved packets of the two streams shift each other's base.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SENSOR_PPG_Stream(M2M2Packet packet)
        {
            int index = 4;
            uint calculatedEpochTime = 0;
            double epoch = 0;
            calculatedEpochTime = Assemble_unsignedint(packet.Payload[index++], packet.Payload[index++], packet.Payload[index++], packet.Payload[index++]);
            // Same PERSEUS and previous-tick rule as the synchronized ADPD timestamp.
            if (ParseM2M2headerClass.appType == ParseM2M2headerClass.PERSEUS)
            {
                if (calculatedEpochTime < DisassemblePacket.previouspsticksPpg)
                {
                    DisassemblePacket.GPMDateTimeTicksPpg = DisassemblePacket.GPMDateTimeTicksPpg + 2764800000.0;
                }
            }
            else
            {
                if (calculatedEpochTime < DisassemblePacket.previouspsticksPpg)
                {
                    DisassemblePacket.GPMDateTimeTicksPpg = DisassemblePacket.GPMDateTimeTicksPpg + DisassemblePacket.previouspsticksPpg;
                }
            }
            epoch = (DisassemblePacket.GPMDateTimeTicksPpg + calculatedEpochTime) / DisassemblePacket.FreqFactor;
            // This packet's time against the common start sets isFilteredSamples. A null delta
            // compares as not negative and clears the flag.
            double? commonstarttime = ParseM2M2headerClass.GetEpochDeltaTime(epoch);
            double val = 0;
            if (commonstarttime < val)
            {
                ParseM2M2headerClass.isFilteredSamples = true;
            }
            else
            {
                ParseM2M2headerClass.isFilteredSamples = false;
            }
            DisassemblePacket.previouspsticksPpg = calculatedEpochTime;


            int libstate = Assemble_int(packet.Payload[index++], packet.Payload[index++]);

            int hr = Assemble_int(packet.Payload[index++], packet.Payload[index++]);
            // hr is converted from fixed point and kept as text with two decimals. Confidence is
            // scaled by 100, so a fraction of 0.5 becomes "50.00". ToString("F2") uses the current
            // culture, so the decimal separator can differ.
            var hr1 = FIXED16Q4_TO_FLOAT(hr);
            var hrs = hr1.ToString("F2");

            int confidence = Assemble_int(packet.Payload[index++], packet.Payload[index++]);
            float confid = 100 * (FIXED16Q10_TO_FLOAT(confidence));
            var cons = confid.ToString("F2");

            int hrtype = Assemble_int(packet.Payload[index++], packet.Payload[index++]);
            int rr = Assemble_int(packet.Payload[index++], packet.Payload[index++]);
            string dbginfo = BitConverter.ToString(packet.Payload, index);
            // The SyncPPG property is a two-element array: an object with only the sequence
            // number, then an object with the decoded values.
            return (new JObject(new JProperty("PPGAppStream",
                                   new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.PPG),
                                                                                         new JProperty("SyncPPG", new object[]{ new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                                                                                             new JObject(new JProperty("ts", epoch),
                                                                                             new JProperty("libstate", libstate),
                                                                                             new JProperty("hr", hrs),
                                                                                             new JProperty("confidence", cons),
                                                                                             new JProperty("hrtype", hrtype),
                                                                                             new JProperty("rr", rr),
                                                                                             new JProperty("dbginfo", dbginfo))})))));
        }

        /// <summary>
        /// The layout is: timestamp 4–7, libstate 8–9, hr 10–11, spo2 12–13, ten dbginfo bytes at
        /// 14–23, and an 8-byte double at 34–41. Bytes 24–33 are not read. The payload needs at
        /// least 42 bytes.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SENSOR_SPO2_Stream(M2M2Packet packet)
        {
            int index = 4;
            uint calculatedEpochTime = 0;
            double epoch = 0;
            int datastart = 34;
            byte[] perf = new byte[8];
            calculatedEpochTime = Assemble_unsignedint(packet.Payload[index++], packet.Payload[index++], packet.Payload[index++], packet.Payload[index++]);
            // The PPG stream's previous-tick and base fields are reused here. A backward step
            // always adds the previous raw tick, with no appType check.
            if (calculatedEpochTime < DisassemblePacket.previouspsticksPpg)
            {
                DisassemblePacket.GPMDateTimeTicksPpg = DisassemblePacket.GPMDateTimeTicksPpg + DisassemblePacket.previouspsticksPpg;
            }

            epoch = (DisassemblePacket.GPMDateTimeTicksPpg + calculatedEpochTime) / DisassemblePacket.FreqFactor;
            double? commonstarttime = ParseM2M2headerClass.GetEpochDeltaTime(epoch);
            double val = 0;
            if (commonstarttime < val)
            {
                ParseM2M2headerClass.isFilteredSamples = true;
            }
            else
            {
                ParseM2M2headerClass.isFilteredSamples = false;
            }
            DisassemblePacket.previouspsticksPpg = calculatedEpochTime;


            int libstate = Assemble_int(packet.Payload[index++], packet.Payload[index++]);

            int hr = Assemble_int(packet.Payload[index++], packet.Payload[index++]);

            int spo2 = Assemble_int(packet.Payload[index++], packet.Payload[index++]);

            // Only ten bytes go into dbginfo here, unlike the PPG parser, which takes everything
            // to the end.
            string dbginfo = BitConverter.ToString(packet.Payload, index, 10);

            // The perfusion bytes come from the fixed offset datastart, not from the running
            // index.
            Array.Copy(packet.Payload, datastart, perf, 0, 8);
            double perfusion = ConvertByteArrayToDouble(perf);

            return (new JObject(new JProperty("SPO2DebugStream",
                                   new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.PPG),
                                                                                         new JProperty("DebugStream", new object[]{ new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                                                                                             new JObject(new JProperty("ts", epoch),
                                                                                             new JProperty("libstate", libstate),
                                                                                             new JProperty("hr", hr),
                                                                                             new JProperty("spo2", spo2),
                                                                                             new JProperty("rr", perfusion),
                                                                                             new JProperty("dbginfo", dbginfo))})))));
        }

        /// <summary>
        /// The layout is: 32-bit step count at 4–7, 16-bit algorithm status at 8–9, timestamp at
        /// 10–13. The timestamp is unwrapped with the 2^26 threshold and 2^32 rule in the Ped and
        /// Pedo fields.
        /// </summary>
        internal static JObject Parse_PED(M2M2Packet packet)
        {
            int index = 4;
            uint calculatedEpochTime = 0;
            uint ticks_diff = 0;
            int steps = Assemble_int(packet.Payload[index++], packet.Payload[index++], packet.Payload[index++], packet.Payload[index++]);
            int algo_status = Assemble_int(packet.Payload[index++], packet.Payload[index++]);
            calculatedEpochTime = Assemble_unsignedint(packet.Payload[index++], packet.Payload[index++], packet.Payload[index++], packet.Payload[index++]);
            ticks_diff = (calculatedEpochTime > DisassemblePacket.previouspsticksPed) ? (calculatedEpochTime - DisassemblePacket.previouspsticksPed) : (DisassemblePacket.previouspsticksPed - calculatedEpochTime);
            if (calculatedEpochTime < DisassemblePacket.previouspsticksPed && ticks_diff > 67108864.0)
            {
                DisassemblePacket.GPMDateTimeTicksPedo = DisassemblePacket.GPMDateTimeTicksPedo + 4294967296.0;
            }
            double epoch = (DisassemblePacket.GPMDateTimeTicksPedo + calculatedEpochTime) / DisassemblePacket.FreqFactor;
            DisassemblePacket.previouspsticksPed = calculatedEpochTime;

            // Unlike the other streams, the fields sit directly under PedometerStream, with no
            // array and no nested info object.
            return (new JObject(new JProperty("PedometerStream",
                                   new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.PEDOMETER),
                                                                                       new JProperty("seqno", packet.Seqno.ToString()),
                                                                                       new JProperty("ts", epoch),
                                                                                       new JProperty("Steps", steps),
                                                                                       new JProperty("AlgorithmStatus", algo_status)))));
        }
    }
}
