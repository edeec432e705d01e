/*
 * Contract for a keyboard identifier that receives keyboard watcher events and exposes its
 * provider name.
 */
namespace Caldazo.Academy.Lib.Interfaces
{
    public interface IKeyboardIdentifier
    {
        void SendKey(KeyboardHook.KeyboardWatcherArgs e);
        string ProviderName { get; set; }
    }
}
