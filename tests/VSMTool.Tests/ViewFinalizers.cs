using System;
using System.Linq;
using Analog.Views;

namespace VSMTool.Tests
{
    static class ViewFinalizers
    {
        /// <summary>
        /// The views live for the whole process; their finalizers (and the view host's) stop them on
        /// the board at unload, which a test process without a board would wait for past the unload
        /// time-out. The tests that load the views switch those finalizers off once done.
        /// </summary>
        public static void KeepViewsToProcessEnd(params object[] more)
        {
            ViewsMEFHandler host = ViewsMEFHandler.Instance;
            foreach (string name in (host.ViewModeNames ?? new string[0]).Concat(host.ViewAnalysisNames ?? new string[0]))
            {
                object view = host.GetLoadedView(name);
                if (view != null)
                    GC.SuppressFinalize(view);
            }
            foreach (object o in more)
                if (o != null)
                    GC.SuppressFinalize(o);
            GC.SuppressFinalize(host);
        }
    }
}
