/*
 * Rebuilds a downloaded file-system log from its packets. Write_fsToTempFile appends each received
 * packet to a temporary file as a two-byte length plus the packet. Validate_FSstreamPackets later
 * replays that file, checks each packet's CRC and sequence number, and writes only the payload to
 * the output file. Packets that fail the CRC, and gaps in the 16-bit sequence numbers, are
 * refilled through M2M2UARTTransferClass.PacketRetransmission, giving up after RetryCount
 * retransmitted copies fail the CRC. The sequence and page counters are static, so every instance
 * shares them, and each validation run resets them; IsRetryFailed carries a failed retry back up
 * to the replay loop.
 */
using System;
using System.IO;

namespace Analog
{
    namespace NetworkTransferClass
    {
        class FS_StreamValidationClass
        {
            /// <summary>
            /// UART transfer singleton; the public and retry methods reread it from Instance before
            /// using it.
            /// </summary>
            M2M2UARTTransferClass m_uartinst = M2M2UARTTransferClass.Instance;
            /// <summary>
            /// Serves twice: as the size of the header region whose byte pairs are swapped before
            /// the CRC (four 16-bit words), and as the bit count per byte in the HC CRC loop.
            /// </summary>
            int cmd_index = 8;
            /// <summary>
            /// Header length in bytes: the payload starts at offset 15, and header bytes 13 and 14
            /// hold the payload length, little-endian.
            /// </summary>
            int fs_header_Length = 15;

            /// <summary>
            /// Running CRC value, reset to 0xFFFF at the start of every Check_CRCMismatch call.
            /// </summary>
            int nComputedCRC = 65535;
            /// <summary>
            /// Reflected form of the CCITT polynomial 0x1021, used only by the bitwise HC CRC loop.
            /// </summary>
            int nCRCPolynomial = 0x8408;

            /// <summary>
            /// Static position trackers shared by all instances: the sequence number from bytes
            /// 6-7, the page from bytes 11-12 and the chunk from byte 10, plus the page and chunk
            /// of the last packet written, which Retry_Fspacket sends when asking for a missing
            /// packet.
            /// </summary>
            static int currentSeqNumber = 0, pageChunkNumber = 0, pageNumber = 0, prevPageChunkNumber = 0, prevPageNumber = 0;
            /// <summary>
            /// -1 means no packet has been seen since the start or since the last sequence wrap, so
            /// a first sequence number of 0 counts as contiguous.
            /// </summary>
            static int prev_seqno = -1;
            static int sequenceRolloverCount = 0;
            /// <summary>
            /// Number of times the page number has gone backwards; it is passed with every
            /// retransmission request.
            /// </summary>
            static int pageRolloverCount = 0;
            bool is_sequence_missed = false;
            /// <summary>
            /// Number of retransmitted copies that may fail the CRC for one packet before the retry
            /// is marked failed.
            /// </summary>
            public int RetryCount = 3;

            /// <summary>
            /// Set by PacketRetransmission through its ref argument, or by a retry helper after
            /// RetryCount CRC failures. Once it is set, the caller stops writing and validation
            /// returns false.
            /// </summary>
            bool IsRetryFailed = false;

            public FS_StreamValidationClass()
            {

            }

