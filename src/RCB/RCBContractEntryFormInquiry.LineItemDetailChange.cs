/*
 * Moves one selected contract line between the line grid and a host line-item detail window. Both
 * methods first check that exactly one grid row is selected and that the contract, customer, item
 * and site are filled. They then open the detail form and copy the contract header and the line's
 * values into the window's fields by name. LineItemDetailChange runs a script that fills the item
 * formats and default account displays, fires change scripts (among them the one for the field
 * named by its argument) and copies the window's values back onto the line. DefaultLineItems
 * instead applies the contract's ship-to defaults and copies deferred revenue values from the row
 * before the last. Each ends by refreshing the selected grid row.
 */
namespace RCB
{
	using System;
	using System.Windows.Forms;
    using DevExpress.XtraGrid.Views.BandedGrid;
    using Jalvanix.DexToNET;
    using DevExpress.XtraEditors;
	using RCB.DataAccess;
	
	public partial class RCBContractEntryFormInquiry : RCBBaseForm
	{
        /// <summary>
        /// The window acts as the calculator: the line is written in, the window's change scripts
        /// recompute, and the line is then overwritten from the window. field names the line
        /// property that changed; besides the change scripts run for every call, only that field's
        /// own change script is fired, and a value matching no case fires none.
        /// </summary>
        private void LineItemDetailChange(string field)
        {
            // GetSelectedRows returns row handles; with no row or several rows selected the method
            // returns at once, so a multi-row selection never edits any line.
            int[] r = contractLineGridView.GetSelectedRows();
            if (r == null || r.Length != 1)
            {
                return;
            }
            // The row's bound object is cast to a contract line; a null row gives null and is
            // caught below, while an object of another type makes this cast throw.
            RCBContractLine line = (RCBContractLine)contractLineGridView.GetRow(r[0]);
            if (line == null)
            {
                return;
            }
            // Each of these guards returns without a message; the customer number, site and item
            // number are also the lookup keys in the script further down.
            if (_contract.ContractNumber == "")
            {
                return;
            }
            if (_contract.CustomerNumber == "")
            {
                return;
            }
            if (line.ItemNumber == "")
            {
                return;
            }
            if (line.SiteId == "")
            {
                return;
            }
            // The form is opened before LineItemDetailWindow is read and its fields are written.
            base.HostApplication.Products[RCBConstants.DexRCBProductId].Forms["ME_Recurring_Contract_Entry_DotNet_LineItem"].Open();
            DexWindow lineItemDetailWindow = LineItemDetailWindow;
            // Fields are addressed by their names in the host window, so a misspelled name only
            // shows up at run time.
            lineItemDetailWindow.Fields["ME_Contract_Number"].Value = _contract.ContractNumber;
            lineItemDetailWindow.Fields["Customer Number"].Value = _contract.CustomerNumber;
            lineItemDetailWindow.Fields["Currency ID"].Value = _contract.CurrencyId;
            lineItemDetailWindow.Fields["Line Item Sequence"].Value = line.LineSequence;
            lineItemDetailWindow.Fields["Item Number"].Value = line.ItemNumber;
            // The non-inventory flag is set, and its change script run when true, before the
            // other item fields, so the window handles a non-inventory item before price and
            // quantity are written. A false value is written too, so no earlier line's flag stays.
            lineItemDetailWindow.Fields["ME_Non_Inventory_Item"].Value = line.ItemIsNonInventory;
            if (line.ItemIsNonInventory)
            {
                lineItemDetailWindow.Fields["ME_Non_Inventory_Item"].OnChange();
            }
            lineItemDetailWindow.Fields["Item Description"].Value = line.ItemDescription;
            lineItemDetailWindow.Fields["Location Code"].Value = line.SiteId;
            lineItemDetailWindow.Fields["U Of M"].Value = line.UnitOfMeasureId;
            // The quantity goes into both the old-quantity and the quantity field, so the two
            // start out equal.
            lineItemDetailWindow.Fields["(L) OldQuantity"].Value = line.ItemQuantity;
            lineItemDetailWindow.Fields["QTY"].Value = line.ItemQuantity;
            lineItemDetailWindow.Fields["Unit Price"].Value = line.UnitPrice;
            lineItemDetailWindow.Fields["PriceLevel"].Value = line.PriceLevelId;
            lineItemDetailWindow.Fields["Salesperson ID"].Value = line.SalespersonId;
            lineItemDetailWindow.Fields["Sales Territory"].Value = line.SalesTerritoryId;
            lineItemDetailWindow.Fields["RCB_CommentLineFlag"].Value = line.CommentLineFlag;
            lineItemDetailWindow.Fields["Comment ID"].Value = line.CommentId;
            lineItemDetailWindow.Fields["Unit Cost"].Value = line.UnitCost;
            lineItemDetailWindow.Fields["Markdown Amount"].Value = line.MarkdownAmount;
            lineItemDetailWindow.Fields["Markdown Percent"].Value = line.MarkdownPercent;
            // Markdown type, status, frequency and billing day are passed as their Value, and
            // further down they are read back as short and converted again.
            lineItemDetailWindow.Fields["Markdown Type"].Value = line.MarkdownType.Value;
            lineItemDetailWindow.Fields["Extended Price"].Value = line.ExtendedPrice;
            lineItemDetailWindow.Fields["ME_Override_for_Contracted_Price"].Value = line.IsContractPrice;
            lineItemDetailWindow.Fields["ME_Line_Item_Status"].Value = line.LineItemBillingStatus.Value;
            lineItemDetailWindow.Fields["ME_Billing_Frequency"].Value = line.LineBillingFrequency.Value;
            lineItemDetailWindow.Fields["Primary Shipto Address Code"].Value = line.ShipAddressCode;
            lineItemDetailWindow.Fields["Shipping Method"].Value = line.ShippingMethodId;
            lineItemDetailWindow.Fields["Tax Schedule ID"].Value = line.TaxScheduleId;
            lineItemDetailWindow.Fields["Originating Unit Cost"].Value = line.OriginatingUnitCost;
            lineItemDetailWindow.Fields["Originating Unit Price"].Value = line.OriginatingUnitPrice;
            lineItemDetailWindow.Fields["Billing Day"].Value = line.BillingDay.Value;
            lineItemDetailWindow.Fields["ME_User_Defined_Days"].Value = line.UserDefinedFrequencyDays;
            lineItemDetailWindow.Fields["ME_Continuous_Billing"].Value = line.ContinuousBilling;
            lineItemDetailWindow.Fields["ME_Number_of_Payments"].Value = line.NumberOfPayments;
            lineItemDetailWindow.Fields["ME_Number_Times_Billed"].Value = line.NumberOfTimesBilled;
            RCBFormUtils.SetDexDateField(lineItemDetailWindow.Fields["ME_Billing_Start_Date"], line.BillingStartDate);
            RCBFormUtils.SetDexDateField(lineItemDetailWindow.Fields["ME_Billing_End_Date"], line.BillingEndDate);
            RCBFormUtils.SetDexDateField(lineItemDetailWindow.Fields["ME_Last_Billed_Date"], line.LastBilledDate);
            RCBFormUtils.SetDexDateField(lineItemDetailWindow.Fields["ME_Next_Billed_Date"], line.NextBilledDate);
            RCBFormUtils.SetDexDateField(lineItemDetailWindow.Fields["Markdown End Date"], line.MarkdownDate);
            // The script object is disposed when the using block ends, after Execute has run.
            using (DexScript sqlScript = base.HostApplication.CreateScript())
            {
                // The four locals are declared on the script object and assigned inside the script
                // text, so their values travel as literals: strings pass through
                // DexApplication.EscapeString, and the non-inventory flag becomes 1 or 0.
                sqlScript.Locals.Add("iCustomerNumber", DexPrimitiveDataType.String);
                sqlScript.Locals.Add("iLocationCode", DexPrimitiveDataType.String);
                sqlScript.Locals.Add("iItemNumber", DexPrimitiveDataType.String);
                sqlScript.Locals.Add("iNonInventory", DexPrimitiveDataType.Bool);
                // The script loads the first sales and inventory setup records, then the customer,
                // location and item by key. When the item is found it copies the item's currency
                // and quantity decimal places to the window's format fields. It calls
                // SetupWindowNote and SOP_Get_Line_Accounts to get default account indexes. For
                // each of the sales, markdown and cost accounts it finds, it shows the account
                // number and description; a failed lookup leaves that display as it was. Last, it
                // hides the comment-edited field.
                sqlScript.Append("local 'Account Index' l_INV, l_COGS, l_MARK, l_SALES, l_RETURNS, l_SERVICE, l_INUSE, l_DAMAGE;\r\n" + "iCustomerNumber = " + DexApplication.EscapeString(_contract.CustomerNumber) + ";\r\n" + "iLocationCode = " + DexApplication.EscapeString(line.SiteId) + ";\r\n" + "iItemNumber = " + DexApplication.EscapeString(line.ItemNumber) + ";\r\n" + "iNonInventory = " + (line.ItemIsNonInventory ? "1" : "0") + ";\r\n" + "get first table SOP_SETP;\r\n" + "get first table IV_SETP;\r\n" + "'Customer Number' of table RM_Customer_MSTR = iCustomerNumber;\r\n" + "get table RM_Customer_MSTR;\r\n" + "'Location Code' of table IV_Location_SETP = iLocationCode;\r\n" + "get table IV_Location_SETP;\r\n" + "'Item Number' of table IV_Item_MSTR = iItemNumber;\r\n" + "get table IV_Item_MSTR;\r\n" + "if err() = OKAY then\r\n" + "'(L) Currency format' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem = 'Decimal Places Currency' of table IV_Item_MSTR;\r\n" + "'(L) QTY format' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem = 'Decimal Places QTYS' of table IV_Item_MSTR;\r\n" + "end if;\r\n" + "call SetupWindowNote of form ME_Recurring_Contract_Entry_DotNet_LineItem;\r\n" + "call SOP_Get_Line_Accounts, 0, iNonInventory, 0, l_INV, l_COGS, l_SALES, l_MARK, l_RETURNS, l_INUSE, l_SERVICE, l_DAMAGE, table SOP_SETP, table RM_Customer_MSTR, table IV_Item_MSTR, table IV_Location_SETP, table IV_SETP;\r\n" + "'Account Index' of table GL_Account_MSTR = l_SALES;\r\n" + "get table GL_Account_MSTR;\r\n" + "if err() = OKAY then\r\n" + "'(L) Display Sales Account' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem = 'Account Number' of table GL_Account_MSTR;\r\n" + "'(L) Display Sales Desc' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem = 'Account Description' of table GL_Account_MSTR;\r\n" + "end if;\r\n" + "'Account Index' of table GL_Account_MSTR = l_MARK;\r\n" + "get table GL_Account_MSTR;\r\n" + "if err() = OKAY then\r\n" + "'(L) Display Markdown Account' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem = 'Account Number' of table GL_Account_MSTR;\r\n" + "'(L) Display Markdown Desc' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem = 'Account Description' of table GL_Account_MSTR;\r\n" + "end if;\r\n" + "'Account Index' of table GL_Account_MSTR = l_COGS;\r\n" + "get table GL_Account_MSTR;\r\n" + "if err() = OKAY then\r\n" + "'(L) Display Cost Account' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem = 'Account Number' of table GL_Account_MSTR;\r\n" + "'(L) Display Cost Desc' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem = 'Account Description' of table GL_Account_MSTR;\r\n" + "end if;\r\n" + "hide '(L) Comment Edited' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem;\r\n");
                // The script runs before any account index field below is written.
                sqlScript.Execute(ThisApplication.RCBDictionary);
            }
            // The line's own account indexes are written after the script has shown the default
            // accounts, and each OnChange runs that field's change script with the line's value.
            lineItemDetailWindow.Fields["Sales Index"].Value = line.SalesAccountIndex;
            lineItemDetailWindow.Fields["Sales Index"].OnChange();
            lineItemDetailWindow.Fields["Markdown Index"].Value = line.MarkdownAccountIndex;
            lineItemDetailWindow.Fields["Markdown Index"].OnChange();
            lineItemDetailWindow.Fields["Cost Of Sales Index"].Value = line.CostOfSalesAccountIndex;
            lineItemDetailWindow.Fields["Cost Of Sales Index"].OnChange();
            lineItemDetailWindow.Fields["RM AR Account Index"].Value = line.AccountsReceivableAccountIndex;
            lineItemDetailWindow.Fields["RM AR Account Index"].OnChange();
            // These change scripts run on every call, with all fields already filled, whatever the
            // field argument is.
            lineItemDetailWindow.Fields["ME_Override_for_Contracted_Price"].OnChange();
            lineItemDetailWindow.Fields["ME_Billing_Frequency"].OnChange();
            lineItemDetailWindow.Fields["(L) Check for Note Present"].OnChange();
            lineItemDetailWindow.Fields["(L) Comment Edited"].OnChange();
            // Case labels are the line's property names, not window field names; for example
            // "TaxScheduleId" fires the change script of "Tax Schedule ID". Matching is exact and
            // case-sensitive.
            switch (field)
            {
                case "SalespersonId":
                    lineItemDetailWindow.Fields["Salesperson ID"].OnChange();
                    break;
                case "SalesTerritoryId":
                    lineItemDetailWindow.Fields["Sales Territory"].OnChange();
                    break;
                case "ShipAddressCode":
                    lineItemDetailWindow.Fields["Primary Shipto Address Code"].OnChange();
                    break;
                case "ShippingMethodId":
                    lineItemDetailWindow.Fields["Shipping Method"].OnChange();
                    break;
                case "TaxScheduleId":
                    lineItemDetailWindow.Fields["Tax Schedule ID"].OnChange();
                    break;
            }
            // From here on, the window's values replace the line's, so anything the change scripts
            // altered reaches the line. Reading with as string gives null for a value that is not
            // a string. The (decimal), (bool), (short), (int) and (DateTime) unboxings throw
            // InvalidCastException unless the boxed value is exactly that type.
            line.ItemNumber = lineItemDetailWindow.Fields["Item Number"].Value as string;
            line.ItemIsNonInventory = (bool)lineItemDetailWindow.Fields["ME_Non_Inventory_Item"].Value;
            line.ItemDescription = lineItemDetailWindow.Fields["Item Description"].Value as string;
            line.SiteId = lineItemDetailWindow.Fields["Location Code"].Value as string;
            line.UnitOfMeasureId = lineItemDetailWindow.Fields["U Of M"].Value as string;
            line.ItemQuantity = (decimal)lineItemDetailWindow.Fields["QTY"].Value;
            line.UnitPrice = (decimal)lineItemDetailWindow.Fields["Unit Price"].Value;
            line.PriceLevelId = lineItemDetailWindow.Fields["PriceLevel"].Value as string;
            line.SalespersonId = lineItemDetailWindow.Fields["Salesperson ID"].Value as string;
            line.SalesTerritoryId = lineItemDetailWindow.Fields["Sales Territory"].Value as string;
            line.CommentId = lineItemDetailWindow.Fields["Comment ID"].Value as string;
            line.CommentLineFlag = (bool)lineItemDetailWindow.Fields["RCB_CommentLineFlag"].Value;
            line.UnitCost = (decimal)lineItemDetailWindow.Fields["Unit Cost"].Value;
            // Markdown type is read before the branch below, so that branch follows the type the
            // window ended with.
            line.MarkdownType = (MarkdownType)(short)lineItemDetailWindow.Fields["Markdown Type"].Value;
            line.ShippingMethodId = lineItemDetailWindow.Fields["Shipping Method"].Value as string;
            line.TaxScheduleId = lineItemDetailWindow.Fields["Tax Schedule ID"].Value as string;
            line.ShipAddressCode = lineItemDetailWindow.Fields["Primary Shipto Address Code"].Value as string;
            // Only the value that matches the markdown type comes back: the amount for Amount, the
            // percent read as short for any other type. The other markdown value keeps what the
            // line already had.
            if (line.MarkdownType == MarkdownType.Amount)
            {
                line.MarkdownAmount = (decimal)lineItemDetailWindow.Fields["Markdown Amount"].Value;
            }
            else
            {
                line.MarkdownPercent = (short)lineItemDetailWindow.Fields["Markdown Percent"].Value;
            }
            line.IsContractPrice = (bool)lineItemDetailWindow.Fields["ME_Override_for_Contracted_Price"].Value;
            line.LineItemBillingStatus = (BillingStatus)(short)lineItemDetailWindow.Fields["ME_Line_Item_Status"].Value;
            line.ContinuousBilling = (bool)lineItemDetailWindow.Fields["ME_Continuous_Billing"].Value;
            line.LineBillingFrequency = (BillingFrequency)(short)lineItemDetailWindow.Fields["ME_Billing_Frequency"].Value;
            line.BillingDay = (BillingDay)(short)lineItemDetailWindow.Fields["Billing Day"].Value;
            line.UserDefinedFrequencyDays = (short)lineItemDetailWindow.Fields["ME_User_Defined_Days"].Value;
            line.NumberOfPayments = (short) lineItemDetailWindow.Fields["ME_Number_of_Payments"].Value;
            line.NumberOfTimesBilled = (short) lineItemDetailWindow.Fields["ME_Number_Times_Billed"].Value;
            // The last billed date is not among the values read back, so the line keeps its own.
            line.BillingStartDate = (DateTime)lineItemDetailWindow.Fields["ME_Billing_Start_Date"].Value;
            line.MarkdownDate = (DateTime)lineItemDetailWindow.Fields["Markdown End Date"].Value;
            line.BillingEndDate = (DateTime)lineItemDetailWindow.Fields["ME_Billing_End_Date"].Value;
            line.NextBilledDate = (DateTime)lineItemDetailWindow.Fields["ME_Next_Billed_Date"].Value;
            // Account indexes come back as int, after their change scripts have run.
            line.SalesAccountIndex = (int)lineItemDetailWindow.Fields["Sales Index"].Value;
            line.MarkdownAccountIndex = (int)lineItemDetailWindow.Fields["Markdown Index"].Value;
            line.CostOfSalesAccountIndex = (int)lineItemDetailWindow.Fields["Cost Of Sales Index"].Value;
            line.AccountsReceivableAccountIndex = (int)lineItemDetailWindow.Fields["RM AR Account Index"].Value;
            line.OriginatingUnitCost = (decimal)lineItemDetailWindow.Fields["Originating Unit Cost"].Value;
            line.OriginatingUnitPrice = (decimal)lineItemDetailWindow.Fields["Originating Unit Price"].Value;
            // RefreshRow redraws the edited row from the changed line object.
            contractLineGridView.RefreshRow(r[0]);
        }

