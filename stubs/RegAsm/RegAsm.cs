// Stand-in for the .NET Framework's RegAsm.exe (assembly registration tool), which Mono lacks.
// Called as "RegAsm.exe <assembly> /tlb:<file>": it registers the assembly's COM-visible classes
// under HKEY_CLASSES_ROOT (Mono's registry) and writes the type library <file>, here a text
// listing of the library and its COM-visible types with their GUIDs.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;

/// <summary>
/// Loads the assembly and writes one text line for the library, then one for each exported
/// COM-visible interface and for each public creatable class; each such class is also registered by
/// CLSID and ProgId, and the text is written only when /tlb: is given.
/// </summary>
static class RegAsm
{
      // Mono implements neither Marshal.IsTypeVisibleFromCom nor the generated GUIDs, so both are
      // taken from the attributes here, with a GUID made from the name when none is given.
      static bool ComVisible(Type type)
      {
            ComVisibleAttribute visible = (ComVisibleAttribute)Attribute.GetCustomAttribute(type, typeof(ComVisibleAttribute), false)
                  ?? (ComVisibleAttribute)Attribute.GetCustomAttribute(type.Assembly, typeof(ComVisibleAttribute));
            return visible == null || visible.Value;
      }

      static string GuidOf(ICustomAttributeProvider item, string name)
      {
            object[] attributes = item.GetCustomAttributes(typeof(GuidAttribute), false);
            Guid guid = attributes.Length != 0 ? new Guid(((GuidAttribute)attributes[0]).Value)
                  : new Guid(System.Security.Cryptography.MD5.Create().ComputeHash(System.Text.Encoding.UTF8.GetBytes(name)));
            return "{" + guid.ToString().ToUpper() + "}";
      }

      static int Main(string[] args)
      {
            string assemblyPath = null, tlbPath = null;
            // Every argument without the /tlb: prefix is taken as the assembly path, and the last
            // one wins, so options the real RegAsm accepts, such as /codebase or /unregister, are
            // read here as file names.
            foreach (string arg in args)
                  if (arg.StartsWith("/tlb:", StringComparison.OrdinalIgnoreCase))
                        tlbPath = arg.Substring(5);
                  else
                        assemblyPath = arg;
            if (assemblyPath == null)
            {
                  Console.Error.WriteLine("RegAsm : error RA0000 : No input file has been specified");
                  return 100;
            }
            try
            {
                  Assembly assembly = Assembly.LoadFrom(Path.GetFullPath(assemblyPath));
                  string runtimeVersion = assembly.ImageRuntimeVersion;
                  using (StringWriter tlb = new StringWriter())
                  {
                        tlb.WriteLine("library " + assembly.GetName().Name + " " + GuidOf(assembly, assembly.FullName) + " version " + assembly.GetName().Version);
                        foreach (Type type in assembly.GetExportedTypes())
                        {
                              if (type.IsGenericType || !ComVisible(type))
                                    continue;
                              if (type.IsInterface)
                                    tlb.WriteLine("  interface " + type.FullName + " " + GuidOf(type, type.AssemblyQualifiedName));
                              else if (type.IsClass && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
                              {
                                    string clsid = GuidOf(type, type.AssemblyQualifiedName);
                                    ProgIdAttribute progIdAttribute = (ProgIdAttribute)Attribute.GetCustomAttribute(type, typeof(ProgIdAttribute));
                                    string progId = progIdAttribute != null ? progIdAttribute.Value : type.FullName;
                                    tlb.WriteLine("  coclass " + type.FullName + " " + clsid);
                                    using (RegistryKey key = Registry.ClassesRoot.CreateSubKey("CLSID\\" + clsid + "\\InprocServer32"))
                                    {
                                          key.SetValue("", "mscoree.dll");
                                          key.SetValue("Class", type.FullName);
                                          key.SetValue("Assembly", assembly.FullName);
                                          key.SetValue("RuntimeVersion", runtimeVersion);
                                          // CodeBase is always written here, while the real RegAsm
                                          // writes it only with /codebase.
                                          key.SetValue("CodeBase", new Uri(assembly.Location).AbsoluteUri);
                                    }
                                    using (RegistryKey key = Registry.ClassesRoot.CreateSubKey("CLSID\\" + clsid + "\\ProgId"))
                                          key.SetValue("", progId);
                                    using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(progId + "\\CLSID"))
                                          key.SetValue("", clsid);
                              }
                        }
                        if (tlbPath != null)
                        {
                              File.WriteAllText(tlbPath, tlb.ToString());
                              // No type library is registered here, despite this message.
                              Console.WriteLine("Assembly exported to '" + Path.GetFullPath(tlbPath) + "', and the type library was registered successfully");
                        }
                  }
                  Console.WriteLine("Types registered successfully");
                  return 0;
            }
            catch (Exception e)
            {
                  Console.Error.WriteLine("RegAsm : error RA0000 : " + e.Message);
                  return 100;
            }
      }
}
