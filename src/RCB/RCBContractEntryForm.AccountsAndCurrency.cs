/*
 * Lets the contract entry form set a currency and GL accounts, and turn revenue deferral on or off
 * for a contract line. Lookup buttons open account or currency lookups. Each selection callback
 * writes the chosen value onto the single selected RCBContractLine, or onto _contract for
 * currency, then collapses and re-expands that row's detail so the grid redraws. Currency checks
 * run as Dexterity scripts: validation stores a result code in Globals.IsCurrencyOK, and only a
 * code of 0 leads to the amount fields taking the contract currency's format. RefreshCurrencyId
 * reads a default currency and a status, shows or enables the currency controls, and sets the
 * multicurrency flags in Globals.
 */
namespace RCB {
	using System;
	using Jalvanix.DexToNET;
	using Jalvanix.DexToNET.Handlers;
	using System.Data.SqlClient;
	using System.ComponentModel;
	using System.Data;
	using System.Data.OleDb;
	using System.Windows.Forms;
	using DevExpress.XtraGrid;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Views;
	using DevExpress.XtraGrid.Views.Grid;
	using DevExpress.XtraGrid.Views.BandedGrid;
	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Repository;
	using DevExpress.XtraEditors.Controls;
	using DevExpress.LookAndFeel;
	using Navigator = DevExpress.XtraEditors.NavigatorButtons;
	using LannoTro.GPFramework;
	using RCB.DataAccess;
	using LannoTro.ActivityTracking;

	public partial class RCBContractEntryForm : RCBBaseForm
	{
		#region Event Handlers
		/// <summary>
		/// The button Tag tells the lookup button apart from the edit's other buttons. The lookup
		/// opens seeded with the typed id and hands its choice to currencyIdSelected.
		/// </summary>
		private void currencyIdTextBox_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			if (e.Button.Tag.Equals("lookup"))
            {
                // The verification code is reset before the lookup. currencyIdTextBox_Validating
                // sets it to 1, 2 or 3 on a failed check and calls MakeFieldsMultiCurrency only
                // while it is 0.
                Globals .IsCurrencyOK = 0;
				// Launch lookup
				CurrencyLookup.Open(HostApplication, currencyIdTextBox.Text, "", new LookupSelectHandler(currencyIdSelected));
			}
		}

