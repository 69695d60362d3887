/*
 * Pushes the gesture view's control settings into device registers over I2C for two slots, A and
 * B. Most methods do a read-modify-write: they read a 16-bit register by name through m_rc,
 * replace one or more bit fields with m_bvc.setBitValues, and write the word back only when it is
 * below MAX_VAL, so the fields they leave alone keep their values. Each method also copies the
 * chosen value into a form field such as Led_selectA or Pulse_PeriodA. The float routines compute
 * timing fields from values read back from QRESET_VCM, AFE_FGL and PULSE_OFFSET, so their results
 * depend on what earlier writes left in those registers. They then ask UpdateHighLevelView to
 * refresh the registers they changed.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ZedGraph;
using System.ComponentModel.Composition;
using Analog.Register;
using Analog.CfgSupport;


using MetroFramework.Controls;
using MetroFramework.Forms;

namespace Analog.Views
{
    public partial class HighLevel_Gesture : MetroForm
    {
        /// <summary>
        /// Drives the LED3 current: the coarse-current combo index is stored in Ledcurrent3_index
        /// and passed to LED_Current for register LED3_DRV.
        /// </summary>
        private void LEDCurrent3()
        {

            string LEDX = "";

            string LEDNAME = "";

            int value = 0;

            LEDX = "SLOTA_LED_DIS";

            LEDNAME = "LED3_DRV";

            // SelectedIndex is -1 when nothing is chosen, and that value is passed on as is.
            value = cmb_ledcoarse3.SelectedIndex; Ledcurrent3_index = value;

            LED_Current(LEDX, LEDNAME, value);

        }

        /// <summary>
        /// Read-modify-write of an LED driver register: the current index goes into bits 0..3,
        /// LEDpercent then sets or clears bit 13 from that LED's scale-factor combo, and the word
        /// is written back. For example, index 5 on LED3_DRV with scale index 1 puts 5 in bits 0..3
        /// and 1 in bit 13, and every other bit stays as it was read.
        /// </summary>
        public void LED_Current(string mode, string LED, int currentindex)
        {
            int Reg_Value = 0;
            // Local limit: the write below happens only for words under 0x10000.
            int MAX_VAL = 0x10000;

            int LedSelectValue = currentindex;

            // Reading the current word first keeps every bit outside the fields changed here.
            Reg_Value = (UInt16)m_rc.I2CGetRegisterValue(LED);
            Reg_Value = (UInt16)m_bvc.setBitValues(Reg_Value, LedSelectValue, 0, 3);

            // This step can change only bit 13, so the current set just above is kept.
            Reg_Value = LEDpercent(Reg_Value, LED);

            if (Reg_Value < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue(LED, Reg_Value);
            }
        }

        /// <summary>
        /// Picks the scale-factor combo that matches the LED register name. Index 1 sets bit 13,
        /// index 0 clears it, and the choice is recorded in that LED's LedPercent index field. Any
        /// other name or combo index returns the value unchanged and leaves the stored index as it
        /// was.
        /// </summary>
        public int LEDpercent(int value, string LED)
        {
            if (LED == "LED1_DRV")
            {
                if (cmb_ledscalefactor1.SelectedIndex == 1)
                {

                    value = (UInt16)m_bvc.setBitValues(value, 1, 13, 13); LedPercent1_index = 1;

                }
                else if (cmb_ledscalefactor1.SelectedIndex == 0)
                {
                    value = (UInt16)m_bvc.setBitValues(value, 0, 13, 13); LedPercent1_index = 0;
                }
            }
            else if (LED == "LED2_DRV")
            {
                if (cmb_ledscalefactor2.SelectedIndex == 1)
                {
                    value = (UInt16)m_bvc.setBitValues(value, 1, 13, 13); LedPercent2_index = 1;
                }
                else if (cmb_ledscalefactor2.SelectedIndex == 0)
                {
                    value = (UInt16)m_bvc.setBitValues(value, 0, 13, 13); LedPercent2_index = 0;
                }
            }
            else if (LED == "LED3_DRV")
            {
                if (cmb_ledscalefactor3.SelectedIndex == 1)
                {
                    value = (UInt16)m_bvc.setBitValues(value, 1, 13, 13); LedPercent3_index = 1;
                }
                else if (cmb_ledscalefactor3.SelectedIndex == 0)
                {
                    value = (UInt16)m_bvc.setBitValues(value, 0, 13, 13); LedPercent3_index = 0;
                }
            }
            return value;
        }

        //Select Led for A

        private void LEDselectA()
        {
            // Chooses the LED for slot A. In a Float operating mode the two-bit choice goes to
            // bits 14..15 of AFE_FGL_A; otherwise it goes to bits 0..1 of PD_SELECT. Combo indexes
            // 0 to 3 map straight to the field value.
            int Reg_Value = 0;

            // This is a substring test, so any mode name that contains "Float" takes this branch.
            if (operating_modeA.Contains("Float"))
            {
                Reg_Value = (UInt16)m_rc.I2CGetRegisterValue("AFE_FGL_A");

                if (cmb_LedSelect_A.SelectedIndex == 1)
                {
                    Led_selectA = 1;
                    Reg_Value = (UInt16)m_bvc.setBitValues(Reg_Value, Led_selectA, 14, 15);
                }
                else if (cmb_LedSelect_A.SelectedIndex == 2)
                {
                    Led_selectA = 2;
                    Reg_Value = (UInt16)m_bvc.setBitValues(Reg_Value, Led_selectA, 14, 15);
                }
                else if (cmb_LedSelect_A.SelectedIndex == 3)
                {
                    Led_selectA = 3;
                    Reg_Value = (UInt16)m_bvc.setBitValues(Reg_Value, Led_selectA, 14, 15);
                }
                else if (cmb_LedSelect_A.SelectedIndex == 0)
                {
                    Led_selectA = 0;
                    Reg_Value = (UInt16)m_bvc.setBitValues(Reg_Value, Led_selectA, 14, 15);
                }

                // This runs even when the combo has no selection; the word read above is then
                // written back as it was, and Led_selectA is not changed.
                if (Reg_Value < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue("AFE_FGL_A", Reg_Value);
                }
            }

            else
            {
                // PD_SELECT is shared with slot B, which uses bits 2..3, so reading it first keeps
                // B's choice intact.
                Reg_Value = (UInt16)m_rc.I2CGetRegisterValue("PD_SELECT");

                if (cmb_LedSelect_A.SelectedIndex == 1)
                {
                    Led_selectA = 1;
                    Reg_Value = (UInt16)m_bvc.setBitValues(Reg_Value, Led_selectA, 0, 1);
                }
                else if (cmb_LedSelect_A.SelectedIndex == 2)
                {
                    Led_selectA = 2;
                    Reg_Value = (UInt16)m_bvc.setBitValues(Reg_Value, Led_selectA, 0, 1);
                }
                else if (cmb_LedSelect_A.SelectedIndex == 3)
                {
                    Led_selectA = 3;
                    Reg_Value = (UInt16)m_bvc.setBitValues(Reg_Value, Led_selectA, 0, 1);
                }
                else if (cmb_LedSelect_A.SelectedIndex == 0)
                {
                    Led_selectA = 0;
                    Reg_Value = (UInt16)m_bvc.setBitValues(Reg_Value, Led_selectA, 0, 1);
                }

                if (Reg_Value < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue("PD_SELECT", Reg_Value);
                }
            }
        }

        //Select Led for B

        private void LEDselectB()
        {
            // Mirror of LEDselectA for slot B: bits 14..15 of AFE_FGL_B in Float modes, otherwise
            // bits 2..3 of PD_SELECT.
            int Reg_Value = 0;

            if (operating_modeB.Contains("Float"))
            {
                Reg_Value = (UInt16)m_rc.I2CGetRegisterValue("AFE_FGL_B");

                if (cmb_LedSelect_B.SelectedIndex == 1)
                {
                    Led_selectB = 1;
                    Reg_Value = (UInt16)m_bvc.setBitValues(Reg_Value, Led_selectB, 14, 15);
                }
                else if (cmb_LedSelect_B.SelectedIndex == 2)
                {
                    Led_selectB = 2;
                    Reg_Value = (UInt16)m_bvc.setBitValues(Reg_Value, Led_selectB, 14, 15);
                }
                else if (cmb_LedSelect_B.SelectedIndex == 3)
                {
                    Led_selectB = 3;
                    Reg_Value = (UInt16)m_bvc.setBitValues(Reg_Value, Led_selectB, 14, 15);
                }
                else if (cmb_LedSelect_B.SelectedIndex == 0)
                {
                    Led_selectB = 0;
                    Reg_Value = (UInt16)m_bvc.setBitValues(Reg_Value, Led_selectB, 14, 15);
                }
                if (Reg_Value < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue("AFE_FGL_B", Reg_Value);
                }
                
            }

            else
            {
                // Reading first lets slot A's bits 0..1 in the shared PD_SELECT survive this
                // write.
                Reg_Value = (UInt16)m_rc.I2CGetRegisterValue("PD_SELECT");

                if (cmb_LedSelect_B.SelectedIndex == 1)
                {
                    Led_selectB = 1;
                    Reg_Value = (UInt16)m_bvc.setBitValues(Reg_Value, Led_selectB, 2, 3);
                }
                else if (cmb_LedSelect_B.SelectedIndex == 2)
                {
                    Led_selectB = 2;
                    Reg_Value = (UInt16)m_bvc.setBitValues(Reg_Value, Led_selectB, 2, 3);
                }
                else if (cmb_LedSelect_B.SelectedIndex == 3)
                {
                    Led_selectB = 3;
                    Reg_Value = (UInt16)m_bvc.setBitValues(Reg_Value, Led_selectB, 2, 3);
                }
                else if (cmb_LedSelect_B.SelectedIndex == 0)
                {
                    Led_selectB = 0;
                    Reg_Value = (UInt16)m_bvc.setBitValues(Reg_Value, Led_selectB, 2, 3);
                }
                 if (Reg_Value < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue("PD_SELECT", Reg_Value);
                }
            }
        }

        //Configure Led Status (enable or disable) for A
        private void LEDStatusA()
        {
            // Writes only the named field SLOTA_LED_DIS of LED_DISABLE: 1 for combo index 1 and 0
            // for index 0. With no selection nothing is written and Led_statusA keeps its old
            // value.
            if (cmb_ledstatus_A.SelectedIndex == 1)
            {
                m_rc.I2CSetRegisterFieldValue("LED_DISABLE", "SLOTA_LED_DIS", 1);
                Led_statusA = 1;
            }
            else if (cmb_ledstatus_A.SelectedIndex == 0)
            {
                m_rc.I2CSetRegisterFieldValue("LED_DISABLE", "SLOTA_LED_DIS", 0);
                Led_statusA = 0;
            }
        }
	
	//Configure Led Status (enable or disable) for B
        private void LEDStatusB()
        {
            // Same for slot B through field SLOTB_LED_DIS in the same LED_DISABLE register.
            if (cmb_ledstatus_B.SelectedIndex == 1)
            {
                m_rc.I2CSetRegisterFieldValue("LED_DISABLE", "SLOTB_LED_DIS", 1);
                Led_statusB = 1;
            }
            else if (cmb_ledstatus_B.SelectedIndex == 0)
            {
                m_rc.I2CSetRegisterFieldValue("LED_DISABLE", "SLOTB_LED_DIS", 0);
                Led_statusB = 0;
            }
        }

        // Configure Pulse period A

        private void Write_PulsePeriod_A()
	{
		// The pulse period for A sits in bits 8..15 of PULSE_PERIOD_A. Bits 0..7 of the same
		// register hold the float2 time written by write_Float2timeA and the float routines, and
		// the read keeps them.
		int Reg_Value = 0;
		
                Reg_Value = (UInt16)m_rc.I2CGetRegisterValue("PULSE_PERIOD_A");

		int num;
                // NumericUpDown.Value is a decimal; the cast drops any fraction toward zero.
                num = (int)num_pulseA.Value;
                Pulse_PeriodA = num;
                Reg_Value = (UInt16)m_bvc.setBitValues(Reg_Value, num, 8, 15);

                if (Reg_Value < MAX_VAL)
                {
			m_rc.I2CSetRegisterValue("PULSE_PERIOD_A", Reg_Value);
                }
    	}

        // Configure Pulse period B

        private void Write_PulsePeriod_B()
	{
        	// Same as slot A, using bits 8..15 of PULSE_PERIOD_B and the num_pulseB control.
        	int Reg_Value = 0;
		
                Reg_Value = (UInt16)m_rc.I2CGetRegisterValue("PULSE_PERIOD_B");

		int num;
                num = (int)num_pulseB.Value;
                Pulse_PeriodB = num;
                Reg_Value = (UInt16)m_bvc.setBitValues(Reg_Value, num, 8, 15);

                if (Reg_Value < MAX_VAL)
                {
			m_rc.I2CSetRegisterValue("PULSE_PERIOD_B", Reg_Value);
                }
    	}
	
	//Configure pulsewidth and pulse_offset for A

        public void write_pulsewidth_offset_A()
        {
		// Uses the member value rather than a local, so after this call it holds the last word
		// built here. The offset goes to bits 0..7 and the width to bits 8..12 of PULSE_OFFSET_A.
		value= (UInt16)m_rc.I2CGetRegisterValue("PULSE_OFFSET_A");
            	
		int num1;
                num1 = (int)num_pulseOffsetA.Value;
                Pulse_OffsetA = num1;

    		int num2;
                num2 = (int)numpulsewidth_A.Value;
                Pulse_WidthA = num2;

                value = (UInt16)m_bvc.setBitValues(value, Pulse_OffsetA, 0, 7);
                // Bits 8..12 of this register are read back as r by write_FloatLEDA and as pulof
                // by the ambient and set_Float1Time routines. The width set here therefore feeds
                // those calculations.
                value = (UInt16)m_bvc.setBitValues(value, Pulse_WidthA, 8, 12);
                if (value < MAX_VAL)
                {
                	m_rc.I2CSetRegisterValue("PULSE_OFFSET_A", value);
                }
        }
	
	//Configure pulsewidth and pulse_offset for B

        public void write_pulsewidth_offset_B()
        {
            	// Same layout as slot A, in PULSE_OFFSET_B, from the B offset and width controls.
            	value= (UInt16)m_rc.I2CGetRegisterValue("PULSE_OFFSET_B");
            	
		int num1;
                num1 = (int)num_pulseOffsetB.Value;
                Pulse_OffsetB = num1;

    		int num2;
                num2 = (int)num_PulsewidthB.Value;
                Pulse_WidthB = num2;

                value = (UInt16)m_bvc.setBitValues(value, Pulse_OffsetB, 0, 7); 
                value = (UInt16)m_bvc.setBitValues(value, Pulse_WidthB, 8, 12); 
                if (value < MAX_VAL)
                {
               		 m_rc.I2CSetRegisterValue("PULSE_OFFSET_B", value);
                }
         }

        // AFE controls

	//Configure AFE controls for A

        public void write_AFEcontrols_A()
        {
		// Builds AFE_CTRL_A from three controls: fine offset in bits 0..4, offset in bits 5..10
		// and width in bits 11..15.
		value = (UInt16)m_rc.I2CGetRegisterValue("AFE_CTRL_A");
		
		int num1;
                // The fine offset is entered in units that are divided by 31.25 and then
                // truncated: 100 gives 3.2, which is stored as 3.
                num1 = (int)(num_AFEfineOffsetA.Value / 31.25m);
                AFE_FineOffsetA = num1;

		int num2;
                num2 = (int)num_AFEoffsetA.Value;
                AFE_OffsetA = num2;

		int num3;
                num3 = (int)numAFEwidth_A.Value;
                AFE_WidthA = num3;

                value = (UInt16)m_bvc.setBitValues(value, (int)AFE_FineOffsetA, 0, 4);
                value = (UInt16)m_bvc.setBitValues(value, AFE_OffsetA, 5, 10);
                value = (UInt16)m_bvc.setBitValues(value, AFE_WidthA, 11, 15);

                if (value < MAX_VAL)
                {	
			m_rc.I2CSetRegisterValue("AFE_CTRL_A", value);
                }	
	}

	//Configure AFE controls for B

        public void write_AFEcontrols_B()
        {
		// Same layout as slot A, in AFE_CTRL_B.
		value = (UInt16)m_rc.I2CGetRegisterValue("AFE_CTRL_B");
		
		decimal num1;
                // Here the quotient stays a decimal in AFE_FineOffsetB and is truncated only when
                // cast to int for the register, so an entry of 100 stores 3.2 but writes 3.
                num1 = num_AFEfineOffsetB.Value / 31.25m;
                AFE_FineOffsetB = num1;

		int num2;
                num2 = (int)num_AFEoffsetB.Value;
                AFE_OffsetB = num2;

		int num3;
                num3 = (int)num_AFEwidthB.Value;
                AFE_WidthB = num3;

                value = (UInt16)m_bvc.setBitValues(value, (int)AFE_FineOffsetB, 0, 4);
                value = (UInt16)m_bvc.setBitValues(value, AFE_OffsetB, 5, 10);
                value = (UInt16)m_bvc.setBitValues(value, AFE_WidthB, 11, 15);

               if (value < MAX_VAL)
               {
			m_rc.I2CSetRegisterValue("AFE_CTRL_B", value);
               	}
        }

   // Configure Float width A

    public void write_FloatWidthA()
    {
        // The float width for A goes to bits 8..12 of AFE_FGL_A. write_FloatLEDA then recomputes
        // the pulse offset, AFE control and period fields that depend on it.
        int Reg_Value = 0;

         Reg_Value = (UInt16)m_rc.I2CGetRegisterValue("AFE_FGL_A");
     
	int num;
        num= (int)num_floatwidthA.Value;
        FloatwidthA = num;  
        Reg_Value = (UInt16)m_bvc.setBitValues(Reg_Value, num, 8, 12);
        if (Reg_Value < MAX_VAL)
        {
                m_rc.I2CSetRegisterValue("AFE_FGL_A",Reg_Value);
        }
	// Called after the register write. It also reads the width control again by itself.
	write_FloatLEDA(); 
    }

	// Configure Float width B

	public void write_FloatWidthB()
	{
		// Same as slot A, for bits 8..12 of AFE_FGL_B, followed by write_FloatLEDB.
		int Reg_Value = 0;

		Reg_Value = (UInt16)m_rc.I2CGetRegisterValue("AFE_FGL_B");

		int num;
        	num= (int)num_floatwidthB.Value;
        	FloatwidthB = num; 
        	Reg_Value = (UInt16)m_bvc.setBitValues(Reg_Value, num, 8, 12);

                if (Reg_Value < MAX_VAL)
                {
			m_rc.I2CSetRegisterValue("AFE_FGL_B",Reg_Value);
		}
		write_FloatLEDB(); 
    	}
    
   
	//Wrapper
	public void write_Float1timeA()
	{
		// The float1 time is applied through the ambient routine, which derives the pulse offset
		// and AFE control fields from it.
		write_FloatAmbientA();
	}
	//Wrapper
	public void write_Float1timeB()
	{
		write_FloatAmbientB(); 
	}

  
	 // Configure Float2 time A

    public void write_Float2timeA()
    {
        // The float2 time for A is bits 0..7 of PULSE_PERIOD_A. write_FloatLEDA and
        // write_FloatAmbientA also write this field, so whichever runs last decides its value.
        int Reg_Value = 0;

        Reg_Value = (UInt16)m_rc.I2CGetRegisterValue("PULSE_PERIOD_A");
      
        int num;
        num = (int)num_float2timeA.Value;
        Float2timeA = num;
        Reg_Value = (UInt16)m_bvc.setBitValues(Reg_Value, Float2timeA, 0, 7); 


        if (Reg_Value < MAX_VAL)
        {
		m_rc.I2CSetRegisterValue("PULSE_PERIOD_A", Reg_Value);
	}
	UpdateHighLevelView("PULSE_PERIOD_A");

    }
   
    // Configure Float2 time B

    public void write_Float2timeB()
	{
		// Same for bits 0..7 of PULSE_PERIOD_B, followed by a view refresh of that register.
		int Reg_Value = 0;

		Reg_Value = (UInt16)m_rc.I2CGetRegisterValue("PULSE_PERIOD_B");

		int num;
        num = (int)num_float2timeB.Value;
        Float2timeB = num;
       Reg_Value = (UInt16)m_bvc.setBitValues(Reg_Value, Float2timeB, 0, 7); 

                if (Reg_Value < MAX_VAL)
                {
         		m_rc.I2CSetRegisterValue("PULSE_PERIOD_B", Reg_Value);
		}
		
		UpdateHighLevelView("PULSE_PERIOD_B");   
    	}
    
    // Select TIA gain A
      private void TIAgainA()
       {
              int Reg_Value = 0;

              // The TIA gain for A is bits 0..1 of AFE_TRIM_A. Combo indexes 0..3 map directly;
              // with no selection the word is written back unchanged.
              Reg_Value = (UInt16)m_rc.I2CGetRegisterValue("AFE_TRIM_A", false);


              if (cmb_TIAgain_A.SelectedIndex == 0)
              {
                  TIA_selectedGain_A = 0;
                  Reg_Value = (UInt16)m_bvc.setBitValues(Reg_Value, TIA_selectedGain_A, 0, 1);
              }
              else if (cmb_TIAgain_A.SelectedIndex == 1)
              {
                  TIA_selectedGain_A = 1;
                  Reg_Value = (UInt16)m_bvc.setBitValues(Reg_Value, TIA_selectedGain_A, 0, 1);
              }
              else if (cmb_TIAgain_A.SelectedIndex == 2)
              {
                  TIA_selectedGain_A = 2;
                  Reg_Value = (UInt16)m_bvc.setBitValues(Reg_Value, TIA_selectedGain_A, 0, 1);
              }
              else if (cmb_TIAgain_A.SelectedIndex == 3)
              {
                  TIA_selectedGain_A = 3;
                  Reg_Value = (UInt16)m_bvc.setBitValues(Reg_Value, TIA_selectedGain_A, 0, 1);
              }

              if (Reg_Value < MAX_VAL)
              {
                  m_rc.I2CSetRegisterValue("AFE_TRIM_A", Reg_Value);
              }
      }

       // Select TIA gain B

      private void TIAgainB()
      {
          int Reg_Value = 0;

          // Same for bits 0..1 of AFE_TRIM_B, recording the choice in TIA_selectedGain_B.
          Reg_Value = (UInt16)m_rc.I2CGetRegisterValue("AFE_TRIM_B", false);


          if (cmb_TIAgain_B.SelectedIndex == 0)
          {
              TIA_selectedGain_B = 0;
              Reg_Value = (UInt16)m_bvc.setBitValues(Reg_Value, TIA_selectedGain_B, 0, 1);
          }
          else if (cmb_TIAgain_B.SelectedIndex == 1)
          {
              TIA_selectedGain_B = 1;
              Reg_Value = (UInt16)m_bvc.setBitValues(Reg_Value, TIA_selectedGain_B, 0, 1);
          }
          else if (cmb_TIAgain_B.SelectedIndex == 2)
          {
              TIA_selectedGain_B = 2;
              Reg_Value = (UInt16)m_bvc.setBitValues(Reg_Value, TIA_selectedGain_B, 0, 1);
          }
          else if (cmb_TIAgain_B.SelectedIndex == 3)
          {
              TIA_selectedGain_B = 3;
              Reg_Value = (UInt16)m_bvc.setBitValues(Reg_Value, TIA_selectedGain_B, 0, 1);
          }

              if (Reg_Value < MAX_VAL)
              {
                  m_rc.I2CSetRegisterValue("AFE_TRIM_B", Reg_Value);
              }
      }
	///Set Float LED A
	private void write_FloatLEDA()
        {
            // Computes the float LED timing for slot A from the current controls and register
            // contents, then writes PULSE_OFFSET_A, AFE_CTRL_A and PULSE_PERIOD_A in that order.
            int Reg_Value = 0;
            int M = 0;
            int floatwidth = 0;
            int N = 0;
            int S = 0;
            int r = 0;
            // 0x10 goes into bits 0..4 of AFE_CTRL_A, the fine-offset field that
            // write_AFEcontrols_A fills at other times.
            int dacdisable = 0x10;
            int float_q = 0;

            // Takes the stored widths from the controls again, so the sums below use what the form
            // currently shows.
            FloatwidthA = (int)num_floatwidthA.Value;
            AFE_WidthA = (int)numAFEwidth_A.Value;
            //Read Reset time
            Reg_Value = (UInt16)m_rc.I2CGetRegisterValue("QRESET_VCM");
            // M is the reset time, read from bits 8..12 of QRESET_VCM.
            M = (int)m_bvc.getBitValues(Reg_Value, 8, 12);
            //Read Float Width
            Reg_Value = (UInt16)m_rc.I2CGetRegisterValue("AFE_FGL_A");
            floatwidth = (int)m_bvc.getBitValues(Reg_Value, 0, 7);
            // Worked example: FloatwidthA 20 and AFE_FGL_A bits 0..7 equal to 5 give N = 26. With
            // an AFE width of 6, S = 26 - 6 - 10 = 10.
            N = FloatwidthA + floatwidth + 1;
            S = N - AFE_WidthA - 10;
            //Read and update Pluse offset
            Reg_Value = (UInt16)m_rc.I2CGetRegisterValue("PULSE_OFFSET_A");
            // r is taken from the word before N is placed in bits 0..7.
            r = (int)m_bvc.getBitValues(Reg_Value, 8, 12);
            Reg_Value = (UInt16)m_bvc.setBitValues(Reg_Value, N, 0, 7);
            if (Reg_Value < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("PULSE_OFFSET_A", Reg_Value);
            }
            //Read and set Dac disable
            Reg_Value = (UInt16)m_rc.I2CGetRegisterValue("AFE_CTRL_A");
            Reg_Value = (UInt16)m_bvc.setBitValues(Reg_Value, dacdisable, 0, 4);
            // S goes below zero when the AFE width is more than N - 10, and it is passed to
            // setBitValues as is.
            Reg_Value = (UInt16)m_bvc.setBitValues(Reg_Value, S, 5, 10);
            if (Reg_Value < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("AFE_CTRL_A", Reg_Value);
            }

            // Continuing the example, r = 3 and M = 4 give float_q = 26 + 3 - 4 = 25, which goes
            // into bits 0..7 of PULSE_PERIOD_A.
            float_q = N + r - M;
            Reg_Value = (UInt16)m_rc.I2CGetRegisterValue("PULSE_PERIOD_A");
            Reg_Value = (UInt16)m_bvc.setBitValues(Reg_Value, float_q, 0, 7);
            if (Reg_Value < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("PULSE_PERIOD_A", Reg_Value);
            }
            // Only these two registers are refreshed in the view; PULSE_PERIOD_A is not.
            UpdateHighLevelView("PULSE_OFFSET_A");
            UpdateHighLevelView("AFE_CTRL_A");
        }

        /// <summary>
        /// Same calculation as write_FloatLEDA for slot B under other names. offset_B is the reset
        /// time from QRESET_VCM_B, M_B is the new pulse offset, olsum_B is the AFE offset and N_B
        /// is bits 8..12 of PULSE_OFFSET_B.
        /// </summary>
        private void write_FloatLEDB()
	{
            int Reg_Value = 0;
            int N_B = 0;
            int floatwidth_B = 0;
            int M_B = 0;
            int olsum_B = 0;
            int offset_B = 0;
            int dacdisable_B = 0x10;
            int float_q_B = 0;

            FloatwidthB = (int)num_floatwidthB.Value;
            AFE_WidthB = (int)num_AFEwidthB.Value;
            //Read Reset time
            Reg_Value = (UInt16)m_rc.I2CGetRegisterValue("QRESET_VCM_B");
            offset_B = (int)m_bvc.getBitValues(Reg_Value, 8, 12);

            //Read Float Width
            Reg_Value = (UInt16)m_rc.I2CGetRegisterValue("AFE_FGL_B");
            floatwidth_B = (int)m_bvc.getBitValues(Reg_Value, 0, 7);
            M_B = FloatwidthB + floatwidth_B + 1;
            olsum_B = M_B - AFE_WidthB - 10;
            //Read and update Pluse offset
            Reg_Value = (UInt16)m_rc.I2CGetRegisterValue("PULSE_OFFSET_B");
            N_B = (int)m_bvc.getBitValues(Reg_Value, 8, 12);
            Reg_Value = (UInt16)m_bvc.setBitValues(Reg_Value, M_B, 0, 7);
            if (Reg_Value < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("PULSE_OFFSET_B", Reg_Value);
            }
            //Read and set Dac disable
            Reg_Value = (UInt16)m_rc.I2CGetRegisterValue("AFE_CTRL_B");
            Reg_Value = (UInt16)m_bvc.setBitValues(Reg_Value, dacdisable_B, 0, 4);
            Reg_Value = (UInt16)m_bvc.setBitValues(Reg_Value, olsum_B, 5, 10);
            if (Reg_Value < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("AFE_CTRL_B", Reg_Value);
            }

            // Same sum as float_q in the A routine: the new offset plus the pulse width bits minus
            // the reset time.
            float_q_B = M_B + N_B - offset_B;
            Reg_Value = (UInt16)m_rc.I2CGetRegisterValue("PULSE_PERIOD_B");
            Reg_Value = (UInt16)m_bvc.setBitValues(Reg_Value, float_q_B, 0, 7);
            if (Reg_Value < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("PULSE_PERIOD_B", Reg_Value);
            }
            UpdateHighLevelView("PULSE_OFFSET_B");
            UpdateHighLevelView("AFE_CTRL_B");
        }
    	//Set Float ambinet time A
    	private void write_FloatAmbientA()
    	{
		// Computes slot A's ambient float timing from the float1 time. The pulse offset is
		// Float1timeA plus the reset time minus bits 8..12 of PULSE_OFFSET_A. The AFE offset is
		// that result minus the AFE width minus 10. Bits 0..7 of PULSE_PERIOD_A are copied from
		// the float2 control.
		int Reg_Value = 0;
		int offset = 0;
		int pulof = 0;
		int olsum = 0;
		int dacdisable = 0x10;
		int float_q = 0;

		Float1timeA = (int)num_float1timeA.Value;
		AFE_WidthA = (int)numAFEwidth_A.Value;
		//Read Reset time
		Reg_Value = (UInt16)m_rc.I2CGetRegisterValue("QRESET_VCM");
		offset = (int)m_bvc.getBitValues(Reg_Value, 8, 12);
		//Read and update Pluse offset
		Reg_Value = (UInt16)m_rc.I2CGetRegisterValue("PULSE_OFFSET_A");
		pulof = (int)m_bvc.getBitValues(Reg_Value, 8, 12);
                // Example: Float1timeA 30, reset time 4 and pulof 3 put 31 in bits 0..7. With an
                // AFE width of 6, olsum = 31 - 6 - 10 = 15.
                float_q = Float1timeA + offset - pulof;
                Reg_Value = (UInt16)m_bvc.setBitValues(Reg_Value, float_q, 0, 7);
                if (Reg_Value < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue("PULSE_OFFSET_A", Reg_Value);
                }
                olsum = float_q - AFE_WidthA - 10;
                Reg_Value = (UInt16)m_rc.I2CGetRegisterValue("AFE_CTRL_A");
                Reg_Value = (UInt16)m_bvc.setBitValues(Reg_Value, dacdisable, 0, 4);
                Reg_Value = (UInt16)m_bvc.setBitValues(Reg_Value, olsum, 5, 10);
                if (Reg_Value < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue("AFE_CTRL_A", Reg_Value);
                }


                // float_q is reused here to hold the float2 time, taken straight from its control.
                float_q = (int)num_float2timeA.Value;
                Reg_Value = (UInt16)m_rc.I2CGetRegisterValue("PULSE_PERIOD_A");
                Reg_Value = (UInt16)m_bvc.setBitValues(Reg_Value, float_q, 0, 7);
                if (Reg_Value < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue("PULSE_PERIOD_A", Reg_Value);
                }
		UpdateHighLevelView("PULSE_OFFSET_A");
		UpdateHighLevelView("AFE_CTRL_A");
	}
	
	//Set Float ambinet time B
    	private void write_FloatAmbientB()
    	{
		// Mirror of write_FloatAmbientA for slot B, using QRESET_VCM_B, PULSE_OFFSET_B, AFE_CTRL_B
		// and PULSE_PERIOD_B.
		int Reg_Value = 0;
		int offset = 0;
		int pulof = 0;
		int olsum = 0;
		int dacdisable = 0x10;
		int float_q = 0;

		Float1timeB = (int)num_float1timeB.Value;
		AFE_WidthB = (int)num_AFEwidthB.Value;
		//Read Reset time
		Reg_Value = (UInt16)m_rc.I2CGetRegisterValue("QRESET_VCM_B");
		offset = (int)m_bvc.getBitValues(Reg_Value, 8, 12);
		//Read and update Pluse offset
		Reg_Value = (UInt16)m_rc.I2CGetRegisterValue("PULSE_OFFSET_B");
		pulof = (int)m_bvc.getBitValues(Reg_Value, 8, 12);
                float_q = Float1timeB + offset - pulof;
                Reg_Value = (UInt16)m_bvc.setBitValues(Reg_Value, float_q, 0, 7);
                if (Reg_Value < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue("PULSE_OFFSET_B", Reg_Value);
                }
                olsum = float_q - AFE_WidthB - 10;
                Reg_Value = (UInt16)m_rc.I2CGetRegisterValue("AFE_CTRL_B");
                Reg_Value = (UInt16)m_bvc.setBitValues(Reg_Value, dacdisable, 0, 4);
                Reg_Value = (UInt16)m_bvc.setBitValues(Reg_Value, olsum, 5, 10);
                if (Reg_Value < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue("AFE_CTRL_B", Reg_Value);
                }


                float_q = (int)num_float2timeB.Value;
                Reg_Value = (UInt16)m_rc.I2CGetRegisterValue("PULSE_PERIOD_B");
                Reg_Value = (UInt16)m_bvc.setBitValues(Reg_Value, float_q, 0, 7);
                if (Reg_Value < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue("PULSE_PERIOD_B", Reg_Value);
                }
		UpdateHighLevelView("PULSE_OFFSET_B");
		UpdateHighLevelView("AFE_CTRL_B");
	}

	//Calculate Float time1A

    	private void set_Float1TimeA()
    	{
		// Inverse of write_FloatAmbientA: recovers the float1 time from the registers as pulse
		// offset bits 0..7 minus the reset time plus bits 8..12, then shows it in num_float1timeA.
		int Reg_Value = 0;
		int offset = 0;
		int pulof = 0;
		int pw = 0;
		int p = 0;

		//Read Reset time
		Reg_Value = (UInt16)m_rc.I2CGetRegisterValue("QRESET_VCM");
		offset = (int)m_bvc.getBitValues(Reg_Value, 8, 12);
		//Read and update Pluse offset
		Reg_Value = (UInt16)m_rc.I2CGetRegisterValue("PULSE_OFFSET_A");
		pw = (int)m_bvc.getBitValues(Reg_Value, 0, 7);
		pulof = (int)m_bvc.getBitValues(Reg_Value, 8, 12);
                // With the earlier example, pw 31, offset 4 and pulof 3 give p = 30, the float1
                // time that produced 31.
                p = pw - offset + pulof;

                // Setting NumericUpDown.Value outside its Minimum..Maximum throws; the catch then
                // shows 0 instead and stores that.
                try
                {
                    num_float1timeA.Value = p;
                    Float1timeA = (int)num_float1timeA.Value;
                }
                catch
                {
                    num_float1timeA.Value = 0;
                    Float1timeA = (int)num_float1timeA.Value;
                }
	}
	//Calculate Float time1B

    private void set_Float1TimeB()
    {
        // Same inverse for slot B, feeding num_float1timeB from QRESET_VCM_B and PULSE_OFFSET_B.
        int Reg_Value = 0;
        int offset = 0;
        int pulof = 0;
        int pw = 0;
        int p = 0;

        //Read Reset time
        Reg_Value = (UInt16)m_rc.I2CGetRegisterValue("QRESET_VCM_B");
        offset = (int)m_bvc.getBitValues(Reg_Value, 8, 12);
        //Read and update Pluse offset
        Reg_Value = (UInt16)m_rc.I2CGetRegisterValue("PULSE_OFFSET_B");
        pw = (int)m_bvc.getBitValues(Reg_Value, 0, 7);
        pulof = (int)m_bvc.getBitValues(Reg_Value, 8, 12);
        p = pw - offset + pulof;

                // A result outside the control's range falls back to 0, as for slot A.
                try
                {
                    num_float1timeB.Value = p;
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
