/*
 * Sets up DevExpress editors and grid columns for the forms. It covers text casing, alignment and
 * length; date editors with a calendar button; tagged lookup, expansion, note and field-edited
 * buttons that GetEditButton finds again by tag; and currency or quantity editors that turn input
 * into a decimal. The many MakeCurrencyEdit and MakeQuantityEdit overloads each pass down, filling
 * in the currency, the digit count and the sign rule, to one worker per kind. Each worker builds
 * the number format and registers its handlers through ReplaceNumericHandlers and the shared weak
 * table. The last methods write a date to a DexWindowField and read a defaults entry through
 * DexApplication to choose the date mask.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using Jalvanix.DexToNET;
using Jalvanix.DexToNET.Handlers;
using LannoTro.GPFramework;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;

using System.Globalization;
using RCB.DataAccess;

namespace RCB
{
    /// <summary>
    /// Every member is static, and the one piece of shared state is the handler table; all other
    /// changes are made directly on the editors and columns passed in.
    /// </summary>
    class RCBFormUtils
    {
        // The handlers MakeCurrencyEdit and MakeQuantityEdit last gave each editor.
        private static readonly ConditionalWeakTable<RepositoryItemTextEdit, Delegate[]> _numericHandlers = new ConditionalWeakTable<RepositoryItemTextEdit, Delegate[]>();

        /// <summary>
        /// Applies the length limit first and then the casing and alignment flags; the two steps
        /// set different properties, so their order does not change the result.
        /// </summary>
        public static void SetFieldProperties(TextEdit field, short maxLength, FormatOptions options)
        {
            SetFieldProperties(field, maxLength);
            SetFieldProperties(field, options);
        }

        public static void SetFieldProperties(TextEdit field, FormatOptions options)
        {
            // Each flag is tested on its own with a bit mask, so options may carry both. A missing
            // flag resets its property: passing only AlignRight gives Far alignment and also puts
            // casing back to Normal.
            if ((options & FormatOptions.Uppercase) == FormatOptions.Uppercase)
            {
                field.Properties.CharacterCasing = CharacterCasing.Upper;
            }
            else
            {
                field.Properties.CharacterCasing = CharacterCasing.Normal;
            }

            if ((options & FormatOptions.AlignRight) == FormatOptions.AlignRight)
            {
                field.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            }
            else
            {
                field.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            }
        }

        public static void SetFieldProperties(TextEdit field, short maxLength)
        {
            field.Properties.MaxLength = maxLength;
        }

        /// <summary>
        /// The DateEdit overloads pass the control's Properties, a RepositoryItemDateEdit, to the
        /// repository-item overloads below, so controls and grid cells get the same setup.
        /// </summary>
        public static void SetDateEdit(DateEdit dateEdit, string dateEditMask, GPSession gpSession)
        {
            SetDateEdit(dateEdit.Properties, dateEditMask, gpSession);
        }

        public static void SetDateEdit(DateEdit dateEdit, GetDefaultDateHandler getDefaultDate)
        {
            SetDateEdit(dateEdit.Properties, getDefaultDate);
        }

        public static void SetDateEdit(GridColumn gridColumn, GetDefaultDateHandler getDefaultDate)
        {
            // A column whose ColumnEdit is not a RepositoryItemDateEdit, including one with no
            // editor at all, throws ArgumentException instead of being skipped.
            if (gridColumn.ColumnEdit is RepositoryItemDateEdit)
            {
                SetDateEdit(gridColumn.ColumnEdit as RepositoryItemDateEdit, getDefaultDate);
            }
            else
            {
                throw new ArgumentException("The specified grid column's editor is not a DateEdit.", "gridColumn");
            }
        }

        public static void SetDateEdit(GridColumn gridColumn, string dateEditMask, GPSession gpSession)
        {
            if (gridColumn.ColumnEdit is RepositoryItemDateEdit)
            {
                SetDateEdit(gridColumn.ColumnEdit as RepositoryItemDateEdit, dateEditMask, gpSession);
            }
            else
            {
                throw new ArgumentException("The specified grid column's editor is not a DateEdit.", "gridColumn");
            }
        }

        public static void SetDateEdit(RepositoryItemDateEdit dateEdit, string dateEditMask, GPSession gpSession)
        {
            // One mask string drives typing, display and editing, so the three show dates the same
            // way.
            dateEdit.EditMask = dateEditMask;
            dateEdit.DisplayFormat.FormatString = dateEditMask;
            dateEdit.EditFormat.FormatString = dateEditMask;

            // The delegate reads gpSession.CurrentUserDate each time the calendar opens, not once
            // at setup, so a later change to the session's date is picked up.
            GetDefaultDateHandler getDefaultDate = delegate()
            {
                return gpSession.CurrentUserDate;
            };
            SetDateEdit(dateEdit, getDefaultDate);
        }

        public static void SetDateEdit(RepositoryItemDateEdit dateEdit, GetDefaultDateHandler getDefaultDate)
        {
            // Both arguments are checked before anything is changed, so a null argument leaves the
            // editor untouched.
            if (dateEdit == null)
            {
                throw new ArgumentNullException("dateEdit");
            }

            if (getDefaultDate == null)
            {
                throw new ArgumentNullException("getDefaultDate");
            }

            // The popup handler below tests for this same constant, so NullDate and that test must
            // use one value or the default date would never be filled in.
            dateEdit.NullDate = RCBConstants.EmptyDate;

            dateEdit.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;

            // Add calendar button
            EditorButton calendarButton = new EditorButton();
            // GetEditButton finds buttons by this tag after trimming it and lower-casing it, so
            // the tag text must stay in step with the EditorButtonType member names.
            calendarButton.Tag = "calendar";
            calendarButton.Kind = ButtonPredefines.Glyph;
            calendarButton.Image = Icons16x16.DateLookup;
            dateEdit.Buttons.Add(calendarButton);
            dateEdit.ButtonsStyle = BorderStyles.Simple;

            // Set default date if its not set.
            dateEdit.QueryPopUp
                +=
                    delegate(object s, CancelEventArgs args)
                    {
                        // Only an editor still holding the empty date gets the default date, so
                        // the calendar opens on it; a date already chosen is left alone. The
                        // sender is cast to DateEdit, so the item must be used by a DateEdit
                        // control.
                        if ((s as DateEdit).DateTime == RCBConstants.EmptyDate)
                        {
                            (s as DateEdit).DateTime = getDefaultDate();
                        }
                    };
        }

        /// <summary>
        /// Adds a glyph button tagged "lookup" with Ctrl+L as its shortcut; each call adds one more
        /// button to the editor.
        /// </summary>
        public static void SetLookupEdit(ButtonEdit buttonEdit)
        {
            buttonEdit.Properties.ButtonsStyle = BorderStyles.Simple;

            EditorButton button = new EditorButton();
            button.Tag = "lookup";
            button.Shortcut = new DevExpress.Utils.KeyShortcut(Shortcut.CtrlL);
            button.ToolTip = "Lookup (Ctrl+L)";
            button.Kind = ButtonPredefines.Glyph;
            button.Image = Icons16x16.Lookup;

            buttonEdit.Properties.Buttons.Add(button);
        }

        public static void SetLookupEdit(GridColumn gridColumn)
        {
            // A column whose editor is not a RepositoryItemButtonEdit throws ArgumentException
            // instead of getting the button.
            if (gridColumn.ColumnEdit is RepositoryItemButtonEdit)
            {
                RepositoryItemButtonEdit repo = gridColumn.ColumnEdit as RepositoryItemButtonEdit;

                EditorButton button = new EditorButton();
                button.Tag = "lookup";
                button.Shortcut = new DevExpress.Utils.KeyShortcut(Shortcut.CtrlL);
                button.ToolTip = "Lookup (Ctrl+L)";
                button.Kind = ButtonPredefines.Glyph;
                button.Image = Icons16x16.Lookup;

                repo.Buttons.Add(button);
                repo.ButtonsStyle = BorderStyles.Simple;
            }
            else
            {
                throw new ArgumentException("The specified grid column's editor is not a TextEdit.", "gridColumn");
            }
        }

        /// <summary>
        /// Built like the lookup button but tagged "expansion", with no shortcut and an empty
        /// tooltip.
        /// </summary>
        public static void SetExpansionEdit(ButtonEdit buttonEdit)
        {
            buttonEdit.Properties.ButtonsStyle = BorderStyles.Simple;

            EditorButton button = new EditorButton();
            button.Tag = "expansion";
            button.ToolTip = "";
            button.Kind = ButtonPredefines.Glyph;
            button.Image = Icons16x16.Expansion;

            buttonEdit.Properties.Buttons.Add(button);
        }

        /// <summary>
        /// The button and the Simple style go on repositoryButtonEdit, the repository item the
        /// caller supplies.
        /// </summary>
        public static void SetExpansionEdit(BandedGridColumn bandedGridColumn, RepositoryItemButtonEdit repositoryButtonEdit)
        {
            EditorButton button = new EditorButton();
            button.Tag = "expansion";
            button.ToolTip = "";
            button.Kind = ButtonPredefines.Glyph;
            button.Image = Icons16x16.Expansion;

            repositoryButtonEdit.Buttons.Add(button);
            repositoryButtonEdit.ButtonsStyle = BorderStyles.Simple;
        }

        /// <summary>
        /// Tagged "note" and starting with the RecordNoteAbsent image, so GetEditButton can find
        /// the button later by that tag.
        /// </summary>
        public static void SetNoteEdit(ButtonEdit buttonEdit)
        {
            buttonEdit.Properties.ButtonsStyle = BorderStyles.Simple;

            EditorButton button = new EditorButton();
            button.Tag = "note";
            button.ToolTip = "";
            button.Kind = ButtonPredefines.Glyph;
            button.Image = Icons16x16.RecordNoteAbsent;

            buttonEdit.Properties.Buttons.Add(button);
        }

        public static EditorButton GetEditButton(ButtonEdit editor, EditorButtonType buttonType)
        {
            if (editor == null)
            {
                throw new ArgumentNullException("editor");
            }

            // ToString gives the enum member's name, so a member named FieldEdited becomes
            // "fieldedited", the tag that the SetFieldEdited overloads set.
            string tagText = buttonType.ToString().ToLower();

            foreach (EditorButton button in editor.Properties.Buttons)
            {
                // Tags that are null or not strings are skipped. The first button whose trimmed,
                // lower-cased tag matches is returned, so a tag of " Lookup " still matches
                // "lookup".
                if (button.Tag != null && button.Tag is string && (button.Tag as string).Trim().ToLower() == tagText)
                {
                    return button;
                }
            }

            // Returns null when no button matches, so callers must check before using the result.
            // Only editor.Properties.Buttons is searched.
            return null;
        }

        /// <summary>
        /// Every overload taking a GPSession uses CurrentCompany.FunctionalCurrency, and every
        /// TextEdit overload passes editor.Properties. All of them lead to the four-argument
        /// RepositoryItemTextEdit worker.
        /// </summary>
        public static void MakeCurrencyEdit(RepositoryItemTextEdit editor, GPSession gpSession)
        {
            MakeCurrencyEdit(editor, gpSession.CurrentCompany.FunctionalCurrency);
        }

        public static void MakeCurrencyEdit(RepositoryItemTextEdit editor, GPSession gpSession, bool allowNegatives)
        {
            MakeCurrencyEdit(editor, gpSession.CurrentCompany.FunctionalCurrency, allowNegatives);
        }
        public static void MakeCurrencyEdit(TextEdit editor, GPSession gpSession)
        {
            MakeCurrencyEdit(editor.Properties, gpSession.CurrentCompany.FunctionalCurrency);
        }

        public static void MakeCurrencyEdit(TextEdit editor, GPSession gpSession, bool allowNegatives)
        {
            MakeCurrencyEdit(editor.Properties, gpSession.CurrentCompany.FunctionalCurrency, allowNegatives);
        }

        public static void MakeCurrencyEdit(TextEdit editor, GPSession gpSession, Int32 decimalPlaces)
        {
            MakeCurrencyEdit(editor.Properties, gpSession.CurrentCompany.FunctionalCurrency, decimalPlaces);
        }

        public static void MakeCurrencyEdit(TextEdit editor, GPSession gpSession, Int32 decimalPlaces, bool allowNegatives)
        {
            MakeCurrencyEdit(editor.Properties, gpSession.CurrentCompany.FunctionalCurrency, decimalPlaces, allowNegatives);
        }

        public static void MakeCurrencyEdit(RepositoryItemTextEdit editor, GPSession gpSession, Int32 decimalPlaces)
        {
            MakeCurrencyEdit(editor, gpSession.CurrentCompany.FunctionalCurrency, decimalPlaces);
        }

        public static void MakeCurrencyEdit(RepositoryItemTextEdit editor, GPSession gpSession, Int32 decimalPlaces, bool allowNegatives)
        {
            MakeCurrencyEdit(editor, gpSession.CurrentCompany.FunctionalCurrency, decimalPlaces, allowNegatives);
        }

        /// <summary>
        /// Without decimalPlaces, the currency's own CurrencyDecimalDigits is used, so a currency
        /// with 2 digits gives a 2-place editor.
        /// </summary>
        public static void MakeCurrencyEdit(TextEdit editor, Currency currency)
        {
            MakeCurrencyEdit(editor.Properties, currency, currency.NumberFormat.CurrencyDecimalDigits);
        }

        public static void MakeCurrencyEdit(TextEdit editor, Currency currency, bool allowNegatives)
        {
            MakeCurrencyEdit(editor.Properties, currency, currency.NumberFormat.CurrencyDecimalDigits, allowNegatives);
        }

        public static void MakeCurrencyEdit(RepositoryItemTextEdit editor, Currency currency)
        {
            MakeCurrencyEdit(editor, currency, currency.NumberFormat.CurrencyDecimalDigits);
        }

        public static void MakeCurrencyEdit(RepositoryItemTextEdit editor, Currency currency, bool allowNegatives)
        {
            MakeCurrencyEdit(editor, currency, currency.NumberFormat.CurrencyDecimalDigits, allowNegatives);
        }

        public static void MakeCurrencyEdit(TextEdit editor, GPSession gpSession, string currencyId)
        {
            // Looks the currency up by id in gpSession.Currencies and then uses that currency's
            // decimal digits.
            Currency currency = gpSession.Currencies[currencyId];

            MakeCurrencyEdit(editor.Properties, currency, currency.NumberFormat.CurrencyDecimalDigits);
        }

        public static void MakeCurrencyEdit(TextEdit editor, GPSession gpSession, string currencyId, bool allowNegatives)
        {
            Currency currency = gpSession.Currencies[currencyId];

            MakeCurrencyEdit(editor.Properties, currency, currency.NumberFormat.CurrencyDecimalDigits, allowNegatives);
        }

        public static void MakeCurrencyEdit(RepositoryItemTextEdit editor, GPSession gpSession, string currencyId)
        {
            Currency currency = gpSession.Currencies[currencyId];

            MakeCurrencyEdit(editor, currency, currency.NumberFormat.CurrencyDecimalDigits);
        }

        public static void MakeCurrencyEdit(RepositoryItemTextEdit editor, GPSession gpSession, string currencyId, bool allowNegatives)
        {
            Currency currency = gpSession.Currencies[currencyId];

            MakeCurrencyEdit(editor, currency, currency.NumberFormat.CurrencyDecimalDigits, allowNegatives);
        }

        public static void MakeCurrencyEdit(TextEdit editor, Currency currency, Int32 decimalPlaces)
        {
            MakeCurrencyEdit(editor.Properties, currency, decimalPlaces);
        }

        public static void MakeCurrencyEdit(TextEdit editor, Currency currency, Int32 decimalPlaces, bool allowNegatives)
        {
            MakeCurrencyEdit(editor.Properties, currency, decimalPlaces, allowNegatives);
        }

        public static void MakeCurrencyEdit(RepositoryItemTextEdit editor, Currency currency, Int32 decimalPlaces)
        {
            // Every overload that leaves out allowNegatives reaches this one, which passes true,
            // so negative amounts are allowed unless a caller passes false.
            MakeCurrencyEdit(editor, currency, decimalPlaces, true);
        }

        public static void MakeCurrencyEdit(RepositoryItemTextEdit editor, Currency currency, Int32 decimalPlaces, bool allowNegatives)
        {
            // CurrentCulture is cloned because setting NumberFormat on a read-only culture throws;
            // the clone is writable and changing it leaves the thread's culture alone.
            CultureInfo culture = (CultureInfo)CultureInfo.CurrentCulture.Clone();
            NumberFormatInfo format = currency.NumberFormat;

            // Clone happens only when the digits differ, so the change goes to a copy and not to
            // the object currency.NumberFormat returned. Example: the currency has 2 digits and
            // decimalPlaces is 4, so the copy gets 4 for both currency and number digits.
            if (format.CurrencyDecimalDigits != decimalPlaces)
            {
                format = (NumberFormatInfo)format.Clone();
                format.CurrencyDecimalDigits = decimalPlaces;
                format.NumberDecimalDigits = decimalPlaces;
            }

            // The mask reads its format from the culture, while the display and edit formats read
            // format directly; both hold the same NumberFormatInfo, so the digits a user may type
            // match the digits shown.
            culture.NumberFormat = format;

            editor.Mask.Culture = culture;
            editor.Mask.MaskType = MaskType.Numeric;
            // The standard "c" format takes its symbol, separators and decimal count from format,
            // so decimalPlaces of 3 shows three places after the decimal separator.
            editor.Mask.EditMask = "c";

            editor.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            editor.DisplayFormat.FormatString = "c";
            editor.DisplayFormat.Format = format;

            editor.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            editor.EditFormat.FormatString = "c";
            editor.EditFormat.Format = format;

            // Always return a decimal.
            ConvertEditValueEventHandler conversion
                = delegate(object sender, ConvertEditValueEventArgs e)
                {
                    // Text typed in the editor arrives here as a string. It is trimmed, parsed
                    // with the editor's own edit format and stored back as a decimal, so the bound
                    // value is never text.
                    if (e.Value != null && e.Value is string)
                    {
                        string temp = (e.Value as string).Trim();

                        try
                        {
                            // NumberStyles.Any accepts the format's currency symbol, group
                            // separators and parentheses, so "(12.50)" parses to -12.50. With
                            // negatives disallowed, that then becomes 12.50.
                            decimal value = Decimal.Parse(temp, NumberStyles.Any, (sender as TextEdit).Properties.EditFormat.Format);

                            if (!allowNegatives && value < 0)
                            {
                                value = -value;
                            }

                            e.Value = value;
                        }
                        catch
                        {
                            // Text that fails to parse, such as letters, becomes 0 rather than
                            // raising an error, and Handled is still set below.
                            e.Value = (decimal)0;
                        }

                        e.Handled = true;
                    }
                    else if (e.Value != null && e.Value is decimal)
                    {
                        // A value that is already a decimal only has its sign flipped when
                        // negatives are disallowed, and Handled stays unset here, unlike the other
                        // two branches.
                        if (!allowNegatives && (decimal)e.Value < 0)
                        {
                            e.Value = -(decimal)e.Value;
                        }
                    }
                    else
                    {
                        // Null and any value that is neither a string nor a decimal become 0.
                        e.Value = (decimal)0;
                        e.Handled = true;
                    }
                };


            // Blocking Keys.Subtract and the key whose KeyValue is 189 stops a typed minus only. A
            // negative value that arrives another way is turned positive by the conversion handler
            // above, which is why both handlers are kept.
            KeyEventHandler preventMinus = delegate(object s, KeyEventArgs args)
            {
                if (!allowNegatives)
                {
                    if (args.KeyCode == Keys.Subtract || args.KeyValue == 189)
                    {
                        args.Handled = true;
                        args.SuppressKeyPress = true;
                    }
                }
            };

            // Registering through ReplaceNumericHandlers means that calling this again, or making
            // the editor a quantity edit later, removes the earlier pair instead of stacking a
            // second parser.
            ReplaceNumericHandlers(editor, conversion, preventMinus);
        }

        public static void MakeQuantityEdit(GridColumn gridColumn, GPSession gpSession, Int32 decimalPlaces, bool allowNegatives)
        {
            // A column whose editor is not a RepositoryItemTextEdit, or that has no editor, throws
            // ArgumentException.
            if (gridColumn.ColumnEdit is RepositoryItemTextEdit)
            {
                MakeQuantityEdit(gridColumn.ColumnEdit as RepositoryItemTextEdit, gpSession, decimalPlaces, allowNegatives);
            }
            else
            {
                throw new ArgumentException("The specified grid column's editor is not a TextEdit.", "gridColumn");
            }
        }

        public static void MakeQuantityEdit(RepositoryItemTextEdit editor, GPSession gpSession)
        {
            // The quantity overloads resolve the currency, digits and sign rule exactly as the
            // currency overloads do; the currency supplies only the number format and digit count.
            MakeQuantityEdit(editor, gpSession.CurrentCompany.FunctionalCurrency);
        }

        public static void MakeQuantityEdit(RepositoryItemTextEdit editor, GPSession gpSession, bool allowNegatives)
        {
            MakeQuantityEdit(editor, gpSession.CurrentCompany.FunctionalCurrency, allowNegatives);
        }
        public static void MakeQuantityEdit(TextEdit editor, GPSession gpSession)
        {
            MakeQuantityEdit(editor.Properties, gpSession.CurrentCompany.FunctionalCurrency);
        }

        public static void MakeQuantityEdit(TextEdit editor, GPSession gpSession, bool allowNegatives)
        {
            MakeQuantityEdit(editor.Properties, gpSession.CurrentCompany.FunctionalCurrency, allowNegatives);
        }

        public static void MakeQuantityEdit(TextEdit editor, GPSession gpSession, Int32 decimalPlaces)
        {
            MakeQuantityEdit(editor.Properties, gpSession.CurrentCompany.FunctionalCurrency, decimalPlaces);
        }

        public static void MakeQuantityEdit(TextEdit editor, GPSession gpSession, Int32 decimalPlaces, bool allowNegatives)
        {
            MakeQuantityEdit(editor.Properties, gpSession.CurrentCompany.FunctionalCurrency, decimalPlaces, allowNegatives);
        }

        public static void MakeQuantityEdit(RepositoryItemTextEdit editor, GPSession gpSession, Int32 decimalPlaces)
        {
            MakeQuantityEdit(editor, gpSession.CurrentCompany.FunctionalCurrency, decimalPlaces);
        }

        public static void MakeQuantityEdit(RepositoryItemTextEdit editor, GPSession gpSession, Int32 decimalPlaces, bool allowNegatives)
        {
            MakeQuantityEdit(editor, gpSession.CurrentCompany.FunctionalCurrency, decimalPlaces, allowNegatives);
        }

        public static void MakeQuantityEdit(TextEdit editor, Currency currency)
        {
            MakeQuantityEdit(editor.Properties, currency, currency.NumberFormat.CurrencyDecimalDigits);
        }

        public static void MakeQuantityEdit(TextEdit editor, Currency currency, bool allowNegatives)
        {
            MakeQuantityEdit(editor.Properties, currency, currency.NumberFormat.CurrencyDecimalDigits, allowNegatives);
        }

        public static void MakeQuantityEdit(RepositoryItemTextEdit editor, Currency currency)
        {
            MakeQuantityEdit(editor, currency, currency.NumberFormat.CurrencyDecimalDigits);
        }

        public static void MakeQuantityEdit(RepositoryItemTextEdit editor, Currency currency, bool allowNegatives)
        {
            MakeQuantityEdit(editor, currency, currency.NumberFormat.CurrencyDecimalDigits, allowNegatives);
        }

        public static void MakeQuantityEdit(TextEdit editor, GPSession gpSession, string currencyId)
        {
            Currency currency = gpSession.Currencies[currencyId];

            MakeQuantityEdit(editor.Properties, currency, currency.NumberFormat.CurrencyDecimalDigits);
        }

        public static void MakeQuantityEdit(TextEdit editor, GPSession gpSession, string currencyId, bool allowNegatives)
        {
            Currency currency = gpSession.Currencies[currencyId];

            MakeQuantityEdit(editor.Properties, currency, currency.NumberFormat.CurrencyDecimalDigits, allowNegatives);
        }

        public static void MakeQuantityEdit(RepositoryItemTextEdit editor, GPSession gpSession, string currencyId)
        {
            Currency currency = gpSession.Currencies[currencyId];

            MakeQuantityEdit(editor, currency, currency.NumberFormat.CurrencyDecimalDigits);
        }

        public static void MakeQuantityEdit(RepositoryItemTextEdit editor, GPSession gpSession, string currencyId, bool allowNegatives)
        {
            Currency currency = gpSession.Currencies[currencyId];

            MakeQuantityEdit(editor, currency, currency.NumberFormat.CurrencyDecimalDigits, allowNegatives);
        }

        public static void MakeQuantityEdit(TextEdit editor, Currency currency, Int32 decimalPlaces)
        {
            MakeQuantityEdit(editor.Properties, currency, decimalPlaces);
        }

        public static void MakeQuantityEdit(TextEdit editor, Currency currency, Int32 decimalPlaces, bool allowNegatives)
        {
            MakeQuantityEdit(editor.Properties, currency, decimalPlaces, allowNegatives);
        }

        public static void MakeQuantityEdit(RepositoryItemTextEdit editor, Currency currency, Int32 decimalPlaces)
        {
            // As with currency, leaving out allowNegatives means true.
            MakeQuantityEdit(editor, currency, decimalPlaces, true);
        }

        /// <summary>
        /// Works like the currency worker step for step; only the "n" format string differs, so the
        /// value shows with grouping and decimals but without a currency symbol.
        /// </summary>
        public static void MakeQuantityEdit(RepositoryItemTextEdit editor, Currency currency, Int32 decimalPlaces, bool allowNegatives)
        {
            // Cloned for the same reason as in the currency worker: only a writable culture
            // accepts a new NumberFormat.
            CultureInfo culture = (CultureInfo)CultureInfo.CurrentCulture.Clone();

            NumberFormatInfo format = currency.NumberFormat;

            // Example: a currency with 2 digits and decimalPlaces of 0 gives a copy with 0 digits,
            // so the quantity editor shows whole numbers.
            if (format.CurrencyDecimalDigits != decimalPlaces)
            {
                format = (NumberFormatInfo)format.Clone();
                format.CurrencyDecimalDigits = decimalPlaces;
                format.NumberDecimalDigits = decimalPlaces;
            }

            culture.NumberFormat = format;

            editor.Mask.Culture = culture;
            editor.Mask.MaskType = MaskType.Numeric;
            // The standard "n" format uses the format's group and decimal separators and its
            // NumberDecimalDigits.
            editor.Mask.EditMask = "n";

            editor.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            editor.DisplayFormat.FormatString = "n";
            editor.DisplayFormat.Format = format;

            editor.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            editor.EditFormat.FormatString = "n";
            editor.EditFormat.Format = format;

            // Always return a decimal.
            ConvertEditValueEventHandler conversion
                = delegate(object sender, ConvertEditValueEventArgs e)
                {
                    // Same conversion as the currency worker: trimmed text becomes a decimal or,
                    // if it fails to parse, 0. A negative is flipped when negatives are
                    // disallowed, and null or any other type becomes 0.
                    if (e.Value != null && e.Value is string)
                    {
                        string temp = (e.Value as string).Trim();

                        try
                        {
                            decimal value = Decimal.Parse(temp, NumberStyles.Any, (sender as TextEdit).Properties.EditFormat.Format);

                            if (!allowNegatives && value < 0)
                            {
                                value = -value;
                            }

                            e.Value = value;
                        }
                        catch
                        {
                            e.Value = (decimal)0;
                        }

                        e.Handled = true;
                    }
                    else if (e.Value != null && e.Value is decimal)
                    {
                        if (!allowNegatives && (decimal)e.Value < 0)
                        {
                            e.Value = -(decimal)e.Value;
                        }
                    }
                    else
                    {
                        e.Value = (decimal)0;
                        e.Handled = true;
                    }
                };

            // Does nothing when negatives are allowed; otherwise it swallows the same two minus
            // keys as the currency worker.
            KeyEventHandler preventMinus = delegate(object s, KeyEventArgs args)
            {
                if (!allowNegatives)
                {
                    if (args.KeyCode == Keys.Subtract || args.KeyValue == 189)
                    {
                        args.Handled = true;
                        args.SuppressKeyPress = true;
                    }
                }
            };

            ReplaceNumericHandlers(editor, conversion, preventMinus);
        }

        /// <summary>
        /// Takes the parse and key handlers an earlier call gave the editor off again before the new
        /// ones are added, so the editor keeps one of each and the last call's rules.
        /// </summary>
        private static void ReplaceNumericHandlers(RepositoryItemTextEdit editor, ConvertEditValueEventHandler conversion, KeyEventHandler preventMinus)
        {
            // The table holds its keys weakly, so an entry does not keep a discarded editor alive.
            Delegate[] previous;
            if (_numericHandlers.TryGetValue(editor, out previous))
            {
                // The old delegates are cast back in the order they were stored, parse handler
                // first and key handler second, so that order must match the array built below.
                editor.ParseEditValue -= (ConvertEditValueEventHandler)previous[0];
                editor.KeyDown -= (KeyEventHandler)previous[1];
                // Removing the entry is required, because ConditionalWeakTable.Add throws when the
                // key is already present.
                _numericHandlers.Remove(editor);
            }
            // Registered on the repository item, so every control or grid cell using this item
            // gets the same parsing and key handling.
            editor.ParseEditValue += conversion;
            editor.KeyDown += preventMinus;
            _numericHandlers.Add(editor, new Delegate[] { conversion, preventMinus });
        }

        public static void SetFieldEdited(HyperLinkEdit hyperLinkEdit)
        {
            // The button's background is set to the editor's own BackColor, so the glyph blends
            // into the field instead of showing a button face.
            hyperLinkEdit.Properties.ButtonsStyle = BorderStyles.UltraFlat;

            EditorButton button = new EditorButton();
            button.Tag = "fieldedited";
            button.ToolTip = Messages.CommentEditedToolTip;
            button.Kind = ButtonPredefines.Glyph;
            button.Image = Icons16x16.FieldEdited;
            button.Appearance.BackColor = hyperLinkEdit.BackColor;
            button.Appearance.BackColor2 = hyperLinkEdit.BackColor;

            hyperLinkEdit.Properties.Buttons.Add(button);
        }

        /// <summary>
        /// The button is added on the left and starts hidden, so it shows only once the caller sets
        /// Visible on the button found by its "fieldedited" tag.
        /// </summary>
        public static void SetFieldEdited(BandedGridColumn bandedGridColumn, RepositoryItemButtonEdit repositoryButtonEdit)
        {
            EditorButton button = new EditorButton();
            button.Tag = "fieldedited";
            button.ToolTip = Messages.CommentEditedToolTip;
            button.Kind = ButtonPredefines.Glyph;
            button.Image = Icons16x16.FieldEdited;
            button.IsLeft = true;
            button.Visible = false;

            repositoryButtonEdit.Buttons.Add(button);
        }

        #region Methods

        public static void SetDexDateField(DexWindowField dexWindowField, DateTime dateValue)
        {
            // RCBConstants.EmptyDate means no date, so the field is cleared rather than given that
            // value.
            if (dateValue == RCBConstants.EmptyDate)
            {
                dexWindowField.Clear();
            }
            else
            {
                dexWindowField.Value = dateValue;
            }
        }

        public static string DefaultsRead(DexApplication hostApplication, string deafultKey)
        {
            // The handler is built with 1 and the result is read from Array[0], the one string the
            // script returns.
            StringArrayDataHandler defaultsReadHandler = new StringArrayDataHandler((short)1);
            using (DexScript readScript = hostApplication.CreateScript(defaultsReadHandler))
            {
                // The key is placed between double quotes in the script text, so it is passed as a
                // string literal to Defaults_Read.
                readScript.AddStringReturnStatement("Defaults_Read(\"" + deafultKey + "\")");
                // The script runs against hostApplication.MainProduct, and the using block
                // disposes it after the result has been read.
                readScript.Execute(hostApplication.MainProduct);
                return defaultsReadHandler.Array[0];
            }
        }

        public static string DateEditMask(DexApplication hostApplication)
        {
            // Reads the "StdInternationalInfo" defaults entry to choose the mask passed to the
            // SetDateEdit overloads.
            string defaultDateString
                = DefaultsRead(hostApplication, "StdInternationalInfo");
            // Only the exact, case-sensitive text "TRUE" selects the fixed "MM/dd/yy" pattern. Any
            // other result gives "d", the current culture's short date pattern.
            if (defaultDateString == "TRUE")
            {
                return "MM/dd/yy";
            }

            return "d";
        }

        #endregion
    }
}
