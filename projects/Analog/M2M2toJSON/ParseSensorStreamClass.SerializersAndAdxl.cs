/*
 * Converts M2M2 sensor stream packets into Newtonsoft JSON objects for the ADXL, HRV, MD and SWO2
 * streams, and for ADPD and ECG sample lists. Small helpers map slot names and source addresses to
 * integers, and a helper runs ECG samples through a QRS detector plugin that is loaded on the
 * first call. Each stream parser turns a device tick counter into a timestamp: it adds a
 * per-stream rollover offset kept in DisassemblePacket, then divides by FreqFactor. Those offsets
 * and the last tick counter of each stream stay set between calls, so packets of one stream must
 * be parsed in arrival order. ADXL parsing also uses shared static fields of this class.
 */
using LogHandlerSpO2;
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

using Analog.QRSDetector;
using Analog.QRSDetectorLog;

namespace M2M2toJSON
{
    partial class ParseSensorStreamClass
    {
        /// <summary>
        /// Returns the slot number for the first slot string found as a substring of SlotName,
        /// testing None, then A through L. None gives 0 and A to L give 1 to 12, so a name with no
        /// match also gives 0 and looks the same as None. Because this is a substring test, the
        /// earlier test decides whenever one slot string appears inside another. A null SlotName
        /// throws NullReferenceException from Contains.
        /// </summary>
        public static int GetSlot(string SlotName)
        {
            int iSlot = Constants.Zero;
            if (SlotName.Contains(strSlotNone))
            {
                iSlot = Constants.Zero;
            }
            else if (SlotName.Contains(strSlotA))
            {
                iSlot = 1;
            }
            else if (SlotName.Contains(strSlotB))
            {
                iSlot = 2;
            }
            else if (SlotName.Contains(strSlotC))
            {
                iSlot = 3;
            }
            else if (SlotName.Contains(strSlotD))
            {
                iSlot = 4;
            }
            else if (SlotName.Contains(strSlotE))
            {
                iSlot = 5;
            }
            else if (SlotName.Contains(strSlotF))
            {
                iSlot = 6;
            }
            else if (SlotName.Contains(strSlotG))
            {
                iSlot = 7;
            }
            else if (SlotName.Contains(strSlotH))
            {
                iSlot = 8;
            }
            else if (SlotName.Contains(strSlotI))
            {
                iSlot = 9;
            }
            else if (SlotName.Contains(strSlotJ))
            {
                iSlot = 10;
            }
            else if (SlotName.Contains(strSlotK))
            {
                iSlot = 11;
            }
            else if (SlotName.Contains(strSlotL))
            {
                iSlot = 12;
            }
            return iSlot;
        }

        /// <summary>
        /// Builds the "UnitData" property for ADPD CL samples. A sample array is written only when
        /// ECGLogged is zero and unitTypeECG is non-zero. In every other case the property holds an
        /// empty string rather than an array.
        /// </summary>
        static JProperty SerializeADPDCLUnitData(List<PacketStructureClass.AdpdCl_Pair> unitData_cl)
        {
            JProperty packet_cl = null;

            if (ParseM2M2headerClass.ECGLogged == Constants.Zero)
            {
                if (ParseM2M2headerClass.unitTypeECG != 0)
                {
                    // With lit support each sample object gets three keys, dark, signal and lit.
                    // Without it the lit key is left out entirely.
                    if (ParseM2M2headerClass.is_LitSupported == true)
                    {
                        packet_cl = new JProperty("UnitData",
                      new JArray(
                          from adpdcl_data in unitData_cl
                          select new JObject(
                          new JProperty("Adpddata_D", adpdcl_data.dark_Cl),
                          new JProperty("Adpddata_S", adpdcl_data.signal_Cl),
                            new JProperty("Adpddata_L", adpdcl_data.lit_Cl))));
                    }
                    else
                    {
                        packet_cl = new JProperty("UnitData",
                     new JArray(
                         from adpdcl_data in unitData_cl
                         select new JObject(
                         new JProperty("Adpddata_D", adpdcl_data.dark_Cl),
                         new JProperty("Adpddata_S", adpdcl_data.signal_Cl))));
                    }

                }
                else
                {
                    packet_cl = new JProperty("UnitData", "");
                }
            }
            else
            {
                packet_cl = new JProperty("UnitData", "");
            }

            return packet_cl;
        }

