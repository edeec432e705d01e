/*
 * Display phases of the pop-down; the list paints different content per phase.
 */
namespace TalnoZa.MeldelixText.IntelliText.Meldelix
{
    public enum PopDownStates
    {
        None = 0x00,
        WaitForTyping,
        WaitForSearch,
        ShowResults,
        Error
    }
}
