/*
 * Shows the ADXL register list from the shared RegisterClass in an editable grid, and binds the
 * window's other controls to the shared AdxlHighlevelConfigViewModel. The constructor hands the
 * view model three callbacks into this window: register reloads and Apply repaint the grid, and
 * ODR changes forward the selected ODR index through ODRWriteCallback. A cell edit must first pass
 * gates based on multi-view, DCB presence, playback and NAND Flash logging state. It must then
 * parse as one byte, after which it is published through the Mediator as "RegisterValueUpdated".
 * The row-edit handler reruns the same gates and checks on the saved text before publishing
 * "UpdateADXLApplyButton". Closing only hides the window, so the shared instance keeps its state
 * between showings.
 */
using MahApps.Metro.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Windows.Media;
using Analog.Generic;
using MVVM_Framework;
using System.Windows.Input;
using System.Text.RegularExpressions;
using System.Reflection;
using Analog.Register;
using System.Data;
using Analog.NetworkTransferClass;
using System.Globalization;
using HighLevelADXL;
using System.Windows.Controls.Primitives;
using Analog.DriverClasses;

namespace HighLevelAdxl
{
	public partial class AdxlHighLevelConfiguration : MetroWindow
	{
		/// <summary>
		/// Built when the type is first used; the Instance property returns this same window every
		/// time.
		/// </summary>
		private static readonly AdxlHighLevelConfiguration m_instance = new AdxlHighLevelConfiguration();
		/// <summary>
		/// Invoked by ODRChanged with the view model's SelectedIndexODR; while it is null, ODR
		/// changes reach no one.
		/// </summary>
		public Action<int> ODRWriteCallback;
		/// <summary>
		/// UI Highlight Color
		/// </summary>
		const string Toolstrip_ForegroundBrush = "#29BCE6";

		#region Public Member Variable
		/// <summary>
		/// The constructor assigns this same singleton again before it sets DataContext, so both
		/// point at one view model.
		/// </summary>
		AdxlHighlevelConfigViewModel vm_config = AdxlHighlevelConfigViewModel.Instance;
        public Analog.Register.RegisterClass rc = Analog.Register.RegisterClass.ADXLRegInstance;
		private M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
		private readonly Analog.DriverClasses.DriverClass driverclass = Analog.DriverClasses.DriverClass.Instance;

		/// <summary>
		/// Holds the text of the last committed cell edit so that RowEditEnding, whose arguments
		/// carry no text, can check the same value; WPF raises CellEditEnding before RowEditEnding.
		/// Empty until the first edit.
		/// </summary>
		string updatedRegisterValue = "";
		DataRowView rowBeingEdited = null;
		public static AdxlHighLevelConfiguration Instance
		{
			get
			{
				return m_instance;
			}
		}

		#endregion

		#region Constructor
		/// <summary>
		/// InitializeComponent must run first so RegisterdataGrid exists. init_params runs before
		/// the view model is given this window's callbacks.
		/// </summary>
		public AdxlHighLevelConfiguration()
		{

			InitializeComponent();
			vm_config = AdxlHighlevelConfigViewModel.Instance;
			DataContext = vm_config;
			vm_config.init_params();

			RegisterdataGrid.ItemsSource = rc.m_regBindingList;
			vm_config.OnRegisterConfigUpdate = UpdateDataGridSourceUpdate;
			vm_config.OnApplyClicked = UpdateDataGridRowColor;
			vm_config.ODRUpdated = ODRChanged;
		}
		#endregion


		#region Public Methods
		/// <summary>
		/// Rebinds and refreshes the grid, then resets text colour to black. ContainerFromIndex
		/// returns null for rows that have no generated container yet, so only rows with containers
		/// are repainted.
		/// </summary>
		public void UpdateDataGridSourceUpdate(bool status)
		{
				RegisterdataGrid.ItemsSource = rc.m_regBindingList;
				RegisterdataGrid.Items.Refresh();
                for (int rowCount = 0; rowCount < rc.m_regBindingList.Count; rowCount++)
                {
                    DataGridRow row = RegisterdataGrid.ItemContainerGenerator.ContainerFromIndex(rowCount) as DataGridRow;
                    if (row != null)
                    {
                        row.Foreground = Brushes.Black;
                    }
                }
        }

