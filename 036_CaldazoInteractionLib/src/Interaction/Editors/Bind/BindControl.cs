/*
 * Binds one WinForms control to a model object through caller-supplied hooks. OnInitialize, OnLoad
 * and OnSave each store one action, and Initialize, Load and Save run that action with the control
 * and the model, or do nothing if none was set. The Validate overloads add rules to an ordered
 * list, and Validate(model, out errorMessage) runs them in order and reports the first failure.
 * Each setter and overload returns this, and Bind starts the next control on the same owner
 * through the shared _register delegate, so a whole form can be set up in one chain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Caldazo.Interaction.Lib.Interaction.Editors.Bind
{
    public class BindControl<TControl, TModel> : IBindControlAccess<TModel>
        where TControl : Control
    {
        #region Validations

        #region Validation Inner Types

        private class ValidationModelInfo
        {
            private readonly Func<TModel, bool> _func;
            private readonly string _errorMessage;

            public ValidationModelInfo(Func<TModel, bool> func, string errorMessage)
            {
                if (func == null)
                    throw new ArgumentNullException("func");

                if (errorMessage == null)
                    throw new ArgumentNullException("errorMessage");

                _func = func;
                _errorMessage = errorMessage;
            }

            public string ErrorMessage
            {
                get { return _errorMessage; }
            }

            public bool IsValid(TModel model)
            {
                return _func(model);
            }
        }

        /// <summary>
        /// Pairs one rule with its message. Unlike func, a null message is accepted and passed out
        /// unchanged when the rule fails.
        /// </summary>
        private class ValidationInfo
        {
            private readonly string _errorMessage;
            private readonly Func<TControl, TModel, bool> _func;

            public ValidationInfo(Func<TControl, TModel, bool> func, string errorMessage)
            {
                if (func == null)
                    throw new ArgumentNullException("func");

                _func = func;
                _errorMessage = errorMessage;
            }

            public string ErrorMessage
            {
                get { return _errorMessage; }
            }

            public bool IsValid(TControl control, TModel model)
            {
                return _func(control, model);
            }
        }

        #endregion

        /// <summary>
        /// Rules are kept in registration order, which is also the order they are checked in.
        /// </summary>
        private readonly List<ValidationInfo> _validationInfoList = new List<ValidationInfo>();

        #endregion

        #region Private Fields

        private readonly TControl _control;
        private Action<TControl, TModel> _onInitializeAction;
        private Action<TControl, TModel> _onLoadAction;
        private Action<TControl, TModel> _onSaveAction;
        /// <summary>
        /// Adds a bound control to the BindHelper this one belongs to, so Bind can be chained.
        /// </summary>
        internal Action<IBindControlAccess<TModel>> _register;

        #endregion

        #region Constructors

        public BindControl(TControl control)
        {
            if (control == null)
            {
                throw new ArgumentNullException("control");
            }

            _control = control;
        }

        #endregion

        #region Default Actions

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

        public bool Validate(TModel model, out string errorMessage)
        {
            // The out value is empty on success, so callers can read it either way.
            errorMessage = "";
            // FirstOrDefault stops at the first rule that returns false, so later rules are not
            // run and only one message is reported.
            ValidationInfo validationInfo =
                _validationInfoList.FirstOrDefault(x => !x.IsValid(_control, model));

            if (validationInfo != null)
            {
                errorMessage = validationInfo.ErrorMessage;
                // Moves input focus to the failing control so the user lands on the field to
                // correct.
                SelectControl();
                return false;
            }

            return true;
        }

        private void SelectControl()
        {
            _control.Focus();
            _control.Select();
        }

        #endregion

        #region Customized Actions

        public BindControl<TControl, TModel> OnInitialize(
            Action<TControl, TModel> action)
        {
            if (action == null)
                throw new ArgumentNullException("action");

            // This replaces any earlier action, so only the last action set for each hook is kept.
            _onInitializeAction = action;
            return this;
        }

        public BindControl<TControl, TModel> OnLoad(
            Action<TControl, TModel> action)
        {
            if (action == null)
                throw new ArgumentNullException("action");

            _onLoadAction = action;
            return this;
        }

        public BindControl<TControl, TModel> OnSave(
            Action<TControl, TModel> action)
        {
            if (action == null)
                throw new ArgumentNullException("action");

            _onSaveAction = action;
            return this;
        }

        public BindControl<TControl, TModel> Validate(
            Func<TControl, bool> func,
            string errorMessage = "")
        {
            // The control-only rule is wrapped as a two-argument rule that ignores the model, so
            // both overloads share one list and one check.
            _validationInfoList.Add(new ValidationInfo((control, model) => func(control), errorMessage));
            return this;
        }

        public BindControl<TControl, TModel> Validate(
            Func<TControl, TModel, bool> func,
            string errorMessage = "")
        {
            _validationInfoList.Add(new ValidationInfo(func, errorMessage));
            return this;
        }

        #endregion

        /// <summary>
        /// Binds the next control on the same BindHelper, continuing the chain.
        /// </summary>
        public BindControl<TOtherControl, TModel> Bind<TOtherControl>(TOtherControl control)
            where TOtherControl : Control
        {
            // Copying _register sends the new control to the same list as this one. On a
            // BindControl built directly with the constructor, _register is null, so the next line
            // throws a NullReferenceException.
            var bindControl = new BindControl<TOtherControl, TModel>(control) { _register = _register };
            _register(bindControl);
            return bindControl;
        }

    }

}
