using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Globalization;
using LannoTro.GPFramework;
using System.Windows.Forms;
using LannoTro.ActivityTracking;
using RCB.DataAccess;
using Jalvanix.DexToNET;
using System.Reflection;

namespace RCB.DataAccess
{
	public abstract class RCBContractLine : RCBDataObject
	{
		#region ItemDefaults Structure
		/// <summary>
		/// This structure is returned from the method GetItemDefaults() which should be implemented in both cs and GP sub-classes
		/// </summary>
		protected struct ItemDefaults
		{
			public string ExceptionMessage;
			public string PriceLevelId;
			public decimal UnitPrice;
			public decimal OriginatingUnitPrice;
			public decimal UnitCost;
			public decimal OriginatingUnitCost;
			public decimal QuantityInBaseUnitOfMeasure;
			public string UnitOfMeasureId;
		}
		#endregion

		private RCBContractFactory _factory;
		private DataTable _table;
		private int _tableRowIndex;
		private DataRow _dataRow;
		private RCBContract _contract;
		private LannoTro.GPFramework.Item _item;
		private Account _ARAccount;
		private Account _salesAccount;
		private Account _makrdownAccount;
		private Account _costOfSalesAccount;
		private RCBLineComment _lineComment;
		private Comment _comment;
		private UnitOfMeasure _unitOfMeasure;
		private PriceLevel _priceLevel;
        private RCBDeferralSetup DeferralSetup;
        
        public bool flagSkipCycle=false; 
        #region "Solomon specific" Private fields
        private string _tempBillingAccValue = string.Empty;
        private string _tempDeferralAccValue = string.Empty;
        private string _tempSalesAccValue = string.Empty;
        private string _tempMarkdownRecognitionAcct = string.Empty;
        private string _tempCostofSalesAccValue = string.Empty;
		private string _tempMarkDownAccValue = string.Empty;
		public string _defaultSalesAccount = string.Empty;
		public string _defaultMarkDownAccount = string.Empty;
		public string _defaultCostofSalesAccount = string.Empty;
		#endregion

        internal RCBContractLine(RCBContractFactory factory, RCBContract contract,DataTable table, int tableRowIndex )
		{
			_factory = factory;
			_contract = contract;
			_table = table;
			_tableRowIndex = tableRowIndex;
			// The line holds a reference to its table row. All properties read and write that row
			// directly, so the row index must stay valid while the line is in use.
			_dataRow = table.Rows[tableRowIndex];

            // The deferral setup is loaded once for this line and used by the deferral account
            // checks in Validate.
            DeferralSetup = _factory.RCBDataSession.DeferralSetup.Load();
		}
        #region Public Properties

        protected RCBContractFactory Factory
        {
            get { return _factory; }
        }
        /// <summary>
        /// Gets the row to which this business object is associated.
        /// </summary>
        internal DataRow DataRow
        {
            get { return _dataRow; }
        }

		/// <summary>
		/// Whether this line has been created during this session
		/// </summary>
		public bool IsNew
		{
			get { return (_dataRow.RowState == DataRowState.Added); }
		}

		/// <summary>
		/// Whether this line has been changed during this session
		/// </summary>
		public bool IsChanged
		{
			get { return ((_dataRow.RowState == DataRowState.Modified) || IsNew); }
		}

        /// <summary>
        /// Determines if line is active (Includes Continuous Billing Date Checks when Applicable)
        /// </summary>
        public bool IsActive
        {
            get
            {
                // handle one time scenario
                if ((BillingFrequency)(Int16)LineBillingFrequency == BillingFrequency.OneTime)
                {
                    if (NumberOfTimesBilled > 0)
                    {
                        return false;
                    }

                    return true;
                }

                // With no end date, or with continuous billing, a recurring line is always active.
                // Otherwise it is active while the end date is on or after the next billing date.
                if ((BillingEndDate== RCBConstants.EmptyDate) || ContinuousBilling== true)
                {
                    return true;
                }

                if (BillingEndDate >= NextBilledDate)
                {
                    return true;
                }

                return false;
            } 

        }

		/// <summary>
		/// Gets/sets parent contract.
		/// </summary>
		public RCBContract Contract
		{
			get { return _contract; }
            internal set { _contract = value; }
       }

		/// <summary>
		/// Gets/sets the line sequence.
		/// </summary>
		public int LineSequence
		{
			get { return (int)_dataRow["LNITMSEQ"]; }
			internal set
			{
				if (value != (int)_dataRow["LNITMSEQ"])
				{
                    _dataRow["LNITMSEQ"] = value;
				}
			}
		}

        public bool Inactive
        {
            get { return (bool)_dataRow["INACTIVE"]; }
            set
            {
                if (value != (bool)_dataRow["INACTIVE"])
                {
                    _dataRow["INACTIVE"] = value;
                    OnPropertyChange(MethodInfo.GetCurrentMethod().Name); 
                }
            }
        }

		/// <summary>
		/// Gets/sets the item number.
		/// </summary>
		public string ItemNumber
		{
			get { return (string)_dataRow["ITEMNMBR"]; }
			set
			{
				// Formatting is applied before the comparison, so input that differs only in
				// formatting does not count as a change.
				value = RCBUtils.FormatValue(FormatOptions.Alphanumeric, value);

				// The item number can be set only while it is empty or the row is new. Any other
				// change adds an error and leaves every dependent field alone.
				if (value != (string)_dataRow["ITEMNMBR"])
				{
                    // Solomon Technical Design : Cannot Change an Item Number after set
                    if (this.ItemNumber == "" || IsNew == true)
                    {
                        _dataRow["ITEMNMBR"] = value;
                        OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
                    }
                    else
                    {
                        AddDataError(new RCBDataException("ItemNumber", Warnings.ItemNumberCanNotBeChanged));
                        return;
                    }
				}

				// A number that does not resolve to an item makes the line non-inventory. That in
				// turn sets the description to the number and forces contract pricing.
				if ( Item == null )
				{
					ItemIsNonInventory = true;
				}
				else
				{
					ItemIsNonInventory = false;
				}

				if (ValidateItemNumber())
				{
					if ( (this.ItemDescription == "") && (this.ItemIsNonInventory == false))
					{
						try { this.ItemDescription = this.Item.Description; }
						catch { this.ItemDescription = "";}
					}

					// if price level is empty default to customer's price level
					if ( PriceLevelId == "" )
					{

						try { PriceLevelId = Contract.Customer.PriceLevel; }
						catch {}

						// if customer's price level is empty default to item's price level
						if ( PriceLevelId == "" )
						{
							try { PriceLevelId = Item.PriceLevelId; }
							catch { PriceLevelId = ""; }

							// if item's price level is empty default to RM price level
							if ( PriceLevelId == "" )
							{
								PriceLevelId = _factory.RCBDataSession.GPSession.CurrentCompany.RmInfo.PriceLevelId;
							}
						}
					}

					// A new line starts at quantity 1, which also computes the extended price and
					// cost.
					if ( IsNew == true)
					{
						ItemQuantity = 1;
					}

					if ( ItemIsNonInventory == true )
					{
						UnitOfMeasureId = GetDefaultNonInventoryUnitOfMeasureId();
					}
					else
					{
						SetItemDefaults();
                        // The item class is copied from the item only when the global option is
                        // on, the item is not a Kit or SalesInventory type, the line has changes,
                        // and no class is set yet.
                        if ((Globals.DefaultItemClass == true) &&
                            (Item.ItemType != ItemType.Kit) &&
                            (Item.ItemType != ItemType.SalesInventory) &&
                            (IsChanged == true) &&
                            (ItemClassCode.Equals("")))
                        {
                            ItemClassCode = Item.ItemClassCode.Trim();
                        }
					}
				}
			}
		}

		/// <summary>
		/// returns the quantity precision for the current item
		/// </summary>
		public short ItemQuantityPrecision
		{
			get
			{
				if (this.ItemNumber != null)
				{
					if (this.ItemIsNonInventory == true)
					{
						// Non-inventory quantity precision is the larger of the inventory and SOP
						// company settings, each reduced by one.
						short nonInvDecPlaces = (short)(_factory.RCBDataSession.GPSession.CurrentCompany.IvcInfo.DecimalPlacesQuantities - 1);
                        short sopDecPlaces = (short)(_factory.RCBDataSession.GPSession.CurrentCompany.SopInfo.DecimalPlacesQuantities - 1);

						if (nonInvDecPlaces > sopDecPlaces)
						{
							return nonInvDecPlaces;
						}
						else
						{
							return sopDecPlaces;
						}
					}
					else
					{
						short decPlaces = (short)(this.Item.DecimalPlacesQuantities - 1);
						return decPlaces;
					}
				}
				else
				{
					return 0;
				}
			}
		}