		/// <summary>
		/// Repaints the foreground only; the LightGray background set on an edited row in
		/// CellEditEnding is left as it is.
		/// </summary>
		public void UpdateDataGridRowColor(int rowCount)
		{
			for (int rowsCount = 0; rowsCount < rc.m_regBindingList.Count; rowsCount++)
			{
				DataGridRow row = RegisterdataGrid.ItemContainerGenerator.ContainerFromIndex(rowsCount) as DataGridRow;
				if (row != null)
				{
					row.Foreground = Brushes.Black;
				}
			}
		}
        public void UpdateODRControl(bool status)
        {
			cmb_ODRSelection.IsEnabled = status;
        }
		/// <summary>
		/// Any exception is written to the console and not rethrown, so callers get no signal of
		/// failure.
		/// </summary>
		public void ParseRegisters()
		{
			try
			{
				if (!initXMLRegData())
				{
					AlertDialog.MessageBoxShow("Register Load Failed", "Register load failed", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Alert);
					return;
				}
			}
			catch(Exception e)
			{
				Console.WriteLine(e.Message);
			}
	    }

		/// <summary>
		/// Re-reads the shared RegisterClass instance and points the grid at its binding list; the
		/// shown body returns true.
		/// </summary>
		public bool initXMLRegData()
		{
			rc = Analog.Register.RegisterClass.ADXLRegInstance;
			RegisterdataGrid.ItemsSource = rc.m_regBindingList;
			return true;
		}
		public void UpdateDeviceRegisters()
		{
			vm_config.UpdateDeviceRegisters();
		}
		public void UpdateODRIndex(int index)
		{
			vm_config.UpdateODRIndex(index);
		}
		public void WriteODR()
		{
			vm_config.Write_ODR(vm_config.SelectedIndexODR);
		}

		public void ODRChanged()
		{
			ODRWriteCallback?.Invoke(vm_config.SelectedIndexODR);
		}

		public void ResetxmlInitialization()
		{
			vm_config.ResetxmlInitialization();
		}

		#endregion

		#region Private Methods
		
		/// <summary>
		/// Handles typed text. The pattern matches a run of characters outside 0-9, a-f, A-F, x and
		/// X ending the input, and setting Handled drops that input. For example, "g" is blocked
		/// while "B" and "x" get through.
		/// </summary>
		private void NumberValidationTextBox(object sender, TextCompositionEventArgs e)
		{
			Regex regex = new Regex("[^0-9a-fA-FxX]+$"); //regex that matches disallowed text
			e.Handled = regex.IsMatch(e.Text);
		}

		private void RegisterdataGrid_PreviewKeyDown(object sender, KeyEventArgs e)
		{
		}

