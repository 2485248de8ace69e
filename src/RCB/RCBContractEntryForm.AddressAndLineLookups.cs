/*
 * Runs the lookup buttons on the contract entry form's header fields and contract line grid, and
 * writes each picked value back to the contract or to one of its lines. Button handlers switch on
 * the pressed button's Tag and pass a callback to a lookup window. When the user picks a value,
 * the callback finds the single selected grid row again, sets the value on that line or on
 * _contract, and turns an ActivityLockException into a HandleActivityLockException call. The
 * comment expansion builds a script that opens ME_Contract_Comments and disables this form until
 * commentDetailWindow_Closing saves or discards and then re-enables it. addressIdZoom builds a
 * script that opens the customer address window.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using LannoTro.ActivityTracking;
using RCB.DataAccess;
using Jalvanix.DexToNET;
using Jalvanix.DexToNET.Handlers;
using LannoTro.GPFramework;

namespace RCB {
	public partial class RCBContractEntryForm : RCBBaseForm {
		private void contractSelected(DexWindowField selection) {
			// A Cancel from HandleChanges(true) stops the switch before anything else is bound,
			// and an empty selection is ignored. Otherwise the contract is loaded by the picked
			// number and bound to the form.
			if ((this.HandleChanges(true) != DialogResult.Cancel) && (selection.Value.ToString().Length > 0)) {
				this.BindToContract(ThisApplication.RCBDataSession.Contracts.Load((string)selection.Value));
			}
		}

		private void repositoryUnitOfMeasureButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e) {
			if (sender is ButtonEdit) {
				ButtonEdit editControl = sender as ButtonEdit;
				// The Tag on the pressed button picks the action; a button with any other Tag does
				// nothing.
				switch ((string)e.Button.Tag) {
					case "lookup":
						int[] selectedRows = contractLineGridView.GetSelectedRows();
						// Lookups are only opened for exactly one selected row, because the
						// callback writes to a single line.
						if ((selectedRows == null) || (selectedRows.Length != 1)) return;
						RCBContractLine line = (RCBContractLine)contractLineGridView.GetRow(selectedRows[0]);
						if (line == null) return;
						if (line.ItemIsNonInventory) return; //disable the Unit of Measure button for a non inventory item
					// The line's item number and price level limit the lookup, and the editor's
					// current text is the starting value; unitOfMeasureSelected receives the pick.
					UnitOfMeasureLookup.Open(this.HostApplication, line.ItemNumber, line.PriceLevelId, editControl.Text, unitOfMeasureSelected);
						break;
				}
			}
		}

		private void unitOfMeasureSelected(DexWindowField selection) {
			// The row is looked up again when the pick arrives rather than kept from the button
			// click, so the value goes to whichever single row is selected at that moment. The
			// other line callbacks here follow the same pattern.
			int[] selectedRows = contractLineGridView.GetSelectedRows();
			if ((selectedRows == null) || (selectedRows.Length != 1)) return;
			RCBContractLine line = (RCBContractLine)contractLineGridView.GetRow(selectedRows[0]);
			if (line == null) return;
			try {
				line.UnitOfMeasureId = (string)selection.Value;
			} catch (ActivityLockException) {
				this.HandleActivityLockException();
				return;
			}
			// RefreshRow redraws the row so the grid shows the new unit of measure.
			contractLineGridView.RefreshRow(selectedRows[0]);
		}

		private void commentIdRepositoryButtonEdit_ButtonPressed(object sender, ButtonPressedEventArgs e) {
			if (sender is ButtonEdit) {
				ButtonEdit editControl = sender as ButtonEdit;
				switch ((string)e.Button.Tag) {
					case "lookup":
						// "lookup" opens the comment id picker and "expansion" opens the full
						// comment window for the selected line.
						CommentIdLookup.Open(this.HostApplication, editControl.Text, commentIdDetailSelected);
						break;
					case "expansion":
						CommentIdDetailExpand();
						break;
				}
			}
		}

		private void commentIdDetailSelected(DexWindowField selection) {
			int[] selectedRows = contractLineGridView.GetSelectedRows();
			if ((selectedRows == null) || (selectedRows.Length != 1)) return;
			RCBContractLine sl = (RCBContractLine)contractLineGridView.GetRow(selectedRows[0]);
			try {
				// With no line object at the selected row handle, a new line is added to
				// _contract.Lines and the grid is focused before the comment id is set on it.
				if (sl == null) {
					sl = _contract.Lines.Add();
					contractLineGridView.Focus();
				}
				sl.CommentId = (string)selection.Value;
			} catch (ActivityLockException) {
				this.HandleActivityLockException();
				return;
			}
			contractLineGridView.RefreshRow(selectedRows[0]);
		}

		private void CommentIdDetailExpand() {
			// The handler is removed before it is added so that repeated expansions leave exactly
			// one subscription. Removing a delegate that is not attached does nothing.
			CommentWindow.Closing -= new CancelEventHandler(commentDetailWindow_Closing);
			CommentWindow.Closing += new CancelEventHandler(commentDetailWindow_Closing);
			int[] selectedRows = contractLineGridView.GetSelectedRows();
			if ((selectedRows == null) || (selectedRows.Length != 1)) {  // Only if a single row is selected
				return;
			}

			RCBContractLine myRow = (RCBContractLine)contractLineGridView.GetRow(selectedRows[0]);

			if (myRow == null) {
				return;
			}
			// A line that has not been saved yet gets this message, and no script is built for it.
			if (myRow.IsNew) {
				MessageBox.Show("The Contract must be saved before opening the Contract Comment Entry.", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			try {
				using (DexScript script = this.HostApplication.CreateScript()) {
					// The locals with a quoted name as their second argument are declared with
					// those field types, and the others are declared with primitive types.
					script.Locals.Add("l_error", DexPrimitiveDataType.Integer);
					script.Locals.Add("l_comment", "'Comment ID'");
					script.Locals.Add("l_comment_text", DexPrimitiveDataType.Text);
					script.Locals.Add("l_contractnumber", "'ME_Contract_Number'");
					script.Locals.Add("l_sequencenumber", "'Line Item Sequence'");
					script.Locals.Add("l_comment_flag", DexPrimitiveDataType.Boolean);

					// When Is_Open of the comments form returns anything other than OKAY, the
					// script aborts before any value is set or any window is opened.
					script.Append("call Is_Open of form ME_Contract_Comments,l_error;\r\n");
					script.Append("if l_error <> OKAY then\r\n");
					script.Append("abort script;\r\n");
					script.Append("end if;\r\n");

					script.Append("set l_comment to ");
					// AppendEscapedString is used for the string values; the line sequence and
					// flag are appended with plain Append.
					script.AppendEscapedString(myRow.CommentId);
					script.Append(";\r\n");

					script.Append("set l_contractnumber to ");
					script.AppendEscapedString(_contract.ContractNumber);
					script.Append(";\r\n");

					script.Append("set l_sequencenumber to ");
					script.Append(myRow.LineSequence);
					script.Append(";\r\n");

					script.Append("set l_comment_flag to ");
					script.Append(myRow.CommentLineFlag);
					script.Append(";\r\n");

					//Get the current comment lines and copy them out
					script.Append("call RCB_GetCommentText, l_comment, l_contractnumber, l_sequencenumber, l_comment_flag, l_comment_text;\r\n");

					script.Append("open form ME_Contract_Comments;\r\n");

					script.Append("call OPEN of form ME_Contract_Comments, ME_CONTRACT_LINE, l_comment, l_comment_text, l_contractnumber, l_sequencenumber;\r\n");

					script.Append("set 'Comment Text' of window ME_Contract_Comments of form ME_Contract_Comments to l_comment_text;\r\n");

					// The script runs in the product chosen by RCBConstants.DexRCBProductId.
					script.Execute(this.HostApplication.Products[RCBConstants.DexRCBProductId]);

					// The entry form stays disabled while the comment window is open; only
					// commentDetailWindow_Closing enables it again, so the user cannot change the
					// selected row in between. The closing handler saves to whatever row is
					// selected when the window closes. A script that aborted opened no window
					// and leaves the form enabled.
					this.Enabled = !CommentWindow.IsOpen;
					this.Refresh();
				}
			} catch (Exception e) {
				// Any failure in building or running the script is shown in a
				// ThreadExceptionDialog, and the form's Enabled state is left as it was.
				using (ThreadExceptionDialog Mydialog = new ThreadExceptionDialog(e)) {
					Mydialog.ShowDialog();
				}
			}
			return;
		}

		private void commentDetailWindow_Closing(object sender, CancelEventArgs e) {
			// Runs when the comment window is closing. The flag or the prompt decides between
			// save, discard and cancel; a save runs RCB_UpdateLineCMT for the currently selected
			// line and reads back its comment line flag.
			DexWindow Mywindow = this.CommentWindow;
			AskDialogResult saveResult;
			int[] selectedRows = contractLineGridView.GetSelectedRows();
			if ((selectedRows == null) || (selectedRows.Length != 1)) {  // Only if a single row is selected
				return;
			}
			RCBContractLine line = (RCBContractLine)contractLineGridView.GetRow(selectedRows[0]);

			if (line == null) {
				return;
			}

			try {
				// A save flag of 1 means save without asking and 2 means discard without asking.
				// Any other value shows message 1000 with buttons whose texts are looked up
				// through the SAVE, DISCARD and CANCEL constants.
				if (Convert.ToInt32(Mywindow.Fields["(L) Save Flag"].Value) == 1)
					saveResult = AskDialogResult.Yes;
				else if (Convert.ToInt32(Mywindow.Fields["(L) Save Flag"].Value) == 2)
					saveResult = AskDialogResult.No;
				else
					saveResult = DexMessageBox.Show(this.HostApplication.MainProduct,
					this.HostApplication.MainProduct.Messages[1000].ToString(),
					this.HostApplication.MainProduct.Messages[System.Convert.ToInt16(this.HostApplication.MainProduct.Constants["SAVE"].Value)].ToString(),
					this.HostApplication.MainProduct.Messages[System.Convert.ToInt16(this.HostApplication.MainProduct.Constants["DISCARD"].Value)].ToString(),
					this.HostApplication.MainProduct.Messages[System.Convert.ToInt16(this.HostApplication.MainProduct.Constants["CANCEL"].Value)].ToString());


				// On cancel, AbortClose keeps the window open, and the return skips the re-enable
				// and unsubscribe below, so the form stays disabled and this handler stays
				// attached for the next close.
				if (saveResult == AskDialogResult.Cancel) {
					CommentWindow.AbortClose();
					return;
				} else {
					if (saveResult == AskDialogResult.Yes) {
						// The handler holds one value: the boolean return statement added before
						// Execute puts l_commentlineflag in slot 0, and GetBoolean(0) reads it
						// back.
						ArrayDataHandler Data = new ArrayDataHandler(1);

						using (DexScript script = this.HostApplication.CreateScript(Data)) {
							script.Locals.Add("l_comment", "'Comment ID'");
							script.Locals.Add("l_contractnumber", "'ME_Contract_Number'");
							script.Locals.Add("l_sequencenumber", "'Line Item Sequence'");
							script.Locals.Add("l_commentlineflag", DexPrimitiveDataType.Boolean);

							script.Append("set l_comment to ");
							script.AppendEscapedString(line.CommentId);
							script.Append(";\r\n");

							script.Append("set l_contractnumber to ");
							script.AppendEscapedString(_contract.ContractNumber);
							script.Append(";\r\n");

							script.Append("set l_sequencenumber to ");
							script.Append(line.LineSequence);
							script.Append(";\r\n");

							script.Append("call RCB_UpdateLineCMT,\r\n");
							script.Append("l_comment");
							script.Append(",\r\n");
							script.Append("l_contractnumber");
							script.Append(",\r\n");
							script.Append("l_sequencenumber");
							script.Append(",\r\n");
							// The window's text field and the four comment line fields are passed
							// as escaped literals, in the order RCB_UpdateLineCMT takes them,
							// with the flag variable last.
							script.AppendEscapedString(Mywindow.Fields["Comment Text"].Value.ToString());
							script.Append(",\r\n");
							script.AppendEscapedString(Mywindow.Fields["Comment[1]"].Value.ToString());
							script.Append(",\r\n");
							script.AppendEscapedString(Mywindow.Fields["Comment[2]"].Value.ToString());
							script.Append(",\r\n");
							script.AppendEscapedString(Mywindow.Fields["Comment[3]"].Value.ToString());
							script.Append(",\r\n");
							script.AppendEscapedString(Mywindow.Fields["Comment[4]"].Value.ToString());
							script.Append(",\r\n");
							script.Append("l_commentlineflag");
							script.Append(";\r\n");

							script.AddBooleanReturnStatement("l_commentlineflag");
							script.Execute(this.HostApplication.Products[RCBConstants.DexRCBProductId]);
							// The line's CommentLineFlag takes whatever flag the script returned.
							if (Data.GetBoolean(0)) {
								line.CommentLineFlag = true;
							} else {
								line.CommentLineFlag = false;
							}
							// The form stays disabled here only until the shared tail below sets
							// Enabled back to true.
							this.Enabled = false;
							this.Refresh();
						}
					}
				}
			} catch (ActivityLockException) {
				// A lock failure skips the rest of the save but still falls through to the
				// re-enable and cleanup below.
				this.HandleActivityLockException();
			}

			// Save and discard both reach this point. The form is enabled again, and the save flag
			// is set to 2, the value read above as a discard.
			Enabled = true;
			Mywindow.Fields["(L) Save Flag"].Value = 2;
			// The handler detaches itself; CommentIdDetailExpand attaches it again on the next
			// expansion.
			CommentWindow.Closing -= new CancelEventHandler(commentDetailWindow_Closing);
			this.Refresh();
			// Redraws the row so a changed CommentLineFlag shows in the grid.
			contractLineGridView.RefreshRow(selectedRows[0]);
		}


		private void priceLevelRepositoryButtonEdit_ButtonPressed(object sender, ButtonPressedEventArgs e) {
			if (sender is ButtonEdit) {
				ButtonEdit editControl = sender as ButtonEdit;
				switch ((string)e.Button.Tag) {
					case "lookup":
						// The editor's current text is the starting value for the price level
						// lookup.
						PriceLevelLookup.Open(this.HostApplication, editControl.Text, priceLevelDetailSelected);
						break;
				}
			}
		}

		private void priceLevelDetailSelected(DexWindowField selection) {
			int[] selectedRows = contractLineGridView.GetSelectedRows();
			if ((selectedRows == null) || (selectedRows.Length != 1)) return;
			RCBContractLine line = (RCBContractLine)contractLineGridView.GetRow(selectedRows[0]);
			if (line == null) return;
			try {
				line.PriceLevelId = (string)selection.Value;
			} catch (ActivityLockException) {
				this.HandleActivityLockException();
				return;
			}
			contractLineGridView.RefreshRow(selectedRows[0]);
		}

		private void billToAddressCodeTextBox_ButtonClick(object sender, ButtonPressedEventArgs e) {
			switch ((string)e.Button.Tag) {
				case "lookup":
					// The header address lookup is limited by the customer id and name text boxes
					// and starts from the current bill-to code.
					AddressLookup.Open(this.HostApplication, customerIdTextbox.Text,
						customerNameTextbox.Text, this.billToAddressCodeTextBox.Text, billToAddressCodeSelected);
					break;
			}
		}

		private void billToAddressCodeSelected(DexWindowField selection) {
			try {
				// Only the contract header changes here; no grid row is touched.
				_contract.BilltoAddressCode = (string)selection.Value;
			} catch (ActivityLockException) {
				this.HandleActivityLockException();
				return;
			}
		}

		private void shipToAddressCodeTextBox_ButtonClick(object sender, ButtonPressedEventArgs e) {
			switch ((string)e.Button.Tag) {
				case "lookup":
					// The same address lookup as the bill-to button, starting from the current
					// ship-to code and calling back to the header ship-to setter.
					AddressLookup.Open(this.HostApplication, customerIdTextbox.Text,
						customerNameTextbox.Text, this.shipToAddressCodeTextBox.Text, shipToAddressCodeHeaderSelected);
					break;
			}
		}

		private void shipToAddressCodeHeaderSelected(DexWindowField selection) {
			try {
				_contract.ShiptoAddressCode = (string)selection.Value;
			} catch (ActivityLockException) {
				this.HandleActivityLockException();
				return;
			}
		}

		private void ShipAddressCodeRepositoryItemButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e) {
			switch ((string)e.Button.Tag) {
				case "lookup":
					int[] selectedRows = contractLineGridView.GetSelectedRows();
					if ((selectedRows == null) || (selectedRows.Length != 1)) return;
					RCBContractLine line = (RCBContractLine)contractLineGridView.GetRow(selectedRows[0]);
					if (line == null) return;
					// The line-level lookup starts from the line's own ship address code and still
					// uses the header customer text boxes.
					AddressLookup.Open(this.HostApplication, customerIdTextbox.Text,
						customerNameTextbox.Text, line.ShipAddressCode, shipToAddressCodeSelected);
					break;
			}
		}

		private void shipToAddressCodeSelected(DexWindowField selection) {
			int[] selectedRows = contractLineGridView.GetSelectedRows();
			if ((selectedRows == null) || (selectedRows.Length != 1)) return;
			RCBContractLine line = (RCBContractLine)contractLineGridView.GetRow(selectedRows[0]);
			if (line == null) return;
			try {
				line.ShipAddressCode = (string)selection.Value;
				// After the address is set, LineItemDetailChange gets the column's field name, all
				// detail views collapse, and only the selected row's detail at relation index 2 is
				// expanded again.
				LineItemDetailChange(ShipAddressCodeGridColumn.FieldName);
				contractLineGridView.CollapseAllDetails();
				contractLineGridView.ExpandMasterRow(selectedRows[0], 2);
			} catch (ActivityLockException) {
				this.HandleActivityLockException();
			}
		}


		private void ShipAddressCodeRepositoryItemButtonEdit_Leave(object sender, System.EventArgs e) {
			// The editor's value is read when focus leaves. An empty or null value clears the
			// line's shipping method, tax schedule and ship address code together.
			DevExpress.XtraEditors.ButtonEdit buttonEdit = (DevExpress.XtraEditors.ButtonEdit)sender;
			Object strValue = buttonEdit.EditValue;

			int[] selectedRows = contractLineGridView.GetSelectedRows();
			// The first selected row handle is used without the single-row check that the lookup
			// callbacks make.
			RCBContractLine line = (RCBContractLine)contractLineGridView.GetRow(selectedRows[0]);

			if (strValue == null || strValue.ToString() == string.Empty) {
				line.ShippingMethodId = string.Empty;
				line.TaxScheduleId = string.Empty;
				line.ShipAddressCode = string.Empty;
			}
		}

		private void ShipMehtodIdRepositoryItemButtonEdit_Leave(object sender, System.EventArgs e) {
			DevExpress.XtraEditors.ButtonEdit buttonEdit = (DevExpress.XtraEditors.ButtonEdit)sender;
			Object strValue = buttonEdit.EditValue;

			int[] selectedRows = contractLineGridView.GetSelectedRows();
			RCBContractLine line = (RCBContractLine)contractLineGridView.GetRow(selectedRows[0]);

			// Leaving an empty shipping method editor clears the line's shipping method and tax
			// schedule but keeps its ship address code.
			if (strValue == null || strValue.ToString() == string.Empty) {
				line.ShippingMethodId = string.Empty;
				line.TaxScheduleId = string.Empty;
			}
		}



		private void salespersonIdTextBox_ButtonClick(object sender, ButtonPressedEventArgs e) {
			switch ((string)e.Button.Tag) {
				case "lookup":
					// The header salesperson lookup starts from the salesperson and territory text
					// boxes.
					SalespersonLookup.Open(this.HostApplication,
						salespersonIdTextBox.Text,
						salesTerritoryTextBox.Text,
						salespersonIdTextBoxHeaderSelected);
					break;
			}
		}


		private void salespersonIdTextBoxHeaderSelected(DexWindowField selection) {
			try {
				_contract.SalespersonId = (string)selection.Value;
			} catch (ActivityLockException) {
				this.HandleActivityLockException();
				return;
			}
		}

		private void SalespersonIdRepositoryItemButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e) {
			switch ((string)e.Button.Tag) {
				case "lookup":
					int[] selectedRows = contractLineGridView.GetSelectedRows();
					if ((selectedRows == null) || (selectedRows.Length != 1)) return;

					RCBContractLine line = (RCBContractLine)contractLineGridView.GetRow(selectedRows[0]);
					if (line == null) return;

					// The line-level lookup starts from the line's own salesperson and territory.
					SalespersonLookup.Open(this.HostApplication,
						line.SalespersonId,
						line.SalesTerritoryId,
						salespersonIdSelected);
					break;
			}
		}


		private void salespersonIdSelected(DexWindowField selection) {
			// The pick is compared with the contract header's salesperson, not the line's, so
			// choosing the header's value leaves the line unchanged.
			if (_contract.SalespersonId != (string)selection.Value) {
				int[] selectedRows = contractLineGridView.GetSelectedRows();
				if ((selectedRows == null) || (selectedRows.Length != 1)) return;
				RCBContractLine line = (RCBContractLine)contractLineGridView.GetRow(selectedRows[0]);
				if (line == null) return;
				try {
					line.SalespersonId = (string)selection.Value;
					LineItemDetailChange(SalespersonIdGridColumn.FieldName);
					contractLineGridView.CollapseAllDetails();
					contractLineGridView.ExpandMasterRow(selectedRows[0], 2);
				} catch (ActivityLockException) {
					this.HandleActivityLockException();
				}
			}
		}

		private void ItemClassCodeRepositoryItemButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e) {
			if (sender is ButtonEdit) {
				ButtonEdit editControl = sender as ButtonEdit;
				switch ((string)e.Button.Tag) {
					case "lookup":
						// The editor's current text is the starting value for the item class
						// lookup.
						IvItemClassCodeLookup.Open(this.HostApplication, editControl.Text, ItemClassCodeSelected);
						break;
				}
			}
		}

		private void ItemClassCodeSelected(DexWindowField selection) {
			int[] selectedRows = contractLineGridView.GetSelectedRows();
			if ((selectedRows == null) || (selectedRows.Length != 1)) return;
			RCBContractLine line = (RCBContractLine)contractLineGridView.GetRow(selectedRows[0]);
			if (line == null) return;
			try {
				// Unlike the shipping, tax, salesperson and territory callbacks, no
				// LineItemDetailChange call follows; only the detail views are collapsed and
				// reopened.
				line.ItemClassCode = (string)selection.Value;
				contractLineGridView.CollapseAllDetails();
				contractLineGridView.ExpandMasterRow(selectedRows[0], 2);
			} catch (ActivityLockException) {
				this.HandleActivityLockException();
			}
		}




		private void ShippingMethodIdRepositoryItemButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e) {
			switch ((string)e.Button.Tag) {
				case "lookup":
					// The ship method lookup opens with an empty starting value, not the editor's
					// text.
					ShipMethodLookup.Open(this.HostApplication, "", shipMethodSelected);
					break;
			}
		}

		private void shipMethodSelected(DexWindowField selection) {
			int[] selectedRows = contractLineGridView.GetSelectedRows();
			if ((selectedRows == null) || (selectedRows.Length != 1)) return;
			RCBContractLine line = (RCBContractLine)contractLineGridView.GetRow(selectedRows[0]);
			if (line == null) return;
			try {
				line.ShippingMethodId = (string)selection.Value;
				// LineItemDetailChange gets this column's field name before the detail view is
				// rebuilt for the selected row.
				LineItemDetailChange(ShippingMethodIdGridColumn.FieldName);
				contractLineGridView.CollapseAllDetails();
				contractLineGridView.ExpandMasterRow(selectedRows[0], 2);
			} catch (ActivityLockException) {
				this.HandleActivityLockException();
			}
		}


		private void TaxScheduleIdRepositoryItemButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e) {
			switch ((string)e.Button.Tag) {
				case "lookup":
					// The tax schedule lookup also opens with an empty starting value.
					TaxScheduleLookup.Open(this.HostApplication, "", taxSheduleSelected);
					break;

			}
		}

		private void taxSheduleSelected(DexWindowField selection) {
			int[] selectedRows = contractLineGridView.GetSelectedRows();
			if ((selectedRows == null) || (selectedRows.Length != 1)) return;
			RCBContractLine line = (RCBContractLine)contractLineGridView.GetRow(selectedRows[0]);
			if (line == null) return;
			try {
				line.TaxScheduleId = (string)selection.Value;
				LineItemDetailChange(TaxScheduleIdGridColumn.FieldName);
				contractLineGridView.CollapseAllDetails();
				contractLineGridView.ExpandMasterRow(selectedRows[0], 2);
			} catch (ActivityLockException) {
				this.HandleActivityLockException();
			}
		}


		private void salesTerritoryTextBox_ButtonClick(object sender, ButtonPressedEventArgs e) {
			switch ((string)e.Button.Tag) {
				case "lookup":
					// The header territory lookup starts from the territory text box.
					TerritoryLookup.Open(this.HostApplication,
						salesTerritoryTextBox.Text,
						salesTerritoryTextBoxHeaderSelected);
					break;
			}
		}

		private void salesTerritoryTextBoxHeaderSelected(DexWindowField selection) {
			try {
				_contract.SalesTerritoryId = (string)selection.Value;
			} catch (ActivityLockException) {
				this.HandleActivityLockException();
				return;
			}
		}

		private void SalesTerritoryIdRepositoryItemButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e) {
			switch ((string)e.Button.Tag) {
				case "lookup":
					int[] selectedRows = contractLineGridView.GetSelectedRows();
					if ((selectedRows == null) || (selectedRows.Length != 1)) return;

					RCBContractLine line = (RCBContractLine)contractLineGridView.GetRow(selectedRows[0]);
					if (line == null) return;

					// The line-level territory lookup starts from the line's own territory id.
					TerritoryLookup.Open(this.HostApplication,
						line.SalesTerritoryId,
						salesTerritorySelected);
					break;
			}
		}

		private void salesTerritorySelected(DexWindowField selection) {
			// As with the salesperson, a pick equal to the contract header's territory leaves the
			// line untouched.
			if (_contract.SalesTerritoryId != (string)selection.Value) {
				int[] selectedRows = contractLineGridView.GetSelectedRows();
				if ((selectedRows == null) || (selectedRows.Length != 1)) return;
				RCBContractLine line = (RCBContractLine)contractLineGridView.GetRow(selectedRows[0]);
				if (line == null) return;
				try {
					line.SalesTerritoryId = (string)selection.Value;
					LineItemDetailChange(SalesTerritoryIdGridColumn.FieldName);
					contractLineGridView.CollapseAllDetails();
					contractLineGridView.ExpandMasterRow(selectedRows[0], 2);
				} catch (ActivityLockException) {
					this.HandleActivityLockException();
				}
			}
		}
		#region Zoom Logic
		private void addressIdZoom(string zoomAddressId) {
			// The zoom is skipped entirely when the contract has no customer number.
			if (_contract.CustomerNumber != "") {
				using (DexScript script = this.HostApplication.CreateScript()) {
					script.Append("open form RM_Customer_Address;\r\n");

					script.Append("'Customer Number' of window RM_Customer_Address of form RM_Customer_Address = ");
					script.AppendEscapedString(_contract.CustomerNumber);
					script.Append(";\r\n");

					script.Append("'Customer Name' of window RM_Customer_Address of form RM_Customer_Address = ");
					script.AppendEscapedString(_contract.CustomerName);
					script.Append(";\r\n");

					// The customer number and name are set and the customer number's field script
					// is run before any address code is set.
					script.Append("run script 'Customer Number' of window RM_Customer_Address of form RM_Customer_Address;\r\n");

					// With an empty id the window opens on the customer only; otherwise the
					// address code is set and its field script is run.
					if (zoomAddressId != "") {
						script.Append("'Address Code' of window RM_Customer_Address of form RM_Customer_Address = ");
						script.AppendEscapedString(zoomAddressId);
						script.Append(";\r\n");

						script.Append("run script 'Address Code' of window RM_Customer_Address of form RM_Customer_Address;\r\n");
					}
					// This script runs in the main product, unlike the comment scripts, which run
					// in the RCB product.
					script.Execute(this.HostApplication.MainProduct);
				}
			}
		}
		#endregion
	}
}
