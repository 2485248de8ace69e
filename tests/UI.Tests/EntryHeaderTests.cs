/*
 * Tests of Contract Entry's header, each run over a fresh AddInHost: the entry form is opened
 * through the host's window, driven by reflection (Type, Press, AddInHost.Call) with
 * Application.DoEvents between steps, then checked through the form's private contract, the
 * runtime's field values and log, and SQL on the company database. Modal dialogs cannot be
 * answered by the test thread while they block it, so a 50 ms timer (Answers here, or AddInHost's
 * Dialogs) answers them and keeps their texts. The tests must run one at a time, because the
 * add-in keeps its session in static fields.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using RCB;
using RCB.DataAccess;
using UI.Tests.Inquiry;
using Xunit;

namespace UI.Tests.Entry
{
    /// <summary>
    /// Contract Entry's header jobs: comments and record note, header fields with their lookups and
    /// zooms, the RCB_API auto-payment hooks, the contract's lock. Host windows (lookups, comment
    /// window, zoom targets) are driven as a user drives them: fields set, buttons pushed.
    /// </summary>
    public class EntryHeaderTests
    {
        /// <summary>
        /// Product 504 names of the entry form and its window, as the host opens them.
        /// </summary>
        private const string EntryForm = "ME_Recurring_Contract_Entry_DotNet";
        private const string EntryWindow = "ME_Recurring_Invoice_Maintenance";
        /// <summary>
        /// The comment window's form and window share this one name, so every call passes it twice.
        /// </summary>
        private const string Comments = "ME_Contract_Comments";

        /// <summary>
        /// Opens Contract Entry as the host does and gives the form it shows; a null control number
        /// opens it without a contract.
        /// </summary>
        private static RCBContractEntryForm Open(AddInHost host, string controlNumber = null)
        {
            // A setup record is saved only when none is stored, so tests that saved their own
            // setup first (Saved, the grouping test) keep theirs.
            if (ThisApplication.RCBDataSession.Options.Load() == null)
            {
                ThisApplication.RCBDataSession.Options.Save(ThisApplication.RCBDataSession.Options.New());
            }
            // Sets the window's control number field (when given), closes the window and opens it
            // again, so the Loaded hook hands that contract to the form.
            host.Open(EntryForm, EntryWindow, controlNumber);
            // The last open RCBContractEntryForm, which is the one just opened.
            return host.Form<RCBContractEntryForm>();
        }

        private static RCBContract Contract(RCBContractEntryForm form)
        {
            // Read again on each call, so an assertion sees whichever contract object the form
            // holds at that moment, not one taken earlier.
            return (RCBContract)AddInHost.Get(form, "_contract");
        }

        /// <summary>Types into the edit's text box as the user does (on its tab page, shown), then
        /// leaves the edit.</summary>
        private static void Type(RCBContractEntryForm form, string edit, string text)
        {
            // The named field of the form, a DevExpress edit whose own text box is its
            // InnerControl.
            Control control = (Control)AddInHost.Get(form, edit);
            // Walks up to the top-level control and selects every enclosing TabPage in its
            // TabControl, so an edit on a hidden page is shown before text goes in.
            for (Control c = control; c.Parent != null; c = c.Parent)
            {
                if (c is TabPage) ((TabControl)c.Parent).SelectedTab = (TabPage)c;
            }
            // Lets the tab switch take effect before the text is set.
            Application.DoEvents();
            ((Control)AddInHost.Get(control, "InnerControl")).Text = text;
            // Validating then Validated, as leaving the field does; the form's checks and dialogs
            // run here.
            AddInHost.Leave(control);
        }

        /// <summary>Presses the button with the tag (lookup, expansion, note) of one of the form's edits.</summary>
        private static void Press(RCBContractEntryForm form, string edit, string tag)
        {
            // The named edit must be a ButtonEdit; its buttons are told apart by Tag, e.g.
            // "lookup", "expansion" or "note".
            ButtonEdit box = (ButtonEdit)AddInHost.Get(form, edit);
            // tag.Equals(b.Tag) copes with buttons that have no tag; First throws when no button
            // carries the tag.
            box.PerformClick(box.Properties.Buttons.Cast<EditorButton>().First(b => tag.Equals(b.Tag)));
            // Pumps messages so the button's handler and any host window it opens finish before
            // the test goes on.
            Application.DoEvents();
        }

        /// <summary>
        /// Reads a string from the add-in's own resources, e.g. ("RCB.Messages",
        /// "ActivityStatusNoActivity"), so expected texts match the form's whatever their wording.
        /// </summary>
        private static string Text(string resources, string name)
        {
            return new ResourceManager(resources, typeof(ThisApplication).Assembly).GetString(name);
        }

        /// <summary>A saved contract of the customer (with a line when an item is given), handed
        /// to the form by the host.</summary>
        private static RCBContractEntryForm Saved(AddInHost host, string customer, string item = null)
        {
            // Saves the setup record with process hold CREDIT before the contract, so Open finds
            // one and adds none.
            AddInHost.SaveSetup();
            // The saved contract's number becomes the control number the form opens.
            return Open(host, AddInHost.SaveContract(customer, item));
        }

        /// <summary>Answers the modal dialogs shown while it lives by the button with the caption
        /// (message boxes and ask dialogs alike; none: closed) and keeps their texts.</summary>
        private sealed class Answers : IDisposable
        {
            /// <summary>
            /// A Windows Forms timer ticks on the UI thread, also inside the message loop of a
            /// modal dialog, which is why it can close dialogs that block the test.
            /// </summary>
            private readonly Timer _timer = new Timer { Interval = 50 };
            /// <summary>
            /// One entry per dialog seen, in the order they appeared.
            /// </summary>
            public readonly System.Collections.Generic.List<string> Texts = new System.Collections.Generic.List<string>();

            /// <summary>
            /// Every modal dialog is answered by the same caption while this lives; Dispose stops
            /// it, so dialogs after it are left open.
            /// </summary>
            public Answers(string caption)
            {
                _timer.Tick += (s, e) =>
                {
                    // ToArray takes a copy, because pressing a button or closing a dialog changes
                    // Application.OpenForms during the loop.
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                    {
                        // Mono's message box keeps its text in the private msgbox_text field;
                        // other dialogs give the joined texts of their labels.
                        var text = dialog.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                        Texts.Add(text != null ? (string)text.GetValue(dialog) : string.Join("\n", dialog.Controls.OfType<Label>().Select(l => l.Text)));
                        // Ampersands are dropped, so a mnemonic caption such as "&No" matches
                        // "No".
                        Button button = dialog.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == caption);
                        // A dialog without that caption is closed unanswered, and its text is
                        // still kept.
                        if (button != null) button.PerformClick(); else dialog.Close();
                    }
                };
                _timer.Start();
            }

            public void Dispose()
            {
                // Stops the ticks; the timer is not started again.
                _timer.Dispose();
            }
        }

        [Fact]
        public void ACustomerOnHoldIsTakenBackWhenTheUserAnswersNo()
        {
            using (var host = new AddInHost())
            using (var answers = new Answers("No"))
            {
                // The hold flag is set in the customer table before the form opens, so entering
                // GRANITEPEAK triggers the on-hold question.
                host.Scalar("UPDATE [dbo].[RM00101] SET [HOLD] = 1 WHERE [CUSTNMBR] = 'GRANITEPEAK'");
                RCBContractEntryForm form = Open(host);
                var customer = (ButtonEdit)AddInHost.Get(form, "customerIdTextbox");
                customer.Focus();   // the user types in the field

                Type(form, "customerIdTextbox", "GRANITEPEAK");

                // Answering No takes the customer back: the field and name are emptied and the
                // field stays editable.
                Assert.Equal(new[] { "Customer GRANITEPEAK is on hold. Do you want to continue?" }, answers.Texts);
                Assert.Equal("", customer.Text);
                Assert.Equal("", ((Control)AddInHost.Get(form, "customerNameTextbox")).Text);
                Assert.False(customer.Properties.ReadOnly);
            }
        }

        [Fact]
        public void AnInactiveCustomerKeepsTheFieldAndItsFirstAnswerZoomsToTheCustomer()
        {
            using (var host = new AddInHost())
            using (var answers = new Answers("Open"))   // message 10: the first button opens the customer
            {
                // Only LAKESIDE is made inactive; the answer "Open" presses the dialog's first
                // button.
                host.Scalar("UPDATE [dbo].[RM00101] SET [INACTIVE] = 1 WHERE [CUSTNMBR] = 'LAKESIDE'");
                RCBContractEntryForm form = Open(host);
                Control customer = (Control)AddInHost.Get(form, "customerIdTextbox");
                customer.Text = "LAKESIDE";

                // Validating is called directly with its own args, so the test can read whether
                // the form set Cancel.
                var e = new CancelEventArgs();
                AddInHost.Call(customer, "OnValidating", e);
                Application.DoEvents();

                // Cancel keeps the user in the field, and the customer is still zoomed to: its
                // number sits in the product 0 customer window's control number field.
                Assert.True(e.Cancel);
                Assert.Equal(new[] { "Customer LAKESIDE is inactive. Do you want to continue?" }, answers.Texts);
                Assert.Equal("LAKESIDE", host.Runtime.GetFieldValue(0, "RM_Customer_Maintenance", "RM_Customer_Maintenance", "(L) Temp Control Number"));
            }
        }

        [Fact]
        public void EachHeaderLookupHandsItsSelectionToTheContract()
        {
            // "OK" is never expected: the closing Assert.Empty shows that no lookup raised a
            // dialog.
            using (var host = new AddInHost())
            using (var answers = new Answers("OK"))
            {
                // A contract class SERVICE is saved first, so the class lookup has a value to
                // pick.
                RCBContractClass contractClass = ThisApplication.RCBDataSession.ContractClasses.New();
                contractClass.ContractClassId = "SERVICE";
                contractClass.Description = "Service contracts";
                ThisApplication.RCBDataSession.ContractClasses.Save(contractClass);
                RCBContractEntryForm form = Open(host);
                // Loading sets up the ID fields without the AlignRight option: their text is left-aligned.
                Assert.Equal(DevExpress.Utils.HorzAlignment.Near, ((TextEdit)AddInHost.Get(form, "customerIdTextbox")).Properties.Appearance.TextOptions.HAlignment);
                // Each row picks a value in a host lookup and checks that the named RCBContract
                // property took it; both user defined tables use one lookup form, only the value
                // differs.
                var lookups = new[]
                {
                    // edit, host lookup form (and window), its scrolling window and field, the value picked, the contract's property
                    new[] { "commentIdTextBox", "Comment_Lookup", "Comment_Lookup_Scroll", "Comment ID", "THANKS", "CommentId" },
                    new[] { "customerIdTextbox", "Customer_Lookup", "Customer_Lookup_Scroll", "Customer Number", "GRANITEPEAK", "CustomerNumber" },
                    new[] { "billToAddressCodeTextBox", "Address_Lookup", "Address_Lookup_Scroll", "Address Code", "SITE", "BilltoAddressCode" },
                    new[] { "shipToAddressCodeTextBox", "Address_Lookup", "Address_Lookup_Scroll", "Address Code", "SITE", "ShiptoAddressCode" },
                    new[] { "salespersonIdTextBox", "Salesperson_Lookup", "Salesperson_Lookup_Scroll", "Salesperson ID", "ANNA", "SalespersonId" },
                    new[] { "salesTerritoryTextBox", "Territory_Lookup", "Territory_Lookup_Scroll", "Sales Territory", "NORTH", "SalesTerritoryId" },
                    new[] { "paymentTermsIdTextBox", "Payment_Terms_Lookup", "Payment_Terms_Lookup_Scroll", "Payment Terms ID", "Net 30", "PaymentTermsId" },
                    new[] { "contractClassIdTextBox", "ME_Contract_Class_Lookup", "Contract_Class_Lookup_Scroll", "ME_Contract_Class", "SERVICE", "ContractClassId" },
                    new[] { "sopUserDefinedTable1ButtonEdit", "SOP_User_Defined_Values_Lookup", "Table_Values", "User Defined Table Value", "NORTH", "SopUserDefinedTable1" },
                    new[] { "sopUserDefinedTable2ButtonEdit", "SOP_User_Defined_Values_Lookup", "Table_Values", "User Defined Table Value", "SERVICE", "SopUserDefinedTable2" },
                    new[] { "sopUserDefinedTable3ButtonEdit", "SOP_User_Defined_Values_Lookup", "Table_Values", "User Defined Table Value", "GOLD", "SopUserDefinedTable3" },
                    new[] { "documentTypeIdTextBox", "SOP_ID_Lookup", "Document_Scroll", "Document ID", "STDINV", "DocumentTypeId" },
                };
                // Lookups whose names start with ME_ are product 504 and the others 0, e.g.
                // ME_Contract_Class_Lookup is 504 and Customer_Lookup is 0.
                foreach (string[] lookup in lookups)
                {
                    short product = lookup[1].StartsWith("ME_") ? (short)504 : (short)0;
                    // The lookup button opens the host window, whose window name here equals its
                    // form name.
                    Press(form, lookup[0], "lookup");
                    Assert.True(host.Runtime.IsWindowOpen(product, lookup[1], lookup[1]), lookup[1]);
                    // The value goes into the lookup's scrolling window, then the Select Button's
                    // change script hands it back to the form.
                    host.Runtime.SetFieldValue(product, lookup[1], lookup[2], lookup[3], lookup[4]);
                    host.Runtime.RunFieldChange(product, lookup[1], lookup[1], "Select Button");
                    Application.DoEvents();
                    // The property is found by name on RCBContract, so a misspelled row fails with
                    // a null reference rather than a false pass.
                    Assert.Equal(lookup[4], typeof(RCBContract).GetProperty(lookup[5]).GetValue(Contract(form), null));
                }

                // The currency is taken, but stored empty: the host's RCB_DefaultCurrency did not
                // report multicurrency as registered.
                Press(form, "currencyIdTextBox", "lookup");
                // This lookup's scrolling window and main window ("Currency Lookup Scroll",
                // "Currency Lookup") are spelled with spaces, unlike the other lookups.
                host.Runtime.SetFieldValue(0, "Currency_Lookup", "Currency Lookup Scroll", "Currency ID", "Z-EURO");
                host.Runtime.RunFieldChange(0, "Currency_Lookup", "Currency Lookup", "Select Button");
                Application.DoEvents();
                // Empty although Z-EURO was selected.
                Assert.Equal("", Contract(form).CurrencyId);
                Assert.Empty(answers.Texts);
            }
        }

        [Fact]
        public void TheHeaderZoomsOpenTheHostWindowsOnTheContractsValues()
        {
            using (var host = new AddInHost())
            {
                // Typing the customer fills the header defaults that the zooms below read (shown
                // after the call).
                RCBContractEntryForm form = Open(host);
                Type(form, "customerIdTextbox", "GRANITEPEAK");   // bill-to PRIMARY, ship-to SITE, BRUNO, SOUTH, Net 15
                Type(form, "commentIdTextBox", "THANKS");
                ((Control)AddInHost.Get(form, "contractClassIdTextBox")).Text = "SERVICE";
                // Each row zooms through a link label's handler and checks the value the zoomed
                // host window received.
                var zooms = new[]
                {
                    // link label, host form, its window and field, the value handed over
                    new[] { "CustomerIdLinkLabel", "RM_Customer_Maintenance", "RM_Customer_Maintenance", "(L) Temp Control Number", "GRANITEPEAK" },
                    new[] { "shipToAddressIdlinkLabel", "RM_Customer_Address", "RM_Customer_Address", "Address Code", "SITE" },
                    new[] { "billToAddressIdLinkLabel", "RM_Customer_Address", "RM_Customer_Address", "Address Code", "PRIMARY" },
                    new[] { "salespersonIdLinkLabel", "RM_Salesperson", "RM_Salesperson", "(L) Temp Control Number", "BRUNO" },
                    new[] { "salesTerritoryIdLinkLabel", "RM_Sales_Territory", "RM_Sales_Territory", "(L) Temp Control Number", "SOUTH" },
                    new[] { "commentIdLinkLabel", "SY_Comment_Setup", "Comment_Setup", "(L) Temp Control Number", "THANKS" },
                    new[] { "contractClassLinkLabel", "ME_Contract_Classes", "ME_Contract_Classes", "ME_Contract_Class", "SERVICE" },
                };
                foreach (string[] zoom in zooms)
                {
                    // The handler is called with null sender and args, as the form's own handler
                    // signature allows, instead of clicking the label.
                    AddInHost.Call(form, zoom[0] + "_OpenLink", null, null);
                    // Same product rule as the lookups: ME_Contract_Classes is 504, the others 0.
                    Assert.Equal(zoom[4], host.Runtime.GetFieldValue(zoom[1].StartsWith("ME_") ? (short)504 : (short)0, zoom[1], zoom[2], zoom[3]));
                }
                // The last address zoom (bill-to) also hands over the customer number, which the
                // address window needs beside the code.
                Assert.Equal("GRANITEPEAK", host.Runtime.GetFieldValue(0, "RM_Customer_Address", "RM_Customer_Address", "Customer Number"));
                // The payment terms window is opened through a call that the runtime only logs, so
                // the log line shows the value passed.
                AddInHost.Call(form, "paymentTermsIdLinkLabel_OpenLink", null, null);
                Assert.Contains(host.Log, l => l.EndsWith("OpenWindow of form SY_Payment_Terms (\"Net 15\")"));
            }
        }

        [Fact]
        public void ChangedSalespersonTerritoryAndShipToOfferToUpdateTheLines()
        {
            using (var host = new AddInHost())
            {
                // Saved with one line, so the line takes the customer's defaults BRUNO, SOUTH and
                // ship-to SITE.
                RCBContractEntryForm form = Saved(host, "GRANITEPEAK", "SUPPORT-STD");   // BRUNO, SOUTH, ship-to SITE
                // The line object is kept and read after each change, so the checks show whether
                // the form wrote into this very line.
                RCBContractLine line = Contract(form).Lines[0];
                Assert.Equal("BRUNO", line.SalespersonId);
                string ask = "Do you want to apply the change to the contract lines?";

                // Save applies the new salesperson to the lines, and a second message reports how
                // many lines changed.
                using (var answers = new Answers("Save"))
                {
                    Type(form, "salespersonIdTextBox", "ANNA");
                    Assert.Equal(new[] { ask, "The change was applied to 1 line(s)." }, answers.Texts);
                    Assert.Equal("ANNA", line.SalespersonId);
                }
                // Discard leaves the line's territory at SOUTH; only the question is shown.
                using (var answers = new Answers("Discard"))
                {
                    Type(form, "salesTerritoryTextBox", "NORTH");
                    Assert.Equal(new[] { ask }, answers.Texts);
                    Assert.Equal("SOUTH", line.SalesTerritoryId);
                }
                using (var answers = new Answers("Save"))
                {
                    // Two texts again, the question and its report, and the ship-to address
                    // reaches the line.
                    Type(form, "shipToAddressCodeTextBox", "PRIMARY");
                    Assert.Equal(2, answers.Texts.Count);
                    Assert.Equal("PRIMARY", line.ShipAddressCode);
                }
            }
        }

        [Fact]
        public void DocumentGroupingStartsFromSetupAndFollowsTheChoice()
        {
            using (var host = new AddInHost())
            {
                // The setup is saved here rather than by Open, so the SQL below has a setup row to
                // update before the form reads it.
                ThisApplication.RCBDataSession.Options.Save(ThisApplication.RCBDataSession.Options.New());
                // Turns on item class grouping with grouping 1 in the setup table, which enables
                // the group box and gives new contracts their start value.
                host.Scalar("UPDATE [dbo].[ME50400] SET [ME_Enable_ItemClassGroup] = 1, [DocumentCreationGrouping] = 1");
                RCBContractEntryForm form = Open(host);
                var none = (RadioButton)AddInHost.Get(form, "documentGroupingNoneRB");
                Assert.True(((Control)AddInHost.Get(form, "documentGroupingGB")).Enabled);
                Assert.Equal(1, Contract(form).DocumentCreationGrouping);

                // Checking the None radio button alone, without any save, changes the contract's
                // value from 1 to 0.
                none.Checked = true;

                Assert.Equal(0, Contract(form).DocumentCreationGrouping);
            }
        }

        /// <summary>The host's extension runs one of RCB_API's procedures that the form hooks.</summary>
        private static void RcbApi(AddInHost host, string procedure, string field = null, object value = null)
        {
            // Sets one field of the product 504 RCB_API form first, when a field is given.
            if (field != null) host.Runtime.SetFieldValue(504, "RCB_API", "RCB_API", field, value);
            // Runs the procedure as sanctioned script, as the host's extension would; the form
            // reacts through its hooks on RCB_API.
            host.Runtime.ExecuteScript(504, "call " + procedure + " of form RCB_API;", null);
            // Lets the form finish what the hooked procedure started.
            Application.DoEvents();
        }

        [Fact]
        public void AutoPaymentTypeAndThirdPartyIdGoThroughTheRcbApiHooks()
        {
            using (var host = new AddInHost())
            {
                RCBContractEntryForm form = Open(host);
                var type = (ComboBoxEdit)AddInHost.Get(form, "autoPaymentTypeComboBox");
                var id = (ButtonEdit)AddInHost.Get(form, "autoPayment3rdPartyTextBox");
                // True when any log line ends with the exact call text, arguments included, that
                // the form sent to RCB_API.
                Func<string, bool> sent = call => host.Log.Any(l => l.EndsWith(call));

                // The extension adds its payment type; choosing it is reported, the id field is reset.
                host.Runtime.SetFieldValue(504, "RCB_API", "RCB_API", "(L) AutoPaymentType", (short)7);
                // The type value 7 is set in a separate field before the procedure reads it
                // together with its display text.
                RcbApi(host, "EntryForm_AddAutoPaymentType", "(L) DisplayText", "Card vault");
                // The new entry is found by its value 7; selecting it reports the change to
                // RCB_API and disables the id field.
                type.SelectedItem = type.Properties.Items.Cast<EftInstruction>().Single(i => i.Value == 7);
                Assert.True(sent("Trigger_EntryFormAutoPaymentTypeChanged of form RCB_API (7)"));
                Assert.Equal(7, Contract(form).EftInstructions.Value);
                Assert.False(id.Enabled);

                // It labels, shows and enables the id field and gives it a button; the button's index goes back.
                RcbApi(host, "EntryForm_SetAutoPaymentIdLabel");
                RcbApi(host, "EntryForm_ShowAutoPaymentId");
                RcbApi(host, "EntryForm_EnableAutoPaymentId");
                RcbApi(host, "EntryForm_AddAutoPaymentTypeIdButton", "(L) ToolTipText", "Find the card");
                Assert.Equal("Card vault:", ((Control)AddInHost.Get(form, "autoPayment3rdPartyLabel")).Text);
                Assert.True(id.Enabled);
                // The first button added gets index 0, written back into RCB_API's field.
                Assert.Equal((short)0, host.Runtime.GetFieldValue(504, "RCB_API", "RCB_API", "(L) ButtonIndex"));
                id.PerformClick(id.Properties.Buttons[0]);
                Application.DoEvents();
                // A click sends the type, the current (still empty) id and the button index.
                Assert.True(sent("Trigger_EntryFormAutoPaymentIdButtonClicked of form RCB_API (7 , \"\" , 0)"));

                // A typed id is offered to the extension (Changing), then stored and reported (Changed).
                Type(form, "autoPayment3rdPartyTextBox", "TOK-42");
                Assert.True(sent("Trigger_EntryFormAutoPaymentIdChanging of form RCB_API (7 , \"\" , newAutoPaymentId , cancel , exceptionMessage)"));
                Assert.True(sent("Trigger_EntryFormAutoPaymentIdChanged of form RCB_API (7 , \"TOK-42\")"));
                Assert.Equal("TOK-42", Contract(form).AutoPaymentId);

                // An id the extension sets is stored as well; its zoom is sent once it enabled the zoom.
                RcbApi(host, "EntryForm_SetCurrentAutoPaymentId", "(L) AutoPaymentId", "TOK-43");
                Assert.Equal("TOK-43", Contract(form).AutoPaymentId);
                // The label's click only sends the zoom once the zoom has been enabled.
                RcbApi(host, "EntryForm_EnableAutoPaymentIdZoom");
                AddInHost.Call(form, "autoPayment3rdPartyLabel_Click", null, EventArgs.Empty);
                Application.DoEvents();
                Assert.True(sent("Trigger_EntryFormAutoPaymentIdZoomClicked of form RCB_API (7 , \"TOK-43\")"));
            }
        }

        /// <summary>
        /// The status text of the bar item, as a string; Convert.ToString gives "" for a null
        /// value.
        /// </summary>
        private static string Status(RCBContractEntryForm form)
        {
            return Convert.ToString(((DevExpress.XtraBars.BarEditItem)AddInHost.Get(form, "ActivityStatusBarEditItem")).EditValue);
        }

        [Fact]
        public void EditingASavedContractClaimsItUntilSavedAndTheStatusBarFollows()
        {
            using (var host = new AddInHost())
            {
                // A saved contract without lines opens unclaimed, with the no-activity status.
                RCBContractEntryForm form = Saved(host, "BLUEHARBOR");
                Assert.Equal(Text("RCB.Messages", "ActivityStatusNoActivity"), Status(form));

                // The first edit of a saved contract writes an activity row for the current user
                // sa, trimmed of padding for the comparison.
                Type(form, "customerPoNumberTextBox", "PO-7");
                Assert.Equal("sa", Convert.ToString(host.Scalar("SELECT [USERID] FROM [dbo].[EBSACTIVITY]")).Trim());
                Assert.Equal(Text("RCB.Messages", "ActivityStatusLockedExisting"), Status(form));

                // Saving through the toolbar handler removes the lock row and puts the saved
                // message in the status bar.
                AddInHost.Call(form, "saveButton_ItemClick", null, null);
                Application.DoEvents();
                // Convert.ToInt64 keeps the check independent of the integer type the provider
                // returns for COUNT.
                Assert.Equal(0L, Convert.ToInt64(host.Scalar("SELECT COUNT(*) FROM [dbo].[EBSACTIVITY]")));
                Assert.Equal("Contract " + Contract(form).ContractNumber + " has been saved.", Status(form));
            }
        }

        [Fact]
        public void SaveFromTheToolbarStoresTheValueStillBeingTyped()
        {
            using (var host = new AddInHost())
            {
                RCBContractEntryForm form = Saved(host, "BLUEHARBOR");
                // The inner text box is focused and typed into directly, so no Leave runs before
                // the save.
                Control box = (Control)AddInHost.Get(AddInHost.Get(form, "customerPoNumberTextBox"), "InnerControl");
                Assert.True(box.Focus());
                // A click on a bar item takes no focus, so the field is never left.
                box.Text = "PO-9";   // the field is not left: a click on a bar item takes no focus

                ((DevExpress.XtraBars.BarItem)AddInHost.Get(form, "saveButton")).PerformClick();
                Application.DoEvents();

                // The new value reaches the contract table, and the box still shows it after the
                // save.
                Assert.Equal("PO-9", Convert.ToString(host.Scalar("SELECT [ME_Customer_PO_Number] FROM [dbo].[ME50405]")));
                Assert.Equal("PO-9", box.Text);
            }
        }

        [Fact]
        public void AContractClaimedByAnotherUserShowsItAndRefusesTheEdit()
        {
            using (var host = new AddInHost())
            using (var answers = new Answers("OK"))
            {
                AddInHost.SaveSetup();
                string number = AddInHost.SaveContract("BLUEHARBOR");
                // A lock on key "504" plus the contract number is taken for OTHERUSER before the
                // form opens.
                new LannoTro.ActivityTracking.Activity(ThisApplication.GPSession.CurrentCompany.CreateConnection(), "504" + number, "OTHERUSER").Lock();

                // Opening shows at once that another user holds the contract.
                RCBContractEntryForm form = Open(host, number);
                Assert.Equal(Text("RCB.Messages", "ActivityStatusLockedOther"), Status(form));

                // The edit asks for a lock, which fails; the warning joins the resource text with
                // the name of the lock's owner.
                Type(form, "customerPoNumberTextBox", "PO-8");

                Assert.Equal(new[] { Text("RCB.Warnings", "CouldNotCreateActivityLock") + " The contract is locked by the user 'OTHERUSER'." }, answers.Texts);
                // The typed PO number is dropped from the contract.
                Assert.Equal("", Contract(form).CustomerPoNumber);   // the contract is read again, without the edit
                // The lock row is left as it was, still owned by OTHERUSER.
                Assert.Equal("OTHERUSER", Convert.ToString(host.Scalar("SELECT [USERID] FROM [dbo].[EBSACTIVITY]")).Trim());
                Assert.Equal(Text("RCB.Messages", "ActivityStatusLockedOther"), Status(form));
            }
        }

        [Fact]
        public void TheCommentWindowTakesTheEnteredCommentBackWhenSaved()
        {
            using (var host = new AddInHost())
            {
                RCBContractEntryForm form = Open(host);
                // Typing THANKS fills the contract's comment text from that comment ID before the
                // window opens.
                Type(form, "commentIdTextBox", "THANKS");

                // The expansion button opens the comment window with the OPEN call logged below,
                // and disables the form while it is open.
                Press(form, "commentIdTextBox", "expansion");
                Assert.True(host.Runtime.IsWindowOpen(504, Comments, Comments));
                Assert.False(form.Enabled);
                Assert.Contains(host.Log, l => l.EndsWith("OPEN of form ME_Contract_Comments (ME_CONTRACT_ENTRY , l_comment , l_comment_text)"));
                Assert.Equal("Thank you for your business.", Contract(form).CommentText);
                Assert.Equal(Contract(form).CommentText, host.Runtime.GetFieldValue(504, Comments, Comments, "Comment Text"));

                // The test plays the user in the comment window: fields set, Save Flag 1, window
                // closed.
                host.Runtime.SetFieldValue(504, Comments, Comments, "Comment ID", "THANKS");
                host.Runtime.SetFieldValue(504, Comments, Comments, "Comment[1]", "Paid by card");
                host.Runtime.SetFieldValue(504, Comments, Comments, "Comment Text", "Paid by card");
                host.Runtime.SetFieldValue(504, Comments, Comments, "(L) Save Flag", (short)1);
                host.Runtime.CloseWindow(504, Comments, Comments);

                // Closing with the save flag hands the window's text back to the contract and
                // enables the form again.
                Assert.Equal("Paid by card", Contract(form).Comment1);
                Assert.Equal("Paid by card", Contract(form).CommentText);
                Assert.True(form.Enabled);
            }
        }

        [Fact]
        public void CancelOfTheCommentPromptKeepsTheCommentWindowOpen()
        {
            // Answer 3 presses the third button of the ask dialog.
            using (var host = new AddInHost())
            using (var dialogs = new Dialogs { Answer = 3 })
            {
                RCBContractEntryForm form = Open(host);
                Press(form, "commentIdTextBox", "expansion");
                host.Runtime.SetFieldValue(504, Comments, Comments, "Comment Text", "Call first");

                // Closing with unsaved text asks once; that answer leaves the window open and the
                // contract's comment empty.
                host.Runtime.CloseWindow(504, Comments, Comments);

                Assert.Single(dialogs.Texts);
                Assert.True(host.Runtime.IsWindowOpen(504, Comments, Comments));
                // The ?? "" makes null and empty text count as the same.
                Assert.Equal("", Contract(form).CommentText ?? "");
            }
        }

        [Fact]
        public void TheRecordNoteOpensForTheContractAndIsRefusedWithoutANumber()
        {
            using (var host = new AddInHost())
            using (var dialogs = new Dialogs())
            {
                // A saved contract, so it has the number a record note needs.
                RCBContractEntryForm form = Saved(host, "BLUEHARBOR");
                // The index set here is replaced by the one the host hands back (0), which shows
                // the note call went through the host.
                Contract(form).NoteIndex = 12m;

                Press(form, "contractNumberTextBox", "note");
                Assert.Contains(host.Log, l => l.EndsWith(": OpenNote"));
                Assert.Equal(0m, Contract(form).NoteIndex);   // the index the host handed back
                Assert.Empty(dialogs.Texts);

                // Clearing the form takes the contract number away, so the note button is refused
                // with the message that a valid contract number is required.
                AddInHost.Call(form, "clearButton_ItemClick", null, null);
                Press(form, "contractNumberTextBox", "note");
                Assert.Contains(Text("RCB.Messages", "ValidContractNumberRequired"), dialogs.Texts);
            }
        }
    }
}
