/*
 * Collects the bindings created through Bind and forwards Load, Initialize, Save and validation to
 * each of them in registration order. IsValid stops at the first invalid binding and returns its
 * message, so later controls are neither checked nor focused.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Caldazo.FileServer.Client.Backup.Lib.Binder
{
	public class BindHandler<TModel> where TModel : new()
	{
		readonly List<IBindControlAccess<TModel>> _bindControlList = new List<IBindControlAccess<TModel>>();

		public BindControl<TControl, TModel> Bind<TControl>(TControl control) where TControl : Control
		{
			var bindControl = new BindControl<TControl, TModel>(control);
			_bindControlList.Add(bindControl);
			return bindControl;
		}

		public void Load(TModel model)
		{
			foreach (IBindControlAccess<TModel> bindControl in _bindControlList)
				bindControl.Load(model);
		}

		public void Initialize(TModel model)
		{
			foreach (IBindControlAccess<TModel> bindControl in _bindControlList)
				bindControl.Initialize(model);
		}

		internal void Save(TModel model)
		{
			foreach (IBindControlAccess<TModel> bindControl in _bindControlList)
				bindControl.Save(model);
		}

		internal bool IsValid(out string errorMessage)
		{
			errorMessage = "";
			foreach (IBindControlAccess<TModel> bindControl in _bindControlList)
			{
				string bindControlErrorMessage = "";
				if (!bindControl.Validate(out bindControlErrorMessage))
				{
					errorMessage = bindControlErrorMessage;
					return false;
				}
			}
			return true;
		}
	}
}
