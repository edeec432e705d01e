/*
 * View callbacks to enable or disable the remove button and to show the search, with or without a
 * query string.
 */
namespace Caldazo.Interaction.Lib.Interaction.Queues.Controllers
{
    public interface IInteractionQueueStatusView
    {
        void SetRemoveButtonEnabled(bool state);
        void ShowSearch();
        void ShowSearch(string searchQuery);
    }
}
