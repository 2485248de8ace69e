/*
 * Read-only view of one invoice-history row, which the factory finds from an invoice number and a
 * document type. The object wraps the row the factory supplies, seeds the contract-number column
 * with an empty string when the row is new, and exposes that contract number. It implements
 * INotifyPropertyChanged and IEditableObject for binding, although its only property has no
 * setter.
 */
using System.Data;
using Jalvanix.DexToNET;
using System.ComponentModel;
using RCB.DataAccess;

namespace RCB.DataAccess
{
	public abstract class RCBInvoiceHistoryFactory
	{
        protected RCBInvoiceHistoryFactory()
        {
        }

        public abstract RCBDataSession RCBDataSession { get; }

        /// <summary>
        /// The subclass selects the row from both arguments together; the document type is passed
        /// as a short.
        /// </summary>
        public abstract RCBInvoiceHistory LoadByInvoiceNumberAndType(string invoiceNumber, short documentType);
	}


	public abstract class RCBInvoiceHistory : INotifyPropertyChanged, IEditableObject
	{
		/// <summary>
		/// Constructor
		/// </summary>
        internal RCBInvoiceHistory(RCBInvoiceHistoryFactory factory, DataTable table, int tableRowIndex)
        {
            _factory = factory;
            _table = table;
            _tableRowIndex = tableRowIndex;
            _dataRow = table.Rows[tableRowIndex];

			// Seeding keeps DBNull out of ME_Contract_Number, which the string cast in
			// ContractNumber would reject.
			if (IsNew)
			{
				// initialize input only fields here
				_dataRow["ME_Contract_Number"] = "";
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

        protected RCBInvoiceHistoryFactory Factory
        {
            get { return _factory; }
        }

        public string ContractNumber
        {
            get { return (string)_dataRow["ME_Contract_Number"]; }
        }

        /// <summary>
        /// No property in this class raises the event, so callers or subclasses invoke this to
        /// signal a change.
        /// </summary>
        public void OnChange(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

		#region IEditableObject Members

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
        DataRow _dataRow;
        RCBInvoiceHistoryFactory _factory;
        #endregion
	}
}
