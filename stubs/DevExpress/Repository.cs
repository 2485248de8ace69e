// Plain stand-in for the DevExpress WinForms controls (DevExpress.XtraEditors.Repository): the editor
// settings ("repository items") that an edit control or a grid column uses. They store what the
// designer code sets, tell the controls that show them when something visible changed, and carry
// the editors' events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        private bool _readOnly;
        private AppearanceObject _appearance = new AppearanceObject();

        public RepositoryItem()
        {
            AllowFocused = true;
            AutoHeight = true;
            _appearance.Changed += OnPropertiesChanged;
        }

        /// <summary>Raised when something the editor shows has changed.</summary>
        internal event EventHandler PropertiesChanged;

        public event EventHandler EditValueChanged;
        public event EventHandler Leave;
        public event KeyEventHandler KeyDown;
        public event ConvertEditValueEventHandler ParseEditValue;

        public string Name { get; set; }
        public bool AutoHeight { get; set; }
        public bool AllowFocused { get; set; }
        public BorderStyles BorderStyle { get; set; }
        public AppearanceObject Appearance { get { return _appearance; } }
        public bool ReadOnly { get { return _readOnly; } set { _readOnly = value; OnPropertiesChanged(this, EventArgs.Empty); } }

        /// <summary>
        /// BeginInit does nothing here, so property changes made between BeginInit and EndInit
        /// notify the controls that show this item at once; DevExpress holds change notifications
        /// back until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { OnPropertiesChanged(this, EventArgs.Empty); }

        public virtual RepositoryItem Clone()
        {
            RepositoryItem copy = (RepositoryItem)MemberwiseClone();
            copy.PropertiesChanged = null;
            // Only BackColor and UseBackColor reach the copy's new appearance, so ForeColor, Font,
            // BorderColor, the other Use flags and the text alignment start at their defaults;
            // DevExpress copies the whole appearance into the clone.
            copy._appearance = new AppearanceObject();
            copy._appearance.BackColor = _appearance.BackColor;
            copy._appearance.Options.UseBackColor = _appearance.Options.UseBackColor;
            copy._appearance.Changed += copy.OnPropertiesChanged;
            return copy;
        }

        internal void OnPropertiesChanged(object sender, EventArgs e)
        {
            if (PropertiesChanged != null) PropertiesChanged(this, EventArgs.Empty);
        }

        internal void RaiseEditValueChanged(object editor)
        {
            if (EditValueChanged != null) EditValueChanged(editor, EventArgs.Empty);
        }

        internal void RaiseLeave(object editor)
        {
            if (Leave != null) Leave(editor, EventArgs.Empty);
        }

        internal void RaiseKeyDown(object editor, KeyEventArgs e)
        {
            if (KeyDown != null) KeyDown(editor, e);
        }

        /// <summary>Turns what the user typed into the edit value: the ParseEditValue handlers first,
        /// then the editor's own conversion.</summary>
        internal object ParseText(object editor, string text)
        {
            ConvertEditValueEventArgs e = new ConvertEditValueEventArgs(text);
            if (ParseEditValue != null) ParseEditValue(editor, e);
            return e.Handled ? e.Value : ConvertText(e.Value as string ?? Convert.ToString(e.Value));
        }

        internal virtual object ConvertText(string text) { return text; }

        internal virtual string GetDisplayText(object value)
        {
            return value == null || value == DBNull.Value ? "" : Convert.ToString(value);
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private int _maxLength;
        private CharacterCasing _characterCasing;
        private MaskProperties _mask = new MaskProperties();
        private FormatInfo _displayFormat = new FormatInfo();
        private FormatInfo _editFormat = new FormatInfo();

        public int MaxLength { get { return _maxLength; } set { _maxLength = value; OnPropertiesChanged(this, EventArgs.Empty); } }
        public CharacterCasing CharacterCasing { get { return _characterCasing; } set { _characterCasing = value; OnPropertiesChanged(this, EventArgs.Empty); } }
        public MaskProperties Mask { get { return _mask; } }
        public FormatInfo DisplayFormat { get { return _displayFormat; } }
        public FormatInfo EditFormat { get { return _editFormat; } }
        public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }

        public override RepositoryItem Clone()
        {
            // DisplayFormat and EditFormat are not copied here, so after MemberwiseClone the clone
            // shares them with the original and a format change on one shows on both; in
            // DevExpress the clone gets its own format objects.
            RepositoryItemTextEdit copy = (RepositoryItemTextEdit)base.Clone();
            copy._mask = _mask.Clone();
            return copy;
        }

        internal override string GetDisplayText(object value)
        {
            return _displayFormat.GetDisplayText(value);
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private EditorButtonCollection _buttons = new EditorButtonCollection();
        private TextEditStyles _textEditStyle;

        public RepositoryItemButtonEdit()
        {
            _buttons.Changed += OnPropertiesChanged;
        }

        public event ButtonPressedEventHandler ButtonClick;

        public EditorButtonCollection Buttons { get { return _buttons; } }
        public BorderStyles ButtonsStyle { get; set; }
        public TextEditStyles TextEditStyle { get { return _textEditStyle; } set { _textEditStyle = value; OnPropertiesChanged(this, EventArgs.Empty); } }

        public override RepositoryItem Clone()
        {
            RepositoryItemButtonEdit copy = (RepositoryItemButtonEdit)base.Clone();
            copy._buttons = new EditorButtonCollection();
            foreach (EditorButton button in _buttons) copy._buttons.Add(button.Clone());
            copy._buttons.Changed += copy.OnPropertiesChanged;
            return copy;
        }

        internal void RaiseButtonClick(object editor, EditorButton button)
        {
            if (ButtonClick != null) ButtonClick(editor, new ButtonPressedEventArgs(button));
        }
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        private readonly RepositoryItemButtonEdit _vistaTimeProperties = new RepositoryItemButtonEdit();

        public RepositoryItemDateEdit()
        {
            NullDate = DateTime.MinValue;
        }

        public event CancelEventHandler QueryPopUp;

        public object NullDate { get; set; }
        public string EditMask { get { return Mask.EditMask; } set { Mask.EditMask = value; } }
        public RepositoryItemButtonEdit VistaTimeProperties { get { return _vistaTimeProperties; } }

        internal bool RaiseQueryPopUp(object editor)
        {
            CancelEventArgs e = new CancelEventArgs();
            if (QueryPopUp != null) QueryPopUp(editor, e);
            return !e.Cancel;
        }

        internal bool IsNull(object value)
        {
            return value == null || value == DBNull.Value || Equals(value, NullDate);
        }

        internal override object ConvertText(string text)
        {
            DateTime date;
            if (string.IsNullOrEmpty(text) || text.Trim().Length == 0) return NullDate;
            return DateTime.TryParse(text, out date) ? (object)date : NullDate;
        }

        internal override string GetDisplayText(object value)
        {
            if (IsNull(value)) return "";
            if (value is DateTime)
                return ((DateTime)value).ToString(string.IsNullOrEmpty(DisplayFormat.FormatString) ? "d" : DisplayFormat.FormatString);
            return base.GetDisplayText(value);
        }
    }

    public class RepositoryItemCalcEdit : RepositoryItemButtonEdit
    {
        public bool ShowCloseButton { get; set; }

        internal override object ConvertText(string text)
        {
            decimal value;
            return decimal.TryParse(text, System.Globalization.NumberStyles.Any, DisplayFormat.Format, out value) ? value : 0m;
        }
    }

    public class ComboBoxItemCollection : IEnumerable
    {
        private readonly List<object> _items = new List<object>();

        public int Count { get { return _items.Count; } }
        public object this[int index] { get { return _items[index]; } }
        public int Add(object item) { _items.Add(item); return _items.Count - 1; }
        public void Clear() { _items.Clear(); }
        public int IndexOf(object item) { return _items.IndexOf(item); }
        public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        /// <summary>
        /// RepositoryItemComboBox has no Clone of its own, so a clone shares this item list with
        /// the original and adding to one adds to both; DevExpress copies the items into the clone.
        /// </summary>
        private readonly ComboBoxItemCollection _items = new ComboBoxItemCollection();

        public event EventHandler SelectedIndexChanged;

        public ComboBoxItemCollection Items { get { return _items; } }
        public int DropDownRows { get; set; }

        internal void RaiseSelectedIndexChanged(object editor)
        {
            if (SelectedIndexChanged != null) SelectedIndexChanged(editor, EventArgs.Empty);
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string _caption = "";

        public event EventHandler CheckedChanged;

        public string Caption { get { return _caption; } set { _caption = value; OnPropertiesChanged(this, EventArgs.Empty); } }
        public HorzAlignment GlyphAlignment { get; set; }

        internal void RaiseCheckedChanged(object editor)
        {
            if (CheckedChanged != null) CheckedChanged(editor, EventArgs.Empty);
        }
    }
}