        /// <summary>
        /// Works like the UnitData builder but outputs "FilteredData". Its gate is filterTypePPG
        /// instead of unitTypeECG, and ECGLogged must still be zero.
        /// </summary>
        static JProperty SerializeADPDCLFilteredData(List<PacketStructureClass.AdpdClFilter_Pair> filteredData_cl)
        {
            JProperty packet_cl = null;

            if (ParseM2M2headerClass.ECGLogged == Constants.Zero)
            {
                if (ParseM2M2headerClass.filterTypePPG != Constants.Zero)
                {
                    if (ParseM2M2headerClass.is_LitSupported == true)
                    {
                        packet_cl = new JProperty("FilteredData",
                      new JArray(
                         from adpdcl_data in filteredData_cl
                         select new JObject(
                         new JProperty("Adpddata_D", adpdcl_data.dark_Cl),
                         new JProperty("Adpddata_S", adpdcl_data.signal_Cl),
                         new JProperty("Adpddata_L", adpdcl_data.lit_Cl))));
                    }
                    else
                    {
                        packet_cl = new JProperty("FilteredData",
                     new JArray(
                        from adpdcl_data in filteredData_cl
                        select new JObject(
                        new JProperty("Adpddata_D", adpdcl_data.dark_Cl),
                        new JProperty("Adpddata_S", adpdcl_data.signal_Cl))));
                    }

                }
                else
                {
                    packet_cl = new JProperty("FilteredData", "");
                }
            }
            else
            {
                packet_cl = new JProperty("FilteredData", "");
            }

            return packet_cl;

        }

        /// <summary>
        /// Writes one object per list entry, each holding its Qoffset value. An empty list gives an
        /// empty array.
        /// </summary>
        internal static JProperty SerializeQoffsetPacket(List<PacketStructureClass.EcgQoffset_Pair> ecgdataQoffset)
        {
            JProperty ecgPacket_cl = null;
            ecgPacket_cl = new JProperty("QoffsetData",
          new JArray(
              from ecgData in ecgdataQoffset
              select new JObject(
              new JProperty("Qoffset", ecgData.signalQoffset))));

            return ecgPacket_cl;
        }

        /// <summary>
        /// The array begins with a header object holding the current ECG filter type. Json.NET
        /// flattens the LINQ sequence, so one object per sample follows that header. For two
        /// samples the result is [{FilterType}, {ECG_FilteredData}, {ECG_FilteredData}].
        /// </summary>
        internal static JProperty SerializeFilteredPacket(List<PacketStructureClass.ECGUnitPair> ECG_Filter)
        {
            JProperty ecgPacket_cl = null;
            ecgPacket_cl = new JProperty("FilteredData",
              new JArray(
              new JObject(new JProperty("FilterType", ParseM2M2headerClass.filterTypeECG.ToString())),
              from ecgData in ECG_Filter
                  select new JObject(
                  new JProperty("ECG_FilteredData", ecgData.Value))));

            return ecgPacket_cl;

        }

        /// <summary>
        /// Same layout as the filtered builder: a header object with the ECG unit type comes first,
        /// then one "ECG_UnitData" object per sample.
        /// </summary>
        internal static JProperty SerializeUnitPacket(List<PacketStructureClass.ECGUnitPair> ECG_Unit)
        {
            JProperty ecgPacket_cl = null;
            ecgPacket_cl = new JProperty("UnitData",
              new JArray(
              new JObject(new JProperty("UnitType", ParseM2M2headerClass.unitTypeECG.ToString())),
              from ecgData in ECG_Unit
                  select new JObject(
                  new JProperty("ECG_UnitData", ecgData.Value))));

            return ecgPacket_cl;
        }

