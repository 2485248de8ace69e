/*
 * Drives the read-only Contract Inquiry form against three contracts that Seed saves. Each test
 * opens the form through the host with a contract number or null, then clicks its bar items,
 * presses editor buttons or calls its handlers by name. It then checks the shown contract, the
 * dialog texts and the host log. Seed must run before Open, since a form opened without setup
 * reports RCBSetupOptionsNotFound and closes. Message texts are read from the add-in's resources,
 * so the assertions follow their wording.
 */
using System;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using RCB;
using RCB.DataAccess;
using Xunit;

namespace UI.Tests.Inquiry
{
    /// <summary>
    /// The jobs of Contract Inquiry (window ME_Recurring_Invoice_Maintenance_Inquiry): the read-only
    /// RCBContractEntryFormInquiry driven through its own buttons and handlers, over three saved
    /// contracts (1 LAKESIDE, 2 BLUEHARBOR, 3 GRANITEPEAK).
    /// </summary>
    public class InquiryFormTests
    {
        /// <summary>
        /// The host form and window names handed to host.Open.
        /// </summary>
        private const string Form = "ME_Recurring_Contract_Inquiry_DotNet";
        private const string Window = "ME_Recurring_Invoice_Maintenance_Inquiry";

        /// <summary>
        /// Picks the assembly by the resource base name: names starting with RCB.DataAccess load
        /// beside RCBContract, all others beside ThisApplication. For example, "RCB.Messages"
        /// resolves in ThisApplication's assembly. GetString gives null for an unknown name, and
        /// the comparison then fails.
        /// </summary>
        private static string Text(string resources, string name)
        {
            Type anchor = resources.StartsWith("RCB.DataAccess") ? typeof(RCBContract) : typeof(ThisApplication);
            return new ResourceManager(resources, anchor.Assembly).GetString(name);
        }

        /// <summary>
        /// Saves setup first and then one SUPPORT-STD contract per customer; the save order gives
        /// the contract numbers the tests expect.
        /// </summary>
        private static void Seed(AddInHost host)
        {
            AddInHost.SaveSetup();
            foreach (string customer in new[] { "LAKESIDE", "BLUEHARBOR", "GRANITEPEAK" })
            {
                AddInHost.SaveContract(customer, "SUPPORT-STD");
            }
        }

        /// <summary>
        /// Returns the form the host opened; when the form refuses to open it can be null or
        /// already disposed.
        /// </summary>
        private static RCBContractEntryFormInquiry Open(AddInHost host, string contractNumber)
        {
            host.Open(Form, Window, contractNumber);
            return host.Form<RCBContractEntryFormInquiry>();
        }

        /// <summary>
        /// The loaded contract; ShownNumber reads the number box instead, so tests can check both
        /// what is loaded and what is displayed.
        /// </summary>
        private static RCBContract Shown(Form form)
        {
            return (RCBContract)AddInHost.Get(form, "_contract");
        }

        private static string ShownNumber(Form form)
        {
            return ((Control)AddInHost.Get(form, "contractNumberTextBox")).Text;
        }

        private static void Click(Form form, string item)
        {
            ((BarItem)AddInHost.Get(form, item)).PerformClick();
            // PerformClick raises the item's click; DoEvents lets the work its handlers posted
            // finish.
            Application.DoEvents();
        }

        private static void PressButton(Form form, string edit, string tag)
        {
            ButtonEdit box = (ButtonEdit)AddInHost.Get(form, edit);
            // tag.Equals compares even when a button's Tag is not a string; First throws if no
            // button has the tag.
            box.PerformClick(box.Properties.Buttons.Cast<EditorButton>().First(b => tag.Equals(b.Tag)));
            Application.DoEvents();
        }

        [Fact]
        public void OpenShowsTheContractHandedInReadOnly()
        {
            using (AddInHost host = new AddInHost())
            {
                Seed(host);
                RCBContractEntryFormInquiry form = Open(host, "CTR000000000002");

                Assert.Equal("CTR000000000002", ShownNumber(form));
                Assert.Equal("BLUEHARBOR", ((Control)AddInHost.Get(form, "customerIdTextbox")).Text);
                // The grid is bound to the contract's Lines list itself, so the lines shown are
                // the contract's.
                Assert.Same(Shown(form).Lines, ((GridControl)AddInHost.Get(form, "lineGrid")).DataSource);
                Assert.Equal("SUPPORT-STD", Shown(form).Lines[0].ItemNumber);
                Assert.Equal(1, Shown(form).Lines.Count);
                // The bar items that would create, save, delete, skip a cycle or copy are all
                // hidden.
                foreach (string hidden in new[] { "NewBarButtonItem", "saveButton", "deleteButton", "skipCycleButton", "copyButton" })
                {
                    Assert.Equal(BarItemVisibility.Never, ((BarItem)AddInHost.Get(form, hidden)).Visibility);
                }
                Assert.True(((BaseEdit)AddInHost.Get(form, "contractNumberTextBox")).Properties.ReadOnly);
                Assert.True(((BaseEdit)AddInHost.Get(form, "customerIdTextbox")).Properties.ReadOnly);
                Assert.False(((DevExpress.XtraGrid.Columns.GridColumn)AddInHost.Get(form, "unitPriceGridColumn")).OptionsColumn.AllowEdit);
                // Loading the contract does not count as a change.
                Assert.False((bool)AddInHost.Get(form, "IsContractModified"));
            }
        }

