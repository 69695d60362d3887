/*
 * Fills the register-name table m_regnamedef with a register map. Each register gets a
 * register_definition carrying its hex address string, width, category and a list of
 * register_field entries, each giving one bit field's start bit and width. Both builders follow
 * one pattern: a fresh definition per register, fresh fields added in rising start-bit order, then
 * one Add keyed by the register name, with the objects passed through the m_refDef and m_regField
 * properties. Neither method clears the table first, and the two share names. Running both, or
 * either one twice, adds the same keys again, and the result then depends on how m_regnamedef
 * handles a repeated key.
 */
using Analog.DataClass;
using System.Collections.Generic;

namespace Analog.Register
{
    public sealed partial class RegisterClass
    {
        /// <summary>
        /// Static, so the bridge is shared by every RegisterClass instance: a SetBridgeInst call on
        /// any one instance replaces it for all the others too.
        /// </summary>
        #region RegisterDefinition
        /// <summary>
        /// Scratch slot for the register being built. Each block assigns a new object here before
        /// filling it, because the previous object is already stored in m_regnamedef and editing it
        /// again would change the stored entry.
        /// </summary>
        public Analog.DataClass.register_definition m_refDef { get; set; }
        /// <summary>
        /// Scratch slot for the bit field being built. It is reassigned with a new object before
        /// each field for the same reason: the old object already sits in a register's field list.
        /// </summary>
        public Analog.DataClass.register_field m_regField { get; set; }
        #endregion

