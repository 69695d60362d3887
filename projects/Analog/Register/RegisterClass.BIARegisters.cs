/*
 * Builds the bit-field metadata for eleven registers (SEQCON, CMDDATACON, DATAFIFOTHRES, FIFOCON,
 * WGFCW, WGAMPLITUDE, WGOFFSET, WGPHASE, WGCON, ADCFILTERCON and DFTCON) and stores each one in
 * m_regnamedef under its register name. Each register follows the same steps. A new
 * register_definition gets a new field list and its name, description, hexadecimal address string,
 * 32-bit width, category and display flag. Its bit fields are then appended from bit 0 upward, and
 * the definition is added to m_regnamedef. The class fields m_refDef and m_regField serve as
 * shared scratch slots, replaced before each register and each field. The registers are added in
 * the order shown, not in address order; WGPHASE at 0x2034, for example, comes after WGOFFSET at
 * 0x2038.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Analog.DataClass;
namespace Analog.Register
{
    /*!
    * \class  Register Definition Class
    * \brief
    *     This class initializes Regiter nameand definitions
    *     with bit field definitions.
    */
    public sealed partial class RegisterClass
    {
        /// <summary>
        /// Bit position 10
        /// </summary>

        /// <summary>
        /// Bit position 11
        /// </summary>

    
        /// <summary>
        /// Bit position 12
        /// </summary>

        /// <summary>
        /// Bit position 13
        /// </summary>

        /// <summary>
        /// Bit position 14
        /// </summary>

        /// <summary>
        /// This is the implementation of the AWG block
        /// for the AD5940/1/2 AFE chip familys
        /// </summary>
        public void Configure_AWT_Reg_BIA()
        {
            /* Register definition for 
             * Sequencer configuration register
             * this register is similar to the mmr definition registers
             * Name, description, dvalue, address, width, bitfield
             * RO = 0; RW = 1
             */

            /* These registers are written before the waveform 
             * generator and ADC configuration registers */
            m_refDef = new register_definition();

            // Gives this definition its own empty list before any field is appended. Fields go in
            // by ascending start bit, so list order matches bit order from the least significant
            // bit upward.
            m_refDef.register_Field = new List<register_field>();

            //*Sequencer Configuration register (0x0000 2004)

            m_refDef.r_nameField = "SEQCON";
            // Free text for display only; lookups use the name string set just above, not this
            // description.
            m_refDef.r_descriptionField = "Sequencer Configuration Register";
            // The address is kept as an eight-digit hexadecimal string with no prefix or
            // separator, so "00002004" corresponds to the 0x0000 2004 noted in the comment above.
            m_refDef.r_addressField = "00002004";
            // The field widths below must add up to this value to cover the register exactly: 1 +
            // 1 + 2 + 1 + 3 + 8 + 16 = 32.
            m_refDef.r_widthField = 32;
            // Every register in this method uses this same category string and sets the display
            // flag to true, so they are all grouped and shown together.
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            // Each field starts from a new register_field, so no name, bits or read-only flag
            // carry over from the previous field.
            m_regField = new register_field();
            m_regField.rf_nameField = "SEQEN";
            m_regField.rf_descriptionField = "Enable sequencer";
            // Start bit and width together give the span: bit 0 only, so the field holds 0 or 1.
            m_regField.rf_startbitField = 0;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            // Appending right after filling keeps the list in ascending bit order: bit 0, then bit
            // 1, and so on.
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "SEQHALTFIFOEMPTY";
            m_regField.rf_descriptionField = "Halt sequencer, if empty";
            m_regField.rf_startbitField = 1;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "RESERVED";
            m_regField.rf_descriptionField = "Reserved";
            // Reserved gaps are listed as read-only fields, so the bit map has no holes. This one
            // covers bits 2 and 3.
            m_regField.rf_startbitField = 2;
            m_regField.rf_widthField = 2;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "SEQHALT";
            m_regField.rf_descriptionField = "Halt sequence debugging feature";
            m_regField.rf_startbitField = 4;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "RESERVED";
            m_regField.rf_descriptionField = "Reserved";
            m_regField.rf_startbitField = 5;
            m_regField.rf_widthField = 3;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "SEQWRTMR";
            m_regField.rf_descriptionField = "Timer for sequencer write commands";
            // Spans bits 8 to 15, so the timer value ranges from 0 to 255.
            m_regField.rf_startbitField = 8;
            m_regField.rf_widthField = 8;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "RESERVED";
            m_regField.rf_descriptionField = "Reserved";
            m_regField.rf_startbitField = 16;
            // Starts at 16 with width 16, so it ends at bit 31, the top of the 32-bit register.
            m_regField.rf_widthField = 16;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            // Stores the finished definition under its name string. Every name added to
            // m_regnamedef must differ from every other one, so running this method again on the
            // same collection would present the same eleven keys a second time.
            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);


            //*Command Data Control Register (0x0000 21D8)

            m_refDef = new register_definition();

            // A new list per register keeps the CMDDATACON fields apart from the SEQCON fields
            // stored just before.
            m_refDef.register_Field = new List<register_field>();

            m_refDef.r_nameField = "CMDDATACON";
            m_refDef.r_descriptionField = "Command Data Control Register";
            m_refDef.r_addressField = "000021D8";
            m_refDef.r_widthField = 32;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            m_regField.rf_nameField = "CMD_MEM_SEL";
            m_regField.rf_descriptionField = "Command memory select";
            m_regField.rf_startbitField = 0;
            // Three bits at 0 to 2 give eight codes, 0 to 7. The next three fields follow in 3-bit
            // steps at bits 3, 6 and 9.
            m_regField.rf_widthField = 3;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "CMDMEMMDE";
            m_regField.rf_descriptionField = "Command FIFO mode";
            m_regField.rf_startbitField = 3;
            m_regField.rf_widthField = 3;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "DATA_MEM_SEL";
            m_regField.rf_descriptionField = "Data FIFO size select";
            m_regField.rf_startbitField = 6;
            m_regField.rf_widthField = 3;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "DATAMEMMDE";
            m_regField.rf_descriptionField = "Data FIFO mode select";
            m_regField.rf_startbitField = 9;
            m_regField.rf_widthField = 3;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "RESERVED";
            m_regField.rf_descriptionField = "Reserved";
            // DATAMEMMDE ends at bit 11 (9 + 3 = 12), so this start must be 12 for the fields to
            // stay contiguous. The constant is used here as a start bit.
            m_regField.rf_startbitField = BIT_POSITION_12;
            // With the start at 12, a width of 20 reaches bit 31 (12 + 20 = 32).
            m_regField.rf_widthField = 20;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);


            // *Data FIFO Threshold Register (0x0000 21E0)

            m_refDef = new register_definition();

            m_refDef.register_Field = new List<register_field>();

            m_refDef.r_nameField = "DATAFIFOTHRES";
            m_refDef.r_descriptionField = "Data FIFO Threshold Register";
            m_refDef.r_addressField = "000021E0";
            m_refDef.r_widthField = 32;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            m_regField.rf_nameField = "RESERVED";
            m_regField.rf_descriptionField = "Reserved";
            m_regField.rf_startbitField = 0;
            // The whole low half-word, bits 0 to 15, is reserved in this register.
            m_regField.rf_widthField = 16;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "HIGHTHRES";
            m_regField.rf_descriptionField = "High threshold";
            m_regField.rf_startbitField = 16;
            // The constant is used here as a width. The next reserved field starts at 27, so the
            // threshold covers bits 16 to 26 only when 16 plus this width equals 27, which is an
            // 11-bit value from 0 to 2047.
            m_regField.rf_widthField = BIT_POSITION_11;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "RESERVED";
            m_regField.rf_descriptionField = "Reserved";
            // 27 + 5 = 32, which closes the register at bit 31.
            m_regField.rf_startbitField = 27;
            m_regField.rf_widthField = 5;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);


            // *FIFO Configuration Register (0x0000 2008)

            m_refDef = new register_definition();

            m_refDef.register_Field = new List<register_field>();

            m_refDef.r_nameField = "FIFOCON";
            m_refDef.r_descriptionField = "FIFO Configuration Register";
            m_refDef.r_addressField = "00002008";
            m_refDef.r_widthField = 32;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            m_regField.rf_nameField = "RESERVED";
            m_regField.rf_descriptionField = "Reserved";
            m_regField.rf_startbitField = 0;
            // The same constant serves as this field's width and as the next field's start bit.
            // That keeps the two adjacent whatever value it holds.
            m_regField.rf_widthField = BIT_POSITION_11;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "DATAFIFOEN";
            m_regField.rf_descriptionField = "Data FIFO enable";
            // A single enable bit placed directly above the reserved low bits.
            m_regField.rf_startbitField = BIT_POSITION_11;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "RESERVED";
            m_regField.rf_descriptionField = "Reserved";
            m_regField.rf_startbitField = BIT_POSITION_12;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "DATAFIFOSRCSEL";
            m_regField.rf_descriptionField = "Selects the source for the data FIFO";
            // Three bits give eight source codes. With a start of 13 the field ends at bit 15 (13
            // + 3 = 16), which lines up with the reserved field at 16.
            m_regField.rf_startbitField = BIT_POSITION_13;
            m_regField.rf_widthField = 3;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "RESERVED";
            m_regField.rf_descriptionField = "Reserved";
            // The upper half-word, bits 16 to 31, is reserved.
            m_regField.rf_startbitField = 16;
            m_regField.rf_widthField = 16;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);


            // *Waveform Generator, Sinusoid Frequency Control Word Register (0x0000 2030)

            m_refDef = new register_definition();

            m_refDef.register_Field = new List<register_field>();

            m_refDef.r_nameField = "WGFCW";
            m_refDef.r_descriptionField = "Waveform Generator, Sinusoid Frequency Control Word Register";
            m_refDef.r_addressField = "00002030";
            m_refDef.r_widthField = 32;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            m_regField.rf_nameField = "SINEFCW";
            m_regField.rf_descriptionField = "Sinusoid generator frequency control word";
            m_regField.rf_startbitField = 0;
            // A 24-bit field at bits 0 to 23 holds 0 to 16,777,215. The remaining eight bits, 24
            // to 31, are reserved below.
            m_regField.rf_widthField = 24;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "RESERVED";
            m_regField.rf_descriptionField = "Reserved";
            m_regField.rf_startbitField = 24;
            m_regField.rf_widthField = 8;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);


            // *Waveform Generator, Sinusoid Amplitude Register (0x0000 203C)

            m_refDef = new register_definition();

            m_refDef.register_Field = new List<register_field>();

            m_refDef.r_nameField = "WGAMPLITUDE";
            m_refDef.r_descriptionField = "Waveform Generator, Sinusoid Amplitude Register";
            m_refDef.r_addressField = "0000203C";
            m_refDef.r_widthField = 32;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            m_regField.rf_nameField = "SINEAMPLITUDE";
            m_regField.rf_descriptionField = "Sinusoid amplitude, unsigned number";
            m_regField.rf_startbitField = 0;
            // The amplitude width and the start of the reserved field use the same constant, so
            // the two meet with no gap. The reserved width of 21 closes the register at bit 31
            // only when that constant is 11 (11 + 21 = 32).
            m_regField.rf_widthField = BIT_POSITION_11;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "RESERVED";
            m_regField.rf_descriptionField = "Reserved";
            m_regField.rf_startbitField = BIT_POSITION_11;
            m_regField.rf_widthField = 21;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

            
            // *Waveform Generator, Sinusoid Phase Offset Register (0x0000 2038)

            m_refDef = new register_definition();

            m_refDef.register_Field = new List<register_field>();

            m_refDef.r_nameField = "WGOFFSET";
            m_refDef.r_descriptionField = "Waveform Generator, Sinusoid Phase Offset Register";
            m_refDef.r_addressField = "00002038";
            m_refDef.r_widthField = 32;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            m_regField.rf_nameField = "SINEOFFSET";
            m_regField.rf_descriptionField = "Sinusoid offset";
            m_regField.rf_startbitField = 0;
            // Same pattern as WGAMPLITUDE: one constant gives both this width and the reserved
            // start. A reserved width of 20 fills to bit 31 when the constant is 12.
            m_regField.rf_widthField = BIT_POSITION_12;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "RESERVED";
            m_regField.rf_descriptionField = "Reserved";
            m_regField.rf_startbitField = BIT_POSITION_12;
            m_regField.rf_widthField = 20;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);


            // *Waveform Generator, Sinusoid Phase Register (0x0000 2034)

            m_refDef = new register_definition();

            m_refDef.register_Field = new List<register_field>();

            m_refDef.r_nameField = "WGPHASE";
            m_refDef.r_descriptionField = "Waveform Generator, Sinusoid Phase Offset Register";
            // 0x2034 lies between WGFCW at 0x2030 and WGOFFSET at 0x2038, even though WGPHASE is
            // added after both.
            m_refDef.r_addressField = "00002034";
            m_refDef.r_widthField = 32;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            m_regField.rf_nameField = "SINEOFFSET";
            m_regField.rf_descriptionField = "Sinusoid phase offset";
            m_regField.rf_startbitField = 0;
            // A 20-bit field at bits 0 to 19 holds 0 to 1,048,575.
            m_regField.rf_widthField = 20;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "RESERVED";
            m_regField.rf_descriptionField = "Reserved";
            m_regField.rf_startbitField = 20;
            // Starts at 20 with its width taken from the constant, so bit 31 is reached when the
            // constant is 12 (20 + 12 = 32).
            m_regField.rf_widthField = BIT_POSITION_12;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);


            // *Waveform Generator Configuration Register (0x0000 2014)

            m_refDef = new register_definition();

            m_refDef.register_Field = new List<register_field>();

            m_refDef.r_nameField = "WGCON";
            m_refDef.r_descriptionField = "Waveform Generator Configuration Register";
            m_refDef.r_addressField = "00002014";
            m_refDef.r_widthField = 32;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            m_regField.rf_nameField = "TRAPRSTEN";
            m_regField.rf_descriptionField = "Resets the trapezoid waveform generator";
            m_regField.rf_startbitField = 0;
            // A single bit at position 0.
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "TYPESEL";
            m_regField.rf_descriptionField = "These bits select the type of waveform";
            m_regField.rf_startbitField = 1;
            // Two bits at positions 1 and 2 give four waveform type codes, 0 to 3.
            m_regField.rf_widthField = 2;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "RESERVED";
            m_regField.rf_descriptionField = "Reserved";
            m_regField.rf_startbitField = 3;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "DACOFFSETCAL";
            m_regField.rf_descriptionField = "Bypass DAC Offset";
            m_regField.rf_startbitField = 4;
            // The two bypass bits sit side by side at bits 4 and 5, between reserved bit 3 and the
            // reserved upper range.
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "DACGAINCAL";
            m_regField.rf_descriptionField = "Bypass DAC gain";
            m_regField.rf_startbitField = 5;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "RESERVED";
            m_regField.rf_descriptionField = "Reserved";
            m_regField.rf_startbitField = 6;
            // 6 + 26 = 32, so everything above the two bypass bits is reserved.
            m_regField.rf_widthField = 26;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);


            // *ADC Output Filters Configuration Register  (0x0000 2044)

            m_refDef = new register_definition();

            m_refDef.register_Field = new List<register_field>();

            m_refDef.r_nameField = "ADCFILTERCON";
            m_refDef.r_descriptionField = "ADC Output Filters Configuration Register";
            m_refDef.r_addressField = "00002044";
            m_refDef.r_widthField = 32;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            m_regField.rf_nameField = "ADCSAMPLERATE";
            m_regField.rf_descriptionField = "ADC data rate";
            m_regField.rf_startbitField = 0;
            // One bit selects between two data rates, 0 or 1.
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

            m_regField = new register_field();
            m_regField.rf_nameField = "LPFBYPEN";
            m_regField.rf_descriptionField = "50 Hz/60 Hz low-pass filter";
            m_regField.rf_startbitField = 4;
            // The filter control is a single bit at 4, set apart from bit 0 by reserved bits 1 to
            // 3.
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "RESERVED";
            m_regField.rf_descriptionField = "Reserved";
            m_regField.rf_startbitField = 5;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "SINC3BYP";
            m_regField.rf_descriptionField = "Sinc3 filter bypass";
            m_regField.rf_startbitField = 6;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "AVRGEN";
            m_regField.rf_descriptionField = "ADC average function enable";
            m_regField.rf_startbitField = 7;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "SINC2OSR";
            m_regField.rf_descriptionField = "Sinc2 oversampling rate (OSR)";
            m_regField.rf_startbitField = 8;
            // Bits 8 to 11 give sixteen oversampling codes, 0 to 15. SINC3OSR must then start at
            // 12 (8 + 4).
            m_regField.rf_widthField = 4;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "SINC3OSR";
            m_regField.rf_descriptionField = "Sinc3 filter oversampling rate";
            // Two bits give four oversampling codes. The field occupies bits 12 and 13 when the
            // constant is 12.
            m_regField.rf_startbitField = BIT_POSITION_12;
            m_regField.rf_widthField = 2;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "AVRGNUM";
            m_regField.rf_descriptionField = "These bits set the number of samples used by the averaging function";
            // Starts where SINC3OSR ends (12 + 2 = 14). Two bits give four averaging codes, and
            // the field ends at bit 15, just below SINC2CLKENB at 16.
            m_regField.rf_startbitField = BIT_POSITION_14;
            m_regField.rf_widthField = 2;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "SINC2CLKENB";
            m_regField.rf_descriptionField = "Sinc2 filter clock enable";
            // The three clock enables take consecutive single bits: 16, 17 and 18.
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
            m_regField.rf_startbitField = 18;
            m_regField.rf_widthField = 1;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "RESERVED";
            m_regField.rf_descriptionField = "Reserved";
            m_regField.rf_startbitField = 19;
            // Starts at 19 with the constant as its width, so it reaches bit 31 when 19 plus that
            // width is 32, meaning a width of 13.
            m_regField.rf_widthField = BIT_POSITION_13;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);


            // *DFT Configuration Register (0x0000 20D0)

            m_refDef = new register_definition();

            m_refDef.register_Field = new List<register_field>();

            m_refDef.r_nameField = "DFTCON";
            m_refDef.r_descriptionField = "DFT Configuration Register";
            m_refDef.r_addressField = "000020D0";
            m_refDef.r_widthField = 32;
            m_refDef.r_categoryField = "Register Summary";
            m_refDef.r_displayField = true;

            m_regField = new register_field();
            m_regField.rf_nameField = "HANNINGEN";
            m_regField.rf_descriptionField = "Hanning window enable";
            m_regField.rf_startbitField = 0;
            // A single enable bit at position 0, followed by reserved bits 1 to 3.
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

            m_regField = new register_field();
            m_regField.rf_nameField = "DFTNUM";
            m_regField.rf_descriptionField = "ADC samples used. DFT number ranges from 4 up to 16,384";
            m_regField.rf_startbitField = 4;
            // Four bits at 4 to 7 hold only 0 to 15, so the 4 to 16,384 range in the description
            // cannot be stored as a direct count in this field.
            m_regField.rf_widthField = 4;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "RESERVED";
            m_regField.rf_descriptionField = "Reserved";
            m_regField.rf_startbitField = 8;
            // The reserved span starts at 8 and must end where DFTINSEL begins at 20, so its width
            // constant has to equal 12.
            m_regField.rf_widthField = BIT_POSITION_12;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "DFTINSEL";
            m_regField.rf_descriptionField = "DFT input select";
            m_regField.rf_startbitField = 20;
            // Bits 20 and 21 give four input select codes, 0 to 3.
            m_regField.rf_widthField = 2;
            m_regField.rf_readonlyField = false;
            m_refDef.register_Field.Add(m_regField);

            m_regField = new register_field();
            m_regField.rf_nameField = "RESERVED";
            m_regField.rf_descriptionField = "Reserved";
            m_regField.rf_startbitField = 22;
            // Starts at 22, so the constant width closes the register at bit 31 when it equals 10
            // (22 + 10 = 32).
            m_regField.rf_widthField = BIT_POSITION_10;
            m_regField.rf_readonlyField = true;
            m_refDef.register_Field.Add(m_regField);

            // This is the last registration. When the method returns, m_refDef and m_regField
            // still refer to DFTCON and its final reserved field.
            m_regnamedef.Add(m_refDef.r_nameField, m_refDef);

        }
    }
}
