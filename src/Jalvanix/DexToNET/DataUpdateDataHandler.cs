using System.ComponentModel;
using System.Data;

namespace Jalvanix.DexToNET
{
    /// <summary>
    /// This class implements a data handler that allows a DEX table record to be updated.
    /// This handler will return an error message if it retrieves one from the DEX script.
    /// </summary>
    public sealed class DataUpdateDataHandler : IDataHandler
    {
        #region Fields
        /// <summary>
        /// Handler for a record update; keeps the adapter, key and original table, and records any
        /// error text.
        /// </summary>
        private DexDataAdapter _dataAdapter;
        private DexKey _updateKey;
        private DataTable _originalData;
        private DataRow _originalRow;
        private string _errorMessage;
        #endregion Fields

        #region Events
        /// <summary>
        /// This event is fired when the Update method is called and is used to verify that
        /// a record has not been modified since it was retrieved from the database.
        /// </summary>
        internal event CancelEventHandler VerifyIfRecordChanged = null;

        #endregion Events

        #region Public Instance Constructors
        /// <summary>
        /// This constructor associates a DataUpdateDataHandler with an existing DataTable, DataDataAdapter, and
        /// DexKey.
        /// </summary>
        /// <param name="dataAdapter">The DataAdapter that was used to retrieve the data.</param>
        /// <param name="dexUpdateKey">The DexKey that was used to locate the record to update.</param>
        /// <param name="originalData">The DataTable that holds the original record.</param>
        internal DataUpdateDataHandler(DexDataAdapter dataAdapter, DexKey dexUpdateKey, DataTable originalData)
        {
            _dataAdapter = dataAdapter;
            _updateKey = dexUpdateKey;
            _originalData = originalData;
        }
        #endregion Public Instance Constructors

        #region Internal Instance Properties
        /// <summary>
        /// This property contains the DexDataAdapter being used by this DataUpdateDataHandler.
        /// </summary>
        internal DexDataAdapter DataAdapter
        {
            get
            {
                return (_dataAdapter);
            }
        }

        /// <summary>
        /// This property contains the DexKey being used by this DataUpdateDataHandler.
        /// </summary>
        internal DexKey UpdateKey
        {
            get
            {
                return (_updateKey);
            }
        }

        /// <summary>
        /// This property contains the DataTable to update when the DEX script returns.
        /// </summary>
        internal DataTable OriginalData
        {
            get
            {
                return (_originalData);
            }
        }

        /// <summary>
        /// This property contains the record in the OriginalData DataTable being returned or
        /// null if no record is being returned.
        /// </summary>
        internal DataRow OriginalRow
        {
            get
            {
                return (_originalRow);
            }

            set
            {
                _originalRow = value;
            }
        }

        /// <summary>
        /// This property contains the error message returned from a DEX script (or null if no
        /// error was returned).
        /// </summary>
        internal string ErrorMessage
        {
            get
            {
                return (_errorMessage);
            }
        }
        #endregion Internal Instance Properties

        #region Public Instance Methods
        /// <summary>
        /// This method clears the OriginalRow and ErrorMessage properties so that the DataUpdateDataHandler
        /// can be re-used several times.
        /// </summary>
        public void Reset()
        {
            // Clears the row and error so one handler can serve several updates.
            _originalRow = null;
            _errorMessage = null;
        }


        /// <summary>
        /// Updates the record if it hasn't changed since it was read from the database.
        /// </summary>
        /// <returns>bool True if it's ok to update the record or false if it needs to be re-read first.</returns>
        public bool Return()
        {
            // With no listener the answer is false, so the update proceeds without a change check.
            if (VerifyIfRecordChanged != null)
            {
                CancelEventArgs ceArgs = new CancelEventArgs(false);
                VerifyIfRecordChanged(this, ceArgs);
                // A listener sets Cancel to true when the record changed since it was read.
                return ceArgs.Cancel;
            }

            return false;
        }


        /// <summary>
        /// This method is not supported by the DataUpdateDataHandler.
        /// </summary>
        /// <param name="data">The Object being returned from a DEX script.</param>
        public void ReturnObjectValue(System.Object data)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// This method is not supported by the DataUpdateDataHandler.
        /// </summary>
        /// <param name="data">The bool being returned from a DEX script.</param>
        public void ReturnBooleanValue(bool data)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// This method is not supported by the DataUpdateDataHandler.
        /// </summary>
        /// <param name="data">The byte being returned from a DEX script.</param>
        public void ReturnTinyIntegerValue(byte data)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// This method is not supported by the DataUpdateDataHandler.
        /// </summary>
        /// <param name="data">The short being returned from a DEX script.</param>
        public void ReturnIntegerValue(short data)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// This method is not supported by the DataUpdateDataHandler.
        /// </summary>
        /// <param name="data">The int being returned from a DEX script.</param>
        public void ReturnLongValue(int data)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// This method is not supported by the DataUpdateDataHandler.
        /// </summary>
        /// <param name="data">The decimal being returned from a DEX script.</param>
        public void ReturnCurrencyValue(decimal data)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// This method is not supported by the DataUpdateDataHandler.
        /// </summary>
        /// <param name="data">The DateTime being returned from a DEX script.</param>
        public void ReturnDateTimeValue(System.DateTime data)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// This method saves the error message returned from a DEX script.
        /// </summary>
        /// <param name="data">The error message being returned from a DEX script.</param>
        public void ReturnStringValue(string data)
        {
            // Any returned string is kept as the error; a later one replaces an earlier one until
            // Reset.
            _errorMessage = data;
        }

        /// <summary>
        /// This method is not supported by the DataUpdateDataHandler.
        /// </summary>
        /// <param name="shortValue">The short value being returned from a DEX script.</param>
        /// <param name="stringValue">The string being returned from a DEX script.</param>
        public void ReturnIntegerAndStringValue(short shortValue, string stringValue)
        {
            throw new System.NotSupportedException();
        }
        #endregion Public Instance Methods
    }
}
