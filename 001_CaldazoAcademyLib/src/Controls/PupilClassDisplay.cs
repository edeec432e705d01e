namespace Caldazo.Academy.Lib.Controls
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    /// <summary>
    /// Um item desenhado na agenda do aluno (PupilScheduleUserControl): seus limites, o texto,
    /// o dia a que se refere e o pincel da sua situação (mais claro quando o mouse está em cima).
    /// </summary>
    public abstract class PupilClassDisplay
    {
        public RectangleF Bounds { get; set; }

        public string Text { get; set; }

        public DateTime Date { get; set; }

        public bool MouseHover { get; set; }

        /// <summary>
        /// Situação usada para escolher as cores do item.
        /// </summary>
        protected abstract ClassDisplay.ClassBoxSituations Situation { get; }

        public Brush Brush
        {
            get
            {
                var display = new ClassDisplay { Situation = Situation };
                return MouseHover ? display.SecondaryBrush : display.PrimaryBrush;
            }
        }

        /// <summary>
        /// Retângulo de cantos arredondados, um pixel para dentro dos limites.
        /// </summary>
        public GraphicsPath GraphicsPath
        {
            get
            {
                const float radius = 3;
                float diameter = radius * 2;
                float x = Bounds.X + 1;
                float y = Bounds.Y + 1;
                float right = x + Bounds.Width - 1;
                float bottom = y + Bounds.Height - 1;

                GraphicsPath path = new GraphicsPath();
                path.StartFigure();
                path.AddArc(x, y, diameter, diameter, 180, 90);
                path.AddArc(right - diameter, y, diameter, diameter, 270, 90);
                path.AddArc(right - diameter, bottom - diameter, diameter, diameter, 0, 90);
                path.AddArc(x, bottom - diameter, diameter, diameter, 90, 90);
                path.CloseFigure();
                return path;
            }
        }
    }
}
