/*
 * Translates the high-level form's combo boxes and numeric controls into register writes for two
 * time slots, A and B, through m_rc. Most writes are read-modify-write: read a register, cast it
 * to ushort, replace one or more bit fields with setBitValues, then write it back when it is below
 * MAX_VAL. Several registers are shared. PD_SELECT holds a field for each slot, and a slot's
 * PULSE_OFFSET, AFE_CTRL and PULSE_PERIOD low byte are written both by the plain pulse and AFE
 * writers and by the float-mode routines, so whichever runs last sets those fields. Most writers
 * also cache the chosen setting in a form field, and set_Float1TimeA/B run the float-time
 * arithmetic backwards to refill a control from register contents.
 */
using MetroFramework.Forms;
using System;
using System.Collections.Generic; //List struct
using System.Windows.Forms;
using System.Xml.Serialization;
using System.ComponentModel.Composition;
using Analog;
using Analog.Interfaces;
using Analog.Utility;
using Analog.Platform.ADPD;
using System.Timers;
using Analog.CfgSupport;
using System.Linq;
using Analog.Utility.RegisterFiles;
using System.Drawing.Design;
using System.Xml.Xsl;
using System.IO.IsolatedStorage;
using Analog.Register;
using Analog.TIA.ADPD.utility.datatype;

namespace Analog.Views
{
    public partial class HighLevel : MetroForm
    {
        /// <summary>
        /// Feeds the LED3 coarse-current selection into LED_Current and keeps the index in
        /// Ledcurrent3_index. A SelectedIndex of -1 (nothing selected) is passed through unchanged.
        /// </summary>
        private void LEDCurrent3()
        {
            string Mode = "";
            string LED = "";
            int Value = 0;
            Mode = "SLOTA_LED_DIS";
            LED = "LED3_DRV";
            Value = cmb_ledcoarse3.SelectedIndex;
            Ledcurrent3_index = Value;
            LED_Current(Mode, LED, Value);
        }
        /// <summary>
        /// Read-modify-write of one LED drive register. The combo index goes into bits 0–3 as given
        /// to setBitValues, then LEDpercent applies that LED's scale-factor bit 13 to the same
        /// value before a single write, so both fields reach the device together. Every other bit
        /// is carried over from the read.
        /// </summary>
        public void LED_Current(string mode, string LED, int currentindex)
        {
            int hex = 0;
            int MAX_VAL = 65536;

            int ledCode = currentindex;
            // The ushort cast keeps the value read within 16 bits.
            hex = (ushort)m_rc.I2CGetRegisterValue(LED, false);
            hex = (ushort)m_bvc.setBitValues(hex, ledCode, 0, 3);

            // Runs on the already-updated value so the current bits set above are kept in the one
            // write.
            hex = LEDpercent(hex, LED);

            // MAX_VAL here is the local 65536, one past the largest 16-bit value.
            if (hex < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue(LED, hex);
            }
        }
        /// <summary>
        /// Sets or clears bit 13 of an LED drive value from that LED's scale-factor combo (index 1
        /// sets, 0 clears) and records the choice in the matching LedPercentN_index field. Any
        /// other index, such as -1 with nothing selected, or an LED name other than the three
        /// handled, returns the value unchanged and leaves the cached index as it was.
        /// </summary>
        public int LEDpercent(int value, string LED)
        {
            if (LED == "LED1_DRV")
            {
                if (cmb_ledscalefactor1.SelectedIndex == 1)
                {
                    value = (ushort)m_bvc.setBitValues(value, 1, 13, 13);
                    LedPercent1_index = 1;
                }
                else if (cmb_ledscalefactor1.SelectedIndex == 0)
                {
                    value = (ushort)m_bvc.setBitValues(value, 0, 13, 13);
                    LedPercent1_index = 0;
                }
            }
            else if (LED == "LED2_DRV")
            {
                if (cmb_ledscalefactor2.SelectedIndex == 1)
                {
                    value = (ushort)m_bvc.setBitValues(value, 1, 13, 13);
                    LedPercent2_index = 1;
                }
                else if (cmb_ledscalefactor2.SelectedIndex == 0)
                {
                    value = (ushort)m_bvc.setBitValues(value, 0, 13, 13);
                    LedPercent2_index = 0;
                }
            }
            else if (LED == "LED3_DRV")
            {
                if (cmb_ledscalefactor3.SelectedIndex == 1)
                {
                    value = (ushort)m_bvc.setBitValues(value, 1, 13, 13);
                    LedPercent3_index = 1;
                }
                else if (cmb_ledscalefactor3.SelectedIndex == 0)
                {
                    value = (ushort)m_bvc.setBitValues(value, 0, 13, 13);
                    LedPercent3_index = 0;
                }
            }
            return value;
        }

