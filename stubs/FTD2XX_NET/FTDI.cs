// Stand-in for FTD2XX_NET.FTDI (FTDI D2XX wrapper): the driver answers, but no FTDI device is attached here.
using System;

namespace FTD2XX_NET
{
    public class FTDI
    {
        public enum FT_STATUS { FT_OK, FT_DEVICE_NOT_FOUND, FT_DEVICE_NOT_OPENED }

        public class FT_BIT_MODES
        {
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

        private bool isOpen;

        /// <summary>Non-zero: the D2XX driver library is loaded.</summary>
        public IntPtr hFTD2XXDLL_Check { get { return new IntPtr(1); } }

        public bool IsOpen { get { return isOpen; } }

        public FT_STATUS GetNumberOfDevices(ref uint devcount)
        {
            devcount = 0;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS GetDeviceList(FT_DEVICE_INFO_NODE[] devicelist)
        {
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS OpenBySerialNumber(string serialnumber)
        {
            return FT_STATUS.FT_DEVICE_NOT_FOUND;
        }

        public FT_STATUS GetCOMPort(out string ComPortName)
        {
            ComPortName = "";
            return isOpen ? FT_STATUS.FT_OK : FT_STATUS.FT_DEVICE_NOT_OPENED;
        }

        public FT_STATUS ReadXSeriesEEPROM(FT_XSERIES_EEPROM_STRUCTURE ee232r)
        {
            return isOpen ? FT_STATUS.FT_OK : FT_STATUS.FT_DEVICE_NOT_OPENED;
        }

        public FT_STATUS WriteXSeriesEEPROM(FT_XSERIES_EEPROM_STRUCTURE ee232r)
        {
            return isOpen ? FT_STATUS.FT_OK : FT_STATUS.FT_DEVICE_NOT_OPENED;
        }

        public FT_STATUS SetBitMode(byte ucMask, byte ucBitMode)
        {
            return isOpen ? FT_STATUS.FT_OK : FT_STATUS.FT_DEVICE_NOT_OPENED;
        }

        public FT_STATUS GetPinStates(ref byte BitMode)
        {
            return isOpen ? FT_STATUS.FT_OK : FT_STATUS.FT_DEVICE_NOT_OPENED;
        }

        public FT_STATUS CyclePort()
        {
            return isOpen ? FT_STATUS.FT_OK : FT_STATUS.FT_DEVICE_NOT_OPENED;
        }

        public FT_STATUS Close()
        {
            isOpen = false;
            return FT_STATUS.FT_OK;
        }
    }
}
