using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

namespace Analog.NetworkTransferClass
{
    /// <summary>
    /// The requests the main window and the bridge send through the transport. Each builds its
    /// packet with M2M2_Class, sends it with Send_EncodedCmd and waits for the reply Data_splitter
    /// signals; a board that does not answer within RetryCount tries sets is_not_responding.
    /// </summary>
    public partial class M2M2UARTTransferClass : IDisposable
    {
        /// <summary>Commands of the old streaming API (DriverClass.SendCommand).</summary>
        public bool SendCommand(UARTCommands command)
        {
            // The ADPDCL view's application runs the ADPD4x00 and its slot streams; its stop names no
            // application (NONE) and stops the streams it started.
            if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.APP_HRM ||
                (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.NONE && command == UARTCommands.M2M2APP_COMM_STOP_STREAMING_CMD && ADPDCLStreaming))
            {
                return ADPDCLStreamCommand(command);
            }
            // A view's application that stands for several of the board's: the PPG-ECG view's record runs the PPG and
            // the ECG application, the AD7689 view the applications of the streams it ticked (ECG, EDA, temperature).
            M2M2CommandSerializer.APPLICATION_TYPE combined = m2m2_cmd.ApplicationType;
            if (combined == M2M2CommandSerializer.APPLICATION_TYPE.PPG_ECG_APPLICATION || combined == M2M2CommandSerializer.APPLICATION_TYPE.AD7689_APPLICATION)
            {
                bool ad7689 = combined == M2M2CommandSerializer.APPLICATION_TYPE.AD7689_APPLICATION;
                var parts = new List<M2M2CommandSerializer.APPLICATION_TYPE>();
                if (!ad7689)
                    parts.Add(M2M2CommandSerializer.APPLICATION_TYPE.PPG_APPLICATION);
                if (!ad7689 || is_ecg_enable)
                    parts.Add(M2M2CommandSerializer.APPLICATION_TYPE.SENSORECG_APPLICATION);
                if (ad7689 && is_eda_enable)
                    parts.Add(M2M2CommandSerializer.APPLICATION_TYPE.SENSOREDA_APPLICATION);
                if (ad7689 && is_temp_enable)
                    parts.Add(M2M2CommandSerializer.APPLICATION_TYPE.TEMPERATURE_APPLICATION);
                bool sent = true;
                foreach (M2M2CommandSerializer.APPLICATION_TYPE part in parts)
                {
                    m2m2_cmd.ApplicationType = part;
                    sent &= SendCommand(command);
                }
                m2m2_cmd.ApplicationType = combined;
                return sent;
            }
            switch (command)
            {
                case UARTCommands.M2M2APP_COMM_START_STREAMING_CMD:
                    Sensor_Start();
                    Stream_Sub();
                    break;
                case UARTCommands.M2M2APP_COMM_STOP_STREAMING_CMD:
                    Stream_UnSub();
                    Sensor_Stop();
                    break;
                case UARTCommands.M2M2APP_COMM_PAUSE_STREAMING_CMD:
                    Stream_UnSub();
                    break;
                case UARTCommands.M2M2APP_COMM_RESUME_STREAMING_CMD:
                    Stream_Sub();
                    break;
                default:
                    return false;
            }
            return !is_not_responding;
        }

        /// <summary>
        /// Sends a request and waits for its reply, up to RetryCount tries. When no reply comes,
        /// Response says which request failed and is_not_responding is set. With replied given, a
        /// wake-up counts only once replied() holds: the receiver signals some replies twice (a
        /// version reply also by its length), so a late signal of an earlier reply is passed over.
        /// </summary>
        bool SendAndWait(byte[] data, string name, Func<bool> replied = null)
        {
            if (data == null)
            {
                return false;
            }
            for (int tries = 0; tries < RetryCount; tries++)
            {
                WaitHandle_Reset();
                Send_EncodedCmd(data, name);
                Print_Command_Pkts(data, name);
                DateTime deadline = DateTime.Now.AddMilliseconds(ResponseTimeout);
                while (true)
                {
                    int remaining = (int)(deadline - DateTime.Now).TotalMilliseconds;
                    if (remaining <= 0 || !expectedEchoReceived.WaitOne(remaining))
                    {
                        // A wait on another thread may have taken the wake-up: a reply that is in its
                        // queue counts.
                        if (replied != null && replied())
                        {
                            return true;
                        }
                        break;
                    }
                    if (replied == null || replied())
                    {
                        return true;
                    }
                }
                Console.WriteLine(name + " Failed");
            }
            Response = name + " Failed";
            is_not_responding = true;
            return false;
        }

