using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// General information about the program. The company names the folder of the application data,
// the GUID names the single-instance lock, and the version is read as a number at start.
[assembly: AssemblyTitle("SLed Configurator")]
[assembly: AssemblyDescription("Configurator for networked LED lights")]
[assembly: AssemblyCompany("SLed Project")]
[assembly: AssemblyProduct("SLed Configurator")]
[assembly: AssemblyCopyright("")]
[assembly: ComVisible(false)]
[assembly: Guid("b2e2bc38-e136-4a3b-aa5c-d41e01cd4a18")]
[assembly: AssemblyVersion("2.0.0.0")]
[assembly: AssemblyFileVersion("2.0.0.0")]
[assembly: InternalsVisibleTo("SLedConfigurator.Tests")]
