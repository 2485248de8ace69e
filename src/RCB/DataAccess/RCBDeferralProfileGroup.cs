/*
 * Wraps one row of a deferral-profile-group DataTable as a bindable, editable object, and pairs it
 * with an abstract factory that creates objects, loads one by id and saves it. The factory passes
 * in the table and a row index. For a new row the constructor fills the id and description columns
 * with empty strings, so the string getters and the validators can read them. Setters normalise
 * the value, write it, raise PropertyChanged on a real change, then validate and throw
 * RCBDataException on a bad value, which by then is already in the row.
 */
using System;
using System.Reflection;
using System.Data;
using Jalvanix.DexToNET;
using System.ComponentModel;
using RCB.DataAccess;

namespace RCB.DataAccess
{
	public abstract class RCBDeferralProfileGroupFactory
	{
        protected RCBDeferralProfileGroupFactory()
        {
        }

		public abstract RCBDataSession RCBDataSession {get;}

		public abstract RCBDeferralProfileGroup New();

		public abstract RCBDeferralProfileGroup Load(string deferralProfileGroupId);
		public abstract void Save(RCBDeferralProfileGroup deferralProfileGroup);
	}


	public abstract class RCBDeferralProfileGroup : INotifyPropertyChanged, IEditableObject
	{
		/// <summary>
		/// Constructor
		/// </summary>
        internal RCBDeferralProfileGroup(RCBDeferralProfileGroupFactory factory, DataTable table, int tableRowIndex)
        {
            _factory = factory;
            _table = table;
            _tableRowIndex = tableRowIndex;
            _dataRow = table.Rows[tableRowIndex];

			// Only Added rows are seeded; a loaded row keeps its stored values.
			if (IsNew)
			{
				// initialize input only fields here
				_dataRow["DeferralProfileGroupID"] = "";
				_dataRow["DeferralProfileGroupDesc"] = "";
			}
        }

        public event PropertyChangedEventHandler PropertyChanged;

        internal DataTable DataTable
        {
            get { return _table; }
        }

        public bool IsNew
        {
            get { return _dataRow.RowState == DataRowState.Added; }
        }

        public bool IsChanged
        {
            get
            {
                return _dataRow.RowState == DataRowState.Modified || IsNew;
            }
        }

        /// <summary>
        /// Lets subclasses reach the factory that built this object, and through it the data
        /// session.
        /// </summary>
        protected RCBDeferralProfileGroupFactory Factory
        {
            get { return _factory; }
        }

        public string DeferralProfileGroupId
        {
            get { return (string)_dataRow["DeferralProfileGroupID"]; }
			set
			{
                value = RCBUtils.FormatValue(FormatOptions.Alphanumeric, value);
				// An equal value skips both the write and the event, but the id is still validated
				// below.
				if (!object.Equals(value, _dataRow["DeferralProfileGroupID"]))
				{
					_dataRow["DeferralProfileGroupID"] = value;
					((IEditableObject)this).CancelEdit();								
					OnChange("DeferralProfileGroupId");
				}
				ValidateDeferralProfileGroupId();
			}
        }

        public string Description
        {
            get { return (string)_dataRow["DeferralProfileGroupDesc"]; }
			set
			{
                value = RCBUtils.FormatValue(FormatOptions.Alphanumeric, value);
				if (!object.Equals(value, _dataRow["DeferralProfileGroupDesc"]))
				{
					_dataRow["DeferralProfileGroupDesc"] = value;
					OnChange("Description");
				}
				ValidateDescription();
			}
        }

        public void OnChange(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

// <!-- Validations go here -->
		
		void ValidateDeferralProfileGroupId()
		{
			string deferralProfileGroupId = (string)_dataRow["DeferralProfileGroupID"];
			// A blank id fails as required; otherwise the untrimmed length may be at most 15, so a
			// 15-character id passes and a 16-character one fails.
			if (deferralProfileGroupId.Trim().Length == 0)
			{
				throw new RCBDataException("DeferralProfileGroupID", Warnings.IsRequired);
			}
			else if (deferralProfileGroupId.Length > 15)
			{
				throw new RCBDataException("DeferralProfileGroupID", Warnings.LengthCannotBeGreaterThan15Chars);
			}
		}

        void ValidateDescription()
        {
            string description = (string)_dataRow["DeferralProfileGroupDesc"];
			// The description may be empty; only a length over 64 characters is rejected.
			if (description.Length > 64)
			{
				throw new RCBDataException("DeferralProfileGroupDesc", Warnings.LengthCannotBeGreaterThan64Chars);
			}
		}

		#region IEditableObject Members

		/// <summary>
		/// The edit hooks take no action: setters write into _dataRow immediately, so the row's
		/// RowState is the only record of a change.
		/// </summary>
		void IEditableObject.BeginEdit()
		{
		}

		void IEditableObject.CancelEdit()
		{
		}

		void IEditableObject.EndEdit()
		{
		}

		#endregion

        #region Member variables
        DataTable _table;
        int _tableRowIndex;
        /// <summary>
        /// _dataRow is the live row in _table; IsNew and IsChanged read its RowState.
        /// </summary>
        DataRow _dataRow;
        RCBDeferralProfileGroupFactory _factory;
        #endregion
	}
}
