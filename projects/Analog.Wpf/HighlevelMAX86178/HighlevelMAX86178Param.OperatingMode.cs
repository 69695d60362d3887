/*
 * Refreshes the per-slot view models of a twelve-slot register map from cached register values,
 * and sends stream commands to the device. set_OpmodeCoolidge and updateOpmodeCoolidge follow the
 * same steps. They join the two time-slot frequency registers, pick an oscillator rate from system
 * control bits and compute SAMPLING_FREQ. Then they walk slots A to L, decode bit fields of each
 * slot's registers and hand them to per-field update helpers. op_Mode_disp and Opmode_Text_Changes
 * turn a mode string into labels, visibility and enabled flags on one entry of
 * lst_highlevelParams. HandlePlay_OnChipViewApplied sends a UART command and can resend slot
 * output formats.
 */
using Analog.DataClass;
using Analog.Generic;
using Analog.NetworkTransferClass;
using MVVM_Framework;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace HighlevelMAX86178
{
	public partial class HighlevelMAX86178Param : BaseViewModel, INotifyPropertyChanged
	{
		/*
        This method sets each enabled slot's state when initially connected.
        It reads the decimation, pulse offset, width and offset values of all slots and the time slot FREQ to calculate
        the sampling frequency, calls the OPMode determination and op_Mode_disp functions for label update,
        and updates the controls for LED current, number of points, number of pulses and tia gain.
        */
		public void set_OpmodeCoolidge()
		{
			// Any exception that escapes a slot step ends the whole refresh. Later slots keep
			// their previous GUI values, GetSubSampleStatus is not reached, and only a console
			// message remains.
			try
			{
				int i = 0, Num_of_pulse = 0, Num_of_points = 0, AFE_width = 0, Integoffset = 0, Integoffset_UI = 0,
					   TS_Freq = 0, TS_Freqh = 0, decimate = 0, tia_gain = 0, ambient_current1 = 0, ch1_Intensity = 0, sw1 = 0, sw2 = 0,
					   NumberOfPulses = 0, Pulse_width = 0, Pulse_Hoffset = 0, Pulse_Loffset = 0, ts_ctrl = 0,
					   data_format = 0, mask_SLOTNIB = 0;
				int data2 = 0;
				int lit1 = 0;
				int signal1 = 0;
				int signal_SIGN = 0;
				int revert_on_adc_overflow = 0;
				int LFOSR_BIT = 0, LFOSC_BIT = 0, LFOSEN_BIT = 0;
				int led1_current = 0, led1_select = 0, led2_current = 0, led2_select = 0, led3_current = 0, led3_select = 0, led4_current = 0, led4_select = 0;
				string str = "None";
				char slotName = 'A';


				// Slot A's decimation is read before the loop as a starting value; op_Mode_disp
				// is given each slot's own decimation, read at that call.
				decimate = m_rc.m_regBindingList.GetValueInt32("DECIMATE_A");
				// The decimation field sits in bits 4 to 10. The GUI is given the field plus one,
				// as the Decimation_update call in the loop shows.
				decimate = m_bvc.getBitValues(decimate, 4, 10);
				TS_Freq = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_TS_FREQ);
				TS_Freqh = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_TS_FREQH);
				// The period count puts the high register's value above the low register's lower
				// 16 bits. For example, high 0x0001 and low 0x0000 give 65536.
				TSFREQ = ((TS_Freqh << 16) | (TS_Freq & 0xFFFF)); //(byte1 << bit) | byte0
				LFOS = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_SYS_CTL);
				LFOSR_BIT = m_bvc.getBitValues(LFOS, 2, 2);
				LFOSC_BIT = m_bvc.getBitValues(LFOS, 1, 1);
				LFOSEN_BIT = m_bvc.getBitValues(LFOS, 0, 0);
				// Bit 2 = 0 gives 32000 whatever bit 0 holds. Bit 2 = 1 with bit 1 = 1 gives
				// 1000000. Bit 2 = 1 with bit 1 = 0 matches no branch, so LOWFREQ_OSC keeps its
				// earlier value.
				if (LFOSR_BIT == 0 && LFOSEN_BIT == 1)
					LOWFREQ_OSC = 32000;
				else if (LFOSR_BIT == 1 && LFOSC_BIT == 1)
					LOWFREQ_OSC = 1000000;
				else if (LFOSR_BIT == 0 && LFOSEN_BIT == 0)
					LOWFREQ_OSC = 32000;

				try
				{
					// A zero or negative period would divide by zero or give a negative rate, so
					// the rate is forced to 1 and the user is warned instead.
					if (TSFREQ <= 0)
					{
						SAMPLING_FREQ = 1;
						string strMessage = "Invalid Sample rate observed. Please enter valid value";
						DisplayMessage(strMessage, null, 3);
					}
					else
					{
						// The rate is oscillator ticks over ticks per sample, and the cast
						// truncates it. 32000 / 800 gives 40, and 32000 / 3000 = 10.67 becomes 10.
						SAMPLING_FREQ = (int)(LOWFREQ_OSC / (double)TSFREQ);
					}
				}
				catch (Exception e) { Console.WriteLine(e.Message); }
				// i runs 1 to 12 while slotName runs 'A' to 'L', so each per-slot register name is
				// the base name plus the slot letter. The two must advance together.
				for (i = 1; i <= 12; i++)
				{
					str = Slot_Opmode_determination(slotName);

					// op_Mode_disp takes the 1-based slot number and the raw decimation field, not
					// the field plus one.
					op_Mode_disp(i, str, m_bvc.getBitValues(m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_DECIMATE_X + slotName), 4, 10));
					// Each block below runs only when that slot register appears in regControlList
					// or bitMapControlList. A register in neither list leaves that slot's control
					// as it was.
					if (regControlList.Contains(ADPDCL_REG_DECIMATE_X + slotName) || bitMapControlList.Contains(ADPDCL_REG_DECIMATE_X + slotName))
					{
						decimate = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_DECIMATE_X + slotName);
						decimate = m_bvc.getBitValues(decimate, 4, 10);
						// Helpers given i take the 1-based slot, while those given i - 1 further
						// down take a 0-based index. A field of 3 is shown as 4.
						Decimation_update(i, decimate + 1);
					}
					if (regControlList.Contains(ADPDCL_REG_COUNTS_X + slotName) || bitMapControlList.Contains(ADPDCL_REG_COUNTS_X + slotName))
					{
						Num_of_pulse = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_COUNTS_X + slotName);
						// The low byte is the pulse count and the next byte the number of points.
						// For example, 0x0302 gives 2 pulses and 3 points.
						NumberOfPulses = m_bvc.getBitValues(Num_of_pulse, 0, 7);
						Num_of_points = m_bvc.getBitValues(Num_of_pulse, 8, 15);
						num_pulses_update(i, NumberOfPulses);
						numberof_points_update(i - 1, Num_of_points);
					}
					if (regControlList.Contains(ADPDCL_REG_DATA_FORMAT_X + slotName) || bitMapControlList.Contains(ADPDCL_REG_DATA_FORMAT_X + slotName))
					{
						data_format = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_DATA_FORMAT_X + slotName);
						// Bits 8 to 10 go to the dark value and bits 0 to 2 to the signal value.
						signal_SIGN = m_bvc.getBitValues(data_format, 8, 10);
						signal1 = m_bvc.getBitValues(data_format, 0, 2);
						signal_value_update(i, signal1);
						dark_value_update(i, signal_SIGN);
					}
					if (regControlList.Contains(ADPDCL_REG_DATA2_X + slotName) || bitMapControlList.Contains(ADPDCL_REG_DATA2_X + slotName))
					{
						data2 = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_DATA2_X + slotName);
						lit1 = m_bvc.getBitValues(data2, 0, 2);
						lit_value_update(i, lit1);
					}
					if (regControlList.Contains(ADPDCL_REG_INTEG_SETUP_X + slotName) || bitMapControlList.Contains(ADPDCL_REG_INTEG_SETUP_X + slotName))
					{
						AFE_width = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_INTEG_SETUP_X + slotName);
						AFE_width = m_bvc.getBitValues(AFE_width, 0, 4);
						afe_width_update(i, AFE_width);
					}
					if (regControlList.Contains(ADPDCL_REG_INTEG_OS_X + slotName) || bitMapControlList.Contains(ADPDCL_REG_INTEG_OS_X + slotName))
					{
						Integoffset = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_INTEG_OS_X + slotName);
						Analog.Generic.ExceptionPrint.PrintInfo("SetOpmode Coolidge: Integ Offset Reg Value:- " + Integoffset.ToString("X4"));
						// Chip ids other than the three tested leave Integoffset_UI at the value
						// from an earlier slot, or 0.
						if (m_driverclass.chipid == uarttransferclass.CHIP400x)
						{
							int b0 = m_bvc.getBitValues(Integoffset, 0, 7);
							int b1 = m_bvc.getBitValues(Integoffset, 8, 12);
							// For this chip the low byte is shifted above the 5-bit field in bits
							// 8 to 12. Register 0x0305 gives b0 = 5 and b1 = 3, so (5 << 5) | 3 =
							// 163.
							Integoffset_UI = ((b0 << 5) | (b1));
						}
						else if (m_driverclass.chipid == uarttransferclass.CHIP410x || m_driverclass.chipid == uarttransferclass.CHIP410x_0xc1)
						{
							Integoffset_UI = m_bvc.getBitValues(Integoffset, 0, 12);
						}
						// The decoded value is only logged here, scaled by 31.25, so 163 prints as
						// 5093.75.
						Analog.Generic.ExceptionPrint.PrintInfo("SetOpmode Coolidge: Integ Offset UI Value:- " + (Integoffset_UI * 31.25).ToString());
					}
					if (regControlList.Contains(ADPDCL_REG_AFE_TRIM_X + slotName) || bitMapControlList.Contains(ADPDCL_REG_AFE_TRIM_X + slotName))
					{
						tia_gain = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_AFE_TRIM_X + slotName);
						ambient_current1 = m_bvc.getBitValues(tia_gain, 0, 2);
						// Bits 0 to 2 and bits 3 to 5 are passed to tiaGainUpdate in that order.
						ch1_Intensity = m_bvc.getBitValues(tia_gain, 3, 5);
						tiaGainUpdate(i, ambient_current1, ch1_Intensity);
					}

					if (regControlList.Contains(ADPDCL_REG_LED_PULSE_X + slotName) || bitMapControlList.Contains(ADPDCL_REG_LED_PULSE_X + slotName))
					{
						Pulse_width = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_LED_PULSE_X + slotName);
						// The high byte goes to pulseUpdate as the width and also to
						// LEDPulse_widthUpdate. The low byte goes to pulseUpdate as the offset.
						Pulse_Hoffset = m_bvc.getBitValues(Pulse_width, 8, 15);
						Pulse_Loffset = m_bvc.getBitValues(Pulse_width, 0, 7);
						pulseUpdate(i - 1, Pulse_Hoffset, Pulse_Loffset);
						LEDPulse_widthUpdate(i - 1, Pulse_Hoffset);
					}
					if (regControlList.Contains(ADPDCL_REG_DIGINT_LIT_X + slotName) || bitMapControlList.Contains(ADPDCL_REG_DIGINT_LIT_X + slotName))
					{
						Pulse_width = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_DIGINT_LIT_X + slotName);
						// A 9-bit field, so values run from 0 to 511.
						Pulse_Hoffset = m_bvc.getBitValues(Pulse_width, 0, 8);
						impulse_offset_Update(i - 1, Pulse_Hoffset);
					}
					if (regControlList.Contains(ADPDCL_REG_PERIOD_X + slotName) || bitMapControlList.Contains(ADPDCL_REG_PERIOD_X + slotName))
					{
						Pulse_width = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_PERIOD_X + slotName);
						// A 10-bit field, so values run from 0 to 1023.
						Pulse_Hoffset = m_bvc.getBitValues(Pulse_width, 0, 9);
						min_period_Update(i - 1, Pulse_Hoffset);
					}

					if (regControlList.Contains(ADPDCL_REG_LED_POW12_X + slotName) || bitMapControlList.Contains(ADPDCL_REG_LED_POW12_X + slotName))
					{
						Pulse_width = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_LED_POW12_X + slotName);
						sw1 = m_bvc.getBitValues(Pulse_width, 7, 7);
						// Each register packs two LEDs: currents in bits 0 to 6 and 8 to 14,
						// selects in bits 7 and 15. 0x8A05 gives current 5 on LED1A and current 10
						// on LED2B.
						led1_current = m_bvc.getBitValues(Pulse_width, 0, 6);
						led1_select = m_bvc.getBitValues(Pulse_width, 7, 7);
						led2_current = m_bvc.getBitValues(Pulse_width, 8, 14);
						led2_select = m_bvc.getBitValues(Pulse_width, 15, 15);
						led12_current_update(i - 1, led1_current, led1_select, led2_current, led2_select);
						// Called after led12_current_update has stored this slot's currents and
						// selections.
						Led_Current12_Update(i - 1);
					}

					if (regControlList.Contains(ADPDCL_REG_LED_POW34_X + slotName) || bitMapControlList.Contains(ADPDCL_REG_LED_POW34_X + slotName))
					{
						Pulse_width = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_LED_POW34_X + slotName);
						sw2 = m_bvc.getBitValues(Pulse_width, 7, 7);
						led3_current = m_bvc.getBitValues(Pulse_width, 0, 6);
						led3_select = m_bvc.getBitValues(Pulse_width, 7, 7);
						led4_current = m_bvc.getBitValues(Pulse_width, 8, 14);
						led4_select = m_bvc.getBitValues(Pulse_width, 15, 15);
						led34_current_update(i - 1, led3_current, led3_select, led4_current, led4_select);
						Led_Current34_Update(i - 1);
					}

					if (regControlList.Contains(ADPDCL_REG_TS_CTRL_X + slotName) || bitMapControlList.Contains(ADPDCL_REG_TS_CTRL_X + slotName))
					{
						ts_ctrl = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_TS_CTRL_X + slotName);
						mask_SLOTNIB = m_bvc.getBitValues(ts_ctrl, 14, 14);
						revert_on_adc_overflow = m_bvc.getBitValues(ts_ctrl, 15, 15);
					}
					slotName++;
				}
				// Runs once, after all twelve slots have been walked.
				GetSubSampleStatus();
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
			}
		}
		// For all slots, reads all the registers again and updates the label and GUI.
		public void updateOpmodeCoolidge()
		{
			// As in set_OpmodeCoolidge, an exception in any slot stops the remaining slots and
			// skips GetSubSampleStatus.
			try
			{
				int i = 0, Num_of_pulse = 0, Num_of_points = 0, AFE_width = 0, Integoffset = 0, Integoffset_UI = 0,
					   TS_Freq = 0, TS_Freqh = 0, decimate = 0, tia_gain = 0, ambient_current1 = 0, ch1_Intensity = 0, sw1 = 0, sw2 = 0,
					   NumberOfPulses = 0, Pulse_width = 0, Pulse_Hoffset = 0, Pulse_Loffset = 0,
					   data_format = 0, mask_SLOTNIB = 0;
				int data2 = 0;
				int lit1 = 0;
				int signal1 = 0;
				int revert_on_adc_overflow = 0;
				int LFOSR_BIT = 0, LFOSC_BIT = 0, LFOSEN_BIT = 0;
				int led1_current = 0, led1_select = 0, led2_current = 0, led2_select = 0, led3_current = 0, led3_select = 0, led4_current = 0, led4_select = 0;
				string str = "None";
				char slotName = 'A';

				int signal_SIGN = 0;

				decimate = m_rc.m_regBindingList.GetValueInt32("DECIMATE_A");
				decimate = m_bvc.getBitValues(decimate, 4, 10);

				TS_Freq = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_TS_FREQ);
				TS_Freqh = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_TS_FREQH);
				TSFREQ = ((TS_Freqh << 16) | (TS_Freq & 0xFFFF));

				LFOS = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_SYS_CTL);
				LFOSR_BIT = m_bvc.getBitValues(LFOS, 2, 2);
				LFOSC_BIT = m_bvc.getBitValues(LFOS, 1, 1);
				LFOSEN_BIT = m_bvc.getBitValues(LFOS, 0, 0);
				// Uses the same bit decode as set_OpmodeCoolidge but stores the result in lfOsc.
				// With bit 2 = 1 and bit 1 = 0, lfOsc keeps its prior value.
				if (LFOSR_BIT == 0 && LFOSEN_BIT == 1)
					lfOsc = 32000;
				else if (LFOSR_BIT == 1 && LFOSC_BIT == 1)
					lfOsc = 1000000;
				else if (LFOSR_BIT == 0 && LFOSEN_BIT == 0)
					lfOsc = 32000;

				try
				{
					// This block uses the TSFREQ combined above and the LOWFREQ_OSC value already
					// stored; the oscillator choice here goes to lfOsc.
					if (TSFREQ <= 0)
					{
						SAMPLING_FREQ = 1;
						string strMessage = "Invalid Sample rate observed. Please enter valid value";
						DisplayMessage(strMessage, null, 3);
					}
					else
					{
						SAMPLING_FREQ = (int)(LOWFREQ_OSC / (double)TSFREQ);
					}
				}
				catch (Exception e) { Console.WriteLine(e.Message); }

				// Unlike set_OpmodeCoolidge, every slot register is read and every helper called,
				// with no control-list check.
				for (i = 1; i <= 12; i++)
				{
					str = Slot_Opmode_determination(slotName);
					op_Mode_disp(i, str, m_bvc.getBitValues(m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_DECIMATE_X + slotName), 4, 10));
					decimate = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_DECIMATE_X + slotName);
					decimate = m_bvc.getBitValues(decimate, 4, 10);
					Decimation_update(i, decimate + 1);
					Num_of_pulse = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_COUNTS_X + slotName);
					NumberOfPulses = m_bvc.getBitValues(Num_of_pulse, 0, 7);
					Num_of_points = m_bvc.getBitValues(Num_of_pulse, 8, 15);
					num_pulses_update(i, NumberOfPulses);
					numberof_points_update(i - 1, Num_of_points);
					data_format = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_DATA_FORMAT_X + slotName);
					signal_SIGN = m_bvc.getBitValues(data_format, 8, 10);
					signal1 = m_bvc.getBitValues(data_format, 0, 2);
					signal_value_update(i, signal1);
					dark_value_update(i, signal_SIGN);
					data2 = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_DATA2_X + slotName);
					lit1 = m_bvc.getBitValues(data2, 0, 2);
					lit_value_update(i, lit1);
					AFE_width = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_INTEG_SETUP_X + slotName);
					AFE_width = m_bvc.getBitValues(AFE_width, 0, 4);
					afe_width_update(i, AFE_width);
					Integoffset = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_INTEG_OS_X + slotName);
					if (m_driverclass.chipid == uarttransferclass.CHIP400x)
					{
						int b0 = m_bvc.getBitValues(Integoffset, 0, 7);
						int b1 = m_bvc.getBitValues(Integoffset, 8, 12);
						Integoffset_UI = ((b0 << 5) | (b1));
					}
					else if (m_driverclass.chipid == uarttransferclass.CHIP410x || m_driverclass.chipid == uarttransferclass.CHIP410x_0xc1)
					{
						Integoffset_UI = m_bvc.getBitValues(Integoffset, 0, 12);
					}
					tia_gain = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_AFE_TRIM_X + slotName);
					ambient_current1 = m_bvc.getBitValues(tia_gain, 0, 2);
					ch1_Intensity = m_bvc.getBitValues(tia_gain, 3, 5);

					// This call passes i, as set_OpmodeCoolidge does.
					tiaGainUpdate(i, ambient_current1, ch1_Intensity);
					// The byte split and index use match the LED pulse block of
					// set_OpmodeCoolidge.
					Pulse_width = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_LED_PULSE_X + slotName);
					Pulse_Hoffset = m_bvc.getBitValues(Pulse_width, 8, 15);
					Pulse_Loffset = m_bvc.getBitValues(Pulse_width, 0, 7);
					pulseUpdate(i - 1, Pulse_Hoffset, Pulse_Loffset);
					LEDPulse_widthUpdate(i - 1, Pulse_Hoffset);

					Pulse_width = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_DIGINT_LIT_X + slotName);
					Pulse_Hoffset = m_bvc.getBitValues(Pulse_width, 0, 8);
					impulse_offset_Update(i - 1, Pulse_Hoffset);


					Pulse_width = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_PERIOD_X + slotName);
					Pulse_Hoffset = m_bvc.getBitValues(Pulse_width, 0, 9);
					min_period_Update(i - 1, Pulse_Hoffset);

					Pulse_width = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_LED_POW12_X + slotName);
					sw1 = m_bvc.getBitValues(Pulse_width, 7, 7);
					led1_current = m_bvc.getBitValues(Pulse_width, 0, 6);
					led1_select = m_bvc.getBitValues(Pulse_width, 7, 7);
					led2_current = m_bvc.getBitValues(Pulse_width, 8, 14);
					led2_select = m_bvc.getBitValues(Pulse_width, 15, 15);
					led12_current_update(i - 1, led1_current, led1_select, led2_current, led2_select);
					Led_Current12_Update(i - 1);

					Pulse_width = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_LED_POW34_X + slotName);
					sw2 = m_bvc.getBitValues(Pulse_width, 7, 7);
					led3_current = m_bvc.getBitValues(Pulse_width, 0, 6);
					led3_select = m_bvc.getBitValues(Pulse_width, 7, 7);
					led4_current = m_bvc.getBitValues(Pulse_width, 8, 14);
					led4_select = m_bvc.getBitValues(Pulse_width, 15, 15);
					led34_current_update(i - 1, led3_current, led3_select, led4_current, led4_select);
					Led_Current34_Update(i - 1);

					Pulse_width = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_TS_CTRL_X + slotName);
					mask_SLOTNIB = m_bvc.getBitValues(Pulse_width, 14, 14);
					revert_on_adc_overflow = m_bvc.getBitValues(Pulse_width, 15, 15);

					slotName++;
				}
				// Runs once, after all twelve slots have been refreshed.
				GetSubSampleStatus();
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
			}
		}

		// Sends the stream command for the running application and, when the second channel setting changed, reapplies each slot's output format.
		public void HandlePlay_OnChipViewApplied(M2M2UARTTransferClass.UARTCommands e_state, bool isCh2ValueChanged = false)
		{
			char slotName = 'A';
			try
			{
				// Nothing is sent unless at least one of the four play flags is set.
				if (m_driverclass.is_adpd_playclicked || m_driverclass.is_ecg_playclicked || m_driverclass.is_ppg_playclicked || m_driverclass.is_spo2_playclicked)
				{
					// A PPG play selects the PPG application type for this one command. Every
					// other play flag uses ADPD.
					if (m_driverclass.is_ppg_playclicked)
						m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.PPG;
					else
						m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD;

					uarttransferclass.SendCommand(e_state);
					// Set back to ADPD right after sending, so later commands go out as ADPD
					// whichever stream was started.
					m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD;

					if (e_state == M2M2UARTTransferClass.UARTCommands.START)
					{
						if (isCh2ValueChanged)
						{
							// Runs only for a START command after a channel 2 change. slotName
							// advances with i so slot i uses the letters A to L.
							for (int i = 1; i <= 12; i++)
							{
								string slotFormat = check_slotEnable(i);
								// The slot number is sent as lowercase hex, so 10 becomes "a" and
								// 12 becomes "c".
								uarttransferclass.setSlot_outputFormat(i.ToString("x"), slotFormat);
								// After each format write the registers are read again with the
								// second argument true. OPMODE is read once per slot.
								m_rc.I2CGetRegisterValue(ADPDCL_REG_OPMODE, true);
								m_rc.I2CGetRegisterValue(ADPDCL_REG_TS_CTRL_X + slotName, true);
								m_rc.I2CGetRegisterValue(ADPDCL_REG_DATA_FORMAT_X + slotName, true);
								m_rc.I2CGetRegisterValue(ADPDCL_REG_DATA2_X + slotName, true);
								m_rc.I2CGetRegisterValue(ADPDCL_REG_COUNTS_X + slotName, true);
								slotName++;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine("Exception in HandlePlay_ChipViewApplied API = " + ex?.ToString());
			}
		}

		/// <summary>
		/// Takes a 1-based slot number and converts it to a 0-based index for the text helper and
		/// the list.
		/// </summary>
		private void op_Mode_disp(int slotNum, string Opmode, int decimate)
		{
			try
			{
				Opmode_Text_Changes(slotNum - 1, Opmode);

				// A slot flagged low power in cl_settings shows BYPASS instead of its mode string.
				if (!uarttransferclass.cl_settings.low_power[slotNum - 1])
				{
					lst_highlevelParams[slotNum - 1].LBL_SLOTMODE = Opmode;
				}
				else
				{
					lst_highlevelParams[slotNum - 1].LBL_SLOTMODE = "BYPASS";
				}
				// The test is on the label, so a low-power slot shown as BYPASS never gets the
				// impulse decimation reset.
				if (lst_highlevelParams[slotNum - 1].LBL_SLOTMODE == "IMPULSE")
				{

					// decimate is the raw field, so 0 and 1 pass unchanged. A larger value such as
					// 3 forces DECIMATIONFACTOR_X to 1 and writes the rate back.
					if (decimate > 1)
					{
						lst_highlevelParams[slotNum - 1].DECIMATIONFACTOR_X = 1;
						Write_DecRate();
					}
				}
				return;
			}
			catch (Exception e) { Console.WriteLine(e.Message); }
		}
		/// <summary>
		/// Takes a 0-based slot index and applies one of three layouts: modes containing FLOAT,
		/// IMPULSE, and every other mode. A bad index or a null mode is caught and logged.
		/// </summary>
		public void Opmode_Text_Changes(int slotNum, string Opmode)
		{
			try
			{
				// This is a substring match, so FLOAT_AMB and FLOAT_LED both land here and share
				// the disabled editors. A float mode with another suffix gets only these shared
				// settings.
				if (Opmode.Contains("FLOAT"))
				{
					lst_highlevelParams[slotNum].LBL_AFE_WIDTH = "Int Width(us)";
					lst_highlevelParams[slotNum].LBL_PULSE_WIDTH = "Connect Width(us)";
					lst_highlevelParams[slotNum].LBL_PULSE_OFFSET = "1st Charge Dump(us)";
					lst_highlevelParams[slotNum].LBL_AFE_FINEOFFSET = "Start Int Trim(ns)";
					lst_highlevelParams[slotNum].AFEWidthVisibility = Visibility.Visible;
					lst_highlevelParams[slotNum].AFEfineOffsetVisibility = Visibility.Visible;
					lst_highlevelParams[slotNum].ImpulseOffsetVisibility = Visibility.Hidden;
					lst_highlevelParams[slotNum].NumberofPointsVisibility = Visibility.Hidden;
					lst_highlevelParams[slotNum].AFEWIDTHEnabled = false;
					lst_highlevelParams[slotNum].INTEG_OFFSETEnabled = false;
					lst_highlevelParams[slotNum].NUMOF_POINTSEnabled = false;
					lst_highlevelParams[slotNum].PULSE_WIDTHEnabled = false;
					lst_highlevelParams[slotNum].PULSE_OFFSETEnabled = false;
					// FLOAT_AMB shows both float time editors and reuses LBL_LED_PULSEWIDTH as the
					// float 1 label.
					if (Opmode == "FLOAT_AMB")
					{
						lst_highlevelParams[slotNum].Float1TimeVisibility = Visibility.Visible;
						lst_highlevelParams[slotNum].Float2TimeVisibility = Visibility.Visible;
						lst_highlevelParams[slotNum].Float1WidthVisibility = Visibility.Hidden;
						lst_highlevelParams[slotNum].LBL_LED_PULSEWIDTH = "Float 1 Time(us)";
						lst_highlevelParams[slotNum].LBL_FLOAT2TIME = "Float 2 Time(us)";
					}
					else if (Opmode == "FLOAT_LED")
					{
						lst_highlevelParams[slotNum].Float1WidthVisibility = Visibility.Visible;
						lst_highlevelParams[slotNum].Float1TimeVisibility = Visibility.Hidden;
						lst_highlevelParams[slotNum].Float2TimeVisibility = Visibility.Hidden;
						lst_highlevelParams[slotNum].LBL_LED_PULSEWIDTH = "LED Pulse Width(us)";
						lst_highlevelParams[slotNum].LBL_FLOAT2TIME = ""; //Dummy label
					}
					lst_highlevelParams[slotNum].MinPeriodVisibility = Visibility.Hidden;
				}
				else if (Opmode == "IMPULSE")
				{
					// For a low-power slot nothing changes, so its labels stay as the previous
					// mode left them.
					if (!uarttransferclass.cl_settings.low_power[slotNum])
					{
						lst_highlevelParams[slotNum].LBL_AFE_WIDTH = "Impulse Offset(us)";
						lst_highlevelParams[slotNum].LBL_PULSE_WIDTH = "Pulse Width(us)";
						lst_highlevelParams[slotNum].LBL_PULSE_OFFSET = "Pulse Offset(us)";
						lst_highlevelParams[slotNum].LBL_AFE_FINEOFFSET = "Number of Points";
						lst_highlevelParams[slotNum].LBL_LED_PULSEWIDTH = "Min Period";
						lst_highlevelParams[slotNum].AFEWidthVisibility = Visibility.Hidden;
						lst_highlevelParams[slotNum].AFEfineOffsetVisibility = Visibility.Hidden;
						lst_highlevelParams[slotNum].ImpulseOffsetVisibility = Visibility.Visible;
						lst_highlevelParams[slotNum].NumberofPointsVisibility = Visibility.Visible;
						lst_highlevelParams[slotNum].Float1WidthVisibility = Visibility.Hidden;
						lst_highlevelParams[slotNum].Float1TimeVisibility = Visibility.Hidden;
						lst_highlevelParams[slotNum].Float2TimeVisibility = Visibility.Hidden;
						lst_highlevelParams[slotNum].MinPeriodVisibility = Visibility.Visible;
						lst_highlevelParams[slotNum].AFEWIDTHEnabled = true;
						lst_highlevelParams[slotNum].INTEG_OFFSETEnabled = true;
						lst_highlevelParams[slotNum].NUMOF_POINTSEnabled = true;
						lst_highlevelParams[slotNum].PULSE_WIDTHEnabled = true;
						lst_highlevelParams[slotNum].PULSE_OFFSETEnabled = true;
						lst_highlevelParams[slotNum].LBL_FLOAT2TIME = "Float 2 Time(us)"; //Dummy label
					}
				}
				else
				{
					// The default layout shows AFE width and integration offset editors and hides
					// the impulse, float and minimum period editors.
					lst_highlevelParams[slotNum].LBL_AFE_WIDTH = "AFE Width(us)";
					lst_highlevelParams[slotNum].LBL_PULSE_WIDTH = "Pulse Width(us)";
					lst_highlevelParams[slotNum].LBL_PULSE_OFFSET = "Pulse Offset(us)";
					lst_highlevelParams[slotNum].LBL_AFE_FINEOFFSET = "Integ Offset(ns)";
					lst_highlevelParams[slotNum].LBL_LED_PULSEWIDTH = "";
					lst_highlevelParams[slotNum].LBL_FLOAT2TIME = ""; //Dummy label
					lst_highlevelParams[slotNum].AFEWidthVisibility = Visibility.Visible;
					lst_highlevelParams[slotNum].AFEfineOffsetVisibility = Visibility.Visible;
					lst_highlevelParams[slotNum].ImpulseOffsetVisibility = Visibility.Hidden;
					lst_highlevelParams[slotNum].NumberofPointsVisibility = Visibility.Hidden;
					lst_highlevelParams[slotNum].Float1WidthVisibility = Visibility.Hidden;
					lst_highlevelParams[slotNum].Float1TimeVisibility = Visibility.Hidden;
					lst_highlevelParams[slotNum].Float2TimeVisibility = Visibility.Hidden;
					lst_highlevelParams[slotNum].MinPeriodVisibility = Visibility.Hidden;
					lst_highlevelParams[slotNum].AFEWIDTHEnabled = true;
					lst_highlevelParams[slotNum].INTEG_OFFSETEnabled = true;
					lst_highlevelParams[slotNum].NUMOF_POINTSEnabled = true;
					lst_highlevelParams[slotNum].PULSE_WIDTHEnabled = true;
					lst_highlevelParams[slotNum].PULSE_OFFSETEnabled = true;
				}
			}
			catch (Exception e) { Console.WriteLine("Exceptiion in OpMode Text Changes: " + e.Message); }
		}
		/// <summary>
		/// Stores the start integration time for a 0-based slot. An index failure is only logged.
		/// </summary>
		private void Start_integration_Update(int slotNum, double start_int_time)
		{
			try
			{
				lst_highlevelParams[slotNum].INTEG_OFFSETX = start_int_time;
			}
			catch (Exception e) { Console.WriteLine("Exception Float 2 Time GUI Update : " + e.Message); }
		}
		/// <summary>
		/// On failure, FLOAT1TIME is set to 0 before the message is logged.
		/// </summary>
		private void Float1_Time_Update(int slotNum, int float1_time)
		{
			try
			{
				lst_highlevelParams[slotNum].FLOAT1TIME = float1_time;
			}
			catch (Exception e) { lst_highlevelParams[slotNum].FLOAT1TIME = 0; Console.WriteLine("Exception in Float 1 Time GUI Update : " + e.Message); }
		}
		/// <summary>
		/// Negative float 2 times are clamped to 0 before they are stored.
		/// </summary>
		private void Float2_Time_Update(int slotNum, int float2_time)
		{
			try
			{
				if (float2_time < 0)
					float2_time = 0;

				lst_highlevelParams[slotNum].FLOAT2TIME = float2_time;
			}
			catch (Exception e) { lst_highlevelParams[slotNum].FLOAT1TIME = 0; Console.WriteLine("Exception Float 2 Time GUI Update : " + e.Message); }
		}
		/// <summary>
		/// Select values other than 0 or 1 leave the previous LED selection string in place. There
		/// is no try block, so an index failure reaches the caller's catch.
		/// </summary>
		private void led12_current_update(int slotNum, int led_current1, int led_select1, int led_current2, int led_select2)
		{
			lst_highlevelParams[slotNum].LEDCURRENT1 = led_current1;
			lst_highlevelParams[slotNum].LEDCURRENT2 = led_current2;
			if (led_select1 == 0)
				lst_highlevelParams[slotNum].LEDSELECTION1X = "LED1A";
			else if (led_select1 == 1)
				lst_highlevelParams[slotNum].LEDSELECTION1X = "LED1B";

			if (led_select2 == 0)
				lst_highlevelParams[slotNum].LEDSELECTION2X = "LED2A";
			else if (led_select2 == 1)
				lst_highlevelParams[slotNum].LEDSELECTION2X = "LED2B";
		}
		/// <summary>
		/// Works like led12_current_update for LEDs 3 and 4. Unknown select values keep the
		/// previous strings.
		/// </summary>
		private void led34_current_update(int slotNum, int led_current3, int led_select3, int led_current4, int led_select4)
		{
			lst_highlevelParams[slotNum].LEDCURRENT3 = led_current3;
			lst_highlevelParams[slotNum].LEDCURRENT4 = led_current4;
			if (led_select3 == 0)
				lst_highlevelParams[slotNum].LEDSELECTION3X = "LED3A";
			else if (led_select3 == 1)
				lst_highlevelParams[slotNum].LEDSELECTION3X = "LED3B";

			if (led_select4 == 0)
				lst_highlevelParams[slotNum].LEDSELECTION4X = "LED4A";
			else if (led_select4 == 1)
				lst_highlevelParams[slotNum].LEDSELECTION4X = "LED4B";
		}
		/// <summary>
		/// Takes a 0-based index. Both callers pass the high byte of the LED pulse register as the
		/// width and the low byte as the offset.
		/// </summary>
		private void pulseUpdate(int slotNum, int pulseWidth, int pulseOffset)
		{
			lst_highlevelParams[slotNum].PULSE_WIDTHX = pulseWidth;
			lst_highlevelParams[slotNum].PULSE_OFFSETX = pulseOffset;
		}
	}
}
