/*
 * Turns JSON temperature-stream packets into CSV rows, with one output file and one set of
 * counters per sensor slot. Parse_TemperatureStream reads the packet's Source and hands the same
 * JSON line to the handler for slot C, D, J, K or L. The first packet for a slot opens that slot's
 * writer and writes a date/time preamble and a column header. Later packets update the slot's
 * timestamp delta and lost-packet count from the previous packet. Every packet is converted to
 * degrees and written through WriteTemperature, or written directly for slot D outside PERSEUS.
 * Each handler catches its own exceptions and prints them, so a bad line is skipped instead of
 * stopping the caller.
 */
using LogHandlerSpO2;
using System;
using System.Globalization;
using Newtonsoft.Json;
using System.Configuration;

namespace M2M2toJSON
{
    class TemperatureAppStreamClass
    {

        #region fields

        /// <summary>
        /// Wrapper that Json.NET fills from a line whose top-level property is "TemperatureStream";
        /// if that property is absent, TemperatureStream stays null and the handlers throw on first
        /// access.
        /// </summary>
        public class RootObject_TemperatureStream
        {
            public TemperatureAppStream TemperatureStream { get; set; }
        }

        /// <summary>
        /// Not readonly because the slot D handler may replace it with "TemperatureStream_D" during
        /// its first packet, before the file name is used.
        /// </summary>
        string packetName = "TemperatureStream";
        readonly string packetName_C = "TemperatureStream_C";
        readonly string packetName_J = "TemperatureStream_J";
        readonly string packetName_K = "TemperatureStream_K";
        readonly string packetName_L = "TemperatureStream_L";

        /// <summary>
        /// Per-slot timestamp differences from the previous packet, passed to TickCalculation;
        /// reset to 0 on a slot's first packet.
        /// </summary>
        double? tsDiffTemp = 0;
        double? tsDiffTemp_C = 0;
        double? tsDiffTemp_J = 0;
        double? tsDiffTemp_K = 0;
        double? tsDiffTemp_L = 0;

        /// <summary>
        /// Ts of the last packet fully handled for each slot; it is only updated at the end of a
        /// successful handler call.
        /// </summary>
        double? tempPrevTS = 0;
        double? tempPrevTS_C = 0;
        double? tempPrevTS_J = 0;
        double? tempPrevTS_K = 0;
        double? tempPrevTS_L = 0;

        /// <summary>
        /// Scratch value shared by all slots and overwritten on every packet.
        /// </summary>
        double? epochDeltaTime_temp = 0;

        /// <summary>
        /// Sequence number of the last handled packet for each slot, used to spot gaps.
        /// </summary>
        int tempPrevPacket = 0;
        int tempPrevPacket_C = 0;
        int tempPrevPacket_J = 0;
        int tempPrevPacket_K = 0;
        int tempPrevPacket_L = 0;

        /// <summary>
        /// Shared scratch for the sequence gap; each handler sets it before reading it, so no value
        /// carries between slots.
        /// </summary>
        int tempPacketDiff = 0;

        /// <summary>
        /// Public so callers can set a flag back to true. The next packet for that slot then takes
        /// the setup branch again: a new writer is requested, the preamble and header are
        /// rewritten, and the lost count goes back to 0.
        /// </summary>
        public bool isTempInitial = true;
        public bool isTempInitial_C = true;
        public bool isTempInitial_J = true;
        public bool isTempInitial_K = true;
        public bool isTempInitial_L = true;

        /// <summary>
        /// FileCsvWrite on these holders stays unset until the slot's first packet arrives; writing
        /// before that fails.
        /// </summary>
        public Common_Packetstructer.PacketInformation TempInfo = new Common_Packetstructer.PacketInformation();
        public Common_Packetstructer.PacketInformation TempInfo_C = new Common_Packetstructer.PacketInformation();
        public Common_Packetstructer.PacketInformation TempInfo_J = new Common_Packetstructer.PacketInformation();
        public Common_Packetstructer.PacketInformation TempInfo_K = new Common_Packetstructer.PacketInformation();
        public Common_Packetstructer.PacketInformation TempInfo_L = new Common_Packetstructer.PacketInformation();

