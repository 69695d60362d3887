/*
 * Fills the register catalogue m_regnamedef with nine 32-bit register definitions, each made of a
 * header and an ordered list of bit fields. Each register follows the same steps. A new
 * register_definition goes into the shared member m_refDef and gets a fresh field list and its
 * header values. Each field is then built in the shared member m_regField and appended in
 * ascending start-bit order. Last, the finished definition is added to m_regnamedef under its own
 * name. m_regnamedef must already exist when this method runs, and on return m_refDef and
 * m_regField still refer to the last register and field built, FIFOCON and its top reserved block.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Analog.DataClass;

namespace Analog.Register

{
    public sealed partial class RegisterClass
    {

		/// <summary>
		/// Builds one register_definition per register and stores each in m_regnamedef under its
		/// own name. The same two members, m_refDef and m_regField, are reused for every block.
		/// Each block starts with new objects, so the definitions already stored are not
		/// overwritten when the next block begins.
		/// </summary>
		public void Configure_AWT_Reg_EDA()
        {
            //--------------------------------------------------- ADCFILTERCON REGISTER ----------------------------------------------
            m_refDef = new register_definition();
            // The field list has to exist before the first register_Field.Add below, or that call
            // has nothing to add to. A fresh list per register also keeps fields from one register
            // out of the next.
            m_refDef.register_Field = new List<register_field>();
            // Setting the name here matters beyond display, because the closing m_regnamedef.Add
            // reads r_nameField back as the key. Renaming a register therefore changes the key
            // that later lookups must use.
            m_refDef.r_nameField = "ADCFILTERCON";
            // The description is free text that travels with the definition. Nothing in this
            // method reads it back or checks it against the name.
            m_refDef.r_descriptionField = "ADC Output Filters Configuration Register";
            // Addresses are held as eight hex digits with no prefix, so 0x2044 is written
            // "00002044". Keep the same form when adding registers so they line up with the
            // existing entries.
            m_refDef.r_addressField = "00002044";
            // The fields below are listed from bit 0 upward and, taken together, cover bits 0 to
            // 31 of this width with no gap.
            m_refDef.r_widthField = 32;
            // All nine registers built here carry the same category string. Any grouping done by
            // r_categoryField will put them all in one group.
            m_refDef.r_categoryField = "Register Summary";
            // r_displayField is set to true for every register in this method. None of them is
            // built hidden.
            m_refDef.r_displayField = true;
            

                // Fields are added in ascending start-bit order. A field covers bits startbit to
                // startbit + width - 1, so this one is bit 0 alone.
                m_regField = new register_field();
                // A one-bit field holds only 0 or 1. Its mask works out as ((1 << 1) - 1) << 0 =
                // 0x00000001.
                m_regField.rf_nameField = "ADCSAMPLERATE";
                m_regField.rf_descriptionField = "ADC data rate";
                // Start bit and width together fix the mask as ((1 << width) - 1) << start.
                // Changing either value moves or resizes every bit this field claims, and it can
                // make the field overlap its neighbour.
                m_regField.rf_startbitField = 0;
                m_regField.rf_widthField = 1;
                // The named fields in this register are writable (false). The reserved blocks
                // around them are marked read-only (true).
                m_regField.rf_readonlyField = false;            
                // Add appends to the end of the list, so list position follows the order of these
                // blocks. That is why the blocks are kept in ascending start-bit order.
                m_refDef.register_Field.Add(m_regField);

                // Bits 1 to 3 (start 1, width 3) fill the gap up to LPFBYPEN at bit 4.
                m_regField = new register_field();
                // The name RESERVED appears several times in this register alone. The name by
                // itself does not tell one reserved block from another, but the start bit does.
                m_regField.rf_nameField = "RESERVED";
                m_regField.rf_descriptionField = "Reserved";
                m_regField.rf_startbitField = 1;
                // A width of 3 at start 1 gives the mask ((1 << 3) - 1) << 1 = 0x0000000E, which
                // is bits 1, 2 and 3.
                m_regField.rf_widthField = 3;
                m_regField.rf_readonlyField = true;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "LPFBYPEN";
                m_regField.rf_descriptionField = "50 Hz/60 Hz low-pass filter";
                // Bit 4 alone, mask 0x00000010.
                m_regField.rf_startbitField = 4;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "RESERVED";
                m_regField.rf_descriptionField = "Reserved";
                // This single reserved bit sits between LPFBYPEN at bit 4 and SINC3BYP at bit 6.
                m_regField.rf_startbitField = 5;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = true;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "SINC3BYP";
                m_regField.rf_descriptionField = "Sinc3 filter bypass";
                // Bit 6 alone, mask 0x00000040. Bits 4 to 7 together make up mask 0x000000F0, and
                // this field and AVRGEN take two of those bits.
                m_regField.rf_startbitField = 6;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "AVRGEN";
                m_regField.rf_descriptionField = "ADC average function enable";
                // Bit 7, mask 0x00000080. It is the last bit of the low byte, so the next field,
                // SINC2OSR, begins the second byte at bit 8.
                m_regField.rf_startbitField = 7;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                // Covers bits 8 to 11. As a mask that is 0xF << 8 = 0x00000F00, and the four bits
                // give 16 possible codes.
                m_regField = new register_field();
                m_regField.rf_nameField = "SINC2OSR";
                m_regField.rf_descriptionField = "Sinc2 oversampling rate (OSR)";
                m_regField.rf_startbitField = 8;
                // Reading this field means shifting right by 8 and masking with 0xF. A register
                // value of 0x00000A00 gives code 0xA, which is 10.
                m_regField.rf_widthField = 4;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                // Starts right after SINC2OSR ends (8 + 4 = 12) and covers bits 12 to 13.
                m_regField = new register_field();
                m_regField.rf_nameField = "SINC3OSR";
                m_regField.rf_descriptionField = "Sinc3 filter oversampling rate";
                // A named constant stands where the other blocks use a literal start bit. The
                // register stays gap-free only while BIT_POSITION_12 equals the end of SINC2OSR, 8
                // + 4.
                m_regField.rf_startbitField = BIT_POSITION_12;
                m_regField.rf_widthField = 2;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                // Covers bits 14 to 15. The two bits give four codes for the sample count.
                m_regField = new register_field();
                m_regField.rf_nameField = "AVRGNUM";
                m_regField.rf_descriptionField = "These bits set the number of samples used by the averaging function";
                // The mask is 0x3 << 14 = 0x0000C000. Writing code 2 into this field sets 2 << 14
                // = 0x00008000 and leaves every other bit alone.
                m_regField.rf_startbitField = BIT_POSITION_14;
                m_regField.rf_widthField = 2;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);


                m_regField = new register_field();
                m_regField.rf_nameField = "SINC2CLKENB";
                m_regField.rf_descriptionField = "Sinc2 filter clock enable";
                // This is the first of three one-bit clock enables at bits 16, 17 and 18. Their
                // masks are 0x00010000, 0x00020000 and 0x00040000, which combine to 0x00070000.
                m_regField.rf_startbitField = 16;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "DACWAVECLKENB";
                m_regField.rf_descriptionField = "DAC wave clock enable";
                m_regField.rf_startbitField = 17;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "DFTCLKENB";
                m_regField.rf_descriptionField = "DFT clock enable";
                // Bit 18, mask 0x00040000. It is the last named field, and the reserved block that
                // follows begins right after it at bit 19.
                m_regField.rf_startbitField = 18;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);            

                // The last field fills the top of the register from bit 19. Its width is taken
                // from BIT_POSITION_13 so that 19 + 13 = 32 and the register ends exactly at bit
                // 31.
                m_regField = new register_field();
                m_regField.rf_nameField = "RESERVED";
                m_regField.rf_descriptionField = "Reserved";
                m_regField.rf_startbitField = 19;
                m_regField.rf_widthField = BIT_POSITION_13;  
                // The widths in this register add up as 1+3+1+1+1+1+4+2+2+1+1+1 = 19 before this
                // block. Adding this block's width brings the total to 32 across thirteen fields.
                m_regField.rf_readonlyField = true;            
                m_refDef.register_Field.Add(m_regField);


            // The register is stored under its r_nameField, so the name set above is also the
            // lookup key. Every register added in this method uses a different name.
            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);


             //--------------------------------------------- INTCSEL0 REGISTER ----------------------------------------------
            m_refDef = new register_definition();
            // The fresh list matters here in particular because INTCSEL1 below repeats every field
            // name. If the two registers shared one list, each would end up showing both sets of
            // fields.
            m_refDef.register_Field = new List<register_field>();
            // INTCSEL0 and INTCSEL1 carry identical field lists. Only the name and address (0x3008
            // and 0x300C, four bytes apart) tell them apart.
            m_refDef.r_nameField = "INTCSEL0";
            // INTCSEL0 and INTCSEL1 share this description word for word. Only r_nameField and
            // r_addressField separate them in the catalogue.
            m_refDef.r_descriptionField = "Interrupt Controller Select Registers";
            // Address 0x3008. INTCSEL1 sits four bytes higher at 0x300C, the next 32-bit word.
            m_refDef.r_addressField = "00003008";
            m_refDef.r_widthField = 32;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;


                // Every field in this register is one bit wide, and the field names follow the bit
                // number: INTSELn sits at bit n.
                m_regField = new register_field();
                m_regField.rf_nameField = "INTSEL0";
                m_regField.rf_descriptionField = "ADC result IRQ enable";
                // The mask is 1 << n for the field INTSELn, so INTSEL0 is 0x00000001 and INTSEL31
                // further down is 0x80000000.
                m_regField.rf_startbitField = 0;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "INTSEL1";
                m_regField.rf_descriptionField = "DFT result IRQ enable";
                m_regField.rf_startbitField = 1;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "INTSEL2";
                m_regField.rf_descriptionField = "Sinc2 filter result ready IRQ enable";
                m_regField.rf_startbitField = 2;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);


                m_regField = new register_field();
                m_regField.rf_nameField = "INTSEL3";
                m_regField.rf_descriptionField = "Temperature result IRQ enable";
                m_regField.rf_startbitField = 3;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "INTSEL4";
                m_regField.rf_descriptionField = "ADC minimum fail IRQ enable";
                m_regField.rf_startbitField = 4;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "INTSEL5";
                m_regField.rf_descriptionField = "ADC maximum fail IRQ enable";
                m_regField.rf_startbitField = 5;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "INTSEL6";
                m_regField.rf_descriptionField = "ADC delta fail IRQ enable";
                m_regField.rf_startbitField = 6;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "INTSEL7";
                m_regField.rf_descriptionField = "Mean IRQ enable";
                m_regField.rf_startbitField = 7;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "INTSEL8";
                m_regField.rf_descriptionField = "Variance IRQ enable";
                m_regField.rf_startbitField = 8;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "INTSEL9";
                m_regField.rf_descriptionField = "Custom IRQ 0 enable";
                m_regField.rf_startbitField = 9;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);


                m_regField = new register_field();
                m_regField.rf_nameField = "INTSEL10";
                m_regField.rf_descriptionField = "Custom IRQ 1 enable";
                // Start bits 10 to 15 in this register come from the BIT_POSITION_n constants
                // instead of literals. The INTSELn-at-bit-n pattern holds only while each constant
                // equals the n in its name.
                m_regField.rf_startbitField = BIT_POSITION_10;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "INTSEL11";
                m_regField.rf_descriptionField = "Custom IRQ 2 enable";
                m_regField.rf_startbitField = BIT_POSITION_11;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "INTSEL12";
                m_regField.rf_descriptionField = "Custom IRQ3 enable";
                m_regField.rf_startbitField = BIT_POSITION_12;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "INTSEL13";
                m_regField.rf_descriptionField = "Bootloader done IRQ enable";
                m_regField.rf_startbitField = BIT_POSITION_13;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                // Bit 14 has no interrupt source, so the sequence jumps from INTSEL13 to INTSEL15.
                m_regField = new register_field();
                m_regField.rf_nameField = "RESERVED";
                m_regField.rf_descriptionField = "Reserved";
                m_regField.rf_startbitField = BIT_POSITION_14;
                m_regField.rf_widthField = 1;
                // Every field in both INTCSEL registers, the reserved ones included, carries
                // rf_readonlyField false.
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);


                m_regField = new register_field();
                m_regField.rf_nameField = "INTSEL15";
                m_regField.rf_descriptionField = "End of sequence IRQ enable";
                m_regField.rf_startbitField = BIT_POSITION_15;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "INTSEL16";
                m_regField.rf_descriptionField = "Sequencer timeout finished IRQ enable";
                m_regField.rf_startbitField = 16;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "INTSEL17";
                m_regField.rf_descriptionField = "Sequencer timeout error IRQ enable";
                m_regField.rf_startbitField = 17;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                // Bits 18 to 22 (start 18, width 5) lie between INTSEL17 and INTSEL23, so the next
                // named field starts at 18 + 5 = 23.
                m_regField = new register_field();
                m_regField.rf_nameField = "RESERVED";
                m_regField.rf_descriptionField = "Reserved";
                m_regField.rf_startbitField = 18;
                // Width 5 at start 18 gives the mask 0x1F << 18 = 0x007C0000.
                m_regField.rf_widthField = 5;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "INTSEL23";
                m_regField.rf_descriptionField = "Data FIFO full IRQ enable";
                // Bits 23 to 27 hold five data FIFO interrupt enables in a row. Their combined
                // mask is 0x1F << 23 = 0x0F800000.
                m_regField.rf_startbitField = 23;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "INTSEL24";
                m_regField.rf_descriptionField = "Data FIFO empty IRQ enable";
                m_regField.rf_startbitField = 24;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "INTSEL25";
                m_regField.rf_descriptionField = "Data FIFO threshold IRQ enable";
                m_regField.rf_startbitField = 25;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "INTSEL26";
                m_regField.rf_descriptionField = "Data FIFO overflow IRQ enable";
                m_regField.rf_startbitField = 26;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "INTSEL27";
                m_regField.rf_descriptionField = "Data FIFO underflow IRQ enable";
                m_regField.rf_startbitField = 27;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                // Bit 28 is a one-bit gap between INTSEL27 and INTSEL29.
                m_regField = new register_field();
                m_regField.rf_nameField = "RESERVED";
                m_regField.rf_descriptionField = "Reserved";
                m_regField.rf_startbitField = 28;
                m_regField.rf_widthField = 1;
                // The four reserved blocks in this register (bit 14, bits 18 to 22, bit 28 and bit
                // 30) add up to mask 0x507C4000. The INTSEL enables cover the rest, 0xAF83BFFF.
                // The two masks together give 0xFFFFFFFF, with no bit counted twice.
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "INTSEL29";
                m_regField.rf_descriptionField = "Outlier IRQ enable";
                m_regField.rf_startbitField = 29;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                // Bit 30 is a one-bit gap before the last field, INTSEL31 at bit 31.
                m_regField = new register_field();
                m_regField.rf_nameField = "RESERVED";
                m_regField.rf_descriptionField = "Reserved";
                m_regField.rf_startbitField = 30;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "INTSEL31";
                m_regField.rf_descriptionField = "Attempt to break IRQ enable";
                // This field closes the register. Its layout has 28 entries, 27 of them one bit
                // wide plus the five-bit reserved block: 27 + 5 = 32.
                m_regField.rf_startbitField = 31;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);


            // Stores INTCSEL0 before the same two members are reused for INTCSEL1.
            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);



            //--------------------------------------------- INTCSEL1 REGISTER ----------------------------------------------
            m_refDef = new register_definition();
            // This register gets a new list, not the one filled for INTCSEL0. That list is already
            // stored in m_regnamedef and must not pick up a second set of fields.
            m_refDef.register_Field = new List<register_field>();
            // This is a second copy of the INTCSEL0 layout at the next word address. A change to
            // one field list usually has to be made in both registers.
            m_refDef.r_nameField = "INTCSEL1";
            m_refDef.r_descriptionField = "Interrupt Controller Select Registers";
            // Hex letters in addresses are written in upper case, as here and in 000021D8 and
            // 000021A8 below.
            m_refDef.r_addressField = "0000300C";
            m_refDef.r_widthField = 32;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;


                // Same bit-per-source layout as INTCSEL0: INTSELn sits at bit n, and bits 14, 18
                // to 22, 28 and 30 are left as gaps.
                m_regField = new register_field();
                m_regField.rf_nameField = "INTSEL0";
                m_regField.rf_descriptionField = "ADC result IRQ enable";
                m_regField.rf_startbitField = 0;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "INTSEL1";
                m_regField.rf_descriptionField = "DFT result IRQ enable";
                m_regField.rf_startbitField = 1;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "INTSEL2";
                m_regField.rf_descriptionField = "Sinc2 filter result ready IRQ enable";
                m_regField.rf_startbitField = 2;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);


                m_regField = new register_field();
                m_regField.rf_nameField = "INTSEL3";
                m_regField.rf_descriptionField = "Temperature result IRQ enable";
                m_regField.rf_startbitField = 3;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "INTSEL4";
                m_regField.rf_descriptionField = "ADC minimum fail IRQ enable";
                m_regField.rf_startbitField = 4;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "INTSEL5";
                m_regField.rf_descriptionField = "ADC maximum fail IRQ enable";
                m_regField.rf_startbitField = 5;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "INTSEL6";
                m_regField.rf_descriptionField = "ADC delta fail IRQ enable";
                m_regField.rf_startbitField = 6;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "INTSEL7";
                m_regField.rf_descriptionField = "Mean IRQ enable";
                m_regField.rf_startbitField = 7;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "INTSEL8";
                m_regField.rf_descriptionField = "Variance IRQ enable";
                m_regField.rf_startbitField = 8;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "INTSEL9";
                m_regField.rf_descriptionField = "Custom IRQ 0 enable";
                m_regField.rf_startbitField = 9;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);


                m_regField = new register_field();
                m_regField.rf_nameField = "INTSEL10";
                m_regField.rf_descriptionField = "Custom IRQ 1 enable";
                // As in INTCSEL0, bits 10 to 15 take their start bit from the BIT_POSITION_n
                // constants, so both registers shift together if a constant changes.
                m_regField.rf_startbitField = BIT_POSITION_10;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "INTSEL11";
                m_regField.rf_descriptionField = "Custom IRQ 2 enable";
                m_regField.rf_startbitField = BIT_POSITION_11;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "INTSEL12";
                m_regField.rf_descriptionField = "Custom IRQ3 enable";
                m_regField.rf_startbitField = BIT_POSITION_12;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "INTSEL13";
                m_regField.rf_descriptionField = "Bootloader done IRQ enable";
                m_regField.rf_startbitField = BIT_POSITION_13;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "RESERVED";
                m_regField.rf_descriptionField = "Reserved";
                // The reserved bit at 14 again splits INTSEL13 from INTSEL15, matching the
                // INTCSEL0 layout position for position.
                m_regField.rf_startbitField = BIT_POSITION_14;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "INTSEL15";
                m_regField.rf_descriptionField = "End of sequence IRQ enable";
                m_regField.rf_startbitField = BIT_POSITION_15;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "INTSEL16";
                m_regField.rf_descriptionField = "Sequencer timeout finished IRQ enable";
                m_regField.rf_startbitField = 16;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "INTSEL17";
                m_regField.rf_descriptionField = "Sequencer timeout error IRQ enable";
                m_regField.rf_startbitField = 17;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "RESERVED";
                m_regField.rf_descriptionField = "Reserved";
                // The same five-bit reserved block (bits 18 to 22, mask 0x007C0000) as in
                // INTCSEL0.
                m_regField.rf_startbitField = 18;
                m_regField.rf_widthField = 5;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "INTSEL23";
                m_regField.rf_descriptionField = "Data FIFO full IRQ enable";
                m_regField.rf_startbitField = 23;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "INTSEL24";
                m_regField.rf_descriptionField = "Data FIFO empty IRQ enable";
                m_regField.rf_startbitField = 24;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "INTSEL25";
                m_regField.rf_descriptionField = "Data FIFO threshold IRQ enable";
                m_regField.rf_startbitField = 25;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "INTSEL26";
                m_regField.rf_descriptionField = "Data FIFO overflow IRQ enable";
                m_regField.rf_startbitField = 26;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "INTSEL27";
                m_regField.rf_descriptionField = "Data FIFO underflow IRQ enable";
                m_regField.rf_startbitField = 27;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "RESERVED";
                m_regField.rf_descriptionField = "Reserved";
                m_regField.rf_startbitField = 28;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "INTSEL29";
                m_regField.rf_descriptionField = "Outlier IRQ enable";
                m_regField.rf_startbitField = 29;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "RESERVED";
                m_regField.rf_descriptionField = "Reserved";
                m_regField.rf_startbitField = 30;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "INTSEL31";
                m_regField.rf_descriptionField = "Attempt to break IRQ enable";
                m_regField.rf_startbitField = 31;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);


            // After this call the catalogue holds two separate definition objects with equal field
            // contents. Editing one of the stored field lists later leaves the other register
            // unchanged.
            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);






            //--------------------------------------------- CMDDATACON REGISTER ----------------------------------------------
            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            // The registers are not built in address order. They go in at 0x2044, 0x3008, 0x300C,
            // 0x21D8, 0x21A8, 0x20D0, 0x2054, 0x2114 and 0x2008, so any address ordering has to be
            // done by whatever reads m_regnamedef.
            m_refDef.r_nameField = "CMDDATACON";
            m_refDef.r_descriptionField = "Command Data Control Register";
            m_refDef.r_addressField = "000021D8";
            m_refDef.r_widthField = 32;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;
            

                // The four selector fields are each three bits wide and packed back to back: bits
                // 0-2, 3-5, 6-8 and 9-11. Bit 12 is where the reserved block begins.
                m_regField = new register_field();
                m_regField.rf_nameField = "CMD_MEM_SEL";
                m_regField.rf_descriptionField = "Command memory select";
                m_regField.rf_startbitField = 0;
                // Bits 0 to 2, mask 0x00000007. The three bits give eight codes.
                m_regField.rf_widthField = 3;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "CMDMEMMDE";
                m_regField.rf_descriptionField = "Command FIFO mode";
                m_regField.rf_startbitField = 3;
                // Bits 3 to 5, mask 0x00000038. Writing code 2 sets 2 << 3 = 0x00000010.
                m_regField.rf_widthField = 3;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "DATA_MEM_SEL";
                m_regField.rf_descriptionField = "Data FIFO size select";
                m_regField.rf_startbitField = 6;
                // Bits 6 to 8, mask 0x000001C0. The field crosses the boundary between the low
                // byte and the second byte.
                m_regField.rf_widthField = 3;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "DATAMEMMDE";
                m_regField.rf_descriptionField = "Data FIFO mode select";
                m_regField.rf_startbitField = 9;
                // Bits 9 to 11, mask 0x00000E00. The four three-bit selectors together cover mask
                // 0x00000FFF.
                m_regField.rf_widthField = 3;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                // Bits 12 to 31 (start 12, width 20, so 12 + 20 = 32) are reserved.
                m_regField = new register_field();
                m_regField.rf_nameField = "RESERVED";
                m_regField.rf_descriptionField = "Reserved";
                m_regField.rf_startbitField = BIT_POSITION_12;
                m_regField.rf_widthField = 20;
                // The upper reserved block is read-only. The four selectors below it are writable.
                m_regField.rf_readonlyField = true;            
                m_refDef.register_Field.Add(m_regField);


            // CMDDATACON holds five fields, and their widths sum as 3+3+3+3+20 = 32.
            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);





            //--------------------------------------------- ADCCON REGISTER ----------------------------------------------
            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            m_refDef.r_nameField = "ADCCON";
            m_refDef.r_descriptionField = "ADC Configuration Register";
            // Address 0x21A8 lies 0x30 bytes below CMDDATACON at 0x21D8, even though ADCCON is
            // built after it.
            m_refDef.r_addressField = "000021A8";
            m_refDef.r_widthField = 32;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;
           

                 // This field is six bits wide (bits 0 to 5), which gives 64 input codes. MUXSELN
                 // below is only five bits wide.
                 m_regField = new register_field();
                m_regField.rf_nameField = "MUXSELP";
                m_regField.rf_descriptionField = "Select signals for the ADC input multiplexer as positive input";
                m_regField.rf_startbitField = 0;
                // The mask is 0x3F << 0 = 0x0000003F. Reading the field needs only an AND with
                // 0x3F, since it starts at bit 0.
                m_regField.rf_widthField = 6;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);


                // Bits 6 and 7 separate the positive-input selector from the negative-input
                // selector, which starts at bit 8.
                m_regField = new register_field();
                m_regField.rf_nameField = "RESERVED";
                m_regField.rf_descriptionField = "Reserved";
                m_regField.rf_startbitField = 6;
                m_regField.rf_widthField = 2;
                m_regField.rf_readonlyField = true;            
                m_refDef.register_Field.Add(m_regField);


                 // Covers bits 8 to 12 (five bits, 32 codes).
                 m_regField = new register_field();
                m_regField.rf_nameField = "MUXSELN";
                m_regField.rf_descriptionField = "Select signals for the ADC input multiplexer as negative input";
                m_regField.rf_startbitField = 8;
                // The mask is 0x1F << 8 = 0x00001F00. Code 5 written here becomes 5 << 8 =
                // 0x00000500.
                m_regField.rf_widthField = 5;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);


                // Starts at 8 + 5 = 13 and covers bits 13 to 14, up to GNOFSELPGA at bit 15.
                m_regField = new register_field();
                m_regField.rf_nameField = "RESERVED";
                m_regField.rf_descriptionField = "Reserved";
                // This block starts at 13 only while BIT_POSITION_13 equals 8 + 5, where MUXSELN
                // ends. Its mask is then 0x3 << 13 = 0x00006000.
                m_regField.rf_startbitField = BIT_POSITION_13;
                m_regField.rf_widthField = 2;
                m_regField.rf_readonlyField = true;            
                m_refDef.register_Field.Add(m_regField);


                m_regField = new register_field();
                m_regField.rf_nameField = "GNOFSELPGA";
                m_regField.rf_descriptionField = "Internal offset/gain cancellation";
                // Bit 15, mask 0x00008000. It is the top bit of the lower half of the register.
                m_regField.rf_startbitField = BIT_POSITION_15;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);


                // Covers bits 16 to 18. The three bits give eight gain codes.
                m_regField = new register_field();
                m_regField.rf_nameField = "GNPGA";
                m_regField.rf_descriptionField = "PGA gain setup";
                m_regField.rf_startbitField = 16;
                // The mask is 0x7 << 16 = 0x00070000. Gain code 3 becomes 3 << 16 = 0x00030000.
                m_regField.rf_widthField = 3;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);


                // As in ADCFILTERCON, the top reserved field runs from bit 19 with a width from
                // BIT_POSITION_13, ending at bit 31.
                m_regField = new register_field();
                m_regField.rf_nameField = "RESERVED";
                m_regField.rf_descriptionField = "Reserved";
                m_regField.rf_startbitField = 19;
                m_regField.rf_widthField = BIT_POSITION_13;
                // ADCCON's widths sum as 6+2+5+2+1+3 = 19 before this block. This block supplies
                // the remaining 13 bits.
                m_regField.rf_readonlyField = true;            
                m_refDef.register_Field.Add(m_regField);

                
            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);


            //--------------------------------------------- DFTCON REGISTER ----------------------------------------------
            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            m_refDef.r_nameField = "DFTCON";
            m_refDef.r_descriptionField = "DFT Configuration Register";
            // Address 0x20D0. It is one of only two registers here, with FIFOCON, whose address
            // lies below 0x2100.
            m_refDef.r_addressField = "000020D0";
            m_refDef.r_widthField = 32;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;
            
            
                 // Bit layout of this register: 0, then 1-3, then 4-7, then 8-19, then 20-21, then
                 // 22-31.
                 m_regField = new register_field();
                m_regField.rf_nameField = "HANNINGEN";
                m_regField.rf_descriptionField = "Hanning window enable";
                m_regField.rf_startbitField = 0;
                // Bit 0 alone, mask 0x00000001. It is the only field here below DFTNUM.
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "RESERVED";
                m_regField.rf_descriptionField = "Reserved";
                m_regField.rf_startbitField = 1;
                m_regField.rf_widthField = 3;
                m_regField.rf_readonlyField = true;            
                m_refDef.register_Field.Add(m_regField);

                // Four bits (bits 4 to 7) give only 16 codes. The sample counts named in the
                // description are therefore picked by code, not written as a number.
                m_regField = new register_field();
                m_regField.rf_nameField = "DFTNUM";
                m_regField.rf_descriptionField = "ADC samples used. DFT number ranges from 4 up to 16,384";
                m_regField.rf_startbitField = 4;
                // The mask is 0xF << 4 = 0x000000F0. Reading the code is (value >> 4) & 0xF, so a
                // register value of 0x00000090 gives code 9.
                m_regField.rf_widthField = 4;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                // Width from BIT_POSITION_12 takes bits 8 to 19, so DFTINSEL starts at 8 + 12 =
                // 20.
                m_regField = new register_field();
                m_regField.rf_nameField = "RESERVED";
                m_regField.rf_descriptionField = "Reserved";
                m_regField.rf_startbitField = 8;
                // This reserved block ends right below DFTINSEL only while BIT_POSITION_12 equals
                // 12.
                m_regField.rf_widthField = BIT_POSITION_12;
                m_regField.rf_readonlyField = true;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "DFTINSEL";
                m_regField.rf_descriptionField = "DFT input select";
                m_regField.rf_startbitField = 20;
                // The mask is 0x3 << 20 = 0x00300000. The two bits give four input codes.
                m_regField.rf_widthField = 2;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                // Starts at 22 and takes its width from BIT_POSITION_10, so 22 + 10 = 32 and the
                // register ends at bit 31.
                m_regField = new register_field();
                m_regField.rf_nameField = "RESERVED";
                m_regField.rf_descriptionField = "Reserved";
                m_regField.rf_startbitField = 22;
                m_regField.rf_widthField = BIT_POSITION_10;
                // The widths in DFTCON sum as 1+3+4+12+2 = 22 before this block, and this block
                // supplies the last 10.
                m_regField.rf_readonlyField = true;            
                m_refDef.register_Field.Add(m_regField);

               
            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);



            
            //--------------------------------------------- SYNCEXTDEVICE----------------------------------------------
            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            m_refDef.r_nameField = "SYNCEXTDEVICE";
            m_refDef.r_descriptionField = "Sync External Devices Register";
            // Address 0x2054. It sits 0x10 bytes above ADCFILTERCON at 0x2044.
            m_refDef.r_addressField = "00002054";
            m_refDef.r_widthField = 32;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;
             

                // An eight-bit field at bits 0 to 7. The rest of the register is reserved.
                m_regField = new register_field();
                // This field name is in mixed case, unlike every other field name in this method.
                // Any comparison against it has to use the same spelling and case.
                m_regField.rf_nameField = "Sync";
                m_regField.rf_descriptionField = "Hanning window enable";
                m_regField.rf_startbitField = 0;
                // The mask is 0xFF << 0 = 0x000000FF, the whole low byte. Values run from 0 to
                // 255.
                m_regField.rf_widthField = 8;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                // Start 8, width 24: 8 + 24 = 32.
                m_regField = new register_field();
                m_regField.rf_nameField = "RESERVED";
                m_regField.rf_descriptionField = "Reserved";
                m_regField.rf_startbitField = 8;
                m_regField.rf_widthField = 24;
                m_regField.rf_readonlyField = true;            
                m_refDef.register_Field.Add(m_regField);

            // SYNCEXTDEVICE has only two fields, one named and one reserved.
            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);




            
            //----------------------------------------- LP MODE CONFIGURATION REGISTER -------------------------------------
            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            m_refDef.r_nameField = "LPMODECON";
            m_refDef.r_descriptionField = "Low Power Mode Configuration Register";
            // Address 0x2114.
            m_refDef.r_addressField = "00002114";
            m_refDef.r_widthField = 32;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;
            
            

                // One-bit controls sit at bits 0 to 3 and 6 to 8, with a two-bit reserved gap at
                // bits 4 to 5.
                m_regField = new register_field();
                m_regField.rf_nameField = "HFOSCPD";
                m_regField.rf_descriptionField = "Set this bit high to power-down the high speed power oscillator";
                m_regField.rf_startbitField = 0;
                // Bits 0 to 3 hold four one-bit controls in a row, together mask 0x0000000F.
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField); 

                m_regField = new register_field();
                m_regField.rf_nameField = "HSREFDIS";
                m_regField.rf_descriptionField = "Set this bit high to power-down the high speed reference";
                m_regField.rf_startbitField = 1;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField); 

                m_regField = new register_field();
                m_regField.rf_nameField = "ADCCONVEN";
                m_regField.rf_descriptionField = "Set this bit high to enable ADC conversions.";
                m_regField.rf_startbitField = 2;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField); 

                m_regField = new register_field();
                m_regField.rf_nameField = "REPEATADCCNVEN_P";
                m_regField.rf_descriptionField = "Set this bit high to enable the repetition of ADC conversions";
                // Bit 3, mask 0x00000008. The reserved pair after it holds bits 4 and 5, so the
                // next control moves up to bit 6.
                m_regField.rf_startbitField = 3;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);


                // Covers bits 4 to 5, so V1P8HSADCEN follows at bit 6.
                m_regField = new register_field();
                m_regField.rf_nameField = "RESERVED";
                m_regField.rf_descriptionField = "Reserved";
                m_regField.rf_startbitField = 4;
                m_regField.rf_widthField = 2;
                // This reserved pair is marked writable (false), unlike the read-only block at the
                // top of the register.
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField); 


                m_regField = new register_field();
                m_regField.rf_nameField = "V1P8HSADCEN";
                m_regField.rf_descriptionField = "Set this bit high to enable the high speed 1.82 V reference buffer";
                m_regField.rf_startbitField = 6;
                // Bit 6, mask 0x00000040. With bit 7 and bit 8 below it, the upper controls add
                // 0x000001C0 to the low four, giving 0x000001CF for all seven control bits.
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);  

                
                m_regField = new register_field();
                m_regField.rf_nameField = "V1P1HSADCEN";
                m_regField.rf_descriptionField = "Set this bit high to enable the 1.11 V high speed common-mode buffer";
                m_regField.rf_startbitField = 7;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                
                m_regField = new register_field();
                m_regField.rf_nameField = "ALDOEN";
                m_regField.rf_descriptionField = "Set this bit high to power-down the analog LDO";
                // Bit 8, mask 0x00000100. It is the only control above the low byte.
                m_regField.rf_startbitField = 8;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField); 

                // Start 9, width 23: 9 + 23 = 32, covering everything above ALDOEN.
                m_regField = new register_field();
                m_regField.rf_nameField = "RESERVED";
                m_regField.rf_descriptionField = "Reserved";
                m_regField.rf_startbitField = 9;
                m_regField.rf_widthField = 23;
                m_regField.rf_readonlyField = true;            
                // This block fills bits 9 to 31, mask 0xFFFFFE00, the complement of the nine lower
                // bits.
                m_refDef.register_Field.Add(m_regField);
                

            // LPMODECON holds nine fields, and their widths sum as 1+1+1+1+2+1+1+1+23 = 32.
            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);




            //--------------------------------------------- FIFOCON REGISTER ----------------------------------------------
            m_refDef = new register_definition();
            m_refDef.register_Field = new List<register_field>();
            m_refDef.r_nameField = "FIFOCON";
            m_refDef.r_descriptionField = "FIFO Configuration Register";
            // Address 0x2008 is the lowest of the nine registers, yet it is stored last.
            m_refDef.r_addressField = "00002008";
            m_refDef.r_widthField = 32;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

                 // The register opens with a reserved block covering bits 0 to 10. Its width is
                 // taken from BIT_POSITION_11, which makes it end exactly where DATAFIFOEN begins.
                 m_regField = new register_field();
                m_regField.rf_nameField = "RESERVED";
                m_regField.rf_descriptionField = "Reserved";
                m_regField.rf_startbitField = 0;
                // With a width of 11 from bit 0, the mask is 0x000007FF. This holds only while
                // BIT_POSITION_11 equals 11.
                m_regField.rf_widthField = BIT_POSITION_11;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                // Bit 11. The same constant serves as this field's start and as the previous
                // field's width, so both have to change together.
                m_regField = new register_field();
                m_regField.rf_nameField = "DATAFIFOEN";
                m_regField.rf_descriptionField = "Data FIFO enable";
                m_regField.rf_startbitField = BIT_POSITION_11;
                // Bit 11, mask 0x00000800.
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                m_regField = new register_field();
                m_regField.rf_nameField = "RESERVED";
                m_regField.rf_descriptionField = "Reserved";
                // A single reserved bit at 12 separates DATAFIFOEN from DATAFIFOSRCSEL. It starts
                // at 12 only while BIT_POSITION_12 equals 12.
                m_regField.rf_startbitField = BIT_POSITION_12;
                m_regField.rf_widthField = 1;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                // Bits 13 to 15. The three bits give eight source codes.
                m_regField = new register_field();
                m_regField.rf_nameField = "DATAFIFOSRCSEL";
                m_regField.rf_descriptionField = "Selects the source for the data FIFO.";
                m_regField.rf_startbitField = BIT_POSITION_13;
                // The mask is 0x7 << 13 = 0x0000E000. Source code 1 becomes 1 << 13 = 0x00002000.
                m_regField.rf_widthField = 3;
                m_regField.rf_readonlyField = false;            
                m_refDef.register_Field.Add(m_regField);

                // Start 16, width 16: this covers the upper half of the register.
                m_regField = new register_field();
                m_regField.rf_nameField = "RESERVED";
                m_regField.rf_descriptionField = "Reserved";
                m_regField.rf_startbitField = 16;
                m_regField.rf_widthField = 16;
                // The block is read-only. FIFOCON's widths sum as 11+1+1+3+16 = 32.
                m_regField.rf_readonlyField = true;            
                m_refDef.register_Field.Add(m_regField);

               
            // FIFOCON is the last register this method stores. Any register added after it needs
            // its own new definition and field list, as in the blocks above.
            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

                        
        }

    }

}
