/*
 * Implements ITurnstileService with a DoWork method that has no body.
 */
#pragma warning disable 168
#pragma warning disable 219


namespace Caldazo.Academy.Lib.Services {
    public class TurnstileService : ITurnstileService {
        public void DoWork() { }
    }
}