        /// <summary>
        /// Running count of sequence numbers skipped for each slot, public so callers can report it
        /// after parsing.
        /// </summary>
        public int tempPacketLost = 0;
        public int tempPacketLost_C = 0;
        public int tempPacketLost_J = 0;
        public int tempPacketLost_K = 0;
        public int tempPacketLost_L = 0;

        #endregion

        #region Methods

        /// <summary>
        /// Deserializes once only to read Source. The chosen handler deserializes the line again.
        /// Matching is exact string comparison, so an unlisted Source such as "5" is ignored
        /// without output. A missing TemperatureStream object raises an exception that is caught
        /// and printed.
        /// </summary>
        public void Parse_TemperatureStream(string jsonline, string output_csv_path)
        {
            try
            {
                RootObject_TemperatureStream TemperatureStream_variable = JsonConvert.DeserializeObject<RootObject_TemperatureStream>(jsonline);
                switch (TemperatureStream_variable.TemperatureStream.Source)
                {
                    case "3": // slot C - 3
                        Parse_TemperatureStream_C(jsonline, output_csv_path);
                        break;
                    case "4": // slot D - 4
                        Parse_TemperatureStream_D(jsonline, output_csv_path);
                        break;
                    case "10": // slot J - 10
                        Parse_TemperatureStream_J(jsonline, output_csv_path);
                        break;
                    case "11": // slot K - 11
                        Parse_TemperatureStream_K(jsonline, output_csv_path);
                        break;
                    case "12": // slot L - 12
                        Parse_TemperatureStream_L(jsonline, output_csv_path);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("**** Exception occurred in Parse_TemperatureStream ****" + e.Message);
            }
        }

        /// <summary>
        /// Handles Source "4". It differs from the other slots in two ways: its file name can
        /// depend on configuration, and outside PERSEUS it converts raw ADC counts into two
        /// thermistor temperatures.
        /// </summary>
        public void Parse_TemperatureStream_D(string jsonline, string output_csv_path)
        {
            try
            {
                RootObject_TemperatureStream TemperatureStream_variable = JsonConvert.DeserializeObject<RootObject_TemperatureStream>(jsonline);
                // Convert.ToInt32 on a null string gives 0, while non-numeric text throws. That
                // exception is caught below, and the previous Ts and sequence values are left
                // unchanged.
                int current_packet = Convert.ToInt32(TemperatureStream_variable.TemperatureStream.Seqno);

                if (isTempInitial == true)
                {
                    isTempInitial = false;
                    tsDiffTemp = 0;
                    tempPacketLost = 0;

                    // Read only on the first packet, so changing RELEASE_BUILD later does not
                    // rename an already opened file.
                    if (ConfigurationManager.AppSettings["RELEASE_BUILD"] == "NK")
                    { packetName = "TemperatureStream_D";}

                    TempInfo.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, packetName);

                    DataTimeWriter(TempInfo);
                    // PERSEUS output has one temperature column, plus a compensated one if
                    // enabled. Other builds get two NTC columns.
                    if (ParseM2M2headerClass.appType == ParseM2M2headerClass.PERSEUS)
                    {
                        WriteHeader(TempInfo);
                    }
                    else
                    {
                        TempInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_2, "Epoch Delta TS", "NTC1", "NTC2");
                    }
                }
                else
                {
                    // Ts minus a double? gives a double?. On the first real delta the previous
                    // value is the Ts saved by the setup call.
                    tsDiffTemp = TemperatureStream_variable.TemperatureStream.Ts - tempPrevTS;
                    tempPacketDiff = current_packet - tempPrevPacket;
                    // Undoes 16-bit sequence wraparound. Previous 65535, current 0 gives -65535,
                    // plus 65536 is 1, so nothing is counted as lost. Previous 65534, current 2
                    // gives 4, so 3 packets are lost.
                    if (tempPacketDiff < -32768) tempPacketDiff += 65536;
                    // A difference of 1 is the normal step. Zero or negative differences, from
                    // repeats or reordering, add nothing.
                    if (tempPacketDiff > 1)
                    {
                        tempPacketLost = tempPacketLost + (tempPacketDiff - 1);
                    }
                }
                // Called on every packet, including the first, which passes a delta of 0.
                Common_Packetstructer.TickCalculation(TemperatureStream_variable.TemperatureStream.Ts, tsDiffTemp);

                double ntc1C = 0.0, ntc2C = 0.0;
                int ntc1 = TemperatureStream_variable.TemperatureStream.NTC1;
                int ntc2 = TemperatureStream_variable.TemperatureStream.NTC2;


                // PERSEUS sends NTC1 in thousandths of a degree, so 36500 becomes 36.5. NTC2 is
                // kept raw but WriteTemperature only writes ntc1C.
                if (ParseM2M2headerClass.appType == ParseM2M2headerClass.PERSEUS)
                {
                    ntc1C = (double)ntc1 / 1000;
                    ntc2C = (double)ntc2;
                }
                else
                {
                    // Thermistor constants for the non-PERSEUS path: divider ratio 39/47, 2.5 V
                    // reference, full scale 0xFFFF (65535), B value 4025 and a 25 degree reference
                    // in kelvin.
                    double res_num = 39.0;
                    double res_den = 47.0;
                    double ref_v = 2.5;
                    double adc_res = 0xFFFF;
                    double Bvalue = 4025.0;
                    double Tinf = 25 + 273.16;        //25 deg for thermistor

                    double NTC1_V, NTC1_R;
                    // Worked example: count 32768 gives V of about 1.25. R is 39/47 × 1.25/1.25,
                    // about 0.83, and ln R is about -0.187. T is 4025 × 298.16 / (4025 - 55.6),
                    // about 302.34 K, which is about 29.19 °C.
                    NTC1_V = ref_v / adc_res * ntc1;
                    // Count 0 makes R zero and Math.Log return negative infinity. Double
                    // arithmetic then yields -273.15 instead of throwing.
                    NTC1_R = res_num / res_den;
                    NTC1_R *= NTC1_V / (ref_v - NTC1_V);
                    // Rounded to 10 decimal places before writing; the conversion for NTC2 below
                    // is identical.
                    ntc1C = Math.Round((Bvalue * Tinf) / (Bvalue + (Math.Log(NTC1_R) * Tinf)) - 273.15, 10);

                    double NTC2_V, NTC2_R;
                    NTC2_V = ref_v / adc_res * ntc2;
                    NTC2_R = res_num / res_den;
                    NTC2_R *= NTC2_V / (ref_v - NTC2_V);
                    ntc2C = Math.Round((Bvalue * Tinf) / (Bvalue + (Math.Log(NTC2_R) * Tinf)) - 273.15, 10);
                }

                // Converts the device timestamp into the delta written in the first CSV column.
                epochDeltaTime_temp = ParseM2M2headerClass.GetEpochDeltaTime(TemperatureStream_variable.TemperatureStream.Ts);

                // ToString on a null double? gives an empty string, which would leave the first
                // column blank.
                string epoch_temp = epochDeltaTime_temp.ToString();
                if (ParseM2M2headerClass.appType == ParseM2M2headerClass.PERSEUS)
                {
                    WriteTemperature(TempInfo, epoch_temp, ntc1C);
                }
                else
                {
                    TempInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_2, epoch_temp, ntc1C, ntc2C);
                }
                // Saved only after the row is written, so a packet that throws does not become the
                // reference for the next gap or delta.
                tempPrevTS = TemperatureStream_variable.TemperatureStream.Ts;
                tempPrevPacket = current_packet;
            }
            catch (Exception e)
            {
                Console.WriteLine("**** Exception occurred in Parse_TemperatureStream ****" + e.Message);
            }
        }

        /// <summary>
        /// Handles Source "3". It follows the same first-packet and gap logic as slot D, but always
        /// scales NTC1 by 1000 and always writes the single-temperature header.
        /// </summary>
        public void Parse_TemperatureStream_C(string jsonline, string output_csv_path)
        {
            try
            {
                RootObject_TemperatureStream TemperatureStream_variable = JsonConvert.DeserializeObject<RootObject_TemperatureStream>(jsonline);
                int current_packet = Convert.ToInt32(TemperatureStream_variable.TemperatureStream.Seqno);

                if (isTempInitial_C == true)
                {
                    isTempInitial_C = false;
                    tsDiffTemp_C = 0;
                    tempPacketLost_C = 0;

                    TempInfo_C.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, packetName_C);

                    DataTimeWriter(TempInfo_C);
                    WriteHeader(TempInfo_C);
                }
                else
                {
                    tsDiffTemp_C = TemperatureStream_variable.TemperatureStream.Ts - tempPrevTS_C;
                    tempPacketDiff = current_packet - tempPrevPacket_C;
                    if (tempPacketDiff < -32768) tempPacketDiff += 65536;
                    if (tempPacketDiff > 1)
                    {
                        tempPacketLost_C = tempPacketLost_C + (tempPacketDiff - 1);
                    }
                }
                Common_Packetstructer.TickCalculation(TemperatureStream_variable.TemperatureStream.Ts, tsDiffTemp_C);

                double ntc1C = 0.0, ntc2C = 0.0;
                int ntc1 = TemperatureStream_variable.TemperatureStream.NTC1;
                int ntc2 = TemperatureStream_variable.TemperatureStream.NTC2;

                ntc1C = (double)ntc1 / 1000;
                ntc2C = (double)ntc2;

                epochDeltaTime_temp = ParseM2M2headerClass.GetEpochDeltaTime(TemperatureStream_variable.TemperatureStream.Ts);

                string epoch_temp = epochDeltaTime_temp.ToString();

                WriteTemperature(TempInfo_C, epoch_temp, ntc1C);

                tempPrevTS_C = TemperatureStream_variable.TemperatureStream.Ts;
                tempPrevPacket_C = current_packet;
            }
            catch (Exception e)
            {
                Console.WriteLine("**** Exception occurred in Parse_TemperatureStream ****" + e.Message);
            }
        }

        /// <summary>
        /// Handles Source "10" with slot J's own flag, counters and writer; otherwise it matches
        /// the slot C handler.
        /// </summary>
        public void Parse_TemperatureStream_J(string jsonline, string output_csv_path)
        {
            try
            {
                RootObject_TemperatureStream TemperatureStream_variable = JsonConvert.DeserializeObject<RootObject_TemperatureStream>(jsonline);
                int current_packet = Convert.ToInt32(TemperatureStream_variable.TemperatureStream.Seqno);

                if (isTempInitial_J == true)
                {
                    isTempInitial_J = false;
                    tsDiffTemp_J = 0;
                    tempPacketLost_J = 0;

                    TempInfo_J.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, packetName_J);

                    DataTimeWriter(TempInfo_J);
                    WriteHeader(TempInfo_J);
                }
                else
                {
                    tsDiffTemp_J = TemperatureStream_variable.TemperatureStream.Ts - tempPrevTS_J;
                    tempPacketDiff = current_packet - tempPrevPacket_J;
                    if (tempPacketDiff < -32768) tempPacketDiff += 65536;
                    if (tempPacketDiff > 1)
                    {
                        tempPacketLost_J = tempPacketLost_J + (tempPacketDiff - 1);
                    }
                }
                Common_Packetstructer.TickCalculation(TemperatureStream_variable.TemperatureStream.Ts, tsDiffTemp_J);

                double ntc1C = 0.0, ntc2C = 0.0;
                int ntc1 = TemperatureStream_variable.TemperatureStream.NTC1;
                int ntc2 = TemperatureStream_variable.TemperatureStream.NTC2;

                ntc1C = (double)ntc1 / 1000;
                ntc2C = (double)ntc2;

                epochDeltaTime_temp = ParseM2M2headerClass.GetEpochDeltaTime(TemperatureStream_variable.TemperatureStream.Ts);

                string epoch_temp = epochDeltaTime_temp.ToString();

                WriteTemperature(TempInfo_J, epoch_temp, ntc1C);

                tempPrevTS_J = TemperatureStream_variable.TemperatureStream.Ts;
                tempPrevPacket_J = current_packet;
            }
            catch (Exception e)
            {
                Console.WriteLine("**** Exception occurred in Parse_TemperatureStream ****" + e.Message);
            }
        }

        /// <summary>
        /// Handles Source "11" with slot K's own flag, counters and writer; otherwise it matches
        /// the slot C handler.
        /// </summary>
        public void Parse_TemperatureStream_K(string jsonline, string output_csv_path)
        {
            try
            {
                RootObject_TemperatureStream TemperatureStream_variable = JsonConvert.DeserializeObject<RootObject_TemperatureStream>(jsonline);
                int current_packet = Convert.ToInt32(TemperatureStream_variable.TemperatureStream.Seqno);

                if (isTempInitial_K == true)
                {
                    isTempInitial_K = false;
                    tsDiffTemp_K = 0;
                    tempPacketLost_K = 0;

                    TempInfo_K.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, packetName_K);

                    DataTimeWriter(TempInfo_K);
                    WriteHeader(TempInfo_K);
                }
                else
                {
                    tsDiffTemp_K = TemperatureStream_variable.TemperatureStream.Ts - tempPrevTS_K;
                    tempPacketDiff = current_packet - tempPrevPacket_K;
                    if (tempPacketDiff < -32768) tempPacketDiff += 65536;
                    if (tempPacketDiff > 1)
                    {
                        tempPacketLost_K = tempPacketLost_K + (tempPacketDiff - 1);
                    }
                }
                Common_Packetstructer.TickCalculation(TemperatureStream_variable.TemperatureStream.Ts, tsDiffTemp_K);

                double ntc1C = 0.0, ntc2C = 0.0;
                int ntc1 = TemperatureStream_variable.TemperatureStream.NTC1;
                int ntc2 = TemperatureStream_variable.TemperatureStream.NTC2;

                ntc1C = (double)ntc1 / 1000;
                ntc2C = (double)ntc2;

                epochDeltaTime_temp = ParseM2M2headerClass.GetEpochDeltaTime(TemperatureStream_variable.TemperatureStream.Ts);

                string epoch_temp = epochDeltaTime_temp.ToString();

                WriteTemperature(TempInfo_K, epoch_temp, ntc1C);

                tempPrevTS_K = TemperatureStream_variable.TemperatureStream.Ts;
                tempPrevPacket_K = current_packet;
            }
            catch (Exception e)
            {
                Console.WriteLine("**** Exception occurred in Parse_TemperatureStream ****" + e.Message);
            }
        }

        /// <summary>
        /// Handles Source "12" with slot L's own flag, counters and writer; otherwise it matches
        /// the slot C handler.
        /// </summary>
        public void Parse_TemperatureStream_L(string jsonline, string output_csv_path)
        {
            try
            {
                RootObject_TemperatureStream TemperatureStream_variable = JsonConvert.DeserializeObject<RootObject_TemperatureStream>(jsonline);
                int current_packet = Convert.ToInt32(TemperatureStream_variable.TemperatureStream.Seqno);

                if (isTempInitial_L == true)
                {
                    isTempInitial_L = false;
                    tsDiffTemp_L = 0;
                    tempPacketLost_L = 0;

                    TempInfo_L.FileCsvWrite = Common_Packetstructer.GetFileStreamObject(output_csv_path, packetName_L);

                    DataTimeWriter(TempInfo_L);
                    WriteHeader(TempInfo_L);
                }
                else
                {
                    tsDiffTemp_L = TemperatureStream_variable.TemperatureStream.Ts - tempPrevTS_L;
                    tempPacketDiff = current_packet - tempPrevPacket_L;
                    if (tempPacketDiff < -32768) tempPacketDiff += 65536;
                    if (tempPacketDiff > 1)
                    {
                        tempPacketLost_L = tempPacketLost_L + (tempPacketDiff - 1);
                    }
                }
                Common_Packetstructer.TickCalculation(TemperatureStream_variable.TemperatureStream.Ts, tsDiffTemp_L);

                double ntc1C = 0.0, ntc2C = 0.0;
                int ntc1 = TemperatureStream_variable.TemperatureStream.NTC1;
                int ntc2 = TemperatureStream_variable.TemperatureStream.NTC2;

                ntc1C = (double)ntc1 / 1000;
                ntc2C = (double)ntc2;

                epochDeltaTime_temp = ParseM2M2headerClass.GetEpochDeltaTime(TemperatureStream_variable.TemperatureStream.Ts);

                string epoch_temp = epochDeltaTime_temp.ToString();

                WriteTemperature(TempInfo_L, epoch_temp, ntc1C);

                tempPrevTS_L = TemperatureStream_variable.TemperatureStream.Ts;
                tempPrevPacket_L = current_packet;
            }
            catch (Exception e)
            {
                Console.WriteLine("**** Exception occurred in Parse_TemperatureStream ****" + e.Message);
            }
        }

        /// <summary>
        /// Linear correction using the shared thermal_slope and thermal_correction_factor. For
        /// example, slope 1.0 and factor 0.5 turn 36.5 into 37.0. If the calculation throws, the
        /// measured value is returned unchanged.
        /// </summary>
        public double Compensated_Temperature(double Measured_Temperature)
        {
            double Final_Temperature = 0.0;

            try
            {
                double Temperature_corr = Measured_Temperature * ParseM2M2headerClass.thermal_slope + ParseM2M2headerClass.thermal_correction_factor;

                Final_Temperature = Temperature_corr;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Compensated_Temperature  : " + e.Message);
                Final_Temperature = Measured_Temperature;
            }
            return Final_Temperature;
        }

        /// <summary>
        /// Writes two preamble lines before the header: the local date, time and timezone offset,
        /// then the epoch in milliseconds.
        /// </summary>
        public void DataTimeWriter(Common_Packetstructer.PacketInformation DateTime_Info)
        {
            DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_4, "Local: ", ParseM2M2headerClass.datetime.ToString("dd-MMM-yy"), ParseM2M2headerClass.datetime.ToString("hh:mm:ss tt"), "tz_sec ", DisassemblePacket.G_Timezone);
            DateTime_Info.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Linux Epoch (ms): ", ParseM2M2headerClass.epochdatetime.ToString());
        }

        /// <summary>
        /// Chooses two or three columns from is_thermal_compensation_enabled. WriteTemperature
        /// reads the same flag, so rows only line up with the header if the flag does not change
        /// after a slot's first packet.
        /// </summary>
        public void WriteHeader(Common_Packetstructer.PacketInformation TempInfo)
        {
            if (ParseM2M2headerClass.is_thermal_compensation_enabled == true)
            {
                TempInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_2, "Epoch Delta TS", "Temperature", "Compensated Temperature");
            }
            else
            {
                TempInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, "Epoch Delta TS", "Temperature");
            }
        }

        /// <summary>
        /// Compensated output formats the corrected value with N3 in the invariant culture, for
        /// example 37 becomes "37.000", while the measured value is passed as is. Without
        /// compensation, the measured value itself gets the N3 format.
        /// </summary>
        public void WriteTemperature(Common_Packetstructer.PacketInformation TempInfo, string epoch_temp, double ntc_1)
        {
            if (ParseM2M2headerClass.is_thermal_compensation_enabled == true)
            {
                double compensatedTemperature = Compensated_Temperature(ntc_1);
                TempInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_2, epoch_temp, ntc_1, compensatedTemperature.ToString("N3", System.Globalization.CultureInfo.InvariantCulture));
            }
            else
            {
                TempInfo.FileCsvWrite.WriteLine(Common_Packetstructer.formatArg_1, epoch_temp, ntc_1.ToString("N3", System.Globalization.CultureInfo.InvariantCulture));
            }
        }

        #endregion

        #region  root objects

        /// <summary>
        /// Shape of the "TemperatureStream" JSON object. Source and Seqno arrive as strings, and
        /// the handlers here compute degrees from NTC1 and NTC2 themselves.
        /// </summary>
        public class TemperatureAppStream
        {
            public Common_Packetstructer.RawPacket RawPacket { get; set; }
            public string Source { get; set; }
            public string Seqno { get; set; }
            /// <summary>
            /// Non-nullable, so a packet without Ts deserializes as 0 and produces a large negative
            /// delta against the previous packet.
            /// </summary>
            public double Ts { get; set; }
            public int NTC1 { get; set; }
            public double NTC1C { get; set; }
            public int NTC2 { get; set; }
            public double NTC2C { get; set; }
        }

        #endregion

    }
}
