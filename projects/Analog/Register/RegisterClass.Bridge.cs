using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Analog.ASICBridge;
using Analog.DataClass;

namespace Analog.Register
{
    /// <summary>
    /// The part of RegisterClass that joins the register maps (Configure_AWT_Reg_*) to the
    /// access code: the per-device instances, the bridge connect/disconnect the main window calls,
    /// and the lookups the access code uses.
    /// </summary>
    public sealed partial class RegisterClass
    {
        /// <summary>One register set per device; Instance is the ADPD's.</summary>
        private static readonly RegisterClass ADPDReg_instance = new RegisterClass();
        private static readonly RegisterClass ADXLReg_instance = new RegisterClass();
        private static readonly RegisterClass EDAReg_instance = new RegisterClass();
        private static readonly RegisterClass BIAReg_instance = new RegisterClass();
        private static readonly RegisterClass AD7156Reg_instance = new RegisterClass();
        private static readonly RegisterClass ADP5360_instance = new RegisterClass();
        private static readonly RegisterClass m_instance = ADPDReg_instance;

        /// <summary>
        /// Connects the bridge of that name (found by MEF among the DLLs of the program folder) and
        /// makes it the bridge every instance reads and writes through.
        /// </summary>
        public bool ConnectBridge(string bridgename)
        {
            bool status = BridgeMEFHandler.Instance.ConnectBridge(bridgename);
            m_bridgesMEF = status ? BridgeMEFHandler.Instance.ActiveBridge : null;
            return status;
        }

        /// <summary>Disconnects the active bridge; false when none is connected or it refuses.</summary>
        public bool DisconnectBridge()
        {
            bool status = BridgeMEFHandler.Instance.DisconnectBridge();
            if (status)
            {
                m_bridgesMEF = null;
            }
            return status;
        }

        /// <summary>
        /// Builds the register map of the device: its definitions by name, its fields by
        /// register and field name, and its registers by category (the view names) and all under "All".
        /// </summary>
        private bool GenerateRegisterSet(InitializeRegisters classtype)
        {
            switch (classtype)
            {
                case InitializeRegisters.ADPD:
                case InitializeRegisters.COOLIDGE4000:
                case InitializeRegisters.COOLIDGE4100:
                    Configure_AWT_Reg_ADPD();
                    break;
                case InitializeRegisters.ADXL:
                    Configure_AWT_Reg_ADXL();
                    break;
                case InitializeRegisters.EDA:
                case InitializeRegisters.EDAMEASUREMENTCONTROL:
                    Configure_AWT_Reg_EDA();
                    break;
                case InitializeRegisters.BIA:
                    Configure_AWT_Reg_BIA();
                    break;
                case InitializeRegisters.AD7156:
                    Configure_AWT_Reg_AD7156();
                    break;
                case InitializeRegisters.ADP5360:
                    Configure_AWT_Reg_ADP5360();
                    break;
                default:
                    return false;
            }
            foreach (register_definition definition in m_regnamedef.Values)
            {
                foreach (register_field field in definition.register_Field)
                {
                    m_regfielddef[GenerateFieldDicIndex(definition.r_nameField, field.rf_nameField)] = field;
                }
                List<string> names;
                if (!m_regcatmappings.TryGetValue(definition.r_categoryField, out names))
                {
                    names = new List<string>();
                    m_regcatmappings[definition.r_categoryField] = names;
                    m_listofViews.Add(definition.r_categoryField);
                }
                names.Add(definition.r_nameField);
                // "All" (the register list every view asks for) holds every register of the set.
                if (!m_regcatmappings.TryGetValue("All", out names))
                {
                    names = new List<string>();
                    m_regcatmappings["All"] = names;
                }
                names.Add(definition.r_nameField);
            }
            return true;
        }

        /// <summary>
        /// The register's value put together from its field rows (m_fieldBindingList, hex text),
        /// each field at its start bit and width (cache_start, cache_width).
        /// </summary>
        private int CompressFields(string regName)
        {
            int value = 0;
            for (int i = 0; i < m_fieldBindingList.Count && cache_start != null && i < cache_start.Length; i++)
            {
                int field = int.Parse(m_fieldBindingList[i].Value, NumberStyles.HexNumber);
                int mask = (1 << cache_width[i]) - 1;
                value |= (field & mask) << cache_start[i];
            }
            return value;
        }

