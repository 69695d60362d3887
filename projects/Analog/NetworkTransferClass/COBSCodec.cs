using System.Collections.Generic;

namespace Analog.NetworkTransferClass
{
    /// <summary>
    /// Consistent Overhead Byte Stuffing for the requests sent to the board: the encoded frame has
    /// no 0x00 byte, so a single 0x00 marks its end.
    /// </summary>
    public static class COBSCodec
    {
        /// <summary>
        /// Encodes data: each run of up to 254 non-zero bytes is preceded by a code byte (the run
        /// length + 1) that stands for the zero after it. The result ends with one extra slot,
        /// which the caller sets to the 0x00 delimiter.
        /// </summary>
        public static byte[] encode(byte[] data)
        {
            List<byte> output = new List<byte>(data.Length + data.Length / 254 + 2);
            int codeIndex = 0;
            byte code = 1;
            output.Add(0);
            foreach (byte b in data)
            {
                if (b == 0)
                {
                    output[codeIndex] = code;
                    codeIndex = output.Count;
                    output.Add(0);
                    code = 1;
                }
                else
                {
                    output.Add(b);
                    code++;
                    if (code == 0xFF)
                    {
                        output[codeIndex] = code;
                        codeIndex = output.Count;
                        output.Add(0);
                        code = 1;
                    }
                }
            }
            output[codeIndex] = code;
            output.Add(0);
            return output.ToArray();
        }
    }
}
