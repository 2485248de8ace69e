/*
 * Drives the batch invoice setup window end to end through an AddInHost, using its real edits,
 * lookup button, tabs and Save button, then checks what the data session kept. Helpers find
 * controls by name, and warning texts are read from the same resource table the form uses. One
 * test saves a new record and reopens it; the other breaks three fields and checks that each error
 * shows and nothing is stored.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using RCB;
using RCB.DataAccess;
using Xunit;

namespace UI.Tests.Inquiry
{
    /// <summary>
    /// The setup options job (window ME_Batch_Invoice_Setup): RCBSetupOptionsForm driven through its
    /// own edits, lookup and Save button, on a company of the host stand-in.
    /// </summary>
    public class SetupOptionsFormTests
    {
        private static RCBSetupOptionsForm OpenSetup(AddInHost host)
        {
            // The opened form is then fetched from the host by its type, so this must run before
            // Form<RCBSetupOptionsForm>() can find it.
            host.Open("ME_Setup_Batch_Invoice", "ME_Batch_Invoice_Setup", null);
            return host.Form<RCBSetupOptionsForm>();
        }

        private static string Warning(string name)
        {
            // Reading the expected text from the Warnings resources in RCBSetupOptions' assembly
            // keeps the assertions tied to whatever wording the form shows.
            return new System.Resources.ResourceManager("RCB.DataAccess.Warnings", typeof(RCBSetupOptions).Assembly).GetString(name);
        }

        private static BaseEdit Edit(Form form, string name)
        {
            // The cast throws InvalidCastException if the named control is not a DevExpress
            // BaseEdit.
            return (BaseEdit)AddInHost.Get(form, name);
        }

        /// <summary>Shows a tab page, as the user does before editing its fields.</summary>
        private static void ShowTab(Form form, string page)
        {
            ((TabControl)AddInHost.Get(form, "setupTabControl")).SelectedTab = (TabPage)AddInHost.Get(form, page);
            // Processing pending messages lets the tab change finish before the test touches the
            // page's fields.
            Application.DoEvents();
        }

        private static void Save(Form form)
        {
            ((BarButtonItem)AddInHost.Get(form, "saveButton")).PerformClick();
        }

        [Fact]
        public void NewRecordIsEditedSavedAndShownAgain()
        {
            using (AddInHost host = new AddInHost())
            {
                RCBSetupOptionsForm form = OpenSetup(host);
                // With no saved record, the form starts from the default next number
                // CTR000000000001.
                Assert.Equal("CTR000000000001", Edit(form, "nextContractNumberTextBox").EditValue);

                Edit(form, "nextContractNumberTextBox").EditValue = "CTR000000000500";
                ButtonEdit processHold = (ButtonEdit)Edit(form, "processHoldIdTextBox");
                // Clicking the button tagged "lookup" opens the process holds lookup, which the
                // next two runtime calls fill and confirm.
                processHold.PerformClick(processHold.Properties.Buttons.Cast<DevExpress.XtraEditors.Controls.EditorButton>().First(b => "lookup".Equals(b.Tag)));
                host.Runtime.SetFieldValue(0, "SOP_Process_Holds_Lookup", "Process_Holds_Scroll", "Process Hold ID", "CREDIT");
                // Running the Select Button change sends CREDIT back into the edit, as the
                // assertion below checks.
                host.Runtime.RunFieldChange(0, "SOP_Process_Holds_Lookup", "SOP_Process_Holds_Lookup", "Select Button");
                Assert.Equal("CREDIT", processHold.Text);
                ShowTab(form, "roundingTabPage");
                Edit(form, "roundToComboBox").EditValue = RoundingTo.Up;
                ShowTab(form, "labelsTabPage");
                Edit(form, "userDefinedTextLabel1TextBox").EditValue = "Region";
                Edit(form, "userDefinedDateLabel01TextBox").EditValue = "Go-live date";
                // A save that passes validation closes and disposes the form, which is what proves
                // it succeeded.
                Save(form);
                Assert.True(form.IsDisposed);

                // Reopening loads the stored record, so every value below must have round-tripped
                // through Save.
                form = OpenSetup(host);
                Assert.Equal("CTR000000000500", Edit(form, "nextContractNumberTextBox").EditValue);
                Assert.Equal("CREDIT", Edit(form, "processHoldIdTextBox").EditValue);
                ShowTab(form, "roundingTabPage");
                // Same, not Equal: the combo must hold the very RoundingTo.Up instance.
                Assert.Same(RoundingTo.Up, Edit(form, "roundToComboBox").EditValue);
                ShowTab(form, "labelsTabPage");
                Assert.Equal("Region", Edit(form, "userDefinedTextLabel1TextBox").EditValue);
                Assert.Equal("Go-live date", Edit(form, "userDefinedDateLabel01TextBox").EditValue);
                // New contracts are numbered from the saved next number.
                Assert.Equal("CTR000000000500", ThisApplication.RCBDataSession.Contracts.New(true).ContractNumber);
            }
        }

        /// <summary>
        /// The next number is longer than 20 characters and the date label, at 34 characters, is
        /// longer than 30.
        /// </summary>
        [Fact]
        public void ErrorsShowBesideTheirFieldsAndNothingIsSaved()
        {
            using (AddInHost host = new AddInHost())
            using (Dialogs dialogs = new Dialogs())
            {
                RCBSetupOptionsForm form = OpenSetup(host);
                Edit(form, "nextContractNumberTextBox").EditValue = "CTR0000000000000000500";
                Edit(form, "processHoldIdTextBox").EditValue = "NOHOLD";
                ShowTab(form, "labelsTabPage");
                Edit(form, "userDefinedDateLabel01TextBox").EditValue = "Date the service goes live at site";
                Save(form);

                // A failed save leaves the form open.
                Assert.False(form.IsDisposed);
                ErrorProvider errors = (ErrorProvider)AddInHost.Get(form, "errorProvider");
                Assert.Equal(Warning("LengthCannotBeGreaterThan20Chars"), errors.GetError(Edit(form, "nextContractNumberTextBox")));
                Assert.Equal(Warning("ProcessHoldIdDoesNotExist"), errors.GetError(Edit(form, "processHoldIdTextBox")));
                Assert.Equal(Warning("LengthCannotBeGreaterThan30Chars"), errors.GetError(Edit(form, "userDefinedDateLabel01TextBox")));
                // GetError returns an empty string for a control with no error, so the untouched
                // label shows no mark.
                Assert.Equal("", errors.GetError(Edit(form, "userDefinedTextLabel1TextBox")));
                // Exactly one dialog is expected, and it lists the length warnings together.
                string listed = Assert.Single(dialogs.Texts);
                Assert.Contains(Warning("LengthCannotBeGreaterThan20Chars"), listed);
                Assert.Contains(Warning("LengthCannotBeGreaterThan30Chars"), listed);
                // Load returning null shows no record was written by the failed save.
                Assert.Null(ThisApplication.RCBDataSession.Options.Load());
            }
        }
    }
}
