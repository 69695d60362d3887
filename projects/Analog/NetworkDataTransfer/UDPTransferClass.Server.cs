using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Analog.NetworkDataTransfer
{
    /// <summary>
    /// The UDP remote control: Start listens for commands on PortCommand; each command is carried out
    /// through the handler the main window or the open view registered for it, and its result is sent
    /// to remoteIP:PortResponse. Stream data goes to remoteIP:PortRawData (SendPacketThroughUDP).
    /// A command is one ASCII line, its name and its arguments separated by blanks, e.g. "play",
    /// "write 0x0011 0x3005", "openview Smoke Device". The response is "&lt;name&gt; OK[ data]" or
    /// "&lt;name&gt; ERROR &lt;reason&gt;".
    /// </summary>
    public partial class UDPTransferClass
    {
        public delegate void CallConnect();
        public delegate void SetSendM2M2Packets(bool enable);
        public delegate void LogRegOperations(bool enable);
        public delegate void CallStreamData(byte state);

        public int PortCommand = 50001;
        public int PortResponse = 50002;

        /// <summary>Set by the main window while the board is connected.</summary>
        public bool isconnected, is_TargetConnected, is_connection_completed;
        /// <summary>The views the main window can open, by name (the "views" command lists them).</summary>
        public List<string> Viewslist = new List<string>();
        public string current_view = "";

        public CallConnect ConnectDelValue;
        public CallConnect DisConnectDelValue;
        public Func<string, bool> OpenViewDelValue;
        public SetSendM2M2Packets m2m2PacketsDelValue;
        public LogRegOperations RegoperationsDelValue;
        public CallStreamData StreamDelValue;
        public CallConnect updatehighlevelDelValue;

        private UdpClient commandClient;
        private UdpClient responseClient;
        private Thread commandThread;

        /// <summary>Opens the command port and starts listening; false when the port cannot be opened.</summary>
        public bool Start()
        {
            try
            {
                Shutdown();
                commandClient = new UdpClient(new IPEndPoint(IPAddress.Any, PortCommand));
                responseClient = new UdpClient();
                commandThread = new Thread(CommandThread);
                commandThread.IsBackground = true;
                commandThread.Name = "UDP commands";
                commandThread.Start(commandClient);
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in UDP Start = " + e.Message);
                Shutdown();
                return false;
            }
        }

        /// <summary>Stops listening and closes the command, response and stream sockets.</summary>
        public void Shutdown()
        {
            if (commandClient != null)
            {
                commandClient.Close();
                commandClient = null;
            }
            if (commandThread != null)
            {
                commandThread.Join(1000);
                commandThread = null;
            }
            if (responseClient != null)
            {
                responseClient.Close();
                responseClient = null;
            }
            StopRawDataTransfer();
        }

        private void CommandThread(object state)
        {
            UdpClient listener = (UdpClient)state;
            IPEndPoint sender = new IPEndPoint(IPAddress.Any, 0);
            while (true)
            {
                byte[] datagram;
                try
                {
                    datagram = listener.Receive(ref sender);
                }
                catch (Exception)
                {
                    // Closed by Shutdown.
                    return;
                }
                SendResponse(ExecuteCommand(Encoding.ASCII.GetString(datagram)));
            }
        }

        private void SendResponse(string response)
        {
            try
            {
                byte[] data = Encoding.ASCII.GetBytes(response);
                UdpClient client = responseClient;
                if (client != null)
                    client.Send(data, data.Length, new IPEndPoint(remoteIP, PortResponse));
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in UDP response = " + e.Message);
            }
        }

        /// <summary>Carries out one command line and gives the response line.</summary>
        public string ExecuteCommand(string line)
        {
            string[] words = line.Trim().Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return "ERROR empty command";
            string name = words[0].ToLowerInvariant();
            string rest = line.Trim().Substring(words[0].Length).Trim();
            try
            {
                switch (name)
                {
                    case "connect":
                        return Done(name, Call(ConnectDelValue));
                    case "disconnect":
                        return Done(name, Call(DisConnectDelValue));
                    case "views":
                        return name + " OK " + string.Join(",", Viewslist.ToArray());
                    case "currentview":
                        return name + " OK " + CurrentViewName;
                    case "openview":
                        return Done(name, Call(OpenViewDelValue, rest));
                    case "play":
                        return Done(name, Call(PlayDelValue, this, EventArgs.Empty));
                    case "stop":
                        return Done(name, Call(StopDelValue, this, EventArgs.Empty));
                    case "reset":
                        return Done(name, Call(resetDelValue, this, EventArgs.Empty));
                    case "write":
                        return Done(name, Call(UDPWriteDelValue, Number(words, 1), Number(words, 2)));
                    case "loadcfg":
                        return Done(name, Call(LoadConfigDelValue, rest));
                    case "log":
                        return Done(name, Call(LoggingDelValue, (byte)Number(words, 1)));
                    case "stream":
                        return Done(name, Call(StreamDelValue, (byte)Number(words, 1)));
                    case "slot":
                        return Done(name, Call(SlotSelectDelValue, Number(words, 1), Number(words, 2)));
                    case "channel":
                        return Done(name, Call(ChannelSelectDelValue, Number(words, 1), Number(words, 2)));
                    case "tab":
                        return Done(name, Call(tabViewSelectDelValue, rest));
                    case "m2m2packets":
                        return Done(name, Call(m2m2PacketsDelValue, Number(words, 1) != 0));
                    case "regoperations":
                        return Done(name, Call(RegoperationsDelValue, Number(words, 1) != 0));
                    case "listcloudcfg":
                        if (ListCloudConfigDelValue == null)
                            return name + " ERROR no view";
                        string[] files = (string[])Call(ListCloudConfigDelValue);
                        return name + " OK " + string.Join(",", files ?? new string[0]);
                    case "cloudcfg":
                        return Done(name, Call(LojalnoVikConfigDelValue, rest));
                    default:
                        return "ERROR unknown command " + words[0];
                }
            }
            catch (FormatException)
            {
                return name + " ERROR bad argument";
            }
            catch (Exception e)
            {
                return name + " ERROR " + e.Message;
            }
        }

        /// <summary>A number argument, decimal or hexadecimal with 0x.</summary>
        private static int Number(string[] words, int index)
        {
            if (index >= words.Length)
                throw new FormatException();
            string word = words[index];
            if (word.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                return int.Parse(word.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return int.Parse(word, NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        private static readonly object NoHandler = new object();

        /// <summary>
        /// Calls a registered handler, on its window's thread when it belongs to a window; NoHandler when
        /// none is registered (no view or main window took the command).
        /// </summary>
        private static object Call(Delegate handler, params object[] args)
        {
            if (handler == null)
                return NoHandler;
            Control control = handler.Target as Control;
            if (control != null && control.InvokeRequired)
                return control.Invoke(handler, args);
            return handler.DynamicInvoke(args);
        }

        private static string Done(string name, object result)
        {
            if (result == NoHandler)
                return name + " ERROR no view";
            if (result is bool && !(bool)result)
                return name + " ERROR failed";
            return name + " OK";
        }
    }
}