		/// <summary>
		/// Runs when the Defer Revenue check box on a contract line changes, and acts on the first
		/// selected row of contractLineGridView. Checking unlocks the deferral method, recognition,
		/// markdown recognition and deferral account editors and the service date, then needs a
		/// deferral setup record before it sets DeferRevenue. Unchecking locks the same editors and
		/// clears DeferRevenue.
		/// </summary>
		private void deferRevenueRepositoryCheckEdit_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			DevExpress.XtraEditors.CheckEdit checkEdit = (DevExpress.XtraEditors.CheckEdit)sender;
			object obj = checkEdit.EditValue;
			bool deferCheck = (bool)obj;
			int[] selections = contractLineGridView.GetSelectedRows();
			RCBContractLine contractLine = (RCBContractLine)contractLineGridView.GetRow(selections[0]);
			if (deferCheck == true)
			{
				this.deferredRevenueMethodGridColumn.ColumnEdit.ReadOnly = false;
				this.deferredRevenueMethodRepositoryComboBox.ReadOnly = false;
				this.billingRecognitionAccountGridColumn.ColumnEdit.ReadOnly = false;
				this.billingRecognitionAccountRepositoryButtonEdit.Buttons[0].Enabled = true;
				this.markdownRecognitionAccountGridColumn.ColumnEdit.ReadOnly = false;
				this.billingMarkdownRecognitionAccountRepositoryButtonEdit.Buttons[0].Enabled = true;
				this.deferralAccountGridColumn.ColumnEdit.ReadOnly = false;
				this.deferralAccountRepositoryButtonEdit.Buttons[0].Enabled = true;
				this.serviceDateGridColumn.ColumnEdit.ReadOnly = false;
				this.serviceDateRepositoryDateEdit.Buttons[0].Enabled = true;
			
				DataAccess.RCBDeferralSetup defSetup = this.ThisApplication.RCBDataSession.DeferralSetup.Load();
				// With no setup record there are no deferral defaults. The line gets a setup
				// error, DeferRevenue is forced back to false, and the row's detail is collapsed
				// and re-expanded to redraw the line.
				if (defSetup == null)
				{
					contractLine.DefferalSetupError();
					contractLine.DeferRevenue = false;
					contractLineGridView.CollapseAllDetails();
					contractLineGridView.ExpandMasterRow(selections[0],0);
					return;
				}
				else
				{
					contractLine.ClearDefferalSetupError();
				
					// A method already chosen on the line is kept. Only a null or Empty method
					// takes the setup default.
					if (contractLine.DeferredRevenueMethod == null || contractLine.DeferredRevenueMethod == PPCalculationMethod.Empty)
					{
						// Maps the setup's stored code to a method: 1 and 3 both give DP, 2 gives
						// EP, and any other code leaves Empty. For example, setup code 3 on a line
						// with no method yields DP.
						switch(defSetup.PPCalculationMethod)
						{
							case 1:
								contractLine.DeferredRevenueMethod = PPCalculationMethod.DP;
								break;
							case 2:
								contractLine.DeferredRevenueMethod = PPCalculationMethod.EP;
								break;
							case 3:
								contractLine.DeferredRevenueMethod = PPCalculationMethod.DP;
								break;
							default:
								contractLine.DeferredRevenueMethod = PPCalculationMethod.Empty;
								break;
						}
					}
					
					// The service date is compared with the empty date the line holds when no
					// date is set. On a match it takes the billing start date, so deferral has a
					// start point.
					if (contractLine.ServiceDate == RCBConstants.EmptyDate)
					{
						contractLine.ServiceDate = contractLine.BillingStartDate;
					}

					contractLine.DeferRevenue = true;

					// Collapsing every detail and re-expanding relation 0 of the selected row
					// redraws the additional detail view with the values just set. Each selection
					// callback below ends with the same pair of calls.
					contractLineGridView.CollapseAllDetails();
					contractLineGridView.ExpandMasterRow(selections[0],0);
				}
			}
			else
			{
				// This lock list mirrors the unlock list above item for item, so a new deferral
				// editor has to be added to both branches.
				this.deferredRevenueMethodGridColumn.ColumnEdit.ReadOnly = true;
				this.deferredRevenueMethodRepositoryComboBox.ReadOnly = true;
				this.billingRecognitionAccountGridColumn.ColumnEdit.ReadOnly= true;
				this.billingRecognitionAccountRepositoryButtonEdit.Buttons[0].Enabled = false;
				this.markdownRecognitionAccountGridColumn.ColumnEdit.ReadOnly = true;
				this.billingMarkdownRecognitionAccountRepositoryButtonEdit.Buttons[0].Enabled = false;
				this.deferralAccountGridColumn.ColumnEdit.ReadOnly = true;
				this.deferralAccountRepositoryButtonEdit.Buttons[0].Enabled = false;
				this.serviceDateGridColumn.ColumnEdit.ReadOnly = true;
				this.serviceDateRepositoryDateEdit.Buttons[0].Enabled = false;

				// Unchecking does not clear the method, accounts or service date already on the
				// line; it only makes them read-only.
				contractLine.DeferRevenue = false;
			}		
		}
		
		/// <summary>
		/// Seeds the lookup with the focused cell of markdownDeferralAccountGridColumn in the
		/// additional detail view. The 'as string' cast passes null when the cell holds no string.
		/// The choice goes to deferralMarkdownBillingRecognitionAccountSelected.
		/// </summary>
		private void deferralMarkdownAccountRepositoryButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			if  (e.Button.Tag.Equals("lookup"))
			{
				// Launch lookup
				AccountLookup.Open(HostApplication, this.contractLineAdditionalDetailGridView.GetFocusedRowCellValue(this.markdownDeferralAccountGridColumn) as string, AccountLookup.DisplaySeries.All, true, true, true, true, AccountLookup.SortOrder.Account, new LookupSelectHandler(deferralMarkdownBillingRecognitionAccountSelected));
			}
		}

		/// <summary>
		/// Writes the chosen account to the line's MarkdownAccount, the same property
		/// MarkdownAccountSelected sets, but re-expands detail relation 0 rather than 3.
		/// </summary>
		private void deferralMarkdownBillingRecognitionAccountSelected(DexWindowField selection)
		{
			try
			{
				// Each selection callback acts only when exactly one row is selected; with none or
				// several, the choice is dropped. A null row from GetRow is dropped as well.
				int[] selections = this.contractLineGridView.GetSelectedRows();
				if (selections == null || selections.Length != 1)
					return;
                RCBContractLine contractLine = (RCBContractLine)contractLineGridView.GetRow(selections[0]);
                if (contractLine == null)
                    return;
                contractLine.MarkdownAccount = (string)selection.Value;
                this.contractLineGridView.CollapseAllDetails();
                this.contractLineGridView.ExpandMasterRow(selections[0], 0);
			}
			catch (ActivityLockException)
			{
				// An ActivityLockException raised while setting the line goes to the form's shared
				// handler instead of escaping the lookup callback.
				HandleActivityLockException();
			}
		}

		/// <summary>
		/// Follows the same pattern as the markdown deferral lookup, seeded from
		/// billingRecognitionAccountGridColumn. The choice lands in BillingRecognitionAccount.
		/// </summary>
		private void billingRecognitionAccountRepositoryButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			if  (e.Button.Tag.Equals("lookup"))
			{
				// Launch lookup
				AccountLookup.Open(HostApplication, this.contractLineAdditionalDetailGridView.GetFocusedRowCellValue(this.billingRecognitionAccountGridColumn) as string, AccountLookup.DisplaySeries.All, true, true, true, true, AccountLookup.SortOrder.Account, new LookupSelectHandler(billingRecognitionAccountSelected));
			}
		}
		
		private void billingRecognitionAccountSelected(DexWindowField selection)
		{
			try
			{
				int[] selections = this.contractLineGridView.GetSelectedRows();
				if (selections == null || selections.Length != 1)
					return;
                RCBContractLine contractLine = (RCBContractLine)contractLineGridView.GetRow(selections[0]);
                if (contractLine == null)
                    return;
                contractLine.BillingRecognitionAccount = (string)selection.Value;
                this.contractLineGridView.CollapseAllDetails();
                this.contractLineGridView.ExpandMasterRow(selections[0], 0);
			}
			catch (ActivityLockException)
			{
				HandleActivityLockException();
			}
		}
		
		/// <summary>
		/// Seeded from deferralAccountGridColumn. deferralAccountSelected writes the choice to
		/// DeferralAccount.
		/// </summary>
		private void deferralAccountRepositoryButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			if  (e.Button.Tag.Equals("lookup"))
			{
				// Launch lookup
				AccountLookup.Open(HostApplication, this.contractLineAdditionalDetailGridView.GetFocusedRowCellValue(this.deferralAccountGridColumn) as string, AccountLookup.DisplaySeries.All, true, true, true, true, AccountLookup.SortOrder.Account, new LookupSelectHandler(deferralAccountSelected));
			}
		}

		private void deferralAccountSelected(DexWindowField selection)
		{
			try
			{
				int[] selections = this.contractLineGridView.GetSelectedRows();
				if (selections == null || selections.Length != 1)
					return;
                RCBContractLine contractLine = (RCBContractLine)contractLineGridView.GetRow(selections[0]);
                if (contractLine == null)
                    return;
                contractLine.DeferralAccount = (string)selection.Value;
                this.contractLineGridView.CollapseAllDetails();
                this.contractLineGridView.ExpandMasterRow(selections[0], 0);
			}
			catch (ActivityLockException)
			{
				HandleActivityLockException();
			}
		}

		/// <summary>
		/// Unlike the deferral lookups, the sales, markdown and cost of sales lookups open with an
		/// empty start value rather than the current cell.
		/// </summary>
		private void SalesAccountRepositoryItemButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			if  (e.Button.Tag.Equals("lookup"))
			{
				// Launch lookup
				AccountLookup.Open(HostApplication, "", AccountLookup.DisplaySeries.All, true, true, true, true, AccountLookup.SortOrder.Account, new LookupSelectHandler(salesAccountSelected));
			}
		}

		private void salesAccountSelected(DexWindowField selection)
		{
			try
			{
				int[] selections = this.contractLineGridView.GetSelectedRows();
				if (selections == null || selections.Length != 1)
					return;
                RCBContractLine contractLine = (RCBContractLine)contractLineGridView.GetRow(selections[0]);
                if (contractLine == null)
                    return;
                contractLine.SalesAccount = (string)selection.Value;
                this.contractLineGridView.CollapseAllDetails();
                // The sales, markdown and cost of sales callbacks reopen relation index 3 of the
                // row, while the deferral callbacks reopen relation 0.
                this.contractLineGridView.ExpandMasterRow(selections[0], 3);
			}
			catch (ActivityLockException)
			{
				HandleActivityLockException();
			}
		}

		private void MarkdownAccountRepositoryItemButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			if  (e.Button.Tag.Equals("lookup"))
			{
				// Launch lookup
				AccountLookup.Open(HostApplication, "", AccountLookup.DisplaySeries.All, true, true, true, true, AccountLookup.SortOrder.Account, new LookupSelectHandler(MarkdownAccountSelected));
			}
		}

		/// <summary>
		/// Sets MarkdownAccount, the same property the markdown deferral lookup writes, so
		/// whichever selection comes last wins.
		/// </summary>
		private void MarkdownAccountSelected(DexWindowField selection)
		{
			try
			{
				int[] selections = this.contractLineGridView.GetSelectedRows();
				if (selections == null || selections.Length != 1)
					return;
                RCBContractLine contractLine = (RCBContractLine)contractLineGridView.GetRow(selections[0]);
                if (contractLine == null)
                    return;
                contractLine.MarkdownAccount = (string)selection.Value;
                this.contractLineGridView.CollapseAllDetails();
                this.contractLineGridView.ExpandMasterRow(selections[0], 3);
			}
			catch (ActivityLockException)
			{
				HandleActivityLockException();
			}
		}

		private void CostofSalesAccountRepositoryItemButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			if  (e.Button.Tag.Equals("lookup"))
			{
				// Launch lookup
				AccountLookup.Open(HostApplication, "", AccountLookup.DisplaySeries.All, true, true, true, true, AccountLookup.SortOrder.Account, new LookupSelectHandler(CostofSalesAccountSelected));
			}
		}

		/// <summary>
		/// Writes CostOfSalesAccount on the selected line and reopens relation 3.
		/// </summary>
		private void CostofSalesAccountSelected(DexWindowField selection)
		{
			try
			{
				int[] selections = this.contractLineGridView.GetSelectedRows();
				if (selections == null || selections.Length != 1)
					return;
                RCBContractLine contractLine = (RCBContractLine)contractLineGridView.GetRow(selections[0]);
                if (contractLine == null)
                    return;
                contractLine.CostOfSalesAccount = (string)selection.Value;
                this.contractLineGridView.CollapseAllDetails();
                this.contractLineGridView.ExpandMasterRow(selections[0], 3);
			}
			catch (ActivityLockException)
			{
				HandleActivityLockException();
			}
		}

		/// <summary>
		/// Assigns the looked-up id directly to _contract. This callback itself runs neither the
		/// existing-lines check nor RCB_VerifyCurrency.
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
		/// The Daily, Weekly, Biweekly and UD-Months frequencies make the whole additional detail
		/// view read-only. Any other value, matched by its exact text, makes the view editable
		/// again.
		/// </summary>
		private void billingFrequencyRepositoryComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DevExpress .XtraEditors.ComboBoxEdit ComboBoxEdit = (DevExpress .XtraEditors.ComboBoxEdit)sender;
			object obj = ComboBoxEdit.EditValue;
			string comboVal = obj.ToString();
			switch (comboVal)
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
		
		/// <summary>
		/// Opens the currency setup window for the id currently shown in the text box.
		/// </summary>
		private void CurrencyIdLinkLabel_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
		{
			CurrencyIdZoom(currencyIdTextBox.Text);
		}

		// Call this when currency_OK, to make fields multicurrency fields
		private void MakeFieldsMultiCurrency()
		{
			// Four grid column editors and three header amount boxes take the format of
			// _contract.Currency. A column whose editor is not a RepositoryItemTextEdit is passed
			// as null.
			RCBFormUtils.MakeCurrencyEdit(this.extendedPriceGridColumn.ColumnEdit as RepositoryItemTextEdit, this._contract.Currency);
			RCBFormUtils.MakeCurrencyEdit(this.unitPriceGridColumn.ColumnEdit as RepositoryItemTextEdit, this._contract.Currency);
			RCBFormUtils.MakeCurrencyEdit(this.unitCostGridColumn.ColumnEdit as RepositoryItemTextEdit, this._contract.Currency);
			RCBFormUtils.MakeCurrencyEdit(this.markdownAmountGridColumn.ColumnEdit as RepositoryItemTextEdit, this._contract.Currency);
			RCBFormUtils.MakeCurrencyEdit(this.tradeDiscountAmountTextBox, this._contract.Currency);
			RCBFormUtils.MakeCurrencyEdit(this.freightAmountTextBox, this._contract.Currency);
			RCBFormUtils.MakeCurrencyEdit(this.miscellaneousAmountTextBox, this._contract.Currency);

		}


		#endregion
        #region Internal logic

		// Call Zoom window for Currency Setup
		private void CurrencyIdZoom(string zoomCurrencyId)
		{
			// Builds a Dexterity call that opens form MC_Currency_Setup with the id as its
			// argument. It runs against the main product rather than the RCB product used by the
			// other scripts. For an id of ABC the script is the OPEN call, then the escaped ABC,
			// then a semicolon.
			using (DexScript script = HostApplication.CreateScript())
			{
				script.Append("call OPEN of form MC_Currency_Setup,\r\n");
				script.AppendEscapedString(zoomCurrencyId);
				script.Append(";\r\n");
				script.Execute(HostApplication.MainProduct);
			}
		}

		// Verify and refresh currency section
		private void RefreshCurrencyId()
		{
			// Holds three slots, read back by index in the order the return statements are added:
			// 0 is the id string, 1 the status, 2 the multicurrency flag.
			ArrayDataHandler refreshHandler = new ArrayDataHandler(3);
			using (DexScript script = HostApplication.CreateScript(refreshHandler))
			{
				script.Locals.Add("l_CurrencyId", DexPrimitiveDataType.HString);
				script.Locals.Add("l_CurrencyStatus", DexPrimitiveDataType.BoolFalseIsZero);
				script.Locals.Add("l_Currency", DexPrimitiveDataType.BoolFalseIsZero);

				// RCB_DefaultCurrency takes the contract number, the customer number and the
				// current id, and fills the three locals passed after them.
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
				script.Execute(HostApplication.Products[RCBConstants.DexRCBProductId]);

				// The text box takes the returned id even when the status then hides the control.
				currencyIdTextBox.Text = refreshHandler.GetString(0);
				short statusReturn = refreshHandler.GetInt16(1);
				short multiCurrencyReturn = refreshHandler.GetInt16(2);
				
				// User currency inactive
				if (statusReturn==1)
				{
					// Status 1 hides and disables both currency controls and turns both
					// multicurrency flags off.
					CurrencyIdLinkLabel.Hide();
					currencyIdTextBox.Hide();
					CurrencyIdLinkLabel.Enabled = false;
					currencyIdTextBox.Enabled = false;	
					Globals.IsMCTransaction = false;
					Globals.IsMCRegister = false;
				}
				
				// User currency exists, but zero rates exists
				if (statusReturn==2)
				{
					// Status 2 shows the controls but keeps them disabled, while status 3 shows
					// and enables them. Both set IsMCRegister, and IsMCTransaction is the inverse
					// of the returned flag: 1 gives false, anything else gives true. A status
					// outside 1 to 3 changes no control and no flag.
					CurrencyIdLinkLabel.Show();
					currencyIdTextBox.Show();
					CurrencyIdLinkLabel.Enabled = false;
					currencyIdTextBox.Enabled = false;	
					Globals.IsMCRegister = true;
					if (multiCurrencyReturn==1)
					{
						Globals.IsMCTransaction = false;
					}
					else
					{
						Globals.IsMCTransaction = true;
					}
				}
				
				// User currency exists 
				if (statusReturn==3)
				{
					CurrencyIdLinkLabel.Show();
					currencyIdTextBox.Show();
					CurrencyIdLinkLabel.Enabled = true;
					currencyIdTextBox.Enabled = true;	
					Globals.IsMCRegister = true;
					if (multiCurrencyReturn==1)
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

		// Call this from TextBox to verify currency
		private void currencyIdTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Empty text is accepted with no action. Once the contract has lines the id is frozen:
			// a warning is shown and the text is put back, so a contract in X with two lines where
			// Y is typed reverts to X. Otherwise a changed or first id is checked by
			// RCB_VerifyCurrency before it is stored.
			if (currencyIdTextBox .Text .Length > 0)
			{
				if (_contract .Lines .Count > 0)
				{
					DexMessageBox.Show(HostApplication, Warnings.CurrencyIDCannotBeChange);
					currencyIdTextBox .Text = _contract .CurrencyId;
					return;
				}
				else
				{
					if (_contract .CurrencyId == null ||  currencyIdTextBox.Text != _contract .CurrencyId )
					{
						if (currencyIdTextBox.Text != _contract.CurrencyId)
						{
							// A different id resets the code so that an earlier check result does
							// not carry over to it.
							Globals.IsCurrencyOK = 0;
						}
						if (currencyIdTextBox .Text != null)
						{
							ArrayDataHandler verifyHandler = new ArrayDataHandler(1);
							using (DexScript script = HostApplication.CreateScript(verifyHandler))
							{
								script.Locals.Add("l_MCErr", DexPrimitiveDataType.BoolFalseIsZero);
								script.Append("call RCB_VerifyCurrency,");
								script.AppendEscapedString(currencyIdTextBox.Text );
								script.Append(",l_MCErr;");
								script.AddIntegerReturnStatement("l_MCErr");
								script.Execute(HostApplication.Products[RCBConstants.DexRCBProductId]);

								// Codes 1, 2 and 3 are stored in IsCurrencyOK and end validation
								// at once: the id is not written to _contract and the amount
								// fields are not reformatted. Any other code falls through, and
								// the text becomes the contract's currency.
								short l_MCErr = verifyHandler.GetInt16(0);
								if (l_MCErr == 1)
								{
									Globals.IsCurrencyOK = 1;
									return;
								}
								else if (l_MCErr == 2)
								{
									Globals.IsCurrencyOK = 2;
									return;
								}
								else if (l_MCErr == 3)
								{
									Globals.IsCurrencyOK = 3;
									return;
								}
							}
						}
						try
						{
							_contract.CurrencyId = currencyIdTextBox.Text;
						}
						catch (ActivityLockException)
						{
							HandleActivityLockException();
						}
					}
				}

				// Also reached when the text equals the stored id, so re-validating an unchanged
				// id reapplies the currency format while the code is 0.
				if (Globals.IsCurrencyOK == 0)
				{
					MakeFieldsMultiCurrency();
				}
			}
		}

		/// <summary>
		/// Looks up the security mode stored for one field of this form's window, passing the field
		/// name as a parameter rather than in the SQL text. Returns 0 when no row matches
		/// (ExecuteScalar gives null and ToString throws), when the value is DBNull or not a
		/// number, and on any database error.
		/// </summary>
		private int getContractEntryButtonAccess(String strButton)
		{
			int intReturnMode = 0;
			using (IDbConnection conn = HostApplication.CreateDbConnection(DefaultDb.GreatPlains))
			{
				using (IDbCommand cmd = conn.CreateCommand())
				{
					cmd.CommandText = "SELECT WDC_Security_Mode FROM [dbo].[WDC41300] WHERE " +
								" WDC_Dict=504 AND WDC_Form = 'ME_Recurring_Contract_Entry_DotNet' AND " +
								" WDC_Window='ME_Recurring_Invoice_Maintenance' AND " +
								" WDC_Field=@strButtonParam";

					IDbDataParameter strButtonParam = cmd.CreateParameter();
					strButtonParam.ParameterName = "@strButtonParam";
					strButtonParam.DbType = DbType.String;
					strButtonParam.Value = strButton;
					cmd.Parameters.Add(strButtonParam);
					try
					{
						intReturnMode =int.Parse( cmd.ExecuteScalar().ToString().Trim());
					}
					catch
					{
						intReturnMode = 0;
					}
				}
			}			
			return intReturnMode;
			
		}

		/// <summary>
		/// Seeded from markdownRecognitionAccountGridColumn.
		/// markdownBillingRecognitionAccountSelected writes the choice to PPMarkdownAccount.
		/// </summary>
		private void billingMarkdownRecognitionAccountRepositoryButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			if  (e.Button.Tag.Equals("lookup"))
			{
				// Launch lookup
				AccountLookup.Open(HostApplication, this.contractLineAdditionalDetailGridView.GetFocusedRowCellValue(this.markdownRecognitionAccountGridColumn) as string, AccountLookup.DisplaySeries.All, true, true, true, true, AccountLookup.SortOrder.Account, new LookupSelectHandler(markdownBillingRecognitionAccountSelected));
			}
		}

		private void markdownBillingRecognitionAccountSelected(DexWindowField selection)
		{
			try
			{
				int[] selections = this.contractLineGridView.GetSelectedRows();
				if (selections == null || selections.Length != 1)
					return;
                RCBContractLine contractLine = (RCBContractLine)contractLineGridView.GetRow(selections[0]);
                if (contractLine == null)
                    return;
                contractLine.PPMarkdownAccount = (string)selection.Value;
                this.contractLineGridView.CollapseAllDetails();
                this.contractLineGridView.ExpandMasterRow(selections[0], 0);
			}
			catch (ActivityLockException)
			{
				HandleActivityLockException();
			}
		}

		#endregion

        /// <summary>
        /// Radio buttons in one group fire CheckedChanged on both the button turned off and the
        /// button turned on. Each handler therefore writes DocumentCreationGrouping only when its
        /// own button is checked: None gives 0, Summary gives 1.
        /// </summary>
        private void documentGroupingNoneRB_CheckedChanged(object sender, EventArgs e)
        {
            if (this.documentGroupingNoneRB .Checked == true)
            {
                _contract.DocumentCreationGrouping = 0;
            }

            // Columns 1 and 2 of the item detail view are editable only under Summary grouping,
            // and with neither button checked their state is left as it was. Both handlers repeat
            // this block, so a change to it belongs in both.
            if (this.documentGroupingNoneRB.Checked == true)
            {
                this.contractLineItemDetailGridView.Columns[1].OptionsColumn.AllowEdit = false;
                this.contractLineItemDetailGridView.Columns[2].OptionsColumn.AllowEdit = false;
            }
            else if (this.documentGroupingSummaryRB.Checked == true)
            {
                this.contractLineItemDetailGridView.Columns[1].OptionsColumn.AllowEdit = true;
                this.contractLineItemDetailGridView.Columns[2].OptionsColumn.AllowEdit = true;
            }
        }

        private void documentGroupingSummaryRB_CheckedChanged(object sender, EventArgs e)
        {
            if (this.documentGroupingSummaryRB.Checked == true)
            {
                _contract.DocumentCreationGrouping = 1;
            }

            if (this.documentGroupingNoneRB.Checked == true)
            {
                this.contractLineItemDetailGridView.Columns[1].OptionsColumn.AllowEdit = false;
                this.contractLineItemDetailGridView.Columns[2].OptionsColumn.AllowEdit = false;
            }
            else if (this.documentGroupingSummaryRB.Checked == true)
            {
                this.contractLineItemDetailGridView.Columns[1].OptionsColumn.AllowEdit = true;
                this.contractLineItemDetailGridView.Columns[2].OptionsColumn.AllowEdit = true;
            }
        }

        private void documentGroupingGB_Enter(object sender, EventArgs e)
        {

        }

		/// <summary>
		/// Removes the menu items added through the two extras from their host forms and clears the
		/// references, so a second call skips them. This runs whether or not disposing is true,
		/// before the designer components and the base class are disposed.
		/// </summary>
		protected override void Dispose( bool disposing )
        {
            if (_projectDistributionsExtra != null)
            {
                _projectDistributionsExtra .Form .MenuItems .Remove(_projectDistributionsExtra .Text);
                _projectDistributionsExtra = null;
            }
            if (_contractNumberingExtra != null)
            {
                _contractNumberingExtra .Form .MenuItems .Remove(_contractNumberingExtra .Text);
                _contractNumberingExtra = null;
            }

            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
	}
}
