/*
 * Drives a WinForms register grid and a panel of higher-level controls for a device reached
 * through RegisterAccess. CreateView binds the grid to RegisterAccess.m_regBindingList and loads
 * register definitions when uarttransferclass.is_xmlinitialized is false. It also copies each
 * control's value into a field. UpdateDeviceRegisters later compares those fields with the
 * controls and calls a writer only where they differ; the shown writers read a register, change
 * bit ranges and write it back. btn_Refresh_Click reads back the registers named in regControlList
 * and regNamesList, clears both lists and resets highlighted text to black.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MetroFramework;
using MetroFramework.Forms;
using Analog.NetworkTransferClass;
using Analog.DriverClasses;
using Analog.DataClass;

namespace Analog.Views
{
	public partial class HighLevel_Angle : MetroForm
	{
		/// <summary>
		/// Supplies grid tooltips on demand. The header row (RowIndex -1) gets none, because both
		/// branches require RowIndex &gt;= 0.
		/// </summary>
		private void dgRegisters_CellToolTipTextNeeded(System.Object sender, System.Windows.Forms.DataGridViewCellToolTipTextNeededEventArgs e)
		{
			string myString = Environment.NewLine;

			// Any column after the first shows the register as parsed by RegisterAccess. The first
			// column, handled in the next branch, shows its description instead.
			if (e.RowIndex >= 0 && e.ColumnIndex > 0 )
			{
				DataGridViewRow row = dgRegisters.Rows[e.RowIndex];

				// The register name is the Name cell text up to its first space, so a cell reading
				// "ABC 12" looks up "ABC".
				string regName = row.Cells["Name"].Value.ToString().Split(new char[] { ' ' })[0];
				e.ToolTipText = String.Format("{0}", RegisterAccess.GetParsedRegister(regName));
			}
			else if(e.RowIndex >= 0 && e.ColumnIndex == 0)
			{
				DataGridViewRow row = dgRegisters.Rows[e.RowIndex];

				string regName = row.Cells["Name"].Value.ToString().Split(new char[] { ' ' })[0];
				e.ToolTipText = String.Format("{0}", RegisterAccess.GetRegisterDescription(regName));
			}
		}

		/// <summary>
		/// Prepares the view and has to run before the change-detecting methods, because it fills
		/// the cached fields they compare against. RegisterAccess.cln() is called before anything
		/// else, ahead of binding the grid to the shared list.
		/// </summary>
		public void CreateView()
		{
			RegisterAccess.cln();
			// Refresh, Refresh All (F5) and Show Hex share one context menu on the grid. Each call
			// adds another Click handler to menuRefresh and mnuRefreshAll, while mnuShowHex is
			// created anew.
			System.Windows.Forms.ContextMenuStrip cms = new ContextMenuStrip();

			mnuRefreshAll.ShortcutKeys = Keys.F5;
			mnuRefreshAll.ShowShortcutKeys = true;

			this.mnuShowHex = new ToolStripMenuItem("Show Hex");
			this.mnuShowHex.Click += new System.EventHandler(this.menuShowHex_Click);

			this.menuRefresh.Click += new System.EventHandler(this.menuRefresh_Click);
			this.mnuRefreshAll.Click += new System.EventHandler(this.mnuRefreshAll_Click);

			cms.Items.AddRange(new ToolStripItem[] {
			menuRefresh,
			mnuRefreshAll,
			mnuShowHex
			});
			dgRegisters.ContextMenuStrip = cms;
			dgRegisters.CellToolTipTextNeeded += new System.Windows.Forms.DataGridViewCellToolTipTextNeededEventHandler(this.dgRegisters_CellToolTipTextNeeded);

			// Columns are made unsortable. Row.Index values are later passed to RegisterAccess as
			// positions in its list.
			foreach (DataGridViewColumn column in dgRegisters.Columns)
				column.SortMode = DataGridViewColumnSortMode.NotSortable;

			dgRegisters.DataSource = RegisterAccess.m_regBindingList;
			// Register definitions are loaded only when the transfer layer reports they are not
			// yet initialised. If loading fails, the bridge is disconnected and a message is
			// shown, but UpdateRegisterView("All", true) still runs in either case.
			if (!uarttransferclass.is_xmlinitialized)
			{
				if (!initXMLRegData())
				{
					RegisterAccess.DisconnectBridge();
					MetroMessageBox.Show(this, "Register Load Failed");
				}
				RegisterAccess.UpdateRegisterView("All",true);
			}
			dgRegisters.Enabled = true;
			// Indexing Columns[0] and Columns[1] throws when the bound list has produced fewer
			// columns. The exception is printed and the rest of the setup continues.
			try
			{
				dgRegisters.Columns[0].ReadOnly = true;
				dgRegisters.Columns[1].ReadOnly = false;

				dgRegisters.Columns[0].Width = 90;
				dgRegisters.Columns[1].Width = 60;
			}
			catch (Exception ex)
			{
				Analog.Generic.ExceptionPrint.PrintException(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, ex.Message, false);
			}

			/*****Sampling Frequency****/
			Samp_Frequency = (int)num_sampfrequency.Value;
			// The control values are cached here for UpdateDeviceRegisters to compare against.
			// AFE_FineOffsetA is stored as the control value divided by 3.125 and truncated, so
			// 6.25 gives 2 and 7 also gives 2. Channel B's fine offset is stored unchanged.
			int i;
			
			/*Pulse period A*/
			Pulse_PeriodA = (int)num_pulseA.Value;

			/*Pulse period B*/
			Pulse_PeriodB = (int)num_pulseB.Value;

			/*AFE width A*/
			AFE_WidthA = (int)numAFEwidth_A.Value;

			/*AFE width B*/
			AFE_WidthB = (int)num_AFEwidthB.Value;

			/*AFE offset A*/
			AFE_OffsetA = (int)num_AFEoffsetA.Value;

			/*AFE offset B*/
			AFE_OffsetB = (int)num_AFEoffsetB.Value;

			/*AFE FINE offset A*/
			AFE_FineOffsetA = (int)(num_AFEfineOffsetA.Value / 3.125m);

			/*AFE FINE offset B*/
			AFE_FineOffsetB = (int)num_AFEfineOffsetB.Value;

			/*Pulse width */
			Pulse_WidthA = (int)numpulsewidth_A.Value;

			/*Pulse width B*/
			Pulse_WidthB = (int)num_PulsewidthB.Value;

			/*Pulse offset*/
			Pulse_OffsetA = (int)num_pulseOffsetA.Value;

			/*Pulse offset B*/
			Pulse_OffsetB = (int)num_pulseOffsetB.Value;

			/*float width*/
			FloatwidthA = (int)num_floatwidthA.Value;

			/*float width*/
			FloatwidthB = (int)num_floatwidthB.Value;

			/*Float 1 time*/
			Float1timeA = (int)num_float1timeA.Value;

			/*Float 1 time*/
			Float1timeB = (int)num_float1timeB.Value;

			/*Float 2 time*/
			Float2timeA = (int)num_float2timeA.Value;

			/*Float 2 time*/
			Float2timeB = (int)num_float2timeB.Value;

			RefreshViewControl();
			Calculate_power();

			/*Default text color for all the registers is black*/
			for (i = 0; i < dgRegisters.RowCount; i++)
			{
				// The same black reset of grid rows and controls appears in Highlevel_color_change
				// and btn_Refresh_Click, so a change to the set of highlighted controls has to be
				// made in all three places.
				dgRegisters.Rows[i].DefaultCellStyle.ForeColor = Color.Black;
			}

			/*****Sampling Frequency****/
			num_sampfrequency.ForeColor = Color.Black;
			cmb_decrate.ForeColor = Color.Black;

			/*******led selectA****/
			cmb_LedSelect_A.ForeColor = Color.Black;

			/*****Adjust LED Current *****/

			cmb_ledstatus_A.ForeColor = Color.Black;

			/*****channnelA settings *****/
			num_pulseA.ForeColor = Color.Black;
			cmb_TIAgain_A.ForeColor = Color.Black;
			numAFEwidth_A.ForeColor = Color.Black;
			numpulsewidth_A.ForeColor = Color.Black;
			num_pulseOffsetA.ForeColor = Color.Black;
			num_AFEoffsetA.ForeColor = Color.Black;
			num_AFEfineOffsetA.ForeColor = Color.Black;
			num_floatwidthA.ForeColor = Color.Black;
			num_float1timeA.ForeColor = Color.Black;
			num_float2timeA.ForeColor = Color.Black;

			/*******led selectB****/
			cmb_LedSelect_B.ForeColor = Color.Black;

			/*****Adjust LED Current *****/

			cmb_ledstatus_B.ForeColor = Color.Black;

			/*****channelB settings *****/
			num_pulseB.ForeColor = Color.Black;
			cmb_TIAgain_B.ForeColor = Color.Black;
			num_AFEwidthB.ForeColor = Color.Black;
			num_PulsewidthB.ForeColor = Color.Black;
			num_pulseOffsetB.ForeColor = Color.Black;
			num_AFEoffsetB.ForeColor = Color.Black;
			num_AFEfineOffsetB.ForeColor = Color.Black;
			num_floatwidthB.ForeColor = Color.Black;
			num_float1timeB.ForeColor = Color.Black;
			num_float2timeB.ForeColor = Color.Black;

			/********High Level calcluation Control*********/

			cmb_ledcoarse1.ForeColor = Color.Black;
			cmb_ledscalefactor1.ForeColor = Color.Black;
			cmb_ledcoarse2.ForeColor = Color.Black;
			cmb_ledscalefactor2.ForeColor = Color.Black;
			cmb_ledcoarse3.ForeColor = Color.Black;
			cmb_ledscalefactor3.ForeColor = Color.Black;

			btn_apply.Enabled = false;
			tb_final_led1.ForeColor = Color.Black;
			tb_final_led2.ForeColor = Color.Black;
			tb_final_led3.ForeColor = Color.Black;
			// Only regControlList is emptied here; regNamesList keeps whatever it already holds.
			regControlList.Clear();

			btn_apply.Enabled = false;

			rtb_dumpinfo.Text = "Will show the dumped register list and its values";
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Returns the grid rows and the high-level controls to black text, empties the address and
		/// value boxes and disables Apply. It reads nothing from the device and leaves
		/// regControlList and regNamesList as they are.
		/// </summary>
		public void Highlevel_color_change()
		{
			int i;
			/*Default text color for all the registers is black*/
			for (i = 0; i < dgRegisters.RowCount; i++)
			{
				dgRegisters.Rows[i].DefaultCellStyle.ForeColor = Color.Black;
			}

			/*****Sampling Frequency****/
			num_sampfrequency.ForeColor = Color.Black;
			cmb_decrate.ForeColor = Color.Black;

			/*******led selectA****/
			cmb_LedSelect_A.ForeColor = Color.Black;

			/*****Adjust LED Current *****/

			cmb_ledstatus_A.ForeColor = Color.Black;

			/*****channnelA settings *****/
			num_pulseA.ForeColor = Color.Black;
			cmb_TIAgain_A.ForeColor = Color.Black;
			numAFEwidth_A.ForeColor = Color.Black;
			numpulsewidth_A.ForeColor = Color.Black;
			num_pulseOffsetA.ForeColor = Color.Black;
			num_AFEoffsetA.ForeColor = Color.Black;
			num_AFEfineOffsetA.ForeColor = Color.Black;
			num_floatwidthA.ForeColor = Color.Black;
			num_float1timeA.ForeColor = Color.Black;
			num_float2timeA.ForeColor = Color.Black;

			/*******led selectB****/
			cmb_LedSelect_B.ForeColor = Color.Black;

			/*****Adjust LED Current *****/

			cmb_ledstatus_B.ForeColor = Color.Black;

			/*****channelB settings *****/
			num_pulseB.ForeColor = Color.Black;
			cmb_TIAgain_B.ForeColor = Color.Black;
			num_AFEwidthB.ForeColor = Color.Black;
			num_PulsewidthB.ForeColor = Color.Black;
			num_pulseOffsetB.ForeColor = Color.Black;
			num_AFEoffsetB.ForeColor = Color.Black;
			num_AFEfineOffsetB.ForeColor = Color.Black;
			num_floatwidthB.ForeColor = Color.Black;
			num_float1timeB.ForeColor = Color.Black;
			num_float2timeB.ForeColor = Color.Black;

			/********High Level calcluation Control*********/

			cmb_ledcoarse1.ForeColor = Color.Black;
			cmb_ledscalefactor1.ForeColor = Color.Black;
			cmb_ledcoarse2.ForeColor = Color.Black;
			cmb_ledscalefactor2.ForeColor = Color.Black;
			cmb_ledcoarse3.ForeColor = Color.Black;
			cmb_ledscalefactor3.ForeColor = Color.Black;
			tb_final_led1.ForeColor = Color.Black;
			tb_final_led2.ForeColor = Color.Black;
			tb_final_led3.ForeColor = Color.Black;

			/*Empty the text boxes */
			tb_RegAddress.Clear();
			tb_RegValue.Clear();

			/* Disable the apply button */
			btn_apply.Enabled = false;
		}

		/// <summary>
		/// Toggles decimal or hex display for the selected rows. When the item is checked, the rows
		/// are set to decimal, otherwise to hex. Every selected row gets the same format whatever
		/// it showed before, and the check mark flips once after the loop.
		/// </summary>
		private void menuShowHex_Click(System.Object sender, System.EventArgs e)
		{
			foreach (DataGridViewRow row in dgRegisters.SelectedRows)
			{
				if (mnuShowHex.Checked)
				{
					RegisterAccess.setRegFormatDec(row.Index);
				}
				else
				{
					RegisterAccess.setRegFormatHex(row.Index);
				}
				// Each changed row is refreshed through the binding list so the new format is
				// displayed.
				RegisterAccess.DoBindingListRegisterRefresh(row.Index); 
			}
			mnuShowHex.Checked = !mnuShowHex.Checked;
		}

		/// <summary>
		/// Refreshes only the selected rows, with one DoBindingListRegisterRefresh call per row,
		/// under a wait cursor.
		/// </summary>
		private void menuRefresh_Click(System.Object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			foreach (DataGridViewRow row in dgRegisters.SelectedRows)
			{
					RegisterAccess.DoBindingListRegisterRefresh(row.Index);
			}
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Refreshes the binding-list entry at position 3 and then recomputes the power figures
		/// with Calculate_power.
		/// </summary>
		public void SlotMode_Refresh(System.Object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			RegisterAccess.DoBindingListRegisterRefresh(3);
			Calculate_power();
			Cursor.Current = Cursors.Default;
		}

		private void mnuRefreshAll_Click(System.Object sender, System.EventArgs e)
		{
			/* Switch to Angle Assessment Mode*/
			m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APPLICATION_TYPE_1;
			// ApplicationType is set on m2m2_class before the whole binding list is refreshed.
			// RefreshViewControl then runs after the refresh.
			Cursor.Current = Cursors.WaitCursor;
			RegisterAccess.DoBindingListRefresh();
			RefreshViewControl();
			Cursor.Current = Cursors.Default;
		}
		/// <summary>
		/// Returns true only when the revision check hits the expected case and
		/// RegisterAccess.Initialize succeeds. Every failure path shows or prints a message and
		/// returns false, which CreateView turns into a bridge disconnect.
		/// </summary>
		private bool initXMLRegData()
		{
			m_driverclass.m_checkRevision = 0x08;
			switch (m_driverclass.checkASICRevision())
			{
				case DriverClass.ASICREVISION.ADUXXXX:
					break;
				case DriverClass.ASICREVISION.xxx:
				default:
					MetroMessageBox.Show(this, "Target not found\nCheck connections or Reset target");
					return false;
			}

			String filename;

			// The file name comes from this app setting. When the setting is missing or empty,
			// Initialize is called with an empty name instead, and the error text differs between
			// the two paths.
			filename = ConfigurationManager.AppSettings["VSM_WaveTool-XML-ADPD"];
			if (String.IsNullOrEmpty(filename))
			{
				filename = "";
				if (!RegisterAccess.Initialize(filename))
				{
					Analog.Generic.ExceptionPrint.PrintError(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, "Unable to find the encrypted XML file, " + filename + ", exiting program.", true);
					return false;
				}
			}
			else if(!RegisterAccess.Initialize(filename))
			{
				Analog.Generic.ExceptionPrint.PrintError(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, "Unable to find XML file, " + filename + ", exiting program.", true);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Reads back the registers listed since the last refresh and then resets the highlight
		/// state. Entries in regNamesList also get UpdateFieldView, while regControlList entries
		/// are only read.
		/// </summary>
		private void btn_Refresh_Click(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			/* Switch to Angle Assessment Mode*/
			m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APPLICATION_TYPE_1;

			btn_apply.UseVisualStyleBackColor = true;

			int num;
			/*Read back the registers of each tile */
			for (num = 0; num < regControlList.Count; num++)
			{
				RegisterAccess.I2CGetRegisterValue(regControlList[num], true);
			}

			/*Read back and update every changed register */
			for (int i = 0; i < regNamesList.Count; i++)
			{
				RegisterAccess.I2CGetRegisterValue(regNamesList[i], true);
				RegisterAccess.UpdateFieldView(regNamesList[i]);
			}

			/*Reset the text color of every register*/
			for (num = 0; num < dgRegisters.RowCount; num++)
			{
				dgRegisters.Rows[num].DefaultCellStyle.ForeColor = Color.Black;
			}
			Cursor.Current = Cursors.Default;
			// RefreshViewControl runs only when at least one list had entries. With both lists
			// empty nothing was read, so the controls keep their current values.
			if (!((regNamesList.Count == 0) & (regControlList.Count == 0)))
			{
				RefreshViewControl();
			}
			

			/***********HighLevel*********/

			/*****Sampling Frequency****/

			num_sampfrequency.ForeColor = Color.Black;
			cmb_decrate.ForeColor = Color.Black;

			/*******led selectA****/
			cmb_LedSelect_A.ForeColor = Color.Black;

			/*****Adjust LED Current *****/

			cmb_ledstatus_A.ForeColor = Color.Black;

			/*****channnelA settings *****/
			num_pulseA.ForeColor = Color.Black;
			cmb_TIAgain_A.ForeColor = Color.Black;
			numAFEwidth_A.ForeColor = Color.Black;
			numpulsewidth_A.ForeColor = Color.Black;
			num_pulseOffsetA.ForeColor = Color.Black;
			num_AFEoffsetA.ForeColor = Color.Black;
			num_AFEfineOffsetA.ForeColor = Color.Black;
			num_floatwidthA.ForeColor = Color.Black;
			num_float1timeA.ForeColor = Color.Black;
			num_float2timeA.ForeColor = Color.Black;

			/*******led selectB****/
			cmb_LedSelect_B.ForeColor = Color.Black;

			/*****Adjust LED Current *****/

			cmb_ledstatus_B.ForeColor = Color.Black;

			/*****channelB settings *****/
			num_pulseB.ForeColor = Color.Black;
			cmb_TIAgain_B.ForeColor = Color.Black;
			num_AFEwidthB.ForeColor = Color.Black;
			num_PulsewidthB.ForeColor = Color.Black;
			num_pulseOffsetB.ForeColor = Color.Black;
			num_AFEoffsetB.ForeColor = Color.Black;
			num_AFEfineOffsetB.ForeColor = Color.Black;
			num_floatwidthB.ForeColor = Color.Black;
			num_float1timeB.ForeColor = Color.Black;
			num_float2timeB.ForeColor = Color.Black;

			/********High Level calcluation Control*********/

			cmb_ledcoarse1.ForeColor = Color.Black;
			cmb_ledscalefactor1.ForeColor = Color.Black;
			cmb_ledcoarse2.ForeColor = Color.Black;
			cmb_ledscalefactor2.ForeColor = Color.Black;
			cmb_ledcoarse3.ForeColor = Color.Black;
			cmb_ledscalefactor3.ForeColor = Color.Black;
			tb_final_led1.ForeColor = Color.Black;
			tb_final_led2.ForeColor = Color.Black;
			tb_final_led3.ForeColor = Color.Black;
			tb_final_led1.ForeColor = Color.Black;
			tb_final_led2.ForeColor = Color.Black;
			tb_final_led3.ForeColor = Color.Black;
			/*Clear the address list to avoid repetetion*/
			regControlList.Clear();
			regNamesList.Clear();
			
			/*Empty the text boxes */
			tb_RegAddress.Clear();
			tb_RegValue.Clear();
			btn_apply.Enabled = false;
			is_applyclick = false;
			tableLayoutPanel1.Select();
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Writes only what the user changed: each block compares a cached field with its control
		/// and calls the matching writer when they differ. For example, if trb_led2 moves from 10
		/// to 12 and nothing else changes, only ILED2_FINE in LED_TRIM is written, with 12, and
		/// Track_Led2 becomes 12. Calculate_power runs last, and an exception from it is written to
		/// the console rather than rethrown.
		/// </summary>
		public void UpdateDeviceRegisters()
		{
			Cursor.Current = Cursors.WaitCursor;
			/*Update sampling frequency*/
			if (Samp_Frequency != num_sampfrequency.Value)
			{
				Write_Sampling_Frequency();
				UpdateSamplingFrequency();
			}
			/*******Update Decimation rate**********/
			if (dec_rate != cmb_decrate.SelectedIndex)
			{
				Write_DecRate();
				UpdateSamplingFrequency();
			}

			if (Led_selectA != cmb_LedSelect_A.SelectedIndex)
			{
				LEDselectA();
			}
			if (Led_selectB != cmb_LedSelect_B.SelectedIndex)
			{
				LEDselectB();
			}
			/*******Update Fine Current**********/
			if (Track_Led1 != trb_led1.Value)
			{
				Track_Led1 = trb_led1.Value;
				RegisterAccess.I2CSetRegisterFieldValue("LED_TRIM", "ILED1_FINE", Track_Led1, false);

			}
			if (Track_Led2 != trb_led2.Value)
			{
				Track_Led2 = trb_led2.Value;
				RegisterAccess.I2CSetRegisterFieldValue("LED_TRIM", "ILED2_FINE", Track_Led2, false);

			}
			if (Track_Led3 != trb_led3.Value)
			{
				Track_Led3 = trb_led3.Value;
				RegisterAccess.I2CSetRegisterFieldValue("LED_TRIM", "ILED3_FINE", Track_Led3, false);
			}

			/********Update Led Current********/
			if (Ledcurrent1_index != cmb_ledcoarse1.SelectedIndex || LedPercent1_index != cmb_ledscalefactor1.SelectedIndex)
			{
				LEDCurrent1();
			}
			if (Ledcurrent2_index != cmb_ledcoarse2.SelectedIndex || LedPercent2_index != cmb_ledscalefactor2.SelectedIndex)
			{
				LEDCurrent2();
			}
			if (Ledcurrent3_index != cmb_ledcoarse3.SelectedIndex || LedPercent3_index != cmb_ledscalefactor3.SelectedIndex)
			{
				LEDCurrent3();
			}

			/******Update Led mode*******/
			if (Led_statusA != cmb_ledstatus_A.SelectedIndex)
			{
				LEDStatusA();
			}
			if (Led_statusB != cmb_ledstatus_B.SelectedIndex)
			{
				LEDStatusB();
			}

			/******Update Pulse period********/
			if (Pulse_PeriodA != num_pulseA.Value)
			{
				Write_PulsePeriod_A();
			}

			/******Update Pulse period********/
			if (Pulse_PeriodB != num_pulseB.Value)
			{
				Write_PulsePeriod_B();
			}

			// Pulse width and offset go through one writer, which is called when either of them
			// differs.
			if (Pulse_WidthA != numpulsewidth_A.Value || Pulse_OffsetA != num_pulseOffsetA.Value)
			{
				write_pulsewidth_offset_A();
			}

			if (Pulse_WidthB != num_PulsewidthB.Value || Pulse_OffsetB != num_pulseOffsetB.Value)
			{
				write_pulsewidth_offset_B();
			}

			if (AFE_FineOffsetA != (int)num_AFEfineOffsetA.Value || AFE_OffsetA != num_AFEoffsetA.Value || AFE_WidthA != numAFEwidth_A.Value)
			{
				write_AFEcontrols_A();
			}

			if (AFE_FineOffsetB != num_AFEfineOffsetB.Value || AFE_OffsetB != num_AFEoffsetB.Value || AFE_WidthB != num_AFEwidthB.Value)
			{
				write_AFEcontrols_B();
			}
			if (FloatwidthA != num_floatwidthA.Value)
			{
				write_FloatWidthA();
			}
			if (FloatwidthB != num_floatwidthB.Value)
			{
				write_FloatWidthB();
			}
			if (Float2timeA != num_float2timeA.Value)
			{
				write_Float2timeA();
			}

			if (Float2timeB != num_float2timeB.Value)
			{
				write_Float2timeB();
			}

			if (TIA_selectedGain_A != cmb_TIAgain_A.SelectedIndex)
			{
				TIAgainA();
			}

			if (TIA_selectedGain_B != cmb_TIAgain_B.SelectedIndex)
			{
				TIAgainB();
			}

			// A second sampling-frequency write happens when Samp_Frequency still differs from the
			// control after the writes above.
			if (Samp_Frequency != num_sampfrequency.Value)
			{
				Write_Sampling_Frequency();
				UpdateSamplingFrequency();
			}

			try
			{
				/*********  Update high level calculation *********/
				Calculate_power();
			}
			catch (Exception ex)
			{
				Console.WriteLine("Exception " + ex);
			}

			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Read-modify-write of INT_AVG_MODE: the selected decimation index is placed with
		/// setBitValues at bounds 4–6 and again at 8–10, so both fields carry the same index. The
		/// register is written only when the result is below MAX_VAL. dec_rate takes the new index
		/// in either case.
		/// </summary>
		private void Write_DecRate()
		{
			int selectedindex = Convert.ToInt32(cmb_decrate.SelectedIndex);

			value = (ushort)RegisterAccess.I2CGetRegisterValue("INT_AVG_MODE");

			value = (ushort)BitValueReader.setBitValues(value, (int)selectedindex, 4, 6);
			value = (ushort)BitValueReader.setBitValues(value, (int)selectedindex, 8, 10);

			if (value < MAX_VAL)
			{
				RegisterAccess.I2CSetRegisterValue("INT_AVG_MODE", value);
			}
			dec_rate = selectedindex;
		}

		/// <summary>
		/// Computes the displayed LED1 current from the three controls without touching the device.
		/// It multiplies a coarse term 50.3 + 19.8 × coarse index, a fine term 0.74 + 0.022 ×
		/// trackbar value, and a scale term chosen by chip id. Example: coarse 2, fine 10, scale 1
		/// on chip id 0x916 or above gives 89.9 × 0.96 × 1.0 = 86.30.
		/// </summary>
		private void led1_final_current_change()
		{
			int ledcoarse1 = cmb_ledcoarse1.SelectedIndex;
			int ledfine1 = trb_led1.Value;
			toolTip1.SetToolTip(trb_led1, ledfine1.ToString());
			int ledscalefactor1 = cmb_ledscalefactor1.SelectedIndex;
			float current = 50.3f + 19.8f * ledcoarse1, fine_current = 0.74f + 0.022f * ledfine1, fcurrent = 0;

			// At chip id 0x916 or above, the scale term is 0.1 for index 0 and 1.0 for index 1.
			// Below that id it is 0.4 for index 0 and 1.0 for index 1.
			if (m_driverclass.chipid >= 0x916)
			{
				fcurrent = 0.1f + 0.9f * ledscalefactor1;
			}
			else
			{
				fcurrent = 0.4f + 0.6f * ledscalefactor1;
			}


			// "F2" formats the product with two decimals, so 86.304 shows as 86.30.
			tb_final_led1.Text = (current * fine_current * fcurrent).ToString("F2");

		}

		/// <summary>
		/// Same formula as led1_final_current_change, using the LED2 coarse box, trackbar and scale
		/// box and writing to tb_final_led2.
		/// </summary>
		private void led2_final_current_change()
		{
			int ledcoarse2 = cmb_ledcoarse2.SelectedIndex;
			int ledfine2 = trb_led2.Value;
			toolTip1.SetToolTip(trb_led2, ledfine2.ToString());
			int ledscalefactor2 = cmb_ledscalefactor2.SelectedIndex;
			float current = 50.3f + 19.8f * ledcoarse2, fine_current = 0.74f + 0.022f * ledfine2, fcurrent = 0;

			if (m_driverclass.chipid >= 0x916)
			{
				fcurrent = 0.1f + 0.9f * ledscalefactor2;
			}
			else
			{
				fcurrent = 0.4f + 0.6f * ledscalefactor2;
			}

			tb_final_led2.Text = (current * fine_current * fcurrent).ToString("F2");

		}
		/// <summary>
		/// Same formula as led1_final_current_change, using the LED3 controls and writing to
		/// tb_final_led3.
		/// </summary>
		private void led3_final_current_change()
		{
			int ledcoarse3 = cmb_ledcoarse3.SelectedIndex;
			int ledfine3 = trb_led3.Value;
			toolTip1.SetToolTip(trb_led3, ledfine3.ToString());
			int ledscalefactor3 = cmb_ledscalefactor3.SelectedIndex;
			float current = 50.3f + 19.8f * ledcoarse3, fine_current = 0.74f + 0.022f * ledfine3, fcurrent = 0;

			if (m_driverclass.chipid >= 0x916)
			{
				fcurrent = 0.1f + 0.9f * ledscalefactor3;
			}
			else
			{
				fcurrent = 0.4f + 0.6f * ledscalefactor3;
			}

			tb_final_led3.Text = (current * fine_current * fcurrent).ToString("F2");

		}
		/// <summary>
		/// Caches the coarse index in Ledcurrent1_index before writing, so UpdateDeviceRegisters
		/// finds no difference next time. LEDpercent, called inside LED_Current, caches the scale
		/// index.
		/// </summary>
		private void LEDCurrent1()
		{
			string mode = "", led = "";
			int ledcurrent = 0;

			mode = "SLOTA_LED_DIS";
			led = "LED1_DRV";
			ledcurrent = cmb_ledcoarse1.SelectedIndex;
			Ledcurrent1_index = ledcurrent;
			LED_Current(mode, led, ledcurrent);

		}
		/// <summary>
		/// Same as LEDCurrent1 for LED2_DRV, caching into Ledcurrent2_index.
		/// </summary>
		private void LEDCurrent2()
		{
			string mode = "", led = "";
			int ledcurrent = 0;

			mode = "SLOTA_LED_DIS";
			led = "LED2_DRV";
			ledcurrent = cmb_ledcoarse2.SelectedIndex;
			Ledcurrent2_index = ledcurrent;
			LED_Current(mode, led, ledcurrent);
		}
		/// <summary>
		/// Same as LEDCurrent1 for LED3_DRV, caching into Ledcurrent3_index.
		/// </summary>
		private void LEDCurrent3()
		{
			string mode = "", led = "";
			int ledcurrent = 0;

			mode = "SLOTA_LED_DIS";
			led = "LED3_DRV";
			ledcurrent = cmb_ledcoarse3.SelectedIndex;
			Ledcurrent3_index = ledcurrent;
			LED_Current(mode, led, ledcurrent);
		}
		/// <summary>
		/// Read-modify-write of the named LED register. The coarse index goes in with setBitValues
		/// bounds 0–3, then LEDpercent sets bit 13 from the matching scale-factor box. The register
		/// is written only when the combined value is below 0x10000.
		/// </summary>
		public void LED_Current(String mode, string LED, int currentindex)
		{

			int current = 0x0, current_mask = 0x010000, ledcurrent = 0;

			ledcurrent = currentindex;
			current = (ushort)RegisterAccess.I2CGetRegisterValue(LED);
			current = (ushort)BitValueReader.setBitValues(current, (int)ledcurrent, 0, 3);
			current = LEDpercent(current, LED);

			if (current < current_mask)
			{
				RegisterAccess.I2CSetRegisterValue(LED, current);
			}
		}
		/// <summary>
		/// Sets bit 13 of value to the LED's scale-factor index (0 or 1) and records that index;
		/// for example, 0x0003 with index 1 gives 0x2003. Any other selection leaves both value and
		/// the cached index untouched. An LED name other than the three checked returns value
		/// unchanged.
		/// </summary>
		public int LEDpercent(int value, string LED)
		{

			if (LED == "LED1_DRV")
			{
				if (cmb_ledscalefactor1.SelectedIndex == 1)
				{
					value = (ushort)BitValueReader.setBitValues(value, 0x1, 13, 13);
					LedPercent1_index = 1;
				}
				else if (cmb_ledscalefactor1.SelectedIndex == 0)
				{
					value = (ushort)BitValueReader.setBitValues(value, 0x0, 13, 13);
					LedPercent1_index = 0;
				}

			}
			if (LED == "LED2_DRV")
			{
				if (cmb_ledscalefactor2.SelectedIndex == 1)
				{
					value = (ushort)BitValueReader.setBitValues(value, 0x1, 13, 13);
					LedPercent2_index = 1;
				}
				else if (cmb_ledscalefactor2.SelectedIndex == 0)
				{
					value = (ushort)BitValueReader.setBitValues(value, 0x0, 13, 13);
					LedPercent2_index = 0;
				}

			}
			if (LED == "LED3_DRV")
			{
				if (cmb_ledscalefactor3.SelectedIndex == 1)
				{
					value = (ushort)BitValueReader.setBitValues(value, 0x1, 13, 13);
					LedPercent3_index = 1;
				}
				else if (cmb_ledscalefactor3.SelectedIndex == 0)
				{
					value = (ushort)BitValueReader.setBitValues(value, 0x0, 13, 13);
					LedPercent3_index = 0;
				}

			}
			return value;
		}
	}
}