        [Fact]
        public void OpenWithoutSetupSaysSoAndCloses()
        {
            using (AddInHost host = new AddInHost())
            using (Dialogs dialogs = new Dialogs())
            {
                // No Seed, so no setup exists for the form to load.
                RCBContractEntryFormInquiry form = Open(host, null);

                Assert.Equal(new[] { Text("RCB.Messages", "RCBSetupOptionsNotFound") }, dialogs.Texts);
                Assert.True(form == null || form.IsDisposed);
            }
        }

        [Fact]
        public void FindByTypedNumberAndByLookup()
        {
            using (AddInHost host = new AddInHost())
            using (Dialogs dialogs = new Dialogs())
            {
                Seed(host);
                RCBContractEntryFormInquiry form = Open(host, null);
                Control number = (Control)AddInHost.Get(form, "contractNumberTextBox");
                number.Text = "CTR999";
                ((BaseEdit)number).IsModified = true;
                AddInHost.Leave(number);
                Assert.Equal(new[] { "Contract Number does not exist" }, dialogs.Texts);
                // After a miss the number box stays editable, so another number can be typed.
                Assert.False(((BaseEdit)number).Properties.ReadOnly);

                number.Text = "CTR000000000003";
                ((BaseEdit)number).IsModified = true;
                AddInHost.Leave(number);
                Assert.Equal("CTR000000000003", Shown(form).ContractNumber);
                // The typed existing number loads the saved contract.
                Assert.False(Shown(form).IsNew);

                PressButton(form, "contractNumberTextBox", "lookup");
                host.Runtime.SetFieldValue(504, "ME_Contract_Number_Lookup", "Contract_Number_Lookup_Scroll", "ME_Contract_Number", "CTR000000000001");
                // The pick goes into the lookup's scroll and then its Select Button runs on the
                // lookup window.
                host.Runtime.RunFieldChange(504, "ME_Contract_Number_Lookup", "ME_Contract_Number_Lookup", "Select Button");
                Assert.Equal("CTR000000000001", ShownNumber(form));
                Assert.Equal("LAKESIDE", Shown(form).CustomerNumber);
            }
        }

        [Fact]
        public void BrowseInTheSortByOrder()
        {
            using (AddInHost host = new AddInHost())
            {
                Seed(host);
                RCBContractEntryFormInquiry form = Open(host, null);
                // barButtonItem6 goes to the first contract in sort order, here number 1.
                Click(form, "barButtonItem6");
                Assert.Equal("CTR000000000001", ShownNumber(form));
                Click(form, "nextBarButton");
                Assert.Equal("CTR000000000002", ShownNumber(form));
                Click(form, "LastBarButton");
                Assert.Equal("CTR000000000003", ShownNumber(form));
                Click(form, "nextBarButton");
                // Next on the last contract stays on it.
                Assert.Equal("CTR000000000003", ShownNumber(form));
                Click(form, "previousBarButton");
                Assert.Equal("CTR000000000002", ShownNumber(form));

                ((BarEditItem)AddInHost.Get(form, "contractSortByBarEditItem")).EditValue = ContractSortBy.CustomerName;
                Click(form, "barButtonItem6");
                Assert.Equal("BLUEHARBOR", Shown(form).CustomerNumber);
                Click(form, "nextBarButton");
                Assert.Equal("GRANITEPEAK", Shown(form).CustomerNumber);
            }
        }

        [Fact]
        public void ClearShowsAnEmptyContractWithoutAsking()
        {
            using (AddInHost host = new AddInHost())
            using (Dialogs dialogs = new Dialogs())
            {
                Seed(host);
                RCBContractEntryFormInquiry form = Open(host, "CTR000000000002");
                Click(form, "clearButton");

                // Clear shows a new, empty contract with an editable number and asks nothing.
                Assert.True(Shown(form).IsNew);
                Assert.Equal("", ShownNumber(form));
                Assert.False(((BaseEdit)AddInHost.Get(form, "contractNumberTextBox")).Properties.ReadOnly);
                Assert.Empty(dialogs.Texts);
            }
        }

