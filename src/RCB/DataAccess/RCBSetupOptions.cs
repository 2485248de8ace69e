/*
 * Exposes one row of a setup-options DataTable as typed properties that read and write the row's
 * columns directly. Getters unbox the stored value, and some substitute a default when the column
 * is empty. Setters may format strings first, write only when the value differs, report the change
 * through OnPropertyChange, and then re-run the matching validator. Each validator clears and
 * re-records errors for its own property name through ClearDataErrors and AddDataError, which come
 * from RCBDataObject. Validate runs all validators together and adds a summary error if any fail.
 * The process-hold check is the one step that looks beyond the row: it runs a Dexterity script
 * against the DexApplication.
 */
using System;
using System.Data;
using Jalvanix.DexToNET;
using Jalvanix.DexToNET.Handlers;
using LannoTro.GPFramework;
using System.Reflection;

namespace RCB.DataAccess
{
  /// <summary>
  /// Abstract with an internal constructor, so instances come from subclasses in this assembly.
  /// Each is built with the factory whose session Currency later reads.
  /// </summary>
  public abstract class RCBSetupOptions : RCBDataObject
  {
    /// <summary>
    /// The table that owns the row, exposed inside the assembly through the DataTable property.
    /// </summary>
    DataTable _table;
    /// <summary>
    /// Kept from construction, but nothing in this class reads it again, because the row itself is
    /// cached in _dataRow.
    /// </summary>
    Int32 _tableRowIndex;
    /// <summary>
    /// Every property and validator reads and writes this one DataRow object, so its RowState is
    /// what IsNew and IsChanged report.
    /// </summary>
    DataRow _dataRow;
    /// <summary>
    /// Used only by ValidateProcessHoldId, to create and execute the Dexterity lookup script.
    /// </summary>
    DexApplication _dexApp;
    /// <summary>
    /// Used only by Currency, to reach the GP session and its current company.
    /// </summary>
    RCBSetupOptionsFactory _factory;
    /// <summary>
    /// Holds whatever Currency returned last; it is overwritten on every read and nothing else here
    /// reads it.
    /// </summary>
    Currency _currency;

    /// <summary>
    /// Resolves the row once from table.Rows at the given index. An index outside the row
    /// collection throws here rather than on a later property access.
    /// </summary>
    internal RCBSetupOptions(RCBSetupOptionsFactory factory, DexApplication dexApp, DataTable table, Int32 tableRowIndex)
    {
      _factory = factory;
      _dexApp = dexApp;
      _table = table;
      _tableRowIndex = tableRowIndex;
      _dataRow = table.Rows[tableRowIndex];
    }

    internal DataTable DataTable { get { return _table; } }

    #region  Technical properites

    /// <summary>
    /// True while the row is in the Added state, meaning it was added to the table and its changes
    /// have not yet been accepted.
    /// </summary>
    public Boolean IsNew
    {
      get
      {
        return (_dataRow.RowState == DataRowState.Added);
      }
    }

    /// <summary>
    /// A new row also counts as changed, so an added row reports true for both IsNew and IsChanged.
    /// Unchanged, Deleted and Detached rows give false.
    /// </summary>
    public Boolean IsChanged
    {
      get
      {
        return (_dataRow.RowState == DataRowState.Modified || IsNew);
      }
    }

    /// <summary>
    /// Unboxing must match the stored type exactly, so SETUPKEY has to hold an Int16. Any other
    /// integer type, or DBNull, throws InvalidCastException.
    /// </summary>
    internal Int16 SetupRowId
    {
      get
      {
        return (Int16)_dataRow["SETUPKEY"];
      }
    }
    
    #endregion


    #region System Setup properties

    /// <summary>
    /// Read-only. The stored Int16 is unboxed first and only then widened to Int32, because
    /// unboxing straight to Int32 would throw.
    /// </summary>
    public Int32 DocumentCreationGrouping
    {
      get
      {
        return (Int16)_dataRow["DocumentCreationGrouping"];
      }
    }

    /// <summary>
    /// Read-only flag. The column must hold a Boolean, since DBNull fails the cast.
    /// </summary>
    public Boolean DefaultItemClass
    {
      get
      {
        return (Boolean)_dataRow["Default_Item_Class_on_Co"];
      }
    }

    #endregion

    #region System Item Maintence properties

    /// <summary>
    /// Read-only flag read the same way; it has no setter or validator in this class.
    /// </summary>
    public Boolean EnableItemClassGrouping
    {
      get
      {
        return (Boolean)_dataRow["ME_Enable_ItemClassGroup"];
      }
    }

    /// <summary>
    /// This is the setter pattern used throughout the class. Object.Equals compares the new value
    /// with the boxed stored one, and only a real difference writes the column and raises a
    /// notification, so assigning the current value again leaves the row untouched.
    /// </summary>
    public Boolean RollbacksEnabled 
    {
      get
      {
        return (Boolean)_dataRow["ME_Rollback_Enabled"];
      }
      set
      {
        if (!Object.Equals(value, _dataRow["ME_Rollback_Enabled"]))
        {
          _dataRow["ME_Rollback_Enabled"] = value;
          // Inside a setter, GetCurrentMethod returns the accessor itself. The name passed on is
          // therefore the compiled accessor name, for example "set_RollbacksEnabled", not the bare
          // property name that the validators use as their error key.
          OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
        }
      }
    }

    /// <summary>
    /// Writes the column when the value differs, but unlike the other setters here it makes no
    /// OnPropertyChange call and runs no validator.
    /// </summary>
    public Boolean MultiRollbacksEnabled
    {
      get
      {
        return (Boolean)_dataRow["ME_Rollback_AllowMulti"];
      }
      set
      {
        if (!Object.Equals(value, _dataRow["ME_Rollback_AllowMulti"]))
        {
          _dataRow["ME_Rollback_AllowMulti"] = value;
        }
      }
    }

    /// <summary>
    /// The getter unboxes an Int16 and widens it to Int32. The setter narrows back to Int16 before
    /// comparing, because a boxed Int32 never equals a boxed Int16 under Object.Equals, so without
    /// the cast every assignment would count as a change.
    /// </summary>
    public Int32 RollbackOptions
    {
      get
      {
        return (Int16)_dataRow["ME_Rollback_OptionsRG"];
      }
      set
      {
        if (!Object.Equals((Int16)value, _dataRow["ME_Rollback_OptionsRG"]))
        {
          _dataRow["ME_Rollback_OptionsRG"] = value;
          OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
        }
      }
    }