        /// <summary>
        /// Maps the twelve ADPD4000 C sources to 1 through 12. The order is channel group 0 slots 1
        /// to 4, then group 1, then group 2, so C_1_2 maps to 6. Any other address keeps the
        /// default of 1 and cannot be told apart from C_0_1.
        /// </summary>
        public static int Get_SpO2Source(int sourceAddress)
        {
            int MD_Source = 1;

            try
            {
                switch (sourceAddress)
                {
                    case (int)SensorAddress.SRC_ADPD4000_C_0_1:
                        MD_Source = 1;
                        break;
                    case (int)SensorAddress.SRC_ADPD4000_C_0_2:
                        MD_Source = 2;
                        break;
                    case (int)SensorAddress.SRC_ADPD4000_C_0_3:
                        MD_Source = 3;
                        break;
                    case (int)SensorAddress.SRC_ADPD4000_C_0_4:
                        MD_Source = 4;
                        break;
                    case (int)SensorAddress.SRC_ADPD4000_C_1_1:
                        MD_Source = 5;
                        break;
                    case (int)SensorAddress.SRC_ADPD4000_C_1_2:
                        MD_Source = 6;
                        break;
                    case (int)SensorAddress.SRC_ADPD4000_C_1_3:
                        MD_Source = 7;
                        break;
                    case (int)SensorAddress.SRC_ADPD4000_C_1_4:
                        MD_Source = 8;
                        break;
                    case (int)SensorAddress.SRC_ADPD4000_C_2_1:
                        MD_Source = 9;
                        break;
                    case (int)SensorAddress.SRC_ADPD4000_C_2_2:
                        MD_Source = 10;
                        break;
                    case (int)SensorAddress.SRC_ADPD4000_C_2_3:
                        MD_Source = 11;
                        break;
                    case (int)SensorAddress.SRC_ADPD4000_C_2_4:
                        MD_Source = 12;
                        break;

                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return MD_Source;
        }

        /// <summary>
        /// Maps a temperature source address to its output code: MAXM86161 gives 3, AD5940 gives 4,
        /// and ADPD4000 TEMP_0 to TEMP_2 give 10 to 12. Any other address returns the default 1.
        /// </summary>
        public static int Get_TemperatureSource(int sourceAddress)
        {
            int temp_Source = 1;
            try
            {
                switch (sourceAddress)
                {
                    case (int)SensorAddress.MAXM86161_INTERNAL_TEMPERATURE:      //Max Temperature
                        temp_Source = 3;
                        break;
                    case (int)SensorAddress.AD5940_TEMPARature_GENERIC_UNIT:     //AD5940 Temperature
                        temp_Source = 4;
                        break;
                    case (int)SensorAddress.SRC_ADPD4000_TEMP_0:                 //ADPD4000C
                        temp_Source = 10;
                        break;
                    case (int)SensorAddress.SRC_ADPD4000_TEMP_1:
                        temp_Source = 11;
                        break;
                    case (int)SensorAddress.SRC_ADPD4000_TEMP_2:
                        temp_Source = 12;
                        break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return temp_Source;
        }

        /// <summary>
        /// Feeds ECG samples through the shared QRS detector plugin and returns the heart rate it
        /// reports. heart_rate and uiKalman start at zero on every call, so the method returns 0
        /// whenever no detector runs.
        /// </summary>
        public static uint ReadEcgData(uint value)
        {
            uint heart_rate = 0;
            uint uiKalman = 0;
            try
            {

                // On the first call the method only loads and configures the plugin, then returns
                // 0 without processing value. The sample passed on that call is dropped.
                if (currentEcgPlugin == null)
                {
                    var ecgPlugins = new Analog.QRSDetectorLog.ECGImporter();
                    ecgPlugins.DoImport();

                    ParseSensorStreamClass.ecgPlugins = ecgPlugins.getEcgPlugins();
                    currentEcgPlugin = null;

                    if (ParseSensorStreamClass.ecgPlugins != null)
                    {
                        // Each plugin overwrites the choice, so the last one enumerated is used.
                        // If none are found, currentEcgPlugin stays null and the config call below
                        // throws. The catch reports it and 0 is returned, and the next call tries
                        // the import again.
                        foreach (var plugin in ParseSensorStreamClass.ecgPlugins)
                        {
                            currentEcgPlugin = plugin;
                        }
                    }

                    // Config index 0 receives the sample frequency and index 1 the median setting.
                    // Both are passed by ref into shared header fields. Init runs only after both
                    // writes.
                    currentEcgPlugin.ecg_ConfigWrite(0, ref ParseM2M2headerClass.SampleFreq);
                    currentEcgPlugin.ecg_ConfigWrite(1, ref ParseM2M2headerClass.ECGMedian);
                    currentEcgPlugin.ecg_Init();

                    return 0U;
                }
                   

                // In file mode the value argument is ignored. The whole etc\ECGData.txt file under
                // the application directory is replayed on every call, one uint per line. The
                // returned heart rate is the one left by the last line.
                if (sboolECGfromFile == true)
                {
                    string fileName = System.IO.Path.GetDirectoryName(AppContext.BaseDirectory) + @"\etc\ECGData.txt";

                    string line;

                    System.IO.StreamReader file = new System.IO.StreamReader(fileName);

                    try
                    {
                        if (file == null)
                        {
                            Console.WriteLine("Cannot open file");
                            return 0U;
                        }

                        while ((line = file.ReadLine()) != null)
                        {
                            // A line that is not a valid uint throws FormatException. The finally
                            // block still disposes the reader, and the outer catch then returns
                            // whatever heart rate the earlier lines produced.
                            value = uint.Parse(line);

                            if (ParseM2M2headerClass.ECGType == 1)
                                currentEcgPlugin.ecg_QRSdetector_Sport(value, ref uiKalman, ref heart_rate);
                            else if (ParseM2M2headerClass.ECGType == 2)
                                currentEcgPlugin.ecg_QRSdetector_Monitor(value, ref uiKalman, ref heart_rate);
                        }
                    }
                    finally
                    {
                        file.Dispose();
                    }
                }
                else
                {
                    // ECGType 1 selects the sport detector and 2 the monitor detector. Any other
                    // type runs no detector and the method returns 0.
                    if (ParseM2M2headerClass.ECGType == 1)
                        currentEcgPlugin.ecg_QRSdetector_Sport(value, ref uiKalman, ref heart_rate);

                    else if (ParseM2M2headerClass.ECGType == 2)
                        currentEcgPlugin.ecg_QRSdetector_Monitor(value, ref uiKalman, ref heart_rate);
                }
            }

            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            
            return heart_rate;


        }

        /// <summary>
        /// Decodes an ADXL accelerometer packet. Byte 4 is the data type, bytes 5 to 8 are an
        /// absolute tick count, and bytes 9 to 14 hold the first x, y and z sample. Each later
        /// sample takes 8 bytes: a 2-byte tick delta followed by three 2-byte axes. The index i is
        /// a shared static field, reset here to 4 at the start of every packet.
        /// </summary>
        static internal JObject Parse_RALDAREN_MAIL_ADDR_SENSOR_ADXL_Stream(M2M2Packet packet)
        {
            JObject ADXLInfo = null;
            i = Constants.Four;
            previousTimestamp = 0;
            currPsticks = 0;
            currentAbsAdxl = 0;
            initialTs = 0;
            ts = 0;
            double? seqTimestamp = 0;
            // Enum.GetName returns null when the byte matches no member, and "Info" is then
            // written as null.
            string info = Enum.GetName(typeof(RALDAREN_MAIL_SENSOR_ADXL_RAW_DATA_TYPES_ENUM_t), packet.Payload[i++]);
            List<PacketStructureClass.ADXLPair> adxlData = new List<PacketStructureClass.ADXLPair>();

            ////PSticks
            currPsticks = Utils.Assemble_unsignedint(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);
            

            // A tick count lower than the previous packet's counts as a counter rollover. On
            // PERSEUS the offset grows by the constant 2764800000. On other app types it grows by
            // the previous tick value instead.
            if (ParseM2M2headerClass.appType == ParseM2M2headerClass.PERSEUS)
            {
                if (currPsticks < DisassemblePacket.previouspsticksAdxl)
                    DisassemblePacket.GPMDateTimeTicksAdxl = DisassemblePacket.GPMDateTimeTicksAdxl + 2764800000.0;

            }
            else
            {
                if (currPsticks < DisassemblePacket.previouspsticksAdxl)
                    DisassemblePacket.GPMDateTimeTicksAdxl = DisassemblePacket.GPMDateTimeTicksAdxl + DisassemblePacket.previouspsticksAdxl;
            }

            // Example: offset 0 and previous ticks 5000, then a packet arrives with 200 ticks on a
            // non-PERSEUS device. The offset becomes 5000, so the absolute tick count is 5200 and
            // the timestamp is 5200 / FreqFactor.
            previousTimestamp = DisassemblePacket.GPMDateTimeTicksAdxl + currPsticks;

            initialTs = previousTimestamp / DisassemblePacket.FreqFactor;

            // A negative epoch delta sets the shared isFilteredSamples flag, and a zero or
            // positive one clears it. The flag reflects only the latest ADXL packet's first
            // sample.
            seqTimestamp = ParseM2M2headerClass.GetEpochDeltaTime(initialTs);
            if (seqTimestamp < 0)
                ParseM2M2headerClass.isFilteredSamples = true;
            else
                ParseM2M2headerClass.isFilteredSamples = false;

            DisassemblePacket.previouspsticksAdxl = currPsticks;
            short x = (short)Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]);
            short y = (short)Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]);
            short z = (short)Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]);
            // Keeps the low 14 bits and copies bits 12 and 13 into bits 14 and 15. Example: raw
            // 0x3FFF becomes 0x3FFF | 0xC000 = 0xFFFF, which is -1 as a short.
            x = (short)((x & 0x3FFF) | ((x & 0x3000) << 2));
            y = (short)((y & 0x3FFF) | ((y & 0x3000) << 2));
            z = (short)((z & 0x3FFF) | ((z & 0x3000) << 2));

