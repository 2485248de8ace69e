/*
 * Drives the contract entry form's line grid the way a user would and checks the results. Each
 * test opens the form through an AddInHost. It types into grid cells and presses lookup, expansion
 * and navigator buttons. It answers the host windows the form opens by setting their fields and
 * running their field changes on host.Runtime. It then asserts on the contract's lines, the form's
 * Enabled state, host.Log or the message texts collected by Dialogs. The helpers build on each
 * other: Open prepares the form, Edit and TypeCell place and commit cell edits, Press and Select
 * make a lookup round trip, and OneLine gives the common one-line start. Private fields and
 * handlers are reached by name through AddInHost.Get and AddInHost.Call, so renaming one breaks
 * these tests only at run time.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using RCB;
using RCB.DataAccess;
using UI.Tests.Inquiry;
using Xunit;

namespace UI.Tests.Lines
{
    /// <summary>
    /// Contract Entry's lines, deferrals and distribution accounts, run through the form's own grid,
    /// editors and handlers; the host windows the form hands over to answer through the stand-in runtime.
    /// </summary>
    public class EntryLinesTests
    {
        /// <summary>
        /// Opens the form ready for line entry: options saved, Line Items tab selected and the
        /// customer id entered and validated.
        /// </summary>
        private static RCBContractEntryForm Open(AddInHost host)
        {
            // Saves a newly created options record before the form opens, so the form reads that
            // record and not options left by another test.
            ThisApplication.RCBDataSession.Options.Save(ThisApplication.RCBDataSession.Options.New());
            host.Open("ME_Recurring_Contract_Entry_DotNet", "ME_Recurring_Invoice_Maintenance", null);
            RCBContractEntryForm form = host.Form<RCBContractEntryForm>();
            // The user works on the Line Items tab.
            Control lines = (Control)AddInHost.Get(form, "lineGrid");
            while (!(lines is TabPage)) lines = lines.Parent;
            ((TabControl)lines.Parent).SelectedTab = (TabPage)lines;
            // The customer id is entered last, after the tab is selected, so every test starts on
            // the lines tab with the customer already taken.
            Control customer = (Control)AddInHost.Get(form, "customerIdTextbox");
            customer.Text = "BLUEHARBOR";
            // Setting Text alone raises no validation; OnValidating and then OnValidated are
            // called in the order a focus change raises them, so the form's handlers see the new
            // id.
            AddInHost.Call(customer, "OnValidating", new CancelEventArgs());
            AddInHost.Call(customer, "OnValidated", EventArgs.Empty);
            return form;
        }

        private static RCBContract Contract(RCBContractEntryForm form)
        {
            // Tests read this field again after each action and assert on its Lines and field
            // exceptions.
            return (RCBContract)AddInHost.Get(form, "_contract");
        }

        private static DataGridView Grid(RCBContractEntryForm form)
        {
            // The object in contractLineGridView has a Grid member that is a Windows Forms
            // DataGridView; cell helpers work on that grid, while Focus uses the same object as a
            // DevExpress GridView.
            return (DataGridView)AddInHost.Get(AddInHost.Get(form, "contractLineGridView"), "Grid");
        }

        /// <summary>Puts the grid's current cell on a row (the new-item row when row is -1) and column,
        /// as a click does, and opens the cell's editor.</summary>
        private static TextEdit Edit(RCBContractEntryForm form, int row, string property)
        {
            DataGridView grid = Grid(form);
            // The column is found by its bound property name, not its position; First throws when
            // no column is bound to property.
            int column = grid.Columns.Cast<DataGridViewColumn>().First(c => c.DataPropertyName == property).Index;
            grid.Focus();
            // Row -1 maps to the last row, which is the new-item row: with two lines Rows.Count is
            // 3, so index 2 is chosen.
            grid.CurrentCell = grid.Rows[row < 0 ? grid.Rows.Count - 1 : row].Cells[column];
            // Setting CurrentCell can commit a pending edit that moves the current cell; when the
            // column no longer matches, the cell is set again on the given row.
            if (grid.CurrentCell.ColumnIndex != column) grid.CurrentCell = grid.Rows[row].Cells[column];   // the committed edit moved it
            // BeginEdit(true) opens the editor with its text selected; the result is null when the
            // column's editor is not a TextEdit.
            grid.BeginEdit(true);
            return grid.EditingControl as TextEdit;
        }

        /// <summary>Types a cell's text and leaves the cell as a click on another cell of the row does:
        /// the grid takes the focus from the cell's editor, then the other cell becomes current.</summary>
        private static void TypeCell(RCBContractEntryForm form, int row, string property, string text)
        {
            // The text goes into the inner TextBox of the TextEdit, as typing does; Single throws
            // unless there is exactly one.
            TextEdit edit = Edit(form, row, property);
            edit.Controls.OfType<TextBox>().Single().Text = text;
            DataGridView grid = Grid(form);
            // Focusing the grid first makes the editor lose the focus, which is the step a mouse
            // click performs before the cell changes.
            grid.Focus();
            // Moves to column 1 when the edited cell is in column 0 and to column 0 otherwise, so
            // the current cell always changes within the same row and the edit is committed.
            grid.CurrentCell = grid.Rows[grid.CurrentCell.RowIndex].Cells[grid.CurrentCell.ColumnIndex == 0 ? 1 : 0];
            // Lets the queued messages from the focus change and the commit run before the caller
            // asserts.
            Application.DoEvents();
        }

        /// <summary>Presses the button of an edit that has the given tag ("lookup", "expansion").</summary>
        private static void Press(ButtonEdit edit, string tag)
        {
            // Clicks the first button whose Tag equals tag; First throws when the editor has no
            // such button.
            edit.PerformClick(edit.Properties.Buttons.Cast<EditorButton>().First(b => (string)b.Tag == tag));
            Application.DoEvents();
        }

        /// <summary>The user picks a value in an open host lookup window and presses its Select button.</summary>
        private static void Select(AddInHost host, short product, string form, string scroll, string field, string value)
        {
            // Writes the chosen value into the lookup's scroll field, as picking a row does.
            host.Runtime.SetFieldValue(product, form, scroll, field, value);
            // Runs the Select Button field change on the first window of the lookup form; that
            // script hands the choice back to the form.
            host.Runtime.RunFieldChange(product, form, host.Runtime.GetWindowNames(product, form)[0], "Select Button");
            Application.DoEvents();
        }

        /// <summary>
        /// Sets the focused row handle of the DevExpress view; the navigator and master-row actions
        /// in these tests act on the focused line, handle 0 being the first.
        /// </summary>
        private static void Focus(RCBContractEntryForm form, int row)
        {
            ((GridView)AddInHost.Get(form, "contractLineGridView")).FocusedRowHandle = row;
        }

        /// <summary>A contract for BLUEHARBOR with one ROUTER-100 line typed into the new-item row, focused.</summary>
        private static RCBContractLine OneLine(AddInHost host, out RCBContractEntryForm form)
        {
            form = Open(host);
            // Typing in the new-item row (row -1) creates the contract's first line.
            TypeCell(form, -1, "ItemNumber", "ROUTER-100");
            // Focuses that line so the following grid actions and detail views work on row 0.
            Focus(form, 0);
            return Contract(form).Lines[0];
        }

        /// <summary>The user opens the line's deferral detail (row header double-click) and checks Defer Revenue.</summary>
        private static void CheckDeferRevenue(RCBContractEntryForm form)
        {
            ((GridView)AddInHost.Get(form, "contractLineGridView")).ExpandMasterRow(0, 0);
            // Lets the detail view created by ExpandMasterRow (relation 0) build its grid before
            // it is read.
            Application.DoEvents();
            // The expanded deferral view keeps its own DataGridView, separate from the line grid.
            DataGridView grid = (DataGridView)AddInHost.Get(AddInHost.Get(form, "contractLineAdditionalDetailGridView"), "Grid");
            DataGridViewCell cell = grid.Rows[0].Cells[grid.Columns.Cast<DataGridViewColumn>().First(c => c.DataPropertyName == "DeferRevenue").Index];
            // The Defer Revenue cell becomes current before its value is set, as a click makes it
            // current.
            grid.CurrentCell = cell;
            // The click toggles the check box cell's edited value and raises CellContentClick.
            ((IDataGridViewEditingCell)cell).EditingCellFormattedValue = true;
            // Raises CellContentClick for row 0 and that column directly, so the form's handler
            // reads the edited value set just above.
            AddInHost.Call(grid, "OnCellContentClick", new DataGridViewCellEventArgs(cell.ColumnIndex, 0));
            Application.DoEvents();
        }

        private static string Text(string resourceClass, string name)
        {
            // Reads a static member named name from the type RCB.resourceClass in the add-in
            // assembly; Text("Warnings", "NoLinesToDistribute") lets an assertion use the form's
            // own message text instead of a copy.
            return (string)AddInHost.Get(typeof(ThisApplication).Assembly.GetType("RCB." + resourceClass), name);
        }

        /// <summary>
        /// A line typed after the contract's site is chosen takes that site. The navigator's Append
        /// and Remove act on the focused line, and no message box is shown along the way.
        /// </summary>
        [Fact]
        public void ALineIsAddedThroughTheNewItemRowAndRemovedWithTheNavigator()
        {
            using (var host = new AddInHost())
            using (var dialogs = new Dialogs())
            {
                RCBContractEntryForm form = Open(host);
                // The contract's site (its lookup) is the site of the lines added after it.
                Press((ButtonEdit)AddInHost.Get(form, "siteIdTextBox"), "lookup");
                // Picking EAST in the location lookup sets the contract's site before any line
                // exists.
                Select(host, 0, "IV_Location_Lookup", "Location_Lookup_Scroll", "Location Code", "EAST");

                TypeCell(form, -1, "ItemNumber", "HOSTING-WEB");
                // Row 0 is the line just created by typing into the new-item row.
                TypeCell(form, 0, "ItemQuantity", "3");

                // Single also checks that the item and quantity edits produced exactly one line.
                RCBContractLine line = Contract(form).Lines.Cast<RCBContractLine>().Single();
                Assert.Equal("Web hosting", line.ItemDescription);
                Assert.Equal("EAST", line.SiteId);
                Assert.Equal(3m, line.ItemQuantity);

                // The navigator's Append inserts a new line before the focused one; Remove takes it away.
                Focus(form, 0);
                var grid = (DevExpress.XtraGrid.GridControl)AddInHost.Get(form, "lineGrid");
                // NavigatorClick is invoked with the Append button object, as clicking the
                // navigator's Append button does.
                AddInHost.Call(grid, "NavigatorClick", grid.EmbeddedNavigator.Buttons.Append);
                Application.DoEvents();
                Assert.Equal(2, Contract(form).Lines.Count);
                // The original line moves to index 1, which shows the blank line was inserted at
                // the focused position 0.
                Assert.Same(line, Contract(form).Lines[1]);
                Focus(form, 0);
                // The first Remove takes the appended blank line at row 0, leaving the original.
                AddInHost.Call(grid, "NavigatorClick", grid.EmbeddedNavigator.Buttons.Remove);
                Assert.Same(line, Contract(form).Lines.Cast<RCBContractLine>().Single());
                Focus(form, 0);
                // The second Remove, again on row 0, takes the original line.
                AddInHost.Call(grid, "NavigatorClick", grid.EmbeddedNavigator.Buttons.Remove);
                Assert.Equal(0, Contract(form).Lines.Count);
                // An empty Dialogs.Texts shows that no message box came up during the whole test.
                Assert.Empty(dialogs.Texts);
            }
        }

        /// <summary>
        /// The item, unit of measure and price level lookups each write into the same line object,
        /// which is checked after each pick.
        /// </summary>
        [Fact]
        public void TheItemUnitOfMeasureAndPriceLevelLookupsFillTheLine()
        {
            using (var host = new AddInHost())
            using (var dialogs = new Dialogs())
            {
                RCBContractEntryForm form = Open(host);

                // The item lookup is pressed in the new-item row's editor, before any line exists;
                // the pick creates the line.
                Press((ButtonEdit)Edit(form, -1, "ItemNumber"), "lookup");
                // The lookup window takes the focus from the new-item row's open editor, as the host shows it.
                using (Form lookup = new Form { MdiParent = host.Runtime.MainForm })
                {
                    // Showing an MDI child of the host's main form takes the focus from the open
                    // editor before Select answers; the using block disposes the window
                    // afterwards.
                    lookup.Show();
                    Application.DoEvents();
                    Select(host, 0, "IV_Item_Number_Lookup", "IV_Item_Number_Scroll", "Item Number", "ROUTER-100");
                }
                // Single shows that the item pick created exactly one line.
                RCBContractLine line = Contract(form).Lines.Cast<RCBContractLine>().Single();
                Assert.Equal("ROUTER-100", line.ItemNumber);

                Focus(form, 0);
                Press((ButtonEdit)Edit(form, 0, "UnitOfMeasureId"), "lookup");
                // The unit lookup is answered on its own form and scroll, with the field name the
                // host uses for unit of measure.
                Select(host, 0, "ivItemPriceListUofmLookup", "LookupScroll", "U Of M", "Year");
                Assert.Equal("Year", line.UnitOfMeasureId);

                Press((ButtonEdit)Edit(form, 0, "PriceLevelId"), "lookup");
                Select(host, 0, "IV_Price_Level_Lookup", "Price_Level_Lookup_Scroll", "PriceLevel", "WHOLESALE");
                Assert.Equal("WHOLESALE", line.PriceLevelId);
                Assert.Empty(dialogs.Texts);
            }
        }
        /// <summary>
        /// Whether a cell's editor opens, or is read-only, depends on the line's own fields and is
        /// decided again each time the editor is shown.
        /// </summary>
        [Fact]
        public void ShowingEditorOpensUnitPriceForContractPricesAndBillingDaysByFrequency()
        {
            using (var host = new AddInHost())
            using (var dialogs = new Dialogs())
            {
                RCBContractEntryForm form;
                RCBContractLine line = OneLine(host, out form);

                Edit(form, 0, "UnitPrice");
                // With IsContractPrice false the form keeps the UnitPrice editor from opening.
                Assert.False(Grid(form).IsCurrentCellInEditMode);
                line.IsContractPrice = true;
                Edit(form, 0, "UnitPrice");
                Assert.True(Grid(form).IsCurrentCellInEditMode);

                Edit(form, 0, "BillingDay");
                var billingDay = (DevExpress.XtraGrid.Columns.GridColumn)AddInHost.Get(form, "billingDayGridColumn");
                // ReadOnly is read from the column's editor after Edit, because it is set as the
                // editor is shown: read-only by default and editable once the frequency is
                // Monthly.
                Assert.True(billingDay.ColumnEdit.ReadOnly);
                line.LineBillingFrequency = BillingFrequency.Monthly;
                Edit(form, 0, "BillingDay");
                Assert.False(billingDay.ColumnEdit.ReadOnly);

                var days = (DevExpress.XtraGrid.Columns.GridColumn)AddInHost.Get(form, "userDefinedFrequencyDaysGridColumn");
                Edit(form, 0, "UserDefinedFrequencyDays");
                // The user-defined days cell is read-only until the line's frequency is UDDays,
                // checked the same way after each Edit.
                Assert.True(days.ColumnEdit.ReadOnly);
                line.LineBillingFrequency = BillingFrequency.UDDays;
                Edit(form, 0, "UserDefinedFrequencyDays");
                Assert.False(days.ColumnEdit.ReadOnly);
            }
        }

        /// <summary>
        /// The item's expansion button opens the host's line item detail window filled from the
        /// line. Its save flag writes quantity, unit and site back, and its delete flag removes the
        /// line.
        /// </summary>
        [Fact]
        public void LineItemDetailOpensWithTheLineAndItsSaveTakesTheValuesBack()
        {
            using (var host = new AddInHost())
            using (var dialogs = new Dialogs())
            {
                RCBContractEntryForm form;
                RCBContractLine line = OneLine(host, out form);
                const string LineItem = "ME_Recurring_Contract_Entry_DotNet_LineItem", Detail = "ME_Line_Item_Detail";

                // A line without a site does not open the window.
                line.SiteId = "";
                Press((ButtonEdit)Edit(form, 0, "ItemNumber"), "expansion");
                // With a blank site the expansion opens no window, so a site is needed first.
                Assert.False(host.Runtime.IsWindowOpen(504, LineItem, Detail));
                line.SiteId = "MAIN";

                Press((ButtonEdit)Edit(form, 0, "ItemNumber"), "expansion");

                Assert.True(host.Runtime.IsWindowOpen(504, LineItem, Detail));
                // The form stays disabled while the detail window is open; closing the window
                // enables it again.
                Assert.False(form.Enabled);
                // The window opens filled with the line's item number and site.
                Assert.Equal("ROUTER-100", host.Runtime.GetFieldValue(504, LineItem, Detail, "Item Number"));
                Assert.Equal("MAIN", host.Runtime.GetFieldValue(504, LineItem, Detail, "Location Code"));
                host.Runtime.SetFieldValue(504, LineItem, Detail, "QTY", 4m);
                host.Runtime.SetFieldValue(504, LineItem, Detail, "U Of M", "Each");
                host.Runtime.SetFieldValue(504, LineItem, Detail, "Location Code", "EAST");
                // Setting the save flag and running its field change is how the window hands its
                // values back; CloseWindow follows as the user closing it.
                host.Runtime.SetFieldValue(504, LineItem, Detail, "(L) SaveToRCE", true);
                host.Runtime.RunFieldChange(504, LineItem, Detail, "(L) SaveToRCE");
                host.Runtime.CloseWindow(504, LineItem, Detail);

                Assert.Equal(4m, line.ItemQuantity);
                Assert.Equal("Each", line.UnitOfMeasureId);
                Assert.Equal("EAST", line.SiteId);
                Assert.True(form.Enabled);

                // A tax schedule picked for the line runs the detail window over it; the window,
                // still open from a non-inventory line, takes back this line's own flag.
                foreach (string schedule in new[] { "EXEMPT", "STDTAX" })
                {
                    // EXEMPT marks the line non-inventory before its pass and STDTAX clears the
                    // flag; the final assertion shows the line's own flag is kept after the second
                    // pick.
                    line.ItemIsNonInventory = schedule == "EXEMPT";
                    ((GridView)AddInHost.Get(form, "contractLineGridView")).ExpandMasterRow(0, 2);
                    DataGridView detail = (DataGridView)AddInHost.Get(AddInHost.Get(form, "contractLineItemDetailGridView"), "Grid");
                    detail.CurrentCell = detail.Rows[0].Cells[detail.Columns.Cast<DataGridViewColumn>().First(c => c.DataPropertyName == "TaxScheduleId").Index];
                    // The tax schedule cell's editor has to be open so that its lookup button can
                    // be pressed.
                    detail.BeginEdit(true);
                    Press((ButtonEdit)detail.EditingControl, "lookup");
                    Select(host, 0, "Tax_Schedule_Lookup", "Tax_Schedule_Lookup_Scroll", "Tax Schedule ID", schedule);
                }
                Assert.Equal("STDTAX", line.TaxScheduleId);
                Assert.False(line.ItemIsNonInventory);

                // Its delete flag removes the line.
                Press((ButtonEdit)Edit(form, 0, "ItemNumber"), "expansion");
                // The window was reopened through the expansion button just above; its delete flag
                // and field change remove the line.
                host.Runtime.SetFieldValue(504, LineItem, Detail, "(L) DeleteLineFromRCE", true);
                host.Runtime.RunFieldChange(504, LineItem, Detail, "(L) DeleteLineFromRCE");
                Assert.Equal(0, Contract(form).Lines.Count);
            }
        }

        /// <summary>
        /// A Make...Edit method called twice on one editor, first with false and then with true as
        /// its last argument, keeps the second call's rule: typing -5 gives -5 in both editors.
        /// </summary>
        [Fact]
        public void AnAmountEditMadeAgainKeepsOnlyTheLastNegativesRule()
        {
            using (var host = new AddInHost())
            {
                LannoTro.GPFramework.Currency currency = ThisApplication.GPSession.CurrentCompany.FunctionalCurrency;
                // The methods are found by reflection with their exact parameter types; a changed
                // signature makes GetMethod return null.
                Type utils = typeof(ThisApplication).Assembly.GetType("RCB.RCBFormUtils");
                foreach (string method in new[] { "MakeCurrencyEdit", "MakeQuantityEdit" })
                {
                    var edit = new TextEdit();
                    var make = utils.GetMethod(method, new[] { typeof(TextEdit), typeof(LannoTro.GPFramework.Currency), typeof(int), typeof(bool) });
                    make.Invoke(null, new object[] { edit, currency, 2, false });
                    // The second call goes to the same editor, so both calls' settings meet on one
                    // TextEdit.
                    make.Invoke(null, new object[] { edit, currency, 2, true });

                    ((Control)AddInHost.Get(edit, "InnerControl")).Text = "-5";

                    // EditValue holds a boxed decimal, compared as an object with -5m.
                    Assert.Equal(-5m, edit.EditValue);
                }
            }
        }

        /// <summary>
        /// The markdown expansion opens a host window for the line's item, and running its OK
        /// Button field change copies the type, amount and end date back to the line.
        /// </summary>
        [Fact]
        public void MarkdownOpensTheHostWindowAndItsOkTakesTheMarkdownBack()
        {
            using (var host = new AddInHost())
            using (var dialogs = new Dialogs())
            {
                RCBContractEntryForm form;
                RCBContractLine line = OneLine(host, out form);

                Press((ButtonEdit)Edit(form, 0, "MarkdownAmount"), "expansion");

                Assert.True(host.Runtime.IsWindowOpen(504, "ME_Markdown_Amount", "ME_Markdown_Amount"));
                // The log line records the window's OPEN call with the quoted item number, showing
                // which line's item went to the window.
                Assert.Contains(host.Log, l => l.Contains("OPEN of form ME_Markdown_Amount") && l.Contains("\"ROUTER-100\""));
                // Markdown Type 1 comes back as MarkdownType.Amount, as the assertion below
                // checks.
                host.Runtime.SetFieldValue(504, "ME_Markdown_Amount", "ME_Markdown_Amount", "Markdown Type", (short)1);
                host.Runtime.SetFieldValue(504, "ME_Markdown_Amount", "ME_Markdown_Amount", "Markdown Amount", 2.5m);
                host.Runtime.SetFieldValue(504, "ME_Markdown_Amount", "ME_Markdown_Amount", "Markdown End Date", new DateTime(2027, 6, 30));
                // Running the OK Button field change returns the values; CloseWindow then lets the
                // form enable itself again.
                host.Runtime.RunFieldChange(504, "ME_Markdown_Amount", "ME_Markdown_Amount", "OK Button");
                host.Runtime.CloseWindow(504, "ME_Markdown_Amount", "ME_Markdown_Amount");

                Assert.Equal(2.5m, line.MarkdownAmount);
                Assert.Equal(MarkdownType.Amount, line.MarkdownType);
                Assert.Equal(new DateTime(2027, 6, 30), line.MarkdownDate);
                Assert.True(form.Enabled);
            }
        }

        /// <summary>
        /// Checking Defer Revenue needs a deferral setup row. With one present, the line takes the
        /// setup's calculation method and a service date, and the contract then needs a deferral
        /// profile group.
        /// </summary>
        [Fact]
        public void DeferRevenueIsRefusedWithoutDeferralSetupAndTakesTheSetupMethodWithIt()
        {
            using (var host = new AddInHost())
            using (var dialogs = new Dialogs())
            {
                RCBContractEntryForm form;
                RCBContractLine line = OneLine(host, out form);

                // With no setup row the check is refused: DeferRevenue stays false and an
                // RCBIdDoesNotExistException is recorded on the field.
                CheckDeferRevenue(form);
                Assert.False(line.DeferRevenue);
                Assert.NotNull(line.GetFieldException(typeof(RCBIdDoesNotExistException), "DeferRevenue"));

                // host.Scalar runs SQL on the test database; the setup row's calculation method 2
                // comes back on the line as PPCalculationMethod.EP.
                host.Scalar("INSERT INTO [dbo].[PP100000] ([SETUPKEY], [PP_RM_Initial_Posting], [PP_Calculation_Method]) VALUES (1, 0, 2)");
                // The billing start date is set before the second check so that the empty service
                // date can take it.
                line.BillingStartDate = new DateTime(2027, 1, 1);
                CheckDeferRevenue(form);
                Assert.True(line.DeferRevenue);
                Assert.Null(line.GetFieldException(typeof(RCBIdDoesNotExistException), "DeferRevenue"));
                Assert.Equal(PPCalculationMethod.EP, line.DeferredRevenueMethod);
                // The line had no service date (1/1/1900): it takes the billing start date.
                Assert.Equal(new DateTime(2027, 1, 1), line.ServiceDate);
                // With a line deferring revenue the contract needs a deferral profile group.
                Contract(form).DeferralProfileGroupId = "";
                // An empty group id on a contract with a deferring line records an
                // RCBDataException; once the group row exists and is set, the exception is
                // cleared.
                Assert.NotNull(Contract(form).GetFieldException(typeof(RCBDataException), "DeferralProfileGroupId"));
                host.Scalar("INSERT INTO [dbo].[ME50410] ([DeferralProfileGroupID], [DeferralProfileGroupDesc]) VALUES ('STD12', 'Twelve months')");
                Contract(form).DeferralProfileGroupId = "STD12";
                Assert.Null(Contract(form).GetFieldException(typeof(RCBDataException), "DeferralProfileGroupId"));
            }
        }

        /// <summary>
        /// A blank choice in the group lookup brings up the access message instead of setting the
        /// field, and the zoom link opens the group window with the contract's group id.
        /// </summary>
        [Fact]
        public void TheDeferralProfileGroupLookupRefusesABlankChoiceAndItsZoomOpensTheGroup()
        {
            using (var host = new AddInHost())
            using (var dialogs = new Dialogs())
            {
                RCBContractEntryForm form = Open(host);
                host.Scalar("INSERT INTO [dbo].[ME50410] ([DeferralProfileGroupID], [DeferralProfileGroupDesc]) VALUES ('STD12', 'Twelve months')");
                const string Lookup = "ME_Deferral_Profile_Group_Lookup";

                Press((ButtonEdit)AddInHost.Get(form, "deferralProfileGroupIdTextBox"), "lookup");
                // Product 504 is passed for this lookup, unlike the others in these tests.
                Select(host, 504, Lookup, "Deferral_Profile_Group_Lookup_Scroll", "DeferralProfileGroupID", "");
                Assert.Contains("You do not have access to this window.", dialogs.Texts);
                Select(host, 504, Lookup, "Deferral_Profile_Group_Lookup_Scroll", "DeferralProfileGroupID", "STD12");
                Assert.Equal("STD12", Contract(form).DeferralProfileGroupId);

                // The link label handler is called with null sender and arguments; it reads the
                // group id from the contract, which the log then shows.
                AddInHost.Call(form, "deferralProfileGroupIdlinkLabel_OpenLink", null, null);
                Assert.Contains(host.Log, l => l.Contains("OpenWindow of form DeferralProfileGroup") && l.Contains("STD12"));
            }
        }

        /// <summary>
        /// Each account column's lookup in the line's distribution view sets the matching account
        /// on the line.
        /// </summary>
        [Fact]
        public void TheSalesMarkdownAndCostOfSalesLookupsSetTheLineAccounts()
        {
            using (var host = new AddInHost())
            using (var dialogs = new Dialogs())
            {
                RCBContractEntryForm form;
                RCBContractLine line = OneLine(host, out form);

                foreach (var pick in new[] { new[] { "SalesAccount", "000-4100-00" }, new[] { "MarkdownAccount", "000-4150-00" }, new[] { "CostOfSalesAccount", "000-5100-00" } })
                {
                    // The line's distribution accounts tab; the account cell's lookup button.
                    ((GridView)AddInHost.Get(form, "contractLineGridView")).ExpandMasterRow(0, 3);
                    DataGridView grid = (DataGridView)AddInHost.Get(AddInHost.Get(form, "contractLineDistributionAccGridView"), "Grid");
                    grid.CurrentCell = grid.Rows[0].Cells[grid.Columns.Cast<DataGridViewColumn>().First(c => c.DataPropertyName == pick[0]).Index];
                    grid.BeginEdit(true);
                    Press((ButtonEdit)grid.EditingControl, "lookup");
                    Select(host, 0, "Account_Lookup", "Account_Scroll", "Account Number", pick[1]);
                }

                // Trim makes the comparison ignore any padding the stored account string carries.
                Assert.Equal("000-4100-00", line.SalesAccount.Trim());
                Assert.Equal("000-4150-00", line.MarkdownAccount.Trim());
                Assert.Equal("000-5100-00", line.CostOfSalesAccount.Trim());
            }
        }

        /// <summary>The project product's registration check refuses the "Project Distributions" menu
        /// extra, so its click handler is run from behind the check.</summary>
        [Fact]
        public void ProjectDistributionsNeedASavedLineAndProjectSetupThenOpenTheHostDistribution()
        {
            using (var host = new AddInHost())
            using (var dialogs = new Dialogs())
            {
                RCBContractEntryForm form = Open(host);
                // The menu item was never registered, which is why the handler is called by name.
                Assert.DoesNotContain(host.Runtime.MenuItems, m => m.Caption == "Project Distributions");
                AddInHost.Call(form, "projectDistributionsExtra_Click", null, EventArgs.Empty);
                // Without lines the handler shows the NoLinesToDistribute warning and goes no
                // further.
                Assert.Contains(Text("Warnings", "NoLinesToDistribute"), dialogs.Texts);

                // A complete line (the host's item defaults and accounts are not rebuilt), saved.
                TypeCell(form, -1, "ItemNumber", "ROUTER-100");
                RCBContractLine line = Contract(form).Lines[0];
                line.UnitOfMeasureId = "Each";
                line.LineBillingFrequency = BillingFrequency.Monthly;
                line.BillingStartDate = line.NextBilledDate = new DateTime(2027, 1, 1);
                line.SalesAccount = "000-4100-00";
                line.MarkdownAccount = "000-4150-00";
                line.CostOfSalesAccount = "000-5100-00";
                // Saving writes the line; the query reads the saved item number back from the
                // table it was written to.
                AddInHost.Call(form, "saveButton_ItemClick", null, null);
                Assert.Equal("ROUTER-100", Convert.ToString(host.Scalar("SELECT ITEMNMBR FROM [dbo].[ME50406]")).Trim());

                AddInHost.Call(form, "projectDistributionsExtra_Click", null, EventArgs.Empty);
                // A saved line without the project setup row gives the PTIsNotConfigured warning.
                Assert.Contains(Text("Warnings", "PTIsNotConfigured"), dialogs.Texts);

                // With a setup row present the handler calls the host's save distribution, passing
                // the contract number and customer id, and disables the form.
                host.Scalar("INSERT INTO [dbo].[ME50411] ([SETUPKEY]) VALUES (1)");
                AddInHost.Call(form, "projectDistributionsExtra_Click", null, EventArgs.Empty);
                Assert.Contains(host.Log, l => l.Contains("ME_Open_Job_Distribution_from_Save") && l.Contains(Contract(form).ContractNumber) && l.Contains("BLUEHARBOR"));
                Assert.False(form.Enabled);
                // Opening and then closing the host's distribution window is what enables the form
                // again.
                host.Runtime.OpenWindow(977, "ME_Job_Cost_Distribution", "ME_Job_Cost_Distribution");
                host.Runtime.CloseWindow(977, "ME_Job_Cost_Distribution", "ME_Job_Cost_Distribution");
                Assert.True(form.Enabled);
            }
        }

        /// <summary>
        /// Text typed in the find panel hides the grid rows that do not hold it, leaving the lines
        /// themselves in the contract.
        /// </summary>
        [Fact]
        public void TheFindPanelShowsOnlyTheLinesHoldingTheTypedText()
        {
            using (var host = new AddInHost())
            using (var dialogs = new Dialogs())
            {
                RCBContractEntryForm form = Open(host);
                // Each item typed into the new-item row (row -1) creates its own line, so the
                // contract has two.
                TypeCell(form, -1, "ItemNumber", "SUPPORT-STD");
                TypeCell(form, -1, "ItemNumber", "HOSTING-WEB");
                Focus(form, 0);

                // The grid's right-click menu shows the find panel; the user types into it.
                AddInHost.Call(Grid(form), "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, 40, 40, 0));
                ((Control)AddInHost.Get(form, "lineGrid")).ContextMenuStrip.Items[0].PerformClick();
                ((TextBox)AddInHost.Get(AddInHost.Get(form, "contractLineGridView"), "_findBox")).Text = "hosting";

                // Hidden rows stay in Rows, so the assertion keeps only visible rows that are not
                // the new-item row and expects HOSTING-WEB alone.
                Assert.Equal(new[] { "HOSTING-WEB" }, Grid(form).Rows.Cast<DataGridViewRow>().Where(r => r.Visible && !r.IsNewRow).Select(r => ((RCBContractLine)r.DataBoundItem).ItemNumber));
            }
        }
    }
}
