/*
 * Refreshes the high-level gesture form's controls after the register named by regName changes.
 * UpdateHighLevelView finds that register's row in the dgRegisters grid and reads its value
 * column, as hex when the text contains "0x" and as decimal otherwise. It pulls bit fields out
 * with m_bvc.getBitValues and pushes them into combo boxes, numeric inputs and the matching form
 * fields. A few cases also need the CALIBRATE row, or reread the device through m_rc. Branches
 * that find their row and return skip the last step; every other path, including unknown names,
 * ends by reading the three LED current fields from the device and recomputing the displayed LED
 * currents.
 */
namespace Analog.Views
{
	using System;
	using System.Windows.Forms;

	public partial class HighLevel_Gesture : MetroFramework.Forms.MetroForm
	{
		/// <summary>
		/// The branch is chosen by exact string equality with regName, but grid rows are matched by
		/// substring, so any row name containing the key matches and the first such row wins. Every
		/// scanned row must have both its name and value cells set, since both are read through
		/// ToString.
		/// </summary>
		public void UpdateHighLevelView(string regName)
		{
			// Scratch holders for raw register words and extracted fields. Some are reused under
			// unrelated names: pulseOffsetA holds the AFE_CTRL_A word and pulsePeriodA the
			// AFE_TRIM_A word.
			int tia_val = 0;
			int sampVal = 0;
			int sampFreq = 0;

			int opModeVal = 0;
			int opModeCheck_tia = 0;
			int opModeCheck_calibrate = 0;
			bool check_opmode = false;
			bool check_calibrate = false;

			int calibrateVal = 0;
			int temperatureGainVal = 0;

			int intAvgModeVal = 0;
			int Grestiming_val = 0;

			int pulseOffsetA = 0;
			int pulseOffsetB = 0;

			int peakLocVal = 0;
			int led_select = 0;

			int pulsePeriodA = 0;
			int pulsePeriodB = 0;

			int shiftVal = 0;

			// Both names lead to the same work because the branch needs both registers: it scans
			// for rows containing OP_MODE_CFG and CALIBRATE and records each with a flag.
			if (regName == "OP_MODE_CFG" || regName == "CALIBRATE")
			{
				opModeVal = 0;
				opModeCheck_calibrate = 0;
				check_opmode = false;
				check_calibrate = false;

				// The early break only fires inside the CALIBRATE match, so it stops the scan only
				// once OP_MODE_CFG has already been seen. If CALIBRATE comes first, scanning
				// continues, and any later row containing either name replaces the recorded value.
				for (int i = 0; i < dgRegisters.RowCount; i++)
				{
					if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains("OP_MODE_CFG"))
					{
						// Convert.ToInt32 with base 16 accepts a leading "0x", so prefixed text
						// parses directly. Text without the prefix is read as decimal, so a hex
						// value written without it, such as "1A", throws FormatException.
						if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
						{
							opModeVal = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
						}
						else
						{
							opModeVal = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString());
						}
						check_opmode = true;
					}

					if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains("CALIBRATE"))
					{
						if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
						{
							opModeCheck_calibrate = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
						}
						else
						{
							opModeCheck_calibrate = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString());
						}
						check_calibrate = true;

