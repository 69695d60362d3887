using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using Analog.Generic;

namespace Analog.NetworkTransferClass
{
    /// <summary>
    /// The helpers Data_splitter calls for the frames it routes: the stream parsers that fill the
    /// sample queues, the hand-over to the SDK, the packet logs and the DCB replies.
    /// </summary>
    public partial class M2M2UARTTransferClass : IDisposable
    {
        /// <summary>Command byte values of the PM DCB replies.</summary>
        public enum ADP_PM_SYS_MSGS : byte
        {
            PM_SYS_COMMAND_DCB_READ_RESP = 0x98,
            PM_SYS_COMMAND_DCB_CONFIG_WRITE_RESP = 0x9A,
            PM_SYS_COMMAND_DCB_CONFIG_DELETE_RESP = 0x9C
        }

        /// <summary>The two slots of the ADPD (ADPD108x) stream.</summary>
        public enum ADPDSLOT
        {
            SLOTA,
            SLOTB
        }

        /// <summary>Command byte values of the file-system replies.</summary>
        public enum FS_APP_COMMAND : byte
        {
            SYS_FS_COUNT_RESP = 0x71
        }

        /// <summary>Coolidge (ADPD4x00) slot layout the driver reads: per slot, its data sizes and channels.</summary>
        public partial class CoolidgeSettings
        {
            public bool[] active_slot = new bool[12];
            public bool[] low_power = new bool[12];
            public int[] channel_num = new int[12];
            public int[] dark_size = new int[12];
            public int[] signal_size = new int[12];
            public int[] lit_size = new int[12];
            public int[] impulse = new int[12];
            public double[] timeStamp = new double[36];
        }

        public CoolidgeSettings cl_settings = new CoolidgeSettings();
        public string m_AdpdClCurrentTabName = "Time View";
        public int CoolidgeStream1_SlotNum;
        public int CoolidgeStream2_SlotNum;
        public uint nLcmValue = 1;
        public int[] decimationADPDCL = new int[12];
        public ushort chipid;
        public ConcurrentQueue<double> TEMP_DataQueue_2 = new ConcurrentQueue<double>();
        /// <summary>HRV values as the driver reads them (HRV_Queue holds whole HRV records).</summary>
        public ConcurrentQueue<double> HRV_Queue_1 = new ConcurrentQueue<double>();
        public ConcurrentQueue<DataPacketClass.ADXLData> ADXL_Queue = new ConcurrentQueue<DataPacketClass.ADXLData>();
        public bool is_fs_error = false;
        public double bytescount;
        public double totalPacketLoss;
        public double current_FSfilesize;

        /// <summary>
        /// Hands a frame to the native SDK. The SDK is used by the multi-view windows
        /// (isMultiView) and, once it has the link, for the board's file list (Get_FS_Files: the
        /// file-system replies go to it), and for the AD7156 and battery streams, which only the SDK
        /// decodes (its AD7156 callback fills AD7156_DataQueue, its battery callback sets the level);
        /// outside the multi-view windows the slot frames are handled by the parsers here.
        /// </summary>
        void dispatchToSDK(byte[] packet)
        {
            ushort src = (ushort)(packet[0] << 8 | packet[1]);
            if (isMultiView || (is_sdk_linked && (src == RALDAREN_MAIL_ADDR_SYS_FS || src == RALDAREN_MAIL_ADDR_SYS_FS_STREAM)) || src == RALDAREN_MAIL_ADDR_MED_AD7156_STREAM || src == RALDAREN_MAIL_ADDR_SYS_BATT_STREAM)
            {
                sdk_inst.dispatch_SdkPackets(packet);
            }
            if (!isMultiView && IsADPDCLSlotStream(packet))
            {
                parseADPDCLSlotPacket(packet);
            }
        }

