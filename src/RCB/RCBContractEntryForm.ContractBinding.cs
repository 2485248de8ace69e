/*
 * Binds an RCBContract and its lines to the contract entry form and keeps the host application's
 * windows and API form in step with it. BindToContract swaps the bound contract, sets editors for
 * a new or existing contract, refreshes the screen through RefreshContractEntryUI and reports the
 * change to the RCB_API form with a generated script. HandleChanges validates, asks whether to
 * save, saves and rebinds to the freshly loaded contract, then can check project distributions.
 * DefaultLineItems pushes the selected grid line into the host line-item window and copies some
 * derived values back onto the line. The other methods register auto-payment API hooks, push
 * header values down to lines after confirmation, and add menu items once the form is loaded in
 * the host; all of them read the _contract field that BindToContract sets.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using Jalvanix.DexToNET;
using Jalvanix.DexToNET.Handlers;
using RCB.DataAccess;
using System.ComponentModel;
using System.Runtime.InteropServices;
using LannoTro.ActivityTracking;

namespace RCB
{
    public partial class RCBContractEntryForm : RCBBaseForm
    {
        #region Private Methods

        /// <summary>
        /// Loads the host line-item window from the selected grid line and the contract header,
        /// then copies derived values back onto that line. It does nothing unless exactly one row
        /// is selected and the contract number, customer number, item number and site id are all
        /// non-empty strings.
        /// </summary>
        private void DefaultLineItems()
        {
            int[] selectedRows = contractLineGridView.GetSelectedRows();
            // Zero selected rows or a multi-row selection both abort, because the window can show
            // only one line.
            if (selectedRows == null || selectedRows.Length != 1) return;
            RCBContractLine selectedLine = (RCBContractLine)contractLineGridView.GetRow(selectedRows[0]);            
            if (selectedLine == null) return;
            if (_contract.ContractNumber == "") return;
            if (_contract.CustomerNumber == "") return;
            if (selectedLine.ItemNumber == "") return;
            if (selectedLine.SiteId == "") return;

            // Restore Line Item to default values
            HostApplication.Products[RCBConstants.DexRCBProductId].Forms["ME_Recurring_Contract_Entry_DotNet_LineItem"].Open();

            // Taken only after the line-item form is opened above; every field write below goes to
            // this window.
            DexWindow lineItemForm = LineItemDetailWindow;

            // Header keys and the line sequence are written before the item and line values.
            lineItemForm.Fields["ME_Contract_Number"].Value = _contract.ContractNumber;
            lineItemForm.Fields["Customer Number"].Value = _contract.CustomerNumber;
            lineItemForm.Fields["Currency ID"].Value = _contract.CurrencyId;
            lineItemForm.Fields["Line Item Sequence"].Value = selectedLine.LineSequence;

            lineItemForm.Fields["Item Number"].Value = selectedLine.ItemNumber;

            lineItemForm.Fields["ME_Non_Inventory_Item"].Value = selectedLine.ItemIsNonInventory;
            if (selectedLine.ItemIsNonInventory)
            {
                // The field's change script runs only when the item is non-inventory; for an
                // inventory item the flag is set to false without running it.
                lineItemForm.Fields["ME_Non_Inventory_Item"].OnChange();
            }

            lineItemForm.Fields["Item Description"].Value = selectedLine.ItemDescription;
            lineItemForm.Fields["Location Code"].Value = selectedLine.SiteId;
            lineItemForm.Fields["U Of M"].Value = selectedLine.UnitOfMeasureId;
            // The old and current quantity fields get the same quantity, so the window starts with
            // no quantity change pending.
            lineItemForm.Fields["(L) OldQuantity"].Value = selectedLine.ItemQuantity;
            lineItemForm.Fields["QTY"].Value = selectedLine.ItemQuantity;
            lineItemForm.Fields["Unit Price"].Value = selectedLine.UnitPrice;
            lineItemForm.Fields["PriceLevel"].Value = selectedLine.PriceLevelId;
            lineItemForm.Fields["Salesperson ID"].Value = selectedLine.SalespersonId;
            lineItemForm.Fields["Sales Territory"].Value = selectedLine.SalesTerritoryId;
            lineItemForm.Fields["RCB_CommentLineFlag"].Value = selectedLine.CommentLineFlag;
            lineItemForm.Fields["Comment ID"].Value = selectedLine.CommentId;
            lineItemForm.Fields["Unit Cost"].Value = selectedLine.UnitCost;
            lineItemForm.Fields["Markdown Amount"].Value = selectedLine.MarkdownAmount;
            lineItemForm.Fields["Markdown Percent"].Value = selectedLine.MarkdownPercent;
            // MarkdownType, LineItemBillingStatus, LineBillingFrequency and BillingDay are passed
            // by their .Value, not as the wrapper objects.
            lineItemForm.Fields["Markdown Type"].Value = selectedLine.MarkdownType.Value;
            lineItemForm.Fields["Extended Price"].Value = selectedLine.ExtendedPrice;
            lineItemForm.Fields["ME_Override_for_Contracted_Price"].Value = selectedLine.IsContractPrice;
            lineItemForm.Fields["ME_Line_Item_Status"].Value = selectedLine.LineItemBillingStatus.Value;
            lineItemForm.Fields["ME_Billing_Frequency"].Value = selectedLine.LineBillingFrequency.Value;

            // The header ship-to code is written whatever the line's own ship-to code is.
            lineItemForm.Fields["Primary Shipto Address Code"].Value = _contract.ShiptoAddressCode;

            // Restore where to locate the Item Class Code in the entry screen
            lineItemForm.Fields["CB_ItemClass_GroupParent"].Value = selectedLine.ItemClassGroup;
            lineItemForm.Fields["Item Class Code"].Value = selectedLine.ItemClassCode;

            // In order to check the current state of Document Group
            if (contractLineItemDetailGridView.Columns[1].OptionsColumn.AllowEdit)
            {
                // Column 1 of the line detail grid is editable only when document grouping is
                // Summary (see RefreshContractEntryUI), so the item class group, class code and
                // lookup button are unlocked in that case and locked otherwise.
                lineItemForm.Fields["CB_ItemClass_GroupParent"].Locked = false;
                lineItemForm.Fields["Item Class Code"].Locked = false;
                lineItemForm.Fields["Lookup Button 8"].Locked = false;
            }
            else
            {
                lineItemForm.Fields["CB_ItemClass_GroupParent"].Locked = true;
                lineItemForm.Fields["Item Class Code"].Locked = true;
                lineItemForm.Fields["Lookup Button 8"].Locked = true;
            }

            lineItemForm.Fields["Shipping Method"].Value = selectedLine.ShippingMethodId;
            lineItemForm.Fields["Tax Schedule ID"].Value = selectedLine.TaxScheduleId;
            lineItemForm.Fields["Originating Unit Cost"].Value = selectedLine.OriginatingUnitCost;
            lineItemForm.Fields["Originating Unit Price"].Value = selectedLine.OriginatingUnitPrice;
            lineItemForm.Fields["Billing Day"].Value = selectedLine.BillingDay.Value;
            lineItemForm.Fields["ME_User_Defined_Days"].Value = selectedLine.UserDefinedFrequencyDays;
            lineItemForm.Fields["ME_Continuous_Billing"].Value = selectedLine.ContinuousBilling;
            lineItemForm.Fields["ME_Number_of_Payments"].Value = selectedLine.NumberOfPayments;
            lineItemForm.Fields["ME_Number_Times_Billed"].Value = selectedLine.NumberOfTimesBilled;
            // Date fields are set through SetDexDateField rather than by assigning Value directly.
            RCBFormUtils.SetDexDateField(lineItemForm.Fields["ME_Billing_Start_Date"], selectedLine.BillingStartDate);
            RCBFormUtils.SetDexDateField(lineItemForm.Fields["ME_Billing_End_Date"], selectedLine.BillingEndDate);            
            RCBFormUtils.SetDexDateField(lineItemForm.Fields["ME_Last_Billed_Date"], selectedLine.LastBilledDate);
            RCBFormUtils.SetDexDateField(lineItemForm.Fields["ME_Next_Billed_Date"], selectedLine.NextBilledDate);
            RCBFormUtils.SetDexDateField(lineItemForm.Fields["Markdown End Date"], selectedLine.MarkdownDate);

            // if there are no ShipTo, copy the ShippingMethod and TaxSchedule from the header
            if (selectedLine.ShipAddressCode == string.Empty)
            {
                // A line with an empty ship-to code takes the header's code, and the ship-to
                // field's change script is run; the shipping method and tax schedule that the
                // window then holds are copied back onto the line, so they reflect whatever that
                // script set.
                selectedLine.ShipAddressCode = _contract.ShiptoAddressCode;
                lineItemForm.Fields["Primary Shipto Address Code"].OnChange();
                selectedLine.ShippingMethodId = lineItemForm.Fields["Shipping Method"].Value.ToString();
                selectedLine.TaxScheduleId = lineItemForm.Fields["Tax Schedule ID"].Value.ToString();
                
            }

            // With more than one data row, the row at DataRowCount - 2, the second to last,
            // supplies the deferred revenue method, service date and recognition account. Example:
            // with 3 rows, row handle 1 is read. A method string other than the two listed maps to
            // Empty.
            if (contractLineGridView.DataRowCount > 1)
            {
                switch (contractLineGridView.GetRowCellValue(contractLineGridView.DataRowCount - 2, "DeferredRevenueMethod").ToString())
                {
                    case "Days in Periods":
                        selectedLine.DeferredRevenueMethod = PPCalculationMethod.DP;
                        break;
                    case "Equal per Period":
                        selectedLine.DeferredRevenueMethod = PPCalculationMethod.EP;
                        break;
                    default:
                        selectedLine.DeferredRevenueMethod = PPCalculationMethod.Empty;
                        break;

                }
                // DateTime.Parse reads the cell's string form in the current culture and throws if
                // it cannot be parsed.
                selectedLine.ServiceDate = DateTime.Parse(contractLineGridView.GetRowCellValue(contractLineGridView.DataRowCount - 2, "ServiceDate").ToString());
                selectedLine.BillingRecognitionAccount = contractLineGridView.GetRowCellValue(contractLineGridView.DataRowCount - 2, "BillingRecognitionAccount").ToString();
            }
            // Redraws the selected row so the values written to selectedLine show in the grid.
            contractLineGridView.RefreshRow(selectedRows[0]);
        }

        /// <summary>
        /// Returns Cancel when validation fails, the user cancels, the save fails or throws, or the
        /// distribution check fails; No when the user discards changes; OK otherwise. When
        /// validatePTDistributions is false the prompt offers only Yes and No, and No is turned
        /// into Cancel, so this mode returns only OK or Cancel.
        /// </summary>
        private DialogResult HandleChanges(bool validatePTDistributions)
        {
            // Validate document first.
            if (!Validate())
                return DialogResult.Cancel;

            // Stays OK unless changes are discarded; it is both the final result and the gate for
            // the distribution check.
            DialogResult validatePTDistributionsResult = DialogResult.OK;

            // Save changes if there is any.
            if (_contract != null && this.IsContractModified)
            {
                // Only reached when a contract is bound and marked modified; with nothing to save
                // the prompt is skipped.
                DialogResult result;

                if (validatePTDistributions)
                {
                    result = DexMessageBox.Show(HostApplication, Messages.SaveChangesContractYesNoCancel,
                                                MessageBoxButtons.YesNoCancel);
                }
                else
                {
                    result = DexMessageBox.Show(HostApplication, Messages.SaveChangesContractYesNoCancel,
                                                MessageBoxButtons.YesNo);

                    if (result == DialogResult.No)
                    {
                        result = DialogResult.Cancel;
                    }
                }

                switch (result)
                {
                    case DialogResult.Yes:
                        try
                        {
                            // A false return and an exception both give Cancel and leave the
                            // edited contract bound, so the user can correct it.
                            if (!Save())
                            {
                                return DialogResult.Cancel;
                            }
                        }
                        catch (Exception err)
                        {
                            DexMessageBox.Show(HostApplication, err.Message, MessageBoxButtons.OK,
                                               MessageBoxIcon.Error);
                            return DialogResult.Cancel;
                        }

                        // Rebind changes so that it will reflect the status and the data without refreshing the screen.
                        BindToContract(ThisApplication.RCBDataSession.Contracts.Load(_contract.ContractNumber));
                        // Set after the rebind, so _contract here is the reloaded contract.
                        ActivityStatusBarEditItem.EditValue = string.Format(Messages.ActivityStatusSaved, _contract.ContractNumber);
                            

                    
                        // Update line CMT and Non Inventory Values after Saving  
                        using (DexScript script = HostApplication.CreateScript())
                        {
                            // The local gets the type of the ME_Contract_Number field; the
                            // contract number is added with AppendEscapedString so its characters
                            // stay inside a string literal, then passed to RCB_UpdateLineCMTOnSave
                            // run in the RCB product.
                            script.Locals.Add("l_contractnumber", "'ME_Contract_Number'");

                            script.Append("set l_contractnumber to ");
                            script.AppendEscapedString(_contract.ContractNumber); 
                            script.Append(";\r\n");
                            script.Append("call RCB_UpdateLineCMTOnSave,\r\n");                    
                            script.Append("l_contractnumber");
                            script.Append(";\r\n");
                            script.Execute(HostApplication.Products[RCBConstants.DexRCBProductId]);
                        }
                        break;
                    case DialogResult.No:
                        // CancelEdit reverts the contract's pending edits, and clearing the flag
                        // stops a later prompt for the same changes.
                        _contract.CancelEdit();
                        IsContractModified = false;
                        validatePTDistributionsResult = DialogResult.No;
                        break;
                    case DialogResult.Cancel:
                        return DialogResult.Cancel;
                }

            }

            // Distributions are checked only when asked for and the user did not discard; a failed
            // check turns the result into Cancel.
            if (validatePTDistributions && validatePTDistributionsResult == DialogResult.OK && !ValidatePTDistributions())
            {
                return DialogResult.Cancel;
            }

            return validatePTDistributionsResult;
        }

        /// <summary>
        /// Until the form is loaded in the host, the call is placed on the host's invoke queue with
        /// the same argument and returns; a form that is disposed or disposing drops the request
        /// instead. A null contract shows a connection failure warning rather than binding.
        /// </summary>
        private void BindToContract(RCBContract contractToBind)
        {

            if (!_isLoadedInDex)
            {
                if (IsDisposed || Disposing)
                {
                    return;
                }

                ThisApplication.HostApplication.QueueInvoke(new ContractHandler(BindToContract), new object[] { contractToBind });
                return;
            }

            // Moving to a different contract number cancels the previous contract's pending edits;
            // rebinding the same number keeps them.
            if (_contract != null && contractToBind != null && contractToBind.ContractNumber != _contract.ContractNumber)
            {
                _contract.CancelEdit();
            }

            if (contractToBind != null)
            {
                // Binding is suspended while the data source, the lines grid and editor states
                // change, and the finally block resumes it even if a step throws.
                contractBindingSource.SuspendBinding();
                try
                {
                    _contract = contractToBind;
                    contractBindingSource.DataSource = _contract;
                    lineGrid.DataSource = _contract.Lines;
                    
                    // A new contract gets editable number and customer fields with the customer
                    // lookup enabled; an existing one makes both read-only, paints them with the
                    // disabled back color and disables the lookup, since they identify the saved
                    // record.
                    if (_contract.IsNew)
                    {
                        contractNumberTextBox.Properties.ReadOnly = false;
                        contractNumberTextBox.Properties.Appearance.Options.UseBackColor = false;
                        customerIdTextbox.Properties.ReadOnly = false;
                        customerIdTextbox.Properties.Appearance.Options.UseBackColor = false;
                        RCBFormUtils.GetEditButton(customerIdTextbox, EditorButtonType.Lookup).Enabled = true;

                        // A new contract opens on the first tab; an existing contract keeps the
                        // current tab.
                        contractTabControl.SelectedIndex = 0;
                    }
                    else
                    {
                        contractNumberTextBox.Properties.ReadOnly = true;
                        contractNumberTextBox.Properties.Appearance.Options.UseBackColor = true;
                        contractNumberTextBox.Properties.Appearance.BackColor = DefaultStyleController.AppearanceDisabled.BackColor;
                        customerIdTextbox.Properties.ReadOnly = true;
                        customerIdTextbox.Properties.Appearance.Options.UseBackColor = true;
                        customerIdTextbox.Properties.Appearance.BackColor = DefaultStyleController.AppearanceDisabled.BackColor;
                        RCBFormUtils.GetEditButton(customerIdTextbox, EditorButtonType.Lookup).Enabled = false;
                    }

                    MakeFieldsMultiCurrency();

                    // The auto-payment id text box is set directly from the contract, not through
                    // the binding source.
                    autoPayment3rdPartyTextBox.Text = _contract.AutoPaymentId;

                    // if the contract's eft instruction does not exist in the autopayment type combobox, the autopaymentypecombobox will look as blank = The likely cause is that a partner developer renamed the autopayment type values
                    foreach (EftInstruction instruction in autoPaymentTypeComboBox.Properties.Items)
                    {
                        // Matching uses EftInstruction.Equals; if no item matches, the selection
                        // is left as it was, and if several match the last one wins.
                        if (instruction.Equals(_contract.EftInstructions)) 
                        { 
                            autoPaymentTypeComboBox.SelectedItem = instruction;
                        }
                    }

                    // Subscribes the form to property changes of the contract just bound.
                    _contract.PropertyChanged += _contract_PropertyChanged;
                }
                finally
                {
                    contractBindingSource.ResumeBinding();
                    // Mono's bindings do not re-read a replaced data source on resume.
                    contractBindingSource.ResetBindings(false);
                }

                // Runs after binding resumes, so the refresh reads the new contract.
                RefreshContractEntryUI();

                // Let RCB_API handle that the current contract of the form was changed.
                try
                {
                    // Builds a call to Trigger_EntryFormCurrentContractChanged of form RCB_API
                    // with the contract number, customer number, EFT instruction value and
                    // auto-payment id, run against the RCB dictionary. Any exception from building
                    // or running it is swallowed, so binding still counts as done.
                    using (DexScript script = HostApplication.CreateScript())
                    {
                        script.Append("call Trigger_EntryFormCurrentContractChanged of form RCB_API, ");
                        if (_contract != null)
                        {
                            script.AppendEscapedString(_contract.ContractNumber);
                            script.Append(", ");
                            script.AppendEscapedString(_contract.CustomerNumber);
                            script.Append(", ");
                            // The EFT instruction value is appended as a bare number, unlike the
                            // escaped strings around it.
                            script.Append(_contract.EftInstructions.Value);
                            script.Append(", ");
                            script.AppendEscapedString(_contract.AutoPaymentId);
                            script.Append(";");
                        }
                        else
                        {
                            script.AppendEscapedString("");
                            script.Append(", ");
                            script.AppendEscapedString("");
                            script.Append(", 0, ");
                            script.AppendEscapedString(_contract.AutoPaymentId);
                            script.Append(";");
                        }
                        script.Execute(ThisApplication.RCBDictionary);
                    }
                }
                catch
                {
                    // just ignore the error
                }

            }
            else
            {
                // Reached only when contractToBind is null, which this method treats as a failed
                // load.
                DexMessageBox.Show(HostApplication.MainProduct, Warnings.ConnectionFailure);
            }
        }
        /// <summary>
        /// This method dictates what happens inside the Contract Entry Screen depending on its new value
        /// </summary>
        private void RefreshContractEntryUI()
        {
            //Refresh Activity Status Bar
            RefreshActivityStatus();

            //Refresh Record Note Icon
            RefreshRecordNoteIcon();

            //Refreshes Field Edited Icon
            RefreshFieldEditedIcon();

            // Runs after the status, note and edited icons and before the auto-payment refresh and
            // grouping logic.
            RefreshCurrencyId();

            // If contract entry screen is open, we should refresh autopayment type  label, its value and its corresponding icon
            autoPaymentTypeRefreshErrorProvider();

            // If the contract's DocumentCreationGrouping has no value,
            // None option will automatically be Checked        
            if (_contract.DocumentCreationGrouping == 1)
            {
                // A DocumentCreationGrouping of 1 selects Summary; any other value, including 0,
                // selects None, and exactly one button ends up checked.
                documentGroupingSummaryRB.Checked = true;
                documentGroupingNoneRB.Checked = false;
            }
            else
            {
                documentGroupingSummaryRB.Checked = false;
                // The radio state then drives columns 1 and 2 of the line detail grid: None makes
                // both read-only, Summary makes both editable; DefaultLineItems reads column 1 to
                // lock or unlock the item class fields.
                documentGroupingNoneRB.Checked = true;
            }

            //Refreshes Document Group on the Line level        
            if (documentGroupingNoneRB.Checked)
            {
                ((ColumnView)contractLineItemDetailGridView).Columns[1].OptionsColumn.AllowEdit = false;
                ((ColumnView)contractLineItemDetailGridView).Columns[2].OptionsColumn.AllowEdit = false;
            }
            //Checks if the Summary Radio Button is selected
            else if (documentGroupingSummaryRB.Checked)
            {
                ((ColumnView)contractLineItemDetailGridView).Columns[1].OptionsColumn.AllowEdit = true;
                ((ColumnView)contractLineItemDetailGridView).Columns[2].OptionsColumn.AllowEdit = true;
            }
        }

        /// <summary>
        /// Creates ten DexMethod hooks on the RCB_API form, each with its Executed handler, and
        /// keeps them in _rcbApiMethods so UnRegisterRCBAutoPaymentTriggers can release them. An
        /// exception stops registration at that point, leaves the hooks already added in the list,
        /// skips ReOpen and is otherwise ignored.
        /// </summary>
        private void RegisterRCBAutoPaymentTriggers()
        {
            try
            {
                // Each hook is created as a Report-type method on RcbApiForm in the RCB
                // dictionary, named by the API procedure it listens to.
                DexMethod method = new DexMethod(ThisApplication.RCBDictionary, this.RcbApiForm, DexMethodType.Report, "EntryForm_AddAutoPaymentType");
                method.Executed += rcbApi_AddAutoPaymentType_Executed;
                this._rcbApiMethods.Add(method);

                method = new DexMethod(ThisApplication.RCBDictionary, this.RcbApiForm, DexMethodType.Report, "EntryForm_SetAutoPaymentIdLabel");
                method.Executed += rcbApi_SetAutoPaymentIdLabel_Executed;
                this._rcbApiMethods.Add(method);

                method = new DexMethod(ThisApplication.RCBDictionary, this.RcbApiForm, DexMethodType.Report, "EntryForm_SetCurrentAutoPaymentId");
                method.Executed += rcbApi_SetAutoPaymentId_Executed;
                this._rcbApiMethods.Add(method);

                method = new DexMethod(ThisApplication.RCBDictionary, this.RcbApiForm, DexMethodType.Report, "EntryForm_AddAutoPaymentTypeIdButton");
                method.Executed += rcbApi_AddAutoPaymentTypeIdButton_Executed;
                this._rcbApiMethods.Add(method);

                method = new DexMethod(ThisApplication.RCBDictionary, this.RcbApiForm, DexMethodType.Report, "EntryForm_ShowAutoPaymentId");
                method.Executed += rcbApi_ShowAutoPaymentId_Executed;
                this._rcbApiMethods.Add(method);

                method = new DexMethod(ThisApplication.RCBDictionary, this.RcbApiForm, DexMethodType.Report, "EntryForm_HideAutoPaymentId");
                method.Executed += rcbApi_HideAutoPaymentId_Executed;
                this._rcbApiMethods.Add(method);

                method = new DexMethod(ThisApplication.RCBDictionary, this.RcbApiForm, DexMethodType.Report, "EntryForm_EnableAutoPaymentId");
                method.Executed += rcbApi_EnableAutoPaymentId_Executed;
                this._rcbApiMethods.Add(method);

                method = new DexMethod(ThisApplication.RCBDictionary, this.RcbApiForm, DexMethodType.Report, "EntryForm_DisableAutoPaymentId");
                method.Executed += rcbApi_DisableAutoPaymentId_Executed;
                this._rcbApiMethods.Add(method);

                method = new DexMethod(ThisApplication.RCBDictionary, this.RcbApiForm, DexMethodType.Report, "EntryForm_EnableAutoPaymentIdZoom");
                method.Executed += rcbApi_EnableAutoPaymentIdZoom_Executed;
                this._rcbApiMethods.Add(method);

                method = new DexMethod(ThisApplication.RCBDictionary, this.RcbApiForm, DexMethodType.Report, "EntryForm_DisableAutoPaymentIdZoom");
                method.Executed += rcbApi_DisableAutoPaymentIdZoom_Executed;
                this._rcbApiMethods.Add(method);

                // Reached only after all ten hooks are mapped.
                RcbApiForm.ReOpen();
            }
            catch
            {
                // If exception happens, that means the API is running on an older version where
                // its specific method are not yet existing.
                // Just ignore it.
            }
        }

        /// <summary>
        /// Unmaps each stored hook's events from this form, then empties the list so a later
        /// registration starts from nothing.
        /// </summary>
        private void UnRegisterRCBAutoPaymentTriggers()
        {
            foreach (DexMethod method in _rcbApiMethods)
            {
                method.UnMapEvents(this);
            }
            _rcbApiMethods.Clear();
        }

        /// <summary>
        /// Calls SynchronizeSalesPersonId(true) first; a positive count leads to a yes/no prompt,
        /// and on Yes the parameterless overload runs and its returned count is substituted into
        /// the result message. A count of zero or less does nothing.
        /// </summary>
        private void SynchronizeSalesPersonId()
        {
            int numSync;
            numSync = _contract.SynchronizeSalesPersonId(true);
            if (numSync > 0)
            {
                if (DexMessageBox.Show(HostApplication.MainProduct, HostApplication.Products[RCBConstants.DexRCBProductId].Messages[22503].ToString(), HostApplication.MainProduct.Messages[5].ToString(), HostApplication.MainProduct.Messages[6].ToString(), "") == AskDialogResult.Yes)
                {
                    DexMessageBox.Show(HostApplication.MainProduct, HostApplication.Products[RCBConstants.DexRCBProductId].Messages[22502].Substitute(_contract.SynchronizeSalesPersonId().ToString()).ToString());
                }
            }
        }

        /// <summary>
        /// Same pattern as SynchronizeSalesPersonId, using the sales territory overloads.
        /// </summary>
        private void SynchronizeSalesTerritory()
        {
            int numSync;
            numSync = _contract.SynchronizeSalesTerritoryId(true);
            if (numSync > 0)
            {
                if (DexMessageBox.Show(HostApplication.MainProduct, HostApplication.Products[RCBConstants.DexRCBProductId].Messages[22503].ToString(), HostApplication.MainProduct.Messages[5].ToString(), HostApplication.MainProduct.Messages[6].ToString(), "") == AskDialogResult.Yes)
                {
                    DexMessageBox.Show(HostApplication.MainProduct, HostApplication.Products[RCBConstants.DexRCBProductId].Messages[22502].Substitute(_contract.SynchronizeSalesTerritoryId().ToString()).ToString());
                }
            }
        }

        /// <summary>
        /// Same pattern as SynchronizeSalesPersonId; after a confirmed sync,
        /// AllLineItemDetailChange also runs for the ship address column.
        /// </summary>
        private void SynchronizeShipToAddressCode()
        {
            int numSync;
            numSync = _contract.SynchronizeShipToAddressCode(true);
            if (numSync > 0)
            {
                if (DexMessageBox.Show(HostApplication.MainProduct, HostApplication.Products[RCBConstants.DexRCBProductId].Messages[22503].ToString(), HostApplication.MainProduct.Messages[5].ToString(), HostApplication.MainProduct.Messages[6].ToString(), "") == AskDialogResult.Yes)
                {
                    DexMessageBox.Show(HostApplication.MainProduct, HostApplication.Products[RCBConstants.DexRCBProductId].Messages[22502].Substitute(_contract.SynchronizeShipToAddressCode().ToString()).ToString());
                    // Runs only on Yes, after the lines have been updated and the count shown.
                    AllLineItemDetailChange(ShipAddressCodeGridColumn.FieldName);
                }
            }
        }


        #endregion

        #region Form Event Handlers

        /// <summary>
        /// Adds menu items to the container window's form; the null checks on the two fields keep a
        /// repeated event from adding duplicates.
        /// </summary>
        void RCBContractEntryForm_LoadingInHostApplication(object sender, EventArgs e)
        {
            try
            {
                // The Project Distributions item needs a PT dictionary and a registered product;
                // any exception from this check is swallowed and skips only that item, not the
                // numbering item below.
                if (ThisApplication.PTDictionary != null)
                {
                    // If PT is registered and PT is installed, add the menu items
                    if (IsProductRegistered(ThisApplication.PTDictionary))
                    {
                        if (_projectDistributionsExtra == null)
                        {
                            _projectDistributionsExtra = ContainerWindow.Form.MenuItems.Add("Project Distributions", "J");
                            _projectDistributionsExtra.Click += projectDistributionsExtra_Click;
                        }
                    }
                }
            }
            catch
            {
                // PT not installed
            }

            // The Contract Numbering item is added whether or not PT is present.
            if (_contractNumberingExtra == null)
            {
                _contractNumberingExtra = ContainerWindow.Form.MenuItems.Add("Contract Numbering", "N");
                _contractNumberingExtra.Click += contractNumberingExtra_Click;
            }
        }

        /// <summary>
        /// Runs IsRegistered() of form EBS_API inside the given product and reads the single
        /// boolean the script returns into the handler.
        /// </summary>
        private bool IsProductRegistered(DexProduct product)
        {
            BoolArrayDataHandler handler = new BoolArrayDataHandler(1);
            using (DexScript script = HostApplication.CreateScript(handler))
            {
                script.AddBooleanReturnStatement("IsRegistered() of form EBS_API");
                script.Execute(product);
                return handler.Array[0];
            }
        }

        /// <summary>
        /// True only when a PT dictionary exists and a first record of ME_Job_Cost_SETP is read
        /// without error; no dictionary or any exception gives false.
        /// </summary>
        private bool IsPTConfigured()
        {
            try
            {
                if (ThisApplication.PTDictionary != null)
                {
                    ArrayDataHandler handler = new ArrayDataHandler(1);
                    using (DexScript script = HostApplication.CreateScript(handler))
                    {
                        // lReturn is set to true only when the read reports OKAY, and its value is
                        // returned through the one-slot handler.
                        script.Locals.Add("lReturn", DexPrimitiveDataType.Bool);
                        script.Append("get first table ME_Job_Cost_SETP;\r\n");
                        script.Append("if err() = OKAY then ");
                        script.Append("\tlReturn = true; ");
                        script.Append("end if;");
                        script.AddBooleanReturnStatement("lReturn");
                        script.Execute(ThisApplication.PTDictionary);
                        return handler.GetBoolean(0);
                    }
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Without contract lines only a warning is shown. Otherwise pending changes go through
        /// HandleChanges without the distribution check: OK checks PT configuration before opening
        /// distributions, No closes the form, Cancel leaves it open.
        /// </summary>
        private void projectDistributionsExtra_Click(object sender, EventArgs e)
        {
            if (_contract.Lines.Count > 0)
            {
                switch (HandleChanges(false))
                {
                    case DialogResult.OK:

                        if (IsPTConfigured() == false)
                        {
                            DexMessageBox.Show(HostApplication, Warnings.PTIsNotConfigured);
                        }
                        else
                            openProjectTrackingDistributions();
                        break;

                    case DialogResult.No:
                        Close();
                        break;
                }
            }
            else
            {
                DexMessageBox.Show(HostApplication, Warnings.NoLinesToDistribute);
            }
        }

        /// <summary>
        /// Opens the Subscription_Billing_Setup form with a script run in the RCB product; the
        /// current contract is neither checked nor saved first.
        /// </summary>
        private void contractNumberingExtra_Click(object sender, EventArgs e)
        {            
            using (DexScript script = HostApplication.CreateScript())
            {

                script.Append("open form Subscription_Billing_Setup; \r\n");                
                script.Execute(HostApplication.Products[RCBConstants.DexRCBProductId]);
            }
        }

        #endregion
    }
}