    /// <summary>
    /// Plain flag using the compare-write-notify pattern; no validator is attached to it.
    /// </summary>
    public Boolean EnableEndingContract
    {
      get
      {
        return (Boolean)_dataRow["ME_Enable_End_Contract"];
      }
      set
      {
        if (!Object.Equals(value, _dataRow["ME_Enable_End_Contract"]))
        {
          _dataRow["ME_Enable_End_Contract"] = value;
          OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
        }
      }
    }

    /// <summary>
    /// Same narrowing comparison as RollbackOptions. No validator checks which numbers are
    /// acceptable here.
    /// </summary>
    public Int32 EndingContractOptions
    {
      get
      {
        return (Int16)_dataRow["ME_End_Contract_Options"];
      }
      set
      {
        if (!Object.Equals((Int16)value, _dataRow["ME_End_Contract_Options"]))
        {
          _dataRow["ME_End_Contract_Options"] = value;
          OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
        }
      }
    }
    /// <summary>
    /// Sets whether it is permitted to create default closed periods in an open period
    /// </summary>
    public Boolean EnableCreateDefClosedPerInOpenPer
    {
      get
      {
        return (Boolean)_dataRow["CrtDefInOpenPer"];
      }
      set
      {
        if (!Object.Equals(value, _dataRow["CrtDefInOpenPer"]))
        {
          _dataRow["CrtDefInOpenPer"] = value;
          OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
        }
      }
    }

    /// <summary>
    /// Stored as text in ME_Contract_Number. Its validator requires a non-blank value of at most 20
    /// characters that RCBUtils.IncrementString can advance.
    /// </summary>
    public String NextContractNumber
    {
      get
      {
        return (String)_dataRow["ME_Contract_Number"];
      }
      set
      {
        // Formatting runs before the comparison, so if the formatted input equals the stored text,
        // nothing is written or reported.
        value = RCBUtils.FormatValue(FormatOptions.Alphanumeric, value);
        if (!Object.Equals(value, _dataRow["ME_Contract_Number"]))
        {
          _dataRow["ME_Contract_Number"] = value;
          OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
        }
        // The validator call sits outside the if, so every assignment refreshes the
        // NextContractNumber errors, including one that left the value unchanged.
        ValidateNextContractNumber();
      }
    }

    /// <summary>
    /// Same format, compare and validate sequence as NextContractNumber. Validation here also runs
    /// a Dexterity table lookup, so each assignment, changed or not, costs a script execution.
    /// </summary>
    public String ProcessHoldId
    {
      get
      {
        return (String)_dataRow["PRCHLDID"];
      }
      set
      {
        value = RCBUtils.FormatValue(FormatOptions.Alphanumeric, value);
        if (!Object.Equals(value, _dataRow["PRCHLDID"]))
        {
          _dataRow["PRCHLDID"] = value;
          OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
        }
        ValidateProcessHoldId();
      }
    }

    /// <summary>
    /// Not backed by the row. Each read fetches the functional currency of the session's current
    /// company through the factory and returns it, so no value is held between reads except in
    /// _currency.
    /// </summary>
    public Currency Currency
    {
          get
          {
           _currency = _factory.RCBDataSession.GPSession.CurrentCompany.FunctionalCurrency;
           return _currency;
          }
    }


    #endregion

    #region System Passwords properties

    /// <summary>
    /// The password setters share the format, compare and validate sequence. Their validator only
    /// caps length at 10 characters, so an empty password passes.
    /// </summary>
    public String PasswordToAllowDiscontinuedItemBilling
    {
      get
      {
        return (String)_dataRow["MEAllowDiscontinuedItems"];
      }
      set
      {
        value = RCBUtils.FormatValue(FormatOptions.Alphanumeric, value);
        if (!Object.Equals(value, _dataRow["MEAllowDiscontinuedItems"]))
        {
          _dataRow["MEAllowDiscontinuedItems"] = value;
          OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
        }
        ValidatePasswordToAllowDiscontinuedItemBilling();
      }
    }

    /// <summary>
    /// Same sequence as the discontinued-item password, against the MEAllowInactiveCustomers
    /// column.
    /// </summary>
    public String PasswordToAllowInactiveCustomerBilling
    {
      get
      {
        return (String)_dataRow["MEAllowInactiveCustomers"];
      }
      set
      {
        value = RCBUtils.FormatValue(FormatOptions.Alphanumeric, value);
        if (!Object.Equals(value, _dataRow["MEAllowInactiveCustomers"]))
        {
          _dataRow["MEAllowInactiveCustomers"] = value;
          OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
        }
        ValidatePasswordToAllowInactiveCustomerBilling();
      }
    }

    /// <summary>
    /// Same sequence again, against MEProcessCustomerHold, with the same 10-character cap.
    /// </summary>
    public String PasswordToAllowCustomerOnHoldBilling
    {
      get
      {
        return (String)_dataRow["MEProcessCustomerHold"];
      }
      set
      {
        value = RCBUtils.FormatValue(FormatOptions.Alphanumeric, value);
        if (!Object.Equals(value, _dataRow["MEProcessCustomerHold"]))
        {
          _dataRow["MEProcessCustomerHold"] = value;
          OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
        }
        ValidatePasswordToAllowCustomerOnHoldBilling();
      }
    }

    #endregion

    #region  Additional Settings

    /// <summary>
    /// Plain flag with no validator. The Boolean written here is unboxed back unchanged by the
    /// getter.
    /// </summary>
    public Boolean UseSeperateShippingProcess
    {
      get
      {
        return (Boolean)_dataRow["ME_Use_Seperate_Shipping"];
      }
      set
      {
        if (!Object.Equals(value, _dataRow["ME_Use_Seperate_Shipping"]))
        {
          _dataRow["ME_Use_Seperate_Shipping"] = value;
          OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
        }
      }
    }


    /// <summary>
    /// The getter unboxes the Int16 and converts it to the enum with no range check, so an
    /// undefined number comes back as an unnamed enum value. Only the validator reports such a
    /// value.
    /// </summary>
    public RolldownBehaviour TrackCustomerCardChanges
    {
      get
      {
        return (RolldownBehaviour)(Int16)_dataRow["ME_Update_Contract_From_"];
      }
      set
      {
        if (!Object.Equals((Int16)value, _dataRow["ME_Update_Contract_From_"]))
        {
          // Stored as Int16 so the column keeps the exact type that the getter unboxes and that
          // Object.Equals compares against on the next assignment.
          _dataRow["ME_Update_Contract_From_"] = (Int16)value;
          OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
        }
        // Runs on every assignment and checks the stored number against RolldownBehaviour, so a
        // cast such as (RolldownBehaviour)99 is written first and then flagged.
        ValidateTrackCustomerCardChanges();
      }
    }

