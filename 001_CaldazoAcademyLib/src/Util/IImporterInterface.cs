using System.Windows.Forms;

namespace Caldazo.Academy.Lib.Util
{
    /// <summary>
    /// An importer of another program's data into the Caldazo database: its ConfigForm picks the
    /// source and the steps, Sincronize runs them and reports each one to the observer, Stop ends a run.
    /// </summary>
    public interface IImporterInterface
    {
        Form ConfigForm { get; }

        void Sincronize(IMessageObserver observer);

        void Stop();
    }
}
