/*
 * Lets the user pick a lookup-table file for one of the temperature slots C, D, J, K or L, and
 * stores the parsed table on the shared UART transfer singleton. Each slot button first calls
 * Play_DCB_State_Check, which shows an alert and blocks the change while playback runs or a TEMP
 * DCB is present. Otherwise load_Temp_Config shows a file dialog and calls ExecuteLoadConfig,
 * which parses hex address/value pairs into m_configFile through AddRegPair. The slot then gets
 * its own copy of that table, and the constructor gives the settings singleton a CloseConfig
 * delegate so other code can close this window.
 */
using Analog.Generic;
using Analog.NetworkTransferClass;
using MaterialDesignThemes.Wpf;
using MultiviewApp.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace MultiviewApp.Settings
{
    public partial class Temperature_Configuration : Window
    {
        /// <summary>
        /// Shared settings singleton: supplies the view state checked before loading and receives
        /// the CloseConfig delegate.
        /// </summary>
        private SettingModel m_setting = SettingModel.Instance;
        M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        /// <summary>
        /// Scratch table refilled by every load, mapping address to value; it is cleared before
        /// each parse, so it only ever holds the most recently loaded file.
        /// </summary>
        public Dictionary<uint, uint> m_configFile = new Dictionary<uint, uint>();
        /// <summary>
        /// Guards writes to m_configFile in AddRegPair.
        /// </summary>
        private readonly object m_lock = new object();
        public Temperature_Configuration()
        {
            InitializeComponent();
            // Registered before Update_Temp_Config runs, so the settings singleton can already
            // reach this window's CloseConfig.
            m_setting.CloseConfig = CloseConfig;
            m_setting.Update_Temp_Config();      
        }

        /// <summary>
        /// Apply only notifies subscribers and leaves the window open, unlike Cancel and Close.
        /// </summary>
        public event EventHandler OnApplyClicked;
        private void Btn_Apply_Click(object sender, RoutedEventArgs e)
        {
            this.OnApplyClicked?.Invoke(this, e);
        }
        public event EventHandler OnCancelClicked;
        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Subscribers are notified before the window closes.
            this.OnCancelClicked?.Invoke(this, e);
            this.Close();
        }

        /// <summary>
        /// The title-bar close button behaves exactly like Cancel, raising OnCancelClicked.
        /// </summary>
        private void Btn_Close_Click(object sender, RoutedEventArgs e)
        {
            this.OnCancelClicked?.Invoke(this, e);
            this.Close();
        }
        /// <summary>
        /// Any exception thrown by Close is written to the console and not rethrown to the caller.
        /// </summary>
        public void CloseConfig()
        {
            try
            {
                this.Close();
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        private void SnackbarContent_ActionClick(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Dragging window with a title bar
        /// </summary>
        private void GridTitleBar_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left mouse button held down, so other buttons are ignored.
            if (e.ChangedButton == MouseButton.Left)
                this.DragMove();
        }

        public void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Each slot handler follows the same pattern: check the state, load a file, then copy the
        /// table into that slot.
        /// </summary>
        private void Btn_ChooseLUT_Click_SlotC(object sender, RoutedEventArgs e)
        {
            bool retVal = Play_DCB_State_Check();
            if (retVal == false)
            {
                if (load_Temp_Config())
                {                    
                        // A copy is stored because m_configFile is cleared on the next load, and
                        // sharing it would empty or overwrite this slot's table.
                        uarttransferclass.temperatureSettings_Info.SlotC_Info.impedence_values = new Dictionary<uint, uint>(m_configFile);
                }
            }
        }
        private void Btn_ChooseLUT_Click_SlotD(object sender, RoutedEventArgs e)
        {
            bool retVal = Play_DCB_State_Check();
            if (retVal == false)
            {
                if (load_Temp_Config())
                {
                        uarttransferclass.temperatureSettings_Info.SlotD_Info.impedence_values = new Dictionary<uint, uint>(m_configFile);
                }
            }
        }
        private void Btn_ChooseLUT_Click_SlotJ(object sender, RoutedEventArgs e)
        {
            bool retVal = Play_DCB_State_Check();
            if (retVal == false)
            {
                if (load_Temp_Config())
                {
                        uarttransferclass.temperatureSettings_Info.SlotJ_Info.impedence_values = new Dictionary<uint, uint>(m_configFile);
                }
            }
        }
        private void Btn_ChooseLUT_Click_SlotK(object sender, RoutedEventArgs e)
        {
            bool retVal = Play_DCB_State_Check();
            if (retVal == false)
            {
                if (load_Temp_Config())
                {
                        uarttransferclass.temperatureSettings_Info.SlotK_Info.impedence_values = new Dictionary<uint, uint>(m_configFile);
                }
            }
        }
        private void Btn_ChooseLUT_Click_SlotL(object sender, RoutedEventArgs e)
        {
            bool retVal = Play_DCB_State_Check();
            if (retVal == false)
            {
                if (load_Temp_Config())
                {
                        uarttransferclass.temperatureSettings_Info.SlotL_Info.impedence_values = new Dictionary<uint, uint>(m_configFile);
                }
            }
        }

        /// <summary>
        /// Returns true when the change must be blocked and false when it may proceed; playback is
        /// checked first, so only one alert is shown. If the check throws, the exception is logged
        /// and false is returned.
        /// </summary>
        public bool Play_DCB_State_Check()
        {
            bool retVal = false;
            try
            {
                if (m_setting.e_viewState == AppState.Hub_Connected_Playing)
                {
                    string messageBoxText = "Stop playback and then try to change any configuration setting";
                    AlertDialog.MessageBoxShow(messageBoxText, "Stop Playback", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Warning);
                    return true;
                }
                if (uarttransferclass.isDCBPresentTEMP)
                {
                    string messageBoxText = " TEMP DCB is present. Configuration settings cannot be changed.";
                    AlertDialog.MessageBoxShow(messageBoxText, "DCB is present", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Warning);
                    return true;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Play_DCB_State_Check : " + ex.Message);
            }
            return retVal;
        }

        /// <summary>
        /// Returns false when the dialog is cancelled or ExecuteLoadConfig reports failure, and
        /// true after a file was chosen and parsed.
        /// </summary>
        public bool load_Temp_Config()
        {
            try
            {
                // Opens in cfg\Watch_Config\Temperature_Config under the application base
                // directory and restores the previous working directory afterwards.
                System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog()
                {
                    Filter = "Library Cfg files (*.lcfg)|*.lcfg*",
                    DefaultExt = "lcfg",
                    FilterIndex = 1,
                    RestoreDirectory = true,
                    InitialDirectory = AppContext.BaseDirectory + @"cfg\Watch_Config\Temperature_Config"
                };

                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK) //To Load
                {
                    string strRegFileName = string.Empty;
                    string regFileName = string.Empty;
                    strRegFileName = dlg.FileName;
                    m_configFile.Clear();
                    bool retVal = ExecuteLoadConfig(strRegFileName);
                    if (!retVal)
                    {
                        // Clears any cursor override so a failed load does not leave a busy cursor
                        // showing.
                        System.Windows.Input.Mouse.OverrideCursor = null;
                        return false;
                    }
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in load_Temp_Config :" + ex.Message);
            }
            return true;
        }

        /// <summary>
        /// Reads one "address value" pair per line. For example, "\t10  2A # note" becomes "10  2A"
        /// and then address 0x10 with value 0x2A; tokens after the second are ignored. It returns
        /// false only when an exception escapes the loop, such as a file that cannot be opened.
        /// </summary>
        public bool ExecuteLoadConfig(string cfgpath)
        {
            try
            {
                m_configFile.Clear();

                using (var reader = new StreamReader(cfgpath))
                {
                    if (reader == null)
                    {
                        Console.WriteLine("Cannot open file");
                        return false;
                    }
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        uint regAddr, regVal;
                        string[] keyValue;

                        // Tabs become spaces first, so Trim and the single-space split below treat
                        // tabs as separators too.
                        line = line.Replace('\t', ' ');
                        // skip empty lines of spaces and tabs      
                        line = line.Trim();
                        if (line.Length == 0) continue;

                        // extract string upto comment char '#' and seek another delimiter space ' ' or tab '\t'
                        int commentIndex = line.IndexOf('#');
                        if (commentIndex != -1)
                            line = line.Substring(0, commentIndex);

                        // Trims again to drop the spaces left before a removed '#' comment.
                        line = line.Trim();
                        keyValue = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        // Lines with fewer than two tokens, including lines holding only a
                        // comment, are logged and skipped.
                        if (keyValue.Count() >= 2)
                        {
                            // Tokens must be bare hex digits, so a "0x10" prefix or a sign causes
                            // the line to be skipped.
                            if ((IsValid(keyValue[0]) && (IsValid(keyValue[1]))) == true)
                            {
                                try
                                {
                                    // A token longer than eight hex digits overflows uint and
                                    // throws; the catch below skips only that line, and parsing
                                    // continues.
                                    regAddr = Convert.ToUInt32(keyValue[0], 16);
                                    regVal = Convert.ToUInt32(keyValue[1], 16);
                                    AddRegPair(regAddr, regVal);
                                    // Address 0x08 with value 0 or 1 only writes a console trace;
                                    // the pair itself is already stored.
                                    if (regAddr == 0x08)
                                    {
                                        if (regVal == 0x00)
                                        {
                                            Console.WriteLine("0");
                                        }
                                        else if (regVal == 0x01)
                                        {
                                            Console.WriteLine("1");
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    ExceptionPrint.PrintException(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
                                }

                            }
                            else
                            {
                                Console.WriteLine("Error in values... skipping");
                            }
                        }
                        else
                        {
                            Console.WriteLine("Error in values... skipping");
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // Pairs parsed before the failure stay in m_configFile, but the caller treats the
                // load as failed and does not copy them.
                Console.WriteLine("**** Exception occurred in ExecuteLoadConfig ****" + ex.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// If an address repeats, the later line wins: "08 00" followed by "08 01" leaves 0x08
        /// mapped to 1.
        /// </summary>
        public void AddRegPair(uint regaddress, uint regvalue)
        {
            try
            {
                lock (m_lock)
                {
                    if (!m_configFile.ContainsKey(regaddress))
                        m_configFile.Add(regaddress, regvalue);
                    else
                        m_configFile[regaddress] = regvalue;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Checks each character against the hex digits in both cases (plus newline); Convert still
        /// rejects values too large for uint.
        /// </summary>
        static bool IsValid(string value)
        {
            return value.All(c => "0123456789ABCDEFabcdef\n".Contains(c));
        }
    }


}
