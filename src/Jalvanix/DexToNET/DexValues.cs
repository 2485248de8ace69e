/*
 * Stores a value for a Dexterity field and, for range use, writes it into generated script.
 * DexFieldValue mirrors the field's child tree, so a composite holds one child value per child
 * field and its Value is read and written as an object array. Each node also records whether it
 * was set, cleared or filled. DexRangeFieldValue adds an ownership check against an adapter's
 * table and renders the tree into clear, fill or assignment statements.
 */
using System;
using System.Data;

namespace Jalvanix.DexToNET
{
	public class DexFieldValue
	{
		IDexField _field;
		object _value;
		DexValueState _valueState;
		DexFieldValue[] _childFieldValues;

		/// <summary>
		/// Child values are built recursively; the field's children are numbered from 1.
		/// </summary>
		public DexFieldValue(IDexField field)
		{
			_field = field;
			if (field.ChildCount > 0)
			{
				_childFieldValues = new DexFieldValue[field.ChildCount];
				for (int i = 0; i < field.ChildCount; i++)
				{
					_childFieldValues[i] = new DexFieldValue(field[i + 1]);
				}
			}
		}

		public IDexField Field
		{
			get { return _field; }
		}

		public object Value
		{
			get
			{
				if (_childFieldValues==null)
				{
					return _value;
				}
				else
				{
					object[] compositeValue = new object[_childFieldValues.Length];
					for (int i = 0; i < compositeValue.Length; i++)
					{
						compositeValue[i] = _childFieldValues[i].Value;
					}
					return compositeValue;
				}
			}
			set
			{
				if (_childFieldValues==null)
				{
					// A value of another type is converted to the field's system type with
					// Convert.ChangeType; a value that cannot convert throws before the state is
					// changed.
					if (value.GetType() == _field.DataType.SystemDataType)
						_value = value;
					else
						_value = Convert.ChangeType(value, _field.DataType.SystemDataType);
				}
				else
				{
					// Array elements go to children in order; a shorter array leaves the remaining
					// children as they were, and each child is marked set on its own.
					object[] compositeValue = (object[])(value);
					for (int i = 0; i < compositeValue.Length; i++)
					{
						_childFieldValues[i].Value = compositeValue[i];
					}
				}
				_valueState = DexValueState.ValueSet;
			}
		}

		public DexFieldValue[] ChildFieldValues
		{
			get { return _childFieldValues; }
		}

		public DexValueState ValueState
		{
			get { return _valueState; }
		}

		public void Clear()
		{
			if (_childFieldValues == null)
			{
				_value = null;
			}
			else
			{
				foreach (DexFieldValue childFieldValue in _childFieldValues)
				{
					childFieldValue.Clear();
				}
			}
			_valueState = DexValueState.ValueEmpty;
		}

		public void Fill()
		{
			if (_childFieldValues == null)
			{
				// Fill, like Clear, stores null; only the state tells them apart, and rendering
				// reads the state rather than the value.
				_value = null;
			}
			else
			{
				foreach (DexFieldValue childFieldValue in _childFieldValues)
				{
					childFieldValue.Fill();
				}
			}
			_valueState = DexValueState.ValueFilled;
		}
	}

	public class DexRangeFieldValue : DexFieldValue
	{
		DexDataAdapter _dataAdapter;

		public DexRangeFieldValue(DexDataAdapter dataAdapter, IDexField field)
			: base(field)
		{
			_dataAdapter = dataAdapter;

			// Same ownership walk as the select list: climb to the nearest DexTableField and
			// require its table to be the adapter's.
			IDexTable fieldTable = null;
			IDexField ancestorField = field;
			while (ancestorField != null)
			{
				if (ancestorField is DexTableField)
				{
					fieldTable = (ancestorField as DexTableField).Table;
					break;
				}
				ancestorField = ancestorField.ParentField;
			}

			if (fieldTable != dataAdapter.Table)
			{
				throw new ArgumentException("Specified field does not belong to the associated Dexterity table.", "field");
			}
		}

		internal void RenderToScript(DexScript script)
		{
			RenderToScript(script, this);
		}

		private void RenderToScript(DexScript script, DexFieldValue fieldValue)
		{
			// A cleared or filled node emits one clear or fill statement for the whole field, even
			// a composite. Otherwise a leaf is assigned its value, and a composite recurses so
			// each child is rendered by its own state.
			switch (fieldValue.ValueState)
			{
				case DexValueState.ValueEmpty:
					script.Append("clear " + fieldValue.Field.QualifiedName + ";\r\n");
					break;
				case DexValueState.ValueFilled:
					script.Append("fill " + fieldValue.Field.QualifiedName + ";\r\n");
					break;
				default:
					if (fieldValue.ChildFieldValues == null)
					{
						script.AppendFieldAssignment(fieldValue.Field, fieldValue.Value);
					}
					else
					{
						foreach (DexFieldValue childFieldValue in fieldValue.ChildFieldValues)
						{
							RenderToScript(script, childFieldValue);
						}
					}
					break;
			}
		}
	}
}
