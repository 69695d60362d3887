using System.Net.Sockets;
using System.Net;

namespace WavetoolSoftware_Gen2.UDP
{
    /// <summary>
    /// Pairs a UdpClient with an IPEndPoint in one object.
    /// </summary>
    class UdpState
    {
        internal UdpClient c;
        internal System.Net.IPEndPoint e;

        internal UdpState(UdpClient c, System.Net.IPEndPoint e)
        {
            this.c = c;
            this.e = e;
        }
        /// <summary>
        /// Leaves both fields null until they are assigned.
        /// </summary>
        internal UdpState()
        {
        }
        /// <summary>
        /// Exposes only the client, not the endpoint.
        /// </summary>
        public UdpClient Get { get { return c; } }
    }
}