		/// <summary>
		/// Checks an edited register value and publishes it. Every rejection puts the row's stored
		/// value back into the editor before returning, so a refused edit never stays in the cell.
		/// </summary>
		private void RegisterdataGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
		{
			try
			{
				if (e.EditAction == DataGridEditAction.Cancel)
				{
					return;
				}
				char[] delimiterChars = { ' ' };
				int parsed;

				// Only the part before the first space is used as the register name, so a name
				// such as "FILTER_CTL 0x2C" becomes "FILTER_CTL".
				string regName = rc.m_regBindingList[e.Row.GetIndex()].Name.Split(delimiterChars)[0];
				string regValue = rc.m_regBindingList[e.Row.GetIndex()].Value;
				string regNameMod = regName;

				TextBox t = e.EditingElement as TextBox;
				string result = t.Text;
				updatedRegisterValue = t.Text;

				// In multi-view with the ADXL DCB present, no register may be edited at all.
				if(uarttransferclass.isMultiView && uarttransferclass.isDCBPresentADXL)
				{
					string message = "Note: ADXL DCB is present. Configuration changes are not allowed.";
					AlertDialog.MessageBoxShow(message, "Changes not allowed", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Alert);
					t.Text = regValue;
					return;
				}

				// In multi-view, FILTER_CTL and POWER_CTL may be changed only while neither
				// playback nor NAND Flash logging is active. Every other register may be changed
				// only while one of them is active.
				if (uarttransferclass.isMultiView)
				{
					if (regName.Contains("FILTER_CTL") || regName.Contains("POWER_CTL"))
					{
						if (driverclass.is_adxl_playclicked)
						{
							t.Text = regValue;
							string message = "Note: Stop Playback to edit this register value";
							AlertDialog.MessageBoxShow(message, "Change not allowed", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Alert);
							return;
						}
						else if(uarttransferclass.Multiview_nandflash_enabled_state)
                        {
							t.Text = regValue;
							string message = "Note: Stop NAND Flash logging to edit this register value";
							AlertDialog.MessageBoxShow(message, "Change not allowed", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Alert);
							return;
						}
                    }
					else
					{
						if (!driverclass.is_adxl_playclicked && !uarttransferclass.Multiview_nandflash_enabled_state)
						{
							t.Text = regValue;
							string message = "Note: Changes apart from Highlevel and associated registers i.e FILTER_CTL(0x2C) and POWER_CTL(0x2D) are allowed only during playback/NAND Flash logging.";
							AlertDialog.MessageBoxShow(message, "Change not allowed", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Alert);
							return;
						}
					}
				}
				else
                {
					// Outside multi-view, any edit is refused while playback runs, and a warning
					// goes through the view model instead of a dialog.
					if (driverclass.is_adxl_playclicked)
					{
						t.Text = regValue;
						string message = "Stop Playback to Change the Settings";
						vm_config.DisplayMessage(message, null, (int)AlertLevel.WARNING);
						return;
					}
				}

				// With a lowercase "0x" prefix, at most two hex digits are accepted, so "0x1A"
				// gives 26 and "0xFF" gives the largest value, 255. A bare "0x" leaves an empty
				// string, which fails to parse. "0X" falls through to the decimal branch and fails
				// there.
				if (result.StartsWith("0x"))
				{
					if (result.Length > 4)
					{
						string message = "Invalid register value, Please enter valid value";
						vm_config.DisplayMessage(message, null, (int)AlertLevel.ERROR);
						t.Text = regValue;
						return;
					}
					else if (!int.TryParse(result.Substring(2), System.Globalization.NumberStyles.HexNumber, null, out parsed))
					{
						string message = "Invalid register value, Please enter valid value";
						vm_config.DisplayMessage(message, null, (int)AlertLevel.ERROR);
						t.Text = regValue;
						return;
					}
				}
				else
				{
					// Decimal input is limited to three characters and 0–255, so "256" and "-1"
					// are both rejected even though they parse.
					if (result.Length > 3)
					{
						string message = "Invalid register value, Please enter valid value";
						vm_config.DisplayMessage(message, null, (int)AlertLevel.ERROR);
						t.Text = regValue;
						return;
					}
					else if (!int.TryParse(result, System.Globalization.NumberStyles.Integer, null, out parsed) || parsed < 0 || parsed > 255)
					{
						string message = "Invalid register value, Please enter valid value";
						vm_config.DisplayMessage(message, null, (int)AlertLevel.ERROR);
						t.Text = regValue;
						return;
					}

				}

				// Greys the grid's selected row to show an edit is pending; the next
				// UpdateDataGridRowColor call does not clear this.
				DataGridRow row = RegisterdataGrid.ItemContainerGenerator.ContainerFromIndex(RegisterdataGrid.SelectedIndex) as DataGridRow;
				if (row != null)
				{
					row.Background = Brushes.LightGray;
				}

				// Publishes a one-entry dictionary of register name to parsed value. FILTER_CTL
				// and POWER_CTL set the high-level flag, and all other registers set the
				// other-register flag.
				if (rc != null && regNameMod != null)
				{
					Dictionary<string, int> reg = new Dictionary<string, int>();
					reg.Add(regNameMod, parsed);
					Mediator.Notify("RegisterValueUpdated", reg);

					if (!regName.Contains("FILTER_CTL") && !regName.Contains("POWER_CTL"))
					{
						vm_config.IsOtherRegisterValueChanged = true;
					}
					else
					{
						vm_config.IsHighlevelRegisterValueChanged = true;
					}
				}
				else
				{
					t.Text = regValue;
					ExceptionPrint.PrintError(base.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Format("Err (1): {0} {1}", rc, regNameMod), false);
				}
			}
			catch (Exception ex)
			{
				// This also catches the case where the editing element is not a TextBox, because t
				// is then null and reading its Text throws.
				Console.WriteLine(ex.Message);
			}

		}

	

		/// <summary>
		/// Each mouse-enter and mouse-leave pair swaps a window resource brush between the
		/// highlight colour and white; the XAML is expected to reference these resource keys
		/// dynamically.
		/// </summary>
		private void toolStrip_LocalLoad_MouseEnter(object sender, MouseEventArgs e)
		{
		
			Resources["LoadDCFG_HighlightBrush"] = (Brush)new System.Windows.Media.BrushConverter().ConvertFrom(Toolstrip_ForegroundBrush);
		}

		private void toolStrip_LocalLoad_MouseLeave(object sender, MouseEventArgs e)
		{
			Resources["LoadDCFG_HighlightBrush"] = new SolidColorBrush(Colors.White);
		}