        [Fact]
        public void PrintReportsAndDocumentHistory()
        {
            using (AddInHost host = new AddInHost())
            {
                Seed(host);
                RCBContractEntryFormInquiry form = Open(host, "CTR000000000002");
                Click(form, "contractReportBarItem");
                // The log records the agreement report with the shown contract number in quotes.
                Assert.Contains(host.Log, l => l.Contains("Subscription Billing Contract Agreement") && l.Contains("\"CTR000000000002\""));

                Click(form, "otherReportBarItem");
                Assert.True(host.Runtime.IsFormOpen(504, "ME_Batch_Invoice_Maintenance_Reports"));

                Click(form, "invoiceHistoryButton");
                Assert.True(host.Runtime.IsWindowOpen(504, "ME_Contract_Invoices", "ME_Contract_Invoices"));
                // The invoice history window opens with the shown contract number in its field.
                Assert.Equal("CTR000000000002", host.Runtime.GetFieldValue(504, "ME_Contract_Invoices", "ME_Contract_Invoices", "ME_Contract_Number"));
            }
        }

        [Fact]
        public void RecordNoteOpensForTheShownContract()
        {
            using (AddInHost host = new AddInHost())
            using (Dialogs dialogs = new Dialogs())
            {
                Seed(host);
                RCBContractEntryFormInquiry form = Open(host, "CTR000000000002");
                PressButton(form, "contractNumberTextBox", "note");
                // The note opens for a loaded contract.
                Assert.Contains(host.Log, l => l.EndsWith(": OpenNote"));

                Click(form, "clearButton");
                PressButton(form, "contractNumberTextBox", "note");
                // After Clear there is no contract number, and the note asks for a valid one
                // instead.
                Assert.Equal(new[] { Text("RCB.Messages", "ValidContractNumberRequired") }, dialogs.Texts);
            }
        }

        [Fact]
        public void ProjectDistributionsFromBehindTheRegistrationCheck()
        {
            using (AddInHost host = new AddInHost())
            using (Dialogs dialogs = new Dialogs())
            {
                Seed(host);
                RCBContractEntryFormInquiry form = Open(host, null);
                // The menu item sits behind the project product's registration check, which the
                // host refuses; its click handler is what the item runs.
                Assert.DoesNotContain(host.Runtime.MenuItems, m => m.Caption == "Project Distributions Inquiry");
                // The first call, with no contract loaded, warns NoLinesForDistributeInquiry; the
                // call after LastBarButton has contract 3's line but no project setup, and so
                // warns PTIsNotConfigured.
                AddInHost.Call(form, "projectDistributionsExtra_Click", form, EventArgs.Empty);
                Click(form, "LastBarButton");
                AddInHost.Call(form, "projectDistributionsExtra_Click", form, EventArgs.Empty);

                // Exactly these two warnings, in this order.
                Assert.Equal(new[] { Text("RCB.Warnings", "NoLinesForDistributeInquiry"), Text("RCB.Warnings", "PTIsNotConfigured") }, dialogs.Texts);

                host.Scalar("INSERT INTO [dbo].[ME50411] ([SETUPKEY]) VALUES (1)");
                AddInHost.Call(form, "projectDistributionsExtra_Click", form, EventArgs.Empty);
                // With setup, the host is asked for the inquiry distribution of contract 3, and
                // the form is disabled meanwhile.
                Assert.Contains(host.Log, l => l.Contains("ME_Open_Job_Cost_Distribution_Inquiry") && l.Contains("\"CTR000000000003\""));
                Assert.False(form.Enabled);
            }
        }

        [Fact]
        public void SecondGridLineHelpAndClose()
        {
            using (AddInHost host = new AddInHost())
            using (Dialogs dialogs = new Dialogs())
            {
                Seed(host);
                RCBContractEntryFormInquiry form = Open(host, "CTR000000000002");
                GridControl grid = (GridControl)AddInHost.Get(form, "lineGrid");
                NavigatorCustomButton showHide = grid.EmbeddedNavigator.Buttons.CustomButtons.Cast<NavigatorCustomButton>().First(b => "showhidedetail".Equals(b.Tag));
                DevExpress.XtraGrid.Columns.GridColumn unitCost = (DevExpress.XtraGrid.Columns.GridColumn)AddInHost.Get(form, "unitCostGridColumn");
                bool shown = unitCost.Visible;
                // The handler is called with the show/hide detail custom button, as the
                // navigator's AfterButtonClick would pass it; each call flips the unit cost
                // column.
                AddInHost.Call(form, "lineGrid_EmbeddedNavigator_AfterButtonClick", grid, new NavigatorButtonClickEventArgs(showHide));
                Assert.Equal(!shown, unitCost.Visible);
                AddInHost.Call(form, "lineGrid_EmbeddedNavigator_AfterButtonClick", grid, new NavigatorButtonClickEventArgs(showHide));
                Assert.Equal(shown, unitCost.Visible);

                // Help opens RCB.chm beside the host on the window's topic (Mono tells when it has no viewer).
                Click(form, "helpButton");
                // The help message names the help file and the window's topic text.
                Assert.Contains(dialogs.Texts, t => t.Contains("RCB.chm") && t.Contains(Text("RCB.Messages", "RCBEntryWindowHelp")));
                form.Close();
                // Closing disposes the form and raises the host's closed trigger, which the log
                // records.
                Assert.True(form.IsDisposed);
                Assert.Contains(host.Log, l => l.Contains("Trigger_EntryFormClosed"));
            }
        }
    }
}
