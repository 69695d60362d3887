/*
 * Command-line actions drive a USB BLE dongle obtained from BLEDongleSingleton; PowerArgs
 * dispatches them through the ArgActionMethod attributes. Each action fetches the shared dongle.
 * Scan and ScanIdx pass true to reinitialize its HID connection, and the others pass false to
 * reuse it. A missing dongle or a nonzero status prints a message and returns instead of throwing.
 * Scan prints the MAC addresses it finds as dash-separated hex and appends them to the shared
 * M2M2UARTTransferClass instance; Connect and Disconnect parse that same text form back into six
 * bytes.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Threading;
using Analog.NetworkTransferClass;
using PowerArgs;

namespace Analog.ASICBridge.UartBridge
{
    public class BLEDongleArgumentParser
    {
        //M2M2 Framework objects.
        private M2M2UARTTransferClass uarttransferclass;

        //Constants
        public const string _defaultName = "STUDY_WATCHV4";
        public const int _timeOut = 5000;

        [HelpHook, ArgShortcut("-?"), ArgDescription("Shows this help.")]
        public bool Help { get; set; }


        [ArgActionMethod, ArgDescription("Scans for BLE devices.")]
        public void Scan(ScanArgs args)
        {
            // Filled by BLEStopScan with the device count the dongle reports, which is printed
            // beside the number of queued entries.
            byte numDevices = 0;

            uarttransferclass = M2M2UARTTransferClass.Instance;
            // Passing true reruns the dongle initialization, reopening the HID connection before
            // every scan.
            var bleDongle = BLEDongleSingleton.Instance.GetBLEDongle(true);

            if (bleDongle == null)
            {
                Console.WriteLine("Error: Unable to get BLE dongle instance.");
                return;
            }

            //Get BLE device name.
            string devicename = "";
            int timeoutms = 0;
            if (args.bledevicename.Length > 0)
            {
                devicename = args.bledevicename;
            }


            //This over-rides the devicename argument given if it is Present in the App.config file
            string configDeviceName = ConfigurationManager.AppSettings["BLE_DEVICENAME"];
            if (!string.IsNullOrEmpty(configDeviceName))
            {
                devicename = configDeviceName;
            }


            //Get scan timeout in milliseconds.
            timeoutms = args.scantimeoutms;
            string scanTimeoutMs = ConfigurationManager.AppSettings["BLE_SCAN_TIMEOUT"];
            // Like the device name, a configured timeout replaces args.scantimeoutms when the
            // setting is present. Convert.ToInt32 throws on non-numeric text.
            if (!string.IsNullOrEmpty(scanTimeoutMs))
            {
                timeoutms = Convert.ToInt32(scanTimeoutMs);
            }

            Console.WriteLine("Starting BLE scan for devices with name {0} for {1} ms", devicename, timeoutms);

            //Start BLE scan.
            if ((int)bleDongle.BLEStartScan(devicename, true) != 0)
            {
                // Status values are cast to int, and any nonzero value counts as failure.
                Console.WriteLine("Operation failed: try Reset");
                return;
            }

            //Block while we're scanning.
            Thread.Sleep((int)timeoutms);

            //Stop Scan.
            if ((int)bleDongle.BLEStopScan(out numDevices) != 0)
            {
                Console.WriteLine("Operation failed: try Reset");
                return;
            }

            // Count() enumerates QScanList without removing anything; the loop below dequeues
            // exactly this many entries.
            var foundDevices = bleDongle.QScanList.Count();
            Console.WriteLine("Devices Found: {0}/{1}", foundDevices, numDevices);

            //Found device(s)?
            if (foundDevices <= 0)
            {
                return;
            }

            //Iterate through scanned devices and print MAC address.
            for (int i = 0; i < foundDevices; i++)
            {
                // Dequeue removes the entry, so a later ScanIdx or Scan does not find it in this
                // queue again.
                var data = bleDongle.QScanList.Dequeue();
                // Entries that are not exactly six bytes long are dropped without any output.
                if (data.Length == 6)
                {
                    // BitConverter.ToString writes upper-case hex pairs joined by dashes, e.g.
                    // bytes 00,1A,7D,DA,71,13 become 00-1A-7D-DA-71-13. Each address is appended
                    // with a trailing space, so macAddress keeps growing across scans rather than
                    // being reset.
                    uarttransferclass.macAddress += BitConverter.ToString(data);
                    uarttransferclass.macAddress += " ";
                    Console.WriteLine("{0}", BitConverter.ToString(data));
                }
            }
        }

        /// <summary>
        /// PowerArgs binds command-line options to these properties by name before it calls Scan.
        /// </summary>
        public class ScanArgs
        {
            /// <summary>
            /// Range and default apply only to the parsed argument; a BLE_SCAN_TIMEOUT setting
            /// replaces it in Scan.
            /// </summary>
            [ArgRange(500, 10000), ArgDefaultValue(_timeOut)]
            [ArgDescription("Scan timeout in milliseconds.")]
            public int scantimeoutms { get; set; }

            /// <summary>
            /// Defaults to _defaultName, so devicename stays non-empty unless an empty value is
            /// passed.
            /// </summary>
            [ArgDefaultValue(_defaultName)]
            [ArgDescription("BLE device name.")]
            public string bledevicename { get; set; }
        }



        [ArgActionMethod, ArgDescription("Connect to a BLE device.")]
        public void Connect(ConnectArgs args)
        {
            // false reuses the current dongle connection, unlike Scan.
            var bleDongle = BLEDongleSingleton.Instance.GetBLEDongle(false);

            if (bleDongle == null)
            {
                Console.WriteLine("Error: Unable to get BLE dongle instance.");
                return;
            }

            if (string.IsNullOrEmpty(args.blemacaddress))
            {
                Console.WriteLine("Error: no BLE MAC address given.");
                return;
            }

            //Split MAC address
            string[] separateMac = args.blemacaddress.Split(new char[] { '-' }, 6);

            //We need 6 octets.
            if (separateMac.Length != 6)
            {
                // Split with a count of 6 returns at most six parts. Fewer dashes give fewer parts
                // and stop here, while extra dashes stay inside the sixth part.
                Console.WriteLine("Error: MAC Address length incorrect.");
                return;
            }

            //Iterate through separated bytes of MAC address and convert into byte array.
            byte[] bytes = new byte[6];
            for (int i = 0; i < 6; i++)
            {
                // Each part is parsed as hex, e.g. DA gives 218. A part that is not hex, including
                // a sixth part that holds leftover dashes, makes Convert.ToInt32 throw
                // FormatException. The bytes keep the typed order, which is the order Scan prints
                // them in.
                bytes[i] = (byte)Convert.ToInt32(separateMac[i], 16);
            }

            Console.WriteLine("Connecting to {0}.", args.blemacaddress);

            //Try to connect.
            if ((int)bleDongle.BLEConnect(bytes) != 0)
            {
                Console.WriteLine("Operation failed: try Reset.");
                return;
            }

            Console.WriteLine("Successfully connected.");
        }

        /// <summary>
        /// blemacaddress has no default, so leaving it out reaches the empty-address check in
        /// Connect.
        /// </summary>
        public class ConnectArgs
        {
            [ArgDescription("BLE device MAC Address.")]
            public string blemacaddress { get; set; }
        }


        [ArgActionMethod, ArgDescription("Disconnect from a BLE device.")]
        public void Disconnect(DisconnectArgs args)
        {
            var bleDongle = BLEDongleSingleton.Instance.GetBLEDongle(false);

            if (bleDongle == null)
            {
                Console.WriteLine("Error: Unable to get BLE dongle instance.");
                return;
            }

            // The address is validated and converted exactly as in Connect.
            if (string.IsNullOrEmpty(args.blemacaddress))
            {
                Console.WriteLine("Error: no BLE MAC address given.");
                return;
            }

            //Split MAC address
            string[] separateMac = args.blemacaddress.Split(new char[] { '-' }, 6);

            //We need 6 octets.
            if (separateMac.Length != 6)
            {
                Console.WriteLine("Error: MAC Address length incorrect.");
                return;
            }

            //Iterate through separated bytes of MAC address and convert into byte array.
            byte[] bytes = new byte[6];
            for (int i = 0; i < 6; i++)
            {
                bytes[i] = (byte)Convert.ToInt32(separateMac[i], 16);
            }

            Console.WriteLine("Disconnecting from {0}.", args.blemacaddress);

            //Try to disconnect.
            if ((int)bleDongle.BLEDisconnect(bytes) != 0)
            {
                // On success nothing is printed, unlike Connect.
                Console.WriteLine("Operation failed: try Reset");
                return;
            }
        }

        public class DisconnectArgs
        {
            [ArgDescription("BLE device MAC Address.")]
            public string blemacaddress { get; set; }
        }

        [ArgActionMethod, ArgDescription("Get the version of the dongle firmware.")]
        public void FwVer()
        {
            int fwVersion;
            var bleDongle = BLEDongleSingleton.Instance.GetBLEDongle(false);

            if (bleDongle == null)
            {
                Console.WriteLine("Error: Unable to get BLE dongle instance.");
                return;
            }

            //Query dongle for firmware version.
            if ((int)bleDongle.BLEFirmwareVersion(out fwVersion) != 0)
            {
                Console.WriteLine("Operation failed: try Reset");
                return;
            }

            // X8 prints eight upper-case hex digits with zero padding, e.g. 0x1A2B becomes
            // 00001A2B.
            Console.WriteLine("Firmware Version: {0:X8}", fwVersion);
        }


        [ArgActionMethod, ArgDescription("Reset BLE dongle.")]
        public void Reset()
        {
            var bleDongle = BLEDongleSingleton.Instance.GetBLEDongle(false);

            if (bleDongle == null)
            {
                Console.WriteLine("Error: Unable to get BLE dongle instance.");
                return;
            }

            // After the reset command, GetBLEDongle(true) reruns initialization, so the singleton
            // holds a new dongle object and HID connection; the returned value is not used further
            // here.
            bleDongle.BLEResetDongle();
            bleDongle = BLEDongleSingleton.Instance.GetBLEDongle(true);
        }

        [ArgActionMethod, ArgDescription("Get BLE address of nth item found in scan.")]
        public void ScanIdx(GetScanIndexArgs args)
        {
            byte[] mac;
            // Reinitializes the connection, as Scan does, before asking the dongle for the entry
            // at args.scanindex.
            var bleDongle = BLEDongleSingleton.Instance.GetBLEDongle(true);

            if (bleDongle == null)
            {
                Console.WriteLine("Error: Unable to get BLE dongle instance.");
                return;
            }

            // mac is read only after a zero status, and a result that is not six bytes long prints
            // nothing.
            if ((int)bleDongle.BLEGetScanItemIndex(args.scanindex, out mac) != 0)
            {
                Console.WriteLine("Operation failed: try Reset");
                return;
            }

            //Print BLE MAC address.
            if (mac.Length == 6)
                Console.WriteLine("{0}", BitConverter.ToString(mac));
        }


        public class GetScanIndexArgs
        {
            /// <summary>
            /// A byte, so PowerArgs accepts only indexes 0 to 255.
            /// </summary>
            [ArgDescription("Item index.")]
            public byte scanindex { get; set; }
        }
    }
}
