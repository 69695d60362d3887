/*
 * Finds ASIC bridge plugins in DLLs in the executing assembly's folder through MEF, and tracks
 * which one is connected. The single shared instance composes a Bridges object once, in its
 * constructor, and caches the name each plugin reports. Name lookups and connect or disconnect
 * requests then run against that set. One lock guards the active bridge, the name list and the
 * plugin set. SafeDirectoryCatalog feeds the composition and skips assemblies that fail to load.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using Analog.Generic;

namespace Analog.ASICBridge
{
    public sealed class BridgeMEFHandler
    {
        /// <summary>
        /// Combined with the assembly directory, "." keeps the search in that same directory.
        /// </summary>
        const string m_plugins = ".";
        private IASICBridgeInterface m_activeBridge;
        /// <summary>
        /// Built during type initialization, so the plugin scan in the private constructor runs
        /// once per process.
        /// </summary>
        private static readonly BridgeMEFHandler m_instance = new BridgeMEFHandler();
        private List<string> m_bridgenames;
        private Bridges m_bridges;
        private readonly object m_lock = new object();
        private CompositionContainer m_container;

        BridgeMEFHandler()
        {
            LoadExts();
        }

        /// <summary>
        /// Stays null if composition failed in LoadExts.
        /// </summary>
        public List<string> BridgeNames
        {
            get
            {
                lock (m_lock)
                {
                    return m_bridgenames;
                }
            }
        }
        public IASICBridgeInterface ActiveBridge
        {
            get
            {
                lock (m_lock)
                {
                    return m_activeBridge;
                }
            }
        }

        /// <summary>
        /// Matches on the string each plugin returns for QueryEnum.BridgeName. The first match
        /// wins, and null means no plugin reported that name.
        /// </summary>
        private IASICBridgeInterface GetBridge(string name)
        {
            lock (m_lock)
            {
                foreach (var b in m_bridges.Bridge)
                {
                    var bname = (string)b.Query(QueryEnum.BridgeName);
                    if (bname == name)
                        return b;
                }
            }
            return null;
        }
        /// <summary>
        /// DisconnectBridge and GetBridge take the same lock again. C# locks are reentrant for the
        /// owning thread, so the nested calls do not block. The previous bridge is replaced even if
        /// its disconnect returns false.
        /// </summary>
        public bool ConnectBridge(string bridgename)
        {
            lock (m_lock)
            {
                if (m_activeBridge != null)
                    DisconnectBridge();
                m_activeBridge = GetBridge(bridgename);
                if (m_activeBridge == null)
                    return false;
                // Clearing the field on failure leaves no active bridge rather than an unconnected
                // one.
                if (!m_activeBridge.Config(ConfigEnum.Connect))
                {
                    m_activeBridge = null;
                    return false;
                }
            }
            return true;
        }
        public bool DisconnectBridge()
        {
            lock (m_lock)
            {
                if (m_activeBridge == null)
                    return false;
                // If the plugin refuses to disconnect, it stays active and false is returned.
                if (m_activeBridge.Config(ConfigEnum.Disconnect))
                {
                    m_activeBridge = null;
                    return true;
                }
            }
            return false;
        }

        private List<string> LoadExts()
        {
            // Load the plugins from the assembly folder
            var catalog = new AggregateCatalog();
            var path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            path = Path.Combine(path, m_plugins);
            if (Directory.Exists(path))
            {
                using (var directoryCatalog = new SafeDirectoryCatalog(path))
                {
                    catalog.Catalogs.Add(directoryCatalog._catalog);
                }
            }

            // Create Container for the bridges
            m_container = new CompositionContainer(catalog);
            try
            {
                m_bridges = new Bridges();
                // Fills Bridges.Bridge with every IASICBridgeInterface export in the catalog.
                AttributedModelServices.ComposeParts(m_container, m_bridges);
            }
            catch (CompositionException ce)
            {
                ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, ce.Message, false);
                return null;
            }

            // Adds one name per plugin, in composition order, so duplicate names are kept.
            m_bridgenames = new List<string>();
            foreach (var b in m_bridges.Bridge)
            {
                m_bridgenames.Add((string)b.Query(QueryEnum.BridgeName));
            }

            return m_bridgenames;
        }

        public static BridgeMEFHandler Instance
        {
            get { return m_instance; }
        }
    }

    public class SafeDirectoryCatalog : ComposablePartCatalog
    {
        public AggregateCatalog _catalog;

        /// <summary>
        /// Reading Parts forces type loading, so assemblies that throw while loading, or are not
        /// managed images, are skipped. Those exposing no parts are not added.
        /// </summary>
        public SafeDirectoryCatalog(string directory)
        {
            var dlls = Directory.EnumerateFiles(directory, "*.dll",
                SearchOption.TopDirectoryOnly);
            _catalog = new AggregateCatalog();

            foreach (var dll in dlls)
                try
                {
                    var asmCat = new AssemblyCatalog(dll);
                    if (asmCat.Parts.ToList().Count > 0)
                        _catalog.Catalogs.Add(asmCat);
                }
                catch (ReflectionTypeLoadException)
                {
                    // skip assemblies that cannot be loaded
                }
                catch (BadImageFormatException)
                {
                    // skip assemblies that cannot be loaded
                }
        }

        public override IQueryable<ComposablePartDefinition> Parts
        {
            get { return _catalog.Parts; }
        }
    }
}
