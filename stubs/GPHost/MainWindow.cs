// Stand-in for the main window of Microsoft Dynamics GP: the MDI parent of the add-in's forms, with one
// menu entry for each host window the RCB add-in hooks. It loads the add-in (RCB.ThisApplication, a
// hosted application: Startup(IServiceProvider), AfterStartup(), Shutdown()) and hands Startup a service
// provider that serves the runtime (HostRuntime, which implements IDexRuntime).
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace GPHost
{
    /// <summary>
    /// Builds the MDI host form: a fixed menu opens each hooked host window, a toolbar box supplies
    /// the temp control number written into that window's field before it opens, and a log list
    /// mirrors everything the runtime logs. When the form is first shown, it loads the add-in
    /// assembly by reflection, calls Startup with the runtime as the service provider and then
    /// AfterStartup; closing the form calls Shutdown. Runtime events for windows that load or close
    /// show or close plain views of windows that are not hooked, and they rebuild the Windows and
    /// Additional menus.
    /// </summary>
    public class MainWindow : Form
    {
        /// <summary>The host windows the add-in hooks: menu text, form, window (all of product 504).</summary>
        private static readonly string[][] HookedWindows =
        {
            new[] { "ME_Batch_Invoice_Setup", "ME_Setup_Batch_Invoice", "ME_Batch_Invoice_Setup" },
            new[] { "ME_Recurring_Invoice_Maintenance", "ME_Recurring_Contract_Entry_DotNet", "ME_Recurring_Invoice_Maintenance" },
            new[] { "ME_Recurring_Invoice_Maintenance_Inquiry", "ME_Recurring_Contract_Inquiry_DotNet", "ME_Recurring_Invoice_Maintenance_Inquiry" },
        };
        private const short RcbProductId = 504;
        private const string TempControlNumber = "(L) Temp Control Number";

        private readonly HostRuntime _runtime;
        private readonly string _addInPath;
        private readonly string _openAtStart;
        private readonly ToolStripTextBox _controlNumber = new ToolStripTextBox { Width = 200 };
        private readonly ToolStripStatusLabel _status = new ToolStripStatusLabel { Spring = true, TextAlign = ContentAlignment.MiddleLeft };
        private readonly ListBox _log = new ListBox { Dock = DockStyle.Bottom, Height = 110, IntegralHeight = false };
        private readonly ToolStripMenuItem _additional = new ToolStripMenuItem("Additional") { Visible = false };
        private readonly ToolStripMenuItem _openWindows = new ToolStripMenuItem("Windows");
        private object _addIn;

        public MainWindow(HostRuntime runtime, string addInPath, string openAtStart, string controlNumber)
        {
            _runtime = runtime;
            _addInPath = addInPath;
            _openAtStart = openAtStart;
            _runtime.MainForm = this;
            Action<string> console = _runtime.Log;
            _runtime.Log = s => { console(s); AddLog(s); };
            _runtime.MenuItemsChanged += (s, e) => BuildAdditionalMenu();
            _runtime.RuntimeEvent += OnRuntimeEvent;

            Text = "Dynamics GP stand-in (GPHost)";
            IsMdiContainer = true;
            Size = new Size(1200, 860);
            StartPosition = FormStartPosition.CenterScreen;

            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem file = new ToolStripMenuItem("File");
            file.DropDownItems.Add("Exit", null, (s, e) => Close());
            ToolStripMenuItem windows = new ToolStripMenuItem("Recurring Billing");
            foreach (string[] hooked in HookedWindows)
            {
                string[] h = hooked;
                windows.DropDownItems.Add(h[0] + "  (form " + h[1] + ")", null, (s, e) => OpenHookedWindow(h));
            }
            menu.Items.Add(file);
            menu.Items.Add(windows);
            menu.Items.Add(_openWindows);
            BuildWindowsMenu();
            menu.Items.Add(_additional);
            MainMenuStrip = menu;

            ToolStrip tools = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
            tools.Items.Add(new ToolStripLabel(TempControlNumber));
            tools.Items.Add(_controlNumber);
            _controlNumber.Text = controlNumber ?? "";

            StatusStrip status = new StatusStrip();
            status.Items.Add(_status);

            Controls.Add(_log);
            Controls.Add(tools);
            Controls.Add(menu);
            Controls.Add(status);
        }

        private void AddLog(string line)
        {
            if (IsDisposed) return;
            _log.Items.Add(DateTime.Now.ToString("HH:mm:ss ") + line);
            _log.TopIndex = Math.Max(0, _log.Items.Count - 1);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            LoadAddIn();
            if (!string.IsNullOrEmpty(_openAtStart))
            {
                string[] hooked = Array.Find(HookedWindows, h => string.Equals(h[0], _openAtStart, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(h[1], _openAtStart, StringComparison.OrdinalIgnoreCase));
                if (hooked != null) OpenHookedWindow(hooked); else AddLog("no host window " + _openAtStart);
            }
        }

        private void LoadAddIn()
        {
            try
            {
                if (!System.IO.File.Exists(_addInPath))
                {
                    throw new System.IO.FileNotFoundException("file not found");
                }
                // Assemblies the add-in names by name only (e.g. resource readers) are found beside it.
                string addInFolder = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(_addInPath));
                AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
                {
                    string file = System.IO.Path.Combine(addInFolder, new AssemblyName(e.Name).Name + ".dll");
                    return System.IO.File.Exists(file) ? Assembly.LoadFrom(file) : null;
                };
                Assembly assembly = Assembly.LoadFrom(_addInPath);
                Type type = assembly.GetType("RCB.ThisApplication", true);
                _addIn = Activator.CreateInstance(type);
                type.GetMethod("Startup", new[] { typeof(IServiceProvider) }).Invoke(_addIn, new object[] { _runtime });
                type.GetMethod("AfterStartup", Type.EmptyTypes).Invoke(_addIn, null);
                SetStatus("Add-in loaded: " + assembly.GetName().Name + " — company database " + _runtime.Database.Path);
            }
            catch (Exception ex)
            {
                _addIn = null;
                Exception inner = ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex;
                SetStatus("The add-in could not be loaded (" + _addInPath + "): " + inner.Message);
                Console.Error.WriteLine("[GPHost] add-in not loaded: " + (inner is System.IO.FileNotFoundException ? inner.Message : inner.ToString()));
            }
        }

        /// <summary>Opens a host window as GP does: the control number goes into its field, then Loaded.</summary>
        private void OpenHookedWindow(string[] hooked)
        {
            try
            {
                if (_runtime.GetWindowFields(RcbProductId, hooked[1], hooked[2]).Length > 0)
                {
                    _runtime.SetFieldValue(RcbProductId, hooked[1], hooked[2], TempControlNumber, _controlNumber.Text.Trim());
                }
                if (_addIn == null)
                {
                    SetStatus("Window " + hooked[2] + " opened, but the add-in is not loaded, so nothing shows it.");
                }
                _runtime.CloseWindow(RcbProductId, hooked[1], hooked[2]);
                _runtime.OpenWindow(RcbProductId, hooked[1], hooked[2]);
            }
            catch (Exception ex)
            {
                Exception inner = ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex;
                AddLog("error opening " + hooked[2] + ": " + inner.Message);
                Console.Error.WriteLine("[GPHost] error opening " + hooked[2] + ": " + inner);
            }
        }

        /// <summary>
        /// A window opened by the add-in or a script (not one of the hooked windows, which the add-in
        /// replaces by its own forms) is shown plainly; a window the runtime closes is closed.
        /// </summary>
        private void OnRuntimeEvent(object sender, Jalvanix.DexToNET.Interface.DexRuntimeEventArgs e)
        {
            if (e.Kind != Jalvanix.DexToNET.Interface.DexRuntimeEventKind.WindowLoaded && e.Kind != Jalvanix.DexToNET.Interface.DexRuntimeEventKind.WindowClosed) return;
            FormState form = _runtime.Form(e.ProductId, e.Form);
            if (IsHandleCreated) BeginInvoke((Action)BuildWindowsMenu);
            DexWindowView view = null;
            foreach (Form child in MdiChildren)
            {
                if (child is DexWindowView && ((DexWindowView)child).Shows(form, e.Window)) view = (DexWindowView)child;
            }
            if (e.Kind == Jalvanix.DexToNET.Interface.DexRuntimeEventKind.WindowClosed)
            {
                if (view != null) view.CloseByRuntime();
                return;
            }
            if (Array.Exists(HookedWindows, h => string.Equals(h[1], e.Form, StringComparison.OrdinalIgnoreCase)) || form.Definition == null) return;
            WindowDef window = form.Definition.Window(e.Window, false);
            if (window != null) ShowWindow(form, window);
        }

        private void ShowWindow(FormState form, WindowDef window)
        {
            DexWindowView view = null;
            foreach (Form child in MdiChildren)
            {
                if (child is DexWindowView && ((DexWindowView)child).Shows(form, window.Name)) view = (DexWindowView)child;
            }
            if (view == null)
            {
                view = new DexWindowView(_runtime, form, window) { MdiParent = this };
                view.Show();
            }
            view.Activate();
        }

        /// <summary>The Windows menu lists the open host windows (hidden ones included) to show them.</summary>
        private void BuildWindowsMenu()
        {
            _openWindows.DropDownItems.Clear();
            foreach (FormState form in _runtime.FormStates)
            {
                if (form.Definition == null) continue;
                foreach (string name in form.OpenWindows)
                {
                    WindowDef window = form.Definition.Window(name, false);
                    if (window == null || Array.Exists(HookedWindows, h => string.Equals(h[1], form.Name, StringComparison.OrdinalIgnoreCase))) continue;
                    FormState f = form;
                    _openWindows.DropDownItems.Add(window.Name + "  (" + form.Name + ")", null, (s, e) => ShowWindow(f, window));
                }
            }
            if (_openWindows.DropDownItems.Count == 0) _openWindows.DropDownItems.Add(new ToolStripMenuItem("(no open windows)") { Enabled = false });
        }

        private void BuildAdditionalMenu()
        {
            _additional.DropDownItems.Clear();
            foreach (HostMenuItem item in _runtime.MenuItems)
            {
                HostMenuItem i = item;
                _additional.DropDownItems.Add(i.Caption + "  (" + i.Form + ")", null, (s, e) => _runtime.ClickMenuItem(i));
            }
            _additional.Visible = _additional.DropDownItems.Count > 0;
        }

        private void SetStatus(string text)
        {
            _status.Text = text;
            AddLog(text);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (_addIn != null)
            {
                try
                {
                    _addIn.GetType().GetMethod("Shutdown", Type.EmptyTypes).Invoke(_addIn, null);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("[GPHost] add-in shutdown failed: " + ex);
                }
                _addIn = null;
            }
            base.OnFormClosed(e);
        }
    }
}
