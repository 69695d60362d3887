/*
 * Scans a binary stream for an 8-byte packet header made of four 16-bit big-endian fields: source,
 * destination, length and checksum. ExtractHeader slides a two-byte window over the stream until
 * the pair is a listed source. It then reads the destination and the length, and accepts them only
 * if the destination is listed and the length is one the constructor's table allows for that
 * source. Bytes that fail to start a header go into NotParsedQueue in the order read, and the
 * decoded fields land in the public properties. Several flags are static, so every instance reads
 * and writes the same values.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;


namespace LogHandlerSpO2
{
    class M2M2Packet
    {
        /// <summary>
        /// Static, so shared by all instances; ExtractHeader sets it to true when reading stops
        /// with an exception, such as the end of the stream.
        /// </summary>
        static Boolean isLastNotparsedPacket = false;

        internal static bool IsLastNotparsedPacket
        {
            get { return M2M2Packet.isLastNotparsedPacket; }
            set { M2M2Packet.isLastNotparsedPacket = value; }
        }

        /// <summary>
        /// Set to true by ExtractHeader when bytes are rejected while Rawpacket_Queue_count is
        /// nonzero; nothing here sets it back to false.
        /// </summary>
        internal static Boolean isPrevPacketInvalid = false;
        internal static Boolean isTimestampInvalid = false;
        /// <summary>
        /// Exit condition of the search loop; it is static, so ExtractHeader clears it before
        /// returning to let the next call search again.
        /// </summary>
        static Boolean isPacketFound = false;
        /// <summary>
        /// Maps a source address to the Length values allowed for it; Check_Length accepts a header
        /// only through this table.
        /// </summary>
        Dictionary<int, List<int>> lenInfo;

        /// <summary>
        /// Receives every byte dropped during the header search, in stream order, so the caller can
        /// still see data that formed no header.
        /// </summary>
        private System.Collections.Concurrent.ConcurrentQueue<byte> notParsedQueue = new System.Collections.Concurrent.ConcurrentQueue<byte>();
       
        internal System.Collections.Concurrent.ConcurrentQueue<byte> NotParsedQueue
        {
            get { return notParsedQueue; }
            set { notParsedQueue = value; }
        }
        /// <summary>
        /// Destination values that Check_Destination accepts, compared after the two bytes are
        /// joined big-endian.
        /// </summary>
        private readonly int[] destinationPacket = { 0xC500, 0xC501, 0xC703, 0xC700, 0xC701, 0xC404, 0xC705, 0xC808, 0xC80A, 0xD200, 0xD400, 0xD600, 0xD800, 0xDA00, 0xDC00, 0xDE00, 0xE200, 0xE400 };
        /// <summary>
        /// Source values that Check_Source accepts; a source also needs an entry in lenInfo to pass
        /// the length check.
        /// </summary>
        private readonly int[] sourcePacket = { 0xC580, 0xC500, 0xC304, 0xC201, 0xC202, 0xC401, 0xC402, 0xC406, 0xC404, 0xC6B0, 0xC6B1, 0xC691, 0xC405, 0xC400, 0xC408, 0xC80C, 0xC811, 0xC813, 0xC810, 0xC812, 0xC80B, 0xC815, 0xC409, 0xC101, 0xC102, 0xC300, 0xC301, 0xC800, 0xC801, 0xC803, 0xC80D, 0xC501, 0xC6C0, 0xC307, 0xC407, 0xC203, 0xC110, 0xC211, 0xC212, 0xC213, 0xC214, 0xC215, 0xC216, 0xC217, 0xC218, 0xC219, 0xC21A, 0xC21B, 0xC21C, 0xC21D, 0xC21E, 0xC21F, 0xC220, 0xC221, 0xC222, 0xC223, 0xC224, 0xC225, 0xC226, 0xC227, 0xC228, 0xC229, 0xC22A, 0xC814, 0xC818, 0xC81F, 0xC820, 0xC821, 0xD100, 0xD300, 0xD500, 0xD700, 0xD900, 0xC21D, 0xDB00, 0xDD00, 0xE100, 0xE300, 0xB000, 0xB001, 0xB002, 0xB003, 0xB004, 0xB005, 0xB006, 0xB007, 0xB008, 0xB009, 0xB00A, 0xB00B, 0xB00C, 0xB00D, 0xC824, 0xC825, 0xC826, 0xC827, 0xC828, 0xC829, 0xC82A, 0xC82B, 0xC82C, 0xC82D, 0xC82E, 0xC82F, 0xC830, 0xC831, 0xC832, 0xC833, 0xC834, 0xC835, 0xC836, 0xC837, 0xC838, 0xC839, 0xC83A, 0xC840, 0xC841 };
        /// <summary>
        /// Two-byte sliding window; src[0] is the older byte and src[1] the newer one.
        /// </summary>
        private byte[] src = new byte[2];

        /// <summary>
        /// Returns Length minus the 8 header bytes, the count still to read. For example, a length
        /// of 0x39 (57) returns 49. If an exception ends the search, it returns Length - 8 from
        /// whatever Length last held, which may come from a rejected candidate or an earlier call.
        /// </summary>
        public Int32 ExtractHeader(ref BinaryReader reader)
        {
            int itr = 0;
            try
            {
                do
                {
                    // ReadByte throws at the end of the stream, which leaves the loop through the
                    // catch below.
                    byte b = (byte)(reader.ReadByte());
                    src[itr] = b;
                    itr++;
                    // Tests only when the window is full; after a rejection itr is 1, so one new
                    // byte completes the next candidate.
                    if (itr == 2)
                    {
                        if (Check_Source(src))
                        {
                            // Near the end of the stream ReadBytes can return fewer than 2 bytes;
                            // indexing them then throws inside the check's own try, and the check
                            // returns false.
                            byte[] dest = (byte[])(reader.ReadBytes(2));
                            if (Check_Destination(dest))
                            {
                                byte[] len = (byte[])(reader.ReadBytes(2));
                                if (Check_Length(len))
                                {
                                    byte[] checksum = (byte[])(reader.ReadBytes(2));
                                    // Joined big-endian: bytes 0x12, 0x34 give 0x1234.
                                    int lsb = checksum[1];
                                    int msb = checksum[0] << 8;
                                    Checksum = lsb | msb;

                                    isPacketFound = true;
                                }
                                else
                                {
                                    // A rejection while the caller still counts raw packet bytes
                                    // marks the previous packet invalid.
                                    if (Rawpacket_Queue_count != 0)
                                    {
                                        isPrevPacketInvalid = true;
                                    }
                                    itr = 0;
                                    
                                    // On a bad length, both source bytes, both destination bytes
                                    // and the first length byte are queued. The second length byte
                                    // becomes the new src[0], so the search resumes from the last
                                    // byte read, and earlier bytes are not tested again as a
                                    // source.
                                    Enqueue_NotParsedData(src);
                                    Enqueue_NotParsedData(dest);
                                    NotParsedQueue.Enqueue(len[itr]);
                                    itr = 1;
                                    src[itr - 1] = len[itr];
                                    continue;
                                }
                            }
                            else
                            {
                                if (Rawpacket_Queue_count != 0)
                                {
                                    isPrevPacketInvalid = true;
                                }
                                // On a bad destination, both source bytes and the first
                                // destination byte are queued, and the second destination byte
                                // starts the next window.
                                itr = 0;
                                Enqueue_NotParsedData(src);
                                NotParsedQueue.Enqueue(dest[itr]);
                                itr = 1;
                                src[itr - 1] = dest[itr];
                                continue;
                            }
                        }
                        else
                        {
                            if (Rawpacket_Queue_count != 0)
                            {
                                isPrevPacketInvalid = true;
                            }
                            // On a bad source, only the older byte is dropped and the window
                            // shifts by one. For example, with 0x00 0xC2 0x01, the pair 0x00C2 is
                            // rejected and 0x00 is queued; 0xC2 moves to src[0], and the next read
                            // forms 0xC201.
                            itr = 0;
                            NotParsedQueue.Enqueue(src[itr]);
                            itr = 1;
                            src[itr - 1] = src[itr];
                            continue;
                        }
                    }


                } while (!isPacketFound);
            }
            catch (Exception)
            {
                IsLastNotparsedPacket = true;

            }
            // Without this reset the static flag would stay true, and the do-while of the next
            // call would exit after reading a single byte.
            isPacketFound = false;
            return Length - 8;

        }

        /// <summary>
        /// Joins len big-endian into Length, then looks up the Source that Check_Source stored. It
        /// returns true only if that source has an entry and its list contains Length. A source in
        /// sourcePacket with no entry here, such as 0xC803, always fails. Length keeps its value
        /// even when the check fails.
        /// </summary>
        private Boolean Check_Length(byte[] len)
        {
            try
            {
                int lsb = len[1];
                int msb = len[0] << 8;
                Length = lsb | msb;
                if ((lenInfo != null))
                {
                    foreach (KeyValuePair<int, List<int>> entry in lenInfo)
                    {
                        if (entry.Key == Source)
                        {
                            foreach (Int32 leninfo in entry.Value)
                            {
                                if (leninfo == Length)
                                {

                                    return true;
                                }
                            }
                            // Keys are unique, so once the source's entry is found and no length
                            // matched, the search stops.
                            break;
                        }

                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return false;

        }

        /// <summary>
        /// Joins dest big-endian into Destination, which keeps its value even when the check fails.
        /// </summary>
        private Boolean Check_Destination(byte[] dest)
        {
            try
            {
                int lsb = dest[1];
                int msb = dest[0] << 8;
                Destination = lsb | msb;
                if (destinationPacket.Contains(Destination))
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return false;
        }

        //Function to check if the received bytes form a known source address.
        private Boolean Check_Source(byte[] src)
        {
            try
            {
                // Source is stored even on rejection; Check_Length reads it right after a
                // successful check.
                int lsb = src[1];
                int msb = src[0] << 8;
                Source = lsb | msb;
                if (sourcePacket.Contains(Source))
                {
                    return true;
                }

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return false;
        }

        /// <summary>
        /// Copies the bytes into NotParsedQueue in array order, so queued data stays in stream
        /// order.
        /// </summary>
        private void Enqueue_NotParsedData(byte[] packet)
        {
            try
            {
                foreach (var data in packet)
                    NotParsedQueue.Enqueue(data);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

        }
 
        /// <summary>
        /// ExtractHeader fills Checksum, Source, Destination and Length; Seqno, Payload and
        /// Is_source_found are not assigned in this class.
        /// </summary>
        public Int32 Checksum { get; set; }
        public Int32 Source { get; set; }
        public Int32 Destination { get; set; }
        public Int32 Length { get; set; }
        public Int32 Seqno { get; set; }
        public byte[] Payload { get; set; }
        public Boolean Is_source_found { get; set; }
        /// <summary>
        /// Builds lenInfo. Dictionary.Add throws on a repeated key, and the catch would then leave
        /// every later entry out of the table.
        /// </summary>
        public M2M2Packet()
        {
            try
            {
                lenInfo = new Dictionary<int, List<int>>();
                // Each list holds the Length values accepted for the source in the key, compared
                // with the full decoded field; ExtractHeader subtracts the 8 header bytes from it.
                lenInfo.Add(0xC201, new List<int>() { 0x39, 0x37, 0x3B, 0x33 });
                lenInfo.Add(0xC500, new List<int>() { 0x15, 0x23, 0x42, 0x48, 0x17, 0x0B, 0x0C, 0x0F, 0x11, 0x12, 0x24 });
                lenInfo.Add(0xC300, new List<int>() { 0x42, 0xD7, 0xDF, 0xE3, 0xEB });
                lenInfo.Add(0xC301, new List<int>() { 0x14, 0x42, 0x48, 0x17 });
                lenInfo.Add(0xC202, new List<int>() { 0x37 });
                lenInfo.Add(0xC400, new List<int>() { 0x2E, 0x2A });
                lenInfo.Add(0xC401, new List<int>() { 0x3D });
                lenInfo.Add(0xC402, new List<int>() { 0x3D });
                lenInfo.Add(0xC404, new List<int>() { 0x13, 0x17 });
                lenInfo.Add(0xC405, new List<int>() { 0x4F, 0x48 });
                lenInfo.Add(0xC406, new List<int>() { 0x14 });
                lenInfo.Add(0xC407, new List<int>() { 0x3D, 0x3F, 0x41, 0x42, 0x4E });
                lenInfo.Add(0xC408, new List<int>() { 0x2C, 0x32, 0x42, 0x15 });
                lenInfo.Add(0xC409, new List<int>() { 0x19 });
                lenInfo.Add(0xC815, new List<int>() { 0x14, 0x3E });
                lenInfo.Add(0xC691, new List<int>() { 0x14, 0x10, 0x13, 0x12 });
                lenInfo.Add(0xC580, new List<int>() { 0x42, 0x24 });
                lenInfo.Add(0xC304, new List<int>() { 0x42 });
                lenInfo.Add(0xC101, new List<int>() { 0x97 });
                lenInfo.Add(0xC102, new List<int>() { 0x97, 0x98, 0xF0 });
                lenInfo.Add(0xC110, new List<int>() { 0xF0, 0x0F });
                lenInfo.Add(0xC6B0, new List<int>() { 0x30 });
                lenInfo.Add(0xC6B1, new List<int>() { 0x30 });
                lenInfo.Add(0xC6C0, new List<int>() { 0x26, 0x2E });
                lenInfo.Add(0xC501, new List<int>() { 0x1B, 0x27 });
                lenInfo.Add(0xC800, new List<int>() { 0x13, 0x14, 0x17 });
                lenInfo.Add(0xC801, new List<int>() { 0x13, 0x14, 0x17 });
                lenInfo.Add(0xC810, new List<int>() { 0x42, 0x1A });
                lenInfo.Add(0xC812, new List<int>() { 0x42, 0x6F });
                lenInfo.Add(0xC80C, new List<int>() { 0x42 });
                lenInfo.Add(0xC80D, new List<int>() { 0x19 });
                lenInfo.Add(0xC811, new List<int>() { 0x11 });
                lenInfo.Add(0xC813, new List<int>() { 0x1D });
                lenInfo.Add(0xC814, new List<int>() { 0x1C });
                lenInfo.Add(0xC818, new List<int>() { 0x14 });
                lenInfo.Add(0xC81F, new List<int>() { 0x14 });
                lenInfo.Add(0xC820, new List<int>() { 0x14 });
                lenInfo.Add(0xC821, new List<int>() { 0x14 });
                lenInfo.Add(0xC203, new List<int>() { 0x39 });
                lenInfo.Add(0xC211, new List<int>() { 0x2C, 0x2E, 0x114 });
                lenInfo.Add(0xC212, new List<int>() { 0x2C, 0x2E, 0x114 });
                lenInfo.Add(0xC213, new List<int>() { 0x2C, 0x2E, 0x114 });
                lenInfo.Add(0xC214, new List<int>() { 0x2C, 0x2E, 0x114 });
                lenInfo.Add(0xC215, new List<int>() { 0x2C, 0x2E, 0x114 });
                lenInfo.Add(0xC216, new List<int>() { 0x2C, 0x2E, 0x114 });
                lenInfo.Add(0xC217, new List<int>() { 0x2C, 0x2E, 0x114 });
                lenInfo.Add(0xC218, new List<int>() { 0x2C, 0x2E, 0x114 });
                lenInfo.Add(0xC219, new List<int>() { 0x2C, 0x2E, 0x114 });
                lenInfo.Add(0xC21A, new List<int>() { 0x2C, 0x2E, 0x114 });
                lenInfo.Add(0xC21B, new List<int>() { 0x2C, 0x2E, 0x114 });
                lenInfo.Add(0xC21C, new List<int>() { 0x2C, 0x2E, 0x114 });
                lenInfo.Add(0xC21D, new List<int>() { 0x19, 0x1B });
                lenInfo.Add(0xC21E, new List<int>() { 0x2C, 0x2E, 0x114 });
                lenInfo.Add(0xC21F, new List<int>() { 0x2C, 0x2E, 0x114 });
                lenInfo.Add(0xC220, new List<int>() { 0x2C, 0x2E, 0x114 });
                lenInfo.Add(0xC221, new List<int>() { 0x2C, 0x2E, 0x114 });
                lenInfo.Add(0xC222, new List<int>() { 0x2C, 0x2E, 0x114 });
                lenInfo.Add(0xC223, new List<int>() { 0x2C, 0x2E, 0x114 });
                lenInfo.Add(0xC224, new List<int>() { 0x2C, 0x2E, 0x114 });
                lenInfo.Add(0xC225, new List<int>() { 0x2C, 0x2E, 0x114 });
                lenInfo.Add(0xC226, new List<int>() { 0x2C, 0x2E, 0x114 });
                lenInfo.Add(0xC227, new List<int>() { 0x2C, 0x2E, 0x114 });
                lenInfo.Add(0xC228, new List<int>() { 0x2C, 0x2E, 0x114 });
                lenInfo.Add(0xC229, new List<int>() { 0x2C, 0x2E, 0x114 });
                lenInfo.Add(0xC22A, new List<int>() { 0x2C, 0x2E, 0x114 });
                lenInfo.Add(0xD100, new List<int>() { 0x3F, 0x4F });
                lenInfo.Add(0xD300, new List<int>() { 0x32, 0x50 });
                lenInfo.Add(0xD500, new List<int>() { 0x17F });
                lenInfo.Add(0xD700, new List<int>() { 0x78 });
                lenInfo.Add(0xD900, new List<int>() { 0x60 });
                lenInfo.Add(0xDB00, new List<int>() { 0x60 });
                lenInfo.Add(0xDD00, new List<int>() { 0x258 });
                lenInfo.Add(0xE100, new List<int>() { 0x3E8 });
                lenInfo.Add(0xE300, new List<int>() { 0x19 });
                lenInfo.Add(0xB000, new List<int>() { 0x2C, 0x2E, 0x114 });
                lenInfo.Add(0xB001, new List<int>() { 0x2C, 0x2E, 0x114 });
                lenInfo.Add(0xB002, new List<int>() { 0x2C, 0x2E, 0x114 });
                lenInfo.Add(0xB003, new List<int>() { 0x2C, 0x2E, 0x114 });
                lenInfo.Add(0xB004, new List<int>() { 0x2C, 0x2E, 0x114 });
                lenInfo.Add(0xB005, new List<int>() { 0x2C, 0x2E, 0x114 });
                lenInfo.Add(0xB006, new List<int>() { 0x2C, 0x2E, 0x114 });
                lenInfo.Add(0xB007, new List<int>() { 0x2C, 0x2E, 0x114 });
                lenInfo.Add(0xB008, new List<int>() { 0x2C, 0x2E, 0x114 });
                lenInfo.Add(0xB009, new List<int>() { 0x2C, 0x2E, 0x114 });
                lenInfo.Add(0xB00A, new List<int>() { 0x2C, 0x2E, 0x114 });
                lenInfo.Add(0xB00B, new List<int>() { 0x2C, 0x2E, 0x114 });
                lenInfo.Add(0xB00C, new List<int>() { 0x2C, 0x2E, 0x114 });
                lenInfo.Add(0xB00D, new List<int>() { 0x19, 0x1B });
                lenInfo.Add(0xC827, new List<int>() { 0x2B, 0x17, 0x7D, 0xEF });
                lenInfo.Add(0xC828, new List<int>() { 0x2B });
                lenInfo.Add(0xC829, new List<int>() { 0x2B });
                lenInfo.Add(0xC82A, new List<int>() { 0x2B });
                lenInfo.Add(0xC82B, new List<int>() { 0x2B });
                lenInfo.Add(0xC82C, new List<int>() { 0x2B });
                lenInfo.Add(0xC82D, new List<int>() { 0x2B });
                lenInfo.Add(0xC82E, new List<int>() { 0x21 });
                lenInfo.Add(0xC82F, new List<int>() { 0x37 });
                lenInfo.Add(0xC830, new List<int>() { 0x2B, 0x2C, 0x1B, 0x23, 0x41 });
                lenInfo.Add(0xC831, new List<int>() { 0x1B, 0x21, 0x2C, 0x3B });
                lenInfo.Add(0xC832, new List<int>() { 0x37 });
                lenInfo.Add(0xC833, new List<int>() { 0x23, 0x24, 0x2A });
                lenInfo.Add(0xC834, new List<int>() { 0x12, 0x3B, 0x3F, 0x43, 0x47, 0x49 });
                lenInfo.Add(0xC835, new List<int>() { 0x42 });
                lenInfo.Add(0xC836, new List<int>() { 0x15 });
                lenInfo.Add(0xC837, new List<int>() { 0x2D });
                lenInfo.Add(0xC838, new List<int>() { 0x2F, 0x4E });
                lenInfo.Add(0xC839, new List<int>() { 0x2F, 0x4E });
                lenInfo.Add(0xC83A, new List<int>() { 0x2F, 0x4E });
                lenInfo.Add(0xC841, new List<int>() { 0x12 });
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
        /// <summary>
        /// Set by the caller; while it is nonzero, any rejected byte sets isPrevPacketInvalid.
        /// </summary>
        public Int32 Rawpacket_Queue_count { get; set; }


    }
}