        /// <summary>
        /// Applies defaults to the selected line. It uses the same guards and field writes as
        /// LineItemDetailChange, except that the window's ship-to field gets the contract's code.
        /// It runs no account script and, from the window, reads back only the shipping method and
        /// tax schedule, and only when the line had no ship-to code. It also copies deferred
        /// revenue method, service date and billing recognition account from the row before the
        /// last.
        /// </summary>
        private void DefaultLineItems()
        {
            int[] r = contractLineGridView.GetSelectedRows();
            if (r == null || r.Length != 1)
            {
                return;
            }
            RCBContractLine line = (RCBContractLine)contractLineGridView.GetRow(r[0]);
            if (line == null)
            {
                return;
            }
            if (_contract.ContractNumber == "")
            {
                return;
            }
            if (_contract.CustomerNumber == "")
            {
                return;
            }
            if (line.ItemNumber == "")
            {
                return;
            }
            if (line.SiteId == "")
            {
                return;
            }
            // The open and field writes match LineItemDetailChange, so the ship-to change script
            // below runs with the whole line in the window.
            base.HostApplication.Products[RCBConstants.DexRCBProductId].Forms["ME_Recurring_Contract_Entry_DotNet_LineItem"].Open();
            DexWindow lineItemDetailWindow = LineItemDetailWindow;
            lineItemDetailWindow.Fields["ME_Contract_Number"].Value = _contract.ContractNumber;
            lineItemDetailWindow.Fields["Customer Number"].Value = _contract.CustomerNumber;
            lineItemDetailWindow.Fields["Currency ID"].Value = _contract.CurrencyId;
            lineItemDetailWindow.Fields["Line Item Sequence"].Value = line.LineSequence;
            lineItemDetailWindow.Fields["Item Number"].Value = line.ItemNumber;
            // As in LineItemDetailChange, the non-inventory flag is written, and its change script
            // fired when true, before the other item fields.
            lineItemDetailWindow.Fields["ME_Non_Inventory_Item"].Value = line.ItemIsNonInventory;
            if (line.ItemIsNonInventory)
            {
                lineItemDetailWindow.Fields["ME_Non_Inventory_Item"].OnChange();
            }
            lineItemDetailWindow.Fields["Item Description"].Value = line.ItemDescription;
            lineItemDetailWindow.Fields["Location Code"].Value = line.SiteId;
            lineItemDetailWindow.Fields["U Of M"].Value = line.UnitOfMeasureId;
            lineItemDetailWindow.Fields["(L) OldQuantity"].Value = line.ItemQuantity;
            lineItemDetailWindow.Fields["QTY"].Value = line.ItemQuantity;
            lineItemDetailWindow.Fields["Unit Price"].Value = line.UnitPrice;
            lineItemDetailWindow.Fields["PriceLevel"].Value = line.PriceLevelId;
            lineItemDetailWindow.Fields["Salesperson ID"].Value = line.SalespersonId;
            lineItemDetailWindow.Fields["Sales Territory"].Value = line.SalesTerritoryId;
            lineItemDetailWindow.Fields["RCB_CommentLineFlag"].Value = line.CommentLineFlag;
            lineItemDetailWindow.Fields["Comment ID"].Value = line.CommentId;
            lineItemDetailWindow.Fields["Unit Cost"].Value = line.UnitCost;
            lineItemDetailWindow.Fields["Markdown Amount"].Value = line.MarkdownAmount;
            lineItemDetailWindow.Fields["Markdown Percent"].Value = line.MarkdownPercent;
            lineItemDetailWindow.Fields["Markdown Type"].Value = line.MarkdownType.Value;
            lineItemDetailWindow.Fields["Extended Price"].Value = line.ExtendedPrice;
            lineItemDetailWindow.Fields["ME_Override_for_Contracted_Price"].Value = line.IsContractPrice;
            lineItemDetailWindow.Fields["ME_Line_Item_Status"].Value = line.LineItemBillingStatus.Value;
            lineItemDetailWindow.Fields["ME_Billing_Frequency"].Value = line.LineBillingFrequency.Value;
            // Here the ship-to field takes the contract's address code rather than the line's, so
            // the window holds the contract default whatever the line has.
            lineItemDetailWindow.Fields["Primary Shipto Address Code"].Value = _contract.ShiptoAddressCode;
            lineItemDetailWindow.Fields["Shipping Method"].Value = line.ShippingMethodId;
            lineItemDetailWindow.Fields["Tax Schedule ID"].Value = line.TaxScheduleId;
            lineItemDetailWindow.Fields["Originating Unit Cost"].Value = line.OriginatingUnitCost;
            lineItemDetailWindow.Fields["Originating Unit Price"].Value = line.OriginatingUnitPrice;
            lineItemDetailWindow.Fields["Billing Day"].Value = line.BillingDay.Value;
            lineItemDetailWindow.Fields["ME_User_Defined_Days"].Value = line.UserDefinedFrequencyDays;
            lineItemDetailWindow.Fields["ME_Continuous_Billing"].Value = line.ContinuousBilling;
            lineItemDetailWindow.Fields["ME_Number_of_Payments"].Value = line.NumberOfPayments;
            lineItemDetailWindow.Fields["ME_Number_Times_Billed"].Value = line.NumberOfTimesBilled;
            RCBFormUtils.SetDexDateField(lineItemDetailWindow.Fields["ME_Billing_Start_Date"], line.BillingStartDate);
            RCBFormUtils.SetDexDateField(lineItemDetailWindow.Fields["ME_Billing_End_Date"], line.BillingEndDate);
            RCBFormUtils.SetDexDateField(lineItemDetailWindow.Fields["ME_Last_Billed_Date"], line.LastBilledDate);
            RCBFormUtils.SetDexDateField(lineItemDetailWindow.Fields["ME_Next_Billed_Date"], line.NextBilledDate);
            RCBFormUtils.SetDexDateField(lineItemDetailWindow.Fields["Markdown End Date"], line.MarkdownDate);
            // Only a line whose ship-to code is the empty string takes the contract's code. Firing
            // the ship-to change script lets the window work out shipping method and tax schedule,
            // which are then copied onto the line. A line that already has a code keeps its own
            // shipping method and tax schedule.
            if (line.ShipAddressCode == string.Empty)
            {
                line.ShipAddressCode = _contract.ShiptoAddressCode;
                lineItemDetailWindow.Fields["Primary Shipto Address Code"].OnChange();
                // The two values are taken as text with ToString; they are the only window values
                // this method copies onto the line.
                line.ShippingMethodId = lineItemDetailWindow.Fields["Shipping Method"].Value.ToString();
                line.TaxScheduleId = lineItemDetailWindow.Fields["Tax Schedule ID"].Value.ToString();
            }
            // The source row has handle DataRowCount - 2, so at least two data rows are needed:
            // with 3 rows it reads handle 1, the one before the last.
            if (contractLineGridView.DataRowCount > 1)
            {
                // The method is matched by its display text: "Days in Periods" gives DP, "Equal
                // per Period" gives EP, and any other text gives Empty.
                switch (((object)contractLineGridView.GetRowCellValue(contractLineGridView.DataRowCount - 2, "DeferredRevenueMethod")).ToString())
                {
                    case "Days in Periods":
                        line.DeferredRevenueMethod = PPCalculationMethod.DP;
                        break;
                    case "Equal per Period":
                        line.DeferredRevenueMethod = PPCalculationMethod.EP;
                        break;
                    default:
                        line.DeferredRevenueMethod = PPCalculationMethod.Empty;
                        break;
                }
                // The service date goes through its text form and back through DateTime.Parse,
                // which reads it with the current culture.
                line.ServiceDate = DateTime.Parse(((object)contractLineGridView.GetRowCellValue(contractLineGridView.DataRowCount - 2, "ServiceDate")).ToString());
                line.BillingRecognitionAccount = ((object)contractLineGridView.GetRowCellValue(contractLineGridView.DataRowCount - 2, "BillingRecognitionAccount")).ToString();
            }
            // RefreshRow redraws the selected row, not the row the deferred revenue values were
            // copied from.
            contractLineGridView.RefreshRow(r[0]);
        }
	}
}
