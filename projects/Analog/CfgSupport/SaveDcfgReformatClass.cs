/*
 * Runs a user-editable C# script against a saved configuration file. The script's source is read
 * from a fixed path under the application directory and compiled in memory, referencing the
 * assemblies already loaded in the process. A fixed type in the script is then instantiated, and
 * its method is invoked with the saved file's path. Each stage runs only if the previous one
 * produced a result. Failures are written to the console, and compiler errors are shown to the
 * user in a message box.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Analog.CfgSupport
{
    public class SaveDcfgReformatClass
    {
        public static string ApplicationDirectory = AppContext.BaseDirectory;
        /// <summary>
        /// This path is built once per instance from the static directory, so changing
        /// ApplicationDirectory afterwards does not affect instances that already exist.
        /// </summary>
        private string ScriptPath = ApplicationDirectory +
                                         "etc\\Scripts\\SaveDCFG_Formatter.cs";

        const string SCRIPT_NAMESPACE = "CSharp.ScriptClass";
        const string SCRIPT_METHOD_NAME = "RunScript";

        public void InvokeScript(string savedCfgPath)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                string scriptContent = ReadScriptContent(ScriptPath);
                // An empty string stands for both a missing or unreadable file and an empty
                // script, so compiling is skipped in every one of those cases.
                if(scriptContent != string.Empty)
                {
                    Assembly _compiledAssembly = CompileCode(scriptContent);
                    if (_compiledAssembly != null)
                    {
                        RunScript(_compiledAssembly, savedCfgPath);
                    }
                }
                Cursor.Current = Cursors.Default;
            }
            catch(Exception ex)
            {
                Console.WriteLine("Exception in InvokeScript API = " + ex);
            }
        }

        private string ReadScriptContent(string ScriptPath)
        {
            string scriptContent = string.Empty;
            try
            {
                if(File.Exists(ScriptPath))
                {
                    scriptContent = File.ReadAllText(ScriptPath);
                }
                else
                {
                    Console.WriteLine("Script File Not exist in default path");
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("Exception in ReadScriptContent API = " + ex);
            }
            return scriptContent;
        }

        private Assembly CompileCode(string ScriptContent)
        {
            Assembly _compiledAssembly = null;
            try
            {
                Assembly[] loadedAssemblies = AppDomain.CurrentDomain.GetAssemblies();

                // Dynamic assemblies have no file on disk to reference, so they are excluded
                // before their Location is read.
                string[] refPaths = loadedAssemblies
           .Where(a => !a.FullName.Contains("Windows.UI") && !a.FullName.Contains("Windows.Foundation") && !a.IsDynamic)
           .Select(a => a.Location)
           .ToArray();

                var compiler = new Microsoft.CSharp.CSharpCodeProvider().CreateCompiler();
                var compilerParams = new CompilerParameters(refPaths);
                // The assembly is kept in memory, so results.CompiledAssembly can be used without
                // writing an output file.
                compilerParams.GenerateInMemory = true;
                compilerParams.GenerateExecutable = false;

                CompilerResults results =
                    compiler.CompileAssemblyFromSource(compilerParams, ScriptContent);

                if (results.Errors.HasErrors)
                {
                    string s1 = "Compilation failed.\r\n";

                    // Output holds the compiler's text lines, which are joined with CRLF into a
                    // single message.
                    foreach (string line in results.Output)
                        s1 += line + "\r\n";

                    MessageBox.Show(s1);

                    return null;
                }
                else
                {
                    _compiledAssembly = results.CompiledAssembly;
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("Exception in Compile Code API = " + ex);
            }
            return _compiledAssembly;
        }

        private void RunScript(Assembly _compiledAssembly, string savedCfgPath)
        {
            try
            {
                // The constant is passed as the type's full name. If no such type exists,
                // CreateInstance returns null, and the next line throws into the catch below.
                object _reformattedObjectInstance = _compiledAssembly.CreateInstance(SCRIPT_NAMESPACE);
                Type type = _reformattedObjectInstance.GetType();
                MethodInfo _toTestMethod = type.GetMethod(SCRIPT_METHOD_NAME);

                // The script's method must take exactly one argument that can accept the path
                // string, or Invoke throws.
                object o = _toTestMethod.Invoke(_reformattedObjectInstance, new object[] { savedCfgPath });
            }
            catch(Exception ex)
            {
                Console.WriteLine("Exception in RunScript API = " + ex);
            }
        }
    }
}
