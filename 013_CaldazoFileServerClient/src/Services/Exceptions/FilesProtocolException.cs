/*
 * Base exception with no members, from which the client's protocol-level exceptions derive.
 */
using System;

namespace Caldazo.FileServer.Client.Services.Exceptions
{
    public class FilesProtocolException : Exception
    {
    }
}
