using Analog.AWSCloud;
using Mainwindow.Views;
using MVVM_Framework;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using WavetoolSoftware_Gen2.SettingsManager;
using WavetoolSoftware_Gen2.UDP;
using WavetoolSoftware_Gen2.View;

namespace WavetoolSoftware_Gen2.ViewModel
{
    /// <summary>
    /// View model of the Gen2 main window: the hardware choice at start, the page shown (switched by the
    /// "GoTo...Page" messages), the UDP controller, and the Settings, Help and Close Dialogs buttons.
    /// </summary>
    public class MainViewModel : BaseViewModel
    {
        private readonly UDPController udpController = UDPController.Instance;
        private object currentPage;
        private string selectedHardware = "";
        private Window settingsWindow = null;
        private LogConverter logConverter = null;

        public Action RefreshUICallback;
        public Action FocusMainWindowCallback;

        public MainViewModel()
        {
            // The messages come from the UDP wrapper and the firmware update, some from worker threads; the pages are
            // made on the UI thread.
            Mediator.Subscribe("GoToWelcomePage", x => Application.Current.Dispatcher.Invoke(() => CurrentPage = new WelcomePage()));
            Mediator.Subscribe("GoToOnConnectedPage", x => Application.Current.Dispatcher.Invoke(() => CurrentPage = new OnConnectedPage()));
            Mediator.Subscribe("GoToFirmwareUpdateInstructionsPage", x => Application.Current.Dispatcher.Invoke(() => CurrentPage = new FirmwareUpdateInstructionsPage()));
            CurrentPage = new WelcomePage();

            SelectHardware();
            // The UDP controller serves remote commands on its command port while the window is open.
            udpController.Start();
        }

        /// <summary>
        /// The page shown in the main window.
        /// </summary>
        public object CurrentPage
        {
            get { return currentPage; }
            set
            {
                currentPage = value;
                OnPropertyChanged("CurrentPage");
                RefreshUICallback?.Invoke();
            }
        }

        /// <summary>
        /// The board chosen in the hardware selection window ("ADPD410x RevG", "ADPD410z MLW" or "Others").
        /// </summary>
        public string SelectedHardware
        {
            get { return selectedHardware; }
            set { selectedHardware = value; OnPropertyChanged("SelectedHardware"); }
        }

        private void SelectHardware()
        {
            HardwareSelect hardwareSelect = new HardwareSelect();
            hardwareSelect.hardware_selectionChanged += (sender, e) => SelectedHardware = (string)((RadioButton)sender).Content;
            hardwareSelect.hardware_selected += (sender, e) => hardwareSelect.Close();
            hardwareSelect.ShowDialog();
        }

        /// <summary>
        /// Called when the main window closes; true lets it close. The UDP controller stops and the
        /// settings windows close with it.
        /// </summary>
        public bool OnWindowClose()
        {
            udpController.Shutdown();
            CloseDialogs();
            return true;
        }

        public void LaunchSettings()
        {
            if (settingsWindow == null)
            {
                Button btn_logConverter = new Button { Content = "Log Converter", Margin = new Thickness(10), HorizontalAlignment = HorizontalAlignment.Left };
                btn_logConverter.Click += (sender, e) => LaunchLogConverter();
                TabControl tabs = new TabControl();
                tabs.Items.Add(new TabItem { Header = "UDP", Content = new UDP_Settings() });
                tabs.Items.Add(new TabItem { Header = "Watch Mode", Content = new WatchMode_Settings() });
                DockPanel panel = new DockPanel();
                DockPanel.SetDock(btn_logConverter, Dock.Bottom);
                panel.Children.Add(btn_logConverter);
                panel.Children.Add(tabs);
                settingsWindow = new Window { Title = "Settings", Width = 450, Height = 400, Content = panel };
                settingsWindow.Closed += (sender, e) => settingsWindow = null;
            }
            settingsWindow.Show();
            settingsWindow.Activate();
        }

        private void LaunchLogConverter()
        {
            // The log converter hides itself when closed, so one instance is shown again.
            if (logConverter == null)
                logConverter = new LogConverter();
            logConverter.Show();
            logConverter.Activate();
        }

        /// <summary>
        /// Opens the user guide: the local copy if there is one, else it is downloaded from the cloud first
        /// (as the Help button of the Windows Forms main window does).
        /// </summary>
        public async void LaunchHelp()
        {
            try
            {
                if (!UserManualUpdateClass.is_DocDownloaded)
                {
                    MessageBox.Show("Document download is in progress. \nPlease wait for few minutes", "Please Wait...");
                }
                else if (UserManualUpdateClass.isDocDirExist())
                {
                    UserManualUpdateClass.LaunchDocumentInBrowser();
                }
                else if (await UserManualUpdateClass.GetDocumentStatus()
                    && MessageBox.Show("Do you want to download the user guide document", "AWT Document Download", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    if (await UserManualUpdateClass.Download_AWT_Documents())
                        UserManualUpdateClass.LaunchDocumentInBrowser();
                    else
                    {
                        // A failed download is marked finished, so later Help clicks do not say it is in progress.
                        UserManualUpdateClass.is_DocDownloaded = true;
                        MessageBox.Show("Unable to download the user guide document. Please check your network connection", "Document Download Error");
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in LaunchHelp = " + ex);
            }
            FocusMainWindowCallback?.Invoke();
        }

        /// <summary>
        /// Closes every window the program opened besides the main window (settings, log converter, alerts).
        /// </summary>
        public void CloseDialogs()
        {
            foreach (Window window in Application.Current.Windows.Cast<Window>().ToList())
            {
                if (!(window is MainWindow))
                {
                    if (window is LogConverter)
                        window.Hide();
                    else
                        window.Close();
                }
            }
        }
    }
}
