/*
 * Declares the delegate signature for handlers that receive a sender and a
 * LengthenButtonEventArgs.
 */
namespace TalnoZa.Buttons
{
    public delegate void LengthenButtonEventHandler(object sender, LengthenButtonEventArgs e);
}
