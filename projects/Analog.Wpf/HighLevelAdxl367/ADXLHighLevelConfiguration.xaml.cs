/*
 * Code-behind for the ADXL367 high-level configuration window. It binds a register grid to the
 * shared register list, hands the view model callbacks for refreshing the grid and resetting row
 * colours, and checks hand-edited register values. A cell edit is checked against the multi-view,
 * DCB, playback and NAND-logging state and against the value format, then published as
 * "RegisterValueUpdated". The row edit that follows repeats the same checks silently on the text
 * the cell edit stored in updatedRegisterValue, and on success publishes "UpdateADXLApplyButton".
 * Closing only hides the window, so the one static instance is reused for the life of the process.
 */
using Analog;
using Analog.Generic;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace HighLevelAdxl367
{
    ///<summary>
    ///Interaction logic for ADXL367 Control Window.
    /// </summary> 
    public partial class Adxl367HighLevelConfiguration : MahApps.Metro.Controls.MetroWindow
    {
        #region Property Definitions

        /// <summary>
        /// Created once when the type initialises; Window_Closing cancels every close and hides
        /// instead, so this same window object is shown again each time.
        /// </summary>
        private static readonly Adxl367HighLevelConfiguration m_instance = new Adxl367HighLevelConfiguration() { };
        public static Adxl367HighLevelConfiguration Instance
        {
            get { return m_instance; }
        }
        /// <summary>
        /// Hex colour parsed into the hover brush for the three toolstrip items; leaving an item
        /// restores white.
        /// </summary>
        private const string Toolstrip_ForegroundBrush = "#29BCE6";
        #endregion

        #region Action Class declaration
        //Action to be invoked when ODR is written.
        //This action shall  be invoked by ViewModel class to update the code behind.

        public Action<int> ODRWriteCallback;
        #endregion
        /// <summary>
        /// Holds the view model singleton; the constructor assigns the same instance again and uses
        /// it as the DataContext.
        /// </summary>
        private Adxl367HighlevelConfigViewModel vm_config = Adxl367HighlevelConfigViewModel.Instance;
        /// <summary>
        /// The grid's rows are the items of m_regBindingList, and the edit handlers index that list
        /// with e.Row.GetIndex(), so grid row order must match list order.
        /// </summary>
        public Analog.Register.RegisterClass rc = Analog.Register.RegisterClass.ADXL367RegInstance;
        private Analog.NetworkTransferClass.M2M2UARTTransferClass uarttransferclass = Analog.NetworkTransferClass.M2M2UARTTransferClass.Instance;
        private readonly Analog.DriverClasses.DriverClass driverclass = Analog.DriverClasses.DriverClass.Instance;
        /// <summary>
        /// Carries the text typed in CellEditEnding over to RowEditEnding. It is stored before any
        /// check runs, so it holds the last typed text even when that edit was rejected.
        /// </summary>
        private string updatedRegisterValue = "";
        private DataRowView rowBeingEdited;

        /// <summary>
        /// Init Function
        /// </summary>
        public Adxl367HighLevelConfiguration()
        {
            // Must run first, because the lines after it use RegisterdataGrid and the other named
            // controls.
            InitializeComponent();
            vm_config = Adxl367HighlevelConfigViewModel.Instance;
            this.DataContext = vm_config;
            // The view model is initialised only after it becomes the DataContext, so its bindings
            // already point at it while init_params runs.
            vm_config.init_params();

            RegisterdataGrid.ItemsSource = rc.m_regBindingList;
            // These delegates let the view model ask the window to rebind the grid, reset row
            // colours and react to an ODR change without holding a reference to the window.
            vm_config.OnRegisterConfigUpdate = UpdateDataGridSourceUpdate;

            vm_config.OnApplyClicked = UpdateDataGridRowColor;
            vm_config.ODRUpdated = ODRChanged;

        }

        /// <summary>
        /// Function to update data grid source on register update
        /// </summary>
        /// <param name="status"></param>
        public void UpdateDataGridSourceUpdate(bool status)
        {
            // Rebinding and then calling Refresh makes the grid regenerate its rows from the
            // current contents of the shared list.
            RegisterdataGrid.ItemsSource = rc.m_regBindingList;
            RegisterdataGrid.Items.Refresh();

            for (int i = 0; i < rc.m_regBindingList.Count; i++)
            {
                // ContainerFromIndex returns null for rows that have no generated container yet,
                // for example rows scrolled out of view, so only realised rows are recoloured.
                DataGridRow row = RegisterdataGrid.ItemContainerGenerator.ContainerFromIndex(i) as DataGridRow;
                if (row != null)
                {
                    row.Foreground = System.Windows.Media.Brushes.Black;
                }
            }
        }
        /// <summary>
        /// Function to update font colour of the row in data grid after change is applied.
        /// </summary>
        public void UpdateDataGridRowColor(int rowCount)
        {
            // The rowCount argument is not used. Every realised row is set to a black foreground,
            // the same way as after a grid rebind.
            for (int i = 0; i < rc.m_regBindingList.Count; i++)
            {
                DataGridRow row = RegisterdataGrid.ItemContainerGenerator.ContainerFromIndex(i) as DataGridRow;
                if (row != null)
                {
                    row.Foreground = System.Windows.Media.Brushes.Black;
                }
            }
            return;
        }

        /// <summary>
        /// Function to update ODR container. 
        /// If Playback is clicked, ODR selection is disabled
        /// </summary>
        /// <param name="status">true: Select ODR</param>
        public void UpdateODRControl(bool status)
        {
            // false disables the ODR combo box and true enables it again; the method has no other
            // effect.
            Cmb_ODRSelection.IsEnabled = status;
            return;
        }

        public void ParseRegisters()
        {
            try
            {
                // Any exception from loading is written to the console only, so the caller sees no
                // failure.
                if (initXMLRegData() == false)
                {
                    AlertDialog.MessageBoxShow("Register Load Failed", "Register load failed");
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }


        public bool initXMLRegData()
        {
            // Fetches the shared ADXL367 register instance again and rebinds the grid to its list;
            // as written this always reports success.
            rc = Analog.Register.RegisterClass.ADXL367RegInstance;
            RegisterdataGrid.ItemsSource = rc.m_regBindingList;
            return true;
        }


        public void UpdateDeviceRegisters()
        {


        }
        /// <summary>
        /// This method updates the ViewModel with the current selected ODR index.
        /// This is called when the user applies a DCBConfig.
        /// </summary>
        /// <param name="index">DCBConfig ODR Value</param>
        public void UpdateODRIndex(int index)
        {
            // Passes the index straight to the view model, which owns the ODR selection state.
            vm_config.UpdateODRIndex(index);
        }


        /// <summary>
        /// This method shall be called by ViewModel to write the currently selected ODR value to device register.
        /// </summary>
        public void WriteODR()
        {
            // Writes whatever ODR index the view model currently has selected.
            vm_config.Write_ODR(vm_config.SelectedIndexODR);
        }

        /// <summary>
        /// This method shall be called by device ODR build event, so that current view need to be updated.
        /// </summary>
        public void ODRChanged()
        {
        }

        /// <summary>
        /// Reset xml initialization
        /// </summary>
        public void ResetxmlInitialization()
        {
            // Only forwards to the view model; the window keeps no XML state of its own.
            vm_config.ResetxmlInitialization();

        }


        private void NumberValidationTextBox(object sender, TextCompositionEventArgs e)
        {
            // The pattern matches a run of characters other than hex digits and x/X at the end of
            // the typed text. A match marks the input handled and blocks it, so typing "g" is
            // dropped while "A" or "x" is let through.
            Regex regex = new Regex("[^0-9a-fA-FxX]+$");
            e.Handled = regex.IsMatch(e.Text);
        }


        private void RegisterdataGrid_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
        }

        /// <summary>
        /// Runs when a cell edit ends and decides whether the typed value is accepted. On each
        /// rejection the editor's text is reset to the original before returning, so the value the
        /// grid commits after this event is the unchanged one.
        /// </summary>
        private void RegisterdataGrid_CellEditEnding(object sender, System.Windows.Controls.DataGridCellEditEndingEventArgs e)
        {
            // Cancelled edits are left to the grid, and none of the checks or notifications below
            // run.
            if (e.EditAction == DataGridEditAction.Cancel)
            {
                return;
            }
            try
            {
                char[] delimiterChars = { ' ' };

                // The register name is the text up to the first space of the row's Name, or the
                // whole Name if it has no space; the checks below use it for substring matching.
                var registerName1 = rc.m_regBindingList[e.Row.GetIndex()].Name.Split(delimiterChars)[0];
                var inital_value = rc.m_regBindingList[e.Row.GetIndex()].Value;
                var registerName = registerName1;

                // If the editing element is not a TextBox this is null, the next line throws, and
                // the catch below only logs the message.
                var TextBoxValue = e.EditingElement as System.Windows.Controls.TextBox;
                string stringRegisterValue = TextBoxValue.Text;
                updatedRegisterValue = TextBoxValue.Text;
                // In multi-view with an ADXL DCB present, every register edit is refused
                // regardless of which register it is.
                if (uarttransferclass.isMultiView && (uarttransferclass.isDCBPresentADXL))
                {
                    AlertDialog.MessageBoxShow("Note: ADXL DCB is present. Configuration changes are not allowed.", "Changes not allowed");
                    TextBoxValue.Text = inital_value;
                    return;
                }

                // In multi-view, names containing FILTER_CTL or POWER_CTL may be edited only while
                // neither playback nor NAND logging is active. Every other register may be edited
                // only while at least one of them is active.
                if (uarttransferclass.isMultiView)
                {
                    if (registerName1.Contains("FILTER_CTL") || registerName1.Contains("POWER_CTL"))
                    {
                        if (driverclass.is_adxl_playclicked)
                        {
                            TextBoxValue.Text = inital_value;
                            AlertDialog.MessageBoxShow("Note: Stop Playback to edit this register value", "Change not allowed");
                            return;
                        }
                        if (uarttransferclass.Multiview_nandflash_enabled_state)
                        {
                            TextBoxValue.Text = inital_value;
                            AlertDialog.MessageBoxShow("Note: Stop NAND Flash logging to edit this register value", "Change not allowed");
                            return;
                        }
                    }
                    else // for all other registers
                    {
                        if (!driverclass.is_adxl_playclicked) // playback not clicked means only view mode. So will not allow editing.
                        {
                            if (!uarttransferclass.Multiview_nandflash_enabled_state) // dump logging also not enabled
                            {
                                TextBoxValue.Text = inital_value;
                                AlertDialog.MessageBoxShow("Note: Changes apart from Highlevel and associated registers i.e FILTER_CTL(0x2C) and POWER_CTL(0x2D) are allowed only during playback/NAND Flash logging.", "Change not allowed");
                                return;
                            }
                        }
                    }
                }
                else
                {
                    // Outside multi-view the only rule is that no register may be edited during
                    // playback, and the message goes through the view model rather than a dialog.
                    if (driverclass.is_adxl_playclicked)
                    {
                        TextBoxValue.Text = inital_value;
                        string DisplayMessage = "Stop Playback to Change the Settings";
                        vm_config.DisplayMessage(DisplayMessage, null, (int)Adxl367HighlevelConfigViewModel.MessageType.CONFIGCHANGEMESSAGE);
                        return;
                    }
                }

                // Accepted forms are "0x" plus one or two hex digits, for example "0x1F" gives 31,
                // or one to three decimal digits in 0..255, for example "200" gives 200. "0x"
                // alone, "0x123", "256" and "1000" are all rejected; "0X1F" is not treated as hex
                // and is rejected as four characters.
                int integerstringvalue;
                if (stringRegisterValue.StartsWith("0x"))
                {
                    if (stringRegisterValue.Length > 4)
                    {
                        var DisplayMessage = "Invalid register value, Please enter valid value";

                        vm_config.DisplayMessage(DisplayMessage, null, (int)Adxl367HighlevelConfigViewModel.MessageType.BADREGADDRESS);
                        TextBoxValue.Text = inital_value;
                        return;
                    }

                    // The two-digit limit above already caps hex input at 0xFF (255), so this
                    // branch has no separate range check; HexNumber also rejects a sign, so "0x-1"
                    // fails.
                    if (!Int32.TryParse(stringRegisterValue.Substring(2), System.Globalization.NumberStyles.HexNumber, null, out integerstringvalue))
                    {
                        var DisplayMessage = "Invalid register value, Please enter valid value";
                        vm_config.DisplayMessage(DisplayMessage, null, (int)Adxl367HighlevelConfigViewModel.MessageType.BADREGADDRESS);
                        TextBoxValue.Text = inital_value;
                        return;
                    }
                }
                else if (stringRegisterValue.Length > 3)
                {
                    var DisplayMessage = "Invalid register value, Please enter valid value";
                    vm_config.DisplayMessage(DisplayMessage, null, (int)Adxl367HighlevelConfigViewModel.MessageType.BADREGADDRESS);
                    TextBoxValue.Text = inital_value;
                    return;
                }
                else
                {
                    // Integer style allows a leading sign, so "-1" parses but is then rejected by
                    // the lower bound.
                    if (!int.TryParse(stringRegisterValue, System.Globalization.NumberStyles.Integer, null, out integerstringvalue) || integerstringvalue < 0 || integerstringvalue > 255)
                    {
                        var DisplayMessage = "Invalid register value, Please enter valid value";
                        vm_config.DisplayMessage(DisplayMessage, null, (int)Adxl367HighlevelConfigViewModel.MessageType.BADREGADDRESS);
                        TextBoxValue.Text = inital_value;
                        return;
                    }
                }

                //current selected register on the data grid
                DataGridRow row = RegisterdataGrid.ItemContainerGenerator.ContainerFromIndex(RegisterdataGrid.SelectedIndex) as DataGridRow;

                if (row != null)
                {
                    // A light grey background marks the row as holding a value that has been
                    // entered but not yet applied.
                    row.Background = System.Windows.Media.Brushes.LightGray;
                }

                if (rc != null && registerName != null)
                {
                    // Subscribers to "RegisterValueUpdated" receive a one-entry dictionary mapping
                    // the register name to its parsed integer value.
                    Dictionary<string, int> detail = new Dictionary<string, int>();
                    detail.Add(registerName, integerstringvalue);
                    MVVM_Framework.Mediator.Notify("RegisterValueUpdated", detail);
                    // The two conditions are complements, so exactly one flag is set: FILTER_CTL
                    // and POWER_CTL edits count as high-level register changes and all other
                    // registers as other changes.
                    if (!registerName1.Contains("FILTER_CTL") && !registerName1.Contains("POWER_CTL"))
                    {
                        vm_config.IsOtherRegisterValueChanged = true;
                    }
                    else if (registerName1.Contains("FILTER_CTL") || registerName1.Contains("POWER_CTL"))
                    {
                        vm_config.IsHighlevelRegisterValueChanged = true;
                    }

                }
                else
                {
                    TextBoxValue.Text = inital_value;
                    // Logs the register object and name and restores the original text.
                    ExceptionPrint.PrintError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, string.Format("Err (1): {0} {1}", rc, registerName), false);
                }

                return;

            }
            catch (Exception exec)
            {
                // Exceptions are only written to the console, so the grid carries on with whatever
                // text the editor holds.
                Console.WriteLine(exec.Message);
            }
        }
        private void toolStrip_LocalLoad_MouseEnter(Object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Stores the brush in the window resources under this key, so anything that looks the
            // key up picks up the new colour.
            this.Resources["LoadDCFG_HighlightBrush"] = new System.Windows.Media.BrushConverter().ConvertFrom(Toolstrip_ForegroundBrush) as System.Windows.Media.SolidColorBrush;
        }

        private void toolStrip_LocalLoad_MouseLeave(Object sender, System.Windows.Input.MouseEventArgs e)
        {
            this.Resources["LoadDCFG_HighlightBrush"] = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.White);
        }

        private void toolStrip_CloudLoad_MouseEnter(Object sender, System.Windows.Input.MouseEventArgs e)
        {
            this.Resources["RemoteDCFG_HighlightBrush"] = new System.Windows.Media.BrushConverter().ConvertFrom(Toolstrip_ForegroundBrush) as System.Windows.Media.SolidColorBrush;
        }

        private void toolStrip_CloudLoad_MouseLeave(Object sender, System.Windows.Input.MouseEventArgs e)
        {
            this.Resources["RemoteDCFG_HighlightBrush"] = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.White);
        }

        private void toolStrip_SaveConfig_MouseEnter(Object sender, System.Windows.Input.MouseEventArgs e)
        {
            this.Resources["SaveDCFG_HighlightBrush"] = new System.Windows.Media.BrushConverter().ConvertFrom(Toolstrip_ForegroundBrush) as System.Windows.Media.SolidColorBrush;
        }

        private void toolStrip_SaveConfig_MouseLeave(Object sender, System.Windows.Input.MouseEventArgs e)
        {
            this.Resources["SaveDCFG_HighlightBrush"] = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.White);
        }

        private void btn_ApplyConfig_MouseEnter(Object sender, System.Windows.Input.MouseEventArgs e)
        {

        }

        private void btn_ApplyConfig_MouseLeave(Object sender, System.Windows.Input.MouseEventArgs e)
        {



        }


        private void btn_Reset_MouseEnter(Object sender, System.Windows.Input.MouseEventArgs e)
        {

        }

        private void btn_Reset_MouseLeave(Object sender, System.Windows.Input.MouseEventArgs e)
        {

        }


        private void RegisterdataGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
        }

        private void RegisterdataGrid_AutoGeneratedColumns(object sender, EventArgs e)
        {
            DataGrid grid = sender as DataGrid;
            // The grid must generate at least two columns: the first, the name, is locked and the
            // second, the value, stays editable.
            grid.Columns[0].IsReadOnly = true;
            grid.Columns[1].IsReadOnly = false;
        }

        private void RegisterdataGrid_Error(object sender, ValidationErrorEventArgs e)
        {
        }

        private void ContextMenuRefresh_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // The wait cursor is cleared in finally as well, so an exception from the refresh
                // cannot leave it set.
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                DataGridRow row = RegisterdataGrid.ItemContainerGenerator.ContainerFromIndex(RegisterdataGrid.SelectedIndex) as DataGridRow;
                if (row != null)
                {

                    // Re-reads only the selected register, and only when its row container exists;
                    // the grid is then rebound so the new value is shown.
                    rc.DoBindingListRegisterRefresh(RegisterdataGrid.SelectedIndex);
                    RegisterdataGrid.ItemsSource = rc.m_regBindingList;
                    RegisterdataGrid.Items.Refresh();

                }
                Mouse.OverrideCursor = null;
            }
            catch (Exception offend)
            {
                Console.WriteLine(offend.Message);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        private void ContextMenuRefreshAll_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // The refresh covers every register ("All"), and the cursor reset in finally also
                // covers failures.
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                // The register view is updated before the ViewModel's device registers, then the
                // grid is rebound.
                rc.UpdateRegisterView("All");
                vm_config.UpdateDeviceRegisters();
                RegisterdataGrid.ItemsSource = rc.m_regBindingList;
                RegisterdataGrid.Items.Refresh();
                Mouse.OverrideCursor = null;
            }
            catch (Exception exec)
            {
                Console.WriteLine(exec.Message);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        private void SnackbarContent_ActionClick(object sender, System.Windows.RoutedEventArgs e)
        {

        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Cancelling the close and hiding keeps the static instance usable; subscribers to
            // "ADXL367HighlevelWindowClosed" are notified with an empty payload.
            e.Cancel = true;
            this.Hide();
            MVVM_Framework.Mediator.Notify("ADXL367HighlevelWindowClosed", "");
        }

        private void AdxlConfigWindow_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            Adxl367HighlevelConfigViewModel vm = this.DataContext as Adxl367HighlevelConfigViewModel;
            uarttransferclass.is_xmlinitialized = false; // reset xml init before performing init register update
            vm.InitRegisterUpdate();
            // The flags are cleared after the initial register update, so values read during
            // loading do not count as user changes.
            vm.IsHighLevelChanged = false;
            vm.IsOtherRegisterValueChanged = false;
            vm.IsHighlevelRegisterValueChanged = false;          
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Runs after CellEditEnding when a row edit ends. It repeats the same state and format
        /// checks with no messages, since the cell handler has already reported any problem. Only
        /// when all of them pass does it publish "UpdateADXLApplyButton".
        /// </summary>
        private void RegisterdataGrid_RowEditEnding(object sender, DataGridRowEditEndingEventArgs e)
        {
            try
            {
                char[] delimiterChars = { ' ' };
                var registerName1 = rc.m_regBindingList[e.Row.GetIndex()].Name.Split(delimiterChars)[0];
                var inital_value = rc.m_regBindingList[e.Row.GetIndex()].Value;
                var registerName = registerName1;

                // The text comes from the field set by CellEditEnding, not from the row, so that
                // handler must have run first for this edit. If no cell edit has run yet, the
                // empty string fails int.TryParse and the method returns.
                string stringRegisterValue = updatedRegisterValue;

                if (uarttransferclass.isMultiView && (uarttransferclass.isDCBPresentADXL))
                {
                    return;
                }
                if (uarttransferclass.isMultiView)
                {
                    if (registerName1.Contains("FILTER_CTL") || registerName1.Contains("POWER_CTL"))
                    {
                        if (driverclass.is_adxl_playclicked)
                        {
                            return;
                        }
                        if (uarttransferclass.Multiview_nandflash_enabled_state)
                        {
                            return;
                        }
                    }
                    else
                    {
                        if (!driverclass.is_adxl_playclicked) // playback not clicked means only view mode. So will not allow editing.
                        {
                            if (!uarttransferclass.Multiview_nandflash_enabled_state) // dump logging also not enabled
                            {
                                return;
                            }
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

                // Same format rules as CellEditEnding, but the parsed value is only checked and
                // not used.
                if (stringRegisterValue.StartsWith("0x"))
                {
                    if (stringRegisterValue.Length > 4)
                    {
                        return;
                    }

                    int hexToIntegerValue;
                    if (!Int32.TryParse(stringRegisterValue.Substring(2), System.Globalization.NumberStyles.HexNumber, null, out hexToIntegerValue))
                    {
                        return;
                    }
                }
                else if (stringRegisterValue.Length > 3)
                {
                    return;
                }
                else
                {
                    int integerstringvalue;
                    if (!int.TryParse(stringRegisterValue, System.Globalization.NumberStyles.Integer, null, out integerstringvalue) || integerstringvalue < 0 || integerstringvalue > 255)
                    {
                        return;
                    }
                }

                if (rc != null && registerName != null)
                {
                    // Published only after a value passes every check, with an empty payload.
                    MVVM_Framework.Mediator.Notify("UpdateADXLApplyButton", "");

                }
                else
                {
                    ExceptionPrint.PrintError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, string.Format("Err (1): {0} {1}", rc, registerName), false);
                }
                return;

            }
            catch (Exception exec)
            {
                Console.WriteLine(exec.Message);
            }

        }

        /// <summary>
        /// A change to the range selection asks the view model to recompare the high-level
        /// settings.
        /// </summary>
        private void Range_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {

            try
            {
                if (vm_config != null)
                {
                    vm_config?.CheckHighLevelChanges();
                }
            }
            catch (Exception offset)
            {
                Console.WriteLine("Exception in Range_SelectionChanged API" + offset.Message);
            }
        }

        /// <summary>
        /// A change to the low-noise mode selection triggers the same high-level comparison as the
        /// range selection.
        /// </summary>
        private void LowNoiseMode_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            try
            {
                if (vm_config != null)
                {
                    vm_config?.CheckHighLevelChanges();
                }
            }
            catch (Exception offset)
            {
                Console.WriteLine("Exception in LowNoiseMode_SelectionChanged API" + offset.Message);
            }
        }

        /// <summary>
        /// A change to the ODR selection triggers the same high-level comparison as the range
        /// selection.
        /// </summary>
        private void ODR_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            try
            {
                if (vm_config != null)
                {
                    vm_config?.CheckHighLevelChanges();
                }
            }
            catch (Exception offset)
            {
                Console.WriteLine("Exception in ODR_SelectionChanged API" + offset.Message);
            }
        }

        private void ADXLConfigWindow_IsVisibleChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Tests the window's current Visibility rather than the event's new value, and
                // rebuilds the register lists only when the window has just been shown.
                if (this.Visibility == System.Windows.Visibility.Visible)
                {
                    if (vm_config != null)
                    {
                        vm_config?.InitRegLists();
                    }
                }
            }
            catch (Exception exec)
            {
                Console.WriteLine("Exception in ADXLConfigWindow_IsVisibleChanged API:" + exec.Message);
            }
        }

        private void btn_WriteRegister_MouseEnter(Object sender, System.Windows.Input.MouseEventArgs e)
        {

        }

        private void btn_WriteRegister_MouseLeave(Object sender, System.Windows.Input.MouseEventArgs e)
        {
        }

        private void btn_ReadRegister_MouseEnter(Object sender, System.Windows.Input.MouseEventArgs e)
        {
        }

        private void btn_ReadRegister_MouseLeave(Object sender, System.Windows.Input.MouseEventArgs e)
        {
        }

        private void btn_Close_Click(Object sender, System.Windows.RoutedEventArgs e)
        {
            // Close passes through Window_Closing, which cancels it and hides the window instead.
            this.Close();
        }

        private void Coeff_PreviewTextInput(Object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            // Allows an optional leading minus sign, digits, and at most one decimal point. The
            // check runs on the text as it would be with the typed characters inserted at the
            // caret, so "1." plus "5" gives "1.5" and is allowed, while "1.5" plus "." gives
            // "1.5." and is blocked.
            string pattern = @"^-?\d*\.?\d*$";
            e.Handled = !Regex.IsMatch((sender as TextBox).Text.Insert((sender as TextBox).SelectionStart, e.Text), pattern);
        }
    }
}
