/*
 * Internal contract for a pop-up that can be shown, closed and checked for visibility.
 */
using TalnoZa.KurupiText.NotificationStates;

namespace TalnoZa.KurupiText.Model.Interfaces.Views
{
    interface IPopUpView
    {
        bool IsVisible { get; }
        void Show();
        void Close();
    }
}