    /// <summary>
    /// Same shape as TrackCustomerCardChanges, using the ME_Update_Contr_ItemRG column and its own
    /// validator.
    /// </summary>
    public RolldownBehaviour TrackItemCardChanges
    {
      get
      {
        return (RolldownBehaviour)(Int16)_dataRow["ME_Update_Contr_ItemRG"];
      }
      set
      {
        if (!Object.Equals((Int16)value, _dataRow["ME_Update_Contr_ItemRG"]))
        {
          _dataRow["ME_Update_Contr_ItemRG"] = (Int16)value;
          OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
        }
        ValidateTrackItemCardChanges();
      }
    }

    /// <summary>
    /// Same enum-over-Int16 storage. An out-of-range BillingCycleType is stored, and the validator
    /// then records InvalidBillingCycleType.
    /// </summary>
    public BillingCycleType BillingCycleType
    {
      get
      {
        return (BillingCycleType)(Int16)_dataRow["ME_Billing_Options_RG"];
      }
      set
      {
        if (!Object.Equals((Int16)value, _dataRow["ME_Billing_Options_RG"]))
        {
          _dataRow["ME_Billing_Options_RG"] = (Int16)value;
          OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
        }
        ValidateBillingCycleType();
      }
    }

    public RoundingTo RoundTo
    {
      get
      {
        // DBNull.Value.ToString() returns an empty string, so a null ROUNDTO reads as
        // RoundingTo.Nearest instead of failing the Int16 unbox. Any stored number is cast to the
        // enum as is.
        if (_dataRow["ROUNDTO"].ToString() != "")
        {
          return (RoundingTo)(Int16)_dataRow["ROUNDTO"];

        }
        else
        {
          return RoundingTo.Nearest;
        }
      }
      set
      {
        if (!Object.Equals((Int16)value, _dataRow["ROUNDTO"]))
        {
          _dataRow["ROUNDTO"] = (Int16)value;
          OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
        }
        // Validation follows the write, so it always sees the value just assigned rather than the
        // previous one.
        ValidateRoundingTo();
      }
    }

    public RoundHow RoundHow
    {
      get
      {
        // Same null fallback as RoundTo; an empty ROUNDHOW reads as RoundHow.Multiple.
        if (_dataRow["ROUNDHOW"].ToString() != "")
        {
          return (RoundHow)(Int16)_dataRow["ROUNDHOW"];
        }
        else
        {
          return RoundHow.Multiple;
        }
      }
      set
      {
        if (!Object.Equals((Int16)value, _dataRow["ROUNDHOW"]))
        {
          _dataRow["ROUNDHOW"] = (Int16)value;
          OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
        }
        ValidateRoundHow();
      }
    }

    public Boolean Prorate
    {
      get
      {
        // A null Prorate column reads as false instead of throwing on the Boolean unbox.
        return _dataRow["Prorate"].ToString() != "" ? (Boolean)_dataRow["Prorate"] : false;
      }
      set
      {
        // A stored DBNull never equals a Boolean, so the first assignment to an empty column
        // always writes and notifies, even when assigning false.
        if (!Object.Equals(value, _dataRow["Prorate"]))
        {
          _dataRow["Prorate"] = value;
          OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
        }
      }
    }

    public ProrateTo ProrateTo
    {
      get
      {
        // An empty ProrateTo column falls back to ProrateTo.Nearest.
        if (_dataRow["ProrateTo"].ToString() != "")
        {
          return (ProrateTo)(Int16)_dataRow["ProrateTo"];
        }
        else
        {
          return ProrateTo.Nearest;
        }
      }
      set
      {
        if (!Object.Equals((Int16)value, _dataRow["ProrateTo"]))
        {
          _dataRow["ProrateTo"] = (Int16)value;
          OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
        }
        ValidateProrateTo();
      }
    }

    public ItemDescription ItemDescription
    {
      get
      {
        // This test is against "0", not the empty string. A stored 0 reads as ItemDescID, while
        // any other number is cast to the enum unchanged. The setter below runs no validator.
        if (_dataRow["VALNOTEC_ItemDescription"].ToString() != "0")
        {
          return (ItemDescription)(Int16)_dataRow["VALNOTEC_ItemDescription"];
        }
        else
        {
          return ItemDescription.ItemDescID;
        }
      }
      set
      {
        if (!Object.Equals((Int16)value, _dataRow["VALNOTEC_ItemDescription"]))
        {
          _dataRow["VALNOTEC_ItemDescription"] = (Int16)value;
          OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
        }
      }
    }
    public ProrateHow ProrateHow
    {
      get
      {
        // An empty ProrateHow column falls back to ProrateHow.Months.
        if (_dataRow["ProrateHow"].ToString() != "")
        {
          return (ProrateHow)(Int16)_dataRow["ProrateHow"];
        }
        else
        {
          return ProrateHow.Months;
        }
      }
      set
      {
        if (!Object.Equals((Int16)value, _dataRow["ProrateHow"]))
        {
          _dataRow["ProrateHow"] = (Int16)value;
          OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
        }
        ValidateProrateHow();
      }
    }

    public decimal RoundAmount
    {
      get
      {
        // A null RNDGAMNT reads as 0. A non-null value must be boxed as decimal, or the unbox
        // throws.
        if (_dataRow["RNDGAMNT"].ToString() != "")
        {
          return (decimal)_dataRow["RNDGAMNT"];
        }
        else
        {
          return 0;
        }
      }
      set
      {
        // Object.Equals on two boxed decimals compares numeric value. Assigning 1.00m over a
        // stored 1.0m therefore counts as unchanged, and the stored value keeps its old scale.
        if (!Object.Equals(value, _dataRow["RNDGAMNT"]))
        {
          _dataRow["RNDGAMNT"] = value;
          OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
        }
      }
    }

    #endregion

    #region User Defined Field Labels properties
    /// <summary>
    /// The label setters write without formatting and then validate length. The USRD-prefixed
    /// columns, four labels each for text, date, numeric and check box, are capped at 15
    /// characters.
    /// </summary>
    public String UserDefinedTextLabel1
    {
      get
      {
        return (String)_dataRow["USRDFPR1"];
      }
      set
      {
        if (!Object.Equals(value, _dataRow["USRDFPR1"]))
        {
          _dataRow["USRDFPR1"] = value;
          OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
        }
        // The validator reads the column back from the row, so it must run after the write to see
        // the new label.
        ValidateUserDefinedTextLabel1();
      }
    }

    public String UserDefinedTextLabel2
    {
      get
      {
        return (String)_dataRow["USRDRPR2"];
      }
      set
      {
        if (!Object.Equals(value, _dataRow["USRDRPR2"]))
        {
          _dataRow["USRDRPR2"] = value;
          OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
        }
        ValidateUserDefinedTextLabel2();
      }
    }