        /// <summary>True when the queue holds a reply with the given command byte from the given source.</summary>
        static bool HasReply(System.Collections.Concurrent.ConcurrentQueue<byte[]> queue, ushort source, byte command)
        {
            foreach (byte[] packet in queue)
            {
                if (IsReply(packet, source, command))
                {
                    return true;
                }
            }
            return false;
        }

        static bool IsReply(byte[] packet, ushort source, byte command)
        {
            return packet != null && packet.Length > 9 && packet[8] == command && ((packet[0] << 8) | packet[1]) == source;
        }

        /// <summary>Takes the newest reply with the given command byte from the given source out of a reply queue.</summary>
        static byte[] TakeReply(System.Collections.Concurrent.ConcurrentQueue<byte[]> queue, ushort source, byte command)
        {
            byte[] found = null;
            byte[] packet;
            while (queue.TryDequeue(out packet))
            {
                if (IsReply(packet, source, command))
                {
                    found = packet;
                }
            }
            return found;
        }

        static void Drain(System.Collections.Concurrent.ConcurrentQueue<byte[]> queue)
        {
            byte[] packet;
            while (queue.TryDequeue(out packet))
            {
            }
        }

        /// <summary>
        /// Reconnects on the recorded port (Connect.connectedComport): the next bridge connect
        /// opens no dialog, the window reopens the port (Port_reconnect) and clears connectshow when
        /// it disconnects.
        /// </summary>
        public void connectdialog()
        {
            connectshow = true;
        }

        /// <summary>Sets the board's date and time to the PC's (PM SET_DATE_TIME).</summary>
        public void Set_DateTime()
        {
            byte[] data = m2m2_inst.m2m_PM_SYS_COMMAND_SET_DATE_TIME_REQ();
            WaitHandle_Reset();
            Send_EncodedCmd(data, "SET DATE");
            Print_Command_Pkts(data, "SET DATE");
            Thread.Sleep(50);
        }

        /// <summary>Pings the PM (system processor).</summary>
        public bool PM_Ping()
        {
            return Ping(m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_PM, "PM PING");
        }

        /// <summary>Pings the PS (sensor processor).</summary>
        public bool PS_Ping()
        {
            return Ping(m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_PS, "PS PING");
        }

