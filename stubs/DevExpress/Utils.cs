// Plain stand-in for the DevExpress WinForms controls (DevExpress.Utils): only what the RCB forms use.
// Appearance objects store what the designer code sets; the stand-in controls read a few of them.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }

    public enum HorzAlignment { Default, Near, Center, Far }

    public enum FormatType { None, Numeric, DateTime, Custom }

    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
        public IFormatProvider Format { get; set; }

        internal string GetDisplayText(object value)
        {
            if (value == null || value == DBNull.Value) return "";
            IFormattable formattable = value as IFormattable;
            // FormatType is never read here: a non-empty FormatString is always applied, while
            // DevExpress ignores FormatString when FormatType is None.
            if (formattable != null && !string.IsNullOrEmpty(FormatString))
                return formattable.ToString(FormatString, Format);
            return Convert.ToString(value, Format);
        }
    }

    /// <summary>A list of images (the stand-in keeps them in a plain list).</summary>
    public class ImageCollection
    {
        private readonly System.Collections.Generic.List<Image> _images = new System.Collections.Generic.List<Image>();
        public System.Collections.Generic.List<Image> Images { get { return _images; } }
        public void AddImage(Image image) { _images.Add(image); }
    }

    public class KeyShortcut
    {
        public KeyShortcut(Keys key) { Key = key; }
        public KeyShortcut(Shortcut shortcut) : this((Keys)shortcut) { }
        public Keys Key { get; private set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class AppearanceObject
    {
        private readonly AppearanceOptions _options = new AppearanceOptions();
        private readonly TextOptions _textOptions = new TextOptions();

        internal event EventHandler Changed;

        private Color _backColor = Color.Empty;
        /// <summary>
        /// Only BackColor raises Changed; setting ForeColor, Font, the other colors or the options
        /// notifies nothing, unlike DevExpress, where any appearance change raises Changed.
        /// </summary>
        public Color BackColor { get { return _backColor; } set { _backColor = value; OnChanged(); } }
        public Color BackColor2 { get; set; }
        public Color ForeColor { get; set; }
        public Color BorderColor { get; set; }
        public Font Font { get; set; }
        public LinearGradientMode GradientMode { get; set; }
        public AppearanceOptions Options { get { return _options; } }
        public TextOptions TextOptions { get { return _textOptions; } }

        private void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }
    }

    public class SerializableAppearanceObject : AppearanceObject
    {
    }
}
