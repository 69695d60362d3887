/*
 * Hosts a single register-editing window that shows one of three register sets (EDA, BCM or
 * AD7156) in a data grid and turns user edits into register updates. The active app set through
 * setAppName decides which RegisterClass instance is bound. In InitRegisterUpdate it also decides
 * the command application type and the transfer size. A value edit goes through CellEditEnding,
 * which checks playback, logging and DCB state, parses the text and sends the register name and
 * number through the Mediator. RowEditEnding then re-checks the same text, kept in a shared field,
 * and signals the Apply button. Closing only hides the window, so the same instance is reused;
 * other handlers swap highlight brushes, refresh register values and clear view-model fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Analog.Generic;
using System.Windows.Controls;
using Analog.NetworkTransferClass;
using Analog.DriverClasses;
using MVVM_Framework;
using Analog;
using Analog.Register;
using MahApps.Metro.Controls;

namespace LCFGConfiguration
{
    /// <summary>
    /// Interaction logic for LCFGConfiguration.xaml
    /// </summary>
    public partial class HighLevelConfiguration : MetroWindow
    {

        /// <summary>
        /// Returns the one window built when the type is first used; because the Closing handler
        /// hides instead of closing, callers keep getting this same window.
        /// </summary>
        public static HighLevelConfiguration Instance
        {
            get { return m_instance; }
        }

        private static readonly HighLevelConfiguration m_instance = new HighLevelConfiguration();
        /// <summary>
        /// Shared view model; the constructor assigns it again and makes it the DataContext, so the
        /// Apply-brush handlers reach the same object through DataContext and through this field.
        /// </summary>
        HighLevelViewModel m_highlevelViewModel = HighLevelViewModel.Instance;

        /// <summary>
        /// Hex color text that BrushConverter turns into a brush on each hover; leaving a control
        /// restores white.
        /// </summary>
        private const string Toolstrip_ForegroundBrush = "#29BCE6";
        /// <summary>
        /// Nearly every method branches on this to pick the register set, command application type
        /// and parse limits, so set it through setAppName before loading or editing registers.
        /// </summary>
        public Analog.Generic.AppName e_activeApp;
        /// <summary>
        /// Register set bound to the grid; it starts as the EDA set and is replaced by
        /// initXMLRegData or InitXMLRegData according to e_activeApp.
        /// </summary>
        public RegisterClass m_rc = RegisterClass.EDARegInstance;
        private readonly M2M2CommandSerializer generateM2M2Commands = M2M2CommandSerializer.Instance;
        private readonly DriverClass driverclass = DriverClass.Instance;
        private M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        private System.Data.DataRowView rowBeingEdited;

        /// <summary>
        /// Text of the last cell edit, stored by CellEditEnding so RowEditEnding, which the grid
        /// raises after it for the same row, validates the same value; a cancelled edit puts the
        /// old value back here.
        /// </summary>
        private string registerValueEdited = "";

        public HighLevelConfiguration()
        {
            InitializeComponent();
            m_highlevelViewModel = HighLevelViewModel.Instance;
            DataContext = m_highlevelViewModel;
        }

        /// <summary>
        /// Writes the app to both the static view-model field and this window, so both sides branch
        /// the same way.
        /// </summary>
        public void setAppName(AppName active_app)
        {
            HighLevelViewModel.activeApp = active_app;
            e_activeApp = active_app;
        }

        /// <summary>
        /// Rebinds the grid to the current register list and redraws it, then resets the text color
        /// of each row. ContainerFromIndex returns null for rows the grid has not generated, such
        /// as rows scrolled away under virtualization, so only existing rows get the black
        /// foreground.
        /// </summary>
        public void UpdateDataGridSourceUpdate(bool status)
        {

            RegisterdataGrid.ItemsSource = m_rc.m_regBindingList;
            RegisterdataGrid.Items.Refresh();
            for (int i = 0; i < m_rc.m_regBindingList.Count; i++)
            {
                DataGridRow row = RegisterdataGrid.ItemContainerGenerator.ContainerFromIndex(i) as DataGridRow;
                if (row != null)
                {
                    row.Foreground = Brushes.Black;
                }
            }
        }

        /// <summary>
        /// Does the same foreground reset as the end of UpdateDataGridSourceUpdate, without
        /// rebinding or refreshing the grid.
        /// </summary>
        public void UpdateDataGridRowColor(int rowCount)
        {
            for (int i = 0; i < m_rc.m_regBindingList.Count; i++)
            {
                DataGridRow row = RegisterdataGrid.ItemContainerGenerator.ContainerFromIndex(i) as DataGridRow;
                if (row != null)
                {
                    row.Foreground = Brushes.Black;
                }
            }
        }

        /// <summary>
        /// Loads the register set for the active app and shows an error dialog if loading reports
        /// failure; exceptions are only written to the console.
        /// </summary>
        public void ParseRegisters()
        {
            try
            {
                if (!initXMLRegData())
                {
                    AlertDialog.MessageBoxShow("Register Load Failed", "Register load failed", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Error);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Points m_rc at the register instance for the active app and binds the grid to its list.
        /// Unlike InitXMLRegData it neither calls Initialize nor sets the command application type,
        /// and for an app outside the three listed it keeps the current m_rc.
        /// </summary>
        public bool initXMLRegData()
        {
            if (e_activeApp == AppName.EDA)
            {
                m_rc = RegisterClass.EDARegInstance;
            }
            else if (e_activeApp == AppName.BCM)
            {
                m_rc = RegisterClass.BIARegInstance;
            }
            else if (e_activeApp == AppName.AD7156)
            {
                m_rc = RegisterClass.AD7156RegInstance;
            }

            RegisterdataGrid.ItemsSource = m_rc.m_regBindingList;
            return true;
        }

        public void ResetxmlInitialization()
        {

        }

        /// <summary>
        /// Sets Handled, which blocks the typed text, when that text ends in one or more characters
        /// other than hex digits and x or X. For single keystrokes this means '7', 'b' or 'x' pass
        /// while 'g' or '-' is dropped.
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
        /// Runs when a value cell leaves edit mode. Guards run in a fixed order: cancel, EDA or BCM
        /// playback, multi-view NAND logging, a DCB in multi-view or the AD7156 view, and for
        /// AD7156 the need for playback or logging. Each blocked case puts the old text back in the
        /// box and shows a message, except cancel, which just returns. Only then is the text parsed
        /// and, on success, the register name and number go to the Mediator.
        /// </summary>
        private void RegisterdataGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            try
            {
                char[] delimiterChars = { ' ' };
                string regAddress;
                string regValue;
                string regName;
                string strValue;
                long numValue = 0;
                int numValueAD7156 = 0;
                // The register key is the first space-separated word of the row's Name; a Name of
                // 'CTRL abc' gives 'CTRL'. This key is sent as the address.
                regName = m_rc.m_regBindingList[e.Row.GetIndex()].Name.Split(delimiterChars)[0];
                regValue = (m_rc.m_regBindingList[e.Row.GetIndex()].Value as string);
                regAddress = regName;
                DataGridRow row;

                TextBox t = e.EditingElement as TextBox;
                strValue = t.Text;
                // Stored before the cancel check so RowEditEnding sees the typed text; on cancel
                // it is replaced by the row's old value.
                registerValueEdited = t.Text;
                if (e.EditAction == DataGridEditAction.Cancel)
                {
                    registerValueEdited = regValue;
                    return;
                }
                // While EDA or BCM playback runs, no edit is taken, whatever the active app, and
                // the textbox is set back to the stored value.
                if (driverclass.is_eda_playclicked || driverclass.is_bcm_playclicked)
                {
                    t.Text = regValue;
                    string message = "Stop Playback to Change the Settings";
                    m_highlevelViewModel.DisplayMessage(message, null, 3);
                    return;
                }
                else if (uarttransferclass.Multiview_nandflash_enabled_state)
                {
                    t.Text = regValue;
                    string message = "Stop logging to Edit the Register value";
                    m_highlevelViewModel.DisplayMessage(message, null, 3);
                    return;
                }
                else if (uarttransferclass.isMultiView)
                {
                    if (e_activeApp == AppName.EDA && uarttransferclass.isDCBPresentEDA)
                    {
                        string message = "DCB is present. Configuration changes not allowed.";
                        m_highlevelViewModel.DisplayMessage(message, null, 3);
                        t.Text = regValue;
                        return;
                    }
                    else if (e_activeApp == AppName.BCM && uarttransferclass.isDCBPresentBCM)
                    {
                        string message = "DCB is present. Configuration changes not allowed.";
                        m_highlevelViewModel.DisplayMessage(message, null, 3);
                        t.Text = regValue;
                        return;
                    }
                }
                else if (uarttransferclass.isAD7156ViewOpen == true)
                {
                    if (uarttransferclass.isDCBPresentAD7156)
                    {
                        string message = "DCB is present. Configuration changes not allowed.";
                        m_highlevelViewModel.DisplayMessage(message, null, 3);
                        t.Text = regValue;
                        return;
                    }
                }

                // AD7156 edits follow the opposite rule from EDA and BCM: they are taken only
                // while its playback or NAND logging is on.
                if (e_activeApp == AppName.AD7156 && (!driverclass.is_ad7156_playclicked && !uarttransferclass.isAD7156_nandflash_enabled_state))
                {
                    t.Text = regValue;
                    string message = "Changes allowed only during playback or NAND flash logging.";
                    m_highlevelViewModel.DisplayMessage(message, null, 3);
                    return;
                }

                // Both parsers restore the text, show a message and return -1 on refusal, so a
                // negative result below drops the edit with no notification.
                if (e_activeApp == AppName.EDA || e_activeApp == AppName.BCM)
                {
                    numValue = RegEditHandlingEDA_BIA(strValue, regValue, t);
                }
                else if (e_activeApp == AppName.AD7156)
                {
                    numValueAD7156 = RegEditHandlingAD7156(strValue, regValue, t);
                }

                // Any negative number ends the edit here, including a decimal typed as '-5', which
                // parses to -5 and is handled the same as a refusal.
                if (e_activeApp == AppName.EDA || e_activeApp == AppName.BCM)
                {
                    if (numValue < 0)
                    {
                        return;
                    }
                }
                else if (e_activeApp == AppName.AD7156)
                {
                    if (numValueAD7156 < 0)
                    {
                        return;
                    }
                }

                // Marks the selected row light gray; the row is looked up by SelectedIndex, not
                // through e.Row, and is skipped when that row is not generated.
                row = RegisterdataGrid.ItemContainerGenerator.ContainerFromIndex(RegisterdataGrid.SelectedIndex) as DataGridRow;
                if (row != null)
                {
                    row.Background = System.Windows.Media.Brushes.LightGray;
                }

                if (m_rc != null && regAddress != null)
                {
                    // A new one-entry dictionary maps the register key to the number; AD7156
                    // values are widened from int to long so both register sets use one message
                    // shape.
                    Dictionary<string, long> registerInfo = new Dictionary<string, long>();
                    if (e_activeApp == AppName.AD7156)
                        registerInfo.Add(regAddress, (long)numValueAD7156);
                    else
                        registerInfo.Add(regAddress, numValue);
                    Mediator.Notify("OnEdaRegisterValueUpdated", registerInfo);
                }
                else
                {
                    // When m_rc or the key is null, the text reverts and an error is logged
                    // instead of notifying.
                    t.Text = regValue;
                    ExceptionPrint.PrintError(GetType().Name, MethodBase.GetCurrentMethod().Name, string.Format("Err (1): {0} {1}", m_rc, regAddress), false);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Parses an EDA or BCM value typed as '0x' plus hex digits or as a decimal, capping both
        /// forms at 10 characters. With the prefix that allows 8 hex digits, so '0xFFFFFFFF' gives
        /// 4294967295, which fits in a long, while '0x1FFFFFFFF' has 11 characters and is refused.
        /// Each refusal restores the old text, shows a message and returns -1. The prefix test is
        /// case-sensitive, so '0X10' goes to the decimal parse and fails.
        /// </summary>
        public long RegEditHandlingEDA_BIA(string strValue, string regValue, TextBox editedTextbox)
        {
            long numValue = 0;
            try
            {
                if (strValue.StartsWith("0x"))
                {
                    if (strValue.Length > 10)
                    {
                        String message = "Invalid register value, Please enter valid value";
                        m_highlevelViewModel.DisplayMessage(message, null, 5);
                        editedTextbox.Text = regValue;
                        return -1;
                    }
                    // Substring(2) drops the prefix because the HexNumber style parses bare hex
                    // digits and does not accept '0x'.
                    if (!long.TryParse(strValue.Substring(2), System.Globalization.NumberStyles.HexNumber, null, out numValue))
                    {
                        String message = "Invalid register value, Please enter valid value";
                        m_highlevelViewModel.DisplayMessage(message, null, 5);
                        editedTextbox.Text = regValue;
                        return -1;
                    }
                }
                else
                {
                    if (strValue.Length > 10)
                    {
                        String message = "Invalid register value, Please enter valid value";
                        m_highlevelViewModel.DisplayMessage(message, null, 5);
                        editedTextbox.Text = regValue;
                        return -1;
                    }
                    if (!long.TryParse(strValue, System.Globalization.NumberStyles.Integer, null, out numValue))
                    {
                        String message = "Invalid register value, Please enter valid value";
                        m_highlevelViewModel.DisplayMessage(message, null, 5);
                        editedTextbox.Text = regValue;
                        return -1;
                    }
                }

            }
            catch (Exception ex)
            {
                // An exception, such as a null strValue reaching StartsWith, is logged and the
                // method falls through to return numValue, which is 0 for a null input.
                ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.ToString(), false);
            }
            return numValue;
        }
        /// <summary>
        /// Uses the same scheme as the EDA and BCM parser, but for AD7156 with tighter limits: '0x'
        /// plus at most two hex digits, or at most three decimal characters. '0xA5' gives 165 and
        /// '0x1A5' is refused for length; '200' gives 200 and '1000' is refused.
        /// </summary>
        public int RegEditHandlingAD7156(string strValue, string regValue, TextBox editedTextbox)
        {
            int numValue = 0;
            try
            {
                if (strValue.StartsWith("0x"))
                {
                    if (strValue.Length > 4)
                    {
                        String message = "Invalid register value, Please enter valid value";
                        m_highlevelViewModel.DisplayMessage(message, null, 5);
                        editedTextbox.Text = regValue;
                        return -1;
                    }
                    if (!int.TryParse(strValue.Substring(2), System.Globalization.NumberStyles.HexNumber, null, out numValue))
                    {
                        String message = "Invalid register value, Please enter valid value";
                        m_highlevelViewModel.DisplayMessage(message, null, 5);
                        editedTextbox.Text = regValue;
                        return -1;
                    }
                }
                else
                {
                    // Three characters admit '0' through '999'; '-99' through '-1' also parse and
                    // come back as negative numbers, which the caller treats as refusals.
                    if (strValue.Length > 3)
                    {
                        String message = "Invalid register value, Please enter valid value";
                        m_highlevelViewModel.DisplayMessage(message, null, 5);
                        editedTextbox.Text = regValue;
                        return -1;
                    }
                    if (!int.TryParse(strValue, System.Globalization.NumberStyles.Integer, null, out numValue))
                    {
                        String message = "Invalid register value, Please enter valid value";
                        m_highlevelViewModel.DisplayMessage(message, null, 5);
                        editedTextbox.Text = regValue;
                        return -1;
                    }
                }

            }
            catch (Exception ex)
            {
                ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.ToString(), false);
            }
            return numValue;
        }


        /// <summary>
        /// Hover handlers for the toolstrip items and the Reset button store a brush under a fixed
        /// key in the window's Resources: entering uses the accent color and leaving puts back
        /// white. Each pair writes its own key, so one item's highlight does not change another's.
        /// </summary>
        private void toolStrip_LocalLoad_MouseEnter(object sender, MouseEventArgs e)
        {
            String backgrndProperty;

            backgrndProperty = "LoadDCFG_HighlightBrush";

            Resources[backgrndProperty] = (Brush)new BrushConverter().ConvertFrom(Toolstrip_ForegroundBrush);
        }

        private void toolStrip_LocalLoad_MouseLeave(object sender, MouseEventArgs e)
        {
            String backgrndProperty;

            backgrndProperty = "LoadDCFG_HighlightBrush";

            Resources[backgrndProperty] = new SolidColorBrush(Colors.White);
        }

        /// <summary>
        /// Does the same swap under the key for the remote load item.
        /// </summary>
        private void toolStrip_CloudLoad_MouseEnter(object sender, MouseEventArgs e)
        {
            String backgrndProperty;

            backgrndProperty = "RemoteDCFG_HighlightBrush";

            Resources[backgrndProperty] = (Brush)new BrushConverter().ConvertFrom(Toolstrip_ForegroundBrush);
        }

        private void toolStrip_CloudLoad_MouseLeave(object sender, MouseEventArgs e)
        {
            String backgrndProperty;

            backgrndProperty = "RemoteDCFG_HighlightBrush";

            Resources[backgrndProperty] = new SolidColorBrush(Colors.White);
        }

        /// <summary>
        /// Does the same swap under the key for the save item.
        /// </summary>
        private void toolStrip_SaveConfig_MouseEnter(object sender, MouseEventArgs e)
        {
            String backgrndProperty;

            backgrndProperty = "SaveDCFG_HighlightBrush";

            Resources[backgrndProperty] = (Brush)new BrushConverter().ConvertFrom(Toolstrip_ForegroundBrush);
        }

        private void toolStrip_SaveConfig_MouseLeave(object sender, MouseEventArgs e)
        {
            String backgrndProperty;

            backgrndProperty = "SaveDCFG_HighlightBrush";

            this.Resources[backgrndProperty] = new SolidColorBrush(Colors.White);
        }

        /// <summary>
        /// The Apply button's highlight is a view-model property rather than a Resources entry, so
        /// it is set through the bound DataContext.
        /// </summary>
        private void btn_ApplyConfig_MouseEnter(object sender, MouseEventArgs e)
        {
            (DataContext as HighLevelViewModel).Apply_HighlightBrush = (Brush)new BrushConverter().ConvertFrom(Toolstrip_ForegroundBrush);
        }

        /// <summary>
        /// On leave the brush follows IsLCFGApplyEnabled: white when Apply is enabled and gray when
        /// it is not, so a disabled button does not keep the active look.
        /// </summary>
        private void btn_ApplyConfig_MouseLeave(object sender, MouseEventArgs e)
        {
            var vm = (HighLevelViewModel)m_highlevelViewModel;

            if (vm.IsLCFGApplyEnabled)
            {
                vm.Apply_HighlightBrush = new SolidColorBrush(Colors.White);
            }
            else
            {
                vm.Apply_HighlightBrush = new SolidColorBrush(Colors.Gray);
            }
        }

        /// <summary>
        /// Reset uses the same Resources swap as the toolstrip items.
        /// </summary>
        private void btn_Reset_MouseEnter(object sender, MouseEventArgs e)
        {
            String backgrndProperty;

            backgrndProperty = "Reset_HighlightBrush";

            this.Resources[backgrndProperty] = (Brush)new BrushConverter().ConvertFrom(Toolstrip_ForegroundBrush);
        }

        private void btn_Reset_MouseLeave(object sender, MouseEventArgs e)
        {
            String backgrndProperty;

            backgrndProperty = "Reset_HighlightBrush";

            Resources[backgrndProperty] = new SolidColorBrush(Colors.White);
        }
        private void RegisterdataGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
        }

        /// <summary>
        /// Makes the first generated column read-only and the second editable, so only the second
        /// column can be changed; Columns[1] throws if fewer than two columns were generated.
        /// </summary>
        private void RegisterdataGrid_AutoGeneratedColumns(object sender, EventArgs e)
        {
            var dataGrid = sender as DataGrid;
            dataGrid.Columns[0].IsReadOnly = true;
            dataGrid.Columns[1].IsReadOnly = false;
        }

        private void RegisterdataGrid_Error(object sender, ValidationErrorEventArgs e)
        {

        }

        /// <summary>
        /// Refreshes only when the selected row is generated. EDA and BCM update the whole register
        /// view and the view model's device registers, while AD7156 refreshes just the selected
        /// index. The grid is then rebound and redrawn. The wait cursor is cleared in the try block
        /// and again in finally, so it also clears when an exception is printed.
        /// </summary>
        private void ContextMenuRefresh_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                DataGridRow row = RegisterdataGrid.ItemContainerGenerator.ContainerFromIndex(RegisterdataGrid.SelectedIndex) as DataGridRow;
                if (row != null)
                {

                    if (e_activeApp == AppName.EDA || e_activeApp == AppName.BCM)
                    {
                        m_rc.UpdateRegisterView("All", true);
                        m_highlevelViewModel.UpdateDeviceRegisters();
                    }
                    else if(e_activeApp == AppName.AD7156)
                    {
                        m_rc.DoBindingListRegisterRefresh(RegisterdataGrid.SelectedIndex);
                    }
                    RegisterdataGrid.ItemsSource = m_rc.m_regBindingList;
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
        /// Updates all registers whatever the app or selection, then rebinds the grid; the cursor
        /// handling matches ContextMenuRefresh_Click.
        /// </summary>
        private void ContextMenuRefreshAll_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                m_rc.UpdateRegisterView("All", true);
                m_highlevelViewModel.UpdateDeviceRegisters();
                RegisterdataGrid.ItemsSource = m_rc.m_regBindingList;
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

        /// <summary>
        /// SnackBar : Event handler for Ok button in SnackBar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SnackbarContent_ActionClick(object sender, RoutedEventArgs e)
        {

        }

        private void LCFGConfigWindow_Loaded(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Event to handle window closing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LCFG_Window_Closing(object sender, CancelEventArgs e)
        {
            // Cancelling the close and hiding keeps the single Instance alive for reuse;
            // btn_Close_Click ends up here as well.
            e.Cancel = true;
            this.Hide();
        }

        /// <summary>
        /// Set reset button visibility in high level config window
        /// </summary>
        public void setResetButtonStatus(Visibility btnVisible)
        {
            Btn_Reset.Visibility = btnVisible;
        }

        /// <summary>
        /// Set refresh button visibility in high level config window
        /// </summary>
        /// <param name="menuVisible"></param>
        public void setRefreshButtonStatus(Visibility menuVisible)
        {
            ContextMenuRefresh.Visibility = menuVisible;
        }

        /// <summary>
        /// Initiate register update
        /// </summary>
        public void InitRegisterUpdate()
        {
            // Runs the setup only while is_xmlinitialized, a flag on the shared UART transfer
            // object, is false. The flag turns true only when InitXMLRegData succeeds, yet the
            // remaining steps still run on this call.
            if (!uarttransferclass.is_xmlinitialized)
            {
                if (InitXMLRegData())
                {
                    uarttransferclass.is_xmlinitialized = true;
                }

                // Sets the command application type again for the active app, using the same
                // mapping as InitXMLRegData.
                if (e_activeApp == AppName.EDA)
                {
                    generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSOREDA_APPLICATION;
                }
                else if (e_activeApp == AppName.BCM)
                {
                    generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.BCM_APPLICATION;
                }
                else if (e_activeApp == AppName.AD7156)
                {
                    generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.AD7156_APPLICATION;
                }

                // Transfer size follows the link: BLE uses the register set's bleSize, the VSM C
                // implementation a fixed 50, and anything else usbSize. BLE is tested first, so it
                // wins when both conditions hold.
                if (uarttransferclass.is_BLE_connected)
                {
                    m_rc.nSize = m_rc.bleSize;
                }
                else if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.VSM_C_IMPLEMENTATION)
                {
                    m_rc.nSize = 50;
                }
                else
                {
                    m_rc.nSize = m_rc.usbSize;

                }
                // Runs after nSize is chosen, so the update uses the size set above.
                m_rc.UpdateRegisterView("All", true);
            }
        }

        /// <summary>
        /// Picks the register set, its initialization key and the command application type for the
        /// active app, defaulting to EDA for any other value, then calls Initialize. Only a failed
        /// Initialize returns false, after logging the key's enum name; an exception is written to
        /// the console and still returns true.
        /// </summary>
        private bool InitXMLRegData()
        {
            try
            {
                InitializeRegisters x = InitializeRegisters.EDAMEASUREMENTCONTROL;

                m_rc = RegisterClass.EDARegInstance;

                if (e_activeApp == AppName.EDA)
                {
                    generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSOREDA_APPLICATION;
                    x = InitializeRegisters.EDAMEASUREMENTCONTROL;
                    m_rc = RegisterClass.EDARegInstance;
                }
                else if (e_activeApp == AppName.BCM)
                {
                    generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.BCM_APPLICATION;
                    x = InitializeRegisters.BIA;
                    m_rc = RegisterClass.BIARegInstance;
                }
                else if (e_activeApp == AppName.AD7156)
                {
                    generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.AD7156_APPLICATION;
                    x = InitializeRegisters.AD7156;
                    m_rc = RegisterClass.AD7156RegInstance;
                }

                if (!(m_rc.Initialize(x)))
                {
                    ExceptionPrint.PrintError(GetType().Name, MethodBase.GetCurrentMethod().Name, String.Format("Unable to Initialize the Registers Class file, {0}, exiting program.", Enum.GetName(typeof(InitializeRegisters), x)), true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in initXMLRegData ****" + ex.Message);
            }
            return true;
        }

        /// <summary>
        /// Applies the same parse rules as RegEditHandlingEDA_BIA but silently: it returns -1 on
        /// refusal and touches no textbox or message. RowEditEnding uses it after CellEditEnding
        /// has already reported problems.
        /// </summary>
        public long RegValueCheckEDA_BIA(string strValue)
        {
            long numValue = 0;
            try
            {
                if (strValue.StartsWith("0x"))
                {
                    if (strValue.Length > 10)
                    {
                        return -1;
                    }
                    if (!long.TryParse(strValue.Substring(2), System.Globalization.NumberStyles.HexNumber, null, out numValue))
                    {
                        return -1;
                    }
                }
                else
                {
                    if (strValue.Length > 10)
                    {
                        return -1;
                    }
                    if (!long.TryParse(strValue, System.Globalization.NumberStyles.Integer, null, out numValue))
                    {
                        return -1;
                    }
                }

            }
            catch (Exception ex)
            {
                ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.ToString(), false);
            }
            return numValue;
        }
        /// <summary>
        /// Silent AD7156 counterpart of RegEditHandlingAD7156, with the same length limits and -1
        /// on refusal.
        /// </summary>
        public int RegValueCheckAD7156(string strValue)
        {
            int numValue = 0;
            try
            {
                if (strValue.StartsWith("0x"))
                {
                    if (strValue.Length > 4)
                    {
                        return -1;
                    }
                    if (!int.TryParse(strValue.Substring(2), System.Globalization.NumberStyles.HexNumber, null, out numValue))
                    {
                        return -1;
                    }
                }
                else
                {
                    if (strValue.Length > 3)
                    {
                        return -1;
                    }
                    if (!int.TryParse(strValue, System.Globalization.NumberStyles.Integer, null, out numValue))
                    {
                        return -1;
                    }
                }

            }
            catch (Exception ex)
            {
                ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.ToString(), false);
            }
            return numValue;
        }
        /// <summary>
        /// Runs when the row commits, after the cell edit. It repeats CellEditEnding's guards and
        /// parse on the stored registerValueEdited, with no messages. When the value is acceptable,
        /// it asks the Mediator to update the Apply button instead of sending the value again.
        /// </summary>
        private void RegisterdataGrid_RowEditEnding(object sender, DataGridRowEditEndingEventArgs e)
        {
            try
            {
                char[] delimiterChars = { ' ' };
                string regAddress;
                string strValue;
                string regName;
                string regValue;
                long numValue = 0;
                int numValueAD7156 = 0;
                regName = m_rc.m_regBindingList[e.Row.GetIndex()].Name.Split(delimiterChars)[0];
                regValue = (m_rc.m_regBindingList[e.Row.GetIndex()].Value as string);
                regAddress = regName;
                // The text comes from the field set in CellEditEnding; after a cancelled cell edit
                // it holds the row's old value.
                strValue = registerValueEdited;

                if (driverclass.is_eda_playclicked || driverclass.is_bcm_playclicked)
                {
                    return;
                }
                else if (uarttransferclass.Multiview_nandflash_enabled_state)
                {
                    return;
                }
                else if (uarttransferclass.isMultiView)
                {
                    if (e_activeApp == AppName.EDA && uarttransferclass.isDCBPresentEDA)
                    {

                        return;
                    }
                    else if (e_activeApp == AppName.BCM && uarttransferclass.isDCBPresentBCM)
                    {

                        return;
                    }
                }
                else if (uarttransferclass.isAD7156ViewOpen == true)
                {
                    if (uarttransferclass.isDCBPresentAD7156)
                    {

                        return;
                    }
                }

                if (e_activeApp == AppName.AD7156 && (!driverclass.is_ad7156_playclicked && !uarttransferclass.isAD7156_nandflash_enabled_state))
                {
                    return;
                }

                if (e_activeApp == AppName.EDA || e_activeApp == AppName.BCM)
                {
                    numValue = RegValueCheckEDA_BIA(strValue);
                }
                else if (e_activeApp == AppName.AD7156)
                {
                    numValueAD7156 = RegValueCheckAD7156(strValue);
                }

                if (e_activeApp == AppName.EDA || e_activeApp == AppName.BCM)
                {
                    if (numValue < 0)
                    {
                        return;
                    }
                }
                else if (e_activeApp == AppName.AD7156)
                {
                    if (numValueAD7156 < 0)
                    {
                        return;
                    }
                }

                if (m_rc != null && regAddress != null)
                {
                    Mediator.Notify("UpdateLCFGApplyButton", "");
                }
                else
                {
                    ExceptionPrint.PrintError(GetType().Name, MethodBase.GetCurrentMethod().Name, string.Format("Err (1): {0} {1}", m_rc, regAddress), false);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        private void btn_WriteRegister_MouseEnter(object sender, MouseEventArgs e)
        {
        }
        private void btn_WriteRegister_MouseLeave(object sender, MouseEventArgs e)
        {
        }
        private void btn_ReadRegister_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        private void btn_ReadRegister_MouseLeave(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Tests the text as it would look after the keystroke, built by inserting the typed text
        /// at the caret. It must match an optional leading minus, digits, at most one dot and
        /// digits. Typing '.' into '1.2' would make '1.2.' and is blocked, while '-' before '3'
        /// gives '-3' and passes.
        /// </summary>
        private void Coeff_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            string regex = "^-?\\d*\\.?\\d*$";
            e.Handled = !Regex.IsMatch((sender as TextBox).Text.Insert((sender as TextBox).SelectionStart, e.Text), regex);
        }

        /// <summary>
        /// Switching tabs clears the register address, the value and the three coefficient fields
        /// on the view model, so entries from one tab do not carry over.
        /// </summary>
        private void tabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_highlevelViewModel.REGISTERADDRESS = "";
            m_highlevelViewModel.REGISTERVALUE = "";
            m_highlevelViewModel.SPO2_COEFF_A = "";
            m_highlevelViewModel.SPO2_COEFF_B = "";
            m_highlevelViewModel.SPO2_COEFF_C = "";

        }

        private void btn_Close_Click(object sender, RoutedEventArgs e)
        {
            // Close raises the Closing event, whose handler cancels it and hides the window.
            this.Close();
        }
    }
}
