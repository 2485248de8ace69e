/*
 * Entry point of a Windows Forms installer that exits with an InstallResult code. Main first reads
 * the runtime description, executable and settings file names, accepted versions and component
 * version from the application configuration. It then collects target runtime folders from
 * command-line paths, or with /a from configured registry values and previously recorded install
 * folders, and shows a path selection form when it cannot run silently. PerformInstallation copies
 * and registers an interface DLL, adds a second assembly to the GAC, drops a version-matched chunk
 * file into each selected folder and records its version under HKLM. The configuration must be
 * loaded before any path is checked, because IsValidRuntimePath reads the runtime file names and
 * versions stored in the static fields.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using Microsoft.Win32;
using System.Configuration;
using System.Runtime.InteropServices;
using System.Globalization;
using System.Resources;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Text;

namespace DexToNETRuntimeInstaller
{
      public class Program
      {
            /// <summary>
            /// When true, the configuration error, completion and failure message boxes are
            /// suppressed and the path selection form can be skipped; any valid path argument also
            /// turns it on.
            /// </summary>
            static bool _silentMode = false;
            /// <summary>
            /// Set only by the /a or -a switch; makes Main add every registered and previously
            /// recorded runtime folder to the selection.
            /// </summary>
            static bool _autoSelectAllMode = false;
            /// <summary>
            /// Version text from configuration; it is stored in the registry and compared against
            /// versions recorded there by earlier runs.
            /// </summary>
            static string _dexToNETVersion = null;
            /// <summary>
            /// Folder named Data beside the running executable that holds every file copied or
            /// installed.
            /// </summary>
            static string _dataPath = null;
            static string _runtimeDescription;
            static string _runtimeTag;
            static string _runtimeEXEName;
            static string _runtimeSETName;
            /// <summary>
            /// Accepted runtime versions as major.minor decimals, parsed from a comma-separated
            /// configuration value.
            /// </summary>
            static decimal[] _runtimeVersions;
            /// <summary>
            /// Null until RegisteredDexterityPaths is first read, then cached for the rest of the
            /// process.
            /// </summary>
            static StringCollection _registeredDexterityPaths = null;
            /// <summary>
            /// Null until ExistingDexToNETPaths is first read, then cached for the rest of the
            /// process.
            /// </summary>
            static StringCollection _existingDexToNETPaths = null;
            /// <summary>
            /// Folders chosen for installation; Main only installs when this holds at least one
            /// entry.
            /// </summary>
            static StringCollection _selectedRuntimePaths = new StringCollection();
            /// <summary>
            /// Values returned by the Win32 GetDriveType call; only Remote is tested, to spot
            /// network drives.
            /// </summary>
            internal enum DriveType : uint
            {
                  Unknown = 0,
                  NoRootDir = 1,
                  Removable = 2,
                  Fixed = 3,
                  Remote = 4,
                  CDRrom = 5,
                  RamDisk = 6,
            }

            /// <summary>
            /// Cast to int and returned from Main as the process exit code, so failure and
            /// cancellation are negative.
            /// </summary>
            enum InstallResult : int
            {
                  Success = 0,
                  Canceled = -1,
                  Error = -2,
            }

            /// <summary>
            /// A 4-byte IntPtr means the process runs as 32-bit, whatever the operating system is.
            /// </summary>
            internal static bool Is32BitMode()
            {
                  return Marshal.SizeOf(typeof(System.IntPtr)) == 4;
            }

            internal static bool Is64BitMode()
            {
                  // An 8-byte IntPtr means a 64-bit process; PerformInstallation uses this to
                  // decide whether to launch the 32-bit sibling installer.
                  return Marshal.SizeOf(typeof(System.IntPtr)) == 8;
            }

            /// <summary>
            /// Takes a root such as "C:\" and reports its drive type.
            /// </summary>
            [DllImport("kernel32.dll")]
            extern internal static DriveType GetDriveType(string lpRootPathName);

            internal static bool SilentMode
            {
                  get
                  {
                        return _silentMode;
                  }
                  set
                  {
                        _silentMode = value;
                  }
            }

            internal static bool AutoSelectAllMode
            {
                  get
                  {
                        return _autoSelectAllMode;
                  }
            }

            static string DexToNETVersion
            {
                  get
                  {
                        return _dexToNETVersion;
                  }
                  set
                  {
                        _dexToNETVersion = value;
                  }
            }

            /// <summary>
            /// Lazily builds, once, the list of folders that earlier runs recorded. The folders are
            /// the value names, not the data, of two HKLM keys, and each is kept only if it still
            /// passes IsValidRuntimePath. A folder listed under both keys appears twice, which the
            /// /a path in Main removes with CaseSensitiveAdd.
            /// </summary>
            internal static StringCollection ExistingDexToNETPaths
            {
                  get
                  {
                        if (_existingDexToNETPaths == null)
                        {
                              _existingDexToNETPaths = new StringCollection();

                              // InstallChunkFile writes this key, one value per folder, named by
                              // the folder path without its trailing backslash.
                              RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Jalvanix Inc.\\DexToNET\\Chunk");
                              if (key != null)
                              {
                                    foreach (string path in key.GetValueNames())
                                          if (IsValidRuntimePath(path))
                                                _existingDexToNETPaths.Add(path);
                                    key.Close();
                              }

                              // A second key in another vendor hive is read the same way and
                              // appended to the same list.
                              key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\LannoTro Solutions Inc.\\DexToNET\\v1\\Chunk");
                              if (key != null)
                              {
                                    foreach (string path in key.GetValueNames())
                                          if (IsValidRuntimePath(path))
                                                _existingDexToNETPaths.Add(path);
                                    key.Close();
                              }
                        }
                        return _existingDexToNETPaths;
                  }
            }

            /// <summary>
            /// Lazily reads settings RuntimePathRegistryKey0, RuntimePathRegistryKey1, and so on,
            /// each naming an HKLM key plus a value whose string data is a runtime folder. Only
            /// folders that pass IsValidRuntimePath are kept.
            /// </summary>
            internal static StringCollection RegisteredDexterityPaths
            {
                  get
                  {
                        if (_registeredDexterityPaths == null)
                        {
                              _registeredDexterityPaths = new StringCollection();

                              AppSettingsReader reader = new AppSettingsReader();
                              // AppSettingsReader.GetValue throws when a setting is missing, so
                              // the first gap in the numbering ends the loop; the catch keeps the
                              // folders already collected.
                              try
                              {
                                    for (int i = 0; i < 100; i++) // max 100 runtime path settings and should never be more than 100
                                    {
                                          string keyName = (string)reader.GetValue("RuntimePathRegistryKey" + Convert.ToString(i), typeof(string));
                                          string valueName;
                                          // Example: "SOFTWARE\X\Path" opens key "SOFTWARE\X" and
                                          // reads value "Path", while "SOFTWARE\X\" reads the
                                          // key's default value through the empty name.
                                          if (!keyName.EndsWith("\\"))
                                          {
                                                int pos = keyName.LastIndexOf("\\");
                                                valueName = keyName.Substring(pos + 1);
                                                keyName = keyName.Substring(0, pos);
                                          }
                                          else
                                                valueName = "";

                                          RegistryKey key = Registry.LocalMachine.OpenSubKey(keyName);
                                          if (key != null)
                                          {
                                                // A value that is missing or not a string becomes
                                                // null, and IsValidRuntimePath then returns false.
                                                string path = key.GetValue(valueName) as string;
                                                if (IsValidRuntimePath(path))
                                                      _registeredDexterityPaths.Add(path);
                                                key.Close();
                                          }
                                    }
                              }
                              catch
                              {
                                    // do nothing
                              }
                        }
                        return _registeredDexterityPaths;
                  }
            }

            internal static StringCollection SelectedRuntimePaths
            {
                  get
                  {
                        return _selectedRuntimePaths;
                  }
            }

            internal static string RuntimeDescription
            {
                  get
                  {
                        return _runtimeDescription;
                  }
            }

            internal static string RuntimeEXEName
            {
                  get
                  {
                        return _runtimeEXEName;
                  }
            }

            internal static string RuntimeSETName
            {
                  get
                  {
                        return _runtimeSETName;
                  }
            }

            internal static decimal[] RuntimeVersions
            {
                  get
                  {
                        return _runtimeVersions;
                  }
            }

            internal static string RuntimeTag
            {
                  get
                  {
                        return _runtimeTag;
                  }
            }

            internal static string DataPath
            {
                  get
                  {
                        return _dataPath;
                  }
            }

            [STAThread]
            static int Main(string[] args)
            {
                  // Turned on before any form or message box is created so they use the visual
                  // styles.
                  Application.EnableVisualStyles();
                  Application.DoEvents();

                  // Every source file path used during installation is built from this folder.
                  _dataPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Data");

                  try
                  {
                        // Every one of these settings is required; a missing setting or unparsable
                        // version throws and ends the run with Error. Arguments are parsed only
                        // after this block, so SilentMode is still false here and the error box
                        // shows even with /s.
                        AppSettingsReader reader = new AppSettingsReader();
                        _dexToNETVersion = (string)reader.GetValue("DexToNETVersion", typeof(string));
                        _runtimeDescription = (string)reader.GetValue("RuntimeDescription", typeof(string));
                        _runtimeTag = (string)reader.GetValue("RuntimeTag", typeof(string));
                        _runtimeEXEName = (string)reader.GetValue("RuntimeEXEName", typeof(string));
                        _runtimeSETName = (string)reader.GetValue("RuntimeSETName", typeof(string));
                        string versionString = (string)reader.GetValue("RuntimeVersions", typeof(string));
                        // Example: "12.0, 14.0" becomes {12.0m, 14.0m}; the invariant culture
                        // makes the dot the decimal separator on any system locale.
                        string[] versions = versionString.Split(',');
                        _runtimeVersions = new decimal[versions.Length];
                        for (int i = 0; i < versions.Length; i++)
                              _runtimeVersions[i] = decimal.Parse(versions[i].Trim(), CultureInfo.InvariantCulture);
                  }
                  catch (Exception)
                  {
                        if (!SilentMode)
                              MessageBox.Show("Error reading configuration file. Installation failed.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return (int)InstallResult.Error;
                  }

                  // Arguments are handled in order and compared in lower case, so a help or
                  // invalid switch returns at once, even after valid paths.
                  foreach (string arg in args)
                  {
                        switch (arg.ToLower())
                        {
                              case "-?":
                              case "/?":
                              case "-help":
                              case "/help":
                                    return ShowUsageHelp();

                              case "-s":
                              case "/s":
                                    SilentMode = true;
                                    break;

                              case "-a":
                              case "/a":
                                    _autoSelectAllMode = true;
                                    break;

                              default:
                                    // If the argument starts with a dash / slash and is not the
                                    // silent mode switch then it is an invalid argument.
                                    if (arg.StartsWith("-") || arg.StartsWith("/"))
                                          return ShowInvalidArguement(arg);

                                    //
                                    // Treat the argument as a path
                                    string path = EnsureTrailingBackslash(RemoveDoubleQuotes(arg));
                                    // One argument may carry several folders separated by
                                    // semicolons, as the 64-bit run passes them to the 32-bit
                                    // installer. Empty pieces are dropped, and folders that fail
                                    // IsValidRuntimePath are ignored without a message.
                                    foreach (string p in path.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                                          if (IsValidRuntimePath(p))
                                          {
                                                // A valid folder on the command line implies an
                                                // unattended install.
                                                SilentMode = true;
                                                SelectedRuntimePaths.Add(p);
                                          }
                                    break;
                        }
                  }

                  //
                  // Account for case when switches for automatic install
                  // are used, but no paths are passed.
                  if (SelectedRuntimePaths.Count == 0 && AutoSelectAllMode == false)
                        SilentMode = false;

                  //
                  // If the auto select all mode has been specified then just
                  // use all available (and compatible) runtime paths.
                  //
                  if (AutoSelectAllMode == true)
                  {
                        // Both sources may name the same folder with different casing;
                        // CaseSensitiveAdd skips any value already present ignoring case.
                        foreach (string path in RegisteredDexterityPaths)
                              CaseSensitiveAdd(SelectedRuntimePaths, path);

                        foreach (string path in ExistingDexToNETPaths)
                              CaseSensitiveAdd(SelectedRuntimePaths, path);
                  }

                  //
                  // Show the path selection form if it has
                  // not been skipped already.
                  if (!SilentMode || SelectedRuntimePaths.Count == 0)
                        using (PathSelectionForm form = new PathSelectionForm())
                              Application.Run(form);

                  //
                  // If the user has some paths to install to then
                  // perform the actual installation now.
                  if (SelectedRuntimePaths.Count != 0)
                        return (int)PerformInstallation();

                  // Reached when the selection form closes with nothing selected.
                  return (int)InstallResult.Canceled;
            }

            /// <summary>
            /// Runs the install steps in a fixed order: interface DLL, GAC assembly, a chunk file
            /// for each folder, then the 32-bit pass. Any exception stops the remaining steps and
            /// returns Error, and steps already completed are left in place.
            /// </summary>
            static InstallResult PerformInstallation()
            {
                  // Display a warning message if one or more of the selected installation paths are network based
                  foreach (string path in SelectedRuntimePaths)
                        if (path.StartsWith("\\\\") || GetDriveType(Path.GetPathRoot(path)) == Program.DriveType.Remote)
                        {
                              // This warning is not guarded by SilentMode, and the break limits it
                              // to one box however many folders are remote. UNC paths are caught
                              // by the leading double backslash because they have no drive letter.
                              MessageBox.Show("One or more of the selected installation paths appears to be a network path. In order for these DexToNET installations to function properly you must ensure that these network paths are fully trusted by the .NET framework. Use the \"Microsoft .NET Framework Configuration\" tool to confirm your security settings for these locations.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                              break;
                        }

                  try
                  {
                        // The shared DLL is installed before any folder because it does not depend
                        // on the selection.
                        InstallDexToNETInterfaceDLL();
                        InstallDexToNETDLL();
                        foreach (string path in SelectedRuntimePaths)
                              InstallChunkFile(path);

                        //
                        // If a 32-bit version of the installer exists then spawn another
                        // process to execute it so that we can install settings in the
                        // 32-bit registry. (The first time around Application.ExecutablePath
                        // will always refer to the 64-bit executable).
                        if (Is64BitMode())
                        {
                              string installerPath = Application.ExecutablePath;
                              // Example: an installer at "C:\Setup\Install.exe" looks for
                              // "C:\Setup\Install-32Bit.exe".
                              string installer32Bit = Path.Combine(Path.GetDirectoryName(installerPath), Path.GetFileNameWithoutExtension(installerPath) + "-32Bit.exe");

                              if (File.Exists(installer32Bit))
                              {
                                    StringBuilder processArgs = new StringBuilder();
                                    // Builds a single quoted argument such as /s "C:\A\;D:\B\",
                                    // which the child's Main splits on semicolons and checks
                                    // again.
                                    processArgs.Append("/s \"");
                                    foreach (string path in SelectedRuntimePaths)
                                    {
                                          processArgs.Append(path);
                                          processArgs.Append(";");
                                    }
                                    // Drops the trailing semicolon; Main calls this method only
                                    // when at least one folder is selected, so there is always one
                                    // to remove.
                                    processArgs.Length -= 1;
                                    processArgs.Append("\"");

                                    // The child's exit code is not read; waiting only keeps the
                                    // completion message after the 32-bit pass.
                                    Process process = Process.Start(installer32Bit, processArgs.ToString());
                                    process.WaitForExit();
                              }
                        }

                        // Success means every step finished without throwing, not that any file
                        // was actually copied.
                        if (!SilentMode)
                              MessageBox.Show("Installation complete.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return InstallResult.Success;
                  }
                  catch
                  {
                        if (!SilentMode)
                              MessageBox.Show("Installation failed.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return InstallResult.Error;
                  }
            }

            /// <summary>
            /// Copies the interface DLL into a folder under Common Program Files, registers it with
            /// RegAsm and adds it to the GAC. It skips this only when the DLL already exists and
            /// the registry records a strictly newer version.
            /// </summary>
            static void InstallDexToNETInterfaceDLL()
            {
                  string sourcePath = Path.Combine(DataPath, "Jalvanix.DexToNET.Interface.dll");
                  string destPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles), "Jalvanix\\Jalvanix.DexToNET.Interface.dll");

                  bool doInstall;
                  if (File.Exists(destPath))
                  {
                        RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Jalvanix Inc.\\DexToNET\\Interface");
                        if (key != null)
                        {
                              // Check if this installation is of more recent version
                              string version = key.GetValue("") as string;
                              // Example: recorded "1.2.0" against current "1.10.0" compares part
                              // by part as -1, so the install runs; an equal version also
                              // reinstalls.
                              doInstall = (version == null || CompareVersions(version, DexToNETVersion) <= 0);
                              key.Close();
                        }
                        else
                              doInstall = true;
                  }
                  else
                        doInstall = true;

                  if (doInstall)
                  {
                        // Clear old version of the DLL if necessary
                        if (!Directory.Exists(Path.GetDirectoryName(destPath)))
                              Directory.CreateDirectory(Path.GetDirectoryName(destPath));
                        // Overwrites any existing copy.
                        File.Copy(sourcePath, destPath, true);

                        // Register the runtime DLL as a COM component for v.4.0 .NET apps
                        Process regAsmProcess = new Process();
                        // RegAsm is taken from the directory of the CLR running this installer, so
                        // the 64-bit and 32-bit passes register against their matching framework
                        // folders.
                        regAsmProcess.StartInfo.FileName = Path.Combine(RuntimeEnvironment.GetRuntimeDirectory(), "RegAsm.exe");
                        // The file names are relative, so the working directory set next resolves
                        // the DLL and receives the type library beside it.
                        regAsmProcess.StartInfo.Arguments = "Jalvanix.DexToNET.Interface.dll /tlb:Jalvanix.DexToNET.Interface.tlb";
                        regAsmProcess.StartInfo.WorkingDirectory = Path.GetDirectoryName(destPath);
                        regAsmProcess.Start();
                        // Waiting makes registration finish before the GAC step; RegAsm's exit
                        // code is not checked.
                        regAsmProcess.WaitForExit();
                        regAsmProcess.Dispose();
                        regAsmProcess = null;

                        // Install the assembly to the GAC so that the DBL process can find it
                        FusionUtils.GACInstall.AddAssemblyToCache(destPath);

                        // Register the version number of this component if it is more current than anything installed so far
                        RegistryKey runtimeKey = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Jalvanix Inc.\\DexToNET\\Interface");
                        // The key's default value holds the version, which the check above reads
                        // on the next run.
                        runtimeKey.SetValue("", DexToNETVersion);
                  }
            }

            /// <summary>
            /// Unlike the interface DLL, this assembly has no version check and is added from the
            /// Data folder on every run.
            /// </summary>
            static void InstallDexToNETDLL()
            {
                  string sourcePath = Path.Combine(DataPath, "Jalvanix.DexToNET.dll");

                  // Install to GAC so that all .NET components have access to the DexToNET Reflection member
                  // Accessor class that allows .NET component to access the complete Dexterity runtime API
                  FusionUtils.GACInstall.AddAssemblyToCache(sourcePath);
            }

            /// <summary>
            /// Copies the chunk file matching the folder's runtime executable version into that
            /// folder, records the installed version for the folder, and ensures a subfolder exists
            /// there.
            /// </summary>
            static void InstallChunkFile(string path)
            {
                  string sourcePath, destPath;
                  // The folder has already passed IsValidRuntimePath, so the executable exists and
                  // has a version resource.
                  FileVersionInfo exeVersion = FileVersionInfo.GetVersionInfo(Path.Combine(path, RuntimeEXEName));
                  // Example: file version 12.0 gives "12" and "00", so the first lookup is
                  // RuntimeTag + "1200Chunk"; major 9 pads to "09".
                  string majorPart = Convert.ToString(exeVersion.FileMajorPart).PadLeft(2, '0');
                  string minorPart = Convert.ToString(exeVersion.FileMinorPart).PadRight(2, '0');

                  // Determine correct chunk file
                  // Exact version match or up to five major revisions down, else strip revision numbers from chunk file name.
                  sourcePath = Path.Combine(DataPath, RuntimeTag + majorPart + minorPart + "Chunk\\5964DNET.cnk");
                  if (!File.Exists(sourcePath))
                  {
                        // For major 12 this tries RuntimeTag + "12Chunk", then "11Chunk" down to
                        // "07Chunk", six folders in all, and stops at the first that exists.
                        for (int j = 0; j <= 5; j++)
                        {
                              majorPart = Convert.ToString(exeVersion.FileMajorPart - j).PadLeft(2, '0');
                              sourcePath = Path.Combine(DataPath, RuntimeTag + majorPart + "Chunk\\5964DNET.cnk");
                              if (File.Exists(sourcePath))
                                    break;
                        }
                        if (!File.Exists(sourcePath))
                        {
                              // Last resort is a folder with no version in its name; if that is
                              // also missing, the empty source makes File.Copy throw, which
                              // PerformInstallation reports as Error.
                              sourcePath = Path.Combine(DataPath, RuntimeTag + "Chunk\\5964DNET.cnk");
                              if (!File.Exists(sourcePath))
                                    sourcePath = "";
                        }
                  }

                  // The chunk file goes straight into the runtime folder, not a subfolder.
                  destPath = Path.Combine(path, "5964DNET.cnk");
                  bool doInstall;
                  // A .dic file with the same base name also counts as an existing install, so the
                  // recorded version decides.
                  if (File.Exists(destPath) || File.Exists(Path.ChangeExtension(destPath, "dic")))
                  {
                        // Values here are named by the folder without its trailing backslash,
                        // matching how the version is written below.
                        RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Jalvanix Inc.\\DexToNET\\Chunk");
                        if (key != null)
                        {
                              // Check if this installation is of more recent version
                              string version = key.GetValue(path.TrimEnd('\\')) as string;
                              // Version strings are compared part by part as numbers. The copy happens when
                              // nothing is recorded or the recorded version is older or equal, so
                              // rerunning the same version reinstalls.
                              doInstall = (version == null || CompareVersions(version, DexToNETVersion) <= 0);

                              key.Close();
                        }
                        else
                              doInstall = true;
                  }
                  else
                        doInstall = true;

                  if (doInstall)
                  {
                        // Clear old version of the chunk files if necessary
                        if (!Directory.Exists(Path.GetDirectoryName(destPath)))
                              Directory.CreateDirectory(Path.GetDirectoryName(destPath));
                        // Any .dic file is removed before the new chunk is copied; a failed delete
                        // is ignored so it cannot abort the install.
                        if (File.Exists(Path.ChangeExtension(destPath, "dic")))
                              try
                              {
                                    File.Delete(Path.ChangeExtension(destPath, "dic"));
                              }
                              catch
                              {
                              }
                        File.Copy(sourcePath, destPath, true);

                        // Register this runtime path as a path that we have installed to
                        RegistryKey runtimeKey = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Jalvanix Inc.\\DexToNET\\Chunk");
                        // Example: "C:\Runtime\" is recorded as value "C:\Runtime" with the
                        // current version, and ExistingDexToNETPaths later lists it as a known
                        // folder.
                        runtimeKey.SetValue(path.TrimEnd('\\'), DexToNETVersion);
                  }

                  // Runs whether or not the chunk file was copied, so the subfolder exists after
                  // every successful pass.
                  if (!Directory.Exists(Path.Combine(path, "DexToNET")))
                        Directory.CreateDirectory(Path.Combine(path, "DexToNET"));
            }

            /// <summary>
            /// Compares dot-separated versions as integers part by part, treating missing parts as
            /// 0. Example: "1.2" and "1.2.0" return 0, and "1.10" against "1.9" returns a positive
            /// value. If any part is not an integer, or b is null, the two whole strings are
            /// compared as text instead.
            /// </summary>
            private static int CompareVersions(string a, string b)
            {
                  if (b == null)
                        return a.CompareTo(b);
                  string[] pa = a.Split('.');
                  string[] pb = b.Split('.');
                  for (int i = 0; i < Math.Max(pa.Length, pb.Length); i++)
                  {
                        int na, nb;
                        string sa = i < pa.Length ? pa[i] : "0";
                        string sb = i < pb.Length ? pb[i] : "0";
                        if (!int.TryParse(sa, NumberStyles.Integer, CultureInfo.InvariantCulture, out na) ||
                              !int.TryParse(sb, NumberStyles.Integer, CultureInfo.InvariantCulture, out nb))
                              return a.CompareTo(b);
                        if (na != nb)
                              return na.CompareTo(nb);
                  }
                  return 0;
            }

            /// <summary>
            /// Strips every double quote, e.g. "\"C:\A\"" becomes C:\A; null becomes an empty
            /// string.
            /// </summary>
            internal static string RemoveDoubleQuotes(string text)
            {
                  if (text != null)
                        return text.Replace("\"", "");
                  else
                        return "";
            }

            /// <summary>
            /// Example: "C:\A" becomes "C:\A\"; a null path comes back as null.
            /// </summary>
            internal static string EnsureTrailingBackslash(string path)
            {
                  if (path != null && !path.EndsWith("\\"))
                        return path = path + "\\";
                  else
                        return path;
            }

            /// <summary>
            /// A folder qualifies when it holds both the runtime executable and settings file, and
            /// the executable's major.minor file version equals one of RuntimeVersions. Example:
            /// version 12.0 is parsed as 12.0m and matches a configured 12.0 or 12. Any exception,
            /// such as a null path or RuntimeVersions not yet loaded, yields false.
            /// </summary>
            internal static bool IsValidRuntimePath(string path)
            {
                  try
                  {
                        if (File.Exists(Path.Combine(path, RuntimeEXEName)) &&
                              File.Exists(Path.Combine(path, RuntimeSETName)))
                        {
                              FileVersionInfo exeVersion = FileVersionInfo.GetVersionInfo(Path.Combine(path, RuntimeEXEName));
                              foreach (decimal version in RuntimeVersions)
                                    if (decimal.Parse(Convert.ToString(exeVersion.FileMajorPart) + "." + Convert.ToString(exeVersion.FileMinorPart), CultureInfo.InvariantCulture) == version)
                                          return true;
                              return false;
                        }
                        else
                              return false;
                  }
                  catch
                  {
                        return false;
                  }
            }

            /// <summary>
            /// Shown even in silent mode and returns Error, so a bad switch stops the run before
            /// anything is installed.
            /// </summary>
            static int ShowInvalidArguement(string arg)
            {
                  MessageBox.Show("\"" + arg + "\" is an invalid command line argument. Use the /? switch for usage help.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                  return (int)InstallResult.Error;
            }

            /// <summary>
            /// Blocks until the help dialog closes and ends the run as Canceled.
            /// </summary>
            static int ShowUsageHelp()
            {
                  using (UsageHelpForm form = new UsageHelpForm())
                        form.ShowDialog();
                  return (int)InstallResult.Canceled;
            }

            /// <summary>
            /// Ignores null and any value equal to an existing item when both are lower-cased; e.g.
            /// "C:\A\" is not added when "c:\a\" is already there.
            /// </summary>
            internal static void CaseSensitiveAdd(StringCollection collection, string value)
            {
                  if (value == null)
                        return;

                  string lowerValue = value.ToLower();

                  foreach (string item in collection)
                        if (item.ToLower().Equals(lowerValue))
                              return;

                  collection.Add(value);
            }

            /// <summary>
            /// Because of Conditional("DEBUG"), calls to this method are left out unless DEBUG is
            /// defined where it is called.
            /// </summary>
            [System.Diagnostics.Conditional("DEBUG")]
            internal static void LogMessage(string message)
            {
            }

            [System.Diagnostics.Conditional("DEBUG")]
            internal static void LogMethodEntry()
            {
                  // Determine the calling method
                  StackTrace trace = new StackTrace();
                  // Frame 0 is this method, so frame 1 is the method that called it.
                  StackFrame caller = trace.GetFrame(1);
                  string methodName = caller.GetMethod().Name;
            }

            [System.Diagnostics.Conditional("DEBUG")]
            internal static void LogMethodExit()
            {
                  // Determine the calling method
                  StackTrace trace = new StackTrace();
                  // Frame 1 is the caller, as in LogMethodEntry.
                  StackFrame caller = trace.GetFrame(1);
                  string methodName = caller.GetMethod().Name;
            }
      }
}
