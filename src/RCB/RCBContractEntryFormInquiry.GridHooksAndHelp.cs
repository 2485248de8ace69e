/*
 * Provides the event handlers and helpers for the contract entry form. These feed the contract
 * line grid's detail views, show the contract's lock status and lock the contract number and
 * customer fields once they are validated. They also run the skip-cycle command, help, zoom links
 * and sales user-defined table lookups, and exchange auto payment type and ID values with
 * Dexterity scripts on form RCB_API. The handlers share the current `_contract`, the
 * `IsContractModified`, `_showFindPanel` and `_EmptyContractHideFind` flags, and `errorProvider`.
 * For the third-party auto payment ID, Validating runs the "Changing" trigger, which may rewrite
 * or reject the value; Validated then stores it and runs the "Changed" trigger. The
 * `rcbApi_*_Executed` handlers read local fields of `RcbApiWindow` to add payment types and
 * buttons, set the label text, and show, hide, enable or disable the ID controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using LannoTro.ActivityTracking;
using LannoTro.GPFramework;
using RCB.DataAccess;
using System.Data;

using Jalvanix.DexToNET;
using Jalvanix.DexToNET.Handlers;


namespace RCB
{
    /// <summary>
    /// Main Contract Entry/Inquiry window class
    /// </summary>
    public partial class RCBContractEntryFormInquiry : RCBBaseForm
    {

        #region BindableAmountLabelDisplay

        /// <summary>
        /// Maps the grid's relation index to a named detail level; for example, index 2 yields
        /// "ItemDetail". An index outside 0 to 3 leaves `RelationName` as the grid supplied it.
        /// </summary>
        private void contractLineGridView_MasterRowGetRelationName(object sender, MasterRowGetRelationNameEventArgs e)
        {

            switch (e.RelationIndex)
            {
                case 0:
                    e.RelationName = "AdditionalDetail";
                    break;
                case 1:
                    e.RelationName = "UserDefined";
                    break;
                case 2:
                    e.RelationName = "ItemDetail";
                    break;

                case 3:
                    e.RelationName = "DistributionAccounts";
                    break;
            }
        }

        /// <summary>
        /// Each detail level gets a one-element list holding the master row's own
        /// `RCBContractLine`, so the detail views show further properties of that same line rather
        /// than a separate child collection. If the row is not an `RCBContractLine`, the `as` cast
        /// puts a null entry in the list.
        /// </summary>
        private void contractLineGridView_MasterRowGetChildList(object sender, MasterRowGetChildListEventArgs e)
        {
            List<RCBContractLine> list = new List<RCBContractLine>();
            list.Add(contractLineGridView.GetRow(e.RowHandle) as RCBContractLine);
            e.ChildList = list;
        }
        #endregion

        #region Hooks

        private void NewBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        /// <summary>
        /// Picks the status source from a global switch: `ActivityStatus` when contract activity
        /// tracking is on, otherwise `EditingStatus`. It then turns that status into the status bar
        /// text. Any exception is shown in a `ThreadExceptionDialog` rather than passed to the
        /// caller.
        /// </summary>
        private void RefreshActivityStatus()
        {
            try
            {
                ActivityStatus status = ActivityStatus.None;
                if (Globals.EnableContractActivityTracking)
                {
                    status = _contract.ActivityStatus;
                }
                else
                {
                    status = _contract.EditingStatus;
                }

                switch (status)
                {
                    case ActivityStatus.LockedByCurrentUserForCurrentApplication:
                        // A new contract the user has not changed yet shows the "locked new" text;
                        // anything else locked by this user shows the "existing" text.
                        if (_contract.IsNew && !IsContractModified)
                        {
                            ActivityStatusBarEditItem.EditValue = Messages.ActivityStatusLockedNew;
                        }
                        else
                        {
                            ActivityStatusBarEditItem.EditValue = Messages.ActivityStatusLockedExisting;
                        }
                        break;

                    case ActivityStatus.LockedByOtherApplicationOrOtherUsers:
                        ActivityStatusBarEditItem.EditValue = Messages.ActivityStatusLockedOther;
                        break;

                    case ActivityStatus.NoActivity:
                        // A new contract with no activity shows an empty status, the same as every
                        // status not listed here.
                        if (_contract.IsNew)
                        {
                            ActivityStatusBarEditItem.EditValue = "";
                        }
                        else
                        {
                            ActivityStatusBarEditItem.EditValue = Messages.ActivityStatusNoActivity;
                        }
                        break;

                    default:
                        ActivityStatusBarEditItem.EditValue = "";
                        break;
                }
            }
            catch (Exception exception)
            {
                using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(exception))
                {
                    dialog.ShowDialog();
                }
            }
        }


        private void RefreshCommentLineFlag()
        {
            int[] selectedRowHandles = contractLineGridView.GetSelectedRows();
            if (selectedRowHandles == null || selectedRowHandles.Length != 1)
            {
                return;
            }
            RCBContractLine contractLine = (RCBContractLine)contractLineGridView.GetRow(selectedRowHandles[0]);
        }

        /// <summary>
        /// Sets the caption of a `Label` or `CheckEdit` and then binds the editor to the data
        /// property. An empty caption leaves the label control untouched but still binds. A
        /// non-empty caption on any other control type throws before the binding happens.
        /// </summary>
        private void setUserDefinedField(string labelText, object labelControl,
            BaseEdit editControl, string editControlPropertyName, string dataPropertyName)
        {
            if (labelText == "")
            {
                if (labelControl is Label)
                {
                }
            }
            else
            {
                if (labelControl is Label)
                {
                    Label lc = labelControl as Label;
                    lc.Text = labelText;
                }
                else if (labelControl is CheckEdit)
                {
                    CheckEdit cb = labelControl as CheckEdit;
                    cb.Text = labelText;
                }
                else
                {
                    throw new Exception("Unsupported labelControl control.");
                }
            }
            BindControl(editControl, editControlPropertyName, dataPropertyName);
        }

        #endregion

        #region Main Contract uncategorized Hooks

        private void contractLineGridView_ValidateRow(object sender, ValidateRowEventArgs e)
        {
            RCBContractLine contractLine = e.Row as RCBContractLine;
        }

        /// <summary>
        /// Shows or hides the columns of the grid's second line as a group. The band width does not
        /// depend on the flag and is always `contractTabControl` width minus 629 (26 + 148 − 803);
        /// for example, a width of 1000 gives 371.
        /// </summary>
        private void showTwoLineGridView(bool showSecondLine)
        {
            contractLineGridView.Columns["ItemDescription"].Visible = showSecondLine;
            contractLineGridView.Columns["PriceLevelId"].Visible = showSecondLine;
            contractLineGridView.Columns["MarkdownAmount"].Visible = showSecondLine;
            contractLineGridView.Columns["UnitCost"].Visible = showSecondLine;
            contractLineGridView.Columns["CommentId"].Visible = showSecondLine;
            contractLineGridView.Columns["BillingEndDate"].Visible = showSecondLine;
            contractLineGridView.Columns["LastBilledDate"].Visible = showSecondLine;
            contractLineGridView.Columns["Inactive"].Visible = showSecondLine;
            contractLineGridView.Columns["BillingDay"].Visible = showSecondLine;
            contractLineGridView.Columns["MarkdownDate"].Visible = showSecondLine;
            gridBand1.Width = 26 + 148 + contractTabControl.Size.Width - 803;
        }


        /// <summary>
        /// A new contract hides the grid's find panel, and records in `_EmptyContractHideFind` that
        /// it was hidden while `_showFindPanel` was set. Loading an existing contract clears that
        /// flag and shows the panel again.
        /// </summary>
        private void contractNumberTextBox_EditValueChanged(object sender, EventArgs e)
        {
            if (_contract.IsNew)
            {
                if (_showFindPanel)
                {
                    _EmptyContractHideFind = true;
                }
                contractLineGridView.HideFindPanel();
            }
            else
            {
                _EmptyContractHideFind = false;
                contractLineGridView.ShowFindPanel();
            }
        }

        /// <summary>
        /// Runs only while the number field is still editable, and only when the contract holds a
        /// non-blank number with no error text from the indexer for "ContractNumber". The field is
        /// then made read-only and greyed, so each form instance accepts one contract number.
        /// </summary>
        private void contractNumberTextBox_Validated(object sender, EventArgs e)
        {
            if (!contractNumberTextBox.Properties.ReadOnly) //load contract if not existing
            {
                if (this._contract != null)
                    if (this._contract.ContractNumber != null)
                        if (this._contract.ContractNumber.Trim().Length != 0)
                            if (_contract["ContractNumber"] == "")
                            {
                                contractNumberTextBox.Properties.ReadOnly = true;
                                contractNumberTextBox.Properties.Appearance.Options.UseBackColor = true;
                                contractNumberTextBox.Properties.Appearance.BackColor = DefaultStyleController.AppearanceDisabled.BackColor;
                                if (_contract.IsNew)
                                {
                                    try
                                    {
                                        // Load gives null when the number does not exist; the
                                        // catch block treats that, and any exception, as that case.
                                        RCB.DataAccess.RCBContract c = this.ThisApplication.RCBDataSession.Contracts.Load(contractNumberTextBox.Text);
                                        // Turning a null result into an exception sends "not
                                        // found" and load failures through the same catch block.
                                        if (c == null) throw new RCBIdDoesNotExistException();

                                        // Binding the loaded contract replaces the new one. The
                                        // modified flag is reset so the freshly loaded data is not
                                        // treated as user edits.
                                        BindToContract(c);
                                        IsContractModified = false;
                                        _showFindPanel = true;

                                        contractLineGridView.ShowFindPanel();

                                    }
                                    catch //contract# does not exist
                                    {
                                        // On failure the form unlocks again so another number can
                                        // be typed. This runs unless the status bar holds the same
                                        // empty string this class assigns: the user is told, the
                                        // field is cleared, refocused, editable and back to its
                                        // normal colour, and the status text is blanked.
                                        if (this.ActivityStatusBarEditItem.EditValue != (object)"")
                                        {
                                            MessageBox.Show("Contract Number does not exist");
                                            contractNumberTextBox.ResetText();
                                            contractNumberTextBox.Focus();
                                            IsContractModified = false;
                                            contractNumberTextBox.Properties.ReadOnly = false;
                                            contractNumberTextBox.Properties.Appearance.Options.UseBackColor = false;
                                            ActivityStatusBarEditItem.EditValue = "";
                                        }
                                    }
                                }
                            }
            }
        }

        /// <summary>
        /// Locks the customer field once the contract has a customer with a non-blank number and
        /// the indexer reports no error for "customerId". It also disables the lookup button and
        /// switches fields to multicurrency display, so the customer cannot change after that.
        /// </summary>
        private void customerIdTextbox_Validated(object sender, System.EventArgs e)
        {
            if (!customerIdTextbox.Properties.ReadOnly) //lock thereafter
            {
                if (this._contract != null)
                    if (this._contract.Customer != null)
                        if (this._contract.Customer.Number.Trim().Length != 0)

                            if (this._contract["customerId"] == "")
                            {
                                customerIdTextbox.Properties.ReadOnly = true;
                                customerIdTextbox.Properties.Appearance.Options.UseBackColor = true;
                                customerIdTextbox.Properties.Appearance.BackColor = DefaultStyleController.AppearanceDisabled.BackColor;
                                RCBFormUtils.GetEditButton(customerIdTextbox, EditorButtonType.Lookup).Enabled = false;

                                this.MakeFieldsMultiCurrency();

                            }
            }
        }
        #endregion

        #region Main Contract Control Panel

        /// <summary>
        /// Guards run in a set order: a contract must exist and have a number, pending edits are
        /// pushed and validated, the contract must be in sync, and the user must confirm. Only then
        /// is every line marked to skip the cycle.
        /// </summary>
        private void skipCycleButton_ItemClick(object sender, ItemClickEventArgs e)
        {

            // No contract selected
            if (this._contract == null)
            {
                DexMessageBox.Show(this.HostApplication.MainProduct, Messages.NoCurrentContractToSkipCycle);
                return;
            }
            // No contract selected
            if (this._contract.ContractNumber == "")
            {
                DexMessageBox.Show(this.HostApplication.MainProduct, Messages.NoCurrentContractToSkipCycle);
                return;
            }

            // Validates the focused control first, so text still being typed reaches `_contract`
            // before `ValidateData` checks it.
            base.Validate();

            //validation
            //if invalid, stop
            if (!ValidateData())
            {
                DexMessageBox.Show(this.HostApplication, Warnings.ValidationErrors, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            if (!_contract.InSync)
            {
                DexMessageBox.Show(this.HostApplication.MainProduct, Messages.NotInSyncCanNotSkip, MessageBoxButtons.OK); //Contract needs to be marked as in-sync

                return;
            }

            //Do you want to mark all contract lines to be skipped this cycle
            if (DexMessageBox.Show(this.HostApplication.MainProduct,
                this.HostApplication.Products[RCBConstants.DexRCBProductId].Messages[(short)22510].ToString(),
                Messages.SkipButton,
                Messages.CancelButton) == AskDialogResult.Btn2)
                return;

            //mark all contract lines to be skipped this cycle
            foreach (RCBContractLine cl in _contract.Lines)
            {
                cl.SkipCycle(true);
            }
            // Lines were changed through their own objects, so the grid must re-read them to show
            // the skip state.
            this.contractLineGridView.RefreshData();
        }
        #endregion

        private void paymentTermsIdLinkLabel_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            PaymentTermsIdZoom(paymentTermsIdTextBox.Text);
        }

        private void commentIdLinkLabel_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            CommentIdZoom(commentIdTextBox.Text);
        }

        #region Project Tracking
        /// <summary>
        /// This is called when the Distribution Button is clicked from Main Form.
        /// This will open the PT Job Cost Distribution window if the criteria is met.
        /// Will also disable the main Contract window.
        ///     - For the window to be opened, PT has to be configured.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void projectTrackingDistributionButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            #region Open Job Cost Distribution if PT is configured
            if (IsPTConfigured())
            {
                openProjectTrackingDistributions();
            }
            else
            {
                DexMessageBox.Show(this.HostApplication, Warnings.PTIsNotConfigured);
            }
            #endregion
        }

        /// <summary>
        /// Registers the Closed handler on the distribution window, then runs a Dexterity call that
        /// opens the inquiry for the current contract number. After the script runs, the form
        /// disables itself and listens for activation of its container window while the inquiry is
        /// open.
        /// </summary>
        private void openProjectTrackingDistributions()
        {
            PTDistributionWindow.Closed += new EventHandler(PTDistributionWindow_Closed);

            using (DexScript script = this.HostApplication.CreateScript())
            {
                script.Append("call ME_Open_Job_Cost_Distribution_Inquiry, \r\n");
                // The contract number is added as an escaped string literal, so it reaches the
                // procedure as one string argument.
                script.AppendEscapedString(_contract.ContractNumber);
                script.Append("; \r\n");
                script.Execute(HostApplication.Products[RCBConstants.DexRCBProductId]);
            }

            //Disable the main Contract window
            //When the Job Cost Distribution is closed, enable the main Contract window.
            this.Enabled = false;

            //Hook the main contract window when the Job Cost Dist. is open.
            this.ContainerWindow.Activated += new EventHandler(ContainerWindow_ActivatedWhilePTOpen);
        }
        #endregion

        #region Help
        /// <summary>
        /// Points `HelpNamespace` at `RCB.chm` in the runtime folder on first use. Every press then
        /// opens the same entry-window topic.
        /// </summary>
        private void helpButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.helpProvider.HelpNamespace != null)
            {
                Help.ShowHelp(this, this.helpProvider.HelpNamespace, Messages.RCBEntryWindowHelp);
            }
            else
            {
                this.helpProvider.HelpNamespace = Path.Combine(HostApplication.RuntimePath, "RCB.chm");
                Help.ShowHelp(this, this.helpProvider.HelpNamespace, Messages.RCBEntryWindowHelp);
            }

        }

        /// <summary>
        /// The F1 path matches the help button, so both open the same topic whichever is used
        /// first.
        /// </summary>
        private void RCBContractEntryFormInquiry_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // If the help button was never clicked, HelpNamespace is set here on first use.
            if (this.helpProvider.HelpNamespace == null)
                this.helpProvider.HelpNamespace = Path.Combine(HostApplication.RuntimePath, "RCB.chm");
            Help.ShowHelp(this, this.helpProvider.HelpNamespace, Messages.RCBEntryWindowHelp);
        }


        private void deferralProfileGroupIdlinkLabel_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            DeferralProfileGroupIdZoom(deferralProfileGroupIdTextBox.Text);
        }
        #endregion

        #region Hooks

        private void arAccountTextBox_Validating(object sender, CancelEventArgs e)
        {
            // Keeps the account text with each underscore replaced by a space; for example,
            // "000_1100" becomes "000 1100".
            _savedAccountNumber = (arAccountTextBox).Text.Replace("_", " ");
        }


        /// <summary>
        /// Each zoom link passes the current text of its own field to the matching zoom helper. The
        /// receivables account link calls `AccountNumberZoom` without an argument.
        /// </summary>
        private void CustomerIdLinkLabel_OpenLink(object sender, OpenLinkEventArgs e)
        {
            CustomerIdZoom(customerIdTextbox.Text);
        }

        private void arAccountLinkLabel_OpenLink(object sender, OpenLinkEventArgs e)
        {
            AccountNumberZoom();
        }

        private void contractClassLinkLabel_OpenLink(object sender, OpenLinkEventArgs e)
        {
            ContractClassZoom(contractClassIdTextBox.Text);
        }

        private void siteIdLinkLabel_OpenLink(object sender, OpenLinkEventArgs e)
        {
            LocationCodeZoom(siteIdTextBox.Text);
        }

        private void billToAddressIdLinkLabel_OpenLink(object sender, OpenLinkEventArgs e)
        {
            addressIdZoom(billToAddressCodeTextBox.Text);
        }

        private void shipToAddressIdlinkLabel_OpenLink(object sender, OpenLinkEventArgs e)
        {
            addressIdZoom(shipToAddressCodeTextBox.Text);
        }

        private void salespersonIdLinkLabel_OpenLink(object sender, OpenLinkEventArgs e)
        {
            SalesPersonZoom(salespersonIdTextBox.Text);
        }

        private void salesTerritoryIdLinkLabel_OpenLink(object sender, OpenLinkEventArgs e)
        {
            SalesTerritoryZoom(salesTerritoryTextBox.Text);
        }

        /// <summary>
        /// Opens the lookup for sales user-defined table 1 with the current value and the label
        /// caption. The chosen value comes back later through `sopUserDefinedTable1Selected`, not
        /// as a return value.
        /// </summary>
        private void sopUserDefinedTable1ButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Only handle the lookup click, not the expand button
            if (e.Button.Tag.Equals("lookup"))
            {
                SalesUserDefinedTableValueLookup.Open(
                    this.HostApplication,
                    1,
                    this.sopUserDefinedTable1ButtonEdit.Text,
                    this.sopUserDefinedTable1Label.Text,
                    sopUserDefinedTable1Selected);
            }
        }

        private void sopUserDefinedTable1Selected(DexWindowField selection)
        {
            try
            {
                // The selection must hold a string, because the value is cast before it is stored
                // on the contract.
                _contract.SopUserDefinedTable1 = (string)selection.Value;
            }
            catch (ActivityLockException)
            {
                //Cancel edit if selection hasn't happened (or happened but validation failed) after another activity steals the lock.
                HandleActivityLockException();
            }
        }

        /// <summary>
        /// Works like the table 1 lookup but passes table number 2 and its own callback.
        /// </summary>
        private void sopUserDefinedTable2ButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Only handle the lookup click, not the expand button.
            if (e.Button.Tag.Equals("lookup"))
            {
                SalesUserDefinedTableValueLookup.Open(
                    this.HostApplication,
                    2,
                    this.sopUserDefinedTable2ButtonEdit.Text,
                    this.sopUserDefinedTable2Label.Text,
                    sopUserDefinedTable2Selected);
            }
        }

        /// <summary>
        /// Callback for table 2; it stores the chosen string on the contract in the same way as
        /// table 1.
        /// </summary>
        private void sopUserDefinedTable2Selected(DexWindowField selection)
        {
            try
            {
                _contract.SopUserDefinedTable2 = (string)selection.Value;
            }
            catch (ActivityLockException)
            {
                //Cancel edit if selection hasn't happened (or happened but validation failed) after another activity steals the lock.
                HandleActivityLockException();
            }
        }

        /// <summary>
        /// Works like the table 1 lookup but passes table number 3 and its own callback.
        /// </summary>
        private void sopUserDefinedTable3ButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Only handle the lookup click, not the expand button
            if (e.Button.Tag.Equals("lookup"))
            {
                SalesUserDefinedTableValueLookup.Open(
                    this.HostApplication, 3,
                    this.sopUserDefinedTable3ButtonEdit.Text,
                    this.sopUserDefinedTable3Label.Text,
                    sopUserDefinedTable3Selected);
            }
        }

        /// <summary>
        /// Callback for table 3; it stores the chosen string on the contract in the same way as
        /// table 1.
        /// </summary>
        private void sopUserDefinedTable3Selected(DexWindowField selection)
        {
            try
            {
                _contract.SopUserDefinedTable3 = (string)selection.Value;
            }
            catch (ActivityLockException)
            {
                //Cancel edit if selection hasn't happened (or happened but validation failed) after another activity steals the lock.
                HandleActivityLockException();
            }
        }

        #endregion


        /// <summary>
        /// Skips every check when the field is blank. It fetches a customer only when the typed
        /// number differs from the current customer. A lookup that throws is ignored, so the
        /// earlier customer stays and the hold and inactive checks then apply to it.
        /// </summary>
        private void customerIdTextbox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (customerIdTextbox.Text.Length > 0)
            {
                if ((_contract.Customer == null) || (customerIdTextbox.Text != _contract.Customer.Number))
                {
                    try
                    {
                        _contract.Customer = (this.ThisApplication.GPSession.CurrentCompany.Customers.GetByNumber(customerIdTextbox.Text));
                    }
                    catch
                    {
                    }
                }

                //Customer cannot be a hold/inactive customer
                if (_contract.Customer != null)
                {
                    // A customer on hold needs confirmation; answering No keeps focus in the
                    // field. A customer both on hold and inactive gets both prompts.
                    if (_contract.Customer.IsOnHold)
                    {
                        if (DialogResult.No == DexMessageBox.Show(this.HostApplication.MainProduct,
                            this.HostApplication.MainProduct.Messages[902].Substitute(new string[] { _contract.CustomerNumber }),
                            MessageBoxButtons.YesNo))
                        {
                            e.Cancel = true;
                        }
                    }
                    if (_contract.Customer.IsInactive)
                    {
                        // The first button opens the customer record so it can be reactivated.
                        // Whichever button is chosen, an inactive customer is refused.
                        if (DexMessageBox.Show(this.HostApplication.MainProduct,
                            this.HostApplication.MainProduct.Messages[2283].Substitute(new string[] { _contract.CustomerNumber }),
                            this.HostApplication.MainProduct.Messages[10].ToString(),
                            this.HostApplication.MainProduct.Messages[1].ToString()) == AskDialogResult.Btn1)
                            CustomerIdZoom(_contract.CustomerNumber);

                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// Stores the chosen payment type on the contract, which becomes null if the item is not an
        /// `EftInstruction`. It then refreshes the field error and resets the third-party ID
        /// controls to hidden, disabled and without buttons. The script then tells RCB_API the new
        /// type code; the `rcbApi` handlers below are how those controls can be shown, enabled and
        /// given buttons again.
        /// </summary>
        private void autoPaymentTypeComboBox_Properties_EditValueChanged(object sender, EventArgs e)
        {
            this._contract.EftInstructions = this.autoPaymentTypeComboBox.SelectedItem as EftInstruction;
            autoPaymentTypeRefreshErrorProvider();
            autoPayment3rdPartyTextBox.Hide();
            autoPayment3rdPartyTextBox.Properties.Buttons.Clear();
            autoPayment3rdPartyTextBox.Enabled = false;
            autoPayment3rdPartyLabel.Hide();
            autoPayment3rdPartyLabel.Enabled = false;
            try
            {
                using (DexScript script = this.HostApplication.CreateScript())
                {
                    short autoPaymentType;
                    // An item may be an `EftInstruction` or a plain value convertible to Int16.
                    // For example, an item whose value is 3 produces `call
                    // Trigger_EntryFormAutoPaymentTypeChanged of form RCB_API, 3;`. Script
                    // failures are discarded.
                    if (autoPaymentTypeComboBox.SelectedItem is EftInstruction)
                        autoPaymentType = ((EftInstruction)this.autoPaymentTypeComboBox.SelectedItem).Value;
                    else
                        autoPaymentType = Convert.ToInt16(this.autoPaymentTypeComboBox.SelectedItem);
                    script.Append("call Trigger_EntryFormAutoPaymentTypeChanged of form RCB_API, " + Convert.ToString(autoPaymentType) + ";");
                    script.Execute(this.ThisApplication.RCBDictionary);
                }

            }
            catch 
            {
            }
        }

        /// <summary>
        /// The contract indexer supplies the error text. It is shown only when the contract also
        /// holds an `RCBDataException` for this field; otherwise the error is cleared.
        /// </summary>
        private void autoPaymentTypeRefreshErrorProvider()
        {
            string errorMessage = _contract["EftInstructions"];
            if (_contract.GetFieldException(typeof(RCBDataException), "EftInstructions") != null)
                errorProvider.SetError(autoPaymentTypeComboBox, errorMessage);
            else
                errorProvider.SetError(autoPaymentTypeComboBox, null);
        }

        /// <summary>
        /// An unchanged ID clears the error and skips the script. Otherwise the "Changing" trigger
        /// gets the payment type code, the old ID and the new ID in a local it may rewrite. It can
        /// also set cancel and an error message. The handler sized for 3 values receives them in
        /// the order the return statements were added: 0 new ID, 1 cancel, 2 message.
        /// </summary>
        private void autoPayment3rdPartyTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (this._contract.AutoPaymentId == autoPayment3rdPartyTextBox.Text)
            {
                errorProvider.SetError(autoPayment3rdPartyTextBox, "");
                return;
            }
            try
            {
                ArrayDataHandler handler = new ArrayDataHandler(3);
                using (DexScript script = this.HostApplication.CreateScript(handler))
                {
                    script.Locals.Add("newAutoPaymentId", DexPrimitiveDataType.String);
                    script.Locals.Add("cancel", DexPrimitiveDataType.Boolean);
                    script.Locals.Add("exceptionMessage", DexPrimitiveDataType.String);
                    script.Append("newAutoPaymentId = " + DexApplication.EscapeString(autoPayment3rdPartyTextBox.Text) + ";\r\n");
                    script.Append("call Trigger_EntryFormAutoPaymentIdChanging of form RCB_API, " + Convert.ToString(((EftInstruction)_contract.EftInstructions).Value) + ", " + DexApplication.EscapeString(_contract.AutoPaymentId) + ", newAutoPaymentId, cancel, exceptionMessage;\r\n");
                    script.AddStringReturnStatement("newAutoPaymentId");
                    script.AddBooleanReturnStatement("cancel");
                    script.AddStringReturnStatement("exceptionMessage");
                    script.Execute(this.ThisApplication.RCBDictionary);
                    // The returned ID overwrites the text, so a value the trigger normalised is
                    // what Validated later compares and stores.
                    autoPayment3rdPartyTextBox.Text = handler.GetString(0);
                    if (handler.GetBoolean(1))
                    {
                        e.Cancel = true;
                        errorProvider.SetError(autoPayment3rdPartyTextBox, handler.GetString(2));

                    }
                    else
                        errorProvider.SetError(autoPayment3rdPartyTextBox, "");
                }
            }
            catch 
            {
            }

        }

        /// <summary>
        /// Stores the accepted ID on the contract and then runs the "Changed" trigger with the
        /// payment type code. Because Validating runs first, the stored value is the one the
        /// "Changing" trigger returned. Script failures are discarded.
        /// </summary>
        private void autoPayment3rdPartyTextBox_Validated(object sender, EventArgs e)
        {
            //We only want to trigger this when we need to.
            if (this._contract.AutoPaymentId == autoPayment3rdPartyTextBox.Text)
                return;
            //set the new value on the Contract record
            this._contract.AutoPaymentId = autoPayment3rdPartyTextBox.Text;
            try
            {
                using (DexScript script = this.HostApplication.CreateScript())
                {
                    script.Append("call Trigger_EntryFormAutoPaymentIdChanged of form RCB_API, " + Convert.ToString(((EftInstruction)this._contract.EftInstructions).Value) + ", " + DexApplication.EscapeString(autoPayment3rdPartyTextBox.Text) + ";");
                    script.Execute(this.ThisApplication.RCBDictionary);
                }
            }
            catch 
            {
            }

        }

        /// <summary>
        /// The label acts as a link only while its text colour is exactly `Color.Blue`. The queued
        /// delegate reads the ID text when it runs, not at the moment of the click.
        /// </summary>
        private void autoPayment3rdPartyLabel_Click(object sender, EventArgs e)
        {
            if (autoPayment3rdPartyLabel.ForeColor != Color.Blue)
                return;
            // We need to queue the call because of DEX issue with script's ScriptAborted event being raised synchronously
            // when the first clickof a triple click.
            this.HostApplication.QueueInvoke(new MethodInvoker(delegate
            {
                try
                {
                    using (DexScript script = this.HostApplication.CreateScript())
                    {
                        script.Append("call Trigger_EntryFormAutoPaymentIdZoomClicked of form RCB_API, " + Convert.ToString(((EftInstruction)this._contract.EftInstructions).Value) + ", " + DexApplication.EscapeString(autoPayment3rdPartyTextBox.Text) + ";");
                        script.Execute(this.ThisApplication.RCBDictionary);
                    }
                }
                catch 
                {
                }
            }));
        }

        /// <summary>
        /// Passes the pressed button's index to the trigger. This is the same index
        /// `rcbApi_AddAutoPaymentTypeIdButton_Executed` reports back when it adds the button, so
        /// the script can tell its buttons apart. Script failures are discarded.
        /// </summary>
        private void autoPayment3rdPartyTextBox_Properties_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            this.HostApplication.QueueInvoke(new MethodInvoker(delegate
            {
                try
                {
                    using (DexScript script = this.HostApplication.CreateScript())
                    {
                        script.Append("call Trigger_EntryFormAutoPaymentIdButtonClicked of form RCB_API, " + Convert.ToString(((EftInstruction)this._contract.EftInstructions).Value) + ", " + DexApplication.EscapeString(autoPayment3rdPartyTextBox.Text) + ", " + Convert.ToString(e.Button.Index) + ";");
                        script.Execute(this.ThisApplication.RCBDictionary);
                    }
                }
                catch 
                {
                }
            }));
        }

        #region *** RCB API ***

        private void rcbApi_AddAutoPaymentType_Executed(object sender, EventArgs e)
        {
            // Builds a combo item from the RCB_API window's type code and display text. Each call
            // adds one more item, and repeated values are not checked.
            EftInstruction newEftInstruction = new EftInstruction((short)RcbApiWindow.Fields["(L) AutoPaymentType"].Value, (string)RcbApiWindow.Fields["(L) DisplayText"].Value);
            this.autoPaymentTypeComboBox.Properties.Items.Add(newEftInstruction);
        }

        private void rcbApi_SetAutoPaymentIdLabel_Executed(object sender, EventArgs e)
        {
            // A colon is appended to the supplied text; for example, "Bank ID" becomes "Bank ID:".
            autoPayment3rdPartyLabel.Text = (string)RcbApiWindow.Fields["(L) DisplayText"].Value + ":";
        }

        private void rcbApi_SetAutoPaymentId_Executed(object sender, EventArgs e)
        {
            autoPayment3rdPartyTextBox.Text = (string)RcbApiWindow.Fields["(L) AutoPaymentId"].Value;
            // Calling Validated directly stores the ID and fires the "Changed" trigger. It does
            // nothing when the value already equals the contract's ID.
            autoPayment3rdPartyTextBox_Validated(sender, e);//Ensure we will trigger the changed event.
        }

        private void rcbApi_AddAutoPaymentTypeIdButton_Executed(object sender, EventArgs e)
        {
            EditorButton okButton = new EditorButton();
            okButton.ToolTip = (string)RcbApiWindow.Fields["(L) ToolTipText"].Value;
            okButton.Kind = ButtonPredefines.Glyph;
            // Button type 2 gives an expansion glyph. Any other value gives a lookup glyph with
            // Ctrl+L as its shortcut.
            short buttonType = (short)RcbApiWindow.Fields["(L) ButtonType"].Value;
            if (buttonType == 2)
            {
                okButton.Image = Icons16x16.Expansion;
            }
            else
            {
                okButton.Image = Icons16x16.Lookup;
                okButton.Shortcut = new KeyShortcut(Shortcut.CtrlL);
            }
            // The new button's index is written back to the RCB_API window. Because the buttons
            // are cleared whenever the payment type changes, the first button added after that
            // gets index 0.
            RcbApiWindow.Fields["(L) ButtonIndex"].Value = (short)this.autoPayment3rdPartyTextBox.Properties.Buttons.Add(okButton);
        }

        /// <summary>
        /// Show and hide always act on the label and text box together, so they stay in step.
        /// </summary>
        private void rcbApi_ShowAutoPaymentId_Executed(object sender, EventArgs e)
        {
            autoPayment3rdPartyLabel.Show();
            autoPayment3rdPartyTextBox.Show();
        }

        private void rcbApi_HideAutoPaymentId_Executed(object sender, EventArgs e)
        {
            autoPayment3rdPartyLabel.Hide();
            autoPayment3rdPartyTextBox.Hide();
        }

        /// <summary>
        /// Enable and disable likewise always change the label and text box together.
        /// </summary>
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
        #endregion
    }
}
