using System.Drawing;

namespace Caldazo.Interaction.Lib.DrawModelLib
{
    /// <summary>
    /// Base drawing information sent into drawing and measuring routines.
    /// </summary>
    public class NodeContext
    {
        /// <summary>
        /// Read-only after construction, so one context carries the same Graphics through a whole
        /// measuring or painting pass.
        /// </summary>
        private readonly Graphics _graphics;

        /// <summary>
        /// Initializes the context with required drawing information.
        /// </summary>
        /// <param name="graphics">Current graphics context to operate on.</param>
        public NodeContext(Graphics graphics)
        {
            // A null graphics is rejected here, so every node that receives a context can draw and
            // measure without checking it again.
            if (graphics == null)
                throw new System.ArgumentNullException("graphics");
            _graphics = graphics;
        }

        /// <summary>
        /// Current graphics context to operate on.
        /// </summary>
        public Graphics Graphics
        {
            get { return _graphics; }
        }
    }
}