		private void toolStrip_CloudLoad_MouseEnter(object sender, MouseEventArgs e)
		{
			Resources["RemoteDCFG_HighlightBrush"] = (Brush)new System.Windows.Media.BrushConverter().ConvertFrom(Toolstrip_ForegroundBrush);
		}

		private void toolStrip_CloudLoad_MouseLeave(object sender, MouseEventArgs e)
		{
			Resources["RemoteDCFG_HighlightBrush"] = new SolidColorBrush(Colors.White);
		}

		private void toolStrip_SaveConfig_MouseEnter(object sender, MouseEventArgs e)
		{
			Resources["SaveDCFG_HighlightBrush"] = (Brush)new System.Windows.Media.BrushConverter().ConvertFrom(Toolstrip_ForegroundBrush);
		}

		private void toolStrip_SaveConfig_MouseLeave(object sender, MouseEventArgs e)
		{
			Resources["SaveDCFG_HighlightBrush"] = new SolidColorBrush(Colors.White);
		}

		private void btn_ApplyConfig_MouseEnter(object sender, MouseEventArgs e)
		{
			vm_config.Apply_HighlightBrush = (Brush)new System.Windows.Media.BrushConverter().ConvertFrom(Toolstrip_ForegroundBrush);
		}

		/// <summary>
		/// Leaving Apply restores white only while Apply is enabled; otherwise the brush goes grey
		/// to match the disabled look.
		/// </summary>
		private void btn_ApplyConfig_MouseLeave(object sender, MouseEventArgs e)
		{
			if (vm_config.IsApplyEnabled == true)
			{
				vm_config.Apply_HighlightBrush = new SolidColorBrush(Colors.White);
			}
			else
			{
				vm_config.Apply_HighlightBrush = new SolidColorBrush(Colors.Gray);
			}
		}

		private void btn_Reset_MouseEnter(object sender, MouseEventArgs e)
		{
			Resources["Reset_HighlightBrush"] = (Brush)new System.Windows.Media.BrushConverter().ConvertFrom(Toolstrip_ForegroundBrush);
		}

		private void btn_Reset_MouseLeave(object sender, MouseEventArgs e)
		{
			Resources["Reset_HighlightBrush"] = new SolidColorBrush(Colors.White);
		}
		#endregion

		private void RegisterdataGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
		{
		}
		private void RegisterdataGrid_AutoGeneratedColumns(object sender, EventArgs e)
		{
			DataGrid datagrid = sender as DataGrid;
			datagrid.Columns[0].IsReadOnly = true;
			datagrid.Columns[1].IsReadOnly = false;

		}

		private void RegisterdataGrid_Error(object sender, ValidationErrorEventArgs e)
		{
		}
	
		/// <summary>
		/// With no selection, SelectedIndex is -1 and no container is found, so nothing is
		/// refreshed. The finally block clears the wait cursor even when the refresh throws.
		/// </summary>
		private void ContextMenuRefresh_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				Mouse.OverrideCursor = Cursors.Wait;
				DataGridRow row = RegisterdataGrid.ItemContainerGenerator.ContainerFromIndex(RegisterdataGrid.SelectedIndex) as DataGridRow;
				if (row != null)
				{
					rc.DoBindingListRegisterRefresh(RegisterdataGrid.SelectedIndex);
					RegisterdataGrid.ItemsSource = rc.m_regBindingList;
					RegisterdataGrid.Items.Refresh();
				}
				Mouse.OverrideCursor = null;
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
			finally
			{
				Mouse.OverrideCursor = null;
			}
		}
		
