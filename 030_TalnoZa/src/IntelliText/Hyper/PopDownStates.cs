/*
 * Lists five pop-down states; None is the enum's zero default.
 */
namespace TalnoZa.IntelliText.Hyper
{
    public enum PopDownStates
    {
        None,
        WaitForTyping,  
        WaitForSearch,  
        ShowResults,  
        Error,  
    }
}
