using System;
using System.Drawing;
using System.Windows.Forms;

namespace Analog.Generic
{
    /// <summary>
    /// Splash window shown on its own thread while the program loads. Program sets the step per
    /// assembly load, adds it to CompletionFraction and names each loaded assembly through
    /// SetStatus; the main window closes it with CloseForm when it is built.
    /// </summary>
    public class SplashScreenClass : Form
    {
        private static SplashScreenClass m_instance;
        private static string m_status = "";
        private static bool m_closeRequested;
        private static readonly object m_lock = new object();

        public static double IncrementPerDll;
        public static int dllcount;
        public static double CompletionFraction;

        private Label lbl_status;
        private ProgressBar pb_progress;
        private Timer timer_update;

        private SplashScreenClass()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.BackColor = Color.White;
            this.ClientSize = new Size(420, 160);
            this.Text = "VSM WaveTool";

            Label lbl_title = new Label();
            lbl_title.Text = "VSM WaveTool";
            lbl_title.Font = new Font(FontFamily.GenericSansSerif, 18F, FontStyle.Bold);
            lbl_title.SetBounds(20, 20, 380, 40);

            lbl_status = new Label();
            lbl_status.Text = "Loading...";
            lbl_status.SetBounds(20, 80, 380, 20);

            pb_progress = new ProgressBar();
            pb_progress.Minimum = 0;
            pb_progress.Maximum = 100;
            pb_progress.SetBounds(20, 110, 380, 20);

            this.Controls.Add(lbl_title);
            this.Controls.Add(lbl_status);
            this.Controls.Add(pb_progress);

            timer_update = new Timer();
            timer_update.Interval = 50;
            timer_update.Tick += timer_update_Tick;
            timer_update.Start();
        }

        /// <summary>
        /// Runs the splash window on the calling thread until CloseForm is called.
        /// </summary>
        public static void ShowForm()
        {
            lock (m_lock)
            {
                if (m_closeRequested)
                    return;
                m_instance = new SplashScreenClass();
            }
            Application.Run(m_instance);
        }

        /// <summary>
        /// Closes the splash window from any thread.
        /// </summary>
        public static void CloseForm()
        {
            lock (m_lock)
            {
                m_closeRequested = true;
            }
        }

        /// <summary>
        /// Shows the text under the title; callable from any thread.
        /// </summary>
        public static void SetStatus(string status)
        {
            lock (m_lock)
            {
                m_status = status;
            }
        }

        private void timer_update_Tick(object sender, EventArgs e)
        {
            lock (m_lock)
            {
                if (m_closeRequested)
                {
                    timer_update.Stop();
                    m_instance = null;
                    this.Close();
                    return;
                }
                lbl_status.Text = m_status;
            }
            pb_progress.Value = (int)(Math.Min(Math.Max(CompletionFraction, 0.0), 1.0) * 100);
        }
    }
}
