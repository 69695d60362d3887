/*
 * Rebuilds M2M2 frames from single bytes taken off serialDataQueue and routes each finished frame
 * by its 16-bit source address and its command byte. Data_splitter slides a window over the
 * incoming bytes until three checks line up: a source pair, a destination pair and a big-endian
 * length field. It then copies the frame into a new array and, under expectedEchoLock, treats it
 * either as streamed sensor data or as a command reply. Stream frames go to dispatchToSDK, local
 * parsers, raw-data files and UDP, as set by per-sensor flags. Command replies are put on the
 * queue their caller reads, and the caller is woken through expectedEchoReceived,
 * expectedEchoReceived_Log or expectedEchoReceived_Battery. Shared fields such as serialData,
 * buff, m2m2Packet, SourceType and the status flags are written here and read elsewhere, so they
 * describe the latest frame.
 */
using Analog.NetworkDataTransfer;
using System;
using System.IO;
using System.Linq;
using System.Threading;

namespace Analog.NetworkTransferClass
{
    public partial class M2M2UARTTransferClass : IDisposable
    {
        /// <summary>
        /// Runs on its own thread until EQ_Enabled goes false. Each pass of the outer loop rebuilds
        /// one M2M2 packet from the bytes in serialDataQueue and then routes it. Streamed sensor
        /// data goes to the parsers, the SDK, UDP and raw files. Command replies go to the waiting
        /// queues and wake the waiters through the echo events.
        /// </summary>
        private void Data_splitter()
        {
            
                // EQ_Enabled is read only at the top of each pass. A pass that is blocked waiting
                // for bytes does not end when the flag is cleared. It ends only after more bytes
                // arrive and a whole packet is rebuilt.
                while (EQ_Enabled)
                {
                    // i counts how many header or body bytes of the packet being rebuilt are now
                    // in serialData. It starts at 0 for every packet.
                    int i = 0;

                    // This is cleared at the start of every pass so that the do-while below keeps
                    // reading until a new packet, not the previous one, is complete.
                    is_packetfound = false;

                    //To record raw data
                    if (true == collectRawData)
                    {
                        // The log wait handle is reset before bytes are read, so a waiter cannot
                        // be woken by a signal left from an earlier packet.
                        this.WaitHandle_Log_Reset();
                    }

                    //To PARSE RAW DATA Extarct the header bytes & to remove invalid header bytes if any
                    try
                    {
                    // Reading happens in stages. First 2 bytes are read and checked as a source
                    // address. Then bytes 2-3 are checked as a destination. Then the rest is read
                    // until the length field is reached. When a check fails, the window slides
                    // forward and the search for a header starts again.
                    do
                    {
                   
                       // This busy-polls the concurrent queue with a 2 ms sleep instead of
                       // blocking on it. The thread never returns from this loop while the queue
                       // stays empty.
                       while (true)
                       {
                             // Count is checked before TryDequeue, so outdata is only taken from a
                             // successful dequeue while this is the only consumer. If another
                             // reader drained the queue between the two calls, outdata would keep
                             // its old value.
                             if (serialDataQueue.Count > 0)
                             {
                                 // The item taken off the queue lands in the shared field outdata,
                                 // not in a local variable. Every later read of the byte for this
                                 // position goes through that field, and the next dequeue, in any
                                 // of the three waiting loops, overwrites it. The value has to be
                                 // copied into serialData before another dequeue happens.
                                 serialDataQueue.TryDequeue(out outdata);
                                 // Leaving the polling loop right after one successful dequeue
                                 // means that each pass of the surrounding do-while adds exactly
                                 // one new byte while the source pair is being searched for.
                                 // Because of this, the check below sees a fresh two-byte window
                                 // after every byte, and a header can start at any byte offset in
                                 // the stream.
                                 break;
                             }
                             // otherwise, wait for more data
                             System.Threading.Thread.Sleep(2);
                       }
                       // The first two bytes are gathered one per pass of the do-while. The header
                       // check below runs only once i reaches 2.
                       serialData[i++] = outdata;

                        // The source check needs both bytes of the 16-bit source address before it
                        // can run.
                        if (2 == i)
                        {
                            // Holds the result of the source check for serialData[0] and
                            // serialData[1]. It picks one of two paths below: a true value goes on
                            // to read and check the destination pair, and a false value makes the
                            // window slide forward by a single byte.
                            bool is_m2m2_command1 = false;

                            // PERSEUS devices use a different set of valid source addresses, so a
                            // separate check is used for them.
                            if(M2M2UARTTransferClass.VSM_TYPE.PERSEUS == this.e_vsmtype)
                            {
                                // The whole serialData array is passed, but at this point only
                                // indexes 0 and 1 belong to the current candidate header. Whatever
                                // the check reads beyond those two bytes is left over from earlier
                                // frames or from the clearing done after the last copy.
                                is_m2m2_command1 = this.Check_Source_Watch(serialData);
                            }
                            else
                            {
                                // Any e_vsmtype other than PERSEUS, MULTIMODE included, uses this
                                // general source check. Both branches assign the flag, so the
                                // initial false is never what decides the path.
                                is_m2m2_command1 = this.Check_Source(serialData);
                            }

                            // A valid source pair is only a candidate header. The destination in
                            // bytes 2-3 must also pass before the bytes are treated as a packet.
                            if (is_m2m2_command1 == true)
                            {
                                //M2M2 Command
                                i = 2;

                                // This reads bytes 2 and 3 one by one. Check_Destination needs
                                // both of them.
                                for(; i < 4;i++)
                                {
                                    // This uses the same polling wait as above, with a 1 ms sleep.
                                    while (true)
                                    {
                                        // While the accepted source pair sits in serialData[0..1],
                                        // this wait holds the whole splitter thread until the
                                        // destination bytes arrive. No other frame can be routed
                                        // in the meantime, and EQ_Enabled is not checked again
                                        // until a complete frame has been rebuilt.
                                        if (serialDataQueue.Count > 0)
                                        {
                                            serialDataQueue.TryDequeue(out outdata);
                                            // Breaking after one item keeps the for loop at one
                                            // byte per pass. The loop therefore fills exactly
                                            // indexes 2 and 3 before the destination check.
                                            break;
                                        }
                                        // otherwise, wait for more data
                                        System.Threading.Thread.Sleep(1);
                                    }
                                    // Unlike the first stage, i is not incremented on this line.
                                    // The for loop's own i++ moves to the next index, so after
                                    // byte 3 has been stored the loop exits with i equal to 4.
                                    serialData[i] = outdata;
                                }

                                // Holds whether bytes 2 and 3 form an accepted destination. A
                                // false result sends control to the branch that keeps byte 3 as
                                // the possible start of a new header.
                                bool is_m2m2_command2 = false;

                                // Bytes 0 and 1 still hold the accepted source pair when this
                                // runs. The destination check therefore sees the first four header
                                // bytes together in the same array.
                                is_m2m2_command2 = this.Check_Destination(serialData);

                                // Only with a valid source and a valid destination is the rest of
                                // the frame read as a packet. This two-stage check lowers the
                                // chance that a stray byte pair in the middle of the data is taken
                                // as a header.
                                if (true == is_m2m2_command2)
                                {
                                    //COMPLETE M2M2 Command
                                    i = 4;

                                    // The body is read until the index reaches the length held in
                                    // the header. serialData.Length is only an upper bound that
                                    // stops the loop.
                                    for(; i < serialData.Length;i++)
                                    {
                                    // Each body byte waits here with a 1 ms sleep. Example: for a
                                    // length field of 20, this wait runs 16 times, for indexes 4
                                    // through 19, after the four header bytes have already been
                                    // read and checked.
                                    while (true)
                                    {
                                        if (serialDataQueue.Count > 0)
                                        {
                                            serialDataQueue.TryDequeue(out outdata);
                                            break;
                                        }
                                        // otherwise, wait for more data
                                        System.Threading.Thread.Sleep(1);
                                    }
                                    // Writes land at index i, which stops at serialData.Length -
                                    // 1. A length field larger than the buffer can never equal i +
                                    // 1 here, so such a frame is never completed. Example: with a
                                    // 256-byte buffer, a length of 300 is read out to index 255
                                    // and then abandoned.
                                    serialData[i] = outdata;
                                    // The packet length is big-endian in bytes 4 (high) and 5
                                    // (low), and it counts the whole frame including the header.
                                    // Example: bytes 0x00 0x14 give a length of 20, so the frame
                                    // is complete once index 19 has been written.
                                    int len_temp = (serialData[4] << 8 & (0xFF00)) | (serialData[5] & (0x00FF));
                                    // The length is recomputed after every byte, because byte 5 is
                                    // only valid from index 5 onward. A length of 0 never
                                    // completes a frame.
                                    if (i == len_temp - 1 && len_temp != 0)
                                    {
                                        // This ends the do-while. The frame now sits in
                                        // serialData[0..i].
                                        is_packetfound = true;

                                        //To create a buffer to parse header contents
                                        buff = new byte[i + 1];

                                        // This stops reading at the frame boundary so the next
                                        // packet's bytes stay in the queue.
                                        break;
                                     } 
                                    }
                                    // A length that never matched leaves the index at the array
                                    // end, so the header search starts again from position 0.
                                    if (!is_packetfound)
                                    {
                                        // With i back at 0, the next do-while pass starts a new
                                        // source search at serialData[0]. The bytes already taken
                                        // for the abandoned frame have left the queue and are not
                                        // searched again for a header. Only bytes that arrive
                                        // after them can start the next frame.
                                        i = 0;
                                    }
                                }
                                else
                                {
                                    // The destination check failed. Byte 3 is moved to position 0
                                    // and i is set to 1. Byte 3 can then be tried as the first
                                    // byte of a new source pair, while bytes 1 and 2 are dropped.
                                    i = 3;
                                    // Example: header bytes S1 S2 D1 X fail the destination check.
                                    // X is copied to serialData[0], the next dequeued byte is
                                    // stored at index 1, and the pair X plus that byte then goes
                                    // through the source check.
                                    serialData[i - 3] = serialData[i];
                                    // Setting i to 1 rather than 0 keeps the moved byte. The next
                                    // serialData[i++] write fills index 1 and raises i to 2, so
                                    // the source check runs again on the very next byte instead of
                                    // waiting for two.
                                    i = 1;
                                }
                            }
                            else
                            {
                                // The source pair did not match. Byte 1 is moved to position 0 and
                                // the window slides forward by one byte. Example: with a stream of
                                // X S1 S2, the first pair X S1 fails, the next try is S1 S2, and
                                // that matches.
                                i = 1;
                                // i stays at 1 after this copy. The next byte read is written to
                                // index 1, and the shifted pair is checked on the following pass.
                                // The search therefore advances one byte at a time and never skips
                                // a possible header start.
                                serialData[i - 1] = serialData[i];
                            }
                        }
                        
                    }
                    while (!is_packetfound);
                    }
                    catch(Exception e)
                    {
                        // A failure while rebuilding the frame is logged and the frame is
                        // dropped. The loop then starts on the next frame.
                        Console.WriteLine("Exception in extract header = " + e);
                        // continue skips the copy and the routing below and goes back to the
                        // EQ_Enabled test. is_packetfound is reset and i starts at 0 on the next
                        // pass, so the rebuild starts over at serialData[0], whatever partial
                        // bytes were left in the array.
                        continue;
                    }

                    // buff_cnt is a shared field used as the copy index. It is set back to 0
                    // before every copy, so each frame is copied from its first byte whatever
                    // value the last copy left in it.
                    buff_cnt = 0;

                    // This copies exactly the bytes of the frame into buff, which was sized to the
                    // frame length when the frame completed.
                    while (buff_cnt < buff.Length)
                    {
                        // buff was sized to i + 1 when the frame completed, and that equals the
                        // length field. Example: for a length of 20 this copies serialData[0]
                        // through serialData[19] into buff[0] through buff[19], and nothing past
                        // the frame.
                        buff[buff_cnt] = serialData[buff_cnt];

                        buff_cnt++;
                    }

                    // Only the bytes that were used are zeroed, so the next frame starts from a
                    // cleared prefix. Any bytes past the frame length keep their old values.
                    Array.Clear(serialData, 0, buff.Length);

                    try
                    {
                        // m2m2Packet and printM2M2Packet point to the same array as buff. A new
                        // array is allocated for every frame, so queued references are not
                        // overwritten by the next packet.
                        m2m2Packet = buff;
                        // printM2M2Packet gets the same array reference as m2m2Packet and buff.
                        // Any code that reads it sees the bytes of the frame now being routed,
                        // until the next frame replaces all three references.
                        printM2M2Packet = m2m2Packet;
                     }
                    catch(Exception e)
                    {
                        Console.WriteLine("decode exception = " + e);
                    }

                    // The command byte is at offset 8 in every M2M2 frame. Most of the switches
                    // below key on it.
                    cmd_index = 8;
                 
                    // Routing below runs only when is_source_fail is false. This method never sets
                    // that flag.
                    if (false == is_source_fail)
                    {
                        // This try covers the whole routing step. The matching catch after the
                        // lock logs the exception and lets the outer loop move on to the next
                        // frame. Leaving the lock block because of an exception still releases
                        // expectedEchoLock, because a C# lock statement releases its monitor on
                        // every exit path.
                        try
                        {
                            // All routing happens under expectedEchoLock. Code that holds this
                            // lock while it prepares or sends a request cannot see a response
                            // signalled halfway through that work.
                            lock (expectedEchoLock)
                            {
                                // The 16-bit source address is read big-endian from src_msb and
                                // src_lsb. It selects between the stream path and the command path
                                // below.
                                SourceType = (ushort)(((m2m2Packet[src_msb] << 8) & 0xFF00) | (m2m2Packet[src_lsb] & 0xFF));

                                // These tests decide whether a frame is streamed sensor data
                                // rather than a command reply. A raw-data or ECG raw-data response
                                // counts unless it comes from source 0xC691 (battery frames, 0x28).
                                // Sources with high byte 0xC4 count when byte 1 is 0x00 or
                                // 0x05. Source 0xC2 with byte 1 equal to 0x01 counts when the
                                // command byte is 0x00. Everything else takes the command path.
                                if ((0xC691 != SourceType && (m_RAW_DATA_RESP == m2m2Packet[cmd_index]
                                    || ECG_RAW_DATA_RESP == m2m2Packet[cmd_index]))
                                    || (0xC4 == m2m2Packet[src_msb] && (0x00 == m2m2Packet[1] || 0x05 == m2m2Packet[1]))
                                    || (0xC2 == m2m2Packet[0] && 0x01 == m2m2Packet[1] && 0x00 == m2m2Packet[cmd_index]))
                                {
                                    // Streamed frames are only handled while at least one stream
                                    // is subscribed. Without a subscription they are dropped,
                                    // apart from the test-mode flag set below.
                                    if (0 < no_of_subscribes)
                                    {
                                        // These are the offsets where sample data and the
                                        // timestamp begin in a stream frame. They are shared
                                        // fields read by the parsers that run later.
                                        Start_byte = 17;
                                        // Both offsets are set again for every stream frame that
                                        // passes the subscription test, and before any dispatch or
                                        // parser call below. Parsers that read Start_byte and
                                        // Start_byte_ts for this frame therefore get 17 and 13,
                                        // whatever an earlier frame or other code left in these
                                        // fields.
                                        Start_byte_ts = 13;

                                        // Slot sources known to the PSM handler, or any source
                                        // when ADPD switch-to mode is active, are dispatched here,
                                        // except on PERSEUS. Such a frame does not go through the
                                        // switch below.
                                        if ((true == psmHandler_Inst.lst_AllSlotUID.Contains(SourceType) || 
                                            GenerateM2M2Commands.SWITCH_TO_TYPE.ADPD == this.generateM2M2CommandInst.eSwithToType)
                                            && M2M2UARTTransferClass.VSM_TYPE.PERSEUS != this.e_vsmtype)
                                            {
                                            // On this path the frame goes to the SDK first, before
                                            // the raw save and the UDP step. Only is_save_rawdata
                                            // controls the save here. The per-sensor log options
                                            // such as LogLocal.IsADPD, which the switch cases
                                            // below check, are not consulted.
                                            dispatchToSDK(m2m2Packet);

                                            if (is_save_rawdata == true)
                                            {
                                                Save_Rawdata_Pkts(m2m2Packet, "parsedata");
                                            }

                                            if ((is_UDPstreamEnable == true && is_UDPSendM2M2 == true) || is_UDPstreamEnable_ECG == true)
                                            {
                                                // UDP forwarding needs both is_UDPstreamEnable and
                                                // is_UDPSendM2M2 to be set, or the ECG UDP flag
                                                // alone.
                                                m_udp.SendPacketThroughUDP(m2m2Packet, 0, UDPTransferClass.DataFormat.M2M2Packets, UDPTransferClass.ViewHeader.M2M2, NumOfSampleM2M2);
                                            }
                                        }

                                        // For the other frames the per-source switch picks which
                                        // raw-file flag, which parser and which UDP route apply.
                                        else switch (SourceType)
                                        {
                                            // Thirteen consecutive sources, 0xC211 through 0xC21D,
                                            // share one handler. Inside it, only the last of them,
                                            // 0xC21D, is routed differently, to the
                                            // interrupt-status parser instead of the SDK. All
                                            // thirteen share the same raw-save rules and the same
                                            // UDP rule.
                                            case 0xC211:
                                            case 0xC212:
                                            case 0xC213:
                                            case 0xC214:
                                            case 0xC215:
                                            case 0xC216:
                                            case 0xC217:
                                            case 0xC218:
                                            case 0xC219:
                                            case 0xC21A:
                                            case 0xC21B:
                                            case 0xC21C:
                                            case 0xC21D:
                                                // For the ADPD slot sources, raw saving also needs
                                                // the ADPD log option to be on.
                                                if (is_save_rawdata == true && LogLocal.IsADPD)
                                                {
                                                    // The ECG check sits inside the raw-save test. The
                                                    // HR bytes are therefore appended only when raw
                                                    // saving and the ADPD log option are both on. The
                                                    // frame passed to the SDK and to UDP never carries
                                                    // them.
                                                    if (is_ecg_enable == true)
                                                    {
                                                        // When ECG is enabled, the saved copy carries the
                                                        // ECG HR value appended as 2 extra trailing bytes.
                                                        // The original frame is not changed.
                                                        m2m2BlockCopy = new byte[m2m2Packet.Count() + 2];
                                                        // ECGHR is turned into a 2-byte array by
                                                        // convertIntToByteArray. Those two bytes, in
                                                        // whatever order that helper produces, are placed
                                                        // after the last byte of the frame in the larger
                                                        // copy.
                                                        byte[] convert = convertIntToByteArray(ECGHR, 2);
                                                        // The HR bytes go in first, at offsets Count() and
                                                        // Count() + 1. The frame copy that follows fills
                                                        // offsets 0 to Length - 1 and does not reach them,
                                                        // so the order of the two copies does not matter.
                                                        // Example: for a 48-byte frame the copy is 50 bytes
                                                        // long and the HR bytes sit at 48 and 49.
                                                        System.Buffer.BlockCopy(convert, 0, m2m2BlockCopy, m2m2Packet.Count(), 2);
                                                        System.Buffer.BlockCopy(m2m2Packet, 0, m2m2BlockCopy, 0, m2m2Packet.Length);

                                                        // This adds the 2 appended bytes to the low byte of
                                                        // the length field in the copy. Example: a length of
                                                        // 0x0030 becomes 0x0032. Only byte 5 is changed, so
                                                        // no carry goes into byte 4.
                                                        m2m2BlockCopy[5] += 2;
                                                        // The extended copy is saved only when byte 14 is
                                                        // 0x01 or the source low byte is 0x1D. Otherwise
                                                        // nothing is written for this frame.
                                                        if (m2m2BlockCopy[14] == 0x01 || m2m2BlockCopy[1] == 0x1D)
                                                        {
                                                            // The saved copy differs from the received frame in
                                                            // both size and length field. The frame routed to
                                                            // the SDK or to the interrupt parser just below is
                                                            // still the unmodified m2m2Packet.
                                                            Save_Rawdata_Pkts(m2m2BlockCopy, "parsedata");
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Without ECG enabled, the frame is saved unchanged.
                                                        // The byte-14 and source-low-byte filter used for
                                                        // the ECG copy does not apply, so every frame from
                                                        // these thirteen sources is written.
                                                        Save_Rawdata_Pkts(m2m2Packet, "parsedata");
                                                    }
                                                }

                                                // The last slot source, 0xC21D, carries interrupt
                                                // status and goes to its own parser instead of the
                                                // SDK.
                                                if (SourceType == 0xC21D)
                                                {
                                                    // Frames from 0xC21D never reach dispatchToSDK in
                                                    // this handler. They are still forwarded over UDP by
                                                    // the test just below when those flags are set,
                                                    // because that test does not look at the source.
                                                    parseADPDCLIntStatus(m2m2Packet);
                                                }
                                                else
                                                {
                                                    // Sources 0xC211 through 0xC21C are handed to the
                                                    // SDK here, after any raw save.
                                                    dispatchToSDK(m2m2Packet);
                                                }

                                                // Here the UDP test lists the ECG flag first, but
                                                // the condition is the same as the one used before
                                                // the switch.
                                                if (is_UDPstreamEnable_ECG == true || (is_UDPstreamEnable == true && is_UDPSendM2M2 == true))
                                                {
                                                    // Every UDP send on the stream path passes the same
                                                    // NumOfSampleM2M2 value, M2M2Packets format and M2M2
                                                    // view header. This method never changes
                                                    // NumOfSampleM2M2, so it carries whatever value was
                                                    // last stored in it.
                                                    m_udp.SendPacketThroughUDP(m2m2Packet,0, UDPTransferClass.DataFormat.M2M2Packets, UDPTransferClass.ViewHeader.M2M2, NumOfSampleM2M2);
                                                }
                                                break;

                                            // A second block of twelve consecutive sources, 0xC21E
                                            // through 0xC229, carries on the numbering of the
                                            // previous block. Its handling is shorter: an optional
                                            // raw save and the SpO2 parser.
                                            case 0xC21E:
                                            case 0xC21F:
                                            case 0xC220:
                                            case 0xC221:
                                            case 0xC222:
                                            case 0xC223:
                                            case 0xC224:
                                            case 0xC225:
                                            case 0xC226:
                                            case 0xC227:
                                            case 0xC228:
                                            case 0xC229:
                                                // For these sources the frame only goes to the SpO2
                                                // parser. There is no SDK dispatch and no UDP
                                                // forwarding here.
                                                if (is_save_rawdata == true && LogLocal.IsADPD)
                                                {
                                                    Save_Rawdata_Pkts(m2m2Packet, "parsedata");
                                                }

                                                // All twelve sources call the same parser with the
                                                // whole frame. The source address is still in bytes
                                                // 0 and 1 of the array it receives.
                                                parseSPO2Packet(m2m2Packet);

                                                break;

                                            // 0xC201 appears both here and in the command switch.
                                            // Which of the two handles a frame is decided by the
                                            // stream test above, not by this switch. A stream
                                            // frame with command byte 0x00 ends here and never
                                            // reaches the command path.
                                            case 0xC201:
                                                if (is_save_rawdata == true && LogLocal.IsADPD)
                                                {
                                                    Save_Rawdata_Pkts(m2m2Packet, "parsedata");
                                                }

                                                // Source 0xC201 is parsed locally instead of being
                                                // dispatched to the SDK.
                                                parseADPDPacket(m2m2Packet);
                                                // The PPG signal parser runs after parseADPDPacket
                                                // on the same frame, and only while is_ppg_started
                                                // is set. Both parsers read the same array.
                                                if (is_ppg_started)
                                                    parsePPGSignal(m2m2Packet);

                                                // This source forwards to UDP only when both general
                                                // flags are set. Unlike the slot sources above, the
                                                // ECG UDP flag alone has no effect here.
                                                if (is_UDPstreamEnable == true && is_UDPSendM2M2 == true)
                                                {
                                                    m_udp.SendPacketThroughUDP(m2m2Packet, 0, UDPTransferClass.DataFormat.M2M2Packets, UDPTransferClass.ViewHeader.M2M2, NumOfSampleM2M2);
                                                }
                                                break;

                                            case 0xC202:
                                                // Raw saving for 0xC202 is controlled by the ADXL
                                                // log option, not the ADPD option used by the
                                                // sources above. The same ADXL option also controls
                                                // 0xC404 and 0xC6C0.
                                                if (is_save_rawdata == true && LogLocal.IsADXL)
                                                {
                                                    Save_Rawdata_Pkts(m2m2Packet, "parsedata");
                                                }

                                                dispatchToSDK(m2m2Packet);
                                                // The local ADXL parser and, while PPG is running,
                                                // the PPG motion parser both read the frame after
                                                // the SDK has received it. The motion parser runs
                                                // only when the PPG flag is set.
                                                parseADXLPacket(m2m2Packet);
                                                if (is_ppg_started)
                                                    parsePPGMotion(m2m2Packet);

                                                // The accelerometer stream uses its own UDP enable
                                                // flag, together with is_UDPSendM2M2.
                                                if (is_UDPstreamEnable_ADXL == true && is_UDPSendM2M2 == true)
                                                {
                                                    m_udp.SendPacketThroughUDP(m2m2Packet, 0, UDPTransferClass.DataFormat.M2M2Packets, UDPTransferClass.ViewHeader.M2M2, NumOfSampleM2M2);
                                                }
                                                break;

                                            // 0xC402 has no UDP forwarding. Its only destinations
                                            // are the raw file, the SDK and the EDA parser, in
                                            // that order.
                                            case 0xC402:
                                                if (is_save_rawdata == true && LogLocal.IsAD7689)
                                                {
                                                    Save_Rawdata_Pkts(m2m2Packet, "parsedata");
                                                }

                                                dispatchToSDK(m2m2Packet);
                                                parseEDAPacket(m2m2Packet);
                                                break;

                                            case 0xC401:
                                                // This source is saved when either the ECG log
                                                // option or the AD7689 log option is on.
                                                if (is_save_rawdata == true && (LogLocal.IsECG || LogLocal.IsAD7689))
                                                {
                                                    Save_Rawdata_Pkts(m2m2Packet, "parsedata");
                                                }

                                                // The ECG parser runs after the SDK dispatch, as it
                                                // does for the other 0xC4xx sources that are also
                                                // parsed locally.
                                                dispatchToSDK(m2m2Packet);
                                                parseECGPacket(m2m2Packet);
                                                break;

                                            // The temperature source is saved raw under the AD7689
                                            // log option, the same option as 0xC402 and the 0xC818
                                            // group, and then dispatched and parsed.
                                            case 0xC406:
                                                if (is_save_rawdata == true && LogLocal.IsAD7689)
                                                {
                                                    Save_Rawdata_Pkts(m2m2Packet, "parsedata");
                                                }

                                                dispatchToSDK(m2m2Packet);
                                                parseTemperaturePacket(m2m2Packet);
                                                break;

                                            // These four sources get only an optional raw save
                                            // under the AD7689 option and an SDK dispatch. Nothing
                                            // in this method parses them locally or forwards them
                                            // over UDP.
                                            case 0xC818:
                                            case 0xC81F:
                                            case 0xC820:
                                            case 0xC821:
                                                if (is_save_rawdata == true && LogLocal.IsAD7689)
                                                {
                                                    Save_Rawdata_Pkts(m2m2Packet, "parsedata");
                                                }

                                                dispatchToSDK(m2m2Packet);
                                                break;

                                            // 0xC815 is the only source saved under the AD7156 log
                                            // option. After that it is only dispatched to the SDK.
                                            case 0xC815:
                                                if (is_save_rawdata == true && LogLocal.IsAD7156)
                                                {
                                                    Save_Rawdata_Pkts(m2m2Packet, "parsedata");
                                                }

                                                dispatchToSDK(m2m2Packet);
                                                break;

                                            case 0xC400:
                                            case 0xC405:
                                                // In MULTIMODE these sources are saved regardless of
                                                // the per-sensor log options. In other modes the PPG
                                                // option is required.
                                                if (this.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.MULTIMODE)
                                                {
                                                    if (is_save_rawdata == true)
                                                    {
                                                        Save_Rawdata_Pkts(m2m2Packet, "parsedata");
                                                    }
                                                }
                                                else
                                                {
                                                    if (is_save_rawdata == true && LogLocal.IsPPG)
                                                    {
                                                        Save_Rawdata_Pkts(m2m2Packet, "parsedata");
                                                    }
                                                }

                                                // Both 0xC400 and 0xC405 go to the SDK. Only 0xC400
                                                // is also parsed locally as PPG.
                                                dispatchToSDK(m2m2Packet);
                                                if (SourceType == 0xC400)
                                                    parsePPGPacket(m2m2Packet);

                                                // Both sources can also be forwarded over UDP when
                                                // both general flags are set.
                                                if (is_UDPstreamEnable == true && is_UDPSendM2M2 == true)
                                                {
                                                    m_udp.SendPacketThroughUDP(m2m2Packet, 0, UDPTransferClass.DataFormat.M2M2Packets, UDPTransferClass.ViewHeader.M2M2, NumOfSampleM2M2);
                                                }
                                                break;

                                            // 0xC404 also has a case in the command switch, where
                                            // only command 0x45 is acted on. Frames that pass the
                                            // stream test stop here with a raw save and a
                                            // dispatch.
                                            case 0xC404:
                                                if (is_save_rawdata == true && LogLocal.IsADXL)
                                                {
                                                    Save_Rawdata_Pkts(m2m2Packet, "parsedata");
                                                }

                                                dispatchToSDK(m2m2Packet);
                                                break;

                                            // 0xC6C0 is saved under the ADXL log option, like
                                            // 0xC202 and 0xC404. After that it is only dispatched,
                                            // with no parser and no UDP.
                                            case 0xC6C0:
                                                if (is_save_rawdata == true && LogLocal.IsADXL)
                                                {
                                                    Save_Rawdata_Pkts(m2m2Packet, "parsedata");
                                                }

                                                dispatchToSDK(m2m2Packet);
                                                break;

                                            case 0xC811:
                                                // Both 0xC811 and 0xC813 are saved under the SWO2
                                                // log option. The same option also covers 0xC409
                                                // when WATCH_TYPE is 6.
                                                if (is_save_rawdata == true && LogLocal.IsSWO2)
                                                {
                                                    Save_Rawdata_Pkts(m2m2Packet, "parsedata");
                                                }

                                                // The MD and SWO2 streams go to local parsers, not
                                                // to the SDK.
                                                parseMDPacket(m2m2Packet);
                                                break;

                                            // 0xC813 is not dispatched to the SDK. Within this
                                            // method, parseSWO2Packet is the only consumer of its
                                            // frames.
                                            case 0xC813:
                                                if (is_save_rawdata == true && LogLocal.IsSWO2)
                                                {
                                                    Save_Rawdata_Pkts(m2m2Packet, "parsedata");
                                                }

                                                parseSWO2Packet(m2m2Packet);
                                                break;

                                            // 0xC407 is saved under the BCM log option, then
                                            // dispatched to the SDK and parsed by the BCM parser,
                                            // in that order.
                                            case 0xC407:
                                                if (is_save_rawdata == true && LogLocal.IsBCM)
                                                {
                                                    Save_Rawdata_Pkts(m2m2Packet, "parsedata");
                                                }

                                                dispatchToSDK(m2m2Packet);
                                                parseBCMPacket(m2m2Packet);
                                                break;

                                            // 0xC814 is saved under the BIAAlgo log option and is
                                            // otherwise only dispatched to the SDK.
                                            case 0xC814:
                                                if (is_save_rawdata == true && LogLocal.IsBIAAlgo)
                                                {
                                                    Save_Rawdata_Pkts(m2m2Packet, "parsedata");
                                                }

                                                dispatchToSDK(m2m2Packet);
                                                break;

                                            case 0xC408:
                                                // A WATCH_TYPE of 6 changes how 0xC408 and 0xC409
                                                // are read. For 0xC408, type 6 skips the frame
                                                // completely.
                                                if (6 != WATCH_TYPE)
                                                {
                                                    // The raw save comes before the length test and uses
                                                    // the ADPD log option. For any WATCH_TYPE other than
                                                    // 6, this is the only place where a 0xC408 frame of
                                                    // the wrong length leaves any trace.
                                                    if (is_save_rawdata == true && LogLocal.IsADPD)
                                                    {
                                                        Save_Rawdata_Pkts(m2m2Packet, "parsedata");
                                                    }

                                                    // Only frames whose length byte is exactly 20 are
                                                    // parsed as the SpO2 debug layout. Frames of other
                                                    // lengths are still saved but not parsed.
                                                    if (m2m2Packet[len_index] == 20)
                                                    {
                                                        // to Parse SpO2 DEBUG packet in to Result
                                                        parseSPO2DEBUGPacket(m2m2Packet);
                                                    }
                                                }
                                                break;

                                            case 0xC409:
                                                // With WATCH_TYPE 6, 0xC409 carries RR data.
                                                // Otherwise it carries SpO2 motion data and is never
                                                // saved raw.
                                                if (6 == WATCH_TYPE)
                                                {
                                                    // In the RR case the frame is saved under the SWO2
                                                    // log option. Neither branch of this case dispatches
                                                    // to the SDK or forwards over UDP.
                                                    if (is_save_rawdata == true && LogLocal.IsSWO2)
                                                    {
                                                        Save_Rawdata_Pkts(m2m2Packet, "parsedata");
                                                    }

                                                    parseRRPacket(m2m2Packet);
                                                }
                                                else
                                                {
                                                    parseSPO2MotionPacket(m2m2Packet);
                                                }
                                                break;

                                            // 0xC80D is saved under the SQI log option and then
                                            // dispatched to the SDK, with no local parser.
                                            case 0xC80D:
                                                if (is_save_rawdata == true && LogLocal.IsSQI)
                                                {
                                                    Save_Rawdata_Pkts(m2m2Packet, "parsedata");
                                                }

                                                dispatchToSDK(m2m2Packet);
                                                break;

                                            case 0xC6B0:
                                            case 0xC6B1:
                                                // These sources are saved only when raw saving is
                                                // on. They are not dispatched or parsed.
                                                if (is_save_rawdata == true)
                                                {
                                                    Save_Rawdata_Pkts(m2m2Packet, "parsedata");
                                                }
                                                break;

                                            // Once a stream frame from any unlisted source passes
                                            // the subscription test, it is dropped with no save,
                                            // dispatch or UDP send. The offsets set above are
                                            // still changed, and the TEST-mode flag below can
                                            // still be set.
                                            default:
                                                break;
                                        }
                                    }

                                    // In TEST automation mode, every frame treated as stream data
                                    // marks the simulation as started, even when no stream is
                                    // subscribed.
                                    if (DataClass.AUTOMATION_MODE.TEST == DataClass.UDPStateManager.TEST_MODE)
                                    {
                                        // The flag is set for every frame on the stream path,
                                        // including frames that the switch dropped and frames that
                                        // arrived with no subscription. This method never clears
                                        // it.
                                        DataClass.UDPStateManager.isSimulationStarted = true;
                                    }
                                }
                                else
                                {

                                // The source is already set under the lock above, so recomputing
                                // it here gives the same value.
                                SourceType = (ushort)(((m2m2Packet[src_msb] << 8) & 0xFF00) | (m2m2Packet[src_lsb] & 0xFF));

                                /* Mapping code for source address */
                                switch (SourceType)
                                {
                                // These sources are known and are left with no action in this
                                // switch. Their command byte can still match in the second switch
                                // below.
                                case 0x0000:
                                case 0xC000:
                                case 0xC001:
                                    break;

                                // The multimode (PSM) application: its subscribe, start, stop and
                                // default-DCFG replies signal the waiter here (the others below).
                                case 0xC111:
                                    if (0x0D == m2m2Packet[cmd_index] || 0x05 == m2m2Packet[cmd_index] || 0x07 == m2m2Packet[cmd_index] || 0x33 == m2m2Packet[cmd_index])
                                    {
                                        // These four codes also have cases in the second switch
                                        // below, and each of those cases sets expectedEchoReceived
                                        // again. A 0x0D, 0x05, 0x07 or 0x33 reply from 0xC111
                                        // therefore sets the event twice for one frame.
                                        expectedEchoReceived.Set();
                                    }
                                    break;

                                case 0xD500:
                                    // Command 0x70 from 0xD500 is only saved in TEST mode. It
                                    // never signals a waiter.
                                    if (0x70 == m2m2Packet[cmd_index])
                                    {
                                        // This save uses Save_Rawdata_Pkts, the same writer as the
                                        // stream path, and not the command log. Outside TEST mode
                                        // a 0x70 frame from 0xD500 leaves no record in this
                                        // method.
                                        if (DataClass.AUTOMATION_MODE.TEST == DataClass.UDPStateManager.TEST_MODE)
                                        {
                                            Save_Rawdata_Pkts(m2m2Packet, "parsedata");
                                        }
                                    }
                                    break;

                                // Register and config replies are placed in registerDataQueue
                                // before expectedEchoReceived is set. A waiter woken by the event
                                // can then dequeue the reply straight away.
                                case 0xC80A:
                                    switch (m2m2Packet[cmd_index])
                                    {
                                        case 0x98:
                                            // DCB commands 0x98, 0x9A and 0x9C are passed to
                                            // DCB_Parser, which receives only the command code and
                                            // not the packet.
                                            DCB_Parser(0x98);
                                            break;
                                        case 0x9A:
                                            DCB_Parser(0x9A);
                                            break;
                                        case 0x9C:
                                            DCB_Parser(0x9C);
                                            break;

                                        case 0x17:
                                            try
                                            {
                                                // The SDK gets the same array that is then put on
                                                // registerDataQueue. Both hold a reference to this
                                                // frame's buff, which the next frame does not
                                                // overwrite because a new array is allocated for
                                                // each frame.
                                                dispatchToSDK(m2m2Packet);

                                                registerDataQueue.Enqueue(m2m2Packet);

                                                Print_Command_Pkts(m2m2Packet, "LT_LCFG_READ_RESP");

                                                // When the enqueue throws, the catch skips this Set.
                                                // The waiter then gets no signal for this reply.
                                                expectedEchoReceived.Set();
                                            }

                                            catch (Exception e)
                                            {
                                                Console.WriteLine("exception in enqueue = " + e);
                                            }


                                            // The command log write sits outside the try. The
                                            // reply is therefore saved even when dispatching,
                                            // queuing, printing or signalling threw, and the log
                                            // can show a reply that no waiter was woken for.
                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX::", "LT_LCFG_READ_RESP");
                                            }
                                            break;

                                        // The write reply takes the same steps as the read reply
                                        // above, dispatch, enqueue, print and then signal, with
                                        // its own print and log labels.
                                        case 0x19:
                                            try
                                            {
                                                dispatchToSDK(m2m2Packet);

                                                registerDataQueue.Enqueue(m2m2Packet);

                                                Print_Command_Pkts(m2m2Packet, "LT_LCFG_WRITE_RESP");

                                                expectedEchoReceived.Set();
                                            }

                                            catch (Exception e)
                                            {
                                                Console.WriteLine("exception in enqueue = " + e);
                                            }


                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX::", "LT_LCFG_WRITE_RESP");
                                            }
                                            break;

                                        case 0x47:
                                            try
                                            {
                                            // Only in multi-view is this reply also sent to the
                                            // SDK. The queue and the signal are used in both
                                            // modes.
                                            if (true == this.isMultiView)
                                            {
                                                //To Handle multi-view command    
                                                dispatchToSDK(m2m2Packet);
                                            }

                                                registerDataQueue.Enqueue(m2m2Packet);

                                                Print_Command_Pkts(m2m2Packet, "LT_CH2_CAP_READ_RESP");

                                                expectedEchoReceived.Set();
                                            }

                                            catch (Exception e)
                                            {
                                                Console.WriteLine("exception in enqueue = " + e);
                                            }


                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX::", "LT_CH2_CAP_READ_RESP");
                                            }
                                            break;

                                    }
                                    break;

                                // 0xC80F accepts a DCB status reply, the three DCB parser codes,
                                // and the USER0 read, write, get-state and set-state replies.
                                // Unlisted commands from this source can only be acted on by the
                                // second switch.
                                case 0xC80F:
                                    switch (m2m2Packet[cmd_index])
                                    {
                                        case 0x9E:
                                            try
                                            {
                                                // The DCB status reply goes to DCBDataQueue, not
                                                // registerDataQueue. A waiter must read the queue
                                                // that matches the command.
                                                DCBDataQueue.Enqueue(m2m2Packet);

                                                // Unlike most cases here, the command log write for
                                                // this reply is inside the try and comes before the
                                                // signal. An exception while enqueuing skips both
                                                // the log entry and the Set.
                                                if (is_save_enabled == true)
                                                {
                                                    Save_Command_Pkts(m2m2Packet, "RX::", "DCB_COMMAND_STATUS_RESP");
                                                }
                                                Print_Command_Pkts(m2m2Packet, "DCB_COMMAND_STATUS_RESP");
                                                expectedEchoReceived.Set();
                                            }
                                            catch (Exception e)
                                            {
                                                Console.WriteLine("exception in DCB_COMMAND_STATUS_RESP enqueue = " + e);
                                            }
                                            break;

                                        case 0x98:
                                            DCB_Parser(0x98);
                                            break;
                                        case 0x9A:
                                            DCB_Parser(0x9A);
                                            break;
                                        case 0x9C:
                                            DCB_Parser(0x9C);
                                            break;

                                        // The USER0 read and write replies mirror the 0xC80A
                                        // handling: SDK dispatch, registerDataQueue, print, then
                                        // signal. The command log write again sits outside the
                                        // try.
                                        case 0x17:
                                            try
                                            {
                                            dispatchToSDK(m2m2Packet);

                                            registerDataQueue.Enqueue(m2m2Packet);

                                                Print_Command_Pkts(m2m2Packet, "USER0_LCFG_READ_RESP");

                                                expectedEchoReceived.Set();
                                            }

                                            catch (Exception e)
                                            {
                                                Console.WriteLine("exception in enqueue = " + e);
                                            }


                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX::", "USER0_LCFG_READ_RESP");
                                            }
                                            break;

                                        case 0x19:
                                            try
                                            {
                                                dispatchToSDK(m2m2Packet);
                                                registerDataQueue.Enqueue(m2m2Packet);

                                                Print_Command_Pkts(m2m2Packet, "USER0_LCFG_WRITE_RESP");

                                                expectedEchoReceived.Set();
                                            }

                                            catch (Exception e)
                                            {
                                                Console.WriteLine("exception in enqueue = " + e);
                                            }


                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX::", "USER0_LCFG_WRITE_RESP");
                                            }
                                            break;

                                        case 0x45:
                                            try
                                            {
                                                // The get-state reply is queued for the waiter and
                                                // parsed below, but unlike the LCFG replies it is
                                                // never sent to the SDK.
                                                registerDataQueue.Enqueue(m2m2Packet);

                                                Print_Command_Pkts(m2m2Packet, "USER0_CONFIG_GET_STATE_RESP");

                                                // The state reply is parsed before the waiter is
                                                // signalled, so the parsed state is ready when the
                                                // waiter resumes.
                                                Parse_LT_User0_Config_App_State_Resp(m2m2Packet);

                                                expectedEchoReceived.Set();
                                            }

                                            catch (Exception e)
                                            {
                                                Console.WriteLine("exception in enqueue = " + e);
                                            }


                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX::", "USER0_CONFIG_GET_STATE_RESP");
                                            }
                                            break;

                                        // The set-state reply is queued and signalled, with no
                                        // parse and no SDK dispatch. The caller reads the status
                                        // from the queued frame.
                                        case 0x43:
                                            try
                                            {
                                                registerDataQueue.Enqueue(m2m2Packet);

                                                Print_Command_Pkts(m2m2Packet, "USER0_CONFIG_SET_STATE_RESP");

                                                expectedEchoReceived.Set();
                                            }

                                            catch (Exception e)
                                            {
                                                Console.WriteLine("exception in enqueue = " + e);
                                            }


                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX::", "USER0_CONFIG_SET_STATE_RESP");
                                            }
                                            break;
                                    }

                                    break;

                                // This source has many commands. Each reply goes to a separate
                                // queue (adpdInfo, calibrationInfo, DCB, EFUSE, TestCommand or
                                // register) that its caller reads after the signal.
                                case 0xC110:
                                    switch (m2m2Packet[cmd_index])
                                    {
                                        case 0x67:
                                        case 0x68:
                                            // The pause and unpause replies only signal the
                                            // waiter. Nothing is queued for them.
                                            expectedEchoReceived.Set();

                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX::", "PAUSE/UNPAUSE_RESP");
                                            }
                                            Print_Command_Pkts(m2m2Packet, "COOLIDGE PAUSE OR UNPAUSE RESP");
                                            break;

                                        // The load-config reply is sent to the SDK and signalled.
                                        // Nothing is queued for it, so a waiter learns only that a
                                        // reply arrived, not what it contained.
                                        case 0x43:
                                            dispatchToSDK(m2m2Packet);
                                            expectedEchoReceived.Set();

                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX::", "LOAD_CONFIG_RESP");
                                            }
                                            Print_Command_Pkts(m2m2Packet, "LOAD_CONFIG_RESP");
                                            break;

