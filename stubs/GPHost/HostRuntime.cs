// Stand-in for the Dexterity runtime of Dynamics GP, seen by Jalvanix.DexToNET through
// Jalvanix.DexToNET.Interface.IDexRuntime: the dictionary (DexDictionary), open forms and windows with
// their field values kept in memory, runtime events, the script runner (ScriptRunner) and the company
// database (CompanyDatabase).
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Jalvanix.DexToNET;
using Jalvanix.DexToNET.Interface;

namespace GPHost
{
    /// <summary>A form at run time: open or not, and the values of its windows' fields.</summary>
    public class FormState
    {
        public short ProductId;
        public string Name;
        public FormDef Definition;
        public bool IsOpen;
        public readonly HashSet<string> OpenWindows = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        public readonly Dictionary<string, object> Values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        public readonly HashSet<string> Locked = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
    }

    /// <summary>A menu item DexToNET added to a form.</summary>
    public class HostMenuItem
    {
        public short ProductId;
        public string Form;
        public string Caption;
        public string Accelerator;
    }

    public class HostRuntime : IDexRuntime, IServiceProvider
    {
        private readonly DexDictionary _dictionary;
        private readonly CompanyDatabase _database;
        private readonly Dictionary<string, FormState> _forms = new Dictionary<string, FormState>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, object> _globals = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private IDbConnection _scriptConnection;
        private short _activeProduct;
        private string _activeForm, _activeWindow;

        /// <summary>
        /// Creates the runtime over a dictionary file and a company database file; the database is
        /// created and seeded when it does not exist. scriptFolder holds EBSACTIVITY.sql and Seed.sql
        /// (by default the folder of the dictionary file).
        /// </summary>
        public HostRuntime(string dictionaryPath, string databasePath, string scriptFolder = null)
        {
            _dictionary = DexDictionary.Load(dictionaryPath);
            _database = new CompanyDatabase(databasePath, _dictionary);
            _database.EnsureCreated(scriptFolder ?? Path.GetDirectoryName(Path.GetFullPath(dictionaryPath)));
            RuntimePath = AppDomain.CurrentDomain.BaseDirectory;
            MenuItems = new List<HostMenuItem>();
            Log = s => Console.WriteLine("[GPHost] " + s);
            // These globals are fixed values set once here, whereas Dynamics GP fills User ID,
            // User Name, the company globals and User Date from the user who logged in and the
            // company they chose.
            _globals["User ID"] = "sa";
            _globals["User Name"] = "System Administrator";
            _globals["Intercompany ID"] = "TWO";
            _globals["Company ID"] = (short)1;
            _globals["Company Name"] = "Fabrikam Stand-in Company";
            _globals["User Date"] = DateTime.Today;
            _globals["Account Segment Seperator"] = "-";
        }

        public DexDictionary Dictionary { get { return _dictionary; } }
        public CompanyDatabase Database { get { return _database; } }

        /// <summary>Where the runtime writes what it does not rebuild (calls, skipped statements).</summary>
        public Action<string> Log { get; set; }

        /// <summary>Globals (User ID, Intercompany ID, User Date, ...); the host may set them.</summary>
        public Dictionary<string, object> Globals { get { return _globals; } }

        public List<HostMenuItem> MenuItems { get; private set; }

        /// <summary>Raised when DexToNET adds or removes a menu item.</summary>
        public event EventHandler MenuItemsChanged;

        internal IDbConnection ScriptConnection
        {
            get
            {
                if (_scriptConnection == null)
                {
                    _scriptConnection = _database.CreateConnection();
                    _scriptConnection.Open();
                }
                return _scriptConnection;
            }
        }

        public object GetService(Type serviceType)
        {
            return serviceType.IsInstanceOfType(this) ? this : null;
        }

        #region Dictionary

        public short MainProductId { get { return 0; } }

        public short[] GetProductIds()
        {
            return new List<short>(_dictionary.Products.Keys).ToArray();
        }

        public string GetProductName(short productId)
        {
            return Product(productId).Name;
        }

        public string[] GetFormNames(short productId)
        {
            return new List<string>(Product(productId).Forms.Keys).ToArray();
        }

        public string[] GetWindowNames(short productId, string form)
        {
            return WindowNames(productId, form, false);
        }

        public string[] GetScrollingWindowNames(short productId, string form)
        {
            return WindowNames(productId, form, true);
        }

