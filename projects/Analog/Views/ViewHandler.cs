/*
 * Discovers view plugins through MEF and keeps one process-wide registry that opens, updates,
 * focuses and closes views by name. On construction, LoadExts scans the executable's directory for
 * DLLs through SafeDirectoryCatalog, composes a Views object, and stores each exported view in
 * m_loadedViews keyed by its GetName. OpenView moves a loaded view into m_activeViews once its
 * CreateView succeeds. After that, Update, CloseView and GetView reach only views in that active
 * set. Public members that read or change the dictionaries take m_lock, and most members catch
 * exceptions and log them instead of throwing.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using System;
using System.Windows.Forms;
using System.Linq;
using Analog.Generic;
using Analog.Register;

namespace Analog.Views
{
    public sealed class ViewsMEFHandler
    {
        private const string m_plugins = @".";
        /// <summary>
        /// Holds the views whose CreateView succeeded, keyed by name. It stays null until the first
        /// successful OpenView, and CleanUp sets it back to null.
        /// </summary>
        private Dictionary<string, IViewsInterface> m_activeViews;
        private CompositionContainer m_container;
        /// <summary>
        /// Holds every plugin view keyed by GetName, filled once by LoadExts; nothing here removes
        /// entries. It stays null if loading fails before the dictionary is created.
        /// </summary>
        private Dictionary<string, IViewsInterface> m_loadedViews;
        /// <summary>
        /// Guards both dictionaries; a C# lock is reentrant, so public members can call GetView
        /// while already holding it.
        /// </summary>
        private readonly object m_lock = new object(); // multithreaded applications

        #region Static

        // Singleton instance
        private static readonly ViewsMEFHandler m_instance = new ViewsMEFHandler();

        #endregion
        #region Constructor / Destructor
        /// <summary>
        /// The constructor is private, so the only instance is the one the static field initializer
        /// builds; a loading failure leaves m_loadedViews null rather than preventing the singleton
        /// from existing.
        /// </summary>
        private ViewsMEFHandler()
        {
            try
            {
                LoadExts();
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// The finalizer runs CleanUp, so loaded views get DestroyView(true) even if the host never
        /// calls CleanUp; not at exit (File > Exit with the log window open ends through Environment.Exit, the
        /// views still shown), where a shown view's hide waits on this thread, under Mono, for the stopped UI thread.
        /// </summary>
        ~ViewsMEFHandler()
        {
            if (!Environment.HasShutdownStarted)
                CleanUp();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns null when m_loadedViews was never created, and otherwise a read-only list of the
        /// names of MODE views; because every named ViewType alias equals MODE, views reporting any
        /// of them are included.
        /// </summary>
        public IList<string> ViewModeNames
        {
            get
            {
                lock (m_lock)
                {
                    try
                    {
                        if (m_loadedViews == null)
                        {
                            ExceptionPrint.PrintError(GetType().Name, MethodBase.GetCurrentMethod().Name, "m_loadedViews == null", false);
                            return null;
                        }
                    }
                    catch(Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                    List<string> resultNames = new List<string>();
                    try
                    {
                        foreach (IViewsInterface sdt in m_loadedViews.Values)
                            if (sdt != null && sdt.GetViewType == ViewType.MODE)
                                resultNames.Add(sdt.GetName);
                    }
                    catch(Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                    return resultNames.AsReadOnly();
                }
            }
        }

        /// <summary>
        /// Unlike ViewModeNames, this never returns null: if m_loadedViews is null, the enumeration
        /// throws, the exception is logged and an empty list comes back.
        /// </summary>
        public IList<string> ViewAnalysisNames
        {
            get
            {
                lock (m_lock)
                {
                    List<string> resultNames = new List<string>();
                    try
                    {
                        foreach (IViewsInterface sdt in m_loadedViews.Values)
                            if (sdt != null && sdt.GetViewType == ViewType.ANALYSIS)
                                resultNames.Add(sdt.GetName);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                    return resultNames.AsReadOnly();
                }
            }
        }

        #endregion
        #region Public functions

        public static ViewsMEFHandler Instance => m_instance;

        /// <summary>
        /// Runs only when m_activeViews is non-null, that is, after at least one successful
        /// OpenView since the last cleanup.
        /// </summary>
        public void CleanUp()
        {
            lock (m_lock)
            {
                try
                {
                    if (m_activeViews != null)
                    {
                        List<string> labels = new List<string>(m_loadedViews.Keys);
                        // DestroyView(true) goes to every loaded view, open or not; an exception
                        // from one view ends the loop and leaves m_activeViews unchanged.
                        foreach (string label in labels)
                            m_loadedViews[label].DestroyView(true);

                        m_activeViews = null;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
        }

        /// <summary>
        /// Returns true only for a loaded plugin with a non-null entry; it says nothing about
        /// whether that view is currently open.
        /// </summary>
        public bool IsViewAvailable(string viewname)
        {
            try
            {
                lock (m_lock)
                {
                    if (viewname != null && m_loadedViews != null && m_loadedViews.ContainsKey(viewname))
                        return m_loadedViews[viewname] != null;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Example: opening "No View" a second time finds it in m_activeViews, focuses it and
        /// returns true without calling CreateView again.
        /// </summary>
        public bool OpenView(string viewname, Form owner, RegisterClass rc, ClosingView closingDelegate, int x, int y)
        {
            try
            {
                if (viewname == null || owner == null)
                    return false;

                lock (m_lock)
                {
                    // If m_loadedViews is null, this throws and the outer catch returns false.
                    if (!m_loadedViews.ContainsKey(viewname))
                        return false;

                    IViewsInterface view = GetView(viewname);
                    if (view != null)
                    {
                        view.FocusView();
                        return true;
                    }

                    view = m_loadedViews[viewname];
                    // When creation fails, focus moves to the last active view in enumeration
                    // order; once entries have been removed, Dictionary order need not match the
                    // order in which views were opened.
                    if (!view.CreateView(owner, rc, x, y))
                    {
                        if (m_activeViews != null && m_activeViews.Count > 0)
                        {
                            IViewsInterface sdt = m_activeViews.Values.Last();
                            sdt.FocusView();
                        }
                        return false;
                    }


                    if (m_activeViews == null)
                        m_activeViews = new Dictionary<string, IViewsInterface>();

                    // Add would throw on a duplicate name, but GetView above has already returned
                    // for any name that is in the active set.
                    m_activeViews.Add(viewname, view);
                    // The delegate and handler are set only after CreateView, so during CreateView
                    // the view still holds whatever values it had before.
                    view.ClosingDelegate = closingDelegate;
                    view.ViewHandler = this; // Set view handler
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("**** Exception occurred in OpenView ****" + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Closes only active views; an unknown or never-opened name returns false without calling
        /// DestroyView. The view stays in m_loadedViews, so it can be opened again.
        /// </summary>
        public bool CloseView(string viewname, bool final = false)
        {
            try
            {
                lock (m_lock)
                {
                    IViewsInterface view = GetView(viewname);
                    if (view != null)
                    {
                        // The result of DestroyView is ignored; the entry is removed even if it
                        // returns false.
                        view.DestroyView(final);

                        if (m_activeViews != null)
                            m_activeViews.Remove(viewname);

                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in CloseView ****" + ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Sends obj to one active view and returns false when that view is not open.
        /// </summary>
        public bool Update(string viewname, object obj)
        {
            try
            {
                lock (m_lock)
                {
                    IViewsInterface view = GetView(viewname);
                    if (view != null)
                    {
                        view.Update(obj);
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in Update ****" + ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Returns true when at least one active view received obj; there is no try block, so an
        /// exception from a view's Update reaches the caller after the lock is released.
        /// </summary>
        public bool Update(object obj) // Updates any opened views with new values
        {
            lock (m_lock)
            {
                if (m_activeViews == null)
                    return false;

                bool retVal = false;
                foreach (KeyValuePair<string, IViewsInterface> kvp in m_activeViews)
                {
                    IViewsInterface view = kvp.Value;
                    view.Update(obj);
                    retVal = true;
                }
                return retVal;
            }
        }

        #endregion
        #region Public functions

        /// <summary>
        /// Searches only m_activeViews; every caller already holds m_lock, and re-entering the lock
        /// on the same thread is allowed.
        /// </summary>
        private IViewsInterface GetView(string viewname)
        {
            try
            {
                lock (m_lock)
                {
                    if (viewname != null && m_activeViews != null && m_activeViews.ContainsKey(viewname))
                        return m_activeViews[viewname];
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Returns the plugin instance whether or not it is open; it is the same object that
        /// OpenView creates and CloseView destroys.
        /// </summary>
        public IViewsInterface GetLoadedView(string viewname)
        {
            try
            {
                lock (m_lock)
                {
                    if (viewname != null && m_loadedViews != null && m_loadedViews.ContainsKey(viewname))
                        return m_loadedViews[viewname];
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return null;
        }

        #endregion
        #region Load functions

        /// <summary>
        /// The catalog comes from the directory of the executing assembly, not the working
        /// directory. Returns false only on a CompositionException; other exceptions are logged and
        /// the method still returns true.
        /// </summary>
        private bool LoadExts()
        {
            try
            {
                var catalog = new AggregateCatalog();

                string pluginFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                if (Directory.Exists(pluginFolder))
                { 
                    // Only the inner _catalog is added to the aggregate; the wrapper itself is
                    // disposed when the using block ends.
                    using (var folderCatalog = new SafeDirectoryCatalog(pluginFolder))
                        catalog.Catalogs.Add(folderCatalog._catalog);
                }

                m_container = new CompositionContainer(catalog);
                try
                {
                    Views viewImport = null;
                    viewImport = new Views();
                    // ComposeParts fills viewImport.View with every exported IViewsInterface;
                    // composition errors land in the catch below.
                    m_container.ComposeParts(viewImport);

                    if(m_loadedViews == null)
                        m_loadedViews = new Dictionary<string, IViewsInterface>();

                    // GetName is the key, so two plugins with the same name make Add throw
                    // ArgumentException; the outer catch logs it, the remaining views are skipped
                    // and the method returns true.
                    foreach (IViewsInterface sdt in viewImport.View)
                    {
                        // Loading views
                        m_loadedViews.Add(sdt.GetName, sdt);
                        Console.WriteLine("View: {0}", sdt.GetName);
                    }
                }
                catch (CompositionException ca)
                {
                    ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, ca.Message, false);
                    return false;
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return true;
        }
        #endregion
    }

    /// <summary>
    /// Builds an aggregate of per-DLL assembly catalogs, skipping files that fail to load as
    /// assemblies or whose types cannot be loaded, so one bad DLL does not stop the rest from being
    /// discovered.
    /// </summary>
    public class SafeDirectoryCatalog: ComposablePartCatalog
    {
        public AggregateCatalog _catalog;

        public SafeDirectoryCatalog(string directory)
        {
            try
            {
                // Searches only the top directory, and only for files ending in .dll.
                var files = Directory.EnumerateFiles(directory, "*.dll", SearchOption.TopDirectoryOnly);

                // _catalog is created only after EnumerateFiles returns, so an exception before
                // that point leaves it null.
                _catalog = new AggregateCatalog();
                foreach (var filename in files)
                {
                    try
                    {
                        var asmCat = new AssemblyCatalog(filename);
                        var types = asmCat.Parts.ToList();      //Force MEF to load the plugin and figure out if there
                                                                //are any exports good catch them for logging purposes
                        if (types.Count > 0)
                            _catalog.Catalogs.Add(asmCat);
                    }
                    catch (ReflectionTypeLoadException ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                    catch (BadImageFormatException ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        #region Properties

        /// <summary>
        /// Passes through the parts of the inner aggregate, so the wrapper can also be used as a
        /// catalog itself.
        /// </summary>
        public override IQueryable<ComposablePartDefinition> Parts => _catalog.Parts;

        #endregion
    }
}
