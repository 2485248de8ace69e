/*
 * Wraps one form of a product. Open state, opening and closing go straight to the product's
 * runtime, keyed by product id and form name. Windows and scrolling windows are reached through
 * collections that ask the runtime for the valid names and create each object on first use.
 * GetWindow checks the scrolling-window names first and falls back to plain windows. Menu items
 * added from .NET are kept in a list, so that a click reported by its text can be routed to the
 * Click event of every matching item.
 */
using System;
using System.Collections.Generic;

namespace Jalvanix.DexToNET
{
	public class DexForm
	{
		DexProduct _product;
		string _name;
		DexWindowCollection _windows;
		DexScrollingWindowCollection _scrollingWindows;
		DexFormMenuItemCollection _menuItems;

		internal DexForm(DexProduct product, string name)
		{
			_product = product;
			_name = name;
			_windows = new DexWindowCollection(this);
			_scrollingWindows = new DexScrollingWindowCollection(this);
			_menuItems = new DexFormMenuItemCollection(this);
		}

		public DexProduct Product
		{
			get { return _product; }
		}

		public string Name
		{
			get { return _name; }
		}

		public DexWindowCollection Windows
		{
			get { return _windows; }
		}

		public DexScrollingWindowCollection ScrollingWindows
		{
			get { return _scrollingWindows; }
		}

		public DexFormMenuItemCollection MenuItems
		{
			get { return _menuItems; }
		}

		public bool IsOpen
		{
			// Asked of the runtime on every read; nothing is cached here.
			get { return _product.Runtime.IsFormOpen(_product.Id, _name); }
		}

		public void Open()
		{
			_product.Runtime.OpenForm(_product.Id, _name);
		}

		public void Close()
		{
			_product.Runtime.CloseForm(_product.Id, _name);
		}

		/// <summary>
		/// Closes the form when it is open and opens it again.
		/// </summary>
		public void ReOpen()
		{
			// Close is called only when the form is open, so ReOpen on a closed form is just Open.
			if (IsOpen)
			{
				Close();
			}
			Open();
		}

		/// <summary>
		/// A window or scrolling window of the form by name.
		/// </summary>
		internal DexWindowBase GetWindow(string name)
		{
			// Scrolling-window names are matched ignoring case. A name that matches none of them
			// falls through to the plain-window collection, which throws ArgumentException for an
			// unknown name.
			foreach (string scrollName in _product.Runtime.GetScrollingWindowNames(_product.Id, _name))
			{
				if (string.Equals(scrollName, name, StringComparison.OrdinalIgnoreCase))
				{
					return _scrollingWindows[name];
				}
			}
			return _windows[name];
		}
	}

	public class DexWindowCollection : DexNamedCollection<DexWindow>
	{
		DexForm _form;

		internal DexWindowCollection(DexForm form)
		{
			_form = form;
		}

		protected override string[] GetNames()
		{
			return _form.Product.Runtime.GetWindowNames(_form.Product.Id, _form.Name);
		}

		protected override DexWindow Create(string name)
		{
			return new DexWindow(_form, name);
		}
	}

	public class DexScrollingWindowCollection : DexNamedCollection<DexScrollingWindow>
	{
		DexForm _form;

		internal DexScrollingWindowCollection(DexForm form)
		{
			_form = form;
		}

		protected override string[] GetNames()
		{
			return _form.Product.Runtime.GetScrollingWindowNames(_form.Product.Id, _form.Name);
		}

		protected override DexScrollingWindow Create(string name)
		{
			return new DexScrollingWindow(_form, name);
		}
	}

	/// <summary>
	/// Menu items that .NET code adds to a form's menu in the host.
	/// </summary>
	public class DexFormMenuItemCollection
	{
		DexForm _form;
		List<DexFormMenuItem> _items = new List<DexFormMenuItem>();

		internal DexFormMenuItemCollection(DexForm form)
		{
			_form = form;
		}

		public DexFormMenuItem Add(string text, string accelerator)
		{
			// The runtime is told first, so if that call throws, no item is tracked here.
			_form.Product.Runtime.AddMenuItem(_form.Product.Id, _form.Name, text, accelerator);
			DexFormMenuItem item = new DexFormMenuItem(_form, text);
			_items.Add(item);
			return item;
		}

		public void Remove(string text)
		{
			_form.Product.Runtime.RemoveMenuItem(_form.Product.Id, _form.Name, text);
			// Drops every tracked item with exactly that text, compared case-sensitively.
			_items.RemoveAll(delegate(DexFormMenuItem item) { return item.Text == text; });
		}

		internal void RaiseClick(string text)
		{
			// Loops over a copy, so a Click handler may add or remove menu items without breaking
			// the loop; every item that shares the text is raised.
			foreach (DexFormMenuItem item in _items.ToArray())
			{
				if (item.Text == text)
				{
					item.RaiseClick();
				}
			}
		}
	}

	public class DexFormMenuItem
	{
		DexForm _form;
		string _text;

		internal DexFormMenuItem(DexForm form, string text)
		{
			_form = form;
			_text = text;
		}

		public event EventHandler Click;

		public DexForm Form
		{
			get { return _form; }
		}

		public string Text
		{
			get { return _text; }
		}

		internal void RaiseClick()
		{
			if (Click != null)
			{
				Click(this, EventArgs.Empty);
			}
		}
	}
}
