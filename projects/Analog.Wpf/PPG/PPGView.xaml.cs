/*
 * Code-behind for the PPG view, which connects the XAML controls to PPGViewModel, its DataHandler
 * and the shared SettingModel. The constructor registers Set_PPG_BPM and Update_PPG_Progress with
 * SettingModel so that worker threads can update the heart-rate text and the spinner through the
 * dispatcher. On load, the view hands DisplayMessage to the view model and initializes it.
 * Snackbar messages can close themselves through a timer, and their action button opens the newest
 * log subfolder. Button handlers stop streaming, reset the toggle states, open the help page and
 * run the modal settings dialog, whose apply and cancel events check or reset SettingModel.
 */
using Analog.Generic;
using Analog.NetworkTransferClass;
using Analog.Register;
using LiveCharts;
using LiveCharts.Configurations;
using LiveCharts.Defaults;
using LiveCharts.Helpers;
using LiveCharts.Wpf;
using MaterialDesignThemes.Wpf;
using PPG;
using PPG.Model;
using PPG.Settings;
using PPGMAX86178.Util;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Button = System.Windows.Controls.Button;
using Timer = System.Windows.Forms.Timer;
using UserControl = System.Windows.Controls.UserControl;

namespace PPG
{
    /// <summary>
    /// Refresh posts a no-op delegate to the element's dispatcher at Render priority and returns
    /// without waiting for it to run.
    /// </summary>
    public static class ExtensionMethods
    {

        private static Action EmptyDelegate = delegate () { };

