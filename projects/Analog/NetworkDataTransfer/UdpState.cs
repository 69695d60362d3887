/*
 * Pairs a UdpClient with an IPEndPoint; Get returns the client, and the parameterless constructor
 * leaves both null.
 */
using System.Net;
using System.Net.Sockets;

namespace Analog.NetworkDataTransfer
{
    class UdpState
    {
        internal UdpState(UdpClient c, IPEndPoint e)
        {
            this.c = c;
            this.e = e;
        }
        internal UdpState() { }

        public UdpClient Get { get { return c; } }
        internal UdpClient c;
        internal IPEndPoint e;
    }
}
