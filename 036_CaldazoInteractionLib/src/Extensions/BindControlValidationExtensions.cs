/*
 * Fluent helpers that register validation rules on a BindControl and return it for chaining. Each
 * builds a predicate over the control and passes it to Validate with the message, which defaults
 * to empty.
 */
using System;
using System.Windows.Forms;
using Caldazo.Interaction.Lib.Interaction.Editors.Bind;
using Caldazo.Interaction.Lib.Utils;

namespace Caldazo.Interaction.Lib.Extensions
{
    public static class BindControlValidationExtensions
    {
        public static BindControl<TControl, TModel> ValidateIf<TControl, TModel>(this BindControl<TControl, TModel> bindControl,
                                                                          Func<bool> condFunc,
                                                                          Func<TControl, bool> valFunc,
                                                                          string errorMessage = "") where TControl : Control
        {
            // The condition is evaluated each time the rule runs, not when it is registered;
            // whenever the condition is false the rule passes without calling valFunc.
            bindControl.Validate((TControl x) => condFunc.Invoke() ? valFunc.Invoke(x) : true, errorMessage);
            return bindControl;
        }

        public static BindControl<TControl, TModel> Required<TControl, TModel>(this BindControl<TControl, TModel> bindControl,
                                                                          Func<TControl, string> func,
                                                                          string errorMessage = "")
            where TControl : Control
        {
            // func extracts the text to check from the control; the rule fails when
            // Utils.String.IsEmpty reports that text as empty.
            bindControl.Validate(x => !Utils.String.IsEmpty(func.Invoke(x)), errorMessage);
            return bindControl;
        }
    }
}
