/*
 * Code-behind for a WPF window where the user edits ADPD register values and per-slot high-level
 * settings. The constructor binds the shared HighlevelParam instance as the data context and
 * creates two per-slot parameter objects for tabs A and B. It also hooks OnRegisterConfigUpdate so
 * the register grid is rebound and repainted when the configuration changes. A register edit
 * passes through two handlers in order: CellEditEnding validates the typed text, records the
 * parsed value in RegisterDataGrid and regNamesList, and saves the raw text in
 * updateRegisterValue; RowEditEnding then checks that saved text again and notifies the Mediator
 * to update the apply button. Closing the window hides it instead of destroying it, and
 * context-menu handlers refresh one register, refresh all registers, or dump them to a file.
 */
namespace HighLevelADPD
{
    using RegisterClass = Analog.Register.RegisterClass;
    using BitValuesClass = Analog.CfgSupport.BitValuesClass;
    using ExceptionPrint = Analog.Generic.ExceptionPrint;
    using M2M2UARTTransferClass = Analog.NetworkTransferClass.M2M2UARTTransferClass;
    using SaveFileDialog = System.Windows.Forms.SaveFileDialog;

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Text.RegularExpressions;
    using MVVM_Framework;
    using System.Windows.Input;
    using System.Reflection;
    using System.Globalization;
    using System.ComponentModel;

    /// <summary>
    /// Interaction logic for HighLevel.xaml
    /// </summary>
    public partial class HighLevel
    {
        /// <summary>
        /// Hex colour string that every toolstrip, reset and apply hover handler below parses into
        /// the highlight brush.
        /// </summary>
        private const string Toolstrip_ForegroundBrush = "#29BCE6";

        /// <summary>
        /// Returns the instance held in m_instance, which the static field initializer builds by
        /// running the full constructor the first time the type is used.
        /// </summary>
        public static HighLevel Instance
        {
            get
            {
                return m_instance;
            }
        }

        /// <summary>
        /// Shared ADPD register set; its m_regBindingList is the grid's items source, so a grid row
        /// index is also an index into this list.
        /// </summary>
        public RegisterClass rc = RegisterClass.ADPDRegInstance;
        protected BitValuesClass m_bvc = new BitValuesClass();
        private static readonly HighLevel m_instance = new HighLevel();
        private HighlevelParam m_highlevelParams = HighlevelParam.Instance;
        private readonly M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        public List<string> regDumpList = new List<string>();
        public List<string> DumpInfo = new List<string>();
        SaveFileDialog saveFileDialogDumpRegister = null;
        /// <summary>
        /// Raw text from the latest cell edit, kept so RowEditEnding can check it after the editing
        /// element is gone; it starts empty, which fails the integer parse, so a row edit with no
        /// prior cell edit returns without notifying.
        /// </summary>
        private string updateRegisterValue = "";
        /// <summary>
        /// Index of the selected slot tab, where 0 is slot A and 1 is slot B, matching the order of
        /// lst_highlevelParams.
        /// </summary>
        private int nSlotSel;

        public HighLevel()
        {

            InitializeComponent();
            m_highlevelParams = HighlevelParam.Instance;
            this.DataContext = m_highlevelParams;
            TopControls.DataContext = m_highlevelParams;
            RegisterdataGrid_Adpd.ItemsSource = rc.m_regBindingList;

            // Exactly two per-slot objects are created; index 0 backs SlotTabA and index 1 backs
            // SlotTabB, so adding a slot needs both a new entry and a new tab binding.
            m_highlevelParams.lst_highlevelParams = new List<HighlevelParam>();
            m_highlevelParams.lst_highlevelParams.Clear();
            for (int slot = 0; slot < 2; slot++)
            {
                m_highlevelParams.lst_highlevelParams.Add(new HighlevelParam());
            }

            int j = 0;
            SlotTabA.DataContext = m_highlevelParams.lst_highlevelParams[j++];
            SlotTabB.DataContext = m_highlevelParams.lst_highlevelParams[j++];
            // The grid repaint callback is assigned before InitHighLevelComponent runs, so it is
            // already in place for anything that method triggers.
            m_highlevelParams.OnRegisterConfigUpdate = UpdateDataGridSourceUpdate;
            m_highlevelParams.InitHighLevelComponent();

            EFusedataGrid_Adpd.ItemsSource = m_highlevelParams.lst_efuseInfoDetails;
            
        }

