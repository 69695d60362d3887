/*
 * Parses Intel HEX text into contiguous memory areas, kept in `areas` as ISO-8859-1 strings (one
 * character per byte) keyed by start address. Read_hex reads one line at a time and hands each
 * record to parse_line, which decodes and checks it, then acts on the record type. Data records
 * are merged by insert_data_str at segbase plus the record address. Segment and linear address
 * records set segbase and mode, which carry over to all later lines. A start-address record sets
 * start, and an end-of-file record stops reading. The remaining methods are standalone hex,
 * binary, Base64 and checksum conversions.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;

namespace Wavetool_Software
{
    class ihex
    {
        #region Parameters
        /// <summary>
        /// Scratch buffers and header fields below are overwritten on every parsed line, so they
        /// only hold values from the most recent record.
        /// </summary>
        byte[] unpack;
        byte[] data;
        byte[] checksum;
        byte[] temp_data;
        byte[] hex_data;

        int length = 0;
        int address = 0;
        int type = 0;
        int dataend = 0;
        int segbase = 0;

        public int mode = 0;
        public int row_byte = 0;
        public int start = 0;
        /// <summary>
        /// Maps each area's start address to its bytes as an ISO-8859-1 string. Because that
        /// encoding is one character per byte, string length equals byte count.
        /// </summary>
        public Dictionary<uint?, string> areas;
        Dictionary<int, byte[]> areas_bytes;

        /// <summary>
        /// One decoded record: its type code, its 16-bit address field and its data bytes.
        /// </summary>
        struct parse_data
        {
            public int type;
            public int addrs;
            public byte[] data;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Defaults are 8-bit mode, 16 bytes per row and start address 0, with both area maps
        /// empty.
        /// </summary>
        public ihex()
        {
            mode = 8;
            row_byte = 16;
            start = 0;
            areas_bytes = new Dictionary<int, byte[]>();
            areas = new Dictionary<uint?, string>();

        }

        public void Read_hex(FileStream str)
        {
            try
            {
                byte[] binaryData = new byte[str.Length];

                StreamReader SrRead = new StreamReader(str);
                
                // Reads until the stream is exhausted or an end-of-file record (type 1) is met.
                // Any later lines are ignored.
                while (SrRead.Peek() != -1)
                {
                    String read_data = SrRead.ReadLine();
                    
                    read_data = read_data.Trim();
                    // Removes every colon, not just the leading record mark, before the text is
                    // turned into bytes.
                    read_data = read_data.Replace(":", "");
                    parse_data data_block = parse_line(read_data);

                    #region Command sets
                    if (data_block.type == 0)
                    {
                        // segbase is added to every data record, so it must have been set by an
                        // earlier type 2 or 4 record.
                        insert_data_str(((uint)(segbase + data_block.addrs)), data_block.data);
                    }
                    else if (data_block.type == 1)
                    {
                        break;
                    }
                    else if (data_block.type == 2)
                    {
                        // The segment value times 16 becomes the base of later addresses. Type 3
                        // only changes the mode.
                        set_mode(16);
                        temp_data = new byte[2];
                        // The two data bytes hold the segment big-endian. Reversing them puts the
                        // low byte first for the "<H" unpack, e.g. 12 00 becomes 00 12 and reads
                        // as 0x1200, giving segbase 0x12000.
                        Array.Copy(data_block.data, temp_data, temp_data.Length);
                        Array.Reverse(temp_data);
                        object[] temp = StructConverter.Unpack("<H", temp_data);
                        segbase = Convert.ToInt32(temp[0]) << 4;
                    }
                    else if (data_block.type == 3)
                    {
                        set_mode(16);
                    }
                    else if (data_block.type == 4)
                    {
                        set_mode(32);
                        temp_data = new byte[2];
                        Array.Copy(data_block.data, temp_data, temp_data.Length);
                        Array.Reverse(temp_data);
                        object[] temp = StructConverter.Unpack("<H", temp_data);
                        // Upper 16 bits of a linear address, e.g. 0x0800 gives segbase 0x08000000.
                        segbase = Convert.ToInt32(temp[0]) << 16;
                        Debug.WriteLine("segbase = " + segbase);
                    }
                    else if (data_block.type == 5)
                    {
                        set_mode(32);
                        temp_data = new byte[4];
                        Array.Copy(data_block.data, temp_data, temp_data.Length);
                        Array.Reverse(temp_data);
                        object[] temp = StructConverter.Unpack("<I", temp_data);
                        // The four data bytes are reversed in the same way, so a big-endian 32-bit
                        // start address can be read by "<I".
                        set_start(Convert.ToInt32(temp[0]));
                    }
                    else
                    {
                        // Any record type above 5 ends the read with this exception, which the
                        // handler below logs and rethrows.
                        throw new Exception("Value Error");
                    }

                    #endregion
                }
            }
            catch (Exception ex1)
            {
                Debug.WriteLine("exception in read data = " + ex1);
                throw;
            }

        }

        /// <summary>
        /// Byte-array counterpart of insert_data_str, working on areas_bytes. When no area covers
        /// istart, the bytes become a new area keyed by istart.
        /// </summary>
        void insert_data(int istart, byte[] idata)
        {
            int iend = istart + idata.Length;

            int ar = getarea(istart);

            if (ar == 0)
            {
                areas_bytes.Add(istart, idata);
            }
            else
            {
                idata = areas_bytes[ar];

                int l_idx = istart - ar;
                int r_idx = iend - ar;

                byte[] new_temp = new byte[start];
                byte[] new_temp1 = new byte[idata.Length - r_idx + 1];

                Array.Copy(idata, 0, new_temp, 0, new_temp.Length);
                Array.Copy(idata, r_idx, new_temp1, 0, new_temp1.Length);

            }
        }

        void insert_data_str(uint istart, byte[] idata)
        {
            try
            {
                // ISO-8859-1 maps each byte to exactly one character, so the string can hold
                // arbitrary binary data with no loss.
                String tem_data = ASCII8ToString(idata);

                uint iend = (uint)((long)(uint)istart + tem_data.Length);

                uint? ar = getarea_str(istart);

                if (ar == null)
                {
                    // No existing area covers istart, so a new area starts here.
                    areas.Add(istart, tem_data);
                }
                else
                {
                    string gett = areas[ar];
                    uint l_idx = (uint)(istart - ar);
                    uint r_idx = (uint)(iend - ar);

                    // Keeps the area's first l_idx characters, then appends the new data. E.g. an
                    // area at 0x100 holding 16 bytes and a record at 0x110 with 16 bytes gives
                    // l_idx 16 and a 32-character area.
                    string temp = gett.Substring(0, (int)l_idx);
                    string temp1 = "";

                    string final_val = temp + tem_data + temp1;

                    areas[ar] = final_val;
                }
            }
            catch (Exception ex1)
            {
                // Errors here are logged and swallowed, so a failed merge does not stop Read_hex.
                Debug.WriteLine("Exception in insert data = " + ex1);
            }
        }

        String ASCII8ToString(byte[] ASCIIData)
        {
            Encoding iso = Encoding.GetEncoding("iso-8859-1");

            return iso.GetString(ASCIIData);
        }

        byte[] stringToASCII8(String p_str)
        {
            Encoding iso = Encoding.GetEncoding("iso-8859-1");

            return iso.GetBytes(p_str);
        }

        /// <summary>
        /// Returns the start key of the first area whose range start..start+length, end included,
        /// contains the address, or 0 when none does.
        /// </summary>
        int getarea(int address)
        {
            foreach (KeyValuePair<int, byte[]> keys in areas_bytes)
            {
                var C = keys.Key;
                var April = keys.Value;

                int sart = C;
                int eend = sart + April.Length;

                if (address >= sart && address <= eend)
                {
                    return sart;
                }
            }

            return 0;
        }

        /// <summary>
        /// Like getarea but over `areas`. The end is inclusive, so an address exactly one past an
        /// area's last byte still matches it. That lets consecutive records join into one area.
        /// Returns null when no area matches.
        /// </summary>
        uint? getarea_str(uint address)
        {
            foreach (KeyValuePair<uint?, string> keys in areas)
            {
                uint temp = (uint)keys.Key;
                var April = keys.Value;

                uint sart = temp;
                uint eend = (uint)((ulong)sart + (ulong)April.Length);

                if (address >= sart && address <= eend)
                {
                    return sart;
                }
            }

            return null;
        }

        void set_mode(int p_mode)
        {
            mode = p_mode;
        }

        void set_row_bytes(int p_rowbyte)
        {
            // Only 0 to 255 bytes per row are accepted.
            if (p_rowbyte < 0 || p_rowbyte > 255)
            {
                throw new Exception("Row Index out of Range");
            }

            row_byte = p_rowbyte;
        }

        void set_start(int p_start)
        {
            start = p_start;
        }


        parse_data parse_line(String read_data)
        {
            parse_data tempData;

            hex_data = StringToByteArray(read_data);
            unpack = new byte[4];
            // The first four bytes are the header: length, address high, address low, type.
            // Reversing them gives type, address low, address high, length, which lines up with
            // the "<BHB" fields read back below. E.g. 10 01 00 00 becomes 00 00 01 10, read as
            // type 0, address 0x0100, length 0x10.
            Array.Copy(hex_data, unpack, unpack.Length);
            Array.Reverse(unpack);

            object[] result = StructConverter.Unpack("<BHB", unpack);
        
            type = Convert.ToInt32(result.ElementAt(0));
            address = Convert.ToInt32(result.ElementAt(1));
            length = Convert.ToInt32(result.ElementAt(2));

            
            dataend = length + 4;
            data = new byte[length];

            // Data starts right after the four header bytes and runs for `length` bytes.
            Array.Copy(hex_data, 4, data, 0, data.Length);

            checksum = new byte[dataend];

            // The checksum covers the header and data, that is length + 4 bytes. The stored
            // checksum is the final byte of the line.
            Array.Copy(hex_data, 0, checksum, 0, checksum.Length);

            int hexChk = hex_data[hex_data.Length - 1];

            int calChk = calc_checksum(checksum);


            if (hexChk != calChk)
            {
                Debug.WriteLine("Checksum do not match");
                throw new Exception("Checksum not matched");
            }

            tempData.type = type;
            tempData.addrs = address;
            tempData.data = data;

            return tempData;

        }

        /// <summary>
        /// Text-based variant of parse_line. The line must start with a colon for Hex2Binary to
        /// convert it. The bit string is turned back into characters, and the header is read in
        /// file order as length, address, type, without the byte reversal parse_line uses.
        /// </summary>
        parse_data parse_line_string(String read_data)
        {
            parse_data tempData;

            String binValue = Hex2Binary(read_data);

            String binNAsciiVal = BinaryToString(binValue);

            String headerBin = binNAsciiVal.Substring(0, 4);

            byte[] headerVal = Encoding.ASCII.GetBytes(headerBin);

            object[] result = StructConverter.Unpack("<BHB", headerVal);

            length = Convert.ToInt32(result.ElementAt(0));
            address = Convert.ToInt32(result.ElementAt(1));
            type = Convert.ToInt32(result.ElementAt(2));

            dataend = length + 4;

            String dataBin = binNAsciiVal.Substring(4, (int)dataend - 4);

            byte[] dataVal = Encoding.ASCII.GetBytes(dataBin);

            String chkBin = binNAsciiVal.Substring(binNAsciiVal.Length - 2);

            byte[] chkVal = Encoding.ASCII.GetBytes(chkBin);

            String chkNullBin = binNAsciiVal.Substring(0, (int)dataend);

            byte[] chkBinNVal = Encoding.ASCII.GetBytes(chkNullBin);

            int calChk = calc_checksum(chkBinNVal);

            Debug.WriteLine("bin to str output = " + hex_data + " " + result);

            if (chkVal[0] != calChk)
            {
                Debug.WriteLine("Checksum do not match");
                throw new Exception("Checksum not matched");
            }

            tempData.type = type;
            tempData.addrs = address;
            tempData.data = data;

            return tempData;

        }

        /// <summary>
        /// Two's complement of the byte sum, kept to 8 bits. E.g. bytes 02 00 00 04 08 00 sum to
        /// 0x0E, and -14 &amp; 0xFF gives 0xF2.
        /// </summary>
        int calc_checksum(byte[] chk)
        {
            int chKSum = ComputeAdditionChecksum(chk);

            int result = -(chKSum) & 0xFF;

            return result;
        }

        /// <summary>
        /// Converts each pair of hex digits to one byte, e.g. "1A2B" gives {0x1A, 0x2B}. An
        /// odd-length string makes the last Substring throw.
        /// </summary>
        public byte[] StringToByteArray(string hex)
        {
            return Enumerable.Range(0, hex.Length)
                             .Where(x => x % 2 == 0)
                             .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
                             .ToArray();
        }

        /// <summary>
        /// Plain integer sum with no masking. calc_checksum reduces it to 8 bits.
        /// </summary>
        public int ComputeAdditionChecksum(byte[] data)
        {
            Int32 sum = 0;
            // add all the bytes
            foreach (byte b in data)
            {
                sum += b;
            }

            return sum;
        }

        /// <summary>
        /// Reads the bit string in 8-bit groups, e.g. "0100000101000010" gives "AB".
        /// </summary>
        public static string BinaryToString(string data)
        {
            List<Byte> byteList = new List<Byte>();

            for (int i = 0; i < data.Length; i += 8)
            {
                byteList.Add(Convert.ToByte(data.Substring(i, 8), 2));
            }
            return Encoding.ASCII.GetString(byteList.ToArray());
        }

        private string Hex2Binary(string hexvalue)
        {
            if (hexvalue.StartsWith(":"))
            {
                hexvalue = hexvalue.Replace(":", "");

                StringBuilder binaryval = new StringBuilder();
                for (int i = 0; i < hexvalue.Length; i++)
                {
                    string temp = hexvalue.Substring(i, 1);
                    byte val = System.Convert.ToByte(temp, 16);

                    // Each hex digit becomes exactly four bits, e.g. "A" gives "1010" and "3"
                    // gives "0011", so the result is four times the digit count.
                    binaryval.Append(Convert.ToString(val, 2).PadLeft(4, '0'));
                }

                return binaryval.ToString();
            }
            else
            {
                Debug.WriteLine("Invalid input string");
                // Input without a leading colon gives null, not an exception.
                return null;
            }
        }

        public static string Base64Encode(string plainText)
        {
            var plainTextBytes = Encoding.UTF8.GetBytes(plainText);
            return System.Convert.ToBase64String(plainTextBytes);
        }

        private string Hex2Base64(string hexvalue)
        {
            if (hexvalue.StartsWith(":"))
            {
                hexvalue = hexvalue.Replace(":", "");

                // An odd digit count gets a leading zero, e.g. ":ABC" becomes "0ABC" and gives the
                // bytes 0x0A and 0xBC.
                if (hexvalue.Length % 2 != 0)
                    hexvalue = "0" + hexvalue;

                int NumberChars = hexvalue.Length / 2;
                byte[] bytes = new byte[NumberChars];
                for (int i = 0; i < NumberChars; i++)
                {
                    string temp = hexvalue.Substring(2 * i, 2);
                    bytes[i] = Convert.ToByte(temp, 16);
                }

                return Convert.ToBase64String(bytes);
            }
            else
            {

                Debug.WriteLine("Invalid input string");
                return null;
            }
        }
        #endregion
    }
}
