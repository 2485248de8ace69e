/*
 * Drives contract objects through the data session of a fresh Host in each test. SaveSetup stores
 * the setup options first, and then Contracts.Saved adds a contract for a customer. The tests
 * cover number reservation, load and delete, browsing by customer name, the editing hold, and the
 * check that stops a save over a newer stored copy. Parallel runs are turned off because one test
 * flips a static switch that all tests share.
 */
using System;
using System.ComponentModel;
using LannoTro.ActivityTracking;
using RCB.DataAccess;
using Xunit;

// One test turns on the process-wide activity tracking switch (RCB.DataAccess.Globals).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DataAccess.Tests
{
    public class ContractTests
    {
        [Fact]
        public void NewTakesTheReservedNextNumber()
        {
            using (Host host = new Host())
            {
                Contracts.SaveSetup(host);

                // New(true) takes the setup's next number and at once stores the one after it.
                // Setup holds CTR000000000001, the contract gets that number, and setup then holds
                // CTR000000000002, although the contract is still unsaved.
                RCBContract contract = host.Session.Contracts.New(true);

                Assert.Equal("CTR000000000001", contract.ContractNumber);
                Assert.True(contract.IsNew);
                Assert.Equal("CTR000000000002", host.Session.Options.Load().NextContractNumber);
            }
        }

        [Fact]
        public void SavedWithLinesAndLoaded()
        {
            using (Host host = new Host())
            {
                Contracts.SaveSetup(host);
                RCBContract saved = Contracts.Saved(host, "BLUEHARBOR");

                RCBContract loaded = host.Session.Contracts.Load(saved.ContractNumber);

                Assert.False(loaded.IsNew);
                Assert.Equal("Blue Harbor Cafe", loaded.CustomerName);
                // After Save, the object that was saved reports View rather than a locked status.
                Assert.Equal(ActivityStatus.View, saved.EditingStatus);
                Assert.Equal(1, loaded.Lines.Count);
                Assert.Equal("SUPPORT-STD", loaded.Lines[0].ItemNumber);
                Assert.Equal(30m, loaded.Lines[0].UnitPrice);
                Assert.Equal(BillingFrequency.Monthly, loaded.Lines[0].LineBillingFrequency);
            }
        }

        [Fact]
        public void DeleteRemovesHeaderAndLines()
        {
            using (Host host = new Host())
            {
                Contracts.SaveSetup(host);
                string number = Contracts.Saved(host, "BLUEHARBOR").ContractNumber;
                RCBContract contract = host.Session.Contracts.Load(number);

                host.Session.Contracts.Delete(contract);

                Assert.Null(host.Session.Contracts.Load(number));
                // ME50406 is checked with a direct count on the database, so rows left there would
                // show even though the session no longer loads the contract. Convert.ToInt64
                // accepts whatever numeric type the provider returns for COUNT.
                Assert.Equal(0L, Convert.ToInt64(host.Scalar("SELECT COUNT(*) FROM [ME50406]")));
                Assert.Equal(ActivityStatus.View, contract.EditingStatus);
            }
        }

        [Fact]
        public void BrowsesInCustomerNameOrder()
        {
            using (Host host = new Host())
            {
                Contracts.SaveSetup(host);
                // Numbers 1, 2, 3; by customer name the order is 2 (Blue), 3 (Granite), 1 (Lakeside).
                Contracts.Saved(host, "LAKESIDE");
                Contracts.Saved(host, "BLUEHARBOR");
                Contracts.Saved(host, "GRANITEPEAK");
                RCBContractFactory contracts = host.Session.Contracts;

                RCBContract first = contracts.LoadFirstContract(ContractSortBy.CustomerName);
                // Next and previous take the current contract and move from its place in the
                // chosen order. Past the last contract, next gives null instead of wrapping round.
                RCBContract next = contracts.LoadNextContract(first, ContractSortBy.CustomerName);
                RCBContract previous = contracts.LoadPreviousContract(next, ContractSortBy.CustomerName);
                RCBContract last = contracts.LoadLastContract(ContractSortBy.CustomerName);

                Assert.Equal("CTR000000000002", first.ContractNumber);
                Assert.Equal("CTR000000000003", next.ContractNumber);
                Assert.Equal("CTR000000000002", previous.ContractNumber);
                Assert.Equal("CTR000000000001", last.ContractNumber);
                Assert.Null(contracts.LoadNextContract(last, ContractSortBy.CustomerName));
            }
        }

        [Fact]
        public void EditingHoldsTheContractUntilCancelled()
        {
            using (Host host = new Host())
            {
                Contracts.SaveSetup(host);
                RCBContract contract = host.Session.Contracts.Load(Contracts.Saved(host, "BLUEHARBOR").ContractNumber);

                // Assigning a property starts the edit and takes the hold by itself, with no
                // explicit BeginEdit call. CancelEdit then releases the hold.
                contract.CustomerPoNumber = "PO-1";
                Assert.Equal(ActivityStatus.LockedByCurrentUser, contract.EditingStatus);

                ((IEditableObject)contract).CancelEdit();
                Assert.Equal(ActivityStatus.NoActivity, contract.EditingStatus);
            }
        }

        [Fact]
        public void AContractBeingEditedIsLockedOutForOtherUsers()
        {
            using (Host host = new Host())
            {
                Contracts.SaveSetup(host);
                string number = Contracts.Saved(host, "BLUEHARBOR").ContractNumber;
                // The switch is static, so the finally block resets it even when an assertion
                // fails, and later tests run with tracking off.
                Globals.EnableContractActivityTracking = true;
                try
                {
                    RCBContract mine = host.Session.Contracts.Load(number);
                    mine.CustomerPoNumber = "PO-1";
                    Assert.Equal(ActivityStatus.LockedByCurrentUserForCurrentApplication, mine.ActivityStatus);

                    // Changing the runtime's User ID global makes every load from here on act as
                    // another user. The first object keeps the claim it took under sa.
                    host.Runtime.Globals["User ID"] = "bob";
                    RCBContract theirs = host.Session.Contracts.Load(number);

                    Assert.Equal(ActivityStatus.LockedOut, theirs.ActivityStatus);
                    Assert.Equal("sa", theirs.LockedUser.Trim());
                    // The refusal comes when the property is assigned, not when the contract is
                    // saved.
                    Assert.Throws<ActivityLockException>(() => theirs.CustomerPoNumber = "PO-2");
                }
                finally
                {
                    Globals.EnableContractActivityTracking = false;
                }
            }
        }

        [Fact]
        public void StaleUpdateIsRefused()
        {
            using (Host host = new Host())
            {
                Contracts.SaveSetup(host);
                string number = Contracts.Saved(host, "BLUEHARBOR").ContractNumber;
                RCBContract mine = host.Session.Contracts.Load(number);
                RCBContract theirs = host.Session.Contracts.Load(number);
                theirs.CustomerPoNumber = "PO-THEIRS";
                host.Session.Contracts.Save(theirs);

                mine.CustomerPoNumber = "PO-MINE";

                // Both copies belong to the same user and tracking is off, so no hold stops the
                // first save. The second save is refused because the stored contract changed after
                // this copy was read, and the stored value stays PO-THEIRS.
                Assert.Throws<RCBDataException>(() => host.Session.Contracts.Save(mine));
                Assert.Equal("PO-THEIRS", host.Session.Contracts.Load(number).CustomerPoNumber);
            }
        }
    }
}
