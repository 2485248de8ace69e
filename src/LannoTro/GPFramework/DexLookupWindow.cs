using System;
using Jalvanix.DexToNET;

namespace LannoTro.GPFramework
{
    /// <summary>
    /// Takes the value the user selects in a lookup window.
    /// </summary>
    public delegate void LookupSelectHandler(DexWindowField selection);

    /// <summary>
    /// A host lookup window used from .NET: Open shows it, and each press of its select button
    /// hands the select field (the chosen line's value) to the handler, until Dispose.
    /// </summary>
    public class DexLookupWindow : IDisposable
    {
        private readonly DexWindow _lookupWindow;
        private readonly DexWindowField _selectButton;
        private readonly DexWindowField _selectField;
        private LookupSelectHandler _selectHandler;

        public DexLookupWindow(DexWindow lookupWindow, DexWindowField selectButton, DexWindowField selectField)
        {
            _lookupWindow = lookupWindow;
            _selectButton = selectButton;
            _selectField = selectField;
        }

        public LookupSelectHandler SelectHandler
        {
            get { return _selectHandler; }
        }

        public void Open(LookupSelectHandler selectHandler)
        {
            if (_selectHandler == null)
            {
                _selectButton.ValueChanged += new EventHandler(selectButton_ValueChanged);
            }
            _selectHandler = selectHandler;
            _lookupWindow.Open();
        }

        private void selectButton_ValueChanged(object sender, EventArgs e)
        {
            LookupSelectHandler handler = _selectHandler;
            if (handler != null)
            {
                handler(_selectField);
            }
        }

        /// <summary>
        /// Stops handing selections on; the host window stays as it is.
        /// </summary>
        public void Dispose()
        {
            if (_selectHandler != null)
            {
                _selectButton.ValueChanged -= new EventHandler(selectButton_ValueChanged);
                _selectHandler = null;
            }
        }
    }
}
