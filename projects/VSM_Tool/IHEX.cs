/*
 * Reads an Intel HEX file line by line into memory areas. Read_hex strips each line to hex digits,
 * and parse_line splits it into type, 16-bit address and data and checks its checksum. Data
 * records then go through insert_data_str into the public areas dictionary, keyed by absolute
 * start address, with each byte held as one ISO-8859-1 character. Extended segment and linear
 * address records set segbase, which is added to each later data record's address, and they and
 * start records also set mode. The parse fields and segbase live on the instance, so one ihex
 * object carries state from line to line and between calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;


namespace VSM_Tool
{
    class ihex
    {
        /// <summary>
        /// Scratch values for the record being parsed; parse_line and parse_line_string overwrite
        /// them on every call.
        /// </summary>
        int length = 0;
        int address = 0;
        int type = 0;
        int dataend = 0;
        /// <summary>
        /// Offset added to each data record's address; it keeps its value across lines and across
        /// calls to Read_hex on the same object.
        /// </summary>
        int segbase = 0;
        struct parse_data
        {
            public int type;
            public int addrs;
            public byte[] data;
        };

        private byte[] unpack;
        private byte[] data;
        private byte[] checksum;
        private byte[] temp_data;

        /// <summary>
        /// Keys are absolute start addresses and always hold a value; each string holds that run of
        /// bytes as characters, so its length equals the byte count, and insert_data_str merges
        /// contiguous records into one entry.
        /// </summary>
        public Dictionary<uint?, string> areas;
        private Dictionary<int, byte[]> areas_bytes;
        /// <summary>
        /// Address width in bits: 8 from the constructor, 16 after a type 2 or 3 record, 32 after a
        /// type 4 or 5 record.
        /// </summary>
        public int mode = 0;
        public int row_byte = 0;
        /// <summary>
        /// Entry address taken from a type 5 record.
        /// </summary>
        public int start = 0;

        private byte[] hex_data;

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
                byte[] outHex = new byte[str.Length];
                StreamReader read_str = new StreamReader(str);
                while (read_str.Peek() != -1)
                {
                    string data_line = read_str.ReadLine();
                    data_line = data_line.Trim();
                    // Removing every colon leaves only hex digits, which is the form parse_line
                    // expects.
                    data_line = data_line.Replace(":", "");

                    // A checksum mismatch or malformed hex throws here, and the catch below passes
                    // it on to the caller, so no partial image is flashed.
                    parse_data parse_out = parse_line(data_line);
                    if (parse_out.type == 0)
                    {
                            // segbase is zero until a type 2 or 4 record sets it, so plain images use
                            // the 16-bit record address as is. Example: address 0x0100 after
                            // segbase 0x10000 is stored at 0x10100.
                            insert_data_str((uint)(segbase + parse_out.addrs), parse_out.data);
                    }
                    else if (parse_out.type == 1)
                    {
                        // End-of-file record: lines after it are not read.
                        break;
                    }
                    else if (parse_out.type == 2)
                    {
                        set_mode(16);
                        // extended address mode
                        temp_data = new byte[2];
                        Array.Copy(parse_out.data, temp_data, temp_data.Length);
                        object[] unpack_seg = StructConverter.Unpack(">H", temp_data);
                        // Type 2 data is a big-endian 16-bit value; shifting it left by 4
                        // multiplies by 16, so 0x1000 gives segbase 0x10000.
                        segbase = Convert.ToInt32(unpack_seg[0]) << 4;
                    }
                    else if (parse_out.type == 3)
                    {
                        // Start segment address record: only the mode changes and its data is not
                        // used.
                        set_mode(16);
                    }
                    else if(parse_out.type == 4)
                    {
                        set_mode(32);
                        temp_data = new byte[2];
                        Array.Copy(parse_out.data, temp_data, temp_data.Length);
                        object[] unpack_segbase = StructConverter.Unpack(">H", temp_data);
                        // Type 4 data is the upper 16 bits of a 32-bit address, so 0x0800 gives
                        // segbase 0x08000000.
                        segbase = Convert.ToInt32(unpack_segbase[0]) << 16;
                        System.Diagnostics.Debug.WriteLine("segbase = " + segbase);
                    }
                    else if(parse_out.type == 5)
                    {
                        set_mode(32);
                        temp_data = new byte[4];
                        Array.Copy(parse_out.data, temp_data, temp_data.Length);
                        // Four big-endian data bytes give the entry address stored in start.
                        object[] unpack_start = StructConverter.Unpack(">I", temp_data);
                        set_start(Convert.ToInt32(unpack_start[0]));
                    }
                    else
                    {
                        // Record types 6 to 255 stop the read.
                        throw new Exception("Value Error");
                    }
                        
                }

            }
            catch (Exception exstr)
            {
                System.Diagnostics.Debug.WriteLine("exception in read data = " + exstr);
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
        }

        private void insert_data(int istart, byte[] idata)
        {
            int start, end;
            int iend = istart + idata.Length;

            int area = getarea(istart);
            if (area == 0)
            {
                areas_bytes.Add(istart, idata);
            } 
            else
            {
                byte[] rdata = areas_bytes[area];
                start = istart - area;
                end = (iend - area);
                byte[] bdata = new byte[this.start];
                byte[] edata = new byte[rdata.Length - end + 1];

                Array.Copy(rdata, 0, bdata, 0, bdata.Length);
                Array.Copy(rdata, end, edata, 0, edata.Length);
            }
        }

        /// <summary>
        /// Stores a data record as a new area or inside the area that already holds its start.
        /// Because getarea_str counts an area's end address as inside it, a record starting exactly
        /// where an area ends extends it: area 0x0000 with 16 bytes and a record at 0x0010 give
        /// start 16, so the new string is the old 16 characters followed by the record.
        /// </summary>
        private void insert_data_str(uint istart, byte[] idata)
        {
            try
            {
                // ISO-8859-1 maps each byte 0 to 255 to one character, so string offsets equal
                // byte offsets.
                string idata_str = ASCII8ToString(idata);
                uint iend = (uint)(istart + idata_str.Length);
                uint? area = getarea_str(istart);
                if (!area.HasValue)
                {
                    areas.Add(istart, idata_str);
                }
                else
                {
                    string rdata = areas[area];
                    uint start = istart - (uint)(area);
                    uint end = iend - (uint)(area);
                    // Keeps the area's characters before the record's offset; the record is placed
                    // right after them.
                    string bdata = rdata.Substring(0, (int)start);
                    string edata = "";

                    string out_string = bdata + idata_str + edata;
                    areas[area] = out_string;
                }
            }
            catch (Exception exstr)
            {
                // Errors here are logged and not rethrown, so Read_hex goes on with the next line.
                System.Diagnostics.Debug.WriteLine("Exception in insert data = " + exstr);
            }
        }

        private string ASCII8ToString(byte[] ASCIIData)
        {
            System.Text.Encoding enc = System.Text.Encoding.GetEncoding("iso-8859-1");
            return enc.GetString(ASCIIData);
        }

        private byte[] stringToASCII8(string p_str)
        {
            System.Text.Encoding enc = System.Text.Encoding.GetEncoding("iso-8859-1");
            return enc.GetBytes(p_str);
        }

        /// <summary>
        /// Returns the key of the first area, in enumeration order, whose range from its start to
        /// start plus length, both ends included, holds the address, or 0 when none does.
        /// </summary>
        private int getarea(int address)
        {
            foreach(KeyValuePair<int, byte[]> entry in areas_bytes)
            {
                int min = entry.Key;
                byte[] rdata = entry.Value;
                int max = (min + rdata.Length);
                if (address >= min && address <= max)
                    return min;
            }
            return 0;
        }

        /// <summary>
        /// Same search as getarea over the string areas, but returns null when no area holds the
        /// address, so an area starting at address 0 is still found.
        /// </summary>
        private uint? getarea_str(uint address)
        {
            foreach (KeyValuePair<uint?, string> entry in areas)
            {
                uint min = entry.Key.Value;
                string rdata = entry.Value;
                uint max = (uint)(min + rdata.Length);
                if (address >= min && address <= max)
                    return min;
            }
            return null;
        }
        private void set_mode(int p_mode)
        {
            mode = p_mode;
        }

        private void set_row_bytes(int p_rowbyte)
        {
            // Accepts 0 to 255 inclusive; anything else throws and leaves row_byte unchanged.
            if (p_rowbyte < 0 || p_rowbyte > 255)
                throw new Exception("Row Index out of Range");
            else
                row_byte = p_rowbyte;
        }

        private void set_start(int p_start)
        {
            start = p_start;
        }

        /// <summary>
        /// Expects a line already stripped of its colon: bytes 0 to 3 are length, address high,
        /// address low and type, then come the data bytes and finally the checksum byte.
        /// </summary>
        private parse_data parse_line(string read_data)
        {
            parse_data output;

            hex_data = StringToByteArray(read_data);

            // unpack length, address and type
            unpack = new byte[4];
            Array.Copy(hex_data, unpack, unpack.Length);
            // Reversing gives type, address low, address high, length, so the '<BHB' format reads
            // the type first and the big-endian record address as one 16-bit value. Example: 10 01
            // 00 00 becomes 00 00 01 10, giving type 0, address 0x0100, length 0x10.
            Array.Reverse(unpack);

            object[] unpacked_data = StructConverter.Unpack("<BHB", unpack);
            type = Convert.ToInt32(unpacked_data.ElementAt(0));
            address = Convert.ToInt32(unpacked_data.ElementAt(1));
            length = Convert.ToInt32(unpacked_data.ElementAt(2));
            
            //unpack data
            dataend = length + 4;
            data = new byte[length];
            // A line shorter than its length field implies makes this copy or the next one throw.
            Array.Copy(hex_data, 4, data, 0, data.Length);

            // checksum
            checksum = new byte[dataend];
            Array.Copy(hex_data, 0, checksum, 0, checksum.Length);
            // The last byte of the line must equal the computed checksum of header and data. For
            // :00000001FF the bytes 00 00 00 01 sum to 1, and (0 - 1) & 0xFF is 0xFF, which
            // matches.
            int hex_checksum = hex_data[hex_data.Length - 1];
            int calc_chk = calc_checksum(checksum);
            if (hex_checksum != calc_chk)
            {
                System.Diagnostics.Debug.WriteLine("Checksum do not match");
                throw new Exception("Checksum not matched");
            }
            output.type = type;
            output.addrs = address;
            output.data = data;
            
            return output;
        }

        /// <summary>
        /// Takes a line that still starts with a colon, turns its hex into a bit string and then
        /// into an ASCII string, and reads length, address and type from the first four characters
        /// in that order, without the reversal in parse_line. Without the colon, Hex2Binary returns
        /// null and BinaryToString throws.
        /// </summary>
        private parse_data parse_line_string(string read_data)
        {
            parse_data output;

            // staring the read of data
            string hdata = Hex2Binary(read_data);
            string sdata = BinaryToString(hdata);

            //unpack length start and store it in a byte array
            string length_start = sdata.Substring(0, 4);
            byte[] temparray = Encoding.ASCII.GetBytes(length_start);

            object[] unpacked_data = StructConverter.Unpack("<BHB", temparray);
            length = Convert.ToInt32(unpacked_data.ElementAt(0));
            address = Convert.ToInt32(unpacked_data.ElementAt(1));
            type = Convert.ToInt32(unpacked_data.ElementAt(2));
            dataend = length + 4;

            //unpack data
            string data_section = sdata.Substring(4, dataend - 4);
            byte[] data_array = Encoding.ASCII.GetBytes(data_section);

            // checksum data
            string chk_string = sdata.Substring((sdata.Length - 2));
            byte[] chk_array = Encoding.ASCII.GetBytes(chk_string);
            string checksum_string = sdata.Substring(0, dataend);
            byte[] checksum_array = Encoding.ASCII.GetBytes(checksum_string);
            int calc_chk = calc_checksum(checksum_array);

            System.Diagnostics.Debug.WriteLine("bin to str output = " + hex_data + " " + unpacked_data);

            if (chk_array[0] != calc_chk)
            {
                System.Diagnostics.Debug.WriteLine("Checksum do not match");
                throw new Exception("Checksum not matched");
            }
            output.type = type;
            output.addrs = address;
            output.data = data;

            return output;
        }

        private int calc_checksum(byte[] chk)
        {
            int chk_ans = 0;
            int chk_out = 0;
            chk_ans = ComputeAdditionChecksum(chk);
            // Two's complement of the low byte of the sum, the value that makes header, data and
            // checksum add to 0 modulo 256; a sum of 0x11 gives 0xEF.
            chk_out = ((0 - chk_ans) & 0xff);
            return chk_out;
        }
        public byte[] StringToByteArray(string hex)
        {
            // Reads two hex digits per byte, so 'FF10' gives 0xFF, 0x10; an odd-length string
            // makes the last Substring throw, and a non-hex digit throws FormatException.
            return Enumerable.Range(0, hex.Length)
                             .Where(x => x % 2 == 0)
                             .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
             	            .ToArray();
        }
        public int ComputeAdditionChecksum(byte[] data)
        {
            // Plain int sum with no wrapping; calc_checksum masks it to one byte.
            int sum = 0;
            foreach (byte b in data)
                sum += b;
            return sum;
        }

        /// <summary>
        /// Reads the string eight characters at a time as base-2 bytes, so its length must be a
        /// multiple of 8; the ASCII decoder turns bytes above 0x7F into '?'.
        /// </summary>
        public static string BinaryToString(string data)
        {
            List<byte> byteList = new List<byte>();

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
                    string tohex = hexvalue.Substring(i, 1);
                    byte hexvn = Convert.ToByte(tohex, 16);
                    // Each hex digit becomes exactly four bits, so 'A' gives 1010 and '5' gives
                    // 0101.
                    binaryval.Append(Convert.ToString(hexvn, 2).PadLeft(4, '0'));
                }
                return binaryval.ToString();
            }
            else
            {
                System.Diagnostics.Debug.WriteLine("Invalid input string");
                return null;
            }
        }

        public static string Base64Encode(string plainText)
        {
            // Encodes the text as UTF-8 before converting to Base64.
            byte[] plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
            return System.Convert.ToBase64String(plainTextBytes);
        }

        private string Hex2Base64(string hexvalue)
        {
            if (hexvalue.StartsWith(":"))
            {
                hexvalue = hexvalue.Replace(":", "");
                // An odd digit count gets a leading zero so every byte has two digits: ':ABC'
                // becomes 0ABC, giving bytes 0x0A and 0xBC.
                if(hexvalue.Length%2 != 0) hexvalue = "0" + hexvalue;
                int NumberChars = hexvalue.Length / 2;
                byte[] bytes = new byte[NumberChars];
                for (int i = 0; i < NumberChars; i++)
                {
                    string hex_value = hexvalue.Substring(2 * i, 2);
                    bytes[i] = Convert.ToByte(hex_value, 16);
                }
                return Convert.ToBase64String(bytes);
            }
            else
            {
                System.Diagnostics.Debug.WriteLine("Invalid input string");
                return null;
            }
        }
    }
}
