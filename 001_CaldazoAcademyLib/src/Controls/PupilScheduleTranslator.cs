/*
 * Turns a pupil's class records into display items for a list layout or a grid layout, each with a
 * screen rectangle, caption text and a date. A shared bounds manager supplies sizes, view mode,
 * positions, a reference date and the display currently under the mouse, and this class only reads
 * it. FromPupilClassEx is the single public entry point. It picks the list or grid generator by
 * display mode and then moves the hovered display to the end of the result. In the grid, enrolled
 * and extra classes get one box each, while available and unavailable classes sharing a day and
 * start time are merged into one container that counts classes and free or excess places.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Drawing;

using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Util;

#endregion

namespace Caldazo.Academy.Lib.Controls
{
    public class PupilScheduleTranslator
    {
        /// <summary>
        /// Read for column widths, row height, view mode, position lookups, the reference date and
        /// the hovered display; no method here assigns to it.
        /// </summary>
        private readonly PupilScheduleBoundsManager _boundsManager;

        public PupilScheduleTranslator(PupilScheduleBoundsManager boundsManager)
        {
            this._boundsManager = boundsManager;
        }

        /// <summary>
        /// Returns a new list on each call. If the mode matches neither case, the list stays empty,
        /// but the hovered display can still be appended by GetDistinctDisplays.
        /// </summary>
        public List<PupilClassDisplay> FromPupilClassEx(List<PupilClassEx> pupilClasses,
            PupilScheduleUserControl.DisplayModes displayMode)
        {
            List<PupilClassDisplay> scheduleDisplays = new List<PupilClassDisplay>();

            switch (displayMode)
            {
                case PupilScheduleUserControl.DisplayModes.List:
                        scheduleDisplays = GenerateListPupilClassDisplays(pupilClasses);
                        break;
                case PupilScheduleUserControl.DisplayModes.Grid:
                        scheduleDisplays = GenerateGridPupilClassDisplays(pupilClasses);
                        break;
            }

            // Runs after either generator, so the hovered display replaces its same-bounds twin in
            // both list and grid modes.
            var distinctScheduleDisplays = GetDistinctDisplays(scheduleDisplays);

            return distinctScheduleDisplays;
        }

        #region List Methods

        /// <summary>
        /// One box per record, in input order and for every status, so list mode also shows classes
        /// that grid mode would group or leave out.
        /// </summary>
        private List<PupilClassDisplay> GenerateListPupilClassDisplays(List<PupilClassEx> pupilClasses)
        {
            var displays = new List<PupilClassDisplay>();

            pupilClasses.ForEach(delegate(PupilClassEx x)
                                     {
                                         displays.Add(CreateNewListPupilClassBox(x));
                                     });

            return displays;
        }

        #endregion

        #region Grid Methods

        /// <summary>
        /// Output order is enrolled boxes, then extra-class boxes, then one container per day and
        /// start-time slot. Records with any other status produce no display in grid mode.
        /// </summary>
        private List<PupilClassDisplay> GenerateGridPupilClassDisplays(List<PupilClassEx> pupilClasses)
        {
            var displays = new List<PupilClassDisplay>();

            // Enrolled classes get individual boxes, whose geometry requires HalfRowDisplay mode
            // (see GetGridRectangleBoxFromPupilClass).
            var arrumatorias = pupilClasses.Where(x => x.Status == Helpers.PupilClassStatus.Enrolled).ToList();
            arrumatorias.ForEach(delegate(PupilClassEx x) { displays.Add(CreateNewGridPupilClassBox(x)); });

            var extraClasses = pupilClasses.Where(x => x.Status == Helpers.PupilClassStatus.ExtraClass).ToList();
            extraClasses.ForEach(delegate(PupilClassEx x) { displays.Add(CreateNewGridPupilClassBox(x)); });

            // Available and unavailable classes are not boxed one by one; they are pooled here and
            // summarised per slot below.
            var availableOrUnavailableClasses = pupilClasses.Where(x => x.Status == Helpers.PupilClassStatus.Available
                                                                        || x.Status ==
                                                                        Helpers.PupilClassStatus.Unavailable).ToList();
            // Outer grouping by day; each day is then split by InitialSchedule below, so each
            // distinct (day, start time) pair yields exactly one container.
            var availableOrUnavailableClassesDays =
                availableOrUnavailableClasses.GroupBy(x => x.DayOfWeek).Distinct().ToList();
            availableOrUnavailableClassesDays.ForEach(delegate(IGrouping<Constants.DaysOfWeek,
                                                                            PupilClassEx>
                                                                   x)
                                                          {
                                                              // Start times are grouped by their string value, so
                                                              // only textually identical schedules share a
                                                              // container.
                                                              var availableOrUnavailableClassesGrouped =
                                                                  availableOrUnavailableClasses.Where(
                                                                      oc => oc.DayOfWeek == x.Key)
                                                                      .GroupBy(oc => oc.InitialSchedule).Distinct().
                                                                      ToList();

                                                              availableOrUnavailableClassesGrouped.ForEach(delegate(
                                                                                                               IGrouping
                                                                                                                   <
                                                                                                                   string,
                                                                                                                   PupilClassEx
                                                                                                                   >
                                                                                                               y)
                                                                                                              {
                                                                                                                  // The filter rebuilds the same members as group y,
                                                                                                                  // giving the container a non-empty list;
                                                                                                                  // CreateNewPupilClassContainer relies on this when
                                                                                                                  // it calls First().
                                                                                                                  displays.
                                                                                                                      Add(
                                                                                                                      CreateNewPupilClassContainer
                                                                                                                          (
                                                                                                                          availableOrUnavailableClasses
                                                                                                                              .Where(
                                                                                                                                  z =>
                                                                                                                                  z.InitialSchedule ==
                                                                                                                                  y.Key &&
                                                                                                                                  z.DayOfWeek ==
                                                                                                                                  x.Key)
                                                                                                                              .
                                                                                                                              ToList
                                                                                                                              ()));
                                                                                                              });
                                                          });

            return displays;
        }

        #endregion

        #region Generic Methods

        /// <summary>
        /// If a display is hovered, the first display with equal Bounds is removed and the hovered
        /// instance is appended, leaving it last in the list. If nothing matches, Remove gets null
        /// and removes nothing, so the list grows by one.
        /// </summary>
        private List<PupilClassDisplay> GetDistinctDisplays(List<PupilClassDisplay> scheduleDisplays)
        {
            PupilClassDisplay mouseHoverPupilClassDisplay = _boundsManager.MouseHoverPupilClassDisplay;
            if (mouseHoverPupilClassDisplay != null)
            {
                // Bounds are compared as RectangleF values, so a match needs all four coordinates
                // to be exactly equal.
                scheduleDisplays.Remove(scheduleDisplays.ToList().Find(scheduleDisplay => scheduleDisplay.Bounds ==
                    mouseHoverPupilClassDisplay.Bounds));
                scheduleDisplays.Add(mouseHoverPupilClassDisplay);
            }

            return scheduleDisplays;
        }

        /// <summary>
        /// Sums free places across the grouped classes and builds a container placed by the first
        /// class's slot. For example, two classes with 3 and -4 free places give -1, and the text
        /// reads "2 turmas", a newline, then "1 vaga excedente".
        /// </summary>
        private PupilClassDisplay CreateNewPupilClassContainer(List<PupilClassEx> pupilClasses)
        {
            int freeVacancies = 0;
            pupilClasses.ForEach(delegate(PupilClassEx x)
                                     {
                                         // Base free places are capacity minus occupancy, e.g.
                                         // Vacancies 10, Occupancy 7 gives 3.
                                         var vacancies = x.Vacancies - x.Occupancy;

                                         // For an extra class the figure is capped by
                                         // ReplacementVacancies. With 10, 7,
                                         // OccupiedReplacementVacancies 1 and ReplacementVacancies
                                         // 5, the test is 3+1 <= 5, so 3 is kept; with
                                         // ReplacementVacancies 2 the test fails and 2 is used
                                         // instead.
                                         if (x.IsExtraClass)
                                         {
                                             vacancies = (x.Vacancies - x.Occupancy + x.OccupiedReplacementVacancies <=
                                                          x.ReplacementVacancies)
                                                             ? x.Vacancies - x.Occupancy
                                                             : x.ReplacementVacancies;
                                         }

                                         // Occupied replacement places are subtracted in every
                                         // case, so the two examples above end at 2 and 1.
                                         vacancies -= x.OccupiedReplacementVacancies;

                                         freeVacancies += vacancies;
                                     });

            // The count and place words take a plural "s" only when the magnitude is not 1. A
            // negative total is shown by its absolute value with "excedente", a non-negative one
            // with "livre". The date is the reference date plus the first class's DayOfWeek enum
            // value in days, or DateTime.MinValue when no reference date is set.
            return
                new PupilClassContainer
                    {
                        Bounds = GetRectangleContainerFromPupilClass(pupilClasses.First()),
                        PupilClasses = pupilClasses,
                        Text =
                            string.Concat(pupilClasses.Count, " turma", pupilClasses.Count == 1 ? "" : "s", "\n",
                                          Math.Abs(freeVacancies),
                                          " vaga", string.Concat(Math.Abs(freeVacancies) != 1 ? "s " : " ",
                                                                 freeVacancies < 0 ? "excedente" : "livre",
                                                                 Math.Abs(freeVacancies) != 1 ? "s" : string.Empty)),
                        Date = _boundsManager.DataModel.DayOfTheWeek.HasValue
                                   ? Convert.ToDateTime(
                                         _boundsManager.DataModel.DayOfTheWeek).AddDays(
                                             Convert.ToDouble(
                                                 pupilClasses[0].DayOfWeek))
                                   : DateTime.MinValue
                    };
        }

        /// <summary>
        /// Builds one full-width list row whose caption spans two tab-separated lines: activity,
        /// room, class code with capacity and free places, then level, teacher and time range.
        /// </summary>
        private PupilClassDisplay CreateNewListPupilClassBox(PupilClassEx pupilClassEx)
        {
            // Replacement occupancy counts against free places here without the extra-class cap
            // used for containers. For example, 20 - 18 - 3 = -1, which is shown as "1 excedente".
            var freeVacancies = (pupilClassEx.Vacancies - pupilClassEx.Occupancy -
                                 pupilClassEx.OccupiedReplacementVacancies);

            // The capacity word is pluralised from Vacancies, while the "livre"/"excedente" suffix
            // follows the sign and magnitude of freeVacancies.
            return
                new PupilClassBox
                    {
                        Bounds = GetListRectangleBoxFromPupilClass(pupilClassEx),
                        PupilClassEx = pupilClassEx,
                        Text =
                            string.Concat("\n     ",
                                          "Atividade: " + pupilClassEx.ActivityName + "\t",
                                          "Local: " + pupilClassEx.RoomName + "\t\t",
                                          "Turma " + pupilClassEx.Code +
                                          ", ",
                                          pupilClassEx.Vacancies, " vaga",
                                          pupilClassEx.Vacancies != 1 ? "s" : string.Empty, ", ",
                                          Math.Abs(freeVacancies).
                                              ToString(CultureInfo.InvariantCulture),
                                          freeVacancies < 0 ? " excedente" : " livre",
                                          Math.Abs(freeVacancies) != 1 ? "s" : string.Empty, "\n\n     ",
                                          "Nível: " + pupilClassEx.LevelName + "\t",
                                          "Professor: " + pupilClassEx.TeacherName + "\t",
                                          "Horário: " + pupilClassEx.InitialSchedule + " às " +
                                          pupilClassEx.FinalSchedule),
                        Date = _boundsManager.DataModel.DayOfTheWeek.HasValue
                                   ? Convert.ToDateTime(
                                         _boundsManager.DataModel.DayOfTheWeek).AddDays(
                                             Convert.ToDouble(
                                                 pupilClassEx.DayOfWeek))
                                   : DateTime.MinValue
                    };
        }

        /// <summary>
        /// Grid box text is three lines: activity, level and description. The date is derived the
        /// same way as for list boxes and containers.
        /// </summary>
        private PupilClassBox CreateNewGridPupilClassBox(PupilClassEx pupilClassEx)
        {
            return
                    new PupilClassBox
                    {
                        Bounds = GetGridRectangleBoxFromPupilClass(pupilClassEx),
                        PupilClassEx = pupilClassEx,
                        Text =
                            pupilClassEx.ActivityName + "\n" + pupilClassEx.LevelName + "\n" + pupilClassEx.Description,
                        Date = _boundsManager.DataModel.DayOfTheWeek.HasValue
                                   ? Convert.ToDateTime(
                                         _boundsManager.DataModel.DayOfTheWeek).AddDays(
                                             Convert.ToDouble(
                                                 pupilClassEx.DayOfWeek))
                                   : DateTime.MinValue
                    };
        }

        /// <summary>
        /// The row spans the whole control width at the manager's row height, and its top-left
        /// point comes from the manager's list position for this class.
        /// </summary>
        private RectangleF GetListRectangleBoxFromPupilClass(PupilClassEx pupilClassEx)
        {
            var size = new SizeF(_boundsManager.Width, _boundsManager.RowHeight);
            var point = _boundsManager.GetPupilClassListBounds(pupilClassEx);

            return new RectangleF(point, size);
        }

        /// <summary>
        /// Boxes occupy the left half of a day column. Defaults are kept when the view mode matches
        /// neither case, which gives an empty rectangle at the origin.
        /// </summary>
        private RectangleF GetGridRectangleBoxFromPupilClass(PupilClassEx pupilClassEx)
        {
            SizeF size = default(SizeF);
            PointF point = default(PointF);

            switch (_boundsManager.ViewMode)
            {
                // Individual boxes are not allowed in full-row mode, where only containers are
                // drawn. Reaching this case means an enrolled or extra class was sent to the grid
                // in that mode.
                case PupilScheduleViewModes.FullRowDisplay:
                    var exceptionString = "Não existem PupilClassBoxes no modo PupilScheduleViewModes.FullRowDisplay.";
                    throw new InvalidOperationException(exceptionString);

                case PupilScheduleViewModes.HalfRowDisplay:
                    size = new SizeF(_boundsManager.DayColumnWidth / 2, _boundsManager.RowHeight);
                    point = _boundsManager.GetPupilClassGridBounds(pupilClassEx);
                    break;
            }

            return new RectangleF(point, size);
        }

        /// <summary>
        /// A container spans the whole day column in full-row mode, or only the right half in
        /// half-row mode, next to that slot's boxes.
        /// </summary>
        private RectangleF GetRectangleContainerFromPupilClass(PupilClassEx pupilClassEx)
        {
            SizeF size = default(SizeF);
            PointF point = default(PointF);

            switch (_boundsManager.ViewMode)
            {
                case PupilScheduleViewModes.FullRowDisplay:
                        size = new SizeF(_boundsManager.DayColumnWidth, _boundsManager.RowHeight);
                        point = _boundsManager.GetPupilClassGridBounds(pupilClassEx);
                        break;

                case PupilScheduleViewModes.HalfRowDisplay:
                    size = new SizeF(_boundsManager.DayColumnWidth / 2, _boundsManager.RowHeight);
                    point = _boundsManager.GetPupilClassGridBounds(pupilClassEx);
                    // Shifts the container half a column to the right. For example, with
                    // DayColumnWidth 200 and a slot at X = 400, the box sits at X = 400 and the
                    // container at X = 500.
                    point.X += _boundsManager.DayColumnWidth / 2;
                    break;
            }

            return new RectangleF(point, size);
        } 

        #endregion
    }
}
