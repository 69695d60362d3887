/*
 * Finds IECG plugins through MEF. It scans every DLL in the running assembly's directory, keeps
 * those that load and export parts, and composes this object so ecgPlugins is filled. DoImport
 * must run before getEcgPlugins. Until it does, or if composition fails, the getter returns null,
 * and a failure is only printed.
 */
using System;
using System.Collections.Generic;
using Analog.QRSDetector;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition;
using System.Reflection;
using System.IO;
using System.Linq;

namespace Analog.QRSDetectorLog
{
    public class ECGImporter
    {
        /// <summary>
        /// ComposeParts fills this private field with every exported IECG, even though no code here
        /// assigns it.
        /// </summary>
        [ImportMany(typeof(IECG))]
        private IEnumerable<IECG> ecgPlugins;

        public void DoImport()
        {
            try
            {
                AggregateCatalog catalog = new AggregateCatalog();
                string currentPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                foreach (string dll in Directory.EnumerateFiles(currentPath, "*.dll"))
                {
                    try
                    {
                        // The types are loaded here, so a DLL that cannot load (the WPF assemblies under Mono) is
                        // left out instead of failing the whole composition.
                        AssemblyCatalog assemblyCatalog = new AssemblyCatalog(dll);
                        // Assemblies that export no parts are left out of the catalog.
                        if (assemblyCatalog.Parts.ToList().Count > 0)
                            catalog.Catalogs.Add(assemblyCatalog);
                    }
                    catch (ReflectionTypeLoadException)
                    {
                    }
                    catch (BadImageFormatException)
                    {
                    }
                }
                CompositionContainer container = new CompositionContainer(catalog);
                container.ComposeParts(this);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Returns null until a successful DoImport has composed the field.
        /// </summary>
        public IEnumerable<IECG> getEcgPlugins()
        {
            return ecgPlugins;
        }
    }
}