            // If the bytes after index 14 are not a multiple of eight, a read runs past the end
            // and throws IndexOutOfRangeException, which this method does not catch.
            while (i < packet.Payload.Length)
            {
                //psticks
                currPsticks += (uint)Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]);
                // Inside the sample loop the rollover step always adds the previous tick value,
                // whatever the app type.
                if (currPsticks < DisassemblePacket.previouspsticksAdxl)
                    DisassemblePacket.GPMDateTimeTicksAdxl = DisassemblePacket.GPMDateTimeTicksAdxl + DisassemblePacket.previouspsticksAdxl;

                previousTimestamp = DisassemblePacket.GPMDateTimeTicksAdxl + currPsticks;

                ts = previousTimestamp / DisassemblePacket.FreqFactor;

                DisassemblePacket.previouspsticksAdxl = currPsticks;
                short u = (short)Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]);
                short v = (short)Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]);
                short w = (short)Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]);
                u = (short)((u & 0x3FFF) | ((u & 0x3000) << 2));
                v = (short)((v & 0x3FFF) | ((v & 0x3000) << 2));
                w = (short)((w & 0x3FFF) | ((w & 0x3000) << 2));
                adxlData.Add(new PacketStructureClass.ADXLPair(ts, u, v, w));
            }
            
            // "accel" is one array with a seqno object first, then the first sample stamped with
            // initialTs, then every later sample in packet order.
            ADXLInfo = new JObject(
             new JProperty("ADXLAppStream",
             new JObject(
                 SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.ADXL),
                 new JProperty("Info", info),
                 new JProperty("accel",
                 new JArray(
                      new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                      new JObject(
                      new JProperty("ts", initialTs),
                      new JProperty("x", x),
                      new JProperty("y", y),
                      new JProperty("z", z)),

                      from l in adxlData
                      select new JObject(
                      new JProperty("ts", l.Timestamp),
                      new JProperty("x", l.X),
                      new JProperty("y", l.Y),
                      new JProperty("z", l.Z))))
                 )));

            return ADXLInfo;
        }

        /// <summary>
        /// Decodes a PPG HRV packet. Bytes 4 to 7 hold the absolute ticks and bytes 8 to 13 hold
        /// the first RR interval, valid flag and RMSSD. Each later record takes 8 bytes: a 2-byte
        /// tick delta followed by the same three 2-byte fields. It declares its own locals, so the
        /// class-level fields used by ADXL parsing are left unchanged.
        /// </summary>
        static internal JObject Parse_RALDAREN_MAIL_ADDR_SENSOR_PPG_APP_HRV_Info(M2M2Packet packet)
        {
            JObject HRVInfo = null;
            int j = Constants.Four;
            double currentTimestamp = 0;
            uint currPsticks = 0;
            uint currentAbs = 0;
            List<PacketStructureClass.HRVPair> hrvData = new List<PacketStructureClass.HRVPair>();

            currPsticks = Utils.Assemble_unsignedint(packet.Payload[j++], packet.Payload[j++], packet.Payload[j++], packet.Payload[j++]);

            //PSticks
            if (ParseM2M2headerClass.appType == ParseM2M2headerClass.PERSEUS)
            {
                if (currPsticks < DisassemblePacket.previouspsticksHrv)
                    DisassemblePacket.GPMDateTimeTicksHrv = DisassemblePacket.GPMDateTimeTicksHrv + 2764800000.0;
            }
            else
            {
                // On non-PERSEUS devices a backward step counts as a 32-bit wrap only when it
                // exceeds 0x4000000 ticks. Example: previous 0xFFFFFF00 and current 0x100 differ
                // by 0xFFFFFE00, so 4294967296 is added. Previous 1000 and current 900 differ by
                // only 100, so nothing is added.
                currentAbs = currPsticks > DisassemblePacket.previouspsticksHrv ? (currPsticks - DisassemblePacket.previouspsticksHrv) : (DisassemblePacket.previouspsticksHrv - currPsticks);
                if (currPsticks < DisassemblePacket.previouspsticksHrv && currentAbs > 0x4000000)
                    DisassemblePacket.GPMDateTimeTicksHrv = DisassemblePacket.GPMDateTimeTicksHrv + 4294967296.0;
            }
            currentTimestamp = DisassemblePacket.GPMDateTimeTicksHrv + currPsticks;

            double initialTs = (currentTimestamp / DisassemblePacket.FreqFactor);

            DisassemblePacket.previouspsticksHrv = currPsticks;
            short rr_interval = (short)Utils.Assemble_int(packet.Payload[j++], packet.Payload[j++]);
            short rr_valid = (short)Utils.Assemble_int(packet.Payload[j++], packet.Payload[j++]);
            short rmssd = (short)Utils.Assemble_int(packet.Payload[j++], packet.Payload[j++]);
            while (j < packet.Payload.Length)
            {
                //PSticks
                currPsticks += (uint)Utils.Assemble_int(packet.Payload[j++], packet.Payload[j++]);
                // Unlike the ADXL loop, every HRV record repeats the full rollover choice for its
                // app type.
                if (ParseM2M2headerClass.appType == ParseM2M2headerClass.PERSEUS)
                {
                    if (currPsticks < DisassemblePacket.previouspsticksHrv)
                        DisassemblePacket.GPMDateTimeTicksHrv = DisassemblePacket.GPMDateTimeTicksHrv + 2764800000.0;
                }
                else
                {
                    currentAbs = currPsticks > DisassemblePacket.previouspsticksHrv ? (currPsticks - DisassemblePacket.previouspsticksHrv) : (DisassemblePacket.previouspsticksHrv - currPsticks);
                    if (currPsticks < DisassemblePacket.previouspsticksHrv && currentAbs > 0x4000000)
                        DisassemblePacket.GPMDateTimeTicksHrv = DisassemblePacket.GPMDateTimeTicksHrv + 4294967296.0;
                }
                currentTimestamp = DisassemblePacket.GPMDateTimeTicksHrv + currPsticks;

                double ts = (currentTimestamp / DisassemblePacket.FreqFactor);

                DisassemblePacket.previouspsticksHrv = currPsticks;
                short rr_interval_ts = (short)Utils.Assemble_int(packet.Payload[j++], packet.Payload[j++]);
                short rr_valid_ts = (short)Utils.Assemble_int(packet.Payload[j++], packet.Payload[j++]);
                short rmssd_ts = (short)Utils.Assemble_int(packet.Payload[j++], packet.Payload[j++]);
                hrvData.Add(new PacketStructureClass.HRVPair(ts, rr_interval_ts, rr_valid_ts, rmssd_ts));
            }
            // The record's valid flag is written under the key "hrvvalid", which comes from the
            // pair's Gap member. Unlike ADXL, the first record's timestamp does not change
            // isFilteredSamples.
            HRVInfo = new JObject(
              new JProperty("HRVStreamInfo",
              new JObject(
                  SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.PPG),
                  new JProperty("hrv",
                  new JArray(
                       new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                       new JObject(
                       new JProperty("ts", initialTs),
                       new JProperty("rrinterval", rr_interval),
                       new JProperty("hrvvalid", rr_valid),
                       new JProperty("RMSSD", rmssd)),

                       from l in hrvData
                       select new JObject(
                       new JProperty("ts", l.Timestamp),
                       new JProperty("rrinterval", l.Rr_interval),
                       new JProperty("hrvvalid", l.Gap),
                       new JProperty("RMSSD", l.RMSSD))))
                  )));
            return HRVInfo;
        }

        /// <summary>
        /// Decodes a motion detection packet. The sequence number is at bytes 3 and 4, and the tick
        /// count is at bytes 5 to 8. The rollover offset grows by the previous tick value whenever
        /// ticks go backwards, whatever the app type.
        /// </summary>
        static internal JObject Parse_RALDAREN_MAIL_ADDR_SENSOR_MD_Stream(M2M2Packet packet)
        {
            JObject MDInfo = null;
            int j = Constants.Three;
            uint seqNo = 0;
            uint ts = 0;
            double ts_ticks = 0, timestamp = 0;
            double? epoch_timestamp = 0;

            /// SeqNo
            seqNo = (ushort)Utils.Assemble_uint(packet.Payload[j++], packet.Payload[j++]);

            /// Timestamp
            ts = Utils.Assemble_unsignedint(packet.Payload[j++], packet.Payload[j++], packet.Payload[j++], packet.Payload[j++]);

            if (ts < DisassemblePacket.previouspsticksMD)
                DisassemblePacket.GPMDateTimeTicksMD = DisassemblePacket.GPMDateTimeTicksMD + DisassemblePacket.previouspsticksMD;

            ts_ticks = DisassemblePacket.GPMDateTimeTicksMD + ts;

            timestamp = ts_ticks / DisassemblePacket.FreqFactor;
            epoch_timestamp = ParseM2M2headerClass.GetEpochDeltaTime(timestamp);

            DisassemblePacket.previouspsticksMD = ts;

            //// motion_state
            j = 2;
            // The index is moved back to 2 because the motion status is the single byte that comes
            // before the sequence number.
            double motion_status = Utils.Assemble_int(packet.Payload[j++]);

            // Passing an object array makes "DebugStream" a JSON array holding a seqno object and
            // a sample object.
            MDInfo = new JObject(
                 new JProperty("MDStream",
                new JObject(
                    SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.MD),
                new JProperty("DebugStream",
                new object[] {
                      new JObject(new JProperty("seqno", seqNo.ToString())),
                      new JObject(
                      new JProperty("ts", timestamp),
                      new JProperty("motion_status", motion_status))
                })
            )));
            return MDInfo;
        }

        /// <summary>
        /// Decodes an SWO2 packet. Byte 2 holds status flags, bytes 3 and 4 the sequence number,
        /// bytes 5 to 16 three floats, and bytes 17 to 20 the tick count. Fields are read at fixed
        /// offsets by resetting j, so the starting value of 13 is never used.
        /// </summary>
        static internal JObject Parse_RALDAREN_MAIL_ADDR_SENSOR_SWO2_Stream(M2M2Packet packet)
        {
            JObject SWO2Info = null;
            int j = Constants.Thirteen;
            uint seqNo = 0;
            uint ts = 0;
            double ts_ticks = 0, timeStamp = 0;
            double? epoch_timestamp = 0;
            int signal_quality = 0, motion_state = 0, algo_state = 0, confidence = 0;

            //// SeqNo
            j = 3;
            seqNo = (ushort)Utils.Assemble_uint(packet.Payload[j++], packet.Payload[j++]);

            //// Timestamp
            j = 17;
            ts = Utils.Assemble_unsignedint(packet.Payload[j++], packet.Payload[j++], packet.Payload[j++], packet.Payload[j++]);

            // The rollover rule matches ADXL's first sample: a constant 2764800000 on PERSEUS,
            // otherwise the previous tick value.
            if (ParseM2M2headerClass.appType == ParseM2M2headerClass.PERSEUS)
            {
                if (ts < DisassemblePacket.previouspsticksSWO2)
                    DisassemblePacket.GPMDateTimeTicksSWO2 = DisassemblePacket.GPMDateTimeTicksSWO2 + 2764800000.0;
            }
            else
            {
                if (ts < DisassemblePacket.previouspsticksSWO2)
                    DisassemblePacket.GPMDateTimeTicksSWO2 = DisassemblePacket.GPMDateTimeTicksSWO2 + DisassemblePacket.previouspsticksSWO2;
            }

            ts_ticks = DisassemblePacket.GPMDateTimeTicksSWO2 + ts;

            timeStamp = ts_ticks / DisassemblePacket.FreqFactor;
            epoch_timestamp = ParseM2M2headerClass.GetEpochDeltaTime(timeStamp);

            DisassemblePacket.previouspsticksSWO2 = ts;

            j = 2;
            int multi_out = Utils.Assemble_int(packet.Payload[j++]);
            // Four one-bit flags are read from byte 2 with getBitValues, at positions 0 to 3 in
            // the order signal quality, motion, algorithm state and confidence.
            signal_quality = getBitValues(multi_out, 0, 0);
            motion_state = getBitValues(multi_out, 1, 1);
            algo_state = getBitValues(multi_out, 2, 2);
            confidence = getBitValues(multi_out, 3, 3);

            byte[] swo2 = new byte[4];
            byte[] hb = new byte[4];
            byte[] ror = new byte[4];
            Buffer.BlockCopy(packet.Payload, 5, swo2, 0, 4);
            Buffer.BlockCopy(packet.Payload, 9, hb, 0, 4);
            Buffer.BlockCopy(packet.Payload, 13, ror, 0, 4);
            // BitConverter reads each float in machine byte order. The three values are rounded to
            // 3, 2 and 2 decimals.
            double compressed_swo2 = BitConverter.ToSingle(swo2, 0);
            compressed_swo2 = Math.Round(compressed_swo2, 3);

            double hb_value = BitConverter.ToSingle(hb, 0);
            hb_value = Math.Round(hb_value, 2);

            double ror_value = BitConverter.ToSingle(ror, 0);
            ror_value = Math.Round(ror_value, 2);

            double last_confidence = confidence;

            // The output keys pair with payload offsets like this: bytes 9 to 12 go to "swo2",
            // bytes 13 to 16 to "swo2_filtered", and bytes 5 to 8 to "ror". "confidence" is the 0
            // or 1 flag from bit 3.
            SWO2Info = new JObject(
                    new JProperty("SWO2Stream",
                    new JObject(
                    SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.SWO2),
                    new JProperty("DebugStream",
                    new object[] {
                      new JObject(new JProperty("seqno", seqNo.ToString())),
                      new JObject(
                      new JProperty("ts", timeStamp),
                      new JProperty("multi_output", multi_out),
                      new JProperty("algo_status", algo_state),
                      new JProperty("signal_quality", signal_quality),
                      new JProperty("motion_status", motion_state),
                      new JProperty("swo2", hb_value),
                      new JProperty("swo2_filtered", ror_value),
                      new JProperty("confidence", last_confidence),
                      new JProperty("ror", compressed_swo2))
                    })
              )));
            return SWO2Info;
        }
    }
}
