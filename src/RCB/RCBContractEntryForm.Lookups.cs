/*
 * Handles the lookup buttons on the contract entry form and the callbacks that receive what the
 * user picks. Each button click opens a lookup seeded with the box's current text and passes a
 * LookupSelectHandler. The callback writes the chosen value onto _contract, and an
 * ActivityLockException from the setter goes to HandleActivityLockException. Item changes on
 * contract lines are revalidated by setting ItemNumber again. If the item is not assigned to the
 * line's site, a queued Dexterity script offers the item quantities/locations window, and closing
 * that window revalidates the line. The line item detail window's fields copy their values back
 * onto the selected grid line, and the note button queues a script that opens a record note.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

using LannoTro.ActivityTracking;
using LannoTro.GPFramework;
using Jalvanix.DexToNET;
using Jalvanix.DexToNET.Handlers;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.Utils;
using RCB.DataAccess;

namespace RCB
{
	public partial class RCBContractEntryForm : RCBBaseForm
	{
		/// <summary>
		/// Lookup callback that stores the chosen site on the contract; the cast assumes the field
		/// value is a string, and only ActivityLockException is caught.
		/// </summary>
		private void siteIdSelected(DexWindowField selection)
		{
			try
			{
				_contract.SiteId = (string)selection.Value;
			}
			catch (ActivityLockException)
			{
				HandleActivityLockException();
			}
		}

		/// <summary>
		/// Same pattern as siteIdSelected, for the payment terms ID.
		/// </summary>
		private void paymentTermsIdSelected(DexWindowField selection)
		{
			try
			{
				_contract.PaymentTermsId = (string)selection.Value;
			}
			catch (ActivityLockException)
			{
				HandleActivityLockException();
			}
		}

		/// <summary>
		/// Same pattern as siteIdSelected, for the comment ID.
		/// </summary>
		private void commentIdSelected(DexWindowField selection)
		{
			try
			{
				_contract.CommentId = (string)selection.Value;
			}
			catch (ActivityLockException)
			{
				HandleActivityLockException();
			}
		}

		private void arAccountTextBox_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			// The tag is read with as, so a tag that is not a string becomes null and matches no
			// case, leaving the click ignored.
			switch (e.Button.Tag as string)
			{
                case "lookup":
                // Underscores in the box text become spaces before the text seeds the lookup, e.g.
                // "1000_00" is sent as "1000 00".
                string accountNumber = arAccountTextBox.Text.Replace("_", " ");
                // The selection comes back through arAccountLookup_Selected.
                LookupSelectHandler AccountLookupSelectionHandler = new LookupSelectHandler(this.arAccountLookup_Selected);
                // Opens the account lookup over all series, sorted by account; the four boolean
                // flags are passed positionally as given.
                AccountLookup.Open(HostApplication, accountNumber, AccountLookup.DisplaySeries.All,
                        true, false, false, true, AccountLookup.SortOrder.Account, AccountLookupSelectionHandler);
					break;
			}
		}

		private void siteIdTextBox_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			if (e.Button.Tag.Equals("lookup"))
			{
				// The site lookup starts from the typed text, and the selection comes back through
				// siteIdSelected.
				IvLocationCodeLookup.Open(HostApplication, siteIdTextBox.Text, new LookupSelectHandler(siteIdSelected));
			}
		}

		private void paymentTermsIdTextBox_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			if (e.Button.Tag.Equals("lookup"))
			{
				// The selection comes back through paymentTermsIdSelected.
				PaymentTermsLookup.Open(HostApplication, paymentTermsIdTextBox.Text, new LookupSelectHandler(paymentTermsIdSelected));
			}
		}

		private void commentIdTextBox_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			// Two tags are handled: "lookup" opens the comment ID lookup, "expansion" runs
			// CommentIdExpand; any other tag does nothing.
			switch ((string)e.Button.Tag)
			{
                case "lookup":
					CommentIdLookup.Open(HostApplication, commentIdTextBox.Text, new LookupSelectHandler(commentIdSelected));
					break;
				case "expansion":
					CommentIdExpand();
					break;
			}
		}

		private void deferralProfileGroupIdTextBox_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			if (e.Button.Tag.Equals("lookup"))
			{
				// The selection comes back through deferralProfileGroupIdSelected.
				DeferralProfileGroupIdLookup.Open(HostApplication, deferralProfileGroupIdTextBox.Text, new LookupSelectHandler(deferralProfileGroupIdSelected));
			}
		}

		private void documentTypeIdTextBox_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			if (e.Button.Tag.Equals("lookup"))
			{
				// The selected index of the document type combo box is passed along with the typed
				// ID, and the choice returns through documentTypeIdSelected.
				SOPTypeIdLookup.Open(HostApplication, documentTypeComboBox.SelectedIndex, documentTypeIdTextBox.Text, new LookupSelectHandler(documentTypeIdSelected));
			}
		}

		/// <summary>
		/// Unlike the simpler callbacks, an empty selection is rejected: the contract is left
		/// unchanged and message 2154 of the main product is shown instead.
		/// </summary>
		private void deferralProfileGroupIdSelected(DexWindowField selection)
		{
			if (selection.Value.ToString().Length > 0)
			{
				try
				{
					_contract.DeferralProfileGroupId = (string)selection.Value;
				}
				catch (ActivityLockException)
				{
					HandleActivityLockException();
				}
			}
			else
			{
				DexMessageBox.Show(HostApplication.MainProduct, HostApplication.MainProduct.Messages[2154].ToString());
			}
		}

		/// <summary>
		/// Same rule as deferralProfileGroupIdSelected: a non-empty value is stored on the
		/// contract, an empty one shows message 2154.
		/// </summary>
		private void documentTypeIdSelected(DexWindowField selection)
		{
			if (selection.Value.ToString().Length > 0)
			{
				try
				{
					_contract.DocumentTypeId = (string)selection.Value;
				}
				catch (ActivityLockException)
				{
					HandleActivityLockException();
				}
			}
			else
			{
				DexMessageBox.Show(HostApplication.MainProduct, HostApplication.MainProduct.Messages[2154].ToString());
			}
		}

		/// <summary>
		/// Runs when the item quantities/locations window closes. Assigning ItemNumber to itself
		/// runs its setter again, which is how the selected line is revalidated after the user
		/// worked in that window.
		/// </summary>
		private void ItemQtyLoc_Closed(object sender, EventArgs e)
		{
			//Validate individual line
			int[] selectedRows = contractLineGridView.GetSelectedRows();
			// Acts only when exactly one row is selected; with none or several there is no single
			// line to revalidate.
			if (selectedRows != null && selectedRows.Length == 1)
			{
				RCBContractLine line = (RCBContractLine)contractLineGridView.GetRow(selectedRows[0]);
				if (line != null)
				{
					line.ItemNumber = line.ItemNumber;
				}
			}
		}

		/// <summary>
		/// Revalidates the selected line after item maintenance closes. If ItemNumber still carries
		/// an item-not-assigned-to-site exception, the quantities/locations window is offered
		/// again, and its close handler revalidates once more.
		/// </summary>
		private void ItemMaintenance_Closed(object sender, EventArgs e)
		{
			//Validate individual line
			int[] selectedRows = contractLineGridView.GetSelectedRows();
			if (selectedRows != null && selectedRows.Length == 1)
			{
				RCBContractLine line = (RCBContractLine)contractLineGridView.GetRow(selectedRows[0]);
				if (line != null)
				{
					line.ItemNumber = line.ItemNumber;

					//Check if the case of this line is that item was not assigned to the selected site below indicate that a window might be States open letting the user to fix it. Once the User close such window this piece of code will run an validate the data 
					if (line.GetFieldException(typeof(RCBItemNotAssignedToSiteException), "ItemNumber") != null)
					{
						// The script is queued through HostApplication instead of run inside this
						// handler, so it runs after the current event handling has returned.
						HostApplication.QueueInvoke(new MethodInvoker(delegate()
						{
							try
							{
								using (DexScript script = HostApplication.CreateScript())
								{
									// Two 80-character string locals carry the item number and
									// site into the script.
									script.Locals.Add("iItemNumber", DexPrimitiveDataType.DexString80);
									script.Locals.Add("iLocationCode", DexPrimitiveDataType.DexString80);

									// EscapeString quotes the item number and site so characters
									// such as quotes in them cannot break the script text.
									script.Append("iItemNumber = " + DexApplication.EscapeString(line.ItemNumber) + ";\r\n");
									script.Append("iLocationCode = " + DexApplication.EscapeString(line.SiteId) + ";\r\n");
									// The script asks message 2288 with buttons from messages 8
									// and 1. Only if the first button is chosen does it open
									// IV_Item_Qtys_Locs, fill its temp item and location fields,
									// set display options to 1, and run both fields' scripts so
									// the window loads that item at that site.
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

									script.Execute(HostApplication.MainProduct);

									// The window is fetched through the RCB product so its Closed
									// event can be hooked; ItemQtyLoc_Closed then revalidates the
									// line.
									DexWindow lidWindow = HostApplication.Products[RCBConstants.DexRCBProductId].Forms["IV_Item_Qtys_Locs"].Windows["IV_Item_Qtys_Locs"];
									lidWindow.Closed += new EventHandler(ItemQtyLoc_Closed);
								}
							}
							catch
							{ }
						}
						));
					}
				}
			}
		}

		/// <summary>
		/// Runs when the item number editor's value changes. It revalidates the selected line and
		/// offers the quantities/locations window when the item is not assigned to the site, then
		/// applies line defaults and refreshes the row.
		/// </summary>
		private void ItemNumber_EditValueChanged(object sender, EventArgs e)
		{
			int[] selectedRows = contractLineGridView.GetSelectedRows();
			if (selectedRows != null && selectedRows.Length == 1)
			{
				RCBContractLine line = (RCBContractLine)contractLineGridView.GetRow(selectedRows[0]);
				if (line != null)
				{
					line.ItemNumber = line.ItemNumber;

					//Check if the case of this line is that item was not assigned to the selected site below indicate that a window might be States open letting the user to fix it. Once the User close such window this piece of code will run an validate the data 
					if (line.GetFieldException(typeof(RCBItemNotAssignedToSiteException), "ItemNumber") != null)
					{
						// Queued like the matching block in ItemMaintenance_Closed; any exception
						// in the queued work is swallowed by the empty catch.
						HostApplication.QueueInvoke(new MethodInvoker(delegate()
						{
							try
							{
								using (DexScript script = HostApplication.CreateScript())
								{
									script.Locals.Add("iItemNumber", DexPrimitiveDataType.DexString80);
									script.Locals.Add("iLocationCode", DexPrimitiveDataType.DexString80);

									script.Append("iItemNumber = " + DexApplication.EscapeString(line.ItemNumber) + ";\r\n");
									script.Append("iLocationCode = " + DexApplication.EscapeString(line.SiteId) + ";\r\n");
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

									script.Execute(HostApplication.MainProduct);

									DexWindow lidWindow = HostApplication.Products[RCBConstants.DexRCBProductId].Forms["IV_Item_Qtys_Locs"].Windows["IV_Item_Qtys_Locs"];
									lidWindow.Closed += new EventHandler(ItemQtyLoc_Closed);
								}
							}
							catch
							{ }
						}
						));
					}

					// Defaults are applied whether or not the site check found a problem, and the
					// row is redrawn afterwards.
					DefaultLineItems();
					contractLineGridView.RefreshRow(selectedRows[0]);
					contractLineGridView.CollapseAllDetails();
				}
			}
		}

		//Remember whether the Find Panel should be shown
		private void contractLineGridView_Layout(object sender, EventArgs e)
		{
			// Records on each layout pass whether the find panel is in use: true when it is
			// visible or when _EmptyContractHideFind is set, otherwise false.
			if (contractLineGridView.IsFindPanelVisible || _EmptyContractHideFind == true)
			{
				_showFindPanel = true;
				return;
			}
			_showFindPanel = false;
		}

		/// <summary>
		/// Handles the item number cell's buttons. "lookup" opens the item lookup from the cell
		/// text, with itemNumberSelected as the callback. "expansion" opens the line item detail
		/// window and then validates the form.
		/// </summary>
		private void repositoryItemNumberButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			// The text to search for is read from the sender, so only ButtonEdit senders are
			// handled.
			if (sender is ButtonEdit)
			{
				ButtonEdit textBox = sender as ButtonEdit;
				switch ((string)e.Button.Tag)
				{
                    case "lookup":
						IvItemLookup.Open(HostApplication, textBox.Text, new LookupSelectHandler(itemNumberSelected));
						break;

					case "expansion":
						openDexLineItemDetail();
						Validate();
						break;
				}
			}
		}

		/// <summary>
		/// On close of the line item detail window, the handler
		/// ContainerWindow_ActivatedWhileLIDOpen is removed and this form is re-enabled. If the
		/// sender is a DexWindow, its events are unmapped from this form and the form is repainted.
		/// </summary>
		private void LineItemDetailWindow_Closed(object sender, EventArgs e)
		{
			// Removing through a new delegate works because delegate removal matches on target and
			// method, not on the delegate instance.
			ContainerWindow.Activated -= new EventHandler(ContainerWindow_ActivatedWhileLIDOpen);
			Enabled = true;
			if (sender is DexWindow)
			{
				DexWindow window = sender as DexWindow;
				window.UnMapEvents(this);
				Refresh();
			}
		}

		/// <summary>
		/// Same steps as LineItemDetailWindow_Closed, for the payment terms distribution window and
		/// its Activated handler.
		/// </summary>
		private void PTDistributionWindow_Closed(object sender, EventArgs e)
		{
			ContainerWindow.Activated -= new EventHandler(ContainerWindow_ActivatedWhilePTOpen);
			Enabled = true;
			if (sender is DexWindow)
			{
				DexWindow window = sender as DexWindow;
				window.UnMapEvents(this);
				Refresh();
			}
		}

		/// <summary>
		/// Value-change handler for fields on the line item detail window. A field named "(L)
		/// DeleteLineFromRCE" deletes the selected grid rows. Any other field copies the window's
		/// values onto the single selected line.
		/// </summary>
		private void LineItemDetailClosing_ValueChanged(object sender, EventArgs e)
		{
			if (sender is DexWindowField)
			{
				DexWindowField field = sender as DexWindowField;

				int[] selectedRows = contractLineGridView.GetSelectedRows();
				// With zero or several selected rows the handler returns before the final Refresh.
				if (selectedRows == null || selectedRows.Length != 1)
				{
					return;
				}
				RCBContractLine line = (RCBContractLine)contractLineGridView.GetRow(selectedRows[0]);
				if (line == null)
				{
					return;
				}

				try
				{
					switch (field.Name)
					{
						case "(L) DeleteLineFromRCE":
							contractLineGridView.DeleteSelectedRows();
							break;
						default:
							// The window is taken from the field that changed, so every value
							// below is read from the same detail window.
							DexWindow window = field.Window as DexWindow;

							// Each cast must match the field's runtime type; a mismatch throws
							// InvalidCastException, which the catch below does not handle.
							line.ItemNumber = window.Fields["Item Number"].Value as string;
							line.ItemIsNonInventory = (bool)window.Fields["ME_Non_Inventory_Item"].Value;
							line.ItemDescription = window.Fields["Item Description"].Value as string;
							line.SiteId = window.Fields["Location Code"].Value as string;
							line.UnitOfMeasureId = window.Fields["U Of M"].Value as string;
							line.ItemQuantity = (decimal)window.Fields["QTY"].Value;
							line.UnitPrice = (decimal)window.Fields["Unit Price"].Value;
							line.PriceLevelId = window.Fields["PriceLevel"].Value as string;
							line.SalespersonId = window.Fields["Salesperson ID"].Value as string;
							line.SalesTerritoryId = window.Fields["Sales Territory"].Value as string;
							line.CommentId = window.Fields["Comment ID"].Value as string;
							line.CommentLineFlag = (bool)window.Fields["RCB_CommentLineFlag"].Value;
							line.UnitCost = (decimal)window.Fields["Unit Cost"].Value;
							// Enum fields are unboxed as short first and then converted, because a
							// boxed value can only be unboxed to its exact type.
							line.MarkdownType = (MarkdownType)(short)window.Fields["Markdown Type"].Value;
							line.ShippingMethodId = window.Fields["Shipping Method"].Value as string;
							line.TaxScheduleId = window.Fields["Tax Schedule ID"].Value as string;
							line.ShipAddressCode = window.Fields["Primary Shipto Address Code"].Value as string;
							line.ItemClassGroup = (bool)window.Fields["CB_ItemClass_GroupParent"].Value;
							line.ItemClassCode = window.Fields["Item Class Code"].Value as string;
							// Only one markdown value is read, chosen by the MarkdownType set just
							// above: the amount for Amount, the percent for any other type.
							if (line.MarkdownType == MarkdownType.Amount)
							{
								line.MarkdownAmount = (decimal)window.Fields["Markdown Amount"].Value;
							}
							else
							{
								line.MarkdownPercent = (short)window.Fields["Markdown Percent"].Value;
							}
							line.IsContractPrice = (bool)window.Fields["ME_Override_for_Contracted_Price"].Value;
							line.LineItemBillingStatus = (BillingStatus)(short)window.Fields["ME_Line_Item_Status"].Value;
							line.ContinuousBilling = (bool)window.Fields["ME_Continuous_Billing"].Value;
							line.LineBillingFrequency = (BillingFrequency)(short)window.Fields["ME_Billing_Frequency"].Value;
							line.BillingDay = (BillingDay)(short)window.Fields["Billing Day"].Value;
							line.UserDefinedFrequencyDays = (short)window.Fields["ME_User_Defined_Days"].Value;
							line.NumberOfPayments = (short)window.Fields["ME_Number_of_Payments"].Value;
							line.NumberOfTimesBilled = (short)window.Fields["ME_Number_Times_Billed"].Value;
							line.BillingStartDate = (DateTime)window.Fields["ME_Billing_Start_Date"].Value;
							line.BillingEndDate = (DateTime)window.Fields["ME_Billing_End_Date"].Value;
							line.MarkdownDate = (DateTime)window.Fields["Markdown End Date"].Value;
							line.NextBilledDate = (DateTime)window.Fields["ME_Next_Billed_Date"].Value;
							// The four account indexes are unboxed as int, unlike the short-typed
							// status and count fields.
							line.SalesAccountIndex = (int)window.Fields["Sales Index"].Value;
							line.MarkdownAccountIndex = (int)window.Fields["Markdown Index"].Value;
							line.CostOfSalesAccountIndex = (int)window.Fields["Cost Of Sales Index"].Value;
							line.AccountsReceivableAccountIndex = (int)window.Fields["RM AR Account Index"].Value;
							line.OriginatingUnitCost = (decimal)window.Fields["Originating Unit Cost"].Value;
							line.OriginatingUnitPrice = (decimal)window.Fields["Originating Unit Price"].Value;

							// The row is redrawn only after every field has been copied, and
							// detail views are collapsed.
							contractLineGridView.RefreshRow(selectedRows[0]);
							contractLineGridView.CollapseAllDetails();
							break;
					}
				}
				catch (ActivityLockException)
				{
					HandleActivityLockException();
				}
			}
			// Reached for senders that are not window fields and after a handled change; the early
			// returns above skip it.
			Refresh();
		}

		/// <summary>
		/// Item lookup callback. It first checks the item's currency against the contract's
		/// currency and stops with a warning on a mismatch. Otherwise it sets the item on the
		/// selected line, or on a new line if the row has none, runs the site check, applies
		/// defaults and resets the grid focus.
		/// </summary>
		private void itemNumberSelected(DexWindowField selection)
		{
			int[] selectedRows = contractLineGridView.GetSelectedRows();
			if (selectedRows == null || selectedRows.Length != 1)
			{
				return;
			}

			string itemNumber = (string)selection.Value;

			// One-slot result holder that receives the script's return value.
			ArrayDataHandler mcRes = new ArrayDataHandler(1);
			using (DexScript script = HostApplication.CreateScript(mcRes))
			{
				script.Locals.Add("l_MCStatus", DexPrimitiveDataType.DexInt);
				// Builds a call to RCB_VerifyItemCurrency with the escaped item number, the
				// escaped contract currency and l_MCStatus as the output.
				script.Append("call RCB_VerifyItemCurrency,");
				script.AppendEscapedString(itemNumber);
				script.Append(",\r\n");
				script.AppendEscapedString(_contract.CurrencyId);
				script.Append(",l_MCStatus;");
				// The return statement puts l_MCStatus into slot 0 of mcRes, which is read once
				// the script has executed.
				script.AddIntegerReturnStatement("l_MCStatus");
				script.Execute(HostApplication.Products[RCBConstants.DexRCBProductId]);

				short lineStatus = mcRes.GetInt16(0);
				// Only a status of 1 is treated as a mismatch; it shows the warning and leaves the
				// line untouched, and any other value lets the selection proceed.
				if (lineStatus == 1)
				{
					DexMessageBox.Show(HostApplication, Warnings.InvalidCurrencyForItem);
					return;
				}
			}
			RCBContractLine line = (RCBContractLine)contractLineGridView.GetRow(selectedRows[0]);
			try
			{
				// A selected row with no line object gets a new line added to the contract, and
				// the grid takes focus.
				if (line == null)
				{
					line = _contract.Lines.Add();
					contractLineGridView.Focus();
				}
				// Class code and description are cleared before the item is set, so values from
				// the previous item are not left on the line.
				line.ItemClassCode = "";
				line.ItemDescription = "";
				line.ItemNumber = (string)selection.Value;
			}
			catch (ActivityLockException)
			{
				HandleActivityLockException();
				// Returning here skips the site check, defaults and refresh when the line is
				// locked.
				return;
			}

			//Set up this object to receive notification that the user has responded to our message box
			if (line.GetFieldException(typeof(RCBItemNotAssignedToSiteException), "ItemNumber") != null)
			{
				// Same queued prompt as in ItemMaintenance_Closed, offering the
				// quantities/locations window for this line's item and site.
				HostApplication.QueueInvoke(new MethodInvoker(delegate()
				{
					try
					{
						using (DexScript script = HostApplication.CreateScript())
						{
							script.Locals.Add("iItemNumber", DexPrimitiveDataType.DexString80);
							script.Locals.Add("iLocationCode", DexPrimitiveDataType.DexString80);

							script.Append("iItemNumber = " + DexApplication.EscapeString(line.ItemNumber) + ";\r\n");
							script.Append("iLocationCode = " + DexApplication.EscapeString(line.SiteId) + ";\r\n");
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

							script.Execute(HostApplication.MainProduct);

							DexWindow lidWindow = HostApplication.Products[RCBConstants.DexRCBProductId].Forms["IV_Item_Qtys_Locs"].Windows["IV_Item_Qtys_Locs"];
							lidWindow.Closed += new EventHandler(ItemQtyLoc_Closed);
						}
					}
					catch
					{ }
				}
				));
			}
			DefaultLineItems();
			contractLineGridView.RefreshRow(selectedRows[0]);
			contractLineGridView.CollapseAllDetails();
            // Reopens the editor on the focused cell after the refresh.
            contractLineGridView.ShowEditor();

            //Clear the find filter and return to the new item row
            if (contractLineGridView.IsFindPanelVisible && contractLineGridView.FindFilterText != "")
            {
                // Clearing the filter and then focusing the item number column of the new item row
                // moves the cursor there. A second ShowEditor is needed because focus has moved
                // since the first one.
                contractLineGridView.ApplyFindFilter("");
                contractLineGridView.Focus();
                contractLineGridView.FocusedRowHandle = GridControl.NewItemRowHandle;
                contractLineGridView.FocusedColumn = itemNumberGridColumn;
                contractLineGridView.ShowEditor();
            }
		}

		private void customerIdTextbox_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			if (e.Button.Tag.Equals("lookup"))
			{
				// The customer lookup is seeded with the typed ID and an empty second search
				// value; the result returns through customerSelected.
				CustomerLookup.Open(HostApplication, customerIdTextbox.Text, "", new LookupSelectHandler(customerSelected));
			}
		}

		private void customerSelected(DexWindowField selection)
		{
			try
			{
				// Same pattern as siteIdSelected, storing the customer number.
				_contract.CustomerNumber = (string)selection.Value;
			}
			catch (ActivityLockException)
			{
				HandleActivityLockException();
			}
		}

		// Validate the line that was being edited when the cell loses focus
		private void mainContractLineGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			// Validation runs only when focus moves onto the new item row; moves between existing
			// rows skip it.
			if (contractLineGridView.IsNewItemRow(e.FocusedRowHandle))
			{
				// The cast uses as, so a previous handle with no contract line gives null and
				// nothing is validated.
				RCBContractLine editingLine = contractLineGridView.GetRow(e.PrevFocusedRowHandle) as RCBContractLine;
				if (editingLine != null)
				{
					editingLine.Validate();
				}
			}
		}

		private void contractNumberTextBox_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			// Two tags are handled: "lookup" opens the contract lookup and "note" queues the
			// record note.
			switch ((string)e.Button.Tag)
			{
				case "lookup":
					{
						// Convert.ToString turns a null sort selection into an empty string rather
						// than throwing.
						string searchClassName = Convert.ToString(contractSortByBarEditItem.EditValue);

						// The contract lookup is seeded with the header fields and the sort
						// choice, and the choice returns through contractSelected.
						ContractLookup.Open(HostApplication, contractNumberTextBox.Text, customerIdTextbox.Text, customerNameTextbox.Text, customerPoNumberTextBox.Text, customerPoDateEdit.DateTime, nextBillingDateEdit.DateTime, contractClassIdTextBox.Text, searchClassName, new LookupSelectHandler(contractSelected));
					}
					break;
				case "note":
					//Wait for the current method to exit so we're not blocked by the data entry of the main window.
					HostApplication.QueueInvoke(new OpenNoteHandler(openRecordNote));
					break;
			}
		}

		/// <summary>
		/// Validates the form, then requires a contract number that is not blank after trimming. It
		/// calls OpenNote with that number and the current note index, and stores the index the
		/// script returns.
		/// </summary>
		private void openRecordNote()
		{
			Validate();
			if (_contract.ContractNumber.Trim().Length == 0)
			{
				DexMessageBox.Show(HostApplication, Messages.ValidContractNumberRequired);
			}
			else
			{
				ArrayDataHandler mcRes = new ArrayDataHandler(1);
				using (DexScript script = HostApplication.CreateScript(mcRes))
				{
					// A currency-typed local holds the note index so it comes back as a decimal
					// through mcRes.
					script.Locals.Add("oNoteIndex", DexPrimitiveDataType.DexCurrency);
					script.Append("oNoteIndex = OpenNote(");
					script.AppendEscapedString(_contract.ContractNumber);
					// InvariantCulture keeps "." as the decimal separator, so an index of 12.5 is
					// written as "12.5" even under a comma-decimal culture.
					script.Append("," + _contract.NoteIndex.ToString(CultureInfo.InvariantCulture) + ");\r\n");
					script.AddCurrencyReturnStatement("oNoteIndex");
					script.Execute(HostApplication.Products[RCBConstants.DexRCBProductId]);

					// The returned index is stored on the contract, so the next call passes the
					// index the script gave back.
					_contract.NoteIndex = mcRes.GetDecimal(0);
				}
			}
		}
	}
}