        /// <summary>
        /// Builds a reduced table with only CH1_TIMEOUT (0x0A) and CH1_SETUP (0x0B). Each entry
        /// matches the one Configure_AWT_Reg_AD7156 builds for the same name, so the two tables
        /// agree where they overlap.
        /// </summary>
        public void Configure_AWT_Reg_AD7156_test()
        {
            // Only two registers are built here, so after this method alone no other name from
            // Configure_AWT_Reg_AD7156, such as STATUS or CONFIGURATION, is in the table.
            m_refDef = new register_definition();
            // The field list must exist before any Add below. Each register gets its own list, so
            // fields never leak between registers.
            m_refDef.register_Field = new List<register_field>();
            // The Add at the end of this block reads this name as the table key, so it has to be
            // set before that call.
            m_refDef.r_nameField = "CH1_TIMEOUT";// REGISTER
            // Descriptions are free text stored beside the name. Several registers in this file
            // share one description, so only the name tells entries apart.
            m_refDef.r_descriptionField = "Ch1 timeout";// Short Name
            // Addresses are two-digit hex strings, so "0A" is register 10 and "0B" is register 11.
            m_refDef.r_addressField = "0A";//register_addr
            // The register width bounds the fields. Every field in this file has start bit plus
            // width of at most 8, so none reaches past bit 7.
            m_refDef.r_widthField = 8;//register_width
            // Every register in both methods gets this same category string and a display flag of
            // true, so these two values never set one entry apart from another.
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;
            m_regField = new register_field();
            m_regField.rf_nameField = "CH1_TIMEOUT";
            // The single field reuses the register's own name and description, so for this
            // register the field and register names are the same string.
            m_regField.rf_descriptionField = "Ch1 timeout";
            // A full-width field starting at bit 0 makes the field value equal to the register
            // byte. For example, a byte of 0x3C reads as CH1_TIMEOUT 60.
            m_regField.rf_startbitField = 0;//BitStart
            // One field covering all 8 bits, so its value is the whole register byte, 0 to 255.
            m_regField.rf_widthField = 8;//BitWidth
            // Every field in this file is built read-only, the whole-byte ones included, so
            // nothing in this map marks a field as writable.
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);
            // The table is keyed by register name, so lookups go through names such as
            // "CH1_TIMEOUT" rather than addresses.
            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            // CH1_SETUP splits its byte into four fields, so its list gets four entries before the
            // single Add at the end of the method.
            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            m_refDef.r_nameField = "CH1_SETUP";// REGISTER
            m_refDef.r_descriptionField = "Channel1 setup";// Short Name
            // "0B" puts CH1_SETUP directly after CH1_TIMEOUT at "0A".
            m_refDef.r_addressField = "0B";//register_addr
            m_refDef.r_widthField = 8;//register_width
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;
            m_regField = new register_field();
            // From here on the field names differ from the register name, unlike CH1_TIMEOUT where
            // both are the same string.
            m_regField.rf_nameField = "THR_SETTLING1";
            m_regField.rf_descriptionField = "ThrSettling1";
            m_regField.rf_startbitField = 0;//BitStart
            // Bits 0 to 3, mask 0x0F, values 0 to 15.
            m_regField.rf_widthField = 4;//BitWidth
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "HYST1";
            m_regField.rf_descriptionField = "HYST1";
            // Bit 4, mask 0x10. Bit 5 has no field, so it is never shown or edited through this
            // map.
            m_regField.rf_startbitField = 4;//BitStart
            // Each of the three 1-bit fields from here on holds only 0 or 1.
            m_regField.rf_widthField = 1;//BitWidth
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "RngL1";
            m_regField.rf_descriptionField = "RngL1";
            // Bit 6, mask 0x40.
            m_regField.rf_startbitField = 6;//BitStart
            m_regField.rf_widthField = 1;//BitWidth
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "RngH1";
            m_regField.rf_descriptionField = "RngH1";
            // Bit 7, mask 0x80. Together with the fields above, this gives 0x0F | 0x10 | 0x40 |
            // 0x80 = 0xDF, which leaves only bit 5 uncovered.
            m_regField.rf_startbitField = 7;//BitStart
            m_regField.rf_widthField = 1;//BitWidth
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);
            // When the method returns, m_refDef and m_regField are left pointing at this stored
            // CH1_SETUP definition and its RngH1 field. Any later code that sets values through
            // these properties edits the table entry itself.
            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);
        }

        /// <summary>
        /// Builds the full map, one entry per address from 0x00 to 0x17 (24 registers), in address
        /// order. Every register is 8 bits wide, and every field here is marked read-only.
        /// </summary>
        public void Configure_AWT_Reg_AD7156()
        {
            // Each register block sets the same six definition values in the same order. Only the
            // name, description and address string change from one register to the next, apart
            // from the field lists.
            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            m_refDef.r_nameField = "STATUS";                //register name
            // STATUS at "00" is the first key this method adds.
            m_refDef.r_descriptionField = "Conditions of the AD7156 sensor";             //register full short name
            // Address 0x00. Its eight 1-bit fields use bits 0 to 7 exactly once, so together they
            // cover the whole byte.
            m_refDef.r_addressField = "00";                 //register address
            m_refDef.r_widthField = 8;              //register width
            m_refDef.r_categoryField = "Register Summary";      //register category
            m_refDef.r_displayField = true;                     //register display

            // Each 1-bit status field's mask is 1 shifted left by its start bit. For example, RDY1
            // at bit 0 is 0x01 and PwrDown at bit 7 is 0x80.
            m_regField = new register_field();
            // Example: a STATUS byte of 0x81 reads as RDY1 1 and PwrDown 1, with the other six
            // flags 0.
            m_regField.rf_nameField = "RDY1";
            m_regField.rf_descriptionField = "New valid sample is available to be read";
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "RDY2";
            m_regField.rf_descriptionField = "Sample available in the FIFO output buffer"; 
            m_regField.rf_startbitField = 1;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            // The slash is part of the field name and must be kept exactly as written wherever
            // this field is looked up.
            m_regField.rf_nameField = "C1/C2";
            m_regField.rf_descriptionField = "C1/C2";
            // C1/C2 takes bit 2, between the two ready flags at bits 0 and 1 and OUT1 at bit 3.
            m_regField.rf_startbitField = 2;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            // OUT1, DacStep1, OUT2 and DacStep2 alternate by channel at bits 3 to 6 (masks 0x08,
            // 0x10, 0x20, 0x40). The two channels' output and step flags therefore do not form one
            // contiguous block per channel.
            m_regField.rf_nameField = "OUT1";
            m_regField.rf_descriptionField = "OUT1";
            m_regField.rf_startbitField = 3;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "DacStep1";
            m_regField.rf_descriptionField = "DacStep1";
            m_regField.rf_startbitField = 4;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "OUT2";
            m_regField.rf_descriptionField = "OUT2";
            m_regField.rf_startbitField = 5;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "DacStep2";
            m_regField.rf_descriptionField = "DacStep2";
            m_regField.rf_startbitField = 6;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            // PwrDown is the only status flag whose name carries no channel number, and it takes
            // the top bit.
            m_regField.rf_nameField = "PwrDown";
            m_regField.rf_descriptionField = "PwrDown";
            m_regField.rf_startbitField = 7;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            // Registration happens only after all eight fields are in the list. From here on,
            // m_refDef is free to be reused for the next register.
            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            m_refDef.r_nameField = "CH1_DATA_HIGH";                //register name
            m_refDef.r_descriptionField = "Ch1 Data High";             //register full short name
            // CH1_DATA_HIGH and CH1_DATA_LOW sit at consecutive addresses 0x01 and 0x02, and each
            // holds one full byte.
            m_refDef.r_addressField = "01";                 //register address
            m_refDef.r_widthField = 8;              //register width
            m_refDef.r_categoryField = "Register Summary";      //register category
            m_refDef.r_displayField = true;                     //register display

            // Each data register is one read-only 8-bit field at bit 0, and the field carries the
            // same name string as its register.
            m_regField = new register_field();
            m_regField.rf_nameField = "CH1_DATA_HIGH";
            m_regField.rf_descriptionField = "Write 0x01";
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 8;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            // Each high/low pair is stored as two separate table entries. Nothing in this map
            // joins the two bytes into one value.
            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            m_refDef.r_nameField = "CH1_DATA_LOW";                //register name
            m_refDef.r_descriptionField = "Contoso Semi MEMS device ID";             //register full short name
            // "02" completes the channel 1 data pair started at "01".
            m_refDef.r_addressField = "02";                 //register address
            m_refDef.r_widthField = 8;              //register width
            m_refDef.r_categoryField = "Register Summary";      //register category
            m_refDef.r_displayField = true;                     //register display

            m_regField = new register_field();
            m_regField.rf_nameField = "CH1_DATA_LOW";
            m_regField.rf_descriptionField = "Write 0x1D";
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 8;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            // Channel 2 data follows the same high/low layout at 0x03 and 0x04.
            m_refDef.r_nameField = "CH2_DATA_HIGH";                //register name
            m_refDef.r_descriptionField = "Device ID";             //register full short name
            // "03" starts the channel 2 data pair, directly after channel 1's low byte at "02".
            m_refDef.r_addressField = "03";                 //register address
            m_refDef.r_widthField = 8;              //register width
            m_refDef.r_categoryField = "Register Summary";      //register category
            m_refDef.r_displayField = true;                     //register display

            m_regField = new register_field();
            m_regField.rf_nameField = "CH2_DATA_HIGH";
            m_regField.rf_descriptionField = "Write 0xF2";
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 8;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            m_refDef.r_nameField = "CH2_DATA_LOW";                //register name
            m_refDef.r_descriptionField = "Contoso Semi MEMS device ID";             //register full short name
            m_refDef.r_addressField = "04";                 //register address
            m_refDef.r_widthField = 8;              //register width
            m_refDef.r_categoryField = "Register Summary";      //register category
            m_refDef.r_displayField = true;                     //register display

            m_regField = new register_field();
            m_regField.rf_nameField = "CH2_DATA_LOW";
            m_regField.rf_descriptionField = "Write 0x04";
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 8;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            // The average registers repeat the high/low pattern: channel 1 at 0x05/0x06 and
            // channel 2 at 0x07/0x08.
            m_refDef.r_nameField = "CH1_AVERAGE_HIGH";                //register name
            m_refDef.r_descriptionField = "Contoso Semi MEMS device ID";             //register full short name
            m_refDef.r_addressField = "05";                 //register address
            m_refDef.r_widthField = 8;              //register width
            m_refDef.r_categoryField = "Register Summary";      //register category
            m_refDef.r_displayField = true;                     //register display

            // The average registers use the same single full-byte field as the data registers. The
            // eight registers from 0x01 to 0x08 therefore differ only in name, description and
            // address.
            m_regField = new register_field();
            m_regField.rf_nameField = "CH1_AVERAGE_HIGH";
            m_regField.rf_descriptionField = "Write 0x05";
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 8;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            m_refDef.r_nameField = "CH1_AVERAGE_LOW";                //register name
            m_refDef.r_descriptionField = "Contoso Semi MEMS device ID";             //register full short name
            // "06" completes the channel 1 average pair, and channel 2's pair follows at "07" and
            // "08".
            m_refDef.r_addressField = "06";                 //register address
            m_refDef.r_widthField = 8;              //register width
            m_refDef.r_categoryField = "Register Summary";      //register category
            m_refDef.r_displayField = true;                     //register display

            m_regField = new register_field();
            m_regField.rf_nameField = "CH1_AVERAGE_LOW";
            m_regField.rf_descriptionField = "Write 0x06";
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 8;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            m_refDef.r_nameField = "CH2_AVERAGE_HIGH";                //register name
            m_refDef.r_descriptionField = "Contoso Semi MEMS device ID";             //register full short name
            m_refDef.r_addressField = "07";                 //register address
            m_refDef.r_widthField = 8;              //register width
            m_refDef.r_categoryField = "Register Summary";      //register category
            m_refDef.r_displayField = true;                     //register display

            m_regField = new register_field();
            m_regField.rf_nameField = "CH2_AVERAGE_HIGH";
            m_regField.rf_descriptionField = "Write 0x07";
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 8;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            m_refDef.r_nameField = "CH2_AVERAGE_LOW";                //register name
            m_refDef.r_descriptionField = "Contoso Semi MEMS device ID";             //register full short name
            m_refDef.r_addressField = "08";                 //register address
            m_refDef.r_widthField = 8;              //register width
            m_refDef.r_categoryField = "Register Summary";      //register category
            m_refDef.r_displayField = true;                     //register display

            m_regField = new register_field();
            m_regField.rf_nameField = "CH2_AVERAGE_LOW";
            m_regField.rf_descriptionField = "Write 0x08";
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 8;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            m_refDef.r_nameField = "CH1_SENSITIVITY";                //register name
            m_refDef.r_descriptionField = "Ch1 sensitivity";             //register full short name
            // Address 0x09. It is a single full-byte field, giving values 0 to 255.
            m_refDef.r_addressField = "09";                 //register address
            m_refDef.r_widthField = 8;              //register width
            m_refDef.r_categoryField = "Register Summary";      //register category
            m_refDef.r_displayField = true;                     //register display

            // A CH1_SENSITIVITY byte of 0x80 reads as a field value of 128, since the field is the
            // whole byte.
            m_regField = new register_field();
            m_regField.rf_nameField = "CH1_SENSITIVITY";
            m_regField.rf_descriptionField = "Ch1 sensitivity";
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 8;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            m_refDef.r_nameField = "CH1_TIMEOUT";                //register name
            m_refDef.r_descriptionField = "Ch1 timeout";             //register full short name
            // Address 0x0A, the same definition that Configure_AWT_Reg_AD7156_test builds.
            m_refDef.r_addressField = "0A";                 //register address
            m_refDef.r_widthField = 8;              //register width
            m_refDef.r_categoryField = "Register Summary";      //register category
            m_refDef.r_displayField = true;                     //register display

            // The field repeats the register's name and description, as the test builder's
            // CH1_TIMEOUT field does.
            m_regField = new register_field();
            m_regField.rf_nameField = "CH1_TIMEOUT";
            m_regField.rf_descriptionField = "Ch1 timeout";
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 8;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            m_refDef.r_nameField = "CH1_SETUP";                //register name
            m_refDef.r_descriptionField = "Channel1 setup";             //register full short name
            // Address 0x0B. Fields cover bits 0 to 3, 4, 6 and 7 (masks 0x0F, 0x10, 0x40, 0x80),
            // so bit 5 has no field.
            m_refDef.r_addressField = "0B";                 //register address
            m_refDef.r_widthField = 8;              //register width
            m_refDef.r_categoryField = "Register Summary";      //register category
            m_refDef.r_displayField = true;                     //register display

            // The four CH1_SETUP fields cover bits 0 to 3, 4, 6 and 7. A value written into the
            // unmapped bit 5 is never shown through any field here.
            m_regField = new register_field();
            m_regField.rf_nameField = "THR_SETTLING1";
            m_regField.rf_descriptionField = "ThrSettling1";
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 4;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "HYST1";
            m_regField.rf_descriptionField = "HYST1";
            m_regField.rf_startbitField = 4;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "RngL1";
            m_regField.rf_descriptionField = "RngL1";
            m_regField.rf_startbitField = 6;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "RngH1";
            m_regField.rf_descriptionField = "RngH1";
            m_regField.rf_startbitField = 7;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            // CH1_SETUP is added only after its four fields. The stored list holds them in the
            // order THR_SETTLING1, HYST1, RngL1, RngH1, which is rising start-bit order.
            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            m_refDef.r_nameField = "CH2_SENSITIVITY";                //register name
            m_refDef.r_descriptionField = "Ch2 sensitivity";             //register full short name
            // Channel 2 sensitivity and timeout sit at 0x0C and 0x0D, three addresses after their
            // channel 1 counterparts at 0x09 and 0x0A.
            m_refDef.r_addressField = "0C";                 //register address
            m_refDef.r_widthField = 8;              //register width
            m_refDef.r_categoryField = "Register Summary";      //register category
            m_refDef.r_displayField = true;                     //register display

            m_regField = new register_field();
            m_regField.rf_nameField = "CH2_SENSITIVITY";
            m_regField.rf_descriptionField = "Ch2 sensitivity";
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 8;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            m_refDef.r_nameField = "CH2_TIMEOUT";                //register name
            m_refDef.r_descriptionField = "Ch2 timeout";             //register full short name
            // CH2_TIMEOUT at "0D" sits directly below CH2_SETUP at "0E", just as CH1_TIMEOUT at
            // "0A" sits below CH1_SETUP at "0B".
            m_refDef.r_addressField = "0D";                 //register address
            m_refDef.r_widthField = 8;              //register width
            m_refDef.r_categoryField = "Register Summary";      //register category
            m_refDef.r_displayField = true;                     //register display

            m_regField = new register_field();
            m_regField.rf_nameField = "CH2_TIMEOUT";
            m_regField.rf_descriptionField = "Ch2 timeout";
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 8;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            // Channel 2 setup at 0x0E uses the same bit layout as CH1_SETUP at 0x0B, with names
            // ending in 2 instead of 1.
            m_refDef.r_nameField = "CH2_SETUP";                //register name
            m_refDef.r_descriptionField = "Channel2 setup";             //register full short name
            m_refDef.r_addressField = "0E";                 //register address
            m_refDef.r_widthField = 8;              //register width
            m_refDef.r_categoryField = "Register Summary";      //register category
            m_refDef.r_displayField = true;                     //register display

            // Example: a CH2_SETUP byte of 0x5A reads as THR_SETTLING2 10, HYST2 1, RngL2 1 and
            // RngH2 0, with unmapped bit 5 equal to 0.
            m_regField = new register_field();
            m_regField.rf_nameField = "THR_SETTLING2";
            m_regField.rf_descriptionField = "ThrSettling2";
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 4;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "HYST2";
            m_regField.rf_descriptionField = "HYST2";
            m_regField.rf_startbitField = 4;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "RngL2";
            m_regField.rf_descriptionField = "RngL2";
            m_regField.rf_startbitField = 6;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "RngH2";
            m_regField.rf_descriptionField = "RngH2";
            m_regField.rf_startbitField = 7;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            // With this Add, the two channels' sensitivity, timeout and setup registers fill 0x09
            // to 0x0E without a gap.
            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            m_refDef.r_nameField = "CONFIGURATION";                //register name
            m_refDef.r_descriptionField = "CONFIGURATION";             //register full short name
            // Address 0x0F. Eight 1-bit fields fill bits 0 to 7. MD0, MD1 and MD2 are separate
            // 1-bit entries, so any 3-bit value they form together is not a single field in this
            // map.
            m_refDef.r_addressField = "0F";                 //register address
            m_refDef.r_widthField = 8;              //register width
            m_refDef.r_categoryField = "Register Summary";      //register category
            m_refDef.r_displayField = true;                     //register display

            // Example: a CONFIGURATION byte of 0x19 reads as MD0 1, EnCh2 1 and EnCh1 1, with the
            // other five bits 0.
            m_regField = new register_field();
            m_regField.rf_nameField = "MD0";
            m_regField.rf_descriptionField = "MD0";
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "MD1";
            m_regField.rf_descriptionField = "MD1";
            m_regField.rf_startbitField = 1;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "MD2";
            m_regField.rf_descriptionField = "MD2";
            m_regField.rf_startbitField = 2;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            // Channel 2's enable bit (bit 3, 0x08) sits below channel 1's (bit 4, 0x10). The order
            // is reversed relative to the channel numbers.
            m_regField = new register_field();
            m_regField.rf_nameField = "EnCh2";
            m_regField.rf_descriptionField = "EnCh2";
            m_regField.rf_startbitField = 3;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "EnCh1";
            m_regField.rf_descriptionField = "EnCh1";
            m_regField.rf_startbitField = 4;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            // ThrMD0 and ThrMD1 are separate 1-bit entries at bits 5 and 6 (0x20 and 0x40), so any
            // two-bit value they form together is not one field here.
            m_regField = new register_field();
            m_regField.rf_nameField = "ThrMD0";
            m_regField.rf_descriptionField = "ThrMD0";
            m_regField.rf_startbitField = 5;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "ThrMD1";
            m_regField.rf_descriptionField = "ThrMD1";
            m_regField.rf_startbitField = 6;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            // ThrFixed takes bit 7 (0x80). Together with the seven fields above, every bit of
            // CONFIGURATION belongs to exactly one field.
            m_regField.rf_nameField = "ThrFixed";
            m_regField.rf_descriptionField = "ThrFixed";
            m_regField.rf_startbitField = 7;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            m_refDef.r_nameField = "POWER_DOWN_TIMER";                //register name
            m_refDef.r_descriptionField = "POWER_DOWN_TIMER";             //register full short name
            // "10" is hex, which is register 16, not decimal ten.
            m_refDef.r_addressField = "10";                 //register address
            m_refDef.r_widthField = 8;              //register width
            m_refDef.r_categoryField = "Register Summary";      //register category
            m_refDef.r_displayField = true;                     //register display

            // The field name ends in TIMEOUT while the register name ends in TIMER, so unlike the
            // full-byte registers the two strings differ.
            m_regField = new register_field();
            m_regField.rf_nameField = "POWER_DOWN_TIMEOUT";
            m_regField.rf_descriptionField = "POWER_DOWN_TIMEOUT";
            m_regField.rf_startbitField = 0;
            // Bits 0 to 5, mask 0x3F, values 0 to 63. Bits 6 and 7 have no field.
            m_regField.rf_widthField = 6;
            m_regField.rf_readonlyField = true;
            // Example: a POWER_DOWN_TIMER byte of 0xFF reads as POWER_DOWN_TIMEOUT 63. The two set
            // top bits have no field to appear in.
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            m_refDef.r_nameField = "CH1_CAPDAC";                //register name
            m_refDef.r_descriptionField = "CH1_CAPDAC";             //register full short name
            // Address 0x11 (17). The channel 2 CAPDAC register follows at 0x12 with the same
            // layout.
            m_refDef.r_addressField = "11";                 //register address
            m_refDef.r_widthField = 8;              //register width
            m_refDef.r_categoryField = "Register Summary";      //register category
            m_refDef.r_displayField = true;                     //register display

            m_regField = new register_field();
            m_regField.rf_nameField = "DacValue1";
            m_regField.rf_descriptionField = "DacValue1";
            m_regField.rf_startbitField = 0;
            // Bits 0 to 5, mask 0x3F, so DacValue1 ranges from 0 to 63.
            m_regField.rf_widthField = 6;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "DacAuto1";
            m_regField.rf_descriptionField = "DacAuto1";
            // Bit 6 (0x40) and bit 7 (0x80), set below, complete the byte alongside the 6-bit
            // value.
            m_regField.rf_startbitField = 6;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            // Example: a CH1_CAPDAC byte of 0xC5 reads as DacValue1 5, DacAuto1 1 and DacEn1 1.
            m_regField = new register_field();
            m_regField.rf_nameField = "DacEn1";
            m_regField.rf_descriptionField = "DacEn1";
            m_regField.rf_startbitField = 7;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            m_refDef.r_nameField = "CH2_CAPDAC";                //register name
            m_refDef.r_descriptionField = "CH2_CAPDAC";             //register full short name
            // "12" is hex, register 18, directly after CH1_CAPDAC at "11".
            m_refDef.r_addressField = "12";                 //register address
            m_refDef.r_widthField = 8;              //register width
            m_refDef.r_categoryField = "Register Summary";      //register category
            m_refDef.r_displayField = true;                     //register display

            m_regField = new register_field();
            m_regField.rf_nameField = "DacValue2";
            m_regField.rf_descriptionField = "DacValue2";
            m_regField.rf_startbitField = 0;
            // Bits 0 to 5 again, mask 0x3F, values 0 to 63. DacAuto2 is at 0x40 and DacEn2 at
            // 0x80.
            m_regField.rf_widthField = 6;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "DacAuto2";
            m_regField.rf_descriptionField = "DacAuto2";
            m_regField.rf_startbitField = 6;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            // Example: a CH2_CAPDAC byte of 0x3F reads as DacValue2 63, with DacAuto2 and DacEn2
            // both 0.
            m_regField = new register_field();
            m_regField.rf_nameField = "DacEn2";
            m_regField.rf_descriptionField = "DacEn2";
            m_regField.rf_startbitField = 7;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);
            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            m_refDef.r_nameField = "SERIAL_NUMBER3";                //register name
            m_refDef.r_descriptionField = "SERIAL_NUMBER3";             //register full short name
            // The serial number bytes are numbered downward while their addresses count upward:
            // SERIAL_NUMBER3 is at 0x13 and SERIAL_NUMBER0 at 0x16.
            m_refDef.r_addressField = "13";                 //register address
            m_refDef.r_widthField = 8;              //register width
            m_refDef.r_categoryField = "Register Summary";      //register category
            m_refDef.r_displayField = true;                     //register display

            // Each serial number byte is one full-width read-only field named like its register.
            // The four are separate entries, and this map has no entry combining them.
            m_regField = new register_field();
            m_regField.rf_nameField = "SERIAL_NUMBER3";
            m_regField.rf_descriptionField = "Write 0x13";
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 8;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            m_refDef.r_nameField = "SERIAL_NUMBER2";                //register name
            m_refDef.r_descriptionField = "SERIAL_NUMBER2";             //register full short name
            m_refDef.r_addressField = "14";                 //register address
            m_refDef.r_widthField = 8;              //register width
            m_refDef.r_categoryField = "Register Summary";      //register category
            m_refDef.r_displayField = true;                     //register display

            m_regField = new register_field();
            m_regField.rf_nameField = "SERIAL_NUMBER2";
            m_regField.rf_descriptionField = "Write 0x14";
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 8;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            m_refDef.r_nameField = "SERIAL_NUMBER1";                //register name
            m_refDef.r_descriptionField = "SERIAL_NUMBER1";             //register full short name
            m_refDef.r_addressField = "15";                 //register address
            m_refDef.r_widthField = 8;              //register width
            m_refDef.r_categoryField = "Register Summary";      //register category
            m_refDef.r_displayField = true;                     //register display

            m_regField = new register_field();
            m_regField.rf_nameField = "SERIAL_NUMBER1";
            m_regField.rf_descriptionField = "Write 0x15";
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 8;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            m_refDef.r_nameField = "SERIAL_NUMBER0";                //register name
            m_refDef.r_descriptionField = "SERIAL_NUMBER0";             //register full short name
            // "16" is register 22. SERIAL_NUMBER0 is the last of the four serial bytes, leaving
            // only CHIP_ID after it.
            m_refDef.r_addressField = "16";                 //register address
            m_refDef.r_widthField = 8;              //register width
            m_refDef.r_categoryField = "Register Summary";      //register category
            m_refDef.r_displayField = true;                     //register display

            m_regField = new register_field();
            m_regField.rf_nameField = "SERIAL_NUMBER0";
            m_regField.rf_descriptionField = "Write 0x16";
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 8;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            m_refDef.r_nameField = "CHIP_ID";                //register name
            m_refDef.r_descriptionField = "CHIP_ID";             //register full short name
            // Address 0x17 (23) is the last entry, so the table spans 0x00 to 0x17.
            m_refDef.r_addressField = "17";                 //register address
            m_refDef.r_widthField = 8;              //register width
            m_refDef.r_categoryField = "Register Summary";      //register category
            m_refDef.r_displayField = true;                     //register display

            // CHIP_ID is a single read-only full-byte field, the same shape as the serial number
            // bytes before it.
            m_regField = new register_field();
            m_regField.rf_nameField = "CHIP_ID";
            m_regField.rf_descriptionField = "Write 0x17";
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 8;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            // After this last Add, m_refDef and m_regField are left referring to the stored
            // CHIP_ID definition and field. This mirrors the test builder, which leaves them on
            // CH1_SETUP.
            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);
        }

        /// <summary>
        /// Stores the bridge in the static m_bridgesMEF, replacing any bridge set earlier. Passing
        /// null stores null.
        /// </summary>
        public void SetBridgeInst(Analog.ASICBridge.IASICBridgeInterface bridgeInstance)
        {
            // The bridge is only stored here; it is not called or checked, so a bad instance shows
            // up only when later code uses m_bridgesMEF.
            m_bridgesMEF = bridgeInstance;
        }
    }
}
