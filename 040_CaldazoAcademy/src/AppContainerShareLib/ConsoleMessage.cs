/*
 * Forwards text lines to whatever IConsoleMessager is assigned, and drops them while none is set.
 */
using TalnoZa.Patterns;

namespace Caldazo.Academy.AppContainerShareLib
{
    public class ConsoleMessage : SingletonPattern<ConsoleMessage>
    {
        /// <summary>
        /// Any caller can set this, and replacing it redirects every later WriteLine call.
        /// </summary>
        public IConsoleMessager ConsoleMessager;
        public void WriteLine(string text)
        {
            if (ConsoleMessager != null) ConsoleMessager.WriteLine(text);
        }
    }

    public interface IConsoleMessager
    {
        void WriteLine(string text);
    }
}
