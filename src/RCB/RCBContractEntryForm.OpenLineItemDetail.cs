/*
 * Opens the line item detail window for the one contract line selected in the grid and fills it
 * from that line and its contract. It first returns silently unless exactly one row is selected
 * and the contract and line carry a contract number, customer number, item number and site. It
 * then hooks the window's closing fields and Closed event, opens the window and disables this
 * form. Field values are copied straight from the RCBContractLine, and two Dexterity scripts built
 * as text set the billing day drop-down and fetch display formats and GL account names. Stored
 * account indexes are written last and their change scripts are run before both windows refresh.
 */
using System;
using Jalvanix.DexToNET;
using RCB.DataAccess;

namespace RCB
{
    public partial class RCBContractEntryForm : RCBBaseForm
    {
        private void openDexLineItemDetail()
        {
            // Selected rows come back as grid row handles, which GetRow turns into the bound data
            // object below.
            int[] rows = contractLineGridView.GetSelectedRows();

            if (rows == null) return;
            // Zero or several selected rows end the method with nothing opened; for example, two
            // selected rows give a Length of 2 and it returns here.
            if (rows.Length != 1) return;

            // A direct cast, so a row object of any other type throws InvalidCastException rather
            // than returning null.
            RCB.DataAccess.RCBContractLine dataSourceItem = (RCB.DataAccess.RCBContractLine)contractLineGridView.GetRow(rows[0]);
            if (dataSourceItem == null) return;
            // These checks compare against the empty string only; a null value does not equal ""
            // and passes through.
            if (_contract.ContractNumber == "") return;
            if (_contract.CustomerNumber == "") return;
            if (dataSourceItem.ItemNumber == "") return;
            if (dataSourceItem.SiteId == "") return;

            DexWindow overlay = LineItemDetailWindow;
            // Both closing fields share one handler, and the handlers are attached before Open and
            // before any field is filled.
            overlay.Fields["(L) DeleteLineFromRCE"].ValueChanged += new EventHandler(LineItemDetailClosing_ValueChanged);
            overlay.Fields["(L) SaveToRCE"].ValueChanged += new EventHandler(LineItemDetailClosing_ValueChanged);
            overlay.Closed += new EventHandler(LineItemDetailWindow_Closed);

            overlay.Open();
            // Nothing in this method sets Enabled back to true, so the form stays disabled until
            // other code does so.
            this.Enabled = false;
            ContainerWindow.Activated += new EventHandler(ContainerWindow_ActivatedWhileLIDOpen);

            // populate the fields
            overlay.Fields["ME_Contract_Number"].Value = _contract.ContractNumber;
            overlay.Fields["Customer Number"].Value = _contract.CustomerNumber;
            overlay.Fields["Currency ID"].Value = _contract.CurrencyId;
            overlay.Fields["Line Item Sequence"].Value = dataSourceItem.LineSequence;
            overlay.Fields["Item Number"].Value = dataSourceItem.ItemNumber;
            // The non-inventory flag is always set; its change script runs only when it is true.
            overlay.Fields["ME_Non_Inventory_Item"].Value = dataSourceItem.ItemIsNonInventory;
            if (dataSourceItem.ItemIsNonInventory)
            {
                overlay.Fields["ME_Non_Inventory_Item"].OnChange();
            }
            overlay.Fields["Item Description"].Value = dataSourceItem.ItemDescription;
            overlay.Fields["Location Code"].Value = dataSourceItem.SiteId;
            overlay.Fields["U Of M"].Value = dataSourceItem.UnitOfMeasureId;
            // Both fields start from the stored quantity, so when the window opens the old and
            // current quantity are equal.
            overlay.Fields["(L) OldQuantity"].Value = dataSourceItem.ItemQuantity;
            overlay.Fields["QTY"].Value = dataSourceItem.ItemQuantity;
            overlay.Fields["Unit Price"].Value = dataSourceItem.UnitPrice;
            overlay.Fields["PriceLevel"].Value = dataSourceItem.PriceLevelId;
            overlay.Fields["Salesperson ID"].Value = dataSourceItem.SalespersonId;
            overlay.Fields["Sales Territory"].Value = dataSourceItem.SalesTerritoryId;
            overlay.Fields["RCB_CommentLineFlag"].Value = dataSourceItem.CommentLineFlag;
            overlay.Fields["Comment ID"].Value = dataSourceItem.CommentId;
            overlay.Fields["Unit Cost"].Value = dataSourceItem.UnitCost;
            overlay.Fields["Markdown Amount"].Value = dataSourceItem.MarkdownAmount;
            overlay.Fields["Markdown Percent"].Value = dataSourceItem.MarkdownPercent;
            overlay.Fields["Markdown Type"].Value = dataSourceItem.MarkdownType.Value;
            overlay.Fields["Extended Price"].Value = dataSourceItem.ExtendedPrice;
            overlay.Fields["ME_Override_for_Contracted_Price"].Value = dataSourceItem.IsContractPrice;
            overlay.Fields["ME_Line_Item_Status"].Value = dataSourceItem.LineItemBillingStatus.Value;
            overlay.Fields["ME_Billing_Frequency"].Value = dataSourceItem.LineBillingFrequency.Value;
            overlay.Fields["Shipping Method"].Value = dataSourceItem.ShippingMethodId;
            overlay.Fields["Tax Schedule ID"].Value = dataSourceItem.TaxScheduleId;
            overlay.Fields["Primary Shipto Address Code"].Value = dataSourceItem.ShipAddressCode;
            overlay.Fields["CB_ItemClass_GroupParent"].Value = dataSourceItem.ItemClassGroup;
            overlay.Fields["Item Class Code"].Value = dataSourceItem.ItemClassCode;
            // The lock state of the item class group, class code and its lookup button follows
            // whether column 1 of the detail grid allows editing, so all three are always locked
            // or unlocked together.
            if (contractLineItemDetailGridView.Columns[1].OptionsColumn.AllowEdit)
            {
                overlay.Fields["CB_ItemClass_GroupParent"].Locked = false;
                overlay.Fields["Item Class Code"].Locked = false;
                overlay.Fields["Lookup Button 8"].Locked = false;
            }
            else
            {
                overlay.Fields["CB_ItemClass_GroupParent"].Locked = true;
                overlay.Fields["Item Class Code"].Locked = true;
                overlay.Fields["Lookup Button 8"].Locked = true;
            }
            overlay.Fields["Originating Unit Cost"].Value = dataSourceItem.OriginatingUnitCost;
            overlay.Fields["Originating Unit Price"].Value = dataSourceItem.OriginatingUnitPrice;

            #region Billing Day
            // The three Append calls join into one set statement; with a BillingDay of 15 the text
            // reads set '(L) Billing Day DDL' of window ME_Line_Item_Detail of form
            // ME_Recurring_Contract_Entry_DotNet_LineItem to BillingDayToDDL(15);
            using (var script = HostApplication.CreateScript())
            {
                script.Append("set '(L) Billing Day DDL' of window ME_Line_Item_Detail");
                script.Append(" of form ME_Recurring_Contract_Entry_DotNet_LineItem ");
                script.Append("to BillingDayToDDL(" + dataSourceItem.BillingDay.Value + ")" + ";\r\n");
                // This script runs against the product looked up by RCBConstants.DexRCBProductId,
                // while the account script below runs against ThisApplication.RCBDictionary.
                script.Execute(HostApplication.Products[RCBConstants.DexRCBProductId]);
            }
            // The numeric Billing Day field is written after its drop-down has been set from the
            // same value.
            overlay.Fields["Billing Day"].Value = dataSourceItem.BillingDay.Value;
            #endregion

            overlay.Fields["ME_User_Defined_Days"].Value = dataSourceItem.UserDefinedFrequencyDays;
            overlay.Fields["ME_Continuous_Billing"].Value = dataSourceItem.ContinuousBilling;
            overlay.Fields["ME_Number_of_Payments"].Value = dataSourceItem.NumberOfPayments;
            overlay.Fields["ME_Number_Times_Billed"].Value = dataSourceItem.NumberOfTimesBilled;
            RCBFormUtils.SetDexDateField(overlay.Fields["ME_Billing_Start_Date"], dataSourceItem.BillingStartDate);
            RCBFormUtils.SetDexDateField(overlay.Fields["ME_Billing_End_Date"], dataSourceItem.BillingEndDate);
            RCBFormUtils.SetDexDateField(overlay.Fields["ME_Last_Billed_Date"], dataSourceItem.LastBilledDate);
            RCBFormUtils.SetDexDateField(overlay.Fields["ME_Next_Billed_Date"], dataSourceItem.NextBilledDate);
            RCBFormUtils.SetDexDateField(overlay.Fields["Markdown End Date"], dataSourceItem.MarkdownDate);

            #region Get_Line_Accounts call
            // Get the GP line item accounts and name for display purposes.
            using (var script = HostApplication.CreateScript())
            {
                // The four input locals are declared with their Dexterity types here and given
                // values inside the script text below.
                script.Locals.Add("iCustomerNumber", DexPrimitiveDataType.CharArray);
                script.Locals.Add("iLocationCode", DexPrimitiveDataType.CharArray);
                script.Locals.Add("iItemNumber", DexPrimitiveDataType.CharArray);
                script.Locals.Add("iNonInventory", DexPrimitiveDataType.Boolean);
                script.Append("local 'Account Index' l_INV, l_COGS, l_MARK, l_SALES, l_RETURNS, l_SERVICE, l_INUSE, l_DAMAGE;\r\n");
                // Each text value goes through EscapeString so it lands in the script as a literal
                // and not as raw script text.
                script.Append("iCustomerNumber = " + DexApplication.EscapeString(_contract.CustomerNumber) + ";\r\n");
                script.Append("iLocationCode = " + DexApplication.EscapeString(dataSourceItem.SiteId)+ ";\r\n");
                script.Append("iItemNumber = " + DexApplication.EscapeString(dataSourceItem.ItemNumber) + ";\r\n");
                // The boolean is written into the script as 1 or 0.
                script.Append("iNonInventory = " + (dataSourceItem.ItemIsNonInventory ? "1" : "0") + ";\r\n");

                // Both setup tables are read by their first record, and the customer, location and
                // item records by key, so all five table buffers are filled for the account call
                // below.
                script.Append("get first table SOP_SETP;\r\n");
                script.Append("get first table IV_SETP;\r\n");
                script.Append("'Customer Number' of table RM_Customer_MSTR = iCustomerNumber;\r\n");
                script.Append("get table RM_Customer_MSTR;\r\n");
                script.Append("'Location Code' of table IV_Location_SETP = iLocationCode;\r\n");
                script.Append("get table IV_Location_SETP;\r\n");
                script.Append("'Item Number' of table IV_Item_MSTR = iItemNumber;\r\n");
                script.Append("get table IV_Item_MSTR;\r\n");
                // Only the item read's result is checked; the currency and quantity display
                // formats are set only when the item record was found.
                script.Append("if err() = OKAY then\r\n");

                // Get the currency formatting precedence to display quantity and amounts
                script.Append("'(L) Currency format' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem = 'Decimal Places Currency' of table IV_Item_MSTR;\r\n");
                script.Append("'(L) QTY format' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem = 'Decimal Places QTYS' of table IV_Item_MSTR;\r\n");
                script.Append("end if;\r\n");
                // The window note setup is called whether or not the item was found.
                script.Append("call SetupWindowNote of form ME_Recurring_Contract_Entry_DotNet_LineItem;\r\n");

                // The call's argument order decides which local receives which account, so l_SALES
                // comes before l_MARK and l_INUSE before l_SERVICE here, unlike the order of the
                // local declaration.
                script.Append("call SOP_Get_Line_Accounts, 0, iNonInventory, 0, l_INV, l_COGS, l_SALES, l_MARK, l_RETURNS, l_INUSE, l_SERVICE, l_DAMAGE, table SOP_SETP, table RM_Customer_MSTR, table IV_Item_MSTR, table IV_Location_SETP, table IV_SETP;\r\n");

                // Only the sales, markdown and cost indexes are looked up for display; when a
                // lookup fails its two display fields are left holding whatever they had before.
                script.Append("'Account Index' of table GL_Account_MSTR = l_SALES;\r\n");
                script.Append("get table GL_Account_MSTR;\r\n");
                script.Append("if err() = OKAY then\r\n");
                script.Append("'(L) Display Sales Account' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem = 'Account Number' of table GL_Account_MSTR;\r\n");
                script.Append("'(L) Display Sales Desc' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem = 'Account Description' of table GL_Account_MSTR;\r\n");
                script.Append("end if;\r\n");

                script.Append("'Account Index' of table GL_Account_MSTR = l_MARK;\r\n");
                script.Append("get table GL_Account_MSTR;\r\n");
                script.Append("if err() = OKAY then\r\n");
                script.Append("'(L) Display Markdown Account' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem = 'Account Number' of table GL_Account_MSTR;\r\n");
                script.Append("'(L) Display Markdown Desc' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem = 'Account Description' of table GL_Account_MSTR;\r\n");
                script.Append("end if;\r\n");

                script.Append("'Account Index' of table GL_Account_MSTR = l_COGS;\r\n");
                script.Append("get table GL_Account_MSTR;\r\n");
                script.Append("if err() = OKAY then\r\n");
                script.Append("'(L) Display Cost Account' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem = 'Account Number' of table GL_Account_MSTR;\r\n");
                script.Append("'(L) Display Cost Desc' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem = 'Account Description' of table GL_Account_MSTR;\r\n");
                script.Append("end if;\r\n");
                script.Append("hide '(L) Comment Edited' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem;\r\n");
                // Both the sales, markdown and cost lookups and the hiding of the comment-edited
                // marker happen in this single execution.
                script.Execute(ThisApplication.RCBDictionary);
            }
            #endregion

            // The line's own saved account indexes are written after the script, and as with the
            // non-inventory flag each field's change script is run explicitly after its value is
            // set.
            overlay.Fields["Sales Index"].Value = dataSourceItem.SalesAccountIndex;
            overlay.Fields["Sales Index"].OnChange();
            overlay.Fields["Markdown Index"].Value = dataSourceItem.MarkdownAccountIndex;
            overlay.Fields["Markdown Index"].OnChange();
            overlay.Fields["Cost Of Sales Index"].Value = dataSourceItem.CostOfSalesAccountIndex;
            overlay.Fields["Cost Of Sales Index"].OnChange();
            overlay.Fields["RM AR Account Index"].Value = dataSourceItem.AccountsReceivableAccountIndex;
            overlay.Fields["RM AR Account Index"].OnChange();
            // These change scripts run only after every field above has its value.
            overlay.Fields["ME_Override_for_Contracted_Price"].OnChange();
            overlay.Fields["ME_Billing_Frequency"].OnChange();

            // The comment-edited change script runs after the script above hid that field.
            overlay.Fields["(L) Check for Note Present"].OnChange();
            overlay.Fields["(L) Comment Edited"].OnChange();

            // Both this form and the detail window are redrawn once all values and scripts are
            // done.
            this.Refresh();
            overlay.Refresh();
        }
    }
}
