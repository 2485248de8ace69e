using System;
using System.Data;
using System.ComponentModel;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using LannoTro.ActivityTracking;
using LannoTro.GPFramework;

namespace RCB.DataAccess
{
    /// <summary>
    /// Subclasses supply contract-number generation and release, and everything else lives here.
    /// The IEditableObject methods do not keep a copy of field values to restore. BeginEdit does
    /// nothing, CancelEdit releases a generated number and unlocks the activity, and EndEdit
    /// unlocks. Data-bound grids and forms can call them, but only for that locking and number
    /// handling.
    /// </summary>
    public abstract class RCBContract : RCBDataObject, IEditableObject
    {
        /// <summary>
        /// _table and _tableRowIndex record where the row came from. The row itself is fetched once
        /// in the constructor into _dataRow, and no code in this class reads the index again after
        /// that.
        /// </summary>
        private DataTable _table;
        private int _tableRowIndex;
        /// <summary>
        /// The single row behind all column-mapped properties. Its RowState drives IsNew and
        /// IsChanged, and any write through a setter changes that state the usual ADO.NET way:
        /// Unchanged becomes Modified, and Added stays Added.
        /// </summary>
        private DataRow _dataRow;
        /// <summary>
        /// Factory that created this contract. It gives access to the data session used by every
        /// lookup and validator, and it loads the lines.
        /// </summary>
        private RCBContractFactory _factory;
        /// <summary>
        /// Filled by the Lines property on first access, and then the same collection is returned
        /// for the lifetime of this object.
        /// </summary>
        private RCBContractLineCollection _lines;
        /// <summary>
        /// True only while this object holds a number obtained from GenerateContractNumber.
        /// RestoreGeneratedContractNumber releases that number once and clears the flag, so the
        /// number is never released twice.
        /// </summary>
        private bool _autoGenerateContractNumber;

        /// <summary>
        /// Last account number text given to the AccountReceivableAccountNumber setter. The getter
        /// returns it when no account object resolves, so a partial or unknown entry is shown back
        /// exactly as typed.
        /// </summary>
        private string _ARAccountNumber = "";

        /// <summary>
        /// Cache for ContractClass, filled on the first read while ContractClassId is non-empty.
        /// </summary>
        private RCBContractClass _contractClass;

        /// <summary>
        /// Caches for looked-up related records, each filled on first use by its property.
        /// Customer, Comment and Currency reload when the cached object's id no longer matches the
        /// column. RecordNote and the receivables account are reset by their index setters. The
        /// others keep the first object they load.
        /// </summary>
        private Customer _customer;
        private RecordNote _recordNote;
        private Site _site;
        private Comment _comment;
        private PaymentTerm _paymentTerm;
        private Salesperson _salesperson;
        private SalesTerritory _salesTerritory;
        private Account _ARAccount;
        /// <summary>
        /// Activity record used for locking. UnLock sets it to null, so the next Lock or status
        /// read creates a fresh one keyed by the contract number current at that moment.
        /// </summary>
        private Activity _activity;
        private Currency _currency;

        /// <summary>
        /// Local record of the last Lock or UnLock outcome. It is separate from ActivityStatus,
        /// which asks the activity record itself.
        /// </summary>
        private ActivityStatus _EditingStatus;

        /// <summary>
        /// Returns a new contract number for a contract created with auto-generation. It is called
        /// from the base constructor before any derived constructor body has run, so an override
        /// must not rely on anything that body sets.
        /// </summary>
        protected abstract string GenerateContractNumber();
        /// <summary>
        /// Gives back a number obtained from GenerateContractNumber. It is called only through
        /// RestoreGeneratedContractNumber, when the edit is cancelled or ContractNumber is
        /// assigned.
        /// </summary>
        protected abstract void ReleaseContractNumber(string contractNumber);

        /// <summary>
        /// Shorthand for a contract that does not auto-generate its number. A new row then starts
        /// with an empty contract number, which Validate reports as required until one is entered.
        /// </summary>
        internal RCBContract(RCBContractFactory factory, DataTable table, int tableRowIndex)
            : this(factory, table, tableRowIndex, false)
        {
        }

        /// <summary>
        /// Binds the object to row tableRowIndex of table. Only a row in the Added state gets
        /// defaults. A row loaded with stored values keeps them untouched, and
        /// autoGenerateContractNumber is then ignored, so no number is generated or later released
        /// for it.
        /// </summary>
        internal RCBContract(RCBContractFactory factory, DataTable table, int tableRowIndex, bool autoGenerateContractNumber)
        {
            _factory = factory;
            _table = table;
            _tableRowIndex = tableRowIndex;
            // Indexing throws if tableRowIndex is outside the table's rows. The row reference is
            // what is kept, so rows added to or removed from the table later do not move this
            // object to a different row.
            _dataRow = table.Rows[tableRowIndex];

            // Every column gets a typed default here because the getters cast the stored object
            // directly, for example to string or DateTime, and those casts throw on DBNull. Values
            // go straight into the row, bypassing the setters, so construction runs no validation,
            // raises no property change and takes no activity lock. Dates use the
            // RCBConstants.EmptyDate sentinel, and the location, modified date and modifying user
            // come from the current session.
            if (IsNew)
            {
                //ME_Contract_Number
                if (autoGenerateContractNumber)
                {
                    // The generated number is stored before the flag is set. If
                    // GenerateContractNumber throws, the flag stays false and nothing is released
                    // later.
                    _dataRow["ME_Contract_Number"] = GenerateContractNumber();
                    _autoGenerateContractNumber = true;
                }
                else
                {
                    // An empty number leaves the contract invalid until a number is entered
                    // through ContractNumber.
                    _dataRow["ME_Contract_Number"] = "";
                }

                //CUSTNMBR
                _dataRow["CUSTNMBR"] = "";

                //CUSTNAME
                _dataRow["CUSTNAME"] = "";

                //LOCNCODE
                _dataRow["LOCNCODE"] = _factory.RCBDataSession.GPSession.CurrentCompany.SopInfo.Location;

                //ME_Customer_PO_Number
                _dataRow["ME_Customer_PO_Number"] = "";

                //PODate
                _dataRow["PODate"] = RCBConstants.EmptyDate;
                
                //REFRENCE
                _dataRow["REFRENCE"] = "";

                //MEBillingStartDate
                _dataRow["MEBillingStartDate"] = RCBConstants.EmptyDate;

                //ME_Billing_End_Date
                _dataRow["ME_Billing_End_Date"] = RCBConstants.EmptyDate;

                //MEBillingStatus
                _dataRow["MEBillingStatus"] = BillingStatus.Active.Value;

                //ME_Contract_Class
                _dataRow["ME_Contract_Class"] = "";

                //ME_Payment_Method
                _dataRow["ME_Payment_Method"] = PaymentMethod.None.Value;

                //AutoPaymentId
                _dataRow["AutoPaymentId"] = "";

                //ME_Auto_Pay_Amount
                _dataRow["ME_Auto_Pay_Amount"] = (decimal)0;

                //MEBillingFrequency
                _dataRow["MEBillingFrequency"] = BillingFrequency.Empty.Value;

                //MELastBilledDate
                _dataRow["MELastBilledDate"] = RCBConstants.EmptyDate;

                //ME_Next_Billed_Date
                _dataRow["ME_Next_Billed_Date"] = RCBConstants.EmptyDate;

                //ME_Last_Shipping_Date
                _dataRow["ME_Last_Shipping_Date"] = RCBConstants.EmptyDate;

                //ME_Next_Shipping_Date
                _dataRow["ME_Next_Shipping_Date"] = RCBConstants.EmptyDate;

                //USERDEF1
                _dataRow["USERDEF1"] = "";

                //USERDEF2
                _dataRow["USERDEF2"] = "";

                //USRDEF03
                _dataRow["USRDEF03"] = "";

                //USRDEF04
                _dataRow["USRDEF04"] = "";

                //USRDEF05
                _dataRow["USRDEF05"] = "";

                //USRDAT01
                _dataRow["USRDAT01"] = RCBConstants.EmptyDate;

                //USRDAT02
                _dataRow["USRDAT02"] = RCBConstants.EmptyDate;

                //USRTAB01
                _dataRow["USRTAB01"] = "";

                //USRTAB09
                _dataRow["USRTAB09"] = "";

                //USRTAB03
                _dataRow["USRTAB03"] = "";

                //CREATDDT
                _dataRow["CREATDDT"] = RCBConstants.EmptyDate;

                //MODIFDT
                _dataRow["MODIFDT"] = _factory.RCBDataSession.GPSession.CurrentUserDate;

                //MDFUSRID
                _dataRow["MDFUSRID"] = _factory.RCBDataSession.GPSession.CurrentUser.Id;

                //NOTEINDX
                _dataRow["NOTEINDX"] = 0;

                //COMMNTID
                _dataRow["COMMNTID"] = "";

                //COMMENT_1
                _dataRow["COMMENT_1"] = "";

                //COMMENT_2
                _dataRow["COMMENT_2"] = "";

                //COMMENT_3
                _dataRow["COMMENT_3"] = "";

                //COMMENT_4
                _dataRow["COMMENT_4"] = "";

                //TAXSCHID
                _dataRow["TAXSCHID"] = "";

                //PYMNTTRM
                _dataRow["PYMNTTRM"] = "";

                //PYMTRMID
                _dataRow["PYMTRMID"] = "";

                //SLPRSNID
                _dataRow["SLPRSNID"] = "";

                //SALSTERR
                _dataRow["SALSTERR"] = "";

                //TRDISAMT
                _dataRow["TRDISAMT"] = 0.0m;

                //FRTAMNT
                _dataRow["FRTAMNT"] = 0.0m;

                //MISCAMNT
                _dataRow["MISCAMNT"] = 0.0m;

                //STAXAMNT
                _dataRow["STAXAMNT"] = 0.0m;

                //CURNCYID
                _dataRow["CURNCYID"] = "";

                //PRBTADCD
                _dataRow["PRBTADCD"] = "";

                //PRSTADCD
                _dataRow["PRSTADCD"] = "";

                //ME_Continuous_Billing
                _dataRow["ME_Continuous_Billing"] = false;

                //ME_EFT_Instructions
                _dataRow["ME_EFT_Instructions"] = EftInstruction.None.Value;

                //ME_Contract_Full_History
                _dataRow["ME_Contract_Full_History"] = 1;

                //REC_ACCT_IDX
                _dataRow["REC_ACCT_IDX"] = 0;

                //DeferralProfileGroupID
                _dataRow["DeferralProfileGroupID"] = "";

                //CMMTTEXT
                _dataRow["CMMTTEXT"] = "";

                //UDTEXT1
                _dataRow["UDTEXT1"] = "";

                //UDTEXT2
                _dataRow["UDTEXT2"] = "";

                //UDTEXT3
                _dataRow["UDTEXT3"] = "";

                //UDTEXT4
                _dataRow["UDTEXT4"] = "";

                //UDDATE1
                _dataRow["UDDATE1"] = RCBConstants.EmptyDate;

                //UDDATE2
                _dataRow["UDDATE2"] = RCBConstants.EmptyDate;

                //UDDATE3
                _dataRow["UDDATE3"] = RCBConstants.EmptyDate;

                //UDDATE4
                _dataRow["UDDATE4"] = RCBConstants.EmptyDate;

                //UDNUM1
                _dataRow["UDNUM1"] = 0.0m;

                //UDNUM2
                _dataRow["UDNUM2"] = 0.0m;

                //UDNUM3
                _dataRow["UDNUM3"] = 0.0m;

                //UDNUM4
                _dataRow["UDNUM4"] = 0.0m;

                //UDCB1
                _dataRow["UDCB1"] = false;

                //UDCB2
                _dataRow["UDCB2"] = false;

                //UDCB3
                _dataRow["UDCB3"] = false;

                //UDCB4
                _dataRow["UDCB4"] = false;

                //ME_Checklink_Contract
                _dataRow["ME_Checklink_Contract"] = true;

                //ME_Automatically_Add_ST_
                _dataRow["ME_Automatically_Add_ST_"] = 1;

                //Flags
                _dataRow["Flags"] = (int)0;

                //DocumentCreationGrouping
                _dataRow["DocumentCreationGrouping"] = (short)0;

                //DOCTYPE
                _dataRow["DOCTYPE"] = (short)0;

                //DOCID
                _dataRow["DOCID"] = "";

                //ME_User_Defined_Days
                _dataRow["ME_User_Defined_Days"] = (short)0;
            }
        }

        internal DataTable DataTable
        {
            get { return _table; }
        }

        /// <summary>
        /// Gives assembly code direct access to the row. Writes made through it skip the setters,
        /// so they run no validation, raise no property change and take no lock.
        /// </summary>
        internal DataRow DataRow
        {
            get { return _dataRow; }
        }

        /// <summary>
        /// True only for a row added to the table and not yet accepted. After AcceptChanges the row
        /// is Unchanged and this turns false, which also stops the constructor defaults from
        /// applying to an object built on it again.
        /// </summary>
        public bool IsNew
        {
            get { return _dataRow.RowState == DataRowState.Added; }
        }

        /// <summary>
        /// The header row state is checked first. Only when the header is untouched are the lines
        /// examined, and reading them loads them through the factory if that has not happened yet,
        /// so this property can hit the database.
        /// </summary>
        public bool IsChanged
        {
            get
            {
                if (_dataRow.RowState == DataRowState.Modified || IsNew)
                {
                    return true;
                }
                // Any added or edited line marks the whole contract as changed, even when the
                // header row itself is untouched.
                foreach (RCBContractLine line in Lines)
                {
                    if (line.IsChanged || line.IsNew)
                        return true;
                }
                return false;
            }
        }

        public ActivityStatus EditingStatus
        {
            get
            {
                return _EditingStatus;
            }
            set
            {
               _EditingStatus = value;
            }
        }

