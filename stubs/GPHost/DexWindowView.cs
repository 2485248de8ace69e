// Stand-in for a Dexterity window of Dynamics GP as the user sees it: a plain MDI child with one control
// per window field of the dictionary (push buttons, check boxes, text boxes) and one list per scrolling
// window, filled from the table that holds the scrolling window's field. A user change sets the field and
// runs its change script (RunFieldChange), as GP does; closing asks the runtime (WindowClosing may cancel).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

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
                button.Click += (s, e) => _runtime.RunFieldChange(_form.ProductId, _form.Name, window, name);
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

        /// <summary>A scrolling window: its first field's values from the table holding that field.</summary>
        private void AddScroll(TableLayoutPanel grid, WindowDef scroll)
        {
            if (scroll.Fields.Count == 0) return;
            FieldDef field = scroll.Fields[0];
            ListBox list = new ListBox { Width = 300, Height = 140 };
            TableDef table = null;
            foreach (short id in new[] { _form.ProductId, _runtime.MainProductId })
            {
                foreach (TableDef t in _runtime.Dictionary.Products[id].Tables.Values)
                {
                    if (table == null && t.Field(field.Name) != null && t.Keys.Count > 0 && t.Keys[0].Fields[0].Name == t.Field(field.Name).Name) table = t;
                }
            }
            if (table != null)
            {
                int index = table.Fields.IndexOf(table.Field(field.Name));
                foreach (DexRecord record in _runtime.Database.ReadAll(_runtime.ScriptConnection, table))
                {
                    list.Items.Add(record.Values[index]);
                }
            }
            list.SelectedIndexChanged += (s, e) =>
            {
                if (list.SelectedItem != null) _runtime.SetFieldValue(_form.ProductId, _form.Name, scroll.Name, field.Name, list.SelectedItem);
            };
            grid.Controls.Add(new Label { Text = scroll.Name, AutoSize = true, Anchor = AnchorStyles.Left | AnchorStyles.Top });
            grid.Controls.Add(list);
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
            if (form == _form) ShowValue(window, field);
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
            base.OnFormClosed(e);
        }
    }
}
