using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("FlightDataRecorderSz")]
[assembly: AssemblyProduct("FlightDataRecorderSz")]
[assembly: AssemblyCompany("dorronor")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: InternalsVisibleTo("dorronor.Tests")]
