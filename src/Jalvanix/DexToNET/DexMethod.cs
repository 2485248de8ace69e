using System;

namespace Jalvanix.DexToNET
{
	public enum DexMethodType
	{
		ProductCall,
		Report
	}

	/// <summary>
	/// A procedure of a product's form; Executed is raised each time the runtime runs it.
	/// </summary>
	public class DexMethod
	{
		DexProduct _product;
		DexForm _form;
		DexMethodType _methodType;
		string _name;

		public DexMethod(DexProduct product, DexForm form, DexMethodType methodType, string name)
		{
			_product = product;
			_form = form;
			_methodType = methodType;
			_name = name;
			product.Application.Methods.Add(this);
		}

		public event EventHandler Executed;

		public DexForm Form
		{
			get { return _form; }
		}

		public string Name
		{
			get { return _name; }
		}

		/// <summary>
		/// Removes every handler of target from Executed.
		/// </summary>
		public void UnMapEvents(object target)
		{
			Executed = (EventHandler)DexWindowBase.RemoveTarget(Executed, target);
		}

		internal void RaiseExecuted()
		{
			if (Executed != null)
			{
				Executed(this, EventArgs.Empty);
			}
		}
	}
}
