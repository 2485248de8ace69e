// Stand-in for Microsoft Dynamics GP (the host program): assembly identity of the stand-in host.
// The runtime installer reads the host's file version, so it carries the host's major version 18.
using System.Reflection;

[assembly: AssemblyTitle("GPHost")]
[assembly: AssemblyDescription("Stand-in for Dynamics GP and its Dexterity runtime")]
[assembly: AssemblyVersion("18.0.0.0")]
[assembly: AssemblyFileVersion("18.0.0.0")]
