/*
 * Keeps the bound controls for one model type in bind order and passes each call on to all of
 * them. Initialize, Load and Save run each control's hook in turn, and IsValid checks controls in
 * the same order. Bind hands each new BindControl the list's Add method, so controls bound by
 * chaining from it land in the same list.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Caldazo.Interaction.Lib.Interaction.Editors.Bind
{
    public class BindHelper<TModel>
        where TModel : new()
    {
        #region Private Fields

        private readonly List<IBindControlAccess<TModel>> _bindControlList = new List<IBindControlAccess<TModel>>();

        #endregion

        public BindControl<TControl, TModel> Bind<TControl>(TControl control)
            where TControl : Control
        {
            var bindControl = new BindControl<TControl, TModel>(control) { _register = _bindControlList.Add };
            _bindControlList.Add(bindControl);
            return bindControl;
        }

        public void Load(TModel model)
        {
            foreach (IBindControlAccess<TModel> bindControl in _bindControlList)
            {
                bindControl.Load(model);
            }
        }

        public void Initialize(TModel model)
        {
            foreach (IBindControlAccess<TModel> bindControl in _bindControlList)
            {
                bindControl.Initialize(model);
            }
        }

        internal void Save(TModel model)
        {
            foreach (IBindControlAccess<TModel> bindControl in _bindControlList)
            {
                bindControl.Save(model);
            }
        }

        /// <summary>
        /// Returns at the first control that fails and passes out its message. That control's
        /// Validate has already focused it, and later controls are not checked.
        /// </summary>
        internal bool IsValid(TModel model, out string errorMessage)
        {
            errorMessage = "";

            foreach (IBindControlAccess<TModel> bindControl in _bindControlList)
            {
                string message = "";
                if (!bindControl.Validate(model, out message))
                {
                    errorMessage = message;
                    return false;
                }
            }

            return true;
        }

    }
}
