using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

namespace FusionUtils
{
      // Installs assemblies into the global assembly cache. Mono does not implement
      // System.EnterpriseServices.Internal.Publish.GacInstall, so this runs the gacutil.exe that
      // lies in the directory of the running runtime. The assembly must be strong-named.
      public static class GACInstall
      {
            public static void AddAssemblyToCache(string path)
            {
                  using (Process process = new Process())
                  {
                        process.StartInfo.FileName = Path.Combine(RuntimeEnvironment.GetRuntimeDirectory(), "gacutil.exe");
                        process.StartInfo.Arguments = "-i \"" + Path.GetFullPath(path) + "\"";
                        process.StartInfo.UseShellExecute = false;
                        process.Start();
                        process.WaitForExit();
                        if (process.ExitCode != 0)
                              throw new InvalidOperationException("gacutil could not install " + path + " into the global assembly cache.");
                  }
            }
      }
}
