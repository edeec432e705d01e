/*
 * Draws one pupil class as a schedule box. The base class fills the rounded background, and then
 * text about the class is written over it. Each draw looks up the activity, level, room and
 * teacher by id. Boxes wider than 400 pixels get a three-column layout with six labels. Narrower
 * ones show only the activity (or class code) and the level, cut short with "..." when too long.
 */
namespace Caldazo.Academy.Lib.Controls
{
    using Caldazo.Academy.Lib.DataObjects;
    using System;
    using System.Drawing;

    public class ClassBox : ClassDisplay
    {

        private PupilClass _pupilClass;
        private bool _showByActivity;


        public bool ShowByActivity
        {
            set { _showByActivity = value;}
            get { return _showByActivity; }
        
        }

        public PupilClass PupilClass
        {
            set { _pupilClass = value; }
            get { return _pupilClass; }
        
        }

        

        /// <summary>
        /// Desenha o box na tela.
        /// </summary>
        /// <param name="graphics">Objeto para desenhar.</param>
        public override void Draw(Graphics graphics)
        {
            base.Draw(graphics);
           
            Font font = new Font("Arial", 8f);

            string activityName;
            // ShowByActivity chooses between the activity's name and the class's own code for the
            // first label.
            if (_showByActivity)
            {
                activityName = new Activity(_pupilClass.ActivityId).Name;
            }
            else
            {
                activityName = _pupilClass.Code;
            }

            string levelName = new ClassLevel(_pupilClass.LevelId).Description;
            string roomName = new Room(_pupilClass.RoomId).Description;
            // The teacher's name takes two lookups: the employee record gives the person id, and
            // the person record holds the name.
            Employee teacher = new Employee(_pupilClass.TeacherId, null);
            Person teacherPerson = new Person(teacher.PersonId);
            string teacherName = teacherPerson.Name;
            // Free places are capacity minus occupancy; for example, 20 vacancies with 17 occupied
            // shows 3.
            int vacancies = _pupilClass.Vacancies - _pupilClass.Occupancy;
                        
            // Este if serve para checar se a box tem espaço o suficiente para que as informações caibam horizontalmente, se sim, será exibido com mais informações
            if (this.Width > 400)
            {
                string time = string.Format("Horário: {0} às {1}", _pupilClass.InitialTimetable.ToString("HH:mm"), _pupilClass.FinalTimetable.ToString("HH:mm"));
                graphics.DrawString(string.Format("Atividade: {0}", activityName), font, new SolidBrush(Color.DimGray), X+2, Y+5);
                graphics.DrawString(string.Format("Nível: {0}", levelName), font, new SolidBrush(Color.DimGray), X+2, Y+20);
                graphics.DrawString(string.Format("Local: {0}", roomName), font, new SolidBrush(Color.DimGray), X + 150, Y+5);
                graphics.DrawString(string.Format("Professor: {0}", teacherName), font, new SolidBrush(Color.DimGray), X + 150, Y+20);
                graphics.DrawString(string.Format("Vagas: {0}", vacancies), font, new SolidBrush(Color.DimGray), X + 350, Y + 5);
                graphics.DrawString(time, font, new SolidBrush(Color.DimGray), X + 350, Y + 20);               
            }
            else
            {
                // Caso não, será calculado o número de caracteres que cabem em uma linha e então será seccionada a String, para evitar 
                // que esta fique minúscula.
                if (activityName.Length * font.Size > this.Width)
                {
                    // This allows about 8 pixels per character. If a 200-pixel box has an ellipsis
                    // measuring 12 pixels, (200 - 12) / 8 = 23.5, which Convert.ToInt32 rounds to
                    // 24 characters.
                    int characters = System.Convert.ToInt32((this.Width - graphics.MeasureString("...", font).Width) / 8);
                    activityName = activityName.Substring(0, characters) + "...";
                    // The level is cut to the same length only when the activity was too wide, and
                    // only if the level is longer than that length.
                    if (levelName.Length > characters)
                        levelName = levelName.Substring(0, characters) + "...";
                }

                graphics.DrawString(activityName, font, new SolidBrush(Color.DimGray), X + 2, Y + 5);
                graphics.DrawString(levelName, font, new SolidBrush(Color.DimGray), X + 2, Y + 20);
            }
        
        }
    }
}
