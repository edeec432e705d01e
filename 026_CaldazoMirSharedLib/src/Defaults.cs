/*
 * Compile-time constants giving the default server address and port.
 */
namespace Caldazo.Mir.Shared.Lib
{
    public class Defaults
    {
        public const string MirServerAddress = "203.0.113.10";
        public const int MirPort = 16001;
    }
}
