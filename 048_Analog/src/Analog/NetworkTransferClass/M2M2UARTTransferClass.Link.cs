using System;
using System.Collections.Concurrent;
using System.IO.Ports;
using System.Threading;

namespace Analog.NetworkTransferClass
{
    /// <summary>
    /// The serial link of the transport: the port, the receive thread that fills serialDataQueue
    /// and runs Data_splitter, and the request/response wait the command methods use.
    /// </summary>
    public partial class M2M2UARTTransferClass : IDisposable
    {
        public void Dispose()
        {
            EQ_Thread_stop();
        }
    }
}
