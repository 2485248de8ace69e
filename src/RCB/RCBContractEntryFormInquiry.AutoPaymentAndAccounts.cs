/*
 * Handles events for the contract entry and inquiry form, part of a larger partial class.
 * Salesperson and sales territory edits go to sync methods. Item number and currency edits are
 * checked by building Dex scripts, running them in the host application and reading their integer
 * results back through an ArrayDataHandler. Those results are stored in shared Globals flags that
 * later steps read, such as IsCurrencyOK and IsMCTransaction. Account and currency lookups open a
 * picker, and a callback writes the choice to the single selected contract line or to the
 * contract, then collapses and re-expands the row's details so the changed cells repaint. An
 * ActivityLockException is passed to HandleActivityLockException, and in one handler that call is
 * queued on the host.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using Jalvanix.DexToNET;
using System.Windows.Forms;
using RCB.DataAccess;
using LannoTro.GPFramework;
using LannoTro.ActivityTracking;
using Jalvanix.DexToNET.Handlers;

namespace RCB
{
    public partial class RCBContractEntryFormInquiry : RCBBaseForm
    {
        #region Event Forwarding for Jalvanix
        /// <summary>
        /// When zooming on the auto-payment ID is enabled, the third-party label is coloured blue
        /// and underlined so it looks like a link. The disable handler below resets the same two
        /// properties.
        /// </summary>
        private void rcbApi_EnableAutoPaymentIdZoom_Executed(object sender, EventArgs e)
        {
            autoPayment3rdPartyLabel.ForeColor = Color.Blue;
            // The new Font is built from the form's Font and not from the label's own, so the
            // label takes the form's family and size and only the style changes.
            autoPayment3rdPartyLabel.Font = new Font(Font, FontStyle.Underline);
        }

        private void rcbApi_DisableAutoPaymentIdZoom_Executed(object sender, EventArgs e)
        {
            // Restores the system text colour. Together with the Regular font below, this undoes
            // both changes made by the enable handler.
            autoPayment3rdPartyLabel.ForeColor = SystemColors.ControlText;
            autoPayment3rdPartyLabel.Font = new Font(Font, FontStyle.Regular);
        }
        #endregion

        #region General Tab handlers

        /// <summary>
        /// SynchronizeSalesTerritory runs only when IsModified reports an edit, so tabbing through
        /// the box unchanged does not re-sync.
        /// </summary>
        private void salesTerritoryTextBox_Validated(object sender, EventArgs e)
        {
            if (salesTerritoryTextBox.IsModified)
            {
                SynchronizeSalesTerritory();
            }
        }

        /// <summary>
        /// Follows the same pattern as the territory box: validation alone does nothing unless the
        /// text was modified.
        /// </summary>
        private void salespersonIdTextBox_Validated(object sender, EventArgs e)
        {
            if (salespersonIdTextBox.IsModified)
            {
                SynchronizeSalesPersonId();
            }
        }
        #endregion

        #region Contract Line Tab Grid handlers
        /// <summary>
        /// The grid wraps the real cause of an editor failure in an EditorValueException. This
        /// handler steps in only when that inner source is an ActivityLockException; any other
        /// exception keeps the grid's default exception mode.
        /// </summary>
        private void contractLineGridView_InvalidValueException(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {
            if (e.Exception is DevExpress.XtraEditors.Controls.EditorValueException)
            {
                DevExpress.XtraEditors.Controls.EditorValueException ex = 
                    e.Exception as DevExpress.XtraEditors.Controls.EditorValueException;
                if (ex.SourceException is LannoTro.ActivityTracking.ActivityLockException)
                {
                    // Must handle the exception on an out of thread call.
                    e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.Ignore;
                    // After ExceptionMode is set to Ignore, the grid shows no error of its own.
                    // The queued delegate then calls Validate on the form before
                    // HandleActivityLockException runs.
                    this.HostApplication.QueueInvoke(new MethodInvoker(delegate()
                        {
                            Validate();
                            HandleActivityLockException();
                        }), new object[0]);
                }
            }
        }

        /// <summary>
        /// Runs for every cell edit in the line grid but acts only on the item number column. If
        /// the focused row does not bind to an RCBContractLine, the handler returns without doing
        /// anything.
        /// </summary>
        private void contractLineGridView_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            int rowHandle = contractLineGridView.FocusedRowHandle;
            RCBContractLine line = contractLineGridView.GetRow(rowHandle) as RCBContractLine;
            if (line == null) return;

            if (contractLineGridView.FocusedColumn == this.itemNumberGridColumn)
            {
                // The edited value is copied into Globals.ItemID first. A value that is not a
                // string becomes null here, and since null is not equal to "", it still reaches
                // the currency check.
                Globals.ItemID = e.Value as string;
                if (Globals.ItemID != "")
                {
                    // The handler has one slot, which is filled by the single integer return
                    // statement added below. GetInt16(0) reads that slot after Execute.
                    ArrayDataHandler miCol = new ArrayDataHandler(1);
                    using (DexScript script = this.HostApplication.CreateScript(miCol))
                    {
                        script.Locals.Add("l_MCStatus", DexPrimitiveDataType.Integer);
                        // Calls RCB_VerifyItemCurrency with the escaped item ID, the contract's
                        // currency ID and the output local l_MCStatus. The script runs in the RCB
                        // product, not the main product.
                        script.Append("call RCB_VerifyItemCurrency,");
                        script.AppendEscapedString(Globals.ItemID);
                        script.Append(",\r\n");
                        script.AppendEscapedString(_contract.CurrencyId);
                        script.Append(",l_MCStatus;");
                        script.AddIntegerReturnStatement("l_MCStatus");
                        script.Execute(this.HostApplication.Products[RCBConstants.DexRCBProductId]);
                        short m = miCol.GetInt16(0);

                        // A status of 1 rejects the item: the InvalidCurrencyForItem warning is
                        // shown, the editor value is blanked, IsMCForItem is set, and the handler
                        // returns before the line's ItemNumber is touched. Any other status lets
                        // the edit continue.
                        if (m == 1)
                        {
                            DexMessageBox.Show(HostApplication, Warnings.InvalidCurrencyForItem);
                            e.Value = "";
                            Globals.IsMCForItem = true;
                            return;
                        }
                    }
                }
                // The line's ItemNumber is written only when it differs from the edited value. The
                // field-exception check below runs either way.
                if (line.ItemNumber != e.Value as string)
                {
                    line.ItemNumber = e.Value as string;
                }
                // If the line reports RCBItemNotAssignedToSiteException for ItemNumber, a
                // follow-up script is queued on the host. It is not run inside this validation
                // event.
                if (line.GetFieldException(typeof(RCBItemNotAssignedToSiteException), "ItemNumber") != null)
                {
                    this.HostApplication.QueueInvoke(new MethodInvoker(delegate()
                    {
                        // Any exception while building or running the queued script is caught and
                        // dropped. The grid edit stays as entered and no message is shown.
                        try
                        {
                            using (DexScript script = this.HostApplication.CreateScript())
                            {
                                script.Locals.Add("iItemNumber", DexPrimitiveDataType.String);
                                script.Locals.Add("iLocationCode", DexPrimitiveDataType.String);
                                // The item number and site ID are placed into script locals
                                // through EscapeString, so their text enters the generated script
                                // as escaped string literals.
                                script.Append("iItemNumber = " + DexApplication.EscapeString(line.ItemNumber) + ";\r\n");
                                script.Append("iLocationCode = " + DexApplication.EscapeString(line.SiteId) + ";\r\n");
                                // The script asks the user a question built from getmsg message
                                // numbers. Only if the first button is chosen does it open
                                // IV_Item_Qtys_Locs, set its temp item, temp location and
                                // display-option fields, and run the change scripts of the two
                                // temp fields.
                                script.Append("if ask(getmsg(2288), getmsg(8), getmsg(1), \"\") = ASKBUTTON1 then\r\n" +
                                        "open form IV_Item_Qtys_Locs;\r\n" +
                                        "if isopen(window IV_Item_Qtys_Locs of form IV_Item_Qtys_Locs) then\r\n" +
                                        "'(L) Temp Control Number' of window IV_Item_Qtys_Locs of\r\n" +
                                        "form IV_Item_Qtys_Locs = iItemNumber;\r\n" +
                                        "'(L) Temp Location Code' of window IV_Item_Qtys_Locs of\r\n" +
                                        "form IV_Item_Qtys_Locs = iLocationCode;\r\n" +
                                        "'(L) Display Options' of window IV_Item_Qtys_Locs of\r\n" +
                                        "form IV_Item_Qtys_Locs = 1;\r\n" +
                                        "run script '(L) Temp Control Number' of window IV_Item_Qtys_Locs of form IV_Item_Qtys_Locs;\r\n" +
                                        "run script '(L) Temp Location Code' of window IV_Item_Qtys_Locs of form IV_Item_Qtys_Locs;\r\n" +
                                        "end if;\r\n" +
                                        "end if;\r\n");
                                // Runs against the main product, because the IV_Item_Qtys_Locs
                                // form it opens is addressed there. The RCB_ calls in this file
                                // run against the RCB product instead.
                                script.Execute(this.HostApplication.MainProduct);
                            }
                        }
                        catch { }
                    }), new object[0]);
                }
            }
        }

        #endregion

        private void RCBContractEntryFormInquiry_Load(object sender, EventArgs e)
        {

        }

        private void generalTabPage_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each time this form gains focus, it is recorded as the application's active form. Code
        /// that reads ThisApplication.ActiveForm therefore sees the most recently activated form.
        /// </summary>
        private void RCBContractEntryFormInquiry_Activated(object sender, EventArgs e)
        {
            ThisApplication.ActiveForm = this;
        }

        private void salespersonIdTextBox_EditValueChanged(object sender, EventArgs e)
        {

        }

        private void commentIdTextBox_EditValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The lookup button first resets Globals.IsCurrencyOK to 0. It then opens the currency
        /// lookup starting from the current text; the chosen value arrives later in
        /// currencyIdSelected.
        /// </summary>
        private void currencyIdTextBox_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button.Tag.Equals("lookup"))
            {
                Globals.IsCurrencyOK = 0;
                CurrencyLookup.Open(this.HostApplication, currencyIdTextBox.Text, "", currencyIdSelected);
            }
        }
        

        private void deferRevenueRepositoryCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // Switches the deferral editors between editable and read-only and sets the line's
            // DeferRevenue flag. Turning deferral on also requires a deferral setup record to
            // exist.
            DevExpress.XtraEditors.CheckEdit ce = (DevExpress.XtraEditors.CheckEdit)sender;
            object editValue = ce.EditValue;
            bool checkStatus = (bool)editValue;
            //Get the line object from parent grid
            int[] rows = this.contractLineGridView.GetSelectedRows();
            // The line that changes is the first selected row of the master grid. The repository
            // editors and columns changed below are shared by every row, so their ReadOnly and
            // button settings apply to the whole grid, not just this line.
            RCBContractLine line = (RCBContractLine)this.contractLineGridView.GetRow(rows[0]);
            if (checkStatus)
            {
                this.deferredRevenueMethodGridColumn.ColumnEdit.ReadOnly = false;
                this.deferredRevenueMethodRepositoryComboBox.ReadOnly = false;
                this.billingRecognitionAccountGridColumn.ColumnEdit.ReadOnly = false;
                this.billingRecognitionAccountRepositoryButtonEdit.Buttons[0].Enabled = true;
                this.deferralAccountGridColumn.ColumnEdit.ReadOnly = false;
                this.deferralAccountRepositoryButtonEdit.Buttons[0].Enabled = true;
                this.serviceDateGridColumn.ColumnEdit.ReadOnly = false;
                this.serviceDateRepositoryDateEdit.Buttons[0].Enabled = true;


                // The deferral setup is loaded each time the box is checked. A null result means
                // no setup exists, so deferral cannot be configured.
                RCBDeferralSetup deferralSetup = ThisApplication.RCBDataSession.DeferralSetup.Load();
                if (deferralSetup == null)
                {
                    #region Setup Deferral Error

                    // With no setup, the line gets an error marker and DeferRevenue is forced back
                    // to false. The editors made editable above are left as they are.
                    line.DefferalSetupError();
                    line.DeferRevenue = false;
                    //Need to call expand here to force bands with cells that are changed to refresh. 
                    contractLineGridView.CollapseAllDetails();
                    contractLineGridView.ExpandMasterRow(rows[0], 0);
                    #endregion
                    return;
                }

                #region Setup Deferral
                // Any earlier setup error on the line is cleared before defaults are applied.
                line.ClearDefferalSetupError();
                // A default method is chosen only when the line has none, either null or Empty. A
                // method the user already picked is kept.
                if ((line.DeferredRevenueMethod == null) || (line.DeferredRevenueMethod == PPCalculationMethod.Empty))
                {
                    // Maps the setup's numeric method to a line method: 1 and 3 both give DP, 2
                    // gives EP, and any other value gives Empty. For example, a setup value of 2
                    // sets the line to EP.
                    switch (deferralSetup.PPCalculationMethod)
                    {
                        case 1:
                            line.DeferredRevenueMethod = PPCalculationMethod.DP;
                            break;
                        case 2:
                            line.DeferredRevenueMethod = PPCalculationMethod.EP;
                            break;
                        case 3:
                            line.DeferredRevenueMethod = PPCalculationMethod.DP;
                            break;
                        default:
                            line.DeferredRevenueMethod = PPCalculationMethod.Empty;
                            break;
                    }
                }

                // For additional safe check if serviceDate is default empty date then assign 
                // billing start date as Service date.
                if (line.ServiceDate == RCBConstants.EmptyDate)
                {
                    line.ServiceDate = line.BillingStartDate;
                }

                // DeferRevenue becomes true only after the setup has loaded and the method and
                // service date defaults are in place.
                line.DeferRevenue = true;

                //Need to call expand here to force bands with cells that are changed to refresh. 
                contractLineGridView.CollapseAllDetails();
                contractLineGridView.ExpandMasterRow(rows[0], 0);
                #endregion
            }
            else
            {
                // Unchecking makes the method, recognition account, deferral account and service
                // date editors read-only and disables their lookup buttons. The markdown
                // recognition column is left editable.
                this.deferredRevenueMethodGridColumn.ColumnEdit.ReadOnly = true;
                this.deferredRevenueMethodRepositoryComboBox.ReadOnly = true;
                this.billingRecognitionAccountGridColumn.ColumnEdit.ReadOnly = true;
                this.billingRecognitionAccountRepositoryButtonEdit.Buttons[0].Enabled = false;

                // Retain the base value beacuse of real time calculations.
                // the Subtototal depends on base value while the MarkdownAccount depends on Subtotal
                // so if the base value is empty it'll result in invalid calculation.
                this.markdownRecognitionAccountGridColumn.ColumnEdit.ReadOnly = false;
                this.billingMarkdownRecognitionAccountRepositoryButtonEdit.Buttons[0].Enabled = true;

                this.deferralAccountGridColumn.ColumnEdit.ReadOnly = true;
                this.deferralAccountRepositoryButtonEdit.Buttons[0].Enabled = false;
                this.serviceDateGridColumn.ColumnEdit.ReadOnly = true;
                this.serviceDateRepositoryDateEdit.Buttons[0].Enabled = false;

                // The line flag is cleared on this path without any setup lookup.
                line.DeferRevenue = false;
            }

        }

        /// <summary>
        /// Opens the account lookup starting from the focused detail row's recognition account. If
        /// that cell does not hold a string, the start value is null. The selection goes to
        /// billingRecognitionAccountSelected.
        /// </summary>
        private void billingRecognitionAccountRepositoryButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button.Tag.Equals("lookup"))
            {
                AccountLookup.Open(this.HostApplication, contractLineAdditionalDetailGridView.GetFocusedRowCellValue(this.billingRecognitionAccountGridColumn) as string,
                    AccountLookup.DisplaySeries.All, true, true, true, true, AccountLookup.SortOrder.Account, billingRecognitionAccountSelected);
            }
        }

        /// <summary>
        /// Lookup callback that writes the chosen account to the line. It does so only when exactly
        /// one master row is selected and that row holds a line; with zero or several selected
        /// rows, nothing changes.
        /// </summary>
        private void billingRecognitionAccountSelected(DexWindowField selection)
        {
            try
            {
                int[] rows = this.contractLineGridView.GetSelectedRows();
                if (rows == null || rows.Length != 1) return;
                RCBContractLine line = (RCBContractLine)this.contractLineGridView.GetRow(rows[0]);
                if (line == null) return;
                // An ActivityLockException from this assignment or from the refresh is passed to
                // HandleActivityLockException. Other exceptions are not caught here.
                line.BillingRecognitionAccount = (string)selection.Value;
                //Need to call expand here to force bands with cells that are changed to refresh. 
                contractLineGridView.CollapseAllDetails();
                contractLineGridView.ExpandMasterRow(rows[0], 0);
            }
            catch (ActivityLockException)
            {
                HandleActivityLockException();
            }
        }

        /// <summary>
        /// Follows the same flow as the recognition account lookup, starting from the focused
        /// deferral account cell and returning to deferralAccountSelected.
        /// </summary>
        private void deferralAccountRepositoryButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button.Tag.Equals("lookup"))
            {
                AccountLookup.Open(this.HostApplication, contractLineAdditionalDetailGridView.GetFocusedRowCellValue(this.deferralAccountGridColumn) as string,
                    AccountLookup.DisplaySeries.All, true, true, true, true, AccountLookup.SortOrder.Account, deferralAccountSelected);
            }
        }

        /// <summary>
        /// Same single-row guard and detail-0 refresh as billingRecognitionAccountSelected, but it
        /// sets DeferralAccount.
        /// </summary>
        private void deferralAccountSelected(DexWindowField selection)
        {
            try
            {
                int[] rows = this.contractLineGridView.GetSelectedRows();
                if (rows == null || rows.Length != 1) return;
                RCBContractLine line = (RCBContractLine)this.contractLineGridView.GetRow(rows[0]);
                if (line == null) return;
                line.DeferralAccount = (string)selection.Value;
                //Need to call expand here to force bands with cells that are changed to refresh. 
                contractLineGridView.CollapseAllDetails();
                contractLineGridView.ExpandMasterRow(rows[0], 0);
            }
            catch (ActivityLockException)
            {
                HandleActivityLockException();
            }
        }

        /// <summary>
        /// Unlike the recognition and deferral lookups, the sales, markdown and cost of sales
        /// lookups open with an empty start value instead of the current cell.
        /// </summary>
        private void SalesAccountRepositoryItemButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button.Tag.Equals("lookup"))
            {
                AccountLookup.Open(this.HostApplication, "",
                    AccountLookup.DisplaySeries.All, true, true, true, true, AccountLookup.SortOrder.Account, salesAccountSelected);
            }
        }

        /// <summary>
        /// Same single-row guard as the other callbacks. After SalesAccount is set, detail 3 of the
        /// row is re-expanded instead of detail 0, so the view holding this account is the one that
        /// repaints.
        /// </summary>
        private void salesAccountSelected(DexWindowField selection)
        {
            try
            {
                int[] rows = this.contractLineGridView.GetSelectedRows();
                if (rows == null || rows.Length != 1) return;
                RCBContractLine line = (RCBContractLine)this.contractLineGridView.GetRow(rows[0]);
                if (line == null) return;
                line.SalesAccount = (string)selection.Value;
                //Need to call expand here to force bands with cells that are changed to refresh. 
                contractLineGridView.CollapseAllDetails();
                contractLineGridView.ExpandMasterRow(rows[0], 3);
            }
            catch (ActivityLockException)
            {
                HandleActivityLockException();
            }
        }

        private void MarkdownAccountRepositoryItemButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button.Tag.Equals("lookup"))
            {
                AccountLookup.Open(this.HostApplication, "",
                    AccountLookup.DisplaySeries.All, true, true, true, true, AccountLookup.SortOrder.Account, MarkdownAccountSelected);
            }
        }

        /// <summary>
        /// Sets MarkdownAccount on the single selected line and refreshes detail 3, the same as the
        /// sales account callback.
        /// </summary>
        private void MarkdownAccountSelected(DexWindowField selection)
        {
            try
            {
                int[] rows = this.contractLineGridView.GetSelectedRows();
                if (rows == null || rows.Length != 1) return;
                RCBContractLine line = (RCBContractLine)this.contractLineGridView.GetRow(rows[0]);
                if (line == null) return;
                line.MarkdownAccount = (string)selection.Value;
                //Need to call expand here to force bands with cells that are changed to refresh. 
                contractLineGridView.CollapseAllDetails();
                contractLineGridView.ExpandMasterRow(rows[0], 3);
            }
            catch (ActivityLockException)
            {
                HandleActivityLockException();
            }
        }

        private void CostofSalesAccountRepositoryItemButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button.Tag.Equals("lookup"))
            {
                AccountLookup.Open(this.HostApplication, "",
                    AccountLookup.DisplaySeries.All, true, true, true, true, AccountLookup.SortOrder.Account, CostofSalesAccountSelected);
            }
        }

        /// <summary>
        /// Sets CostOfSalesAccount on the single selected line and refreshes detail 3.
        /// </summary>
        private void CostofSalesAccountSelected(DexWindowField selection)
        {
            try
            {
                int[] rows = this.contractLineGridView.GetSelectedRows();
                if (rows == null || rows.Length != 1) return;
                RCBContractLine line = (RCBContractLine)this.contractLineGridView.GetRow(rows[0]);
                if (line == null) return;
                line.CostOfSalesAccount = (string)selection.Value;
                //Need to call expand here to force bands with cells that are changed to refresh. 
                contractLineGridView.CollapseAllDetails();
                contractLineGridView.ExpandMasterRow(rows[0], 3);
            }
            catch (ActivityLockException)
            {
                HandleActivityLockException();
            }
        }

        /// <summary>
        /// Currency lookup callback. It assigns the contract's currency ID directly and does not
        /// run the RCB_VerifyCurrency check used in currencyIdTextBox_Validating.
        /// </summary>
        private void currencyIdSelected(DexWindowField selection)
        {
            try
            {
                _contract.CurrencyId = (string)selection.Value;
            }
            catch (ActivityLockException)
            {
                HandleActivityLockException();
            }
        }

        /// <summary>
        /// The additional detail grid becomes read-only when the frequency text is Daily, Weekly,
        /// Biweekly or UD-Months. Any other text makes it editable again, so changing the frequency
        /// back restores editing.
        /// </summary>
        private void billingFrequencyRepositoryComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit = (DevExpress.XtraEditors.ComboBoxEdit)sender;
            object value = comboBoxEdit.EditValue;
            String valueToString = value.ToString();
            switch (valueToString)
            {
                case "Daily":
                case "Weekly":
                case "Biweekly":
                case "UD-Months":
                    contractLineAdditionalDetailGridView.OptionsBehavior.Editable = false;
                    break;
                default:
                    contractLineAdditionalDetailGridView.OptionsBehavior.Editable = true;
                    break;
            }
        }

        private void CurrencyIdLinkLabel_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            // Zooms to the currency setup for whatever text is currently in the box, even if it
            // has not yet passed validation.
            CurrencyIdZoom(currencyIdTextBox.Text);
        }

        /// <summary>
        /// Applies the contract's Currency to four grid column editors (extended price, unit price,
        /// unit cost and markdown amount) and to three header amount boxes. Each `as` cast gives
        /// null when a column's editor is not a RepositoryItemTextEdit.
        /// </summary>
        private void MakeFieldsMultiCurrency()
        {
            RCBFormUtils.MakeCurrencyEdit(extendedPriceGridColumn.ColumnEdit as DevExpress.XtraEditors.Repository.RepositoryItemTextEdit, _contract.Currency);
            RCBFormUtils.MakeCurrencyEdit(unitPriceGridColumn.ColumnEdit as DevExpress.XtraEditors.Repository.RepositoryItemTextEdit, _contract.Currency);
            RCBFormUtils.MakeCurrencyEdit(unitCostGridColumn.ColumnEdit as DevExpress.XtraEditors.Repository.RepositoryItemTextEdit, _contract.Currency);
            RCBFormUtils.MakeCurrencyEdit(markdownAmountGridColumn.ColumnEdit as DevExpress.XtraEditors.Repository.RepositoryItemTextEdit, _contract.Currency);

            RCBFormUtils.MakeCurrencyEdit(tradeDiscountAmountTextBox, _contract.Currency);
            RCBFormUtils.MakeCurrencyEdit(freightAmountTextBox, _contract.Currency);
            RCBFormUtils.MakeCurrencyEdit(miscellaneousAmountTextBox, _contract.Currency);
        }

        /// <summary>
        /// Builds a short script that calls OPEN of form MC_Currency_Setup with the escaped
        /// currency ID, then runs it in the main product.
        /// </summary>
        private void CurrencyIdZoom(string zoomCurrencyId)
        {
            using (DexScript script = this.HostApplication.CreateScript())
            {
                script.Append("call OPEN of form MC_Currency_Setup,\r\n");
                script.AppendEscapedString(zoomCurrencyId);
                script.Append(";\r\n");
                script.Execute(this.HostApplication.MainProduct);
            }
        }

        private void RefreshCurrencyId()
        {
            // Three slots are needed because three return statements are added below in order:
            // string ID, then status, then currency. GetString(0), GetInt16(1) and GetInt16(2)
            // read them in that same order.
            ArrayDataHandler miCol = new ArrayDataHandler(3);
            using (DexScript script = this.HostApplication.CreateScript(miCol))
            {
                script.Locals.Add("l_CurrencyId", DexPrimitiveDataType.String);
                script.Locals.Add("l_CurrencyStatus", DexPrimitiveDataType.Integer);
                script.Locals.Add("l_Currency", DexPrimitiveDataType.Integer);

                // RCB_DefaultCurrency receives the contract number, the customer number and the
                // current currency ID, and sets the three output locals.
                script.Append("call RCB_DefaultCurrency,");
                script.AppendEscapedString(_contract.ContractNumber);
                script.Append(", \r\n");
                script.AppendEscapedString(_contract.CustomerNumber);
                script.Append(", \r\n");
                script.AppendEscapedString(_contract.CurrencyId);
                script.Append(",l_CurrencyId,l_CurrencyStatus,l_Currency;");
                script.AddStringReturnStatement("l_CurrencyId");
                script.AddIntegerReturnStatement("l_CurrencyStatus");
                script.AddIntegerReturnStatement("l_Currency");
                script.Execute(this.HostApplication.Products[RCBConstants.DexRCBProductId]);
                                
                // The returned ID replaces the box's text whatever the status, including status 1,
                // which then hides the box.
                currencyIdTextBox.Text = miCol.GetString(0);
                short currencyStatus = miCol.GetInt16(1);
                short currency = miCol.GetInt16(2);

                // Status 1 hides and disables both the link label and the text box, and clears
                // both multicurrency flags.
                if (currencyStatus == 1)
                {
                    CurrencyIdLinkLabel.Hide();
                    currencyIdTextBox.Hide();
                    CurrencyIdLinkLabel.Enabled = false;
                    currencyIdTextBox.Enabled = false;
                    Globals.IsMCTransaction = false;
                    Globals.IsMCRegister = false;
                }

                // Status 2 shows the field but keeps it disabled. IsMCRegister becomes true, and
                // IsMCTransaction is true unless currency is 1.
                if (currencyStatus == 2)
                {
                    CurrencyIdLinkLabel.Show();
                    currencyIdTextBox.Show();
                    CurrencyIdLinkLabel.Enabled = false;
                    currencyIdTextBox.Enabled = false;
                    Globals.IsMCRegister = true;
                    if (currency == 1)
                    {
                        Globals.IsMCTransaction = false;
                    }
                    else
                    {
                        Globals.IsMCTransaction = true;
                    }

                }

                // Status 3 matches status 2 except that both controls are enabled so the user can
                // edit them. For example, status 3 with currency 2 gives an editable field,
                // IsMCRegister true and IsMCTransaction true. Any status other than 1, 2 or 3
                // leaves visibility and flags unchanged.
                if (currencyStatus == 3)
                {
                    CurrencyIdLinkLabel.Show();
                    currencyIdTextBox.Show();
                    CurrencyIdLinkLabel.Enabled = true;
                    currencyIdTextBox.Enabled = true;
                    Globals.IsMCRegister = true;
                    if (currency == 1)
                    {
                        Globals.IsMCTransaction = false;
                    }
                    else
                    {
                        Globals.IsMCTransaction = true;
                    }
                }
            }
        }

        private void currencyIdTextBox_Validating(object sender, CancelEventArgs e)
        {
            // An empty box skips every check, so clearing the text neither changes the contract
            // nor shows a warning.
            if (currencyIdTextBox.Text.Length > 0)
            {
                // Once the contract has any lines, the currency is locked: the user is warned and
                // the text is reverted to the contract's current ID.
                if (_contract.Lines.Count > 0)
                {
                    DexMessageBox.Show(this.HostApplication, Warnings.CurrencyIDCannotBeChange);
                    currencyIdTextBox.Text = _contract.CurrencyId;
                }
                else
                {
                    // Verification runs only when the contract has no currency yet or the text
                    // differs from it. Re-validating the same ID skips straight to the
                    // IsCurrencyOK test below.
                    if ((_contract.CurrencyId == null) || (currencyIdTextBox.Text != _contract.CurrencyId))
                    {
                        // Because the text is non-empty, this test holds whenever the outer test
                        // does, so IsCurrencyOK is reset to 0 before each verification.
                        if (currencyIdTextBox.Text != _contract.CurrencyId)
                        {
                            Globals.IsCurrencyOK = 0;
                        }
                        
                        if (currencyIdTextBox.Text != null)
                        {
                            ArrayDataHandler miCol = new ArrayDataHandler(1);
                            using (DexScript script = this.HostApplication.CreateScript(miCol))
                            {
                                script.Locals.Add("l_MCErr", DexPrimitiveDataType.Integer);
                                // RCB_VerifyCurrency returns l_MCErr. A value of 1, 2 or 3 is
                                // stored in IsCurrencyOK and returns early, which leaves
                                // _contract.CurrencyId unchanged and skips
                                // MakeFieldsMultiCurrency. Any other value falls through to the
                                // assignment.
                                script.Append("call RCB_VerifyCurrency,");
                                script.AppendEscapedString(currencyIdTextBox.Text);
                                script.Append(",l_MCErr;");
                                script.AddIntegerReturnStatement("l_MCErr");
                                script.Execute(this.HostApplication.Products[RCBConstants.DexRCBProductId]);
                                short MCStatus = miCol.GetInt16(0);
                                if (MCStatus == 1) { Globals.IsCurrencyOK = 1; return; }
                                if (MCStatus == 2) { Globals.IsCurrencyOK = 2; return; }
                                if (MCStatus == 3) { Globals.IsCurrencyOK = 3; return; }
                            }
                        }

                        try
                        {
                            // Assigning the new ID may raise ActivityLockException, which is
                            // handled the same way as in the lookup callbacks.
                            _contract.CurrencyId = currencyIdTextBox.Text;
                        }
                        catch (ActivityLockException)
                        {
                            HandleActivityLockException();
                        }
                    }

                    // Field formatting is reapplied only while IsCurrencyOK is 0. When the text
                    // matched the contract and no verification ran, the flag still holds its
                    // earlier value, so formatting runs only if that value was 0.
                    if (Globals.IsCurrencyOK == 0)
                    {
                        MakeFieldsMultiCurrency(); 
                    }
                }
            }
        }

        private void groupBox4_Enter(object sender, EventArgs e)
        {

        }

        private void lineGrid_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Removes the menu items that the two extras added to their forms, matched by the extras'
        /// Text. Each field is then nulled so a repeated Dispose skips it. This cleanup runs
        /// whether disposing is true or false, before components are released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_projectDistributionsExtra != null)
            {
                _projectDistributionsExtra.Form.MenuItems.Remove(_projectDistributionsExtra.Text);
                _projectDistributionsExtra = null;
            }

            if (_contractNumberingExtra != null)
            {
                _contractNumberingExtra.Form.MenuItems.Remove(_contractNumberingExtra.Text);
                _contractNumberingExtra = null;
            }
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }
    }
}
