/*
 * Code-behind for a settings window that loads temperature lookup tables from text files and
 * assigns them to slots C, D, J, K and L of the shared UART transfer object. Each slot button
 * first calls Play_DCB_State_Check, which can block the change with an alert. If not blocked, it
 * calls load_Temp_Config, which shows a file picker and passes the chosen path to
 * ExecuteLoadConfig. That method parses hexadecimal address/value pairs into the shared
 * m_configFile dictionary through AddRegPair. The slot then receives its own copy of that
 * dictionary, because every later load clears and refills m_configFile.
 */
using Analog.Generic;
using Analog.NetworkTransferClass;
using MaterialDesignThemes.Wpf;
using Microsoft.Win32;
using MultiviewMAX86178.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using DialogResult = System.Windows.Forms.DialogResult;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;

namespace MultiviewMAX86178.Settings
{
    /// <summary>
    /// Interaction logic for Temperature_Configuration.xaml
    /// </summary>
    public partial class Temperature_Configuration : Window
    {
        SettingModel m_setting = SettingModel.Instance;
        M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        /// <summary>
        /// Scratch table for the most recent load, keyed by parsed address; it is cleared at the
        /// start of each load, so slots must copy it rather than keep a reference to it.
        /// </summary>
        public Dictionary<UInt32, UInt32> m_configFile = new Dictionary<UInt32, UInt32>();
        /// <summary>
        /// Guards writes to m_configFile inside AddRegPair.
        /// </summary>
        private readonly object m_lock = new object();
        public Temperature_Configuration()
        {
            InitializeComponent();
            // Hands the model a delegate to this window's CloseConfig, so the model can close the
            // window from outside.
            m_setting.CloseConfig = new Action(CloseConfig);
            m_setting.Update_Temp_Config();
        }



        public event EventHandler OnApplyClicked;
        /// <summary>
        /// Only raises OnApplyClicked; unlike Cancel and Close, the window stays open afterwards.
        /// </summary>
        private void Btn_Apply_Click(object sender, RoutedEventArgs e)
        {
            OnApplyClicked?.Invoke(this, e);
        }

        public event EventHandler OnCancelClicked;
        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            OnCancelClicked?.Invoke(this, e);
            Close();
        }
        private void Btn_Close_Click(object sender, RoutedEventArgs e)
        {
            // Close raises the same event as Cancel, so subscribers cannot tell the two apart.
            OnCancelClicked?.Invoke(this, e); // Settings closed without saving
            Close();
        }
        public void CloseConfig()
        {
            // Exceptions from Close are written to the console rather than passed back to the
            // model that invoked this delegate.
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private void SnackbarContent_ActionClick(object sender, RoutedEventArgs e)
        {
        }


        private void GridTitleBar_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left button held down, so other buttons are filtered out here.
            if (e.ChangedButton == MouseButton.Left)
                DragMove();
        }


        public void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void Btn_ChooseLUT_Click_SlotC(object sender, RoutedEventArgs e)
        {
            if (Play_DCB_State_Check() == false)
            {
                if (load_Temp_Config())
                {
                    // Copies the dictionary so the slot's table stays unchanged when m_configFile
                    // is cleared for the next slot's load.
                    uarttransferclass.temperatureSettings_Info.SlotC_Info.impedence_values = new Dictionary<UInt32, UInt32>(m_configFile);
                }

            }

        }
        private void Btn_ChooseLUT_Click_SlotD(object sender, RoutedEventArgs e)
        {
            if (Play_DCB_State_Check() == false)
            {
                if (load_Temp_Config())
                {
                    uarttransferclass.temperatureSettings_Info.SlotD_Info.impedence_values = new Dictionary<UInt32, UInt32>(m_configFile);
                }

            }
        }

        private void Btn_ChooseLUT_Click_SlotJ(object sender, RoutedEventArgs e)
        {
            if (Play_DCB_State_Check() == false)
            {
                if (load_Temp_Config())
                {
                    uarttransferclass.temperatureSettings_Info.SlotJ_Info.impedence_values = new Dictionary<UInt32, UInt32>(m_configFile);
                }

            }
        }
        private void Btn_ChooseLUT_Click_SlotK(object sender, RoutedEventArgs e)
        {
            if (Play_DCB_State_Check() == false)
            {
                if (load_Temp_Config())
                {
                    uarttransferclass.temperatureSettings_Info.SlotK_Info.impedence_values = new Dictionary<UInt32, UInt32>(m_configFile);
                }

            }
        }
        private void Btn_ChooseLUT_Click_SlotL(object sender, RoutedEventArgs e)
        {
            if (Play_DCB_State_Check() == false)
            {
                if (load_Temp_Config())
                {
                    uarttransferclass.temperatureSettings_Info.SlotL_Info.impedence_values = new Dictionary<UInt32, UInt32>(m_configFile);
                }

            }
        }
        /// <summary>
        /// Returns true when a configuration change must be blocked, after showing an alert;
        /// callers go ahead only on false. The view state is tested before the DCB flag, so at most
        /// one alert is shown. If an exception is thrown, it is logged and false is returned, which
        /// lets the change proceed.
        /// </summary>
        public bool Play_DCB_State_Check()
        {
            bool retVal = false;
            try
            {
                if (m_setting.e_viewState == AppState.STOP)
                {
                    AlertDialog.MessageBoxShow("Stop playback and then try to change any configuration setting", "Stop Playback", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Error);
                    return true;
                }
                if (uarttransferclass.isDCBPresentTEMP == true)
                {
                    AlertDialog.MessageBoxShow(" TEMP DCB is present. Configuration settings cannot be changed.", "DCB is present", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Error);
                    return true;
                }


            }
            catch (Exception ee)
            {
                Console.WriteLine("Exception in Play_DCB_State_Check : " + ee.Message);
            }
            return retVal;
        }

