using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Threading;
using Analog.NetworkTransferClass;

namespace Analog.ASICBridge.UartBridge
{
    /// <summary>
    /// The WPF generation's link to the board over BLE through the ADI BLE dongle (the BLE device window BLE_Device_win):
    /// a scan lists the devices the dongle finds, a connect opens the link to one of them by its address.
    /// </summary>
    public class ConnectionHandler
    {
        private static readonly ConnectionHandler m_instance = new ConnectionHandler();
        public static ConnectionHandler Instance
        {
            get { return m_instance; }
        }

        /// <summary>The devices the last scan found.</summary>
        public List<BLE_Details> bleDetailslist = new List<BLE_Details>();

        /// <summary>Told when a scan is over (the BLE device window reloads its list).</summary>
        public Action OnBLEDevicesFound;

        private readonly M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;

        /// <summary>
        /// Scans through the dongle (reconnected first) for devices named as App.config's BLE_DEVICENAME (any when unset)
        /// for BLE_SCAN_TIMEOUT ms (5000 when unset) and lists the addresses it found.
        /// </summary>
        public void GetBLEDevice()
        {
            bleDetailslist.Clear();
            try
            {
                ADIBLEDongle dongle = BLEDongleSingleton.Instance.GetBLEDongle(true);
                string deviceName = ConfigurationManager.AppSettings["BLE_DEVICENAME"] ?? "";
                int timeoutms;
                if (!int.TryParse(ConfigurationManager.AppSettings["BLE_SCAN_TIMEOUT"], out timeoutms))
                    timeoutms = 5000;
                if (dongle.BLEStartScan(deviceName, true) == ADIBLEDongle.error_codes.SUCCESS)
                {
                    Thread.Sleep(timeoutms);
                    byte devicesFound;
                    dongle.BLEStopScan(out devicesFound);
                    while (dongle.QScanList.Count > 0)
                    {
                        byte[] address = dongle.QScanList.Dequeue();
                        if (address.Length == 6)
                            bleDetailslist.Add(new BLE_Details("Not connected", BitConverter.ToString(address), deviceName));
                    }
                }
                else
                {
                    Console.WriteLine("BLE scan failed: no dongle");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetBLEDevice: " + ex.Message);
            }
            OnBLEDevicesFound?.Invoke();
        }

        /// <summary>Connects the dongle to the device of the address ("AA-BB-CC-DD-EE-FF"); the transport is told the BLE link is up.</summary>
        public bool ConnectToBLEDevice(string bleaddress)
        {
            try
            {
                string[] octets = bleaddress.Split('-');
                if (octets.Length != 6)
                    return false;
                byte[] address = octets.Select(o => Convert.ToByte(o, 16)).ToArray();
                ADIBLEDongle dongle = BLEDongleSingleton.Instance.GetBLEDongle(false);
                uarttransferclass.is_BLE_connected = dongle.BLEConnect(address) == ADIBLEDongle.error_codes.SUCCESS;
                return uarttransferclass.is_BLE_connected;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in ConnectToBLEDevice: " + ex.Message);
                return false;
            }
        }
    }
}
