using System;
using System.Collections;
using System.Reflection;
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