    public String UserDefinedTextLabel3
    {
      get
      {
        return (String)_dataRow["USRDRPR3"];
      }
      set
      {
        if (!Object.Equals(value, _dataRow["USRDRPR3"]))
        {
          _dataRow["USRDRPR3"] = value;
          OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
        }
        ValidateUserDefinedTextLabel3();
      }
    }

    public String UserDefinedTextLabel4
    {
      get
      {
        return (String)_dataRow["USRDRPR4"];
      }
      set
      {
        if (!Object.Equals(value, _dataRow["USRDRPR4"]))
        {
          _dataRow["USRDRPR4"] = value;
          OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
        }
        ValidateUserDefinedTextLabel4();
      }
    }

    /// <summary>
    /// The date labels use the USRDRPR5 to USRDRPR8 columns, with the same 15-character cap.
    /// </summary>
    public String UserDefinedDateLabel1
    {
      get
      {
        return (String)_dataRow["USRDRPR5"];
      }
      set
      {
        if (!Object.Equals(value, _dataRow["USRDRPR5"]))
        {
          _dataRow["USRDRPR5"] = value;
          OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
        }
        ValidateUserDefinedDateLabel1();
      }
    }

    public String UserDefinedDateLabel2
    {
      get
      {
        return (String)_dataRow["USRDRPR6"];
      }
      set
      {
        if (!Object.Equals(value, _dataRow["USRDRPR6"]))
        {
          _dataRow["USRDRPR6"] = value;
          OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
        }
        ValidateUserDefinedDateLabel2();
      }
    }

    public String UserDefinedDateLabel3
    {
      get
      {
        return (String)_dataRow["USRDRPR7"];
      }
      set
      {
        if (!Object.Equals(value, _dataRow["USRDRPR7"]))
        {
          _dataRow["USRDRPR7"] = value;
          OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
        }
        ValidateUserDefinedDateLabel3();
      }
    }

    public String UserDefinedDateLabel4
    {
      get
      {
        return (String)_dataRow["USRDRPR8"];
      }
      set
      {
        if (!Object.Equals(value, _dataRow["USRDRPR8"]))
        {
          _dataRow["USRDRPR8"] = value;
          OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
        }
        ValidateUserDefinedDateLabel4();
      }
    }

    /// <summary>
    /// The numeric labels use USRDRPR9 and USRDRP10 to USRDRP12, again capped at 15 characters.
    /// </summary>
    public String UserDefinedNumericLabel1
    {
      get
      {
        return (String)_dataRow["USRDRPR9"];
      }
      set
      {
        if (!Object.Equals(value, _dataRow["USRDRPR9"]))
        {
          _dataRow["USRDRPR9"] = value;
          OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
        }
        ValidateUserDefinedNumericLabel1();
      }
    }

    public String UserDefinedNumericLabel2
    {
      get
      {
        return (String)_dataRow["USRDRP10"];
      }
      set
      {
        if (!Object.Equals(value, _dataRow["USRDRP10"]))
        {
          _dataRow["USRDRP10"] = value;
          OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
        }
        ValidateUserDefinedNumericLabel2();
      }
    }

    public String UserDefinedNumericLabel3
    {
      get
      {
        return (String)_dataRow["USRDRP11"];
      }
      set
      {
        if (!Object.Equals(value, _dataRow["USRDRP11"]))
        {
          _dataRow["USRDRP11"] = value;
          OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
        }
        ValidateUserDefinedNumericLabel3();
      }
    }

    public String UserDefinedNumericLabel4
    {
      get
      {
        return (String)_dataRow["USRDRP12"];
      }
      set
      {
        if (!Object.Equals(value, _dataRow["USRDRP12"]))
        {
          _dataRow["USRDRP12"] = value;
          OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
        }
        ValidateUserDefinedNumericLabel4();
      }
    }

    /// <summary>
    /// The check-box labels use USRDFPR13 to USRDFPR16, with the same 15-character limit.
    /// </summary>
    public String UserDefinedCheckBoxLabel1
    {
      get
      {
        return (String)_dataRow["USRDFPR13"];
      }
      set
      {
        if (!Object.Equals(value, _dataRow["USRDFPR13"]))
        {
          _dataRow["USRDFPR13"] = value;
          OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
        }
        ValidateUserDefinedCheckBoxLabel1();
      }
    }

    public String UserDefinedCheckBoxLabel2
    {
      get
      {
        return (String)_dataRow["USRDFPR14"];
      }
      set
      {
        if (!Object.Equals(value, _dataRow["USRDFPR14"]))
        {
          _dataRow["USRDFPR14"] = value;
          OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
        }
        ValidateUserDefinedCheckBoxLabel2();
      }
    }

    public String UserDefinedCheckBoxLabel3
    {
      get
      {
        return (String)_dataRow["USRDFPR15"];
      }
      set
      {
        if (!Object.Equals(value, _dataRow["USRDFPR15"]))
        {
          _dataRow["USRDFPR15"] = value;
          OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
        }
        ValidateUserDefinedCheckBoxLabel3();
      }
    }

    public String UserDefinedCheckBoxLabel4
    {
      get
      {
        return (String)_dataRow["USRDFPR16"];
      }
      set
      {
        if (!Object.Equals(value, _dataRow["USRDFPR16"]))
        {
          _dataRow["USRDFPR16"] = value;
          OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
        }
        ValidateUserDefinedCheckBoxLabel4();
      }
    }

    /// <summary>
    /// The User_Defined_Prompt01 to 08 columns back a second set of labels, and their validators
    /// allow up to 30 characters instead of 15.
    /// </summary>
    public String UserDefinedTextLabel01
    {
      get
      {
        return (String)_dataRow["User_Defined_Prompt01"];
      }
      set
      {
        if (!Object.Equals(value, _dataRow["User_Defined_Prompt01"]))
        {
          _dataRow["User_Defined_Prompt01"] = value;
          OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
        }
        ValidateUserDefinedTextLabel01();
      }
    }

    public String UserDefinedTextLabel02
    {
      get
      {
        return (String)_dataRow["User_Defined_Prompt02"];
      }
      set
      {
        if (!Object.Equals(value, _dataRow["User_Defined_Prompt02"]))
        {
          _dataRow["User_Defined_Prompt02"] = value;
          OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
        }
        ValidateUserDefinedTextLabel02();
      }
    }

    public String UserDefinedDateLabel01
    {
      get
      {
        return (String)_dataRow["User_Defined_Prompt03"];
      }
      set
      {
        if (!Object.Equals(value, _dataRow["User_Defined_Prompt03"]))
        {
          _dataRow["User_Defined_Prompt03"] = value;
          OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
        }
        ValidateUserDefinedDateLabel01();
      }
    }

