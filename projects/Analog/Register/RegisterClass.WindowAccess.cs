using System;
using System.Linq;
using System.Text;
using Analog.DataClass;

namespace Analog.Register
{
    /// <summary>
    /// The register access the configuration windows call: the short forms of the named reads and
    /// writes (they refresh the register grids, as the windows show what they read), name/address
    /// lookups, a refresh of one grid row, and the tooltip texts of a register.
    /// </summary>
    public sealed partial class RegisterClass
    {
        public int I2CGetRegisterValue(string regName)
        {
            return I2CGetRegisterValue(regName, true);
        }

        public int I2CGetRegisterFieldValue(string regName, string fieldName)
        {
            return I2CGetRegisterFieldValue(regName, fieldName, false);
        }

        public void I2CSetRegisterFieldValue(string regName, string fieldName, int fieldValue)
        {
            I2CSetRegisterFieldValue(regName, fieldName, fieldValue, true);
        }

        /// <summary>The address of a named register.</summary>
        public int RegNametoAddress(string regName)
        {
            return Convert.ToInt32(FindRegisterDefinition(regName).r_addressField, 16);
        }

        /// <summary>The name of the register at an address, or null when none is defined there.</summary>
        public string AddresstoRegName(ushort address)
        {
            register_definition definition = m_regnamedef.Values.FirstOrDefault(d => Convert.ToInt32(d.r_addressField, 16) == address);
            return definition == null ? null : definition.r_nameField;
        }

        /// <summary>Reads the register of a row of the register grid again from the device.</summary>
        public void DoBindingListRegisterRefresh(int index)
        {
            if (index < 0 || index >= m_regBindingList.Count)
                return;
            string name = m_regBindingList[index].Name;
            int end = name.IndexOf(" (", StringComparison.Ordinal);
            I2CGetRegisterValue(end < 0 ? name : name.Substring(0, end), true);
        }

        /// <summary>Reads every register of the register grid again from the device.</summary>
        public void DoBindingListRefresh()
        {
            for (int index = 0; index < m_regBindingList.Count; index++)
                DoBindingListRegisterRefresh(index);
        }

        /// <summary>
        /// The addresses of the defined registers that have a writable field, in address order:
        /// what a device configuration file holds.
        /// </summary>
        internal System.Collections.Generic.List<ushort> ConfigurableAddresses()
        {
            return m_regnamedef.Values
                .Where(d => d.register_Field == null || d.register_Field.Count == 0 || d.register_Field.Any(f => !f.rf_readonlyField))
                .Select(d => (ushort)Convert.ToInt32(d.r_addressField, 16))
                .Distinct()
                .OrderBy(a => a)
                .ToList();
        }

        public string GetRegisterDescription(string regName)
        {
            return FindRegisterDefinition(regName).r_descriptionField;
        }

        /// <summary>The fields of a register with their values in the grid's current value, one per line.</summary>
        public string GetParsedRegister(string regName)
        {
            register_definition definition = FindRegisterDefinition(regName);
            int value = m_regBindingList.GetValueInt32(regName);
            StringBuilder text = new StringBuilder();
            if (definition.register_Field != null)
            {
                foreach (register_field field in definition.register_Field.OrderByDescending(f => f.rf_startbitField))
                {
                    int fieldValue = (value >> field.rf_startbitField) & ((1 << field.rf_widthField) - 1);
                    text.AppendFormat("{0} [{1}:{2}] = 0x{3:X}", field.rf_nameField, field.rf_startbitField + field.rf_widthField - 1, field.rf_startbitField, fieldValue).AppendLine();
                }
            }
            return text.ToString();
        }
    }
}
