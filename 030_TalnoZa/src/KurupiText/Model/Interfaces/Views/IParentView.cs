namespace TalnoZa.KurupiText.Model.Interfaces.Views
{
    /// <summary>
    /// The view that hosts the text box.
    /// </summary>
    public interface IParentView
    {
    }
}
