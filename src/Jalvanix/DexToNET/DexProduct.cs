/*
 * Forms the object model for one product. DexProductCollection hands out one DexProduct for each
 * installed id. Each product owns collections of forms, tables, messages, reports, globals and
 * constants, and all of them read through the application's runtime. Forms and tables come from
 * DexNamedCollection, which asks the runtime for the valid names and then builds and caches one
 * object per name. Messages, reports and values are built anew on each lookup and read the runtime
 * when they are used.
 */
using System;
using System.Collections.Generic;
using Jalvanix.DexToNET.Interface;

namespace Jalvanix.DexToNET
{
	/// <summary>
	/// The products (dictionaries) of the runtime by id; a product that is not installed is null.
	/// </summary>
	public class DexProductCollection
	{
		DexApplication _application;
		Dictionary<short, DexProduct> _products = new Dictionary<short, DexProduct>();

		internal DexProductCollection(DexApplication application)
		{
			_application = application;
		}

		public DexProduct this[short productId]
		{
			get
			{
				DexProduct product;
				// A cached product is returned without asking the runtime again. An id the runtime
				// does not list returns null and is not cached, so a later lookup asks the runtime
				// again.
				if (!_products.TryGetValue(productId, out product))
				{
					if (Array.IndexOf(_application.Runtime.GetProductIds(), productId) < 0)
					{
						return null;
					}
					product = new DexProduct(_application, productId);
					_products[productId] = product;
				}
				return product;
			}
		}
	}

	public class DexProduct
	{
		DexApplication _application;
		short _id;
		DexFormCollection _forms;
		DexTableCollection _tables;
		DexMessageCollection _messages;
		DexReportCollection _reports;
		DexValueCollection _globals;
		DexValueCollection _constants;

		internal DexProduct(DexApplication application, short id)
		{
			_application = application;
			_id = id;
			_forms = new DexFormCollection(this);
			_tables = new DexTableCollection(this);
			_messages = new DexMessageCollection(this);
			_reports = new DexReportCollection(this);
			// Globals and constants share one collection type; the flag picks which runtime getter
			// DexValue calls.
			_globals = new DexValueCollection(this, false);
			_constants = new DexValueCollection(this, true);
		}

		public DexApplication Application
		{
			get { return _application; }
		}

		public short Id
		{
			get { return _id; }
		}

		public string Name
		{
			get { return _application.Runtime.GetProductName(_id); }
		}

		public string GetMessage(int messageId)
		{
			return _application.Runtime.GetMessage(_id, messageId);
		}

		public DexFormCollection Forms
		{
			get { return _forms; }
		}

		public DexTableCollection Tables
		{
			get { return _tables; }
		}

		public DexMessageCollection Messages
		{
			get { return _messages; }
		}

		public DexReportCollection Reports
		{
			get { return _reports; }
		}

		public DexValueCollection Globals
		{
			get { return _globals; }
		}

		public DexValueCollection Constants
		{
			get { return _constants; }
		}

		internal IDexRuntime Runtime
		{
			get { return _application.Runtime; }
		}
	}

	/// <summary>
	/// Objects of a product by name, made on first use and then kept, so one name gives one
	/// object. A name the dictionary does not hold throws.
	/// </summary>
	public abstract class DexNamedCollection<T> where T : class
	{
		/// <summary>
		/// Keys ignore case, so 'Customer' and 'CUSTOMER' return the same object once either of
		/// them has been made.
		/// </summary>
		Dictionary<string, T> _items = new Dictionary<string, T>(StringComparer.OrdinalIgnoreCase);

		protected abstract string[] GetNames();
		protected abstract T Create(string name);

		public T this[string name]
		{
			get
			{
				T item;
				if (!_items.TryGetValue(name, out item))
				{
					// On a cache miss the runtime's names are scanned. The object is created with
					// the runtime's spelling but stored under the name that was asked for.
					foreach (string known in GetNames())
					{
						if (string.Equals(known, name, StringComparison.OrdinalIgnoreCase))
						{
							item = Create(known);
							_items[name] = item;
							return item;
						}
					}
					// An unknown name throws rather than returning null.
					throw new ArgumentException("'" + name + "' does not exist in the dictionary.", "name");
				}
				return item;
			}
		}
	}

