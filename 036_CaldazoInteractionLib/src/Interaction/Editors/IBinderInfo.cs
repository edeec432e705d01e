/*
 * Internal binder contract on an InteractionItem: load and save its model, initialize it, and
 * check validity while handing back an error message through an out parameter.
 */
using Caldazo.Interaction.Lib.Interaction.Items;

namespace Caldazo.Interaction.Lib.Interaction.Editors
{
    interface IBinderInfo
    {
        void LoadModel(InteractionItem item);
        void SaveModel(InteractionItem item);
        void Initialize(InteractionItem item);
        bool IsValid(InteractionItem item, out string errorMessage);
    }
}
