// Plain stand-in for the DevExpress WinForms controls (DevExpress.XtraEditors.Controls and .Mask):
// the editor buttons, event arguments and enums that the RCB forms use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, MiddleCenter }

    public enum FindMode { Default, Always }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple }

    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; }
        public char PlaceHolder { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
        public System.Globalization.CultureInfo Culture { get; set; }

        internal MaskProperties Clone() { return (MaskProperties)MemberwiseClone(); }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D }

    public enum ButtonPredefines { Glyph, Combo, Delete }

    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public enum EditValueChangedFiringMode { Default, Buffered }

    public enum ExceptionMode { Default, DisplayError, ThrowException, NoAction, Ignore }

    public class EditorButton
    {
        private bool _enabled = true;
        private bool _visible = true;

        public EditorButton() { }

        public EditorButton(ButtonPredefines kind) { Kind = kind; }

        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance,
            string toolTip, object tag, object superTip, bool enableImageTransparency)
        {
            Kind = kind;
            Caption = caption;
            Width = width;
            _enabled = enabled;
            _visible = visible;
            IsLeft = isLeft;
            ImageLocation = imageLocation;
            Image = image;
            Shortcut = shortcut;
            if (appearance != null) Appearance = appearance;
            ToolTip = toolTip;
            // The superTip and enableImageTransparency arguments are not stored in this stub,
            // while the DevExpress EditorButton keeps the super tip as its SuperTip.
            Tag = tag;
        }

        internal event EventHandler Changed;

        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public bool IsLeft { get; set; }
        public ImageLocation ImageLocation { get; set; }
        public Image Image { get; set; }
        public KeyShortcut Shortcut { get; set; }
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        private AppearanceObject _appearance = new AppearanceObject();
        public AppearanceObject Appearance { get { return _appearance; } private set { _appearance = value; } }
        /// <summary>
        /// Only Enabled and Visible raise Changed in this stub, while in DevExpress a change to any
        /// button property, such as Caption or Image, also updates the editor that shows the
        /// button.
        /// </summary>
        public bool Enabled { get { return _enabled; } set { _enabled = value; OnChanged(); } }
        public bool Visible { get { return _visible; } set { _visible = value; OnChanged(); } }

        /// <summary>Position of the button in the collection that holds it.</summary>
        public int Index { get { return Collection == null ? -1 : Collection.IndexOf(this); } }

        internal EditorButtonCollection Collection { get; set; }

        internal EditorButton Clone()
        {
            EditorButton copy = (EditorButton)MemberwiseClone();
            copy.Changed = null;
            copy.Collection = null;
            return copy;
        }

        private void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }
    }

    public class EditorButtonCollection : IEnumerable
    {
        private readonly List<EditorButton> _items = new List<EditorButton>();

        internal event EventHandler Changed;

        public int Count { get { return _items.Count; } }
        public EditorButton this[int index] { get { return _items[index]; } }

        public int Add(EditorButton button)
        {
            button.Collection = this;
            button.Changed += OnChanged;
            _items.Add(button);
            OnChanged(this, EventArgs.Empty);
            return _items.Count - 1;
        }

        public void AddRange(EditorButton[] buttons)
        {
            foreach (EditorButton button in buttons) Add(button);
        }

        public void Clear()
        {
            foreach (EditorButton button in _items) button.Changed -= OnChanged;
            _items.Clear();
            OnChanged(this, EventArgs.Empty);
        }

        public int IndexOf(EditorButton button) { return _items.IndexOf(button); }

        public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }

        private void OnChanged(object sender, EventArgs e)
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; private set; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class OpenLinkEventArgs : EventArgs
    {
        public OpenLinkEventArgs(object editValue) { EditValue = editValue; }
        public object EditValue { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void OpenLinkEventHandler(object sender, OpenLinkEventArgs e);

    public class ConvertEditValueEventArgs : EventArgs
    {
        public ConvertEditValueEventArgs(object value) { Value = value; }
        public object Value { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void ConvertEditValueEventHandler(object sender, ConvertEditValueEventArgs e);

    /// <summary>Raised when a value the user entered could not be stored.</summary>
    public class EditorValueException : Exception
    {
        public EditorValueException(Exception sourceException, string message) : base(message, sourceException)
        {
            SourceException = sourceException;
        }

        public Exception SourceException { get; private set; }
    }

    public class InvalidValueExceptionEventArgs : EventArgs
    {
        public InvalidValueExceptionEventArgs(Exception exception, object value)
        {
            Exception = exception;
            Value = value;
            ErrorText = exception == null ? "" : exception.Message;
            ExceptionMode = ExceptionMode.DisplayError;
        }

        public Exception Exception { get; private set; }
        public object Value { get; private set; }
        public string ErrorText { get; set; }
        public ExceptionMode ExceptionMode { get; set; }
    }

    public delegate void InvalidValueExceptionEventHandler(object sender, InvalidValueExceptionEventArgs e);

    public class BaseContainerValidateEditorEventArgs : EventArgs
    {
        public BaseContainerValidateEditorEventArgs(object value) { Value = value; Valid = true; }
        public object Value { get; set; }
        public bool Valid { get; set; }
        public string ErrorText { get; set; }
    }

    public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);

    /// <summary>The appearance the editors take when they are disabled.</summary>
    public static class DefaultStyleController
    {
        private static readonly AppearanceObject _appearanceDisabled = CreateDisabled();

        public static AppearanceObject AppearanceDisabled { get { return _appearanceDisabled; } }

        private static AppearanceObject CreateDisabled()
        {
            AppearanceObject appearance = new AppearanceObject();
            appearance.BackColor = SystemColors.Control;
            return appearance;
        }
    }
}
