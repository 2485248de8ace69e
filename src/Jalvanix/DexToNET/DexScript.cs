using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Jalvanix.DexToNET.Interface;

namespace Jalvanix.DexToNET
{
	/// <summary>
	/// Types of script locals. Several names stand for one script type.
	/// </summary>
	public enum DexPrimitiveDataType
	{
		Boolean,
		Integer,
		Long,
		Currency,
		String,
		Text,
		Bool = Boolean,
		DexBoolean = Boolean,
		Logical = Boolean,
		Int16 = Integer,
		Short = Integer,
		DexInt = Integer,
		BoolFalseIsZero = Integer,
		DexCurrency = Currency,
		Decimal = Currency,
		Char = String,
		CharArray = String,
		DexChar = String,
		DexString80 = String,
		HString = String
	}

	/// <summary>
	/// The locals of a script, declared at its top in the order they were added.
	/// </summary>
	public class DexLocalCollection
	{
		List<KeyValuePair<string, string>> _locals = new List<KeyValuePair<string, string>>();

		internal DexLocalCollection()
		{
		}

		public void Add(string name, DexPrimitiveDataType dataType)
		{
			_locals.Add(new KeyValuePair<string, string>(name, Keyword(dataType)));
		}

		/// <summary>
		/// A local of a dictionary data type, named in quotes: local 'DATA TYPE' NAME;
		/// </summary>
		public void Add(string name, string dictionaryDataType)
		{
			_locals.Add(new KeyValuePair<string, string>(name, dictionaryDataType));
		}

		// The names share values, so the keyword is chosen by value, not by name.
		static string Keyword(DexPrimitiveDataType dataType)
		{
			switch (dataType)
			{
				case DexPrimitiveDataType.Boolean: return "boolean";
				case DexPrimitiveDataType.Integer: return "integer";
				case DexPrimitiveDataType.Long: return "long";
				case DexPrimitiveDataType.Currency: return "currency";
				case DexPrimitiveDataType.Text: return "text";
				default: return "string";
			}
		}

		internal void Render(StringBuilder text)
		{
			foreach (KeyValuePair<string, string> local in _locals)
			{
				text.Append("local " + local.Value + " " + local.Key + ";\r\n");
			}
		}
	}

	/// <summary>
	/// A script: locals and a body, run in a product. Return statements hand values to the data
	/// handler given at creation, in order. The forms written here are described in the
	/// Jalvanix.DexToNET.Interface source.
	/// </summary>
	public class DexScript : IDisposable
	{
		DexApplication _application;
		IDataHandler _dataHandler;
		DexLocalCollection _locals = new DexLocalCollection();
		StringBuilder _body = new StringBuilder();

		internal DexScript(DexApplication application, IDataHandler dataHandler)
		{
			_application = application;
			_dataHandler = dataHandler;
		}

		public DexLocalCollection Locals
		{
			get { return _locals; }
		}

		/// <summary>
		/// The whole script: locals, then the body.
		/// </summary>
		internal string Text
		{
			get
			{
				StringBuilder text = new StringBuilder();
				_locals.Render(text);
				text.Append(_body.ToString());
				return text.ToString();
			}
		}

		public void Append(string text)
		{
			_body.Append(text);
		}

		public void Append(int value)
		{
			_body.Append(value.ToString(CultureInfo.InvariantCulture));
		}

		public void Append(decimal value)
		{
			_body.Append(value.ToString(CultureInfo.InvariantCulture));
		}

		public void Append(bool value)
		{
			_body.Append(value ? "true" : "false");
		}

		public void Append(DateTime value)
		{
			_body.Append(DateLiteral(value));
		}

		public void AppendEscapedString(string value)
		{
			_body.Append(DexApplication.EscapeString(value));
		}

		public void AppendDate(DateTime value)
		{
			_body.Append(DateLiteral(value));
		}

		/// <summary>
		/// FIELD = LITERAL; with the literal in the form of the value's type; a null or DBNull
		/// value clears the field instead.
		/// </summary>
		public void AppendFieldAssignment(IDexField field, object value)
		{
			AppendAssignment(field.QualifiedName, field.DataType.ControlType, value);
		}

		public void AppendFieldAssignment(DexWindowField field, object value)
		{
			AppendAssignment(field.QualifiedName, field.ControlType, value);
		}

		void AppendAssignment(string qualifiedName, DexControlType controlType, object value)
		{
			if (value == null || value is DBNull)
			{
				_body.Append("clear " + qualifiedName + ";\r\n");
				return;
			}
			_body.Append(qualifiedName + " = " + Literal(controlType, value) + ";\r\n");
		}

		static string Literal(DexControlType controlType, object value)
		{
			if (value is string)
			{
				return DexApplication.EscapeString((string)value);
			}
			if (value is bool)
			{
				return (bool)value ? "true" : "false";
			}
			if (value is DateTime)
			{
				DateTime date = (DateTime)value;
				if (controlType == DexControlType.Time)
				{
					return "mktime(" + date.Hour.ToString(CultureInfo.InvariantCulture) + ", " +
						date.Minute.ToString(CultureInfo.InvariantCulture) + ", " +
						date.Second.ToString(CultureInfo.InvariantCulture) + ")";
				}
				return DateLiteral(date);
			}
			if (value is decimal || value is double || value is float)
			{
				return Convert.ToDecimal(value).ToString(CultureInfo.InvariantCulture);
			}
			if (value is Enum)
			{
				return Convert.ToInt64(value).ToString(CultureInfo.InvariantCulture);
			}
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		static string DateLiteral(DateTime date)
		{
			return "mkdate(" + date.Month.ToString(CultureInfo.InvariantCulture) + ", " +
				date.Day.ToString(CultureInfo.InvariantCulture) + ", " +
				date.Year.ToString(CultureInfo.InvariantCulture) + ")";
		}

		/// <summary>
		/// return KIND EXPR; with the kind of the control type.
		/// </summary>
		public void AddReturnStatement(DexControlType controlType, string expression)
		{
			string kind;
			switch (controlType)
			{
				case DexControlType.Boolean: kind = "boolean"; break;
				case DexControlType.Integer: kind = "integer"; break;
				case DexControlType.Long: kind = "long"; break;
				case DexControlType.Currency: kind = "currency"; break;
				case DexControlType.Date: kind = "date"; break;
				case DexControlType.Time: kind = "time"; break;
				default: kind = "string"; break;
			}
			_body.Append("return " + kind + " " + expression + ";\r\n");
		}

		/// <summary>
		/// NAME = return(); asks the data handler's Return() and stores its answer in NAME.
		/// </summary>
		public void AddReturnStatement(string variableName)
		{
			_body.Append(variableName + " = return();\r\n");
		}

		public void AddBooleanReturnStatement(string expression)
		{
			AddReturnStatement(DexControlType.Boolean, expression);
		}

		public void AddIntegerReturnStatement(string expression)
		{
			AddReturnStatement(DexControlType.Integer, expression);
		}

		public void AddCurrencyReturnStatement(string expression)
		{
			AddReturnStatement(DexControlType.Currency, expression);
		}

		public void AddStringReturnStatement(string expression)
		{
			AddReturnStatement(DexControlType.String, expression);
		}

		/// <summary>
		/// Empties the body; the locals stay.
		/// </summary>
		public void ClearBody()
		{
			_body.Length = 0;
		}

		public void Execute(DexProduct product)
		{
			_application.Runtime.ExecuteScript(product.Id, Text, _dataHandler);
		}

		public void Dispose()
		{
			_body.Length = 0;
		}
	}
}
