/*
 * Xunit tests that run one host runtime over a temporary database file and check a session's reads
 * of company records and a lookup window's hand-back of the selected value. HostFixture builds the
 * runtime and its application once, and xunit passes that one instance to every SessionTests test
 * through the constructor. Both tests therefore share the same runtime, application and seeded
 * data. The fixture's Dispose closes the application and then deletes the database file.
 */
using System;
using System.IO;
using GPHost;
using Jalvanix.DexToNET;
using LannoTro.GPFramework;
using LannoTro.GPFramework.Dex;
using Xunit;

namespace GPFramework.Tests
{
    /// <summary>
    /// The session and the lookup over the GP stand-in's runtime and its seeded company database.
    /// </summary>
    public sealed class HostFixture : IDisposable
    {
        /// <summary>
        /// A GUID file name under the temp folder gives each fixture its own database, so runs do
        /// not share or reuse one.
        /// </summary>
        private readonly string _database = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");

        public HostFixture()
        {
            Runtime = new HostRuntime(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Dictionary.txt"), _database);
            // The delegate discards each log line, so the runtime writes nothing to the test
            // output.
            Runtime.Log = delegate(string line) { };
            // Indexing the provider with the runtime yields the application bound to this runtime
            // and its database.
            Application = new DexApplicationProvider()[Runtime];
        }

        public HostRuntime Runtime { get; private set; }
        public DexApplication Application { get; private set; }

        public void Dispose()
        {
            // The application is disposed first, so the database file is deleted only after the
            // application is done with it.
            Application.Dispose();
            File.Delete(_database);
        }
    }

    public class SessionTests : IClassFixture<HostFixture>
    {
        private readonly HostFixture _host;

        public SessionTests(HostFixture host)
        {
            _host = host;
        }

        [Fact]
        public void SessionReadsTheCompanyRecords()
        {
            using (GPSession session = new DexToNETGPSession(_host.Application))
            {
                Company company = session.CurrentCompany;

                Customer customer = company.Customers.GetByNumber("BLUEHARBOR");
                Assert.Equal("Blue Harbor Cafe", customer.Name);
                Assert.True(customer.IsEft);
                Assert.Equal("000-1200-00", customer.RmArAccount.Number);
                // An unknown customer number is expected to throw rather than return null.
                Assert.Throws<ArgumentOutOfRangeException>(() => company.Customers.GetByNumber("NOSUCH"));

                Assert.Equal(3, company.Accounts.GetByNumber("000-4100-00").Index);
                Assert.Equal("Cost of Sales", company.Accounts.GetByIndex(5).Description);
                Assert.Equal("aaa-aaaa-aa", company.AccountInfo.Mask);

                Currency functional = company.FunctionalCurrency;
                Assert.Equal("Z-US$", functional.Id);
                Assert.Equal(2, functional.NumberFormat.CurrencyDecimalDigits);
                // Assert.Same demands the very instance: the session's currency list and the
                // company's functional currency must be one object, not two equal ones.
                Assert.Same(functional, session.Currencies["Z-US$"]);
                Assert.Equal("sa", session.CurrentUser.Id);
            }
        }

        [Fact]
        public void LookupHandsTheSelectedValueBackUntilDisposed()
        {
            DexForm form = _host.Application.MainProduct.Forms["Territory_Lookup"];
            DexWindow window = form.Windows["Territory_Lookup"];
            string selected = null;
            DexLookupWindow lookup = new DexLookupWindow(window, window.Fields["Select Button"],
                form.ScrollingWindows["Territory_Lookup_Scroll"].Fields["Sales Territory"]);

            // The callback copies the chosen field's value into the local, which lets the test see
            // what the lookup handed back.
            lookup.Open(delegate(DexWindowField selection) { selected = (string)selection.Value; });
            Assert.True(window.IsOpen);
            // Window 0's scroll line gets a territory value, and then the Select button's change
            // script runs, as a user picking a row would.
            _host.Runtime.SetFieldValue(0, "Territory_Lookup", "Territory_Lookup_Scroll", "Sales Territory", "SOUTH");
            _host.Runtime.RunFieldChange(0, "Territory_Lookup", "Territory_Lookup", "Select Button");
            Assert.Equal("SOUTH", selected);

            // After Dispose the same button press must leave selected null, because the lookup no
            // longer forwards selections.
            lookup.Dispose();
            selected = null;
            _host.Runtime.RunFieldChange(0, "Territory_Lookup", "Territory_Lookup", "Select Button");
            Assert.Null(selected);
        }
    }
}
