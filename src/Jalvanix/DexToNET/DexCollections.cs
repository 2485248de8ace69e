/*
 * Holds the two per-adapter collections a DexDataAdapter uses to describe a query: the ordered
 * list of fields to select and the start or end range values keyed by field. The adapter's
 * constructor creates both, and the adapter reads them back when it builds its script. The select
 * list fixes the result's column order. Each added field must trace up its parent chain to a table
 * field of the adapter's own table.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Jalvanix.DexToNET
{
	public class DexSelectFieldCollection : System.Collections.IEnumerable
	{
		/// <summary>
		/// Captured once from the adapter at construction, so the adapter must have its table set
		/// before it creates this collection.
		/// </summary>
		DexTable _table;
		List<IDexField> _fields;

		internal DexSelectFieldCollection(DexDataAdapter dataAdapter)
		{
			_table = dataAdapter.Table;
			// Clear also creates the backing list, so the list is not null after construction.
			Clear();
		}

		public IDexField this[int index]
		{
			get
			{
				return (IDexField)_fields[index];
			}
		}

		public int Count
		{
			get
			{
				return _fields.Count;
			}
		}

		public void AddAll()
		{
			Clear();
			// Clear runs first, so the Contains check only guards against a table field appearing
			// twice in the table's own field list.
			foreach (DexTableField field in _table.Fields)
			{
				if (!_fields.Contains(field))
				{
					this.Add(field);
				}
			}
		}

		public void Add(string fieldName)
		{
			this.Add((IDexField)_table.Fields[fieldName]);
		}

		public void Add(IDexField field)
		{
			if (field == null)
			{
				throw new ArgumentNullException("field");
			}

			if (_fields.Contains(field))
			{
				throw new ArgumentException("The specified field is already in the select list.", "field");
			}

			// Walks up ParentField to the nearest DexTableField to find the owning table; for a
			// child of a composite inside an array this climbs two levels. A field with no table
			// ancestor leaves fieldTable null and is rejected below.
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

			if (fieldTable != _table)
			{
				throw new ArgumentException("Specified field does not belong to the associated Dexterity table.", "field");
			}

			_fields.Add(field);
		}

		public void RemoveAt(int index)
		{
			_fields.RemoveAt(index);
		}

		public void Remove(string fieldName)
		{
			for (int i = 0; i < _fields.Count; i++)
			{
				// Matches on Name and removes only the first match; a name with no match throws
				// instead of being ignored.
				if (this[i].Name.Equals(fieldName))
				{
					this.RemoveAt(i);
					return;
				}
			}
			throw new ArgumentOutOfRangeException("fieldName", fieldName);
		}

		public void Remove(DexTableField field)
		{
			_fields.Remove(field);
		}

		public void Clear()
		{
			// Replaces the list rather than emptying it, so an enumerator obtained earlier keeps
			// walking the old list.
			_fields = new List<IDexField>();
		}

		#region IEnumerable Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			List<IDexField>.Enumerator enumerator = _fields.GetEnumerator();
			return enumerator;
		}

		#endregion
	}

	public class DexRangeValueCollection:System.Collections.IEnumerable
	{
		DexDataAdapter _dataAdapter;
		private Dictionary<string, DexRangeFieldValue> _rangeValues;

		public DexRangeValueCollection(DexDataAdapter dataAdapter)
		{
			_rangeValues = new Dictionary<string, DexRangeFieldValue>();
			_dataAdapter = dataAdapter;
		}

		public DexRangeFieldValue this[IDexField field]
		{
			get
			{
				DexRangeFieldValue rangeValue;
				// Keyed by QualifiedName, so two field objects with the same qualified name share
				// one entry. A missing entry is created on first read, which means merely indexing
				// a field adds it to what the adapter later enumerates and renders.
				if (!_rangeValues.ContainsKey(field.QualifiedName))
				{
					rangeValue = new DexRangeFieldValue(_dataAdapter, field);
					_rangeValues[field.QualifiedName] = rangeValue;
				}
				else
				{
					rangeValue = _rangeValues[field.QualifiedName];
				}
				return rangeValue;
			}
		}

		public void Clear()
		{
			_rangeValues.Clear();
		}

		#region IEnumerable Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			foreach (KeyValuePair<string, DexRangeFieldValue> pair in _rangeValues)
			{
				yield return pair.Value as object;
			}
		}

		#endregion
	}
}
