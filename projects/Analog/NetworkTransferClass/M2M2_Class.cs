/*
 * Builds request packets for a device message protocol, and in the LED task it also COBS-frames
 * one and writes it to the serial port. Each builder asks the shared command serializer for a
 * header (source, destination, length, checksum) and a command/status pair, then appends an
 * optional payload taken from that serializer or from arguments. Most builders return the joined
 * bytes, and many catch exceptions, log them and return null. The generic stream builders pick the
 * destination from the serializer's ApplicationType. The length field is shared: most builders set
 * it first, but several reuse the previous call's value, so call order changes their headers.
 */
using UART_M2M2CommandClass = Analog.NetworkTransferClass.M2M2CommandSerializer;
using MetroFramework.Controls;
using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Analog.Register;
using Analog.DataClass;

namespace Analog.NetworkTransferClass
{
    /// <summary>
    ///  Packet comunication
    /// </summary>
    public class M2M2_Class
    {
        //Singalton pattern
        private static readonly M2M2_Class m_instance = new M2M2_Class();

        //singalton
        public static M2M2_Class Instance { get { return m_instance; } }

        //Creating serial port handle
        public SerialPort comport = new SerialPort();

        /// <summary>
        /// Shared command serializer obtained from its own Instance property. Builders write its
        /// public fields (dates, power settings, LED patterns, EEPROM counts) and then call its
        /// parameterless serialize methods. Field values stay on that object from one builder call
        /// to the next, so a payload can carry settings left by an earlier, unrelated call if the
        /// current builder does not overwrite them.
        /// </summary>
        public UART_M2M2CommandClass m2m2_cmd = UART_M2M2CommandClass.Instance;


        /// <summary>
        /// Two-byte array appended as the payload by the stream start and stop builders, including
        /// the file-system variants. Those builders declare length 12, which is the 10 bytes of a
        /// payload-free request plus these 2. Nothing in this class writes into it, so it keeps the
        /// contents it was allocated with.
        /// </summary>
        byte[] append_zero = new byte[2];
        /// <summary>
        /// Declared packet length handed to every header call. It starts at 8 and most builders
        /// overwrite it, but builders that do not assign it send whatever the previous builder
        /// left. For example, calling the stream start builder (12) and then the pause builder
        /// yields a pause header that declares 12.
        /// </summary>
        ushort length = 8;
        /// <summary>
        /// Checksum value handed to every header call. The only assignments in this class set it to
        /// 0, so every header built here receives 0.
        /// </summary>
        ushort checksum = 0;
        /// <summary>
        /// Four-byte subject ID sent by the file-system subscribe, unsubscribe and subscribe-status
        /// builders. No method in this class writes into it. The subject-ID builder takes its bytes
        /// as an argument instead of reading this field.
        /// </summary>
        byte[] b_subjectID = new byte[4];


       
        /// <summary>
        ///This is used for adding two byte to get Int16 length
        /// </summary>
        /// <param name="byte1"></param>
        /// <param name="byte2"></param>
        /// <returns></returns>
        static Int16 ToShort(Int16 byte1, Int16 byte2)
        {
            // Combines two values little-endian style, with byte2 as the high byte and byte1 as
            // the low byte: byte1 = 0x34 and byte2 = 0x12 give 0x1234, or 4660. The shift runs in
            // int and is then cast, so in the default unchecked context byte2 = 0x80, byte1 = 0
            // gives 0x8000, which wraps to -32768. byte1 is added rather than masked, so a value
            // above 0xFF would spill into the high byte.
            return (Int16)((byte2 << 8) + byte1);
        }



        /// <summary>
        /// Builds an LED get request with the same blink pattern on all three channels, COBS-frames
        /// it and writes it to comport itself; the other builders return bytes to their caller
        /// instead. Every step sits in one try. A failure anywhere, including SerialPort.Write
        /// throwing InvalidOperationException on a closed port, is only logged, and nothing is
        /// sent.
        /// </summary>
        public void m2m_led_task()
        {
            byte[] cmd = new byte[0];

            try
            {




                // Uses a local length of 20 instead of the shared length field, so this call
                // neither reads nor changes the length that other builders see.
                ushort _length = 20;
                ushort _checksum = 0;

                // Header from the app address to the LED address, carrying the local length and
                // checksum 0.
                byte[] _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_LED_0, _length, _checksum);
                byte[] _cmd_status = m2m2_cmd.get_cmd_status((byte)UART_M2M2CommandClass.RALDAREN_MAIL_LED_COMMAND_GET, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);


                // Logs the header as hex, two lowercase digits per byte, so {0x0A, 0xFF} prints as
                // 0aff.
                if (_header != null && _header.Length > 0)
                {
                    StringBuilder sb = new StringBuilder(_header.Length);
                    foreach (byte b in _header)
                        sb.Append(string.Format("{0:x2}", b));
                    Console.WriteLine("header = " + sb.ToString());
                }


                // serialize_LedTask takes no arguments, so the command, priority and per-colour
                // patterns must be assigned on the shared serializer before that call. Assigning
                // them afterwards would serialize whatever values the serializer already held.
                m2m2_cmd.command = (byte)UART_M2M2CommandClass.RALDAREN_MAIL_LED_COMMAND_GET;
                m2m2_cmd.priority = (byte)UART_M2M2CommandClass.RALDAREN_MAIL_LED_PRIORITY_LOW;
                m2m2_cmd.r_pattern = (byte)UART_M2M2CommandClass.RALDAREN_MAIL_LED_PATTERN_MED_BLINK;
                m2m2_cmd.g_pattern = (byte)UART_M2M2CommandClass.RALDAREN_MAIL_LED_PATTERN_MED_BLINK;
                m2m2_cmd.b_pattern = (byte)UART_M2M2CommandClass.RALDAREN_MAIL_LED_PATTERN_MED_BLINK;

                byte[] _payload = m2m2_cmd.serialize_LedTask();
                // Packet order is header, then command and status, then the LED payload; the
                // concatenation adds no separators.
                byte[] packet = concatbytearray(_header, _cmd_status,_payload);

                if (packet != null && packet.Length > 0)
                {
                    StringBuilder sb = new StringBuilder(packet.Length);
                    foreach (byte b in packet)
                        sb.Append(string.Format("{0:x2}", b));
                    Console.WriteLine("cmd send = " + sb.ToString());
                }
                // COBS encoding rewrites the packet so its body holds no zero bytes, which lets a
                // zero byte mark the end of a frame on the serial link.
                cmd = COBSCodec.encode(packet);
                // Forces the final byte of the encoded buffer to 0x00, the COBS frame delimiter,
                // whatever the encoder left there. An empty result from the encoder would make the
                // index -1 and throw IndexOutOfRangeException, which the catch below logs.
                cmd[cmd.Length - 1] = 0x00;

                // Writes the whole framed buffer in one call. SerialPort.Write can also throw
                // TimeoutException when the port's write timeout elapses, and that case ends in
                // the same catch.
                comport.Write(cmd, 0, cmd.Length);

            }
            catch (Exception r) { { Console.WriteLine("Error in m2m_led_task() = " + r); } }


        }





        /// <summary>
        /// Builds a bare file-system request with no payload. It sets the shared length to 10,
        /// covering the header and command and status.
        /// </summary>
        public byte[] m2m_PM_SYS_FILE_SYS_COMMAND_GET_REQ()
        {
            length = 10;

            // Destination is the file-system address. No payload is appended, so the returned
            // array is just the header followed by the command and status.
            byte[] _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_FS, length, checksum);
            byte[] _cmd_status = m2m2_cmd.get_cmd_status(m2m2_cmd.RALDAREN_MAIL_FILE_SYS_COMMAND_GET_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
            byte[] get_fs = concatbytearray(_header, _cmd_status);
            return get_fs;
        }
        /// <summary>
        /// Same shape as the get request, with only the command byte changed. It also sets the
        /// shared length to 10.
        /// </summary>
        public byte[] m2m_PM_SYS_FILE_SYS_COMMAND_MOUNT_REQ()
        {
            length = 10;

            byte[] _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_FS, length, checksum);
            byte[] _cmd_status = m2m2_cmd.get_cmd_status(m2m2_cmd.RALDAREN_MAIL_FILE_SYS_COMMAND_MOUNT_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
            byte[] get_fs = concatbytearray(_header, _cmd_status);
            return get_fs;

        }

        /// <summary>
        /// Format request, built the same way with a length of 10 and no payload.
        /// </summary>
        public byte[] m2m_PM_SYS_FILE_SYS_COMMAND_FORMAT_REQ()
        {
            length = 10;
            byte[] _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_FS, length, checksum);
            byte[] _cmd_status = m2m2_cmd.get_cmd_status(m2m2_cmd.RALDAREN_MAIL_FILE_SYS_COMMAND_FORMAT_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
            // Uses the two-array overload of concatbytearray, since nothing follows the command
            // and status.
            byte[] get_fs = concatbytearray(_header, _cmd_status);
            return get_fs;
        }

        /// <summary>
        /// Start-log request: same payload-free layout and file-system destination as the get
        /// request, with the start-log command byte and status OK.
        /// </summary>
        public byte[] m2m_PM_SYS_CMD_DCFG_START_LOG_REQ()
        {
            length = 10;
            byte[] _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_FS, length, checksum);
            byte[] _cmd_status = m2m2_cmd.get_cmd_status(m2m2_cmd.RALDAREN_MAIL_FILE_SYS_CMD_DCFG_START_LOG_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
            byte[] get_fs = concatbytearray(_header, _cmd_status);
            return get_fs;
        }
        /// <summary>
        /// Stop-log request, identical to the start-log builder except for the command byte, so
        /// both leave the shared length at 10.
        /// </summary>
        public byte[] m2m_PM_SYS_CMD_DCFG_STOP_LOG_REQ()
        {
            length = 10;
            byte[] _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_FS, length, checksum);
            byte[] _cmd_status = m2m2_cmd.get_cmd_status(m2m2_cmd.RALDAREN_MAIL_FILE_SYS_CMD_DCFG_STOP_LOG_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
            byte[] get_fs = concatbytearray(_header, _cmd_status);
            return get_fs;
        }
        /// <summary>
        /// Declared length is the stream size plus the 10 bytes of header, command and status, so a
        /// 40-byte stream declares 50. The cast to ushort wraps for streams of 65526 bytes or more:
        /// 65530 + 10 = 65540 becomes 4. A null stream throws NullReferenceException here, and with
        /// no try in this method it reaches the caller.
        /// </summary>
        public byte[] m2m_PM_SYS_CMD_DCFG_SEND_STREAM_REQ(byte[] stream)
        {
            length = (ushort)(stream.Length + 10);
            byte[] _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_FS, length, checksum);
            // Sends the stream under the log-user-config-data request command and appends the
            // stream bytes unchanged after the status.
            byte[] _cmd_status = m2m2_cmd.get_cmd_status(m2m2_cmd.RALDAREN_MAIL_FILE_SYS_CMD_LOG_USER_CONFIG_DATA_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
            byte[] get_fs = concatbytearray(_header, _cmd_status, stream);
            return get_fs;
        }
        /// <summary>
        /// Declares a fixed length of 20 however long summary is. The header agrees with the bytes
        /// sent only when summary is exactly 10 bytes (20 minus the 10 of header, command and
        /// status). The command byte is the log-user-config-data response constant.
        /// </summary>
        public byte[] m2m_PM_SYS_CMD_USER_CONFIG_SUMMARY_REQ(byte[] summary)
        {
            length = (ushort)(20);
            byte[] _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_FS, length, checksum);
            byte[] _cmd_status = m2m2_cmd.get_cmd_status(m2m2_cmd.RALDAREN_MAIL_FILE_SYS_CMD_LOG_USER_CONFIG_DATA_RESP, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
            byte[] get_fs = concatbytearray(_header, _cmd_status, summary);
            return get_fs;
        }

