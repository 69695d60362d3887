using MetroFramework.Forms;
using System;
using System.Windows.Forms;
using System.Resources;

namespace Analog.Views
{
    public partial class HighLevel : MetroForm
    {
        #region Function To Set LED SELECT
        /// <summary>
        ///This function changes the value of the register
        ///based on the LED Select number.
        ///  </summary>
        private void LEDselectB()
        {
            int led_current;
            // The float check goes by operating_modeB, so set_operatingmode must run first.
            // Contains("Float") matches both "Float LED" and "Float Amb".
            if (operating_modeB.Contains("Float"))
            {
                // In float modes the select goes to bits 14 and 15 of AFE_FGL_B, and otherwise to
                // bits 2 and 3 of PD_SELECT. Other bits are kept by read-modify-write.
                led_current = (UInt16)m_rc.I2CGetRegisterValue("AFE_FGL_B");

                // A SelectedIndex outside 0 to 3, such as -1 with no selection, leaves the bits
                // unchanged but still writes the register back.
                if (cmb_LedSelect_B.SelectedIndex == 1)
                {
                    Led_selectB = 1;

                    //Write the Led_selct bits to bit 14 to bit 15 position.
                    led_current = (UInt16)m_bvc.setBitValues(led_current, Led_selectB, BIT_POSITION_14, BIT_POSITION_15);
                }
                else if (cmb_LedSelect_B.SelectedIndex == 2)
                {
                    Led_selectB = 2;
                    led_current = (UInt16)m_bvc.setBitValues(led_current, Led_selectB, BIT_POSITION_14, BIT_POSITION_15);
                }
                else if (cmb_LedSelect_B.SelectedIndex == 3)
                {
                    Led_selectB = 3;
                    led_current = (UInt16)m_bvc.setBitValues(led_current, Led_selectB, BIT_POSITION_14, BIT_POSITION_15);
                }
                else if (cmb_LedSelect_B.SelectedIndex == 0)
                {
                    Led_selectB = 0;
                    led_current = (UInt16)m_bvc.setBitValues(led_current, Led_selectB, BIT_POSITION_14, BIT_POSITION_15);
                }

                // The register is only written when the value is below MAX_VAL. Otherwise nothing
                // is written, and Led_selectB still holds the new choice.
                if (led_current < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue("AFE_FGL_B", led_current);
                }
            }
            else
            {
                led_current = (UInt16)m_rc.I2CGetRegisterValue("PD_SELECT");

                if (cmb_LedSelect_B.SelectedIndex == 1)
                {
                    Led_selectB = 1;

                    //Write the Led_selct bits to bit 2 to bit 3 position.
                    led_current = (UInt16)m_bvc.setBitValues(led_current, Led_selectB, 2, 3);
                }
                else if (cmb_LedSelect_B.SelectedIndex == 2)
                {
                    Led_selectB = 2;
                    led_current = (UInt16)m_bvc.setBitValues(led_current, Led_selectB, 2, 3);
                }
                else if (cmb_LedSelect_B.SelectedIndex == 3)
                {
                    Led_selectB = 3;
                    led_current = (UInt16)m_bvc.setBitValues(led_current, Led_selectB, 2, 3);
                }
                else if (cmb_LedSelect_B.SelectedIndex == 0)
                {
                    Led_selectB = 0;
                    led_current = (UInt16)m_bvc.setBitValues(led_current, Led_selectB, 2, 3);
                }

                if (led_current < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue("PD_SELECT", led_current);
                }
            }
        }
        #endregion

        #region Function To Set LED Current

        /// <summary>
        /// Sets the LED current for SLOTA.
        /// </summary>
        /// <param name="led">LED</param>
        private void LEDCurrent_SlotA(string led)
        {
            string led_color = "";
            int current_index = 0;

            //Get the Color of LED
            led_color = "SLOTA_LED_DIS";

            //Get the current index chosen from the drop down box
            current_index = cmb_ledcoarse_slotA.SelectedIndex;
            Ledcurrent1_index = current_index;

            //Write the Led Current.
            LED_Current(led_color, led, current_index);
        }

        /// <summary>
        /// Sets the LED current for SLOTB.
        /// </summary>
        /// <param name="led">LED</param>
        private void LEDCurrent_SlotB(string led)
        {
            string led_color = "";
            int current_index = 0;

            // Slot B passes the same mode string as slot A. LED_Current does not use that
            // argument; it branches on the selected tab instead.
            led_color = "SLOTA_LED_DIS";

            //Get the current index chosen from the drop down box
            current_index = cmb_ledcoarse_slotB.SelectedIndex;
            Ledcurrent1_slotB_index = current_index;

            //Write the Led Current.
            LED_Current(led_color, led, current_index);
        }
        #endregion

        #region Function To Set LED Status

        /// <summary>
        /// Turn the LEDs of Slot A ON/OFF.
        /// <para>
        /// Write the associated bits for Slot A
        /// </para>
        /// </summary>
        private void LEDStatusA()
        {
            //Check if the LED is ON or OFF
            if (cmb_ledstatus_A.SelectedIndex == 1)
            {
                // A field value of 1 sets SLOTA_LED_DIS, which turns the LEDs off. Index 1 in the
                // combo box therefore means disabled.
                m_rc.I2CSetRegisterFieldValue("LED_DISABLE", "SLOTA_LED_DIS", 1);
                Led_statusA = 1;
            }
            else if (cmb_ledstatus_A.SelectedIndex == 0)
            {
                m_rc.I2CSetRegisterFieldValue("LED_DISABLE", "SLOTA_LED_DIS", 0);
                Led_statusA = 0;
            }
        }

