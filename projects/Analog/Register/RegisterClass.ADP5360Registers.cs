/*
 * Builds the in-memory description of 55 eight-bit registers at consecutive addresses 0x00 through
 * 0x36, so other code can find a register by name and learn its address and bit fields. The method
 * walks the registers in address order. It creates each register in the shared field m_refDef and
 * each bit field in the shared field m_regField, appends the field to the register's list, and
 * then adds the register to m_regnamedef under its name. Nothing is returned; the result is the
 * state left in m_regnamedef, so this must run before any lookup by register name.
 */
using System.Collections.Generic;

using Analog.DataClass;
namespace Analog.Register
{
    public sealed partial class RegisterClass
    {

        /// <summary>
        /// Builds the register map: one register_definition per register, each holding its bit
        /// fields, added to m_regnamedef under its register name. Register names are the keys, so
        /// each must be unique within this method. Field names only need to be unique within their
        /// own register, because the same field name appears in more than one register.
        /// </summary>
        public void Configure_AWT_Reg_ADP5360()
        {
            // A new register_definition is created for every register. The one just added is held
            // by reference, so filling a reused instance would overwrite the stored register.
            m_refDef = new register_definition();
            // The field list has to exist before any field is added, because every
            // register_Field.Add below depends on it.
            m_refDef.register_Field = new List<register_field>();
            // This string is also the key passed to m_regnamedef.Add when the register is stored.
            // A lookup has to use exactly this uppercase, underscore-separated form; the
            // description on the next line is never used as a key.
            m_refDef.r_nameField = "MANUFACTURE_AND_MODEL_ID";
            // The description is free display text set next to the name. It may repeat the name,
            // as for the V_SOC registers, or spell it with spaces and mixed case, as here.
            m_refDef.r_descriptionField = "Manufacture and Model ID";
            // Addresses are two-digit hexadecimal strings without a prefix, such as "0A" or "2F",
            // not numbers.
            m_refDef.r_addressField = "00";
            // Every register here is 8 bits wide, so a field covers bits startbit through startbit
            // + width - 1, which should end at or below bit 7.
            m_refDef.r_widthField = 8;
            // All 55 registers get this same category string, so no register is set apart from the
            // others by category.
            m_refDef.r_categoryField = "Register Summary";
            // Every register in this method sets the display flag to true.
            m_refDef.r_displayField = true;


            // A new register_field is created for each field for the same reason: the list holds
            // the object itself, so reusing one would change a field that was already added.
            m_regField = new register_field();
            // In every register of this method, fields are added in rising start-bit order, so the
            // order of register_Field matches the bits from bit 0 upward. MODEL comes first
            // because it holds the low bits.
            m_regField.rf_nameField = "MODEL";
            m_regField.rf_descriptionField = "The 4-bit manufacturer identification bus.";
            // This field covers bits 0..3 (mask 0x0F). The next field starts at bit 4 and takes
            // the upper nibble (mask 0xF0).
            m_regField.rf_startbitField = 0;
            // A start of 0 and a width of 4 give the mask (1 << 4) - 1 = 0x0F. For a raw register
            // value of 0x35, MODEL reads as 0x35 & 0x0F = 0x5.
            m_regField.rf_widthField = 4;
            // This field is marked read-only, so the tool shows it but does not let the user edit
            // it.
            m_regField.rf_readonlyField = true;
            // Add appends to the end of the list, so list order is just the order of these blocks.
            // Moving a field block changes where the field appears in the list, not which bits it
            // covers.
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "MANUF";
            m_regField.rf_descriptionField = "The 4-bit model identification bus.";
            // Continuing the example above, the same raw value 0x35 gives MANUF = (0x35 >> 4) &
            // 0x0F = 0x3. MODEL and MANUF together cover all eight bits, so every bit of register
            // 0x00 belongs to a field.
            m_regField.rf_startbitField = 4;
            m_regField.rf_widthField = 4;
            // Both identification fields of register 0x00 are read-only, and so is REV in register
            // 0x01.
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            // The register is stored only after all its fields are added. Adding fields to
            // m_refDef after this line would still change the stored register, because it is the
            // same object.
            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            // From here on, m_refDef refers to a new, empty register. The register just stored can
            // no longer be reached through m_refDef, only through m_regnamedef under its name.
            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            // A new name for the new key. Reusing a name that was already added would try to store
            // a second register under the same key.
            m_refDef.r_nameField = "SILICON_REVISION";
            m_refDef.r_descriptionField = "Silicon Revision";
            // Addresses in this method run without gaps from 00 to 36 in hex, one register each,
            // in block order. All 55 addresses in that range are taken, so a new register would
            // need an address outside it.
            m_refDef.r_addressField = "01";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            m_regField.rf_nameField = "REV";
            m_regField.rf_descriptionField = "The 4-bit silicon revision identification bus.";
            // Same position as MODEL in register 0x00: start 0, width 4, mask 0x0F. A raw 0x41
            // reads as REV = 0x1.
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 4;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            // This register defines only bits 0..3. Bits 4..7 have no field.
            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            // Register 0x02 holds three writable fields that together use seven of its eight bits.
            m_refDef.r_nameField = "CHARGER_VBUS_ILIM";
            m_refDef.r_descriptionField = "Charger_VBUS_ILIM";
            m_refDef.r_addressField = "02";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            // Three bits give eight codes, 0 through 7. Only the position of the code is recorded
            // here; this method holds no table from codes to currents.
            m_regField.rf_nameField = "ILIM";
            m_regField.rf_descriptionField = "VBUS pin input current-limit programming bus. The current into the VBUS pin can be limited to few programmed values.";
            // Bits 0..2 (mask 0x07). Bit 4 has no field, so VSYSTEM at bit 3 and VADPICHG at bits
            // 5..7 (mask 0xE0) are not contiguous.
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 3;
            // Writable. Only values 0..7 fit in three bits; a value of 8 would need a fourth bit,
            // and bit 3 belongs to VSYSTEM.
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "VSYSTEM";
            m_regField.rf_descriptionField = "VSYS voltage programming.";
            // A one-bit field at bit 3, mask 0x08. The field value 1 matches the raw byte 0x08
            // when the other fields are 0.
            m_regField.rf_startbitField = 3;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "VADPICHG";
            m_regField.rf_descriptionField = "Adaptive current-limit to VBUS voltage threshold programming.The current to the VBUS voltage threshold can be limited to a few programmed values.";
            // Bits 5..7, mask 0xE0. For example, the field value 3 sits in the register as 3 << 5
            // = 0x60.
            m_regField.rf_startbitField = 5;
            m_regField.rf_widthField = 3;
            m_regField.rf_readonlyField = false;
            // With all three fields at their highest values (ILIM = 7, VSYSTEM = 1, VADPICHG = 7),
            // the raw byte is 0x07 | 0x08 | 0xE0 = 0xEF. Bit 4 stays 0 because no field covers it.
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            // Register 0x03 has two writable fields, ITRK_DEAD in bits 0..1 and VTRM in bits 2..6,
            // which meet without a gap.
            m_refDef.r_nameField = "CHARGER_TERMINATION_SETTING";
            m_refDef.r_descriptionField = "Charger_Termination_Setting";
            m_refDef.r_addressField = "03";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            m_regField.rf_nameField = "ITRK_DEAD";
            m_regField.rf_descriptionField = "Trickle and weak charge current programming bus. The values of the trickle and weak charge currents can be programmed to a few fixed values.";
            m_regField.rf_startbitField = 0;
            // A width of 2 gives mask 0x03 and four codes, 0 through 3.
            m_regField.rf_widthField = 2;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "VTRM";
            m_regField.rf_descriptionField = "Termination voltage programming bus. The values of the float voltage can be programmed to a few fixed values.";
            // Bits 2..6 (mask 0x7C). Bit 7 of this register has no field.
            m_regField.rf_startbitField = 2;
            // Five bits give 32 codes, 0..31. The highest code, 31, sits in the register as 31 <<
            // 2 = 0x7C, which is this field's whole mask.
            m_regField.rf_widthField = 5;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);


            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            // Register 0x04 is split between two writable fields, ICHG in bits 0..4 and IEND in
            // bits 5..7, which together use all eight bits.
            m_refDef.r_nameField = "CHARGER_CURRENT_SETTING";
            m_refDef.r_descriptionField = "Charger_Current_Setting";
            m_refDef.r_addressField = "04";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            m_regField.rf_nameField = "ICHG";
            m_regField.rf_descriptionField = "Fast charge current programming bus. The values of the constant current charge can be programmed to a few fixed values.";
            m_regField.rf_startbitField = 0;
            // A width of 5 gives mask 0x1F and 32 codes, 0..31, the same count as VTRM in register
            // 0x03.
            m_regField.rf_widthField = 5;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "IEND";
            m_regField.rf_descriptionField = "Termination current programming bus. The values of the termination current can be programmed to a few fixed values.";
            // For a raw value of 0x6B, ICHG = 0x6B & 0x1F = 11 and IEND = 0x6B >> 5 = 3. No mask
            // is needed after the shift, because IEND ends at bit 7.
            m_regField.rf_startbitField = 5;
            m_regField.rf_widthField = 3;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            m_refDef.r_nameField = "CHARGER_VOLTAGE_THRESHOLD";
            m_refDef.r_descriptionField = "Charger_Voltage_Threshold ";
            m_refDef.r_addressField = "05";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            // Four writable fields cover register 0x05 fully: VWEAK in bits 0..2, VTRK_DEAD in
            // 3..4, VRCH in 5..6 and DIS_RCH in 7. The widths add up to 3 + 2 + 2 + 1 = 8.
            m_regField.rf_nameField = "VWEAK";
            m_regField.rf_descriptionField = "Weak battery voltage rising threshold. The values of the battery voltage can be programmed to a few fixed values.";
            // Bits 0..2, mask 0x07, eight codes 0..7.
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 3;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "VTRK_DEAD";
            m_regField.rf_descriptionField = "Trickle to fast charge dead battery voltage programming bus. The values of the trickle to fast charge threshold can be programmed to a few fixed values.";
            // Bits 3..4, mask 0x18. The field value 2 sits in the register as 2 << 3 = 0x10.
            m_regField.rf_startbitField = 3;
            m_regField.rf_widthField = 2;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "VRCH";
            m_regField.rf_descriptionField = "Recharge voltage programming bus. The values of the recharge threshold can be programmed to a few fixed values.";
            // Bits 5..6 (mask 0x60). DIS_RCH takes the remaining bit 7.
            m_regField.rf_startbitField = 5;
            m_regField.rf_widthField = 2;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "DIS_RCH";
            m_regField.rf_descriptionField = "Recharge function disable.";
            // Bit 7, mask 0x80. A raw 0x80 gives DIS_RCH = 1, with VWEAK, VTRK_DEAD and VRCH all
            // 0.
            m_regField.rf_startbitField = 7;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            // Register 0x06 uses only its low nibble, for three writable fields.
            m_refDef.r_nameField = "CHARGER_TIMER_SETTING";
            m_refDef.r_descriptionField = "Charger_Timer_Setting";
            m_refDef.r_addressField = "06";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            // CHG_TMR_PERIOD takes bits 0..1 (mask 0x03), so it has four codes.
            m_regField.rf_nameField = "CHG_TMR_PERIOD";
            m_regField.rf_descriptionField = "Trickle charge timer and fast charge timer period.";
            // Only bits 0..3 are defined in this register. Bits 4..7 have no field.
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 2;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "EN_CHG_TIMER";
            m_regField.rf_descriptionField = "When high, the trickle charge timer and the fast charge timer are enabled. When low, the trickle charge timer and the fast charge timer are disabled.";
            // EN_CHG_TIMER is bit 2 and EN_TEND is bit 3. A raw value of 0x0D (binary 1101) reads
            // as CHG_TMR_PERIOD = 1, EN_CHG_TIMER = 1 and EN_TEND = 1.
            m_regField.rf_startbitField = 2;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "EN_TEND";
            m_regField.rf_descriptionField = "When low, this bit disables the charge complete timer, and a 32 ms deglitch timer remains on this function.";
            m_regField.rf_startbitField = 3;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);
            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);
            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            // Register 0x07 holds seven one-bit writable enables. Each has width 1, so its mask is
            // 1 << startbit; for example, 1 << 4 = 0x10 for OFF_ISOFET.
            m_refDef.r_nameField = "CHARGER_FUNCTION_SETTING";
            m_refDef.r_descriptionField = "Charger_Function_Setting";
            m_refDef.r_addressField = "07";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            m_regField.rf_nameField = "EN_CHG";
            // Its description says charging needs this bit and EN_LDO, at bit 3 of this same
            // register, both high. Setting only those two gives the raw byte 0x01 | 0x08 = 0x09.
            m_regField.rf_descriptionField = "When low, charging is disabled. When high and EN_LDO = high, charging is enabled.";
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "EN_ADPICHG";
            m_regField.rf_descriptionField = "When high, the VBUS adaptive current limit function is enabled during charging.When low, the VBUS adaptive current limit function is disabled during charging.";
            // Bit 1, mask 0x02. This is the switch for the adaptive limit whose threshold is
            // VADPICHG in register 0x02 and whose active state is ADPICHG in register 0x08.
            m_regField.rf_startbitField = 1;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "EN_EOC";
            m_regField.rf_descriptionField = "When high, end of charge is allowed.";
            // Bit 2, mask 0x04.
            m_regField.rf_startbitField = 2;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "EN_LDO";
            m_regField.rf_descriptionField = "When low, the charge LDO is disabled. When high, the charge LDO is enabled.";
            // Bit 3, mask 0x08, the partner bit named in the EN_CHG description.
            m_regField.rf_startbitField = 3;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "OFF_ISOFET";
            m_regField.rf_descriptionField = "When high, the ISOFET is forced to turn off, and the VSYS is shut down only when the battery is present.";
            // Bit 4, mask 0x10.
            m_regField.rf_startbitField = 4;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "ILIM_JEITA_COOL";
            m_regField.rf_descriptionField = "Select battery charging current when in temperature cool mode.";
            // Bit 5 has no field, so ILIM_JEITA_COOL starts at bit 6.
            m_regField.rf_startbitField = 6;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "EN_JEITA";
            m_regField.rf_descriptionField = "When low, this bit disables the JEITA Li-Ion temperature battery charging specification.";
            // Bit 7, mask 0x80. The seven fields of this register sit on bits 0, 1, 2, 3, 4, 6 and
            // 7, so the register uses seven of its eight bits.
            m_regField.rf_startbitField = 7;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);
            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);
            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            // Register 0x08 reports status, and all four of its fields are read-only.
            m_refDef.r_nameField = "CHARGER_STATUS1";
            m_refDef.r_descriptionField = "Charger_Status1";
            m_refDef.r_addressField = "08";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            m_regField.rf_nameField = "CHARGER_STATUS";
            m_regField.rf_descriptionField = "Charger status bus. The following values are indications for the charger status.";
            // Bits 0..2 are read-only. Bits 3..4 have no field, and single-bit flags follow at
            // bits 5..7.
            m_regField.rf_startbitField = 0;
            // A width of 3 gives mask 0x07 and codes 0..7. The meaning of each code is not listed
            // in this method.
            m_regField.rf_widthField = 3;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "VBUS_ILIM";
            m_regField.rf_descriptionField = "When high, this bit indicates that the current into the VBUS pin is limited by the high voltage blocking FET, and that the charger is not running at the full programmed CHG current.";
            // VBUS_ILIM, ADPICHG and VBUS_OV are single flags at bits 5, 6 and 7, with masks 0x20,
            // 0x40 and 0x80. A raw 0xC2 reads as CHARGER_STATUS = 2, VBUS_ILIM = 0, ADPICHG = 1
            // and VBUS_OV = 1.
            m_regField.rf_startbitField = 5;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "ADPICHG";
            m_regField.rf_descriptionField = "When high, this bit indicates that the adaptive charge current is active.";
            m_regField.rf_startbitField = 6;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "VBUS_OV";
            m_regField.rf_descriptionField = "When high, this bit indicates that the VBUS voltage is over the threshold of VBUS_OK voltage.";
            m_regField.rf_startbitField = 7;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);
            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);
            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            // Register 0x09 is another read-only status register. Unlike 0x08, its four fields
            // cover all eight bits: 3 + 1 + 1 + 3.
            m_refDef.r_nameField = "CHARGER_STATUS2";
            m_refDef.r_descriptionField = "Charger_Status2";
            m_refDef.r_addressField = "09";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            m_regField.rf_nameField = "BAT_CHG_STATUS";
            m_regField.rf_descriptionField = "Battery status bus. Battery status is indicated by a few fixed values.";
            // Bits 0..2, mask 0x07.
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 3;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "BAT_UV_STATUS";
            m_regField.rf_descriptionField = "Battery under voltage status.";
            // For a raw 0xA5 (binary 1010 0101), the fields read BAT_CHG_STATUS = 5, BAT_UV_STATUS
            // = 0, BAT_OV_STATUS = 0 and THR_STATUS = 0xA5 >> 5 = 5.
            m_regField.rf_startbitField = 3;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "BAT_OV_STATUS";
            m_regField.rf_descriptionField = "Battery over voltage status.";
            // Bit 4, mask 0x10. This bit and BAT_UV_STATUS at bit 3 are the only single-bit fields
            // in this register.
            m_regField.rf_startbitField = 4;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "THR_STATUS";
            m_regField.rf_descriptionField = "THR pin status. The following values are indications for the THR pin NTC resistor value.";
            // Bits 5..7 (mask 0xE0), a 3-bit read-only status value.
            m_regField.rf_startbitField = 5;
            m_regField.rf_widthField = 3;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);
            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);
            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            // Register 0x0A holds two writable fields at opposite ends of the byte: EN_THR at bit
            // 0 and ITHR at bits 6..7.
            m_refDef.r_nameField = "BATTERY_THERMISTOR_CONTROL";
            m_refDef.r_descriptionField = "Battery_Thermistor_Control";
            m_refDef.r_addressField = "0A";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            m_regField.rf_nameField = "EN_THR";
            m_regField.rf_descriptionField = "When high, the ITHR current source is enabled even when the voltage at the VBUS pin is lower than VBUS_OK Voltage.";
            // Bit 0, mask 0x01.
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "ITHR";
            m_regField.rf_descriptionField = "Select battery thermistor NTC resistance. The following values are the program values for the battery thermistor NTC resistance.";
            // Bits 1..5 have no field. ITHR takes bits 6..7 (mask 0xC0).
            m_regField.rf_startbitField = 6;
            // For a raw 0x81 (binary 1000 0001), EN_THR = 1 and ITHR = 0x81 >> 6 = 2.
            m_regField.rf_widthField = 2;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            // Registers 0x0B through 0x0E each hold one writable threshold that fills the whole
            // byte. They differ only in name, description and address, and their field names
            // differ from their register names.
            m_refDef.r_nameField = "THERMISTOR_60C_THRESHOLD";
            m_refDef.r_descriptionField = "Thermistor_60C Threshold";
            m_refDef.r_addressField = "0B";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            m_regField.rf_nameField = "TEMP_HIGH_60";
            m_regField.rf_descriptionField = "Thermistor voltage threshold for 60°C.";
            m_regField.rf_startbitField = 0;
            // A full-width field: bits 0..7 hold the whole register value.
            m_regField.rf_widthField = 8;
            // Writable, so all 256 values, 0..255, can be entered. No narrower range is recorded
            // for these thresholds.
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            // The second threshold register, at 0x0C, directly after 0x0B.
            m_refDef.r_nameField = "THERMISTOR_45C_THRESHOLD";
            m_refDef.r_descriptionField = "Thermistor_45C Threshold";
            m_refDef.r_addressField = "0C";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            // Same layout as TEMP_HIGH_60 at 0x0B: start 0, width 8, writable. The field value is
            // the raw byte itself.
            m_regField.rf_nameField = "TEMP_HIGH_45";
            m_regField.rf_descriptionField = "Thermistor voltage threshold for 45°C.";
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 8;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);


            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            m_refDef.r_nameField = "THERMISTOR_10C_THRESHOLD";
            m_refDef.r_descriptionField = "Thermistor_10C Threshold";
            // 0x0D follows 0x0C. The two low-temperature thresholds use the TEMP_LOW prefix, where
            // the two before them use TEMP_HIGH.
            m_refDef.r_addressField = "0D";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            m_regField.rf_nameField = "TEMP_LOW_10";
            m_regField.rf_descriptionField = "Thermistor voltage threshold for 10°C.";
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 8;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            m_refDef.r_nameField = "THERMISTOR_0C_THRESHOLD";
            m_refDef.r_descriptionField = "Thermistor_0C Threshold";
            m_refDef.r_addressField = "0E";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            // The last of the four thresholds. As with the others, the raw byte and the field
            // value are the same number.
            m_regField.rf_nameField = "TEMP_LOW_0";
            m_regField.rf_descriptionField = "Thermistor voltage threshold for 0°C.";
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 8;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            // Registers 0x0F and 0x10 hold a read-only measurement, not a setting.
            m_refDef.r_nameField = "THR_VOLTAGE_LOW";
            m_refDef.r_descriptionField = "THR_Voltage Low";
            m_refDef.r_addressField = "0F";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            // The thermistor node voltage is split across two registers: 8 bits here and 4 bits in
            // THR_VOLTAGE_HIGH. Together they form 12 bits, a range of 0..4095.
            m_regField = new register_field();
            m_regField.rf_nameField = "THR_V_Low";
            m_regField.rf_descriptionField = "8-bit thermistor node voltage low (mV).";
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 8;
            // Read-only, like its high half at 0x10, so neither part of the measurement can be
            // edited.
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            // The address 10 is hexadecimal, 0x10, the seventeenth register in the map.
            m_refDef.r_nameField = "THR_VOLTAGE_HIGH";
            m_refDef.r_descriptionField = "THR_Voltage High";
            m_refDef.r_addressField = "10";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            // THR_V_Low holds the low 8 bits, so the 12-bit value is (THR_V_High << 8) |
            // THR_V_Low. For example, 0x3 and 0x2C give 0x32C = 812.
            m_regField.rf_nameField = "THR_V_High";
            m_regField.rf_descriptionField = "4-bit thermistor node voltage high (mV).";
            m_regField.rf_startbitField = 0;
            // Only the low 4 bits of this register hold the upper part of the 12-bit thermistor
            // voltage. Bits 4..7 have no field.
            m_regField.rf_widthField = 4;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            // Register 0x11 holds five one-bit writable controls in bits 0..4.
            m_refDef.r_nameField = "BATTERY_PROTECTION_CONTROL";
            m_refDef.r_descriptionField = "Battery Protection Control";
            m_refDef.r_addressField = "11";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            // Bit 0, mask 0x01. This is the main switch for the protection settings kept in
            // registers 0x12 through 0x15.
            m_regField.rf_nameField = "EN_BATPRO";
            m_regField.rf_descriptionField = "When low, the battery protection function is disabled. When high, the battery protection function is enabled.";
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            // Bit 1, mask 0x02.
            m_regField.rf_nameField = "EN_CHGLB";
            m_regField.rf_descriptionField = "When low, the battery charge is not allowed with battery UV protection. When high, the battery charge is allowed with battery UV protection.";
            m_regField.rf_startbitField = 1;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            // OC_CHG_HICCUP at bit 2 (mask 0x04) and OC_DIS_HICCUP at bit 3 (mask 0x08) select the
            // protection mode for charge and for discharge. Both are single bits, so each choice
            // is between two modes.
            m_regField.rf_nameField = "OC_CHG_HICCUP";
            m_regField.rf_descriptionField = "Battery charge over current protection mode selection.";
            m_regField.rf_startbitField = 2;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "OC_DIS_HICCUP";
            m_regField.rf_descriptionField = "Battery discharge over current protection mode selection.";
            m_regField.rf_startbitField = 3;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "ISOFET_OVCHG";
            m_regField.rf_descriptionField = "When low, the ISOFET turns on when the battery charges over voltage protection.When high, the ISOFET turns off when the battery charges over voltage protection.";
            // With all five controls at 1, the raw byte is 0x1F and bits 5..7 stay 0.
            m_regField.rf_startbitField = 4;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            // Bits 5..7 of this register have no field.
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            // Three writable fields cover register 0x12 fully: DGT_UV_DISCH in bits 0..1,
            // HYS_UV_DISCH in 2..3 and UV_DISCH in 4..7.
            m_refDef.r_nameField = "BATTERY_PROTECTION_UV_SETTING";
            m_refDef.r_descriptionField = "Battery Protection UV Setting";
            m_refDef.r_addressField = "12";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            m_regField.rf_nameField = "DGT_UV_DISCH";
            m_regField.rf_descriptionField = "Battery undervoltage protection deglitch time. The values of the battery undervoltage protection deglitch time can be programmed to a few fixed values.";
            // Bits 0..1, mask 0x03, four codes.
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 2;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "HYS_UV_DISCH";
            m_regField.rf_descriptionField = "Battery undervoltage protection for over discharge hysteresis. The values of the battery undervoltage protection can be programmed to a few fixed values.";
            // Bits 2..3, mask 0x0C. The field value 3 sits in the register as 3 << 2 = 0x0C.
            m_regField.rf_startbitField = 2;
            m_regField.rf_widthField = 2;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "UV_DISCH";
            m_regField.rf_descriptionField = "Battery undervoltage protection threshold. The values of the battery undervoltage protection threshold can be programmed to a few fixed values.";
            // For a raw 0xB6 (binary 1011 0110), DGT_UV_DISCH = 2, HYS_UV_DISCH = 1 and UV_DISCH =
            // 0xB6 >> 4 = 11.
            m_regField.rf_startbitField = 4;
            m_regField.rf_widthField = 4;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);


            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            // Register 0x13 uses bits 1..3 and 5..7 for two writable 3-bit fields. Bits 0 and 4
            // have no field.
            m_refDef.r_nameField = "BATTERY_PROTECTION_OC_SETTING";
            m_refDef.r_descriptionField = "Battery Protection OC Setting";
            m_refDef.r_addressField = "13";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            m_regField.rf_nameField = "DGT_OC_DISCH";
            m_regField.rf_descriptionField = "Battery discharge over current protection deglitch time setting. The values of the battery discharge over current protection can be programmed to a few fixed values.";
            // Bit 0 has no field. This field covers bits 1..3 (mask 0x0E).
            m_regField.rf_startbitField = 1;
            m_regField.rf_widthField = 3;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "OC_DISCH";
            m_regField.rf_descriptionField = "Battery over current protection for over discharger threshold. The values of the battery over current protection can be programmed to a few fixed values.";
            // Bits 5..7, mask 0xE0. A raw 0x6A (binary 0110 1010) reads as DGT_OC_DISCH = (0x6A >>
            // 1) & 0x07 = 5 and OC_DISCH = 0x6A >> 5 = 3.
            m_regField.rf_startbitField = 5;
            m_regField.rf_widthField = 3;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            // Three writable fields cover register 0x14 fully, with widths 1 + 2 + 5 = 8.
            m_refDef.r_nameField = "BATTERY_PROTECTION_OV_SETTING";
            m_refDef.r_descriptionField = "Battery Protection OV Setting";
            m_refDef.r_addressField = "14";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            m_regField.rf_nameField = "DGT_OV_CHG";
            m_regField.rf_descriptionField = "Battery over voltage protection deglitch time. The values of the battery over voltage protection deglitch time can be programmed to a few fixed values.";
            m_regField.rf_startbitField = 0;
            // A single bit at bit 0. HYS_OV_CHG covers bits 1..2 and OV_CHG covers bits 3..7,
            // filling the register.
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "HYS_OV_CHG";
            m_regField.rf_descriptionField = "Battery over voltage protection for charge hysteresis. The values of the battery over voltage protection can be programmed to a few fixed values.";
            // Bits 1..2, mask 0x06.
            m_regField.rf_startbitField = 1;
            m_regField.rf_widthField = 2;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "OV_CHG";
            m_regField.rf_descriptionField = "Battery over voltage protection threshold. The values of the battery over voltage protection threshold can be programmed to a few fixed values.";
            m_regField.rf_startbitField = 3;
            // Width 5, mask 0xF8. For a raw 0x9B (binary 1001 1011), DGT_OV_CHG = 1, HYS_OV_CHG =
            // 1 and OV_CHG = 0x9B >> 3 = 19.
            m_regField.rf_widthField = 5;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            // Register 0x15 has the same two-field pattern as 0x13, a deglitch field and a
            // threshold field. Here the deglitch field is 2 bits at 3..4 instead of 3 bits at
            // 1..3.
            m_refDef.r_nameField = "BATTERY_PROTECTION_CHARGE_OC_SETTING";
            m_refDef.r_descriptionField = "Battery Protection Charge OC Setting";
            m_refDef.r_addressField = "15";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            m_regField.rf_nameField = "DGT_OC_CHG";
            m_regField.rf_descriptionField = "Battery charge over current protection deglitch time setting. The values of the battery charge over current protection can be programmed to a few fixed values.";
            // Bits 0..2 have no field. This field covers bits 3..4 (mask 0x18).
            m_regField.rf_startbitField = 3;
            m_regField.rf_widthField = 2;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "OC_CHG";
            m_regField.rf_descriptionField = "Battery over current protection for over discharger threshold. The values of the battery over current protection can be programmed to a few fixed values.";
            // Bits 5..7, mask 0xE0, the same place as OC_DISCH in 0x13. With DGT_OC_CHG, the used
            // bits 3..7 are contiguous; a raw 0xB8 gives DGT_OC_CHG = 3 and OC_CHG = 5.
            m_regField.rf_startbitField = 5;
            m_regField.rf_widthField = 3;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            // Registers 0x16 through 0x1F form a table of battery voltages at fixed
            // state-of-charge points: 0, 5, 11, 19, 28, 41, 55, 69, 84 and 100 percent. Each
            // register has one full-width field named after it.
            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            // Register name and field name are the same string here. That is allowed, because the
            // field name only needs to be unique inside this register.
            m_refDef.r_nameField = "V_SOC_0";
            m_refDef.r_descriptionField = "V_SOC_0";
            m_refDef.r_addressField = "16";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            m_regField.rf_nameField = "V_SOC_0";
            m_regField.rf_descriptionField = "Battery voltage when the state of charge = 0%. The default voltage is 3.5 V.";
            m_regField.rf_startbitField = 0;
            // Full width, so the stored value is the raw byte, 0..255. Only the byte's position is
            // recorded here, with no scale from byte to volts.
            m_regField.rf_widthField = 8;
            // Writable, so each point of the table can be changed. Because the table spans ten
            // separate registers, changing all of it takes ten separate writes.
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            m_refDef.r_nameField = "V_SOC_5";
            m_refDef.r_descriptionField = "V_SOC_5";
            m_refDef.r_addressField = "17";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            m_regField.rf_nameField = "V_SOC_5";
            // Each description gives a default voltage, and the defaults rise with the percentage:
            // 3.5 V at 0%, 3.66 V at 5%, up to 4.204 V at 100%.
            m_regField.rf_descriptionField = "Battery voltage when the state of charge = 5%. The default voltage is 3.66 V.";
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 8;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);


            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            // Apart from name, address and description, every V_SOC block is the same: start 0,
            // width 8, writable.
            m_refDef.r_nameField = "V_SOC_11";
            m_refDef.r_descriptionField = "V_SOC_11";
            m_refDef.r_addressField = "18";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            m_regField.rf_nameField = "V_SOC_11";
            m_regField.rf_descriptionField = "Battery voltage when the state of charge = 11%. The default voltage is 3.684 V.";
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 8;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            m_refDef.r_nameField = "V_SOC_19";
            m_refDef.r_descriptionField = "V_SOC_19";
            // This address is hexadecimal 0x19. The 19 in the register name is a percentage, and
            // the two numbers only happen to match.
            m_refDef.r_addressField = "19";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            m_regField.rf_nameField = "V_SOC_19";
            m_regField.rf_descriptionField = "Battery voltage when the state of charge = 19%. The default voltage is 3.724 V.";
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 8;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            m_refDef.r_nameField = "V_SOC_28";
            m_refDef.r_descriptionField = "V_SOC_28";
            // From here the address strings use uppercase hex letters, as 0A through 0F did
            // earlier.
            m_refDef.r_addressField = "1A";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            m_regField.rf_nameField = "V_SOC_28";
            m_regField.rf_descriptionField = "Battery voltage when the state of charge = 28%. The default voltage is 3.764 V.";
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 8;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            m_refDef.r_nameField = "V_SOC_41";
            m_refDef.r_descriptionField = "V_SOC_41";
            m_refDef.r_addressField = "1B";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            m_regField.rf_nameField = "V_SOC_41";
            m_regField.rf_descriptionField = "Battery voltage when the state of charge = 41%. The default voltage is 3.804 V.";
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 8;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            m_refDef.r_nameField = "V_SOC_55";
            m_refDef.r_descriptionField = "V_SOC_55";
            m_refDef.r_addressField = "1C";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            m_regField.rf_nameField = "V_SOC_55";
            m_regField.rf_descriptionField = "Battery voltage when the state of charge = 55%. The default voltage is 3.868 V.";
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 8;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            // The eighth table point, at 0x1D.
            m_refDef.r_nameField = "V_SOC_69";
            m_refDef.r_descriptionField = "V_SOC_69";
            m_refDef.r_addressField = "1D";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            m_regField.rf_nameField = "V_SOC_69";
            m_regField.rf_descriptionField = "Battery voltage when the state of charge = 69%. The default voltage is 3.948 V.";
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 8;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            m_refDef.r_nameField = "V_SOC_84";
            m_refDef.r_descriptionField = "V_SOC_84";
            m_refDef.r_addressField = "1E";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            m_regField.rf_nameField = "V_SOC_84";
            m_regField.rf_descriptionField = "Battery voltage when the state of charge = 84%. The default voltage is 4.068 V.";
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 8;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            // The last table point. Its address, 0x1F, ends the block of ten that began at 0x16.
            m_refDef.r_nameField = "V_SOC_100";
            m_refDef.r_descriptionField = "V_SOC_100";
            m_refDef.r_addressField = "1F";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            m_regField.rf_nameField = "V_SOC_100";
            m_regField.rf_descriptionField = "Battery voltage when the state of charge = 100%. The default voltage is 4.204 V.";
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 8;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            // Register 0x20 is a single writable full-width field whose name matches the register
            // name.
            m_refDef.r_nameField = "BAT_CAP";
            m_refDef.r_descriptionField = "BAT_CAP";
            m_refDef.r_addressField = "20";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            m_regField.rf_nameField = "BAT_CAP";
            m_regField.rf_descriptionField = "Battery capacity input.";
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 8;
            // Writable. The whole byte is one value, 0..255.
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            // Register 0x21 is the state-of-charge output: one read-only field.
            m_refDef.r_nameField = "BAT_SOC";
            m_refDef.r_descriptionField = "BAT_SOC";
            m_refDef.r_addressField = "21";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            m_regField.rf_nameField = "BAT_SOC";
            m_regField.rf_descriptionField = "Battery state of charge output.";
            m_regField.rf_startbitField = 0;
            // Bits 0..6, so values 0..127 fit. This covers a percentage from 0 to 100. Bit 7 has
            // no field.
            m_regField.rf_widthField = 7;
            // Read-only. A raw 0xB2 has bit 7 set outside the field, and masking with 0x7F gives
            // 0x32 = 50.
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            // Register 0x22 controls capacity compensation: two enable bits at 0 and 1, then two
            // 2-bit settings at 4..5 and 6..7.
            m_refDef.r_nameField = "BAT_SOCACM_CTL";
            m_refDef.r_descriptionField = "BAT_SOCACM_CTL";
            m_refDef.r_addressField = "22";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            m_regField.rf_nameField = "EN_BATCAP_AGE";
            m_regField.rf_descriptionField = "Battery capacity aging compensation function selection.";
            // Bit 0, mask 0x01, the enable for the BATCAP_AGE setting at bits 6..7.
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "EN_BATCAP_TEMP";
            m_regField.rf_descriptionField = "Battery capacity temperature compensation function selection.";
            // Bit 1, mask 0x02, the enable for the BATCAP_TEMP setting at bits 4..5.
            m_regField.rf_startbitField = 1;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "BATCAP_TEMP";
            m_regField.rf_descriptionField = "Battery capacity compensation with temperature coefficient. The values of the battery capacity compensation can be programmed to a few fixed values.";
            // Bits 2..3 have no field.
            m_regField.rf_startbitField = 4;
            // For a raw 0x93 (binary 1001 0011), EN_BATCAP_AGE = 1, EN_BATCAP_TEMP = 1,
            // BATCAP_TEMP = (0x93 >> 4) & 0x03 = 1 and BATCAP_AGE = 0x93 >> 6 = 2.
            m_regField.rf_widthField = 2;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "BATCAP_AGE";
            // The overflow named here is that of the 12-bit accumulator at 0x23 and 0x24, the same
            // event that SOCACM_INT flags at bit 6 of 0x34.
            m_regField.rf_descriptionField = "Battery capacity reduction percentage once BAT_SOCACM overflows.";
            m_regField.rf_startbitField = 6;
            m_regField.rf_widthField = 2;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            m_refDef.r_nameField = "BAT_SOCACM_H";
            m_refDef.r_descriptionField = "BAT_SOCACM_H";
            m_refDef.r_addressField = "23";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            // The accumulator is split across two registers: 8 bits here and 4 bits in
            // BAT_SOCACM_L. Together they make 12 bits, which matches the 4096 points mentioned
            // for SOCACM_INT (2^12 = 4096).
            m_regField.rf_nameField = "BAT_SOCACM";
            m_regField.rf_descriptionField = "The highest 8 bits of an 8-bit accumulation of charge state.";
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 8;
            // Read-only, as is the low part at 0x24, so the accumulator is shown but never edited
            // through this map.
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            // To join the two halves, the high byte at 0x23 is shifted left by 4 to make room for
            // this nibble. For example, 0x12 and 0xA give (0x12 << 4) | 0xA = 0x12A = 298.
            m_refDef.r_nameField = "BAT_SOCACM_L";
            m_refDef.r_descriptionField = "BAT_SOCACM_L";
            m_refDef.r_addressField = "24";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            // The same field name as in BAT_SOCACM_H is allowed, because the two sit in different
            // registers. A caller joining the two has to use the register name to tell them apart.
            m_regField.rf_nameField = "BAT_SOCACM";
            m_regField.rf_descriptionField = "The lowest 4 bits of a 4-bit accumulation of charge state.";
            // The low part sits in the upper nibble, bits 4..7 (mask 0xF0). For example, a raw
            // register value of 0xA0 gives the 4-bit part 0xA.
            m_regField.rf_startbitField = 4;
            m_regField.rf_widthField = 4;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            // Registers 0x25 and 0x26 hold one read-only battery voltage reading. It is split like
            // the thermistor and accumulator pairs, but its low part has 5 bits.
            m_refDef.r_nameField = "VBAT_READ_H";
            m_refDef.r_descriptionField = "VBAT_READ_H";
            m_refDef.r_addressField = "25";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            // The battery voltage reading is split: 8 bits here plus 5 bits in VBAT_READ_L, 13
            // bits in all, a range of 0..8191.
            m_regField.rf_nameField = "VBAT_READ";
            m_regField.rf_descriptionField = "Battery voltage reading of the highest 8 bits (mV).";
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 8;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            // To join the halves, the high byte is shifted left by 5. VBAT_READ = 0x70 at 0x25 and
            // 11 here give (0x70 << 5) | 11 = 3584 + 11 = 3595.
            m_refDef.r_nameField = "VBAT_READ_L";
            m_refDef.r_descriptionField = "VBAT_READ_L";
            m_refDef.r_addressField = "26";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            m_regField.rf_nameField = "VBAT_READ";
            m_regField.rf_descriptionField = "Battery voltage reading of the lowest 5 bits (mV).";
            // The low 5 bits sit in bits 3..7 (mask 0xF8), so the raw register value is shifted
            // right by 3. For example, 0x58 >> 3 = 11.
            m_regField.rf_startbitField = 3;
            m_regField.rf_widthField = 5;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            // Five writable fields cover register 0x27 fully, with widths 1 + 1 + 2 + 2 + 2 = 8.
            m_refDef.r_nameField = "FUEL_GAUGE_MODE";
            m_refDef.r_descriptionField = "FUEL_GAUGE_MODE";
            m_refDef.r_addressField = "27";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            // Bit 0, mask 0x01. Its description ties BATOK in PGOOD_STATUS to this function.
            m_regField.rf_nameField = "EN_FG";
            m_regField.rf_descriptionField = "Fuel gauge function selection.";
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "FG_MODE";
            m_regField.rf_descriptionField = "Fuel gauge operation mode selection.";
            // Bit 1, mask 0x02, a choice between two modes.
            m_regField.rf_startbitField = 1;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "SLP_TIME";
            m_regField.rf_descriptionField = "Fuel gauge update rate of the sleep mode.";
            // Bits 2..3, mask 0x0C.
            m_regField.rf_startbitField = 2;
            m_regField.rf_widthField = 2;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "SLP_CURR";
            m_regField.rf_descriptionField = "Fuel gauge sleep mode current threshold.";
            // For a raw 0x5B (binary 0101 1011), EN_FG = 1, FG_MODE = 1, SLP_TIME = 2, SLP_CURR =
            // (0x5B >> 4) & 0x03 = 1 and SOC_LOW_TH = 0x5B >> 6 = 1.
            m_regField.rf_startbitField = 4;
            m_regField.rf_widthField = 2;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "SOC_LOW_TH";
            m_regField.rf_descriptionField = "Indication of low state of charge threshold.";
            m_regField.rf_startbitField = 6;
            m_regField.rf_widthField = 2;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            m_refDef.r_nameField = "SOC_RESET";
            m_refDef.r_descriptionField = "SOC_RESET";
            m_refDef.r_addressField = "28";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            m_regField.rf_nameField = "SOC_RESET";
            // The three registers named in this text are 0x21, 0x25 and 0x26 in this map, and all
            // three hold only read-only fields.
            m_regField.rf_descriptionField = "Write 1, then write 0 to refresh the BAT_SOC, VBAT_READ_H, and VBAT_READ_L registers.";
            // Only bit 7 is defined in this register. The field's own text asks for a write of 1
            // followed by a write of 0, which means two register writes.
            m_regField.rf_startbitField = 7;
            // Bit 7, mask 0x80. Bits 0..6 have no field, so the two writes are the raw bytes 0x80
            // and then 0x00.
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            // Six writable fields cover register 0x29 fully: four single bits at 0..3, then
            // BUCK_ILIM at 4..5 and BUCK_SS at 6..7.
            m_refDef.r_nameField = "BUCK_CONFIGURE";
            m_refDef.r_descriptionField = "Buck Configure";
            m_refDef.r_addressField = "29";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            m_regField.rf_nameField = "EN_BUCK";
            m_regField.rf_descriptionField = "Buck output control.";
            // Bit 0, mask 0x01. Bit 0 of 0x2B is the matching control for the buck-boost output.
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "DISCHG_BUCK";
            m_regField.rf_descriptionField = "Configure the output discharge functionality for buck.";
            // Bit 1, mask 0x02.
            m_regField.rf_startbitField = 1;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "STP_BUCK";
            m_regField.rf_descriptionField = "Enable stop feature to buck regulator.";
            // Bit 2, mask 0x04.
            m_regField.rf_startbitField = 2;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "BUCK_MODE";
            m_regField.rf_descriptionField = "Buck operate mode selection.";
            // BUCK_MODE at bit 3 has no counterpart in BUCK_BOOST_CONFIGURE at 0x2B, where bit 3
            // belongs to BUCKBST_ILIM instead.
            m_regField.rf_startbitField = 3;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "BUCK_ILIM";
            m_regField.rf_descriptionField = "Buck regulator peak current limit. The values of the peak current limit can be programmed to a few fixed values.";
            // Bits 4..5, mask 0x30. A raw 0x65 (binary 0110 0101) gives EN_BUCK = 1, DISCHG_BUCK =
            // 0, STP_BUCK = 1, BUCK_MODE = 0, BUCK_ILIM = 2 and BUCK_SS = 1.
            m_regField.rf_startbitField = 4;
            m_regField.rf_widthField = 2;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "BUCK_SS";
            m_regField.rf_descriptionField = "Buck regulator output soft start time. The values of the soft start time can be programmed to a few fixed values.";
            m_regField.rf_startbitField = 6;
            m_regField.rf_widthField = 2;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            // Register 0x2A pairs a 6-bit voltage code with a 2-bit delay, covering all eight
            // bits.
            m_refDef.r_nameField = "BUCK_OUTPUT_VOLTAGE_SETTING";
            m_refDef.r_descriptionField = "Buck Output Voltage Setting";
            m_refDef.r_addressField = "2A";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            m_regField.rf_nameField = "VOUT_BUCK";
            m_regField.rf_descriptionField = "Buck output voltage setting. The values of the voltage setting can be programmed to a few fixed values.";
            m_regField.rf_startbitField = 0;
            // Bits 0..5 (mask 0x3F) give 64 settings. BUCK_DYL takes bits 6..7.
            m_regField.rf_widthField = 6;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "BUCK_DYL";
            m_regField.rf_descriptionField = "Buck switch delay time in hystersis. The values of the delay time can be programmed to a few fixed values.";
            // Bits 6..7, mask 0xC0. A raw 0xE5 reads as VOUT_BUCK = 0xE5 & 0x3F = 37 and BUCK_DYL
            // = 0xE5 >> 6 = 3.
            m_regField.rf_startbitField = 6;
            m_regField.rf_widthField = 2;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            // Register 0x2B follows 0x29 for bits 0..2 and 6..7. Because there is no mode bit,
            // bits 3..5 all go to BUCKBST_ILIM.
            m_refDef.r_nameField = "BUCK_BOOST_CONFIGURE";
            m_refDef.r_descriptionField = "Buck-Boost Configure";
            m_refDef.r_addressField = "2B";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            m_regField.rf_nameField = "EN_BUCKBST";
            m_regField.rf_descriptionField = "Buck-boost output control.";
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "DISCHG_BUCKBST";
            m_regField.rf_descriptionField = "Configure the output discharge functionality for buck-boost.";
            // Bit 1, mask 0x02, the same place as DISCHG_BUCK in 0x29.
            m_regField.rf_startbitField = 1;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "STP_BUCKBST";
            m_regField.rf_descriptionField = "Enable stop feature to buck-boost regulator.";
            // Bit 2, mask 0x04, the same place as STP_BUCK in 0x29.
            m_regField.rf_startbitField = 2;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "BUCKBST_ILIM";
            m_regField.rf_descriptionField = "Buck-boost regulator peak current limit. The values of the peak current limit can be programmed to a few fixed values.";
            // Bits 3..5 (mask 0x38). Unlike BUCK_ILIM, which is 2 bits wide, this limit field is 3
            // bits wide.
            m_regField.rf_startbitField = 3;
            m_regField.rf_widthField = 3;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "BUCKBST_SS";
            m_regField.rf_descriptionField = "Buck-boost regulator output soft start time. The values of the start time can be programmed to a few fixed values.";
            // Bits 6..7, as BUCK_SS in 0x29. A raw 0x9D reads as EN_BUCKBST = 1, DISCHG_BUCKBST =
            // 0, STP_BUCKBST = 1, BUCKBST_ILIM = 3 and BUCKBST_SS = 2.
            m_regField.rf_startbitField = 6;
            m_regField.rf_widthField = 2;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            // Register 0x2C has the same layout as 0x2A: a 6-bit voltage code in bits 0..5 and a
            // 2-bit delay in bits 6..7.
            m_refDef.r_nameField = "BUCK_BOOST_OUTPUT_VOLTAGE_SETTING";
            m_refDef.r_descriptionField = "Buck-Boost Output Voltage Setting";
            m_refDef.r_addressField = "2C";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            m_regField.rf_nameField = "VOUT_BUCKBST";
            m_regField.rf_descriptionField = "Buck-boost output voltage setting. The values of the voltage setting can be programmed to a few fixed values.";
            m_regField.rf_startbitField = 0;
            // Width 6, mask 0x3F, 64 codes, the same width as VOUT_BUCK.
            m_regField.rf_widthField = 6;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "BUCKBST_DYL";
            m_regField.rf_descriptionField = "Buck-boost switch delay time in hystersis. The values of the delay time can be programmed to a few fixed values.";
            m_regField.rf_startbitField = 6;
            m_regField.rf_widthField = 2;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            // Seven writable fields cover register 0x2D fully, with widths 1 + 1 + 1 + 2 + 1 + 1 +
            // 1 = 8.
            m_refDef.r_nameField = "SUPERVISORY_SETTING";
            m_refDef.r_descriptionField = "Supervisory Setting";
            m_refDef.r_addressField = "2D";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            // Bit 0, mask 0x01.
            m_regField.rf_nameField = "RESET_WD";
            m_regField.rf_descriptionField = "When high, the watchdog safety timer resets. The RESET_WD bit is reset automatically.";
            // This field is described as clearing itself, so reading back 0 after writing 1 is
            // expected.
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "EN_MR_SD";
            // Its description ties this bit to a 12 s press of MR. EN_SHIPMODE at 0x36 is
            // described as entering the same mode directly.
            m_regField.rf_descriptionField = "When high, the device enters shipment mode after MR presses low for 12 s. When low, disable MR to enter the shipment mode function.";
            m_regField.rf_startbitField = 1;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "EN_WD";
            m_regField.rf_descriptionField = "When high, the watchdog timer function is enabled. When low, the watchdog timer function is disabled.";
            // Bit 2, mask 0x04, the enable for the timeout that WD_TIME selects and that
            // WD_TIMEOUT in 0x2E reports.
            m_regField.rf_startbitField = 2;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "WD_TIME";
            m_regField.rf_descriptionField = "Watchdog timeout period selection. The values of the period selection can be programmed to a few fixed values.";
            // Bits 3..4, mask 0x18. A raw 0x14 (binary 0001 0100) has EN_WD = 1 and WD_TIME = 2,
            // with the other fields 0.
            m_regField.rf_startbitField = 3;
            m_regField.rf_widthField = 2;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "RESET_TIME";
            m_regField.rf_descriptionField = "RESET timeout period selection. The values of the period selection can be programmed to a few fixed values.";
            // Bit 5, mask 0x20. A single bit, so there are two timeout periods to choose from.
            m_regField.rf_startbitField = 5;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "VOUT2_RST";
            m_regField.rf_descriptionField = "Buck-boost output voltage monitor to RESET selection.";
            // By their descriptions, VOUT2_RST (bit 6) refers to the buck-boost output and
            // VOUT1_RST (bit 7) to the buck output. The same numbering, 1 for buck and 2 for
            // buck-boost, runs through PGOOD_STATUS and both PGOOD mask registers.
            m_regField.rf_startbitField = 6;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "VOUT1_RST";
            m_regField.rf_descriptionField = "Buck output voltage monitor to RESET selection.";
            m_regField.rf_startbitField = 7;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            // The fault bits here are marked writable, unlike the read-only status and interrupt
            // flag registers. Bits 1 and 3 have no field.
            m_refDef.r_nameField = "FAULTS";
            m_refDef.r_descriptionField = "Faults";
            m_refDef.r_addressField = "2E";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            m_regField.rf_nameField = "TSD110";
            // TSD110 is bit 0, mask 0x01. The other fault bits are WD_TIMEOUT at 2 and four
            // battery faults at 4..7. A raw 0x84 reads as WD_TIMEOUT = 1 and BAT_UV = 1, with the
            // rest 0.
            m_regField.rf_descriptionField = "When high, the temperature shutdown fault occurs.";
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "WD_TIMEOUT";
            m_regField.rf_descriptionField = "When high, watchdog timeout has occurred.";
            // Bit 2, mask 0x04, the fault bit for the watchdog set up in 0x2D.
            m_regField.rf_startbitField = 2;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            // BAT_CHGOV, BAT_CHGOC, BAT_OC and BAT_UV take bits 4, 5, 6 and 7, with masks 0x10,
            // 0x20, 0x40 and 0x80.
            m_regField.rf_nameField = "BAT_CHGOV";
            m_regField.rf_descriptionField = "When high, this bit indicates that the battery is over voltage during over charge.";
            m_regField.rf_startbitField = 4;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "BAT_CHGOC";
            m_regField.rf_descriptionField = "When high, this bit indicates that the battery is over current during over charge.";
            // Bit 5, mask 0x20.
            m_regField.rf_startbitField = 5;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "BAT_OC";
            m_regField.rf_descriptionField = "When high, this bit indicates that the battery is over current during over discharge.";
            m_regField.rf_startbitField = 6;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "BAT_UV";
            m_regField.rf_descriptionField = "When high, this bit indicates that the battery is under voltage when over discharging.";
            m_regField.rf_startbitField = 7;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            m_refDef.r_nameField = "PGOOD_STATUS";
            m_refDef.r_descriptionField = "PGOOD_STATUS";
            m_refDef.r_addressField = "2F";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            // Bits 6..7 of PGOOD_STATUS have no field. All six defined fields are read-only.
            m_regField = new register_field();
            // For each n from 0 to 4, the status bit at bit n here has a mask bit at the same n in
            // PGOOD1_MASK at 0x30 and in PGOOD2_MASK at 0x31. MR_PRESS at bit 5 has no mask bit.
            m_regField.rf_nameField = "VOUT1OK";
            m_regField.rf_descriptionField = "This bit shows real-time power-good status for the buck regulator. This bit is not effective if the buck is configured as load-switch mode.";
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "VOUT2OK";
            m_regField.rf_descriptionField = "This bit shows real-time power-good status for the buck-boost regulator. This bit is only effective in buck-boost standalone fixed output mode.";
            // Bit 1, mask 0x02, the buck-boost status, paired with VOUT2OK_MASK1 and
            // VOUT2OK_MASK2.
            m_regField.rf_startbitField = 1;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "BATOK";
            m_regField.rf_descriptionField = "This bit shows the real-time status of the battery voltage. This bit is only active when the fuel gauge function is enabled.";
            m_regField.rf_startbitField = 2;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "VBUSOK";
            m_regField.rf_descriptionField = "This bit shows the real-time status of the VBUS pin voltage.";
            // Bit 3, mask 0x08.
            m_regField.rf_startbitField = 3;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "CHG_CMPLT";
            m_regField.rf_descriptionField = "This bit shows battery charge complete.";
            // Bit 4, mask 0x10, paired with CHGCMPLT_MASK1 and CHGCMPLT_MASK2.
            m_regField.rf_startbitField = 4;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "MR_PRESS";
            m_regField.rf_descriptionField = "When high, this bit indicates that the MR pin is pulled to low after t_DG.";
            m_regField.rf_startbitField = 5;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            m_refDef.r_nameField = "PGOOD1_MASK";
            m_refDef.r_descriptionField = "PGOOD1_MASK";
            m_refDef.r_addressField = "30";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            // The PGOOD1_MASK and PGOOD2_MASK registers share the same layout: bits 0..4 hold the
            // mask bits, bits 5..6 have no field, and bit 7 holds the polarity bit.
            m_regField = new register_field();
            m_regField.rf_nameField = "VOUT1OK_MASK1";
            m_regField.rf_descriptionField = "This bit configures the external PGOOD1 pin. This bit is not effective if the buck is configured in load-switch mode.";
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "VOUT2OK_MASK1";
            m_regField.rf_descriptionField = "This bit configures the external PGOOD1 pin for buck-boost output.";
            m_regField.rf_startbitField = 1;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "BATOK_MASK1";
            m_regField.rf_descriptionField = "This bit configures the external PGOOD1 pin.";
            // Bit 2, mask 0x04, the mask bit for BATOK at bit 2 of 0x2F.
            m_regField.rf_startbitField = 2;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "VBUSOK_MASK1";
            m_regField.rf_descriptionField = "This bit configures the external PGOOD1 pin.";
            // Bit 3, mask 0x08, the mask bit for VBUSOK.
            m_regField.rf_startbitField = 3;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "CHGCMPLT_MASK1";
            m_regField.rf_descriptionField = "This bit configures the external PGOOD1 pin.";
            // Bit 4, mask 0x10, the mask bit for CHG_CMPLT.
            m_regField.rf_startbitField = 4;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "PG1_REV";
            m_regField.rf_descriptionField = "This bit configures the active low output of the PGOOD1 pin.";
            // Bit 7, mask 0x80, the one field of this register not paired with a PGOOD_STATUS bit.
            // Its description says it sets the output polarity of the pin, not a source.
            m_regField.rf_startbitField = 7;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            // Register 0x31 repeats the layout of 0x30 bit for bit, with names ending in 2 instead
            // of 1, so each pin has its own set of sources.
            m_refDef.r_nameField = "PGOOD2_MASK";
            m_refDef.r_descriptionField = "PGOOD2_MASK";
            m_refDef.r_addressField = "31";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            // Bit 0, mask 0x01, the same position as VOUT1OK_MASK1.
            m_regField.rf_nameField = "VOUT1OK_MASK2";
            m_regField.rf_descriptionField = "This bit configures the external PGOOD2 pin. This bit is not effective if the buck is configured in load-switch mode.";
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "VOUT2OK_MASK2";
            m_regField.rf_descriptionField = "This bit configures the external PGOOD2 pin for buck-boost output.";
            m_regField.rf_startbitField = 1;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "BATOK_MASK2";
            m_regField.rf_descriptionField = "This bit configures the external PGOOD2 pin.";
            m_regField.rf_startbitField = 2;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "VBUSOK_MASK2";
            m_regField.rf_descriptionField = "This bit configures the external PGOOD2 pin.";
            m_regField.rf_startbitField = 3;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "CHGCMPLT_MASK2";
            m_regField.rf_descriptionField = "This bit configures the external PGOOD2 pin.";
            m_regField.rf_startbitField = 4;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "PG2_REV";
            m_regField.rf_descriptionField = "This bit configures the active low output of the PGOOD2 pin output.";
            // A raw 0x91 (binary 1001 0001) has VOUT1OK_MASK2 = 1, CHGCMPLT_MASK2 = 1 and PG2_REV
            // = 1, with the other fields 0.
            m_regField.rf_startbitField = 7;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            // Register 0x32 holds eight writable enables, one per bit.
            m_refDef.r_nameField = "INTERRUPT_ENABLE1";
            m_refDef.r_descriptionField = "INTERRUPT_ENABLE1";
            m_refDef.r_addressField = "32";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            // In INTERRUPT_ENABLE1, bit n enables the source whose flag sits at the same bit n in
            // INTERRUPT_FLAG1. For example, bit 3 pairs EN_THR_INT with THR_INT.
            m_regField = new register_field();
            m_regField.rf_nameField = "EN_VBUS_INT";
            m_regField.rf_descriptionField = "When high, the VBUS pin voltage thresholds interrupt is allowed.";
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "EN_CHG_INT";
            m_regField.rf_descriptionField = "When high, the charger mode change interrupt is allowed.";
            // Bit 1, mask 0x02, pairs with CHG_INT at bit 1 of 0x34.
            m_regField.rf_startbitField = 1;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "EN_BAT_INT";
            m_regField.rf_descriptionField = "When high, the battery voltage thresholds interrupt is allowed.";
            // Bit 2, mask 0x04, pairs with BAT_INT.
            m_regField.rf_startbitField = 2;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "EN_THR_INT";
            m_regField.rf_descriptionField = "When high, the THR temperature thresholds interrupt is allowed.";
            m_regField.rf_startbitField = 3;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "EN_BATPRO_INT";
            m_regField.rf_descriptionField = "When high, the battery protection interrupt is allowed.";
            // Bit 4, mask 0x10, pairs with BATPRO_INT.
            m_regField.rf_startbitField = 4;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "EN_ADPICHG_INT";
            m_regField.rf_descriptionField = "When high, the VBUS adaptive charge current limit interrupt is allowed.";
            // Bit 5, mask 0x20, pairs with ADPICHG_INT.
            m_regField.rf_startbitField = 5;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "EN_SOCACM_INT";
            m_regField.rf_descriptionField = "When high, the state of charge accumulation interrupt is allowed.";
            // EN_SOCACM_INT at bit 6, mask 0x40, enables the interrupt whose flag is SOCACM_INT at
            // the same bit of 0x34.
            m_regField.rf_startbitField = 6;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "EN_SOCLOW_INT";
            m_regField.rf_descriptionField = "When high, the battery low state of charge interrupt is allowed.";
            // Bit 7, mask 0x80, pairs with SOCLOW_INT. With all eight enables set, the raw byte is
            // 0xFF.
            m_regField.rf_startbitField = 7;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            // Register 0x33 uses only its upper nibble. Its four enables pair with the four flags
            // of INTERRUPT_FLAG2 at 0x35.
            m_refDef.r_nameField = "INTERRUPT_ENABLE2";
            m_refDef.r_descriptionField = "INTERRUPT_ENABLE2";
            m_refDef.r_addressField = "33";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            // EN_BUCKBSTPG_INT at bit 4 concerns VOUT2OK, the buck-boost status, and EN_BUCKPG_INT
            // at bit 5 concerns VOUT1OK, the buck status. So the lower bit here belongs to output
            // 2, the reverse of PGOOD_STATUS.
            m_regField.rf_nameField = "EN_BUCKBSTPG_INT";
            m_regField.rf_descriptionField = "When high, the VOUT2OK change interrupt is allowed.";
            // Bits 0..3 have no field. The enable bits at 4..7 line up with the flag bits 4..7 in
            // INTERRUPT_FLAG2.
            m_regField.rf_startbitField = 4;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "EN_BUCKPG_INT";
            m_regField.rf_descriptionField = "When high, the VOUT1OK change interrupt is allowed.";
            m_regField.rf_startbitField = 5;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "EN_WD_INT";
            m_regField.rf_descriptionField = "When high, the watchdog alarm interrupt is allowed.";
            // Bit 6, mask 0x40, pairs with WD_INT at bit 6 of 0x35.
            m_regField.rf_startbitField = 6;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "EN_MR_INT";
            m_regField.rf_descriptionField = "When high, the MR press interrupt is allowed.";
            // Bit 7, mask 0x80, pairs with MR_INT. All four enables set give the raw byte 0xF0.
            m_regField.rf_startbitField = 7;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            // Register 0x34 holds eight read-only flags, aligned bit for bit with the enables of
            // 0x32.
            m_refDef.r_nameField = "INTERRUPT_FLAG1";
            m_refDef.r_descriptionField = "INTERRUPT_FLAG1";
            m_refDef.r_addressField = "34";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            m_regField.rf_nameField = "VBUS_INT";
            m_regField.rf_descriptionField = "When high, this bit indicates an interrupt caused by VBUS voltage thresholds.";
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 1;
            // Read-only, like every flag in 0x34 and 0x35. With flags 0x48 and enables 0x08, the
            // AND 0x48 & 0x08 = 0x08 leaves only bit 3 (THR_INT) both flagged and enabled;
            // SOCACM_INT at bit 6 is flagged but not enabled.
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "CHG_INT";
            m_regField.rf_descriptionField = "When high, this bit indicates an interrupt caused by a charger mode change.";
            // Bit 1, mask 0x02.
            m_regField.rf_startbitField = 1;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "BAT_INT";
            m_regField.rf_descriptionField = "When high, this bit indicates an interrupt caused by battery voltage thresholds.";
            // Bit 2, mask 0x04.
            m_regField.rf_startbitField = 2;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "THR_INT";
            m_regField.rf_descriptionField = "When high, this bit indicates an interrupt caused by THR temperature thresholds.";
            // Bit 3, mask 0x08, matching EN_THR_INT.
            m_regField.rf_startbitField = 3;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "BATPRO_INT";
            m_regField.rf_descriptionField = "When high, this bit indicates an interrupt caused by battery protection triggered with battery fault events.";
            // Bit 4, mask 0x10.
            m_regField.rf_startbitField = 4;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "ADPICHG_INT";
            m_regField.rf_descriptionField = "When high, this bit indicates an interrupt caused by VBUS input current limit adaptive regulation.";
            m_regField.rf_startbitField = 5;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "SOCACM_INT";
            // 4096 equals 2^12, the full range of the 12-bit BAT_SOCACM value split across 0x23
            // and 0x24.
            m_regField.rf_descriptionField = "When high, this bit indicates an interrupt caused by state of charge accumulation to 4096 points and an overflow of points.";
            // Bit 6, mask 0x40.
            m_regField.rf_startbitField = 6;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "SOCLOW_INT";
            m_regField.rf_descriptionField = "When high, this bit indicates an interrupt caused by low battery voltage.";
            // Bit 7, mask 0x80, matching EN_SOCLOW_INT.
            m_regField.rf_startbitField = 7;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            // Register 0x35 mirrors 0x33: read-only flags in bits 4..7 only.
            m_refDef.r_nameField = "INTERRUPT_FLAG2";
            m_refDef.r_descriptionField = "INTERRUPT_FLAG2";
            m_refDef.r_addressField = "35";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            m_regField.rf_nameField = "BUCKBSTPG_INT";
            m_regField.rf_descriptionField = "When high, this bit indicates an interrupt caused by a VOUT2OK trigger.";
            // Bits 0..3 have no field, matching INTERRUPT_ENABLE2.
            m_regField.rf_startbitField = 4;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "BUCKPG_INT";
            m_regField.rf_descriptionField = "When high, this bit indicates an interrupt caused by a VOUT1OK trigger.";
            // Bit 5, mask 0x20, the VOUT1OK flag, matching EN_BUCKPG_INT.
            m_regField.rf_startbitField = 5;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "WD_INT";
            m_regField.rf_descriptionField = "When high, this bit indicates an interrupt caused by the watchdog alarm.";
            // Bit 6, mask 0x40, the watchdog flag, matching EN_WD_INT.
            m_regField.rf_startbitField = 6;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            // MR_INT at bit 7 pairs with EN_MR_INT at bit 7 of 0x33. A raw 0xC0 here means WD_INT
            // and MR_INT are both set.
            m_regField.rf_nameField = "MR_INT";
            m_regField.rf_descriptionField = "When high, this bit indicates an interrupt caused by the MR press.";
            m_regField.rf_startbitField = 7;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            m_refDef.r_nameField = "SHIPMODE";
            m_refDef.r_descriptionField = "SHIPMODE";
            m_refDef.r_addressField = "36";
            m_refDef.r_widthField = 8;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            // Only bit 0 is defined in this register. Writing 1 here is described as putting the
            // device into shipment mode.
            m_regField = new register_field();
            m_regField.rf_nameField = "EN_SHIPMODE";
            m_regField.rf_descriptionField = "When high, the ADP5360 enters shipment mode. When low, shipment mode is disabled.";
            m_regField.rf_startbitField = 0;
            // Width 1, mask 0x01. Bits 1..7 have no field, so the raw byte 0x01 sets this bit and
            // 0x00 clears it.
            m_regField.rf_widthField = 1;
            // Writable, and the only field of the last register in the map.
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            // This is the last register added. The map ends at address 0x36, and m_refDef and
            // m_regField still refer to the objects stored last.
            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);
        }
    }
}
