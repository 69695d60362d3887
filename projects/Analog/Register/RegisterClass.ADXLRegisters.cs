/*
 * Builds the register map for a three-axis accelerometer: Configure_AWT_Reg_ADXL creates one
 * register_definition per register, attaches its bit fields as register_field objects, and stores
 * each definition in m_regnamedef under its register name. The instance fields m_refDef and
 * m_regField are shared scratch slots. Each block points them at new objects, fills those in,
 * appends the field to the definition's list and then adds the definition to the map, so the order
 * within a block matters. The registers run from address 00 to 2E with some gaps. Those up to 17
 * are marked read-only and those from 1F on are marked writable. After the method returns, the two
 * scratch fields still point at the last objects built, SELF_TEST and its UNUSED field.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Analog.Register;


using Analog.DataClass;
namespace Analog.Register
{
    public sealed partial class RegisterClass
    {
        /// <summary>
        /// Builds every register entry for this device and adds each one to m_regnamedef under its
        /// r_nameField. Each block must finish its Add before the next block replaces m_refDef and
        /// m_regField. The maps hold references to these objects, so editing them afterwards would
        /// change entries that were already stored.
        /// </summary>
        public void Configure_AWT_Reg_ADXL()
        {
            // register offset 0x00
            this.m_refDef = new register_definition();
            // Each register gets a fresh field list. Reusing the previous list would put one
            // register's bit fields into another register.
            this.m_refDef.register_Field = new List<register_field>();
            // The name has to be set before the Add at the end of the block, because that Add
            // reads r_nameField as the key. Renaming the register after the Add would change the
            // stored object's name but not the key it is filed under.
            this.m_refDef.r_nameField = "DEVID_AD";
            // r_descriptionField is free text kept with the definition. This method never reads it
            // back, so its wording has no effect on the map.
            this.m_refDef.r_descriptionField = "Analog Devices device ID";
            // Addresses are two-digit hex strings with no 0x prefix, matching the offset comment
            // above each block. Keep that format when adding registers so they read and sort
            // consistently.
            this.m_refDef.r_addressField = "00";
            // r_widthField is 8 in every block here, and each register's fields are laid out to
            // span bits 0 through r_widthField - 1, which is 7.
            this.m_refDef.r_widthField = 8;
            // Every register shown uses the same category, so a tool that groups by category lists
            // them all together.
            this.m_refDef.r_categoryField = "Register Summary";
            // DEVID_AD is flagged for display. Only the FIFO entry count and the split data and
            // temperature registers (offsets 0C to 15) set this flag to false.
            this.m_refDef.r_displayField = true;
            // A new register_field is made for every bit field. The list keeps a reference to it,
            // so reusing the old object would overwrite the field already added.
            this.m_regField = new register_field();
            // When one field spans the whole register, the field takes the register's own name.
            // The same pattern repeats for every single-field register below.
            this.m_regField.rf_nameField = "DEVID_AD";
            // The value in this description is only stored as text. Nothing here writes it to or
            // checks it against the device, and the field is marked read-only just below.
            this.m_regField.rf_descriptionField = "Write 0xAD";
            // The fields of one register are meant to cover bits 0 to 7 with no gaps or overlaps.
            // Here a single field of width 8 starting at bit 0 covers the whole byte.
            this.m_regField.rf_startbitField = 0;
            // The field covers bits start to start + width - 1, which here is 0 to 0 + 8 - 1 = 7,
            // the full byte.
            this.m_regField.rf_widthField = 8;
            // Every field from offset 00 through 17 sets rf_readonlyField to true, and every field
            // from 1F onward sets it to false.
            this.m_regField.rf_readonlyField = true;
            // Fields go into the list in the order of these Add calls. Every register here adds
            // them in ascending start-bit order, so list position 0 is always the lowest field.
            this.m_refDef.register_Field.Add(this.m_regField);
            // The register name is the lookup key, so each r_nameField has to be unique across all
            // the blocks.
            m_regnamedef.Add(this.m_refDef.r_nameField, this.m_refDef);


            // register offset 0x01
            this.m_refDef = new register_definition();
            this.m_refDef.register_Field = new List<register_field>();
            // DEVID_MST uses the same layout as DEVID_AD, a single read-only 8-bit field named
            // after the register.
            this.m_refDef.r_nameField = "DEVID_MST";
            this.m_refDef.r_descriptionField = "Analog Devices MEMS device ID";
            this.m_refDef.r_addressField = "01";
            this.m_refDef.r_widthField = 8;
            this.m_refDef.r_categoryField = "Register Summary";
            this.m_refDef.r_displayField = true;
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "DEVID_MST";
            // As with DEVID_AD, the value in the text is descriptive only and is not written or
            // checked.
            this.m_regField.rf_descriptionField = "Write 0x1D";
            this.m_regField.rf_startbitField = 0;
            this.m_regField.rf_widthField = 8;
            this.m_regField.rf_readonlyField = true;
            this.m_refDef.register_Field.Add(this.m_regField);
            // This Add stores the reference held in m_refDef. The next block points m_refDef at a
            // new object, which leaves this stored entry unchanged.
            m_regnamedef.Add(this.m_refDef.r_nameField, this.m_refDef);

            // register offset 0x02
            this.m_refDef = new register_definition();
            this.m_refDef.register_Field = new List<register_field>();
            // PARTID follows the identifier-register pattern again: one read-only field covering
            // bits 0 to 7.
            this.m_refDef.r_nameField = "PARTID";
            this.m_refDef.r_descriptionField = "Device ID";
            this.m_refDef.r_addressField = "02";
            this.m_refDef.r_widthField = 8;
            this.m_refDef.r_categoryField = "Register Summary";
            this.m_refDef.r_displayField = true;
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "PARTID";
            // The value in this description is only text attached to the field.
            this.m_regField.rf_descriptionField = "Write 0xF2";
            this.m_regField.rf_startbitField = 0;
            this.m_regField.rf_widthField = 8;
            this.m_regField.rf_readonlyField = true;
            this.m_refDef.register_Field.Add(this.m_regField);
            m_regnamedef.Add(this.m_refDef.r_nameField, this.m_refDef);

            // register offset 0x03
            this.m_refDef = new register_definition();
            this.m_refDef.register_Field = new List<register_field>();
            // REVID is the last of the four identifier registers at 00 to 03, all with the same
            // single-field layout.
            this.m_refDef.r_nameField = "REVID";
            this.m_refDef.r_descriptionField = "Product revision ID";
            this.m_refDef.r_addressField = "03";
            this.m_refDef.r_widthField = 8;
            this.m_refDef.r_categoryField = "Register Summary";
            this.m_refDef.r_displayField = true;
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "REVID";
            // The revision rule in this text is descriptive. No code here increments or compares
            // it.
            this.m_regField.rf_descriptionField = "Write 0x01 and incrementing for each subsequent revision";
            this.m_regField.rf_startbitField = 0;
            this.m_regField.rf_widthField = 8;
            this.m_regField.rf_readonlyField = true;
            this.m_refDef.register_Field.Add(this.m_regField);
            // Offsets 0x04 to 0x07 have no entry, so no register exists in the map for them.
            m_regnamedef.Add(this.m_refDef.r_nameField, this.m_refDef);



            // register offset 0x08
            this.m_refDef = new register_definition();
            this.m_refDef.register_Field = new List<register_field>();
            // XDATA sits at 08, right after the gap, with a single 8-bit read-only field like the
            // ID registers.
            this.m_refDef.r_nameField = "XDATA";
            this.m_refDef.r_descriptionField = "Holds X-axis acceleration data";
            // The address string jumps from "03" to "08". Nothing derives addresses from block
            // order, so every block must set its own r_addressField.
            this.m_refDef.r_addressField = "08";
            this.m_refDef.r_widthField = 8;
            this.m_refDef.r_categoryField = "Register Summary";
            this.m_refDef.r_displayField = true;
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "XDATA";
            // XDATA, YDATA and ZDATA hold only the top 8 bits of each axis. The split _L and _H
            // registers further down carry the full-width value.
            this.m_regField.rf_descriptionField = "Holds the 8 most-significant bits of the x-axis acceleration data";
            this.m_regField.rf_startbitField = 0;
            this.m_regField.rf_widthField = 8;
            this.m_regField.rf_readonlyField = true;
            // One field per axis register means a tool reading XDATA sees the whole byte as one
            // value from 0 to 255.
            this.m_refDef.register_Field.Add(this.m_regField);
            m_regnamedef.Add(this.m_refDef.r_nameField, this.m_refDef);

            // register offset 0x09
            this.m_refDef = new register_definition();
            this.m_refDef.register_Field = new List<register_field>();
            // YDATA repeats the XDATA layout at the next address, 09.
            this.m_refDef.r_nameField = "YDATA";
            this.m_refDef.r_descriptionField = "Holds Y-axis acceleration data";
            this.m_refDef.r_addressField = "09";
            this.m_refDef.r_widthField = 8;
            this.m_refDef.r_categoryField = "Register Summary";
            this.m_refDef.r_displayField = true;
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "YDATA";
            // Only the text differs from XDATA. Start bit 0, width 8 and the read-only flag are
            // the same.
            this.m_regField.rf_descriptionField = "holds the 8 most-significant bits of the Y-axis acceleration data";
            this.m_regField.rf_startbitField = 0;
            this.m_regField.rf_widthField = 8;
            this.m_regField.rf_readonlyField = true;
            this.m_refDef.register_Field.Add(this.m_regField);
            m_regnamedef.Add(this.m_refDef.r_nameField, this.m_refDef);

            // register offset 0x0A
            this.m_refDef = new register_definition();
            this.m_refDef.register_Field = new List<register_field>();
            // ZDATA completes the three 8-bit axis registers at 08, 09 and 0A.
            this.m_refDef.r_nameField = "ZDATA";
            this.m_refDef.r_descriptionField = "Holds Z-axis acceleration data";
            // Hex addresses use uppercase letters, as in "0A", in every block.
            this.m_refDef.r_addressField = "0A";
            this.m_refDef.r_widthField = 8;
            this.m_refDef.r_categoryField = "Register Summary";
            this.m_refDef.r_displayField = true;
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "ZDATA";
            this.m_regField.rf_descriptionField = "holds the 8 most-significant bits of the Z-axis acceleration data";
            this.m_regField.rf_startbitField = 0;
            this.m_regField.rf_widthField = 8;
            this.m_regField.rf_readonlyField = true;
            this.m_refDef.register_Field.Add(this.m_regField);
            m_regnamedef.Add(this.m_refDef.r_nameField, this.m_refDef);

            // register offset 0x0B
            this.m_refDef = new register_definition();
            this.m_refDef.register_Field = new List<register_field>();
            // STATUS is split into eight one-bit read-only flags, at bits 0 through 7, that
            // together fill the byte.
            this.m_refDef.r_nameField = "STATUS";
            this.m_refDef.r_descriptionField = "Conditions of the ADXL362 sensor";
            this.m_refDef.r_addressField = "0B";
            this.m_refDef.r_widthField = 8;
            this.m_refDef.r_categoryField = "Register Summary";
            this.m_refDef.r_displayField = true;
            this.m_regField = new register_field();
            // Field names such as DATA_READY also appear in INTMAP1 and INTMAP2. Field names only
            // need to be unique within their own register, because each register has its own list.
            this.m_regField.rf_nameField = "DATA_READY";
            // Each one-bit field here is selected by the mask 1 << rf_startbitField. For example,
            // a STATUS byte of 0x41 has bit 0 (DATA_READY) and bit 6 (AWAKE) set and every other
            // flag clear.
            this.m_regField.rf_descriptionField = "New valid sample is available to be read";
            this.m_regField.rf_startbitField = 0;
            this.m_regField.rf_widthField = 1;
            this.m_regField.rf_readonlyField = true;
            // The same m_regField slot is reused for all eight fields, but each one gets its own
            // new object first, so the list ends up with eight distinct entries.
            this.m_refDef.register_Field.Add(this.m_regField);

            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "FIFO_READY";
            this.m_regField.rf_descriptionField = "Sample available in the FIFO output buffer";
            // Start bits rise by one per field with width 1, so each flag's start bit equals its
            // position in the list.
            this.m_regField.rf_startbitField = 1;
            this.m_regField.rf_widthField = 1;
            this.m_regField.rf_readonlyField = true;
            this.m_refDef.register_Field.Add(this.m_regField);

            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "FIFO_WATERMARK";
            this.m_regField.rf_descriptionField = "FIFO contains at least the desired number of samples";
            this.m_regField.rf_startbitField = 2;
            this.m_regField.rf_widthField = 1;
            this.m_regField.rf_readonlyField = true;
            this.m_refDef.register_Field.Add(this.m_regField);

            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "FIFO_OVERRUN";
            // The description string is stored exactly as written. It is display text only.
            this.m_regField.rf_descriptionField = "FIFO has overrun or overflowed,such that new data replaces unread data";
            this.m_regField.rf_startbitField = 3;
            this.m_regField.rf_widthField = 1;
            this.m_regField.rf_readonlyField = true;
            this.m_refDef.register_Field.Add(this.m_regField);

            this.m_regField = new register_field();
            // ACT is bit 4, which is mask 0x10, so 0x10 in STATUS means only this flag is set.
            this.m_regField.rf_nameField = "ACT";
            this.m_regField.rf_descriptionField = "Activity detection function";
            this.m_regField.rf_startbitField = 4;
            this.m_regField.rf_widthField = 1;
            this.m_regField.rf_readonlyField = true;
            this.m_refDef.register_Field.Add(this.m_regField);

            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "INACT";
            this.m_regField.rf_descriptionField = "Inactivity detection function has detected";
            this.m_regField.rf_startbitField = 5;
            this.m_regField.rf_widthField = 1;
            this.m_regField.rf_readonlyField = true;
            this.m_refDef.register_Field.Add(this.m_regField);

            this.m_regField = new register_field();
            // AWAKE is bit 6, mask 0x40.
            this.m_regField.rf_nameField = "AWAKE";
            this.m_regField.rf_descriptionField = "Indicates whether the accelerometer is in an active/inactive";
            this.m_regField.rf_startbitField = 6;
            this.m_regField.rf_widthField = 1;
            this.m_regField.rf_readonlyField = true;
            this.m_refDef.register_Field.Add(this.m_regField);

            this.m_regField = new register_field();
            // ERR_USER_REGS takes the top bit, 7, which is mask 0x80. That makes it the eighth and
            // last field, completing the byte.
            this.m_regField.rf_nameField = "ERR_USER_REGS";
            this.m_regField.rf_descriptionField = "SEU Error Detect";
            this.m_regField.rf_startbitField = 7;
            this.m_regField.rf_widthField = 1;
            this.m_regField.rf_readonlyField = true;
            this.m_refDef.register_Field.Add(this.m_regField);

            // The map Add comes only after all eight fields, so the entry is complete by the time
            // the next block reassigns m_refDef.
            m_regnamedef.Add(this.m_refDef.r_nameField, this.m_refDef);

            // register offset 0x0C
            this.m_refDef = new register_definition();
            this.m_refDef.register_Field = new List<register_field>();
            // FIFO_ENTRIES_L is the low half of a two-register count. Its high bits live in
            // FIFO_ENTRIES_H at the next address, 0D.
            this.m_refDef.r_nameField = "FIFO_ENTRIES_L";
            this.m_refDef.r_descriptionField = "Contains the least significant byte of FIFO";
            this.m_refDef.r_addressField = "0C";
            this.m_refDef.r_widthField = 8;
            this.m_refDef.r_categoryField = "Register Summary";
            // The FIFO entry count and the split data and temperature registers below set
            // r_displayField to false. The tool can use this flag to leave them out of its default
            // view.
            this.m_refDef.r_displayField = false;
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "FIFO_ENTRIES_L";
            this.m_regField.rf_descriptionField = "contains the least significant byte of FIFO";
            this.m_regField.rf_startbitField = 0;
            this.m_regField.rf_widthField = 8;
            // The entry count is marked read-only like every register before 1F.
            this.m_regField.rf_readonlyField = true;
            this.m_refDef.register_Field.Add(this.m_regField);

            m_regnamedef.Add(this.m_refDef.r_nameField, this.m_refDef);

            // register offset 0x0D
            this.m_refDef = new register_definition();
            this.m_refDef.register_Field = new List<register_field>();
            this.m_refDef.r_nameField = "FIFO_ENTRIES_H";
            // The count is read as (H & 0x03) << 8 | L. Only H's bits 0 and 1 contribute.
            this.m_refDef.r_descriptionField = "contains the two most significant bits of FIFO";
            this.m_refDef.r_addressField = "0D";
            this.m_refDef.r_widthField = 8;
            this.m_refDef.r_categoryField = "Register Summary";
            this.m_refDef.r_displayField = false;
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "FIFO_ENTRIES_H";
            this.m_regField.rf_descriptionField = "contains the two most significant bits of FIFO";
            // FIFO_ENTRIES_H adds 2 bits above FIFO_ENTRIES_L's 8, giving a 10-bit count. For
            // example, H=0x01 and L=0x10 give 0x110, which is 272. The largest value is 1023.
            this.m_regField.rf_startbitField = 0;
            // Width 2 gives this field the values 0 to 3, which become bits 8 and 9 of the
            // combined count.
            this.m_regField.rf_widthField = 2;
            this.m_regField.rf_readonlyField = true;
            this.m_refDef.register_Field.Add(this.m_regField);

            this.m_regField = new register_field();
            // UNUSED is a plain field name, not a key in m_regnamedef, so it can appear in several
            // registers without clashing.
            this.m_regField.rf_nameField = "UNUSED";
            this.m_regField.rf_descriptionField = "NotUsed";
            // The spare bits are described as their own field so that bits 2 to 7 are still
            // covered: width 2 plus width 6 makes 8.
            this.m_regField.rf_startbitField = 2;
            this.m_regField.rf_widthField = 6;
            // Here the spare bits are marked read-only to match the rest of the register.
            this.m_regField.rf_readonlyField = true;
            this.m_refDef.register_Field.Add(this.m_regField);
            m_regnamedef.Add(this.m_refDef.r_nameField, this.m_refDef);

            // register offset 0x0E
            this.m_refDef = new register_definition();
            this.m_refDef.register_Field = new List<register_field>();
            // Each axis value is spread over an _L byte (8 bits) and the low 4 bits of its _H
            // byte, which makes 12 bits. For example, L=0x34 with H low nibble 0x2 gives 0x234.
            this.m_refDef.r_nameField = "XDATA_L";
            // XDATA_L is not flagged for display, unlike the 8-bit XDATA at 08 that carries the
            // same axis.
            this.m_refDef.r_descriptionField = "contains the 8 least-significant bits of XDATA";
            this.m_refDef.r_addressField = "0E";
            this.m_refDef.r_widthField = 8;
            this.m_refDef.r_categoryField = "Register Summary";
            this.m_refDef.r_displayField = false;
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "XDATA_L";
            // This description text is the same on every split data and temperature register. It
            // is stored as given and nothing acts on it.
            this.m_regField.rf_descriptionField = "Write 0x00";
            this.m_regField.rf_startbitField = 0;
            this.m_regField.rf_widthField = 8;
            // The split data registers are read-only like the rest of the block up to 17.
            this.m_regField.rf_readonlyField = true;
            this.m_refDef.register_Field.Add(this.m_regField);
            m_regnamedef.Add(this.m_refDef.r_nameField, this.m_refDef);

            // register offset 0x0F
            this.m_refDef = new register_definition();
            this.m_refDef.register_Field = new List<register_field>();
            // XDATA_H pairs with XDATA_L at 0E. The low nibble of this register supplies bits 8 to
            // 11 of the combined value.
            this.m_refDef.r_nameField = "XDATA_H";
            this.m_refDef.r_descriptionField = "Contains the 4 most-significant bits of XDATA";
            this.m_refDef.r_addressField = "0F";
            this.m_refDef.r_widthField = 8;
            this.m_refDef.r_categoryField = "Register Summary";
            this.m_refDef.r_displayField = false;
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "XDATA_H";
            this.m_regField.rf_descriptionField = "Write 0x00";
            this.m_regField.rf_startbitField = 0;
            // In each _H register the data field takes bits 0 to 3, and SX takes bits 4 to 7 (4 +
            // 4 = 8).
            this.m_regField.rf_widthField = 4;
            this.m_regField.rf_readonlyField = true;
            this.m_refDef.register_Field.Add(this.m_regField);
            this.m_regField = new register_field();
            // SX is defined again in every _H register. Each register has its own field object, so
            // changing one SX leaves the others untouched.
            this.m_regField.rf_nameField = "SX";
            this.m_regField.rf_descriptionField = "Denotes a sign extension bit";
            // With start 4 and width 4, SX is extracted as (H >> 4) & 0x0F. For example, H = 0xF8
            // gives 0xF for SX and 0x8 for the data nibble (H & 0x0F).
            this.m_regField.rf_startbitField = 4;
            this.m_regField.rf_widthField = 4;
            this.m_regField.rf_readonlyField = true;
            // Two fields go into XDATA_H's list, the data nibble first and SX second, matching the
            // ascending start bits.
            this.m_refDef.register_Field.Add(this.m_regField);
            m_regnamedef.Add(this.m_refDef.r_nameField, this.m_refDef);

            // register offset 0x10
            this.m_refDef = new register_definition();
            this.m_refDef.register_Field = new List<register_field>();
            // The Y-axis pair at 10 and 11 repeats the X-axis pair layout exactly, with addresses
            // shifted by two.
            this.m_refDef.r_nameField = "YDATA_L";
            this.m_refDef.r_descriptionField = "Contains the 8 least-significant bits of YDATA";
            this.m_refDef.r_addressField = "10";
            this.m_refDef.r_widthField = 8;
            this.m_refDef.r_categoryField = "Register Summary";
            this.m_refDef.r_displayField = false;
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "YDATA_L";
            this.m_regField.rf_descriptionField = "Write 0x00";
            this.m_regField.rf_startbitField = 0;
            this.m_regField.rf_widthField = 8;
            this.m_regField.rf_readonlyField = true;
            this.m_refDef.register_Field.Add(this.m_regField);
            m_regnamedef.Add(this.m_refDef.r_nameField, this.m_refDef);

            // register offset 0x11
            this.m_refDef = new register_definition();
            this.m_refDef.register_Field = new List<register_field>();
            this.m_refDef.r_nameField = "YDATA_H";
            this.m_refDef.r_descriptionField = "contains the 4 most-significant bits of YDATA";
            this.m_refDef.r_addressField = "11";
            this.m_refDef.r_widthField = 8;
            this.m_refDef.r_categoryField = "Register Summary";
            this.m_refDef.r_displayField = false;
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "YDATA_H";
            this.m_regField.rf_descriptionField = "Write 0x00";
            this.m_regField.rf_startbitField = 0;
            // Width 4 gives this data field values 0 to 15, the upper nibble of the 12-bit Y
            // value.
            this.m_regField.rf_widthField = 4;
            this.m_regField.rf_readonlyField = true;
            this.m_refDef.register_Field.Add(this.m_regField);
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "SX";
            this.m_regField.rf_descriptionField = "denotes a sign extension bit";
            this.m_regField.rf_startbitField = 4;
            this.m_regField.rf_widthField = 4;
            this.m_regField.rf_readonlyField = true;
            this.m_refDef.register_Field.Add(this.m_regField);
            m_regnamedef.Add(this.m_refDef.r_nameField, this.m_refDef);

            // register offset 0x12
            this.m_refDef = new register_definition();
            this.m_refDef.register_Field = new List<register_field>();
            // The Z-axis pair at 12 and 13 repeats the same L/H layout.
            this.m_refDef.r_nameField = "ZDATA_L";
            // The trailing space in this description is kept as part of the stored text.
            this.m_refDef.r_descriptionField = "Contains the 8 least-significant bits of ZDATA ";
            this.m_refDef.r_addressField = "12";
            this.m_refDef.r_widthField = 8;
            this.m_refDef.r_categoryField = "Register Summary";
            this.m_refDef.r_displayField = false;
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "ZDATA_L";
            this.m_regField.rf_descriptionField = "Write 0x00";
            this.m_regField.rf_startbitField = 0;
            this.m_regField.rf_widthField = 8;
            this.m_regField.rf_readonlyField = true;
            this.m_refDef.register_Field.Add(this.m_regField);
            m_regnamedef.Add(this.m_refDef.r_nameField, this.m_refDef);

            // register offset 0x13
            this.m_refDef = new register_definition();
            this.m_refDef.register_Field = new List<register_field>();
            this.m_refDef.r_nameField = "ZDATA_H";
            this.m_refDef.r_descriptionField = "contains the 4 most-significant bits of ZDATA";
            this.m_refDef.r_addressField = "13";
            this.m_refDef.r_widthField = 8;
            this.m_refDef.r_categoryField = "Register Summary";
            this.m_refDef.r_displayField = false;
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "ZDATA_H";
            this.m_regField.rf_descriptionField = "Write 0x00";
            this.m_regField.rf_startbitField = 0;
            // As in the other _H registers, the data field takes the low nibble and SX the high
            // nibble.
            this.m_regField.rf_widthField = 4;
            this.m_regField.rf_readonlyField = true;
            this.m_refDef.register_Field.Add(this.m_regField);
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "SX";
            this.m_regField.rf_descriptionField = "denotes a sign extension bit";
            this.m_regField.rf_startbitField = 4;
            this.m_regField.rf_widthField = 4;
            this.m_regField.rf_readonlyField = true;
            this.m_refDef.register_Field.Add(this.m_regField);
            m_regnamedef.Add(this.m_refDef.r_nameField, this.m_refDef);

            // register offset 0x14
            this.m_refDef = new register_definition();
            this.m_refDef.register_Field = new List<register_field>();
            // The temperature value uses the same 8 + 4 bit split and SX layout as the axis
            // registers.
            this.m_refDef.r_nameField = "TEMP_L";
            this.m_refDef.r_descriptionField = "contains the 8 least-significant bits of Temperature data";
            this.m_refDef.r_addressField = "14";
            this.m_refDef.r_widthField = 8;
            this.m_refDef.r_categoryField = "Register Summary";
            this.m_refDef.r_displayField = false;
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "TEMP_L";
            this.m_regField.rf_descriptionField = "Write 0x00";
            this.m_regField.rf_startbitField = 0;
            this.m_regField.rf_widthField = 8;
            this.m_regField.rf_readonlyField = true;
            this.m_refDef.register_Field.Add(this.m_regField);
            m_regnamedef.Add(this.m_refDef.r_nameField, this.m_refDef);

            // register offset 0x15
            this.m_refDef = new register_definition();
            this.m_refDef.register_Field = new List<register_field>();
            this.m_refDef.r_nameField = "TEMP_H";
            this.m_refDef.r_descriptionField = "contains the 4 most-significant bits of Temperature data";
            this.m_refDef.r_addressField = "15";
            this.m_refDef.r_widthField = 8;
            this.m_refDef.r_categoryField = "Register Summary";
            this.m_refDef.r_displayField = false;
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "TEMP_H";
            this.m_regField.rf_descriptionField = "Write 0x00";
            this.m_regField.rf_startbitField = 0;
            // Only the low nibble carries temperature bits. SX fills the rest, so the combined
            // value is TEMP_L | (TEMP_H & 0x0F) << 8.
            this.m_regField.rf_widthField = 4;
            this.m_regField.rf_readonlyField = true;
            this.m_refDef.register_Field.Add(this.m_regField);
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "SX";
            this.m_regField.rf_descriptionField = "denotes a sign extension bit";
            this.m_regField.rf_startbitField = 4;
            this.m_regField.rf_widthField = 4;
            this.m_regField.rf_readonlyField = true;
            this.m_refDef.register_Field.Add(this.m_regField);
            m_regnamedef.Add(this.m_refDef.r_nameField, this.m_refDef);

            // register offset 0x16
            this.m_refDef = new register_definition();
            this.m_refDef.register_Field = new List<register_field>();
            // The two reserved registers use different strings, "Reserved" and "RESERVED", because
            // the register name is the map key. Giving them the same name would make them collide.
            this.m_refDef.r_nameField = "Reserved";
            this.m_refDef.r_descriptionField = "Reserved";
            // Reserved registers still get entries, so addresses 16 and 17 show up in the map with
            // one read-only field each.
            this.m_refDef.r_addressField = "16";
            this.m_refDef.r_widthField = 8;
            this.m_refDef.r_categoryField = "Register Summary";
            // Unlike the split data registers, both reserved registers are flagged for display.
            this.m_refDef.r_displayField = true;
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "Reserved";
            this.m_regField.rf_descriptionField = "Reserved";
            this.m_regField.rf_startbitField = 0;
            this.m_regField.rf_widthField = 8;
            this.m_regField.rf_readonlyField = true;
            this.m_refDef.register_Field.Add(this.m_regField);
            m_regnamedef.Add(this.m_refDef.r_nameField, this.m_refDef);

            // register offset 0x17
            this.m_refDef = new register_definition();
            this.m_refDef.register_Field = new List<register_field>();
            // Only the letter case separates this key from "Reserved". That works only because the
            // map treats keys as different when their case differs.
            this.m_refDef.r_nameField = "RESERVED";
            this.m_refDef.r_descriptionField = "RESERVED";
            this.m_refDef.r_addressField = "17";
            this.m_refDef.r_widthField = 8;
            this.m_refDef.r_categoryField = "Register Summary";
            this.m_refDef.r_displayField = true;
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "RESERVED";
            this.m_regField.rf_descriptionField = "RESERVED";
            this.m_regField.rf_startbitField = 0;
            this.m_regField.rf_widthField = 8;
            this.m_regField.rf_readonlyField = true;
            this.m_refDef.register_Field.Add(this.m_regField);
            // Offsets 0x18 to 0x1E have no entry.
            m_regnamedef.Add(this.m_refDef.r_nameField, this.m_refDef);

            // register offset 0x1F
            this.m_refDef = new register_definition();
            this.m_refDef.register_Field = new List<register_field>();
            // SOFT_RESET sits at 1F, after the gap from 18 to 1E.
            this.m_refDef.r_nameField = "SOFT_RESET";
            this.m_refDef.r_descriptionField = "resets the ADXL362";
            this.m_refDef.r_addressField = "1F";
            this.m_refDef.r_widthField = 8;
            this.m_refDef.r_categoryField = "Register Summary";
            this.m_refDef.r_displayField = true;
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "SOFT_RESET";
            // The value in this description is only text. Writing it to the device is left to
            // whatever tool uses this map.
            this.m_regField.rf_descriptionField = "Write to 0x52";
            this.m_regField.rf_startbitField = 0;
            this.m_regField.rf_widthField = 8;
            // SOFT_RESET is the first register whose field is writable. Every register before it
            // is entirely read-only.
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            m_regnamedef.Add(this.m_refDef.r_nameField, this.m_refDef);


            // register offset 0x20
            this.m_refDef = new register_definition();
            this.m_refDef.register_Field = new List<register_field>();
            // THRESH_ACT is made of THRESH_ACT_L's 8 bits plus the low 3 bits of THRESH_ACT_H,
            // which makes 11 bits. The largest value is 0x7FF, which is 2047. For example, H=0x01
            // and L=0x00 give 256.
            this.m_refDef.r_nameField = "THRESH_ACT_L";
            this.m_refDef.r_descriptionField = "Contains the least significant byte of the THRESH_ACT";
            // THRESH_ACT_L and THRESH_ACT_H sit at consecutive addresses, 20 and 21, low byte
            // first.
            this.m_refDef.r_addressField = "20";
            this.m_refDef.r_widthField = 8;
            this.m_refDef.r_categoryField = "Register Summary";
            // The threshold, timer and control registers from 20 onward are all flagged for
            // display.
            this.m_refDef.r_displayField = true;
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "THRESH_ACT_L";
            this.m_regField.rf_descriptionField = "Write to 0x00";
            this.m_regField.rf_startbitField = 0;
            this.m_regField.rf_widthField = 8;
            // The threshold low byte is writable across all 8 bits.
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            m_regnamedef.Add(this.m_refDef.r_nameField, this.m_refDef);

            // register offset 0x21
            this.m_refDef = new register_definition();
            this.m_refDef.register_Field = new List<register_field>();
            this.m_refDef.r_nameField = "THRESH_ACT_H";
            this.m_refDef.r_descriptionField = "Contains the most significant bits of the THRESH_ACT";
            this.m_refDef.r_addressField = "21";
            this.m_refDef.r_widthField = 8;
            this.m_refDef.r_categoryField = "Register Summary";
            this.m_refDef.r_displayField = true;
            this.m_regField = new register_field();
            // The combined threshold is read as L | (H & 0x07) << 8. Only this field's three bits
            // enter the value.
            this.m_regField.rf_nameField = "THRESH_ACT_H";
            this.m_regField.rf_descriptionField = "Write to 0x00";
            this.m_regField.rf_startbitField = 0;
            // Only bits 0 to 2 carry the threshold. The UNUSED field covers bits 3 to 7 (3 + 5 =
            // 8).
            this.m_regField.rf_widthField = 3;
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "UNUSED";
            this.m_regField.rf_descriptionField = "Write 0x0";
            this.m_regField.rf_startbitField = 3;
            this.m_regField.rf_widthField = 5;
            // This UNUSED field is writable, while the UNUSED field in FIFO_ENTRIES_H is
            // read-only. The flag follows each register's setting, not the field name.
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            m_regnamedef.Add(this.m_refDef.r_nameField, this.m_refDef);

            // register offset 0x22
            this.m_refDef = new register_definition();
            this.m_refDef.register_Field = new List<register_field>();
            // TIME_ACT is a single 8-bit writable field, so its value runs from 0 to 255 with no
            // companion register.
            this.m_refDef.r_nameField = "TIME_ACT";
            this.m_refDef.r_descriptionField = "Activity timer";
            this.m_refDef.r_addressField = "22";
            this.m_refDef.r_widthField = 8;
            this.m_refDef.r_categoryField = "Register Summary";
            this.m_refDef.r_displayField = true;
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "TIME_ACT";
            this.m_regField.rf_descriptionField = "write to 0x00";
            this.m_regField.rf_startbitField = 0;
            this.m_regField.rf_widthField = 8;
            // Writable like every field from 1F onward.
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            m_regnamedef.Add(this.m_refDef.r_nameField, this.m_refDef);

            // register offset 0x23
            this.m_refDef = new register_definition();
            this.m_refDef.register_Field = new List<register_field>();
            // THRESH_INACT_L at 23 is the low byte of the second 11-bit threshold.
            this.m_refDef.r_nameField = "THRESH_INACT_L";
            this.m_refDef.r_descriptionField = "Contains the least significant byte of THRESH_INACT";
            this.m_refDef.r_addressField = "23";
            this.m_refDef.r_widthField = 8;
            this.m_refDef.r_categoryField = "Register Summary";
            this.m_refDef.r_displayField = true;
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "THRESH_INACT_L";
            this.m_regField.rf_descriptionField = "write to 0x00";
            this.m_regField.rf_startbitField = 0;
            this.m_regField.rf_widthField = 8;
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            m_regnamedef.Add(this.m_refDef.r_nameField, this.m_refDef);

            // register offset 0x24
            this.m_refDef = new register_definition();
            this.m_refDef.register_Field = new List<register_field>();
            // THRESH_INACT uses the same 8 + 3 bit split as THRESH_ACT.
            this.m_refDef.r_nameField = "THRESH_INACT_H";
            this.m_refDef.r_descriptionField = "Contains the most significant bits of THRESH_INACT";
            this.m_refDef.r_addressField = "24";
            this.m_refDef.r_widthField = 8;
            this.m_refDef.r_categoryField = "Register Summary";
            this.m_refDef.r_displayField = true;
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "THRESH_INACT_H";
            this.m_regField.rf_descriptionField = "Write 0x00";
            this.m_regField.rf_startbitField = 0;
            // Width 3 limits this part to 0 to 7. For example, H = 0x07 with L = 0xFF gives 0x7FF.
            this.m_regField.rf_widthField = 3;
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "UNUSED";
            this.m_regField.rf_descriptionField = "Unused";
            this.m_regField.rf_startbitField = 3;
            this.m_regField.rf_widthField = 5;
            // This spare-bit field is writable, the same as in THRESH_ACT_H.
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            m_regnamedef.Add(this.m_refDef.r_nameField, this.m_refDef);

            // register offset 0x25
            this.m_refDef = new register_definition();
            this.m_refDef.register_Field = new List<register_field>();
            // TIME_INACT uses all 16 bits of the _L and _H pair. For example, H=0x01 and L=0x00
            // give 256, and the largest value is 65535.
            this.m_refDef.r_nameField = "TIME_INACT_L";
            this.m_refDef.r_descriptionField = "Contains the least significant byte of TIME_INACT ";
            this.m_refDef.r_addressField = "25";
            this.m_refDef.r_widthField = 8;
            this.m_refDef.r_categoryField = "Register Summary";
            this.m_refDef.r_displayField = true;
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "TIME_INACT_L";
            this.m_regField.rf_descriptionField = "Write 0x00";
            this.m_regField.rf_startbitField = 0;
            this.m_regField.rf_widthField = 8;
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            m_regnamedef.Add(this.m_refDef.r_nameField, this.m_refDef);

            // register offset 0x26
            this.m_refDef = new register_definition();
            this.m_refDef.register_Field = new List<register_field>();
            // Unlike the threshold _H registers, TIME_INACT_H has a single 8-bit field and no
            // UNUSED field, because the whole byte is data.
            this.m_refDef.r_nameField = "TIME_INACT_H";
            this.m_refDef.r_descriptionField = "Contains the most significant byte of TIME_INACT";
            this.m_refDef.r_addressField = "26";
            this.m_refDef.r_widthField = 8;
            this.m_refDef.r_categoryField = "Register Summary";
            this.m_refDef.r_displayField = true;
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "TIME_INACT_H";
            this.m_regField.rf_descriptionField = "Write 0x00";
            this.m_regField.rf_startbitField = 0;
            // Width 8 here makes the pair a full 16-bit value, read as L | H << 8.
            this.m_regField.rf_widthField = 8;
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            m_regnamedef.Add(this.m_refDef.r_nameField, this.m_refDef);

            // register offset 0x27
            this.m_refDef = new register_definition();
            this.m_refDef.register_Field = new List<register_field>();
            // The widths here are 1+1+1+1+2+2, which covers bits 0 to 7. LINKLOOP is a 2-bit
            // field, so a change to its width has to shift RES to match.
            this.m_refDef.r_nameField = "ACT_INACT_CTL";
            this.m_refDef.r_descriptionField = "ACTIVITY/INACTIVITY CONTROL REGISTER";
            this.m_refDef.r_addressField = "27";
            this.m_refDef.r_widthField = 8;
            this.m_refDef.r_categoryField = "Register Summary";
            this.m_refDef.r_displayField = true;
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "ACT_EN";
            // Fields are listed from bit 0 upward. ACT_EN is mask 0x01.
            this.m_regField.rf_descriptionField = "Activity Enable";
            this.m_regField.rf_startbitField = 0;
            this.m_regField.rf_widthField = 1;
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "ACT_REF";
            // ACT_REF is bit 1, mask 0x02.
            this.m_regField.rf_descriptionField = "Referenced / Absolute Activity Select";
            this.m_regField.rf_startbitField = 1;
            this.m_regField.rf_widthField = 1;
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "INACT_EN";
            this.m_regField.rf_descriptionField = "Inactivity Enable.";
            // INACT_EN is bit 2, mask 0x04.
            this.m_regField.rf_startbitField = 2;
            this.m_regField.rf_widthField = 1;
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "INACT_REF";
            this.m_regField.rf_descriptionField = "Referenced / Absolute Inactivity Select";
            // INACT_REF is bit 3, mask 0x08.
            this.m_regField.rf_startbitField = 3;
            this.m_regField.rf_widthField = 1;
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "LINKLOOP";
            this.m_regField.rf_descriptionField = "Use for Free-Fall Detection applications";
            // LINKLOOP is read as (reg >> 4) & 0x03. For example, reg = 0x35 gives LINKLOOP 3,
            // with ACT_EN and INACT_EN set.
            this.m_regField.rf_startbitField = 4;
            this.m_regField.rf_widthField = 2;
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "RES";
            this.m_regField.rf_descriptionField = "Unused bits.";
            // RES takes bits 6 and 7 and is still marked writable, like every field in this
            // register.
            this.m_regField.rf_startbitField = 6;
            this.m_regField.rf_widthField = 2;
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            m_regnamedef.Add(this.m_refDef.r_nameField, this.m_refDef);


            // register offset 0x28
            this.m_refDef = new register_definition();
            this.m_refDef.register_Field = new List<register_field>();
            this.m_refDef.r_nameField = "FIFO_CONTROL";
            this.m_refDef.r_descriptionField = "FIFO CONTROL REGISTER";
            this.m_refDef.r_addressField = "28";
            this.m_refDef.r_widthField = 8;
            this.m_refDef.r_categoryField = "Register Summary";
            this.m_refDef.r_displayField = true;
            this.m_regField = new register_field();
            // FIFO_MODE is 2 bits wide at bits 0 and 1. The other fields start at bit 2 and, with
            // UNUSED at bits 4 to 7, fill the byte.
            this.m_regField.rf_nameField = "FIFO_MODE";
            this.m_regField.rf_descriptionField = "Enables the FIFO and selects the mode";
            // FIFO_MODE is read as reg & 0x03, which gives values 0 to 3.
            this.m_regField.rf_startbitField = 0;
            this.m_regField.rf_widthField = 2;
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "FIFO_TEMP";
            this.m_regField.rf_descriptionField = "Temperature data is stored in the FIFO along with acceleration data";
            // FIFO_TEMP is bit 2, mask 0x04.
            this.m_regField.rf_startbitField = 2;
            this.m_regField.rf_widthField = 1;
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "AH";
            this.m_regField.rf_descriptionField = "Above Half.";
            // AH is bit 3, mask 0x08.
            this.m_regField.rf_startbitField = 3;
            this.m_regField.rf_widthField = 1;
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "UNUSED";
            this.m_regField.rf_descriptionField = "Unused bits";
            this.m_regField.rf_startbitField = 4;
            // UNUSED ends at bit 4 + 4 - 1 = 7, which closes the byte.
            this.m_regField.rf_widthField = 4;
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            m_regnamedef.Add(this.m_refDef.r_nameField, this.m_refDef);

            // register offset 0x29
            this.m_refDef = new register_definition();
            this.m_refDef.register_Field = new List<register_field>();
            this.m_refDef.r_nameField = "FIFO_SAMPLES";
            this.m_refDef.r_descriptionField = "Samples to store in the FIFO";
            this.m_refDef.r_addressField = "29";
            this.m_refDef.r_widthField = 8;
            this.m_refDef.r_categoryField = "Register Summary";
            this.m_refDef.r_displayField = true;
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "FIFO_SAMPLES";
            // FIFO_SAMPLES takes up the whole byte as one writable field.
            this.m_regField.rf_descriptionField = "default value is 0x80 to avoid triggering the FIFO Watermark interrupt";
            this.m_regField.rf_startbitField = 0;
            this.m_regField.rf_widthField = 8;
            // Writable, so a tool can set all 8 bits of the sample count through this single
            // field.
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            m_regnamedef.Add(this.m_refDef.r_nameField, this.m_refDef);

            // register offset 0x2A
            this.m_refDef = new register_definition();
            this.m_refDef.register_Field = new List<register_field>();
            // INTMAP1 and INTMAP2 have the same layout, seven interrupt bits plus INT_LOW at bit
            // 7. A change to one should normally be copied to the other.
            this.m_refDef.r_nameField = "INTMAP1";
            this.m_refDef.r_descriptionField = "INT1 FUNCTION MAP REGISTER";
            this.m_refDef.r_addressField = "2A";
            this.m_refDef.r_widthField = 8;
            this.m_refDef.r_categoryField = "Register Summary";
            this.m_refDef.r_displayField = true;
            this.m_regField = new register_field();
            // This DATA_READY is a separate writable field object from the read-only one in
            // STATUS. The two share a name only.
            this.m_regField.rf_nameField = "DATA_READY";
            this.m_regField.rf_descriptionField = "Data Ready interrupt";
            this.m_regField.rf_startbitField = 0;
            this.m_regField.rf_widthField = 1;
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "FIFO_READY";
            this.m_regField.rf_descriptionField = "FIFO Ready interrupt";
            // Bits 0 to 6 in the INT1 map use the same positions as the matching STATUS flags. For
            // example, bit 1 is FIFO_READY in both.
            this.m_regField.rf_startbitField = 1;
            this.m_regField.rf_widthField = 1;
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "FIFO_WATERMARK";
            this.m_regField.rf_descriptionField = "FIFO Watermark interrupt";
            this.m_regField.rf_startbitField = 2;
            this.m_regField.rf_widthField = 1;
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "FIFO_OVERRUN";
            this.m_regField.rf_descriptionField = "FIFO Overrun interrupt";
            this.m_regField.rf_startbitField = 3;
            this.m_regField.rf_widthField = 1;
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "ACT";
            this.m_regField.rf_descriptionField = "Activity interrupt";
            this.m_regField.rf_startbitField = 4;
            this.m_regField.rf_widthField = 1;
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "INACT";
            this.m_regField.rf_descriptionField = "Inactivity interrupt";
            this.m_regField.rf_startbitField = 5;
            this.m_regField.rf_widthField = 1;
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "AWAKE";
            this.m_regField.rf_descriptionField = "Awake interrupt";
            this.m_regField.rf_startbitField = 6;
            this.m_regField.rf_widthField = 1;
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "INT_LOW";
            this.m_regField.rf_descriptionField = "Interrupt Active Low";
            // INT_LOW takes bit 7, the position ERR_USER_REGS holds in STATUS, so the two
            // registers differ only in their top bit.
            this.m_regField.rf_startbitField = 7;
            this.m_regField.rf_widthField = 1;
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            m_regnamedef.Add(this.m_refDef.r_nameField, this.m_refDef);

            // register offset 0x2B
            this.m_refDef = new register_definition();
            this.m_refDef.register_Field = new List<register_field>();
            this.m_refDef.r_nameField = "INTMAP2";
            this.m_refDef.r_descriptionField = "INT2 FUNCTION MAP REGISTER";
            this.m_refDef.r_addressField = "2B";
            this.m_refDef.r_widthField = 8;
            this.m_refDef.r_categoryField = "Register Summary";
            this.m_refDef.r_displayField = true;
            this.m_regField = new register_field();
            // INTMAP2 builds a fresh set of eight field objects, so editing a field here leaves
            // INTMAP1 unchanged.
            this.m_regField.rf_nameField = "DATA_READY";
            this.m_regField.rf_descriptionField = "Data Ready interrupt";
            this.m_regField.rf_startbitField = 0;
            this.m_regField.rf_widthField = 1;
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "FIFO_READY";
            this.m_regField.rf_descriptionField = "FIFO Ready interrupt";
            this.m_regField.rf_startbitField = 1;
            this.m_regField.rf_widthField = 1;
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "FIFO_WATERMARK";
            this.m_regField.rf_descriptionField = "FIFO Watermark interrupt";
            this.m_regField.rf_startbitField = 2;
            this.m_regField.rf_widthField = 1;
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "FIFO_OVERRUN";
            this.m_regField.rf_descriptionField = "FIFO Overrun interrupt";
            this.m_regField.rf_startbitField = 3;
            this.m_regField.rf_widthField = 1;
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "ACT";
            this.m_regField.rf_descriptionField = "Activity interrupt";
            this.m_regField.rf_startbitField = 4;
            this.m_regField.rf_widthField = 1;
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "INACT";
            this.m_regField.rf_descriptionField = "Inactivity interrupt";
            this.m_regField.rf_startbitField = 5;
            this.m_regField.rf_widthField = 1;
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "AWAKE";
            this.m_regField.rf_descriptionField = "Awake interrupt";
            this.m_regField.rf_startbitField = 6;
            this.m_regField.rf_widthField = 1;
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "INT_LOW";
            this.m_regField.rf_descriptionField = "Interrupt Active Low";
            // As in INTMAP1, INT_LOW is the last field, at bit 7.
            this.m_regField.rf_startbitField = 7;
            this.m_regField.rf_widthField = 1;
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            m_regnamedef.Add(this.m_refDef.r_nameField, this.m_refDef);

            // register offset 0x2C
            this.m_refDef = new register_definition();
            this.m_refDef.register_Field = new List<register_field>();
            this.m_refDef.r_nameField = "FILTER_CTL";
            this.m_refDef.r_descriptionField = "FILTER CONTROL REGISTER";
            this.m_refDef.r_addressField = "2C";
            this.m_refDef.r_widthField = 8;
            this.m_refDef.r_categoryField = "Register Summary";
            this.m_refDef.r_displayField = true;
            this.m_regField = new register_field();
            // The FILTER_CTL widths are 3+1+1+1+2 = 8. RANGE sits at the top two bits, 6 and 7.
            this.m_regField.rf_nameField = "ODR";
            this.m_regField.rf_descriptionField = "configures internal filters bandwidth";
            this.m_regField.rf_startbitField = 0;
            // ODR has width 3, giving values 0 to 7, and is read as reg & 0x07.
            this.m_regField.rf_widthField = 3;
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "EXT_SAMPLE";
            this.m_regField.rf_descriptionField = "External Conversion Control";
            this.m_regField.rf_startbitField = 3;
            // EXT_SAMPLE is bit 3, mask 0x08.
            this.m_regField.rf_widthField = 1;
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "HALF_BW";
            this.m_regField.rf_descriptionField = "used to set filters bandwidth";
            this.m_regField.rf_startbitField = 4;
            // HALF_BW is bit 4, mask 0x10.
            this.m_regField.rf_widthField = 1;
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "RES";
            this.m_regField.rf_descriptionField = "Reserved";
            this.m_regField.rf_startbitField = 5;
            // This RES is one bit wide at bit 5, unlike the two-bit RES in ACT_INACT_CTL.
            this.m_regField.rf_widthField = 1;
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "RANGE";
            this.m_regField.rf_descriptionField = "Measurement Range Selection";
            this.m_regField.rf_startbitField = 6;
            // RANGE is read as (reg >> 6) & 0x03. For example, reg = 0x83 gives RANGE 2 and ODR 3.
            this.m_regField.rf_widthField = 2;
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            m_regnamedef.Add(this.m_refDef.r_nameField, this.m_refDef);

            // register offset 0x2D
            this.m_refDef = new register_definition();
            this.m_refDef.register_Field = new List<register_field>();
            this.m_refDef.r_nameField = "POWER_CTL";
            this.m_refDef.r_descriptionField = "POWER CONTROL REGISTER";
            this.m_refDef.r_addressField = "2D";
            this.m_refDef.r_widthField = 8;
            this.m_refDef.r_categoryField = "Register Summary";
            this.m_refDef.r_displayField = true;
            this.m_regField = new register_field();
            // The POWER_CTL widths are 2+1+1+2+1+1 = 8. MEASURE and LOW_NOISE are each 2 bits
            // wide.
            this.m_regField.rf_nameField = "MEASURE";
            this.m_regField.rf_descriptionField = "Measurement Mode/Standby";
            this.m_regField.rf_startbitField = 0;
            // MEASURE is read as reg & 0x03. For example, reg = 0x02 gives MEASURE 2 with every
            // other field 0.
            this.m_regField.rf_widthField = 2;
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "AUTOSLEEP";
            this.m_regField.rf_descriptionField = "Autosleep mode";
            this.m_regField.rf_startbitField = 2;
            // AUTOSLEEP is bit 2, mask 0x04.
            this.m_regField.rf_widthField = 1;
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "WAKEUP";
            this.m_regField.rf_descriptionField = "Wake-up Mode";
            this.m_regField.rf_startbitField = 3;
            // WAKEUP is bit 3, mask 0x08.
            this.m_regField.rf_widthField = 1;
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "LOW_NOISE";
            this.m_regField.rf_descriptionField = "Selects power/noise tradeoff";
            this.m_regField.rf_startbitField = 4;
            // LOW_NOISE is read as (reg >> 4) & 0x03.
            this.m_regField.rf_widthField = 2;
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "EXT_CLK";
            this.m_regField.rf_descriptionField = "External clock for accelerometer runs";
            this.m_regField.rf_startbitField = 6;
            // EXT_CLK is bit 6, mask 0x40.
            this.m_regField.rf_widthField = 1;
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "RES";
            this.m_regField.rf_descriptionField = "Reserved";
            this.m_regField.rf_startbitField = 7;
            // RES takes the top bit, 7, and is writable like the rest of POWER_CTL.
            this.m_regField.rf_widthField = 1;
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            m_regnamedef.Add(this.m_refDef.r_nameField, this.m_refDef);

            // register offset 0x2E
            this.m_refDef = new register_definition();
            this.m_refDef.register_Field = new List<register_field>();
            this.m_refDef.r_nameField = "SELF_TEST";
            this.m_refDef.r_descriptionField = "self-test function";
            this.m_refDef.r_addressField = "2E";
            this.m_refDef.r_widthField = 8;
            this.m_refDef.r_categoryField = "Register Summary";
            this.m_refDef.r_displayField = true;
            this.m_regField = new register_field();
            // ST is the only meaningful bit in SELF_TEST. UNUSED covers bits 1 to 7.
            this.m_regField.rf_nameField = "ST";
            this.m_regField.rf_descriptionField = "Assert self-test by setting this bit";
            this.m_regField.rf_startbitField = 0;
            // ST is bit 0, mask 0x01, so writing 0x01 sets only this field.
            this.m_regField.rf_widthField = 1;
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            this.m_regField = new register_field();
            this.m_regField.rf_nameField = "UNUSED";
            this.m_regField.rf_descriptionField = "UNUSED";
            this.m_regField.rf_startbitField = 1;
            // Width 7 from bit 1 ends at bit 1 + 7 - 1 = 7, which fills the byte.
            this.m_regField.rf_widthField = 7;
            this.m_regField.rf_readonlyField = false;
            this.m_refDef.register_Field.Add(this.m_regField);
            // This is the last Add. When the method returns, m_refDef and m_regField still refer
            // to SELF_TEST and its UNUSED field, which are also the objects stored in the map.
            m_regnamedef.Add(this.m_refDef.r_nameField, this.m_refDef);

        }
    }
}