        /// <summary>
        /// Turn the LEDs of Slot B ON/OFF.
        /// <para>
        /// Write the associated bits for Slot B
        /// </para>
        /// </summary>
        private void LEDStatusB()
        {
            //Check if the LED is ON or OFF
            if (cmb_ledstatus_B.SelectedIndex == 1)
            {
                // A field value of 1 sets SLOTB_LED_DIS, which turns the LEDs off. Index 1 in the
                // combo box therefore means disabled.
                m_rc.I2CSetRegisterFieldValue("LED_DISABLE", "SLOTB_LED_DIS", 1);
                Led_statusB = 1;
            }
            else if (cmb_ledstatus_B.SelectedIndex == 0)
            {
                m_rc.I2CSetRegisterFieldValue("LED_DISABLE", "SLOTB_LED_DIS", 0);
                Led_statusB = 0;
            }
        }
        #endregion

        #region Function To Set LED Current and Percentage value
        /// <summary>
        /// Set the LED current for SLOT A and SLOT B in the LED current register.
        /// </summary>
        /// <param name="mode">Slot A or Slot B</param>
        /// <param name="LED">LED current register</param>
        /// <param name="currentindex">Current Index chosen for that particular led</param>
        public void LED_Current(String mode, String LED, int currentindex)
        {
            int ledcurr_val = 0;
            int YELLOW_LED_DIS_2 = 65536; // 2^16

            //Calculate the effective LED Current index.
            int led_current_eff_idx = currentindex;

            //Get the value of the LED being passed.
            ledcurr_val = (UInt16)m_rc.I2CGetRegisterValue(LED);
            // The coarse index goes into bits 0 to 3, so only the indexes 0 to 15 fit.
            ledcurr_val = (UInt16)m_bvc.setBitValues(ledcurr_val, led_current_eff_idx, 0, 3);

            //Set the Percentage of the Higher Scale for SLOT A.
            if (this.mtbSlotControl.SelectedIndex == 0)
            {
                ledcurr_val = LEDpercent_A(ledcurr_val, LED);
            }
            //Set the Percentage of the Higher Scale for SLOT B.
            else if (this.mtbSlotControl.SelectedIndex == 1)
            {
                ledcurr_val = LEDpercent_B(ledcurr_val, LED);
            }

            //Check fo the range of values and write the values into the register
            if ((ledcurr_val) < YELLOW_LED_DIS_2)
            {
                m_rc.I2CSetRegisterValue(LED, ledcurr_val);
            }
        }

        /// <summary>
        /// Calculate the LED percentage for Slot A.
        /// </summary>
        /// <param name="value">integer argument Value</param>
        /// <param name="LED">string LED</param>
        /// <returns>integer argument Value</returns>
        public int LEDpercent_A(int value, String LED)
        {
            if (cmb_scale_factor_A.SelectedIndex == 1)
            {
                // Bit 13 holds the scale selection. Any other SelectedIndex leaves the bit and
                // LedPercent1_index unchanged.
                value = (UInt16)m_bvc.setBitValues(value, 1, BIT_POSITION_13, BIT_POSITION_13);
                LedPercent1_index = 1;
            }
            else if (cmb_scale_factor_A.SelectedIndex == 0)
            {
                value = (UInt16)m_bvc.setBitValues(value, 0, BIT_POSITION_13, BIT_POSITION_13);
                LedPercent1_index = 0;
            }

            return value;
        }

        /// <summary>
        /// Calculate the LED percentage for Slot B.
        /// </summary>
        /// <param name="value">integer argument Value</param>
        /// <param name="LED">string LED</param> 
        /// <returns>integer argument Value</returns> 
        public int LEDpercent_B(int value, String LED)
        {
            if (cmb_scale_factor_B.SelectedIndex == 1)
            {
                // Bit 13 holds the scale selection. Any other SelectedIndex leaves the bit and
                // LedPercent1_slotB_index unchanged.
                value = (UInt16)m_bvc.setBitValues(value, 1, BIT_POSITION_13, BIT_POSITION_13);
                LedPercent1_slotB_index = 1;
            }
            else if (cmb_scale_factor_B.SelectedIndex == 0)
            {
                value = (UInt16)m_bvc.setBitValues(value, 0, BIT_POSITION_13, BIT_POSITION_13);
                LedPercent1_slotB_index = 0;
            }

            return value;
        }
        #endregion

        #region Function to set Ambient

        /// <summary>
        /// Writes Float AMB timing values into AFE registers for SLOTA
        /// </summary>
        public void write_Float1timeA()
        {
                write_FloatAmbientA();
        }

        /// <summary>
        /// Writes Float AMB timing values into AFE registers SLOTB.
        /// </summary>
        public void write_Float1timeB()
        {
            write_FloatAmbientB();
        }

