namespace Caldazo.Academy.Lib.Controls
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;


    /// <summary>
    /// A rectangular slot on the calendar grid. The situation chooses its colours, and a hover
    /// swaps between the primary and secondary brushes.
    /// </summary>
    public class ClassDisplay
    {
        public enum ClassBoxSituations
        { 
            Enrolled,
            Available,
            Unavailable,
            Replacement       
        
        }
        public event EventHandler DoubleClick;
        public event EventHandler Click;

        protected int _x;
        protected int _y;
        protected int _width;
        protected int _height;

        /// <summary>
        /// Brush primário - Se o mouse não estiver passado em cima deste box, este será o brush usado para desenhá-lo.
        /// </summary>
        private Brush _primaryBrush = null;

        /// <summary>
        /// Brush secundário - Quando o mouse passa em cima, este será o brush para pintar o box.
        /// </summary>
        private Brush _secondaryBrush = null;

        /// <summary>
        /// Brush corrente - Indica o brush que está sendo usado para pintar o box.
        /// </summary>
        private Brush _currentBrush = null;

        /// <summary>
        /// Situação do box.
        /// </summary>
        private ClassBoxSituations _situation;


        public int X
        {
            get { return _x; }
            set { _x = value; }
        }

        public int Y
        {
            get { return _y; }
            set { _y = value; }
        }

        public int Width
        {
            get { return _width; }
            set { _width = value; }
        }

        public int Height
        {
            get { return _height; }
            set { _height = value; }
        }

        /// <summary>
        /// Dia da semana do box. 0 = Domingo
        /// </summary>
        public int DayOfWeek
        {
            // 0 is Sunday, which matches the values of System.DayOfWeek.
            set;
            get;
        }

        /// <summary>
        /// Brush primário - Se o mouse não estiver passado em cima deste box, este será o brush usado para desenhá-lo.
        /// </summary>
        public Brush PrimaryBrush
        {
            // Setting the primary brush also makes it the current brush, so a new situation is
            // repainted immediately in its resting colour.
            set {_currentBrush = _primaryBrush = value; }
            get { return _primaryBrush;}
        }

        /// <summary>
        /// Brush secundário - Quando o mouse passa em cima, este será o brush para pintar o box.
        /// </summary>
        public Brush SecondaryBrush
        {
            set { _secondaryBrush = value; }
            get { return _secondaryBrush; }
        }

        /// <summary>
        /// Brush corrente - Indica o brush que está sendo usado para pintar o box.
        /// </summary>
        public Brush CurrentBrush
        {
            // The getter returns null until PrimaryBrush or Situation is set. Draw passes this
            // brush straight to FillPath.
            set {_currentBrush = value; }
            get { return _currentBrush; }
        }

        /// <summary>
        /// Hora que esta box representa (hora de inicio).
        /// </summary>
        public DateTime Hour
        {
            set;
            get;
        }

        /// <summary>
        /// Situação do box.
        /// </summary>
        public ClassBoxSituations Situation
        {
            set 
            {
                _situation = value;

                // Each assignment creates new brushes and never disposes the previous ones. A
                // value outside the four cases keeps the old brushes.
                switch (value)
                {
                    case ClassBoxSituations.Enrolled:
                        PrimaryBrush = new SolidBrush(Color.FromArgb(255, 235, 156));
                        SecondaryBrush = new SolidBrush(Color.FromArgb(255, 247, 200));
                        break;

                    case ClassBoxSituations.Available:
                        PrimaryBrush = new SolidBrush(Color.FromArgb(198, 239, 206));
                        SecondaryBrush = new SolidBrush(Color.FromArgb(231, 248, 234));
                        break;

                    case ClassBoxSituations.Unavailable:
                        PrimaryBrush = new SolidBrush(Color.FromArgb(255, 199, 206));
                        SecondaryBrush = new SolidBrush(Color.FromArgb(255, 232, 232));
                        break;

                    case ClassBoxSituations.Replacement:
                        PrimaryBrush = new SolidBrush(Color.FromArgb(255, 197, 168));
                        SecondaryBrush = new SolidBrush(Color.FromArgb(255, 217, 198));
                        break;
                }
            }
            get 
            { 
                return _situation;
            }
        }


        /// <summary>
        /// Construtor, cria um box para a hora passada no parametro.
        /// </summary>
        /// <param name="hour"> Hora que esta box representa (hora de inicio).</param>
        public ClassDisplay(DateTime hour)
        {
            this.Hour = hour;
        }

        public ClassDisplay()
        { }


        /// <summary>
        /// The radius must be at most half of both the width and the height, otherwise the corner
        /// arcs overlap.
        /// </summary>
        protected GraphicsPath CreateRoundedRectangle(int x, int y, int width, int height, int radius)
        {
            // Bounds for a sub-rectangle not affected by the rounding
            int right = x + width;
            int bottom = y + height;
            int right_corner = right - radius;
            int bottom_corner = bottom - radius;
            int left_corner = x + radius;
            int top_corner = y + radius;

            // Diameter of rounding
            int diameter = radius * 2;

            // The top-left corner of the bounding square for the right and bottom arcs. For
            // example, with x=0, width=100 and radius=3, x2 = 100 - 6 = 94.
            int x2 = right - diameter;
            int y2 = bottom - diameter;

            // Create the rounded rectangle
            GraphicsPath path = new GraphicsPath();
            path.StartFigure();
            path.AddArc(x, y, diameter, diameter, 180, 90);           // Top left
            path.AddLine(left_corner, y, right_corner, y);      // Top
            path.AddArc(x2, y, diameter, diameter, 270, 90);          // Top right
            path.AddLine(right, top_corner, right, bottom_corner);    // Right
            path.AddArc(x2, y2, diameter, diameter, 0, 90);           // Bottom right
            path.AddLine(right_corner, bottom, left_corner, bottom);  // Bottom
            path.AddArc(x, y2, diameter, diameter, 90, 90);           // Bottom left
            path.AddLine(x, bottom_corner, x, top_corner);            // Left
            path.CloseFigure();

            return path;
        }

        public void OnMouseEnter(object sender, EventArgs args)
        {
            // Leaves the box showing nothing distinctive if SecondaryBrush was never set, because
            // the current brush becomes null.
            CurrentBrush = this.SecondaryBrush;
        }

        public void OnMouseExit(object sender, EventArgs args)
        {
            CurrentBrush = this.PrimaryBrush;
        }


        protected void OnDoubleClick(object sender, EventArgs e)
        {
            if (DoubleClick != null)
            {
                DoubleClick(this, e);
            }
        }

        protected void OnClick(object sender, EventArgs e)
        {
            if (Click != null)
            {
                Click(this, e);
            }
        }

        /// <summary>
        /// Desenha o box na tela.
        /// </summary>
        /// <param name="graphics">Objeto para desenhar.</param>
        public virtual void Draw(Graphics graphics)
        {
            // The rectangle is inset by one pixel from the top-left edges, which leaves a gap
            // between neighbouring boxes.
            GraphicsPath path = CreateRoundedRectangle(_x + 1, _y + 1, _width - 1, _height - 1, 3);

            graphics.SmoothingMode = SmoothingMode.AntiAlias;

            // Fill the background for the hour
            graphics.FillPath(this._currentBrush, path);
        }

    }
}