		/// <summary>
		/// Re-reads every register through RegisterClass, lets the view model update its device
		/// registers, then rebinds so the grid shows the new values.
		/// </summary>
		private void ContextMenuRefreshAll_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				Mouse.OverrideCursor = Cursors.Wait;
				rc.UpdateRegisterView("All",true);
				vm_config.UpdateDeviceRegisters();
				RegisterdataGrid.ItemsSource = rc.m_regBindingList;
				RegisterdataGrid.Items.Refresh();
				Mouse.OverrideCursor = null;
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
			finally
			{
				Mouse.OverrideCursor = null;
			}
		}
		
		private void SnackbarContent_ActionClick(object sender, RoutedEventArgs e)
		{
		}
		
		/// <summary>
		/// Cancelling the close and hiding the window keeps the shared instance usable for the next
		/// showing; the Mediator is told the window went away.
		/// </summary>
		private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = true;
			this.Hide();
			Mediator.Notify("ADXLHighlevelWindowClosed", "");
		}

		/// <summary>
		/// Clears is_xmlinitialized before InitRegisterUpdate runs, then clears all three change
		/// flags so freshly loaded values are not treated as pending edits.
		/// </summary>
		private void AdxlConfigWindow_Loaded(object sender, RoutedEventArgs e)
		{
			Mouse.OverrideCursor = Cursors.Wait;
			var obj = this.DataContext as AdxlHighlevelConfigViewModel;
			uarttransferclass.is_xmlinitialized = false;
			obj.InitRegisterUpdate();
			obj.IsHighLevelChanged = false;
			obj.IsOtherRegisterValueChanged = false;
			obj.IsHighlevelRegisterValueChanged = false;
			Mouse.OverrideCursor = null;
		}

		/// <summary>
		/// Reruns the CellEditEnding gates and value checks on updatedRegisterValue without showing
		/// any message, because the cell handler already reported them. Only a value that passes
		/// every check triggers "UpdateADXLApplyButton".
		/// </summary>
		private void RegisterdataGrid_RowEditEnding(object sender, DataGridRowEditEndingEventArgs e)
        {
			try
            {
				char[] delimiterChars = { ' ' };
				int parsed;

				string regName = rc.m_regBindingList[e.Row.GetIndex()].Name.Split(delimiterChars)[0];
				string regValue = rc.m_regBindingList[e.Row.GetIndex()].Value;
				string regNameMod = regName;
				string result = updatedRegisterValue;

				if (uarttransferclass.isMultiView && uarttransferclass.isDCBPresentADXL)
				{					
					return;
				}

				if (uarttransferclass.isMultiView)
				{
					if (regName.Contains("FILTER_CTL") || regName.Contains("POWER_CTL"))
					{
						if (driverclass.is_adxl_playclicked)
						{						
							return;
						}
						else if (uarttransferclass.Multiview_nandflash_enabled_state)
						{							
							return;
						}
					}
					else
					{
						if (!driverclass.is_adxl_playclicked && !uarttransferclass.Multiview_nandflash_enabled_state)
						{							
							return;
						}
					}
				}
				else
				{
					if (driverclass.is_adxl_playclicked)
					{
						return;
					}
				}

				if (result.StartsWith("0x"))
				{
					if (result.Length > 4)
					{					
						return;
					}
					else if (!int.TryParse(result.Substring(2), System.Globalization.NumberStyles.HexNumber, null, out parsed))
					{						
						return;
					}
				}
				else
				{
					if (result.Length > 3)
					{
						return;
					}
					else if (!int.TryParse(result, System.Globalization.NumberStyles.Integer, null, out parsed) || parsed < 0 || parsed > 255)
					{
						return;
					}
				}				

				if (rc != null && regNameMod != null)
                {
					Mediator.Notify("UpdateADXLApplyButton", "");				
				}
				else
				{				
					ExceptionPrint.PrintError(base.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Format("Err (1): {0} {1}", rc, regNameMod), false);
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
		}

		/// <summary>
		/// The Range, LowNoiseMode and ODR selection handlers all ask the view model to recompare
		/// the high-level settings; exceptions are only logged, so a failure leaves the selection
		/// in place.
		/// </summary>
		private void Range_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
			try
			{
				if (vm_config != null)
				{
					vm_config?.CheckHighLevelChanges();
				}
			}
			catch(Exception ex)
            {
				Console.WriteLine("Exception in Range_SelectionChanged API" + ex.Message);
			}
		}

		private void LowNoiseMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			try
			{
				if (vm_config != null)
				{
					vm_config?.CheckHighLevelChanges();
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine("Exception in LowNoiseMode_SelectionChanged API" + ex.Message);
			}
		}

		private void ODR_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			try
			{
				if (vm_config != null)
				{
					vm_config?.CheckHighLevelChanges();
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine("Exception in ODR_SelectionChanged API" + ex.Message);
			}
		}

		/// <summary>
		/// IsVisibleChanged fires on both hide and show; the register lists are rebuilt only when
		/// the window has become visible.
		/// </summary>
		private void ADXLConfigWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			try
			{
				if (this.Visibility == Visibility.Visible)
				{
					if (vm_config != null)
					{
						vm_config?.InitRegLists();
					}
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine("Exception in ADXLConfigWindow_IsVisibleChanged API:" + ex.Message);
			}
		}
	}
}
