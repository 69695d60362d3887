using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;

namespace Analog.NetworkDataTransfer
{
    /// <summary>
    /// Forwards stream data over UDP to the remote-control host (remoteIP:PortRawData, the local
    /// host unless the options window sets another).
    /// </summary>
    public partial class UDPTransferClass
    {
        private static readonly UDPTransferClass m_instance = new UDPTransferClass();

        public static UDPTransferClass Instance { get { return m_instance; } }

        /// <summary>How the data of a datagram is written.</summary>
        public enum DataFormat
        {
            REGULAR,
            M2M2Packets,
            JSON,
            // the PPG view's name of the regular (raw values) format
            UDP_DF_RAW = REGULAR,
            // the ADPD4x00 view's name of the raw values format
            Bytes = REGULAR,
            // the HR Apps view's samples as doubles
            FORMAT_DOUBLE = JSON + 1,
            // the multiview SwO2 view's name of the doubles format
            FLOAT = FORMAT_DOUBLE,
            // the multiview MAX86178 temperature view model's readings
            INT32
        }

        /// <summary>Which view's data a datagram carries; the first byte of the datagram.</summary>
        public enum ViewHeader
        {
            VIEW_HEADER,
            M2M2,
            ADPD_CL,
            // the HR Apps view's PPG panel and its PPG-ECG panel's ECG heart rate
            HR_APP_PPG,
            GREENECGHR,
            // the multiview SwO2 view's slot data
            MULTIVIEW,
            // the multiview MAX86178 temperature view model's readings
            TEMP,
            // the ADPD4x00 view's name of the ADPD CL header
            ADPD4000 = ADPD_CL
        }

        public IPAddress remoteIP = IPAddress.Loopback;
        public int PortRawData = 50007;
        private UdpClient client;

        UDPTransferClass()
        {
        }

        /// <summary>
        /// Sends one datagram: the view header byte, the data format byte, the timestamp (8 bytes),
        /// the sample count (4 bytes) and the data.
        /// </summary>
        public void SendPacketThroughUDP(byte[] data, double timestamp, DataFormat format, ViewHeader header, int numberOfSamples = 1)
        {
            try
            {
                List<byte> datagram = new List<byte>(data.Length + 14);
                datagram.Add((byte)header);
                datagram.Add((byte)format);
                datagram.AddRange(BitConverter.GetBytes(timestamp));
                datagram.AddRange(BitConverter.GetBytes(numberOfSamples));
                datagram.AddRange(data);
                if (client == null)
                {
                    client = new UdpClient();
                }
                client.Send(datagram.ToArray(), datagram.Count, new IPEndPoint(remoteIP, PortRawData));
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in SendPacketThroughUDP = " + e.Message);
            }
        }
    }
}
