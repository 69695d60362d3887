using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Analog.NetworkTransferClass;
using Analog.Register;

namespace Analog.CfgSupport
{
    /// <summary>
    /// Device configuration (.dcfg) files: one register per line, "address value" in hexadecimal,
    /// '#' starts a comment (a first line such as "#ADPD" names the device). LoadDevCfg reads a file
    /// into m_configFile, ApplyDevCfg writes those registers through a RegisterClass, SaveDevCfg
    /// writes the registers of a RegisterClass back to a file.
    /// </summary>
    public class DevCfgClass
    {
        private static readonly DevCfgClass m_instance = new DevCfgClass();

        public static DevCfgClass Instance
        {
            get { return m_instance; }
        }

        /// <summary>Registers of the last 16-bit configuration loaded, in file order.</summary>
        public Dictionary<ushort, ushort> m_configFile = new Dictionary<ushort, ushort>();
        /// <summary>Registers of the last 32-bit (AD5940) configuration loaded.</summary>
        public Dictionary<uint, uint> m_configFile32bit = new Dictionary<uint, uint>();
        /// <summary>Addresses of the last configuration loaded, in file order.</summary>
        public List<ushort> m_toggleRegisters = new List<ushort>();
        /// <summary>Set by the main window from the state of the link to the board.</summary>
        public bool BridgeConnectionStatus;

        /// <summary>
        /// Splits a line into its address and value words, or returns false for an empty or
        /// comment line.
        /// </summary>
        private static bool ParseLine(string line, out string address, out string value)
        {
            address = value = null;
            int index = line.IndexOf('#');
            if (index != -1)
                line = line.Substring(0, index);
            string[] words = line.Replace('\t', ' ').Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length < 2)
                return false;
            address = words[0];
            value = words[1];
            return true;
        }

        private static bool IsHex(string word)
        {
            if (word.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                word = word.Substring(2);
            return word.Length > 0 && word.All(Uri.IsHexDigit);
        }

        /// <summary>
        /// True when the file exists, holds at least one register line and every line that is not
        /// empty or a comment is two hexadecimal words.
        /// </summary>
        public bool IsValidFile(string fileName)
        {
            try
            {
                if (!File.Exists(fileName))
                    return false;
                int registers = 0;
                foreach (string raw in File.ReadAllLines(fileName))
                {
                    string line = raw;
                    int index = line.IndexOf('#');
                    if (index != -1)
                        line = line.Substring(0, index);
                    if (line.Trim().Length == 0)
                        continue;
                    string address, value;
                    if (!ParseLine(line, out address, out value) || !IsHex(address) || !IsHex(value))
                        return false;
                    registers++;
                }
                return registers > 0;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in IsValidFile: " + ex.Message);
                return false;
            }
        }

        /// <summary>Reads a 16-bit configuration into m_configFile; false if the file cannot be read.</summary>
        public bool LoadDevCfg(string fileName)
        {
            try
            {
                Dictionary<ushort, ushort> config = new Dictionary<ushort, ushort>();
                List<ushort> order = new List<ushort>();
                foreach (string line in File.ReadAllLines(fileName))
                {
                    string address, value;
                    if (!ParseLine(line, out address, out value) || !IsHex(address) || !IsHex(value))
                        continue;
                    ushort addr = Convert.ToUInt16(address, 16);
                    ushort val = Convert.ToUInt16(value, 16);
                    if (!config.ContainsKey(addr))
                        order.Add(addr);
                    config[addr] = val;
                }
                if (config.Count == 0)
                    return false;
                m_configFile = config;
                m_toggleRegisters = order;
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in LoadDevCfg: " + ex.Message);
                return false;
            }
        }

        /// <summary>Reads a 32-bit (AD5940) configuration into m_configFile32bit.</summary>
        public bool LoadDevCfgAD5940(string fileName)
        {
            try
            {
                Dictionary<uint, uint> config = new Dictionary<uint, uint>();
                foreach (string line in File.ReadAllLines(fileName))
                {
                    string address, value;
                    if (!ParseLine(line, out address, out value) || !IsHex(address) || !IsHex(value))
                        continue;
                    config[Convert.ToUInt32(address, 16)] = Convert.ToUInt32(value, 16);
                }
                if (config.Count == 0)
                    return false;
                m_configFile32bit = config;
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in LoadDevCfgAD5940: " + ex.Message);
                return false;
            }
        }

        /// <summary>Writes the loaded 32-bit (AD5940) configuration to the device; false if a write fails.</summary>
        public bool UpdateEDA_DCFG()
        {
            M2M2UARTTransferClass transfer = M2M2UARTTransferClass.Instance;
            foreach (KeyValuePair<uint, uint> reg in m_configFile32bit)
            {
                if (!transfer.WriteRegiserADPD5940(reg.Key, reg.Value))
                    return false;
            }
            return true;
        }

        /// <summary>Writes the loaded configuration to the device, register by register in file order.</summary>
        public void ApplyDevCfg(RegisterClass rc)
        {
            foreach (ushort addr in m_toggleRegisters)
            {
                // Registers of an 8-bit address map (ADPD, ADXL) go by their one-byte address.
                if (addr <= 0xFF)
                    rc.I2CRawSetRegisterValue((byte)addr, m_configFile[addr]);
                else
                    rc.I2CRawSetRegisterValue(addr, m_configFile[addr]);
            }
        }

        /// <summary>Writes the loaded configuration to the device as the given application's registers (its ApplicationType).</summary>
        public void ApplyDevCfg(RegisterClass rc, M2M2CommandSerializer.APPLICATION_TYPE appType)
        {
            M2M2CommandSerializer.Instance.ApplicationType = appType;
            ApplyDevCfg(rc);
        }

        /// <summary>
        /// Saves the configurable registers of rc (every defined register with a writable field),
        /// each read from the device, as a configuration file.
        /// </summary>
        public bool SaveDevCfg(RegisterClass rc, string fileName)
        {
            try
            {
                using (StreamWriter writer = new StreamWriter(fileName))
                {
                    writer.WriteLine("# Device configuration saved " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    foreach (ushort addr in rc.ConfigurableAddresses())
                    {
                        ushort value = addr <= 0xFF ? rc.I2CRawGetRegisterValue((byte)addr) : rc.I2CRawGetRegisterValue(addr);
                        writer.WriteLine("{0:X4} {1:X4}", addr, value);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in SaveDevCfg: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Writes the loaded configuration to the head of a data file, so a capture records the
        /// register settings it was taken with.
        /// </summary>
        public bool SaveRegData(string fileName)
        {
            try
            {
                using (StreamWriter writer = new StreamWriter(fileName))
                {
                    foreach (ushort addr in m_toggleRegisters)
                        writer.WriteLine("{0:X4} {1:X4}", addr, m_configFile[addr]);
                }
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in SaveRegData: " + ex.Message);
                return false;
            }
        }
    }
}
