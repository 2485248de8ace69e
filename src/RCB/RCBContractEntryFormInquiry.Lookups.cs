/*
 * Handles the lookup, expansion and note buttons on the contract header fields and the contract
 * line grid, and applies the value picked in each host lookup to the bound _contract or to its
 * single selected line. Selection callbacks assign through contract or line properties, and any
 * ActivityLockException those setters raise goes to HandleActivityLockException. Several paths
 * build host scripts through HostApplication.CreateScript and read results back through an
 * ArrayDataHandler. The line-item-detail and payment-terms windows disable this form while they
 * are open; their Closed handlers unhook the matching Activated handler, enable the form again and
 * unmap the window's events.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using LannoTro.ActivityTracking;
using LannoTro.GPFramework;
using RCB.DataAccess;
using Jalvanix.DexToNET;
using Jalvanix.DexToNET.Handlers;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using System.ComponentModel;

namespace RCB
{
	public partial class RCBContractEntryFormInquiry : RCBBaseForm
	{
		/// <summary>
		/// Only a button tagged "lookup" opens the location lookup, seeded with the current text,
		/// and the chosen code comes back through siteIdSelected.
		/// </summary>
		private void siteIdTextBox_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
             if (e.Button.Tag.Equals("lookup"))
             {
                 IvLocationCodeLookup.Open(HostApplication, siteIdTextBox.Text,
                                             new LookupSelectHandler(siteIdSelected));
            }
		}

        private void paymentTermsIdTextBox_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Tag.Equals("lookup"))
            {
                PaymentTermsLookup.Open(HostApplication, paymentTermsIdTextBox.Text,
                                            new LookupSelectHandler(paymentTermsIdSelected));
            }
        }

        private void commentIdTextBox_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The tag is read with "as string", so a button without a string tag matches neither
            // case and does nothing.
            switch (e.Button.Tag as string)
            {
                case "lookup":
                    CommentIdLookup.Open(HostApplication, commentIdTextBox.Text,
                                                new LookupSelectHandler(commentIdSelected));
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
                DeferralProfileGroupIdLookup.Open(HostApplication, deferralProfileGroupIdTextBox.Text,
                                                new LookupSelectHandler(deferralProfileGroupIdSelected));
            }
        }

        /// <summary>
        /// An empty selection is not assigned; host message 2154 is shown instead. A non-empty
        /// value goes through the contract setter, which may raise ActivityLockException.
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
            else DexMessageBox.Show(HostApplication.MainProduct, HostApplication.MainProduct.Messages[2154].ToString());
        }

		/// <summary>
		/// Copies the grid's current find-panel visibility into _showFindPanel on every layout
		/// event, so the field always tracks the last layout.
		/// </summary>
		private void contractLineGridView_Layout(object sender, EventArgs e)
		{
			// Store whether the find panel is visible
			if (contractLineGridView.IsFindPanelVisible)
			{
				_showFindPanel = true;
			}
			else
			{
				_showFindPanel = false;
			}
		}

		/// <summary>
		/// The same repository editor serves every row, so the sender is checked and cast to read
		/// the text of the editor that raised the click.
		/// </summary>
		private void repositoryItemNumberButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			if (sender is DevExpress.XtraEditors.ButtonEdit)
			{
				var control = sender as DevExpress.XtraEditors.ButtonEdit;
				switch (e.Button.Tag as string)
				{
					case "lookup":
						IvItemLookup.Open(HostApplication, control.Text,
										new LookupSelectHandler(itemNumberSelected));
						break;
					case "expansion":
						// Validate runs before the detail window opens, so the value still being
						// edited in the grid is validated first.
						Validate();
						openDexLineItemDetail();
						break;
				}
			}
		}

		/// <summary>
		/// Removing with a new delegate works because delegates compare equal by target and method,
		/// so this detaches the Activated handler used while the detail window was open.
		/// </summary>
		private void LineItemDetailWindow_Closed(object sender, System.EventArgs e)
		{
			ContainerWindow.Activated -= new System.EventHandler(this.ContainerWindow_ActivatedWhileLIDOpen);
			Enabled = true;
			if (sender is DexWindow)
			{
				var window = sender as DexWindow;
				window.UnMapEvents(this);
                Refresh();
			}
		}

		/// <summary>
		/// Mirrors LineItemDetailWindow_Closed for the payment-terms distribution window, detaching
		/// its own Activated handler instead.
		/// </summary>
		private void PTDistributionWindow_Closed(object sender, System.EventArgs e)
		{
			ContainerWindow.Activated -= new System.EventHandler(this.ContainerWindow_ActivatedWhilePTOpen);
			Enabled = true;
			if (sender is DexWindow)
			{
				var window = sender as DexWindow;
				window.UnMapEvents(this);
                Refresh();
			}
		}

		/// <summary>
		/// Receives a field change from the line item detail window. A field named "(L)
		/// DeleteLineFromRCE" deletes the selected grid row; any other field copies every
		/// detail-window value onto the selected line. It needs exactly one selected row with a
		/// bound line, and an early return also skips the final Refresh.
		/// </summary>
		private void LineItemDetailClosing_ValueChanged(object sender, System.EventArgs e)
		{
			if (sender is DexWindowField)
			{
				var field = sender as DexWindowField;
				var entriesToUpdate = contractLineGridView.GetSelectedRows();
				if (entriesToUpdate == null || entriesToUpdate.Length != 1)
				{
					return;
				}
				var line = (RCBContractLine)contractLineGridView.GetRow(entriesToUpdate[0]);
				if (line == null) return;
				try
				{
					if (field.Name == "(L) DeleteLineFromRCE")
					{
						contractLineGridView.DeleteSelectedRows();
					}
					else
					{
						// Every read casts the boxed value directly, so a field whose value has a
						// different runtime type throws InvalidCastException, which is not caught
						// here.
						var w = field.Window as DexWindow;
						line.ItemNumber = w.Fields["Item Number"].Value as string;
						line.ItemIsNonInventory = (bool)w.Fields["ME_Non_Inventory_Item"].Value;
						line.ItemDescription = w.Fields["Item Description"].Value as string; 
						line.SiteId = w.Fields["Location Code"].Value as string;
						line.UnitOfMeasureId = w.Fields["U Of M"].Value as string;
						line.ItemQuantity = (decimal)w.Fields["QTY"].Value;
						line.UnitPrice = (decimal)w.Fields["Unit Price"].Value;
						line.PriceLevelId = w.Fields["PriceLevel"].Value as string;
						line.SalespersonId = w.Fields["Salesperson ID"].Value as string;
						line.SalesTerritoryId = w.Fields["Sales Territory"].Value as string;
						line.CommentId = w.Fields["Comment ID"].Value as string;
						line.CommentLineFlag = (bool)w.Fields["RCB_CommentLineFlag"].Value;
						line.UnitCost = (decimal)w.Fields["Unit Cost"].Value;
						// Enum-valued fields are unboxed as short and then converted, so these
						// window fields must hold Int16 values.
						line.MarkdownType = (MarkdownType)(short)w.Fields["Markdown Type"].Value;
						line.ShippingMethodId = w.Fields["Shipping Method"].Value as string;
						line.TaxScheduleId = w.Fields["Tax Schedule ID"].Value as string;
						line.ShipAddressCode = w.Fields["Primary Shipto Address Code"].Value as string;
						// Only one markdown value is copied: Amount reads "Markdown Amount", and
						// every other type reads "Markdown Percent" as a short.
						if (line.MarkdownType == MarkdownType.Amount)
						{
							line.MarkdownAmount = (decimal)w.Fields["Markdown Amount"].Value;
						}
						else
						{
							line.MarkdownPercent = (short)w.Fields["Markdown Percent"].Value;
						}
						line.IsContractPrice = (bool)w.Fields["ME_Override_for_Contracted_Price"].Value;
						line.LineItemBillingStatus = (BillingStatus)(short)w.Fields["ME_Line_Item_Status"].Value;
						line.ContinuousBilling = (bool)w.Fields["ME_Continuous_Billing"].Value;
						line.LineBillingFrequency = (BillingFrequency)(short)w.Fields["ME_Billing_Frequency"].Value;
						line.BillingDay = (BillingDay)(short)w.Fields["Billing Day"].Value;
						line.UserDefinedFrequencyDays = (short)w.Fields["ME_User_Defined_Days"].Value;
						line.NumberOfPayments = (short)w.Fields["ME_Number_of_Payments"].Value;
						line.NumberOfTimesBilled = (short)w.Fields["ME_Number_Times_Billed"].Value;
						line.BillingStartDate = (DateTime)w.Fields["ME_Billing_Start_Date"].Value;
						line.BillingEndDate = (DateTime)w.Fields["ME_Billing_End_Date"].Value;
						line.MarkdownDate = (DateTime)w.Fields["Markdown End Date"].Value;
						line.NextBilledDate = (DateTime)w.Fields["ME_Next_Billed_Date"].Value;
						line.SalesAccountIndex = (int)w.Fields["Sales Index"].Value;
						line.MarkdownAccountIndex = (int)w.Fields["Markdown Index"].Value;
						line.CostOfSalesAccountIndex = (int)w.Fields["Cost Of Sales Index"].Value;
						line.AccountsReceivableAccountIndex = (int)w.Fields["RM AR Account Index"].Value;
                        line.OriginatingUnitCost = (decimal)w.Fields["Originating Unit Cost"].Value;
                        line.OriginatingUnitPrice = (decimal)w.Fields["Originating Unit Price"].Value;

                        // Redraws the edited row so the grid shows the values just copied onto the
                        // line.
                        contractLineGridView.RefreshRow(entriesToUpdate[0]);
                    }
				}
				catch (ActivityLockException)
				{
					HandleActivityLockException();
				}
			}
            Refresh();
		}

		/// <summary>
		/// Runs when an item is picked for the selected line. It checks the item's currency against
		/// the contract first, then assigns the item, queues a prompt if the item is not assigned
		/// to the line's site, applies line defaults and refreshes the row.
		/// </summary>
		private void itemNumberSelected(DexWindowField selection)
		{
			var entriesToUpdate = contractLineGridView.GetSelectedRows();
			if (entriesToUpdate == null || entriesToUpdate.Length != 1)
			{
				return;
			}

            var itemNumber = (string)selection.Value;
            // One slot receives the script's return value, which AddIntegerReturnStatement sends
            // back and GetInt16(0) reads.
            var handler = new ArrayDataHandler(1);
            using (DexScript script = HostApplication.CreateScript(handler))
            {
                script.Locals.Add("l_MCStatus", DexPrimitiveDataType.Int16);

                // The call is built as text, so the item number and currency id go in through
                // AppendEscapedString, which writes them as escaped string literals.
                script.Append("call RCB_VerifyItemCurrency,");
                script.AppendEscapedString(itemNumber);
                script.Append(",\r\n");
                script.AppendEscapedString(_contract.CurrencyId);
                script.Append(",l_MCStatus;");
                script.AddIntegerReturnStatement("l_MCStatus");
                script.Execute(HostApplication.Products[RCBConstants.DexRCBProductId]);

                var returnValue = handler.GetInt16(0);
                // A status of 1 shows the invalid-currency warning and returns before any line is
                // created or changed.
                if (returnValue == 1)
                {
                    DexMessageBox.Show(HostApplication, Warnings.InvalidCurrencyForItem);
                    return;
                }
            }

            var line = (RCBContractLine)contractLineGridView.GetRow(entriesToUpdate[0]);

			try
			{
				// With no bound line for the selected handle, a new line is appended to the
				// contract and the grid regains focus before the item is set.
				if (line == null)
				{
					line = _contract.Lines.Add();
					contractLineGridView.Focus();
				}

                line.ItemNumber = (string)selection.Value;
            }
			catch (ActivityLockException)
			{
				HandleActivityLockException();
                return;
			}

			// The item setter records RCBItemNotAssignedToSiteException as a field exception on
			// ItemNumber, so this checks that record rather than catching an exception.
			if (line.GetFieldException(typeof(RCBItemNotAssignedToSiteException), "ItemNumber") != null)
			{
				// The script is queued through QueueInvoke instead of run here, and the closure
				// reads line.ItemNumber and line.SiteId when it runs.
				HostApplication.QueueInvoke(new MethodInvoker(() =>
				{
                    try
                    {
                        using (var script = HostApplication.CreateScript())
                        {
                            script.Locals.Add("iItemNumber", DexPrimitiveDataType.String);
                            script.Locals.Add("iLocationCode", DexPrimitiveDataType.String);

                            script.Append("iItemNumber = " + DexApplication.EscapeString(line.ItemNumber) + ";\r\n");
                            script.Append("iLocationCode = " + DexApplication.EscapeString(line.SiteId) + ";\r\n");

                            // If the first button of the host question is pressed, this opens
                            // IV_Item_Qtys_Locs, fills its temporary item and location fields,
                            // sets display option 1 and runs both fields' change scripts so the
                            // window loads that item at that site.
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
                        }
                    }
                    catch
                    {
                    }
                }));
			}

            // Line defaults are applied even when the site prompt has been queued.
            DefaultLineItems();

			// force refresh of the change line focus
			contractLineGridView.RefreshRow(entriesToUpdate[0]);
		}

		private void customerIdTextbox_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			if (e.Button.Tag.Equals("lookup"))
			{
				// Opens the customer lookup seeded with the typed id; the third argument is passed
				// as an empty string.
				CustomerLookup.Open(HostApplication, customerIdTextbox.Text, "",
									new LookupSelectHandler(customerSelected));
			}
		}

		/// <summary>
		/// Assigns the picked customer through the contract setter, so a locked contract is
		/// reported through HandleActivityLockException.
		/// </summary>
		private void customerSelected(DexWindowField selection)
		{
			try
			{
				_contract.CustomerNumber = (string)selection.Value;
			}
			catch (ActivityLockException)
			{
				HandleActivityLockException();
			}
		}

		private void mainContractLineGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			// When moving to the "new item" row, validate the previously focused contract line.
			if (contractLineGridView.IsNewItemRow(e.FocusedRowHandle))
			{
                // The previous handle may not map to a contract line, so the "as" cast and null
                // check skip validation in that case.
                RCBContractLine priorRow = contractLineGridView.GetRow(e.PrevFocusedRowHandle) as RCBContractLine;
				if (priorRow != null)
				{
					priorRow.Validate();
				}
			}
		}

		private void contractNumberTextBox_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			switch (e.Button.Tag as string)
			{
				case "lookup":
					// Convert.ToString turns a null EditValue into an empty string, so the lookup
					// always receives a non-null sort key.
					string sortBy = Convert.ToString(this.contractSortByBarEditItem.EditValue);
					// All header filters are passed as the lookup's starting criteria; unset date
					// edits pass their DateTime values as they stand.
					ContractLookupInquiry.Open(HostApplication, contractNumberTextBox.Text, customerIdTextbox.Text, customerNameTextbox.Text,
													customerPoNumberTextBox.Text, customerPoDateEdit.DateTime, nextBillingDateEdit.DateTime,
													contractClassIdTextBox.Text, sortBy, new LookupSelectHandler(contractSelected));
					break;
				case "note":
					// Opening the note is queued through QueueInvoke rather than run inside the
					// button event.
					HostApplication.QueueInvoke(new OpenNoteHandler(openRecordNote));
					break;
			}
		}

		/// <summary>
		/// Opens the host note window for the current contract and stores the note index that
		/// OpenNote returns on the contract.
		/// </summary>
		private void openRecordNote()
		{
			Validate();

			// Trim means a contract number of only spaces is treated as missing and no note is
			// opened.
			if (_contract.ContractNumber.Trim().Length == 0)
			{
				DexMessageBox.Show(HostApplication, Messages.ValidContractNumberRequired);
				return;
			}

            var handler = new ArrayDataHandler(1);
            using (var script = HostApplication.CreateScript(handler))
            {
                script.Locals.Add("oNoteIndex", DexPrimitiveDataType.Decimal);

                script.Append("oNoteIndex = OpenNote(");
                script.AppendEscapedString(_contract.ContractNumber);
                // The note index is written with the invariant culture so the decimal separator is
                // always a period, for example 12.5 rather than 12,5 under a comma locale.
                script.Append("," + _contract.NoteIndex.ToString(System.Globalization.CultureInfo.InvariantCulture) + ");\r\n");

                script.AddCurrencyReturnStatement("oNoteIndex");
                script.Execute(HostApplication.Products[RCBConstants.DexRCBProductId]);
                // The returned index replaces the contract's NoteIndex, so a note created for a
                // record that had none is linked to it.
                _contract.NoteIndex = handler.GetDecimal(0);
            }
		}

        private void contractSelected(DexWindowField selection)
        {
            // HandleChanges runs first, even for an empty selection; a Cancel result keeps the
            // current contract bound and nothing is loaded.
            if (HandleChanges(true) != System.Windows.Forms.DialogResult.Cancel && selection.Value.ToString().Length > 0)
            {
                BindToContract(ThisApplication.RCBDataSession.Contracts.Load((string)selection.Value));
            }
        }

		/// <summary>
		/// The unit-of-measure lookup needs one selected bound line whose item is an inventory
		/// item; non-inventory lines get no lookup.
		/// </summary>
		private void repositoryUnitOfMeasureButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			if (sender is DevExpress.XtraEditors.ButtonEdit)
			{
				var control = sender as DevExpress.XtraEditors.ButtonEdit;
				switch (e.Button.Tag as string)
				{
					case "lookup":
						var entriesToUpdate = contractLineGridView.GetSelectedRows();
						if (entriesToUpdate == null || entriesToUpdate.Length != 1)
						{
							return;
						}
						var line = (RCBContractLine)contractLineGridView.GetRow(entriesToUpdate[0]);
						if (line == null) return;
						if (line.ItemIsNonInventory) return;
						// The lookup is limited by the line's item number and price level and
						// seeded with the editor's current text.
						UnitOfMeasureLookup.Open(HostApplication, line.ItemNumber, 
												line.PriceLevelId,control.Text, 
												new LookupSelectHandler(unitOfMeasureSelected));
						break;
				}
			}
		}

		/// <summary>
		/// Applies the picked unit to the single selected line; a lock exception returns before the
		/// row is refreshed.
		/// </summary>
		private void unitOfMeasureSelected(DexWindowField selection)
		{
			var entriesToUpdate = contractLineGridView.GetSelectedRows();
			if (entriesToUpdate == null || entriesToUpdate.Length != 1)
			{
				return;
			}
			var line = (RCBContractLine)contractLineGridView.GetRow(entriesToUpdate[0]);
			if (line == null) return;
			try
			{
				line.UnitOfMeasureId = (string)selection.Value;
			}
			catch (ActivityLockException)
			{
				HandleActivityLockException();
                return;
			}
			contractLineGridView.RefreshRow(entriesToUpdate[0]);
		}

		/// <summary>
		/// Lookup picks a comment id for the selected line, and expansion opens the host comment
		/// window for it.
		/// </summary>
		private void commentIdRepositoryButtonEdit_ButtonPressed(object sender, ButtonPressedEventArgs e)
		{
			if (sender is DevExpress.XtraEditors.ButtonEdit)
			{
				var control = sender as DevExpress.XtraEditors.ButtonEdit;
				switch (e.Button.Tag as string)
				{
					case "lookup":
						CommentIdLookup.Open(HostApplication, control.Text,
												new LookupSelectHandler(commentIdDetailSelected));
						break;
					case "expansion":
						CommentIdDetailExpand();
						break;
				}
			}
		}

		/// <summary>
		/// Like itemNumberSelected without the currency check: a missing bound line is created
		/// before the comment id is assigned.
		/// </summary>
		private void commentIdDetailSelected(DexWindowField selection)
		{
			var entriesToUpdate = contractLineGridView.GetSelectedRows();
			if (entriesToUpdate == null || entriesToUpdate.Length != 1)
			{
				return;
			}
			var line = (RCBContractLine)contractLineGridView.GetRow(entriesToUpdate[0]);
			try
			{
				if (line == null)
				{
					line = _contract.Lines.Add();
					contractLineGridView.Focus();
				}
				line.CommentId = (string)selection.Value;
			}
			catch (ActivityLockException)
			{
				HandleActivityLockException();
                return;
			}
			// The row is refreshed through the handle read before any line was added.
			contractLineGridView.RefreshRow(entriesToUpdate[0]);
		}

		private void CommentIdDetailExpand()
		{
			// Removing before adding keeps exactly one Closing subscription however often this
			// runs; removing a handler that is not attached does nothing. This runs before the
			// checks below, so the handler stays attached even when no window opens.
			CommentWindow.Closing -= new CancelEventHandler(commentDetailWindow_Closing);
			CommentWindow.Closing += new CancelEventHandler(commentDetailWindow_Closing);

			int[] entriesToUpdate = contractLineGridView.GetSelectedRows();
			if (entriesToUpdate == null || entriesToUpdate.Length != 1)
			{
				return;
			}
			RCBContractLine line = (RCBContractLine)contractLineGridView.GetRow(entriesToUpdate[0]);
			if (line == null) return;
			// A line not yet saved has no stored comment to edit, so the user is told to save the
			// contract first.
			if (line.IsNew)
			{
				MessageBox.Show("The Contract must be saved before opening the Contract Comment Entry.", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			try
			{
                using (var script = HostApplication.CreateScript())
                {
                    // The locals declared with quoted names take the type of that host field,
                    // while the others use primitive types.
                    script.Locals.Add("l_error", DexPrimitiveDataType.Int16);
                    script.Locals.Add("l_comment", "'Comment ID'");
                    script.Locals.Add("l_comment_text", DexPrimitiveDataType.Text);
                    script.Locals.Add("l_contractnumber", "'ME_Contract_Number'");
                    script.Locals.Add("l_sequencenumber", "'Line Item Sequence'");
                    script.Locals.Add("l_comment_flag", DexPrimitiveDataType.Boolean);

                    // Is_Open reports through l_error; any status other than OKAY aborts the
                    // script before the comment window is opened.
                    script.Append("call Is_Open of form ME_Contract_Comments,l_error;\r\n");
                    script.Append("if l_error <> OKAY then\r\n");
                    script.Append("abort script;\r\n");
                    script.Append("end if;\r\n");
                    script.Append("set l_comment to ");
                    script.AppendEscapedString(line.CommentId);
                    script.Append(";\r\n");
                    script.Append("set l_contractnumber to ");
                    script.AppendEscapedString(_contract.ContractNumber);
                    script.Append(";\r\n");
                    script.Append("set l_sequencenumber to ");
                    // The sequence number and the flag are appended in their default text form,
                    // without escaping.
                    script.Append(line.LineSequence);
                    script.Append(";\r\n");
                    script.Append("set l_comment_flag to ");
                    script.Append(line.CommentLineFlag);
                    script.Append(";\r\n");
                    // RCB_GetCommentText loads the existing comment text into l_comment_text,
                    // which is passed to the form's OPEN procedure and also set directly into its
                    // 'Comment Text' field.
                    script.Append("call RCB_GetCommentText, l_comment, l_contractnumber, l_sequencenumber, l_comment_flag, l_comment_text;\r\n");
                    script.Append("open form ME_Contract_Comments;\r\n");
                    script.Append("call OPEN of form ME_Contract_Comments, ME_CONTRACT_LINE, l_comment, l_comment_text, l_contractnumber, l_sequencenumber;\r\n");
                    script.Append("set 'Comment Text' of window ME_Contract_Comments of form ME_Contract_Comments to l_comment_text;\r\n");

                    script.Execute(HostApplication.Products[RCBConstants.DexRCBProductId]);

                    // The form stays disabled while the host comment window is open; its closing
                    // handler is expected to enable it again. An aborted script opened no window.
                    Enabled = !CommentWindow.IsOpen;
                    Refresh();
                }
			}
			catch (Exception error)
			{
				// Any failure while building or running the script is shown in a
				// ThreadExceptionDialog rather than passed on to the caller.
				using (var exceptionDialog = new ThreadExceptionDialog(error))
				{
					exceptionDialog.ShowDialog();
				}
			}
		}
	}
}