                                        case 0x69:
                                        case 0x6A:
                                            // Here the signal is set before the enqueue. A waiter
                                            // that reads the queue straight after waking could
                                            // find it empty for a moment.
                                            expectedEchoReceived.Set();

                                            adpdInfoQueue.Enqueue(m2m2Packet);

                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX::", "GET_SENSOR_COMMUNICATION_TYPE_RESP");
                                            }
                                            Print_Command_Pkts(m2m2Packet, "GET_SENSOR_COMMUNICATION_TYPE");
                                            break;

                                        // The calibration reply goes to calibrationInfoQueue
                                        // before the signal. This is the reverse of the 0x69 and
                                        // 0x6A order just above, so a waiter woken for it finds
                                        // the frame already queued.
                                        case 0x45:
                                            dispatchToSDK(m2m2Packet);
                                            calibrationInfoQueue.Enqueue(m2m2Packet);
                                            expectedEchoReceived.Set();

                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX::", "CLK_CALIB_RESP");
                                            }
                                            Print_Command_Pkts(m2m2Packet, "CLK_CALIB_RESP");
                                            break;

                                        // 0x2D is also matched by the second switch after this
                                        // one. That case signals again and passes the same frame
                                        // to psmHandler_Inst.ParseClockCalibResp, so the reply is
                                        // both queued here and parsed there.
                                        case 0x2D:
                                            calibrationInfoQueue.Enqueue(m2m2Packet);
                                            expectedEchoReceived.Set();
                                            Print_Command_Pkts(m2m2Packet, "ADPD_CLK_CALIB_RESP");
                                            break;

                                        // SourceType is a ushort joined to a string, so the
                                        // console shows it in decimal. Example: 0xC110 is printed
                                        // as 49424.
                                        case 0x47:
                                            Console.WriteLine("Response get Coolidge " + SourceType);
                                            dispatchToSDK(m2m2Packet);
                                            expectedEchoReceived.Set();

                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX::", "SLOTMODE_RESP");
                                            }
                                            Print_Command_Pkts(m2m2Packet, "SLOTMODE_RESP");
                                            break;

                                        // The register-write reply is dispatched, logged, printed
                                        // and then signalled. Nothing is queued, unlike the
                                        // register-read reply below, which puts the frame on
                                        // registerDataQueue for the caller.
                                        case 0x24:
                                            try
                                            {
                                                dispatchToSDK(m2m2Packet);

                                                if (is_save_enabled == true)
                                                {
                                                    Save_Command_Pkts(m2m2Packet, "RX::", "REG_WRITE_RESP");
                                                }

                                                Print_Command_Pkts(m2m2Packet, "REG_WRITE_RESP");
                                                expectedEchoReceived.Set();
                                            }
                                            catch (Exception e)
                                            {
                                                Console.WriteLine("exception in enqueue = " + e);
                                            }
                                            break;

                                        // In this case the reply is queued and signalled before
                                        // the SDK dispatch. A woken waiter may therefore run
                                        // before the SDK has seen the same frame.
                                        case 0x22:
                                            try
                                            {
                                                if (is_save_enabled == true)
                                                {
                                                    Save_Command_Pkts(m2m2Packet, "RX::", "REG_READ_RESP");
                                                }

                                                Print_Command_Pkts(m2m2Packet, "REG_READ_RESP");
                                                registerDataQueue.Enqueue(m2m2Packet);
                                                expectedEchoReceived.Set();

                                                dispatchToSDK(m2m2Packet);
                                            }
                                            catch (Exception e)
                                            {
                                                Console.WriteLine("exception in enqueue = " + e);
                                            }
                                            break;

                                        // Nothing is queued for this reply. The SDK gets it only
                                        // in multi-view, and the waiter gets only the signal.
                                        case 0x83:
                                            try
                                            {
                                                if (true == this.isMultiView)
                                                {
                                                    //To Handle multi-view command    
                                                    dispatchToSDK(m2m2Packet);
                                                }

                                                Print_Command_Pkts(m2m2Packet, "SET_UC_HR_ENABLE_RESP");

                                                expectedEchoReceived.Set();
                                            }

                                            catch (Exception e)
                                            {
                                                Console.WriteLine("exception in SET_UC_HR_ENABLE_RESP enqueue = " + e);
                                            }
                                            break;

                                        case 0x85:
                                            try
                                            {
                                                // This test is the reverse of the others: the SDK
                                                // gets this reply only when not in multi-view.
                                                if (false == this.isMultiView)
                                                {
                                                    dispatchToSDK(m2m2Packet);
                                                }

                                                Print_Command_Pkts(m2m2Packet, "SET_SATURATION_ENABLE_RESP");

                                                expectedEchoReceived.Set();
                                            }

                                            catch (Exception e)
                                            {
                                                Console.WriteLine("exception in SET_SATURATION_ENABLE_RESP enqueue = " + e);
                                            }
                                            break;

                                        case 0x98:
                                            DCB_Parser(0x98);
                                            break;
                                        case 0x9A:
                                            DCB_Parser(0x9A);
                                            break;
                                        case 0x9C:
                                            DCB_Parser(0x9C);
                                            break;

                                        // The AGC status reply goes to DCBDataQueue, the same
                                        // queue used for DCB status, DCB set and power-on replies.
                                        // A caller reading that queue can receive any of these
                                        // kinds of frame, and the command byte tells them apart.
                                        case 0x7D:
                                            try
                                            {
                                                if (true == this.isMultiView)
                                                {
                                                    //To Handle multi-view command    
                                                    dispatchToSDK(m2m2Packet);
                                                }

                                                DCBDataQueue.Enqueue(m2m2Packet);

                                                if (is_save_enabled == true)
                                                {
                                                    Save_Command_Pkts(m2m2Packet, "RX::", "GET_AGC_STATUS_RESP");
                                                }
                                                Print_Command_Pkts(m2m2Packet, "GET_AGC_STATUS_RESP");
                                                expectedEchoReceived.Set();
                                            }
                                            catch (Exception e)
                                            {
                                                Console.WriteLine("exception in GET_AGC_STATUS_RESP enqueue = " + e);
                                            }
                                            break;

                                        // The set-AGC reply follows the same steps and uses the
                                        // same queue as the status reply above, with its own
                                        // labels.
                                        case 0x77:
                                            try
                                            {
                                                if (true == this.isMultiView)
                                                {
                                                    //To Handle multi-view command    
                                                    dispatchToSDK(m2m2Packet);
                                                }

                                                DCBDataQueue.Enqueue(m2m2Packet);

                                                if (is_save_enabled == true)
                                                {
                                                    Save_Command_Pkts(m2m2Packet, "RX::", "SET_AGC_RESP");
                                                }
                                                Print_Command_Pkts(m2m2Packet, "SET_AGC_RESP");
                                                expectedEchoReceived.Set();
                                            }
                                            catch (Exception e)
                                            {
                                                Console.WriteLine("exception in SET_AGC_RESP enqueue = " + e);
                                            }

                                            break;

                                        // The signal is set before the enqueue here as well, as
                                        // for 0x69 and 0x6A. Both test-counter codes share
                                        // adpdInfoQueue with the sensor communication type
                                        // replies.
                                        case 0x4C:
                                        case 0x4D:

                                            expectedEchoReceived.Set();

                                            //To store Test_ctr response in priority queue
                                            adpdInfoQueue.Enqueue(m2m2Packet);

                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX::", "GET_TEST_CTR");
                                            }
                                            Print_Command_Pkts(m2m2Packet, "GET_TEST_CTR");
                                            break;

                                        // Both float-mode codes go to calibrationInfoQueue after
                                        // the signal. They are also echoed to the console in
                                        // addition to the packet print.
                                        case 0x4E:
                                        case 0x4F:

                                            expectedEchoReceived.Set();

                                            calibrationInfoQueue.Enqueue(m2m2Packet);

                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX::", "FLOATMODE_CFG_RESP");
                                            }

                                            Print_Command_Pkts(m2m2Packet, "FLOATMODE_CFG_RESP");

                                            Console.WriteLine("FLOATMODE_CFG_RESP");

                                            break;

                                        // The zero-DC-offset codes share calibrationInfoQueue with
                                        // the clock calibration and float-mode replies. A caller
                                        // can tell them apart only by the command byte of the
                                        // dequeued frame.
                                        case 0x4B:
                                        case 0x60:

                                            expectedEchoReceived.Set();

                                            calibrationInfoQueue.Enqueue(m2m2Packet);

                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX::", "Zero_DC_offset_RESP");
                                            }

                                            Print_Command_Pkts(m2m2Packet, "Zero_DC_offset_RESP");

                                            Console.WriteLine("Zero_DC_offset_RESP");

                                            break;

                                        // The EFUSE reply has its own queue,
                                        // EFUSE_EEPROM_DataQueue. It is not written to the command
                                        // log, whatever is_save_enabled holds.
                                        case 0x71:

                                            expectedEchoReceived.Set();
                                            EFUSE_EEPROM_DataQueue.Enqueue(m2m2Packet);

                                            Print_Command_Pkts(m2m2Packet, "EFUSE_EEPROM_READ_RESP");

                                            Console.WriteLine("EFUSE_EEPROM_READ_RESP");

                                            break;

                                        case 0x61:
                                        case 0x62:

                                            expectedEchoReceived.Set();

                                        //To store self test response in priority queue
                                            TestCommand_Queue.Enqueue(m2m2Packet);

                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX::", "TestCommandA RESP");
                                            }

                                            Print_Command_Pkts(m2m2Packet, "TestCommandA RESP");

                                            Console.WriteLine("TestCommandA RESP");

                                            break;
                                        // All three test reply pairs, 0x61/0x62, 0x63/0x64 and
                                        // 0x65/0x66, go to TestCommand_Queue. The command byte of
                                        // a dequeued frame tells which test it answers.
                                        case 0x63:
                                        case 0x64:

                                            expectedEchoReceived.Set();
                                            TestCommand_Queue.Enqueue(m2m2Packet);
                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX::", "TestCommandB RESP");
                                            }


                                            Print_Command_Pkts(m2m2Packet, "TestCommandB RESP");
                                            Console.WriteLine("TestCommandB RESP");


                                            break;

                                        case 0x65:
                                        case 0x66:

                                            expectedEchoReceived.Set();

                                            //To store bist test response in priority queue
                                            TestCommand_Queue.Enqueue(m2m2Packet);

                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX::", "TestCommandC RESP");
                                            }

                                            Print_Command_Pkts(m2m2Packet, "TestCommandC RESP");

                                            Console.WriteLine("TestCommandC RESP");

                                            break;

                                        case 0x49:
                                            // In TEST mode the get-slot reply is parsed and saved
                                            // locally instead of going to the SDK. It is also
                                            // queued in both TestCommand_Queue and
                                            // lst_getSlotInfoQueue.
                                            if (Analog.DataClass.AUTOMATION_MODE.TEST == Analog.DataClass.UDPStateManager.TEST_MODE)
                                            {
                                                getSlot_Parse(m2m2Packet);
                                                Save_Rawdata_Pkts(m2m2Packet, "parsedata");
                                            }
                                            else
                                            {
                                                dispatchToSDK(m2m2Packet);
                                            }
                                            // The TestCommand_Queue entry is made in both modes,
                                            // after either the TEST-mode parse or the SDK
                                            // dispatch.
                                            TestCommand_Queue.Enqueue(m2m2Packet);

                                            // lst_getSlotInfoQueue is a list, so replies build up
                                            // in it until someone clears it.
                                            lst_getSlotInfoQueue.Add(m2m2Packet);

                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX::", "GET_SLOT_RESP");
                                            }
                                            Print_Command_Pkts(m2m2Packet, "Coolidge_GetSlot_RESP");
                                            expectedEchoReceived.Set();

                                            break;

                                        // The set-slot-power reply is queued before the signal and
                                        // is not sent to the SDK in any mode.
                                        case 0x6B:
                                        case 0x6C:
                                            TestCommand_Queue.Enqueue(m2m2Packet);
                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX::", "SET_SLOT_POWER_RESP");
                                            }

                                            Print_Command_Pkts(m2m2Packet, "SET_SLOT_POWER_RESP");
                                            expectedEchoReceived.Set();
                                            break;
                                        case 0x6F:
                                            TestCommand_Queue.Enqueue(m2m2Packet);
                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX::", "GET_SLOT_POWER_RESP");
                                             }
                                            Print_Command_Pkts(m2m2Packet, "GET_SLOT_POWER_RESP");
                                            // The slot power reply is parsed here as well as being
                                            // queued. 0x6D below parses it only in TEST mode.
                                            Get_Slot_Power_Pkts(m2m2Packet);
                                            expectedEchoReceived.Set();
                                            break;

                                        // Nothing is queued for this reply. The waiter gets only
                                        // the signal, and the local parse and raw save happen only
                                        // in TEST mode.
                                        case 0x6D:

                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX::", "GET_SLOT_POWER_RESP");
                                            }
                                            Print_Command_Pkts(m2m2Packet, "GET_SLOT_POWER_RESP");
                                            if (Analog.DataClass.AUTOMATION_MODE.TEST == Analog.DataClass.UDPStateManager.TEST_MODE)
                                            {
                                                Get_Slot_Power_Pkts(m2m2Packet);
                                                Save_Rawdata_Pkts(m2m2Packet, "parsedata");
                                            }
                                            else
                                            {
                                                dispatchToSDK(m2m2Packet);
                                            }

                                            expectedEchoReceived.Set();

                                            break;

                                        // The LCFG write reply from 0xC110 is queued to
                                        // registerDataQueue and signalled in every mode. Only the
                                        // SDK dispatch depends on multi-view.
                                        case 0x19:
                                            if (true == this.isMultiView)
                                            {
                                                //To Handle multi-view command    
                                                dispatchToSDK(m2m2Packet);
                                            }

                                            registerDataQueue.Enqueue(m2m2Packet);

                                            Print_Command_Pkts(m2m2Packet, "LCFG_ECG_RESP");

                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX::", "CMD_STREAM_WRITE_LCFG_RESP");
                                            }
                                            expectedEchoReceived.Set();
                                            break;

                                        default:
                                            // Any other command from this source is logged and not
                                            // signalled. A waiter for such a command would time
                                            // out.
                                            Console.WriteLine("Default case occured");
                                            break;

                                    }
                                    break;

                                case 0xC101:
                                case 0xC102:
                                case 0xC103:
                                case 0xC80B:
                                    // The reply handling for these three sources and 0xC80B is the
                                    // same. Unlike 0xC110, each command here has exactly one code.
                                    switch (m2m2Packet[cmd_index])
                                    {
                                        // The load-config reply is signalled before the command
                                        // log write and the print. The log entry can therefore be
                                        // written after the waiter has already resumed.
                                        case 0x43:
                                            dispatchToSDK(m2m2Packet);

                                            expectedEchoReceived.Set();

                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX::", "CMD_LOAD_CONFIG_RESP");
                                            }

                                            Print_Command_Pkts(m2m2Packet, "LOAD_CONFIG_RESP");

                                            break;

                                        // The clock calibration reply is dispatched and logged
                                        // before it is queued and signalled. A woken waiter finds
                                        // it on calibrationInfoQueue.
                                        case 0x45:
                                            dispatchToSDK(m2m2Packet);

                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX::", "CMD_CLK_CALIB_RESP");
                                            }

                                            calibrationInfoQueue.Enqueue(m2m2Packet);

                                            expectedEchoReceived.Set();

                                            Print_Command_Pkts(m2m2Packet, "CLK_CALIB_RESP");

                                            break;

                                        // For these sources, the slot-mode reply signals the
                                        // waiter but is not dispatched to the SDK.
                                        case 0x47:

                                            expectedEchoReceived.Set();

                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX::", "CMD_SLOTMODE_RESP");
                                            }

                                            Print_Command_Pkts(m2m2Packet, "SLOTMODE_RESP");

                                            break;

                                        // Register-write replies from these sources match the
                                        // 0xC110 handling, with CMD_ prefixed log labels. They are
                                        // dispatched, logged, printed and signalled, and nothing
                                        // is queued.
                                        case 0x24:

                                            try
                                            {
                                                dispatchToSDK(m2m2Packet);
                                                
                                                if (is_save_enabled == true)
                                                {
                                                    Save_Command_Pkts(m2m2Packet, "RX::", "CMD_REG_WRITE_RESP");
                                                }

                                                Print_Command_Pkts(m2m2Packet, "REG_WRITE_RESP");
                                                expectedEchoReceived.Set();
                                            }
                                            catch (Exception e)
                                            {
                                                Console.WriteLine("exception in enqueue = " + e);
                                            }
                                            break;

                                        // As for 0xC110, the register-read reply is queued and
                                        // signalled before the SDK dispatch.
                                        case 0x22:

                                            try
                                            {

                                            if (is_save_enabled == true)
                                                {
                                                    Save_Command_Pkts(m2m2Packet, "RX::", "CMD_REG_READ_RESP");
                                                }

                                                Print_Command_Pkts(m2m2Packet, "REG_READ_RESP");
                                                registerDataQueue.Enqueue(m2m2Packet);
                                                expectedEchoReceived.Set();

                                                dispatchToSDK(m2m2Packet);
                                        }

                                            catch (Exception e)
                                            {
                                                Console.WriteLine("exception in enqueue = " + e);
                                            }
                                            break;

                                        case 0x98:
                                            DCB_Parser(0x98);
                                            break;
                                        case 0x9A:
                                            DCB_Parser(0x9A);
                                            break;
                                        case 0x9C:
                                            DCB_Parser(0x9C);
                                            break;

                                        // Only 0x4C is handled for the test counter here. A 0x4D
                                        // reply from these sources has no case in either switch,
                                        // so it is neither queued nor signalled unless its length
                                        // byte matches the version test at the end.
                                        case 0x4C:
                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX::", "CMD_GET_TEST_CTR_RESP");
                                            }
                                            adpdInfoQueue.Enqueue(m2m2Packet);
                                            Print_Command_Pkts(m2m2Packet, "GET TEST CTR");
                                            expectedEchoReceived.Set();
                                            break;

                                        // Only 0x4E is handled for float mode here. A 0x4F reply
                                        // from these sources gets no queue entry and no signal
                                        // from either switch.
                                        case 0x4E:
                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX::", "FLOATMODE_CFG_RESP");
                                            }

                                            calibrationInfoQueue.Enqueue(m2m2Packet);

                                            Print_Command_Pkts(m2m2Packet, "FLOATMODE_CFG_RESP");

                                            Console.WriteLine("FLOATMODE_CFG_RESP");
                                            expectedEchoReceived.Set();
                                            break;
                                        case 0x60:
                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX::", "Zero_DC_offset_RESP");
                                            }
                                            calibrationInfoQueue.Enqueue(m2m2Packet);
                                            Print_Command_Pkts(m2m2Packet, "Zero_DC_offset_RESP");
                                            Console.WriteLine("Zero_DC_offset_RESP");
                                            expectedEchoReceived.Set();
                                            break;
                                        // The EFUSE reply is queued before the signal here, the
                                        // reverse of the 0xC110 order, so the frame is waiting
                                        // when the caller wakes.
                                        case 0x71:
                                            EFUSE_EEPROM_DataQueue.Enqueue(m2m2Packet);
                                            Print_Command_Pkts(m2m2Packet, "EFUSE_EEPROM_READ_RESP");
                                            Console.WriteLine("EFUSE_EEPROM_READ_RESP");
                                            expectedEchoReceived.Set();
                                            break;
                                        // For these sources, only the even code of each test pair,
                                        // 0x62, 0x64 and 0x66, is handled. The odd codes have no
                                        // case in either switch.
                                        case 0x62:
                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX::", "TestCommandA RESP");
                                            }
                                            TestCommand_Queue.Enqueue(m2m2Packet);
                                            Print_Command_Pkts(m2m2Packet, "TestCommandA RESP");
                                            Console.WriteLine("TestCommandA RESP");
                                            expectedEchoReceived.Set();
                                            break;
                                        case 0x64:
                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX::", "TEST_COMMAND_B_RESP");
                                            }
                                            TestCommand_Queue.Enqueue(m2m2Packet);
                                            Print_Command_Pkts(m2m2Packet, "TestCommandB RESP");
                                            Console.WriteLine("TestCommandB RESP");
                                            expectedEchoReceived.Set();
                                            break;
                                        case 0x66:
                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX::", "TestCommandC RESP");
                                            }
                                            TestCommand_Queue.Enqueue(m2m2Packet);
                                            Print_Command_Pkts(m2m2Packet, "TestCommandC RESP");
                                            Console.WriteLine("TestCommandC RESP");
                                            expectedEchoReceived.Set();
                                            break;
                                        // The get-slot reply from these sources is queued only to
                                        // TestCommand_Queue. lst_getSlotInfoQueue is not updated,
                                        // nothing is parsed and nothing goes to the SDK.
                                        case 0x49:
                                            TestCommand_Queue.Enqueue(m2m2Packet);
                                            Print_Command_Pkts(m2m2Packet, "Coolidge_GetSlot RESP");
                                            Console.WriteLine("Coolidge_GetSlot RESP");
                                            expectedEchoReceived.Set();
                                            break;

                                        // Only 0x6A is handled for the sensor communication type
                                        // here. A 0x69 reply from these sources gets no queue
                                        // entry or signal from either switch.
                                        case 0x6A:
                                            adpdInfoQueue.Enqueue(m2m2Packet);

                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX::", "GET_SENSOR_COMMUNICATION_TYPE_RESP");
                                            }
                                            Print_Command_Pkts(m2m2Packet, "GET_SENSOR_COMMUNICATION_TYPE");
                                            expectedEchoReceived.Set();
                                            break;
                                    }
                                    break;

                                case 0xC201:
                                case 0xC202:
                                case 0xC300:
                                // These commands are shared by 0xC201, 0xC202 and 0xC300. Stream
                                // data from 0xC201 and 0xC202 was already routed by the stream
                                // branch, so only their command replies arrive here.
                                switch (m2m2Packet[cmd_index])
                                {
                                    // The read and write LCFG replies from these three sources
                                    // share one log label. Both are dispatched and queued to
                                    // registerDataQueue before the signal.
                                    case 0x17:
                                        dispatchToSDK(m2m2Packet);
                                        registerDataQueue.Enqueue(m2m2Packet);

                                        if (is_save_enabled == true)
                                        {
                                            Save_Command_Pkts(m2m2Packet, "RX::", "CMD_LCFG_RESP");
                                        }
                                        Print_Command_Pkts(m2m2Packet, "CMD_LCFG_RESP");
                                            expectedEchoReceived.Set();
                                        break;
                                    case 0x19:
                                        dispatchToSDK(m2m2Packet);
                                        registerDataQueue.Enqueue(m2m2Packet);

                                        if (is_save_enabled == true)
                                        {
                                            Save_Command_Pkts(m2m2Packet, "RX::", "CMD_LCFG_RESP");
                                        }
                                        Print_Command_Pkts(m2m2Packet, "CMD_LCFG_RESP");
                                            expectedEchoReceived.Set();
                                        break;

                                    // The counter reply is queued to adpdInfoQueue and signalled.
                                    // It is not sent to the SDK.
                                    case 0x4D:

                                        adpdInfoQueue.Enqueue(m2m2Packet);
                                        if (is_save_enabled == true)
                                        {
                                            Save_Command_Pkts(m2m2Packet, "RX::", "GET_CTR_RESP");
                                        }
                                        Print_Command_Pkts(m2m2Packet, "GET_CTR_RESP");
                                            expectedEchoReceived.Set();
                                        break;
                                    case 0x4F:
                                        adpdInfoQueue.Enqueue(m2m2Packet);
                                        if (is_save_enabled == true)
                                        {
                                            Save_Command_Pkts(m2m2Packet, "RX::", "GET_METRICS_RESP");
                                        }
                                        Print_Command_Pkts(m2m2Packet, "GET_METRICS_RESP");
                                            expectedEchoReceived.Set();
                                        break;

                                    // This 0x15 reply is only dispatched and signalled. The 0x15
                                    // replies from 0xC301, 0xC302, 0xC306 and 0xC307 are also
                                    // queued to DCBDataQueue.
                                    case 0x15:
                                        dispatchToSDK(m2m2Packet);
                                            expectedEchoReceived.Set();
                                        if (is_save_enabled == true)
                                        {
                                            Save_Command_Pkts(m2m2Packet, "RX::", "SET_LCFG_RESP");
                                        }
                                        Print_Command_Pkts(m2m2Packet, "SET_LCFG_RESP");
                                        break;
                                    // The state info reply from these sources goes to
                                    // adpdInfoQueue. The 0x45 state reply from 0xC80F goes to
                                    // registerDataQueue instead.
                                    case 0x45:
                                        if (is_save_enabled == true)
                                        {
                                            Save_Command_Pkts(m2m2Packet, "RX::", "GET_STATE_INFO_RESP");
                                        }
                                        adpdInfoQueue.Enqueue(m2m2Packet);
                                        Print_Command_Pkts(m2m2Packet, "GET_STATE_INFO_RESP");
                                            expectedEchoReceived.Set();
                                        break;
                                    case 0x98:
                                        DCB_Parser(0x98);
                                        break;
                                    case 0x9A:
                                        DCB_Parser(0x9A);
                                        break;
                                    case 0x9C:
                                        DCB_Parser(0x9C);
                                        break;
                                    }

                                    break;

                                // Only three command codes from 0xC104 are handled. None of them
                                // is sent to the SDK.
                                case 0xC104:
                                switch (m2m2Packet[cmd_index])
                                {
                                    case 0x47:

                                        // The set-frequency reply only signals. The get-frequency
                                        // reply below also queues the frame to registerDataQueue.
                                        Print_Command_Pkts(m2m2Packet, "BCM RESP");
                                        expectedEchoReceived.Set();

                                        if (is_save_enabled == true)
                                        {
                                            Save_Command_Pkts(m2m2Packet, "RX::", "AD5940_COMMAND_SET_WG_FREQ_RESP");
                                        }

                                        break;

                                        case 0x2E:

                                        Print_Command_Pkts(m2m2Packet, "BCM RESP");
                                        registerDataQueue.Enqueue(m2m2Packet);
                                        expectedEchoReceived.Set();

                                        if (is_save_enabled == true)
                                        {
                                            Save_Command_Pkts(m2m2Packet, "RX::", "AD5940_COMMAND_GEY_WG_FREQ_RESP");
                                        }

                                        break;

                                        // The AD5940 register reply only prints and signals. The
                                        // caller receives no frame through a queue.
                                        case 0x30:

                                        Print_Command_Pkts(m2m2Packet, "AD5940 RESP");
                                        expectedEchoReceived.Set();

                                        if (is_save_enabled == true)
                                        {
                                            Save_Command_Pkts(m2m2Packet, "RX::", "AD5940_REG_RESP");
                                        }
                                        break;
                                }
                                break;

                                // 0xC301 handles read and write LCFG replies, a DCB set reply and
                                // the DCB parser codes, and ignores four request codes.
                                case 0xC301:
                                switch (m2m2Packet[cmd_index])
                                {
                                    // The read reply is always dispatched to the SDK. The write
                                    // reply below is dispatched only in multi-view.
                                    case 0x17:

                                        dispatchToSDK(m2m2Packet);
                                        registerDataQueue.Enqueue(m2m2Packet);

                                        Print_Command_Pkts(m2m2Packet, "LCFG_ECG_RESP");

                                        if (is_save_enabled == true)
                                        {
                                            Save_Command_Pkts(m2m2Packet, "RX::", "CMD_STREAM_WRITE_LCFG_RESP");
                                        }
                                        expectedEchoReceived.Set();
                                        break;

                                    case 0x19:
                                        if (true == this.isMultiView)
                                        {
                                            //To Handle multi-view command    
                                            dispatchToSDK(m2m2Packet);
                                        }

                                        registerDataQueue.Enqueue(m2m2Packet);

                                        Print_Command_Pkts(m2m2Packet, "LCFG_ECG_RESP");

                                        if (is_save_enabled == true)
                                        {
                                            Save_Command_Pkts(m2m2Packet, "RX::", "CMD_STREAM_WRITE_LCFG_RESP");
                                        }
                                        expectedEchoReceived.Set();
                                        break;

                                    // The DCB set reply is queued to DCBDataQueue and signalled in
                                    // every mode. The SDK gets it only in multi-view.
                                    case 0x15:
                                        if (true == this.isMultiView)
                                        {
                                            //To Handle multi-view command    
                                            dispatchToSDK(m2m2Packet);
                                        }

                                        DCBDataQueue.Enqueue(m2m2Packet);
                                        Print_Command_Pkts(m2m2Packet, "SET_DCB_LCFG_RESP");
                                        expectedEchoReceived.Set();
                                        break;

                                    case 0x98:
                                        DCB_Parser(0x98);
                                        break;
                                    case 0x9A:
                                        DCB_Parser(0x9A);
                                        break;
                                    case 0x9C:
                                        DCB_Parser(0x9C);
                                        break;

                                    // These command codes are the request codes and are ignored
                                    // when they arrive.
                                    case 0x16:
                                        break;
                                    case 0x18:
                                        break;
                                    case 0x99:
                                        break;
                                    case 0x9B:
                                        break;
                                }
                                break;

                                // 0xC302 has many register and config replies. Most of them queue
                                // to registerDataQueue inside a try and write the command log
                                // outside it, so the log entry survives a failed enqueue.
                                case 0xC302:
                                switch (m2m2Packet[cmd_index])
                                {
                                    // This source's 0x43 reply is queued to registerDataQueue. The
                                    // 0x43 replies from 0xC110 and 0xC101 are only dispatched and
                                    // signalled.
                                    case 0x43:
                                        try
                                        {
                                            if (true == this.isMultiView)
                                            {
                                                //To Handle multi-view command    
                                                dispatchToSDK(m2m2Packet);
                                            }

                                            registerDataQueue.Enqueue(m2m2Packet);

                                            Print_Command_Pkts(m2m2Packet, "REG_LOAD_RESP");
                                            expectedEchoReceived.Set();
                                        }

                                        catch (Exception e)
                                        {
                                            Console.WriteLine("exception in enqueue = " + e);
                                        }

                                        if (is_save_enabled == true)
                                        {
                                            Save_Command_Pkts(m2m2Packet, "RX::", "CMD_STREAM_WRITE_LCFG_RESP");
                                        }
                                        break;

                                    case 0x17:
                                        try
                                        {
                                            dispatchToSDK(m2m2Packet);
                                            registerDataQueue.Enqueue(m2m2Packet);

                                            Print_Command_Pkts(m2m2Packet, "REG_WRITE_RESP");
                                            expectedEchoReceived.Set();
                                        }

                                        catch (Exception e)
                                        {
                                            Console.WriteLine("exception in enqueue = " + e);
                                        }

                                        if (is_save_enabled == true)
                                        {
                                            Save_Command_Pkts(m2m2Packet, "RX::", "CMD_STREAM_WRITE_LCFG_RESP");
                                        }
                                        break;

                                    case 0x19:
                                        try
                                        {
                                            if (true == this.isMultiView)
                                            {
                                                //To Handle multi-view command    
                                                dispatchToSDK(m2m2Packet);
                                            }

                                            registerDataQueue.Enqueue(m2m2Packet);

                                            Print_Command_Pkts(m2m2Packet, "REG_WRITE_RESP");
                                            expectedEchoReceived.Set();
                                        }

                                        catch (Exception e)
                                        {
                                            Console.WriteLine("exception in enqueue = " + e);
                                        }

                                        if (is_save_enabled == true)
                                        {
                                            Save_Command_Pkts(m2m2Packet, "RX::", "CMD_STREAM_WRITE_LCFG_RESP");
                                        }
                                        break;

                                    case 0x55:
                                        try
                                        {
                                            if (true == this.isMultiView)
                                            {
                                                //To Handle multi-view command    
                                                dispatchToSDK(m2m2Packet);
                                            }

                                            registerDataQueue.Enqueue(m2m2Packet);

                                            Print_Command_Pkts(m2m2Packet, "REG_READ_RESP");
                                            expectedEchoReceived.Set();
                                        }

                                        catch (Exception e)
                                        {
                                            Console.WriteLine("exception in enqueue = " + e);
                                        }

                                        if (is_save_enabled == true)
                                        {
                                            Save_Command_Pkts(m2m2Packet, "RX::", "CMD_STREAM_WRITE_LCFG_RESP");
                                        }
                                        break;

                                    case 0x53:
                                        try
                                        {
                                            if (true == this.isMultiView)
                                            {
                                                //To Handle multi-view command    
                                                dispatchToSDK(m2m2Packet);
                                            }

                                            registerDataQueue.Enqueue(m2m2Packet);

                                            Print_Command_Pkts(m2m2Packet, "REG_WRITE_RESP");
                                            expectedEchoReceived.Set();
                                        }

                                        catch (Exception e)
                                        {
                                            Console.WriteLine("exception in enqueue = " + e);
                                        }

                                        if (is_save_enabled == true)
                                        {
                                            Save_Command_Pkts(m2m2Packet, "RX::", "CMD_STREAM_WRITE_LCFG_RESP");
                                        }
                                        break;

                                    // The EDA config reply with 0x49 only signals. The one with
                                    // 0x51 also goes to the SDK.
                                    case 0x49:
                                        Print_Command_Pkts(m2m2Packet, "LOAD_EDA_CONFIG_RESP");
                                        expectedEchoReceived.Set();
                                        break;

                                    case 0x51:
                                        dispatchToSDK(m2m2Packet);
                                        Print_Command_Pkts(m2m2Packet, "LOAD_EDA_CONFIG_RESP");
                                        expectedEchoReceived.Set();
                                        break;

                                    // 0xC302 is excluded from the algorithm-version handling of
                                    // 0x47 in the second switch. This case is therefore all the
                                    // handling its 0x47 reply gets: a print and a signal.
                                    case 0x47:
                                        Print_Command_Pkts(m2m2Packet, "EDA_DFTNUM_RESP");
                                        expectedEchoReceived.Set();
                                        break;

                                    case 0x15:
                                        if (true == this.isMultiView)
                                        {
                                            //To Handle multi-view command    
                                            dispatchToSDK(m2m2Packet);
                                        }

                                        DCBDataQueue.Enqueue(m2m2Packet);
                                        Print_Command_Pkts(m2m2Packet, "SET_DCB_LCFG_RESP");
                                        expectedEchoReceived.Set();
                                        break;

                                    case 0x98:
                                        DCB_Parser(0x98);
                                        break;
                                    case 0x9A:
                                        DCB_Parser(0x9A);
                                        break;
                                    case 0x9C:
                                        DCB_Parser(0x9C);
                                        break;

                                    // These read and reset replies are always dispatched to the
                                    // SDK. The 0x55 and 0x53 replies above are dispatched only in
                                    // multi-view.
                                    case 0x4D:
                                        try
                                        {
                                            dispatchToSDK(m2m2Packet);
                                            registerDataQueue.Enqueue(m2m2Packet);

                                            Print_Command_Pkts(m2m2Packet, "REG_WRITE_RESP");
                                            expectedEchoReceived.Set();
                                        }

                                        catch (Exception e)
                                        {
                                            Console.WriteLine("exception in enqueue = " + e);
                                        }

                                        if (is_save_enabled == true)
                                        {
                                            Save_Command_Pkts(m2m2Packet, "RX::", "CMD_STREAM_WRITE_LCFG_RESP");
                                        }
                                        break;

                                    case 0x4F:
                                        try
                                        {
                                            dispatchToSDK(m2m2Packet);
                                            registerDataQueue.Enqueue(m2m2Packet);

                                            Print_Command_Pkts(m2m2Packet, "REG_RESET_RESP");
                                            expectedEchoReceived.Set();
                                        }

                                        catch (Exception e)
                                        {
                                            Console.WriteLine("exception in enqueue = " + e);
                                        }

                                        if (is_save_enabled == true)
                                        {
                                            Save_Command_Pkts(m2m2Packet, "RX::", "CMD_STREAM_RESET_LCFG_RESP");
                                        }
                                        break;

                                    // These five read codes share one handler. 0x5D would also
                                    // match the second switch, but that case excludes 0xC302, so
                                    // the frame is signalled only once.
                                    case 0x57:
                                    case 0x59:
                                    case 0x5B:
                                    case 0x4B:
                                    case 0x5D:
                                        try
                                        {
                                            if (true == this.isMultiView)
                                            {
                                                //To Handle multi-view command    
                                                dispatchToSDK(m2m2Packet);
                                            }

                                            registerDataQueue.Enqueue(m2m2Packet);

                                            Print_Command_Pkts(m2m2Packet, "REG_READ_RESP");
                                            expectedEchoReceived.Set();
                                        }

                                        catch (Exception e)
                                        {
                                            Console.WriteLine("exception in enqueue = " + e);
                                        }

                                        if (is_save_enabled == true)
                                        {
                                            Save_Command_Pkts(m2m2Packet, "RX::", "CMD_STREAM_READ_LCFG_RESP");
                                        }
                                        break;
                                }
                                break;

                                case 0xC303:
                                case 0xC304:
                                case 0xC404:
                                    // For these sources only command 0x45 wakes a waiter. Every
                                    // other command is left to the second switch.
                                    if (m2m2Packet[cmd_index] == 0x45)
                                    {
                                        expectedEchoReceived.Set();
                                    }

                                    break;

                                // 0xC307 handles LCFG, register, EDA config, sweep frequency, DFT
                                // and DCB replies. The order of enqueue and signal differs between
                                // its cases.
                                case 0xC307:
                                switch (m2m2Packet[cmd_index])
                                {
                                    case 0x17:
                                        dispatchToSDK(m2m2Packet);
                                        // Here the waiter is signalled before the reply is queued,
                                        // the reverse of the order used for most other sources.
                                        expectedEchoReceived.Set();
                                        registerDataQueue.Enqueue(m2m2Packet);

                                        Print_Command_Pkts(m2m2Packet, "REG_READ_RESP");

                                        if (is_save_enabled == true)
                                        {
                                            Save_Command_Pkts(m2m2Packet, "RX::", "CMD_STREAM_WRITE_LCFG_RESP");
                                        }
                                        break;

                                    // As with 0x17, the write reply signals before it enqueues. A
                                    // waiter that reads registerDataQueue as soon as it wakes
                                    // could find the frame not yet there.
                                    case 0x19:
                                        if (true == this.isMultiView)
                                        {
                                            //To Handle multi-view command    
                                            dispatchToSDK(m2m2Packet);
                                        }
                                        expectedEchoReceived.Set();
                                        registerDataQueue.Enqueue(m2m2Packet);

                                        Print_Command_Pkts(m2m2Packet, "REG_READ_RESP");

                                        if (is_save_enabled == true)
                                        {
                                            Save_Command_Pkts(m2m2Packet, "RX::", "CMD_STREAM_WRITE_LCFG_RESP");
                                        }
                                        break;

                                    // For these register replies the order goes back to enqueue
                                    // first, then signal.
                                    case 0x54:
                                        try
                                        {
                                            if (true == this.isMultiView)
                                            {
                                                //To Handle multi-view command    
                                                dispatchToSDK(m2m2Packet);
                                            }

                                            registerDataQueue.Enqueue(m2m2Packet);

                                            Print_Command_Pkts(m2m2Packet, "REG_READ_RESP");
                                            expectedEchoReceived.Set();
                                        }

                                        catch (Exception e)
                                        {
                                            Console.WriteLine("exception in enqueue = " + e);
                                        }

                                        if (is_save_enabled == true)
                                        {
                                            Save_Command_Pkts(m2m2Packet, "RX::", "CMD_STREAM_WRITE_LCFG_RESP");
                                        }
                                        break;

                                    case 0x52:
                                        try
                                        {
                                            if (true == this.isMultiView)
                                            {
                                                //To Handle multi-view command    
                                                dispatchToSDK(m2m2Packet);
                                            }

                                            registerDataQueue.Enqueue(m2m2Packet);

                                            Print_Command_Pkts(m2m2Packet, "REG_WRITE_RESP");
                                            expectedEchoReceived.Set();
                                        }

                                        catch (Exception e)
                                        {
                                            Console.WriteLine("exception in enqueue = " + e);
                                        }

                                        if (is_save_enabled == true)
                                        {
                                            Save_Command_Pkts(m2m2Packet, "RX::", "CMD_STREAM_WRITE_LCFG_RESP");
                                        }
                                        break;

                                    // The EDA config reply is dispatched and signalled with
                                    // nothing queued.
                                    case 0x50:
                                        dispatchToSDK(m2m2Packet);
                                        Print_Command_Pkts(m2m2Packet, "LOAD_EDA_CONFIG_RESP");
                                        expectedEchoReceived.Set();
                                        break;

                                    // The sweep and DFT replies only print and signal. Nothing
                                    // from these frames is stored or sent to the SDK in this
                                    // switch.
                                    case 0x43:
                                        try
                                        {
                                            Print_Command_Pkts(m2m2Packet, "SWEEP_FREQ_ENABLE_RESP");
                                            expectedEchoReceived.Set();
                                        }
                                        catch (Exception e)
                                        {
                                            Console.WriteLine("exception in enqueue = " + e);
                                        }
                                        break;

                                    case 0x45:
                                        try
                                        {
                                            Print_Command_Pkts(m2m2Packet, "SWEEP_FREQ_DISABLE_RESP");
                                            expectedEchoReceived.Set();
                                        }
                                        catch (Exception e)
                                        {
                                            Console.WriteLine("exception in enqueue = " + e);
                                        }
                                        break;

                                    // 0x47 from 0xC307 also matches the algorithm-version case in
                                    // the second switch. That case dispatches the frame to the SDK
                                    // and signals a second time.
                                    case 0x47:
                                        try
                                        {
                                            Print_Command_Pkts(m2m2Packet, "SET_DFT_NUM_RESP");
                                            expectedEchoReceived.Set();
                                        }
                                        catch (Exception e)
                                        {
                                            Console.WriteLine("exception in enqueue = " + e);
                                        }
                                        break;

                                    case 0x15:
                                        if (true == this.isMultiView)
                                        {
                                            //To Handle multi-view command    
                                            dispatchToSDK(m2m2Packet);
                                        }

                                        DCBDataQueue.Enqueue(m2m2Packet);
                                        Print_Command_Pkts(m2m2Packet, "SET_DCB_LCFG_RESP");
                                        expectedEchoReceived.Set();
                                        break;

                                    case 0x98:
                                        DCB_Parser(0x98);
                                        break;
                                    case 0x9A:
                                        DCB_Parser(0x9A);
                                        break;
                                    case 0x9C:
                                        DCB_Parser(0x9C);
                                        break;
                                }
                                break;

                                // Each 0xC308 reply only prints and signals. The print label is
                                // the only thing that tells the setting codes apart.
                                case 0xC308:
                                    switch(m2m2Packet[cmd_index])
                                    {
                                        case 0x51:
                                            try
                                            {
                                                Print_Command_Pkts(m2m2Packet, "SET_INITIAL_SPO2_RESP");
                                                expectedEchoReceived.Set();
                                            }
                                            catch (Exception e)
                                            {
                                                Console.WriteLine("exception in enqueue = " + e);
                                            }
                                            break;

                                        case 0x53:
                                            try
                                            {
                                                Print_Command_Pkts(m2m2Packet, "SET_WINDOW_SIZE_SPO2_RESP");
                                                expectedEchoReceived.Set();
                                            }
                                            catch (Exception e)
                                            {
                                                Console.WriteLine("exception in enqueue = " + e);
                                            }
                                            break;

                                        case 0x55:
                                            try
                                            {
                                                Print_Command_Pkts(m2m2Packet, "SET_MOTION_THRESHOLD_RESP");
                                                expectedEchoReceived.Set();
                                            }
                                            catch (Exception e)
                                            {
                                                Console.WriteLine("exception in enqueue = " + e);
                                            }
                                            break;

                                        case 0x57:
                                            try
                                            {
                                                Print_Command_Pkts(m2m2Packet, "SET_PD_SELECT_RESP");
                                                expectedEchoReceived.Set();
                                            }
                                            catch (Exception e)
                                            {
                                                Console.WriteLine("exception in enqueue = " + e);
                                            }
                                            break;

                                        case 0x59:
                                            try
                                            {
                                                Print_Command_Pkts(m2m2Packet, "CALIBRATION_SLOPE_RESP");
                                                expectedEchoReceived.Set();
                                            }
                                            catch (Exception e)
                                            {
                                                Console.WriteLine("exception in enqueue = " + e);
                                            }
                                            break;

                                        case 0x5B:
                                            try
                                            {
                                                Print_Command_Pkts(m2m2Packet, "CALIBRATION_SHIFT_RESP");
                                                expectedEchoReceived.Set();
                                            }
                                            catch (Exception e)
                                            {
                                                Console.WriteLine("exception in enqueue = " + e);
                                            }
                                            break;

                                        // 0x5D and 0x5F from 0xC308 also match the second switch's
                                        // algorithm-version case, because the high byte is 0xC3
                                        // and the source is not 0xC302. These replies are
                                        // therefore sent to the SDK there and signalled a second
                                        // time.
                                        case 0x5D:
                                            try
                                            {
                                                Print_Command_Pkts(m2m2Packet, "SPO2_AGC_RESET_RESP");
                                                expectedEchoReceived.Set();
                                            }
                                            catch (Exception e)
                                            {
                                                Console.WriteLine("exception in enqueue = " + e);
                                            }
                                            break;

                                        case 0x5F:
                                            try
                                            {
                                                Print_Command_Pkts(m2m2Packet, "SPO2_AGC_ONOFF_RESP ");
                                                expectedEchoReceived.Set();
                                            }
                                            catch (Exception e)
                                            {
                                                Console.WriteLine("exception in enqueue = " + e);
                                            }
                                            break;
                                    }
                                break;

                                case 0xC80C:
                                    // Only command 0x5F is handled for 0xC80C here. Its subscribe,
                                    // unsubscribe, start and stop replies reach the SDK through
                                    // the fixed source list in the second switch.
                                    if (0x5F == m2m2Packet[cmd_index])
                                    {
                                        try
                                        {
                                            if (true == this.isMultiView)
                                            {
                                                //To Handle multi-view command    
                                                dispatchToSDK(m2m2Packet);
                                            }

                                            Print_Command_Pkts(m2m2Packet, "SET_SLOT_SQI_RESP");
                                            expectedEchoReceived.Set();
                                        }
                                        catch (Exception e)
                                        {
                                            Console.WriteLine("exception in enqueue = " + e);
                                        }
                                    }
                                break;

                                case 0xC810:
                                    switch (m2m2Packet[cmd_index])
                                    {
                                        case 0x17:
                                        case 0x19:
                                            try
                                            {
                                                // A private copy of the config reply is kept so
                                                // later reads are not affected by the array handed
                                                // to the queues and callbacks.
                                                m2m2Packet_MDConfig = new byte[m2m2Packet.Length];
                                                Array.Copy(m2m2Packet, 0, m2m2Packet_MDConfig, 0, m2m2Packet.Length);

                                                if (is_save_enabled == true)
                                                {
                                                    Save_Command_Pkts(m2m2Packet, "RX::", "CMD_STREAM_WRITE_LCFG_RESP");
                                                }
                                                Print_Command_Pkts(m2m2Packet, "WRITE_LCFG_RESP");
                                                expectedEchoReceived.Set();

                                                // A copy that is all zeros is not written to the raw
                                                // file. The write also needs raw saving to be on and
                                                // an open writer.
                                                bool isAllZero = m2m2Packet_MDConfig.All(o => o == 0);
                                                if (!isAllZero && is_save_rawdata == true && rawdataFileWriter != null)
                                                {
                                                    rawdataFileWriter.Write(m2m2Packet_MDConfig);
                                                }
                                            }
                                            catch (Exception e)
                                            {
                                                Console.WriteLine("exception in enqueue = " + e);
                                            }
                                            break;

                                        // The vendor version reply is queued to adpdInfoQueue and
                                        // echoed to the console before the signal.
                                        case 0x6B:
                                            adpdInfoQueue.Enqueue(m2m2Packet);
                                            Print_Command_Pkts(m2m2Packet, "RALDAREN_MAIL_MD_APP_CMD_GET_ALGO_VENDOR_VERSION_RESP");
                                            Console.WriteLine("RALDAREN_MAIL_MD_APP_CMD_GET_ALGO_VENDOR_VERSION_RESP");
                                            expectedEchoReceived.Set();
                                            break;
                                    }
                                    break;

                                case 0xC812:
                                    switch (m2m2Packet[cmd_index])
                                    {
                                        case 0x17:
                                        case 0x19:
                                            try
                                            {
                                                // As for 0xC810, a separate copy is kept in its own
                                                // field. The copy is also what gets written to the
                                                // raw file below.
                                                m2m2Packet_SWO2Config = new byte[m2m2Packet.Length];
                                                Array.Copy(m2m2Packet, 0, m2m2Packet_SWO2Config, 0, m2m2Packet.Length);

                                                // Only the read reply, 0x17, is parsed into the
                                                // multi-view SWO2 settings. Write replies are
                                                // recorded only.
                                                if (0x17 == m2m2Packet[cmd_index])
                                                {
                                                    multiviewHandler_Inst.Parse_SwO2LCFG_Multi_Read_Resp(m2m2Packet);
                                                }

                                                if (is_save_enabled == true)
                                                {
                                                    Save_Command_Pkts(m2m2Packet, "RX::", "CMD_STREAM_WRITE_LCFG_RESP");
                                                }
                                                Print_Command_Pkts(m2m2Packet, "WRITE_LCFG_RESP");
                                                expectedEchoReceived.Set();

                                                // The all-zero test runs on the copy, which at this
                                                // point is byte for byte the same as the frame.
                                                bool isAllZero = m2m2Packet_SWO2Config.All(o => o == 0);
                                                if (!isAllZero && is_save_rawdata == true && rawdataFileWriter != null)
                                                {
                                                    rawdataFileWriter.Write(m2m2Packet_SWO2Config);
                                                }
                                            }
                                            catch (Exception e)
                                            {
                                                Console.WriteLine("exception in enqueue = " + e);
                                            }
                                            break;

                                        case 0x65:
                                            adpdInfoQueue.Enqueue(m2m2Packet);
                                            Print_Command_Pkts(m2m2Packet, "RALDAREN_MAIL_SWO2_APP_CMD_GET_ALGO_VENDOR_VERSION_RESP");
                                            Console.WriteLine("RALDAREN_MAIL_SWO2_APP_CMD_GET_ALGO_VENDOR_VERSION_RESP");
                                            expectedEchoReceived.Set();
                                            break;
                                    }
                                    break;

                                // 0xC408 also appears in the stream switch. Only frames that fail
                                // the stream test, such as its config replies, get here.
                                case 0xC408:
                                    switch (m2m2Packet[cmd_index])
                                    {
                                        case 0x17:
                                        case 0x19:
                                            try
                                            {
                                                // The RR config copy follows the same pattern as the
                                                // MD and SWO2 copies, each kept in its own field and
                                                // written to the raw file only when it is not all
                                                // zero.
                                                m2m2Packet_RRConfig = new byte[m2m2Packet.Length];
                                                Array.Copy(m2m2Packet, 0, m2m2Packet_RRConfig, 0, m2m2Packet.Length);

                                                if (is_save_enabled == true)
                                                {
                                                    Save_Command_Pkts(m2m2Packet, "RX::", "CMD_STREAM_WRITE_LCFG_RESP");
                                                }
                                                Print_Command_Pkts(m2m2Packet, "WRITE_LCFG_RESP");
                                                expectedEchoReceived.Set();

                                                bool isAllZero = m2m2Packet_RRConfig.All(o => o == 0);
                                                if (!isAllZero && is_save_rawdata == true && rawdataFileWriter != null)
                                                {
                                                    rawdataFileWriter.Write(m2m2Packet_RRConfig);
                                                }
                                            }
                                            catch (Exception e)
                                            {
                                                Console.WriteLine("exception in enqueue = " + e);
                                            }
                                            break;

                                        // Each vendor version reply uses its own command code per
                                        // source: 0x6B for 0xC810, 0x65 for 0xC812 and 0x67 for
                                        // 0xC408. All three go to adpdInfoQueue.
                                        case 0x67:
                                            adpdInfoQueue.Enqueue(m2m2Packet);
                                            Print_Command_Pkts(m2m2Packet, "RALDAREN_MAIL_RR_APP_CMD_GET_ALGO_VENDOR_VERSION_RESP");
                                            Console.WriteLine("RALDAREN_MAIL_RR_APP_CMD_GET_ALGO_VENDOR_VERSION_RESP");
                                            expectedEchoReceived.Set();
                                            break;
                                    }
                                    break;

                                // 0xC306 dispatches its read and write LCFG replies in every mode
                                // and does not queue them, unlike 0xC301.
                                case 0xC306:
                                    switch (m2m2Packet[cmd_index])
                                    {
                                        case 0x17:
                                            dispatchToSDK(m2m2Packet);
                                            Print_Command_Pkts(m2m2Packet, "LCFG_TEMP_READ_RESP");
                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX::", "CMD_STREAM_WRITE_LCFG_RESP");
                                            }
                                            expectedEchoReceived.Set();
                                            break;

                                        case 0x19:
                                            dispatchToSDK(m2m2Packet);
                                            Print_Command_Pkts(m2m2Packet, "LCFG_TEMP_WRITE_RESP");
                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX::", "CMD_STREAM_WRITE_LCFG_RESP");
                                            }
                                            expectedEchoReceived.Set();
                                            break;

                                        case 0x15:
                                            if (true == this.isMultiView)
                                            {
                                                //To Handle multi-view command    
                                                dispatchToSDK(m2m2Packet);
                                            }

                                            DCBDataQueue.Enqueue(m2m2Packet);
                                            Print_Command_Pkts(m2m2Packet, "SET_DCB_LCFG_RESP");
                                            expectedEchoReceived.Set();
                                            break;

                                        case 0x98:
                                            DCB_Parser(0x98);
                                            break;
                                        case 0x9A:
                                            DCB_Parser(0x9A);
                                            break;
                                        case 0x9C:
                                            DCB_Parser(0x9C);
                                            break;

                                        // These request codes are accepted and ignored, as they
                                        // are for 0xC301.
                                        case 0x16:
                                            break;
                                        case 0x18:
                                            break;
                                        case 0x99:
                                            break;
                                        case 0x9B:
                                            break;
                                    }
                                    break;

                                // Any command replies from these stream sources are handled only
                                // by the generic command switch below.
                                case 0xC305:
                                case 0xC400:
                                case 0xC401:
                                case 0xC402:
                                case 0xC403:
                                case 0xC405:
                                case 0xC406:
                                    break;

                                // These sources carry system replies. Some only go to the SDK
                                // without waking a waiter. Others queue to adpdInfoQueue,
                                // eepromDataQueue, psInfoDataQueue, Info_DataQueue or DCBDataQueue
                                // before or after the signal.
                                case 0xC500:
                                case 0xC580:
                                    switch (m2m2Packet[cmd_index])
                                    {
                                        case 0x1C:
                                            // Bytes 2 and 3 are the pair checked as the
                                            // destination during framing. An alarm goes to the SDK
                                            // only when that pair is 0xC703 or 0xC808.
                                            ushort alarmSource = (ushort)(((m2m2Packet[2] << 8) & 0xFF00) | (m2m2Packet[3] & 0xFF));
                                            // Example: bytes 2 and 3 equal to 0xC7 0x03 give
                                            // 0xC703 and the alarm is dispatched. Any other pair
                                            // is only printed.
                                            if (0xC703 == alarmSource || 0xC808 == alarmSource)
                                            {
                                                dispatchToSDK(m2m2Packet);
                                            }
                                            Print_Command_Pkts(m2m2Packet, "ALARM_NOTIFICATION_RESP");
                                            break;

                                        // These PM replies go to the SDK and are printed, but they
                                        // do not wake a waiter.
                                        case 0xA8:
                                            dispatchToSDK(m2m2Packet);
                                            Print_Command_Pkts(m2m2Packet, "SYNC_TIMER_START_STOP_RESP");
                                            break;

                                        case 0xAA:
                                            dispatchToSDK(m2m2Packet);
                                            Print_Command_Pkts(m2m2Packet, "SYNC_TIMER_ENABLE_RESP");
                                            break;

                                        case 0xA4:
                                            dispatchToSDK(m2m2Packet);
                                            Print_Command_Pkts(m2m2Packet, "WRITE_UICR_CUST_REG_RESP");
                                            break;

                                        case 0xA6:
                                            dispatchToSDK(m2m2Packet);
                                            Print_Command_Pkts(m2m2Packet, "READ_UICR_CUST_REG_RESP");
                                            break;

                                        case 0x99:
                                            dispatchToSDK(m2m2Packet);
                                            Print_Command_Pkts(m2m2Packet, "GET_MANUFACTURE_DATE_RESP");
                                            break;

                                        // The version reply is queued, dispatched and then
                                        // signalled, so it is on adpdInfoQueue before the waiter
                                        // wakes.
                                        case 0x01:
                                            adpdInfoQueue.Enqueue(m2m2Packet);
                                            dispatchToSDK(m2m2Packet);
                                            Print_Command_Pkts(m2m2Packet, "GET_VERSION_RESP");
                                            expectedEchoReceived.Set();
                                            break;

                                        case 0x49:
                                            expectedEchoReceived.Set();
                                            // The turn-off reply marks the device as off and not
                                            // responding, so the rest of the code can stop
                                            // expecting replies.
                                            Response = "Watch turned OFF";
                                            is_turnedoff = true;
                                            is_not_responding = true;
                                            Print_Command_Pkts(m2m2Packet, "TURN_OFF_RESP");
                                            break;

                                        case 0x51:
                                            expectedEchoReceived.Set();
                                            Print_Command_Pkts(m2m2Packet, "USB_PWR_RESP");
                                            break;

                                        // The date-time set reply goes to the SDK without a
                                        // signal. No case in the second switch signals for 0x43
                                        // either.
                                        case 0x43:
                                            dispatchToSDK(m2m2Packet);
                                            Print_Command_Pkts(m2m2Packet, "SET_DATE_TIME_RESP");
                                            break;

                                        case 0x53:
                                            expectedEchoReceived.Set();
                                            // The date reply overwrites adpdInfo. Array.Copy
                                            // throws if the frame is longer than adpdInfo. The
                                            // outer catch then skips the save and the dispatch,
                                            // but the waiter has already been signalled.
                                            Array.Clear(adpdInfo, 0, adpdInfo.Length);
                                            Array.Copy(m2m2Packet, adpdInfo, m2m2Packet.Length);
                                            // The date reply is saved raw whatever is_save_rawdata
                                            // holds. It is also queued to Info_DataQueue before
                                            // the save.
                                            Info_DataQueue.Enqueue(m2m2Packet);
                                            Save_Rawdata_Pkts(m2m2Packet, "parsedata");
                                            dispatchToSDK(m2m2Packet);
                                            Print_Command_Pkts(m2m2Packet, "GET DATE");
                                            break;

                                        case 0x1B:
                                            expectedEchoReceived.Set();
                                            Print_Command_Pkts(m2m2Packet, "PING_RESP");
                                            break;

                                        // The system info reply uses psInfoDataQueue. Inside the
                                        // try, a failed enqueue skips the dispatch, the print and
                                        // the signal.
                                        case 0x4B:
                                            try
                                            {
                                                psInfoDataQueue.Enqueue(m2m2Packet);
                                                dispatchToSDK(m2m2Packet);
                                                Print_Command_Pkts(m2m2Packet, "GET_SYS_INFO_RESP/DEACTIVATE_LOW_TOUCH_RESP");
                                                expectedEchoReceived.Set();
                                            }
                                            catch (Exception e)
                                            {
                                                Console.WriteLine("exception in PSBoard enqueue = " + e);
                                            }
                                            break;

                                        case 0x89:
                                            if (true == this.isMultiView)
                                            {
                                                dispatchToSDK(m2m2Packet);
                                            }
                                            expectedEchoReceived.Set();
                                            Print_Command_Pkts(m2m2Packet, "DEACTIVATE_LOW_TOUCH_RESP");
                                            break;

                                        case 0x87:
                                            if (true == this.isMultiView)
                                            {
                                                dispatchToSDK(m2m2Packet);
                                            }
                                            expectedEchoReceived.Set();
                                            Print_Command_Pkts(m2m2Packet, "ACTIVATE_LOW_TOUCH_RESP");
                                            break;

                                        // The MCU version reply is queued in every mode. Only TEST
                                        // mode also saves it raw.
                                        case 0x59:
                                            if (DataClass.AUTOMATION_MODE.TEST == DataClass.UDPStateManager.TEST_MODE)
                                            {
                                                Save_Rawdata_Pkts(m2m2Packet, "parsedata");
                                            }
                                            adpdInfoQueue.Enqueue(m2m2Packet);
                                            Print_Command_Pkts(m2m2Packet, "GET_MCU_VERSION_RESP");
                                            Console.WriteLine("GET_MCU_VERSION_RESP");
                                            expectedEchoReceived.Set();
                                            break;

                                        // EEPROM read and write replies share eepromDataQueue and
                                        // set the signal after queuing.
                                        case 0x6B:
                                            eepromDataQueue.Enqueue(m2m2Packet);
                                            expectedEchoReceived.Set();
                                            Print_Command_Pkts(m2m2Packet, "EEPROM_READ_RESP");
                                            Console.WriteLine("EEPROM_READ_RESP");
                                            break;

                                        case 0x69:
                                            eepromDataQueue.Enqueue(m2m2Packet);
                                            expectedEchoReceived.Set();
                                            Print_Command_Pkts(m2m2Packet, "EEPROM_WRITE_RESP");
                                            Console.WriteLine("EEPROM_WRITE_RESP");
                                            break;

                                        case 0x5B:
                                            adpdInfoQueue.Enqueue(m2m2Packet);
                                            Print_Command_Pkts(m2m2Packet, "SET BOOST");
                                            // A status of 0x49 in the boost reply requests a
                                            // forced stop.
                                            if (0x49 == m2m2Packet[stat_index])
                                            {
                                                is_force_stop = true;
                                            }
                                            expectedEchoReceived.Set();
                                            break;

                                        case 0x5D:
                                            adpdInfoQueue.Enqueue(m2m2Packet);
                                            Print_Command_Pkts(m2m2Packet, "SET POWER");
                                            expectedEchoReceived.Set();
                                            break;

                                        case 0x65:
                                            adpdInfoQueue.Enqueue(m2m2Packet);
                                            Print_Command_Pkts(m2m2Packet, "CHECK POWER RDAC");
                                            expectedEchoReceived.Set();
                                            break;

                                        case 0x61:
                                            adpdInfoQueue.Enqueue(m2m2Packet);
                                            Print_Command_Pkts(m2m2Packet, "CHECK POWER");
                                            // A status of 0x4D means a forced stop together with
                                            // the maximum-file-count flag. A status of 0x4E means
                                            // a forced stop only.
                                            if (0x4D == m2m2Packet[stat_index])
                                            {
                                                is_force_stop = true;
                                                is_max_file_create = true;
                                            }
                                            else if (0x4E == m2m2Packet[stat_index])
                                            {
                                                is_force_stop = true;
                                            }
                                            expectedEchoReceived.Set();
                                            Print_Command_Pkts(m2m2Packet, "GET_LOW_TOUCH_LOGGING_STATUS_RESP");
                                            break;

                                        // The power read, write and OVP replies below all go to
                                        // adpdInfoQueue before the signal. Only their print labels
                                        // differ.
                                        case 0x71:
                                            adpdInfoQueue.Enqueue(m2m2Packet);
                                            Print_Command_Pkts(m2m2Packet, "M4POWER_READ_RESP");
                                            expectedEchoReceived.Set();
                                            break;

                                        case 0x6F:
                                            adpdInfoQueue.Enqueue(m2m2Packet);
                                            Print_Command_Pkts(m2m2Packet, "M3POWER_READ_RESP");
                                            expectedEchoReceived.Set();
                                            break;

                                        case 0x6D:
                                            adpdInfoQueue.Enqueue(m2m2Packet);
                                            Print_Command_Pkts(m2m2Packet, "M3POWER_WRITE_RESP");
                                            expectedEchoReceived.Set();
                                            break;

                                        case 0x73:
                                            adpdInfoQueue.Enqueue(m2m2Packet);
                                            Print_Command_Pkts(m2m2Packet, "POWER_OVP_RESP");
                                            expectedEchoReceived.Set();
                                            break;

                                        // A status of 0x4A marks that logging was stopped from the
                                        // device side. The file-system run is then no longer
                                        // active. The log file is marked closed whatever the
                                        // status.
                                        case 0x63:
                                            if (0x4A == m2m2Packet[stat_index])
                                            {
                                                is_log_stop_btn_A = true;
                                                is_fs_started = false;
                                            }
                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX::", "DISABLE_USER_CONFIG_LOG_RESP");
                                            }
                                            expectedEchoReceived.Set();
                                            Print_Command_Pkts(m2m2Packet, "DISABLE_USER_CONFIG_LOG_RESP");
                                            Print_Command_Pkts(m2m2Packet, "GET_LOW_TOUCH_LOGGING_STATUS_RESP");
                                            // is_LogfileOpen is cleared last, after the signal. A
                                            // waiter woken by the Set may therefore still see it
                                            // set for a moment.
                                            is_LogfileOpen = false;
                                            break;

                                        // This 0x67 belongs to 0xC500 and 0xC580. The same code
                                        // under 0xC501 and 0xC601 is the start-log reply, which
                                        // has its own flag handling.
                                        case 0x67:
                                            dispatchToSDK(m2m2Packet);
                                            expectedEchoReceived.Set();
                                            Print_Command_Pkts(m2m2Packet, "GET_LOW_TOUCH_LOGGING_STATUS_RESP");
                                            break;

                                        case 0x77:
                                            expectedEchoReceived.Set();
                                            Print_Command_Pkts(m2m2Packet, "SYSTEM_RESET_RESP");
                                            break;

                                        // The power-on reply goes to DCBDataQueue, the queue also
                                        // used for DCB status and AGC replies.
                                        case 0x79:
                                            DCBDataQueue.Enqueue(m2m2Packet);
                                            expectedEchoReceived.Set();
                                            Print_Command_Pkts(m2m2Packet, "POWER_ON_RESP / ECG Electrode Switch");
                                            break;

                                        case 0x7B:
                                            expectedEchoReceived.Set();
                                            Print_Command_Pkts(m2m2Packet, "POWER_OFF_RESP");
                                            break;

                                        case 0x8B:
                                            dispatchToSDK(m2m2Packet);
                                            expectedEchoReceived.Set();
                                            Print_Command_Pkts(m2m2Packet, "FS_RESET_RESP");
                                            break;

                                        // Unlike the 0xC80F DCB status reply, this one is also
                                        // sent to the SDK before it is queued.
                                        case 0x9E:
                                            try
                                            {
                                                dispatchToSDK(m2m2Packet);
                                                DCBDataQueue.Enqueue(m2m2Packet);

                                                if (is_save_enabled == true)
                                                {
                                                    Save_Command_Pkts(m2m2Packet, "RX::", "DCB_COMMAND_STATUS_RESP");
                                                }
                                                Print_Command_Pkts(m2m2Packet, "DCB_COMMAND_STATUS_RESP");
                                                expectedEchoReceived.Set();
                                            }
                                            catch (Exception e)
                                            {
                                                Console.WriteLine("exception in DCB_COMMAND_STATUS_RESP enqueue = " + e);
                                            }
                                            break;

                                        // Only 0x9C is passed to DCB_Parser for these sources.
                                        // 0x98 and 0x9A have no case here.
                                        case 0x9C:
                                            DCB_Parser(0x9C);
                                            break;
                                    }
                                    break;

                                // 0xC106 carries battery, alarm, config and register replies.
                                // Within this switch only the battery reply wakes anyone, and it
                                // uses its own event.
                                case 0xC106:
                                    switch (m2m2Packet[cmd_index])
                                    {
                                        case 0x1C:
                                            ushort alarmSource = (ushort)(((m2m2Packet[2] << 8) & 0xFF00) | (m2m2Packet[3] & 0xFF));
                                            if (0xC703 == alarmSource || 0xC808 == alarmSource)
                                            {
                                                dispatchToSDK(m2m2Packet);
                                            }
                                            Print_Command_Pkts(m2m2Packet, "SENSOR_ADP5360_ALARM_NOTIFICATION_RESP");
                                            break;

                                        case 0x43:
                                            dispatchToSDK(m2m2Packet);
                                            Print_Command_Pkts(m2m2Packet, "M2M2_LOAD_ADP5360_CONFIG_RESP");
                                            break;

                                        case 0x45:
                                            try
                                            {
                                                // The current level is read only to log a message
                                                // when it is below zero. The new value from the
                                                // frame then replaces it through setBattery.
                                                int batteryLevel = getBattery();
                                                if (batteryLevel < 0)
                                                {
                                                    Console.WriteLine("battery initial");
                                                }
                                                dispatchToSDK(m2m2Packet);
                                                // Byte 15 of the battery reply is taken as the
                                                // level.
                                                setBattery(m2m2Packet[15]);
                                                // The battery reply wakes a separate event,
                                                // expectedEchoReceived_Battery. A caller waiting on
                                                // expectedEchoReceived is not woken by it.
                                                expectedEchoReceived_Battery.Set();
                                            }
                                            catch (Exception e)
                                            {
                                                Console.WriteLine("exception in enqueue = " + e);
                                            }

                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX::", "Battery_Resp");
                                            }
                                            break;

                                        case 0x98:
                                            DCB_Parser(0x98);
                                            break;
                                        case 0x9A:
                                            DCB_Parser(0x9A);
                                            break;
                                        case 0x9C:
                                            DCB_Parser(0x9C);
                                            break;

                                        // Register replies from 0xC106 are dispatched and printed
                                        // without a signal or a queue entry.
                                        case 0x24:
                                            try
                                            {
                                                dispatchToSDK(m2m2Packet);
                                                Print_Command_Pkts(m2m2Packet, "REG_WRITE_RESP");
                                            }
                                            catch (Exception e)
                                            {
                                                Console.WriteLine("exception in enqueue = " + e);
                                            }
                                            break;

                                        case 0x22:
                                            try
                                            {
                                                Print_Command_Pkts(m2m2Packet, "REG_READ_RESP");
                                                dispatchToSDK(m2m2Packet);
                                            }
                                            catch (Exception e)
                                            {
                                                Console.WriteLine("exception in enqueue = " + e);
                                            }
                                            break;
                                    }
                                    break;

                                // File-system replies often set both expectedEchoReceived and
                                // expectedEchoReceived_Log, so both the command waiter and the log
                                // or download waiter are released.
                                case 0xC501:
                                case 0xC601:
                                    switch (m2m2Packet[cmd_index])
                                    {
                                        case 0x1C:
                                            ushort alarmSource = (ushort)(((m2m2Packet[2] << 8) & 0xFF00) | (m2m2Packet[3] & 0xFF));
                                            if (0xC703 == alarmSource || 0xC808 == alarmSource)
                                            {
                                                dispatchToSDK(m2m2Packet);
                                            }
                                            Print_Command_Pkts(m2m2Packet, "ALARM_NOTIFICATION_RESP");
                                            break;

                                        // The debug continue reply is dispatched, signalled and
                                        // logged. It sets only the command event, not the log
                                        // event.
                                        case 0xB3:
                                            dispatchToSDK(m2m2Packet);
                                            expectedEchoReceived.Set();
                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX::", "FILE_SYS_CMD_STREAM_CONTINUE_DEBUG_RESP");
                                            }
                                            Print_Command_Pkts(m2m2Packet, "FILE_SYS_CMD_STREAM_CONTINUE_DEBUG_RESP");
                                            break;

                                        // The key-value reply is not sent to the SDK, and its log
                                        // label differs from its print label.
                                        case 0x65:
                                            expectedEchoReceived.Set();
                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX::", "CMD_KEY_VALUE_PAIR_RESP");
                                            }
                                            Print_Command_Pkts(m2m2Packet, "SUBJECT_ID_RESP");
                                            break;

                                        case 0x67:
                                            // The error flag is cleared first and set again only
                                            // outside multi-view when the status is 0x4D. Each
                                            // start-log reply therefore replaces the earlier
                                            // result.
                                            is_fs_error = false;
                                            if (true == this.isMultiView)
                                            {
                                                dispatchToSDK(m2m2Packet);
                                            }
                                            else if (0x4D == m2m2Packet[stat_index])
                                            {
                                                is_fs_error = true;
                                            }
                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX::", "CMD_DCFG_START_LOG_RESP");
                                            }
                                            expectedEchoReceived.Set();
                                            Print_Command_Pkts(m2m2Packet, "START_LOG_RESP");
                                            break;

                                        // The stop-log reply does not touch is_fs_error. Only the
                                        // start-log reply clears or sets it.
                                        case 0x69:
                                            if (true == this.isMultiView)
                                            {
                                                dispatchToSDK(m2m2Packet);
                                            }
                                            expectedEchoReceived.Set();
                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX::", "CMD_DCFG_STOP_LOG_RESP");
                                            }
                                            Print_Command_Pkts(m2m2Packet, "STOP_LOG_RESP");
                                            break;

                                        case 0x6B:
                                            dispatchToSDK(m2m2Packet);
                                            expectedEchoReceived.Set();
                                            expectedEchoReceived_Log.Set();
                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX::", "CMD_LOG_USER_CONFIG_DATA_RESP");
                                            }
                                            Print_Command_Pkts(m2m2Packet, "LOW TOUCH STREAM RESP");
                                            break;

                                        // The file-count reply is dispatched and logged, then
                                        // queued on fsInfoQueue, and then both events are set.
                                        case 0x71:
                                            dispatchToSDK(m2m2Packet);
                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX:", "CMD_GET_NUMBER_OF_FILE_RESP");
                                            }
                                            fsInfoQueue.Enqueue(m2m2Packet);
                                            expectedEchoReceived.Set();
                                            expectedEchoReceived_Log.Set();
                                            Print_Command_Pkts(m2m2Packet, "GET_NUMBER_OF_FILE_RESP");
                                            break;

                                        case 0x05:
                                            // A stream-start status of 0x4A forces a stop and
                                            // marks that the maximum file count was reached.
                                            if (0x4A == m2m2Packet[stat_index])
                                            {
                                                is_force_stop = true;
                                                is_max_file_create = true;
                                            }
                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX:      ", "CMD_STREAM_START_RESP");
                                            }
                                            fsInfoQueue.Enqueue(m2m2Packet);
                                            expectedEchoReceived.Set();
                                            expectedEchoReceived_Log.Set();
                                            Print_Command_Pkts(m2m2Packet, "STREAM_START_RESP");
                                            break;

                                        // These codes share the stream-start labels. Unlike 0x05
                                        // they are dispatched to the SDK and do not look at the
                                        // status byte.
                                        case 0x77:
                                        case 0xA1:
                                            dispatchToSDK(m2m2Packet);
                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX:      ", "CMD_STREAM_START_RESP");
                                            }
                                            fsInfoQueue.Enqueue(m2m2Packet);
                                            expectedEchoReceived.Set();
                                            expectedEchoReceived_Log.Set();
                                            Print_Command_Pkts(m2m2Packet, "STREAM_START_RESP");
                                            break;

                                        case 0x07:
                                            // A stop status of 0x48 or 0x49 forces a stop. Any
                                            // stop reply marks the file-system run as no longer
                                            // started.
                                            if (0x48 == m2m2Packet[stat_index] || 0x49 == m2m2Packet[stat_index])
                                            {
                                                is_force_stop = true;
                                            }
                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX:      ", "CMD_STREAM_STOP_RESP");
                                            }
                                            is_fs_started = false;
                                            fsInfoQueue.Enqueue(m2m2Packet);
                                            expectedEchoReceived.Set();
                                            expectedEchoReceived_Log.Set();
                                            Print_Command_Pkts(m2m2Packet, "STREAM_STOP_RESP");
                                            break;

                                        // This stop code is dispatched to the SDK and does not
                                        // test the status byte. It still clears is_fs_started.
                                        case 0x79:
                                            dispatchToSDK(m2m2Packet);
                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX:      ", "CMD_STREAM_STOP_RESP");
                                            }
                                            is_fs_started = false;
                                            fsInfoQueue.Enqueue(m2m2Packet);
                                            expectedEchoReceived.Set();
                                            expectedEchoReceived_Log.Set();
                                            Print_Command_Pkts(m2m2Packet, "STREAM_STOP_RESP");
                                            break;

                                        // The force-stop reply queues to fsInfoQueue like the
                                        // start and stop replies, but changes no flags.
                                        case 0x5B:
                                            dispatchToSDK(m2m2Packet);
                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX::", "CMD_STREAM_FORCE_STOP_LOG_RESP");
                                            }
                                            fsInfoQueue.Enqueue(m2m2Packet);
                                            expectedEchoReceived.Set();
                                            expectedEchoReceived_Log.Set();
                                            Print_Command_Pkts(m2m2Packet, "FORCE_STOP_LOG_RESP");
                                            break;

                                        // The volume info reply has its own queue,
                                        // fsVolumeInfoQueue, separate from fsInfoQueue.
                                        case 0x4F:
                                            try
                                            {
                                                dispatchToSDK(m2m2Packet);
                                                if (is_save_enabled == true)
                                                {
                                                    Save_Command_Pkts(m2m2Packet, "RX::", "CMD_FS_VOL_INFO_RESP");
                                                }
                                                fsVolumeInfoQueue.Enqueue(m2m2Packet);
                                                Print_Command_Pkts(m2m2Packet, "FS_VOL_INFO_RESP");
                                                expectedEchoReceived.Set();
                                                expectedEchoReceived_Log.Set();
                                            }
                                            catch (Exception e)
                                            {
                                                Console.WriteLine("exception in enqueue = " + e);
                                            }
                                            break;

                                        // The format reply sets both events before its command log
                                        // write.
                                        case 0x47:
                                            dispatchToSDK(m2m2Packet);
                                            expectedEchoReceived.Set();
                                            expectedEchoReceived_Log.Set();
                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX::", "CMD_FS_FORMAT_RESP");
                                            }
                                            Print_Command_Pkts(m2m2Packet, "FS_FORMAT_RESP");
                                            break;

                                        case 0x51:
                                        case 0x53:
                                            expectedEchoReceived.Set();
                                            expectedEchoReceived_Log.Set();
                                            // A status reply clears both the started and
                                            // not-started flags before the queued reply is read.
                                            is_fs_started = false;
                                            is_fs_not_started = false;
                                            dispatchToSDK(m2m2Packet);
                                            // The status reply is queued on subcriberStatusQueue,
                                            // which no other case in this method fills.
                                            subcriberStatusQueue.Enqueue(m2m2Packet);
                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX::", "CMD_FS_STATUS_RESP");
                                            }
                                            Print_Command_Pkts(m2m2Packet, "FS_STATUS_RESP");
                                            break;

                                        case 0x6D:
                                            dispatchToSDK(m2m2Packet);
                                            expectedEchoReceived.Set();
                                            expectedEchoReceived_Log.Set();
                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX::", "CMD_FS_FIND_CONFIG_RESP");
                                            }
                                            Print_Command_Pkts(m2m2Packet, "FS_FIND_CONFIG_RESP");
                                            break;

                                        case 0x6F:
                                            expectedEchoReceived.Set();
                                            expectedEchoReceived_Log.Set();
                                            dispatchToSDK(m2m2Packet);
                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX::", "CMD_FS_CONFIG_DELETE_RESP");
                                            }
                                            Print_Command_Pkts(m2m2Packet, "FS_CONFIG_DELETE_RESP");
                                            break;

                                        case 0x4D:
                                            // File download chunks arrive as 0x4D. Status 0x00 is
                                            // data, 0x43 is end of stream and 0x01 is an error.
                                            // Only the log event is set, because no single command
                                            // reply is pending while chunks arrive.
                                            expectedEchoReceived_Log.Set();
                                            if (0x00 == m2m2Packet[stat_index])
                                            {
                                                // Data chunks are passed whole to
                                                // parseFSStreamResponse. They are not dispatched to
                                                // the SDK or written to the command log here.
                                                parseFSStreamResponse(m2m2Packet);
                                            }
                                            else if (0x43 == m2m2Packet[stat_index])
                                            {
                                                Print_Command_Pkts(m2m2Packet, "FS_END_OF_STREAM_RESP");
                                                Analog.Generic.ExceptionPrint.PrintInfo("---------FS End of stream----------");
                                                // parseFSEndOfStream runs after the end-of-stream
                                                // messages are printed, on the same frame.
                                                parseFSEndOfStream(m2m2Packet);
                                            }
                                            else if (0x01 == m2m2Packet[stat_index])
                                            {
                                                Console.WriteLine("FS stream Error");
                                                Print_Command_Pkts(m2m2Packet, "FS_STREM_ERROR_RESP");
                                                Analog.Generic.ExceptionPrint.PrintInfo("---------FS stream Error----------");
                                                // is_FileSystem_Error is set before the callback
                                                // runs, so a handler that reads it during the
                                                // callback sees true.
                                                is_FileSystem_Error = true;
                                                // The status callback reports the file-system error
                                                // to the UI. It is skipped when no handler is
                                                // attached.
                                                Status_Callback?.Invoke(M2M2UARTTransferClass.Status.FS_ERROR);
                                                if (is_save_enabled == true)
                                                {
                                                    Save_Command_Pkts(m2m2Packet, "RX::", "FS_STREAM_ERROR");
                                                }
                                            }
                                            break;

                                        // These three codes only dispatch and wake the log waiter.
                                        // The command waiter is not signalled for them.
                                        case 0x7B:
                                        case 0x85:
                                        case 0xA5:
                                            dispatchToSDK(m2m2Packet);
                                            expectedEchoReceived_Log.Set();
                                            break;

                                        // The list reply also wakes only the log waiter and writes
                                        // to the command log.
                                        case 0x49:
                                            dispatchToSDK(m2m2Packet);
                                            expectedEchoReceived_Log.Set();
                                            if (is_save_enabled == true)
                                            {
                                                Save_Command_Pkts(m2m2Packet, "RX::", "CMD_FS_LIST_RESP");
                                            }
                                            break;
                                    }

                                    // This runs after the command switch, for every file-system
                                    // frame. Offset 8 is the command byte, the same as cmd_index.
                                    if (0x4B == m2m2Packet[8])
                                    {
                                        // A 0x4B frame from these sources has no case in the
                                        // switch above or in the second switch. This block is all
                                        // the handling it gets.
                                        if (is_save_enabled == true)
                                        {
                                            Save_Command_Pkts(m2m2Packet, "RX::", "FS_CANCEL");
                                        }
                                        expectedEchoReceived.Set();
                                        expectedEchoReceived_Log.Set();
                                        Print_Command_Pkts(m2m2Packet, "FS_CANCEL");
                                    }

                                    // A cancel reply with status 0x00 or 0x08 ends an in-progress
                                    // download. It also discards any partial output.
                                    if (0x55 == m2m2Packet[cmd_index] && (0x00 == m2m2Packet[stat_index] || 0x08 == m2m2Packet[stat_index]))
                                    {
                                        expectedEchoReceived.Set();
                                        expectedEchoReceived_Log.Set();
                                        Print_Command_Pkts(m2m2Packet, "FS_STREAM_CANCEL_RESP");
                                        if (is_save_enabled == true)
                                        {
                                            Save_Command_Pkts(m2m2Packet, "RX::", "FS_STREAM_CANCEL_RESP");
                                        }

                                        // The file cleanup runs only when a download writer is
                                        // open. With no writer, the cancel reply just wakes both
                                        // waiters.
                                        if (m2m2Writer != null)
                                        {
                                            // The cancel flag is set before the writer is closed,
                                            // so download code that checks it stops writing.
                                            CancelDownload = true;
                                            m2m2Writer.Close();
                                            m2m2Writer = null;
                                            // The 1 s pause gives other threads time to release
                                            // the file before it is deleted. A delete that still
                                            // fails is only logged, and the current file name and
                                            // the raw collection flag are then left unchanged.
                                            Thread.Sleep(1000);
                                            try
                                            {
                                                // Both the cancel path and the JSON file next to
                                                // FS_In_FilePath are deleted. This method does not
                                                // set either path.
                                                File.Delete(FS_In_FilePath_Cancel);
                                                File.Delete(FS_In_FilePath + ".json");
                                                // The current name and the raw collection flag are
                                                // reset only after both deletes have succeeded.
                                                current_FSfilename = "";
                                                collectRawData = false;
                                            }
                                            catch (Exception e)
                                            {
                                                Console.WriteLine("File Delete Exception " + e);
                                            }
                                        }
                                    }
                                    break;

                                case 0xC502:
                                case 0xC590:
                                case 0xC600:
                                case 0xC602:
                                case 0xC680:
                                case 0xC690:
                                case 0xC691:
                                    // For these sources only command 0x28 is dispatched and saved
                                    // raw. Every frame from them is still recorded in the command
                                    // log.
                                    if (0x28 == m2m2Packet[cmd_index])
                                    {
                                        try
                                        {
                                            dispatchToSDK(m2m2Packet);
                                            // The raw save here needs only is_save_rawdata, with
                                            // no per-sensor log option.
                                            if (is_save_rawdata == true)
                                            {
                                                Save_Rawdata_Pkts(m2m2Packet, "parsedata");
                                            }
                                        }
                                        catch (Exception e)
                                        {
                                            Console.WriteLine("exception in enqueue = " + e);
                                        }
                                    }
                                    if (is_save_enabled == true)
                                    {
                                        Save_Command_Pkts(m2m2Packet, "RX::", "Battery_Resp");
                                    }
                                    break;

                                case 0xC6A0:
                                case 0xC6B0:
                                case 0xC700:
                                case 0xC701:
                                case 0xC702:
                                case 0xC703:
                                case 0xC704:
                                case 0xC705:
                                    try
                                    {
                                        // Byte 9 is taken as the RSSI value. It is queued only
                                        // while RSSI playback is active. result is set and then
                                        // cleared straight away.
                                        double rssiValue = m2m2Packet[9];
                                        result = rssiValue.ToString();
                                        if (is_RSSI_PlayClicked)
                                        {
                                            // The value comes from one byte of the frame, so
                                            // RSSIQueue only receives numbers from 0 to 255.
                                            RSSIQueue.Enqueue(rssiValue);
                                        }
                                        result = "";
                                    }
                                    catch (Exception e)
                                    {
                                        Console.WriteLine("exception in enqueue = " + e);
                                    }
                                    if (is_save_enabled == true)
                                    {
                                        // RSSI frames are logged with an RSSI prefix and the
                                        // APP_CLI label instead of RX::.
                                        Save_Command_Pkts(m2m2Packet, "RSSI:  ", "APP_CLI");
                                    }
                                    break;

                                // These sources and 0xFFFF are accepted with no action. Their
                                // command byte can still match the second switch.
                                case 0xC800:
                                case 0xC801:
                                case 0xC802:
                                case 0xC803:
                                case 0xC804:
                                case 0xC805:
                                case 0xFFFF:
                                    break;

                                default:
                                    break;
                            }
                      
                            // This second switch runs for every command frame after the source
                            // switch, keyed on the command byte alone. A frame can therefore
                            // signal expectedEchoReceived once here and once above.
                            switch (m2m2Packet[cmd_index])
                            {
                                // A 0x2D reply from any source is parsed as a clock calibration by
                                // psmHandler_Inst. This includes the 0xC110 reply already queued
                                // above.
                                case 0x2D:
                                    expectedEchoReceived.Set();
                                    Print_Command_Pkts(m2m2Packet, "MULTIMODE_CLK_CALIB_RESP");

                                    psmHandler_Inst.ParseClockCalibResp(m2m2Packet);

                                    break;
                                case 0x0D:
                                    Print_Command_Pkts(m2m2Packet, "SUB_RESP");
                                    // Offset 8 is the command byte, which is 0x0D in this case. So
                                    // this test is never true for a frame that reaches it.
                                    if (m2m2Packet[8] == 0x01)
                                    {
                                        is_status_failed = true;
                                    }
                                    // The signal comes before the SDK dispatch, so a waiter may
                                    // resume before the SDK has seen the subscribe reply.
                                    expectedEchoReceived.Set();

                                    // Subscribe, unsubscribe, start and stop replies reach the SDK
                                    // only from this fixed list of sources.
                                    switch (SourceType)
                                    {
                                        case 0xC102:
                                        case 0xC106:
                                        case 0xC110:
                                        case 0xC300:
                                        case 0xC301:
                                        case 0xC302:
                                        case 0xC304:
                                        case 0xC305:
                                        case 0xC306:
                                        case 0xC307:
                                        case 0xC500:
                                        case 0xC80B:
                                        case 0xC80C:
                                            dispatchToSDK(m2m2Packet);
                                            break;
                                    }

                                    if (is_save_enabled == true)
                                    {
                                        Save_Command_Pkts(m2m2Packet, "RX::", "SUB_RESP");
                                    }
                                    break;

                                // 0x73 is printed and logged with the subscribe labels, but it is
                                // dispatched from every source, without the fixed list.
                                case 0x73:
                                    dispatchToSDK(m2m2Packet);

                                    Print_Command_Pkts(m2m2Packet, "SUB_RESP");
                                    expectedEchoReceived.Set();

                                    if (is_save_enabled == true)
                                    {
                                        Save_Command_Pkts(m2m2Packet, "RX::", "SUB_RESP");
                                    }
                                    break;

                                // The unsubscribe reply is queued to unsubsciberInfoQueue for
                                // every source. Only the SDK dispatch is limited to the fixed
                                // list.
                                case 0x0F:

                                    Print_Command_Pkts(m2m2Packet, "UNSUB_RESP");
                                    unsubsciberInfoQueue.Enqueue(m2m2Packet);

                                    expectedEchoReceived.Set();

                                    switch (SourceType)
                                    {
                                        case 0xC102:
                                        case 0xC106:
                                        case 0xC110:
                                        case 0xC300:
                                        case 0xC301:
                                        case 0xC302:
                                        case 0xC304:
                                        case 0xC305:
                                        case 0xC306:
                                        case 0xC307:
                                        case 0xC500:
                                        case 0xC80B:
                                        case 0xC80C:
                                            dispatchToSDK(m2m2Packet);
                                            break;                                        
                                    }

                                    if (is_save_enabled == true)
                                    {
                                        Save_Command_Pkts(m2m2Packet, "RX::", "UNSUB_RESP");
                                    }
                                    break;

                                // Like 0x73, this second unsubscribe code is dispatched from every
                                // source, and it is also queued.
                                case 0x75:
                                    dispatchToSDK(m2m2Packet);

                                    Print_Command_Pkts(m2m2Packet, "UNSUB_RESP");
                                    unsubsciberInfoQueue.Enqueue(m2m2Packet);

                                    expectedEchoReceived.Set();
                                    if (is_save_enabled == true)
                                    {
                                        Save_Command_Pkts(m2m2Packet, "RX::", "UNSUB_RESP");
                                    }
                                    break;

                                // Start replies are signalled for every source. For 0xC501 and
                                // 0xC601, both events were already set for 0x05 above.
                                case 0x05:
                                    expectedEchoReceived.Set();
                                    switch (SourceType)
                                    {
                                        case 0xC102:
                                        case 0xC106:
                                        case 0xC110:
                                        case 0xC300:
                                        case 0xC301:
                                        case 0xC302:
                                        case 0xC304:
                                        case 0xC305:
                                        case 0xC306:
                                        case 0xC307:
                                        case 0xC500:
                                        case 0xC80B:
                                        case 0xC80C:
                                            dispatchToSDK(m2m2Packet);
                                            break;                                        
                                    }
                                    Print_Command_Pkts(m2m2Packet, "START_RESP");

                                    if (is_save_enabled == true)
                                    {
                                        Save_Command_Pkts(m2m2Packet, "RX::", "START_RESP");
                                    }

                                    break;

                                // Stop replies follow the same pattern as start replies and use
                                // the same fixed list for the SDK.
                                case 0x07:
                                    expectedEchoReceived.Set();
                                    switch (SourceType)
                                    {
                                        case 0xC102:
                                        case 0xC106:
                                        case 0xC110:
                                        case 0xC300:
                                        case 0xC301:
                                        case 0xC302:
                                        case 0xC304:
                                        case 0xC305:
                                        case 0xC306:
                                        case 0xC307:
                                        case 0xC500:
                                        case 0xC80B:
                                        case 0xC80C:
                                            dispatchToSDK(m2m2Packet);
                                            break;                                        
                                    }
                                    Print_Command_Pkts(m2m2Packet, "STOP_RESP");

                                    if (is_save_enabled == true)
                                    {
                                        Save_Command_Pkts(m2m2Packet, "RX::", "STOP_RESP");
                                    }
                                    break;

                                // The decimation reply only signals. It is not sent to the SDK or
                                // parsed.
                                case 0x2C:
                                    expectedEchoReceived.Set();
                                    Print_Command_Pkts(m2m2Packet, "DECIMAT_RESP");

                                    if (is_save_enabled == true)
                                    {
                                        Save_Command_Pkts(m2m2Packet, "RX::", "DECIMATION_RESP");
                                    }
                                    break;

                                case 0x47:
                                case 0x5D:
                                case 0x5F:
                                    // These shared command codes are treated as algorithm version
                                    // replies only for 0xC3xx sources other than 0xC302. 0xC302
                                    // uses the same codes for other replies.
                                    if (0xC3 == m2m2Packet[src_msb] && 0xC302 != SourceType)
                                    {
                                        dispatchToSDK(m2m2Packet);
                                        try
                                        {
                                            Print_Command_Pkts(m2m2Packet, "ALGO_VER_RESP");
                                            expectedEchoReceived.Set();
                                        }
                                        catch (Exception e)
                                        {
                                            Console.WriteLine("exception in FirmwareInfo enqueue = " + e);
                                        }

                                        if (is_save_enabled == true)
                                        {
                                            Save_Command_Pkts(m2m2Packet, "RX::", "ALGO_VER_RESP");
                                        }
                                    }
                                    break;

                                // The switch-to-type reply is printed and signalled for any
                                // source. eSwithToType is not changed in this method.
                                case 0x41:
                                    Print_Command_Pkts(m2m2Packet, "SWICTH_TO_TYPE_RESP");
                                    expectedEchoReceived.Set();
                                    break;
                                // The PSM get replies below are parsed by psmHandler_Inst before
                                // the signal, so the parsed values are ready when the waiter
                                // resumes.
                                case 0x1D:
                                    Print_Command_Pkts(m2m2Packet, "GET_PSM_COUNT_RESP");
                                    psmHandler_Inst.Parse_PSMCountResponse(m2m2Packet);
                                    expectedEchoReceived.Set();
                                    break;
                                case 0x1F:
                                    Print_Command_Pkts(m2m2Packet, "GET_PSM_INFO_RESP");
                                    psmHandler_Inst.Parse_PSMInfo(m2m2Packet);
                                    expectedEchoReceived.Set();
                                    break;
                                // The PSM set replies only signal. Only the get replies are
                                // parsed.
                                case 0x21:
                                    Print_Command_Pkts(m2m2Packet, "SET_PSM_INFO_RESP");
                                    expectedEchoReceived.Set();
                                    break;
                                case 0x29:
                                    Print_Command_Pkts(m2m2Packet, "SET_PSM_DEC_RESP");
                                    expectedEchoReceived.Set();
                                    break;
                                case 0x2F:
                                    Print_Command_Pkts(m2m2Packet, "SET_PSM_AGC_RESP");
                                    expectedEchoReceived.Set();
                                    break;
                                case 0x2B:
                                    Print_Command_Pkts(m2m2Packet, "GET_PSM_DEC_RESP");
                                    psmHandler_Inst.Parse_PSMDataRate(m2m2Packet);
                                    expectedEchoReceived.Set();
                                    break;
                                case 0x31:
                                    Print_Command_Pkts(m2m2Packet, "GET_PSM_AGC_RESP");

                                    psmHandler_Inst.Parse_AGC_Status_Response(m2m2Packet);
                                    expectedEchoReceived.Set();
                                    break;

                                // The host data rate reply follows the same parse-then-signal
                                // order.
                                case 0x27:
                                    Print_Command_Pkts(m2m2Packet, "GET_SYS_DATARATE_RESP");

                                    psmHandler_Inst.Parse_HostDataRate(m2m2Packet);
                                    expectedEchoReceived.Set();
                                    break;

                                case 0x25:
                                    Print_Command_Pkts(m2m2Packet, "SET_SYS_DATARATE_RESP");

                                    expectedEchoReceived.Set();
                                    break;

                                // For 0xC111, this signals a second time, after the source switch
                                // has already set the event.
                                case 0x33:
                                    Print_Command_Pkts(m2m2Packet, "SET_DEFAULT_DCFG_RESP");

                                    expectedEchoReceived.Set();
                                    break;

                            }

                            // Any command frame whose length byte is 66 is also treated as a
                            // version reply, from any source, in addition to whatever the switches
                            // already did.
                            if (66 == m2m2Packet[len_index])
                            {
                                // The enqueue, the print and the signal share one try. A failure
                                // stops this block from signalling, although the switches above
                                // may already have signalled.
                                try
                                {
                                    // Example: a 0xC500 version reply whose length byte is 66 is
                                    // queued to adpdInfoQueue twice, once by its own case and once
                                    // here.
                                    adpdInfoQueue.Enqueue(m2m2Packet);
                                    Print_Command_Pkts(m2m2Packet, "GET_VERSION_RESP");
                                    expectedEchoReceived.Set();
                                }
                                catch (Exception e)
                                {
                                    Console.WriteLine("exception in FirmwareInfo enqueue = " + e);
                                }
                            }

                        }
                    }
                    }


                    catch (Exception e)
                    {
                        // Any exception in routing abandons the rest of the handling for this
                        // frame only. The loop then goes on to the next frame, and a waiter not
                        // yet signalled for this frame is not signalled.
                        Console.WriteLine("exception in data splitter = " + e);
                    }
                }
                }
            
        }
    }
}
