/*
 * Declares two contracts: an internal text-box view with SetText and IsReadOnly, and a public view
 * with four state-display operations.
 */
using System.Windows.Forms;

namespace TalnoZa.KurupiText.Model.Interfaces.Views
{
    interface ITextBoxView
    {
        void SetText(string text);
        bool IsReadOnly();
    }

    public interface IStatesView
    {
        void ShowInProgressState();
        void ShowItemsResultsState();
        void ShowNoItemsResultsState();
        void ShowEmpty();
    }
}
