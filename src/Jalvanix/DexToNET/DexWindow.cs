/*
 * Wraps a form's windows and scrolling windows and their fields, passing reads, writes and
 * commands to the runtime by product id, form name, window name and field name. Field objects are
 * made on first lookup and cached by name, so handlers attached to a field's events stay on the
 * object that later lookups return. Runtime events reach .NET through the RaiseEvent methods.
 * UnMapEvents strips one subscriber's handlers from a window and from every field fetched so far.
 * Clearing a field runs a generated script rather than a direct runtime call.
 */
using System;
using System.ComponentModel;
using Jalvanix.DexToNET.Interface;

namespace Jalvanix.DexToNET
{
	/// <summary>
	/// What windows and scrolling windows share: their form and their fields.
	/// </summary>
	public abstract class DexWindowBase
	{
		DexForm _form;
		string _name;
		DexWindowFieldCollection _fields;

		internal DexWindowBase(DexForm form, string name)
		{
			_form = form;
			_name = name;
			_fields = new DexWindowFieldCollection(this);
		}

		public DexForm Form
		{
			get { return _form; }
		}

		public string Name
		{
			get { return _name; }
		}

		public DexWindowFieldCollection Fields
		{
			get { return _fields; }
		}

		internal IDexRuntime Runtime
		{
			get { return _form.Product.Runtime; }
		}

		internal short ProductId
		{
			get { return _form.Product.Id; }
		}

		/// <summary>
		/// Removes every handler of target from the window's events and its fields' events.
		/// </summary>
		public virtual void UnMapEvents(object target)
		{
			_fields.UnMapEvents(target);
		}

		internal static Delegate RemoveTarget(Delegate handlers, object target)
		{
			// With no handlers, null comes back, so callers can assign the result straight to the
			// event.
			if (handlers == null)
			{
				return null;
			}
			// Walks the invocation list as it was on entry and removes each handler whose Target
			// is the given object. Static handlers have a null Target, so they stay unless target
			// is null. Removing the last handler leaves null.
			foreach (Delegate handler in handlers.GetInvocationList())
			{
				if (handler.Target == target)
				{
					handlers = Delegate.Remove(handlers, handler);
				}
			}
			return handlers;
		}
	}

	public class DexWindow : DexWindowBase
	{
		/// <summary>
		/// Set only while Closing handlers run, so AbortClose has an effect only from inside one of
		/// them.
		/// </summary>
		CancelEventArgs _closingArgs;

		internal DexWindow(DexForm form, string name)
			: base(form, name)
		{
		}

		public event EventHandler Loaded;
		public event EventHandler Activated;
		public event CancelEventHandler Closing;
		public event EventHandler Closed;

		public string Title
		{
			get { return Runtime.GetWindowTitle(ProductId, Form.Name, Name); }
		}

		public bool IsOpen
		{
			get { return Runtime.IsWindowOpen(ProductId, Form.Name, Name); }
		}

		public void Open()
		{
			Runtime.OpenWindow(ProductId, Form.Name, Name);
		}

		/// <summary>
		/// Called from a Closing handler: keeps the window open.
		/// </summary>
		public void AbortClose()
		{
			if (_closingArgs != null)
			{
				_closingArgs.Cancel = true;
			}
		}

		/// <summary>
		/// Field values are read from the runtime on every access, so there is nothing to reload;
		/// kept for callers that refresh after a script wrote the window.
		/// </summary>
		public void Refresh()
		{
		}

		public override void UnMapEvents(object target)
		{
			// Each event is reassigned with the target's handlers removed; then the base method
			// cleans the fields.
			Loaded = (EventHandler)RemoveTarget(Loaded, target);
			Activated = (EventHandler)RemoveTarget(Activated, target);
			Closing = (CancelEventHandler)RemoveTarget(Closing, target);
			Closed = (EventHandler)RemoveTarget(Closed, target);
			base.UnMapEvents(target);
		}

		internal void RaiseEvent(DexRuntimeEventArgs e)
		{
			switch (e.Kind)
			{
				case DexRuntimeEventKind.WindowLoaded:
					if (Loaded != null) Loaded(this, EventArgs.Empty);
					break;
				case DexRuntimeEventKind.WindowActivated:
					if (Activated != null) Activated(this, EventArgs.Empty);
					break;
				case DexRuntimeEventKind.WindowClosing:
					if (Closing != null)
					{
						// The runtime's event args also serve as the cancel args, so a Cancel set
						// by AbortClose lands on the object the runtime passed in.
						_closingArgs = e;
						try
						{
							Closing(this, e);
						}
						finally
						{
							// Cleared in finally, so even a handler that throws leaves AbortClose
							// with no target afterwards.
							_closingArgs = null;
						}
					}
					break;
				case DexRuntimeEventKind.WindowClosed:
					if (Closed != null) Closed(this, EventArgs.Empty);
					break;
			}
		}
	}

	public class DexScrollingWindow : DexWindowBase
	{
		internal DexScrollingWindow(DexForm form, string name)
			: base(form, name)
		{
		}
	}

