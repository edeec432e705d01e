/*
 * Declares the delegate signature for handlers that receive a sender and a LinkArgs argument.
 */
namespace TalnoZa.Messages
{
    public delegate void LinkEventHandler(object sender, LinkArgs e);
}