        private string[] WindowNames(short productId, string form, bool scrolling)
        {
            FormDef def;
            if (!Product(productId).Forms.TryGetValue(form, out def)) return new string[0];
            return def.Windows.FindAll(w => w.IsScrolling == scrolling).ConvertAll(w => w.Name).ToArray();
        }

        public DexFieldInfo[] GetWindowFields(short productId, string form, string window)
        {
            FormDef def;
            if (!Product(productId).Forms.TryGetValue(form, out def)) return new DexFieldInfo[0];
            WindowDef w = def.Window(window, false) ?? def.Window(window, true);
            return w == null ? new DexFieldInfo[0] : w.Fields.ConvertAll(FieldInfo).ToArray();
        }

        public string[] GetTableNames(short productId)
        {
            return new List<string>(Product(productId).Tables.Keys).ToArray();
        }

        public DexTableInfo GetTable(short productId, string table)
        {
            TableDef def;
            if (!Product(productId).Tables.TryGetValue(table, out def)) return null;
            return new DexTableInfo
            {
                Name = def.Name,
                DisplayName = def.Name.Replace('_', ' '),
                PhysicalName = def.PhysicalName,
                Fields = def.Fields.ConvertAll(FieldInfo).ToArray(),
                Keys = def.Keys.ConvertAll(k => new DexKeyInfo { Name = k.Name, FieldNames = k.Fields.ConvertAll(f => f.Name).ToArray() }).ToArray()
            };
        }

        private static DexFieldInfo FieldInfo(FieldDef field)
        {
            DexControlType type;
            switch (field.Type)
            {
                case DexType.Boolean: type = DexControlType.Boolean; break;
                case DexType.Integer: type = DexControlType.Integer; break;
                case DexType.Long: type = DexControlType.Long; break;
                case DexType.Currency: type = DexControlType.Currency; break;
                case DexType.Date: type = DexControlType.Date; break;
                case DexType.Text: type = DexControlType.Text; break;
                default: type = DexControlType.String; break;
            }
            return new DexFieldInfo { Name = field.Name, PhysicalName = field.PhysicalName, ControlType = type, ArraySize = field.ArraySize };
        }

        public object GetGlobal(short productId, string name)
        {
            object value;
            return _globals.TryGetValue(name, out value) ? value : null;
        }

        public object GetConstant(short productId, string name)
        {
            int value;
            if (Product(productId).Constants.TryGetValue(name, out value)) return value;
            if (Product(MainProductId).Constants.TryGetValue(name, out value)) return value;
            return null;
        }

        public string GetMessage(short productId, int messageId)
        {
            string text;
            return Product(productId).Messages.TryGetValue(messageId, out text) ? text : "";
        }

        private ProductDef Product(short productId)
        {
            ProductDef product;
            if (!_dictionary.Products.TryGetValue(productId, out product))
            {
                throw new ArgumentException("No product " + productId + " is installed.", "productId");
            }
            return product;
        }

        /// <summary>A table of the product, else of the main product, else of another product.</summary>
        internal TableDef FindTable(short productId, string name)
        {
            TableDef table;
            if (Product(productId).Tables.TryGetValue(name, out table)) return table;
            if (Product(MainProductId).Tables.TryGetValue(name, out table)) return table;
            foreach (ProductDef product in _dictionary.Products.Values)
            {
                if (product.Tables.TryGetValue(name, out table)) return table;
            }
            return null;
        }

        /// <summary>The first field of that name in the product's (or the main product's) tables and windows.</summary>
        internal FieldDef FindFieldDefinition(short productId, string name)
        {
            foreach (short id in new[] { productId, MainProductId })
            {
                foreach (TableDef table in Product(id).Tables.Values)
                {
                    FieldDef field = table.Field(name);
                    if (field != null) return field;
                }
                foreach (FormDef form in Product(id).Forms.Values)
                {
                    foreach (WindowDef window in form.Windows)
                    {
                        FieldDef field = window.Field(name);
                        if (field != null) return field;
                    }
                }
            }
            return null;
        }

        #endregion

        #region Forms and windows