        /// <summary>
        /// Sends slot A's LED choice to one of two registers depending on operating mode. When
        /// operating_modeA contains "Float", the index goes into bits 14–15 of AFE_FGL_A; otherwise
        /// it goes into bits 0–1 of PD_SELECT. Each branch stores the combo's own index, so the
        /// field equals SelectedIndex for 0..3. An index outside 0..3 changes no bits and leaves
        /// Led_selectA as it was, though the value read is still written back.
        /// </summary>
        private void LEDselectA()
        {
            int hex = 0;
            if (operating_modeA.Contains("Float"))
            {
                hex = (ushort)m_rc.I2CGetRegisterValue("AFE_FGL_A");
                if (cmb_LedSelect_A.SelectedIndex == 1)
                {
                    Led_selectA = 1;
                    hex = (ushort)m_bvc.setBitValues(hex, Led_selectA, 14, 15);
                }
                else if (cmb_LedSelect_A.SelectedIndex == 2)
                {
                    Led_selectA = 2;
                    hex = (ushort)m_bvc.setBitValues(hex, Led_selectA, 14, 15);
                }
                else if (cmb_LedSelect_A.SelectedIndex == 3)
                {
                    Led_selectA = 3;
                    hex = (ushort)m_bvc.setBitValues(hex, Led_selectA, 14, 15);
                }
                else if (cmb_LedSelect_A.SelectedIndex == 0)
                {
                    Led_selectA = 0;
                    hex = (ushort)m_bvc.setBitValues(hex, Led_selectA, 14, 15);
                }

                if (hex < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue("AFE_FGL_A", hex);
                }
            }
            else
            {
                // PD_SELECT also holds slot B's field in bits 2–3; reading it first preserves
                // those bits.
                hex = (ushort)m_rc.I2CGetRegisterValue("PD_SELECT");
                if (cmb_LedSelect_A.SelectedIndex == 1)
                {
                    Led_selectA = 1;
                    hex = (ushort)m_bvc.setBitValues(hex, Led_selectA, 0, 1);
                }
                else if (cmb_LedSelect_A.SelectedIndex == 2)
                {
                    Led_selectA = 2;
                    hex = (ushort)m_bvc.setBitValues(hex, Led_selectA, 0, 1);
                }
                else if (cmb_LedSelect_A.SelectedIndex == 3)
                {
                    Led_selectA = 3;
                    hex = (ushort)m_bvc.setBitValues(hex, Led_selectA, 0, 1);
                }
                else if (cmb_LedSelect_A.SelectedIndex == 0)
                {
                    Led_selectA = 0;
                    hex = (ushort)m_bvc.setBitValues(hex, Led_selectA, 0, 1);
                }

                if (hex < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue("PD_SELECT", hex);
                }
            }
        }
        /// <summary>
        /// Slot-B counterpart of LEDselectA. Float modes use bits 14–15 of AFE_FGL_B; other modes
        /// use bits 2–3 of PD_SELECT, leaving slot A's bits 0–1 as read.
        /// </summary>
        private void LEDselectB()
        {
            int hex = 0;

            if (operating_modeB.Contains("Float"))
            {
                hex = (ushort)m_rc.I2CGetRegisterValue("AFE_FGL_B");
                if (cmb_LedSelect_B.SelectedIndex == 1)
                {
                    Led_selectB = 1;
                    hex = (ushort)m_bvc.setBitValues(hex, Led_selectB, 14, 15);
                }
                else if (cmb_LedSelect_B.SelectedIndex == 2)
                {
                    Led_selectB = 2;
                    hex = (ushort)m_bvc.setBitValues(hex, Led_selectB, 14, 15);
                }
                else if (cmb_LedSelect_B.SelectedIndex == 3)
                {
                    Led_selectB = 3;
                    hex = (ushort)m_bvc.setBitValues(hex, Led_selectB, 14, 15);
                }
                else if (cmb_LedSelect_B.SelectedIndex == 0)
                {
                    Led_selectB = 0;
                    hex = (ushort)m_bvc.setBitValues(hex, Led_selectB, 14, 15);
                }

                if (hex < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue("AFE_FGL_B", hex);
                }
            }
            else
            {
                hex = (ushort)m_rc.I2CGetRegisterValue("PD_SELECT");
                if (cmb_LedSelect_B.SelectedIndex == 1)
                {
                    Led_selectB = 1;
                    hex = (ushort)m_bvc.setBitValues(hex, Led_selectB, 2, 3);
                }
                else if (cmb_LedSelect_B.SelectedIndex == 2)
                {
                    Led_selectB = 2;
                    hex = (ushort)m_bvc.setBitValues(hex, Led_selectB, 2, 3);
                }
                else if (cmb_LedSelect_B.SelectedIndex == 3)
                {
                    Led_selectB = 3;
                    hex = (ushort)m_bvc.setBitValues(hex, Led_selectB, 2, 3);
                }
                else if (cmb_LedSelect_B.SelectedIndex == 0)
                {
                    Led_selectB = 0;
                    hex = (ushort)m_bvc.setBitValues(hex, Led_selectB, 2, 3);
                }

                if (hex < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue("PD_SELECT", hex);
                }
            }
        }
        /// <summary>
        /// Sets the slot-A LED disable field by name instead of by bit range. Index 1 writes 1 and
        /// index 0 writes 0. Any other index writes nothing and keeps Led_statusA.
        /// </summary>
        private void LEDStatusA()
        {
            if (cmb_ledstatus_A.SelectedIndex == 1)
            {
                m_rc.I2CSetRegisterFieldValue("LED_DISABLE", "SLOTA_LED_DIS", (int)1);
                Led_statusA = 1;

            }
            else if (cmb_ledstatus_A.SelectedIndex == 0)
            {
                m_rc.I2CSetRegisterFieldValue("LED_DISABLE", "SLOTA_LED_DIS", 0);
                Led_statusA = 0;
            }
        }
        /// <summary>
        /// Same as LEDStatusA but for the SLOTB_LED_DIS field of the same LED_DISABLE register.
        /// </summary>
        private void LEDStatusB()
        {
            if (cmb_ledstatus_B.SelectedIndex == 1)
            {
                m_rc.I2CSetRegisterFieldValue("LED_DISABLE", "SLOTB_LED_DIS", (int)1);
                Led_statusB = 1;
            }
            else if (cmb_ledstatus_B.SelectedIndex == 0)
            {
                m_rc.I2CSetRegisterFieldValue("LED_DISABLE", "SLOTB_LED_DIS", 0);
                Led_statusB = 0;
            }
        }
        /// <summary>
        /// Writes the pulse-period control into the high byte (bits 8–15) of PULSE_PERIOD_A. The
        /// low byte is left as read; write_Float2timeA, write_FloatLEDA and write_FloatAmbientA
        /// write that byte.
        /// </summary>
        private void Write_PulsePeriod_A()
        {
            int hex = 0;
            hex = (ushort)m_rc.I2CGetRegisterValue("PULSE_PERIOD_A");
            // The (int) cast drops any fractional part of the control value.
            int PulseCode = (int)num_pulseA.Value;
            Pulse_PeriodA = PulseCode;
            hex = (ushort)m_bvc.setBitValues(hex, PulseCode, 8, 15);

            if (hex < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("PULSE_PERIOD_A", hex);
            }
        }
        /// <summary>
        /// Slot-B counterpart of Write_PulsePeriod_A; it touches only bits 8–15 of PULSE_PERIOD_B.
        /// </summary>
        private void Write_PulsePeriod_B()
        {
            int hex = 0;
            hex = (ushort)m_rc.I2CGetRegisterValue("PULSE_PERIOD_B");
            int PulseCode = (int)num_pulseB.Value;
            Pulse_PeriodB = PulseCode;
            hex = (ushort)m_bvc.setBitValues(hex, PulseCode, 8, 15);
            if (hex < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("PULSE_PERIOD_B", hex);
            }
        }
        /// <summary>
        /// Packs pulse offset into bits 0–7 and pulse width into bits 8–12 of PULSE_OFFSET_A in one
        /// write, using the form field value as scratch. The float routines read this width field
        /// back from bits 8–12, so changing it shifts the offsets and period bytes they compute
        /// next.
        /// </summary>
        public void write_pulsewidth_offset_A()
        {
            // value is a form field, so after the call it still holds this register image.
            value = (ushort)m_rc.I2CGetRegisterValue("PULSE_OFFSET_A");

            Pulse_OffsetA = (int)num_pulseOffsetA.Value;

            Pulse_WidthA = (int)numpulsewidth_A.Value;

            value = (ushort)m_bvc.setBitValues(value, Pulse_OffsetA, 0, 7);
            value = (ushort)m_bvc.setBitValues(value, Pulse_WidthA, 8, 12);

            if (value < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("PULSE_OFFSET_A", value);
            }
        }
        /// <summary>
        /// Slot-B twin of write_pulsewidth_offset_A, writing PULSE_OFFSET_B with the same field
        /// layout.
        /// </summary>
        public void write_pulsewidth_offset_B()
        {
            value = (ushort)m_rc.I2CGetRegisterValue("PULSE_OFFSET_B");
            Pulse_OffsetB = (int)num_pulseOffsetB.Value;

            Pulse_WidthB = (int)num_PulsewidthB.Value;
            value = (ushort)m_bvc.setBitValues(value, Pulse_OffsetB, 0, 7);
            value = (ushort)m_bvc.setBitValues(value, Pulse_WidthB, 8, 12);

            if (value < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("PULSE_OFFSET_B", value);
            }
        }

