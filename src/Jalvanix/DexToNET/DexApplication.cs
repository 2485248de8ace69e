using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using Jalvanix.DexToNET.Interface;

namespace Jalvanix.DexToNET
{
	/// <summary>
	/// The database a connection is made to.
	/// </summary>
	public enum DefaultDb
	{
		GreatPlains
	}

	/// <summary>
	/// The Dexterity runtime as .NET code sees it. Built over the runtime that the host serves:
	/// new DexApplication((IDexRuntime)serviceProvider.GetService(typeof(IDexRuntime))).
	/// </summary>
	public class DexApplication : IDisposable
	{
		IDexRuntime _runtime;
		DexProductCollection _products;
		List<DexMethod> _methods = new List<DexMethod>();

		public DexApplication(IDexRuntime runtime)
		{
			_runtime = runtime;
			_products = new DexProductCollection(this);
			_runtime.RuntimeEvent += runtime_RuntimeEvent;
		}

		internal IDexRuntime Runtime
		{
			get { return _runtime; }
		}

		internal List<DexMethod> Methods
		{
			get { return _methods; }
		}

		public DexProductCollection Products
		{
			get { return _products; }
		}

		public DexProduct MainProduct
		{
			get { return _products[_runtime.MainProductId]; }
		}

		/// <summary>
		/// The window that has the focus; the same object each time for the same window.
		/// </summary>
		public DexWindow ActiveWindow
		{
			get
			{
				short productId;
				string form, window;
				if (!_runtime.GetActiveWindow(out productId, out form, out window))
				{
					return null;
				}
				return _products[productId].Forms[form].Windows[window];
			}
		}

		public string RuntimePath
		{
			get { return _runtime.RuntimePath; }
		}

		public DexScript CreateScript()
		{
			return new DexScript(this, null);
		}

		public DexScript CreateScript(IDataHandler dataHandler)
		{
			return new DexScript(this, dataHandler);
		}

		/// <summary>
		/// A string literal of the script language: the text in double quotes, each double quote
		/// inside doubled. Null gives the empty literal.
		/// </summary>
		public static string EscapeString(string value)
		{
			if (value == null)
			{
				return "\"\"";
			}
			return "\"" + value.Replace("\"", "\"\"") + "\"";
		}

		public IDbConnection CreateDbConnection(DefaultDb database)
		{
			return _runtime.CreateDbConnection();
		}

		public Color ColorNameToValue(string colorName)
		{
			return _runtime.ColorNameToValue(colorName);
		}

		/// <summary>
		/// Runs the delegate later on the host's window thread.
		/// </summary>
		public void QueueInvoke(Delegate method, params object[] args)
		{
			_runtime.MainForm.BeginInvoke(method, args);
		}

		public void Dispose()
		{
			_runtime.RuntimeEvent -= runtime_RuntimeEvent;
		}

		void runtime_RuntimeEvent(object sender, DexRuntimeEventArgs e)
		{
			DexForm form = _products[e.ProductId].Forms[e.Form];
			switch (e.Kind)
			{
				case DexRuntimeEventKind.WindowLoaded:
				case DexRuntimeEventKind.WindowActivated:
				case DexRuntimeEventKind.WindowClosing:
				case DexRuntimeEventKind.WindowClosed:
					form.Windows[e.Window].RaiseEvent(e);
					break;
				case DexRuntimeEventKind.FieldValueChanging:
				case DexRuntimeEventKind.FieldValueChanged:
					form.GetWindow(e.Window).Fields[e.Field].RaiseEvent(e);
					break;
				case DexRuntimeEventKind.ProcedureExecuted:
					foreach (DexMethod method in _methods.ToArray())
					{
						if (method.Form == form && string.Equals(method.Name, e.Name, StringComparison.OrdinalIgnoreCase))
						{
							method.RaiseExecuted();
						}
					}
					break;
				case DexRuntimeEventKind.MenuItemClicked:
					form.MenuItems.RaiseClick(e.Name);
					break;
			}
		}
	}
}
