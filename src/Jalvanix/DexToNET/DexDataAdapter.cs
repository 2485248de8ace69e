/*
 * Reads rows of one Dexterity table into a DataTable and writes changed DataTable rows back, by
 * generating script text and running it against the table's product. A caller picks select fields,
 * an optional key and optional range values; InternalGetData turns them into columns and a loop of
 * get statements, with the DataTable handed to a DataTableDataHandler. Update walks the DataTable
 * rows and builds one script per changed row. That script locates the record by its original key
 * values, assigns changed fields, then saves or removes it. A record-changed check re-reads the
 * record through a cloned adapter limited to that key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using Jalvanix.DexToNET.Interface;

namespace Jalvanix.DexToNET
{
	public class DexDataAdapter:ICloneable
	{
		DexTable _table;
		DexKey _selectKey;
		DexSelectFieldCollection _selectFields;
		DexRangeValueCollection _rangeStartValues;
		DexRangeValueCollection _rangeEndValues;

		/// <summary>
		/// _table is assigned before the collections are built because DexSelectFieldCollection
		/// reads Table in its constructor.
		/// </summary>
		public DexDataAdapter(DexTable table)
		{
			_table = table;
			_selectFields = new DexSelectFieldCollection(this);
			_rangeStartValues = new DexRangeValueCollection(this);
			_rangeEndValues = new DexRangeValueCollection(this);
		}

		public DexTable Table
		{
			get { return _table; }
		}

		public DexKey SelectKey
		{
			get { return _selectKey; }
			set { _selectKey = value; }
		}

		public DexSelectFieldCollection SelectFields
		{
			get { return _selectFields; }
		}

		public DexRangeValueCollection RangeStartValues
		{
			get { return _rangeStartValues; }
		}

		public DexRangeValueCollection RangeEndValues
		{
			get { return _rangeEndValues; }
		}

		/// <summary>
		/// A maxRecords of -1 means no limit: no counter local is declared and no count check is
		/// emitted.
		/// </summary>
		public DataTable GetData()
		{
			return InternalGetData(GetDataMode.GetAll,DataOrder.Ascending, -1);
		}

		public DataTable GetData(DataOrder order, int maxRecords)
		{
			return InternalGetData(GetDataMode.GetAll,order, maxRecords);
		}

		public DataTable GetData(DataOrder order)
		{
			return InternalGetData(GetDataMode.GetAll,order, -1);
		}

		public DataTable GetDataByRange(DataOrder order, int maxRecords)
		{
			return InternalGetData(GetDataMode.GetRange,order, maxRecords);
		}

		public DataTable GetDataByRange(DataOrder order)
		{
			return InternalGetData(GetDataMode.GetRange,order, -1);
		}

		private DataTable InternalGetData(GetDataMode action, DataOrder order, int maxRecords)
		{
			DexApplication app = _table.Product.Application;

			List<IDexField> lstFields = new List<IDexField>();
			DataColumn col;
			int i;
			DexKey usingKey;

			usingKey = null;

			DataTable data = new DataTable(_table.Name);
			// Each select field is cast to DexTableField and flattened, and lstFields gains one
			// entry per column in the same order. The return statements emitted later follow
			// lstFields, so column order and the order of returned values stay in step.
			for (i = 0; i < _selectFields.Count; i++)
			{
				foreach (IDexField field in EnumerateFieldAndSubFields((DexTableField)_selectFields[i]))
				{
					lstFields.Add(field);
					// Column name is the flattened physical name, caption the readable name;
					// Update later finds columns by the physical name.
					col = new DataColumn(GetPhysicalFieldName(field));
					col.Caption = GetFormattedFieldName(field);
					col.DataType = field.DataType.SystemDataType;
					data.Columns.Add(col);
				}
			}
			string physicalFieldName;
			if (usingKey != null)
			{

				List<DataColumn> primaryKeyFields = new List<DataColumn>();
				foreach (IDexField field in usingKey.Fields)
				{
					foreach (IDexField subField in EnumerateFieldAndSubFields(field))
					{
						physicalFieldName = GetPhysicalFieldName(subField);
						if (data.Columns.Contains(physicalFieldName))
						{
							col = data.Columns[physicalFieldName];
						}
						else
						{
							lstFields.Add(subField);
							col = data.Columns.Add(physicalFieldName);
							col.Caption = GetFormattedFieldName(subField);
							col.DataType = subField.DataType.SystemDataType;
						}
						primaryKeyFields.Add(col);
					}
				}
				data.PrimaryKey = primaryKeyFields.ToArray();
			}

			try
			{
				// BeginLoadData suspends notifications and constraints while rows are added; the
				// finally block ends it even when the script throws.
				data.BeginLoadData();
				DataTableDataHandler dataHandler = new DataTableDataHandler(data);
				using (DexScript script = app.CreateScript(dataHandler))
				{
					if (maxRecords >= 0)
					{
						script.Locals.Add("lCount", DexPrimitiveDataType.Long);
					}
					// Any range left on the table is cleared, so GetAll reads the whole table and
					// GetRange starts from no range.
					script.Append("range clear table " + _table.QualifiedName + ";\r\n");

					if (action == GetDataMode.GetRange)
					{
						// The buffer is cleared before start values are assigned and filled before
						// end values are assigned. A key field without a start value therefore
						// stays cleared, and one without an end value stays filled.
						script.Append("clear table " + _table.QualifiedName + ";\r\n");

						foreach (DexRangeFieldValue rangeStartValue in this.RangeStartValues)
						{
							rangeStartValue.RenderToScript(script);
						}

						script.Append("range start table " + _table.QualifiedName);
						if (_selectKey != null)
						{
							script.Append(" by " + _selectKey.QualifiedName);
						}
						script.Append(";\r\n");

						script.Append("fill table " + _table.QualifiedName + ";\r\n");

						foreach (DexRangeFieldValue rangeEndValue in this.RangeEndValues)
						{
							rangeEndValue.RenderToScript(script);
						}

						script.Append("range end table " + _table.QualifiedName);
						if (_selectKey != null)
						{
							script.Append(" by " + _selectKey.QualifiedName);
						}
						script.Append(";\r\n");
					}

					// Descending order starts at the last record and walks back with get prev; the
					// loop ends when a get returns anything but OKAY.
					if (order == DataOrder.Ascending)
					{
						script.Append("get first table " + _table.QualifiedName);
					}
					else
					{
						script.Append("get last table " + _table.QualifiedName);
					}
					if (_selectKey != null)
					{
						script.Append(" by " + _selectKey.QualifiedName);
					}
					script.Append(";\r\n");

					script.Append("while err() = OKAY do\r\n");

					// lCount is compared before it is incremented. With maxRecords 2 the loop
					// returns two records and exits on the third pass; with maxRecords 0 no
					// increment is emitted and the first check exits, so the table stays empty.
					if (maxRecords > -1)
					{
						script.Append("if lCount >= " + maxRecords.ToString() + " then\r\nexit while;\r\nend if;\r\n");
					}

					if (maxRecords > 0)
					{
						script.Append("increment lCount;\r\n");
					}

					foreach (IDexField field in lstFields)
					{
						script.AddReturnStatement(field.DataType.ControlType, field.QualifiedName);
					}

					if (order == DataOrder.Ascending)
					{
						script.Append("get next table " + _table.QualifiedName);
					}
					else
					{
						script.Append("get prev table " + _table.QualifiedName);
					}
					if (_selectKey != null)
					{
						script.Append(" by " + _selectKey.QualifiedName);
					}
					script.Append(";\r\n");
					script.Append("end while;\r\n");

					script.Execute(_table.Product);
				}
			}
			finally
			{
				// AcceptChanges marks every loaded row Unchanged, so a later Update only sends
				// rows edited after loading.
				data.AcceptChanges();
				data.EndLoadData();
			}
			return data;
		}

		public int Update(DataTable sourceTable, DexKey updateKey)
		{
			int successCount = 0;

			if (updateKey == null)
			{
				throw new ArgumentNullException("updateKey");
			}

			// The DataTable name must equal the Dexterity table name, which InternalGetData uses
			// when it creates the DataTable.
			if (!sourceTable.TableName.Equals(_table.Name))
			{
				throw new Exception("The table name associated with the DataTable object does not match the table name associated with the DexDataAdapter object.");
			}

			// Every flattened key column must be present, since the original key values are needed
			// to locate each modified or deleted row.
			foreach (DexTableField keyField in updateKey.Fields)
			{
				foreach (IDexField field in EnumerateFieldAndSubFields(keyField))
				{
					if (!sourceTable.Columns.Contains(GetPhysicalFieldName(field)))
					{
						throw new Exception("Data cannot be saved because the DataTable does not contain all fields required by the specified update key.");
					}
				}
			}

			DataUpdateDataHandler dataHandler = new DataUpdateDataHandler( this, updateKey, sourceTable);
			// Hooks the check that compares the stored record with the row's original values; see
			// the handler method at the end of the class.
			dataHandler.VerifyIfRecordChanged += new System.ComponentModel.CancelEventHandler(dataUpdateDataHandler_VerifyIfRecordChanged);
			using (DexScript script = _table.Product.Application.CreateScript(dataHandler))
			{
				// Locals are declared once, before the per-row loop, and only the body is cleared
				// for each row.
				script.Locals.Add("lAbort", DexPrimitiveDataType.Logical);
				script.Locals.Add("lError", DexPrimitiveDataType.Short);

				for (int i = 0; i < sourceTable.Rows.Count; i++)
				{
					DataRow row = sourceTable.Rows[i];
					// OriginalRow is set for every row, unchanged ones included, and Reset runs at
					// the end of each pass either way.
					dataHandler.OriginalRow = row;

					if (row.RowState != DataRowState.Unchanged)
					{
						script.ClearBody();

						// The body sits inside a while true loop so each failure path can leave
						// with exit while and still reach the release table statement after the
						// loop.
						script.Append("while true do\r\n");

						// Modified and deleted rows locate the stored record with the Original
						// version of the key, so an edit to a key column still finds the record it
						// came from.
						if (row.RowState == DataRowState.Modified || row.RowState == DataRowState.Deleted)
						{
							foreach (DexTableField keyField in updateKey.Fields)
							{
								foreach (IDexField field in EnumerateFieldAndSubFields(keyField))
								{
									script.AppendFieldAssignment(field, row[GetPhysicalFieldName(field), DataRowVersion.Original]);
								}
							}
							script.Append("change table " + _table.QualifiedName + " by '" + updateKey.Name + "';\r\n");

							script.Append("lError = err();\r\n");
							script.Append("if lError<>OKAY then\r\n");
							script.AddStringReturnStatement("\"Error \" + str(lError) + \": Could not locate the original record for update.\"");
							script.Append("exit while;\r\n");
							script.Append("end if;\r\n");

							if (row.RowState != DataRowState.Added && _table.QualifiedName != "'ME_LINE_CMT_WORK_HIST'")
							{
								script.AddReturnStatement("lAbort");
								script.Append("if lAbort then\r\n");
								script.AddStringReturnStatement("\"Error \" + str(lError) + \": Could not lock the record for update or the record has been modified by another process.\"");
								script.Append("exit while;\r\n");
								script.Append("end if;\r\n");
							}
						}
						// Added rows get every present column assigned; modified rows get only
						// columns whose Current and Original values differ. The Added test comes
						// first because an Added row has no Original version to read.
						if (row.RowState != DataRowState.Deleted)
						{
							//select all fields
							foreach (DexTableField field in _table.Fields)
							{
								foreach (IDexField subField in EnumerateFieldAndSubFields(field))
								{
									string physicalFieldName = GetPhysicalFieldName(subField);
									if (sourceTable.Columns.Contains(physicalFieldName))
									{
										//Update field if field has changed, or if record is being created
										if (row.RowState == DataRowState.Added || !Object.Equals(row[physicalFieldName, DataRowVersion.Current], row[physicalFieldName, DataRowVersion.Original]))
										{
											script.AppendFieldAssignment(subField, row[physicalFieldName]);
										}
									}
								}
							}
						}

						// Deleted rows skip field assignment; their key values came from the
						// Original version above, since a Deleted row has no Current version.
						if (row.RowState == DataRowState.Deleted)
						{
							script.Append("remove table " + _table.QualifiedName + ";\r\n");
						}
						else
						{
							script.Append("save table " + _table.QualifiedName + ";\r\n");
						}
						script.Append("lError = err();\r\n");
						script.Append("if lError<> OKAY then\r\n");
						script.AddStringReturnStatement("\"Error \" + str(lError) + \" occurred trying to update record.\"");
						script.Append("exit while;\r\n");
						script.Append("end if;\r\n");

						script.Append("exit while;\r\n");
						script.Append("end while;\r\n");

						script.Append("release table " + _table.QualifiedName + ";\r\n");

						script.Execute(_table.Product);

						// A null or empty ErrorMessage counts as success.
						if (dataHandler.ErrorMessage == null || dataHandler.ErrorMessage.Length == 0)
						{
							if (row.RowState == DataRowState.Deleted)
							{
								// AcceptChanges on a Deleted row removes it from Rows, so i steps
								// back to avoid skipping the row that shifts into its place.
								// Example: deleting row 3 of 5 makes the old row 4 the new row 3.
								i--;
							}
							row.AcceptChanges();
							successCount++;
						}
						else
						{
							// A failed row is not accepted, so it keeps its RowState and a later
							// Update processes it again. Earlier errors are cleared and the
							// message goes on column 0.
							row.ClearErrors();
							row.SetColumnError(0, dataHandler.ErrorMessage);
						}
					}
					dataHandler.Reset();
				}
				return successCount;
			}

		}

		/// <summary>
		/// Flattens a field into the simple fields that become columns, numbering children from 1.
		/// A composite yields its children, a one-dimensional composite array yields each element
		/// or, for composite elements, each element's children, and a simple field yields itself.
		/// Any other value type yields nothing, so it gets no column and no assignment.
		/// </summary>
		private IEnumerable<object> EnumerateFieldAndSubFields(IDexField field)
		{
			switch (field.ValueType)
			{
				case DexFieldValueType.CompositeField:
					for (int i = 1; i <= field.ChildCount; i++)
					{
						yield return field[i];
					}
					break;
				case DexFieldValueType.CompositeArray1d:
					for (int i = 1; i <= field.ChildCount; i++)
					{
						if (field[i].ValueType == DexFieldValueType.CompositeField)
						{
							for (int j = 1; j <= field[i].ChildCount; j++)
							{
								yield return field[i][j];
							}
						}
						else
						{
							yield return field[i];
						}
					}
					break;
				case DexFieldValueType.SimpleField:
					yield return field;
					break;
			}
		}

		/// <summary>
		/// Builds the column name from the field's position: a field with ChildIndex 0 keeps its
		/// physical name, element 3 of array P becomes P_3, child 2 of top-level composite P
		/// becomes P_2, and child 2 of element 3 of array P becomes P_3_2. GetData and Update must
		/// agree on these names.
		/// </summary>
		private string GetPhysicalFieldName(IDexField field)
		{
			if (field.ChildIndex == 0)
			{
				return field.PhysicalName;
			}

			if (field.ParentField.ValueType == DexFieldValueType.CompositeArray1d)
			{
				return field.ParentField.PhysicalName+"_"+Convert.ToString(field.ChildIndex);
			}

			if (field.ParentField.ChildIndex == 0)
			{
				return field.ParentField.PhysicalName + "_" + Convert.ToString(field.ChildIndex);
			}

			return field.ParentField.ParentField.PhysicalName + "_" + Convert.ToString(field.ParentField.ChildIndex) + "_" + Convert.ToString(field.ChildIndex);
		}

		/// <summary>
		/// Follows the same cases for the caption: element 3 of array N becomes N[3], a composite
		/// child keeps its own name with colons turned into dots, and a child of an array element
		/// becomes N[3].childName.
		/// </summary>
		private string GetFormattedFieldName(IDexField field)
		{
			if (field.ChildIndex == 0)
			{
				return field.Name;
			}

			if (field.ParentField.ValueType == DexFieldValueType.CompositeArray1d)
			{
				return field.ParentField.Name + "[" + Convert.ToString(field.ChildIndex) + "]";
			}

			if (field.ParentField.ChildIndex == 0)
			{
				return field.Name.Replace(':', '.');
			}

			return field.ParentField.ParentField.Name + "[" + Convert.ToString(field.ParentField.ChildIndex) + "]." + field.Name;
		}

		public object Clone()
		{
			return this.Clone(true);
		}

		/// <summary>
		/// Select fields and key are shared by reference, not copied. With includeRange each range
		/// value is recreated in the copy with the same state; an entry whose state matches none of
		/// the three cases is created in the copy but left unset.
		/// </summary>
		public DexDataAdapter Clone(bool includeRange)
		{
			DexDataAdapter copy = new DexDataAdapter(_table);
			foreach (IDexField field in _selectFields)
			{
				copy.SelectFields.Add(field);
			}
			copy.SelectKey = _selectKey;

			if (includeRange)
			{
				DexRangeFieldValue copyRangeValue;
				foreach (DexRangeFieldValue rangeValue in _rangeStartValues)
				{
					copyRangeValue = copy.RangeStartValues[rangeValue.Field];
					switch (rangeValue.ValueState)
					{
						case DexValueState.ValueSet:
							copyRangeValue.Value = rangeValue.Value;
							break;
						case DexValueState.ValueEmpty:
							copyRangeValue.Clear();
							break;
						case DexValueState.ValueFilled:
							copyRangeValue.Fill();
							break;
					}
				}

				foreach (DexRangeFieldValue rangeValue in _rangeEndValues)
				{
					copyRangeValue = copy.RangeEndValues[rangeValue.Field];
					switch (rangeValue.ValueState)
					{
						case DexValueState.ValueSet:
							copyRangeValue.Value = rangeValue.Value;
							break;
						case DexValueState.ValueEmpty:
							copyRangeValue.Clear();
							break;
						case DexValueState.ValueFilled:
							copyRangeValue.Fill();
							break;
					}
				}
			}
			return copy;
		}

		void dataUpdateDataHandler_VerifyIfRecordChanged(object sender, CancelEventArgs e)
		{
			DataUpdateDataHandler dataHandler = sender as DataUpdateDataHandler;

			DataTable originalData = dataHandler.OriginalData;
			DataRow originalRow = dataHandler.OriginalRow;

			//generate a data adapter that has a range based on the original record
			DexDataAdapter rangeDataAdapter = this.Clone(false);
			// Clone(false) keeps the select fields but drops ranges; start and end are then both
			// set to the row's original key values, so the range covers only records with that
			// key.
			rangeDataAdapter.SelectKey = dataHandler.UpdateKey;
			foreach (DexTableField keyField in dataHandler.UpdateKey.Fields)
			{
				foreach (IDexField field in EnumerateFieldAndSubFields(keyField))
				{
					string physicalFieldName = GetPhysicalFieldName(field);
					rangeDataAdapter.RangeStartValues[field].Value = originalRow[physicalFieldName, DataRowVersion.Original];
					rangeDataAdapter.RangeEndValues[field].Value = originalRow[physicalFieldName, DataRowVersion.Original];
				}
			}
			DataTable changedData = rangeDataAdapter.GetDataByRange(DataOrder.Ascending);
			// Zero or several matching records, or any column whose stored value differs from the
			// row's Original value, sets Cancel.
			if (changedData == null || changedData.Rows.Count != 1)
			{
				e.Cancel = true;
			}
			else
			{
				DataRow changedRow = changedData.Rows[0];
				foreach (DataColumn column in originalData.Columns)
				{
					if (!Object.Equals(changedRow[column.ColumnName], originalRow[column, DataRowVersion.Original]))
					{
						e.Cancel = true;
						return;
					}
				}
			}

		}
	}
}
