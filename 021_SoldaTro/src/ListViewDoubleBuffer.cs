using System.Windows.Forms;

namespace SoldaTro
{
    /// <summary>
    /// ListView with db
    /// </summary>
    internal sealed class ListViewDoubleBuffer : ListView
    {
        /// <summary>
        /// Setting DoubleBuffered here makes the control paint off-screen, so fast updates don't
        /// flicker.
        /// </summary>
        public ListViewDoubleBuffer()
            : base()
        {
            // Activate double buffering
            this.DoubleBuffered = true;
        }
    }
}
