using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using MetroFramework;
using MetroFramework.Forms;
using MetroFramework;
using FTD2XX_NET;
using System.Configuration;
using System.Diagnostics;
using Analog.DataClass;
using Analog.ASICBridge;
using System.Security.Cryptography;
using System.Security;
using Analog.NetworkTransferClass;


namespace VSM_Tool
{
    public partial class FlashProgrammer : MetroForm
    {

        private readonly M2M2UARTTransferClass uarttransferclass;
        private string PMhex_path = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\etc\\Firmware\\WatchV2-PM.hex";
        private string PMonly_hex_path = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\etc\\Firmware\\WatchV2-PM_Only.hex";
        private string PShex_path = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\etc\\Firmware\\WatchV2-PS.hex";
        private string current_comport = "COM1";
        private string loader_bin_path = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\etc\\Firmware\\ADuCM302x-FlashProgrammer.hex";
        private const int MAX_ATTEMPT = 3;
        private SerialPort ComPort = null;  //creating new  serial port
        private int written = 0;
        ihex m_ihex;
        FTDI ftdi_cbus = new FTDI();
        FTDI.FT_XSERIES_EEPROM_STRUCTURE eeprom_data = new FTDI.FT_XSERIES_EEPROM_STRUCTURE();
        private List<string> Viewnamelist = new List<string>();
        private List<string> PortList = new List<string>();
        private List<string> viewlist = new List<string>();
        public bool ftdi_cbus_state = false;
        private MainWindow m_mainInst = new MainWindow();
        public enum FlashTarget
        {
            PM,
            PS,
            NONE
        }
        public FlashTarget e_target = FlashTarget.NONE;