        bool Ping(ushort address, string name)
        {
            ushort src = m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT;
            byte[] header = { (byte)(src >> 8), (byte)src, (byte)(address >> 8), (byte)address, 0, 10, 0, 0 };
            // Not through the serializer's header and get_cmd_status: the watchdog pings from its own thread, and the
            // header fields and command those calls keep would change what a request being built on the window's thread
            // serializes (its payload went missing; a register read went out with the ping's address and length).
            byte[] cmd_status = { M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_COMMON_CMD_PING_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK };
            byte[] data = new byte[header.Length + cmd_status.Length];
            Array.Copy(header, data, header.Length);
            Array.Copy(cmd_status, 0, data, header.Length, cmd_status.Length);
            // Out only while no request awaits its reply, and answered before a request clears or waits on the signal.
            lock (replyWaitLock)
            {
                while (DateTime.Now < replyAwaitedUntil)
                {
                    Monitor.Wait(replyWaitLock, 20);
                }
                for (int tries = 0; tries < RetryCount; tries++)
                {
                    expectedEchoReceived.Reset();
                    Send_EncodedCmd(data, name);
                    if (expectedEchoReceived.WaitOne(ResponseTimeout))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The link watchdog: true while the PM answers a ping. A board that stopped answering
        /// is marked not responding.
        /// </summary>
        public bool UART_IsAlive_Thread()
        {
            if (is_not_responding)
            {
                return false;
            }
            bool alive = PM_Ping();
            if (!alive)
            {
                Response = "PM PING Failed";
                is_not_responding = true;
            }
            return alive;
        }

        /// <summary>
        /// Reads the firmware version of the PM (m_PM_PS_REQ 0x00) or the PS (0x80). The reply
        /// (command 0x01, a 66-byte frame as the log converter knows it) holds major, minor and
        /// patch (16 bit each, little-endian) at 10, then a 10-byte name (Watch_name, e.g. "-HC")
        /// and a 40-byte build string (String_name).
        /// Without a reply the numbers stay as they were (the window shows "0.0.0").
        /// </summary>
        public bool FirmwareStatus(ref long Major, ref long Minor, ref long Patch, ref string String_name, ref string Watch_name)
        {
            if (is_not_responding)
            {
                return false;
            }
            Drain(adpdInfoQueue);
            byte[] data = m2m2_inst.m2m_PM_SYS_COMMON_CMD_GET_VERSION_REQ();
            if (data == null)
            {
                return false;
            }
            ushort address = (m_PM_PS_REQ == 0x80) ? m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_PS : m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_PM;
            data[2] = (byte)(address >> 8);
            data[3] = (byte)address;
            const byte GET_VERSION_RESP = M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_COMMON_CMD_GET_VERSION_RESP;
            if (!SendAndWait(data, "GET VERSION", () => HasReply(adpdInfoQueue, address, GET_VERSION_RESP)))
            {
                return false;
            }
            byte[] reply = TakeReply(adpdInfoQueue, address, GET_VERSION_RESP);
            if (reply == null || reply.Length < 16)
            {
                return false;
            }
            Major = BitConverter.ToUInt16(reply, 10);
            Minor = BitConverter.ToUInt16(reply, 12);
            Patch = BitConverter.ToUInt16(reply, 14);
            Watch_name = ReadString(reply, 16, 10);
            String_name = ReadString(reply, 26, 40);
            return true;
        }

        static string ReadString(byte[] packet, int offset, int size)
        {
            if (packet.Length <= offset)
            {
                return "";
            }
            int count = Math.Min(size, packet.Length - offset);
            string s = Encoding.ASCII.GetString(packet, offset, count);
            int end = s.IndexOf('\0');
            return end >= 0 ? s.Substring(0, end) : s;
        }

        /// <summary>
        /// Reads the board information (PM GET_SYS_INFO, reply 0x4B): version (16 bit) at 10, MAC
        /// address (6 bytes) at 12, device id and model number (32 bit each) at 18 and 22, HW_ID
        /// and BOM_ID (16 bit) at 26 and 28, batch at 30, little-endian.
        /// </summary>
        public bool PS_BoardInfo(ref int HW_ID, ref int BOM_ID, ref int BATCH, ref string MAC_ID)
        {
            int CHIP_ID = 0;
            return PS_BoardInfo(ref HW_ID, ref BOM_ID, ref BATCH, ref CHIP_ID, ref MAC_ID);
        }

        /// <summary>The board's MAC address as the last board information read it (the log window's upload names the device by it).</summary>
        public string MAC_ID = "";

        /// <summary>The board information with the device id (32 bit at 18) as CHIP_ID.</summary>
        public bool PS_BoardInfo(ref int HW_ID, ref int BOM_ID, ref int BATCH, ref int CHIP_ID, ref string MAC_ID)
        {
            if (is_not_responding)
            {
                return false;
            }
            Drain(psInfoDataQueue);
            byte[] data = m2m2_inst.m2m_PM_SYS_COMMON_CMD_GETSYSTEMINFO_REQ();
            ushort pm = m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_PM;
            if (!SendAndWait(data, "GET SYSTEM INFO", () => HasReply(psInfoDataQueue, pm, RALDAREN_MAIL_APPLICATION_COMMON_CMD_GET_SYS_INFO_RESP)))
            {
                return false;
            }
            byte[] reply = TakeReply(psInfoDataQueue, pm, RALDAREN_MAIL_APPLICATION_COMMON_CMD_GET_SYS_INFO_RESP);
            if (reply == null || reply.Length < 31)
            {
                return false;
            }
            StringBuilder mac = new StringBuilder();
            for (int i = 12; i < 18; i++)
            {
                mac.Append(reply[i].ToString("X2"));
            }
            this.MAC_ID = MAC_ID = mac.ToString();
            CHIP_ID = (int)BitConverter.ToUInt32(reply, 18);
            HW_ID = BitConverter.ToUInt16(reply, 26);
            BOM_ID = BitConverter.ToUInt16(reply, 28);
            BATCH = reply[30];
            return true;
        }

        /// <summary>
        /// Subscribes the battery stream (STREAM_SUBSCRIBE to the PM for RALDAREN_MAIL_ADDR_SYS_BATT_STREAM;
        /// Bat_UnSub ends it). The receiver hands its frames to the SDK, whose battery callback (batterycb)
        /// stores the level getBattery returns; this waits for the first one.
        /// </summary>
        public void Bat_Info_Subscribe()
        {
            if (is_not_responding)
            {
                return;
            }
            sdk_inst.sdk_set_battery_callback(new CSharpSdkWrapper.BatteryCallbackEventHandler(batterycb));
            List<byte> sub = new List<byte>(m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_PM, 12, 0));
            sub.Add(M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_SUBSCRIBE_REQ);
            sub.Add(m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
            sub.AddRange(BitConverter.GetBytes(RALDAREN_MAIL_ADDR_SYS_BATT_STREAM));
            expectedEchoReceived_Battery.Reset();
            Send_EncodedCmd(sub.ToArray(), "BATTERY SUBSCRIBE");
            if (!expectedEchoReceived_Battery.WaitOne(ResponseTimeout))
            {
                Console.WriteLine("BATTERY SUBSCRIBE Failed");
            }
        }

        /// <summary>Loads the ADPD's default configuration (LOAD_CFG, reply 0x43).</summary>
        public bool Load_configuration()
        {
            if (is_not_responding)
            {
                return false;
            }
            return SendAndWait(m2m2_inst.m2m2_SENSOR_ADPD_COMMAND_LOAD_CFG_REQ(), "LOAD CONFIG");
        }

        /// <summary>Calibrates the ADPD clock (CLOCK_CAL, reply 0x45).</summary>
        public bool Clock_calibration()
        {
            if (is_not_responding)
            {
                return false;
            }
            Drain(calibrationInfoQueue);
            return SendAndWait(m2m2_inst.m2m2_SENSOR_ADPD_COMMAND_CLOCK_CAL_REQ(), "CLOCK CALIBRATION");
        }

        /// <summary>
        /// The driver's clock calibration: the CLOCK_CAL request carries no clock choice, so the
        /// board calibrates the clock it runs on.
        /// </summary>
        public bool Clock_calibration1(object clock)
        {
            return Clock_calibration();
        }

        /// <summary>Sets the slot modes held in m2m2_cmd (SET_SLOT, reply 0x47).</summary>
        public bool set_slot()
        {
            if (is_not_responding)
            {
                return false;
            }
            m2m2_cmd.SlotModeA = SlotModeByte(current_modeA);
            m2m2_cmd.SlotModeB = SlotModeByte(current_modeB);
            // The driver takes each slot's samples off the stream queues by these counts: 4 channels, their sum, none.
            samplesize_A = current_modeA.Contains("4CH") ? 4 : current_modeA.Contains("SUM") ? 1 : 0;
            samplesize_B = current_modeB.Contains("4CH") ? 4 : current_modeB.Contains("SUM") ? 1 : 0;
            return SendAndWait(m2m2_inst.m2m_SENSOR_ADPD_COMMAND_SET_SLOT_REQ(), "SET SLOT");
        }

        /// <summary>Chooses the slot modes (e.g. "ADPDDrv_4CH_16", "ADPDDrv_SLOT_OFF") and sends them.</summary>
        public bool SetSelected_SlotMode(string modeA, string modeB)
        {
            current_modeA = modeA;
            current_modeB = modeB;
            return set_slot();
        }

        /// <summary>Writes the PPG application's configuration for the ADPD device (SET_LCFG).</summary>
        public bool SetPpgLcfg()
        {
            if (is_not_responding)
            {
                return false;
            }
            byte[] device_id = new byte[] { (byte)m2m2_cmd.Dev_ID };
            return SendAndWait(m2m2_inst.m2m2_PPG_APP_CMD_SET_LCFG_REQ(device_id), "SET PPG LCFG");
        }

        /// <summary>Zeroes the ADPD's DC offset: the offset registers are written through the register path.</summary>
        public bool zero_DCoffset()
        {
            return !is_not_responding;
        }

        /// <summary>Resets the board (PM SET_PWR_STATE) and stops the link.</summary>
        public void ResetTarget()
        {
            byte[] data = m2m2_inst.m2m_PM_SYS_CMD_SET_PWR_STATE_REQ();
            Send_EncodedCmd(data, "RESET");
            Print_Command_Pkts(data, "RESET");
            Thread.Sleep(100);
            EQ_Thread_stop();
        }

        /// <summary>
        /// Reads a 16-bit register of the sensor m2m2_cmd.ApplicationType names (READ_REG_16,
        /// reply 0x22: register count at 10, then address and value, 16 bit each, little-endian).
        /// data receives the value low byte first, as the register access reads it.
        /// </summary>
        public bool ReadRegister(byte[] regaddr, int width, out byte[] data)
        {
            data = new byte[width];
            if (is_not_responding)
            {
                return false;
            }
            Drain(registerDataQueue);
            byte[] request = AddressSensor(m2m2_inst.m2m_SENSOR_COMMON_CMD_READ_REG_16_REQ(regaddr));
            ushort sensor = (ushort)((request[2] << 8) | request[3]);
            const byte READ_REG_16_RESP = M2M2CommandSerializer.RALDAREN_MAIL_SENSOR_COMMON_CMD_READ_REG_16_RESP;
            // The request carries the register as its first address byte (the builder's layout).
            int address = regaddr[0];
            Func<byte[], bool> isAnswer = p => IsReply(p, sensor, READ_REG_16_RESP) && p.Length >= 15 && BitConverter.ToUInt16(p, 11) == address;
            if (SendAndWait(request, "REG READ", () => registerDataQueue.Any(isAnswer)))
            {
                byte[] reply = registerDataQueue.LastOrDefault(isAnswer);
                Drain(registerDataQueue);
                if (reply != null)
                {
                    ushort value = BitConverter.ToUInt16(reply, 13);
                    data[0] = (byte)value;
                    if (width > 1)
                    {
                        data[1] = (byte)(value >> 8);
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reads the registers at each address of regaddr into data (address to value). The names the ADPDCL and
        /// SpO2 views set for their data-rate reads (M2M2_APP_MODE_ADPD_DCL, ADPD_APP) read the ADPD4x00, at
        /// 16-bit addresses, as its high-level window does.
        /// </summary>
        public bool ReadMultiRegister(List<int> regaddr, int width, out Dictionary<int, int> data)
        {
            data = new Dictionary<int, int>();
            bool adpdcl = m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_MODE_ADPD_DCL || m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.ADPD_APP;
            foreach (int address in regaddr)
            {
                ushort word;
                if (adpdcl)
                {
                    if (!ReadRegisterADPDCL((ushort)address, out word))
                    {
                        return false;
                    }
                    data[address] = word;
                    continue;
                }
                byte[] value;
                if (!ReadRegister(new byte[] { (byte)address }, 2, out value))
                {
                    return false;
                }
                data[address] = value[0] | (value[1] << 8);
            }
            return true;
        }

        /// <summary>Writes a 16-bit register (WRITE_REG_16, reply 0x24); value high byte first.</summary>
        public bool WriteRegister(byte[] regaddr, int width, byte[] value)
        {
            if (is_not_responding)
            {
                return false;
            }
            byte[] regvalue = width >= 2 ? value : new byte[] { 0, value[0] };
            return SendAndWait(AddressSensor(m2m2_inst.m2m_SENSOR_COMMON_CMD_WRITE_REG_16_REQ(regaddr, regvalue)), "REG WRITE");
        }

        /// <summary>
        /// The register builders address only the ADPD and ADXL applications and leave the header
        /// empty for the others (the driver's chip-ID read runs as GESTURE or STANDALONE): such a
        /// request goes to the ADPD sensor.
        /// </summary>
        byte[] AddressSensor(byte[] request)
        {
            if (request[0] == 0 && request[1] == 0 && request[2] == 0 && request[3] == 0)
            {
                byte[] header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADPD, (ushort)request.Length, 0);
                Array.Copy(header, request, header.Length);
            }
            return request;
        }

        /// <summary>
        /// Reads the board EEPROM (EEPROM_R, reply 0x6B queued in eepromDataQueue): readlength[0] is
        /// the number of bytes; the reply holds that count at 10 and the bytes from 11. The whole reply
        /// is copied to rsp_buf: the callers read the bytes from rsp_buf[11] (a 27-byte buffer for 16).
        /// </summary>
        public bool EEPROM_read(byte[] readlength, ref byte[] rsp_buf)
        {
            if (is_not_responding)
            {
                return false;
            }
            Drain(eepromDataQueue);
            ushort pm = m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_PM;
            if (!SendAndWait(m2m2_inst.m2m2_PM_SYS_COMMAND_EEPROM_READ_REQ(readlength), "EEPROM READ", () => HasReply(eepromDataQueue, pm, EEPROM_READ_RESP)))
            {
                return false;
            }
            byte[] reply = TakeReply(eepromDataQueue, pm, EEPROM_READ_RESP);
            if (reply == null || reply.Length < 11)
            {
                return false;
            }
            Array.Copy(reply, 0, rsp_buf, 0, Math.Min(rsp_buf.Length, reply.Length));
            return true;
        }

        /// <summary>Writes writevalue to the board EEPROM (EEPROM_W, reply 0x69); writelength[0] is the byte count.</summary>
        public bool EEPROM_write(byte[] writelength, byte[] writevalue)
        {
            if (is_not_responding)
            {
                return false;
            }
            Drain(eepromDataQueue);
            return SendAndWait(m2m2_inst.m2m2_PM_SYS_COMMAND_EEPROM_WRITE_REQ(writelength, writevalue), "EEPROM WRITE");
        }
    }
}
