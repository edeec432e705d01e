/*
 * Contract binding a control to a TModel, which it loads from, saves to, initializes from, and
 * validates.
 */
namespace Caldazo.FileServer.Client.Backup.Lib.Binder
{
    public interface IBindControlAccess<TModel>
    {
        void Load(TModel model);
        void Save(TModel model);
        void Initialize(TModel model);
        bool Validate(out string errorMessage);
    }
}