        /// <summary>
        /// Directory listing request: length 12 is the 10-byte base plus the two bytes of bufersize
        /// appended after the status.
        /// </summary>
        public byte[] m2m_PM_SYS_FILE_SYS_COMMAND_LS_REQ()
        {
            length = 12;
            // Two-byte payload with both bytes set to 1. It is fixed data and does not depend on
            // any argument or shared field.
            byte[] bufersize = new byte[2];
            bufersize[0] = 1;
            bufersize[1] = 1;
            byte[] _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_FS, length, checksum);
            byte[] _cmd_status = m2m2_cmd.get_cmd_status(m2m2_cmd.RALDAREN_MAIL_FILE_SYS_COMMAND_LS_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
            byte[] get_fs = concatbytearray(_header, _cmd_status, bufersize);
            return get_fs;
        }



        /// <summary>
        /// Builds the file system date and time packet
        /// </summary>
        /// <param name="hr"></param>
        public void m2m_FS_SYS_COMMAND_SET_DATE_TIME_REQ(UInt16 hr)
        {
            // Builds a file-system date and time request from the current local clock. Any
            // exception from the time calls or the serializer is caught and logged.
            try
            {




                // Each local is zero-initialized by its default constructor and then overwritten
                // from the clock below.
                ushort year = new ushort(); byte month = new byte(); byte day = new byte(); byte hour = new byte(); byte mn = new byte(); byte sec = new byte(); int tz = new int();


                // 23 matches 10 for header, command and status plus the fields as typed here: a
                // 2-byte year, five 1-byte date and time fields and a 4-byte offset make 21, and
                // the 2-byte hr value adds 2 more.
                length = 23;
                byte[] _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_FS, length, checksum);
                // Command byte is the file-system set-date-time constant, cast to byte, sent with
                // status OK.
                byte[] _cmd_status = m2m2_cmd.get_cmd_status((byte)UART_M2M2CommandClass.RALDAREN_MAIL_FILE_SYS_COMMAND_SET_DATET_TIME_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
                TimeZone TZ = TimeZone.CurrentTimeZone;
                DateTime dateTime = DateTime.Now;
                DateTime utcTime = TimeZoneInfo.ConvertTimeToUtc(dateTime, TimeZoneInfo.Local);
                // Offset of local time from UTC at the current instant, so it includes any
                // daylight-saving shift in effect now.
                TimeSpan offset = TZ.GetUtcOffset(DateTime.Now);
                // Year fits a ushort. Month, day, hour, minute and second are at most 12, 31, 23,
                // 59 and 59, so the byte casts below lose nothing.
                year = (ushort)dateTime.Year;
                month = (byte)dateTime.Month;
                day = (byte)dateTime.Day;
                hour = (byte)dateTime.Hour;
                mn = (byte)dateTime.Minute;
                sec = (byte)dateTime.Second;
                // The cast applies to TotalMilliseconds before the integer division, which yields
                // whole seconds. UTC+05:30 is 19,800,000 ms and becomes 19800; UTC-08:00 becomes
                // -28800.
                tz = (int)offset.TotalMilliseconds / 1000;

                // The caller's hr goes into referencehr, the one field set here that the PM
                // date-time builder leaves alone.
                m2m2_cmd.referencehr = hr;
                m2m2_cmd.year = year; m2m2_cmd.month = month; m2m2_cmd.day = day; m2m2_cmd.hour = hour; m2m2_cmd.minute = mn; m2m2_cmd.second = sec; m2m2_cmd.TZ_sec = tz;
                // serialize_PM has no arguments to receive the date values, so every date field is
                // assigned before it runs.
                byte[] _payload = m2m2_cmd.serialize_PM();
                byte[] set_date_time = concatbytearray(_header, _cmd_status, _payload);
            }
            catch (Exception r) //Added exception handller to handle the exception
            {

                Console.WriteLine("e " + r);
            }

        }

