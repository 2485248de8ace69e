/*
 * Read-only wrapper over one row of a deferral-setup table, built on RCBDataObject so it can carry
 * data errors like the other objects. It exposes two settings as shorts read straight from the
 * row.
 */
using System.Data;
using Jalvanix.DexToNET;
using RCB.DataAccess;

namespace RCB.DataAccess
{
	public abstract class RCBDeferralSetup : RCBDataObject
	{
		/// <summary>
		/// Constructor
		/// </summary>
        internal RCBDeferralSetup(DexApplication dexApp, DataTable table, int tableRowIndex)
        {
            _dexApp = dexApp;
            _table = table;
            _tableRowIndex = tableRowIndex;
            _dataRow = table.Rows[tableRowIndex];
        }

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

        public short SalesPostingType
        {
            // Unboxing to short needs an Int16 column; a DBNull or a value of another numeric type
            // throws InvalidCastException.
            get { return (short)_dataRow["PP_RM_Initial_Posting"]; }
        }

        public short PPCalculationMethod
        {
            get { return (short)_dataRow["PP_Calculation_Method"]; }
        }

        #region Member variables
        DataTable _table;
        int _tableRowIndex;
        DataRow _dataRow;
        DexApplication _dexApp;
        #endregion
	}
}