        /// <summary>
        /// True when every active line bills at the contract's frequency. Inactive lines are
        /// ignored, and a contract with no lines counts as in sync. Synchronize picks one contract
        /// frequency from the lowest-ranked line frequency, so active lines billing at different
        /// frequencies leave this false even right after synchronizing.
        /// </summary>
        public bool InSync
        {
            get
            {
                foreach (RCBContractLine line in Lines)
                {
                    if ((line.IsActive) && (this.ContractBillingFrequency != line.LineBillingFrequency))
                        return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Sums ExtendedPrice over all lines, active or not, with no rounding. For example, lines
        /// of 10.50 and 4.25 give 14.75. Reading it loads the lines if needed.
        /// </summary>
        public decimal HashSubTotal
        {
            get 
            {
                decimal hashSubTotal = 0;
                foreach (RCBContractLine line in this.Lines)
                {
                    hashSubTotal += line.ExtendedPrice;
                }
                return hashSubTotal;
            }
        }

        /// <summary>
        /// Same summation over ExtendedCost, for every line including inactive ones.
        /// </summary>
        public decimal HashTotalCost
        {
            get
            {
                decimal hashTotalCost = 0;
                foreach (RCBContractLine line in this.Lines)
                {
                    hashTotalCost += line.ExtendedCost;
                }
                return hashTotalCost;
            }
        }

        /// <summary>
        /// Goes through the RecordNote getter, so it may query the company's notes when NoteIndex
        /// is non-zero and nothing is cached. A failed lookup reads as no note.
        /// </summary>
        public bool NoteExists
        {
            get
            {
                return ((RecordNote != null)?true:false);
            }
        }

        /// <summary>
        /// Tells whether CommentText differs from what the selected comment id would supply.
        /// Without an id, any non-blank text counts as edited. With an id, the text is compared
        /// exactly, including whitespace, to the stored comment's text.
        /// </summary>
        public bool CommentEdited
        {
            get
            {
                if (this.CommentId.Trim().Length == 0) //no comment
                {
                    if (this.CommentText.Trim().Length == 0) //and no comment text
                        return false;
                    return true;
                }
                else
                {
                    // A comment that cannot be loaded is compared as an empty string, so empty
                    // text counts as unedited in that case.
                    if ((Comment==null?"":Comment.Text) == this.CommentText)
                        return false;
                    return true;
                }
            }
        }

        public int Flags
        {
            get { return (short)_dataRow["Flags"]; }
            set { _dataRow["flags"] = (short)value; }
        }

        protected RCBContractFactory Factory
        {
            get { return _factory; }
        }

        /// <summary>
        /// Loads the lines through the factory on first access and caches them. Several header
        /// properties, validators and synchronizers read this, so any of them can trigger the load.
        /// </summary>
        public RCBContractLineCollection Lines
        {
            get
            {
                if (_lines == null)
                {
                    _lines = _factory.LoadLines(this);
                }
                return _lines;
            }
        }


        /// <summary>
        /// Built on first use with a new company connection. It is keyed by the product id prefix
        /// followed by the contract number, plus the current user id. A failure shows the exception
        /// in a dialog and then raises RCBDataException with ConnectionFailure and an empty field
        /// name. Callers such as Lock, LockedUser and ActivityStatus therefore receive that
        /// exception after the user has already seen the dialog.
        /// </summary>
        private Activity Activity
        {
            get
            {
                if (_activity == null)
                {
                    try
                    {
                        _activity = new Activity(_factory.RCBDataSession.GPSession.CurrentCompany.CreateConnection(),
                                              RCBConstants.DexRCBProductId + this.ContractNumber, _factory.RCBDataSession.GPSession.CurrentUser.Id);
                    }
                    catch (Exception ex)
                    {
                        using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(ex))
                        {
                            dialog.ShowDialog();
                        }
                        throw new RCBDataException("", Warnings.ConnectionFailure);
                    }
                }
                return _activity;
            }
        }

        /// <summary>
        /// Reads the status kept by the activity record, creating that record if needed.
        /// EditingStatus, by contrast, is only the local flag set by Lock and UnLock.
        /// </summary>
        public ActivityStatus ActivityStatus
        {
            get { return Activity.Status; }
        }

        public string ContractNumber
        {
            get
            {
                return (string)_dataRow["ME_Contract_Number"];
            }
            set
            {
                value = RCBUtils.FormatValue(FormatOptions.Alphanumeric, value);
                ((IEditableObject)this).CancelEdit();
                _dataRow["ME_Contract_Number"] = value;
                ValidateContractNumber();
                // Inside a setter, GetCurrentMethod().Name gives the accessor's name, for example
                // set_ContractNumber, not the bare property name. ExpireContract passes the bare
                // name "ContractBillingStatus" instead.
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        public string ContractClassId
        {
            get
            {
                return (string)_dataRow["ME_Contract_Class"];
            }
            set
            {
                value = RCBUtils.FormatValue(FormatOptions.Alphanumeric, value);
                _dataRow["ME_Contract_Class"] = value;
                ValidateContractClassId();
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Loaded through the session's contract class list the first time it is read with a
        /// non-empty id. Assigning null records a ValueOutOfRange error rather than clearing the
        /// id. A non-null class only copies its id through ContractClassId, which validates it.
        /// </summary>
        public RCBContractClass ContractClass
        {
            get
            {
                if ((_contractClass == null) && (ContractClassId != ""))
                {
                    _contractClass = Factory.RCBDataSession.ContractClasses.Load(ContractClassId);
                }
                return _contractClass;
            }
            set
            {
                if (value != null)
                {
                    this.ContractClassId = value.ContractClassId;
                }
                else
                {
                    AddDataError(new RCBDataException("ContractClass", Warnings.ValueOutOfRange));
                }
            }
        }
        
        public string CustomerNumber
        {
            get
            {
                return (string)_dataRow["CUSTNMBR"];
            }
            // A changed number that validates pulls in the customer's name, payment terms, primary
            // ship-to and bill-to codes, territory, salesperson, currency and receivables account.
            // Re-entering the same number keeps any of those values edited since. Each value is
            // assigned through its own setter, so each default is validated, raises its own
            // property change and may cascade further.
            set
            {
                bool bNewCustomer = false;
                value = RCBUtils.FormatValue(FormatOptions.Alphanumeric, value);
                // object.Equals compares the formatted new string with the stored column value.
                // Re-entering the current number leaves bNewCustomer false, so no defaults are
                // copied.
                if (!object.Equals(value, _dataRow["CUSTNMBR"]))
                {
                    bNewCustomer = true;
                }
                _dataRow["CUSTNMBR"] = value;
                // Runs the full customer check, including the existence lookup. On failure the
                // name is blanked, and every other field keeps its previous value.
                if (this.ValidateCustomerNumber())
                {
                    if(bNewCustomer)
                    {
                        // The Customer getter reloads here because its cached number no longer
                        // matches the column just written.
                        this.CustomerName = this.Customer.Name;
                        this.PaymentTermsId = this.Customer.PaymentTermsId;
                        this.ShiptoAddressCode = this.Customer.PrimaryShiptoAddressCode;
                        this.BilltoAddressCode = this.Customer.PrimaryBilltoAddressCode;
                        // Territory is set before the salesperson, so the SalespersonId setter
                        // finds a territory already present and keeps it. The salesperson's own
                        // territory is used only when the customer has none.
                        this.SalesTerritoryId = this.Customer.SalesTerritory;
                        this.SalespersonId = this.Customer.SalespersonId;
                        // A customer without its own currency falls back to the contract's current
                        // currency.
                        if (this.Customer.CurrencyId != "")
                        {
                            this.CurrencyId = this.Customer.CurrencyId;
                        }
                        else
                        {
                            // When nothing is cached and CurrencyId is empty, the Currency getter
                            // returns the company's functional currency, so that id is written. If
                            // no currency can be loaded, the id becomes empty.
                            this.CurrencyId = (this.Currency == null) ? "" : this.Currency.Id;
                        }

                        // Any failure reading the customer's receivables account falls back to
                        // index 0, which the receivables getters treat as no account. That
                        // includes a null account object.
                        try
                        {
                            this.AccountReceivableAccountIndex = this.Customer.RmArAccount.Index;
                        }
                        catch
                        {
                            this.AccountReceivableAccountIndex = 0;
                        }
                    }
                    // EFT instructions are rechecked for every valid number, changed or not,
                    // because an Active instruction depends on the customer's EFT setup.
                    this.ValidateEftInstructions();
                }
                else
                {
                    this.CustomerName = "";
                }

                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Reloads whenever the cached customer's number differs from the column, so a change to
        /// CustomerNumber is picked up on the next read. Any lookup exception leaves null, so
        /// callers must handle a null customer even for a non-empty number.
        /// </summary>
        public Customer Customer
        {
            get
            {
                if (((_customer == null) && (CustomerNumber != "")) || 
                    ((_customer != null) && (_customer.Number != CustomerNumber)) )
                {
                    try
                    {
                        _customer = _factory.RCBDataSession.GPSession.CurrentCompany.Customers.GetByNumber(this.CustomerNumber);
                    }
                    catch
                    {
                        _customer = null;
                    }
                }
                return _customer;
            }
            // A non-null customer is cached, then its number and name are copied through the
            // setters. Those setters also pull in the customer's defaults when the number changes.
            // Null is only recorded as a ValueOutOfRange error.
            set
            {
                if (value != null)
                {
                    _customer = value;
                    if (value == null)
                    {
                        this.CustomerNumber = "";
                        this.CustomerName = "";
                    }
                    else
                    {
                        this.CustomerNumber = _customer.Number;
                        this.CustomerName = _customer.Name;
                    }
                }
                else
                {
                    AddDataError(new RCBDataException("Customer", Warnings.ValueOutOfRange));
                }                
            }
        }

        /// <summary>
        /// Looked up by NoteIndex on the first read, where 0 means no note. A failed lookup returns
        /// null and is retried on the next read, since nothing is cached. The setter only copies
        /// the note's index, and that clears the cache.
        /// </summary>
        public RecordNote RecordNote
        {
            get
            {
                if ((_recordNote == null) && (NoteIndex != 0))
                {
                    try
                    {
                        _recordNote = _factory.RCBDataSession.GPSession.CurrentCompany.RecordNotes.GetByNumber(NoteIndex);
                    }
                    catch
                    {
                        _recordNote = null;
                    }
                }
                return _recordNote;
            }
            set
            {
                if(value != null)
                {
                    NoteIndex = value.Index;
                }
                else
                {
                    AddDataError(new RCBDataException("RecordNote", Warnings.ValueOutOfRange));
                }
            }
        }


        /// <summary>
        /// Accepted as given, apart from the 64-character limit checked by ValidateCustomerName.
        /// CustomerNumber overwrites it whenever the customer changes.
        /// </summary>
        public string CustomerName
        {
            get
            {
                return (string)_dataRow["CUSTNAME"];
            }
            set
            {
                _dataRow["CUSTNAME"] = value;
                this.ValidateCustomerName();
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// New contracts start with the company's default sales location. An empty site id fails
        /// validation as required.
        /// </summary>
        public string SiteId
        {
            get
            {
                return (string)_dataRow["LOCNCODE"];
            }
            set
            {
                value = RCBUtils.FormatValue(FormatOptions.Alphanumeric, value);
                _dataRow["LOCNCODE"] = value;
                ValidateSiteId();
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Loaded by id on the first read while SiteId is non-empty. There is no catch here, so a
        /// lookup failure reaches the caller.
        /// </summary>
        public Site Site
        {
            get
            {
                if ((_site == null) && (this.SiteId != ""))
                {
                    _site = _factory.RCBDataSession.GPSession.CurrentCompany.Sites.GetById(this.SiteId);
                }
                return _site;
            }
            set 
            {
                if (value != null)
                {
                    this.SiteId = value.Id;
                }
                else
                {
                    AddDataError(new RCBDataException("Site", Warnings.ValueOutOfRange));
                }
            }
        }

        public string CustomerPoNumber
        {
            get
            {
                return (string)_dataRow["ME_Customer_PO_Number"];
            }
            set
            {
                value = RCBUtils.FormatValue(FormatOptions.Alphanumeric, value);
                _dataRow["ME_Customer_PO_Number"] = value;
                this.ValidateCustomerPoNumber();
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Writes and notifies only when the date actually changes, so assigning the same date
        /// again does not lock the contract.
        /// </summary>
        public DateTime CustomerPoDate
        {
            get
            {
                return (DateTime)_dataRow["PODate"];
            }
            set
            {
                if (!object.Equals(value, _dataRow["PODate"]))
                {
                    _dataRow["PODate"] = value;
                    OnPropertyChange(MethodBase.GetCurrentMethod().Name);
                }
            }
        }

        /// <summary>
        /// Private setter. Only Synchronize writes this, from the earliest line start date, or the
        /// empty-date sentinel when no line has one.
        /// </summary>
        public DateTime BillingStartDate
        {
            get
            {
                return (DateTime)_dataRow["MEBillingStartDate"];
            }
            private set
            {
                _dataRow["MEBillingStartDate"] = value;
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Private setter. Synchronize writes the latest line end date, or the empty date when any
        /// line is open-ended or none has an end date.
        /// </summary>
        public DateTime BillingEndDate
        {
            get
            {
                return (DateTime)_dataRow["ME_Billing_End_Date"];
            }
            private set
            {
                _dataRow["ME_Billing_End_Date"] = value;
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Stored without formatting or validation.
        /// </summary>
        public string GLReference
        {
            get
            {
                return (string)_dataRow["REFRENCE"];
            }
            set
            {
                _dataRow["REFRENCE"] = value;
                this.OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// The row holds a short, so the setter compares and narrows the int. In C#'s default
        /// unchecked context an int outside the short range wraps, so 40000 would be stored as
        /// -25536.
        /// </summary>
        public int DocumentCreationGrouping
        {
            get
            {
                return (short)_dataRow["DocumentCreationGrouping"];
            }
            set
            {
                if (value != (short)_dataRow["DocumentCreationGrouping"])
                {
                    _dataRow["DocumentCreationGrouping"] = (short)value;
                    this.OnPropertyChange(MethodBase.GetCurrentMethod().Name);
                }
            }
        }

        /// <summary>
        /// The getter converts the stored short through BillingStatus's explicit conversion. The
        /// setter refuses a move to Expired from any other status and leaves the row unchanged. It
        /// raises the property change either way, so listeners re-read the stored status.
        /// </summary>
        public BillingStatus ContractBillingStatus
        {
            get
            {
                return (BillingStatus)((short)_dataRow["MEBillingStatus"]);
            }
            set
            {
                if (this.PreValidateContractBillingStatus(value.Value))
                {
                    if (!object.Equals(value.Value, _dataRow["MEBillingStatus"]))
                    {
                        _dataRow["MEBillingStatus"] = value.Value;
                        OnPropertyChange(MethodBase.GetCurrentMethod().Name);
                    }
                }
                else
                {
                    OnPropertyChange(MethodBase.GetCurrentMethod().Name);
                }
            }
        }

        /// <summary>
        /// An unknown stored code is replaced by Eft in the row as a side effect of reading. On an
        /// unchanged row that write marks the row as Modified.
        /// </summary>
        public PaymentMethod PaymentMethod
        {
            get
            {
                short value = (short)_dataRow["ME_Payment_Method"];
                if (ExtEnum.IsDefined<PaymentMethod>(value))
                {
                    return (PaymentMethod)value;
                }
                else
                {
                    _dataRow["ME_Payment_Method"] = PaymentMethod.Eft.Value;
                    return PaymentMethod.Eft;                    
                }
            }
            set
            {
                _dataRow["ME_Payment_Method"] = value.Value;
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        public string AutoPaymentId
        {
            get
            {
                return (string)_dataRow["AutoPaymentId"];
            }
            set
            {
                _dataRow["AutoPaymentId"] = value;
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// EftInstructions sets this to 1 or 0 together with the payment method. Direct assignments
        /// are stored without validation.
        /// </summary>
        public decimal AutoPayAmount
        {
            get
            {
                return (decimal)_dataRow["ME_Auto_Pay_Amount"];
            }
            set
            {
                _dataRow["ME_Auto_Pay_Amount"] = value;
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Private setter, written only by Synchronize from the line frequencies.
        /// </summary>
        public BillingFrequency ContractBillingFrequency
        {
            get
            {
                return (BillingFrequency)((short)_dataRow["MEBillingFrequency"]);
            }
            private set
            {
                _dataRow["MEBillingFrequency"] = value.Value;
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Private setter. Synchronize writes the latest last-billed date across all lines.
        /// </summary>
        public DateTime LastBilledDate
        {
            get
            {
                return (DateTime)_dataRow["MELastBilledDate"];
            }
            private set
            {
                _dataRow["MELastBilledDate"] = value;
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Private setter. Synchronize writes the earliest next billed date, preferring active
        /// lines. ValidateEftInstructions compares this date with the customer's prenote date.
        /// </summary>
        public DateTime NextBilledDate
        {
            get
            {
                return (DateTime)_dataRow["ME_Next_Billed_Date"];
            }
            private set
            {
                _dataRow["ME_Next_Billed_Date"] = value;
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Holds the day or month count for the user-defined frequencies. Synchronize writes 0 for
        /// any other frequency. The setter skips unchanged values, so it neither notifies nor locks
        /// in that case.
        /// </summary>
        public Int16 ContractUserDefinedFrequencyDays
        {
            get
            {
                return (Int16)_dataRow["ME_User_Defined_Days"];
            }
            set
            {
                if (value != (Int16)_dataRow["ME_User_Defined_Days"])
                {
                    _dataRow["ME_User_Defined_Days"] = value;
                    this.OnPropertyChange(MethodBase.GetCurrentMethod().Name);
                }
            }
        }

        /// <summary>
        /// Each of the five SOP user-defined texts is stored as given and then checked against a
        /// 20-character limit. A value that is too long stays in the row, and its error stays in
        /// the list until a shorter value is set.
        /// </summary>
        public string SopUserDefinedText1
        {
            get
            {
                return (string)_dataRow["USERDEF1"];
            }
            set
            {
                _dataRow["USERDEF1"] = value;
                ValidateSopUserDefinedText1();
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        public string SopUserDefinedText2
        {
            get
            {
                return (string)_dataRow["USERDEF2"];
            }
            set
            {
                _dataRow["USERDEF2"] = value;
                ValidateSopUserDefinedText2();
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        public string SopUserDefinedText3
        {
            get
            {
                return (string)_dataRow["USRDEF03"];
            }
            set
            {
                _dataRow["USRDEF03"] = value;
                ValidateSopUserDefinedText3();
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        public string SopUserDefinedText4
        {
            get
            {
                return (string)_dataRow["USRDEF04"];
            }
            set
            {
                _dataRow["USRDEF04"] = value;
                ValidateSopUserDefinedText4();
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        public string SopUserDefinedText5
        {
            get
            {
                return (string)_dataRow["USRDEF05"];
            }
            set
            {
                _dataRow["USRDEF05"] = value;
                ValidateSopUserDefinedText5();
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// The SOP user-defined dates have no validator and accept any DateTime.
        /// </summary>
        public DateTime SopUserDefinedDate1
        {
            get
            {
                return (DateTime)_dataRow["USRDAT01"];
            }
            set 
            {
                _dataRow["USRDAT01"] = value;
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        public DateTime SopUserDefinedDate2
        {
            get
            {
                return (DateTime)_dataRow["USRDAT02"];
            }
            set
            {
                _dataRow["USRDAT02"] = value;
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// A non-blank value must exist in sales user-defined table 1 when the company's first
        /// prompt is configured. See ValidateSopUserDefinedTable1.
        /// </summary>
        public string SopUserDefinedTable1
        {
            get
            {
                return (string)_dataRow["USRTAB01"];
            }
            set
            {
                _dataRow["USRTAB01"] = value;
                this.ValidateSopUserDefinedTable1();
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Stored in column USRTAB09, but validated as the second user-defined table, with index 2
        /// and the second prompt.
        /// </summary>
        public string SopUserDefinedTable2
        {
            get
            {
                return (string)_dataRow["USRTAB09"];
            }
            set
            {
                _dataRow["USRTAB09"] = value;
                this.ValidateSopUserDefinedTable2();
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        public string SopUserDefinedTable3
        {
            get
            {
                return (string)_dataRow["USRTAB03"];
            }
            set
            {
                _dataRow["USRTAB03"] = value;
                this.ValidateSopUserDefinedTable3();
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// New rows start with the empty-date sentinel, and nothing in this class fills in a
        /// creation date.
        /// </summary>
        public DateTime CreatedDate
        {
            get
            {
                return (DateTime)_dataRow["CREATDDT"];
            }
            set
            {
                _dataRow["CREATDDT"] = value;
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Initialised for new rows to the session's current user date. This class does not refresh
        /// it on later edits.
        /// </summary>
        public DateTime ModifiedDate
        {
            get
            {
                return (DateTime)_dataRow["MODIFDT"];
            }
            set
            {
                _dataRow["MODIFDT"] = value;
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Internal setter. The value is checked only for its 15-character limit.
        /// </summary>
        public string ModifiedUserId
        {
            get
            {
                return (string)_dataRow["MDFUSRID"];
            }
            internal set
            {
                _dataRow["MDFUSRID"] = value;
                ValidateModifiedUserId();
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }


        /// <summary>
        /// Setting the index drops the cached RecordNote, so the next read of RecordNote or
        /// NoteExists loads the note for the new index. An index of 0 means no note.
        /// </summary>
        public decimal NoteIndex
        {
            get
            {
                return (decimal)_dataRow["NOTEINDX"];
            }
            set
            {
                _dataRow["NOTEINDX"] = value;
                _recordNote = null;
                ValidateNoteIndex();
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Picking a comment id loads that comment's text into CommentText and splits it across
        /// Comment1 to Comment4, while an empty id blanks all five. Re-entering the same id on a
        /// saved contract first asks CommentEdited. If the text was changed by hand, it is left
        /// alone rather than overwritten from the stored comment.
        /// </summary>
        public string CommentId
        {
            get
            {
                return (string) _dataRow["COMMNTID"];
            }
            set
            {
                bool bNameEdited = false;
                value = RCBUtils.FormatValue(FormatOptions.Alphanumeric, value);
                // A different id is written, while the same id is not written again, which keeps
                // the row's state unchanged for a repeat entry.
                if (!object.Equals(value , _dataRow["COMMNTID"]))
                {
                    _dataRow["COMMNTID"] = value;
                }
                else
                {
                    if (!IsNew)
                    {
                        //Read Values, in case of user types the same value again
                        if (_comment == null || _comment.Id == CommentId)
                        {
                            // Checked only when no comment is cached or the cached one matches
                            // this id, so an edit is judged against the right stored text.
                            bNameEdited = this.CommentEdited;
                        }
                    }
                }

                if (ValidateCommentId())
                {
                    // Everything below runs only if the id passed validation, so an unknown id
                    // leaves the previous text and lines in place.
                    if (!bNameEdited && CommentId == "")
                    {
                        //user inputs empty comment
                        CommentText = "";
                        Comment1 = "";
                        Comment2 = "";
                        Comment3 = "";
                        Comment4 = "";
                    }
                    else if (Comment != null && !bNameEdited)
                    {
                        // Each pass takes a 50-character window from SubStart. It cuts the window
                        // at the first carriage return, otherwise at the last space, otherwise
                        // keeps all 50. The piece is trimmed into the next comment line, and
                        // SubStart then skips one character past the cut. For example, "Pay on
                        // receipt" padded to 200 has its last space at 49 in the first window, so
                        // Comment1 is "Pay on receipt", SubStart becomes 50, and the remaining
                        // windows come out blank.
                        CommentText = Comment.Text;
                        int SubStart = 0;
                        int SubLength;
                        // Padding to 200 gives short texts the four 50-character windows that the
                        // Substring calls read. Only the opening part of a longer text reaches the
                        // four lines, while CommentText keeps the whole text.
                        string paddedText = CommentText.PadRight(200);
                        SubLength = CommentText_Parse(paddedText.Substring(SubStart, 50));
                        Comment1 = paddedText.Substring(SubStart, SubLength).Trim();
                        // The +1 steps over the space or carriage return at the cut. A following
                        // line feed is left at the start of the next window, and Trim removes it.
                        SubStart += SubLength + 1;
                        SubLength = CommentText_Parse(paddedText.Substring(SubStart, 50));
                        Comment2 = paddedText.Substring(SubStart, SubLength).Trim();
                        SubStart += SubLength + 1;
                        SubLength = CommentText_Parse(paddedText.Substring(SubStart, 50));
                        Comment3 = paddedText.Substring(SubStart, SubLength).Trim();
                        SubStart += SubLength + 1;
                        SubLength = CommentText_Parse(paddedText.Substring(SubStart, 50));
                        Comment4 = paddedText.Substring(SubStart, SubLength).Trim();
                    }
                }
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Reloads when the cached comment's id differs from CommentId. A failed lookup is ignored,
        /// and the previous cached object, which may be null, is returned. A blank id clears the
        /// cache and yields null. The setter reads value.Id, so assigning null throws a
        /// NullReferenceException.
        /// </summary>
        public Comment Comment
        {
            get
            {
                if ( this.CommentId.Trim().Length != 0)
                { 
                    if ((_comment == null) || (_comment.Id != CommentId))
                    {
                        try
                        {
                            _comment = _factory.RCBDataSession.GPSession.CurrentCompany.Comments.GetById(CommentId);
                        }
                        catch
                        {}
                    }
                }
                else
                {
                    _comment = null;
                }
                return _comment;
            }
            set
            {
                CommentId = value.Id;
            }
        }

        /// <summary>
        /// Each of the four comment lines is limited to 50 characters. CommentId fills them from
        /// the selected comment, and they can also be set one at a time without touching
        /// CommentText.
        /// </summary>
        public string Comment1
        {
            get
            {
                return (string)_dataRow["COMMENT_1"];
            }
            set
            {
                _dataRow["COMMENT_1"] = value;
                this.ValidateComment1();
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        public string Comment2
        {
            get
            {
                return (string)_dataRow["COMMENT_2"];
            }
            set
            {
                _dataRow["COMMENT_2"] = value;
                ValidateComment2();
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        public string Comment3
        {
            get
            {
                return (string)_dataRow["COMMENT_3"];
            }
            set
            {
                _dataRow["COMMENT_3"] = value;
                ValidateComment3();
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        public string Comment4
        {
            get
            {
                return (string)_dataRow["COMMENT_4"];
            }
            set
            {
                _dataRow["COMMENT_4"] = value;
                ValidateComment4();
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Empty is allowed. A non-empty id must exist among the company's tax schedules.
        /// </summary>
        public string TaxScheduleId
        {
            get
            {
                return (string)_dataRow["TAXSCHID"];
            }
            set
            {
                value = RCBUtils.FormatValue(FormatOptions.Alphanumeric, value);
                _dataRow["TAXSCHID"] = value;
                this.ValidateTaxScheduleId();
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Only length-checked. PaymentTermsId below is the field validated against the company's
        /// payment terms.
        /// </summary>
        public string PaymentTerms
        {
            get
            {
                return (string)_dataRow["PYMNTTRM"];
            }
            set
            {
                _dataRow["PYMNTTRM"] = value;
                this.ValidatePaymentTerms();
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Copied from the customer whenever the customer changes. An empty id is allowed.
        /// </summary>
        public string PaymentTermsId
        {
            get
            {
                return (string)_dataRow["PYMTRMID"];
            }
            set
            {
                _dataRow["PYMTRMID"] = value;
                this.ValidatePaymentTermsId();
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Cached on the first read while PaymentTermsId is non-empty, and lookup errors reach the
        /// caller. The setter reads value.Id, so it needs a non-null term.
        /// </summary>
        public PaymentTerm PaymentTerm
        {
            get
            {
                if ((_paymentTerm == null) && (this.PaymentTermsId != ""))
                {
                    _paymentTerm = _factory.RCBDataSession.GPSession.CurrentCompany.PaymentTerms.GetById(this.PaymentTermsId);
                }
                return _paymentTerm;
            }
            set
            {
                this.PaymentTermsId = value.Id;
            }
        }

        /// <summary>
        /// When the id validates and the contract has no sales territory yet, the salesperson's
        /// territory is filled in. An existing territory is never replaced here.
        /// </summary>
        public string SalespersonId
        {
            get
            {
                return (string)_dataRow["SLPRSNID"];
            }
            set
            {
                value = RCBUtils.FormatValue(FormatOptions.Alphanumeric, value);
                _dataRow["SLPRSNID"] = value;
                if (this.ValidateSalespersonId())
                {
                    if (this.SalesTerritoryId.Length == 0)
                    {
                        if (this.Salesperson != null)
                        {
                            this.SalesTerritoryId = this.Salesperson.SalesTerritoryId;
                        }
                    }
                }

                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Loaded on the first read. A lookup failure gives null, which is retried on the next
        /// read. The cached object is not reloaded when SalespersonId changes, which is why
        /// SynchronizeSalesPersonId compares its Id with the column before copying anything.
        /// </summary>
        public Salesperson Salesperson
        {
            get
            {
                if ((_salesperson == null) && (this.SalespersonId != ""))
                {
                   try
                    {
                        _salesperson = _factory.RCBDataSession.GPSession.CurrentCompany.Salespersons.GetById(this.SalespersonId);
                    }
                    catch
                    {
                        _salesperson = null;
                    }
                }
                return _salesperson;
            }
            set
            {
                this.SalespersonId = value.Id;
            }
        }

        /// <summary>
        /// Length and existence are checked the same way as for SalespersonId. An empty id is
        /// allowed.
        /// </summary>
        public string SalesTerritoryId
        {
            get
            {
                return (string)_dataRow["SALSTERR"];
            }
            set
            {
                value = RCBUtils.FormatValue(FormatOptions.Alphanumeric, value);
                _dataRow["SALSTERR"] = value;
                this.ValidateSalesTerritoryId();
               OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Same caching and null-on-failure behaviour as Salesperson. SynchronizeSalesTerritoryId
        /// guards against a stale object by comparing ids.
        /// </summary>
        public SalesTerritory SalesTerritory
        {
            get
            {
                if ((_salesTerritory == null) && (this.SalesTerritoryId != ""))
                {
                    try
                    {
                        _salesTerritory = _factory.RCBDataSession.GPSession.CurrentCompany.SalesTerritories.GetById(this.SalesTerritoryId);
                    }
                    catch
                    {
                        _salesTerritory = null;
                    }
                }
                return _salesTerritory;
            }
            set
            {
                this.SalesTerritoryId = value.Id;
            }
        }

        /// <summary>
        /// The four header amounts are stored as given and run through their validators. They are
        /// not recomputed from the lines anywhere in this class.
        /// </summary>
        public decimal TradeDiscountAmount
        {
            get
            {
                return (decimal)_dataRow["TRDISAMT"];
            }
            set
            {
                _dataRow["TRDISAMT"] = value;
                this.ValidateTradeDiscountAmount();
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        public decimal FreightAmount
        {
            get
            {
                return (decimal)_dataRow["FRTAMNT"];
            }
            set
            {
                _dataRow["FRTAMNT"] = value;
                this.ValidateFreightAmount();
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        public decimal MiscellaneousAmount
        {
            get
            {
                return (decimal)_dataRow["MISCAMNT"];
            }
            set
            {
                _dataRow["MISCAMNT"] = value;
                this.ValidateMiscellaneousAmount();
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        public decimal SalesTaxAmount
        {
            get
            {
                return (decimal)_dataRow["STAXAMNT"];
            }
            set
            {
                _dataRow["STAXAMNT"] = value;
                this.ValidateSalesTaxAmount();
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// When Globals.IsMCRegister is false, the column is forced to empty and the lines are left
        /// alone. When it is true, the formatted id is stored, validated, announced and then copied
        /// to every line. The property change fires before the lines are updated, and reading Lines
        /// may load them from the factory just to push the currency.
        /// </summary>
        public string CurrencyId
        {
            get
            {
                return (string)_dataRow["CURNCYID"];
            }
            set
            {
                value = RCBUtils.FormatValue(FormatOptions.Alphanumeric, value);
                if (Globals.IsMCRegister)
                    _dataRow["CURNCYID"] = value;
                else
                    _dataRow["CURNCYID"] = string.Empty;

                ValidateCurrencyId();
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
                foreach (RCBContractLine line in Lines)
                {
                    if (Globals.IsMCRegister)
                        line.CurrencyId = this.CurrencyId;
                }
            }
        }

        /// <summary>
        /// Loads when nothing is cached, or when a non-empty CurrencyId no longer matches the
        /// cached currency. An empty id resolves to the company's functional currency, but only
        /// when nothing is cached yet; otherwise the cached currency is kept. Lookup errors leave
        /// null. Assigning null is ignored.
        /// </summary>
        public Currency Currency
        {
            get
            {
                if ((_currency == null) || ((_currency != null) && (_currency.Id != this.CurrencyId) && (this.CurrencyId != "")))
                {
                    try
                    {
                        if (this.CurrencyId != "")
                        {
                            _currency = _factory.RCBDataSession.GPSession.Currencies[this.CurrencyId];
                        }
                        else
                        {
                            _currency = _factory.RCBDataSession.GPSession.CurrentCompany.FunctionalCurrency;
                        }
                    }
                    catch
                    {
                        _currency = null;
                    }
                }
                return _currency;
            }
            set
            {
                if (value != null)
                {
                    _currency = value;
                    if (value == null)
                    {
                        this.CurrencyId = "";
                    }
                    else
                    {
                        this.CurrencyId = _currency.Id;
                    }
                }
                
            }
        }

        /// <summary>
        /// The bill-to code is checked against the customer's addresses only when a customer
        /// resolves and the code is non-blank. It is copied from the customer's primary bill-to
        /// code whenever the customer changes.
        /// </summary>
        public string BilltoAddressCode
        {
            get
            {
                return (string)_dataRow["PRBTADCD"];
            }
            set
            {
                value = RCBUtils.FormatValue(FormatOptions.Alphanumeric, value);
                _dataRow["PRBTADCD"] = value;
                this.ValidateBilltoAddressCode();
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Same rules as the bill-to code, checked through the cached Customer's addresses.
        /// SynchronizeShipToAddressCode pushes this value to the lines.
        /// </summary>
        public string ShiptoAddressCode
        {
            get
            {
                return (string)_dataRow["PRSTADCD"];
            }
            set
            {
                value = RCBUtils.FormatValue(FormatOptions.Alphanumeric, value);
                _dataRow["PRSTADCD"] = value;
                ValidateShiptoAddressCode();
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Private setter. Synchronize sets it true when at least one line bills continuously.
        /// </summary>
        public bool ContinuousBilling
        {
            get
            {
                return (bool)_dataRow["ME_Continuous_Billing"];
            }
            private set
            {
                _dataRow["ME_Continuous_Billing"] = value;
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// A negative stored code reads as None. The setter acts only on a real change. After a
        /// passing EFT check, Active, BillWithoutEft and HoldBilling switch the payment method to
        /// Eft with an auto-pay amount of 1, and any other instruction resets them to None and 0.
        /// If the check fails, the new instruction stays in the row and the payment fields are left
        /// untouched.
        /// </summary>
        public EftInstruction EftInstructions
        {
            get
            {
                short value = (short)_dataRow["ME_EFT_Instructions"];
                return (value >= 0)?(EftInstruction)value:EftInstruction.None;
            }
            set
            {
                if ((short)_dataRow["ME_EFT_Instructions"] != value.Value)
                {
                    _dataRow["ME_EFT_Instructions"] = value.Value;
                    if (this.ValidateEftInstructions())
                    {
                        if (this.EftInstructions == EftInstruction.Active || this.EftInstructions == EftInstruction.BillWithoutEft ||
                            this.EftInstructions == EftInstruction.HoldBilling)
                        {
                            this.AutoPayAmount = 1;
                            this.PaymentMethod = PaymentMethod.Eft;
                        }
                        else
                        {
                            this.AutoPayAmount = 0;
                            this.PaymentMethod = PaymentMethod.None;
                        }
                    }
                    OnPropertyChange(MethodBase.GetCurrentMethod().Name);
                }
            }
        }

        /// <summary>
        /// Changing the index drops a cached account that no longer matches, so the receivables
        /// getters reload. Validation then loads and type-checks the account for the new index.
        /// </summary>
        public int AccountReceivableAccountIndex
        {
            get
            {
                return (int)_dataRow["REC_ACCT_IDX"];
            }
            set
            {
                _dataRow["REC_ACCT_IDX"] = value;
                if ((_ARAccount != null) && (_ARAccount.Index != AccountReceivableAccountIndex))
                {
                    _ARAccount = null;
                }
                this.ValidateAccountReceivableAccountIndex();
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Resolves the account from the index if needed, shows any lookup error in a dialog and
        /// carries on. When an account is available, the displayed number is read from GL00105 by
        /// account index on a new connection each time, then trimmed. Otherwise the getter returns
        /// the last text given to the setter, such as a partial entry.
        /// </summary>
        public string AccountReceivableAccountNumber
        {
            get
            {
                if (_ARAccount == null && AccountReceivableAccountIndex != 0)
                {
                    try
                    {
                        _ARAccount = _factory.RCBDataSession.GPSession.CurrentCompany.Accounts.GetByIndex(AccountReceivableAccountIndex);
                    }
                    catch (Exception ex)
                    {
                        using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(ex))
                        {
                            dialog.ShowDialog();
                        }
                    }
                }
                
                if (_ARAccount != null)
                {
                    string accountString = string.Empty;
                    using (IDbConnection con = _factory.RCBDataSession.GPSession.CurrentCompany.CreateConnection())
                    {
                        using (IDbCommand cmd = con.CreateCommand())
                        {
                            // The index is passed as a typed Int32 parameter instead of being
                            // placed into the SQL text.
                            cmd.CommandText = "SELECT ACTNUMST FROM [dbo].[GL00105] WHERE [ACTINDX] = @AccountIndexParam";
                            IDbDataParameter param = cmd.CreateParameter();
                            param.ParameterName = "@AccountIndexParam";
                            param.DbType = DbType.Int32;
                            param.Value = _ARAccount.Index;
                            cmd.Parameters.Add(param);
                            accountString = (cmd.ExecuteScalar()).ToString().Trim();                            
                        }
                    }
                    return accountString;
                }
                else
                {
                    return _ARAccountNumber;
                }
            }
            // A value matching the cached account's number does nothing. Otherwise the text is
            // remembered and validated. Validation itself looks the account up and assigns
            // AccountReceivableAccount. The text is then mapped to an index. Input shorter than
            // the company's segment count, for example 2 characters with 3 segments, is treated as
            // no account and sets the index to 0.
            set
            {
                if ((_ARAccount != null) && (_ARAccount.Number == value))
                {
                    return;
                }

                _ARAccountNumber = value;
                if (this.ValidateAccountReceivableAccountNumber(value))
                {
                    if (value.Length < _factory.RCBDataSession.GPSession.CurrentCompany.AccountInfo.SegmentCount)
                    {
                        _ARAccount = null;
                        this.AccountReceivableAccountIndex = 0;
                    }
                    else
                    {
                        // Looks the number up again after validation has assigned the account. A
                        // null result leaves the index as validation set it.
                        _ARAccount = _factory.RCBDataSession.GPSession.CurrentCompany.Accounts.GetByNumber(value);
                        if (_ARAccount != null)
                            this.AccountReceivableAccountIndex = _ARAccount.Index;
                    }
                }
            }
        }

        /// <summary>
        /// Loads the account from the index if needed, without catching lookup errors. Returns an
        /// empty string when there is no account.
        /// </summary>
        public string AccountReceivableAccountDescription
        {
            get
            {
                if (_ARAccount == null && AccountReceivableAccountIndex != 0)
                {
                    _ARAccount = _factory.RCBDataSession.GPSession.CurrentCompany.Accounts.GetByIndex(AccountReceivableAccountIndex);
                }
                if (_ARAccount != null)
                {
                    return _ARAccount.Description;
                }
                else
                    return "";

            }
        }

        /// <summary>
        /// The setter skips an account with the same index as the cached one, and null sets the
        /// index to 0. Either way the index setter revalidates and raises a property change.
        /// </summary>
        public Account AccountReceivableAccount
        {
            get
            {
                if (_ARAccount == null && AccountReceivableAccountIndex != 0)
                {
                    _ARAccount = _factory.RCBDataSession.GPSession.CurrentCompany.Accounts.GetByIndex(AccountReceivableAccountIndex);
                }
                return _ARAccount;
            }
            set
            {
                if ((_ARAccount != null) && (value != null) && (_ARAccount.Index == value.Index))
                {
                    return;
                }
                _ARAccount = value;
                if (_ARAccount != null)
                {
                    AccountReceivableAccountIndex = _ARAccount.Index;
                }
                else
                {
                    AccountReceivableAccountIndex = 0;
                }
            }
        }

        /// <summary>
        /// Must name an existing deferral profile group when set. It must also be set whenever any
        /// line defers revenue.
        /// </summary>
        public string DeferralProfileGroupId
        {
            get
            {
                return (string)_dataRow["DeferralProfileGroupID"];
            }
            set
            {
                value = RCBUtils.FormatValue(FormatOptions.Alphanumeric, value);
                _dataRow["DeferralProfileGroupID"] = value;
                this.ValidateDeferralProfileGroupId();
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Validated against the document type current at the time of the check. When setting both,
        /// set DocumentType first, because changing DocumentType afterwards does not revalidate
        /// this id.
        /// </summary>
        public string DocumentTypeId
        {
            get
            {
                return (string)_dataRow["DOCID"];
            }
            set
            {
                value = RCBUtils.FormatValue(FormatOptions.Alphanumeric, value);
                _dataRow["DOCID"] = value;
                this.ValidateDocumentTypeId();
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// A negative stored code reads as Empty. The setter writes and notifies only on a real
        /// change.
        /// </summary>
        public DocumentType DocumentType
        {
            get
            {
                short value = (short)_dataRow["DOCTYPE"];
                return (value >= 0)?(DocumentType)value:DocumentType.Empty;
            }
            set
            {
                if ((short)_dataRow["DOCTYPE"] != value.Value)
                {
                    _dataRow["DOCTYPE"] = value.Value;
                    OnPropertyChange(MethodBase.GetCurrentMethod().Name);
                }
            }
        }

        /// <summary>
        /// Holds up to 500 characters. If the text validates while CommentId names a comment that
        /// cannot be loaded, the id is cleared. Clearing it runs the CommentId setter with an empty
        /// id, and that setter also blanks CommentText and the four comment lines.
        /// </summary>
        public string CommentText
        {
            get
            {
                return (string)_dataRow["CMMTTEXT"];
            }
            set
            {
                _dataRow["CMMTTEXT"] = value;
                if (ValidateCommentText())
                {
                    if ((this.Comment == null) && (this.CommentId != ""))
                    {
                        this.CommentId = "";
                    }
                }
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// The user-defined text, date, number and checkbox columns below accept any value. None of
        /// them has a validator.
        /// </summary>
        public string UserDefinedText1
        {
            get
            {
                return (string)_dataRow["UDTEXT1"];
            }
            set 
            {
                _dataRow["UDTEXT1"] = value; 
                OnPropertyChange(MethodBase.GetCurrentMethod().Name); 
            }
        }

        public string UserDefinedText2
        {
            get
            {
                return (string)_dataRow["UDTEXT2"];
            }
            set 
            {
                _dataRow["UDTEXT2"] = value;
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        public string UserDefinedText3
        {
            get
            {
                return (string)_dataRow["UDTEXT3"];
            }
            set 
            {
                _dataRow["UDTEXT3"] = value;
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        public string UserDefinedText4
        {
            get
            {
                return (string)_dataRow["UDTEXT4"];
            }
            set 
            {
                _dataRow["UDTEXT4"] = value;
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        public DateTime UserDefinedDate1
        {
            get
            {
                return (DateTime)_dataRow["UDDATE1"];
            }
            set 
            {
                _dataRow["UDDATE1"] = value;
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        public DateTime UserDefinedDate2
        {
            get
            {
                return (DateTime)_dataRow["UDDATE2"];
            }
            set 
            {
                _dataRow["UDDATE2"] = value;
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        public DateTime UserDefinedDate3
        {
            get
            {
                return (DateTime)_dataRow["UDDATE3"];
            }
            set 
            {
                _dataRow["UDDATE3"] = value;
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        public DateTime UserDefinedDate4
        {
            get
            {
                return (DateTime)_dataRow["UDDATE4"];
            }
            set 
            { 
                _dataRow["UDDATE4"] = value;
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        public decimal UserDefinedNumeric1
        {
            get
            {
                return (decimal)_dataRow["UDNUM1"];
            }
            set 
            { 
                _dataRow["UDNUM1"] = value;
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        public decimal UserDefinedNumeric2
        {
            get
            {
                return (decimal)_dataRow["UDNUM2"];
            }
            set 
            {
                _dataRow["UDNUM2"] = value;
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        public decimal UserDefinedNumeric3
        {
            get
            {
                return (decimal)_dataRow["UDNUM3"];
            }
            set 
            {
                _dataRow["UDNUM3"] = value;
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        public decimal UserDefinedNumeric4
        {
            get
            {
                return (decimal)_dataRow["UDNUM4"];
            }
            set 
            {
                _dataRow["UDNUM4"] = value;
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        public bool UserDefinedCheckBox1
        {
            get
            {
                return (bool)_dataRow["UDCB1"];
            }
            set 
            { 
                _dataRow["UDCB1"] = value;
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        public bool UserDefinedCheckBox2
        {
            get
            {
                return (bool)_dataRow["UDCB2"];
            }
            set 
            {
                _dataRow["UDCB2"] = value;
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        public bool UserDefinedCheckBox3
        {
            get
            {
                return (bool)_dataRow["UDCB3"];
            }
            set 
            {
                _dataRow["UDCB3"] = value;
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }

        public bool UserDefinedCheckBox4
        {
            get
            {
                return (bool)_dataRow["UDCB4"];
            }
            set 
            {
                _dataRow["UDCB4"] = value;
                OnPropertyChange(MethodBase.GetCurrentMethod().Name);
            }
        }


        /// <summary>
        /// Writes Expired straight to the row, bypassing the public setter's rule that blocks a
        /// move to Expired. It notifies under the public property's name. Only Synchronize calls
        /// it.
        /// </summary>
        private void ExpireContract()
        {
            _dataRow["MEBillingStatus"] = BillingStatus.Expired.Value;
            OnPropertyChange("ContractBillingStatus");
        }

        /// <summary>
        /// Clears the recorded errors, then runs each header check. Using &amp;= rather than
        /// &amp;&amp; means every check runs even after one fails, so the error list describes
        /// every bad field at once. The lines are checked only when the header passes, and that
        /// loop stops at the first failing line.
        /// </summary>
        public bool Validate()
        {
            bool result = true;

            ClearDataErrors();

            result &= ValidateContractNumber();
            result &= ValidateCustomerNumber();
            result &= ValidateCustomerName();
            result &= ValidateCurrencyId();
            result &= ValidateTaxScheduleId();
            result &= ValidateBillingStatus();
            result &= ValidateContractClassId();
            result &= ValidateSiteId();
            result &= ValidateCustomerPoNumber();
            result &= ValidatePaymentTerms();
            result &= ValidatePaymentTermsId();
            result &= ValidateComment1();
            result &= ValidateComment2();
            result &= ValidateComment3();
            result &= ValidateComment4();
            result &= ValidateCommentId();
            result &= ValidateCommentText();
            result &= ValidateDeferralProfileGroupId();
            result &= ValidateDocumentTypeId();
            result &= ValidateBilltoAddressCode();
            result &= ValidateShiptoAddressCode();
            result &= ValidateSalespersonId();
            result &= ValidateSalesTerritoryId();
            // For an Active instruction this reruns ValidateCustomerNumber. That method clears and
            // re-records its own entries, so the customer error is not listed twice.
            result &= ValidateEftInstructions();
            result &= ValidateAccountReceivableAccountIndex();
            // Passes the getter's value, which may look up the account and query its formatted
            // number from the database.
            result &= ValidateAccountReceivableAccountNumber(AccountReceivableAccountNumber);
            result &= ValidateTradeDiscountAmount();
            result &= ValidateFreightAmount();
            result &= ValidateMiscellaneousAmount();
            result &= ValidateSopUserDefinedText1();
            result &= ValidateSopUserDefinedText2();
            result &= ValidateSopUserDefinedText3();
            result &= ValidateSopUserDefinedText4();
            result &= ValidateSopUserDefinedText5();
            result &= ValidateSopUserDefinedTable1();
            result &= ValidateSopUserDefinedTable2();
            result &= ValidateSopUserDefinedTable3();
            result &= ValidateSalesTaxAmount();
            result &= ValidateNoteIndex();
            result &= ValidateModifiedUserId();

            if (result)
            {
                foreach (RCBContractLine l in Lines)
                {
                    if (!l.Validate())
                    {
                        result = false;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Rechecks every field whose error says an id does not exist, by assigning the property
        /// its current value. That reruns the setter's validation, which clears the error if the
        /// record now exists. The list is copied first because those setters change DataExceptions
        /// while it is being walked. The lines are rechecked afterwards.
        /// </summary>
        public void RefreshCurrentIdExceptions()
        {
            List<RCBDataException> exceptionList = new List<RCBDataException>(this.DataExceptions);
            foreach (RCBDataException ex in exceptionList)
            {
                if ((ex is RCBIdDoesNotExistException) && (ex.FieldName != null) && (ex.FieldName != ""))
                {
                    PropertyInfo pi = this.GetType().GetProperty(ex.FieldName);
                    try
                    {
                        // Reassigning raises a property change and so locks the contract. Setter
                        // failures are swallowed, including the case where FieldName matches no
                        // public property and GetProperty returns null.
                        pi.SetValue(this, pi.GetValue(this, null), null);
                    }
                    catch { ;}
                }
            }

            foreach (RCBContractLine line in this.Lines)
            {
                line.RefreshCurrentIdExceptions();
            }
        }

        /// <summary>
        /// Counts lines whose salesperson differs from the header, and copies the header id into
        /// them unless countCurrentlyNotInSyncOnly is set. It returns 0 without touching any line
        /// unless the header salesperson resolves and the cached object still matches
        /// SalespersonId. For example, with three lines of which one differs, it returns 1 in
        /// either mode.
        /// </summary>
        public int SynchronizeSalesPersonId(bool countCurrentlyNotInSyncOnly)
        {
            int result = 0;
            if ((this.Salesperson != null) && (this.SalespersonId == this.Salesperson.Id))
            {
                foreach (RCBContractLine line in this.Lines)
                {
                    if (line.SalespersonId != this.SalespersonId)
                    {
                        if (!countCurrentlyNotInSyncOnly)
                        {
                            line.SalespersonId = this.SalespersonId;
                        }
                        result += 1;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Copies and counts in one call.
        /// </summary>
        public int SynchronizeSalesPersonId()
        {
            return this.SynchronizeSalesPersonId(false);
        }

        /// <summary>
        /// Same pattern as SynchronizeSalesPersonId, applied to the sales territory. It is guarded
        /// by the same stale-cache id comparison.
        /// </summary>
        public int SynchronizeSalesTerritoryId(bool countCurrentlyNotInSyncOnly)
        {
            int result = 0;
            if ((this.SalesTerritory != null) && (this.SalesTerritoryId == this.SalesTerritory.Id))
            {
                foreach (RCBContractLine line in this.Lines)
                {
                    if (line.SalesTerritoryId != this.SalesTerritoryId)
                    {
                        if (!countCurrentlyNotInSyncOnly)
                        {
                            line.SalesTerritoryId = this.SalesTerritoryId;
                        }
                        result += 1;
                    }
                }
            }
            return result;
        }

        public int SynchronizeSalesTerritoryId()
        {
            return this.SynchronizeSalesTerritoryId(false);
        }

        /// <summary>
        /// Same pattern again for the ship-to code. No lookup guards this one, so any header code,
        /// including an empty one, is copied.
        /// </summary>
        public int SynchronizeShipToAddressCode(bool countCurrentlyNotInSyncOnly)
        {
            int result = 0;
            if (this.ShiptoAddressCode != null)
            {
                foreach (RCBContractLine line in this.Lines)
                {
                    if (line.ShipAddressCode != this.ShiptoAddressCode)
                    {
                        if (!countCurrentlyNotInSyncOnly)
                        {
                            line.ShipAddressCode = this.ShiptoAddressCode;
                        }
                        result += 1;
                    }
                }
            }
            return result;
        }

        public int SynchronizeShipToAddressCode()
        {
            return this.SynchronizeShipToAddressCode(false);
        }

        /// <summary>
        /// Rolls the lines up into the header: earliest start date, latest end date (open-ended if
        /// any line has no end), latest last-billed date, earliest next billed date preferring
        /// active lines, continuous billing if any line has it, and the lowest-ranked frequency. If
        /// no active line has a next billed date, the contract is expired; an expired contract that
        /// has such a line goes back to Active. A contract with no lines ends with empty dates and
        /// Expired status.
        /// </summary>
        public void Synchronize()
        {
            // MaxValue and MinValue mean "nothing seen yet" for the min and max scans. They are
            // turned back into RCBConstants.EmptyDate at the end.
            DateTime minBillingStartDate = DateTime.MaxValue;
            DateTime maxBillingEndDate = DateTime.MinValue;

            DateTime minNextBilledDateActive = DateTime.MaxValue;
            // Stays true until an active line with a next billed date is seen, and drives expiry
            // at the end.
            bool inActive = true;
            DateTime minNextBillDateInActive = DateTime.MaxValue;
            DateTime maxLastBilledDate = DateTime.MinValue;
            bool bContinuousBilling = false;

            //LineBillingFrequency Min value or Empty
            object minContractFrequency = int.MaxValue;
            // Holds either a BillingFrequency or, for user-defined lines, a boxed int count.
            // BillingFrequency.Compare decides between the two.
            object tmpContractFrequency;
            // Starts at UDMonths and drops to the lowest user-defined frequency code seen. It is
            // used when the winning minimum is a count rather than a frequency.
            int minContractFrequencyDays = BillingFrequency.UDMonths.Value;

            //User Defined Days Frequency
            short minFreqDays = Int16.MaxValue;
            // minFreqDays and minFreqMonths separately track the smallest count among UDDays and
            // UDMonths lines. Each stays at Int16.MaxValue when no line of its kind exists.
            short minFreqMonths = Int16.MaxValue;

            // Remembered so that a one-time line can set the frequency when nothing else did.
            bool bOneTimeLineFound = false;

            foreach (RCBContractLine l in Lines)
            {
                if (l.BillingStartDate != RCBConstants.EmptyDate)
                {
                    minBillingStartDate = (l.BillingStartDate < minBillingStartDate) ? l.BillingStartDate : minBillingStartDate;
                }
                // An empty end date means open-ended. The maximum jumps to DateTime.MaxValue, and
                // no later real date can exceed it. For example, one line with a real end date and
                // another with none leave MaxValue, which is written back as the empty date.
                if (l.BillingEndDate == RCBConstants.EmptyDate)
                {
                    maxBillingEndDate = DateTime.MaxValue;
                }
                else
                {
                    maxBillingEndDate = (l.BillingEndDate > maxBillingEndDate) ? l.BillingEndDate : maxBillingEndDate;
                }

                if (l.LastBilledDate != RCBConstants.EmptyDate)
                {
                    maxLastBilledDate = (l.LastBilledDate > maxLastBilledDate) ? l.LastBilledDate : maxLastBilledDate;
                }

                // Active and inactive lines keep separate minimums, so an inactive line's earlier
                // date counts only when no active line has one.
                if (l.NextBilledDate != RCBConstants.EmptyDate)
                {
                    if (l.IsActive)
                    {
                        inActive = false;
                        minNextBilledDateActive = (l.NextBilledDate < minNextBilledDateActive) ? l.NextBilledDate : minNextBilledDateActive;
                    }
                    else
                    {
                        minNextBillDateInActive = (l.NextBilledDate < minNextBillDateInActive) ? l.NextBilledDate : minNextBillDateInActive;
                    }
                }

                //set it true, if one of the lines is true
                if (bContinuousBilling == false)
                {
                    // Once true it stays true, and later lines set to false do not reset it.
                    bContinuousBilling = l.ContinuousBilling;
                }

                // For user-defined lines the count, not the frequency code, becomes the candidate.
                // For example, a UDDays line billing every 14 days offers 14.
                if ((l.LineBillingFrequency == BillingFrequency.UDDays) ||
                    (l.LineBillingFrequency == BillingFrequency.UDMonths))
                {
                    tmpContractFrequency = (int)l.UserDefinedFrequencyDays;

                    if (l.LineBillingFrequency.Value < minContractFrequencyDays)
                        minContractFrequencyDays = l.LineBillingFrequency.Value;

                    if (l.LineBillingFrequency == BillingFrequency.UDDays)
                    {
                        if (minFreqDays > l.UserDefinedFrequencyDays)
                            minFreqDays = l.UserDefinedFrequencyDays;
                    }
                    else if (l.LineBillingFrequency == BillingFrequency.UDMonths)
                    {
                        if (minFreqMonths > l.UserDefinedFrequencyDays)
                            minFreqMonths = l.UserDefinedFrequencyDays;
                    }
                }
                else
                {
                    tmpContractFrequency = l.LineBillingFrequency;
                }
                // Keeps whichever candidate BillingFrequency.Compare ranks lower than the minimum
                // so far.
                if (BillingFrequency.Compare(minContractFrequency, tmpContractFrequency) > 0)
                    minContractFrequency = tmpContractFrequency;

                if (l.LineBillingFrequency == BillingFrequency.OneTime)
                {
                    bOneTimeLineFound = true;
                }
            }

            if (minContractFrequency.Equals(Int16.MaxValue)) //set to empty
                minContractFrequency = BillingFrequency.Empty;
            else if (minContractFrequency is Int16)
                minContractFrequency = BillingFrequency.UDMonths;

            // The start date is the earliest real line start, or empty if no line has one.
            if (minBillingStartDate != DateTime.MaxValue)
            {
                BillingStartDate = minBillingStartDate;
            }
            else
            {
                BillingStartDate = RCBConstants.EmptyDate;
            }

            if (maxBillingEndDate != DateTime.MinValue)
            {
                if (maxBillingEndDate == DateTime.MaxValue)
                {
                    BillingEndDate = RCBConstants.EmptyDate;
                }
                else
                {
                    BillingEndDate = maxBillingEndDate;
                }
            }
            else
            {
                BillingEndDate = RCBConstants.EmptyDate;
            }

            // For example, an active line due later wins over an inactive line due sooner.
            if (minNextBilledDateActive != DateTime.MaxValue)
            {
                NextBilledDate = minNextBilledDateActive;
            }
            else if (minNextBillDateInActive != DateTime.MaxValue)
            {
                NextBilledDate = minNextBillDateInActive;
            }
            else
            {
                NextBilledDate = RCBConstants.EmptyDate;
            }

            if (maxLastBilledDate != DateTime.MinValue)
            {
                LastBilledDate = maxLastBilledDate;
            }
            else
            {
                LastBilledDate = RCBConstants.EmptyDate;
            }

            // A one-time line decides the frequency only when the minimum is still the untouched
            // starting value.
            if (object.Equals(minContractFrequency, int.MaxValue)) //not defined yet -- Assign One-Time if found
            {
                if (bOneTimeLineFound)
                    minContractFrequency = BillingFrequency.OneTime;
            }

            // A BillingFrequency minimum is stored as it is. A leftover int is either the
            // untouched starting value, which gives Empty, or a user-defined count. In the count
            // case the lowest user-defined frequency code seen is stored instead of the count.
            if (ExtEnum.IsDefined<BillingFrequency>(minContractFrequency))
            {
                ContractBillingFrequency = minContractFrequency as BillingFrequency;
            }
            else if (minContractFrequency is int)
            {
                if ((int)minContractFrequency == int.MaxValue)
                {
                    ContractBillingFrequency = BillingFrequency.Empty;
                }
                else
                {
                    ContractBillingFrequency = (BillingFrequency)minContractFrequencyDays;
                }
            }
            else
            {
                ContractBillingFrequency = BillingFrequency.Empty;
            }

            //ME_User_Defined_Days field
            if ((this.ContractBillingFrequency == BillingFrequency.UDDays) ||
                (this.ContractBillingFrequency == BillingFrequency.UDMonths))
            {
                // The count comes from the matching minimum. For example, UDDays lines every 14
                // and 7 days give 7.
                if (this.ContractBillingFrequency == BillingFrequency.UDDays)
                    this.ContractUserDefinedFrequencyDays = minFreqDays;
                else if (this.ContractBillingFrequency == BillingFrequency.UDMonths)
                    this.ContractUserDefinedFrequencyDays = minFreqMonths;
            }
            else
                this.ContractUserDefinedFrequencyDays = 0;

            // The status step runs last, after the dates and the frequency have been stored.
            ContinuousBilling = bContinuousBilling;
            if (inActive)
            {
                if (ContractBillingStatus != BillingStatus.Expired)
                {
                    ExpireContract();
                }
            }
            //if a line became active again while the contract is expired
            else if (this.ContractBillingStatus == BillingStatus.Expired)
            {
                // Goes through the public setter. PreValidateContractBillingStatus allows this
                // because the target status is not Expired.
                this.ContractBillingStatus = BillingStatus.Active;
            }            
        }

        /// <summary>
        /// Each validator first clears its own field's errors, so a later pass replaces earlier
        /// results instead of adding to them, and it records at most one error before returning
        /// false. Here the number must be non-blank and at most 20 characters. The blank check
        /// ignores spaces, while the length check counts them.
        /// </summary>
        private bool ValidateContractNumber()
        {
            this.ClearDataErrors("ContractNumber");
            string contractNumber = (string)_dataRow["ME_Contract_Number"];
            if (contractNumber.Trim().Length == 0)
            {
                this.AddDataError(new RCBDataException("ContractNumber", Warnings.IsRequired));
                return false;
            }
            if (contractNumber.Length > 20)
            {
                this.AddDataError(new RCBDataException("ContractNumber", Warnings.LengthCannotBeGreaterThan20Chars));
                return false;
            }
            return true;
        }

        /// <summary>
        /// An empty class is allowed. A non-empty one must load through the session's contract
        /// class list, and the loaded object is discarded. A not-found result is recorded as
        /// RCBIdDoesNotExistException so that RefreshCurrentIdExceptions can recheck it later.
        /// </summary>
        private bool ValidateContractClassId()
        {
            this.ClearDataErrors("ContractClassId");
            string contractClassId = (string)_dataRow["ME_Contract_Class"];
            if (contractClassId.Length > 15)
            {
                this.AddDataError(new RCBDataException("ContractClassId", Warnings.LengthCannotBeGreaterThan15Chars));
                return false;
            }

            if (contractClassId.Length > 0)
            {
                try
                {
                    Factory.RCBDataSession.ContractClasses.Load(contractClassId);
                }
                catch (RCBIdDoesNotExistException ex)
                {
                    this.AddDataError(new RCBIdDoesNotExistException("ContractClassId", Messages.ContractClassDoesNotExist, ex));
                    return false;
                }
                catch (Exception ex)
                {
                    this.AddDataError(new RCBDataException("ContractClassId", ex.Message, ex));
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Required, at most 15 characters, and must be found among the company's customers. The
        /// lookup signals an unknown number with ArgumentOutOfRangeException, and any other
        /// exception is recorded with its own message.
        /// </summary>
        private bool ValidateCustomerNumber()
        {
            this.ClearDataErrors("CustomerNumber");
            string customerNumber = (string)_dataRow["CUSTNMBR"];
            if (customerNumber.Trim().Length == 0)
            {
                this.AddDataError(new RCBDataException("CustomerNumber", Warnings.IsRequired));
                return false;
            }

            if (customerNumber.Length > 15)
            {
                this.AddDataError(new RCBDataException("CustomerNumber", Warnings.LengthCannotBeGreaterThan15Chars));
                return false;
            }

            try
            {
                _factory.RCBDataSession.GPSession.CurrentCompany.Customers.GetByNumber(customerNumber);
            }
            catch (ArgumentOutOfRangeException ex)
            {
                //Customer does not exist in Great Plains database.
                this.AddDataError(new RCBIdDoesNotExistException("CustomerNumber", Warnings.CustomerIdDoesNotExist, ex));
                return false;
            }
            catch (Exception ex)
            {
                this.AddDataError(new RCBDataException("CustomerNumber", ex.Message, ex));
                return false;
            }
            return true;
        }

        private bool ValidateCustomerName()
        {
            this.ClearDataErrors("CustomerName");
            string customerName = (string)_dataRow["CUSTNAME"];
            if (customerName.Length > 64)
            {
                this.AddDataError(new RCBDataException("CustomerName", Warnings.LengthCannotBeGreaterThan64Chars));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Required, at most 10 characters, and must exist among the company's sites.
        /// </summary>
        private bool ValidateSiteId()
        {
            this.ClearDataErrors("SiteId");
            string siteId = (string)_dataRow["LOCNCODE"];
            if (siteId.Trim().Length == 0)
            {
                this.AddDataError(new RCBDataException("SiteId", Warnings.IsRequired));
                return false;
            }

            if (siteId.Length > 10)
            {
                this.AddDataError(new RCBDataException("SiteId", Warnings.LengthCannotBeGreaterThan10Chars));
                return false;
            }

            if (siteId.Length > 0)
            {
                try
                {
                    _factory.RCBDataSession.GPSession.CurrentCompany.Sites.GetById(siteId);
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    //Location code does not exist in Great Plains database.
                    this.AddDataError(new RCBIdDoesNotExistException("SiteId", Warnings.LocationCodeDoesNotExist, ex));
                    return false;
                }
                catch (Exception ex)
                {
                    this.AddDataError(new RCBDataException("SiteId", ex.Message, ex));
                    return false;
                }
            }

            return true;
        }

        private bool ValidateCustomerPoNumber()
        {
            this.ClearDataErrors("CustomerPoNumber");
            string customerPoNumber = (string)_dataRow["ME_Customer_PO_Number"];
            if (customerPoNumber.Length > 20)
            {
                this.AddDataError(new RCBDataException("CustomerPoNumber", Warnings.LengthCannotBeGreaterThan20Chars));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Rejects a stored code that is not a defined BillingStatus.
        /// </summary>
        private bool ValidateBillingStatus()
        {
            this.ClearDataErrors("ContractBillingStatus");

            short billingStatus = (short)_dataRow["MEBillingStatus"];
            if (!ExtEnum.IsDefined<BillingStatus>(billingStatus))
            {
                this.AddDataError(new RCBDataException("ContractBillingStatus", Warnings.InvalidRolldownBehaviour));
                return false;
            }
            return true;
        }

        /// <summary>
        /// The five SOP text validators differ only in column and field name. Each allows at most
        /// 20 characters, and none looks anything up.
        /// </summary>
        private bool ValidateSopUserDefinedText1()
        {
            this.ClearDataErrors("SopUserDefinedText1");
            string text = (string)_dataRow["USERDEF1"];
            if (text.Length > 20)
            {
                this.AddDataError(new RCBDataException("SopUserDefinedText1", Warnings.LengthCannotBeGreaterThan20Chars));
                return false;
            }
            return true;
        }

        private bool ValidateSopUserDefinedText2()
        {
            this.ClearDataErrors("SopUserDefinedText2");
            string text = (string)_dataRow["USERDEF2"];
            if (text.Length > 20)
            {
                this.AddDataError(new RCBDataException("SopUserDefinedText2", Warnings.LengthCannotBeGreaterThan20Chars));
                return false;
            }
            return true;
        }

        private bool ValidateSopUserDefinedText3()
        {
            this.ClearDataErrors("SopUserDefinedText3");
            string text = (string)_dataRow["USRDEF03"];
            if (text.Length > 20)
            {
                this.AddDataError(new RCBDataException("SopUserDefinedText3", Warnings.LengthCannotBeGreaterThan20Chars));
                return false;
            }
            return true;
        }

        private bool ValidateSopUserDefinedText4()
        {
            this.ClearDataErrors("SopUserDefinedText4");
            string text = (string)_dataRow["USRDEF04"];
            if (text.Length > 20)
            {
                this.AddDataError(new RCBDataException("SopUserDefinedText4", Warnings.LengthCannotBeGreaterThan20Chars));
                return false;
            }
            return true;
        }

        private bool ValidateSopUserDefinedText5()
        {
            this.ClearDataErrors("SopUserDefinedText5");
            string text = (string)_dataRow["USRDEF05"];
            if (text.Length > 20)
            {
                this.AddDataError(new RCBDataException("SopUserDefinedText5", Warnings.LengthCannotBeGreaterThan20Chars));
                return false;
            }
            return true;
        }

        /// <summary>
        /// A non-blank value must exist in sales user-defined table 1, but only when the company's
        /// first user-defined prompt is set. With no prompt, any value up to 20 characters passes.
        /// The inner catch reports a missing table value, and the outer one catches failures
        /// reading the company's SOP settings.
        /// </summary>
        private bool ValidateSopUserDefinedTable1()
        {
            this.ClearDataErrors("SopUserDefinedTable1");
            string text = (string)_dataRow["USRTAB01"];
            if (text.Length > 20)
            {
                this.AddDataError(new RCBDataException("SopUserDefinedTable1", Warnings.LengthCannotBeGreaterThan20Chars));
                return false;
            }

            //validate against sales table. If value is empty then it doesn't matter if the table definition is empty or not
            if (text.Trim().Length > 0)
            {
                LannoTro.GPFramework.SopInfo sopInfo;
                try
                {
                    sopInfo = _factory.RCBDataSession.GPSession.CurrentCompany.SopInfo;
                    if (sopInfo.UserDefinedPrompt1.ToString().Trim().Length > 0)
                    {
                        try
                        {
                            _factory.RCBDataSession.GPSession.CurrentCompany.SalesUserDefinedTableSetups.GetByIndexTableValue(1, text);
                        }
                        catch
                        {
                            this.AddDataError(new RCBDataException("SopUserDefinedTable1", Warnings.SalesUserDefinedTableValueDoesNotExist));
                            return false;
                        }
                    }
                }
                catch
                {
                    this.AddDataError(new RCBDataException("SopUserDefinedTable1", Warnings.ErrorReadingSopInfo));
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Same as table 1, reading column USRTAB09 and using prompt and table 2.
        /// </summary>
        private bool ValidateSopUserDefinedTable2()
        {
            this.ClearDataErrors("SopUserDefinedTable2");
            string text = (string)_dataRow["USRTAB09"];
            if (text.Length > 20)
            {
                this.AddDataError(new RCBDataException("SopUserDefinedTable2", Warnings.LengthCannotBeGreaterThan20Chars));
                return false;
            }

            //validate against sales table. If value is empty then it doesn't matter if the table definition is empty or not
            if (text.Trim().Length > 0)
            {
                LannoTro.GPFramework.SopInfo sopInfo;
                try
                {
                    sopInfo = _factory.RCBDataSession.GPSession.CurrentCompany.SopInfo;
                    if (sopInfo.UserDefinedPrompt2.ToString().Trim().Length > 0)
                    {
                        try
                        {
                            _factory.RCBDataSession.GPSession.CurrentCompany.SalesUserDefinedTableSetups.GetByIndexTableValue(2, text);
                        }
                        catch
                        {
                            this.AddDataError(new RCBDataException("SopUserDefinedTable2", Warnings.SalesUserDefinedTableValueDoesNotExist));
                            return false;
                        }
                    }
                }
                catch
                {
                    this.AddDataError(new RCBDataException("SopUserDefinedTable2", Warnings.ErrorReadingSopInfo));
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Same as table 1, using prompt and table 3.
        /// </summary>
        private bool ValidateSopUserDefinedTable3()
        {
            this.ClearDataErrors("SopUserDefinedTable3");
            string text = (string)_dataRow["USRTAB03"];
            if (text.Length > 20)
            {
                this.AddDataError(new RCBDataException("SopUserDefinedTable3", Warnings.LengthCannotBeGreaterThan20Chars));
                return false;
            }

            //validate against sales table. If value is empty then it doesn't matter if the table definition is empty or not
            if (text.Trim().Length > 0)
            {
                LannoTro.GPFramework.SopInfo sopInfo;
                try
                {
                    sopInfo = _factory.RCBDataSession.GPSession.CurrentCompany.SopInfo;
                    if (sopInfo.UserDefinedPrompt3.ToString().Trim().Length > 0)
                    {
                        try
                        {
                            _factory.RCBDataSession.GPSession.CurrentCompany.SalesUserDefinedTableSetups.GetByIndexTableValue(3, text);
                        }
                        catch
                        {
                            this.AddDataError(new RCBDataException("SopUserDefinedTable3", Warnings.SalesUserDefinedTableValueDoesNotExist));
                            return false;
                        }
                    }
                }
                catch
                {
                    this.AddDataError(new RCBDataException("SopUserDefinedTable3", Warnings.ErrorReadingSopInfo));
                    return false;
                }
            }

            return true;
        }

        private bool ValidateModifiedUserId()
        {
            this.ClearDataErrors("ModifiedUserId");
            string modifiedUserId = (string)_dataRow["MDFUSRID"];
            if (modifiedUserId.Length > 15)
            {
                this.AddDataError(new RCBDataException("ModifiedUserId", Warnings.LengthCannotBeGreaterThan15Chars));
                return false;
            }
            return true;
        }

        private bool ValidCurrency(decimal value)
        {
            return true;
        }

        private bool ValidLong(Int32 value)
        {
            return true;
        }

        private bool ValidateNoteIndex()
        {
            this.ClearDataErrors("NoteIndex");
            decimal noteIndex = (decimal)_dataRow["NOTEINDX"];
            if (!this.ValidCurrency(noteIndex))
            {
                this.AddDataError(new RCBDataException("NoteIndex", Warnings.ValueOutOfRange));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Up to 15 characters, and a non-empty id must exist among the company's comments. An
        /// empty id also drops the cached Comment, so the Comment getter returns null afterwards.
        /// </summary>
        private bool ValidateCommentId()
        {
            this.ClearDataErrors("CommentId");
            string commentId = (string)_dataRow["COMMNTID"];
            if (commentId.Length > 15)
            {
                this.AddDataError(new RCBDataException("CommentId", Warnings.LengthCannotBeGreaterThan15Chars));
                return false;
            }

            if (commentId.Length > 0)
            {
                try
                {
                    _factory.RCBDataSession.GPSession.CurrentCompany.Comments.GetById(commentId);
                }
                catch(ArgumentOutOfRangeException ex)
                {
                    this.AddDataError(new RCBIdDoesNotExistException("CommentId", Messages.CommentIdDoesNotExist, ex));
                    return false;
                }
                catch(Exception ex)
                {
                    this.AddDataError(new RCBDataException("CommentId", ex.Message, ex));
                    return false;
                }
            }
            else
            {
                this._comment = null;
            }
            return true;
        }

        /// <summary>
        /// Blocks only a move into Expired from a status that is not Expired. Any change out of
        /// Expired, or from Expired to Expired, passes. The status errors are cleared first, so a
        /// rejected attempt leaves only CanNotSetToExpired.
        /// </summary>
        private bool PreValidateContractBillingStatus(short value)
        {
            this.ClearDataErrors("ContractBillingStatus");

            if ((short)this._dataRow["MEBillingStatus"] != BillingStatus.Expired.Value)
            {
                if (value == BillingStatus.Expired.Value) 
                {
                    this.AddDataError(new RCBDataException("ContractBillingStatus", Warnings.CanNotSetToExpired));
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The four comment-line validators each allow at most 50 characters.
        /// </summary>
        private bool ValidateComment1()
        {
            this.ClearDataErrors("Comment1");
            string comment1 = (string)_dataRow["COMMENT_1"];
            if (comment1.Length > 50)
            {
                this.AddDataError(new RCBDataException("Comment1", Warnings.LengthCannotBeGreaterThan50Chars));
                return false;
            }
            return true;
        }

        private bool ValidateComment2()
        {
            this.ClearDataErrors("Comment2");
            string comment2 = (string)_dataRow["comment_2"];
            if (comment2.Length > 50)
            {
                this.AddDataError(new RCBDataException("Comment2", Warnings.LengthCannotBeGreaterThan50Chars));
                return false;
            }
            return true;
        }

        private bool ValidateComment3()
        {
            this.ClearDataErrors("Comment3");
            string comment3 = (string)_dataRow["COMMENT_3"];
            if (comment3.Length > 50)
            {
                this.AddDataError(new RCBDataException("Comment3", Warnings.LengthCannotBeGreaterThan50Chars));
                return false;
            }
            return true;
        }

        private bool ValidateComment4()
        {
            this.ClearDataErrors("Comment4");
            string comment4 = (string)_dataRow["COMMENT_4"];
            if (comment4.Length > 50)
            {
                this.AddDataError(new RCBDataException("Comment4", Warnings.LengthCannotBeGreaterThan50Chars));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Empty is allowed. A non-empty id must exist among the company's tax schedules.
        /// </summary>
        private bool ValidateTaxScheduleId()
        {
            this.ClearDataErrors("TaxScheduleId");
            string taxScheduleId = (string)_dataRow["TAXSCHID"];
            if (taxScheduleId.Length > 15)
            {
                this.AddDataError(new RCBDataException("TaxScheduleId", Warnings.LengthCannotBeGreaterThan15Chars));
                return false;
            }

            if (taxScheduleId.Length > 0)
            {
                try
                {
                    _factory.RCBDataSession.GPSession.CurrentCompany.TaxScheduleId.GetById(taxScheduleId);
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    this.AddDataError(new RCBIdDoesNotExistException("TaxScheduleId", Messages.TaxScheduleIdDoesNotExist, ex));
                    return false;
                }
                catch (Exception ex)
                {
                    this.AddDataError(new RCBDataException("TaxScheduleId", ex.Message, ex));
                    return false;
                }
            }

            return true;
        }

        private bool ValidatePaymentTerms()
        {
            this.ClearDataErrors("PaymentTerms");
            string paymentTerms = (string)_dataRow["PYMNTTRM"];
            if (paymentTerms.Length > 20)
            {
                this.AddDataError(new RCBDataException("PaymentTerms", Warnings.LengthCannotBeGreaterThan20Chars));
                return false;
            }
            return true;
        }

        /// <summary>
        /// At most 20 characters. A non-empty id must exist among the company's payment terms.
        /// </summary>
        private bool ValidatePaymentTermsId()
        {
            this.ClearDataErrors("PaymentTermsId");
            string paymentTermsId = (string)_dataRow["PYMTRMID"];
            if (paymentTermsId.Length > 20)
            {
                this.AddDataError(new RCBDataException("PaymentTermsId", Warnings.LengthCannotBeGreaterThan20Chars));
                return false;
            }

            if (paymentTermsId.Length > 0)
            {
                try
                {
                    _factory.RCBDataSession.GPSession.CurrentCompany.PaymentTerms.GetById(paymentTermsId);
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    this.AddDataError(new RCBIdDoesNotExistException("PaymentTermsId", Messages.PaymentTermsIdDoesNotExist, ex));
                    return false;
                }
                catch (Exception ex)
                {
                    this.AddDataError(new RCBDataException("PaymentTermsId", ex.Message, ex));
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// At most 15 characters. A non-empty id must exist among the company's salespersons.
        /// </summary>
        private bool ValidateSalespersonId()
        {
            this.ClearDataErrors("SalespersonId");
            string salespersonId = (string)_dataRow["SLPRSNID"];
            if (salespersonId.Length > 15)
            {
                this.AddDataError(new RCBDataException("SalespersonId", Warnings.LengthCannotBeGreaterThan15Chars));
                return false;
            }

            if (salespersonId.Length > 0)
            {
                try
                {
                    _factory.RCBDataSession.GPSession.CurrentCompany.Salespersons.GetById(salespersonId);
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    this.AddDataError(new RCBIdDoesNotExistException("SalespersonId", Messages.SalespersonDoesNotExist, ex));
                    return false;
                }
                catch (Exception ex)
                {
                    this.AddDataError(new RCBDataException("SalespersonId", ex.Message, ex));
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// At most 15 characters. A non-empty id must exist among the company's sales territories.
        /// </summary>
        private bool ValidateSalesTerritoryId()
        {
            this.ClearDataErrors("SalesTerritoryId");
            string salesTerritoryId = (string)_dataRow["SALSTERR"];
            if (salesTerritoryId.Length > 15)
            {
                this.AddDataError(new RCBDataException("SalesTerritoryId", Warnings.LengthCannotBeGreaterThan15Chars));
                return false;
            }

            if (salesTerritoryId.Length > 0)
            {
                try
                {
                    _factory.RCBDataSession.GPSession.CurrentCompany.SalesTerritories.GetById(salesTerritoryId);
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    this.AddDataError(new RCBIdDoesNotExistException("SalesTerritoryId", Messages.SalesTerritoryDoesNotExist, ex));
                    return false;
                }
                catch (Exception ex)
                {
                    this.AddDataError(new RCBDataException("SalesTerritoryId", ex.Message, ex));
                    return false;
                }
            }

            return true;
        }

        private bool ValidateTradeDiscountAmount()
        {
            this.ClearDataErrors("TradeDiscountAmount");
            decimal tradeDiscountAmount = (decimal)_dataRow["TRDISAMT"];
            if (!this.ValidCurrency(tradeDiscountAmount))
            {
                this.AddDataError(new RCBDataException("TradeDiscountAmount", Warnings.ValueOutOfRange));
                return false;
            }
            return true;
        }

        private bool ValidateFreightAmount()
        {
            this.ClearDataErrors("FreightAmount");
            decimal freightAmount = (decimal)_dataRow["FRTAMNT"];
            if (!this.ValidCurrency(freightAmount))
            {
                this.AddDataError(new RCBDataException("FreightAmount", Warnings.ValueOutOfRange));
                return false;
            }
            return true;
        }

        private bool ValidateMiscellaneousAmount()
        {
            this.ClearDataErrors("MiscellaneousAmount");
            decimal miscellaneousAmount = (decimal)_dataRow["MISCAMNT"];
            if (!this.ValidCurrency(miscellaneousAmount))
            {
                this.AddDataError(new RCBDataException("MiscellaneousAmount", Warnings.ValueOutOfRange));
                return false;
            }
            return true;
        }

        private bool ValidateSalesTaxAmount()
        {
            this.ClearDataErrors("SalesTaxAmount");
            decimal salesTaxAmount = (decimal)_dataRow["STAXAMNT"];
            if (!this.ValidCurrency(salesTaxAmount))
            {
                this.AddDataError(new RCBDataException("SalesTaxAmount", Warnings.ValueOutOfRange));
                return false;
            }
            return true;
        }

        /// <summary>
        /// An empty id passes. For a non-empty id, the status code in Globals.IsCurrencyOK selects
        /// the error: 1 for a currency that does not exist, 2 when the company has no access to it,
        /// and 3 when it is inactive for the company. Any other code passes. This class reads that
        /// code but never sets it, and it does not look the id up itself.
        /// </summary>
        private bool ValidateCurrencyId()
        {
            this.ClearDataErrors("CurrencyId");
            string currencyId = (string)_dataRow["CURNCYID"];

            if (currencyId.Length > 15)
            {
                this.AddDataError(new RCBDataException("CurrencyId", Warnings.LengthCannotBeGreaterThan15Chars));
                return false;
            }

            if (currencyId.Length > 0)
            {
                if (Globals.IsCurrencyOK == 1)
                {
                    this.AddDataError(new RCBDataException("CurrencyId", Warnings.CurrencyDoesNotExist));
                    return false;
                }
                else if (Globals.IsCurrencyOK == 2)
                {
                    this.AddDataError(new RCBDataException("CurrencyId", Warnings.CompanyNotAccessToCurrency));
                    return false;
                }
                else if (Globals.IsCurrencyOK == 3)
                {
                    this.AddDataError(new RCBDataException("CurrencyId", Warnings.CurrencyInactiveForCompany));
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Checked only when a customer number is set, the customer loads and the code is
        /// non-blank. The address is looked up on a freshly fetched customer rather than the cached
        /// one.
        /// </summary>
        private bool ValidateBilltoAddressCode()
        {
            this.ClearDataErrors("BilltoAddressCode");
            string billtoAddressCode = (string)_dataRow["PRBTADCD"];
            if (billtoAddressCode.Length > 15)
            {
                this.AddDataError(new RCBDataException("BilltoAddressCode", Warnings.LengthCannotBeGreaterThan15Chars));
                return false;
            }

            if (this.CustomerNumber.Length > 0)
            {
                if (this.Customer != null)
                {
                    if (this.BilltoAddressCode.Trim().Length > 0)
                    {
                        try
                        {
                            _factory.RCBDataSession.GPSession.CurrentCompany.Customers.GetByNumber(this.CustomerNumber).Addresses.GetByCode(this.BilltoAddressCode);
                        }
                        catch (ArgumentOutOfRangeException ex)
                        {
                            //Bill To address code does not exist in Great Plains database.
                            this.AddDataError(new RCBIdDoesNotExistException("BilltoAddressCode", Messages.BillToAddressCodeDoesNotExist, ex));
                            return false;
                        }
                        catch (Exception ex)
                        {
                            this.AddDataError(new RCBDataException("BilltoAddressCode", ex.Message, ex));
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Same rules as the bill-to check, looked up through the cached Customer's addresses.
        /// </summary>
        private bool ValidateShiptoAddressCode()
        {
            this.ClearDataErrors("ShiptoAddressCode");
            string shiptoAddressCode = (string)_dataRow["PRSTADCD"];
            if (shiptoAddressCode.Length > 15)
            {
                this.AddDataError(new RCBDataException("ShiptoAddressCode", Warnings.LengthCannotBeGreaterThan15Chars));
                return false;
            }
            if (this.CustomerNumber.Length > 0)
            {
                if (this.Customer != null)
                {
                    if (this.ShiptoAddressCode.Trim().Length > 0)
                    {
                        try
                        {
                            this.Customer.Addresses.GetByCode(this.ShiptoAddressCode);
                        }
                        catch (ArgumentOutOfRangeException ex)
                        {
                            //Ship To address code does not exist in Great Plains database.
                            this.AddDataError(new RCBIdDoesNotExistException("ShiptoAddressCode", Messages.ShipToAddressCodeDoesNotExist, ex));
                            return false;
                        }
                        catch (Exception ex)
                        {
                            this.AddDataError(new RCBDataException("ShiptoAddressCode", ex.Message, ex));
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Only the Active instruction is checked. The customer must validate and be set up for
        /// EFT; otherwise the customer's own EFT error text is recorded. When a prenote is required
        /// and the next billed date falls before the prenote date, the warning is recorded but true
        /// is still returned, so the instruction is accepted with the warning listed.
        /// </summary>
        private bool ValidateEftInstructions()
        {
            this.ClearDataErrors("EftInstructions");
            short eftInstruction = (short)_dataRow["ME_EFT_Instructions"];
            if ((EftInstruction)eftInstruction == EftInstruction.Active) 
            {
                if (ValidateCustomerNumber())
                {
                    if (!Customer.IsEft)
                    {
                        this.AddDataError(new RCBDataException("EftInstructions", Customer.EFTError));
                        return false;
                    }

                    if (Customer.PrenoteRequired && NextBilledDate < Customer.EFTPrenoteDate)
                    {
                        this.AddDataError(new RCBDataException("EftInstructions",Warnings.EFTPrenoteBeyondDocDate));
                        return true;
                    }
                }
                else
                {
                    this.AddDataError(new RCBDataException("EftInstructions", Warnings.CustomerNotSelectedForEft));
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// A negative index fails, and 0 means no account and passes. A non-zero index is loaded
        /// only when it differs from the cached account, and that account must be a posting or
        /// posting-allocation account. An index matching the cache is not checked again.
        /// </summary>
        private bool ValidateAccountReceivableAccountIndex()
        {
            this.ClearDataErrors("AccountReceivableAccountIndex");
            int acountIndex = (int)_dataRow["REC_ACCT_IDX"];
            if ((acountIndex < 0) || !this.ValidLong(acountIndex))
            {
                this.AddDataError(new RCBDataException("AccountReceivableAccountIndex", Warnings.ValueOutOfRange));
                return false;
            }

            if (acountIndex != 0)
            {
                if ((_ARAccount == null) || (_ARAccount.Index != acountIndex))
                {
                    _ARAccount = null;
                    try
                    {
                        _ARAccount = _factory.RCBDataSession.GPSession.CurrentCompany.Accounts.GetByIndex(acountIndex);
                    }
                    catch (ArgumentOutOfRangeException ex)
                    {
                        //Account Index does not exist in Great Plains database.
                        this.AddDataError(new RCBIdDoesNotExistException("AccountReceivableAccountIndex", Messages.AccountReceivableAccountIndexDoesNotExist, ex));
                        return false;
                    }
                    catch (RCBDataException ex) 
                    {
                        AddDataError(ex);
                        return false;
                    }
                    catch (Exception ex)
                    {
                        this.AddDataError(new RCBDataException("AccountReceivableAccountIndex", ex.Message, ex));
                        return false;
                    }

                    // Reached only after a successful load, so _ARAccount is set here.
                    if ((_ARAccount.AccountType != AccountType.Posting) && (_ARAccount.AccountType != AccountType.PostingAllocation))
                    {
                        this.AddDataError(new RCBDataException("AccountReceivableAccountIndex",
                           Warnings.InvalidArAccountType));
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Input shorter than the company's segment count is taken as incomplete and passes without
        /// any lookup. Otherwise the account is looked up by number and assigned to
        /// AccountReceivableAccount, which sets the index, before its type is checked, so an
        /// account of the wrong type is still assigned. A failed lookup assigns null, which sets
        /// the index to 0.
        /// </summary>
        private bool ValidateAccountReceivableAccountNumber(string accountNumber)
        {
            this.ClearDataErrors("AccountReceivableAccountNumber");
            if (accountNumber.Length >= _factory.RCBDataSession.GPSession.CurrentCompany.AccountInfo.SegmentCount)
            {
                try
                {
                    Account accountToValidate = _factory.RCBDataSession.GPSession.CurrentCompany.Accounts.GetByNumber(accountNumber);
                    AccountReceivableAccount = accountToValidate;
                    if ((accountToValidate.AccountType != AccountType.Posting) && (accountToValidate.AccountType != AccountType.PostingAllocation))
                    {
                        this.AddDataError(new RCBDataException("AccountReceivableAccountNumber", Warnings.InvalidArAccountType));
                        return false;
                    }
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    //Account Number does not exist in Great Plains database.
                    this.AddDataError(new RCBIdDoesNotExistException("AccountReceivableAccountNumber", Messages.AccountNumberDoesNotExist, ex));
                    AccountReceivableAccount = null;
                    return false;
                }
                catch (RCBDataException ex) 
                {
                    AddDataError(ex);
                    AccountReceivableAccount = null;
                    return false;
                }
                catch (Exception ex)
                {
                    this.AddDataError(new RCBDataException("AccountReceivableAccountNumber", ex.Message, ex));
                    AccountReceivableAccount = null;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// An empty group fails when any line defers revenue. Otherwise the id must be at most 20
        /// characters and must load through the session's deferral profile groups.
        /// </summary>
        private bool ValidateDeferralProfileGroupId()
        {
            this.ClearDataErrors("DeferralProfileGroupId");
            string deferralProfileGroupId = (string)_dataRow["DeferralProfileGroupID"];
            bool isThereGroup = false;
            if (deferralProfileGroupId.Length == 0)
            {
                foreach (RCBContractLine line in this.Lines)
                {
                    if (line.DeferRevenue == true)
                    {
                        isThereGroup = true;
                        break;
                    }
                }
                if (isThereGroup)
                {
                    AddDataError(new RCBDataException("DeferralProfileGroupId", Warnings.DeferralProfileGroupShouldNotBeEmpty));
                    return false;
                }
            }

            if (deferralProfileGroupId.Length > 20)
            {
                this.AddDataError(new RCBDataException("DeferralProfileGroupId", Warnings.LengthCannotBeGreaterThan20Chars));
                return false;
            }

            if (deferralProfileGroupId.Length > 0)
            {
                try
                {
                    Factory.RCBDataSession.DeferralProfileGroups.Load(deferralProfileGroupId);
                }
                catch (RCBIdDoesNotExistException ex)
                {
                    this.AddDataError(new RCBIdDoesNotExistException("DeferralProfileGroupId", Messages.DeferralProfileGroupDoesNotExist, ex));
                    return false;
                }
                catch (Exception ex)
                {
                    this.AddDataError(new RCBDataException("DeferralProfileGroupId", ex.Message, ex));
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Errors are filed under DOCID, the column name, rather than under the property name. The
        /// id must exist for the current DocumentType, and any lookup exception is reported as a
        /// missing id.
        /// </summary>
        private bool ValidateDocumentTypeId()
        {
            this.ClearDataErrors("DOCID");
            string documentTypeId = (string)_dataRow["DOCID"];
            if (documentTypeId.Length > 15)
            {
                this.AddDataError(new RCBDataException("DOCID", Warnings.LengthCannotBeGreaterThan15Chars));
                return false;
            }

            if (documentTypeId.Length > 0)
            {
                try
                {
                    _factory.RCBDataSession.GPSession.CurrentCompany.SOPTypeId.GetByTypeAndId((int)DocumentType.Value, DocumentTypeId);
                }
                catch (RCBDataException ex)
                {
                    this.AddDataError(new RCBIdDoesNotExistException("DOCID", Messages.DocumentTypeIdDoesNotExist, ex));
                    return false;
                }
                catch (Exception ex)
                {
                    this.AddDataError(new RCBDataException("DOCID", Messages.DocumentTypeIdDoesNotExist, ex));
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Allows up to 500 characters. Only the opening part of the text reaches the four comment
        /// lines.
        /// </summary>
        private bool ValidateCommentText()
        {
            this.ClearDataErrors("CommentText");
            string commentText = (string)_dataRow["CMMTTEXT"];
            if (commentText.Length > 500)
            {
                this.AddDataError(new RCBDataException("CommentText", Warnings.LengthCannotBeGreaterThan500Chars));
                return false;
            }
            return true;
        }


        /// <summary>
        /// Returns where to cut a window of comment text: at the first carriage return, otherwise
        /// at the last space, otherwise at 50. For example, "Net 30 days\rLate fee" gives 11 at the
        /// carriage return, and 50 letters with no space give 50. A carriage return at position 0
        /// gives 0, which produces an empty line.
        /// </summary>
        public int CommentText_Parse(string inString)
        {
            int retVal = 0;
            int input = inString.IndexOf('\r');
            if (input != -1)
            {
                retVal = input;
            }
            else
            {
                input = inString.LastIndexOf(' ');
                if ( input != -1) 
                {
                    retVal = input;
                }
                else 
                {
                    retVal = 50;
                }
            }
            return retVal;
        }


        /// <summary>
        /// Hands a generated number back once and clears the flag. A second cancel, or a later
        /// ContractNumber assignment, therefore releases nothing.
        /// </summary>
        private void RestoreGeneratedContractNumber()
        {
            if (_autoGenerateContractNumber)
            {
                ReleaseContractNumber(this.ContractNumber);
                _autoGenerateContractNumber = false;
            }
        }

        /// <summary>
        /// Every property change takes the activity lock before notifying listeners, so the first
        /// edit of a contract locks it. If locking throws, listeners are not told about the change.
        /// </summary>
        internal override void OnPropertyChange(string propertyName)
        {
            Lock();
            base.OnPropertyChange(propertyName);
        }

        #region GroupWise

        /// <summary>
        /// Reads the locking user from the activity record, creating that record if needed, so it
        /// can raise the connection failure.
        /// </summary>
        public string LockedUser
        {
            get { return Activity.LockedUserId;}                
        }

        /// <summary>
        /// With activity tracking off, only the local EditingStatus changes. With it on, a failed
        /// lock throws before EditingStatus is set.
        /// </summary>
        public void Lock()
        {
            if (Globals.EnableContractActivityTracking)
                Activity.Lock();

            EditingStatus = ActivityStatus.Locked;
        }

        /// <summary>
        /// Errors while unlocking are shown in a dialog and swallowed, and in that case
        /// EditingStatus keeps its previous value. The activity object is dropped either way, so
        /// the next lock builds a new one for the current contract number.
        /// </summary>
        public void UnLock()
        {
            try
            {
                if(Globals.EnableContractActivityTracking)
                    Activity.Unlock();

                EditingStatus = ActivityStatus.Unlocked;
            }
            catch (Exception ex)
            {
                using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(ex))
                {
                    dialog.ShowDialog();
                }
            }
 
 
            _activity = null;
        }        
        #endregion

        #region IEditableObject Members

        /// <summary>
        /// Does nothing, because setters already write straight to the row and no edit buffer
        /// exists.
        /// </summary>
        void IEditableObject.BeginEdit()
        {
            ;
        }

        void IEditableObject.CancelEdit()
        {
            this.RestoreGeneratedContractNumber();
            UnLock();
        }

        /// <summary>
        /// Drops the edit, as the forms call it directly.
        /// </summary>
        public void CancelEdit()
        {
            ((IEditableObject)this).CancelEdit();
        }

        /// <summary>
        /// Only unlocks the activity. Nothing is saved or accepted here.
        /// </summary>
        void IEditableObject.EndEdit()
        {
            UnLock();
            ;
        }

        #endregion
    }
}
