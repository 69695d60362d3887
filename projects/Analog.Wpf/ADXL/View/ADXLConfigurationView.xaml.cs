/*
 * Provides a single shared window for viewing and editing ADXL registers. It binds a DataGrid to
 * the RegisterClass binding list and uses the high-level config view model as its DataContext.
 * Edited values are limited to one byte (0–255) and published through the Mediator under
 * "AdxlRegisterValueUpdated". The view model calls back into the window to rebind the grid and
 * reset row colours. Hover handlers swap highlight brushes. Closing only hides the window, so the
 * same instance can be shown again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using HighLevelADXL;
using Analog.Register;
using Analog.Generic;
using MahApps.Metro.Controls;
using System.Text.RegularExpressions;
using System.ComponentModel;
using MVVM_Framework;

namespace ADXL.View
{
    public partial class ADXLConfigurationView : MetroWindow
    {
        public static ADXLConfigurationView Instance
        {
            get { return m_instance; }
        }
        private AdxlHighlevelConfigViewModel vm_config = AdxlHighlevelConfigViewModel.Instance;
        public RegisterClass rc = RegisterClass.ADXLRegInstance;
        private DataRowView rowBeingEdited = null;
        /// <summary>
        /// The static field is created when the type initializes, so the constructor below runs for
        /// the instance returned by Instance.
        /// </summary>
        private static readonly ADXLConfigurationView m_instance = new ADXLConfigurationView();
        private const string Toolstrip_ForegroundBrush = "#29BCE6";
        public ADXLConfigurationView()
        {
            InitializeComponent();
            vm_config = AdxlHighlevelConfigViewModel.Instance;
            DataContext = vm_config;
            // The view model is initialized before the grid is bound and before its callbacks are
            // connected, so the callbacks can reach the grid.
            vm_config.init_params();
            RegisterdataGrid.ItemsSource = rc.m_regBindingList;
            // These delegates let the view model ask the window to rebind the grid after a
            // register update and to reset row colours when Apply is clicked.
            vm_config.OnRegisterConfigUpdate = UpdateDataGridSourceUpdate;
            vm_config.OnApplyClicked = UpdateDataGridRowColor;
        }


        public void UpdateDataGridSourceUpdate(bool status)
        {
            // The ItemsSource is assigned again and Items.Refresh is called so the grid shows
            // values changed in the binding list.
            RegisterdataGrid.ItemsSource = rc.m_regBindingList;
            RegisterdataGrid.Items.Refresh();
            for (int i = 0; i < this.rc.m_regBindingList.Count; i++)
            {
                // ContainerFromIndex returns null for rows that have no generated container, such
                // as rows scrolled out of view, so those rows are skipped.
                DataGridRow row = this.RegisterdataGrid.ItemContainerGenerator.ContainerFromIndex(i) as DataGridRow;
                if (row != null)
                {
                    row.Foreground = Brushes.Black;
                }
            }
        }

        public void UpdateDataGridRowColor(int rowCount)
        {
           
                // The foreground of every row that has a generated container is reset to black;
                // the grid is not rebound here.
                for (int i=0; i < this.rc.m_regBindingList.Count; i++)
                {
                    DataGridRow row = this.RegisterdataGrid.ItemContainerGenerator.ContainerFromIndex(i) as DataGridRow;
                    if (row != null)
                    {
                        row.Foreground = Brushes.Black;
                    } 
                }            
        }
        public void UpdateODRControl(bool status)
        {

        }
        public void ParseRegisters()
        {
            try
            {
                // The "Register Load Failed" message appears only when initXMLRegData returns
                // false.
                if (!initXMLRegData())
                {
                    MessageBox.Show(this, "Register Load Failed");
                }
            }
            catch (Exception e) { Console.WriteLine(e.Message); }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public bool initXMLRegData()
        {
            // The shared ADXL register instance is fetched again and the grid is bound to its
            // list.
            rc = RegisterClass.ADXLRegInstance;            
            RegisterdataGrid.ItemsSource = rc.m_regBindingList;
            return true;
        }

        public void UpdateDeviceRegisters()
        {
            // The device register read is delegated to the view model; ResetxmlInitialization
            // below is delegated the same way.
            vm_config.UpdateDeviceRegisters();
        }

        public void ResetxmlInitialization()
        {
            vm_config.ResetxmlInitialization();
        }
        private void NumberValidationTextBox(object sender, TextCompositionEventArgs e)
        {
            // The regex matches a run of characters outside hex digits and x/X at the end of the
            // typed text; setting Handled blocks that input. For example, "g" is blocked while "A"
            // and "x" pass. The range check happens in CellEditEnding.
            Regex regex = new Regex("[^0-9a-fA-FxX]+$"); //regex that matches disallowed text
            e.Handled = regex.IsMatch(e.Text);
        }

        private void RegisterdataGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
           
        }

        /// <summary>
        /// Accepts "0x" plus at most two hex digits (0x00–0xFF), or at most three decimal digits
        /// (0–255). Anything else restores the previous value and shows a message. Note that "0X"
        /// is checked as decimal and then fails.
        /// </summary>
        private void RegisterdataGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            try
            {
                if (e.EditAction == DataGridEditAction.Cancel)
                {
                    // When an edit is cancelled, the stored value is left as it was and no update
                    // is published.
                    return;
                }
                char[] delimiterChars = { ' ' };

                int result;

                // The register name is the first space-separated token of the row's Name; for
                // example, "ABC 0x10" gives "ABC".
                string oldString = rc.m_regBindingList[e.Row.GetIndex()].Name.Split(delimiterChars)[0];
                // The old value is kept so that every rejected entry below can be written back
                // into the cell.
                string oldValue = (rc.m_regBindingList[e.Row.GetIndex()].Value);
                string regName = oldString;

                System.Windows.Controls.TextBox newCell = e.EditingElement as System.Windows.Controls.TextBox;
                string newString = newCell.Text;

                if (newString.StartsWith("0x"))
                {
                    // The "0x" prefix leaves room for at most two hex digits; for example, "0x1FF"
                    // has 5 characters and is rejected.
                    if (newString.Length > 4)
                    {
                        string message = "Invalid register value, "+ "Please enter valid value";
                        vm_config.DisplayMessage(message);
                        newCell.Text = oldValue;
                        return;
                    }
                    // Only the digits after the prefix are parsed, so "0x" on its own parses an
                    // empty string and is rejected.
                    if (!int.TryParse(newString.Substring(2), NumberStyles.HexNumber, null, out result))
                    {
                        string message = "Invalid register value, " + "Please enter valid value";
                        vm_config.DisplayMessage(message);
                        newCell.Text = oldValue;
                        return;
                    }

                }
                else
                {
                    // A decimal entry longer than three characters, such as "1000", is rejected
                    // before it is parsed.
                    if (newString.Length > 3)
                    {
                        string message = "Invalid register value, " + "Please enter valid value";
                        vm_config.DisplayMessage(message);
                        newCell.Text = oldValue;
                        return;
                    }

                    // NumberStyles.Integer accepts a sign, so "-1" parses and is rejected by the
                    // lower bound; "256" is rejected by the upper bound of 0xFF.
                    if (!int.TryParse(newString, NumberStyles.Integer, null, out result) || result < 0 || result > 0xFF)
                    {
                        string message = "Invalid register value, " + "Please enter valid value";
                        vm_config.DisplayMessage(message);
                        newCell.Text = oldValue;
                        return;
                    }                    
                }
               
                // The currently selected row is shaded light gray to mark it as edited.
                DataGridRow row = this.RegisterdataGrid.ItemContainerGenerator.ContainerFromIndex(RegisterdataGrid.SelectedIndex) as DataGridRow;
                if (row != null)
                {
                    row.Background = Brushes.LightGray;
                }

                if (this.rc != null & regName != null)
                {
                        // Each accepted edit is published as a one-entry dictionary of register
                        // name to value, and the Apply button is enabled.
                        Dictionary<string, int> list = new Dictionary<string, int>();
                        list.Add(regName, result);
                        Mediator.Notify("AdxlRegisterValueUpdated", list);
                        vm_config.IsApplyEnabled = true;                                       
                }
                else
                {
                    newCell.Text = oldValue;
                    // If the register class or the name is missing, the cell is restored and the
                    // error is printed.
                    ExceptionPrint.PrintError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Format("Err (1): {0} {1}", this.rc, regName), false);                  
                }
               
            }
            catch (Exception EXP) { Console.WriteLine(EXP.Message); }
        }

        // This function changes the highlighted brush on mouse Enter
        // Use case : It changes the brush after clicking control DCFG toolbar
        //                  to make visible under tab mode hover 
        private void toolStrip_LocalLoad_MouseEnter(object sender, MouseEventArgs e)
        {
            // A Brush is built from the hex colour constant on each mouse enter; leaving sets the
            // resource back to white. The toolbar handlers below follow the same pattern with
            // their own resource keys.
            this.Resources["LoadDCFG_HighlightBrush"] = (System.Windows.Media.Brush)new BrushConverter().ConvertFrom(Toolstrip_ForegroundBrush);
        }

        // This function changes the highlighted brush on mouse Leave
        // Use case : It changes the brush after clicking control DCFG toolbar
        //                  to make visible under tab mode not hover 
        private void toolStrip_LocalLoad_MouseLeave(object sender, MouseEventArgs e)
        {
            this.Resources["LoadDCFG_HighlightBrush"] = new SolidColorBrush(Colors.White);
        }
        private void toolStrip_CloudLoad_MouseEnter(object sender, MouseEventArgs e)
        {
            this.Resources["RemoteDCFG_HighlightBrush"] = (System.Windows.Media.Brush)new BrushConverter().ConvertFrom(Toolstrip_ForegroundBrush);
        }
        private void toolStrip_CloudLoad_MouseLeave(object sender, MouseEventArgs e)
        {
            this.Resources["RemoteDCFG_HighlightBrush"] = new SolidColorBrush(Colors.White);            
        }

        private void toolStrip_SaveConfig_MouseEnter(object sender, MouseEventArgs e)
        {
            this.Resources["SaveDCFG_HighlightBrush"] = (System.Windows.Media.Brush)new BrushConverter().ConvertFrom(Toolstrip_ForegroundBrush);
        }
        private void toolStrip_SaveConfig_MouseLeave(object sender, MouseEventArgs e)
        {
            this.Resources["SaveDCFG_HighlightBrush"] = new SolidColorBrush(Colors.White);
        }

        private void btn_ApplyConfig_MouseEnter(object sender, MouseEventArgs e)
        {
            // The Apply button's brush is a view model property rather than a window resource.
            vm_config.Apply_HighlightBrush= (System.Windows.Media.Brush)new BrushConverter().ConvertFrom(Toolstrip_ForegroundBrush);
        }
        private void btn_ApplyConfig_MouseLeave(object sender, MouseEventArgs e)
        {
            // On mouse leave, the brush is white while Apply is enabled and gray while it is
            // disabled.
            if (vm_config.IsApplyEnabled)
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
            this.Resources["Reset_HighlightBrush"] = (System.Windows.Media.Brush)new BrushConverter().ConvertFrom(Toolstrip_ForegroundBrush);
        }
        private void btn_Reset_MouseLeave(object sender, MouseEventArgs e)
        {
            this.Resources["Reset_HighlightBrush"] = new SolidColorBrush(Colors.White);
        }

        private void RegisterdataGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            
        }

        private void RegisterdataGrid_AutoGeneratedColumns(object sender, EventArgs e)
        {
          
            DataGrid dg = sender as DataGrid;
            // This needs at least two generated columns: the first is locked and the second can be
            // edited.
            dg.Columns[0].IsReadOnly = true;
            dg.Columns[1].IsReadOnly = false;            
        }

        private void RegisterdataGrid_Error(object sender, ValidationErrorEventArgs e)
        {

        }

        private void ContextMenuRefresh_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // If the refresh throws, the catch block clears the wait cursor.
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                //Get Selected Row
                DataGridRow row = this.RegisterdataGrid.ItemContainerGenerator.ContainerFromIndex(RegisterdataGrid.SelectedIndex) as DataGridRow;
                // The refresh runs only when the selected row has a generated container; otherwise
                // only the cursor is reset.
                if (row != null)
                {
                    // The selected register is re-read by index, and the grid is then rebound so
                    // the new value appears.
                    rc.DoBindingListRegisterRefresh(RegisterdataGrid.SelectedIndex);
                    RegisterdataGrid.ItemsSource = rc.m_regBindingList;
                    RegisterdataGrid.Items.Refresh();
                    
                }

                Mouse.OverrideCursor = null;
            }
            catch (Exception EXP)
            {
                Mouse.OverrideCursor = null;
                Console.WriteLine(EXP.Message);
                vm_config.DisplayMessage("Register refresh failed: " + EXP.Message);
            }
        }

        private void ContextMenuRefreshAll_Click(object sender, RoutedEventArgs e)
        {

            try
            {
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                // All registers are refreshed through the register class, then the view model
                // reads the device registers, and finally the grid is rebound.
                rc.UpdateRegisterView("All", true);
                vm_config.UpdateDeviceRegisters();
                RegisterdataGrid.ItemsSource = rc.m_regBindingList;
                RegisterdataGrid.Items.Refresh();
                Mouse.OverrideCursor = null;
            }
            catch (Exception EXP)
            {
                Mouse.OverrideCursor = null;
                Console.WriteLine(EXP.Message);
                vm_config.DisplayMessage("Register refresh failed: " + EXP.Message);
            }
        }

        private void SnackbarContent_ActionClick(object sender, RoutedEventArgs e)
        {

        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Closing is cancelled and the window is hidden instead, so the single shared instance
            // stays usable and can be shown again.
            e.Cancel = true;
            this.Hide();
            Mediator.Notify("AdxlHighlevelWindowClosed", "");
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
           
        }
    }
}
