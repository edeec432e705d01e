/*
 * Queue commands: remove the selected item, search with query text, insert an item, and confirm or
 * cancel.
 */
using System.Windows.Forms;

namespace Caldazo.Interaction.Lib.Interaction.Queues.Controllers
{
    public interface IInteractionQueueController
    {
        void RemoveSelectedItem();
        void Search(string searchQuery);
        void Confirm();
        void Cancel();
        void InsertItem();
    }
}