        /// <summary>Appends a command packet (TX or RX) with its name to the command log: the file Log > Start Debug Record chose (save_data_path).</summary>
        public void Save_Command_Pkts(byte[] packet, string direction, string name)
        {
            try
            {
                File.AppendAllText(save_data_path, DateTime.Now.ToString("HH:mm:ss.fff") + " " + direction + name + " " + BitConverter.ToString(packet) + Environment.NewLine);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Save_Command_Pkts = " + e.Message);
            }
        }

        /// <summary>Writes a received frame to the raw log of the PC logging (is_save_rawdata): the file the current log
        /// set (save_rawdata_path); a log that set another path closes the writer of the file before it.</summary>
        public void Save_Rawdata_Pkts(byte[] packet, string name)
        {
            try
            {
                if (is_save_rawdata && !string.IsNullOrEmpty(save_rawdata_path))
                {
                    if (rawdataFileWriter == null || rawdataFilePath != save_rawdata_path)
                    {
                        rawdataFileWriter?.Close();
                        Directory.CreateDirectory(Path.GetDirectoryName(save_rawdata_path));
                        rawdataFileWriter = new BinaryWriter(new FileStream(save_rawdata_path, FileMode.Append, FileAccess.Write, FileShare.Read));
                        rawdataFilePath = save_rawdata_path;
                    }
                    rawdataFileWriter.Write(packet);
                    rawdataFileWriter.Flush();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Save_Rawdata_Pkts(" + name + ") = " + e.Message);
            }
        }

        /// <summary>Routes a PM DCB reply to its parser and wakes the waiting request.</summary>
        void DCB_Parser(byte command)
        {
            DCBDataQueue.Enqueue(m2m2Packet);
            switch ((ADP_PM_SYS_MSGS)command)
            {
                case ADP_PM_SYS_MSGS.PM_SYS_COMMAND_DCB_READ_RESP:
                    Parse_DCBRead_Resp(m2m2Packet);
                    break;
                case ADP_PM_SYS_MSGS.PM_SYS_COMMAND_DCB_CONFIG_WRITE_RESP:
                    Parse_DCBWrite_Resp(m2m2Packet);
                    break;
                case ADP_PM_SYS_MSGS.PM_SYS_COMMAND_DCB_CONFIG_DELETE_RESP:
                    Parse_DCBErase_Resp(m2m2Packet);
                    break;
            }
            Print_Command_Pkts(m2m2Packet, "DCB_RESP");
            expectedEchoReceived.Set();
        }

        /// <summary>Slot power reply: the reply waits in registerDataQueue for the request that asked.</summary>
        void Get_Slot_Power_Pkts(byte[] packet)
        {
            registerDataQueue.Enqueue(packet);
            Print_Command_Pkts(packet, "GET_SLOT_POWER_RESP");
        }

        /// <summary>Get-slot reply: kept in lst_getSlotInfoQueue, in arrival order.</summary>
        void getSlot_Parse(byte[] packet)
        {
            lst_getSlotInfoQueue.Add(packet);
        }

        /// <summary>Slot settings the SDK read (slot number, enable, format, channels), as a get-slot reply.</summary>
        void getSlot_Parse(CSharpSdkWrapper.get_slot_info info)
        {
            lst_getSlotInfoQueue.Add(new byte[] { info.slot_num, info.slot_enable, (byte)info.slot_format, (byte)(info.slot_format >> 8), info.channel_num });
        }

        /// <summary>TIA and LED power of a slot the SDK read, last read first in slotPower.</summary>
        void Get_Slot_Power_Pkts(byte tiaPower, byte ledPower)
        {
            slotPower = new byte[] { tiaPower, ledPower };
        }

        /// <summary>TIA and LED power of the slot last asked for.</summary>
        public byte[] slotPower = new byte[2];
        /// <summary>Slots (bit per slot) whose saturation check the SDK enables.</summary>
        public ushort slotSaturationBitValues;

        /// <summary>
        /// Waits of a request: the longer file-system wait while a long operation runs (true), the
        /// normal one otherwise.
        /// </summary>
        public void SetWaitTimeOut(bool extended)
        {
            ResponseTimeout = extended ? ResponseTimeout_FS : 1000;
        }

        /// <summary>
        /// Writes PPG configuration entries (WRITE_LCFG to the PPG application, payload: count,
        /// then the given bytes) and waits for the reply.
        /// </summary>
        public bool m2m2_PPG_APP_CMD_MULTI_WRITE_LCFG_REQ(byte[] write_data)
        {
            byte[] cmd_status = m2m2_cmd.get_cmd_status(M2M2CommandSerializer.RALDAREN_MAIL_PPG_APP_CMD_WRITE_LCFG_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
            byte[] payload = m2m2_cmd.serialize_COMMON_APPLICATION_TASK64bit(write_data);
            byte[] header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_PPG, (ushort)(10 + payload.Length), 0);
            return SendAndWait(m2m2_inst.concatbytearray(header, cmd_status, payload), "PPG WRITE LCFG");
        }

        /// <summary>Index of the first of the six Q-offset lists of a slot in listX_slot.</summary>
        int GetCoolidgeSampleIndex(COOLIDGE_SLOT slot)
        {
            return ((int)slot - 1) * 6;
        }

        byte[] ConvertDoubleToByteArray(double value)
        {
            return BitConverter.GetBytes(value);
        }

        /// <summary>The low `size` bytes of value, least significant first.</summary>
        byte[] convertIntToByteArray(int value, int size)
        {
            byte[] bytes = new byte[size];
            for (int i = 0; i < size; i++)
            {
                bytes[i] = (byte)((value >> (8 * i)) & 0xFF);
            }
            return bytes;
        }

        /// <summary>Battery level (%) of the last battery reply, -1 before the first.</summary>
        public int getBattery()
        {
            return batteryLevel;
        }

        void setBattery(byte level)
        {
            batteryLevel = level;
        }

        static uint ReadUInt32LE(byte[] p, int i)
        {
            return (uint)(p[i] | (p[i + 1] << 8) | (p[i + 2] << 16) | (p[i + 3] << 24));
        }

        static int ReadInt16LE(byte[] p, int i)
        {
            return (short)(p[i] | (p[i + 1] << 8));
        }

        /// <summary>
        /// ADPD stream frame (source 0xC201), as the log converter reads it: sequence number at 10,
        /// data type at 12 (slot A 0x00-0x03, slot B 0x08-0x0B; 4CH or SUM, 16 or 32 bit), the
        /// first sample's timestamp at Start_byte_ts, the first sample at Start_byte, then for each
        /// further sample a 16-bit timestamp step and the sample; little-endian. Each channel value
        /// is queued as one record of its slot with its sample's timestamp.
        /// </summary>
        void parseADPDPacket(byte[] packet)
        {
            byte type = packet[12];
            double timestamp = ReadUInt32LE(packet, Start_byte_ts);
            int width = (type & 0x01) != 0 ? 4 : 2;
            int channels = (type & 0x02) != 0 ? 1 : 4;
            bool slotB = (type & 0x08) != 0;
            int i = Start_byte;
            while (i + width * channels <= packet.Length)
            {
                for (int ch = 0; ch < channels; ch++, i += width)
                {
                    double value = width == 4 ? ReadUInt32LE(packet, i) : (ushort)ReadInt16LE(packet, i);
                    if (slotB)
                    {
                        ADPD_QueueSlotB?.Enqueue(new DataPacketClass.ADPDDataSlotB { ADPD_DATA_B = value, slotBTimestamp = timestamp });
                    }
                    else
                    {
                        ADPD_QueueSlotA?.Enqueue(new DataPacketClass.ADPDDataSlotA { ADPD_DATA_A = value, slotATimestamp = timestamp });
                    }
                }
                if (i + 2 > packet.Length)
                {
                    break;
                }
                timestamp += (ushort)ReadInt16LE(packet, i);
                i += 2;
            }
        }

        /// <summary>
        /// ADXL stream frame (source 0xC202), as the log converter reads it: data type at 12, the
        /// first sample's timestamp at Start_byte_ts, x, y, z of the first sample at Start_byte,
        /// then for each further sample a 16-bit timestamp step and x, y, z. Each axis is a 14-bit
        /// value (PRM_DATA_VALUE_MASK) whose sign bits PRM_SIGN_EXTENSION_MASK extend to 16 bits.
        /// The samples go to ADXL_DataQueue, and axis by axis to ADXL_Queue (the driver's).
        /// </summary>
        void parseADXLPacket(byte[] packet)
        {
            double timestamp = ReadUInt32LE(packet, Start_byte_ts);
            int i = Start_byte;
            while (i + 6 <= packet.Length)
            {
                short[] xyz = new short[3];
                for (int axis = 0; axis < 3; axis++, i += 2)
                {
                    short value = (short)(ReadInt16LE(packet, i) & PRM_DATA_VALUE_MASK);
                    if ((value & PRM_SIGN_EXTENSION_MASK) != 0)
                    {
                        value = (short)(value | unchecked((short)0xC000));
                    }
                    xyz[axis] = value;
                    ADXL_Queue?.Enqueue(new DataPacketClass.ADXLData { ADXL_DATA = value, adxlTimestamp = timestamp });
                }
                ADXL_DataQueue?.Enqueue(new ADXLStreamData(timestamp, xyz[0], xyz[1], xyz[2]));
                SamplesRcvd_ADXL++;
                if (i + 2 > packet.Length)
                {
                    break;
                }
                timestamp += (ushort)ReadInt16LE(packet, i);
                i += 2;
            }
        }

        /// <summary>
        /// SpO2 stream frame (source 0xC21D + slot), laid out as the ADPD4x00 slot frame: the dark and
        /// signal widths (byte 12, high and low nibble), the lit width (byte 13, high nibble), the
        /// channel (14), the timestamp (u32 at 15), the sample count (19) and the samples from 20. The
        /// bytes go into the slot's channel queue one entry each, low byte first, as the driver reads
        /// them back (SPO2_data_Dequeue puts a value together from its size in bytes).
        /// </summary>
        void parseSPO2Packet(byte[] packet)
        {
            int slot = ((packet[0] << 8) | packet[1]) - 0xC21D;
            int size = (packet[12] >> 4) + (packet[12] & 0x0F) + (packet[13] >> 4);
            double timestamp = ReadUInt32LE(packet, 15);
            ConcurrentQueue<DataPacketClass.SPO2Data> queue = SPO2Queue(slot, packet[14]);
            for (int at = 20; at < 20 + packet[19] * size && at < packet.Length; at++)
            {
                queue?.Enqueue(new DataPacketClass.SPO2Data { DATA = packet[at], Timestamp = timestamp });
            }
        }

        ConcurrentQueue<DataPacketClass.SPO2Data> SPO2Queue(int slot, int channel)
        {
            ConcurrentQueue<DataPacketClass.SPO2Data>[] ch1 = { SPO2_Slot_A_Ch1, SPO2_Slot_B_Ch1, SPO2_Slot_C_Ch1, SPO2_Slot_D_Ch1, SPO2_Slot_E_Ch1, SPO2_Slot_F_Ch1, SPO2_Slot_G_Ch1, SPO2_Slot_H_Ch1, SPO2_Slot_I_Ch1, SPO2_Slot_J_Ch1, SPO2_Slot_K_Ch1, SPO2_Slot_L_Ch1 };
            ConcurrentQueue<DataPacketClass.SPO2Data>[] ch2 = { SPO2_Slot_A_Ch2, SPO2_Slot_B_Ch2, SPO2_Slot_C_Ch2, SPO2_Slot_D_Ch2, SPO2_Slot_E_Ch2, SPO2_Slot_F_Ch2, SPO2_Slot_G_Ch2, SPO2_Slot_H_Ch2, SPO2_Slot_I_Ch2, SPO2_Slot_J_Ch2, SPO2_Slot_K_Ch2, SPO2_Slot_L_Ch2 };
            if (slot < 1 || slot > 12)
            {
                return null;
            }
            return channel == 2 ? ch2[slot - 1] : ch1[slot - 1];
        }

        /// <summary>SpO2 debug frame: 16-bit debug values from Start_byte, as one record.</summary>
        void parseSPO2DEBUGPacket(byte[] packet)
        {
            List<double> values = new List<double>();
            for (int i = Start_byte; i + 2 <= packet.Length; i += 2)
            {
                values.Add((ushort)ReadInt16LE(packet, i));
                SPO2_DEBUGQueue.Enqueue((ushort)ReadInt16LE(packet, i));
            }
            SPO2_DEBUGQueue_Multimode.Enqueue(values.ToArray());
        }

        /// <summary>SpO2 motion frame: one 16-bit motion value at Start_byte.</summary>
        void parseSPO2MotionPacket(byte[] packet)
        {
            if (packet.Length >= Start_byte + 2)
            {
                SPO2_MotionQueue.Enqueue(ReadInt16LE(packet, Start_byte));
            }
        }

        /// <summary>Motion-detect algorithm frame: timestamp, then the 16-bit motion status.</summary>
        void parseMDPacket(byte[] packet)
        {
            if (packet.Length >= Start_byte + 2)
            {
                MD_Queue.Enqueue(new MDStreamData(ReadUInt32LE(packet, Start_byte_ts), (ushort)ReadInt16LE(packet, Start_byte)));
            }
        }

        /// <summary>
        /// SwO2 algorithm frame: sequence number at 10, timestamp, then 16-bit algorithm status,
        /// ROR, SwO2 and filtered SwO2.
        /// </summary>
        void parseSWO2Packet(byte[] packet)
        {
            if (packet.Length >= Start_byte + 8)
            {
                SWO2_Queue.Enqueue(new SWO2StreamData(ReadUInt32LE(packet, Start_byte_ts), (ushort)ReadInt16LE(packet, 10), (ushort)ReadInt16LE(packet, Start_byte),
                    (ushort)ReadInt16LE(packet, Start_byte + 2), (ushort)ReadInt16LE(packet, Start_byte + 4), (ushort)ReadInt16LE(packet, Start_byte + 6)));
            }
        }

        /// <summary>Respiration-rate algorithm frame: timestamp, then 16-bit algorithm status, RR and RQI.</summary>
        void parseRRPacket(byte[] packet)
        {
            if (packet.Length >= Start_byte + 6)
            {
                RR_Queue.Enqueue(new RRStreamData(ReadUInt32LE(packet, Start_byte_ts), (ushort)ReadInt16LE(packet, Start_byte),
                    (ushort)ReadInt16LE(packet, Start_byte + 2), (ushort)ReadInt16LE(packet, Start_byte + 4)));
            }
        }

        /// <summary>ADPDCL interrupt status frame: 16-bit status words from Start_byte.</summary>
        void parseADPDCLIntStatus(byte[] packet)
        {
            for (int i = Start_byte; i + 2 <= packet.Length; i += 2)
            {
                ADPDCL_Int_Status.Enqueue((ushort)ReadInt16LE(packet, i));
            }
        }

        /// <summary>
        /// Header of a file-system stream chunk, as FS_StreamValidationClass reads it: the frame
        /// header, command and status, page chunk number (10), page number (11, u16) and payload
        /// length (13, u16); the payload starts at 15 and a CRC16 ends the frame.
        /// </summary>
        const int FS_CHUNK_HEADER = 15;

        /// <summary>A file-system stream chunk: its payload goes to the download file, the log window shows the progress.</summary>
        void parseFSStreamResponse(byte[] packet)
        {
            if (m2m2Writer == null || CancelDownload || packet.Length < FS_CHUNK_HEADER)
            {
                return;
            }
            int size = Math.Min(packet[13] | packet[14] << 8, packet.Length - FS_CHUNK_HEADER);
            m2m2Writer.Write(packet, FS_CHUNK_HEADER, size);
            bytescount += size;
            if (LogWindow != null)
            {
                LogWindow_Progress(current_FSfilesize > 0 ? (int)Math.Min(100, bytescount * 100 / current_FSfilesize) : 100);
                LogWindow_Update("Transferring " + current_FSfilename + " (" + filecount + " of " + Selected_File + ")", 3);
                LogWindow_Update((bytescount / 1024).ToString("F1") + " KB of " + (current_FSfilesize / 1024).ToString("F1") + " KB", 4);
            }
        }

        /// <summary>End of a file-system stream: the download file is closed, then converted and the next file fetched.</summary>
        void parseFSEndOfStream(byte[] packet)
        {
            if (m2m2Writer != null)
            {
                m2m2Writer.Close();
                m2m2Writer = null;
            }
            is_fs_started = false;
            is_fs_eof_reached = true;
            expectedEchoReceived.Set();
            if (!CancelDownload && File.Exists(FS_In_FilePath))
            {
                string path = FS_In_FilePath;
                System.Threading.Tasks.Task.Run(() => FS_Log_Downloaded(path));
            }
        }

        /// <summary>
        /// A board log is down: it is converted to JSON beside it and from there to CSV (as the PC
        /// logging's stop converts), then the next checked file is fetched, or the log window is
        /// told the transfer is complete; the cloud log window then uploads the log. The window
        /// takes the first file off fsFileName itself, some time after it started it, so the next
        /// file is the one after the current one.
        /// </summary>
        void FS_Log_Downloaded(string path)
        {
            bool open = LogWindow != null;
            try
            {
                if (open)
                    LogWindow_Update("M2M2 to JSON conversion of " + Path.GetFileName(path) + " ...", 3);
                jsonLog.ParseM2M2LogFile(Enc_Password, path, path, JSON_Version, App_Version, false);
                new M2M2toJSON.csv_writerClass().Compute_Json(path + ".json");
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in the conversion of " + path + " = " + e.Message);
            }
            int index = fsFileName.IndexOf(current_FSfilename);
            int next = index + 1;
            if (next < fsFileName.Count)
            {
                filecount++;
                current_FSfilename = fsFileName[next];
                current_FSfilesize = fsFileSize[next];
                Get_FS_Stream(current_FSfilename);
                return;
            }
            if (!open)
                return;
            LogWindow_Update("Downloaded and converted to JSON and CSV: " + Path.GetFileName(path), 3);
            LogWindow_Update("Transfer completed", 4);
            if (LogWindow == filelogWindow && !DisableCloud)
                filelogWindow.Log_Downloaded(path);
        }

            /// <summary>Files the board lists (the SDK's file list callback), with their sizes.</summary>
        public List<KeyValuePair<string, uint>> FS_FileList = new List<KeyValuePair<string, uint>>();

        /// <summary>
        /// A file the board listed; its name is kept as the board names it, with its terminating NUL
        /// ("....LOG\0"), as the log windows read the names (they drop the NUL for the request).
        /// </summary>
        void fslsCb(CSharpSdkWrapper.fs_ls_data fslsData)
        {
            FS_FileList.Add(new KeyValuePair<string, uint>(fslsData.filename + "\0", fslsData.filesize));
        }

        /// <summary>A chunk of the file being downloaded through the SDK: written to the download file.</summary>
        void fsstreamCb(CSharpSdkWrapper.fs_stream_cb_data fsStreamData)
        {
            if (m2m2Writer != null && fsStreamData.page_chunk_bytes != null)
            {
                m2m2Writer.Write(fsStreamData.page_chunk_bytes, 0, Math.Min(fsStreamData.page_chunk_size, fsStreamData.page_chunk_bytes.Length));
            }
            bytescount += fsStreamData.page_chunk_size;
        }
    }
}
