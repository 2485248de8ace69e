/*
 * Handlers on the contract entry inquiry form that connect its header fields and contract-line
 * grid to lookup windows, Dex scripts and reports. Most lookup buttons open a picker, and the
 * picker's callback writes the chosen value onto the contract or onto the single selected
 * RCBContractLine. The callback then refreshes the grid row, or calls LineItemDetailChange and
 * reopens relation 2 of that row. The comment and markdown windows are opened elsewhere or here;
 * the form waits on their close or OK events, copies values back to the line and re-enables
 * itself. Printing saves pending changes first and then runs the agreement report filtered to the
 * current contract number.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Repository;
using DevExpress.XtraGrid.Roles;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using DevExpress.XtraPrinting;

using LannoTro.ActivityTracking;
using LannoTro.GPFramework;

using RCB.DataAccess;

using Jalvanix.DexToNET;
using Jalvanix.DexToNET.Handlers;
using DevExpress.XtraGrid.Views.Printing;

namespace RCB
{
	public partial class RCBContractEntryFormInquiry : RCBBaseForm
    {
        #region Detail Grid
            
        /// <summary>
        /// Runs when the comment window closes; works only when exactly one grid row is selected
        /// and it holds an RCBContractLine, otherwise the close goes ahead untouched.
        /// </summary>
        private void commentDetailWindow_Closing(object sender, CancelEventArgs e)
        {
            DexWindow commentDetailWindow = CommentWindow;

            // Every lookup callback in this file starts with the same guard: zero or several
            // selected rows, or a row that is not an RCBContractLine, makes it do nothing.
            int[] selectionArray = contractLineGridView.GetSelectedRows();
            if (selectionArray == null || selectionArray.Length != 1)
                return;
            RCBContractLine line = contractLineGridView.GetRow(selectionArray[0]) as RCBContractLine;
            if (line == null)
                return;

             AskDialogResult confirmation;

                try
                {
                    // The window's save flag decides without a prompt: 1 means Save and 2 means
                    // Discard; any other value asks the user with a three-button box.
                    if (Convert.ToInt32(commentDetailWindow.Fields["(L) Save Flag"].Value) == 1)
                    {
                        confirmation = AskDialogResult.Save;
                    }
                    else if (Convert.ToInt32(commentDetailWindow.Fields["(L) Save Flag"].Value) == 2)
                    {
                        confirmation = AskDialogResult.Discard;
                    }
                    else
                    {
                        // The prompt text is product message 1000, and the three button captions
                        // are product messages whose ids are read from the SAVE, DISCARD and
                        // CANCEL constants.
                        confirmation = DexMessageBox.Show(HostApplication.MainProduct, HostApplication.MainProduct.Messages[1000].ToString(), HostApplication.MainProduct.Messages[Convert.ToInt16(HostApplication.MainProduct.Constants["SAVE"].Value)].ToString(), HostApplication.MainProduct.Messages[Convert.ToInt16(HostApplication.MainProduct.Constants["DISCARD"].Value)].ToString(), HostApplication.MainProduct.Messages[Convert.ToInt16(HostApplication.MainProduct.Constants["CANCEL"].Value)].ToString());
                    }

                    // Cancel keeps the comment window open and returns before the unsubscribe
                    // below, so this handler still runs on the next close attempt.
                    if (confirmation == AskDialogResult.Cancel)
                    {
                        CommentWindow.AbortClose();
                        return;
                    }

                    if (confirmation == AskDialogResult.Save)
                    {
                        // One result slot, which the boolean return statement below fills with
                        // l_commentlineflag.
                        ArrayDataHandler handler = new ArrayDataHandler(1);

                        using (DexScript script = HostApplication.CreateScript(handler))
                        {
                            // The locals are declared with quoted field names, which gives them
                            // the same types as those fields; the flag is a plain boolean.
                            script.Locals.Add("l_comment", "'Comment ID'");
                            script.Locals.Add("l_contractnumber", "'ME_Contract_Number'");
                            script.Locals.Add("l_sequencenumber", "'Line Item Sequence'");
                            script.Locals.Add("l_commentlineflag", DexPrimitiveDataType.Boolean);

                            script.Append("set l_comment to ");
                            script.AppendEscapedString(line.CommentId);
                            script.Append(";\r\n");

                            script.Append("set l_contractnumber to ");
                            script.AppendEscapedString(this._contract.ContractNumber);
                            script.Append(";\r\n");

                            script.Append("set l_sequencenumber to ");
                            // The sequence number is appended unquoted, as a numeric literal,
                            // while the string values go through AppendEscapedString.
                            script.Append(line.LineSequence);
                            script.Append(";\r\n");

                            script.Append("call RCB_UpdateLineCMT,\r\n");
                            script.Append("l_comment");
                            script.Append(",\r\n");

                            script.Append("l_contractnumber");
                            script.Append(",\r\n");

                            script.Append("l_sequencenumber");
                            script.Append(",\r\n");

                            script.AppendEscapedString(commentDetailWindow.Fields["Comment Text"].Value.ToString());
                            script.Append(",\r\n");

                            script.AppendEscapedString(commentDetailWindow.Fields["Comment[1]"].Value.ToString());
                            script.Append(",\r\n");

                            script.AppendEscapedString(commentDetailWindow.Fields["Comment[2]"].Value.ToString());
                            script.Append(",\r\n");

                            script.AppendEscapedString(commentDetailWindow.Fields["Comment[3]"].Value.ToString());
                            script.Append(",\r\n");

                            script.AppendEscapedString(commentDetailWindow.Fields["Comment[4]"].Value.ToString());
                            script.Append(",\r\n");

                            script.Append("l_commentlineflag");
                            script.Append(";\r\n");

                            script.AddBooleanReturnStatement("l_commentlineflag");

                            // Runs in the RCB product, where RCB_UpdateLineCMT is called; the
                            // returned flag then sets CommentLineFlag on the selected line.
                            script.Execute(this.HostApplication.Products[RCBConstants.DexRCBProductId]);

                            if (handler.GetBoolean(0))
                            {
                                line.CommentLineFlag = true;
                            }
                            else
                            {
                                line.CommentLineFlag = false;
                            }
                            this.Enabled = false;                        
                            Refresh();
                        }     
                    }   
                }
                catch (ActivityLockException)
                {
                    // After a lock exception the code still falls through to re-enable the form
                    // and detach the handler.
                    HandleActivityLockException();
                }

                // Reached after Save, after Discard and after a lock exception, but not after
                // Cancel.
                this.Enabled = true;
                // Setting the flag to 2 makes any later pass through this handler take the Discard
                // branch without prompting.
                commentDetailWindow.Fields["(L) Save Flag"].Value = 2;
                // Detaches this handler, so each subscription handles a single completed close.
                this.CommentWindow.Closing -= commentDetailWindow_Closing;                           
                Refresh();
                // Redraws the line so a changed CommentLineFlag shows in the grid.
                contractLineGridView.RefreshRow(selectionArray[0]);
        }           
        #endregion

        #region Pick List Buttons
        /// <summary>
        /// Only a ButtonEdit sender whose pressed button has the tag "lookup" opens the price level
        /// picker, seeded with the editor's current text; other tags do nothing.
        /// </summary>
        private void priceLevelRepositoryButtonEdit_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (sender is DevExpress.XtraEditors.ButtonEdit)
            {
                DevExpress.XtraEditors.ButtonEdit buttonEdit = sender as DevExpress.XtraEditors.ButtonEdit;

                switch ((string)e.Button.Tag)
                {
                    case "lookup":
                        PriceLevelLookup.Open(this.HostApplication, buttonEdit.Text, new LookupSelectHandler(priceLevelDetailSelected));
                        break;
                }
            }
        }

        /// <summary>
        /// Picker callback: writes the chosen price level id to the selected line.
        /// </summary>
        private void priceLevelDetailSelected(DexWindowField selection)
        {
            int[] selectionArray = contractLineGridView.GetSelectedRows();
            if (selectionArray == null || selectionArray.Length != 1)
                return;
            RCBContractLine line = contractLineGridView.GetRow(selectionArray[0]) as RCBContractLine;
            if (line == null)
                return;

            try
            {
                line.PriceLevelId = (string)selection.Value;
            }
            catch (ActivityLockException)
            {
                HandleActivityLockException();
                // Returns before RefreshRow, so the row is not redrawn when the lock blocks the
                // change.
                return;
            }

            contractLineGridView.RefreshRow(selectionArray[0]);
        }

        #region Header

        /// <summary>
        /// Opens the address picker seeded with the header's customer id, customer name and current
        /// bill-to code; the choice comes back through billToAddressCodeSelected.
        /// </summary>
        private void billToAddressCodeTextBox_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            switch ((string)e.Button.Tag)
            {
                case "lookup":
                    AddressLookup.Open(this.HostApplication, customerIdTextbox.Text, customerNameTextbox.Text, billToAddressCodeTextBox.Text, new LookupSelectHandler(billToAddressCodeSelected));
                    break;
            }
        }

        /// <summary>
        /// Writes the chosen code onto the contract header, not onto a line, so it needs no grid
        /// selection.
        /// </summary>
        private void billToAddressCodeSelected(DexWindowField selection)
        {
            try
            {
                _contract.BilltoAddressCode = (string)selection.Value;
            }
            catch (ActivityLockException)
            {
                HandleActivityLockException();
            }
        }

        /// <summary>
        /// Opens the address picker seeded with the customer id and name and the current ship-to
        /// text; the choice goes to shipToAddressCodeSelected.
        /// </summary>
        private void shipToAddressCodeTextBox_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            switch ((string)e.Button.Tag)
            {
                case "lookup":
                    AddressLookup.Open(this.HostApplication, customerIdTextbox.Text, customerNameTextbox.Text, shipToAddressCodeTextBox.Text, new LookupSelectHandler(shipToAddressCodeSelected));
                    break;
            }
        }

        /// <summary>
        /// Writes the chosen address code to the selected line, calls LineItemDetailChange with the
        /// column's field name, then collapses every detail view and reopens relation 2 of that
        /// row. The same sequence is used by the salesperson, ship method, tax schedule and
        /// territory callbacks.
        /// </summary>
        private void shipToAddressCodeSelected(DexWindowField selection)
        {
            int[] selectionArray = contractLineGridView.GetSelectedRows();
            if (selectionArray == null || selectionArray.Length != 1)
                return;
            RCBContractLine line = contractLineGridView.GetRow(selectionArray[0]) as RCBContractLine;
            if (line == null)
                return;

            try
            {
                // The cast to string unboxes the lookup value, so a non-string value throws
                // InvalidCastException here, outside the lock catch.
                line.ShipAddressCode = (string)selection.Value;
                LineItemDetailChange(ShipAddressCodeGridColumn.FieldName);
                contractLineGridView.CollapseAllDetails();
                contractLineGridView.ExpandMasterRow(selectionArray[0], 2);
            }
            catch (ActivityLockException)
            {
                HandleActivityLockException();
            }
        }

        /// <summary>
        /// When the ship address editor is left empty or null, the line's shipping method, tax
        /// schedule and ship address code are all cleared together. A non-empty value leaves the
        /// line untouched.
        /// </summary>
        private void ShipAddressCodeRepositoryItemButtonEdit_Leave(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.ButtonEdit shipAddressCodeButtonEdit = (DevExpress.XtraEditors.ButtonEdit)sender;
            object shipAddressCode = shipAddressCodeButtonEdit.EditValue;

            int[] selectionArray = contractLineGridView.GetSelectedRows();
            // Uses the first selected row without the null or count guard that the lookup
            // callbacks apply.
            RCBContractLine line = contractLineGridView.GetRow(selectionArray[0]) as RCBContractLine;

            if (shipAddressCode == null || shipAddressCode.ToString() == String.Empty)
            {
                line.ShippingMethodId = String.Empty;
                line.TaxScheduleId = String.Empty;
                line.ShipAddressCode = String.Empty;
            }
        }

        /// <summary>
        /// Same as the ship address Leave handler, but an empty value clears only the shipping
        /// method and tax schedule; ShipAddressCode is kept.
        /// </summary>
        private void ShipMehtodIdRepositoryItemButtonEdit_Leave(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.ButtonEdit shipAddressCodeButtonEdit = (DevExpress.XtraEditors.ButtonEdit)sender;
            object shipAddressCode = shipAddressCodeButtonEdit.EditValue;

            int[] selectionArray = contractLineGridView.GetSelectedRows();
            RCBContractLine line = contractLineGridView.GetRow(selectionArray[0]) as RCBContractLine;

            if (shipAddressCode == null || shipAddressCode.ToString() == String.Empty)
            {
                line.ShippingMethodId = String.Empty;
                line.TaxScheduleId = String.Empty;
            }
        }

        /// <summary>
        /// Opens the salesperson picker seeded with the current salesperson and territory texts.
        /// </summary>
        private void salespersonIdTextBox_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            switch ((string)e.Button.Tag)
            {
                case "lookup":
                    SalespersonLookup.Open(this.HostApplication, salespersonIdTextBox.Text, salesTerritoryTextBox.Text, new LookupSelectHandler(salespersonIdSelected));
                    break;
            }
        }

        /// <summary>
        /// Changes the selected line only when the chosen id differs from the header's
        /// SalespersonId. Example: header "S1" and pick "S1" does nothing; pick "S2" sets the line
        /// and refreshes its details.
        /// </summary>
        private void salespersonIdSelected(DexWindowField selection)
        {
            if (_contract.SalespersonId != (string)selection.Value)
            {
                int[] selectionArray = contractLineGridView.GetSelectedRows();
                if (selectionArray == null || selectionArray.Length != 1)
                    return;
                RCBContractLine line = contractLineGridView.GetRow(selectionArray[0]) as RCBContractLine;
                if (line == null)
                    return;

                try
                {
                    line.SalespersonId = (string)selection.Value;
                    LineItemDetailChange(SalespersonIdGridColumn.FieldName);
                    contractLineGridView.CollapseAllDetails();
                    contractLineGridView.ExpandMasterRow(selectionArray[0], 2);
                }
                catch (ActivityLockException)
                {
                    HandleActivityLockException();
                }
            }
        }

        /// <summary>
        /// Opens the ship method picker with an empty start value rather than the cell's text.
        /// </summary>
        private void ShippingMethodIdRepositoryItemButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            switch ((string)e.Button.Tag)
            {
                case "lookup":
                    ShipMethodLookup.Open(this.HostApplication, "" , new LookupSelectHandler(shipMethodSelected));
                    break;
            }
        }

        /// <summary>
        /// Writes the chosen shipping method to the selected line and refreshes its details the
        /// same way as the ship address callback.
        /// </summary>
        private void shipMethodSelected(DexWindowField selection)
        {
            int[] selectionArray = contractLineGridView.GetSelectedRows();
            if (selectionArray == null || selectionArray.Length != 1)
                return;
            RCBContractLine line = contractLineGridView.GetRow(selectionArray[0]) as RCBContractLine;
            if (line == null)
                return;

            try
            {
                    line.ShippingMethodId = (string)selection.Value;
                    LineItemDetailChange(ShippingMethodIdGridColumn.FieldName);
                    contractLineGridView.CollapseAllDetails();
                    contractLineGridView.ExpandMasterRow(selectionArray[0], 2);   
            }
            catch (ActivityLockException)
            {
                HandleActivityLockException();
            }
        }

        /// <summary>
        /// Opens the tax schedule picker with an empty start value.
        /// </summary>
        private void TaxScheduleIdRepositoryItemButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            switch ((string)e.Button.Tag)
            {
                case "lookup":
                    TaxScheduleLookup.Open(this.HostApplication, "", new LookupSelectHandler(taxSheduleSelected));
                    break;
            }
        }

        /// <summary>
        /// Writes the chosen tax schedule to the selected line, then re-runs the detail change and
        /// reopens relation 2.
        /// </summary>
        private void taxSheduleSelected(DexWindowField selection)
        {
            int[] selectionArray = contractLineGridView.GetSelectedRows();
            if (selectionArray == null || selectionArray.Length != 1)
                return;
            RCBContractLine line = contractLineGridView.GetRow(selectionArray[0]) as RCBContractLine;
            if (line == null)
                return;

            try
            {
                line.TaxScheduleId = (string)selection.Value;
                LineItemDetailChange(TaxScheduleIdGridColumn.FieldName);
                contractLineGridView.CollapseAllDetails();
                contractLineGridView.ExpandMasterRow(selectionArray[0], 2);      
            }
            catch (ActivityLockException)
            {
                HandleActivityLockException();
            }
        }

        /// <summary>
        /// Opens the territory picker seeded with the header territory text.
        /// </summary>
        private void salesTerritoryTextBox_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            switch ((string)e.Button.Tag)
            {
                case "lookup":
                    TerritoryLookup.Open(this.HostApplication, salesTerritoryTextBox.Text, new LookupSelectHandler(salesTerritorySelected));
                    break;
            }
        }

        /// <summary>
        /// Like the salesperson callback: the line changes only when the chosen territory differs
        /// from the header's SalesTerritoryId.
        /// </summary>
        private void salesTerritorySelected(DexWindowField selection)
        {           
            if (_contract.SalesTerritoryId != (string)selection.Value)
            {
                int[] selectionArray = contractLineGridView.GetSelectedRows();
                if (selectionArray == null || selectionArray.Length != 1)
                    return;
                RCBContractLine line = contractLineGridView.GetRow(selectionArray[0]) as RCBContractLine;
                if (line == null)
                    return;

                try
                {
                    line.SalesTerritoryId = (string)selection.Value;
                    LineItemDetailChange(SalesTerritoryIdGridColumn.FieldName);
                    contractLineGridView.CollapseAllDetails();
                    contractLineGridView.ExpandMasterRow(selectionArray[0], 2);
                }
                catch (ActivityLockException)
                {
                    HandleActivityLockException();
                }
            } 
        }
        #endregion
        #endregion

        #region Utility Functions
        /// <summary>
        /// Opens the customer address window in the main product for the contract's customer; an
        /// empty customer number skips it entirely.
        /// </summary>
        private void addressIdZoom(string zoomAddressId)
        {
            if (_contract.CustomerNumber != "")
            {
                using (DexScript script = this.HostApplication.CreateScript())
                {
                    // Each field assignment is followed by running that field's own script, so the
                    // window loads the customer before an address code is set.
                    script.Append("open form RM_Customer_Address;\r\n");

                    script.Append("'Customer Number' of window RM_Customer_Address of form RM_Customer_Address = ");
                    script.AppendEscapedString(_contract.CustomerNumber);
                    script.Append(";\r\n");

                    script.Append("'Customer Name' of window RM_Customer_Address of form RM_Customer_Address = ");
                    script.AppendEscapedString(_contract.CustomerName);
                    script.Append(";\r\n");

                    script.Append("run script 'Customer Number' of window RM_Customer_Address of form RM_Customer_Address;\r\n");

                    // An empty address id only loads the customer; a non-empty one also selects
                    // that address and runs its field script.
                    if (zoomAddressId != "")
                    {
                        script.Append("'Address Code' of window RM_Customer_Address of form RM_Customer_Address = ");
                        script.AppendEscapedString(zoomAddressId);
                        script.Append(";\r\n");

                        script.Append("run script 'Address Code' of window RM_Customer_Address of form RM_Customer_Address;\r\n");
                    }
                    // Runs against MainProduct, unlike the RCB scripts elsewhere in this file,
                    // because RM_Customer_Address is addressed there.
                    script.Execute(this.HostApplication.MainProduct);
                }
            }
        }

        /// <summary>
        /// Prints the agreement for the form's _contract; the contract argument itself is not read.
        /// Validation must pass first, and a new or modified contract has to be saved before the
        /// report runs.
        /// </summary>
        private void PrintContract(RCBContract contract)
        {
            if (!Validate())
                return;

            if (this._contract != null)
            {
                if (this.IsContractModified || this._contract.IsNew)
                {
                    // OK tries to save; Cancel, a failed save or a thrown exception all end at the
                    // Cancel case, which returns without printing.
                    switch (DexMessageBox.Show(this.HostApplication, Messages.SaveChangesYesNoCancel, MessageBoxButtons.OKCancel))
                    {
                        case DialogResult.OK:
                            try
                            {
                                if (!Save())
                                {
                                    // goto case sends a failed save to the same return as the
                                    // Cancel button.
                                    goto case DialogResult.Cancel;
                                }
                                else
                                {
                                    // After a successful save the contract is reloaded by number
                                    // and rebound, so the report prints the stored data, and the
                                    // status bar shows the saved number.
                                    BindToContract(ThisApplication.RCBDataSession.Contracts.Load(_contract.ContractNumber));
                                    ActivityStatusBarEditItem.EditValue = string.Format(Messages.ActivityStatusSaved, _contract.ContractNumber);
                                }
                            }
                            catch (Exception ex)
                            {
                                DexMessageBox.Show(this.HostApplication,
                                    ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                goto case DialogResult.Cancel;
                            }
                            break;

                        case DialogResult.Cancel:
                            return;
                    }
                }
            }

            if (this._contract != null)
            {
                // Report filter on the batch invoice header table; the contract number is escaped
                // before it is put into the Dex expression.
                String filter = "ME_Contract_Number of table ME_Batch_Invoice_MSTR_HDR = " +
                                    DexApplication.EscapeString(_contract.ContractNumber);

                // Sent to the screen; the PDF export type is passed along with that destination.
                this.HostApplication.Products[RCBConstants.DexRCBProductId].Reports["Subscription Billing Contract Agreement"]
                    .Run(filter, null, null, null, DexReportDestinations.ToScreen, DexReportExportType.PDF, null, null);
            }
        }

        #endregion

        #region ToolStrip Button Click Events

        /// <summary>
        /// The toolbar print button and the contract report item share PrintContract, so both save
        /// first and print the same report.
        /// </summary>
        private void printButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            PrintContract(this._contract);
        }

        private void contractReportBarItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            PrintContract(this._contract);
        }

        /// <summary>
        /// Opens the RCB maintenance reports form with no contract context.
        /// </summary>
        private void otherReportBarItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.HostApplication.Products[RCBConstants.DexRCBProductId].Forms["ME_Batch_Invoice_Maintenance_Reports"].Open();
        }

        /// <summary>
        /// Shows invoice history only for a contract that has a number and is not new; otherwise
        /// the click does nothing.
        /// </summary>
        private void invoiceHistoryButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            if ((this._contract != null) && (this._contract.ContractNumber != ""))
            {
                if (this._contract.IsNew == false ) 
                {
                    using (DexScript script = this.HostApplication.CreateScript())
                    {
                        // Sets the contract number on the invoices window and runs that field's
                        // script so the window loads the contract's invoices.
                        script.Append("open form ME_Contract_Invoices;\r\n");

                        script.Append("ME_Contract_Number of window ME_Contract_Invoices of form ME_Contract_Invoices = ");
                        script.AppendEscapedString(_contract.ContractNumber);
                        script.Append("; \r\n");

                        script.Append("run script ME_Contract_Number of window ME_Contract_Invoices of form ME_Contract_Invoices;\r\n");

                        script.Execute(this.HostApplication.Products[RCBConstants.DexRCBProductId]);
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// Keeps the first band tracking the tab control's width. Example: a width of 1003 gives
        /// 174 + 1003 - 803 = 374; a width of 803 gives back 174.
        /// </summary>
        private void contractTabControl_Resize(object sender, EventArgs e)
        {
            gridBand1.Width = 174 + contractTabControl.Size.Width - 803 ; 
        }

        /// <summary>
        /// Only the button tagged "expansion" on a ButtonEdit opens the markdown window; other tags
        /// are ignored.
        /// </summary>
        private void markdownAmountRepositoryButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (sender is DevExpress.XtraEditors.ButtonEdit)
            {
                switch ((string)e.Button.Tag)
                {
                    case "expansion":
                        //Ensure the row being selected is the current row for the header source
                        this.Validate();
                        openDexMarkdownExpansion();
                        break;
                }
            }
        } 

        /// <summary>
        /// Opens the markdown window for the selected line. It does nothing when the contract has
        /// no number, the selection is not exactly one RCBContractLine, or the line has no item
        /// number.
        /// </summary>
        private void openDexMarkdownExpansion()
        {
            if (_contract.ContractNumber == "")
                return;

            int[] selectionArray = contractLineGridView.GetSelectedRows();
            if (selectionArray == null || selectionArray.Length != 1)
                return;
            RCBContractLine line = contractLineGridView.GetRow(selectionArray[0]) as RCBContractLine;
            if (line == null)
                return;
            if (line.ItemNumber == "")
                return;

            DexWindow window = HostApplication.Products[RCBConstants.DexRCBProductId].Forms["ME_Markdown_Amount"].Windows["ME_Markdown_Amount"];

            // The form stays disabled while the markdown window is open; it is re-enabled here
            // only if opening fails, otherwise presumably by LineItemDetailWindow_Closed.
            this.Enabled = false;
            try
            {
                window.Open();


                using (DexScript script = HostApplication.CreateScript())
                {

                    // The OPEN procedure takes positional arguments: amounts and dates, quantity,
                    // three precision values, markdown type, item number and description,
                    // originating values, currency id and the non-inventory flag. Reordering these
                    // appends breaks the call.
                    script.Append("call OPEN of form ME_Markdown_Amount,\r\n");
                    script.Append(line.MarkdownAmount);
                    script.Append(",\r\n");
                    script.Append(line.MarkdownPercent);
                    script.Append(",\r\n");
                    script.Append(line.MarkdownDate);
                    script.Append(",\r\n");
                    script.Append(line.UnitCost);
                    script.Append(",\r\n");
                    script.Append(line.UnitPrice);
                    script.Append(",\r\n");
                    script.Append(line.ExtendedPrice);
                    script.Append(",\r\n");
                    script.Append(line.ItemQuantity);
                    script.Append(",\r\n");
                    script.Append(line.ItemCurrencyPrecision + 1);// decimals in DEX are zero-based while .net is relative 1-base
                    script.Append(",\r\n");
                    script.Append(line.ItemCurrencyPrecision + 1);// decimals in DEX are zero-based while .net is relative 1-base
                    script.Append(",\r\n");
                    script.Append(line.ItemCurrencyPrecision + 1);// decimals in DEX are zero-based while .net is relative 1-base
                    script.Append(",\r\n");
                    // Reads MarkdownType.Value, so the line must already have a markdown type set,
                    // or this throws and the catch re-enables the form.
                    script.Append(line.MarkdownType.Value);
                    script.Append(",\r\n");
                    script.AppendEscapedString(line.ItemNumber);
                    script.Append(",\r\n");
                    script.AppendEscapedString(line.ItemDescription);
                    script.Append(",\r\n");
                    script.Append(line.OriginatingUnitCost);
                    script.Append(",\r\n");
                    script.Append(line.OriginatingUnitPrice);
                    script.Append(",\r\n");
                    script.Append(line.OriginatingMarkdownAmount);
                    script.Append(",\r\n");
                    script.Append(line.OriginatingExtendedPrice);
                    script.Append(",\r\n");
                    script.AppendEscapedString(line.CurrencyId);
                    script.Append(",\r\n");
                    script.Append(line.ItemIsNonInventory);
                    script.Append(";\r\n");

                    script.Execute(HostApplication.Products[RCBConstants.DexRCBProductId]);
                }
                // Handlers are attached only after the script has run, so the OK button handler is
                // in place before the user can press it.
                window.Fields["OK Button"].ValueChanging += new CancelEventHandler(MarkdownExpansionClosing_ValueChanged);
                window.Closed += LineItemDetailWindow_Closed;
                window.Fields["Markdown Amount"].Focus();
            }
            catch
            {
                // Any failure while opening re-enables the form and unmaps this form's events from
                // the window; the exception itself is swallowed.
                this.Enabled = true;
                window.UnMapEvents(this);
            }
            Refresh();
        }

         /// <summary>
         /// Runs when the markdown window's OK button value is about to change. Values are copied
         /// to the selected line only for the field named "OK Button"; the change is never
         /// cancelled.
         /// </summary>
         private void MarkdownExpansionClosing_ValueChanged(object sender, CancelEventArgs e)
        {
            if (sender is DexWindowField) 
            {
                DexWindowField field = sender as DexWindowField;
                int[] selectionArray = contractLineGridView.GetSelectedRows();
                if (selectionArray == null || selectionArray.Length != 1)
                    return;
                RCBContractLine line = contractLineGridView.GetRow(selectionArray[0]) as RCBContractLine;
                if (line == null)
                    return;

                try
                {
                    if (field.Name == "OK Button")
                    {
                        DexWindow dexMarkdownAmount = field.Window as DexWindow;                        
                        // In percentage mode, the percent and the "(L)" computed amounts are
                        // copied; otherwise the percent is forced to 0 and the entered amounts are
                        // used. Type and end date are copied in both cases.
                        if ((MarkdownType)(short)dexMarkdownAmount.Fields["Markdown Type"].Value == MarkdownType.Percentage)
                        {                            
                            // These casts unbox, so they throw InvalidCastException unless the
                            // window values are boxed as exactly short, decimal and DateTime. Only
                            // ActivityLockException is caught.
                            line.MarkdownPercent = (short)dexMarkdownAmount.Fields["Markdown Percent"].Value;
                            line.OriginatingMarkdownAmount = (decimal)dexMarkdownAmount.Fields["(L) Originating Markdown"].Value;
                            line.MarkdownAmount = (decimal)dexMarkdownAmount.Fields["(L) Markdown"].Value;
                        }
                        else
                        {
                            line.MarkdownPercent = 0;
                            line.OriginatingMarkdownAmount = (decimal)dexMarkdownAmount.Fields["Originating Markdown Amount"].Value;
                            line.MarkdownAmount = (decimal)dexMarkdownAmount.Fields["Markdown Amount"].Value;
                        }
                        line.MarkdownType = (MarkdownType)(short)dexMarkdownAmount.Fields["Markdown Type"].Value;
                        line.MarkdownDate = (DateTime)dexMarkdownAmount.Fields["Markdown End Date"].Value;                        
                        contractLineGridView.RefreshRow(selectionArray[0]);
                        }
                    }
                    catch (ActivityLockException)
                    {
                        HandleActivityLockException();
                    }
            }
        }

        #region grid custom drawn events
         /// <summary>
         /// Colours unit price cells: rows flagged isContractPriceGridColumn keep the custom-draw
         /// colour, while other rows are painted with the form's background colour.
         /// </summary>
         private void mainContractLineGridView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            // contract line, not detail grid rows
            DataRow row = contractLineGridView.GetDataRow(e.RowHandle);
            if (row != null)
            {
                if (e.Column == unitPriceGridColumn)
                {
                    // Unboxes the column as bool, so a DBNull or non-bool value in that data
                    // column throws.
                    if ((bool)row["isContractPriceGridColumn"])
                    {
                        e.Appearance.Options.UseBackColor = false;// let custom draw color use the cell
                    }
                    else
                    {
                        e.Appearance.BackColor = this.BackColor;
                    }
                }
            }
        }
        #endregion

        #region Right click menu 
        /// <summary>
        /// Stores where the mouse was last pressed on the line grid in _lineGridLastCursorPosition.
        /// </summary>
        private void contractLineGridView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            _lineGridLastCursorPosition = e.Location;
        }

        /// <summary>
        /// Replaces the grid's built-in menu with a one-item menu that toggles the find panel; its
        /// image comes from the entry form's resources.
        /// </summary>
        private void contractLineGridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            try
            {
                System.ComponentModel.ComponentResourceManager resource = new System.ComponentModel.ComponentResourceManager(typeof(RCBContractEntryForm));

                // Clearing e.Menu stops the grid's own popup, so only the strip built below
                // appears.
                e.Menu = null;

                ContextMenuStrip menu = new ContextMenuStrip();

                if (contractLineGridView.IsFindPanelVisible)
                    menu.Items.Add("Hide Find Panel", ((System.Drawing.Image)(resource.GetObject("Lookup.png"))), new EventHandler(contractLineGridView_HideFind));
                else
                    menu.Items.Add("Show Find Panel", ((System.Drawing.Image)(resource.GetObject("Lookup.png"))), new EventHandler(contractLineGridView_ShowFind));

                // The new strip is also set as the grid control's ContextMenuStrip before it is
                // shown at the event point.
                contractLineGridView.GridControl.ContextMenuStrip = menu;
                menu.Show(e.Point);
            }
            catch (Exception)
            {
                //ignore
            }
        }

        void contractLineGridView_ShowFind(object sender, EventArgs e)
        {
            contractLineGridView.ShowFindPanel();
        }

        void contractLineGridView_HideFind(object sender, EventArgs e)
        {
            contractLineGridView.HideFindPanel();
        }

        /// <summary>
        /// Every master row reports four detail relations; the callbacks above reopen relation
        /// index 2 of them.
        /// </summary>
        private void contractLineGridView_MasterRowGetRelationCount(object sender, MasterRowGetRelationCountEventArgs e)
        {
            e.RelationCount = 4;
        }
        #endregion
    }
}