            /// <summary>
            /// Returns true only when the CRC over every byte except the last two equals those two
            /// bytes. The algorithm depends on e_vsmtype. Any exception, including a packet shorter
            /// than 10 bytes whose header swap runs past the copied data, is logged and yields
            /// false.
            /// </summary>
            public bool Check_CRCMismatch(byte[] fs_stream)
            {
                bool isCRCmatched = false;
                try
                {
                    nComputedCRC = 0xFFFF;
                    m_uartinst = M2M2UARTTransferClass.Instance;

                    byte[] data = new byte[fs_stream.Length - 2];

                    // The CRC is computed on a copy, so the header swap below leaves the caller's
                    // array untouched.
                    Array.Copy(fs_stream, data, (fs_stream.Length - 2)); // Ignoring 2 byte CRC from the stream for CRC validation.

                    byte[] tempdata = new byte[1];
                    // Swaps each byte pair in the first eight bytes of the copy; for example,
                    // bytes 6 and 7 holding 0x34, 0x12 become 0x12, 0x34 before they enter the
                    // CRC.
                    for (int i = 0; i < cmd_index; i += 2) // Little Endian to BigEndian Conversion
                    {
                        tempdata[0] = data[i];
                        data[i] = data[i + 1];
                        data[i + 1] = tempdata[0];
                    }

                    // HC: bitwise reflected CRC-16 that starts at 0xFFFF, uses polynomial 0x8408
                    // and applies no final XOR; the inner loop runs eight times, once per bit of
                    // the byte.
                    if (m_uartinst.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.HC)
                    {
                        for (int i = 0; i < data.Length; ++i)
                        {
                            nComputedCRC ^= data[i];
                            for (var j = 0; j < cmd_index; ++j)
                            {
                                if ((nComputedCRC & 1) == 1)
                                {
                                    nComputedCRC = nComputedCRC >> 1;
                                    nComputedCRC = nComputedCRC ^ nCRCPolynomial;
                                }
                                else
                                {
                                    nComputedCRC = nComputedCRC >> 1;
                                }
                            }
                        }
                    }
                    else // VSM-TINY
                    {
                        // Table-free CRC-16-CCITT update (non-reflected polynomial 0x1021) that
                        // starts at 0xFFFF; the 0xFFFF masks keep the byte swap and the 12-bit
                        // shift within 16 bits.
                        for (int i = 0; i < data.Length; i++)
                        {
                            nComputedCRC = ((nComputedCRC >> 8) | (nComputedCRC << 8)) & 0xFFFF;
                            nComputedCRC ^= data[i];
                            nComputedCRC ^= (nComputedCRC & 0xff) >> 4;
                            nComputedCRC ^= (nComputedCRC << 8) << 4 & 0xFFFF;
                            nComputedCRC ^= ((nComputedCRC & 0xff) << 4) << 1;
                        }
                    }

                    // The received CRC is stored low byte first, so trailing bytes 0x34, 0x12 read
                    // as 0x1234.
                    ushort fsReceivedCRC = (ushort)((((fs_stream[fs_stream.Length - 1]) << 8) & 0xFF00) | (fs_stream[fs_stream.Length - 2] & 0x00FF));

                    if (nComputedCRC == fsReceivedCRC)
                    {
                        isCRCmatched = true;
                    }
                    else
                    {
                        Console.WriteLine("ComputedCRC: {0} and CRC : {1}", nComputedCRC, fsReceivedCRC);
                    }
                    return isCRCmatched;

                }
                catch (Exception e)
                {
                    // Errors reach this point and fall through to the false result below.
                    Console.WriteLine(e.Message);
                    Generic.ExceptionPrint.PrintException(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, e.Message);
                }
                return isCRCmatched;
			}