    public String UserDefinedDateLabel02
    {
      get
      {
        return (String)_dataRow["User_Defined_Prompt04"];
      }
      set
      {
        if (!Object.Equals(value, _dataRow["User_Defined_Prompt04"]))
        {
          _dataRow["User_Defined_Prompt04"] = value;
          OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
        }
        ValidateUserDefinedDateLabel02();
      }
    }

    public String UserDefinedNumericLabel01
    {
      get
      {
        return (String)_dataRow["User_Defined_Prompt05"];
      }
      set
      {
        if (!Object.Equals(value, _dataRow["User_Defined_Prompt05"]))
        {
          _dataRow["User_Defined_Prompt05"] = value;
          OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
        }
        ValidateUserDefinedNumericLabel01();
      }
    }

    public String UserDefinedNumericLabel02
    {
      get
      {
        return (String)_dataRow["User_Defined_Prompt06"];
      }
      set
      {
        if (!Object.Equals(value, _dataRow["User_Defined_Prompt06"]))
        {
          _dataRow["User_Defined_Prompt06"] = value;
          OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
        }
        ValidateUserDefinedNumericLabel02();
      }
    }

    /// <summary>
    /// The CB labels map to prompts 07 and 08, checked against the same 30-character cap.
    /// </summary>
    public String UserDefinedCBLabel01
    {
      get
      {
        return (String)_dataRow["User_Defined_Prompt07"];
      }
      set
      {
        if (!Object.Equals(value, _dataRow["User_Defined_Prompt07"]))
        {
          _dataRow["User_Defined_Prompt07"] = value;
          OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
        }
        ValidateUserDefinedCBLabel01();
      }
    }

    public String UserDefinedCBLabel02
    {
      get
      {
        return (String)_dataRow["User_Defined_Prompt08"];
      }
      set
      {
        if (!Object.Equals(value, _dataRow["User_Defined_Prompt08"]))
        {
          _dataRow["User_Defined_Prompt08"] = value;
          OnPropertyChange(MethodInfo.GetCurrentMethod().Name);
        }
        ValidateUserDefinedCBLabel02();
      }
    }

    #endregion

    #region Validation methods

    /// <summary>
    /// The checks run in order and return at the first failure, so at most one NextContractNumber
    /// error is recorded per call.
    /// </summary>
    Boolean ValidateNextContractNumber()
    {
      // Clears only this property's errors, so failures from earlier assignments don't pile up
      // under the same key.
      ClearDataErrors("NextContractNumber");
      String contractCtrlNum = (String)_dataRow["ME_Contract_Number"];
      // Emptiness is tested on the trimmed text, so "   " counts as missing. The length cap below
      // counts the untrimmed characters, spaces included.
      if (contractCtrlNum.Trim().Length == 0)
      {
        AddDataError(new RCBDataException("NextContractNumber", Warnings.IsRequired));
        return false;
      }
      if (contractCtrlNum.Length > 20)
      {
        AddDataError(new RCBDataException("NextContractNumber", Warnings.LengthCannotBeGreaterThan20Chars));
        return false;
      }
      // If IncrementString returns its input unchanged, the number cannot advance to a next value,
      // so it is rejected.
      if (contractCtrlNum == RCBUtils.IncrementString(contractCtrlNum))
      {
        AddDataError(new RCBDataException("NextContractNumber", Warnings.NextContractNumberCanNotBeIncremented));
        return false;
      }
      return true;
    }

    /// <summary>
    /// The required and length checks come first, so the lookup script runs only for a non-blank ID
    /// of at most 15 characters.
    /// </summary>
    Boolean ValidateProcessHoldId()
    {
      ClearDataErrors("ProcessHoldId");
      String processHoldId = (String)_dataRow["PRCHLDID"];
      // A one-slot handler that receives the single boolean the script returns.
      BoolArrayDataHandler existsHandler = new BoolArrayDataHandler(1);

      if (processHoldId.Trim().Length == 0)
      {
        AddDataError(new RCBDataException("ProcessHoldId", Warnings.IsRequired));
        return false;
      }
      if (processHoldId.Length > 15)
      {
        AddDataError(new RCBDataException("ProcessHoldId", Warnings.LengthCannotBeGreaterThan15Chars));
        return false;
      }
      try
      {
        // The using block disposes the script even when the code returns from inside it after
        // recording an error.
        using (DexScript processHoldScript = _dexApp.CreateScript(existsHandler))
        {
          // The script sets the table's key field to the ID, reads the record, and returns true if
          // the read reports MISSING or false otherwise.
          processHoldScript.Append("'Process Hold ID' of table SOP_Process_Holds_MSTR=");
          // The ID is added with AppendEscapedString, not Append, and forms the right-hand side of
          // the key assignment.
          processHoldScript.AppendEscapedString(processHoldId);
          processHoldScript.Append(";\r\n");
          processHoldScript.Append("get table SOP_Process_Holds_MSTR;\r\n");
          processHoldScript.Append("if err(table SOP_Process_Holds_MSTR)=MISSING then\r\n");
          processHoldScript.AddBooleanReturnStatement("true");
          processHoldScript.Append("else\r\n");
          processHoldScript.AddBooleanReturnStatement("false");
          processHoldScript.Append("end if;\r\n");
          // Executes against the application's main product. When it returns, the script's boolean
          // is in existsHandler.Array[0].
          processHoldScript.Execute(_dexApp.MainProduct);
          // True here means the get reported MISSING, so the ID has no record, and that is the
          // case that records the does-not-exist error.
          if (existsHandler.Array[0])
          {
            AddDataError(new RCBIdDoesNotExistException("ProcessHoldId", Warnings.ProcessHoldIdDoesNotExist));
            return false;

          }
        }
      }
      catch
      {
        // Any exception from creating, building or executing the script becomes a validation-issue
        // error for ProcessHoldId instead of propagating to the caller.
        AddDataError(new RCBDataException("ProcessHoldId", Warnings.ProcessHoldIdValidationIssue));
        return false;
      }
      return true;
    }

    /// <summary>
    /// Only an upper bound of 10 characters is checked. Unlike the contract number and process hold
    /// ID, an empty value is allowed.
    /// </summary>
    Boolean ValidatePasswordToAllowDiscontinuedItemBilling()
    {
      ClearDataErrors("PasswordToAllowDiscontinuedItemBilling");
      String passwordToAllowDiscontinuedItemBilling = (String)_dataRow["MEAllowDiscontinuedItems"];
      if (passwordToAllowDiscontinuedItemBilling.Length > 10)
      {
        AddDataError(new RCBDataException("PasswordToAllowDiscontinuedItemBilling", Warnings.LengthCannotBeGreaterThan10Chars));
        return false;
      }
      return true;
    }

