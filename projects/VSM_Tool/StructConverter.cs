using System;
using System.Collections.Generic;

/// <summary>
/// Unpacks binary data by a format string, as the Intel HEX readers use it: an optional byte order
/// ('&lt;' little-endian, '&gt;' big-endian) followed by field codes B (byte), H (UInt16), I (UInt32).
/// </summary>
public static class StructConverter
{
    public static object[] Unpack(string fmt, byte[] bytes)
    {
        bool bigEndian = false;
        int offset = 0;
        List<object> result = new List<object>();
        foreach (char c in fmt)
        {
            switch (c)
            {
                case '<':
                    bigEndian = false;
                    break;
                case '>':
                    bigEndian = true;
                    break;
                case 'B':
                    result.Add(bytes[offset]);
                    offset += 1;
                    break;
                case 'H':
                    result.Add((ushort)ReadUnsigned(bytes, offset, 2, bigEndian));
                    offset += 2;
                    break;
                case 'I':
                    result.Add((uint)ReadUnsigned(bytes, offset, 4, bigEndian));
                    offset += 4;
                    break;
                default:
                    throw new ArgumentException("Invalid character found in format string: " + c);
            }
        }
        return result.ToArray();
    }

    private static ulong ReadUnsigned(byte[] bytes, int offset, int size, bool bigEndian)
    {
        ulong value = 0;
        for (int i = 0; i < size; i++)
        {
            int index = bigEndian ? offset + i : offset + size - 1 - i;
            value = (value << 8) | bytes[index];
        }
        return value;
    }
}
