using System;
using System.Linq;
using System.Threading;
using Analog.NetworkTransferClass;
using Xunit;

namespace VSMTool.Tests
{
    /// <summary>
    /// The receive path (Data_splitter) fed with bytes directly, as the receive thread queues them
    /// from the port: frame search by source and destination, the length field, frames split over
    /// reads; and the COBS framing of the requests.
    /// </summary>
    [Collection("DeviceLink")]
    public class DeviceLinkReceiveTests
    {
        readonly M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;

        public DeviceLinkReceiveTests()
        {
            uart.EQ_Thread_start();
            while (uart.adpdInfoQueue.TryDequeue(out _)) { }
        }

        /// <summary>A GET_VERSION reply (command 0x01) from the PM to the tool, carrying the given major version.</summary>
        static byte[] VersionReply(byte major, ushort source = 0xC500, ushort length = 16)
        {
            byte[] frame = new byte[Math.Max((int)length, 16)];
            frame[0] = (byte)(source >> 8); frame[1] = (byte)source;
            frame[2] = 0xC7; frame[3] = 0x03;
            frame[4] = (byte)(length >> 8); frame[5] = (byte)length;
            frame[8] = 0x01;
            frame[10] = major;
            return frame;
        }

        void Feed(params byte[][] chunks)
        {
            foreach (byte[] chunk in chunks)
            {
                uart.Feed_SerialData(chunk, chunk.Length);
            }
        }

        byte[] NextReply()
        {
            for (int i = 0; i < 40 && uart.adpdInfoQueue.IsEmpty; i++)
            {
                Thread.Sleep(25);
            }
            byte[] reply;
            uart.adpdInfoQueue.TryDequeue(out reply);
            return reply;
        }

        [Fact]
        public void FrameSplitAcrossReads_IsJoined()
        {
            byte[] frame = VersionReply(7);
            Feed(new ArraySegment<byte>(frame, 0, 5).ToArray());
            Thread.Sleep(100);
            Assert.True(uart.adpdInfoQueue.IsEmpty);
            Feed(new ArraySegment<byte>(frame, 5, frame.Length - 5).ToArray());
            byte[] reply = NextReply();
            Assert.NotNull(reply);
            Assert.Equal(frame, reply);
        }

        [Fact]
        public void UnknownSourceOrShortLength_IsDropped_NextFrameRouted()
        {
            // Unknown source 0x1234, then a frame whose length (6) ends before its command byte.
            Feed(VersionReply(1, 0x1234), VersionReply(2, 0xC500, 6), VersionReply(3));
            byte[] reply = NextReply();
            Assert.NotNull(reply);
            Assert.Equal(3, reply[10]);
            Thread.Sleep(100);
            Assert.True(uart.adpdInfoQueue.IsEmpty);
        }

        [Fact]
        public void HeaderWithZeroLength_FillsTheBuffer_NoOldFrameIsRoutedAgain_NextFrameRouted()
        {
            Feed(VersionReply(5));
            Assert.Equal(5, NextReply()[10]);
            // line noise that looks like a header with length 0, then more noise up to the 64 KB frame buffer
            Feed(VersionReply(6, 0xC500, 0), new byte[65536 - 16], VersionReply(3));
            byte[] reply = NextReply();
            Assert.NotNull(reply);
            Assert.Equal(3, reply[10]);
            Thread.Sleep(100);
            Assert.True(uart.adpdInfoQueue.IsEmpty);
        }

        [Fact]
        public void RequestEncoding_HasNoZeroBeforeTheDelimiter()
        {
            byte[] packet = new byte[300];
            packet[0] = 0xC7; packet[1] = 0x03; packet[2] = 0xC5; packet[5] = 10;
            for (int i = 10; i < packet.Length; i++)
            {
                packet[i] = (byte)(i % 5 == 0 ? 0 : i);
            }
            byte[] encoded = COBSCodec.encode(packet);
            Assert.DoesNotContain((byte)0, new ArraySegment<byte>(encoded, 0, encoded.Length - 1));

            // decode: each code byte c stands for c - 1 data bytes followed by a zero (none after a 0xFF block).
            var decoded = new System.Collections.Generic.List<byte>();
            for (int i = 0; i < encoded.Length - 1;)
            {
                int code = encoded[i];
                for (int j = 1; j < code; j++)
                {
                    decoded.Add(encoded[i + j]);
                }
                i += code;
                if (code < 0xFF && i < encoded.Length - 1)
                {
                    decoded.Add(0);
                }
            }
            Assert.Equal(packet, decoded.ToArray());
        }

        [Fact]
        public void AdxlStreamFrame_AxesAreSignExtended14Bit()
        {
            // 0xC202 stream data frame (command 0x27): seq, type, timestamp 1000, (x, y, z) = (-5, 300, 1000),
            // step 640, (-2048, 0, 1); axes as 14-bit values.
            byte[] frame = { 0xC2, 0x02, 0xC7, 0x03, 0x00, 0x1F, 0x00, 0x00, 0x27, 0x00, 0x01, 0x00, 0x00,
                0xE8, 0x03, 0x00, 0x00, 0xFB, 0x3F, 0x2C, 0x01, 0xE8, 0x03, 0x80, 0x02, 0x00, 0x38, 0x00, 0x00, 0x01, 0x00 };
            while (uart.ADXL_DataQueue.TryDequeue(out _)) { }
            M2M2UARTTransferClass.no_of_subscribes = 1;
            try
            {
                Feed(frame);
                for (int i = 0; i < 40 && uart.ADXL_DataQueue.Count < 2; i++)
                {
                    Thread.Sleep(25);
                }
            }
            finally
            {
                M2M2UARTTransferClass.no_of_subscribes = 0;
            }
            var samples = uart.ADXL_DataQueue.ToArray();
            Assert.Equal(2, samples.Length);
            Assert.Equal(new short[] { -5, 300, 1000 }, new[] { samples[0].xData, samples[0].yData, samples[0].zData });
            Assert.Equal(new short[] { -2048, 0, 1 }, new[] { samples[1].xData, samples[1].yData, samples[1].zData });
            Assert.Equal(1640, samples[1].timeStamp);
        }
    }
}