        /// <summary>
        /// Writes Float LED timing values into AFE registers SLOTA.
        /// <para>
        ///  Writes Float LED values into AFE registers for SLOTA.
        /// </para>
        /// </summary>
        private void write_FloatLEDA()
        {
            int val = 0;
            int QRESET_OFFSET = 0;
            int AVDD_LED2P = 0;
            int AFE_FGL = 0;
            int PULSE_OFFSET_LED = 0;
            int pulse_offset_calc = 0;
            // reg_ctrl 16 is written into bits 0 to 4 of AFE_CTRL.
            int reg_ctrl = 16;
            int pulse_period_calc = 0;

            try
            {
                //Get the values for all the Widths A,B and AFE
                FloatwidthA = (int)num_floatwidthA.Value;
                AFE_WidthA = (int)num_AFEwidthA.Value;
                //Get the value of Qrest_VCM for SLOTA.
                val = (UInt16)m_rc.I2CGetRegisterValue("QRESET_VCM_A");

                //Calculate the AVDD_LED2P for SLOTA.
                AVDD_LED2P = m_bvc.getBitValues(val, 8, BIT_POSITION_12);

                //Get the value of AFE_FG register for Slot A
                val = (UInt16)m_rc.I2CGetRegisterValue("AFE_FGL_A");

                //calculate the AFE_FGL.
                AFE_FGL = m_bvc.getBitValues(val, 0, 7);

                //Calculate the pulse offset of Slot A
                pulse_offset_calc = FloatwidthA + AFE_FGL + 1;

                //Calculate the pulse offset LED of Slot A
                PULSE_OFFSET_LED = pulse_offset_calc - AFE_WidthA - BIT_POSITION_10;
                //Get the value of the pulse offset register for Slot A
                val = (UInt16)m_rc.I2CGetRegisterValue("PULSE_OFFSET_A");

                //Calculate the QRESET_OFFSET for SLOTA.
                QRESET_OFFSET = m_bvc.getBitValues(val, 8, BIT_POSITION_12);
                //Write the Pulse_Offset_values to (Bit 0 - Bit 7) bits.
                val = (UInt16)m_bvc.setBitValues(val, pulse_offset_calc, 0, 7);
                if (val < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue("PULSE_OFFSET_A", val);
                }

                //Get the value of AFE_CTRL Register for SLOTA.
                val = (UInt16)m_rc.I2CGetRegisterValue("AFE_CTRL_A");
                //write the reg_ctrl value to bits 0 to 4 of AFE_CTRl register
                val = (UInt16)m_bvc.setBitValues(val, reg_ctrl, 0, 4);
                val = (UInt16)m_bvc.setBitValues(val, PULSE_OFFSET_LED, 5, BIT_POSITION_10);

                //Check the value against Max value and write to the AFE_CTRL_A register
                if (val < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue("AFE_CTRL_A", val);
                }

                //Calculate the Pulse period based on Piecewise equation
                pulse_period_calc = pulse_offset_calc + QRESET_OFFSET - AVDD_LED2P;
                //Get the value of pulse_period_register for SLOTA
                val = (UInt16)m_rc.I2CGetRegisterValue("PULSE_PERIOD_A");

                //Write the Pulse_Period_values to its associated bits.
                val = (UInt16)m_bvc.setBitValues(val, pulse_period_calc, 0, 7);

                //Check the value against Max value and write to the pulse_period_register for SLOTA
                if (val < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue("PULSE_PERIOD_A", val);
                }

                // Only the offset and control views are refreshed. PULSE_PERIOD_A is written but
                // not refreshed here.
                UpdateHighLevelView("PULSE_OFFSET_A");
                UpdateHighLevelView("AFE_CTRL_A");
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

        }

        /// <summary>
        /// Writes Float LED timing values into AFE registers SLOTB.
        /// <para>
        ///  Writes Float LED values into AFE registers for SLOTB.
        /// </para>
        /// </summary>
        private void write_FloatLEDB()
        {
            int val = 0;
            int QRESET_OFFSET = 0;
            int AVDD_LED2P = 0;
            int AFE_FGL = 0;
            int PULSE_OFFSET_LED = 0;
            int pulse_offset_calc = 0;
            int reg_ctrl = 16;
            int pulse_period_calc = 0;

            try
            {
                //Get the values of all the Widths.
                FloatwidthB = (int)num_floatwidthB.Value;
                AFE_WidthB = (int)num_AFEwidthB.Value;
                //Get the value of QRESET_VCM
                val = (UInt16)m_rc.I2CGetRegisterValue("QRESET_VCM_B");

                //Calculate the AVDD_LED2P for SLOT B.
                AVDD_LED2P = m_bvc.getBitValues(val, 8, BIT_POSITION_12);

                //Get the value of AFE_FG Register.
                val = (UInt16)m_rc.I2CGetRegisterValue("AFE_FGL_B");

                //Calculate the value of AFE_FGL.
                AFE_FGL = m_bvc.getBitValues(val, 0, 7);

                //Calculate the Value of the Pulse offset.
                pulse_offset_calc = FloatwidthB + AFE_FGL + 1;

                //Calculate the value of pulse offset led.
                PULSE_OFFSET_LED = pulse_offset_calc - AFE_WidthB - BIT_POSITION_10;

                //Get the Values of the Pulse offset register
                val = (UInt16)m_rc.I2CGetRegisterValue("PULSE_OFFSET_B");

                //Calculate the value of the QRESET_OFFSET for SLOT B.
                QRESET_OFFSET = m_bvc.getBitValues(val, 8, BIT_POSITION_12);
                //Write the pulse offset values to its associated bits.
                val = (UInt16)m_bvc.setBitValues(val, pulse_offset_calc, 0, 7);

                //Check the range of the value and write to the PULSE_OFFSET_B register
                if (val < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue("PULSE_OFFSET_B", val);
                }

                //Get the Values of AFE_CTRL REGISTER for SLOT B.
                val = (UInt16)m_rc.I2CGetRegisterValue("AFE_CTRL_B");
                //write the reg_ctrl value to bits 0 to 4 of AFE_CTRl register
                val = (UInt16)m_bvc.setBitValues(val, reg_ctrl, 0, 4);
                val = (UInt16)m_bvc.setBitValues(val, PULSE_OFFSET_LED, 5, BIT_POSITION_10);

                //Check the range of the value and write to the AFE_CTRL_B register.
                if (val < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue("AFE_CTRL_B", val);
                }

                //Calculate the Value of pulse period.
                pulse_period_calc = pulse_offset_calc + QRESET_OFFSET - AVDD_LED2P;
                //Get the values of the Pulse period register for SLOT B.
                val = (UInt16)m_rc.I2CGetRegisterValue("PULSE_PERIOD_B");
                //Write the pulse_period calues to its associated bits.
                val = (UInt16)m_bvc.setBitValues(val, pulse_period_calc, 0, 7);

                //Check fo the value and write to the PULSE_PERIOD_B Register.
                if (val < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue("PULSE_PERIOD_B", val);
                }

                UpdateHighLevelView("PULSE_OFFSET_B");
                UpdateHighLevelView("AFE_CTRL_B");
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

        }

        /// <summary>
        /// Writes Float AMB timing values into AFE registers for SLOTA
        /// </summary>
        private void write_FloatAmbientA()
        {
            int val = 0;
            int QRESET_OFFSET = 0;
            int AVDD_LED2P = 0;
            int PULSE_OFFSET_LED = 0;
            int pulse_offset_calc = 0;
            int reg_ctrl = 16;
            int pulse_period_calc = 0;

            try
            {
                //Get float time and the AFE width values
                Float1timeA = (int)num_float1timeA.Value;
                AFE_WidthA = (int)num_AFEwidthA.Value;
                //Get the QRESER_VCM Value of SLOTA
                val = (UInt16)m_rc.I2CGetRegisterValue("QRESET_VCM_A");

                //Calculate the QRESET_OFFSET for SLOTA.
                QRESET_OFFSET = m_bvc.getBitValues(val, 8, BIT_POSITION_12);

                //Get the PULSE_OFFSET Register value for SLOTA.
                val = (UInt16)m_rc.I2CGetRegisterValue("PULSE_OFFSET_A");
                //Calculate the AVDD_LED2P for SLOTA.
                AVDD_LED2P = m_bvc.getBitValues(val, 8, BIT_POSITION_12);

                // Example: float time 40, QRESET_OFFSET 3 and AVDD_LED2P 2 give an offset of 41.
                // set_Float1TimeA reverses this: 41 - 3 + 2 = 40.
                pulse_offset_calc = Float1timeA + QRESET_OFFSET - AVDD_LED2P;
                //Write the pulse_offset_calc to its associated bits.
                val = (UInt16)m_bvc.setBitValues(val, pulse_offset_calc, 0, 7);
                //Check the value and write to the PULSE_OFFSET_A Registre.
                if (val < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue("PULSE_OFFSET_A", val);
                }

                //Offset_led calculation(endtime of led window)
                PULSE_OFFSET_LED = pulse_offset_calc - AFE_WidthA -BIT_POSITION_10;

                //Get the Register value of AFE_CTRL Register for SLOTA
                val = (UInt16)m_rc.I2CGetRegisterValue("AFE_CTRL_A");
                //write the reg_ctrl value to bits 0 to 4 of AFE_CTRl register
                val = (UInt16)m_bvc.setBitValues(val, reg_ctrl, 0, 4);
                //write the PULSE_OFFSET_LED to bits 5 to 10 bits of AFE_CTRl register
                val = (UInt16)m_bvc.setBitValues(val, PULSE_OFFSET_LED, 5, BIT_POSITION_10);

                //Check the value and write into the AFE CTRL Register.
                if (val < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue("AFE_CTRL_A", val);
                }

                //pulse_period_calc
                pulse_period_calc = (int)num_float2timeA.Value;
                //Get the PULSE_PERIOD_A Register Value.
                val = (UInt16)m_rc.I2CGetRegisterValue("PULSE_PERIOD_A");
                //Write the pulse_period_calc to its associated bits.
                val = (UInt16)m_bvc.setBitValues(val, pulse_period_calc, 0, 7);
                //Check the Pulse_Period_Register and write to the PULSE_PERIOD_A Register
                if (val < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue("PULSE_PERIOD_A", val);
                }

                UpdateHighLevelView("PULSE_OFFSET_A");
                UpdateHighLevelView("AFE_CTRL_A");
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

        }

        /// <summary>
        /// Writes Float AMB timing values into AFE registers for SLOTB.
        /// </summary>
        private void write_FloatAmbientB()
        {
            int val = 0;
            int QRESET_OFFSET = 0;
            int AVDD_LED2P = 0;
            int PULSE_OFFSET_LED = 0;
            int pulse_offset_calc = 0;
            int reg_ctrl = 16;
            int pulse_period_calc = 0;

            try
            {
                //Get all the width and float timing values
                Float1timeB = (int)num_float1timeB.Value;
                AFE_WidthB = (int)num_AFEwidthB.Value;
                //Get the QRESET_VCM Value
                val = (UInt16)m_rc.I2CGetRegisterValue("QRESET_VCM_B");

                //Calculate the QRESET_OFFSET for SLOT B.
                QRESET_OFFSET = m_bvc.getBitValues(val, 8, BIT_POSITION_12);

                //Get the value of AVDD_LED2P Register for SLOTB.
                val = (UInt16)m_rc.I2CGetRegisterValue("PULSE_OFFSET_B");
                AVDD_LED2P = m_bvc.getBitValues(val, 8, BIT_POSITION_12);

                //Calculate the value of the pulse offset.
                pulse_offset_calc = Float1timeB + QRESET_OFFSET - AVDD_LED2P;

                //Write the pulse_offset_calc to its associated bits.
                val = (UInt16)m_bvc.setBitValues(val, pulse_offset_calc, 0, 7);
                //Check the value and write to the PULSE_OFFSET_B Register.
                if (val < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue("PULSE_OFFSET_B", val);
                }

                //Offset_led calculation(endtime of led window)
                PULSE_OFFSET_LED = pulse_offset_calc - AFE_WidthB - BIT_POSITION_10;

                //Get the value of AFE_CTRL Register for SLOT B
                val = (UInt16)m_rc.I2CGetRegisterValue("AFE_CTRL_B");
                //write the reg_ctrl value to bits 0 to 4 of AFE_CTRl register
                val = (UInt16)m_bvc.setBitValues(val, reg_ctrl, 0, 4);
                //write the PULSE_OFFSET_LED to bits 5 to 10 bits of AFE_CTRl register
                val = (UInt16)m_bvc.setBitValues(val, PULSE_OFFSET_LED, 5, BIT_POSITION_10);

                //Check the value of the AFE_CTRL_REGISTER and write to the AFE_CTRL_B Register.
                if (val < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue("AFE_CTRL_B", val);
                }

                //pulse_period_calc
                pulse_period_calc = (int)num_float2timeB.Value;
                //Get the value of the PULSE_PERIOD_B Register
                val = (UInt16)m_rc.I2CGetRegisterValue("PULSE_PERIOD_B");
                //Write the pulse_period_calc to its associated bits.
                val = (UInt16)m_bvc.setBitValues(val, pulse_period_calc, 0, 7);
                //Check the Pulse_period_calc and write to the PULSE_PERIOD_B Register.
                if (val < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue("PULSE_PERIOD_B", val);
                }

                UpdateHighLevelView("PULSE_OFFSET_B");
                UpdateHighLevelView("AFE_CTRL_B");
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

        }

        /// <summary>
        /// Read Float AMB timing values(first value- AMB) os SLOTA from registers.
        /// </summary>
        private void set_Float1TimeA()
        {
            int val = 0;
            int pulse_offset = 0;
            int QRESET_OFFSET = 0;
            int AVDD_LED2P = 0;
            int float_1time_calc = 0;

            try
            {
                //Get the QRESET_VCM Registetr value
                val = (UInt16)m_rc.I2CGetRegisterValue("QRESET_VCM_A");

                //Calculate the QRESET_OFFSET for SLOTA.
                QRESET_OFFSET = m_bvc.getBitValues(val, 8, BIT_POSITION_12);

                //Get the value of the PULSE_OFFSET Register 
                val = (UInt16)m_rc.I2CGetRegisterValue("PULSE_OFFSET_A");

                //Calculate the Float_time1 value.
                pulse_offset = m_bvc.getBitValues(val, 0, 7);
                AVDD_LED2P = m_bvc.getBitValues(val, 8, BIT_POSITION_12);
                // This is the inverse of the write formula in write_FloatAmbientA. Both methods
                // take QRESET_OFFSET from QRESET_VCM and AVDD_LED2P from PULSE_OFFSET.
                float_1time_calc = pulse_offset - QRESET_OFFSET + AVDD_LED2P;

                //Check the numeric value and set it to the numeric box
                try
                {
                    // NumericUpDown throws when the value is outside its Minimum and Maximum. The
                    // catch then shows 0 instead.
                    num_float1timeA.Value = float_1time_calc;
                    Float1timeA = (int)num_float1timeA.Value;
                }
                catch
                {
                    num_float1timeA.Value = 0;
                    Float1timeA = (int)num_float1timeA.Value;
                }

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Read Float AMB timing values(first value- AMB) of SLOTB from registers.
        /// </summary>
        private void set_Float1TimeB()
        {
            int val = 0;
            int QRESET_OFFSET = 0;
            int AVDD_LED2P = 0;
            int pulse_offset = 0;
            int float_1time_calc = 0;

            try
            {
                //Get the QRESET_VCM Registetr value
                val = (UInt16)m_rc.I2CGetRegisterValue("QRESET_VCM_B");

                //Calculate the QRESET_OFFSET for SLOTB.
                QRESET_OFFSET = m_bvc.getBitValues(val, 8, BIT_POSITION_12);

                //Get the value of the PULSE_OFFSET Register 
                val = (UInt16)m_rc.I2CGetRegisterValue("PULSE_OFFSET_B");

                //Calculate the Float_time1 value.
                pulse_offset = m_bvc.getBitValues(val, 0, 7);
                AVDD_LED2P = m_bvc.getBitValues(val, 8, BIT_POSITION_12);
                float_1time_calc = pulse_offset - QRESET_OFFSET + AVDD_LED2P;

                //Check the numeric value and set it to the numeric box
                try
                {
                    // NumericUpDown throws when the value is outside its Minimum and Maximum. The
                    // catch then shows 0 instead.
                    num_float1timeB.Value = float_1time_calc;
                    Float1timeB = (int)num_float1timeB.Value;
                }
                catch
                {
                    num_float1timeB.Value = 0;
                    Float1timeB = (int)num_float1timeB.Value;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Writes Float AMB timing values(second value - fraction period) in pulse period
        /// register on focus changed of SLOTA.
        /// </summary>
        public void write_Float2timeA()
        {
            int val = 0;

            try
            {
                val = (UInt16)m_rc.I2CGetRegisterValue("PULSE_PERIOD_A");
                Float2timeA = (int)num_float2timeA.Value;
                // Only bits 0 to 7 of PULSE_PERIOD_A take the fraction period, so values above 255
                // depend on how setBitValues masks them.
                val = (UInt16)m_bvc.setBitValues(val, Float2timeA, 0, 7);

                if (val < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue("PULSE_PERIOD_A", val);
                }
                UpdateHighLevelView("PULSE_PERIOD_A");
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Writes Float AMB timing values(second value - fraction period) in pulse period
        /// register on focus changed of SLOTB.
        /// </summary>
        public void write_Float2timeB()
        {
            int val = 0;

            try
            {
                val = (UInt16)m_rc.I2CGetRegisterValue("PULSE_PERIOD_B");
                Float2timeB = (int)num_float2timeB.Value;
                val = (UInt16)m_bvc.setBitValues(val, Float2timeB, 0, 7);

                if (val < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue("PULSE_PERIOD_B", val);
                }
                UpdateHighLevelView("PULSE_PERIOD_B");
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Writes Float LED Led width value into the AFE_FGL registers for SLOTA.
        /// </summary>		 
        public void write_FloatWidthA()
        {
            int val = 0;

            try
            {
                val = (UInt16)m_rc.I2CGetRegisterValue("AFE_FGL_A");
                FloatwidthA = (int)num_floatwidthA.Value;
                // The width goes into bits 8 to 12 of AFE_FGL_A. write_FloatLEDA reads bits 0 to
                // 7, so the write here does not change its AFE_FGL input.
                val = (UInt16)m_bvc.setBitValues(val, FloatwidthA, 8, BIT_POSITION_12);

                if (val < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue("AFE_FGL_A", val);
                }
                // The dependent timing registers are recalculated after the width is stored.
                // write_FloatLEDA reads the control value again itself.
                write_FloatLEDA();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Writes Float LED Led width value into the AFE_FGL registers for SLOTB.
        /// </summary>	
        public void write_FloatWidthB()
        {
            int val = 0;

            try
            {
                val = (UInt16)m_rc.I2CGetRegisterValue("AFE_FGL_B");
                FloatwidthB = (int)num_floatwidthB.Value;
                val = (UInt16)m_bvc.setBitValues(val, FloatwidthB, 8, BIT_POSITION_12);

                if (val < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue("AFE_FGL_B", val);
                }
                // The dependent timing registers are recalculated after the width is stored.
                write_FloatLEDB();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        #endregion

        #region Function to set operating mode (Normal SW, Normal, Float LED,Float AMB, Dim and low power) for both SLOTA and SLOTB
        /// <summary>
        /// Read the register values (AFE_TEST_A,AFE_TEST_B) for slot A and B.(Used for Setting the Mode)
        /// <para>
        ///  Read the AFE_TEST_A & AFE_TEST_B registers for slot A and B.
        ///  AFE_TEST_A/B = 0xAE65 - Float, otherwise Normal
        /// </para>
        /// </summary>
        public void set_operatingmode()
        {
            int val = 0;
            int dim = 0;
            int low_powermode = 0;
            int AFE_TEST_A = 0;
            int AFE_TEST_B = 0;
            int CAL = 0;
            int Float_Amb = 0;

            int operating_mode_check;
            int Tia_gain4_A = 0;
            int Tia_gain4_B = 0;

            try
            {
                // AFE_TEST and CALIBRATE come from the binding list, while CH_GAIN34 is read over
                // I2C, so the two sources may differ if the binding list is stale.
                AFE_TEST_A = m_rc.m_regBindingList.GetValueInt32("AFE_TEST_A");
                AFE_TEST_B = m_rc.m_regBindingList.GetValueInt32("AFE_TEST_B");

                Tia_gain4_A = m_rc.I2CGetRegisterValue("CH_GAIN34_A");
                Tia_gain4_B = m_rc.I2CGetRegisterValue("CH_GAIN34_B");

                // Get the calibration register value
                val = m_rc.m_regBindingList.GetValueInt32("CALIBRATE");
                operating_mode_check = val;
                dim = m_bvc.getBitValues(val, BIT_POSITION_12, BIT_POSITION_12);
                CAL = m_bvc.getBitValues(val, BIT_POSITION_13, BIT_POSITION_13);

                val = m_rc.m_regBindingList.GetValueInt32("TIMING_OPTIONS");
                Float_Amb = m_bvc.getBitValues(val, 8, BIT_POSITION_11);
                low_powermode = m_bvc.getBitValues(val, BIT_POSITION_12, BIT_POSITION_15);

                //SLOTA - Check for Normal SW
                if (Tia_gain4_A == BIT_POSITION_10 && operating_mode_check == 1056)
                {
                    lbl_ModeA.Text = "Normal_SW";
                    operating_modeA = "Normal";

                    lbl_afewidthA.Text = "AFE Width(us)";
                    lbl_PulsewidthA.Text = "Pulse Width(us)";
                    lbl_PulseoffsetA.Text = "Pulse Offset(us)";
                    lbl_afefineoffsetA.Text = "AFE Fine Offset(ns)";
                    num_AFEwidthA.Enabled = true;
                    num_pulsewidthA.Enabled = true;
                    num_pulseOffsetA.Enabled = true;
                    num_AFEfineOffsetA.Enabled = true;

                    lbl_floatwidthA.Visible = false;
                    num_floatwidthA.Visible = false;

                    lbl_float1timeA.Visible = false;
                    lbl_float2timeA.Visible = false;
                    num_float1timeA.Visible = false;
                    num_float2timeA.Visible = false;
                }
                //SLOTA - Check for Float
                else if (AFE_TEST_A == 0xAE65 && dim == 0)
                {
                    operating_modeA = "Float";
                    lbl_afewidthA.Text = "Int Width(us)";
                    lbl_PulsewidthA.Text = "Connect Width(us)";
                    lbl_PulseoffsetA.Text = "1st Charge Dump(us)";
                    lbl_afefineoffsetA.Text = "Start Int Trim(ns)";

                    num_AFEwidthA.Enabled = false;
                    num_pulsewidthA.Enabled = false;
                    num_pulseOffsetA.Enabled = false;
                    num_AFEfineOffsetA.Enabled = false;

                    // Float AMB is chosen when the TIMING_OPTIONS field equals the value of
                    // BIT_POSITION_15. Any other value is shown as Float LED.
                    if (Float_Amb == BIT_POSITION_15)
                    {
                        lbl_ModeA.Text = "Float AMB";
                        operating_modeA = "Float Amb";

                        UpdateHighLevelView("PULSE_PERIOD_A");

                        lbl_floatwidthA.Visible = false;
                        num_floatwidthA.Visible = false;

                        lbl_float1timeA.Visible = true;
                        lbl_float2timeA.Visible = true;
                        num_float1timeA.Visible = true;
                        num_float2timeA.Visible = true;
                    }
                    else
                    {
                        lbl_ModeA.Text = "Float LED";
                        operating_modeA = "Float LED";

                        lbl_floatwidthA.Visible = true;
                        num_floatwidthA.Visible = true;

                        lbl_float1timeA.Visible = false;
                        lbl_float2timeA.Visible = false;
                        num_float1timeA.Visible = false;
                        num_float2timeA.Visible = false;
                    }
                }
                else
                {
                    operating_modeA = "Normal";

                    lbl_afewidthA.Text = "AFE Width(us)";
                    lbl_PulsewidthA.Text = "Pulse Width(us)";
                    lbl_PulseoffsetA.Text = "Pulse Offset(us)";
                    lbl_afefineoffsetA.Text = "AFE Fine Offset(ns)";
                    num_AFEwidthA.Enabled = true;
                    num_pulsewidthA.Enabled = true;
                    num_pulseOffsetA.Enabled = true;
                    num_AFEfineOffsetA.Enabled = true;

                    lbl_floatwidthA.Visible = false;
                    num_floatwidthA.Visible = false;

                    lbl_float1timeA.Visible = false;
                    lbl_float2timeA.Visible = false;
                    num_float1timeA.Visible = false;
                    num_float2timeA.Visible = false;

                    // If AFE_TEST_A is 0xAE65 and dim is 0, the Float branch above has already
                    // run, so this chain only sees NORMAL or DIM.
                    if (AFE_TEST_A != 0xAE65)
                    {
                        lbl_ModeA.Text = "NORMAL";
                    }
                    else if (AFE_TEST_A == 0xAE65 && dim == 1)
                    {
                        lbl_ModeA.Text = "DIM";
                    }
                    else
                    {
                        //Nothing
                    }
                }

                //SLOTB - Check for Normal SW
                if (Tia_gain4_B == BIT_POSITION_10 && operating_mode_check == 1056)
                {
                    lbl_ModeB.Text = "Normal_SW";
                    operating_modeB = "Normal";
                    lbl_afewidthB.Text = "AFE Width(us)";
                    lbl_PulsewidthB.Text = "Pulse Width(us)";
                    lbl_PulseoffsetB.Text = "Pulse Offset(us)";
                    lbl_afefineoffsetB.Text = "AFE Fine Offset(ns)";
                    num_AFEwidthB.Enabled = true;
                    num_pulsewidthB.Enabled = true;
                    num_pulseOffsetB.Enabled = true;
                    num_AFEfineOffsetB.Enabled = true;

                    lbl_floatwidthB.Visible = false;
                    num_floatwidthB.Visible = false;

                    lbl_float1timeB.Visible = false;
                    lbl_float2timeB.Visible = false;
                    num_float1timeB.Visible = false;
                    num_float2timeB.Visible = false;
                }
                //SLOTB - Check for Float
                else if (AFE_TEST_B == 0xAE65 && CAL == 0)
                {
                    operating_modeB = "Float";
                    lbl_afewidthB.Text = "Int Width(us)";
                    lbl_PulsewidthB.Text = "Connect Width(us)";
                    lbl_PulseoffsetB.Text = "1st Charge Dump(us)";
                    lbl_afefineoffsetB.Text = "Start Int Trim(ns)";

                    num_AFEwidthB.Enabled = false;
                    num_pulsewidthB.Enabled = false;
                    num_pulseOffsetB.Enabled = false;
                    num_AFEfineOffsetB.Enabled = false;

                    if (low_powermode == BIT_POSITION_15)
                    {
                        lbl_ModeB.Text = "Float AMB";
                        operating_modeB = "Float Amb";

                        UpdateHighLevelView("PULSE_PERIOD_B");

                        lbl_floatwidthB.Visible = false;
                        num_floatwidthB.Visible = false;

                        lbl_float1timeB.Visible = true;
                        lbl_float2timeB.Visible = true;
                        num_float1timeB.Visible = true;
                        num_float2timeB.Visible = true;
                    }
                    else
                    {
                        lbl_ModeB.Text = "Float LED";
                        operating_modeB = "Float LED";

                        lbl_floatwidthB.Visible = true;
                        num_floatwidthB.Visible = true;

                        lbl_float1timeB.Visible = false;
                        lbl_float2timeB.Visible = false;
                        num_float1timeB.Visible = false;
                        num_float2timeB.Visible = false;
                    }
                }
                else
                {
                    operating_modeB = "Normal";

                    lbl_afewidthB.Text = "AFE Width(us)";
                    lbl_PulsewidthB.Text = "Pulse Width(us)";
                    lbl_PulseoffsetB.Text = "Pulse Offset(us)";
                    lbl_afefineoffsetB.Text = "AFE Fine Offset(ns)";
                    num_AFEwidthB.Enabled = true;
                    num_pulsewidthB.Enabled = true;
                    num_pulseOffsetB.Enabled = true;
                    num_AFEfineOffsetB.Enabled = true;

                    lbl_floatwidthB.Visible = false;
                    num_floatwidthB.Visible = false;

                    lbl_float1timeB.Visible = false;
                    lbl_float2timeB.Visible = false;
                    num_float1timeB.Visible = false;
                    num_float2timeB.Visible = false;

                    if (AFE_TEST_B != 0xAE65)
                    {
                        lbl_ModeB.Text = "NORMAL";
                    }
                    else if (AFE_TEST_B == 0xAE65 && CAL == 1)
                    {
                        lbl_ModeB.Text = "DIM";
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        #endregion

        #region Function to set LED current and percentage in HighLevelPane for SLOTA and SLOTB
        /// <summary>
        /// Config led currents in the high level view for slot B.
        /// </summary>
        /// <param name="ledCurrent">LED Current </param>
        private void ledcurrentUpdate_SlotB(String ledCurrent)
        {
            try
            {
                //Get the LED current register value
                int ledValue = m_rc.m_regBindingList.GetValueInt32(ledCurrent);
                // Bit 13 is the scale bit that LEDpercent_B writes. Reading it back keeps the
                // combo box in step with the register.
                int ledSc = m_bvc.getBitValues(ledValue, BIT_POSITION_13, BIT_POSITION_13);
                int led_coarse_1 = m_bvc.getBitValues(ledValue, 0, 3);

                //Check for the LED Percent 1 box
                if (ledSc == 1)
                {
                    cmb_scale_factor_B.SelectedIndex = 1;
                    LedPercent1_slotB_index = 1;

                }
                else if (ledSc == 0)
                {
                    cmb_scale_factor_B.SelectedIndex = 0;
                    LedPercent1_slotB_index = 0;
                }

                // The coarse field is bits 0 to 3, so it can hold 0 to 15. An index past the end
                // of LEDCurrentValues_1 throws here, and the catch below leaves the combo box
                // unchanged.
                cmb_ledcoarse_slotB.SelectedItem = LEDCurrentValues_1[led_coarse_1];
                // SelectedIndex is set after SelectedItem, so the index from the register is what
                // stays selected.
                cmb_ledcoarse_slotB.SelectedIndex = led_coarse_1;
                Ledcurrent1_slotB_index = led_coarse_1;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Config led currents in the high level view for slot A.
        /// </summary>
        /// <param name="ledCurrent">LED Current </param>
        private void ledcurrentUpdate_SlotA(String ledCurrent)
        {
            try
            {
                int ledValue = m_rc.m_regBindingList.GetValueInt32(ledCurrent);
                // Bit 13 is the scale bit that LEDpercent_A writes. Reading it back keeps the
                // combo box in step with the register.
                int ledSc = m_bvc.getBitValues(ledValue, BIT_POSITION_13, BIT_POSITION_13);
                int led_coarse_1 = m_bvc.getBitValues(ledValue, 0, 3);

                //Check for the LED Percent box
                if (ledSc == 1)
                {
                    cmb_scale_factor_A.SelectedIndex = 1;
                    LedPercent1_index = 1;

                }
                else if (ledSc == 0)
                {
                    cmb_scale_factor_A.SelectedIndex = 0;
                    LedPercent1_index = 0;
                }

                // The coarse field is bits 0 to 3, so it can hold 0 to 15. An index past the end
                // of LEDCurrentValues_1 throws here, and the catch below leaves the combo box
                // unchanged.
                cmb_ledcoarse_slotA.SelectedItem = LEDCurrentValues_1[led_coarse_1];
                cmb_ledcoarse_slotA.SelectedIndex = led_coarse_1;
                Ledcurrent1_index = led_coarse_1;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// User readable LED currents for trackbar LEDB
        /// </summary>
        private void led_B_final_current_change()
        {
            try
            {
                //Get the Values of the LED Coarse B and Slot B
                int ledCoarse = cmb_ledcoarse_slotB.SelectedIndex;
                int led_fine = trb_ledB.Value;
                //Show the fine LED value as tooltip
                toolTipHighLevel.SetToolTip(trb_ledB, led_fine.ToString());
                int ledPercent = cmb_scale_factor_B.SelectedIndex;
                // Final LED current is coarse × fine × scale. Example: coarse index 2, fine 50,
                // scale index 1 on a chip id of 2326 or above gives (50.3 + 39.6) × (0.74 + 1.1) ×
                // 1.0 = 89.9 × 1.84 ≈ 165.42.
                float ledCoarse_Final = 50.3f + 19.8f * ledCoarse;
                float ledFine_Final = 0.74f + 0.022f * led_fine;
                float ledpercent_Final = 0f;

                // The scale factor maps differently by chip id: index 0 gives 0.1 from chip id
                // 2326 upward and 0.4 below it, and index 1 gives 1.0 on both.
                if (m_driverclass.chipid >= 2326)
                {
                    ledpercent_Final = 0.1f + 0.9f * ledPercent;
                }
                else
                {
                    ledpercent_Final = 0.4f + 0.6f * ledPercent;
                }

                //Calculate and change the color of the tb_final_B_LED.
                tb_final_B_ILed.Text = (ledCoarse_Final * ledFine_Final * ledpercent_Final).ToString("F2");
                tb_final_B_ILed.ForeColor = System.Drawing.Color.Red;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        #endregion
    }
}