						if (check_opmode == true && check_calibrate == true)
						{
							break;
						}
					}
				}

				// The grid rows only gate the update: once both are found, the values are reread
				// from the device through m_rc and cut to 16 bits by the ushort cast, replacing
				// what the grid held.
				if (check_opmode == true && check_calibrate == true)
				{
					opModeVal = (ushort)m_rc.I2CGetRegisterValue("OP_MODE_CFG", false);
					opModeCheck_calibrate = (ushort)m_rc.I2CGetRegisterValue("CALIBRATE", false);

					opModeCheck_tia = (int)m_bvc.getBitValues(opModeVal, 0, 11);
					temperatureGainVal = (int)m_bvc.getBitValues(opModeCheck_calibrate, 12, 12);
					calibrateVal = (int)m_bvc.getBitValues(opModeCheck_calibrate, 13, 13);

					// UpdateDeviceRegisters runs only when both rows were found. With or without
					// it, this branch falls through to the LED current refresh at the end.
					UpdateDeviceRegisters();
				}
			}
			else if (regName == "SAMPLING_FREQ")
			{
				// Only the first row containing SAMPLING_FREQ is used. If no row matches, the loop
				// ends and the method goes on to the LED refresh.
				for (int i = 0; i < dgRegisters.RowCount; i++)
				{
					if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
					{
						if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
						{
							sampVal = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
						}
						else
						{
							sampVal = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString());
						}

						try
						{
							// This is integer arithmetic: a register value of 8 gives 32000 / 32 =
							// 1000, and 3 gives 32000 / 12 = 2666 with the remainder dropped. A
							// value of 0 raises DivideByZeroException, which the catch turns into
							// a displayed and stored frequency of 0.
							sampFreq = 32000 / (sampVal * 4);
							num_sampfrequency.Text = sampFreq.ToString();
							Samp_Frequency = sampFreq;
						}
						catch (Exception ex)
						{
							num_sampfrequency.Text = "0";
							Samp_Frequency = 0;
							Console.WriteLine("ex " + ex);
						}

						// UpdateSamplingFrequency runs on both the success path and the zero path.
						// The return then leaves before the LED current refresh at the end of the
						// method.
						UpdateSamplingFrequency();

						return;
					}
				}
			}
			else if (regName == "INT_AVG_MODE")
			{
				intAvgModeVal = 0;
				for (int i = 0; i < dgRegisters.RowCount; i++)
				{
					if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
					{
						if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
						{
							Grestiming_val = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
						}
						else
						{
							Grestiming_val = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString());
						}

						// The 3-bit field gives 0–7, and values past the end of decimationRate are
						// clamped to its last entry; with five entries, a field of 6 selects index
						// 4. SelectedIndex is set after SelectedItem, so the index decides the
						// final selection.
						intAvgModeVal = (int)m_bvc.getBitValues(Grestiming_val, 4, 6);
						if (intAvgModeVal >= decimationRate.Length)
						{
							cmb_decrate.SelectedItem = decimationRate[decimationRate.Length - 1];
							cmb_decrate.SelectedIndex = decimationRate.Length - 1;
						}
						else
						{
							cmb_decrate.SelectedItem = decimationRate[intAvgModeVal];
							cmb_decrate.SelectedIndex = intAvgModeVal;
						}
						// dec_rate stores the raw field value, not the clamped index, so it can
						// exceed decimationRate.Length - 1.
						dec_rate = intAvgModeVal;

						UpdateSamplingFrequency();

						return;
					}
				}
			}
			else if (regName == "PULSE_OFFSET_A")
			{
				for (int i = 0; i < dgRegisters.RowCount; i++)
				{
					if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
					{
						if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
						{
							pulseOffsetA = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
						}
						else
						{
							pulseOffsetA = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString());
						}

						// The low byte (bits 0–7) is the offset and bits 8–12 are the width. For a
						// word of 0x0A14, the offset is 0x14 = 20 and the width is 0x0A = 10.
						Pulse_OffsetA = (int)m_bvc.getBitValues(pulseOffsetA, 0, 7);
						Pulse_WidthA = (int)m_bvc.getBitValues(pulseOffsetA, 8, 12);

						// NumericUpDown.Value throws ArgumentOutOfRangeException outside the
						// control's Minimum–Maximum, so these controls must accept 0–255 and 0–31.
						num_pulseOffsetA.Value = Pulse_OffsetA;
						numpulsewidth_A.Value = Pulse_WidthA;
						return;
					}
				}
			}
			else if (regName == "PULSE_OFFSET_B")
			{
				for (int i = 0; i < dgRegisters.RowCount; i++)
				{
					if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
					{
						if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
						{
							pulseOffsetB = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
						}
						else
						{
							pulseOffsetB = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString());
						}

						// Same layout as PULSE_OFFSET_A, written to the B-side fields and
						// controls.
						Pulse_OffsetB = (int)m_bvc.getBitValues(pulseOffsetB, 0, 7);
						Pulse_WidthB = (int)m_bvc.getBitValues(pulseOffsetB, 8, 12);

						num_pulseOffsetB.Value = Pulse_OffsetB;
						num_PulsewidthB.Value = Pulse_WidthB;
						return;
					}
				}
			}
			else if (regName == "AFE_CTRL_A")
			{
				for (int i = 0; i < dgRegisters.RowCount; i++)
				{
					if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
					{
						if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
						{
							pulseOffsetA = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
						}
						else
						{
							pulseOffsetA = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString());
						}

						// Bits 0–4 are multiplied by 31.25, so a fine field of 3 shows 93.75 and
						// the largest, 31, shows 968.75. Bits 5–10 give the offset and bits 11–15
						// the width. The double product is converted to decimal for the numeric
						// control.
						AFE_FineOffsetA = (decimal)((int)m_bvc.getBitValues(pulseOffsetA, 0, 4) * 31.25);
						AFE_OffsetA = (int)m_bvc.getBitValues(pulseOffsetA, 5, 10);
						AFE_WidthA = (int)m_bvc.getBitValues(pulseOffsetA, 11, 15);

						num_AFEfineOffsetA.Value = AFE_FineOffsetA;
						num_AFEoffsetA.Value = AFE_OffsetA;
						numAFEwidth_A.Value = AFE_WidthA;
						return;
					}
				}
			}
			else if (regName == "AFE_CTRL_B")
			{
				for (int i = 0; i < dgRegisters.RowCount; i++)
				{
					if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
					{
						if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
						{
							pulseOffsetB = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
						}
						else
						{
							pulseOffsetB = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString());
						}

						// B-side copy of the AFE_CTRL_A decoding.
						AFE_FineOffsetB = (decimal)((int)m_bvc.getBitValues(pulseOffsetB, 0, 4) * 31.25);
						AFE_OffsetB = (int)m_bvc.getBitValues(pulseOffsetB, 5, 10);
						AFE_WidthB = (int)m_bvc.getBitValues(pulseOffsetB, 11, 15);

						num_AFEfineOffsetB.Value = AFE_FineOffsetB;
						num_AFEoffsetB.Value = AFE_OffsetB;
						num_AFEwidthB.Value = AFE_WidthB;
						return;
					}
				}
			}
			else if (regName == "PD_SELECT")
			{
				for (int i = 0; i < dgRegisters.RowCount; i++)
				{
					if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
					{
						if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
						{
							peakLocVal = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
						}
						else
						{
							peakLocVal = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString());
						}

						// Bits 0–1 select the LED for side A and bits 2–3 for side B. Each combo
						// index is set equal to its 2-bit field value.
						led_select = (int)m_bvc.getBitValues(peakLocVal, 0, 1);

						// This is an exact match on "Normal": in any other operating mode, the
						// PD_SELECT bits are ignored for that side. The float modes take their LED
						// selection from the AFE_FGL branches below.
						if (operating_modeA == "Normal")
						{
							if (led_select == 0)
							{
								cmb_LedSelect_A.SelectedIndex = 0;
							}
							else if (led_select == 1)
							{
								cmb_LedSelect_A.SelectedIndex = 1;
							}
							else if (led_select == 2)
							{
								cmb_LedSelect_A.SelectedIndex = 2;
							}
							else if (led_select == 3)
							{
								cmb_LedSelect_A.SelectedIndex = 3;
							}
							// The stored field copies the combo's index, so a field outside 0–3
							// leaves the previous selection in both.
							Led_selectA = cmb_LedSelect_A.SelectedIndex;
						}
						led_select = (int)m_bvc.getBitValues(peakLocVal, 2, 3);

						if (operating_modeB == "Normal")
						{
							if (led_select == 0)
							{
								cmb_LedSelect_B.SelectedIndex = 0;
							}
							else if (led_select == 1)
							{
								cmb_LedSelect_B.SelectedIndex = 1;
							}
							else if (led_select == 2)
							{
								cmb_LedSelect_B.SelectedIndex = 2;
							}
							else if (led_select == 3)
							{
								cmb_LedSelect_B.SelectedIndex = 3;
							}
							Led_selectB = cmb_LedSelect_B.SelectedIndex;
						}
						return;
					}
				}
			}
			else if (regName == "PULSE_PERIOD_A")
			{
				for (int i = 0; i < dgRegisters.RowCount; i++)
				{
					if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
					{
						if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
						{
							pulsePeriodA = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
						}
						else
						{
							pulsePeriodA = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString());
						}

						// Bits 8–15 hold the pulse period and bits 0–7 the Float2timeA value. A
						// word of 0x1A05 gives a period of 26 and a Float2timeA of 5.
						Pulse_PeriodA = (int)m_bvc.getBitValues(pulsePeriodA, 8, 15);
						Float2timeA = (int)m_bvc.getBitValues(pulsePeriodA, 0, 7);

						num_pulseA.Value = Pulse_PeriodA;
						num_float2timeA.Value = Float2timeA;
						return;
					}
				}
			}
			else if (regName == "PULSE_PERIOD_B")
			{
				for (int i = 0; i < dgRegisters.RowCount; i++)
				{
					if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
					{
						if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
						{
							pulsePeriodB = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
						}
						else
						{
							pulsePeriodB = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString());
						}

						// Same split as PULSE_PERIOD_A, for side B.
						Pulse_PeriodB = (int)m_bvc.getBitValues(pulsePeriodB, 8, 15);
						Float2timeB = (int)m_bvc.getBitValues(pulsePeriodB, 0, 7);

						num_pulseB.Value = Pulse_PeriodB;
						num_float2timeB.Value = Float2timeB;
						return;
					}
				}
			}
			else if (regName == "AFE_TRIM_A")
			{
				for (int i = 0; i < dgRegisters.RowCount; i++)
				{
					if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
					{
						if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
						{
							pulsePeriodA = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
						}
						else
						{
							pulsePeriodA = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString());
						}

						// Only bits 0–1 of AFE_TRIM_A drive the TIA gain combo, whose index equals
						// the field. TIA_selectedGain_A then copies that index, so it keeps the
						// old one for any field outside 0–3.
						shiftVal = (int)m_bvc.getBitValues(pulsePeriodA, 0, 1);

						if (shiftVal == 0)
						{
							cmb_TIAgain_A.SelectedIndex = 0;
						}
						else if (shiftVal == 1)
						{
							cmb_TIAgain_A.SelectedIndex = 1;
						}
						else if (shiftVal == 2)
						{
							cmb_TIAgain_A.SelectedIndex = 2;
						}
						else if (shiftVal == 3)
						{
							cmb_TIAgain_A.SelectedIndex = 3;
						}
						TIA_selectedGain_A = cmb_TIAgain_A.SelectedIndex;
						return;
					}
				}
			}
			else if (regName == "AFE_TRIM_B")
			{
				for (int i = 0; i < dgRegisters.RowCount; i++)
				{
					if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
					{
						if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
						{
							pulsePeriodB = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
						}
						else
						{
							pulsePeriodB = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString());
						}

						// Side B uses the same 2-bit decoding into cmb_TIAgain_B and
						// TIA_selectedGain_B.
						shiftVal = (int)m_bvc.getBitValues(pulsePeriodB, 0, 1);

						if (shiftVal == 0)
						{
							cmb_TIAgain_B.SelectedIndex = 0;
						}
						else if (shiftVal == 1)
						{
							cmb_TIAgain_B.SelectedIndex = 1;
						}
						else if (shiftVal == 2)
						{
							cmb_TIAgain_B.SelectedIndex = 2;
						}
						else if (shiftVal == 3)
						{
							cmb_TIAgain_B.SelectedIndex = 3;
						}
						TIA_selectedGain_B = cmb_TIAgain_B.SelectedIndex;
						return;
					}
				}
			}
			else if (regName == "LED1_DRV")
			{
				for (int i = 0; i < dgRegisters.RowCount; i++)
				{
					if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
					{
						if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
						{
							tia_val = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
						}
						else
						{
							tia_val = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString());
						}

						// Bit 13 picks one of the two scale-factor entries, and bits 0–3 index
						// LEDCurrentValues_1. An array shorter than 16 entries throws
						// IndexOutOfRangeException for high coarse values.
						int cntrl = (int)m_bvc.getBitValues(tia_val, 13, 13);
						int coarse = (int)m_bvc.getBitValues(tia_val, 0, 3);

						if (cntrl == 1)
						{
							cmb_ledscalefactor1.SelectedIndex = 1;
						}
						else if (cntrl == 0)
						{
							cmb_ledscalefactor1.SelectedIndex = 0;
						}

						cmb_ledcoarse1.SelectedItem = LEDCurrentValues_1[coarse];
						cmb_ledcoarse1.SelectedIndex = coarse;

						LedPercent1_index = cmb_ledscalefactor1.SelectedIndex;
						Ledcurrent1_index = coarse;
						// This uses break rather than return, so after the combos are set the
						// method goes on to the LED current refresh, which shows the coarse and
						// scale values read from the device.
						break;
					}
				}
			}
			else if (regName == "LED2_DRV")
			{
				for (int i = 0; i < dgRegisters.RowCount; i++)
				{
					if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
					{
						if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
						{
							tia_val = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
						}
						else
						{
							tia_val = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString());
						}

						// Same decoding as LED1_DRV, into the LED 2 controls and
						// LEDCurrentValues_2.
						int cntrl = (int)m_bvc.getBitValues(tia_val, 13, 13);
						int coarse = (int)m_bvc.getBitValues(tia_val, 0, 3);

						if (cntrl == 1)
						{
							cmb_ledscalefactor2.SelectedIndex = 1;
						}
						else if (cntrl == 0)
						{
							cmb_ledscalefactor2.SelectedIndex = 0;
						}

						cmb_ledcoarse2.SelectedItem = LEDCurrentValues_2[coarse];
						cmb_ledcoarse2.SelectedIndex = coarse;

						LedPercent2_index = cmb_ledscalefactor2.SelectedIndex;
						Ledcurrent2_index = coarse;
						break;
					}
				}
			}
			else if (regName == "LED3_DRV")
			{
				for (int i = 0; i < dgRegisters.RowCount; i++)
				{
					if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
					{
						if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
						{
							tia_val = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
						}
						else
						{
							tia_val = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString());
						}

						// Same decoding as LED1_DRV, into the LED 3 controls and
						// LEDCurrentValues_3.
						int cntrl = (int)m_bvc.getBitValues(tia_val, 13, 13);
						int coarse = (int)m_bvc.getBitValues(tia_val, 0, 3);

						if (cntrl == 1)
						{
							cmb_ledscalefactor3.SelectedIndex = 1;
						}
						else if (cntrl == 0)
						{
							cmb_ledscalefactor3.SelectedIndex = 0;
						}

						cmb_ledcoarse3.SelectedItem = LEDCurrentValues_3[coarse];
						cmb_ledcoarse3.SelectedIndex = coarse;

						LedPercent3_index = cmb_ledscalefactor3.SelectedIndex;
						Ledcurrent3_index = coarse;
						break;
					}
				}
			}
			else if (regName == "LED_DISABLE")
			{
				for (int i = 0; i < dgRegisters.RowCount; i++)
				{
					if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
					{
						if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
						{
							tia_val = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
						}
						else
						{
							tia_val = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString());
						}

						// Bit 8 drives the side A status combo and bit 9 the side B one, each
						// index equal to its bit.
						int ledStatusA = (int)m_bvc.getBitValues(tia_val, 8, 8);
						if (ledStatusA == 0)
						{
							cmb_ledstatus_A.SelectedIndex = 0;
						}
						else if (ledStatusA == 1)
						{
							cmb_ledstatus_A.SelectedIndex = 1;
						}

						int ledStatusB = (int)m_bvc.getBitValues(tia_val, 9, 9);

						if (ledStatusB == 0)
						{
							cmb_ledstatus_B.SelectedIndex = 0;
						}
						else if (ledStatusB == 1)
						{
							cmb_ledstatus_B.SelectedIndex = 1;
						}

						Led_statusA = cmb_ledstatus_A.SelectedIndex;
						Led_statusB = cmb_ledstatus_B.SelectedIndex;
						// This also falls through to the LED current refresh.
						break;
					}
				}
			}
			else if (regName == "AFE_FGL_A")
			{
				// Here the shared check_opmode flag, still false on entry, marks that the
				// AFE_FGL_A row was found. The break rule is the same as in the OP_MODE_CFG scan,
				// so row order decides whether scanning stops early.
				int FGLA = 0;
				for (int i = 0; i < dgRegisters.RowCount; i++)
				{
					if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains("AFE_FGL_A"))
					{
						if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
						{
							FGLA = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
						}
						else
						{
							FGLA = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString());
						}

						check_opmode = true;
					}

					if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains("CALIBRATE"))
					{
						if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
						{
							opModeCheck_calibrate = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
						}
						else
						{
							opModeCheck_calibrate = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString());
						}

						check_calibrate = true;

						if (check_opmode == true && check_calibrate == true)
						{
							break;
						}
					}
				}

				if (check_opmode == true && check_calibrate == true)
				{
					// Bits 8–12 give the float width and bits 14–15 the float LED selection. Bit
					// 12 of CALIBRATE gates the width: only when it is 0 is the width control
					// enabled and set; when it is 1 the control is left as it was.
					FloatwidthA = (int)m_bvc.getBitValues(FGLA, 8, 12);
					int floatA = (int)m_bvc.getBitValues(FGLA, 14, 15);
					calibrateVal = (int)m_bvc.getBitValues(opModeCheck_calibrate, 12, 12);
					if (calibrateVal == 0)
					{
						num_floatwidthA.Enabled = true;
						num_floatwidthA.Value = FloatwidthA;
					}

					// Contains("Float") matches any operating mode name with that substring. The
					// 2-bit field becomes the LED combo index directly.
					if (operating_modeA.Contains("Float"))
					{
						cmb_LedSelect_A.SelectedIndex = floatA;
						Led_selectA = cmb_LedSelect_A.SelectedIndex;
					}
				}
			}
			else if (regName == "AFE_FGL_B")
			{
				int FGLB = 0;
				for (int i = 0; i < dgRegisters.RowCount; i++)
				{
					if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains("AFE_FGL_B"))
					{
						if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
						{
							FGLB = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
						}
						else
						{
							FGLB = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString());
						}

						check_opmode = true;
					}

					if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains("CALIBRATE"))
					{
						if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
						{
							opModeCheck_calibrate = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
						}
						else
						{
							opModeCheck_calibrate = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString());
						}

						check_calibrate = true;

						if (check_opmode == true && check_calibrate == true)
						{
							break;
						}
					}
				}

				if (check_opmode == true && check_calibrate == true)
				{
					FloatwidthB = (int)m_bvc.getBitValues(FGLB, 8, 12);
					int floatB = (int)m_bvc.getBitValues(FGLB, 14, 15);
					// Side B tests bit 13 of CALIBRATE instead of bit 12, and otherwise mirrors
					// the AFE_FGL_A handling.
					calibrateVal = (int)m_bvc.getBitValues(opModeCheck_calibrate, 13, 13);
					if (calibrateVal == 0)
					{
						num_floatwidthB.Enabled = true;
						num_floatwidthB.Value = FloatwidthB;
					}

					if (operating_modeB.Contains("Float"))
					{
						cmb_LedSelect_B.SelectedIndex = floatB;
						Led_selectB = cmb_LedSelect_B.SelectedIndex;
					}
				}
			}

			// This is reached by every path that does not return above, including names no branch
			// handles and branches whose row is missing from the grid. Values here come from the
			// device through m_rc, not from the grid.
			int Led1_current = m_rc.I2CGetRegisterFieldValue("LED1_DRV", "ILED1_COARSE", false);
			int TIA_GAIN_CAP_LED1_value = m_rc.I2CGetRegisterFieldValue("LED_TRIM", "ILED1_FINE", false);
			int LED1_scale = m_rc.I2CGetRegisterFieldValue("LED1_DRV", "ILED1_SCALE", false);

			// The displayed current is (50.3 + 19.8 × coarse) × (0.74 + 0.022 × fine) × scale
			// factor. With coarse 2, fine 10 and a scale field of 1, that is 89.9 × 0.96 × 1.0 =
			// 86.304, shown as "86.30".
			float Led1_valFirst = 50.3f + 19.8f * (Led1_current);
			float Led1_Specialvalue = 0.74f + 0.022f * (TIA_GAIN_CAP_LED1_value);
			float finalScaleValue1 = 0;

			// A scale field of 0 gives a factor of 0.1 when chipid is 2326 or more, and 0.4 below
			// that. A field of 1 gives 1.0 either way.
			if (m_driverclass.chipid >= 2326)
			{
				finalScaleValue1 = 0.1f + 0.9f * (LED1_scale);
			}
			else
			{
				finalScaleValue1 = 0.4f + 0.6f * (LED1_scale);
			}

			// TrackBar.Value throws ArgumentOutOfRangeException outside the bar's Minimum–Maximum,
			// so trb_led1 must accept every ILED1_FINE value. Track_Led1 keeps the same fine
			// value.
			trb_led1.Value = TIA_GAIN_CAP_LED1_value;
			tb_final_led1.Text = (Led1_valFirst * Led1_Specialvalue * finalScaleValue1).ToString("F2");
			Track_Led1 = TIA_GAIN_CAP_LED1_value;

			// LED 2 repeats the LED 1 computation with its own fields; its fine value also comes
			// from LED_TRIM.
			int Led2_current = m_rc.I2CGetRegisterFieldValue("LED2_DRV", "ILED2_COARSE", false);
			int TIA_GAIN_CAP_LED2_value = m_rc.I2CGetRegisterFieldValue("LED_TRIM", "ILED2_FINE", false);
			int LED2_scale = m_rc.I2CGetRegisterFieldValue("LED2_DRV", "ILED2_SCALE", false);

			float Led2_valFirst = 50.3f + 19.8f * (Led2_current);
			float Led2_Specialvalue = 0.74f + 0.022f * (TIA_GAIN_CAP_LED2_value);
			float finalScaleValue2 = 0;

			if (m_driverclass.chipid >= 2326)
			{
				finalScaleValue2 = 0.1f + 0.9f * (LED2_scale);
			}
			else
			{
				finalScaleValue2 = 0.4f + 0.6f * (LED2_scale);
			}

			trb_led2.Value = TIA_GAIN_CAP_LED2_value;
			tb_final_led2.Text = (Led2_valFirst * Led2_Specialvalue * finalScaleValue2).ToString("F2");
			Track_Led2 = TIA_GAIN_CAP_LED2_value;

			// LED 3 repeats the same computation, with ILED3_FINE taken from LED_TRIM.
			int Led3_current = m_rc.I2CGetRegisterFieldValue("LED3_DRV", "ILED3_COARSE", false);
			int TIA_GAIN_CAP_LED3_value = m_rc.I2CGetRegisterFieldValue("LED_TRIM", "ILED3_FINE", false);
			int LED3_scale = m_rc.I2CGetRegisterFieldValue("LED3_DRV", "ILED3_SCALE", false);

			float Led3_valFirst = 50.3f + 19.8f * (Led3_current);
			float Led3_Specialvalue = 0.74f + 0.022f * (TIA_GAIN_CAP_LED3_value);
			float finalScaleValue3 = 0;

			if (m_driverclass.chipid >= 2326)
			{
				finalScaleValue3 = 0.1f + 0.9f * (LED3_scale);
			}
			else
			{
				finalScaleValue3 = 0.4f + 0.6f * (LED3_scale);
			}

			trb_led3.Value = TIA_GAIN_CAP_LED3_value;
			tb_final_led3.Text = (Led3_valFirst * Led3_Specialvalue * finalScaleValue3).ToString("F2");
			Track_Led3 = TIA_GAIN_CAP_LED3_value;
		}
	}
}
