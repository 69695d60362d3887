using System;
using System.Collections.Generic;
using Analog.QRSDetector;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition;
using System.Reflection;
using System.IO;

namespace Analog.QRSDetectorLog
{
    public class ECGImporter
    {
        /// <summary>
        /// Filled in by MEF composition in DoImport; null until composition succeeds.
        /// </summary>
        [ImportMany(typeof(IECG))]
        private IEnumerable<IECG> ecgPlugins;

        /// <summary>
        /// Loads every IECG export found in assemblies in the executing assembly's folder.
        /// </summary>
        public void DoImport()
        {
            try
            {
                AggregateCatalog catalog = new AggregateCatalog();
                string currentPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                catalog.Catalogs.Add(new DirectoryCatalog(currentPath));
                CompositionContainer container = new CompositionContainer(catalog);
                container.ComposeParts(this);
            }
            catch (Exception ex)
            {
                // On a composition failure the message is logged and ecgPlugins may stay null.
                Console.WriteLine(ex.Message);
            }
        }

        public IEnumerable<IECG> getEcgPlugins()
        {
            return ecgPlugins;
        }
    }
}
