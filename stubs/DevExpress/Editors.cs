// Plain stand-in for the DevExpress WinForms controls (DevExpress.XtraEditors): the edit controls the
// RCB forms use, built on Windows Forms text boxes, buttons and check boxes. Each shows and takes its
// EditValue and raises the events the forms hook.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Holds the appearance that edits take when they are disabled.</summary>
    public class StyleController : Component, ISupportInitialize
    {
        private readonly AppearanceObject _appearanceDisabled = new AppearanceObject();

        public StyleController() { _appearanceDisabled.BackColor = SystemColors.Control; }
        public StyleController(IContainer container) : this() { container.Add(this); }

        public AppearanceObject AppearanceDisabled { get { return _appearanceDisabled; } }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public abstract class BaseEdit : Control
    {
        private object _editValue;
        private RepositoryItem _properties;

        protected BaseEdit()
        {
            SetStyle(ControlStyles.Selectable, false);
            SetProperties(CreateProperties());
        }

        /// <summary>The Windows Forms control inside that takes the focus and the typing.</summary>
        protected abstract Control InnerControl { get; }

        public new bool Focus() { return InnerControl.Focus(); }

        public new bool TabStop
        {
            get { return InnerControl.TabStop; }
            set { InnerControl.TabStop = value; }
        }

        public bool IsModified { get; set; }

        public RepositoryItem Properties { get { return _properties; } }

        public event EventHandler EditValueChanged
        {
            add { _properties.EditValueChanged += value; }
            remove { _properties.EditValueChanged -= value; }
        }

        [Bindable(true)]
        public object EditValue
        {
            get { return _editValue; }
            set
            {
                if (Equals(_editValue, value)) return;
                _editValue = value;
                ShowEditValue();
                OnEditValueChanged();
                _properties.RaiseEditValueChanged(this);
            }
        }

        protected abstract RepositoryItem CreateProperties();

        /// <summary>Shows the edit value in the inner control.</summary>
        protected abstract void ShowEditValue();

        /// <summary>Applies the settings of Properties to the inner control.</summary>
        protected virtual void ApplyProperties() { }

        /// <summary>Stores a value the user entered.</summary>
        protected void SetValueFromUser(object value)
        {
            if (Equals(_editValue, value)) return;
            _editValue = value;
            IsModified = true;
            OnUserChangedValue();
            OnEditValueChanged();
            _properties.RaiseEditValueChanged(this);
        }

        protected virtual void OnUserChangedValue() { }

        /// <summary>Raises the editor's own change events (before EditValueChanged).</summary>
        protected virtual void OnEditValueChanged() { }

        /// <summary>Makes the editor work with the given settings (a grid column's editor).</summary>
        internal void AssignProperties(RepositoryItem properties)
        {
            if (_properties == properties) return;
            _properties.PropertiesChanged -= Properties_Changed;
            SetProperties(properties);
            ApplyProperties();
        }

        private void SetProperties(RepositoryItem properties)
        {
            _properties = properties;
            _properties.PropertiesChanged += Properties_Changed;
        }

        private void Properties_Changed(object sender, EventArgs e) { ApplyProperties(); }

        // The form's Validating handlers are kept apart from the data bindings' own: Mono's Binding sets
        // e.Cancel = !PullData() in its handler, which would drop a Cancel set by the form's handler
        // before it. The form's handlers run first (as they were hooked first) and their Cancel stays.
        private CancelEventHandler _validating;

        public new event CancelEventHandler Validating
        {
            add { _validating += value; }
            remove { _validating -= value; }
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            if (_validating != null) _validating(this, e);
            bool cancel = e.Cancel;
            // The bindings write the value back only when the user changed it, as the real edits do.
            if (IsModified) base.OnValidating(e);
            e.Cancel |= cancel;
        }

        protected override void OnValidated(EventArgs e)
        {
            base.OnValidated(e);
            IsModified = false;
        }

        /// <summary>Validates the edit as leaving it does (its bindings take a changed value).</summary>
        internal void Commit()
        {
            CancelEventArgs e = new CancelEventArgs();
            OnValidating(e);
            if (!e.Cancel) OnValidated(EventArgs.Empty);
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            _properties.RaiseLeave(this);
        }
    }

    /// <summary>A text box editor; it (or the matching subclass) is also the in-place editor of grid
    /// cells whose column editor is a text edit.</summary>
    public class TextEdit : BaseEdit, IDataGridViewEditingControl
    {
        protected readonly TextBox Box;
        private bool _showing;
        private DataGridView _editingGrid;

        DataGridView IDataGridViewEditingControl.EditingControlDataGridView { get { return _editingGrid; } set { _editingGrid = value; } }
        object IDataGridViewEditingControl.EditingControlFormattedValue { get { return Text; } set { Text = Convert.ToString(value); Box.SelectAll(); } }
        int IDataGridViewEditingControl.EditingControlRowIndex { get; set; }
        bool IDataGridViewEditingControl.EditingControlValueChanged { get; set; }
        Cursor IDataGridViewEditingControl.EditingPanelCursor { get { return Cursors.Default; } }
        bool IDataGridViewEditingControl.RepositionEditingControlOnValueChange { get { return false; } }
        void IDataGridViewEditingControl.ApplyCellStyleToEditingControl(DataGridViewCellStyle style) { Box.Font = style.Font; }
        object IDataGridViewEditingControl.GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return DevExpress.XtraGrid.Views.Base.EditorCell.ValueOf(this, _editingGrid == null ? null : _editingGrid.CurrentCell);
        }
        void IDataGridViewEditingControl.PrepareEditingControlForEdit(bool selectAll) { if (selectAll) Box.SelectAll(); Box.Focus(); }

        bool IDataGridViewEditingControl.EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left: case Keys.Right: case Keys.Home: case Keys.End: case Keys.Delete: case Keys.Back:
                    return true;
                default:
                    // Function keys are no text input: Mono's grid passes them on to the form (bar shortcuts such as F1).
                    if ((keyData & Keys.KeyCode) >= Keys.F1 && (keyData & Keys.KeyCode) <= Keys.F24) return false;
                    return !dataGridViewWantsInputKey;
            }
        }

        /// <summary>A cell's editor hands a changed value to the grid before its Leave handlers run, as
        /// the in-place editor posts its value when the grid closes it.</summary>
        protected override void OnLeave(EventArgs e)
        {
            if (_editingGrid != null && IsModified && _editingGrid.IsCurrentCellInEditMode) _editingGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            base.OnLeave(e);
        }

        protected override void OnUserChangedValue()
        {
            if (_editingGrid == null) return;
            ((IDataGridViewEditingControl)this).EditingControlValueChanged = true;
            _editingGrid.NotifyCurrentCellDirty(true);
        }

        public TextEdit()
        {
            Box = new TextBox();
            Box.Dock = DockStyle.Fill;
            Box.TextChanged += Box_TextChanged;
            Box.KeyDown += delegate(object sender, KeyEventArgs e) { OnBoxKeyDown(e); };
            Box.Leave += delegate { ShowEditValue(); };
            Controls.Add(Box);
            Size = new Size(100, 20);
            ApplyProperties();
        }

        public new RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)base.Properties; } }

        protected override Control InnerControl { get { return Box; } }

        public override string Text
        {
            get { return Box == null ? "" : Box.Text; }
            set { EditValue = value; }
        }

        public override void ResetText() { EditValue = null; }

        protected override RepositoryItem CreateProperties() { return new RepositoryItemTextEdit(); }

        protected string DisplayText { get { return Properties.GetDisplayText(EditValue); } }

        protected override void ShowEditValue()
        {
            if (Box == null) return;
            _showing = true;
            Box.Text = DisplayText;
            _showing = false;
            OnTextChanged(EventArgs.Empty);
        }

        protected override void ApplyProperties()
        {
            if (Box == null) return;
            RepositoryItemTextEdit p = Properties;
            // A MaxLength of zero becomes the TextBox default of 32767 characters here, whereas in
            // DevExpress a MaxLength of zero means the length is not limited.
            Box.MaxLength = p.MaxLength > 0 ? p.MaxLength : 32767;
            Box.CharacterCasing = p.CharacterCasing;
            Box.ReadOnly = p.ReadOnly || IsTextReadOnly;
            Box.BorderStyle = p.BorderStyle == BorderStyles.NoBorder ? BorderStyle.None : BorderStyle.Fixed3D;
            Color back = p.Appearance.BackColor;
            if (back.A < 255 && !back.IsEmpty) back = Parent != null ? Parent.BackColor : SystemColors.Control;
            if (!back.IsEmpty) Box.BackColor = back;
            if (p.Appearance.TextOptions.HAlignment == HorzAlignment.Far) Box.TextAlign = HorizontalAlignment.Right;
            else if (p.Appearance.TextOptions.HAlignment == HorzAlignment.Center) Box.TextAlign = HorizontalAlignment.Center;
            else Box.TextAlign = HorizontalAlignment.Left;
        }

        /// <summary>True when the editor takes no typed text (a drop-down that only lists values).</summary>
        protected virtual bool IsTextReadOnly { get { return false; } }

        internal void SelectAllText() { Box.SelectAll(); }

        /// <summary>Starts the text over with the key that opened the editor in a grid cell.</summary>
        internal void TypeChar(char c)
        {
            Box.Focus();
            if (Box.ReadOnly) return;
            Box.Text = c.ToString();
            Box.SelectionStart = Box.Text.Length;
        }

        protected virtual void OnBoxKeyDown(KeyEventArgs e)
        {
            Properties.RaiseKeyDown(this, e);
            if (!e.Handled) OnKeyDown(e);
        }

        private void Box_TextChanged(object sender, EventArgs e)
        {
            if (_showing) return;
            SetValueFromUser(Properties.ParseText(this, Box.Text));
            OnTextChanged(EventArgs.Empty);
        }
    }

    public class ButtonEdit : TextEdit
    {
        private readonly ToolTip _toolTip = new ToolTip();

        public ButtonEdit()
        {
            ApplyProperties();
        }

        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }

        public event ButtonPressedEventHandler ButtonClick
        {
            add { Properties.ButtonClick += value; }
            remove { Properties.ButtonClick -= value; }
        }

        protected override RepositoryItem CreateProperties() { return new RepositoryItemButtonEdit(); }

        protected override bool IsTextReadOnly { get { return Properties.TextEditStyle != TextEditStyles.Standard; } }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            if (Box == null) return;
            Box.Visible = Properties.TextEditStyle != TextEditStyles.HideTextEditor;
            for (int i = Controls.Count - 1; i >= 0; i--)
                if (Controls[i] is Button) Controls.RemoveAt(i);
            foreach (EditorButton editorButton in Properties.Buttons)
            {
                if (!editorButton.Visible) continue;
                Button button = new Button();
                button.TabStop = false;
                button.Enabled = editorButton.Enabled;
                button.Dock = editorButton.IsLeft ? DockStyle.Left : DockStyle.Right;
                button.Width = editorButton.Width > 0 ? editorButton.Width : 20;
                button.Padding = Padding.Empty;
                button.Font = new Font(button.Font.FontFamily, 6.5f);
                if (editorButton.Image != null) button.Image = editorButton.Image;
                else button.Text = ButtonText(editorButton);
                if (!string.IsNullOrEmpty(editorButton.ToolTip)) _toolTip.SetToolTip(button, editorButton.ToolTip);
                EditorButton pressed = editorButton;
                button.Click += delegate { PerformClick(pressed); };
                Controls.Add(button);
            }
            Box.BringToFront();
        }

        /// <summary>Presses an editor button, as a click on it does.</summary>
        public virtual void PerformClick(EditorButton button)
        {
            Properties.RaiseButtonClick(this, button);
        }

        protected override void OnBoxKeyDown(KeyEventArgs e)
        {
            foreach (EditorButton button in Properties.Buttons)
            {
                if (button.Visible && button.Enabled && button.Shortcut != null && button.Shortcut.Key != Keys.None && button.Shortcut.Key == e.KeyData)
                {
                    e.Handled = true;
                    PerformClick(button);
                    return;
                }
            }
            base.OnBoxKeyDown(e);
        }

        private static string ButtonText(EditorButton button)
        {
            if (!string.IsNullOrEmpty(button.Caption)) return button.Caption;
            switch (button.Kind)
            {
                case ButtonPredefines.Combo: return "v";
                case ButtonPredefines.Delete: return "X";
                default: return "...";
            }
        }
    }

    public class HyperLinkEdit : ButtonEdit
    {
        public HyperLinkEdit()
        {
            Box.ForeColor = Color.Blue;
            Box.Font = new Font(Box.Font, FontStyle.Underline);
            Box.Cursor = Cursors.Hand;
            Box.Click += delegate { OpenLinkClicked(); };
        }

        public event OpenLinkEventHandler OpenLink;

        private void OpenLinkClicked()
        {
            if (!Enabled || OpenLink == null) return;
            // Handled is never read after the handlers run, so this stub opens nothing, while the
            // DevExpress HyperLinkEdit starts the link itself unless a handler sets e.Handled to
            // true.
            OpenLink(this, new OpenLinkEventArgs(EditValue));
        }
    }

    public class DateEdit : ButtonEdit
    {
        public new RepositoryItemDateEdit Properties { get { return (RepositoryItemDateEdit)base.Properties; } }

        public DateTime DateTime
        {
            get { return EditValue is DateTime ? (DateTime)EditValue : (Properties.NullDate is DateTime ? (DateTime)Properties.NullDate : DateTime.MinValue); }
            set { EditValue = value; }
        }

        protected override RepositoryItem CreateProperties() { return new RepositoryItemDateEdit(); }

        public override void PerformClick(EditorButton button)
        {
            base.PerformClick(button);
            if (button.Kind == ButtonPredefines.Combo || Equals(button.Tag, "calendar")) ShowPopup();
        }

        /// <summary>Drops a calendar below the edit; picking a day sets the date.</summary>
        private void ShowPopup()
        {
            if (Properties.ReadOnly || !Properties.RaiseQueryPopUp(this)) return;
            MonthCalendar calendar = new MonthCalendar();
            calendar.MaxSelectionCount = 1;
            if (!Properties.IsNull(EditValue) && EditValue is DateTime) calendar.SetDate(DateTime);
            ToolStripDropDown dropDown = new ToolStripDropDown();
            ToolStripControlHost host = new ToolStripControlHost(calendar);
            dropDown.Items.Add(host);
            calendar.DateSelected += delegate(object sender, DateRangeEventArgs e)
            {
                dropDown.Close();
                SetValueFromUser(e.Start.Date);
                ShowEditValue();
            };
            dropDown.Show(this, new Point(0, Height));
        }
    }

    /// <summary>
    /// Pressing a button here only raises ButtonClick and drops nothing, while the DevExpress
    /// CalcEdit opens a calculator below the edit.
    /// </summary>
    public class CalcEdit : ButtonEdit
    {
        public new RepositoryItemCalcEdit Properties { get { return (RepositoryItemCalcEdit)base.Properties; } }

        [Bindable(true)]
        public decimal Value
        {
            get { return EditValue == null || EditValue == DBNull.Value ? 0m : Convert.ToDecimal(EditValue); }
            set { EditValue = value; }
        }

        protected override RepositoryItem CreateProperties() { return new RepositoryItemCalcEdit(); }
    }

    public class ComboBoxEdit : ButtonEdit
    {
        private int _lastIndex = -1;

        public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)base.Properties; } }

        public int SelectedIndex
        {
            get { return Properties.Items.IndexOf(EditValue); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null; }
        }

        public object SelectedItem
        {
            get { return EditValue; }
            set { EditValue = value; }
        }

        protected override RepositoryItem CreateProperties() { return new RepositoryItemComboBox(); }

        protected override void OnEditValueChanged()
        {
            int index = SelectedIndex;
            if (index == _lastIndex) return;
            _lastIndex = index;
            Properties.RaiseSelectedIndexChanged(this);
        }

        public override void PerformClick(EditorButton button)
        {
            base.PerformClick(button);
            if (button.Kind == ButtonPredefines.Combo) ShowPopup();
        }

        /// <summary>Lists the items below the edit; picking one sets the value.</summary>
        private void ShowPopup()
        {
            if (Properties.ReadOnly) return;
            ContextMenuStrip menu = new ContextMenuStrip();
            foreach (object item in Properties.Items)
            {
                object picked = item;
                ToolStripMenuItem menuItem = new ToolStripMenuItem(Convert.ToString(item));
                menuItem.Checked = Equals(item, EditValue);
                menuItem.Click += delegate
                {
                    SetValueFromUser(picked);
                    ShowEditValue();
                };
                menu.Items.Add(menuItem);
            }
            menu.Show(this, new Point(0, Height));
        }
    }

    public class CheckEdit : BaseEdit
    {
        private readonly CheckBox _box;
        private bool _showing;

        public CheckEdit()
        {
            _box = new CheckBox();
            _box.Dock = DockStyle.Fill;
            _box.CheckedChanged += Box_CheckedChanged;
            Controls.Add(_box);
            Size = new Size(75, 19);
            EditValue = false;
            ApplyProperties();
        }

        public new RepositoryItemCheckEdit Properties { get { return (RepositoryItemCheckEdit)base.Properties; } }

        protected override Control InnerControl { get { return _box; } }

        [Bindable(true)]
        public bool Checked
        {
            get { return EditValue is bool && (bool)EditValue; }
            set { EditValue = value; }
        }

        public override string Text
        {
            get { return Properties.Caption; }
            set { Properties.Caption = value; }
        }

        protected override RepositoryItem CreateProperties() { return new RepositoryItemCheckEdit(); }

        protected override void OnEditValueChanged() { Properties.RaiseCheckedChanged(this); }

        protected override void ShowEditValue()
        {
            if (_box == null) return;
            _showing = true;
            _box.Checked = Checked;
            _showing = false;
        }

        protected override void ApplyProperties()
        {
            if (_box == null) return;
            _box.Text = Properties.Caption;
            _box.AutoCheck = !Properties.ReadOnly;
            _box.RightToLeft = RightToLeft;
        }

        protected override void OnRightToLeftChanged(EventArgs e)
        {
            base.OnRightToLeftChanged(e);
            ApplyProperties();
        }

        private void Box_CheckedChanged(object sender, EventArgs e)
        {
            if (!_showing) SetValueFromUser(_box.Checked);
        }
    }
}
