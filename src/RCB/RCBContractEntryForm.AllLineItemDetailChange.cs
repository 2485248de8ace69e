/*
 * Pushes every visible contract line through the line item detail window so that the window's own
 * change logic recalculates each line, then copies the results back onto the line. For each usable
 * row, the line's values are written into the window fields. A script then loads the customer,
 * location and item records and the default line accounts, and change handlers are fired,
 * including one chosen by the field argument. Finally the window values are read back into the
 * RCBContractLine and the grid row is refreshed. The window is opened and used as shared state,
 * one line at a time, so the steps must run in this order.
 */
using System;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using LannoTro.GPFramework;
using RCB.DataAccess;
using System.Windows.Forms;
using Jalvanix.DexToNET;

namespace RCB
{
    public partial class RCBContractEntryForm : RCBBaseForm
    {
        /// <summary>
        /// All line item detail change.
        /// </summary>
        /// <param name="field">The field.</param>
        private void AllLineItemDetailChange(string field)
        {
            // Loops over visible row indexes from 0 up to RowCount; each index is turned into a
            // row handle before the row object is fetched.
            for (var i = 0; i < contractLineGridView.RowCount; i++)
            {
                // GetVisibleRowHandle maps the visible position to the handle that GetRow and
                // RefreshRow need, so rows are processed in the order they are displayed.
                var grid = contractLineGridView.GetVisibleRowHandle(i);
                var line = (RCBContractLine) contractLineGridView.GetRow(grid);
                // A null row, such as a group row, is skipped and the pass goes on to the next
                // line.
                if(line == null) continue;
                // These checks use return rather than continue, so an empty contract or customer
                // number ends the whole method, not just this line.
                if (_contract.ContractNumber == "")
                    return;
                if (_contract.CustomerNumber == "")
                    return;
                // Lines without an item number or site ID are left unchanged and the loop moves
                // on, since the window and the script below both need these values.
                if (line.ItemNumber == "" || line.SiteId == "")
                    continue;
                // The form is opened on every pass before any field is set, so that the window
                // used next is available whenever a line is loaded into it.
                HostApplication.Products[RCBConstants.DexRCBProductId]
                           .Forms["ME_Recurring_Contract_Entry_DotNet_LineItem"].Open();
                var window = LineItemDetailWindow;
                window.Fields["ME_Contract_Number"].Value = _contract.ContractNumber;
                window.Fields["Customer Number"].Value = _contract.CustomerNumber;
                window.Fields["Currency ID"].Value = _contract.CurrencyId;
                window.Fields["Line Item Sequence"].Value = line.LineSequence;
                window.Fields["Item Number"].Value = line.ItemNumber;
                window.Fields["ME_Non_Inventory_Item"].Value = line.ItemIsNonInventory;
                // The non-inventory change handler fires right after its value is set and before
                // the description, site and other fields are written. Anything that handler
                // changes in those fields is therefore replaced by the line's own values on the
                // following lines.
                if (line.ItemIsNonInventory)
                {
                    window.Fields["ME_Non_Inventory_Item"].OnChange();
                }
                window.Fields["Item Description"].Value = line.ItemDescription;
                window.Fields["Location Code"].Value = line.SiteId;
                window.Fields["U Of M"].Value = line.UnitOfMeasureId;
                // The old and new quantity are both set to the line's quantity, so the window
                // starts with no pending quantity change.
                window.Fields["(L) OldQuantity"].Value = line.ItemQuantity;
                window.Fields["QTY"].Value = line.ItemQuantity;
                window.Fields["Unit Price"].Value = line.UnitPrice;
                window.Fields["PriceLevel"].Value = line.PriceLevelId;
                window.Fields["Salesperson ID"].Value = line.SalespersonId;
                window.Fields["Sales Territory"].Value = line.SalesTerritoryId;
                window.Fields["RCB_CommentLineFlag"].Value = line.CommentLineFlag;
                window.Fields["Comment ID"].Value = line.CommentId;
                window.Fields["Unit Cost"].Value = line.UnitCost;
                window.Fields["Markdown Amount"].Value = line.MarkdownAmount;
                window.Fields["Markdown Percent"].Value = line.MarkdownPercent;
                window.Fields["Markdown Type"].Value = line.MarkdownType.Value;
                window.Fields["Extended Price"].Value = line.ExtendedPrice;
                window.Fields["ME_Override_for_Contracted_Price"].Value = line.IsContractPrice;
                window.Fields["ME_Line_Item_Status"].Value = line.LineItemBillingStatus.Value;
                window.Fields["ME_Billing_Frequency"].Value = line.LineBillingFrequency.Value;
                window.Fields["Primary Shipto Address Code"].Value = line.ShipAddressCode;
                window.Fields["CB_ItemClass_GroupParent"].Value = line.ItemClassGroup;
                window.Fields["Item Class Code"].Value = line.ItemClassCode;
                // Whether the item class fields and their lookup button are locked follows the
                // edit setting of the column at index 1 of the detail grid view. This ties the
                // lock state to that column's position.
                if (contractLineItemDetailGridView.Columns[1].OptionsColumn.AllowEdit)
                {
                    window.Fields["CB_ItemClass_GroupParent"].Locked = false;
                    window.Fields["Item Class Code"].Locked = false;
                    window.Fields["Lookup Button 8"].Locked = false;
                }
                else
                {
                    window.Fields["CB_ItemClass_GroupParent"].Locked = true;
                    window.Fields["Item Class Code"].Locked = true;
                    window.Fields["Lookup Button 8"].Locked = true;
                }
                window.Fields["Shipping Method"].Value = line.ShippingMethodId;
                window.Fields["Tax Schedule ID"].Value = line.TaxScheduleId;
                window.Fields["Originating Unit Cost"].Value = line.OriginatingUnitCost;
                window.Fields["Originating Unit Price"].Value = line.OriginatingUnitPrice;
                window.Fields["Billing Day"].Value = line.BillingDay.Value;
                window.Fields["ME_User_Defined_Days"].Value = line.UserDefinedFrequencyDays;
                window.Fields["ME_Continuous_Billing"].Value = line.ContinuousBilling;
                window.Fields["ME_Number_of_Payments"].Value = line.NumberOfPayments;
                window.Fields["ME_Number_Times_Billed"].Value = line.NumberOfTimesBilled;
                RCBFormUtils.SetDexDateField(window.Fields["ME_Billing_Start_Date"], line.BillingStartDate);
                RCBFormUtils.SetDexDateField(window.Fields["ME_Billing_End_Date"], line.BillingEndDate);
                RCBFormUtils.SetDexDateField(window.Fields["ME_Last_Billed_Date"], line.LastBilledDate);
                RCBFormUtils.SetDexDateField(window.Fields["ME_Next_Billed_Date"], line.NextBilledDate);
                RCBFormUtils.SetDexDateField(window.Fields["Markdown End Date"], line.MarkdownDate);
                // The using block disposes the script once it has executed.
                using (var s = HostApplication.CreateScript())
                {
                    s.Locals.Add("iCustomerNumber", DexPrimitiveDataType.DexChar);
                    s.Locals.Add("iLocationCode", DexPrimitiveDataType.DexChar);
                    s.Locals.Add("iItemNumber", DexPrimitiveDataType.DexChar);
                    s.Locals.Add("iNonInventory", DexPrimitiveDataType.DexBoolean);
                    // These script locals receive the account indexes that SOP_Get_Line_Accounts
                    // fills in below.
                    s.Append("local 'Account Index' l_INV, l_COGS, l_MARK, l_SALES, l_RETURNS, l_SERVICE, l_INUSE, l_DAMAGE;\r\n");

                    // Values are written into the script text as literals through
                    // DexApplication.EscapeString, and the script assigns them to the locals
                    // declared above when it runs.
                    s.Append("iCustomerNumber = " + DexApplication.EscapeString(_contract.CustomerNumber) + ";\r\n");
                    s.Append("iLocationCode = " + DexApplication.EscapeString(line.SiteId) + ";\r\n");
                    s.Append("iItemNumber = " + DexApplication.EscapeString(line.ItemNumber) + ";\r\n");
                    // The boolean is written as 1 or 0 so the script can pass it to
                    // SOP_Get_Line_Accounts.
                    s.Append("iNonInventory = " + (line.ItemIsNonInventory ? "1" : "0") + ";\r\n");

                    // The script reads the first SOP and IV setup records, then the customer,
                    // location and item by key. If the item read succeeds, the window's currency
                    // and quantity formats come from the item's decimal places. It sets up the
                    // window note and asks SOP_Get_Line_Accounts for default accounts. For each of
                    // the sales, markdown and cost accounts that is found in GL_Account_MSTR, it
                    // shows the account number and description; a failed lookup leaves that
                    // display as it was.
                    s.Append(@"get first table SOP_SETP;
get first table IV_SETP;
'Customer Number' of table RM_Customer_MSTR = iCustomerNumber;
get table RM_Customer_MSTR;
'Location Code' of table IV_Location_SETP = iLocationCode;
get table IV_Location_SETP;
'Item Number' of table IV_Item_MSTR = iItemNumber;
get table IV_Item_MSTR;
if err() = OKAY then
'(L) Currency format' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem = 'Decimal Places Currency' of table IV_Item_MSTR;
'(L) QTY format' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem = 'Decimal Places QTYS' of table IV_Item_MSTR;
end if;
call SetupWindowNote of form ME_Recurring_Contract_Entry_DotNet_LineItem;
call SOP_Get_Line_Accounts, 0, iNonInventory, 0, l_INV, l_COGS, l_SALES, l_MARK, l_RETURNS, l_INUSE, l_SERVICE, l_DAMAGE, table SOP_SETP, table RM_Customer_MSTR, table IV_Item_MSTR, table IV_Location_SETP, table IV_SETP;
'Account Index' of table GL_Account_MSTR = l_SALES;
get table GL_Account_MSTR;
if err() = OKAY then
'(L) Display Sales Account' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem = 'Account Number' of table GL_Account_MSTR;
'(L) Display Sales Desc' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem = 'Account Description' of table GL_Account_MSTR;
end if;
'Account Index' of table GL_Account_MSTR = l_MARK;
get table GL_Account_MSTR;
if err() = OKAY then
'(L) Display Markdown Account' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem = 'Account Number' of table GL_Account_MSTR;
'(L) Display Markdown Desc' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem = 'Account Description' of table GL_Account_MSTR;
end if;
'Account Index' of table GL_Account_MSTR = l_COGS;
get table GL_Account_MSTR;
if err() = OKAY then
'(L) Display Cost Account' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem = 'Account Number' of table GL_Account_MSTR;
'(L) Display Cost Desc' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem = 'Account Description' of table GL_Account_MSTR;
end if;
" +
                       "hide '(L) Comment Edited' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem;\r\n");
                    // Execution comes after all the line fields are set, so the script's window
                    // assignments and note setup apply to the line just loaded.
                    s.Execute(ThisApplication.RCBDictionary);
                }

                // The line's stored account indexes are written after the script has run, so these
                // values, not the defaults the script looked up, go through the change handlers
                // and are read back below.
                window.Fields["Sales Index"].Value = line.SalesAccountIndex;
                window.Fields["Sales Index"].OnChange();
                window.Fields["Markdown Index"].Value = line.MarkdownAccountIndex;
                window.Fields["Markdown Index"].OnChange();
                window.Fields["Cost Of Sales Index"].Value = line.CostOfSalesAccountIndex;
                window.Fields["Cost Of Sales Index"].OnChange();
                window.Fields["RM AR Account Index"].Value = line.AccountsReceivableAccountIndex;
                window.Fields["RM AR Account Index"].OnChange();
                // These change handlers fire only after all values and account indexes are in
                // place, so any logic that depends on several fields sees the complete line.
                window.Fields["ME_Override_for_Contracted_Price"].OnChange();
                window.Fields["ME_Billing_Frequency"].OnChange();
                window.Fields["(L) Check for Note Present"].OnChange();

                window.Fields["(L) Comment Edited"].OnChange();
                // The field argument picks one extra change handler to fire, so the window can
                // apply its follow-up logic for that field to every line. Any other value,
                // including null, matches no case and fires none of them.
                switch (field)
                {
                    case "SalespersonId":
                        window.Fields["Salesperson ID"].OnChange();
                        break;
                    case "SalesTerritoryId":
                        window.Fields["Sales Territory"].OnChange();
                        break;
                    case "ShipAddressCode":
                        window.Fields["Primary Shipto Address Code"].OnChange();
                        break;
                    case "ShippingMethodId":
                        window.Fields["Shipping Method"].OnChange();
                        break;
                    case "TaxScheduleId":
                        window.Fields["Tax Schedule ID"].OnChange();
                        break;
                }
                
                // Results are read back after every handler has run. ExtendedPrice, LastBilledDate
                // and LineSequence are written to the window but never read back, so the line
                // keeps its own values for them. "as string" gives null when a field does not hold
                // a string, while the direct casts unbox and throw InvalidCastException if the
                // boxed value is of another type.
                line.ItemNumber = window.Fields["Item Number"].Value as string;
                line.ItemIsNonInventory = (bool) window.Fields["ME_Non_Inventory_Item"].Value;
                line.ItemDescription = window.Fields["Item Description"].Value as string;
                line.SiteId = window.Fields["Location Code"].Value as string;
                line.UnitOfMeasureId = window.Fields["U Of M"].Value as string;
                line.ItemQuantity = (decimal) window.Fields["QTY"].Value;
                line.UnitPrice = (decimal)window.Fields["Unit Price"].Value;
                line.PriceLevelId = window.Fields["PriceLevel"].Value as string;
                line.SalespersonId = window.Fields["Salesperson ID"].Value as string;
                line.SalesTerritoryId = window.Fields["Sales Territory"].Value as string;
                line.CommentId = window.Fields["Comment ID"].Value as string;
                line.CommentLineFlag = (bool)window.Fields["RCB_CommentLineFlag"].Value;
                line.UnitCost = (decimal) window.Fields["Unit Cost"].Value;
                // The enum-typed values are first unboxed as short and then converted. This
                // requires the window field to hold a boxed short.
                line.MarkdownType = (MarkdownType)(short)window.Fields["Markdown Type"].Value;
                line.ShippingMethodId = window.Fields["Shipping Method"].Value as string;
                line.TaxScheduleId = window.Fields["Tax Schedule ID"].Value as string;
                line.ShipAddressCode = window.Fields["Primary Shipto Address Code"].Value as string;
                line.ItemClassGroup = (bool) window.Fields["CB_ItemClass_GroupParent"].Value;
                line.ItemClassCode = window.Fields["Item Class Code"].Value as string;
                // Only the markdown value that matches the type is read back. For example, with
                // MarkdownType.Amount the line's MarkdownPercent keeps its previous value,
                // whatever the window now shows.
                if (line.MarkdownType == MarkdownType.Amount)
                    line.MarkdownAmount = (decimal)window.Fields["Markdown Amount"].Value;
                else
                    line.MarkdownPercent = (short)window.Fields["Markdown Percent"].Value;
                line.IsContractPrice = (bool)window.Fields["ME_Override_for_Contracted_Price"].Value;
                line.LineItemBillingStatus = (BillingStatus)(short)window.Fields["ME_Line_Item_Status"].Value;
                line.ContinuousBilling = (bool)window.Fields["ME_Continuous_Billing"].Value;
                line.LineBillingFrequency = (BillingFrequency) (short) window.Fields["ME_Billing_Frequency"].Value;
                line.BillingDay = (BillingDay)(short)window.Fields["Billing Day"].Value;
                line.UserDefinedFrequencyDays = (short)window.Fields["ME_User_Defined_Days"].Value;
                line.NumberOfPayments = (short)window.Fields["ME_Number_of_Payments"].Value;
                line.NumberOfTimesBilled = (short)window.Fields["ME_Number_Times_Billed"].Value;
                // Each date field must hold a boxed DateTime for these casts to succeed.
                line.BillingStartDate = (DateTime)window.Fields["ME_Billing_Start_Date"].Value;
                line.MarkdownDate = (DateTime)window.Fields["Markdown End Date"].Value;
                line.BillingEndDate = (DateTime)window.Fields["ME_Billing_End_Date"].Value;
                line.NextBilledDate = (DateTime)window.Fields["ME_Next_Billed_Date"].Value;
                line.SalesAccountIndex = (int)window.Fields["Sales Index"].Value;
                line.MarkdownAccountIndex = (int)window.Fields["Markdown Index"].Value;
                line.CostOfSalesAccountIndex = (int)window.Fields["Cost Of Sales Index"].Value;
                line.AccountsReceivableAccountIndex = (int)window.Fields["RM AR Account Index"].Value;
                line.OriginatingUnitCost = (decimal) window.Fields["Originating Unit Cost"].Value;
                line.OriginatingUnitPrice = (decimal) window.Fields["Originating Unit Price"].Value;
               
                // RefreshRow redraws this row with the values just copied back. CollapseAllDetails
                // runs on every pass, so after each line all expanded detail rows of the grid are
                // closed.
                contractLineGridView.RefreshRow(grid);
                contractLineGridView.CollapseAllDetails();
            }
        }
    }
}