        private IAsyncResult flash_R = null;
        private SerialFlash_Delegate flash_d = null;
        private string[] eols = new string[] { "\r\n", "\n\r" };
        private Boolean found = false;
        private List<UInt32> addresses = new List<UInt32>();
        public static Boolean is_PSflash_completed { get; set; }
        public static Boolean is_PMflash_completed { get; set; }
        private static Boolean is_binloaded;
        public static Boolean is_firmwareUpgrade_completed = false;
        public static Boolean is_bootmode_notset = false;
        private string current_serial_ID;
        #region constructor
        public FlashProgrammer()
        {
            try
            {
                InitializeComponent();
                uarttransferclass = M2M2UARTTransferClass.Instance;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

        }
        #endregion
        #region External SerialFlash Programmer
        public void SerialFlashprogrammer(FlashTarget p_target, string hexpath, string serialPort_name)
        {
            try
            {
                Console.WriteLine("Opening serial port");
                current_comport = serialPort_name;
                open_serialport(current_comport);
                flash_d = new SerialFlash_Delegate(this.load_device);
                flash_R = flash_d.BeginInvoke(hexpath, p_target, FlashCompleted, null);
            }
            catch (Exception e)
            {
                Console.WriteLine("****Exception occurred at SerialFlashprogrammer****" + e);

            }
        }
        #endregion
        #region FlashCompleted
        public void FlashCompleted(IAsyncResult R)
        {
            try
            {
#if DEBUG
                System.Console.WriteLine("Serial Flash programmer completed");
#endif

                if (is_PSflash_completed)
                {
                    close_connection();
                    Invoke(new Action(() =>
                    {
                        this.pb_flashprogress.Value = 0;
                        this.lbl_flashedBytes.Text = "";
                    }));

                    PM_FTDI_init();

                }
                else if (is_PMflash_completed)
                {
                    close_connection();
                    Invoke(new Action(() =>
                    {
                        this.lbl_flashTarget.Text = "Firmware upgrade completed";
                        this.lbl_flashedBytes.Text = "";

                    }));
                    Thread.Sleep(1500);
                    Invoke(new Action(() => MetroMessageBox.Show(new FlashProgrammer(), "Please Reset the Watch and Wait until Green LED on watch blinks before clicking OK",
                         "Firmware Upgraded Successfully", MessageBoxButtons.OK, MessageBoxIcon.Information)));
                    is_firmwareUpgrade_completed = true;
                    form_close();
                }
                else if (is_bootmode_notset)
                {
                    close_connection();
                    form_close();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("****Exception occurred at FlashCompleted****" + e);

            }
        }

        #endregion
        #region Retrive_PreviousConnection
        private void Retrive_PreviousConnection()
        {
            try
            {
                if (Analog.ASICBridge.UartBridge.Connect.Connected_comport != "")
                {
                    Thread reconn_thread = new Thread(new ThreadStart(m_mainInst.reconnect));
                    reconn_thread.Start();
                    reconn_thread.IsBackground = true;
                }
                else
                {
                    m_mainInst.Refresh_mainwindow();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("****Exception occurred at Retrive_PreviousConnection****" + e);

            }
        }
        #endregion

        #region close_connection
        private void close_connection()
        {
            try
            {
                if (ComPort.IsOpen)
                {
                    ComPort.Close();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

        }

        #endregion
        #region form_close
        private void form_close()
        {
            try
            {
                Invoke(new Action(() =>
                {
                    this.Close();

                }));
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        #endregion
        #region Firmware_PS
        public void firmware_PS(string portname, string serial_ID, MainWindow m_inst)
        {
            this.Flash_PS(portname, serial_ID, m_inst);

        }
        #endregion
        #region Firmware_PM
        public void firmware_pm(string portname, string serial_ID, MainWindow m_inst)
        {
            try
            {
                if (ConfigurationManager.AppSettings["VSM_TYPE"] == "OPTICAL" || uarttransferclass.is_Optical)
                {
                    this.Flash_PM(portname, serial_ID, m_inst);

                }
                else
                {
                    this.Flash_PM();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("****Exception occurred at firmware_PS****" + e);
            }

        }
        #endregion
        #region PS_Failed
        public void PS_Failed()
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                ftdi_cbus.OpenBySerialNumber(current_comport);
                if (ftdi_cbus.ReadXSeriesEEPROM(eeprom_data) == FTDI.FT_STATUS.FT_OK)
                {
                    System.Console.WriteLine("EEPROM status:" + eeprom_data.Cbus0);
                }
                if (eeprom_data.Cbus0 != 0x08)
                {
                    eeprom_data.Cbus0 = 0x08;
                    if (ftdi_cbus.WriteXSeriesEEPROM(eeprom_data) == FTDI.FT_STATUS.FT_OK)
                    {
                        System.Console.WriteLine("EEPROM status CBUS updated to GPIO");
                    }

                    if (ftdi_cbus.CyclePort() == FTDI.FT_STATUS.FT_OK)
                    {
                        System.Console.WriteLine("FTDI cycle ports succesfull");
                    }
                }
                ftdi_cbus_state = false;
                byte status = 0;
                if (ftdi_cbus.GetPinStates(ref status) == FTDI.FT_STATUS.FT_OK)
                {
                    status = (byte)(status | 0x10);
                    status = (byte)(status & (~0x01));
                    if (ftdi_cbus.SetBitMode(status, 0x20) != FTDI.FT_STATUS.FT_OK)
                    {
                        System.Console.WriteLine("Bit Mode not set for PM");
                    }
                    else { 
                        System.Console.WriteLine("Bit Mode:" + status.ToString("x"));
                    }
                    System.Console.WriteLine("Get Bit Mode:" + status.ToString("x"));
                }
                ftdi_cbus.Close();
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            catch (Exception e)
            {
                Console.WriteLine("****Exception occurred at PS_Failed****" + e);
            }
        }
        #endregion
        #region PM_FTDI_init
        public void PM_FTDI_init()
        {
            try
            {
                ftdi_cbus.OpenBySerialNumber(current_serial_ID);
                if (ftdi_cbus.ReadXSeriesEEPROM(eeprom_data) == FTDI.FT_STATUS.FT_OK)
                {
                    System.Console.WriteLine("EEPROM status:" + eeprom_data.Cbus0);
                }
                if (eeprom_data.Cbus0 != 0x08)
                {
                    eeprom_data.Cbus0 = 0x08;
                    if (ftdi_cbus.WriteXSeriesEEPROM(eeprom_data) == FTDI.FT_STATUS.FT_OK)
                    {
                        System.Console.WriteLine("EEPROM status CBUS updated to GPIO");
                    }

                    if (ftdi_cbus.CyclePort() == FTDI.FT_STATUS.FT_OK)
                    {
                        System.Console.WriteLine("FTDI cycle ports succesfull");
                    }
                }
                ftdi_cbus_state = false;
                byte status = 0;
                if (ftdi_cbus.GetPinStates(ref status) == FTDI.FT_STATUS.FT_OK)
                {
                    System.Console.WriteLine("Get Bit Mode:" + status.ToString("x"));
                }
                status = (byte)(status | 0x10);
                status = (byte)(status & (~0x01));
                if (ftdi_cbus.SetBitMode(status, 0x20) != FTDI.FT_STATUS.FT_OK)
                {
                    System.Console.WriteLine("Bit Mode not set for PM");
                }
                else
                { 
                    System.Console.WriteLine("Bit Mode:" + status.ToString("x"));
                }
                
                ftdi_cbus.Close();
                Kickstart_PM_Flash();
            }
            catch (Exception e)
            {
                Console.WriteLine("****Exception occurred at PM_FTDI_init****" + e);
            }
        }
        #endregion
        #region Kickstart_PM_Flash
        public void Kickstart_PM_Flash()
        {
            try
            {
                DialogResult res = DialogResult.None;
                if (ConfigurationManager.AppSettings["VSM_TYPE"] == "OPTICAL" )
                {
                    res = MetroMessageBox.Show(this, "Please set the BOOT Mode. \n1. Press and hold B button\n2. Press and release Reset button\n3. Release B button",
                        "Set Boot Mode", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                }

                if(res == DialogResult.Cancel)
                {
                    MetroMessageBox.Show(this, "Please Reset the Watch and Wait until Green LED on watch blinks before clicking OK"                     ,
                        "Firmware Upgrade", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    m_mainInst.reconnect();
                    return;
                }
                if (ConfigurationManager.AppSettings["VSM_TYPE"] != "OPTICAL")
                {
                    this.Flash_PM();
                }
                
            }
            catch(Exception e)
            {
                Console.WriteLine("****Exception occurred at Kickstart_PM_Flash****" + e);
            }
        }
        #endregion
        #region Flash_PM
        private void Flash_PM()
        {
            try
            {
                Console.WriteLine("Flash PM called");
                e_target = FlashTarget.PM;
                SerialFlashprogrammer(e_target, PMhex_path, current_comport);
            }
            catch (Exception e)
            {
                Console.WriteLine("****Exception occurred at Flash_PM****" + e);
            }
        }
        #endregion
        #region Flash_PM
        private void Flash_PM(string portname, string serial_ID, MainWindow m_inst)
        {
            try
            {
                Console.WriteLine("Flash PM called");
                current_serial_ID = serial_ID;
                this.StartPosition = FormStartPosition.Manual;
                this.Location = new Point(m_inst.Location.X + (m_inst.Width - this.Width) / 2, m_inst.Location.Y + (m_inst.Height - this.Height) / 2);
                this.Show();
                this.lbl_serial_port.Text = portname;
                e_target = FlashTarget.PM;
                SerialFlashprogrammer(e_target, PMonly_hex_path, portname);
            }
            catch (Exception e)
            {
                Console.WriteLine("****Exception occurred at Flash_PM****" + e);
            }
        }
        #endregion
        #region Flash_PS
        private void Flash_PS(string portname, string serial_ID, MainWindow m_inst)
        {
            try
            {
                current_serial_ID = serial_ID;
                this.StartPosition = FormStartPosition.Manual;
                this.Location = new Point(m_inst.Location.X + (m_inst.Width - this.Width) / 2, m_inst.Location.Y + (m_inst.Height - this.Height) / 2);
                this.Show();

                this.lbl_serial_port.Text = portname;
                e_target = FlashTarget.PS;
                SerialFlashprogrammer(e_target, PShex_path, portname);
            }
            catch (Exception e)
            {
                Console.WriteLine("****Exception occurred at Flash_PS****" + e);
            }
        }
        #endregion
        #region open_serialport
        public void open_serialport(string comport)
        {
            try
            {

                ComPort = new System.IO.Ports.SerialPort();
                ComPort.PortName = comport;
                ComPort.BaudRate = 115200;
                ComPort.DataBits = 8;
                ComPort.StopBits = (StopBits)Enum.Parse(typeof(StopBits), "One");
                ComPort.ReadBufferSize = 10000;
                // Mono's ReadExisting waits for data up to ReadTimeout (infinite by default) where .NET returns at once;
                // read_until counts empty reads to give up on a board that is not in boot mode.
                ComPort.ReadTimeout = 100;


                if (!ComPort.IsOpen)
                {
                    try
                    {

                        Debug.WriteLine("comport opened ...");
                        ComPort.Open();
                    }
                    catch (Exception e)
                    {
                        Debug.WriteLine(e);
                    }
                }
                else
                {
                    Debug.WriteLine("comport already opened ...");
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("****Exception occurred at open_serialport****" + e);
            }
        }

        #endregion		
        #region load_device
        public void load_device(String bin_path, FlashTarget p_target)
        {

            try
            {
                Debug.WriteLine("Loading device ...");

                Boolean is_connected = connection_preamble();
                if (is_connected)
                {
                    is_binloaded = true;
                    send_command("A", (UInt32)0, 5, "", 1, 6);

                    write_to_flash(bin_path, p_target);
                    if (System.IO.Path.GetFileNameWithoutExtension(bin_path) == "WatchV2-PS")
                    {
                        is_PSflash_completed = true;
                        (is_PMflash_completed) = (is_binloaded) = false;
                    }
                    else if (System.IO.Path.GetFileNameWithoutExtension(bin_path) == "WatchV2-PM_Only")
                    {
                        is_PSflash_completed = false;
                        is_PMflash_completed = true;
                        is_binloaded = false;
                    }
                    else if (System.IO.Path.GetFileNameWithoutExtension(bin_path) == "WatchV2-PM")
                    {
                        is_PSflash_completed = false;
                        is_PMflash_completed = true;
                        is_binloaded = false;
                    }
                    Debug.WriteLine("Device load complete");
                }
                else
                {
                    Debug.WriteLine("Device not in boot mode");
                    Invoke(new Action(() => MetroMessageBox.Show(new FlashProgrammer(), "Couldn't connect to the device!\nDevice is not in BOOT Mode.Please Try Again ",
                        "Firmware upgrade failed", MessageBoxButtons.OK, MessageBoxIcon.Error)));
                    is_bootmode_notset = true;
                    is_PSflash_completed = (is_PMflash_completed) = false;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("****Exception occurred at load_device****" + e);
                is_bootmode_notset = true;
                is_PSflash_completed = (is_PMflash_completed) = false;
            }
        }
        public void Erase_device()
        {
            try
            {
                Debug.WriteLine("Erasing device ...");

                connection_preamble();
                send_command("A", (UInt32)0, 5, "", 1, 6);
                Debug.WriteLine("Flash erase complete");
            }
            catch (Exception e)
            {
                Console.WriteLine("****Exception occurred at Erase_device****" + e);
            }
        }

        #endregion
        #region connection_preamble
        private Boolean connection_preamble()
        {
            Boolean is_connected = false;
            try
            {
                Debug.WriteLine("In connection_preamble");
                Boolean ret = connect();
                if (ret)
                {
                    // put loader bin into flash
                    write_to_flash(loader_bin_path, FlashTarget.NONE);
                    send_command("R", 0x100003C5, 5, "", 1, 6);
                    connect();
                    is_connected = true;

                }
                else
                {
                    is_connected = false;
                }

            }
            catch (Exception e)
            {
                Console.WriteLine("****Exception occurred at connection_preamble****" + e);
            }
            return is_connected;
        }
        private Boolean connect()
        {
            for (Int32 attempt = 1; attempt <= MAX_ATTEMPT; attempt++)
            {
                try
                {
                    Debug.WriteLine("In connect Attempt = " + attempt);
                    clear_serialport_buffer();
                    Char[] buffer = new Char[] { '\r' };
                    ComPort.Write(buffer, 0, buffer.Length);
                    Thread.Sleep(100);
                    // read upto 200 chars until \r\n or \n\r is received
                    string ret = read_until(200, eols);
                    // check the start of ret for the string ADuC , then we are connected
                    if (ret.StartsWith("ADuC"))
                    {
                        Debug.WriteLine("Connected to device");
                        return true;
                    }

                }
                catch (Exception e)
                {
                    Debug.WriteLine("Exception in connect = " + e.Message);
                }
            }
            return false;

        }

        /// <summary>
        /// read upto size or \r\n\ is received , whichever comes first
        /// </summary>
        /// <param name="size"></param>
        /// <param name="eols"></param>
        /// <returns></returns>
        private String read_until(Int32 size, string[] eols)
        {
            string response = "";
            try
            {
                Int32 zeros = 0;
                Debug.WriteLine("In read_until");
                for (; ; )
                {
                    string data = ComPort.ReadExisting();
                    response += data;
                    Debug.WriteLine("In read_until line = " + response);
                    if (data == "")
                    {
                        zeros += 1;
                    }
                    if (zeros >= 10)
                    {
                        break;
                    }
                    {
                        foreach (string eol in eols)
                        {
                            if (response.Contains(eol))
                            {
                                found = true;
                                break;
                            }
                        }
                    }
                    if (found | (response.Length >= size))
                    {
                        break;
                    }
                }
                Debug.WriteLine("Device revision = " + response);
            }
            catch (Exception e)
            {
                Console.WriteLine("****Exception occurred at read_until****" + e);
            }
            return response;
        }

        public void clear_serialport_buffer()
        {
            try
            {
                ComPort.DiscardInBuffer();
                ComPort.DiscardOutBuffer();
            }
            catch (Exception e)
            {
                Console.WriteLine("****Exception occurred at clear_serialport_buffer****" + e);
            }
        }
        /// <summary>
        /// Send Command to the device
        /// </summary>
        private void send_command(string s_char, UInt32 addrs, Int32 p_length = 0, String p_chunk = "", double timeout = 1, Int32 expect = 6)
        {
            try
            {
                int checksum_int = 0;
                byte[] buffer = null;

                if ((s_char.Length != 1) || addrs < 0 || addrs > UInt32.MaxValue)
                {
                    throw new Exception("Value Error");
                }

                if (p_chunk.Length > 250)
                {
                    throw new Exception("Too much data");

                }

                if (p_length == 0)
                {

                    buffer = new byte[8];
                    buffer[0] = 0x07;
                    buffer[1] = 0x0E;
                    buffer[2] = (byte)(5 + p_chunk.Length);
                    byte[] s_char_bytearray = stringToASCII8(s_char);
                    buffer[3] = s_char_bytearray[0];
                    var addrs_byte_array = BitConverter.GetBytes(addrs);
                    Array.Reverse(addrs_byte_array);
                    Array.Copy(addrs_byte_array, 0, buffer, 4, addrs_byte_array.Length);
                }
                else if (p_length != 3)
                {
                    buffer = new byte[8];
                    buffer[0] = 0x07;
                    buffer[1] = 0x0E;
                    buffer[2] = 0x05;
                    byte[] s_char_bytearray = stringToASCII8(s_char);
                    buffer[3] = s_char_bytearray[0];
                    var addrs_byte_array = BitConverter.GetBytes(addrs);
                    Array.Reverse(addrs_byte_array);
                    Array.Copy(addrs_byte_array, 0, buffer, 4, addrs_byte_array.Length);
                }

                if (buffer != null)
                {
                    string ret_string = ASCII8ToString(buffer);
                    ret_string += p_chunk;
                    string temp_string = ret_string.Substring(2, ret_string.Length - 2);
                    byte[] temp_string_bytearray = stringToASCII8(temp_string);
                    foreach (byte data in temp_string_bytearray)
                    {

                        checksum_int += (byte)(data);
                    }
                    checksum_int = ((256 - (checksum_int % 256)) % 256);
                    // unint8 to bytearray
                    byte[] checksum_bytearray = new byte[] { (byte)(checksum_int) };
                    string checksum_str = Convert.ToChar((byte)(checksum_int)).ToString();
                    ret_string = ret_string + checksum_str;
                    byte[] ret_string_bytearray = stringToASCII8(ret_string);
                    ComPort.Write(ret_string_bytearray, 0, ret_string_bytearray.Length);
                    ComPort.ReadTimeout = 3000;
                    DateTime t0 = DateTime.Now;
                    Int32 temp = 0;
                    while ((DateTime.Now - t0).TotalSeconds < timeout)
                    {
                        temp = ComPort.ReadByte();
                        if (temp != 0)
                        {
                            break;
                        }
                    }
                    if (temp != expect)
                    {
                        throw new Exception("Command Failed");
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        private string ASCII8ToString(byte[] ASCIIData)
        {
            Encoding enc = Encoding.GetEncoding("iso-8859-1");
            return enc.GetString(ASCIIData);
        }
        private byte[] stringToASCII8(String p_str)
        {
            Encoding enc = Encoding.GetEncoding("iso-8859-1");
            return enc.GetBytes(p_str);

        }
        private IEnumerable<KeyValuePair<int, string>> chunked(string data, int size)
        {
            int data_length = data.Length;
            string return_string = "";
            foreach (int index in EnumerableUtilities.RangePython(0, data_length, size))
            {
                if (data_length >= size)
                {

                    if ((data_length - index) < size)
                    {
                        size = data_length - index;

                    }
                    return_string = data.Substring(index, size);
                }
                else
                {
                    return_string = data;
                }
                yield return new KeyValuePair<int, string>(index, return_string);
            }
        }
        public static class EnumerableUtilities
        {
            public static IEnumerable<int> RangePython(int start, int stop, int step = 1)
            {
                if (step == 0)
                    throw new ArgumentException("Parameter step cannot equal zero.");
                else
                {
                    if (start < stop && step > 0)
                    {
                        for (int i = start; i < stop; i += step)
                        {
                            yield return i;
                        }
                    }
                    else if (start > stop && step < 0)
                    {
                        for (int i = start; i > stop; i += step)
                        {
                            yield return i;
                        }
                    }
                }
            }
            public static IEnumerable<int> RangePython(int stop)
            {
                return RangePython(0, stop, 1);
            }
        }
        private int bin_loader_size { get; set; }
        #endregion
        #region write_to_flash
        private void write_to_flash(String p_loader_bin_path, FlashTarget p_target = FlashTarget.NONE, Int32 length = 0)
        {
            try
            {
                bin_loader_size = 0;
                written = 0;
                using (FileStream fs = File.OpenRead(p_loader_bin_path))
                {
                    Action f1 = null, f2 = null;
                    var flash_status = "";
                    Debug.WriteLine("Reading hex file");

                    addresses.Clear();



                    m_ihex = new ihex();
                    m_ihex.Read_hex(fs);

                    Debug.WriteLine("Reading hex file completed");


                    foreach (var area in m_ihex.areas)
                    {
                        bin_loader_size += area.Value.Length;

                        var end = (UInt32)(area.Key + area.Value.Length);
                        addresses.Add(end);
                    }

                    // transfer hex data to device
                    if (bin_loader_size > 0)
                    {
                        var start = m_ihex.areas.Keys.Min().Value;
                        uint end = addresses.Max();

                        Debug.WriteLine("File : {0} ({1} bytes , 0x{2} - 0x{3} ", Path.GetFileName(p_loader_bin_path), bin_loader_size, start.ToString("X"), end.ToString("X"));

                        string return_str = "";
                        flash_status = "";
                        byte[] FILLER = new byte[] { 0xff };



                        foreach (var area in m_ihex.areas)
                        {

                            foreach (KeyValuePair<int, string> chunk in chunked(area.Value, 248))
                            {

                                if (is_binloaded)
                                {
                                     flash_status = "Flashed  " + written + " / " + bin_loader_size + " bytes";
                                    Invoke(f1 = () =>
                                    {
                                        if (p_target == FlashTarget.PM)
                                        {
                                            this.lbl_flashTarget.Text = "Flashing Motherboard";
                                        }
                                        else if (p_target == FlashTarget.PS)
                                        {
                                            this.lbl_flashTarget.Text = "Flashing Sensorboard";
                                        }
                                        this.lbl_flashedBytes.Visible = true;
                                        this.pb_flashprogress.Visible = true;
                                        this.lbl_flashedBytes.Text = flash_status;
                                        double sync = ((double)written / (double)this.bin_loader_size);
                                        this.pb_flashprogress.Value = (int)(sync * 100);
                                    });

                                }
                                else
                                {
                                    Invoke(f2 = () =>
                                    {
                                        if (is_PSflash_completed && !is_PMflash_completed)
                                        {
                                            this.lbl_flashTarget.Text = "Loading Motherboard binary";
                                        }
                                        else if (!is_PSflash_completed && !is_PMflash_completed)
                                        {
                                            this.lbl_flashTarget.Text = "Loading Sensorboard binary";
                                        }
                                    });

                                }
                                return_str = chunk.Value;
                                if (length == 0)
                                {
                                    foreach (var i in EnumerableUtilities.RangePython(0, 248))
                                    {
                                        if (return_str.Length == 248)
                                        {
                                            break;
                                        }
                                        return_str += ASCII8ToString(FILLER);
                                    }

                                    send_command("W", (UInt32)(area.Key + chunk.Key), 0, return_str);
                                }
                                else
                                {
                                    send_command("W", (UInt32)(area.Key + chunk.Key), 3, return_str);
                                }
                                written += return_str.Length;
                                if (written > bin_loader_size)
                                {
                                    written = bin_loader_size;
                                }
                            }
                        }
                        if (is_binloaded)
                        {
                            flash_status = "Flashed  " + written + " / " + bin_loader_size + " bytes";
                            Invoke(f2 = () =>
                            {
                                if (p_target == FlashTarget.PM)
                                {
                                    this.lbl_flashTarget.Text = "Motherboard upgrade Completed";
                                }
                                else if (p_target == FlashTarget.PS)
                                {
                                    this.lbl_flashTarget.Text = "Sensorboard upgrade Completed";
                                }
                                this.lbl_flashedBytes.Text = flash_status;

                                this.pb_flashprogress.Value = 100;
                            });

                        }


                        Debug.WriteLine("Flashing... {0}/{1} OK", written, bin_loader_size);

                    }
                    else
                    {
                        Debug.WriteLine("Skipping empty file");
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                throw;
            }

        }
        #endregion
        private delegate void SerialFlash_Delegate(string subjectID, FlashTarget p_target);
    }

}
