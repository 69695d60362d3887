using HidSharp;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Analog.ASICBridge.UartBridge
{
    public class ADIBLEDongle
    {
        #region def's and enums 


        public enum error_codes
        {
            SUCCESS = 0,
            INVALID_VID=-1,
            EX_AT_CONNECT=-2,
            STREAM_NOT_WRITEABLE= -3,
            STREAM_NOT_READABLE = -4,
            NO_ACTIVE_STREAM = -5,
            NAME_TOO_LONG =-6,
            INCORRECT_RESPONSE = -7,
            GENERAL_COMMAND_FAILURE = -8,
            RX_TIMEOUT = -9,
            CONNECT_FAILED = -10,
            DISCONNECT_FAILED = -11,
            DEVICE_NOT_AVAILABLE = -12,
            DEVICE_CONNECTED = -13,
        }

        public enum notification_codes
        {
            UNKNOWN =0,
            DISCONNECT=1,
        }

      

        private const byte RID_CMD = 0x01;
        private const byte RID_RSP = 0x02;
        private const byte RID_NOT = 0x03;

        // commands
        private const byte CMD_SCAN_START = 0x00;
        private const byte CMD_SCAN_STOP = 0x01;
        private const byte CMD_CONNECT = 0x02;
        private const byte CMD_DISCONNECT = 0x03;
        private const byte CMD_VERSION = 0x04;
        private const byte CMD_SCAN_ITEM = 0x05;
        private const byte CMD_RESET = 0x7F;

        // responses
        private const byte RSP_SCAN_START = 0x00;
        private const byte RSP_SCAN_STOP = 0x01;
        private const byte RSP_CONNECT = 0x02;
        private const byte RSP_DISCONNECT = 0x03;
        private const byte RSP_VERSION = 0x04;
        private const byte RSP_SCAN_ITEM = 0x05;

        // notifications
        private const byte NOTID_SCAN_FOUND = 0x00;
        private const byte NOTID_CONNECTION = 0x01;
        private const byte NOTID_DISCONNECTION = 0x02;

        // max name length
        private const int MAX_NAME_LEN = 31;

        private int _timeout;               // millis to wait before RX timeout 
        private int _vid;                   // Hid Vendor id
        private int _pid;                   // Hid Product id

        /// <summary>
        /// scan list to the fetch the mac addresses of the devices found
        /// </summary>
        public Queue<byte[]> QScanList
        {
            get { return _qScanList; }
        }



        #endregion

        #region vars
        // private members
        private HidDevice _dev = null;
        private HidStream _stream = null;
        private Queue<byte[]> _qScanList = null;
        private byte[] _rptRsp = null;

        // wait event for responses only (not notifications)
        private AutoResetEvent _evtRsp = new AutoResetEvent(false);

        #endregion


        /// <summary>
        /// HID Read task
        /// </summary>
        Task taskRead = null;

        /// <summary>
        /// FLAG to continue read
        /// </summary>
        bool continueTask = false;

        /// <summary>
        /// Cntr
        /// </summary>
        int cntr = 0;

        /// <summary>
        /// Initializes a new instance of the <see cref="ADIBLEDongle"/> class.
        /// </summary>
        /// <param name="timeout">The timeout.</param>
        public ADIBLEDongle(int timeout = 5000)
        {
            _qScanList = new Queue<byte[]>();
            _timeout = timeout;
        }
        /// <summary>
        /// Finalizes an instance of the <see cref="ADIBLEDongle"/> class.
        /// </summary>
        ~ADIBLEDongle()
        {
            // Clearing the flag alone does not unblock the read, so this wait can last until the
            // dongle sends another report.
            continueTask = false;
            if (taskRead != null)
            {
                taskRead.Wait();
            }
            if (_stream != null)
                _stream.Close();
        }

        /// <summary>
        /// Connects to the HID dongle.
        /// </summary>
        /// <param name="vid">Device Vendor ID</param>
        /// <param name="pid">Device Product ID </param>
        /// <returns></returns>
        public error_codes HIDConnect(int vid, int pid = 0)
        {
            _vid = vid;
            _pid = pid;

            // The BLE_PID setting overwrites the pid argument and must be a hex string; if it is
            // missing or malformed the conversion throws before the try block and leaves this
            // method.
            string _pid_string = ConfigurationManager.AppSettings["BLE_PID"];
            _pid = Convert.ToInt32(_pid_string, 16);

            // parse and check the vid/pid//

            if (_vid < 0 || _vid > 65535) return error_codes.INVALID_VID;

            try
            {
                DeviceList local = DeviceList.Local;
                // Only the vendor id is passed to the lookup; if no device matches, _dev stays
                // null and the next line throws, which is reported as EX_AT_CONNECT.
                local.TryGetHidDevice(out _dev, vid);
                string[] comPort = _dev.GetSerialPorts();
                string comport = comPort[0];
                // Slashes, backslashes and dots are removed so a device path like "\\.\COM5"
                // becomes "COM5" and can be compared with the selected port.
                comport = comport.Replace("/", "");
                comport = comport.Replace("\\", "");
                comport = comport.Replace(".", "");

                // A dongle on a different port than the selected one is rejected, and that case is
                // reported with the same code as an unwritable stream.
                if (comport != Connect.connectedComport)
                {
                    Close();
                    return error_codes.STREAM_NOT_WRITEABLE;
                }

                // if not opened yet open it
                _dev.TryOpen(out _stream);


                // check that the stream can read and write
                if (!_stream.CanWrite)
                {
                    Close();
                    return error_codes.STREAM_NOT_WRITEABLE;
                }

                if (!_stream.CanRead)
                {
                    Close();
                    return error_codes.STREAM_NOT_READABLE;
                }

                // important: need to set the stream timeouts to infinite for notifications to work
                _stream.ReadTimeout = Timeout.Infinite;
                _stream.WriteTimeout = Timeout.Infinite;

                // flush the buffer of single-byte reports that it accumulated since closing
                _stream.Flush();

                // start a task to read the stream HID reports
                StreamHID();
            }
            catch (System.Exception)
            {
                return error_codes.EX_AT_CONNECT;
            }

            return error_codes.SUCCESS;
        }

        /// <summary>
        /// Close device
        /// </summary>
        /// <returns>success or error code</returns>
        public error_codes Close()
        {
            try
            {
                // Closing the stream also makes a blocked read in the reader task throw, which
                // ends that task.
                if (_stream != null)
                {
                    _stream.Close();
                    _dev = null;
                    _stream = null;
                    return error_codes.SUCCESS;
                }
            }
            catch (System.Exception)
            {
                return error_codes.DEVICE_NOT_AVAILABLE;
            }

            // Calling Close with nothing open is reported rather than treated as success.
            return error_codes.NO_ACTIVE_STREAM;
        }
        /// <summary>
        /// Starts the streaming thread 
        /// </summary>
        public void StreamHID()
        {
            if (_stream.CanRead)
            {
                continueTask = true;
                taskRead = new Task(() =>
                {
                    // create read report and notification arrays
                    // we know the report length is 64 bytes for these HID devices
                    byte[] rxrep = new byte[64];
                     while (continueTask)
                     {
                         // note: reading the stream when response or notification events are available
                         try
                         {
                             // The read blocks with no timeout, so the loop only notices
                             // continueTask turning false after one more report arrives or the
                             // stream is closed.
                             _stream.Read(rxrep, 0, 64);

                             if (rxrep == null || rxrep.Length == 0)
                             {
                                 continue;
                             }

                             // dissect the reports and keep a local copy
                             byte id = rxrep[0];
                             byte len = rxrep[1];
                             byte cmd = rxrep[2];

                             // if the report ID is the response ID
                             if (id == RID_RSP)
                             {
                                 // copy response in global
                                 byte[] rptrsp = new byte[len - 2];
                                 Array.Copy(rxrep, 2, rptrsp, 0, rptrsp.Length);
                                 // The buffer is replaced whole rather than refilled, so a waiting
                                 // caller reads either the old or the new response, never a mix.
                                 _rptRsp = rptrsp;

                                 // signal response event
                                 _evtRsp.Set();
                             }
                             // if the report ID is the notification ID
                             else if (id == RID_NOT)
                             {
                                 // see what command it is and queue the response
                                 if (cmd == NOTID_SCAN_FOUND)
                                 {
                                     // Scan-found notifications carry four header bytes before the
                                     // address data, so len 10 yields 6 bytes; a len below 4
                                     // throws and stops the reader.
                                     byte[] scanbt = new byte[len - 4];
                                     Array.Copy(rxrep, 4, scanbt, 0, scanbt.Length);
                                     _qScanList.Enqueue(scanbt);
                                 }
                                 else
                                 {
                                     // Connection and disconnection payloads are copied here but
                                     // neither stored nor signalled.
                                     byte[] connDisc = new byte[len - 4];
                                     Array.Copy(rxrep, 4, connDisc, 0, connDisc.Length);
                                 }
                             }
                             else
                             {
                                 // unhandled report ID
                                 Console.WriteLine("Unknown report");
                             }
                         }
                         catch(Exception ex)
                         {
                             // Any read or parse failure ends the loop for good; later commands
                             // then time out until HIDConnect starts a new reader.
                             continueTask = false;
                         }
                     }

        }); 
                taskRead.Start();
            }

        }

        /// <summary>
        /// Starts the BLE seaning and can also be used to filter dongle to make a quicker connection.
        /// </summary>
        /// <param name="partial_name">device name of the BLE module</param>
        /// <param name="use_notifications">defaults to using notifications</param>
        /// <returns></returns>
        public error_codes BLEStartScan(string partial_name, bool use_notifications = true)
        {
            // Names above 31 characters are refused; with the added terminating zero the payload
            // can reach 32 bytes.
            if (partial_name.Length > MAX_NAME_LEN)
                return error_codes.NAME_TOO_LONG;

            byte notify_flag = (use_notifications == true) ? (byte)0x01 : (byte)0x00;

            byte[] packet = BuildPacket(new byte[] { RID_CMD, CMD_SCAN_START, 0x00, notify_flag }, partial_name);

            try
            {
                // Old scan results are cleared before the new scan so the queue only holds devices
                // found by this scan.
                _qScanList.Clear( );
                _stream.Write(packet);

                // wait for response
                if (!_evtRsp.WaitOne(_timeout))
                {
                    return error_codes.RX_TIMEOUT;
                }

                // process the response and see if we sent the command successfully
                if (_rptRsp[0] == RSP_SCAN_START)
                {
                    // A status of 0x01 means the scan started; any other value is taken to mean
                    // the module is already connected to a device.
                    if (_rptRsp[1] == 0x01)
                     return error_codes.SUCCESS;

                    else
                     // if the module is connected to a device.
                      return error_codes.DEVICE_CONNECTED;

                }
            }
            catch (Exception ex)
            {
                return error_codes.DEVICE_NOT_AVAILABLE;
            }


            // A reply whose command byte does not match still returns SUCCESS here.
            return error_codes.SUCCESS;

        }

        /// <summary>
        /// Stop Bluetooth Low Energy (BLE) Device Scanning.
        /// </summary>
        /// <param name="devicesfound"></param>
        /// <returns></returns>
        public error_codes BLEStopScan( out byte devicesfound)
        {
            byte[] packet = new byte[] { RID_CMD, CMD_SCAN_STOP, 0x00 };

            devicesfound = 0;

            try
            {
                // write the command
                _stream.Write(packet);

                // wait for response
                if (!_evtRsp.WaitOne(_timeout))
                {
                    return error_codes.RX_TIMEOUT;
                }

                // process the response and see if we sent the command successfully
                if (_rptRsp[0] == RSP_SCAN_STOP)
                {
                    // 0xFF marks the connected state; any other value is the number of devices
                    // found, from 0 to 254.
                    if (_rptRsp[1] != 0xFF)
                    {
                        devicesfound = _rptRsp[1];
                        return error_codes.SUCCESS;
                    }
                    else
                        // if the module is connected to a device.
                        return error_codes.DEVICE_CONNECTED;
                }
            }
            catch (Exception ex)
            {
                return error_codes.DEVICE_NOT_AVAILABLE;
            }

            return error_codes.SUCCESS;
        }
        /// <summary>
        /// Get Bluetooth MAC Address from the De Queued Scan IndexList.
        /// </summary>
        /// <param name="index"> index of the found device in the Queued Ble Scan</param>
        /// <param name="addr"> Bluetooth MAC adress</param>
        /// <returns></returns>
        public error_codes BLEGetScanItemIndex(byte index, out byte[] addr)
        {
            byte[] packet = new byte[] { RID_CMD, CMD_SCAN_ITEM, index };
            addr = null;
            
            try
            {
                // write the command
                _stream.Write(packet);

                // wait for response
                if (!_evtRsp.WaitOne(_timeout)) return error_codes.RX_TIMEOUT;

                // process the response and see if we sent the command successfully
                if (_rptRsp[0] == RSP_SCAN_ITEM)
                {
                    // The address is the six bytes after the command byte, in the order the dongle
                    // sends them; if the reply is not a scan item, addr stays null although
                    // SUCCESS is returned.
                    addr = new byte[] { _rptRsp[1], _rptRsp[2], _rptRsp[3], _rptRsp[4], _rptRsp[5], _rptRsp[6] };
                }
            }
            catch (Exception ex)
            {
                return error_codes.DEVICE_NOT_AVAILABLE;
            }

            return error_codes.SUCCESS;
        }

        /// <summary>
        /// HID dongle firmware version
        /// </summary>
        /// <param name="version">out version as int</param>
        /// <returns></returns>>
        public error_codes BLEFirmwareVersion(out int version)
        {
            byte[] packet = new byte[] { RID_CMD, CMD_VERSION, 0x00 };
            version = 0;
            try
            {
                // write the command
                _stream.Write(packet);

                // wait for response
                if (!_evtRsp.WaitOne(_timeout)) return error_codes.RX_TIMEOUT;
                
                // process the response and see if we sent the command successfully
                if (_rptRsp[0] == RSP_VERSION)
                {
                    // parse the version format: b2.b1.b0 into int
                    version = (_rptRsp[1] << 16);
                    version |= (_rptRsp[2] << 8);
                    version |= (_rptRsp[3]);
                }
            }
            catch (Exception ex)
            {
                return error_codes.DEVICE_NOT_AVAILABLE;
            }

            return error_codes.SUCCESS;
        }
        /// <summary>
        /// Reset the HID Ble module
        /// </summary>
        /// <returns></returns>
        public error_codes BLEResetDongle()
        {
            byte[] packet = new byte[] { RID_CMD, CMD_RESET, 0x00 };

            try
            {
                // write the command
                _stream.Write(packet);
                // wait for response
                Thread.Sleep(_timeout);
            }
            catch (Exception ex)
            {
                Thread.Sleep(_timeout);
                return error_codes.DEVICE_NOT_AVAILABLE;
            }

            return error_codes.SUCCESS;
        }


     
        /// <summary>
        /// Connect function for the BLE communication
        /// </summary>
        /// <param name="macaddress"></param>
        /// <returns></returns>
        public error_codes BLEConnect(byte[] macaddress)
        {
            // A Bluetooth address is exactly six bytes; anything else is refused before sending.
            if (macaddress == null || macaddress.Length != 6) return error_codes.GENERAL_COMMAND_FAILURE;

            byte[] packet = BuildPacket(new byte[] { RID_CMD, CMD_CONNECT }, macaddress);

            try
            {
                _stream.Write(packet);

                // wait for response
                if (!_evtRsp.WaitOne(_timeout)) return error_codes.RX_TIMEOUT;

                // process the response and see if we sent the command successfully
                if (_rptRsp[0] == RSP_CONNECT)
                {
                    // Any status except 0xFF counts as connected.
                    if (_rptRsp[1] != 0xFF)
                    {
                        return error_codes.SUCCESS;
                    }
                    else
                        // if the module is connected to a device.
                        return error_codes.DEVICE_CONNECTED;
                }
            }
            catch (Exception ex)
            {
                return error_codes.DEVICE_NOT_AVAILABLE;
            }

            // Reached only when the reply's command byte does not match the connect response.
            return error_codes.CONNECT_FAILED;

        }
        /// <summary>
        /// Disconnect Request BLE Dongle
        /// </summary>
        /// <param name="macaddress"></param>
        /// <returns></returns>
        public error_codes BLEDisconnect(byte[] macaddress)
        {
            if (macaddress == null || macaddress.Length != 6) return error_codes.GENERAL_COMMAND_FAILURE;

            byte[] packet = BuildPacket(new byte[] { RID_CMD, CMD_DISCONNECT }, macaddress);

            try 
            {
                // write the command
                _stream.Write(packet);

                // wait for response
                if (!_evtRsp.WaitOne(_timeout)) return error_codes.RX_TIMEOUT;

                // process the response and see if we sent the command successfully
                if (_rptRsp[0] == RSP_DISCONNECT)
                {
                    if (_rptRsp[1] != 0xFF)
                    {
                        return error_codes.SUCCESS;
                    }
                    else
                        // if the module is connected to a device.
                        return error_codes.DEVICE_CONNECTED;
                }
                // Reached only when the reply does not match, and it delays the DISCONNECT_FAILED
                // result by the full timeout.
                Thread.Sleep(_timeout);
            }
            catch (Exception ex)
            {
                return error_codes.DEVICE_NOT_AVAILABLE;
            }

            return error_codes.DISCONNECT_FAILED;
        }


        #region Private methods
        // utility function to build a byte array with a header and payload, will int type except 0-255 range
        // INT AND BYTE -> BYTE ARRAY //
        private byte[] BuildPacket(byte[] header, string payload)
        {
            // The payload is ASCII with one zero byte added at the end; characters outside ASCII
            // are encoded as '?'.
            byte[] pl = Encoding.ASCII.GetBytes(payload + "\0");
            byte[] complete = new byte[header.Length + pl.Length];

            // copy header
            Array.Copy(header, 0, complete, 0, header.Length);

            // copy payload
            Array.Copy(pl, 0, complete, header.Length, pl.Length);

            // return complete array
            return complete;
        }

        /// <summary>
        /// utility function to build a byte array with a header and payload, will fit 0-255 integer
        /// convert a byte array into char array to use helps to build a HID packet .//
        /// </summary>
        /// <param name="header"></param>
        /// <param name="payload"></param>
        /// <returns></returns>
        private byte[] BuildPacket(byte[] header, byte[] payload)
        {
            // A null header or payload yields a null packet, and writing that later throws inside
            // the caller's try block.
            if (header == null || payload == null) return null;

            byte[] complete = new byte[header.Length + payload.Length];

            // copy header
            Array.Copy(header, 0, complete, 0, header.Length);

            // copy payload
            Array.Copy(payload, 0, complete, header.Length, payload.Length);

            // return complete array
            return complete;
        }

        #endregion

    }
}
