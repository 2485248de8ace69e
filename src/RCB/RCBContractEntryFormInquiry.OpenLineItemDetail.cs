/*
 * Opens the host application's line item detail window for the one contract line selected in the
 * grid, filled from that line and the current contract. Missing key values stop it before anything
 * opens. Otherwise it attaches handlers for the window's close-related fields and its Closed
 * event, opens the window, disables this form and watches the container window's activation. It
 * then copies the row's values into the window fields and runs two Dexterity scripts, one for the
 * billing day dropdown and one for number formats and default account displays. Finally it sets
 * the stored account indexes and fires change scripts so the window reacts to the loaded values.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using RCB;
using RCB.DataAccess;
using Jalvanix.DexToNET;
using System.ComponentModel;
using LannoTro.GPFramework;

namespace RCB
{
	public partial class RCBContractEntryFormInquiry : RCBBaseForm
	{
		/// <summary>
		/// Returns without effect unless exactly one grid row is selected and the contract and line
		/// carry the keys that the window and the lookup script depend on.
		/// </summary>
		private void openDexLineItemDetail()
		{
			int[] rows = contractLineGridView.GetSelectedRows();
			// Selecting no rows or several rows is ignored rather than guessing which line to
			// show.
			if (rows == null || rows.Length != 1)
			{
				return;
			}
			RCBContractLine row = (RCBContractLine)contractLineGridView.GetRow(rows[0]);
			if (row == null)
			{
				return;
			}
			// A blank contract number, customer number, item number or site ends the method here,
			// before any handler is attached or the window is opened.
			if (_contract.ContractNumber == "")
			{
				return;
			}
			if (_contract.CustomerNumber == "")
			{
				return;
			}
			if (row.ItemNumber == "")
			{
				return;
			}
			if (row.SiteId == "")
			{
				return;
			}
			// The handlers are attached before Open, so close-related field changes and the Closed
			// event are caught from the moment the window is shown.
			DexWindow liWin = LineItemDetailWindow;
			liWin.Fields["(L) DeleteLineFromRCE"].ValueChanged += new EventHandler(LineItemDetailClosing_ValueChanged);
			liWin.Fields["(L) SaveToRCE"].ValueChanged += new EventHandler(LineItemDetailClosing_ValueChanged);
			liWin.Closed += new EventHandler(LineItemDetailWindow_Closed);
			liWin.Open();
			// This form stays disabled while the detail window is open, and the container window's
			// Activated event is watched for that period.
			this.Enabled = false;
			this.ContainerWindow.Activated += new EventHandler(ContainerWindow_ActivatedWhileLIDOpen);
			// Fields are written after Open, once the window exists in the host.
			liWin.Fields["ME_Contract_Number"].Value = _contract.ContractNumber;
			liWin.Fields["Customer Number"].Value = _contract.CustomerNumber;
			liWin.Fields["Currency ID"].Value = _contract.CurrencyId;
			liWin.Fields["Line Item Sequence"].Value = row.LineSequence;
			liWin.Fields["Item Number"].Value = row.ItemNumber;
			// The non-inventory flag is always written; its change script is fired only when true.
			liWin.Fields["ME_Non_Inventory_Item"].Value = row.ItemIsNonInventory;
			if (row.ItemIsNonInventory)
			{
				liWin.Fields["ME_Non_Inventory_Item"].OnChange();
			}
			liWin.Fields["Item Description"].Value = row.ItemDescription;
			liWin.Fields["Location Code"].Value = row.SiteId;
			liWin.Fields["U Of M"].Value = row.UnitOfMeasureId;
			// OldQuantity and QTY get the same starting value, so they match until QTY is edited
			// in the window.
			liWin.Fields["(L) OldQuantity"].Value = row.ItemQuantity;
			liWin.Fields["QTY"].Value = row.ItemQuantity;
			liWin.Fields["Unit Price"].Value = row.UnitPrice;
			liWin.Fields["PriceLevel"].Value = row.PriceLevelId;
			liWin.Fields["Salesperson ID"].Value = row.SalespersonId;
			liWin.Fields["Sales Territory"].Value = row.SalesTerritoryId;
			liWin.Fields["RCB_CommentLineFlag"].Value = row.CommentLineFlag;
			liWin.Fields["Comment ID"].Value = row.CommentId;
			liWin.Fields["Unit Cost"].Value = row.UnitCost;
			liWin.Fields["Markdown Amount"].Value = row.MarkdownAmount;
			liWin.Fields["Markdown Percent"].Value = row.MarkdownPercent;
			// Markdown type, line status, billing frequency and billing day are wrapped values, so
			// their underlying Value is what gets written.
			liWin.Fields["Markdown Type"].Value = row.MarkdownType.Value;
			liWin.Fields["Extended Price"].Value = row.ExtendedPrice;
			liWin.Fields["ME_Override_for_Contracted_Price"].Value = row.IsContractPrice;
			liWin.Fields["ME_Line_Item_Status"].Value = row.LineItemBillingStatus.Value;
			liWin.Fields["ME_Billing_Frequency"].Value = row.LineBillingFrequency.Value;
			liWin.Fields["Shipping Method"].Value = row.ShippingMethodId;
			liWin.Fields["Tax Schedule ID"].Value = row.TaxScheduleId;
			liWin.Fields["Primary Shipto Address Code"].Value = row.ShipAddressCode;
			liWin.Fields["Originating Unit Cost"].Value = row.OriginatingUnitCost;
			liWin.Fields["Originating Unit Price"].Value = row.OriginatingUnitPrice;
			using (DexScript script = HostApplication.CreateScript())
			{
				script.Append("set '(L) Billing Day DDL' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem ");
				// The billing day is put into the script text as a number. For example, a
				// BillingDay value of 15 produces "to BillingDayToDDL(15);", which sets the
				// dropdown from the host-side function's result.
				script.Append("to BillingDayToDDL(" + row.BillingDay.Value.ToString() + ");\r\n");
				// This script runs against the RCB product, while the later lookup script runs in
				// the RCB dictionary.
				script.Execute(HostApplication.Products[RCBConstants.DexRCBProductId]);
			}
			// The numeric Billing Day field is set after its dropdown, so both hold the same day.
			liWin.Fields["Billing Day"].Value = row.BillingDay.Value;
			liWin.Fields["ME_User_Defined_Days"].Value = row.UserDefinedFrequencyDays;
			liWin.Fields["ME_Continuous_Billing"].Value = row.ContinuousBilling;

			liWin.Fields["ME_Number_of_Payments"].Value = row.NumberOfPayments;
			liWin.Fields["ME_Number_Times_Billed"].Value = row.NumberOfTimesBilled;
			// Date fields go through SetDexDateField rather than direct assignment.
			RCBFormUtils.SetDexDateField(liWin.Fields["ME_Billing_Start_Date"], row.BillingStartDate);
			RCBFormUtils.SetDexDateField(liWin.Fields["ME_Billing_End_Date"], row.BillingEndDate);
			RCBFormUtils.SetDexDateField(liWin.Fields["ME_Last_Billed_Date"], row.LastBilledDate);
			RCBFormUtils.SetDexDateField(liWin.Fields["ME_Next_Billed_Date"], row.NextBilledDate);
			RCBFormUtils.SetDexDateField(liWin.Fields["Markdown End Date"], row.MarkdownDate);
			//Perform lookups and calls that initialize the lookup.
			using (DexScript script = HostApplication.CreateScript())
			{
				// Script locals are declared as Dexterity types and then assigned literal values.
				// Strings are escaped before being put into the script text.
				script.Locals.Add("iCustomerNumber", DexPrimitiveDataType.Char);
				script.Locals.Add("iLocationCode", DexPrimitiveDataType.Char);
				script.Locals.Add("iItemNumber", DexPrimitiveDataType.Char);
				script.Locals.Add("iNonInventory", DexPrimitiveDataType.Boolean);
				script.Append("local 'Account Index' l_INV, l_COGS, l_MARK, l_SALES, l_RETURNS, l_SERVICE, l_INUSE, l_DAMAGE;\r\n");
				script.Append("iCustomerNumber = " + DexApplication.EscapeString(_contract.CustomerNumber) + ";\r\n");
				script.Append("iLocationCode = " + DexApplication.EscapeString(row.SiteId) + ";\r\n");
				script.Append("iItemNumber = " + DexApplication.EscapeString(row.ItemNumber) + ";\r\n");
				// The boolean is written as 1 or 0, the form the script assignment takes.
				script.Append("iNonInventory = " + ((row.ItemIsNonInventory) ? "1" : "0") + ";\r\n");
				// Reading the first record of the sales and inventory setup tables puts them in
				// the buffers that SOP_Get_Line_Accounts receives below.
				script.Append("get first table SOP_SETP;\r\nget first table IV_SETP;\r\n");
				script.Append("'Customer Number' of table RM_Customer_MSTR = iCustomerNumber;\r\n");
				script.Append("get table RM_Customer_MSTR;\r\n");
				script.Append("'Location Code' of table IV_Location_SETP = iLocationCode;\r\n");
				script.Append("get table IV_Location_SETP;\r\n");
				script.Append("'Item Number' of table IV_Item_MSTR = iItemNumber;\r\n");
				script.Append("get table IV_Item_MSTR;\r\n");
				// The currency and quantity decimal formats are copied only when the item record
				// was found; otherwise the window keeps its current formats.
				script.Append("if err() = OKAY then\r\n");
				script.Append("'(L) Currency format' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem = 'Decimal Places Currency' of table IV_Item_MSTR;\r\n");
				script.Append("'(L) QTY format' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem = 'Decimal Places QTYS' of table IV_Item_MSTR;\r\n");
				script.Append("end if;\r\n");
				script.Append("call SetupWindowNote of form ME_Recurring_Contract_Entry_DotNet_LineItem;\r\n");
				// SOP_Get_Line_Accounts fills the account index locals from the setup, customer,
				// item and location buffers read above.
				script.Append("call SOP_Get_Line_Accounts, 0, iNonInventory, 0, ");
				script.Append("l_INV, l_COGS, l_SALES, l_MARK, l_RETURNS, l_INUSE, l_SERVICE, l_DAMAGE, ");
				script.Append("table SOP_SETP, table RM_Customer_MSTR, table IV_Item_MSTR, table IV_Location_SETP, table IV_SETP;\r\n");
				// The sales, markdown and cost accounts are each looked up in turn. Their number
				// and description are displayed only when the lookup succeeds; the other returned
				// indexes are not displayed.
				script.Append("'Account Index' of table GL_Account_MSTR = l_SALES;\r\n");
				script.Append("get table GL_Account_MSTR;\r\n");
				script.Append("if err() = OKAY then\r\n");
				script.Append("'(L) Display Sales Account' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem = 'Account Number' of table GL_Account_MSTR;\r\n");
				script.Append("'(L) Display Sales Desc' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem = 'Account Description' of table GL_Account_MSTR;\r\nend if;\r\n");
				script.Append("'Account Index' of table GL_Account_MSTR = l_MARK;\r\n");
				script.Append("get table GL_Account_MSTR;\r\nif err() = OKAY then\r\n");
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
				// Everything above runs as one script, so the table buffers stay loaded between
				// the reads and the account call.
				script.Execute(ThisApplication.RCBDictionary);
			}
			// The row's saved account indexes are assigned after the script has shown the default
			// accounts. Each OnChange runs that field's change script so the window reacts to the
			// saved value.
			liWin.Fields["Sales Index"].Value = row.SalesAccountIndex;
			liWin.Fields["Sales Index"].OnChange();
			liWin.Fields["Markdown Index"].Value = row.MarkdownAccountIndex;
			liWin.Fields["Markdown Index"].OnChange();
			liWin.Fields["Cost Of Sales Index"].Value = row.CostOfSalesAccountIndex;
			liWin.Fields["Cost Of Sales Index"].OnChange();
			liWin.Fields["RM AR Account Index"].Value = row.AccountsReceivableAccountIndex;
			liWin.Fields["RM AR Account Index"].OnChange();
			// Setting a value from code does not count as a user edit, so these change scripts are
			// fired explicitly to let the window react to the loaded price override, frequency,
			// note and comment state.
			liWin.Fields["ME_Override_for_Contracted_Price"].OnChange();
			liWin.Fields["ME_Billing_Frequency"].OnChange();
			liWin.Fields["(L) Check for Note Present"].OnChange();
			liWin.Fields["(L) Comment Edited"].OnChange();
			// Both this form and the detail window are redrawn so the loaded values and the
			// disabled state appear at once.
			this.Refresh();
			liWin.Refresh();
		}
	}
}
