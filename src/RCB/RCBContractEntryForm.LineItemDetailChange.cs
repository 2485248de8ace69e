/*
 * Copies the selected contract line into the host's line item detail window, lets the host's field
 * logic react to one changed field, and copies the window's values back onto the same line object.
 * The order matters: the method checks the selection and key values, opens the host form, and
 * writes the fields. It then runs a generated script that sets number formats and shows default GL
 * accounts, writes the line's own account indexes, and fires change events. Only after that does
 * it read every field back. The line object in contractLineGridView is updated in place, so the
 * grid row is refreshed at the end.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using RCB.DataAccess;
using Jalvanix.DexToNET;

namespace RCB {
    public partial class RCBContractEntryForm : RCBBaseForm {

        #region Line Item Detail
        ///////////////////////////////////////////////////////////////////////
        // LineItemDetailChange
        ///////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Loads the selected contract line into the line item detail window,
        /// applies the change of the given field and reads the values back.
        /// </summary>
        private void LineItemDetailChange(string field) {
            // Only a single selected row goes on; no selection or a multi-row selection (for
            // example, Length 2) returns without touching the host window.
            int[] selectedRows = contractLineGridView.GetSelectedRows();
            if (selectedRows == null || selectedRows.Length != 1)
                return;
            // GetRow returns the object bound to that row handle, which is cast to the line type;
            // a handle with no data row gives null and the method stops.
            RCBContractLine lineItemDetail = (RCBContractLine)contractLineGridView.GetRow(selectedRows[0]);
            if (lineItemDetail == null)
                return;
            // Contract and customer numbers come from the form's header object; only an exact
            // empty string stops here, before the host form is opened.
            if (_contract.ContractNumber == String.Empty)
                return;
            if (_contract.CustomerNumber == String.Empty)
                return;
            // Item number and site are required because the script below uses them as keys for the
            // item and location records.
            if (lineItemDetail.ItemNumber == String.Empty)
                return;
            if (lineItemDetail.SiteId == String.Empty)
                return;
            // The host form must be open before any of its window fields are written or their
            // change events fired; it is looked up by name in the add-in's product.
            HostApplication.Products[RCBConstants.DexRCBProductId].Forms["ME_Recurring_Contract_Entry_DotNet_LineItem"].Open();
            DexWindow LineItemDetailWindow = this.LineItemDetailWindow;

            // Identifying values (contract, customer, currency, line sequence, item) are written
            // before the item's non-inventory flag and the rest of the line.
            LineItemDetailWindow.Fields["ME_Contract_Number"].Value = _contract.ContractNumber;
            LineItemDetailWindow.Fields["Customer Number"].Value = _contract.CustomerNumber;
            LineItemDetailWindow.Fields["Currency ID"].Value = _contract.CurrencyId;
            LineItemDetailWindow.Fields["Line Item Sequence"].Value = lineItemDetail.LineSequence;
            LineItemDetailWindow.Fields["Item Number"].Value = lineItemDetail.ItemNumber;
            // OnChange runs the host field's change script as if the user had edited it, so the
            // window switches to its non-inventory behaviour before the remaining fields are
            // filled. The flag is always written, so a window still open from another line does not
            // keep that line's flag; its script runs only when the flag is true.
            LineItemDetailWindow.Fields["ME_Non_Inventory_Item"].Value = lineItemDetail.ItemIsNonInventory;
            if (lineItemDetail.ItemIsNonInventory) {
                LineItemDetailWindow.Fields["ME_Non_Inventory_Item"].OnChange();

            }
            // These fields are written after the non-inventory handling above, so they hold the
            // line's own values whatever that step did to the window.
            LineItemDetailWindow.Fields["Item Description"].Value = lineItemDetail.ItemDescription;
            LineItemDetailWindow.Fields["Location Code"].Value = lineItemDetail.SiteId;
            LineItemDetailWindow.Fields["U Of M"].Value = lineItemDetail.UnitOfMeasureId;
            // The old-quantity field and QTY both receive ItemQuantity, so the window starts with
            // the two equal.
            LineItemDetailWindow.Fields["(L) OldQuantity"].Value = lineItemDetail.ItemQuantity;
            LineItemDetailWindow.Fields["QTY"].Value = lineItemDetail.ItemQuantity;
            LineItemDetailWindow.Fields["Unit Price"].Value = lineItemDetail.UnitPrice;
            LineItemDetailWindow.Fields["PriceLevel"].Value = lineItemDetail.PriceLevelId;
            LineItemDetailWindow.Fields["Salesperson ID"].Value = lineItemDetail.SalespersonId;
            LineItemDetailWindow.Fields["Sales Territory"].Value = lineItemDetail.SalesTerritoryId;
            LineItemDetailWindow.Fields["RCB_CommentLineFlag"].Value = lineItemDetail.CommentLineFlag;
            LineItemDetailWindow.Fields["Comment ID"].Value = lineItemDetail.CommentId;
            LineItemDetailWindow.Fields["Unit Cost"].Value = lineItemDetail.UnitCost;
            LineItemDetailWindow.Fields["Markdown Amount"].Value = lineItemDetail.MarkdownAmount;
            LineItemDetailWindow.Fields["Markdown Percent"].Value = lineItemDetail.MarkdownPercent;
            // Enum-typed properties are written through their Value; the read-back below converts
            // the field's Int16 back to the enum.
            LineItemDetailWindow.Fields["Markdown Type"].Value = lineItemDetail.MarkdownType.Value;
            LineItemDetailWindow.Fields["Extended Price"].Value = lineItemDetail.ExtendedPrice;
            LineItemDetailWindow.Fields["ME_Override_for_Contracted_Price"].Value = lineItemDetail.IsContractPrice;

            // Status and frequency are set here, but the frequency field's change event only fires
            // further down, once all the other fields hold the line's values.
            LineItemDetailWindow.Fields["ME_Line_Item_Status"].Value = lineItemDetail.LineItemBillingStatus.Value;
            LineItemDetailWindow.Fields["ME_Billing_Frequency"].Value = lineItemDetail.LineBillingFrequency.Value;

            LineItemDetailWindow.Fields["Primary Shipto Address Code"].Value = lineItemDetail.ShipAddressCode;
            LineItemDetailWindow.Fields["CB_ItemClass_GroupParent"].Value = lineItemDetail.ItemClassGroup;
            LineItemDetailWindow.Fields["Item Class Code"].Value = lineItemDetail.ItemClassCode;
            // Column index 1 of the detail grid decides whether three host fields are locked. If
            // the grid column allows editing, the host's item class fields and lookup button are
            // unlocked; otherwise all three are locked. Because the column is chosen by position,
            // reordering the grid's columns changes which column controls this.
            if (contractLineItemDetailGridView.Columns[1].OptionsColumn.AllowEdit) {
                LineItemDetailWindow.Fields["CB_ItemClass_GroupParent"].Locked = false;
                LineItemDetailWindow.Fields["Item Class Code"].Locked = false;
                LineItemDetailWindow.Fields["Lookup Button 8"].Locked = false;
            }
            else {
                LineItemDetailWindow.Fields["CB_ItemClass_GroupParent"].Locked = true;
                LineItemDetailWindow.Fields["Item Class Code"].Locked = true;
                LineItemDetailWindow.Fields["Lookup Button 8"].Locked = true;
            }
            LineItemDetailWindow.Fields["Shipping Method"].Value = lineItemDetail.ShippingMethodId;
            LineItemDetailWindow.Fields["Tax Schedule ID"].Value = lineItemDetail.TaxScheduleId;
            LineItemDetailWindow.Fields["Originating Unit Cost"].Value = lineItemDetail.OriginatingUnitCost;
            LineItemDetailWindow.Fields["Originating Unit Price"].Value = lineItemDetail.OriginatingUnitPrice;
            // Billing day is an enum written as its underlying value, like the markdown type
            // above.
            LineItemDetailWindow.Fields["Billing Day"].Value = lineItemDetail.BillingDay.Value;
            LineItemDetailWindow.Fields["ME_User_Defined_Days"].Value = lineItemDetail.UserDefinedFrequencyDays;
            LineItemDetailWindow.Fields["ME_Continuous_Billing"].Value = lineItemDetail.ContinuousBilling;
            LineItemDetailWindow.Fields["ME_Number_of_Payments"].Value = lineItemDetail.NumberOfPayments;
            LineItemDetailWindow.Fields["ME_Number_Times_Billed"].Value = lineItemDetail.NumberOfTimesBilled;

            // Dates go through the shared RCBFormUtils helper instead of plain assignment; the
            // start, end, next-billed and markdown dates are read back further down.
            RCBFormUtils.SetDexDateField(LineItemDetailWindow.Fields["ME_Billing_Start_Date"], lineItemDetail.BillingStartDate);
            RCBFormUtils.SetDexDateField(LineItemDetailWindow.Fields["ME_Billing_End_Date"], lineItemDetail.BillingEndDate);
            RCBFormUtils.SetDexDateField(LineItemDetailWindow.Fields["ME_Last_Billed_Date"], lineItemDetail.LastBilledDate);
            RCBFormUtils.SetDexDateField(LineItemDetailWindow.Fields["ME_Next_Billed_Date"], lineItemDetail.NextBilledDate);
            RCBFormUtils.SetDexDateField(LineItemDetailWindow.Fields["Markdown End Date"], lineItemDetail.MarkdownDate);
           
            // Builds the script as text and runs it through the host; the using block disposes the
            // script object after Execute, even if Execute throws.
            using (DexScript script = HostApplication.CreateScript()) {
                // Parameters are declared through Locals.Add and assigned in the script text; the
                // Account Index locals receive the accounts that SOP_Get_Line_Accounts returns.
                script.Locals.Add("iCustomerNumber", DexPrimitiveDataType.String);
                script.Locals.Add("iLocationCode", DexPrimitiveDataType.String);
                script.Locals.Add("iItemNumber", DexPrimitiveDataType.String);
                script.Locals.Add("iNonInventory", DexPrimitiveDataType.Boolean);

                // declare local variable
                script.Append("local 'Account Index' l_INV, l_COGS, l_MARK, l_SALES, l_RETURNS, l_SERVICE, l_INUSE, l_DAMAGE;\r\n");

                // fill local variables
                script.Append("iCustomerNumber = " + DexApplication.EscapeString(_contract.CustomerNumber) + ";\r\n");
                // Each string goes through DexApplication.EscapeString so that a quote inside an
                // item number or site ID cannot end the literal in the generated text.
                script.Append("iLocationCode = " + DexApplication.EscapeString(lineItemDetail.SiteId) + ";\r\n");
                script.Append("iItemNumber = " + DexApplication.EscapeString(lineItemDetail.ItemNumber) + ";\r\n");
                // The boolean becomes a literal 1 or 0; for example, a non-inventory line produces
                // "iNonInventory = 1;".
                script.Append("iNonInventory = " + (lineItemDetail.ItemIsNonInventory ? "1" : "0") + ";\r\n");
                // The setup, customer, location and item records are loaded first because
                // SOP_Get_Line_Accounts takes them as table arguments and must see them filled.
                script.Append("get first table SOP_SETP;\r\n");
                script.Append("get first table IV_SETP;\r\n");
                script.Append("'Customer Number' of table RM_Customer_MSTR = iCustomerNumber;\r\n");
                script.Append("get table RM_Customer_MSTR;\r\n");
                script.Append("'Location Code' of table IV_Location_SETP = iLocationCode;\r\n");
                script.Append("get table IV_Location_SETP;\r\n");
                script.Append("'Item Number' of table IV_Item_MSTR = iItemNumber;\r\n");
                script.Append("get table IV_Item_MSTR;\r\n");
                // The window's currency and quantity formats follow the item's decimal places, but
                // only when the item record was found; otherwise the formats are left unchanged.
                script.Append("if err() = OKAY then\r\n");
                script.Append("'(L) Currency format' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem = 'Decimal Places Currency' of table IV_Item_MSTR;\r\n");
                script.Append("'(L) QTY format' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem = 'Decimal Places QTYS' of table IV_Item_MSTR;\r\n");
                script.Append("end if;\r\n");

                // Called on the form that was opened above, before the account lookups.
                script.Append("call SetupWindowNote of form ME_Recurring_Contract_Entry_DotNet_LineItem;\r\n");

                //// Get all of the GP GL accounts
                script.Append("call SOP_Get_Line_Accounts, 0, iNonInventory, 0, l_INV, l_COGS, l_SALES, l_MARK, l_RETURNS, l_INUSE, l_SERVICE, l_DAMAGE, table SOP_SETP, table RM_Customer_MSTR, table IV_Item_MSTR, table IV_Location_SETP, table IV_SETP;\r\n");

                //// Display the Sales Account and Description information
                script.Append("'Account Index' of table GL_Account_MSTR = l_SALES;\r\n");
                // The sales account index from SOP_Get_Line_Accounts is looked up in
                // GL_Account_MSTR; number and description are shown only if the read succeeds,
                // with no else branch, so a failed read leaves the previous display.
                script.Append("get table GL_Account_MSTR;\r\n");
                script.Append("if err() = OKAY then\r\n");
                script.Append("'(L) Display Sales Account' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem = 'Account Number' of table GL_Account_MSTR;\r\n");
                script.Append("'(L) Display Sales Desc' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem = 'Account Description' of table GL_Account_MSTR;\r\n");
                script.Append("end if;\r\n");

                // Same pattern for the markdown account returned in l_MARK.
                script.Append("'Account Index' of table GL_Account_MSTR = l_MARK;\r\n");
                script.Append("get table GL_Account_MSTR;\r\n");
                script.Append("if err() = OKAY then\r\n");
                script.Append("'(L) Display Markdown Account' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem = 'Account Number' of table GL_Account_MSTR;\r\n");
                script.Append("'(L) Display Markdown Desc' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem = 'Account Description' of table GL_Account_MSTR;\r\n");
                script.Append("end if;\r\n");

                // Same pattern for the cost of sales account returned in l_COGS.
                script.Append("'Account Index' of table GL_Account_MSTR = l_COGS;\r\n");
                script.Append("get table GL_Account_MSTR;\r\n");
                script.Append("if err() = OKAY then\r\n");
                script.Append("'(L) Display Cost Account' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem = 'Account Number' of table GL_Account_MSTR;\r\n");
                script.Append("'(L) Display Cost Desc' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem = 'Account Description' of table GL_Account_MSTR;\r\n");
                script.Append("end if;\r\n");
                // Hides the comment-edited field; its change event is still fired further down.
                script.Append("hide '(L) Comment Edited' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem;\r\n");

                // Runs the text in the context of the add-in's dictionary product, where the form
                // and window names used in the script are resolved.
                script.Execute(ThisApplication.RCBDictionary);
            }

            // The line's stored account indexes are written after the script has shown the default
            // accounts. Firing each index field's change event lets the window react to the line's
            // own index, and this comes after the defaults the script displayed. Each write is
            // followed at once by its change event, so one index's event sees the earlier indexes
            // already set.
            LineItemDetailWindow.Fields["Sales Index"].Value = lineItemDetail.SalesAccountIndex;
            LineItemDetailWindow.Fields["Sales Index"].OnChange();
            LineItemDetailWindow.Fields["Markdown Index"].Value = lineItemDetail.MarkdownAccountIndex;
            LineItemDetailWindow.Fields["Markdown Index"].OnChange();
            LineItemDetailWindow.Fields["Cost Of Sales Index"].Value = lineItemDetail.CostOfSalesAccountIndex;
            LineItemDetailWindow.Fields["Cost Of Sales Index"].OnChange();
            LineItemDetailWindow.Fields["RM AR Account Index"].Value = lineItemDetail.AccountsReceivableAccountIndex;
            LineItemDetailWindow.Fields["RM AR Account Index"].OnChange();

            // These four change events fire on every call, whatever field was edited, once all
            // values and accounts are in place.
            LineItemDetailWindow.Fields["ME_Override_for_Contracted_Price"].OnChange();
            LineItemDetailWindow.Fields["ME_Billing_Frequency"].OnChange();
            LineItemDetailWindow.Fields["(L) Check for Note Present"].OnChange();
            LineItemDetailWindow.Fields["(L) Comment Edited"].OnChange();


            // Update the data structure now
            switch (field) {
                // The field argument names the line property that was edited in the grid. Only
                // these five values fire a host field's change event; any other value fires
                // nothing extra, and the window's values are still read back. For example,
                // "TaxScheduleId" fires the Tax Schedule ID field.
                case "SalespersonId":
                    LineItemDetailWindow.Fields["Salesperson ID"].OnChange();
                    break;
                case "SalesTerritoryId":
                    LineItemDetailWindow.Fields["Sales Territory"].OnChange();
                    break;
                case "ShipAddressCode":
                    LineItemDetailWindow.Fields["Primary Shipto Address Code"].OnChange();
                    break;
                case "ShippingMethodId":
                    LineItemDetailWindow.Fields["Shipping Method"].OnChange();
                    break;
                case "TaxScheduleId":
                    LineItemDetailWindow.Fields["Tax Schedule ID"].OnChange();
                    break;
            }

            // ************************ START of CONTRACT LINE MEMBER SET ************************
            lineItemDetail.ItemNumber = LineItemDetailWindow.Fields["Item Number"].Value as string;

            // Values are read back with direct casts, which unbox exactly. A field holding a
            // different boxed type than the one named throws InvalidCastException, while the
            // string fields read with "as string" give null instead.
            lineItemDetail.ItemIsNonInventory = (bool)LineItemDetailWindow.Fields["ME_Non_Inventory_Item"].Value;
            lineItemDetail.ItemDescription = LineItemDetailWindow.Fields["Item Description"].Value as string;
            lineItemDetail.SiteId = LineItemDetailWindow.Fields["Location Code"].Value as string;
            lineItemDetail.UnitOfMeasureId = LineItemDetailWindow.Fields["U Of M"].Value as string;
            lineItemDetail.ItemQuantity = (decimal)LineItemDetailWindow.Fields["QTY"].Value;
            lineItemDetail.UnitPrice = (decimal)LineItemDetailWindow.Fields["Unit Price"].Value;
            lineItemDetail.PriceLevelId = LineItemDetailWindow.Fields["PriceLevel"].Value as string;
            lineItemDetail.SalespersonId = LineItemDetailWindow.Fields["Salesperson ID"].Value as string;
            lineItemDetail.SalesTerritoryId = LineItemDetailWindow.Fields["Sales Territory"].Value as string;
            lineItemDetail.CommentId = LineItemDetailWindow.Fields["Comment ID"].Value as string;
            lineItemDetail.CommentLineFlag = (bool)LineItemDetailWindow.Fields["RCB_CommentLineFlag"].Value;
            lineItemDetail.UnitCost = (decimal)LineItemDetailWindow.Fields["Unit Cost"].Value;
            // Integer-valued fields come back boxed as Int16; they are unboxed to Int16 first and
            // then converted to the enum, since unboxing must match the stored type.
            lineItemDetail.MarkdownType = (MarkdownType)(Int16)LineItemDetailWindow.Fields["Markdown Type"].Value;
            lineItemDetail.ShippingMethodId = LineItemDetailWindow.Fields["Shipping Method"].Value as string;
            lineItemDetail.TaxScheduleId = LineItemDetailWindow.Fields["Tax Schedule ID"].Value as string;
            lineItemDetail.ShipAddressCode = LineItemDetailWindow.Fields["Primary Shipto Address Code"].Value as string;
            lineItemDetail.ItemClassGroup = (bool)LineItemDetailWindow.Fields["CB_ItemClass_GroupParent"].Value;
            lineItemDetail.ItemClassCode = LineItemDetailWindow.Fields["Item Class Code"].Value as string;
            // Only the value matching the markdown type is copied back: Amount copies the amount,
            // and any other type copies the percent, unboxed as Int16. The other property keeps
            // its earlier value on the line.
            if (lineItemDetail.MarkdownType == MarkdownType.Amount) {
                lineItemDetail.MarkdownAmount = (decimal)LineItemDetailWindow.Fields["Markdown Amount"].Value;
            }
            else {
                lineItemDetail.MarkdownPercent = (Int16)LineItemDetailWindow.Fields["Markdown Percent"].Value;
            }
            lineItemDetail.IsContractPrice = (bool)LineItemDetailWindow.Fields["ME_Override_for_Contracted_Price"].Value;
            // Status, frequency and billing day follow the same unbox-to-Int16-then-convert
            // pattern as the markdown type.
            lineItemDetail.LineItemBillingStatus = (BillingStatus)(Int16)LineItemDetailWindow.Fields["ME_Line_Item_Status"].Value;
            lineItemDetail.ContinuousBilling = (bool)LineItemDetailWindow.Fields["ME_Continuous_Billing"].Value;
            lineItemDetail.LineBillingFrequency = (BillingFrequency)(Int16)LineItemDetailWindow.Fields["ME_Billing_Frequency"].Value;
            lineItemDetail.BillingDay = (BillingDay)(Int16)LineItemDetailWindow.Fields["Billing Day"].Value;
            lineItemDetail.UserDefinedFrequencyDays = (Int16)LineItemDetailWindow.Fields["ME_User_Defined_Days"].Value;
            lineItemDetail.NumberOfPayments = (Int16)LineItemDetailWindow.Fields["ME_Number_of_Payments"].Value;
            lineItemDetail.NumberOfTimesBilled = (Int16)LineItemDetailWindow.Fields["ME_Number_Times_Billed"].Value;
            // The date fields are unboxed as DateTime; these four line dates take whatever the
            // host window holds after the change events.
            lineItemDetail.BillingStartDate = (DateTime)LineItemDetailWindow.Fields["ME_Billing_Start_Date"].Value;
            lineItemDetail.MarkdownDate = (DateTime)LineItemDetailWindow.Fields["Markdown End Date"].Value;
            lineItemDetail.BillingEndDate = (DateTime)LineItemDetailWindow.Fields["ME_Billing_End_Date"].Value;
            lineItemDetail.NextBilledDate = (DateTime)LineItemDetailWindow.Fields["ME_Next_Billed_Date"].Value;
            // Account indexes are unboxed as int, not Int16, so they must be held in the window as
            // 32-bit values.
            lineItemDetail.SalesAccountIndex = (int)LineItemDetailWindow.Fields["Sales Index"].Value;
            lineItemDetail.MarkdownAccountIndex = (int)LineItemDetailWindow.Fields["Markdown Index"].Value;
            lineItemDetail.CostOfSalesAccountIndex = (int)LineItemDetailWindow.Fields["Cost Of Sales Index"].Value;
            lineItemDetail.AccountsReceivableAccountIndex = (int)LineItemDetailWindow.Fields["RM AR Account Index"].Value;
            lineItemDetail.OriginatingUnitCost = (decimal)LineItemDetailWindow.Fields["Originating Unit Cost"].Value;
            lineItemDetail.OriginatingUnitPrice = (decimal)LineItemDetailWindow.Fields["Originating Unit Price"].Value;
            // ************************ END of CONTRACT LINE MEMBER SET ************************

            contractLineGridView.RefreshRow(selectedRows[0]);
            // After the row has been refreshed with the updated line, every expanded detail view
            // in the contract line grid is collapsed.
            contractLineGridView.CollapseAllDetails();
        }

        #endregion
    }
}
