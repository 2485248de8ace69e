/*
 * Xunit tests that drive the contract entry form through its private handlers, fields and edits by
 * reflection via AddInHost.Get and Call, with a fresh host and dialog recorder per test. Open
 * gives the host an MDI main form, optionally saves default setup options, then has the host open
 * the entry window and returns the form the add-in showed. Helpers act as the user: Type sets an
 * edit's text and raises its validation events, Click calls a toolbar handler, AddLine types into
 * the grid's new row, and Navigator clicks a grid navigator button. Each helper ends with
 * Application.DoEvents, so queued work has run before the asserts. Results are read from the
 * form's private contract, the database via Scalar, the host log and the recorded dialog texts.
 */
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
        /// <summary>
        /// This is the number a first new contract gets in a fresh database; the next one is
        /// expected to be CTR000000000002.
        /// </summary>
        private const string FirstNumber = "CTR000000000001";

        private static RCBContractEntryForm Open(AddInHost host, bool withSetup, string controlNumber = null)
        {
            // The main form is created once per host runtime, so a second Open on the same host
            // reuses it.
            if (host.Runtime.MainForm == null)
            {
                // The host's main window: the forms' MDI parent, which runs the add-in's queued calls.
                host.Runtime.MainForm = new Form { IsMdiContainer = true };
                // Showing the form creates its window handle, which calls queued to it through the
                // message loop require.
                host.Runtime.MainForm.Show();
            }
            if (withSetup)
            {
                // Saves a new default options record as the form's setup; without it the form
                // reports that setup is missing, as OpenWithoutSetupReportsItAndCloses expects.
                ThisApplication.RCBDataSession.Options.Save(ThisApplication.RCBDataSession.Options.New());
            }
            // When controlNumber is given, the host asks the form to show that contract; null
            // opens a blank new one.
            host.Open(EntryForm, EntryWindow, controlNumber);
            // Returns the form the add-in showed for this host; it is null if none was shown,
            // which the no-setup test allows.
            return host.Form<RCBContractEntryForm>();
        }

        private static RCBContract Contract(RCBContractEntryForm form)
        {
            // Reads the form's private _contract field, the contract the form edits, saves and
            // browses.
            return (RCBContract)AddInHost.Get(form, "_contract");
        }

        /// <summary>Types into one of the form's edits and leaves it, as the user does: the edit
        /// raises Validating (its binding takes the value, the form's handler checks it) and Validated.</summary>
        private static void Type(RCBContractEntryForm form, string edit, string text)
        {
            Control control = (Control)AddInHost.Get(form, edit);
            control.Text = text;
            if (control is DevExpress.XtraEditors.BaseEdit) ((DevExpress.XtraEditors.BaseEdit)control).IsModified = true;   // as typing marks it
            // Validating comes before Validated, as when focus leaves a control; the form's checks
            // and the binding update run in Validating.
            AddInHost.Call(control, "OnValidating", new CancelEventArgs());
            AddInHost.Call(control, "OnValidated", EventArgs.Empty);
            // Pumps messages, so any work the handlers queued has run before the caller asserts.
            Application.DoEvents();
        }

        private static System.Collections.Generic.IEnumerable<Control> Controls(Control parent)
        {
            // Walks every descendant depth-first, each parent before its children; AddLine uses it
            // to find the DataGridView inside lineGrid.
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control inner in Controls(child)) yield return inner;
            }
        }

        /// <summary>The user types an item into the line grid's new-item row and leaves the row.</summary>
        private static void AddLine(RCBContractEntryForm form, string item)
        {
            ((TabControl)AddInHost.Get(form, "contractTabControl")).SelectedIndex = 1;
            // The lines sit on the tab at index 1; pumping messages lets the tab switch finish
            // before the grid is edited.
            Application.DoEvents();
            // The first DataGridView among lineGrid's descendants is the grid the user types into.
            DataGridView grid = Controls((Control)AddInHost.Get(form, "lineGrid")).OfType<DataGridView>().First();
            // The item column is found by its bound property, ItemNumber, not by its position.
            DataGridViewColumn itemColumn = grid.Columns.Cast<DataGridViewColumn>().First(c => c.DataPropertyName == "ItemNumber");
            grid.Focus();
            // The new-item row's item cell becomes current, and BeginEdit(true) opens its editor
            // with the text selected.
            grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells[itemColumn.Index];
            grid.BeginEdit(true);
            grid.EditingControl.Controls.OfType<TextBox>().Single().Text = item;   // typed into the editor's box
            grid.Focus();   // a click on another cell: the grid takes the focus, then that cell is current
            // Moving to row 0 ends the edit and leaves the new row; in a fresh contract the
            // committed line is that row 0.
            grid.CurrentCell = grid.Rows[0].Cells[itemColumn.Index];
            Application.DoEvents();
        }

        private static DevExpress.XtraEditors.NavigatorButtons Buttons(RCBContractEntryForm form)
        {
            // These are the buttons of lineGrid's embedded navigator; the tests find the custom
            // ones by their Tag.
            return ((DevExpress.XtraGrid.GridControl)AddInHost.Get(form, "lineGrid")).EmbeddedNavigator.Buttons;
        }

        /// <summary>Clicks a button of the line grid's navigator.</summary>
        private static void Navigator(RCBContractEntryForm form, DevExpress.XtraEditors.NavigatorButton button)
        {
            var e = new DevExpress.XtraEditors.NavigatorButtonClickEventArgs(button);
            // The navigator's handler is called directly, with lineGrid as the sender and the
            // chosen button in the event args, just as a click delivers them.
            AddInHost.Call(form, "lineGrid_EmbeddedNavigator_ButtonClick", AddInHost.Get(form, "lineGrid"), e);
            Application.DoEvents();
        }

        /// <summary>Clicks a toolbar button: its ItemClick handler.</summary>
        private static void Click(RCBContractEntryForm form, string handler)
        {
            // The named handler is called with a null sender and null event args, then messages
            // are pumped.
            AddInHost.Call(form, handler, null, null);
            Application.DoEvents();
        }

        /// <summary>A new contract for a customer, saved through the Save button.</summary>
        private static string SaveNew(RCBContractEntryForm form, string customer)
        {
            // The customer is the only change before Save; the new number is read back from the
            // form's contract.
            Type(form, "customerIdTextbox", customer);
            Click(form, "saveButton_ItemClick");
            return Contract(form).ContractNumber;
        }

        private static long Count(AddInHost host, string table)
        {
            // Counts the rows of one dbo table through the host's Scalar; the result is converted
            // to long for comparison.
            return Convert.ToInt64(host.Scalar("SELECT COUNT(*) FROM [dbo].[" + table + "]"));
        }

        /// <summary>A text of the add-in's own resources (RCB.Messages, RCB.Warnings).</summary>
        private static string Text(string resourceClass, string name)
        {
            // Reads the static member named name from the add-in's type RCB.Messages or
            // RCB.Warnings, so asserts match whatever text the resources hold.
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

                // Without saved setup the form must show the setup-not-found message.
                Assert.Contains(Text("Messages", "RCBSetupOptionsNotFound"), dialogs.Texts);
                // Any of these passes: the form was never shown, was disposed, or was hidden.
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

                // A fresh form holds a new contract already numbered FirstNumber and shows no
                // dialog.
                Assert.True(Contract(form).IsNew);
                Assert.Equal(FirstNumber, Contract(form).ContractNumber);
                Assert.Empty(dialogs.Texts);

                // The form adds a Contract Numbering item to the host's menu; clicking it must
                // open the host's Subscription_Billing_Setup form.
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
                // The header row in ME50405 is found by FirstNumber; Trim drops any trailing
                // spaces in the stored customer number.
                Assert.Equal("BLUEHARBOR", Convert.ToString(host.Scalar("SELECT CUSTNMBR FROM [dbo].[ME50405] WHERE ME_Contract_Number = @ContractNumber", FirstNumber)).Trim());
                Assert.False(Contract(form).IsNew);
                // No activity row with a user id may remain after the save, which is how the test
                // checks that the edit lock was released.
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

                // A blank contract has no customer, so Save fails validation.
                Click(form, "saveButton_ItemClick");

                // The errors go to the host as a script's error statement, which shows them (no customer: its error text).
                string shown = Assert.Single(dialogs.Texts);
                // The shown text must contain the first error the contract itself reports, so the
                // test follows whatever the validation text is.
                Assert.Contains(Contract(form).GetExceptions(5).Cast<string>().First(), shown);
                // The error text shown starts with a degree mark and two spaces.
                Assert.StartsWith("°  ", shown);
                // Nothing reaches the header table, and the contract stays new.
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
                // The save prompt is shown, and leaving it without an answer keeps the typed
                // customer.
                Assert.Contains(Text("Messages", "SaveChangesContractYesNoCancel"), dialogs.Texts);
                Assert.Equal("BLUEHARBOR", Contract(form).CustomerNumber);

                Click(form, "saveButton_ItemClick");
                // After the save, New needs no prompt: it gives a fresh contract with the next
                // number, FirstNumber plus one, so CTR000000000002.
                Click(form, "NewBarButtonItem_ItemClick");
                Assert.True(Contract(form).IsNew);
                Assert.Equal("CTR000000000002", Contract(form).ContractNumber);
                Assert.Equal("CTR000000000002", ((Control)AddInHost.Get(form, "contractNumberTextBox")).Text);   // the form shows it
                // The customer box is emptied for the new contract.
                Assert.Equal("", ((Control)AddInHost.Get(form, "customerIdTextbox")).Text);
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
                // After Clear, typing a saved number into the number box loads that contract
                // rather than starting a new one.
                Type(form, "contractNumberTextBox", number);
                Assert.False(Contract(form).IsNew);
                Assert.Equal("LAKESIDE", Contract(form).CustomerNumber);

                Click(form, "clearButton_ItemClick");
                // The number's lookup button opens the host's lookup; the user picks the contract there.
                var numberBox = (DevExpress.XtraEditors.ButtonEdit)AddInHost.Get(form, "contractNumberTextBox");
                // The lookup button is the editor button whose Tag is lookup; its click handler
                // opens the host's contract lookup.
                var lookupButton = numberBox.Properties.Buttons.Cast<DevExpress.XtraEditors.Controls.EditorButton>().Single(b => (string)b.Tag == "lookup");
                AddInHost.Call(form, "contractNumberTextBox_ButtonClick", numberBox, new DevExpress.XtraEditors.Controls.ButtonPressedEventArgs(lookupButton));
                // The pick happens on the host side: the scroll line's number is set and the
                // Select button's script runs, which hands the number back to the form.
                host.Runtime.SetFieldValue(504, "ME_Contract_Number_Lookup", "Contract_Number_Lookup_Scroll", "ME_Contract_Number", number);
                host.Runtime.RunFieldChange(504, "ME_Contract_Number_Lookup", "ME_Contract_Number_Lookup", "Select Button");
                Application.DoEvents();
                Assert.Equal(number, Contract(form).ContractNumber);
                Assert.False(Contract(form).IsNew);

                Click(form, "clearButton_ItemClick");
                // Opening from the host with a number must reuse the form already open rather than
                // create a second one.
                Assert.Same(form, Open(host, false, number));
                Assert.Equal(number, Contract(form).ContractNumber);
                Assert.False(Contract(form).IsNew);
            }
        }

        [Fact]
        public void ClearAsksFirstAndGivesABlankContract()
        {
            using (var host = new AddInHost())
            using (var dialogs = new Dialogs())
            {
                RCBContractEntryForm form = Open(host, true);
                Type(form, "customerIdTextbox", "BLUEHARBOR");

                Click(form, "clearButton_ItemClick");   // the ask's first button: Clear

                // The clear confirmation is part of the shown text, so the match uses Contains
                // rather than equality.
                Assert.Contains(dialogs.Texts, t => t.Contains(Text("Messages", "ClearConfirmation")));
                Assert.True(Contract(form).IsNew);
                // The null-coalescing lets either a null or an empty customer number pass.
                Assert.Equal("", Contract(form).CustomerNumber ?? "");
                // Clearing saved nothing, so the header table stays empty.
                Assert.Equal(0L, Count(host, "ME50405"));
            }
        }

        [Fact]
        public void DeleteAsksFirstAndRemovesTheContract()
        {
            using (var host = new AddInHost())
            using (var dialogs = new Dialogs())
            {
                RCBContractEntryForm form = Open(host, true);
                SaveNew(form, "BLUEHARBOR");
                Assert.Equal(1L, Count(host, "ME50405"));

                dialogs.Answer = 2;   // Cancel
                Click(form, "deleteButton_ItemClick");
                // Cancel leaves the contract's row in place.
                Assert.Equal(1L, Count(host, "ME50405"));

                dialogs.Answer = 1;   // Delete
                Click(form, "deleteButton_ItemClick");
                Assert.Contains(dialogs.Texts, t => t.Contains(Text("Messages", "DeleteConfirmation")));
                // After confirming, the header row is gone, and the line table ME50406 holds no
                // rows either.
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

                // In the default order by contract number, First gives FirstNumber and Next gives
                // CTR000000000002.
                Click(form, "firstBarButton_ItemClick");
                Assert.Equal(FirstNumber, Contract(form).ContractNumber);
                Click(form, "nextBarButton_ItemClick");
                Assert.Equal("CTR000000000002", Contract(form).ContractNumber);

                // The user picks the order in the status bar's box (the form lists the orders at Load).
                ToolStripComboBox sortBy = ShownItems(form).OfType<ToolStripComboBox>().Single();
                Assert.Equal(ContractSortBy.ContractNumber, sortBy.SelectedItem);
                // By customer name, Blue Harbor Cafe sorts before Lakeside Dental Clinic, the
                // reverse of number order. First then gives BLUEHARBOR, Last gives LAKESIDE and
                // Previous goes back to BLUEHARBOR.
                sortBy.SelectedItem = ContractSortBy.CustomerName;
                Click(form, "firstBarButton_ItemClick");
                Assert.Equal("BLUEHARBOR", Contract(form).CustomerNumber);
                Click(form, "lastBarButton_ItemClick");
                Assert.Equal("LAKESIDE", Contract(form).CustomerNumber);
                Click(form, "previousBarButton_ItemClick");
                Assert.Equal("BLUEHARBOR", Contract(form).CustomerNumber);
                Assert.Empty(dialogs.Texts);
            }
        }

        /// <summary>The items the form's bars show (tool strips anywhere on the form).</summary>
        private static System.Collections.Generic.IEnumerable<ToolStripItem> ShownItems(Control control)
        {
            ToolStrip strip = control as ToolStrip;
            // Takes the items of this control if it is a ToolStrip, then recurses into every
            // child, so strips nested at any depth are found.
            return (strip == null ? Enumerable.Empty<ToolStripItem>() : strip.Items.Cast<ToolStripItem>())
                .Concat(control.Controls.Cast<Control>().SelectMany(ShownItems));
        }

        [Fact]
        public void SkipCycleIsRefusedWithoutAContractNumber()
        {
            using (var host = new AddInHost())
            using (var dialogs = new Dialogs())
            {
                RCBContractEntryForm form = Open(host, true);
                Click(form, "clearButton_ItemClick");

                // After Clear there is no current contract, so Skip Cycle must refuse with its
                // message instead of asking.
                Click(form, "skipCycleButton_ItemClick");

                Assert.Contains(Text("Messages", "NoCurrentContractToSkipCycle"), dialogs.Texts);
            }
        }

        [Fact]
        public void SkipCycleOfASavedContractAsksFirst()
        {
            using (var host = new AddInHost())
            using (var dialogs = new Dialogs())
            {
                RCBContractEntryForm form = Open(host, true);
                SaveNew(form, "BLUEHARBOR");

                dialogs.Answer = 2;   // Cancel
                // Cancel at the prompt: exactly one dialog shows, and it is not the out-of-sync
                // refusal.
                Click(form, "skipCycleButton_ItemClick");

                Assert.Single(dialogs.Texts);
                Assert.DoesNotContain(Text("Messages", "NotInSyncCanNotSkip"), dialogs.Texts);
            }
        }

        [Fact]
        public void SkipCycleOfASavedContractAsksWithTheProductsMessageAndMovesEveryLineOneCycle()
        {
            using (var host = new AddInHost())
            using (var dialogs = new Dialogs())
            {
                RCBContractEntryForm form = Open(host, true);
                Type(form, "customerIdTextbox", "BLUEHARBOR");
                AddLine(form, "SUPPORT-STD");
                RCBContractLine line = Contract(form).Lines[0];   // the host's item defaults and accounts are not rebuilt
                // The unit, the monthly frequency, both billing dates and the three accounts are
                // set by hand, so the line passes validation and saves.
                line.UnitOfMeasureId = "Month";
                line.LineBillingFrequency = BillingFrequency.Monthly;
                line.BillingStartDate = line.NextBilledDate = new DateTime(2027, 1, 1);
                line.SalesAccount = "000-4100-00";
                line.MarkdownAccount = "000-4150-00";
                line.CostOfSalesAccount = "000-5100-00";
                Click(form, "saveButton_ItemClick");
                // One row in ME50406 confirms the line was saved with the contract.
                Assert.Equal(1L, Count(host, "ME50406"));

                dialogs.Answer = 1;   // Skip
                Click(form, "skipCycleButton_ItemClick");

                // The expected prompt is the host product's message with this id; it must not be
                // empty, or the comparison below would prove nothing.
                string ask = ThisApplication.HostApplication.Products[RCBConstants.DexRCBProductId].Messages[(short)22510].ToString();
                Assert.NotEmpty(ask);
                Assert.Equal(new[] { ask }, dialogs.Texts);
                // With a monthly frequency the line's next billed date moves one month forward,
                // and the contract's next billed date follows its line.
                Assert.Equal(new DateTime(2027, 2, 1), Contract(form).Lines[0].NextBilledDate);
                Assert.Equal(new DateTime(2027, 2, 1), Contract(form).NextBilledDate);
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

                // The skip-cycle button is the navigator button whose Tag is skipcycle; the saved
                // contract has no line selected, so the skip is refused.
                Navigator(form, Buttons(form).CustomButtons.Cast<DevExpress.XtraEditors.NavigatorCustomButton>().Single(b => (string)b.Tag == "skipcycle"));

                Assert.Contains(Text("Messages", "NoSelectedLineToSkipcycle"), dialogs.Texts);
            }
        }

        [Fact]
        public void SkipCycleOfALineIsRefusedWhileTheContractHasErrors()
        {
            using (var host = new AddInHost())
            using (var dialogs = new Dialogs())
            {
                RCBContractEntryForm form = Open(host, true);
                Type(form, "customerIdTextbox", "BLUEHARBOR");
                AddLine(form, "SUPPORT-STD");   // no billing dates, frequency or unit yet
                Assert.Equal(1, Contract(form).Lines.Count);

                Navigator(form, Buttons(form).CustomButtons.Cast<DevExpress.XtraEditors.NavigatorCustomButton>().Single(b => (string)b.Tag == "skipcycle"));

                // The line's missing fields leave the contract with validation errors, so the
                // refusal comes from the Warnings resource rather than Messages.
                Assert.Contains(Text("Warnings", "ValidationErrors"), dialogs.Texts);
            }
        }

        [Fact]
        public void DocumentHistoryOpensTheHostWindowWithTheSavedContract()
        {
            using (var host = new AddInHost())
            using (var dialogs = new Dialogs())
            {
                RCBContractEntryForm form = Open(host, true);
                Click(form, "invoiceHistoryButton_ItemClick");
                Assert.False(host.Runtime.IsFormOpen(504, "ME_Contract_Invoices"));   // a new contract has no history

                string number = SaveNew(form, "BLUEHARBOR");
                Click(form, "invoiceHistoryButton_ItemClick");

                Assert.True(host.Runtime.IsFormOpen(504, "ME_Contract_Invoices"));
                // The host window's contract number field must hold the number the form handed
                // over.
                Assert.Equal(number, host.Runtime.GetFieldValue(504, "ME_Contract_Invoices", "ME_Contract_Invoices", "ME_Contract_Number"));
            }
        }

        [Fact]
        public void PrintAsksToSaveANewContractAndRunsTheAgreementForASavedOne()
        {
            using (var host = new AddInHost())
            using (var dialogs = new Dialogs())
            {
                RCBContractEntryForm form = Open(host, true);
                Type(form, "customerIdTextbox", "BLUEHARBOR");

                Click(form, "printButton_ItemClick");   // the prompt is closed: Cancel
                Assert.Contains(Text("Messages", "SaveChangesYesNoCancel"), dialogs.Texts);
                // Host log lines that start with report mark a report run, and none may appear
                // before the contract is saved.
                Assert.DoesNotContain(host.Log, l => l.StartsWith("report"));

                Click(form, "saveButton_ItemClick");
                Click(form, "printButton_ItemClick");
                // Once the contract is saved, Print runs the agreement report, and the log line
                // names this contract's number.
                Assert.Contains(host.Log, l => l.StartsWith("report") && l.Contains("Subscription Billing Contract Agreement") && l.Contains(FirstNumber));

                Click(form, "otherReportBarItem_ItemClick");
                // The other-reports button opens the host's batch invoice report window.
                Assert.True(host.Runtime.IsFormOpen(504, "ME_Batch_Invoice_Maintenance_Reports"));
            }
        }

        [Fact]
        public void CopySavesAndHandsTheContractToTheCopyWindow()
        {
            using (var host = new AddInHost())
            using (var dialogs = new Dialogs())
            {
                RCBContractEntryForm form = Open(host, true);
                Type(form, "customerIdTextbox", "BLUEHARBOR");

                Click(form, "copyButton_ItemClick");

                // Copy first saves the unsaved contract, which gives one header row, and then
                // opens the host's copy window, as the host log shows.
                Assert.Equal(1L, Count(host, "ME50405"));
                Assert.Contains(host.Log, l => l.Contains("Open of form ME_Copy_Contract"));

                // The copy window's Copy button hands back to the form, which reloads the contract.
                host.Runtime.RunFieldChange(504, "ME_Copy_Contract", "ME_Copy_Contract", "Copy Button");
                Application.DoEvents();
                // The reloaded contract is the saved one, not a new one, and it keeps its
                // customer.
                Assert.False(Contract(form).IsNew);
                Assert.Equal("BLUEHARBOR", Contract(form).CustomerNumber);
                Assert.Empty(dialogs.Texts);
            }
        }

        [Fact]
        public void TheDetailButtonShowsAndHidesTheSecondGridLine()
        {
            using (var host = new AddInHost())
            using (var dialogs = new Dialogs())
            {
                RCBContractEntryForm form = Open(host, true);
                var button = Buttons(form).CustomButtons.Cast<DevExpress.XtraEditors.NavigatorCustomButton>().Single(b => (string)b.Tag == "showhidedetail");

                Assert.Equal(Text("Messages", "HideDetailButtonHint"), button.Hint);   // two lines at first
                // Each click toggles the hint: after one click it offers to show the detail line,
                // and a second click brings back the first hint.
                Navigator(form, button);
                Assert.Equal(Text("Messages", "ShowDetailButtonHint"), button.Hint);
                Navigator(form, button);
                Assert.Equal(Text("Messages", "HideDetailButtonHint"), button.Hint);
            }
        }

        [Fact]
        public void ClosingWithUnsavedChangesAsksFirst()
        {
            using (var host = new AddInHost())
            using (var dialogs = new Dialogs())
            {
                RCBContractEntryForm form = Open(host, true);
                Type(form, "customerIdTextbox", "BLUEHARBOR");

                form.Close();   // the prompt is closed: Cancel keeps the form
                Application.DoEvents();

                Assert.Contains(Text("Messages", "SaveChangesContractYesNoCancel"), dialogs.Texts);
                // A canceled close leaves the form open and not disposed.
                Assert.False(form.IsDisposed);
            }
        }
    }
}