        /// <summary>
        /// Returns false when the dialog is dismissed or parsing fails, and true once a file has
        /// been parsed into m_configFile.
        /// </summary>
        public bool load_Temp_Config()
        {
            try
            {
                // The filter pattern ends in "*.lcfg*", so extensions that only begin with lcfg
                // are also listed.
                OpenFileDialog fss_filedialog = new OpenFileDialog
                {
                    Filter = "Library Cfg files (*.lcfg)|*.lcfg*",
                    DefaultExt = "lcfg",
                    FilterIndex = 1,
                    RestoreDirectory = true,
                    InitialDirectory = AppContext.BaseDirectory + @"cfg\Watch_Config\Temperature_Config"
                };

                if (fss_filedialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string fss_filename = string.Empty;
                    fss_filename = fss_filedialog.FileName;
                    // Clearing here empties m_configFile even when parsing later fails, so no data
                    // from an earlier file is left behind.
                    m_configFile.Clear();
                    if (ExecuteLoadConfig(fss_filename))
                    {

                    }
                    else
                    {
                        // Resets any app-wide cursor override so the cursor is not left stuck
                        // after a failed load.
                        System.Windows.Input.Mouse.OverrideCursor = null;
                        return false;
                    }

                }
                else
                {
                    return false;
                }
            }

            catch (Exception ex)
            {
                Console.WriteLine("Exception in load_Temp_Config :" + ex.Message);
            }
            return true;
        }
        /// <summary>
        /// Reads the file line by line into m_configFile. Returns false only when opening or
        /// reading throws; lines that cannot be parsed are logged and skipped without failing the
        /// whole load.
        /// </summary>
        public bool ExecuteLoadConfig(String cfgpath)
        {
            try
            {
                m_configFile.Clear();
                using (System.IO.StreamReader file = new System.IO.StreamReader(cfgpath))
                {
                    string ss;
                    // A StreamReader constructor throws rather than returning null, so failure to
                    // open reaches the outer catch and returns false.
                    if (file == null)
                    {
                        Console.WriteLine("Cannot open file");
                        return false;
                    }
                    while ((ss = file.ReadLine()) != null)
                    {
                        // Tabs become spaces so a single space split handles both separators.
                        ss = ss.Replace('\t', ' ');

                        ss = ss.Trim();
                        if (ss.Length != 0)
                        {
                            int commentindex = ss.IndexOf('#');
                            if (commentindex != -1)
                            {
                                // Everything from '#' onward is dropped; a line that is only a
                                // comment becomes empty and then fails the two-token check below.
                                ss = ss.Substring(0, commentindex); // ignore comment section
                            }
                            ss = ss.Trim();
                            // Example: the line "08\t1F  # note" becomes "08 1F", which splits
                            // into ["08","1F"]. That gives address 0x08 and value 0x1F (31). Any
                            // tokens after the second are ignored.
                            String[] values = ss.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                            if (values.Count() >= 2)
                            {

                                // Tokens with a "0x" prefix fail this check, because 'x' is not in
                                // the accepted character set, and the line is skipped.
                                if ((Isvalid(values[0]) && Isvalid(values[1])))
                                {
                                    try
                                    {
                                        // More than eight hex digits overflows UInt32; the
                                        // OverflowException is caught just below and only that
                                        // line is lost.
                                        UInt32 address = Convert.ToUInt32(values[0], 16);
                                        UInt32 value = Convert.ToUInt32(values[1], 16);
                                        AddRegPair(address, value);
                                        // For address 0x08 the values 0 and 1 are only echoed to
                                        // the console; the pair has already been stored on the
                                        // line above.
                                        if (address == 0x08)
                                        {
                                            if (value == 0x00)
                                            {
                                                Console.WriteLine("0");
                                            }
                                            else if (value == 0x01)
                                            {
                                                Console.WriteLine("1");
                                            }
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, e.Message, false);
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
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in ExecuteLoadConfig ****" + ex.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Stores one pair; when an address appears twice in a file, the later line's value
        /// replaces the earlier one.
        /// </summary>
        public void AddRegPair(UInt32 regaddress, UInt32 regvalue)
        {
            try
            {
                lock (m_lock)
                {
                    if (!m_configFile.ContainsKey(regaddress))
                    {
                        m_configFile.Add(regaddress, regvalue);
                    }
                    else
                    {
                        m_configFile[regaddress] = regvalue;
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Checks that every character is a hex digit, in either case, so Convert.ToUInt32 with
        /// base 16 will not throw a FormatException. An empty string would pass, but the split
        /// above removes empty tokens.
        /// </summary>
        private static bool Isvalid(String value)
        {
            return value.All(c => "0123456789ABCDEFabcdef\n".Contains(c));
        }
    }
}
