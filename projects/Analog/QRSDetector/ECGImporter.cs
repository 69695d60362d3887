/*
 * Finds IECG plugins through MEF and hands them to callers. DoImport scans the executing
 * assembly's folder and keeps only two named DLLs. It builds a catalog from those that export
 * parts, then composes this instance so that the ImportMany field is filled. Callers must run
 * DoImport before getEcgPlugins. Failures are written to the console rather than thrown.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.ComponentModel.Composition;
using System.Linq;
using System.Reflection;

namespace Analog.QRSDetector
{
    public class ECGImporter
    {
        /// <summary>
        /// MEF fills this with every IECG export found in the catalog during ComposeParts.
        /// </summary>
        [ImportMany(typeof(IECG))]
        private IEnumerable<IECG> ecgPlugins;

        /// <summary>
        /// This is replaced with a new catalog on every DoImport call.
        /// </summary>
        private AggregateCatalog _catalog;

        /// <summary>
        /// This holds file names to skip. It is cleared and refilled on each DoImport so repeated
        /// calls don't pile up duplicates.
        /// </summary>
        List<string> neglectDllList = new List<string>();

        public void DoImport()
        {
            try
            {
                //get the Execution Folder path where initial exe resides
                string directoryPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                //clear all data
                neglectDllList.Clear();

                neglectDllList.Add("ECGLib.dll");
                neglectDllList.Add("LSCFGestureLib.dll");
                neglectDllList.Add("MathLib.dll");
                neglectDllList.Add("SignalLib.dll");
                neglectDllList.Add("Telerik.Windows.Controls.Diagrams.dll");
                neglectDllList.Add("Telerik.Windows.Controls.Diagrams.Extensions.dll");
                neglectDllList.Add("Telerik.Windows.Controls.Navigation.dll");
                neglectDllList.Add("Telerik.Windows.Data.dll");
                

                
                // Only the folder itself is searched, not its subfolders.
                IEnumerable<string> fileList = Directory.EnumerateFiles(directoryPath, "*.dll", SearchOption.TopDirectoryOnly);




                _catalog = new AggregateCatalog();
                string fileName = "";

                string dllfilePath1 = "ECGSharedContracts.dll";
                string dllfilePath2 = "EcgControls.dll";

                foreach (string fileNamePath in fileList)
                {
                    try
                    {
                        fileName = Path.GetFileName(fileNamePath);

                        // The comparison is exact and case-sensitive, so "EcgControls.DLL" would
                        // not match.
                        if(fileName == dllfilePath1 || fileName == dllfilePath2)
                        {
                            if (neglectDllList.Contains(fileName))
                            {
                                continue;
                            }

                            AssemblyCatalog assemblyCatalog = new AssemblyCatalog(fileNamePath);
                            // Assemblies that export no MEF parts are left out of the catalog.
                            if (assemblyCatalog.Parts.ToList().Count > 0)
                                _catalog.Catalogs.Add(assemblyCatalog);

                        }
                        
                    }
                    catch (ReflectionTypeLoadException)
                    {
                        // A file that fails to load is logged and skipped, and the loop goes on
                        // with the next file.
                        Console.WriteLine("file = " + fileNamePath);
                    }
                    catch (BadImageFormatException)
                    {
                        Console.WriteLine("file = " + fileNamePath);
                    }
                }



                // An exception from composition reaches the outer catch and is only logged.
                var container = new CompositionContainer(_catalog);
                container.ComposeParts(this);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        



        /// <summary>
        /// This returns null until DoImport has composed this instance.
        /// </summary>
        public IEnumerable<IECG> getEcgPlugins()
        {
            return ecgPlugins;
        }
    }
}
