/*
 * Marker subtype of FilesProtocolException for calls made while not logged in.
 */
namespace Caldazo.FileServer.Client.Services.Exceptions
{
    public class NotLoggedInException : FilesProtocolException
    {
    }
}
