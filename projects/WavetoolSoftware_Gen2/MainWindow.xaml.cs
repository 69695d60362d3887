/*
 * Handles the main window's state buttons, closing, menu clicks, and refresh and focus requests.
 * Most actions forward to the MainViewModel held in DataContext, which must be set before these
 * handlers run. On load, the window gives the view model two callbacks, so view-model code can
 * redraw or focus the window without a reference to it. Shutdown goes through one of two paths.
 * The close handler asks the view model for consent. The close dialog first stops the UART
 * transfer thread and its clients.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using WavetoolSoftware_Gen2.ViewModel;
using Analog.NetworkTransferClass;
using System.Windows.Threading;
using MultiviewApp;
using Analog.Generic;
using System.Reflection;

namespace WavetoolSoftware_Gen2
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : MahApps.Metro.Controls.MetroWindow
    {
        /// <summary>
        /// Shared singleton instance; the close dialog uses it to stop the transfer thread and
        /// destroy the clients before shutdown.
        /// </summary>
        readonly M2M2UARTTransferClass m2m2UartTransferClass = M2M2UARTTransferClass.Instance;
        
        public MainWindow()
        {
            InitializeComponent();
        }

        private void Btn_Maximize_Click(object sender, RoutedEventArgs e)
        {
            Window w = Window.GetWindow(this);
            if (w.WindowState == WindowState.Maximized)
            {
                w.WindowState = WindowState.Normal;
            }
            else
            {
                w.WindowState = WindowState.Maximized;
                // The caps are the primary screen's maximized size minus 10 pixels. For example,
                // if the reported width is 1936, MaxWidth becomes 1926. The caps stay in place
                // after the window is restored to Normal.
                w.MaxWidth = SystemParameters.MaximizedPrimaryScreenWidth - 10;
                w.MaxHeight = SystemParameters.MaximizedPrimaryScreenHeight - 10;
            }
        }

        private void Btn_Minimize_Click(object sender, RoutedEventArgs e)
        {
            Window w = Window.GetWindow(this);
            w.WindowState = WindowState.Minimized;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // DataContext must be a MainViewModel here; if OnWindowClose returns false, the close
            // is cancelled and the window stays open.
            var vm = (DataContext as MainViewModel);
            var answer = vm.OnWindowClose();
            if (!answer)
            {
                e.Cancel = true;
            }
            else
            {
                // Auto-scroll is turned off before Shutdown ends the whole application, not just
                // this window.
                MultiViewModel.TurnOffAutoScroll();
                Application.Current.Shutdown();
            }
        }

        private void Btn_Close_DialogClosing(object sender, MaterialDesignThemes.Wpf.DialogClosingEventArgs eventArgs)
        {
            // Only a dialog result of true goes on; the static Equals treats a null or non-bool
            // parameter as not equal, so the dialog simply closes.
            if (!Equals(eventArgs.Parameter, true)) return;
            m2m2UartTransferClass.EQ_Thread_stop();
            m2m2UartTransferClass.DestroyClients();
            Application.Current.Shutdown();
        }

        private void Settings_Click(object sender, RoutedEventArgs e)
        {
            var vm = (DataContext as MainViewModel);
            vm.LaunchSettings();
        }

        private void Help_Click(object sender, RoutedEventArgs e)
        {
            var vm = (DataContext as MainViewModel);
            vm.LaunchHelp();
        }

        private void SnackbarContent_ActionClick(object sender, RoutedEventArgs e)
        {
        }

        private void Query_Click(object sender, RoutedEventArgs e)
        {
            SupportEmailTemplate.MailTemplate mailWindow = new SupportEmailTemplate.MailTemplate();
            mailWindow.ShowDialog();
        }

        /// <summary>
        /// This runs on every activation, so returning to the window always forces a redraw.
        /// </summary>
        private void mainWindow_AWT_Activated(object sender, EventArgs e)
        {
            RefreshWindow();
        }

        private void RefreshWindow()
        {
            try //change property value to refresh window
            {
                // Raising the height by half a pixel and then lowering it changes a layout
                // property, so WPF measures the window again while the final height stays the
                // same. The 5 ms Sleep blocks the UI thread.
                mainWindow_AWT.Height += 0.5;
                Thread.Sleep(5);
                mainWindow_AWT.Height -= 0.5;

                mainWindow_AWT.UpdateLayout();
                mainWindow_AWT.InvalidateVisual();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                // The error is logged and swallowed, so callers of RefreshUICallback never see an
                // exception.
                ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, false);

            }
        }

        private void mainWindow_AWT_Loaded(object sender, RoutedEventArgs e)
        {
            // The callbacks are wired only if the view model is already set when the window loads;
            // otherwise the view model's callbacks stay unset.
            if (DataContext is MainViewModel viewModel)
            {
                viewModel.RefreshUICallback = RefreshWindow;
                viewModel.FocusMainWindowCallback = FocusMainWindow;
            }
        }

        public void FocusMainWindow()
        {
            try
            {
                this.Focus();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// The handler is async void because it is an event handler; after the await it resumes on
        /// the UI thread, so the Focus call runs on the dispatcher.
        /// </summary>
        private async void CloseDialog_Click(object sender, RoutedEventArgs e)
        {
            // Call the CloseDialogs method in the ViewModel
            if (DataContext is MainViewModel viewModel)
            {
                // The wait below does not block the UI thread, so the window stays responsive for
                // the whole 2 seconds.
                viewModel.CloseDialogs();
            }

            // Wait for a longer period (2 seconds)
            await Task.Delay(2000);

            // Focus the main window
            this.Focus();
        }
    }
}