        public void UpdateDeviceRegisters()
        {
            // The internal-average change flag is cleared before the device registers are read
            // back.
            m_highlevelParams.is_internalAvg_changed = false;
            m_highlevelParams.UpdateDeviceRegisters();
        }

        public int NSlotSel
        {
            get { return nSlotSel; }
            set { nSlotSel = value; }
        }

        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            TabControl tabControl = sender as TabControl;
            int nSlot = 0;
            if (tabControl != null)
            {
                // SelectedIndex follows tab order; if sender is not a TabControl, NSlotSel keeps
                // its previous value.
                nSlot = tabControl.SelectedIndex;
                NSlotSel = nSlot;
            }
        }

        /// <summary>Restricts the characters that can be entered into the textbox</summary>    
        private void NumberValidationTextBox_Adpd(object sender, TextCompositionEventArgs e)
        {
            // The pattern matches when the text ends in one or more characters outside digits, hex
            // letters and x, so typing "g" sets Handled and is blocked while "A" or "x" passes; it
            // only sees typed text compositions.
            Regex regex = new Regex("[^0-9a-fA-FxX]+$"); // Filters all the characters that are not decimal, hexdecimal or char x.
            e.Handled = regex.IsMatch(e.Text);
        }
        
        private void AdpdRegisterdataGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>Validate the numbers entered in the register value columns</summary>
        private void AdpdRegisterdataGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)  // valid for adpd
        {
            try
            {
                // A cancelled edit, such as pressing Escape, leaves the stored value and the
                // recorded edits untouched.
                if (e.EditAction == DataGridEditAction.Cancel)
                {
                    return;
                }
                char[] delimiterChars = { ' ' };
                int gain;
                // Only the first space-separated token of the row's Name is used as the key, so a
                // Name of "REG_A (desc)" gives "REG_A".
                string registerName = rc.m_regBindingList[e.Row.GetIndex()].Name.Split(delimiterChars)[0];
                string previousText = rc.m_regBindingList[e.Row.GetIndex()].Value;
                string regName = registerName;
                TextBox tb = e.EditingElement as TextBox;
                string updatedText = tb.Text;
                // Saved before validation, so RowEditEnding receives even rejected text and
                // repeats the same checks on it.
                updateRegisterValue = tb.Text;
                // Verify that the values entered in the register value column are within the required range and convert the string to decimal
                if (updatedText.StartsWith("0x"))
                {
                    // The length cap of six allows at most four hex digits, so "0xFFFF" gives
                    // 65535 and "0x10000" is rejected.
                    if (updatedText.Length > 6)
                    {
                        string outstring = "Invalid register value, Please enter valid value";
                        m_highlevelParams.DisplayMessage(outstring, null, 5);
                        // On rejection, the cell is restored to its previous value and nothing is
                        // written to RegisterDataGrid or regNamesList.
                        tb.Text = previousText;
                        return;
                    }

                    if (!int.TryParse(updatedText.Substring(2), NumberStyles.HexNumber, null, out gain))
                    {
                        string outstring = "Invalid register value, Please enter valid value";
                        m_highlevelParams.DisplayMessage(outstring, null, 5);
                        tb.Text = previousText;
                        return;
                    }
                }
                else
                {
                    // At most four characters are accepted, so the largest decimal entry is
                    // "9999"; NumberStyles.Integer also allows a leading sign and surrounding
                    // spaces, so "-1" parses as -1.
                    if (updatedText.Length > 4)
                    {
                        string outstring = "Invalid register value, Please enter valid value";
                        m_highlevelParams.DisplayMessage(outstring, null, 5);
                        tb.Text = previousText;
                        return;
                    }

                    if (!int.TryParse(updatedText, NumberStyles.Integer, null, out gain))
                    {
                        string outstring = "Invalid register value, Please enter valid value";
                        m_highlevelParams.DisplayMessage(outstring, null, 5);
                        tb.Text = previousText;
                        return;
                    }
                }
                // Validation is done, now continue with the register value update
                DataGridRow row = RegisterdataGrid_Adpd.ItemContainerGenerator.ContainerFromIndex(RegisterdataGrid_Adpd.SelectedIndex) as DataGridRow; // Background highlight for selected row
                if (row != null)
                {
                    row.Background = Brushes.LightGray;
                }

                // This portion of the code writes the updated text into the corresponding register
                if (rc != null && regName != null)
                {
                    // A name that is already in the dictionary has its stored value replaced, while
                    // regNamesList gets every edit appended, including repeats of the same name.
                    if (!m_highlevelParams.RegisterDataGrid.Keys.Contains(regName))
                    {
                        m_highlevelParams.RegisterDataGrid.Add(regName, gain);
                    }
                    else
                    {
                        m_highlevelParams.RegisterDataGrid[regName] = gain;
                    }
                    m_highlevelParams.regNamesList.Add(regName);
                }
                else
                {
                    // Reached only when rc or regName is null; the cell is restored and an error
                    // is logged instead of recording the edit.
                    tb.Text = previousText;
                    ExceptionPrint.PrintError(GetType().Name, MethodBase.GetCurrentMethod().Name, string.Format("Err (1): {0} {1}", rc, regName), false);
                }
            }
            catch (Exception ex)
            {
                // Any exception here, including a null tb when the editing element is not a
                // TextBox, only writes to the console and lets the edit finish.
                Console.WriteLine(ex.Message);
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Reads the device registers first, then updates which slot format controls are
            // enabled.
            m_highlevelParams.UpdateDeviceRegisters();
            m_highlevelParams.SetSlotFormatEnable();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
	    // Other views are told this view closed, then the close is cancelled and the window
	    // hidden, so the single Instance can be shown again later.
	    Mediator.Notify("OnAdpd108ViewClosed", "");
            e.Cancel = true;
            Hide();
        }

        private void RegisterdataGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
        }

        private void AdpdRegisterdataGrid_BeginningEdit(object sender, EventArgs e) //Editing in cell mode, not row mode
        {
            DataGrid dataGrid = sender as DataGrid;
            // Column 0 holds the register name and stays read-only; only column 1, the value, is
            // editable.
            dataGrid.Columns[0].IsReadOnly = true;
            dataGrid.Columns[1].IsReadOnly = false;
        }

        private void AdpdRegisterdataGrid_AutoGeneratedColumns(object sender, EventArgs e)
        {
            DataGrid dataGrid = sender as DataGrid;
            dataGrid.Columns[0].IsReadOnly = true;
            dataGrid.Columns[1].IsReadOnly = false;
        }

        /// <summary>
        /// Rebinds and refreshes the grid, then paints every generated row black, which clears the
        /// light-gray marks left by edits; rows whose containers are not generated return null and
        /// are skipped.
        /// </summary>
        public void UpdateDataGridSourceUpdate(bool status)
        {
            RegisterdataGrid_Adpd.ItemsSource = rc.m_regBindingList;
            RegisterdataGrid_Adpd.Items.Refresh();
            for (int i = 0; i < rc.m_regBindingList.Count; i++)
            {
                DataGridRow row = RegisterdataGrid_Adpd.ItemContainerGenerator.ContainerFromIndex(i) as DataGridRow;
                if (row != null)
                {
                    row.Background = Brushes.Black;
                }
            }
        }

        /// <summary>Validation error handler</summary>
        private void AdpdRegisterdataGrid_Error(object sender, ValidationErrorEventArgs e)
        {
        }
        
        #region Hightlight brush on button mouse over

        private void toolStrip_LocalLoad_MouseEnter(object sender, MouseEventArgs e)
        {
            // BrushConverter turns the hex string into a brush, which replaces the window resource
            // under this key; leaving the control puts white back.
            this.Resources["LoadDCFG_HighlightBrush"] = (SolidColorBrush)(new BrushConverter().ConvertFrom(Toolstrip_ForegroundBrush));
        }
        private void toolStrip_LocalLoad_MouseLeave(object sender, MouseEventArgs e)
        {
            this.Resources["LoadDCFG_HighlightBrush"] = new SolidColorBrush(Colors.White);
        }

        private void toolStrip_CloudLoad_MouseEnter(object sender, MouseEventArgs e)
        {
            this.Resources["RemoteDCFG_HighlightBrush"] = (SolidColorBrush)(new BrushConverter().ConvertFrom(Toolstrip_ForegroundBrush));
        }

        private void toolStrip_CloudLoad_MouseLeave(object sender, MouseEventArgs e)
        {
            this.Resources["RemoteDCFG_HighlightBrush"] = new SolidColorBrush(Colors.White);
        }

        private void toolStrip_SaveConfig_MouseEnter(object sender, MouseEventArgs e)
        {
            this.Resources["SaveDCFG_HighlightBrush"] = (SolidColorBrush)(new BrushConverter().ConvertFrom(Toolstrip_ForegroundBrush));
        }

        private void toolStrip_SaveConfig_MouseLeave(object sender, MouseEventArgs e)
        {
            this.Resources["SaveDCFG_HighlightBrush"] = new SolidColorBrush(Colors.White);
        }

        private void toolStrip_RegDump_MouseEnter(object sender, MouseEventArgs e)
        {
            this.Resources["RegDump_HighlightBrush"] = (SolidColorBrush)(new BrushConverter().ConvertFrom(Toolstrip_ForegroundBrush));
        }

        private void toolStrip_RegDump_MouseLeave(object sender, MouseEventArgs e)
        {
            this.Resources["RegDump_HighlightBrush"] = new SolidColorBrush(Colors.White);
        }

        private void btn_ApplyConfig_MouseEnter(object sender, MouseEventArgs e)
        {
            // The apply button's brush lives on the parameter object rather than in window
            // resources, and on leave it returns to white or gray depending on IsAdpdApplyEnabled.
            m_highlevelParams.Apply_HighlightBrush = (SolidColorBrush)(new BrushConverter().ConvertFrom(Toolstrip_ForegroundBrush));
        }

        private void btn_ApplyConfig_MouseLeave(object sender, MouseEventArgs e)
        {
            if (m_highlevelParams.IsAdpdApplyEnabled)
            {
                m_highlevelParams.Apply_HighlightBrush = new SolidColorBrush(Colors.White);
            }
            else
            {
                m_highlevelParams.Apply_HighlightBrush = new SolidColorBrush(Colors.Gray);
            }
        }

         private void btn_Reset_MouseEnter(object sender, MouseEventArgs e)
        {
            this.Resources["Reset_HighlightBrush"] = (SolidColorBrush)(new BrushConverter().ConvertFrom(Toolstrip_ForegroundBrush));
        }

        private void btn_Reset_MouseLeave(object sender, MouseEventArgs e)
        {
            this.Resources["Reset_HighlightBrush"] = new SolidColorBrush(Colors.White);
        }

        private void toolStrip_PowerCalculation_MouseEnter(object sender, MouseEventArgs e)
        {
            this.Resources["PowerCalc_HighlightBrush"] = (SolidColorBrush)(new BrushConverter().ConvertFrom(Toolstrip_ForegroundBrush));
        }

        private void toolStrip_PowerCalculation_MouseLeave(object sender, MouseEventArgs e)
        {
            this.Resources["PowerCalc_HighlightBrush"] = new SolidColorBrush(Colors.White);
        }
        #endregion

        private void SnackbarContent_ActionClick(object sender, RoutedEventArgs e)
        {
        }

        #region RightClick Context Menu Routine

        private void ContextMenuRefresh_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The wait cursor is cleared in finally as well, so it is reset even if the
                // refresh throws.
                Mouse.OverrideCursor = Cursors.Wait;

                DataGridRow row = RegisterdataGrid_Adpd.ItemContainerGenerator.ContainerFromIndex(RegisterdataGrid_Adpd.SelectedIndex) as DataGridRow; // Background highlight for selected row

                if (row != null)
                {
                    // Only the selected register is re-read, and only when its row container
                    // exists; the grid is then rebound and refreshed to show the new value.
                    rc.DoBindingListRegisterRefresh(RegisterdataGrid_Adpd.SelectedIndex);
                    RegisterdataGrid_Adpd.ItemsSource = rc.m_regBindingList;
                    RegisterdataGrid_Adpd.Items.Refresh();
                }
                Mouse.OverrideCursor = null;
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
                // Errors are both written to the console and shown to the user through
                // DisplayMessage.
                m_highlevelParams.DisplayMessage(ex.Message, null, 5);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        private void ContextMenuRefreshAll_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;

                // Order: refresh the whole register view, pull device registers into the
                // parameters, rebind the grid, then refresh the view controls so they show the
                // same values.
                rc.UpdateRegisterView("All", true);
                m_highlevelParams.UpdateDeviceRegisters();
                RegisterdataGrid_Adpd.ItemsSource = rc.m_regBindingList;
                RegisterdataGrid_Adpd.Items.Refresh();
                m_highlevelParams.RefreshViewControl();

                Mouse.OverrideCursor = null;
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
                m_highlevelParams.DisplayMessage(ex.Message, null, 5);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        private void ContextMenuDumpRegister_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A new dialog is created on each dump; it prompts before overwriting and defaults
                // to the cfg folder under the application base directory.
                saveFileDialogDumpRegister = new SaveFileDialog();
                saveFileDialogDumpRegister.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
                saveFileDialogDumpRegister.FilterIndex = 1;
                saveFileDialogDumpRegister.RestoreDirectory = true;
                saveFileDialogDumpRegister.OverwritePrompt = true;
                saveFileDialogDumpRegister.DefaultExt = "txt";
                saveFileDialogDumpRegister.Title = "Dump Registers";
                saveFileDialogDumpRegister.InitialDirectory = AppContext.BaseDirectory + "cfg";
                if (saveFileDialogDumpRegister.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Dumping runs only when the user confirms a file name; cancelling the dialog
                    // does nothing.
                    m_highlevelParams.Dump_Register(saveFileDialogDumpRegister.FileName);
                }
            }
            catch(Exception ex)
            {
                // Failures while showing the dialog or dumping are written to the console only; no
                // message is shown to the user.
                Console.WriteLine(ex.Message);
            }

        }

        #endregion

        private void btn_AdpdReadRegister_MouseEnter(object sender, MouseEventArgs e)
        {
            // The read and write buttons use black on hover instead of the toolstrip highlight
            // colour, and white when the mouse leaves.
            this.Resources["Read_HighlightBrush"] = new SolidColorBrush(Colors.Black);
        }

        private void btn_AdpdReadRegister_MouseLeave(object sender, MouseEventArgs e)
        {
            this.Resources["Read_HighlightBrush"] = new SolidColorBrush(Colors.White);
        }

        private void btn_AdpdWriteRegister_MouseEnter(object sender, MouseEventArgs e)
        {
            this.Resources["Write_HighlightBrush"] = new SolidColorBrush(Colors.Black);
        }

        private void btn_AdpdWriteRegister_MouseLeave(object sender, MouseEventArgs e)
        {
            this.Resources["Write_HighlightBrush"] = new SolidColorBrush(Colors.White);
        }

        /// <summary>
        /// Runs after CellEditEnding and applies the same length and parse checks to
        /// updateRegisterValue, but fails silently, since the cell handler has already shown any
        /// message; EditAction is not checked here.
        /// </summary>
        private void RegisterdataGrid_Adpd_RowEditEnding(object sender, DataGridRowEditEndingEventArgs e)
        {
            try
            {
                char[] delimiterChars = { ' ' };
                int gain;
                string registerName = rc.m_regBindingList[e.Row.GetIndex()].Name.Split(delimiterChars)[0];
                string previousText = rc.m_regBindingList[e.Row.GetIndex()].Value;
                string regName = registerName;
                string updatedText = updateRegisterValue;
                // Verify that the values entered in the register value column are within the required range and convert the string to decimal
                if (updatedText.StartsWith("0x"))
                {
                    if (updatedText.Length > 6)
                    {
                        return;
                    }

                    if (!int.TryParse(updatedText.Substring(2), NumberStyles.HexNumber, null, out gain))
                    {
                        return;
                    }
                }
                else
                {
                    if (updatedText.Length > 4)
                    {
                        return;
                    }

                    if (!int.TryParse(updatedText, NumberStyles.Integer, null, out gain))
                    {
                        return;
                    }
                }
                // Validation is done, now continue with the register value update

                // This portion of the code writes the updated text into the corresponding register
                if (rc != null && regName != null)
                {
                    // The value itself was already stored by CellEditEnding; this step only asks
                    // the apply button to update.
                    Mediator.Notify("UpdateADPD108xApplyButton", "");
                }
                else
                {
                    // Logs the same error text as the cell handler when rc or regName is null.
                    ExceptionPrint.PrintError(GetType().Name, MethodBase.GetCurrentMethod().Name, string.Format("Err (1): {0} {1}", rc, regName), false);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

    }

}
