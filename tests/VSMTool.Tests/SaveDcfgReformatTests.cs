/*
 * Checks that saving a .dcfg file passes its path to a C# script found under the application
 * directory, and that the script may rewrite the file. The constructor points
 * SaveDcfgReformatClass.ApplicationDirectory at a new temporary folder and writes a two-line
 * config there. Dispose puts the directory back to the base directory and deletes the folder, so
 * each test starts with no script. Tests write a script file, then call InvokeScript on the config
 * path.
 */
using System;
using System.IO;
using Analog.CfgSupport;
using Xunit;

namespace VSMTool.Tests
{
    public class SaveDcfgReformatTests : IDisposable
    {
        /// <summary>
        /// The folder name is new for each test instance, so no test sees another test's script or
        /// files.
        /// </summary>
        readonly string appDir = Path.Combine(Path.GetTempPath(), "savedcfg-" + Guid.NewGuid().ToString("N"));
        readonly string scriptPath;
        readonly string cfgPath;

        public SaveDcfgReformatTests()
        {
            // The script lives under the application directory (with its trailing separator, as the program's is).
            SaveDcfgReformatClass.ApplicationDirectory = appDir + Path.DirectorySeparatorChar;
            scriptPath = Path.Combine(appDir, "etc", "Scripts", "SaveDCFG_Formatter.cs");
            cfgPath = Path.Combine(appDir, "saved.dcfg");
            Directory.CreateDirectory(appDir);
            File.WriteAllText(cfgPath, "0x0009 0x0097\n0x000A 0x0000\n");
        }

        public void Dispose()
        {
            SaveDcfgReformatClass.ApplicationDirectory = AppContext.BaseDirectory;
            Directory.Delete(appDir, true);
        }

        [Fact]
        public void SavedDcfgIsRewrittenByTheFormatterScript()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(scriptPath));
            File.WriteAllText(scriptPath,
                "namespace CSharp { public class ScriptClass { public void RunScript(string path) {" +
                " System.IO.File.WriteAllText(path, System.IO.File.ReadAllText(path).Replace(\" \", \"\\t\").ToUpperInvariant()); } } }");

            new SaveDcfgReformatClass().InvokeScript(cfgPath);

            // The script replaced each space with a tab and upper-cased the whole text, so "0x0009
            // 0x0097" becomes "0X0009", a tab, then "0X0097". The newlines stay as they were.
            Assert.Equal("0X0009\t0X0097\n0X000A\t0X0000\n", File.ReadAllText(cfgPath));
        }

        [Fact]
        public void WithoutAScriptOrWithoutItsClassTheFileIsLeftAsSaved()
        {
            new SaveDcfgReformatClass().InvokeScript(cfgPath);
            Assert.Equal("0x0009 0x0097\n0x000A 0x0000\n", File.ReadAllText(cfgPath));

            Directory.CreateDirectory(Path.GetDirectoryName(scriptPath));
            // This script's class is in namespace Other, not CSharp. The test expects InvokeScript
            // to leave it unrun: had it run, the file would have been deleted and the read below
            // would throw.
            File.WriteAllText(scriptPath, "namespace Other { public class ScriptClass { public void RunScript(string path) { System.IO.File.Delete(path); } } }");
            new SaveDcfgReformatClass().InvokeScript(cfgPath);
            Assert.Equal("0x0009 0x0097\n0x000A 0x0000\n", File.ReadAllText(cfgPath));
        }
    }
}
