using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using LannoTro.ActivityTracking;
using RCB;
using RCB.DataAccess;
using UI.Tests.Inquiry;
using Xunit;

namespace UI.Tests.Entry
{
    /// <summary>
    /// The jobs of the Contract Entry form, run through its own handlers as the host stand-in joins
    /// them: the host opens window ME_Recurring_Invoice_Maintenance and the add-in shows the form.
    /// </summary>
    public class ContractEntryTests
    {
        private const string EntryForm = "ME_Recurring_Contract_Entry_DotNet";
        private const string EntryWindow = "ME_Recurring_Invoice_Maintenance";
        private const string FirstNumber = "CTR000000000001";

        private static RCBContractEntryForm Open(AddInHost host, bool withSetup, string controlNumber = null)
        {
            if (host.Runtime.MainForm == null)
            {
                // The host's main window: the forms' MDI parent, which runs the add-in's queued calls.
                host.Runtime.MainForm = new Form { IsMdiContainer = true };
                host.Runtime.MainForm.Show();
            }
            if (withSetup)
            {
                ThisApplication.RCBDataSession.Options.Save(ThisApplication.RCBDataSession.Options.New());
            }
            host.Open(EntryForm, EntryWindow, controlNumber);
            return host.Form<RCBContractEntryForm>();
        }

        private static RCBContract Contract(RCBContractEntryForm form)
        {
            return (RCBContract)AddInHost.Get(form, "_contract");
        }

        /// <summary>Types into one of the form's edits and leaves it, as the user does: the edit
        /// raises Validating (its binding takes the value, the form's handler checks it) and Validated.</summary>
        private static void Type(RCBContractEntryForm form, string edit, string text)
        {
            Control control = (Control)AddInHost.Get(form, edit);
            control.Text = text;
            AddInHost.Call(control, "OnValidating", new CancelEventArgs());
            AddInHost.Call(control, "OnValidated", EventArgs.Empty);
            Application.DoEvents();
        }