	/// <summary>
	/// Fields of a window by name; an element of an array field is named "FIELD[I]".
	/// </summary>
	public class DexWindowFieldCollection
	{
		DexWindowBase _window;
		System.Collections.Generic.Dictionary<string, DexWindowField> _fields =
			new System.Collections.Generic.Dictionary<string, DexWindowField>(StringComparer.OrdinalIgnoreCase);

		internal DexWindowFieldCollection(DexWindowBase window)
		{
			_window = window;
		}

		public DexWindowField this[string name]
		{
			get
			{
				DexWindowField field;
				if (!_fields.TryGetValue(name, out field))
				{
					string baseName = name;
					int bracket = name.IndexOf('[');
					// bracket > 0 requires a name before the bracket: AMOUNT[2] looks up AMOUNT,
					// while a name that starts with '[' is matched whole.
					if (bracket > 0)
					{
						baseName = name.Substring(0, bracket);
					}
					foreach (DexFieldInfo info in _window.Runtime.GetWindowFields(_window.ProductId, _window.Form.Name, _window.Name))
					{
						if (string.Equals(info.Name, baseName, StringComparison.OrdinalIgnoreCase))
						{
							field = new DexWindowField(_window, name, info);
							// Cached under the full name, so AMOUNT[1] and AMOUNT[2] are separate
							// objects that share AMOUNT's info.
							_fields[name] = field;
							return field;
						}
					}
					throw new ArgumentException("Field '" + name + "' does not exist in window " + _window.Name + ".", "name");
				}
				return field;
			}
		}

		internal void UnMapEvents(object target)
		{
			// Only fields already fetched are visited; no other field object exists to hold
			// handlers.
			foreach (DexWindowField field in _fields.Values)
			{
				field.UnMapEvents(target);
			}
		}
	}

	public class DexWindowField
	{
		DexWindowBase _window;
		string _name;
		DexFieldInfo _info;
		bool _locked;

		internal DexWindowField(DexWindowBase window, string name, DexFieldInfo info)
		{
			_window = window;
			_name = name;
			_info = info;
		}

		public event EventHandler ValueChanged;
		public event CancelEventHandler ValueChanging;

		public string Name
		{
			get { return _name; }
		}

		public DexWindowBase Window
		{
			get { return _window; }
		}

		internal DexControlType ControlType
		{
			get { return _info.ControlType; }
		}

		/// <summary>
		/// The field as a script names it: 'FIELD' of window WINDOW of form FORM.
		/// </summary>
		public string QualifiedName
		{
			get
			{
				string name = _name;
				int bracket = name.IndexOf('[');
				// AMOUNT[2] becomes 'AMOUNT'[2], and a plain name is simply quoted.
				string field = bracket > 0 ? "'" + name.Substring(0, bracket) + "'" + name.Substring(bracket) : "'" + name + "'";
				return field + " of window '" + _window.Name + "' of form '" + _window.Form.Name + "'";
			}
		}

		public object Value
		{
			get { return _window.Runtime.GetFieldValue(_window.ProductId, _window.Form.Name, _window.Name, _name); }
			set { _window.Runtime.SetFieldValue(_window.ProductId, _window.Form.Name, _window.Name, _name, value); }
		}

		public bool Locked
		{
			// Returns the last value set through this object, which is false until then; it does
			// not read the runtime.
			get { return _locked; }
			set
			{
				// The runtime is set first, so if that call throws, the stored flag keeps its old
				// value.
				_window.Runtime.SetFieldLocked(_window.ProductId, _window.Form.Name, _window.Name, _name, value);
				_locked = value;
			}
		}

		/// <summary>
		/// Runs the field's change script in the runtime.
		/// </summary>
		public void OnChange()
		{
			_window.Runtime.RunFieldChange(_window.ProductId, _window.Form.Name, _window.Name, _name);
		}

		/// <summary>
		/// Sets the field to the empty value of its type, by a script: clear FIELD;
		/// </summary>
		public void Clear()
		{
			using (DexScript script = _window.Form.Product.Application.CreateScript())
			{
				// For AMOUNT[2] the script reads: clear 'AMOUNT'[2] of window 'W' of form 'F'; the
				// using block disposes the script after it runs against the product.
				script.Append("clear " + QualifiedName + ";\r\n");
				script.Execute(_window.Form.Product);
			}
		}

		public void Focus()
		{
			_window.Runtime.FocusField(_window.ProductId, _window.Form.Name, _window.Name, _name);
		}

		internal void UnMapEvents(object target)
		{
			ValueChanged = (EventHandler)DexWindowBase.RemoveTarget(ValueChanged, target);
			ValueChanging = (CancelEventHandler)DexWindowBase.RemoveTarget(ValueChanging, target);
		}

		internal void RaiseEvent(DexRuntimeEventArgs e)
		{
			// FieldValueChanging hands the runtime's args to the handlers so they can set Cancel;
			// every other event kind raises ValueChanged.
			if (e.Kind == DexRuntimeEventKind.FieldValueChanging)
			{
				if (ValueChanging != null) ValueChanging(this, e);
			}
			else if (ValueChanged != null)
			{
				ValueChanged(this, EventArgs.Empty);
			}
		}
	}
}