    /// <summary>
    /// Same 10-character check for the inactive-customer password.
    /// </summary>
    Boolean ValidatePasswordToAllowInactiveCustomerBilling()
    {
      ClearDataErrors("PasswordToAllowInactiveCustomerBilling");
      String passwordToAllowInactiveCustomerBilling = (String)_dataRow["MEAllowInactiveCustomers"];
      if (passwordToAllowInactiveCustomerBilling.Length > 10)
      {
        AddDataError(new RCBDataException("PasswordToAllowInactiveCustomerBilling", Warnings.LengthCannotBeGreaterThan10Chars));
        return false;
      }
      return true;
    } 

    /// <summary>
    /// Same 10-character check for the customer-on-hold password.
    /// </summary>
    Boolean ValidatePasswordToAllowCustomerOnHoldBilling()
    {
      ClearDataErrors("PasswordToAllowCustomerOnHoldBilling");
      String passwordToAllowCustomerOnHoldBilling = (String)_dataRow["MEProcessCustomerHold"];
      if (passwordToAllowCustomerOnHoldBilling.Length > 10)
      {
        AddDataError(new RCBDataException("PasswordToAllowCustomerOnHoldBilling", Warnings.LengthCannotBeGreaterThan10Chars));
        return false;
      }
      return true;
    } 

    /// <summary>
    /// ExtEnum.IsDefined tests the raw Int16 against RolldownBehaviour. This catches values that
    /// reached the row by casting an out-of-range number to the enum.
    /// </summary>
    Boolean ValidateTrackCustomerCardChanges()
    {
      ClearDataErrors("TrackCustomerCardChanges");
      Int16 trackCustomerCardChanges = (Int16)_dataRow["ME_Update_Contract_From_"];
      if (!ExtEnum.IsDefined<RolldownBehaviour>(trackCustomerCardChanges))
      {
        AddDataError(new RCBDataException("TrackCustomerCardChanges", Warnings.InvalidRolldownBehaviour));
        return false;
      }
      return true;
    } 

    /// <summary>
    /// Same test for the item-card column, recorded under TrackItemCardChanges.
    /// </summary>
    Boolean ValidateTrackItemCardChanges()
    {
      ClearDataErrors("TrackItemCardChanges");
      Int16 trackItemCardChanges = (Int16)_dataRow["ME_Update_Contr_ItemRG"];
      if (!ExtEnum.IsDefined<RolldownBehaviour>(trackItemCardChanges))
      {
        AddDataError(new RCBDataException("TrackItemCardChanges", Warnings.InvalidRolldownBehaviour));
        return false;
      }
      return true;
    } 

    /// <summary>
    /// Tests ME_Billing_Options_RG against BillingCycleType and records InvalidBillingCycleType
    /// under the property's name.
    /// </summary>
    Boolean ValidateBillingCycleType()
    {
      ClearDataErrors("BillingCycleType");
      Int16 billingCycleType = (Int16)_dataRow["ME_Billing_Options_RG"];
      if (!ExtEnum.IsDefined<BillingCycleType>(billingCycleType))
      {
        AddDataError(new RCBDataException("BillingCycleType", Warnings.InvalidBillingCycleType));
        return false;
      }
      return true;
    }


    /// <summary>
    /// Errors are cleared and recorded under "RoundTo", the property name, not under the method's
    /// own name.
    /// </summary>
    Boolean ValidateRoundingTo()
    {
      ClearDataErrors("RoundTo");
      Int16 roundto = (Int16)_dataRow["ROUNDTO"];
      if (!ExtEnum.IsDefined<RoundingTo>(roundto))
      {
        AddDataError(new RCBDataException("RoundTo", Warnings.RoundTo));
        return false;
      }
      return true;
    } 

    /// <summary>
    /// Tests ROUNDHOW against RoundHow and records the RoundHow warning on failure.
    /// </summary>
    Boolean ValidateRoundHow()
    {
      ClearDataErrors("RoundHow");
      Int16 roundHow = (Int16)_dataRow["ROUNDHOW"];
      if (!ExtEnum.IsDefined<RoundHow>(roundHow))
      {
        AddDataError(new RCBDataException("RoundHow", Warnings.RoundHow));
        return false;
      }
      return true;
    } 

    /// <summary>
    /// Tests the ProrateTo column against ProrateTo and records the ProrateTo warning on failure.
    /// </summary>
    Boolean ValidateProrateTo()
    {
      ClearDataErrors("ProrateTo");
      Int16 prorateTo = (Int16)_dataRow["ProrateTo"];
      if (!ExtEnum.IsDefined<ProrateTo>(prorateTo))
      {
        AddDataError(new RCBDataException("ProrateTo", Warnings.ProrateTo));
        return false;
      }
      return true;
    } 

    /// <summary>
    /// Reads the ProrateHow column as Int16 and records the ProrateHow warning when
    /// ExtEnum.IsDefined rejects it.
    /// </summary>
    Boolean ValidateProrateHow()
    {
      ClearDataErrors("ProrateHow");
      Int16 prorateAT = (Int16)_dataRow["ProrateHow"];
      if (!ExtEnum.IsDefined<RoundHow>(prorateAT))
      {
        AddDataError(new RCBDataException("ProrateHow", Warnings.ProrateHow));
        return false;
      }
      return true;
    }

    /// <summary>
    /// Each 15-character label validator has this shape: clear the property's errors, read its
    /// column, and record LengthCannotBeGreaterThan15Chars when the text is longer. A 16-character
    /// label fails, and an empty one passes.
    /// </summary>
    Boolean ValidateUserDefinedTextLabel1()
    {
      ClearDataErrors("UserDefinedTextLabel1");
      String userDefinedTextLabel1 = (String)_dataRow["USRDFPR1"];
      if (userDefinedTextLabel1.Length > 15)
      {
        AddDataError(new RCBDataException("UserDefinedTextLabel1", Warnings.LengthCannotBeGreaterThan15Chars));
        return false;
      }
      return true;
    }

    Boolean ValidateUserDefinedTextLabel2()
    {
      ClearDataErrors("UserDefinedTextLabel2");
      String userDefinedTextLabel2 = (String)_dataRow["USRDRPR2"];
      if (userDefinedTextLabel2.Length > 15)
      {
        AddDataError(new RCBDataException("UserDefinedTextLabel2", Warnings.LengthCannotBeGreaterThan15Chars));
        return false;
      }
      return true;
    }

    Boolean ValidateUserDefinedTextLabel3()
    {
      ClearDataErrors("UserDefinedTextLabel3");
      String userDefinedTextLabel3 = (String)_dataRow["USRDRPR3"];
      if (userDefinedTextLabel3.Length > 15)
      {
        AddDataError(new RCBDataException("UserDefinedTextLabel3", Warnings.LengthCannotBeGreaterThan15Chars));
        return false;
      }
      return true;
    }