		/// <summary>
		/// Returns the currency precision for the current item
		/// </summary>
		public short ItemCurrencyPrecision
		{
            get
            {
                // Inventory items take currency precision from the item. In multicurrency mode the
                // precision comes from the item's price for the contract currency.
                if (this.ItemNumber != null && this.ItemIsNonInventory == false )
                {
                    if (Globals.IsMCRegister == true) // Multi-currency handling.
                    {
                        if (this.Item!= null )
                        {
                            return (short)(Item.Prices[Contract.Currency.Id].DecimalPlacesCurrency - 1);
                        }
                        else
                        {
                            // If the item is no longer found, the line is converted to
                            // non-inventory, keeping the originating price and cost as contract
                            // prices. A message is shown and 2 is returned as the precision.
                            decimal tempOriginatingUnitPrice = this.OriginatingUnitPrice;
                            decimal tempOriginatingUnitCost = this.OriginatingUnitCost;
                            ItemIsNonInventory = true;
                            UnitPrice = tempOriginatingUnitPrice;
                            UnitCost = tempOriginatingUnitCost;
                            System.Windows.Forms.MessageBox.Show(ItemNumber + " is no longer an inventoried item.\nThe contract line has been updated to Non-Inventoried with Contract Pricing.\nThese updates will only take effect once you save the contract.");
                            return 2;
                        }
                    }
                    else
                    {
                        return (short)(this.Item.DecimalPlacesCurrency - 1);
                    }
                }
                else
                {
                    short decPlaces ;
                    short nonInvDecPlaces;
                    short sopDecPlaces;
                    try
                    {
                        // Non-inventory lines read precision from the SOP currency setup for the
                        // line currency. If the query fails, the larger of the inventory and SOP
                        // company settings is used.
                        using (IDbConnection conn = _factory.RCBDataSession.GPSession.CurrentCompany.CreateConnection())
                        {
                            using (IDbCommand curStrQuery = conn.CreateCommand())
                            {
                                curStrQuery.CommandText = "select DECPLCUR FROM SOP40600 WHERE CURNCYID = @CurrencyId";
                                IDbDataParameter currencyParameter = curStrQuery.CreateParameter();
                                currencyParameter.ParameterName = "@CurrencyId";
                                currencyParameter.Value = this.CurrencyId;
                                curStrQuery.Parameters.Add(currencyParameter);
                                // The stored decimal-places value is one more than the precision
                                // returned, so 1 is subtracted, as in every branch here.
                                decPlaces = (short)curStrQuery.ExecuteScalar();
                                return (short)(decPlaces - 1); 
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        nonInvDecPlaces = (short)(_factory.RCBDataSession.GPSession.CurrentCompany.IvcInfo.DecimalPlacesCurrency - 1);
                        sopDecPlaces = (short)(_factory.RCBDataSession.GPSession.CurrentCompany.SopInfo.DecimalPlacesCurrency - 1);
                        if (nonInvDecPlaces > sopDecPlaces)
                        {
                            return nonInvDecPlaces;
                        }
                        else
                        {
                            return sopDecPlaces;
                        }
                    }
                }
            }
		}

		/// <summary>
		/// Gets/sets the item.
		/// </summary>
		public LannoTro.GPFramework.Item Item
		{
			get
			{
				// The item is fetched again whenever the cached item's number differs from the
				// row, so changing ItemNumber is enough to switch items. A failed lookup leaves
				// null, which the ItemNumber setter treats as non-inventory.
				if ( (_item == null && ItemNumber != "") || (_item != null && _item.Number != ItemNumber))
				{
					try { _item = _factory.RCBDataSession.GPSession.CurrentCompany.Items.GetByNumber(ItemNumber);	}
					catch { _item = null; }
				}

				return _item; 
			}
			set 
			{ 
				_item = value; 

				if (_item == null)
				{
					ItemNumber = null;
				}
				else
				{
					ItemNumber = Item.Number;
				}
			}
		}

		/// <summary>
		/// Gets/sets the description for this item.
		/// </summary>
		public string ItemDescription
		{
			get	{ return (string)_dataRow["ITEMDESC"]; }
			set
			{
				if (value != (string)_dataRow["ITEMDESC"])
				{
					_dataRow["ITEMDESC"] = value;
					OnPropertyChange( MethodInfo.GetCurrentMethod().Name); 
				}

				ValidateItemDescription();
			}
		}

		/// <summary>
		/// Get/set the Line Item Billing Status
		/// </summary>
		public BillingStatus LineItemBillingStatus
		{
			get { return (BillingStatus)(short)_dataRow["ME_Line_Item_Status"]; }
			set
			{
                if (!_dataRow["ME_Line_Item_Status"].Equals(((Int16)value)))
                {
                    _dataRow["ME_Line_Item_Status"] = (Int16)value;
                    OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
                }
            }
		}

		/// <summary>
		/// Gets/sets the quantity of this item ordered.	
		/// </summary>
		public decimal ItemQuantity
		{
			get { return (decimal)_dataRow["QUANTITY"]; }
			set
			{
				if (value != (decimal)_dataRow["QUANTITY"])
				{
					_dataRow["QUANTITY"] = value;
					OnPropertyChange(MethodInfo.GetCurrentMethod().Name); 
				}

				CalculateExtendedPrice();
				CalculateExtendedCost();
			}
		}

                public bool ItemIsNonInventory
                {
                    get { return (bool)_dataRow["ME_Non_Inventory_Item"]; }
                    set
                    {
                        if (value != (bool)_dataRow["ME_Non_Inventory_Item"])
                        {
                            _dataRow["ME_Non_Inventory_Item"] = value;
                            OnPropertyChange(MethodInfo.GetCurrentMethod().Name); 
                        }

                        // set override price to true when item is non-inventory
                        if (value == true)
                        {
                            this.ItemDescription = ItemNumber;
                            IsContractPrice = true;
                        }
                    }
                }

		/// <summary>
		///  Get/Set the Line Item Comment flag
		/// </summary>
		public bool CommentLineFlag
		{
			get { return (bool)_dataRow["RCBCOMMENTFLAG"]; }
			set
			{
				if (value != (bool)_dataRow["RCBCOMMENTFLAG"])
				{
					_dataRow["RCBCOMMENTFLAG"] = value;
					OnPropertyChange(MethodInfo.GetCurrentMethod().Name); 
				}
			}
		}

		/// <summary>
		///  Get/Set the Line Item Billing Frequency
		/// </summary>
		public BillingFrequency LineBillingFrequency
		{
			get { return (BillingFrequency)(short)_dataRow["MEBillingFrequency"]; }
			set
			{
                if (!_dataRow["MEBillingFrequency"].Equals(((Int16)value)))
				{
                    _dataRow["MEBillingFrequency"] = (Int16)value;
				}

				// Billing day and user-defined days are adjusted only when the new frequency is
				// valid. User-defined days are reset to 0 for frequencies that do not use them.
				if (ValidateLineBillingFrequency())
				{
					// the following rules need to be added to UpdateLineDefaults()
					// that are dependent on LineBillingFrequency and are not just hidden
					// 3 days before line billing day appear or disappear
					SetBillingDay();
					ValidateLineBillingFrequency();
					ValidateBillingDay();
					if (this.LineBillingFrequency != BillingFrequency.UDDays && this.LineBillingFrequency != BillingFrequency.UDMonths)
					{
						UserDefinedFrequencyDays = 0;
					}
                    // The contract is synchronized after a frequency change so that contract-level
                    // dates reflect the line.
                    _contract.Synchronize();
				}

				OnPropertyChange(MethodInfo.GetCurrentMethod().Name); 
			}
		}

		/// <summary>
		///  Get/Set the Line Item Billing Day
		/// </summary>
		public BillingDay BillingDay
		{
			get { return (BillingDay)(short)_dataRow["Billing_Day"]; }
			set
			{
                if (!_dataRow["Billing_Day"].Equals(((Int16)value)))
				{
                    _dataRow["Billing_Day"] = (Int16)value;
					OnPropertyChange(MethodInfo.GetCurrentMethod().Name); 
				}
				if ( ValidateBillingDay() )
				{
					UpdateLineDefaults();
				}
			}
		}

		/// <summary>
		///  Get/Set the User Defined Days between Billings
		/// </summary>
		public short UserDefinedFrequencyDays
		{
			get { return (short)_dataRow["ME_User_Defined_Days"]; }
			set
			{
				if (value != (short)_dataRow["ME_User_Defined_Days"])
				{
					_dataRow["ME_User_Defined_Days"] = value;
					OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
					_contract.Synchronize();
				}

				ValidateUserDefinedFrequencyDays();
			}
		}

		/// <summary>
		///  Get/Set the Line Item Last Billed Date
		/// </summary>
		public DateTime LastBilledDate
		{
			get { return (DateTime)_dataRow["MELastBilledDate"]; }
			internal set
			{
				if ( ! (((Nullable<DateTime>)value).Equals( _dataRow["MELastBilledDate"] )))
				{
                    _dataRow["MELastBilledDate"] = value;
					OnPropertyChange(MethodInfo.GetCurrentMethod().Name); 
					_contract.Synchronize();
				}
			}
		}

		/// <summary>
		///  Get/Set the Line Item Next Billed Date
		/// </summary>
		public DateTime NextBilledDate
		{
			get { return (DateTime)_dataRow["ME_Next_Billed_Date"]; }
			set
			{
                if (!(((Nullable<DateTime>)value).Equals(_dataRow["ME_Next_Billed_Date"])))
				{
                    _dataRow["ME_Next_Billed_Date"] = value;
					OnPropertyChange(MethodInfo.GetCurrentMethod().Name); 

					// A valid new next billed date resets the billing day and fills an empty start
					// date from it. The start and markdown dates are re-validated in every case,
					// because both are compared against this date.
					if (ValidateNextBilledDate())
					{
						// the following rules need to be checked for UpdateLineDefaults()
						// that need to be triggered on change of NextBilledDate
						// 3 days before line billing day appear or disappear
						SetBillingDay();
						UpdateLineDefaults();
						_contract.Synchronize();
					}
					ValidateBillingStartDate();
					ValidateMarkdownEndDate();
				}
			}
		}

		/// <summary>
		///  Get/Set the Line Item Billing Start Date
		/// </summary>
		public DateTime BillingStartDate
		{
			get { return (DateTime)_dataRow["MEBillingStartDate"]; }
			set
			{
                if (!((Nullable<DateTime>)value).Equals(_dataRow["MEBillingStartDate"]))
				{
                    _dataRow["MEBillingStartDate"] = value;
					OnPropertyChange(MethodInfo.GetCurrentMethod().Name); 

					// A valid start date fills an empty next billed date. The next billed and end
					// dates are re-validated because they depend on the start date.
					if ( ValidateBillingStartDate() )
					{
						UpdateLineDefaults();
						_contract.Synchronize();
					}
					ValidateNextBilledDate();
					ValidateBillingEndDate();
				}
			}
		}

		/// <summary>
		///  Get/Set the Billing End Date
		/// </summary>
		public DateTime BillingEndDate
		{
			get { return (DateTime)_dataRow["ME_Billing_End_Date"]; }
			set
			{
                if (!((Nullable<DateTime>)value).Equals(_dataRow["ME_Billing_End_Date"]))
				{
                    _dataRow["ME_Billing_End_Date"] = value;
					OnPropertyChange(MethodInfo.GetCurrentMethod().Name); 

					_contract.Synchronize();  
				}

				// Both range checks run, so the start and end date errors clear together once the
				// pair is consistent.
				ValidateBillingEndDate();
				ValidateBillingStartDate();
			}
		}

		/// <summary>
		/// Get/Set the Line Item Continuous Billing flag
		/// </summary>
		public bool ContinuousBilling
		{
			get { return (bool)_dataRow["ME_Continuous_Billing"]; }
			set
			{
				if (value != (bool)_dataRow["ME_Continuous_Billing"])
				{
					_dataRow["ME_Continuous_Billing"] = value;
					OnPropertyChange(MethodInfo.GetCurrentMethod().Name); 
					_contract.Synchronize();
				}

				ValidateContinuousBilling();
			}
		}

		/// <summary>
		///  Get/Set the Number of Payments
		/// </summary>
		public short NumberOfPayments
		{
			get { return (short)_dataRow["ME_Number_of_Payments"]; }
			set
			{
				if (value != (short)_dataRow["ME_Number_of_Payments"])
				{
					_dataRow["ME_Number_of_Payments"] = value;
					OnPropertyChange(MethodInfo.GetCurrentMethod().Name); 
				}

				ValidateNumberOfPayments();
			}
		}

 		/// <summary>
		///  Get/Set the Number of Times Billed
		/// </summary>
		public short NumberOfTimesBilled
		{
			get { return (short)_dataRow["ME_Number_Times_Billed"]; }
			set
			{
				if (value != (short)_dataRow["ME_Number_Times_Billed"])
				{
					_dataRow["ME_Number_Times_Billed"] = value;
					OnPropertyChange(MethodInfo.GetCurrentMethod().Name); 
				}

				ValidateNumberOfTimesBilled();
			}
		}   

		/// <summary>
		///  Get/Set the Unit Price of this line
		/// </summary>
		public decimal UnitPrice
		{
			get { return (decimal)_dataRow["UNITPRCE"]; }
			set
			{
				if (value != (decimal)_dataRow["UNITPRCE"])
				{
					_dataRow["UNITPRCE"] = value;
					OnPropertyChange(MethodInfo.GetCurrentMethod().Name); 

					// update originating unit price
					OriginatingUnitPrice = UnitPrice;
				}

				CalculateExtendedPrice();
			}
		}

		/// <summary>
		///  Get/Set the Originating Unit Price
		/// </summary>
		public decimal OriginatingUnitPrice
		{
			get { return (decimal)_dataRow["ORUNTPRC"]; }
			set
			{
				if (value != (decimal)_dataRow["ORUNTPRC"])
				{
					_dataRow["ORUNTPRC"] = value;
					OnPropertyChange(MethodInfo.GetCurrentMethod().Name); 
				}
			}
		}

		/// <summary>
		///  Get/Set the Unit Cost of this line
		/// </summary>
		public decimal UnitCost
		{
			get { return (decimal)_dataRow["UNITCOST"]; }
			set
			{
				if (value != (decimal)_dataRow["UNITCOST"])
				{
					_dataRow["UNITCOST"] = value;
					OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
				}
				// The originating cost and extended cost are updated only when the new cost is not
				// negative.
				if(ValidateUnitCost())
				{
					// update originating unit cost
					OriginatingUnitCost = UnitCost;
					CalculateExtendedCost();
				}
			}
		}

		/// <summary>
		///  Get/Set the Originating Unit Cost
		/// </summary>
		public decimal OriginatingUnitCost
		{
			get { return (decimal)_dataRow["ORUNTCST"]; }
			set
			{
				if (value != (decimal)_dataRow["ORUNTCST"])
				{
					_dataRow["ORUNTCST"] = value;
					OnPropertyChange(MethodInfo.GetCurrentMethod().Name); 
				}

				ValidateOriginatingUnitCost();
			}
		}

		/// <summary>
		///  Get/Set the Currency id for this item
		/// </summary>
		public string CurrencyId
		{
			get { return (string)_dataRow["CURNCYID"]; }
			set
			{
				value = RCBUtils.FormatValue(FormatOptions.Alphanumeric, value);

				if (!object.Equals(value, _dataRow["CURNCYID"]))
				{
					_dataRow["CURNCYID"] = value;
					OnPropertyChange(MethodInfo.GetCurrentMethod().Name); 
				}
				ValidateCurrencyId();
			}
		}

		/// <summary>
		///  Get/Set the Markdown Amount of this item
		/// </summary>
		public decimal MarkdownAmount
		{
			// In percentage mode this getter is not read-only. It recomputes the amount from the
			// percent, writes it back to the row, and refreshes the originating amount and
			// extended price when the stored value differs.
			get
			{
                if (this.MarkdownType == MarkdownType.Amount)
				{
					return (decimal)_dataRow["MRKDNAMT"]; 
				}
				else
				{
					try
					{
						int itemDecimalPlaces;

						if (this.ItemNumber.Trim().Length > 0)
						{
							itemDecimalPlaces = this.ItemCurrencyPrecision;
						}
						else
						{
							NumberFormatInfo numberFormat = _factory.RCBDataSession.GPSession.CurrentCompany.FunctionalCurrency.NumberFormat;
							itemDecimalPlaces = numberFormat.CurrencyDecimalDigits;
						}

						// MarkdownPercent is scaled so that dividing by 10000 gives an amount. For
						// example, UnitPrice 200.00 with MarkdownPercent 1250 gives 200 * 1250 /
						// 10000 = 25.00, rounded half away from zero to the item's currency
						// precision.
						decimal discountPercent = Decimal.Round((UnitPrice * MarkdownPercent)/ 10000, itemDecimalPlaces, MidpointRounding.AwayFromZero);
						
						if (((decimal)_dataRow["MRKDNAMT"]) != discountPercent)
						{
							_dataRow["MRKDNAMT"] = discountPercent;
							OnPropertyChange(MethodInfo.GetCurrentMethod().Name); 

							// update originating markdown amount
							OriginatingMarkdownAmount = MarkdownAmount;
							CalculateExtendedPrice();
						}

					}
					catch (ActivityLockException) { }

					return ((decimal)_dataRow["MRKDNAMT"]);
				}
			}
			set
			{
				if (value != (decimal)_dataRow["MRKDNAMT"])
				{
					_dataRow["MRKDNAMT"] = value;
					OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
				}
				// Assigning an amount always switches the type to Amount. Setting the percent
				// later switches it back and recalculates the amount.
				ValidateMarkdownAmount();
				// Setting MarkdownType to MarkdownType.Amount always
				this.MarkdownType = MarkdownType.Amount;
				// update originating markdown amount
				OriginatingMarkdownAmount = MarkdownAmount;
				// update Extended Price
				CalculateExtendedPrice();
				ValidateMarkdownEndDate();
			}
		}

		/// <summary>
		///  Get/Set the Originating Markdown Amount
		/// </summary>
		public decimal OriginatingMarkdownAmount
		{
			get { return (decimal)_dataRow["ORMRKDAM"]; }
			set
			{
				if (value != (decimal)_dataRow["ORMRKDAM"])
				{
					_dataRow["ORMRKDAM"] = value;
					OnPropertyChange(MethodInfo.GetCurrentMethod().Name); 
				}
			}
		}

		/// <summary>
		/// Gets/sets the Markdown Type.
		/// </summary>
		public MarkdownType MarkdownType
		{
            get { return (MarkdownType)(short)(_dataRow["MRKDNTYP"]); }
			set
			{
                if (!Equals(((Int16)value), _dataRow["MRKDNTYP"]))
                {
                    _dataRow["MRKDNTYP"] = ((Int16)value);
                    OnPropertyChange(MethodInfo.GetCurrentMethod().Name); 

                    // The value is read only for its side effect. When the type becomes
                    // Percentage, the getter recalculates and stores the markdown amount and the
                    // extended price.
                    decimal tempMarkdownAmount = this.MarkdownAmount;
                }
			}
		}

		/// <summary>
		/// Gets/sets the Markdown Date.
		/// </summary>
		public DateTime MarkdownDate
		{
			get { return (DateTime)_dataRow["MRKDNEDT"]; }
			set
			{
                if (!((Nullable<DateTime>)value).Equals(_dataRow["MRKDNEDT"]))
				{
                    _dataRow["MRKDNEDT"] = value;
					OnPropertyChange(MethodInfo.GetCurrentMethod().Name); 

					if ( ValidateMarkdownEndDate() )
					{
						_contract.Synchronize();
					}
				}
			}
		}

		/// <summary>
		///  Get/Set the Line Item Markdown Percent.
		/// </summary>
		public short MarkdownPercent
		{
			get { return (short)_dataRow["MRKDNPCT"]; }
			set
			{
				if (value != (short)_dataRow["MRKDNPCT"])
				{
					_dataRow["MRKDNPCT"] = value;
					OnPropertyChange(MethodInfo.GetCurrentMethod().Name); 
				}

				// update markdown type
				this.MarkdownType = MarkdownType.Percentage;
			}
		}

		/// <summary>
		///  Get the Extended Cost. This is the total Cost which is read-only at UI and calculated in Business Logic and saved in DB.
		/// </summary>
		public decimal ExtendedCost
		{
            get { return (decimal)_dataRow["EXTDCOST"]; }
		}

		/// <summary>
		///  Get the Orignating Extended Cost value of the item.
		/// </summary>
		public decimal OriginatingExtendedCost
		{
			get { return (decimal)_dataRow["OREXTCST"]; }
		}

        /// <summary>
        /// The Extended Price of the item.
        /// </summary>
        public decimal ExtendedPrice
        {
            get { return (decimal)_dataRow["XTNDPRCE"]; }
        }

        /// <summary>
        /// The Extended Price of the item in Originating Currency.
        /// </summary>
        public decimal OriginatingExtendedPrice
        {
            get { return (decimal)_dataRow["OXTNDPRC"]; }
		}

		/// <summary>
		///  Get/Set the Price Level Id
		/// </summary>
		public string PriceLevelId
		{
			get { return (string)_dataRow["PRCLEVEL"]; }
			set
			{
				value = RCBUtils.FormatValue(FormatOptions.Alphanumeric, value);
                if (!Equals(value,_dataRow["PRCLEVEL"]))
				{
                    _dataRow["PRCLEVEL"] = value;
                    OnPropertyChange(MethodInfo.GetCurrentMethod().Name); 

					// Defaults are re-applied only for a valid, non-empty level. An empty value
					// can arrive when a row is being removed.
					if ( ValidatePriceLevelId() )
					{
						// this covers the case where a null string is being passed
						// into the set because of the remove row functionality
						if (PriceLevelId != "")
						{
							SetItemDefaults();
						}
					}
				}
				else
				{
					ValidatePriceLevelId();
				}
			}
		}

		/// <summary>
		///  Get/Set the flag which defaults all the amounts
		/// </summary>
		public bool IsContractPrice
		{
            get { return (bool)_dataRow["Override_for_Contracted_"]; }
            set
            {
                if (value != (bool)_dataRow["Override_for_Contracted_"])
                {
                    // A non-inventory line cannot leave contract pricing. This throws instead of
                    // recording a data error, so callers see the exception.
                    if (ItemIsNonInventory == true && value == false)
                    {
                        throw new RCBDataException("IsContractPrice", Warnings.NonInventoryMustBeContractPrice);
                    }
                    _dataRow["Override_for_Contracted_"] = value;
                    OnPropertyChange(MethodInfo.GetCurrentMethod().Name); 
                }

                // if the customer clears the contract price flag, default the values
                if (IsContractPrice == false)
                {
                    SetItemDefaults();
                }
            }
		}

		/// <summary>
		/// Gets/sets the unit of measure of the item.
		/// </summary>
		public string UnitOfMeasureId
		{
			get { return (string)_dataRow["UOFM"]; }
			set
			{
				if (!Equals(value, _dataRow["UOFM"]))
				{
                    _dataRow["UOFM"] = value;
                    OnPropertyChange(MethodInfo.GetCurrentMethod().Name);

					// A changed, valid unit of measure re-derives prices for that unit. An
					// unchanged value is only re-validated.
					if (ValidateUnitOfMeasure())
					{
						SetItemDefaults();
					}
				}
				else
				{
					ValidateUnitOfMeasure();
				}
			}
		}

		/// <summary>
		/// Comment lookupwindow
		/// </summary>
		public string CommentId
		{
			get { return (string)_dataRow["COMMNTID"]; }
			set
			{
				bool wayBack = CommentLineFlag;
				value = RCBUtils.FormatValue(FormatOptions.Alphanumeric, value);

				// Changing the comment id first deletes the stored line comment text for this
				// contract and line sequence, then clears CommentLineFlag. The text is then
				// rebuilt from the newly chosen comment.
				int start, length;
				if (!Equals(value, _dataRow["COMMNTID"]))
				{
					_dataRow["COMMNTID"] = value;
					OnPropertyChange(MethodInfo.GetCurrentMethod().Name); 

					// Delete existing contract line comment to remove all old data before creating new comment text record.
					DexApplication dexApp = (this._factory.RCBDataSession as RCB.DataAccess.Dex.DexRCBDataSession).DexApp;
					using (DexScript deleteLineCommentScript = dexApp.CreateScript())
					{
						deleteLineCommentScript.Locals.Add("l_contractnumber", "'ME_Contract_Number'");
						deleteLineCommentScript.Locals.Add("l_sequencenumber", "'Line Item Sequence'");
						deleteLineCommentScript.Append("set l_contractnumber to ");
						deleteLineCommentScript.AppendEscapedString(this.Contract.ContractNumber);
						deleteLineCommentScript.Append(";\r\n");
						deleteLineCommentScript.Append("set l_sequencenumber to ");
						deleteLineCommentScript.Append(LineSequence);
						deleteLineCommentScript.Append(";\r\n");
						deleteLineCommentScript.Append("call RCB_DeleteLineCMT,\r\n");
						deleteLineCommentScript.Append("l_contractnumber");
						deleteLineCommentScript.Append(",\r\n");
						deleteLineCommentScript.Append("l_sequencenumber");
						deleteLineCommentScript.Append(";\r\n");
						deleteLineCommentScript.Execute(dexApp.Products[RCBConstants.DexRCBProductId]);
					}

					// wayBack is forced to false after a change, so the text is copied from the
					// comment master below rather than kept from the old line comment.
					wayBack = false;
					CommentLineFlag = wayBack;
				}

				if (ValidateCommentId())
				{
					RCBLineComment current = LineComment;
					if (current == null)
					{
						// A line comment record is created and keyed by contract number and line
						// sequence when none can be loaded.
						current = _factory.RCBDataSession.LineComments.New();
						current.ContractNumber = Contract.ContractNumber;
						current.LineSequence = LineSequence;
						LineComment = current;
					}
					
					// this covers the case where a null string is being passed
					// into the set because of the remove row functionality
					if (Comment != null)
					{
						// When the id is unchanged and the line was already flagged, the existing
						// line comment text is kept and only re-split into the four fields.
						if (wayBack != true)
						{
							current.CommentText = Comment.Text;
						}

						//Split up the comment text into 4 fields, 50 chars each
						string temp = current.CommentText.PadRight(200);
						start = 0;
						length = LineCommentText_Parse(temp.Substring(start, 50));
						current.Comment1 = temp.Substring(start, length).Trim();

						start = start + length + 1;
						length = LineCommentText_Parse(temp.Substring(start, 50));
						current.Comment2 = temp.Substring(start, length).Trim();

						start = start + length + 1;
						// Skipping length + 1 characters steps past the CR or space the previous
						// piece broke on, so the next 50-character window starts at the following
						// word.
						length = LineCommentText_Parse(temp.Substring(start, 50));
						current.Comment3 = temp.Substring(start, length).Trim();

						start = start + length + 1;
						length = LineCommentText_Parse(temp.Substring(start, 50));
						current.Comment4 = temp.Substring(start, length).Trim();
					}
				}
			}
		}

		/// <summary>
		///  NOTE: - LineComment is NOT a business object in this reference implementation.
		///  only changes to CommentId go through to the DB.
		///  If Line Comment is implemented as a business object, some extra work is needed
		///  to cover cases where LineComment did not exist in  DB before and is created later
		///  CommentLineFlag will need to be set, for example
		///  We want this UI behavior for line comments:
		///  a) when a line gets commented, the "comment" flag is set
		///  b) if a user changes the comment name, the comment text is refreshed
		///  c) if the user is in edit mode in the associated comment window and it changes the text or saves
		///     the changes, the line comment association is not done. CommentLineFlag stays on
		///  d) if the user decommentes a line, the CommentLineFlag is reset and the comment text is cleared from the database.
		/// </summary>
		public Comment Comment
		{
			get 
			{
				if ( (_comment==null || _comment.Id != CommentId) && CommentId != "" )
				{
					try
					{
						_comment = _factory.RCBDataSession.GPSession.CurrentCompany.Comments.GetById(CommentId);
					}
					catch
					{

					}
					}   
				return _comment; 
			}
			set 
			{ 
				// Assigning a comment goes through CommentId, so it triggers the delete and
				// re-split logic there.
				CommentId = value.Id; 
			}
		}

		/// <summary>
		/// Gets/sets the unit of measure.
		/// </summary>
		public UnitOfMeasure UnitOfMeasure
		{
			get
			{
				// if the backing store does not match what is in the db
				// go into the server and get it.
				if (_unitOfMeasure == null || _unitOfMeasure.Id != UnitOfMeasureId)
				{
					if (ItemIsNonInventory == false && Item!=null)
					{
						try
						{
							_unitOfMeasure = Item.UnitOfMeasureSchedule.Units.GetById(UnitOfMeasureId);
						}
						catch 
						{
							_unitOfMeasure = null;
						}
					}
				}

				return _unitOfMeasure; 
			}
			set 
			{ 
				UnitOfMeasureId = value.Id; 
			}
		}

		/// <summary>
		/// Gets/sets the PriceLevel of the contract.
		/// </summary>
		public PriceLevel PriceLevel
		{
			get
			{
				// if the backing store does not match what is in the db
				// go into the server and get it.
				if (_priceLevel == null || _priceLevel.Id != PriceLevelId)
				{
					try
					{
						_priceLevel = _factory.RCBDataSession.GPSession.CurrentCompany.PriceLevels.GetById(PriceLevelId);
					}
					catch
					{
								_priceLevel = null;
					}
				}

				return _priceLevel; 
			}
			set 
			{ 
				this.PriceLevelId  = value.Id; 
			}
		}

		/// <summary>
		///  Get/Set the Site Id of the item
		/// </summary>
		public string SiteId
		{
			get { return (string)_dataRow["LOCNCODE"]; }
			set
			{
				value = RCBUtils.FormatValue(FormatOptions.Alphanumeric, value);
				if (!object.Equals(value, _dataRow["LOCNCODE"]))
				{
					_dataRow["LOCNCODE"] = value;
					OnPropertyChange(MethodInfo.GetCurrentMethod().Name); 
				}

				ValidateSiteId();
			}
		}

		/// <summary>
		///  Get/Set the sales person id of the item
		/// </summary>
		public string SalespersonId
		{
			get { return (string)_dataRow["SLPRSNID"]; }
			set
			{
				value = RCBUtils.FormatValue(FormatOptions.Alphanumeric, value);
				if (!object.Equals(value, _dataRow["SLPRSNID"]))
				{
					_dataRow["SLPRSNID"] = value;
					OnPropertyChange(MethodInfo.GetCurrentMethod().Name); 
				}

				ValidateSalespersonId();
			}
		}

		/// <summary>
		///  Get/Set the sales territory id of the item
		/// </summary>
		public string SalesTerritoryId
		{
			get { return (string)_dataRow["SALSTERR"]; }
			set
			{
				value = RCBUtils.FormatValue(FormatOptions.Alphanumeric, value);
				if (!object.Equals(value, _dataRow["SALSTERR"]))
				{
					_dataRow["SALSTERR"] = value;
					OnPropertyChange(MethodInfo.GetCurrentMethod().Name); 
				}

				ValidateSalesTerritoryId();
			}
		}

		/// <summary>
		///  Get/set the ship address code of this item
		/// </summary>
		public string ShipAddressCode
		{
			get { return (string)_dataRow["PRSTADCD"]; }
			set
			{
				value = RCBUtils.FormatValue(FormatOptions.Alphanumeric, value);
				if (!object.Equals(value, _dataRow["PRSTADCD"]))
				{
					_dataRow["PRSTADCD"] = value;
					OnPropertyChange(MethodInfo.GetCurrentMethod().Name); 
				}

				ValidateShipAddressCode();
			}
		}

		/// <summary>
		///  Get/Set the tax schedule Id of this item
		/// </summary>
		public string TaxScheduleId
		{
			get { return (string)_dataRow["TAXSCHID"]; }
			set
			{
				value = RCBUtils.FormatValue(FormatOptions.Alphanumeric, value);
				if (!object.Equals(value, _dataRow["TAXSCHID"]))
				{
					_dataRow["TAXSCHID"] = value;
					OnPropertyChange(MethodInfo.GetCurrentMethod().Name); 
				}

				ValidateTaxScheduleId();
			}
		}

		/// <summary>
		///  Get\Set the shipping method id of this item
		/// </summary>
		public string ShippingMethodId
		{
			get { return (string)_dataRow["SHIPMTHD"]; }
			set
			{
				value = RCBUtils.FormatValue(FormatOptions.Alphanumeric, value);
				if (!object.Equals(value, _dataRow["SHIPMTHD"]))
				{
					_dataRow["SHIPMTHD"] = value;
					OnPropertyChange(MethodInfo.GetCurrentMethod().Name); 
				}

				ValidateShippingMethodId();
			}
		}

		/// <summary>
		/// Get/Set the sales account index of the current item
		/// </summary>
		public int SalesAccountIndex
		{
			get { return (int) _dataRow["SLSINDX"]; }
			set
			{
                if (!((Nullable<int>)value).Equals(_dataRow["SLSINDX"]))
				{
                    _dataRow["SLSINDX"] = value;
					OnPropertyChange(MethodInfo.GetCurrentMethod().Name); 
				}

				// nullify the backing store
				if (_salesAccount != null  && _salesAccount.Index != SalesAccountIndex)
				{
					_salesAccount = null; 
				}

				ValidateSalesAccountIndex();
			}
		}

		/// <summary>
		/// Get/Set the GL account (Solomon ANSI 60 ledgers used to be 42 chars)
		/// </summary>
		public string SalesAccount
		{
			get 
			{
				// if none is explictly set, use default
				SalesAccountIndex.ToString();
				if ( SalesAccountIndex != 0 )
				{
					try 
					{
						Account act = _factory.RCBDataSession.GPSession.CurrentCompany.Accounts.GetByIndex(SalesAccountIndex);
						return act.Number;
					}
					catch
					{
						// Do nothing
					}
				}

				// With no stored index, the typed text is returned, so an account that was entered
				// but not resolved still shows in the UI.
				return _tempSalesAccValue;
			}
			set 
			{ 
				_tempSalesAccValue = value;
				// Text shorter than the segment count cannot be a full account number, so index 0
				// is stored, meaning "use the item default". If the lookup returns null, 0 is
				// stored too. If the lookup throws, -1 is stored, which ValidateSalesAccountIndex
				// reports as a missing account.
				if (value.Length < this._factory.RCBDataSession.GPSession.CurrentCompany.AccountInfo.SegmentCount)
				{
					SalesAccountIndex = 0;
				}
				else
				{
					try
					{
						// validate gl account
						_salesAccount = _factory.RCBDataSession.GPSession.CurrentCompany.Accounts.GetByNumber(value);
						if (_salesAccount != null)
						{
							SalesAccountIndex = _salesAccount.Index;
						}
						else
						{
							SalesAccountIndex = 0;
						}
					}
					catch (Exception)
					{
						AddDataError(new RCBDataException("SalesAccount", Warnings.AccountNumberDoesNotExist));
						SalesAccountIndex = -1;
					}
				}
			}
		}

		/// <summary>
		/// Get/Set the Markdown account index of the current item
		/// </summary>
		public int MarkdownAccountIndex
		{
			get { return (int) _dataRow["MKDNINDX"]; }
			set
			{
                if (!((Nullable<int>)value).Equals(_dataRow["MKDNINDX"]))
				{
                    _dataRow["MKDNINDX"] = value;
					OnPropertyChange(MethodInfo.GetCurrentMethod().Name); 
				}

				// nullify the backing store
				if (_makrdownAccount != null  && _makrdownAccount.Index != MarkdownAccountIndex)
				{
					_makrdownAccount = null;
				}

				ValidateMarkdownAccountIndex();
			}
		}

		/// <summary>
		/// Get/Set the GL Markdown account 
		/// </summary>
		public string MarkdownAccount
		{
			get 
			{
				// if none is explictly set, use default
				MarkdownAccountIndex.ToString();
				if ( MarkdownAccountIndex != 0 )
				{
					try 
					{
						Account act = _factory.RCBDataSession.GPSession.CurrentCompany.Accounts.GetByIndex(MarkdownAccountIndex);
						return act.Number;
					}
					catch
					{
						// Do nothing
					}
				}

				return _tempMarkDownAccValue;
				
			}
			set 
			{			
				_tempMarkDownAccValue = value;
				// Same resolution rule as SalesAccount: short text gives 0, an unknown account
				// gives 0, and a failed lookup gives -1.
				if (value.Length < this._factory.RCBDataSession.GPSession.CurrentCompany.AccountInfo.SegmentCount)
				{
					MarkdownAccountIndex = 0;
				}
				else
				{
					try
					{
						// validate gl account
						_makrdownAccount = _factory.RCBDataSession.GPSession.CurrentCompany.Accounts.GetByNumber(value);
						if (_makrdownAccount != null)
						{
							MarkdownAccountIndex = _makrdownAccount.Index;
						}
						else
						{
							MarkdownAccountIndex = 0;
						}
					}
					catch (Exception)
					{
						AddDataError(new RCBDataException("MarkdownAccount", Warnings.AccountNumberDoesNotExist));
						MarkdownAccountIndex = -1;
					}
				}
			}
		}

		/// <summary>
		/// Get/Set the  Account Receivable Account index of the current item
		/// </summary>
		public int AccountsReceivableAccountIndex
		{
			get 
			{
				return (int) _dataRow["RMARACC"]; 
			}
			set
			{
				if (!((Nullable<int>)value).Equals(_dataRow["RMARACC"]))
				{
					_dataRow["RMARACC"] = value;
					OnPropertyChange(MethodInfo.GetCurrentMethod().Name); 
				}

				// nullify the backing store
				if (_ARAccount != null  && _ARAccount.Index != AccountsReceivableAccountIndex)
				{
					_ARAccount = null;	
				}

				ValidateAccountsReceivableAccountIndex();
			}
		}
		/// <summary>
		/// Get/Set the Gl  Account Receivable  account
		/// </summary>
		public Account AccountReceivableAccount
		{
			get 
			{
				// if none is explictly set, use default
				int tempIndex = AccountsReceivableAccountIndex;
				// The account is loaded only when nothing is cached and the index is non-zero.
				// Index 0 returns null, meaning the default applies.
				if ( _ARAccount == null  && tempIndex != 0)
				{
						_ARAccount = _factory.RCBDataSession.GPSession.CurrentCompany.Accounts.GetByIndex(tempIndex);
				}

				return _ARAccount;
			}
			set
			{
				// Assigning the same account again does nothing, which avoids a redundant index
				// write and change notification.
				if (_ARAccount != null && value != null && _ARAccount.Index == value.Index )
				{
					return;
				}
				
				_ARAccount = value;

				// if the incoming account is null, use default
				if (_ARAccount != null)
				{
					AccountsReceivableAccountIndex = _ARAccount.Index;
				}
				else
				{
					AccountsReceivableAccountIndex = 0;
				}
			}
		}

		/// <summary>
		/// Get/Set the Cost Of Sales account index of the current item
		/// </summary>
		public int CostOfSalesAccountIndex
		{
			get { return (int) _dataRow["CSLSINDX"]; }
			set
			{
				
                if (!((Nullable<int>)value).Equals(_dataRow["CSLSINDX"]))
				{
                    _dataRow["CSLSINDX"] = value;
					OnPropertyChange(MethodInfo.GetCurrentMethod().Name); 
				}

				// nullify the backing store
				if (_costOfSalesAccount != null  && _costOfSalesAccount.Index != CostOfSalesAccountIndex)
				{
					_costOfSalesAccount = null;
				}

				ValidateCostOfSalesAccountIndex();
			}
		}

		/// <summary>
		/// Get/Set the Cost of Sales account
		/// </summary>
		public string CostOfSalesAccount
		{
			get 
			{
				// if none is explictly set, use default
				CostOfSalesAccountIndex.ToString();
				if ( CostOfSalesAccountIndex != 0 )
				{
					try 
					{
						Account act = _factory.RCBDataSession.GPSession.CurrentCompany.Accounts.GetByIndex(CostOfSalesAccountIndex);
						return act.Number;
					}
					catch
					{
						// Do nothing
					}
				}

				return _tempCostofSalesAccValue;
				
			}
			set 
			{
				_tempCostofSalesAccValue = value;
				// Same resolution rule as SalesAccount: short text gives 0, an unknown account
				// gives 0, and a failed lookup gives -1.
				if (value.Length < this._factory.RCBDataSession.GPSession.CurrentCompany.AccountInfo.SegmentCount)
				{
					CostOfSalesAccountIndex = 0;
				}
				else
				{
					try
					{
						// validate gl account
						_costOfSalesAccount = _factory.RCBDataSession.GPSession.CurrentCompany.Accounts.GetByNumber(value);
						if (_costOfSalesAccount != null)
						{
							CostOfSalesAccountIndex = _costOfSalesAccount.Index;
						}
						else
						{
							CostOfSalesAccountIndex = 0;
						}
					}
					catch (Exception)
					{
						AddDataError(new RCBDataException("CostOfSalesAccount", Warnings.AccountNumberDoesNotExist));
						CostOfSalesAccountIndex = -1;
					}
				}
			}
		}

        #region "Deferral/Amortization"
		/// <summary>
		/// Get/Set the Defer Revenue checkbox value
		/// </summary>
		public bool DeferRevenue
		{
			get { return ((bool)_dataRow["DeferRevenue"]); }
			set
			{
				if ((bool)_dataRow["DeferRevenue"] != value)
				{
					_dataRow["DeferRevenue"] = value;
					if (value == true)
					{
                        // Turning deferral on copies the billing start date into a service date
                        // that is still empty, the 1/1/1900 empty date.
                        object serviceDate = ServiceDate;
						bool isNullDateDex = Equals(serviceDate, RCBConstants.EmptyDate);
                        if (isNullDateDex)
						{
							ServiceDate = BillingStartDate;
						}
					}
					OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
				}
			}
		}

		/// <summary>
		/// Get/Set Line Item Class Group checkbox value
		/// </summary>
		public bool ItemClassGroup
		{
			get { return (bool)_dataRow["ItemClassGroupParent"]; }
			set
			{
				if ((bool)_dataRow["ItemClassGroupParent"] != value)
				{
					_dataRow["ItemClassGroupParent"] = value;
					OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
				}
			}
		}

		/// <summary>
		/// Gets/sets the Deferred Revenue Method for this contract line.
		/// </summary>
		public PPCalculationMethod DeferredRevenueMethod
		{
			get { return (PPCalculationMethod)(Int16)_dataRow["PP_Calculation_Method"]; }
			set
			{
                if (!_dataRow["PP_Calculation_Method"].Equals(((Int16)value)))
                {
                    _dataRow["PP_Calculation_Method"] = ((Int16)value);
                    OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
                }
                ValidateDeferredRevenueMethod();
			}
		}

		/// <summary>
		/// Get/Set the contract line item's billing recognition account index
		/// </summary>
		public int BillingRecognitionAccountIndex
		{
			get { return (int)_dataRow["ACTINDX"]; }
			set
			{
                if (!((Nullable<int>)value).Equals(_dataRow["ACTINDX"]))
				{
                    _dataRow["ACTINDX"] = value;
					OnPropertyChange(MethodInfo.GetCurrentMethod().Name); 
				}
				ValidateBillingRecognitionAccountIndex();
			}
		}

		/// <summary>
		/// Get/Set the contract line item's class code
		/// </summary>
		public string ItemClassCode
		{
			get { return (string)_dataRow["ITMCLSCD"]; }
			set
			{
				value = RCBUtils.FormatValue(FormatOptions.Alphanumeric, value);

				if (!object.Equals(value, _dataRow["ITMCLSCD"]))
				{
					_dataRow["ITMCLSCD"] = value;
					OnPropertyChange(MethodInfo.GetCurrentMethod().Name); 
				}

				ValidateItemClassCode();
			}
		}

		/// <summary>
		/// Get/Set the contract line item's markdown account index
		/// </summary>
		public int PPMarkdownAccountIndex
		{
			get { return (int)_dataRow["PP_Markdown_Index"]; }
			set
			{
                if (!((Nullable<int>)value).Equals(_dataRow["PP_Markdown_Index"]))
				{
                    _dataRow["PP_Markdown_Index"] = value;
					OnPropertyChange(MethodInfo.GetCurrentMethod().Name); 
				}

				ValidatePPMarkdownAccountIndex();
			}
		}

		/// <summary>
		/// Get/Set the GL account for the markdown
		/// </summary>
		public string PPMarkdownAccount
		{
			get 
			{
				if (PPMarkdownAccountIndex != 0)
				{
					try
					{
						return _factory.RCBDataSession.GPSession.CurrentCompany.Accounts.GetByIndex(PPMarkdownAccountIndex).Number;
					}
					catch (Exception)
					{
						// Do nothing
					}
				}

		        return _tempMarkdownRecognitionAcct;

				
			}
			set 
			{ 
				_tempMarkdownRecognitionAcct = value;
				// Same resolution rule as SalesAccount, except that no Account object is cached
				// for this index.
				if (value.Length < this._factory.RCBDataSession.GPSession.CurrentCompany.AccountInfo.SegmentCount)
				{
					PPMarkdownAccountIndex = 0;
				}
				else
				{
					try
					{
						// validate gl account
						Account ppMarkdownAccount = _factory.RCBDataSession.GPSession.CurrentCompany.Accounts.GetByNumber(value);
						if (ppMarkdownAccount != null)
						{
							PPMarkdownAccountIndex = ppMarkdownAccount.Index;
						}
						else
						{
							PPMarkdownAccountIndex = 0;
						}
					}
					catch 
					{
						AddDataError(new RCBDataException("PPMarkdownAccount", Warnings.AccountNumberDoesNotExist));
						PPMarkdownAccountIndex = -1;
					}
				}
			}
		}

		/// <summary>
		/// Get/Set the GL Account for the Billing Recognition
		/// </summary>
		public string BillingRecognitionAccount
		{
			get 
			{
				if (BillingRecognitionAccountIndex != 0)
				{
					try
					{
						return _factory.RCBDataSession.GPSession.CurrentCompany.Accounts.GetByIndex(BillingRecognitionAccountIndex).Number;
					}
					catch (Exception)
					{
						// Do nothing
					}
				}

                return _tempBillingAccValue;		
			}
			set 
			{ 
				_tempBillingAccValue = value;

				// Same resolution rule as SalesAccount. The -1 marker is reported by
				// ValidateBillingRecognitionAccountIndex.
				if (value.Length < this._factory.RCBDataSession.GPSession.CurrentCompany.AccountInfo.SegmentCount)
				{
					BillingRecognitionAccountIndex = 0;
				}
				else
				{
					try
					{
						// validate gl account
						Account billingRecognitionAccount = this._factory.RCBDataSession.GPSession.CurrentCompany.Accounts.GetByNumber(value);
						
						if (billingRecognitionAccount != null)
						{
							BillingRecognitionAccountIndex = billingRecognitionAccount.Index;
						}
						else
						{
							BillingRecognitionAccountIndex = 0;
						}
					}
					catch (Exception)
					{
						AddDataError(new RCBDataException("BillingRecognitionAccount", Warnings.AccountNumberDoesNotExist));
						BillingRecognitionAccountIndex = -1;
					}
				}
			}
		}

		/// <summary>
		/// Get/Set the contract line item's deferral account index.
		/// </summary>
		public int DeferralAccountIndex
		{
			get { return (int)_dataRow["OFFACCT"]; }
			set
			{
                if (!((Nullable<int>)value).Equals(_dataRow["OFFACCT"]))
				{
                    _dataRow["OFFACCT"] = value;
					OnPropertyChange(MethodInfo.GetCurrentMethod().Name); 
				}

				ValidateDeferralAccountIndex();
			}
		}

		/// <summary>
		/// Get/Set the GL Account for the Deferral
		/// </summary>
		public string DeferralAccount
		{
			get 
			{
				if (DeferralAccountIndex != 0)
				{
					try
					{
						return _factory.RCBDataSession.GPSession.CurrentCompany.Accounts.GetByIndex(DeferralAccountIndex).Number;
					}
					catch (Exception)
					{
						// Do nothing
					}
				}

                return _tempDeferralAccValue;
			}
			set
			{
				_tempDeferralAccValue = value;
				// Same resolution rule as SalesAccount. The -1 marker is reported by
				// ValidateDeferralAccountIndex.
				if (value.Length < this._factory.RCBDataSession.GPSession.CurrentCompany.AccountInfo.SegmentCount)
				{
					DeferralAccountIndex = 0;
				}
				else
				{
					try
					{
						// validate gl account
						Account deferralAccount = _factory.RCBDataSession.GPSession.CurrentCompany.Accounts.GetByNumber(value);
						
						if (deferralAccount != null)
						{
							DeferralAccountIndex = deferralAccount.Index;
						}
						else
						{
							DeferralAccountIndex = 0;
						}
					}
					catch (Exception)
					{
						AddDataError(new RCBDataException("DeferralAccount", Warnings.AccountNumberDoesNotExist));
						DeferralAccountIndex = -1;
					}
				}
			}
		}

		/// <summary>
		/// Get/Set the contract line item's service date
		/// </summary>
		public DateTime ServiceDate
		{
			get { return (DateTime)_dataRow["Service_Date"]; }
			set
			{
				if (value != (DateTime)_dataRow["Service_Date"])
				{
					_dataRow["Service_Date"] = value;
					OnPropertyChange(MethodInfo.GetCurrentMethod().Name); 
				}

				ValidateServiceDate();
			}
		}

		public decimal QuantityRecognized
		{
			get { return (decimal)_dataRow["QTYRecognized"]; }
		}

		public decimal QuantityToRecognize
		{
			get { return (decimal)_dataRow["QTYToRecognize"]; }
		}

		/// <summary>
		/// Get the document number for the newly created Deferral Schedule.
		/// </summary>
		public string DeferralDocumentNumber
		{
			get { return (string)_dataRow["PP_Document_Number"]; }
		}

		/// <summary>
		/// Get/Set the prorate flag value
		/// </summary>
		public bool Prorate
		{
			get { return ((bool)_dataRow["Prorate"]); }
			set
			{
				if ((bool)_dataRow["Prorate"] != value)
				{
					_dataRow["Prorate"] = value;
					OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
				}
			}
		}

		/// <summary>
		/// Get/Set the contract line item's deferred revenue account index
		/// </summary>
		public int DeferredRevenueAccountIndex
		{
			get { return (int)_dataRow["ME_Deferred_Revenue_Acct"]; }
			set
			{
                if (!((Nullable<int>)value).Equals(_dataRow["ME_Deferred_Revenue_Acct"]))
				{
                    _dataRow["ME_Deferred_Revenue_Acct"] = value;
					OnPropertyChange(MethodInfo.GetCurrentMethod().Name); 
				}

				ValidateDeferredRevenueAccountIndex();
			}
		}
        #endregion
		/// <summary>
		/// Get/Set the user defined text 1 for the contract line item
		/// </summary>
		public string UserDefinedText1
		{
			get { return (string)_dataRow["UDTEXT1"]; }
			set
			{
				if (value != (string)_dataRow["UDTEXT1"])
				{
					_dataRow["UDTEXT1"] = value;
					ValidateUserDefinedText1();
					OnPropertyChange(MethodInfo.GetCurrentMethod().Name); 
				}
			}
		}

		/// <summary>
		/// Get/Set the user defined text 2 for the contract line item
		/// </summary>
		public string UserDefinedText2
		{
			get { return (string)_dataRow["UDTEXT2"]; }
			set
			{
				if (value != (string)_dataRow["UDTEXT2"])
				{
					_dataRow["UDTEXT2"] = value;
					ValidateUserDefinedText2();
					OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
				}
			}
		}

		/// <summary>
		/// Get/Set the user defined date 1 for the contract line item
		/// </summary>
		public DateTime UserDefinedDate1
		{
			get { return (DateTime)_dataRow["UDDATE1"]; }
			set
			{
				if (value != (DateTime)_dataRow["UDDATE1"])
				{
					_dataRow["UDDATE1"] = value;
					OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
				}
			}
		}

		/// <summary>
		/// Get/Set the user defiend date 2 for the contract line item
		/// </summary>
		public DateTime UserDefinedDate2
		{
			get { return (DateTime)_dataRow["UDDATE2"]; }
			set
			{
				if (value != (DateTime)_dataRow["UDDATE2"])
				{
					_dataRow["UDDATE2"] = value;
					OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
				}
			}
		}

		/// <summary>
		/// Get/Set the user defined numeric 1 for the contract line item
		/// </summary>
		public decimal UserDefinedNumeric1
		{
			get { return (decimal)_dataRow["UDNUM1"]; }
			set
			{
				if (value != (decimal)_dataRow["UDNUM1"])
				{
					_dataRow["UDNUM1"] = value;
					OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
				}
			}
		}

		/// <summary>
		/// Get/Set the user defined numeric 2 for the contract line item
		/// </summary>
		public decimal UserDefinedNumeric2
		{
			get { return (decimal)_dataRow["UDNUM2"]; }
			set
			{
				if (value != (decimal)_dataRow["UDNUM2"])
				{
					_dataRow["UDNUM2"] = value;
					OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
				}
			}
		}

		/// <summary>
		/// Get/Set the user defined checkbox 1 for the contract line item
		/// </summary>
		public bool UserDefinedCheckbox1
		{
			get { return (bool)_dataRow["UDCB1"]; }
			set
			{
				if (value != (bool)_dataRow["UDCB1"])
				{
					_dataRow["UDCB1"] = value;
					OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
				}
			}
		}

		/// <summary>
		/// Get/Set the user defined checkbox 2 for the contract line item
		/// </summary>
		public bool UserDefinedCheckbox2
		{
			get { return (bool)_dataRow["UDCB2"]; }
			set
			{
				if (value != (bool)_dataRow["UDCB2"])
				{
					_dataRow["UDCB2"] = value;
					OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
				}
			}
		}

		/// <summary>
		/// Returns the current billing cycle for this line item (concatenated StartDate and EndDate).
		/// </summary>
		public string BillingCycle
		{
			get
			{
				string result = string.Empty;

				DateTime tempStartDate = NextBilledDate;
                // The cycle ends the day before the next billing date. For example, monthly from
                // 03/01 gives 04/01, minus one day, which is 03/31.
                DateTime tempEndDate = IncrementDateByFrequency();
				tempEndDate = tempEndDate.AddDays(-1);

				// If the billing end date comes before the clalculated end date, use that as the billing end date
				if (tempEndDate > BillingEndDate)
				{
					// An end date whose short text contains 1900 is treated as "no end date" and
					// never caps the cycle.
					if (BillingEndDate.ToShortDateString().Contains("1900") == false)
					{
						tempEndDate = BillingEndDate;
					}
				}
				result =       tempStartDate.ToString("MM/dd/yy") + " to " 
							 + tempEndDate.ToString("MM/dd/yy");

				// Prorate
				if (Prorate == true)
				{
					// When prorating and the line has never been billed (LastBilledDate shows
					// 1900), the cycle is shown from the billing start date instead of the next
					// billed date.
					if (LastBilledDate.ToShortDateString().Contains("1900"))
					{
						tempStartDate = BillingStartDate;
					}
					else if (tempEndDate > BillingEndDate)
					{
						if (BillingEndDate.ToShortDateString().Contains("1900") == false)
						{
							tempEndDate = BillingEndDate;
						}
					}

					result =      tempStartDate.ToString("MM/dd/yy") + " to " 
								+ tempEndDate.ToString("MM/dd/yy");
				}

				// one time billing override
				if ((short)LineBillingFrequency == 9)
				{
					result = "One time billing";
				}

				return result;
			}
		}

        #endregion

        #region Public Methods

		/// <summary>
		/// Validate correctness of object
		/// </summary>	
		public bool Validate()
		{
			bool valid = true;

			// All errors are cleared first so that every validator below rebuilds the error list
			// from the current row values.
			ClearDataErrors();

			// set the Default Sales, Markdown and Cost of sales values from the iItem
			GetDefaultAccountValues();
			// validate attributes
			valid &= ValidateItemNumber();

			if (IsContractPrice == false)
			{
				// A non-empty message from the defaults lookup marks the line invalid.
				// SetItemDefaults has already added the matching field error.
				if (SetItemDefaults() != "")
				{
					valid = false;
				}
			}

			valid &= ValidateItemDescription();
			valid &= ValidateUnitOfMeasure();
			valid &= ValidateQuantity();
			valid &= ValidatePriceLevelId();
			valid &= ValidateMarkdownAmount();
			valid &= ValidateOriginatingUnitCost();
			valid &= ValidateUnitCost();

				// validate dependent attributes
			valid &= ValidateLineBillingFrequency();
			valid &= ValidateUserDefinedFrequencyDays();
			valid &= ValidateBillingStartDate();
			valid &= ValidateNextBilledDate();
			valid &= ValidateMarkdownEndDate();
			valid &= ValidateBillingEndDate();
			valid &= ValidateBillingDay();
			valid &= ValidateNumberOfTimesBilled();
			valid &= ValidateCommentId();
			valid &= ValidateContinuousBilling();
			valid &= ValidateAccountsReceivableAccountIndex();
			valid &= ValidateCostOfSalesAccountIndex();
			valid &= ValidateCurrencyId();
			valid &= ValidateBillingRecognitionAccountIndex();
			valid &= ValidatePPMarkdownAccountIndex();
			valid &= ValidateDeferralAccountIndex();
			valid &= ValidateDeferredRevenueAccountIndex();
			valid &= ValidateMarkdownAccountIndex();
			valid &= ValidateNumberOfPayments();
			valid &= ValidateSalesAccountIndex();
			valid &= ValidateSalespersonId();
			valid &= ValidateSalesTerritoryId();
			valid &= ValidateShippingMethodId();
			valid &= ValidateSiteId();
			valid &= ValidateTaxScheduleId();
			valid &= ValidateShipAddressCode();
			valid &= ValidateUserDefinedText1();
			valid &= ValidateUserDefinedText2();
			valid &= ValidateServiceDate();
            valid &= ValidateBillingDeferralAccounts();
            valid &= ValidateBillingDeferralAccountswithSalesAccout();

			return valid;
		}

		/// <summary>
		/// Refreshes only 'current' id exceptions, since the current id might have been renamed.
		/// Other exceptions (i.e. end of table has been reached) should stay since they have not been refreshed.
		/// </summary>
		public void RefreshCurrentIdExceptions()
		{
			// The errors are iterated over a copy, because re-assigning a property clears and
			// re-adds errors in DataExceptions during the loop.
			List<RCBDataException> idExceptions = new List<RCBDataException>(DataExceptions);
			PropertyInfo property;

			foreach (RCBDataException exception in idExceptions)
			{
				if (exception is RCBIdDoesNotExistException && !string.IsNullOrEmpty(exception.FieldName))
				{
					property = this.GetType().GetProperty(exception.FieldName);
					try
					{
						// Assigning a property its own value re-runs that setter's validation, so
						// an id that now exists loses its "does not exist" error.
						property.SetValue(this, property.GetValue(this, null), null);
						if (exception.FieldName == "PriceLevelId")
						{                            
                            // A price level that now resolves also re-derives the item prices and
                            // unit of measure from it.
                            SetItemDefaults();
						}
					}
					catch {}
				}
			}
		}

        #endregion

        #region Validations

        /// <summary>
		/// Validate that the Item Number is not missing.
		/// This is a unit test requirement in C#
		/// </summary>
        private bool ValidateItemNumber()
        {
            ClearDataErrors("ItemNumber");

            string itemNumber = ((string)_dataRow["ITEMNMBR"]);

            if (itemNumber.Trim().Length == 0)
            {
                // The global flag suppresses the "required" error once, and is cleared so the next
                // empty item number is reported normally.
                if (Globals.IsMCForItem == true)
                {
                    Globals.IsMCForItem = false;
                    return false;
                }
                else
                {
                    AddDataError(new RCBDataException("ItemNumber", Warnings.IsRequired));
                    return false;
                }
            }
            if (itemNumber.Length > 30)
            {
                AddDataError(new RCBDataException("ItemNumber", Warnings.LengthCannotBeGreaterThan30Chars));
                return false;
            }
            if (this.ItemIsNonInventory == false)
            {
                // Kit items are rejected unless the global option allows them.
                if ((Item.ItemType == ItemType.Kit) && Globals.IsEBSKitItemAllowed == false)
                {
                    AddDataError(new RCBDataException("ItemNumber", Warnings.KitItemTypeNotSupported));
                    return false;
                }
            }
            else
            {
                // Error if the AllowNonInventoryItem Detail is 0, NonInventory not Allowed
                int NonInvenAllowed = 0;
                using (IDbConnection conn = this._factory.RCBDataSession.GPSession.CurrentCompany.CreateConnection())
                {
                    using (IDbCommand curStrQuery = conn.CreateCommand())
                    {
                        // Non-inventory items are accepted only when the SOP setup allows them, as
                        // read from this SOP40100 column.
                        curStrQuery.CommandText = "select SOPALLOW_4 from SOP40100 ";
                        NonInvenAllowed = int.Parse(curStrQuery.ExecuteScalar().ToString());
                    }
                }
                if (NonInvenAllowed == 0)
                {
                    AddDataError(new RCBDataException("ItemNumber", Warnings.AllowNonInventoryItem));
                    return false;
                }
            }
            return true;

        }


		/// <summary>
		/// Validate that the Deferred Revenue Method entered is valid
		/// </summary>		
		private bool ValidateDeferredRevenueMethod()
		{
			ClearDataErrors("DeferredRevenueMethod");

			Int16 method = (Int16)_dataRow["PP_Calculation_Method"];

			if (!ExtEnum.IsDefined<PPCalculationMethod>(method))
			{
				AddDataError(new RCBDataException("DeferredRevenueMethod", Warnings.PPCalculationMethod));
				return false;
			}

			return true;
		}

		/// <summary>
		/// Validate that the Item description is not missing.
		/// This is a unit test requirement in C#.
		/// </summary>
		private bool ValidateItemDescription()
		{
			ClearDataErrors("ItemDescription");
			
			string itemDescription = ((string)_dataRow["ITEMDESC"]);

			if (itemDescription.Trim().Length == 0 && this.ItemNumber != "")
			{
				AddDataError(new RCBDataException("ItemDescription", Warnings.IsRequired));
				return false;
			}

			if ( itemDescription.Length > 100 )
			{
				AddDataError(	new RCBDataException( "ItemDescription",
					Warnings.LengthCannotBeGreaterThan100Chars));
				return false;
			}

			return true;
		}

		/// <summary>
		/// Validate if the next pay date is entered
		/// </summary>		
		private bool ValidateNextBilledDate()
		{
			ClearDataErrors("NextBilledDate");
			DateTime nextBilledDate = (DateTime)_dataRow["ME_Next_Billed_Date"];

			if (nextBilledDate == RCBConstants.EmptyDate)
			{
				AddDataError(new RCBDataException("NextBilledDate", Warnings.NextBilledDateIsRequired));
				return false;
			}
			// Returns false if any NextBilledDate error remains, including errors added elsewhere.
			return !DataErrorExists("NextBilledDate");
		}

		/// <summary>
		/// Validate if the Markdown End Date is entered
		/// </summary>		
		private bool ValidateMarkdownEndDate()
		{
			ClearDataErrors("MarkdownDate");
			DateTime markdownDate = (DateTime)_dataRow["MRKDNEDT"];
	
			// The markdown end date must not precede the next billed date. This applies only when
			// there is a markdown and both dates are set.
			if (this.MarkdownAmount > 0 &&
				NextBilledDate!= RCBConstants.EmptyDate &&
				markdownDate!= RCBConstants.EmptyDate &&
				markdownDate < NextBilledDate)
			{
				AddDataError(new RCBDataException("MarkdownDate", Warnings.MarkdownEndDateisLess));
				return false;
			}

			return (!DataErrorExists("MarkdownDate"));
		}

		/// <summary>
		/// Validate if the Billing Start Date is entered
		/// </summary>		
		private bool ValidateBillingStartDate()
		{
			ClearDataErrors("BillingStartDate");
			DateTime billingStartDate = (DateTime)_dataRow["MEBillingStartDate"];
			
			if (billingStartDate == RCBConstants.EmptyDate)
			{
				AddDataError(new RCBDataException("BillingStartDate", Warnings.BillingStartDateIsRequired));
			}
			else if (BillingEndDate != RCBConstants.EmptyDate &&
				     billingStartDate > BillingEndDate)
			{
				AddDataError(new RCBDataException("BillingStartDate", Warnings.BillingStartDateCanNotBeAfterEndDate));
			}

			return (!DataErrorExists("BillingStartDate"));
			}

		/// <summary>
		/// Validate if the Billing End Date is entered
		/// </summary>		
		private bool ValidateBillingEndDate()
		{
			ClearDataErrors("BillingEndDate");
			DateTime billingEndDate = (DateTime)_dataRow["ME_Billing_End_Date"];

			// An empty end date means open-ended and is never compared with the start date.
			if (BillingEndDate != RCBConstants.EmptyDate &&
				 billingEndDate < BillingStartDate)
			{
				AddDataError(new RCBDataException("BillingEndDate", Warnings.BillingStartDateCanNotBeAfterEndDate));
			}

			return (!DataErrorExists("BillingEndDate"));
		}

		/// <summary>
		/// Validate if the Continuous Billing flag is compatable
		/// </summary>		
		private bool ValidateContinuousBilling()
		{
			ClearDataErrors("ContinuousBilling");

            bool isContinuousBilling = (bool)_dataRow["ME_Continuous_Billing"];
            if (isContinuousBilling == true && LineBillingFrequency == BillingFrequency.OneTime)
            {
                AddDataError(new RCBDataException("ContinuousBilling", Warnings.OneTimeCanNotBeContinuous));
            }

			return (!DataErrorExists("ContinuousBilling"));
		}

		/// <summary>
		/// Validate the that the number of payments is a valid number
		/// </summary>		
		private bool ValidateNumberOfPayments()
		{
			ClearDataErrors("NumberOfPayments");
			short numOfPayments = (short)_dataRow["ME_Number_of_Payments"];

			// The number of payments must be between 0 and 99 inclusive.
			if (numOfPayments > 99 
				||  numOfPayments < 0 )
			{
				AddDataError(new RCBDataException("NumberOfPayments", Warnings.ValueOutOfRange));
				return false;
			}
			return true;
		}

		/// <summary>
		/// Validate the that the markdown amount entered is a valid number
		/// </summary>		
		private bool ValidateMarkdownAmount()
		{
			ClearDataErrors("MarkdownAmount");
			decimal markdownAmount = (decimal)_dataRow["MRKDNAMT"];

			if (markdownAmount != 0)
			{
				// A non-zero markdown must not exceed the unit price, and the price itself must
				// not be negative.
				if (markdownAmount > this.UnitPrice ||
					UnitPrice < 0)
				{
					AddDataError(new RCBDataException("MarkdownAmount", Warnings.MarkdownCanNotExceedUnitPrice));
					return false;
				}
			}
			return true;
		}


		/// <summary>
		/// Validate the that the number of times billed is a valid number
		/// </summary>		
		private bool ValidateNumberOfTimesBilled()
		{
			ClearDataErrors("NumberOfPayments");
			short numOfPayments = (short)_dataRow["ME_Number_Times_Billed"];

			// The times-billed count must be between 0 and 999. Errors are filed under
			// NumberOfPayments.
			if (numOfPayments > 999
				|| numOfPayments < 0)
			{
				AddDataError(new RCBDataException("NumberOfPayments", Warnings.ValueOutOfRange));
				return false;
			}
			return true;
		}

		/// <summary>
		/// Validate the that the UnitCost entered is not negative
		/// </summary>		
		private bool ValidateUnitCost()
		{
			ClearDataErrors("UnitCost");
			decimal unitCost = (decimal)_dataRow["UNITCOST"];

			if (unitCost < 0)
			{
				AddDataError(new RCBDataException("UnitCost", Warnings.ValueOutOfRange));
				return false;
			}
			return true;
		}

		/// <summary>
		/// Validate the that the originating unit cost is a valid number
		/// </summary>		
		private bool ValidateOriginatingUnitCost()
		{
			ClearDataErrors("OriginatingUnitCost");
			decimal originatingUnitCost = (decimal)_dataRow["ORUNTCST"];

			if ( originatingUnitCost < 0 )
				
			{
				AddDataError(new RCBDataException("OriginatingUnitCost", Warnings.ValueOutOfRange));
				return false;
			}
			
			return true;
		}

		/// <summary>
		/// Validate the currency id
		/// </summary>		
		private bool ValidateCurrencyId()
		{
			ClearDataErrors("CurrencyId");

			string currencyId = ((string)_dataRow["CURNCYID"]);

			if ( currencyId.Length > 15 )
			{
				AddDataError(new RCBDataException("CurrencyId", Warnings.LengthCannotBeGreaterThan15Chars));
				return false;
			}

			return true;
		}

		/// <summary>
		/// Validate the price level id
		/// </summary>		
		private bool ValidatePriceLevelId()
		{
			ClearDataErrors("PriceLevelId");

			string priceLevelId = ((string)_dataRow["PRCLEVEL"]);

			if ( priceLevelId.Length > 15 )
			{
				AddDataError(new RCBDataException("PriceLevelId", Warnings.LengthCannotBeGreaterThan15Chars));
				return false;
			}

			// A blank price level is allowed. A non-blank level must resolve.
			if (PriceLevelId != "" && this.PriceLevel == null)
			{
				AddDataError(new RCBIdDoesNotExistException("PriceLevelId", Warnings.PriceLevelDoesNotExist));
				return false;
			}

			return true;
		}

		/// <summary>
		/// Validate the unit of measure
		/// </summary>		
		private bool ValidateUnitOfMeasure()
		{
			ClearDataErrors("UnitOfMeasureId");

			string unitOfMeasure = ((string)_dataRow["UOFM"]);

			if ( unitOfMeasure.Length == 0 )
			{
				AddDataError(new RCBDataException("UnitOfMeasureId", Warnings.UnitOfMeasureIsRequired));
				return false;
			}

			if ( unitOfMeasure.Length > 8 )
			{
				AddDataError(new RCBDataException("UnitOfMeasureId", Warnings.LengthCannotBeGreaterThan8Chars));
				return false;
			}
			// For inventory items, the unit must exist in the item's unit of measure schedule. The
			// schedule id is included in the message.
			if ((this.ItemIsNonInventory == false) && (this.Item!=null))
			{
				if (this.UnitOfMeasure == null)
				{
					AddDataError(new RCBIdDoesNotExistException("UnitOfMeasureId", String.Format(Warnings.UnitOfMeasureNotInSchedule, this.Item.UnitOfMeasureScheduleId.TrimEnd())));
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Validate the quantity
		/// </summary>		
		private bool ValidateQuantity()
		{
			ClearDataErrors("Quantity");

			// Quantity currently has no failing rule. Any value passes.
			if ((decimal)_dataRow["QUANTITY"] == decimal.MaxValue) return true;

			return true;
		}


		/// <summary>
		/// Validate the comment id
		/// </summary>		
		private bool ValidateCommentId()
		{
			ClearDataErrors("CommentId");
            string commentId = ((string)_dataRow["COMMNTID"]);

            if (commentId.Length > 15)
            {
                AddDataError(new RCBDataException("CommentId", Warnings.LengthCannotBeGreaterThan15Chars));
                return false;
            }
              
            if (commentId.Length > 0)
			{
				try
				{
                    _factory.RCBDataSession.GPSession.CurrentCompany.Comments.GetById(commentId);    
				}
				catch (RCBDataException e) 
				{
					AddDataError(e);
					return false;
				}
				catch (Exception e)
				{
                    AddDataError(new RCBIdDoesNotExistException("CommentId", string.Format(Warnings.IdDoesNotExistMessage, Messages.ResourceManager.GetString("CommentId")), e));
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// If a line comment for the current line is associated, return it
		/// If nothing is associated, return null.
		/// NOTE: - LineComment is NOT a business object in this reference implementation.
		/// </summary>
		public RCBLineComment LineComment
		{
			get 
			{
				// The comment is reloaded from storage on every read, so the cached field never
				// serves a stale value.
				try
				{
					_lineComment = this._factory.RCBDataSession.LineComments.Load(this.Contract.ContractNumber, this.LineSequence);
				}
				catch
				{
					_lineComment = null;
				}                
                
				return _lineComment; 
			}
			set 
			{ 
				// Null is rejected. A missing line comment is represented by the getter returning
				// null, not by assignment.
				if (value == null)
				{
					throw new ArgumentNullException();
				}
				_lineComment = value; 
			}
		}

		/// <summary>
		/// Validate the site id
		/// </summary>		
		private bool ValidateSiteId()
		{
			ClearDataErrors("SiteId");

			string siteId = ((string)_dataRow["LOCNCODE"]);

			if ( siteId.Length > 10 )
			{
				AddDataError(new RCBDataException("SiteId", Warnings.LengthCannotBeGreaterThan10Chars));
				return false;
			}
			if (siteId.Length > 0)
			{
				try
				{
					_factory.RCBDataSession.GPSession.CurrentCompany.Sites.GetById(siteId);
				}
				catch (RCBDataException e) 
				{
					AddDataError(e);
					return false;
				}
				catch (Exception e)
				{
					AddDataError(new RCBDataException("SiteId", e.Message, e));
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Validate the salesperson id
		/// </summary>		
		private bool ValidateSalespersonId()
		{
			ClearDataErrors("SalespersonId");

			string salespersonId = ((string)_dataRow["SLPRSNID"]);

			if ( salespersonId.Length > 15 )
			{
				AddDataError(new RCBDataException("SalespersonId", Warnings.LengthCannotBeGreaterThan15Chars));
				return false;
			}
			if (salespersonId.Length > 0)
			{
				try
				{
					_factory.RCBDataSession.GPSession.CurrentCompany.Salespersons.GetById(salespersonId);
				}
				catch (RCBDataException e) 
				{
					AddDataError(new RCBIdDoesNotExistException("SalespersonId", Messages.SalespersonDoesNotExist, e));
					return false;
				}
				catch (Exception e)
				{
					AddDataError(new RCBDataException("SalespersonId", e.Message, e));
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Validate the sales territory id
		/// </summary>		
		private bool ValidateSalesTerritoryId()
		{
			ClearDataErrors("SalesTerritoryId");

			string salesTerritoryId = ((string)_dataRow["SALSTERR"]);

			if ( salesTerritoryId.Length > 15 )
			{
				AddDataError(new RCBDataException("SalesTerritoryId", Warnings.LengthCannotBeGreaterThan15Chars));
				return false;
			}
			if (salesTerritoryId.Length > 0)
			{
				try
				{
					_factory.RCBDataSession.GPSession.CurrentCompany.SalesTerritories.GetById(salesTerritoryId);
				}
				catch (RCBDataException e) 
				{
					AddDataError(new RCBIdDoesNotExistException("SalesTerritoryId", Messages.SalesTerritoryDoesNotExist, e));
					return false;
				}
				catch (Exception e)
				{
					AddDataError(new RCBDataException("SalesTerritoryId", e.Message, e));
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Validate the ship address code
		/// </summary>		
		private bool ValidateShipAddressCode()
		{
			ClearDataErrors("ShipAddressCode");

			string shipAddressCode = ((string)_dataRow["PRSTADCD"]);

			if ( shipAddressCode.Length > 15 )
			{
				AddDataError(new RCBDataException("ShipAddressCode", Warnings.LengthCannotBeGreaterThan15Chars));
				return false;
			}
			if (shipAddressCode.Length > 0)
			{
				try
				{
					_factory.RCBDataSession.GPSession.CurrentCompany.ShipToAddressCode.GetById(_contract.CustomerNumber, shipAddressCode);
				}
				catch (RCBDataException e)
				{
					AddDataError(
						new RCBIdDoesNotExistException(
							"ShipAddressCode",
							Warnings.ShipToAddressCodeDoesNotExist,
							e));
					return false;
				}
				catch (Exception e)
				{
					AddDataError(
						new RCBDataException(
							"ShipAddressCode",
							Warnings.ShipToAddressCodeDoesNotExist,
							e));
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Validate the tax schedule
		/// </summary>		
		private bool ValidateTaxScheduleId()
		{
			ClearDataErrors("TaxScheduleId");

			string TaxScheduleId = ((string)_dataRow["TAXSCHID"]);

			if ( TaxScheduleId.Length > 15 )
			{
				AddDataError(new RCBDataException("TaxScheduleId", Warnings.LengthCannotBeGreaterThan15Chars));
				return false;
			}
			if (TaxScheduleId.Length > 0)
			{
				try
				{
					_factory.RCBDataSession.GPSession.CurrentCompany.TaxScheduleId.GetById(TaxScheduleId);
				}
				catch (RCBDataException e)
				{
					AddDataError(
						new RCBIdDoesNotExistException(
							"TaxScheduleId",
							Warnings.TaxScheduleIdDoesNotExist,
							e));
					return false;
				}
				catch (Exception e)
				{
					AddDataError(
						new RCBDataException(
							"TaxScheduleId",
							Warnings.TaxScheduleIdDoesNotExist,
							e));
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Validate the service date
		/// </summary>		
		private bool ValidateServiceDate()
		{
			ClearDataErrors("ServiceDate");

			DateTime serviceDate = ((DateTime)_dataRow["Service_Date"]);
			bool DeferRevenue = ((bool)_dataRow["DeferRevenue"]);
			decimal qtyToRecognize = ((decimal)_dataRow["QTYToRecognize"]);
			decimal qtyRecognized = ((decimal)_dataRow["QTYRecognized"]);

			// A service date cannot be set while deferred quantity is still unrecognized.
			if (  (serviceDate.ToString() != string.Empty) && 
				  (serviceDate != RCBConstants.EmptyDate))
			{
				if (DeferRevenue == true && (qtyToRecognize > qtyRecognized))
				{
					AddDataError(new RCBDataException("ServiceDate", Warnings.ServiceDateError));
					return false;
				}
			}

			return true;

		}

		/// <summary>
		/// Double Checks that the defferal setup exists if the Ship Address is selected on the UI
		/// </summary>
		public void DefferalSetupError()
		{
			// The error is added only once, even if this is called repeatedly.
			if (!DataErrorExists("DeferRevenue"))
			{
				AddDataError(new RCBIdDoesNotExistException("DeferRevenue", Warnings.DeferralSetupNotExist));
			}
		}

        /// <summary>
		/// Clears the defferal setup error
		/// </summary>
		public void ClearDefferalSetupError()
		{
			if (DataErrorExists("DeferRevenue"))
			{
				ClearDataErrors("DeferRevenue");
			}
		}

		/// <summary>
		/// Validate the ship method
		/// </summary>		
		private bool ValidateShippingMethodId()
		{
			ClearDataErrors("ShippingMethodId");

			string shippingMethodId = ((string)_dataRow["SHIPMTHD"]);

			if ( shippingMethodId.Length > 15 )
			{
				AddDataError(new RCBDataException("ShippingMethodId", Warnings.LengthCannotBeGreaterThan15Chars));
				return false;
			}
			if (shippingMethodId.Length > 0)
			{
				try
				{
					_factory.RCBDataSession.GPSession.CurrentCompany.ShippingMethodId.GetById(shippingMethodId);
				}
				catch (RCBDataException e)
				{
					AddDataError(
						new RCBIdDoesNotExistException(
							"ShippingMethodId",
							Warnings.ShippingMethodIdDoesNotExist,
							e));
					return false;
				}
				catch (Exception e)
				{
					AddDataError(
						new RCBDataException(
							"ShippingMethodId",
							Warnings.ShippingMethodIdDoesNotExist,
							e));
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Validate the item class code
		/// </summary>		
		private bool ValidateItemClassCode()
		{
			ClearDataErrors("ItemClassCode");

			string itemClassCode = ((string)_dataRow["ITMCLSCD"]);

			if (itemClassCode.Length > 10)
			{
				AddDataError(new RCBDataException("ItemClassCode", Warnings.LengthCannotBeGreaterThan10Chars));
				return false;
			}

			return true;
		}

		/// <summary>
		/// Validate the Sales account
		/// </summary>		
		private bool ValidateSalesAccountIndex()
		{
			ClearDataErrors("SalesAccount");

			int SalesAccountIndex = ((int)_dataRow["SLSINDX"]);

			// -1 is the marker the account setters store when a lookup throws. It is checked
			// before the general negative-range check so it gets the more specific message.
			if (SalesAccountIndex == -1)
			{
				AddDataError(new RCBDataException("SalesAccount", Warnings.AccountNumberDoesNotExist));
				return false;
			}
			if (SalesAccountIndex < 0)
			{
				AddDataError(new RCBDataException("SalesAccount", Warnings.ValueOutOfRange));
				return false;
			}

			// Index 0 means "no override", which is acceptable only when the item default account
			// is not blank. Spaces and dashes are stripped first, so a mask with no digits counts
			// as empty.
			if (SalesAccountIndex == 0)
			{
				bool emptydefaultSalesAccount = this._defaultSalesAccount.Replace(" ", "").Replace("-", "").Equals(string.Empty);

                if (emptydefaultSalesAccount)
                {
                    AddDataError(new RCBDataException("SalesAccount", Warnings.BothDefaultOverrideEmptySales));
                    return false;
                }
			}
			return true;
		}  

		/// <summary>
		/// Validate the Markdown account
		/// </summary>		
		private bool ValidateMarkdownAccountIndex()
		{
			ClearDataErrors("MarkdownAccount");

			int MarkdownAccountIndex = ((int)_dataRow["MKDNINDX"]);

			if (MarkdownAccountIndex == -1)
			{
				AddDataError(new RCBDataException("MarkdownAccount", Warnings.AccountNumberDoesNotExist));
				return false;
			}

			if (MarkdownAccountIndex < 0)
			{
				AddDataError(new RCBDataException("MarkdownAccount", Warnings.ValueOutOfRange));
				return false;
			}

			// The same rule as for the sales account applies: no override and no item default is
			// an error.
			if (MarkdownAccountIndex == 0 &&
				this._defaultMarkDownAccount.Replace(" ", "").Replace("-", "").Equals(string.Empty))
			{
				AddDataError(new RCBDataException("MarkdownAccount", Warnings.BothDefaultOverrideEmptyMarkdown));
				return false;
			}

			return true;
		}  
                
		/// <summary>
		/// Validate the Account Receivable account
		/// </summary>		
		private bool ValidateAccountsReceivableAccountIndex()
		{
			ClearDataErrors("AccountsReceivableAccountIndex");

			int AccountsReceivableAccountIndex = ((int)_dataRow["RMARACC"]);

			if (AccountsReceivableAccountIndex < 0)
			{
				AddDataError(new RCBDataException("AccountsReceivableAccountIndex", Warnings.ValueOutOfRange));
				return false;
			}

			return true;
		}

		/// <summary>
		/// Validate the cost of sales id
		/// </summary>		
		private bool ValidateCostOfSalesAccountIndex()
		{
			ClearDataErrors("CostOfSalesAccount");

			int CostOfSalesAccountIndex = ((int)_dataRow["CSLSINDX"]);

			if (CostOfSalesAccountIndex == -1)
			{
				AddDataError(new RCBDataException("CostOfSalesAccount", Warnings.AccountNumberDoesNotExist));
				return false;
			}

			if (CostOfSalesAccountIndex < 0)
			{
				AddDataError(new RCBDataException("CostOfSalesAccount", Warnings.ValueOutOfRange));
				return false;
			}
			
			// The same rule as for the sales account applies: no override and no item default is
			// an error.
			if (CostOfSalesAccountIndex == 0 &&
				this._defaultCostofSalesAccount.Replace(" ", "").Replace("-", "").Equals(string.Empty))
			{
				AddDataError(new RCBDataException("CostOfSalesAccount", Warnings.BothDefaultOverrideEmptyCostofSales));
				return false;
			}

			return true;
		}  

        #region "Deferral Account"
		/// <summary>
		/// Validate the billing recognition account
		/// </summary>		
		private bool ValidateBillingRecognitionAccountIndex()
		{
			ClearDataErrors("BillingRecognitionAccount");

			int billingRecognitionAccountIndex = ((int)_dataRow["ACTINDX"]);

			if (billingRecognitionAccountIndex == -1)
			{
				AddDataError(new RCBDataException("BillingRecognitionAccount", Warnings.AccountNumberDoesNotExist));
				return false;
			}

			if (billingRecognitionAccountIndex < 0)
			{
				AddDataError(new RCBDataException("BillingRecognitionAccount", Warnings.ValueOutOfRange));
				return false;
			}

			return true;
		}

		/// <summary>
		/// Validate the item's deferred revenue markdown account
		/// </summary>		
		private bool ValidatePPMarkdownAccountIndex()
		{
			ClearDataErrors("PPMarkdownAccount");

			int PPMarkdownAccountIndex = ((int)_dataRow["PP_Markdown_Index"]);

			if (PPMarkdownAccountIndex == -1)
			{
				AddDataError(new RCBDataException("PPMarkdownAccount", Warnings.AccountNumberDoesNotExist));
				return false;
			}

			if (PPMarkdownAccountIndex < 0)
			{
				AddDataError(new RCBDataException("PPMarkdownAccount", Warnings.ValueOutOfRange));
				return false;
			}

			return true;
		}  

		/// <summary>
		/// Validate the deferral account
		/// </summary>		
		private bool ValidateDeferralAccountIndex()
		{
			ClearDataErrors("DeferralAccount");

			int DeferralAccountIndex = ((int)_dataRow["OFFACCT"]);

			if (DeferralAccountIndex == -1)
			{
				AddDataError(new RCBDataException("DeferralAccount", Warnings.AccountNumberDoesNotExist));
				return false;
			}

			if (DeferralAccountIndex < 0)
			{
				AddDataError(new RCBDataException("DeferralAccount", Warnings.ValueOutOfRange));
				return false;
			}

			return true;
		}  
		/// <summary>
		/// Validate the deferred revenue account
		/// </summary>		
		private bool ValidateDeferredRevenueAccountIndex()
		{
			ClearDataErrors("DeferredRevenueAccountIndex");

			int deferredRevenueAccountIndex = ((int)_dataRow["ME_Deferred_Revenue_Acct"]);

			if (deferredRevenueAccountIndex < 0)
			{
				AddDataError(new RCBDataException("DeferredRevenueAccountIndex", Warnings.ValueOutOfRange));
				return false;
			}

			return true;
		}  
        #endregion

		/// <summary>
		/// Validate the user defined text 1
		/// </summary>		
		private bool ValidateUserDefinedText1()
		{
			ClearDataErrors("UserDefinedText1");

			string UDText1 = ((string)_dataRow["UDTEXT1"]);

			if (UDText1.Length > 30)
			{
				AddDataError(new RCBDataException("UserDefinedText1", Warnings.LengthCannotBeGreaterThan30Chars));
				return false;
			}

			return true;
		}  

		/// <summary>
		/// Validate the user defined text 2
		/// </summary>		
		private bool ValidateUserDefinedText2()
		{
			ClearDataErrors("UserDefinedText2");

			string UDText1 = ((string)_dataRow["UDTEXT2"]);

			if (UDText1.Length > 30)
			{
				AddDataError(new RCBDataException("UserDefinedText2", Warnings.LengthCannotBeGreaterThan30Chars));
				return false;
			}
			return true;
		}   

        #endregion

        #region "Misc Calculation methods"
		/// <summary>
		/// Calculates the 'ExtendedPrice' only , using the current UnitPrice and ItemQuantity.
		/// </summary>
		private void CalculateExtendedPrice()
		{
			NumberFormatInfo numberFormat = _factory.RCBDataSession.GPSession.CurrentCompany.FunctionalCurrency.NumberFormat;

            // The extended price is quantity times the unit price net of markdown, rounded half
            // away from zero to the functional currency's digits. For example, 3 × (100.00 −
            // 25.00) = 225.00. The originating value is kept equal to it.
            _dataRow["XTNDPRCE"] = Decimal.Round(this.ItemQuantity * (this.UnitPrice - this.MarkdownAmount), numberFormat.CurrencyDecimalDigits, MidpointRounding.AwayFromZero);
            _dataRow["OXTNDPRC"] = this.ExtendedPrice;
		}

		/// <summary>
		/// Calculates the 'ExtendedCost' only , using the current UnitCost and ItemQuantity.
		/// </summary>
		private void CalculateExtendedCost()
		{
			NumberFormatInfo numberFormat = _factory.RCBDataSession.GPSession.CurrentCompany.FunctionalCurrency.NumberFormat;

            // The extended cost is quantity times unit cost, rounded like the price. For example,
            // 2.5 × 10.333 = 25.8325 becomes 25.83 with two currency digits.
            _dataRow["EXTDCOST"] = Decimal.Round(ItemQuantity * this.UnitCost, numberFormat.CurrencyDecimalDigits, MidpointRounding.AwayFromZero);
            _dataRow["OREXTCST"] = this.ExtendedCost;
		}
        #endregion

        #region "Business methods"
		/// <summary>
		/// This method sets the billing day to the selected date's day if the
		/// chosen frequence could be month bases, otherwise sets to non applicable
		/// for month based frequence with EOM (last day of month) date it sets to EndOfMonth
		/// </summary>
		private void SetBillingDay()
		{
            // flagSkipCycle is consumed once. SkipCycle sets it just before assigning
            // NextBilledDate, so the SetBillingDay call that the assignment triggers returns
            // without touching BillingDay, and later calls behave normally.
            short billingDay =0;
            if (flagSkipCycle == true) //added this to avoid setting billing day on skip cycle
            {
                flagSkipCycle = false;
                return;  
            }

			//always default to NA for non Month-based frequencies
			if (!BillingFrequency.MonthBasedBillingFrequency(LineBillingFrequency))
			{
				// Non-month-based frequencies always carry NotApplicable. The assignment is
				// guarded so the BillingDay setter and its validation do not run when nothing
				// changes.
				if (BillingDay != BillingDay.NotApplicable)
				{
					BillingDay = BillingDay.NotApplicable;
				}
				return;
			}
			
			// the next section applies to only month based frequencies
			if (NextBilledDate == RCBConstants.EmptyDate)
			{
				return;
			}

			if ( BillingFrequency.MonthBasedBillingFrequency(LineBillingFrequency) )
			{
				DateTime nbDate = NextBilledDate;

				// if the NextBilledDate day falls on last day of month
				// the Billing Day should be EOM
				if (nbDate.Day == System.DateTime.DaysInMonth(NextBilledDate.Year, NextBilledDate.Month))
					billingDay = (short)RCB.DataAccess.BillingDay.EndOfMonth;
				else
					billingDay = (short)NextBilledDate.Day;
			}
			else
			{
				billingDay = (short)RCB.DataAccess.BillingDay.NotApplicable;
			}

			// Assigning BillingDay runs ValidateBillingDay and UpdateLineDefaults, so it is
			// skipped when the value is already correct.
			if (billingDay != (short)BillingDay)
			{
				BillingDay = (RCB.DataAccess.BillingDay) billingDay;
			}
		}

		/// <summary>
		/// Validate if the Line Item Billing Frequency is entered
		/// </summary>	
		private bool ValidateLineBillingFrequency()
		{
			ClearDataErrors("LineBillingFrequency");

			// Business rules checking
			Int16 lineBillingFrequency = (Int16)_dataRow["MEBillingFrequency"];

			// check for a valid line billing frequency
			if (!ExtEnum.IsDefined<BillingFrequency>(lineBillingFrequency))
			{
				AddDataError(new RCBDataException("LineBillingFrequency", Warnings.InvalidBillingFrequency));
			}

			// check for empty Line Billing Freqency
			if ((BillingFrequency)lineBillingFrequency == BillingFrequency.Empty)
			{
				AddDataError(new RCBDataException("LineBillingFrequency", Warnings.BillingFrequencyIsRequired));
			}

			// One-time billing and continuous billing are mutually exclusive. The same rule is
			// checked from both properties so the error attaches to whichever field changed.
			if ((BillingFrequency)lineBillingFrequency == BillingFrequency.OneTime && ContinuousBilling == true)
			{
				AddDataError(new RCBDataException("LineBillingFrequency", Warnings.OneTimeCanNotBeContinuous));
			}
			return (!DataErrorExists("LineBillingFrequency"));
		}


		/// <summary>
		/// Validate if the Line Item Billing Day is entered correctly
		/// </summary>		
		private bool ValidateBillingDay()
		{
			ClearDataErrors("BillingDay");

            Int16 tempBillingDay = (Int16)_dataRow["Billing_Day"];
			// Business rules checking

			// check for a valid line billing day
			if (!ExtEnum.IsDefined<BillingDay>(tempBillingDay))
			{
				AddDataError(new RCBDataException("BillingDay", Warnings.InvalidBillingDay));
			}

			// Month-Based Frequency Billing Day Checks
			Int16 lineBillingFrequency = (Int16)_dataRow["MEBillingFrequency"];
			// For month-based frequencies, a set next billed date needs a real billing day.
			// Without a next billed date only NotApplicable is accepted.
			if (ExtEnum.IsDefined<BillingFrequency> (lineBillingFrequency ) &&
				 BillingFrequency.MonthBasedBillingFrequency(LineBillingFrequency))
			{
				// if NextBilledDate is not empty check for valid BillingDay
				// for the month-based Billing Frequency
				if (NextBilledDate != RCBConstants.EmptyDate)
				{
					// Make sure it is not Not Applicable for month based frequencies
					if (BillingDay == BillingDay.NotApplicable)
					{
						AddDataError(new RCBDataException("BillingDay", Warnings.InvalidBillingDayForSelectedFrequency));
					}
					// Make sure it is not Empty for month based frequencies
					if (BillingDay == BillingDay.Empty)
					{
						AddDataError(new RCBDataException("BillingDay", Warnings.BillingDayIsRequired));
					}
				}
				// Check for valid billing day for the frequency selected
				else if (BillingDay != BillingDay.NotApplicable)
				{
					AddDataError(new RCBDataException("BillingDay", Warnings.InvalidBillingDayForSelectedFrequency));
				}
			}

			return (!DataErrorExists("BillingDay"));
		}



		/// <summary>
		/// Validate if the User Defined Days field is entered correctly
		/// </summary>		
		private bool ValidateUserDefinedFrequencyDays()
		{
			ClearDataErrors("UserDefinedFrequencyDays");

			short numOfDays = (short)_dataRow["ME_User_Defined_Days"];
            short lineBillingFrequency =(short) _dataRow["MEBillingFrequency"];
			// User Defined Frequency Days Checks
            if (ExtEnum.IsDefined<BillingFrequency>(lineBillingFrequency))
            {
                // User-defined frequencies need a non-zero count of days or months. The error is
                // recorded, but the method still returns true.
                if (((BillingFrequency)lineBillingFrequency == BillingFrequency.UDDays) ||
                    ((BillingFrequency)lineBillingFrequency == BillingFrequency.UDMonths))
                {
                    if (numOfDays == 0)
                    {
                        AddDataError(new RCBDataException("UserDefinedFrequencyDays", Warnings.UserDefinedNumberOfDaysRequired));
                    }
                }
            }
			return true;
		}

		/// <summary>
		/// Check that the line billing rules have the Sales and Deferral Accounts required by the iRCB Deferral Setup records
		/// </summary>		
		private bool ValidateBillingDeferralAccounts()
		{
			// Posting type 0 needs the billing recognition account, and any other posting type
			// needs the deferral account. This is checked only when revenue is deferred.
			if (DeferRevenue)
			{
				// The deferral setup decides which account must be filled. Posting type 0 requires
				// the billing recognition account; any other value requires the deferral account.
				if (DeferralSetup.SalesPostingType == 0 ) // 0 equals Billing Account
				{
					if (BillingRecognitionAccount == string.Empty)
					{
						AddDataError(new RCBDataException("BillingRecognitionAccount", Warnings.AccountIsRequired));
						return false;
					}
				}
				else
				{
					if (DeferralAccount == string.Empty)
					{
						AddDataError(new RCBDataException("DeferralAccount", Warnings.AccountIsRequired));
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Check that the line billing rules do not match the Sales Account from the iItem record
		/// </summary>		
		private bool ValidateBillingDeferralAccountswithSalesAccout()
		{
			if (DeferRevenue)
			{
				// The defaults are refreshed so that, when no sales override is set, the
				// comparison uses the item default sales account.
				GetDefaultAccountValues();

				if (DeferralSetup.SalesPostingType == 0 ) //0 equals Billing Account
				{
					// The recognition or deferral account must differ from the effective sales
					// account. That is the override when one is set, otherwise the item default.
					if (SalesAccount != string.Empty)
					{
						if (BillingRecognitionAccount == SalesAccount)
						{
							AddDataError(new RCBDataException("BillingRecognitionAccount", Warnings.AccountCheckWithSalesAccount));
							return false;
						}
					}
					else
					{
						if (BillingRecognitionAccount == this._defaultSalesAccount)
						{
							AddDataError(new RCBDataException("BillingRecognitionAccount", Warnings.AccountCheckWithSalesAccount));
							return false;
						}
					}
				}
				else
				{
					if (SalesAccount != string.Empty)
					{
						if (DeferralAccount == SalesAccount)
						{
							AddDataError(new RCBDataException("DeferralAccount", Warnings.AccountCheckWithSalesAccount));
							return false;
						}
					}
					else
					{
						if (DeferralAccount == this._defaultSalesAccount)
						{
							AddDataError(new RCBDataException("DeferralAccount", Warnings.AccountCheckWithSalesAccount));
							return false;
						}
					}
				}
			}
			return true;
		}
        #endregion

        #region "Line Calculation methods"
		/// <summary>
		/// This method sets or resets defaults for all the values
		/// across the line after Next Bill or Line start date is entered/changed.
		/// </summary>
		private void UpdateLineDefaults()
		{
            DateTime billingEndDate = NextBilledDate;
			// if start date is empty, set it to next bill date
			if (BillingStartDate == RCBConstants.EmptyDate
				&& NextBilledDate != RCBConstants.EmptyDate)
			{
				BillingStartDate = NextBilledDate;
			}    
			// if next bill date is empty, set it to start date
			if (NextBilledDate == RCBConstants.EmptyDate
				&& BillingStartDate != RCBConstants.EmptyDate)
			{
				NextBilledDate = BillingStartDate;
			}    
		}


        /// <summary>
        /// This method moves the next bill date forward by one billing cycle.
        /// </summary>
        public void SkipCycle(bool calledFromSkipCycle)
        {
            //an internal flag; to make sure it is something that we think, that it is
            flagSkipCycle = calledFromSkipCycle;
            //update NextBilldate as if this billing was done
            //Next Billing Date = CURRENT Next Billing Date + how much would be added on billing = skipping one billing cycle
            NextBilledDate = IncrementDateByFrequency(this.NextBilledDate, LineBillingFrequency, UserDefinedFrequencyDays,BillingDay);

            
        }     

		/// <summary>
		/// Get all default values from the iItem and store them in local private variables
		/// </summary>	 
		private void GetDefaultAccountValues()
		{
			// The defaults come from a Dexterity script. It loads the setup, customer, site and
			// item records, asks SOP_Get_Line_Accounts for the line's account indexes, and writes
			// the sales, markdown and cost account numbers into fields of the line detail window.
			// Those fields are read back below.
			DexApplication dexapp = (this._factory.RCBDataSession as RCB.DataAccess.Dex.DexRCBDataSession).DexApp;
			
			// The form must be open before the script runs, because the script writes into its
			// window fields.
			dexapp.Products[RCBConstants.DexRCBProductId].Forms["ME_Recurring_Contract_Entry_DotNet_LineItem"].Open();
			Jalvanix.DexToNET.DexWindow tmpWindow = dexapp.Products[RCBConstants.DexRCBProductId].Forms["ME_Recurring_Contract_Entry_DotNet_LineItem"].Windows["ME_Line_Item_Detail"];
			
			using (DexScript alternateScript = dexapp.CreateScript())
			{
				alternateScript.Locals.Add("iCustomerNumber", Jalvanix.DexToNET.DexPrimitiveDataType.String);
				alternateScript.Locals.Add("iLocationCode", Jalvanix.DexToNET.DexPrimitiveDataType.String);
				alternateScript.Locals.Add("iItemNumber", Jalvanix.DexToNET.DexPrimitiveDataType.String);
				alternateScript.Locals.Add("iNonInventory", Jalvanix.DexToNET.DexPrimitiveDataType.Boolean);

				alternateScript.Append(	"local 'Account Index' l_INV, l_COGS, l_MARK, l_SALES, l_RETURNS, l_SERVICE, l_INUSE, l_DAMAGE;\r\n" );
				alternateScript.Append(	"iCustomerNumber = " + DexApplication.EscapeString(this._contract.CustomerNumber) + ";\r\n" );
				alternateScript.Append(	"iLocationCode = " + DexApplication.EscapeString(this.SiteId) + ";\r\n" );
				alternateScript.Append(	"iItemNumber = " + DexApplication.EscapeString(this.ItemNumber) + ";\r\n" );
				// The non-inventory flag is passed as 1 or 0, because SOP_Get_Line_Accounts takes
				// it as a parameter that changes which accounts it returns.
				alternateScript.Append(	"iNonInventory = " + (this.ItemIsNonInventory ? "1" : "0") + ";\r\n" );

				alternateScript.Append("get first table SOP_SETP;\r\n");
				alternateScript.Append("get first table IV_SETP;\r\n");
				
				alternateScript.Append("'Customer Number' of table RM_Customer_MSTR = iCustomerNumber;\r\n");
				alternateScript.Append("get table RM_Customer_MSTR;\r\n");

				alternateScript.Append("'Location Code' of table IV_Location_SETP = iLocationCode;\r\n");
				alternateScript.Append("get table IV_Location_SETP;\r\n");

				alternateScript.Append("'Item Number' of table IV_Item_MSTR = iItemNumber;\r\n");
				alternateScript.Append("get table IV_Item_MSTR;\r\n");
                alternateScript.Append("'(L) Currency format' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem = 'Decimal Places Currency' of table IV_Item_MSTR;\r\n");
                alternateScript.Append("'(L) QTY format' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem = 'Decimal Places QTYS' of table IV_Item_MSTR;\r\n");

				alternateScript.Append("call SetupWindowNote of form ME_Recurring_Contract_Entry_DotNet_LineItem;\r\n");
				
				alternateScript.Append("call SOP_Get_Line_Accounts, " );
				alternateScript.Append("0, ");
				alternateScript.Append("iNonInventory, ");
				alternateScript.Append("0, ");
				alternateScript.Append("l_INV, l_COGS, l_SALES, l_MARK, l_RETURNS, l_INUSE, l_SERVICE, l_DAMAGE, "); 
				alternateScript.Append("table SOP_SETP, ");
				alternateScript.Append("table RM_Customer_MSTR, ");
				alternateScript.Append("table IV_Item_MSTR, ");
				alternateScript.Append("table IV_Location_SETP, ");
				alternateScript.Append("table IV_SETP;\r\n");

				alternateScript.Append("'Account Index' of table GL_Account_MSTR = l_SALES;\r\n");
				alternateScript.Append("get table GL_Account_MSTR;\r\n");
				alternateScript.Append("'(L) Display Sales Account' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem = 'Account Number' of table GL_Account_MSTR;\r\n");
				alternateScript.Append("'(L) Display Sales Desc' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem = 'Account Description' of table GL_Account_MSTR;\r\n");

				alternateScript.Append("'Account Index' of table GL_Account_MSTR = l_MARK;\r\n");
				alternateScript.Append("get table GL_Account_MSTR;\r\n");
				alternateScript.Append("'(L) Display Markdown Account' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem = 'Account Number' of table GL_Account_MSTR;\r\n");
				alternateScript.Append("'(L) Display Markdown Desc' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem = 'Account Description' of table GL_Account_MSTR;\r\n");

				alternateScript.Append("'Account Index' of table GL_Account_MSTR = l_COGS;\r\n");
				alternateScript.Append("get table GL_Account_MSTR;\r\n");
				alternateScript.Append("'(L) Display Cost Account' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem = 'Account Number' of table GL_Account_MSTR;\r\n");
				alternateScript.Append("'(L) Display Cost Desc' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem = 'Account Description' of table GL_Account_MSTR;\r\n");

				alternateScript.Append("hide '(L) Comment Edited' of window ME_Line_Item_Detail of form ME_Recurring_Contract_Entry_DotNet_LineItem;\r\n");
				alternateScript.Execute(dexapp.Products[RCBConstants.DexRCBProductId]);
			}

			// Refresh pulls the values the script just wrote, so the reads below do not return
			// stale field contents.
			tmpWindow.Refresh();
			_defaultSalesAccount = (string)tmpWindow.Fields["(L) Display Sales Account"].Value;
			_defaultMarkDownAccount = (string)tmpWindow.Fields["(L) Display Markdown Account"].Value;
			_defaultCostofSalesAccount = (string)tmpWindow.Fields["(L) Display Cost Account"].Value;
			
		}
        /// <summary>
        /// Calculates the date one billing cycle after 'this.NextBilledDate',
        /// adjusted to the line's billing day.
        /// </summary>
        /// <returns></returns>
        private System.DateTime IncrementDateByFrequency()
        {

            System.DateTime lastDateToBillUsingNextBilledDate = this.NextBilledDate;
            BillingFrequency frequency = LineBillingFrequency;

            if (frequency == BillingFrequency.Daily)
            {
                lastDateToBillUsingNextBilledDate = lastDateToBillUsingNextBilledDate.AddDays(1);
            }
            else if (frequency == BillingFrequency.Weekly)
            {
                lastDateToBillUsingNextBilledDate = lastDateToBillUsingNextBilledDate.AddDays(7);
            }
            else if (frequency == BillingFrequency.Biweekly)
            {
                lastDateToBillUsingNextBilledDate = lastDateToBillUsingNextBilledDate.AddDays(14);
            }
            else if (frequency == BillingFrequency.Monthly)
            {
                lastDateToBillUsingNextBilledDate = lastDateToBillUsingNextBilledDate.AddMonths(1);
            }
            else if (frequency == BillingFrequency.Bimonthly)
            {
                lastDateToBillUsingNextBilledDate = lastDateToBillUsingNextBilledDate.AddMonths(2);
            }
            else if (frequency == BillingFrequency.Quarterly)
            {
                lastDateToBillUsingNextBilledDate = lastDateToBillUsingNextBilledDate.AddMonths(3);
            }
            else if (frequency == BillingFrequency.Semiannually)
            {
                lastDateToBillUsingNextBilledDate = lastDateToBillUsingNextBilledDate.AddMonths(6);
            }
            else if (frequency == BillingFrequency.Annually)
            {
                lastDateToBillUsingNextBilledDate = lastDateToBillUsingNextBilledDate.AddMonths(12);
            }
            else if (frequency == BillingFrequency.OneTime)
            {
                lastDateToBillUsingNextBilledDate = this.NextBilledDate;
            }
            else if (frequency == BillingFrequency.UDDays)
            {
                lastDateToBillUsingNextBilledDate = lastDateToBillUsingNextBilledDate.AddDays(this.UserDefinedFrequencyDays);
            }
            else if (frequency == BillingFrequency.UDMonths)
            {
                lastDateToBillUsingNextBilledDate = lastDateToBillUsingNextBilledDate.AddMonths(this.UserDefinedFrequencyDays);
            }

            // A positive BillingDay moves the computed date within its month. It first goes to the
            // month's last day, so end-of-month and large day numbers land on the final day.
            if ((int)this.BillingDay > 0)
            {
                System.DateTime tempDate = new System.DateTime(lastDateToBillUsingNextBilledDate.Year, lastDateToBillUsingNextBilledDate.Month, System.DateTime.DaysInMonth(lastDateToBillUsingNextBilledDate.Year, lastDateToBillUsingNextBilledDate.Month)); // Sets the Last Date of the Month for EOM adjustment
                lastDateToBillUsingNextBilledDate = tempDate;// Sets the Last Date of the Month for EOM adjustment

                // Sets the billing day based on the setting if it is not set to EOM
                if ((int)this.BillingDay < 31)
                {
                    // A specific day replaces month-end only when it is smaller than the month
                    // length. For example, monthly from Jan 15 with BillingDay 10 gives Feb 15,
                    // then Feb 28, then Feb 10. BillingDay 29 in a 28-day February stays on Feb
                    // 28.
                    if ((int)this.BillingDay < tempDate.Day)
                    {
                        lastDateToBillUsingNextBilledDate = new System.DateTime(lastDateToBillUsingNextBilledDate.Year, lastDateToBillUsingNextBilledDate.Month, (int)this.BillingDay);
                    }
                }
            }


            return lastDateToBillUsingNextBilledDate;
        }

        /// <summary>
        /// takes the passed in date and adds the proper frequency to it. return the new date
        /// </summary>
        /// <param name="date"></param>
        private System.DateTime IncrementDateByFrequency(System.DateTime dateToIncrement, BillingFrequency frequencyToIncrementBy, short userDefinedNumberOfDays,BillingDay billingDayForMonthBasedFrequency)
        {
            System.DateTime date = dateToIncrement;
            if (BillingFrequency.MonthBasedBillingFrequency(frequencyToIncrementBy))
            {
                if (frequencyToIncrementBy == BillingFrequency.Monthly) date = dateToIncrement.AddMonths(1);
                if (frequencyToIncrementBy == BillingFrequency.Bimonthly) date = dateToIncrement.AddMonths(2);
                if (frequencyToIncrementBy == BillingFrequency.Quarterly) date = dateToIncrement.AddMonths(3);
                if (frequencyToIncrementBy == BillingFrequency.Semiannually) date = dateToIncrement.AddMonths(6);
                if (frequencyToIncrementBy == BillingFrequency.Annually) date = dateToIncrement.AddMonths(12);

                // now set the day of the month if user requested it
                date = SetDayOfMonth(date, billingDayForMonthBasedFrequency);
            }
            else
            {
                if (frequencyToIncrementBy == BillingFrequency.UDDays) date = dateToIncrement.AddDays(userDefinedNumberOfDays);
                if (frequencyToIncrementBy == BillingFrequency.UDMonths) date = dateToIncrement.AddMonths(userDefinedNumberOfDays);

                // non month-based goto this block here

                if (frequencyToIncrementBy == BillingFrequency.Daily) date = dateToIncrement.AddDays(1);
                if (frequencyToIncrementBy == BillingFrequency.Weekly) date = dateToIncrement.AddDays(7);
                if (frequencyToIncrementBy == BillingFrequency.Biweekly) date = dateToIncrement.AddDays(14);
            }

            return date;
        }

		/// <summary>
		/// this function sets the day of the month of the passed in date based on the passed
		/// in billing day
		/// </summary>
		/// <param name="date"></param>
		/// <param name="billingDay"></param>
		/// <returns></returns>
        private System.DateTime SetDayOfMonth(System.DateTime date, BillingDay billingDay)
        {
            // With NotApplicable, the date is kept as it is. Rebuilding it with DaysInMonth when
            // it is already the last day returns the same value.
            if (billingDay == BillingDay.NotApplicable)
            {
                // If the day is on EOM, set it to day the EOM
                if (date.Day == System.DateTime.DaysInMonth(date.Year, date.Month))
                    return new System.DateTime(date.Year, date.Month, System.DateTime.DaysInMonth(date.Year, date.Month));
            }
            else
            {
                if (billingDay == BillingDay.EndOfMonth)
                    return new System.DateTime(date.Year, date.Month, System.DateTime.DaysInMonth(date.Year, date.Month));

                if (billingDay.Value >= RCB.DataAccess.BillingDay.Day1.Value &&
                     billingDay.Value <= RCB.DataAccess.BillingDay.Day30.Value)
                {
                    // if billingDay is greater than the calendar days of the month selected then use EOM
                    if (System.DateTime.DaysInMonth(date.Year, date.Month) <= billingDay.Value)
                        return new System.DateTime(date.Year, date.Month, System.DateTime.DaysInMonth(date.Year, date.Month));
                    else
                        return new System.DateTime(date.Year, date.Month, (int)billingDay.Value);
                }
            }

            return date;
        }
        #endregion

        #region "SetItemDefaults & ItemDefaults class definition"

		/// <summary>
		/// This method gets all the miscellaneous defaults for
		/// the item number, site id, price level and contractCustmer/site-price level if required and them
		/// assigns them. It returns the exception message of the defaults lookup,
		/// which is empty when the defaults were successfully assigned.
		/// </summary>
		private string SetItemDefaults()
		{
			// Non-inventory lines have no item defaults, so an empty message is returned, which
			// counts as success in Validate.
			if (ItemIsNonInventory == true)
			{
				return "";
			}

			ItemDefaults defaults = this.GetItemDefaults();
			
			if (IsContractPrice == false)
			{
				this.ValidateItemNumber();
				// there was a problem defaulting the item number. Do not default because,
				// we don't want to hide any possible error from the user.
				if (defaults.ExceptionMessage.TrimEnd()== "")
					{
                        // Multicurrency: if the user is defaulting the item in the foriegn currency then
                        // populate the foreign currency fields rather than local currency fields
                        if (Globals.IsMCTransaction == true)
                        {
                            // Display in foreign currency
                            UnitPrice = defaults.OriginatingUnitPrice;
                            OriginatingUnitPrice = defaults.OriginatingUnitPrice;
                            // Since the Cost cannot be set to anything on the UI we just set them to zero
                            UnitCost = 0;
                            OriginatingUnitCost = 0;
                        }
                        else
                        {
						UnitPrice = defaults.UnitPrice;
						OriginatingUnitPrice = defaults.OriginatingUnitPrice;							
						UnitCost = defaults.UnitCost;
						OriginatingUnitCost = defaults.OriginatingUnitCost;
                        }

						// The unit of measure is set last, after the prices. Its setter calls
						// SetItemDefaults again, which finds the same values and makes no further
						// changes.
						UnitOfMeasureId = defaults.UnitOfMeasureId;
					}
					else if (defaults.ExceptionMessage == "ITEMNOTASSIGNEDTOSITE")
					{
						//use the following setter to generate an "ItemNotAssignedToSite" exception
						AddDataError(new RCBItemNotAssignedToSiteException("ItemNumber"));					
					}
					else if (defaults.ExceptionMessage == "FAILED")
					{
						// we don't have any price level defaults so throw and error out that they should
						// enter an item number.
						AddDataError(new RCBDataException("ItemNumber", Warnings.InvalidPriceLevel));					
					}
				
			}
			else 
			{
				// With contract pricing on, prices are kept and only an empty unit of measure is
				// defaulted.
				if (UnitOfMeasureId == string.Empty)
				{
					UnitOfMeasureId = GetDefaultNonInventoryUnitOfMeasureId();
				}
				
			}

			// Returns the trimmed lookup message, so an empty string means success.
			return defaults.ExceptionMessage.TrimEnd();
		}

        
		/// <summary>
		/// This method retrieves a the proper item defaults based
		/// on the credit memo invoice type
		/// </summary>
		protected abstract ItemDefaults GetItemDefaults();
		
		/// <summary>
		/// Gets the default unit of measure in the case of a
		/// non-inventory item.
		/// </summary>
		/// <returns></returns>
        protected abstract string GetDefaultNonInventoryUnitOfMeasureId();

		/// <summary>
		/// This method extracts the comment settings from the
		/// string of comments in the detail window :(
		/// </summary>
		/// <param name="inString"></param>
		/// <returns></returns>		
		public int LineCommentText_Parse(string inString)
		{
			// Returns the cut length for one 50-character window. A carriage return wins over a
			// space, so explicit line breaks are kept. If neither is found, the whole window of 50
			// is used.
			int ctr = 0;

			//First, search for any carriage returns
			int searchPosition = inString.IndexOf('\r');

			if (searchPosition != -1)
			{
				// The first CR is used rather than the last, so a line break ends the piece even
				// when more text fits.
				ctr = searchPosition;
			}
			else
			{
				//Next, look for the last space
				searchPosition = inString.LastIndexOf(' ');

				// The last space is used, so the cut falls between words as late in the window as
				// possible.
				if (searchPosition != -1)
				{
					ctr = searchPosition;
				}
				else
				{
					//Just return 50
					ctr = 50;
				}
			}

			return ctr;	
		}

        #endregion

		// this was a stopgap implementation to propagate property changes on line to the contract.
		// this was built for ME before there were work item implementations and may need to be covered in
		// as yet to be built test cases
		internal override void OnPropertyChange(string propertyName)
		{
			// Every line change is also raised on the parent contract as "Lines", so listeners on
			// the contract see line edits.
			base.OnPropertyChange(propertyName);
			_contract.OnPropertyChange("Lines");
		}
	}
}
