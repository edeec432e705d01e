/*
 * Connects a BindHelper to an interaction item. It casts the item's GetModel() result to TModel
 * and passes it to the helper to initialize, load, validate or save it. A model of another type
 * makes the cast throw.
 */
using Caldazo.Interaction.Lib.Interaction.Editors.Bind;
using Caldazo.Interaction.Lib.Interaction.Items;

namespace Caldazo.Interaction.Lib.Interaction.Editors
{
    public class BinderInfo<TModel> : IBinderInfo
        where TModel : class, new()
    {
        public BindHelper<TModel> BindHelper { get { return _bindHelper; } }

        private readonly BindHelper<TModel> _bindHelper = new BindHelper<TModel>();

        void IBinderInfo.LoadModel(InteractionItem item)
        {
            _bindHelper.Load(((TModel)item.GetModel()));
        }

        void IBinderInfo.SaveModel(InteractionItem item)
        {
            // Save has to run before item.Load() so that the item reloads from the values just
            // written into the model.
            _bindHelper.Save(((TModel)item.GetModel()));
            item.Load();
        }

        public void Initialize(InteractionItem item)
        {
            _bindHelper.Initialize(((TModel)item.GetModel()));
        }

        public bool IsValid(InteractionItem item, out string errorMessage)
        {
            return _bindHelper.IsValid(((TModel)item.GetModel()), out errorMessage);
        }
    }
}