    Boolean ValidateUserDefinedTextLabel4()
    {
      ClearDataErrors("UserDefinedTextLabel4");
      String userDefinedTextLabel4 = (String)_dataRow["USRDRPR4"];
      if (userDefinedTextLabel4.Length > 15)
      {
        AddDataError(new RCBDataException("UserDefinedTextLabel4", Warnings.LengthCannotBeGreaterThan15Chars));
        return false;
      }
      return true;
    }

    Boolean ValidateUserDefinedDateLabel1()
    {
      ClearDataErrors("UserDefinedDateLabel1");
      String userDefinedDateLabel1 = (String)_dataRow["USRDRPR5"];
      if (userDefinedDateLabel1.Length > 15)
      {
        AddDataError(new RCBDataException("UserDefinedDateLabel1", Warnings.LengthCannotBeGreaterThan15Chars));
        return false;
      }
      return true;
    }

    Boolean ValidateUserDefinedDateLabel2()
    {
      ClearDataErrors("UserDefinedDateLabel2");
      String userDefinedDateLabel2 = (String)_dataRow["USRDRPR6"];
      if (userDefinedDateLabel2.Length > 15)
      {
        AddDataError(new RCBDataException("UserDefinedDateLabel2", Warnings.LengthCannotBeGreaterThan15Chars));
        return false;
      }
      return true;
    }

    Boolean ValidateUserDefinedDateLabel3()
    {
      ClearDataErrors("UserDefinedDateLabel3");
      String userDefinedDateLabel3 = (String)_dataRow["USRDRPR7"];
      if (userDefinedDateLabel3.Length > 15)
      {
        AddDataError(new RCBDataException("UserDefinedDateLabel3", Warnings.LengthCannotBeGreaterThan15Chars));
        return false;
      }
      return true;
    }

    Boolean ValidateUserDefinedDateLabel4()
    {
      ClearDataErrors("UserDefinedDateLabel4");
      String userDefinedDateLabel4 = (String)_dataRow["USRDRPR8"];
      if (userDefinedDateLabel4.Length > 15)
      {
        AddDataError(new RCBDataException("UserDefinedDateLabel4", Warnings.LengthCannotBeGreaterThan15Chars));
        return false;
      }
      return true;
    }

    Boolean ValidateUserDefinedNumericLabel1()
    {
      ClearDataErrors("UserDefinedNumericLabel1");
      String userDefinedNumericLabel1 = (String)_dataRow["USRDRPR9"];
      if (userDefinedNumericLabel1.Length > 15)
      {
        AddDataError(new RCBDataException("UserDefinedNumericLabel1", Warnings.LengthCannotBeGreaterThan15Chars));
        return false;
      }
      return true;
    }

    Boolean ValidateUserDefinedNumericLabel2()
    {
      ClearDataErrors("UserDefinedNumericLabel2");
      String userDefinedNumericLabel2 = (String)_dataRow["USRDRP10"];
      if (userDefinedNumericLabel2.Length > 15)
      {
        AddDataError(new RCBDataException("UserDefinedNumericLabel2", Warnings.LengthCannotBeGreaterThan15Chars));
        return false;
      }
      return true;
    }

    Boolean ValidateUserDefinedNumericLabel3()
    {
      ClearDataErrors("UserDefinedNumericLabel3");
      String userDefinedNumericLabel3 = (String)_dataRow["USRDRP11"];
      if (userDefinedNumericLabel3.Length > 15)
      {
        AddDataError(new RCBDataException("UserDefinedNumericLabel3", Warnings.LengthCannotBeGreaterThan15Chars));
        return false;
      }
      return true;
    }

    Boolean ValidateUserDefinedNumericLabel4()
    {
      ClearDataErrors("UserDefinedNumericLabel4");
      String userDefinedNumericLabel4 = (String)_dataRow["USRDRP12"];
      if (userDefinedNumericLabel4.Length > 15)
      {
        AddDataError(new RCBDataException("UserDefinedNumericLabel4", Warnings.LengthCannotBeGreaterThan15Chars));
        return false;
      }
      return true;
    }

    Boolean ValidateUserDefinedCheckBoxLabel1()
    {
      ClearDataErrors("UserDefinedCheckBoxLabel1");
      String userDefinedCheckBoxLabel1 = (String)_dataRow["USRDFPR13"];
      if (userDefinedCheckBoxLabel1.Length > 15)
      {
        AddDataError(new RCBDataException("UserDefinedCheckBoxLabel1", Warnings.LengthCannotBeGreaterThan15Chars));
        return false;
      }
      return true;
    }

    Boolean ValidateUserDefinedCheckBoxLabel2()
    {
      ClearDataErrors("UserDefinedCheckBoxLabel2");
      String userDefinedCheckBoxLabel2 = (String)_dataRow["USRDFPR14"];
      if (userDefinedCheckBoxLabel2.Length > 15)
      {
        AddDataError(new RCBDataException("UserDefinedCheckBoxLabel2", Warnings.LengthCannotBeGreaterThan15Chars));
        return false;
      }
      return true;
    }

    Boolean ValidateUserDefinedCheckBoxLabel3()
    {
      ClearDataErrors("UserDefinedCheckBoxLabel3");
      String userDefinedCheckBoxLabel3 = (String)_dataRow["USRDFPR15"];
      if (userDefinedCheckBoxLabel3.Length > 15)
      {
        AddDataError(new RCBDataException("UserDefinedCheckBoxLabel3", Warnings.LengthCannotBeGreaterThan15Chars));
        return false;
      }
      return true;
    }

    /// <summary>
    /// Reads USRDFPR16, the fourth check-box label's column, and reports under
    /// UserDefinedCheckBoxLabel4.
    /// </summary>
    Boolean ValidateUserDefinedCheckBoxLabel4()
    {
      ClearDataErrors("UserDefinedCheckBoxLabel4");
      String userDefinedCheckBoxLabel2 = (String)_dataRow["USRDFPR16"];
      if (userDefinedCheckBoxLabel2.Length > 15)
      {
        AddDataError(new RCBDataException("UserDefinedCheckBoxLabel4", Warnings.LengthCannotBeGreaterThan15Chars));
        return false;
      }
      return true;
    }

    /// <summary>
    /// Each 30-character label validator has this shape, reporting
    /// LengthCannotBeGreaterThan30Chars. A 31-character prompt fails, and an empty one passes.
    /// </summary>
    Boolean ValidateUserDefinedTextLabel01()
    {
      ClearDataErrors("UserDefinedTextLabel01");
      String userDefinedTextLabel01 = (String)_dataRow["User_Defined_Prompt01"];
      if (userDefinedTextLabel01.Length > 30)
      {
        AddDataError(new RCBDataException("UserDefinedTextLabel01", Warnings.LengthCannotBeGreaterThan30Chars));
        return false;
      }
      return true;
    }

