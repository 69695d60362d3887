/*
 * Starts the application by showing a splash screen, then building the main window and its view
 * model and swapping them in. The splash is set as MainWindow first, so the app has a window while
 * it loads. The main window is created on the UI thread through the dispatcher, queued from a
 * background task, and the logger is initialized on the startup path. Each stage catches its own
 * exceptions and writes them to the console.
 */
using WavetoolSoftware_Gen2.View;
using WavetoolSoftware_Gen2.ViewModel;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.IO.Pipes;
using Analog.Generic;

namespace WavetoolSoftware_Gen2
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            try
            {
                SplashScreenWindow splashScreen = new SplashScreenWindow();
                this.MainWindow = splashScreen;
                splashScreen.Show();

                // The task only queues work back onto the UI thread, which is still busy in
                // OnStartup, so the delegate runs after OnStartup returns and the logger setup
                // below has already happened.
                Task.Factory.StartNew(() =>
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        try
                        {
                            MainWindow mainwindow = new MainWindow();
                            MainViewModel mvm = new MainViewModel();
                            mainwindow.DataContext = mvm;
                            // The splash closes only after the window and the view model are
                            // constructed, so a slow view model constructor keeps the splash
                            // visible.
                            splashScreen.Close();
                            mainwindow.Show();
                        }
                        catch (Exception ex)
                        {
                            // If construction throws, the splash stays open and the main window is
                            // never shown; the error only reaches the console.
                            Console.WriteLine("Exception in onstart Dispatch invoke = " + ex);
                        }
                    });
                });
                try
                {
                    ExceptionPrint.Initialize(); //Log Initialize
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Exception in initializing Serilog Logger : " + ex);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception onStartup = " + ex);
            }
        }
    }
}
