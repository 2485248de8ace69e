/*
 * Handles the contract entry form's link labels, field validation, auto-payment controls and
 * contract-line grid, keeping the shared _contract object in step with the controls. Auto-payment
 * works in both directions through form RCB_API. When the type or ID changes, this code builds
 * DexScript calls to Trigger_ procedures. The script side then calls back through the
 * rcbApi_*_Executed handlers, which read their inputs from RcbApiWindow fields to add payment
 * types and buttons, relabel the field, and show, hide, enable or disable it. Prompts, zooms and
 * synchronisation are mostly queued with HostApplication.QueueInvoke so they run after the current
 * validation or grid event returns. Errors go to the shared errorProvider, and item checks write
 * to Globals.ItemID and Globals.IsMCForItem.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Jalvanix.DexToNET;
using Jalvanix.DexToNET.Handlers;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using LannoTro.GPFramework;
using RCB.DataAccess;
using DevExpress.XtraGrid.Views.Grid;

namespace RCB
{
	public partial class RCBContractEntryForm : RCBBaseForm
	{
		#region Event Handlers
		/// <summary>
		/// Each OpenLink handler passes the current text of its paired box to the matching zoom
		/// method. The document type zoom also gets the combo's selected index, so the lookup knows
		/// which type the ID belongs to.
		/// </summary>
		private void documentTypeIdlinkLabel_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
		{
            documentTypeIdZoom(documentTypeComboBox.SelectedIndex, documentTypeIdTextBox.Text);
		}
		private void arAccountTextBox_Validating(object sender, CancelEventArgs e)
		{
            // Underscores in the entered text become spaces before the value is kept in
            // _savedAccountNumber. The box's own text is left as typed, and validation is never
            // cancelled here.
            _savedAccountNumber = this.arAccountTextBox.Text.Replace("_", " ");
		}
		private void CustomerIdLinkLabel_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
		{
            CustomerIdZoom(this.customerIdTextbox.Text);
		}
		private void arAccountLinkLabel_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
		{
            AccountNumberZoom();
		}
		private void contractClassLinkLabel_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
		{
            ContractClassZoom(this.contractClassIdTextBox.Text);
		}
		private void siteIdLinkLabel_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
		{
            LocationCodeZoom(this.siteIdTextBox.Text);
		}
		private void billToAddressIdLinkLabel_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
		{
            addressIdZoom(this.billToAddressCodeTextBox.Text);
		}
		private void shipToAddressIdlinkLabel_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
		{
            addressIdZoom(this.shipToAddressCodeTextBox.Text);
		}
		private void salespersonIdLinkLabel_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
		{
            SalesPersonZoom(this.salespersonIdTextBox.Text);
		}
		private void salesTerritoryIdLinkLabel_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
		{
            SalesTerritoryZoom(salesTerritoryTextBox.Text);
		}
        /// <summary>
        /// Only a button whose Tag is "lookup" opens the lookup. The table number (1), the current
        /// text and the label caption are passed, and the chosen value comes back through
        /// sopUserDefinedTable1Selected. The handlers for tables 2 and 3 follow the same pattern
        /// with their own numbers and callbacks.
        /// </summary>
        private void sopUserDefinedTable1ButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button.Tag.Equals("lookup"))
            {
                SalesUserDefinedTableValueLookup.Open(HostApplication, 1, sopUserDefinedTable1ButtonEdit.Text, sopUserDefinedTable1Label.Text, sopUserDefinedTable1Selected);
            }
        }
        /// <summary>
        /// The selected field value is cast to string and stored on the contract. If the record is
        /// locked by another activity, the setter throws ActivityLockException, which is routed to
        /// HandleActivityLockException instead of reaching the lookup.
        /// </summary>
        private void sopUserDefinedTable1Selected(DexWindowField selection)
        {
            try
            {
                _contract.SopUserDefinedTable1 = (string)selection.Value;
            }
            catch (LannoTro.ActivityTracking.ActivityLockException)
            {
                HandleActivityLockException();
            }
        }
        private void sopUserDefinedTable2ButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button.Tag.Equals("lookup"))
            {
                SalesUserDefinedTableValueLookup.Open(HostApplication, 2, sopUserDefinedTable2ButtonEdit.Text, sopUserDefinedTable2Label.Text, sopUserDefinedTable2Selected);
            }
        }
        private void sopUserDefinedTable2Selected(DexWindowField selection)
        {
            try
            {
                _contract.SopUserDefinedTable2 = (string)selection.Value;
            }
            catch (LannoTro.ActivityTracking.ActivityLockException)
            {
                HandleActivityLockException();
            }
        }
        private void sopUserDefinedTable3ButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button.Tag.Equals("lookup"))
            {
                SalesUserDefinedTableValueLookup.Open(HostApplication, 3, sopUserDefinedTable3ButtonEdit.Text, sopUserDefinedTable3Label.Text, sopUserDefinedTable3Selected);
            }
        }
        private void sopUserDefinedTable3Selected(DexWindowField selection)
        {
            try
            {
                _contract.SopUserDefinedTable3 = (string)selection.Value;
            }
            catch (LannoTro.ActivityTracking.ActivityLockException)
            {
                HandleActivityLockException();
            }
        }
		/// <summary>
		/// The customer is fetched only when the box is non-empty and differs from the number
		/// already loaded, so leaving the field unchanged does not reload it. A lookup that throws
		/// is swallowed, and the checks below then run on whatever customer the contract holds.
		/// </summary>
		private void customerIdTextbox_Validating(object sender, CancelEventArgs e)
		{
			// Try to retrieve the customer
            if (this.customerIdTextbox.Text.Length > 0)
			{
                if (_contract.Customer == null || (this.customerIdTextbox.Text != _contract.Customer.Number))
				{
					try
					{
                        _contract.Customer = ThisApplication.GPSession.CurrentCompany.Customers.GetByNumber(this.customerIdTextbox.Text);
					}
					catch
					{
					}
				}
                if (_contract.Customer != null)
				{
					// Perform error checking
					// Only perform error handling if the user hasn't cleared or deleted the record
					if ((barManager.PressedLink == null) || ((barManager.PressedLink.Caption != Messages.BarClearButton) && (barManager.PressedLink.Caption != Messages.BarDeleteButton)))
					{
                        // A customer on hold does not cancel validation: focus moves on and the
                        // confirmation prompt runs later. An inactive customer sets e.Cancel so
                        // focus stays in the box. A customer that is both on hold and inactive
                        // queues both prompts.
                        if (_contract.Customer.IsOnHold)
						{
                            HostApplication.QueueInvoke(new MethodInvoker(customerValidateOnHold), null);
						}
                        if (_contract.Customer.IsInactive)
						{
							e.Cancel = true;
							HostApplication.QueueInvoke(new MethodInvoker(customerValidateInactive), null);
						}
					}
				}
			}
		}
		/// <summary>
		/// Runs from the queue after validation has finished. Answering Yes keeps the customer.
		/// Answering No blanks the ID and name, makes the ID box editable again with its default
		/// back colour and enabled lookup button, and returns focus so another customer can be
		/// entered.
		/// </summary>
		private void customerValidateOnHold()
		{
			if (DexMessageBox.Show(HostApplication.MainProduct, HostApplication.MainProduct.Messages[902].Substitute(_contract.CustomerNumber), MessageBoxButtons.YesNo) == DialogResult.No)
			{
                this.customerIdTextbox.ResetText();
				this.customerIdTextbox.Properties.ReadOnly = false;
				this.customerIdTextbox.Properties.Appearance.Options.UseBackColor = false;
                RCBFormUtils.GetEditButton(customerIdTextbox, EditorButtonType.Lookup).Enabled = true;
                this.customerNameTextbox.ResetText();
				this.customerIdTextbox.Focus();
			}
		}
		private void customerValidateInactive()
		{
			// Two-button ask built from main-product messages with the customer number
			// substituted. Only the first button opens the customer zoom; the other answer just
			// closes the prompt, and focus stays in the box because validation was cancelled.
			if (DexMessageBox.Show(HostApplication.MainProduct, HostApplication.MainProduct.Messages[2283].Substitute(_contract.CustomerNumber), HostApplication.MainProduct.Messages[10].ToString(), HostApplication.MainProduct.Messages[1].ToString(), "") == AskDialogResult.Button1)
			{
				CustomerIdZoom(_contract.CustomerNumber);
			}
		}
        private void autoPaymentTypeComboBox_Properties_EditValueChanged(object sender, EventArgs e)
        {
            // The `as` cast stores null when the selected item is not an EftInstruction. The error
            // indicator is refreshed straight after so it reflects the new value.
            _contract.EftInstructions = autoPaymentTypeComboBox.SelectedItem as EftInstruction;
            autoPaymentTypeRefreshErrorProvider();

            // The third-party ID box and its label are reset first: hidden, disabled, and stripped
            // of every button. The script triggered below then rebuilds them through the rcbApi
            // handlers. Without the Clear, buttons added for a previous payment type would pile up
            // on the box.
            autoPayment3rdPartyTextBox.Hide();
            autoPayment3rdPartyTextBox.Properties.Buttons.Clear();
            autoPayment3rdPartyTextBox.Enabled = false;
            autoPayment3rdPartyLabel.Hide();
            autoPayment3rdPartyLabel.Enabled = false;

            try
            {
                short x;
                // The type code comes from EftInstruction.Value, or from Convert.ToInt16 on any
                // other item. For example, a selected instruction with Value 3 produces "call
                // Trigger_EntryFormAutoPaymentTypeChanged of form RCB_API, 3;". A conversion or
                // script failure is caught and dropped, so the contract still keeps the new
                // selection.
                if (autoPaymentTypeComboBox.SelectedItem is EftInstruction)
                {
                    x = (autoPaymentTypeComboBox.SelectedItem as EftInstruction).Value;
                }
                else
                {
                    x = Convert.ToInt16(autoPaymentTypeComboBox.SelectedItem);
                }

                using (DexScript script = HostApplication.CreateScript())
                {
                    script.Append("call Trigger_EntryFormAutoPaymentTypeChanged of form RCB_API, " + Convert.ToString(x) + ";");
                    script.Execute(ThisApplication.RCBDictionary);

                }
            }
            catch
            {
            }
        }
        private void documentTypeComboBox_Properties_EditValueChanged(object sender, EventArgs e)
        {
            // When both the contract and the box already hold a document type ID, both are
            // cleared, because that ID was chosen under the previous document type. If either is
            // empty, nothing is cleared.
            _contract.DocumentType = documentTypeComboBox.SelectedItem as DocumentType;

            // Clear the document type if it's already been assigned
            if ((_contract.DocumentTypeId.Length > 0) && (this.documentTypeIdTextBox.EditValue.ToString().Length > 0))
            {
                _contract.DocumentTypeId = "";
                this.documentTypeIdTextBox.EditValue = "";
            }
        }
        private void autoPaymentTypeRefreshErrorProvider()
        {
            // The message is read through the contract's string indexer with the property name. It
            // is shown only when an RCBDataException is recorded for EftInstructions; otherwise
            // the indicator is cleared, even if the indexer returned text.
            Control c = (Control)autoPaymentTypeComboBox;
            string property = "EftInstructions";
            // Set the error provider if there's any status    
            string msg = _contract[property];
            if (_contract.GetFieldException(typeof(RCBDataException), property) != null)
            {
                this.errorProvider.SetError(c, msg);
            }
            else
            {
                this.errorProvider.SetError(c, null);
            }
        }
        private void autoPayment3rdPartyTextBox_Validating(object sender, CancelEventArgs e)
        {
            // An unchanged ID just clears the error, so the Changing trigger runs only when the
            // user has actually edited the value.
            if (_contract.AutoPaymentId == this.autoPayment3rdPartyTextBox.Text)
            {
                errorProvider.SetError(this.autoPayment3rdPartyTextBox, "");

            }
            else
            {
                try
                {
                    // The handler holds three return slots. The three return statements below must
                    // stay in this order, because slot 0 is newAutoPaymentId, slot 1 is cancel and
                    // slot 2 is exceptionMessage, read back with GetString(0), GetBoolean(1) and
                    // GetString(2).
                    ArrayDataHandler p = new ArrayDataHandler(3);
                    using (DexScript script = HostApplication.CreateScript(p))
                    {
                        script.Locals.Add("newAutoPaymentId", DexPrimitiveDataType.String);
                        script.Locals.Add("cancel", DexPrimitiveDataType.Boolean);
                        script.Locals.Add("exceptionMessage", DexPrimitiveDataType.String);
   
                        // User text goes in through DexApplication.EscapeString so it reaches the
                        // script as a string literal. The trigger receives the type code, the old
                        // ID, and the new ID and cancel flag as locals it may change.
                        script.Append("newAutoPaymentId = " + DexApplication.EscapeString(this.autoPayment3rdPartyTextBox.Text) + ";\r\n");

                        script.Append("call Trigger_EntryFormAutoPaymentIdChanging of form RCB_API, " + Convert.ToString(_contract.EftInstructions.Value) + ", " + DexApplication.EscapeString(_contract.AutoPaymentId) + ", newAutoPaymentId, cancel, exceptionMessage;\r\n");
                        script.AddStringReturnStatement("newAutoPaymentId");
                        script.AddBooleanReturnStatement("cancel");
                        script.AddStringReturnStatement("exceptionMessage");
                        script.Execute(ThisApplication.RCBDictionary);

                        // The box takes whatever ID the script returned, so the trigger can
                        // rewrite the entry. A true cancel keeps focus in the box and shows the
                        // script's message; otherwise the error is cleared. Any exception leaves
                        // the box and error as they were.
                        this.autoPayment3rdPartyTextBox.Text = p.GetString(0);
                        if (p.GetBoolean(1) == true)
                        {
                            e.Cancel = true;
                            errorProvider.SetError(this.autoPayment3rdPartyTextBox, p.GetString(2));
                        }
                        else
                        {
                            errorProvider.SetError(this.autoPayment3rdPartyTextBox, "");
                        }
                    }
                }
                catch
                {
                }

            }
        }
        private void autoPayment3rdPartyTextBox_Validated(object sender, EventArgs e)
        {
            // Returning early when the ID matches the contract means the Changed trigger fires
            // only on a real change. This also matters when rcbApi_SetAutoPaymentId_Executed calls
            // this method directly.
            if (_contract.AutoPaymentId == this.autoPayment3rdPartyTextBox.Text)
            {
                return;
            }
            // The contract is updated before the trigger runs, so script code reading the contract
            // sees the new ID. The script gets the type code and the new ID.
            _contract.AutoPaymentId = this.autoPayment3rdPartyTextBox.Text;

            try
            {
                using (DexScript script = HostApplication.CreateScript())
                {
                    script.Append("call Trigger_EntryFormAutoPaymentIdChanged of form RCB_API, " + Convert.ToString(_contract.EftInstructions.Value) + ", " + DexApplication.EscapeString(this.autoPayment3rdPartyTextBox.Text) + ";");
                    script.Execute(ThisApplication.RCBDictionary);

                }
            }
            catch
            {
            }
        }
        private void autoPayment3rdPartyLabel_Click(object sender, EventArgs e)
        {
            // A blue label is the state set by rcbApi_EnableAutoPaymentIdZoom_Executed, and
            // DisableZoom removes it. This colour test is what makes the label act as a link only
            // while zoom is enabled.
            if (autoPayment3rdPartyLabel.ForeColor != Color.Blue)
            {
                return;
            }

            // The zoom trigger is queued rather than run inside the click. The text and type code
            // are read when the queued call runs, not at click time.
            HostApplication.QueueInvoke(new MethodInvoker(delegate()
            {
                try
                {
                    using (DexScript script = HostApplication.CreateScript())
                    {
                        script.Append("call Trigger_EntryFormAutoPaymentIdZoomClicked of form RCB_API, " + Convert.ToString(_contract.EftInstructions.Value) + ", " + DexApplication.EscapeString(this.autoPayment3rdPartyTextBox.Text) + ";");
                        script.Execute(ThisApplication.RCBDictionary);
                    }
                }
                catch
                {

                }
            }));
        }
        private void autoPayment3rdPartyTextBox_Properties_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            HostApplication.QueueInvoke(new MethodInvoker(delegate()
            {
                try
                {
                    using (DexScript script = HostApplication.CreateScript())
                    {
                        // e.Button.Index matches the index returned to the script when
                        // rcbApi_AddAutoPaymentTypeIdButton_Executed added the button, so the
                        // script can tell its buttons apart. After a type change clears the
                        // collection, the first button added has index 0.
                        script.Append("call Trigger_EntryFormAutoPaymentIdButtonClicked of form RCB_API, " + Convert.ToString(_contract.EftInstructions.Value) + ", " + DexApplication.EscapeString(this.autoPayment3rdPartyTextBox.Text) + ", " + Convert.ToString(e.Button.Index) + ";");
                        script.Execute(ThisApplication.RCBDictionary);
                    }
                }
                catch
                {

                }
            }));
        }
        private void rcbApi_AddAutoPaymentType_Executed(object sender, EventArgs e)
        {
            // Reads the type code and display text from the API window fields and appends a new
            // EftInstruction to the combo. Nothing checks for duplicates, so running the command
            // twice with the same values adds two items.
            EftInstruction eftInstruction = new EftInstruction((short)RcbApiWindow.Fields["(L) AutoPaymentType"].Value, (string)RcbApiWindow.Fields["(L) DisplayText"].Value);
            autoPaymentTypeComboBox.Properties.Items.Add(eftInstruction);
        }
        private void rcbApi_SetAutoPaymentIdLabel_Executed(object sender, EventArgs e)
        {
            // A colon is appended to the display text, so "Account" becomes "Account:".
            autoPayment3rdPartyLabel.Text = (string)RcbApiWindow.Fields["(L) DisplayText"].Value + ":";
        }
        private void rcbApi_SetAutoPaymentId_Executed(object sender, EventArgs e)
        {
            // Calling Validated directly skips the Validating handler, so the Changing trigger
            // does not run for script-set IDs. The contract is still updated, and the Changed
            // trigger still fires when the value differs.
            this.autoPayment3rdPartyTextBox.Text = (string)RcbApiWindow.Fields["(L) AutoPaymentId"].Value;
            this.autoPayment3rdPartyTextBox_Validated(sender, e);
        }
        private void rcbApi_AddAutoPaymentTypeIdButton_Executed(object sender, EventArgs e)
        {
            // The new button shows as a glyph with the script's tooltip. Button type 2 gets the
            // expansion image; any other value gets the lookup image and a Ctrl+L shortcut.
            EditorButton input = new EditorButton();
            input.ToolTip = (string)RcbApiWindow.Fields["(L) ToolTipText"].Value;
            input.Kind = DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph;
            short buttonType = (short)RcbApiWindow.Fields["(L) ButtonType"].Value;
            if (buttonType == 2)
            {
                input.Image = Icons16x16.Expansion;
            }
            else
            {
                input.Image = Icons16x16.Lookup;
                input.Shortcut = new DevExpress.Utils.KeyShortcut(Shortcut.CtrlL);
            }
            // The index returned by Buttons.Add is written back to (L) ButtonIndex so the script
            // can match later clicks reported by the ButtonClick trigger.
            RcbApiWindow.Fields["(L) ButtonIndex"].Value = (short)autoPayment3rdPartyTextBox.Properties.Buttons.Add(input);
        }
        private void rcbApi_ShowAutoPaymentId_Executed(object sender, EventArgs e)
        {
            // The show, hide, enable and disable commands always act on the label and the box
            // together, so the pair never drifts apart.
            autoPayment3rdPartyLabel.Show();
            autoPayment3rdPartyTextBox.Show();
        }
        private void rcbApi_HideAutoPaymentId_Executed(object sender, EventArgs e)
        {
            autoPayment3rdPartyLabel.Hide();
            autoPayment3rdPartyTextBox.Hide();
        }
        private void rcbApi_EnableAutoPaymentId_Executed(object sender, EventArgs e)
        {
            autoPayment3rdPartyLabel.Enabled = true;
            autoPayment3rdPartyTextBox.Enabled = true;
        }
        private void rcbApi_DisableAutoPaymentId_Executed(object sender, EventArgs e)
        {
            autoPayment3rdPartyLabel.Enabled = false;
            autoPayment3rdPartyTextBox.Enabled = false;
        }
        private void rcbApi_EnableAutoPaymentIdZoom_Executed(object sender, EventArgs e)
        {
            // Blue plus an underlined copy of the form's font is the link look, and the label
            // click handler tests the blue. The disable command restores ControlText and a regular
            // font.
            autoPayment3rdPartyLabel.ForeColor = Color.Blue;
            autoPayment3rdPartyLabel.Font = new Font(this.Font, FontStyle.Underline);
        }
        private void rcbApi_DisableAutoPaymentIdZoom_Executed(object sender, EventArgs e)
        {
            autoPayment3rdPartyLabel.ForeColor = SystemColors.ControlText;
            autoPayment3rdPartyLabel.Font = new Font(this.Font, FontStyle.Regular);
		}
		private void salesTerritoryTextBox_Validated(object sender, EventArgs e)
		{
			// Synchronisation is queued only when the editor reports a modification, so tabbing
			// through an unchanged field does nothing. The Dex wrappers exist to give
			// MethodInvoker a parameterless method; the salesperson and ship-to handlers below
			// follow the same pattern.
			if (salesTerritoryTextBox.IsModified)
			{
				HostApplication.QueueInvoke(new MethodInvoker(SynchronizeSalesTerritoryDex), null);
			}
		}
		private void SynchronizeSalesTerritoryDex()
		{
			SynchronizeSalesTerritory();
		}
		private void salespersonIdTextBox_Validated(object sender, EventArgs e)
		{
			if (salespersonIdTextBox.IsModified)
			{
				HostApplication.QueueInvoke(new MethodInvoker(SynchronizeSalesPersonIdDex), null);
			}
		}
		private void SynchronizeSalesPersonIdDex()
		{
			SynchronizeSalesPersonId();
		}
		private void shipToAddressCodeTextBox_Validated(object sender, EventArgs e)
		{
			if (shipToAddressCodeTextBox.IsModified)
			{
				HostApplication.QueueInvoke(new MethodInvoker(SynchronizeShiptToAddressCodeDex), null);
			}
		}
		private void SynchronizeShiptToAddressCodeDex()
		{
			SynchronizeShipToAddressCode();
		}
        #endregion

        #region Events, Grid
        private void contractLineGridView_InvalidValueException(object sender, InvalidValueExceptionEventArgs e)
        {
            // Exceptions that are not EditorValueException, or whose source is not an activity
            // lock, keep the grid's default exception handling.
            if (e.Exception is DevExpress.XtraEditors.Controls.EditorValueException)
            {
                DevExpress.XtraEditors.Controls.EditorValueException editException =
                    e.Exception as DevExpress.XtraEditors.Controls.EditorValueException;

                // This assumes that the error is being thrown when we try to clear the site id
                // field on a row that's already been created.  The site id field needs to be
                // cleared to allow the user to enter a site id above the item number line in
                // the scenario where the item is selected before the site.  If the underlying exception
                // is an activity lock exception, then we know we've got the scenario mentioned above.
                if (editException.SourceException is LannoTro.ActivityTracking.ActivityLockException)
                {
                    // Setting the Exception Mode to Ignore tells the grid to ignore
                    // the exception.
                    e.ExceptionMode = ExceptionMode.Ignore;

                    // This queues up the EditValueConversionError of the grid in an asynchronous 
                    // call so that the DX Grid can unwind and process nicely in the event that 
                    // the user is trying to quit.  If this were to happen synchronously, we would 
                    // deadlock when trying to unwind the error handling.
                    this.HostApplication.QueueInvoke(new System.Windows.Forms.MethodInvoker(()
                        =>
                    {
                        this.Validate();
                        this.HandleActivityLockException();
                    }));
                }
            }
        }
        private void contractLineGridView_MasterRowExpanded(object sender, EventArgs e)
        {
            // Only acts when exactly one row is selected. The line comes from the selected row,
            // while the billing frequency is read from the focused row's cell.
            int[] selectedRows = contractLineGridView.GetSelectedRows();
            if ((selectedRows != null) && (selectedRows.Length == 1))
            {
                RCBContractLine line = (RCBContractLine)contractLineGridView.GetRow(selectedRows[0]);
                if (line == null)
                {
                    return;
                }

                // Enable/Disable the additional detail grid based on the billing frequency
                switch (contractLineGridView.GetFocusedRowCellValue(billingFrequencyGridColumn).ToString())
                {
                    // Daily, Weekly, Biweekly and UD-Days frequencies make the additional-detail
                    // grid read-only; any other frequency text leaves it editable.
                    case "Daily":
                    case "Weekly":
                    case "Biweekly":
                    case "UD-Days":
                        contractLineAdditionalDetailGridView.OptionsBehavior.Editable = false;
                        break;
                    default:
                        contractLineAdditionalDetailGridView.OptionsBehavior.Editable = true;
                        break;
                }

                // Enable/Disable the Deferred Revenue Account buttons based on the defer revenue flag
                if (line.DeferRevenue == true)
                {
                    contractLineAdditionalDetailGridView.Columns[1].ColumnEdit.ReadOnly = false;
                    contractLineAdditionalDetailGridView.Columns[2].ColumnEdit.ReadOnly = false;
                    contractLineAdditionalDetailGridView.Columns[3].ColumnEdit.ReadOnly = false;
                    contractLineAdditionalDetailGridView.Columns[4].ColumnEdit.ReadOnly = false;
                    billingRecognitionAccountRepositoryButtonEdit.Buttons[0].Enabled = true;
                    deferralAccountRepositoryButtonEdit.Buttons[0].Enabled = true;
                    serviceDateRepositoryDateEdit.Buttons[0].Enabled = true;
                }
                else
                {
                    contractLineAdditionalDetailGridView.Columns[1].ColumnEdit.ReadOnly = true;
                    contractLineAdditionalDetailGridView.Columns[2].ColumnEdit.ReadOnly = true;
                    contractLineAdditionalDetailGridView.Columns[3].ColumnEdit.ReadOnly = true;
                    contractLineAdditionalDetailGridView.Columns[4].ColumnEdit.ReadOnly = true;
                    billingRecognitionAccountRepositoryButtonEdit.Buttons[0].Enabled = false;
                    deferralAccountRepositoryButtonEdit.Buttons[0].Enabled = false;
                    serviceDateRepositoryDateEdit.Buttons[0].Enabled = false;
                }
            }
        }
        private void contractLineGridView_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            int iRowHandle;
            // The focused row is used; a row that is not an RCBContractLine, such as the new-item
            // row before it has data, is skipped.
            iRowHandle = contractLineGridView.FocusedRowHandle;

            RCBContractLine line = contractLineGridView.GetRow(iRowHandle) as RCBContractLine;
            if (line == null)
            {
                return;
            }

            if (contractLineGridView.FocusedColumn == itemNumberGridColumn)
            {
                // The entered item is kept in Globals.ItemID. For a non-empty item,
                // RCB_VerifyItemCurrency checks it against the contract's currency and returns its
                // status through the l_MCStatus local into slot 0.
                Globals.ItemID = e.Value as string;
                if (Globals.ItemID != "")
                {
                    ArrayDataHandler PackedData = new ArrayDataHandler(1);
                    Int16 MCStatus;
                    using (DexScript script = HostApplication.CreateScript(PackedData))
                    {
                        script.Locals.Add("l_MCStatus", DexPrimitiveDataType.Integer);
                        script.Append("call RCB_VerifyItemCurrency,");
                        script.AppendEscapedString(Globals.ItemID);
                        script.Append(",\r\n");
                        script.AppendEscapedString(_contract.CurrencyId);
                        script.Append(",l_MCStatus;");
                        script.AddIntegerReturnStatement("l_MCStatus");

                        // Unlike the trigger calls, this script runs against the product looked up
                        // by RCBConstants.DexRCBProductId.
                        script.Execute(this.HostApplication.Products[RCBConstants.DexRCBProductId]);
                        MCStatus = PackedData.GetInt16(0);
                        // Status 1 warns the user, blanks the edited value, sets
                        // Globals.IsMCForItem and returns before the line's item number is
                        // touched. Any other status falls through to the assignment.
                        if (MCStatus == 1)
                        {
                            DexMessageBox.Show(HostApplication, Warnings.InvalidCurrencyForItem);
                            e.Value = "";
                            Globals.IsMCForItem = true;
                            return;
                        }
                    }

                }

                // The setter runs only on a real change, so re-validating the same item does not
                // repeat its side effects.
                if (line.ItemNumber != (e.Value as string))
                {
                    line.ItemNumber = e.Value as string;
                }

                // Determine if there was an exception setting the site
                // If so, then allow the user to select a site by opening
                // the window up.
                if (line.GetFieldException(typeof(RCBItemNotAssignedToSiteException), "ItemNumber") != null)
                {
                    // The Item's not assigned to a site, ask the user if they want to select a site
                    this.HostApplication.QueueInvoke(new MethodInvoker(delegate()
                    {
                        try
                        {
                            using (DexScript script = this.HostApplication.CreateScript())
                            {
                                // The queued delegate reads line.ItemNumber and line.SiteId when
                                // it runs, after the edit has been committed. If the user picks
                                // the first button, the script opens the item quantities and
                                // locations form, loads the item and site into its temp fields
                                // with display option 1, and runs those fields' scripts. It
                                // executes against HostApplication.MainProduct, and any failure is
                                // dropped.
                                script.Locals.Add("iItemNumber", DexPrimitiveDataType.String);
                                script.Locals.Add("iLocationCode", DexPrimitiveDataType.String);
                                script.Append("iItemNumber = " + DexApplication.EscapeString(line.ItemNumber) + ";\r\n");
                                script.Append("iLocationCode = " + DexApplication.EscapeString(line.SiteId) + ";\r\n");
                                script.Append("if ask(getmsg(2288), getmsg(8), getmsg(1), \"\") = ASKBUTTON1 then\r\n");
                                script.Append("open form IV_Item_Qtys_Locs;\r\n");
                                script.Append("if isopen(window IV_Item_Qtys_Locs of form IV_Item_Qtys_Locs) then\r\n");
                                script.Append("'(L) Temp Control Number' of window IV_Item_Qtys_Locs of\r\n");
                                script.Append("form IV_Item_Qtys_Locs = iItemNumber;\r\n");                            
                                script.Append("'(L) Temp Location Code' of window IV_Item_Qtys_Locs of\r\n");
                                script.Append("form IV_Item_Qtys_Locs = iLocationCode;\r\n");
                                script.Append("'(L) Display Options' of window IV_Item_Qtys_Locs of\r\n");
                                script.Append("form IV_Item_Qtys_Locs = 1;\r\n");
                                script.Append("run script '(L) Temp Control Number' of window IV_Item_Qtys_Locs of form IV_Item_Qtys_Locs;\r\n");                            
                                script.Append("run script '(L) Temp Location Code' of window IV_Item_Qtys_Locs of form IV_Item_Qtys_Locs;\r\n");
                                script.Append("end if;\r\n");
                                script.Append("end if;\r\n");

                                script.Execute(this.HostApplication.MainProduct);
                            }
                        }
                        catch
                        {
                        }
                    }));
                }
            }
        }
        #endregion

        #region General Page
        private void RCBContractEntryForm_Load(object sender, EventArgs e)
        {
        }
        private void generalTabPage_Click(object sender, EventArgs e)
        {
        }
        #endregion

        private void RCBContractEntryForm_Activated(object sender, EventArgs e)
        {
            // Needed for lookup form to know which form to go back to
            ThisApplication.ActiveForm = this;
        }

        private void contractLineGridView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            // The new-item row keeps the column's shared editor.
            if (contractLineGridView.IsNewItemRow(e.RowHandle) == false)
            {
                if (e.Column == commentIdGridColumn)
                {
                    RCBContractLine line = contractLineGridView.GetRow(e.RowHandle) as RCBContractLine;
                    if (line != null)
                    {
                        // The editor is cloned for each row, so that hiding its first button
                        // affects only this cell; changing the shared repository item would change
                        // every row. The button is visible only on lines whose CommentLineFlag is
                        // set.
                        DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit rep = e.RepositoryItem.Clone() as DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit;
                        rep.Buttons[0].Visible = line.CommentLineFlag;
                        e.RepositoryItem = rep;
                    }
                }
            }
        }

        private void salespersonIdTextBox_EditValueChanged(object sender, EventArgs e)
        {
            
        }

        private void commentIdTextBox_EditValueChanged(object sender, EventArgs e)
        {

        }
    }
}
