/*
 * Wraps one DataTable row as a contract class record with an ID and a description, and reports
 * unsaved state from the row's RowState. The constructor finds the row by index and fills both
 * columns with empty strings when the row is new. Each setter formats the value with
 * RCBUtils.FormatValue, writes it and raises PropertyChanged only when it differs from the stored
 * value, and then validates it. Validation runs after the write, so a value that fails validation
 * is already stored in the row when RCBDataException is thrown.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Reflection;

using LannoTro.GPFramework;


namespace RCB.DataAccess
{
	public abstract class RCBContractClass : System.ComponentModel.INotifyPropertyChanged, System.ComponentModel.IEditableObject
	{
		private DataTable                                    _table;
		private int                                          _tableRowIndex;
		private DataRow                                      _dataRow;
		private RCBContractClassFactory                      _factory;

		internal RCBContractClass( RCBContractClassFactory factory, DataTable table, int tableRowIndex)
		{
			_factory                                         = factory;
			_table                                           = table;
			_tableRowIndex                                   = tableRowIndex;
			// The row is looked up once here, and every later read or write goes through _dataRow
			// rather than the index.
			_dataRow                                         = table.Rows[tableRowIndex];
	
			if( IsNew)
			{
                // The getters cast these columns straight to string, and a DBNull value would make
                // that cast throw, so new rows start with empty strings.
                _dataRow["ME_Contract_Class"]               = "";
                _dataRow["Description"]                     = "";
			}
		}

		#region Implementation of INotifyPropertyChanged
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		#endregion

		internal DataTable DataTable
		{
			get
			{
				return _table;
			}
		}
	
		/// <summary>
		/// Returns true if the record is new and not saved, false otherwise.
		/// </summary>
		public bool IsNew
		{
			get
			{
				return _dataRow.RowState.Equals( DataRowState.Added);
			}
		}

		/// <summary>
		/// Returns true if the record has been changed and not saved, false otherwise.
		/// </summary>
		public bool IsChanged
		{
			get
			{
				// A new row counts as changed as well, so an unsaved new record reports true here.
				return _dataRow.RowState.Equals( DataRowState.Modified) || IsNew;
			}
		}

		protected RCBContractClassFactory Factory
		{
			get
			{
				return _factory;
			}
		}

		public string ContractClassId
		{
			get
			{
                string contractId = (string) _dataRow                 ["ME_Contract_Class"];

				return contractId;
			}
			set
			{
				value = RCBUtils.FormatValue( FormatOptions.Alphanumeric, value);

                // When the formatted value equals the stored one, the write and the notification
                // are skipped and the row state is left alone.
                if( !Object.Equals( value, _dataRow         ["ME_Contract_Class"]))
				{
                    _dataRow                                ["ME_Contract_Class"] = value;
					((System.ComponentModel.IEditableObject) this).CancelEdit();

					OnChange( "ContractClassId");
				}

				// This runs even when nothing was written, so setting an empty ID throws every
				// time.
				ValidateContractClassId();
			}
		}

		public string Description
		{
			get
			{
                string description = (string) _dataRow                  ["Description"];

				return description;
			}
			set
			{
				value = RCBUtils.FormatValue( FormatOptions.Alphanumeric, value);

                if( !Object.Equals( value, _dataRow         ["Description"]))
				{
                    _dataRow                                ["Description"] = value;

					OnChange( "Description");
				}

				ValidateDescription();
			}
		}

		public void OnChange( string propertyName)
		{
			if( PropertyChanged != null)
			{
				PropertyChanged( this, new System.ComponentModel.PropertyChangedEventArgs( propertyName));
			}
		}

		private void ValidateContractClassId()
		{
			//
			// Check if we know we've got a column constraint error
			//
            string contractId = (string) _dataRow                            ["ME_Contract_Class"];
			// The trim applies only to the required check. The 15-character limit counts the
			// stored string with its spaces, so "ABC" followed by 13 spaces is 16 characters and
			// throws.
			if( contractId.Trim().Length == 0)
			{
                throw new RCBDataException(                                  "ME_Contract_Class", Warnings.IsRequired);
			}
            else if (contractId.Length > 15)
			{
                throw new RCBDataException(                                  "ME_Contract_Class", Warnings.LengthCannotBeGreaterThan15Chars);
			}
		}


		private void ValidateDescription()
		{
			//
			// Check if we know we've got a column constraint error
			//
            string invNumber = (string) _dataRow                            ["Description"];
            // An empty description is accepted. Only lengths over 64 are rejected, so 65
            // characters throws.
            if (invNumber.Length > 64)
			{
                throw new RCBDataException(                                 "Description", Warnings.LengthCannotBeGreaterThan64Chars);
			}
		}

		void System.ComponentModel.IEditableObject.BeginEdit()
		{
		}

		void System.ComponentModel.IEditableObject.CancelEdit()
		{
		}

		void System.ComponentModel.IEditableObject.EndEdit()
		{
		}

	}

}
