// Stand-in for Microsoft Dynamics GP (the host program): starts the host's main window over the
// Dexterity runtime stand-in and loads the RCB add-in.
// Start: mono GPHost.exe [--db <company.db>] [--addin <RCB.dll>] [--open <menu entry>] [--control <number>]
using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace GPHost
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            string db = Setting("GPHOST_DB", "CompanyDatabase", Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".gphost", "company.db"));
            // Default: RCB.dll beside GPHost.exe, else the add-in's own build output beside this one
            // (artifacts/bin/GPHost/debug -> artifacts/bin/RCB/debug).
            string addInDefault = Path.Combine(baseDir, "RCB.dll");
            string sibling = Path.GetFullPath(Path.Combine(baseDir, "..", "..", "RCB", new DirectoryInfo(baseDir).Name, "RCB.dll"));
            if (!File.Exists(addInDefault) && File.Exists(sibling)) addInDefault = sibling;
            string addIn = Setting("GPHOST_ADDIN", "AddIn", addInDefault);
            string open = null, control = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--db": db = args[i + 1]; break;
                    case "--addin": addIn = args[i + 1]; break;
                    case "--open": open = args[i + 1]; break;
                    case "--control": control = args[i + 1]; break;
                }
            }
            // The add-in is made for the US host: it reads the empty date by its en-US text.
            CultureInfo.DefaultThreadCurrentCulture = Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            Application.EnableVisualStyles();
            HostRuntime runtime = new HostRuntime(Path.Combine(baseDir, "Dictionary.txt"), db);
            Console.WriteLine("[GPHost] company database: " + runtime.Database.Path);
            using (MainWindow main = new MainWindow(runtime, addIn, open, control))
            {
                Application.Run(main);
            }
            return 0;
        }

        private static string Setting(string variable, string key, string fallback)
        {
            string value = Environment.GetEnvironmentVariable(variable);
            if (string.IsNullOrEmpty(value)) value = ConfigurationManager.AppSettings[key];
            return string.IsNullOrEmpty(value) ? fallback : value;
        }
    }
}
