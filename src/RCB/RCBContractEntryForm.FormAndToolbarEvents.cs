/*
 * Event handlers for the recurring contract entry form. They react to host window activation,
 * contract property changes, grid editing and display, binding errors, toolbar buttons (save,
 * copy, clear, delete, navigation) and lookup selections. Most handlers end by binding the form to
 * a contract loaded from ThisApplication.RCBDataSession.Contracts through BindToContract, so the
 * _contract field is the shared state that nearly every handler reads or replaces. Activity lock
 * failures from several paths end in HandleActivityLockException, which reports the lock and
 * reloads the contract by its number. Work that must run after the current event finishes is
 * deferred with HostApplication.QueueInvoke, and calls into the host dictionary are made by
 * building and executing DexScript text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraLayout;

using LannoTro.ActivityTracking;
using LannoTro.GPFramework;

using RCB.DataAccess;

using Jalvanix.DexToNET;

namespace RCB
{
   public partial class RCBContractEntryForm : RCBBaseForm
   {
      /// <summary>
      /// Handles the ThreadException event of the Application control.
      /// </summary>
      /// <param name="sender">The source of the event.</param>
      /// <param name="e">The <see cref="System.Threading.ThreadExceptionEventArgs"/> instance containing the event data.</param>
      private void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
      {
         // Only activity lock exceptions get a response here; any other thread exception reaching
         // this handler is left without action. The response is queued so it runs on the host's
         // invoke queue after the current event has unwound.
         if (e.Exception is ActivityLockException)
         {
            base.HostApplication.QueueInvoke(new MethodInvoker(delegate
                                                {
                                                   // Validation runs first so the focused editor's
                                                   // pending value is committed before
                                                   // HandleActivityLockException replaces the contract.
                                                   base.Validate();

                                                   HandleActivityLockException();
                                                }), new object[0]);
         }
      }

      /// <summary>
      /// Handles the Activated event of the ContainerWindow control.
      /// </summary>
      /// <param name="sender">The source of the event.</param>
      /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
      private void ContainerWindow_Activated(object sender, EventArgs e)
      {
         // The contract's id exceptions are re-evaluated each time the host container window is
         // activated, so they reflect the data as it is now.
         _contract.RefreshCurrentIdExceptions();

         // Assigning NoteIndex to itself runs its setter again, which can raise PropertyChanged
         // for it. The step and the extra UI refresh are skipped when the index is zero.
         if (_contract.NoteIndex != 0.0m)
         {
            _contract.NoteIndex = _contract.NoteIndex;
            RefreshContractEntryUI();
         }
      }

      /// <summary>
      /// Handles the ActivatedWhileLIDOpen event of the ContainerWindow control.
      /// </summary>
      /// <param name="sender">The source of the event.</param>
      /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
      private void ContainerWindow_ActivatedWhileLIDOpen(object sender, EventArgs e)
      {
         // While the line item detail window is open, activating the container brings that window
         // to the front and tells the user it is still open. The call is queued so it runs after
         // the activation event has completed.
         base.HostApplication.QueueInvoke(new MethodInvoker(delegate
                                             {
                                                //
                                                // Open LID Window
                                                //
                                                LineItemDetailWindow.Open();

                                                Jalvanix.DexToNET.DexMessageBox.Show(base.HostApplication, string.Format(Messages.ChildWidowOpen, LineItemDetailWindow.Title));
                                             }), new object[0]);
      }

      /// <summary>
      /// Handles the ActivatedWhilePTOpen event of the ContainerWindow control.
      /// </summary>
      /// <param name="sender">The source of the event.</param>
      /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
      private void ContainerWindow_ActivatedWhilePTOpen(object sender, EventArgs e)
      {
         // Same handling as for the line item detail window, applied to the PT distribution
         // window.
         base.HostApplication.QueueInvoke(new MethodInvoker(delegate
                                             {
                                                //
                                                // Open PTD Window
                                                //
                                                PTDistributionWindow.Open();

                                                Jalvanix.DexToNET.DexMessageBox.Show(base.HostApplication, string.Format(Messages.ChildWidowOpen, PTDistributionWindow.Title));
                                             }), new object[0]);
      }

      /// <summary>
      /// Handles the PropertyChanged event of the _contract control.
      /// </summary>
      /// <param name="sender">The source of the event.</param>
      /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
      private void _contract_PropertyChanged(object sender, PropertyChangedEventArgs e)
      {
	  // This handler only ever sets the modified flag. Clearing it happens in the clear and delete
	  // handlers, and once it is true, further changes only refresh the UI.
	  if (!this.IsContractModified)
	  {
		// A ContractNumber change counts as a modification only when the new number is not empty.
		if (e.PropertyName == "ContractNumber")
		{
		  if (_contract.ContractNumber != "")
		  {
			IsContractModified = true;
		  }
		}
		else if (e.PropertyName == "NoteIndex")
		{
		  // A NoteIndex change counts as a modification only when a record note object is present
		  // on the contract.
		  if (_contract.RecordNote != null)
		  {
			IsContractModified = true;
		  }
		}
		else
		{
		  // Every other property change marks the contract modified.
		  IsContractModified = true;
		}
	  }

         // The UI refresh runs for every property change, whether or not the flag changed.
         RefreshContractEntryUI();
      }
      /// <summary>
      /// Handles the FormClosing event of the RCBContractEntryForm control.
      /// </summary>
      /// <param name="sender">The source of the event.</param>
      /// <param name="e">The <see cref="System.Windows.Forms.FormClosingEventArgs"/> instance containing the event data.</param>
      private void RCBContractEntryForm_FormClosing(object sender, FormClosingEventArgs e)
      {
            // The line item detail window belongs to a separate host form. Closing is refused
            // while that window is open: the user is told, the close is cancelled and the window
            // is reopened to bring it forward.
            DexWindow lineItemDetailWindow = base.HostApplication.Products[RCBConstants.DexRCBProductId].Forms["ME_Recurring_Contract_Entry_DotNet_LineItem"].Windows["ME_Line_Item_Detail"];
            if (lineItemDetailWindow.IsOpen)
            {
                DexMessageBox.Show(base.HostApplication, Messages.CloseLidWindow);
                e.Cancel = true;
                lineItemDetailWindow.Open();
                return;
            }
            //
            // Check for unsaved changes
            //
            if (HandleChanges(true) == DialogResult.Cancel)
            {
                // A Cancel answer from HandleChanges keeps the form open; any other answer lets
                // closing continue.
                e.Cancel = true;
                return;
            }
            //
            // Close the LID form if it is open
            //
            if (base.HostApplication.Products[RCBConstants.DexRCBProductId].Forms["ME_Recurring_Contract_Entry_DotNet_LineItem"].IsOpen)
            {
                // The whole line item form is closed together with the entry form when it is still
                // open.
                base.HostApplication.Products[RCBConstants.DexRCBProductId].Forms["ME_Recurring_Contract_Entry_DotNet_LineItem"].Close();
            }
      }

      /// <summary>
      /// Handles the FormClosed event of the RCBContractEntryForm control.
      /// </summary>
      /// <param name="sender">The source of the event.</param>
      /// <param name="e">The <see cref="System.Windows.Forms.FormClosedEventArgs"/> instance containing the event data.</param>
      private void RCBContractEntryForm_FormClosed(object sender, FormClosedEventArgs e)
      {
         // Any remaining in-memory edits on the contract are discarded. Saving had its chance in
         // FormClosing through HandleChanges.
         if (_contract != null)
         {
            ((IEditableObject)_contract).CancelEdit();
         }

         // The application's active form reference is cleared only if it still points at this
         // form, so a form that has since become active is not unset.
         if (ThisApplication.ActiveForm == this)
         {
            ThisApplication.ActiveForm = null;
         }

         // Detaching the handler stops this closed form from receiving application-wide thread
         // exceptions.
         Application.ThreadException -= new ThreadExceptionEventHandler(Application_ThreadException);

         // Each lookup and host window is unmapped from this form so none of them can call back
         // into it after it has closed.
         ContractLookup.UnMapEvents(this);
         AccountLookup.UnMapEvents(this);
         CommentIdLookup.UnMapEvents(this);
         ContractClassLookup.UnMapEvents(this);
         DeferralProfileGroupIdLookup.UnMapEvents(this);
         SOPTypeIdLookup.UnMapEvents(this);
         IvLocationCodeLookup.UnMapEvents(this);
         PaymentTermsLookup.UnMapEvents(this);
         IvItemLookup.UnMapEvents(this);
         UnitOfMeasureLookup.UnMapEvents(this);
         AddressLookup.UnMapEvents(this);
         PriceLevelLookup.UnMapEvents(this);
         UnitOfMeasureLookup.UnMapEvents(this);
         ShipMethodLookup.UnMapEvents(this);
         TaxScheduleLookup.UnMapEvents(this);
         CommentWindow.UnMapEvents(this);
         base.ContainerWindow.UnMapEvents(this);
         // The copy window handler attached by copyButton_ItemClick is removed as well.
         this.CopyContractWindow.Fields["Copy Button"].ValueChanged -= new EventHandler(copyButton_Click);
         base.HostApplication.Products[RCBConstants.DexRCBProductId].Forms["ME_Recurring_Contract_Entry_DotNet_LineItem"].Windows["ME_Line_Item_Detail"].UnMapEvents(this);

         // The host dictionary is told that the entry form has closed. Any failure of this script
         // is caught and ignored, so the rest of the closing steps still run.
         try
         {
            using (DexScript script = base.HostApplication.CreateScript())
            {
               script.Append("call Trigger_EntryFormClosed of form RCB_API;");
               script.Execute(ThisApplication.RCBDictionary);
            }
         }
         catch
         { }

         // This step runs whether or not the closing script succeeded.
         UnRegisterRCBAutoPaymentTriggers();
      }

      /// <summary>
      /// Locks the UI field.
      /// </summary>
      /// <param name="field">The field.</param>
      private void LockUiFieldBase(BaseEdit field)
      {
         // Locking always takes the field out of the tab order.
         field.TabStop = false;

         // Check boxes are disabled outright. Other editors become read only and take the disabled
         // style's background colour, so they look locked but still show their value.
         if (field is CheckEdit)
         {
            field.Enabled = false;
         }
         else
         {
            field.Properties.ReadOnly = true;
            // UseBackColor must be true, otherwise DevExpress ignores the BackColor set on the
            // next line.
            field.Properties.Appearance.Options.UseBackColor = true;
            field.Properties.Appearance.BackColor = DefaultStyleController.AppearanceDisabled.BackColor;
         }
      }

      /// <summary>
      /// Locks the UI field.
      /// </summary>
      /// <param name="field">The field.</param>
      private void LockUiField(ButtonEdit field)
      {
         LockUiFieldBase(field);

         // Button editors also have every embedded button disabled, so no lookup or other button
         // action can be started from a locked field.
         foreach (EditorButton button in field.Properties.Buttons)
         {
            button.Enabled = false;
         }
      }

      /// <summary>
      /// Locks the UI field.
      /// </summary>
      /// <param name="field">The field.</param>
      private void LockUiField(BaseEdit field)
      {
         // Plain editors need only the shared locking steps.
         LockUiFieldBase(field);
      }



      /// <summary>
      /// Handles the ShowingEditor event of the mainContractLineGridView control.
      /// </summary>
      /// <param name="sender">The source of the event.</param>
      /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
      private void mainContractLineGridView_ShowingEditor(object sender, CancelEventArgs e)
      {
         // GetRow returns null when no data row is focused, so every branch below handles a null
         // line.
         RCBContractLine line = this.contractLineGridView.GetRow(this.contractLineGridView.FocusedRowHandle) as RCBContractLine;
         GridColumn column = this.contractLineGridView.FocusedColumn;

         // item quantity shows up to the item's base UOM.
         if (column == itemQuantityGridColumn)
         {         
             // Quantity precision comes from the line's item when an item number is set, and
             // otherwise from the company's currency decimal digits. For example, an item with
             // ItemQuantityPrecision 3 means MakeQuantityEdit is passed 3.
             int currencyDecimalDigits;
             if (line != null && line.ItemNumber != "")
             {
                currencyDecimalDigits = line.ItemQuantityPrecision;
             }
             else
             {
                currencyDecimalDigits = ThisApplication.GPSession.CurrentCompany.NumberFormat.CurrencyDecimalDigits;
             }
             // The repository editor belongs to the column and is shared by all of its rows, so it
             // is reconfigured for the focused row each time an editor is about to be shown.
             RCBFormUtils.MakeQuantityEdit(column.ColumnEdit as RepositoryItemTextEdit, ThisApplication.GPSession, currencyDecimalDigits);
      
         }
         else if (column == unitPriceGridColumn ||  // unit prices towards the currency decimal places.
                  column == unitCostGridColumn ||
                  column == markdownAmountGridColumn)
         {
             if (column == unitPriceGridColumn)
             {
                // Unit price can be edited only when there is no line or the line uses a contract
                // price. Otherwise the editor is made read only and showing it is cancelled.
                if (line == null || line.IsContractPrice)
                {
                   this.contractLineGridView.FocusedColumn.ColumnEdit.ReadOnly = false;
                }
                else
                {
                   this.contractLineGridView.FocusedColumn.ColumnEdit.ReadOnly = true;
                   e.Cancel = true;
                }
             }

             // Money columns follow the same rule as quantity but use the item's currency
             // precision, falling back to the company's currency decimal digits.
             int currencyDecimalDigits;
             if (line!=null && line.ItemNumber != "")
             {
                currencyDecimalDigits = line.ItemCurrencyPrecision;
             }
             else
             {
                currencyDecimalDigits = ThisApplication.GPSession.CurrentCompany.NumberFormat.CurrencyDecimalDigits;
             }

             
            // The markdown amount gets the three-argument MakeCurrencyEdit, while unit price and
            // unit cost pass an extra true.
            if (column == markdownAmountGridColumn)
            {
               RCBFormUtils.MakeCurrencyEdit(column.ColumnEdit as RepositoryItemTextEdit, _contract.Currency, currencyDecimalDigits);
            }
            else
            {
               RCBFormUtils.MakeCurrencyEdit(column.ColumnEdit as RepositoryItemTextEdit, _contract.Currency, currencyDecimalDigits, true);
            }
            
         
         }
         else if (column == billingDayGridColumn)
         {
             // Billing day can be edited only for a line whose billing frequency is set and month
             // based. Here the editor is still shown, just read only, because e.Cancel is not set.
             if (line == null || line.LineBillingFrequency == RCB.DataAccess.BillingFrequency.Empty || !RCB.DataAccess.BillingFrequency.MonthBasedBillingFrequency(line.LineBillingFrequency))
            {
                this.contractLineGridView.FocusedColumn.ColumnEdit.ReadOnly = true;
            }
            else
            {
                this.contractLineGridView.FocusedColumn.ColumnEdit.ReadOnly = false;
            }
         }
         else if (column == userDefinedFrequencyDaysGridColumn)
         {
             // User-defined frequency days can be edited only when the line's frequency is UDDays
             // or UDMonths.
             if (line == null || (line.LineBillingFrequency != RCB.DataAccess.BillingFrequency.UDDays && line.LineBillingFrequency != RCB.DataAccess.BillingFrequency.UDMonths))
             {
                this.contractLineGridView.FocusedColumn.ColumnEdit.ReadOnly = true;
             }
             else
             {
                 this.contractLineGridView.FocusedColumn.ColumnEdit.ReadOnly = false;
             }
         }
      }

      /// <summary>
      /// Builds display text for the quantity and money columns with the same precision choice as
      /// mainContractLineGridView_ShowingEditor, so displayed and edited values use the same
      /// digits. Null values keep the grid's default text.
      /// </summary>
      private void mainContractLineGridView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
      {
         if (e.Value == null)
         {
            return;
         }

       RCBContractLine line = this.contractLineGridView.GetRow(e.RowHandle) as RCBContractLine;         

       // item quantity shows up to the item's base UOM.
       if (e.Column == itemQuantityGridColumn)
       {
           int currencyDecimalDigits;
           if (line != null && line.ItemNumber != "")
           {
               currencyDecimalDigits = line.ItemQuantityPrecision;
           }
           else
           {
               currencyDecimalDigits = ThisApplication.GPSession.CurrentCompany.NumberFormat.CurrencyDecimalDigits;
           }

           // Quantities are formatted through the company's functional currency with false as the
           // last argument. Money columns below use the contract's currency with true. The cast
           // requires the cell value to be a decimal.
           e.DisplayText = ThisApplication.GPSession.CurrentCompany.FunctionalCurrency.FormatValue((decimal)e.Value,
                                                                                                   currencyDecimalDigits,
                                                                                                   false);
       }

         else if (e.Column == unitPriceGridColumn ||
                  e.Column == unitCostGridColumn ||
                  e.Column == markdownAmountGridColumn)
         {
             int currencyDecimalDigits;
             if (line != null && line.ItemNumber != "")
             {
                currencyDecimalDigits = line.ItemCurrencyPrecision;
             }
             else
             {
                currencyDecimalDigits = ThisApplication.GPSession.CurrentCompany.NumberFormat.CurrencyDecimalDigits;
             }

            
            // With a line whose ItemCurrencyPrecision is 2, a unit price is formatted with 2
            // decimal places in the contract's currency.
            e.DisplayText = _contract.Currency.FormatValue((decimal)e.Value, currencyDecimalDigits, true);
         }
         
      }

      /// <summary>
      /// Handles the BindingComplete event of the DataBinding control.
      /// </summary>
      /// <param name="sender">The source of the event.</param>
      /// <param name="e">The <see cref="System.Windows.Forms.BindingCompleteEventArgs"/> instance containing the event data.</param>
      private void DataBinding_BindingComplete(object sender, BindingCompleteEventArgs e)
      {
         // Every time any binding completes, the error icons for all bound controls are
         // recomputed, not just for the control whose binding fired.
         Control control;
         string propertyName;

         foreach (KeyValuePair<Control, string> pair in _contractBindingsByControl)
         {
            control = pair.Key;
            propertyName = pair.Value;

            // The default text comes from the contract's IDataErrorInfo indexer for the bound
            // property.
            string errorMessage = ((IDataErrorInfo)_contract)[propertyName];
            // For a property holding an id-does-not-exist exception, a generic message replaces
            // that text, built from the resource "<property>Label". For property ContractClassId
            // the key is "ContractClassIdLabel"; a missing or blank resource falls back to
            // Messages.ValueLabel.
            if (_contract.GetFieldException(typeof(RCBIdDoesNotExistException), propertyName) != null)
            {
               string propertyLabel = Messages.ResourceManager.GetString(propertyName + "Label");
               if (propertyLabel == null || propertyLabel.Trim().Length == 0)
               {
                  propertyLabel = Messages.ValueLabel;
               }

               errorMessage = string.Format(CultureInfo.CurrentCulture, Messages.IdDoesNotExistMessage, propertyLabel);
            }

            // SetError with an empty string removes the control's icon, so fields without errors
            // are cleared on each pass.
            errorProvider.SetError(control, errorMessage);
         }

         // A binding exception then overrides the text for its own control, after the loop has set
         // all controls.
         if (e.Binding != null && e.Binding.Control != null && e.Exception != null)
         {
            if (e.Exception is ActivityLockException)
            {
               // For a lock failure the binding is not cancelled and no icon is shown. The
               // contract is reloaded through HandleActivityLockException instead.
               e.Cancel = false;
               HandleActivityLockException();
               return;
            }

            errorProvider.SetError(e.Binding.Control, e.ErrorText);
         }
      }

      /// <summary>
      /// Handles the ItemClick event of the saveButton control.
      /// </summary>
      /// <param name="sender">The source of the event.</param>
      /// <param name="e">The <see cref="DevExpress.XtraBars.ItemClickEventArgs"/> instance containing the event data.</param>
      private void saveButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {
         try
         {
            // A false result from Save leaves the form exactly as it is.
            if (!Save())
            {
               return;
            }

            // After a save the contract is reloaded by number and rebound, so the form shows the
            // stored values.
            BindToContract(ThisApplication.RCBDataSession.Contracts.Load(_contract.ContractNumber));

            ActivityStatusBarEditItem.EditValue = string.Format(Messages.ActivityStatusSaved, _contract.ContractNumber);

            //Call comments update
            using (DexScript script = base.HostApplication.CreateScript())
            {
               // The script declares a local typed like the dictionary's contract number field and
               // sets it from the saved number. It then calls RCB_UpdateLineCMTOnSave with it in
               // the RCB product dictionary.
               script.Locals.Add("l_contractnumber", "'ME_Contract_Number'");
               script.Append("set l_contractnumber to ");
               // AppendEscapedString writes the number as an escaped string literal rather than as
               // raw script text.
               script.AppendEscapedString(_contract.ContractNumber);
               script.Append(";\r\n");

               script.Append("call RCB_UpdateLineCMTOnSave,\r\n" +
                             "l_contractnumber");
               script.Append(";\r\n");

               script.Execute(base.HostApplication.Products[RCBConstants.DexRCBProductId]);
            }
         }
         catch (Exception exception)
         {
            // A failure in saving, reloading or the script is shown as an error box; steps already
            // done are not undone.
            DexMessageBox.Show(base.HostApplication, exception.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
      }

      /// <summary>
      /// Handles the ItemClick event of the copyButton control.
      /// </summary>
      /// <param name="sender">The source of the event.</param>
      /// <param name="e">The <see cref="DevExpress.XtraBars.ItemClickEventArgs"/> instance containing the event data.</param>
      private void copyButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {
         // Copy begins with the same save, reload, status and comment update steps as
         // saveButton_ItemClick. The copy form opens only after a successful save and only when
         // the number box has text.
         try
         {
            if (!Save())
            {
                return;
            }

            BindToContract(ThisApplication.RCBDataSession.Contracts.Load(_contract.ContractNumber));

            ActivityStatusBarEditItem.EditValue = string.Format(Messages.ActivityStatusSaved, _contract.ContractNumber);

            //Call comments update
            using (DexScript script = base.HostApplication.CreateScript())
            {
               script.Locals.Add("l_contractnumber", "'ME_Contract_Number'");
               script.Append("set l_contractnumber to ");
               script.AppendEscapedString(_contract.ContractNumber);
               script.Append(";\r\n");

               script.Append("call RCB_UpdateLineCMTOnSave,\r\n" +
                             "l_contractnumber");
               script.Append(";\r\n");

               script.Execute(base.HostApplication.Products[RCBConstants.DexRCBProductId]);
            }

            // Call the open form
            if (this.contractNumberTextBox.Text != null && this.contractNumberTextBox.Text != "")
            {
                // The copy form is opened with the contract number, customer id and currency id
                // read from the text boxes. Each value is placed in a typed local through an
                // escaped string literal.
                using (DexScript script = base.HostApplication.CreateScript())
               {
                   script.Locals.Add("l_contractnumber", "'ME_Contract_Number'");
                   script.Locals.Add("l_customerid", "'Customer Number'");
                   script.Locals.Add("l_currencyid", "'Currency ID'");

                   
                   script.Append("set l_contractnumber to ");
                   script.AppendEscapedString(this.contractNumberTextBox.Text);
                   script.Append(";\r\n");

                   script.Append("set l_customerid to ");
                   script.AppendEscapedString(this.customerIdTextbox.Text);
                   script.Append(";\r\n");

                   script.Append("set l_currencyid to ");
                   script.AppendEscapedString(this.currencyIdTextBox.Text);
                   script.Append(";\r\n");

                   script.Append("call Open of form ME_Copy_Contract,l_contractnumber,l_customerid,l_currencyid");
                   script.Append(";\r\n");

                   script.Execute(base.HostApplication.Products[RCBConstants.DexRCBProductId]);
               }

                {
                    // The handler is removed before it is added, so repeated copy clicks leave
                    // exactly one subscription on the copy window's Copy Button field.
                    DexWindow window = this.CopyContractWindow;

                    // Event to refresh the contract entry UI with copied contract record
                    window.Fields["Copy Button"].ValueChanged -= new EventHandler(copyButton_Click);
                    window.Fields["Copy Button"].ValueChanged += new EventHandler(copyButton_Click);
                }
            }
         }
         catch (Exception exception)
         {
            DexMessageBox.Show(base.HostApplication, exception.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
      }

      private void copyButton_Click(object sender, EventArgs e)
      {
          try
          {
              // When the copy window's button value changes, the contract whose number is in the
              // number box is loaded and bound. Any exception is caught and ignored, so a failed
              // load leaves the form as it was.
              RCBContract contract = ThisApplication.RCBDataSession.Contracts.Load(this.contractNumberTextBox.Text);
              BindToContract(contract);
          }
          catch (Exception)
          {

          }
      }

      /// <summary>
      /// Handles the ItemClick event of the clearButton control.
      /// </summary>
      /// <param name="sender">The source of the event.</param>
      /// <param name="e">The <see cref="DevExpress.XtraBars.ItemClickEventArgs"/> instance containing the event data.</param>
      private void clearButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {
         // Validation commits the focused editor first, so IsContractModified reflects the last
         // typed value.
         Validate();

         if (_contract != null)
         {
            // Confirmation is asked only for a modified contract; the right button means cancel
            // and leaves the contract untouched.
            if (IsContractModified &&
                DexMessageBox.Show(base.HostApplication, Messages.ClearConfirmation, Messages.ClearConfirmationClearButton, Messages.ClearConfirmationCancelButton) ==
                AskDialogResult.RightButton)
            {
               return;
            }

            ((IEditableObject)_contract).CancelEdit();
         }

         // The flag is reset after binding the new contract, so property changes raised during
         // binding do not leave the form marked modified.
         BindToContract(ThisApplication.RCBDataSession.Contracts.New(false));
         IsContractModified = false;
         this.contractNumberTextBox.Focus();
      }

      /// <summary>
      /// Refreshes the note icon.
      /// </summary>
      private void RefreshRecordNoteIcon()
      {
         if (_contract.NoteExists)
         {
            // Button 1 of the contract number editor is the record note button. Its image and
            // tooltip show whether a note exists.
            this.contractNumberTextBox.Properties.Buttons[1].Image = Icons16x16.RecordNotePresent;
            this.contractNumberTextBox.Properties.Buttons[1].ToolTip = Messages.RecordNotePresent;
         }
         else
         {
            this.contractNumberTextBox.Properties.Buttons[1].Image = Icons16x16.RecordNoteAbsent;
            this.contractNumberTextBox.Properties.Buttons[1].ToolTip = Messages.RecordNoteAbsent;
         }
      }

      /// <summary>
      /// Refreshes the field edited symbol.
      /// </summary>
      private void RefreshFieldEditedIcon()
      {
         // Button 0 of the comment id box is the edited marker. Flags mirrors its state as 1 when
         // the comment was edited and 0 otherwise.
         if (_contract.CommentEdited)
         {
            this.commentIdLinkLabel.Properties.Buttons[0].Visible = true;
            _contract.Flags = 1;
         }
         else
         {
            this.commentIdLinkLabel.Properties.Buttons[0].Visible = false;
            _contract.Flags = 0;
         }
      }

      /// <summary>
      /// Handles the ItemClick event of the deleteButton control.
      /// </summary>
      /// <param name="sender">The source of the event.</param>
      /// <param name="e">The <see cref="DevExpress.XtraBars.ItemClickEventArgs"/> instance containing the event data.</param>
      private void deleteButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {
         Validate();

         try
         {
            // Confirmation is asked for a stored contract, or for a new one the user has changed;
            // an untouched new contract proceeds without asking. The right button cancels.
            if ((_contract.IsNew && IsContractModified) || (_contract != null && !_contract.IsNew))
            {
                if (DexMessageBox.Show(base.HostApplication, Messages.DeleteConfirmation, Messages.DeleteConfirmationDeleteButton, Messages.DeleteConfirmationCancelButton) ==
                    AskDialogResult.RightButton)
                {
                    return;
                }
            }

            // Call the force refresh to make sure we
            // have the right value for activity status.
            _contract.ContractNumber = _contract.ContractNumber;

            // Binding is suspended while the contract is deleted and replaced. The finally block
            // resumes it even when a step fails.
            contractBindingSource.SuspendBinding();

            try
            {
               // Delete the line comments
               using (DexScript script = base.HostApplication.CreateScript())
               {
                  // The first script removes the contract's line comments through
                  // RCB_DeleteLineCMTOnDelete. The second calls ME_BIC_Remove_HIST with the same
                  // number.
                  script.Locals.Add("l_contractnumber", "'ME_Contract_Number'");
                  script.Append("set l_contractnumber to ");
                  script.AppendEscapedString(_contract.ContractNumber);
                  script.Append(";\r\n");

                  script.Append("call RCB_DeleteLineCMTOnDelete,\r\n" +
                                "l_contractnumber");
                  script.Append(";\r\n");

                  script.Execute(base.HostApplication.Products[RCBConstants.DexRCBProductId]);
               }

               using (DexScript script = base.HostApplication.CreateScript())
               {
                   script.Locals.Add("l_contractnumber", "'ME_Contract_Number'");
                   script.Append("set l_contractnumber to ");
                   script.AppendEscapedString(_contract.ContractNumber);
                   script.Append(";\r\n");

                   script.Append("call ME_BIC_Remove_HIST,\r\n" +
                                 "l_contractnumber");
                   script.Append(";\r\n");

                   script.Execute(base.HostApplication.Products[RCBConstants.DexRCBProductId]);
               }

               // The contract is deleted only after both scripts have run without an exception.
               // After that _contract is cleared and NewContract starts a blank entry.
               ThisApplication.RCBDataSession.Contracts.Delete(_contract);
               _contract = null;

               NewContract();
            }
            catch (ActivityLockException)
            {
               // A lock failure in any of these steps is reported, and flow then continues to the
               // flag reset and focus below.
               HandleActivityLockException();
            }
            finally
            {
               contractBindingSource.ResumeBinding();
            }

            // Reached after a successful delete or after an inner lock failure; other exceptions
            // skip to the outer handlers.
            IsContractModified = false;
            this.contractNumberTextBox.Focus();
         }
         catch (ActivityLockException)
         {
            HandleActivityLockException();
         }
         catch (Exception exception)
         {
            DexMessageBox.Show(base.HostApplication, exception.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
         }

         // Activity status and currency id are refreshed after every outcome except a cancelled
         // confirmation, which returns earlier.
         RefreshActivityStatus();
         RefreshCurrencyId();
      }

      private void lineGrid_EmbeddedNavigator_ButtonClick(object sender, NavigatorButtonClickEventArgs e)
      {
         if (_contract == null)
         {
            return;
         }

         // Append is taken over completely: the default action is suppressed and the insert runs
         // later through lineGrid_EmbeddedNavigator_AfterButtonClick.
         if (e.Button == lineGrid.EmbeddedNavigator.Buttons.Append)
         {
             e.Handled = true;
             base.HostApplication.QueueInvoke(new NavigatorButtonClickEventHandler(lineGrid_EmbeddedNavigator_AfterButtonClick), new object[] {sender,e});
         }

         else if (e.Button == lineGrid.EmbeddedNavigator.Buttons.Remove)
         {

            Validate();
            try
            {
               // The activity lock must be taken before the grid removes a row. Any exception
               // marks the click handled, so the row stays, and the lock message is queued.
               _contract.Lock();
            }
            catch
            {
               e.Handled = true;
               base.HostApplication.QueueInvoke(new MethodInvoker(delegate { HandleActivityLockException(); }), new object[0]);
            }
         }
         else
         {
            // pass the delegate to QueueInvoke to run on GUI thread after the current
            // event processing is complete this should avoid the sync errors        
            base.HostApplication.QueueInvoke(new NavigatorButtonClickEventHandler(lineGrid_EmbeddedNavigator_AfterButtonClick), new object[] {sender,e});

         }
      }

      /// <summary>
      /// Runs from QueueInvoke after the navigator click has finished processing, so the grid's
      /// focus and selection are settled.
      /// </summary>
      private void lineGrid_EmbeddedNavigator_AfterButtonClick(object sender, NavigatorButtonClickEventArgs e)
      {

         if (e.Button == lineGrid.EmbeddedNavigator.Buttons.Append)
         {
            int rowHandle = this.contractLineGridView.FocusedRowHandle;

            // Int32.MinValue is the grid's invalid row handle, meaning no row is focused, so the
            // new line is appended at the end. Otherwise Insert gets the focused line's index: for
            // the third line in Lines it is passed 2.
            if (rowHandle == Int32.MinValue)
            {
               try
               {
                  _contract.Lines.Add();
               }
               catch (ActivityLockException)
               {
                  HandleActivityLockException();
               }
            }
            else
            {
               RCBContractLine line = (RCBContractLine)this.contractLineGridView.GetRow(rowHandle);

               if (line == null)
               {
                  return;
               }

               try
               {
                  _contract.Lines.Insert(_contract.Lines.IndexOf(line));
               }
               catch (ActivityLockException)
               {
                  HandleActivityLockException();
               }
               catch
               {
                  // Other insert failures show the session's system error message number 6401.
                  DexMessageBox.Show(base.HostApplication.MainProduct, ThisApplication.GPSession.SystemErrorMessages[6401].ToString());
               }
            }
         }

         else if ((string)e.Button.Tag == "showhidedetail")
         {
            // The button's image index doubles as its state. The detail image means the summary
            // layout is showing, so a click switches to the two-line view and swaps in the summary
            // image and hide hint; the next click reverses it.
            if (e.Button.ImageIndex == _showDetailImageIndex)
            {
               this.showTwoLineGridView(true);
               e.Button.ImageIndex = _showSummaryImageIndex;
               e.Button.Hint = Messages.HideDetailButtonHint;
            }
            else
            {
               this.showTwoLineGridView(false);
               e.Button.ImageIndex = _showDetailImageIndex;
               e.Button.Hint = Messages.ShowDetailButtonHint;
            }
         }
         else if ((string)e.Button.Tag == "skipcycle")
         {
             // Only the first selected row is used, even when several rows are selected.
             int[] rowHandles = this.contractLineGridView.GetSelectedRows();
             if (rowHandles == null || rowHandles.Length == 0)
             {
                 DexMessageBox.Show(base.HostApplication, Messages.NoSelectedLineToSkipcycle);
                 return;
             }
             RCBContractLine line = (RCBContractLine)this.contractLineGridView.GetRow(rowHandles[0]);
             if (line != null)
             {
                 // Skipping requires the whole form to validate, the line to be active and the
                 // user to confirm; the right button cancels.
                 if (!ValidateData())
                 {
                     DexMessageBox.Show(base.HostApplication, Warnings.ValidationErrors, MessageBoxButtons.OK, MessageBoxIcon.Error);
                     return;
                 }
                 if (!line.IsActive)
                 {
                     DexMessageBox.Show(base.HostApplication, Warnings.SelectedLineCanNotSkipACycle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                     return;
                 }
                 if (DexMessageBox.Show(base.HostApplication.MainProduct, string.Format(Messages.LineSkipCycleConfirmationSkipCancel, line.ItemNumber), Messages.SkipButton, Messages.CancelButton) == AskDialogResult.RightButton)
                 {
                     return;
                 }
                 try
                 {
                     // After skipping, the row is refreshed so the grid shows the line's updated
                     // values.
                     line.SkipCycle(true);
                     this.contractLineGridView.RefreshRow(contractLineGridView.GetRowHandle(rowHandles[0]));
                 }
                 catch (ActivityLockException)
                 {
                     HandleActivityLockException();
                 }
             }
             else
             {
                 DexMessageBox.Show(base.HostApplication, Messages.NoSelectedLineToSkipcycle);
             }
         }
      }

      #region Event Handlers

      #region Button Click Handlers

      private void arAccountLookupButton_Click(object sender, EventArgs e)
      {
         string searchText = this.arAccountTextBox.Text;

         LookupSelectHandler handler = new LookupSelectHandler(arAccountLookup_Selected);

         // The account lookup opens with the current text as search text. The user's choice comes
         // back through arAccountLookup_Selected.
         AccountLookup.Open(base.HostApplication,
                                       searchText,
                                       AccountLookup.DisplaySeries.All,
                                       true,
                                       false,
                                       false,
                                       true,
                                       AccountLookup.SortOrder.Account,
                                       handler);
      }

      #region Lookup Selected Handlers

      private void arAccountLookup_Selected(DexWindowField selection)
      {
         try
         {
            // Setting a contract property can throw ActivityLockException; the contract is then
            // reported and reloaded.
            _contract.AccountReceivableAccountNumber = (string)selection.Value;
         }
         catch (ActivityLockException)
         {
            HandleActivityLockException();
         }
      }

      #endregion

      #endregion

      private void HandleActivityLockException()
      {
         // The locking user's name is added to the message only when the status is LockedOut.
         if (_contract.ActivityStatus == ActivityStatus.LockedOut)
         {
            DexMessageBox.Show(base.HostApplication, Warnings.CouldNotCreateActivityLock + " The contract is locked by the user '" + _contract.LockedUser.Trim() + "'.");
         }
         else
         {
            DexMessageBox.Show(base.HostApplication, Warnings.CouldNotCreateActivityLock);
         }

         // The contract is reloaded by its number and rebound, replacing the in-memory contract
         // and any unsaved edits on it.
         BindToContract(ThisApplication.RCBDataSession.Contracts.Load(_contract.ContractNumber));
      }

      #endregion

      #region Navigation

      private void nextBarButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {
         // Each navigation button first asks HandleChanges, and stops on Cancel. The sort order
         // comes from the sort bar item's current value.
         if (HandleChanges(true) == DialogResult.Cancel)
         {
            return;
         }

         RCBContract contract = ThisApplication.RCBDataSession.Contracts.LoadNextContract(_contract, (ContractSortBy)contractSortByBarEditItem.EditValue);

         if (contract != null)
         {
            BindToContract(contract);
            return;
         }

         // With no next contract, the last contract is loaded instead; lastBarButton_ItemClick
         // asks HandleChanges again before loading.
         lastBarButton_ItemClick(sender, e);
      }

      private void previousBarButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {
         if (HandleChanges(true) == DialogResult.Cancel)
         {
            return;
         }

         RCBContract contract = ThisApplication.RCBDataSession.Contracts.LoadPreviousContract(_contract, (ContractSortBy)contractSortByBarEditItem.EditValue);

         if (contract != null)
         {
            BindToContract(contract);
            return;
         }

         // With no previous contract, the first contract is loaded instead.
         firstBarButton_ItemClick(sender, e);
      }

      private void lastBarButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {
         if (HandleChanges(true) == DialogResult.Cancel)
         {
            return;
         }

         RCBContract contract = ThisApplication.RCBDataSession.Contracts.LoadLastContract((ContractSortBy)contractSortByBarEditItem.EditValue);

         if (contract != null)
         {
            BindToContract(contract);
            return;
         }

         // A null from LoadLastContract or LoadFirstContract is reported as a connection failure
         // and the form closes.
         DexMessageBox.Show(base.HostApplication, Warnings.ConnectionFailure);

         base.Close();
      }

      private void firstBarButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {
         if (HandleChanges(true) == DialogResult.Cancel)
         {
            return;
         }

         RCBContract contract = ThisApplication.RCBDataSession.Contracts.LoadFirstContract((ContractSortBy)contractSortByBarEditItem.EditValue);

         if (contract != null)
         {
            BindToContract(contract);
            return;
         }

         DexMessageBox.Show(base.HostApplication, Warnings.ConnectionFailure);

         base.Close();
      }

      #endregion

      #region Events

      private void contractClassIdTextBox_ButtonClick(object sender, ButtonPressedEventArgs e)
      {
         // The contract class lookup opens with the current text, and the choice flows to
         // contractClassId_Selected.
         ContractClassLookup.Open(base.HostApplication, contractClassIdTextBox.Text, new LookupSelectHandler(contractClassId_Selected));
      }

      #region Lookup Selected Handlers

      private void contractClassId_Selected(DexWindowField selection)
      {
         try
         {
            // Like the account selection, a lock failure while setting the class id reloads the
            // contract.
            _contract.ContractClassId = (string)selection.Value;
         }
         catch (ActivityLockException)
         {
            HandleActivityLockException();
         }
      }

      #endregion

      #endregion
   }
}
