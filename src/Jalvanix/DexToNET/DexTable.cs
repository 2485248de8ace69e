/*
 * Models a table's schema from the runtime's DexTableInfo: its fields, their nested children and
 * its keys, each with a script-style qualified name. Fields are built once in DexTable's
 * constructor, and each field builds its own tree. An array field gets one element per slot, and
 * an element or a composite field gets one child per part; each child carries the script reference
 * used in its QualifiedName. Keys are built after the fields because each key looks its fields up
 * by name. DexDataType maps the runtime's control types to .NET types.
 */
using System;
using System.Collections.Generic;
using Jalvanix.DexToNET.Interface;

namespace Jalvanix.DexToNET
{
	public enum DexFieldValueType
	{
		SimpleField,
		CompositeField,
		CompositeArray1d
	}

	public interface IDexTable
	{
		string Name { get; }
		string QualifiedName { get; }
	}

	/// <summary>
	/// A table field, an element of an array field or a part of a composite field. Children are
	/// numbered from 1; ChildIndex is 0 for a field of the table itself.
	/// </summary>
	public interface IDexField
	{
		string Name { get; }
		string QualifiedName { get; }
		string PhysicalName { get; }
		DexDataType DataType { get; }
		DexFieldValueType ValueType { get; }
		int ChildCount { get; }
		IDexField this[int childIndex] { get; }
		int ChildIndex { get; }
		IDexField ParentField { get; }
	}

	/// <summary>
	/// The type of a field: its .NET type and the control type that picks its script forms.
	/// </summary>
	public class DexDataType
	{
		DexControlType _controlType;

		internal DexDataType(DexControlType controlType)
		{
			_controlType = controlType;
		}

		public DexControlType ControlType
		{
			get { return _controlType; }
		}

		public Type SystemDataType
		{
			get
			{
				switch (_controlType)
				{
					// Integer maps to short and Long to int; Date and Time both map to DateTime;
					// every other control type is reported as string.
					case DexControlType.Boolean: return typeof(bool);
					case DexControlType.Integer: return typeof(short);
					case DexControlType.Long: return typeof(int);
					case DexControlType.Currency: return typeof(decimal);
					case DexControlType.Date:
					case DexControlType.Time: return typeof(DateTime);
					default: return typeof(string);
				}
			}
		}
	}

	public class DexTable : IDexTable
	{
		DexProduct _product;
		DexTableInfo _info;
		DexTableFieldCollection _fields;
		DexKeyCollection _keys;

		internal DexTable(DexProduct product, DexTableInfo info)
		{
			_product = product;
			_info = info;
			// Fields must exist before keys, because DexKey resolves its field names through
			// Fields and throws ArgumentException for any name it cannot find.
			_fields = new DexTableFieldCollection(this, info.Fields);
			_keys = new DexKeyCollection(this, info.Keys);
		}

		public DexProduct Product
		{
			get { return _product; }
		}

		public string Name
		{
			get { return _info.Name; }
		}

		public string QualifiedName
		{
			// Wrapped in single quotes, the form that script references use for tables.
			get { return "'" + _info.Name + "'"; }
		}

		public DexTableFieldCollection Fields
		{
			get { return _fields; }
		}

		public DexKeyCollection Keys
		{
			get { return _keys; }
		}
	}

	public class DexTableFieldCollection : System.Collections.IEnumerable
	{
		List<DexTableField> _fields = new List<DexTableField>();

		internal DexTableFieldCollection(DexTable table, DexFieldInfo[] fields)
		{
			foreach (DexFieldInfo info in fields)
			{
				_fields.Add(new DexTableField(table, info));
			}
		}

		public DexTableField this[string name]
		{
			get
			{
				foreach (DexTableField field in _fields)
				{
					// A linear search that ignores case; an unknown name throws instead of
					// returning null.
					if (string.Equals(field.Name, name, StringComparison.OrdinalIgnoreCase))
					{
						return field;
					}
				}
				throw new ArgumentException("Field '" + name + "' does not exist in the table.", "name");
			}
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return _fields.GetEnumerator();
		}
	}

	/// <summary>
	/// A field of a table; its children (array elements or composite parts) are DexFieldChild.
	/// </summary>
	public class DexTableField : IDexField
	{
		DexTable _table;
		DexFieldInfo _info;
		DexDataType _dataType;
		IDexField[] _children;

		internal DexTableField(DexTable table, DexFieldInfo info)
		{
			_table = table;
			_info = info;
			_dataType = new DexDataType(info.ControlType);
			// The children receive the reference 'NAME', which they extend with [I] or :'PART'.
			_children = DexFieldChild.CreateChildren(this, info, "'" + info.Name + "'");
		}

		public IDexTable Table
		{
			get { return _table; }
		}

		public string Name
		{
			get { return _info.Name; }
		}

		public string QualifiedName
		{
			get { return "'" + _info.Name + "' of table " + _table.QualifiedName; }
		}

		public string PhysicalName
		{
			get { return _info.PhysicalName; }
		}

		public DexDataType DataType
		{
			get { return _dataType; }
		}

		public DexFieldValueType ValueType
		{
			// Any field with an array size reports CompositeArray1d, whether or not it has parts;
			// otherwise, having parts makes it CompositeField.
			get { return DexFieldChild.GetValueType(_info, false); }
		}

		public int ChildCount
		{
			get { return _children.Length; }
		}

		public IDexField this[int childIndex]
		{
			// Children are numbered from 1, so index 1 reads the first child, and index 0 is out
			// of range and throws.
			get { return _children[childIndex - 1]; }
		}

		public int ChildIndex
		{
			get { return 0; }
		}