        private static System.Collections.Generic.IEnumerable<Control> Controls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control inner in Controls(child)) yield return inner;
            }
        }

        private static DevExpress.XtraEditors.NavigatorButtons Buttons(RCBContractEntryForm form)
        {
            return ((DevExpress.XtraGrid.GridControl)AddInHost.Get(form, "lineGrid")).EmbeddedNavigator.Buttons;
        }

        /// <summary>Clicks a button of the line grid's navigator.</summary>
        private static void Navigator(RCBContractEntryForm form, DevExpress.XtraEditors.NavigatorButton button)
        {
            var e = new DevExpress.XtraEditors.NavigatorButtonClickEventArgs(button);
            AddInHost.Call(form, "lineGrid_EmbeddedNavigator_ButtonClick", AddInHost.Get(form, "lineGrid"), e);
            Application.DoEvents();
        }

        /// <summary>Clicks a toolbar button: its ItemClick handler.</summary>
        private static void Click(RCBContractEntryForm form, string handler)
        {
            AddInHost.Call(form, handler, null, null);
            Application.DoEvents();
        }

        /// <summary>A new contract for a customer, saved through the Save button.</summary>
        private static string SaveNew(RCBContractEntryForm form, string customer)
        {
            Type(form, "customerIdTextbox", customer);
            Click(form, "saveButton_ItemClick");
            return Contract(form).ContractNumber;
        }

        private static long Count(AddInHost host, string table)
        {
            return Convert.ToInt64(host.Scalar("SELECT COUNT(*) FROM [dbo].[" + table + "]"));
        }

        /// <summary>A text of the add-in's own resources (RCB.Messages, RCB.Warnings).</summary>
        private static string Text(string resourceClass, string name)
        {
            return (string)AddInHost.Get(typeof(ThisApplication).Assembly.GetType("RCB." + resourceClass), name);
        }

        [Fact]
        public void OpenWithoutSetupReportsItAndCloses()
        {
            using (var host = new AddInHost())
            using (var dialogs = new Dialogs())
            {
                RCBContractEntryForm form = Open(host, false);
                Application.DoEvents();

                Assert.Contains(Text("Messages", "RCBSetupOptionsNotFound"), dialogs.Texts);
                Assert.True(form == null || form.IsDisposed || !form.Visible);
            }
        }

        [Fact]
        public void OpenGivesANewNumberedContractAndTheNumberingExtra()
        {
            using (var host = new AddInHost())
            using (var dialogs = new Dialogs())
            {
                RCBContractEntryForm form = Open(host, true);

                Assert.True(Contract(form).IsNew);
                Assert.Equal(FirstNumber, Contract(form).ContractNumber);
                Assert.Empty(dialogs.Texts);

                GPHost.HostMenuItem numbering = host.Runtime.MenuItems.Single(m => m.Caption == "Contract Numbering");
                host.Runtime.ClickMenuItem(numbering);
                Assert.True(host.Runtime.IsFormOpen(504, "Subscription_Billing_Setup"));
            }
        }

        [Fact]
        public void SaveWritesTheContractAndReleasesItsLock()
        {
            using (var host = new AddInHost())
            using (var dialogs = new Dialogs())
            {
                RCBContractEntryForm form = Open(host, true);

                string number = SaveNew(form, "BLUEHARBOR");

                Assert.Empty(dialogs.Texts);
                Assert.Equal("BLUEHARBOR", Convert.ToString(host.Scalar("SELECT CUSTNMBR FROM [dbo].[ME50405] WHERE ME_Contract_Number = '" + FirstNumber + "'")).Trim());
                Assert.False(Contract(form).IsNew);
                Assert.Equal(0L, Convert.ToInt64(host.Scalar("SELECT COUNT(*) FROM [dbo].[EBSACTIVITY] WHERE USERID <> ''")));
            }
        }

        [Fact]
        public void SaveWithErrorsReportsThemAndSavesNothing()
        {
            using (var host = new AddInHost())
            using (var dialogs = new Dialogs())
            {
                RCBContractEntryForm form = Open(host, true);

                Click(form, "saveButton_ItemClick");

                // The errors go to the host as a script's error statement (no customer: its error text).
                Assert.Contains(host.Log, l => l.Contains("error errMsg"));
                Assert.Equal(0L, Count(host, "ME50405"));
                Assert.True(Contract(form).IsNew);
            }
        }

        [Fact]
        public void NewAsksAboutUnsavedChangesAndNumbersTheNextContract()
        {
            using (var host = new AddInHost())
            using (var dialogs = new Dialogs())
            {
                RCBContractEntryForm form = Open(host, true);
                Type(form, "customerIdTextbox", "BLUEHARBOR");

                // The prompt is closed without an answer: the edited contract stays.
                Click(form, "NewBarButtonItem_ItemClick");
                Assert.Contains(Text("Messages", "SaveChangesContractYesNoCancel"), dialogs.Texts);
                Assert.Equal("BLUEHARBOR", Contract(form).CustomerNumber);

                Click(form, "saveButton_ItemClick");
                Click(form, "NewBarButtonItem_ItemClick");
                Assert.True(Contract(form).IsNew);
                Assert.Equal("CTR000000000002", Contract(form).ContractNumber);
            }
        }

        [Fact]
        public void AContractOpensByTypedNumberByLookupAndFromTheHost()
        {
            using (var host = new AddInHost())
            using (var dialogs = new Dialogs())
            {
                RCBContractEntryForm form = Open(host, true);
                string number = SaveNew(form, "LAKESIDE");

                Click(form, "clearButton_ItemClick");
                Type(form, "contractNumberTextBox", number);
                Assert.False(Contract(form).IsNew);
                Assert.Equal("LAKESIDE", Contract(form).CustomerNumber);

                Click(form, "clearButton_ItemClick");
                Jalvanix.DexToNET.DexWindowField selection = ThisApplication.RCBDictionary.Forms[EntryForm].Windows[EntryWindow].Fields["(L) Temp Control Number"];
                selection.Value = number;
                AddInHost.Call(form, "contractSelected", selection);
                Assert.Equal(number, Contract(form).ContractNumber);
                Assert.False(Contract(form).IsNew);

                Click(form, "clearButton_ItemClick");
                Assert.Same(form, Open(host, false, number));
                Assert.Equal(number, Contract(form).ContractNumber);
                Assert.False(Contract(form).IsNew);
            }
        }

        [Fact(Skip = "DexMessageBox's ask dialog fails under Mono (see /tmp/coord/ui-needs-dextonet.md)")]
        public void ClearAsksFirstAndGivesABlankContract()
        {
            using (var host = new AddInHost())
            using (var dialogs = new Dialogs())
            {
                RCBContractEntryForm form = Open(host, true);
                Type(form, "customerIdTextbox", "BLUEHARBOR");

                Click(form, "clearButton_ItemClick");

                Assert.Contains(Text("Messages", "ClearConfirmation"), dialogs.Texts);
                Assert.True(Contract(form).IsNew);
                Assert.Equal("", Contract(form).CustomerNumber ?? "");
                Assert.Equal(0L, Count(host, "ME50405"));
            }
        }

        [Fact(Skip = "DexMessageBox's ask dialog fails under Mono (see /tmp/coord/ui-needs-dextonet.md)")]
        public void DeleteAsksFirstAndRemovesTheContract()
        {
            using (var host = new AddInHost())
            using (var dialogs = new Dialogs())
            {
                RCBContractEntryForm form = Open(host, true);
                SaveNew(form, "BLUEHARBOR");
                Assert.Equal(1L, Count(host, "ME50405"));

                dialogs.Answer = 2;   // Cancel keeps it
                Click(form, "deleteButton_ItemClick");
                Assert.Equal(1L, Count(host, "ME50405"));

                dialogs.Answer = 1;   // Delete
                Click(form, "deleteButton_ItemClick");
                Assert.Equal(2, dialogs.Texts.Count(t => t == Text("Messages", "DeleteConfirmation")));
                Assert.Equal(0L, Count(host, "ME50405"));
                Assert.Equal(0L, Count(host, "ME50406"));
            }
        }

        [Fact]
        public void BrowsingFollowsTheSortByChoice()
        {
            using (var host = new AddInHost())
            using (var dialogs = new Dialogs())
            {
                RCBContractEntryForm form = Open(host, true);
                SaveNew(form, "LAKESIDE");          // CTR...1, Lakeside Dental Clinic
                Click(form, "NewBarButtonItem_ItemClick");
                SaveNew(form, "BLUEHARBOR");        // CTR...2, Blue Harbor Cafe
                var sortBy = (DevExpress.XtraBars.BarEditItem)AddInHost.Get(form, "contractSortByBarEditItem");

                Click(form, "firstBarButton_ItemClick");
                Assert.Equal(FirstNumber, Contract(form).ContractNumber);
                Click(form, "nextBarButton_ItemClick");
                Assert.Equal("CTR000000000002", Contract(form).ContractNumber);

                sortBy.EditValue = ContractSortBy.CustomerName;
                Click(form, "firstBarButton_ItemClick");
                Assert.Equal("BLUEHARBOR", Contract(form).CustomerNumber);
                Click(form, "lastBarButton_ItemClick");
                Assert.Equal("LAKESIDE", Contract(form).CustomerNumber);
                Click(form, "previousBarButton_ItemClick");
                Assert.Equal("BLUEHARBOR", Contract(form).CustomerNumber);
                Assert.Empty(dialogs.Texts);
            }
        }

        [Fact]
        public void SkipCycleIsRefusedWithoutAContractNumber()
        {
            using (var host = new AddInHost())
            using (var dialogs = new Dialogs())
            {
                RCBContractEntryForm form = Open(host, true);
                Click(form, "clearButton_ItemClick");

                Click(form, "skipCycleButton_ItemClick");

                Assert.Contains(Text("Messages", "NoCurrentContractToSkipCycle"), dialogs.Texts);
            }
        }

        [Fact]
        public void SkipCycleOfALineIsRefusedWhenNoLineIsSelected()
        {
            using (var host = new AddInHost())
            using (var dialogs = new Dialogs())
            {
                RCBContractEntryForm form = Open(host, true);
                SaveNew(form, "BLUEHARBOR");

                Navigator(form, Buttons(form).CustomButtons.Cast<DevExpress.XtraEditors.NavigatorCustomButton>().Single(b => (string)b.Tag == "skipcycle"));

                Assert.Contains(Text("Messages", "NoSelectedLineToSkipcycle"), dialogs.Texts);
            }
        }

        [Fact]
        public void ALineIsAddedInTheNewItemRowAndRemoved()
        {
            using (var host = new AddInHost())
            using (var dialogs = new Dialogs())
            {
                RCBContractEntryForm form = Open(host, true);
                Type(form, "customerIdTextbox", "BLUEHARBOR");

                ((TabControl)AddInHost.Get(form, "contractTabControl")).SelectedIndex = 1;
                Application.DoEvents();
                // The user types the item into the grid's new-item row.
                DataGridView grid = Controls((Control)AddInHost.Get(form, "lineGrid")).OfType<DataGridView>().First();
                DataGridViewColumn itemColumn = grid.Columns.Cast<DataGridViewColumn>().First(c => c.DataPropertyName == "ItemNumber");
                grid.Focus();
                grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells[itemColumn.Index];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "SUPPORT-STD";
                grid.NotifyCurrentCellDirty(true);
                grid.EndEdit();
                grid.CurrentCell = grid.Rows[0].Cells[itemColumn.Index];   // leaving the row commits it
                Application.DoEvents();
                Assert.Equal(1, Contract(form).Lines.Count);
                Assert.Equal("SUPPORT-STD", Contract(form).Lines[0].ItemNumber);

                var view = (DevExpress.XtraGrid.Views.Base.ColumnView)AddInHost.Get(form, "contractLineGridView");
                view.FocusedRowHandle = 0;
                Navigator(form, Buttons(form).Remove);
                view.DeleteSelectedRows();   // the grid's own removal once the handler let it through
                Assert.Equal(0, Contract(form).Lines.Count);
                Assert.Empty(dialogs.Texts);
            }
        }

        [Fact]
        public void AContractClaimedByAnotherUserIsRefusedNamingThatUser()
        {
            using (var host = new AddInHost())
            using (var dialogs = new Dialogs())
            {
                RCBContractEntryForm form = Open(host, true);
                string number = SaveNew(form, "BLUEHARBOR");
                Click(form, "clearButton_ItemClick");
                var other = new Activity(ThisApplication.GPSession.CurrentCompany.CreateConnection(), "504" + number, "OTHERUSER");
                other.Lock();

                form = Open(host, false, number);
                Type(form, "customerPoNumberTextBox", "PO-1");

                Assert.Contains(dialogs.Texts, t => t.StartsWith(Text("Warnings", "CouldNotCreateActivityLock")) && t.Contains("OTHERUSER"));
            }
        }
    }
}
