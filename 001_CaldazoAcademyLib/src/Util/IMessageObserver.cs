namespace Caldazo.Academy.Lib.Util
{
    /// <summary>
    /// Watches a long job (an import, an adjustment of all pupils): the job reports each step
    /// through SendMessage and stops when IsRunning turns false.
    /// </summary>
    public interface IMessageObserver
    {
        bool IsRunning { get; set; }

        void SendMessage(string message);
    }
}
