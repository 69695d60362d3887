/*
 * Exercises the shared UDPTransferClass singleton against a local UdpClient. The constructor binds
 * the client to a free loopback port, points both the response and raw data ports at it, and picks
 * another free port for commands. Command sends one line to the command port and waits up to five
 * seconds for one reply datagram. Dispose shuts the listener down and clears the play and write
 * callbacks, so later tests start without them.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Analog.NetworkDataTransfer;
using Xunit;

namespace VSMTool.Tests
{
    // The UDP remote control as the options window starts it: UDPTransferClass.Instance with its ports set, a client
    // on 127.0.0.1 sending commands to the command port and reading responses and stream data on its own ports.
    public class UdpTests : IDisposable
    {
        readonly UDPTransferClass udp = UDPTransferClass.Instance;
        readonly UdpClient remote;

        public UdpTests()
        {
            remote = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            remote.Client.ReceiveTimeout = 5000;
            udp.remoteIP = IPAddress.Loopback;
            udp.PortResponse = ((IPEndPoint)remote.Client.LocalEndPoint).Port;
            // Responses and stream data go to the same port, so the one client socket receives
            // both.
            udp.PortRawData = udp.PortResponse;
            udp.PortCommand = FreePort();
        }

        public void Dispose()
        {
            udp.Shutdown();
            udp.PlayDelValue = null;
            udp.UDPWriteDelValue = null;
            remote.Close();
        }

        /// <summary>
        /// Binding port 0 lets the system choose a free port; the probe socket is closed again
        /// before the number is used.
        /// </summary>
        static int FreePort()
        {
            using (UdpClient probe = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                return ((IPEndPoint)probe.Client.LocalEndPoint).Port;
        }

        string Command(string line)
        {
            byte[] data = Encoding.ASCII.GetBytes(line);
            remote.Send(data, data.Length, new IPEndPoint(IPAddress.Loopback, udp.PortCommand));
            IPEndPoint from = null;
            // Receive blocks until one datagram arrives. After ReceiveTimeout it throws
            // SocketException, which fails the test.
            return Encoding.ASCII.GetString(remote.Receive(ref from));
        }

        [Fact]
        public void APlayCommandOnTheCommandPortStartsTheOpenViewAndIsAnsweredOnTheResponsePort()
        {
            int plays = 0;
            udp.PlayDelValue = (s, e) => plays++;
            Assert.True(udp.Start());

            Assert.Equal("play OK", Command("play"));
            Assert.Equal(1, plays);
        }

        [Fact]
        public void StreamSamplesGoToTheRawDataPortWithTheirHeader()
        {
            byte[] samples = { 0x10, 0x27, 0x20, 0x4E };
            // No Start is called here; the test expects the datagram to reach PortRawData anyway.
            udp.SendPacketThroughUDP(samples, 1234.5, UDPTransferClass.DataFormat.REGULAR, UDPTransferClass.ViewHeader.M2M2, 2);

            IPEndPoint from = null;
            byte[] datagram = remote.Receive(ref from);
            // The layout is: header byte, format byte, the double 1234.5 in 8 bytes at offset 2,
            // the last argument as a 4-byte int at offset 10, then the samples from offset 14.
            // That makes 18 bytes for 4 sample bytes.
            Assert.Equal((byte)UDPTransferClass.ViewHeader.M2M2, datagram[0]);
            Assert.Equal((byte)UDPTransferClass.DataFormat.REGULAR, datagram[1]);
            Assert.Equal(1234.5, BitConverter.ToDouble(datagram, 2));
            Assert.Equal(2, BitConverter.ToInt32(datagram, 10));
            Assert.Equal(samples, new ArraySegment<byte>(datagram, 14, 4));
        }

        [Fact]
        public void CommandArgumentsAreReadAsDecimalOrHexAndBadOrUnhandledCommandsAreRefused()
        {
            int address = -1, value = -1;
            udp.UDPWriteDelValue = (a, v) => { address = a; value = v; return v != 0; };

            // The upper-case command word with a trailing CR LF is accepted. "0x0011" is read as
            // hex 17 and "300" as decimal.
            Assert.Equal("write OK", udp.ExecuteCommand("WRITE 0x0011 300\r\n"));
            Assert.Equal(0x11, address);
            Assert.Equal(300, value);
            // The callback returns false for a zero value, and the command answers "failed". A
            // missing or non-numeric value is answered "bad argument" instead.
            Assert.Equal("write ERROR failed", udp.ExecuteCommand("write 0x11 0"));
            Assert.Equal("write ERROR bad argument", udp.ExecuteCommand("write 0x11"));
            Assert.Equal("write ERROR bad argument", udp.ExecuteCommand("write 0x11 high"));
            Assert.Equal("stop ERROR no view", udp.ExecuteCommand("stop"));
        }

        [Fact]
        public void AnUnknownCommandIsAnsweredWithAnError()
        {
            Assert.True(udp.Start());
            // The error echoes only the first word of the line; the argument "3" is dropped.
            Assert.Equal("ERROR unknown command jump", Command("jump 3"));
        }
    }
}