        public static void Refresh(this UIElement uiElement)
        {
            uiElement.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Render, EmptyDelegate);
        }
    }
    /// <summary>
    /// Interaction logic for PPGView.xaml
    /// </summary>
    public partial class PPGView : UserControl
    {
        // Globalvariables   
        public CLOCK_FREQUENCY ClockFrequency { get; set; }

        /// <summary>
        /// This is the shared transfer singleton. Its LogDir is used to find log folders, and its
        /// is_xmlinitialized flag is cleared when the view closes or changes visibility.
        /// </summary>
        M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;

        PPG.Model.SettingModel m_setting = SettingModel.Instance;
        public string badgeSelected = "✔";
        public string badgeUnselected = "";
        public string badgePopOut = "◥";
        public RegisterClass m_rc = RegisterClass.ADPDRegInstance;

       

        /// <summary>
        /// A single timer is reused for every snackbar message. DisplayMessage restarts it, and
        /// time_Tick stops it after one tick.
        /// </summary>
        private Timer timer_status = new Timer();

        private string Doc_Path = AppDomain.CurrentDomain.BaseDirectory + @"doc\\Multimode_Documentation\\index.html";

        /// <summary>
        /// The callbacks are stored on the SettingModel singleton, so a view created later replaces
        /// those of an earlier one. The two calls at the end set the starting state: "--" for heart
        /// rate and the spinner hidden.
        /// </summary>
        public PPGView()
        {
            InitializeComponent();
            ClockFrequency = CLOCK_FREQUENCY._1Mhz;
            var ppgviewmodel = this.DataContext as PPGViewModel;

          
            m_setting.Update_PPG_HR = new Action<string>(Set_PPG_BPM);
            m_setting.Update_PPG_Progress = new Action<bool>(Update_PPG_Progress);

            Set_PPG_BPM("--");
            Update_PPG_Progress(false);

        }

        /// <summary>
        /// Sets BPM Data
        /// </summary>
        /// <param name="PPG_HR"></param>
        public void Set_PPG_BPM(string PPG_HR)
        {
            // Dispatcher.Invoke lets worker threads call this method. The calling thread blocks
            // until the UI thread has set the text.
            this.Dispatcher.Invoke(() =>
            {
                lbl_PPG_HR.Text = PPG_HR;
                ExtensionMethods.Refresh(lbl_PPG_HR);

            }
            );
        }

        public void Update_PPG_Progress(bool status)
        {
            this.Dispatcher.Invoke(() =>
            {
                // True shows the waiting title with the spinner. False shows the BPM title and
                // collapses the spinner.
                if (status)
                {
                    lbl_HR_Title.Text = "Waiting for HR";
                    Spinner.Visibility = Visibility.Visible;
                }
                else
                {
                    lbl_HR_Title.Text = "BPM";
                    Spinner.Visibility = Visibility.Collapsed;
                }

            }
            );
        }

        //Display message on snackbar
        public void DisplayMessage(string content, string action, int timerSec)
        {
            SnackbarContent.Content = content;
            SnackbarContent.ActionContent = action;
            // Removing the handler before adding it keeps exactly one subscription, however many
            // messages are shown.
            SnackbarContent.ActionClick -= actionEvent;
            SnackbarContent.ActionClick += actionEvent;
            SnackbarFour.IsActive = true;
            // timerSec is given in seconds and turned into the timer's milliseconds, so 3 becomes
            // 3000. A value of zero or less leaves the snackbar open with no auto-close.
            if (timerSec > 0)
            {
                timerSec *= 1000;
                // Stopping the timer before setting the new interval restarts the countdown, so a
                // message shown earlier cannot close this one early.
                timer_status.Stop();
                timer_status.Tick -= new EventHandler(time_Tick);
                timer_status.Tick += new EventHandler(time_Tick);
                timer_status.Interval = timerSec;
                timer_status.Start();
            }
        }

        //Snackbar button click event
        public void actionEvent(object sender, RoutedEventArgs e)
        {
            OpenLogFolder();
        }

        //Clears the snackbar after given time
        public void time_Tick(object sender, EventArgs e)
        {
            try
            {
                SnackbarFour.IsActive = false;
                timer_status.Stop();
            }
            catch (Exception ex)
            {
                Console.WriteLine("time_tick", ex.Message);
            }
        }
        public void OpenLogFolder()
        {
            try
            {
                //Path to folder
                string path = System.AppContext.BaseDirectory + "\\log\\";
                // The base-directory path above is replaced here by the transfer class's LogDir.
                path = uarttransferclass.LogDir;

                //Get latest modified subfolder in log directory
                DateTime oLastDirTimeStamp = new DateTime(1900, 1, 1);
                DateTime oCurrDirTimeStamp;
                string sLastModifiedDir = "";

                foreach (string sCurrDir in Directory.GetDirectories(path))
                {
                    DirectoryInfo oDirInf = new DirectoryInfo(sCurrDir);
                    oCurrDirTimeStamp = oDirInf.LastWriteTime;

                    if (oCurrDirTimeStamp > oLastDirTimeStamp)
                    {
                        sLastModifiedDir = sCurrDir;
                        oLastDirTimeStamp = oCurrDirTimeStamp;
                    }
                }
                path = sLastModifiedDir;

                //Open folder
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                // Any error in finding, creating or opening the folder is swallowed by the empty
                // catch below.
                Process.Start(path);
            }
            catch (Exception)
            {
            }
        }
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Closes the config window, stops streaming and sends the close command, then waits
            // 500 ms. Setting e.Cancel keeps the window open. A DataContext that is not a
            // PPGViewModel causes a NullReferenceException here.
            var ppgviewmodel = this.DataContext as PPGViewModel;   
            ppgviewmodel.dataHandlerInst.OnCloseConfig();
            ppgviewmodel.dataHandlerInst.OnWindowClosing();
            System.Threading.Thread.Sleep(500);
            uarttransferclass.is_xmlinitialized = false;
            e.Cancel = true;

        }

        private void Popup_ClockCalib_Opened(object sender, RoutedEventArgs e)
        {

        }

        private void Popup_ClockCalib_Closed(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Handles click Button respective to clock calibration 
        /// and triggers command to DCB 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClockCalibrationView_OnCalibrateClick(object sender, EventArgs e)
        {
            var ppgviewmodel = this.DataContext as PPGViewModel;
            ppgviewmodel.OnCalibrationClick();
         }

        /// <summary>
        /// Path - Help Button Click event  - Define HelpDoc folder and open it
        /// </summary>
        /// <param name="sender"> ppg </param>
        /// <param name="e"> Path </param>
        private void Btn_Help_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The doc folder is created if it is missing, and then the page in Doc_Path is
                // started through its local path. This body is the same as Help_Click's.
                String helpdoc_folder = AppDomain.CurrentDomain.BaseDirectory + "doc";


                if (!Directory.Exists(helpdoc_folder))
                {
                    Directory.CreateDirectory(helpdoc_folder);
                }

                Process proc = new Process();
                Uri url = new Uri(this.Doc_Path, UriKind.RelativeOrAbsolute);

                proc.StartInfo.FileName = url.LocalPath;
                proc.Start();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // DisplayMessageDel is assigned before InitPPGViewModel runs, so any message sent
            // during initialization can reach the snackbar.
            Mouse.OverrideCursor = Cursors.Wait;
            var ppgviewmodel = this.DataContext as PPGViewModel;
            ppgviewmodel.DisplayMessageDel = new Action<string, string, int>(DisplayMessage);
            ppgviewmodel.InitPPGViewModel();
            m_setting.InitRegisterUpdate();
            Mouse.OverrideCursor = null;
        }

        private void MenuButton_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// DisConnect Button
        /// Default Button State Enabling
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
    
        private void DisConnect_Click(object sender, RoutedEventArgs e)
        {
            var DataviewmodelInst = this.DataContext as PPGViewModel;

            // Streaming is stopped first. Then the Log, UDP and Pause toggles are unchecked and
            // the buttons return to their idle state: Play enabled, Stop and Pause disabled.
            DataviewmodelInst.dataHandlerInst.OnClickStop();

            if (Btn_Log.IsChecked == true)
            {
                Btn_Log.IsChecked = false;
            }

            if (Btn_UDP.IsChecked == true)
            {
                Btn_UDP.IsChecked = false;
            }

            if (Btn_Pause.IsChecked == true)
            {
                Btn_Pause.IsChecked = false;
            }
            
            Btn_Play.IsEnabled = true;
            Btn_Stop.IsEnabled = false;
            Btn_Pause.IsEnabled = false;

            // Clock calibration is available again once streaming has stopped.
            popup_ClockCalib.IsEnabled = true;
            var ppgviewmodel = this.DataContext as PPGViewModel;
        }

        /// <summary>
        /// Help Button Method
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Help_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // This duplicates Btn_Help_Click: it makes sure the doc folder exists and then
                // opens the page in Doc_Path.
                string helpdoc_folder = AppDomain.CurrentDomain.BaseDirectory + "doc";

                if (!Directory.Exists(helpdoc_folder))
                {
                    Directory.CreateDirectory(helpdoc_folder);
                }

                Process proc = new Process();
                Uri url = new Uri(this.Doc_Path, UriKind.RelativeOrAbsolute);

                proc.StartInfo.FileName = url.LocalPath;
                proc.Start();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private void btn_Settings_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A new dialog is built on each click, so the Apply and Cancel handlers are added
                // only once to each dialog. Its DataContext is the shared SettingModel, and
                // ShowDialog blocks until the dialog closes.
                PPGSettings dlg = new PPGSettings();
                m_setting.SNACKBAR_VISIBLE = false;
                dlg.DataContext = m_setting;
                dlg.OnApplyClicked += PpgConfig_OnApplyClicked;
                dlg.OnCancelClicked += PpgConfig_OnCancelClicked;
                dlg.ShowDialog();
            }
            catch (Exception ex)
            {
                Console.WriteLine("EXception in PPG btn_Settings_Click API = " + ex);
            }
        }

        /// <summary>
        /// Apply Button event to validate and apply Settings input
        /// </summary>
        /// <param name="sender"> Settings </param>
        /// <param name="e"> Path </param>
        private void PpgConfig_OnApplyClicked(object sender, EventArgs e)
        {
            // The confirmation shows for 3 seconds, and only when the input is valid and a setting
            // was actually changed.
            bool bResult = m_setting.ValidateSettingsInput("PPG");
            if (bResult)
            {
                if (m_setting.isSettingModified)
                {
                    m_setting.DisplayMessage("Settings applied", null, 3);
                }
            }
        }

        /// <summary>
        /// Close Popup Settings Menu
        /// </summary>
        /// <param name="sender"> Settings </param>
        /// <param name="e"> Path </param>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // This runs on every visibility change, showing or hiding. It closes the config
            // window, turns off logging if it was on, and clears the transfer class's
            // XML-initialized flag.
            var DataviewmodelInst = this.DataContext as PPGViewModel;
            if (DataviewmodelInst != null)
            {
                DataviewmodelInst.closeConfig();
                if (DataviewmodelInst.IsLoggingON)
                {
                    DataviewmodelInst.OnClickLog(false);
                    DataviewmodelInst.IsLoggingON = false;
                }
            }
            uarttransferclass.is_xmlinitialized = false;
        }

        /// <summary>
        /// Event - Close Popup Window - Popup is the button with menu used for more options
        /// </summary>
        /// <param name="sender"> ppg </param>
        /// <param name="e"> Path </param>
        private void popUpSettingsPPG_Closed(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Event - Cancel Settings Configuration Menu
        /// </summary>
        /// <param name="sender"> Settings </param>
        /// <param name="e"> Path </param>
        private void PpgConfig_OnCancelClicked(object sender, EventArgs e)
        {
            // Cancelling calls ResetSettings on the shared SettingModel.
            m_setting.ResetSettings();
        }
    }
}