		public IDexField ParentField
		{
			get { return null; }
		}

		internal DexTable OwnerTable
		{
			get { return _table; }
		}
	}

	/// <summary>
	/// An element of an array field, or a part of a composite field (or of a composite array's
	/// element). Named in scripts as 'FIELD'[I] or 'FIELD':'PART' (see the Interface's rules).
	/// </summary>
	internal class DexFieldChild : IDexField
	{
		IDexField _parent;
		DexFieldInfo _info;
		int _index;
		bool _isElement;
		string _reference;
		DexDataType _dataType;
		IDexField[] _children;

		DexFieldChild(IDexField parent, DexFieldInfo info, int index, bool isElement, string reference)
		{
			_parent = parent;
			_info = info;
			_index = index;
			_isElement = isElement;
			_reference = reference;
			_dataType = new DexDataType(info.ControlType);
			// An element of a composite array holds the parts; a part holds nothing more.
			_children = isElement ? CreateParts(this, info, reference) : new IDexField[0];
		}

		internal static IDexField[] CreateChildren(IDexField owner, DexFieldInfo info, string reference)
		{
			// An array of size 3 on field AMT yields the elements 'AMT'[1], 'AMT'[2] and 'AMT'[3],
			// all sharing the field's info. With no array size, the field's parts become its
			// children directly.
			if (info.ArraySize > 0)
			{
				IDexField[] elements = new IDexField[info.ArraySize];
				for (int i = 1; i <= info.ArraySize; i++)
				{
					elements[i - 1] = new DexFieldChild(owner, info, i, true, reference + "[" + i.ToString() + "]");
				}
				return elements;
			}
			return CreateParts(owner, info, reference);
		}

		static IDexField[] CreateParts(IDexField owner, DexFieldInfo info, string reference)
		{
			// A null Parts is treated as no parts, which gives an empty child array.
			DexFieldInfo[] parts = info.Parts ?? new DexFieldInfo[0];
			IDexField[] children = new IDexField[parts.Length];
			for (int i = 1; i <= parts.Length; i++)
			{
				// A part CITY under composite field ADDR gets the reference 'ADDR':'CITY'; under
				// element 2 of an array it becomes 'ADDR'[2]:'CITY'.
				children[i - 1] = new DexFieldChild(owner, parts[i - 1], i, false, reference + ":'" + parts[i - 1].Name + "'");
			}
			return children;
		}

		internal static DexFieldValueType GetValueType(DexFieldInfo info, bool isElement)
		{
			// isElement is true for an element, so an element of an array takes CompositeField or
			// SimpleField from its parts instead of reporting the array kind again.
			if (info.ArraySize > 0 && !isElement)
			{
				return DexFieldValueType.CompositeArray1d;
			}
			if (info.Parts != null && info.Parts.Length > 0)
			{
				return DexFieldValueType.CompositeField;
			}
			return DexFieldValueType.SimpleField;
		}

		DexTableField TopField
		{
			get
			{
				// Walks up ParentField until it reaches the table field; parts of an array element
				// need two steps, other children need one.
				IDexField field = _parent;
				while (!(field is DexTableField))
				{
					field = field.ParentField;
				}
				return (DexTableField)field;
			}
		}

		public string Name
		{
			// A part of a table field is named COMPOSITE:PART; a part of an array element by its own name.
			get { return _isElement || !(_parent is DexTableField) ? _info.Name : _parent.Name + ":" + _info.Name; }
		}

		public string QualifiedName
		{
			get { return _reference + " of table " + TopField.OwnerTable.QualifiedName; }
		}

		public string PhysicalName
		{
			get { return _info.PhysicalName; }
		}

		public DexDataType DataType
		{
			get { return _dataType; }
		}

		public DexFieldValueType ValueType
		{
			// Parts are always simple; an element reports its own info's kind with the array case
			// skipped.
			get { return _isElement ? GetValueType(_info, true) : DexFieldValueType.SimpleField; }
		}

		public int ChildCount
		{
			get { return _children.Length; }
		}

		public IDexField this[int childIndex]
		{
			get { return _children[childIndex - 1]; }
		}

		public int ChildIndex
		{
			get { return _index; }
		}

		public IDexField ParentField
		{
			get { return _parent; }
		}
	}

	public class DexKeyCollection
	{
		List<DexKey> _keys = new List<DexKey>();

		internal DexKeyCollection(DexTable table, DexKeyInfo[] keys)
		{
			foreach (DexKeyInfo info in keys)
			{
				_keys.Add(new DexKey(table, info));
			}
		}

		public DexKey this[string name]
		{
			get
			{
				foreach (DexKey key in _keys)
				{
					if (string.Equals(key.Name, name, StringComparison.OrdinalIgnoreCase))
					{
						return key;
					}
				}
				// An unknown key name throws rather than returning null.
				throw new ArgumentException("Key '" + name + "' does not exist in the table.", "name");
			}
		}
	}

	public class DexKey
	{
		DexKeyInfo _info;
		List<DexTableField> _fields = new List<DexTableField>();

		internal DexKey(DexTable table, DexKeyInfo info)
		{
			_info = info;
			// Each name is resolved now against the table's fields, so a key that names a missing
			// field makes the table constructor throw.
			foreach (string fieldName in info.FieldNames)
			{
				_fields.Add(table.Fields[fieldName]);
			}
		}

		public string Name
		{
			get { return _info.Name; }
		}

		public string QualifiedName
		{
			get { return "'" + _info.Name + "'"; }
		}

		public IEnumerable<DexTableField> Fields
		{
			get { return _fields; }
		}
	}
}
