/*
 * Three collectors for values a script hands back through IDataHandler. Each stores every returned
 * value in the next free slot of an array whose size is fixed at construction. The general handler
 * boxes any type and converts it back on read through Convert. The bool and string handlers accept
 * only their own type and throw NotSupportedException for every other callback, as all three do
 * for Return. A private count is the only state and never resets, so one instance serves one run
 * of returns.
 */
using System;

namespace Jalvanix.DexToNET.Handlers
{
	/// <summary>
	/// Keeps a fixed number of returned values of any type, in the order the script returns them.
	/// </summary>
	public class ArrayDataHandler : IDataHandler
	{
		/// <summary>
		/// Slots fill from index 0. A return beyond the constructor size throws
		/// IndexOutOfRangeException before the count moves, so the count stays at the size.
		/// </summary>
		object[] _array;
		int _count;

		public ArrayDataHandler(int size)
		{
			_array = new object[size];
		}

		public object[] Array
		{
			get { return _array; }
		}

		/// <summary>
		/// The getters convert the stored object with Convert. An unfilled slot holds null, which
		/// converts to 0, an empty string, 0m or false.
		/// </summary>
		public short GetInt16(int index)
		{
			return Convert.ToInt16(_array[index]);
		}

		public string GetString(int index)
		{
			return Convert.ToString(_array[index]);
		}

		public decimal GetDecimal(int index)
		{
			return Convert.ToDecimal(_array[index]);
		}

		public bool GetBoolean(int index)
		{
			return Convert.ToBoolean(_array[index]);
		}

		void Add(object data)
		{
			_array[_count] = data;
			_count++;
		}

		public bool Return()
		{
			throw new NotSupportedException();
		}

		public void ReturnObjectValue(object data) { Add(data); }
		public void ReturnBooleanValue(bool data) { Add(data); }
		public void ReturnTinyIntegerValue(byte data) { Add(data); }
		public void ReturnIntegerValue(short data) { Add(data); }
		public void ReturnLongValue(int data) { Add(data); }
		public void ReturnCurrencyValue(decimal data) { Add(data); }
		public void ReturnDateTimeValue(DateTime data) { Add(data); }
		public void ReturnStringValue(string data) { Add(data); }

		/// <summary>
		/// Fills two consecutive slots, the short first and then the string, so a size of 2 holds
		/// exactly one such return.
		/// </summary>
		public void ReturnIntegerAndStringValue(short shortValue, string stringValue)
		{
			Add(shortValue);
			Add(stringValue);
		}
	}

	/// <summary>
	/// Keeps a fixed number of returned booleans in order; other types are not supported.
	/// </summary>
	public class BoolArrayDataHandler : IDataHandler
	{
		bool[] _array;
		int _count;

		public BoolArrayDataHandler(int size)
		{
			_array = new bool[size];
		}

		public bool[] Array
		{
			get { return _array; }
		}

		/// <summary>
		/// Each call writes the next slot, so the array keeps the order of the calls.
		/// </summary>
		public void ReturnBooleanValue(bool data)
		{
			_array[_count] = data;
			_count++;
		}

		public bool Return() { throw new NotSupportedException(); }
		public void ReturnObjectValue(object data) { throw new NotSupportedException(); }
		public void ReturnTinyIntegerValue(byte data) { throw new NotSupportedException(); }
		public void ReturnIntegerValue(short data) { throw new NotSupportedException(); }
		public void ReturnLongValue(int data) { throw new NotSupportedException(); }
		public void ReturnCurrencyValue(decimal data) { throw new NotSupportedException(); }
		public void ReturnDateTimeValue(DateTime data) { throw new NotSupportedException(); }
		public void ReturnStringValue(string data) { throw new NotSupportedException(); }
		public void ReturnIntegerAndStringValue(short shortValue, string stringValue) { throw new NotSupportedException(); }
	}

	/// <summary>
	/// Keeps a fixed number of returned strings in order; other types are not supported.
	/// </summary>
	public class StringArrayDataHandler : IDataHandler
	{
		string[] _array;
		int _count;

		/// <summary>
		/// The size is a short, so this handler holds at most 32767 strings.
		/// </summary>
		public StringArrayDataHandler(short size)
		{
			_array = new string[size];
		}

		public string[] Array
		{
			get { return _array; }
		}

		public void ReturnStringValue(string data)
		{
			_array[_count] = data;
			_count++;
		}

		public bool Return() { throw new NotSupportedException(); }
		public void ReturnObjectValue(object data) { throw new NotSupportedException(); }
		public void ReturnBooleanValue(bool data) { throw new NotSupportedException(); }
		public void ReturnTinyIntegerValue(byte data) { throw new NotSupportedException(); }
		public void ReturnIntegerValue(short data) { throw new NotSupportedException(); }
		public void ReturnLongValue(int data) { throw new NotSupportedException(); }
		public void ReturnCurrencyValue(decimal data) { throw new NotSupportedException(); }
		public void ReturnDateTimeValue(DateTime data) { throw new NotSupportedException(); }
		public void ReturnIntegerAndStringValue(short shortValue, string stringValue) { throw new NotSupportedException(); }
	}
}