        /// <summary>
        /// Writes the dump of the registers read (address to value) to logpath, one line per
        /// register of the set: name, address and value in hex (four digits, or two when
        /// wideValues is false).
        /// </summary>
        private void Dump_Register(string logpath, Dictionary<int, int> regDict, bool wideValues)
        {
            string valueFormat = wideValues ? "X4" : "X2";
            using (System.IO.StreamWriter writer = new System.IO.StreamWriter(logpath, false))
            {
                writer.WriteLine("Register,Address,Value");
                foreach (register_definition definition in m_regnamedef.Values)
                {
                    byte[] address = StringToByteArray(definition.r_addressField);
                    int key = 0;
                    foreach (byte b in address)
                    {
                        key = (key << 8) | b;
                    }
                    int value;
                    if (regDict.TryGetValue(key, out value))
                    {
                        writer.WriteLine(definition.r_nameField + ",0x" + key.ToString("X4") + ",0x" + value.ToString(valueFormat));
                    }
                }
            }
        }

        private static string GenerateFieldDicIndex(string regName, string fieldName)
        {
            return regName.ToUpper() + "." + fieldName.ToUpper();
        }

        private register_definition FindRegisterDefinition(string regName)
        {
            register_definition definition;
            if (m_regnamedef.TryGetValue(regName, out definition))
            {
                return definition;
            }
            return m_regnamedef.Values.First(d => string.Equals(d.r_nameField, regName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The value of a member (property or field) of a register or field definition.</summary>
        private static object GetRegisterField(Type type, object item, string name)
        {
            PropertyInfo property = type.GetProperty(name);
            if (property != null)
            {
                return property.GetValue(item, null);
            }
            return type.GetField(name).GetValue(item);
        }

        /// <summary>A hex address string ("0A", "012A") as its bytes, most significant first.</summary>
        private static byte[] StringToByteArray(string hex)
        {
            if (hex.Length % 2 == 1)
            {
                hex = "0" + hex;
            }
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = byte.Parse(hex.Substring(i * 2, 2), NumberStyles.HexNumber);
            }
            return bytes;
        }

        /// <summary>Hex format with two digits per byte of a register of that many bits.</summary>
        private static string FormatType(int width)
        {
            return "X" + Math.Max(2, (width + 3) / 4);
        }
    }

    /// <summary>The register sets Initialize can build.</summary>
    public enum InitializeRegisters
    {
        ADPD,
        ADXL,
        EDA,
        BIA,
        AD7156,
        ADP5360,
        COOLIDGE4000,
        COOLIDGE4100,
        EDAMEASUREMENTCONTROL
    }

    /// <summary>Byte order of the device's register values.</summary>
    public enum Endian
    {
        BIG,
        LITTLE
    }

    /// <summary>One row of a register or field grid: its name and its displayed value.</summary>
    public class RegSnapShot
    {
        public RegSnapShot(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }
        public string Value { get; set; }
        /// <summary>The value as a number (Value is its text in the row's display format).</summary>
        public int IntValue { get; set; }
    }

    /// <summary>
    /// The rows the register grids bind to. A row's name is "REGISTER (address)"; the
    /// register-name lookups match that name's register part.
    /// </summary>
    public class RegBindingList : BindingList<RegSnapShot>
    {
        public enum DisplayFormat
        {
            HEX,
            DEC
        }

        private static string RegisterPart(string name)
        {
            int end = name.IndexOf(" (", StringComparison.Ordinal);
            return end < 0 ? name : name.Substring(0, end);
        }

        private RegSnapShot Find(string regName)
        {
            return this.FirstOrDefault(r => string.Equals(RegisterPart(r.Name), regName, StringComparison.OrdinalIgnoreCase));
        }

        public bool IsAvailable(string regName)
        {
            return Find(regName) != null;
        }

        /// <summary>Shows the value of the register's row in hex (with format's digits) or decimal.</summary>
        public void SetValue(string regName, int value, int width, string format, DisplayFormat displayFormat)
        {
            RegSnapShot row = Find(regName);
            if (row == null)
            {
                return;
            }
            if (width < 32)
            {
                value &= (1 << width) - 1;
            }
            row.IntValue = value;
            row.Value = displayFormat == DisplayFormat.HEX ? value.ToString(format) : value.ToString();
            ResetItem(IndexOf(row));
        }

        /// <summary>The value of the register's row; 0 when the register has no row.</summary>
        public int GetValueInt32(string regName)
        {
            RegSnapShot row = Find(regName);
            return row == null ? 0 : row.IntValue;
        }

        public List<string> GetRegNames()
        {
            return this.Select(r => RegisterPart(r.Name)).ToList();
        }
    }
}