        /// <summary>
        /// Packs three AFE timing fields into AFE_CTRL_A: fine offset in bits 0–4, offset in bits
        /// 5–10 and width in bits 11–15. write_FloatLEDA and write_FloatAmbientA later overwrite
        /// bits 0–4 with 16 and bits 5–10 with a computed margin.
        /// </summary>
        public void write_AFEcontrols_A()
        {
            value = (ushort)m_rc.I2CGetRegisterValue("AFE_CTRL_A");
            // The fine offset control is in steps of 0.03125, so dividing turns it into a code and
            // the int cast truncates it: 0.25 gives 8, and 0.1 gives 3.2 and then 3.
            AFE_FineOffsetA = (decimal)((int)(num_AFEfineOffsetA.Value / 0.03125m));
            AFE_OffsetA = (int)num_AFEoffsetA.Value;
            AFE_WidthA = (int)numAFEwidth_A.Value;

            value = (ushort)m_bvc.setBitValues(value, (int)AFE_FineOffsetA, 0, 4);
            value = (ushort)m_bvc.setBitValues(value, AFE_OffsetA, 5, 10);
            value = (ushort)m_bvc.setBitValues(value, AFE_WidthA, 11, 15);
            if (value < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("AFE_CTRL_A", value);
            }
        }
        /// <summary>
        /// Slot-B version on AFE_CTRL_B with the same bit layout.
        /// </summary>
        public void write_AFEcontrols_B()
        {
            value = (ushort)m_rc.I2CGetRegisterValue("AFE_CTRL_B");
            // Unlike slot A, AFE_FineOffsetB keeps the unrounded quotient (0.1 stays 3.2).
            // Truncation happens only at the (int) cast in the bit write below.
            AFE_FineOffsetB = num_AFEfineOffsetB.Value / 0.03125m;
            AFE_OffsetB = (int)num_AFEoffsetB.Value;
            AFE_WidthB = (int)num_AFEwidthB.Value;

            value = (ushort)m_bvc.setBitValues(value, (int)AFE_FineOffsetB, 0, 4);
            value = (ushort)m_bvc.setBitValues(value, AFE_OffsetB, 5, 10);
            value = (ushort)m_bvc.setBitValues(value, AFE_WidthB, 11, 15);
            if (value < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("AFE_CTRL_B", value);
            }
        }
        /// <summary>
        /// Stores the float width in bits 8–12 of AFE_FGL_A. It then calls write_FloatLEDA, which
        /// reads the same control and rebuilds the pulse offset, AFE margin and period low byte
        /// derived from it.
        /// </summary>
        public void write_FloatWidthA()
        {
            int hex = 0;
            hex = (ushort)m_rc.I2CGetRegisterValue("AFE_FGL_A");
            FloatwidthA = (int)num_floatwidthA.Value;
            hex = (ushort)m_bvc.setBitValues(hex, FloatwidthA, 8, 12);
            if (hex < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("AFE_FGL_A", hex);
            }
            write_FloatLEDA();
        }
        /// <summary>
        /// Slot-B version: float width into bits 8–12 of AFE_FGL_B, then write_FloatLEDB recomputes
        /// the dependent timing.
        /// </summary>
        public void write_FloatWidthB()
        {
            int hex = 0;
            hex = (ushort)m_rc.I2CGetRegisterValue("AFE_FGL_B");
            FloatwidthB = (int)num_floatwidthB.Value;
            hex = (ushort)m_bvc.setBitValues(hex, FloatwidthB, 8, 12);
            if (hex < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("AFE_FGL_B", hex);
            }
            write_FloatLEDB();
        }
        /// <summary>
        /// Float 1 time has no register field of its own; write_FloatAmbientA derives the pulse
        /// offset and AFE margin from it.
        /// </summary>
        public void write_Float1timeA()
        {
            write_FloatAmbientA();
        }
        /// <summary>
        /// Slot-B version, delegating to write_FloatAmbientB.
        /// </summary>
        public void write_Float1timeB()
        {
            write_FloatAmbientB();
        }
        /// <summary>
        /// Writes float 2 time straight into the low byte of PULSE_PERIOD_A, replacing any value
        /// write_FloatLEDA computed there. It then refreshes the view for that register.
        /// </summary>
        public void write_Float2timeA()
        {
            int hex = 0;
            hex = (ushort)m_rc.I2CGetRegisterValue("PULSE_PERIOD_A");

            Float2timeA = (int)num_float2timeA.Value;
            hex = (ushort)m_bvc.setBitValues(hex, Float2timeA, 0, 7);
            if (hex < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("PULSE_PERIOD_A", hex);
            }
            this.UpdateHighLevelView("PULSE_PERIOD_A");
        }
        /// <summary>
        /// Slot-B version on the low byte of PULSE_PERIOD_B.
        /// </summary>
        public void write_Float2timeB()
        {
            int hex = 0;
            hex = (ushort)m_rc.I2CGetRegisterValue("PULSE_PERIOD_B");

            Float2timeB = (int)num_float2timeB.Value;

            hex = (ushort)m_bvc.setBitValues(hex, Float2timeB, 0, 7);
            if (hex < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("PULSE_PERIOD_B", hex);
            }
            this.UpdateHighLevelView("PULSE_PERIOD_B");
        }
        /// <summary>
        /// Writes the TIA gain index into bits 0–1 of AFE_TRIM_A; the field equals SelectedIndex
        /// for 0..3. Any other index writes the register back unchanged and keeps
        /// TIA_selectedGain_A.
        /// </summary>
        private void TIAgainA()
        {
            int hex = 0;
            hex = (ushort)m_rc.I2CGetRegisterValue("AFE_TRIM_A");

            if (cmb_TIAgain_A.SelectedIndex == 0)
            {
                TIA_selectedGain_A = 0;
                hex = (ushort)m_bvc.setBitValues(hex, TIA_selectedGain_A, 0, 1);
            }
            else if (cmb_TIAgain_A.SelectedIndex == 1)
            {
                TIA_selectedGain_A = 1;
                hex = (ushort)m_bvc.setBitValues(hex, TIA_selectedGain_A, 0, 1);
            }
            else if (cmb_TIAgain_A.SelectedIndex == 2)
            {
                TIA_selectedGain_A = 2;
                hex = (ushort)m_bvc.setBitValues(hex, TIA_selectedGain_A, 0, 1);
            }
            else if (cmb_TIAgain_A.SelectedIndex == 3)
            {
                TIA_selectedGain_A = 3;
                hex = (ushort)m_bvc.setBitValues(hex, TIA_selectedGain_A, 0, 1);
            }

            if (hex < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("AFE_TRIM_A", hex);
            }
        }
        /// <summary>
        /// Slot-B gain into bits 0–1 of AFE_TRIM_B, with the same index handling.
        /// </summary>
        private void TIAgainB()
        {
            int hex = 0;

            hex = (ushort)m_rc.I2CGetRegisterValue("AFE_TRIM_B");

            if (cmb_TIAgain_B.SelectedIndex == 0)
            {
                TIA_selectedGain_B = 0;
                hex = (ushort)m_bvc.setBitValues(hex, TIA_selectedGain_B, 0, 1);
            }
            else if (cmb_TIAgain_B.SelectedIndex == 1)
            {
                TIA_selectedGain_B = 1;
                hex = (ushort)m_bvc.setBitValues(hex, TIA_selectedGain_B, 0, 1);
            }
            else if (cmb_TIAgain_B.SelectedIndex == 2)
            {
                TIA_selectedGain_B = 2;
                hex = (ushort)m_bvc.setBitValues(hex, TIA_selectedGain_B, 0, 1);
            }
            else if (cmb_TIAgain_B.SelectedIndex == 3)
            {
                TIA_selectedGain_B = 3;
                hex = (ushort)m_bvc.setBitValues(hex, TIA_selectedGain_B, 0, 1);
            }

            if (hex < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("AFE_TRIM_B", hex);
            }
        }
        /// <summary>
        /// Recomputes slot-A float timing from the float width, in three writes. First, Offset =
        /// float width + AFE_FGL_A bits 0–7 + 1 goes into PULSE_OFFSET_A bits 0–7. Second, the
        /// margin Offset − AFE width − 10 goes into AFE_CTRL_A bits 5–10, with bits 0–4 forced to
        /// 16. Third, Offset + PULSE_OFFSET_A bits 8–12 − QRESET_VCM bits 8–12 goes into
        /// PULSE_PERIOD_A bits 0–7. Example: width 10, sample 20, AFE width 5, fields 3 and 5 give
        /// offset 31, margin 16 and period byte 29.
        /// </summary>
        private void write_FloatLEDA()
        {
            int CMPSeq_Time = 0;
            int SEQ_START_TIME = 0;
            int SEQ_SAMPLE_TIME = 0;
            int FGL_WIDTH = 0;
            int PULSE_OFFSET = 0;
            int Offset = 0;
            int AFE_OFFSET = 16;
            int Gmargin = 0;
            int CMPReadback = 0;

            // Both inputs are read from the controls, so the result does not rely on the cached
            // fields being current.
            FloatwidthA = (int)num_floatwidthA.Value;
            AFE_WidthA = (int)numAFEwidth_A.Value;

            CMPSeq_Time = (ushort)m_rc.I2CGetRegisterValue("QRESET_VCM");
            SEQ_START_TIME = m_bvc.getBitValues(CMPSeq_Time, 8, 12);            
            FGL_WIDTH = (ushort)m_rc.I2CGetRegisterValue("AFE_FGL_A");
            SEQ_SAMPLE_TIME = m_bvc.getBitValues(FGL_WIDTH, 0, 7);

            Offset = FloatwidthA + SEQ_SAMPLE_TIME + 1;
            Gmargin = Offset - AFE_WidthA - 10;


            PULSE_OFFSET = (ushort)m_rc.I2CGetRegisterValue("PULSE_OFFSET_A");
            // CMPReadback holds the pulse width field that write_pulsewidth_offset_A stores in
            // bits 8–12.
            CMPReadback = m_bvc.getBitValues(PULSE_OFFSET, 8, 12);
            PULSE_OFFSET = (ushort)m_bvc.setBitValues(PULSE_OFFSET, Offset, 0, 7);
           

            if (PULSE_OFFSET < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("PULSE_OFFSET_A", PULSE_OFFSET);
            }
            // FGL_WIDTH is reused here as scratch for AFE_CTRL_A.
            FGL_WIDTH = (ushort)m_rc.I2CGetRegisterValue("AFE_CTRL_A");
            // The fixed code 16 replaces any fine offset set by write_AFEcontrols_A.
            FGL_WIDTH = (ushort)m_bvc.setBitValues(FGL_WIDTH, AFE_OFFSET, 0, 4);
            FGL_WIDTH = (ushort)m_bvc.setBitValues(FGL_WIDTH, Gmargin, 5, 10);
            if (FGL_WIDTH < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("AFE_CTRL_A", FGL_WIDTH);
            }
            // Builds on the Offset already written to PULSE_OFFSET_A, so the period byte follows
            // it; in the example, 31 + 3 − 5 = 29.
            Offset = Offset + CMPReadback - SEQ_START_TIME;
            int P_Offset = (ushort)m_rc.I2CGetRegisterValue("PULSE_PERIOD_A");
            P_Offset = (ushort)m_bvc.setBitValues(P_Offset, Offset, 0, 7);

            if (P_Offset < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("PULSE_PERIOD_A", P_Offset);
            }
            this.UpdateHighLevelView("PULSE_OFFSET_A");
            this.UpdateHighLevelView("AFE_CTRL_A");
        }
        /// <summary>
        /// Slot-B version of write_FloatLEDA on QRESET_VCM_B, AFE_FGL_B, PULSE_OFFSET_B, AFE_CTRL_B
        /// and PULSE_PERIOD_B. Its variable names are swapped relative to slot A: CMPReadback holds
        /// QRESET_VCM_B bits 8–12 and SEQ_START_TIME holds PULSE_OFFSET_B bits 8–12.
        /// </summary>
        private void write_FloatLEDB()
        {
            int CMPSeq_Time = 0, SEQ_START_TIME = 0, SEQ_SAMPLE_TIME = 0, FGL_WIDTH = 0, PULSE_OFFSET = 0, Offset = 0, Gmargin = 0;
            int AFE_OFFSET = 16;
            int CMPReadback = 0;

            FloatwidthB = (int)num_floatwidthB.Value;
            AFE_WidthB = (int)num_AFEwidthB.Value;

            CMPSeq_Time = (ushort)m_rc.I2CGetRegisterValue("QRESET_VCM_B");
            CMPReadback = m_bvc.getBitValues(CMPSeq_Time, 8, 12);
            FGL_WIDTH = (ushort)m_rc.I2CGetRegisterValue("AFE_FGL_B");
            SEQ_SAMPLE_TIME = m_bvc.getBitValues(FGL_WIDTH, 0, 7);

            Offset = FloatwidthB + SEQ_SAMPLE_TIME + 1;
            Gmargin = Offset - AFE_WidthB - 10;

            PULSE_OFFSET = (ushort)m_rc.I2CGetRegisterValue("PULSE_OFFSET_B");
            SEQ_START_TIME = m_bvc.getBitValues(PULSE_OFFSET, 8, 12);
            PULSE_OFFSET = (ushort)m_bvc.setBitValues(PULSE_OFFSET, Offset, 0, 7);

            if (PULSE_OFFSET < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("PULSE_OFFSET_B", PULSE_OFFSET);
            }
            FGL_WIDTH = (ushort)m_rc.I2CGetRegisterValue("AFE_CTRL_B");
            FGL_WIDTH = (ushort)m_bvc.setBitValues(FGL_WIDTH, AFE_OFFSET, 0, 4);
            FGL_WIDTH = (ushort)m_bvc.setBitValues(FGL_WIDTH, Gmargin, 5, 10);
            if (FGL_WIDTH < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("AFE_CTRL_B", FGL_WIDTH);
            }

            // With the swapped names, this is the same sum as slot A: offset plus the
            // PULSE_OFFSET_B width field minus the QRESET_VCM_B field.
            Offset = Offset + SEQ_START_TIME - CMPReadback;
            int P_Offset = (ushort)m_rc.I2CGetRegisterValue("PULSE_PERIOD_B");
            P_Offset = (ushort)m_bvc.setBitValues(P_Offset, Offset, 0, 7);
            if (P_Offset < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("PULSE_PERIOD_B", P_Offset);
            }
            this.UpdateHighLevelView("PULSE_OFFSET_B");
            this.UpdateHighLevelView("AFE_CTRL_B");
        }
        /// <summary>
        /// Recomputes slot-A float timing from float 1 time. The new pulse offset, Float1 +
        /// QRESET_VCM bits 8–12 − PULSE_OFFSET_A bits 8–12, goes into PULSE_OFFSET_A bits 0–7.
        /// AFE_CTRL_A then gets 16 in bits 0–4 and offset − AFE width − 10 in bits 5–10. Finally,
        /// float 2 time is copied into PULSE_PERIOD_A bits 0–7. Example: Float1 30, QRESET field 5
        /// and width field 3 give offset 32; with AFE width 8 the margin is 14.
        /// </summary>
        private void write_FloatAmbientA()
        {
            int Seqstarttime = 0;
            int Led_period = 0;
            int QRESET_VCM = 0;
            int AFEOFFSET = 16;
            int CMPReadback = 0;
            int AFE_WIDTH = 0;

            Float1timeA = (int)num_float1timeA.Value;
            AFE_WidthA = (int)numAFEwidth_A.Value;

            QRESET_VCM = (ushort)m_rc.I2CGetRegisterValue("QRESET_VCM");
            CMPReadback = m_bvc.getBitValues(QRESET_VCM, 8, 12);

            // Led_period is scratch reused for three registers in turn; here it holds
            // PULSE_OFFSET_A.
            Led_period = (ushort)m_rc.I2CGetRegisterValue("PULSE_OFFSET_A");
            Seqstarttime = m_bvc.getBitValues(Led_period, 8, 12);

            // Seqstarttime is overwritten with the derived offset; set_Float1TimeA inverts this
            // same formula.
            Seqstarttime = Float1timeA + CMPReadback - Seqstarttime;
            Led_period = (ushort)m_bvc.setBitValues(Led_period, Seqstarttime, 0, 7);

            if (Led_period < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("PULSE_OFFSET_A", Led_period);
            }

            // The margin is taken from the offset just written, matching the margin rule in
            // write_FloatLEDA.
            AFE_WIDTH = Seqstarttime - AFE_WidthA - 10;
            Led_period = (ushort)m_rc.I2CGetRegisterValue("AFE_CTRL_A");
            Led_period = (ushort)m_bvc.setBitValues(Led_period, AFEOFFSET, 0, 4);
            Led_period = (ushort)m_bvc.setBitValues(Led_period, AFE_WIDTH, 5, 10);
            if (Led_period < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("AFE_CTRL_A", Led_period);
            }
            // AFE_WIDTH is reused to carry the float 2 control value into the period low byte.
            AFE_WIDTH = (int)num_float2timeA.Value;
            Led_period = (ushort)m_rc.I2CGetRegisterValue("PULSE_PERIOD_A");
            Led_period = (ushort)m_bvc.setBitValues(Led_period, AFE_WIDTH, 0, 7);
            if (Led_period < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("PULSE_PERIOD_A", Led_period);
            }
            this.UpdateHighLevelView("PULSE_OFFSET_A");
            this.UpdateHighLevelView("AFE_CTRL_A");
        }
        /// <summary>
        /// Slot-B version of write_FloatAmbientA on the _B registers, with the same formula and the
        /// same fixed 16 in AFE_CTRL_B bits 0–4.
        /// </summary>
        private void write_FloatAmbientB()
        {
            int Seqstarttime = 0, SampleValue = 0, Led_period = 0, QRESET_VCM = 0;
            int AFEOFFSET = 16;
            int CMPReadback = 0;
            int AFE_WIDTH = 0;

            Float1timeB = (int)num_float1timeB.Value;
            AFE_WidthB = (int)num_AFEwidthB.Value;

            QRESET_VCM = (ushort)m_rc.I2CGetRegisterValue("QRESET_VCM_B");
            CMPReadback = m_bvc.getBitValues(QRESET_VCM, 8, 12);
            Led_period = (ushort)m_rc.I2CGetRegisterValue("PULSE_OFFSET_B");
            Seqstarttime = m_bvc.getBitValues(Led_period, 8, 12);

            Seqstarttime = Float1timeB + CMPReadback - Seqstarttime;
            Led_period = (ushort)m_bvc.setBitValues(Led_period, Seqstarttime, 0, 7);
            if (Led_period < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("PULSE_OFFSET_B", Led_period);
            }
            Led_period = (ushort)m_rc.I2CGetRegisterValue("AFE_CTRL_B");
            AFE_WIDTH = Seqstarttime - AFE_WidthB - 10;

            Led_period = (ushort)m_bvc.setBitValues(Led_period, AFEOFFSET, 0, 4);
            Led_period = (ushort)m_bvc.setBitValues(Led_period, AFE_WIDTH, 5, 10);
            if (Led_period < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("AFE_CTRL_B", Led_period);
            }
            AFE_WIDTH = (int)num_float2timeB.Value;
            Led_period = (ushort)m_rc.I2CGetRegisterValue("PULSE_PERIOD_B");
            Led_period = (ushort)m_bvc.setBitValues(Led_period, AFE_WIDTH, 0, 7);
            if (Led_period < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("PULSE_PERIOD_B", Led_period);
            }
            this.UpdateHighLevelView("PULSE_OFFSET_B");
            this.UpdateHighLevelView("AFE_CTRL_B");
        }
        /// <summary>
        /// Refills the float 1 control from the device by inverting write_FloatAmbientA:
        /// PULSE_OFFSET_A bits 0–7 − QRESET_VCM bits 8–12 + PULSE_OFFSET_A bits 8–12. With the
        /// numbers from that example, 32 − 5 + 3 = 30 gives back the value that produced the
        /// offset.
        /// </summary>
        private void set_Float1TimeA()
        {
            int value = 0;
            int CMPGap = 0;
            int CMPStartTime = 0;
            int I2CValue = 0;
            int I2CValueStart = 0;

            value = (ushort)m_rc.I2CGetRegisterValue("QRESET_VCM");
            CMPGap = m_bvc.getBitValues(value, 8, 12);

            value = (ushort)m_rc.I2CGetRegisterValue("PULSE_OFFSET_A");
            CMPStartTime = m_bvc.getBitValues(value, 0, 7);
            I2CValueStart = m_bvc.getBitValues(value, 8, 12);
            I2CValue = CMPStartTime - CMPGap + I2CValueStart;

            // Setting Value can throw, for instance when the derived number is negative or outside
            // the control's allowed range. The catch then falls back to 0 and keeps Float1timeA
            // matching the control.
            try
            {
                num_float1timeA.Value = I2CValue;
                Float1timeA = (int)num_float1timeA.Value;
            }
            catch
            {
                num_float1timeA.Value = 0;
                Float1timeA = (int)num_float1timeA.Value;
            }
        }
        /// <summary>
        /// Slot-B inverse, using QRESET_VCM_B and PULSE_OFFSET_B with the same formula.
        /// </summary>
        private void set_Float1TimeB()
        {
            int value = 0;
            int CMPOffset = 0;
            int CMPStartTime = 0;
            int I2COffset = 0;
            int I2CStartTime = 0;

            value = (ushort)m_rc.I2CGetRegisterValue("QRESET_VCM_B");
            CMPOffset = m_bvc.getBitValues(value, 8, 12);

            value = (ushort)m_rc.I2CGetRegisterValue("PULSE_OFFSET_B");
            CMPStartTime = m_bvc.getBitValues(value, 0, 7);

            I2CStartTime = m_bvc.getBitValues(value, 8, 12);
            I2COffset = CMPStartTime - CMPOffset + I2CStartTime;

            // Same fallback to 0 as slot A when the control rejects the derived value.
            try
            {
                num_float1timeB.Value = I2COffset;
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
