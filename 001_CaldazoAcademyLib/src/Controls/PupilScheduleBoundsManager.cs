/*
 * Computes the pixel layout of a pupil's weekly class grid. RefreshDaysOfWeek clears every stored
 * position, splits the width into day columns after a fixed schedule column and records each day's
 * X. RefreshSchedules then gives each schedule label a Y one row below the previous one and
 * combines both into a per-day, per-schedule table of top-left points. Classes are looked up in
 * that table, or by list index, to place them, and the manager also holds the currently hovered
 * class display.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Util;
using TalnoZa.Patterns;
using IT = Caldazo.Academy.Lib.Util.Constants;

namespace Caldazo.Academy.Lib.Controls
{
    public class PupilScheduleBoundsManager
    {
        private int _scheduleColumnWidth = 50;
        private int _rowHeight = 40;
        /// <summary>
        /// Zero until RefreshDaysOfWeek computes it from the width.
        /// </summary>
        private int _dayColumnWidth;
        private int _headerHeight = 20;
        private int _width;
        private PupilClassDisplay _mouseHoverPupilClassDisplay;
        private PupilScheduleDataModel _dataModel;
        private PupilScheduleViewModes _viewMode;
        
        public int ScheduleColumnWidth { get => _scheduleColumnWidth; set => _scheduleColumnWidth = value; }
        public int RowHeight { get => _rowHeight; set => _rowHeight = value; }
        public int DayColumnWidth { get => _dayColumnWidth; set => _dayColumnWidth = value; }
        public int HeaderHeight { get => _headerHeight; set => _headerHeight = value; }
        public int Width { get => _width; set => _width = value; }
        public PupilClassDisplay MouseHoverPupilClassDisplay  { get => _mouseHoverPupilClassDisplay; set => _mouseHoverPupilClassDisplay = value; }
        public PupilScheduleDataModel DataModel { get => _dataModel; set => _dataModel = value; }
        public PupilScheduleViewModes ViewMode { get => _viewMode; set => _viewMode = value; }

        private readonly Dictionary<IT.DaysOfWeek, int> _daysOfWeekPositions = new Dictionary<IT.DaysOfWeek, int>();
        private readonly Dictionary<string, int> _schedulePositions = new Dictionary<string, int>();
        /// <summary>
        /// Filled by JoinDayOfWeekSchedules as day, then schedule, to top-left point; X comes from
        /// the day column and Y from the schedule row.
        /// </summary>
        private readonly Dictionary<IT.DaysOfWeek, Dictionary<string, PointF>> _positions = new Dictionary<IT.DaysOfWeek, Dictionary<string, PointF>>();

        private void AddDayOfWeekPosition(IT.DaysOfWeek dayOfWeek, int positionX)
        {
            _daysOfWeekPositions.Add(dayOfWeek, positionX);
        }

        private void AddSchedulePosition(string schedule, int positionY)
        {
            _schedulePositions.Add(schedule, positionY);
        }

        /// <summary>
        /// RefreshDaysOfWeek must run first; without day positions no cell could get an X, so it
        /// throws rather than leave the table empty.
        /// </summary>
        private void JoinDaysWithSchedulesBounds()
        {
            if(_daysOfWeekPositions.Count == 0)
            {
                throw new System.InvalidOperationException("As posições dos dias da semana não foram preenchidas");                
            }

            _daysOfWeekPositions.Keys.ToList().ForEach(JoinDayOfWeekSchedules);
        }

        private void JoinDayOfWeekSchedules(IT.DaysOfWeek dayOfWeek)
        {
            Dictionary<string, PointF> dict = new Dictionary<string, PointF>();
            _schedulePositions.Keys.ToList().ForEach(schedule =>
            {
                //Aqui o X é igual para as aulas de um dia da semana;
                //O Y é diferente para as aulas de um mesmo dia;
                dict.Add(schedule, new PointF(_daysOfWeekPositions[dayOfWeek], _schedulePositions[schedule]));
            });
            // Add throws if the day already has a table, so _positions must be cleared by
            // RefreshDaysOfWeek before joining again.
            _positions.Add(dayOfWeek, dict);
        }

        private void ClearPreviousData()
        {
            _schedulePositions.Clear();
            _daysOfWeekPositions.Clear();
            _positions.Clear();
        }

        /// <summary>
        /// Retorna o retângulo esquerdo superior onde a aula será desenhada
        /// </summary>
        public PointF GetPupilClassGridBounds(PupilClassEx pupilClassEx)
        {
            // Either lookup throws KeyNotFoundException when the class's day or start schedule was
            // not laid out, e.g. a Sunday class while Sunday is hidden.
            return _positions[pupilClassEx.DayOfWeek][pupilClassEx.InitialSchedule];
        }

        /// <summary>
        /// Retorna o retângulo esquerdo superior onde a aula será desenhada na lista de aulas do aluno
        /// </summary>
        public PointF GetPupilClassListBounds(PupilClassEx pupilClassEx)
        {
            // Rows stack by list position: with RowHeight 40 the third class (index 2) sits at Y
            // 80, and a class missing from the list gets index -1 and Y -40.
            return new PointF(0, _dataModel.PupilClasses.IndexOf(pupilClassEx) * _rowHeight);
        }

        public List<IT.DaysOfWeek> GetDaysOfWeek()
        {
            // Returns a new list, so callers can't alter the stored positions through it.
            List<IT.DaysOfWeek> daysOfWeek = _daysOfWeekPositions.Keys.ToList();
            return daysOfWeek;
        }

        public PointF GetDayOfWeekPosition(IT.DaysOfWeek dayOfWeek)
        {
            return new PointF(_daysOfWeekPositions[dayOfWeek], 0);
        }

        public List<string> GetSchedulesToDraw()
        {
            return _schedulePositions.Keys.ToList();
        }

        /// <summary>
        /// Call after RefreshDaysOfWeek, since this only adds entries and repeated schedule keys
        /// make Dictionary.Add throw. The first schedule gets Y 0, each next one RowHeight lower,
        /// with no header offset.
        /// </summary>
        public void RefreshSchedules(IEnumerable<string> schedulesToDraw)
        {
            int counter = 0;
            foreach (string schedule in schedulesToDraw)
            {
                var x = counter * RowHeight;
                AddSchedulePosition(schedule, x);
                counter++;
            }
            JoinDaysWithSchedulesBounds();
        }

        public void RefreshDaysOfWeek(int width)
        {
            ClearPreviousData();

            Width = width;
            if (AppRegistry.Instance.HiddenSundayInPupilSchedule)
            {
                // Integer division drops the remainder: a width of 750 minus the 50 column gives
                // 700 / 6 = 116 per day when Sunday is hidden, or 700 / 7 = 100 otherwise.
                _dayColumnWidth = (width - _scheduleColumnWidth) / 6;
            }
            else
            {
                _dayColumnWidth = (width - _scheduleColumnWidth) / 7;
            }
            // Index 0 is Sunday, so starting at 1 skips it.
            int firstDay = 1;
            if (!AppRegistry.Instance.HiddenSundayInPupilSchedule)
            {
                firstDay = 0;
            }

            for (int counter = firstDay; counter < 7; counter++)
            {
                IT.DaysOfWeek dayOfWeek;
                switch (counter)
                {
                    case 0:
                        dayOfWeek = IT.DaysOfWeek.Sunday;
                        break;
                    case 1:
                        dayOfWeek = IT.DaysOfWeek.Monday;
                        break;
                    case 2:
                        dayOfWeek = IT.DaysOfWeek.Tuesday;
                        break;
                    case 3:
                        dayOfWeek = IT.DaysOfWeek.Wednesday;
                        break;
                    case 4:
                        dayOfWeek = IT.DaysOfWeek.Thursday;
                        break;
                    case 5:
                        dayOfWeek = IT.DaysOfWeek.Friday;
                        break;
                    // Only counter 6 reaches here.
                    default:
                        dayOfWeek = IT.DaysOfWeek.Saturday;
                        break;
                }
                // Subtracting firstDay keeps the first shown day at the schedule column's edge:
                // with Sunday hidden and 116 per column, Monday is at X 50 and Saturday at 630.
                AddDayOfWeekPosition(dayOfWeek, _scheduleColumnWidth + _dayColumnWidth * (counter - firstDay));
            }
        }

        public void SetMouseHover(PupilClassDisplay classDisplay)
        {
            MouseHoverPupilClassDisplay = classDisplay;
        }

        public void UnSetMouseHover()
        {
            MouseHoverPupilClassDisplay = null;
        }
    }
}
