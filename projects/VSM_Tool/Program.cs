using Analog.Generic;
using LiteDB;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Security.Principal;
using System.Runtime.InteropServices;
using System.Threading;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace VSM_Tool
{
    /// <summary>
    /// Entry point. It shows a splash screen on its own thread while assemblies load, then picks
    /// the window class by OS version.
    /// </summary>
    static class Program
    {
        private static string _mutexID = "{VSMWaveTool-Tool_AEBF1EB2-C10D-4208-ADB5-B7F6CD91B116}";
        // The Wavetool_Software window, when it is the one started; it applies its tooltips through it.
        public static Wavetool_Software.MainWindow m_FormMainWindow;
        [DllImport("user32.dll")]
        static extern bool SetProcessDPIAware();
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        /// 
        const int SYS_DLLS = 10;
        [STAThread]
        static void Main()
        {
            int dllCount = 0;
            try
            {
                string apppath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                IEnumerable<string> dlls = Directory.EnumerateFiles(apppath, "*.dll", SearchOption.TopDirectoryOnly);
                foreach(string dll in dlls)
                {
                    dllCount++;
                }
                Console.WriteLine("dllCount: " + dllCount);
                // Each assembly load advances the splash bar by this step. SYS_DLLS counts loads
                // from outside the folder. For example, 20 DLLs gives 1/(20+10), about 0.033 per
                // load.
                SplashScreenClass.IncrementPerDll = 1.0 / (dllCount + SYS_DLLS);
            }
            catch
            {
                
            }
            SplashScreenClass.dllcount = dllCount;
            // The handler is attached before the splash thread starts and before the window is
            // built, so those loads move the bar.
            AppDomain.CurrentDomain.AssemblyLoad += new AssemblyLoadEventHandler(ShowAssemblies);
            bool createdNew; MainWindow main_window = null; Thread t_splash = null;
            // Windows Forms needs an STA thread. IsBackground keeps the splash thread from holding
            // the process open after Main returns.
            // The synchronization context's marshalling control is made here, on the UI thread: Mono makes it once, on the
            // first thread that creates a control, and one made on the splash thread would take the posts of every later await.
            WindowsFormsSynchronizationContext.AutoInstall = true;
            // Windows 7 and XP take GDI text rendering; it is set before the splash thread creates the first window,
            // after which the call throws.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version < new Version(6, 2))
                Application.SetCompatibleTextRenderingDefault(false);
            t_splash = new Thread((ThreadStart)SplashScreenClass.ShowForm);
            t_splash.IsBackground = true;
            t_splash.Priority = ThreadPriority.Normal;
            t_splash.SetApartmentState(ApartmentState.STA);
            t_splash.Start();
            // The mutex is held for the whole run, and released and disposed in the outer finally.
            Mutex _mutex = new Mutex(true, _mutexID, out createdNew);
            try
            {
                // Another instance holds the mutex: this one ends without a window.
                if (!createdNew)
                {
                    return;
                }
                try
                {
                    ExceptionPrint.Initialize();

                    int major = Environment.OSVersion.Version.Major;
                    int minor = Environment.OSVersion.Version.Minor;
                    //push wavetool process up in the taskmanager, must!!!
                    Process W_prcs = Process.GetCurrentProcess();
                    try
                    {
                        W_prcs.PriorityClass = ProcessPriorityClass.RealTime;
                    }
                    catch (System.ComponentModel.Win32Exception ex)
                    {
                        // Outside Windows only a privileged user may raise the priority; the tool runs on without it.
                        Console.WriteLine("Process priority not raised: " + ex.Message);
                    }
                    Console.WriteLine(" VSM WaveTool process priority = \t" + W_prcs.PriorityClass.ToString());

                    Application.EnableVisualStyles();
                    if (Environment.OSVersion.Platform != PlatformID.Win32NT || major > 6 || (major == 6 && minor >= 2))
                    {
                        Console.WriteLine("Windows 8 Detected");
                        main_window = new MainWindow();
                    }
                    else
                    {
                        // DPI awareness is set only on this branch (the splash window may already stand).
                        SetProcessDPIAware();
                        Console.WriteLine("Windows 7 or XP Detected");
                        main_window = new MainWindow_AllOS();
                    }
                    // If the window did not initialize, Run is skipped and Main goes straight to
                    // cleanup.
                    if (main_window != null && main_window.Initialized == true)
                    {
                        t_splash = null;
                        Application.Run(main_window);
                    }
                }
                finally
                {
                    // CleanUp runs after Run returns or after an exception, and before the trace
                    // flush.
                    if (main_window != null)
                    {
                        main_window.CleanUp();
                    }
                    Trace.Flush();
                }
            }
            finally
            {
                if (_mutex != null)
                {
                    if (createdNew)
                        _mutex.ReleaseMutex();
                    _mutex.Dispose();
                }
            }
        }

        static void ShowAssemblies(object sender, AssemblyLoadEventArgs e)
        {
          
            try
            {
                SplashScreenClass.CompletionFraction += SplashScreenClass.IncrementPerDll; 


                // Keeps only the simple name. For example, "System.Data, Version=..., Culture=..."
                // becomes "System.Data".
                string _myString = e.LoadedAssembly.FullName;
                string[] _parts = _myString.Split(',');
                SplashScreenClass.SetStatus(_parts[0]);
            }
            catch (Exception ex)
            {
                // Errors are caught here so that a splash update never escapes into the assembly
                // load.
                Console.WriteLine(ex.Message);
            }
        }
    }
}