    Boolean ValidateUserDefinedTextLabel02()
    {
      ClearDataErrors("UserDefinedTextLabel02");
      String userDefinedTextLabel02 = (String)_dataRow["User_Defined_Prompt02"];
      if (userDefinedTextLabel02.Length > 30)
      {
        AddDataError(new RCBDataException("UserDefinedTextLabel02", Warnings.LengthCannotBeGreaterThan30Chars));
        return false;
      }
      return true;
    }

    Boolean ValidateUserDefinedDateLabel01()
    {
      ClearDataErrors("UserDefinedDateLabel01");
      String userDefinedTextLabel03 = (String)_dataRow["User_Defined_Prompt03"];
      if (userDefinedTextLabel03.Length > 30)
      {
        AddDataError(new RCBDataException("UserDefinedDateLabel01", Warnings.LengthCannotBeGreaterThan30Chars));
        return false;
      }
      return true;
    }

    Boolean ValidateUserDefinedDateLabel02()
    {
      ClearDataErrors("UserDefinedDateLabel02");
      String userDefinedTextLabel04 = (String)_dataRow["User_Defined_Prompt04"];
      if (userDefinedTextLabel04.Length > 30)
      {
        AddDataError(new RCBDataException("UserDefinedDateLabel02", Warnings.LengthCannotBeGreaterThan30Chars));
        return false;
      }
      return true;
    }
   
    Boolean ValidateUserDefinedNumericLabel01()
    {
      ClearDataErrors("UserDefinedNumericLabel01");
      String userDefinedTextLabel05 = (String)_dataRow["User_Defined_Prompt05"];
      if (userDefinedTextLabel05.Length > 30)
      {
        AddDataError(new RCBDataException("UserDefinedNumericLabel01", Warnings.LengthCannotBeGreaterThan30Chars));
        return false;
      }
      return true;
    }

    Boolean ValidateUserDefinedNumericLabel02()
    {
      ClearDataErrors("UserDefinedNumericLabel02");
      String userDefinedTextLabel06 = (String)_dataRow["User_Defined_Prompt06"];
      if (userDefinedTextLabel06.Length > 30)
      {
        AddDataError(new RCBDataException("UserDefinedNumericLabel02", Warnings.LengthCannotBeGreaterThan30Chars));
        return false;
      }
      return true;
    }

    Boolean ValidateUserDefinedCBLabel01()
    {
      ClearDataErrors("UserDefinedCBLabel01");
      String userDefinedTextLabel07 = (String)_dataRow["User_Defined_Prompt07"];
      if (userDefinedTextLabel07.Length > 30)
      {
        AddDataError(new RCBDataException("UserDefinedCBLabel01", Warnings.LengthCannotBeGreaterThan30Chars));
        return false;
      }
      return true;
    }

    Boolean ValidateUserDefinedCBLabel02()
    {
      ClearDataErrors("UserDefinedCBLabel02");
      String userDefinedTextLabel08 = (String)_dataRow["User_Defined_Prompt08"];
      if (userDefinedTextLabel08.Length > 30)
      {
        AddDataError(new RCBDataException("UserDefinedCBLabel02", Warnings.LengthCannotBeGreaterThan30Chars));
        return false;
      }
      return true;
    }


    #endregion

    /// <summary>
    /// Runs every field validator whether or not earlier ones failed, and returns true only when
    /// all pass. It is the one place all errors are recomputed together.
    /// </summary>
    public Boolean Validate()
    {
      Boolean isValid = true;
      // Clearing everything first also removes the previous run's summary error. No per-field
      // validator would clear that error, because it is keyed by the empty string.
      ClearDataErrors();
      // &= on Booleans evaluates both sides, so each later validator still runs and records its
      // own errors after one has failed. A short-circuiting && would stop at the first failure and
      // hide the rest.
      isValid &= ValidateNextContractNumber();
      // The process-hold validator executes a Dexterity script, so every Validate call performs
      // that lookup as well.
      isValid &= ValidateProcessHoldId();
      isValid &= ValidatePasswordToAllowDiscontinuedItemBilling();
      isValid &= ValidatePasswordToAllowInactiveCustomerBilling();
      isValid &= ValidatePasswordToAllowCustomerOnHoldBilling();
      isValid &= ValidateTrackCustomerCardChanges();
      isValid &= ValidateTrackItemCardChanges(); 
      isValid &= ValidateBillingCycleType();
      isValid &= ValidateRoundingTo();
      isValid &= ValidateRoundHow();
      isValid &= ValidateProrateTo();
      isValid &= ValidateProrateHow();
      isValid &= ValidateUserDefinedTextLabel1();
      isValid &= ValidateUserDefinedTextLabel2();
      isValid &= ValidateUserDefinedTextLabel3();
      // The order of the label checks has no effect on the result, since each validator clears and
      // records only its own key.
      isValid &= ValidateUserDefinedDateLabel4();
      isValid &= ValidateUserDefinedTextLabel4();
      isValid &= ValidateUserDefinedDateLabel1();
      isValid &= ValidateUserDefinedDateLabel2();
      isValid &= ValidateUserDefinedDateLabel3();
      isValid &= ValidateUserDefinedNumericLabel1();
      isValid &= ValidateUserDefinedNumericLabel2();
      isValid &= ValidateUserDefinedNumericLabel3();
      isValid &= ValidateUserDefinedNumericLabel4();
      isValid &= ValidateUserDefinedCheckBoxLabel1();
      isValid &= ValidateUserDefinedCheckBoxLabel2();
      isValid &= ValidateUserDefinedCheckBoxLabel3();
      isValid &= ValidateUserDefinedCheckBoxLabel4();
      isValid &= ValidateUserDefinedTextLabel01();
      isValid &= ValidateUserDefinedTextLabel02();
      isValid &= ValidateUserDefinedDateLabel01();
      isValid &= ValidateUserDefinedDateLabel02();
      isValid &= ValidateUserDefinedNumericLabel01();
      isValid &= ValidateUserDefinedNumericLabel02();
      isValid &= ValidateUserDefinedCBLabel01();
      isValid &= ValidateUserDefinedCBLabel02();
      // The summary error is added only after all the field errors are in place, so callers see
      // both the details and the overall failure.
      if (!isValid)
      {
        // The key is empty because this error belongs to the whole object. Its text is
        // Warnings.DataObjectHasErrors with Messages.SetupOptions substituted.
        AddDataError(new RCBDataException("", String.Format(Warnings.DataObjectHasErrors, Messages.SetupOptions)));
      }
      return isValid;
    }
  }
}
