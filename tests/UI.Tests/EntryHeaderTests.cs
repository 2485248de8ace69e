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
    /// zooms, the auto-payment hooks of RCB_API, and the contract's lock. The host's windows (lookups,
    /// comment window, zoom targets) are driven as the host stand-in drives them: their fields are
    /// set and their buttons pushed.
    /// </summary>
    public class EntryHeaderTests
    {
        private const string EntryForm = "ME_Recurring_Contract_Entry_DotNet";
        private const string EntryWindow = "ME_Recurring_Invoice_Maintenance";
        private const string Comments = "ME_Contract_Comments";

        private static RCBContractEntryForm Open(AddInHost host, string controlNumber = null)
        {
            if (ThisApplication.RCBDataSession.Options.Load() == null)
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

        private static void Type(RCBContractEntryForm form, string edit, string text)
        {
            Control control = (Control)AddInHost.Get(form, edit);
            control.Text = text;
            AddInHost.Leave(control);
        }

        /// <summary>Presses the button with the tag (lookup, expansion, note) of one of the form's edits.</summary>
        private static void Press(RCBContractEntryForm form, string edit, string tag)
        {
            ButtonEdit box = (ButtonEdit)AddInHost.Get(form, edit);
            box.PerformClick(box.Properties.Buttons.Cast<EditorButton>().First(b => tag.Equals(b.Tag)));
            Application.DoEvents();
        }

        /// <summary>The user picks a line of a host lookup window and pushes its Select button.</summary>
        private static void Select(AddInHost host, string form, string window, string scroll, string field, string value)
        {
            host.Runtime.SetFieldValue(0, form, scroll, field, value);
            host.Runtime.RunFieldChange(0, form, window, "Select Button");
            Application.DoEvents();
        }

        private static string Text(string resources, string name)
        {
            return new ResourceManager(resources, typeof(ThisApplication).Assembly).GetString(name);
        }

        /// <summary>A saved contract of the customer, with a line when an item is given, shown in the form.</summary>
        private static RCBContractEntryForm Saved(AddInHost host, string customer, string item = null)
        {
            RCBContractEntryForm form = Open(host);
            Type(form, "customerIdTextbox", customer);
            if (item != null)
            {
                var grid = (DevExpress.XtraGrid.GridControl)AddInHost.Get(form, "lineGrid");
                var e = new NavigatorButtonClickEventArgs(grid.EmbeddedNavigator.Buttons.Append);
                AddInHost.Call(form, "lineGrid_EmbeddedNavigator_ButtonClick", grid, e);
                AddInHost.Call(form, "lineGrid_EmbeddedNavigator_AfterButtonClick", grid, e);
                Contract(form).Lines[0].ItemNumber = item;
            }
            AddInHost.Call(form, "saveButton_ItemClick", null, null);
            Application.DoEvents();
            return form;
        }

        /// <summary>Answers the modal dialogs shown while it lives by the button with the caption
        /// (message boxes and ask dialogs alike) and keeps their texts.</summary>
        private sealed class Answers : IDisposable
        {
            private readonly Timer _timer = new Timer { Interval = 50 };
            public readonly System.Collections.Generic.List<string> Texts = new System.Collections.Generic.List<string>();

            public Answers(string caption)
            {
                _timer.Tick += (s, e) =>
                {
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                    {
                        var text = dialog.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                        Texts.Add(text != null ? (string)text.GetValue(dialog) : string.Join("\n", dialog.Controls.OfType<Label>().Select(l => l.Text)));
                        Button button = dialog.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == caption);
                        if (button != null) button.PerformClick(); else dialog.Close();
                    }
                };
                _timer.Start();
            }

            public void Dispose()
            {
                _timer.Dispose();
            }
        }

        private static void Sql(AddInHost host, string sql)
        {
            host.Scalar(sql);
        }

        [Fact]
        public void ACustomerOnHoldIsTakenBackWhenTheUserAnswersNo()
        {
            using (var host = new AddInHost())
            using (var answers = new Answers("No"))
            {
                Sql(host, "UPDATE [dbo].[RM00101] SET [HOLD] = 1 WHERE [CUSTNMBR] = 'GRANITEPEAK'");
                RCBContractEntryForm form = Open(host);
                var customer = (ButtonEdit)AddInHost.Get(form, "customerIdTextbox");
                customer.Focus();   // the user types in the field

                Type(form, "customerIdTextbox", "GRANITEPEAK");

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
            using (var answers = new Answers("Delete"))   // message 10 of the stand-in's main dictionary
            {
                Sql(host, "UPDATE [dbo].[RM00101] SET [INACTIVE] = 1 WHERE [CUSTNMBR] = 'LAKESIDE'");
                RCBContractEntryForm form = Open(host);
                Control customer = (Control)AddInHost.Get(form, "customerIdTextbox");
                customer.Text = "LAKESIDE";

                var e = new CancelEventArgs();
                AddInHost.Call(customer, "OnValidating", e);
                Application.DoEvents();

                Assert.True(e.Cancel);
                Assert.Equal(new[] { "Customer LAKESIDE is inactive. Do you want to continue?" }, answers.Texts);
                Assert.Equal("LAKESIDE", host.Runtime.GetFieldValue(0, "RM_Customer_Maintenance", "RM_Customer_Maintenance", "(L) Temp Control Number"));
            }
        }

        [Fact]
        public void TheCommentLookupSetsTheCommentId()
        {
            using (var host = new AddInHost())
            {
                RCBContractEntryForm form = Open(host);

                Press(form, "commentIdTextBox", "lookup");
                Assert.True(host.Runtime.IsWindowOpen(0, "Comment_Lookup", "Comment_Lookup"));
                Select(host, "Comment_Lookup", "Comment_Lookup", "Comment_Lookup_Scroll", "Comment ID", "THANKS");

                Assert.Equal("THANKS", Contract(form).CommentId);
            }
        }

        [Fact]
        public void TheCommentWindowTakesTheEnteredCommentBackWhenSaved()
        {
            using (var host = new AddInHost())
            {
                RCBContractEntryForm form = Open(host);
                Type(form, "commentIdTextBox", "THANKS");

                Press(form, "commentIdTextBox", "expansion");
                Assert.True(host.Runtime.IsWindowOpen(504, Comments, Comments));
                Assert.False(form.Enabled);
                Assert.Contains(host.Log, l => l.EndsWith("OPEN of form ME_Contract_Comments (ME_CONTRACT_ENTRY , l_comment , l_comment_text)"));
                Assert.Equal("Thank you for your business.", Contract(form).CommentText);
                Assert.Equal(Contract(form).CommentText, host.Runtime.GetFieldValue(504, Comments, Comments, "Comment Text"));

                host.Runtime.SetFieldValue(504, Comments, Comments, "Comment ID", "THANKS");
                host.Runtime.SetFieldValue(504, Comments, Comments, "Comment[1]", "Paid by card");
                host.Runtime.SetFieldValue(504, Comments, Comments, "Comment Text", "Paid by card");
                host.Runtime.SetFieldValue(504, Comments, Comments, "(L) Save Flag", (short)1);
                host.Runtime.CloseWindow(504, Comments, Comments);

                Assert.Equal("Paid by card", Contract(form).Comment1);
                Assert.Equal("Paid by card", Contract(form).CommentText);
                Assert.True(form.Enabled);
            }
        }

        [Fact]
        public void CancelOfTheCommentPromptKeepsTheCommentWindowOpen()
        {
            using (var host = new AddInHost())
            using (var dialogs = new Dialogs { Answer = 3 })
            {
                RCBContractEntryForm form = Open(host);
                Press(form, "commentIdTextBox", "expansion");
                host.Runtime.SetFieldValue(504, Comments, Comments, "Comment Text", "Call first");

                host.Runtime.CloseWindow(504, Comments, Comments);

                Assert.Single(dialogs.Texts);
                Assert.True(host.Runtime.IsWindowOpen(504, Comments, Comments));
                Assert.Equal("", Contract(form).CommentText ?? "");
            }
        }

        [Fact]
        public void TheRecordNoteOpensForTheContractAndIsRefusedWithoutANumber()
        {
            using (var host = new AddInHost())
            using (var dialogs = new Dialogs())
            {
                RCBContractEntryForm form = Saved(host, "BLUEHARBOR");
                Contract(form).NoteIndex = 12m;

                Press(form, "contractNumberTextBox", "note");
                Assert.Contains(host.Log, l => l.EndsWith(": OpenNote"));
                Assert.Equal(0m, Contract(form).NoteIndex);   // the index the host handed back
                Assert.Empty(dialogs.Texts);

                AddInHost.Call(form, "clearButton_ItemClick", null, null);
                Press(form, "contractNumberTextBox", "note");
                Assert.Contains(Text("RCB.Messages", "ValidContractNumberRequired"), dialogs.Texts);
            }
        }
    }
}
