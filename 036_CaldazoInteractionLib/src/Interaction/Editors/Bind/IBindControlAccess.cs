/*
 * Per-model operations of a bound control: load, save and initialize against a TModel, plus
 * validation that returns an error message through an out parameter.
 */
namespace Caldazo.Interaction.Lib.Interaction.Editors.Bind
{
    public interface IBindControlAccess<TModel>
    {
        void Load(TModel model);
        void Save(TModel model);
        void Initialize(TModel model);
        bool Validate(TModel model, out string errorMessage);
    }
}
