// Stand-in for a Dexterity window of Dynamics GP as the user sees it: a plain MDI child with one control
// per window field of the dictionary (push buttons, check boxes, text boxes) and one list per scrolling
// window, filled from the table that holds the scrolling window's field (a lookup lists the company's rows;
// its Select Button, or a double click on a row, hands the row on and closes the lookup). A user change
// sets the field and runs its change script (RunFieldChange), as GP does; closing asks the runtime
// (WindowClosing may cancel).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Jalvanix.DexToNET.Interface;

namespace GPHost
{
    public class DexWindowView : Form
    {
        private readonly HostRuntime _runtime;
        private readonly FormState _form;
        private readonly WindowDef _window;
        private readonly Dictionary<string, Control> _editors = new Dictionary<string, Control>(StringComparer.OrdinalIgnoreCase);
        private bool _updating;
        private bool _closedByRuntime;
        private bool _closing;
        private const string SelectButton = "Select Button";
        private readonly List<Action> _scrollFills = new List<Action>();
        private readonly HashSet<string> _scrollFilters = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public DexWindowView(HostRuntime runtime, FormState form, WindowDef window)
        {
            _runtime = runtime;
            _form = form;
            _window = window;
            Text = runtime.GetWindowTitle(form.ProductId, form.Name, window.Name) + "  [" + form.Name + "]";
            AutoScroll = true;
            Size = new Size(560, 480);
            TableLayoutPanel grid = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Top, Padding = new Padding(6) };
            foreach (FieldDef field in window.Fields)
            {
                if (field.ArraySize == 0) AddEditor(grid, window.Name, field.Name, field.Type);
                for (int i = 1; i <= field.ArraySize; i++) AddEditor(grid, window.Name, field.Name + "[" + i + "]", field.Type);
            }
            foreach (WindowDef scroll in form.Definition.Windows.FindAll(w => w.IsScrolling))
            {
                AddScroll(grid, scroll);
            }
            Controls.Add(grid);
            _runtime.FieldValueSet += OnFieldValueSet;
            _runtime.RuntimeEvent += OnRuntimeEvent;
            foreach (string key in new List<string>(_editors.Keys)) ShowValue(window.Name, key.Substring(window.Name.Length + 1));
        }

        public bool Shows(FormState form, string window)
        {
            return form == _form && string.Equals(window, _window.Name, StringComparison.OrdinalIgnoreCase);
        }