        /// <summary>
        /// Battery-threshold request to the PM address. It does not set the shared length, so the
        /// header declares whatever the previous builder left, or 8 if no builder has run yet.
        /// </summary>
        public void m2m_PM_SYS_COMMAND_SET_BAT_THR_REQ()
        {
            try
            {


                byte[] _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_PM, length, checksum);
                byte[] _cmd_status = m2m2_cmd.get_cmd_status(m2m2_cmd.RALDAREN_MAIL_PM_SYS_COMMAND_SET_BAT_THR_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);

                // Sets the low-battery threshold to 0 millivolts before serialization, overwriting
                // any value an earlier caller stored on the shared serializer.
                m2m2_cmd.bat_low_thr_mv = 0;

                byte[] _payload = m2m2_cmd.serialize_PM();
                byte[] set_date_time = concatbytearray(_header, _cmd_status, _payload);
            }
            catch (Exception r)
            {

                Console.WriteLine("Error in m2m_PM_SYS_COMMAND_SET_BAT_THR_REQ() = " + r);
            }

        }

        /// <summary>
        /// MCU type request: PM destination, declared length 10, with whatever serialize_PM
        /// produces appended after the status. The length is assigned before the try, so it changes
        /// even when building fails.
        /// </summary>
        public byte[] m2m_PM_SYS_COMMAND_GET_MCU_TYPE_REQ()
        {
            length = (ushort)(10);
            try
            {


                byte[] _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_PM, length, checksum);
                byte[] _cmd_status = m2m2_cmd.get_cmd_status(m2m2_cmd.RALDAREN_MAIL_PM_SYS_COMMAND_GET_MCU_VERSION_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
                // serialize_PM takes no arguments, so its bytes come from the shared serializer's
                // state rather than from anything passed here.
                byte[] _payload = m2m2_cmd.serialize_PM();
                byte[] mcu_type = concatbytearray(_header, _cmd_status, _payload);

                if (mcu_type != null && mcu_type.Length > 0)
                {
                    StringBuilder sb = new StringBuilder(mcu_type.Length);
                    foreach (byte b in mcu_type)
                        sb.Append(string.Format("{0:x2}", b));
                }


                // Returns the packet without COBS framing; this method does not send it.
                return mcu_type;

            }
            catch (Exception r)
            {

                // On any exception the error is logged and null is returned, so callers must check
                // for null before sending.
                Console.WriteLine("Error in RALDAREN_MAIL_APPLICATION_COMMON_CMD_GET_MCU_VERSION_REQ() = " + r);
                return null;
            }

        }
        /// <summary>
        /// Bluetooth request, built exactly like the MCU type request but with the Bluetooth
        /// command byte: PM destination, length 10 and a serialize_PM payload.
        /// </summary>
        public byte[] m2m_PM_SYS_COMMAND_BLUETOOTH_REQ()
        {
            length = (ushort)(10);
            try
            {


                byte[] _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_PM, length, checksum);
                byte[] _cmd_status = m2m2_cmd.get_cmd_status(m2m2_cmd.RALDAREN_MAIL_PM_SYS_COMMAND_BLUETOOTH_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
                byte[] _payload = m2m2_cmd.serialize_PM();
                byte[] mcu_type = concatbytearray(_header, _cmd_status, _payload);

                if (mcu_type != null && mcu_type.Length > 0)
                {
                    StringBuilder sb = new StringBuilder(mcu_type.Length);
                    foreach (byte b in mcu_type)
                        sb.Append(string.Format("{0:x2}", b));
                }


                return mcu_type;

            }
            catch (Exception r)
            {

                Console.WriteLine("Error in RALDAREN_MAIL_APPLICATION_COMMON_CMD_BLUETOOTH_REQ() = " + r);
                // Returns null on failure, as the other PM builders do.
                return null;
            }

        }
        /// <summary>
        /// EEPROM read request. The declared length is 11 plus the requested read count, and the
        /// packet is zero-padded to that length.
        /// </summary>
        public byte[] m2m2_PM_SYS_COMMAND_EEPROM_READ_REQ(byte[] readlength)
        {
            try
            {


                length = (ushort)(11);

                // readlength[0] is a byte, so the total ranges from 11 to 266 and always fits the
                // ushort; a read of 4 bytes gives a length of 15. An empty readlength array throws
                // IndexOutOfRangeException, which is caught and turns into a null result.
                int length_temp = Convert.ToInt16(length) + readlength[0];
                length = (ushort)length_temp;

                // The read count is placed on the shared serializer before serialize_PM runs, so
                // it is in place when the payload is produced.
                m2m2_cmd.EEPROM_readlength = readlength[0];

                byte[] _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_PM, length, checksum);
                byte[] _cmd_status = m2m2_cmd.get_cmd_status(m2m2_cmd.RALDAREN_MAIL_PM_SYS_COMMAND_EEPROM_R_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
                byte[] _payload = m2m2_cmd.serialize_PM();
                byte[] EEPROM_READ = concatbytearray(_header, _cmd_status, _payload);

                // Pads the packet with zeros up to the declared length. If the built packet is
                // already longer than length, Array.Copy inside equalizebyte throws
                // ArgumentException, so this method returns null instead of a truncated packet.
                EEPROM_READ = equalizebyte(EEPROM_READ, length);


                if (EEPROM_READ != null && EEPROM_READ.Length > 0)
                {
                    StringBuilder sb = new StringBuilder(EEPROM_READ.Length);
                    foreach (byte b in EEPROM_READ)
                        sb.Append(string.Format("{0:x2}", b));
                }
                return EEPROM_READ;

            }
            catch (Exception r)
            {

                Console.WriteLine("Error in m2m2_PM_SYS_CMD_EEPROM_READ_REQ() = " + r);
                return null;
            }

        }

        /// <summary>
        /// EEPROM write request: base length 11 plus the write count, with the data bytes appended
        /// after the serializer's payload.
        /// </summary>
        public byte[] m2m2_PM_SYS_COMMAND_EEPROM_WRITE_REQ(byte[] writelength, byte[] writevalue)
        {
            try
            {

                length = (ushort)(11);

                // For writelength[0] = 2 the declared length is 13; the largest count, 255, gives
                // 266.
                int length_temp = Convert.ToInt16(length) + writelength[0]; 
                length = (ushort)length_temp;

                // The write count goes to the shared serializer before serialize_PM, the same
                // order the read builder keeps.
                m2m2_cmd.EEPROM_writelength = writelength[0];

                byte[] _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_PM, length, checksum);
                byte[] _cmd_status = m2m2_cmd.get_cmd_status(m2m2_cmd.RALDAREN_MAIL_PM_SYS_COMMAND_EEPROM_W_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
                byte[] _payload = m2m2_cmd.serialize_PM();
                byte[] demo_eeprom_write = concatbytearray(_header, _cmd_status, _payload);
                // The data bytes follow the serialized payload. A null writevalue throws
                // NullReferenceException while the two-array concat computes its size, which
                // happens outside that method's own try. The catch here then returns null.
                demo_eeprom_write = concatbytearray(demo_eeprom_write, writevalue);

                // Zero-pads to the declared length. When payload plus data exceed it, equalizebyte
                // throws and the method returns null, so the data must fit within the declared
                // length.
                demo_eeprom_write = equalizebyte(demo_eeprom_write, length);

                if (demo_eeprom_write != null && demo_eeprom_write.Length > 0)
                {
                    StringBuilder sb = new StringBuilder(demo_eeprom_write.Length);
                    foreach (byte b in demo_eeprom_write)
                        sb.Append(string.Format("{0:x2}", b));
                }
                return demo_eeprom_write;

            }
            catch (Exception r)
            {

                Console.WriteLine("Error in m2m2_PM_SYS_CMD_EEPROM_WRITE_REQ() = " + r);
                return null;
            }

        }

        /// <summary>
        /// Boost request: PM destination, declared length 12. The cached Boost_status and
        /// Boost_setting values are copied into boost_enable and boost_ovp, so they are in place
        /// when serialize_PM runs.
        /// </summary>
        public byte[] m2m_PM_SYS_COMMAND_BOOST_REQ()
        {
            length = (ushort)(12);
            try
            {


                byte[] _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_PM, length, checksum);
                byte[] _cmd_status = m2m2_cmd.get_cmd_status(m2m2_cmd.RALDAREN_MAIL_PM_SYS_COMMAND_BOOST_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);

                m2m2_cmd.boost_enable = m2m2_cmd.Boost_status;
                m2m2_cmd.boost_ovp = m2m2_cmd.Boost_setting;
                byte[] _payload = m2m2_cmd.serialize_PM();
                byte[] boost1_out_voltage = concatbytearray(_header, _cmd_status, _payload);



                if (boost1_out_voltage != null && boost1_out_voltage.Length > 0)
                {
                    StringBuilder sb = new StringBuilder(boost1_out_voltage.Length);
                    foreach (byte b in boost1_out_voltage)
                        sb.Append(string.Format("{0:x2}", b));
                }


                return boost1_out_voltage;

            }
            catch (Exception r)
            {

                Console.WriteLine("Error in m2m_PM_SYS_COMMAND_BOOST_REQ() = " + r);
                return null;
            }

        }

        /// <summary>
        /// Over-voltage setting request with the same length, field copies and payload source as
        /// the boost request; only the command byte differs.
        /// </summary>
        public byte[] m2m_PM_SYS_COMMAND_BOOST_OVP_REQ()
        {
            length = (ushort)(12);
            try
            {


                byte[] _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_PM, length, checksum);
                byte[] _cmd_status = m2m2_cmd.get_cmd_status(m2m2_cmd.M2M2_PM_SYS_COMMAND_ADP5350_OVP_SETTING_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);

                m2m2_cmd.boost_enable = m2m2_cmd.Boost_status;
                m2m2_cmd.boost_ovp = m2m2_cmd.Boost_setting;
                byte[] _payload = m2m2_cmd.serialize_PM();
                byte[] boost1_out_voltage = concatbytearray(_header, _cmd_status, _payload);



                if (boost1_out_voltage != null && boost1_out_voltage.Length > 0)
                {
                    StringBuilder sb = new StringBuilder(boost1_out_voltage.Length);
                    foreach (byte b in boost1_out_voltage)
                        sb.Append(string.Format("{0:x2}", b));
                }


                return boost1_out_voltage;

            }
            catch (Exception r)
            {

                Console.WriteLine("Error in m2m_PM_SYS_COMMAND_BOOST_REQ() = " + r);
                return null;
            }

        }
        
        /// <summary>
        /// Request to store the RDAC value to EEPROM: declared length 11, PM destination. Only
        /// power_enable is refreshed from power_status before serialization. power_value keeps
        /// whatever an earlier call left.
        /// </summary>
        public byte[] m2m_PM_SYS_COMMAND_STORE_RDAC_TOEEPROM_REQ()
        {
            length = (ushort)(11);
            try
            {


                byte[] _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_PM, length, checksum);
                byte[] _cmd_status = m2m2_cmd.get_cmd_status(m2m2_cmd.RALDAREN_MAIL_PM_SYS_COMMAND_STORE_RDAC_TOEEPROM_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);

                m2m2_cmd.power_enable = m2m2_cmd.power_status;
                byte[] _payload = m2m2_cmd.serialize_PM();
                byte[] boost1_out_voltage = concatbytearray(_header, _cmd_status, _payload);



                if (boost1_out_voltage != null && boost1_out_voltage.Length > 0)
                {
                    StringBuilder sb = new StringBuilder(boost1_out_voltage.Length);
                    foreach (byte b in boost1_out_voltage)
                        sb.Append(string.Format("{0:x2}", b));
                }


                return boost1_out_voltage;

            }
            catch (Exception r)
            {

                Console.WriteLine("Error in  m2m_PM_SYS_COMMAND_STORE_RDAC_TOEEPROM_REQ() = " + r);
                return null;
            }

        } 

        /// <summary>
        /// Power control request, length 12. Both power_enable and power_value are refreshed, the
        /// value from power_setting.
        /// </summary>
        public byte[] m2m_PM_SYS_COMMAND_POWERCONTROL_REQ()
        {
            length = (ushort)(12);
            try
            {


                byte[] _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_PM, length, checksum);
                byte[] _cmd_status = m2m2_cmd.get_cmd_status(m2m2_cmd.RALDAREN_MAIL_PM_SYS_COMMAND_POWERCONTROL_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);

                m2m2_cmd.power_enable = m2m2_cmd.power_status;
                m2m2_cmd.power_value = m2m2_cmd.power_setting;
                byte[] _payload = m2m2_cmd.serialize_PM();
                byte[] boost1_out_voltage = concatbytearray(_header, _cmd_status, _payload);



                if (boost1_out_voltage != null && boost1_out_voltage.Length > 0)
                {
                    StringBuilder sb = new StringBuilder(boost1_out_voltage.Length);
                    foreach (byte b in boost1_out_voltage)
                        sb.Append(string.Format("{0:x2}", b));
                }


                return boost1_out_voltage;

            }
            catch (Exception r)
            {

                Console.WriteLine("Error in m2m_PM_SYS_COMMAND_POWERCONTROL_REQ() = " + r);
                return null;
            }

        }

        /// <summary>
        /// Same as the power control request except for the command byte and the source of
        /// power_value, which here is M3_power_setting instead of power_setting. Because
        /// power_value is shared, calling the plain power control builder afterwards overwrites it
        /// again.
        /// </summary>
        public byte[] m2m_PM_SYS_COMMAND_M3POWERCONTROL_REQ()
        {
            length = (ushort)(12);
            try
            {


                byte[] _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_PM, length, checksum);
                byte[] _cmd_status = m2m2_cmd.get_cmd_status(m2m2_cmd.M2M2_PM_SYS_COMMAND_AD5110_WRITE_RDAC_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);

                m2m2_cmd.power_enable = m2m2_cmd.power_status;
                m2m2_cmd.power_value = m2m2_cmd.M3_power_setting;
                byte[] _payload = m2m2_cmd.serialize_PM();
                byte[] boost1_out_voltage = concatbytearray(_header, _cmd_status, _payload);



                if (boost1_out_voltage != null && boost1_out_voltage.Length > 0)
                {
                    StringBuilder sb = new StringBuilder(boost1_out_voltage.Length);
                    foreach (byte b in boost1_out_voltage)
                        sb.Append(string.Format("{0:x2}", b));
                }


                return boost1_out_voltage;

            }
            catch (Exception r)
            {

                Console.WriteLine("Error in m2m_PM_SYS_COMMAND_M3POWERCONTROL_REQ() = " + r);
                return null;
            }

        }

        /// <summary>
        /// Read request for the same part as the M3 write. No power fields are refreshed here, so
        /// serialization sees whatever power_enable and power_value the last builder or caller set.
        /// </summary>
        public byte[] m2m_PM_SYS_COMMAND_M3POWERCONTROL_READ_REQ()
        {
            length = (ushort)(12);
            try
            {


                byte[] _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_PM, length, checksum);
                byte[] _cmd_status = m2m2_cmd.get_cmd_status(m2m2_cmd.M2M2_PM_SYS_COMMAND_AD5110_READ_RDAC_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);


                byte[] _payload = m2m2_cmd.serialize_PM();
                byte[] boost1_out_voltage = concatbytearray(_header, _cmd_status, _payload);



                if (boost1_out_voltage != null && boost1_out_voltage.Length > 0)
                {
                    StringBuilder sb = new StringBuilder(boost1_out_voltage.Length);
                    foreach (byte b in boost1_out_voltage)
                        sb.Append(string.Format("{0:x2}", b));
                }


                return boost1_out_voltage;

            }
            catch (Exception r)
            {

                Console.WriteLine("Error in m2m_PM_SYS_COMMAND_M3POWERCONTROL_READ_REQ() = " + r);
                return null;
            }
        }
        /// <summary>
        /// Read request under its own command byte. Unlike the M3 read, it refreshes power_enable
        /// and power_value from power_status and power_setting before serializing.
        /// </summary>
        public byte[] m2m_PM_SYS_COMMAND_M4POWERCONTROL_READ_REQ()
        {
        length = (ushort)(12);
            try
            {


                byte[] _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_PM, length, checksum);
                byte[] _cmd_status = m2m2_cmd.get_cmd_status(m2m2_cmd.M2M2_PM_SYS_COMMAND_ADP5258_READ_RDAC_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);

                m2m2_cmd.power_enable = m2m2_cmd.power_status;
                m2m2_cmd.power_value = m2m2_cmd.power_setting;
                byte[] _payload = m2m2_cmd.serialize_PM();
                byte[] boost1_out_voltage = concatbytearray(_header, _cmd_status, _payload);


                if (boost1_out_voltage != null && boost1_out_voltage.Length > 0)
                {
                    StringBuilder sb = new StringBuilder(boost1_out_voltage.Length);
                    foreach (byte b in boost1_out_voltage)
                        sb.Append(string.Format("{0:x2}", b));
                }

                return boost1_out_voltage;

            }
            catch (Exception r)
            {

                Console.WriteLine("Error in m2m_PM_SYS_COMMAND_M4POWERCONTROL_READ_REQ() = " + r);
                return null;
            }
        }
        /// <summary>
        /// Firmware version request to the PM address. It is the only builder in this class that
        /// sends the FIRMWARE status instead of OK.
        /// </summary>
        public byte[] m2m_PM_SYS_COMMON_CMD_GET_VERSION_REQ()
        {
            try
            {


                // Length 56 is declared, and the header and command and status are zero-filled
                // up to that length.
                length = 56;
                // Resets checksum to 0. Every other write in this class also stores 0, so later
                // headers are unaffected.
                checksum = 0;

                byte[] _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_PM, length, checksum);
                byte[] _cmd_status = m2m2_cmd.get_cmd_status((byte)UART_M2M2CommandClass.RALDAREN_MAIL_APPLICATION_COMMON_CMD_GET_VERSION_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_FIRMWARE);
                byte[] pkt = concatbytearray(_header, _cmd_status);
                // The shared length stays 56 after this call, and later builders that do not set
                // length will declare 56 too.
                pkt = equalizebyte(pkt, length);

                if (pkt != null && pkt.Length > 0)
                {
                    StringBuilder sb = new StringBuilder(pkt.Length);
                    foreach (byte b in pkt)
                        sb.Append(string.Format("{0:x2}", b));
                }


                return pkt;

            }
            catch (Exception r)
            {

                Console.WriteLine("Error in m2m_PM_SYS_COMMON_CMD_GET_VERSION_REQ() = " + r);
                return null;
            }

        }
        /// <summary>
        /// System-info request: payload-free, declared length 10, PM destination, with checksum
        /// reset to 0 as in the version request.
        /// </summary>
        public byte[] m2m_PM_SYS_COMMON_CMD_GETSYSTEMINFO_REQ()
        {
            try
            {

                length = 10;
                checksum = 0;

                byte[] _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_PM, length, checksum);
                byte[] _cmd_status = m2m2_cmd.get_cmd_status(m2m2_cmd.RALDAREN_MAIL_PM_SYS_COMMAND_GET_SYS_INFO_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
                byte[] pkt = concatbytearray(_header, _cmd_status);

                if (pkt != null && pkt.Length > 0)
                {
                    StringBuilder sb = new StringBuilder(pkt.Length);
                    foreach (byte b in pkt)
                        sb.Append(string.Format("{0:x2}", b));
                }
                return pkt;

            }
            catch (Exception r)
            {

                Console.WriteLine("Error in m2m_PM_SYS_COMMON_CMD_GET_VERSION_REQ() = " + r);
                return null;
            }
        }

        /// <summary>
        /// Battery info request: PM destination, length 10 assigned before the try, with
        /// serialize_PM output appended after the status.
        /// </summary>
        public byte[] m2m_PM_SYS_CMD_GET_BAT_INFO_REQ()
        {
            length = (ushort)(10);
            try
            {


                byte[] _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_PM, length, checksum);
                byte[] _cmd_status = m2m2_cmd.get_cmd_status(m2m2_cmd.RALDAREN_MAIL_PM_SYS_COMMAND_GET_BAT_INFO_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
                byte[] _payload = m2m2_cmd.serialize_PM();
                byte[] _batmcu = concatbytearray(_header, _cmd_status, _payload);

                if (_batmcu != null && _batmcu.Length > 0)
                {
                    StringBuilder sb = new StringBuilder(_batmcu.Length);
                    foreach (byte b in _batmcu)
                        sb.Append(string.Format("{0:x2}", b));
                }


                return _batmcu;

            }
            catch (Exception r)
            {

                Console.WriteLine("Error in m2m_PM_SYS_CMD_GET_BAT_INFO_REQ() = " + r);
                return null;
            }
           
        }

        /// <summary>
        /// Application version request whose destination follows the shared ApplicationType. Only a
        /// header is built, and equalizebyte then zero-fills it to the 66 declared bytes. The bytes
        /// where other builders put the command and status are therefore zero as well.
        /// </summary>
        public byte[] m2m_PM_GetAppVersions_REQ()
        {
            try
            {
                // This 8-byte zero array is what gets padded when ApplicationType matches none of
                // the branches below, giving 66 zero bytes.
                byte[] header = new byte[8];
                // 66 is both the length declared in the header and the final array size after
                // padding.
                length = 66;

                // PPG goes to the PPG address, and the ADPD, long-range proximity and gesture
                // types share the ADPD address. Each remaining branch maps one type to one
                // address.
                if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.PPG_APPLICATION)
                {
                    header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_PPG, length, checksum);
                }

                else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SENSORADPD_APPLICATION || m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.LONG_RANGE_PROXIMITY || m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.GESTURE)

                {
                    header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADPD, length, checksum);
                }
                else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SENSORADXL_APPLICATION)
                {
                    header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADXL, length, checksum);
                }
                else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.PM_APPLICATION)
                {
                    header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_PM, length, checksum);
                }
                else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.PS_APPLICATION)
                {
                    header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_PS, length, checksum);
                }
                else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SENSOREDA_APPLICATION)
                {
                    header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_EDA, length, checksum);
                }
                else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SENSORECG_APPLICATION)
                {
                    header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_ECG, length, checksum);
                }
                else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.AD7689_APPLICATION)
                {
                    header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_AD7689, length, checksum);
                }
                else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.PEDO_APPLICATION)
                {
                    header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_PED, length, checksum);
                }

                byte[] equalization = equalizebyte(header, length);

                if (equalization != null && equalization.Length > 0)
                {
                    StringBuilder sb = new StringBuilder(equalization.Length);
                    foreach (byte b in equalization)
                        sb.Append(string.Format("{0:x2}", b));
                }
                return equalization;
            }
            catch (Exception r)
            {

                Console.WriteLine("Error in m2m_PM_SYS_CMD_GET_BAT_INFO_REQ() = " + r);
                return null;
            }
        }

        /// <summary>
        /// Returns a new array of exactly length bytes, with cmd at the start and zeros after it;
        /// for a 10-byte cmd and length 56, bytes 10 to 55 are zero. If cmd is longer than length,
        /// Array.Copy throws ArgumentException rather than truncating. A null cmd throws
        /// NullReferenceException when cmd.Length is read. A negative length throws
        /// OverflowException when the array is allocated.
        /// </summary>
        public byte[] equalizebyte(byte[] cmd, int length)
        {
            byte[] str = new byte[length];
            Array.Copy(cmd, 0, str, 0, cmd.Length);
            // The loop starts where the copy ended and writes zero into every remaining slot.
            for (int i = cmd.Length; i < str.Length; i++)
            {
                str[i] = 0;
            }
            return str;
        }

        /// <summary>
        /// PM set-date-time request built from the local clock. Returns the packet, or null after
        /// logging any exception.
        /// </summary>
        public byte[] m2m_PM_SYS_COMMAND_SET_DATE_TIME_REQ()
        {
            try
            {
                ushort year = new ushort(); byte month = new byte(); byte day = new byte(); byte hour = new byte(); byte mn = new byte(); byte sec = new byte(); int tz = new int();


                // 21 matches 10 for header, command and status plus the fields typed below: a
                // 2-byte year, five 1-byte fields and a 4-byte offset.
                length = 21;
                byte[] _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_PM, length, checksum);
                byte[] _cmd_status = m2m2_cmd.get_cmd_status(m2m2_cmd.RALDAREN_MAIL_PM_SYS_COMMAND_SET_DATE_TIME_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
                TimeZone TZ = TimeZone.CurrentTimeZone;// Get the device local time zone
                DateTime dateTime = DateTime.Now;// DateTime in local timezone          
                // Offset between Local and UTC/GMT time
                TimeSpan offset = TZ.GetUtcOffset(DateTime.Now);
                year = (ushort)dateTime.Year;
                month = (byte)dateTime.Month;
                day = (byte)dateTime.Day;
                hour = (byte)dateTime.Hour;
                mn = (byte)dateTime.Minute;
                sec = (byte)dateTime.Second;
                // Uses the same whole-second offset as the file-system date builder, e.g. -28800
                // for UTC-08:00.
                tz = (int)offset.TotalMilliseconds / 1000;

                // Sets every date field and TZ_sec before serialize_PM runs. referencehr is not
                // touched, so it keeps any value the file-system date builder stored.
                m2m2_cmd.year = year; m2m2_cmd.month = month; m2m2_cmd.day = day; m2m2_cmd.hour = hour; m2m2_cmd.minute = mn; m2m2_cmd.second = sec; m2m2_cmd.TZ_sec = tz;
                byte[] _payload = m2m2_cmd.serialize_PM();
                byte[] set_date_time = concatbytearray(_header, _cmd_status, _payload);
                return set_date_time;
            }
            catch (Exception r) //Added exception handller to handle the exception
            {

                Console.WriteLine("Error in m2m_PM_SYS_COMMAND_SET_DATE_TIME_REQ() = " + r);
                return null;
            }
        }

        /// <summary>
        /// PM get-date-time request with declared length 10. It fills the date fields from the
        /// clock exactly as the set builder does before calling serialize_PM, whose output follows
        /// the status.
        /// </summary>
        public byte[] m2m_PM_SYS_COMMAND_GET_DATE_TIME_REQ()
        {
            try
            {
                ushort year = new ushort(); byte month = new byte(); byte day = new byte(); byte hour = new byte(); byte mn = new byte(); byte sec = new byte(); int tz = new int();


                length = 10;
                byte[] _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_PM, length, checksum);
                byte[] _cmd_status = m2m2_cmd.get_cmd_status(m2m2_cmd.RALDAREN_MAIL_PM_SYS_COMMAND_GET_DATE_TIME_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
                TimeZone TZ = TimeZone.CurrentTimeZone;// Get the device local time zone
                DateTime dateTime = DateTime.Now;// DateTime in local timezone          
                TimeSpan offset = TZ.GetUtcOffset(DateTime.Now);
                year = (ushort)dateTime.Year;
                month = (byte)dateTime.Month;
                day = (byte)dateTime.Day;
                hour = (byte)dateTime.Hour;
                mn = (byte)dateTime.Minute;
                sec = (byte)dateTime.Second;
                tz = (int)offset.TotalMilliseconds / 1000;

                // Leaves the shared serializer holding the current time after this call returns.
                m2m2_cmd.year = year; m2m2_cmd.month = month; m2m2_cmd.day = day;
                m2m2_cmd.hour = hour; m2m2_cmd.minute = mn; m2m2_cmd.second = sec;
                m2m2_cmd.TZ_sec = tz;
                byte[] _payload = m2m2_cmd.serialize_PM();
                byte[] set_date_time = concatbytearray(_header, _cmd_status, _payload);
                return set_date_time;
            }
            catch (Exception r) //Added exception handller to handle the exception
            {

                Console.WriteLine("Error in m2m_PM_SYS_COMMAND_GET_DATE_TIME_REQ() = " + r);
                return null;
            }
        }
        /// <summary>
        /// Power-state request, length 20, PM destination. It sets no serializer field itself, so
        /// any power-state value must be assigned on m2m2_cmd before calling it.
        /// </summary>
        public byte[] m2m_PM_SYS_CMD_SET_PWR_STATE_REQ()
        {
            try
            {
                length = 20;

                byte[] _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_PM, length, checksum);
                byte[] _cmd_status = m2m2_cmd.get_cmd_status(m2m2_cmd.RALDAREN_MAIL_PM_SYS_COMMAND_SET_PWR_STATE_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);

                byte[] _payload = m2m2_cmd.serialize_PM();
                byte[] set_date_time = concatbytearray(_header, _cmd_status, _payload);
                return set_date_time;

            }
            catch (Exception r) //Added exception handller to handle the exception
            {

                Console.WriteLine("Error in m2m_PM_SYS_COMMAND_SET_DATE_TIME_REQ() = " + r);
                return null;
            }

        }


        /// <summary>
        /// Decimation request, length 13, sent to the address chosen from ApplicationType, with
        /// serialize_PM's output as the payload for every type.
        /// </summary>
        public byte[] m2m2_APPLICATION_SET_DECIMATION_REQ()
        {
            try
            {
                // Stays 8 zero bytes when ApplicationType matches no branch.
                byte[] header = new byte[8];

                length = 13;

                if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.PPG_APPLICATION)
                {
                    header = (byte[])m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_PPG, length, checksum);
                }
                else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SENSORADPD_APPLICATION || m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.LONG_RANGE_PROXIMITY || m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.GESTURE)
                {
                    header = (byte[])m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADPD, length, checksum);
                }
                else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SENSORADXL_APPLICATION)
                {
                    header = (byte[])m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADXL, length, checksum);
                }
                else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SYNC_DATA_ADXL_APPLICATION)
                {
                    // The sync-data ADXL type uses a literal destination address instead of a
                    // named constant. The same literal appears in the version, stream, pause,
                    // subscribe and status-query builders.
                    header = (byte[])m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, 0xC305, length, checksum);
                }
                else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.PM_APPLICATION)
                {
                    header = (byte[])m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_PM, length, checksum);
                } 
                else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SENSOREDA_APPLICATION)
                {
                    header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_EDA, length, checksum);
                }

                else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SENSORECG_APPLICATION)
                {
                    header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_ECG, length, checksum);
                }

                byte[] _cmd_status = m2m2_cmd.get_cmd_status(m2m2_cmd.RALDAREN_MAIL_APPLICATION_SET_DECIMATION_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
                // The payload comes from serialize_PM even when the destination is a sensor rather
                // than the PM address.
                byte[] payload = m2m2_cmd.serialize_PM();
                byte[] pkt = concatbytearray(header, _cmd_status, payload);

                if (pkt != null && pkt.Length > 0)
                {
                    StringBuilder sb = new StringBuilder(pkt.Length);
                    foreach (byte b in pkt)
                        sb.Append(string.Format("{0:x2}", b));
                    // Unlike most builders, this one prints the packet as hex to the console
                    // before returning it.
                    Console.WriteLine("setdecimation pkt = " + sb.ToString());
                }

                return pkt;
            }
            catch (Exception r)
            {

                Console.WriteLine("Exception in setdecimation = " + r);
                return null;
            }
        }

        /// <summary>
        /// ECG write-LCFG request: length 14 to the ECG address, with serialize_PS_ECG output as
        /// the payload.
        /// </summary>
        public byte[] m2m2_ECG_APP_CMD_WRITE_LCFG_REQ()
        {
            try
            {

                length = 14;
                byte[] _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_ECG, length, checksum);
                byte[] _cmd_status = m2m2_cmd.get_cmd_status((byte)UART_M2M2CommandClass.RALDAREN_MAIL_APPLICATION_SENSOR_ECG_CMD_WRITE_LCFG_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
                byte[] _payload = m2m2_cmd.serialize_PS_ECG();
                byte[] _cmd = concatbytearray(_header, _cmd_status, _payload);


                return _cmd;
            }
            catch (Exception r)
            {

                Console.WriteLine("Error in m2m2_PPG_APP_CMD_WRITE_LCFG_REQ() = " + r);
                return null;
            }
        }
        /// <summary>
        /// ECG read request. Its layout and payload source match the write builder; only the
        /// command byte differs.
        /// </summary>
        public byte[] m2m2_ECG_APP_CMD_READ_LCFG_REQ()
        {
            try
            {

                length = 14;

                byte[] _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_ECG, length, checksum);
                byte[] _cmd_status = m2m2_cmd.get_cmd_status((byte)UART_M2M2CommandClass.RALDAREN_MAIL_APPLICATION_SENSOR_ECG_CMD_READ_LCFG_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
                byte[] _payload = m2m2_cmd.serialize_PS_ECG();
                byte[] _cmd = concatbytearray(_header, _cmd_status, _payload);



                return _cmd;
            }
            catch (Exception r)
            {

                Console.WriteLine("Error in m2m2_PPG_APP_CMD_WRITE_LCFG_REQ() = " + r);
                return null;
            }
        }

        /// <summary>
        /// PPG write-LCFG request: length 16 to the PPG address, with the payload from
        /// serialize_PS_PPG.
        /// </summary>
        public byte[] m2m2_PPG_APP_CMD_WRITE_LCFG_REQ()
        {
            try
            {

                length = 16;

                byte[] _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_PPG, length, checksum);
                byte[] _cmd_status = m2m2_cmd.get_cmd_status((byte)UART_M2M2CommandClass.RALDAREN_MAIL_APPLICATION_SENSOR_PPG_CMD_WRITE_LCFG_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
                byte[] _payload = m2m2_cmd.serialize_PS_PPG();
                byte[] _cmd = concatbytearray(_header, _cmd_status, _payload);




                return _cmd;
            }
            catch (Exception r)
            {

                Console.WriteLine("Error in m2m2_PPG_APP_CMD_WRITE_LCFG_REQ() = " + r);
                return null;
            }
        }
        /// <summary>
        /// PPG read request, with the same layout as the write builder and the read command byte.
        /// </summary>
        public byte[] m2m2_PPG_APP_CMD_READ_LCFG_REQ()
        {
            try
            {

                length = 16;

                byte[] _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_PPG, length, checksum);
                byte[] _cmd_status = m2m2_cmd.get_cmd_status((byte)UART_M2M2CommandClass.RALDAREN_MAIL_APPLICATION_SENSOR_PPG_CMD_READ_LCFG_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
                byte[] _payload = m2m2_cmd.serialize_PS_PPG();
                byte[] _cmd = concatbytearray(_header, _cmd_status, _payload);



                return _cmd;
            }
            catch (Exception r)
            {

                Console.WriteLine("Error in m2m2_PPG_APP_CMD_READ_LCFG_REQ() = " + r);
                return null;
            }
        }
        /// <summary>
        /// Query packet sent to the PPG address with length 10 and no payload.
        /// </summary>
        public byte[] m2m2_PPG_APP_CMD_GET_LAST_STATES_REQ()
        {
            try
            {
                length = 10;

                byte[] _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_PPG, length, checksum);
                // Uses the common query command rather than a PPG-specific one; the destination
                // alone selects PPG.
                byte[] _cmd_status = m2m2_cmd.get_cmd_status((byte)UART_M2M2CommandClass.RALDAREN_MAIL_APPLICATION_COMMON_QUERY_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
                byte[] _cmd = concatbytearray(_header, _cmd_status);




                return _cmd;

            }
            catch (Exception r)
            {

                Console.WriteLine("Error in m2m2_PPG_APP_CMD_GET_LAST_STATES_REQ() = " + r);
                return null;
            }
        }
        /// <summary>
        /// PPG state-info request: length 31, with the PPG payload appended after the get-state
        /// command.
        /// </summary>
        public byte[] m2m2_PPG_APP_CMD_GET_STATE_INFO_REQ()
        {
            try
            {

                length = 31;

                byte[] _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_PPG, length, checksum);
                byte[] _cmd_status = m2m2_cmd.get_cmd_status((byte)UART_M2M2CommandClass.RALDAREN_MAIL_APPLICATION_SENSOR_PPG_CMD_GET_STATE, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
                byte[] _payload = m2m2_cmd.serialize_PS_PPG();
                byte[] _cmd = concatbytearray(_header, _cmd_status, _payload);



                return _cmd;
            }
            catch (Exception r)
            {

                Console.WriteLine("Error in m2m2_PPG_APP_CMD_GET_STATE_INFO_REQ() = " + r);
                return null;
            }


        }
        /// <summary>
        /// Set-LCFG request for PPG that uses the caller's device_id bytes as the payload. The
        /// declared length is fixed at 11, so it agrees with the packet only for a one-byte
        /// device_id. A null device_id throws inside the concat, and the catch returns null.
        /// </summary>
        public byte[] m2m2_PPG_APP_CMD_SET_LCFG_REQ(byte[] device_id)
        {
            try
            {

                length = 11;

                byte[] _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_PPG, length, checksum);
                byte[] _cmd_status = m2m2_cmd.get_cmd_status((byte)UART_M2M2CommandClass.RALDAREN_MAIL_APPLICATION_LCFG_CMD_SET_LCFG_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);


                byte[] _payload = device_id;
                byte[] _cmd = concatbytearray(_header, _cmd_status, _payload);



                return _cmd;
            }
            catch (Exception r)
            {

                Console.WriteLine("Error in m2m2_PPG_APP_CMD_SET_LCFG_REQ() = " + r);
                return null;
            }
        }
        /// <summary>
        /// PPG set-sync request. It sets no length, so the header declares the previous builder's
        /// value.
        /// </summary>
        public void m2m2_PPG_APP_CMD_SET_SYNC_REQ()
        {
            try
            {

                byte[] _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_PPG, length, checksum);
                byte[] _cmd_status = m2m2_cmd.get_cmd_status((byte)UART_M2M2CommandClass.RALDAREN_MAIL_APPLICATION_SENSOR_MSG_CMD_SET_SYNC_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
                byte[] _payload = m2m2_cmd.serialize_PS_PPG();
                byte[] _cmd = concatbytearray(_header, _cmd_status, _payload);

            }
            catch (Exception r)
            {

                Console.WriteLine("Error in m2m2_PPG_APP_CMD_SET_SYNC_REQ() = " + r);
            }
        }
        /// <summary>
        /// PPG get-sync request, with the same structure as set-sync and the get-sync command.
        /// </summary>
        public void m2m2_PPG_APP_CMD_GET_SYNC_REQ()
        {
            try
            {

                byte[] _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_PPG, length, checksum);
                byte[] _cmd_status = m2m2_cmd.get_cmd_status((byte)UART_M2M2CommandClass.RALDAREN_MAIL_APPLICATION_SENSOR_MSG_CMD_GET_SYNC_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
                byte[] _payload = m2m2_cmd.serialize_PS_PPG();
                byte[] _cmd = concatbytearray(_header, _cmd_status, _payload);


            }
            catch (Exception r)
            {

                Console.WriteLine("Error in m2m2_PPG_APP_CMD_GET_SYNC_REQ() = " + r);
            }
        }


        ///// SENSOR ============================================================================

        public byte[] m2m2_SENSOR_ADPD_COMMAND_LOAD_CFG_REQ()
        {

            // Stores 21 in the shared length. The next line also copies it onto the serializer; no
            // other builder here does that.
            length = 21;
            // Both assignments happen before the try, so they stick even if building fails later.
            m2m2_cmd.length = length;


            try
            {

                byte[] _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADPD, length, checksum);
                byte[] _cmd_status = m2m2_cmd.get_cmd_status((byte)UART_M2M2CommandClass.RALDAREN_MAIL_APPLICATION_SENSOR_ADPD_CMD_LOAD_CFG_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
                // serialize_PS_SENSOR_ADPD supplies the load-config payload from the serializer's
                // state.
                byte[] _payload = m2m2_cmd.serialize_PS_SENSOR_ADPD();
                byte[] _cmd = concatbytearray(_header, _cmd_status, _payload);



                return _cmd;
            }
            catch (Exception r)
            {

                Console.WriteLine("Error in m2m2_SENSOR_ADPD_COMMAND_LOAD_CFG_REQ() = " + r);
                return null;
            }
        }

        public byte[] m2m2_SENSOR_ADPD_COMMAND_CLOCK_CAL_REQ()
        {

            try
            {

                // Declares 22 bytes. The payload-free header and command/status are padded with
                // zeros up to that size, which is 12 zero bytes when those parts take the usual
                // 10.
                length = 22;
                byte[] _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADPD, length, checksum);
                byte[] _cmd_status = m2m2_cmd.get_cmd_status((byte)UART_M2M2CommandClass.RALDAREN_MAIL_APPLICATION_SENSOR_ADPD_CMD_CLOCK_CAL_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
                byte[] _cmd = concatbytearray(_header, _cmd_status);
                _cmd = equalizebyte(_cmd, length);

                return _cmd;
            }
            catch (Exception r)
            {

                Console.WriteLine("Error in m2m2_SENSOR_ADPD_COMMAND_CLOCK_CAL_REQ() = " + r);
                return null;
            }

        }

        /// <summary>
        /// Slot-update request to the ADPD address. It has no try block and sets no length, so
        /// exceptions reach the caller and the header declares whatever length the previous builder
        /// left.
        /// </summary>
        public byte[] m2m_SENSOR_ADPD_COMMAND_SET_SLOT_REQ()
        {

            // The header call on the next line replaces this allocation.
            byte[] _header = new byte[8];
            _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADPD, length, checksum);
            byte[] _cmd_status = m2m2_cmd.get_cmd_status((byte)UART_M2M2CommandClass.RALDAREN_MAIL_APPLICATION_SENSOR_ADPD_CMD_UPDATE_SLOT_PARAM_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
            // Takes its payload from the same ADPD serializer method as the load-config request.
            byte[] _payload = m2m2_cmd.serialize_PS_SENSOR_ADPD();
            byte[] _cmd = concatbytearray(_header, _cmd_status, _payload);



            return _cmd;
        }

        ///======================== ACCELEROMETER =============================================================

        public void m2m2_SENSOR_ADXL_COMMAND_LOAD_CFG_REQ()
        {
            // ADXL load-config request using the shared length. Failures are only logged.
            try
            {

                byte[] _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADXL, length, checksum);
                byte[] _cmd_status = m2m2_cmd.get_cmd_status((byte)UART_M2M2CommandClass.RALDAREN_MAIL_APPLICATION_SENSOR_ADXL_CMD_LOAD_CFG_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
                // The ADXL payload comes from serialize_PS_SENSOR_ADXL.
                byte[] _payload = m2m2_cmd.serialize_PS_SENSOR_ADXL();
                byte[] _cmd = concatbytearray(_header, _cmd_status, _payload);



            }
            catch (Exception r)
            {

                Console.WriteLine("Error in m2m2_SENSOR_ADXL_COMMAND_LOAD_CFG_REQ() = " + r);
            }
        }
        ///////////////////////////COMMON//////////////////////
        /// 
        public void m2m_APPLICATION_COMMON_CMD_GET_VERSION_REQ()
        {

            // Stays 8 zero bytes when ApplicationType matches none of the branches, for example
            // for the EDA type, which this builder does not map.
            byte[] _header = new byte[8];

            if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.PPG_APPLICATION)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_PPG, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SENSORADPD_APPLICATION || m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.LONG_RANGE_PROXIMITY || m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.GESTURE)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADPD, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SENSORADXL_APPLICATION)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADXL, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SYNC_DATA_ADXL_APPLICATION)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, 0xC305, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.PM_APPLICATION)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_PM, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SENSORECG_APPLICATION)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_ECG, length, checksum);
            }

            // Version request under the common command code. It uses the shared length, which no
            // branch here assigns.
            byte[] _cmd_status = m2m2_cmd.get_cmd_status((byte)UART_M2M2CommandClass.RALDAREN_MAIL_APPLICATION_COMMON_CMD_GET_VERSION_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
            byte[] _cmd = concatbytearray(_header, _cmd_status);


        }

        /// <summary>
        /// Stream start request with length 12: a header chosen from ApplicationType, the common
        /// start command, then the two bytes of append_zero. Several configuration and alternate
        /// types share an address with their base type.
        /// </summary>
        public byte[] m2m_APPLICATION_COMMON_CMD_STREAM_START_REQ()
        {
            // Used as an 8-byte zero header when ApplicationType matches no branch.
            byte[] _header = new byte[8];

            // 12 is the 10-byte base plus the 2 bytes of append_zero.
            length = 12;


            // The DCFG ADPD config type is routed to the PPG address here, together with the PPG
            // type.
            if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.PPG_APPLICATION || m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.M2M2_APP_DCFG_SET_ADPD_CONFIG)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_PPG, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SENSORADPD_APPLICATION || m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.LONG_RANGE_PROXIMITY || m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.GESTURE || m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.ADPD4000 || m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.ADPD1080_SINGLEIF)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADPD, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SENSORADXL_APPLICATION || m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.ADXL)
            {
                // The plain ADXL type and the sensor ADXL type share the ADXL address.
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADXL, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SENSOREDA_APPLICATION || m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.M2M2_APP_DCFG_SET_EDA_CONFIG)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_EDA, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SYNC_DATA_ADXL_APPLICATION)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, 0xC305, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.PM_APPLICATION)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_PM, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SENSORECG_APPLICATION || m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.M2M2_APP_DCFG_SET_ECG_CONFIG)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_ECG, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.FILESYSTEM_APPLICATION)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_FS, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.TEMPERATURE_APPLICATION || m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.M2M2_APP_DCFG_SET_TEMP_CONFIG)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_TEMP, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.PEDO_APPLICATION || m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.DFT)
            {
                // DFT is routed to the pedometer address together with PEDO.
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_PED, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.AD7689_APPLICATION || m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.USBEVAL)
            {
                // The USB evaluation type shares the AD7689 address.
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_AD7689, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.AGC_APPLICATION)
            {
                // AGC requests go to the PPG address.
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_PPG, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.HRV_APPLICATION)
            {
                // Only stream start and stop map the HRV type, so subscribe and unsubscribe leave
                // it with the zero header.
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_HRV_STREAM, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.BCM_APPLICATION || m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.M2M2_APP_DCFG_SET_BCM_CONFIG)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_BCM, length, checksum);
            }

            byte[] _cmd_status = m2m2_cmd.get_cmd_status((byte)UART_M2M2CommandClass.RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_START_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
            // When the header is 8 bytes and command/status 2, the result is 8 + 2 + 2 = 12 bytes,
            // matching the declared length.
            byte[] _cmd = concatbytearray(_header, _cmd_status, append_zero);
            return _cmd;
        }
        /// <summary>
        /// Stream stop uses the same layout as start. Its type list also maps HRV.
        /// </summary>
        public byte[] m2m_APPLICATION_COMMON_CMD_STREAM_STOP_REQ()
        {
            // Stays 8 zero bytes when no branch matches.
            byte[] _header = new byte[8];

            // Uses the same 12-byte declaration as start, so start and stop requests for one type
            // differ only in the command byte.
            length = 12;
            if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.PPG_APPLICATION || m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.M2M2_APP_DCFG_SET_ADPD_CONFIG)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_PPG, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SENSORADPD_APPLICATION || m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.LONG_RANGE_PROXIMITY || m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.GESTURE || m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.ADPD4000 || m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.ADPD1080_SINGLEIF)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADPD, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SENSORADXL_APPLICATION || m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.ADXL)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADXL, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SENSOREDA_APPLICATION || m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.M2M2_APP_DCFG_SET_EDA_CONFIG)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_EDA, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SYNC_DATA_ADXL_APPLICATION)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, 0xC305, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.PM_APPLICATION)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_PM, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SENSORECG_APPLICATION || m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.M2M2_APP_DCFG_SET_ECG_CONFIG)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_ECG, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.FILESYSTEM_APPLICATION)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_FS, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.TEMPERATURE_APPLICATION || m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.M2M2_APP_DCFG_SET_TEMP_CONFIG)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_TEMP, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.PEDO_APPLICATION || m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.DFT)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_PED, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.AD7689_APPLICATION || m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.USBEVAL)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_AD7689, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.AGC_APPLICATION)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_PPG, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.BCM_APPLICATION || m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.M2M2_APP_DCFG_SET_BCM_CONFIG)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_BCM, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.HRV_APPLICATION)
            {
                // HRV goes to the HRV stream address, as in the start builder.
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_HRV_STREAM, length, checksum);
            }

            byte[] _cmd_status = m2m2_cmd.get_cmd_status((byte)UART_M2M2CommandClass.RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_STOP_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
            // Uses the same append_zero array as start; neither method modifies it.
            byte[] _cmd = concatbytearray(_header, _cmd_status, append_zero);
            return _cmd;

        }
        /// <summary>
        /// Unpause request to the type's address. It assigns no length, so the header carries the
        /// previous builder's value.
        /// </summary>
        public void m2m_APPLICATION_COMMON_CMD_STREAM_UNPAUSE_REQ()
        {
            byte[] _header = new byte[8];

            if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.PPG_APPLICATION)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_PPG, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SENSORADPD_APPLICATION || m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.LONG_RANGE_PROXIMITY || m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.GESTURE)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADPD, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SENSORADXL_APPLICATION)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADXL, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SYNC_DATA_ADXL_APPLICATION)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, 0xC305, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.PM_APPLICATION)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_PM, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SENSOREDA_APPLICATION)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_EDA, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SENSORECG_APPLICATION)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_ECG, length, checksum);
            }

            byte[] _cmd_status = m2m2_cmd.get_cmd_status((byte)UART_M2M2CommandClass.RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_UNPAUSE_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
            // No payload follows; only the header and command/status are joined.
            byte[] _cmd = concatbytearray(_header, _cmd_status);

        }
        /// <summary>
        /// Pause request, mirroring unpause with the pause command. Its type list matches unpause
        /// exactly.
        /// </summary>
        public void m2m_APPLICATION_COMMON_CMD_STREAM_PAUSE_REQ()
        {
            byte[] _header = new byte[8];


            if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.PPG_APPLICATION)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_PPG, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SENSORADPD_APPLICATION || m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.LONG_RANGE_PROXIMITY || m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.GESTURE)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADPD, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SENSORADXL_APPLICATION)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADXL, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SYNC_DATA_ADXL_APPLICATION)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, 0xC305, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.PM_APPLICATION)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_PM, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SENSOREDA_APPLICATION)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_EDA, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SENSORECG_APPLICATION)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_ECG, length, checksum);
            }

            byte[] _cmd_status = m2m2_cmd.get_cmd_status((byte)UART_M2M2CommandClass.RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_PAUSE_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
            byte[] _cmd = concatbytearray(_header, _cmd_status);

        }
        /// <summary>
        /// Subscribe request, length 12, with the payload from
        /// serialize_Other_COMMON_APPLICATION_TASK. Types not listed, such as ADP and FILESYSTEM,
        /// are sent with the 8-byte zero header.
        /// </summary>
        public byte[] m2m_APPLICATION_COMMON_CMD_STREAM_SUBSCRIBE_REQ()
        {
            byte[] _header = new byte[8];
            length = 12;

            if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.PPG_APPLICATION)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_PPG, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SENSORADPD_APPLICATION || m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.LONG_RANGE_PROXIMITY || m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.GESTURE)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADPD, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SENSORADXL_APPLICATION)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADXL, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SENSOREDA_APPLICATION)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_EDA, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SYNC_DATA_ADXL_APPLICATION)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, 0xC305, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.PM_APPLICATION)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_PM, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SENSORECG_APPLICATION)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_ECG, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.TEMPERATURE_APPLICATION)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_TEMP, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.PEDO_APPLICATION)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_PED, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.BCM_APPLICATION)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_BCM, length, checksum);
            }
            byte[] _cmd_status = m2m2_cmd.get_cmd_status((byte)UART_M2M2CommandClass.RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_SUBSCRIBE_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
            // The payload is produced by the serializer with no arguments, so any stream selection
            // it carries must be set on m2m2_cmd before this call.
            byte[] _payload = m2m2_cmd.serialize_Other_COMMON_APPLICATION_TASK();
            byte[] _cmd = concatbytearray(_header, _cmd_status, _payload);
            return _cmd;
        }
        /// <summary>
        /// Unsubscribe request, length 12. Its type list adds FILESYSTEM and ADP, which the
        /// subscribe builder does not map, so for those types only unsubscribe gets a mapped
        /// destination.
        /// </summary>
        public byte[] m2m_APPLICATION_COMMON_CMD_STREAM_UNSUBSCRIBE_REQ()
        {
            byte[] _header = new byte[8];

            length = 12;

            if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.PPG_APPLICATION)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_PPG, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SENSORADPD_APPLICATION || m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.LONG_RANGE_PROXIMITY || m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.GESTURE)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADPD, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SENSORADXL_APPLICATION)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADXL, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SENSOREDA_APPLICATION)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_EDA, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SENSORECG_APPLICATION)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_ECG, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SYNC_DATA_ADXL_APPLICATION)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, 0xC305, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.PM_APPLICATION)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_PM, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.FILESYSTEM_APPLICATION)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_FS, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.TEMPERATURE_APPLICATION)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_TEMP, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.PEDO_APPLICATION)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_PED, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.ADP_APPLICATION)
            {
                // ADP is mapped only in this builder among those in this class.
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_ADP, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.BCM_APPLICATION)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_BCM, length, checksum);
            }
            byte[] _cmd_status = m2m2_cmd.get_cmd_status((byte)UART_M2M2CommandClass.RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_UNSUBSCRIBE_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
            // Uses the same payload source as subscribe; if nothing changes the serializer between
            // the two calls, both serialize from the same state.
            byte[] _payload = m2m2_cmd.serialize_Other_COMMON_APPLICATION_TASK();
            byte[] _cmd = concatbytearray(_header, _cmd_status, _payload);
            return _cmd;
        }
        /// <summary>
        /// File-system subscribe. The destination is always the file-system address whatever
        /// ApplicationType is, with length 12 and the payload from serialize_FileSystem using the
        /// class's b_subjectID buffer.
        /// </summary>
        public byte[] m2m_APPLICATION_COMMON_CMD_STREAM_FS_SUBSCRIBE_REQ()
        {
            byte[] header = new byte[8];
            length = 12;
            // The header call replaces the array allocated on the line above.
            header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_FS, length, checksum);
            byte[] cmd_status = m2m2_cmd.get_cmd_status((byte)UART_M2M2CommandClass.RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_FS_SUBSCRIBE_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
            byte[] payload = m2m2_cmd.serialize_FileSystem(b_subjectID);
            byte[] cmd = concatbytearray(header, cmd_status, payload);
            return cmd;
        }
        /// <summary>
        /// Unsubscribe counterpart of the file-system subscribe, differing only in the command
        /// byte.
        /// </summary>
        public byte[] m2m_APPLICATION_COMMON_CMD_STREAM_FS_UNSUBSCRIBE_REQ()
        {
            byte[] header = new byte[8];
            length = 12;
            header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_FS, length, checksum);
            byte[] cmd_status = m2m2_cmd.get_cmd_status((byte)UART_M2M2CommandClass.RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_FS_UNSUBSCRIBE_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
            byte[] payload = m2m2_cmd.serialize_FileSystem(b_subjectID);
            byte[] cmd = concatbytearray(header, cmd_status, payload);
            return cmd;
        }
        /// <summary>
        /// Subscribe-status query with the same header and payload source as the file-system
        /// subscribe.
        /// </summary>
        public byte[] m2m_APPLICATION_COMMON_CMD_STREAM_FS_SUBSCRIBE_STATUS()
        {
            byte[] header = new byte[8];
            length = 12;
            header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_FS, length, checksum);
            byte[] cmd_status = m2m2_cmd.get_cmd_status((byte)UART_M2M2CommandClass.RALDAREN_MAIL_APPLICATION_COMMON_CMD_FS_SUBSCRIBE_STATUS, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
            byte[] payload = m2m2_cmd.serialize_FileSystem(b_subjectID);
            byte[] cmd = concatbytearray(header, cmd_status, payload);
            return cmd;
        }
        /// <summary>
        /// Subject-ID request with length 26. The payload is built by serialize_FileSystem from the
        /// caller's b_subid, not from the b_subjectID field, which this call does not update.
        /// </summary>
        public byte[] m2m_APPLICATION_COMMON_CMD_FS_SUBJECT_ID_REQ(byte[] b_subid)
        {

            byte[] header = new byte[8];
            // The header declares 26 whatever size b_subid has; the value does not follow the
            // argument's length.
            length = 26;
            header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_FS, length, checksum);
            byte[] cmd_status = m2m2_cmd.get_cmd_status((byte)UART_M2M2CommandClass.RALDAREN_MAIL_APPLICATION_COMMON_CMD_FS_SUBJECT_ID_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
            byte[] payload = m2m2_cmd.serialize_FileSystem(b_subid);
            byte[] cmd = concatbytearray(header, cmd_status, payload);
            return cmd;
        }

        /// <summary>
        /// File-count request, sent as the common get-number-of-results command to the file-system
        /// address, with length 10 and no payload.
        /// </summary>
        public byte[] m2m_APPLICATION_COMMON_CMD_GET_FILE_COUNT_REQ()
        {

            byte[] header = new byte[8];
            length = 10;
            header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_FS, length, checksum);
            byte[] cmd_status = m2m2_cmd.get_cmd_status((byte)UART_M2M2CommandClass.RALDAREN_MAIL_APPLICATION_COMMON_CMD_GET_NUM_OF_RESULTS_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);

            byte[] cmd = concatbytearray(header, cmd_status);
            return cmd;
        }
        /// <summary>
        /// Low-touch status request to the PM address, payload-free, length 10.
        /// </summary>
        public byte[] m2m_APPLICATION_COMMON_CMD_GET_LOW_TOUCH_STATUS_REQ()
        {

            byte[] header = new byte[8];
            length = 10;
            header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_PM, length, checksum);
            byte[] cmd_status = m2m2_cmd.get_cmd_status((byte)UART_M2M2CommandClass.RALDAREN_MAIL_PM_SYS_COMMAND_GET_LOW_TOUCH_STATUS_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
            byte[] cmd = concatbytearray(header, cmd_status);
            return cmd;
        }
        /// <summary>
        /// Low-touch disable request, with the same shape as the status request.
        /// </summary>
        public byte[] m2m_APPLICATION_COMMON_CMD_LOW_TOUCH_DISABLE_REQ()
        {
            byte[] header = new byte[8];
            length = 10;

            header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_PM, length, checksum);
            byte[] cmd_status = m2m2_cmd.get_cmd_status((byte)UART_M2M2CommandClass.RALDAREN_MAIL_PM_SYS_COMMAND_LOW_TOUCH_DISABLE_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
            byte[] cmd = concatbytearray(header, cmd_status);
            return cmd;
        }
        /// <summary>
        /// File-system stream start: a fixed file-system destination and the common start command,
        /// with append_zero as in the general start builder.
        /// </summary>
        public byte[] m2m_APPLICATION_COMMON_CMD_STREAM_FS_START_REQ()
        {
            byte[] header = new byte[8];
            length = 12;
            header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_FS, length, checksum);
            byte[] cmd_status = m2m2_cmd.get_cmd_status((byte)UART_M2M2CommandClass.RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_START_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
            byte[] cmd = concatbytearray(header, cmd_status, append_zero);
            return cmd;
        }
        /// <summary>
        /// File-system stream stop, mirroring the start builder.
        /// </summary>
        public byte[] m2m_APPLICATION_COMMON_CMD_STREAM_FS_STOP_REQ()
        {
            byte[] header = new byte[8];
            length = 12;
            header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_FS, length, checksum);
            byte[] cmd_status = m2m2_cmd.get_cmd_status((byte)UART_M2M2CommandClass.RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_STOP_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
            byte[] cmd = concatbytearray(header, cmd_status, append_zero);
            return cmd;

        }
        /// <summary>
        /// Sensor-status query. It maps only PPG, the ADPD types, ADXL, sync-data ADXL and PM, and
        /// it uses the shared length.
        /// </summary>
        public void m2m_APPLICATION_COMMON_CMD_SENSOR_STATUS_QUERY_REQ()
        {
            byte[] _header = new byte[8];

            if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.PPG_APPLICATION)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_PPG, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SENSORADPD_APPLICATION || m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.LONG_RANGE_PROXIMITY || m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.GESTURE)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADPD, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SENSORADXL_APPLICATION)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADXL, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SYNC_DATA_ADXL_APPLICATION)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, 0xC305, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.PM_APPLICATION)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_PM, length, checksum);
            }

            byte[] _cmd_status = m2m2_cmd.get_cmd_status((byte)UART_M2M2CommandClass.RALDAREN_MAIL_APPLICATION_COMMON_CMD_SENSORS_STATUS_QUERY_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
            byte[] _cmd = concatbytearray(_header, _cmd_status);
        }


        /// <summary>
        /// ////////////////////// COMMON APPLICATION ===================================================
        /// </summary>
        /// <param name="addr"></param>
        public byte[] m2m_SENSOR_COMMON_CMD_READ_REG_16_REQ(byte[] addr)
        {

            // The address and length arrays hold two Int16 entries each. Only the first address
            // entry is set here, and _length stays all zero.
            Int16[] _address = new Int16[2];
            Int16[] _length = new Int16[2];

            byte[] _header = new byte[8];
            // Declares 15 bytes for the register-read request.
            length = 15;

            // Only addr[0] is used, masked to 0..255, so addr = {0x5A} gives an address of 90. An
            // empty addr throws IndexOutOfRangeException, and with no try it reaches the caller.
            _address[0] = (Int16)(addr[0] & 0xFF);

            // Only the ADPD family and ADXL types are mapped; any other type leaves the 8-byte
            // zero header.
            if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SENSORADPD_APPLICATION || m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.LONG_RANGE_PROXIMITY || m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.GESTURE)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADPD, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SENSORADXL_APPLICATION)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADXL, length, checksum);
            }
            byte[] _cmd_status = m2m2_cmd.get_cmd_status((byte)UART_M2M2CommandClass.RALDAREN_MAIL_APPLICATION_SENSOR_COMMON_READ_REG_16_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
            // Passes the address and length arrays to serialize_COMMON_APPLICATION_TASK, which
            // builds the payload from them.
            byte[] _payload = m2m2_cmd.serialize_COMMON_APPLICATION_TASK(_address, _length);
            byte[] _cmd = concatbytearray(_header, _cmd_status, _payload);


            return _cmd;

        }


        /// <summary>
        /// Register-write request: length 15, with one address and one 16-bit value built from the
        /// argument bytes.
        /// </summary>
        public byte[] m2m_SENSOR_COMMON_CMD_WRITE_REG_16_REQ(byte[] addrs, byte[] regvalue)
        {

            Int16[] _address = new Int16[2];
            Int16[] _regvalue = new Int16[2];
            byte[] _header = new byte[8];
            length = 15;

            if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SENSORADPD_APPLICATION || m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.LONG_RANGE_PROXIMITY || m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.GESTURE)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADPD, length, checksum);
            }
            else if (m2m2_cmd.ApplicationType == UART_M2M2CommandClass.APPLICATION_TYPE.SENSORADXL_APPLICATION)
            {
                _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADXL, length, checksum);
            }

            // The address is addrs[0] masked to 0..255.
            _address[0] = (Int16)(addrs[0] & 0xFF);
            // regvalue is read big-endian, first byte high, so {0x12, 0x34} gives 0x1234 (4660). A
            // high byte of 0x80 or more sets the sign bit after the Int16 cast: {0xAB, 0xCD} is
            // stored as -21555, bit pattern 0xABCD. Fewer than two bytes throw
            // IndexOutOfRangeException to the caller.
            _regvalue[0] = (Int16)((regvalue[1] & 0xFF) | ((regvalue[0] << 8) & 0xFF00));

            byte[] _cmd_status = m2m2_cmd.get_cmd_status((byte)UART_M2M2CommandClass.RALDAREN_MAIL_APPLICATION_SENSOR_COMMON_WRITE_REG_16_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
            // Calls the same serializer method as the read builder, here with the value array in
            // the second slot in place of the length array.
            byte[] _payload = m2m2_cmd.serialize_COMMON_APPLICATION_TASK(_address, _regvalue);
            byte[] _cmd = concatbytearray(_header, _cmd_status, _payload);
            {

                    if (_cmd != null && _cmd.Length > 0)
                    {
                        StringBuilder sb = new StringBuilder(_cmd.Length);
                        foreach (byte b in _cmd)
                            sb.Append(string.Format("{0:x2}", b));
                    }
                
            }
            // Returns the packet unframed, like the other builders except the LED task.
            return _cmd;
        }


        ///////////////////////////EDA==================================////////////////////////////////



        public void m2m2_EDA_APP_CMD_WRITE_LCFG_REQ()
        {
            // EDA write-LCFG request. Unlike the other builders it uses the APP_DROID source
            // address, and it relies on the shared length.
            try
            {

                byte[] _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_DROID, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_EDA, length, checksum);
                byte[] _cmd_status = m2m2_cmd.get_cmd_status((byte)UART_M2M2CommandClass.RALDAREN_MAIL_APPLICATION_SENSOR_EDA_CMD_WRITE_LCFG_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
                // Takes its payload from Serialize_PS_SENSOR_EDA, the serializer method every EDA
                // builder here calls.
                byte[] _payload = m2m2_cmd.Serialize_PS_SENSOR_EDA();
                byte[] _cmd = concatbytearray(_header, _cmd_status, _payload);



            }
            catch (Exception r)
            {

                Console.WriteLine("e " + r);
            }


        }


        /// <summary>
        /// EDA read-LCFG request, with the same source, destination and payload as the write
        /// builder.
        /// </summary>
        public void m2m2_EDA_APP_CMD_READ_LCFG_REQ()
        {
            try
            {

                byte[] _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_DROID, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_EDA, length, checksum);
                byte[] _cmd_status = m2m2_cmd.get_cmd_status((byte)UART_M2M2CommandClass.RALDAREN_MAIL_APPLICATION_SENSOR_EDA_CMD_READ_LCFG_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
                byte[] _payload = m2m2_cmd.Serialize_PS_SENSOR_EDA();
                byte[] _cmd = concatbytearray(_header, _cmd_status, _payload);
            }
            catch (Exception r)
            {

                Console.WriteLine("e " + r);
            }


        }
        public void m2m2_EDA_APP_CMD_SET_LCFG_REQ()
        {
            try
            {

                byte[] _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_DROID, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_EDA, length, checksum);
                // The command byte is the literal 100 rather than a named constant; the sync
                // builders below use 102 and 104 the same way.
                byte[] _cmd_status = m2m2_cmd.get_cmd_status(100, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
                byte[] _payload = m2m2_cmd.Serialize_PS_SENSOR_EDA();
                byte[] _cmd = concatbytearray(_header, _cmd_status, _payload);
            }
            catch (Exception r)
            {

                Console.WriteLine("e " + r);
            }


        }


        /// <summary>
        /// EDA set-sync request with the same header and payload as the other EDA builders.
        /// </summary>
        public void m2m2_EDA_APP_CMD_SET_SYNC_REQ()
        {
            try
            {

                byte[] _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_DROID, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_EDA, length, checksum);
                byte[] _cmd_status = m2m2_cmd.get_cmd_status(102, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
                byte[] _payload = m2m2_cmd.Serialize_PS_SENSOR_EDA();
                byte[] _cmd = concatbytearray(_header, _cmd_status, _payload);
            }
            catch (Exception r)
            {

                Console.WriteLine("e " + r);
            }


        }
        /// <summary>
        /// EDA get-sync request, built like set-sync with its own literal command byte.
        /// </summary>
        public void m2m2_EDA_APP_CMD_GET_SYNC_REQ()
        {
            try
            {

                byte[] _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_DROID, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_EDA, length, checksum);
                byte[] _cmd_status = m2m2_cmd.get_cmd_status(104, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
                byte[] _payload = m2m2_cmd.Serialize_PS_SENSOR_EDA();
                byte[] _cmd = concatbytearray(_header, _cmd_status, _payload);
            }
            catch (Exception r)
            {

                Console.WriteLine("e " + r);
            }


        }




        /// <summary>
        /// This is used for concatenation of two byte array
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public byte[] concatbytearray(byte[] a, byte[] b)
        {
            // This pre-sized zero array is returned if writing to the stream fails; on success the
            // stream's contents replace it. A null a or b throws NullReferenceException here,
            // before the try, so that case reaches the caller.
            byte[] c = new byte[a.Length + b.Length];

            try
            {
                // MemoryStream grows as needed, and the two writes append a and then b.
                MemoryStream ms = new MemoryStream();
                ms.Write(a, 0, a.Length);
                ms.Write(b, 0, b.Length);
                // ToArray copies exactly the written bytes, so an 8-byte a and a 2-byte b give 10
                // bytes with a first.
                c = ms.ToArray();
            }
            catch (Exception r) { Console.WriteLine(" Error in concat byte array = " + r); }

            return c;
        }
        /// <summary>
        /// This is used for concatenation of three byte array 
        /// </summary>
        /// <param name="header"></param>
        /// <param name="cmd_status"></param>
        /// <param name="payload"></param>
        /// <returns></returns>
        public byte[] concatbytearray(byte[] header, byte[] cmd_status, byte[] payload)
        {
            // Computes the combined size up front; any null argument throws here, outside the try,
            // rather than being logged.
            byte[] ret = new byte[header.Length + cmd_status.Length + payload.Length];

            try
            {
                MemoryStream ms = new MemoryStream();
                ms.Write(header, 0, header.Length);
                ms.Write(cmd_status, 0, cmd_status.Length);
                ms.Write(payload, 0, payload.Length);
                // The result order is header, cmd_status, payload. For a stream start packet that
                // is 8 + 2 + 2 = 12 bytes when the header is 8 bytes.
                ret = ms.ToArray();
            }

            catch (Exception r) { Console.WriteLine(" Error in concat byte array = " + r); }

            return ret;
        }


    }
  
}
