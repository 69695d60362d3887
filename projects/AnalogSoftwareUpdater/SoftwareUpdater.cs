/*
 * Runs a downloaded update installer from the user's local application data folder and waits for
 * it to finish. It then reads a product list XML to find where the product was installed and
 * launches its executable from there, before ending its own process. All work happens in one
 * static method called from Main, which uses an installer path built once from static fields. Any
 * exception, such as a missing XML file or installer, is caught and printed to the console.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Diagnostics;

namespace Analog.SoftwareUpdater
{
    public class SoftwareUpdater
    {
        static string userProfile1 = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
        static string subFolder = @"\AppData\Local\DortaTor\AWT-Package\";
        static string UpdateInstallerFilename = "ApplicationsWavetoolUpdate.exe";
        /// <summary>
        /// subFolder supplies the backslashes on both sides, so the parts join into one full file
        /// path.
        /// </summary>
        static string InstallerPath = userProfile1 + subFolder + UpdateInstallerFilename;
        static void Main(string[] args)
        {

            ApplicationUpdate();


        }

        public static void ApplicationUpdate()
        {
            try
            {
                String raldarenGPRXMLPath = @"C:\ProgramData\DortaTor\raldarenGPR.xml";
                XElement node = XElement.Load(raldarenGPRXMLPath);

                IEnumerable<XElement> result1 = from el in node.Elements("product")
                                                where (string)el.Attribute("product_name") == "RALDAREN_ApplicationsWaveTool"
                                                select el;

                string installDirectory1 = "";
                string uninstaller = "";

                Console.WriteLine("Installing the newer downloded version...");

                Process p = new Process();
                p.StartInfo.FileName = InstallerPath;
                p.StartInfo.UseShellExecute = true;
                p.Start();
                // Blocks until the installer exits, so the XML read below reflects what the
                // installer wrote.
                p.WaitForExit();

                Console.WriteLine("Launching the installed version of Application Wavetool...");

                // The file is loaded again instead of reusing the earlier node, so an install
                // directory written during installation is picked up.
                node = XElement.Load(raldarenGPRXMLPath);

                result1 = from el in node.Elements("product")
                          where (string)el.Attribute("product_name") == "RALDAREN_ApplicationsWaveTool"
                          select el;

                string installDirectory = "";
                // If several products match, the last one's attribute is kept; if none match, the
                // value stays empty.
                foreach (XElement el in result1)
                    installDirectory =(string)el.Attribute("installDirectory");


                if (installDirectory != "")
                {
                    p = new Process();
                    // The file name is appended directly, so the attribute value must already end
                    // with a path separator.
                    p.StartInfo.FileName = installDirectory + "Applications Wavetool.exe";
                    p.StartInfo.UseShellExecute = true;
			
                    p.Start();

                    // Ends this process right after starting the application, without waiting for
                    // it.
                    Process.GetCurrentProcess().Kill();
                   
                }
                else
                {
                    Process.GetCurrentProcess().Kill();
                }

            }
            catch(Exception e)
            {
                Console.WriteLine("EXception in Application Update API = " + e);

            }
        }
    }
}
