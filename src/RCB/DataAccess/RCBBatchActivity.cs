/*
 * Wraps one row of a batch-activity DataTable as a bindable object, and pairs it with an abstract
 * factory that creates, loads, saves and clears such objects. A factory subclass builds the table
 * and passes a row index to the internal constructor. From then on every property reads and writes
 * that DataRow directly, so the table holds the edits and the row's RowState drives IsNew and
 * IsChanged. Setters normalise the value, write it, raise PropertyChanged only on a real change,
 * and then validate, throwing RCBDataException on a bad value. GetErrors runs the same checks but
 * collects the failures instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Data;
using Jalvanix.DexToNET;
using System.ComponentModel;
using RCB.DataAccess;
using Jalvanix.DexToNET.Handlers;

namespace RCB.DataAccess
{
	/// <summary>
	/// Load takes no key, so which row it returns is decided entirely by the subclass.
	/// </summary>
	public abstract class RCBBatchActivityFactory
	{
        protected RCBBatchActivityFactory()
        {
        }

		public abstract RCBDataSession RCBDataSession {get;}

		public abstract RCBBatchActivity New();

		public abstract RCBBatchActivity Load();

		public abstract void Save(RCBBatchActivity batchActivity);

		public abstract void Clear();
	}


	public abstract class RCBBatchActivity : INotifyPropertyChanged
	{
		/// <summary>
		/// Constructor
		/// </summary>
        internal RCBBatchActivity(DexApplication dexApp, DataTable table, int tableRowIndex)
        {
            // _dataRow keeps the DataRow object itself, so it stays on the same record even if
            // other rows are added to or removed from the table.
            _dexApp = dexApp;
            _table = table;
            _tableRowIndex = tableRowIndex;
            _dataRow = table.Rows[tableRowIndex];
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

        /// <summary>
        /// True for rows added since the last AcceptChanges (IsNew) or modified since then;
        /// Unchanged, Deleted and Detached rows give false.
        /// </summary>
        public bool IsChanged
        {
            get
            {
                return _dataRow.RowState == DataRowState.Modified || IsNew;
            }
        }

        public string BatchNumber
        {
            // The cast needs a string in the column: a DBNull value throws InvalidCastException.
            get { return (string)_dataRow["BACHNUMB"]; }
			set
			{
                value = RCBUtils.FormatValue(FormatOptions.Alphanumeric, value);
				// object.Equals compares the formatted string with the stored value, so assigning
				// the same text again neither touches the row nor raises PropertyChanged.
				if (!object.Equals(value, _dataRow["BACHNUMB"]))
				{
					_dataRow["BACHNUMB"] = value;
					// The event carries the property name, "BatchNumber". This OnChange
					// passes it on unchanged.
					OnChange("BatchNumber");
				}
				// Validation runs after the write and even when nothing changed, so a bad value is
				// already in the row by the time RCBDataException reaches the caller.
				ValidateBatchNumber();
			}
        }

        public string BatchSource
        {
            get { return (string)_dataRow["BCHSOURC"]; }
			set
			{
                value = RCBUtils.FormatValue(FormatOptions.Alphanumeric, value);
				if (!object.Equals(value, _dataRow["BCHSOURC"]))
				{
					_dataRow["BCHSOURC"] = value;
					OnChange("BatchSource");
				}
				ValidateBatchSource();
			}
        }

        /// <summary>
        /// Raises PropertyChanged with the given name; with no handler attached it does nothing.
        /// </summary>
        public void OnChange(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        void ValidateBatchNumber()
        {
			string batchNumber = (string)_dataRow["BACHNUMB"];
          // Blank after trimming counts as missing, but the 15-character limit is checked on the
          // untrimmed length: "ABC" followed by 13 spaces is 16 characters and fails.
          if (batchNumber.Trim().Length == 0)
			{
            throw new RCBDataException("BACHNUMB", Warnings.IsRequired);
          }
          else if (batchNumber.Length > 15)
          {
            throw new RCBDataException("BACHNUMB", Warnings.LengthCannotBeGreaterThan15Chars);
          }
        }

        void ValidateBatchSource()
        {
			string batchSource = (string)_dataRow["BCHSOURC"];
			BoolArrayDataHandler boolArrayDataHandler = new BoolArrayDataHandler(1);

          if (batchSource.Trim().Length == 0)
          {
            throw new RCBDataException("BCHSOURC", Warnings.IsRequired);
          }
          else if (batchSource.Length > 15)
          {
            throw new RCBDataException("BCHSOURC", Warnings.LengthCannotBeGreaterThan15Chars);
          }
        }
        
        /// <summary>
        /// Runs both checks and turns each thrown RCBDataException into a list entry, so the caller
        /// sees every problem at once: an empty array when both pass, otherwise the batch-number
        /// error before the batch-source error.
        /// </summary>
        public RCBDataException[] GetErrors()
        {
            List<RCBDataException> errors = new List<RCBDataException>();
            try
            {
                ValidateBatchNumber();
            }
            catch (RCBDataException ex)
            {
                errors.Add(ex);
            }
            try
            {
                ValidateBatchSource();
            }
            catch (RCBDataException ex)
            {
                errors.Add(ex);
            }
            return errors.ToArray();
        }

        #region Member variables
        DataTable _table;
        int _tableRowIndex;
        /// <summary>
        /// Every property reads and writes through this row, which is the same DataRow the
        /// factory's table holds, so edits show in DataTable at once.
        /// </summary>
        DataRow _dataRow;
        DexApplication _dexApp;
        #endregion
	}
}
