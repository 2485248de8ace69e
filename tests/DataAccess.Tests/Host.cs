/*
 * Builds one separate company for each test: a host runtime over Dictionary.txt with a new
 * database file in the temp folder, and the application and RCB data session on top. Dispose tears
 * down the application and deletes the file.
 */
using System;
using System.Data;
using System.IO;
using Jalvanix.DexToNET;
using LannoTro.GPFramework.Dex;
using RCB.DataAccess.Dex;

namespace DataAccess.Tests
{
    /// <summary>
    /// A fresh seeded company on the host stand-in's runtime, with the session and data session
    /// that ThisApplication.AfterStartup builds over it.
    /// </summary>
    public sealed class Host : IDisposable
    {
        /// <summary>
        /// The Guid name gives each Host its own database file, so no test sees another test's
        /// rows.
        /// </summary>
        private readonly string _db = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");

        public Host()
        {
            Runtime = new GPHost.HostRuntime(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Dictionary.txt"), _db);
            Runtime.Log = s => { };
            App = new DexApplication(Runtime);
            Session = new DexRCBDataSession(App, new DexToNETGPSession(App));
        }

        public GPHost.HostRuntime Runtime { get; private set; }
        public DexApplication App { get; private set; }
        public DexRCBDataSession Session { get; private set; }

        /// <summary>
        /// Opens and disposes its own connection on every call, so tests can check stored rows
        /// directly, without going through the session's objects.
        /// </summary>
        public object Scalar(string sql)
        {
            using (IDbConnection connection = App.CreateDbConnection(DefaultDb.GreatPlains))
            {
                connection.Open();
                using (IDbCommand command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    return command.ExecuteScalar();
                }
            }
        }

        public void Dispose()
        {
            // The application is disposed before the file is deleted, so the delete does not run
            // while the application may still hold the file open.
            App.Dispose();
            File.Delete(_db);
        }
    }
}
