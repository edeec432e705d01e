/*
 * Lists five pop-down states, from None, the zero default, through WaitForTyping, WaitForSearch
 * and ShowResults to Error.
 */
namespace TalnoZa.KurupiText.IntelliText.Kurupi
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