            /// <summary>
            /// Appends one record to the temporary file: the packet length in two bytes, then the
            /// packet. BitConverter yields four bytes for the int, but the payload copied at offset
            /// 2 overwrites the upper two, so on a little-endian host a 217-byte packet becomes D9
            /// 00 followed by the packet. A packet under two bytes also fails here, because the
            /// four size bytes don't fit. On any write exception the method logs it and returns
            /// false.
            /// </summary>
            public bool Write_fsToTempFile(byte[] p_fs_stream, BinaryWriter tempfile_writer, bool is_endofStream)
            {
                bool isTempFileWritten = false;
                int s32size = p_fs_stream.Length;
                try
                {
                    byte[] fsstream = new byte[(s32size + 2)];  // For sizebytes, two extra bytes are required

                    byte[] sizebytes = BitConverter.GetBytes(s32size);                                // pStream.Length is actual data packet
                    Array.Copy(sizebytes, 0, fsstream, 0, sizebytes.Length);                         // 0 and 1 byte(2 bytes) for size
                    Array.Copy(p_fs_stream, 0, fsstream, 2, s32size);                                  // total size of fsstream is s32size+2 (sizebytes)
                    tempfile_writer.Write(fsstream);
                    isTempFileWritten = true;
                }

                catch (Exception e)
                {
                    Console.WriteLine("Exception in Write_fsToTempFile Api = " + e.Message);
                    Generic.ExceptionPrint.PrintInfo("Exception in Write_fsToTempFile Api = " + e.Message);
                }
                return isTempFileWritten;
            }
            /// <summary>
            /// Replays the temporary file record by record into the output file, which is created
            /// or truncated. It first resets the static counters so each run starts at sequence -1
            /// and page 0. Returns the status of the last record handled: false when a retry failed
            /// or a payload couldn't be written, which also stops the loop. The temporary file is
            /// then deleted, unless an exception escaped while opening or closing the files.
            /// </summary>
            public bool Validate_FSstreamPackets(string tempfile_path, string m2m2FilePath)
            {
                bool IsWriteStatus = false;
                IsRetryFailed = false;
                int s16ChecksumSize = 2;
                sequenceRolloverCount = 0;
                pageRolloverCount = 0;
                prevPageNumber = 0;
                prevPageChunkNumber = 0;
                prev_seqno = -1;
                byte[] fs_stream = null;
                m_uartinst = M2M2UARTTransferClass.Instance;
                try
                {
                    {
                        using (Stream source = System.IO.File.Open(tempfile_path, FileMode.Open))
                        {
                            using (BinaryReader tempfile_reader = new BinaryReader(source))
                            {
                                using (BinaryWriter m2m2_writer = new BinaryWriter((Stream)System.IO.File.Open(m2m2FilePath, FileMode.Create)))
                                {

                                    // Runs until every record in the temporary file has been
                                    // consumed.
                                    while (tempfile_reader.BaseStream.Position != tempfile_reader.BaseStream.Length)
                                    {
                                        IsWriteStatus = false;
                                        try
                                        {
                                            byte[] sizebytes = tempfile_reader.ReadBytes(2);
                                            // Record length as Write_fsToTempFile wrote it,
                                            // little-endian: bytes 0xD9, 0x00 give 217.
                                            int size4Data = (((sizebytes[1]) << 8) & 0xFF00) | (sizebytes[0] & 0x00FF);
                                            byte[] tempdata = tempfile_reader.ReadBytes(size4Data);
                                            // Payload length from header bytes 13-14 of the stored
                                            // packet, little-endian.
                                            int totalBytescount = (((tempdata[fs_header_Length - 1]) << 8) & 0xFF00) | (tempdata[fs_header_Length - 2] & 0x00FF); 
                                            // Only logs. A payload shorter than a full one (500
                                            // bytes when BLE isn't connected, 224 over BLE) marks
                                            // the final packet, which is still processed like the
                                            // others.
                                            if ((!m_uartinst.is_BLE_connected && totalBytescount < 500) || (m_uartinst.is_BLE_connected && totalBytescount < 224))
                                            {
                                                Console.WriteLine("FS stream end packet");
                                                Generic.ExceptionPrint.PrintInfo("FS stream end packet");
                                            }
                                            // Rebuilds the packet as header, payload and two-byte
                                            // CRC, taking the CRC from the record's last two
                                            // bytes. A 200-byte payload gives 15 + 200 + 2 = 217
                                            // bytes; any bytes between the payload and the CRC in
                                            // the record are dropped.
                                            fs_stream = new byte[totalBytescount + fs_header_Length + s16ChecksumSize];  // CRC contains 2 bytes
                                            Array.Copy(tempdata, 0, fs_stream, 0, fs_stream.Length - s16ChecksumSize);
                                            Array.Copy(tempdata, (tempdata.Length - s16ChecksumSize), fs_stream, (fs_stream.Length - s16ChecksumSize), s16ChecksumSize);
                                            bool is_WriteStatus = Write_FSpacketToMainFile(fs_stream,m2m2_writer);
                                            IsWriteStatus = true;
                                            // A failed retry or write ends the loop with a false
                                            // result; the rest of the temporary file is skipped.
                                            if (IsRetryFailed || is_WriteStatus == false)
                                            {
                                                IsWriteStatus = false;
                                                Generic.ExceptionPrint.PrintInfo("IsRetryFailed or IsWriteStatus is failed in FS stream validation");
                                                break;
                                            }
                                        }
                                        catch (EndOfStreamException e)
                                        {
                                            // A read that runs past the end of the stream is
                                            // treated as success, and the loop condition is
                                            // checked again.
                                            Console.WriteLine("Exception in Validate_FSstreamPackets Api reader/writer = " + e.Message);
                                            Generic.ExceptionPrint.PrintInfo("Exception in Validate_FSstreamPackets Api reader/writer = " + e.Message);
                                            IsWriteStatus = true;
                                        }
                                        catch (Exception e)
                                        {
                                            // Any other per-record error marks failure, but the
                                            // loop moves on, so a later good record can set the
                                            // status back to true.
                                            Console.WriteLine("Exception in Validate_FSstreamPackets Api reader/writer = " + e.Message);
                                            Generic.ExceptionPrint.PrintInfo("Exception in Validate_FSstreamPackets Api reader/writer = " + e.Message);
                                            IsWriteStatus = false;
                                        }
                                    }
                                    // Closed explicitly here; the using block disposes the writer
                                    // again on exit.
                                    if (m2m2_writer != null)
                                    {
                                        m2m2_writer.Close();
                                    }
                                }
                            }
                        }
                    }

                    // The temporary file is removed only after the output file has been closed.
                    if (System.IO.File.Exists(tempfile_path))
                    {
                        System.IO.File.Delete(tempfile_path);
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine("Exception in Validate_FSstreamPackets Api = " + e.Message);
                    Generic.ExceptionPrint.PrintInfo("Write to temp file failed during log file download");
                }
                return IsWriteStatus;
            }

            /// <summary>
            /// Checks one rebuilt packet, fills any gap in sequence numbers and then writes the
            /// packet's payload. On a CRC failure it swaps in a retransmitted copy of the same page
            /// and chunk. Returns false when that retransmission or a gap retry fails, and the
            /// caller then stops; exceptions also give false.
            /// </summary>
            private bool Write_FSpacketToMainFile(byte[] fs_stream, BinaryWriter m2m2_writer) // CRC Fix
            {
                try
                {

                    // The sequence number is big-endian in bytes 6-7, while the page number is
                    // little-endian in bytes 11-12.
                    currentSeqNumber = (ushort)((((fs_stream[6]) << 8) & 0xFF00) | (fs_stream[7] & 0x00FF));
                    pageNumber = (ushort)((((fs_stream[12]) << 8) & 0xFF00) | (fs_stream[11] & 0x00FF));
                    pageChunkNumber = fs_stream[10];
                    bool is_CRC_matched = Check_CRCMismatch(fs_stream);

                    if (!is_CRC_matched) // Update the Packet for CRC Mismatch case
                    {
                        string output = "CRCMismatch : pageRollover = " + pageRolloverCount.ToString() + "\t pageNumber = " + pageNumber + "\t pageChunkNumber = " + pageChunkNumber;
                        Console.WriteLine(output);
                        Generic.ExceptionPrint.PrintInfo(output);
                        // A null result means the retransmission failed or never passed the CRC;
                        // the writer may already be closed at that point.
                        fs_stream = GetCRC_MatchedPacket(pageNumber, pageChunkNumber, m2m2_writer);
                        if (fs_stream == null)
                        {
                            Generic.ExceptionPrint.PrintInfo("FS stream = null. GetCRC_MatchedPacket() failed");
                            return false;
                        }
                    }

                    // A number lower than the previous one means the 16-bit counter wrapped. Every
                    // number from prev_seqno+1 through 0xFFFF is requested, then prev_seqno
                    // becomes -1 so the gap check below covers 0 up to the current number. For
                    // example, prev 65533 and current 2 retry 65534 and 65535, then 0 and 1, and
                    // then write 2.
                    if (currentSeqNumber < prev_seqno) //SequenceNumber Rollover Case
                    {
                        is_sequence_missed = true;
                        for (int i = prev_seqno + 1; i <= 0xFFFF; i++)
                        {
                            //negative sequence number case, so retry
                            Write_Fspacket(fs_stream, i, is_sequence_missed, m2m2_writer);
                            System.Threading.Thread.Sleep(50); // Delay will overcome any FS_sequence issue in multiple retries				
                            if (i == 0xFFFF)
                            {
                                prev_seqno = -1;
                                sequenceRolloverCount++;
                            }
                            if (IsRetryFailed)
                            {
                                return false;
                            }
                        }
                        is_sequence_missed = false;
                        Console.WriteLine("nSequenceNumber < case = " + currentSeqNumber.ToString() + "\t PrevSeqNum = " + prev_seqno.ToString());
                        Generic.ExceptionPrint.PrintInfo("nSequenceNumber < case = " + currentSeqNumber.ToString() + "\t PrevSeqNum = " + prev_seqno.ToString());
                    }
                    // Gap check: prev 4 and current 7 retry 5 and 6 before 7 is written. With prev
                    // -1 and current 0 the difference is 1, so nothing is retried.
                    if (currentSeqNumber - prev_seqno > 1) //nSequenceNumber > 1
                    {
                        Console.WriteLine("nSequenceNumber >1 case = " + currentSeqNumber.ToString() + "\t PrevSeqNum = " + prev_seqno.ToString());
                        Generic.ExceptionPrint.PrintInfo("nSequenceNumber >1 case = " + currentSeqNumber.ToString() + "\t PrevSeqNum = " + prev_seqno.ToString());
                        is_sequence_missed = true;
                        for (int i = prev_seqno + 1; i < currentSeqNumber; i++)
                        {
                            Write_Fspacket(fs_stream, i, is_sequence_missed, m2m2_writer);
                            System.Threading.Thread.Sleep(50); // Delay will overcome any FS_sequence issue in multiple retries
                            if (IsRetryFailed)
                            {
                                return false;
                            }
                        }
                        is_sequence_missed = false;
                    }
                    else
                    {
                        is_sequence_missed = false;
                    }
                    // is_sequence_missed is false here, so the current packet's payload is written
                    // directly.
                    Write_Fspacket(fs_stream, currentSeqNumber, is_sequence_missed, m2m2_writer);
                    prev_seqno = currentSeqNumber;
                    // After 0xFFFF the next expected number is 0, so prev_seqno returns to -1 and
                    // the wrap count rises.
                    if (currentSeqNumber == 0xFFFF)
                    {
                        prev_seqno = -1;
                        sequenceRolloverCount++;
                        string output = "Updated SeqNo Rollover = " + sequenceRolloverCount.ToString() + "\t pageRollover count = " + pageRolloverCount.ToString() + "\t pageNumber = " + pageNumber + "\t pageChunkNumber = " + pageChunkNumber;
                        Generic.ExceptionPrint.PrintInfo(output);
                    }
                    // A page number lower than the last one counts as a page wrap.
                    if (pageNumber != prevPageNumber)
                    {
                        if (pageNumber < prevPageNumber)
                        {
                            pageRolloverCount++;
                            string output = "updated pageRollover  = " + pageRolloverCount.ToString() + "\t pageNumber = " + pageNumber + "\t pageChunkNumber = " + pageChunkNumber;
                            Console.WriteLine(output);
                            Generic.ExceptionPrint.PrintInfo(output);
                        }
                        prevPageNumber = pageNumber;
                    }

                    // This chunk and prevPageNumber give the last-written position that
                    // Retry_Fspacket sends when it asks for the next missing packet.
                    prevPageChunkNumber = pageChunkNumber;

                    return true;
                }
                catch (Exception e)
                {
                    Console.WriteLine("Exception in Write_FSpacketToMainFile = " + e);
                }
                return false;
            }

            /// <summary>
            /// With a missed sequence, it requests a retransmission for p_seqno and ignores
            /// p_fs_stream; otherwise it writes p_fs_stream's payload.
            /// </summary>
            private void Write_Fspacket(byte[] p_fs_stream, int p_seqno, bool p_is_sequence_missed, BinaryWriter p_m2m2_writer)
            {
                if (p_is_sequence_missed)
                {
                   Retry_Fspacket(p_seqno, p_m2m2_writer);  
                }
                else
                {
                    byte[] fs_tmp_pkt = WritePayload(p_fs_stream);
                    p_m2m2_writer.Write(fs_tmp_pkt);
                }
            }

            /// <summary>
            /// Requests a missing packet with retry flag 0x01, sending the page wrap count and the
            /// page and chunk of the last packet written; p_seqno appears only in the log. A copy
            /// that passes the CRC is written, counted in bytescount and totalPacketLoss, and
            /// becomes the new last-written position. A null reply ends the attempt without
            /// writing. After RetryCount CRC failures, or when PacketRetransmission sets
            /// IsRetryFailed, the writer is closed and IsRetryFailed stays true for the caller.
            /// </summary>
            private void Retry_Fspacket(int p_seqno,BinaryWriter p_m2m2_writer)
            {
                try
                {
                    int count = 0;
                    IsRetryFailed = false;
                    m_uartinst = M2M2UARTTransferClass.Instance;
                    byte[] fs_pkt;
                    byte[] readbyte = BitConverter.GetBytes(p_seqno);
                    byte is_retry = (byte)0x01;
                    while (true)
                    {
                        string output = "Retry_Fspacket : RollOver = " + pageRolloverCount.ToString() + "\t pageNumber : " + prevPageNumber + "\t pageChunkNumber : " + prevPageChunkNumber + "\t SeqNo = " + p_seqno;
                        Console.WriteLine(output);
                        Generic.ExceptionPrint.PrintInfo(output);
                        fs_pkt = m_uartinst.PacketRetransmission(is_retry, pageRolloverCount, prevPageNumber, prevPageChunkNumber,m_uartinst.current_FSfilename, ref IsRetryFailed);

                        if (IsRetryFailed)
                        {
                            if (p_m2m2_writer != null)
                            {
                                p_m2m2_writer.Close();
                                p_m2m2_writer = null;
                            }
                            return;
                        }
                        if (fs_pkt == null)
                        {
                            break;
                        }
                        else
                        {
                            bool is_CRC_matched = Check_CRCMismatch(fs_pkt);
                            if (is_CRC_matched)
                            {
                                // Adds the payload length from bytes 13-14 to the running total;
                                // the loss is the file size minus the bytes received so far.
                                int linecount = (((fs_pkt[14]) << 8) & 0xFF00) | (fs_pkt[13] & 0x00FF);
                                m_uartinst.bytescount += linecount;
                                m_uartinst.totalPacketLoss = m_uartinst.current_FSfilesize - m_uartinst.bytescount;
                                byte[] fs_tmp_pkt = WritePayload(fs_pkt);  // Write the fs_pkt (200 bytes) to the file after removing header and CRC
                                p_m2m2_writer.Write(fs_tmp_pkt);
                                ushort pageNumber = (ushort)((((fs_pkt[12]) << 8) & 0xFF00) | (fs_pkt[11] & 0x00FF));
                                // Uses the same page-wrap rule as Write_FSpacketToMainFile, so the
                                // next retry request starts from this packet's position.
                                if (prevPageNumber != pageNumber)
                                {
                                    if (pageNumber < prevPageNumber)
                                    {
                                        pageRolloverCount++;
                                        output = "updated pageRollover inside packet retry loop  = " + pageRolloverCount.ToString() + "\t pageNumber = " + pageNumber + "\t pageChunkNumber = " + pageChunkNumber;
                                        Generic.ExceptionPrint.PrintInfo(output);
                                    }
                                    prevPageNumber = pageNumber;
                                }
                                prevPageChunkNumber = fs_pkt[10];
                                output = "Retry_Fspacket Success : Received pageNumber : " + prevPageNumber + "\t pageChunkNumber : " + prevPageChunkNumber + "\t SeqNo = " + p_seqno;
                                Console.WriteLine(output);
                                Generic.ExceptionPrint.PrintInfo(output);
                                break;
                            }
                            else // Modify is_Retry to True again and send the request
                            {
                                // Only CRC failures count toward RetryCount; a null reply leaves
                                // the loop at once.
                                count++;
                                if (RetryCount == count)
                                {
                                    IsRetryFailed = true;
                                    if (p_m2m2_writer != null)
                                    {
                                        p_m2m2_writer.Close();
                                        p_m2m2_writer = null;
                                    }
                                    return;
                                }
                                continue;
                            }

                        }
                    }
                }

                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    Generic.ExceptionPrint.PrintException(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, e.Message);
                }
            }

