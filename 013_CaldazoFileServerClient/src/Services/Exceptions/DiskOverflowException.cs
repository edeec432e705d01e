/*
 * Marker subtype of FilesProtocolException for a full disk, with no members of its own.
 */
namespace Caldazo.FileServer.Client.Services.Exceptions
{
    public class DiskOverflowException : FilesProtocolException
    {
    }
}
