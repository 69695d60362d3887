// Stand-in for FTD2XX_NET.FTDI (FTDI D2XX wrapper): one simulated FT-X adapter when VSM_FTDI_DEVICE names it, else no device.
using System;

namespace FTD2XX_NET
{
    /// <summary>
    /// VSM_FTDI_DEVICE=serial:port (e.g. VSMFT001:/dev/ttyUSB1) attaches one adapter with that serial number and COM
    /// port. Its EEPROM (CBUS0 function) and CBUS pins are kept for the process, as the chip keeps them: a written
    /// EEPROM takes effect at CyclePort, and CBUS bit-bang works only while CBUS0 is in I/O mode (8). The pin
    /// levels also go to the file VSM_FTDI_PINS names (when set): the board stand-in reads its CBUS0 line there.
    /// </summary>
    public class FTDI
    {
        public enum FT_STATUS { FT_OK, FT_INVALID_HANDLE, FT_DEVICE_NOT_FOUND, FT_DEVICE_NOT_OPENED, FT_OTHER_ERROR }

        public class FT_BIT_MODES
        {
            public const byte FT_BIT_MODE_RESET = 0x00;
            public const byte FT_BIT_MODE_CBUS_BITBANG = 0x20;
        }

        public class FT_DEVICE_INFO_NODE
        {
            public string SerialNumber;
        }

        public class FT_XSERIES_EEPROM_STRUCTURE
        {
            public byte Cbus0;
        }

        private const byte CBUS_IOMODE = 0x08;
        private static readonly object state = new object();
        private static byte eepromCbus0;          // as programmed
        private static byte activeCbus0;          // as the chip runs (EEPROM read at the last cycle)
        private static byte pins;                 // CBUS bit-bang: high nibble directions, low nibble levels

        private bool isOpen;

        /// <summary>Non-zero: the D2XX driver library is loaded.</summary>
        public IntPtr hFTD2XXDLL_Check { get { return new IntPtr(1); } }

        public bool IsOpen { get { return isOpen; } }

        private static string[] Device()
        {
            string dev = Environment.GetEnvironmentVariable("VSM_FTDI_DEVICE");
            if (string.IsNullOrEmpty(dev) || dev.IndexOf(':') <= 0) return null;
            int i = dev.IndexOf(':');
            return new[] { dev.Substring(0, i), dev.Substring(i + 1) };
        }

        public FT_STATUS GetNumberOfDevices(ref uint devcount)
        {
            devcount = Device() == null ? 0u : 1u;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS GetDeviceList(FT_DEVICE_INFO_NODE[] devicelist)
        {
            string[] dev = Device();
            if (dev != null && devicelist.Length > 0)
                devicelist[0] = new FT_DEVICE_INFO_NODE { SerialNumber = dev[0] };
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS OpenBySerialNumber(string serialnumber)
        {
            string[] dev = Device();
            if (dev == null || dev[0] != serialnumber) return FT_STATUS.FT_DEVICE_NOT_FOUND;
            isOpen = true;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS GetCOMPort(out string ComPortName)
        {
            ComPortName = isOpen ? Device()[1] : "";
            return isOpen ? FT_STATUS.FT_OK : FT_STATUS.FT_INVALID_HANDLE;
        }

        public FT_STATUS ReadXSeriesEEPROM(FT_XSERIES_EEPROM_STRUCTURE ee232r)
        {
            if (!isOpen) return FT_STATUS.FT_INVALID_HANDLE;
            lock (state) ee232r.Cbus0 = eepromCbus0;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS WriteXSeriesEEPROM(FT_XSERIES_EEPROM_STRUCTURE ee232r)
        {
            if (!isOpen) return FT_STATUS.FT_INVALID_HANDLE;
            lock (state) eepromCbus0 = ee232r.Cbus0;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS SetBitMode(byte ucMask, byte ucBitMode)
        {
            if (!isOpen) return FT_STATUS.FT_INVALID_HANDLE;
            lock (state)
            {
                if (ucBitMode == FT_BIT_MODES.FT_BIT_MODE_CBUS_BITBANG)
                {
                    if (activeCbus0 != CBUS_IOMODE) return FT_STATUS.FT_OTHER_ERROR;
                    pins = ucMask;
                }
                else if (ucBitMode == FT_BIT_MODES.FT_BIT_MODE_RESET)
                    pins = 0;
                SavePins();
            }
            return FT_STATUS.FT_OK;
        }

        /// <summary>The CBUS levels: an output pin reads back the level driven, an input pin reads high (pulled up).</summary>
        public FT_STATUS GetPinStates(ref byte BitMode)
        {
            if (!isOpen) return FT_STATUS.FT_INVALID_HANDLE;
            lock (state) BitMode = Levels();
            return FT_STATUS.FT_OK;
        }

        private static byte Levels()
        {
            return (byte)((pins & (pins >> 4) & 0x0F) | (~(pins >> 4) & 0x0F));
        }

        private static void SavePins()
        {
            string path = Environment.GetEnvironmentVariable("VSM_FTDI_PINS");
            if (!string.IsNullOrEmpty(path))
                System.IO.File.WriteAllText(path, Levels().ToString("x2") + "\n");
        }

        public FT_STATUS CyclePort()
        {
            if (!isOpen) return FT_STATUS.FT_INVALID_HANDLE;
            lock (state)
            {
                activeCbus0 = eepromCbus0;
                pins = 0;
                SavePins();
            }
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS Close()
        {
            isOpen = false;
            return FT_STATUS.FT_OK;
        }
    }
}
