/*
 * Binds one WinForms control to a model through fluent callbacks: OnInitialize, OnLoad and OnSave
 * each store one action, and Validate adds rules checked in the order they were added. Load,
 * Initialize and Save run the stored action with the control and model, and do nothing when none
 * was set. BindHandler creates these and drives them through IBindControlAccess.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Caldazo.FileServer.Client.Backup.Lib.Binder
{
	public class BindControl<TControl, TModel> : IBindControlAccess<TModel> where TControl : Control
	{
		readonly TControl _control;

		/// <summary>
		/// Each On... call replaces the earlier action of its kind, so only the last one registered
		/// runs.
		/// </summary>
		Action<TControl, TModel> _onInitializeAction;
		Action<TControl, TModel> _onLoadAction;
		Action<TControl, TModel> _onSaveAction;
		readonly List<ValidationInfo> _validationInfoList = new List<ValidationInfo>();

		public BindControl(TControl control)
		{
			if (control == null) throw new ArgumentNullException("control");
			_control = control;
		}

		public void Load(TModel model)
		{
			if (_onLoadAction != null)
				_onLoadAction(_control, model);
		}

		public void Initialize(TModel model)
		{
			if (_onInitializeAction != null)
				_onInitializeAction(_control, model);
		}

		public void Save(TModel model)
		{
			if (_onSaveAction != null)
				_onSaveAction(_control, model);
		}

		/// <summary>
		/// Returns true with an empty message when every rule passes or none exist; otherwise the
		/// first failing rule's message comes back and focus moves to the control.
		/// </summary>
		public bool Validate(out string errorMessage)
		{
			errorMessage = "";
			ValidationInfo validationInfo = _validationInfoList.FirstOrDefault(x => !x.IsValid(_control));
			if (validationInfo != null)
			{
				errorMessage = validationInfo.ErrorMessage;
				_control.Focus();
				_control.Select();
				return false;
			}
			return true;
		}

		public BindControl<TControl, TModel> OnInitialize(Action<TControl, TModel> action)
		{
			if (action == null) throw new ArgumentNullException("action");
			_onInitializeAction = action;
			return this;
		}

		public BindControl<TControl, TModel> OnLoad(Action<TControl, TModel> action)
		{
			if (action == null) throw new ArgumentNullException("action");
			_onLoadAction = action;
			return this;
		}

		public BindControl<TControl, TModel> OnSave(Action<TControl, TModel> action)
		{
			if (action == null) throw new ArgumentNullException("action");
			_onSaveAction = action;
			return this;
		}

		/// <summary>
		/// Rules accumulate rather than replace each other; a null func is rejected by
		/// ValidationInfo's constructor with ArgumentNullException.
		/// </summary>
		public BindControl<TControl, TModel> Validate(Func<TControl, bool> func, string errorMessage = "")
		{
			_validationInfoList.Add(new ValidationInfo(func, errorMessage));
			return this;
		}

		/// <summary>
		/// Pairs a predicate with the message reported when it returns false.
		/// </summary>
		private class ValidationInfo
		{
			readonly string _errorMessage;
			readonly Func<TControl, bool> _func;

			public ValidationInfo(Func<TControl, bool> func, string errorMessage)
			{
				if (func == null) throw new ArgumentNullException("func");
				_func = func;
				_errorMessage = errorMessage;
			}

			public string ErrorMessage
			{
				get { return _errorMessage; }
			}

			public bool IsValid(TControl control)
			{
				return _func(control);
			}
		}
	}
}
