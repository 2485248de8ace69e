/*
 * Each test builds an unsaved contract, line or setup object in its own Host, sets one field to a
 * bad value, and reads that field's message through Error. Setters keep the value and record the
 * error, except the billing status setter, which refuses the value outright. An empty string means
 * the field has no error, and Save refuses any object that still has errors.
 */
using System;
using System.ComponentModel;
using RCB.DataAccess;
using Xunit;

namespace DataAccess.Tests
{
    /// <summary>
    /// The rules users trip in Contract Entry and RCB Setup, as the data objects report them
    /// through IDataErrorInfo (what the UI shows beside a field) or refuse them on Save.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// Reads the message through the IDataErrorInfo indexer for the named field. It returns an
        /// empty string when the field is valid.
        /// </summary>
        private static string Error(object dataObject, string field)
        {
            return ((IDataErrorInfo)dataObject)[field];
        }

        [Fact]
        public void ContractNumberIsRequiredAndAtMost20Characters()
        {
            using (Host host = new Host())
            {
                // New(false) leaves the number empty, so Save is refused with a general message
                // while the field itself reports Is required.
                RCBContract contract = host.Session.Contracts.New(false);
                contract.CustomerNumber = "BLUEHARBOR";
                Contracts.AddLine(contract, 30m);

                RCBDataException refused = Assert.Throws<RCBDataException>(() => host.Session.Contracts.Save(contract));
                Assert.Equal("The data object cannot be saved because it contains errors.", refused.Message);
                Assert.Equal("Is required.", Error(contract, "ContractNumber"));

                contract.ContractNumber = "CTR0000000000000000001";
                Assert.Equal("Length cannot be greater than 20 characters.", Error(contract, "ContractNumber"));
            }
        }

        [Fact]
        public void LineDescriptionIsRequiredAndAtMost100Characters()
        {
            using (Host host = new Host())
            {
                RCBContractLine line = Contracts.AddLine(host.Session.Contracts.New(false), 30m);

                // A single space counts as empty, so the value is trimmed before the required
                // check.
                line.ItemDescription = " ";
                Assert.Equal("Is required.", Error(line, "ItemDescription"));

                // 101 characters is one over the limit.
                line.ItemDescription = new string('x', 101);
                Assert.Equal("Length cannot be greater than 100 characters.", Error(line, "ItemDescription"));
            }
        }

        [Fact]
        public void BillingEndBeforeStartIsRefused()
        {
            using (Host host = new Host())
            {
                RCBContractLine line = Contracts.AddLine(host.Session.Contracts.New(false), 30m);

                // A single 2023 end date puts the same message on both the end date and the start
                // date fields.
                line.BillingEndDate = new DateTime(2023, 12, 31);

                Assert.Equal("The billing start date cannot be after the contract end date.", Error(line, "BillingEndDate"));
                Assert.Equal("The billing start date cannot be after the contract end date.", Error(line, "BillingStartDate"));
            }
        }

        [Fact]
        public void OneTimeFrequencyCannotBeContinuous()
        {
            using (Host host = new Host())
            {
                RCBContractLine line = Contracts.AddLine(host.Session.Contracts.New(false), 30m);
                line.ContinuousBilling = true;

                // Continuous billing is set first, and the rule that ties the two fields together
                // is then reported on the frequency.
                line.LineBillingFrequency = BillingFrequency.OneTime;

                Assert.Equal("Billing cycle cannot be \"One time\" if \"Contract is CONTINUING\".", Error(line, "LineBillingFrequency"));
            }
        }

        [Fact]
        public void BillingFrequencyIsRequired()
        {
            using (Host host = new Host())
            {
                RCBContractLine line = Contracts.AddLine(host.Session.Contracts.New(false), 30m);

                line.LineBillingFrequency = BillingFrequency.Empty;

                Assert.Equal("Billing frequency is required.", Error(line, "LineBillingFrequency"));
            }
        }

        [Fact]
        public void MonthlyBillingNeedsADayOfTheMonth()
        {
            using (Host host = new Host())
            {
                RCBContractLine line = Contracts.AddLine(host.Session.Contracts.New(false), 30m);

                // NotApplicable does not suit the frequency AddLine gives the line, so the day
                // field reports the error.
                line.BillingDay = BillingDay.NotApplicable;

                Assert.Equal("Invalid Billing Day for the selected frequency.", Error(line, "BillingDay"));
            }
        }

        [Fact]
        public void MarkdownCannotExceedUnitPrice()
        {
            using (Host host = new Host())
            {
                RCBContractLine line = Contracts.AddLine(host.Session.Contracts.New(false), 30m);

                // A line built with 30 refuses a markdown of 30.01.
                line.MarkdownAmount = 30.01m;

                Assert.Equal("The Markdown amount cannot exceed the unit price.", Error(line, "MarkdownAmount"));
            }
        }

        [Fact]
        public void ContractCannotBeSetToExpired()
        {
            using (Host host = new Host())
            {
                RCBContract contract = host.Session.Contracts.New(false);

                // This setter refuses the value outright: the status stays Active, and only the
                // error is left.
                contract.ContractBillingStatus = BillingStatus.Expired;

                Assert.Equal(BillingStatus.Active, contract.ContractBillingStatus);
                Assert.Equal("Can not set to expired.", Error(contract, "ContractBillingStatus"));
            }
        }

        [Fact]
        public void TaxScheduleAndSalesTerritoryMustExist()
        {
            using (Host host = new Host())
            {
                RCBContract contract = host.Session.Contracts.New(false);

                contract.TaxScheduleId = "NOSUCHTAX";
                contract.SalesTerritoryId = "NOWHERE";
                Assert.Contains("does not exist", Error(contract, "TaxScheduleId"));
                Assert.Contains("does not exist", Error(contract, "SalesTerritoryId"));

                // Both IDs are looked up in the Host's seeded data. STDTAX and NORTH exist there,
                // so each error clears to an empty string.
                contract.TaxScheduleId = "STDTAX";
                contract.SalesTerritoryId = "NORTH";
                Assert.Equal("", Error(contract, "TaxScheduleId"));
                Assert.Equal("", Error(contract, "SalesTerritoryId"));
            }
        }

        [Fact]
        public void NextContractNumberMustBeIncrementable()
        {
            using (Host host = new Host())
            {
                RCBSetupOptions options = host.Session.Options.New();

                // A number with no digits cannot be incremented, so the setter records the error
                // straight away.
                options.NextContractNumber = "CONTRACT";

                Assert.Equal("The next contract ID cannot be incremented, it already exists.", Error(options, "NextContractNumber"));
            }
        }

        [Fact]
        public void SavingUnchangedSetupIsRefused()
        {
            using (Host host = new Host())
            {
                Contracts.SaveSetup(host);
                RCBSetupOptions options = host.Session.Options.Load();

                // The loaded options have no changes, and Save refuses them instead of writing
                // them back.
                RCBDataException refused = Assert.Throws<RCBDataException>(() => host.Session.Options.Save(options));
                Assert.Equal("Nothing to save.", refused.Message);
            }
        }
    }
}
