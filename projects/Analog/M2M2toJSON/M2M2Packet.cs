/*
 * Scans a binary stream for the 8-byte header of an M2M2 packet and reads its fields into
 * properties. ExtractHeader builds a two-byte window from the stream and checks it against the
 * known source IDs. After a match it reads the destination, then the length, which must be one of
 * the values listed for that source, and then the checksum, all as big-endian 16-bit values. Bytes
 * that fail the search go, in stream order, into NotParsedQueue. The method returns the payload
 * size and leaves the reader at the first payload byte; static flags shared by every instance
 * record whether bytes were rejected after earlier data and whether the stream ran out.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace M2M2toJSON
{
    /// <summary>
    /// Per-instance state holds the fields of the last header found, while isPacketFound,
    /// isPrevPacketInvalid, isTimestampInvalid and isLastNotparsedPacket are static and so are
    /// shared by every instance.
    /// </summary>
    class M2M2Packet
    {
        #region "Declartion"
        /// <summary>
        /// Accepted destination IDs, compared with a value built from dest[0] as the high byte;
        /// Check_Destination searches the array linearly.
        /// </summary>
        private readonly int[] destinationPacket = new int[] { 0xC500, 0xC501, 0xC703, 0xC700, 0xC701, 0xC404, 0xC705, 0xC808, 0xD200, 0xD400, 0xD600, 0xD800, 0xDA00, 0xDC00, 0xDE00, 0xE200, 0xE400 };
        /// <summary>
        /// Accepted source IDs. A two-byte window must match one of these before any further header
        /// bytes are read, and hex letter case makes no difference (0xC800 equals 0xc800).
        /// </summary>
        private readonly int[] sourcePacket = new int[]
        {
            0xc580 , 0xc500, 0xc304 , 0xc201 , 0xc202,
            0xc401 , 0xc402 , 0xc406 , 0xc404 , 0xc6b0,
            0xc6b1 , 0xc691 , 0xc405 , 0xc400 , 0xc408,
            0xc80c , 0xc811 , 0xc813 , 0xc810 , 0xc812,
            0xc80b , 0xc815 , 0xc409 , 0xc101 , 0xc102,
            0xc300 , 0xc301 , 0xC800 , 0xC801 , 0xC803,
            0xc80d , 0xc501 , 0xc6c0 , 0xc307 , 0xc407,
            0xc203 , 0xc110 , 0xc211 , 0xC212 , 0xC213,
            0xC214 , 0xC215 , 0xC216 , 0xC217 , 0xC218,
            0xC219 , 0xC21A , 0xC21B , 0xC21C , 0xC21D,
            0xC21E , 0xC21F , 0xC220 , 0xC221 , 0xC222,
            0xC223 , 0xC224 , 0xC225 , 0xC226 , 0xC227,
            0xC228 , 0xC229 , 0xC22A , 0xc814 , 0xc818,
            0xc81f , 0xC820 , 0xC821 , 0xD100 , 0xD300,
            0xd500 , 0xd700 , 0xd900 , 0xC21D , 0xdb00,
            0xdd00 , 0xe100 , 0xe300 , 0xb000,
                                                            0xb001,0xb002,0xb003,0xb004,0xb005,
                                                            0xb006,0xb007,0xb008,0xb009,0xb00A,
                                                            0xb00B,0xb00C,0xb00D,
        };
        /// <summary>
        /// Sliding two-byte window for the candidate source ID. ExtractHeader fills it one byte at
        /// a time and, on a mismatch, keeps one byte in slot 0 and refills slot 1.
        /// </summary>
        private byte[] src = new byte[2];

        /// <summary>
        /// Set when a read past the end of the stream ends ExtractHeader; callers read it through
        /// IsLastNotparsedPacket.
        /// </summary>
        private static bool isLastNotparsedPacket;
        /// <summary>
        /// Raised whenever bytes are rejected while Rawpacket_Queue_count is nonzero; nothing in
        /// this class clears it.
        /// </summary>
        internal static bool isPrevPacketInvalid = false;
        internal static bool isTimestampInvalid = false;
        #endregion

        /// <summary>
        /// Exit flag for the ExtractHeader loop. It is static and is reset to false before each
        /// return.
        /// </summary>
        private static bool isPacketFound = false;
        /// <summary>
        /// Receives, in stream order, each byte that ExtractHeader rejects while searching for a
        /// header.
        /// </summary>
        private ConcurrentQueue<byte> notParsedQueue = new ConcurrentQueue<byte>();
        /// <summary>
        /// Maps each source ID to the total packet lengths allowed for it, header bytes included.
        /// </summary>
        private Dictionary<int, List<int>> lenInfo;

        #region Properties
        /// <summary>
        /// Big-endian value of the last two header bytes; it is only stored here.
        /// </summary>
        public int Checksum { get; set; }
        public int Destination { get; set; }
        public bool Is_source_found { get; set; }
        /// <summary>
        /// Total packet length taken from the header. Check_Length sets it even when the value is
        /// then rejected.
        /// </summary>
        public int Length { get; set; }
        public byte[] Payload { get; set; }
        /// <summary>
        /// Set by the caller; when nonzero, any rejected bytes set isPrevPacketInvalid.
        /// </summary>
        public int Rawpacket_Queue_count { get; set; }
        public int Seqno { get; set; }
        /// <summary>
        /// Check_Source sets this on every window it tries, so Check_Length sees the source that
        /// has just matched.
        /// </summary>
        public int Source { get; set; }
        internal static bool IsLastNotparsedPacket { get => isLastNotparsedPacket; set => isLastNotparsedPacket = value; }
        internal ConcurrentQueue<byte> NotParsedQueue { get => notParsedQueue; set => notParsedQueue = value; }
        #endregion
        #region Methods

        public M2M2Packet()
        {
            try
            {
                // Add throws on a repeated key, and the catch would then leave only the entries
                // added before it. A source listed in sourcePacket but absent here never passes
                // Check_Length.
                lenInfo = new Dictionary<int, List<int>>();
                // Example: source 0xC201 with length bytes 0x00 0x39 gives Length 57, which is
                // listed, so ExtractHeader returns 49 payload bytes.
                lenInfo.Add(0xc201, new List<int> { 57, 55, 59, 51 });
                lenInfo.Add(0xc500, new List<int> { 21, 35, 66, 23, 11, 12, 15, 17, 18, 36 });
                lenInfo.Add(0xc300, new List<int> { 66, 215, 223, 227, 235 });
                lenInfo.Add(0xc301, new List<int> { 20, 66, 23 });
                lenInfo.Add(0xc202, new List<int> { 55 });
                lenInfo.Add(0xc400, new List<int> { 46, 42 });
                lenInfo.Add(0xc401, new List<int> { 61 });
                lenInfo.Add(0xc402, new List<int> { 61 });
                lenInfo.Add(0xc404, new List<int> { 19, 23 });
                lenInfo.Add(0xc405, new List<int> { 79, 72 });
                lenInfo.Add(0xc406, new List<int> { 20 });
                lenInfo.Add(0xc407, new List<int> { 61, 63, 65, 66, 78 });
                lenInfo.Add(0xc408, new List<int> { 44, 50, 66, 21 });
                lenInfo.Add(0xc409, new List<int> { 25 });
                lenInfo.Add(0xc815, new List<int> { 20 });
                lenInfo.Add(0xc691, new List<int> { 20, 16, 18 });
                lenInfo.Add(0xc580, new List<int> { 66, 36 });
                lenInfo.Add(0xc304, new List<int> { 66 });
                lenInfo.Add(0xc101, new List<int> { 151 });
                lenInfo.Add(0xc102, new List<int> { 151, 152, 240 });
                lenInfo.Add(0xc110, new List<int> { 240, 15 });
                lenInfo.Add(0xc6b0, new List<int> { 48 });
                lenInfo.Add(0xc6b1, new List<int> { 48 });
                lenInfo.Add(0xc6c0, new List<int> { 38, 46 });
                lenInfo.Add(0xc501, new List<int> { 27, 39 });
                lenInfo.Add(0xc800, new List<int> { 19, 20, 23 });
                lenInfo.Add(0xc801, new List<int> { 19, 20, 23 });
                lenInfo.Add(0xc810, new List<int> { 66, 26 });
                lenInfo.Add(0xc812, new List<int> { 66, 111 });
                lenInfo.Add(0xc80c, new List<int> { 66 });
                lenInfo.Add(0xc80d, new List<int> { 25 });
                lenInfo.Add(0xc811, new List<int> { 17 });
                lenInfo.Add(0xc813, new List<int> { 29 });
                lenInfo.Add(0xc814, new List<int> { 28 });
                lenInfo.Add(0xc818, new List<int> { 20 });
                lenInfo.Add(0xc81F, new List<int> { 20 });
                lenInfo.Add(0xc820, new List<int> { 20 });
                lenInfo.Add(0xc821, new List<int> { 20 });
                lenInfo.Add(0xc203, new List<int> { 57 });
                lenInfo.Add(0xc211, new List<int> { 44, 46, 276 });
                lenInfo.Add(0xc212, new List<int> { 44, 46, 276 });
                lenInfo.Add(0xc213, new List<int> { 44, 46, 276 });
                lenInfo.Add(0xc214, new List<int> { 44, 46, 276 });
                lenInfo.Add(0xc215, new List<int> { 44, 46, 276 });
                lenInfo.Add(0xc216, new List<int> { 44, 46, 276 });
                lenInfo.Add(0xc217, new List<int> { 44, 46, 276 });
                lenInfo.Add(0xc218, new List<int> { 44, 46, 276 });
                lenInfo.Add(0xc219, new List<int> { 44, 46, 276 });
                lenInfo.Add(0xc21A, new List<int> { 44, 46, 276 });
                lenInfo.Add(0xc21B, new List<int> { 44, 46, 276 });
                lenInfo.Add(0xc21C, new List<int> { 44, 46, 276 });
                lenInfo.Add(0xc21D, new List<int> { 25, 27 });
                lenInfo.Add(0xc21E, new List<int> { 44, 46, 276 });
                lenInfo.Add(0xc21F, new List<int> { 44, 46, 276 });
                lenInfo.Add(0xc220, new List<int> { 44, 46, 276 });
                lenInfo.Add(0xc221, new List<int> { 44, 46, 276 });
                lenInfo.Add(0xc222, new List<int> { 44, 46, 276 });
                lenInfo.Add(0xc223, new List<int> { 44, 46, 276 });
                lenInfo.Add(0xc224, new List<int> { 44, 46, 276 });
                lenInfo.Add(0xc225, new List<int> { 44, 46, 276 });
                lenInfo.Add(0xc226, new List<int> { 44, 46, 276 });
                lenInfo.Add(0xc227, new List<int> { 44, 46, 276 });
                lenInfo.Add(0xc228, new List<int> { 44, 46, 276 });
                lenInfo.Add(0xc229, new List<int> { 44, 46, 276 });
                lenInfo.Add(0xc22A, new List<int> { 44, 46, 276 });
                lenInfo.Add(0xd100, new List<int> { 63, 79 });
                lenInfo.Add(0xd300, new List<int> { 50, 80 });
                lenInfo.Add(0xd500, new List<int> { 383 });
                lenInfo.Add(0xd700, new List<int> { 120 });
                lenInfo.Add(0xd900, new List<int> { 96 });
                lenInfo.Add(0xdb00, new List<int> { 96 });
                lenInfo.Add(0xdd00, new List<int> { 600 });
                lenInfo.Add(0xe100, new List<int> { 1000 });

                lenInfo.Add(0xe300, new List<int> { 25 });
                lenInfo.Add(0xb000, new List<int> { 44, 46, 276 });
                lenInfo.Add(0xb001, new List<int> { 44, 46, 276 });
                lenInfo.Add(0xb002, new List<int> { 44, 46, 276 });
                lenInfo.Add(0xb003, new List<int> { 44, 46, 276 });
                lenInfo.Add(0xb004, new List<int> { 44, 46, 276 });
                lenInfo.Add(0xb005, new List<int> { 44, 46, 276 });
                lenInfo.Add(0xb006, new List<int> { 44, 46, 276 });
                lenInfo.Add(0xb007, new List<int> { 44, 46, 276 });
                lenInfo.Add(0xb008, new List<int> { 44, 46, 276 });
                lenInfo.Add(0xb009, new List<int> { 44, 46, 276 });
                lenInfo.Add(0xb00a, new List<int> { 44, 46, 276 });
                lenInfo.Add(0xb00b, new List<int> { 44, 46, 276 });
                lenInfo.Add(0xb00c, new List<int> { 44, 46, 276 });
                lenInfo.Add(0xb00d, new List<int> { 25, 27 });

            }
            catch (Exception exc)
            {
                // Only the message is printed, and the object is still created with whatever
                // entries were added.
                Console.WriteLine(exc.Message);
            }
        }

        /// <summary>
        /// Extract header i.e. checks to see id packetmatches any sourec id. If matches then checks for all the entries. If all matches the extrats the header.
        /// </summary>
        /// <param name="reader">reader object</param>
        /// <returns>length of the payload</returns>
        public int ExtractHeader(ref BinaryReader reader)
        {
            // Count of bytes now held in src; the source check runs only when it reaches 2.
            int i = 0;
            try
            {
                do
                {
                    // ReadByte throws at the end of the stream, and that ends the search when no
                    // further header exists.
                    byte byteRead = reader.ReadByte();
                    src[i++] = byteRead;

                    if (i == 2)
                    {
                        var isSrcFound = Check_Source(src);
                        if (isSrcFound == true)
                        {
                            // Near the end of the stream ReadBytes can return fewer than two
                            // bytes. Check_Destination then fails on the index and returns false,
                            // and the indexing in the mismatch branch throws into the outer catch.
                            var dest = reader.ReadBytes(2);
                            var isDestFound = Check_Destination(dest);
                            if (isDestFound == true)
                            {
                                var length = reader.ReadBytes(2);
                                var isLenValid = Check_Length(length);
                                if (isLenValid == true)
                                {
                                    var chksum = reader.ReadBytes(2);
                                    // chksum[0] is the high byte, so bytes 0x12 0x34 give 0x1234.
                                    int cse = chksum[1];
                                    int csr = chksum[0] << 8;
                                    Checksum = cse | csr;
                                    // All four fields matched, so the loop ends with the reader
                                    // just past the checksum.
                                    isPacketFound = true;
                                }
                                else
                                {
                                    // Rejecting bytes after earlier packets have been counted
                                    // marks the previous packet as invalid.
                                    if (Rawpacket_Queue_count != 0)
                                        isPrevPacketInvalid = true;
                                    i = 0;

                                    // Both source bytes, both destination bytes and length[0] are
                                    // queued. length[1] becomes src[0] of the next candidate, so
                                    // the scan resumes from that byte.
                                    Enqueue_NotParsedData(src);
                                    Enqueue_NotParsedData(dest);
                                    // i is 0 here, so this queues length[0].
                                    this.NotParsedQueue.Enqueue(length[i]);
                                    i = 1;
                                    src[(i - 1)] = length[i];
                                    continue;
                                }
                            }
                            else
                            {
                                if (Rawpacket_Queue_count != 0)
                                    isPrevPacketInvalid = true;

                                // Both source bytes and dest[0] are rejected; dest[1] is kept as
                                // the first byte of the next candidate source.
                                i = 0;
                                Enqueue_NotParsedData(src);
                                this.NotParsedQueue.Enqueue(dest[i]);
                                i = 1;
                                src[(i - 1)] = dest[i];
                                continue;
                            }
                        }
                        else
                        {
                            if (Rawpacket_Queue_count != 0) isPrevPacketInvalid = true;

                            // Only src[0] is rejected and src[1] slides down, so a source ID is
                            // found at any byte offset. For example, bytes 0x00 0xC5 0x00 first
                            // fail as 0x00C5 and then match 0xC500.
                            i = 0;
                            this.NotParsedQueue.Enqueue(src[i]);
                            i = 1;
                            src[(i - 1)] = src[i];
                            continue;
                        }
                    }
                    else
                    {
                        // Only one byte is held so far, so the loop reads the next one.
                        continue;
                    }

                } while (!isPacketFound);
            }
            catch (Exception exc)
            {
                // Bytes already in src when the stream ends stay there and are not added to
                // NotParsedQueue.
                IsLastNotparsedPacket = true;
            }
            // The flag is shared, and the do-while tests it only after its first pass. Left true,
            // it would make the next call stop after reading a single byte.
            isPacketFound = false;
            // Length counts the 8 header bytes, so Length 23 returns 15. After an end-of-stream
            // exit, Length still holds the last value Check_Length set.
            return (this.Length - 8);
        }

        /// <summary>
        /// Checks whether the packet destination matches with any of the destinations packet.
        /// </summary>
        /// <param name="dest">Destination</param>
        /// <returns>true if destination was found.</returns>
        private bool Check_Destination(byte[] dest)
        {
            try
            {
                // dest[0] is the high byte, so 0xC5 0x00 gives 0xC500. An array shorter than two
                // bytes throws here and the method returns false.
                int d_low = dest[1];
                int d_high = dest[0] << 8;
                this.Destination = d_low | d_high;
                if (destinationPacket.Contains(Destination))
                {
                    return true;
                }
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
            }

            return false;
        }

        /// <summary>
        /// Checks if the length is valid or not.
        /// </summary>
        /// <param name="len">Length of the payload.</param>
        /// <returns></returns>
        private bool Check_Length(byte[] len)
        {
            try
            {
                // len[0] is the high byte. Length is stored before it is checked, and
                // ExtractHeader's return value uses it.
                int l_low = len[1];
                int l_high = len[0] << 8;
                Length = l_low | l_high;
                if (lenInfo != null)
                {
                    // Scans every entry for the key equal to Source, giving the same result as a
                    // direct lookup. The length is valid only if it appears in that source's list.
                    foreach (var item in lenInfo)
                    {
                        if (item.Key == this.Source)
                        {
                            List<int> x = item.Value;
                            foreach (var item1 in x)
                            {
                                if (item1 == Length)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
            }

            // Reached when Source has no entry or its list does not contain Length.
            return false;
        }

        /// <summary>
        /// Checks whether the source is valid or not.
        /// </summary>
        /// <param name="src">Source byte array.</param>
        /// <returns>True if matches with any known source id.</returns>
        private bool Check_Source(byte[] src)
        {
            try
            {
                // src[0] is the high byte. Source is overwritten on every window, whether it
                // matches or not.
                int s_low = src[1];
                int s_high = src[0] << 8;
                Source = s_low | s_high;
                if (sourcePacket.Contains(Source))
                {
                    return true;
                }
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
            }

            return false;
        }

        #region Non-Parsed data operations

        /// <summary>
        /// Enqueue the non-parsed packet to a different queue
        /// </summary>
        /// <param name="packet">byte array</param>

        private void Enqueue_NotParsedData(byte[] packet)
        {
            try
            {
                // Bytes are queued in array order, which keeps the order in which they were read
                // from the stream.
                for (int id = 0; id < packet.Length; id++)
                {
                    this.NotParsedQueue.Enqueue(packet[id]);
                }
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
            }
        }
        #endregion
        #endregion
    }
}
