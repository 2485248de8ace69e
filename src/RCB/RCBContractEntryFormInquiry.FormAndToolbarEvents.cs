/*
 * Handles the events of the contract entry window: the toolbar buttons (save, copy, clear, delete,
 * record navigation), the line grid's editors and navigator, data-binding errors, the lookup
 * windows and the form's activation and closing. All handlers work on the shared `_contract` and
 * the `IsContractModified` flag. Property changes set the flag and redraw the UI. Navigation and
 * closing first ask `HandleChanges(true)` and stop on Cancel. New or reloaded contracts go through
 * `BindToContract`. An `ActivityLockException` from any edit is sent to
 * `HandleActivityLockException`, which warns and reloads the contract by its number. Extra work
 * after save, copy, delete and close is done by building Dexterity script text in a `DexScript`
 * and running it against the RCB product or dictionary.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using RCBDAO = RCB.DataAccess;
using System.Linq;
using LannoTro.GPFramework;
using LannoTro.ActivityTracking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using Jalvanix.DexToNET;

// shouldn't have to include this, but weird build compile errors occur otherwise
#pragma warning disable 1591
namespace RCB
{
    public partial class RCBContractEntryFormInquiry : RCBBaseForm
    {
        /// <summary>
        /// Only `ActivityLockException` is acted on here, and other thread exceptions pass through
        /// untouched. The reaction is queued through `HostApplication.QueueInvoke` instead of
        /// running inside the exception callback.
        /// </summary>
        private void Application_ThreadException( object sender, System.Threading.ThreadExceptionEventArgs e )
        {
            if( e.Exception is ActivityLockException )
            {
                HostApplication.QueueInvoke( ( MethodInvoker ) delegate ()
                {
                    // `Validate()` comes first so a pending editor value is committed before
                    // `HandleActivityLockException` reloads the contract over it.
                    Validate();
                    HandleActivityLockException();
                } );
            }
        }

        /// <summary>
        /// Each activation re-reads the ID exceptions. When `NoteIndex` is nonzero, it runs the
        /// `NoteIndex` setter again with its own value and then redraws. With an index of 0,
        /// neither happens.
        /// </summary>
        private void ContainerWindow_Activated( object sender, EventArgs e )
        {
            _contract.RefreshCurrentIdExceptions();
            if ( _contract.NoteIndex != 0 )
            {
                _contract.NoteIndex = _contract.NoteIndex;
                RefreshContractEntryUI();
            }
        }

        /// <summary>
        /// While the line item detail window is open, activating the container reopens that child
        /// and shows a message with its title, pointing the user back to the open child.
        /// </summary>
        private void ContainerWindow_ActivatedWhileLIDOpen( object sender, EventArgs e )
        {
            HostApplication.QueueInvoke( ( MethodInvoker ) delegate ()
            {
                LineItemDetailWindow.Open();
                DexMessageBox.Show( HostApplication, string.Format( Messages.ChildWidowOpen, LineItemDetailWindow.Title ) );
            } );
        }

        /// <summary>
        /// Same pattern as the line item detail handler, but for the `PTDistributionWindow` child.
        /// </summary>
        private void ContainerWindow_ActivatedWhilePTOpen( object sender, EventArgs e )
        {
            HostApplication.QueueInvoke( ( MethodInvoker ) delegate ()
             {
                 PTDistributionWindow.Open();
                 DexMessageBox.Show( HostApplication, string.Format( Messages.ChildWidowOpen, PTDistributionWindow.Title ) );
             } );
        }

        /// <summary>
        /// Sets `IsContractModified` at most once per contract, because this handler never clears
        /// it, and then redraws the UI on every change. Two property names have exceptions.
        /// `ContractNumber` only counts when it is not "", and `NoteIndex` only counts when
        /// `RecordNote` is not null. Example: the user tabs out of an empty number box,
        /// `PropertyChanged("ContractNumber")` arrives with "", and the flag stays false.
        /// </summary>
        private void _contract_PropertyChanged( object sender, PropertyChangedEventArgs e )
        {
            if( !IsContractModified )
            {
                // This code tries to avoid false positives for contract modified while providing a
                // framework to optimize as years go by.  Initial version checks only necessary fields.
                // Future version might check everything but ...

                if( e.PropertyName == "ContractNumber" )
                {
                    // NumbererFieldControl fires valuechanged event with "" when user hits tab
                    // so we have to ignore those.  Otherwise ContractModified is always true.

                    if( _contract.ContractNumber != "" )
                    {
                        // Any nonblank contract number, including one typed to look up an existing
                        // contract, marks the form modified.
                        IsContractModified = true;
                    }
                }
                else if( e.PropertyName == "NoteIndex" )
                {
                    // Save note index when it's new to avoid to NULL update to RecordNote,
                    // since RecordNote auto-increments index that will move one new note
                    // to a higher index (so it comes last in GP)

                    if( _contract.RecordNote != null )
                    {
                        IsContractModified = true;
                    }
                }
                else
                {
                    // Every property other than the two above marks the contract modified on its
                    // first change.
                    IsContractModified = true;
                }
            }

            // The refresh runs even when the change was ignored or the flag was already set, so
            // the UI always tracks the contract's current values.
            RefreshContractEntryUI();
        }

        /// <summary>
        /// Closing passes three gates in order. If the line item detail window is open, closing is
        /// cancelled and that window is brought forward. If `HandleChanges` answers Cancel, closing
        /// is cancelled. Only then is the line item form closed. Any of the first two gates keeps
        /// this form and its child alive.
        /// </summary>
        private void RCBContractEntryFormInquiry_FormClosing( object sender, FormClosingEventArgs e )
        {
            // The window is looked up through the product's `Forms` and `Windows` collections by
            // name, so the form and window names must match the dictionary exactly.
            DexWindow lineItemDetailWindow = HostApplication.Products[RCB.DataAccess.RCBConstants.DexRCBProductId].Forms["ME_Recurring_Contract_Entry_DotNet_LineItem"].Windows["ME_Line_Item_Detail"];

            if( lineItemDetailWindow.IsOpen )
            {
                // The message is shown before the cancel and the reopen, so the user reads why the
                // window stayed open.
                DexMessageBox.Show( HostApplication, Messages.CloseLidWindow );
                e.Cancel = true;
                lineItemDetailWindow.Open();
                return;
            }

            // Changes are dealt with only after the child window check, so no save prompt appears
            // while the detail window still holds edits.
            if( HandleChanges( true ) == DialogResult.Cancel )
            {
                e.Cancel = true;
                return;
            }

            // The line item form is closed only once closing is allowed, so a cancelled close
            // leaves it as it was.
            if( HostApplication.Products[RCB.DataAccess.RCBConstants.DexRCBProductId].Forms["ME_Recurring_Contract_Entry_DotNet_LineItem"].IsOpen )
            {
                HostApplication.Products[RCB.DataAccess.RCBConstants.DexRCBProductId].Forms["ME_Recurring_Contract_Entry_DotNet_LineItem"].Close();
            }
        }

        private void RCBContractEntryFormInquiry_FormClosed( object sender, FormClosedEventArgs e )
        {
            // `CancelEdit` drops any uncommitted edit on the contract. `_contract` can be null
            // here, for example after a delete.
            if( _contract != null )
            {
                _contract.CancelEdit();
            }

            // `ActiveForm` is cleared only when it still points at this form, so another form that
            // became active stays registered.
            if( ThisApplication.ActiveForm == this )
            {
                ThisApplication.ActiveForm = null;
            }

            // Unregister event handlers that are not GC'd at WinForms' app level otherwise
            // garbage pile up in memory with every contract entry window open

            Application.ThreadException -= new System.Threading.ThreadExceptionEventHandler( Application_ThreadException );
            // Each `UnMapEvents(this)` detaches this form's handlers from a lookup or Dex window,
            // so the closed form is no longer reached through their events.
            ContractLookupInquiry.UnMapEvents( this );
            AccountLookup.UnMapEvents( this );
            CommentIdLookup.UnMapEvents( this );
            ContractClassLookup.UnMapEvents( this );
            DeferralProfileGroupIdLookup.UnMapEvents( this );
            IvLocationCodeLookup.UnMapEvents( this );
            PaymentTermsLookup.UnMapEvents( this );
            IvItemLookup.UnMapEvents( this );
            UnitOfMeasureLookup.UnMapEvents( this );
            AddressLookup.UnMapEvents( this );
            PriceLevelLookup.UnMapEvents( this );
            UnitOfMeasureLookup.UnMapEvents( this );
            ShipMethodLookup.UnMapEvents( this );
            TaxScheduleLookup.UnMapEvents( this );
            CommentWindow.UnMapEvents( this );
            ContainerWindow.UnMapEvents( this );
            // Removing with a new delegate works because delegates to the same method and target
            // compare equal. This undoes the `+=` made in `copyButton_ItemClick`.
            CopyContractWindow.Fields["Copy Button"].ValueChanged -= new EventHandler( copyButton_Click );
            HostApplication.Products[RCB.DataAccess.RCBConstants.DexRCBProductId].Forms["ME_Recurring_Contract_Entry_DotNet_LineItem"]
                .Windows["ME_Line_Item_Detail"].UnMapEvents( this );

            // A failure in the close trigger script is swallowed, so
            // `UnRegisterRCBAutoPaymentTriggers` below still runs and the form finishes closing.
            try
            {
                using( DexScript s = HostApplication.CreateScript() )
                {
                    // Runs `Trigger_EntryFormClosed` of form `RCB_API` inside
                    // `ThisApplication.RCBDictionary`.
                    s.Append( "call Trigger_EntryFormClosed of form RCB_API;" );
                    s.Execute( ThisApplication.RCBDictionary );
                }
            }
            catch
            {
            }

            UnRegisterRCBAutoPaymentTriggers();
        }

        // Field is read only and can't be focused or tabbed to
        private void LockUiFieldBase( BaseEdit field )
        {
            // Removing the tab stop keeps keyboard focus from landing on a locked field.
            field.TabStop = false;

            // Check boxes are disabled outright. Other editors stay enabled but read-only and are
            // painted with the disabled back color from `DefaultStyleController`. `UseBackColor`
            // must be true or the `BackColor` setting is not applied.
            if( field is CheckEdit )
            {
                field.Enabled = false;
            }
            else
            {
                field.Properties.ReadOnly = true;
                field.Properties.Appearance.Options.UseBackColor = true;
                field.Properties.Appearance.BackColor = DefaultStyleController.AppearanceDisabled.BackColor;
            }
        }

        /// <summary>
        /// Picked over the `BaseEdit` overload when the static type is `ButtonEdit`. It also
        /// disables every editor button, so a locked field's lookup buttons cannot be pressed.
        /// </summary>
        private void LockUiField( ButtonEdit field )
        {
            LockUiFieldBase( field );
            foreach( EditorButton button in field.Properties.Buttons )
            {
                button.Enabled = false;
            }
        }

        private void LockUiField( BaseEdit field )
        {
            LockUiFieldBase( field );
        }

        /// <summary>
        /// Configures the shared column editor just before a cell opens. These repository items are
        /// shared by all rows, so every branch sets `ReadOnly` explicitly instead of relying on the
        /// last row's state. The precision comes from the focused line when it has an item number,
        /// and otherwise from the company's `CurrencyDecimalDigits`. Example: a line with no item
        /// yet uses the company's currency digits.
        /// </summary>
        private void mainContractLineGridView_ShowingEditor( object sender, CancelEventArgs e )
        {
            RCBDAO.RCBContractLine line = contractLineGridView.GetRow( contractLineGridView.FocusedRowHandle ) as RCBDAO.RCBContractLine;
            GridColumn focusedColumn = contractLineGridView.FocusedColumn;
            if( focusedColumn == itemQuantityGridColumn )
            {
                // Quantity uses the item's quantity precision, not its currency precision.
                int precision;
                if( line != null && line.ItemNumber != "" )
                    precision = line.ItemQuantityPrecision;
                else
                    precision = ThisApplication.GPSession.CurrentCompany.NumberFormat.CurrencyDecimalDigits;
                RCBFormUtils.MakeQuantityEdit( focusedColumn.ColumnEdit as DevExpress.XtraEditors.Repository.RepositoryItemTextEdit,
                        ThisApplication.GPSession, precision );
            }
            else if( focusedColumn == unitPriceGridColumn || focusedColumn == unitCostGridColumn || focusedColumn == markdownAmountGridColumn )
            {
                // Only the unit price column has an edit rule. Cost and markdown stay editable and
                // only get their format set.
                if( focusedColumn == unitPriceGridColumn )
                {
                    // unit price is editable only without a line or for a contract price; otherwise set readonly and cancel editing
                    if( line == null || line.IsContractPrice == true )
                    {
                        contractLineGridView.FocusedColumn.ColumnEdit.ReadOnly = false;
                    }
                    else
                    {
                        // Setting `e.Cancel` stops the editor from opening at all. Setting
                        // read-only as well keeps the shared editor consistent if it is shown
                        // another way.
                        contractLineGridView.FocusedColumn.ColumnEdit.ReadOnly = true;
                        e.Cancel = true;
                    }
                }
                int precision;
                if( line != null && line.ItemNumber != "" )
                    precision = line.ItemCurrencyPrecision;
                else
                    precision = ThisApplication.GPSession.CurrentCompany.NumberFormat.CurrencyDecimalDigits;

                // Markdown calls `MakeCurrencyEdit` without the trailing true that price and cost
                // pass. Both use the contract's currency, not the company's.
                if( focusedColumn == markdownAmountGridColumn )
                    RCBFormUtils.MakeCurrencyEdit( focusedColumn.ColumnEdit as DevExpress.XtraEditors.Repository.RepositoryItemTextEdit,
                        _contract.Currency, precision );
                else
                    RCBFormUtils.MakeCurrencyEdit( focusedColumn.ColumnEdit as DevExpress.XtraEditors.Repository.RepositoryItemTextEdit,
                        _contract.Currency, precision, true );
            }
            else if( focusedColumn == billingDayGridColumn )
            {
                // The billing day is editable only for a line whose frequency is set and
                // month-based. A line with no frequency or a non-month frequency gets a read-only
                // cell.
                if( line == null || line.LineBillingFrequency == RCBDAO.BillingFrequency.Empty
                    || !RCBDAO.BillingFrequency.MonthBasedBillingFrequency(line.LineBillingFrequency) )
                    contractLineGridView.FocusedColumn.ColumnEdit.ReadOnly = true;
                else
                    contractLineGridView.FocusedColumn.ColumnEdit.ReadOnly = false;
            }
            else if( focusedColumn == userDefinedFrequencyDaysGridColumn )
            {
                // The user-defined frequency count is editable only for the `UDDays` and
                // `UDMonths` frequencies.
                if( line == null || ( line.LineBillingFrequency != RCBDAO.BillingFrequency.UDDays &&
                    line.LineBillingFrequency != RCBDAO.BillingFrequency.UDMonths ) )
                    contractLineGridView.FocusedColumn.ColumnEdit.ReadOnly = true;
                else
                    contractLineGridView.FocusedColumn.ColumnEdit.ReadOnly = false;
            }
        }

        /// <summary>
        /// Mirrors the precision rules in `mainContractLineGridView_ShowingEditor`, so a cell shows
        /// the same number of decimals it accepts while editing. Only the quantity, price, cost and
        /// markdown columns are reformatted, and other columns keep the grid's text.
        /// </summary>
        private void mainContractLineGridView_CustomColumnDisplayText( object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e )
        {
            // If we display value = null, the cell editor is not able to edit value
            if( e.Value == null ) return;

            // The row can be null for handles that are not data rows, and then the company's
            // default precision applies.
            RCBDAO.RCBContractLine line = contractLineGridView.GetRow( e.RowHandle ) as RCBDAO.RCBContractLine;
            if( e.Column == itemQuantityGridColumn )
            {
                int precision;
                if( line != null && line.ItemNumber != "" )
                    precision = line.ItemQuantityPrecision;
                else
                    precision = ThisApplication.GPSession.CurrentCompany.NumberFormat.CurrencyDecimalDigits;
                // The cast unboxes `e.Value`, so these column values must be boxed decimals.
                // Quantity is formatted with the functional currency and a false last argument.
                e.DisplayText = ThisApplication.GPSession.CurrentCompany.FunctionalCurrency.FormatValue( ( decimal ) e.Value, precision, false );
            }
            else if( e.Column == unitPriceGridColumn || e.Column == unitCostGridColumn || e.Column == markdownAmountGridColumn )
            {
                int precision;
                if( line != null && line.ItemNumber != "" )
                    precision = line.ItemCurrencyPrecision;
                else
                    precision = ThisApplication.GPSession.CurrentCompany.NumberFormat.CurrencyDecimalDigits;
                // Prices use the contract's own currency with a true last argument, unlike
                // quantity.
                e.DisplayText = _contract.Currency.FormatValue( ( decimal ) e.Value, precision, true );
            }
        }

        /// <summary>
        /// On every binding completion, rebuilds the error icon of every bound control, not just
        /// the one that finished. The text comes from the contract's string indexer per property.
        /// When an `RCBIdDoesNotExistException` is recorded for the property, a "does not exist"
        /// message built from a resource named after the property is used instead. After the loop,
        /// a conversion error from this binding overrides that control's text.
        /// </summary>
        private void DataBinding_BindingComplete( object sender, BindingCompleteEventArgs e )
        {
            foreach( KeyValuePair<Control, string> pair in _contractBindingsByControl )
            {
                Control control = pair.Key;
                string propertyName = pair.Value;

                // An empty or null text from the indexer clears the control's error icon when
                // passed to `SetError`.
                string errorText = _contract[propertyName];

                // This will show an error when the ID doesn't exist.  The row must exist in the table in order for a save to work.
                if( _contract.GetFieldException( typeof( RCBDAO.RCBIdDoesNotExistException ), propertyName ) != null )
                {
                    // Example: property "ContractClassId" looks up the resource
                    // "ContractClassIdLabel". A missing or blank entry falls back to
                    // `Messages.ValueLabel`.
                    string propertyLabel = Messages.ResourceManager.GetString( propertyName + "Label" );
                    if( propertyLabel == null || propertyLabel.Trim().Length == 0 )
                        propertyLabel = Messages.ValueLabel;

                    errorText = string.Format( Messages.IdDoesNotExistMessage, propertyLabel );
                }

                errorProvider.SetError( control, errorText );
            }

            if( e.Binding != null && e.Binding.Control != null && e.Exception != null )
            {
                // A lock failure raised during binding is not left as a field error. It triggers
                // the warning and reload instead.
                if( e.Exception is ActivityLockException )
                {
                    e.Cancel = false; // Activity Lock Exceptions are special case -- should not ignore.
                    HandleActivityLockException();
                }
                else
                {
                    Debug.Assert( e.Binding != null );
                    Debug.Assert( e.Binding.Control != null );
                    errorProvider.SetError( e.Binding.Control, e.ErrorText );
                }
            }
        }

        /// <summary>
        /// Saves, then reloads the contract by its number and rebinds, so the form shows what was
        /// stored. It then runs the script `RCB_UpdateLineCMTOnSave` for that number. If `Save()`
        /// returns false, nothing else happens. Any exception, including from the reload or the
        /// script, is shown in an error box.
        /// </summary>
        private void saveButton_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            try
            {
                if( !Save() )
                {
                    return; // Save cancled.
                }

                // Load contract entered on form.

                BindToContract( ThisApplication.RCBDataSession.Contracts.Load( _contract.ContractNumber ) );

                // The status bar shows the saved contract's number taken from the reloaded
                // contract.
                ActivityStatusBarEditItem.EditValue = string.Format(Messages.ActivityStatusSaved, _contract.ContractNumber);

                using( DexScript s = HostApplication.CreateScript() )
                {
                    // Set local to contract number;
                    // Pull Line CMt lines for all lines on this contract

                    s.Locals.Add( "l_contractnumber", "'ME_Contract_Number'" );
                    // The script text becomes "set l_contractnumber to <escaped number>;" followed
                    // by "call RCB_UpdateLineCMTOnSave, l_contractnumber;". `AppendEscapedString`
                    // writes the number as a string literal, so a quote in it does not end the
                    // literal early.
                    s.Append( "set l_contractnumber to " );
                    s.AppendEscapedString( _contract.ContractNumber );
                    s.Append( ";\r\n" );
                    s.Append( "call RCB_UpdateLineCMTOnSave," );
                    s.Append( "\r\n" );
                    s.Append( "l_contractnumber" );
                    s.Append( ";" );
                    s.Append( "\r\n" );
                    // Runs against the RCB product rather than the dictionary used when the form
                    // closes.
                    s.Execute( HostApplication.Products[RCB.DataAccess.RCBConstants.DexRCBProductId] );
                }
            }
            catch( Exception ex )
            {
                DexMessageBox.Show( HostApplication, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }

        /// <summary>
        /// Copy first does the same save, reload and `RCB_UpdateLineCMTOnSave` script as the Save
        /// button. It then opens the copy window with the number, customer and currency from the
        /// text boxes. The copy window starts only when the number box is not empty, and a failed
        /// save stops the whole copy.
        /// </summary>
        private void copyButton_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            try
            {
                if( !Save() )
                {
                    return; // Save cancled.
                }

                // Load contract entered on form.

                BindToContract( ThisApplication.RCBDataSession.Contracts.Load( _contract.ContractNumber ) );

                ActivityStatusBarEditItem.EditValue = string.Format(Messages.ActivityStatusSaved, _contract.ContractNumber);
                using( DexScript sCmt = HostApplication.CreateScript() )
                {
                    // Set local to contract number;
                    // Pull Line CMt lines for all lines on this contract

                    sCmt.Locals.Add( "l_contractnumber", "'ME_Contract_Number'" );
                    sCmt.Append( "set l_contractnumber to " );
                    sCmt.AppendEscapedString( _contract.ContractNumber );
                    sCmt.Append( ";\r\n" );
                    sCmt.Append( "call RCB_UpdateLineCMTOnSave," );
                    sCmt.Append( "\r\n" );
                    sCmt.Append( "l_contractnumber" );
                    sCmt.Append( ";" );
                    sCmt.Append( "\r\n" );
                    sCmt.Execute( HostApplication.Products[RCB.DataAccess.RCBConstants.DexRCBProductId] );
                }
                // The copy window is fed from the text boxes, not from `_contract`.
                if( contractNumberTextBox.Text != null && contractNumberTextBox.Text != "" )
                {
                    using( DexScript s = HostApplication.CreateScript() )
                    {
                        s.Locals.Add( "l_contractnumber", "'ME_Contract_Number'" );
                        s.Locals.Add( "l_customerid", "'Customer Number'" );
                        s.Locals.Add( "l_currencyid", "'Currency ID'" );
                        s.Append( "set l_contractnumber to " );
                        s.AppendEscapedString( contractNumberTextBox.Text );
                        s.Append( ";\r\n" );
                        s.Append( "set l_customerid to " );
                        s.AppendEscapedString( customerIdTextbox.Text );
                        s.Append( ";\r\n" );
                        s.Append( "set l_currencyid to " );
                        s.AppendEscapedString( currencyIdTextBox.Text );
                        s.Append( ";\r\n" );
                        // The three locals are passed positionally, so their order must match the
                        // parameters of `Open` of form `ME_Copy_Contract`.
                        s.Append( "call Open of form ME_Copy_Contract,l_contractnumber,l_customerid,l_currencyid" );
                        s.Append( ";\r\n" );
                        s.Execute( HostApplication.Products[RCB.DataAccess.RCBConstants.DexRCBProductId] );

                        DexWindow copyContractWindow = CopyContractWindow;
                        // A single ValueChanged handler is kept attached while a copy is started. When
                        // the copy button fires, copyButton_Click reloads the contract named in
                        // the number box.
                        copyContractWindow.Fields["Copy Button"].ValueChanged -= new EventHandler( copyButton_Click );
                        // Removing before adding keeps repeated copies from stacking handlers.
                        // After five copies, one click still runs `copyButton_Click` once.
                        copyContractWindow.Fields["Copy Button"].ValueChanged += new EventHandler( copyButton_Click );
                    }
                }
            }
            catch( Exception ex )
            {
                DexMessageBox.Show( HostApplication, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }

        /// <summary>
        /// Runs when the copy window's "Copy Button" field changes value. The contract named in the
        /// number box is loaded and bound, and nothing is shown if that fails.
        /// </summary>
        private void copyButton_Click( object sender, EventArgs e )
        {
            try
            {
                // Load contract entered on form.

                RCBDAO.RCBContract newContract = ThisApplication.RCBDataSession.Contracts.Load( contractNumberTextBox.Text );

                BindToContract( newContract );
            }
            catch( Exception )
            {
            }
        }

        private void clearButton_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            // `Validate()` commits a pending editor value first, so `IsContractModified` counts it
            // before the prompt is decided.
            Validate();

            if( _contract != null && IsContractModified )
            {
                // make sure, about loosing changes, it's safe to continue...?
                AskDialogResult result = DexMessageBox.Show(
                    HostApplication,
                    Messages.ClearConfirmation,
                    Messages.ClearConfirmationClearButton,
                    Messages.ClearConfirmationCancelButton );

                // The right button is the Cancel choice, which keeps the current contract and its
                // edits.
                if( result == AskDialogResult.RightButton )
                    return;
            }

            if( _contract != null )
            {
                _contract.CancelEdit();
            }

            // `New(false)` supplies the blank contract bound in place of the old one.
            BindToContract( ThisApplication.RCBDataSession.Contracts.New( false ) );
            // The flag is cleared after binding, so the blank contract starts unmodified whatever
            // the binding raised.
            IsContractModified = false;

            contractNumberTextBox.Focus(); // Move the cursor to the Contract Number....
        }

        /// <summary>
        /// Uses the second button of the contract number box, so that editor must have at least two
        /// buttons. The image and tooltip follow `NoteExists` and need `_contract` to be non-null.
        /// </summary>
        private void RefreshRecordNoteIcon()
        {
            if( _contract.NoteExists )
            {
                contractNumberTextBox.Properties.Buttons[1].Image = Icons16x16.RecordNotePresent;
                contractNumberTextBox.Properties.Buttons[1].ToolTip = Messages.RecordNotePresent;
            }
            else
            {
                contractNumberTextBox.Properties.Buttons[1].Image = Icons16x16.RecordNoteAbsent;
                contractNumberTextBox.Properties.Buttons[1].ToolTip = Messages.RecordNoteAbsent;
            }
        }

        private void RefreshFieldEditedIcon()
        {
            if( _contract.CommentEdited )
            {
                // The link label is shown only when the contract's comment has been edited.
                commentIdLinkLabel.Visible = true;
            }
            else
            {
                commentIdLinkLabel.Visible = false;
            }
        }

        /// <summary>
        /// Asks for confirmation only for an existing contract or a new one with changes. A new,
        /// untouched contract is deleted without a prompt. Line comments are removed through the
        /// script `RCB_DeleteLineCMTOnDelete` before the contract is deleted. An error is shown in
        /// a message box. The status and currency refresh at the end run whether or not the delete
        /// worked.
        /// </summary>
        private void deleteButton_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            // commit in-progress cell editor changes.
            Validate();

            try
            {
                // Just because it's New doesn't prevent the user from pumpling it in from our Excel Add-In -- they're a naughty bunch
                if( _contract.IsNew && IsContractModified || ( _contract != null && !_contract.IsNew ) )
                {
                    AskDialogResult result = DexMessageBox.Show( HostApplication, Messages.DeleteConfirmation, Messages.DeleteConfirmationDeleteButton, Messages.DeleteConfirmationCancelButton );

                    // Anything but the left Delete button, including closing the box, aborts the
                    // delete.
                    if( result != AskDialogResult.LeftButton )
                        return;
                }

                _contract.ContractNumber = _contract.ContractNumber;

                // Binding is suspended while the contract is deleted and `_contract` is set to
                // null, so bound controls do not read the contract mid-delete. The `finally`
                // resumes binding even when the script or the delete throws.
                contractBindingSource.SuspendBinding();
                try
                {

                    using( DexScript s = HostApplication.CreateScript() )
                    {
                        s.Locals.Add( "l_contractnumber", "'ME_Contract_Number'" );
                        s.Append( "set l_contractnumber to " );
                        s.AppendEscapedString( _contract.ContractNumber );
                        s.Append( ";\r\n" );
                        s.Append( "call RCB_DeleteLineCMTOnDelete," );
                        s.Append( "\r\n" );
                        s.Append( "l_contractnumber" );
                        s.Append( ";" );
                        s.Append( "\r\n" );
                        s.Execute( HostApplication.Products[RCB.DataAccess.RCBConstants.DexRCBProductId] );
                    }

                    // The line comment script runs first, while the contract number is still
                    // known.
                    ThisApplication.RCBDataSession.Contracts.Delete( _contract );
                    _contract = null;
                }
                finally
                {
                    contractBindingSource.ResumeBinding();
                }

                // Cleared only on success, since an exception jumps straight to the catch.
                IsContractModified = false;

                contractNumberTextBox.Focus(); // Move the cursor to the Contract Number....
            }
            catch( Exception ex )
            {
                DexMessageBox.Show( HostApplication, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error );
            }

            // These run after the catch, so they also run when `_contract` was left null by a
            // successful delete.
            RefreshActivityStatus();
            RefreshCurrencyId();
        }

        /// <summary>
        /// Intercepts the grid navigator before its default action. Append is marked handled so the
        /// grid adds nothing, and the insert is done later by
        /// `lineGrid_EmbeddedNavigator_AfterButtonClick`. Remove tries to lock the contract. If
        /// that throws, the removal is cancelled and the lock handler is queued. Otherwise the
        /// grid's own removal goes ahead. Remove returns early, and every other button falls
        /// through to the queued after-click handler.
        /// </summary>
        private void lineGrid_EmbeddedNavigator_ButtonClick( object sender, NavigatorButtonClickEventArgs e )
        {
            if( _contract == null )
                return;

            if( e.Button == lineGrid.EmbeddedNavigator.Buttons.Append )
            {
                // Let's completely roll our own instead of letting the GPF do it.  Since GPF's
                // NesteColumnManager class just appends at the end.

                // Handle Insert here:
                e.Handled = true;
            }
            else if( e.Button == lineGrid.EmbeddedNavigator.Buttons.Remove )
            {
                // Intercept remove so we can lock the contract for editing.

                Validate();

                try
                {
                    // A successful lock leaves `e.Handled` false, so the grid removes the focused
                    // row itself.
                    _contract.Lock();
                }
                catch
                {
                    e.Handled = true;
                    HostApplication.QueueInvoke( ( MethodInvoker ) delegate ()
                    {
                        HandleActivityLockException();
                    } );
                }
                return;
            }

            // Queued so it runs after the grid has finished its own processing of the click.
            // Append reaches here too, because its branch does not return.
            HostApplication.QueueInvoke( new NavigatorButtonClickEventHandler( lineGrid_EmbeddedNavigator_AfterButtonClick ), sender, e ); // Custom event handler to handle buttons click event by default event grid click logic
        }

        /// <summary>
        /// Runs after the grid's own click processing. It inserts lines, toggles the detail view
        /// and skips a billing cycle, using each button's `Tag` to tell the custom buttons apart.
        /// </summary>
        private void lineGrid_EmbeddedNavigator_AfterButtonClick( object sender, NavigatorButtonClickEventArgs e )
        {
            if( e.Button == lineGrid.EmbeddedNavigator.Buttons.Append )
            {
                // Get the current line
                int rowHandle = contractLineGridView.FocusedRowHandle;

                // When no line is focused, append a new line at the end.
                if( rowHandle == DevExpress.XtraGrid.GridControl.InvalidRowHandle )
                {
                    try
                    {
                        _contract.Lines.Add();
                    }
                    catch( ActivityLockException )
                    {
                        HandleActivityLockException();
                    }
                }
                else
                {
                    RCBDAO.RCBContractLine line = ( RCBDAO.RCBContractLine ) contractLineGridView.GetRow( rowHandle );

                    if( line != null )
                    {
                        try
                        {
                            _contract.Lines.Insert( _contract.Lines.IndexOf( line ) );
                        }
                        catch( ActivityLockException )
                        {
                            HandleActivityLockException();
                        }
                        catch
                        {
                            // Any other insert failure shows a message from the GP session's
                            // `SystemErrorMessages` table.
                            DexMessageBox.Show( HostApplication.MainProduct, ThisApplication.GPSession.SystemErrorMessages[6401].ToString() );
                        }
                    }

                }// insert at current position
            }
            else if( ( string ) e.Button.Tag == "showhidedetail" )
            {
                // The button's image index doubles as its state. The detail image means the detail
                // view is hidden, so a click shows it and swaps in the summary image and hint.
                if( e.Button.ImageIndex == _showDetailImageIndex )
                {
                    showTwoLineGridView( true );
                    e.Button.ImageIndex = _showSummaryImageIndex;
                    e.Button.Hint = Messages.HideDetailButtonHint;
                }
                else
                {
                    showTwoLineGridView( false );

                    e.Button.ImageIndex = _showDetailImageIndex;
                    e.Button.Hint = Messages.ShowDetailButtonHint;
                }
            }
            else if( ( string ) e.Button.Tag == "skipcycle" ) // skipcycle button
            {
                // Only the first selected row is acted on. With three rows selected, only the line
                // at `selectedRowHandles[0]` skips a cycle.
                int[] selectedRowHandles = contractLineGridView.GetSelectedRows();

                if( selectedRowHandles == null || selectedRowHandles.Length == 0 )
                {
                    DexMessageBox.Show( HostApplication, Messages.NoSelectedLineToSkipcycle );
                    return;
                }

                RCBDAO.RCBContractLine rcbLine = ( RCBDAO.RCBContractLine ) contractLineGridView.GetRow( selectedRowHandles[0] );

                if( rcbLine != null )
                {
                    // The whole form must validate before any skip, so a skip is never applied
                    // over invalid input.
                    if( !ValidateData() )
                    {
                        DexMessageBox.Show( HostApplication, Warnings.ValidationErrors, MessageBoxButtons.OK, MessageBoxIcon.Error );
                        return;
                    }

                    if( !rcbLine.IsActive )
                    {// if selected line is not active, then it can't be skiped the cycle
                        DexMessageBox.Show( HostApplication, Warnings.SelectedLineCanNotSkipACycle, MessageBoxButtons.OK, MessageBoxIcon.Error );
                        return;
                    }

                    // The right button is Cancel, and only the Skip choice continues.
                    if( DexMessageBox.Show( HostApplication.MainProduct, string.Format( Messages.LineSkipCycleConfirmationSkipCancel, rcbLine.ItemNumber ), Messages.SkipButton, Messages.CancelButton ) == AskDialogResult.RightButton )
                        // Messages from a string resource
                        return;

                    try
                    {
                        // After the skip, the row is redrawn so the grid shows the line's new
                        // values.
                        rcbLine.SkipCycle( false );
                        contractLineGridView.RefreshRow(
                            contractLineGridView.GetRowHandle( selectedRowHandles[0] ) );
                    }
                    catch( ActivityLockException )
                    {
                        HandleActivityLockException();
                    }
                }
                else
                {
                    DexMessageBox.Show( HostApplication, Messages.NoSelectedLineToSkipcycle );
                }
            }
        }

        /// <summary>
        /// Opens the account lookup seeded with the box's text unchanged, unlike
        /// `arAccountTextBox_ButtonClick`, which swaps underscores for spaces. The chosen value
        /// comes back through `arAccountLookup_Selected`.
        /// </summary>
        private void arAccountLookupButton_Click( object sender, EventArgs e )
        {
            string acctNumber = arAccountTextBox.Text;
            LookupSelectHandler selectHandler = new LookupSelectHandler( arAccountLookup_Selected );
            AccountLookup.Open( HostApplication, acctNumber, AccountLookup.DisplaySeries.All, true, false, false, true, AccountLookup.SortOrder.Account, selectHandler );
        }

        private void arAccountLookup_Selected( DexWindowField selection )
        {
            try
            {
                // The selection is cast to string before assignment. A lock failure from the
                // setter goes to the reload handler.
                _contract.AccountReceivableAccountNumber = ( string ) selection.Value;
            }
            catch( ActivityLockException )
            {
                HandleActivityLockException();
            }
        }

        // Handle automatic locking of contract when navigating between contracts.  If someone else has
        // this contract locked for edting, we pop a message and reload the contract.  The assumption here
        // is that the lock exceptions are only raised by the contract (not the lines).
        //
        private void HandleActivityLockException()
        {
            // The warning comes before the reload, which rebinds a fresh copy loaded by the
            // current contract's number and drops any local edits. `_contract` must be non-null
            // here.
            DexMessageBox.Show( HostApplication, Warnings.CouldNotCreateActivityLock );

            BindToContract( ThisApplication.RCBDataSession.Contracts.Load( _contract.ContractNumber ) );
        }

        /// <summary>
        /// The order comes from the sort bar item, whose `EditValue` must hold a `ContractSortBy`.
        /// If there is no next contract, it falls back to the Last button. Example: pressing Next
        /// on the last contract gets null and then reloads the last one, asking `HandleChanges` a
        /// second time.
        /// </summary>
        private void nextBarButton_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            if( HandleChanges( true ) == DialogResult.Cancel )
            {
                return;
            }

            RCBDAO.RCBContract contract = ThisApplication.RCBDataSession.Contracts.LoadNextContract( _contract, ( RCBDAO.ContractSortBy ) contractSortByBarEditItem.EditValue );

            if( contract != null )
            {
                BindToContract( contract );
            }
            else
            {
                lastBarButton_ItemClick( sender, e );
            }
        }

        /// <summary>
        /// Mirrors Next. When there is no previous contract, it falls back to the First button.
        /// </summary>
        private void previousBarButton_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            if( HandleChanges( true ) == DialogResult.Cancel )
            {
                return;
            }

            RCBDAO.RCBContract contract = ThisApplication.RCBDataSession.Contracts.LoadPreviousContract( _contract, ( RCBDAO.ContractSortBy ) contractSortByBarEditItem.EditValue );

            if( contract != null )
            {
                BindToContract( contract );
            }
            else
            {
                firstBarButton_ItemClick( sender, e );
            }
        }

        /// <summary>
        /// A null result here is treated as a lost connection, and the form is closed after the
        /// warning.
        /// </summary>
        private void lastBarButton_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            if( HandleChanges( true ) == DialogResult.Cancel )
            {
                return;
            }

            RCBDAO.RCBContract contract = ThisApplication.RCBDataSession.Contracts.LoadLastContract( ( RCBDAO.ContractSortBy ) contractSortByBarEditItem.EditValue );

            if( contract != null )
            {
                BindToContract( contract );
            }
            else
            {
                DexMessageBox.Show( HostApplication, Warnings.ConnectionFailure );
                Close();
            }
        }

        /// <summary>
        /// Same as Last, but loads the first contract in the chosen sort order.
        /// </summary>
        private void firstBarButton_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            if( HandleChanges( true ) == DialogResult.Cancel )
            {
                return;
            }

            RCBDAO.RCBContract contract = ThisApplication.RCBDataSession.Contracts.LoadFirstContract( ( RCBDAO.ContractSortBy ) contractSortByBarEditItem.EditValue );

            if( contract != null )
            {
                BindToContract( contract );
            }
            else
            {
                DexMessageBox.Show( HostApplication, Warnings.ConnectionFailure );
                Close();
            }
        }

        /// <summary>
        /// Opens the contract class lookup seeded with the box's text. The result arrives in
        /// `contractClassId_Selected`.
        /// </summary>
        private void contractClassIdTextBox_ButtonClick( object sender, ButtonPressedEventArgs e )
        {
            ContractClassLookup.Open( HostApplication, contractClassIdTextBox.Text, new LookupSelectHandler( contractClassId_Selected ) );
        }

        private void contractClassId_Selected( DexWindowField selection )
        {
            try
            {
                // An assignment that needs the contract lock can throw `ActivityLockException`,
                // which leads to the warning and reload.
                _contract.ContractClassId = ( string ) selection.Value;
            }
            catch( ActivityLockException )
            {
                HandleActivityLockException();
            }
        }

        /// <summary>
        /// Same pattern as the other selection callbacks: the string value goes into `SiteId`, and
        /// a lock failure reloads the contract.
        /// </summary>
        private void siteIdSelected( DexWindowField selection )
        {
            try
            {
                _contract.SiteId = ( string ) selection.Value;
            }
            catch( ActivityLockException )
            {
                HandleActivityLockException();
            }
        }

        /// <summary>
        /// The payment terms selection is assigned the same way, with the same lock handling.
        /// </summary>
        private void paymentTermsIdSelected( DexWindowField selection )
        {
            try
            {
                _contract.PaymentTermsId = ( string ) selection.Value;
            }
            catch( ActivityLockException )
            {
                HandleActivityLockException();
            }
        }

        /// <summary>
        /// The comment ID selection is assigned the same way, with the same lock handling.
        /// </summary>
        private void commentIdSelected( DexWindowField selection )
        {
            try
            {
                _contract.CommentId = ( string ) selection.Value;
            }
            catch( ActivityLockException )
            {
                HandleActivityLockException();
            }
        }

        private void arAccountTextBox_ButtonClick( object sender, ButtonPressedEventArgs e )
        {
            // Only a button tagged "lookup" opens the account lookup, and other buttons on the box
            // do nothing here.
            switch( e.Button.Tag as string )
            {
                case "lookup":
                    // The header text is Account Number, but the compressed field has an underscore
                    // where the space is, so we replace the underscore of the display text with the space
                    string acctNumber = arAccountTextBox.Text.Replace( '_', ' ' );
                    LookupSelectHandler selectHandler = new LookupSelectHandler( arAccountLookup_Selected );
                    AccountLookup.Open( HostApplication, acctNumber, AccountLookup.DisplaySeries.All, true, false, false, true, AccountLookup.SortOrder.Account, selectHandler );
                    break;
                default:
                    break;
            }

        }
    }
}
#pragma warning restore 1591
