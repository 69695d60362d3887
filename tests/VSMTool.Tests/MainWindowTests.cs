using System;
using System.Threading;
using System.Windows.Forms;
using Analog.Generic;
using Analog.Views;
using Xunit;

namespace VSMTool.Tests
{
    public class MainWindowTests
    {
        /// <summary>
        /// Program's splash: ShowForm runs the window on its own STA thread, the load handler moves
        /// the bar and names the assembly, and CloseForm (called by the main window when it is
        /// built) ends the splash thread.
        /// </summary>
        [Fact]
        public void Splash_ShowsProgressAndClosesWhenTheWindowIsBuilt()
        {
            SplashScreenClass.IncrementPerDll = 0.25;
            SplashScreenClass.CompletionFraction = 0;
            Thread t_splash = new Thread((ThreadStart)SplashScreenClass.ShowForm);
            t_splash.IsBackground = true;
            t_splash.SetApartmentState(ApartmentState.STA);
            t_splash.Start();

            Form splash = null;
            for (int i = 0; i < 100 && splash == null; i++)
            {
                Thread.Sleep(50);
                foreach (Form f in Application.OpenForms)
                    if (f is SplashScreenClass)
                        splash = f;
            }
            Assert.NotNull(splash);
            SplashScreenClass.CompletionFraction += SplashScreenClass.IncrementPerDll;
            SplashScreenClass.SetStatus("Analog");
            Thread.Sleep(300);
            string status = (string)splash.Invoke((Func<string>)(() => splash.Controls[1].Text));
            int progress = (int)splash.Invoke((Func<int>)(() => ((ProgressBar)splash.Controls[2]).Value));
            Assert.Equal("Analog", status);
            Assert.Equal(25, progress);

            SplashScreenClass.CloseForm();
            Assert.True(t_splash.Join(5000));
        }

        /// <summary>
        /// The View menu's source: the host finds the views exported by the DLLs of the program
        /// folder (out/; "No View" is in Analog.dll) and lists only the mode views: "No View" is
        /// type OTHER.
        /// </summary>
        [Fact]
        public void ViewsHost_FindsTheViewsOfTheProgramFolder()
        {
            ViewsMEFHandler views = ViewsMEFHandler.Instance;
            Assert.True(views.IsViewAvailable("No View"));
            Assert.NotNull(views.ViewModeNames);
            Assert.DoesNotContain("No View", views.ViewModeNames);
            Assert.False(views.IsViewAvailable("Keyfob View"));
        }
    }
}
