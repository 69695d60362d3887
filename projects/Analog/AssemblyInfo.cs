using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;

// General Information about an assembly is controlled through the following 
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
[assembly: AssemblyTitle("NetworkTransferClass")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Northwind Sensors")]
[assembly: AssemblyProduct("NetworkTransferClass")]
[assembly: NeutralResourcesLanguage("en")]
[assembly: AssemblyCopyright("Copyright © Northwind Sensors 2017 ")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

[assembly: CompilationRelaxations(8)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyInformationalVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