        private void AddEditor(TableLayoutPanel grid, string window, string name, DexType type)
        {
            Control editor;
            if (type == DexType.Integer && name.IndexOf("Button", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                Button button = new Button { Text = name, AutoSize = true };
                button.Click += (s, e) => PressButton(window, name);
                grid.Controls.Add(new Label());
                grid.Controls.Add(button);
                return;
            }
            if (type == DexType.Boolean)
            {
                CheckBox check = new CheckBox { Text = "", AutoSize = true };
                check.CheckedChanged += (s, e) => UserChange(window, name, check.Checked);
                editor = check;
            }
            else
            {
                TextBox text = new TextBox { Width = 300 };
                text.Validated += (s, e) =>
                {
                    if (!text.Modified) return;
                    text.Modified = false;
                    UserChange(window, name, text.Text);
                };
                editor = text;
            }
            _editors[window + "/" + name] = editor;
            grid.Controls.Add(new Label { Text = name, AutoSize = true, Anchor = AnchorStyles.Left });
            grid.Controls.Add(editor);
        }

        /// <summary>
        /// A scrolling window: its first field's values from the table holding that field (one whose first key
        /// starts with it, else one with a key holding it). Key fields before it that are fields of this window
        /// with a value (a lookup's customer, SOP type, table index) narrow the rows. The list is read anew when
        /// the window opens again or such a field gets a value; a double click presses the Select Button.
        /// </summary>
        private void AddScroll(TableLayoutPanel grid, WindowDef scroll)
        {
            if (scroll.Fields.Count == 0) return;
            FieldDef field = scroll.Fields[0];
            ListBox list = new ListBox { Width = 300, Height = 140 };
            TableDef table = ScrollTable(field.Name, true) ?? ScrollTable(field.Name, false);
            if (table != null)
            {
                FieldDef column = table.Field(field.Name);
                KeyDef key = table.Keys.Find(k => k.Fields.Contains(column));
                List<FieldDef> filters = key.Fields.GetRange(0, key.Fields.IndexOf(column)).FindAll(f => _window.Field(f.Name) != null);
                filters.ForEach(f => _scrollFilters.Add(f.Name));
                Action fill = () =>
                {
                    list.Items.Clear();
                    foreach (DexRecord record in _runtime.Database.ReadAll(_runtime.ScriptConnection, table))
                    {
                        if (filters.Exists(f => !Matches(record.Values[table.Fields.IndexOf(f)], f))) continue;
                        object value = record.Values[table.Fields.IndexOf(column)];
                        if (!list.Items.Contains(value)) list.Items.Add(value);
                    }
                };
                fill();
                _scrollFills.Add(fill);
            }
            list.SelectedIndexChanged += (s, e) =>
            {
                if (list.SelectedItem != null) _runtime.SetFieldValue(_form.ProductId, _form.Name, scroll.Name, field.Name, list.SelectedItem);
            };
            list.DoubleClick += (s, e) =>
            {
                if (list.SelectedItem != null && _window.Field(SelectButton) != null) PressButton(_window.Name, SelectButton);
            };
            grid.Controls.Add(new Label { Text = scroll.Name, AutoSize = true, Anchor = AnchorStyles.Left | AnchorStyles.Top });
            grid.Controls.Add(list);
        }

        private TableDef ScrollTable(string fieldName, bool firstOfFirstKey)
        {
            foreach (short id in new[] { _form.ProductId, _runtime.MainProductId })
            {
                foreach (TableDef t in _runtime.Dictionary.Products[id].Tables.Values)
                {
                    FieldDef f = t.Field(fieldName);
                    if (f != null && (firstOfFirstKey ? t.Keys.Count > 0 && t.Keys[0].Fields[0] == f : t.Keys.Exists(k => k.Fields.Contains(f)))) return t;
                }
            }
            return null;
        }

        /// <summary>A row matches a window field that is empty or holds the row's value.</summary>
        private bool Matches(object rowValue, FieldDef field)
        {
            object value = DexTypes.Convert(_runtime.GetFieldValue(_form.ProductId, _form.Name, _window.Name, field.Name), field.Type);
            return DexTypes.Compare(value, DexTypes.Empty(field.Type)) == 0 || DexTypes.Compare(value, rowValue) == 0;
        }

        /// <summary>Runs the button's change script; a lookup's Select Button then closes the lookup, as in GP.</summary>
        private void PressButton(string window, string name)
        {
            _runtime.RunFieldChange(_form.ProductId, _form.Name, window, name);
            if (string.Equals(name, SelectButton, StringComparison.OrdinalIgnoreCase) && _scrollFills.Count > 0) BeginInvoke((Action)Close);
        }

        private void OnRuntimeEvent(object sender, DexRuntimeEventArgs e)
        {
            if (e.Kind == DexRuntimeEventKind.WindowLoaded && e.ProductId == _form.ProductId && string.Equals(e.Form, _form.Name, StringComparison.OrdinalIgnoreCase)
                && string.Equals(e.Window, _window.Name, StringComparison.OrdinalIgnoreCase)) _scrollFills.ForEach(fill => fill());
        }

        private void UserChange(string window, string field, object value)
        {
            if (_updating) return;
            try
            {
                _runtime.SetFieldValue(_form.ProductId, _form.Name, window, field, value);
                _runtime.RunFieldChange(_form.ProductId, _form.Name, window, field);
            }
            catch (Exception ex)
            {
                _runtime.Log("value of " + field + " not taken: " + ex.Message);
            }
        }

        private void OnFieldValueSet(FormState form, string window, string field)
        {
            if (form != _form) return;
            ShowValue(window, field);
            if (string.Equals(window, _window.Name, StringComparison.OrdinalIgnoreCase) && _scrollFilters.Contains(field)) _scrollFills.ForEach(fill => fill());
        }

        private void ShowValue(string window, string field)
        {
            Control editor;
            if (!_editors.TryGetValue(window + "/" + field, out editor)) return;
            object value = _runtime.GetFieldValue(_form.ProductId, _form.Name, window, field);
            _updating = true;
            try
            {
                if (editor is CheckBox) ((CheckBox)editor).Checked = value is bool && (bool)value;
                else if (value is DateTime) editor.Text = ((DateTime)value) <= DexTypes.EmptyDate ? "" : ((DateTime)value).ToString("d", CultureInfo.CurrentCulture);
                else editor.Text = Convert.ToString(value, CultureInfo.CurrentCulture);
            }
            finally
            {
                _updating = false;
            }
        }

        /// <summary>The runtime closed the window (CloseWindow/CloseForm): close the view without asking.</summary>
        public void CloseByRuntime()
        {
            if (_closing) return;
            _closedByRuntime = true;
            Close();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            _closing = true;
            if (!_closedByRuntime && !_runtime.CloseWindow(_form.ProductId, _form.Name, _window.Name))
            {
                e.Cancel = true;
                _closing = false;
            }
            base.OnFormClosing(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            _runtime.FieldValueSet -= OnFieldValueSet;
            _runtime.RuntimeEvent -= OnRuntimeEvent;
            base.OnFormClosed(e);
        }
    }
}
