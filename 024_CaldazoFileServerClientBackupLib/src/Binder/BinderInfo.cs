/*
 * Owns one BindHandler and exposes its load, save, initialize and validation calls publicly, since
 * BindHandler's Save and IsValid are internal.
 */
using System.Windows.Forms;

namespace Caldazo.FileServer.Client.Backup.Lib.Binder
{
	public class BinderInfo<TModel> where TModel : class, new()
	{
		readonly BindHandler<TModel> _bindHandler = new BindHandler<TModel>();

		public BindHandler<TModel> BindHandler
		{
			get { return _bindHandler; }
		}

		public void LoadModel(TModel model)
		{
			_bindHandler.Load(model);
		}

		public void SaveModel(TModel model)
		{
			_bindHandler.Save(model);
		}

		public void Initialize(TModel model)
		{
			_bindHandler.Initialize(model);
		}

		public bool IsValid(out string errorMessage)
		{
			return _bindHandler.IsValid(out errorMessage);
		}
	}
}
