using System.Collections.Generic;

namespace Analog.DataClass
{
    /// <summary>
    /// One register of a register map as RegisterClass builds it: name, description, address
    /// (hex string), width in bits, category, whether it is shown, and its bit fields.
    /// </summary>
    public class register_definition
    {
        public string r_nameField { get; set; }
        public string r_descriptionField { get; set; }
        public string r_addressField { get; set; }
        public sbyte r_widthField { get; set; }
        public string r_categoryField { get; set; }
        public bool r_displayField { get; set; }
        public List<register_field> register_Field { get; set; }
    }

    /// <summary>
    /// One bit field of a register: name, description, first bit, width in bits, read-only flag.
    /// </summary>
    public class register_field
    {
        public string rf_nameField { get; set; }
        public string rf_descriptionField { get; set; }
        public sbyte rf_startbitField { get; set; }
        public sbyte rf_widthField { get; set; }
        public bool rf_readonlyField { get; set; }
    }
}
