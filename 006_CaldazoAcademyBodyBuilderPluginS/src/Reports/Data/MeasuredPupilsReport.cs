/*
 * Builds the rows of a report of measured pupils from one database query whose filters come from a
 * ReportModel. ModelAdapter reads typed filter values out of the model's value dictionary, using
 * the keys in ReportModelFields. The private row loader runs the query once per instance and
 * caches it. Two projections then shape the same cached rows, either one output row per exercise
 * row or one per training measurement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caldazo.Academy.BodyBuilderPlugin.Sections.Reports.Util;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Reports.RazorUtils;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Reports.Data
{
    public class MeasuredPupilsReport
    {
        /// <summary>
        /// Shown as the teacher name whenever the TEACHER_NAME column is DBNull.
        /// </summary>
        private const string NO_TEACHER_TEXT = "(Sem Professor Responsável)";
        private readonly ModelAdapter _modelAdapter;
        /// <summary>
        /// Null until the first load, then reused, so the filters are read only once, at that first
        /// call.
        /// </summary>
        private IEnumerable<DataObjectRow> _rows;

        public MeasuredPupilsReport(ReportModel reportModel)
        {
            _modelAdapter = new ModelAdapter(reportModel);
        }

        public bool IsReportByExerciseSelected
        {
            get { return _modelAdapter.IsReportByExerciseSelected; }
        }

        public IEnumerable<MeasuredByExerciseRow> GetRowsByExercise()
        {
            IEnumerable<DataObjectRow> rows = GetMeasuredPupilsReportRows();

            // Maps each database row to exactly one output row. DateInterval is computed from the
            // scheduled MEASUREMENT_DATE and the actual DATE_TIME.
            return rows.Select(row => new MeasuredByExerciseRow
            {
                MeasurementDate = row["DATE_TIME"].To<DateTime>().DateInText(),
                ScheduledDate = row["MEASUREMENT_DATE"].To<DateTime>().DateInText(),
                TeacherName = Convert.IsDBNull(row["TEACHER_NAME"]) ? NO_TEACHER_TEXT : row["TEACHER_NAME"].ToString(),
                PupilName = row["NAME"].ToString(),
                TrainingName = row["TRAINING_NAME"].ToString(),
                ExerciseName = row["EXERCISE_NAME"].ToString(),
                ExerciseLoadPerceptionName = row["EXERCISE_LOAD_PERCEPTION"].To<int>().LoadPerceptionText(),
                DateInterval = row["MEASUREMENT_DATE"].To<DateTime>().DaysIntervalInText(row["DATE_TIME"].To<DateTime>())
            });
        }

        public IEnumerable<MeasuredByTrainingRow> GetRowsByTraining()
        {
            IEnumerable<DataObjectRow> rows = GetMeasuredPupilsReportRows();

            return rows
                .GroupBy(row => new MeasuredByTrainingGroupInfo
                {
                    TrainingId = row["TRAINING_ID"].To<long>(),
                    MeasuredDateTime = row["DATE_TIME"].To<DateTime>(),
                    MeasurementDateTime = row["MEASUREMENT_DATE"].To<DateTime?>()
                })
                .Select(group =>
                {
                    // Every shown column is read from the first row of the group, so columns that
                    // vary inside a group, such as the exercise ones, do not reach the output.
                    DataObjectRow firstRow = group.First();

                    return new MeasuredByTrainingRow
                    {
                        MeasurementDate = firstRow["DATE_TIME"].To<DateTime>().DateInText(),
                        ScheduledDate = firstRow["MEASUREMENT_DATE"].To<DateTime>().DateInText(),
                        TeacherName = Convert.IsDBNull(firstRow["TEACHER_NAME"]) ? NO_TEACHER_TEXT : firstRow["TEACHER_NAME"].ToString(),
                        PupilName = firstRow["NAME"].ToString(),
                        TrainingName = group.First()["TRAINING_NAME"].ToString(),
                        DateInterval = firstRow["MEASUREMENT_DATE"].To<DateTime>().DaysIntervalInText(firstRow["DATE_TIME"].To<DateTime>()),
                    };
                });
        }

        private IEnumerable<DataObjectRow> GetMeasuredPupilsReportRows()
        {
            // The ?? operator makes the query run only while _rows is null. Later calls to either
            // GetRowsBy method reuse the same result.
            _rows = _rows ?? Pupil.GetMeasuredPupilsReport(
                _modelAdapter.EmployeeId, _modelAdapter.PupilId, _modelAdapter.DelayFilter,
                _modelAdapter.StartDate, _modelAdapter.EndDate);

            return _rows;
        }

        #region Rows

        public abstract class RowBase
        {
            public string TeacherName { get; set; }
            public string MeasurementDate { get; set; }
            public string PupilName { get; set; }
            public string TrainingName { get; set; }
            public string ScheduledDate { get; set; }
            public string DateInterval { get; set; }
        }

        public class MeasuredByExerciseRow : RowBase
        {
            public string ExerciseName { get; set; }
            public string ExerciseLoadPerceptionName { get; set; }
        }

        public class MeasuredByTrainingRow : RowBase
        {
        }

        #endregion Rows

        #region Model Adapter

        /// <summary>
        /// Converts ReportModel values into the typed filters the query takes. Each property reads
        /// and converts on every access.
        /// </summary>
        public class ModelAdapter
        {
            private readonly ReportModel _reportModel;

            public ModelAdapter(ReportModel reportModel)
            {
                // Rejects a null model here, so the property getters can dereference _reportModel
                // without checking.
                if (reportModel == null)
                {
                    throw new ArgumentNullException("reportModel");
                }

                _reportModel = reportModel;
            }

            public long? EmployeeId
            {
                // To<long?> allows a missing id to come through as null rather than a number.
                get { return _reportModel.Values[ReportModelFields.EMPLOYEE_ID].To<long?>(); }
            }

            public long? PupilId
            {
                get { return _reportModel.Values[ReportModelFields.PUPIL_ID].To<long?>(); }
            }

            public Pupil.ReportDelayFilters DelayFilter
            {
                get { return _reportModel.Values[ReportModelFields.DELAY_FILTER].To<Pupil.ReportDelayFilters>(); }
            }

            public DateTime StartDate
            {
                get { return _reportModel.Values[ReportModelFields.START_DATE].To<DateTime>(); }
            }

            public DateTime EndDate
            {
                get { return _reportModel.Values[ReportModelFields.END_DATE].To<DateTime>(); }
            }

            public bool IsReportByExerciseSelected
            {
                get { return _reportModel.Values[ReportModelFields.SHOW_REPORT_BY_EXERCISE].To<bool>(); }
            }
        }

        #endregion Model Adapter

        #region Report Model Fields

        /// <summary>
        /// Keys into ReportModel.Values that ModelAdapter reads.
        /// </summary>
        public class ReportModelFields
        {
            public const string EMPLOYEE_ID = "employeeId";
            public const string PUPIL_ID = "pupilId";
            public const string DELAY_FILTER = "delayFilter";
            public const string END_DATE = "endDate";
            public const string SHOW_REPORT_BY_EXERCISE = "showReportByExercise";
            public const string START_DATE = "startDate";
        }

        #endregion Report Model Fields

        /// <summary>
        /// Grouping key for GetRowsByTraining. Being a struct with public fields, it gets
        /// field-by-field Equals and GetHashCode from ValueType.
        /// </summary>
        private struct MeasuredByTrainingGroupInfo
        {
            public long TrainingId;
            public DateTime MeasuredDateTime;
            public DateTime? MeasurementDateTime;
        }
    }
}
