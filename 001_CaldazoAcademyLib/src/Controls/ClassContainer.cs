/*
 * Groups several pupil classes that share one schedule hour into a single box that shows only how
 * many classes it holds. Classes are collected through AddPupilClass and drawn as a count with a
 * Portuguese plural, such as "1 turma" or "3 turmas".
 */
namespace Caldazo.Academy.Lib.Controls
{
    using Caldazo.Academy.Lib.DataObjects;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Linq;

    public class ClassContainer : ClassDisplay
    {
        private readonly List<PupilClass> _pupilClasses = new List<PupilClass>();
        public List<PupilClass> PupilClasses
        {
            get { return _pupilClasses; }
            
        }

        public ClassContainer(DateTime hour) :  base(hour)
        {
         
        }

        public void AddPupilClass(PupilClass pupilClass)
        {
            _pupilClasses.Add(pupilClass);

        }

        /// <summary>
        /// Desenha o box na tela.
        /// </summary>
        /// <param name="graphics">Objeto para desenhar.</param>
        public override void Draw(Graphics graphics)
        {
            // The path is inset by one pixel and has a 3-pixel corner radius, the same as the base
            // box. It is filled with the brush that mouse enter and exit switch between.
            GraphicsPath path = CreateRoundedRectangle(_x + 1, _y + 1, _width - 1, _height - 1, 3);

            graphics.SmoothingMode = SmoothingMode.AntiAlias;

            // Fill the background for the hour
            graphics.FillPath(this.CurrentBrush, path);
            graphics.DrawString(string.Format("{0} turma{1}", _pupilClasses.Count, _pupilClasses.Count == 1 ? "" : "s"), new Font("Arial", 8f), new SolidBrush(Color.DimGray), X + 2, Y + 2);
        
        }
    }
}
