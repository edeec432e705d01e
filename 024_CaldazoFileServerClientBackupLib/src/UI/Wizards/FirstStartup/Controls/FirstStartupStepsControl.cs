using System.Drawing;
using System.Windows.Forms;
using Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Shared;

namespace Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.FirstStartup.Controls
{
    /// <summary>
    /// The side list of the first start-up steps, with the current one (StepIndex) marked.
    /// </summary>
    public class FirstStartupStepsControl : Control
    {
        /// <summary>
        /// A page's StepIndex is its position in this list. The send page and the progress page
        /// both use 3.
        /// </summary>
        private static readonly string[] _STEPS = { "Apresentação", "Login", "Verificação", "Enviar backup", "Conclusão" };
        private int _stepIndex;

        public FirstStartupStepsControl()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public int StepIndex
        {
            get { return _stepIndex; }
            set
            {
                _stepIndex = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            using (var boldFont = new Font(Font, FontStyle.Bold))
                for (var i = 0; i < _STEPS.Length; i++)
                {
                    var current = i == _stepIndex;
                    // Steps before the current one use ForeColor and later ones gray text. An
                    // index outside 0..4 marks no step as current.
                    var color = current ? StyleConstants.COLOR_BLUE_2 : (i < _stepIndex ? ForeColor : SystemColors.GrayText);
                    TextRenderer.DrawText(e.Graphics, (current ? "► " : "   ") + _STEPS[i], current ? boldFont : Font,
                                          new Point(12, 16 + i * 24), color);
                }
        }
    }
}
