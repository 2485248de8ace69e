/*
 * Checks the setup options round trip: a fresh Host has none, New gives the defaults, and a saved
 * next contract number reads back.
 */
using RCB.DataAccess;
using Xunit;

namespace DataAccess.Tests
{
    public class SetupOptionsTests
    {
        [Fact]
        public void NewSavedThenLoaded()
        {
            using (Host host = new Host())
            {
                // Load returns null, not an empty object, before any setup has been saved.
                Assert.Null(host.Session.Options.Load());
                RCBSetupOptions options = host.Session.Options.New();
                Assert.Equal(0, options.RollbackOptions);
                Assert.Equal(ItemDescription.ItemDescID, options.ItemDescription);
                options.NextContractNumber = "CTR000000000100";
                host.Session.Options.Save(options);

                RCBSetupOptions loaded = host.Session.Options.Load();
                Assert.Equal("CTR000000000100", loaded.NextContractNumber);
                Assert.False(loaded.EnableEndingContract);
            }
        }
    }
}
