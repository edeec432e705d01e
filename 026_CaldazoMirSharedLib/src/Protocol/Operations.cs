/*
 * Protocol operation codes backed by int.
 */
namespace Caldazo.Mir.Shared.Lib.Protocol
{
    public enum Operations : int
    {
        /// <summary>
        /// Each Response code equals its request code plus one, e.g. IsPeerConnected 0x09 gives
        /// IsPeerConnectedResponse 0x0A.
        /// </summary>
        Register = 0x00,
        RegisterResponse = 0x01,
        CreateLinkOnServer = 0x02,
        CreateLinkOnServerResponse = 0x03,
        CreateLinkOnClient = 0x04,
        CreateLinkOnClientResponse = 0x05,
        /// <summary>
        /// Transport, CloseLink and ClosePeer have no paired response code.
        /// </summary>
        Transport = 0x06,
        CloseLink = 0x07,
        ClosePeer = 0x08,
        IsPeerConnected = 0x09,
        IsPeerConnectedResponse = 0x0A,
        KeepAlive = 0x0B,
        KeepAliveResponse = 0x0C
    }
}
