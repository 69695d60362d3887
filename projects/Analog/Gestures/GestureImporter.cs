using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Analog.Gestures
{
    /// <summary>
    /// Finds the gesture algorithm plug-ins (exported IGesture) by MEF among the DLLs of the program's
    /// folder, as the gesture view asks for them: DoImport, then getPlugins.
    /// </summary>
    public class GestureImporter
    {
        [ImportMany(typeof(IGesture))]
        private IEnumerable<IGesture> m_plugins = null;

        public void DoImport()
        {
            AggregateCatalog catalog = new AggregateCatalog();
            string pluginFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (Directory.Exists(pluginFolder))
            {
                foreach (string filename in Directory.EnumerateFiles(pluginFolder, "*.dll", SearchOption.TopDirectoryOnly))
                {
                    try
                    {
                        AssemblyCatalog asmCat = new AssemblyCatalog(filename);
                        // Force the types to load here, so that a DLL that cannot load is left out
                        // instead of failing the whole composition.
                        if (asmCat.Parts.ToList() != null)
                            catalog.Catalogs.Add(asmCat);
                    }
                    catch (Exception exc)
                    {
                        Console.WriteLine(filename + ": " + exc.Message);
                    }
                }
            }
            CompositionContainer container = new CompositionContainer(catalog);
            container.ComposeParts(this);
        }

        public IEnumerable<IGesture> getPlugins()
        {
            return m_plugins;
        }
    }
}
