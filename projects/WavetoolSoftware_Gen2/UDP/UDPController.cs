/*
 * Runs a UDP command server that lets another program drive this application by sending binary
 * datagrams. Start() binds the command port and arms an asynchronous receive, and ProcessData then
 * handles one datagram in three stages. First it decodes a command byte, a parameter byte and any
 * payload. Then it runs the matching action, usually through a callback the host UI assigned.
 * Last, a second switch on the same command builds a reply that goes back to the sender on the
 * response port, and the next receive is armed only after that, so packets are handled one after
 * another. Connection state, view, play state, cached file lists and parsed JSON settings are kept
 * in fields shared across packets, so some commands must come in order, such as listing files
 * before loading one by index.
 */
using Analog.Generic;
using Analog.NetworkTransferClass;
using Analog.DataClass;
using DCBAccess;
using MultiviewApp.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace WavetoolSoftware_Gen2.UDP
{
    /// <summary>
    /// Holds one socket receive chain plus the state that commands read and change. Most commands
    /// first check isconnected, and many also check state or e_currentView. They finish by calling
    /// a host callback, and the result becomes the reply's status byte.
    /// </summary>
    public class UDPController : IDisposable
    {
        /// <summary>
        /// Returns the instance built by the static initializer below, so the host can assign
        /// callbacks and ProcessData can use them on the same object.
        /// </summary>
        public static UDPController Instance { get { return m_instance; } }

        /// <summary>
        /// Built eagerly when the type is first used. Field initializers such as the register map
        /// and the UART and DCB singletons are fetched at that moment.
        /// </summary>
        private static readonly UDPController m_instance = new UDPController();
        public const int DEFAULT_CMDPORT = 50003; // m2m2 core port to recieve command
        public const int DEFAULT_RSPPORT = 50004; // m2m2 core port to print response

        /// <summary>
        /// Set by HIGHLEVEL_SETTING_SET from the "Config" section of the JSON just before the open
        /// and apply callbacks run, so they hold the values from the most recent such packet. A
        /// section missing from the JSON leaves its field null.
        /// </summary>
        public static ADPDConfig ADPDHighlevel;
        public static ADXLConfig ADXLHighlevel;
        /// <summary>
        /// Set by MULTIVIEW_SETTING_SET from the "Settings" section, one per application, before
        /// the per-application open and apply callbacks run. Because they are static, they keep the
        /// last parsed values until the next set command replaces them, with null for any section
        /// that packet left out.
        /// </summary>
        public static ADPD ADPDParameter;
        public static ADXL ADXLParameter;
        public static EDA EDAParameter;
        public static ECG ECGParameter;
        public static PPG PPGParameter;
        public static HRV HRVParameter;
        public static MULTILED MULTILEDParameter;
        public static BIA BIAParameter;

        /// <summary>
        /// Checked by APP_SELECTION, the old NAND_LOG form and both settings-set commands, which
        /// need MULTIVIEW, and by RESET_SLOT_SELECT, which needs NONE. No code in this class
        /// assigns it, so the host must keep it current for those checks to pass.
        /// </summary>
        public VIEWS e_currentView = VIEWS.NONE;
        /// <summary>
        /// These delegates are the only way commands reach the UI and device code. PLAY, STOP,
        /// STATS_WINDOW, LOAD_CONFIG, FS_LIST, CONNECT, DISCONNECT, SOFTWARE_RESET and GET_NANDLOG
        /// test them for null. The other commands call them directly, so the host must assign a
        /// callback before its command can arrive.
        /// </summary>
        public Func<Task<bool>> playCallback;
        public Func<Task<bool>> stopCallback;
        public Func<VIEWS, bool> openViewCallback;
        public Func<bool> openStatsWindowCallback;
        public Func<string, int, bool> loadConfigCallback;
        public Func<int, Task<bool>> SetUseCaseCallback;
        public Func<ToolStripControl, object, bool> EnDisCallback;
        public Func<int, bool> softwareResetCallback;
        /// <summary>
        /// Takes the connection mode, a port name built as "COM" plus the port byte, and a BLE
        /// address string. CONNECT decides on PASS or FAIL from the returned StatusResponse.status.
        /// </summary>
        public Func<CONNECTION_MODE, string, string, Task<StatusResponse>> connectCallback;
        public Func<bool> disconnectCallback;
        public Func<bool, bool> EnDisNandLogCallback;
        public Func<bool, bool> EnDisLocalLogCallback;
        public Func<bool, bool> EnDisUdpTransferCallback;
        /// <summary>
        /// Receives the slot index and the two channel flags taken from bytes 2 to 4 of a
        /// SLOT_SELECT packet.
        /// </summary>
        public Func<int, bool, bool,bool> setSlotSelectionCallback;
        public Func<bool> resetSlotSelectionCallback;
        public Action setRollingBufferSizeCallback;
        public Func<bool> homescreenCallback;
        public Func<int, int, bool> appSelectionCallback;
        public Func<int, bool> multiviewSettingsOpenCallback;
        public Func<int, bool> multiviewSettingsApplyCallback;
        public Func<int, bool> highlevelSettingsOpenCallback;
        public Func<int, bool> highlevelSettingsApplyCallback;
        public Func<bool> FS_ListCallback;
        public Func<Task<bool>> FS_ResetCallback;
        public Func<int, Task<bool>> FS_GetLogCallback;
        public Func<Task<bool>> DCB_ResetCallback;
        public Func<Task<bool>> DCB_ReadCallback;
        public Func<Task<bool>> DCB_StatusCallback;
        public Func<string, Task<bool>> loadDCBCallback;
        public Func<string> GetMultiviewSettings_Callback;
        public Func<int,string> GetHighlevelSettings_Callback;
        public Func<string> GetADXLHighlevelSettings_Callback;
        /// <summary>
        /// Takes a 16-bit register address and returns its value as an int. Only the low 16 bits go
        /// into the reply.
        /// </summary>
        public Func<ushort, int> highlevel_ADPD_ReadCallback;
        public Func<int, int, bool> highlevel_ADPD_WriteCallback;
        public Action<int> updateAccessibilityStatusCallback;

        /// <summary>
        /// PacketData is the current datagram. It is the same array EndReceive returned, so the
        /// text-form rewrite below changes it in place. ResultData is the reply built for the
        /// current command and then sent.
        /// </summary>
        private byte[] PacketData = null, ResultData = null;
        /// <summary>
        /// Lets Start bind only once; Shutdown clears it.
        /// </summary>
        private bool clientEnabled = false;
        /// <summary>
        /// Set by Shutdown so the completion that closing the socket raises makes ProcessData
        /// return at once, without rebinding or re-arming.
        /// </summary>
        private bool stopAsyncTask = false;
        /// <summary>
        /// Set when a receive fails so that the next EnableAsyncTransfer closes the old client
        /// before binding the command port again.
        /// </summary>
        private bool remotePortError = false;
        /// <summary>
        /// Register map used by ReadRegister and WriteRegister to turn a numeric address into a
        /// register name.
        /// </summary>
        Analog.Register.RegisterClass m_rc = Analog.Register.RegisterClass.ADPDRegInstance;
        M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        public DcbManager dcb_Viewmodel = DcbManager.Instance;
        SettingModel m_setting = SettingModel.Instance;
        /// <summary>
        /// isconnected is set true by a successful CONNECT and false by DISCONNECT or a failed
        /// CONNECT, and most commands refuse to run while it is false. isViewOpened is read after
        /// OPEN_VIEW's wait ends and decides PASS or FAIL, so the host must set it before it sets
        /// is_openview_completed.
        /// </summary>
        public bool isconnected = false, isViewOpened = false;

        /// <summary>
        /// Last client and sender seen. Shutdown closes recentClient's socket, and
        /// EnableAsyncTransfer closes it after a receive error.
        /// </summary>
        UdpClient recentClient = null;
        IPEndPoint recentclientIP = null;
        public IPAddress remoteIP = IPAddress.Any;
        /// <summary>
        /// Filled by LOAD_CONFIG with parameter 0. LOAD_CONFIG with parameter 1 then picks a file
        /// by a 1-based index into this array, so the list must be requested first and stays in
        /// effect until it is requested again.
        /// </summary>
        string[] CfgFiles = new string[0];
        /// <summary>
        /// Names from the last FS_LIST, with NUL characters removed.
        /// </summary>
        string[] FSFiles = new string[0];
        /// <summary>
        /// Filled by the DCB list request and indexed 1-based by the DCB write request, in the same
        /// way CfgFiles is used.
        /// </summary>
        string[] DCBFiles = new string[0];
        bool IsLoadConfigAvailable = false;
        /// <summary>
        /// Handshake flags. A command clears its flag, calls the host callback and then polls until
        /// the host sets the flag true, so the host must set it when the connect, disconnect or
        /// view change has finished, or the command never replies.
        /// </summary>
        public bool is_connection_completed = false, is_disconnection_completed = false;
        public bool is_openview_completed = false;
        /// <summary>
        /// Port number from a CONNECT packet, turned into a port name. For example, byte 3 becomes
        /// "COM3".
        /// </summary>
        public byte UDP_Connect_port = 1;
        /// <summary>
        /// Six bytes copied from a BLE CONNECT packet and formatted by BitConverter.ToString. For
        /// example, bytes 01 02 03 04 05 06 become "01-02-03-04-05-06".
        /// </summary>
        public byte[] macAddress = new byte[6];
        string bleAddress = "";
        /// <summary>
        /// Rebuilt by each settings-set command and read again by the reply stage, which reopens
        /// the same applications before it reads their settings back.
        /// </summary>
        Dictionary<string, object> appSettingDict = new Dictionary<string, object>();
        Dictionary<string, object> highlevelSettingDict = new Dictionary<string, object>();
        /// <summary>
        /// Play state checked by PLAY, STOP, USECASE_CHANGE, LOAD_CONFIG, FS_LIST, FS_RESET,
        /// GET_NANDLOG, DCB and SOFTWARE_RESET. Nothing in this class changes it, so the host
        /// updates it.
        /// </summary>
        public State state = State.Stop;
        /// <summary>
        /// Working copies of the ports. The command port is used when binding and when re-arming a
        /// receive; the response port is used for every reply.
        /// </summary>
        private int m_portCommand = DEFAULT_CMDPORT, m_portResponse = DEFAULT_RSPPORT;
        /// <summary>
        /// Once set by a SIMULATION packet, every later packet skips command dispatch and no reply
        /// is sent, until another SIMULATION packet with the sync byte clears it.
        /// </summary>
        private bool isSimationTriggered = false;
        /// <summary>
        /// Shape of the "Config.ADPD" JSON object, with one SlotConfig per slot A to L. Every value
        /// is kept as a string, and a slot missing from the JSON stays null.
        /// </summary>
        public class ADPDConfig
        {
            public string SampleRate { get; set; }
            public SlotConfig A { get; set; }
            public SlotConfig B { get; set; }
            public SlotConfig C { get; set; }
            public SlotConfig D { get; set; }
            public SlotConfig E { get; set; }
            public SlotConfig F { get; set; }
            public SlotConfig G { get; set; }
            public SlotConfig H { get; set; }
            public SlotConfig I { get; set; }
            public SlotConfig J { get; set; }
            public SlotConfig K { get; set; }
            public SlotConfig L { get; set; }
        }
        /// <summary>
        /// Shape of the "Config.ADXL" JSON object. Its values are strings passed on as received.
        /// </summary>
        public class ADXLConfig
        {
            public string SampleRate { get; set; }
            public string Range { get; set; }
            public string NoiseMode { get; set; }

        }
        /// <summary>
        /// Per-slot settings read from JSON by Newtonsoft.Json. Property names must match the JSON
        /// keys, which Newtonsoft compares case-insensitively by default, and keys it cannot match
        /// are ignored rather than rejected.
        /// </summary>
        public class SlotConfig
        {
            public string Enabled { get; set; }
            public string SlotMode { get; set; }
            public string CH1Select { get; set; }
            public string CH2Select { get; set; }
            public string SubSampling { get; set; }
            public string DecimationFactor { get; set; }
            public string NumberOfPulse { get; set; }
            public string Dark { get; set; }
            public string Signal { get; set; }
            public string CH1TIA { get; set; }
            public string CH2TIA { get; set; }
            public string LED1Select { get; set; }
            public string LED2Select { get; set; }
            public string LED3Select { get; set; }
            public string LED4Select { get; set; }
            public string LED1Current { get; set; }
            public string LED2Current { get; set; }
            public string LED3Current { get; set; }
            public string LED4Current { get; set; }
            public string AFE_Width { get; set; }
            public string Impulse_Offset { get; set; }
            public string Pulse_Width { get; set; }
            public string Pulse_Offset { get; set; }
            public string Integ_Offset { get; set; }
            public string NumOfPoints { get; set; }
            public string LED_Pulse_Width { get; set; }
            public string Float1_Time { get; set; }
            public string Float1_Width { get; set; }
            public string Float2_Time { get; set; }
        }
        /// <summary>
        /// The "Config" part of the root JSON that HIGHLEVEL_SETTING_SET reads. If this part is
        /// absent, the packet is rejected as an invalid command.
        /// </summary>
        public  class Config
        {
            public ADPDConfig ADPD { get; set; }
            public ADXLConfig ADXL { get; set; }
        }

        public  class Application
        {
            public string name { get; set; }
        }

        /// <summary>
        /// The "Settings.ADPD" object. MULTIVIEW_SETTING_SET only uses these classes to see which
        /// sections are present and to store them in the static fields; the string values are
        /// passed on as received.
        /// </summary>
        public class ADPD
        {
            public string SampleRate { get; set; }
            public string Static_AGC { get; set; }
            public string Dynamic_AGC { get; set; }
            public string Filter_Type { get; set; }
            public string Tap_Count { get; set; }

        }

        public class ADXL
        {
            public string SampleRate { get; set; }
        }

        /// <summary>
        /// The "Settings.EDA" object. Its impedance and baseline values stay strings here and are
        /// not checked by this class.
        /// </summary>
        public class EDA
        {
            public string SampleRate { get; set; }
            public string DFT { get; set; }
            public string Recalibration_Before_Start { get; set; }
            public string Edit_Impedance { get; set; }
            public string Impedance_Real_DFT16 { get; set; }
            public string Impedance_Img_DFT16 { get; set; }
            public string Impedance_Real_DFT8 { get; set; }
            public string Impedance_Img_DFT8 { get; set; }
            public string Resistor_Baseline { get; set; }
        }


        public class ECG
        {
            public string SampleRate { get; set; }
            public string Lead_Status{ get; set; }
            public string Filter_Type { get; set; }
            public string Tap_Count { get; set; }
        }


        public class PPG
        {
            public string Static_AGC { get; set; }
            public string Dynamic_AGC { get; set; }
            public string Filter_Type { get; set; }
            public string Tap_Count { get; set; }
        }


        public class HRV
        {
            public string Window_Length { get; set; }
        }


        public class MULTILED
        {
            public string SampleRate { get; set; }
            public string Dynamic_AGC { get; set; }
            public string Static_AGC_Green { get; set; }
            public string Static_AGC_Red { get; set; }
            public string Static_AGC_IR { get; set; }
            public string Static_AGC_Blue { get; set; }
            public string Filter_Type { get; set; }
            public string Tap_Count { get; set; }
        }


        /// <summary>
        /// The "Settings.BIA" object, holding the sweep range, fixed frequency and coefficient
        /// values as strings.
        /// </summary>
        public class BIA
        {
            public string DFT { get; set; }
            public string SampleRate { get; set; }
            public string Algo_Status { get; set; }
            public string Age { get; set; }
            public string Weight { get; set; }
            public string Height { get; set; }
            public string Range_Sweep { get; set; }
            public string Start_Frequency { get; set; }
            public string Stop_Frequency { get; set; }
            public string Sweep_Points { get; set; }
            public string Sweep_Log { get; set; }
            public string Sweep_Index { get; set; }
            public string Fixed_Sweep { get; set; }
            public string Fixed_Frequency { get; set; }
            public string DAC_Voltage { get; set; }
            public string Edit_Coefficient { get; set; }
            public string Coefficient0 { get; set; }
            public string Coefficient1 { get; set; }
            public string Coefficient2 { get; set; }
            public string Coefficient3 { get; set; }
            public string Coefficient4 { get; set; }
            public string Coefficient5 { get; set; }
            public string Coefficient6 { get; set; }
            public string Coefficient7 { get; set; }
        }


        /// <summary>
        /// The "Settings" part of the root JSON that MULTIVIEW_SETTING_SET reads. Each non-null
        /// section is applied through its application index. The keys ADPD, ADXL, EDA, ECG, PPG,
        /// HRV and BIA are parsed as APPLICATIONS names, so each must exist in that enum, while
        /// MULTILED is sent to the ADPD application.
        /// </summary>
        public class Settings
        {
            public ADPD ADPD { get; set; }
            public ADXL ADXL { get; set; }
            public EDA EDA { get; set; }
            public ECG ECG { get; set; }
            public PPG PPG { get; set; }
            public HRV HRV { get; set; }
            public MULTILED MULTILED { get; set; }

            public BIA BIA { get; set; }
        }

        /// <summary>
        /// Root JSON object. A payload such as {"Settings":{"ECG":{"SampleRate":"..."}}} leaves
        /// every other section null, so only the ECG application is opened and applied.
        /// </summary>
        public class RootObject_Settings
        {
            public Settings Settings { get; set; }
            public Config Config { get; set; }
        }

        /// <summary>
        /// Values of byte 2 in a DCB command. Any byte other than 0, 1, 2 or 4 takes the list
        /// branch in dispatch.
        /// </summary>
        public enum DCBControl
        {
            Read = 0,
            Write  = 1,
            Reset = 2,
            List = 3,
            GetStatus = 4
        }

        /// <summary>
        /// Values of byte 2 in a HIGHLEVEL_ADPD command. Read needs at least 5 bytes and Write at
        /// least 7.
        /// </summary>
        public enum HighlevelSettingsControl
        {
            GetSettings = 0,
            Read = 1,
            Write = 2
        }

        public IPAddress GetRemoteIP { get => remoteIP; set => remoteIP = value; }

        /// <summary>
        /// Read only when EnableAsyncTransfer binds, so a new value takes effect at the next bind
        /// and not on a socket that is already listening.
        /// </summary>
        public int PortCommand
        {
            get { return m_portCommand; }
            set { m_portCommand = value; }
        }

        /// <summary>
        /// Read for every reply, so a new value takes effect with the next response sent.
        /// </summary>
        public int PortResponse
        {
            get { return m_portResponse; }
            set { m_portResponse = value; }
        }

        /// <summary>
        /// Binds a new UdpClient to the command port on all local addresses and starts one
        /// asynchronous receive whose state carries the client and a placeholder endpoint. It
        /// returns false if binding or BeginReceive throws, for example when the port is already in
        /// use. Start calls it once, and ProcessData calls it again after a receive error.
        /// </summary>
        private bool EnableAsyncTransfer()
        {
            m_portCommand = PortCommand;
            m_portResponse = PortResponse;
            try
            {
                // After a receive error the old client still holds the port. Closing it first lets
                // the new UdpClient bind the same port number instead of failing.
                if (remotePortError)
                {
                    if (recentClient != null)
                    {
                        recentClient.Close();
                        remotePortError = false;
                    }
                }
                UdpClient client = new UdpClient(m_portCommand);
                Console.WriteLine("Cmd Port Number: " + m_portCommand.ToString());
                // Placeholder only. EndReceive replaces it with the actual sender's address and
                // port.
                IPEndPoint clientIP = new IPEndPoint(IPAddress.Any, 4001);
                SetCurrentClient(ref client, ref clientIP);
                UdpState state = new UdpState(client, clientIP);
                // ProcessData runs on a thread-pool thread when a datagram arrives or the socket
                // is closed.
                client.BeginReceive(ProcessData, state);
                Console.WriteLine("UDP Asynchronous Receive Started");
                // Cleared here so that a chain rebuilt after Shutdown or an error is not stopped
                // by an old flag.
                stopAsyncTask = false;
                clientEnabled = true;
            }
            catch (SocketException se)
            {
                Analog.Generic.ExceptionPrint.PrintError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, se.ToString(), false);
                return false;
            }
            catch (Exception ex)
            {
                Analog.Generic.ExceptionPrint.PrintError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex.ToString(), false);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Binds only when not already enabled. A second call returns true without opening another
        /// socket.
        /// </summary>
        public Boolean Start()
        {
            Boolean status = true;
            if (clientEnabled == false)
            {
                status = EnableAsyncTransfer();
            }
            return status;
        }

        /// <summary>
        /// Sets stopAsyncTask before closing the socket. Closing completes the pending receive, and
        /// without the flag ProcessData would see a SocketException and rebind the port. With the
        /// flag it returns at once and the chain ends. recentClient stays assigned, and
        /// clientEnabled is cleared so a later Start binds again.
        /// </summary>
        public void Shutdown()
        {
            if (clientEnabled == true)
            {
                clientEnabled = false;
                stopAsyncTask = true;
                if (recentClient != null)
                {
                    recentClient.Client.Close();
                    Console.WriteLine("UDP Asynchronous Receive Stopped and Closed");
                }
            }
        }
        /// <summary>
        /// Handles one datagram from start to finish: decode, dispatch to a command handler, build
        /// the reply, send it, then call reinitUDP for the next receive. It awaits callbacks and
        /// polling loops before re-arming, so a slow command delays every later packet. Locals such
        /// as readValue, regValue, config_files and fs_files carry results from the dispatch switch
        /// to the reply switch.
        /// </summary>
        async void ProcessData(IAsyncResult ar)
        {
            if (stopAsyncTask)
                return;
            string currentCmd = string.Empty;
            bool readStatus = false;
            UInt16 readValue = 0;
            int regValue = 0; 
            string config_files = "";
            string fs_files = "";
            UdpClient currentClient = ((UdpState)(ar.AsyncState)).c;
            IPEndPoint currentClientIP = ((UdpState)(ar.AsyncState)).e;
            try
            {
                // EndReceive writes the sender's address and port into currentClientIP, and that
                // endpoint is later reused for the reply.
                Byte[] receiveBytes = currentClient.EndReceive(ar, ref currentClientIP);
                recentClient = currentClient;
                recentclientIP = currentClientIP;

                if (receiveBytes != null) PacketData = receiveBytes;

                // Text form: a packet starting with byte 0 followed by a space is split on spaces,
                // and the next two words become the command and parameter bytes. For example, 00
                // 20 '5' 20 '1' splits into NUL, "5" and "1", so PacketData[0]=5 and
                // PacketData[1]=1, while later bytes keep their ASCII values. A word that is not a
                // number from 0 to 255 throws and goes to the error path.
                if (receiveBytes[0] == (byte)0 && receiveBytes[1] == 0x20)
                {
                    string ascii_string = Encoding.ASCII.GetString(receiveBytes);
                    string[] response = new string[] { "" };
                    response = ascii_string.Split(' ');
                    PacketData[0] = Convert.ToByte(response[1]);
                    PacketData[1] = Convert.ToByte(response[2]);
                }
            }
            catch (SocketException se)
            {
                Analog.Generic.ExceptionPrint.PrintError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, se.ToString(), false);
                // Any failure while receiving or decoding marks the port as failed and rebinds a
                // fresh client. The old client is not re-armed, so the new one carries on
                // receiving.
                remotePortError = true;
                EnableAsyncTransfer();
                return;
            }
            catch (Exception ex)
            {
                Analog.Generic.ExceptionPrint.PrintError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex.ToString(), false);
                remotePortError = true;
                EnableAsyncTransfer();
                return;
            }
            Byte command = 0x00;
            Byte commandType = 0xFF;
            Byte parameter = 0x00;
            byte sync = 0x00;
            StatusByte resultStatus = StatusByte.FAIL;
            uarttransferclass = M2M2UARTTransferClass.Instance;
            command = PacketData[0];
            // A one-byte packet gets parameter 0, so the length checks in each handler still see a
            // single-byte packet.
            parameter = (PacketData.Length > 1) ? PacketData[1] : (byte)0x00;

            if (PacketData.Length > 2)
            {
                sync = PacketData[2];
            }

            commandType = command;

            // The simulation toggle needs a third byte equal to 0xAA. It changes the flag only
            // while connected, sends no reply and re-arms at once, so it skips the dispatch and
            // reply stages.
            if (commandType == (byte)UDPCOMMANDS.SIMULATION &&
                sync == 0xAA)
            {
                if (isconnected == true)
                {
                    if (parameter == (byte)1)
                    {
                        isSimationTriggered = true;
                    }
                    else
                    {
                        isSimationTriggered = false;

                    }
                }

                Console.WriteLine("simulate status = " + isSimationTriggered.ToString());

                reinitUDP(ref currentClient, ref currentClientIP, ar);
                return;
            }
            bool cmdStatus;
            // In simulation mode the packet is not treated as a command. commandType is forced to
            // SIMULATION, and only when TEST_MODE is TRUE is the raw packet raised as serial data
            // through the UART transfer object. The reply built later is not sent because the flag
            // is still set.
            if (isSimationTriggered)
            {
                commandType = (byte)UDPCOMMANDS.SIMULATION;

     
                if (UDPStateManager.TEST_MODE == AUTOMATION_MODE.TRUE)
                {
                    M2M2UARTTransferClass.no_of_subscribes = 1;
                    uarttransferclass.raiseAppSerialDataEvent(PacketData);
                }
            }
            else
            {
                // Every dispatched command needs at least a command byte and a parameter byte.
                // Shorter packets go to the invalid-command branch at the end.
                if (PacketData.Length >= 2)
                {
                    command = PacketData[0];
                    parameter = PacketData[1];
                    byte cmdflag = (byte)(command & 0x80);
                    commandType = command;
                    Console.WriteLine("Cmd: " + commandType);
                    switch (commandType)
                    {
                        // Needs no connection. Parameter 1 turns automation mode on and any other
                        // value turns it off, so 0 and 7 both disable it.
                        case (byte)UDPCOMMANDS.TESTING_MODE:
                            if (parameter == (byte)1)
                            {
                                UDPStateManager.TEST_MODE = AUTOMATION_MODE.TRUE;
                            }
                            else
                            {
                                UDPStateManager.TEST_MODE = AUTOMATION_MODE.FALSE;
                            }
                            resultStatus = StatusByte.PASS;
                            break;
                        // Parameter 1 enables filter validation and any other value disables it.
                        // The filter settings are then reinitialized so the new flag is applied
                        // straight away.
                        case (byte)UDPCOMMANDS.FILTER_SETTING:
                            if (parameter == (byte)1)
                            {
                                UDPStateManager.isValidateFilter = true;
                            }
                            else
                            {
                                UDPStateManager.isValidateFilter = false;
                            }
                            m_setting.InitFilterSetting();
                            resultStatus = StatusByte.PASS;
                            break;
                        // Bytes after the first two are an ASCII folder name. The file name is the
                        // last underscore-separated part plus ".m2m2". For example, "run_7_trialA"
                        // gives "trialA.m2m2", and a name with no underscore is used whole.
                        case (byte)UDPCOMMANDS.REF_LOGFILENAME:
                            Byte[] folderNameBytes = new Byte[PacketData.Length - 2];
                            Array.Copy(PacketData, 2, folderNameBytes, 0, folderNameBytes.Length);
                            string folderName = System.Text.Encoding.ASCII.GetString(folderNameBytes);
                            uarttransferclass.FolderName = folderName;
                            var fileNames = folderName.Split('_');
                            uarttransferclass.current_FSfilename = fileNames[(fileNames.Length - 1)] + ".m2m2";
                            resultStatus = StatusByte.PASS;
                            break;
                        // Needs exactly two bytes with parameter 0 or 1, where 1 enables and 0
                        // disables. The callback's bool decides PASS or FAIL.
                        case (byte)UDPCOMMANDS.LOCAL_LOG:
                            if (isconnected == true)
                            {
                                bool isEnabled = false;
                                if ((PacketData.Length != 2) || parameter > 1)
                                {
                                    resultStatus = StatusByte.FAIL_INVALID_CMD;
                                }
                                else
                                {
                                    if (parameter == 1)
                                    {
                                        isEnabled = true;
                                    }
                                    else
                                    {
                                        isEnabled = false;
                                    }
                                    cmdStatus = EnDisCallback(ToolStripControl.VIEW_LOG, isEnabled);
                                    if (cmdStatus == true)
                                    {
                                        resultStatus = StatusByte.PASS;
                                    }
                                    else
                                    {
                                        resultStatus = StatusByte.FAIL;
                                    }
                                }
                            }
                            else
                            {
                                resultStatus = StatusByte.FAIL_NOTCONNECTED;
                            }
                            break;
                        // Two forms. If byte 1 is 0, it is the old disable form: exactly two bytes
                        // and the multiview must be open. Otherwise byte 1 enables, byte 2 selects
                        // the config, byte 3 is the append flag, and when not appending bytes 4 to
                        // 6 carry the hardware id and a 16-bit experiment id.
                        case (byte)UDPCOMMANDS.NAND_LOG:
                            if (isconnected == true)
                            {
                                bool commandStatus = false;
                                UDP_NANDLOG_Data nandlog_data = new UDP_NANDLOG_Data();
                                if (PacketData[1] == 0) //VALIDATING OLD COMMAND
                                {
                                    if ((PacketData.Length == 2) && (parameter <= 1) && e_currentView == VIEWS.MULTIVIEW)
                                    {
                                        commandStatus = EnDisCallback(ToolStripControl.NAND_LOG, false);
                                    }
                                    else
                                    {
                                        resultStatus = StatusByte.FAIL_INVALID_CMD;
                                        break;
                                    }
                                }
                                else
                                {
                                    // Byte 3 must exist. When it is 0 (not appending), bytes 4 to
                                    // 6 must also exist, so a non-append packet needs at least
                                    // seven bytes.
                                    if ((PacketData.Length < 4) || (PacketData[3] == 0 && PacketData.Length < 7))
                                    {
                                        resultStatus = StatusByte.FAIL_INVALID_CMD;
                                        break;
                                    }
                                    nandlog_data.IsEnabled = Convert.ToBoolean(PacketData[1]);
                                    nandlog_data.ConfigSel_Index = PacketData[2];
                                    nandlog_data.IsAppend = Convert.ToBoolean(PacketData[3]);
                                    if (nandlog_data.IsAppend == false)
                                    {
                                        nandlog_data.Hardware_ID = PacketData[4];
                                        // Big-endian. For example, bytes 0x01 0x2C give 300.
                                        nandlog_data.Experiment_ID = (short)((PacketData[5] << 8) | PacketData[6]);
                                    }
                                    commandStatus = EnDisCallback(ToolStripControl.NAND_LOG, nandlog_data);
                                }

                                if (commandStatus == true)
                                {
                                    resultStatus = StatusByte.PASS;
                                }
                                else
                                {
                                    resultStatus = StatusByte.FAIL;
                                }
                            }
                            else
                            {
                                resultStatus = StatusByte.FAIL_NOTCONNECTED;
                            }
                            break;
                        // Needs exactly five bytes with parameter 3, which counts the bytes that
                        // follow: slot index, channel 1 and channel 2. Any nonzero channel byte
                        // means enabled.
                        case (byte)UDPCOMMANDS.SLOT_SELECT:
                            if (isconnected == true)
                            {
                                if ((PacketData.Length != 5) || (parameter != 3))
                                {
                                    resultStatus = StatusByte.FAIL_INVALID_CMD;
                                }
                                else
                                {
                                    Byte slotIndex = PacketData[2];
                                    Byte channel1Status = PacketData[3];
                                    Byte channel2Status = PacketData[4];
                                    cmdStatus = setSlotSelectionCallback(slotIndex, Convert.ToBoolean(Convert.ToInt16(channel1Status)), Convert.ToBoolean(Convert.ToInt16(channel2Status)));
                                    if (cmdStatus == true)
                                    {
                                        resultStatus = StatusByte.PASS;
                                    }
                                    else
                                    {
                                        resultStatus = StatusByte.FAIL;
                                    }
                                }
                            }
                            else
                            {
                                resultStatus = StatusByte.FAIL_NOTCONNECTED;
                            }
                            break;

                        // Needs parameter 2, at least four bytes and the multiview open. Byte 2 is
                        // the application index and byte 3 the control index.
                        case (byte)UDPCOMMANDS.APP_SELECTION:
                            if (isconnected == true)
                            {
                                if (parameter != 2 || PacketData.Length < 4 || e_currentView != VIEWS.MULTIVIEW )
                                {
                                    resultStatus = StatusByte.FAIL_INVALID_CMD;
                                }
                                else
                                {
                                    Byte appIndex = PacketData[2];
                                    Byte controlIndex = PacketData[3];
                                    cmdStatus = appSelectionCallback(appIndex, controlIndex);
                                    if (cmdStatus == true)
                                        resultStatus = StatusByte.PASS;
                                    else
                                        resultStatus = StatusByte.FAIL;
                                }
                            }
                            else
                            {
                                resultStatus = StatusByte.FAIL_NOTCONNECTED;
                            }

                            break;

                        // Needs no connection. The JSON starts at byte 7: the whole packet is
                        // decoded as ASCII and the first seven characters are removed, so bytes 2
                        // to 6 are skipped. Bad JSON gives an invalid-command status and the host
                        // is not told. On success the parameter is passed to the host.
                        case (byte)UDPCOMMANDS.ACCESSIBILITY_STATUS:
                            if (PacketData.Length < 7)
                            {
                                resultStatus = StatusByte.FAIL_INVALID_CMD;
                                break;
                            }
                            string data = Encoding.ASCII.GetString(PacketData);
                            data = data.Remove(0, 7);
                            try
                            {
                                UDPStateManager.globalAccessibilityObj = JsonConvert.DeserializeObject<AccessibilityState>(data);
                            }
                            catch (JsonException)
                            {
                                resultStatus = StatusByte.FAIL_INVALID_CMD;
                                break;
                            }
                            updateAccessibilityStatusCallback.Invoke(parameter);
                            resultStatus = StatusByte.PASS;
                            break;

                        // Needs parameter 1, at least seven bytes and the multiview open. The JSON
                        // starts at byte 7. For each section present, its application is opened
                        // and then applied. The status reflects only the last section applied, and
                        // if no section is present it stays FAIL.
                        case (byte)UDPCOMMANDS.MULTIVIEW_SETTING_SET:
                            if (isconnected == true)
                            {
                                if (parameter != 1 || PacketData.Length < 7 || e_currentView != VIEWS.MULTIVIEW)
                                {
                                    resultStatus = StatusByte.FAIL_INVALID_CMD;
                                }
                                else
                                {
                                    string settingsText = Encoding.ASCII.GetString(PacketData);
                                    settingsText = settingsText.Remove(0, 7);
                                    // A new dictionary for each packet, so the reply stage reopens
                                    // only the sections from this packet.
                                    appSettingDict = new Dictionary<string, object>();
                                    RootObject_Settings jobject = null;
                                    try
                                    {
                                        jobject = JsonConvert.DeserializeObject<RootObject_Settings>(settingsText);
                                    }
                                    catch (JsonException)
                                    {
                                    }
                                    // A JSON error is caught above and leaves jobject null, so
                                    // malformed text and a missing "Settings" both give the same
                                    // invalid-command status.
                                    if (jobject == null || jobject.Settings == null)
                                    {
                                        resultStatus = StatusByte.FAIL_INVALID_CMD;
                                        break;
                                    }
                                    ADPDParameter = jobject.Settings.ADPD;
                                    ADXLParameter = jobject.Settings.ADXL;
                                    EDAParameter = jobject.Settings.EDA;
                                    ECGParameter = jobject.Settings.ECG;
                                    PPGParameter = jobject.Settings.PPG;
                                    HRVParameter = jobject.Settings.HRV;
                                    BIAParameter = jobject.Settings.BIA;
                                    MULTILEDParameter = jobject.Settings.MULTILED;
                                    appSettingDict.Add("ADPD", ADPDParameter);
                                    appSettingDict.Add("ADXL", ADXLParameter);
                                    appSettingDict.Add("EDA", EDAParameter);
                                    appSettingDict.Add("ECG", ECGParameter);
                                    appSettingDict.Add("PPG", PPGParameter);
                                    appSettingDict.Add("HRV", HRVParameter);
                                    appSettingDict.Add("BIA", BIAParameter);
                                    appSettingDict.Add("MULTILED", MULTILEDParameter);
                                    foreach (var app in appSettingDict)
                                    {
                                        if (app.Value != null)
                                        {
                                            APPLICATIONS applicationIndex;
                                            // The MULTILED section is applied through the ADPD
                                            // application index, so a packet with both ADPD and
                                            // MULTILED opens and applies ADPD twice.
                                            if (app.Key == "MULTILED")
                                            {
                                                applicationIndex = (APPLICATIONS)Enum.Parse(typeof(APPLICATIONS), "ADPD");
                                            }
                                            else
                                            {
                                                applicationIndex = (APPLICATIONS)Enum.Parse(typeof(APPLICATIONS), app.Key);
                                            }
                                            // The open call comes first so the application's
                                            // settings are loaded before apply. Only the apply
                                            // call's result is kept in cmdStatus.
                                            cmdStatus = multiviewSettingsOpenCallback((byte)(int)applicationIndex);
                                            cmdStatus = multiviewSettingsApplyCallback((byte)(int)applicationIndex);
                                            if (cmdStatus == true)
                                            {
                                                resultStatus = StatusByte.PASS;
                                            }
                                            else
                                            {
                                                resultStatus = StatusByte.FAIL;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                resultStatus = StatusByte.FAIL_NOTCONNECTED;
                            }
                            break;

                        // Needs no connection and at least four bytes. Byte 2 is the application
                        // index and byte 3 the control. Control 0 opens that application's
                        // settings, and the reply stage then returns the multiview settings text.
                        case (byte)UDPCOMMANDS.MULTIVIEW_SETTING:
                            if (PacketData.Length < 4)
                            {
                                resultStatus = StatusByte.FAIL_INVALID_CMD;
                                break;
                            }
                            Byte appIndex_settings = PacketData[2];
                            Byte controlIndex_settings = PacketData[3];
                            if(controlIndex_settings == (byte)0)
                            {
                                cmdStatus = multiviewSettingsOpenCallback(appIndex_settings);
                                resultStatus = cmdStatus ? StatusByte.PASS : StatusByte.FAIL;
                            }
                            else if (controlIndex_settings == (byte)1)
                            {
                            }
                            else if (controlIndex_settings == (byte)2)
                            {
                            }

                            break;
                            
                        // Same rules as MULTIVIEW_SETTING_SET, but it reads the "Config" section
                        // and only ADPD and ADXL, each opened and applied through its high-level
                        // settings callbacks.
                        case (byte)UDPCOMMANDS.HIGHLEVEL_SETTING_SET:
                            if (isconnected == true)
                            {
                                if (parameter != 1 || PacketData.Length < 7 || e_currentView != VIEWS.MULTIVIEW)
                                {
                                    resultStatus = StatusByte.FAIL_INVALID_CMD;
                                }
                                else
                                {
                                    string ConfigObject = Encoding.ASCII.GetString(PacketData);
                                    ConfigObject = ConfigObject.Remove(0, 7);
                                    highlevelSettingDict = new Dictionary<string, object>();
                                    RootObject_Settings jobject = null;
                                    try
                                    {
                                        jobject = JsonConvert.DeserializeObject<RootObject_Settings>(ConfigObject);
                                    }
                                    catch (JsonException)
                                    {
                                    }
                                    if (jobject == null || jobject.Config == null)
                                    {
                                        resultStatus = StatusByte.FAIL_INVALID_CMD;
                                        break;
                                    }
                                    ADPDHighlevel = jobject.Config.ADPD;
                                    ADXLHighlevel = jobject.Config.ADXL;
                                    highlevelSettingDict.Add("ADPD", ADPDHighlevel);
                                    highlevelSettingDict.Add("ADXL", ADXLHighlevel);
                                    foreach (var app in highlevelSettingDict)
                                    {
                                        if(app.Value != null)
                                        {
                                            APPLICATIONS applicationIndex = (APPLICATIONS)Enum.Parse(typeof(APPLICATIONS), app.Key);
                                            cmdStatus = highlevelSettingsOpenCallback((byte)(int)applicationIndex);
                                            switch (applicationIndex)
                                            {
                                                case APPLICATIONS.ADPD:
                                                    ADPDConfig ADPDparameters = jobject.Config.ADPD;
                                                    break;
                                                case APPLICATIONS.ADXL:
                                                    ADXLConfig ADXLparameters = jobject.Config.ADXL;
                                                    break;
                                            }
                                            cmdStatus = highlevelSettingsApplyCallback((byte)(int)applicationIndex);
                                            if (cmdStatus == true)
                                            {
                                                resultStatus = StatusByte.PASS;
                                            }
                                            else
                                            {
                                                resultStatus = StatusByte.FAIL;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                resultStatus = StatusByte.FAIL_NOTCONNECTED;
                            }
                            break;

                        // Needs exactly two bytes, parameter 0 and view NONE, so slot selection
                        // can only be reset while no view is open.
                        case (byte)UDPCOMMANDS.RESET_SLOT_SELECT:
                            if (isconnected == true)
                            {
                                if (PacketData.Length != 2 || parameter != 0 || e_currentView != VIEWS.NONE)
                                {
                                    resultStatus = StatusByte.FAIL_INVALID_CMD;
                                }
                                else
                                {
                                    cmdStatus = resetSlotSelectionCallback();
                                    if (cmdStatus == true)
                                    {
                                        resultStatus = StatusByte.PASS;
                                    }
                                    else
                                    {
                                        resultStatus = StatusByte.FAIL;
                                    }
                                }
                            }
                            else
                            {
                                resultStatus = StatusByte.FAIL_NOTCONNECTED;
                            }
                            break;

                        // Needs exactly two bytes with parameter 0 or 1. The UDP data transfer is
                        // enabled or disabled through the same toolbar callback as local logging.
                        case (byte)UDPCOMMANDS.UDP_TRANSFER:
                            if (isconnected == true)
                            {
                                bool isUDPEnabled = false;
                                if ((PacketData.Length != 2) || parameter > 1)
                                {
                                    resultStatus = StatusByte.FAIL_INVALID_CMD;
                                }
                                else
                                {
                                    if (parameter == 1)
                                    {
                                        isUDPEnabled = true;
                                    }
                                    else
                                    {
                                        isUDPEnabled = false;
                                    }
                                    cmdStatus = EnDisCallback(ToolStripControl.UDP_TRANSFER, isUDPEnabled);
                                    if (cmdStatus == true)
                                    {
                                        resultStatus = StatusByte.PASS;
                                    }
                                    else
                                    {
                                        resultStatus = StatusByte.FAIL;
                                    }
                                }
                            }
                            else
                            {
                                resultStatus = StatusByte.FAIL_NOTCONNECTED;
                            }
                            break;

                        // Allowed only while stopped, otherwise FAIL_NOTSUPPORTED. The parameter
                        // byte is the use-case number passed to the async callback, which is
                        // awaited before the reply.
                        case (byte)UDPCOMMANDS.USECASE_CHANGE:
                            if (isconnected == true)
                            {
                                if (state == State.Stop)
                                {
                                    if (PacketData.Length != 2)
                                    {
                                        resultStatus = StatusByte.FAIL_INVALID_CMD;
                                    }
                                    else
                                    {
                                        cmdStatus = await SetUseCaseCallback(parameter);
                                        if (cmdStatus == true)
                                        {
                                            resultStatus = StatusByte.PASS;
                                        }
                                        else
                                        {
                                            resultStatus = StatusByte.FAIL;
                                        }
                                    }
                                }
                                else
                                {
                                    resultStatus = StatusByte.FAIL_NOTSUPPORTED;
                                }
                            }
                            else
                            {
                                resultStatus = StatusByte.FAIL_NOTCONNECTED;
                            }
                            break;

                        // Parameter 0, 1 or 2 chooses ADPD4x00, MULTIVIEW or MULTIMODE. Parameter
                        // 100 goes to the home screen but only while stopped. Any other value
                        // gives FAIL_INVALID_PARAM. After asking for a view it polls until the
                        // host sets is_openview_completed, and then uses isViewOpened as the
                        // result.
                        case (byte)UDPCOMMANDS.OPEN_VIEW:
                            if (isconnected == true)
                            {
                                if (PacketData.Length != 2)
                                {
                                    resultStatus = StatusByte.FAIL_INVALID_CMD;
                                }
                                else
                                {
                                    VIEWS e_viewName = VIEWS.NONE;
                                    if (parameter == 0)
                                    {
                                        e_viewName = VIEWS.ADPD4x00;
                                    }
                                    else if (parameter == 1)
                                    {
                                        e_viewName = VIEWS.MULTIVIEW;
                                    }
                                    else if(parameter == 2)
                                    {
                                        e_viewName = VIEWS.MULTIMODE;
                                    }
                                    else if(parameter == 100)
                                    {
                                        if(state == State.Stop)
                                        {
                                            homescreenCallback();
                                            resultStatus = StatusByte.PASS;
                                        }
                                        else
                                        {
                                            resultStatus = StatusByte.FAIL;
                                        }
                                        break;
                                    }
                                    else
                                    {
                                        resultStatus = StatusByte.FAIL_INVALID_PARAM;
                                        break;
                                    }
                                    // Cleared before the callback so that a true value left from
                                    // an earlier open does not end this wait early.
                                    is_openview_completed = false;
                                    openViewCallback(e_viewName);
                                    await Task.Run(()=>
                                    {
                                        while(is_openview_completed == false)
                                        {
                                            Task.Delay(1000);
                                        }
                                    });
                                    if (isViewOpened == true)
                                    {
                                        resultStatus = StatusByte.PASS;
                                    }
                                    else
                                    {
                                        resultStatus = StatusByte.FAIL;
                                    }
                                }
                            }
                            else
                            {
                                resultStatus = StatusByte.FAIL_NOTCONNECTED;
                            }
                            break;
                        // Needs no connection. If the callback is null, no action runs and the
                        // status keeps its FAIL default.
                        case (byte)UDPCOMMANDS.STATS_WINDOW:
                            if (openStatsWindowCallback != null)
                            {
                                cmdStatus = openStatsWindowCallback();
                                if (cmdStatus == true)
                                {
                                    resultStatus = StatusByte.PASS;
                                }
                                else
                                {
                                    resultStatus = StatusByte.FAIL;
                                }
                            }

                            break;
                        // Needs exactly two bytes and runs only from Stop. The rolling buffer size
                        // is set before play starts. Pause and Play both answer
                        // FAIL_ALREADY_PLAY_STATE.
                        case (byte)UDPCOMMANDS.PLAY:
                            if (isconnected == true)
                            {
                                if (PacketData.Length != 2)
                                {
                                    resultStatus = StatusByte.FAIL_INVALID_CMD;
                                }
                                else
                                {
                                    if (state == State.Stop)
                                    {
                                        setRollingBufferSizeCallback?.Invoke();
                                        if (playCallback != null)
                                        {
                                            cmdStatus = await playCallback();
                                            if (cmdStatus == true)
                                            {
                                                resultStatus = StatusByte.PASS;
                                            }
                                            else
                                            {
                                                resultStatus = StatusByte.FAIL;
                                            }
                                        }
                                    }
                                    else if (state == State.Pause)
                                    {
                                        resultStatus = StatusByte.FAIL_ALREADY_PLAY_STATE;
                                    }
                                    else
                                    {
                                        resultStatus = StatusByte.FAIL_ALREADY_PLAY_STATE;
                                    }
                                }
                            }
                            else
                            {
                                resultStatus = StatusByte.FAIL_NOTCONNECTED;
                            }
                            break;
                        // Runs from Play or Pause. In automation mode it first waits, checking
                        // every 500 ms, for the simulation plot to finish. It then clears the
                        // three simulation flags so the next run starts from a clean state, and
                        // only after that calls stop. Any other state answers
                        // FAIL_ALREADY_STOP_STATE.
                        case (byte)UDPCOMMANDS.STOP:
                            if (isconnected == true)
                            {
                                if (PacketData.Length != 2)
                                {
                                    resultStatus = StatusByte.FAIL_INVALID_CMD;
                                }
                                else
                                {
                                    if ((state == State.Play) || (state == State.Pause))
                                    {
                                        if (stopCallback != null)
                                        {
                                            if(UDPStateManager.TEST_MODE == AUTOMATION_MODE.TRUE)
                                            {
                                                Stopwatch sw = new Stopwatch();
                                                Console.WriteLine("waiting in stop");
                                                sw.Start();
                                                await Task.Run(() =>
                                                {
                                                    while (UDPStateManager.isSimulationPlotDone == false)
                                                    {
                                                        Thread.Sleep(500);
                                                    }
                                                });
                                                Console.WriteLine("waiting in stop completed in " + sw.ElapsedMilliseconds.ToString());
                                                sw.Stop();
                                                sw.Reset();
                                                UDPStateManager.isSimulationStarted = false;
                                                UDPStateManager.isSimulationPlotDone = false;
                                                UDPStateManager.isSimulationDataTransferDone = false;
                                            }

                                            Console.WriteLine("calling stop");
                                            cmdStatus = await stopCallback();
                                            if (cmdStatus == true)
                                            {
                                                resultStatus = StatusByte.PASS;
                                            }
                                            else
                                            {
                                                resultStatus = StatusByte.FAIL;
                                            }
                                            Console.WriteLine("stop status = " + cmdStatus.ToString());
                                        }
                                    }
                                    else
                                    {
                                        resultStatus = StatusByte.FAIL_ALREADY_STOP_STATE;
                                    }
                                }
                            }
                            else
                            {
                                resultStatus = StatusByte.FAIL_NOTCONNECTED;
                            }
                            break;
                        // Two forms. Parameter 1 with three bytes carries an 8-bit address.
                        // Parameter 2 with four bytes carries a big-endian 16-bit address, so 0x01
                        // 0x23 reads register 0x0123. The reply depends on readStatus, not
                        // resultStatus. Every address read is added once to the list of registers
                        // to save.
                        case (byte)UDPCOMMANDS.READ:
                            int address = 0;
                            if (isconnected == true)
                            {

                                if ((PacketData.Length == 3) && (parameter == 1))
                                {
                                    readValue = (UInt16)ReadRegister(PacketData[2], out readStatus);
                                    int regAddress = (int)PacketData[2];
                                    if (uarttransferclass.registersToSave.Contains((UInt16)regAddress) == false)
                                    {
                                        uarttransferclass.registersToSave.Add((UInt16)regAddress);
                                    }

                                }
                                else if ((PacketData.Length == 4) && (parameter == 2))
                                {
                                    address = (PacketData[2] << 8) | PacketData[3];
                                    readValue = (UInt16)ReadRegister(address, out readStatus);
                                    if (uarttransferclass.registersToSave.Contains((UInt16)address) == false)
                                    {
                                        uarttransferclass.registersToSave.Add((UInt16)address);
                                    }
                                }
                                else
                                {
                                    resultStatus = StatusByte.FAIL_INVALID_CMD;
                                    readStatus = false;
                                }
                            }
                            else
                            {
                                readStatus = false;
                                resultStatus = StatusByte.FAIL_NOTCONNECTED;
                            }
                            break;
                        // Needs parameter 4 and exactly six bytes: a big-endian address in bytes 2
                        // and 3 and a big-endian value in bytes 4 and 5. The address is added to
                        // the save list whether or not the write succeeded.
                        case (byte)UDPCOMMANDS.WRITE:
                            address = 0;
                            int value = 0;
                            bool writeStatus = false;
                            if (isconnected == true)
                            {


                                if (parameter == 4 && PacketData.Length == 6)
                                {
                                    address = (PacketData[2] << 8) | PacketData[3];
                                    value = (PacketData[4] << 8) | PacketData[5];
                                    writeStatus = WriteRegister(address, value);
                                    if (writeStatus == true)
                                    {
                                        resultStatus = StatusByte.PASS;
                                    }
                                    else
                                    {
                                        resultStatus = StatusByte.FAIL;
                                    }

                                    if (uarttransferclass.registersToSave.Contains((UInt16)address) == false)
                                    {
                                        uarttransferclass.registersToSave.Add((UInt16)address);
                                    }
                                }
                                else
                                {
                                    resultStatus = StatusByte.FAIL_INVALID_CMD;
                                }
                            }
                            else
                            {
                                resultStatus = StatusByte.FAIL_NOTCONNECTED;
                            }
                            break;

                        // Byte 2 selects the action. GetSettings passes here, and the reply stage
                        // fetches the settings text. Read takes a big-endian address from bytes 3
                        // and 4 and reads it through the host callback. Write also takes a
                        // big-endian value from bytes 5 and 6. Read and Write addresses are
                        // recorded for saving.
                        case (byte)UDPCOMMANDS.HIGHLEVEL_ADPD:
                            if (isconnected == true)
                            {
                                if ((PacketData.Length < 3)
                                    || (PacketData[2] == (byte)HighlevelSettingsControl.Read && PacketData.Length < 5)
                                    || (PacketData[2] == (byte)HighlevelSettingsControl.Write && PacketData.Length < 7))
                                {
                                    resultStatus = StatusByte.FAIL_INVALID_CMD;
                                    break;
                                }
                                byte controlType = PacketData[2];
                                if (controlType == (byte)HighlevelSettingsControl.GetSettings)
                                {
                                    readStatus = true;
                                    if (readStatus == true)
                                    {
                                        resultStatus = StatusByte.PASS;
                                    }
                                    else
                                    {
                                        resultStatus = StatusByte.FAIL;
                                    }

                                }
                                else if (controlType == (byte)HighlevelSettingsControl.Read)
                                {
                                    readStatus = true;
                                    int regAddress = 0;
                                    regAddress = (PacketData[3] << 8) | PacketData[4];

                                    regValue = highlevel_ADPD_ReadCallback((ushort)regAddress);
                                    if (uarttransferclass.registersToSave.Contains((UInt16)regAddress) == false)
                                    {
                                        uarttransferclass.registersToSave.Add((UInt16)regAddress);
                                    }
                                    if (readStatus == true)
                                    {
                                        resultStatus = StatusByte.PASS;
                                    }
                                    else
                                    {
                                        resultStatus = StatusByte.FAIL;
                                    }

                                }
                                else if (controlType == (byte)HighlevelSettingsControl.Write)
                                {
                                    address = 0;
                                    value = 0;
                                    writeStatus = false;
                                    address = (PacketData[3] << 8) | PacketData[4];
                                    value = (PacketData[5] << 8) | PacketData[6];

                                    writeStatus = highlevel_ADPD_WriteCallback(address, value);
                                    if (writeStatus == true)
                                    {
                                        resultStatus = StatusByte.PASS;
                                    }
                                    else
                                    {
                                        resultStatus = StatusByte.FAIL;
                                    }

                                    if (uarttransferclass.registersToSave.Contains((UInt16)address) == false)
                                    {
                                        uarttransferclass.registersToSave.Add((UInt16)address);
                                    }
                                }

                            }
                            else
                            {
                                readStatus = false;
                                resultStatus = StatusByte.FAIL_NOTCONNECTED;
                            }
                            break;
                        // Works only while stopped and takes two steps. Parameter 0 with two bytes
                        // lists *.dcfg files and caches them. Parameter 1 with four bytes loads
                        // one: byte 2 is the application index and byte 3 a 1-based file index.
                        // For example, with three files cached, index 2 loads the second, and 0 or
                        // 4 gives FAIL_INVALID_PARAM.
                        case (byte)UDPCOMMANDS.LOAD_CONFIG:
                            if (isconnected == true)
                            {
                                if (state == State.Stop)
                                {
                                    if ((PacketData.Length == 2) && (parameter == (byte)0))
                                    {
                                        if (loadConfigCallback != null)
                                        {
                                            // Files are looked up in a cfg folder under the
                                            // application's base directory, and only file names,
                                            // not full paths, are cached and sent.
                                            string filepath = AppContext.BaseDirectory + "cfg\\";
                                            CfgFiles = Directory.GetFiles(filepath, "*.dcfg").Select(path => Path.GetFileName(path)).ToArray();
                                            config_files = string.Join("\r\n", CfgFiles);
                                            if (config_files != "")
                                            {
                                                resultStatus = StatusByte.PASS;
                                            }
                                            else
                                            {
                                                resultStatus = StatusByte.FAIL;
                                            }
                                        }
                                        else
                                        {
                                            resultStatus = StatusByte.FAIL;
                                        }
                                    }
                                    else if ((PacketData.Length == 4) && (parameter == (byte)1))
                                    {
                                        if (loadConfigCallback != null)
                                        {
                                            if (isconnected == true)
                                            {
                                                if (CfgFiles.Length != 0)
                                                {
                                                    byte fileIndex = PacketData[3];
                                                    if ((CfgFiles.Length >= fileIndex) && (fileIndex > 0))
                                                    {
                                                        byte appIndex = PacketData[2];
                                                        // Enum.Parse accepts the number as text, so any byte
                                                        // value gives an APPLICATIONS value even if that
                                                        // number is not a named member.
                                                        APPLICATIONS applicationIndex = (APPLICATIONS)Enum.Parse(typeof(APPLICATIONS), appIndex.ToString());
                                                        IsLoadConfigAvailable = loadConfigCallback(CfgFiles[fileIndex - 1], (byte)applicationIndex);
                                                        if (IsLoadConfigAvailable == true)
                                                        {
                                                            resultStatus = StatusByte.PASS;
                                                        }
                                                        else
                                                        {
                                                            resultStatus = StatusByte.FAIL_NOCONFIGFILE;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        resultStatus = StatusByte.FAIL_INVALID_PARAM;
                                                    }
                                                }
                                                else
                                                {
                                                    resultStatus = StatusByte.FAIL_NOCFGFILES_LOADED;
                                                }
                                            }
                                            else
                                            {
                                                resultStatus = StatusByte.FAIL_NOTCONNECTED;
                                            }
                                        }
                                        else
                                        {
                                            resultStatus = StatusByte.FAIL;
                                        }
                                    }
                                    else
                                    {
                                        resultStatus = StatusByte.FAIL_INVALID_CMD;
                                    }
                                }
                                else
                                {
                                    resultStatus = StatusByte.FAIL_LOADCONFIG_PLAYMODE;
                                }
                            }
                            else
                            {
                                resultStatus = StatusByte.FAIL_NOTCONNECTED;
                            }
                            break;
                        // Works only while stopped, with exactly two bytes and parameter 0. The
                        // callback fills the UART transfer object's file table. The names are then
                        // read from its keys with NUL characters removed and joined with CRLF. The
                        // final status depends on whether that list is empty and replaces the
                        // callback's result.
                        case (byte)UDPCOMMANDS.FS_LIST:
                            if (isconnected == true)
                            {
                                if (state == State.Stop)
                                {
                                    if ((PacketData.Length == 2) && (parameter == (byte)0))
                                    {
                                        if (FS_ListCallback != null)
                                        {
                                            bool IsFSListAvailable = FS_ListCallback();
                                            if (IsFSListAvailable == true)
                                            {
                                                resultStatus = StatusByte.PASS;
                                            }
                                            else
                                            {
                                                resultStatus = StatusByte.FAIL_NOCONFIGFILE;
                                            }
                                            FSFiles = new string[uarttransferclass.fileInfo.Count()];
                                            int index = 0;
                                            foreach (var pair in uarttransferclass.fileInfo)
                                            {
                                                FSFiles[index++] = pair.Key.Replace("\0", "");
                                            }
                                            fs_files = string.Join("\r\n", FSFiles);
                                            if (fs_files != "")
                                            {
                                                resultStatus = StatusByte.PASS;
                                            }
                                            else
                                            {
                                                resultStatus = StatusByte.FAIL;
                                            }
                                        }
                                        else
                                        {
                                            resultStatus = StatusByte.FAIL;
                                        }
                                    }
                                    else
                                    {
                                        resultStatus = StatusByte.FAIL_INVALID_CMD;
                                    }
                                }
                                else
                                {
                                    resultStatus = StatusByte.FAIL_LOADCONFIG_PLAYMODE;
                                }
                            }
                            else
                            {
                                resultStatus = StatusByte.FAIL_NOTCONNECTED;
                            }
                            break;

                        // Works only while stopped, otherwise FAIL_NOTSUPPORTED. No length or
                        // parameter check is made.
                        case (byte)UDPCOMMANDS.FS_RESET:
                            if (isconnected == true)
                            {
                                if (state == State.Stop)
                                {
                                    cmdStatus = await FS_ResetCallback();
                                    if (cmdStatus == true)
                                    {
                                        resultStatus = StatusByte.PASS;
                                    }
                                    else
                                    {
                                        resultStatus = StatusByte.FAIL;
                                    }
                                }
                                else
                                {
                                    resultStatus = StatusByte.FAIL_NOTSUPPORTED;
                                }
                            }
                            else
                            {
                                resultStatus = StatusByte.FAIL_NOTCONNECTED;
                            }
                            break;

                        // Needs exactly three bytes and the Stop state. Byte 2 is a 1-based log
                        // index turned into a 0-based one before the callback, so 1 asks for index
                        // 0 and 0 passes -1.
                        case (byte)UDPCOMMANDS.GET_NANDLOG:
                            if (isconnected == true)
                            {
                                if (PacketData.Length != 3)
                                {
                                    resultStatus = StatusByte.FAIL_INVALID_CMD;
                                }
                                else
                                {
                                    if (state == State.Stop)
                                    {
                                        if (FS_GetLogCallback != null)
                                        {
                                            cmdStatus = await FS_GetLogCallback(PacketData[2] - 1);
                                            if (cmdStatus == true)
                                            {
                                                resultStatus = StatusByte.PASS;
                                            }
                                            else
                                            {
                                                resultStatus = StatusByte.FAIL;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        resultStatus = StatusByte.FAIL_ALREADY_PLAY_STATE;
                                    }
                                }
                            }
                            else
                            {
                                resultStatus = StatusByte.FAIL_NOTCONNECTED;
                            }
                            break;
                        // Byte 2 selects the action. Read and Reset need the Stop state. Write
                        // needs Stop and a 1-based file index in byte 3 into the list from an
                        // earlier list request. GetStatus works in any state. Any other byte,
                        // including 3, lists the files in the test DCB folder.
                        case (byte)UDPCOMMANDS.DCB:
                            if (isconnected == true)
                            {
                                if ((PacketData.Length < 3) || (PacketData[2] == (byte)DCBControl.Write && PacketData.Length < 4))
                                {
                                    resultStatus = StatusByte.FAIL_INVALID_CMD;
                                    break;
                                }
                                byte dcbControl = PacketData[2];
                                if (dcbControl == (byte)DCBControl.Read)
                                {
                                    if (state == State.Stop)
                                    {
                                        cmdStatus = await DCB_ReadCallback();
                                        if (cmdStatus == true)
                                        {
                                            resultStatus = StatusByte.PASS;
                                        }
                                        else
                                        {
                                            resultStatus = StatusByte.FAIL;
                                        }
                                    }
                                    else
                                    {
                                        resultStatus = StatusByte.FAIL;
                                    }

                                }
                                else if (dcbControl == (byte)DCBControl.Write)
                                {
                                    if (state == State.Stop)
                                    {
                                        if (loadConfigCallback != null)
                                        {
                                            // An empty DCBFiles means no list has been requested
                                            // yet, so the write fails before any index is checked.
                                            if (DCBFiles.Length != 0)
                                            {
                                                if ((DCBFiles.Length >= PacketData[3]) && (PacketData[3] > 0))
                                                {
                                                    IsLoadConfigAvailable = await loadDCBCallback(DCBFiles[PacketData[3] - 1]);
                                                    if (IsLoadConfigAvailable == true)
                                                    {
                                                        resultStatus = StatusByte.PASS;
                                                    }
                                                    else
                                                    {
                                                        resultStatus = StatusByte.FAIL;
                                                    }
                                                }
                                                else
                                                {
                                                    resultStatus = StatusByte.FAIL;
                                                }
                                            }
                                            else
                                            {
                                                resultStatus = StatusByte.FAIL;
                                            }
                                        }
                                        else
                                        {
                                            resultStatus = StatusByte.FAIL;
                                        }
                                    }
                                    else
                                    {
                                        resultStatus = StatusByte.FAIL;
                                    }

                                }
                                else if (dcbControl == (byte)DCBControl.Reset)
                                {
                                    if (state == State.Stop)
                                    {
                                        cmdStatus = await DCB_ResetCallback();
                                        if (cmdStatus == true)
                                        {
                                            resultStatus = StatusByte.PASS;
                                        }
                                        else
                                        {
                                            resultStatus = StatusByte.FAIL;
                                        }
                                    }
                                    else
                                    {
                                        resultStatus = StatusByte.FAIL_NOTSUPPORTED;
                                    }
                                }
                                else if (dcbControl == (byte)DCBControl.GetStatus)
                                {
                                    cmdStatus = await DCB_StatusCallback();
                                    if (cmdStatus == true)
                                    {
                                        resultStatus = StatusByte.PASS;
                                    }
                                    else
                                    {
                                        resultStatus = StatusByte.FAIL;
                                    }
                                }
                                else
                                {
                                    if (loadConfigCallback != null)
                                    {
                                        // The DCB list comes from a fixed folder under the
                                        // application's base directory, and every file counts,
                                        // whatever its extension.
                                        string filepath = AppContext.BaseDirectory + "cfg\\DCB_Config\\TestDCB\\";
                                        DCBFiles = Directory.GetFiles(filepath, "*").Select(path => Path.GetFileName(path)).ToArray();
                                        config_files = string.Join("\r\n", DCBFiles);
                                        if (config_files != "")
                                        {
                                            resultStatus = StatusByte.PASS;
                                        }
                                        else
                                        {
                                            resultStatus = StatusByte.FAIL;
                                        }
                                    }
                                    else
                                    {
                                        resultStatus = StatusByte.FAIL;
                                    }
                                }

                            }
                            else
                            {
                                resultStatus = StatusByte.FAIL_NOTCONNECTED;
                            }
                            break;
                        // Works only while stopped and needs at least three bytes. Byte 2 is the
                        // application index, parsed as in LOAD_CONFIG. A null callback gives
                        // FAIL_INVALID_CMD.
                        case (byte)UDPCOMMANDS.SOFTWARE_RESET:
                            if (isconnected == true)
                            {
                                if (state != State.Stop)
                                {
                                    resultStatus = StatusByte.FAIL_ALREADY_PLAY_STATE;
                                }
                                else if (PacketData.Length < 3)
                                {
                                    resultStatus = StatusByte.FAIL_INVALID_CMD;
                                }
                                else
                                {
                                    if (softwareResetCallback != null)
                                    {
                                        byte appIndex = PacketData[2];
                                        APPLICATIONS applicationIndex = (APPLICATIONS)Enum.Parse(typeof(APPLICATIONS), appIndex.ToString());
                                        bool resetStatus = softwareResetCallback((byte)applicationIndex);
                                        if (resetStatus == true)
                                        {
                                            resultStatus = StatusByte.PASS;
                                        }
                                        else
                                        {
                                            resultStatus = StatusByte.FAIL;
                                        }
                                    }
                                    else
                                    {
                                        resultStatus = StatusByte.FAIL_INVALID_CMD;
                                    }
                                }

                            }
                            else
                            {
                                resultStatus = StatusByte.FAIL_NOTCONNECTED;
                            }
                            break;
                        // Parameter 2 form: exactly four bytes, where byte 2 is the mode (0 for
                        // UART, otherwise BLE) and byte 3 is the COM port number. In this form a
                        // BLE connect uses whatever bleAddress an earlier packet left. After the
                        // connect callback succeeds, the code waits for is_connection_completed
                        // before it sets isconnected. A second connect while connected gives
                        // FAIL_CONNECTION.
                        case (byte)UDPCOMMANDS.CONNECT:
                            if ((PacketData.Length == 4) && (parameter == 2))
                            {
                                if (isconnected == false)
                                {
                                    if (connectCallback != null)
                                    {
                                        UDP_Connect_port = PacketData[3];
                                        CONNECTION_MODE comType;

                                        if (PacketData[2] == (byte)0)
                                        {
                                            bleAddress = "";
                                            comType = CONNECTION_MODE.UART;
                                        }
                                        else
                                        {
                                            comType = CONNECTION_MODE.BLE;
                                        }

                                        is_connection_completed = false;
                                        StatusResponse connectionStatus = await connectCallback(comType, "COM" + UDP_Connect_port.ToString(), bleAddress);
                                        if (connectionStatus.status == true)
                                        {
                                            await Task.Run(() => { while (is_connection_completed == false) { Task.Delay(1000); } });
                                            isconnected = true;
                                            resultStatus = StatusByte.PASS;
                                        }
                                        else
                                        {
                                            isconnected = false;
                                            resultStatus = StatusByte.FAIL;
                                        }
                                    }
                                    else
                                    {
                                        resultStatus = StatusByte.FAIL_NOVIEW_AVAILABLE;
                                    }
                                }
                                else
                                {
                                    resultStatus = StatusByte.FAIL_CONNECTION;
                                }
                            }
                            else if ((parameter == (byte)3) && (PacketData.Length >= 4)
                                && ((PacketData[2] == (byte)0) || (PacketData.Length >= 4 + macAddress.Length)))
                            {
                                if (isconnected == false)
                                {
                                    if (connectCallback != null)
                                    {
                                        UDP_Connect_port = PacketData[3];
                                        CONNECTION_MODE comType;

                                        if (PacketData[2] == (byte)0)
                                        {
                                            bleAddress = "";
                                            comType = CONNECTION_MODE.UART;
                                        }
                                        else
                                        {
                                            comType = CONNECTION_MODE.BLE;
                                            bleAddress = "";
                                            Array.Copy(PacketData, 4, macAddress, 0, macAddress.Length);
                                            // BitConverter gives uppercase hex pairs joined by
                                            // hyphens, in packet byte order.
                                            bleAddress += BitConverter.ToString(macAddress);
                                        }

                                        is_connection_completed = false;
                                        StatusResponse connectionStatus = await connectCallback(comType, "COM" + UDP_Connect_port.ToString(), bleAddress);
                                        if (connectionStatus.status == true)
                                        {
                                            await Task.Run(() => { while (is_connection_completed == false) { Task.Delay(1000); } });
                                            isconnected = true;
                                            resultStatus = StatusByte.PASS;
                                        }
                                        else
                                        {
                                            isconnected = false;
                                            resultStatus = StatusByte.FAIL;
                                        }
                                    }
                                    else
                                    {
                                        resultStatus = StatusByte.FAIL_NOVIEW_AVAILABLE;
                                    }
                                }
                                else
                                {
                                    resultStatus = StatusByte.FAIL_CONNECTION;
                                }
                            }
                            else
                            {
                                resultStatus = StatusByte.FAIL_INVALID_CMD;
                            }
                            break;
                        // Needs exactly two bytes, parameter 0 and an open connection. A
                        // disconnect request while not connected gives FAIL_DISCONNECTION.
                        // isconnected is cleared only after the host signals
                        // is_disconnection_completed.
                        case (byte)UDPCOMMANDS.DISCONNECT:
                            if ((PacketData.Length == 2) && (parameter == (byte)0))
                            {
                                if (isconnected == true)
                                {
                                    if (disconnectCallback != null)
                                    {
                                        is_disconnection_completed = false;
                                        bool disconnectStatus = disconnectCallback();
                                        if (disconnectStatus == true)
                                        {
                                            await Task.Run(() => { while (is_disconnection_completed == false) { Task.Delay(1000); } });
                                            isconnected = false;
                                            resultStatus = StatusByte.PASS;
                                        }
                                        else
                                        {
                                            resultStatus = StatusByte.FAIL_DISCONNECTION;
                                        }
                                    }
                                    else
                                    {
                                        resultStatus = StatusByte.FAIL;
                                    }
                                }
                                else
                                {
                                    resultStatus = StatusByte.FAIL_DISCONNECTION;
                                }
                            }
                            else
                            {
                                resultStatus = StatusByte.FAIL_INVALID_CMD;
                            }
                            break;
                        // Unknown commands only print the request. The reply stage's default case
                        // sends a fixed error reply.
                        default:
                            {
                                Console.WriteLine("default cmd ");
                                string result = Encoding.ASCII.GetString(PacketData);

                                break;
                            }
                    }
                }
                else
                {
                    // Packets shorter than two bytes end up here and answer FAIL_INVALID_CMD under
                    // the command byte.
                    Console.WriteLine("---else fail invalid--- ");
                    if (PacketData != null)
                    {
                        command = PacketData[0];
                    }
                    resultStatus = StatusByte.FAIL_INVALID_CMD;
                }
            }
            // The reply goes to the sender's IP address but on the response port (50004 by
            // default), not the port it was sent from. reinitUDP later changes this port back.
            currentClientIP.Port = m_portResponse;
            // Every reply starts with a per-command code byte and a status byte. The third byte is
            // the payload length, and the payload follows. Only the low eight bits of the length
            // fit, so a 300-byte file list reports 44 while all 300 bytes are still sent.
            switch (commandType)
            {
                case (byte)UDPCOMMANDS.USECASE_CHANGE:
                    ResultData = new byte[3];

                    ResultData[0] = (byte)128;
                    ResultData[1] = (byte)resultStatus;
                    ResultData[2] = (byte)(0);

                    currentCmd = "USECASE_CHANGE";
                    break;
                case (byte)UDPCOMMANDS.OPEN_VIEW:
                    ResultData = new byte[3];

                    ResultData[0] = (byte)129;
                    ResultData[1] = (byte)resultStatus;
                    ResultData[2] = (byte)(0);

                    currentCmd = "OPEN_VIEW";
                    break;
                case (byte)UDPCOMMANDS.PLAY:
                    ResultData = new byte[3];

                    ResultData[0] = (byte)130;
                    ResultData[1] = (byte)resultStatus;
                    ResultData[2] = (byte)(0);

                    currentCmd = "PLAY";
                    break;
                case (byte)UDPCOMMANDS.STOP:
                    ResultData = new byte[3];

                    ResultData[0] = (byte)131;
                    ResultData[1] = (byte)resultStatus;
                    ResultData[2] = (byte)(0);

                    currentCmd = "STOP";
                    break;

                case (byte)UDPCOMMANDS.LOCAL_LOG:
                    ResultData = new byte[3];

                    ResultData[0] = (byte)132;
                    ResultData[1] = (byte)resultStatus;
                    ResultData[2] = (byte)(0);

                    currentCmd = "LOCAL_LOG";
                    break;
                case (byte)UDPCOMMANDS.NAND_LOG:
                    ResultData = new byte[3];

                    ResultData[0] = (byte)133;
                    ResultData[1] = (byte)resultStatus;
                    ResultData[2] = (byte)(0);

                    currentCmd = "NAND_LOG";
                    break;
                // On success the status byte is 0, the length is 2, and the value follows high
                // byte first, so 0x1234 is sent as 0x12, 0x34. On failure a three-byte reply
                // carries the status from dispatch.
                case (byte)UDPCOMMANDS.READ:
                    if (readStatus == true)
                    {
                        ResultData = new byte[5];

                        ResultData[0] = (byte)134;
                        ResultData[1] = (byte)(0);
                        ResultData[2] = (byte)(2);

                        ResultData[3] = (byte)((readValue & 0xFF00) >> 8);
                        ResultData[4] = (byte)readValue;
                        currentCmd = "READ";
                        readStatus = false;
                    }
                    else
                    {
                        ResultData = new byte[3];

                        ResultData[0] = (byte)134;
                        ResultData[1] = (byte)resultStatus;
                        ResultData[2] = (byte)(0);
                    }
                    break;
                case (byte)UDPCOMMANDS.WRITE:
                    ResultData = new byte[3];

                    ResultData[0] = (byte)135;
                    ResultData[1] = (byte)resultStatus;
                    ResultData[2] = (byte)(0);

                    currentCmd = "WRITE";
                    break;

                // GetSettings opens the ADPD high-level settings and returns their text. Read
                // returns regValue read during dispatch. Write reads the register back through the
                // host callback, so the reply holds the value the device now reports, not just the
                // value sent.
                case (byte)UDPCOMMANDS.HIGHLEVEL_ADPD:
                    byte controlType = (PacketData.Length > 2) ? PacketData[2] : (byte)0xFF;
                    if (controlType == (byte)HighlevelSettingsControl.GetSettings)
                    {
                        APPLICATIONS applicationIndex = APPLICATIONS.ADPD;   
                        
                        cmdStatus = highlevelSettingsOpenCallback((byte)(int)applicationIndex);
                        string HighlevelSettings = GetHighlevelSettings_Callback((byte)(int)applicationIndex);
                        byte[] barray = Encoding.ASCII.GetBytes(HighlevelSettings);
                        ResultData = new byte[(barray.Length + 3)];
                        ResultData[0] = (byte)160;
                        ResultData[1] = (byte)resultStatus;
                        ResultData[2] = (byte)(barray.Length & 0xFF);
                        for (int i = 0; (i < barray.Length) && (i < (ResultData.Length - 3)); i++)
                        {
                            ResultData[(i + 3)] = barray[i];
                        }

                    }
                    else if (controlType == (byte)HighlevelSettingsControl.Read)
                    {
                        if (readStatus == true)
                        {
                            ResultData = new byte[5];

                            ResultData[0] = (byte)134;
                            ResultData[1] = (byte)(resultStatus);
                            ResultData[2] = (byte)(2);

                            ResultData[3] = (byte)((regValue & 0xFF00) >> 8);
                            ResultData[4] = (byte)regValue;
                            currentCmd = "READ";
                            readStatus = false;
                        }
                        else
                        {
                            ResultData = new byte[3];

                            ResultData[0] = (byte)134;
                            ResultData[1] = (byte)resultStatus;
                            ResultData[2] = (byte)(0);
                        }
                    }
                    else if (controlType == (byte)HighlevelSettingsControl.Write && PacketData.Length >= 7)
                    {
                        int regAddress = 0;
                        regAddress = (PacketData[3] << 8) | PacketData[4];

                        // The read-back happens after the write callback has run during dispatch,
                        // so it shows what the write actually left in the register.
                        regValue = highlevel_ADPD_ReadCallback((ushort)regAddress);

                        ResultData = new byte[5];

                        ResultData[0] = (byte)134;
                        ResultData[1] = (byte)(resultStatus);
                        ResultData[2] = (byte)(2);

                        ResultData[3] = (byte)((regValue & 0xFF00) >> 8);
                        ResultData[4] = (byte)regValue;
                        currentCmd = "READ";
                        readStatus = false;
                    }
                    else
                    {
                        ResultData = new byte[3];

                        ResultData[0] = (byte)134;
                        ResultData[1] = (byte)resultStatus;
                        ResultData[2] = (byte)(0);
                    }
                    break;
                // Parameter 0 returns the CRLF-joined cfg file names cached during dispatch.
                // Parameter 1 returns only the load status.
                case (byte)UDPCOMMANDS.LOAD_CONFIG:
                    if (parameter == (byte)0)
                    {
                        byte[] barray = Encoding.ASCII.GetBytes(config_files);
                        ResultData = new byte[(barray.Length + 3)];
                        ResultData[0] = (byte)136;
                        ResultData[1] = (byte)resultStatus;
                        ResultData[2] = (byte)(barray.Length & 0xFF);
                        for (int i = 0; (i < barray.Length) && (i < (ResultData.Length - 3)); i++)
                        {
                            ResultData[(i + 3)] = barray[i];
                        }
                    }
                    else if (parameter == (byte)1)
                    {
                        ResultData = new byte[3];

                        ResultData[0] = (byte)137;
                        ResultData[1] = (byte)resultStatus;
                        ResultData[2] = (byte)(0);
                    }
                    currentCmd = "LOAD_CONFIG";
                    break;

                // Returns the CRLF-joined names gathered during dispatch. If the list is empty the
                // payload is empty and the status is FAIL.
                case (byte)UDPCOMMANDS.FS_LIST:
                    if (parameter == (byte)0)
                    {
                        byte[] barray = Encoding.ASCII.GetBytes(fs_files);
                        ResultData = new byte[(barray.Length + 3)];
                        ResultData[0] = (byte)137;
                        ResultData[1] = (byte)resultStatus;
                        ResultData[2] = (byte)(barray.Length & 0xFF);
                        for (int i = 0; (i < barray.Length) && (i < (ResultData.Length - 3)); i++)
                        {
                            ResultData[(i + 3)] = barray[i];
                        }
                    }
                    currentCmd = "FS_LIST";
                    break;

                case (byte)UDPCOMMANDS.FS_RESET:
                    ResultData = new byte[3];
                    ResultData[0] = (byte)(0);
                    ResultData[1] = (byte)resultStatus;
                    ResultData[2] = (byte)(0);
                    currentCmd = "FS_RESET";
                    break;

                case (byte)UDPCOMMANDS.GET_NANDLOG:
                    ResultData = new byte[3];
                    ResultData[0] = (byte)(0);
                    ResultData[1] = (byte)resultStatus;
                    ResultData[2] = (byte)(0);
                    currentCmd = "GET_NANDLOG";
                    break;

                // Read, Reset and Write return the DCB manager's AvailableDCB text. List returns
                // the file names cached in config_files. Any other control byte, such as
                // GetStatus, returns the manager's dcb_info entries serialized as a JSON array.
                case (byte)UDPCOMMANDS.DCB:
                    byte dcbControl = (PacketData.Length > 2) ? PacketData[2] : (byte)0xFF;
                    if (dcbControl == (byte)DCBControl.Read || dcbControl == (byte)DCBControl.Reset
                        || dcbControl == (byte)DCBControl.Write)
                     {
                        if (dcb_Viewmodel != null)
                        {
                            byte[] barray = Encoding.ASCII.GetBytes(dcb_Viewmodel.AvailableDCB);
                            ResultData = new byte[(barray.Length + 3)];
                            ResultData[0] = (byte)140;
                            ResultData[1] = (byte)(resultStatus);
                            ResultData[2] = (byte)(barray.Length & 0xFF);
                            for (int i = 0; (i < barray.Length) && (i < (ResultData.Length - 3)); i++)
                            {
                                ResultData[(i + 3)] = barray[i];
                            }
                        }
                        currentCmd = "DCB_LIST";
                    }
                    else if (dcbControl == (byte)DCBControl.List)
                    {
                        byte[] barray = Encoding.ASCII.GetBytes(config_files);
                        ResultData = new byte[(barray.Length + 3)];
                        ResultData[0] = (byte)138;
                        ResultData[1] = (byte)resultStatus;
                        ResultData[2] = (byte)(barray.Length & 0xFF);
                        for (int i = 0; (i < barray.Length) && (i < (ResultData.Length - 3)); i++)
                        {
                            ResultData[(i + 3)] = barray[i];
                        }

                    }

                    else
                    {
                        if (dcb_Viewmodel != null)
                        {
                            string json = JsonConvert.SerializeObject(dcb_Viewmodel.dcb_info.ToArray());
                            byte[] barray = Encoding.ASCII.GetBytes(json);
                            ResultData = new byte[(barray.Length + 3)];
                            ResultData[0] = (byte)141;
                            ResultData[1] = (byte)resultStatus;
                            ResultData[2] = (byte)(barray.Length & 0xFF);
                            for (int i = 0; (i < barray.Length) && (i < (ResultData.Length - 3)); i++)
                            {
                                ResultData[(i + 3)] = barray[i];
                            }
                        }
                     
                        currentCmd = "DCB_LIST";
                    }
                    break;

                // Returns the stored accessibility object as JSON. When parsing failed, this is
                // whatever object was stored before.
                case (byte)UDPCOMMANDS.ACCESSIBILITY_STATUS:
                    {
                        string jsonStr = JsonConvert.SerializeObject(UDPStateManager.globalAccessibilityObj);
                        byte[] respArray = Encoding.ASCII.GetBytes(jsonStr);
                        ResultData = new byte[(respArray.Length + 3)];
                        ResultData[0] = (byte)161;
                        ResultData[1] = (byte)resultStatus;
                        ResultData[2] = (byte)(respArray.Length & 0xFF);
                        for (int i = 0; (i < respArray.Length) && (i < (ResultData.Length - 3)); i++)
                        {
                            ResultData[(i + 3)] = respArray[i];
                        }
                        currentCmd = "ACCESSIBILITY_STATUS";
                    }
                    break;

                // Reopens each application that had a section in the packet so its settings are
                // current, then returns the combined multiview settings text with the status from
                // dispatch.
                case (byte)UDPCOMMANDS.MULTIVIEW_SETTING_SET:
                    if (parameter == (byte)1)
                    {
                        foreach (var app in appSettingDict)
                        {
                            if (app.Value != null)
                            {
                                APPLICATIONS applicationIndex;
                                if (app.Key == "MULTILED")
                                {
                                    applicationIndex = (APPLICATIONS)Enum.Parse(typeof(APPLICATIONS), "ADPD");
                                }
                                else
                                {
                                    applicationIndex = (APPLICATIONS)Enum.Parse(typeof(APPLICATIONS), app.Key);
                                }
                                cmdStatus = multiviewSettingsOpenCallback((byte)(int)applicationIndex);
                            }
                        }
                        string MuliviewSettings = GetMultiviewSettings_Callback();
                        byte[] barray = Encoding.ASCII.GetBytes(MuliviewSettings);
                        ResultData = new byte[(barray.Length + 3)];
                        ResultData[0] = (byte)160;
                        ResultData[1] = (byte)(resultStatus);
                        ResultData[2] = (byte)(barray.Length & 0xFF);
                        for (int i = 0; (i < barray.Length) && (i < (ResultData.Length - 3)); i++)
                        {
                            ResultData[(i + 3)] = barray[i];
                        }
                    }

                    currentCmd = "FS_LIST";
                    break;

                // The same bytes are read again with fallbacks, because the reply stage also runs
                // after a dispatch that rejected a short packet.
                case (byte)UDPCOMMANDS.MULTIVIEW_SETTING:
                    Byte appIndex_settings = (PacketData.Length > 2) ? PacketData[2] : (byte)0x00;
                    Byte controlIndex_settings = (PacketData.Length > 3) ? PacketData[3] : (byte)0xFF;
                    if (controlIndex_settings == (byte)0)
                    {
                        string MuliviewSettings = GetMultiviewSettings_Callback();
                        byte[] barray = Encoding.ASCII.GetBytes(MuliviewSettings);
                        ResultData = new byte[(barray.Length + 3)];
                        ResultData[0] = (byte)160;
                        ResultData[1] = (byte)(resultStatus);
                        ResultData[2] = (byte)(barray.Length & 0xFF);
                        for (int i = 0; (i < barray.Length) && (i < (ResultData.Length - 3)); i++)
                        {
                            ResultData[(i + 3)] = barray[i];
                        }

                        currentCmd = "FS_LIST";
                    }
                    else if (controlIndex_settings == (byte)1)
                    {
                        
                    }
                    else if (controlIndex_settings == (byte)2)
                    {

                    }
                    break;

                // Reopens each section that was present. The application index left after the loop
                // is the last non-null entry enumerated, or 0 if none, and its settings text
                // becomes the payload.
                case (byte)UDPCOMMANDS.HIGHLEVEL_SETTING_SET:
                    if (parameter == (byte)1)
                    {
                        APPLICATIONS applicationIndex = 0;
                        foreach (var app in highlevelSettingDict)
                        {
                            if (app.Value != null)
                            {
                                applicationIndex = (APPLICATIONS)Enum.Parse(typeof(APPLICATIONS), app.Key);
                                cmdStatus = highlevelSettingsOpenCallback((byte)(int)applicationIndex);
                            }
                        }    

                        string HighlevelSettings = GetHighlevelSettings_Callback((byte)(int)applicationIndex);
                        byte[] barray = Encoding.ASCII.GetBytes(HighlevelSettings);
                        ResultData = new byte[(barray.Length + 3)];
                        ResultData[0] = (byte)160;
                        ResultData[1] = (byte)(resultStatus);
                        ResultData[2] = (byte)(barray.Length & 0xFF);
                        for (int i = 0; (i < barray.Length) && (i < (ResultData.Length - 3)); i++)
                        {
                            ResultData[(i + 3)] = barray[i];
                        }
                    }

                    currentCmd = "FS_LIST";
                    break;

                // The connect, disconnect, reset, slot, transfer, log-name, stats, simulation,
                // test-mode and filter replies carry no payload. Each has its own code byte, and
                // the status sits in the second byte.
                case (byte)UDPCOMMANDS.CONNECT:
                    ResultData = new byte[3];
                    ResultData[0] = (byte)138;
                    ResultData[1] = (byte)resultStatus;
                    ResultData[2] = (byte)(0);
                    currentCmd = "CONNECT";
                    break;
                case (byte)UDPCOMMANDS.DISCONNECT:
                    ResultData = new byte[3];
                    ResultData[0] = (byte)139;
                    ResultData[1] = (byte)resultStatus;
                    ResultData[2] = (byte)(0);
                    currentCmd = "DISCONNECT";
                    break;
                case (byte)UDPCOMMANDS.SOFTWARE_RESET:
                    ResultData = new byte[3];
                    ResultData[0] = (byte)255;
                    ResultData[1] = (byte)resultStatus;
                    ResultData[2] = (byte)(0);
                    currentCmd = "SOFTWARE RESET";
                    break;
                case (byte)UDPCOMMANDS.SLOT_SELECT:
                    ResultData = new byte[3];
                    ResultData[0] = (byte)141;
                    ResultData[1] = (byte)resultStatus;
                    ResultData[2] = (byte)(0);
                    currentCmd = "SLOT_SELECT";
                    break;
                case (byte)UDPCOMMANDS.RESET_SLOT_SELECT:
                    ResultData = new byte[3];
                    ResultData[0] = (byte)142;
                    ResultData[1] = (byte)resultStatus;
                    ResultData[2] = (byte)(0);
                    currentCmd = "RESET_SLOT_SELECT";
                    break;
                case (byte)UDPCOMMANDS.UDP_TRANSFER:
                    ResultData = new byte[3];
                    ResultData[0] = (byte)143;
                    ResultData[1] = (byte)resultStatus;
                    ResultData[2] = (byte)(0);
                    currentCmd = "UDP_TRANSFER";
                    break;
                case (byte)UDPCOMMANDS.REF_LOGFILENAME:
                    ResultData = new byte[3];
                    ResultData[0] = (byte)144;
                    ResultData[1] = (byte)resultStatus;
                    ResultData[2] = (byte)(0);
                    currentCmd = "SIMULATION LOGFILENAME";
                    break;
                case (byte)UDPCOMMANDS.STATS_WINDOW:
                    ResultData = new byte[3];
                    ResultData[0] = (byte)145;
                    ResultData[1] = (byte)resultStatus;
                    ResultData[2] = (byte)(0);
                    currentCmd = "STATS_WINDOW";
                    break;

                case (byte)UDPCOMMANDS.SIMULATION:
                    ResultData = new byte[3];
                    ResultData[0] = (byte)242;
                    ResultData[1] = (byte)resultStatus;
                    ResultData[2] = (byte)(0);
                    currentCmd = "SIMULATION";
                    break;
                case (byte)UDPCOMMANDS.TESTING_MODE:
                    ResultData = new byte[3];
                    ResultData[0] = (byte)243;
                    ResultData[1] = (byte)resultStatus;
                    ResultData[2] = (byte)(0);
                    currentCmd = "TESTING_MODE";
                    break;

                case (byte)UDPCOMMANDS.FILTER_SETTING:
                    ResultData = new byte[3];
                    ResultData[0] = (byte)244; //0xF4
                    ResultData[1] = (byte)resultStatus;
                    ResultData[2] = (byte)(0);
                    currentCmd = "FILTER_SETTING";
                    break;

                // Unknown commands always get status byte 10, whatever resultStatus holds.
                default:
                    ResultData = new byte[3];

                    ResultData[0] = (byte)153;
                    ResultData[1] = (byte)(10);
                    ResultData[2] = (byte)(0);

                    currentCmd = "INVALID or UNKNOWN";
                    break;
            }
            try
            {
                // In simulation mode nothing is sent back, so a peer streaming simulation data
                // receives no replies.
                if (isSimationTriggered == false)
                {
                    currentClient.Send(ResultData, ResultData.Length, currentClientIP);
                }
            }
            catch (Exception ex)
            {
                Analog.Generic.ExceptionPrint.PrintError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex.ToString(), false);
            }
            // Re-arming here, after the reply is sent, keeps packets from overlapping. The next
            // datagram is not received until this one is finished.
            reinitUDP(ref currentClient, ref currentClientIP, ar);
        }

        public async Task WaitForSimulationComplete()
        {

        }

        /// <summary>
        /// Puts the endpoint's port back to the command port, then starts the next receive with the
        /// same client and async state. If this throws, the error is logged and no further receive
        /// is armed on this client.
        /// </summary>
        private void reinitUDP(ref UdpClient currentClient, ref IPEndPoint currentClientIP, IAsyncResult ar)
        {
            currentClientIP.Port = m_portCommand;
            try
            {
                currentClient.BeginReceive(ProcessData, ar.AsyncState);
                SetCurrentClient(ref currentClient, ref currentClientIP);
            }
            catch (SocketException se)
            {
                Analog.Generic.ExceptionPrint.PrintError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, se.ToString(), false);
                return;
            }
            catch (Exception ex)
            {
                Analog.Generic.ExceptionPrint.PrintError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex.ToString(), false);
                return;
            }
        }

        /// <summary>
        /// Records the client and endpoint so Shutdown and the error path know which socket to
        /// close.
        /// </summary>
        public void SetCurrentClient(ref UdpClient c, ref IPEndPoint clientIP)
        {
            recentClient = c;
            recentclientIP = clientIP;
        }

        /// <summary>
        /// Looks up the register name for the address in the ADPD register map. If the address has
        /// no name, it returns 0 with status false. Otherwise it reads the value by name with
        /// status true. Addresses wider than 16 bits are cut to their low 16 bits by the ushort
        /// cast.
        /// </summary>
        private int ReadRegister(int regAddress, out bool status)
        {
            String regName = m_rc.AddresstoRegName((ushort)regAddress);
            if (regName != null)
            {
                status = true;
                return m_rc.I2CGetRegisterValue(regName);
            }
            else
            {
                status = false;
                return 0;
            }

        }
        /// <summary>
        /// Uses the same name lookup as ReadRegister and returns false for an address with no name,
        /// so only mapped registers can be written. Otherwise it returns the register map's own
        /// write result.
        /// </summary>
        private bool WriteRegister(int regAddress, int regValue)
        {
            String regName = m_rc.AddresstoRegName((ushort)regAddress);
            if (regName != null)
            {
                return m_rc.I2CSetRegisterValue(regName, regValue);
            }
            else
                return false;
        }

        /// <summary>
        /// Releases nothing. The socket is closed only by Shutdown.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
