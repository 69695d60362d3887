/*
 * Holds the data for one device register and the bit fields it contains, with each object starting
 * from placeholder values. RegisterInfo carries the register's name, address, value, description,
 * category and display and read-only flags. Its reg_field array holds Reg_Field entries, and each
 * entry gives its own start bit and width.
 */
namespace CSharp
{
    public class RegisterInfo
    {
        public string reg_Name { get; set; }
        public uint reg_Address { get; set; }
        public uint reg_Value { get; set; }
        public string reg_Description { get; set; }
        public string reg_Category { get; set; }
        public bool reg_display { get; set; }
        public bool reg_IsReadOnly { get; set; }

        /// <summary>
        /// The constructor leaves this null, so a caller must assign the array before indexing it.
        /// </summary>
        public Reg_Field[] reg_field;
        public RegisterInfo()
        {
            reg_Name = "None";
            reg_Address = 0x00;
            reg_Value = 0x00;
            reg_Description = "None";
            reg_Category = "None";
            reg_display = false;
            // A new register starts read-only and not displayed until a caller changes these
            // flags.
            reg_IsReadOnly = true;
        }
    }

    public class Reg_Field
    {
        public string reg_nameField { get; set; }
        public string reg_descriptionField { get; set; }
        /// <summary>
        /// sbyte limits the start bit and the width to the range -128 to 127.
        /// </summary>
        public sbyte reg_startbitField { get; set; }
        public sbyte reg_widthField { get; set; }
        public bool reg_readonlyField { get; set; }
        public int bitsValue = 0;

        public Reg_Field()
        {
            reg_nameField = "None";
            reg_descriptionField = "None";
            reg_startbitField = 0;
            reg_widthField = 0;
            reg_readonlyField = false;
            bitsValue = 0;
        }
    }
}
