using System;
using System.Collections;
using System.Reflection;
using Analog.NetworkTransferClass;
using Analog.Views;

namespace VSMTool.Tests
{
    /// <summary>
    /// The program destroys its views when it closes (MainWindow.CleanUp, ViewsMEFHandler.CleanUp). A test that
    /// only lets the host load them leaves their finalizers (TemplateViewClass: stop the stream, wait for the
    /// board) to the unload of the test domain, which then outlasts the runner's finalization time.
    /// </summary>
    static class ViewHostCleanup
    {
        static bool registered;

        /// <summary>
        /// The main window's Disconnect clears the open flag of the ADPD high-level windows (MainWindow.3.cs); a view test
        /// that opened one takes the bridge down itself. Left set, the flag makes a view opened later close
        /// HighLevel.Instance, which no test has shown: a form closed before it has a window is disposed, and every later
        /// view then works on the disposed window.
        /// </summary>
        public static void Disconnected()
        {
            M2M2UARTTransferClass.Instance.is_adpd_highlevel_opened = false;
        }

        public static void AtUnload()
        {
            if (registered)
                return;
            registered = true;
            AppDomain.CurrentDomain.DomainUnload += (s, e) =>
            {
                FieldInfo loaded = typeof(ViewsMEFHandler).GetField("m_loadedViews", BindingFlags.NonPublic | BindingFlags.Instance);
                IDictionary views = loaded.GetValue(ViewsMEFHandler.Instance) as IDictionary;
                if (views != null)
                    foreach (object view in views.Values)
                        GC.SuppressFinalize(view);
            };
        }
    }
}
