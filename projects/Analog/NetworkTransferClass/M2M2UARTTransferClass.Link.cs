using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;

namespace Analog.NetworkTransferClass
{
    /// <summary>
    /// The serial link of the transport: the port (M2M2_Class.comport, opened by the connect
    /// dialog), the receive thread that fills serialDataQueue and runs Data_splitter, the COBS
    /// framed send, and the request/response wait the command methods use.
    /// </summary>
    public partial class M2M2UARTTransferClass : IDisposable
    {
        /// <summary>
        /// Sources the receiver routes (the cases of Data_splitter). A frame whose first two bytes
        /// are none of these is not taken as a header.
        /// </summary>
        static readonly HashSet<int> sourceAddresses = new HashSet<int>
        {
            0xC000, 0xC001, 0xC101, 0xC102, 0xC103, 0xC104, 0xC106, 0xC110, 0xC201, 0xC202,
            0xC211, 0xC212, 0xC213, 0xC214, 0xC215, 0xC216, 0xC217, 0xC218, 0xC219, 0xC21A,
            0xC21B, 0xC21C, 0xC21D, 0xC21E, 0xC21F, 0xC220, 0xC221, 0xC222, 0xC223, 0xC224,
            0xC225, 0xC226, 0xC227, 0xC228, 0xC229, 0xC300, 0xC301, 0xC302, 0xC303, 0xC304,
            0xC305, 0xC306, 0xC307, 0xC308, 0xC400, 0xC401, 0xC402, 0xC403, 0xC404, 0xC405,
            0xC406, 0xC407, 0xC408, 0xC409, 0xC500, 0xC501, 0xC502, 0xC580, 0xC590, 0xC600,
            0xC601, 0xC602, 0xC680, 0xC690, 0xC691, 0xC6A0, 0xC6B0, 0xC6B1, 0xC6C0, 0xC800,
            0xC801, 0xC802, 0xC803, 0xC804, 0xC805, 0xC80A, 0xC80B, 0xC80C, 0xC80D, 0xC80F,
            0xC810, 0xC811, 0xC812, 0xC813, 0xC814, 0xC815, 0xC818, 0xC81F, 0xC820, 0xC821,
            0xD500,
            // the multimode (PSM) application
            0xC111
        };

        /// <summary>Sources of the watch (PERSEUS) firmware, as the log converter lists them.</summary>
        static readonly HashSet<int> watchSourceAddresses = new HashSet<int>
        {
            0xC580, 0xC500, 0xC304, 0xC201, 0xC202, 0xC401, 0xC402, 0xC406, 0xC404, 0xC6B0,
            0xC6B1, 0xC691, 0xC405, 0xC400, 0xC408, 0xC80C, 0xC811, 0xC813, 0xC810, 0xC812,
            0xC80B, 0xC815, 0xC409, 0xC101, 0xC102, 0xC300, 0xC301, 0xC800, 0xC801, 0xC803,
            0xC80D, 0xC501, 0xC6C0, 0xC307, 0xC407, 0xC203, 0xC110, 0xC211, 0xC212, 0xC213,
            0xC214, 0xC215, 0xC216, 0xC217, 0xC218, 0xC219, 0xC21A, 0xC21B, 0xC21C, 0xC21D,
            0xC21E, 0xC21F, 0xC220, 0xC221, 0xC222, 0xC223, 0xC224, 0xC225, 0xC226, 0xC227,
            0xC228, 0xC229, 0xC22A, 0xC814, 0xC818, 0xC81F, 0xC820, 0xC821, 0xD100, 0xD300,
            0xD500, 0xD700, 0xD900, 0xDB00, 0xDD00, 0xE100, 0xE300, 0xB000, 0xB001, 0xB002,
            0xB003, 0xB004, 0xB005, 0xB006, 0xB007, 0xB008, 0xB009, 0xB00A, 0xB00B, 0xB00C,
            0xB00D
        };

        /// <summary>Destinations a frame for this tool carries (the tool's mail addresses).</summary>
        static readonly HashSet<int> destinationAddresses = new HashSet<int>
        {
            0xC500, 0xC501, 0xC703, 0xC700, 0xC701, 0xC404, 0xC705, 0xC808, 0xD200, 0xD400,
            0xD600, 0xD800, 0xDA00, 0xDC00, 0xDE00, 0xE200, 0xE400
        };

        Thread receiveThread;
        Thread splitterThread;

        /// <summary>The serial port the connect dialog opens.</summary>
        public SerialPort comport { get { return m2m2_inst.comport; } }

        bool Check_Source(byte[] data)
        {
            return sourceAddresses.Contains(((data[0] << 8) & 0xFF00) | (data[1] & 0xFF));
        }

        bool Check_Source_Watch(byte[] data)
        {
            return watchSourceAddresses.Contains(((data[0] << 8) & 0xFF00) | (data[1] & 0xFF));
        }

        bool Check_Destination(byte[] data)
        {
            return destinationAddresses.Contains(((data[2] << 8) & 0xFF00) | (data[3] & 0xFF));
        }

        /// <summary>
        /// Starts the receive thread (port bytes into serialDataQueue) and the Data_splitter
        /// thread. Does nothing while they run.
        /// </summary>
        public void EQ_Thread_start()
        {
            if (EQ_Enabled)
            {
                return;
            }
            EQ_Enabled = true;
            is_not_responding = false;
            is_turnedoff = false;
            receiveThread = new Thread(ReceiveBytes) { IsBackground = true, Name = "M2M2 receive" };
            splitterThread = new Thread(Data_splitter) { IsBackground = true, Name = "M2M2 Data_splitter" };
            receiveThread.Start();
            splitterThread.Start();
        }