	public class DexFormCollection : DexNamedCollection<DexForm>
	{
		DexProduct _product;

		internal DexFormCollection(DexProduct product)
		{
			_product = product;
		}

		protected override string[] GetNames()
		{
			return _product.Runtime.GetFormNames(_product.Id);
		}

		protected override DexForm Create(string name)
		{
			return new DexForm(_product, name);
		}
	}

	public class DexTableCollection : DexNamedCollection<DexTable>
	{
		DexProduct _product;

		internal DexTableCollection(DexProduct product)
		{
			_product = product;
		}

		protected override string[] GetNames()
		{
			return _product.Runtime.GetTableNames(_product.Id);
		}

		protected override DexTable Create(string name)
		{
			return new DexTable(_product, _product.Runtime.GetTable(_product.Id, name));
		}
	}

	/// <summary>
	/// The product's messages by number.
	/// </summary>
	public class DexMessageCollection
	{
		DexProduct _product;

		internal DexMessageCollection(DexProduct product)
		{
			_product = product;
		}

		public DexMessage this[int messageId]
		{
			// Each lookup reads the text from the runtime into a new DexMessage.
			get { return new DexMessage(_product.Runtime.GetMessage(_product.Id, messageId)); }
		}
	}

	public class DexMessage
	{
		string _text;

		internal DexMessage(string text)
		{
			_text = text;
		}

		public string Value
		{
			get { return _text; }
		}

		/// <summary>
		/// The message with %1, %2, ... replaced by the values in order.
		/// </summary>
		public string Substitute(params string[] values)
		{
			string text = _text;
			// Replacing from the highest number down keeps %1 from matching the start of %10. With
			// ten values, %10 is replaced first, so the later %1 pass finds no leftover "%10".
			for (int i = values.Length; i >= 1; i--)
			{
				text = text.Replace("%" + i.ToString(), values[i - 1]);
			}
			return text;
		}

		public override string ToString()
		{
			return _text;
		}
	}

	/// <summary>
	/// Globals or constants of a product by name.
	/// </summary>
	public class DexValueCollection
	{
		DexProduct _product;
		bool _constants;

		internal DexValueCollection(DexProduct product, bool constants)
		{
			_product = product;
			_constants = constants;
		}

		public DexValue this[string name]
		{
			get { return new DexValue(_product, name, _constants); }
		}
	}

	public class DexValue
	{
		DexProduct _product;
		string _name;
		bool _constant;

		internal DexValue(DexProduct product, string name, bool constant)
		{
			_product = product;
			_name = name;
			_constant = constant;
		}

		public object Value
		{
			get
			{
				// Read from the runtime on every access; no value is stored here.
				return _constant ? _product.Runtime.GetConstant(_product.Id, _name)
					: _product.Runtime.GetGlobal(_product.Id, _name);
			}
		}
	}

	public enum DexReportDestinations
	{
		ToScreen
	}

	public enum DexReportExportType
	{
		PDF
	}

	public class DexReportCollection
	{
		DexProduct _product;

		internal DexReportCollection(DexProduct product)
		{
			_product = product;
		}

		public DexReport this[string name]
		{
			get { return new DexReport(_product, name); }
		}
	}

	public class DexReport
	{
		DexProduct _product;
		string _name;

		internal DexReport(DexProduct product, string name)
		{
			_product = product;
			_name = name;
		}

		/// <summary>
		/// Runs the report restricted by the restriction expression. The runtime prints to the
		/// screen, the only destination callers ask for.
		/// </summary>
		public void Run(string restriction, string sortBy, object[] legends, string printer,
			DexReportDestinations destination, DexReportExportType exportType, string exportFileName, string mailTo)
		{
			_product.Runtime.RunReport(_product.Id, _name, restriction);
		}
	}
}
