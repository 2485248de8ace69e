using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("DexToNET Runtime Installer")]
[assembly: AssemblyProduct("DexToNET Runtime Installer")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: InternalsVisibleTo("Installer.Tests")]
