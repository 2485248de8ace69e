/*
 * Xunit tests for the runtime installer's Program, which reach its private static settings, Main
 * and chunk-install method by reflection. Xunit creates a fresh instance per test, so the
 * constructor resets Program's statics and each test builds its own runtime folders under a unique
 * temp root. Dispose removes the registry values and test keys the tests wrote and deletes the
 * temp root. RunMain closes every window the installer opens on a timer, so Main can return, and
 * it records which forms appeared. InstallChunk turns the install's outcome into one comparable
 * string: the copied chunk's text, or the failure's exception type name.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DexToNETRuntimeInstaller;
using Microsoft.Win32;
using Xunit;

// This assembly doubles as the runtime exe of the test runtime folders: its file version is 12.5.
[assembly: AssemblyFileVersion("12.5.0.0")]

// Run with MONO_IOMAP=all: the installer builds Windows paths ("...Chunk\5964DNET.cnk").
public class InstallerTests : IDisposable
{
      /// <summary>
      /// Under this local-machine key the installer records, per runtime folder, the version it
      /// installed there; the value name is the folder path.
      /// </summary>
      const string ChunkKey = "SOFTWARE\\Jalvanix Inc.\\DexToNET\\Chunk";
      readonly string root = Path.Combine(Path.GetTempPath(), "installer-tests-" + Guid.NewGuid().ToString("N"));
      /// <summary>
      /// These are the folders whose chunk values may have been written; Dispose deletes only these
      /// names from the chunk key and leaves other values alone.
      /// </summary>
      readonly List<string> chunkValues = new List<string>();

      public InstallerTests()
      {
            // The settings Main would read from the test's App.config.
            Set("_runtimeTag", "T");
            Set("_runtimeEXEName", "Dynamics.exe");
            Set("_runtimeSETName", "Dynamics.set");
            // Only an exe whose file version is listed here counts as a valid runtime; the
            // assembly attribute above gives this assembly the matching 12.5.
            Set("_runtimeVersions", new decimal[] { 12.5m });
            Set("_dexToNETVersion", "1.0.0.0");
            Set("_dataPath", Path.Combine(root, "Data"));
            Set("_autoSelectAllMode", false);
            // Program keeps these as statics, so each test must clear the mode and the selection
            // an earlier test left behind.
            Program.SilentMode = false;
            Program.SelectedRuntimePaths.Clear();
      }

      public void Dispose()
      {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ChunkKey, true))
                  if (key != null)
                        foreach (string name in chunkValues)
                              key.DeleteValue(name, false);
            // Removes the key tree that the auto-select and registered-path tests create; false
            // means no error when it is absent.
            Registry.LocalMachine.DeleteSubKeyTree("SOFTWARE\\InstallerTests", false);
            if (Directory.Exists(root))
                  Directory.Delete(root, true);
      }

      static void Set(string field, object value)
      {
            // Writes a private static field of Program; if the name matches no field, GetField
            // returns null and SetValue throws NullReferenceException.
            typeof(Program).GetField(field, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, value);
      }

      // A runtime folder: the exe (this assembly, version 12.5) and, unless told otherwise, the set file.
      string RuntimeFolder(string name, bool withSetFile = true)
      {
            string dir = Path.Combine(root, name);
            Directory.CreateDirectory(dir);
            // Copying this test assembly as the exe gives the folder an exe with the listed file
            // version.
            File.Copy(typeof(InstallerTests).Assembly.Location, Path.Combine(dir, "Dynamics.exe"));
            if (withSetFile)
                  File.WriteAllText(Path.Combine(dir, "Dynamics.set"), "");
            return dir;
      }

      // Calls Main and closes every window it opens; returns its result and the windows seen.
      static int RunMain(List<string> formsSeen, params string[] args)
      {
            // A WinForms timer ticks on the UI thread inside the modal loop Main runs for its
            // dialogs, so each tick, every 300 ms, can close the forms Main waits on.
            using (Timer closer = new Timer { Interval = 300 })
            {
                  closer.Tick += delegate
                  {
                        // ToList takes a copy first, because closing a form removes it from
                        // OpenForms while the loop walks it.
                        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                        {
                              formsSeen.Add(form.GetType().Name);
                              form.Close();
                        }
                  };
                  closer.Start();
                  // Main is private and takes the args array as one argument; its int result is
                  // the exit code the tests compare, where -1 marks a cancel and -2 an error.
                  return (int)typeof(Program).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { args });
            }
      }

      string InstallChunk(string runtimeFolder)
      {
            string path = Program.EnsureTrailingBackslash(runtimeFolder);
            // The folder is recorded before the install runs, so Dispose removes its registry
            // value even when the install throws.
            chunkValues.Add(runtimeFolder);
            try
            {
                  typeof(Program).GetMethod("InstallChunkFile", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { path });
            }
            catch (TargetInvocationException e)
            {
                  // Reflection wraps the method's exception, so the inner exception's type name is
                  // returned and a theory can expect a failure as a plain string.
                  return e.InnerException.GetType().Name;
            }
            // Each source chunk's text is its own folder name, so the installed chunk's text tells
            // which folder was copied.
            return File.ReadAllText(Path.Combine(runtimeFolder, "5964DNET.cnk"));
      }

      [Fact]
      public void HelpSwitchShowsUsageAndReturnsCanceled()
      {
            List<string> seen = new List<string>();
            Assert.Equal(-1, RunMain(seen, "/?"));
            // Only the usage form opens, and Main reports a cancel.
            Assert.Equal(new[] { "UsageHelpForm" }, seen);
      }

      [Fact]
      public void UnknownSwitchReturnsError()
      {
            List<string> seen = new List<string>();
            // '/x' is an unknown switch: exactly one window opens, and it is not the
            // path-selection form.
            Assert.Equal(-2, RunMain(seen, "-s", "/x"));
            Assert.Single(seen);
            Assert.DoesNotContain("PathSelectionForm", seen);
      }

      [Fact]
      public void InvalidPathsAreDroppedAndTheSelectionFormIsShown()
      {
            string noSetFile = RuntimeFolder("noset", false);
            List<string> seen = new List<string>();
            // One path lacks the set file and the other does not exist, so both are dropped and
            // the selection form opens with nothing selected.
            Assert.Equal(-1, RunMain(seen, "/s", "\"" + noSetFile + ";" + Path.Combine(root, "missing") + "\""));
            Assert.Equal(new[] { "PathSelectionForm" }, seen);
            Assert.Empty(Program.SelectedRuntimePaths);
      }

      [Fact]
      public void AutoSelectShowsTheSelectionAndCancelInstallsNothing()
      {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey("SOFTWARE\\InstallerTests\\A"))
                  key.SetValue("Path", RuntimeFolder("a"));
            // Clearing the cached list makes the property read the registry again, including the
            // key just written.
            Set("_registeredDexterityPaths", null);
            List<string> seen = new List<string>();
            Assert.Equal(-1, RunMain(seen, "/a"));
            Assert.Equal(new[] { "PathSelectionForm" }, seen);
            Assert.Empty(Program.SelectedRuntimePaths);
      }

      [Fact]
      public void ValidRuntimePathNeedsExeOfListedVersionAndSetFile()
      {
            Assert.True(Program.IsValidRuntimePath(RuntimeFolder("ok")));
            Assert.False(Program.IsValidRuntimePath(RuntimeFolder("noset", false)));
            Assert.False(Program.IsValidRuntimePath(null));
            // Once the listed versions no longer include the exe's 12.5, the same folder that
            // passed above is refused.
            Set("_runtimeVersions", new decimal[] { 12.0m, 18.0m });
            Assert.False(Program.IsValidRuntimePath(Path.Combine(root, "ok")));
      }

      /// <summary>
      /// The exe is 12.5 and the tag is T. In the second case T11 and T08 are both within five
      /// majors of 12, and the higher one, 11, wins. In the third case T06 is 12 - 6, one step too
      /// far, so TChunk is used. With T06Chunk alone nothing fits.
      /// </summary>
      [Theory]
      [InlineData("T1250Chunk,T12Chunk,TChunk", "T1250Chunk")]   // exact major + minor
      [InlineData("T11Chunk,T08Chunk,TChunk", "T11Chunk")]       // highest major-only folder at most five below
      [InlineData("T06Chunk,TChunk", "TChunk")]                  // six below is too far: the tag-only folder
      [InlineData("T06Chunk", "ArgumentException")]              // nothing fits: the copy fails
      public void ChunkFolderIsChosenFromTheExeVersion(string folders, string expected)
      {
            foreach (string folder in folders.Split(','))
            {
                  Directory.CreateDirectory(Path.Combine(root, "Data", folder));
                  File.WriteAllText(Path.Combine(root, "Data", folder, "5964DNET.cnk"), folder);
            }
            string runtime = RuntimeFolder("rt");
            Assert.Equal(expected, InstallChunk(runtime));
            // A DexToNET folder inside the runtime is expected exactly when the copy succeeds.
            Assert.Equal(expected != "ArgumentException", Directory.Exists(Path.Combine(runtime, "DexToNET")));
      }

      /// <summary>
      /// The recorded version for the runtime path is compared with the installing one. Only a
      /// strictly newer recorded version keeps the old chunk and .dic. Otherwise both are replaced
      /// and the registry takes the installing version.
      /// </summary>
      [Theory]
      [InlineData("1.0.0.1", "1.0.0.0", "old")]      // a newer version is recorded: the chunk stays
      [InlineData("1.0.0.0", "1.0.0.0", "TChunk")]   // the same version: reinstalled, stale .dic removed
      [InlineData("9.0.0.0", "10.0.0.0", "TChunk")]  // versions compare as numbers: 9 is older than 10
      public void RecordedVersionDecidesReinstall(string recorded, string installing, string expected)
      {
            Set("_dexToNETVersion", installing);
            Directory.CreateDirectory(Path.Combine(root, "Data", "TChunk"));
            File.WriteAllText(Path.Combine(root, "Data", "TChunk", "5964DNET.cnk"), "TChunk");
            string runtime = RuntimeFolder("rt");
            // The old chunk and dictionary let the asserts tell whether the install replaced or
            // kept them.
            File.WriteAllText(Path.Combine(runtime, "5964DNET.cnk"), "old");
            File.WriteAllText(Path.Combine(runtime, "5964DNET.dic"), "old");
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ChunkKey))
                  key.SetValue(runtime, recorded);

            Assert.Equal(expected, InstallChunk(runtime));
            Assert.Equal(expected == "old", File.Exists(Path.Combine(runtime, "5964DNET.dic")));
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ChunkKey))
                  Assert.Equal(expected == "old" ? recorded : installing, key.GetValue(runtime));
      }

      [Fact]
      public void RegisteredPathsReadNamedAndDefaultValuesUpToTheFirstGap()
      {
            // App.config: 0 = named value, 1 = default value, 2 = missing key, 3 = invalid folder, 5 after the gap.
            string a = RuntimeFolder("a"), b = RuntimeFolder("b"), d = RuntimeFolder("d");
            // App.config entry 0 reads the named Path value, so A's default value points at a
            // decoy folder. Entry 1 reads the default value, so B's Path is the decoy.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey("SOFTWARE\\InstallerTests\\A"))
            {
                  key.SetValue("Path", a);
                  key.SetValue("", RuntimeFolder("wrong"));
            }
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey("SOFTWARE\\InstallerTests\\B"))
            {
                  key.SetValue("", b);
                  key.SetValue("Path", RuntimeFolder("wrong2"));
            }
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey("SOFTWARE\\InstallerTests\\C"))
                  key.SetValue("Path", RuntimeFolder("c", false));
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey("SOFTWARE\\InstallerTests\\D"))
                  key.SetValue("Path", d);
            Set("_registeredDexterityPaths", null);

            // A missing key or an invalid folder skips only its own entry, so the result keeps
            // config order: a, then b.
            Assert.Equal(new[] { a, b }, Program.RegisteredDexterityPaths.Cast<string>());
      }

      [Fact]
      public void CaseSensitiveAddIgnoresNullAndCaseDuplicates()
      {
            StringCollection paths = new StringCollection();
            Program.CaseSensitiveAdd(paths, "C:\\Dex\\");
            Program.CaseSensitiveAdd(paths, null);
            // This path matches the first one when case is ignored, so it is not added; the null
            // above was skipped as well.
            Program.CaseSensitiveAdd(paths, "c:\\DEX\\");
            Program.CaseSensitiveAdd(paths, "D:\\Dex\\");
            Assert.Equal(new[] { "C:\\Dex\\", "D:\\Dex\\" }, paths.Cast<string>());
      }

      [Fact]
      public void EnsureTrailingBackslashAddsExactlyOne()
      {
            // Null passes through unchanged, and a path that already ends in a backslash gets no
            // second one.
            Assert.Null(Program.EnsureTrailingBackslash(null));
            Assert.Equal("C:\\Dex\\", Program.EnsureTrailingBackslash("C:\\Dex"));
            Assert.Equal("C:\\Dex\\", Program.EnsureTrailingBackslash("C:\\Dex\\"));
      }
}
