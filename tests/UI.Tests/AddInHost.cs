using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RCB;

// The add-in keeps the host and its sessions in static fields, so its tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace UI.Tests.Inquiry
{
    /// <summary>
    /// The add-in started as the host starts it (Startup, AfterStartup) over a fresh seeded company
    /// of the host stand-in's runtime. Open raises a hooked host window's Loaded event, as GP does.
    /// </summary>
    internal sealed class AddInHost : IDisposable
    {
        private const BindingFlags Members = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
        private readonly string _db = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
        private readonly ThisApplication _addIn = new ThisApplication();

        public AddInHost()
        {
            // As the host stand-in, in the US host's culture whatever the machine's.
            System.Globalization.CultureInfo.DefaultThreadCurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            Runtime = new GPHost.HostRuntime(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Dictionary.txt"), _db);
            Runtime.Log = s => Log.Add(s);
            // The host's main window: the MDI parent of the forms and the queue of QueueInvoke.
            Runtime.MainForm = new Form { IsMdiContainer = true, Size = new System.Drawing.Size(1100, 800) };
            Runtime.MainForm.Show();
            _addIn.Startup(Runtime);
            _addIn.AfterStartup();
        }

        public GPHost.HostRuntime Runtime { get; private set; }

        /// <summary>What the runtime logged (calls it does not rebuild, skipped statements).</summary>
        public readonly List<string> Log = new List<string>();

        public void Open(string form, string window, string controlNumber)
        {
            if (controlNumber != null)
            {
                Runtime.SetFieldValue(504, form, window, "(L) Temp Control Number", controlNumber);
            }
            Runtime.CloseWindow(504, form, window);
            Runtime.OpenWindow(504, form, window);
            Application.DoEvents();
        }

        public T Form<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().LastOrDefault();
        }

        /// <summary>Saves a new setup record with process hold CREDIT.</summary>
        public static void SaveSetup()
        {
            RCB.DataAccess.RCBSetupOptions options = ThisApplication.RCBDataSession.Options.New();
            options.ProcessHoldId = "CREDIT";
            ThisApplication.RCBDataSession.Options.Save(options);
        }

        /// <summary>Saves a new contract for the customer, with one monthly line of the item (none: no
        /// line); gives its number.</summary>
        public static string SaveContract(string customer, string item = null)
        {
            RCB.DataAccess.RCBDataSession session = ThisApplication.RCBDataSession;
            RCB.DataAccess.RCBContract contract = session.Contracts.New(true);
            contract.CustomerNumber = customer;
            if (item != null)
            {
                RCB.DataAccess.RCBContractLine line = contract.Lines.Add();
                line.ItemNumber = item;
                line.UnitOfMeasureId = "Month";
                line.SalesAccount = "000-4100-00";
                line.MarkdownAccount = "000-4150-00";
                line.CostOfSalesAccount = "000-5100-00";
                line.IsContractPrice = true;
                line.UnitPrice = 30m;
                line.LineBillingFrequency = RCB.DataAccess.BillingFrequency.Monthly;
                line.BillingDay = RCB.DataAccess.BillingDay.Day1;
                line.BillingStartDate = new DateTime(2024, 1, 1);
            }
            session.Contracts.Save(contract);
            return contract.ContractNumber;
        }

        public static object Get(object target, string member)
        {
            Type type = target as Type ?? target.GetType();
            object instance = target is Type ? null : target;
            for (; type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(member, Members | BindingFlags.DeclaredOnly);
                if (field != null) return field.GetValue(instance);
                PropertyInfo property = type.GetProperty(member, Members | BindingFlags.DeclaredOnly);
                if (property != null) return property.GetValue(instance, null);
            }
            throw new MissingMemberException(member);
        }

        /// <summary>Calls a form's own (private) method or event handler.</summary>
        public static object Call(object target, string method, params object[] args)
        {
            MethodInfo info = target.GetType().GetMethods(Members).First(m => m.Name == method && m.GetParameters().Length == args.Length);
            try
            {
                return info.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>Validates a control as leaving it does (its bindings write, then Validated runs).</summary>
        public static void Leave(Control control)
        {
            Call(control, "OnValidating", new System.ComponentModel.CancelEventArgs());
            Call(control, "OnValidated", EventArgs.Empty);
            Application.DoEvents();
        }

        /// <summary>Runs the SQL; a contract number given is its @ContractNumber.</summary>
        public object Scalar(string sql, string contractNumber = null)
        {
            using (var connection = ThisApplication.HostApplication.CreateDbConnection(Jalvanix.DexToNET.DefaultDb.GreatPlains))
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    if (contractNumber != null)
                    {
                        var parameter = command.CreateParameter();
                        parameter.ParameterName = "@ContractNumber";
                        parameter.Value = contractNumber;
                        command.Parameters.Add(parameter);
                    }
                    return command.ExecuteScalar();
                }
            }
        }

        public void Dispose()
        {
            Application.DoEvents();
            foreach (Form form in Application.OpenForms.OfType<RCBBaseForm>().ToArray())
            {
                form.Dispose();
            }
            _addIn.Shutdown();
            Runtime.MainForm.Dispose();
            File.Delete(_db);
        }
    }

    /// <summary>
    /// Closes the modal message boxes, ask dialogs and exception dialogs the forms show while it
    /// lives (an ask dialog gets button number Answer, a message box MessageBoxAnswer, an exception
    /// dialog is ignored), and keeps their texts.
    /// </summary>
    internal sealed class Dialogs : IDisposable
    {
        private readonly Timer _timer = new Timer { Interval = 50 };
        public readonly List<string> Texts = new List<string>();
        public int Answer = 1;

        /// <summary>The message box button to press (1 = OK/Yes, 2 = No/Cancel, ...); 0 closes it unanswered.</summary>
        public int MessageBoxAnswer = 0;

        public Dialogs()
        {
            _timer.Tick += (s, e) =>
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                {
                    FieldInfo messageBoxText = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (messageBoxText != null)
                    {
                        // Mono's message box: its text and its buttons are its own fields.
                        Texts.Add((string)messageBoxText.GetValue(dialog));
                        Button[] buttons = (Button[])dialog.GetType().GetField("buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                        Button answer = buttons == null ? null : buttons.Where(b => b != null).ElementAtOrDefault(MessageBoxAnswer - 1);
                        if (answer != null) answer.PerformClick(); else dialog.Close();
                    }
                    else if (dialog is ThreadExceptionDialog)
                    {
                        Texts.Add(string.Join("\n", dialog.Controls.OfType<Control>().Select(c => c.Text)));
                        dialog.DialogResult = DialogResult.Ignore;
                    }
                    else
                    {
                        Texts.Add(string.Join("\n", dialog.Controls.OfType<Label>().Select(l => l.Text)));
                        dialog.Controls.OfType<Button>().ElementAt(Answer - 1).PerformClick();
                    }
                }
            };
            _timer.Start();
        }

        public void Dispose()
        {
            _timer.Dispose();
        }
    }
}