            /// <summary>
            /// Asks, with retry flag 0x00, for another copy of the given page and chunk until one
            /// passes the CRC, and returns that copy. Returns null when the reply is null, when
            /// RetryCount copies fail the CRC (after closing the writer), or on an exception.
            /// </summary>
            private byte[] GetCRC_MatchedPacket(int pageNumber, int pageChunkNumber, BinaryWriter p_m2m2_writer)
            {
                try
                {
                    int count = 0;
                    IsRetryFailed = false;
                    m_uartinst = M2M2UARTTransferClass.Instance;
                    byte[] updated_pkt;
                    byte is_retry = 0x00;
                    while (true)
                    {
                        updated_pkt = m_uartinst.PacketRetransmission(is_retry, pageRolloverCount, pageNumber, pageChunkNumber, m_uartinst.current_FSfilename, ref IsRetryFailed);
                        // When PacketRetransmission reports failure and the writer is still set,
                        // the writer is closed and null makes Write_FSpacketToMainFile return
                        // false.
                        if (IsRetryFailed)
                        {
                            if (p_m2m2_writer != null)
                            {
                                p_m2m2_writer.Close();
                                p_m2m2_writer = null;
                                return null;
                            }
                        }
                        if (updated_pkt == null)
                        {
                            break;
                        }
                        else
                        {
                            bool is_CRC_matched = Check_CRCMismatch(updated_pkt);
                            if (is_CRC_matched)
                            {
                                return updated_pkt;
                            }                            
                            count++;
                            // The counter resets on each call, so every damaged packet gets its
                            // own RetryCount attempts.
                            if (RetryCount == count)
                            {
                                string output = "In GetCRC_MatchedPacket CRC Not matched for updated packet and retry failed : PageRollOver" + pageRolloverCount.ToString() + " pageNumber = " + pageNumber + "\t pageChunkNumber = " + pageChunkNumber;
                                Generic.ExceptionPrint.PrintInfo(output);
                                if (p_m2m2_writer != null)
                                {
                                    p_m2m2_writer.Close();
                                    p_m2m2_writer = null;
                                }
                                return null;
                            }
                            continue;
                        }
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    Generic.ExceptionPrint.PrintException(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, e.Message);
                }
                return null;
            }

            /// <summary>
            /// Extracts the payload: its length comes from bytes 13-14, little-endian, and it is
            /// copied from offset 15. For example, length 0x00C8 copies the 200 bytes at positions
            /// 15 to 214, leaving out the header and the CRC.
            /// </summary>
            public byte[] WritePayload(byte[] fs_pkt)
            {
                byte[] m2m2packet = new byte[((fs_pkt[14]) << 8) & 0xFF00 | (fs_pkt[13] & 0x00FF)];

                for (int i = 0; i < m2m2packet.Length; i++)
                {
                    m2m2packet[i] = fs_pkt[i + fs_header_Length];
                }
                return m2m2packet;
            }
        }
    }
}
