/*
 * Pushes the A and B channel settings from this form's controls to device registers over I2C, and
 * fills one control back from those registers. Most writers read a named register through
 * RegisterAccess, pack one or more control values into bit ranges with
 * BitValueReader.setBitValues, and write the word back only when it is below MAX_VAL. The A and B
 * methods mirror each other and differ only in register names, controls and, for PD_SELECT, the
 * bit pair. Each writer also caches the chosen value in a form field such as Led_selectA or
 * Pulse_PeriodA. The float timing methods chain off the simple writers: write_FloatWidth* calls
 * write_FloatLED* and write_Float1time* calls write_FloatAmbient*. Those recompute PULSE_OFFSET,
 * AFE_CTRL and PULSE_PERIOD fields from one another, and set_Float1Time* runs the ambient
 * arithmetic in reverse to fill the ambient-time control.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using MetroFramework;
using MetroFramework.Forms;
using MetroFramework.Controls;

using ZedGraph;
using System.ComponentModel.Composition;
using System.Runtime.InteropServices;
using Analog.CfgSupport;
using Analog.Register;

namespace Analog.Views
{
    public partial class HighLevel_Angle : MetroForm
    {
        #region  * * * * * * * * * [LES Select A] * * * * * * * * *
        /*********************************************************
         * Method to select connected LED
         * LED selection applies to float
         * mode and non-float mode.
         * In non-float mode register addresses
         * are 0x01,0x09 and LED_SELECT is 0:1
         * in Float mode addresses 0x0B and 0x0C
         * and LED_SELECT starts from 0 to 3
         ********************************************************/
        private void LEDselectA()
        {
            int Value = 0;
            // The test is an ordinal, case-sensitive substring match on the mode text. In float
            // mode the selection goes to bits 14-15 of AFE_FGL_A, and in any other mode to bits
            // 0-1 of PD_SELECT.
            if (operating_modeA.Contains("Float"))
            {
                // The current word is read first because setBitValues is given the whole value
                // plus a bit range, so the write-back carries the register's other bits as read.
                // The ushort cast keeps only the low 16 bits of whatever is returned.
                Value = (ushort)RegisterAccess.I2CGetRegisterValue("AFE_FGL_A", false); //offset=0x0B,width=0x0B
                // Each combo index becomes the field value unchanged: index 1 writes 1 and index 0
                // writes 0. With no selection (index -1) or any index above 3, Value keeps the
                // word as read and Led_selectA keeps its old value. That unchanged word is still
                // written back below.
                if (cmb_LedSelect_A.SelectedIndex == 1)//LED1
                {
                    Led_selectA = 1;
                    Value = (ushort)BitValueReader.setBitValues(Value, Led_selectA, 14, 15);
                }
                else if (cmb_LedSelect_A.SelectedIndex == 2)//LED2
                {
                    Led_selectA = 2;
                    Value = (ushort)BitValueReader.setBitValues(Value, Led_selectA, 14, 15);
                }
                else if (cmb_LedSelect_A.SelectedIndex == 3)//LED3
                {
                    Led_selectA = 3;
                    Value = (ushort)BitValueReader.setBitValues(Value, Led_selectA, 14, 15);
                }
                else if (cmb_LedSelect_A.SelectedIndex == 0)//LED4
                {
                    Led_selectA = 0;
                    Value = (ushort)BitValueReader.setBitValues(Value, Led_selectA, 14, 15);
                }
                // Led_selectA is set before this check, so it holds the new selection even when
                // the write is skipped.
                if (Value < MAX_VAL)
                {
                    RegisterAccess.I2CSetRegisterValue("AFE_FGL_A", Value); //offset=0x0B,width=0x0B
                }
            }
            else
            {
                // PD_SELECT is shared with channel B, which owns bits 2-3. Reading it fresh here
                // means B's pair goes back as the device currently holds it.
                Value = (ushort)RegisterAccess.I2CGetRegisterValue("PD_SELECT", false);//offset=0x0B,width=0x0B
                if (cmb_LedSelect_A.SelectedIndex == 1)//LED1
                {
                    Led_selectA = 1;
                    Value = (ushort)BitValueReader.setBitValues(Value, Led_selectA, 0, 1);
                }
                else if (cmb_LedSelect_A.SelectedIndex == 2)//LED2
                {
                    Led_selectA = 2;
                    Value = (ushort)BitValueReader.setBitValues(Value, Led_selectA, 0, 1);
                }
                else if (cmb_LedSelect_A.SelectedIndex == 3)//LED3
                {
                    Led_selectA = 3;
                    Value = (ushort)BitValueReader.setBitValues(Value, Led_selectA, 0, 1);
                }
                else if (cmb_LedSelect_A.SelectedIndex == 0)//LED4
                {
                    Led_selectA = 0;
                    Value = (ushort)BitValueReader.setBitValues(Value, Led_selectA, 0, 1);
                }
                if (Value < MAX_VAL)
                {
                    RegisterAccess.I2CSetRegisterValue("PD_SELECT", Value);//offset=0x0B,width=0x0B
                }
            }
        }
        #endregion
        #region  * * * * * * * * * [LES Select B] * * * * * * * * *
        /*********************************************************
         * Method to select connected LED
         * LED selection applies to float
         * mode and non-float mode.
         * In non-float mode register addresses
         * are 0x01,0x09 and LED_SELECT is 0:1
         * in Float mode addresses 0x0B and 0x0C
         * and LED_SELECT starts from 0 to 3
         ********************************************************/
        private void LEDselectB()
        {
            int Value = 0;
            // Mirrors the A path with operating_modeB and AFE_FGL_B. The float-mode field is the
            // same bits 14-15.
            if (operating_modeB.Contains("Float"))
            {
                Value = (ushort)RegisterAccess.I2CGetRegisterValue("AFE_FGL_B",false);//offset=0x0B,width=0x0B
                if (cmb_LedSelect_B.SelectedIndex == 1)//LED1
                {
                    Led_selectB = 1;
                    Value = (ushort)BitValueReader.setBitValues(Value, Led_selectB, 14, 15);
                }
                else if (cmb_LedSelect_B.SelectedIndex == 2)//LED2
                {
                    Led_selectB = 2;
                    Value = (ushort)BitValueReader.setBitValues(Value, Led_selectB, 14, 15);
                }
                else if (cmb_LedSelect_B.SelectedIndex == 3)//LED3
                {
                    Led_selectB = 3;
                    Value = (ushort)BitValueReader.setBitValues(Value, Led_selectB, 14, 15);
                }
                else if (cmb_LedSelect_B.SelectedIndex == 0)//LED4
                {
                    Led_selectB = 0;
                    Value = (ushort)BitValueReader.setBitValues(Value, Led_selectB, 14, 15);
                }
                if (Value < MAX_VAL)
                {
                    RegisterAccess.I2CSetRegisterValue("AFE_FGL_B", Value);//offset=0x0B,width=0x0B
                }
            }
            else
            {
                // Channel B uses bits 2-3 of PD_SELECT, beside channel A's bits 0-1. Both methods
                // read the register before writing, so neither overwrites the other's pair.
                Value = (ushort)RegisterAccess.I2CGetRegisterValue("PD_SELECT", false);//offset=0x0B,width=0x0B
                if (cmb_LedSelect_B.SelectedIndex == 1)//LED1
                {
                    Led_selectB = 1;
                    Value = (ushort)BitValueReader.setBitValues(Value, Led_selectB, 2, 3);
                }
                else if (cmb_LedSelect_B.SelectedIndex == 2)//LED2
                {
                    Led_selectB = 2;
                    Value = (ushort)BitValueReader.setBitValues(Value, Led_selectB, 2, 3);
                }
                else if (cmb_LedSelect_B.SelectedIndex == 3)//LED3
                {
                    Led_selectB = 3;
                    Value = (ushort)BitValueReader.setBitValues(Value, Led_selectB, 2, 3);
                }
                else if (cmb_LedSelect_B.SelectedIndex == 0)//LED4
                {
                    Led_selectB = 0;
                    Value = (ushort)BitValueReader.setBitValues(Value, Led_selectB, 2, 3);
                }
                if (Value < MAX_VAL)
                {
                    RegisterAccess.I2CSetRegisterValue("PD_SELECT", Value);//offset=0x0B,width=0x0B
                }
            }
        }
        #endregion

        #region  * * * * * * * * * * * * * * * *[LED status Section-A] * * * * * * * * * * * * * * * *
        /**
         * The method to select the status of the LEDs
         * connected to LED_CTRL_A pin in LED ctrl0
         * **/
        private void LEDStatusA()
        {
            // Goes through the field-level call, so there is no manual read-modify-write and no
            // MAX_VAL check here. Index 1 writes 1 and index 0 writes 0. Any other index writes
            // nothing and leaves Led_statusA as it was.
            if (cmb_ledstatus_A.SelectedIndex == 1)//Disabled
            {
                RegisterAccess.I2CSetRegisterFieldValue("LED_DISABLE", "SLOTA_LED_DIS", 1, false);//offset=0x03 width=4-5 hex=0x30 value=0x30
                Led_statusA = 1;
            }
            else if (cmb_ledstatus_A.SelectedIndex == 0)//Enabled
            {
                RegisterAccess.I2CSetRegisterFieldValue("LED_DISABLE", "SLOTA_LED_DIS", 0, false);//offset=0x03 width=4-5 hex=0x30 value=0x00
                Led_statusA = 0;
            }
        }
        #endregion
        #region  * * * * * * * * * * * * * * * *[LED status Section-B] * * * * * * * * * * * * * * * *
        /**
         * The method to select the status of the LEDs
         * connected to LED_CTRL_B pin in LED ctrl0
         * **/
        private void LEDStatusB()
        {
            // Same as LEDStatusA but for the SLOTB_LED_DIS field of the same LED_DISABLE register.
            if (cmb_ledstatus_B.SelectedIndex == 1)//Disabled
            {
                RegisterAccess.I2CSetRegisterFieldValue("LED_DISABLE", "SLOTB_LED_DIS", 1, false);//offset=0x03 width=4-5 hex=0x30 value=0x30
                Led_statusB = 1;
            }
            else if (cmb_ledstatus_B.SelectedIndex == 0)//Enabled
            {
                RegisterAccess.I2CSetRegisterFieldValue("LED_DISABLE", "SLOTB_LED_DIS", 0, false);//offset=0x03 width=4-5 hex=0x30 value=0x00
                Led_statusB = 0;
            }
        }
        #endregion

        #region * * * * * * * * * * * * * * * *[Pulse Period Section-A] * * * * * * * * * * * * * * * *
        /***
           * Pulse Period Control consists of the following register settings
           * Pulses Per Sec = 680Hz / ( Pulse_Period + 1 ) -default=0x40 680/64 =10.6hz
           * Pulse Period= 8bit =256 max times (default 64)  median=32 
           * The method supplies the no of pulses per section
         *
         ***/
        private void Write_PulsePeriod_A()
        {
            int Value = 0;
            // PULSE_PERIOD_A holds two 8-bit fields. This method writes bits 8-15, while bits 0-7
            // carry the float period written by write_Float2timeA, write_FloatLEDA and
            // write_FloatAmbientA.
            Value = (ushort)RegisterAccess.I2CGetRegisterValue("PULSE_PERIOD_A", false);
            // The control's decimal is truncated to int. Only 0-255 fit the eight-bit field.
            int pulsesp = (int)(num_pulseA.Value);
            // The cached value is stored before the MAX_VAL check, so it can differ from the
            // device if the write is skipped.
            Pulse_PeriodA = pulsesp;
            Value = (ushort)BitValueReader.setBitValues(Value, pulsesp, 8, 15);
            if (Value < MAX_VAL)
            {
                RegisterAccess.I2CSetRegisterValue("PULSE_PERIOD_A", Value);
            }
        }
        #endregion
        #region * * * * * * * * * * * * * * * *[Pulse Period Section-B] * * * * * * * * * * * * * * * *
        /***
         * Pulse Period Control consists of the following register settings
         * Pulses Per Sec = 680Hz / ( Pulse_Period + 1 ) -default=0x40 680/64 =10.6hz
         * Pulse Period= 8bit =256 max times (default 64)  median=32 
         * The method supplies the no of pulses per section
         *
         ***/
        private void Write_PulsePeriod_B()
        {
            int Value = 0;
            // Same as Write_PulsePeriod_A for PULSE_PERIOD_B, taking bits 8-15 from num_pulseB.
            Value = (ushort)RegisterAccess.I2CGetRegisterValue("PULSE_PERIOD_B",false);
            int pulsesp = (int)(num_pulseB.Value);
            Pulse_PeriodB = pulsesp;
            Value = (ushort)BitValueReader.setBitValues(Value, pulsesp, 8, 15);
            if (Value < MAX_VAL)
            {
                RegisterAccess.I2CSetRegisterValue("PULSE_PERIOD_B", Value);
            }
        }
        #endregion

        #region * * * * * * * * * * * * * * * * * * * * A < [Pulse Offsets] *  * * * * * * * * * * * * * * * * * *
        /************************************************************************************
           * Method to write to pulse width and pulse pulse offset 
           * In Non-Float case
           * Pulse Width = 256 max
           * Pulse Offset = 250 max
           * **********************************************************************/
        public void write_pulsewidth_offset_A()
        {
            // This works on the form-level field value, not a local, so after the call that field
            // holds the last word built here.
            value = (ushort)RegisterAccess.I2CGetRegisterValue("PULSE_OFFSET_A", false);//offset=0x0A,width=0-7
            Pulse_OffsetA = (int)num_pulseOffsetA.Value;
            Pulse_WidthA = (int)numpulsewidth_A.Value;
            // The offset goes in bits 0-7 (0-255) and the width in bits 8-12, five bits or 0-31.
            // Bits 8-12 are the same field that write_FloatLEDA, write_FloatAmbientA and
            // set_Float1TimeA read back as the ambient offset.
            value = (ushort)BitValueReader.setBitValues(value, Pulse_OffsetA, 0, 7);
            value = (ushort)BitValueReader.setBitValues(value, Pulse_WidthA, 8, 12);
            if (value < MAX_VAL)
            {
                RegisterAccess.I2CSetRegisterValue("PULSE_OFFSET_A", value);
            }
        }
        #endregion
        #region * * * * * * * * * * * * * *[High Level:Float Offset/Width Section A] * * * * * * * * * * * * * * *
        public void write_AFEcontrols_A()
        {
            value = (ushort)RegisterAccess.I2CGetRegisterValue("AFE_CTRL_A", false);
            // The fine offset is counted in steps of 31.25 and truncated toward zero. For example,
            // 100 gives 3.2, stored as 3, and 31.25 gives 1; the five-bit field holds 0-31.
            AFE_FineOffsetA = (int)((num_AFEfineOffsetA.Value) / (decimal)31.25);
            AFE_OffsetA = (int)num_AFEoffsetA.Value;
            AFE_WidthA = (int)numAFEwidth_A.Value;

            // Layout of AFE_CTRL_A: fine offset in bits 0-4, offset in bits 5-10 (six bits) and
            // width in bits 11-15 (five bits). The float routines later overwrite bits 0-4 and
            // 5-10 of this same register.
            value = (ushort)BitValueReader.setBitValues(value, (int)AFE_FineOffsetA, 0, 4);
            value = (ushort)BitValueReader.setBitValues(value, AFE_OffsetA, 5, 10);
            value = (ushort)BitValueReader.setBitValues(value, AFE_WidthA, 11, 15);

            if (value < MAX_VAL)
            {
                RegisterAccess.I2CSetRegisterValue("AFE_CTRL_A", value);
            }
        }
        #endregion 

        #region * * * * * * * * * * * * * * * * * * * * B < [Pulse Offsets] *  * * * * * * * * * * * * * * * * * *
        /************************************************************************************
           * Method to write to pulse width and pulse pulse offset 
           * In Non-Float case
           * Pulse Width = 256 max
           * Pulse Offset = 250 max
           * **********************************************************************/
        public void write_pulsewidth_offset_B()
        {
            // Same packing as write_pulsewidth_offset_A, applied to PULSE_OFFSET_B from the B
            // controls.
            value = (ushort)RegisterAccess.I2CGetRegisterValue("PULSE_OFFSET_B", false);//offset=0x0A,width=0-7
            Pulse_OffsetB = (int)num_pulseOffsetB.Value;
            Pulse_WidthB = (int)num_PulsewidthB.Value;
            value = (ushort)BitValueReader.setBitValues(value, Pulse_OffsetB, 0, 7);
            value = (ushort)BitValueReader.setBitValues(value, Pulse_WidthB, 8, 12);
            if (value < MAX_VAL)
            {
                RegisterAccess.I2CSetRegisterValue("PULSE_OFFSET_B", value);
            }
        }
        #endregion
        #region * * * * * * * * * * * * * *[High Level:Float Offset/Width Section-B] * * * * * * * * * * * * * * *
        public void write_AFEcontrols_B()
        {
            value = (ushort)RegisterAccess.I2CGetRegisterValue("AFE_CTRL_B", false);
            // Unlike channel A, the cached fine offset keeps the decimal quotient, for example 70
            // / 31.25 = 2.24. The cast on the next line truncates it to 2 for the field.
            AFE_FineOffsetB = (decimal)(num_AFEfineOffsetB.Value) / (decimal)31.25;
            AFE_OffsetB = (int)num_AFEoffsetB.Value;
            AFE_WidthB = (int)num_AFEwidthB.Value;
            // Same AFE_CTRL layout as channel A: fine offset in bits 0-4, offset in bits 5-10 and
            // width in bits 11-15.
            value = (ushort)BitValueReader.setBitValues(value, (int)AFE_FineOffsetB, 0, 4);
            value = (ushort)BitValueReader.setBitValues(value, AFE_OffsetB, 5, 10);
            value = (ushort)BitValueReader.setBitValues(value, AFE_WidthB, 11, 15);
            if (value < MAX_VAL)
            {
                RegisterAccess.I2CSetRegisterValue("AFE_CTRL_B", value);
            }
        }
        #endregion
       
        #region - - - - - - - - - -[Write float Width] - - - - - - - - - -
        /**
         * This method writes the float width value
         * Offset = 0x0B(A) and 0x0C(B) Width = 8-12
         * */
        public void write_FloatWidthA()
        {
            int Value = 0;
            // AFE_FGL_A carries several fields. Bits 8-12 are set here, bits 14-15 hold the
            // float-mode LED select, and write_FloatLEDA reads bits 0-7 as a second width term.
            Value = (ushort)RegisterAccess.I2CGetRegisterValue("AFE_FGL_A", false);//offset=0x0B
            FloatwidthA = (int)num_floatwidthA.Value;
            Value = (ushort)BitValueReader.setBitValues(Value, FloatwidthA, 8, 12);//width =8-12 Hex= 0x1F00
            if (Value < MAX_VAL)
                RegisterAccess.I2CSetRegisterValue("AFE_FGL_A", Value);
            // The dependent timings are recomputed even if the write above was skipped.
            // write_FloatLEDA takes the width from the control, not from bits 8-12.
            write_FloatLEDA();
        }
        public void write_FloatWidthB()
        {
            int Value = 0;
            // Same as the A path on AFE_FGL_B, with write_FloatLEDB recomputing channel B's
            // timings afterwards.
            Value = (ushort)RegisterAccess.I2CGetRegisterValue("AFE_FGL_B",false);//offset=0x0C
            FloatwidthB = (int)num_floatwidthB.Value;
            Value = (ushort)BitValueReader.setBitValues(Value, FloatwidthB, 8, 12);//width =8-12 Hex= 0x1F00
            if (Value < MAX_VAL)
                RegisterAccess.I2CSetRegisterValue("AFE_FGL_B", Value);
            write_FloatLEDB();
        }
        #endregion
        #region - - - - - - - - - -[Write Float Ambient Time] - - - - - - - - - -
        /// <summary>
        /// This only delegates. All of the ambient-time arithmetic and the register writes are done
        /// in write_FloatAmbientA.
        /// </summary>
        public void write_Float1timeA()
        {
            write_FloatAmbientA();
        }
        public void write_Float1timeB()
        {
            write_FloatAmbientB();
        }
        #endregion
        #region - - - - - - - - - -[Write Float Period] - - - - - - - - - -
        public void write_Float2timeA()
        {
            int Value = 0;
            // Only bits 0-7 are replaced, so the pulse period in bits 8-15 goes back as read.
            Value = (ushort)RegisterAccess.I2CGetRegisterValue("PULSE_PERIOD_A",false);//offset=0x08,width=0-7
            Float2timeA = (int)num_float2timeA.Value;
            Value = (ushort)BitValueReader.setBitValues(Value, Float2timeA, 0, 7);
            if (Value < MAX_VAL)
                RegisterAccess.I2CSetRegisterValue("PULSE_PERIOD_A", Value);
            // The register name is passed to UpdateHighLevelView after the write attempt, whether
            // or not the write happened.
            UpdateHighLevelView("PULSE_PERIOD_A");
        }
        public void write_Float2timeB()
        {
            int Value = 0;
            Value = (ushort)RegisterAccess.I2CGetRegisterValue("PULSE_PERIOD_B",false);//offset=0x08,width=0-7
            Float2timeB = (int)num_float2timeB.Value;
            Value = (ushort)BitValueReader.setBitValues(Value, Float2timeB, 0, 7);
            if (Value < MAX_VAL)
                RegisterAccess.I2CSetRegisterValue("PULSE_PERIOD_B", Value);
            UpdateHighLevelView("PULSE_PERIOD_B");
        }
        #endregion


        #region * * * * * * * * * * * * * * * *[TIA Gain] * * * * * * * * * * * * * * * *
        /*****************************************************************
         * The method is to TIA Gains
         * 500k = 00 => width=0-1 val=0x00
         * 250k = 01 => width=0-1 val=0x01
         * 100k = 10 => width=0-1 val=0x02
         * 50k = 11 => width=0-1 val=0x03
         * **************************************************************/
        private void TIAgainA()
        {
            int Value = 0;
            // The TIA gain goes in bits 0-1 of AFE_TRIM_A, and each combo index 0-3 is written as
            // the field value unchanged. Any other index writes the word back as read and leaves
            // TIA_selectedGain_A as it was.
            Value = (ushort)RegisterAccess.I2CGetRegisterValue("AFE_TRIM_A",false);//width=0-1
            if (cmb_TIAgain_A.SelectedIndex == 0)//500k
            {
                TIA_selectedGain_A = 0;
                Value = (ushort)BitValueReader.setBitValues(Value, TIA_selectedGain_A, 0, 1);
            }
            else if (cmb_TIAgain_A.SelectedIndex == 1)//250k
            {
                TIA_selectedGain_A = 1;
                Value = (ushort)BitValueReader.setBitValues(Value, TIA_selectedGain_A, 0, 1);
            }
            else if (cmb_TIAgain_A.SelectedIndex == 2)//100k
            {
                TIA_selectedGain_A = 2;
                Value = (ushort)BitValueReader.setBitValues(Value, TIA_selectedGain_A, 0, 1);
            }
            else if (cmb_TIAgain_A.SelectedIndex == 3)//50k
            {
                TIA_selectedGain_A = 3;
                Value = (ushort)BitValueReader.setBitValues(Value, TIA_selectedGain_A, 0, 1);
            }
            if (Value < MAX_VAL)
                RegisterAccess.I2CSetRegisterValue("AFE_TRIM_A", Value);
        }

        private void TIAgainB()
        {
            int Value = 0;
            // Same index-to-field mapping as TIAgainA, on bits 0-1 of AFE_TRIM_B.
            Value = (ushort)RegisterAccess.I2CGetRegisterValue("AFE_TRIM_B",false);//width=0-1
            if (cmb_TIAgain_B.SelectedIndex == 0)//500k
            {
                TIA_selectedGain_B = 0;
                Value = (ushort)BitValueReader.setBitValues(Value, TIA_selectedGain_B, 0, 1);
            }
            else if (cmb_TIAgain_B.SelectedIndex == 1)//250k
            {
                TIA_selectedGain_B = 1;
                Value = (ushort)BitValueReader.setBitValues(Value, TIA_selectedGain_B, 0, 1);
            }
            else if (cmb_TIAgain_B.SelectedIndex == 2)//100k
            {
                TIA_selectedGain_B = 2;
                Value = (ushort)BitValueReader.setBitValues(Value, TIA_selectedGain_B, 0, 1);
            }
            else if (cmb_TIAgain_B.SelectedIndex == 3)//50k
            {
                TIA_selectedGain_B = 3;
                Value = (ushort)BitValueReader.setBitValues(Value, TIA_selectedGain_B, 0, 1);
            }
            if (Value < MAX_VAL)
                RegisterAccess.I2CSetRegisterValue("AFE_TRIM_B", Value);
        }
        #endregion



        /****************************************************************
         * The logic behind ambient measurement is to provide enough time for 
         * the floating LED to sample the ambient light in a dark environment 
         * i.e when all the LEDS are off. This is different to the input to the
         * TIA when LED's are on. So by monitoring the time required to bring 
         * the AFE to linear ranges of all its state machines, we need to 
         * determine the time required for the ambient measurement. The ambient 
         * offset will always be proportional to the LED pulse offset.
         * ***************************************************************/



        private void write_FloatLEDA()
        {
            // Derives the current-off time from two width terms. From it the method sets bits 0-7
            // of PULSE_OFFSET_A, the fine and offset fields of AFE_CTRL_A, and the float period in
            // bits 0-7 of PULSE_PERIOD_A. Each register is read, patched and written back in turn.
            int Value = 0;
            int FloatWidthA = 0;
            int No_curr_off = 0;
            int ambient_offset = 0;
            int n_curr_off = 0;
            int n_ambient_width = 0;
            // This fixed 16 always goes into AFE_CTRL_A bits 0-4, the field write_AFEcontrols_A
            // fills from the fine-offset control. Getting 16 from that path would need 16 × 31.25
            // = 500 in the control.
            int n = 16;//offset from led offset
            int n_float_period = 0;
            // The form field FloatwidthA (lowercase w) comes from the control. The local
            // FloatWidthA (capital W) is filled from register bits 0-7 just below, and both go
            // into the sum.
            FloatwidthA = (int)num_floatwidthA.Value;
            AFE_WidthA = (int)numAFEwidth_A.Value;

            //Average channels (e.g v1,v2,v3) offset=0x06
            Value = (ushort)RegisterAccess.I2CGetRegisterValue("QRESET_VCM", false);
            // Bits 8-12 give a value from 0 to 31, which is subtracted when the float period is
            // computed.
            No_curr_off = BitValueReader.getBitValues(Value, 8, 12);
            //read Float Width (1us increment) 0x0B
            Value = (ushort)RegisterAccess.I2CGetRegisterValue("AFE_FGL_A", false);
            // The sum is the control value plus bits 0-7 plus one. For example, a control of 10
            // and bits of 20 give n_curr_off 31. With an AFE width of 5 the ambient width is 31 -
            // 5 - 10 = 16, and it goes negative whenever the AFE width plus 10 exceeds n_curr_off.
            FloatWidthA = BitValueReader.getBitValues(Value, 0, 7);

            //Calculate Tia current off time 
            n_curr_off = FloatwidthA + FloatWidthA + 1;

            //Calculate Ambient duration 
                n_ambient_width = n_curr_off - AFE_WidthA - 10;

                // ambient_offset is taken from bits 8-12 before bits 0-7 are replaced. The same
                // Value is reused for the write, so bits 8-12 go back as read.
                Value = (ushort)RegisterAccess.I2CGetRegisterValue("PULSE_OFFSET_A", false);//offset=0x0A,width=0-7
                ambient_offset = BitValueReader.getBitValues(Value, 8, 12);
                // n_curr_off lands in the eight-bit field, so only values from 0 to 255 fit as
                // computed.
                Value = (ushort)BitValueReader.setBitValues(Value, n_curr_off, 0, 7);//offset from period
                if (Value < MAX_VAL)
                    RegisterAccess.I2CSetRegisterValue("PULSE_OFFSET_A", Value);

                // A fresh read of AFE_CTRL_A keeps bits 11-15, the AFE width, as the device holds
                // them. Only the fine and offset fields are replaced.
                Value = (ushort)RegisterAccess.I2CGetRegisterValue("AFE_CTRL_A", false);
                Value = (ushort)BitValueReader.setBitValues(Value, n, 0, 4);
                Value = (ushort)BitValueReader.setBitValues(Value, n_ambient_width, 5, 10);
                if (Value < MAX_VAL)
                    RegisterAccess.I2CSetRegisterValue("AFE_CTRL_A", Value);

            //Float Period = Float_Width + offset + 1 - No_curr_off

            n_float_period = n_curr_off + ambient_offset - No_curr_off;
            // The float period is n_curr_off + ambient_offset - No_curr_off. With 31, 4 and 6 that
            // gives 29, written to bits 0-7 while the pulse period in bits 8-15 is kept.
            Value = (ushort)RegisterAccess.I2CGetRegisterValue("PULSE_PERIOD_A", false);
            Value = (ushort)BitValueReader.setBitValues(Value, n_float_period, 0, 7);
            if (Value < MAX_VAL)
                RegisterAccess.I2CSetRegisterValue("PULSE_PERIOD_A", Value);

            // Only PULSE_OFFSET_A and AFE_CTRL_A are passed to UpdateHighLevelView here, not
            // PULSE_PERIOD_A.
            UpdateHighLevelView("PULSE_OFFSET_A");
            UpdateHighLevelView("AFE_CTRL_A");


        }

        /// <summary>
        /// Channel B version of write_FloatLEDA. It uses QRESET_VCM_B for the averaging term and
        /// the B registers and controls, with the same arithmetic.
        /// </summary>
        private void write_FloatLEDB()
        {
            int Value = 0;
            int FloatWidthB = 0;
            int No_curr_off = 0;
            int ambient_offset = 0;
            int n_curr_off = 0;
            int n_ambient_width = 0;
            int n = 16; //offset from off state
            int n_float_period = 0;
            FloatwidthB = (int)num_floatwidthB.Value;
            AFE_WidthB = (int)num_AFEwidthB.Value;

            //Average channels (e.g v1,v2,v3) offset=0x06
            Value = (ushort)RegisterAccess.I2CGetRegisterValue("QRESET_VCM_B", false);
            No_curr_off = BitValueReader.getBitValues(Value, 8, 12);
            //read Float Width (1us increment) 0x0B
            Value = (ushort)RegisterAccess.I2CGetRegisterValue("AFE_FGL_B", false);
            FloatWidthB = BitValueReader.getBitValues(Value, 0, 7);

            //Calculate Tia current off time 
            n_curr_off = FloatwidthB + FloatWidthB + 1;

            //Calculate Ambient duration 
            n_ambient_width = n_curr_off - AFE_WidthB - 10;

            Value = (ushort)RegisterAccess.I2CGetRegisterValue("PULSE_OFFSET_B", false);//offset=0x0A,width=0-7
            ambient_offset = BitValueReader.getBitValues(Value, 8, 12);
            Value = (ushort)BitValueReader.setBitValues(Value, n_curr_off, 0, 7);//offset from period
            if (Value < MAX_VAL)
                RegisterAccess.I2CSetRegisterValue("PULSE_OFFSET_B", Value);

            Value = (ushort)RegisterAccess.I2CGetRegisterValue("AFE_CTRL_B", false);
            Value = (ushort)BitValueReader.setBitValues(Value, n, 0, 4);
            Value = (ushort)BitValueReader.setBitValues(Value, n_ambient_width, 5, 10);
            if (Value < MAX_VAL)
                RegisterAccess.I2CSetRegisterValue("AFE_CTRL_B", Value);

            //Float Period = Float_Width + offset + 1 - No_curr_off

            n_float_period = n_curr_off + ambient_offset - No_curr_off;
            Value = (ushort)RegisterAccess.I2CGetRegisterValue("PULSE_PERIOD_B", false);
            Value = (ushort)BitValueReader.setBitValues(Value, n_float_period, 0, 7);
            if (Value < MAX_VAL)
                RegisterAccess.I2CSetRegisterValue("PULSE_PERIOD_B", Value);

            UpdateHighLevelView("PULSE_OFFSET_B");
            UpdateHighLevelView("AFE_CTRL_B");

        }



        /// <summary>
        /// Works in the opposite direction to set_Float1TimeA. It starts from the ambient time in
        /// num_float1timeA and derives the current-off time. The float period is then taken
        /// directly from num_float2timeA rather than computed.
        /// </summary>
        private void write_FloatAmbientA()
        {
            int Value = 0;
            int No_curr_off = 0;
            int ambient_offset = 0;
            int n_curr_off = 0;
            int n_ambient_width = 0;
            int n = 16;//offset from led offset
            int n_float_period = 0;
            Float1timeA = (int)num_float1timeA.Value;
            AFE_WidthA = (int)numAFEwidth_A.Value;

            //Average channels (e.g v1,v2,v3) offset=0x06
            Value = (ushort)RegisterAccess.I2CGetRegisterValue("QRESET_VCM", false);
            No_curr_off = BitValueReader.getBitValues(Value, 8, 12);

            // This read supplies both ambient_offset and the word that is patched below. No second
            // read of PULSE_OFFSET_A is needed.
            Value = (ushort)RegisterAccess.I2CGetRegisterValue("PULSE_OFFSET_A", false);//offset=0x0A,width=0-7
            ambient_offset = BitValueReader.getBitValues(Value, 8, 12);

            //Calculate Tia current off time 
            n_curr_off = Float1timeA + No_curr_off - ambient_offset;

            // n_curr_off is Float1timeA + No_curr_off - ambient_offset; for example, 25 + 6 - 4 =
            // 27. set_Float1TimeA on the same registers gives 27 - 6 + 4 = 25 again.
            Value = (ushort)BitValueReader.setBitValues(Value, n_curr_off, 0, 7);//offset from period
            if (Value < MAX_VAL)
                RegisterAccess.I2CSetRegisterValue("PULSE_OFFSET_A", Value);

            //Calculate Ambient duration 
            n_ambient_width = n_curr_off - AFE_WidthA - 10;
            // Using the same numbers with an AFE width of 5, the ambient width is 27 - 5 - 10 =
            // 12. The fine field is again forced to 16.
            Value = (ushort)RegisterAccess.I2CGetRegisterValue("AFE_CTRL_A", false);
            Value = (ushort)BitValueReader.setBitValues(Value, n, 0, 4);
            Value = (ushort)BitValueReader.setBitValues(Value, n_ambient_width, 5, 10);
            if (Value < MAX_VAL)
                RegisterAccess.I2CSetRegisterValue("AFE_CTRL_A", Value);
            //Float Period 
            n_float_period = (int)num_float2timeA.Value;
            // Bits 0-7 take the control value as it stands, and bits 8-15 keep the pulse period.
            Value = (ushort)RegisterAccess.I2CGetRegisterValue("PULSE_PERIOD_A", false);
            Value = (ushort)BitValueReader.setBitValues(Value, n_float_period, 0, 7);
            if (Value < MAX_VAL)
                RegisterAccess.I2CSetRegisterValue("PULSE_PERIOD_A", Value);

            // As in write_FloatLEDA, the updated PULSE_PERIOD_A is not passed to
            // UpdateHighLevelView.
            UpdateHighLevelView("PULSE_OFFSET_A");
            UpdateHighLevelView("AFE_CTRL_A");


        }

        /// <summary>
        /// Channel B version of write_FloatAmbientA, reading QRESET_VCM_B and writing
        /// PULSE_OFFSET_B, AFE_CTRL_B and PULSE_PERIOD_B.
        /// </summary>
        private void write_FloatAmbientB()
        {
            int Value = 0;
            int No_curr_off = 0;
            int ambient_offset = 0;
            int n_curr_off = 0;
            int n_ambient_width = 0;
            int n = 16;//offset from led offset
            int n_float_period = 0;
            Float1timeB = (int)num_float1timeB.Value;
            AFE_WidthB = (int)num_AFEwidthB.Value;

            //Average channels (e.g v1,v2,v3) offset=0x06
            Value = (ushort)RegisterAccess.I2CGetRegisterValue("QRESET_VCM_B", false);
            No_curr_off = BitValueReader.getBitValues(Value, 8, 12);

            Value = (ushort)RegisterAccess.I2CGetRegisterValue("PULSE_OFFSET_B", false);//offset=0x0A,width=0-7
            ambient_offset = BitValueReader.getBitValues(Value, 8, 12);

            //Calculate Tia current off time 
            n_curr_off = Float1timeB + No_curr_off - ambient_offset;

            Value = (ushort)BitValueReader.setBitValues(Value, n_curr_off, 0, 7);//offset from period
            if (Value < MAX_VAL)
                RegisterAccess.I2CSetRegisterValue("PULSE_OFFSET_B", Value);

            //Calculate Ambient duration 
            n_ambient_width = n_curr_off - AFE_WidthB - 10;
            Value = (ushort)RegisterAccess.I2CGetRegisterValue("AFE_CTRL_B", false);
            Value = (ushort)BitValueReader.setBitValues(Value, n, 0, 4);
            Value = (ushort)BitValueReader.setBitValues(Value, n_ambient_width, 5, 10);
            if (Value < MAX_VAL)
                RegisterAccess.I2CSetRegisterValue("AFE_CTRL_B", Value);
            //Float Period 
            n_float_period = (int)num_float2timeB.Value;
            Value = (ushort)RegisterAccess.I2CGetRegisterValue("PULSE_PERIOD_B", false);
            Value = (ushort)BitValueReader.setBitValues(Value, n_float_period, 0, 7);
            if (Value < MAX_VAL)
                RegisterAccess.I2CSetRegisterValue("PULSE_PERIOD_B", Value);

            UpdateHighLevelView("PULSE_OFFSET_B");
            UpdateHighLevelView("AFE_CTRL_B");


        }





        /****************************************************************
         * After the default values of the chip are set, we calculate 
         * the ambient time from the current off time, the averaging
         * period and the pulse offset.
         * ***************************************************************/
        private void set_Float1TimeA()
        {
            // Fills num_float1timeA and Float1timeA from the device by reading the averaging term
            // and both fields of PULSE_OFFSET_A. It writes nothing to the device.
            int Value = 0;
            int currOfftime = 0;
            int No_curr_off = 0;
            int n_curr_offset = 0;
            //Get total period of averaging (v1 + v2 + v3) from QRST_VCM
            Value = (ushort)RegisterAccess.I2CGetRegisterValue("QRESET_VCM",false); //v1+v2+v3 = offset=0x06 Hex= 0x1F00
            // Bits 8-12 give the averaging total, a value from 0 to 31, which is subtracted from
            // the current-off time.
            No_curr_off = BitValueReader.getBitValues(Value, 8, 12);
            //Get the current off times
            Value = (ushort)RegisterAccess.I2CGetRegisterValue("PULSE_OFFSET_A",false);
            // Both fields come from one read: the current-off time in bits 0-7 and the ambient
            // offset in bits 8-12.
            currOfftime = BitValueReader.getBitValues(Value, 0, 7);
            n_curr_offset = BitValueReader.getBitValues(Value, 8, 12);
            // For example, bits 0-7 of 27, an averaging total of 6 and an ambient offset of 4 give
            // 25. A small current-off time, such as 3 - 6 + 0, gives a negative result.
            int n = currOfftime - No_curr_off + n_curr_offset;
            // NumericUpDown.Value throws ArgumentOutOfRangeException when given a number outside
            // Minimum..Maximum. In that case the catch falls back to 0.
            try
            {
                num_float1timeA.Value = n;
                // The field is read back from the control so that it always matches what the
                // control accepted.
                Float1timeA = (int)num_float1timeA.Value;
            }
            catch
            {
                num_float1timeA.Value = 0;
                Float1timeA = (int)num_float1timeA.Value;
            }
        }
        /// <summary>
        /// Channel B version of set_Float1TimeA, using QRESET_VCM_B, PULSE_OFFSET_B and
        /// num_float1timeB.
        /// </summary>
        private void set_Float1TimeB()
        {
            int Value = 0;
            int currOfftime = 0;
            int No_curr_off = 0;
            int n_curr_offset = 0;
            //Get total period of averaging (v1 + v2 + v3) from QRST_VCM
            Value = (ushort)RegisterAccess.I2CGetRegisterValue("QRESET_VCM_B",false); //v1+v2+v3 = offset=0x06 Hex= 0x1F00
            No_curr_off = BitValueReader.getBitValues(Value, 8, 12);
            //Get the current off times
            Value = (ushort)RegisterAccess.I2CGetRegisterValue("PULSE_OFFSET_B",false);
            currOfftime = BitValueReader.getBitValues(Value, 0, 7);
            n_curr_offset = BitValueReader.getBitValues(Value, 8, 12);
            int n = currOfftime - No_curr_off + n_curr_offset;
            try
            {
                num_float1timeB.Value = n;
                Float1timeB = (int)num_float1timeB.Value;
            }
            catch
            {
                num_float1timeB.Value = 0;
                Float1timeB = (int)num_float1timeB.Value;
            }
        }


    }
}
