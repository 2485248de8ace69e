using System.Data;

namespace Jalvanix.DexToNET
{
    /// <summary>
    /// This class implements the IDataHandler interface to provide functionality to 
    /// populate a DataTable returned from a custom DEX script.
    /// </summary>
    public sealed class DataTableDataHandler : IDataHandler
    {
        /// <summary>
        /// Fills a DataTable from script results, one column per returned value, in the table's
        /// column order.
        /// </summary>
        private DataTable _dataTable;
        private DataRow _row;
        private int _maxColumnIndex;
        private int _currentColumnIndex;

        /// <summary>
        /// Use this constructor to connect the DataTableDataHandler to an existing DataTable.
        /// </summary>
        /// <param name="dataTable">The DataTable to connect to.</param>
        internal DataTableDataHandler(DataTable dataTable)
        {
            _dataTable = dataTable;
            // A table with no columns gives -1, so every value completes a row at once.
            _maxColumnIndex = _dataTable.Columns.Count - 1;
            _currentColumnIndex = 0;
            // The row is only built here; it joins the table once its last column is set.
            _row = _dataTable.NewRow();
        }

        /// <summary>
        /// This method is not supported by the DataTableDataHandler.
        /// </summary>
        /// <returns></returns>
        public bool Return()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// This method sets the specified Object into the DataTable.
        /// </summary>
        /// <param name="data">The Object that you want to set into the DataTable.</param>
        public void ReturnObjectValue(object data)
        {
            _row[_currentColumnIndex] = data;

            _currentColumnIndex++;
            CheckForCompletedRow();
        }

        /// <summary>
        /// This method sets the specified bool into the DataTable.
        /// </summary>
        /// <param name="data">The bool value that you want to set into the DataTable.</param>
        public void ReturnBooleanValue(bool data)
        {
            _row[_currentColumnIndex] = data;

            _currentColumnIndex++;
            CheckForCompletedRow();
        }

        /// <summary>
        /// This method sets the specified byte into the DataTable.
        /// </summary>
        /// <param name="data">The byte value that you want to set into the DataTable.</param>
        public void ReturnTinyIntegerValue(byte data)
        {
            _row[_currentColumnIndex] = data;

            _currentColumnIndex++;
            CheckForCompletedRow();
        }

        /// <summary>
        /// This method sets the specified short into the DataTable.
        /// </summary>
        /// <param name="data">The short value that you want to set into the DataTable.</param>
        public void ReturnIntegerValue(short data)
        {
            _row[_currentColumnIndex] = data;

            _currentColumnIndex++;
            CheckForCompletedRow();
        }

        /// <summary>
        /// This method sets the specified int into the DataTable.
        /// </summary>
        /// <param name="data">The int value that you want to set into the DataTable.</param>
        public void ReturnLongValue(int data)
        {
            _row[_currentColumnIndex] = data;

            _currentColumnIndex++;
            CheckForCompletedRow();
        }

        /// <summary>
        /// This method sets the specified decimal into the DataTable.
        /// </summary>
        /// <param name="data">The decimal value that you want to return.</param>
        public void ReturnCurrencyValue(decimal data)
        {
            _row[_currentColumnIndex] = data;

            _currentColumnIndex++;
            CheckForCompletedRow();
        }

        /// <summary>
        /// This method sets the specified DateTime into the DataTable.
        /// </summary>
        /// <param name="data">The DateTime value that you want to set into the DataTable.</param>
        public void ReturnDateTimeValue(System.DateTime data)
        {
            _row[_currentColumnIndex] = data;

            _currentColumnIndex++;
            CheckForCompletedRow();
        }

        /// <summary>
        /// This method sets the specified string into the DataTable.
        /// </summary>
        /// <param name="data">The string value that you want to set into the DataTable.</param>
        public void ReturnStringValue(string data)
        {
            _row[_currentColumnIndex] = data;

            _currentColumnIndex++;
            CheckForCompletedRow();
        }

        /// <summary>
        /// This method sets the specified short and string into the DataTable.
        /// </summary>
        /// <param name="shortValue">The short value that you want to set into the DataTable.</param>
        /// <param name="stringValue">The string value that you want to set into the DataTable.</param>
        public void ReturnIntegerAndStringValue(short shortValue, string stringValue)
        {
            // Fills two columns; if the short lands in the last column, the string's index is out
            // of range.
            _row[_currentColumnIndex] = shortValue;
            _row[_currentColumnIndex + 1] = stringValue;

            // Advancing by two can pass the last index; the row is still added and a fresh row
            // started.
            _currentColumnIndex += 2;
            CheckForCompletedRow();
        }

        // If we have added the last column to the row, add the row to the table and
        // start a new row.
        private void CheckForCompletedRow()
        {
            // Values left over after the final full row stay in an unadded row and are lost.
            if (_currentColumnIndex > _maxColumnIndex)
            {
                if (_row != null)
                {
                    _dataTable.Rows.Add(_row);
                }
                _row = _dataTable.NewRow();
                _currentColumnIndex = 0;
            }
        }
    }
}