        /// <summary>The run-time state of a form; forms the dictionary lacks are kept too (plainly).</summary>
        internal FormState Form(short productId, string form)
        {
            FormDef def;
            short owner = productId;
            if (!Product(productId).Forms.TryGetValue(form, out def))
            {
                // A script of one product may open a form of another (the main product first).
                List<short> others = new List<short> { MainProductId };
                others.AddRange(_dictionary.Products.Keys);
                foreach (short id in others)
                {
                    if (Product(id).Forms.TryGetValue(form, out def))
                    {
                        owner = id;
                        break;
                    }
                }
            }
            string key = owner + "/" + (def != null ? def.Name : form);
            FormState state;
            if (!_forms.TryGetValue(key, out state))
            {
                state = new FormState { ProductId = owner, Name = def != null ? def.Name : form, Definition = def };
                _forms[key] = state;
                if (def == null) Log("form " + form + " is not in the dictionary; kept in memory only");
            }
            return state;
        }

        /// <summary>All forms used so far.</summary>
        internal IEnumerable<FormState> FormStates { get { return _forms.Values; } }

        /// <summary>The form of a window named in a script ("of window W [of form F]").</summary>
        internal FormState FormOfWindow(short productId, string form, string window)
        {
            if (form != null) return Form(productId, form);
            foreach (short id in new[] { productId, MainProductId })
            {
                foreach (FormDef def in Product(id).Forms.Values)
                {
                    if (def.Window(window, false) != null || def.Window(window, true) != null) return Form(id, def.Name);
                }
            }
            return Form(productId, window);
        }

        internal FieldDef WindowFieldDefinition(FormState form, string window, string field)
        {
            if (form.Definition == null) return null;
            WindowDef w = form.Definition.Window(window, false) ?? form.Definition.Window(window, true);
            return w == null ? null : w.Field(field);
        }

        private DexRuntimeEventArgs Raise(DexRuntimeEventKind kind, short productId, string form, string window, string field, string name)
        {
            DexRuntimeEventArgs e = new DexRuntimeEventArgs { Kind = kind, ProductId = productId, Form = form, Window = window, Field = field, Name = name };
            EventHandler<DexRuntimeEventArgs> handler = RuntimeEvent;
            if (handler != null) handler(this, e);
            return e;
        }

        public event EventHandler<DexRuntimeEventArgs> RuntimeEvent;

        public bool IsFormOpen(short productId, string form)
        {
            return Form(productId, form).IsOpen;
        }

        /// <summary>Opens the form and its main (first) window, which raises WindowLoaded. A form whose
        /// main window is hidden opens without it, as GP opens such forms: the window opens when it
        /// is opened itself (OpenWindow).</summary>
        public void OpenForm(short productId, string form)
        {
            FormState fs = Form(productId, form);
            WindowDef main = fs.Definition == null ? null : fs.Definition.Windows.Find(w => !w.IsScrolling);
            if (main != null && !main.Hidden)
            {
                OpenWindow(fs.ProductId, fs.Name, main.Name);
            }
            else
            {
                fs.IsOpen = true;
            }
        }

        public void CloseForm(short productId, string form)
        {
            FormState fs = Form(productId, form);
            foreach (string window in new List<string>(fs.OpenWindows))
            {
                if (!CloseWindow(fs.ProductId, fs.Name, window)) return;
            }
            fs.IsOpen = false;
        }

        public bool IsWindowOpen(short productId, string form, string window)
        {
            return Form(productId, form).OpenWindows.Contains(window);
        }

        public void OpenWindow(short productId, string form, string window)
        {
            FormState fs = Form(productId, form);
            fs.IsOpen = true;
            fs.OpenWindows.Add(window);
            _activeProduct = fs.ProductId;
            _activeForm = fs.Name;
            _activeWindow = window;
            Raise(DexRuntimeEventKind.WindowLoaded, fs.ProductId, fs.Name, window, null, null);
            Raise(DexRuntimeEventKind.WindowActivated, fs.ProductId, fs.Name, window, null, null);
        }

        /// <summary>Closes a window unless a WindowClosing handler cancels; false when cancelled.</summary>
        public bool CloseWindow(short productId, string form, string window)
        {
            FormState fs = Form(productId, form);
            if (!fs.OpenWindows.Contains(window)) return true;
            if (Raise(DexRuntimeEventKind.WindowClosing, fs.ProductId, fs.Name, window, null, null).Cancel) return false;
            fs.OpenWindows.Remove(window);
            if (fs.OpenWindows.Count == 0) fs.IsOpen = false;
            if (string.Equals(_activeForm, fs.Name, StringComparison.OrdinalIgnoreCase) && string.Equals(_activeWindow, window, StringComparison.OrdinalIgnoreCase))
            {
                _activeForm = _activeWindow = null;
            }
            Raise(DexRuntimeEventKind.WindowClosed, fs.ProductId, fs.Name, window, null, null);
            return true;
        }