        /// <summary>
        /// Stops both threads and drops the bytes not yet taken. Data_splitter waits for bytes
        /// without looking at EQ_Enabled, so it is aborted: a frame it had begun is dropped, and
        /// the next start begins with an empty frame.
        /// </summary>
        public void EQ_Thread_stop()
        {
            EQ_Enabled = false;
            if (receiveThread != null)
            {
                receiveThread.Join(500);
                receiveThread = null;
            }
            if (splitterThread != null)
            {
                splitterThread.Abort();
                splitterThread.Join(500);
                splitterThread = null;
            }
            byte ignored;
            while (serialDataQueue.TryDequeue(out ignored))
            {
            }
        }

        /// <summary>
        /// Reads whatever the port holds and queues it byte by byte for Data_splitter. It reads only
        /// what has come: under Mono a Read waiting in the port restarts its wait on every signal, so
        /// Environment.Exit could never stop the thread on an idle link.
        /// </summary>
        void ReceiveBytes()
        {
            byte[] chunk = new byte[4096];
            while (EQ_Enabled)
            {
                try
                {
                    SerialPort port = comport;
                    if (port == null || !port.IsOpen || port.BytesToRead == 0)
                    {
                        Thread.Sleep(10);
                        continue;
                    }
                    int n = port.Read(chunk, 0, chunk.Length);
                    Feed_SerialData(chunk, n);
                }
                catch (TimeoutException)
                {
                }
                catch (Exception e)
                {
                    if (EQ_Enabled)
                    {
                        Console.WriteLine("Exception in serial receive = " + e.Message);
                        Thread.Sleep(10);
                    }
                }
            }
        }

        /// <summary>Queues received bytes for Data_splitter, in order.</summary>
        public void Feed_SerialData(byte[] data, int count)
        {
            for (int i = 0; i < count; i++)
            {
                serialDataQueue.Enqueue(data[i]);
            }
        }

        /// <summary>
        /// COBS-encodes a request, ends it with the 0x00 delimiter and writes it to the port.
        /// </summary>
        public bool Send_EncodedCmd(byte[] data, string name = null)
        {
            try
            {
                if (data == null)
                {
                    return false;
                }
                byte[] cmd = COBSCodec.encode(data);
                cmd[cmd.Length - 1] = 0x00;
                if (is_save_enabled == true)
                {
                    Save_Command_Pkts(data, "TX::", name ?? "");
                }
                comport.Write(cmd, 0, cmd.Length);
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Send_EncodedCmd = " + e.Message);
                return false;
            }
        }

        /// <summary>Sends a request given as a hex string (e.g. "c703c500000c000050000100").</summary>
        public bool send_cmd(string hex)
        {
            byte[] data = new byte[hex.Length / 2];
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return Send_EncodedCmd(data);
        }

        /// <summary>Clears a reply signal left from an earlier request (static: the handlers call it on the class).</summary>
        public static void WaitHandle_Reset()
        {
            m_instance.AwaitReply(m_instance.ResponseTimeout);
            m_instance.expectedEchoReceived.Reset();
        }

        /// <summary>Marks that a request awaits its reply for up to timeout ms, once no ping is out.</summary>
        void AwaitReply(int timeout)
        {
            lock (replyWaitLock)
            {
                DateTime until = DateTime.Now.AddMilliseconds(timeout);
                if (until > replyAwaitedUntil)
                {
                    replyAwaitedUntil = until;
                }
            }
        }

        /// <summary>Waits up to timeout ms for the reply signal, with no ping going out meanwhile.</summary>
        bool WaitForReply(int timeout)
        {
            AwaitReply(timeout);
            bool signalled = expectedEchoReceived.WaitOne(timeout);
            replyAwaitedUntil = DateTime.MinValue;
            return signalled;
        }

        public void WaitHandle_Log_Reset()
        {
            expectedEchoReceived_Log.Reset();
        }

        /// <summary>True when the receiver signalled the reply within ResponseTimeout.</summary>
        public bool Waiting_for_Response()
        {
            return WaitForReply(ResponseTimeout);
        }

        /// <summary>File-system replies take longer (the board works on its flash).</summary>
        public bool Waiting_for_Response_FS()
        {
            return WaitForReply(ResponseTimeout_FS);
        }

        /// <summary>Register read and write replies.</summary>
        public bool Waiting_for_Response_RW()
        {
            return WaitForReply(ResponseTimeout);
        }

        /// <summary>Drops what the port and the receive queue still hold.</summary>
        public void Discard_serialports()
        {
            try
            {
                if (comport.IsOpen)
                {
                    comport.DiscardInBuffer();
                    comport.DiscardOutBuffer();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Discard_serialports = " + e.Message);
            }
        }

        /// <summary>Stops the link and closes the port (the bridge's Disconnect).</summary>
        public void DestroyClients()
        {
            EQ_Thread_stop();
            try
            {
                if (comport.IsOpen)
                {
                    comport.Close();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in DestroyClients = " + e.Message);
            }
            no_of_subscribes = 0;
        }

        public void Dispose()
        {
            DestroyClients();
        }

        /// <summary>Writes a packet to the console as hex with its name.</summary>
        public void Print_Command_Pkts(byte[] packet, string name)
        {
            if (packet == null)
            {
                return;
            }
            StringBuilder sb = new StringBuilder(packet.Length * 2);
            foreach (byte b in packet)
            {
                sb.Append(b.ToString("x2"));
            }
            Console.WriteLine(name + " : " + sb);
        }
    }
}
