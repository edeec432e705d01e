/*
 * Icon kind for a message: information, warning or error, implicitly numbered 0 to 2.
 */
namespace Caldazo.Academy.Lib.Messages
{
    public enum MessageIcon
    {
        Information,
        Warning,
        Error
    }
}