        public string GetWindowTitle(short productId, string form, string window)
        {
            // The title here is only the window name with underscores turned into blanks. Dynamics
            // GP returns the title defined for the window in its dictionary, which can differ from
            // the name.
            return window.Replace('_', ' ');
        }

        public bool GetActiveWindow(out short productId, out string form, out string window)
        {
            productId = _activeProduct;
            form = _activeForm;
            window = _activeWindow;
            return _activeWindow != null;
        }

        public void AddMenuItem(short productId, string form, string caption, string accelerator)
        {
            MenuItems.Add(new HostMenuItem { ProductId = productId, Form = form, Caption = caption, Accelerator = accelerator });
            if (MenuItemsChanged != null) MenuItemsChanged(this, EventArgs.Empty);
        }

        public void RemoveMenuItem(short productId, string form, string caption)
        {
            MenuItems.RemoveAll(m => m.ProductId == productId && m.Form == form && m.Caption == caption);
            if (MenuItemsChanged != null) MenuItemsChanged(this, EventArgs.Empty);
        }

        /// <summary>The host runs a menu item DexToNET added.</summary>
        public void ClickMenuItem(HostMenuItem item)
        {
            Raise(DexRuntimeEventKind.MenuItemClicked, item.ProductId, item.Form, null, null, item.Caption);
        }

        public void RunReport(short productId, string report, string restriction)
        {
            // Only a log line is written and no report is produced, whereas Dexterity runs the
            // named report with the given restriction.
            Log("report (not rebuilt): " + report + " where " + restriction);
        }

        internal void RaiseProcedure(short productId, string form, string procedure)
        {
            Raise(DexRuntimeEventKind.ProcedureExecuted, Form(productId, form).ProductId, form, null, null, procedure);
        }

        #endregion

        #region Window fields

        public object GetFieldValue(short productId, string form, string window, string field)
        {
            FormState fs = Form(productId, form);
            object value;
            if (fs.Values.TryGetValue(window + "/" + field, out value)) return value;
            FieldDef def = WindowFieldDefinition(fs, window, field);
            return def == null ? null : DexTypes.Empty(def.Type);
        }

        /// <summary>Raised when a window field gets a value (so that a shown window can display it).</summary>
        internal event Action<FormState, string, string> FieldValueSet;

        public void SetFieldValue(short productId, string form, string window, string field, object value)
        {
            FormState fs = Form(productId, form);
            FieldDef def = WindowFieldDefinition(fs, window, field);
            fs.Values[window + "/" + field] = def == null ? value : DexTypes.Convert(value, def.Type);
            if (FieldValueSet != null) FieldValueSet(fs, window, field);
        }

        /// <summary>Runs the field's change script: a push button raises FieldValueChanging first.</summary>
        public void RunFieldChange(short productId, string form, string window, string field)
        {
            FormState fs = Form(productId, form);
            if (Raise(DexRuntimeEventKind.FieldValueChanging, fs.ProductId, fs.Name, window, field, null).Cancel) return;
            Raise(DexRuntimeEventKind.FieldValueChanged, fs.ProductId, fs.Name, window, field, null);
        }

        public void SetFieldLocked(short productId, string form, string window, string field, bool locked)
        {
            FormState fs = Form(productId, form);
            if (locked) fs.Locked.Add(window + "/" + field); else fs.Locked.Remove(window + "/" + field);
        }

        /// <summary>
        /// The empty body leaves the focus where it was, whereas Dexterity's focus statement moves
        /// the focus to the named field.
        /// </summary>
        public void FocusField(short productId, string form, string window, string field)
        {
        }

        #endregion

        #region Scripts, database, host

        public void ExecuteScript(short productId, string script, IDataHandler handler)
        {
            Product(productId);
            new ScriptRunner(this, productId, handler).Run(script);
        }

        public IDbConnection CreateDbConnection()
        {
            return _database.CreateConnection();
        }

        public Color ColorNameToValue(string colorName)
        {
            Color color = Color.FromName(colorName ?? "");
            return color.IsKnownColor ? color : SystemColors.Control;
        }

        public string RuntimePath { get; set; }

        public Form MainForm { get; set; }

        #endregion
    }
}
