/*
 * Holds one process-wide ADIBLEDongle behind a lazily created singleton and opens a USB HID
 * connection to the dongle whose vendor ID is set in App.config. The first access to Instance
 * builds the container and connects. GetBLEDongle(true) repeats that setup and replaces the held
 * dongle, while false returns the current one.
 */
using System;
using System.Configuration;

namespace Analog.ASICBridge.UartBridge
{
    public interface ISingletonContainer
    {
        ADIBLEDongle GetBLEDongle(bool reinit);
    }

    public class BLEDongleSingleton : ISingletonContainer
    {
        /// <summary>
        /// Lazy&lt;T&gt; in its default mode runs the constructor once, even under concurrent first
        /// access.
        /// </summary>
        private static readonly Lazy<BLEDongleSingleton> instance = new Lazy<BLEDongleSingleton>(() => new BLEDongleSingleton());
        private ADIBLEDongle bledongle = null;

        private BLEDongleSingleton()
        {
            InitDongle();
        }

        private void InitDongle()
        {
            //Look for a specific dongle via its VID.
            var defaultVID = 0x0456;
            int dongleVID = defaultVID;

            //Get VID number from App.config file.
            string vendorID = ConfigurationManager.AppSettings["BLE_VID"];
            // BLE_VID is parsed as hex text, e.g. 0456 gives 0x456 (1110).
            dongleVID = Convert.ToInt32(vendorID, 16);

            //Connect to the dongle.
            bledongle = new ADIBLEDongle(5000);
            // A failed HIDConnect only prints a message; the dongle object stays assigned and is
            // still returned to callers.
            if ((int)bledongle.HIDConnect(dongleVID, 0) != 0)
            {
                Console.WriteLine("Error: Unable to connect do dongle via USB HID");
            }
        }

        public ADIBLEDongle GetBLEDongle(bool reinit)
        {
            if (reinit)
            {
                InitDongle();
            }

            return (bledongle);
        }

        public static BLEDongleSingleton Instance
        {
            get
            {
                return instance.Value;
            }
        }
    }

}
